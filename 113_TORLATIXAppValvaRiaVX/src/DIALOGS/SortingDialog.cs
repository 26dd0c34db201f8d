/*
 * Lets the user build an ordered list of sort levels, each a field plus a direction, in a grid
 * bound to the model's Sorts list, and then runs that sort through the logic layer. The
 * constructor restores the last used levels from common configuration, builds the UI, binds the
 * grid and starts a one-shot timer. The timer adds an empty level if none were restored.
 * gridSorting_InitializeLayout fills the drop-down lists for the field and order columns. Adding a
 * level (by button, or by Tab/Return on the last Order cell), editing one or removing one
 * re-evaluates whether Sort is enabled. Sort runs the levels under a loading box, stores them back
 * to configuration and spreads a modification message.
 */
#region

using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UltraGrid = Infragistics.Win.UltraWinGrid.UltraGrid;
using UltraGridRow = Infragistics.Win.UltraWinGrid.UltraGridRow;

#endregion

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    ///   Dialog for the sorting of the loaded data
    /// </summary>
    public class SortingDialog : DialogBase
    {
        #region Constants

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.SortingDialog";
        /// <summary>
        /// Keys of the grid value lists, created once in gridSorting_InitializeLayout and attached
        /// to the Field and Order columns.
        /// </summary>
        private const string VALUE_LIST_SEARCH = "ColumnList";
        private const string VALUE_LIST_ORDER = "SortTypeList";

        /// <summary>
        /// Grid column keys used by the designer layout; InitializeTranslations also matches them
        /// against untranslated header captions.
        /// </summary>
        private const string COLUMN_FIELD = "Field";
        private const string COLUMN_ORDER = "Order";
        private const string COLUMN_ACTIONS = "Actions";
        #endregion

        #region Members

        /// <summary>
        ///   Reference to the logic layer
        /// </summary>
        private readonly Sorting m_sorting;

        /// <summary>
        ///   Sort model binding to the control
        /// </summary>
        private readonly SortingModel m_sortingModel;

        /// <summary>
        ///   Timer for optimal focus behaviour
        /// </summary>
        private Timer m_timerFocus;

        /// <summary>
        ///   Flag, if the dialog has been disposed or not
        /// </summary>
        private bool m_isDisposed;

        private IContainer components;
        private UltraGrid gridSorting;
        private Panel panelTopControls;
        private Panel panelBottomControl;
        private TORLATIX.Core.UI.ButtonBase btnAddSortLevel;
        private TORLATIX.Core.UI.ButtonBase cmdSort;

        #endregion

        #region Construction

        /// <summary>
        ///   Constructor
        /// </summary>
        public SortingDialog()
        {
            // RestoreSettings runs before the grid exists, so it only fills the model; SortColumns
            // receives its database columns only later, in gridSorting_InitializeLayout.
            m_sorting = new Sorting();
            m_sortingModel = new SortingModel();
            RestoreSettings();
            InitializeComponent();
            // Binding comes after InitializeComponent so the designer band with the three column
            // keys is already in place; restored sort items appear as rows here.
            gridSorting.SetDataBinding(m_sortingModel.Sorts, null, true);
            InitializeTranslations();

            btnAddSortLevel.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
            // Inherited dialog buttons not used here are hidden; cmdSort sits at the position the
            // designer gives cmdOpenFile.
            cmdOpenFile.Visible = false;

            // Stays disabled until ValidateSaveButtonState finds at least one row and no row with
            // an empty Field cell.
            cmdSort.Enabled = false;
            cmdSort.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("SearchAndReplace");

            cmdOk.Visible =false;
            cmdDelete.Visible = false;
            cmdHelp.Visible = false;
            cmdSave.Visible = false;

            // A 100 ms timer defers the first-row setup until the dialog is shown and the grid can
            // take focus; its tick switches the timer off, so it runs once.
            m_timerFocus = new Timer();
            m_timerFocus.Tick += TimerFocus_Tick;
            m_timerFocus.Interval = 100;
            m_timerFocus.Enabled = true;
        }

        /// <summary>
        /// With no restored levels, adds an empty level, which focuses its Field cell in edit mode;
        /// in every case it recomputes the Sort button state before stopping the timer.
        /// </summary>
        private void TimerFocus_Tick(object sender, EventArgs args)
        {
            if (m_sortingModel.Sorts.Count == 0)
            {
                btnAddSortLevel_Click(null, null);
            }

            ValidateSaveButtonState();

            m_timerFocus.Enabled = false;
           
        }
        #endregion

        #region UI Events

        /// <summary>
        ///   Close dialog when cancel button is clicked
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private
            void cmdCancel_Click(
                object sender,
                EventArgs e
            )
        {
            Close();
        }

        /// <summary>
        ///   Invoked when add button is clicked
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void btnAddSortLevel_Click(object sender, EventArgs e)
        {
            // The new item is appended to Sorts, and ReloadData makes the grid show it as the last
            // row, which FocusFirstCellOfTheNewRow relies on.
            m_sortingModel.Sorts.Add(new SortItem());
            gridSorting.Rows.Refresh(RefreshRow.ReloadData);
            FocusFirstCellOfTheNewRow();
            ValidateSaveButtonState();
        }

        /// <summary>
        ///   Focus the first cell of the currently new
        ///   inserted row in the grid.
        /// </summary>
        private void FocusFirstCellOfTheNewRow()
        {
            // Rows.Last() needs at least one row; callers invoke this right after adding one.
            gridSorting.ActiveCell = gridSorting.Rows.Last().Cells[COLUMN_FIELD];
            gridSorting.Focus();
            gridSorting.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }

        /// <summary>
        ///   Invoked when the user clicks on a cell button in the grid.
        /// </summary>
        private void gridSorting_ClickCellButton(object sender, CellEventArgs e)
        {
            // Only the Actions column is a button column, holding the delete icon; clicks on other
            // cells are ignored.
            if (e.Cell.Column.Key != COLUMN_ACTIONS) { return; }

            RemoveSortLevel();
            ValidateSaveButtonState();
        }

        /// <summary>
        ///   Remove selected rows, or else the active row, from the sort grid
        /// </summary>
        private void RemoveSortLevel()
        {
            // Selected rows take precedence over the active row. The selection is copied with
            // ToList before deleting so the loop does not enumerate a collection it changes.
            // Delete(false) removes rows without a confirmation prompt.
            if (gridSorting.Selected.Rows.Count > 0)
            {
                foreach (var row in gridSorting.Selected.Rows.All.Cast<UltraGridRow>().ToList())
                {
                    row.Delete(false);
                }

                gridSorting.Rows.Refresh(RefreshRow.ReloadData);
            }
            else if (gridSorting.ActiveRow != null)
            {
                gridSorting.ActiveRow.Delete(false);
                gridSorting.Rows.Refresh(RefreshRow.ReloadData);
            }
        }

        /// <summary>
        ///   Return the displayable list of valid search columns
        /// </summary>
        /// <returns>valitd search colums</returns>
        private IEnumerable<SearchColumn> GetColumns()
        {
            // Keeps every column of tables whose name does not end in "INSP". For tables that do,
            // it drops columns ending in "_REF" or "_FK". For example, table X_INSP keeps A_NAME
            // but drops A_FK.
            return
                (from t in m_sorting.LoadColumns(true, false)
                    where (!t.TableName.EndsWith("INSP")) || (t.TableName.EndsWith("INSP") && !(t.BoundColumn.EndsWith("_REF") || t.BoundColumn.EndsWith("_FK")))
                    select t).ToList();
        }

        /// <summary>
        ///   Invoked when the grid searching has been initialized.
        ///   In this case fill the value list of the first mask with the database columns.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void gridSorting_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Columns[COLUMN_ACTIONS].CellButtonAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("Delete");

            // The Exists checks keep a repeated layout initialization from adding the lists again
            // or appending the columns to SortColumns twice. Each item stores BoundColumn as its
            // value and shows DisplayText.
            if (e.Layout.ValueLists.Exists(VALUE_LIST_SEARCH) == false)
            {
                var valueList = e.Layout.ValueLists.Add(VALUE_LIST_SEARCH);
                m_sortingModel.SortColumns.AddRange(GetColumns());

                foreach (var column in m_sortingModel.SortColumns)
                {
                    valueList.ValueListItems.Add(column.BoundColumn, column.DisplayText);
                }
            }

            if (e.Layout.ValueLists.Exists(VALUE_LIST_ORDER) == false)
            {
                var valueList = e.Layout.ValueLists.Add(VALUE_LIST_ORDER);
                // The Order cell stores "ascending" or "descending" while the grid shows the
                // translated captions.
                valueList.ValueListItems.Add("ascending", Translation.Txt(CLASS_NAME, "AscendingSortCaption", "A to Z"));
                valueList.ValueListItems.Add("descending", Translation.Txt(CLASS_NAME, "DescendingSortCaption", "Z to A"));
            }

            e.Layout.Bands[0].Columns[COLUMN_FIELD].ValueList = e.Layout.ValueLists[VALUE_LIST_SEARCH];
            e.Layout.Bands[0].Columns[COLUMN_ORDER].ValueList = e.Layout.ValueLists[VALUE_LIST_ORDER];
        }

        /// <summary>
        ///   Changed a cell in a grid row.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event sargs</param>
        private void gridSorting_CellChange(object sender, CellEventArgs e)
        {
            const string valueListKey = COLUMN_FIELD; // The valuelist uses the same key as the column. So use the key of the column.

            if (e.Cell.Column.Key != valueListKey)
            {
                return;
            }

            // While the user types into the DropDownValidate cell the editor value can be invalid;
            // that case is treated as no value.
            var value = e.Cell.EditorResolved.IsValid ? e.Cell.EditorResolved.Value : null;
            var valueListColumn = GetSearchFieldColumn(value);

            // An empty field cell, or text typed into it that matches no known column, disables
            // the sort button.
            if (valueListColumn == null)
            {
                cmdSort.Enabled = false;
                return;
            }

            // A valid field here does not settle the state, because other rows may still have an
            // empty Field cell.
            ValidateSaveButtonState();
        }

        /// <summary>
        ///   Return the search column that belongs to a given search field value.
        /// </summary>
        /// <param name="searchFieldValue">the current search field value</param>
        /// <returns>the search column or null if the search field value could not be found</returns>
        private SearchColumn GetSearchFieldColumn(object searchFieldValue)
        {
            if (searchFieldValue == null) { return null; }

            // Expects BoundColumn to be unique in SortColumns, since SingleOrDefault throws when
            // two entries match.
            return m_sortingModel.SortColumns.SingleOrDefault(f => f.BoundColumn == searchFieldValue.ToString());
        }

        /// <summary>
        ///   Initialize ALL translations
        /// </summary>
        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Sort");
            foreach (var column in gridSorting.DisplayLayout.Bands[0].Columns)
            {
                // Matching on captions works because untranslated captions equal the column keys.
                // The Actions header is left as it is.
                switch (column.Header.Caption)
                {
                    case COLUMN_FIELD:
                        column.Header.Caption = Translation.Txt(CLASS_NAME, "OrderFieldCaption", COLUMN_FIELD);
                        break;

                    case COLUMN_ORDER:
                        column.Header.Caption = Translation.Txt(CLASS_NAME, "OrderCaption", COLUMN_ORDER);
                        break;

                    case COLUMN_ACTIONS:
                        break;
                }
            }

            gridSorting.Text = Translation.Txt(CLASS_NAME, "GridTitle", "Sorting");
            cmdSort.Text = Translation.Txt(CLASS_NAME, "SortButtonCaption", "Sort");
        }

        #endregion

        #region Funktionen

        /// <summary>
        ///   Validates the save button state.
        /// </summary>
        private void ValidateSaveButtonState()
        {
            // Starts enabled and is switched off on an empty grid or on any row whose Field text
            // is empty. For example, rows "NAME" and "" give disabled. The Order cell is not
            // checked.
            cmdSort.Enabled = true;

            if (gridSorting.Rows.Any() == false)
            {
                cmdSort.Enabled = false;
                return;
            }
            if (gridSorting.Rows.Any(item => string.IsNullOrEmpty(item.Cells[COLUMN_FIELD].Text)))
            {
                cmdSort.Enabled = false;
            }
        }

        #endregion

        #region Event dispatching
        /// <summary>
        /// Wired by the designer and unwired in Dispose; it performs nothing.
        /// </summary>
        private void gridSorting_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // no operation
        }
        #endregion

        #region Key handling

        /// <summary>
        ///   Invoked when the user pressed a key.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void gridSorting_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Tab or Return without Shift, pressed while the active cell is the last row's
            // Order cell, adds a new level. Marking the key handled stops the grid from also
            // moving focus.
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return)
            {
                return;
            }

            if (e.Shift)
            {
                return;
            }

            var lastRow = gridSorting.Rows.LastOrDefault();
            if (lastRow == null) { return; }
            // Picks the Order cell of the last row by its column key, not by its position.
            var lastCell = lastRow.Cells.All.Cast<UltraGridCell>().LastOrDefault(c => c.Column.Key == COLUMN_ORDER);
            if (lastCell == null) { return; }

            if (lastCell != gridSorting.ActiveCell) { return; }

            btnAddSortLevel_Click(null, null);
            e.Handled = true;
        }

        #endregion

        private void cmdSort_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block closes the loading box even if the sort throws; settings are
                // saved only after Sort returns.
                TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Show(this, null, 0);

                // The model supplies the levels in executable form and the logic layer performs
                // the sort.
                var toExecute = m_sortingModel.GetSortingToExecute();
                m_sorting.Sort(toExecute);

                SaveSettings();

                Messaging.SpreadMessage(null, Messages.ModificationDoneWarning);
            }
            finally
            {
                TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Close(false);
            }
        }

        private void SaveSettings()
        {
            // Flattens the levels into alternating field and order parts. For example, (A,
            // ascending) and (B, descending) become "A|ascending|B|descending".
            var allSortings = string.Join("|", m_sortingModel.Sorts.Select(t => t.Field + "|" + t.Order));

            // Stored for all users under the key that RestoreSettings reads.
            TORLATIXCommon.Application.Configuration.SetCommon("LastUsedSorting", ConfigControl.AllUser, allSortings);
        }

        private void RestoreSettings()
        {
            var allSortings = TORLATIXCommon.Application.Configuration.GetFirstCommonString("LastUsedSorting", "");

            if (string.IsNullOrEmpty(allSortings))
            {
                return;
            }

            // Reads the pairs written by SaveSettings: "A|ascending|B|descending" splits into four
            // parts, and stepping by two yields two items.
            var splittedFields = allSortings.Split(new[] { '|' });

            for(int i = 0; i < splittedFields.Length; i = i+2)
            {
                var sItem = new SortItem { Field = splittedFields[i], Order = splittedFields[i+1] };
                // Links each restored field to its SearchColumn by BoundColumn, or to null when
                // none matches.
                sItem.SortFieldColumn = m_sortingModel.SortColumns.SingleOrDefault(t => t.BoundColumn == sItem.Field);
                m_sortingModel.Sorts.Add(sItem);
            }

        }


        /// <summary>
        /// The flag makes a second call return at once. On explicit disposal it unwires every
        /// handler the designer attached, plus the timer tick, before disposing the grid and the
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
            {
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                cmdCancel.Click -= cmdCancel_Click;
                gridSorting.InitializeLayout -= gridSorting_InitializeLayout;
                gridSorting.CellChange -= gridSorting_CellChange;
                gridSorting.ClickCellButton -= gridSorting_ClickCellButton;
                gridSorting.BeforeCellDeactivate -= gridSorting_BeforeCellDeactivate;
                gridSorting.KeyDown -= gridSorting_KeyDown;
                btnAddSortLevel.Click -= btnAddSortLevel_Click;
                cmdSort.Click -= cmdSort_Click;

                m_timerFocus.Tick -= TimerFocus_Tick;
                
                gridSorting.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Designer layout. The Field column accepts typed text validated against its list, Order
        /// allows picking only, and Actions is a fixed 20 px button column. cmdSort is added to the
        /// bottom panel, and the grid's layout events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COLUMN_FIELD);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COLUMN_ORDER);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COLUMN_ACTIONS, 0);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.gridSorting = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panelTopControls = new System.Windows.Forms.Panel();
            this.panelBottomControl = new System.Windows.Forms.Panel();
            this.btnAddSortLevel = new TORLATIX.Core.UI.ButtonBase();
            this.cmdSort = new TORLATIX.Core.UI.ButtonBase();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSorting)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(755, 4);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(551, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(653, 4);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cmdSort);
            this.panelBottom.Size = new System.Drawing.Size(859, 50);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSort, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.btnAddSortLevel);
            this.panelContent.Controls.Add(this.panelBottomControl);
            this.panelContent.Controls.Add(this.panelTopControls);
            this.panelContent.Controls.Add(this.gridSorting);
            this.panelContent.Location = new System.Drawing.Point(0, 10);
            this.panelContent.Size = new System.Drawing.Size(859, 358);
            // 
            // gridSorting
            // 
            this.gridSorting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSorting.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
            ultraGridColumn1.Width = 433;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn2.Width = 378;
            ultraGridColumn3.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn3.Header.Caption = "";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.MaxWidth = 20;
            ultraGridColumn3.MinWidth = 20;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn3.Width = 20;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.gridSorting.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridSorting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gridSorting.Location = new System.Drawing.Point(3, 18);
            this.gridSorting.Name = "gridSorting";
            this.gridSorting.Size = new System.Drawing.Size(852, 237);
            this.gridSorting.TabIndex = 1;
            this.gridSorting.Text = "gridSortingConditions";
            this.gridSorting.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridSorting_InitializeLayout);
            this.gridSorting.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridSorting_CellChange);
            this.gridSorting.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridSorting_ClickCellButton);
            this.gridSorting.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.gridSorting_BeforeCellDeactivate);
            this.gridSorting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridSorting_KeyDown);
            // 
            // panelTopControls
            // 
            this.panelTopControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopControls.Location = new System.Drawing.Point(0, 0);
            this.panelTopControls.Name = "panelTopControls";
            this.panelTopControls.Size = new System.Drawing.Size(859, 15);
            this.panelTopControls.TabIndex = 3;
            this.panelTopControls.Visible = false;
            // 
            // panelBottomControl
            // 
            this.panelBottomControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottomControl.Location = new System.Drawing.Point(3, 314);
            this.panelBottomControl.Name = "panelBottomControl";
            this.panelBottomControl.Size = new System.Drawing.Size(852, 38);
            this.panelBottomControl.TabIndex = 4;
            // 
            // btnAddSortLevel
            // 
            this.btnAddSortLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAddSortLevel.Appearance = appearance1;
            this.btnAddSortLevel.ImageSize = new System.Drawing.Size(32, 32);
            this.btnAddSortLevel.Location = new System.Drawing.Point(807, 260);
            this.btnAddSortLevel.Name = "btnAddSortLevel";
            this.btnAddSortLevel.Size = new System.Drawing.Size(48, 48);
            this.btnAddSortLevel.TabIndex = 5;
            this.btnAddSortLevel.TooltipText = "";
            this.btnAddSortLevel.TooltipTitle = "";
            this.btnAddSortLevel.Click += new System.EventHandler(this.btnAddSortLevel_Click);
            // 
            // cmdSort
            // 
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdSort.Appearance = appearance2;
            this.cmdSort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmdSort.ImageAlign = Infragistics.Win.HAlign.Default;
            this.cmdSort.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdSort.Location = new System.Drawing.Point(2, 4);
            this.cmdSort.Name = "cmdSort";
            this.cmdSort.Size = new System.Drawing.Size(100, 44);
            this.cmdSort.TabIndex = 6;
            this.cmdSort.Text = "Sort";
            this.cmdSort.TooltipText = "";
            this.cmdSort.TooltipTitle = "";
            this.cmdSort.Click += new System.EventHandler(this.cmdSort_Click);
            // 
            // SortingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 418);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(665, 457);
            this.Name = "SortingDialog";
            this.Text = "SortingDialog";
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSorting)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
