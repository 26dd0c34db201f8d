/*
 * Builds a two-tab service dialog for diagnosing the running application: one tab starts and
 * closes the debug monitor, creates service data and edits log settings, and the other shows
 * library versions and writes file and module details to the log. On load, the form tunes its
 * tooltips, works out the assemblies folder with FindAssembliesFolder and fills the version
 * labels. m_AssembliesFolder is written only there, and the open-folder and file-info handlers
 * read it afterwards. LogFileInfo walks the fixed m_AllLogFiles list in order, finding each file
 * either with a recursive search or with clsFH.SearchFile.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Tech;
using TORLATIX.ValvaRia;
using TORLATIX.MiraRio;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class ServiceTools : Form
    {
        #region LOCAL

        /// <summary>
        /// One entry in the list of files whose details are logged. A non-null Header writes a
        /// group heading before the entry, and a non-null SubFolder switches the lookup to a
        /// recursive search below that subfolder of the assemblies folder.
        /// </summary>
        private class LogFile
        {
            public string FileName;
            public string SubFolder;
            public bool IsAssembly;
            public string Header;
            public LogFile(string FileName, string SubFolder, bool IsAssembly, string Header)
            {
                this.FileName = FileName;
                this.SubFolder = SubFolder;
                this.IsAssembly = IsAssembly;
                this.Header = Header;
            }
        }


        #endregion

        #region MEMBERS

        /// <summary>
        /// Passed as the class-name argument to every clsLogging call in this form.
        /// </summary>
        private const string LoggerClassName = "ServiceTools";
        private const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Form;
        /// <summary>
        /// Prefix of the keys passed to Translation.Txt, each key being paired with a control name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ServiceTools";

        /// <summary>
        /// Null until ServiceTools_Load calls FindAssembliesFolder, then used as the root for
        /// opening the folder and for every file lookup in LogFileInfo.
        /// </summary>
        private string m_AssembliesFolder;

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because InitializeTranslations writes the Text of
        /// controls it creates; the other order throws a NullReferenceException.
        /// </summary>
        public ServiceTools()
        {
            InitializeComponent();
            InitializeTranslations();
        }

        /// <summary>
        /// Each call passes CLASS_NAME, a control name and the designer's English caption, and the
        /// result replaces the caption set in InitializeComponent.
        /// </summary>
        private void InitializeTranslations()
        {
            btnStartDebugMonitor.Text =  Translation.Txt(CLASS_NAME, "btnStartDebugMonitor", "Start Debug Monitor");
            btnCloseDebugMonitor.Text = Translation.Txt(CLASS_NAME, "btnCloseDebugMonitor", "Close Debug Monitor");
            btnCreateServiceData.Text = Translation.Txt(CLASS_NAME, "btnCreateServiceData", "Create service data");

            btnEditLogSettings.Text = Translation.Txt(CLASS_NAME, "btnEditLogSettings", "Edit log settings");


            btnOpenAppFolder.Text = Translation.Txt(CLASS_NAME, "btnOpenAppFolder", "Open App Folder");
            btnOpenAppConfigFolder.Text = Translation.Txt(CLASS_NAME, "btnOpenAppConfigFolder", "Open Config Folder");
            btnOpenAssembliesFolder.Text = Translation.Txt(CLASS_NAME, "btnOpenAssembliesFolder", "Open Ass. Folder");
            btnOpenProjectFolder.Text = Translation.Txt(CLASS_NAME, "btnOpenProjectFolder", "Open Project Folder");

            btnLogFileInfoBasic.Text = Translation.Txt(CLASS_NAME, "btnLogFileInfoBasic", "Log file info (basic)");
            btnLogFileInfoAdvanced.Text = Translation.Txt(CLASS_NAME, "btnLogFileInfoAdvanced", "Log file info (advanced)");
            btnLogLoadedModules.Text = Translation.Txt(CLASS_NAME, "btnLogLoadedModules", "Log loaded modules");
            btnAppPerformance.Text = Translation.Txt(CLASS_NAME, "btnAppPerformance", "App Performance");

            tabDebugMonitor.Text = Translation.Txt(CLASS_NAME, "tabDebugMonitor", "Debug Monitor");
            tabInformation.Text = Translation.Txt(CLASS_NAME, "tabInformation", "Information");
        }

        #region FORM

        /// <summary>
        /// Order here is the order in the log, and a Header opens a group that runs until the next
        /// entry with a Header. For example, "MultiUSB.dll" heads "common non .net dlls", which
        /// covers nine entries through "GMFBridge.dll" before "propertypages.dll" opens the next
        /// group.
        /// </summary>
        private LogFile[] m_AllLogFiles = new LogFile[]{new LogFile("TORLATIX.Core.dll", null, true, "ML Assemblies"),
                                                                      new LogFile("TORLATIX.Tech.CS.dll", null, true, null),
                                                                      new LogFile("TORLATIX.MiraRio.dll", null, true, null),
                                                                      new LogFile("TORLATIX.LaserScan.dll", null, true, null),
                                                                      new LogFile("ValvaRiaTG09.dll", null, true, null),

                                                                      new LogFile("MultiUSB.dll", null, false, "common non .net dlls"),
                                                                      new LogFile("sgkst32.dll", null, false, null),
                                                                      new LogFile("mid2250.dll", null, false, null),
                                                                      new LogFile("DmacroP.dll", null, false, null),
                                                                      new LogFile("HVCom.dll", null, false, null),
                                                                      new LogFile("RenvenoHardwareInterface.dll", null, false, null),
                                                                      new LogFile("hidapi.dll", null, false, null),
                                                                      new LogFile("PushspiderAPI.dll", null, false, null),
                                                                      new LogFile("GMFBridge.dll", null, false, null),
                                                                      new LogFile("propertypages.dll", null, false, "Vitec"),
                                                                      new LogFile("SettingsPage.dll", null, false, null),
                                                                      new LogFile("Interop.LiveWireLib.dll", null, false, null),
                                                                      new LogFile("LivewireCSharpShell.dll", null, false, null),
                                                                      new LogFile("WirePool.dll", null, false, null),
                                                                      new LogFile("VTG2GCOM.dll", null, false, "VTG2"),
                                                                      new LogFile("wsc32.dll", null, false, null),
                                                                      new LogFile("ftd2xx.dll", null, false, null),
                                                                      new LogFile("TIS.Imaging.ICImagingControl32.dll", null, false, "IC3"),
                                                                      new LogFile("TIS_DShowLib09.dll", null, false, null),
                                                                      new LogFile("TIS_UDSHL09_vc9.dll", null, false, null),

                                                                      new LogFile("ConfigClasses.dll", "Elecard", false, "Elecard player"),
                                                                      new LogFile("MpegPlayer.dll", "Elecard", false, null),
                                                                      new LogFile("eaacd.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("eavcdec.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("ecc.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("efgrabber.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("eflsu.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("efls.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("ElGViewer.dll", @"Elecard\Components", false, null),
                                                                      new LogFile("em2vd.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("em4vdec.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("emad.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("emp4dmx.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("empgdmx.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("enwsplus.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("ertspnws.ax", @"Elecard\Components", false, null),
                                                                      new LogFile("ecfg.dll", @"Elecard\module", false, null),
                                                                      new LogFile("esnkrnd.dll", @"Elecard\module", false, null),
                                                                      new LogFile("esrcfile.dll", @"Elecard\module", false, null),

                                                                      new LogFile("TORLATIX.ValvaRia.Unfolding.dll", null, false, "ValvaRia VX") };

        private ToolTip m_ToolTips = new ToolTip();

        private void ServiceTools_Load(object sender, EventArgs e)
        {
            // AutomaticDelay is set first because assigning it in WinForms also resets the other
            // delays: 5000 gives AutoPopDelay 50000, InitialDelay 5000 and ReshowDelay 1000. The
            // next two lines then override these to 1000 and 500.
            m_ToolTips.AutomaticDelay = 5000;
            m_ToolTips.InitialDelay = 1000;
            m_ToolTips.ReshowDelay = 500;
            m_ToolTips.Active = true;
            m_ToolTips.ShowAlways = true;

            // Must come before any handler that reads m_AssembliesFolder.
            FindAssembliesFolder();
            lblRunningApp.Text = clsCore.RunningAppFullFileName;
            // The labels have AutoEllipsis and a fixed width of 488, so a long path gets cut off;
            // the tooltip carries the full location.
            lblTORLATIXCoreInfo.Text = "TORLATIX.Core V" + clsCore.GetAssFileVersion().ToString() + " -> " + clsCore.GetAssLocation();
            m_ToolTips.SetToolTip(lblTORLATIXCoreInfo, clsCore.GetAssLocation());
            lblTORLATIXTechCSInfo.Text = "TORLATIX.Tech.CS V" + clsTech.GetAssFileVersion().ToString() + " -> " + clsTech.GetAssLocation();
            m_ToolTips.SetToolTip(lblTORLATIXTechCSInfo, clsTech.GetAssLocation());
            lblTORLATIXValvaRiaCOMMInfo.Text = "TORLATIX.MiraRio V" + ValvaRiaCOMM.GetAssFileVersion().ToString() + " -> " + ValvaRiaCOMM.GetAssLocation();
            m_ToolTips.SetToolTip(lblTORLATIXValvaRiaCOMMInfo, ValvaRiaCOMM.GetAssLocation());

            // The Close button starts out matching whether logging is active when the dialog
            // opens. The Start button is never disabled.
            btnCloseDebugMonitor.Enabled = clsLogging.IsLogging;
        }

        #endregion

        #region DEBUG MONITOR

        private void btnStartDebugMonitor_Click(object sender, EventArgs e)
        {
            // The Close button is enabled only when the start reports success; on false it is left
            // unchanged.
            if (clsLogging.StartDebugMonitor())
                btnCloseDebugMonitor.Enabled = true;
        }

        private void btnCloseDebugMonitor_Click(object sender, EventArgs e)
        {
            // Disabled only when closing reports success, so a failed close leaves the button
            // available for another try.
            if (clsLogging.CloseDebugMonitor())
                btnCloseDebugMonitor.Enabled = false;
        }

        private void btnCreateServiceData_Click(object sender, EventArgs e)
        {
            // The returned file name is shown to the user as is.
            string FileName = clsTech.CreateServiceData();
            string Text = "Service data file created: \r\n" + FileName;

            // MessageBox MUST include 'this'!
            VXMessageBox.Show(this, Text, "Service data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnEditLogSettings_Click(object sender, EventArgs e)
        {
            // Modal with this form as owner. A form shown with ShowDialog is not disposed on
            // close, hence the explicit Dispose.
            dlgLogSettings dlg = new dlgLogSettings();
            dlg.ShowDialog(this);
            dlg.Dispose();
        }

        #endregion

        #region INFO

        private void btnOpenAppFolder_Click(object sender, EventArgs e)
        {
            clsCore.OpenRunningAppFolder();
        }

        private void btnOpenAppConfigFolder_Click(object sender, EventArgs e)
        {
            clsCore.OpenRunningAppConfigFolder();
        }

        private void btnOpenAssembliesFolder_Click(object sender, EventArgs e)
        {
            // The quotes keep a path containing spaces together as one argument for Explorer.
            Process.Start("explorer", "\"" + m_AssembliesFolder + "\"");
        }

        private void btnOpenProjectFolder_Click(object sender, EventArgs e)
        {
            // With no current project, the click does nothing and shows no message.
            if (WCProject.CurrentProject != null)
            {
                string path = WCProject.CurrentProject.ProjectPath;
                Process.Start("explorer", "\"" + path + "\"");
            }
        }

        /// <summary>
        /// Basic and advanced differ only in the verbose flag passed to LogFileInfo.
        /// </summary>
        private void btnLogFileInfoBasic_Click(object sender, EventArgs e)
        {
            LogFileInfo(false);
        }

        private void btnLogFileInfoAdvanced_Click(object sender, EventArgs e)
        {
            LogFileInfo(true);
        }


        /// <summary>
        /// The first folder at or beneath folder that holds fileName (Core's SearchFile looks into
        /// one folder only); path stays as it was when there is none.
        /// </summary>
        private static bool SearchFileRecursively(string fileName, string folder, ref string path)
        {
            // The existence check returns false where EnumerateFiles would throw
            // DirectoryNotFoundException. FirstOrDefault stops the enumeration at the first match
            // it yields. Any other exception, such as a denied subfolder, reaches the catch in
            // LogFileInfo and ends the whole loop.
            if (!System.IO.Directory.Exists(folder))
                return false;
            string found = System.Linq.Enumerable.FirstOrDefault(System.IO.Directory.EnumerateFiles(folder, fileName, System.IO.SearchOption.AllDirectories));
            if (found == null)
                return false;
            path = System.IO.Path.GetDirectoryName(found);
            return true;
        }

        /// <summary>
        /// First logs the running executable, then each m_AllLogFiles entry in order, writing "Not
        /// found:" for files that cannot be located. Path is shared across iterations, but it is
        /// read only after a lookup reports success. For example, "eaacd.ax" with SubFolder
        /// Elecard\Components is searched in m_AssembliesFolder\Elecard\Components and everything
        /// below it, and a hit there logs that folder combined with "eaacd.ax". An exception stops
        /// the remaining entries and is logged once.
        /// </summary>
        private void LogFileInfo(bool verbose)
        {
            string Path = null;
            try
            {
                clsFH.LogFileInfo(System.IO.Path.Combine(clsCore.RunningAppPath, clsCore.RunningAppFullFileName), verbose);
                foreach (LogFile LogFile in m_AllLogFiles)
                {
                    // The heading is written before the lookup, so a group heading appears even
                    // when its file is missing.
                    if (LogFile.Header != null)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Msg, clsCore.enmClassTypes.Form, LoggerClassName, "LogFileInfo", "-- File group: " + LogFile.Header + " --");

                    if (LogFile.SubFolder != null)
                    {
                        if (SearchFileRecursively(LogFile.FileName, System.IO.Path.Combine(m_AssembliesFolder, LogFile.SubFolder), ref Path))
                        {
                            string FileName = System.IO.Path.Combine(Path, LogFile.FileName);
                            clsFH.LogFileInfo(FileName, verbose);
                        }
                        else
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Msg, clsCore.enmClassTypes.Form, LoggerClassName, "LogFileInfo", "Not found: " + LogFile.FileName);
                    }
                    else
                    {
                        // Entries without SubFolder go to clsFH.SearchFile with the assemblies
                        // folder and the AsmPath flag, which returns the folder through Path on
                        // success.
                        if (clsFH.SearchFile(LogFile.FileName, "", m_AssembliesFolder, "",
                                                       clsFH.enmSearchFlags.AsmPath, out Path))
                        {
                            string FileName = System.IO.Path.Combine(Path, LogFile.FileName);
                            clsFH.LogFileInfo(FileName, verbose);
                        }
                        else
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Msg, clsCore.enmClassTypes.Form, LoggerClassName, "LogFileInfo", "Not found: " + LogFile.FileName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Form, LoggerClassName, "LogFileInfo", "", ex);
            }
        }

        private void btnLogLoadedModules_Click(object sender, EventArgs e)
        {
            try
            {
                // Logged because the current directory can differ from the startup folder.
                string curr_dir = Directory.GetCurrentDirectory();
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Msg, clsCore.enmClassTypes.Form, LoggerClassName, "LogLoadedModules", "Current directory: " + curr_dir);

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Msg, clsCore.enmClassTypes.Form, LoggerClassName, "LogLoadedModules", "List of all loaded modules:");
                // Process.Modules lists every module loaded into the process, native DLLs as well
                // as managed ones.
                foreach (ProcessModule mod in Process.GetCurrentProcess().Modules)
                {
                    // FileVersionInfo.ToString yields a multi-line block, and the leading line
                    // break starts each block on its own line.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Msg, clsCore.enmClassTypes.Form, LoggerClassName, "LogLoadedModules", "\r\n" + mod.FileVersionInfo.ToString());
                }
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Form, LoggerClassName, "LogLoadedModules", "", ex);
            }
        }

        private void btnAppPerformance_Click(object sender, EventArgs e)
        {
            // Opened modeless and without an owner, so this dialog stays usable. WinForms disposes
            // a form shown with Show when it closes.
            frmPerformance dlg = new frmPerformance();
            dlg.Show();
        }

        #endregion

        #region ASSEMBLIES

        /// <summary>
        /// Starts with the startup folder. Under a debugger, a startup folder ending in \Debug or
        /// \Release is replaced by the fixed install path. A sibling folder named "Assemblies" next
        /// to the startup folder then overrides both. For example, a startup folder of C:\X\Bin
        /// with C:\X\Assemblies present gives C:\X\Assemblies; without it, C:\X\Bin is kept.
        /// </summary>
        private void FindAssembliesFolder()
        {
            string AssembliesFolder = "";

            AssembliesFolder = Application.StartupPath;

            if (Debugger.IsAttached)
            {
                // Uppercasing makes the check case-insensitive, and the backslash keeps a folder
                // such as "MyDebug" from matching.
                if (AssembliesFolder.ToUpperInvariant().EndsWith(@"\DEBUG") ||
                     AssembliesFolder.ToUpperInvariant().EndsWith(@"\RELEASE"))
                {
                    AssembliesFolder = @"C:\Program Files\TORLATIX\Assemblies";

                }
            }

            // Uses Application.StartupPath again rather than the debug-adjusted value, so the
            // sibling check is relative to the real executable folder.
            DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
            // Parent is null when the startup folder is a drive root, and then no sibling search
            // happens.
            if (di.Parent != null)
            {
                DirectoryInfo[] SubFolders = di.Parent.GetDirectories();
                foreach (DirectoryInfo SubFolder in SubFolders)
                {
                    // string.Equals is ordinal and case-sensitive, so a folder named "assemblies"
                    // is not picked up.
                    if (SubFolder.Name.Equals("Assemblies"))
                    {
                        AssembliesFolder = SubFolder.FullName;
                        break;
                    }
                }
            }


            m_AssembliesFolder = AssembliesFolder;
        }


        #endregion

        #region Designer
        private TabControl tabControl1;
        private TabPage tabDebugMonitor;
        private TabPage tabInformation;
        private Button btnStartDebugMonitor;
        private Button btnCloseDebugMonitor;
        private Label lblTORLATIXValvaRiaCOMMInfo;
        private Label lblTORLATIXTechCSInfo;
        private Label lblTORLATIXCoreInfo;
        private Label lblRunningApp;
        private Button btnOpenAppConfigFolder;
        private Button btnOpenAppFolder;
        private Button btnOpenAssembliesFolder;
        private Button btnLogLoadedModules;
        private Button btnLogFileInfoAdvanced;
        private Button btnLogFileInfoBasic;
        private Button btnOpenProjectFolder;
        private Button btnEditLogSettings;
        private Button btnAppPerformance;
        private Button btnCreateServiceData;
        /// <summary>
        /// Nothing in InitializeComponent assigns this field, so it stays null; the null check in
        /// Dispose covers that.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Disposes what is held in components, and also the tooltip in m_ToolTips, which is not part of it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The tooltip is touched only on the explicit Dispose path, not when called with
            // disposing false.
            if (disposing)
            {
                m_ToolTips.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The captions set here are replaced by InitializeTranslations, and the label placeholder
        /// texts are replaced in ServiceTools_Load. SuspendLayout and ResumeLayout(false) batch
        /// layout while controls are added. The Load handler is wired near the end, so
        /// ServiceTools_Load runs when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabDebugMonitor = new TabPage();
            this.btnEditLogSettings = new Button();
            this.btnCloseDebugMonitor = new Button();
            this.btnStartDebugMonitor = new Button();
            this.tabInformation = new TabPage();
            this.btnAppPerformance = new Button();
            this.btnOpenProjectFolder = new Button();
            this.btnLogLoadedModules = new Button();
            this.btnLogFileInfoAdvanced = new Button();
            this.btnLogFileInfoBasic = new Button();
            this.btnOpenAssembliesFolder = new Button();
            this.btnOpenAppConfigFolder = new Button();
            this.btnOpenAppFolder = new Button();
            this.lblRunningApp = new Label();
            this.lblTORLATIXValvaRiaCOMMInfo = new Label();
            this.lblTORLATIXTechCSInfo = new Label();
            this.lblTORLATIXCoreInfo = new Label();
            this.btnCreateServiceData = new Button();
            this.tabControl1.SuspendLayout();
            this.tabDebugMonitor.SuspendLayout();
            this.tabInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDebugMonitor);
            this.tabControl1.Controls.Add(this.tabInformation);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(579, 331);
            this.tabControl1.TabIndex = 0;
            // 
            // tabDebugMonitor
            // 
            this.tabDebugMonitor.Controls.Add(this.btnCreateServiceData);
            this.tabDebugMonitor.Controls.Add(this.btnEditLogSettings);
            this.tabDebugMonitor.Controls.Add(this.btnCloseDebugMonitor);
            this.tabDebugMonitor.Controls.Add(this.btnStartDebugMonitor);
            this.tabDebugMonitor.Location = new System.Drawing.Point(4, 22);
            this.tabDebugMonitor.Name = "tabDebugMonitor";
            this.tabDebugMonitor.Padding = new Padding(3);
            this.tabDebugMonitor.Size = new System.Drawing.Size(571, 305);
            this.tabDebugMonitor.TabIndex = 0;
            this.tabDebugMonitor.Text = "Debug Monitor";
            this.tabDebugMonitor.UseVisualStyleBackColor = true;
            // 
            // btnEditLogSettings
            // 
            this.btnEditLogSettings.Location = new System.Drawing.Point(8, 104);
            this.btnEditLogSettings.Name = "btnEditLogSettings";
            this.btnEditLogSettings.Size = new System.Drawing.Size(144, 24);
            this.btnEditLogSettings.TabIndex = 2;
            this.btnEditLogSettings.Text = "Edit log settings";
            this.btnEditLogSettings.UseVisualStyleBackColor = true;
            this.btnEditLogSettings.Click += new System.EventHandler(this.btnEditLogSettings_Click);
            // 
            // btnCloseDebugMonitor
            // 
            this.btnCloseDebugMonitor.Location = new System.Drawing.Point(8, 40);
            this.btnCloseDebugMonitor.Name = "btnCloseDebugMonitor";
            this.btnCloseDebugMonitor.Size = new System.Drawing.Size(144, 24);
            this.btnCloseDebugMonitor.TabIndex = 1;
            this.btnCloseDebugMonitor.Text = "Close Debug Monitor";
            this.btnCloseDebugMonitor.UseVisualStyleBackColor = true;
            this.btnCloseDebugMonitor.Click += new System.EventHandler(this.btnCloseDebugMonitor_Click);
            // 
            // btnStartDebugMonitor
            // 
            this.btnStartDebugMonitor.Location = new System.Drawing.Point(8, 8);
            this.btnStartDebugMonitor.Name = "btnStartDebugMonitor";
            this.btnStartDebugMonitor.Size = new System.Drawing.Size(144, 24);
            this.btnStartDebugMonitor.TabIndex = 0;
            this.btnStartDebugMonitor.Text = "Start Debug Monitor";
            this.btnStartDebugMonitor.UseVisualStyleBackColor = true;
            this.btnStartDebugMonitor.Click += new System.EventHandler(this.btnStartDebugMonitor_Click);
            // 
            // tabInformation
            // 
            this.tabInformation.Controls.Add(this.btnAppPerformance);
            this.tabInformation.Controls.Add(this.btnOpenProjectFolder);
            this.tabInformation.Controls.Add(this.btnLogLoadedModules);
            this.tabInformation.Controls.Add(this.btnLogFileInfoAdvanced);
            this.tabInformation.Controls.Add(this.btnLogFileInfoBasic);
            this.tabInformation.Controls.Add(this.btnOpenAssembliesFolder);
            this.tabInformation.Controls.Add(this.btnOpenAppConfigFolder);
            this.tabInformation.Controls.Add(this.btnOpenAppFolder);
            this.tabInformation.Controls.Add(this.lblRunningApp);
            this.tabInformation.Controls.Add(this.lblTORLATIXValvaRiaCOMMInfo);
            this.tabInformation.Controls.Add(this.lblTORLATIXTechCSInfo);
            this.tabInformation.Controls.Add(this.lblTORLATIXCoreInfo);
            this.tabInformation.Location = new System.Drawing.Point(4, 22);
            this.tabInformation.Name = "tabInformation";
            this.tabInformation.Padding = new Padding(3);
            this.tabInformation.Size = new System.Drawing.Size(571, 305);
            this.tabInformation.TabIndex = 1;
            this.tabInformation.Text = "Information";
            this.tabInformation.UseVisualStyleBackColor = true;
            // 
            // btnAppPerformance
            // 
            this.btnAppPerformance.Location = new System.Drawing.Point(144, 208);
            this.btnAppPerformance.Name = "btnAppPerformance";
            this.btnAppPerformance.Size = new System.Drawing.Size(144, 23);
            this.btnAppPerformance.TabIndex = 50;
            this.btnAppPerformance.Text = "App Performance";
            this.btnAppPerformance.UseVisualStyleBackColor = true;
            this.btnAppPerformance.Click += new System.EventHandler(this.btnAppPerformance_Click);
            // 
            // btnOpenProjectFolder
            // 
            this.btnOpenProjectFolder.Location = new System.Drawing.Point(8, 208);
            this.btnOpenProjectFolder.Name = "btnOpenProjectFolder";
            this.btnOpenProjectFolder.Size = new System.Drawing.Size(112, 24);
            this.btnOpenProjectFolder.TabIndex = 49;
            this.btnOpenProjectFolder.Text = "Open Project Folder";
            this.btnOpenProjectFolder.UseVisualStyleBackColor = true;
            this.btnOpenProjectFolder.Click += new System.EventHandler(this.btnOpenProjectFolder_Click);
            // 
            // btnLogLoadedModules
            // 
            this.btnLogLoadedModules.Location = new System.Drawing.Point(144, 176);
            this.btnLogLoadedModules.Name = "btnLogLoadedModules";
            this.btnLogLoadedModules.Size = new System.Drawing.Size(144, 24);
            this.btnLogLoadedModules.TabIndex = 48;
            this.btnLogLoadedModules.Text = "Log loaded modules";
            this.btnLogLoadedModules.UseVisualStyleBackColor = true;
            this.btnLogLoadedModules.Click += new System.EventHandler(this.btnLogLoadedModules_Click);
            // 
            // btnLogFileInfoAdvanced
            // 
            this.btnLogFileInfoAdvanced.Location = new System.Drawing.Point(144, 144);
            this.btnLogFileInfoAdvanced.Name = "btnLogFileInfoAdvanced";
            this.btnLogFileInfoAdvanced.Size = new System.Drawing.Size(144, 24);
            this.btnLogFileInfoAdvanced.TabIndex = 47;
            this.btnLogFileInfoAdvanced.Text = "Log file info (advanced)";
            this.btnLogFileInfoAdvanced.UseVisualStyleBackColor = true;
            this.btnLogFileInfoAdvanced.Click += new System.EventHandler(this.btnLogFileInfoAdvanced_Click);
            // 
            // btnLogFileInfoBasic
            // 
            this.btnLogFileInfoBasic.Location = new System.Drawing.Point(144, 112);
            this.btnLogFileInfoBasic.Name = "btnLogFileInfoBasic";
            this.btnLogFileInfoBasic.Size = new System.Drawing.Size(144, 24);
            this.btnLogFileInfoBasic.TabIndex = 46;
            this.btnLogFileInfoBasic.Text = "Log file info (basic)";
            this.btnLogFileInfoBasic.UseVisualStyleBackColor = true;
            this.btnLogFileInfoBasic.Click += new System.EventHandler(this.btnLogFileInfoBasic_Click);
            // 
            // btnOpenAssembliesFolder
            // 
            this.btnOpenAssembliesFolder.Location = new System.Drawing.Point(8, 176);
            this.btnOpenAssembliesFolder.Name = "btnOpenAssembliesFolder";
            this.btnOpenAssembliesFolder.Size = new System.Drawing.Size(112, 24);
            this.btnOpenAssembliesFolder.TabIndex = 45;
            this.btnOpenAssembliesFolder.Text = "Open Ass. Folder";
            this.btnOpenAssembliesFolder.UseVisualStyleBackColor = true;
            this.btnOpenAssembliesFolder.Click += new System.EventHandler(this.btnOpenAssembliesFolder_Click);
            // 
            // btnOpenAppConfigFolder
            // 
            this.btnOpenAppConfigFolder.Location = new System.Drawing.Point(8, 144);
            this.btnOpenAppConfigFolder.Name = "btnOpenAppConfigFolder";
            this.btnOpenAppConfigFolder.Size = new System.Drawing.Size(112, 24);
            this.btnOpenAppConfigFolder.TabIndex = 44;
            this.btnOpenAppConfigFolder.Text = "Open Config Folder";
            this.btnOpenAppConfigFolder.UseVisualStyleBackColor = true;
            this.btnOpenAppConfigFolder.Click += new System.EventHandler(this.btnOpenAppConfigFolder_Click);
            // 
            // btnOpenAppFolder
            // 
            this.btnOpenAppFolder.Location = new System.Drawing.Point(8, 112);
            this.btnOpenAppFolder.Name = "btnOpenAppFolder";
            this.btnOpenAppFolder.Size = new System.Drawing.Size(112, 24);
            this.btnOpenAppFolder.TabIndex = 43;
            this.btnOpenAppFolder.Text = "Open App Folder";
            this.btnOpenAppFolder.UseVisualStyleBackColor = true;
            this.btnOpenAppFolder.Click += new System.EventHandler(this.btnOpenAppFolder_Click);
            // 
            // lblRunningApp
            // 
            this.lblRunningApp.AutoEllipsis = true;
            this.lblRunningApp.Location = new System.Drawing.Point(8, 16);
            this.lblRunningApp.Name = "lblRunningApp";
            this.lblRunningApp.Size = new System.Drawing.Size(488, 13);
            this.lblRunningApp.TabIndex = 42;
            this.lblRunningApp.Text = "lblRunningApp";
            // 
            // lblTORLATIXValvaRiaCOMMInfo
            // 
            this.lblTORLATIXValvaRiaCOMMInfo.AutoEllipsis = true;
            this.lblTORLATIXValvaRiaCOMMInfo.Location = new System.Drawing.Point(8, 72);
            this.lblTORLATIXValvaRiaCOMMInfo.Name = "lblTORLATIXValvaRiaCOMMInfo";
            this.lblTORLATIXValvaRiaCOMMInfo.Size = new System.Drawing.Size(488, 13);
            this.lblTORLATIXValvaRiaCOMMInfo.TabIndex = 41;
            this.lblTORLATIXValvaRiaCOMMInfo.Text = "lblTORLATIXValvaRiaCOMMInfo";
            // 
            // lblTORLATIXTechCSInfo
            // 
            this.lblTORLATIXTechCSInfo.AutoEllipsis = true;
            this.lblTORLATIXTechCSInfo.Location = new System.Drawing.Point(8, 56);
            this.lblTORLATIXTechCSInfo.Name = "lblTORLATIXTechCSInfo";
            this.lblTORLATIXTechCSInfo.Size = new System.Drawing.Size(488, 13);
            this.lblTORLATIXTechCSInfo.TabIndex = 40;
            this.lblTORLATIXTechCSInfo.Text = "lblTORLATIXTechCSInfo";
            // 
            // lblTORLATIXCoreInfo
            // 
            this.lblTORLATIXCoreInfo.AutoEllipsis = true;
            this.lblTORLATIXCoreInfo.Location = new System.Drawing.Point(8, 40);
            this.lblTORLATIXCoreInfo.Name = "lblTORLATIXCoreInfo";
            this.lblTORLATIXCoreInfo.Size = new System.Drawing.Size(488, 16);
            this.lblTORLATIXCoreInfo.TabIndex = 39;
            this.lblTORLATIXCoreInfo.Text = "lblTORLATIXCoreInfo";
            // 
            // btnCreateServiceData
            // 
            this.btnCreateServiceData.Location = new System.Drawing.Point(8, 72);
            this.btnCreateServiceData.Name = "btnCreateServiceData";
            this.btnCreateServiceData.Size = new System.Drawing.Size(144, 24);
            this.btnCreateServiceData.TabIndex = 3;
            this.btnCreateServiceData.Text = "Create service data";
            this.btnCreateServiceData.UseVisualStyleBackColor = true;
            this.btnCreateServiceData.Click += new System.EventHandler(this.btnCreateServiceData_Click);
            // 
            // ServiceTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 331);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceTools";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Service Tools";
            this.Load += new System.EventHandler(this.ServiceTools_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabDebugMonitor.ResumeLayout(false);
            this.tabInformation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
