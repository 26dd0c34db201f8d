/*
 * Reads grid column templates and row values for a content-details view from a SQLite project
 * database. A tab number selects two things: a view identifier, which filters the template columns
 * stored for the project's default template, and a content kind (section, lateral or node), which
 * decides whether section or node tables are read. GetTemplateColumnInfoForView builds the column
 * list that callers pass back into the data methods, so bound column names must match property
 * names on the entity rows. GetColumnValues reads values by reflection, and resolves dashed column
 * names through a referenced NODE row.
 */
#region Using Directives

using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.Models
{
    internal class SqliteContentDetailsService : IContentDetailsService
    {
        #region Fields

        /// <summary>
        /// Holds the column list built by the last GetTemplateColumnInfoForView call; each call
        /// overwrites it and returns this same instance to the caller.
        /// </summary>
        private List<GridColumnInfo> template;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns ordered name/value pairs for one inspection record, keeping booleans typed. Tab
        /// 2 reads node inspections; every other tab reads section inspections.
        /// </summary>
        public List<KeyValuePair<string, object>> GetDataForInspection(
            int tab,
            List<GridColumnInfo> templateInfo,
            string inspectionId)
        {
            // GetDataContentTypeName returns one of these three names for every tab, so one of the
            // cases always handles the call.
            switch (this.GetDataContentTypeName(tab))
            {
                case "grid_s":
                case "grid_l":
                    return this.GetDataForSectionInspection(templateInfo, inspectionId);
                case "grid_n":
                    return this.GetDataForNodeInspection(templateInfo, inspectionId);
            }

            return null;
        }

        /// <summary>
        /// Loads the template columns for a tab; inspectionView picks the inspection view
        /// identifier instead of the default one. Columns are sorted by sort order and
        /// OBS_LateralSection_REF is left out. Dots in bound names become dashes, so
        /// "OBS_PreMainNode_REF.X" becomes "OBS_PreMainNode_REF-X", which GetColumnValues later
        /// splits to follow the reference.
        /// </summary>
        public List<GridColumnInfo> GetTemplateColumnInfoForView(int tab, bool inspectionView = false)
        {
            var tabGuid = inspectionView ? this.GetInspectionContentType(tab) : this.GetContentTypeName(tab);

            using (var sqliteCtx = SqliteContext.Create())
            {
                // Only the first PROJECT row is read, and its default template reference scopes
                // the columns.
                var templateFk = sqliteCtx.Connection.Table<PROJECT>().FirstOrDefault().PRJ_DefTemplate_REF;

                this.template = sqliteCtx.Connection.Table<USRCOL>().Where(col => col.COL_ProgView_FK.Equals(tabGuid)
                                                                                  && col.COL_Template_FK.Equals(templateFk)
                                                                                  && col.COL_Bound_Column != "OBS_LateralSection_REF")
                    .OrderBy(col => col.COL_SortOrder).ToList()
                    .Select(
                        col =>
                            {
                                // The template's type code is turned into a .NET type through
                                // GetTypeFromTemplate.
                                return new GridColumnInfo
                                           {
                                               BoundColumn = col.COL_Bound_Column.Replace('.', '-'),
                                               Caption = col.COL_Caption,
                                               DataType = this.GetTypeFromTemplate(col.COL_DataType),
                                               DisplayFormat = col.COL_DisplayFmt,
                                               ToolTip = col.COL_ToolTip,
                                               Visible = col.COL_Visible
                                           };
                            })
                    .ToList();
            }

            // The "#" column is inserted after sorting, so it is always first whatever the stored
            // sort orders are.
            this.template.Insert(
                0,
                new GridColumnInfo { BoundColumn = "#", Caption = "#", DataType = typeof(int), Visible = true });

            return this.template;
        }

        /// <summary>
        /// "DEC" and "TIM" both map to decimal. Any other code, including null, falls back to
        /// string.
        /// </summary>
        private Type GetTypeFromTemplate(string colDataType)
        {
            switch (colDataType)
            {
                case "INT":
                    return typeof(int);
                case "BOL":
                    return typeof(bool);
                case "DEC":
                case "TIM":
                    return typeof(decimal);
                case "DAT":
                    return typeof(DateTime);
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// Used for the non-inspection template. Any tab other than 2 gets the second identifier.
        /// </summary>
        private string GetContentTypeName(int tab)
        {
            if (tab == 2)
            {
                return "2a59451d-5d92-4ec6-9c56-389fcfbac89d"; // node_defaults
            }

            return "a8fa2b53-cc69-4695-a027-b7236c075f2b"; // section and lateral default
        }

        /// <summary>
        /// Uses the same tab split as GetContentTypeName, but returns the identifiers for the
        /// inspection view of the template.
        /// </summary>
        private string GetInspectionContentType(int tab)
        {
            if (tab == 2)
            {
                return "3a014f67-1bc3-487e-9fce-41b2b1171085";
            }

            return "46ddd25b-a5c4-40cc-8731-f3f7007ce02b";
        }

        /// <summary>
        /// Returns a column-to-text dictionary for the section or node that an inspection belongs
        /// to, found through the inspection id.
        /// </summary>
        public Dictionary<string, string> GetDataForView(
            int tab,
            List<GridColumnInfo> templateInfo,
            string inspectionId)
        {
            switch (this.GetDataContentTypeName(tab))
            {
                case "grid_s":
                case "grid_l":
                    return this.GetDataForSectionLateral(templateInfo, inspectionId);
                case "grid_n":
                    return this.GetDataForNode(templateInfo, inspectionId);
            }

            return null;
        }

        /// <summary>
        /// Takes the section or node id directly. The null inspection id makes the inner methods
        /// skip the inspection lookup.
        /// </summary>
        public Dictionary<string, string> GetDataForViewByContentId(
            int tab,
            List<GridColumnInfo> templateInfo,
            string id)
        {
            switch (this.GetDataContentTypeName(tab))
            {
                case "grid_s":
                case "grid_l":
                    return this.GetDataForSectionLateral(templateInfo, null, id);
                case "grid_n":
                    return this.GetDataForNode(templateInfo, null, id);
            }

            return null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// If no sectionId is given, the inspection id must parse as a GUID, or an empty dictionary
        /// is returned. The section key is then taken from the matching SECINSP row.
        /// </summary>
        private Dictionary<string, string> GetDataForSectionLateral(
            List<GridColumnInfo> columns,
            string inspectionId,
            string sectionId = null)
        {
            using (var sqliteCtx = SqliteContext.Create())
            {
                Guid inspId;

                if (!Guid.TryParse(inspectionId, out inspId) && sectionId == null)
                {
                    return new Dictionary<string, string>();
                }

                if (sectionId == null)
                {
                    // When no inspection matches, the key becomes an empty string rather than
                    // null.
                    sectionId = sqliteCtx.Connection.Table<SECINSP>().FirstOrDefault(insp => insp.INS_PK == inspId)?.INS_Section_FK.ToString() ?? string.Empty;
                }

                // If no section row matches, sectionData is null and GetColumnValues yields null
                // for every column.
                var sectionData = sqliteCtx.Connection.Table<SECTION>().FirstOrDefault(section => section.OBJ_PK == sectionId);

                var cleaData = new Dictionary<string, string>();
                
                var columnValues = this.GetColumnValues(columns, sectionData);

                // Values line up with columns by index. Because the indexer is used, a repeated
                // bound column keeps its last value instead of throwing.
                for (var i = 0; i < columns.Count; i++)
                {
                    cleaData[columns[i].BoundColumn] = columnValues[i];
                }

                return cleaData;
            }
        }

        /// <summary>
        /// Node counterpart of GetDataForSectionLateral, reading NODINSP for the key and NODE for
        /// the row.
        /// </summary>
        private Dictionary<string, string> GetDataForNode(
            List<GridColumnInfo> columns,
            string inspectionId,
            string nodeId = null)
        {
            using (var sqliteCtx = SqliteContext.Create())
            {
                Guid inspId;

                if (!Guid.TryParse(inspectionId, out inspId) && nodeId == null)
                {
                    return new Dictionary<string, string>();
                }

                if (nodeId == null)
                {
                    nodeId = sqliteCtx.Connection.Table<NODINSP>().FirstOrDefault(insp => insp.INS_PK == inspId)?.INS_Node_FK.ToString() ?? string.Empty;
                }
                
                var nodeData = sqliteCtx.Connection.Table<NODE>().FirstOrDefault(section => section.OBJ_PK == nodeId);

                var cleaData = new Dictionary<string, string>();

                var columnValues = this.GetColumnValues(columns, nodeData);

                for (var i = 0; i < columns.Count; i++)
                {
                    cleaData[columns[i].BoundColumn] = columnValues[i];
                }

                return cleaData;
            }
        }

        /// <summary>
        /// The Guid constructor throws on a null or malformed id, unlike the TryParse used by the
        /// view methods.
        /// </summary>
        private List<KeyValuePair<string, object>> GetDataForSectionInspection(
            List<GridColumnInfo> columns,
            string inspectionId)
        {
            using (var sqliteCtx = SqliteContext.Create())
            {
                var inspId = new Guid(inspectionId);

                var sectionInspData =
                    sqliteCtx.Connection.Table<SECINSP>().FirstOrDefault(insp => insp.INS_PK == inspId);

                var cleaData = new List<KeyValuePair<string, object>>();

                var columnValues = this.GetColumnValues(columns, sectionInspData);

                for (var i = 0; i < columns.Count; i++)
                {
                    // Boolean columns whose text parses as "True" or "False" are stored as bool.
                    // Anything else, including null, keeps the raw string.
                    if (columns[i].DataType == typeof(bool) && bool.TryParse(columnValues[i], out var value))
                    {
                        cleaData.Add(new KeyValuePair<string, object>(columns[i].BoundColumn, value));
                    }
                    else
                    {
                        cleaData.Add(new KeyValuePair<string, object>(columns[i].BoundColumn, columnValues[i]));
                    }
                }

                return cleaData;
            }
        }

        /// <summary>
        /// Node counterpart of GetDataForSectionInspection. It reads the NODINSP row and applies
        /// the same bool handling.
        /// </summary>
        private List<KeyValuePair<string, object>> GetDataForNodeInspection(
            List<GridColumnInfo> columns,
            string inspectionId)
        {
            using (var sqliteCtx = SqliteContext.Create())
            {
                var inspId = new Guid(inspectionId);

                var nodeInspData = sqliteCtx.Connection.Table<NODINSP>().FirstOrDefault(section => section.INS_PK == inspId);

                var cleaData = new List<KeyValuePair<string, object>>();

                var columnValues = this.GetColumnValues(columns, nodeInspData);

                for (var i = 0; i < columns.Count; i++)
                {
                    if (columns[i].DataType == typeof(bool) && bool.TryParse(columnValues[i], out var value))
                    {
                        cleaData.Add(new KeyValuePair<string, object>(columns[i].BoundColumn, value));
                    }
                    else
                    {
                        cleaData.Add(new KeyValuePair<string, object>(columns[i].BoundColumn, columnValues[i]));
                    }
                }

                return cleaData;
            }
        }

        /// <summary>
        /// Tab 1 is lateral and 2 is node. Every other value, including 0 and negatives, falls to
        /// section.
        /// </summary>
        private string GetDataContentTypeName(int tab)
        {
            switch (tab)
            {
                case 1:
                    return "grid_l";
                case 2:
                    return "grid_n";
                default:
                    return "grid_s";
            }
        }

        /// <summary>
        /// First pass: for each column, the row property named by the bound column is read by
        /// reflection and converted with ToString, and a missing property or a null row gives null.
        /// Second pass: dashed columns are rewritten. The part before the dash names a reference
        /// property on the row, whose value is matched against NODE.OBJ_PK. The part after the dash
        /// names the property read from that node.
        /// </summary>
        private List<string> GetColumnValues<T>(List<GridColumnInfo> columnList, T row)
        {
            var result = columnList.Select(column => row?.GetType().GetProperty(column.BoundColumn.ToString())?.GetValue(row)?.ToString()).ToList();

            foreach (var col in columnList.Where(col => col.BoundColumn.Contains("-")))
            {
                var split = col.BoundColumn.Split('-');

                // Called once for each of the four reference names. It acts only when the part
                // before the dash contains that name, and only if the row type has such a
                // property.
                void GetValueFromRef(string refColumnName)
                {
                    if (split[0].Contains(refColumnName))
                    {
                        using (var sqliteCtx = SqliteContext.Create())
                        {
                            var refColumnInfo = row?.GetType().GetProperty(refColumnName);

                            if (refColumnInfo != null)
                            {
                                // The resolved value replaces the first-pass result at this
                                // column's position in the list.
                                var index = columnList.IndexOf(col);

                                var refColumnValue = refColumnInfo.GetValue(row);

                                // Each matching reference column opens its own context for this
                                // lookup.
                                var refColumnNode = sqliteCtx.Connection.Table<NODE>().FirstOrDefault(n => n.OBJ_PK.Equals(refColumnValue));

                                // If no node matches, or the node has no property of that name,
                                // the column's value becomes null.
                                result[index] = refColumnNode?.GetType().GetProperty(split[1])?.GetValue(refColumnNode)
                                    ?.ToString();
                            }

                        }
                    }
                }

                GetValueFromRef("OBS_PreMainNode_REF");
                GetValueFromRef("OBS_PstMainNode_REF");
                GetValueFromRef("OBS_PreLatNode_REF");
                GetValueFromRef("OBS_PstLatNode_REF");
            }

            return result;
        }

        #endregion
    }
}
