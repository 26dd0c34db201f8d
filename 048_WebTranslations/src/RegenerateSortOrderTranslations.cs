/*
 * Supplies the texts for regenerating a project's sort order: a title, an explanation, a start
 * label, the label of an option to use default sorting, and messages for finishing and for
 * failing. Each getter passes the class key, its entry key, English text and
 * LanguageHelper.CurrentLangId to Translation.Txt.
 */
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace  Web.Translations
{
    public class RegenerateSortOrderTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.RegenerateSortOrderTranslations";

        public static string RegenerateSortOrderTitle
        {
            get { return Translation.Txt(CLASS_NAME, "RegenerateSortOrderTitle", "Regenerate sort order", LanguageHelper.CurrentLangId); }
        }

        public static string RegenerateInfo
        {
            // The explanation points to 'option below', which is the RegenerateIgnoreUserOrder
            // label. Changing the meaning of either text means changing the other one to match.
            get { return Translation.Txt(CLASS_NAME, "RegenerateInfo", "While regenerating, the newest sorting order of sewer element and inspection observations will be considered. To use default sorting rules instead, check option below.", LanguageHelper.CurrentLangId); }
        }

        public static string RegenerateStart
        {            
            get { return Translation.Txt(CLASS_NAME, "RegenerateStart", "Start", LanguageHelper.CurrentLangId); }
        }
               
        public static string RegenerateIgnoreUserOrder
        {
            // Labels the choice that, by RegenerateInfo's wording, replaces the newest sorting
            // order with the default sorting rules.
            get { return Translation.Txt(CLASS_NAME, "RegenerateIgnoreUserOrder", "Use default sorting order", LanguageHelper.CurrentLangId); }
        }

        public static string RegenerateFinished
        {
            get { return Translation.Txt(CLASS_NAME, "RegenerateFinished", "Project sort order regeneration finished", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The finished and failed messages have no slots, so they can be shown as they are.
        /// </summary>
        public static string RegenerateFailed
        {
            get { return Translation.Txt(CLASS_NAME, "RegenerateFailed", "Failed to run project sort order regeneration", LanguageHelper.CurrentLangId); }
        }
    }
}
