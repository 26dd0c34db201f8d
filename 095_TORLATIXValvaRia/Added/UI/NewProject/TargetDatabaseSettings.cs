/*
 * A wizard step panel that binds its controls two ways to a NewProjectModelViewModel, which holds
 * the values. PrepareControls copies the model into the controls while _updating is set. Each
 * control's change event goes through Write, which assigns one model property and then calls
 * UpdateEnabling to show or hide the server rows and enable the inputs. ValidateStep checks the
 * model without a message. ValidateOnNextClick adds the path checks and shows a warning when any
 * check fails. Assigning Model reloads every control from the new model.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.UI.NewProject
{
    /// <summary>
    /// The new project wizard's target step (also the shape file import's): where the project is
    /// created. The project folder always; the database kind from the supported databases; for a
    /// database server its name, instance, database, sign-in and password. It edits the wizard's
    /// model directly; AllowToChangeTargetSettings false shows the values read-only.
    /// </summary>
    public class TargetDatabaseSettings : UserControl, IStepPanel
    {
        /// <summary>
        /// Key under which Translation looks up this panel's captions and its warning text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.NewProject.TargetDatabaseSettings";

        private readonly ComboBox cboDatabase = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
        private readonly TextBox txtProjectPath = new TextBox { Width = 330 };
        private readonly Button btnProjectPath = new Button { Text = "...", Width = 26 };
        private readonly TextBox txtDatabaseName = new TextBox { Width = 360 };
        private readonly TextBox txtServerName = new TextBox { Width = 360 };
        private readonly TextBox txtServiceName = new TextBox { Width = 360 };
        private readonly ComboBox cboAuthentication = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
        private readonly TextBox txtUserName = new TextBox { Width = 360 };
        private readonly TextBox txtPassword = new TextBox { Width = 360, UseSystemPasswordChar = true };
        /// <summary>
        /// The label and input of each server-only row, in pairs. UpdateEnabling hides all of them
        /// for the two file databases.
        /// </summary>
        private readonly Control[] _serverControls;
        private NewProjectModelViewModel _model;
        /// <summary>
        /// True while PrepareControls fills the controls, so that their change events do not write
        /// half-loaded values back into the model.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// Starts with an empty model, so Model is never null after construction.
        /// </summary>
        public TargetDatabaseSettings() : this(new NewProjectModelViewModel())
        {
        }

        public TargetDatabaseSettings(NewProjectModelViewModel model)
        {
            // AutoSize with a growing RowCount lets AddRow append rows one below the other.
            var layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
            var pathRow = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            pathRow.Controls.AddRange(new Control[] { txtProjectPath, btnProjectPath });
            AddRow(layout, "lblDatabase", "Database", cboDatabase);
            AddRow(layout, "lblProjectPath", "Project path", pathRow);
            AddRow(layout, "lblDatabaseName", "Database name", txtDatabaseName);
            // AddRow returns its label, so the array holds a label, then its input, for every
            // server row. It must exist before Model is assigned below, because UpdateEnabling
            // walks it.
            _serverControls = new Control[]
            {
                AddRow(layout, "lblServerName", "Server name", txtServerName), txtServerName,
                AddRow(layout, "lblServiceName", "Instance / service name", txtServiceName), txtServiceName,
                AddRow(layout, "lblAuthentication", "Authentication", cboAuthentication), cboAuthentication,
                AddRow(layout, "lblUserName", "User name", txtUserName), txtUserName,
                AddRow(layout, "lblPassword", "Password", txtPassword), txtPassword
            };
            Controls.Add(layout);

            // The combos show AdvancedItem.Text, while Value carries the enum that the handlers
            // cast back.
            cboDatabase.DisplayMember = nameof(AdvancedItem.Text);
            // The options are fixed, and index 0 (Integrated) is the fallback PrepareControls
            // selects when the model's value matches neither.
            cboAuthentication.Items.AddRange(new object[]
            {
                new AdvancedItem(Translation.Txt(CLASS_NAME, "cboAuthenticationIntegrated", "Windows authentication"), AuthenticationType.Integrated),
                new AdvancedItem(Translation.Txt(CLASS_NAME, "cboAuthenticationInput", "Server authentication (user and password)"), AuthenticationType.InputNeeded)
            });
            cboAuthentication.DisplayMember = nameof(AdvancedItem.Text);

            // The cast would fail on a null selection, for example during Items.Clear in
            // PrepareControls. Write skips the lambda while _updating is set, so that case never
            // runs it.
            cboDatabase.SelectedIndexChanged += (s, e) => Write(() => Model.DatabaseType = (DatabaseType)((AdvancedItem)cboDatabase.SelectedItem).Value);
            cboAuthentication.SelectedIndexChanged += (s, e) => Write(() => Model.Authentication = (AuthenticationType)((AdvancedItem)cboAuthentication.SelectedItem).Value);
            txtProjectPath.TextChanged += (s, e) => Write(() => Model.ProjectPath = txtProjectPath.Text);
            txtDatabaseName.TextChanged += (s, e) => Write(() => Model.DatabaseName = txtDatabaseName.Text);
            txtServerName.TextChanged += (s, e) => Write(() => Model.ServerName = txtServerName.Text);
            txtServiceName.TextChanged += (s, e) => Write(() => Model.ServiceNameOrSid = txtServiceName.Text);
            txtUserName.TextChanged += (s, e) => Write(() => Model.ServerUserName = txtUserName.Text);
            txtPassword.TextChanged += (s, e) => Write(() => Model.UserPassword = txtPassword.Text);
            btnProjectPath.Click += BtnProjectPath_Click;

            // Assigned last because the setter runs PrepareControls, which needs every control,
            // handler and _serverControls in place.
            Model = model;
        }

        /// <summary>The wizard's model the step edits; setting it shows its values.</summary>
        public NewProjectModelViewModel Model
        {
            get { return _model; }
            set
            {
                _model = value;
                PrepareControls();
            }
        }

        /// <summary>
        /// Every kind except the two file databases counts as a server. For example, SQLite hides
        /// the server rows and needs only the project path. Needs a non-null Model.
        /// </summary>
        private bool IsServerDatabase => Model.DatabaseType != DatabaseType.SQLite && Model.DatabaseType != DatabaseType.SqlCe;

        /// <summary>
        /// A project folder is always needed; a database server also needs its name and the
        /// database's, and a user name when it signs in with a user and password.
        /// </summary>
        public bool ValidateStep()
        {
            // A missing model or a blank path fails before the database kind is looked at.
            if (Model == null || string.IsNullOrWhiteSpace(Model.ProjectPath))
                return false;
            if (!IsServerDatabase)
                return true;
            // The password may stay empty. For example, a server with InputNeeded and a blank user
            // name fails, while Integrated needs no user name.
            return !string.IsNullOrWhiteSpace(Model.ServerName)
                && !string.IsNullOrWhiteSpace(Model.DatabaseName)
                && (Model.Authentication != AuthenticationType.InputNeeded || !string.IsNullOrWhiteSpace(Model.ServerUserName));
        }

        /// <summary>The project folder must be a full path: the project's folders are created there.</summary>
        public bool ValidateOnNextClick()
        {
            // ValidateStep runs first, so ProjectPath is non-null here. Invalid characters are
            // looked for in the untrimmed text, and rootedness in the trimmed text. For example,
            // "C:\Projects" passes, while "Projects\A" fails as not rooted.
            if (ValidateStep() && Model.ProjectPath.IndexOfAny(System.IO.Path.GetInvalidPathChars()) < 0 && System.IO.Path.IsPathRooted(Model.ProjectPath.Trim()))
                return true;
            // One warning covers every failed check, and the control's own Text is the caption.
            MessageBox.Show(this, Translation.Msg(CLASS_NAME, "InvalidTarget", "Please enter a full project path and the database settings."), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>Shows the model's values: the databases the licence offers, the folder and the server settings.</summary>
        public void PrepareControls()
        {
            if (Model == null)
                return;
            _updating = true;
            try
            {
                // The list is rebuilt from SupportedDatabases on each call, so a new model always
                // sees the current offer.
                cboDatabase.Items.Clear();
                cboDatabase.Items.AddRange(NewProjectModelViewModel.SupportedDatabases.Cast<object>().ToArray());
                cboDatabase.SelectedItem = cboDatabase.Items.Cast<AdvancedItem>().FirstOrDefault(i => (DatabaseType)i.Value == Model.DatabaseType);
                // The model's kind is not offered: the first offered kind is selected and written
                // straight into the model, because Write is skipped while _updating is set.
                if (cboDatabase.SelectedItem == null && cboDatabase.Items.Count > 0)
                {
                    cboDatabase.SelectedIndex = 0;
                    Model.DatabaseType = (DatabaseType)((AdvancedItem)cboDatabase.SelectedItem).Value;
                }
                // Falls back to the first item without changing Model.Authentication, so the shown
                // and stored values can differ until the user picks one.
                cboAuthentication.SelectedItem = cboAuthentication.Items.Cast<AdvancedItem>().FirstOrDefault(i => (AuthenticationType)i.Value == Model.Authentication)
                    ?? cboAuthentication.Items[0];
                // Null model values show as empty text. The TextChanged events they raise are
                // ignored under _updating.
                txtProjectPath.Text = Model.ProjectPath ?? string.Empty;
                txtDatabaseName.Text = Model.DatabaseName ?? string.Empty;
                txtServerName.Text = Model.ServerName ?? string.Empty;
                txtServiceName.Text = Model.ServiceNameOrSid ?? string.Empty;
                txtUserName.Text = Model.ServerUserName ?? string.Empty;
                txtPassword.Text = Model.UserPassword ?? string.Empty;
            }
            finally
            {
                // Reset in finally, so an exception while filling does not leave every later edit
                // ignored.
                _updating = false;
            }
            // Runs after the flag is cleared, so visibility reflects the values just loaded.
            UpdateEnabling();
        }

        private void Write(Action assign)
        {
            if (_updating || Model == null)
                return;
            assign();
            // Re-evaluated after every write, so choosing a database or an authentication shows
            // and enables the matching rows at once.
            UpdateEnabling();
        }

        private void UpdateEnabling()
        {
            // When editable is false, the controls are disabled but stay visible, so the values
            // remain readable.
            bool editable = Model.AllowToChangeTargetSettings;
            foreach (Control control in new Control[] { cboDatabase, txtProjectPath, btnProjectPath, txtDatabaseName })
                control.Enabled = editable;
            foreach (Control control in _serverControls)
            {
                control.Visible = IsServerDatabase;
                control.Enabled = editable;
            }
            // Runs after the loop and overrides the Enabled it gave these two: user name and
            // password are editable only with InputNeeded.
            txtUserName.Enabled = txtPassword.Enabled = editable && Model.Authentication == AuthenticationType.InputNeeded;
        }

        private void BtnProjectPath_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current text, and a chosen folder reaches the model through
            // TextChanged and Write.
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtProjectPath.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtProjectPath.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Puts the translated label in column 0 and the control in column 1 of the next row, then
        /// advances RowCount. The caption is the translation's default text.
        /// </summary>
        private static Label AddRow(TableLayoutPanel layout, string key, string caption, Control control)
        {
            var label = new Label { Text = Translation.Txt(CLASS_NAME, key, caption), AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
            layout.Controls.Add(label, 0, layout.RowCount);
            layout.Controls.Add(control, 1, layout.RowCount);
            layout.RowCount++;
            return label;
        }
    }
}
