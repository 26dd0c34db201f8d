using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.ValvaRia;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.WCImporter;
using TORLATIX.ValvaRia.WCExport;
using TORLATIX.ValvaRia.DataExchange;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Integration;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WCReport;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Plugin.UI;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.WebGIS;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using TORLATIX.ValvaRia.WebIntegration.DTO;
using TORLATIX.ValvaRia.WebIntegration.WebIntegration;
using TORLATIX.App.ValvaRia.VX.LOGIC.NamedPipe;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Reporting.UI.CDLCore;
using TORLATIX.ValvaRia.UI.Subscription;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm
    {
        /// <summary>
        /// This method is just for explicitly initializing the language and setting the texts.
        /// All control text settings should be done in the Designer or in the resource file.
        /// This is a reminder for the developer that the text might be set in a different place...
        /// ...so that there is no extra work needed to be done for updateing the translation files or for the translators!
        /// </summary>
        private void InitializeLanguage()
        {
            m_NavigationPaneTextValvaRia = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_NavigationPaneCollapsed", "CCTV inspection projects");
            m_NavigationPaneTextValvaRiaAnalyst = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_NavigationPaneCollapsed_Analyst", "ValvaRia Analyst projects");

            // The collapsed pane starts with the CCTV text. The Analyst text is stored here but
            // not applied.
            this.tlbrModules.GroupSettings.NavigationPaneCollapsedGroupAreaText = this.m_NavigationPaneTextValvaRia;

            tlbrModules.Groups[VALVARIA].WithTextRanorex(() => Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_ValvaRiaGroupTitle", "CCTV inspection"));
            tlbrModules.Groups[VALVARIA_INCLINATION].WithTextRanorex(() => Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_InclinationGroupTitle", "ValvaRia Inclination"));
            tlbrModules.Groups[VALVARIA_CLEVERSCAN].WithTextRanorex(() => Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_CleverScanGroupTitle", "CleverScan"));
            tlbrModules.Groups[VALVARIA_DRAW].WithTextRanorex(() => Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_DrawGroupTitle", "ValvaRia Draw"));
            tlbrModules.Groups[VALVARIA_PRINTING].WithTextRanorex(() => Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_PrintingGroupTitle", "Printing"));
            tlbrModules.Groups[VALVARIA_EXPORT].WithTextRanorex(() => Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_ExportGroupTitle", "Export"));
            tlbrModules.Groups[VALVARIA_VALIDATION].WithTextRanorex(() => Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_ValidationGroupTitle", "Validator"));

            this.tlbrManager.Ribbon.FileMenuButtonCaption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "InitializeLanguage_RibbonHomeButton", "Home");

            // This takes the culture of the calling thread at the time it runs, so it follows any
            // later language re-initialization.
            WebConnector.VxCurrentCultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            //Infragistics does not reset the tab document titles automatically
            ResetTabDocumentTitles();
        }

        /// <summary>
        /// "WorkOrder modul ON/OFF" (2nd part)
        /// </summary>
        public bool IsWorkOrderModuleOn
        {
            get
            {
                return m_isWorkOrderModuleOn;
            }
        }

        private void tlbrModules_ActiveGroupChanging(Object sender, CancelableGroupEventArgs e)
        {
            // A null group carries no key and is ignored.
            if (e.Group == null) return;

            switch (e.Group.Key)
            {
                case VALVARIA_MAP:                       // ValvaRiaMap
                    {
                        // Every module group except VALVARIA cancels its own activation. The group
                        // only launches its function, and ActivateModuleValvaRia later selects
                        // VALVARIA again, so the navigation pane never stays on these groups.
                        e.Cancel = true;
                        // This flag blocks a second start while one is still running, for example
                        // when the group is clicked again during a slow start.
                        if (!ValvaRiaMap.IsStartingValvaRiaMap)
                        {
                            ValvaRiaMap.IsStartingValvaRiaMap = true;
                            ValvaRiaMap.StartValvaRiaMap();
                            ValvaRiaMap.IsStartingValvaRiaMap = false;
                        }

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_3D:                       // WC3D
                    {
                        e.Cancel = true;
                        RunFunction_WC3D();

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_WEB:                      // ValvaRiaWeb
                    {
                        e.Cancel = true;
                        // Only Shift held on its own counts here. That, or having no open project,
                        // opens the portal start page instead of the project page.
                        if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift) || (WCProject.CurrentProject == null))
                        {
                            System.Diagnostics.Process.Start("http://web.portal.example");
                        }
                        else
                        {
                            IQueryable<TORLATIX.ValvaRia.Data.EF.PROJUX> projUx = WCProject.CurrentProject.SystemDatabase.Entity.PROJUX.Where(item => item.PUX_ProjectDir_FK.Equals(WCProject.CurrentProject.ThisProject.PRJ_PK) &&
                                                                                                                              item.PUX_User_FK.Equals(TORLATIXCommon.Application.CurrentUser.Data.USER_PK));
                            // Each project and user pair gets one PROJUX row, and its key goes
                            // into the portal link. If several rows match, the first one is used.
                            if (projUx.Count() > 0)
                            {
                                TORLATIX.ValvaRia.Data.EF.PROJUX projectUX = projUx.First();
                                System.Diagnostics.Process.Start("http://web.portal.example/pages/wcmain.aspx?tid=" + projectUX.PUX_PK.ToString());
                            }
                            else
                            {
                                ProjectUX projectUX = WCProject.CurrentProject.SystemDatabase.NewProjectUX(WCProject.CurrentProject.ThisProject.PRJ_PK, TORLATIXCommon.Application.CurrentUser.Data.USER_PK, false);
                                WCProject.CurrentProject.SystemDatabase.Insert(projectUX);
                                // The new row is committed before its key is put into the link, so
                                // the next call finds it with the query above rather than creating
                                // another row.
                                WCProject.CurrentProject.SystemDatabase.Commit(true);
                                System.Diagnostics.Process.Start("http://web.portal.example/pages/wcmain.aspx?tid=" + projectUX.Data.PUX_PK.ToString());
                            }
                        }

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_INCLINATION:              // ValvaRiaInclination
                    {
                        e.Cancel = true;
                        RunFunction_Inclination();

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_CLEVERSCAN:                       // CleverScan
                    {
                        e.Cancel = true;
                        RunFunction_CleverScan();

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_DRAW:                       // ValvaRiaDraw
                    {
                        e.Cancel = true;

                        RunFunction_Draw(openForProjectDrawing: true);

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_PRINTING:                 // Printing
                    {
                        e.Cancel = true;

                        RunFunction_DocCenter();

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_EXPORT:                   // Export
                    {
                        e.Cancel = true;
                        RunFunction_Export();

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
                case VALVARIA_VALIDATION:                     // Validator
                    {
                        e.Cancel = true;

                        RunFunction_Validation();

                        // Switch, wenn die Funktion aufgerufen wird (Effect bei "lange Laden")
                        ActivateModuleValvaRia();
                        break;
                    }
            }
        }

        private void ActivateModuleValvaRia(string specialMode = "")
        {
            //Infragistics does not initialize itself all components before the switch
            //so we gonna wait until the switching animation is finished
            if (m_TimerActivateModuleValvaRia != null)
            {
                m_TimerActivateModuleValvaRia.Stop();
                m_TimerActivateModuleValvaRia.Dispose();
            }
            m_TimerActivateModuleValvaRia = new System.Windows.Forms.Timer();
            // The special mode travels to the tick in Tag because each call creates a new timer.
            m_TimerActivateModuleValvaRia.Tag = specialMode;
            m_TimerActivateModuleValvaRia.Enabled = false;
            m_TimerActivateModuleValvaRia.Tick += new EventHandler(TimerActivateModuleValvaRia_Tick);
            // After 300 ms the tick switches back to VALVARIA, once the group-change animation has
            // finished, because the toolbar does not initialize all components before the switch.
            m_TimerActivateModuleValvaRia.Interval = 300;
            m_TimerActivateModuleValvaRia.Enabled = true;
            m_TimerActivateModuleValvaRia.Start();
        }

        private void TimerActivateModuleValvaRia_Tick(Object sender, EventArgs e)
        {
            // If the timer has already been disposed, this tick does nothing.
            if (m_TimerActivateModuleValvaRia == null) return;
            String specialMode = Convert.ToString(m_TimerActivateModuleValvaRia.Tag);

            // The timer runs once. It is stopped, disposed and cleared before the switch, so the
            // second tick that the null check guards against does nothing.
            m_TimerActivateModuleValvaRia.Stop();
            m_TimerActivateModuleValvaRia.Enabled = false;
            m_TimerActivateModuleValvaRia.Dispose();
            m_TimerActivateModuleValvaRia = null;

            // Setting ActiveGroup raises ActiveGroupChanging again with VALVARIA as the key. No
            // case handles that key, so the change is not cancelled and no further timer is
            // started.
            tlbrModules.ActiveGroup = tlbrModules.Groups[VALVARIA];
            tlbrModules.SelectedGroup = tlbrModules.Groups[VALVARIA];
        }

        private void ChangeWindowTitleToNotLoggedIn()
        {
            this.Text = TORLATIXCommon.Application.Title + " - " + Translation.Alt("TORLATIX.App.ValvaRia.VX.MainForm", "WindowTitleNotLoggedIn", "[not logged in]");
        }

        private void InitializeUISettings()
        {
            UISettings.Initialize();
            UISettings.Current.ReadFromConfiguration(TORLATIXCommon.Application.Configuration);

            // An empty preset keeps the current project root.
            if (UISettings.Current.Presets_ProjectsRoot != "")
                TORLATIXCommon.Application.Environment.ProjectRoot = UISettings.Current.Presets_ProjectsRoot;

            // set the NAS network drive from the user settings
            TORLATIX.ValvaRia.Database.NasSynchronizer.SetNasSyncDrives(UISettings.Current.GetNasSyncDrives());
        }

        private void InitializeUploadManager()
        {
            var manager = UploadManager.Instance;
            manager.ProjectUploaded += UploadManager_ProjectUploaded;
            manager.ProjectUploadFailed += UploadManager_ProjectUploadFailed;
        }

        private void InitializeDownloadManager()
        {
            var manager = DownloadManager.Instance;
            manager.ProjectDownloaded += DownloadManager_ProjectDownloaded;
            manager.ProjectDownloadFailed += DownloadManager_ProjectDownloadFailed;
        }

        void UploadManager_ProjectUploaded(object sender, ProjectUploadedEventArgs args)
        {
            // The managers can raise these events off the UI thread. Invoke re-runs this handler
            // synchronously on the UI thread with the same arguments, and the current call
            // returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ProjectUploadedEventArgs>(UploadManager_ProjectUploaded), sender, args);
                return;
            }

            ProgressNotification.ProgressSimple(sender, 0,
                Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "UploadManager_ProjectUploadedMessage", "Project {0} has been uploaded", args.Project.ProjectName));
        }

        /// <summary>
        /// This handler shares the upload event-args type with the success handler, and only the
        /// message differs.
        /// </summary>
        void UploadManager_ProjectUploadFailed(object sender, ProjectUploadedEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ProjectUploadedEventArgs>(UploadManager_ProjectUploadFailed), sender, args);
                return;
            }

            ProgressNotification.ProgressSimple(sender, 0,
                Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "UploadManager_ProjectUploadFailedMessage", "Project {0} upload failed", args.Project.ProjectName));
        }

        void DownloadManager_ProjectDownloaded(object sender, ProjectDownloadedEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ProjectDownloadedEventArgs>(DownloadManager_ProjectDownloaded), sender, args);
                return;
            }

            ProgressNotification.ProgressSimple(sender, 0,
                Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "DownloadManager_ProjectDownloaded", "Project {0} has been downloaded", args.Project.ProjectName));
        }

        void DownloadManager_ProjectDownloadFailed(object sender, ProjectDownloadedEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ProjectDownloadedEventArgs>(DownloadManager_ProjectDownloadFailed), sender, args);
                return;
            }

            ProgressNotification.ProgressSimple(sender, 0,
                Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "DownloadManager_ProjectDownloadFailed", "Project {0} download failed", args.Project.ProjectName));
        }

        private void OptimizeEnvironmentForSpeedUp()
        {
            Task t = new Task(() =>
            {
                try
                {

                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                }
            });
            t.Start();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            //Start only once the NamedPipeServer
            NamedPipeProcessor.StartServer();

            SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_SolviNiaInitializeUserSetings", "Initialize user settings..."), true);

            OptimizeEnvironmentForSpeedUp();

            //We do not have a form yet, so we can only show and save messages by now
            m_ProgressNotification = new ProgressNotification(0, 8 /* maximum */);

            ChangeWindowTitleToNotLoggedIn();

            // Progress via notification...
            m_ProgressNotification.ProgressStart(0, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init1", "Initialize user settings"), 1);

            InitializeUISettings();

            // Progress via notification...
            m_ProgressNotification.Progress(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init2", "Initialize user filters"), 2);

            // Progress via notification...
            m_ProgressNotification.Progress(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init3", "Apply main form settings"), 3);

            // Apply main form settings
            FormSettingsApplySave(false);

            // Progress via notification...
            m_ProgressNotification.Progress(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init4", "Initialize functions"), 4);

            // Initialize functions
            Functions.Initialize();

            // Progress via notification...
            m_ProgressNotification.Progress(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init5", "Initialize layout profiles"), 5);

            LayoutProfile.ReadFromConfiguration();

            // Progress via notification...
            m_ProgressNotification.Progress(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init6", "Initialize menus"), 6);

            // Initialize main menu (toolbar etc.)
            InitializeMainMenu();

            DisableFeatures();

            // Progress via notification...
            m_ProgressNotification.Progress(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init8", "Initialize video and osd"), 7);

            // Initialize menus colors (toolbar etc.)
            lblModuleItem.Appearance.BackColor = m_MainColorBlueDark;

            // Load and initialize plugin
            foreach (PluginModel model in PluginRunner.GetPlugins())
            {
                // The step stays at 7 for every plugin, so the progress does not advance per
                // plugin.
                m_ProgressNotification.Progress(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_LoadedPlugin", "Plugin {0} successfully loaded", model.Plugin.Name), 7);
            }


            //Now everything is setup and we can connect to database
            m_ProgressNotification.ProgressEnd(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_Load_Init7", "{0} ready. Please login first.", TORLATIXCommon.Application.Title), 8);

            // Set current user to 'not logged in'
            Logout();

            // keep the system awake if configured
            if (global::TORLATIX.App.ValvaRia.VX.Properties.Settings.Default.StayAwake)
            {
                StayAwake.Start();
            }


            // This flag is set before RefreshUI and the layout hook below, so they run with the
            // form marked as loaded.
            _formLoaded = true;

            RefreshUI();

            // The restore point is taken after the menus are built and before the ribbon
            // customization is applied.
            tlbrManager.CreateRestorePoint();

            UpdateRibbonCustomization();

            LayoutProfile.OnDataLoaded();

            _canUpdateIcon = true;

            ValidateVSCppRedistributablePackages();

            // Check for problems with the LicenseServer configuration.
            _ = Task.Run(CheckLicenseServerConnectionProblems);
        }
        #region MainForm_Shown

        /// <summary>
        /// Checks the parameters for opening a file in the <see cref="CommandLine"/> and performs the action if necessary.
        /// </summary>
        /// <returns>Returns true if the command was a project to be opened.</returns>
        private bool CheckAndRunShellOpen()
        {
            // The project file is handled only for a shell launch. Any other start returns false,
            // so the caller can fall back to the last project.
            if (Core.Core.CommandLine.Shell)
            {
                string filename = Core.Core.CommandLine.ShellFile;

                var selected = "";
                // add element to automatically navigate to it after the project is loaded
                if (filename.ToLowerInvariant().Contains("/select"))
                {
                    // The offset 8 is the length of "/select=". Example: for C:\p\a.wcp
                    // /select="X", selected becomes "X" and then X once the quotes are stripped.
                    selected = filename.Substring(filename.ToLowerInvariant().IndexOf("/select=") + 8);

                    if (selected.StartsWith("\"")) selected = selected.Substring(1);
                    if (selected.EndsWith("\"")) selected = selected.Substring(0, selected.Length - 1);

                    // The extra -1 drops the separator in front of "/select=", and Trim removes
                    // any padding that is left. In the example above, filename becomes C:\p\a.wcp.
                    filename = filename.Substring(0, filename.ToLowerInvariant().IndexOf("/select=") - 1).Trim();
                }

                WCFile file = WCFile.LoadFromFile(filename);

                // The select parameter is attached only when a non-blank target was parsed.
                if (!string.IsNullOrWhiteSpace(selected))
                {
                    file.AddParameter("select", selected);
                }

                if (file.Type == WCFile.FileType.ValvaRiaVXProjectfile)
                {
                    // we do no longer need to load the last project, because we do load it right now!
                    Core.Core.CommandLine.Shell = false;

                    // If the project cannot be opened, this returns false and MainForm_Shown falls
                    // back to its last-project branch. Shell has already been cleared either way.
                    if (ValvaRia_OpenProjectFromWCFile(file))
                        return true;
                }
            }

            return false;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            SplashScreenGateway.UpdateParent(this);
            SplashScreenGateway.UpdateProgress("Checking for updates..");

            ActivateModuleValvaRia();
            // The form is enabled before the login so that dialogs can use it as owner.
            this.Enabled = true;
            CheckOSVersion();

            SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_SolviNiaLoginEmptyString", "Login..."), true);

           FileInfo fi = new FileInfo(Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath,  @"sqlCE\WCUSER.sdf")); 

            // The SQL CE user database is converted only while no SQLite file exists next to it,
            // so the conversion runs at most once.
            if (fi.Exists && !File.Exists(Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, @"sqlCE\WCUSER.db3")))
            {
                ConnectionInfo ci = new ConnectionInfo(DatabaseType.SQLCe40);
                ci.DataSource = fi.Directory.FullName;
                ci.DatabaseName = fi.Name;

                DoSqlCeToSQLiteConversion(ci, WCSchemaType.WCSys);
            }

            // Trace "startup" dependent processes ..
            // Get the "Global Meta Database" immediately after startup (before "Login()") ..
            _ = DataConnectorProvider.GetGlobalMetaConnector();

            Login();

            // set the models with longterm locking to the correct state before anyone starts doing anything with them
            var bkpService = new AutoBackupSettingsService();
            bkpService.UpdateAutoBackupState();

            // A null user here means the login was aborted. The splash screen is closed and the
            // project opening and license check are skipped, but the backup state above has
            // already been updated.
            if (TORLATIXCommon.Application.CurrentUser == null)
            { // Login aborted
                SplashScreenGateway.Close();
                return;
            }
            global::TORLATIX.ValvaRia.LOGIC.DefaultOsdHelper.LoadDefaultOsdIfIntegrityTestFailed();


            // The global metadata is updated only after a successful login.
            UpdateGlobalMeta(this);

            if (CheckAndRunShellOpen())
            {
                ActivateModuleValvaRia();
                this.Enabled = true;
            }
            else if (UISettings.Current.GeneralSettings_OpenLastProject || Core.Core.Application.ReadOnlyMode)
            {
                if (Core.Core.Application.ReadOnlyMode)
                {
                    // In read-only mode the sections, laterals and nodes viewers are all flagged
                    // for first load before the project opens.
                    m_SectionsViewerModeFirstLoad = m_LateralsViewerModeFirstLoad = m_NodesViewerModeFirstLoad = true;
                    SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_SolviNiaOpenProject", "Opening project..."), true);

                    // in read-only mode we can try to open the last used project
                    // we only want to open the last project if it still exists
                    var projectExists = false;
                    // If the last project is no longer listed, the first listed project is opened
                    // instead. If the list is empty, firstProjId stays Guid.Empty and that value
                    // is what gets opened.
                    var firstProjId = Guid.Empty;
                    foreach (TORLATIX.ValvaRia.Data.EF.PROJDIR element in TORLATIXCommon.Application.Environment.SystemDatabase.PROJDIRS(""))
                    {
                        if (firstProjId == Guid.Empty)
                            firstProjId = element.PDIR_PK;
                        if (element.PDIR_PK == m_LastOpenProjectId)
                        {
                            projectExists = true;
                            break;
                        }
                    }

                    if (projectExists == false) { m_LastOpenProjectId = firstProjId; }
                    ValvaRia_OpenProject(m_LastOpenProjectId);
                }
                else //forwarding the shift key to open the last project so that incompatible projects can be edited
                if (ModifierKeys != Keys.Shift)
                {
                    SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_SolviNiaOpenProject", "Opening project..."), true);
                    ValvaRia_OpenProject(m_LastOpenProjectId);
                }
            }

            // The splash screen closes before the license dialog can appear, on every path that
            // gets past the login check.
            SplashScreenGateway.Close();

            // check if license is valid
            if (ShouldLicenseDialogBeDisplayed())
            {
                using (var configForm = new TORLATIX.Net.UI.LicenseManagementForm())
                {
                    //show the form using the *other* way in Portable mode (since we do not want to changing the Environment.Current variable)
                    configForm.ShowDialog(this, new LOGIC.LicenseConfigurationHandler(false));
                }
            }

            //After app restored, let's unsure the databases are up to date
            if (TORLATIX.App.ValvaRia.SHARED.Shared.IsRestored)
            {
                // This runs last, after login and project opening, and only when the settings were
                // restored.
                AfterSettingsRestored();
            }
        }

        #endregion
    }
}
