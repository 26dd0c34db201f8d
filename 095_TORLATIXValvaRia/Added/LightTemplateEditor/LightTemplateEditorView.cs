/*
 * The constructor builds the whole form and then hands the form to LightTemplateEditorPresenter,
 * which reads and fills the dialog through the view properties at the end of the file.
 * ValueListBinding and VariantList come from property initializers, so they exist before the
 * constructor body binds and places them. OK runs OnOk, which commits the grid edit, refuses
 * duplicate list entries and asks the presenter to save. Only a successful save sets
 * DialogResult.OK and closes the form.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.LightTemplateEditor
{
    /// <summary>
    /// The light template editor of one column of a template view (opened from a grid's column header): caption,
    /// default value, visible / mandatory / value transfer flags, transfer target and the column's value list.
    /// OK saves through LightTemplateEditorPresenter into the project's user columns (and distributes the
    /// template when asked); the list's context menu adds and deletes entries.
    /// </summary>
    public class LightTemplateEditorView : Form, ILightTemplateEditorView
    {
        /// <summary>
        /// First argument of every Translation.Txt call in this form.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LightTemplateEditor.LightTemplateEditorView";

        private readonly TextBox m_caption = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox m_default = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox m_transferTo = new TextBox { Dock = DockStyle.Fill };
        private readonly CheckBox m_visible = new CheckBox { AutoSize = true };
        private readonly CheckBox m_transfer = new CheckBox { AutoSize = true };
        private readonly CheckBox m_mandatory = new CheckBox { AutoSize = true };
        private readonly CheckBox m_distribute = new CheckBox { AutoSize = true };
        /// <summary>
        /// With AllowUserToAddRows off, new list entries come only through the context menu, not
        /// from an empty last row.
        /// </summary>
        private readonly DataGridView m_list = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false };
        /// <summary>
        /// DialogResult.None keeps OK (or Enter, as AcceptButton) from closing the form by itself.
        /// OnOk closes it only after a save succeeds.
        /// </summary>
        private readonly Button m_ok = new Button { DialogResult = DialogResult.None };
        /// <summary>
        /// When the form is shown as a dialog, Cancel (or Escape, as CancelButton) closes it
        /// without saving.
        /// </summary>
        private readonly Button m_cancel = new Button { DialogResult = DialogResult.Cancel };
        private readonly LightTemplateEditorPresenter m_presenter;

        public LightTemplateEditorView(string progViewName, string columnKey, DataConnector globalConnector, DataConnector localConnector)
        {
            ProgViewName = progViewName;
            ColumnKey = columnKey;
            Text = Translation.Txt(CLASS_NAME, "Title", "Template column {0}", columnKey);
            Width = 460;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            m_visible.Text = Translation.Txt(CLASS_NAME, "Visible", "Visible");
            m_transfer.Text = Translation.Txt(CLASS_NAME, "Transfer", "Value transfer");
            m_mandatory.Text = Translation.Txt(CLASS_NAME, "Mandatory", "Mandatory");
            m_distribute.Text = Translation.Txt(CLASS_NAME, "Distribute", "Distribute template");
            m_ok.Text = Translation.Txt(CLASS_NAME, "OK", "OK");
            m_cancel.Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel");

            // The two columns show the DataValue and DisplayText members of whatever data source
            // ValueListBinding is given later.
            m_list.DataSource = ValueListBinding;
            m_list.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "DataValue", HeaderText = Translation.Txt(CLASS_NAME, "Value", "Value"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            m_list.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "DisplayText", HeaderText = Translation.Txt(CLASS_NAME, "Text", "Text"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            m_list.ContextMenuStrip = new ContextMenuStrip();
            // These handlers read m_presenter only when an item is clicked, so assigning it
            // further down is in time.
            m_list.ContextMenuStrip.Items.Add(Translation.Txt(CLASS_NAME, "NewEntry", "New entry"), null, (s, e) => m_presenter.RunFunctionOnContextMenu(1));
            m_list.ContextMenuStrip.Items.Add(Translation.Txt(CLASS_NAME, "DeleteEntry", "Delete entry"), null, (s, e) => m_presenter.RunFunctionOnContextMenu(3));

            // AddRow takes the row index from RowStyles.Count, so rows follow the call order:
            // caption 0, default 1, variant 2, transfer target 3, and the check boxes 4 to 6. The
            // grid then lands in row 7, the percent row that takes the remaining height.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 9 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, Translation.Txt(CLASS_NAME, "Caption", "Caption"), m_caption);
            AddRow(layout, Translation.Txt(CLASS_NAME, "Default", "Default value"), m_default);
            AddRow(layout, Translation.Txt(CLASS_NAME, "Variant", "Variant"), VariantList);
            AddRow(layout, Translation.Txt(CLASS_NAME, "TransferTo", "Transfer to"), m_transferTo);
            AddRow(layout, null, m_visible);
            AddRow(layout, null, m_transfer);
            AddRow(layout, null, m_mandatory);
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.Controls.Add(m_list, 0, layout.RowStyles.Count - 1);
            layout.SetColumnSpan(m_list, 2);
            // RightToLeft puts the first control at the right edge: Cancel, then OK, then the
            // distribute check box.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { m_cancel, m_ok, m_distribute });
            Controls.Add(layout);
            Controls.Add(buttons);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            m_ok.Click += OnOk;

            // The presenter gets the view only once every control and binding exists.
            m_presenter = new LightTemplateEditorPresenter(this);
            // When the column is not found, nothing is loaded and OK stays disabled, so the dialog
            // can only be cancelled.
            if (m_presenter.ColumnFound)
                m_presenter.Initialize();
            else
                ConfirmButtonEnabled = false;
        }

        /// <summary>
        /// Adds an auto-sized row. A null label leaves column 0 empty, so the check boxes line up
        /// under the other editors in column 1.
        /// </summary>
        private static void AddRow(TableLayoutPanel layout, string label, Control control)
        {
            int row = layout.RowStyles.Count;
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (label != null)
                layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            layout.Controls.Add(control, 1, row);
        }

        private void OnOk(object sender, EventArgs e)
        {
            // Commits a cell still in edit mode to the bound list, so the duplicate check and the
            // save see what was just typed.
            m_list.EndEdit();
            if (m_presenter.HasDuplicateListValues())
            {
                MessageBox.Show(this, Translation.Txt(CLASS_NAME, "DuplicateValues", "The value list holds a value or text twice."), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning leaves the form open with the user's input, because OK carries no
                // DialogResult.
                return;
            }
            if (m_presenter.SaveOrUpdate())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        public string Caption { get => m_caption.Text; set => m_caption.Text = value; }
        public string DefaultValue { get => m_default.Text; set => m_default.Text = value; }
        public bool IsVisible { get => m_visible.Checked; set => m_visible.Checked = value; }
        public bool IsTransfer { get => m_transfer.Checked; set => m_transfer.Checked = value; }
        public bool IsMandatory { get => m_mandatory.Checked; set => m_mandatory.Checked = value; }
        public string ProgViewName { get; set; }
        public string ColumnKey { get; set; }
        public BindingSource ValueListBinding { get; } = new BindingSource();
        public AdvancedCombo VariantList { get; } = new AdvancedCombo { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        public bool ConfirmButtonEnabled { get => m_ok.Enabled; set => m_ok.Enabled = value; }
        public bool IsDistributeTemplateChecked => m_distribute.Checked;
        public bool IsValueColumnVisible { get => m_list.Visible; set => m_list.Visible = value; }
        public string TransferTo { get => m_transferTo.Text; set => m_transferTo.Text = value; }
        /// <summary>
        /// The getter reads only the caption's Enabled state. The setter enables or disables the
        /// caption and the default value together.
        /// </summary>
        public bool IsEditableInLightTemplateEditor { get => m_caption.Enabled; set => m_caption.Enabled = m_default.Enabled = value; }
    }
}
