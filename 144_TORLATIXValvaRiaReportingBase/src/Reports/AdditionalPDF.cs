/*
 * Builds a report whose only data is the project, and passes a PDF path to the combit report
 * engine as the variable Report.PDFPath.
 */
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Interfaces;
using System.Data;
using combit.Reporting;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class AdditionalPDF : BaseReport
    {
        string m_pathToPDF;

        public AdditionalPDF(string pathToPDF, string reportFile, ReportObjectAndInspection objectAndInspection) : base(reportFile, objectAndInspection)
            => m_pathToPDF = pathToPDF;

        protected override void AddVariablesReport()
            => m_LL.Variables.Add("Report.PDFPath", m_pathToPDF);

        protected override string GetPreviewFileStart()
            => "AdditionalPDF";

        protected override void PrepareDataSet()
        {
            // Copies the project into a table under the report's data binding member, passing the
            // prefixes PRJ_ and V_ and a default export context.
            var project = ReportingExtensions.CopyProjectToDataTable(GetProject(), m_LLDataBindingDataMember, default(TORLATIX.ValvaRia.Database.ValvaRiaExtensions.ExportContext), new string[] { "PRJ_", "V_" });
            m_dataset.Tables.Add(project);
        }

        /// <summary>
        /// Returns null, so this report provides no participants table for any type.
        /// </summary>
        protected override DataTable GetParticipants(string cType, string tblName)
            => null;

        /// <summary>
        /// Uses the default section inspection standard from the print settings, not one taken from
        /// the inspection.
        /// </summary>
        protected override string GetStandardName()
            => m_printSettings.DefaultSecInspStandard;
    }
}
