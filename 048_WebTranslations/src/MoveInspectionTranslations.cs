/*
 * Supplies the captions for moving an inspection between elements: titles, field labels, a
 * validation message, the action button and search prompts. Each getter calls Translation.Txt with
 * the class key, its own entry key, the English text and the current language id, reading that id
 * on every access.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class MoveInspectionTranslations
    {
        /// <summary>
        /// Passed as the first argument by every getter in this class to keep its entries apart
        /// from those of other classes.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.MoveInspectionTranslations";

        /// <summary>
        /// MoveInspection and MoveInspectionTitle have the same English text but different keys, so
        /// each can be translated on its own.
        /// </summary>
        public static string MoveInspection
        {
            get { return Translation.Txt(CLASS_NAME, "MoveInspection", "Move Inspection", LanguageHelper.CurrentLangId); }
        }

        public static string MoveInspectionTitle
        {
            get { return Translation.Txt(CLASS_NAME, "MoveInspectionTitle", "Move Inspection", LanguageHelper.CurrentLangId); }
        }

        public static string SourceElement
        {
            get { return Translation.Txt(CLASS_NAME, "SourceElement", "Source element", LanguageHelper.CurrentLangId); }
        }

        public static string SourceInspection
        {
            get { return Translation.Txt(CLASS_NAME, "SourceInspection", "Source inspection", LanguageHelper.CurrentLangId); }
        }
        
        public static string TargetElement
        {
            get { return Translation.Txt(CLASS_NAME, "TargetElement", "Target element", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The minimum is stated only in the text; no count is checked here.
        /// </summary>
        public static string TooFewInspectionsMessage
        {
            get { return Translation.Txt(CLASS_NAME, "TooFewInspectionsMessage", "Source element must contain more than one inspection", LanguageHelper.CurrentLangId); }
        }
        
        public static string MoveInspectionButton
        {
            get { return Translation.Txt(CLASS_NAME, "MoveInspectionButton", "Move", LanguageHelper.CurrentLangId); }
        }

        public static string SearchSourceElements
        {
            get { return Translation.Txt(CLASS_NAME, "SearchSourceElements", "Search source elements", LanguageHelper.CurrentLangId); }
        }

        public static string SearchTargetElements
        {
            get { return Translation.Txt(CLASS_NAME, "SearchTargetElements", "Search target elements", LanguageHelper.CurrentLangId); }
        }

        public static string SearchPlaceholder
        {
            get { return Translation.Txt(CLASS_NAME, "SearchPlaceholder", "Search", LanguageHelper.CurrentLangId); }
        }
    }
}
