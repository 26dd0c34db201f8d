/*
 * Builds a dialog entirely in code. Two drop-down lists are filled from a MetaRecordViewModel,
 * which is built from the tables and columns that MiraculixEditorCustomFieldService loads, and a
 * text box takes the meta type. OK checks the three inputs before it builds the MetaRecord and
 * sets DialogResult. If any input is missing, the click does nothing and the dialog stays open.
 * Cancel, or Escape through CancelButton, closes the dialog with Record still null.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    /// <summary>
    /// Asks for a new participant: the user table it belongs to, the meta table that holds its
    /// data and the name of its meta type; OK with all three given returns them in Record.
    /// </summary>
    public class ParticipantMappingSettings : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.ParticipantMappingSettings";

        /// <summary>
        /// Items show their Caption property. btnOk_Click reads the selected item as a
        /// CustomFieldWrapper.
        /// </summary>
        private readonly ComboBox comboUserTable = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Caption", Width = 260 };
        private readonly ComboBox comboMetaTable = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Caption", Width = 260 };
        private readonly TextBox txtMetaType = new TextBox { Width = 260 };

        public MetaRecord Record { get; private set; }

        public ParticipantMappingSettings()
        {
            Text = Translation.Txt(CLASS_NAME, "WindowTitle", "New participant");
            Icon = VxIconProvider.GetIcon();
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // Each new dialog loads the tables again in its constructor. No list is kept between
            // dialogs.
            var service = new MiraculixEditorCustomFieldService();
            var tables = new MetaRecordViewModel(service.LoadTableColumnDictionary(), service.LoadTables());
            comboUserTable.DataSource = tables.ReferenceTableList;
            comboMetaTable.DataSource = tables.TargetTableList;

            // With two columns, the controls fill the panel row by row: each label on the left
            // with its input on the right, and the two buttons sharing the last row.
            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "lblUserTable", "User table"), AutoSize = true });
            layout.Controls.Add(comboUserTable);
            layout.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "lblMetaTable", "Meta table"), AutoSize = true });
            layout.Controls.Add(comboMetaTable);
            layout.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "lblMetaType", "Meta type"), AutoSize = true });
            layout.Controls.Add(txtMetaType);

            var btnOk = new Button { Text = Translation.Txt(CLASS_NAME, "btnOk", "OK") };
            // Cancel closes the dialog through its DialogResult. btnOk sets no DialogResult, so
            // that its click handler can refuse an incomplete entry.
            var btnCancel = new Button { Text = Translation.Txt(CLASS_NAME, "btnCancel", "Cancel"), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            layout.Controls.Add(btnOk);
            layout.Controls.Add(btnCancel);
            CancelButton = btnCancel;
            Controls.Add(layout);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The as-cast gives null when nothing is selected or when the item is not a
            // CustomFieldWrapper. The check below treats both cases as missing.
            var userTable = comboUserTable.SelectedItem as CustomFieldWrapper;
            var metaTable = comboMetaTable.SelectedItem as CustomFieldWrapper;
            if (userTable == null || metaTable == null || string.IsNullOrWhiteSpace(txtMetaType.Text))
            {
                return;
            }

            // The meta type is trimmed; an entry of only whitespace was already rejected above.
            Record = new MetaRecord(userTable.VxObject, metaTable.VxObject, txtMetaType.Text.Trim());
            // Setting DialogResult closes a dialog shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
