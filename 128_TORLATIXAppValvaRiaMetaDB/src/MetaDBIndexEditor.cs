/*
 * Edits which METACOL row backs each index column of the "METAIDX" schema object. ShowDialog loads
 * the non-deleted METACOL rows and wraps each non-Guid METAIDX property in an IndexColumn that
 * carries its matched table, field, caption, length and visibility. It binds that list to the
 * grid. Grid events commit the edited row, rebuild the field drop-down for the row's table and
 * lock or unlock cells through RowHandler. On OK every non-deleted METACOL row is removed and new
 * rows are written from the list in grid order. IndexDatabase must be set before ShowDialog,
 * because both ShowDialog and the OK handler read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.UniDataProvider.Schema;
using ValvaRia.SharedResources;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    public class MetaDBIndexEditor : BaseDialog
    {
        /// <summary>
        /// Row object bound to the grid; each property name starts with "IC_" and matches the
        /// m_DB_Col of the m_indexCols entry that displays it.
        /// </summary>
        private class IndexColumn
        {
            private Guid? m_columnPK = null;
            private string m_indexColumn = null;
            private string m_dataType = null;
            private string m_table = null;
            private string m_fieldColumn = null;
            private string m_indexCaption = null;
            private int m_visibleLength = 0;
            private bool m_visible = false;

            public Guid? IC_ColumnPK
            {
                get { return m_columnPK; }
                set { m_columnPK = value; }
            }

            public string IC_IndexColumn
            {
                get { return m_indexColumn; }
                set { m_indexColumn = value; }
            }

            public string IC_DataType
            {
                get { return m_dataType; }
                set { m_dataType = value; }
            }

            public string IC_Table
            {
                get { return m_table; }
                set { m_table = value; }
            }

            public string IC_FieldColumn
            {
                get { return m_fieldColumn; }
                set { m_fieldColumn = value; }
            }

            public string IC_IndexCaption
            {
                get { return m_indexCaption; }
                set { m_indexCaption = value; }
            }

            public int IC_VisibleLength
            {
                get { return m_visibleLength; }
                set { m_visibleLength = value; }
            }

            public bool IC_Visible
            {
                get { return m_visible; }
                set { m_visible = value; }
            }
        }

        /// <summary>
        /// Section key passed to every Translation.Txt lookup in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBIndexEditor";
        /// <summary>
        /// Rebuilt on each ShowDialog; it is the grid's data source and the only input the OK
        /// handler writes back to METACOL.
        /// </summary>
        private List<IndexColumn> m_indexColumns = null;
        /// <summary>
        /// Assigned only through IndexDatabase.
        /// </summary>
        private MetaDatabase m_indexDatabase = null;

        /// <summary>
        /// Replaces the headers of m_indexCols entries 1 to 7 by position, so these indices must
        /// follow the order of that list; entry 0 keeps its "PrimaryKey" header. ShowDialog later
        /// hands the same list to CreateColumns, so the grid shows the translated headers.
        /// </summary>
        private void InitializeResources()
        {
            this.SuspendLayout();

            this.TopTitle = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtTopTile", "Index Column Editor");
            this.TopRemarks = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtTopRemarks", "Compose the the index columns for the meta database tool.");
            this.TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("MetaIndex");

            this.m_indexCols[1].Caption = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtIndexColumn", "Index name");
            this.m_indexCols[2].Caption = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtDataType", "Data type");
            this.m_indexCols[3].Caption = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtTableName", "Table name");
            this.m_indexCols[4].Caption = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtFieldName", "Field name");
            this.m_indexCols[5].Caption = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtIndexCaption", "Index caption");
            this.m_indexCols[6].Caption = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtColumnWidth", "Column width");
            this.m_indexCols[7].Caption = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtColumnVisible", "Visible");

            this.bottomPanel.OKButton.Enabled = true;

            ResumeLayout(false);
        }

        /// <summary>
        /// Column definitions for the grid, in display order; InitializeResources relies on this
        /// order when it sets captions by index.
        /// </summary>
        private List<CatalogColumn> m_indexCols = new List<CatalogColumn>() {
                //                           m_DB_Col             m_visibleHeader     m_serverCol  m_catalogGroup m_columnType m_width m_autoWidth m_format m_sortOrder
                //----------------------------------------------------------------------------------------------------------------------------------------------------
                new CatalogColumn(              "IC_ColumnPK",        "PrimaryKey",           0,         0,            1,          300,           0,      null,     1),
                new CatalogColumn(        "IC_IndexColumn",   "Index Name",         3,         0,            1,       200,         100,      null,     2 ),
                new CatalogColumn(        "IC_DataType",      "Data Type",          3,         0,            1,       150,          10,      null,     3 ),
                new CatalogColumn(        "IC_Table",         "Table",              3,         1,            3,       200,           0,      null,     4 ),
                new CatalogColumn(        "IC_FieldColumn",   "Table Field",        3,         1,            3,       200,         100,      null,     5 ),
                new CatalogColumn(        "IC_IndexCaption",  "Index Caption",      3,         1,            1,       200,         100,      null,     6 ),
                new CatalogColumn(        "IC_VisibleLength", "Visible Length",     3,         1,            1,       100,          10,      null,     7 ),
                new CatalogColumn(        "IC_Visible",       "Visible",            3,         1,            7,        50,           0,      null,     8 )
                };

        /// <summary>
        /// Default constructor; it also sets Title from the translation table, which the titled
        /// overload leaves to the base constructor.
        /// </summary>
        public MetaDBIndexEditor()
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.InitializeResources();
            this.Title = Translation.Txt(MetaDBIndexEditor.CLASS_NAME, "TxtTitle", "Index Column Editor");
        }

        public MetaDBIndexEditor(string title) : base(title)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.InitializeResources();
        }

        /// <summary>
        /// Returns the non-Guid METAIDX properties grouped by prefix: MI_Object, then MI_Insp,
        /// MI_Obs, MI_JobPos, and then every other property in schema order. For example,
        /// MI_ProjectVersion, MI_ObjectName and MI_InspDate come back as MI_ObjectName,
        /// MI_InspDate, MI_ProjectVersion.
        /// </summary>
        private List<UniSchemaProperty> GetMetaIndexProperties()
        {
            UniSchemaObject metaIndex = DataDescriptor.Instance.GetSchemaObject("METAIDX");
            List<UniSchemaProperty> ret = new List<UniSchemaProperty>();

            // These prefix tests use the default StartsWith, which is case-sensitive, while
            // ShowDialog uses OrdinalIgnoreCase for the same prefixes.
            ret.AddRange(metaIndex.SchemaProperties.Where(t => t.DataType != typeof(Guid) && t.Name.StartsWith("MI_Object")));
            ret.AddRange(metaIndex.SchemaProperties.Where(t => t.DataType != typeof(Guid) && t.Name.StartsWith("MI_Insp")));
            ret.AddRange(metaIndex.SchemaProperties.Where(t => t.DataType != typeof(Guid) && t.Name.StartsWith("MI_Obs")));
            ret.AddRange(metaIndex.SchemaProperties.Where(t => t.DataType != typeof(Guid) && t.Name.StartsWith("MI_JobPos")));
            // The name check against ret keeps properties already taken by a prefix group from
            // being added a second time.
            ret.AddRange(metaIndex.SchemaProperties.Where(t => t.DataType != typeof(Guid) && !ret.Any(x => x.Name == t.Name)));

            return ret;
        }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // A fresh list on every call, so edits discarded in an earlier showing do not carry
            // over.
            this.m_indexColumns = new List<IndexColumn>();

            // All non-deleted METACOL rows are read in one query and then matched in memory for
            // each property.
            List<METACOL> allMetaCols = this.m_indexDatabase.ExecuteFunc(context => context.METACOL.Where(t => t.MC_Deleted == null).ToList());

            foreach (UniSchemaProperty column in GetMetaIndexProperties())
            {
                // True for properties outside the four prefix groups; these belong to the METADATA
                // table and are never mapped to another table.
                bool additionalColumn = !column.Name.StartsWith("MI_Object", StringComparison.OrdinalIgnoreCase) &&
                                        !column.Name.StartsWith("MI_Insp", StringComparison.OrdinalIgnoreCase) &&
                                        !column.Name.StartsWith("MI_Obs", StringComparison.OrdinalIgnoreCase) &&
                                        !column.Name.StartsWith("MI_JobPos", StringComparison.OrdinalIgnoreCase);

                // Exact, case-sensitive name match; if several rows share an MC_IndexCol, the
                // first one is used.
                METACOL metaCol = allMetaCols.FirstOrDefault(t => t.MC_IndexCol == column.Name);

                string table = null;
                string tableField = null;

                if (additionalColumn)
                {
                    // Extra columns show METADATA as both table and field whether or not a METACOL
                    // row exists; RowHandler then locks those two cells.
                    tableField = table = "METADATA";
                }
                else if (metaCol != null)
                {
                    // The table name comes from the schema object whose id is MC_TableDir_REF;
                    // .Value needs that reference to be set on every matched row.
                    table = DataDescriptor.Instance.GetSchemaObject(metaCol.MC_TableDir_REF.Value).Name;
                    tableField = metaCol.MC_Column;
                }

                // Without a METACOL row, the visible length falls back to the property's
                // TextMaxLength. Caption stays null and Visible stays false.
                IndexColumn indexColumn = new IndexColumn()
                                          {
                                              IC_IndexColumn = column.Name,
                                              IC_DataType = DataTypeFromType(column.DataType),
                                              IC_Table = table,
                                              IC_FieldColumn = tableField,
                                              IC_VisibleLength = metaCol != null ? metaCol.MC_DisplayLength.ToInt(0) : column.TextMaxLength
                                          };

                if (metaCol != null)
                {
                    indexColumn.IC_IndexCaption = metaCol.MC_Caption;
                    indexColumn.IC_Visible = metaCol.MC_Visible.ToBool();
                }

                this.m_indexColumns.Add(indexColumn);
            }

            // Columns are created from m_indexCols before DataSource is assigned, so the bound
            // list fills the predefined IC_ columns.
            this.ultraGridIndex.SuspendLayout();

            this.ultraGridIndex.ColumnPrefixes = new string[]{ "IC_" };

            this.ultraGridIndex.MakeEditorGrid(null);
            this.ultraGridIndex.CreateColumns(m_indexCols, 0);
            // Both cells accept only drop-down values: the table list built in InitializeLayout
            // and the per-row field list built by SetColumnValueList.
            this.ultraGridIndex.DisplayLayout.Bands[0].Columns["IC_Table"].Style = ColumnStyle.DropDownList;
            this.ultraGridIndex.DisplayLayout.Bands[0].Columns["IC_FieldColumn"].Style= ColumnStyle.DropDownList;
            this.ultraGridIndex.DataSource = this.m_indexColumns;

            // Cell edits are pushed to the bound IndexColumn when the row changes or the grid
            // loses focus; the handlers below also call Update themselves.
            this.ultraGridIndex.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnRowChangeOrLostFocus;

            return base.ShowDialog(showMode, presetMode, config);
        }

        /// <summary>
        /// Maps a CLR type, nullable or not, to a display label: decimal becomes "Decimal",
        /// DateTime becomes "Date/Time", and short, int and long become "Integer". Any other type,
        /// such as bool or double, falls through to "Text".
        /// </summary>
        private string DataTypeFromType(Type dataType)
        {
            // decimal
            if (dataType == typeof(decimal) ||
                dataType == typeof(decimal?))
            {
                return "Decimal";
                // date
            }
            else if (dataType == typeof(DateTime) ||
                     dataType == typeof(DateTime?))
            {
                return "Date/Time";
                // integer
            }
            else if (dataType == typeof(short) ||
                     dataType == typeof(int) ||
                     dataType == typeof(long) ||
                     dataType == typeof(short?) ||
                     dataType == typeof(int?) ||
                     dataType == typeof(long?))
            {
                return "Integer";
            }
            // default
            return "Text";
        }

        /// <summary>
        /// The Exists guard adds the table value list only once per layout, so a repeated
        /// InitializeLayout does not add a second copy. The empty first item lets the user clear
        /// the table and so disable the row's detail cells.
        /// </summary>
        private void ultraGridIndex_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e != null && e.Layout != null && !e.Layout.ValueLists.Exists("IC_Table_ValueList"))
            {
                var tableList = e.Layout.ValueLists.Add("IC_Table_ValueList");

                tableList.ValueListItems.Add("", "");
                tableList.ValueListItems.Add("SECTION", "SECTION");
                tableList.ValueListItems.Add("SECINSP", "SECINSP");
                tableList.ValueListItems.Add("JOB", "JOB");
                tableList.ValueListItems.Add("JOBPOS", "JOBPOS");
                tableList.ValueListItems.Add("WORKGROUP", "WORKGROUP");
                tableList.ValueListItems.Add("NODE", "NODE");
                tableList.ValueListItems.Add("PARTICIPANT", "PARTICIPANT");
                tableList.ValueListItems.Add("OPERATOR", "OPERATOR");
                tableList.ValueListItems.Add("EQUIPMENT", "EQUIPMENT");

                e.Layout.Bands[0].Columns["IC_Table"].ValueList = e.Layout.ValueLists["IC_Table_ValueList"];
            }
        }

        /// <summary>
        /// Called when the active row changes and when a cell drop-down closes. Update first writes
        /// the row's pending edits to its IndexColumn, so the saved list matches the grid. The
        /// field list is then rebuilt for the current table, or reduced to a single empty item when
        /// no table is chosen.
        /// </summary>
        private void OnTableChange(UltraGridRow row)
        {
            if (row == null)
            {
                return;
            }

            row.Update();

            string table;

            if (!string.IsNullOrEmpty(table = row.Cells["IC_Table"].Value?.ToString() ?? ""))
            {
                SetColumnValueList(table, row);
            }
            else
            {
                ValueList vList = new ValueList();

                vList.ValueListItems.Add("", "");
                // The value list is set on the cell, not the column, so each row keeps its own
                // field choices.
                row.Cells["IC_FieldColumn"].ValueList = vList;
            }

            RowHandler(row);
        }

        /// <summary>
        /// Field lists are built only per row, so the newly active row gets its list here.
        /// </summary>
        private void ultraGridIndex_CurrentChanged(object sender, EventArgs e)
        {
            OnTableChange(this.ultraGridIndex.ActiveRow);
        }

        private void ultraGridIndex_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
        }

        /// <summary>
        /// Fires after either drop-down in a row closes, so choosing a field also rebuilds that
        /// row's field list.
        /// </summary>
        private void ultraGridIndex_AfterCellListCloseUp(object sender, CellEventArgs e)
        {
            OnTableChange(e.Cell.Row);
        }

        /// <summary>
        /// Uses the active row rather than the cell's own row, commits it, and re-evaluates which
        /// cells can be edited.
        /// </summary>
        private void ultraGridIndex_CellChange(object sender, CellEventArgs e)
        {
            UltraGridRow row = ultraGridIndex.ActiveRow;

            if (row != null)
            {
                row.Update();
                RowHandler(row);
            }
        }

        /// <summary>
        /// Sets CellActivation on the column, not the cell, so the state worked out from this row
        /// applies to that column in every row until RowHandler runs for another row. A METADATA
        /// table locks both table and field. Caption, length and visibility are editable only when
        /// both table and field are non-empty; for example, table "JOB" with an empty field
        /// disables all three.
        /// </summary>
        private void RowHandler(UltraGridRow row)
        {
            if ((row.Cells["IC_Table"].Value?.ToString() ?? "") == "METADATA")
            {
                row.Cells["IC_Table"].Column.CellActivation = Activation.Disabled;
                row.Cells["IC_FieldColumn"].Column.CellActivation = Activation.Disabled;
            }
            else
            {
                row.Cells["IC_Table"].Column.CellActivation = Activation.AllowEdit;
                row.Cells["IC_FieldColumn"].Column.CellActivation = Activation.AllowEdit;
            }

            if ((row.Cells["IC_Table"].Value?.ToString() ?? "") != "" && (row.Cells["IC_FieldColumn"].Value?.ToString() ?? "") != "")
            {
                row.Cells["IC_IndexCaption"].Column.CellActivation = Activation.AllowEdit;
                row.Cells["IC_VisibleLength"].Column.CellActivation = Activation.AllowEdit;
                row.Cells["IC_Visible"].Column.CellActivation = Activation.AllowEdit;
            }
            else
            {
                row.Cells["IC_IndexCaption"].Column.CellActivation = Activation.Disabled;
                row.Cells["IC_VisibleLength"].Column.CellActivation = Activation.Disabled;
                row.Cells["IC_Visible"].Column.CellActivation = Activation.Disabled;
            }
        }

        /// <summary>
        /// Lists the non-Guid properties of the named schema object, sorted by name. Some tables
        /// list each name twice under two prefixes: for NODE with fields A and B, the items are
        /// from.A, from.B, to.A, to.B. If the schema object is missing or has no such properties,
        /// the row keeps its previous field list.
        /// </summary>
        private void SetColumnValueList(string table, UltraGridRow row)
        {
            var columns = DataDescriptor.Instance.GetSchemaObject(table)?.SchemaProperties?.Where(t => t.DataType != typeof(Guid)).OrderBy(t => t.Name).Select(t => t.Name).ToList();

            if (columns?.Count > 0)
            {
                ValueList vList = new ValueList();

                // ToUpper makes the case labels match whatever case the table value has, while the
                // lookup above uses the value unchanged.
                switch (table.ToUpper())
                {
                    case "SOLZ":
                    case "NODE":
                        vList.ValueListItems.AddRange(columns.Select(column => new ValueListItem("from." + column, "from." + column)).ToArray());
                        vList.ValueListItems.AddRange(columns.Select(column => new ValueListItem("to." + column, "to." + column)).ToArray());
                        break;

                    case "OPERATOR":
                        vList.ValueListItems.AddRange(columns.Select(column => new ValueListItem("operator." + column, "operator." + column)).ToArray());
                        vList.ValueListItems.AddRange(columns.Select(column => new ValueListItem("present." + column, "present." + column)).ToArray());
                        break;

                    case "EQUIPMENT":
                        vList.ValueListItems.AddRange(columns.Select(column => new ValueListItem("equipment." + column, "equipment." + column)).ToArray());
                        vList.ValueListItems.AddRange(columns.Select(column => new ValueListItem("camera." + column, "camera." + column)).ToArray());
                        break;

                    default:
                        vList.ValueListItems.AddRange(columns.Select(column => new ValueListItem(column, column)).ToArray());
                        break;
                }

                row.Cells["IC_FieldColumn"].ValueList = vList;
            }
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // Counts existing non-deleted rows only to decide whether the delete step is needed.
            METACOL[] rows = this.m_indexDatabase.Entity.METACOL.Where(t => t.MC_Deleted == null).ToArray();

            if (rows?.Length > 0)
            {
                this.m_indexDatabase.ExecuteAction((context) =>
                                                   {
                                                       // Rows are removed with DeleteObject rather than
                                                       // flagged through MC_Deleted, and this deletion is
                                                       // saved before any new row is added.
                                                       context.METACOL.Where(t => t.MC_Deleted == null).ToList().ForEach(t => context.METACOL.DeleteObject(t));
                                                       context.SaveChanges(true);
                                                   });
            }

            // MC_SortOrder starts at 1 and grows only for rows actually added, so the saved order
            // follows the list order without gaps.
            if (this.m_indexColumns?.Count > 0)
            {
                int i = 1;
                bool insertMode = false;

                foreach (IndexColumn indexColumn in this.m_indexColumns)
                {
                    // Once MI_PROJECTVERSION is reached (compared case-insensitively), it and
                    // every later column in the list are treated as METADATA columns.
                    if (indexColumn.IC_IndexColumn.ToUpper() == "MI_PROJECTVERSION")
                    {
                        insertMode = true;
                    }

                    if (insertMode)
                    {
                        indexColumn.IC_Table = indexColumn.IC_FieldColumn = "METADATA";
                    }

                    // A row is written only when both table and field hold a value; rows left
                    // empty in the grid simply disappear from METACOL.
                    if (!string.IsNullOrEmpty(indexColumn.IC_Table) && !string.IsNullOrEmpty(indexColumn.IC_FieldColumn))
                    {
                        // METADATA rows get Guid.Empty; any other table is resolved to its table
                        // id.
                        Guid tableDirGuid = insertMode ? Guid.Empty : DataDescriptor.Instance.GetTableId(indexColumn.IC_Table);

                        // Rows whose table does not resolve to a non-empty id are skipped.
                        if (tableDirGuid != Guid.Empty)
                        {
                            if (!insertMode || (insertMode && indexColumn.IC_Visible))
                            {
                                // An empty caption is saved as the field name, so a row with field
                                // "JOB.Name" and no caption is stored with caption "JOB.Name".
                                METACOL metaCol = new METACOL()
                                {
                                    MC_PK = Guid.NewGuid(),
                                    MC_TableDir_REF = tableDirGuid,
                                    MC_IndexCol = indexColumn.IC_IndexColumn,
                                    MC_Column = indexColumn.IC_FieldColumn,
                                    MC_Caption = string.IsNullOrEmpty(indexColumn.IC_IndexCaption) ? indexColumn.IC_FieldColumn : indexColumn.IC_IndexCaption,
                                    MC_DisplayLength = indexColumn.IC_VisibleLength,
                                    MC_Visible = indexColumn.IC_Visible,
                                    MC_SortOrder = i++
                                };

                                this.m_indexDatabase.Entity.METACOL.AddObject(metaCol);
                            }
                        }
                    }
                }

                // All additions go through the Entity context in a single save, separate from the
                // earlier delete save.
                this.m_indexDatabase.Entity.SaveChanges(true);
            }
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets the database object for the dialog
        /// </summary>
        [Browsable(false)]
        public MetaDatabase IndexDatabase
        {
            // Write-only; ShowDialog and the OK handler both read this database and need it set
            // first.
            set { this.m_indexDatabase = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the middle panel, and this method wires the five grid
        /// event handlers defined above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TORLATIX.App.ValvaRia.MetaDB.MetaDBIndexEditor));
            this.ultraGridIndex = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(1177, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.ultraGridIndex);
            this.midPanel.Size = new System.Drawing.Size(1177, 528);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 608);
            this.bottomPanel.Size = new System.Drawing.Size(1177, 80);
            // 
            // ultraGridIndex
            // 
            this.ultraGridIndex.CatalogDatabase = null;
            this.ultraGridIndex.ColumnPrefixes = new string[0];
            this.ultraGridIndex.DateFormat = "yyyy-MM-dd";
            this.ultraGridIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridIndex.Filter = null;
            this.ultraGridIndex.GridDataSource = null;
            this.ultraGridIndex.LayoutProfile = null;
            this.ultraGridIndex.Location = new System.Drawing.Point(0, 0);
            this.ultraGridIndex.MetaDatabase = null;
            this.ultraGridIndex.Name = "ultraGridIndex";
            this.ultraGridIndex.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridIndex.Size = new System.Drawing.Size(1177, 528);
            this.ultraGridIndex.Sort = null;
            this.ultraGridIndex.SystemDatabase = null;
            this.ultraGridIndex.TabIndex = 0;
            this.ultraGridIndex.Title = "";
            this.ultraGridIndex.UserDatabase = null;
            this.ultraGridIndex.CurrentChanged += new System.EventHandler(this.ultraGridIndex_CurrentChanged);
            this.ultraGridIndex.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridIndex_InitializeLayout);
            this.ultraGridIndex.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridIndex_CellChange);
            this.ultraGridIndex.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridIndex_AfterCellListCloseUp);
            this.ultraGridIndex.BeforeCellListDropDown += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ultraGridIndex_BeforeCellListDropDown);
            // 
            // MetaDBIndexEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelImage = ((System.Drawing.Image)(resources.GetObject("$this.ButtonCancelImage")));
            this.ButtonCancelVisible = true;
            this.ButtonHelpImage = ((System.Drawing.Image)(resources.GetObject("$this.ButtonHelpImage")));
            this.ButtonOKImage = ((System.Drawing.Image)(resources.GetObject("$this.ButtonOKImage")));
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(1177, 688);
            this.MidPanelVisible = true;
            this.Name = "MetaDBIndexEditor";
            this.Text = "IndexEditor";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridIndex)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        /// <summary>
        /// Bound to m_indexColumns in ShowDialog.
        /// </summary>
        private AdvancedUltraGrid ultraGridIndex;
    }
}
