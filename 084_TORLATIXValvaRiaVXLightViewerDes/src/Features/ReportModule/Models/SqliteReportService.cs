/*
 * Report lookup for SQLite-backed projects. An inspection's GUID is resolved to its data type
 * through the SqliteProjectService's GuidMap, which selects the table reference used to find PDF
 * entries in the DOCU table; the matching file is placed under the project's Misc\Docu folder.
 * User reports and the project path follow the same folder scan and working-directory rule as the
 * Lucene-based service, with the project name taken from the trimmed key of the first PROJECT row.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Utils;
using SQLite;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models
{
  public class SqliteReportService : IReportService
  {
    /// <summary>
    /// Used only for its GuidMap; GetReportForInspection casts it to SqliteProjectService, and that
    /// cast throws if another IProjectService is injected.
    /// </summary>
    private readonly IProjectService _dataService;

    public SqliteReportService(IProjectService service)
    {
      _dataService = service;
    }

    public bool HasCoordinates
    {
      get
      {
        using (var db = SqliteContext.Create())
        {
          // True as soon as any NODE row has a shape WKT; every read opens a new context and
          // queries the database again.
          return db.Connection.Table<NODE>()
            .Any(node => node.OBJ_Shape_WKT != null);
        }
      }
    }

    public ReportModel GetReportForInspection(TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.ProjectItemDTO dto)
    {
      if (dto == null || dto.InspectionId.Equals("0"))
      {
        return null;
      }

      using (var db = SqliteContext.Create())
      {
        Guid ID;
        string tableDirRef = null;
        // Ids that are not GUIDs cannot match a DOCU record reference, so they return null before
        // any query runs.
        if (!Guid.TryParse(dto.InspectionId, out ID))
          return null;
        var type = ((SqliteProjectService)_dataService).GuidMap[ID];
        // Node inspections and section or lateral inspections are stored against different table
        // references; any other type leaves tableDirRef null.
        switch (type)
        {
          case WellKnownConst.DataType.Node:
            tableDirRef = "484D74EF-8253-441B-986D-482D227DC080";
            break;
          case WellKnownConst.DataType.Section:
          case WellKnownConst.DataType.Lateral:
            tableDirRef = "9A02C9D3-D23D-4335-B0C9-745115B73D09";
            break;
        }

        var conn = db.Connection;

        var fullPath = new DirectoryInfo($"{System.IO.Path.Combine(Environment.CurrentDirectory, "..\\")}").FullName;
        var projectName = conn.Table<PROJECT>().FirstOrDefault().PRJ_Key.Trim();
        // ToList runs the filtered query before the projection, so Path.Combine happens in memory;
        // only the first matching PDF is returned, always with Id 0, and unlike the Lucene-based
        // service its file is not checked on disk.
        return conn.Table<DOCU>()
          .Where(doc => doc.DOC_Record_REF.Equals(ID) && doc.DOC_TableDir_REF.Equals(tableDirRef) && (doc.DOC_Type.Equals("PDF")))
          .ToList().Select(doc => new ReportModel()
          {
            FileName = doc.DOC_FileName,
            FullPath = Path.Combine(fullPath, "Projects", projectName, "Misc\\Docu", doc.DOC_FileName),
            Id = 0
          }).FirstOrDefault();
      }
    }

    public ReportModel[] GetUserReports()
    {
      var reportFolderPath = Path.Combine(GetProjectPath(), Settings.Instance.UserReportsDataPath);

      if (!Directory.Exists(reportFolderPath))
      {
        return new ReportModel[0];
      }

      var reportFiles = Directory.GetFiles(reportFolderPath, "*.pdf", SearchOption.AllDirectories).ToList();

      // Ids count from 0 in file order, and the Details placeholder with Id -1 is then inserted at
      // the front.
      var count = 0;
      var reportModels = reportFiles.Select(f =>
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
      using (var db = SqliteContext.Create())
      {
        var conn = db.Connection;
        var projectName = conn.Table<PROJECT>().FirstOrDefault().PRJ_Key.Trim();
        var fullPath = new DirectoryInfo($"{System.IO.Path.Combine(Environment.CurrentDirectory, "../")}").FullName;

        return Path.Combine(fullPath, "Projects", projectName);
      }
    }
  }
}
