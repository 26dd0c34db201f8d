/*
 * Supplies the subject and body text for the email sent when a project upload fails. Each getter
 * passes the class key, its entry key, English text and LanguageHelper.CurrentLangId to
 * Translation.Txt and returns the result.
 */
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace Web.Translations
{
    public static class ProjectUploadFailEmailTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectUploadFailEmailTranslations";

        public static string UploadFailSubject
        {
            get { return Translation.Txt(CLASS_NAME, "UploadFailSubject", "ValvaRia WEB project upload failure", LanguageHelper.CurrentLangId); }
        }

        public static string MailContentMessage
        {
            // The body has a {0} slot where the project goes, so it must be formatted with at
            // least one argument or string.Format throws FormatException.
            get { return Translation.Txt(CLASS_NAME, "MailContentMessage", "Uploading of project {0} has not completed successfully. Please try uploading the project again.", LanguageHelper.CurrentLangId); }
        }
    }
}
