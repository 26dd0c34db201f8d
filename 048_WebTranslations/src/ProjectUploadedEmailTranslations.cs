/*
 * Supplies the email subjects and body lines sent after a project upload, with one subject and one
 * body line for a new project and one of each for an updated project, plus a closing line and link
 * text. Each getter calls Translation.Txt with the class key, its entry key, English text and the
 * current language id.
 */
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace  Web.Translations
{
    public class ProjectUploadedEmailTranslations
    {
        /// <summary>
        /// The class key names NewProjectUploadedEmailTranslations, not this class; the lookup uses
        /// the string exactly as written.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.NewProjectUploadedEmailTranslations";

        public static string NewProjectUploadedEmailTitle
        {
            // The entry key is spelled NewProjectUploadeEmailTitle and differs from the property
            // name. Renaming the property leaves the lookup unchanged, while editing the string
            // changes it.
            get { return Translation.Txt(CLASS_NAME, "NewProjectUploadeEmailTitle", "ValvaRia WEB project {0} status update", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectUpdatedEmailTitle
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectUpdatedEmailTitle", "ValvaRia WEB project {0} status update", LanguageHelper.CurrentLangId); }
        }

        public static string NewProjectHasBeenUploaded
        {
            get { return Translation.Txt(CLASS_NAME, "NewProjectHasBeenUploaded", "Project {0} has successfully uploaded to your ValvaRia WEB account.", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectHasBeenUpdated
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectHasBeenUpdated", "Existing Project {0} has been updated on your ValvaRia WEB account.", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectIsAvaliableAt
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectIsAvaliableAt", "Please click on the link below to access your account.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Holds only the visible link text, 'this location'. The address itself is not part of
        /// this class.
        /// </summary>
        public static string ProjectURL
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectURL", "this location", LanguageHelper.CurrentLangId); }
        }
    }
}
