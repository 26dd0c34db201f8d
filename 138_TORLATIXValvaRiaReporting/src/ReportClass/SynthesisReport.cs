/*
 * Builds the project-level synthesis report. The constructor passes the current project query and
 * statistics options to the StatisticsReport base and keeps the print settings. PrepareDataSet
 * copies the rows from ProjectSynthesisReportService unchanged into a "SynthesisStatistics" table
 * related to Project by ProjectId, and AddVariablesReport supplies translated labels only, with no
 * totals.
 */
using System.Collections.Generic;
using System.Data;

using TORLATIX.Core;
using combit.Reporting;

using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Synthesis.Project;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Reports;

namespace TORLATIX.ValvaRia.Reporting.ReportClass
{
    public class SynthesisReport : StatisticsReport
    {
        ProjectSynthesisReportService m_service;
        const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.ReportClass.SynthesisReport";

        public SynthesisReport(string reportFileName, PrintSettings printSettings)
            : base(reportFileName, Query.ExecuteOnCurrentProject(Query.Predefined.Project, true), new PrintSettings.OptionStatistics())
        {
            // The base constructor runs before this assignment and so cannot see these print
            // settings.
            m_printSettings = printSettings;
        }

        protected override void PrepareDataSet()
        {
            m_service = new ProjectSynthesisReportService(m_printSettings);

            var data = m_service.LoadObservationData();
            // The service rows are copied as they are, with no group flattening or totals, so they
            // must already expose the ProjectId column used below.
            var t = data.CopyEntityObjectToDataTable("SynthesisStatistics", ValvaRiaExtensions.ExportContext.Synthesis);

            m_dataset.Tables.AddRange(new DataTable[] { t });

            // Needs the Project table already in m_dataset. No constraints are created, so
            // unmatched ProjectIds do not throw.
            m_dataset.Relations.Add(new DataRelation("Project2Synthesis", m_dataset.Tables["Project"].Columns["PRJ_PK"], t.Columns["ProjectId"], false));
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

        protected override string GetPreviewFileStart()
        {
            // Preview file names start with this text.
            return "SynthesisStatistics";
        }

        protected override void AddVariablesReport()
        {
            // Labels are looked up under CLASS_NAME, with the third argument as fallback text.
            m_LL.Variables.Add("ReportLabel.ReportTitle", Translation.Txt(CLASS_NAME , "ReportTitle", "Synthesis report"));
            m_LL.Variables.Add("ReportLabel.label_ProjectName", Translation.Txt(CLASS_NAME , "label_ProjectName", "Project name"));
            m_LL.Variables.Add("ReportLabel.label_ProjectNumber", Translation.Txt(CLASS_NAME , "label_ProjectNumber", "Project number"));
            m_LL.Variables.Add("ReportLabel.label_Contact", Translation.Txt(CLASS_NAME , "label_Contact", "Contact"));
            m_LL.Variables.Add("ReportLabel.label_Date", Translation.Txt(CLASS_NAME , "label_Date", "Date"));
            m_LL.Variables.Add("ReportLabel.label_Group", Translation.Txt(CLASS_NAME , "label_Group", "Group"));
            m_LL.Variables.Add("ReportLabel.label_Count", Translation.Txt(CLASS_NAME , "label_Count", "Count"));
        }

        #endregion
    }
}
