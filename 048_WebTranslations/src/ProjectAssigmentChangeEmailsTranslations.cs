/*
 * Supplies the subject and body lines for emails about a project being assigned to a user,
 * detached from one, or deleted. Each property fetches the current-language text under one shared
 * key prefix on every read. The caller is left to fill in the {0} placeholders and put the lines
 * together.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ProjectAssigmentChangeEmailsTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectAssigmentChangeEmailsTranslations";

        /// <summary>
        /// Lookups match the key string exactly, so keys spelled like
        /// "projectAssignedToUserSubbject" must stay as written. Otherwise the stored translations
        /// are no longer found. The {0} is a composite-format slot, filled with string.Format, and
        /// in the default it holds the project name.
        /// </summary>
        public static string ProjectAssignedToUserSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectAssignedToUserSubbject", "Project '{0}' has been assigned to your ValvaRia WEB account", LanguageHelper.CurrentLangId);
        public static string ProjectAssignedToUserBody1 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectAssignedToUserBodyNew1", "Project '{0}' has been assigned to your ValvaRia WEB account.", LanguageHelper.CurrentLangId);
        public static string ProjectAssignedToUserProjectAvaliableAt => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectAssignedToUserProjectAvaliableAt", "Please click the link below to access your account.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Here {0} sits where the end date of the assignment appears. None of the shown code
        /// decides its format.
        /// </summary>
        public static string ProjectAssignedToUserProjectEndDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectAssignedToUserProjectEndDate", "Assignment to the project is valid until: {0}", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Neither this entry nor the one above it has a placeholder. Their texts are plain
        /// sentences or fragments to be placed around a link.
        /// </summary>
        public static string ProjectAssignedToUserProjectURL => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectAssignedToUserProjectURL", "this location", LanguageHelper.CurrentLangId);

        public static string ProjectDetachedFromUserSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectDetachedFromUserSubbject", "Access to project '{0}' has been removed from your ValvaRia WEB account", LanguageHelper.CurrentLangId);
        public static string ProjectDetachedFromUserBody1 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectDetachedFromUserBodyNew1", "Access to project '{0}' has been removed from your ValvaRia WEB account.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The subject and the Body1 line differ only by a final period in the defaults, but they
        /// have separate keys, so each can be translated on its own.
        /// </summary>
        public static string ProjectDeletedSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectDeletedSubbject", "Project '{0}' has been deleted from your ValvaRia WEB account", LanguageHelper.CurrentLangId);
        public static string ProjectDeletedBody1 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectDeletedBodyNew1", "Project '{0}' has been deleted from your ValvaRia WEB account.", LanguageHelper.CurrentLangId);
    }
}
