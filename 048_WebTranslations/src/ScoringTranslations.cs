/*
 * Provides the scoring texts for rescoring a project's sections, laterals and nodes and for
 * removing its grades. Each static property resolves its text through Translation.Txt on every
 * read, passing CLASS_NAME, a key, an English wording and the current language id.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ScoringTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ScoringTranslations";

        /// <summary>
        /// Both titles read Scoring in English but use distinct keys, so each can be translated
        /// separately.
        /// </summary>
        public static string ScoringResultTitle => Translation.Txt(CLASS_NAME, "ScoringResultTitle", "Scoring", LanguageHelper.CurrentLangId);
        public static string ScoringTitle => Translation.Txt(CLASS_NAME, "ScoringTitle", "Scoring", LanguageHelper.CurrentLangId);
        public static string RescoreSections => Translation.Txt(CLASS_NAME, "RescoreSections", "Rescore sections", LanguageHelper.CurrentLangId);
        public static string RescoreLaterals => Translation.Txt(CLASS_NAME, "RescoreLaterals", "Rescore laterals", LanguageHelper.CurrentLangId);
        public static string RescoreNodes => Translation.Txt(CLASS_NAME, "RescoreNodes", "Rescore nodes", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is ScoreBtn, not RescoreBtn; the lookup matches the key, so keep the key
        /// unchanged when renaming the property.
        /// </summary>
        public static string RescoreBtn => Translation.Txt(CLASS_NAME, "ScoreBtn", "Rescore project", LanguageHelper.CurrentLangId);
        public static string RemoveBtn => Translation.Txt(CLASS_NAME, "RemoveBtn", "Remove scoring", LanguageHelper.CurrentLangId);
        public static string RemoveScoringText => Translation.Txt(CLASS_NAME, "RemoveScoringText", "Performing this action will remove all scoring grades for sections, laterals, nodes and inspection observations.", LanguageHelper.CurrentLangId);
        public static string ScoringInProgress => Translation.Txt(CLASS_NAME, "ScoringInProgress", "Scoring in progress", LanguageHelper.CurrentLangId);
        public static string ScoringStarted => Translation.Txt(CLASS_NAME, "ScoringStarted", "Scoring has been started", LanguageHelper.CurrentLangId);
        public static string ScoringRemoved => Translation.Txt(CLASS_NAME, "ScoringRemoved", "Scoring has been successfully removed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The [projectName] token is returned unfilled; with North substituted, this line reads
        /// Scoring has been finished for project 'North'.
        /// </summary>
        public static string ScoringSucceeded => Translation.Txt(CLASS_NAME, "ScoringSucceeded", "Scoring has been finished for project '[projectName]'", LanguageHelper.CurrentLangId);
        public static string ScoringFailed => Translation.Txt(CLASS_NAME, "ScoringFailed", "Scoring failed for project '[projectName]'", LanguageHelper.CurrentLangId);
    }
}
