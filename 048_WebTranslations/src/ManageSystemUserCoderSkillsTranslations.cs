using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Declared non-static, unlike the two classes above, but every member is static, so an
    /// instance carries no data.
    /// </summary>
    public class ManageSystemUserCoderSkillsTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageSystemUserCoderSkillsTranslations";

        /// <summary>
        /// Four labels for a coder-skills card (title, search placeholder and two column headers),
        /// each looked up through Translation.Txt with the current language id on every read.
        /// </summary>
        public static string CardTitle => Translation.Txt(CLASS_NAME, "CardTitle", "Coder skills", LanguageHelper.CurrentLangId);
        public static string SkillSearchPlaceholder => Translation.Txt(CLASS_NAME, "SkillSearchPlaceholder", "Search skill", LanguageHelper.CurrentLangId);
        public static string CatalogNameHeader => Translation.Txt(CLASS_NAME, "CatalogNameHeader", "Catalog name", LanguageHelper.CurrentLangId);
        public static string SkillAssignedHeader => Translation.Txt(CLASS_NAME, "SkillAssignedHeader", "Assigned", LanguageHelper.CurrentLangId);
    }
}
