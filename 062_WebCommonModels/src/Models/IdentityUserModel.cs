/*
 * Serializable identity account data: id, confirmation, activity, two-factor flag, e-mail, default
 * user link and reset URL.
 */
using System;

namespace Web.CommonModels.Models
{
    [Serializable]
    public class IdentityUserModel
    {
        public Guid Id { get; set; }
        public bool IsConfirmed { get; set; }
        public bool Active { get; set; }
        public bool IsTwoFactorAuthentication { get; set; }
        public string UserEmail { get; set; }
        /// <summary>
        /// Nullable, so an identity may have no default application user.
        /// </summary>
        public Guid? DefaultApplicationUserId { get; set; }
        public string ResetPasswordUrl { get; set; }
        public string ChangeAuthor { get; set; }
    }
}
