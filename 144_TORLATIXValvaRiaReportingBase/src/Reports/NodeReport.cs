/*
 * Fills the report data set and variables for one node inspection. PrepareDataSet builds a header
 * table plus observation, entry and node-part tables, and relates each to the header by its key
 * columns. It then adds twelve clock-position variable groups, a one-row "Scoring" table and a
 * drawing-pictures table. Order matters: the header table must exist first because every relation
 * reads its INS_PK, OBJ_PK or PRJ_PK column, and the entry list queried early is reused for the
 * clock positions. DrawDynamicItems runs separately and renders front and top view metafiles sized
 * from the layout's drawing fields. Each table passed to ShowTableVariable gets a boolean variable
 * that is true only when the table has rows.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using combit.Reporting.Dom;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Models;
using Node = TORLATIX.ValvaRia.GraphDrawing.Model.Node;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    /// <summary>
    /// Node inspection report: supplies the node-specific tables, the standard name, the dynamic
    /// drawings and the preview file prefix on top of NodeReportBase.
    /// </summary>
    public class NodeReport : NodeReportBase
    {
        /// <summary>
        /// Observation rows of the inspection, widened by ExtendNodeObservationDataTable with
        /// picture key and name columns.
        /// </summary>
        DataTable m_tblNodeObs;
        /// <summary>
        /// Non-deleted node entries in sort order, keyed by NOE_PK.
        /// </summary>
        DataTable m_tblNodeEntry;

        public NodeReport(string reportFile, ReportObjectAndInspection objectAndInspection)
            : base(reportFile, objectAndInspection)
        {
        }

        /// <summary>
        /// Adds tables to m_dataset before the relations that reference them, because DataRelation
        /// needs both columns to belong to tables in the same data set.
        /// </summary>
        protected override void PrepareDataSet()
        {
            // Must run first: later relations and the drawing-pictures relation read columns of
            // m_tblNodeHeader.
            PrepareDataSet_tblNodeHeader(m_LLDataBindingDataMember);

            m_tblNodeObs = m_objectAndInspection.m_nodeObservationList.CopyEntityObjectToDataTable("NODOBS",
                ValvaRiaExtensions.ExportContext.ReportGenerator, new[] { "OBS_", "V_" });
            // Picture columns are added per row here, before grades are updated on the same table.
            ExtendNodeObservationDataTable(m_tblNodeObs);
            UpdateGradeValue(m_tblNodeObs, TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Node);


            var nodeID = m_objectAndInspection.NodeID;
            // Rows with a non-null NOE_Deleted are left out, so soft-deleted entries never reach
            // the report or the clock positions.
            var nodeEntryList = m_printSettings.ProjectDatabase.ExecuteFunc(context => context.NODENTRY
                .Where(nodEntry => nodEntry.NOE_Node_FK == nodeID && nodEntry.NOE_Deleted == null)
                .OrderBy(nodEntry => nodEntry.NOE_SortOrder)
                .ToList());
            // Falls back to an empty list so the table copy and the clock-position grouping below
            // both work on a list with no entries.
            if (nodeEntryList == null)
            {
                nodeEntryList = new List<NODENTRY>(0);
            }



            m_tblNodeEntry = nodeEntryList.CopyEntityObjectToDataTable("NODENTRY",
              ValvaRiaExtensions.ExportContext.ReportGenerator, new[] { "NOE_" });
            // Setting the primary key throws if two rows share an NOE_PK value or if one is null.
            m_tblNodeEntry.PrimaryKey = new DataColumn[] { m_tblNodeEntry.Columns["NOE_PK"] };


            //Kopf
            m_dataset.Tables.Add(m_tblNodeHeader);
            //Observations
            m_dataset.Tables.Add(m_tblNodeObs);
            //NodeEntrys
            m_dataset.Tables.Add(m_tblNodeEntry);
            ShowTableVariable(m_tblNodeObs);
            ShowTableVariable(m_tblNodeEntry);

            // createConstraints is false, so child rows whose foreign key has no matching header
            // row do not throw; they just have no parent.
            m_dataset.Relations.Add(new DataRelation("NODEHEADER2NODEOBS", m_tblNodeHeader.Columns["INS_PK"], m_tblNodeObs.Columns["OBS_Inspection_FK"], false));
            m_dataset.Relations.Add(new DataRelation("NODEHEADER2NODEENTRY", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeEntry.Columns["NOE_Node_FK"], false));

            // Queried once; AddPartTable then splits this list by NOP_Type instead of querying per
            // type.
            var nodePartList = m_printSettings.ProjectDatabase.ExecuteFunc(context => context.NODPART
                  .Where(part => part.NOP_Node_FK == nodeID && part.NOP_Deleted == null)
                  .OrderBy(part => part.NOP_SortOrder)
                  .ToList());

            #region Add Node Part child tables
            // Builds one table from the parts whose NOP_Type equals the given code; a code with no
            // parts yields a table with no rows.
            Func<string, string, DataTable> AddPartTable = (t, tblName) => nodePartList
                .Where(p => p.NOP_Type == t)
                .CopyEntityObjectToDataTable(tblName, ValvaRiaExtensions.ExportContext.ReportGenerator, new[] { "NOP_", "V_NOP_" });

            // Adds the table, relates its NOP_Node_FK to the header's OBJ_PK, and sets its
            // Report.Show flag from its row count.
            Action<DataTable, string> Add = (tbl, relation) =>
            {
                m_dataset.Tables.Add(tbl);
                m_dataset.Relations.Add(new DataRelation(relation, m_tblNodeHeader.Columns["OBJ_PK"], tbl.Columns["NOP_Node_FK"], false));
                ShowTableVariable(tbl);
            };

            // Each type code maps to exactly one table; parts with any other NOP_Type appear in
            // none of these tables.
            Add(AddPartTable("COV", "NODCOVER"), "NODEHEADER2NODECOVER");
            Add(AddPartTable("CHA", "NODCHAMBER"), "NODEHEADER2NODECHAMBER");
            Add(AddPartTable("CHN", "NODCHANNEL"), "NODEHEADER2NODECHANNEL");
            Add(AddPartTable("SHA", "NODSHAFT"), "NODEHEADER2NODESHAFT");
            Add(AddPartTable("TAP", "NODTAPECONE"), "NODEHEADER2NODETAPECONE");
            Add(AddPartTable("ACC", "NODACCESS"), "NODEHEADER2NODEACCESS");
            Add(AddPartTable("INV", "NODINVERT"), "NODEHEADER2NODEINVERT");
            Add(AddPartTable("LAN", "NODLANDING"), "NODEHEADER2NODELANDING");
            Add(AddPartTable("BEN", "NODBENCHING"), "NODEHEADER2NODEBENCHING");
            Add(AddPartTable("RES", "NODREDUCINGSLAB"), "NODEHEADER2NODEREDUCINGSLAB");
            Add(AddPartTable("TOP", "NODTOPRINGS"), "NODEHEADER2NODETOPRINGS");
            Add(AddPartTable("GRD", "NODGROUND"), "NODEHEADER2NODEGROUND");
            Add(AddPartTable("UKN", "NODUNKNOWN"), "NODEHEADER2NODEUNKNOWN");
            Add(AddPartTable("LOZ", "NODLOWZONE"), "NODEHEADER2NODLOWZONE");
            Add(AddPartTable("FRA", "NODFRAME"), "NODEHEADER2NODFRAME");
            Add(AddPartTable("INS", "NODINSERT"), "NODEHEADER2NODINSERT");
            Add(AddPartTable("OTH", "NODOTHER"), "NODEHEADER2NODOTHER");
            Add(AddPartTable("SEA", "NODSEAL"), "NODEHEADER2NODSEAL");
            Add(AddPartTable("VAL", "NODVALVE"), "NODEHEADER2NODVALVE");
            Add(AddPartTable("TRA", "NODTRAP"), "NODEHEADER2NODTRAP");
            Add(AddPartTable("BEA", "NODBEARING"), "NODEHEADER2NODBEARING");
            #endregion

         

            // Loads the user columns of the node inspection template into the print settings.
            m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.NodeInspectionTemplatePK);

            // With NorthUp enabled, clock positions are rotated by the inspection's north
            // direction (0 when it is null); otherwise they are not rotated.
            AddClockPosNodeEntryData(nodeEntryList, m_printSettings.OptNodeDrawings.NorthUp ? m_objectAndInspection.m_nodeInspection.V_INS_NorthDirection.GetValueOrDefault() : 0);

            PrepareNodStatTable(m_objectAndInspection.NodeInspectionID);
            PrepareDrawPictures();
        }

        /// <summary>
        /// Publishes one variable group per clock hour, ClockPos1 to ClockPos12, describing the
        /// node entries at that rotated position.
        /// </summary>
        private void AddClockPosNodeEntryData(List<NODENTRY> allNodeEntryList, int northUpClockRotation)
        {
            // Rotates each 1-based position: p = position - 1, then (p - rotation + 120) % 12 + 1.
            // Position 3 with rotation 5 gives (2 - 5 + 120) % 12 + 1 = 10. The +120 keeps the
            // value non-negative for rotations up to 120, and position 12 with rotation 0 stays
            // 12.
            var clockPosLookup = allNodeEntryList
                .Where(x => x.NOE_ClockPosition.HasValue)
                .GroupBy(x => x.NOE_ClockPosition - 1 is int p ? (p - northUpClockRotation + 120) % 12 + 1 : (int?)null)
                .ToDictionary(x => x.Key, y => y.ToList());


            // Every hour gets a variable group, including hours with no entry, so the layout can
            // always read all twelve.
            for (int i = 1; i <= 12; ++i)
            {
                var localData = new DataTable(string.Format("ClockPos{0}", i));
                var nodeEntryModel = new NodeEntryModel();

                // Hours without entries publish only a count of 0; all other model properties keep
                // their defaults.
                if(!clockPosLookup.ContainsKey(i))
                {
                    nodeEntryModel.EntriesCount = 0;
                }
                else
                {
                    List <NODENTRY> nodeEntryGroup = clockPosLookup.GetValue(i);
                    nodeEntryModel.EntriesCount = nodeEntryGroup.Count;
                    
                    // Details are filled only when exactly one entry sits at the hour; with two or
                    // more, only EntriesCount is set.
                    if (nodeEntryModel.EntriesCount == 1)
                    {
                        var nodeEntry = nodeEntryGroup.First();
                        // Resolves the referenced section's OBJ_Key; this gives null when no
                        // section has that primary key.
                        nodeEntryModel.NOE_Section_REF = m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.SECTION.FirstOrDefault(sec => sec.OBJ_PK == nodeEntry.NOE_Section_REF)?.OBJ_Key);
                        nodeEntryModel.NOE_Shape = nodeEntry.NOE_Shape;
                        // Caption comes from the NOD template's value list for NOE_Shape, looked
                        // up by the stored key.
                        nodeEntryModel.NOE_Shape_Caption = m_printSettings.GetTemplateValueByKey("NOD", "NODENTRY", "NOE_Shape", nodeEntry.NOE_Shape);
                        nodeEntryModel.NOE_Material = nodeEntry.NOE_Material;
                        nodeEntryModel.NOE_Material_Caption = m_printSettings.GetTemplateValueByKey("NOD", "NODENTRY", "NOE_Material", nodeEntry.NOE_Material);
                        nodeEntryModel.NOE_Size1 = nodeEntry.NOE_Size1;
                        nodeEntryModel.NOE_Size2 = nodeEntry.NOE_Size2;
                        nodeEntryModel.NOE_Drop = nodeEntry.NOE_Drop;

                        // Units are taken from the columns of the "detail_n_entry" view. A missing
                        // template, view or column leaves that unit null.
                        var currentTemplateView = m_printSettings.GetCurrentNodeTpl()?.Views.FirstOrDefault(view => view.Name == "detail_n_entry");
                        nodeEntryModel.NOE_Size1_Unit = currentTemplateView?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == "NOE_Size1")?.Unit.ToString();
                        nodeEntryModel.NOE_Size2_Unit = currentTemplateView?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == "NOE_Size2")?.Unit.ToString();
                        nodeEntryModel.NOE_Drop_Unit = currentTemplateView?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == "NOE_Drop")?.Unit.ToString();
                    }
                }
                // Variables are named from the "ClockPos{i}" prefix and the model's properties.
                this.PropertiesAsVariables(string.Format("ClockPos{0}", i), nodeEntryModel, true);
            }
        }

        /// <summary>
        /// Builds m_tblStat ("Scoring") as one row that holds the inspection id and one NODSTAT per
        /// category.
        /// </summary>
        private void PrepareNodStatTable(Guid inspID)
        {
            const string CAT_STR = "STR";
            const string CAT_OPE = "OPE";
            const string CAT_HYD = "HYD";
            const string CAT_DEF = "DEF";
            const string CAT_SEC1 = "SE1";
            const string CAT_SEC2 = "SE2";
            const string CAT_SEC3 = "SE3";
            const string CAT_SEC4 = "SE4";
            const string CAT_SEC5 = "SE5";
            // Soft-deleted stats are excluded. If two stats share a type, FirstOrDefault keeps the
            // first returned by the query.
            var nodstats = m_printSettings.ProjectDatabase.ExecuteFunc(context => context.NODSTAT.Where(t => t.STA_Inspection_FK == inspID && t.STA_Deleted == null).ToArray());
            // Used for every category without a stat, so each category column is present and
            // carries only the inspection key.
            var empty = new NODSTAT { STA_Inspection_FK = inspID };
            var infoNodStarts = new[] {
                new
                {
                    inspID,
                    STR = nodstats.FirstOrDefault(t => t.STA_Type == CAT_STR) ?? empty,
                    OPE = nodstats.FirstOrDefault(t => t.STA_Type == CAT_OPE) ?? empty,
                    HYD = nodstats.FirstOrDefault(t => t.STA_Type == CAT_HYD) ?? empty,
                    DEF = nodstats.FirstOrDefault(t => t.STA_Type == CAT_DEF) ?? empty,
                    SE1 = nodstats.FirstOrDefault(t => t.STA_Type == CAT_SEC1) ?? empty,
                    SE2 = nodstats.FirstOrDefault(t => t.STA_Type == CAT_SEC2) ?? empty,
                    SE3 = nodstats.FirstOrDefault(t => t.STA_Type == CAT_SEC3) ?? empty,
                    SE4 = nodstats.FirstOrDefault(t => t.STA_Type == CAT_SEC4) ?? empty,
                    SE5 = nodstats.FirstOrDefault(t => t.STA_Type == CAT_SEC5) ?? empty
                }
            };

            m_tblStat = infoNodStarts.CopyEntityObjectToDataTable_v2("Scoring");
        }

        /// <summary>
        /// Adds a table of draw pages from the project's drawing settings and relates it to the
        /// header by project id.
        /// </summary>
        private void PrepareDrawPictures()
        {
            List<DrawPicture> drawPictures = new List<DrawPicture>();
            var folder = Reporting.Base.ReportHelpers.ValvaRiaDrawHelper.GetDrawImageFolder(m_printSettings.ProjectRootFolder);
            Core.Models.ValvaRiaDraw.DrawProjectSettings settings = Reporting.Base.ReportHelpers.ValvaRiaDrawHelper.GetDrawSettings(folder);
            // Without settings the list stays empty, and the table is still added and related,
            // with zero rows.
            if (settings != null)
            {
                drawPictures = settings.Pages.Select(x => new DrawPicture(folder, x)).ToList();
            }

            var tblPictures = drawPictures.CopyEntityObjectToDataTable("DrawPictures");
            // Every row gets the current project id, so all pictures become children of the header
            // row whose PRJ_PK matches.
            tblPictures.Columns.Add("P_Project_FK", typeof(Guid));
            foreach (DataRow row in tblPictures.Rows)
            {
                row["P_Project_FK"] = m_printSettings.ProjectID;
            }
            m_dataset.Tables.Add(tblPictures);
            m_dataset.Relations.Add(new DataRelation("NODEINSPECTIONHEADER2DRAWPICTURES", m_tblNodeHeader.Columns["PRJ_PK"], tblPictures.Columns["P_Project_FK"], false));
        }


        /// <summary>
        /// Adds the variable "Report.Show.&lt;table name&gt;", which is true only when the table
        /// has at least one row.
        /// </summary>
        private void ShowTableVariable(DataTable tbl)
        {
            m_LL.Variables.Add("Report.Show." + tbl.TableName, tbl.Rows.Count > 0);
        }

        /// <summary>
        /// Adds two picture slots per observation, filled from its media files of type PI1 and PI2.
        /// </summary>
        private void ExtendNodeObservationDataTable(DataTable mTblNodeObs)
        {
            mTblNodeObs.Columns.Add("OBS_PIC1_Key", typeof(string));
            mTblNodeObs.Columns.Add("OBS_PIC1_Name", typeof(string));
            mTblNodeObs.Columns.Add("OBS_PIC2_Key", typeof(string));
            mTblNodeObs.Columns.Add("OBS_PIC2_Name", typeof(string));
            foreach (DataRow row in mTblNodeObs.Rows)
            {
                var omms = PrintingQueriesHelper.GetMediaFilesForObservation(row.Field<Guid>("OBS_PK"), m_printSettings);
                // Other media types are ignored. If several files share a type, the last one found
                // wins, and slots with no file stay DBNull.
                foreach (var obsMdeiaFile in omms)
                {
                    switch (obsMdeiaFile.OMM_Type)
                    {
                        case "PI1":
                            row["OBS_PIC1_Key"] = obsMdeiaFile.OMM_Key;
                            row["OBS_PIC1_Name"] = obsMdeiaFile.OMM_FileName;
                            break;
                        case "PI2":
                            row["OBS_PIC2_Key"] = obsMdeiaFile.OMM_Key;
                            row["OBS_PIC2_Name"] = obsMdeiaFile.OMM_FileName;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the inspection's template and catalog, falling back to the print settings' node
        /// template and default catalog, and to Guid.Empty when neither is set.
        /// </summary>
        protected override string GetStandardName()
        {
            var templateGuid = 
                m_objectAndInspection.NodeInspectionTemplatePK != Guid.Empty
                ? m_objectAndInspection.NodeInspectionTemplatePK
                : m_printSettings.TemplateNodPk ?? Guid.Empty;
            var catalogGuid =
                m_objectAndInspection.NodeInspectionCatalogPK != Guid.Empty
                ? m_objectAndInspection.NodeInspectionCatalogPK
                : m_printSettings.GetDefaultNodeCat()?.Id ?? Guid.Empty;
            return m_printSettings.GetStandardName(templateGuid, catalogGuid);
        }

        /// <summary>
        /// Returns the first data line of the container's "tblDrawing" sub-item when it is a static
        /// or regular table, else null.
        /// </summary>
        private TableLineBase GetLineData(ObjectReportContainer container)
        {
            if (container == null)
                return null;
            var drawing = container.SubItems["tblDrawing"];
            if (drawing is SubItemStaticTable stable)
                return stable.Lines.Data[0];
            if (drawing is SubItemTable table)
                return table.Lines.Data[0];

            return null;
        }

        /// <summary>
        /// Renders the node drawings as metafiles and registers them as report variables, sized
        /// from the layout's drawing fields.
        /// </summary>
        protected override void DrawDynamicItems(ProjectList projList)
        {
            long width = 0;
            long height = 0;
            int penWidth = 150;

            ObjectReportContainer container = (ObjectReportContainer)projList.Objects["ReportContainer"];
            TableLineBase lineData = GetLineData(container);
            // No drawing is made when the layout has no drawing line or no node template is set.
            if (lineData == null || !m_printSettings.TemplateNodPk.HasValue)
                return;

            var frontViewLineData = (TableFieldDrawing)lineData.Fields[0];

            // The field size is divided by 1000 before conversion: a width of 50000 passes 50 to
            // ConvertMMToPixel, together with the pen width of 150.
            width = m_printSettings.ConvertMMToPixel(Convert.ToSingle(frontViewLineData.Width) / 1000, penWidth);
            height = m_printSettings.ConvertMMToPixel(Convert.ToSingle(frontViewLineData.Height) / 1000, penWidth);

            var drawing = new ManholeDraw(null, s_projectUnit);

            var prepareData = new GraphDataProvider(m_printSettings.ProjectDatabase, m_printSettings.TemplateNodPk.Value, m_printSettings.HasGroup, m_printSettings.IsStrang);
            prepareData.NorthUp = m_printSettings.OptNodeDrawings.NorthUp;
            Node node = prepareData.PrepareGraphNode(m_objectAndInspection.m_node, m_objectAndInspection.NodeInspectionID);
            node.Observations = prepareData.PrepareNodeObservations(
                    m_objectAndInspection.m_nodeObservationList.ToList());

            Guid currentInspectionPk = m_objectAndInspection.NodeInspectionID;
            var inspection = m_printSettings.ProjectDatabase.NODINSPS().FirstOrDefault(ins => ins.INS_PK == currentInspectionPk);
            // Whether entries are drawn from the bottom is decided per inspection; the inspection
            // may be null here.
            bool drawNodeEntriesFromBottom = DrawNodeEntriesFromBottom(inspection);

            // True only when INS_InspectionDir is 1; a missing inspection or a null direction
            // gives false.
            var inspectionDir = inspection?.INS_InspectionDir.GetValueOrDefault() == 1;

            // Region nodes get a single region drawing in place of separate front and top views.
            if (m_objectAndInspection.m_node.OBJ_Type == "REG")
            {
                // Merges a second drawing field into the first, so widths of 80000 and 60000
                // become one field 140000 wide.
                if (lineData.Fields.Count > 1 && lineData.Fields[1] is TableFieldDrawing tblField)
                {
                    var width2 = tblField.Width;
                    lineData.Fields.RemoveAt(1);
                    lineData.Fields[0].Width = lineData.Fields[0].Width + width2;
                }

                Metafile metaFile = drawing.CreateNodeInspectionRegionDrawingMetafile(node, (int)width, (int)height);
                if (metaFile != null)
                    m_LL.Variables.Add("Drawings.NodeFrontView", metaFile);
            }
            else
            {
                // Front view, drawn with the size taken from the first field.
                Metafile frontViewMetaFile = drawing.CreateNodeInspectionDrawingMetafile(node, (int)width, (int)height, false, true, drawNodeEntriesFromBottom, inspectionDir);

                if (frontViewMetaFile != null)
                    m_LL.Variables.Add("Drawings.NodeFrontView", frontViewMetaFile);

                // A second field may follow here. The top view size comes either from that
                // drawing field or from the first drawing inside a nested static table. If neither
                // is found, the size stays the front view's, or becomes 0 for a nested table
                // without a drawing.
                if (lineData.Fields.Count > 1 && lineData.Fields[1] is TableFieldDrawing drawingField)
                {
                    width = m_printSettings.ConvertMMToPixel(Convert.ToSingle(drawingField.Width) / 1000, penWidth);
                    height = m_printSettings.ConvertMMToPixel(Convert.ToSingle(drawingField.Height) / 1000, penWidth);
                }
                else if (lineData.Fields.Count > 1 && lineData.Fields[1] is TableFieldTable table)
                {
                    width = 0;
                    height = 0;
                    TableFieldDrawing drawing2 = (TableFieldDrawing)(((SubItemStaticTable)table.SubItems["SubItem"])?.Lines?.Data?.Cast<TableLineData>())?.SelectMany(l => l.Fields.Cast<TableField>())?.FirstOrDefault(f => f is TableFieldDrawing);
                    if (drawing2 != null)
                    {
                        width = m_printSettings.ConvertMMToPixel(Convert.ToSingle(drawing2.Width) / 1000, penWidth);
                        height = m_printSettings.ConvertMMToPixel(Convert.ToSingle(drawing2.Height) / 1000, penWidth);
                    }
                }

                // Top view, drawn with the size picked above.
                Metafile topViewMetaFile = drawing.CreateNodeInspectionDrawingMetafile(node, (int)width, (int)height, true, false, drawNodeEntriesFromBottom, inspectionDir);
                if (topViewMetaFile != null)
                    m_LL.Variables.Add("Drawings.NodeTopView", topViewMetaFile);
            }
        }


        /// <summary>
        /// File name prefix for previews of this report.
        /// </summary>
        protected override string GetPreviewFileStart()
        {
            return "PreviewNodeInsp";
        }
    }
}
