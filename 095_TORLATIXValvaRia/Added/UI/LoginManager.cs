/*
 * Signs a user in to a system database connection picked from the configuration, and holds the
 * dialog open until the sign-in succeeds. ShowDialog fills the connection list first. Selecting a
 * connection runs LoadUsers, which sets ConnectionInfo and fills the user list from that system
 * database, so the preset user can only be found after that. OK opens the system database again
 * for the selected user, looks the user up by key and passes the typed password to the
 * application's Login. ConnectionInfo is set only by LoadUsers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI.Components.Login
{
    /// <summary>
    /// Sign-in dialog of the small ValvaRia programs (MetaDB, Transfer): the system database connection
    /// is one of the configuration's [Connection] entries (LastDirectory preselects it), the user one of
    /// that system database's users. OK checks the password and the user's group against the system
    /// database (the program keeps LastUser and LastDirectory as VX's login saved them); the caller then
    /// reads comboUserName (a USER), textUserPassword and ConnectionInfo.
    /// </summary>
    public class LoginManager : BaseDialog
    {
        /// <summary>
        /// Context string for every Translation lookup in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.Components.Login.LoginManager";

        /// <summary>
        /// DropDownList limits the choice to the configured connection keys, so SelectedItem is
        /// always one of those key strings.
        /// </summary>
        private readonly ComboBox comboConnection = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Public so the caller can read the chosen USER object; the list shows each user's
        /// USER_Key.
        /// </summary>
        public readonly ComboBox comboUserName = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "USER_Key" };
        public readonly TextBox textUserPassword = new TextBox { UseSystemPasswordChar = true };

        /// <summary>The system database connection chosen in the dialog.</summary>
        public ConnectionInfo ConnectionInfo { get; private set; }

        /// <summary>
        /// Wiring LoadUsers here means every change of connection reloads the users and resets
        /// ConnectionInfo.
        /// </summary>
        public LoginManager(string title) : base(title)
        {
            TopTitle = Translation.Txt(CLASS_NAME, "TopTitle", "Login");
            TopRemarks = Translation.Txt(CLASS_NAME, "TopRemarks", "Choose the connection and enter your user name and password:");
            ClientSize = new Size(420, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            AddRow(0, Translation.Txt(CLASS_NAME, "Connection", "Connection:"), comboConnection);
            AddRow(1, Translation.Txt(CLASS_NAME, "UserName", "User name:"), comboUserName);
            AddRow(2, Translation.Txt(CLASS_NAME, "Password", "Password:"), textUserPassword);
            comboConnection.SelectedIndexChanged += (s, e) => LoadUsers();
        }

        private void AddRow(int row, string text, Control input)
        {
            // Each row sits 32 pixels below the previous one; for row 2 the label top is 14 + 64 =
            // 78 and the input top is 10 + 64 = 74, so labels line up with the text of their
            // inputs.
            midPanel.Controls.Add(new Label { Text = text, Left = 12, Top = 14 + row * 32, Width = 110 });
            input.SetBounds(125, 10 + row * 32, 270, 24);
            midPanel.Controls.Add(input);
        }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // Kept in m_config because LoadUsers runs later from the combo's event and reads it
            // there.
            m_config = config ?? TORLATIXCommon.Application.Configuration;
            string last = m_config.GetFirstLoginString("LastDirectory", "");
            comboConnection.Items.Clear();
            foreach (var connection in m_config.GetAllConnectionKeys(true))
                comboConnection.Items.Add(connection.Key);
            // Compares trimmed names without regard to case; when nothing matches, the next line
            // falls back to the first entry, or to -1 for an empty list.
            int index = comboConnection.Items.Cast<string>().ToList().FindIndex(name => name.Trim().Equals(last.Trim(), StringComparison.OrdinalIgnoreCase));
            // Changing SelectedIndex raises SelectedIndexChanged, so LoadUsers runs here, before
            // the preset below searches the user list.
            comboConnection.SelectedIndex = index >= 0 ? index : (comboConnection.Items.Count > 0 ? 0 : -1);
            // the presets fill in the last user, and its password when it was saved
            if (presetMode == PresetMode.FillForm || presetMode == PresetMode.SelectPreset)
            {
                string lastUser = m_config.GetFirstLoginString("LastUser", "");
                // Exact, case-sensitive key match; if the last user is not in the list, LoadUsers'
                // choice of the first user stays.
                USER user = comboUserName.Items.Cast<USER>().FirstOrDefault(u => u.USER_Key == lastUser);
                if (user != null)
                    comboUserName.SelectedItem = user;
                if (m_config.GetFirstLoginBool("SavePassword", false))
                    textUserPassword.Text = m_config.GetFirstLoginString("LastPassword", "");
            }
            // The base call gets the config argument as passed, which may be null, not the
            // resolved m_config.
            return base.ShowDialog(showMode, presetMode, config);
        }

        private SystemDatabase OpenSystemDatabase()
        {
            // Each call opens a new connection to the WCSYS schema of ConnectionInfo; the caller
            // disposes it with using.
            return new SystemDatabase(new DataConnector(new DataConnector(ConnectionInfo), "WCSYS", true), true);
        }

        private void LoadUsers()
        {
            comboUserName.Items.Clear();
            // ConnectionInfo is set before the read, so it follows the chosen connection even when
            // reading the users fails.
            ConnectionInfo = ValvaRiaLib.GetLoginConnectionInfo((string)comboConnection.SelectedItem, m_config);
            try
            {
                using (SystemDatabase systemDatabase = OpenSystemDatabase())
                    comboUserName.Items.AddRange(systemDatabase.USERS() ?? new USER[0]);
            }
            catch (Exception ex)
            {
                // A failed read only warns; the dialog stays open with an empty user list.
                MessageBox.Show(this, ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Preselects the first user so that OK has a selection whenever the database returned
            // any user.
            if (comboUserName.Items.Count > 0)
                comboUserName.SelectedIndex = 0;
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            bool loggedIn = false;
            USER selected = comboUserName.SelectedItem as USER;
            if (selected != null)
            {
                using (SystemDatabase systemDatabase = OpenSystemDatabase())
                {
                    User user = systemDatabase.FindUserByKey(selected.USER_Key);
                    // Login fails when the user is not found or has no Data; otherwise the
                    // application's Login decides on the password.
                    loggedIn = user?.Data != null && TORLATIXCommon.Application.Login(user, textUserPassword.Text);
                }
            }
            if (!loggedIn)
            {
                MessageBox.Show(this, Translation.Msg(CLASS_NAME, "LoginFailed", "Login failed. Username/password combination for this connection is invalid or account has been disabled."),
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // DialogResult None stops the form from closing, so the user can correct the
                // entries and press OK again.
                DialogResult = DialogResult.None;
                return;
            }
        }
    }
}
