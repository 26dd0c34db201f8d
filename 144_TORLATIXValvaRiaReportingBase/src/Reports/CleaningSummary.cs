/*
 * A project summary report whose summary type defaults to Cleaning; it adds nothing else to
 * ProjectSummary.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class CleaningSummary : ProjectSummary
    {
        public CleaningSummary(string reportFile,
                               ReportObjectAndInspection objectAndInspection,
                               MainObjectType summaryType = MainObjectType.Cleaning) :
            base(reportFile, objectAndInspection, summaryType)
        {
        }
    }
}
