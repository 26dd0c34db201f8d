/*
 * Implements several main-window commands: reports, external tool launchers, utility dialogs,
 * license-gated actions, database error dialogs and the login sequence. The report command prints
 * one report per inspection through a single shared print-settings object, merges the preview
 * files, shows the merged preview and then deletes the previews. Login either signs in from stored
 * settings or falls back to the login dialog. It then checks the license, restores contractor
 * settings, refreshes the interface and opens the project list. CheckViewerMode recognises a
 * read-only or marked installation and copies its database files into a fresh folder held in
 * m_ViewerTempDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.DIALOGS.Login;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS.ContractorSettings;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Unfolding;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, IMainForm
    {
        /// <summary>
        /// Works only while the active MDI child is the current project's section form; in any
        /// other window state the command does nothing.
        /// </summary>
        private void RunFunction_WorkOrderPlannedMethods()
        {
            if (ActiveMdiChild != TORLATIX.ValvaRia.WCProject.CurrentProject.SectionForm) return;
            TORLATIX.App.ValvaRia.VX.SectionForm sectionForm = (TORLATIX.App.ValvaRia.VX.SectionForm)TORLATIX.ValvaRia.WCProject.CurrentProject.SectionForm;
            if (sectionForm is null) return;
            List<Guid> iNS_PKs = new List<Guid>();

            // In multi-select mode each selected section contributes its latest inspection with
            // rehabilitation, and sections without one are skipped. Otherwise only the current
            // inspection is used, if there is one.
            if (sectionForm.IsMultiSelectActive())
            {
                var selectedSectionIds = sectionForm.CurrentMainObjectIds();
                foreach (var model in sectionForm.Model.Sections.Where(x => selectedSectionIds.Contains(x.Id)))
                {
                    var rehabilitationId = model.GetLatestInspectionWithRehab();
                    if (rehabilitationId is object)
                        iNS_PKs.Add(rehabilitationId.INS_PK);
                }
            }
            else
            {
                if (sectionForm.CurrentInspection is object)
                    iNS_PKs.Add(sectionForm.CurrentInspection.INS_PK);
            }

            // With no inspections collected, the method returns before any print settings or
            // preview files are created.
            if (iNS_PKs.Count == 0)
                return;

            // One settings object is shared by every report in the loop, so the page counter and
            // the preview files it tracks build up across iterations.
            var printSettings = new VxPrintSettings(WCProject.CurrentProject);
            printSettings.OptGeneral.CreateDocument = false;
            foreach (var rehab in iNS_PKs)
            {
                var report_objects = new TORLATIX.ValvaRia.Reporting.Base.ReportObjectAndInspection();
                report_objects.ForSection(printSettings, TORLATIX.ValvaRia.Data.Interfaces.MainObjectType.Section, rehab);
                // The page number rises by one per inspection before each report is generated;
                // with three inspections it ends three above its starting value.
                printSettings.OptGeneral.PreviewPageNumber++;
                var t = new TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderPlannedMethodsReport("SEC-WorkOrderPlannedMethods.lst", report_objects);
                t.m_printSettings = printSettings;
                t.GenerateReport(false, true, printSettings.ReportTitle_WorkOrderPlannedMethod);
            }

            // Combines all preview files into one; a blank path means there is nothing to show,
            // and the preview dialog is skipped.
            string path = printSettings.MergePreviewFiles("");

            if (string.IsNullOrWhiteSpace(path) == false)
            {
                using (ReportPreview reportPreview = new ReportPreview(path, printSettings))
                {
                    reportPreview.ShowDialog(this);
                }
            }

            // Preview files are deleted after the preview dialog has closed, or straight away when
            // no merged file was produced.
            printSettings.DeletePreviewFiles();
        }

        private void RunFunction_RauschViewer()
        {
            // Starts the 3D viewer through the unfolding module with no extra arguments.
            ValvaRiaUnfolding.RunRausch3DViewer();
        }

        private void RunFunction_RauschScanner()
        {
            // Unlike the viewer, the scanner is started with the shared communication object.
            ValvaRiaUnfolding.RunRausch3DScanner(Super.ValvaRiaCOMM);
        }

        private void RunFunction_Spirallo()
        {
            // Yields a key only when the active inspection is a SECINSP. Any other type or null
            // gives no key, and the warning below is shown.
            var currentInspectionPk = TORLATIX.ValvaRia.WCProject.CurrentProject.GetActiveInspection() is TORLATIX.ValvaRia.Data.EF.SECINSP currentInspection ? currentInspection.INS_PK : (Guid?)null;

            if (currentInspectionPk.HasValue)
            {
                Guid inspectionId = currentInspectionPk.GetValueOrDefault();
                // The scan form receives a measurement repository on the project's user database
                // and a command rooted at the project's Module\Spirallo folder.
                using (UI.Spirallo.SpiralloScanForm form = new UI.Spirallo.SpiralloScanForm(new UI.Spirallo.SpiralloMeasurementRepository(TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase),
                    inspectionId, new UI.Spirallo.RunTofSpiralloCommand(Path.Combine(TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject.PRJ_Path, "Module", "Spirallo"))))
                {
                    form.ShowDialog(this);
                }
            }
            else
            {
                VXMessageBox.Show(
                    Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SpiralloScanForm_NoInspectionSelected",
                        "No inspection selected. Please select an inspection to run Spirallo scan."),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        private void RunFunction_MacroManager()
        {
            // Runs the dialog only when the current user holds the ExecuteMacroManager permission.
            TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ExecuteMacroManager, new System.Action(() =>
            {
                var macroFilePath = VX.LOGIC.Macro.MacroManagerDataService.GetDefaultMacroFile();
                // A missing default macro file opens the dialog with an empty XDocument, so the
                // first save creates the file.
                using (MacroManagerDialogView dialog = new MacroManagerDialogView(!File.Exists(macroFilePath) ? new XDocument() : XDocument.Load(macroFilePath)))
                {
                    // Only OK writes the edited document back to the same path, and only then are
                    // the macros reloaded into the gallery.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        dialog.CurrentXmlDocument.Save(macroFilePath);
                        LoadMacrosToGalleryTool(null);
                    }
                }
                return;
            }), true);
        }

        private void ShowProjectDocumentBrowserDialog()
        {
            using (ProjectDocumentsBrowserDialog picBrowser = new ProjectDocumentsBrowserDialog(TORLATIX.ValvaRia.WCProject.CurrentProject))
            {
                picBrowser.ShowDialog();
            }
        }

        private void ShowManholeSymbolsDialog()
        {
            using (TORLATIX.ValvaRia.UI.ManholeSymbolsDialog picBrowser = new TORLATIX.ValvaRia.UI.ManholeSymbolsDialog())
            {
                picBrowser.ShowDialog();
            }
        }

        private void ShowSearchAndReplaceDialog()
        {
            // The early return still disposes the dialog; the project refresh and filter update
            // run only when the dialog reports replaced values.
            using (SearchAndReplaceDialog searchAndReplaceDialog = new SearchAndReplaceDialog())
            {
                searchAndReplaceDialog.ShowDialog(this);
                if (!searchAndReplaceDialog.ValuesReplaced)
                    return;
            }

            RunFunction_ProjectRefresh();
            UpdateFilterOptions(true);
        }

        private void ShowSortDialog()
        {
            using (SortingDialog sortingDialog = new SortingDialog())
            {
                sortingDialog.ShowDialog();
            }
        }

        private void ShowReportGeneratorDialog()
        {
            using (ReportGeneratorDialog reportGeneratorDialog = new ReportGeneratorDialog(WCProject.CurrentProject))
            {
                reportGeneratorDialog.ShowDialog();
            }
        }

        #region REPORTING

        private void WorkLogReportPrinting()
        {
            using (WorkLogFilterDialog worklogfilter = new WorkLogFilterDialog())
            {
                worklogfilter.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Runs the action only when the license is in WEBAPI key mode, the module check returns
        /// LIC_OK and the license server grants a session id above zero. In every other case the
        /// call does nothing, without any message.
        /// </summary>
        private void whenLicenseAllows(Modules netModule, System.Action whenAllowed)
        {
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode != LicMode.WEBAPI)
                return;

            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(netModule).Value != LicResult.LIC_OK)
                return;

            int sessionId = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.LoginModule(netModule);
            // Do not continue if license module could not be activated in license server
            if (sessionId <= 0)
                return;

            whenAllowed.Invoke();

            // always needed to logout, otherwise the module will be in use
            TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.LogoutSession(sessionId);
        }

        /// <summary>
        /// Shows the database status dialog unless Super.IgnoreDatabaseError is set. The sender
        /// must be a Database because it is cast without a check.
        /// </summary>
        private void OnDatabaseError(object sender, string fromMethod, TORLATIX.ValvaRia.Business.ObjectState currentState, TORLATIX.ValvaRia.Business.ObjectState priorState)
        {
            if (Super.IgnoreDatabaseError == false)
            {
                using (TORLATIX.ValvaRia.UI.DatabaseStatus d = new TORLATIX.ValvaRia.UI.DatabaseStatus(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title))
                {
                    d.ShowDialog((TORLATIX.ValvaRia.Database.Database)sender, fromMethod, currentState, priorState, null);
                }
            }
        }

        /// <summary>
        /// Always shows the dialog, whatever Super.IgnoreDatabaseError holds, and passes the
        /// affected object, which the error handler leaves null.
        /// </summary>
        private void OnDatabaseDeleted(object sender, string fromMethod, TORLATIX.ValvaRia.Business.ObjectState currentState, TORLATIX.ValvaRia.Business.ObjectState priorState, TORLATIX.ValvaRia.Business.BaseObjects obj)
        {
            using (TORLATIX.ValvaRia.UI.DatabaseStatus d = new TORLATIX.ValvaRia.UI.DatabaseStatus(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title))
            {
                d.ShowDialog((TORLATIX.ValvaRia.Database.Database)sender, fromMethod, currentState, priorState, obj);
            }
        }

        /// <summary>
        /// auto asks for a stored-credential login; onStartup keeps the splash screen open through
        /// project loading.
        /// </summary>
        private void Login(bool auto = false, bool onStartup = false)
        {
            bool loginOk = false;
            this.Cursor = Cursors.WaitCursor;
            this.Refresh();
            SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXConnectingToDatabase", "Connecting to database..."));
            // Auto-login needs both stored settings to be true, since without a saved password
            // there is nothing to log in with.
            bool savePw = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstLoginBool("SavePassword", false);
            bool autoLogin = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstLoginBool("AutoLogin", false);

            // Holding Shift while this runs skips the stored credentials and forces the login
            // dialog.
            if (auto & autoLogin & savePw && Control.ModifierKeys != Keys.Shift)
            {
                string user = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastUser", "");
                string pw = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastPassword", "");
                string masterdb = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastDirectory", "");
                ConnectionInfo ciLogin = TORLATIX.ValvaRia.ValvaRiaLib.GetLoginConnectionInfo(masterdb);

                // When the configured SQLite file is missing but a file with the same base name
                // and a .sdf extension sits beside it, the connection is pointed at that file. For
                // example, a missing sys.db next to sys.sdf makes DatabaseName sys.sdf.
                if (ciLogin.DatabaseType == DatabaseType.SQLite && !File.Exists(ciLogin.FullName) && File.Exists(Path.Combine(Path.GetDirectoryName(ciLogin.FullName), Path.GetFileNameWithoutExtension(ciLogin.FullName) + ".sdf")))
                {
                    ciLogin.DatabaseType = DatabaseType.MSACCESS;
                    ciLogin.DatabaseName = Path.GetFileNameWithoutExtension(ciLogin.FullName) + ".sdf";
                }

                if (ciLogin.DatabaseType == DatabaseType.MSACCESS)
                {
                    // On successful conversion the connection is rebuilt on the new SQLite file
                    // and saved, so later logins use it directly. An empty result keeps the old
                    // connection info.
                    var newSqLiteDbPath = DoSqlCeToSQLiteConversion(ciLogin, TORLATIX.ValvaRia.Data.WCSchemaType.WCSYS, true);
                    if (!string.IsNullOrEmpty(newSqLiteDbPath))
                    {
                        ciLogin = new TORLATIX.Data.ConnectionInfo(TORLATIX.Data.DatabaseType.SQLite);
                        ciLogin.DataSource = new FileInfo(newSqLiteDbPath).Directory.FullName;
                        ciLogin.DatabaseName = Path.GetFileName(newSqLiteDbPath);
                        TORLATIX.ValvaRia.ValvaRiaLib.SaveLoginConnectionInfo(ciLogin, masterdb, false, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration);
                    }
                }

                // Stored user, password and master directory are passed to the system-database
                // login; a false result falls through to the dialog.
                loginOk = (ciLogin != null) && (Login_WCSYS(masterdb, new TORLATIX.Data.DataConnector(ciLogin), user, pw));
            }

            if (!loginOk)
            {
                // The splash screen is closed so the login dialog is not hidden behind it, and it
                // is shown again only after the dialog returns OK.
                SplashScreenGateway.Close();
                using (LoginDialogView d = new LoginDialogView())
                {
                    if (d.ShowDialog(this) == DialogResult.OK)
                    {
                        loginOk = true;
                        SplashScreenGateway.Show(this, 3, "");
                    }
                }
            }

            // attempting viewer by command line
            if (TORLATIX.Core.Core.CommandLine.ViewerMode == true)
                TORLATIX.Core.Core.Application.ReadOnlyMode = true;

            if (loginOk)
            {
                SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXLoginLicenseCheck", "Checking License ..."));

                // In read-only mode the VIEWER key is checked and LicenseIsValid is forced false;
                // otherwise the stored key id is checked.
                if (TORLATIX.Core.Core.Application.ReadOnlyMode)
                {
                    TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckKey("VIEWER", false);
                    TORLATIX.Core.Core.Application.LicenseIsValid = false;
                }
                else
                {
                    TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckKey(TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyId, false);
                }

                // Reads the first value of the CurrentContractor entry; an empty value skips the
                // restore.
                var currentContractor = TORLATIX.Core.BaseConfig.Scalar<string>((object[])TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[ContractorSettings]", "CurrentContractor", null, true, true, false), 0);
                if (!string.IsNullOrEmpty(currentContractor))
                {
                    SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXLoginLoadingContractorSettings", "Loading contractor settings ..."));
                    var creator = new ContractorSettingsCreator();

                    // Settings are restored from <BackupPath>\<contractor>.xml, and the success
                    // message appears only when Restore returns more than zero.
                    if (creator.Restore(Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.BackupPath, currentContractor + ".xml")) > 0)
                    {
                        SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXLoginContractorSettingsLoaded", "Contractor settings loaded!"));
                    }
                }

                // Interface visibility, the license status panel and license-driven controls are
                // refreshed before the projects are listed.
                ShowHideObjects(true);
                UpdateStatusBarLicensePanel();
                ApplyLicensingToInterface();

                // After startup a loading box replaces the splash screen while ShowProjects runs.
                // During startup the splash screen stays up and no loading box is shown.
                if (!onStartup)
                {
                    SplashScreenGateway.Close();
                    TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Show(this, null, 0);
                }

                ShowProjects();

                if (!onStartup)
                {
                    TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Close();
                }

                // The after-login hook is skipped when the viewer command-line switch is set.
                if (TORLATIX.Core.Core.CommandLine.ViewerMode == false)
                {
                    SHARED.Shared.AfterLogin();
                }

                UpdateButtonStates();
            }
            else if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser == null)
            {
                // Reached only when login failed and no user is signed in, so a user left from an
                // earlier login keeps the status unchanged.
                ProgressNotification.ProgressSimple(this, 102, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "Login_UserNotReady", "{0} ready. Not logged in.", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title));
            }

            // Extends PATH with the GStreamer and viewer folders whenever viewer mode is active,
            // whether or not the login succeeded.
            if (Super.ViewerMode)
            {
                AddGstreamerToPath();
            }

            // The cursor set to wait at the start is restored on every path through the method.
            this.Cursor = Cursors.Default;
            UpdateIcon();
        }

        private void AddGstreamerToPath()
        {
            string PathEnv = Environment.GetEnvironmentVariable("PATH");
            // Derives the program folder by replacing ProgramData with ProgramFiles in the root
            // folder. A root of C:\ProgramData\App gives C:\ProgramFiles\App as the base.
            string DLLPath = V9DataStructure.RootFolder.Replace("ProgramData", "ProgramFiles");
            // Appends Assemblies, Assemblies\gstreamer and ViewerDll under that base to this
            // process's PATH only; the machine and user settings are unchanged.
            Environment.SetEnvironmentVariable("PATH", PathEnv + ";" + DLLPath + "\\Assemblies" + ";" + DLLPath + "\\Assemblies\\gstreamer" + ";" + DLLPath + "\\ViewerDll");
        }

        private void UpdateRibbonCustomization()
        {
            // Plugins are initialised before the customization update, and the coding services tab
            // visibility is set last.
            RunInitializeMainMenuPlugins();
            ribbonCustomization.UpdateRibbonCustomization();

            UpdateCodingServicesTab();
        }

        private void UpdateCodingServicesTab()
        {
            // The ribbon must contain a tab keyed CODINGSERVICES, because the indexer is used
            // without a check.
            tlbrManager.Ribbon.Tabs["CODINGSERVICES"].Visible = ShouldShowCodingServicesTab();
        }

        /// <summary>
        /// Returns true when the installation should run as a viewer, and in that case also copies
        /// the databases into m_ViewerTempDir. Only file-based databases (MSACCESS or SQLite) are
        /// examined; any other type returns false.
        /// </summary>
        private bool CheckViewerMode(TORLATIX.Data.DataConnector dataCon)
        {
            bool ret = false;

            var ci = dataCon.InformationEx;
            if (ci.DatabaseType == Data.DatabaseType.MSACCESS || ci.DatabaseType == Data.DatabaseType.SQLite)
            {
                FileInfo fiSys = new FileInfo(Path.Combine(ci.DataSource, ci.DatabaseName));
                // The installation root is taken as six folder levels above the system database
                // file, and its Projects folder holds the user projects.
                DirectoryInfo root = new DirectoryInfo(Path.Combine(fiSys.Directory.FullName, @"..\..\..\..\..\.."));
                DirectoryInfo diUser = new DirectoryInfo(Path.Combine(root.FullName, "Projects"));
                bool readonlyDevice = fiSys.Directory.Root.Attributes.HasFlag(FileAttributes.ReadOnly);
                bool hasProjectFolder = diUser.Exists;
                bool hasRoot = root.Exists;
                bool projectFolderReadonly = diUser.Attributes.HasFlag(FileAttributes.ReadOnly);
                bool rootFolderReadonly = root.Attributes.HasFlag(FileAttributes.ReadOnly);

                // Any of three cases enables viewer mode: a read-only device with read-only root
                // and Projects folders, the read-only folders alone, or root and Projects folders
                // with a root file matching DISK??. that is under 15 bytes.
                if (readonlyDevice && hasRoot && hasProjectFolder && projectFolderReadonly && rootFolderReadonly)
                {
                    ret = true;
                }
                else if (hasRoot && hasProjectFolder && projectFolderReadonly && rootFolderReadonly)
                {
                    ret = true;
                }
                else if (hasRoot && hasProjectFolder)
                {
                    // fallback mode for quick checks
                    var diskInfo = root.GetFiles("DISK??.").FirstOrDefault();
                    if (diskInfo != null && diskInfo.Length < 15)
                    {
                        ret = true;
                    }
                }

                // Check to use a temp folder in the current user folder
                if (ret)
                {
                    // Check for writable folder
                    DirectoryInfo diTempDir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                    // The application data folder is preferred; if it is missing or read-only, the
                    // user temp path is used instead.
                    if (!diTempDir.Exists || diTempDir.Attributes.HasFlag(FileAttributes.ReadOnly))
                    {
                        diTempDir = new DirectoryInfo(Path.GetTempPath());
                    }

                    // Still not writable, use the system temp folder
                    if (!diTempDir.Exists || diTempDir.Attributes.HasFlag(FileAttributes.ReadOnly))
                    {
                        diTempDir = new DirectoryInfo(Path.GetTempPath());
                    }

                    // If no writable folder is found, the method still returns true, but nothing
                    // is copied and m_ViewerTempDir is left unchanged.
                    if (diTempDir.Exists && !diTempDir.Attributes.HasFlag(FileAttributes.ReadOnly))
                    {
                        // create unique directory
                        m_ViewerTempDir = diTempDir.CreateSubdirectory("WCVX_" + Guid.NewGuid().ToString().Replace("-", ""));

                        // copy system database
                        fiSys.CopyTo(Path.Combine(m_ViewerTempDir.FullName, fiSys.Name), true).Attributes = FileAttributes.Normal;

                        // copy database files to the projects folder
                        foreach (var projectFolder in diUser.GetDirectories())
                        {
                            Directory.CreateDirectory(Path.Combine(m_ViewerTempDir.FullName, projectFolder.Name));
                            var dbFolder = Directory.CreateDirectory(Path.Combine(m_ViewerTempDir.FullName, projectFolder.Name, "DB"));
                            foreach (var fiUserMdb in projectFolder.GetDirectories("DB").FirstOrDefault()?.GetFiles() ?? new FileInfo[0])
                            {
                                fiUserMdb.CopyTo(Path.Combine(dbFolder.FullName, fiUserMdb.Name)).Attributes = FileAttributes.Normal;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Each key is looked up in the system database. Valid views are deleted and committed one
        /// at a time, and missing or invalid keys are skipped.
        /// </summary>
        private void DeleteViews(params String[] keys)
        {
            foreach (string key in keys)
            {
                TORLATIX.ValvaRia.Business.ProgView pv = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindProgViewByKey(key);
                if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(pv))
                {
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Delete(pv);
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Commit(true, false);
                }
            }
        }
    }
}
