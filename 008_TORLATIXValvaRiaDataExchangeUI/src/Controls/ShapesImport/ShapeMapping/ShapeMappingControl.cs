/*
 * A WinForms user control for mapping shape-layer fields onto ValvaRia fields, with a type,
 * default value, restriction and import conversions per mapped field. Load builds a
 * ShapeMappingPresenter over Model. The presenter hands a view model back through Show, which
 * binds it to bindingSourceViewModel and subscribes to its change events; those events rebind the
 * list boxes and the grid. Button handlers forward to the presenter, then recompute which buttons
 * are enabled from the list selections, the grid selection and the presenter's HasChange flag. The
 * grid's display layout is saved as bytes with each mapping and reloaded when the mapping type or
 * mapping file changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.Database.Model;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle;
using Convert = TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Convert;
using CoreResources = TORLATIX.Core.UI.Properties.Resources;
 
namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    public partial class ShapeMappingControl : UserControl, IShapeMappingView
    {
        /// <summary>
        /// Scope key passed as the first argument to every Translation.Txt lookup in this control.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesMapping.ShapeMappingControl";

        /// <summary>
        /// Created in Load, and only when Model is set.
        /// </summary>
        private ShapeMappingPresenter _presenter;
        /// <summary>
        /// Assigned only in Show, so it stays null until the presenter has called Show.
        /// </summary>
        private ShapeMappingViewModel _viewModel;
        /// <summary>
        /// Set on the first Dispose call so later calls return at once.
        /// </summary>
        private bool m_isDisposed;

        /// <summary>
        /// Template helper handed to the presenter in Load; it must be assigned before the Load
        /// event fires.
        /// </summary>
        public ShapeImportTemplateHelper Model { get; set; }

        /// <summary>
        /// Read once per instance; both the New and the Clone dialogs use these three texts.
        /// </summary>
        private readonly string NewMappingFileInputBox_text   = Translation.Txt(CLASS_NAME, "NewMappingFileInputBox_text", "Provide name for new mapping file");
        private readonly string NewMappingFileInputBox_Title  = Translation.Txt(CLASS_NAME, "NewMappingFileInputBox_Title", "New mapping");
        private readonly string NewMappingFileInputBox_Prompt = Translation.Txt(CLASS_NAME, "NewMappingFileInputBox_Prompt", "Mapping file name: ");

        /// <summary>
        /// Suffixes of VxColumnName that disable the convert button; the match is a case-sensitive
        /// EndsWith, so "NODE_PK" and "StartDate" match but "NODE_pk" does not.
        /// </summary>
        private readonly string[] _disallowedConversionColumnsPostfix = new[] { "_WKT", "_PK", "_FK", "_REF", "_Type", "_Control", "_Deleted", "_SortOrder", "Date", "Time" };

        /// <summary>
        /// Designer setup runs first, then PrepareControls replaces the designer's button texts and
        /// labels with translated ones.
        /// </summary>
        public ShapeMappingControl()
        {
            InitializeComponent();
            PrepareControls();
        }

        /// <summary>
        /// Makes the six buttons icon-only: the text is cleared, the label moves into a translated
        /// tooltip, and an image is set. Group boxes, labels and the check box get translated
        /// captions.
        /// </summary>
        private void PrepareControls()
        {
            btnAdd.Text = null;
            btnAdd.SetTooltip(Translation.Txt(CLASS_NAME, "btnAdd", "Add >"));
            btnAdd.Appearance.Image = CoreResources.icon_general_go_to_last_32x32;

            btnRemove.Text = null;
            btnRemove.SetTooltip(Translation.Txt(CLASS_NAME, "btnRemove", "< Remove"));
            btnRemove.Appearance.Image = CoreResources.icon_general_go_to_first_32x32;

            btnClear.Text = null;
            btnClear.SetTooltip(Translation.Txt(CLASS_NAME, "btnClear", "Clear"));
            btnClear.Appearance.Image = CoreResources.general_cancel_32x32;

            btnSave.Text = null;
            btnSave.SetTooltip(Translation.Txt(CLASS_NAME, "btnSave", "Save"));
            btnSave.Appearance.Image = CoreResources.general_save_32x32;

            btnNewMappingFile.Text = null;
            btnNewMappingFile.SetTooltip(Translation.Txt(CLASS_NAME, "btnNewMappingFile", "New"));
            btnNewMappingFile.Appearance.Image = CoreResources.general_add_32x32;

            btnCloneMappingFile.Text = null;
            btnCloneMappingFile.SetTooltip(Translation.Txt(CLASS_NAME, "btnCloneMappingFile", "Clone"));
            btnCloneMappingFile.Appearance.Image = CoreResources.general_copy_32x32;

            gbAvailableFields.Text = Translation.Txt(CLASS_NAME, "gbAvailableFields", "Available Fields");
            gbFieldMapping.Text = Translation.Txt(CLASS_NAME, "gbFieldMapping", "Field Mapping");
            lblValvaRiaFields.Text = Translation.Txt(CLASS_NAME, "lblValvaRiaFields", "ValvaRia Fields");
            lblLayerFields.Text = Translation.Txt(CLASS_NAME, "lblLayerFields", "Layer Fields");
            lbType.Text = Translation.Txt(CLASS_NAME, "lbType", "Type");
            lblMappingFile.Text = Translation.Txt(CLASS_NAME, "lblMappingFile_Text", "Mapping file:");
            lblInputFile.Text = Translation.Txt(CLASS_NAME, "lblInputFile_Text", "Input file:");
            lblMappingContext.Text = Translation.Txt(CLASS_NAME, "lblMappingContext_Text", "Base context:");
            cbShowMappedFields.Text = Translation.Txt(CLASS_NAME, "cbShowMappedFields_Text", "Show mapped fields");
        }

        /// <summary>
        /// Without Model, the control is left unbound. _viewModel is read right after
        /// SetDefaultValues, so the presenter must have called Show by then.
        /// </summary>
        private void ShapeMappingControl_Load(object sender, EventArgs e)
        {
            if (Model == null) return;

            _presenter = new ShapeMappingPresenter(this, Model);
            _presenter.SetDefaultValues();

            mappedGridView.DataSource = _viewModel.ActiveMappedFieldSource;
            UpdateMapperGridViewColumns();
        }

        /// <summary>
        /// Hides, captions and styles columns of the bound MappedField list by key, so the bound
        /// type must expose every key named here. It is rerun after each rebinding and after a
        /// layout load, and it does nothing while the grid has no data source.
        /// </summary>
        private void UpdateMapperGridViewColumns()
        {
            if (mappedGridView.DataSource == null) return;

            mappedGridView.DisplayLayout.Bands[0].Columns["VxColumnName"].Hidden = true;
            mappedGridView.DisplayLayout.Bands[0].Columns["VxColumn"].Hidden     = true;

            mappedGridView.DisplayLayout.Bands[0].Columns["VxColumnCaption"].Header.Caption = Translation.Txt(CLASS_NAME, "mappedGridView_VxColumnName", "VX field");
            mappedGridView.DisplayLayout.Bands[0].Columns["MapColumnName"].Header.Caption    = Translation.Txt(CLASS_NAME, "mappedGridView_MapColumnName", "Mapped field");
            mappedGridView.DisplayLayout.Bands[0].Columns["DefaultValue"].Header.Caption     = Translation.Txt(CLASS_NAME, "mappedGridView_DefaultValue", "Default value");
            mappedGridView.DisplayLayout.Bands[0].Columns["SelectedType"].Header.Caption     = Translation.Txt(CLASS_NAME, "mappedGridView_SelectedType", "Type");
            mappedGridView.DisplayLayout.Bands[0].Columns["MapRestrictions"].Header.Caption  = Translation.Txt(CLASS_NAME, "mappedGridView_MapRestrictions", "Restrictions");

            // A fresh restrictions value list is built on every call and replaces the previous
            // one.
            mappedGridView.DisplayLayout.Bands[0].Columns["MapRestrictions"].ValueList = PrepareRestrictionsValueList();
            mappedGridView.DisplayLayout.Bands[0].Columns["MapRestrictions"].Style     = ColumnStyle.DropDownList;

            // The Exists check keeps repeated calls from adding a second unbound column under the
            // same key.
            if (!mappedGridView.DisplayLayout.Bands[0].Columns.Exists("ConvertButton"))
            {
                UltraGridColumn col = mappedGridView.DisplayLayout.Bands[0].Columns.Add("ConvertButton", string.Empty);
                col.Width                 = 20;
                col.Style                 = ColumnStyle.Button;
                col.ButtonDisplayStyle    = ButtonDisplayStyle.Always;
            }
            // The convert button stays hidden unless the ShapeConversion module subscription
            // is valid, and this is checked again on every call.
            mappedGridView.DisplayLayout.Bands[0].Columns["ConvertButton"].Hidden = !ValvaRiaCommon.Application.Environment.CheckSubscriptionValid(Net.Enums.Modules.ShapeConversion);
        }

        /// <summary>
        /// Pairs each MapRestrictions value with its display text; None shows as a single space, so
        /// an unrestricted cell looks empty.
        /// </summary>
        private IValueList PrepareRestrictionsValueList()
        {
            ValueList vl = new ValueList();
            vl.ValueListItems.Add(MapRestrictions.None, " ");
            vl.ValueListItems.Add(MapRestrictions.ImportOnly, Translation.Txt(CLASS_NAME, "mappedGridView_MapRestrictionsImportOnly", "Import only"));
            vl.ValueListItems.Add(MapRestrictions.ExportOnly, Translation.Txt(CLASS_NAME, "mappedGridView_MapRestrictionsExportOnly", "Export only"));
            return vl;
        }

        /// <summary>
        /// The presenter adds the mapping. The list box selections are then copied back into the
        /// view model, because the lists may have changed.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            _presenter.Add();

            UpdateSelectedItems();
            RefreshButtonState();
        }

        /// <summary>
        /// Copies the current list box selections into the view model. The shape field becomes null
        /// when nothing is selected. The ValvaRia field is written only when something is selected,
        /// because unboxing a null item into a KeyValuePair would throw.
        /// </summary>
        private void UpdateSelectedItems()
        {
            _viewModel.SelectedShapeField = lbLayerFields.SelectedItem as string;
            if (lbValvaRiaFields.SelectedItem != null)
            {
                _viewModel.SelectedVxField = (System.Collections.Generic.KeyValuePair<string, string>)lbValvaRiaFields.SelectedItem;
            }
        }

        /// <summary>
        /// The query maps the selected rows to their bound MappedField objects. It is lazy, so it
        /// runs when the presenter enumerates it.
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            var mappedFields = mappedGridView.Selected.Rows.Cast<UltraGridRow>().Select(f => f.ListObject).Cast<MappedField>();
            _presenter.Remove(mappedFields);

            RefreshButtonState();
            UpdateSelectedItems();
        }

        /// <summary>
        /// The current grid layout bytes are saved together with the mapping.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            _presenter.SaveMapping(settings:GetCurrentGridDisplayLayoutSettings());
            RefreshButtonState();
        }

        /// <summary>
        /// Serializes the grid layout into memory. It uses the same PropertyCategories value as
        /// LoadCurrentGridDisplayLayoutFromSettings, so what is written here is what is read back.
        /// </summary>
        private byte[] GetCurrentGridDisplayLayoutSettings()
        {
            MemoryStream stream = new MemoryStream();
            mappedGridView.DisplayLayout.Save(stream, (PropertyCategories)36);
            return stream.ToArray();
        }

        /// <summary>
        /// After clearing, SwitchVxFields repopulates the ValvaRia fields. The grid is then rebound
        /// to the view model's active mapped-field source.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            _presenter.ClearMapping();
            _presenter.SwitchVxFields();

            mappedGridView.DataSource = _viewModel.ActiveMappedFieldSource;

            RefreshButtonState();
        }

        /// <summary>
        /// Both list box handlers only recompute button enablement.
        /// </summary>
        private void LbLayerFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshButtonState();
        }

        private void LbValvaRiaFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshButtonState();
        }

        /// <summary>
        /// Add needs a selection in both lists, Remove needs at least one selected grid row, Save
        /// follows the presenter's HasChange, and Clone needs a selected mapping file.
        /// </summary>
        private void RefreshButtonState()
        {
            btnAdd.Enabled              = lbValvaRiaFields.SelectedIndex != -1 && lbLayerFields.SelectedIndex != -1;
            btnRemove.Enabled           = mappedGridView.Selected.Rows.Count > 0;
            btnSave.Enabled             = _presenter.HasChange;
            btnCloneMappingFile.Enabled = cbxMappingFile.SelectedIndex != -1;
        }

        /// <summary>
        /// Called by the presenter. It binds the view model, sets each combo box's data source and
        /// subscribes to the view model's change events.
        /// </summary>
        public void Show(ShapeMappingViewModel viewModel)
        {
            _viewModel               = viewModel;
            bindingSourceViewModel.DataSource = _viewModel;

            // A new shape file changes both field lists. Both are refilled and rebound, along with
            // the grid, before the columns are set up and the selections are synced.
            _viewModel.SelectedShapeFileHasChanged += (sender, args) =>
            {
                _presenter.FillShapeFields();
                _presenter.FillVxFields();
                lbLayerFields.DataSource = _viewModel.ShapeFieldsToSelect;
                lbValvaRiaFields.DataSource = _viewModel.VxFieldsToSelect;
                mappedGridView.DataSource = _viewModel.ActiveMappedFieldSource;

                UpdateMapperGridViewColumns();

                UpdateSelectedItems();
            };
            cbxInputFile.DataSource = _viewModel.ShapeFiles;

            cbMappingType.DataSource = _viewModel.MappingTablesList;

            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            // The type's value list is registered before the saved layout is loaded, so rows
            // initialized by the rebinding can already pick it up.
            _viewModel.SelectedMappingTypeChanged += (sender, args) =>
            {
                _presenter.SwitchVxFields();
                UpdateDataSources();
                RegisterValueListForSelectedType();
                LoadCurrentGridDisplayLayoutFromSettings();
                RefreshButtonState();
            };

            cbxMappingFile.DataSource = _viewModel.MappingFiles;
            // A different mapping file refills only the ValvaRia fields; the shape field list
            // stays as it is.
            _viewModel.SelectedMappingFileHasChanged += (sender, args) =>
            {
                _presenter.FillVxFields();
                UpdateDataSources();
                LoadCurrentGridDisplayLayoutFromSettings();
            };

            cbxMappingContext.DataSource = _viewModel.MappingContext;
            // Changing the base context marks the mapping dirty directly on the presenter, so Save
            // becomes enabled.
            cbxMappingContext.SelectionChanged += (sender, args) =>
            {
                _presenter.HasChange = true;
                RefreshButtonState();
            };

            _viewModel.DisplayParametersBeforeChange += _viewModel_DisplayParametersBeforeChange;
        }

        /// <summary>
        /// Filter text can change the list contents and drop the current selection, so the
        /// selections are resynced and the buttons refreshed.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_viewModel.ShapeFieldsFilter) || e.PropertyName == nameof(_viewModel.VxFieldsFilter))
            {
                UpdateSelectedItems();
                RefreshButtonState();
            }
        }

        /// <summary>
        /// Rebinds the ValvaRia list and the grid, but not the shape field list, then reapplies the
        /// column setup and resyncs the selections.
        /// </summary>
        private void UpdateDataSources()
        {
            lbValvaRiaFields.DataSource = _viewModel.VxFieldsToSelect;
            mappedGridView.DataSource = _viewModel.ActiveMappedFieldSource;
            UpdateMapperGridViewColumns();

            UpdateSelectedItems();
        }

        /// <summary>
        /// With no stored layout, the current layout stays as it is. After a load, only
        /// DefaultValue can be edited by clicking; a click on any other column selects the row. The
        /// column setup is then reapplied over whatever the loaded layout set.
        /// </summary>
        private void LoadCurrentGridDisplayLayoutFromSettings()
        {
            byte[] settingsData = _presenter.GetGridLayoutSettings();
            if (settingsData == null || settingsData.Length == 0) return;

            MemoryStream stream = new MemoryStream(settingsData);
            mappedGridView.DisplayLayout.Load(stream, (PropertyCategories)36);

            foreach (UltraGridColumn column in mappedGridView.DisplayLayout.Bands[0].Columns)
            {
                if (column.Key == "DefaultValue")
                {
                    column.CellActivation = Activation.AllowEdit;
                    column.CellClickAction = CellClickAction.Edit;
                }
                else
                {
                    column.CellClickAction = CellClickAction.RowSelect;
                }
            }

            UpdateMapperGridViewColumns();
        }

        /// <summary>
        /// Keeps one grid value list per mapping type key, created on first use and reused
        /// afterwards. Nothing is registered for a null type, for a key that already has a list, or
        /// for "SECTION". The list starts with a blank null entry so a type can be cleared, then
        /// adds the presenter's entity types, then the special entries.
        /// </summary>
        private void RegisterValueListForSelectedType()
        {
            if (_viewModel.SelectedMappingType == null || mappedGridView.DisplayLayout.ValueLists.Exists(_viewModel.SelectedMappingType.Key) || _viewModel.SelectedMappingType.Key == "SECTION")
            {
                return;
            }

            ValueList vl = mappedGridView.DisplayLayout.ValueLists.Add(_viewModel.SelectedMappingType.Key);
            vl.ValueListItems.Add(new ValueListItem
            {
                DataValue = null,
                DisplayText = string.Empty
            });
            ValueListItem[] items = _presenter.GetPossibleEntityTypes(_viewModel.SelectedMappingType.Key);

            if (items != null && items.Length > 0)
            {
                vl.ValueListItems.AddRange(items);
            }

            AddSpecialUsDsTypes(vl, "NODE", "NODINSP", "NODENTRY");
            AddSpecialContinousDefectTypes(vl);
        }

        /// <summary>
        /// Adds the upstream and downstream entries only in the Section mapping context, and only
        /// when the selected type key is one of the given table names, e.g. "NODE".
        /// </summary>
        public void AddSpecialUsDsTypes(ValueList valueList, params string[] tableNames)
        {
            if (_viewModel.SelectedMappingContext != GISMappingContext.Section || !tableNames.Contains(_viewModel.SelectedMappingType.Key))
            {
                return;
            }

            valueList.ValueListItems.AddRange(
                  new ValueListItem("SPEC_FROM_NODE", Translation.Txt(CLASS_NAME, "SpecToNodeVl", "Upstream"))
                , new ValueListItem("SPEC_TO_NODE", Translation.Txt(CLASS_NAME, "SpecFromNodeVl", "Downstream"))
            );
        }

        /// <summary>
        /// Only the "SECOBS" and "NODOBS" types get the extra "End" entry.
        /// </summary>
        private void AddSpecialContinousDefectTypes(ValueList valueList)
        {
            if (!new[] { "SECOBS", "NODOBS" }.Contains(_viewModel.SelectedMappingType.Key))
            {
                return;
            }

            valueList.ValueListItems.AddRange(
                new ValueListItem("SPEC_CD_END", Translation.Txt(CLASS_NAME, "SpecCDEnd", "End"))
            );
        }

        /// <summary>
        /// Shows an information box with a single OK button.
        /// </summary>
        public void DisplayMessage(string title, string content)
        {
            VXMessageBox.Show(this, content, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Hands SaveMapping a callback that returns true only when the user answers Yes, plus the
        /// current layout bytes; SaveMapping decides how to use the answer. The null-conditional
        /// call skips all of this when Load created no presenter.
        /// </summary>
        private void _viewModel_DisplayParametersBeforeChange(object sender, EventArgs e)
        {
            _presenter?.SaveMapping(
                () => VXMessageBox.Show(
                    this,
                    Translation.Txt(CLASS_NAME, "SaveMapping_Text", "You have to save your changes or all modification will be lost. Do you want save your work?"),
                    Translation.Txt(CLASS_NAME, "SaveMapping_Caption", "Save changes"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                ) == DialogResult.Yes,
                GetCurrentGridDisplayLayoutSettings()
            );
        }

        /// <summary>
        /// Same save as the Save button, but with no prompt callback.
        /// </summary>
        public void SaveDataOnClose()
        {
            _presenter.SaveMapping(settings: GetCurrentGridDisplayLayoutSettings());
        }

        /// <summary>
        /// Cancelling the dialog does nothing. Otherwise the combo box is rebound to the refreshed
        /// file list and the new entry is selected by key. When no key matches, FirstOrDefault
        /// returns a default pair and its Value is assigned.
        /// </summary>
        private void btnNewMappingFile_Click(object sender, EventArgs e)
        {
            BaseInputBox inputBox = new BaseInputBox();
            if (inputBox.ShowDialog(NewMappingFileInputBox_text, NewMappingFileInputBox_Title, NewMappingFileInputBox_Prompt, "") == DialogResult.OK)
            {
                _presenter.CreateNew(inputBox.Input, OverrideIfExists);

                cbxMappingFile.DataSource = _viewModel.MappingFiles;
                // The new file is chosen by the name CreateNew saves it under: the typed name with
                // ".xml" in place of any extension.
                string fileName = Path.GetFileNameWithoutExtension(inputBox.Input) + ".xml";
                _viewModel.SelectedMappingFile = _viewModel.MappingFiles.FirstOrDefault(f => f.Key == fileName).Value;
            }
        }

        /// <summary>
        /// The source file is the display text of the selected combo item; with no selection, or
        /// only whitespace, the handler returns before any dialog appears.
        /// </summary>
        private void btnCloneMappingFile_Click(object sender, EventArgs e)
        {
            string selected = cbxMappingFile.SelectedItem?.DisplayText;
            if (string.IsNullOrWhiteSpace(selected)) return;

            BaseInputBox inputBox = new BaseInputBox();
            if (inputBox.ShowDialog(NewMappingFileInputBox_text, NewMappingFileInputBox_Title, NewMappingFileInputBox_Prompt, "") == DialogResult.OK)
            {
                // The typed name gets its extension replaced, e.g. "pipes" or "pipes.map" both
                // become "pipes.xml".
                string outFile = Path.GetFileNameWithoutExtension(inputBox.Input) + ".xml";
                _presenter.CloneSelected(selected, outFile, OverrideIfExists);

                cbxMappingFile.DataSource = _viewModel.MappingFiles;
                _viewModel.SelectedMappingFile = _viewModel.MappingFiles.FirstOrDefault(f => f.Key == outFile).Value;
            }
        }

        /// <summary>
        /// Passed to the presenter as the confirmation for replacing an existing file; it returns
        /// true only when the user answers Yes.
        /// </summary>
        private bool OverrideIfExists(string fileName)
        {
            return VXMessageBox.Show(
                       this,
                       Translation.Txt(CLASS_NAME, "CreateNew_Override_Text", "Provided mapping file already exist. If you proceed old mapping will be lost permanently.\n Do you want override existing file?"),
                       Translation.Txt(CLASS_NAME, "CreateNew_Override_Caption", "File already exist"),
                       MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question
                   ) == DialogResult.Yes;
        }

        /// <summary>
        /// A change of mapping file selection can enable or disable Clone.
        /// </summary>
        private void CbxMappingFile_SelectionChanged(object sender, EventArgs e)
        {
            RefreshButtonState();
        }

        /// <summary>
        /// The convert button is refreshed on every row initialization, while the type value list
        /// is attached only on the first one. A type with no registered list, such as "SECTION",
        /// leaves the cell with the column's default editor.
        /// </summary>
        private void MappedGridView_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            UpdateImportConvertButton(e.Row);

            if (e.ReInitialize) return;

            ValueListsCollection values = ((UltraGrid)sender).DisplayLayout.ValueLists;
            if (values.Exists(_viewModel.SelectedMappingType.Key))
            {
                e.Row.Cells["SelectedType"].ValueList = (IValueList)values[_viewModel.SelectedMappingType.Key];
            }
        }

        /// <summary>
        /// Shows the edit icon when the field has at least one conversion; an empty or null list
        /// shows the other icon, since a null Count compares false. A row with no mapped column, or
        /// whose ValvaRia column ends with a listed suffix, loses its button and is disabled.
        /// Nothing here enables a cell again.
        /// </summary>
        private void UpdateImportConvertButton(UltraGridRow row)
        {
            MappedField field = row.ListObject as MappedField;
            UltraGridCell cell = row.Cells["ConvertButton"];
            cell.ButtonAppearance.Image = field.ImportConvert?.Count > 0 ? CoreResources.general_edit_16x16 : CoreResources.icon_map_invert_direction_16x16;

            if (string.IsNullOrEmpty(field.MapColumnName) || _disallowedConversionColumnsPostfix.Any(x => field.VxColumnName.EndsWith(x)))
            {
                cell.Style = ColumnStyle.Edit;
                cell.Activation = Activation.Disabled;
            }
        }

        /// <summary>
        /// Button state always follows the selection. Syncing the list boxes to the active row
        /// happens only while ShowMappedFields is on. Shape fields are compared with the
        /// upper-cased MapColumnName, e.g. "diam" becomes "DIAM", so only a field listed in upper
        /// case is selected.
        /// </summary>
        private void MappedGridView_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            RefreshButtonState();
            if (!_viewModel.ShowMappedFields) return;

            MappedField field = mappedGridView.ActiveRow?.ListObject as MappedField;
            if (field != null)
            {
                _viewModel.SelectedVxField = field.VxColumn;
                string mappedDataBaseColumn = field.MapColumnName?.ToUpper();
                foreach (string shapeField in _viewModel.ShapeFieldsToSelect)
                {
                    if (shapeField == mappedDataBaseColumn)
                    {
                        _viewModel.SelectedShapeField = shapeField;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only a type chosen from the dropdown that actually changed the cell marks the mapping
        /// dirty.
        /// </summary>
        private void MappedGridView_AfterCellListCloseUp(object sender, CellEventArgs e)
        {
            if (e.Cell.DataChanged && e.Cell.Column.Key == "SelectedType")
            {
                _presenter.HasChange = true;
                RefreshButtonState();
            }
        }

        /// <summary>
        /// Detaches the listed designer handlers, disposes the grid and the designer components,
        /// then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed) return;

            m_isDisposed = true;

            if (disposing)
            {
                btnRemove.Click -= BtnRemove_Click;
                btnAdd.Click                    -= BtnAdd_Click;
                lbLayerFields.SelectedIndexChanged  -= LbLayerFields_SelectedIndexChanged;
                lbValvaRiaFields.SelectedIndexChanged -= LbValvaRiaFields_SelectedIndexChanged;

                mappedGridView.InitializeRow         -= MappedGridView_InitializeRow;
                mappedGridView.AfterCellListCloseUp  -= MappedGridView_AfterCellListCloseUp;
                mappedGridView.AfterSelectChange     -= MappedGridView_AfterSelectChange;
                mappedGridView.Dispose();

                btnClear.Click                       -= BtnClear_Click;
                btnSave.Click                        -= BtnSave_Click;
                btnNewMappingFile.Click              -= btnNewMappingFile_Click;

                Load                                 -= ShapeMappingControl_Load;

                components?.Dispose();
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Any committed cell edit marks the mapping dirty.
        /// </summary>
        private void MappedGridView_AfterCellUpdate(object sender, CellEventArgs e)
        {
            _presenter.HasChange = true;
            RefreshButtonState();
        }
        
        /// <summary>
        /// Only the convert column's button opens the conversion dialog.
        /// </summary>
        private void mappedGridView_ClickCellButton(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "ConvertButton")
            {
                ShowColumnImportConvertData(e);
            }
        }

        /// <summary>
        /// A missing conversion list is replaced by an empty one, so the dialog always gets a list.
        /// On OK the dialog's list replaces the field's list and the mapping is marked dirty. On
        /// cancel, any empty list created here stays on the field. The button icon is refreshed
        /// either way, after the dialog has been disposed.
        /// </summary>
        private void ShowColumnImportConvertData(CellEventArgs e)
        {
            MappedField field = (MappedField)e.Cell.Row.ListObject;

            if (field.ImportConvert == null)
                field.ImportConvert = new System.Collections.Generic.List<Convert>();

            using (ImportConvertMapping convertMapping = new ImportConvertMapping())
            {
                convertMapping.SetModel(field.ImportConvert);
                if (convertMapping.ShowDialog() == DialogResult.OK)
                {
                    field.ImportConvert = convertMapping.Model;
                    _presenter.HasChange = true;
                }
            }

            UpdateImportConvertButton(e.Cell.Row);
        }
    }
}
