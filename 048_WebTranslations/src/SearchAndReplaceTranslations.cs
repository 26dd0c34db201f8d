/*
 * Supplies the labels, buttons and warnings of the search-and-replace feature. Each is fetched
 * through Translation.Txt with CLASS_NAME, a key matching the property name, an English wording
 * and LanguageHelper.CurrentLangId.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class SearchAndReplaceTranslations
    {
        /// <summary>
        /// Unlike the scopes in the other translation classes here, this value matches the class's
        /// own namespace and name. Changing it would separate every key below from its stored
        /// texts.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.SearchAndReplaceTranslations";

        public static string Title => Translation.Txt(CLASS_NAME, "Title", "Search and replace", LanguageHelper.CurrentLangId);
        public static string RunSearchAndReplace => Translation.Txt(CLASS_NAME, "RunSearchAndReplace", "Replace", LanguageHelper.CurrentLangId);
        public static string Field => Translation.Txt(CLASS_NAME, "Field", "Field", LanguageHelper.CurrentLangId);
        public static string ReplaceAlways => Translation.Txt(CLASS_NAME, "ReplaceAlways", "Replace always", LanguageHelper.CurrentLangId);
        public static string CurrentValue => Translation.Txt(CLASS_NAME, "CurrentValue", "Current value", LanguageHelper.CurrentLangId);
        public static string ReplacementValue => Translation.Txt(CLASS_NAME, "ReplacementValue", "Replacement value", LanguageHelper.CurrentLangId);
        public static string Actions => Translation.Txt(CLASS_NAME, "Actions", "Actions", LanguageHelper.CurrentLangId);
        public static string Add => Translation.Txt(CLASS_NAME, "Add", "Add", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This class only returns the wording and performs no duplicate check itself.
        /// </summary>
        public static string DuplicatesWarning => Translation.Txt(CLASS_NAME, "DuplicatesWarning", "No duplicates allowed", LanguageHelper.CurrentLangId);
        public static string Warning => Translation.Txt(CLASS_NAME, "Warning", "Warning: This action cannot be undone!", LanguageHelper.CurrentLangId);
    }
}
