/*
 * Serializable data holder for an application user: company link, roles, mode flags, profile
 * details and display preferences, with nested identity and company models.
 */
using System;

namespace Web.CommonModels.Models
{
    /// <summary>
    /// Runtime serialization needs each member type to be serializable too; the nested models are
    /// also marked this way.
    /// </summary>
    [Serializable]
    public class ApplicationUserModel
    {

        public string Id { get; set; }
        public string Alias { get; set; }
        /// <summary>
        /// Held apart from Company below; nothing here keeps the two in step.
        /// </summary>
        public Guid? CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string WebRole { get; set; }
        public bool IsNotifiedAboutLowSpace { get; set; }
        public bool FlexMode { get; set; }
        public bool EnterpriseMode { get; set; }
        public bool MobileAppMode { get; set; }
        public bool MobileAppAdminMode { get; set; }

        /// <summary>
        /// Likewise independent of IdentityUser; either may be set without the other.
        /// </summary>
        public Guid? IdentityUserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Position { get; set; }
        public string Department { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// IdentityUserModel has its own two-factor flag; this class does not link the two.
        /// </summary>
        public bool IsTwoFactorAuthenticationForce { get; set; }

        public string Language { get; set; }
        /// <summary>
        /// Nullable, so null stands apart from any number, including zero.
        /// </summary>
        public int? ProjectActivityPeriod { get; set; }
        public string DateFormat { get; set; }
        public bool IsAdjustObservationGridToPageHeigth { get; set; }
        public bool HideSectionsWithoutObservations { get; set; }
        public bool HideNodesWithoutObservations { get; set; }
        public string Currency { get; set; }
        public bool UploadExchangeFolder { get; set; }
        public bool UploadExchangeMedia { get; set; }
        public int? DirectLinksPeriod { get; set; }
        public bool IsPrivatePolicyAccepted { get; set; }
        public bool StartPipeFromNodeCenter { get; set; }
        /// <summary>
        /// The property shares its name with its enum type; inside this class the name resolves to
        /// the property.
        /// </summary>
        public AutoAiScanType AutoAiScanType { get; set; }
        public string EnterpriseRole { get; set; }

        public IdentityUserModel IdentityUser { get; set; }
        public CompanyModel Company { get; set; }

        public string Photo { get; set; }
        /// <summary>
        /// IdentityUserModel also has an IsConfirmed; the two values are stored separately.
        /// </summary>
        public bool IsConfirmed { get; set; }
        public DateTime CreationDate { get; set; }
        public string CompanyImage { get; set; }
        public string UserPhoto { get; set; }
        public string WisRole { get; set; }
        public string AnnotationToolRole { get; set; }
        public string TrainingPortalRole { get; set; }
        public string ConfirmationUrl { get; set; }
        public string ChangeAuthor { get; set; }
    }
}
