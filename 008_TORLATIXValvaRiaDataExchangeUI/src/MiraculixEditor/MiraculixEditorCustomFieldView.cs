/*
 * Provides a form for editing custom field rows in an UltraGrid, backed by a
 * MiraculixEditorCustomFieldPresenter that the constructor builds with this view and a new
 * service. Show receives a view model and binds the grid to its CustomFields. It also points the
 * table combos at the view model's lists and hooks two handlers. One passes the clicked row to the
 * view model, and the other reloads the column combos before each edit. Initialize then attaches
 * translated captions and the four hidden combo editors to the grid columns. Save hands control to
 * the presenter before closing with OK, and Dispose unhooks every handler.
 */
namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinEditors;
    using Standards.Miraculix.Mappings.Entities;

    using UI.MiraculixEditor.MiraculixEditorNewFields;
    using ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;

    using Core;
    using Core.UI;

    public partial class MiraculixEditorCustomFieldView : Form, IMiraculixEditorCustomFieldView
    {
        #region Constructors

        public MiraculixEditorCustomFieldView()
        {
            InitializeComponent();

            // Runs even at design time, so the designer shows the fixed yellow add-row too.
            FromatGrid();

            // In the forms designer, creating the editors and the presenter is skipped, so the
            // design surface renders without the service. The combo fields stay null in that mode.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            // Must run before Show, because Show assigns DataSource on these combos and Initialize
            // hands them to the grid.
            CreateEditors();

            m_presenter = new MiraculixEditorCustomFieldPresenter(
                this,
                new MiraculixEditorCustomFieldService()
            );
        }

        #endregion
        #region Attribute and Properties

        /// <summary>
        /// Instance field initializers run before the constructor body, so the captions are
        /// resolved once per form when it is created.
        /// </summary>
        private readonly string TARGET_TABLE_COLUMN_CAPTION = Translation.Txt(CLASS_NAME, "TARGET_TABLE_COLUMN_CAPTION", "Target table");
        private readonly string TARGET_COLUMN_COLUMN_CAPTION = Translation.Txt(CLASS_NAME, "TARGET_COLUMN_COLUMN_CAPTION", "Target column");
        private readonly string REFERENCE_TABLE_COLUMN_CAPTION = Translation.Txt(CLASS_NAME, "REFERENCE_TABLE_COLUMN_CAPTION", "Reference table");
        private readonly string REFERENCE_COLUMN_COLUMN_CAPTION = Translation.Txt(CLASS_NAME, "REFERENCE_COLUMN_COLUMN_CAPTION", "Reference column");

        /// <summary>
        /// These keys must equal the grid band's column names. The editable columns are the
        /// *Display ones, while TargetColumn and ReferenceColumn stay hidden.
        /// </summary>
        private const string TARGET_TABLE = "TargetTable";
        private const string TARGET_COLUMN = "TargetColumnDisplay";

        private const string REFERENCE_TABLE = "ReferenceTable";
        private const string REFERENCE_COLUMN = "ReferenceColumnDisplay";
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Form.MiraculixEditorCustomFieldView";

        /// <summary>
        /// Items placed in the combo data sources must expose properties with exactly these names
        /// for display and value binding.
        /// </summary>
        private const string COMBO_EDITOR_CAPTION_FIELD = "Caption"; // no nedeed to put it in resources
        private const string COMBO_EDITOR_CALUE_FIELD = "VxObject"; // no nedeed to put it in resources
        readonly MiraculixEditorCustomFieldPresenter m_presenter;
        /// <summary>
        /// Both handlers are kept in fields because anonymous delegates can only be unsubscribed
        /// through the same instance, which Dispose does.
        /// </summary>
        ClickCellEventHandler gridCustomFields_ClickCellHandler;
        CancelEventHandler gridCustomFields_BeforeEnterEditMode;

        private bool m_isDisposed;

        public List<MappingField> Fields
        {
            get
            {
                // Show must have run first; before that m_fields is null and reading Fields
                // throws.
                return m_fields();
            }
        }

        private Func<List<MappingField>> m_fields;

        #endregion
        #region Event Handler Methodes


        public void Show(MiraculixEditorCustomFieldViewModel viewModel)
        {
            gridCustomFields.SetDataBinding(viewModel.CustomFields, null, true);

            // Captures the view model, so each read of Fields returns its current MappingFields
            // rather than a copy taken at Show time.
            m_fields = delegate()
            {
                return viewModel.MappingFields;
            };

            comboTarget.DataSource = viewModel.TargetTableList;

            comboReferenceTableEditor.DataSource = viewModel.ReferenceTableList;

            gridCustomFields_ClickCellHandler = delegate(object sender, ClickCellEventArgs args)
            {
                // SelectedField becomes null when the clicked row's object is not a
                // MiraculixEditorCustomFieldModel, for example an empty add row.
                viewModel.SelectedField = args.Cell.Row.ListObject as
                MiraculixEditorCustomFieldModel;
            };

            this.gridCustomFields.ClickCell += gridCustomFields_ClickCellHandler;

            // Reassigns the column lists each time a cell enters edit mode, so the column combos
            // reflect whatever the lists hold after the latest row click.
            gridCustomFields_BeforeEnterEditMode = delegate(object sender, CancelEventArgs args)
                {
                    comboTargetColumnEditor.DataSource = viewModel.TargetColumnList;

                    comboReferenceColumnEditor.DataSource = viewModel.ReferenceColumnList;
                };
            this.gridCustomFields.BeforeEnterEditMode += gridCustomFields_BeforeEnterEditMode;

            // Runs after SetDataBinding so that the column lookups in Initialize see the bound
            // band.
            Initialize();
        }

        private void FromatGrid()
        {
            // Keeps an empty add row fixed at the top of the grid, highlighted yellow with black
            // text.
            this.gridCustomFields.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
            this.gridCustomFields.DisplayLayout.Override.TemplateAddRowCellAppearance.BackColor = Color.Yellow;
            this.gridCustomFields.DisplayLayout.Override.TemplateAddRowCellAppearance.ForeColor = Color.Black;
        }

        private void Initialize()
        {
            // With RowSelect, a click on any cell selects the whole row, and ClickCell still
            // reports the row to the view model.
            gridCustomFields.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

            // Each column is configured only when present, so a missing column is skipped instead
            // of throwing.
            if (gridCustomFields.DisplayLayout.Bands[0].Columns.Exists(TARGET_TABLE))
            {
                gridCustomFields.DisplayLayout.Bands[0].Columns[TARGET_TABLE].Header.Caption = TARGET_TABLE_COLUMN_CAPTION;
                
                gridCustomFields.DisplayLayout.Bands[0].Columns[TARGET_TABLE].EditorComponent = this.comboTarget;
                
            }
            if (gridCustomFields.DisplayLayout.Bands[0].Columns.Exists(TARGET_COLUMN))
            {
                gridCustomFields.DisplayLayout.Bands[0].Columns[TARGET_COLUMN].Header.Caption = TARGET_COLUMN_COLUMN_CAPTION;
                
                gridCustomFields.DisplayLayout.Bands[0].Columns[TARGET_COLUMN].EditorComponent = this.comboTargetColumnEditor;
            }
            if (gridCustomFields.DisplayLayout.Bands[0].Columns.Exists(REFERENCE_COLUMN))
            {
                gridCustomFields.DisplayLayout.Bands[0].Columns[REFERENCE_COLUMN].Header.Caption = REFERENCE_COLUMN_COLUMN_CAPTION;

                gridCustomFields.DisplayLayout.Bands[0].Columns[REFERENCE_COLUMN].EditorComponent = this.comboReferenceColumnEditor;
            }
            if (gridCustomFields.DisplayLayout.Bands[0].Columns.Exists(REFERENCE_TABLE))
            {
                gridCustomFields.DisplayLayout.Bands[0].Columns[REFERENCE_TABLE].Header.Caption = REFERENCE_TABLE_COLUMN_CAPTION;
                // Column auto-fit is switched on only when the reference table column exists.
                gridCustomFields.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                gridCustomFields.DisplayLayout.Bands[0].Columns[REFERENCE_TABLE].EditorComponent = this.comboReferenceTableEditor;

            }

            this.Icon = VxIconProvider.GetIcon();

            this.Text = Translation.Txt(CLASS_NAME, "WindowTitle", "Add custom fields");
        }

        private void CreateEditors()
        {
            // The combos are never shown directly. They are added to Controls so that they have a
            // parent and are disposed with the form, and the grid borrows them as cell editors.
            this.comboTarget = new UltraComboEditor()
            {
                Location = new System.Drawing.Point(25, 455),
                Name = "comboTarget",
                Size = new System.Drawing.Size(89, 21),
                TabIndex = 3,
                Visible = false
            };
            this.comboTarget.BeginInit();
            this.Controls.Add(this.comboTarget);
            this.comboTarget.EndInit();
            // DisplayMember and ValueMember are set after EndInit and before any DataSource
            // arrives in Show.
            this.comboTarget.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            this.comboTarget.ValueMember = COMBO_EDITOR_CALUE_FIELD;


            this.comboTargetColumnEditor = new UltraComboEditor()
            {
                Name = "comboTargetColumnEditor",
                TabIndex = 22,
                Location = new System.Drawing.Point(25, 455),
                Size = new System.Drawing.Size(89, 21),
                Visible = false
            };
            this.comboTargetColumnEditor.BeginInit();
            this.Controls.Add(this.comboTargetColumnEditor);
            this.comboTargetColumnEditor.EndInit();
            this.comboTargetColumnEditor.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            this.comboTargetColumnEditor.ValueMember = COMBO_EDITOR_CALUE_FIELD;


            this.comboReferenceTableEditor = new UltraComboEditor()
            {
                Name = "comboReferenceTableEditor",
                TabIndex = 23,
                Location = new System.Drawing.Point(25, 455),
                Size = new System.Drawing.Size(89, 21),
                Visible = false
            };
            this.comboReferenceTableEditor.BeginInit();
            this.Controls.Add(this.comboReferenceTableEditor);
            this.comboReferenceTableEditor.EndInit();
            this.comboReferenceTableEditor.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            this.comboReferenceTableEditor.ValueMember = COMBO_EDITOR_CALUE_FIELD;


            this.comboReferenceColumnEditor = new UltraComboEditor()
            {
                Name = "comboReferenceColumnEditor",
                TabIndex = 24,
                Location = new System.Drawing.Point(25, 455),
                Size = new System.Drawing.Size(89, 21),
                Visible = false
            };
            this.comboReferenceColumnEditor.BeginInit();
            this.Controls.Add(this.comboReferenceColumnEditor);
            this.comboReferenceColumnEditor.EndInit();
            this.comboReferenceColumnEditor.DisplayMember = COMBO_EDITOR_CAPTION_FIELD;
            this.comboReferenceColumnEditor.ValueMember = COMBO_EDITOR_CALUE_FIELD;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The presenter runs before the form closes. If it throws, DialogResult is never set
            // and the form stays open.
            m_presenter.AddFieldsFieldHasBeenClicked();

            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }


        private void gridCustomFields_AfterExitEditMode(object sender, EventArgs e)
        {
            // Returns early on a non-grid sender, no active row, or a row whose object is not the
            // model, such as the template add row.
            UltraGrid grid = sender as UltraGrid;

            if (grid == null)
            { return; }

            UltraGridRow row = grid.ActiveRow;

            if (row == null)
            { return; }

            MiraculixEditorCustomFieldModel customField = row.ListObject as MiraculixEditorCustomFieldModel;

            if (customField == null)
            { return; }

            // Colours the active row after an edit: LightYellow when the model reports IsValid,
            // and OrangeRed otherwise.
            row.Appearance.BackColor = customField.IsValid ? Color.LightYellow : Color.OrangeRed;

        }

        protected override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops, including the base call.
            if (m_isDisposed)
            { return; }

            m_isDisposed = true;

            if (disposing)
            {
                this.gridCustomFields.AfterExitEditMode -= this.gridCustomFields_AfterExitEditMode;

                this.btnSave.Click -= btnSave_Click;

                this.btnCancel.Click -= btnCancel_Click;

                // If Show never ran, these handler fields are null, and removing a null handler
                // does nothing.
                this.gridCustomFields.ClickCell -= gridCustomFields_ClickCellHandler;

                this.gridCustomFields.BeforeEnterEditMode -= gridCustomFields_BeforeEnterEditMode;

                // The grid is disposed explicitly, while components holds the two binding sources.
                this.gridCustomFields.Dispose();

                if (components != null)
                { components.Dispose(); }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
