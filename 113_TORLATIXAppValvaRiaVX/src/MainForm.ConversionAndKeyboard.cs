/*
 * Adds the main form's status, conversion, licensing and keyboard handling. The free-space status
 * panel is set from the current project's drive. The project list is fetched on a background task
 * and then applied on the UI thread. A SQL CE database is converted to SQLite: a backup is taken,
 * the project's linked database is converted and relinked, and the source files are deleted only
 * when the conversion succeeds. Mapped shortcut keys are routed to dialogs, editors and messages,
 * and each key event is left unhandled when it has no mapped action.
 */
#region USED NAMESPACES
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Net.Enums;
using TORLATIX.ServiceHost;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DatabaseUpdater;
using static TORLATIX.ValvaRia.Monitoring.Model.VXStatistics;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win.SupportDialogs.RibbonCustomizationProvider;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvaRia.Backup;

#endregion

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm : Form, IMainForm
	{
        #region METHODS

        #region UI EVENTS

        /// <summary>
        /// Sets the project free-space panel in the status bar. The panel starts as "? mb" on red
        /// and keeps that look unless free space can be read. From 20 GB up it uses default
        /// colours, from 5 GB up orange, and below 5 GB it stays red.
        /// </summary>
        private void UpdateProjectFreeSpace()
        {

            if (WCProject.CurrentProject is null)
            {
                return; //Nothing to do
            }

            // Despite the name, this holds the full project folder path, not just the drive.
            string currentDrive = WCProject.CurrentProject.ProjectPath;
            barStatus.Panels["PROJECT_FREESPACE"].Text = "? mb";
            barStatus.Panels["PROJECT_FREESPACE"].ToolTipText = Translation.Tip("TORLATIX.App.ValvaRia.VX.MainForm", "ProjectFreeSpaceInfo", "Free disc space available for this project");

            barStatus.Panels["PROJECT_FREESPACE"].Appearance.BackColor = Color.Red;
            barStatus.Panels["PROJECT_FREESPACE"].Appearance.ForeColor = Color.White;



            // If the folder is missing but its parent exists, none of the branches below run, so
            // the panel is left at "? mb" on red.
            DirectoryInfo dirInfo = new DirectoryInfo(currentDrive);
            if (dirInfo.Exists || !dirInfo.Parent.Exists)
            {
                // Reaching here without the folder means its parent is missing too; the message
                // says whether the whole drive root is gone or only the path.
                if (!dirInfo.Exists)
                {
                    if (!dirInfo.Root.Exists)
                    {
                        ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "BuildProjectPath_DriveUnavailable", "The project path used can not be accessed.\nThe path is: {0}\nThe drive \"{1}\" does not exists", currentDrive, dirInfo.Root.Name));
                        return; //Nothing to do
                    }
                    else
                    {
                        ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "BuildProjectPath_PathUnavailable", "The project path used can not be accessed.\nThe path is: {0}", currentDrive));
                        return; //Nothing to do
                    }
                }
                // A negative value is treated as "could not be read" and shown as "??? GB".
                long freeDS = Super.GetDriveFreeSpace(dirInfo.FullName);
                if (freeDS < 0)
                {
                    barStatus.Panels["PROJECT_FREESPACE"].Text = string.Format(" ??? GB ");
                    return;
                }
                else
                {
                    // Bytes are divided by 1024^3 and shown with one decimal, e.g. 12,884,901,888
                    // bytes gives " 12.0 GB ".
                    barStatus.Panels["PROJECT_FREESPACE"].Text = string.Format(" {0} GB ", ((double)freeDS / Math.Pow(1024, 3d)).ToString("#,##0.0"));
                    if ((double)freeDS / Math.Pow(1024, 3d) >= 20)
                    {
                        barStatus.Panels["PROJECT_FREESPACE"].Appearance.BackColor = Color.Empty;
                        barStatus.Panels["PROJECT_FREESPACE"].Appearance.ForeColor = Color.Empty;
                        return;
                    }
                    else if ((double)freeDS / Math.Pow(1024, 3d) >= 5)
                    {
                        barStatus.Panels["PROJECT_FREESPACE"].Appearance.BackColor = Color.Orange;
                        barStatus.Panels["PROJECT_FREESPACE"].Appearance.ForeColor = Color.White;
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// Fetches the active projects on a background task and hands them to the project-group
        /// toolbar. A call made while a fetch is still running is dropped rather than queued.
        /// </summary>
        public void RefreshProjectsList()
        {
            //Ignore if a refresh task is already running
            if (refreshListTask != null && !refreshListTask.IsCompleted)
            {
                return;
            }

            // The stored task is the continuation, so it only counts as completed once the toolbar
            // update has been posted and the field reset.
            refreshListTask = Task.Factory.StartNew(() =>
            {
                return GetActiveProjectsList();
            }).ContinueWith((finishedTask) =>
            {
                // Reading Result rethrows inside the continuation if GetActiveProjectsList failed.
                // In that case the lines after it, including resetting refreshListTask, do not
                // run.
                var projects = finishedTask.Result.ToList();

                Action refreshListAction = new Action(() => tlbrProjectGroups.SetupProjectList
                (
                    projects,
                    TORLATIXCommon.Application.CurrentUser.UserName
                ));

                // The continuation is not on the UI thread, so the toolbar update is posted to the
                // form's thread with BeginInvoke instead of being called directly.
                this.BeginInvoke(refreshListAction);

                ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ShowProject_ListUpdated", "List of available projects has been updated"));

                // Ready to refresh again
                refreshListTask = null;
            });
        }

        private void ribbonCustomization_AfterDialogClosed(object sender, AfterCustomizationDialogClosedEventArgs afterCustomizationDialogClosedEventArgs)
		{
            // Closing the ribbon customization dialog can change which tools are shown, so button
            // enabled states are recomputed.
            UpdateButtonStates();
		}

		protected override void WndProc(ref Message m)
		{
			// WM_SYSCOMMAND with SC_MAXIMIZE or SC_RESTORE
			if (m.Msg == 0x112)
			{
				// The low four bits of wParam are masked off because, under the Win32 convention,
				// the system uses them internally. Only the command part is compared.
				int wParam = (m.WParam.ToInt32() & 0xFFF0);
				if (wParam == 0xF030 || wParam == 0xF120)
				{
					// Invalidating after maximize or restore forces a full repaint at the new
					// size; the message still goes on to the base handler below.
					this.Invalidate();
				}
			}

			base.WndProc(ref m);
		}

		private void tlbrManager_Before2010MenuDisplayed(object sender, BeforeApplicationMenu2010DisplayedEventArgs beforeApplicationMenu2010DisplayedEventArgs)
		{
			// Runs before the application menu opens, so the info control is in place when the
			// menu shows.
			ResetProgramInfoControl();
		}

		#endregion

		#region MANAGEMENT

		// ProgramInfoControl

		private void ResetProgramInfoControl()
		{
			// The setup runs only while the tool has no control. Later openings skip it, so the
			// dropdown handler is attached only once.
			if (tlbrManager.Tools["MAIN_INFO"].Control == null)
			{
				m_ProgramInfoControl.Visible = true;
				m_ProgramInfoControl.UpdateInformations();
				tlbrManager.Tools["MAIN_INFO"].Control = m_ProgramInfoControl;
				tlbrManager.Tools["MAIN_INFO"].AfterToolDropdown += popup_AfterToolDropdown;
				var tool = tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["MAIN_INFO"] as PopupControlContainerTool;
				// The info page is made the active content only when the tool is enabled and
				// visible.
				if( tool != null && tool.EnabledResolved && tool.VisibleResolved )
                {
					tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.ActiveContentTool = tool;
				}
			}
		}

		#endregion

		/// <summary>
		/// If the active player is showing the given file, the player is reset so the file is not
		/// held open, for example while it is being deleted.
		/// </summary>
		public void ResetVideoContainerIfPlayingFile(string file)
		{
			// There is a parallel between playing and deleting the project file - then the player has to be closed!
			if (Super.HasActiveVideoContainer)
			{
				Super.MainVideoContainer.ResetIfPlayingFile(file);
			}
		}

		public void OpenOrActivateMdiChild(Form form)
		{
			// After activating the child, a form other than ProjectForm reapplies any stored
			// preset user filter to the filter options.
			ActivateMdiChild(form);

			// Change tlbrProjectGroups if a RecordSearchGroup or Preset is executed
            if (!(form is ProjectForm) && !string.IsNullOrEmpty(UISettings.Current.Presets_UserFilter))
            {
                UpdateFilterOptions(false);
                SelectUserFilter(UISettings.Current.Presets_UserFilter);
            }
		}


        /// <summary>
        /// Reconvert a SQL CE setup to SQLite. This could be an upgrade from ValvaRia
        /// </summary>
        public string DoSqlCeToSQLiteConversion(string fileSqlCe, WCSchemaType schemaType)
        {
            var connTemplate = new ConnectionInfo(DatabaseType.SQLCe);
            connTemplate.DataSource = Path.GetDirectoryName(fileSqlCe);
            connTemplate.DatabaseName = Path.GetFileName(fileSqlCe);
            return DoSqlCeToSQLiteConversion(connTemplate, schemaType, true);

        }

        /// <summary>
        /// Converts the database into a .db3 file beside it and returns that file's path, or null
        /// if any step fails or throws. For a project schema, a linked SQL CE database listed in
        /// the PROJECT table is converted too and the link is rewritten.
        /// </summary>
        private string DoSqlCeToSQLiteConversion(ConnectionInfo connectionInfo, WCSchemaType schemaType, bool makeBackup = false)
        {
            String resultDbName = null;
            // The wait cursor and loading box are reset in the finally block on every exit from
            // the try.
            Cursor.Current = Cursors.WaitCursor;
            // First make a Backup : It's inside
            LoadingBoxGateway.Close(false);
            LoadingBoxGateway.Show(this, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "msgConvertingProjDB", "Converting project database"), 0);

            // A trailing "\DB" folder is stripped so the backup covers the project folder, e.g.
            // "X\DB" is backed up as "X". The backup runs before the try, so its exceptions are
            // not caught below.
            if (makeBackup)
                BackupDatabase.MakeBackup(connectionInfo.DataSource.EndsWith("\\DB") ? connectionInfo.DataSource.Substring(0, connectionInfo.DataSource.Length - "\\DB".Length) : connectionInfo.DataSource, out resultDbName, backupType: "Converted");

            try
            {

                string ProjPath = string.Empty;


                //First determine the Physical name given by the used project
                var sourceSqlCoFileName = connectionInfo.FullName;
                // The target file has the same name with a .db3 extension, so an existing file of
                // that name is the one the converter writes to.
                var destTempSQLiteName = Path.ChangeExtension(sourceSqlCoFileName, ".db3");
                var convertOk = DatabaseConverter.SqlCeToSQLite(sourceSqlCoFileName, destTempSQLiteName, schemaType);

                if (convertOk && schemaType == WCSchemaType.Project)
                {
                    // connectionInfo still points at the SQL CE source here, so the link columns
                    // are read from the source database.
                    using (DbConnection con = new DataConnector(connectionInfo).Connection)
                    {
                        con.Open();

                        using (DbCommand cmd = con.CreateCommand())
                        {
                            cmd.CommandText = @"SELECT PRJ_MetaDatabaseType, PRJ_MetaServerOrPath, PRJ_MetaDatabase FROM PROJECT";

                            using (DbDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    // Only a link typed "SQLCE" is followed. A link to a missing
                                    // file is dropped by setting ProjPath to null, so the branch
                                    // below is skipped.
                                    if (reader.GetFieldValue<String>(0) == "SQLCE")
                                    {
                                        //This Project is a SQL CE project (even if physically named SQLite)
                                        ProjPath = Path.Combine(reader.GetFieldValue<String>(1) ?? string.Empty, reader.GetFieldValue<String>(2) ?? string.Empty);
                                        if (!File.Exists(ProjPath))
                                            ProjPath = null;
                                    }
                                }
                            }
                        }
                        con.Close();
                    }

                    if(!string.IsNullOrWhiteSpace(ProjPath))
                    {
                        //OK there was a link to a different Project database. 
                        //We have to convert it as well and adjust the link (XML Project or ValvaRia II v1)

                        connectionInfo = new ConnectionInfo(DatabaseType.SQLite);
                        // The connection is switched to the newly written SQLite file, so the link
                        // update goes to the converted copy, not the source.
                        connectionInfo.DataSource = new FileInfo(destTempSQLiteName).Directory.FullName;
                        connectionInfo.DatabaseName = Path.GetFileName(destTempSQLiteName);

                        var newProjSQLite = Path.ChangeExtension(ProjPath, ".db3");

                        // The linked database is converted with the WCUSER schema into a .db3
                        // beside it. If this fails, convertOk turns false, so no file is deleted
                        // and null is returned, while the first .db3 stays on disk.
                        convertOk = DatabaseConverter.SqlCeToSQLite(ProjPath, newProjSQLite, WCSchemaType.WCUSER);
                        if(convertOk)
                        {
                            using (DbConnection con = new DataConnector(connectionInfo).Connection)
                            {
                                con.Open();

                                using (DbCommand cmd = con.CreateCommand())
                                {
                                    // The statement has no WHERE clause, so every PROJECT row gets
                                    // the new file name and the "SQLITE" type.
                                    cmd.CommandText = @"UPDATE PROJECT SET PRJ_MetaDatabase = @pNewName, PRJ_MetaDatabaseType = @pNewType";

                                    var p1 = cmd.CreateParameter();
                                    p1.ParameterName = "@pNewName";
                                    p1.Value = Path.GetFileName(newProjSQLite);
                                    cmd.Parameters.Add(p1);

                                    p1 = cmd.CreateParameter();
                                    p1.ParameterName = "@pNewType";
                                    p1.Value = "SQLITE";
                                    cmd.Parameters.Add(p1);

                                    cmd.ExecuteNonQuery();
                                }
                                con.Close();
                            }
                        }

                    }
                }


                // Source files are deleted only after a successful run. File.Exists is false for a
                // null or empty ProjPath, so no linked file is deleted when there was none.
                if (convertOk && File.Exists(sourceSqlCoFileName))
                    File.Delete(sourceSqlCoFileName);
                if (convertOk && File.Exists(ProjPath))
                    File.Delete(ProjPath);

                return convertOk ? destTempSQLiteName : null;


            }
            catch
            {
                // Any exception during conversion or relinking yields null; files already written
                // or deleted stay as they are.
                return null;
            }
            finally
            {
                LoadingBoxGateway.Close(false);
                Cursor.Current = Cursors.Default;
            }

        }
        #endregion

        /// <summary>
        /// Viewer mode suppresses the dialog first. Next, a license activation code on the command
        /// line forces it. Otherwise it shows only for a "VIEWER" key under one of the two unlocked
        /// licensing systems.
        /// </summary>
        private static bool ShouldLicenseDialogBeDisplayed()
        {
            if (Super.ViewerMode)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(Core.Core.CommandLine.LicenseActivationCode))
            {
                return true;
            }

            // Show license dialog if only a viewer license is present on an unlocked licensing system.
            LicensingSystem licensingSystem = TORLATIX.Net.Net.CurrentLicensingSystem;
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyId == "VIEWER")
            {
                switch (licensingSystem)
                {
                    case LicensingSystem.WinCANII_Unlocked:
                    case LicensingSystem.ValvaRia_VX_Unlocked:
                        return ValvaRiaCommon.Application.Environment.CurrentLicense.KeyId == "VIEWER";
                }
            }

            return false;
        }

        #region License

        /// <summary>
        /// Checks if the ValvaRia is properly installed.
        /// Especially if the registry entry for ValvaRia exists.
        /// </summary>
        private static bool NoRegistryEntry()
        {
            // Any failure while opening the key, such as denied access, is also reported as a
            // missing entry.
            try
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\ValvaRia.VX"))
                {
                    return key is null;
                }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Checks run only when ReadOnlyMode is set. The versions are checked in order and only the
        /// first missing one is reported, so one message at most appears per call.
        /// </summary>
        private void ValidateVSCppRedistributablePackages()
        {
            if (!Core.Core.Application.ReadOnlyMode)
                return;

            var checker = new Core.LOGIC.VSCppRedistributableChecker();
            var redistributableStatus = checker.Check();

            if (!redistributableStatus.Redistributable2010Installed)
            {
                ShowMissingRedistributablePackage("2010");
            }
            else if (!redistributableStatus.Redistributable2012Installed)
            {
                ShowMissingRedistributablePackage("2012");
            }
            else if (!redistributableStatus.Redistributable2013Installed)
            {
                ShowMissingRedistributablePackage("2013");
            }
            else if (!redistributableStatus.Redistributable2019Installed)
            {
                ShowMissingRedistributablePackage("2019");
            }
        }

        /// <summary>
        /// Shows the translated missing-package text with the version put into its {0} placeholder,
        /// and only an OK button.
        /// </summary>
        private void ShowMissingRedistributablePackage(string missingRedistributableVersion)
        {
            var caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "MissingVccRedistributableCaption", "Missing Visual C++ Redistributable");
            LongTextMessageBox.Show(
                string.Format(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "MissingVccRedistributable",
                    "Visual C++ {0} Redistributable Package is missing.\r\nIt's required for correct working of ValvaRia VX application.\r\nPackages can be downloaded from:\r\nhttps://support.microsoft.com/en-us/topic/the-latest-supported-visual-c-downloads-2647da03-1eea-4433-9aff-95f26a218cc0"),
                    missingRedistributableVersion),
                    caption, "",
                MessageBoxButtons.OK,
                null, true);
        }
        #endregion // Licence

        #region Keyboard

        /// <summary>
        /// Dispatches mapped shortcuts only once the form has loaded and shortcuts are not being
        /// skipped.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (UISettings.SkipShortcut())
                return;

            if (!_formLoaded)
                return;

            #region Handling
            UISettings.RegisteredKeyActions registeredKeyAntion = UISettings.Current.CheckKeyboardEntryMapping(e);
            // The event is marked handled before dispatch; the default branch clears it again, so
            // unmapped keys still reach other handlers.
            UISettings.SetKeyEventAsHandled(e, true);

            switch (registeredKeyAntion)
            {
                case UISettings.RegisteredKeyActions.ShortcutMonitoring:
                    // Each action reports its module to VXMonitoringGateway before it runs, so the
                    // report is made even when a later permission check blocks the action.
                    VXMonitoringGateway.UseModule(Module.Menu__Info____ValvaRia_Monitor);
                    RunFunction_DocCenter(isStatistics: false);
                    break;

                case UISettings.RegisteredKeyActions.RunFunctionLogin:
                    Login(false, false);
                    break;

                case UISettings.RegisteredKeyActions.ShortcutSettings:
                    OpenMainSettingsDialog();
                    break;

                case UISettings.RegisteredKeyActions.ShortcutUsers:
                    OpenUsersDialog();
                    break;

                case UISettings.RegisteredKeyActions.RunFunctionTemplateEditor:
                {
                    VXMonitoringGateway.UseModule(Module.Menu__Program____Template_Editor);
                    // The editor opens only if the current user has the TemplateEditor permission;
                    // the check and the call are done by ExecuteIfHasPermission.
                    TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.TemplateEditor, RunFunction_TemplateEditor, true);
                    break;
                }

                case UISettings.RegisteredKeyActions.RunFunctionCatalogEditor:
                {
                    VXMonitoringGateway.UseModule(Module.Menu__Program____Catalogue_Editor_Pipes);
                    // Same permission gate as above, using the pipe catalogue editor permission.
                    TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.CatalogueEditor_Pipes, RunFunction_CatalogEditor, true);
                    break;
                }

                case UISettings.RegisteredKeyActions.RunFunctionRehabCatalogEditor:
                    VXMonitoringGateway.UseModule(Module.Menu__Program____Catalogue_Editor_Rehab);
                    RunFunction_RehabCatalogEditor();
                    break;

                case UISettings.RegisteredKeyActions.RunFunctionMiraculixEditor:
                    VXMonitoringGateway.UseModule(Module.Menu__Program____Thesaurus_Management);
                    RunFunction_MiraculixEditor();
                    break;

                case UISettings.RegisteredKeyActions.RunFunctionShowServiceHost:
                    {
                        VXMonitoringGateway.UseModule(Module.Menu__Program____Converter_Editor);
                        // A new non-modal service host window is created on each key press.
                        ServiceHostMiniUI serviceHostMiniUI = new ServiceHostMiniUI();
                        serviceHostMiniUI.Show();
                    }
                    break;

                case UISettings.RegisteredKeyActions.ShortcutCorrections:
                    // With no open project this shortcut does nothing, but the key still counts as
                    // handled.
                    if (WCProject.CurrentProject != null)
                    {
                        Messaging.SpreadMessage(this, Messages.ShowProjectCorrections, new object[] { WCProject.CurrentProject.ThisProject });
                    }
                    break;

                case UISettings.RegisteredKeyActions.RunFunctionHelpSheet:
                    OpenAboutDialog();
                    break;

                case UISettings.RegisteredKeyActions.RunFunctionLeave:
                    // Closing the form goes through the normal close path, so any closing handlers
                    // still run.
                    Close();
                    break;

                default:
                    UISettings.SetKeyEventAsHandled(e, false);
                    break;
            }
            #endregion
        }

  #endregion

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; it is disposed only on explicit
            // disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
