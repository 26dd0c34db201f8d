/*
 * Supplies the header, message and logout button text for a page shown when an account belongs to
 * no company and so cannot log into ValvaRia Web. Each property calls Txt afresh on every read.
 */
namespace Web.Translations
{
    public class UserNotConfiguredForWebTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserNotConfiguredForWebTranslations";

        public static string Header => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "User not configured", Helpers.LanguageHelper.CurrentLangId);
        public static string Message => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Message", "Account has to be in a company in order to log into ValvaRia Web. Please contact the company administrator.", Helpers.LanguageHelper.CurrentLangId);

        public static string LogoutButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LogoutButton", "Logout", Helpers.LanguageHelper.CurrentLangId);
    }
}
