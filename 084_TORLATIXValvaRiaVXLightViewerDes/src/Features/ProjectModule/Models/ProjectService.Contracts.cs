/*
 * Declares the project service contract, the project storage kinds it reports, and the integer tab
 * constants. The service returns the column template per tab, item rows built from that template,
 * inspections per item, a per-key data existence map, the project name and type, and a
 * simple-project provider.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Services;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;

public interface IProjectService
{
    List<GridColumnInfo> GetTemplateColumnInfoForView(int tab);
    List<ProjectItemRow> GetDataForView(int tab, List<GridColumnInfo> templateInfo);
    List<InspectionModel> GetInspectionsForProjectItem(int id);
    Dictionary<int, bool> CheckIfDataExists();
    string GetProjectName();
    ProjectType GetProjectType();

    ISimpleProjectProvider GetSimpleProjectProvider();
}

public enum ProjectType
{
    Lucene,
    Sqlite,
    SqliteSimpleProject
}

public static class ProjectConst
{
    /// <summary>
    /// These equal the Tab enum values; DataCleverScan, 3, has no Tab counterpart.
    /// </summary>
    public const int TabSection = 0;
    public const int TabLateral = 1;
    public const int TabNode = 2;
    public const int DataCleverScan = 3;
}
