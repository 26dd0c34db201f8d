/*
 * A modal Windows Forms dialog for the program's logging options: per-area trace switches plus
 * common options such as stack traces, relative time, log level and file logging. On Load it
 * replaces the Save and Cancel captions with icons, translates its texts, fills the controls from
 * clsLogging private settings and from a "3D" clsConfiguration, then shows or hides the Advanced
 * tab to match the expert-mode menu check. The public AppHas flags must be set before the form
 * loads. Each false flag disables its group box, and both LoadSettings and SaveSettings skip a
 * disabled group, so its stored values are neither read nor overwritten. Save writes the values
 * back, shows a restart notice and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.ResourcesPool;

namespace TORLATIX.Core
{
    public partial class dlgLogSettings : Form
    {
        #region Constants

        /// <summary>
        /// Key passed to IFaceVXTranslation.Txt to look up this dialog's translated texts.
        /// </summary>
        private const string CLASS_NAME_LNG = "TORLATIX.Tech.dlgLogSettings";
        /// <summary>
        /// The designer code uses this as the form's Name and initial Text; InitLanguage replaces
        /// the Text on load.
        /// </summary>
        private const string CLASSNAME_LOG = "dlgLogSettings";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WindowsForm;

        #endregion

        #region Fields

        /// <summary>
        /// The caller sets these before showing the dialog. LoadSettings turns each false flag into
        /// a disabled group box, which leaves that area out of both loading and saving.
        /// </summary>
        public bool AppHasValvaRiaCOMM = true;
        public bool AppHasLiveVideo = true;
        public bool AppHasVideoPlayer = true;
        public bool AppHas3D = true;

        #endregion

        #region Initialization

        public dlgLogSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception is shown in a message box only while a debugger is attached; otherwise it
        /// is rethrown out of the Load handler.
        /// </summary>
        private void dlgLogSettings_Load(object sender, EventArgs e)
        {
            try
            {
                btnSaveConfig.Image = TORLATIX.ValvaRia.ResourcesPool.ImageResources.ButtonIcon32x32("Ok");
                btnSaveConfig.Text = "";
                btnCancel.Image = TORLATIX.ValvaRia.ResourcesPool.ImageResources.ButtonIcon32x32("Cancel");
                btnCancel.Text = "";

                InitLanguage();

                LoadSettings();

                // This runs last. The menu item starts unchecked, so on first load the Advanced
                // tab is removed.
                SetExpertMode();
            }
            catch (Exception ex)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    MessageBox.Show(ex.ToString(), "Exception in dlgLogSettings_Load()", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// Opens a save-file dialog filtered to .log files, starting in the folder of the file name
        /// currently shown. Choosing a file only updates the label; SaveSettings stores the path
        /// later.
        /// </summary>
        private void btn3DSetLogFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
           
            dlg.RestoreDirectory = true;
            dlg.DefaultExt = "log";
            dlg.Filter = "log files (*.log)|*.log";

            try
            {
                // GetDirectoryName can throw on malformed path text, such as characters that are
                // not allowed; the catch then starts the dialog in c:\.
                string s = System.IO.Path.GetDirectoryName(lbl3DLogFileName.Text);
                dlg.InitialDirectory = s;
            }
            catch
            { dlg.InitialDirectory = "c:\\"; }

            // Cancelling the dialog leaves the label unchanged.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                lbl3DLogFileName.Text = dlg.FileName;
            }
        }

        #endregion

        #region Eventhandler

        private void expertModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item does not check itself on click, so this handler toggles Checked and
            // then reapplies the tab visibility.
            expertModeToolStripMenuItem.Checked = !expertModeToolStripMenuItem.Checked;
            SetExpertMode();
        }

        /// <summary>
        /// SaveSettings shows its restart notice before the dialog closes with OK.
        /// </summary>
        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Both Common tabs use the "tabCommonSettings" key and are told apart by the appended " 1"
        /// and " 2". The third argument is the fallback text.
        /// </summary>
        private void InitLanguage()
        {
            this.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "Log settings");

            this.fileToolStripMenuItem.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "menuFile", "File");
            this.expertModeToolStripMenuItem.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "menuExpert", "Expert mode");

            this.tabCommonSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabCommonSettings", "Common") + " 1";
            this.tabCommonSettings2.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabCommonSettings", "Common") + " 2";
            this.tabAdvancedSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabAdvancedSettings", "Advanced");
        }

        /// <summary>
        /// The stored private settings are integers, and any value above 0 checks its box.
        /// </summary>
        private void LoadSettings()
        {
            if (!AppHasLiveVideo) 
                grpLiveVideo.Enabled = false;
            if (!AppHasVideoPlayer) 
                grpVideoPlayer.Enabled = false;
            if (!AppHasValvaRiaCOMM) 
                grpValvaRiaCOMM.Enabled = false;
            if (!AppHas3D) 
                grp3D.Enabled = false;

            // Tests Enabled, which the lines above set from the flags. A skipped group keeps its
            // checkboxes in their designer state, which is unchecked.
            if (grpValvaRiaCOMM.Enabled)
            {
                chkSerialProtocol.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsSerial", "SerialProtocol") > 0;
                chkLogFunctionExecute.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "FunctionExecute") > 0;
                chkLogSetValue.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "SetValue") > 0;
                chkLogGetValue.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "GetValue") > 0;
                chkReadDeviceSetting.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "ReadDeviceSetting", 1) > 0;
            }
            if (grpLiveVideo.Enabled)
            {
                chkLogLiveFunctionExecute.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVCR", "FunctionExecute") > 0;
                chkLogLiveOverlayFunctionExecute.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVCR", "OvlFunctionExecute") > 0;
                chkLogLiveGraphBuilding.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVCR", "GraphBuilding") > 0;
            }
            if (grpVideoPlayer.Enabled)
            {
                chkLogPlayerFunctionExecute.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "FunctionExecute") > 0;
                chkLogPlayerSetValue.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "SetValue") > 0;
                chkLogPlayerGetValue.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GetValue") > 0;
                chkLogPlayerGraphState.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GraphState") > 0;
                chkLogPlayerClipInfo.Checked = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "ClipInfo") > 0;
            }
            if (grp3D.Enabled)
            {
                // The 3D options come from a separate configuration named "3D", under its "Common"
                // and "Simulating" sections, rather than from clsLogging.
                clsConfiguration cfg = new clsConfiguration("3D");

                chk3DShowLogWindow.Checked = cfg.GetBool("Common", "ShowLogWindow", false);
                chk3DLogToDebugMonitor.Checked = cfg.GetBool("Common", "EnableLogToDebugMonitor", false);
                chk3DLogToFile.Checked = cfg.GetBool("Simulating", "LogToFile", false);
                lbl3DLogFileName.Text = cfg.GetString("Simulating", "LogFileName", "");
                chkUniqueFileName.Checked = cfg.GetBool("Simulating", "UniqueFileName", false);
                chkLogAbsValues.Checked = cfg.GetBool("Simulating", "LogAbsValues", false);
            }

            // The common options are loaded whatever the AppHas flags say.
            chkWriteStackTrace.Checked = clsLogging.WriteStackTrace;
            chkWriteRelativeTime.Checked = clsLogging.WriteRelativeTime;
            int nSetting = clsLogging.LogLevel;
            // Clamps the stored level into the control's range, which is 0 to 10 from the
            // designer, because assigning an out-of-range Value to a NumericUpDown throws. For
            // example, a stored 15 shows as 10 and a stored -3 shows as 0.
            this.numLogLevel.Value = Math.Max(numLogLevel.Minimum, Math.Min(nSetting, numLogLevel.Maximum));
            chkDontResetLogSettings.Checked = clsLogging.DontResetLogSettings;
            chkLogToFile.Checked = clsLogging.EnableLogToFile;
            chkActivateDebugLogSettings.Checked = clsLogging.AutoEnableDebugLogSettings;
        }

        /// <summary>
        /// Mirrors LoadSettings key by key and writes 1 or 0 for each checkbox. Groups that are
        /// disabled are left untouched in storage.
        /// </summary>
        private void SaveSettings()
        {
            if (grpValvaRiaCOMM.Enabled)
            {
                clsLogging.SetPrivateLogSetting("TORLATIX.clsSerial", "SerialProtocol", chkSerialProtocol.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "FunctionExecute", chkLogFunctionExecute.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "SetValue", chkLogSetValue.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "GetValue", chkLogGetValue.Checked ? 1 : 0);
                // chkReadDeviceSetting is hidden in the designer, so the user cannot change it,
                // and the value that was loaded is written back.
                clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "ReadDeviceSetting", chkReadDeviceSetting.Checked ? 1 : 0);
            }
                
            if(grpLiveVideo.Enabled)
            {
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVCR", "FunctionExecute", chkLogLiveFunctionExecute.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVCR", "OvlFunctionExecute", chkLogLiveOverlayFunctionExecute.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVCR", "GraphBuilding", chkLogLiveGraphBuilding.Checked ? 1 : 0);
            }
                

            if(grpVideoPlayer.Enabled)
            {
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVideoPlayback", "FunctionExecute", chkLogPlayerFunctionExecute.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVideoPlayback", "SetValue", chkLogPlayerSetValue.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GetValue", chkLogPlayerGetValue.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GraphState", chkLogPlayerGraphState.Checked ? 1 : 0);
                clsLogging.SetPrivateLogSetting("TORLATIX.clsVideoPlayback", "ClipInfo", chkLogPlayerClipInfo.Checked ? 1 : 0);
            }
            
            if (grp3D.Enabled)
            {
                // Opens the same "3D" configuration as LoadSettings. The file name is stored
                // exactly as the label text shows it.
                clsConfiguration cfg = new clsConfiguration("3D");

                cfg.Set("Common", "ShowLogWindow", chk3DShowLogWindow.Checked);
                cfg.Set("Common", "EnableLogToDebugMonitor", chk3DLogToDebugMonitor.Checked);
                cfg.Set("Simulating", "LogToFile", chk3DLogToFile.Checked);
                cfg.Set("Simulating", "LogFileName", lbl3DLogFileName.Text);
                cfg.Set("Simulating", "UniqueFileName", chkUniqueFileName.Checked);
                cfg.Set("Simulating", "LogAbsValues", chkLogAbsValues.Checked);
            }

            // The common options are written whatever the flags say. The cast from the decimal
            // Value gives the integer log level.
            clsLogging.WriteStackTrace = chkWriteStackTrace.Checked;
            clsLogging.WriteRelativeTime = chkWriteRelativeTime.Checked;
            clsLogging.LogLevel = (int)numLogLevel.Value;
            clsLogging.DontResetLogSettings = chkDontResetLogSettings.Checked;
            clsLogging.EnableLogToFile = chkLogToFile.Checked;
            clsLogging.AutoEnableDebugLogSettings = chkActivateDebugLogSettings.Checked;

            string strMsg = "The program must be restarted to activate the changed settings.";
            // Reads the value just written from chkDontResetLogSettings, so the notice reflects
            // the new choice. If that box is unchecked, the notice adds that the settings last for
            // today only.
            if (!clsLogging.DontResetLogSettings)
                strMsg += System.Environment.NewLine + "The activated settings will stay active for today only.";
            MessageBox.Show(strMsg, clsCore.RunningAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Adds the Advanced tab when expert mode is checked and removes it otherwise. The Contains
        /// checks make repeated calls harmless and keep the tab from being added twice. The field
        /// keeps the tab page while it is removed, so it can be added again.
        /// </summary>
        private void SetExpertMode()
        {
            if (expertModeToolStripMenuItem.Checked)
            {
                if (!this.tabControl1.TabPages.Contains(tabAdvancedSettings))
                    this.tabControl1.TabPages.Add(tabAdvancedSettings);
            }
            else
            {
                if (this.tabControl1.TabPages.Contains(tabAdvancedSettings))
                    this.tabControl1.TabPages.Remove(tabAdvancedSettings);
            }
        }
        #endregion
    }
}
