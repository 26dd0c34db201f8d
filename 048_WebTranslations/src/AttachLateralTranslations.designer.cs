namespace Web.Translations
{
    using TORLATIX.Licensing.WebModels.Constants;
    using TORLATIX.Licensing.WebModels.Enums;


    public class AttachLateralTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.AttachLateralTranslations";

        public static string AttachLateral => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AttachLateral", "Attach lateral", Helpers.LanguageHelper.CurrentLangId);
        public static string AddNewLateral => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AddNewLateral", "Add new lateral", Helpers.LanguageHelper.CurrentLangId);
        public static string AttachLateralTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AttachLateralTitle", "Select lateral", Helpers.LanguageHelper.CurrentLangId);
    }
}
