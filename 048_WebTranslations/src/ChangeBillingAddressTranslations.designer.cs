namespace Web.Translations
{
    using TORLATIX.Licensing.WebModels.Constants;
    using TORLATIX.Licensing.WebModels.Enums;


    public class ChangeBillingAddressTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ChangeBillingAddressTranslations";

        public static string Header => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Change Billing Address", Helpers.LanguageHelper.CurrentLangId);
        public static string Save => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Save", "Save", Helpers.LanguageHelper.CurrentLangId);
        public static string Cancel => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Cancel", "Cancel", Helpers.LanguageHelper.CurrentLangId);
        public static string ChangingVatDataInfo => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChangingVatDataInfo", "If you want to change VAT Treatment and/or VAT ID, you have to cancel subscription and create a new one.", Helpers.LanguageHelper.CurrentLangId);
        public static string MessageDataSavedSucessful => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageDataSavedSucessful", "Billing address was successfully saved.", Helpers.LanguageHelper.CurrentLangId);
    }
}
