/*
 * Supplies the localized labels and messages for a photo editor. Each property looks up one entry
 * under the key prefix below, with an English default and the current language id, at the moment
 * it is read.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class PhotoEditorTranslations
    {
        /// <summary>
        /// This key follows the class's real namespace, unlike the "TORLATIX.ValvaRia.Web.Business"
        /// keys in the other translation classes. Existing translations are stored under this exact
        /// string.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.PhotoEditorTranslations";

        /// <summary>
        /// Unlike the other entries, Title's English default ends with its own colon, so a
        /// translation for this key decides whether the colon appears.
        /// </summary>
        public static string Title => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Title", "Observation:", LanguageHelper.CurrentLangId);
        public static string Color => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Color", "Color", LanguageHelper.CurrentLangId);
        public static string Font => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Font", "Font", LanguageHelper.CurrentLangId);
        public static string FontSize => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FontSize", "Font size", LanguageHelper.CurrentLangId);
        public static string Tools => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Tools", "Tools", LanguageHelper.CurrentLangId);
        public static string History => TORLATIX.Core.Translation.Txt(CLASS_NAME, "History", "History", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This default is phrased as a yes/no question, and PictureSaveFailed below is an error
        /// message. Both are read per access like the labels.
        /// </summary>
        public static string CloseConfirmation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CloseConfirmation", "Save before exit?", LanguageHelper.CurrentLangId);
        public static string PictureSaveFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PictureSaveFailed", "Failed to save observation picture", LanguageHelper.CurrentLangId);
    }
}
