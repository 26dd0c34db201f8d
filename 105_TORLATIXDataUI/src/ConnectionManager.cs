/*
 * Shows a dialog that collects database connection settings in an embedded LoginProperties
 * control, tests them and, on request, saves them to a configuration. ShowDialog stores the show
 * mode, preset mode and config, fills the control from a default, from the config or from the
 * ConnectionInfo property, and then opens the form. Both the OK button and the "Try connect and
 * save" button call TryConnect, which copies the control's fields into the shared m_connectionInfo
 * and runs a DataConnectorUI test. Only the second button then writes the fields to the config
 * under the "ConnectionManager" key. The NeedDatabase and TryServerOnly flags change what
 * TryConnect checks and what it passes to the connector.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;

using ValvaRia.Interfaces;
using ValvaRia.SharedResources;

using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace TORLATIX.Data.UI
{
    public class ConnectionManager : BaseDialog
    {
        #region Private constants
        /// <summary>
        /// Section key passed to Translation.Txt and Translation.Msg, so every text lookup in this
        /// dialog is grouped under this class name.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.Data.UI.ConnectionManager";
        #endregion

        private static readonly ILogger _logger = TORLATIX.Core.Logs.Logger.Get("ConnectionManager", VXComponent.DataGroup);


        #region Private vars

        /// <summary>
        /// Set on the first Dispose call, so later calls return at once and the Load handler is
        /// removed only once.
        /// </summary>
        private bool m_isDisposed = false;
        /// <summary>
        /// When true, TryConnect will not test a connection whose database name is empty, unless
        /// the selected type is Oracle; set through NeedDatabase.
        /// </summary>
        private bool m_needDatabase = false;
        /// <summary>
        /// When true, TryConnect passes a null database name to the connector, so the test reaches
        /// the server without a named database; the typed name is still stored in m_connectionInfo.
        /// </summary>
        private bool m_tryServerOnly = false;

        #endregion

        #region Private methods

        /// <summary>
        /// Init the resources for the UI
        /// </summary>
        void InitializeResources()
        {
            // Layout is suspended while the texts, logo and button are replaced, and resumed at
            // the end without forcing a layout pass.
            this.SuspendLayout();
            this.TopTitle       = Translation.Txt(CLASS_NAME, "TxtTopTitle", "Data Connection Properties");
            this.TopRemarks     = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Allows you to establish a connection to a database server or local database file.");
            this.TopLogo        = TORLATIX.Data.UI.Properties.Resources.SelectSourceServerDatabase48;
            this.Button2Text    = Translation.Txt(CLASS_NAME, "cmdTryConnect", "Try connect and save");
            this.Button2Image   = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("TryToConnectToDatabase");

            // With DialogResult.None the OK button no longer closes the form by itself;
            // bottomPanel_ButtonOK_Click sets DialogResult to OK only after a successful
            // TryConnect.
            bottomPanel.OKButton.DialogResult = System.Windows.Forms.DialogResult.None;

            this.ResumeLayout(false); 
        }

        #endregion

        #region IConnectionManager & others

        /// <summary>
        /// Holds the last tested settings. TryConnect clears and refills it from the control, and
        /// the SensitiveProperty preset reads it, so a value assigned through ConnectionInfo before
        /// ShowDialog appears in the fields.
        /// </summary>
        ConnectionInfo m_connectionInfo = new ConnectionInfo(DatabaseType.MSAccess); // default connection
        /// <summary>
        /// Passed unchanged to loginProperties.BeforePreset on every ShowDialog call; change it
        /// through ValidDatabaseTypes before the dialog is shown.
        /// </summary>
        int m_validDatabaseTypes = 47;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConnectionManager() : base()
        {
            // InitializeComponent must run first because it creates loginProperties and sets the
            // designer texts that InitializeResources then replaces with translated ones; this
            // constructor then also replaces the top title with the "TxtTitle" text.
            InitializeComponent();
            InitializeResources();
            // Set title/
            this.TopTitle    = Translation.Txt(CLASS_NAME, "TxtTitle", "Connection manager");
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="title">Title</param>
        public ConnectionManager(string title) : base(title) 
        {
            // This constructor keeps the title given to the base constructor, and the top title
            // stays the one set by InitializeResources.
            InitializeComponent();

            InitializeResources();

        }

        /// <summary>
        /// Show the dialog
        /// </summary>
        /// <param name="showMode">The show mode</param>
        /// <param name="presetMode">The preset mode</param>
        /// <param name="config">The configuration</param>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // These fields come from the base class and are stored before the preset, because the
            // SensitiveConfig branch reads m_config.
            this.m_showMode = showMode;
            this.m_presetMode = presetMode;
            this.m_config = config;

            // Before the preset, the connection info, real "SetProperties" require that the dialog is shown!
            loginProperties.BeforePreset(this.Title, m_validDatabaseTypes);

            // The three Sensitive modes fill the control from a fresh MSAccess ConnectionInfo,
            // from the "ConnectionManager" section of the config, or from the ConnectionInfo
            // property. Any other mode is passed with the config to AfterPreset, which only this
            // default branch calls.
            switch (presetMode)
            {
                case PresetMode.SensitiveDefault:
                    loginProperties.Preset(new ConnectionInfo(DatabaseType.MSAccess));
                    break;
                case PresetMode.SensitiveConfig:
                    loginProperties.Preset(LoginProperties.LoadFromConfig(this.m_config, "ConnectionManager"));
                    break;
                case PresetMode.SensitiveProperty:
                    loginProperties.Preset(m_connectionInfo); 
                    break;

                default:
                    loginProperties.AfterPreset(presetMode, config);
                    break;
            }

            // The result is the DialogResult set while the form is open; OK comes only from a
            // successful test through the OK button.
            return base.ShowDialog();
        }

        /// <summary>
        /// Save to the configuration
        /// </summary>
        void SaveToConfig()
        {
            // A fresh instance, filled from the dialog fields, the database name included.
            ConnectionInfo x = new ConnectionInfo();

            // A selection is cast only when one exists; with none, the new instance keeps its
            // default type or authentication.
            if (loginProperties.comboServerOrFileType.SelectedValue != null)
                x.DatabaseType      = (DatabaseType) loginProperties.comboServerOrFileType.SelectedValue;

            if (loginProperties.comboAuthentication.SelectedValue != null)
                x.Authentication    = (AuthenticationType) loginProperties.comboAuthentication.SelectedValue;

            // These copies match those in TryConnect field for field, so the saved config
            // describes the connection that was just tested.
            x.ServerOrPath      = loginProperties.textServerOrPathName.Text;
            x.Service           = loginProperties.textServiceNameOrTNS.Text;
            x.DatabaseName      = loginProperties.textDatabaseName.Text;
            x.UserName          = loginProperties.textServerUserName.Text;
            x.Password          = loginProperties.textServerUserPassword.Text;
            x.Encrypted         = loginProperties.checkEncryptDatabase.Checked;
            x.AsSYSDBA          = loginProperties.checkAsSYSDBA.Checked;
            x.MultiDB           = loginProperties.checkMultiDB.Checked;
            x.ATTACHFile        = loginProperties.checkAttachFile.Checked;
            x.ReadOnly          = loginProperties.checkReadOnly.Checked;

            // Written under the same "ConnectionManager" key that the SensitiveConfig preset reads
            // in ShowDialog.
            LoginProperties.SaveToConfig(this.m_config, x, "ConnectionManager"); 

        }

        /// <summary>
        /// Try connect the database
        /// </summary>
        bool TryConnect(out Exception error)
        {
            // error stays null when the name check fails or the test succeeds; after a failed test
            // it takes the connector's server error, which may itself be null.
            error = null;

            // The test runs when no database is needed, or when a name is entered, or when the
            // type is Oracle, which is exempt from the name rule. A null selection counts as
            // not Oracle.
            if (!m_needDatabase || (m_needDatabase && (!string.IsNullOrEmpty(loginProperties.textDatabaseName.Text) || DatabaseType.Oracle.Equals(loginProperties.comboServerOrFileType.SelectedValue))))
            {
                // Cleared first so that values from an earlier test, such as a type when the combo
                // now has no selection, do not carry over.
                m_connectionInfo.Clear();

                if (loginProperties.comboServerOrFileType.SelectedValue != null)
                    m_connectionInfo.DatabaseType = (DatabaseType) loginProperties.comboServerOrFileType.SelectedValue;

                if (loginProperties.comboAuthentication.SelectedValue != null)
                    m_connectionInfo.Authentication = (AuthenticationType) loginProperties.comboAuthentication.SelectedValue;

                m_connectionInfo.ServerOrPath = loginProperties.textServerOrPathName.Text;
                m_connectionInfo.Service = loginProperties.textServiceNameOrTNS.Text;
                m_connectionInfo.DatabaseName = loginProperties.textDatabaseName.Text;
                m_connectionInfo.UserName = loginProperties.textServerUserName.Text;
                m_connectionInfo.Password = loginProperties.textServerUserPassword.Text;
                m_connectionInfo.Encrypted = loginProperties.checkEncryptDatabase.Checked;
                m_connectionInfo.AsSYSDBA = loginProperties.checkAsSYSDBA.Checked;
                m_connectionInfo.MultiDB = loginProperties.checkMultiDB.Checked;
                m_connectionInfo.ATTACHFile = loginProperties.checkAttachFile.Checked;
                m_connectionInfo.ReadOnly = loginProperties.checkReadOnly.Checked;

                // DataSource, IntegratedSecurity and Options are read from m_connectionInfo after
                // the fields above have been copied in; TryServerOnly replaces only the database
                // name argument.
                var cx = new DataConnectorUI(m_connectionInfo.DatabaseType, m_connectionInfo.DataSource,
                    m_tryServerOnly ? null : m_connectionInfo.DatabaseName, m_connectionInfo.UserName, 
                    m_connectionInfo.Password, m_connectionInfo.IntegratedSecurity, 
                    m_connectionInfo.Encrypted, m_connectionInfo.Options );

                // The folder boxes are emptied before the test, so a failed attempt leaves them
                // blank instead of showing the previous server's folders.
                loginProperties.textServerDataFolder.Text = "";
                loginProperties.textLocalDataFolder.Text = "";
                // Called with all defaults, so the check runs on this thread with no progress
                // window and the dialog waits until CheckConnection returns.
                if (cx.TryConnect()== CheckStateType.SucessfulConnected)
                {
                    // The folder fields are filled only when the connector reports a type other
                    // than NONE; for SQLite the server data folder also fills the local data
                    // folder box.
                    if (cx.InformationEx.DatabaseType != DatabaseType.NONE)
                    {
                        loginProperties.textServerDataFolder.Text = cx.InformationEx.ServerDataFolder;

                        if (cx.InformationEx.DatabaseType == DatabaseType.SQLite)
                            loginProperties.textLocalDataFolder.Text = cx.InformationEx.ServerDataFolder;
                    }

                    // On success m_connectionInfo keeps the tested values, which the caller reads
                    // back through ConnectionInfo.
                    return true;
                }
                else
                    error = cx.InformationEx.ServerError;

            }
            else if (m_needDatabase)
            {
                // This is the only message TryConnect shows itself; the caller then gets false
                // with a null error and also shows its plain failure message.
                VXMessageBox.Show(this, TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgDbNameNeeded", "Database name needed for this type of connection!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Reached after a failed test or a failed name check; success returns earlier.
            return false;

        }

        #endregion

        #region BottomPanel handlers

        /// <summary>
        /// Button 2 event handler, try to connect the database
        /// </summary>
        /// <param name="sender">The instance firing the event</param>
        /// <param name="e">The arguments</param>
        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
            Exception error;
            // On success the fields are written to the config before the success box appears; this
            // handler sets no DialogResult.
            if (TryConnect(out error))
            {
                // Save configuration
                SaveToConfig();
                // m_playSound comes from the base class; any nonzero value turns on the notify and
                // error sounds.
                if (m_playSound != 0)
                    TORLATIX.Core.Sound.PlayNotify(true);
                VXMessageBox.Show(this, TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgConnectionSuccessful", "Connection successful!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (m_playSound != 0)
                    TORLATIX.Core.Sound.PlayError(true);
                // Example: an error "Login failed" with no inner exception gives "Connection
                // fails!", a blank line, then "Error: Login failed".
                string msg = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgConnectionFails", "Connection fails!"); 
                if (error != null)
                {
                    msg += "\n\nError: " + error.Message;
                    if (error.InnerException != null)
                        msg += "\n\nInner: " + error.InnerException.Message;
                }
                VXMessageBox.Show(this, msg, TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// OK button event handler
        /// </summary>
        /// <param name="sender">The instance firing the event</param>
        /// <param name="e">The arguments</param>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // Unlike the Button2 handler, a successful test here does not save to the config; it
            // only ends the dialog with OK.
            Exception error;
            if (TryConnect(out error))
            {

                // Setting DialogResult on the form closes it and makes the base ShowDialog return
                // OK.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Same failure message as bottomPanel_Button2_Click; the dialog stays open so the
                // settings can be corrected.
                if (m_playSound != 0)
                    TORLATIX.Core.Sound.PlayError(true);
                string msg = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgConnectionFails", "Connection fails!");
                if (error != null)
                {
                    msg += "\n\nError: " + error.Message;
                    if (error.InnerException != null)
                        msg += "\n\nInner: " + error.InnerException.Message;
                }
                VXMessageBox.Show(this, msg, TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// cancel button event handler
        /// </summary>
        /// <param name="sender">The instance firing the event</param>
        /// <param name="e">The arguments</param>
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Connection info instance
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ConnectionInfo ConnectionInfo
        {
            // Returns and replaces the instance itself; TryConnect later clears and refills
            // whichever instance is held here.
            get { return m_connectionInfo; }
            set { m_connectionInfo = value; }
        }

        #endregion

        #region New properties

        /// <summary>
        /// Need a valid database name or not
        /// </summary>
        [Category("ValvaRia Properties")]
        [Description("Gets or sets the need database flag.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool NeedDatabase
        {
            get { return m_needDatabase;}
            set {m_needDatabase = value;}
        }

        /// <summary>
        /// Try server connect only or not
        /// </summary>
        [Category("ValvaRia Properties")]
        [Description("Gets or sets the try server only flag.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TryServerOnly
        {
            get { return m_tryServerOnly; }
            set { m_tryServerOnly = value; }
        }

        /// <summary>
        /// Gets or sets the projects path.
        /// </summary>
        [Category("ValvaRia Properties")]
        [Description("Gets or sets the VX projets path.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ProjectsPath
        {
            // Passed straight through to the LoginProperties control, which holds the value.
            get { return loginProperties.ProjectsPath; }
            set { loginProperties.ProjectsPath = value; }
        }

        /// <summary>
        /// Gets or sets the valid database types
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ValidDatabaseTypes
        {
            get { return m_validDatabaseTypes; }
            set { m_validDatabaseTypes = value; }
        }

        #endregion


        private void bottomPanel_Load(object sender, EventArgs e)
        {

        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag is set before cleanup, so the body runs once no matter how often Dispose is
            // called.
            if (m_isDisposed)
                return;

            m_isDisposed = true;

            if (disposing)
            {
                // Detaches the handler attached in InitializeComponent before the components are
                // disposed.
                bottomPanel.Load -= new System.EventHandler(this.bottomPanel_Load);
                if (components != null)
                    components.Dispose();
            }

            // The base Dispose runs on the first call whether or not disposing is true.
            base.Dispose(disposing);
        }
        #endregion

        #region Component initialization

        private System.ComponentModel.IContainer components;
        private LoginProperties loginProperties;

        /// <summary>
        /// Init components
        /// </summary>
        private void InitializeComponent()
        {
            this.loginProperties = new TORLATIX.Data.UI.LoginProperties();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Margin = new System.Windows.Forms.Padding(3);
            this.topPanel.Remarks = "Allows you to establish a connection to a database server or local database file.";
            this.topPanel.Size = new System.Drawing.Size(908, 80);
            this.topPanel.Title = "Data Connection Properties";
            // 
            // midPanel
            // 
            this.midPanel.Location = new System.Drawing.Point(0, 0);
            this.midPanel.Size = new System.Drawing.Size(908, 628);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 548);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(3);
            this.bottomPanel.Size = new System.Drawing.Size(908, 80);
            this.bottomPanel.TabIndex = 2;
            this.bottomPanel.Load += new System.EventHandler(this.bottomPanel_Load);
            // 
            // loginProperties
            // 
            this.loginProperties.AdvancedList_SelectedIndexChanged = null;
            this.loginProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginProperties.Location = new System.Drawing.Point(0, 80);
            this.loginProperties.Margin = new System.Windows.Forms.Padding(0);
            this.loginProperties.Name = "loginProperties";
            this.loginProperties.OnDatabaseTypeChanged = null;
            this.loginProperties.OnServerOrPathChanged = null;
            this.loginProperties.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.loginProperties.ProjectsPath = "C:\\";
            this.loginProperties.ServerOrPath = "";
            this.loginProperties.ServerTypeMask = 15;
            this.loginProperties.Size = new System.Drawing.Size(908, 468);
            this.loginProperties.TabIndex = 1;
            // 
            // ConnectionManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BottomPanelVisible = true;
            this.Button2Text = "Try Connect and Save";
            this.Button2Visible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(908, 628);
            this.Controls.Add(this.loginProperties);
            this.MidPanelVisible = true;
            this.Name = "ConnectionManager";
            this.Text = "ConnectionManager";
            this.TopPanelVisible = true;
            this.TopRemarks = "Allows you to establish a connection to a database server or local database file.";
            this.TopTitle = "Data Connection Properties";
            this.Controls.SetChildIndex(this.midPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.loginProperties, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion




    }
}
