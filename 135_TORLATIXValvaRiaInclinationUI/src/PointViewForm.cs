/*
 * Shows the raw points of one measurement in a grid inside a dialog and lets the user drop points
 * from it. The constructor keeps the measurement and optional parent, builds the designer
 * controls, then sets the title, adds the Delete and Multiple Action buttons and binds the grid to
 * the measurement's raw data with all rows selected. Multiple Action switches the grid's
 * multiple-action column on or off, and ticking cells in it enables Delete. Delete asks the
 * measurement to ignore the ticked points, removes their rows and sets DataModified so the caller
 * can tell the data changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    public partial class PointViewForm : Form
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt lookup in this form, together with an entry
        /// name and an English fallback.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.UI.PointViewForm";
        private readonly ILogger _logger = Logger.Get<PointViewForm>(VXComponent.INCL);

        private readonly ToolTip _tooltip = new ToolTip();
        private readonly Form _parentForm;

        private readonly ValvaRiaMeasurement _measurement;
        /// <summary>
        /// Set by InitializeForm and then reused as the window title, the value column caption and
        /// the message box caption, so InitializeForm must run before SetupGrid.
        /// </summary>
        private string _measurementName;

        private UltraGrid Grid => this.actionGrid.Grid;
        private ActionButtonsControl ActionPanel => this.actionGrid.ActionPanel;

        // IMPLEMENTATION

        public PointViewForm(ValvaRiaMeasurement measurement, Form parentForm = null)
        {
            _parentForm = parentForm;
            _measurement = measurement;
            InitializeComponent();
            // The tooltip is not placed in the designer's components container, so it is disposed
            // here together with the form.
            Disposed += (sender, args) => _tooltip.Dispose();
            // In the designer there is no measurement to show, so the setup that reads it is
            // skipped.
            if (DesignMode) return;
            InitializeForm();
            InitializeCommands();
            SetupGrid();
            AcceptButton = this.btnOK;
        }

        public bool DataModified { get; private set;  }

        private void InitializeForm()
        {
            // Maps the measurement type code to a caption, for example "TEM" gives "Temperature",
            // and any code other than "INC" or "TEM" gives "Unknown Data".
            switch (_measurement.MeasurementType)
            {
                case "INC":
                    _measurementName =
                        Translation.Txt(CLASS_NAME, "DataHeaderInc", "Inclination");
                    break;
                case "TEM":
                    _measurementName =
                        Translation.Txt(CLASS_NAME, "DataHeaderTemp", "Temperature");
                    break;
                default:
                    _measurementName =
                        Translation.Txt(CLASS_NAME, "DataHeaderUkn", "Unknown Data");
                    break;
            }

            Icon = VxIconProvider.GetIcon();
            Text = _measurementName;
        }

        private void InitializeCommands()
        {
            var iconOptions = new ItemOptions
            {
                Align = Alignment.Right,
                Size = new Size(24, 24),
                AcceptFocus = false,
                Margin = new Padding(0, 0, 6, 0)
            };

            // Delete starts disabled; OnAfterCellUpdate enables it only once a row is ticked in
            // the multiple-action column.
            var ignoreItem = ActionItem.CreateDeleteItem(
                Translation.Txt(CLASS_NAME, "ContextMenuList_Delete", "Delete"), OnDeleteClick);
            ignoreItem.Options = iconOptions;
            ignoreItem.Enabled = false;
            ActionPanel.Add(ignoreItem);

            var multipleColItem = ActionItem.CreateMultipleItem(
                Translation.Txt(CLASS_NAME, "contextMenuList_MultipleAction",
                    "Multiple Action"), OnMultipleActionClick);
            multipleColItem.Options = iconOptions;
            ActionPanel.Add(multipleColItem);
        }

        private void SetupGrid()
        {
            _tooltip.SetToolTip(Grid, Translation.Txt(CLASS_NAME, "GridToolTip",
                "Press CTRL+A to select all rows, press CTRL+C to copy selected rows to clipboard"));
            Grid.AfterCellUpdate += OnAfterCellUpdate;
            Grid.KeyDown += OnGridKeyDown;
            // Columns exist only after binding, so the caption loop below must follow this
            // assignment.
            Grid.DataSource = _measurement.MeasurementRAW;
            Grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
            Grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            Grid.DisplayLayout.Override.AllowMultiCellOperations = AllowMultiCellOperation.Copy;
            // Only the sample number, distance and value columns stay visible, in that order;
            // every other column key is hidden.
            foreach (var column in Grid.DisplayLayout.Bands[0].Columns)
                switch (column.Key)
                {
                    case "SortOrder":
                        column.Header.Caption =
                            Translation.Txt(CLASS_NAME, "columnSampleNr", "Sample");
                        column.Header.VisiblePosition = 0;
                        break;
                    case "DistanceRAW":
                        column.Header.Caption =
                            Translation.Txt(CLASS_NAME, "columnDistance", "Distance");
                        column.Header.VisiblePosition = 1;
                        break;
                    case "MeasurementRAW":
                        column.Header.Caption =
                           _measurementName;
                        column.Header.VisiblePosition = 2;
                        break;
                    default:
                        column.Hidden = true;
                        break;
                }

            GridSelectAllRows();
        }

        private void GridSelectAllRows()
        {
            // Clearing first keeps the selection from holding rows twice when Ctrl+A is pressed
            // again.
            Grid.Selected.Rows.Clear();
            Grid.Selected.Rows.AddRange(
                Grid.Rows.All.Cast<UltraGridRow>().ToArray());
        }

        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
                GridSelectAllRows();
        }

        private void OnMultipleActionClick()
        {
            // Flips the button state and shows or hides the tick column to match; when it is
            // turned off, Delete is disabled because no ticks are visible.
            ActionPanel["ACTION_MULTIPLE"].Checked = !ActionPanel["ACTION_MULTIPLE"].Checked;
            Grid.SwitchMultipleActionColumn(ActionPanel["ACTION_MULTIPLE"].Checked);
            if (!ActionPanel["ACTION_MULTIPLE"].Checked)
                ActionPanel["ACTION_DEL"].Enabled = false;
        }


        private void OnDeleteClick()
        {
            var list = Grid.GetMultipleSelected<MeasurementPoint>();
            // Confirmation is asked only when every row is ticked, for example 5 ticked of 5 rows
            // prompts and answering No aborts, while 3 of 5 deletes at once.
            if (list.Count == Grid.Rows.Count && VXMessageBox.Show(
                    Translation.Txt(CLASS_NAME, "AllSelectedMsg",
                        "Are you sure you want to delete all data?"),
                    _measurementName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk) != DialogResult.Yes)
                return;
            try
            {
                // Grid rows are removed only when the measurement reports that it ignored the
                // points, so the grid and the data stay in step; Delete(false) removes each row
                // without the grid's own prompt.
                if (_measurement.IgnorePoints(list))
                {
                    DataModified = true;
                    Grid.Rows.GetFilteredInNonGroupByRows()
                        .Where(row => (bool)row.Cells["MultipleAction"].Value)
                        .ForEach(row => row.Delete(false));
                }
            }
            catch (Exception e1)
            {
                // Any failure while ignoring points or removing rows is logged, and the user is
                // told to reopen the window because the grid may no longer match the data.
                _logger.Exception(e1);
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "DeletePointsFailed",
                    "Failed to delete marked data. Please reopen measurement window."));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Centering waits for the load, after the base handler, so the form's final size is
            // used against the parent.
            this.CenterForm( _parentForm);
        }

        private void OnAfterCellUpdate(object sender, CellEventArgs e)
        {
            // Only edits in the tick column change whether Delete is enabled.
            if (e.Cell.Column.Key == "MultipleAction")
                ActionPanel["ACTION_DEL"].Enabled = Grid.IsAnyMultipleSelection();
        }
    }
}
