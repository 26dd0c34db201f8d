using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using System;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// An object that represents the opening and printing a Report in WebXplorer.
    /// </summary>
    public class WebReporting
    {
        private string m_callFrom;
        private string m_destPDFFilePath;
        private Guid m_printElementId;

        private Guid m_projectId;
        
        private PrintSettings m_printSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebReporting"/> class.
        /// </summary>
        /// <param name="callFrom">The form name from which print called.</param>
        /// <param name="destPDFPath">The destination PDF path.</param>
        /// <param name="printElementId">AN Id of print object type</param>
        /// <param name="projectId">The project identifier.</param>
        public WebReporting(string callFrom, string destPDFPath, Guid printElementId = new Guid(), string projectId = "")
        {
            m_callFrom = callFrom;
            m_printSettings = new VxPrintSettings(TORLATIX.ValvaRia.WCProject.CurrentProject);
            m_destPDFFilePath = destPDFPath;
            m_printElementId = printElementId;
            // A null or empty projectId gives Guid.Empty. A non-empty string that is not a GUID
            // makes the Guid constructor throw FormatException.
            m_projectId = !string.IsNullOrEmpty(projectId) ? new Guid(projectId) : Guid.Empty;
        }

        /// <summary>
        /// Sets the non-environment variables for web service.
        /// </summary>
        /// <param name="sourceReportPath">Path of the lst file folder.</param>
        /// <param name="picturePath">The picture path.</param>
        public void SetWebVariables(string sourceReportPath, string picturePath)
        {           
            m_printSettings.SourceReportPath = sourceReportPath;
        }

        /// <summary>
        /// Method that actually starts printing. It prints the reports according to the CallFrom and then generates the PDF.
        /// </summary>
        public void StartPrinting()
        {
            // An unrecognised callFrom prints nothing, but CreatePDF below still runs and merges
            // whatever preview files exist.
            switch (m_callFrom)
            {
                case "SEC":
                    Print_SectionInspection(m_printElementId);
                    break;

                case "NOD":
                    Print_NodeInspection(m_printElementId);
                    break;

                case "LAT":
                    Print_LateralInspection(m_printElementId);
                    break;
            }
            CreatePDF();
        }

        /// <summary>
        /// Creates the PDF
        /// </summary>
        private void CreatePDF()
        {
            // The preview files must be merged into the destination PDF before they are deleted.
            // Reversing these two calls would leave nothing to merge.
            m_printSettings.MergePreviewFiles(m_destPDFFilePath);
            m_printSettings.DeletePreviewFiles();
        }

        /// <summary>
        /// Prints the project information.
        /// </summary>
        /// <returns></returns>
        public bool Print_ProjectInformation()
        {
            return GenerateReport(new ProjectInformation("ProjectInformation.lst"), m_printSettings.ReportTitle_ProjectInfomation);
        }

        /// <summary>
        /// Prints the section inspection.
        /// </summary>
        /// <param name="inspID">The Guid of Inspection in question.</param>
        /// <returns></returns>
        public bool Print_SectionInspection(Guid inspID)
        {
            var plist = new ReportObjectAndInspection();
            plist.ForSection(m_printSettings, TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Section, inspID);
            
            // Projects whose country code is "J", in any letter case, use the landscape section
            // template instead of the standard one. Equals is called on PRJ_Country, so it must
            // not be null.
            if (m_printSettings.Project.Data.PRJ_Country.Equals("J", StringComparison.InvariantCultureIgnoreCase)) //JAP
            {
                //SEC-Inspection_Landscape
                return GenerateReport(new JAPSectionInspection("SEC-Inspection_Landscape.lst", plist), m_printSettings.ReportTitle_SectionInspection);
            }

            return GenerateReport(new SectionInspectionReport("SEC-Inspection.lst", plist), m_printSettings.ReportTitle_SectionInspection);
        }

        /// <summary>
        /// Prints the node inspection.
        /// </summary>
        /// <param name="inspID">The Guid of Inspection in question.</param>
        /// <returns></returns>
        public bool Print_NodeInspection(Guid inspID)
        {
            var plist = new ReportObjectAndInspection();
            plist.ForNode(m_printSettings, inspID);
            return GenerateReport(new NodeReport("NOD-Inspection.lst", plist), m_printSettings.ReportTitle_NodeInspection);
        }

        /// <summary>
        /// Prints the lateral inspection.
        /// </summary>
        /// <param name="inspID">The Guid of Inspection in question.</param>
        /// <returns></returns>
        private bool Print_LateralInspection(Guid inspID)
        {
            var plist = new ReportObjectAndInspection();
            // Laterals are loaded through the section path, told apart only by the LATERAL object
            // type. They then get their own satellite report template.
            plist.ForSection(m_printSettings, TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Lateral, inspID);
            return GenerateReport(new SatelliteInspectionReport("LAT-Inspection.lst", plist), m_printSettings.ReportTitle_LateralInspection);
        }

        /// <summary>
        /// Generates the report.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="reportTitle">The report title.</param>
        /// <returns></returns>
        private bool GenerateReport(BaseReport report, string reportTitle)
        {
            // The report reads its settings from this field, so it must be assigned before
            // GenerateReport is called.
            report.m_printSettings = m_printSettings;

            report.GenerateReport(false, true, reportTitle);
            // The result is true whenever GenerateReport returns without throwing. A failure shows
            // up only as an exception.
            return true;
        }
    }
}
