/*
 * Looks up report PDFs for a project opened through LuceneContext. Inspection reports come from
 * Media rows of content type REPORT, whose file names are mapped under the configured reports
 * directory, and the first one present on disk is returned. User reports are found by scanning the
 * user-reports folder below the project path, which GetProjectPath builds from the working
 * directory and the stored project path.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Extensions;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models
{

    public class ReportService : IReportService
    {
        public ReportModel GetReportForInspection(ProjectItemDTO dto)
        {
            // InspectionId "0" denotes a project rather than an inspection, so there is no
            // inspection report; the id is otherwise parsed as an integer inside the query.
            if (dto == null || dto.InspectionId.Equals("0"))
            {
                return null;
            }

            var reportDirRef = new DirectoryInfo(Settings.Instance.ReportsDataPath).FullName;
            using (var db = LuceneContext.Create())
            {
                var result = db.Media
                    .Where(f => f.ContentType == "REPORT" && f.InspectionDocumentId == int.Parse(dto.InspectionId))
                    .Select(document => new ReportModel()
                    {
                        Id = document.Id,
                        FileName = document.FileName,
                        FullPath = Path.Combine(reportDirRef, document.FileName)
                    }).ToList();

                // Rows are materialized first, then the first whose file exists wins; if the first
                // REPORT row's file is gone, the second row's model is returned, and null if no
                // file exists.
                return result
                    .FirstOrDefault(f => File.Exists(f.FullPath));
            }
        }

        public ReportModel[] GetUserReports()
        {
            var reportFolderPath = Path.Combine(GetProjectPath(), Settings.Instance.UserReportsDataPath);

            if (!Directory.Exists(reportFolderPath))
            {
                // A missing folder gives an empty array with no Details entry, while an existing
                // but empty folder gives just the Details entry.
                return new ReportModel[0];
            }

            var reportFiles = Directory.GetFiles(reportFolderPath, "*.pdf", SearchOption.AllDirectories).ToList();
            
            var count = 0;
            // ToList enumerates once, so Ids run 0, 1, 2 in file order; with a.pdf and b.pdf the
            // result is Details(-1), a.pdf(0), b.pdf(1).
            var reportModels =  reportFiles.Select(f =>
            {
                var fileInfo = new FileInfo(f);
                return new ReportModel
                {
                    Id = count++,
                    FileName = fileInfo.Name,
                    FullPath = fileInfo.FullName
                };
            }).ToList();
            // add Details as first option
            reportModels.Insert(0, new ReportModel
            {
                Id = -1,
                FileName = "Details",
                FullPath = string.Empty
            });
            return reportModels.ToArray();
        }



        public string GetProjectPath()
        {
            using (var db = LuceneContext.Create())
            {
                var projectName = db.Project.Path;
                // Takes the parent of the working directory, not of the executable: C:\App\bin
                // gives C:\App\, so the result is C:\App\Projects\<project path>.
                var fullPath = new DirectoryInfo($"{System.IO.Path.Combine(Environment.CurrentDirectory, "../")}").FullName;

                return Path.Combine(fullPath, "Projects", projectName);
            }
        }
    }
}
