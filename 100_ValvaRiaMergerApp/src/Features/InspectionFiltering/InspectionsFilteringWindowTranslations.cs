/*
 * Translated labels for the inspection filtering window: column headers, button captions,
 * inspection states and directions, and the parent row headers that ParentItemViewModel builds.
 * Each is fetched once through Translation.Txt, with this class's full name as scope and the
 * English text as default.
 */
namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    using TORLATIX.Core;
    using System.Resources;


    internal class InspectionsFilteringWindowTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.InspectionFiltering.InspectionsFilteringWindowTranslations";

        /// <summary>
        /// Several keys are column names with an INS_ prefix and a _Header suffix, unlike the field
        /// names; for example, StartDateHeader uses INS_StartDate_Header.
        /// </summary>
        public static readonly string KeyHeader = Translation.Txt(CLASS_NAME, "INS_Key_Header", "Key");
        public static readonly string StartDateHeader = Translation.Txt(CLASS_NAME, "INS_StartDate_Header", "Start date");
        public static readonly string StartTimeHeader = Translation.Txt(CLASS_NAME, "INS_StartTime_Header", "Start time");
        public static readonly string InspectionLengthHeader = Translation.Txt(CLASS_NAME, "INS_InspectedLength_Header", "Length");
        /// <summary>
        /// The field is named CompletedHeader, but its key and default are State, so it labels the
        /// state column; Completed further down is a separate state value.
        /// </summary>
        public static readonly string CompletedHeader = Translation.Txt(CLASS_NAME, "State", "State");
        public static readonly string InspectionDirHeader = Translation.Txt(CLASS_NAME, "INS_InspectionDir_Header", "Dir");
        public static readonly string OkButton = Translation.Txt(CLASS_NAME, "OkButtonContent", "Ok");
        public static readonly string CancelButton = Translation.Txt(CLASS_NAME, "CancelButtonContent", "Cancel");
        public static readonly string Abandoned = Translation.Txt(CLASS_NAME, "Abandoned", "Abandoned");
        public static readonly string Completed = Translation.Txt(CLASS_NAME, "Completed", "Completed");
        public static readonly string Combined = Translation.Txt(CLASS_NAME, "Combined", "Combined");
        public static readonly string Unknown = Translation.Txt(CLASS_NAME, "Unknown", "Unknown");
        public static readonly string DownStream = Translation.Txt(CLASS_NAME, "Downstream", "Downstream");
        public static readonly string UpStream = Translation.Txt(CLASS_NAME, "Upstream", "Upstream");
        /// <summary>
        /// ParentItemViewModel.InspectionCount uses this as the prefix of strings such as
        /// Inspections: 3.
        /// </summary>
        public static readonly string InspectionsCountText = Translation.Txt(CLASS_NAME, "InspectionsCountText", "Inspections");
        /// <summary>
        /// ParentItemViewModel uses SectionHeader or NodeHeader depending on whether the source
        /// table is SECINSP; it uses the two node-key headers only for section parents.
        /// </summary>
        public static readonly string SectionHeader = Translation.Txt(CLASS_NAME, "SectionHeader", "Section");
        public static readonly string NodeHeader = Translation.Txt(CLASS_NAME, "NodeHeader", "Node");
        public static readonly string DownStreamNodeHeader = Translation.Txt(CLASS_NAME, "DownStreamNodeHeader", "Downstream node");
        public static readonly string UpStreamNodeHeader = Translation.Txt(CLASS_NAME, "UpStreamNodeHeader", "Upstream node");
        public static readonly string SelectAllToolTip = Translation.Txt(CLASS_NAME, "SelectAllToolTip", "Select all");
        public static readonly string ExpandAllCheck = Translation.Txt(CLASS_NAME, "ExpandAllCheck", "Expand all");
    }
}
