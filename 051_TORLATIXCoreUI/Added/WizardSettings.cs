using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// One choice of a setting: the text the list shows and the value the setting keeps.
    /// </summary>
    public class SettingCombo
    {
        public SettingCombo(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; }
        public string Value { get; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A tab of a WizardSettings dialog: a grid with one setting a row (its text, the value, and the hidden section and key
    /// it is stored under); a setting with choices shows them in a list, one without is free text.
    /// </summary>
    public class WizardSettingsGridPage : TabPage
    {
        public WizardSettingsGridPage()
        {
            Settings = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                EditMode = DataGridViewEditMode.EditOnEnter,
            };
            Settings.Columns.Add(new DataGridViewTextBoxColumn { Name = "Text", HeaderText = "Setting", ReadOnly = true });
            Settings.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Value" });
            Settings.Columns.Add(new DataGridViewTextBoxColumn { Name = "Section", Visible = false });
            Settings.Columns.Add(new DataGridViewTextBoxColumn { Name = "Key", Visible = false });
            Controls.Add(Settings);
        }

        public DataGridView Settings { get; }

        /// <summary>
        /// Names the tab and shows that many of the grid's columns (text, value, section, key).
        /// </summary>
        public void InitTab(string text, int visibleColumns)
        {
            Text = text;
            for (var i = 0; i < Settings.Columns.Count; i++)
                Settings.Columns[i].Visible = i < visibleColumns;
        }

        /// <summary>
        /// Adds a row for the setting; with choices the value cell lists them and selects the one whose value equals <paramref name="value"/>.
        /// </summary>
        public void AddSetting(string text, string section, string key, object value, SettingCombo[] choices)
        {
            var index = Settings.Rows.Add(text, null, section, key);
            var row = Settings.Rows[index];
            if (choices != null)
            {
                row.Cells["Value"] = new DataGridViewComboBoxCell { DataSource = choices, DisplayMember = nameof(SettingCombo.Text), ValueMember = nameof(SettingCombo.Value) };
            }
            row.Cells["Value"].Value = value?.ToString();
        }
    }

    /// <summary>
    /// Settings dialog of the wizards: the tabs of settings (settingsTab) above OK and Cancel. A derived dialog sets m_title and
    /// calls Init, fills its WizardSettingsGridPage tabs, and saves them in its btnOK_Click before calling the base one.
    /// </summary>
    public class WizardSettings : Form
    {
        protected TabControl settingsTab;
        protected Button btnOK;
        protected Button btnCancel;
        protected string m_title;

        /// <summary>
        /// The choices of a yes/no setting; their values read back with CoreLib.ToBool.
        /// </summary>
        protected static readonly SettingCombo[] BoolList = { new SettingCombo("Yes", bool.TrueString), new SettingCombo("No", bool.FalseString) };

        public WizardSettings()
        {
            settingsTab = new TabControl { Name = "settingsTab", Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 46, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            btnOK = new Button { Name = "btnOK", Text = "OK", Size = new Size(90, 30) };
            btnOK.Click += (s, e) => btnOK_Click(s, e);
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            SuspendLayout();
            Controls.Add(settingsTab);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            ClientSize = new Size(600, 450);
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows m_title in the caption.
        /// </summary>
        protected void Init()
        {
            Text = m_title;
        }

        /// <summary>
        /// Commits the cell being edited and closes the dialog with OK.
        /// </summary>
        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            Validate();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
