/*
 * Shows validation failures as a grid of JumpToItem rows, one row per failing DataRow, and lets
 * the user jump from a row into the catalog editor. Each constructor stores one editor and the
 * result, then fills _jumpToItems: catalog results come from COL and PARAMX rows, template results
 * from SYSCOL rows. Double-click and Find both go through FindItem, which calls the catalog
 * editor's JumpTo, removes that row and rebinds the grid. CatalogColumnIdHelper separately builds
 * column-id specs from the node or section observation schema, skipping properties whose names
 * contain any exclusion substring.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data.Descriptor;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ValidationReviewForm : Form
    {
        /// <summary>Catalog content editor instance if this form is to be used for displaying results of catalog validation, otherwise NULL.</summary>
        private readonly NewCatalogEditor _catalogEditor;
        /// <summary>Template content editor instance if this form is to be used for displaying results of template validation, otherwise NULL.</summary>
        private readonly TemplateContentEditor _templateEditor;
        /// <summary>
        /// Read by both display methods; when null they return early and the grid stays empty.
        /// </summary>
        private readonly global::ValvaRia.API.Validations.ValidationResult _validationResult;
        /// <summary>
        /// Bound to the grid as its data source; the display methods clear and refill it, and
        /// FindItem shrinks it one item at a time.
        /// </summary>
        private readonly List<JumpToItem> _jumpToItems = new List<JumpToItem>();

        /// <summary>
        /// Only builds the controls; both editor constructors chain here before filling the grid,
        /// so no rows exist until one of them runs.
        /// </summary>
        public ValidationReviewForm()
        {
            InitializeComponent();
        }

        /// <summary>Constructor for reviewing validation failures in catalog editor.</summary>
        /// <param name="catalogEditor">Catalog content editor instance if this form is to be used for displaying results of catalog validation.</param>
        public ValidationReviewForm(NewCatalogEditor catalogEditor, global::ValvaRia.API.Validations.ValidationResult validationResult)
            : this()
        {
            _catalogEditor = catalogEditor;
            _validationResult = validationResult;

            // The catalog path fills the grid straight away, without checking the editor for null.
            DisplayValidationResultsInGrid();
        }

        /// <summary>Constructor for reviewing validation failures in template editor.</summary>
        /// <param name="templateEditor">Template content editor instance if this form is to be used for displaying results of template validation.</param>
        public ValidationReviewForm(TemplateContentEditor templateEditor, global::ValvaRia.API.Validations.ValidationResult validationResult)
            : this()
        {
            _templateEditor = templateEditor;
            _validationResult = validationResult;

            // _catalogEditor is still null in this constructor, so this branch is skipped and the
            // template branch runs only when templateEditor is non-null.
            if (_catalogEditor != null)
            {
                DisplayValidationResultsInGrid();
            }
            else if (_templateEditor != null)
            {
                DisplayTemplateValidationResultsInGrid();
            }
        }

        private void OnCmdOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void DisplayValidationResultsInGrid()
        {
            if (_validationResult == null)
            {
                return;
            }

            _jumpToItems.Clear();

            // The OrderBy casts every key to DataRow, so each failure key must be a DataRow here;
            // after sorting by table name, GroupBy merges all failures that share the same row.
            foreach (IGrouping<object, KeyValuePair<object, string>> grp in _validationResult.AllValidationFailures.OrderBy(t => ((DataRow)t.Key).Table.TableName).GroupBy(t => t.Key))
            {
                // A row with two failures, for example, becomes a single grid line reading
                // "[Multiple failures]"; a row with one failure shows its own message.
                string message = grp.Count() > 1 ? "[Multiple failures]" : grp.First().Value;

                // Create JumpToItem for each item.
                DataRow key = grp.Key as DataRow;
                // Keys that are not DataRows or come from tables other than COL and PARAMX produce
                // no grid line.
                if (key != null)
                {
                    if (key.Table.TableName == "COL")
                    {
                        _jumpToItems.Add(NewJumpToItemFromCOL(key, message));
                    }
                    else if (key.Table.TableName == "PARAMX")
                    {
                        _jumpToItems.Add(NewJumpToItemFromPARAMX(key, message));
                    }
                }
            }

            // Clearing the source first makes the grid rebind the reused List, which raises no
            // change notifications of its own.
            grid.DataSource = null;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.ColumnHeadersVisible = false;

            grid.AutoGenerateColumns = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            grid.DataSource = _jumpToItems;
        }

        private void DisplayTemplateValidationResultsInGrid()
        {
            if (_validationResult == null)
            {
                return;
            }

            _jumpToItems.Clear();

            // Unlike the catalog path, groups keep the order of first appearance and need no cast,
            // since non-DataRow keys are filtered by the as-cast below.
            foreach (IGrouping<object, KeyValuePair<object, string>> grp in _validationResult.AllValidationFailures.GroupBy(t => t.Key))
            {
                string message = grp.Count() > 1 ? "[Multiple failures]" : grp.First().Value;

                // Create JumpToItem for each item.
                DataRow key = grp.Key as DataRow;
                if (key != null && key.Table.TableName == "SYSCOL")
                {
                    _jumpToItems.Add(NewJumpToItemFromTemplateCOL(key, message));
                }
            }

            grid.DataSource = null;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.ColumnHeadersVisible = false;

            grid.AutoGenerateColumns = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            grid.DataSource = _jumpToItems;
        }

        private JumpToItem NewJumpToItemFromTemplateCOL(DataRow row, string message)
        {
            var ret = new JumpToItem
            {
                RowCOL = row,
                ValidationFailureMessage = message,
            };

            ret.Topic = "View '" + ret.RowCOL.Field<string>("PV_Key") + "'";
            // A null bound-column value becomes an empty string so the grid cell is never null.
            ret.Item = row.Field<string>("COL_Bound_Column") ?? "";

            return ret;
        }

        private JumpToItem NewJumpToItemFromCOL(DataRow row, string message)
        {
            // Rows.Find looks up CATPRO by primary key, so COL_Profile_FK must be non-null and the
            // table must have a primary key.
            var ret = new JumpToItem
            {
                RowCOL = row,
                RowCATPRO = _catalogEditor.catalogEditor.CatalogBase.Tables["CATPRO"].Rows.Find(row.Field<Guid>("COL_Profile_FK")),
                ValidationFailureMessage = message,
            };

            // The first DAT row whose type equals the column's data array type is taken; RowDAT
            // stays null when none matches.
            ret.RowDAT = _catalogEditor.catalogEditor.CatalogBase.Tables["DAT"].Rows.Cast<DataRow>()
                .FirstOrDefault(t => t.Field<int>("DAT_Type") == ret.RowCOL.Field<int>("COL_DataArrayType"));

            // The topic is read from the found profile row, so the profile referenced by the
            // column has to exist.
            ret.Topic = "Profile '" + ret.RowCATPRO.Field<string>("PRO_Format") + "'";
            ret.Item = row.Field<string>("COL_Column_ID") ?? "";

            return ret;
        }

        private JumpToItem NewJumpToItemFromPARAMX(DataRow row, string message)
        {
            var ret = new JumpToItem
            {
                RowPARAMX = row,
                RowPARAM = _catalogEditor.catalogEditor.CatalogBase.Tables["PARAM"].Rows.Find(row.Field<Guid>("PX_Param_FK")),
                ValidationFailureMessage = message,
            };

            // Without a CHAREXT link the base code is found directly from PX_BaseCode_FK;
            // otherwise it is reached through the CHAREXT row's CE_BaseCode_FK.
            if (row.IsNull("PX_CharExt_FK"))
            {
                ret.RowBASECODE = _catalogEditor.catalogEditor.CatalogBase.Tables["BASECODE"].Rows.Find(row.Field<Guid>("PX_BaseCode_FK"));
            }
            else
            {
                ret.RowCHAREXT = _catalogEditor.catalogEditor.CatalogBase.Tables["CHAREXT"].Rows.Find(row.Field<Guid>("PX_CharExt_FK"));
                ret.RowBASECODE = _catalogEditor.catalogEditor.CatalogBase.Tables["BASECODE"].Rows.Find(ret.RowCHAREXT.Field<Guid>("CE_BaseCode_FK"));
            }

            ret.Topic = "Param '" + ret.RowPARAM.Field<string>("PARAM_Caption") + "'";
            ret.Item = row.Field<string>("PX_Column_ID") ?? "";

            return ret;
        }

        private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            FindItem();
        }

        private void OnCmdFind_Click(object sender, EventArgs e)
        {
            FindItem();
        }

        private void FindItem()
        {
            // MultiSelect is off, so at most one row is selected and FirstOrDefault yields it or
            // null.
            DataGridViewRow selectedRow = grid.SelectedRows.Cast<DataGridViewRow>().FirstOrDefault();
            // Only the catalog editor can jump, so in template mode Find and double-click do
            // nothing.
            if (selectedRow != null && _catalogEditor != null)
            {
                JumpToItem jumpItem = selectedRow.DataBoundItem as JumpToItem;

                _catalogEditor.JumpTo(jumpItem);

                // The visited item is removed and the grid rebound; with three rows, finding the
                // second leaves two and the first of them selected, so repeated Find walks through
                // the rest.
                _jumpToItems.Remove(jumpItem);
                grid.DataSource = null;
                grid.DataSource = _jumpToItems;

                if (grid.Rows.Count > 0)
                {
                    grid.Rows[0].Selected = true;
                }
            }
        }
    }

    /// <summary>
    /// Public text properties feed the grid columns; the internal DataRow properties carry the
    /// source rows that the catalog editor's JumpTo receives.
    /// </summary>
    public class JumpToItem
    {
        public string Topic { get; set; }
        public string Item { get; set; }
        public string ValidationFailureMessage { get; set; }

        internal DataRow RowCATPRO { get; set; }
        internal DataRow RowCOL { get; set; }
        internal DataRow RowDAT { get; set; }
        internal DataRow RowBASECODE { get; set; }
        internal DataRow RowCHAREXT { get; set; }
        internal DataRow RowPARAM { get; set; }
        internal DataRow RowPARAMX { get; set; }
    }

    class CatalogColumnIdHelper
    {
        public class ColumnIdTypeSpec
        {
            public string ColumnId;

            public string Table;
            public string Field;

            public string TypeName;
            public Type Type;
            public int MaxLength;
        }

        public static List<ColumnIdTypeSpec> GenerateColumnIdsForObservationFields(string catalogObjectType)
        {
            // Matching is a case-sensitive substring test, so a property named "NOD_FK" is skipped
            // because it contains "_FK".
            string[] exclusions = { "_PK", "_FK", "_REF", "_Deleted", "_SortOrder", "_SysData", "_TimeStamp", "_Observation", "_OpCode", "V_OBS_", "_Shape_WKT", "_CD_", "_Clock", "_CodeType", "_Distance", "_Depth" };
            List<ColumnIdTypeSpec> ret = new List<ColumnIdTypeSpec>();

            // Only "NOD" selects the node observation schema; every other value, null included,
            // selects "SECOBS".
            string objectTypeSchema = catalogObjectType == "NOD" ? "NODOBS" : "SECOBS";
            UniSchemaObject noPec = DataDescriptor.SchemaWCUSER.GetSchemaObject(objectTypeSchema);
            
            foreach (UniSchemaProperty prop in noPec.SchemaProperties.OrderBy(t => t.Name))
            {
                if (!exclusions.Any(t => prop.Name.Contains(t)))
                {
                    // A kept property named "Material" would give ColumnId "COL_ID_Material", with
                    // table, type and maximum text length copied from the schema.
                    var spec = new ColumnIdTypeSpec
                    {
                        ColumnId = "COL_ID_" + prop.Name,
                        Table = noPec.Name,
                        Field = prop.Name,
                        TypeName = prop.DataTypeName,
                        Type = prop.DataType,
                        MaxLength = prop.TextMaxLength,
                    };

                    ret.Add(spec);
                }
            }

            return ret;
        }
    }
}
