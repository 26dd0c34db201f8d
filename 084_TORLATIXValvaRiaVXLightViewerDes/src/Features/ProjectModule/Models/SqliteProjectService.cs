/*
 * Reads a SQLite project database and turns its section, lateral and node tables into grid rows
 * for the viewer. Column templates come from USRCOL rows that belong to the first project's
 * default template; each template is cached in a field after its first load.
 * GetTemplateColumnInfoForView returns that template with a leading "#" column, and GetDataForView
 * builds rows in the same column order, reading values by reflection through each column's
 * BoundColumn. Section and lateral rows replace node references with node keys. Every row builder
 * attaches live inspections and records each inspection's PK in GuidMap with its data type.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Services;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.LightDb;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;
using LightDbEntity = TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;


namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models
{
    /// <summary>
    /// Holds no connection of its own: every public and private method opens and disposes its own
    /// SqliteContext, and the only state kept between calls is the two template caches, the row Id
    /// counter and GuidMap.
    /// </summary>
    internal class SqliteProjectService : IProjectService
    {
        /// <summary>
        /// Running counter behind ProjectItemRow.Id, shared by all three row builders and never
        /// reset, so Ids keep growing across calls; loading 3 sections and then 2 nodes gives Ids
        /// 1-3, then 4-5.
        /// </summary>
        private int m_currIdx = 0;
        /// <summary>
        /// Cache filled on the first GetTemplateForSection call and reused for laterals too; later
        /// changes to USRCOL are not picked up by this instance.
        /// </summary>
        private List<GridColumnInfo> sectionTemplate;
        /// <summary>
        /// Cache for the node column template, filled on the first GetTemplateForNode call.
        /// </summary>
        private List<GridColumnInfo> nodeTemplate;
        /// <summary>
        /// Both names are SECTION properties holding a NODE OBJ_PK; they appear as plain columns
        /// and as the left part of dashed columns such as "OBJ_ToNode_REF-OBJ_Key".
        /// </summary>
        private const string nameOfToNodeRef = "OBJ_ToNode_REF";
        private const string nameOfFromNodeRef = "OBJ_FromNode_REF";

        /// <summary>
        /// Result is keyed by GridViewTabIndex cast to int. Sections and laterals share the SECTION
        /// table and differ only by OBJ_Type "SEC" or "LAT". Observations are flagged by NODOBSMM
        /// rows whose OMM_Type is "CLEVERSCAN". These checks use Any() with no OBJ_Deleted filter.
        /// </summary>
        public Dictionary<int, bool> CheckIfDataExists()
        {
            Dictionary<int, bool> dict = null;
            using (var sqlite = SqliteContext.Create())
            {
                dict = new Dictionary<int, bool>(4);;
                var db = sqlite.Connection;
                dict.Add((int)GridViewTabIndex.Node, sqlite.Connection.Table<LightDbEntity.NODE>().Any());
                dict.Add((int)GridViewTabIndex.Section, sqlite.Connection.Table<LightDbEntity.SECTION>()
                    .Any(section => section.OBJ_Type.Equals("SEC")));
                dict.Add((int)GridViewTabIndex.Lateral, sqlite.Connection.Table<LightDbEntity.SECTION>()
                    .Any(section => section.OBJ_Type.Equals("LAT")));
                dict.Add((int)GridViewTabIndex.Observation, sqlite.Connection.Table<LightDbEntity.NODOBSMM>()
                    .Any(node => node.OMM_Type.Equals("CLEVERSCAN")));
            }

            return dict;
        }

        /// <summary>
        /// templateInfo only feeds the property descriptors; the row values come from the cached
        /// template. Both line up when the caller passes the list from GetTemplateColumnInfoForView
        /// for the same tab, since each has "#" first and the template after it.
        /// </summary>
        public List<ProjectItemRow> GetDataForView(int tab, List<GridColumnInfo> templateInfo)
        {
            var tabName = GetDataContentTypeName(tab);
            switch (tabName)
            {
                // Any tab number that GetDataContentTypeName does not know maps to "grid_s", so it
                // loads sections.
                case "grid_s": return GetDataForSection(templateInfo);
                case "grid_l": return GetDataForLateral(templateInfo);
                case "grid_n": return GetDataForNode(templateInfo);
                default: return null;
            }
        }

        /// <summary>
        /// Builds one string per column, in the same order as columnList, so indexes match. Plain
        /// names are read as SECTION properties. A name with a dash is read as
        /// "ReferenceProperty-NodeProperty".
        /// </summary>
        private List<string> GetColumnValues(List<string> columnList, SECTION sectionRow)
        {
            // A name that is not a SECTION property gives null in the first pass. Dashed names
            // always give null here and are filled in by the loop below.
            var resultList = columnList.Select(column => sectionRow.GetType().GetProperty(column.ToString())?.GetValue(sectionRow)?.ToString()).ToList();
            // Example: for "OBJ_FromNode_REF-OBJ_Key" the section's OBJ_FromNode_REF value is used
            // to find the NODE with that OBJ_PK, and that node's OBJ_Key is stored at the column's
            // index.
            foreach (var col in columnList.Where(col => col.Contains("-")))
            {
                var split = col.Split('-');
                Action<string> FindReferenceNode = (refColumnName) =>
                {
                    // The match uses Contains rather than equality, so each dashed column is
                    // tested against both reference names.
                    if (split[0].Contains(refColumnName))
                    {
                        using (var sqlite = SqliteContext.Create())
                        {
                            var propertyInfo = sectionRow.GetType().GetProperty(refColumnName);
                            if (propertyInfo != null)
                            {
                                var index = columnList.IndexOf(col);
                                var value = propertyInfo.GetValue(sectionRow);
                                var node = sqlite.Connection.Table<LightDbEntity.NODE>().FirstOrDefault(n => n.OBJ_PK.Equals(value));
                                // Stays null when no node has that PK or when the node has no
                                // property named by the part after the dash.
                                resultList[index] = node?.GetType().GetProperty(split[1])?.GetValue(node)?.ToString();
                            }
                        }
                    }
                };

                FindReferenceNode(nameOfFromNodeRef);
                FindReferenceNode(nameOfToNodeRef);
            }

            return resultList;
        }

        /// <summary>
        /// Builds the Section tab: live "SEC" rows in OBJ_SortOrder, a 1-based "#" number, node
        /// keys in place of node PKs, and the section's inspections attached.
        /// </summary>
        private List<ProjectItemRow> GetDataForSection(List<GridColumnInfo> templateInfo)
        {
            using (var sqlite = SqliteContext.Create())
            {
                // A row counts as live when OBJ_Deleted is null or empty.
                var sectionList = sqlite.Connection.Table<LightDbEntity.SECTION>().Where(section => section.OBJ_Type.Equals("SEC") && (section.OBJ_Deleted == null || section.OBJ_Deleted == "")).OrderBy(x=>x.OBJ_SortOrder).ToList();
                var data = new List<ProjectItemRow>(sectionList.Count());
                int rowid = 0;
                // Built once from the first row. It is null when there are no sections or
                // templateInfo is empty, and all rows share the same descriptor collection.
                var descriptors = PrepareDescriptorCollection(sectionList.FirstOrDefault(), templateInfo);
                foreach (var singleRow in sectionList)
                {
                    // Read columns dynamically.
                    var columns = GetTemplateForSection().Select(sec => sec.BoundColumn).ToList();
                    var values = GetColumnValues(columns,singleRow);
                    // Inserting "#" at position 0 in both lists keeps column i paired with value i
                    // and with descriptor i.
                    columns.Insert(0, "#");
                    values.Insert(0, (++rowid).ToString());
                    // Handles the plain reference columns, whose exact names match the constants.
                    // It swaps the stored PK for the referenced node's OBJ_Key, or null when no
                    // node matches. Dashed columns were already resolved in GetColumnValues.
                    System.Action<string> FindNode = (nameOfFkColumn) =>
                    {
                        if (columns.Contains(nameOfFkColumn))
                        {
                            var index = columns.IndexOf(nameOfFkColumn);
                            var tempVal = values[index];
                            values[index] = sqlite.Connection.Table<LightDbEntity.NODE>().FirstOrDefault(x => x.OBJ_PK.Equals(tempVal))?.OBJ_Key;
                        }
                    };
                    FindNode(nameOfToNodeRef);
                    FindNode(nameOfFromNodeRef);

                    // Both lists come from the same column list plus one insert each, so the
                    // counts agree here.
                    if (columns.Count == values.Count)
                    {
                        // Id comes from the shared counter, not from rowid, so it differs from "#"
                        // once more than one load has run.
                        var newRow = new ProjectItemRow(descriptors)
                        {
                            Id = (++m_currIdx).ToString()
                        };

                        // Only inspections whose INS_Deleted is null are taken; this condition
                        // does not test for an empty string.
                        var query = sqlite.Connection.Table<LightDbEntity.SECINSP>()
                            .Where(insp => insp.INS_Section_FK.Equals(singleRow.OBJ_PK) && insp.INS_Deleted == null);
                        var inspections = new List<InspectionModel>();
                        foreach (var insp in query)
                        {
                            inspections.Add(new InspectionModel
                            {
                                Id = insp.INS_PK.ToString(),
                                Name = insp.INS_Key,
                                ContentDocumentId = insp.INS_Section_FK.ToString()
                            });

                            // The first registration of an inspection PK wins; loading it again
                            // keeps the type it was first given.
                            if(!GuidMap.ContainsKey(insp.INS_PK))
                            {
                                GuidMap.Add(insp.INS_PK, WellKnownConst.DataType.Section);
                            }
                        }

                        newRow.Inspections = inspections;

                        for (var i = 0; i < columns.Count; ++i)
                        {
                            // Flow direction is shown as an arrow. GetTemplateForSection retypes
                            // this column to string so that the text value fits the column.
                            if (columns[i].Equals("OBJ_FlowDir"))
                            {
                                newRow.Add(columns[i], ConvertFlowDirectionToSymbol(values[i]));
                            }
                            else
                            {
                                newRow.Add(columns[i], values[i] != null ? values[i].ToString() : null);
                            }
                        }

                        // Add data to the final collection.
                        data.Add(newRow);
                    }
                }
                return data;
            }
        }

        /// <summary>
        /// Returns "⇚" only for the exact text "2". Null, blank or any other value, such as "1",
        /// gives "⇛".
        /// </summary>
        private string ConvertFlowDirectionToSymbol(string flowDirection)
        {

            if (string.IsNullOrWhiteSpace(flowDirection) || !flowDirection.Equals("2"))
            {
                return "⇛";
            }
            else
            {
                return "⇚";
            }
        }

        /// <summary>
        /// Mirrors GetDataForSection except for the "LAT" filter, the template getter and the data
        /// type recorded in GuidMap.
        /// </summary>
        private List<ProjectItemRow> GetDataForLateral(List<GridColumnInfo> templateInfo)
        {
            using (var sqlite = SqliteContext.Create())
            {
                // Live lateral rows only: OBJ_Deleted is null or empty, ordered by OBJ_SortOrder.
                var lateralList = sqlite.Connection.Table<LightDbEntity.SECTION>().Where(section => section.OBJ_Type.Equals("LAT") && (section.OBJ_Deleted == null || section.OBJ_Deleted == "")).OrderBy(x => x.OBJ_SortOrder).ToList();
                var data = new List<ProjectItemRow>(lateralList.Count());
                int rowid = 0;
                var descriptors = PrepareDescriptorCollection(lateralList.FirstOrDefault(), templateInfo);
                foreach (var singleRow in lateralList)
                {
                    // Read columns dynamically.
                    var columns = GetTemplateForLateral().Select(sec => sec.BoundColumn).ToList();
                     var values = GetColumnValues(columns,singleRow);
                     columns.Insert(0, "#");
                     values.Insert(0, (++rowid).ToString());
                    System.Action<string> FindNode = (nameOfFkColumn) =>
                    {
                        if (columns.Contains(nameOfFkColumn))
                        {
                            var index = columns.IndexOf(nameOfFkColumn);
                            var tempVal = values[index];
                            values[index] = sqlite.Connection.Table<LightDbEntity.NODE>().FirstOrDefault(x => x.OBJ_PK.Equals(tempVal))?.OBJ_Key;
                        }
                    };
                    FindNode(nameOfToNodeRef);
                    FindNode(nameOfFromNodeRef);

                    if (columns.Count == values.Count)
                    {
                        var newRow = new ProjectItemRow(descriptors)
                        {
                            Id = (++m_currIdx).ToString()
                        };

                        var query = sqlite.Connection.Table<LightDbEntity.SECINSP>()
                            .Where(insp => insp.INS_Section_FK.Equals(singleRow.OBJ_PK) && insp.INS_Deleted == null);
                        var inspections = new List<InspectionModel>();
                        foreach (var insp in query)
                        {
                            inspections.Add(new InspectionModel
                            {
                                Id = insp.INS_PK.ToString(),
                                Name = insp.INS_Key,
                                ContentDocumentId = insp.INS_Section_FK.ToString()
                            });

                            if (!GuidMap.ContainsKey(insp.INS_PK))
                            {
                                // Inspections of laterals are registered as Lateral even though
                                // they come from the same SECINSP table as sections.
                                GuidMap.Add(insp.INS_PK, WellKnownConst.DataType.Lateral);
                            }
                        }

                        newRow.Inspections = inspections;

                        for (var i = 0; i < columns.Count; ++i)
                        {
                            if (columns[i].Equals("OBJ_FlowDir"))
                            {
                                newRow.Add(columns[i], ConvertFlowDirectionToSymbol(values[i]));
                            }
                            else
                            {
                                newRow.Add(columns[i], values[i] != null ? values[i].ToString() : null);
                            }
                        }

                        // Add data to the final collection.
                        data.Add(newRow);
                    }
                }
                return data;
            }
        }

        /// <summary>
        /// Builds the Node tab: live NODE rows with their NODINSP inspections, and no reference
        /// lookup or arrow conversion.
        /// </summary>
        private List<ProjectItemRow> GetDataForNode(List<GridColumnInfo> templateInfo)
        {
            using (var sqlite = SqliteContext.Create())
            {
                // The whole NODE table is read into memory with ToList before the deleted filter
                // and sort run.
                var nodeList = sqlite.Connection.Table<LightDbEntity.NODE>().ToList().
                    Where(node => node.OBJ_Deleted == null || node.OBJ_Deleted == "").OrderBy(x => x.OBJ_SortOrder).ToList();
                var data = new List<ProjectItemRow>(nodeList.Count());
                int rowid = 0;
                var descriptors = PrepareDescriptorCollection(nodeList.FirstOrDefault(), templateInfo);

                // Native project.
                foreach (var singleRow in nodeList)
                {
                    var columns = GetTemplateForNode().Select(node => node.BoundColumn).ToList();
                    // Each BoundColumn must name a NODE property, because GetProperty's result is
                    // used with no null check. Values stay as objects until the loop below.
                    var values = columns.Select(column => singleRow.GetType().GetProperty(column.ToString()).GetValue(singleRow)).ToList();
                    columns.Insert(0, "#");
                    values.Insert(0, (++rowid).ToString());

                    if (columns.Count == values.Count)
                    {
                        var newRow = new ProjectItemRow(descriptors)
                        {
                            Id = (++m_currIdx).ToString()
                        };

                        // Node inspections come from NODINSP, linked through INS_Node_FK.
                        var query = sqlite.Connection.Table<LightDbEntity.NODINSP>().Where(insp => insp.INS_Node_FK.Equals(singleRow.OBJ_PK) && insp.INS_Deleted == null);
                        var inspections = new List<InspectionModel>();
                        foreach(var insp in query)
                        {
                            inspections.Add(new InspectionModel
                            {
                                Id = insp.INS_PK.ToString(),
                                Name = insp.INS_Key,
                                ContentDocumentId = insp.INS_Node_FK.ToString()
                            });

                            if (!GuidMap.ContainsKey(insp.INS_PK))
                            {
                                GuidMap.Add(insp.INS_PK, WellKnownConst.DataType.Node);
                            }
                        }

                        newRow.Inspections = inspections;


                        for (var i = 0; i < columns.Count; ++i)
                        {
                            // Values are turned into text with their own ToString, so dates and
                            // decimals follow the current culture's format.
                            newRow.Add(columns[i], values[i] != null ? values[i].ToString() : null);
                        }

                        // Add data to the final collection.
                        data.Add(newRow);
                    }
                }


                return data;
            }
        }

        /// <summary>
        /// The document argument is only checked against null, which stands for an empty table. The
        /// method returns null then, and also when the template is empty. Otherwise it makes one
        /// descriptor per template entry, in template order.
        /// </summary>
        private PropertyDescriptorCollection PrepareDescriptorCollection<T>(T document, List<GridColumnInfo> templateInfo)
        {
            if (document == null || templateInfo.Count == 0)
            {
                return null;
            }

            // We use reflection to do this, but template data will order the columns.
            var columns = templateInfo.Select(template => template.BoundColumn).ToList();

            var propertyDescriptors = new GridItemRowDescriptor[templateInfo.Count];
            for (var i = 0; i < columns.Count(); ++i)
            {
                // To satisfy ViewModelBase, we pass in the column template for setting the property to avoid notifying for columns that can't be displayed.
                propertyDescriptors[i] = new GridItemRowDescriptor(columns[i], templateInfo[i]);
            }

            PropertyDescriptor[] All = propertyDescriptors;
            // The true argument marks the collection read-only.
            return new PropertyDescriptorCollection(All, true);
        }

        /// <summary>
        /// Returns a new list copied from the cached template, so inserting "#" does not change the
        /// cache. The result has one more entry than the template.
        /// </summary>
        public List<GridColumnInfo> GetTemplateColumnInfoForView(int tab)
        {
            // Template column info.
            List<GridColumnInfo> templateInfo = null;

            switch (tab)
            {
                case (int)GridViewTabIndex.Section:
                    templateInfo = new List<GridColumnInfo>(GetTemplateForSection());
                    break;
                case (int)GridViewTabIndex.Lateral:
                    // Lateral gets the same columns as Section, matching GetTemplateForLateral.
                    templateInfo = new List<GridColumnInfo>(GetTemplateForSection()); // The normative structure of lateral and section are the same, so it is overkill to implement it in different way.
                    break;
                case (int)GridViewTabIndex.Node:
                        templateInfo = new List<GridColumnInfo>(GetTemplateForNode());
                    break;
                // For an unknown tab this returns null, whereas GetDataForView treats an unknown
                // tab as Section.
                default: return null;
            }

            // The "#" column is typed int, but the row builders store its value as a string.
            var rowIdInfo = new GridColumnInfo
            {
                BoundColumn = "#",
                Caption = "#",
                DataType = typeof(int),
                Visible = true
            };
            // Insert rowId info at the front.
            templateInfo.Insert(0, rowIdInfo);
            return templateInfo;
        }

        /// <summary>
        /// Later calls return the same list instance, so any change a caller makes to it changes
        /// the cache.
        /// </summary>
        private List<GridColumnInfo> GetTemplateForSection()
        {
            if (sectionTemplate != null)
            {
                return sectionTemplate;
            }

            using (var sqlite = SqliteContext.Create())
            {
                // The template is taken from the first PROJECT row's default template reference.
                var templateFk = sqlite.Connection.Table<LightDbEntity.PROJECT>().FirstOrDefault().PRJ_DefTemplate_REF;
                // Loads all USRCOL rows, then keeps those for this fixed view key and the
                // project's template, ordered by COL_SortOrder. Dots in bound columns become
                // dashes, so "OBJ_FromNode_REF.OBJ_Key" becomes the form that GetColumnValues
                // splits.
                sectionTemplate = sqlite.Connection.Table<LightDbEntity.USRCOL>().ToList().
                    Where(col => col.COL_ProgView_FK.Equals("0b8b0f64-1d5d-4fba-8eae-115e8cec891b") && col.COL_Template_FK.Equals(templateFk)).OrderBy(col => col.COL_SortOrder) // PK is guid.
                    .Select(col => new GridColumnInfo
                    {
                        BoundColumn = col.COL_Bound_Column.Replace('.', '-'),
                        Caption = col.COL_Caption,
                        DataType = GetTypeFromTemplate(col.COL_DataType),
                        DisplayFormat = col.COL_DisplayFmt,
                        ToolTip = col.COL_ToolTip,
                        Visible = col.COL_Visible
                    }).ToList();
            }

            // The column holds arrow text, so its type is changed to string on the cached object,
            // and the change lasts for later calls.
            if (sectionTemplate.Exists(c => c.BoundColumn == "OBJ_FlowDir"))
            {
                sectionTemplate.FirstOrDefault(c => c.BoundColumn == "OBJ_FlowDir").DataType = typeof(string);
            }

            return sectionTemplate;
        }

        private List<GridColumnInfo> GetTemplateForLateral()
        {
            // The normative structure of lateral and section are the same, so it is overkill to implement it in different way.
            return GetTemplateForSection();
        }

        /// <summary>
        /// Works like GetTemplateForSection with a different view key. It makes no dot-to-dash
        /// change and retypes no column, so node columns must be plain NODE property names.
        /// </summary>
        private List<GridColumnInfo> GetTemplateForNode()
        {
            if (nodeTemplate != null)
            {
                return nodeTemplate;
            }

            using (var sqlite = SqliteContext.Create())
            {
                var templateFk = sqlite.Connection.Table<LightDbEntity.PROJECT>().FirstOrDefault().PRJ_DefTemplate_REF;
                nodeTemplate = sqlite.Connection.Table<LightDbEntity.USRCOL>().ToList().
                    Where(col => col.COL_ProgView_FK.Equals("ee6b6543-4738-4033-b167-b7a5f1818763") && col.COL_Template_FK.Equals(templateFk)).OrderBy(col => col.COL_SortOrder)
                    .Select(col => new GridColumnInfo
                    {
                        BoundColumn = col.COL_Bound_Column,
                        Caption = col.COL_Caption,
                        DataType = GetTypeFromTemplate(col.COL_DataType),
                        DisplayFormat = col.COL_DisplayFmt,
                        ToolTip = col.COL_ToolTip,
                        Visible = col.COL_Visible
                    })
                    .ToList();
            }

            return nodeTemplate;
        }

        /// <summary>
        /// Maps template type codes to CLR types: "DEC" and "TIM" both give decimal. An unknown
        /// code or null gives string.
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
        /// Section and any unknown tab share the default branch, so only Lateral and Node get their
        /// own names.
        /// </summary>
        private string GetDataContentTypeName(int tab)
        {
            switch (tab)
            {
                case (int)GridViewTabIndex.Lateral:
                    return "grid_l";
                case (int)GridViewTabIndex.Node:
                    return "grid_n";
                case (int)GridViewTabIndex.Section:
                default:
                    return "grid_s";
            }
        }

        /// <summary>
        /// Returns the first PROJECT row's PRJ_Key, or null when the table is empty.
        /// </summary>
        public string GetProjectName()
        {
            using (var sqlite = SqliteContext.Create())
            {
                // Just get the first one.
                var row = sqlite.Connection.Table<LightDbEntity.PROJECT>().FirstOrDefault();
                return row == null ? null : row.PRJ_Key;
            }
        }
        public List<InspectionModel> GetInspectionsForProjectItem(int id)
        {
            return null;
        }

        /// <summary>
        /// Project type "PRO" marks a simple project; every other PRJ_Type value is treated as a
        /// normal SQLite project.
        /// </summary>
        public ProjectType GetProjectType()
        {
            using (var sqlite = SqliteContext.Create())
            {
                // Just get the first one.
                var row = sqlite.Connection.Table<LightDbEntity.PROJECT>().FirstOrDefault();
                // Reads the first PROJECT row, like GetProjectName.
                if( row.PRJ_Type == "PRO")
                {
                    return ProjectType.SqliteSimpleProject;
                }
                else
                {
                    return ProjectType.Sqlite;
                }
            }
        }

        /// <summary>
        /// Filled only as a side effect of the GetDataFor methods and never cleared, so it is empty
        /// until a tab has been loaded and then holds every inspection seen so far.
        /// </summary>
        public Dictionary<Guid, WellKnownConst.DataType> GuidMap { get; } = new Dictionary<Guid, WellKnownConst.DataType>();

        /// <summary>
        /// Opens the database again through GetProjectType on every call, and throws for any
        /// project that is not a simple one.
        /// </summary>
        public ISimpleProjectProvider GetSimpleProjectProvider()
        {
            if(GetProjectType() != ProjectType.SqliteSimpleProject)
            {
                throw new InvalidOperationException("Tried to get simple project provider for normal project");
            }
            return new SimpleProjectProvider();
        }
    }
}
