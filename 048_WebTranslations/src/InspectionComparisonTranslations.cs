/*
 * Holds the texts for comparing two inspections, one labelled model and one test. These cover the
 * start, select and cancel prompts, failure messages, pipe view labels, photo and video titles,
 * chart titles, observation list headers and a similarity score label. Each property is
 * expression-bodied and calls Txt afresh on every read with the scope string, a key, an English
 * default and LanguageHelper.CurrentLangId. No property shares state with another beyond the scope
 * constant.
 */
using Web.Translations.Helpers;
using static TORLATIX.Core.Translation;

namespace Web.Translations
{
    /// <summary>
    /// An ordinary, non-static class whose members are all static, so callers reach the texts
    /// through the type name.
    /// </summary>
    public class InspectionComparisonTranslations
    {
        /// <summary>
        /// This scope string matches the type's own namespace and name, unlike the guided tour and
        /// inclination classes. It is still a literal, so renaming the class leaves it unchanged.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.InspectionComparisonTranslations";

        public static string StartComparison => Txt(CLASS_NAME, nameof(StartComparison), "Start comparison", LanguageHelper.CurrentLangId);
        public static string SelectSecondInspection => Txt(CLASS_NAME, nameof(SelectSecondInspection), "Please select second inspection for comparison", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Cancel and Back are generic words, yet they sit under this class's scope, so they are
        /// separate entries from any like-named text elsewhere.
        /// </summary>
        public static string Cancel => Txt(CLASS_NAME, nameof(Cancel), "Cancel", LanguageHelper.CurrentLangId);
        public static string ComparisonFailed => Txt(CLASS_NAME, nameof(ComparisonFailed), "Could not compare selected inspections", LanguageHelper.CurrentLangId);
        public static string FetchingProjectDataFailed => Txt(CLASS_NAME, nameof(FetchingProjectDataFailed), "Fetching project data failed", LanguageHelper.CurrentLangId);
        public static string PipeViewModelLabel => Txt(CLASS_NAME, nameof(PipeViewModelLabel), "Model", LanguageHelper.CurrentLangId);
        public static string PipeViewTestLabel => Txt(CLASS_NAME, nameof(PipeViewTestLabel), "Test", LanguageHelper.CurrentLangId);
        public static string ObservationComparisonTitle => Txt(CLASS_NAME, nameof(ObservationComparisonTitle), "Observation pair comparison", LanguageHelper.CurrentLangId);
        public static string ModelObservationPhotoTitle => Txt(CLASS_NAME, nameof(ModelObservationPhotoTitle), "Model observation photo", LanguageHelper.CurrentLangId);
        public static string TestedObservationPhotoTitle => Txt(CLASS_NAME, nameof(TestedObservationPhotoTitle), "Tested observation photo", LanguageHelper.CurrentLangId);
        public static string ModelInspectionVideoTitle => Txt(CLASS_NAME, nameof(ModelInspectionVideoTitle), "Model inspection video", LanguageHelper.CurrentLangId);
        public static string TestInspectionVideoTitle => Txt(CLASS_NAME, nameof(TestInspectionVideoTitle), "Tested inspection video", LanguageHelper.CurrentLangId);
        public static string ObservationParameterPickerText => Txt(CLASS_NAME, nameof(ObservationParameterPickerText), "Observation parameter", LanguageHelper.CurrentLangId);
        public static string ObservationParameterChartTitle => Txt(CLASS_NAME, nameof(ObservationParameterChartTitle), "Observation parameter chart", LanguageHelper.CurrentLangId);
        public static string WaterLevelChartTitle => Txt(CLASS_NAME, nameof(WaterLevelChartTitle), "Water level chart", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Distance shares its key and default with InclinationTranslations.Distance but not its
        /// scope, so the two are distinct entries.
        /// </summary>
        public static string Distance => Txt(CLASS_NAME, nameof(Distance), "Distance", LanguageHelper.CurrentLangId);
        public static string CodeOccurrences => Txt(CLASS_NAME, nameof(CodeOccurrences), "Code occurrences", LanguageHelper.CurrentLangId);
        public static string ModelObservations => Txt(CLASS_NAME, nameof(ModelObservations), "Model observations", LanguageHelper.CurrentLangId);
        public static string TestObservations => Txt(CLASS_NAME, nameof(TestObservations), "Test observations", LanguageHelper.CurrentLangId);
        public static string SimilarityScore => Txt(CLASS_NAME, nameof(SimilarityScore), "Similarity Score", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The only literal key in this class. It passes "SelectModelInspection", not the property
        /// name, so renaming this property keeps its key, while renaming its neighbours changes
        /// theirs.
        /// </summary>
        public static string SelectModelInspectionTooltip => Txt(CLASS_NAME, "SelectModelInspection", "Select model inspection", LanguageHelper.CurrentLangId);
        public static string ModelInspectionTooltip => Txt(CLASS_NAME, nameof(ModelInspectionTooltip), "Model inspection", LanguageHelper.CurrentLangId);
        public static string SelectTestInspectionTooltip => Txt(CLASS_NAME, nameof(SelectTestInspectionTooltip), "Select test inspection", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Back repeats the default of the guided tour's BackButton under a different scope and
        /// key, and it is fetched with Txt rather than Tip.
        /// </summary>
        public static string Back => Txt(CLASS_NAME, nameof(Back), "Back", LanguageHelper.CurrentLangId);
    }
}
