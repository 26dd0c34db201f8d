/*
 * Supplies the localized interface texts for submitting inspections as coding jobs, stepping
 * through inspections to code, and listing, filtering and charting those jobs. Every property is a
 * static getter. It passes CLASS_NAME, its own key string, an English text and
 * LanguageHelper.CurrentLangId to Core.Translation.Txt and returns whatever that call gives back.
 * The class stores nothing, so each read makes a fresh call and picks up the language that is
 * current at that moment. Properties can be read in any order and need no setup.
 */
using Web.Translations.Helpers;
using Core = TORLATIX.Core;

namespace Web.Translations
{
	/// <summary>
	/// The class is not static, but all its members are, so callers read them through the type
	/// name; an instance would add nothing.
	/// </summary>
	public class CloudCodeTranslations
	{
		/// <summary>
		/// Group name passed as the first argument of every Txt call below, paired with each
		/// property's key. It names a different namespace from the one this class is declared in.
		/// Altering it changes the first argument of every lookup in this class at once.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CloudCodeTranslations";

		#region --- Translations ---

		/// <summary>
		/// Each getter repeats its property name as the key string. When adding an entry, copy this
		/// call shape and keep the key unique within this class, since two properties sharing a key
		/// would pass identical arguments and return the same text.
		/// </summary>
		public static string SubmitJob { get { return Core.Translation.Txt(CLASS_NAME, "SubmitJob", "Add to Cloud Code", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// The success and failure messages of the submit action use separate keys, so each can be
		/// worded on its own.
		/// </summary>
		public static string SubmitJobSucceed { get { return Core.Translation.Txt(CLASS_NAME, "SubmitJobSucceed", "Inspection added to Cloud Code", LanguageHelper.CurrentLangId); } }
		public static string SubmitJobFailed { get { return Core.Translation.Txt(CLASS_NAME, "SubmitJobFailed", "Failed to add inspection to Cloud Code", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// Titles for the three element tabs: sections, laterals and nodes.
		/// </summary>
		public static string SectionsTabTitle { get { return Core.Translation.Txt(CLASS_NAME, "SectionsTabTitle", "Sections", LanguageHelper.CurrentLangId); } }
		public static string LateralsTabTitle { get { return Core.Translation.Txt(CLASS_NAME, "LateralsTabTitle", "Laterals", LanguageHelper.CurrentLangId); } }
		public static string NodesTabTitle { get { return Core.Translation.Txt(CLASS_NAME, "NodesTabTitle", "Nodes", LanguageHelper.CurrentLangId); } }
		public static string CatalogNameHeader { get { return Core.Translation.Txt(CLASS_NAME, "CatalogNameHeader", "Catalog", LanguageHelper.CurrentLangId); } }
		public static string InspectionsToCodeHeader { get { return Core.Translation.Txt(CLASS_NAME, "InspectionsToCodeHeader", "Inspections to code", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// This and the next two texts read as a button label, a dialog title and the dialog's
		/// yes/no question for moving on to the next inspection.
		/// </summary>
		public static string SaveAndProceedToNextInspection { get { return Core.Translation.Txt(CLASS_NAME, "SaveAndProceedToNextInspection", "Save and proceed to next inspection", LanguageHelper.CurrentLangId); } }
		public static string NextInspectionConfirmHeader { get { return Core.Translation.Txt(CLASS_NAME, "NextInspectionConfirmHeader", "Finish inspection", LanguageHelper.CurrentLangId); } }
		public static string NextInspectionConfirmText { get { return Core.Translation.Txt(CLASS_NAME, "NextInspectionConfirmText", "Do you want to finish current inspection and proceed to the next one?", LanguageHelper.CurrentLangId); } }
		public static string FinishJobFailed { get { return Core.Translation.Txt(CLASS_NAME, "FinishJobFailed", "Failed to finish Cloud Code job", LanguageHelper.CurrentLangId); } }
		public static string NoMoreJobsForCatalog { get { return Core.Translation.Txt(CLASS_NAME, "NoMoreJobsForCatalog", "All jobs for the catalog are done", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// Reasons an inspection cannot be submitted. The text of InspectionHasManyObservations
		/// asks for exactly one observation, so by its wording it covers zero observations as well
		/// as several.
		/// </summary>
		public static string JobAlreadyExists { get { return Core.Translation.Txt(CLASS_NAME, "JobAlreadyExists", "This inspection already has a Cloud Code job", LanguageHelper.CurrentLangId); } }
		public static string InspectionHasNoVideo { get { return Core.Translation.Txt(CLASS_NAME, "InspectionHasNoVideo", "This inspection has no video attached", LanguageHelper.CurrentLangId); } }
		public static string InspectionHasManyObservations { get { return Core.Translation.Txt(CLASS_NAME, "InspectionHasManyObservations", "Inspection should have exactly one observation", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// Texts from here to TotalLength read as column headers for job lists and their totals.
		/// </summary>
		public static string ElementType { get { return Core.Translation.Txt(CLASS_NAME, "ElementType", "Element type", LanguageHelper.CurrentLangId); } }
		public static string CoderName { get { return Core.Translation.Txt(CLASS_NAME, "CoderName", "Coder", LanguageHelper.CurrentLangId); } }
		public static string JobStatus { get { return Core.Translation.Txt(CLASS_NAME, "JobStatus", "Status", LanguageHelper.CurrentLangId); } }
		public static string StartDate { get { return Core.Translation.Txt(CLASS_NAME, "StartDate", "Started", LanguageHelper.CurrentLangId); } }
		public static string EndDate { get { return Core.Translation.Txt(CLASS_NAME, "EndDate", "Finished", LanguageHelper.CurrentLangId); } }
		public static string CreationDate { get { return Core.Translation.Txt(CLASS_NAME, "CreationDate", "Created", LanguageHelper.CurrentLangId); } }
		public static string PipeSize { get { return Core.Translation.Txt(CLASS_NAME, "PipeSize", "Pipe size", LanguageHelper.CurrentLangId); } }
		public static string PipeMaterial { get { return Core.Translation.Txt(CLASS_NAME, "PipeMaterial", "Pipe material", LanguageHelper.CurrentLangId); } }
		public static string Length { get { return Core.Translation.Txt(CLASS_NAME, "Length", "Length", LanguageHelper.CurrentLangId); } }
		public static string JobsCount { get { return Core.Translation.Txt(CLASS_NAME, "JobsCount", "Jobs count", LanguageHelper.CurrentLangId); } }
		public static string TotalLength { get { return Core.Translation.Txt(CLASS_NAME, "TotalLength", "Total length", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// Labels for the date-range job filter and its reset action.
		/// </summary>
		public static string JobsFilterHeader { get { return Core.Translation.Txt(CLASS_NAME, "JobsFilterHeader", "Jobs filter", LanguageHelper.CurrentLangId); } }
		public static string ResetFilter { get { return Core.Translation.Txt(CLASS_NAME, "ResetFilter", "Reset filter", LanguageHelper.CurrentLangId); } }
		public static string DateFrom { get { return Core.Translation.Txt(CLASS_NAME, "DateFrom", "From", LanguageHelper.CurrentLangId); } }
		public static string DateTo { get { return Core.Translation.Txt(CLASS_NAME, "DateTo", "To", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// Tab titles and the chart header for the job summary and statistics views. New entries
		/// belong inside this region, with the same call shape.
		/// </summary>
		public static string SummaryTabTitle { get { return Core.Translation.Txt(CLASS_NAME, "SummaryTabTitle", "Summary", LanguageHelper.CurrentLangId); } }
		public static string JobsStatsTabTitle { get { return Core.Translation.Txt(CLASS_NAME, "JobsStatsTabTitle", "Jobs statistics", LanguageHelper.CurrentLangId); } }
		public static string FiltersTitle { get { return Core.Translation.Txt(CLASS_NAME, "FiltersTitle", "Filters", LanguageHelper.CurrentLangId); } }
		public static string ShowFiltersBtnText { get { return Core.Translation.Txt(CLASS_NAME, "ShowFiltersBtnText", "Show filters", LanguageHelper.CurrentLangId); } }
		public static string StatusDistributionChartHeader { get { return Core.Translation.Txt(CLASS_NAME, "StatusDistributionChartHeader", "Jobs status distribution", LanguageHelper.CurrentLangId); } }

		#endregion
	}
}
