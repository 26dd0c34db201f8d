/*
 * Reads detail data for a tab, shaped by column template info and keyed by an inspection id or a
 * content id. GetTemplateColumnInfoForView returns List<GridColumnInfo>, the same type the other
 * methods take as templateInfo.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.Models;

public interface IContentDetailsService
{
    List<KeyValuePair<string, object>> GetDataForInspection(int tab, List<GridColumnInfo> templateInfo, string inspectionId);
    Dictionary<string, string> GetDataForView(int tab, List<GridColumnInfo> templateInfo, string inspectionId);
    Dictionary<string, string> GetDataForViewByContentId(int tab, List<GridColumnInfo> templateInfo, string id);
    List<GridColumnInfo> GetTemplateColumnInfoForView(int tab, bool inspectionView = false);
}
