/*
 * Provides the localized required-field messages for the license upgrade form's company id,
 * license type and payment type. Each is looked up through Translation.Txt under CLASS_NAME, in
 * the language LanguageHelper.CurrentLangId reports on every read. Unlike the billing texts, none
 * of them contains a placeholder.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseUpgradeBindingModelTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseUpgradeBindingModelTranslations";

        public static string CompanyId_Required => Translation.Txt(CLASS_NAME, "CompanyId_Required", "Company Id is required", 
            languageId: LanguageHelper.CurrentLangId);

        public static string LicenseType_Required => Translation.Txt(CLASS_NAME, "LicenseType_Required", "License type is required", 
            languageId: LanguageHelper.CurrentLangId);

        public static string PaymentType_Required => Translation.Txt(CLASS_NAME, "PaymentType_Required", "Payment type is required", 
            languageId: LanguageHelper.CurrentLangId);
    }
}
