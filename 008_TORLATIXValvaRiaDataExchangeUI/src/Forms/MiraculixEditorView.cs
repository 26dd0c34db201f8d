/*
 * A mapping editor form that acts as the view for MiraculixEditorPresenter. The constructor builds
 * the controls, sets translated captions and creates the presenter with this form and new catalog,
 * template and mapping services. Show must run before any other handler, because it stores the
 * view model, binds every grid and combo to it and subscribes to its change events. User actions
 * are forwarded to the presenter, and the mapping grid is then rebound from FieldsFiltered, while
 * the presenter calls back into the dialog methods of IMiraculixEditorView. SaveMappingToCSV
 * writes a comma-separated file directly from the grid rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor;
using Infragistics.Win.UltraWinGrid;
using CatalogInfo = TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities.CatalogInfo;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>
    /// View for miraculix editor
    /// </summary>
    public sealed partial class MiraculixEditorView : Form, IMiraculixEditorView
    {
        #region Private fields

        /// <summary>
        /// Scope key passed to every Translation.Txt call in this form, so all captions are looked
        /// up under one class scope.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Forms.MiraculixEditor";
        /// <summary>
        /// Key of the button column in gridMapping; ClickCellButton reacts only to cells in this
        /// column, and FormatGrid unhides it.
        /// </summary>
        private const string ADVANCED_MAPPING = "AdvancedMapping";
        /// <summary>
        /// DisplayMember name shared by the catalog field editor and the filter combo.
        /// </summary>
        private const string CAPTION = "Caption";
        /// <summary>
        /// Key of the mapping grid column that is edited through editorCatalogField and whose cell
        /// colour InitializeRow sets.
        /// </summary>
        private const string GRID_COLUMN_CATALOG = "CatalogFieldDisplay";

        /// <summary>
        /// Rebinds gridMapping to the view model's FieldsFiltered; it stays null until Show assigns
        /// it, so every handler that invokes it depends on Show having run first.
        /// </summary>
        private Action m_refreshGrid;
        /// <summary>
        /// Makes Dispose do its work only on the first call.
        /// </summary>
        private bool m_isDisposed;
        private readonly MiraculixEditorPresenter m_presenter;
        /// <summary>
        /// Assigned in Show; the meta record handlers and Dispose read it.
        /// </summary>
        private MiraculixEditorViewModel m_viewModel;
        /// <summary>
        /// The three lambdas attached in Show are kept in fields so Dispose can detach the same
        /// delegate instances, since an identical new lambda would not match.
        /// </summary>
        private CancelEventHandler comboNodeTemplates_BeforeDropDownHandler;
        private CancelEventHandler comboLatheralTemplates_BeforeDropDownHandler;
        private CancelEventHandler gridMapping_BeforeEnterEditModeHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MiraculixEditorView()
        {
            // Must run first, because Initialize writes texts on the designer-created controls and
            // reads the column keys of the meta grid band defined there.
            InitializeComponent();
            Icon = Core.UI.VxIconProvider.GetIcon();
            Initialize();

            // Created last, with this view, so the presenter only ever sees a fully built form.
            m_presenter = new MiraculixEditorPresenter(this, new CatalogService(), new TemplateService(), new MappingService());
        }

        #endregion

        #region IMiraculixEditorView members

        /// <inheritdoc />
        public void Show(MiraculixEditorViewModel viewModel)
        {
            m_viewModel = viewModel;
            // The meta grid is bound straight to MetaRecords rather than through
            // metaRecordBindingSource, and the meta handlers reassign it the same way after each
            // change.
            gridMetaMapping.DataSource = m_viewModel.MetaRecords;

            // Copies the checkbox state into the view model before binding, so the checkbox value
            // (checked by default in the designer) is what the binding then shows instead of being
            // overwritten.
            viewModel.ShowAllTemplateFields = checkShowAllTemplateFields.Checked;
            // Giving bindingSourceViewModel a real instance activates every designer binding:
            // section, node and latheral combos, filter, file text boxes, checkboxes and the grid
            // Tag.
            bindingSourceViewModel.DataSource = viewModel;
            editorCatalogField.DataSource = viewModel.CatalogFields;
            editorCatalogField.DisplayMember = CAPTION;
            editorCatalogField.ValueMember = "Field";

            comboSectionCatalog.DataSource = viewModel.Catalogs;
            comboSectionTemplate.DataSource = viewModel.Templates;
            comboNodeCatalogs.DataSource = viewModel.NodeCatalogs;
            // Reassigns the list on every drop-down, so the combo always shows whatever
            // NodeTemplates currently returns, even after the view model replaced the list.
            comboNodeTemplates_BeforeDropDownHandler = (sender, args) => { comboNodeTemplates.DataSource = viewModel.NodeTemplates; };
            comboNodeTemplates.BeforeDropDown += comboNodeTemplates_BeforeDropDownHandler;
            comboNodeTemplates.DataSource = viewModel.NodeTemplates;
            comboLatheralCatalogs.DataSource = viewModel.LatheralCatalogs;
            // Same refresh-on-open rule as the node templates combo, for LatheralTemplates.
            comboLatheralTemplates_BeforeDropDownHandler = (sender, args) => { comboLatheralTemplates.DataSource = viewModel.LatheralTemplates; };
            comboLatheralTemplates.BeforeDropDown += comboLatheralTemplates_BeforeDropDownHandler;
            comboLatheralTemplates.DataSource = viewModel.LatheralTemplates;
            comboFilter.DataSource = viewModel.FilterList;
            comboFilter.DisplayMember = CAPTION;
            // The delegate captures this viewModel, so later refreshes always read FieldsFiltered
            // from the instance given to Show.
            m_refreshGrid = () => { gridMapping.SetDataBinding(viewModel.FieldsFiltered, null, true); };
            gridMapping.SetDataBinding(viewModel.FieldsFiltered, null, true);
            // Must follow the binding, since it hides and captions the columns the binding just
            // created.
            FormatGrid();
            // Before a cell enters edit mode, the catalog field drop-down is reloaded from
            // CatalogFields so it reflects the latest mappings.
            gridMapping_BeforeEnterEditModeHandler = (sender, args) => { editorCatalogField.DataSource = viewModel.CatalogFields; };
            gridMapping.BeforeEnterEditMode += gridMapping_BeforeEnterEditModeHandler;
            // Subscribed after the initial binding, so these handlers only run for changes made
            // after Show.
            viewModel.TemplateSelectionHasChanged += viewModel_TemplateSelectionHasChanged;
            viewModel.CatalogSelectionHasChanged += viewModel_CatalogSelectionHasChanged;
            viewModel.FieldListHasChanged += viewModel_FieldListHasChanged;
        }

        /// <inheritdoc />
        public List<MappingField> AddCustomFields()
        {
            // Blocks until the custom field dialog closes and returns its Fields whatever way it
            // was closed; they are read before the using block disposes the dialog.
            using (var editorCustomFieldView = new MiraculixEditorCustomFieldView())
            {
                editorCustomFieldView.ShowDialog();
                return editorCustomFieldView.Fields;
            }
        }

        /// <inheritdoc />
        public MiraculixField AdvancedMapping(string catalogName, string advancedMappingTitle, Guid templateId)
        {
            // Returns the dialog's Field whatever way the advanced mapping dialog was closed; the
            // presenter decides what a result means.
            using (var advancedMapping = new AdvancedMappingView(catalogName, advancedMappingTitle, templateId))
            {
                advancedMapping.ShowDialog();
                return advancedMapping.Field;
            }
        }

        /// <inheritdoc />
        public string SelectFileToSave(string startCatalog, string defualtName)
        {
            // Returns the chosen path, or an empty string when the user cancels; only .conf files
            // are offered.
            using (var saveDialog = new SaveFileDialog())
            {
                saveDialog.FileName = defualtName;
                saveDialog.InitialDirectory = startCatalog;
                saveDialog.Filter = @"(*.conf)|*.conf";

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    return saveDialog.FileName;
                }
            }

            return string.Empty;
        }

        /// <inheritdoc />
        public string SelectFileToOpen(string startCatalog)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Unlike the save dialog, an all-files option is also offered here.
                openFileDialog.Filter = @"(*.conf)|*.conf| (*.*)|*.*";
                openFileDialog.RestoreDirectory = true;
                openFileDialog.InitialDirectory = startCatalog;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog.FileName;
                }
            }

            return string.Empty;
        }

        /// <inheritdoc />
        public void ShowMessageToUser(string message)
        {
            // Every plain message uses the same translated caption and only an OK button.
            VXMessageBox.Show(message, Translation.Txt(CLASS_NAME, "MiraculixMessageCaption", "Miraculix editor"),
                MessageBoxButtons.OK);
        }

        /// <inheritdoc />
        public bool ShowQuestionDialog(string title, string message)
        {
            // Only Yes gives true; No or closing the box gives false.
            var result = VXMessageBox.Show(message, title, MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public MappingFileBaseInfo SelectMapping(string title, string message,
            MappingFileBaseInfo[] mappings)
        {
            // Returns null when the selection dialog is closed with anything but OK.
            using (var selectionDialog = new SelectExistingMappingForm(title, message, mappings))
            {
                if (selectionDialog.ShowDialog() == DialogResult.OK)
                {
                    return selectionDialog.SelectedRow;
                }                
            }

            return null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Handles event when selected template has changed, 
        /// populates mappings with corresponding values
        /// </summary>
        private void viewModel_TemplateSelectionHasChanged(object sender, EventArgs e)
        {
            // The presenter updates the view model first; the lines below then read the lists it
            // rebuilt, so this order must stay. Sender must be the view model raising the event,
            // as each cast assumes.
            m_presenter.TemplateHasChanged();
            gridMapping.SetDataBinding(((MiraculixEditorViewModel)sender).FieldsFiltered, null, true);
            editorCatalogField.DataSource = ((MiraculixEditorViewModel)sender).CatalogFields;
            comboNodeTemplates.DataSource = ((MiraculixEditorViewModel)sender).NodeTemplates;
            comboLatheralTemplates.DataSource = ((MiraculixEditorViewModel)sender).LatheralTemplates;
            // Meta records depend on the selected template, so the meta grid is rebound here too.
            gridMetaMapping.DataSource = m_viewModel.MetaRecords;
        }

        /// <summary>
        /// Handles event when selected catalog has changed
        /// </summary>
        private void viewModel_CatalogSelectionHasChanged(object sender, EventArgs e)
        {
            // After the presenter reloads data for the new catalog, the grid and the template
            // combo are rebound, and FormatGrid reapplies column visibility and captions to the
            // new layout.
            m_presenter.CatalogHasChanged();
            gridMapping.SetDataBinding(((MiraculixEditorViewModel)sender).FieldsFiltered, null, true);
            comboSectionTemplate.DataSource = ((MiraculixEditorViewModel)sender).Templates;
            FormatGrid();
        }

        /// <summary>
        /// Handles event when field selectio was changed
        /// </summary>
        private void viewModel_FieldListHasChanged(object sender, EventArgs e)
        {
            // Rebinds and reformats whenever the view model reports that its field list changed.
            gridMapping.SetDataBinding(((MiraculixEditorViewModel)sender).FieldsFiltered, null, true);
            FormatGrid();
        }

        /// <summary>
        /// Tooltip initializes labels
        /// </summary>
        void Initialize()
        {
            // One ToolTip instance serves all three tooltips set below; each Translation.Txt call
            // takes the scope, a key and an English fallback text.
            ToolTip toolTip = new ToolTip();
            checkShowAllCatalogFields.Text = Translation.Txt(CLASS_NAME, "checkShowAllCatalogFields", "Show all Miraculix fields");
            toolTip.SetToolTip(checkShowAllCatalogFields,
                    Translation.Txt(CLASS_NAME, "checkShowAllCatalogFieldsToolTip",
                        "If selected dropdown in miraculix column will be populated with all fields. Otherwise columns which are not selected will be presented."));
            lblFilter.Text = Translation.Txt(CLASS_NAME, "lblFilter", "Filter");
            btnAddCustomFields.Text = Translation.Txt(CLASS_NAME, "btnAddCustomFields", "Add custom fields");
            Icon = Core.UI.VxIconProvider.GetIcon();
            btnAssignDefault.Text = Translation.Txt(CLASS_NAME, "btnAssignDefault", "Assign default mapping");

            checkShowAllTemplateFields.Text = Translation.Txt(CLASS_NAME, "checkShowAllTemplateFields", "Show all template fields");

            toolTip.SetToolTip(checkShowAllTemplateFields,
                    Translation.Txt(CLASS_NAME, "checkShowAllTemplateFieldsToolTip",
                        "If selected all template columns are presented. Otherwise only section related columns are presneted."));
            btnLoadMapping.Text = Translation.Txt(CLASS_NAME, "btnLoadMappingFieldsFromFile", "Load fields from file");
            toolTip.SetToolTip(btnLoadMapping, Translation.Txt(CLASS_NAME, "btnLoadMappingToolTip", "Load mapping for selected template"));

            groupBoxSection.Text = Translation.Txt(CLASS_NAME, "groupSection", "Section");
            lbCatalog.Text = Translation.Txt(CLASS_NAME, "lblCatalog", "Catalog");
            lbTemplate.Text = Translation.Txt(CLASS_NAME, "lblTemplate", "Template");

            // The node and latheral labels reuse the section label keys, so one translation covers
            // all three groups.
            lbNodeCatalog.Text = Translation.Txt(CLASS_NAME, "lblCatalog", "Catalog");
            lbNodeTemplate.Text = Translation.Txt(CLASS_NAME, "lblTemplate", "Template");

            lbLatheralCatalog.Text = Translation.Txt(CLASS_NAME, "lblCatalog", "Catalog");
            lbLatheralTEmplate.Text = Translation.Txt(CLASS_NAME, "lblTemplate", "Template");

            groupBoxFileInformation.Text = Translation.Txt(CLASS_NAME, "lbFileInfo", "File information");
            lbCatalogBase.Text = Translation.Txt(CLASS_NAME, "lbCatalogBase", "catalog base");
            lbCAtalogCustom.Text = Translation.Txt(CLASS_NAME, "lbCatalogCustom", "catalog custom");

            groupBoxNode.Text = Translation.Txt(CLASS_NAME, "grNode", "Node");
            groupBoxLatherals.Text = Translation.Txt(CLASS_NAME, "groupLatherals", "Latherals");
            btnSave.Text = Translation.Txt(CLASS_NAME, "btnSave", "Save");

            tabPageUserDbMapping.Tab.Text = Translation.Txt(CLASS_NAME, "tabUserDbMapping", "User Db mapping");
            tabPageMetaDbMapping.Tab.Text = Translation.Txt(CLASS_NAME, "tabMetaDbMapping", "Meta Db mapping");

            btnMetaAdd.Text = Translation.Txt(CLASS_NAME, "btnMetaAdd", "Add");
            btnMetaEdit.Text = Translation.Txt(CLASS_NAME, "btnMetaEdit", "Edit");
            btnMetaDelete.Text = Translation.Txt(CLASS_NAME, "btnMetaDelete", "Delete");

            btnSaveMapping.Text = Translation.Txt(CLASS_NAME, "btnSaveMappingToCSV", "Save mapping to CSV");

            checkInvertPCD.Text = Translation.Txt(CLASS_NAME, "btnInvertPCD",
                "Invert <PCDStartNode> and <PCDEndNode> if inspection is against the flow.");


            // Renames meta grid headers by column key; these keys must exist in the
            // designer-defined MetaRecord band, or the indexer lookup fails.
            gridMetaMapping.DisplayLayout.Bands[0].Columns["MetaType"].Header.Caption = Translation.Txt(CLASS_NAME, "RecordTypeCaption", "Object type");
            gridMetaMapping.DisplayLayout.Bands[0].Columns["UserTableName"].Header.Caption = Translation.Txt(CLASS_NAME, "ValvaRiaTypeCaption", "ValvaRia type");
            gridMetaMapping.DisplayLayout.Bands[0].Columns["MetaTableName"].Header.Caption = Translation.Txt(CLASS_NAME, "RefrenceTableCaption", "Reference table");
        }

        /// <summary>
        /// Formats the grid with customization
        /// </summary>
        private void FormatGrid()
        {
            // Hides every column first, then unhides only the catalog, template and
            // advanced-mapping columns, so any other MappingField property stays out of view.
            foreach (var column in gridMapping.DisplayLayout.Bands[0].Columns)
            {
                column.Hidden = true;
            }

            //Miraculix fields
            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists(GRID_COLUMN_CATALOG))
            {
                // Catalog cells are edited through the hidden editorCatalogField drop-down, whose
                // items come from CatalogFields.
                gridMapping.DisplayLayout.Bands[0].Columns[GRID_COLUMN_CATALOG].EditorComponent = editorCatalogField;
                gridMapping.DisplayLayout.Bands[0].Columns[GRID_COLUMN_CATALOG].Header.Caption =
                    Translation.Txt(CLASS_NAME, GRID_COLUMN_CATALOG, "Miraculix field");
                gridMapping.DisplayLayout.Bands[0].Columns[GRID_COLUMN_CATALOG].Hidden = false;
            }

            //Template fields
            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists("TemplateFieldDisplay"))
            {
                gridMapping.DisplayLayout.Bands[0].Columns["TemplateFieldDisplay"].Header.Caption =
                    Translation.Txt(CLASS_NAME, "TemplateFieldDisplay", "Template field");
                gridMapping.DisplayLayout.Bands[0].Columns["TemplateFieldDisplay"].Hidden = false;
            }

            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists(ADVANCED_MAPPING))
            {
                gridMapping.DisplayLayout.Bands[0].Columns[ADVANCED_MAPPING].Hidden = false;
            }
        }

        /// <summary>
        /// Initializes new layout formating with some prefered setings
        /// </summary>
        /// <param name="sender">sender </param>
        /// <param name="e">event args with layout</param>
        private void gridMapping_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Puts the edit icon on each advanced mapping button cell and makes a header click
            // sort by that one column only.
            e.Layout.Bands[0].Columns[ADVANCED_MAPPING].CellButtonAppearance.Image = Core.UI.Properties.Resources.ButtonIcons_16x16_Edit;
            e.Layout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
        }

        /// <summary>
        /// Handles mouse click if row button
        /// </summary>
        /// <param name="sender">sender for UltraGrid</param>
        /// <param name="e">Event arg containin cell</param>
        private void gridMapping_ClickCellButton(object sender, CellEventArgs e)
        {
            // Other button cells are ignored; the row's object goes to the presenter, or null if
            // it is not a MappingField.
            if (e.Cell.Column.Key != ADVANCED_MAPPING)
            {
                return;
            }

            m_presenter.AdvancedMappingClicked(e.Cell.Row.ListObject as MappingField);
        }

        /// <summary>
        /// Handles click on save button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arg</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            m_presenter.SaveClicked();
        }
        
        /// <summary>
        /// Handles click on Add custome fields button
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void btnAddCustomFields_Click(object sender, EventArgs e)
        {
            // The grid is refreshed only when the presenter reports that fields were added.
            if (m_presenter.AddCustomFieldsClicked())
            {
                m_refreshGrid();
            }
        }

        /// <summary>
        /// Format records in grid
        /// </summary>
        /// <param name="sender">ultra grid</param>
        /// <param name="e">event args with row</param>
        private void gridMapping_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs for each row as it is bound; without the catalog column there is no cell to
            // colour.
            if (!gridMapping.DisplayLayout.Bands[0].Columns.Exists(GRID_COLUMN_CATALOG))
            {
               return;
            }
            var mappingObject = e.Row.ListObject as MappingField;

            // Rows with no catalog columns keep the default appearance, which also gives
            // GetCellBackColor its precondition of at least one column.
            if (mappingObject?.CatalogField?.CatalogColumns == null ||
                mappingObject.CatalogField.CatalogColumns.Count == 0)
            {
                return;
            }

            e.Row.Cells[GRID_COLUMN_CATALOG].Appearance.BackColor = GetCellBackColor(mappingObject);
        }

        /// <summary>
        /// Gets backgound color based on some settings
        /// </summary>
        /// <param name="mappingObject">mapping object</param>
        /// <returns>Color to be set</returns>
        private Color GetCellBackColor(MappingField mappingObject)
        {
            // Checks in order of precedence: more than one column gives Salmon; else a single
            // column with a Function gives Olive; else the element type decides. Example: one
            // column, Function null, ElementType UserFunction gives DeepPink.
            if(mappingObject.CatalogField.CatalogColumns.Count > 1)
            {
                return Color.Salmon;
            }

            if (mappingObject.CatalogField.CatalogColumns[0].Function != null)
            {
                return Color.Olive;
            }

            switch (mappingObject.CatalogField.CatalogColumns[0].ElementType)
            {
                case MappingElementType.MultipleMappingField:
                    {
                        return Color.MediumTurquoise;
                    }
                case MappingElementType.MultipleMappingFunction:
                    return Color.Yellow;
                case MappingElementType.UserFunction:
                    return Color.DeepPink;
                default:
                    return Color.White;
            }
        }

        /// <summary>
        /// Assing a default mapping to miraculix fields
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void btnAssignDefault_Click_1(object sender, EventArgs e)
        {
            // The grid is refreshed only when the presenter reports that defaults were assigned.
            if (m_presenter.AssignDefaultMapping())
            {
                m_refreshGrid();
            }
        }

        private void checkShowAllTemplateFields_CheckedChanged(object sender, EventArgs e)
        {
            // Before Show the binding source holds only the view model type, so the cast gives
            // null and the change is ignored; this also covers CheckedChanged firing during
            // InitializeComponent.
            var viewModel = bindingSourceViewModel.DataSource as MiraculixEditorViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Copies the flag and rebinds, so FieldsFiltered is reread with the new setting.
            viewModel.ShowAllTemplateFields = checkShowAllTemplateFields.Checked;
            gridMapping.SetDataBinding(viewModel.FieldsFiltered, null, true);
        }

        /// <summary>
        /// Handles deletion before some rows where deleted
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event as</param>
        private void gridMapping_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Asks before deleting; on Yes the presenter removes the underlying MappingField
            // objects and the grid is rebound from the view model.
            if (ShowQuestionDialog(
                Translation.Txt(CLASS_NAME, "titleDoYoWantToDeleteRows", "Confirm deletion"),
                Translation.Txt(CLASS_NAME, "msgDoYoWantToDeleteRows", "Do you really want to delete records?")))
            {
                List<MappingField> toBeDeleted = new List<MappingField>();
                foreach (var ultraGridRow in e.Rows)
                {
                    // Rows whose object is not a MappingField are left out of the deletion list.
                    var mapping = ultraGridRow.ListObject as MappingField;
                    if (mapping != null)
                    {
                        toBeDeleted.Add(mapping);
                    }
                }

                m_presenter.Delete(toBeDeleted);
                m_refreshGrid();
            }

            // Always cancels the grid's own delete, so rows are removed only through the presenter
            // and the rebind, never directly by the grid.
            e.Cancel = true;
        }

        /// <summary>
        /// Handles event loading mapping from a file
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void btnLoadMapping_Click(object sender, EventArgs e)
        {
            // The grid is refreshed after every load attempt, whether or not the presenter changed
            // anything.
            m_presenter.LoadMapping();
            m_refreshGrid();
        }

        /// <summary>
        /// Handles event delete event log data binding
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void btnMetaDelete_Click(object sender, EventArgs e)
        {
            // Meta record actions need a selected section template; Guid.Empty means none is
            // selected.
            if (m_viewModel.SelectedSectionTemplate == Guid.Empty)
            {
                return;
            }

            // With no active row the null-conditional gives null and nothing happens.
            var selectedItem = gridMetaMapping.ActiveRow?.ListObject as MetaRecord;
            if (selectedItem == null)
            {
                return;
            }

            m_presenter.DeleteMetaRecordClicked(selectedItem);
            // Reassigning the data source makes the grid show the record list after the
            // presenter's change.
            gridMetaMapping.DataSource = m_viewModel.MetaRecords;
        }

        /// <summary>
        /// Hanles adding event using event databinding
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void btnMetaAdd_Click(object sender, EventArgs e)
        {
            if (m_viewModel.SelectedSectionTemplate == Guid.Empty)
            {
                return;
            }

            // The settings dialog builds a new MetaRecord; any result other than OK stops the add.
            var participantSelectionView = new ParticipantMappingSettings();
            if (participantSelectionView.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var newMetaRecord = participantSelectionView.Record;
            // Finds the catalog whose Pk matches the selected section catalog, or null when none
            // matches.
            var catalogInfo =
                m_viewModel.Catalogs.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionCatalog);

            // The mapping dialog gets the record together with all fields, the catalog fields and
            // the catalog info; the meta grid is rebound once it closes.
            using (var participantMappingView = new ParticipantMappingView(newMetaRecord, m_viewModel.FieldsAll,
                m_viewModel.CatalogFields, catalogInfo))
            {
                participantMappingView.ShowDialog();
                gridMetaMapping.DataSource = m_viewModel.MetaRecords;
            }
        }

        /// <summary>
        /// Hanles editing event using event databinding
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void btnMetaEdit_Click(object sender, EventArgs e)
        {
            if (m_viewModel.SelectedSectionTemplate == Guid.Empty)
            {
                return;
            }

            var selectedItem = gridMetaMapping.ActiveRow?.ListObject as MetaRecord;
            if (selectedItem == null)
            {
                return;
            }

            // Same lookup and dialog as adding, but editing the record in the active row.
            var catalogInfo =
                m_viewModel.Catalogs.FirstOrDefault(x => x.Pk == m_viewModel.SelectedSectionCatalog);
            using (var participantMappingView = new ParticipantMappingView(selectedItem, m_viewModel.FieldsAll, m_viewModel.CatalogFields,
                catalogInfo))
            {
                participantMappingView.ShowDialog();
                gridMetaMapping.DataSource = m_viewModel.MetaRecords;
            }
        }

        /// <summary>
        /// Disposed of managed objects
        /// </summary>
        /// <param name="disposing">if called from dispose</param>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return at once; handlers are detached only on the disposing path.
            if (m_isDisposed)
            {
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                //Unbind events
                {
                    gridMapping.InitializeLayout -= gridMapping_InitializeLayout;
                    gridMapping.InitializeRow -= gridMapping_InitializeRow;
                    gridMapping.ClickCellButton -= gridMapping_ClickCellButton;
                    gridMapping.BeforeRowsDeleted -= gridMapping_BeforeRowsDeleted;
                    btnMetaEdit.Click -= btnMetaEdit_Click;
                    btnMetaDelete.Click -= btnMetaDelete_Click;
                    btnMetaAdd.Click -= btnMetaAdd_Click;
                    btnSave.Click -= btnSave_Click;
                    btnAddCustomFields.Click -= btnAddCustomFields_Click;
                    btnAssignDefault.Click -= btnAssignDefault_Click_1;
                    checkShowAllTemplateFields.CheckedChanged -= checkShowAllTemplateFields_CheckedChanged;
                    btnLoadMapping.Click -= btnLoadMapping_Click;
                    // Detaching from the view model's events stops it from calling into this
                    // disposed form.
                    m_viewModel.TemplateSelectionHasChanged -= viewModel_TemplateSelectionHasChanged;
                    m_viewModel.CatalogSelectionHasChanged -= viewModel_CatalogSelectionHasChanged;
                    m_viewModel.FieldListHasChanged -= viewModel_FieldListHasChanged;
                    // The stored lambda fields are used so the exact delegates attached in Show
                    // are removed.
                    gridMapping.BeforeEnterEditMode -= gridMapping_BeforeEnterEditModeHandler;
                    comboNodeTemplates.BeforeDropDown -= comboNodeTemplates_BeforeDropDownHandler;
                    comboLatheralTemplates.BeforeDropDown -= comboLatheralTemplates_BeforeDropDownHandler;
                }

                //  Disposing managed objects
                gridMapping.Dispose();
                // Disposes the binding sources and layout managers that the designer created with
                // this container.
                components?.Dispose();
            }

            // Reached only on the first call, whether or not disposing is true.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Programm and UI for creation of .csv file after template is already mapped in miraculix application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            // Wired in the designer to the Save mapping to CSV button.
            SaveMappingToCSV();
        }

        /// <summary>
        /// Check for required fields exists, open file explorer.
        /// Create tuples from gridMapping data. Tuple consists of 3 elements: Table name, column Name, Tag Name.
        /// Create new list of tuples where only unique tag names are.
        /// Add also PODPhoto1,PODPhoto2,podmovie strings for SECOBS table.
        /// </summary>
        private void SaveMappingToCSV()
        {
            // Returns without a message unless catalog base, catalog custom and the cname prefix
            // all have text; the prefix is required but not written to the file.
            if (string.IsNullOrEmpty(txtCatalogBase.Text) || string.IsNullOrEmpty(txtCatalogCustom.Text) || string.IsNullOrEmpty(txtCnamePrefix.Text))
            {
                return;
            }

            using (SaveFileDialog SaveFileDialog1 = new SaveFileDialog())
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The false argument overwrites any existing file rather than appending to it.
                using (System.IO.TextWriter writer = new System.IO.StreamWriter(SaveFileDialog1.FileName, false))
                {
                List<Tuple<string, string, string>> SaveCSVList = new List<Tuple<string, string, string>>();

                // Reads the rows currently bound in the grid, which come from FieldsFiltered.
                foreach (var row in gridMapping.Rows)
                {
                    var data = row.ListObject as MappingField;
                    string sTableName = "";
                    string sName = "";
                    string sTagName = "";

                    // The tag name is the catalog field caption when there is one.
                    if (data.CatalogField != null && !string.IsNullOrEmpty(data.CatalogField.Caption))
                    {
                        sTagName = data.CatalogField.Caption;
                    }

                    // A custom field with target table and column takes precedence; otherwise the
                    // template field's TDIR_Key and COL_Bound_Column are used if both are set.
                    if (data.CustomField != null && data.CustomField.TargetColumn != null && data.CustomField.TargetTable != null)
                    {
                        sTableName = data.CustomField.TargetTable.Name;
                        sName = data.CustomField.TargetColumn.Name;
                    }
                    else if (data.TemplateField != null && !string.IsNullOrEmpty(data.TemplateField.TDIR_Key) && !string.IsNullOrEmpty(data.TemplateField.COL_Bound_Column))
                    {
                        sTableName = data.TemplateField.TDIR_Key;
                        sName = data.TemplateField.COL_Bound_Column;
                    }

                    // A row is kept only when table, column and tag are all set and the tag is not
                    // "0".
                    if (sName != "" && sTableName != "" && sTagName != "" && sTagName != "0")
                    {
                        // Rows for NODINSP and NODOBS tables are never written.
                        if(sTableName == "NODINSP" || sTableName == "NODOBS")
                        {
                            continue;
                        }

                        // NODE rows are split by tag text, matched case-sensitively. Example: tag
                        // PCDStartNode gives START_NODE. A tag containing both words stays
                        // START_NODE, because the second check then no longer sees NODE.
                        if (sTableName == "NODE" && sTagName.Contains("Start"))
                        {
                            sTableName = "START_NODE";
                        }
                        if (sTableName == "NODE" && sTagName.Contains("End"))
                        {
                            sTableName = "END_NODE";
                        }

                        // Identical table, column and tag triples are stored once, using a linear
                        // search of the list.
                        if (SaveCSVList.FindIndex(e => e.Item1 == sTableName && e.Item2 == sName && e.Item3 == sTagName) < 0)
                        {
                            SaveCSVList.Add(new Tuple<string, string, string>(sTableName, sName, sTagName));
                        }
                    }
                }

                bool firstSECOBS = true;
                // Output is sorted by table and column joined with an underscore, e.g. SECOBS_X.
                // Each line is base, custom, table, column and tag, joined with commas as they
                // are.
                foreach (var val in SaveCSVList.OrderBy(t => t.Item1 + "_" + t.Item2))
                {
                    writer.WriteLine(txtCatalogBase.Text + "," + txtCatalogCustom.Text + "," + val.Item1 + "," + val.Item2 + "," + val.Item3);
                    // After the first SECOBS line only, three fixed picture and clip lines are
                    // added once for that table.
                    if (firstSECOBS && val.Item1 == "SECOBS")
                    {
                        writer.WriteLine(txtCatalogBase.Text + "," + txtCatalogCustom.Text + "," + val.Item1 + ",V_OBS_Picture1,PODPhoto1");
                        writer.WriteLine(txtCatalogBase.Text + "," + txtCatalogCustom.Text + "," + val.Item1 + ",V_OBS_Picture2,PODPhoto2");
                        writer.WriteLine(txtCatalogBase.Text + "," + txtCatalogCustom.Text + "," + val.Item1 + ",V_OBS_Clip,podmovie");
                        firstSECOBS = false;
                    }
                }

                writer.Close();
                }
                // Confirms the written path; a cancelled dialog shows nothing.
                VXMessageBox.Show("Mapping saved into " + SaveFileDialog1.FileName, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
