/*
 * Returns the report for an inspection, the user's reports as an array, and the project path.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models;

public interface IReportService
{
    ReportModel GetReportForInspection(ProjectItemDTO dto);
    ReportModel[] GetUserReports();

    string GetProjectPath();
}
