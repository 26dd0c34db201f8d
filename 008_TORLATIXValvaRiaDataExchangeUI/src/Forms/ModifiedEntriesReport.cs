/*
 * Shows a reviewable list of export items held by a ModifiedEntriesReportViewModel and lets the
 * user filter, select and adjust them before confirming. The tabs, search box and type combo each
 * push their current values into the view model's ApplyFilter, and RefreshGrid then rebuilds every
 * grid row from GetFilteredItems. Each row keeps its AssetExportItem in Tag, so checkbox clicks
 * and row colouring act on the view model's own objects. Selection, mark-unmodified and reset
 * actions change those items through the view model and rebuild the grid. Export and Cancel close
 * the dialog with OK or Cancel, and the CSV button hands the current column captions to the view
 * model.
 */
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.UI.ViewModels;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.UIExtensions;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>
    /// ModifiedEntriesReport (Export Review)
    /// </summary>
    public partial class ModifiedEntriesReport : Form
    {
        /// <summary>
        /// Holds the data behind every grid row and filter; the constructors replace null with an
        /// empty view model, but the ViewModel setter stores whatever it is given.
        /// </summary>
        private ModifiedEntriesReportViewModel _viewModel;

        /// <summary>
        /// Translated type-filter captions, filled by InitializeTranslations and compared against
        /// the combo text in GetTypeFilterByText; they are null until that method runs.
        /// </summary>
        private string _typeAllText;
        private string _typeSectionsText;
        private string _typeLateralsText;
        private string _typeNodesText;


        /// <summary>
        /// Used as the key scope for every Translation lookup and passed along with each
        /// SetTextRanorex and SetTipRanorex call.
        /// </summary>
        private static readonly string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Forms.ModifiedEntriesReport";
        /// <summary>
        /// Gets or sets the view model
        /// </summary>
        public ModifiedEntriesReportViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                // Replacing the view model rebuilds the grid straight away; no filter is
                // re-applied here, so the rows reflect the new view model's current filter state.
                _viewModel = value;
                RefreshUI();
            }
        }


        /// <summary>
        /// Initializes a new instance of the ModifiedEntriesReport class
        /// </summary>
        public ModifiedEntriesReport()
        {
            _viewModel = new ModifiedEntriesReportViewModel();
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ModifiedEntriesReport class
        /// </summary>
        /// <param name="viewModel">The view model to display</param>
        public ModifiedEntriesReport(ModifiedEntriesReportViewModel viewModel)
        {
            // InitializeComponent must run before the calls below, since they touch the designer
            // controls. Translations are applied before event handlers are attached, so filling
            // the type combo does not trigger filtering during construction.
            _viewModel = viewModel ?? new ModifiedEntriesReportViewModel();
            InitializeComponent();
            Icon = global::ValvaRia.SharedResources.Resources.ConvertImageToIcon(global::ValvaRia.SharedResources.Resources.Icon16x16("valvaria_vx"));

            InitializeTranslations();
            InitializeEventHandlers();
            RefreshUI();
        }


        private void InitializeEventHandlers()
        {
            _btnCancel.Click += CancelButton_Click;
            _btnExport.Click += ExportButton_Click;

            _tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
            _cmbTypeFilter.SelectedIndexChanged += TypeFilterCombo_SelectedIndexChanged;
            _searchBox.TextChanged += SearchBox_TextChanged;

            _btnReset.Click += ResetButton_Click;
            _btnMarkUnmodified.Click += MarkUnmodifiedButton_Click;

            _cbxSelectAll.CheckedChanged += SelectAllCheckbox_CheckedChanged;

            _gridView.CellContentClick += GridView_CellContentClick;
            _gridView.CellFormatting += GridView_CellFormatting;
        }

        /// <summary>
        /// Public, so it can run again after construction; once handlers are attached, restoring
        /// the combo selection below raises SelectedIndexChanged and re-filters the grid.
        /// </summary>
        public void InitializeTranslations()
        {
            this.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "formTitle", "Export Review - Modified Entries Report");

            _tabAll.SetTextRanorex(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tabAll", "All"), CLASS_NAME, "tabAll");
            _tabUnmodified.SetTextRanorex(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tabUnmodified", "Unmodified"), CLASS_NAME, "tabUnmodified");
            _tabModified.SetTextRanorex(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tabModified", "Modified"), CLASS_NAME, "tabModified");
            _tabModifiedGeom.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "tabModifiedGeom", "Modified (Geometry preserved)");
            _tabNew.SetTextRanorex(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tabNew", "New"), CLASS_NAME, "tabNew");

            _lblSearch.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblSearch", "Search:");
            _lblType.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblType", "Type:");

            // Clearing the items drops the current selection, so the index is saved first and
            // restored afterwards.
            int selectedTypeIndex = _cmbTypeFilter.SelectedIndex;
            _cmbTypeFilter.Items.Clear();

            _typeAllText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "typeAll", "All Types");
            _typeSectionsText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "typeSections", "Sections");
            _typeLateralsText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "typeLaterals", "Laterals");
            _typeNodesText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "typeNodes", "Nodes");

            // Insertion order is All, Sections, Laterals, Nodes, which differs from the designer
            // list; this is harmless because the filter is resolved from the caption text, not
            // from the index.
            _cmbTypeFilter.Items.Add(_typeAllText);
            _cmbTypeFilter.Items.Add(_typeSectionsText);
            _cmbTypeFilter.Items.Add(_typeLateralsText);
            _cmbTypeFilter.Items.Add(_typeNodesText);

            // An out-of-range or missing selection falls back to the first entry. For example, -1
            // from a freshly built combo becomes 0, while a saved 2 is kept because four items
            // exist.
            _cmbTypeFilter.SelectedIndex = selectedTypeIndex >= 0 && selectedTypeIndex < _cmbTypeFilter.Items.Count
                ? selectedTypeIndex : 0;

            _cbxSelectAll.SetTextRanorex(TORLATIX.Core.Translation.Txt(CLASS_NAME, "chkSelectAll", "Select All"), CLASS_NAME, "chkSelectAll");
            _btnMarkUnmodified.SetTextRanorex(TORLATIX.Core.Translation.Txt(CLASS_NAME, "btnMarkUnmodified", "Mark as Unmodified"), CLASS_NAME, "btnMarkUnmodified");
            _btnCsvExport.SetTipRanorex(TORLATIX.Core.Translation.Tip(CLASS_NAME, "btnCsvExport", "Export to CSV"), CLASS_NAME, "btnCsvExport");

            _btnReset.SetTipRanorex(TORLATIX.Core.Translation.Tip(CLASS_NAME, "btnReset", "Reset"), CLASS_NAME, "btnReset");

            if (colSelected != null)
                colSelected.HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colSelected", "☑");
            if (colRemarks != null)
                colRemarks.HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colRemarks", "Remarks");
            if (colName != null)
                colName.HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colName", "Name");
            if (colType != null)
                colType.HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colType", "Type");
            if (colStatus != null)
                colStatus.HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colStatus", "Status");
            if (colAction != null)
                colAction.HeaderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colAction", "Action");
        }

        #region UI Update Methods

        private void RefreshUI()
        {
            UpdateSummary();
            RefreshGrid();
        }

        private void UpdateSummary()
        {
            var summary = _viewModel.GetSummary();

            if (summary.ContainsKey(AssetStatus.Unmodified))
                _ = summary[AssetStatus.Unmodified];

            if (summary.ContainsKey(AssetStatus.Modified))
                _ = summary[AssetStatus.Modified];

            if (summary.ContainsKey(AssetStatus.ModifiedGeometryPreserved))
                _ = summary[AssetStatus.ModifiedGeometryPreserved];

            if (summary.ContainsKey(AssetStatus.New))
                _ = summary[AssetStatus.New];
        }

        /// <summary>
        /// Rebuilds all rows from scratch on every call, so any checkbox state shown must already
        /// be stored on the items.
        /// </summary>
        private void RefreshGrid()
        {
            // Suspend layout updates while populating the grid
            _gridView.SuspendLayout();

            // Clear existing rows
            _gridView.Rows.Clear();

            // Get filtered items
            var filteredItems = _viewModel.GetFilteredItems();

            // Check if there are no items to display
            if (filteredItems.Count == 0)
            {
                // The empty case still resumes layout and invalidates, so rows cleared above
                // disappear from the screen.
                _gridView.ResumeLayout();
                _gridView.Invalidate();
                return;
            }

            // Populate the grid with filtered items
            foreach (var item in filteredItems)
            {
                // Cell indexes 0 to 5 follow the designer column order: colSelected, colName,
                // colType, colStatus, colRemarks, colAction.
                var rowIndex = _gridView.Rows.Add();
                var row = _gridView.Rows[rowIndex];

                // Map item properties to grid columns
                row.Cells[0].Value = item.IsSelected;                      // Selected checkbox
                row.Cells[1].Value = item.Name ?? string.Empty;           // Name
                row.Cells[2].Value = item.Type ?? string.Empty;           // Type
                row.Cells[3].Value = item.StatusDisplay ?? string.Empty;  // Status
                row.Cells[4].Value = item.Remarks ?? string.Empty;        // Remarks
                row.Cells[5].Value = item.ActionDisplay ?? string.Empty;  // Action

                // Store the actual item as the row's tag for reference
                row.Tag = item;
            }

            // Resume layout and refresh the grid
            _gridView.ResumeLayout(true);
            _gridView.Invalidate();
            _gridView.Update();
        }

        #endregion

        #region Event Handlers

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            AssetStatus? statusFilter = null;

            // Tab index 0 (All), or any index outside 1 to 4, leaves the status filter null.
            switch (_tabControl.SelectedIndex)
            {
                case 1: // Unmodified
                    statusFilter = AssetStatus.Unmodified;
                    break;
                case 2: // Modified
                    statusFilter = AssetStatus.Modified;
                    break;
                case 3: // Modified (Geometry preserved)
                    statusFilter = AssetStatus.ModifiedGeometryPreserved;
                    break;
                case 4: // New
                    statusFilter = AssetStatus.New;
                    break;
            }

            // This overload also carries the status chosen by the tab; the search and type
            // handlers below call an overload without a status.
            _viewModel.ApplyFilter(statusFilter, _searchBox.Text, GetTypeFilterByText(_cmbTypeFilter.Text));
            RefreshGrid();
        }

        private void SearchBox_TextChanged(object sender, EventArgs e)
        {
            _viewModel.ApplyFilter(_searchBox.Text, GetTypeFilterByText(_cmbTypeFilter.Text));
            RefreshGrid();
        }

        private void TypeFilterCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _viewModel.ApplyFilter(_searchBox.Text, GetTypeFilterByText(_cmbTypeFilter.Text));
            RefreshGrid();
        }

        private void SelectAllCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilding the grid is what makes every visible checkbox show the new selection
            // state.
            _viewModel.SelectAll(_cbxSelectAll.Checked);
            RefreshGrid();
        }

        private void MarkUnmodifiedButton_Click(object sender, EventArgs e)
        {
            // The selection comes from the items' IsSelected flags in the view model, not from the
            // grid's highlighted rows.
            var selectedItems = _viewModel.GetSelectedItems();
            _viewModel.MarkAsUnmodified(selectedItems);
            RefreshGrid();
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            var selectedItems = _viewModel.GetSelectedItems();
            _viewModel.ResetToOriginal(selectedItems);
            RefreshGrid();
        }

        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Handle checkbox clicks
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                var row = _gridView.Rows[e.RowIndex];
                var item = row.Tag as AssetExportItem;

                if (item != null)
                {
                    // The item is flipped first and the cell is then written from it, so the model
                    // and the grid stay in step.
                    item.IsSelected = !item.IsSelected;
                    row.Cells[0].Value = item.IsSelected;
                }
            }
        }

        /// <summary>
        /// Runs for each cell that is painted, so the row colour follows the item's current Status
        /// and UseOriginalData without a rebuild.
        /// </summary>
        private void GridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            var row = _gridView.Rows[e.RowIndex];
            var item = row.Tag as AssetExportItem;

            if (item == null)
                return;

            // Set row color based on status
            var color = Color.White;

            // A status not listed here keeps the white default.
            switch (item.Status)
            {
                case AssetStatus.Unmodified:
                    color = Color.LightGreen;
                    break;
                case AssetStatus.Modified:
                    color = Color.LightGoldenrodYellow;
                    break;
                case AssetStatus.ModifiedGeometryPreserved:
                    color = Color.LightYellow;
                    break;
                case AssetStatus.New:
                    color = Color.LightBlue;
                    break;
            }

            // If using original data, show in gray
            if (item.UseOriginalData && item.Status != AssetStatus.Unmodified)
            {
                color = Color.LightGray;
            }

            _gridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = color;
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            // The caller reads DialogResult after the dialog closes; OK marks the review as
            // confirmed.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Matches the translated captions stored by InitializeTranslations, so it keeps working
        /// after the combo is reordered or translated. For example, the text "Laterals" gives
        /// AssetType.Lateral, and any unmatched text, including text checked while the captions are
        /// still null, gives AssetType.All.
        /// </summary>
        private AssetType GetTypeFilterByText(string typeText)
        {
            if (typeText == _typeAllText)
                return AssetType.All;
            else if (typeText == _typeSectionsText)
                return AssetType.Section;
            else if (typeText == _typeLateralsText)
                return AssetType.Lateral;
            else if (typeText == _typeNodesText)
                return AssetType.Node;
            else
                return AssetType.All;
        }

        private void OnBtnCsvExport_Click(object sender, EventArgs e)
        {
            // Keys are the item property names that RefreshGrid also reads, and values are the
            // current, possibly translated, column captions; the selection column is not included.
            var exportColumnHeaders = new Dictionary<string, string>
            {
                { "Name", colName.HeaderText },
                { "Type", colType.HeaderText },
                { "StatusDisplay", colStatus.HeaderText },
                { "Remarks", colRemarks.HeaderText },
                { "ActionDisplay", colAction.HeaderText }
            };

            ViewModel.ExportToCsv(exportColumnHeaders);
        }

        #endregion
    }
}
