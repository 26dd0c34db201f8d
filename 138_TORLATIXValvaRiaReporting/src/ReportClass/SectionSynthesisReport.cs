/*
 * Builds a per-section synthesis report from observation data. The constructor hands the current
 * project query and statistics options to the StatisticsReport base, then stores the print
 * settings. PrepareDataSet loads rows through SectionSynthesisReportService, expands them into one
 * SectionGroupItem per group with a positive count, adds them as the "SynthesisStatistics" table,
 * computes two length totals and links the table to the Project table. AddVariablesReport
 * publishes translated labels and those totals to m_LL; the totals stay null until PrepareDataSet
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using TORLATIX.Core;
using combit.Reporting;

using TORLATIX.ValvaRia.Database;

using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.Synthesis.Section;

namespace TORLATIX.ValvaRia.Reporting.ReportClass
{
    public class SectionSynthesisReport : StatisticsReport
    {
        SectionSynthesisReportService m_service;
        const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.ReportClass.SectionSynthesisReport";
        /// <summary>
        /// Each section length is counted once, however many observation rows the section has; null
        /// before PrepareDataSet runs.
        /// </summary>
        decimal? m_objLengthTotal;
        /// <summary>
        /// Each inspection's inspected length is counted once per distinct INS_PK; null before
        /// PrepareDataSet runs.
        /// </summary>
        decimal? m_inspectionLengthTotal;

        /// <summary>
        /// The base constructor runs before m_printSettings is assigned here, so anything the base
        /// constructor does cannot use these print settings yet.
        /// </summary>
        public SectionSynthesisReport(string reportFileName, PrintSettings printSettings)
            : base(reportFileName, Query.ExecuteOnCurrentProject(Query.Predefined.Project, true), new PrintSettings.OptionStatistics())
        {
            m_printSettings = printSettings;
        }

        protected override void PrepareDataSet()
        {
            // A new service is built on every call, so it always reflects the print settings
            // current at that moment.
            m_service = new SectionSynthesisReportService(m_printSettings);
            var data = m_service.LoadObservationData();
            var sectionSynthesisReportItems = CreateReportTable(data);
            var t = sectionSynthesisReportItems.CopyEntityObjectToDataTable("SynthesisStatistics", ValvaRiaExtensions.ExportContext.Synthesis);
            m_dataset.Tables.AddRange(new DataTable[] { t });
            // Grouping by OBJ_PK keeps repeated rows from inflating the total. Example: section A
            // (50) in three rows and B (20) in one row gives 70, not 170. Null lengths are
            // skipped, and empty data gives 0.
            m_objLengthTotal = data.GroupBy(x => x.Section.OBJ_PK).Sum(y => (y.FirstOrDefault())?.Section.OBJ_Length);
            // Same de-duplication per inspection: an inspection spread over several rows adds its
            // inspected length once.
            m_inspectionLengthTotal = data.GroupBy(x => x.Inspection.INS_PK).Sum(y => (y.FirstOrDefault())?.Inspection.INS_InspectedLength);
            // Assumes m_dataset already holds a Project table with PRJ_PK. Passing false creates
            // no constraints, so a ProjectId without a matching project does not throw.
            m_dataset.Relations.Add(new DataRelation("Project2Synthesis", m_dataset.Tables["Project"].Columns["PRJ_PK"], t.Columns["ProjectId"], false));
        }

        /// <summary>
        /// Flattens each item's GroupNameCount pairs into one row per group and drops groups whose
        /// count is 0 or less. Example: counts {A:2, B:0, C:1} yield rows A/2 and C/1, each
        /// repeating the section data. A section with no positive count gets no row but still adds
        /// to the totals.
        /// </summary>
        private IEnumerable<SectionGroupItem> CreateReportTable(IEnumerable<SectionSynthesisReportItem> statisticsInfo)
        {
            // When IsStrang is set, sections and nodes are shown by OBJ_AssetNumber, otherwise by
            // OBJ_Key. A missing node becomes an empty string. The abandoned flag becomes "X" or a
            // single space.
            return statisticsInfo
                .SelectMany(sectionSynthesisReportItem => sectionSynthesisReportItem.GroupNameCount, (sectionSynthesisReportItem, groupNameCount) => new { sectionSynthesisReportItem, groupNameCount })
                .Where(c => c.groupNameCount.Value > 0)
                .Select(c => new SectionGroupItem()
                {
                    ProjectId = c.sectionSynthesisReportItem.ProjectId,
                    SectionId = c.sectionSynthesisReportItem.Section.OBJ_PK,
                    SectionKey = m_printSettings.IsStrang ? c.sectionSynthesisReportItem.Section.OBJ_AssetNumber : c.sectionSynthesisReportItem.Section.OBJ_Key,
                    SectionSize1 = c.sectionSynthesisReportItem.Section.OBJ_Size1,
                    SectionLength = c.sectionSynthesisReportItem.Section.OBJ_Length,
                    InspectedLength = c.sectionSynthesisReportItem.Inspection.INS_InspectedLength,
                    AbondedInspection = c.sectionSynthesisReportItem.Inspection.V_INS_Abandoned ? "X" : " ",
                    NodeFrom = c.sectionSynthesisReportItem.FromNode != null ? m_printSettings.IsStrang ? c.sectionSynthesisReportItem.FromNode.OBJ_AssetNumber : c.sectionSynthesisReportItem.FromNode.OBJ_Key : string.Empty,
                    NodeTo = c.sectionSynthesisReportItem.ToNode != null ? m_printSettings.IsStrang ? c.sectionSynthesisReportItem.ToNode.OBJ_AssetNumber : c.sectionSynthesisReportItem.ToNode.OBJ_Key : string.Empty,
                    GroupName = c.groupNameCount.Key,
                    GroupCount = c.groupNameCount.Value
                })
                .ToList();
        }

        #region Abstract//Virtual Methods

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        /// <summary>
        /// Used as the start of the preview file name.
        /// </summary>
        protected override string GetPreviewFileStart()
        {
            return "SectionSynthesisReport";
        }

        /// <summary>
        /// Each label is looked up under CLASS_NAME, and the third argument is the fallback text.
        /// The variable names must match those used in the report layout.
        /// </summary>
        protected override void AddVariablesReport()
        {
            m_LL.Variables.Add("ReportLabel.ReportTitle", Translation.Txt(CLASS_NAME , "ReportTitle", "Section Synthesis report"));
            m_LL.Variables.Add("ReportLabel.label_ProjectName", Translation.Txt(CLASS_NAME , "label_ProjectName", "Project name"));
            m_LL.Variables.Add("ReportLabel.label_ProjectNumber", Translation.Txt(CLASS_NAME , "label_ProjectNumber", "Project number"));
            m_LL.Variables.Add("ReportLabel.label_Contact", Translation.Txt(CLASS_NAME , "label_Contact", "Contact"));
            m_LL.Variables.Add("ReportLabel.label_Date", Translation.Txt(CLASS_NAME , "label_Date", "Date"));
            m_LL.Variables.Add("ReportLabel.label_Group", Translation.Txt(CLASS_NAME , "label_Group", "Group"));
            m_LL.Variables.Add("ReportLabel.label_Count", Translation.Txt(CLASS_NAME , "label_Count", "Count"));
            m_LL.Variables.Add("ReportLabel.label_Total", Translation.Txt(CLASS_NAME , "label_Total", "Total"));
            m_LL.Variables.Add("ReportLabel.label_NodeFrom", Translation.Txt(CLASS_NAME , "label_NodeFrom", "Node from:"));
            m_LL.Variables.Add("ReportLabel.label_NodeTo", Translation.Txt(CLASS_NAME , "label_NodeTo", "Node to:"));
            m_LL.Variables.Add("ReportLabel.label_SectionHeight", Translation.Txt(CLASS_NAME , "label_SectionHeight", "Section height:"));
            m_LL.Variables.Add("ReportLabel.label_SectionLength", Translation.Txt(CLASS_NAME ,"label_SectionLength", "Section length:"));
            m_LL.Variables.Add("ReportLabel.label_InspectedLength", Translation.Txt(CLASS_NAME , "label_InspectedLength", "Inspected length:"));
            m_LL.Variables.Add("ReportLabel.label_AbandonedInspection", Translation.Txt(CLASS_NAME ,"label_AbondedInspection", "Abandoned:"));
            //totals
            m_LL.Variables.Add("ReportTotals.total_sectionLength", m_objLengthTotal);
            // Both totals come from PrepareDataSet. If it has not run, null values are passed.
            m_LL.Variables.Add("ReportTotals.total_inspectionLength", m_inspectionLengthTotal);

        }

        #endregion
    }

    /// <summary>
    /// One row of the "SynthesisStatistics" table: a section and inspection paired with one group
    /// and its count. Its ProjectId column joins the Project table's PRJ_PK.
    /// </summary>
    public class SectionGroupItem
    {
        public Guid ProjectId { get; set; }
        public Guid SectionId { get; set; }
        public string SectionKey { get; set; }
        public string GroupName { get; set; }
        public int GroupCount { get; set; }
        public decimal? SectionSize1 { get; set; }
        public decimal? SectionLength { get; set; }
        public string NodeFrom { get; set; }
        public string NodeTo { get; set; }
        public decimal? InspectedLength { get; set; }
        public string AbondedInspection { get; set; }
    }
}
