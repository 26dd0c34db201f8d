/*
 * Supplies the localized labels for pipe preview navigation and the water-level caption. Each
 * property fetches its text in the current language whenever it is read.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class PipePreviewTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.PipePreviewTranslations";

        public static string GoToLateral => TORLATIX.Core.Translation.Txt(CLASS_NAME, "GoToLateral", "Go to lateral", LanguageHelper.CurrentLangId);
        public static string GoToNode => TORLATIX.Core.Translation.Txt(CLASS_NAME, "GoToNode", "Go to node", LanguageHelper.CurrentLangId);
        public static string GoToMainSection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "GoToMainSection", "Go to main section", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Its key is "CurrentWaterLevel", but its default reads "Current pipe water level".
        /// </summary>
        public static string CurrentWaterLevel => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CurrentWaterLevel", "Current pipe water level", LanguageHelper.CurrentLangId);
    }
}
