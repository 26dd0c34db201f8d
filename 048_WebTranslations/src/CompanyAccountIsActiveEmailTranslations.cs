/*
 * Supplies the subject, body and log-in link text for the email that tells a company its account
 * is active. Each property calls Translation.Txt anew on every read, passing CLASS_NAME, a key, an
 * English text and the current language id.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class CompanyAccountIsActiveEmailTranslations
    {
        /// <summary>
        /// Every lookup in this class passes this string first, so changing it changes which stored
        /// entries are requested.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CompanyAccountIsActiveEmailTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "Your ValvaRia WEB account is now active", LanguageHelper.CurrentLangId);
        public static string MessageBody => Translation.Txt(CLASS_NAME, "MessageBody", "Your ValvaRia WEB account is now active. Please log in to add or access projects.", LanguageHelper.CurrentLangId);
        public static string LogInLink => Translation.Txt(CLASS_NAME, "LogInLink", "Log in", LanguageHelper.CurrentLangId);
    }
}
