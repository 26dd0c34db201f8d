/*
 * Produces a summary report over a set of sections or laterals and their inspections. The
 * constructor takes the chosen inspections and precomputed totals. PrepareDataSet loads template
 * columns and builds one SummarySection per UseInspections entry, each loading its section and
 * wrapping its inspections as SummarySectionInspection objects. SetDataBinding feeds that list to
 * the report through an ObjectDataProvider rooted at Section, while AddVariablesReport publishes
 * the totals and the options chosen by summary type. PrepareDataSet must run before SetDataBinding
 * and ClearDates, which both use the built list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


using TORLATIX.Core;

using combit.Reporting;
using combit.Reporting.DataProviders;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SectionSummary : BaseReportPrefix
    {
        /// <summary>
        /// Chooses between section and lateral counts and options in AddVariablesReport; it
        /// defaults to Section.
        /// </summary>
        protected TORLATIX.ValvaRia.Data.Interfaces.MainObjectType m_summaryType;

        private SectionSummaryValues m_summaryValues;
        private List<UseInspections> m_useInspections;
        private List<SummarySection> m_summarySection = null;

        /// <summary>
        /// Leaves all fields unset, for derived classes.
        /// </summary>
        protected SectionSummary() : base() { }

        /// <summary>
        /// Erstellung des Printobjekts
        /// </summary>
        public SectionSummary(string reportFile, List<UseInspections> useInspections, ReportObjectAndInspection objectAndInspection, SectionSummaryValues summaryValues, TORLATIX.ValvaRia.Data.Interfaces.MainObjectType summaryType = TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Section)
            : base(reportFile, objectAndInspection)
        {
            this.m_useInspections = useInspections;
            this.m_summaryType = summaryType;
            m_summaryValues = summaryValues;
            m_objectAndInspection = objectAndInspection;
        }

        protected override void PrepareDataSet()
        {
            PROJECT _Project = GetProject();

            var defaultJobId = GetDefaultJobId();
            // Without a default job the method returns before the list is built, leaving
            // m_summarySection null.
            if (defaultJobId == Guid.Empty)
                return;

            m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);

            // The project template columns are set only when the project has a default template.
            if (_Project.PRJ_DefTemplate_REF.HasValue)
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL(_Project.PRJ_DefTemplate_REF.Value);
            }

            // ToList runs the lazy iterator once, so each section and its inspections are loaded a
            // single time rather than on every enumeration.
            m_summarySection = GetSummarySection().ToList();
        }

        protected override void ClearDates()
        {
            // empty results in the list must not crash the report
            // so the datesbutton does not crash when used with this report
            m_summarySection.ForEach(x => TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.DatesClearingHelper.ClearDatesInCollection(x.Inspection));
            // Dates are cleared first inside each section's inspection list and then on the
            // sections themselves.
            TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.DatesClearingHelper.ClearDatesInCollection(m_summarySection);
        }

        protected override void SetDataBinding()
        {
            ObjectDataProvider objectDataProvider = GetDataProvider();
            objectDataProvider.RootTableName = "Section";
            m_LL.DataSource = objectDataProvider;
            // AsVariables makes the fields of the root Section table available as report
            // variables.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsVariables;
        }

        /// <summary>
        /// Overridable, so a derived report can supply a different provider over the same list.
        /// </summary>
        protected virtual ObjectDataProvider GetDataProvider()
        {
            return new ObjectDataProvider(m_summarySection);
        }

        public IEnumerable<SummarySection> GetSummarySection()
        {
            if (m_useInspections == null)
            {
                yield break;
            }

            // The pre-increment numbers sections from 1: three entries get 1, 2 and 3, which
            // SummarySection stores as OBJ_SortOrder.
            var count = 0;
            foreach (var use in m_useInspections)
            {
                yield return new SummarySection(++count, use, m_printSettings, this);
            }
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override void AddVariablesReport()
        {
            m_LL.Variables.Add("Summary.No_Of_Section", m_summaryValues.NoOfSection);
            m_LL.Variables.Add("Summary.No_Of_AbandonedSection", m_summaryValues.NoOfSectionAbandoned);
            m_LL.Variables.Add("Summary.No_Of_Lateral", m_summaryValues.NoOfLateral);
            m_LL.Variables.Add("Summary.No_Of_AbandonedLateral", m_summaryValues.NoOfLateralAbandoned);
            // For Section the section photo and video counts are used; any other summary type gets
            // the lateral counts.
            m_LL.Variables.Add("Summary.No_Of_Photo", m_summaryType == TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Section ? m_summaryValues.NoOfPhotosSection : m_summaryValues.NoOfPhotosLateral);
            m_LL.Variables.Add("Summary.No_Of_Video", m_summaryType == TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Section ? m_summaryValues.NoOfVideosSection : m_summaryValues.NoOfVideosLateral);
            m_LL.Variables.Add("Summary.No_Of_Scan", m_summaryValues.NoOfScans);
            m_LL.Variables.Add("Summary.No_Of_Inclination", m_summaryValues.NoOfInclinations);
            m_LL.Variables.Add("Summary.Length_Of_All_Section", m_summaryValues.LenSectionAll);
            m_LL.Variables.Add("Summary.Length_Of_Inspected_Section", m_summaryValues.LenSectionInspected);
            m_LL.Variables.Add("Summary.Length_Of_Not_Inspected_Section", m_summaryValues.LenSectionNotInspected);
            m_LL.Variables.Add("Summary.Length_Of_All_Lateral", m_summaryValues.LenLateralAll);
            m_LL.Variables.Add("Summary.Length_Of_Inspected_Lateral", m_summaryValues.LenLateralInspected);
            m_LL.Variables.Add("Summary.Length_Of_Not_Inspected_Lateral", m_summaryValues.LenLateralNotInspected);

            // Unlike the counts above, this tests for Lateral, so any type other than Lateral uses
            // the section summary options.
            var options = m_summaryType == TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Lateral
                ? m_printSettings.OptLateralSummary
                : m_printSettings.OptSectionSummary;

            // Abandoned objects are always printed; no option controls this.
            m_LL.Variables.Add("CustomisedVariables.PrintAbandoned", true);
            m_LL.Variables.Add("CustomisedVariables.PrintRemarks", options.ShowObsRemarks);
            m_LL.Variables.Add("CustomisedVariables.PrintInspections", options.ShowInspections);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
        }

        protected override string GetPreviewFileStart()
        {
            return "SectionSummary";
        }

        protected override bool HasContent()
        {
            // Depends only on the inspections passed in, not on whether PrepareDataSet built the
            // list.
            return m_useInspections != null && m_useInspections.Count > 0;
        }
    }

    /// <summary>
    /// One row of the summary report: the section's object fields plus its inspections, built from
    /// one UseInspections entry.
    /// </summary>
    public class SummarySection : WCEntityObjectBase
    {
        public Guid OBJ_PK { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_AssetNumber { get; set; }
        public int? OBJ_SortOrder { get; set; }
        public Guid? OBJ_FromNode_REF { get; set; }
        public Guid? OBJ_ToNode_REF { get; set; }
        public Guid? OBJ_FromLocation_REF { get; set; }
        public decimal? OBJ_Size1 { get; set; }
        public decimal? OBJ_Size2 { get; set; }
        public decimal? OBJ_Length { get; set; }
        public decimal? OBJ_CMPLength { get; set; }
        public string OBJ_Material { get; set; }
        public string OBJ_PipeJointLength { get; set; }
        public int? OBJ_PipeCount { get; set; }
        public string OBJ_City { get; set; }
        public string OBJ_Street { get; set; }
        public string OBJ_District { get; set; }
        public DateTime? OBJ_ConstructionDate { get; set; }
        public string OBJ_Ownership { get; set; }
        public string OBJ_Surface { get; set; }
        public string OBJ_Usage { get; set; }
        public string OBJ_SectionType { get; set; }
        public string OBJ_LiningMaterial { get; set; }
        public string OBJ_LiningType { get; set; }
        public decimal? OBJ_PipeLength { get; set; }
        public string OBJ_Profile { get; set; }
        /// <summary>
        /// Child list of the row, in the order of UseInspections.Inspections.
        /// </summary>
        public List<SummarySectionInspection> Inspection { get; set; }

        public SummarySection(int sectionNum, UseInspections useInspection, PrintSettings ps, BaseReport baseReport)
        {
            var section = Helpers.PrintingQueriesHelper.GetSectionByPK(useInspection.MainID, ps);
            // Properties are copied from the loaded section first. OBJ_SortOrder is then
            // overwritten with the running number, so the stored sort order is not shown.
            this.CopyProperties(section);
            this.OBJ_SortOrder = sectionNum;
            // Each inspection gets a 1-based index from its position: the second INS_PK in the
            // list gets 2.
            this.Inspection = useInspection.Inspections.Select((insp, idx) =>
                new SummarySectionInspection(idx + 1, section, insp.INS_PK, baseReport, ps)
            ).ToList();
        }
    }
}
