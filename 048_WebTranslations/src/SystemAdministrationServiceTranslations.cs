/*
 * Holds one message, shown when an administrator account cannot be created; its getter calls Txt
 * with the class-name string, the key, the English wording and the current language id.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class SystemAdministrationServiceTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.SystemAdministrationServiceTranslations";
        public static string CannotCreateAccount
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CannotCreateAccount", "Cannot create administrator account. Please contact the support.", LanguageHelper.CurrentLangId); }
        }
    }
}
