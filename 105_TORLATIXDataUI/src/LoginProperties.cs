/*
 * Provides a WinForms control for editing the connection settings of a database login: server or
 * file type, authentication, server or path, service, database, credentials and option flags. The
 * host calls BeforePreset to fill the type list from the ServerTypeMask bits, then Preset to load
 * a ConnectionInfo into the controls, then AfterPreset to rebuild the type-dependent layout while
 * keeping the loaded credentials. m_onLoad is the shared flag that silences the change handlers
 * while values are written in code. Browse buttons open server, database, folder or file dialogs
 * and write the results back into the text boxes. The ConnectionInfo property reads the current
 * state, and the static LoadFromConfig and SaveToConfig pair moves the same settings to and from a
 * BaseConfig under keys prefixed by a manager name.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TORLATIX.Core;

namespace TORLATIX.Data.UI
{
    public partial class LoginProperties : TORLATIX.Core.UI.BaseControl
    {
        /// <summary>
        /// Backing delegate for the server-or-path hook; the public property gets and sets the
        /// whole delegate, so assigning it replaces any earlier handler instead of adding one.
        /// </summary>
        private event LoginProperties_OnServerOrPathChanged m_onServerOrPathChanged = null;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LoginProperties_OnServerOrPathChanged OnServerOrPathChanged
        {
            get => m_onServerOrPathChanged;
            set => m_onServerOrPathChanged = value;
        }

        /// <summary>
        /// Backing delegate raised at the end of comboServerOrFileType_SelectedIndexChanged with
        /// the resolved DatabaseType; like the hook above, assignment replaces the previous
        /// handler.
        /// </summary>
        private event LoginProperties_OnDatabaseTypeChanged m_onDatabaseTypeChanged = null;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LoginProperties_OnDatabaseTypeChanged OnDatabaseTypeChanged
        {
            get => m_onDatabaseTypeChanged;
            set => m_onDatabaseTypeChanged = value;
        }

        /// <summary>
        /// Scope key passed to every Translation call, so the translated label, tip and message
        /// texts are looked up per class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Data.UI.LoginProperties";
        /// <summary>
        /// Set on the first Dispose call so later calls skip the unsubscribe and base.Dispose work.
        /// </summary>
        private bool m_isDisposed;

        /// <summary>
        /// InitializeComponent must run before the image and text assignments because the controls
        /// are only created there. The translated texts then replace the designer's literal
        /// captions.
        /// </summary>
        public LoginProperties()
            : base()
        {
            // 15 has bits 1, 2, 4 and 8 set, so with a plain bit test BeforePreset lists the SQL
            // Server entry (1) but not the SQLite entry (32) unless ServerTypeMask is changed
            // first.
            m_option = 15;
            InitializeComponent();
            comboServerOrFileType.ImageList = global::ValvaRia.SharedResources.Resources.ServerOrFileTypeIconsList_16x16;
            comboAuthentication.ImageList = global::ValvaRia.SharedResources.Resources.AuthenticationTypeIconsList_16x16;
            buttonServerOrPath.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("OpenFolder");
            buttonDatabase.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("FileAndFolder");
            buttonLocalFolder.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("OpenFolder");
            buttonSaveProperties.Image = Properties.Resources.Save_32x32;
            labelServerOrFileType.Text = Core.Translation.Txt(CLASS_NAME, "lblServerOrFileType", "Server or file type:");
            labelAuthentication.Text = Core.Translation.Txt(CLASS_NAME, "lblAuthentication", "Authentication:");
            labelServerOrPathName.Text = Core.Translation.Txt(CLASS_NAME, "lblServerOrPathName", "Server or path name:");
            labelServiceNameOrTNS.Text = Core.Translation.Txt(CLASS_NAME, "lblServiceNameOrTNS", "Service name or TNS:");
            labelDatabaseName.Text = Core.Translation.Txt(CLASS_NAME, "lblDatabaseName", "Database name:");
            labelServerUserName.Text = Core.Translation.Txt(CLASS_NAME, "lblServerUsername", "Server user name:");
            labelServerUserPassword.Text = Core.Translation.Txt(CLASS_NAME, "lblServerPassword", "Server password:");
            labelServerDataFolder.Text = Core.Translation.Txt(CLASS_NAME, "lblServerDataFolder", "Server data folder:");
            labelLocalDataFolder.Text = Core.Translation.Txt(CLASS_NAME, "lblLocalDataFolder", "Local data folder:");
            checkEncryptDatabase.Text = Core.Translation.Txt(CLASS_NAME, "chkEncryptDatabase", "Encrypt Database (SQLC only)");
            checkAsSYSDBA.Text = Core.Translation.Txt(CLASS_NAME, "chkAsSYSDBA", "As SYSDBA (ORACLE only)");
            checkMultiDB.Text = Core.Translation.Txt(CLASS_NAME, "chkMultiDB", "Multi DB (ORACLE only)");
            checkAttachFile.Text = Core.Translation.Txt(CLASS_NAME, "chkAttachFile", "ATTACH file (SQL-Server only)");
            checkReadOnly.Text = Core.Translation.Txt(CLASS_NAME, "chkReadOnly", "Read Only Database File");
            buttonServerOrPath.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("SelectFiles");
            buttonDatabase.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("SelectFiles");
            buttonLocalFolder.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("SelectFiles");
        }

        #region Overrides

        /// <summary>
        /// Builds the server type list from m_option and selects the first entry. It must run
        /// before Preset, since Preset selects a value from this list.
        /// </summary>
        public override void BeforePreset(string title, int option)
        {
            base.BeforePreset(title, option);
            System.Collections.Generic.List<Core.AdvancedItem> items = new System.Collections.Generic.List<Core.AdvancedItem>();
            // Each entry pairs a translated display text with the DatabaseType that becomes the
            // combo's SelectedValue; only masks 1 and 32 are tested, so at most two entries
            // appear.
            if (Core.CoreLib.BitMaskTest(m_option, 1))
                items.Add(new Core.AdvancedItem(new string[] { Core.Translation.Txt(CLASS_NAME, "cboMSSQLServer", "Microsoft SQL Server 2005 or higher") }, (object)DatabaseType.MicrosoftSQLServer, "MicrosoftSQLServer"));
            if (Core.CoreLib.BitMaskTest(m_option, 32))
                items.Add(new Core.AdvancedItem(new string[] { Core.Translation.Txt(CLASS_NAME, "cboSQLITEServer", "SQLite Database") }, (object)DatabaseType.SQLITE, "db3green16x16.png"));
            // Binding can raise SelectedIndexChanged. The explicit call below, made after m_onLoad
            // is cleared, builds the authentication list and enable states for the selected type
            // in every case, and ControlsHandler then shows the empty-field markers.
            comboServerOrFileType.DataSource = items;
            m_onLoad = false;
            comboServerOrFileType_SelectedIndexChanged(comboServerOrFileType, null);
            ControlsHandler();
        }

        /// <summary>
        /// Copies a ConnectionInfo into the controls; a null info leaves every control unchanged.
        /// The type-dependent rebuild is left to AfterPreset.
        /// </summary>
        public void Preset(ConnectionInfo info)
        {
            if (info != null)
            {
                // Set so that selecting the type and authentication below does not rebuild the
                // authentication list or clear the user name and password being loaded.
                m_onLoad = true;
                // comboServerOrFileType:
                comboServerOrFileType.GotoValueOrFirst(info.DatabaseType);
                // comboAuthentication:
                comboAuthentication.SelectedValue = info.Authentication;
                // textServerOrPathName:
                textServerOrPathName.Text = info.ServerOrPath;
                // textServiceNameOrTNS:
                textServiceNameOrTNS.Text = info.Service;
                // textDatabaseName:
                textDatabaseName.Text = info.DatabaseName;
                // textServerUserName:
                textServerUserName.Text = info.UserName;
                // textServerUserPassword:
                textServerUserPassword.Text = info.Password;
                // checkEncryptDatabase:
                checkEncryptDatabase.Checked = info.Encrypted;
                // checkAsSYSDBA:
                checkAsSYSDBA.Checked = info.AsSYSDBA;
                // checkMultiDB
                checkMultiDB.Checked = info.MultiDB;
                // checkAttachFile:
                checkAttachFile.Checked = info.ATTACHFile;
                // checkReadOnly:
                checkReadOnly.Checked = info.ReadOnly;
                m_onLoad = false;
            }
        }

        /// <summary>
        /// Rebuilds the view for the type chosen in Preset. The type handler rebinds
        /// comboAuthentication, which selects its first item and, for a trusted connection, blanks
        /// user name and password through comboAuthentication_SelectedIndexChanged. So the loaded
        /// values are captured first and restored afterwards.
        /// </summary>
        public override void AfterPreset(TORLATIX.Core.UI.PresetMode presetMode, TORLATIX.Core.BaseConfig config)
        {
            base.AfterPreset(presetMode, config);
            object authentication = comboAuthentication.SelectedValue;
            string userName = textServerUserName.Text;
            string userPassword = textServerUserPassword.Text;
            // For example, a loaded SQL Server login with ServerUserAndPassword, user "sa" and a
            // password would come out of this call with a trusted connection and empty fields
            // without the restore below.
            comboServerOrFileType_SelectedIndexChanged(comboServerOrFileType, null);
            // The restore runs with m_onLoad set so that reselecting the saved authentication does
            // not clear the fields again.
            m_onLoad = true;
            if (authentication != null)
                comboAuthentication.SelectedValue = authentication;
            textServerUserName.Text = userName;
            textServerUserPassword.Text = userPassword;
            m_onLoad = false;
            ControlsHandler();
            // The control is made visible only once the layout and values match the preset data.
            Show();
        }

        #endregion

        #region Handler

        /// <summary>
        /// Runs the empty check on the four text boxes that also call CheckEntry on TextChanged, so
        /// the error icons are right before the user types; the service box is not checked.
        /// </summary>
        private void ControlsHandler()
        {
            CheckEntry(textServerOrPathName, null);
            CheckEntry(textDatabaseName, null);
            CheckEntry(textServerUserName, null);
            CheckEntry(textServerUserPassword, null);
        }

        /// <summary>
        /// Shared TextChanged handler that puts the translated "cannot be empty" error icon beside
        /// an empty field and removes it (empty error text) once the field has content.
        /// </summary>
        private void CheckEntry(object sender, System.EventArgs e)
        {
            // GetType().Equals compares exact runtime types, so a control whose class derives from
            // ComboBox or TextBox matches neither branch and its error state is left unchanged.
            if (sender.GetType().Equals(typeof(ComboBox)))
            {
                // ComboBox
                if (((ComboBox)sender).SelectedItem == null)
                    errorProvider.SetError((ComboBox)sender, Core.Translation.Msg(CLASS_NAME, "MsgCannotBeEmpty", "Item cannot be empty!"));
                else
                    errorProvider.SetError((ComboBox)sender, "");
            }
            else if (sender.GetType().Equals(typeof(TextBox)))
            {
                // TextBox
                if (string.IsNullOrEmpty(((TextBox)sender).Text))
                    errorProvider.SetError((TextBox)sender, Core.Translation.Msg(CLASS_NAME, "MsgCannotBeEmpty", "Item cannot be empty!"));
                else
                    errorProvider.SetError((TextBox)sender, "");
            }
        }

        /// <summary>
        /// The tooltip text is translated and set on each hover; only the four listed buttons get
        /// one, and any other sender is ignored.
        /// </summary>
        private void button_MouseHover(object sender, EventArgs e)
        {
            if (sender == buttonServerOrPath)
                toolTip.SetToolTip(buttonServerOrPath, Core.Translation.Tip(CLASS_NAME, "cmdServerOrPath", "Choose the database server or local database pool"));
            else if (sender == buttonDatabase)
                toolTip.SetToolTip(buttonDatabase, Core.Translation.Tip(CLASS_NAME, "cmdDatabase", "Choose the server database or local database file"));
            else if (sender == buttonLocalFolder)
                toolTip.SetToolTip(buttonLocalFolder, Core.Translation.Tip(CLASS_NAME, "cmdLocalFolder", "Choose the local database target folder"));
            else if (sender == buttonSaveProperties)
                toolTip.SetToolTip(buttonSaveProperties, Core.Translation.Tip(CLASS_NAME, "cmdSaveProperties", "Save current connection properties"));
        }

        #endregion Handler

        #region Events

        /// <summary>
        /// Rebuilds the view for the selected server or file type. It shows or hides the
        /// server-only controls, fills the authentication choices, sets which check boxes and
        /// browse buttons are enabled, and then raises the database type event. Nothing happens
        /// while m_onLoad is set.
        /// </summary>
        private void comboServerOrFileType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_onLoad)
            {
                // Evaluate view
                DatabaseType dbt = DatabaseType.MicrosoftSQLServer;
                // With no selection (an empty list) the view falls back to the SQL Server layout.
                if (comboServerOrFileType.SelectedValue != null)
                    dbt = (DatabaseType)comboServerOrFileType.SelectedValue;
                List<Core.AdvancedItem> authentication = new List<TORLATIX.Core.AdvancedItem>();
                switch (dbt)
                {
                    // SQL Server based
                    case DatabaseType.MicrosoftSQLServer:
                        // SQL Server offers trusted SSPI or server user and password. Because the
                        // first item is selected on binding, the trusted connection becomes the
                        // default.
                        ShowHide(false);
                        // comboAuthentication:
                        authentication.Add(new Core.AdvancedItem(new string[] { Core.Translation.Txt(CLASS_NAME, "cboTrustedConnection", "Trusted connection SSPI") }, (object)AuthenticationType.TrustedConnection, 1));
                        authentication.Add(new Core.AdvancedItem(new string[] { Core.Translation.Txt(CLASS_NAME, "cboSQLUserAndPassword", "SQL server user and password") }, (object)AuthenticationType.ServerUserAndPassword, 2));
                        // Always true here because of the outer m_onLoad check. SQL Server keeps
                        // ATTACH enabled and clears and disables the encryption, Oracle-only and
                        // read-only options.
                        if (!m_onLoad)
                        {
                            textServiceNameOrTNS.Enabled = true;
                            checkEncryptDatabase.Checked = false;
                            checkEncryptDatabase.Enabled = false;
                            checkAsSYSDBA.Checked = false;
                            checkAsSYSDBA.Enabled = false;
                            checkMultiDB.Checked = false;
                            checkMultiDB.Enabled = false;
                            checkAttachFile.Enabled = true;
                            checkReadOnly.Checked = false;
                            checkReadOnly.Enabled = false;
                            buttonServerOrPath.Enabled = true;
                            buttonDatabase.Enabled = true;
                        }
                        break;

                    // Local databases
                    case DatabaseType.MicrosoftSQLCompact:
                    // File databases hide the server controls, clear and disable the service box,
                    // and offer trusted SSPI or a simple password for the data file.
                    case DatabaseType.SQLITE:
                        ShowHide(true);
                        authentication.Add(new Core.AdvancedItem(new string[] { Core.Translation.Txt(CLASS_NAME, "cboTrustedConnection", "Trusted connection SSPI") }, (object)AuthenticationType.TrustedConnection, 1));
                        authentication.Add(new Core.AdvancedItem(new string[] { Core.Translation.Txt(CLASS_NAME, "cboSimplePassword", "Simple password for data file") }, (object)AuthenticationType.SimplePassword, 2));
                        if (!m_onLoad)
                        {
                            textServiceNameOrTNS.Text = "";
                            textServiceNameOrTNS.Enabled = false;
                            checkEncryptDatabase.Enabled = true;
                            checkAsSYSDBA.Checked = false;
                            checkAsSYSDBA.Enabled = false;
                            checkMultiDB.Checked = false;
                            checkMultiDB.Enabled = false;
                            checkAttachFile.Checked = false;
                            checkAttachFile.Enabled = false;
                            checkReadOnly.Enabled = true;
                            buttonServerOrPath.Enabled = true;
                            buttonDatabase.Enabled = true;
                        }
                        break;

                    // Web Service
                    case DatabaseType.Empty:
                    // Empty, Oracle and web service types share one layout with a single user and
                    // password choice and both browse buttons disabled. A type not named in any
                    // case gets an empty authentication list and keeps the previous visibility and
                    // enable states.
                    case DatabaseType.Oracle:
                    case DatabaseType.MicrosoftWEBService:
                        ShowHide(false);
                        // comboAuthentication:
                        authentication.Add(new Core.AdvancedItem(new string[] { Core.Translation.Txt(CLASS_NAME, "cboWEBUserAndPassword", "Web service user and password") }, (object)AuthenticationType.ServerUserAndPassword, 2));
                        if (!m_onLoad)
                        {
                            textServiceNameOrTNS.Enabled = true;
                            checkEncryptDatabase.Checked = false;
                            checkEncryptDatabase.Enabled = false;
                            checkAsSYSDBA.Checked = false;
                            checkAsSYSDBA.Enabled = false;
                            checkMultiDB.Checked = false;
                            checkMultiDB.Enabled = false;
                            checkAttachFile.Checked = false;
                            checkAttachFile.Enabled = false;
                            checkReadOnly.Checked = false;
                            checkReadOnly.Enabled = false;
                            buttonServerOrPath.Enabled = false;
                            buttonDatabase.Enabled = false;
                        }
                        break;
                }
                // Binding the new list selects its first item, which raises
                // comboAuthentication_SelectedIndexChanged and may clear the credentials;
                // AfterPreset depends on this and restores them.
                comboAuthentication.DataSource = authentication;
                // Invoke onDatabaseTypeChanged
                if (m_onDatabaseTypeChanged != null)
                    m_onDatabaseTypeChanged(this, dbt);
            }
        }

        /// <summary>
        /// true hides and false shows the authentication, service, credential, data folder and
        /// option controls together. The server or path and database name rows are not touched, so
        /// they stay visible for every type.
        /// </summary>
        private void ShowHide(bool hide)
        {
            labelAuthentication.Visible = !hide;
            comboAuthentication.Visible = !hide;
            labelServiceNameOrTNS.Visible = !hide;
            textServiceNameOrTNS.Visible = !hide;
            labelServerUserName.Visible = !hide;
            textServerUserName.Visible = !hide;
            labelServerUserPassword.Visible = !hide;
            textServerUserPassword.Visible = !hide;
            labelServerDataFolder.Visible = !hide;
            textServerDataFolder.Visible = !hide;
            labelLocalDataFolder.Visible = !hide;
            textLocalDataFolder.Visible = !hide;
            buttonLocalFolder.Visible = !hide;
            checkEncryptDatabase.Visible = !hide;
            checkAsSYSDBA.Visible = !hide;
            checkMultiDB.Visible = !hide;
            checkAttachFile.Visible = !hide;
            checkReadOnly.Visible = !hide;
        }

        /// <summary>
        /// Clears the credential fields the chosen method does not use. For a trusted connection it
        /// clears both, and for a simple password only the user name, keeping the password. Server
        /// user and password leaves both as they are. Skipped while loading or when nothing is
        /// selected.
        /// </summary>
        private void comboAuthentication_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_onLoad && (comboAuthentication.SelectedValue != null))
                switch ((AuthenticationType)comboAuthentication.SelectedValue)
                {
                    case AuthenticationType.TrustedConnection:
                        textServerUserName.Text = "";
                        textServerUserPassword.Text = "";
                        break;
                    case AuthenticationType.ServerUserAndPassword:
                        break;
                    case AuthenticationType.SimplePassword:
                        textServerUserName.Text = "";
                        break;
                }
        }

        /// <summary>
        /// For SQL Server and Oracle it picks a server from ServerBrowser; for every other type it
        /// picks a folder, starting at ProjectsPath.
        /// </summary>
        private void buttonServerOrPath_Click(object sender, System.EventArgs e)
        {
            DatabaseType dbt = (DatabaseType)comboServerOrFileType.SelectedValue;
            if (dbt.In(DatabaseType.MicrosoftSQLServer, DatabaseType.Oracle))
            {
                Cursor.Current = Cursors.WaitCursor;
                using (ServerBrowser asb = new ServerBrowser(this.Title))
                {
                    asb.DatabaseType = dbt;
                    if ((asb.ShowDialog(Core.UI.ShowMode._Dialog, Core.UI.PresetMode._Preset, m_config) == DialogResult.OK) && (asb.listServer.SelectedValue != null))
                    {
                        // The selected entry is split at backslashes: "HOST\SQLEXPRESS" gives
                        // server "HOST" and service "SQLEXPRESS", and a plain "HOST" fills only
                        // the server and leaves the service text unchanged.
                        string[] items = ((string)asb.listServer.SelectedValue).Split('\\');
                        if (items.Length > 0)
                            textServerOrPathName.Text = items[0];
                        if (items.Length > 1)
                            textServiceNameOrTNS.Text = items[1];
                    }
                }
            }
            else
            {
                folderBrowserDialog.SelectedPath = m_projectsPath;
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (m_onServerOrPathChanged != null)
                    {
                        // When a handler is attached it receives the chosen folder and returns,
                        // through the out parameter, the text actually placed in the server or
                        // path box.
                        m_onServerOrPathChanged(this, folderBrowserDialog.SelectedPath, out string selectedPath);
                        textServerOrPathName.Text = selectedPath;
                    }
                    else
                        textServerOrPathName.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Saves the current control values to the control's config under the default
        /// "ConnectionManager" keys; the bool result is not used here.
        /// </summary>
        private void buttonSaveProperties_Click(object sender, System.EventArgs e)
        { SaveToConfig(m_config, ConnectionInfo); }

        /// <summary>
        /// For SQL Server it opens DatabaseBrowser with the current settings and takes the chosen
        /// database name. Other types get a file dialog for a .db3 file.
        /// </summary>
        private void buttonDatabase_Click(object sender, System.EventArgs e)
        {
            if ((DatabaseType)comboServerOrFileType.SelectedValue == DatabaseType.MicrosoftSQLServer)
            {
                using (DatabaseBrowser adb = new DatabaseBrowser(Title))
                {
                    adb.ConnectionInfo = ConnectionInfo;
                    if (adb.ShowDialog(Core.UI.ShowMode._Dialog, Core.UI.PresetMode._Preset, m_config) == DialogResult.OK)
                        textDatabaseName.Text = adb.DatabaseName;
                }
            }
            else
            {
                // The dialog starts in the server or path folder, or in ProjectsPath when that box
                // is empty.
                string strFileName = textServerOrPathName.Text;
                if (string.IsNullOrEmpty(strFileName)) strFileName = m_projectsPath;
                // The current database name is offered as the preset file name only when a path is
                // already set.
                string fName = (string.IsNullOrEmpty(textServerOrPathName.Text) ? "" : textDatabaseName.Text);
                openFileDialog.Title = Core.Translation.Txt(CLASS_NAME, "TxtTitle", "Choose the file based VX database");
                openFileDialog.InitialDirectory = strFileName;
                // DefaultExt expects no leading dot, so this yields "db3".
                openFileDialog.DefaultExt = ".db3".Substring(1);
                openFileDialog.Filter = Core.Translation.Alt(CLASS_NAME, "AltSQLiteDBFileFilter", "SQLite files (*.db3)|{0}|All files (*.*)|{1}", "*.db3", "*.*");
                openFileDialog.FilterIndex = 1; // index starts by 1
                openFileDialog.FileName = fName;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The folder is taken from the chosen file only when no path was set. An
                    // existing path is kept, and only the file name is copied, e.g.
                    // "C:\Data\a.db3" with an empty path gives path "C:\Data" and name "a.db3".
                    if (string.IsNullOrEmpty(textServerOrPathName.Text))
                        textServerOrPathName.Text = Path.GetDirectoryName(openFileDialog.FileName);
                    textDatabaseName.Text = Path.GetFileName(openFileDialog.FileName);
                }
            }
        }

        #endregion

        #region Load / Save config file (static)
        //*********************************************************************
        // LoadFromConfig
        //*********************************************************************
        /// <summary>
        /// Loads <see cref="ConnectionInfo"/> from <see cref="CoreLib.Config"/> file.
        /// </summary>
        /// <param name="manager">VX manager that contains the default controls settings</param>
        /// <returns>Returns a valid <see cref="ConnectionInfo"/> on success, otherwise null.</returns>
        public static ConnectionInfo LoadFromConfig(Core.BaseConfig config, string manager = "ConnectionManager")
        {
            // Debugging
            string FunctionName = Data.AssemblyInfo[0] + "UI.Login.Properties";
            try
            {
                // Preset
                ConnectionInfo info = new ConnectionInfo(DatabaseType.MicrosoftSQLServer);
                // With a null config the default SQL Server info is returned. Otherwise each key
                // overwrites its field only when GetDefault returns at least one value, and null
                // values become empty strings.
                if (config != null)
                {   // File based
                    object[] val = config.GetDefault(manager + ":ServerOrFileType");
                    if (val.Length > 0)
                        info.DatabaseType = Data.GetTypeByDbTypeDisplay(val[0]?.ToString() ?? "");
                    val = config.GetDefault(manager + ":AuthenticationType");
                    // The value is unboxed straight to AuthenticationType, which matches the int
                    // that SaveToConfig writes. A value of another type throws and ends in the
                    // catch, so the method returns null.
                    if (val.Length > 0)
                        info.Authentication = (AuthenticationType)val[0];
                    val = config.GetDefault(manager + ":ServerOrPathName");
                    if (val.Length > 0)
                        info.ServerOrPath = val[0]?.ToString() ?? "";
                    val = config.GetDefault(manager + ":ServiceNameOrTNS");
                    if (val.Length > 0)
                        info.Service = val[0]?.ToString() ?? "";
                    val = config.GetDefault(manager + ":DatabaseName");
                    if (val.Length > 0)
                        info.DatabaseName = val[0]?.ToString() ?? "";
                    val = config.GetDefault(manager + ":ServerUserName");
                    if (val.Length > 0)
                        info.UserName = val[0]?.ToString() ?? "";
                    val = config.GetDefault(manager + ":ServerUserPassword");
                    if (val.Length > 0)
                        info.Password = val[0]?.ToString() ?? "";
                    val = config.GetDefault(manager + ":EncryptDatabaseFile");
                    if (val.Length > 0)
                        info.Encrypted = Core.CoreLib.ToBool(val[0]);
                    val = config.GetDefault(manager + ":ServerOptions");
                    if (val.Length > 0)
                        info.Options = val[0]?.ToString() ?? "";
                }
                return info;
            }
            catch (Exception e)
            {
                // Any failure while reading is reported through GenerateError, and the caller gets
                // null instead of a partly filled info.
                Data.GenerateError(FunctionName, "LoadFromConfig", 10, e);
            }
            return null;
        }

        //*********************************************************************
        // SaveToConfig
        //*********************************************************************
        /// <summary>
        /// Sets current control settings to <see cref="CoreLib.Config"/> file.
        /// </summary>
        /// <param name="manager">VX manager that should contain the control's settings</param>
        /// <returns>Returns true on success; otherwise false (i.e. on error).</returns>
        public static bool SaveToConfig(Core.BaseConfig config, ConnectionInfo info, string manager = "ConnectionManager")
        {
            // Debugging
            string FunctionName = Data.AssemblyInfo[0] + ".UI.LoginProperties";
            try
            {
                // A null config writes nothing and still returns true. A null info throws on the
                // first access and returns false through the catch.
                if (config != null)
                {   // Save file based settings
                    config.SetDefault(manager + ":ServerOrFileType", Core.ConfigControl.TextBox, info.DatabaseType.ToString());
                    // Stored as an int so LoadFromConfig can cast it back to the enum.
                    config.SetDefault(manager + ":AuthenticationType", Core.ConfigControl.TextBox, (int)info.Authentication);
                    config.SetDefault(manager + ":ServerOrPathName", Core.ConfigControl.TextBox, info.ServerOrPath);
                    config.SetDefault(manager + ":ServiceNameOrTNS", Core.ConfigControl.TextBox, info.Service);
                    config.SetDefault(manager + ":DatabaseName", Core.ConfigControl.TextBox, info.DatabaseName);
                    config.SetDefault(manager + ":ServerUserName", Core.ConfigControl.TextBox, info.UserName);
                    // Only the password uses the Password control kind. The AsSYSDBA, MultiDB,
                    // ATTACHFile and ReadOnly flags have no key here and are not stored or
                    // reloaded.
                    config.SetDefault(manager + ":ServerUserPassword", Core.ConfigControl.Password, info.Password);
                    config.SetDefault(manager + ":EncryptDatabaseFile", Core.ConfigControl.TextBox, info.Encrypted.ToString());
                    // options are not saved automatically:
                    config.SetDefault(manager + ":ServerOptions", Core.ConfigControl.TextBox, info.Options);
                    // All keys are written before a single Save, so a failure in any SetDefault
                    // call leaves the file unsaved.
                    config.Save();
                }
                return true;
            }
            catch (Exception e)
            {
                Data.GenerateError(FunctionName, "SaveToConfig", 10, e);
            }
            return false;
        }

        #region SQL Server
        /// <summary>
        /// Only SQL Server is browsed, and each server name becomes both the display text and the
        /// value. Every other type gets an empty list.
        /// </summary>
        public static List<Core.AdvancedItem> SqlServerList(DatabaseType dbType)
        {
            if (dbType == DatabaseType.MicrosoftSQLServer) return TORLATIX.Data.MSSQL.ServerBrowser.BrowseServers().ConvertAll(server => new Core.AdvancedItem(server, server));
            return new System.Collections.Generic.List<Core.AdvancedItem>();
        }
        #endregion
        #endregion

        #region Properties
        #region ValvaRia Properties
        /// <summary>Gets or sets the (visible) server type mask: Bit1=MSSQL, Bit2=Oracle, Bit3=SQL Compact, Bit4=Web Service.</summary>
        [Category("ValvaRia Properties"), Description("The (visible) server type mask: Bit1=MSSQL, Bit2=Oracle, Bit3=SQL Compact, Bit4=Web Service.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ServerTypeMask
        {
            // The mask is read only in BeforePreset, so it must be set before that call to change
            // the listed types.
            get { return m_option; }
            set { m_option = value; }
        }

        /// <summary>Gets or sets the VX server or path name.</summary>
        [Category("ValvaRia Properties"), Description("Gets or sets the VX server or path name.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ServerOrPath
        {
            get { return textServerOrPathName.Text; }
            set
            {
                try
                {
                    // The write happens only outside loading and only for the SQL Compact type.
                    // Any other case, and any exception such as casting a null selection, leaves
                    // the text box unchanged.
                    if (!m_onLoad && (DatabaseType)comboServerOrFileType.SelectedValue == DatabaseType.MicrosoftSQLCompact)
                        textServerOrPathName.Text = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Starting folder for the folder browser and the fallback initial directory of the file
        /// dialog.
        /// </summary>
        private string m_projectsPath = "C:\\";
        /// <summary>Gets or sets the VX projets path.</summary>
        [Category("ValvaRia Properties"), Description("Gets or sets the VX projets path.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProjectsPath
        {
            get { return m_projectsPath; }
            set { m_projectsPath = value; }
        }
        #endregion ValvaRia Properties

        #region Data Properties
        /// <summary>Gets the ConnectionInfo (read-only).</summary>
        public ConnectionInfo ConnectionInfo
        {
            // Builds a new ConnectionInfo from the controls on each read, so callers get a
            // snapshot that later edits do not change. An empty type or authentication selection
            // keeps the constructor's defaults, and Options is not set here.
            get
            {
                ConnectionInfo info = new ConnectionInfo();
                if (comboServerOrFileType.SelectedValue != null)
                    info.DatabaseType = (DatabaseType)comboServerOrFileType.SelectedValue;
                if (comboAuthentication.SelectedValue != null)
                    info.Authentication = (AuthenticationType)comboAuthentication.SelectedValue;
                info.ServerOrPath = textServerOrPathName.Text;
                info.Service = textServiceNameOrTNS.Text;
                info.DatabaseName = textDatabaseName.Text;
                info.UserName = textServerUserName.Text;
                info.Password = textServerUserPassword.Text;
                info.Encrypted = checkEncryptDatabase.Checked;
                info.AsSYSDBA = checkAsSYSDBA.Checked;
                info.MultiDB = checkMultiDB.Checked;
                info.ATTACHFile = checkAttachFile.Checked;
                info.ReadOnly = checkReadOnly.Checked;
                return info;
            }
        }
        #endregion Data Properties
        #endregion Properties

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (!m_isDisposed)
            {
                // Set before any cleanup so a second call, even after an exception below, does
                // nothing.
                m_isDisposed = true; // To detect redundant calls
                if (disposing)
                {
                    // Removing a newly created delegate works because delegates to the same method
                    // and target compare equal, so this detaches the handlers InitializeComponent
                    // attached.
                    textServerOrPathName.TextChanged -= new System.EventHandler(CheckEntry);
                    textDatabaseName.TextChanged -= new System.EventHandler(CheckEntry);
                    textServerUserName.TextChanged -= new System.EventHandler(CheckEntry);
                    textServerUserPassword.TextChanged -= new System.EventHandler(CheckEntry);
                    comboServerOrFileType.SelectedIndexChanged -= new System.EventHandler(this.comboServerOrFileType_SelectedIndexChanged);
                    comboAuthentication.SelectedIndexChanged -= new System.EventHandler(comboAuthentication_SelectedIndexChanged);
                    buttonDatabase.Click -= new System.EventHandler(buttonDatabase_Click);
                    buttonDatabase.MouseHover -= new System.EventHandler(button_MouseHover);
                    buttonServerOrPath.Click -= new System.EventHandler(buttonServerOrPath_Click);
                    buttonServerOrPath.MouseHover -= new System.EventHandler(button_MouseHover);
                    buttonLocalFolder.MouseHover -= new System.EventHandler(button_MouseHover);
                    buttonSaveProperties.Click -= new System.EventHandler(buttonSaveProperties_Click);
                    buttonSaveProperties.MouseHover -= new System.EventHandler(button_MouseHover);
                    // Dispose
                    if (components != null) components.Dispose();
                }
                // Called only on the first Dispose, for both the disposing and finalizer paths.
                base.Dispose(disposing);
            }
        }
        #endregion Dispose

        #region Windows Compponent

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelServerOrFileType;
        private System.Windows.Forms.Label labelAuthentication;
        private System.Windows.Forms.Label labelServerOrPathName;
        private System.Windows.Forms.Label labelServiceNameOrTNS;
        private System.Windows.Forms.Label labelDatabaseName;
        private System.Windows.Forms.Label labelServerUserName;
        private System.Windows.Forms.Label labelServerUserPassword;
        /// <summary>
        /// The text boxes and check boxes are public, so host code can read or set them directly;
        /// such writes still trigger the TextChanged and empty checks.
        /// </summary>
        public System.Windows.Forms.TextBox textServerOrPathName;
        public System.Windows.Forms.TextBox textServiceNameOrTNS;
        public System.Windows.Forms.TextBox textDatabaseName;
        public System.Windows.Forms.TextBox textServerUserName;
        public System.Windows.Forms.TextBox textServerUserPassword;
        public System.Windows.Forms.CheckBox checkEncryptDatabase;
        public System.Windows.Forms.CheckBox checkAsSYSDBA;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Button buttonServerOrPath;
        private System.Windows.Forms.Button buttonDatabase;
        public Core.UI.AdvancedCombo comboAuthentication;
        public Core.UI.AdvancedCombo comboServerOrFileType;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        public System.Windows.Forms.TextBox textServerDataFolder;
        private System.Windows.Forms.Label labelServerDataFolder;
        public System.Windows.Forms.TextBox textLocalDataFolder;
        private System.Windows.Forms.Label labelLocalDataFolder;
        private System.Windows.Forms.Button buttonLocalFolder;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox checkReadOnly;
        public System.Windows.Forms.Button buttonSaveProperties;
        public System.Windows.Forms.CheckBox checkMultiDB;
        public CheckBox checkAttachFile;

        /// <summary>
        /// Creates and places the child controls and attaches the handlers. The captions set here
        /// are replaced by translations in the constructor. checkMultiDB starts checked,
        /// buttonLocalFolder starts disabled with no Click handler, and both data folder boxes are
        /// read-only.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginProperties));
            this.labelServerOrFileType = new System.Windows.Forms.Label();
            this.labelAuthentication = new System.Windows.Forms.Label();
            this.labelServerOrPathName = new System.Windows.Forms.Label();
            this.labelServiceNameOrTNS = new System.Windows.Forms.Label();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.labelServerUserName = new System.Windows.Forms.Label();
            this.labelServerUserPassword = new System.Windows.Forms.Label();
            this.textServerOrPathName = new System.Windows.Forms.TextBox();
            this.textServiceNameOrTNS = new System.Windows.Forms.TextBox();
            this.textDatabaseName = new System.Windows.Forms.TextBox();
            this.textServerUserName = new System.Windows.Forms.TextBox();
            this.textServerUserPassword = new System.Windows.Forms.TextBox();
            this.checkEncryptDatabase = new System.Windows.Forms.CheckBox();
            this.checkAsSYSDBA = new System.Windows.Forms.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.comboServerOrFileType = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboAuthentication = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonDatabase = new System.Windows.Forms.Button();
            this.buttonServerOrPath = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.textServerDataFolder = new System.Windows.Forms.TextBox();
            this.labelServerDataFolder = new System.Windows.Forms.Label();
            this.textLocalDataFolder = new System.Windows.Forms.TextBox();
            this.labelLocalDataFolder = new System.Windows.Forms.Label();
            this.checkAttachFile = new System.Windows.Forms.CheckBox();
            this.buttonLocalFolder = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSaveProperties = new System.Windows.Forms.Button();
            this.checkReadOnly = new System.Windows.Forms.CheckBox();
            this.checkMultiDB = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelServerOrFileType
            // 
            this.labelServerOrFileType.AutoSize = true;
            this.labelServerOrFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerOrFileType.Location = new System.Drawing.Point(17, 15);
            this.labelServerOrFileType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelServerOrFileType.Name = "labelServerOrFileType";
            this.labelServerOrFileType.Size = new System.Drawing.Size(99, 13);
            this.labelServerOrFileType.TabIndex = 0;
            this.labelServerOrFileType.Text = "Server or File Type:";
            // 
            // labelAuthentication
            // 
            this.labelAuthentication.AutoSize = true;
            this.labelAuthentication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAuthentication.Location = new System.Drawing.Point(18, 58);
            this.labelAuthentication.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAuthentication.Name = "labelAuthentication";
            this.labelAuthentication.Size = new System.Drawing.Size(78, 13);
            this.labelAuthentication.TabIndex = 2;
            this.labelAuthentication.Text = "Authentication:";
            // 
            // labelServerOrPathName
            // 
            this.labelServerOrPathName.AutoSize = true;
            this.labelServerOrPathName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerOrPathName.Location = new System.Drawing.Point(18, 99);
            this.labelServerOrPathName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelServerOrPathName.Name = "labelServerOrPathName";
            this.labelServerOrPathName.Size = new System.Drawing.Size(109, 13);
            this.labelServerOrPathName.TabIndex = 4;
            this.labelServerOrPathName.Text = "Server or Path Name:";
            // 
            // labelServiceNameOrTNS
            // 
            this.labelServiceNameOrTNS.AutoSize = true;
            this.labelServiceNameOrTNS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServiceNameOrTNS.Location = new System.Drawing.Point(18, 139);
            this.labelServiceNameOrTNS.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelServiceNameOrTNS.Name = "labelServiceNameOrTNS";
            this.labelServiceNameOrTNS.Size = new System.Drawing.Size(114, 13);
            this.labelServiceNameOrTNS.TabIndex = 7;
            this.labelServiceNameOrTNS.Text = "Service Name or TNS:";
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.AutoSize = true;
            this.labelDatabaseName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDatabaseName.Location = new System.Drawing.Point(17, 179);
            this.labelDatabaseName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(87, 13);
            this.labelDatabaseName.TabIndex = 9;
            this.labelDatabaseName.Text = "Database Name:";
            // 
            // labelServerUserName
            // 
            this.labelServerUserName.AutoSize = true;
            this.labelServerUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerUserName.Location = new System.Drawing.Point(18, 217);
            this.labelServerUserName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelServerUserName.Name = "labelServerUserName";
            this.labelServerUserName.Size = new System.Drawing.Size(97, 13);
            this.labelServerUserName.TabIndex = 13;
            this.labelServerUserName.Text = "Server User Name:";
            // 
            // labelServerUserPassword
            // 
            this.labelServerUserPassword.AutoSize = true;
            this.labelServerUserPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerUserPassword.Location = new System.Drawing.Point(17, 257);
            this.labelServerUserPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelServerUserPassword.Name = "labelServerUserPassword";
            this.labelServerUserPassword.Size = new System.Drawing.Size(115, 13);
            this.labelServerUserPassword.TabIndex = 15;
            this.labelServerUserPassword.Text = "Server User Password:";
            // 
            // textServerOrPathName
            // 
            this.textServerOrPathName.Location = new System.Drawing.Point(176, 96);
            this.textServerOrPathName.Margin = new System.Windows.Forms.Padding(4);
            this.textServerOrPathName.Name = "textServerOrPathName";
            this.textServerOrPathName.Size = new System.Drawing.Size(491, 20);
            this.textServerOrPathName.TabIndex = 5;
            this.textServerOrPathName.TextChanged += new System.EventHandler(this.CheckEntry);
            // 
            // textServiceNameOrTNS
            // 
            this.textServiceNameOrTNS.Location = new System.Drawing.Point(176, 136);
            this.textServiceNameOrTNS.Margin = new System.Windows.Forms.Padding(4);
            this.textServiceNameOrTNS.Name = "textServiceNameOrTNS";
            this.textServiceNameOrTNS.Size = new System.Drawing.Size(491, 20);
            this.textServiceNameOrTNS.TabIndex = 8;
            // 
            // textDatabaseName
            // 
            this.textDatabaseName.Location = new System.Drawing.Point(176, 176);
            this.textDatabaseName.Margin = new System.Windows.Forms.Padding(4);
            this.textDatabaseName.Name = "textDatabaseName";
            this.textDatabaseName.Size = new System.Drawing.Size(491, 20);
            this.textDatabaseName.TabIndex = 10;
            this.textDatabaseName.TextChanged += new System.EventHandler(this.CheckEntry);
            // 
            // textServerUserName
            // 
            this.textServerUserName.Location = new System.Drawing.Point(176, 214);
            this.textServerUserName.Margin = new System.Windows.Forms.Padding(4);
            this.textServerUserName.Name = "textServerUserName";
            this.textServerUserName.Size = new System.Drawing.Size(491, 20);
            this.textServerUserName.TabIndex = 14;
            this.textServerUserName.TextChanged += new System.EventHandler(this.CheckEntry);
            // 
            // textServerUserPassword
            // 
            this.textServerUserPassword.Location = new System.Drawing.Point(176, 254);
            this.textServerUserPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textServerUserPassword.Name = "textServerUserPassword";
            this.textServerUserPassword.PasswordChar = '●';
            this.textServerUserPassword.Size = new System.Drawing.Size(491, 20);
            this.textServerUserPassword.TabIndex = 16;
            this.textServerUserPassword.UseSystemPasswordChar = true;
            this.textServerUserPassword.TextChanged += new System.EventHandler(this.CheckEntry);
            // 
            // checkEncryptDatabase
            // 
            this.checkEncryptDatabase.AutoSize = true;
            this.checkEncryptDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkEncryptDatabase.Location = new System.Drawing.Point(176, 376);
            this.checkEncryptDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.checkEncryptDatabase.Name = "checkEncryptDatabase";
            this.checkEncryptDatabase.Size = new System.Drawing.Size(130, 17);
            this.checkEncryptDatabase.TabIndex = 23;
            this.checkEncryptDatabase.Text = "Encrypt Database File";
            this.checkEncryptDatabase.UseVisualStyleBackColor = true;
            // 
            // checkAsSYSDBA
            // 
            this.checkAsSYSDBA.AutoSize = true;
            this.checkAsSYSDBA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkAsSYSDBA.Location = new System.Drawing.Point(176, 400);
            this.checkAsSYSDBA.Margin = new System.Windows.Forms.Padding(4);
            this.checkAsSYSDBA.Name = "checkAsSYSDBA";
            this.checkAsSYSDBA.Size = new System.Drawing.Size(146, 17);
            this.checkAsSYSDBA.TabIndex = 24;
            this.checkAsSYSDBA.Text = "As SYSDBA (Oracle only)";
            this.checkAsSYSDBA.UseVisualStyleBackColor = true;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkRate = 0;
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // comboServerOrFileType
            // 
            this.comboServerOrFileType.DisplayMember = "Display";
            this.comboServerOrFileType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboServerOrFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboServerOrFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboServerOrFileType.FormattingEnabled = true;
            this.comboServerOrFileType.ImageList = null;
            this.comboServerOrFileType.Location = new System.Drawing.Point(176, 12);
            this.comboServerOrFileType.Margin = new System.Windows.Forms.Padding(4);
            this.comboServerOrFileType.Name = "comboServerOrFileType";
            this.comboServerOrFileType.SelectedDisplay = "";
            this.comboServerOrFileType.Size = new System.Drawing.Size(491, 21);
            this.comboServerOrFileType.TabIndex = 1;
            this.comboServerOrFileType.ValueMember = "Value";
            this.comboServerOrFileType.SelectedIndexChanged += new System.EventHandler(this.comboServerOrFileType_SelectedIndexChanged);
            // 
            // comboAuthentication
            // 
            this.comboAuthentication.DisplayMember = "Display";
            this.comboAuthentication.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAuthentication.FormattingEnabled = true;
            this.comboAuthentication.ImageList = null;
            this.comboAuthentication.Location = new System.Drawing.Point(176, 55);
            this.comboAuthentication.Margin = new System.Windows.Forms.Padding(4);
            this.comboAuthentication.Name = "comboAuthentication";
            this.comboAuthentication.SelectedDisplay = "";
            this.comboAuthentication.Size = new System.Drawing.Size(491, 21);
            this.comboAuthentication.TabIndex = 3;
            this.comboAuthentication.ValueMember = "Value";
            this.comboAuthentication.SelectedIndexChanged += new System.EventHandler(this.comboAuthentication_SelectedIndexChanged);
            // 
            // buttonDatabase
            // 
            this.buttonDatabase.Location = new System.Drawing.Point(688, 160);
            this.buttonDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDatabase.Name = "buttonDatabase";
            this.buttonDatabase.Size = new System.Drawing.Size(48, 48);
            this.buttonDatabase.TabIndex = 11;
            this.buttonDatabase.UseVisualStyleBackColor = true;
            this.buttonDatabase.Click += new System.EventHandler(this.buttonDatabase_Click);
            this.buttonDatabase.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // buttonServerOrPath
            // 
            this.buttonServerOrPath.Location = new System.Drawing.Point(688, 80);
            this.buttonServerOrPath.Margin = new System.Windows.Forms.Padding(4);
            this.buttonServerOrPath.Name = "buttonServerOrPath";
            this.buttonServerOrPath.Size = new System.Drawing.Size(48, 48);
            this.buttonServerOrPath.TabIndex = 6;
            this.buttonServerOrPath.UseVisualStyleBackColor = true;
            this.buttonServerOrPath.Click += new System.EventHandler(this.buttonServerOrPath_Click);
            this.buttonServerOrPath.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "DB3";
            // 
            // textServerDataFolder
            // 
            this.textServerDataFolder.Location = new System.Drawing.Point(176, 294);
            this.textServerDataFolder.Margin = new System.Windows.Forms.Padding(4);
            this.textServerDataFolder.Name = "textServerDataFolder";
            this.textServerDataFolder.ReadOnly = true;
            this.textServerDataFolder.Size = new System.Drawing.Size(491, 20);
            this.textServerDataFolder.TabIndex = 18;
            // 
            // labelServerDataFolder
            // 
            this.labelServerDataFolder.AutoSize = true;
            this.labelServerDataFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerDataFolder.Location = new System.Drawing.Point(18, 297);
            this.labelServerDataFolder.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelServerDataFolder.Name = "labelServerDataFolder";
            this.labelServerDataFolder.Size = new System.Drawing.Size(99, 13);
            this.labelServerDataFolder.TabIndex = 17;
            this.labelServerDataFolder.Text = "Server Data Folder:";
            // 
            // textLocalDataFolder
            // 
            this.textLocalDataFolder.Location = new System.Drawing.Point(176, 337);
            this.textLocalDataFolder.Margin = new System.Windows.Forms.Padding(4);
            this.textLocalDataFolder.Name = "textLocalDataFolder";
            this.textLocalDataFolder.ReadOnly = true;
            this.textLocalDataFolder.Size = new System.Drawing.Size(491, 20);
            this.textLocalDataFolder.TabIndex = 20;
            // 
            // labelLocalDataFolder
            // 
            this.labelLocalDataFolder.AutoSize = true;
            this.labelLocalDataFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLocalDataFolder.Location = new System.Drawing.Point(18, 340);
            this.labelLocalDataFolder.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLocalDataFolder.Name = "labelLocalDataFolder";
            this.labelLocalDataFolder.Size = new System.Drawing.Size(94, 13);
            this.labelLocalDataFolder.TabIndex = 19;
            this.labelLocalDataFolder.Text = "Local Data Folder:";
            // 
            // checkAttachFile
            // 
            this.checkAttachFile.AutoSize = true;
            this.checkAttachFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkAttachFile.Location = new System.Drawing.Point(488, 376);
            this.checkAttachFile.Margin = new System.Windows.Forms.Padding(4);
            this.checkAttachFile.Name = "checkAttachFile";
            this.checkAttachFile.Size = new System.Drawing.Size(155, 17);
            this.checkAttachFile.TabIndex = 26;
            this.checkAttachFile.Text = "ATTACH (SQL Server only)";
            this.checkAttachFile.UseVisualStyleBackColor = true;
            // 
            // buttonLocalFolder
            // 
            this.buttonLocalFolder.Enabled = false;
            this.buttonLocalFolder.Location = new System.Drawing.Point(688, 320);
            this.buttonLocalFolder.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLocalFolder.Name = "buttonLocalFolder";
            this.buttonLocalFolder.Size = new System.Drawing.Size(48, 48);
            this.buttonLocalFolder.TabIndex = 21;
            this.buttonLocalFolder.UseVisualStyleBackColor = true;
            this.buttonLocalFolder.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(176, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(414, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "*Oracle only: Use specified schema name as user name for schema related operations" +
    "!";
            // 
            // buttonSaveProperties
            // 
            this.buttonSaveProperties.Location = new System.Drawing.Point(24, 376);
            this.buttonSaveProperties.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveProperties.Name = "buttonSaveProperties";
            this.buttonSaveProperties.Size = new System.Drawing.Size(48, 48);
            this.buttonSaveProperties.TabIndex = 22;
            this.buttonSaveProperties.UseVisualStyleBackColor = true;
            this.buttonSaveProperties.Click += new System.EventHandler(this.buttonSaveProperties_Click);
            this.buttonSaveProperties.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // checkReadOnly
            // 
            this.checkReadOnly.AutoSize = true;
            this.checkReadOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkReadOnly.Location = new System.Drawing.Point(488, 400);
            this.checkReadOnly.Margin = new System.Windows.Forms.Padding(4);
            this.checkReadOnly.Name = "checkReadOnly";
            this.checkReadOnly.Size = new System.Drawing.Size(144, 17);
            this.checkReadOnly.TabIndex = 27;
            this.checkReadOnly.Text = "Read Only Database File";
            this.checkReadOnly.UseVisualStyleBackColor = true;
            // 
            // checkMultiDB
            // 
            this.checkMultiDB.AutoSize = true;
            this.checkMultiDB.Checked = true;
            this.checkMultiDB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkMultiDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkMultiDB.Location = new System.Drawing.Point(176, 424);
            this.checkMultiDB.Margin = new System.Windows.Forms.Padding(4);
            this.checkMultiDB.Name = "checkMultiDB";
            this.checkMultiDB.Size = new System.Drawing.Size(128, 17);
            this.checkMultiDB.TabIndex = 25;
            this.checkMultiDB.Text = "Multi DB (Oracle only)";
            this.checkMultiDB.UseVisualStyleBackColor = true;
            // 
            // LoginProperties
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.checkMultiDB);
            this.Controls.Add(this.checkReadOnly);
            this.Controls.Add(this.buttonSaveProperties);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonLocalFolder);
            this.Controls.Add(this.checkAttachFile);
            this.Controls.Add(this.textLocalDataFolder);
            this.Controls.Add(this.labelLocalDataFolder);
            this.Controls.Add(this.textServerDataFolder);
            this.Controls.Add(this.labelServerDataFolder);
            this.Controls.Add(this.buttonDatabase);
            this.Controls.Add(this.comboAuthentication);
            this.Controls.Add(this.comboServerOrFileType);
            this.Controls.Add(this.buttonServerOrPath);
            this.Controls.Add(this.checkAsSYSDBA);
            this.Controls.Add(this.checkEncryptDatabase);
            this.Controls.Add(this.textServerUserPassword);
            this.Controls.Add(this.textServerUserName);
            this.Controls.Add(this.textDatabaseName);
            this.Controls.Add(this.textServiceNameOrTNS);
            this.Controls.Add(this.textServerOrPathName);
            this.Controls.Add(this.labelServerUserPassword);
            this.Controls.Add(this.labelServerUserName);
            this.Controls.Add(this.labelDatabaseName);
            this.Controls.Add(this.labelServiceNameOrTNS);
            this.Controls.Add(this.labelServerOrPathName);
            this.Controls.Add(this.labelAuthentication);
            this.Controls.Add(this.labelServerOrFileType);
            this.Name = "LoginProperties";
            this.Size = new System.Drawing.Size(752, 453);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Compponent
    }
}
