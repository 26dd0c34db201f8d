/*
 * Billing address and contact details, validated by data annotations with localized messages from
 * the license-upgrade billing translations class, without any VAT fields.
 */
using System.ComponentModel.DataAnnotations;
using Web.Translations;

namespace Web.Business.Models
{
    public class LicenseBillingDataBindingModel
    {
        /// <summary>
        /// Required and at most 50 characters. Required also rejects empty and whitespace-only
        /// strings.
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
        /// Optional; null passes, and any given value is capped at 50 characters.
        /// </summary>
        [StringLength(50, ErrorMessageResourceName = "Phone_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Phone { get; set; }
        /// <summary>
        /// Must be present, shaped like an e-mail address and at most 255 characters. ErrorMessage
        /// is set to null so that only the localized resource message is set for the format check.
        /// </summary>
        [Required(ErrorMessageResourceName = "Email_Required", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        [EmailAddress(ErrorMessageResourceName = "Email_EmailAddress", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations), ErrorMessage = null)]
        [StringLength(255, ErrorMessageResourceName = "Email_StringLength", ErrorMessageResourceType = typeof(LicenseUpgradeBillingDataBindingModelTranslations))]
        public string Email { get; set; }
    }
}
