/*
 * Minimal user data for sending an e-mail: user id, language, address and company id.
 */
using System;

namespace Web.CommonModels.Models
{
    public class UserInfoForEmailSendingModel
    {
        public string UserId { get; set; }
        public string Language { get; set; }
        public string Email { get; set; }
        public Guid CompanyId { get; set; }
    }
}
