/*
 * Loads inspection observations from the SQLite project database and turns them into grid rows
 * whose columns come from the project's default user column template. GetDataForInspection picks
 * the table by tab: section observations for tabs 0 and 1, node observations for tab 2. Each
 * loader reads the non-deleted rows of one inspection in sort order and gets the column list from
 * GetTemplateColumnInfoForView. It then reads each column's value from the row by reflection and
 * numbers the rows in the "#" column. The column template is cached per view in the template and
 * templateTabGuid fields, and GuidMap records the kind of every observation key handed out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.WellKnownConst;
using PROJECT = TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels.PROJECT;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Models;

class SqliteObservationService : IObservationService
{
    /// <summary>
    /// The last column list loaded and the view Guid it belongs to; GetTemplateColumnInfoForView
    /// replaces both together.
    /// </summary>
    private List<GridColumnInfo> template;
    private string templateTabGuid;

    /// <summary>
    /// Maps each observation key returned in a grid row to Section or Node; the loaders add or
    /// overwrite entries and never remove them.
    /// </summary>
    public Dictionary<Guid, DataType> GuidMap { get; } = new();

    /// <summary>
    /// Tab 0 loads section observations, tab 1 the same table flagged as lateral, and tab 2 node
    /// observations; any other tab returns null. inspectionId must be a Guid string, since the
    /// loaders parse it with the Guid constructor.
    /// </summary>
    public List<GridItemRow> GetDataForInspection(int tab, List<GridColumnInfo> templateInfo, string inspectionId)
    {
        switch (tab)
        {
            case 0: return GetDataForSection(templateInfo, inspectionId);
            case 1: return GetDataForSection(templateInfo, inspectionId, true);
            case 2: return GetDataForNode(templateInfo, inspectionId);
            default: return null;
        }
    }

    /// <summary>
    /// isLateral only changes the tab passed to GetTemplateColumnInfoForView, and tab 1 resolves to
    /// the same view Guid as tab 0, so both tabs get the same columns.
    /// </summary>
    private List<GridItemRow> GetDataForSection(List<GridColumnInfo> templateInfo, string inspectionId
        , bool isLateral = false)
    {
        using (var context = SqliteContext.Create())
        {
            var inspectionGuid = new Guid(inspectionId);
            var observations = context.Connection.Table<SECOBS>().Where(secobs =>
                    secobs.OBS_Inspection_FK.Equals(inspectionGuid) && secobs.OBS_Deleted == null)
                .OrderBy(x => x.OBS_SortOrder)
                .ToList();
            var items = new List<GridItemRow>(observations.Count);
            // The descriptor collection is built once from the caller's template and shared by all
            // rows; it is null when the inspection has no observations.
            var descriptorCollection =
                PrepareDescriptorCollection(observations.FirstOrDefault(), templateInfo);
            var itemNo = 0;
            foreach (var secobs in observations)
            {
                var currentTab = isLateral ? 1 : 0;
                // Only the BoundColumn names are used here; after the first row the cached
                // template is returned, so this call does not query again.
                var columnList = GetTemplateColumnInfoForView(currentTab).Select(sec => sec.BoundColumn).ToList();
                var rowValues = GetColumnValues(columnList, secobs);
                // The "#" column matches no property of the row, so its null value is replaced by
                // the 1-based running number: the first row gets "1", the third gets "3".
                var itemNoIdx = columnList.IndexOf("#");
                rowValues[itemNoIdx] = (++itemNo).ToString();
                GuidMap[secobs.OBS_PK] = DataType.Section;
                if (columnList.Count != rowValues.Count) continue;
                var gridItem = new GridItemRow(descriptorCollection)
                    { Id = secobs.OBS_PK.ToString() };
                for (var i = 0; i < columnList.Count; i++)
                    gridItem.Add(columnList[i], rowValues[i] != null ? rowValues[i] : null);
                items.Add(gridItem);
            }

            return items;
        }
    }

    /// <summary>
    /// Follows the same steps as GetDataForSection, but reads NODOBS with the tab 2 column template
    /// and records the keys as Node.
    /// </summary>
    private List<GridItemRow> GetDataForNode(List<GridColumnInfo> templateInfo, string inspectionId)
    {
        using (var context = SqliteContext.Create())
        {
            var inspectionGuid = new Guid(inspectionId);
            var observations = context.Connection.Table<NODOBS>().Where(nodobs =>
                    nodobs.OBS_Inspection_FK.Equals(inspectionGuid) && nodobs.OBS_Deleted == null)
                .OrderBy(x => x.OBS_SortOrder)
                .ToList();
            var items = new List<GridItemRow>(observations.Count);
            var descriptorCollection =
                PrepareDescriptorCollection(observations.FirstOrDefault(), templateInfo);
            var itemNo = 0;

            foreach (var nodobs in observations)
            {
                var columnList = GetTemplateColumnInfoForView(2).Select(sec => sec.BoundColumn).ToList();
                var rowValues = GetColumnValues(columnList, nodobs);
                var itemNoIdx = columnList.IndexOf("#");
                rowValues[itemNoIdx] = (++itemNo).ToString();
                GuidMap[nodobs.OBS_PK] = DataType.Node;

                if (columnList.Count != rowValues.Count) continue;
                var gridItem = new GridItemRow(descriptorCollection)
                    { Id = nodobs.OBS_PK.ToString() };
                for (var i = 0; i < columnList.Count; i++)
                    gridItem.Add(columnList[i],
                        rowValues[i] != null
                            ? rowValues[i]
                            : null);
                items.Add(gridItem);
            }

            return items;
        }
    }

    /// <summary>
    /// Builds one read-only descriptor per template column, in template order. document is only
    /// checked for null, so an empty observation list or an empty template yields null.
    /// </summary>
    private PropertyDescriptorCollection PrepareDescriptorCollection<T>(T document,
        List<GridColumnInfo> templateInfo)
    {
        if (document == null || templateInfo.Count == 0) return null;
        var columnNames = templateInfo.Select(template => template.BoundColumn).ToList();
        var descriptors = new GridItemRowDescriptor[columnNames.Count];
        for (var i = 0; i < columnNames.Count; i++)
            descriptors[i] = new GridItemRowDescriptor(columnNames[i], templateInfo[i]);

        return new PropertyDescriptorCollection(descriptors, true);
    }

    /// <summary>
    /// The result is cached in a field and returned for later calls whose tab maps to the same
    /// view Guid. Tab 2 uses one view Guid and every other tab uses the other.
    /// </summary>
    public List<GridColumnInfo> GetTemplateColumnInfoForView(int tab)
    {
        // Tab 2 picks one view Guid and every other tab picks the other, so tabs 0 and 1 share one
        // cache entry.
        var tabGuid = tab == 2 ? "283ffc64-1b5b-4e11-ab43-7b4184dc3f39" : "a9b0e058-a67e-410b-b594-ac667f787531";
        if (template != null && templateTabGuid == tabGuid) return template;
        templateTabGuid = tabGuid;
        using (var context = SqliteContext.Create())
        {
            // The columns come from the template referenced by the first PROJECT row.
            var templateFk = context.Connection.Table<PROJECT>().FirstOrDefault().PRJ_DefTemplate_REF;
            // The lateral section reference column is always excluded. ToList before Select runs
            // the projection, with its Replace and type mapping, in memory after the query.
            template = context.Connection.Table<USRCOL>()
                .Where(col => col.COL_ProgView_FK.Equals(tabGuid) && col.COL_Template_FK.Equals(templateFk) &&
                              col.COL_Bound_Column != "OBS_LateralSection_REF")
                .OrderBy(col => col.COL_SortOrder)
                .ToList()
                .Select(col => new GridColumnInfo
                {
                    BoundColumn = col.COL_Bound_Column.Replace('.', '-'),
                    Caption = col.COL_Caption,
                    DataType = GetTypeFromTemplate(col.COL_DataType),
                    DisplayFormat = col.COL_DisplayFmt,
                    ToolTip = col.COL_ToolTip,
                    Visible = col.COL_Visible
                })
                .ToList();

            // The row number column is inserted only when the list is freshly loaded, so the
            // cached list holds it exactly once, at index 0.
            template.Insert(0, new GridColumnInfo
            {
                BoundColumn = "#", Caption = "#", DataType = typeof(int), Visible = true
            });
            return template;
        }
    }

    /// <summary>
    /// Looks up each column as a public property of the row by name. A missing property or a null
    /// value gives null, and anything else gives its ToString text, so the result has one entry per
    /// column, in column order.
    /// </summary>
    private List<string> GetColumnValues<T>(List<string> columnList, T sectionRow)
    {
        return columnList.Select(column => sectionRow.GetType().GetProperty(column.ToString())?.GetValue(sectionRow)
            ?.ToString()).ToList();
    }

    /// <summary>
    /// DEC and TIM both map to decimal, and unknown codes or null map to string.
    /// </summary>
    private Type GetTypeFromTemplate(string colDataType)
    {
        switch (colDataType)
        {
            case "INT": return typeof(int);
            case "BOL": return typeof(bool);
            case "DEC":
            case "TIM": return typeof(decimal);
            case "DAT": return typeof(DateTime);
            default: return typeof(string);
        }
    }
}
