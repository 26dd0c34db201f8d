/*
 * Provides the localized texts of a file-share notice: its subject, header, expiry line and open
 * label. Each one is looked up on every read under this class's scope with the current language
 * id.
 */
namespace Web.Translations
{
    using TORLATIX.Core;
    using Web.Translations.Helpers;

    public class FileShareTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.FileShareTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "{0} shared you a file", LanguageHelper.CurrentLangId);
        public static string Header => Translation.Txt(CLASS_NAME, "Header", "{0} file was shared with you.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The caller fills {0}, here the expiry value, using string.Format.
        /// </summary>
        public static string Text1 => Translation.Txt(CLASS_NAME, "Text1", "File is active for everyone and expires on {0}.", LanguageHelper.CurrentLangId);
        public static string Open => Translation.Txt(CLASS_NAME, "Open", "Open", LanguageHelper.CurrentLangId);
    }
}
