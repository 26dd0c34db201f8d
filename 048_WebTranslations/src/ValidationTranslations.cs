/*
 * Provides the texts of the validation view: its title, the headings of the properties named as
 * columns, ruleset and filter controls, and status messages. Every property calls Translation.Txt
 * on each read with the same class-name constant, a key equal to the property name and the
 * language id of the calling thread's culture, so the text follows the culture current at the
 * moment of reading.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ValidationTranslations
    {
		#region CONSTANTS

		/// <summary>
		/// Shared first argument of every lookup below; editing it moves all of them to a different
		/// class name at once.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ValidationTranslations";

		#endregion

		public static string Title => Translation.Txt(CLASS_NAME, "Title", "Validation", LanguageHelper.CurrentLangId);
        public static string AssetNameColumn => Translation.Txt(CLASS_NAME,"AssetNameColumn", "Asset name", LanguageHelper.CurrentLangId);
        public static string FailureCountColumn => Translation.Txt(CLASS_NAME, "FailureCountColumn", "Failures", LanguageHelper.CurrentLangId);

        public static string WarningCountColumn =>
            Translation.Txt(CLASS_NAME, "WarningCountColumn", "Warnings", LanguageHelper.CurrentLangId);

        public static string ErrorCountColumn =>
            Translation.Txt(CLASS_NAME, "ErrorCountColumn", "Errors", LanguageHelper.CurrentLangId);

        public static string RuleIdColumn =>
            Translation.Txt(CLASS_NAME, "RuleIdColumn", "Rule ID", LanguageHelper.CurrentLangId);

		public static string FailureDescriptionColumn =>
            Translation.Txt(CLASS_NAME, "FailureDescriptionColumn", "Description", LanguageHelper.CurrentLangId);

        public static string AssetNumberColumn => Translation.Txt(CLASS_NAME, "AssetNumberColumn", "Asset nr.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English heading says inspection start date, while the property and key only say
        /// InspectionDate.
        /// </summary>
        public static string InspectionDateColumn => Translation.Txt(CLASS_NAME, "InspectionDateColumn", "Inspection start date", LanguageHelper.CurrentLangId);

        public static string ObservationCodeColumn => Translation.Txt(CLASS_NAME, "ObservationCodeColumn", "Observation code", LanguageHelper.CurrentLangId);

        public static string ObservationDistanceColumn => Translation.Txt(CLASS_NAME, "ObservationDistanceColumn", "Observation distance", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Same English text "Type" as SewerElementTypeFilter, but a separate key, so the two can
        /// be translated independently.
        /// </summary>
        public static string FailureTypeColumn => Translation.Txt(CLASS_NAME, "FailureTypeColumn", "Type", LanguageHelper.CurrentLangId);

		public static string ValidationRuleset => Translation.Txt(CLASS_NAME, "ValidationRuleset", "Validation ruleset", LanguageHelper.CurrentLangId);

		public static string RunValidation => Translation.Txt(CLASS_NAME, "RunValidation", "Run validation", LanguageHelper.CurrentLangId);

		public static string ValidationFailed => Translation.Txt(CLASS_NAME, "ValidationFailed", "Validation failed", LanguageHelper.CurrentLangId);

		public static string SewerElementTypeFilter => Translation.Txt(CLASS_NAME, "SewerElementTypeFilter", "Type", LanguageHelper.CurrentLangId);

		public static string FilterAll => Translation.Txt(CLASS_NAME, "FilterAll", "All", LanguageHelper.CurrentLangId);

		public static string RulesetsLoadingFailed => Translation.Txt(CLASS_NAME, "RulesetsLoadingFailed", "Validation rulesets can't be loaded", LanguageHelper.CurrentLangId);

		public static string SwitchView => Translation.Txt(CLASS_NAME, "SwitchView", "Switch view", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Same English text as ErrorCountColumn under its own key; the same holds for ShowWarnings
		/// and WarningCountColumn.
		/// </summary>
		public static string ShowErrors => Translation.Txt(CLASS_NAME, "ShowErrors", "Errors", LanguageHelper.CurrentLangId);

		public static string ShowWarnings => Translation.Txt(CLASS_NAME, "ShowWarnings", "Warnings", LanguageHelper.CurrentLangId);

		public static string Validating => Translation.Txt(CLASS_NAME, "Validating", "Validating", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Like every text in this class it carries no placeholders, so it can be shown exactly as
		/// returned.
		/// </summary>
		public static string ExportValidationResults => Translation.Txt(CLASS_NAME, "ExportValidationResults", "Export results", LanguageHelper.CurrentLangId);
	}
}
