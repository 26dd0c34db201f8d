/*
 * Supplies the subject and two body lines of a test email that checks SMTP credentials; each
 * getter looks its text up through Txt with the current language id on every read.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class TestSmtpSettingsEmailTranslations
    {

        /// <summary>
        /// This string ends in TestEmailTranslations, not this class's name, and it is what Txt
        /// receives, so every lookup here is made under that name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.TestEmailTranslations";

        public static string Subject
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Subject", "SMTP test message", LanguageHelper.CurrentLangId); }
        }

        public static string MessageBodyLine1
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageBodyLine1", "The purpose of this email is to test validity of your credentials to SMTP email server.", LanguageHelper.CurrentLangId); }
        }

        public static string MessageBodyLine2
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageBodyLine2", "If You see this message it means that everything works well. Now You can safely save SMTP settings in ValvaRia WEB. From now on we will be using this server to send emails.", LanguageHelper.CurrentLangId); }
        }

    }
}
