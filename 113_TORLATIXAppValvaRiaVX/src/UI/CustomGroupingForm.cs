/*
 * Lets the user build an ordered list of group-by columns for one sewer item type and saves it
 * into the stored custom grouping. The constructor starts a background task that gathers the
 * selectable columns: the active form's edit columns and base object columns, up to three
 * inspection fields, and five fixed work position fields. When the form is shown, the saved
 * grouping for the type is read into a binding list. The grid then waits for that task, binds to
 * the list and offers the gathered columns as a drop-down. The add and OK buttons stay disabled
 * until that point, so neither can act before the list and drop-down exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class CustomGroupingForm : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.CustomGroupingForm";
        /// <summary>
        /// Key of the unbound button column added in InitializeGrid; the cell button handler
        /// compares against it to tell delete clicks from clicks on other cells.
        /// </summary>
        private const string DELETE_COLUMN = "DeleteColumn";

        /// <summary>
        /// Rows shown in the grid, one per grouping level in order; OnOkClick stores this list as
        /// it stands.
        /// </summary>
        private readonly BindingList<GroupByItem> _groupByColumns = new BindingList<GroupByItem>();
        /// <summary>
        /// Every column the user may pick; filled only by the background task and read only after
        /// that task has been awaited.
        /// </summary>
        private readonly List<GroupByItem> _availableItems = new List<GroupByItem>();

        private readonly Task _fieldsLoadingTask;

        /// <summary>
        /// Set in ReadGroupByColumns when the form is shown and exposed through Grouping; it is
        /// indexed by item type, and only the _type entry is changed here.
        /// </summary>
        private CustomGrouping _grouping;
        private SewerItemType _type;

        public CustomGrouping Grouping => _grouping;

        public CustomGroupingForm(SewerItemType type)
        {
            // Started before InitializeComponent, so collecting the columns runs alongside the
            // designer setup and the time until the form is shown.
            _fieldsLoadingTask = Task.Run(() => InitAvailableGroupByItems());

            _type = type;

            InitializeComponent();

            Title = Translation.Txt(CLASS_NAME, "CustomGrpFormTitle", "Custom grouping");
            FormBorderStyle = FormBorderStyle.Sizable;
            ControlBox = false;
            MovingEnabled = true;
            Text = "";
            Shown += OnFormShown;

        }

        private void InitAvailableGroupByItems()
        {
            ReadBasicItems();
            ReadInspectionItems();
            AddWorkPosItems();
        }

        /// <summary>
        /// Edit columns come first. A base object column whose bound column is already listed only
        /// marks that item visible; otherwise it is added with the flags false, true. For example,
        /// edit columns A and B with grid columns B and C give A, B marked visible, and a new C.
        /// </summary>
        private void ReadBasicItems()
        {
            var fieldsInfo = FormBase.ActiveForm.GetEditColumns();

            foreach (var item in fieldsInfo)
            {
                _availableItems.Add(new GroupByItem(item, false, false));
            }

            foreach (var column in FormBase.ActiveForm.Model.BaseObjectColumns)
            {
                var existingItem = _availableItems.FirstOrDefault(item => item.BoundColumn == column.BoundColumn);
                if (existingItem != null)
                {
                    existingItem.IsVisibleOnGrid = true;
                }
                else
                {
                    _availableItems.Add(new GroupByItem(column, false, true));
                }
            }
        }

        private void ReadInspectionItems()
        {
            // Node objects use the node inspection view, and every other base object type uses the
            // other view.
            var inspectionView = FormBase.ActiveForm.Model.BaseObjectType == SewerItemType.Node ? "detail_n_inspection" : "detail_s_inspection";
            var inspectionTemplateFields = FormBase.ActiveForm.Model.Template.Views.FirstOrDefault(view => view.Name == inspectionView).ToColumnInfo(FormBase.ActiveForm.Model.Template);

            // Only these inspection fields can be grouped on; the view's other columns are
            // skipped.
            var supportedInspColumns = new List<string>
            {
                "INS_StartDate",
                "INS_Operator_REF|OP_Key",
                "INS_InspectionDir"
            };

            foreach (var item in inspectionTemplateFields.Where(col => supportedInspColumns.Contains(col.BoundColumn)))
            {
                // Inspection items are the only ones built with the first flag set.
                _availableItems.Add(new GroupByItem(item, true, false));
            }
        }

        /// <summary>
        /// Adds five fixed work position fields, each of object type JOBPOS, read through a
        /// reference, not visible on the grid and with a translated caption.
        /// </summary>
        private void AddWorkPosItems()
        {
            _availableItems.Add(new GroupByItem()
            {
                BoundColumn = "POS_GAEBStatus",
                DataType = typeof(string),
                IsVisibleOnGrid = false,
                ObjectType = "JOBPOS",
                ValueFromReference = true,
                Caption = Translation.Txt(CLASS_NAME, "GroupByItem_GAEBStatus", "Rehab Status"),
            });

            _availableItems.Add(new GroupByItem()
            {
                BoundColumn = "V_POS_InvoiceName",
                DataType = typeof(string),
                IsVisibleOnGrid = false,
                ObjectType = "JOBPOS",
                ValueFromReference = true,
                Caption = Translation.Txt(CLASS_NAME, "GroupByItem_Invoice", "Rehab Invoice"),
            });

            _availableItems.Add(new GroupByItem()
            {
                BoundColumn = "POS_WorkGroup_REF",
                DataType = typeof(string),
                IsVisibleOnGrid = false,
                ObjectType = "JOBPOS",
                ValueFromReference = true,
                Caption = Translation.Txt(CLASS_NAME, "GroupByItem_Group", "Rehab Group"),
            });

            _availableItems.Add(new GroupByItem()
            {
                BoundColumn = "POS_WorkProc_REF",
                DataType = typeof(string),
                IsVisibleOnGrid = false,
                ObjectType = "JOBPOS",
                ValueFromReference = true,
                Caption = Translation.Txt(CLASS_NAME, "GroupByItem_Process", "Rehab Process"),
            });

            _availableItems.Add(new GroupByItem()
            {
                BoundColumn = "POS_ItemNo",
                DataType = typeof(string),
                IsVisibleOnGrid = false,
                ObjectType = "JOBPOS",
                ValueFromReference = true,
                Caption = Translation.Txt(CLASS_NAME, "GroupByItem_ItemNo", "Rehab Number"),
            });
        }

        private async Task InitializeGrid()
        {
            // Everything below reads _availableItems, so it must wait for the loading task;
            // awaiting rather than blocking keeps the form responsive meanwhile.
            await _fieldsLoadingTask;

            gridGroupByColumns.DataSource = _groupByColumns;
            gridGroupByColumns.ClickCellButton += OnClickCellButton;
            gridGroupByColumns.CellChange += OnCellChange;

            // Hides the item's other properties so that only the bound column and the delete
            // button are visible.
            var band = gridGroupByColumns.DisplayLayout.Bands[0];
            band.Columns["ObjectType"].Hidden = true;
            band.Columns["Caption"].Hidden = true;
            band.Columns["IsVisibleOnGrid"].Hidden = true;
            band.Columns["ValueFromReference"].Hidden = true;
            band.Columns["DataType"].Hidden = true;
            band.Columns["Xml_DataType"].Hidden = true;

            var boundColumnColumn = band.Columns["BoundColumn"];
            boundColumnColumn.Header.Caption = Translation.Txt(CLASS_NAME, "GridColColumn", "Column");

            // Unbound column that exists only to show a delete button in each row.
            var deleteColumn = band.Columns.Add(DELETE_COLUMN);
            var dataValue = gridGroupByColumns.DisplayLayout.ValueLists.Add();
            // Drop-down entries are sorted by caption, store the bound column as their data value
            // and display text such as Rehab Status (POS_GAEBStatus).
            foreach (var item in _availableItems.OrderBy(item => item.Caption))
            {
                dataValue.ValueListItems.Add(item.BoundColumn, item.Caption + " (" + item.BoundColumn + ")");
            }

            boundColumnColumn.ValueList = dataValue;
            boundColumnColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            
            deleteColumn.CellButtonAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("Delete");
            deleteColumn.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            deleteColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            deleteColumn.Width = 20;
            deleteColumn.MaxWidth = 20;
            deleteColumn.MinWidth = 20;
            deleteColumn.Header.Caption = "";

            // Enabled last, once the list and the drop-down exist.
            btnAddGroupCol.Enabled = true;
            cmdOk.Enabled = true;
        }

        private void ReadGroupByColumns()
        {
            _grouping = CustomGrouping.Read();
            foreach (var groupByItem in _grouping[_type]) _groupByColumns.Add(groupByItem);
        }

        private async void OnFormShown(object sender, EventArgs e)
        {
            // Order matters: _grouping must be set before OK is enabled at the end of
            // InitializeGrid, because OnOkClick writes into it.
            ReadGroupByColumns();
            await InitializeGrid();
        }

        private void OnAddGroupColumn(object sender, EventArgs e)
        {
            // Adds the first available item as a starting row; the user then picks the wanted
            // column from its drop-down, and OnCellChange turns that choice into the matching
            // item.
            _groupByColumns.Add(_availableItems[0]);
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Replaces only this type's entry and then saves the whole grouping; the button's OK
            // dialog result lets the caller read Grouping afterwards.
            _grouping[_type] = _groupByColumns.ToList();
            CustomGrouping.Save(_grouping);
            Close();
        }

        private void OnClickCellButton(object sender, CellEventArgs e)
        {
            // Only the delete column has cell buttons that should act.
            if (e.Cell.Column.Key != DELETE_COLUMN)
            {
                return;
            }

            var item = e.Cell.Row.ListObject as GroupByItem;
            _groupByColumns.Remove(item);
        }

        private void OnCellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key != "BoundColumn")
            {
                return;
            }

            // Uses the row index as the position in _groupByColumns, because the grid shows that
            // list.
            var cellIndex = e.Cell.Row.Index;
            // The choice is read from the drop-down's selected item, since this event fires while
            // the user is still editing the cell.
            var selectedItem = ((ValueList)e.Cell.ValueListResolved).SelectedItem as ValueListItem;

            // Swaps in the available item with the chosen bound column, so the row then carries
            // that item's caption, data type and flags.
            _groupByColumns[cellIndex] = _availableItems.FirstOrDefault(col => col.BoundColumn == selectedItem.DataValue.ToString());
        }

    }
}
