/*
 * Billing details posted for a license upgrade, validated by data annotations whose localized
 * messages come from resource keys on the translations class.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System.ComponentModel.DataAnnotations;
using Web.Translations;

namespace Web.CommonModels.Models
{
    public class LicenseUpgradeBillingDataBindingModel
    {
        /// <summary>
        /// A non-nullable enum always holds a value, falling back to its zero member when nothing
        /// is posted, so Required sees it as present.
        /// </summary>
        [Required(ErrorMessageResourceName = "VatTreatment_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public VatTreatmentType VatTreatment { get; set; }
        /// <summary>
        /// Optional; null or empty passes, but any value is limited to 50 characters.
        /// </summary>
        [StringLength(50, ErrorMessageResourceName = "VatId_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string VatId { get; set; }
        /// <summary>
        /// Required rejects null, empty and whitespace-only strings; StringLength then caps the
        /// value at 50 characters.
        /// </summary>
        [Required(ErrorMessageResourceName = "Name_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        [StringLength(50, ErrorMessageResourceName = "Name_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Name { get; set; }
        /// <summary>
        /// Required, with at most 255 characters.
        /// </summary>
        [Required(ErrorMessageResourceName = "Street_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        [StringLength(255, ErrorMessageResourceName = "Street_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Street { get; set; }
        /// <summary>
        /// Required, with at most 50 characters.
        /// </summary>
        [Required(ErrorMessageResourceName = "ZipCode_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        [StringLength(50, ErrorMessageResourceName = "ZipCode_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string ZipCode { get; set; }
        /// <summary>
        /// Required, with at most 255 characters.
        /// </summary>
        [Required(ErrorMessageResourceName = "Location_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        [StringLength(255, ErrorMessageResourceName = "Location_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Location { get; set; }
        /// <summary>
        /// Required, with at most 255 characters.
        /// </summary>
        [Required(ErrorMessageResourceName = "Country_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        [StringLength(255, ErrorMessageResourceName = "Country_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Country { get; set; }
        /// <summary>
        /// Optional; a given phone may have up to 50 characters and is not checked for format.
        /// </summary>
        [StringLength(50, ErrorMessageResourceName = "Phone_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Phone { get; set; }
        /// <summary>
        /// Three checks apply: present, shaped like an e-mail address and at most 255 characters.
        /// ErrorMessage is cleared so that only the resource-based message is set on the
        /// EmailAddress attribute.
        /// </summary>
        [Required(ErrorMessageResourceName = "Email_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        [EmailAddress(ErrorMessageResourceName = "Email_EmailAddress", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations), ErrorMessage = null)]
        [StringLength(255, ErrorMessageResourceName = "Email_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Email { get; set; }
    }
}
