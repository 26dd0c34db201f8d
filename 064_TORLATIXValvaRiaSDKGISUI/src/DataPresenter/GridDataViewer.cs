/*
 * Binds GIS layer data to an UltraGrid, letting the user pick a layer and a filter, or show an
 * explicit list of objects in "show selected" mode. Assigning DataProvider builds the service,
 * fills both combos and adds the action buttons. Every rebind then follows the same order: release
 * the old list, assign the new data source, hide or show columns, then attach lookup editors. The
 * grid colours each row by view-model type and its row selector by worst validation severity.
 * Action buttons either raise this control's events with the active row's object or act directly
 * through the provider's connector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS.UI.FormServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using static TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter.VxGridDataProvider;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter
{
    public partial class GridDataViewer : UserControl
    {
        /// <summary>
        /// Source of layer lists and layer rows; SetupContols and the combo handlers dereference it
        /// without a null check.
        /// </summary>
        private VxGridDataProvider _dataProvider;
        /// <summary>
        /// At most one validation dialog is kept open; it is reset to null when the dialog closes,
        /// so the next request creates a new one.
        /// </summary>
        private GisObjectValidationResultDialog _validationDialog;
        private GridDataViewerService _service;
        /// <summary>
        /// Editors created for lookup columns, held so they can be disposed when the grid is
        /// rebound or the control is disposed.
        /// </summary>
        private readonly List<UltraCombo> _lookupCombos = new List<UltraCombo>();

        /// <summary>
        /// A null event (no subscriber) makes the matching click handler return early and hides its
        /// button when the control loads.
        /// </summary>
        public event EventHandler<IGisObject> OnZoomToShapeClick;
        public event EventHandler<IGisObject> OnCenterOnShapeClick;
        public event EventHandler<IGisObject> OnFlashShapeClick;
        public event EventHandler OnShowSelectedClick;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VxGridDataProvider DataProvider
        {
            get => _dataProvider;
            // Translations must already be set, because the service and SetupContols read it; the
            // two-argument constructor assigns it first for that reason. Assigning null keeps the
            // previous service and controls.
            set
            {
                _dataProvider = value;

                if (_dataProvider != null)
                {
                    _service = new GridDataViewerService(_dataProvider, Translations);
                    SetupContols();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridDataViewerTranslations Translations { get; set; }

        /// <summary>
        /// Mirrors the checked state of the SHOW_SELECTED button, kept in step by ShowObjects,
        /// ShowSelectedClick and the layer combo handler.
        /// </summary>
        public bool ShowSelected { get; private set; }

        public GridDataViewer()
        {
            InitializeComponent();
        }

        public GridDataViewer(VxGridDataProvider dataProvider, GridDataViewerTranslations translations)
        {
            InitializeComponent();
            Translations = translations;
            DataProvider = dataProvider;
        }

        private void SetupContols()
        {
            // The filter combo is filled first because binding the layer combo raises its
            // value-changed handler, which casts the filter combo's SelectedValue to Filter;
            // during SetFilterCombo the layer combo has no value yet, so the filter handler does
            // nothing.
            SetFilterCombo();
            SetAvailableLayersCombo();

            _actionButtonsControl.Add(ActionItem.CreateCenterShapeItem(Translations.CenterOnShapeButton, CenterOnShapeClick));
            _actionButtonsControl.Add(ActionItem.CreateZoomToShapetItem(Translations.ZoomToShapeButton, ZoomToShapeClick));
            _actionButtonsControl.Add(ActionItem.CreateFlashShapeItem(Translations.FlashShapeButton, FlashShapeClick));
            _actionButtonsControl.Add(ActionItem.CreateShowInVxItem(Translations.ShowInVxButton, ShowInVxClick));
            _actionButtonsControl.Add(ActionItem.CreateShowSelectedItem(Translations.FilterSelectionButton, ShowSelectedClick));
            _actionButtonsControl.Add(ActionItem.CreateShowAllColumnsItem(Translations.ShowAllColumns, ShowAllColumnsClick));

            lblSelectLayer.Text = Translations.LayerLabel;
            lblFilterData.Text = Translations.ShowLabel;
        }

        private void UpdateButtonsVisibility()
        {
            // Runs from Load, so only handlers attached before the control loads make these
            // buttons visible; Show in Vx and Show all columns are not touched here.
            _actionButtonsControl["ZOOM"].Visible = OnZoomToShapeClick != null;
            _actionButtonsControl["CENTER"].Visible = OnCenterOnShapeClick != null;
            _actionButtonsControl["FLASH"].Visible = OnFlashShapeClick != null;
            _actionButtonsControl["SHOW_SELECTED"].Visible = OnShowSelectedClick != null;
        }

        private void SetAvailableLayersCombo()
        {
            _selectedLayerCombo.DisplayMember = nameof(AvailableLayerItem.LayerCaption);
            _selectedLayerCombo.ValueMember = nameof(AvailableLayerItem.LayerName);
            var availableLayers = _dataProvider.GetAvailableLayers();
            // Captions are translated in place on the provider's list before binding, so the combo
            // displays the translated LayerCaption while its value stays LayerName.
            _service.ApplyLayerTranslations(availableLayers);
            _selectedLayerCombo.DataSource = availableLayers;
        }

        public void ShowObjects(List<IGisObject> items)
        {
            // Clearing the layer selection raises the layer handler, which finds a null value and
            // unbinds the grid without touching ShowSelected; the flag is set to true only
            // afterwards.
            _selectedLayerCombo.SelectedItem = null;

            ReleaseOldDataSource();
            ShowSelected = _actionButtonsControl["SHOW_SELECTED"].Checked = true;

            // An empty list leaves the grid unbound rather than bound to an empty typed list, so
            // columns and lookups are not rebuilt.
            if (items.Count == 0)
            {
                grid.DataSource = null;
                return;
            }

            grid.DataSource = _service.CreateTypedList(items);
            UpdateColumnsVisibility();
            AddLookupsForColumns();
        }

        private void SetFilterCombo()
        {
            // Keys are Filter values and texts are translations, so the handlers can cast
            // SelectedValue straight to Filter.
            var values = new List<KeyValuePair<Filter, string>>
            {
                new KeyValuePair<Filter, string>(Filter.ShowAll, Translations.ShowAllOption),
                new KeyValuePair<Filter, string>(Filter.WithShape, Translations.WithShapeOption),
                new KeyValuePair<Filter, string>(Filter.WithoutShape, Translations.WithoutShapeOption),
                new KeyValuePair<Filter, string>(Filter.WithError, Translations.WithErrorOption),
                new KeyValuePair<Filter, string>(Filter.WithWarning, Translations.WithWarningOption)
            };
            _filterCombo.DisplayMember = "Value";
            _filterCombo.ValueMember = "Key";
            _filterCombo.DataSource = values;
        }

        private void ShowInVxClick()
        {
            var gridItem = GetSelectedGisObject();

            if (gridItem == null)
            {
                return;
            }

            // Unlike the other actions this needs no subscriber; it sends the selected object
            // through the provider's connector.
            _dataProvider.VxConnector.SendSelectEntityMessage(gridItem);
        }

        private void FlashShapeClick()
        {
            if (OnFlashShapeClick == null)
            {
                return;
            }

            var gridItem = GetSelectedGisObject();

            if (gridItem == null)
            {
                return;
            }

            OnFlashShapeClick(this, gridItem);
        }

        private void ZoomToShapeClick()
        {
            if (OnZoomToShapeClick == null)
            {
                return;
            }

            var gridItem = GetSelectedGisObject();

            if (gridItem == null)
            {
                return;
            }

            OnZoomToShapeClick(this, gridItem);
        }

        private void CenterOnShapeClick()
        {
            if (OnCenterOnShapeClick == null)
            {
                return;
            }

            var gridItem = GetSelectedGisObject();

            if (gridItem == null)
            {
                return;
            }

            OnCenterOnShapeClick(this, gridItem);
        }

        private void ShowSelectedClick()
        {
            if (OnShowSelectedClick == null)
            {
                return;
            }

            // The button has already toggled its Checked state when this runs, so the new state is
            // read back from it.
            ShowSelected = _actionButtonsControl["SHOW_SELECTED"].Checked;

            if (ShowSelected)
            {
                // Checked: subscribers are expected to call ShowObjects with their selection.
                OnShowSelectedClick(this, new EventArgs());
            }
            else
            {
                // Unchecked: returns to normal layer browsing by forcing that fixed layer name
                // back into the combo.
                ShowLayer("ValvaRia_Sections");
            }
        }

        private void ShowAllColumnsClick()
        {
            UpdateColumnsVisibility();
        }

        private IGisObject GetSelectedGisObject()
        {
            // Covers both no active row and a row whose list object is not a view model; the user
            // gets a message and callers receive null.
            if (!(grid.ActiveRow?.ListObject is IGridViewModel item))
            {
                MessageBox.Show(Translations.SelectRowFirstMessage);
                return null;
            }

            return item.GetGisObject();
        }

        public void ShowLayer(string layerName)
        {
            // The combo is rebound only when its data does not contain the requested layer, so the
            // provider's list of layers is fetched again.
            if (!(_selectedLayerCombo.DataSource is List<AvailableLayerItem> availableLayers) ||
                !availableLayers.Any(x => x.LayerName == layerName))
            {
                // In this case only reload the datasource
                SetAvailableLayersCombo();
            }

            // Setting a value that matches no item clears the selection, so assigning the layer
            // name next always raises SelectedValueChanged and reloads the grid, even when that
            // layer was already selected.
            _selectedLayerCombo.SelectedValue = string.Empty;
            _selectedLayerCombo.SelectedValue = layerName;
        }

        private void SelectedLayerCombo_ValueChanged(object sender, EventArgs e)
        {
            ReleaseOldDataSource();

            if (_selectedLayerCombo.SelectedValue == null)
            {
                grid.DataSource = null;
                return;
            }

            // Choosing a layer leaves "show selected" mode and unchecks its button.
            if (ShowSelected)
            {
                ShowSelected = _actionButtonsControl["SHOW_SELECTED"].Checked = false;
            }

            // Rows come from the provider for the chosen layer name and current filter; column
            // visibility and lookups are recomputed because the bands change with each new list.
            grid.DataSource = _dataProvider.GetLayerData((string)_selectedLayerCombo.SelectedValue,
                (Filter)_filterCombo.SelectedValue);
            UpdateColumnsVisibility();
            AddLookupsForColumns();
        }

        private void FilterCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            // Without a selected layer (unbound or in "show selected" mode) a filter change does
            // nothing.
            if (_selectedLayerCombo.SelectedValue != null)
            {
                ReleaseOldDataSource();
                grid.DataSource = _dataProvider.GetLayerData((string)_selectedLayerCombo.SelectedValue,
                    (Filter)_filterCombo.SelectedValue);
                UpdateColumnsVisibility();
                AddLookupsForColumns();
            }
        }

        private void ReleaseOldDataSource()
        {
            // The grid is detached before the list is cleared so it does not handle the emptied
            // list; any list bound to the grid is treated as owned by this control and emptied on
            // rebind and on dispose.
            if (grid.DataSource != null && grid.DataSource is System.Collections.IList oldList)
            {
                grid.DataSource = null;
                oldList.Clear();
            }
        }

        private void Grid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Find the right item & ignore first row
            var item = e.Row.ListObject as IGridViewModel;
            // Rows whose list object is not a view model keep the default look and get no selector
            // colour.
            if (item == null) return;

            // Color the Row by type
            if (item is SectionViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(214, 255, 218); // Green
                // Section rows also render their URL cell as a link, so section view models are
                // expected to expose a column keyed URL.
                e.Row.Cells["URL"].Style = ColumnStyle.URL;
            }
            else if (item is SectionInspectionViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(214, 255, 218); // Green
            }
            else if (item is SectionObservationViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(214, 255, 218); // Green
            }
            else if (item is NodeViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(150, 211, 255); // Blue
            }
            else if (item is NodeInspectionViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(150, 211, 255); // Blue
            }
            else if (item is NodeObservationViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(150, 211, 255); // Blue
            }
            else if (item is NodePartViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(150, 211, 255); // Blue
            }
            else if (item is WorkOrderViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(255, 253, 196); // Yellow
            }
            else if (item is RemediationViewModel)
            {
                e.Row.Appearance.BackColor = Color.FromArgb(255, 210, 170); // Orange
            }

            // Applied after the back colour so each row shows both its type colour and its
            // validation state.
            UpdateRowSelector(e.Row, item);
        }

        /// <summary>
        /// Recolours the selector before an edited row is committed, so a changed validation state
        /// shows at once.
        /// </summary>
        /// <summary>
        /// A right click activates the row under the pointer and opens the action menu for it.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            var row = grid.RowFromPoint(e.Location);
            // Clicking empty grid space leaves the current active row unchanged, yet the menu is
            // still assigned.
            if (row != null) grid.ActiveRow = row;
            _actionButtonsControl.AssignContextMenu(grid);
        }

        private void Grid_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            // Find the right item & ignore first row
            var item = e.Row.ListObject as IGridViewModel;
            // Refreshes the selector before commit so an edited row shows its new validation state
            // at once.
            if (item == null) return;

            UpdateRowSelector(e.Row, item);
        }

        // Highlight the row selector header based on the errors, warnings & infos
        private void UpdateRowSelector(UltraGridRow row, IGridViewModel item)
        {
            // Severity is checked from most to least serious, so a row with one error and several
            // warnings gets the red selector.
            if (item.ValidationResult.Any(x => x.Severity == Severity.Error))
            {
                row.RowSelectorAppearance.BackColor = Color.FromArgb(255, 75, 56);
            }
            else if (item.ValidationResult.Any(x => x.Severity == Severity.Warning))
            {
                row.RowSelectorAppearance.BackColor = Color.FromArgb(253, 255, 198);
            }
            else if (item.ValidationResult.Any(x => x.Severity == Severity.Info))
            {
                row.RowSelectorAppearance.BackColor = Color.White;
            }
            else
            {
                // With no results the selector falls back to the grid's default selector colour,
                // undoing any earlier highlight.
                row.RowSelectorAppearance.BackColor =
                    grid.DisplayLayout.Override.RowSelectorAppearance.BackColor;
            }
        }

        private void CloseValidationDialog()
        {
            if (_validationDialog != null)
            {
                // Closing raises FormClosed, whose handler disposes the dialog and clears the
                // field.
                _validationDialog.Close();
            }
        }

        private void ShowValidationDialog(IGridViewModel gridItem)
        {
            var isNewValidationDialog = false;

            if (_validationDialog == null)
            {
                _validationDialog = new GisObjectValidationResultDialog();
                _validationDialog.Text = Translations.ValidationDialogText;
                _validationDialog.FormClosed += (s, e) =>
                {
                    _validationDialog.Dispose();
                    _validationDialog = null;
                };

                isNewValidationDialog = true;
            }

            // An existing dialog just gets a new model; only a newly created one needs Show.
            var model = _service.PrepareValidationModel(gridItem);

            _validationDialog.SetModel(model);

            if (isNewValidationDialog)
            {
                // Because the new dialog has been created, at first it must be shown
                _validationDialog.Show();
            }
        }

        private void Grid_AfterRowActivate(object sender, EventArgs e)
        {
            // Row activation only refreshes a dialog that is already open; it never opens one.
            if (_validationDialog == null)
            {
                return;
            }

            // ActiveRow is dereferenced directly, relying on activation having produced a row.
            if (grid.ActiveRow.ListObject is IGridViewModel item)
            {
                ShowValidationDialog(item);
            }
        }

        private void GridDataViewer_Load(object sender, EventArgs e)
        {
            UpdateButtonsVisibility();
        }

        private void UpdateColumnsVisibility()
        {
            var showAllActionItem = _actionButtonsControl["SHOW_ALL_COLUMNS"];
            // True means "hide": with Show all columns unchecked, or the button missing, ordinary
            // columns are hidden.
            var showColumnsVisibility = showAllActionItem == null || !showAllActionItem.Checked;

            foreach (var band in grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    var descriptor = (GridViewModelPropertyDescriptor)column.PropertyDescriptor;

                    // Child lists, template columns and dynamic columns keep their visibility, so
                    // by default only those are shown; checking Show all columns unhides the rest.
                    if (descriptor.IsChildrenList ||
                        descriptor.IsDefinedInTemplate ||
                        descriptor.IsDynamic)
                        continue;

                    column.Hidden = showColumnsVisibility;
                }
            }
        }

        private void AddLookupsForColumns()
        {
            // Old editors are disposed only after the new ones are attached, so no column is left
            // pointing at a disposed editor during the rebuild.
            var oldLookupCombos = _lookupCombos.ToList();
            _lookupCombos.Clear();

            foreach (var band in grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    var descriptor = (GridViewModelPropertyDescriptor)column.PropertyDescriptor;

                    if (descriptor.IsChildrenList)
                        continue;

                    // Display the lookup value instead of the edit value
                    if (descriptor.Lookup != null)
                    {
                        AttachLookupToColumn(column, descriptor.Lookup);
                    }

                    // The format is set for every non-list column, including ones without a
                    // lookup.
                    column.Format = descriptor.DisplayFormat;
                }
            }

            foreach (var oldCombo in oldLookupCombos)
            {
                oldCombo.Dispose();
            }
        }

        private void AttachLookupToColumn(UltraGridColumn column, List<KeyValuePair<string, string>> lookup)
        {
            // The lookup's Key is the stored value and its Value is the text shown in the cell.
            var combo = new UltraCombo
            {
                DataSource = lookup,
                ValueMember = "Key",
                DisplayMember = "Value"
            };

            _lookupCombos.Add(combo);
            column.EditorComponent = combo;
        }

        protected override void Dispose(bool disposing)
        {
            // Runs before the disposing check, so the bound list is emptied on either dispose
            // path.
            ReleaseOldDataSource();

            if (disposing)
            {
                // Editors still attached to columns are disposed here because nothing else owns
                // them.
                foreach (var combo in _lookupCombos)
                {
                    combo.Dispose();
                }
                _lookupCombos.Clear();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
