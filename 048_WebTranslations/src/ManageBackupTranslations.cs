using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Supplies the localized labels for a list of backups: name, date, size and download. Each is
    /// looked up by TORLATIX.Core.Translation.Txt under CLASS_NAME with the current
    /// LanguageHelper.CurrentLangId.
    /// </summary>
    public class ManageBackupTranslations
    {
        /// <summary>
        /// Class key passed to Txt together with each of the four entry keys below.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageBackupTranslations";
        public static string Name
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Name", "Name", LanguageHelper.CurrentLangId); }
        }
        public static string Date
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Date", "Date", LanguageHelper.CurrentLangId); }
        }
        public static string Size
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Size", "Size", LanguageHelper.CurrentLangId); }
        }
        public static string Download
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Download", "Download", LanguageHelper.CurrentLangId); }
        }
    }
}
