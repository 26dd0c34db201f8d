/*
 * Supplies the two error messages for company registration, one for a general failure and one for
 * an email address that is already in use. Each is read through Translation.Txt with the class
 * key, its entry key, English text and the current language id.
 */
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace Web.Translations
{
    public class RegisterCompanyTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.RegisterCompanyTranslations";

        public static string RegisterCompanyErrorMsg
        {
            get { return Translation.Txt(CLASS_NAME, "RegisterCompanyErrorMsg", "An error occurred while registering company", LanguageHelper.CurrentLangId); }
        }

        public static string RegisterCompanyEmailAlreadyUsed
        {
            get { return Translation.Txt(CLASS_NAME, "RegisterCompanyEmailAlreadyUsed", "Email address already used. Please provide a different email address.", LanguageHelper.CurrentLangId); }
        }
    }
}
