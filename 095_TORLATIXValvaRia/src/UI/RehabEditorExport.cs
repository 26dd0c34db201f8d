/*
 * Shows a modal dialog where the user picks an export format, a target folder and a target
 * database connection for a work order method catalog. The caller sets CatalogPath and optionally
 * ExportCatalogInfo, then calls the ShowDialog override, which presets the folder box and the
 * login control, loading the connection from config under "RehabEditor.Export" when none was
 * given. The "Try connect" bottom button tests the connection typed into the login control. On OK
 * the connection is written back to the same config key, but only when "Other" is selected.
 * Callers read the choices afterwards through the public controls and ExportCatalogInfo.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using System.Windows.Forms;
using ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// Dialog to export a work order method catalog
    /// </summary>
    public partial class RehabEditorExport : BaseDialog
    {
        /// <summary>
        /// Scope key passed to every Translation call in this class, so translated texts are looked
        /// up per dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.RehabEditorExport";
        /// <summary>
        /// Set by the first Dispose call so a second call returns at once.
        /// </summary>
        private bool m_isDisposed = false;
        /// <summary>
        /// Connection used only to preset the login control in ShowDialog; it stays null until the
        /// ExportCatalogInfo setter or the config load fills it.
        /// </summary>
        private TORLATIX.Data.ConnectionInfo m_exportCatatalogInfo = null;
        private string m_catalogPath;
        /// <summary>
        /// Must run after InitializeComponent, because it overwrites texts and images on the
        /// controls the designer creates.
        /// </summary>
        private void InitializeResources()
        {
            SuspendLayout();
            //VX-Translation for dialog commands
            TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Export (Save) Work Order Method Catalog");
            TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Export or save a work order method catalog to external XML file or traget catalog database.");
            //VX-Icons
            TopLogo = Resources.DialogIcon48x48("CatalogExport");
            //VX-Transaltion for controls and Icons 
            this.tabPage1.Text = Translation.Txt(CLASS_NAME, "TxtOptions", "Options", null);
            this.tabPage2.Text = Translation.Txt(CLASS_NAME, "TxtTarget", "Target", null);
            this.groupExport.Text = Translation.Txt(CLASS_NAME, "TxtGroupFormat", "Export Format/Version", null);
            this.radioVersion1.Text = Translation.Txt(CLASS_NAME, "TxtVersion1", "VX work order editor, version 1", null);
            this.radioVersion2.Text = Translation.Txt(CLASS_NAME, "TxtVersion2", "VX work order editor, version 2", null);
            this.radioVersion3.Text = Translation.Txt(CLASS_NAME, "TxtVersion3", "VX work order editor, version 3", null);
            this.radioWCMETA.Text = Translation.Txt(CLASS_NAME, "TxtVersion4", "WCMETA (only ValvaRia VX compatible)", null);
            this.labelToFolder.Text = Translation.Txt(CLASS_NAME, "TxtToFolder", "To folder:", null);
            this.checkEncrypt.Text = Translation.Txt(CLASS_NAME, "TxtEncrypt", "Encrypt catalog", null);
            this.radioOther.Text = Translation.Txt(CLASS_NAME, "TxtOther", "Other (Server database)", null);
            this.checkIgnoreTimeStamps.Text = Translation.Txt(CLASS_NAME, "TxtIgnTimeStamps", " Ignore timestamps", null);
            this.buttonTargetFolder.Image = Resources.ButtonIcon32x32("OpenFolder");
            
            //Bottom 
            bottomPanel.S2Button.Visible = true;
            bottomPanel.S2Button.Text = Translation.Txt(CLASS_NAME, "cmdTryConnect", "Try connect");
            bottomPanel.S2Button.Image = Resources.ButtonIcon32x32("Connect");
            // The connection test button starts enabled.
            bottomPanel.S2Button.Enabled = true;
            bottomPanel.OKButton.Text = Translation.Txt(CLASS_NAME, "cmdExport", "Export");
            // With DialogResult set on the button, clicking Export closes the modal dialog with OK
            // after bottomPanel_ButtonOK_Click runs.
            bottomPanel.OKButton.DialogResult = DialogResult.OK;
            bottomPanel.OKButton.Enabled = true;
            
            ResumeLayout(false); 
        }
        /// <summary>
        /// Standard constructor
        /// </summary>
        public RehabEditorExport()
        {
            InitializeComponent();
            // This overload sets Title after the resources; the other overload leaves the title to
            // the base constructor.
            InitializeResources();
            //VX-Translation for dialog Title
            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Export");
        }
        /// <summary>
        /// Constructor with title
        /// </summary>
        /// <param name="title"></param>
        public RehabEditorExport(string title)
            : base(title)
        {
            InitializeComponent();
            InitializeResources();
        }
        /// <summary>
        /// VX standard ShowDialogOverride
        /// </summary>
        /// <param name="showMode"></param>
        /// <param name="presetMode"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public override System.Windows.Forms.DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;
            // CatalogPath must be set before this call, since it is copied into the folder box
            // only here.
            textTargetFolder.Text = CatalogPath;
            loginProperties.BeforePreset(this.Title, 15);
            // A connection assigned through ExportCatalogInfo before showing wins; the config is
            // read only when none was set.
            if (m_exportCatatalogInfo == null)
            {
                m_exportCatatalogInfo = LoginProperties.LoadFromConfig(config, "RehabEditor.Export");
            }
            loginProperties.Preset(m_exportCatatalogInfo);
            loginProperties.buttonSaveProperties.Enabled = false;
            // In AllowChangeExportTargetDb mode the dialog opens on the Target tab instead of
            // Options.
            if (showMode == ShowMode.AllowChangeExportTargetDb)
                tabControl.SelectedIndex = 1;
            
            return this.ShowDialog();
        }
        /// <summary>
        /// Try connect
        /// </summary>
        /// <returns></returns>
        private bool TryConnect()
        {
            // A database name is required unless the selected type is Microsoft Access; without it
            // a warning is shown and false is returned.
            if (!string.IsNullOrEmpty(loginProperties.textDatabaseName.Text) || (DatabaseType)loginProperties.comboServerOrFileType.SelectedValue == DatabaseType.MicrosoftAccess)
            {
                TORLATIX.Data.ConnectionInfo info = loginProperties.ConnectionInfo;
                TORLATIX.Data.UI.DataConnectorUI dataConnector = new DataConnectorUI(info.DatabaseType, info.DataSource, info.DatabaseName, info.UserName, info.Password, info.IntegratedSecurity, info.Encrypted, info.Options);
                // Both data folder boxes are cleared before the attempt, so a failed connection
                // leaves them empty.
                loginProperties.textServerDataFolder.Text = "";
                loginProperties.textLocalDataFolder.Text = "";
                // The connector shows its progress while it tries; the test gives up after a
                // timeout of 5.
                if (dataConnector.TryConnect(timeoutSeconds: 5, showProgress: true) == CheckStateType.Correct)
                {
                    // SQLite connections still count as success but fill no folders; for other
                    // types the server data folder is copied, and SQL Server also reuses it as the
                    // local folder.
                    if (dataConnector.InformationEx.DatabaseType != DatabaseType.SQLite)
                    {
                        loginProperties.textServerDataFolder.Text = dataConnector.InformationEx.ServerDataFolder;
                        //Use server for local data by default if not common site connection
                        if (dataConnector.InformationEx.DatabaseType == DatabaseType.MicrosoftSQLServer)
                        {
                            loginProperties.textLocalDataFolder.Text = dataConnector.InformationEx.ServerDataFolder;
                        }
                    }
                    return true;
                }
            }
            else
            {
                VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgDbNameNeeded", "Database name needed for this type of connection!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }
        #region Button_events
        /* Event for bottomPanel.Button1 (S1Button)*/
        protected override void bottomPanel_Button1_Click(object sender, System.EventArgs e)
        {
            /*Not used*/
        }
        /* Event for bottomPanel.Button2 (S2Button)*/
        protected override void bottomPanel_Button2_Click(object sender, System.EventArgs e)
        {
            /* Test Connect */
            if (TryConnect())
            {
                // Sounds play unless m_playSound is No, while the message box is shown in both
                // cases.
                if (m_playSound != PlaySound.No)
                {
                    Sound.PlayNotify(true);
                }
                VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgConnectionSuccessful", "Connection successful!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (m_playSound != PlaySound.No)
                {
                    Sound.PlayError(true);
                }
                VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgConnectionFails", "Connection fails!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /* Event for bottomPanel.OKButton */
        protected override void bottomPanel_ButtonOK_Click(object sender, System.EventArgs e)
        {
            /* Store in config */
            if(radioOther.Checked && m_config != null)
            {
                // ExportCatalogInfo reads the live login control, so whatever the user edited on
                // the Target tab is saved under the same key ShowDialog loads from.
                LoginProperties.SaveToConfig(m_config, ExportCatalogInfo, "RehabEditor.Export");
                m_config.Save();
            }
        }
        /* Event for tabControl (TabControl) */
        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        /* Event for radioButton (RadioButton) */
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // All five format radio buttons share this handler; choosing Other jumps to the Target
            // tab, while choosing another format does not switch back.
            if (radioOther.Checked)
            {
                tabControl.SelectedIndex = 1;
            }
        }
        /* Event for buttonTargetFolder (Button) */
        private void buttonTargetFolder_Click(object sender, System.EventArgs e)
        {
            // An empty folder box falls back to the application's catalog path as the browser's
            // starting folder.
            string initial = string.IsNullOrEmpty(textTargetFolder.Text) ?
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.CatalogPath : textTargetFolder.Text;
            folderBrowserDialog.SelectedPath = initial;
            folderBrowserDialog.Description = Translation.Msg(CLASS_NAME, "MsgChooseIsoFolder", "Choose the export target folder");
            folderBrowserDialog.ShowNewFolderButton = true;
            // The folder box changes only when the user confirms the browser with OK.
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textTargetFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }
        #endregion Button_events
        #region Properties
        /// <summary>
        /// Info about export target database
        /// </summary>
        public TORLATIX.Data.ConnectionInfo ExportCatalogInfo
        {
            // Returns the connection currently entered in the login control, not the stored preset
            // field.
            get
            {
                return loginProperties.ConnectionInfo;
            }
            set
            {
                // Only affects the preset applied in the next ShowDialog; reading the property
                // back before then still returns the control's value.
                m_exportCatatalogInfo = value;
            }
        }
        /// <summary>
        /// Path to normal (file based) catalog (used for export into folder)
        /// </summary>
        public string CatalogPath
        {
            get
            {
                return m_catalogPath;
            }
            set
            {
                m_catalogPath = value;
            }
        }
        #endregion Properties
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return here before reaching base.Dispose, so the base runs its
            // disposal only once.
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;
            if (disposing)
            {
                #region Unwire events
                //Button events
                radioVersion3.CheckedChanged -= new System.EventHandler(this.radioButton_CheckedChanged);
                // Removes the same handlers the designer code added, pairing each control with the
                // handler it was wired to.
                buttonTargetFolder.Click -= new System.EventHandler(this.buttonTargetFolder_Click);
                radioOther.CheckedChanged -= new System.EventHandler(this.radioButton_CheckedChanged);
                radioWCMETA.CheckedChanged -= new System.EventHandler(this.radioButton_CheckedChanged);
                radioVersion2.CheckedChanged -= new System.EventHandler(this.radioButton_CheckedChanged);
                radioVersion1.CheckedChanged -= new System.EventHandler(this.radioButton_CheckedChanged);
                #endregion Unwire events
                //dispose
                loginProperties.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
