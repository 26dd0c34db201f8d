/*
 * Holds localized validation messages for the billing-data form used in a license upgrade. Each
 * property calls Translation.Txt with CLASS_NAME, the key and an English text, in the language
 * LanguageHelper.CurrentLangId returns when read. Keys follow a Field_Rule pattern. The
 * _StringLength and _LengthJs pairs give the same message but put the maximum length at different
 * placeholders, so each must be formatted with its arguments in its own order.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseUpgradeBillingDataBindingModelTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseUpgradeBillingDataBindingModelTranslations";

        /// <summary>
        /// VatTreatment has only a required message, with no length texts.
        /// </summary>
        public static string VatTreatment_Required => Translation.Txt(CLASS_NAME, "VatTreatment_Required", "Vat Treatment is required.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string VatId_Required => Translation.Txt(CLASS_NAME, "VatId_Required", "VAT ID is required.", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// The maximum length is placeholder {1}, so whatever formats this text must pass it as the
        /// second argument. The first placeholder, {0}, does not appear in the English text.
        /// </summary>
        public static string VatId_StringLength => Translation.Txt(CLASS_NAME, "VatId_StringLength", "VAT ID maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// Same message as VatId_StringLength, but with the length at {0}, so it is formatted with
        /// the maximum as the first argument.
        /// </summary>
        public static string VatId_LengthJs => Translation.Txt(CLASS_NAME, "VatId_LengthJs", "VAT ID maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);

        public static string VatId_Incorrect => Translation.Txt(CLASS_NAME, "VatId_Incorrect", "VAT ID is incorrect. Please enter a valid VAT ID.", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// The company fields below repeat the trio of _Required, _StringLength with {1}, and
        /// _LengthJs with {0}.
        /// </summary>
        public static string Name_Required => Translation.Txt(CLASS_NAME, "Name_Required", "Company Name is required.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Name_StringLength => Translation.Txt(CLASS_NAME, "Name_StringLength", "Company Name maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Name_LengthJs => Translation.Txt(CLASS_NAME, "Name_LengthJs", "Company Name maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);

        public static string Street_Required => Translation.Txt(CLASS_NAME, "Street_Required", "Company Street is required.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Street_StringLength => Translation.Txt(CLASS_NAME, "Street_StringLength", "Company Street maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Street_LengthJs => Translation.Txt(CLASS_NAME, "Street_LengthJs", "Company Street maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);

        public static string ZipCode_Required => Translation.Txt(CLASS_NAME, "ZipCode_Required", "Company ZipCode is required.", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// The required message says ZipCode while this one says Zip Code. Only the English texts
        /// differ; both keys keep the ZipCode_ prefix.
        /// </summary>
        public static string ZipCode_StringLength => Translation.Txt(CLASS_NAME, "ZipCode_StringLength", "Company Zip Code maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);
     
        public static string ZipCode_LengthJs => Translation.Txt(CLASS_NAME, "ZipCode_LengthJs", "Company Zip Code maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);

        public static string Location_Required => Translation.Txt(CLASS_NAME, "Location_Required", "Company Location is required.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Location_StringLength => Translation.Txt(CLASS_NAME, "Location_StringLength", "Company Location maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Location_LengthJs => Translation.Txt(CLASS_NAME, "Location_LengthJs", "Company Location maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);

        public static string Country_Required => Translation.Txt(CLASS_NAME, "Country_Required", "Company Country is required.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Country_StringLength => Translation.Txt(CLASS_NAME, "Country_StringLength", "Company Country maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Country_LengthJs => Translation.Txt(CLASS_NAME, "Country_LengthJs", "Company Country maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// Phone has only the length pair and no _Required text, unlike the other company fields.
        /// </summary>
        public static string Phone_StringLength => Translation.Txt(CLASS_NAME, "Phone_StringLength", "Company Phone maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Phone_LengthJs => Translation.Txt(CLASS_NAME, "Phone_LengthJs", "Company Phone maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);

        public static string Email_Required => Translation.Txt(CLASS_NAME, "Email_Required", "Company Email is required.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string Email_StringLength => Translation.Txt(CLASS_NAME, "Email_StringLength", "Company Email maximum length is {1} characters.", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// Email adds a format message beside its required and length texts, and this message has
        /// no placeholder.
        /// </summary>
        public static string Email_EmailAddress => Translation.Txt(CLASS_NAME, "Email_EmailAddress", "Company Email must be a valid email address.", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// Like the other _LengthJs texts, the maximum sits at {0}, whereas Email_StringLength
        /// above uses {1}.
        /// </summary>
        public static string Email_LengthJs => Translation.Txt(CLASS_NAME, "Email_LengthJs", "Company Email maximum length is {0} characters.",
            languageId: LanguageHelper.CurrentLangId);
    }
}
