/*
 * Supplies the localized text for copying a project: the confirmation dialogs, the progress and
 * result headers, the disk-space figures, the errors and the notification email. Each property
 * fetches the current-language text under one key prefix whenever it is read. Several defaults
 * hold named tokens in square brackets that a caller must replace by name.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ProjectCopyTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectCopyTranslations";

        public static string CopyDialogHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyDialogHeader", "Confirm copying", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is "CopyDialogBody2", not the property name. The text comes from the entry under
        /// that key, so switching to another key string changes which stored translation is used.
        /// </summary>
        public static string CopyDialogBody => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyDialogBody2", "Do you want to copy this project to your account? The project account holder will be informed of the user and account copying the project. This will redirect you to log in.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Its default matches CopyDialogHeader, but it uses its own key, so the two headers can be
        /// translated differently.
        /// </summary>
        public static string BeginCopyDialogHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "BeginCopyDialogHeader", "Confirm copying", LanguageHelper.CurrentLangId);
        /// <summary>
        /// [projectName] is a literal token, not a {0} slot. string.Format leaves it untouched, so
        /// the caller has to substitute it by text replacement, as in the headers below.
        /// </summary>
        public static string BeginCopyDialogBody => TORLATIX.Core.Translation.Txt(CLASS_NAME, "BeginCopyDialogBody", "Begin copying project [projectName]?", LanguageHelper.CurrentLangId);
        public static string LeavePageDialogHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LeavePageDialogHeader", "Leave current page?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The default says the copy goes on in the background after the user leaves. The shown
        /// code only supplies the wording.
        /// </summary>
        public static string LeavePageDialogBody => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LeavePageDialogBody", "Do you really want to leave this page? The project will still be copied in the background, but you will not be able to return to this page and see the progress or errors", LanguageHelper.CurrentLangId);
        public static string CopyStartHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyStartHeader", "Preparing copy", LanguageHelper.CurrentLangId);
        public static string CopyProgressHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyProgressHeader", "Copying [projectName]", LanguageHelper.CurrentLangId);
        public static string CopyFinishedHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyFinishedHeader", "Finished copying [projectName]", LanguageHelper.CurrentLangId);
        public static string CopyFailedHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyFailedHeader", "Copying [projectName] failed", LanguageHelper.CurrentLangId);
        public static string CopyingMediaFiles => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyingMediaFiles", "Copying media files. This might take a while.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// These three labels name the size and space figures. The numbers themselves are formatted
        /// elsewhere.
        /// </summary>
        public static string SourceProjectSize => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SourceProjectSize", "Source project size", LanguageHelper.CurrentLangId);
        public static string EstimatedProjectSize => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EstimatedProjectSize", "Estimated project size", LanguageHelper.CurrentLangId);
        public static string AvailableDiskSpace => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AvailableDiskSpace", "Available disk space", LanguageHelper.CurrentLangId);
        public static string CopyMedia => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyMedia", "Include media", LanguageHelper.CurrentLangId);
        public static string CopyNotAllowedError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyNotAllowedError", "You cannot copy this project", LanguageHelper.CurrentLangId);
        public static string CopyFailedError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyFailedError", "Copying the project failed. Please try again.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The [projectSize] token stands for the space required. In the default it is followed by
        /// "of available space required".
        /// </summary>
        public static string NotEnoughSpaceError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NotEnoughSpaceError", "Not enough space. [projectSize] of available space required.", LanguageHelper.CurrentLangId);
        public static string EmailSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailSubject", "Project has been copied", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The default contains HTML &lt;b&gt; tags around [userAlias] and [companyName], so it
        /// suits an HTML email body. Shown as plain text, the tags would appear literally.
        /// </summary>
        public static string EmailBody => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailBody", "Your project '[projectName]' has been copied by <b>[userAlias]</b> from <b>[companyName]</b>.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The text for the email's project button. It takes no tokens.
        /// </summary>
        public static string EmailProjectButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailProjectButton", "See your project", LanguageHelper.CurrentLangId);
    }
}
