/*
 * Supplies the user-facing texts of the inspection marking and comparison screens as static
 * read-only properties. Each getter calls Translation.Txt with four arguments: the shared
 * CLASS_NAME group, its own property name as the key, the English wording and
 * LanguageHelper.CurrentLangId. The language id is read inside the getter on every access, so the
 * text follows whichever language is current at the moment of the read. Callers should therefore
 * read these properties while rendering; copying one into a static field would fix it to the
 * language current at that time. No state is kept here beyond the constant group name.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Holds only static members, so it is used through the type name and never needs an instance.
    /// </summary>
    public class InspectionMarkingTranslations
    {
        // ATTENTION:
        // Must be same as the class name! (needed for translation process)
        private const string CLASS_NAME = "Web.Translations.InspectionMarkingTranslations";

        /// <summary>
        /// The key comes from nameof, so renaming a property also changes the key sent to Txt while
        /// the English wording stays as it is; every property below follows the same pattern.
        /// </summary>
        public static string SelectProjectsToMark
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(SelectProjectsToMark), "Please select projects before using this feature", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectName
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ProjectName), "Project", LanguageHelper.CurrentLangId); }
        }

        public static string SewerElement
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(SewerElement), "Sewer element", LanguageHelper.CurrentLangId); }
        }

        public static string Inspection
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Inspection), "Inspection", LanguageHelper.CurrentLangId); }
        }

        public static string UpstreamNodeColumn
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(UpstreamNodeColumn), "Upstream node", LanguageHelper.CurrentLangId); }
        }

        public static string DownstreamNodeColumn
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(DownstreamNodeColumn), "Downstream node", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Key and wording differ here and in DeleteFromMarking (the text reads "Exclude"). Editing
        /// the English text leaves the key untouched, while renaming the property changes it.
        /// </summary>
        public static string AddToMarking
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AddToMarking), "Add", LanguageHelper.CurrentLangId); }
        }

        public static string DeleteFromMarking
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(DeleteFromMarking), "Exclude", LanguageHelper.CurrentLangId); }
        }

        public static string SelectAsModel
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(SelectAsModel), "Set as a model", LanguageHelper.CurrentLangId); }
        }

        public static string NoModelSelected
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(NoModelSelected), "No model selected, choose inspection to be used as model before continuing", LanguageHelper.CurrentLangId); }
        }

        public static string StartComparison
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(StartComparison), "Start comparison", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Two similar messages: this one asks for at least two inspections, SelectTwoInspections
        /// asks for exactly two. Pick the one that matches the check being reported.
        /// </summary>
        public static string NoInspectionsSelected
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(NoInspectionsSelected), "Select at least two inspections before continuing", LanguageHelper.CurrentLangId); }
        }

        public static string SelectTwoInspections
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(SelectTwoInspections), "Select two inspections before continuing", LanguageHelper.CurrentLangId); }
        }
        public static string NoProjectsSelected
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(NoProjectsSelected), "No projects have been selected for inspection marking", LanguageHelper.CurrentLangId); }
        }

        public static string CantCompareDifferentStandards
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CantCompareDifferentStandards), "Inspections from different standards cannot be compared", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// [maxAllowedNumber] is a literal token, not a composite-format item, so string.Format
        /// leaves it alone and the caller has to replace the token itself. Replacing it with 5
        /// gives "Cannot select more than 5 projects for comparison", and every translation must
        /// keep the token spelled the same for the number to appear.
        /// </summary>
        public static string MaxAllowedProjects
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MaxAllowedProjects), "Cannot select more than [maxAllowedNumber] projects for comparison", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Same token rule as MaxAllowedProjects: the bracketed name has to be replaced by the
        /// caller, not by string.Format.
        /// </summary>
        public static string MaxAllowedInspections
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MaxAllowedInspections), "Cannot select more than [maxAllowedNumber] inspections for comparison", LanguageHelper.CurrentLangId); }
        }

        public static string CodeRate
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CodeRate), "Code rate", LanguageHelper.CurrentLangId); }
        }

        public static string TestedInspection
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(TestedInspection), "Tested inspection", LanguageHelper.CurrentLangId); }
        }

        public static string ModelInspection
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ModelInspection), "Model inspection", LanguageHelper.CurrentLangId); }
        }

        public static string Points
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Points), "Points", LanguageHelper.CurrentLangId); }
        }

        public static string HeaderInfo
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(HeaderInfo), "Header info", LanguageHelper.CurrentLangId); }
        }

        public static string Observations
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Observations), "Observations", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Overcoded and Undercoded name the two one-sided mismatches. Overcoded covers
        /// observations found only in the tested inspection, Undercoded covers observations found
        /// only in the model. NoMatch is the short form without that direction.
        /// </summary>
        public static string Overcoded
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Overcoded), "No match - observations not found in model", LanguageHelper.CurrentLangId); }
        }

        public static string Undercoded
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Undercoded), "No match - observations not found in tested inspection", LanguageHelper.CurrentLangId); }
        }

        public static string NoMatch
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(NoMatch), "No match", LanguageHelper.CurrentLangId); }
        }

        public static string ComparisonSummary
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ComparisonSummary), "Comparison summary", LanguageHelper.CurrentLangId); }
        }

        public static string Accuracy
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Accuracy), "Accuracy", LanguageHelper.CurrentLangId); }
        }

        public static string PrintResults
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(PrintResults), "Print Results", LanguageHelper.CurrentLangId); }
        }

        public static string Back
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Back), "Back", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Generic failure text with no placeholder, so no detail about the cause can be inserted
        /// into it.
        /// </summary>
        public static string MarkingFailed
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MarkingFailed), "Inspection Marking has failed for unknown reason", LanguageHelper.CurrentLangId); }
        }

        public static string GetInspectionsFailed
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(GetInspectionsFailed), "Could not fetch inspections for selected projects", LanguageHelper.CurrentLangId); }
        }
    }
}
