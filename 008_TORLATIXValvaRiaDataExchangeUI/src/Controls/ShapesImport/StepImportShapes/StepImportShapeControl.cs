/*
 * Implements one step of a shape import wizard as a WinForms user control: the user picks a source
 * folder or files, names the project, ticks which files or geodatabase tables to import and
 * assigns a mapping to each. The control is the view and hands the real work (listing sources,
 * checking relations, writing to the process model) to a StepImportShapePresenter built in the
 * constructor. Show must run before anything that reads _viewModel, because it stores the view
 * model, binds the form and fills the grid. The grid lists either file relations or geo table
 * relations, chosen by LoadShapesFromDb, and most handlers branch on that flag. User edits raise
 * ModelValidationRequired so the owner can recheck the step; ValidateStep and ValidateOnNextClick
 * give the final go or no-go.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.GISValidator;
using TORLATIX.TatukWrapper.Validation;
using TORLATIX.ValvaRia.UI.NewProject;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes
{
    public partial class StepImportShapeControl : UserControl, IStepPanel, IStepImportShapeView
    {
        /// <summary>
        /// Used as the scope key for every Translation lookup in this control.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeImportControl";
        private readonly StepImportShapePresenter _presenter;
        private StepImportShapeViewModel _viewModel;
        /// <summary>
        /// Limit checked by ValidateProjectName: a 70-character name passes and a 71-character name
        /// is rejected.
        /// </summary>
        private const int PROJECT_NAME_MAX_LENGTH = 70;
        private UltraGridColumn ultraGridColumn3 = new UltraGridColumn(NameColumn);
        private UltraGridColumn ultraGridColumn4 = new UltraGridColumn(FileNameCollumn);
        /// <summary>
        /// Raised after the project name, source folder, import ticks or mappings change, so the
        /// owner can recheck whether the step is complete.
        /// </summary>
        public event EventHandler ModelValidationRequired;

        /// <summary>
        /// InitializeComponent has to come first, because Initialize writes translated texts into
        /// controls that it creates.
        /// </summary>
        public StepImportShapeControl(ImportFromShapeViewModel processModel)
        {
            InitializeComponent();
            Initialize();
            _presenter = new StepImportShapePresenter(this, processModel);
        }

        /// <summary>
        /// Needs Show to have run first, since it reads _viewModel.
        /// </summary>
        public void PrepareControls()
        {
            tbxProjectName.Enabled = _viewModel.CanChangeProjectName;
            _presenter.OnControlShown();
        }
        /// <summary>
        /// The view model is stored before SetDataBinding runs, because binding raises
        /// InitializeLayout and that handler reads _viewModel.LoadShapesFromDb.
        /// </summary>
        public void Show(StepImportShapeViewModel viewModel)
        {
            _viewModel = viewModel;
            _viewModel.SourceDirectoryHasChanged += _viewModel_SourceDirectoryHasChanged;
            _viewModel.PropertyChanged += _viewModel_PropertyChanged;
            bindingSourceViewModel.DataSource = _viewModel;

            //Validations
            cbValidateBeforeImport.Visible = _viewModel.ValidationEnabled;

            //Populate Mappings Combobox
            if (!uGridAvailableFiles.DisplayLayout.ValueLists.Exists(MappingsCollectionName))
            {
                // The Exists check adds the mappings list only once, so calling Show again does
                // not try to add a second list with the same name.
                uGridAvailableFiles.DisplayLayout.ValueLists.Add(MappingsCollectionName).ValueListItems.AddRange(_viewModel.AvailableMappings);
            }

            //Populate grid with relations
            if (!viewModel.LoadShapesFromDb)
            {
                // The third argument is true, so the grid's band layout is rebuilt for the bound
                // list.
                uGridAvailableFiles.SetDataBinding(_viewModel.MappingRelations, null, true);
            }
            else
            {
                // The subfolder option is hidden in database mode, since the source there is a
                // folder taken as a whole and not a set of files.
                cbIncludeSubfolders.Visible = false;
                uGridAvailableFiles.SetDataBinding(_viewModel.GeoTableMappingRelations, null, true);   
            }

            //Events for project name
            tbxProjectName.LostFocus += (sender, args) => { ModelValidationRequired?.Invoke(sender, args); };
            // Pressing Return in the name box asks for validation at once, just as leaving the box
            // does.
            tbxProjectName.KeyDown += (sender, args) =>
            {
                if (args.KeyCode == Keys.Return)
                {
                    ModelValidationRequired?.Invoke(sender, args);
                }
            };


        }

        /// <summary>
        /// Keeps the validate option's visibility in step with ValidationEnabled when the view
        /// model changes it after Show.
        /// </summary>
        private void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(StepImportShapeViewModel.ValidationEnabled))
            {
                cbValidateBeforeImport.Visible = _viewModel.ValidationEnabled;
            }
        }

        /// <summary>
        /// The presenter refreshes the source list first, then the grid is bound again so it shows
        /// the refreshed relations for the current mode.
        /// </summary>
        private void _viewModel_SourceDirectoryHasChanged(object sender, EventArgs e)
        {
            _presenter.UpdateImportSourceFiles();
            if (_viewModel.LoadShapesFromDb == false)
            {
                uGridAvailableFiles.SetDataBinding(((StepImportShapeViewModel)sender).MappingRelations, null, true);
            }
            else
            {
                uGridAvailableFiles.SetDataBinding(((StepImportShapeViewModel)sender).GeoTableMappingRelations, null, true);
            }
            ModelValidationRequired?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which is written to
        /// lblMessage: project name, then at least one ticked row, then a mapping on every ticked
        /// row, then the presenter's column check for each ticked row. Changes go to the process
        /// model only after every check has passed.
        /// </summary>
        public bool ValidateStep()
        {
            if (!ValidateProjectName())
                return false;
            if (_viewModel.LoadShapesFromDb == false)
            {
                // An empty list fails here too, since Any returns false.
                if (!_viewModel.MappingRelations.Any(f => f.IsSelectedToImport))
                {
                    lblMessage.Text = Translation.Txt(CLASS_NAME, "SelectFilesToImport", "Please select files to import");
                    lblMessage.Visible = true;
                    return false;
                }
                // The loop only ever reports the first ticked row that has no mapping, because it
                // returns on its first pass.
                foreach (var mappingRelation in _viewModel.MappingRelations.Where(f => f.IsSelectedToImport && string.IsNullOrWhiteSpace(f.SelectedMapping)))
                {
                    lblMessage.Text = Translation.Txt(CLASS_NAME, "RelationNotSelected", "Select mapping for shape file: " + mappingRelation.FileName);
                    lblMessage.Visible = true;
                    return false;
                }

                //validate mappings columns
                foreach (var mappingRelation in _viewModel.MappingRelations.Where(f => f.IsSelectedToImport))
                {
                    // The presenter returns an empty or blank string when the relation is valid,
                    // and message text when it is not.
                    var validationResult = _presenter.ValidateRelation(mappingRelation);
                    if (!string.IsNullOrWhiteSpace(validationResult))
                    {
                        lblMessage.Text = validationResult;
                        lblMessage.Visible = true;
                        return false;

                    }
                }
            }
            else
            {
                // When the geo table list is null, all of the row checks are skipped and the step
                // goes on to apply changes.
                if (_viewModel.GeoTableMappingRelations != null)
                {
                    if (!_viewModel.GeoTableMappingRelations.Any(f => f.IsSelectedToImport))
                    {
                        lblMessage.Text = Translation.Txt(CLASS_NAME, "SelectFilesToImport", "Please select files to import");
                        lblMessage.Visible = true;
                        return false;
                    }
                    foreach (var mappingRelation in _viewModel.GeoTableMappingRelations.Where(f => f.IsSelectedToImport && string.IsNullOrWhiteSpace(f.SelectedMapping)))
                    {
                        // In database mode the message shows the table's Name, because these rows
                        // have no FileName.
                        lblMessage.Text = Translation.Txt(CLASS_NAME, "RelationNotSelected", "Select mapping for shape file: " + mappingRelation.Name);
                        lblMessage.Visible = true;
                        return false;
                    }

                    //validate mappings columns
                    foreach (var mappingRelation in _viewModel.GeoTableMappingRelations.Where(f => f.IsSelectedToImport))
                    {
                        var validationResult = _presenter.ValidateRelation(mappingRelation);
                        if (!string.IsNullOrWhiteSpace(validationResult))
                        {
                            lblMessage.Text = validationResult;
                            lblMessage.Visible = true;
                            return false;

                        }
                    }
                }
            }

            //Set properties on process model
            _presenter.ApplyChangesOnProcessModel();

            // Clears any message left over from an earlier failed attempt.
            lblMessage.Text = string.Empty;
            lblMessage.Visible = false;

            return true;
        }
        /// <summary>
        /// Runs the GIS layer validation only when the user has asked to validate before import,
        /// and returns false if it finds errors.
        /// </summary>
        public bool ValidateOnNextClick()
        {
            if (_viewModel.ValidateDataBeforeImport)
            {
                // This version validates the source folder's layers (shape files, or the geodatabase
                // at the source path) with the rules under <documents>/PeldeVex/LayerValidation/DDMS.
                var validation = new GisLayersValidation(new ValidationDataProvider(sourcePathTextBox.Text, VXRootPathsProvider.DocumentsRootPath), breakOnError: true, isImport: true);
                // Each checked rule adds its count to the progress box, whose total was set to
                // validation.RulesToCheck.
                validation.RuleChecked += (count) =>
                {
                    SplashScreen.LoadingBoxGateway.IncrementProgress(count);
                };
                SplashScreen.LoadingBoxGateway.Show(ParentForm, "Validating data", validation.RulesToCheck);
                var result = validation.ValidateLayers();
                // The loading box is closed before the result is examined, so the error message
                // box does not open behind it.
                SplashScreen.LoadingBoxGateway.Close(false);
                if (result.HasError)
                {
                    MessageBox.Show(Translation.Txt(CLASS_NAME, "GISValidationError", "Data import aborted because the source data has critical validation errors. Please review the source data files."));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The blank check comes first, so Substring(0, 1) below always has at least one character
        /// to read.
        /// </summary>
        private bool ValidateProjectName()
        {
            if (string.IsNullOrWhiteSpace(_viewModel.ProjectName))
            {
                lblMessage.Text = Translation.Txt(CLASS_NAME, "InfoDefineProjectName", "Please define new project name.");
                lblMessage.Visible = true;
                return false;
            }

            if (_viewModel.ProjectName.Length > PROJECT_NAME_MAX_LENGTH)
            {
                lblMessage.Text = Translation.Txt(CLASS_NAME, "MsgNameTooLong", "The project / file name is too long! Rename this project.");
                lblMessage.Visible = true;
                return false;
            }
            // For Oracle projects a name that does not start with a letter is still accepted, but
            // it is prefixed with X. For example, "2024roads" becomes "X2024roads".
            if (_presenter.IsOracleProject() && !Regex.IsMatch(_viewModel.ProjectName.Substring(0, 1), "[A-Za-z]"))
            {
                lblMessage.Text = Translation.Msg(CLASS_NAME, "txtStartWithLetter", "Oracle project name must start with a letter!");
                _viewModel.ProjectName = "X" + _viewModel.ProjectName;
                return true;
            }
            return true;
        }
        /// <summary>
        /// Replaces the designer's texts with translated ones and switches off the advanced options
        /// when the shape connector module has no valid subscription.
        /// </summary>
        private void Initialize()
        {
            groupBoxSourceDirectory.Text = Translation.Txt(CLASS_NAME, "groupBoxSourceDirectory_Text", "Source directory");
            groupBoxFilesToImport.Text = Translation.Txt(CLASS_NAME, "groupBoxFilesToImport_Text", "Files to import");
            groupBoxProjectName.Text = Translation.Txt(CLASS_NAME, "groupBoxProjectName", "Project name");

            cbConvertValues.Text = Translation.Txt(CLASS_NAME, "cbConvertValues", "Convert data values (recommended)");
            cbIncludeSubfolders.Text = Translation.Txt(CLASS_NAME, "cbIncludeSubfolders", "Include subfolders");
            cbValidateBeforeImport.Text = Translation.Txt(CLASS_NAME, "cbValidateBeforeImport", "Validate data before import (recommended)");

            if (!EnvironmentExtensions.CheckSubscriptionValid(ValvaRiaCommon.Application.Environment, TORLATIX.Net.Enums.Modules.SHP_CONNECTOR))
            {
                //Disable advanced features if feature subscription is not valid.
                pnlAdvancedFeatures.Enabled = false;
                // Both options are also unchecked, so a disabled panel cannot leave conversion or
                // validation turned on.
                cbConvertValues.Checked = false;
                cbValidateBeforeImport.Checked = false;
            }
        }
        /// <summary>
        /// The presenter opens the picker and updates the view model, and validation is then
        /// requested for the new source.
        /// </summary>
        private void btnSrcFolder_Click(object sender, EventArgs e)
        {
            _presenter.ChooseSourceDirectory();
            ModelValidationRequired?.Invoke(this, new EventArgs());
        }

        #region IStepImportShapeView

        /// <summary>
        /// Branch order matters here: IncludeSubfolders wins over LoadShapesFromDb. A null return
        /// means there is nothing for the caller to use.
        /// </summary>
        public string[] SelectFileDialog(string startPath, string description)
        {
            if (_viewModel.IncludeSubfolders)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.Description = Translation.Txt(CLASS_NAME, "OpenFileDialog_SelectFolder", "Select folder");
                    // When startPath is not an existing directory, for example a file path, the
                    // dialog opens in that path's parent directory.
                    dialog.SelectedPath = System.IO.Directory.Exists(startPath) ? startPath : System.IO.Path.GetDirectoryName(startPath);
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return null;
                    }
                    return new string[] { dialog.SelectedPath };
                }
            }
            // In database mode the chosen folder is written straight to SourceDirectory, and null
            // is returned in every case.
            if (_viewModel.LoadShapesFromDb)
            {
                FolderSelectDialog dialog = new FolderSelectDialog
                {
                    InitialDirectory = startPath
                };
                if (dialog.ShowDialog(this.Parent.Handle))
                {
                    string filePath = dialog.FileName;
                    if (System.IO.Directory.Exists(filePath))
                    {
                        _viewModel.SourceDirectory = filePath;
                        return null;
                    }
                }
                return null;
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Multiselect = true;
                    dialog.InitialDirectory = startPath;
                    string shapeFiles = Translation.Txt(CLASS_NAME, "shapeFilesLabel", "Shape files");
                    // One filter entry with the label "Shape files" covers shp, dbf, tab, csv and
                    // json files. Multiselect lets several files be returned at once.
                    dialog.Filter = shapeFiles + "|*.shp;*.dbf;*.tab;*.csv;*.json";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        return dialog.FileNames;
                    }
                    return null;
                }
            }

        }
        #endregion

        /// <summary>
        /// Only the text is set here; Visible is left as it is.
        /// </summary>
        public void DisplayErrorMessage(string message)
        {
            lblMessage.Text = message;
        }

        /// <summary>
        /// Column keys must match the bound relation property names, which are also the designer's
        /// column keys.
        /// </summary>
        private const string FileNameCollumn = "FileName";
        private const string SelectedMappingCollumn = "SelectedMapping";
        private const string IsSelectedToImportCollumn = "IsSelectedToImport";
        private const string MappingsCollectionName = "MappingsValueList";
        private const string NameColumn = "Name";


        #region Events
        /// <summary>
        /// The designer band holds both a Name and a FileName column. In database mode FileName is
        /// removed and the Name column is added, and in file mode the reverse happens, so each mode
        /// shows one read-only identifying column. The mapping column then gets the shared mappings
        /// list as its drop-down.
        /// </summary>
        private void uGridAvailableFiles_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Sizes the columns to their contents before AutoFitStyle stretches all of them to the
            // grid width.
            uGridAvailableFiles.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.None, true);

            if (_viewModel.LoadShapesFromDb)
            {
                if (uGridAvailableFiles.DisplayLayout.Bands[0].Columns.Exists(FileNameCollumn))
                {
                    uGridAvailableFiles.DisplayLayout.Bands[0].Columns.Remove(FileNameCollumn);
                    uGridAvailableFiles.DisplayLayout.Bands[0].Columns.Add(ultraGridColumn3);
                }
                uGridAvailableFiles.DisplayLayout.Bands[0].Columns[NameColumn].Header.Caption = Translation.Txt(CLASS_NAME, "uGridAvailableFilesNameCollumn", NameColumn);
                e.Layout.Bands[0].Columns[NameColumn].CellActivation = Activation.NoEdit;


            }
            else
            {
                if (uGridAvailableFiles.DisplayLayout.Bands[0].Columns.Exists(NameColumn))
                {
                    uGridAvailableFiles.DisplayLayout.Bands[0].Columns.Remove(NameColumn);
                    uGridAvailableFiles.DisplayLayout.Bands[0].Columns.Add(ultraGridColumn4);

                }
                uGridAvailableFiles.DisplayLayout.Bands[0].Columns[FileNameCollumn].Header.Caption = Translation.Txt(CLASS_NAME, "uGridAvailableFilesFileNameCollumn", "Import file");
                e.Layout.Bands[0].Columns[FileNameCollumn].CellActivation = Activation.NoEdit;

            }

            uGridAvailableFiles.DisplayLayout.Bands[0].Columns[SelectedMappingCollumn].Header.Caption = Translation.Txt(CLASS_NAME, "uGridAvailableFilesSelectedMappingCollumn", "Mapping");
            uGridAvailableFiles.DisplayLayout.Bands[0].Columns[IsSelectedToImportCollumn].Header.Caption = Translation.Txt(CLASS_NAME, "uGridAvailableFilesIsSelectedToImportCollumn", "Use for import?");

            // The value list named MappingsCollectionName was added in Show, and Show runs before
            // any binding raises this event.
            e.Layout.Bands[0].Columns[SelectedMappingCollumn].ValueList = e.Layout.ValueLists[MappingsCollectionName];
            e.Layout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        }

        //Events for grid
        private void uGridAvailableFiles_AfterExitEditMode(object sender, EventArgs e)
        {
            ModelValidationRequired?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// A single click on the import cell flips its boolean value directly, so the user does not
        /// have to enter edit mode first.
        /// </summary>
        private void uGridAvailableFiles_ClickCell(object sender, ClickCellEventArgs e)
        {
            if (e.Cell.Column.Key == IsSelectedToImportCollumn) //Change import checkbox value
            {
                // The cast expects a bool; the designer sets this column's DataType to bool.
                e.Cell.Value = !(bool)e.Cell.Value;
                e.Cell.Row.Selected = true;
                ModelValidationRequired?.Invoke(this, new EventArgs());
            }
        }
        /// <summary>
        /// Choosing a mapping also ticks the row for import, and the presenter may suggest a
        /// project name from that choice. Any message it returns is shown.
        /// </summary>
        private void uGridAvailableFiles_CellListSelect(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == SelectedMappingCollumn) //Change cell mapping
            {
                // Rows that are not file relations are treated as geo table relations, which
                // covers database mode.
                if (e.Cell.Row.ListObject is FileMappingRelation relation)
                {
                    var fileMappingRelation = (FileMappingRelation)e.Cell.Row.ListObject;
                    fileMappingRelation.IsSelectedToImport = true;
                    e.Cell.Row.Selected = true;
                    var message = _presenter.ChooseProjectNameIfRequired(fileMappingRelation);
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        lblMessage.Text = message;
                        lblMessage.Visible = true;
                    }
                }
                else
                {
                    var geoTable = (GeoTableMappingRelation)e.Cell.Row.ListObject;
                    geoTable.IsSelectedToImport = true;
                    e.Cell.Row.Selected = true;
                    var message = _presenter.ChooseProjectNameIfRequired(geoTable);
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        lblMessage.Text = message;
                        lblMessage.Visible = true;
                    }
                }

                ModelValidationRequired?.Invoke(this, new EventArgs());
            }
        }
        /// <summary>
        /// Delete clears the import flag of the first selected row and keeps the row itself; the
        /// designer turns off row deletion.
        /// </summary>
        private void uGridAvailableFiles_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;

            var row = ((UltraGrid)sender).Selected.Rows.All.FirstOrDefault() as UltraGridRow;

            if (row == null)
                return;

            if (row.ListObject is FileMappingRelation fileMappingRelation)
                fileMappingRelation.IsSelectedToImport = false;
            else if (row.ListObject is GeoTableMappingRelation geoTable)
                geoTable.IsSelectedToImport = false;
            // Refresh redraws the row so the cleared checkbox shows at once.
            row.Refresh();

        }

        #endregion
        /// <summary>
        /// Resizes the options panel to the total height of its visible checkboxes. With the
        /// designer heights of 17 each, all three visible gives 51, and hiding the validate option
        /// gives 34.
        /// </summary>
        private void AdvancedOptionVisibleChanged(object sender, EventArgs e)
        {
            int messageHeight = 0;
            foreach (var panel in this.pnlAdvancedFeatures.Controls)
            {
                if (((Control)panel).Visible)
                {
                    messageHeight += ((Control)panel).Height;
                }
            }
            pnlAdvancedFeatures.Height = messageHeight;
        }

        /// <summary>
        /// Runs the presenter's on-shown logic each time the control becomes visible, for example
        /// when the wizard returns to this step.
        /// </summary>
        private void StepImportShapeControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                _presenter.OnControlShown();
            }
        }

        /// <summary>
        /// Opens the mapping editor with the first selected row preset, then reloads the mappings
        /// list and rebinds the grid so new or renamed mappings show up.
        /// </summary>
        private void btnEditMappings_Click(object sender, EventArgs e)
        {
            // Does nothing when the presenter rejects the source directory, so the editor never
            // opens without a valid source.
            if (!_presenter.ValidateSourceDirectory())
                return;

            using (var mappingForm = new ShapeMappingForm())
            {
                mappingForm.Model = _presenter.CreateMappingModel();
                mappingForm.Model.ImportFromGeoDB = _viewModel.LoadShapesFromDb;
                if (!mappingForm.Model.ImportFromGeoDB)
                {
                    mappingForm.Model.PresetMappingRelation = uGridAvailableFiles.Selected.Rows.Cast<UltraGridRow>().Select(f => (FileMappingRelation)f.ListObject).FirstOrDefault();
                }
                else
                {
                    mappingForm.Model.PresetGeoTableMappingRelation = uGridAvailableFiles.Selected.Rows.Cast<UltraGridRow>().Select(f => (GeoTableMappingRelation)f.ListObject).FirstOrDefault();
                }
                mappingForm.ShowDialog();

                //Refresh grids
                _presenter.UpdateAvailableMappings();
                var mappingValuesList = uGridAvailableFiles.DisplayLayout.ValueLists[MappingsCollectionName];
                // The list is cleared and then refilled, because adding alone would duplicate
                // entries that already exist.
                mappingValuesList.ValueListItems.Clear();
                mappingValuesList.ValueListItems.AddRange(_viewModel.AvailableMappings);
                // Rebinding resets the selection, so the active row index is saved first. For
                // example, if index 2 was active and the rebound grid still has at least 3 rows,
                // row 2 is selected again; if it has fewer rows, nothing is selected.
                int selectedRowIndex = uGridAvailableFiles.ActiveRow != null ? uGridAvailableFiles.ActiveRow.Index : -1;
                if (!_viewModel.LoadShapesFromDb)
                {
                    uGridAvailableFiles.SetDataBinding(_viewModel.MappingRelations, null, true);
                }
                else
                {
                    uGridAvailableFiles.SetDataBinding(_viewModel.GeoTableMappingRelations, null, true);
                }
                if (selectedRowIndex >= 0 && selectedRowIndex < uGridAvailableFiles.Rows.Count)
                {
                    uGridAvailableFiles.Rows[selectedRowIndex].Selected = true;
                }
                ModelValidationRequired?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
