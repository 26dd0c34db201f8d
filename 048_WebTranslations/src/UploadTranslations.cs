/*
 * Supplies the labels for a file upload interface: the header, the drop area prompt, the file
 * count buttons, progress and failure states, cancel and retry. Each getter calls
 * TORLATIX.Core.Translation.Txt on every read with CLASS_NAME, its key, the English text and
 * LanguageHelper.CurrentLangId. This CLASS_NAME matches the class's own full name, unlike the
 * TORLATIX-prefixed names in the other translation classes, so these keys are filed under a
 * different name.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class UploadTranslations
    {
        private const string CLASS_NAME = "Web.Translations.UploadTranslations";

        public static string UploadHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadHeader", "Upload files", LanguageHelper.CurrentLangId);
            }
        }

        public static string DropHereOr
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "DropHereOr", "Drop here or browse", LanguageHelper.CurrentLangId);
            }
        }

        public static string UploadOneFile
        {
            get
            {
                // The %{smart_count} token is returned untouched for whatever renders the text to
                // fill. Singular and plural are split between this key and UploadXFiles, and the
                // caller picks which to read: UploadOneFile for 1 file, UploadXFiles for 3.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadOneFile", "Upload %{smart_count} file", LanguageHelper.CurrentLangId);
            }
        }

        public static string UploadXFiles
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadXFiles", "Upload %{smart_count} files", LanguageHelper.CurrentLangId);
            }
        }

        public static string Uploading
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Uploading", "Uploading", LanguageHelper.CurrentLangId);
            }
        }

        public static string UploadFailed
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFailed", "Upload failed", LanguageHelper.CurrentLangId);
            }
        }

        public static string Complete
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Complete", "Complete", LanguageHelper.CurrentLangId);
            }
        }

        public static string Cancel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Cancel", "Cancel", LanguageHelper.CurrentLangId);
            }
        }

        public static string RetryUpload
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RetryUpload", "Retry upload", LanguageHelper.CurrentLangId);
            }
        }
    }
}
