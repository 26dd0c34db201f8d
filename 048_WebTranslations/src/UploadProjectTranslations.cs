/*
 * Holds the localized error and status messages for project uploads, covering duplicate project
 * identifiers, missing permissions, an upload already being finalized, import into an existing
 * project, lack of space and blocked file types. Each property reads its text through
 * TORLATIX.Core.Translation.Txt with the current language id on every access and keeps no state.
 * The class is static, so it cannot be instantiated, unlike the other translation classes that use
 * the same getter pattern.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class UploadProjectTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UploadProjectTranslations";

        public static string UploadProjectWithUsedProjectIdError
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadProjectWithUsedProjectIdError", "The project with the same identifier already exists", LanguageHelper.CurrentLangId);
            }
        }

        public static string UploadProjectWithNoPermissionsError
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadProjectWithNoPermissionsError", "The project was uploaded by somebody else before and already exists on the server. You do not have permissions to update it. Please contact your company administrator, if you need to do it.", LanguageHelper.CurrentLangId);
            }
        }

        public static string ProjectPublishingOngoing
        {
            get
            {
                // The key here is ProjectPublishingOngoing2, and CannotImportToExistingProject
                // below uses UploadProjectAlreadyImported. Both are looked up by keys that differ
                // from their property names.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectPublishingOngoing2", "Project upload finalization has started in another session. Please wait patiently until process finish. It usually takes up to 15 minutes", LanguageHelper.CurrentLangId);
            }
        }

        public static string CannotImportToExistingProject
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadProjectAlreadyImported", "Cannot import to existing project", LanguageHelper.CurrentLangId);
            }
        }

        public static string NoEnoughSpaceToUploadFiles
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NoEnoughSpaceToUploadFiles", "There is no enough space to upload this file", LanguageHelper.CurrentLangId);
            }
        }

        public static string ForbiddenFileExtension
        {
            get
            {
                // The {1} token is left in the text. With String.Format it refers to the second
                // argument, so a caller formatting it must pass at least two values.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ForbiddenFileExtension", "Uploading executables and script files is forbidden. Affected path: {1}", LanguageHelper.CurrentLangId);
            }
        }
    }
}
