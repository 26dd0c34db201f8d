/*
 * A WinForms dialog for editing the field mappings of one selected participant record in an
 * Infragistics grid. The constructor builds the grid layout and four hidden combo editors, then
 * creates a MetaRecordPresenter around this form. Show takes a view model, binds the grid and
 * combos to it, and wires two lambda handlers: one reports the clicked row and one refreshes the
 * target-column list. Add, delete and advanced-mapping actions go to the presenter, and the form
 * colours rows by validity after edits. Load applies translated captions and attaches the editors
 * to columns by key.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.UI.Properties;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    /// <summary>
    /// Implements IMetaRecordView. Its public methods Show, AdvancedMapping and ShowQuestionDialog
    /// are the ones an outside caller such as the presenter can use.
    /// </summary>
    public class ParticipantMappingView : Form, IMetaRecordView
    {
        /// <summary>
        /// The participant passed to the presenter at construction and again on every Add click.
        /// </summary>
        private readonly MetaRecord m_selectedParticipant;
        private readonly BindingList<MappingField> m_fieldsAll;
        /// <summary>
        /// Used as the translation scope for every Translation.Txt call in this form.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.ParticipantMappingView";
        /// <summary>
        /// The column keys below must match the UltraGridColumn keys built in InitializeComponent,
        /// because InitializeTranslations finds columns by these strings.
        /// </summary>
        private const string ADVANCED_MAPPING = "AdvancedMapping";
        private const string TARGET_TABLE = "TargetTable";
        private const string TARGET_COLUMN = "TargetColumnDisplay";
        private const string REFERENCE_TABLE = "ReferenceTable";
        private const string META_OBJECT_TYPE = "MetaObjectType";
        private const string GRID_COLUMN_CATALOG = "CatalogFieldDisplay";
        /// <summary>
        /// The combo editors display each item's Caption and store its VxObject. editorCatalogField
        /// is the exception and stores "Field".
        /// </summary>
        private const string COMBO_EDITOR_CAPTION_FIELD = "Caption";
        private const string COMBO_EDITOR_CALUE_FIELD = "VxObject";
        /// <summary>
        /// Resolved once per instance when the form is constructed, with the English text as
        /// fallback.
        /// </summary>
        private readonly string TARGET_TABLE_COLUMN_CAPTION = Translation.Txt(CLASS_NAME, "TARGET_TABLE_COLUMN_CAPTION", "Meta table");
        private readonly string TARGET_COLUMN_COLUMN_CAPTION = Translation.Txt(CLASS_NAME, "TARGET_COLUMN_COLUMN_CAPTION", "Meta column");
        private readonly string REFERENCE_TABLE_COLUMN_CAPTION = Translation.Txt(CLASS_NAME, "REFERENCE_TABLE_COLUMN_CAPTION", "User table");
        private readonly string META_OBJECT_TYPE_CAPTION = Translation.Txt(CLASS_NAME, "META_OBJECT_TYPE_CAPTION_CAPTION", "Type");

        /// <summary>
        /// Created hidden in CreateEditors and used only as EditorComponent for grid cells, never
        /// shown on their own.
        /// </summary>
        private UltraComboEditor comboTarget;
        private UltraComboEditor comboTargetColumnEditor;
        private UltraComboEditor comboReferenceTableEditor;
        private UltraComboEditor editorCatalogField;
        private MetaRecordPresenter m_presenter;
        private MetaRecordViewModel m_viewModel;
        public BindingList<CatalogFieldComboEditorWrapper> m_catalogFields;
        /// <summary>
        /// Makes Dispose run its body at most once.
        /// </summary>
        private bool m_isDisposed;
        /// <summary>
        /// Kept in fields so Dispose can unsubscribe the lambdas that Show attaches.
        /// </summary>
        private ClickCellEventHandler gridMapping_ClickCellHandler;
        private CancelEventHandler gridMapping_BeforeEnterEditMode;

        private IContainer components;
        private UltraGrid gridMapping;
        private Infragistics.Win.Misc.UltraButton btnSave;
        private BindingSource mappingFieldBindingSource;
        private BindingSource participantMappingRecordBindingSource;
        private Infragistics.Win.Misc.UltraButton btnAdd;

        public ParticipantMappingView(MetaRecord selectedParticipant,
            BindingList<MappingField> fieldsAll, BindingList<CatalogFieldComboEditorWrapper> catalogFields, CatalogInfo catalog)
        {
            m_selectedParticipant = selectedParticipant;
            m_fieldsAll = fieldsAll;
            m_catalogFields = catalogFields;

            InitializeComponent();
            // Enables the grid's add-new row template before any data is bound.
            FromatGrid();
            Icon = VxIconProvider.GetIcon();

            // In the designer the form stops here, so the editors and the presenter stay null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            CreateEditors();

            // Created after CreateEditors. Show dereferences comboTarget and the other editors, so
            // any call to Show must come after they exist.
            m_presenter = new MetaRecordPresenter(this, m_selectedParticipant, m_fieldsAll, catalog);
        }

        public void Show(MetaRecordViewModel viewModel)
        {
            m_viewModel = viewModel;

            // Rebinds the grid to the view model's list, replacing the design-time binding source
            // set in InitializeComponent.
            gridMapping.SetDataBinding(viewModel.CustomFields, null, true);

            comboTarget.DataSource = viewModel.TargetTableList;
            comboReferenceTableEditor.DataSource = viewModel.ReferenceTableList;
            editorCatalogField.DataSource = m_catalogFields;

            // Each call to Show subscribes new handlers and overwrites these fields, and Dispose
            // unsubscribes only the last stored pair.
            gridMapping_ClickCellHandler = (object sender, ClickCellEventArgs args) =>
            {
                // A row whose object is not a ParticipantMappingRecord sets SelectedField to null.
                viewModel.SelectedField = args.Cell.Row.ListObject as ParticipantMappingRecord;
            };
            gridMapping.ClickCell += gridMapping_ClickCellHandler;

            gridMapping_BeforeEnterEditMode = (object sender, CancelEventArgs args) =>
            {
                // Reassigned on every edit start, so the column combo shows whatever
                // TargetColumnList holds when editing begins, not when Show ran.
                comboTargetColumnEditor.DataSource = viewModel.TargetColumnList; 
            };
            gridMapping.BeforeEnterEditMode += gridMapping_BeforeEnterEditMode;
        }

        /// <summary>
        /// Blocks until the modal dialog closes. It returns its Field whatever the dialog result,
        /// then disposes the dialog.
        /// </summary>
        public MiraculixField AdvancedMapping(string catalogName, string title)
        {
            using (var advancedMappingView = new AdvancedMappingView(catalogName, title))
            {
                advancedMappingView.ShowDialog();
                return advancedMappingView.Field;
            }
        }

        /// <summary>
        /// Runs after the constructor, so the band's columns and the hidden editors already exist
        /// when captions and editors are attached.
        /// </summary>
        private void ParticipantMappingView_Load(object sender, EventArgs e)
        {
            InitializeTranslations();
        }

        private void FromatGrid()
        {
            gridMapping.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
        }

        /// <summary>
        /// "Ok" only closes the form. Nothing is saved here.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each combo is added to Controls while invisible so it has a parent for the grid to embed
        /// it. All four share one off-layout position and size.
        /// </summary>
        private void CreateEditors()
        {
            comboTarget = new UltraComboEditor()
            {
                Location = new System.Drawing.Point(25, 455),
                Name = "comboTarget",
                Size = new System.Drawing.Size(89, 21),
                TabIndex = 3,
                Visible = false
            };
            ((System.ComponentModel.ISupportInitialize)(comboTarget)).BeginInit();
            Controls.Add(comboTarget);
            ((System.ComponentModel.ISupportInitialize)(comboTarget)).EndInit();
            comboTarget.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            comboTarget.ValueMember = COMBO_EDITOR_CALUE_FIELD;

            comboTargetColumnEditor = new UltraComboEditor()
            {
                Name = "comboTargetColumnEditor",
                TabIndex = 22,
                Location = new System.Drawing.Point(25, 455),
                Size = new System.Drawing.Size(89, 21),
                Visible = false
            };
            ((System.ComponentModel.ISupportInitialize)(comboTargetColumnEditor)).BeginInit();
            Controls.Add(comboTargetColumnEditor);
            ((System.ComponentModel.ISupportInitialize)(comboTargetColumnEditor)).EndInit();
            comboTargetColumnEditor.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            comboTargetColumnEditor.ValueMember = COMBO_EDITOR_CALUE_FIELD;

            comboReferenceTableEditor = new UltraComboEditor()
            {
                Name = "comboReferenceTableEditor",
                TabIndex = 23,
                Location = new System.Drawing.Point(25, 455),
                Size = new System.Drawing.Size(89, 21),
                Visible = false
            };
            ((System.ComponentModel.ISupportInitialize)(comboReferenceTableEditor)).BeginInit();
            Controls.Add(comboReferenceTableEditor);
            ((System.ComponentModel.ISupportInitialize)(comboReferenceTableEditor)).EndInit();
            comboReferenceTableEditor.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            comboReferenceTableEditor.ValueMember = COMBO_EDITOR_CALUE_FIELD;

            editorCatalogField = new UltraComboEditor()
            {
                Name = "editorCatalogField",
                TabIndex = 23,
                Location = new System.Drawing.Point(25, 455),
                Size = new System.Drawing.Size(89, 21),
                Visible = false
            };
            ((System.ComponentModel.ISupportInitialize)(editorCatalogField)).BeginInit();
            Controls.Add(editorCatalogField);
            ((System.ComponentModel.ISupportInitialize)(editorCatalogField)).EndInit();
            editorCatalogField.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            editorCatalogField.ValueMember = "Field";
        }

        /// <summary>
        /// Only the active row is recoloured: LightYellow when the record is valid, OrangeRed
        /// otherwise. Other rows keep their last colour until they are edited again.
        /// </summary>
        private void gridMapping_AfterExitEditMode(object sender, EventArgs e)
        {
            if (!(sender is UltraGrid gridFeature))
                return;
            UltraGridRow activeRow = gridFeature.ActiveRow;
            if (activeRow == null)
                return;
            if (!(activeRow.ListObject is ParticipantMappingRecord record))
                return;

            activeRow.Appearance.BackColor = record.IsValid ? Color.LightYellow : Color.OrangeRed;
        }

        /// <summary>
        /// Handles only the advanced-mapping button column. The cell is refreshed because the
        /// presenter may have changed the record behind it.
        /// </summary>
        private void gridMapping_ClickCellButton(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key != ADVANCED_MAPPING)
                return;

            m_presenter.AdvancedMappingClicked(e.Cell.Row.ListObject as ParticipantMappingRecord);
            e.Cell.Refresh();
        }

        public bool ShowQuestionDialog(string title, string message)
        {
            // Returns true only for Yes. No or closing the box gives false.
            var result = MessageDialogs.VXMessageBox.Show(message, title, MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes) return true;
            return false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            m_presenter.Add(m_selectedParticipant);
        }

        /// <summary>
        /// Besides captions, this attaches editors and formatters. Each block checks Exists first,
        /// so a column absent from the band is skipped without error.
        /// </summary>
        private void InitializeTranslations()
        {
            // Set here rather than in FromatGrid, so it takes effect only after Load.
            gridMapping.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists(TARGET_TABLE))
            {
                gridMapping.DisplayLayout.Bands[0].Columns[TARGET_TABLE].Header.Caption = TARGET_TABLE_COLUMN_CAPTION;
                gridMapping.DisplayLayout.Bands[0].Columns[TARGET_TABLE].EditorComponent = comboTarget;
                gridMapping.DisplayLayout.Bands[0].Columns[TARGET_TABLE].FormatInfo = new VxObjectFormatter();
            }
            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists(TARGET_COLUMN))
            {
                gridMapping.DisplayLayout.Bands[0].Columns[TARGET_COLUMN].Header.Caption = TARGET_COLUMN_COLUMN_CAPTION;
                gridMapping.DisplayLayout.Bands[0].Columns[TARGET_COLUMN].EditorComponent = comboTargetColumnEditor;
                gridMapping.DisplayLayout.Bands[0].Columns[TARGET_COLUMN].FormatInfo = new VxObjectFormatter();
            }
            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists(META_OBJECT_TYPE))
            {
                gridMapping.DisplayLayout.Bands[0].Columns[META_OBJECT_TYPE].Header.Caption = META_OBJECT_TYPE_CAPTION;
            }
            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists(REFERENCE_TABLE))
            {
                gridMapping.DisplayLayout.Bands[0].Columns[REFERENCE_TABLE].Header.Caption = REFERENCE_TABLE_COLUMN_CAPTION;
                // Auto-fit is turned on only when the reference-table column exists.
                gridMapping.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                gridMapping.DisplayLayout.Bands[0].Columns[REFERENCE_TABLE].EditorComponent = comboReferenceTableEditor;
                gridMapping.DisplayLayout.Bands[0].Columns[REFERENCE_TABLE].FormatInfo = new VxObjectFormatter();
            }
            if (gridMapping.DisplayLayout.Bands[0].Columns.Exists(GRID_COLUMN_CATALOG))
            {
                gridMapping.DisplayLayout.Bands[0].Columns[GRID_COLUMN_CATALOG].EditorComponent = editorCatalogField;
                gridMapping.DisplayLayout.Bands[0].Columns[GRID_COLUMN_CATALOG].Header.Caption = Translation.Txt(CLASS_NAME, GRID_COLUMN_CATALOG, "Miraculix field");
            }

            Icon = VxIconProvider.GetIcon();
            Text = Translation.Txt(CLASS_NAME, "WindowTitle", "Add meta mapping");
        }

        /// <summary>
        /// Rows are never removed by the grid itself. On confirmation the presenter deletes them
        /// from its data, and rows whose object is not a ParticipantMappingRecord are left out of
        /// the list.
        /// </summary>
        private void gridMapping_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (ShowQuestionDialog(Translation.Txt(CLASS_NAME, "titleDoYoWantToDeleteRows", "Confirm deletion"),
                Translation.Txt(CLASS_NAME, "msgDoYoWantToDeleteRows", "Do you really want to delete records?")))
            {
                var deleteList = new List<ParticipantMappingRecord>();
                foreach (var row in e.Rows)
                {
                    if (row.ListObject is ParticipantMappingRecord tmp)
                        deleteList.Add(tmp);
                }
                m_presenter.Delete(deleteList);
            }

            // Always cancels the grid's own deletion, even after confirming, so removal happens
            // only through the presenter.
            e.Cancel = true;
        }

        /// <summary>
        /// Detaches every handler before disposing the grid. The hidden combos are child controls
        /// and are disposed by base.Dispose with the other controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed) return;
            m_isDisposed = true;

            if (disposing)
            {
                gridMapping.AfterExitEditMode -= gridMapping_AfterExitEditMode;
                gridMapping.ClickCellButton -= gridMapping_ClickCellButton;
                gridMapping.BeforeRowsDeleted -= gridMapping_BeforeRowsDeleted;
                btnSave.Click -= btnSave_Click;
                btnAdd.Click -= btnAdd_Click;
                Load -= ParticipantMappingView_Load;
                gridMapping.ClickCell -= gridMapping_ClickCellHandler;
                gridMapping.BeforeEnterEditMode -= gridMapping_BeforeEnterEditMode;

                gridMapping.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid band in designer style. Column keys must match ParticipantMappingRecord
        /// property names to bind. CatalogField, TargetColumn and IsValid are hidden, while
        /// ReferenceTable, TargetTable and MetaObjectType cells are disabled. The zero-width
        /// AdvancedMapping column is an unbound button column widened to 27 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var band = new UltraGridBand("ParticipantMappingRecord", -1);
            var columnField = new UltraGridColumn("Field");
            var columnCatalogField = new UltraGridColumn("CatalogField");
            var columnReferenceTable = new UltraGridColumn(REFERENCE_TABLE);
            var columnTargetTable = new UltraGridColumn(TARGET_TABLE);
            var columnTargetColumn = new UltraGridColumn("TargetColumn");
            var columnTargetColumnDisplay = new UltraGridColumn(TARGET_COLUMN);
            var columnMetaObjectType = new UltraGridColumn(META_OBJECT_TYPE);
            var columnIsValid = new UltraGridColumn("IsValid");
            var columnCatalogFieldDisplay = new UltraGridColumn(GRID_COLUMN_CATALOG);
            var columnAdvancedMapping = new UltraGridColumn(ADVANCED_MAPPING, 0);
            var appearanceAdd = new Infragistics.Win.Appearance();
            gridMapping = new UltraGrid();
            participantMappingRecordBindingSource = new BindingSource(components);
            btnSave = new Infragistics.Win.Misc.UltraButton();
            btnAdd = new Infragistics.Win.Misc.UltraButton();
            mappingFieldBindingSource = new BindingSource(components);
            ((ISupportInitialize)(gridMapping)).BeginInit();
            ((ISupportInitialize)(participantMappingRecordBindingSource)).BeginInit();
            ((ISupportInitialize)(mappingFieldBindingSource)).BeginInit();
            SuspendLayout();
            // 
            // gridMapping
            // 
            gridMapping.DataSource = participantMappingRecordBindingSource;
            columnField.Header.VisiblePosition = 0;
            columnCatalogField.Header.VisiblePosition = 5;
            columnCatalogField.Hidden = true;
            columnReferenceTable.CellActivation = Activation.Disabled;
            columnReferenceTable.Header.VisiblePosition = 1;
            columnTargetTable.CellActivation = Activation.Disabled;
            columnTargetTable.Header.VisiblePosition = 2;
            columnTargetColumn.Header.VisiblePosition = 8;
            columnTargetColumn.Hidden = true;
            columnTargetColumnDisplay.Header.VisiblePosition = 4;
            columnMetaObjectType.CellActivation = Activation.Disabled;
            columnMetaObjectType.CellClickAction = CellClickAction.EditAndSelectText;
            columnMetaObjectType.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
            columnMetaObjectType.Header.VisiblePosition = 3;
            columnIsValid.Header.VisiblePosition = 6;
            columnIsValid.Hidden = true;
            columnCatalogFieldDisplay.Header.VisiblePosition = 7;
            columnAdvancedMapping.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            columnAdvancedMapping.Header.Caption = "";
            columnAdvancedMapping.Header.VisiblePosition = 9;
            columnAdvancedMapping.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            columnAdvancedMapping.Width = 27;
            band.Columns.AddRange(new object[] {
                columnField,
                columnCatalogField,
                columnReferenceTable,
                columnTargetTable,
                columnTargetColumn,
                columnTargetColumnDisplay,
                columnMetaObjectType,
                columnIsValid,
                columnCatalogFieldDisplay,
                columnAdvancedMapping});
            gridMapping.DisplayLayout.BandsSerializer.Add(band);
            gridMapping.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            gridMapping.Location = new Point(12, 44);
            gridMapping.Name = "gridMapping";
            gridMapping.Size = new Size(718, 397);
            gridMapping.TabIndex = 0;
            gridMapping.AfterExitEditMode += gridMapping_AfterExitEditMode;
            gridMapping.ClickCellButton += gridMapping_ClickCellButton;
            gridMapping.BeforeRowsDeleted += gridMapping_BeforeRowsDeleted;
            // 
            // participantMappingRecordBindingSource
            // 
            participantMappingRecordBindingSource.DataSource = typeof(ParticipantMappingRecord);
            // 
            // btnSave
            // 
            btnSave.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnSave.Location = new Point(318, 457);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 35);
            btnSave.TabIndex = 1;
            btnSave.Text = "Ok";
            btnSave.Click += btnSave_Click;
            // 
            // btnAdd
            // 
            appearanceAdd.Image = Resources.icon_new;
            btnAdd.Appearance = appearanceAdd;
            btnAdd.Location = new Point(688, 12);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(42, 26);
            btnAdd.TabIndex = 3;
            btnAdd.Click += btnAdd_Click;
            // 
            // mappingFieldBindingSource
            // 
            mappingFieldBindingSource.DataSource = typeof(MappingField);
            // 
            // ParticipantMappingView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(742, 504);
            Controls.Add(btnAdd);
            Controls.Add(btnSave);
            Controls.Add(gridMapping);
            MaximumSize = new Size(758, 543);
            Name = "ParticipantMappingView";
            Text = "ParticipantMappingView";
            Load += ParticipantMappingView_Load;
            ((ISupportInitialize)(gridMapping)).EndInit();
            ((ISupportInitialize)(participantMappingRecordBindingSource)).EndInit();
            ((ISupportInitialize)(mappingFieldBindingSource)).EndInit();
            ResumeLayout(false);
        }
    }
}
