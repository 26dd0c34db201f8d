/*
 * Returns the column template for a tab and the observation rows for an inspection, built against
 * a given column template.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Models;

public interface IObservationService
{
    List<GridColumnInfo> GetTemplateColumnInfoForView(int tab);
    List<GridItemRow> GetDataForInspection(int tab, List<GridColumnInfo> templateInfo, string inspectionID);
}
