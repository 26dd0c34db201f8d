/*
 * Opens a project chosen by its primary key and makes it the application's current project,
 * returning false if any of the early checks stops the open. The method finds the project's
 * directory record, converts older file databases, closes the open project and takes the
 * multi-user lock. It then connects the user database (read-only or a temporary viewer copy where
 * needed), updates its schema, finds the meta database and builds the WCProject and its model.
 * Next it makes sure a current job variant and a default TVI job exist, stores the project in the
 * shared environment, refreshes the tabs and toolbars, and runs plugins, dialogs and validation.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Business;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Net.Constants.Modules;
using TORLATIX.Net.Enums;
using TORLATIX.Net.Objects;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Models;
using TORLATIX.ValvaRia.Data.SSL.Models;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Export;
using TORLATIX.ValvaRia.Database.Import;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.DatabaseUpdater.DataMigrations;
using TORLATIX.ValvaRia.Helpers;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.ProjectClose;
using TORLATIX.ValvaRia.LOGIC.StretchedMedia;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.VX;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using ValvaRia.API.Shared;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm
    {
        /// <summary>
        /// open a project
        /// </summary>
        private Boolean ValvaRiaOpenProject(Guid projectPK, Boolean isNew = false, PROJDIR theOpenProject = null)
        {
            // An empty key cannot match any project, so the method stops before it touches the UI
            // or any database.
            if (projectPK == Guid.Empty) return false;
            JOB defaultJob = null;
            Boolean isSpecialModeOneProject = true;
            if (theOpenProject == null)
            {
                isSpecialModeOneProject = false;
                // With no record passed in, the directory record is looked up by key in the system
                // database; a null result means the project was removed after its key was stored.
                theOpenProject = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(t => t.PDIR_PK == projectPK);
                if (theOpenProject == null)
                {
                    // The failure is reported through the progress notification and the method
                    // returns before the module toolbar is disabled, so no UI state has to be
                    // restored here.
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(GetType().FullName, "ValvaRia_OpenProject", 0, Translation.Msg(GetType().FullName, "ValvaRia_OpenProject_DoesNotExists", "Tried to open a project with an id, which does not exists anymore (this may happen, if you've checked \"open last used project\" in the settings)")));
                    return false;
                }
            }
            // Wrapped before theOpenProject is cleared, so it can still serve as the project
            // directory when a caller-supplied record is not found again by key below.
            ProjectDir oldProject = new ProjectDir(theOpenProject);
            TORLATIX.ValvaRia.WCProject.PreLoadCatalogAndTemplates(oldProject.GetConnection());
            // Only file-based project types are checked for presence on disk; a missing file leads
            // to the entry being removed from the project list instead of a failed connect later.
            if ((theOpenProject.PDIR_DatabaseType == "SQLITE") || (theOpenProject.PDIR_DatabaseType == "SQLCE"))
            {
                if (IsProjectAvailable(theOpenProject) == false)
                {
                    ValvaRia_RemoveNonExistingProject(theOpenProject);
                    return false;
                }
            }
            // From here on the record is read again through the system database, so the conversion
            // below and the last-used stamp both change the stored row.
            ProjectDir theCurrentWcsfProject = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(projectPK);
            if (ProjectDir.IsValid(theCurrentWcsfProject) && theCurrentWcsfProject.Data.PDIR_DatabaseType == "SQLCE")
            {
                // A non-empty result is the path of the new SQLite file; only its file name is
                // stored, because the directory in PDIR_ServerOrPath does not change.
                String converted = this.DoSqlCeToSQLiteConversion(theCurrentWcsfProject.GetConnection(), WCSchemaType.Project, true);
                if (!string.IsNullOrEmpty(converted))
                {
                    theCurrentWcsfProject.Data.PDIR_DatabaseType = "SQLITE";
                    theCurrentWcsfProject.Data.PDIR_Database = Path.GetFileName(converted);
                    // The changed type and file name are committed before the list is refreshed,
                    // so the list shows the project as SQLite.
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
                    this.RefreshProjectsList();
                }
            }
            // Cleared so the rest of the method works only with theCurrentWcsfProject, or with
            // oldProject when it takes over below.
            theOpenProject = null;

            if (TORLATIX.ValvaRia.WCProject.CurrentProject != null)
            {
                // The flag passed is whether the requested key equals the key of the open project;
                // it is false when ThisProject is null, because a null Guid? never equals a Guid.
                this.RunFunction_ProjectClose(projectPK == TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject?.PRJ_PK);
            }

            // From this point each early return sets the module toolbar back to enabled and the
            // cursor back to the default, since the form stays usable after a failed open.
            tlbrModules.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            bool openSuccess = false;

            if (UISettings.Current.CloseModuleNavigationOnProjectOpen)
            {
                tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Collapsed;
            }

            // Repaints the form so the collapsed navigation pane and disabled toolbar show before
            // the slow database work starts.
            Refresh();
            WCProject theWCProject = null;
            openSuccess = true;

            // In normal mode a project missing from the system database ends the open; in the
            // caller-supplied mode the record the caller passed in is used instead.
            if (ProjectDir.IsValid(theCurrentWcsfProject) == false)
            {
                if (isSpecialModeOneProject == false)
                {
                    this.tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
                    this.tlbrModules.Enabled = true;
                    this.tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
                    Cursor.Current = Cursors.Default;
                    return false;
                }
                else
                {
                    theCurrentWcsfProject = oldProject;
                }
            }
            Boolean nasSyncActive = false;
            // Viewer mode decides read-only handling throughout: no schema updates, READONLY
            // SQLite connections and the temporary copy of the project.
            Boolean readOnlyMode = Super.ViewerMode;
            String nasUser = String.Empty;
            // Set before LockProject runs, so the lock is taken for the right database type.
            TORLATIX.ValvaRia.MultiUserManagement.databaseType = theCurrentWcsfProject.Data.PDIR_DatabaseType;
            // The sync entry names the machine that holds the project (the marker's first line).
            String nasSync = TORLATIX.ValvaRia.Database.NasSynchronizer.IsActiveForProject(theCurrentWcsfProject.GetConnection());
            // Any non-empty entry marks the project as NAS-synchronised for the multi-user
            // manager, whatever machine it names.
            TORLATIX.ValvaRia.MultiUserManagement.NasSync = (nasSync != String.Empty);

            // When the lock fails, nasUser is filled with the holder. A lock held for NAS sync by
            // this same machine is accepted and opens with sync active; every other holder ends
            // the open.
            if (!TORLATIX.ValvaRia.MultiUserManagement.LockProject(theCurrentWcsfProject.Data.PDIR_ServerOrPath, ref nasUser))
            {
                if ((TORLATIX.ValvaRia.MultiUserManagement.NasSync) && (nasSync == Environment.MachineName))
                {
                    nasSyncActive = true;
                }
                else
                {
                    // The loading box is closed so the message box below is not hidden behind it.
                    LoadingBoxGateway.Close(false);
                    // A machine name is shown in brackets after the user; for example user "userA"
                    // and entry "PC01" give "userA (PC01)". An empty entry or the "#ACTIVE#"
                    // marker adds nothing.
                    if ((nasSync != String.Empty) && (nasSync != "#ACTIVE#"))
                    {
                        nasSync = " (" + nasSync + ")";
                    }
                    VXMessageBox.Show(Translation.Txt(GetType().FullName, "ProjectAlreadyOpen", "this project is already opened by {0}, please try again in few minutes", new object[] { nasUser + nasSync }),
                        Translation.Txt(GetType().FullName, "ProjectAlreadyOpenCaption", "Project in use"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
                    this.tlbrModules.Enabled = true;
                    this.tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
                    Cursor.Current = Cursors.Default;
                    return false;
                }
            }

            // Last-used time and user are written only for a project opened from the list and only
            // when the system database connection is writable.
            if ((isSpecialModeOneProject == false) && (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Connector.Connector.ReadOnly == false))
            {
                theCurrentWcsfProject.Data.PDIR_LastUsed = DateTime.Now;
                theCurrentWcsfProject.Data.PDIR_LastUsedBy = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserName;
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
            }

            // The synchronizer decides which connection the user database really uses; with
            // nasSyncActive it may be a different one from the project's own connection.
            TORLATIX.ValvaRia.Database.NasSynchronizer nasSynchronizer = TORLATIX.ValvaRia.Database.NasSynchronizer.Create(theCurrentWcsfProject.GetConnection(), nasSyncActive);
            ConnectionInfo userDBConnectionInfo = nasSynchronizer.GetConnectionToUse();

            // The VC500 conversion rewrites the file, so it is skipped in application read-only
            // mode and for non-SQLite connections; whether it is needed is checked on the file in
            // the project directory.
            if ((userDBConnectionInfo.DatabaseType == DatabaseType.SQLite) && !TORLATIX.Core.Core.Application.ReadOnlyMode
                && TORLATIX.Data.SQLITE.ConnectionProvider.IsConvertVC500DbRequired(Path.Combine(theCurrentWcsfProject.Data.PDIR_ServerOrPath, theCurrentWcsfProject.Data.PDIR_Database)))
            {
                SplashScreenGateway.Show(this, 115, "");
                SplashScreenGateway.SetInfo(Translation.Msg(GetType().FullName, "OpenSQLiteProject_Convert_WCUser", "Open SQLite project"));
                // The user database is converted first and then, if present, its meta database,
                // with each progress message shown on the splash screen.
                String userDbFile = Path.Combine(theCurrentWcsfProject.Data.PDIR_ServerOrPath, theCurrentWcsfProject.Data.PDIR_Database);
                TORLATIX.Data.SQLITE.ConnectionProvider.ConvertVC500Db(userDbFile, (message) =>
                {
                    SplashScreenGateway.SetInfo(message);
                });
                FileInfo userDbFileInfo = new FileInfo(userDbFile);
                // The meta file sits next to the user file with "_Meta" before the extension; for
                // example "Proj1.db3" gives "Proj1_Meta.db3" in the same folder.
                String metaDbFile = Path.Combine(userDbFileInfo.Directory.FullName, userDbFileInfo.Name.Substring(0, userDbFileInfo.Name.Length - userDbFileInfo.Extension.Length) + "_Meta" + userDbFileInfo.Extension);
                if (File.Exists(metaDbFile))
                {
                    TORLATIX.Data.SQLITE.ConnectionProvider.ConvertVC500Db(metaDbFile, (message) =>
                    {
                        SplashScreenGateway.SetInfo(message);
                    });
                }
                SplashScreenGateway.Close();
            }
            // Keeps the chosen connection info on the form, before any of the temp-copy or
            // read-only replacements below.
            this.m_currUserInfo = userDBConnectionInfo;

            // This connection may be replaced below by one to the temporary viewer copy or by a
            // READONLY one; whichever is left at the end backs the shared user database.
            DataConnector connection = new DataConnector(userDBConnectionInfo);
            //readonly connection, since we only need informations from it
            DataConnector connectionForInfo = null;
            //we need special readonly connection for reading user version tables, USRCOL / USLIST
            TORLATIX.ValvaRia.Database.UserDatabase userDatabaseReadOnly;

            string tempProjectPath = String.Empty;
            // Only viewer mode with a temp folder and an SQLite project can use a temporary copy
            // of the project files.
            if (readOnlyMode && this.m_ViewerTempDir != null && !Directory.Exists(tempProjectPath) && userDBConnectionInfo.DatabaseType == DatabaseType.SQLite)
            {
                tempProjectPath = new DirectoryInfo(userDBConnectionInfo.DataSource).FullName;
                // Keeps the part of the path after the projects folder and moves it under the
                // viewer temp folder; for example "C:\Data\Projects\P1\Db" becomes "P1\Db" and
                // then "<temp>\P1\Db". If that folder does not exist, the original location is
                // used.
                tempProjectPath = tempProjectPath.Substring(tempProjectPath.ToUpperInvariant().LastIndexOf("\\PROJECTS\\") + 10);
                tempProjectPath = Path.Combine(this.m_ViewerTempDir.FullName, tempProjectPath);
                if (!Directory.Exists(tempProjectPath))
                    tempProjectPath = String.Empty;
            }

            String usrVersionBeforeUpdate = "0.0.0.0";

            if (tempProjectPath != String.Empty)
            {
                //create connection to temp directory for USERDB
                connection = new DataConnector(userDBConnectionInfo.DatabaseType, tempProjectPath, userDBConnectionInfo.DatabaseName, userDBConnectionInfo.UserName, userDBConnectionInfo.Password, userDBConnectionInfo.IntegratedSecurity, userDBConnectionInfo.Encrypted, userDBConnectionInfo.Options);
                // A temp copy that does not open ends the open, the same as an unreachable user
                // database in the other branch.
                if (!this.EnsureThatConnectionWorking(connection))
                {
                    this.tlbrModules.Enabled = true;
                    this.tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
                    Cursor.Current = Cursors.Default;
                    return false;
                }

                userDatabaseReadOnly = new TORLATIX.ValvaRia.Database.UserDatabase(new DataConnector(connection, "WCUSER", true), false);
                userDatabaseReadOnly.Entity.USRCOL.Where(x => x.COL_Deleted == null);
                userDatabaseReadOnly.Entity.USRLIST.Where(x => x.LIST_Deleted == null);
            }
            else
            {
                // IF there is any connection, close it and prevent exceptions.
                if (connection.State == ConnectionState.Open)
                {
                    // An open connection is closed before the separate info connection is created
                    // against the same database.
                    connection.Close();
                }

                // SQLite gets the READONLY option for this info connection, while other database
                // types keep their configured options.
                if (userDBConnectionInfo.DatabaseType == TORLATIX.Data.DatabaseType.SQLite)
                {
                    connectionForInfo = new DataConnector(userDBConnectionInfo.DatabaseType, userDBConnectionInfo.DataSource, userDBConnectionInfo.DatabaseName, userDBConnectionInfo.UserName, userDBConnectionInfo.Password, userDBConnectionInfo.IntegratedSecurity, userDBConnectionInfo.Encrypted, "READONLY");
                }
                else
                {
                    connectionForInfo = new DataConnector(userDBConnectionInfo.DatabaseType, userDBConnectionInfo.DataSource, userDBConnectionInfo.DatabaseName, userDBConnectionInfo.UserName, userDBConnectionInfo.Password, userDBConnectionInfo.IntegratedSecurity, userDBConnectionInfo.Encrypted, userDBConnectionInfo.Options);
                }
                if (!this.EnsureThatConnectionWorking(connectionForInfo))
                {
                    this.tlbrModules.Enabled = true;
                    this.tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
                    Cursor.Current = Cursors.Default;
                    return false;
                }

                // A separate user database on the info connection reads the pre-update state, such
                // as the version row, without going through the connection that the update uses.
                userDatabaseReadOnly = new TORLATIX.ValvaRia.Database.UserDatabase(new DataConnector(connectionForInfo, "WCUSER", true), false);
                userDatabaseReadOnly.Entity.USRCOL.Where(x => x.COL_Deleted == null);
                userDatabaseReadOnly.Entity.USRLIST.Where(x => x.LIST_Deleted == null);

                // Read before CheckForUpdateWCUSER runs, so the data migrations below can compare
                // against the version the file had when it was opened.
                usrVersionBeforeUpdate = userDatabaseReadOnly.Entity.USRVER.FirstOrDefault()?.VER_Version;

                // In viewer mode the working connection to the original SQLite file is also made
                // READONLY.
                if ((userDBConnectionInfo.DatabaseType == DatabaseType.SQLite) && readOnlyMode)
                {
                    //create original readonly connection
                    connection = new DataConnector(userDBConnectionInfo.DatabaseType, userDBConnectionInfo.DataSource, userDBConnectionInfo.DatabaseName, userDBConnectionInfo.UserName, userDBConnectionInfo.Password, userDBConnectionInfo.IntegratedSecurity, userDBConnectionInfo.Encrypted, "READONLY");
                }
            }

            // Schema updates write to the database, so they run only outside viewer mode.
            if (!readOnlyMode)
            {
                CheckForUpdate.CheckForUpdateWCUSER(connection, this, out _);
            }

            // The shared environment's user database is replaced here, and the code below reaches
            // it through that global rather than through local variables.
            DataConnector connectorForUserDatabase = new DataConnector(connection, "WCUSER", true);
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase = new TORLATIX.ValvaRia.Database.UserDatabase(connectorForUserDatabase, false);
            // The synchronizer is attached so the database can be synchronised once the project is
            // open.
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.NasSync = nasSynchronizer;

            ConnectionInfo metaConnInfo = null;

            // check primary information is exist in USERDB [IMPORTANT] it does not get form project info field it is from PROJECT TABLE of USERDB
            Project projectInfo = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.FirstProject();
            // The project row inside the user database supplies the meta database location; when
            // the meta type is empty, it is filled from the directory record and committed before
            // the connection is built.
            if (Project.IsValid(projectInfo))
            {
                if (String.IsNullOrEmpty(projectInfo.Data.PRJ_MetaDatabaseType))
                {
                    projectInfo.Data.PRJ_MetaDatabaseType = Convert.ToString(theCurrentWcsfProject.Data.PDIR_DatabaseType);
                    projectInfo.Data.PRJ_MetaServerOrPath = Convert.ToString(theCurrentWcsfProject.Data.PDIR_ServerOrPath);
                    if (String.IsNullOrEmpty(projectInfo.Data.PRJ_Path))
                    {
                        // A missing project path is taken as the parent of the database folder;
                        // for example "D:\Work\P1\Data" gives "D:\Work\P1".
                        projectInfo.Data.PRJ_Path = new DirectoryInfo(theCurrentWcsfProject.Data.PDIR_ServerOrPath).Parent.FullName;
                    }
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Commit();
                }
                metaConnInfo = projectInfo.GetMetaConnection();

                // In viewer mode a relative meta path starting with "..\.." is pointed at the
                // folder of the opened user database.
                if (readOnlyMode && metaConnInfo.ServerOrPath.StartsWith(@"..\.."))
                {
                    metaConnInfo.ServerOrPath = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.ServerOrPath;

                    // If the stored meta file name is not in that folder, the first "*_Meta.db3"
                    // file found there is used instead; with none found the name stays as it is.
                    if (!File.Exists(Path.Combine(metaConnInfo.ServerOrPath, metaConnInfo.DatabaseName)))
                    {
                        DirectoryInfo projectDir = new DirectoryInfo(metaConnInfo.ServerOrPath);
                        List<FileInfo> metaFiles = projectDir.GetFiles("*_Meta.db3").ToList();

                        if (metaFiles.Count >= 1)
                        {
                            metaConnInfo.DatabaseName = metaFiles[0].Name;
                        }
                    }
                }
            }

            // Only file-based meta databases that fail to connect lead to the file prompt; server
            // databases and connections that open go on unchanged.
            if (ConnectionInfo.IsValid(metaConnInfo) && metaConnInfo.IsFileDatabase && 
                (new DataConnector(metaConnInfo).TryConnect(false, 5, false) !=  CheckStateType.OpenOk) )
            {
                using (OpenFileDialog findMetaFile = new OpenFileDialog())
                {
                    findMetaFile.Title = Translation.Msg(GetType().FullName, "msgCannotFindMeta", "Cannot find meta database. Choose an existing meta database from folder.");
                    findMetaFile.InitialDirectory = connectorForUserDatabase.InformationEx.ServerOrPath;
                    findMetaFile.DefaultExt = ".db3";               // Default file extension
                    findMetaFile.Filter = "VX Meta files (*.db3)|*_Meta*.db3";
                    findMetaFile.FilterIndex = 0;           // Default shown filter in the combo box.
                    // A chosen file is saved into the project row and the meta connection is
                    // rebuilt from it. If the dialog is cancelled, metaConnInfo stays as it was.
                    if (findMetaFile.ShowDialog() == DialogResult.OK)
                    {
                        projectInfo.Data.PRJ_MetaServerOrPath = Path.GetDirectoryName(findMetaFile.FileName);
                        projectInfo.Data.PRJ_MetaDatabase = Path.GetFileName(findMetaFile.FileName);
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Update(projectInfo, 1);
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Commit();
                        metaConnInfo = projectInfo.GetMetaConnection();
                    }
                };
            }

            /*** open the meta database for the current project ***/
            if (tempProjectPath != String.Empty)
            {
                // The synchronizer is made from the stored meta location before DataSource is
                // moved to the temp folder, and the meta database itself then opens from the temp
                // copy.
                TORLATIX.ValvaRia.Database.NasSynchronizer metaNasSynchronizer = TORLATIX.ValvaRia.Database.NasSynchronizer.Create(metaConnInfo, nasSyncActive);
                metaConnInfo.DataSource = tempProjectPath;
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.MetaDatabase = new TORLATIX.ValvaRia.Database.MetaDatabase(new DataConnector(new DataConnector(metaConnInfo), "WCMETA", true), false);
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.MetaDatabase.NasSync = metaNasSynchronizer;
            }

            // The meta schema update is skipped in viewer mode, like the user database update.
            if (!readOnlyMode)
            {
                CheckForUpdate.CheckForUpdateWCMETA(new DataConnector(metaConnInfo), this);

            }
            // Runs against the new user database before the WCProject is built from it.
            LOGIC.DataFixes.SetDefaultProjectJob.Run(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase);

            // The previous model stops raising InspectionChanged to this form and is released
            // before a new model takes its place.
            if (TORLATIX.ValvaRia.WCProject.CurrentProject != null)
            {
                ProjectModel pm = (TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel as ProjectModel);
                pm.InspectionChanged -= OnInspectionChanged;
                pm.Release();
            }

            // The WCProject is built from the shared system and user databases set above.
            theWCProject = TORLATIX.ValvaRia.WCProject.OpenUserDatabase(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase);
            // The grid page size defaults to 500 rows and asynchronous database calls stay on,
            // unless the settings say otherwise.
            int PageSize = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_GridPageSize", 500);
            ProjectModel.DoAvoidAsyncCalls = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool("DbAvoidAsyncCalls", false);
            theWCProject.ProjectModel = new ProjectModel(theWCProject, PageSize);
            (theWCProject.ProjectModel as ProjectModel).InspectionChanged += OnInspectionChanged;
            // The new model becomes the data provider for the object creator, so objects created
            // from here on belong to this project.
            TORLATIX.ValvaRia.Data.EFModelCreation.ObjectCreator.SetCurrentDataProvider(theWCProject.ProjectModel);
            UpdateInterlisKeyForScoring(theWCProject);

            // A project whose node shapes cannot be brought up to date is not opened.
            if (theWCProject == null || !EnsureNodeShapesUpdated(theWCProject))
            {
                this.tlbrModules.Enabled = true;
                this.tlbrModules.NavigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
                Cursor.Current = Cursors.Default;
                return false;
            }

            // NAS sync runs only when a synchronizer is attached and active (it synchronizes on
            // its own timer from here on).
            if (theWCProject.UserDatabase.NasSync != null && theWCProject.UserDatabase.NasSync.IsActive)
                theWCProject.UserDatabase.NasSync.Run();
            foreach (IDataMigration dataMigration in DatabaseUpdater.DataMigrationsList.Where(x => x.ShouldRun(new Version(usrVersionBeforeUpdate))))
            {
                dataMigration.Run(theWCProject.UserDatabase);
            }

            TemplateUnit.LoadUnits(theWCProject.CurrentTemplateNode.Id(), theWCProject.CurrentTemplateSection.Id(), theWCProject.ProjectUnit());

            // Stays disabled unless the work order block below picks a job variant.
            WorkOrderCurrentJob.Enabled = false;
            TORLATIX.Net.Net currentLicense = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense;
            // Job handling writes to the database, so it runs only on a writable user database and
            // only with the mobile app module licensed or a trial key.
            if (!IsDatabaseReadOnlyMode(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase))
            {
                if ((currentLicense.CheckModule(Modules.ValvaRia_MobileApp).Value == LicResult.On) || (currentLicense.KeyMode == LicMode.Trial))
                {
                    JOBVAR jobVar = null;
                    FillTemplatesAndCatalogsInJobs(theWCProject);
                    // The current variant is searched in four steps, each newest first by
                    // timestamp and skipping deleted and TVI jobs: a CURRENT variant of the
                    // default job, then any variant of the default job, then any CURRENT variant,
                    // then any variant.
                    jobVar = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.Where(t =>
                               t.JOB.JOB_IsDefault != null && t.JOB.JOB_IsDefault.Value == true &&
                               t.JV_Status == "CURRENT" && t.JV_Deleted == null && t.JOB.JOB_Deleted == null
                               && t.JOB.JOB_Type != "TVI").OrderByDescending(t => t.JV_TimeStamp).FirstOrDefault();

                    if (jobVar == null)
                    {
                        jobVar = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.Where(t =>
                            t.JOB.JOB_IsDefault != null && t.JOB.JOB_IsDefault.Value == true &&
                            t.JOB.JOB_Type != "TVI" && t.JOB.JOB_Deleted == null && t.JV_Deleted == null).OrderByDescending(t => t.JV_TimeStamp).FirstOrDefault();
                    }

                    if (jobVar == null)
                    {
                        jobVar = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.Where(t =>
                            t.JV_Status == "CURRENT" && t.JV_Deleted == null && t.JOB.JOB_Deleted == null
                            && t.JOB.JOB_Type != "TVI").OrderByDescending(t => t.JV_TimeStamp).FirstOrDefault();
                    }

                    if (jobVar == null)
                    {
                        jobVar = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.Where(t =>
                            t.JV_Deleted == null
                            && t.JOB.JOB_Deleted == null
                            && t.JOB.JOB_Type != "TVI").OrderByDescending(t => t.JV_TimeStamp).FirstOrDefault();
                    }

                    // With no usable variant at all, a placeholder job and one CURRENT variant are
                    // created so the work order module has something to show.
                    if (jobVar == null)
                    {
                        // create fake job because there is no job in DB
                        String jobName;
                        // The key is the translated "Job 1" text wrapped in dashes; an existing
                        // non-deleted job with that key is reused.
                        jobName = "-" + Translation.Txt(GetType().FullName, "WorkOrderModuleDefaultJob", "Job 1") + "-";
                        TORLATIX.ValvaRia.Data.EF.JOB fakeJob = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOB.Where(f => f.JOB_Type != "TVI" && f.JOB_Key == jobName).FirstOrDefault();
                        if (fakeJob != null)
                        {
                            // A deleted job with the key gets a new GUID key, which frees the name
                            // for the new job.
                            if (fakeJob.JOB_Deleted != null)
                            {
                                // deleted jobs will cause primary key conflicts, change name
                                fakeJob.JOB_Key = Guid.NewGuid().ToString();
                                fakeJob = null;
                            }
                        }
                        // A new job takes the project's current templates and default catalogs for
                        // sections, laterals and nodes; catalogs that do not exist are stored as
                        // null.
                        if (fakeJob == null)
                        {
                            fakeJob = ((ObjectContext)TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity).CreateObject<TORLATIX.ValvaRia.Data.EF.JOB>();
                            fakeJob.JOB_PK = Guid.NewGuid();
                            fakeJob.JOB_Type = "REH";
                            fakeJob.JOB_Key = jobName;
                            fakeJob.JOB_TimeStamp = DateTime.Now;
                            fakeJob.JOB_DefSectionTpl_REF = theWCProject.CurrentTemplateSection.Id();
                            fakeJob.JOB_DefSectionCat_REF = theWCProject.DefaultCatalogSection?.Id;

                            fakeJob.JOB_DefLateralTpl_REF = theWCProject.CurrentTemplateLateral.Id();
                            fakeJob.JOB_DefLateralCat_REF = theWCProject.DefaultCatalogLateral?.Id;

                            fakeJob.JOB_DefNodeTpl_REF = theWCProject.CurrentTemplateNode.Id();
                            fakeJob.JOB_DefNodeCat_REF = theWCProject.DefaultCatalogNode?.Id;
                            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOB.AddObject(fakeJob);
                        }
                        // The variant is tied to the placeholder job and saved together with a new
                        // job in one SaveChanges call.
                        jobVar = ((ObjectContext)TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity).CreateObject<TORLATIX.ValvaRia.Data.EF.JOBVAR>();
                        jobVar.JV_PK = Guid.NewGuid();
                        jobVar.JV_Job_FK = fakeJob.JOB_PK;
                        jobVar.JV_Type = "UKN";
                        jobVar.JV_Key = Translation.Txt(GetType().FullName, "WorkOrderModuleDefaultVariant", "Variant 1");
                        jobVar.JV_Status = "CURRENT";
                        jobVar.JV_TimeStamp = DateTime.Now;
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.AddObject(jobVar);
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SaveChanges();

                        // When a global meta database exists, work processes, work groups and
                        // their links are copied into the local meta database, as long as the
                        // project has one.
                        TORLATIX.ValvaRia.Database.MetaDatabase globalMetaDb = TORLATIX.ValvaRia.ValvaRiaCommon.Application.GlobalMeta();
                        if (globalMetaDb != null)
                        {
                        using (MetaSynchronizer metaLinker = new MetaSynchronizer())
                        {
                            if ((metaLinker.LocalMetaDatabase = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.MetaDatabase) != null)
                            {
                                metaLinker.GlobalMetaDatabase = globalMetaDb;

                                metaLinker.Synchronize<WORKPROC>(SynchronizeDirection.GlobalToLocal);
                                metaLinker.Synchronize<WORKGROUP>(SynchronizeDirection.GlobalToLocal);
                                metaLinker.Synchronize<WGWPX>(SynchronizeDirection.GlobalToLocal);
                            }
                        }

                            // Job work group links are seeded only when the table is empty, one
                            // per WGWPX row, each with sort order 1 and tied to the placeholder
                            // job.
                            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBGPX.Count() == 0)
                            {
                                foreach (WGWPX wx in TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.MetaDatabase.Entity.WGWPX)
                                {
                                    var newGpx = TORLATIX.ValvaRia.Data.EF.JOBGPX.CreateJOBGPX(Guid.NewGuid(), fakeJob.JOB_PK);
                                    newGpx.JGPX_WorkGroup = wx.WWX_WorkGroup;
                                    newGpx.JGPX_WorkProc = wx.WWX_WorkProc;
                                    newGpx.JGPX_WorkGroup_REF = wx.WWX_WorkGroup_REF;
                                    newGpx.JGPX_WorkProc_REF = wx.WWX_WorkProc_REF;
                                    newGpx.JGPX_SortOrder = 1;
                                    newGpx.JGPX_TimeStamp = DateTime.Now;
                                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBGPX.AddObject(newGpx);
                                }
                                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SaveChanges();
                            }
                        }
                    }
                    else
                    {
                        // A variant found by the fallback steps is marked CURRENT so the first
                        // step finds it on the next open.
                        if (jobVar.JV_Status != "CURRENT")
                        {
                            jobVar.JV_Status = "CURRENT";
                            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SaveChanges();
                        }
                    }
                    // With more than one live variant, one other variant without a date and
                    // without any job positions is deleted, along with its job when that job is
                    // not the current variant's job. At most one is removed per open.
                    if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.Where(t => t.JV_Deleted == null).Count() > 1)
                    {
                        var otherJobVar = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.Where(t => (t.JV_Deleted == null) &&
                         (t.JV_PK != jobVar.JV_PK) && (t.JV_Date == null)).FirstOrDefault();
                        if ((otherJobVar) != null)
                        {
                            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBPOS.Where(t => t.POS_JobVariant_FK == otherJobVar.JV_PK).Count() == 0)
                            {
                                if (otherJobVar.JOB.JOB_PK != jobVar.JOB.JOB_PK)
                                {
                                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOB.DeleteObject(otherJobVar.JOB);
                                }
                                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOBVAR.DeleteObject(otherJobVar);
                                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SaveChanges();
                            }
                        }
                    }
                    // The label shows job key, number and variant key, and its Tag keeps the
                    // JOBVAR for later use.
                    WorkOrderCurrentJob.Text = Translation.Txt(GetType().FullName, "UpdateCurrentWorkOrderJob2", "Work Order \"{0}\", Number {1}, Alternative \"{2}\"", jobVar.JOB.JOB_Key, jobVar.JOB.JOB_Number, jobVar.JV_Key);
                    WorkOrderCurrentJob.Tag = jobVar;
                    WorkOrderCurrentJob.Enabled = true;
                    if (tlbrManager.Ribbon.Tabs["WORKORDER"].UIElement != null)
                    {
                        tlbrManager.Ribbon.Tabs["WORKORDER"].UIElement.Enabled = true;
                    }
                    this.m_isWorkOrderModuleOn = true;
                }
            }

            // The flow direction default and the TVI job creation below both write, so they are
            // also skipped on a read-only database.
            if (!IsDatabaseReadOnlyMode(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase))
            {
                if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase != null)
                {
                    // Sections with no flow direction get 0 (unknown) as the default.
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SECTION.Where(t => t.OBJ_FlowDir == null).ToList().ForEach(t => t.OBJ_FlowDir = 0);
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SaveChanges(true);
                }

                // NOTE: only required because the operation has been done without TVI jobs up to version 2, due to performance considerations (where jobs are huge)
                if (!TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOB.Any(t => t.JOB_Type != "REH"))
                {

                    // create TV inspections:
                    var jobDefaultDbList = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOB.Where(X => X.JOB_IsDefault == true).ToList();

                    // Reached when no job exists or every job is REH. Each existing default flag
                    // is cleared so the new TVI job becomes the only default.
                    if (jobDefaultDbList.Any())
                    {
                        foreach (var item in jobDefaultDbList)
                        {
                            item.JOB_IsDefault = false;
                        }
                    }

                    JOB jobDefault = new JOB();
                    jobDefault.JOB_Type = "TVI";
                    jobDefault.JOB_Key = "Default";
                    jobDefault.JOB_IsDefault = true;
                    jobDefault.JOB_PK = Guid.NewGuid();
                    jobDefault.JOB_DefSectionTpl_REF = theWCProject.CurrentTemplateSection.Id();
                    // Each default catalog is the first catalog of the matching object type
                    // assigned to the current template, or Guid.Empty when there is none.
                    jobDefault.JOB_DefSectionCat_REF = theWCProject.CurrentTemplateSection.AssignedCatalogs.FirstOrDefault(t => t.ObjectType == "SEC")?.Id ?? Guid.Empty;

                    jobDefault.JOB_DefLateralTpl_REF = theWCProject.CurrentTemplateLateral.Id();
                    jobDefault.JOB_DefLateralCat_REF = theWCProject.CurrentTemplateLateral.AssignedCatalogs.FirstOrDefault(t => t.ObjectType == "LAT")?.Id ?? Guid.Empty;

                    jobDefault.JOB_DefNodeTpl_REF = theWCProject.CurrentTemplateNode.Id();
                    jobDefault.JOB_DefNodeCat_REF = theWCProject.CurrentTemplateNode.AssignedCatalogs.FirstOrDefault(t => t.ObjectType == "NOD")?.Id ?? Guid.Empty;
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.JOB.AddObject(jobDefault);
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SaveChanges();

                    defaultJob = jobDefault;
                    // Treated as a new project from here on: missing inspections are not filled,
                    // section colours are reset and the job wizard opens for this job.
                    isNew = true;
                }

                // Runs only on a writable user database, together with the job setup above.
                CopyReportTemplates(theWCProject);
            }

            // Stores the project's country as the last country used.
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetCommon("LastCountryUsed", ConfigControl.Value, new object[] { theWCProject.ThisProject.PRJ_Country });

            this.ResetTabDocumentTitles();
            if ((openSuccess) || (TORLATIX.ValvaRia.WCProject.CurrentProject != null && !TORLATIX.ValvaRia.WCProject.CurrentProject.Equals(theWCProject)))
            {
                // The shared environment gets the databases as held by the WCProject, which then
                // becomes the current project.
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase = theWCProject.SystemDatabase;
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase = theWCProject.UserDatabase;
                theWCProject.SetCurrent();
                this.m_LastOpenProjectId = theWCProject.ThisProject.PRJ_PK;

                // New projects and viewer mode skip the inspection fix-ups, since they write to
                // the database.
                if (!isNew && !Super.ViewerMode)
                {
                    UpdateNodeInspections(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity);

                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity.SaveChanges();

                    List<Guid> sectionPks = null;
                    List<Guid> nodePks = null;

                    LOGIC.GenericProgressBarDialogHandler progParamsFillMissingInspections = new LOGIC.GenericProgressBarDialogHandler();
                    progParamsFillMissingInspections.Text = Translation.Txt(GetType().FullName, "FillingMissingInspectionsProgress", "Filling missing inspections");
                    progParamsFillMissingInspections.Title = Translation.Txt(GetType().FullName, "MigratingDatabaseTitle", "Migrating database");

                    // Both lists are filled here, and the progress dialog opens only when at least
                    // one section or node has no inspection.
                    FillMissingInspections.GetObjectsWithoutInspections(out sectionPks, out nodePks);

                    if (sectionPks.Any() || nodePks.Any())
                    {
                        using (var formProgressbar = new ProgressBarDialog(progParamsFillMissingInspections))
                        {
                            progParamsFillMissingInspections.ProcessToPerform = delegate
                            {
                                // The work runs inside the progress dialog, with progress sent
                                // through the thread-safe setter; the dialog is shown modally
                                // until it ends.
                                FillMissingInspections.AddMissingInspections(prog => formProgressbar.SetProgressThreadSafe(prog), theWCProject.ObjectCreator, sectionPks, nodePks);
                            };
                            formProgressbar.ShowDialog(this);
                        };
                    }
                }
                
                // A newly set up project gets the default section colour settings back.
                if (isNew)
                {
                    ColorListItemSettingsDialog.RestoreSectionColorSettingsNewProject();
                }

                // Functions are enabled before the project-open message is spread, so receivers
                // see an enabled form.
                this.EnableFunctions(true);
                Messaging.SpreadMessage(this, Messages.MSG_ProjectOpen, new object[] { theWCProject.ThisProject });

                if (!Super.ViewerMode)
                {
                    // The project file is created in the project folder only when missing, and
                    // never in viewer mode.
                    if (!File.Exists(Path.Combine(theWCProject.ThisProject.PRJ_Path, "project.vx")))
                    {
                        theWCProject.CreateProjectFile();
                    }
                    theWCProject.DefaultAutoNaming();
                }
            }

            // The project tab title becomes the current project's key.
            if (TORLATIX.ValvaRia.WCProject.CurrentProject != null)
            {
                tabDocument.Tabs["PROJECT"].Text = TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject.PRJ_Key;
            }
            this.SetWelcomeTabVisibility(true);

            // Every document tab is made visible while the welcome tab is shown.
            foreach (var tab in tabDocument.Tabs)
            {
                tab.Visible = true;
            }

            // A new project goes to the last tab; otherwise the section editor opens, after the
            // viewer startup filter in viewer mode.
            if (isNew)
            {
                this.tabDocument.PerformAction(UltraTabControlAction.LastTab);
            }
            else
            {
                if (Super.ViewerMode)
                {
                    ((LOGIC.Filter.VxFilter)TORLATIX.ValvaRia.Database.Filter.VxFilterProvider.VxFilter).SetViewerStartupFilter();
                }
                this.RunFunction_SectionEditor();
            }
            this.SetWelcomeTabVisibility(false);

            // The toolbar and cursor come back only after the tabs are set up, while the document
            // center tool is enabled here.
            this.tlbrModules.Enabled = true;
            tlbrManager.Tools["REPORT_DOCCENTER"].SharedProps.Enabled = true;
            Cursor.Current = Cursors.Default;

            // The loading box stays up while plugins run and media renaming starts.
            LoadingBoxGateway.Show(this);

            // Plugins for the project-open stage receive the databases, project key and data root
            // of the project just opened.
            TORLATIX.ValvaRia.Plugin.PluginRunner.RunPlugins(
                new TORLATIX.ValvaRia.Plugin.PluginContext(new TORLATIX.ValvaRia.Plugin.PluginModelOpenProject() { CurrentUserDatabase = theWCProject.UserDatabase, SystemDatabase = theWCProject.SystemDatabase, CurrentProjectId = theWCProject.ThisProject.PRJ_PK, DataRoot = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot }, TORLATIX.ValvaRia.Plugin.PluginExecutionType.OnProjectOpen));

            // The live media renaming service starts only when the setting is on, and the default
            // is off.
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool("MediaRenaming_AutoExecute", false))
            {
                TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.MediaRenamingFacade.StartLiveRenamingService();
            }

            LoadingBoxGateway.Close(false);

            // Show job dialog after loading plugins (to show tvi in special cases, if not, it will be hidden again)
            if (isNew)
            {
                // Without a TVI job made during this open, the first job in the database is given
                // to the wizard.
                if (defaultJob == null)
                {
                    defaultJob = theWCProject.UserDatabase.Entity.JOB.FirstOrDefault();
                }
                // Grids and the model's job list are refreshed after the wizard closes, whatever
                // the dialog result.
                using (JobWizard jobWiz = new JobWizard(defaultJob, true))
                {
                    jobWiz.ShowDialog(this);
                    Messaging.SpreadMessage(this, Messages.MSG_JobVasSaved, new object[] { defaultJob });
                    FormBase.RefreshDataGridsOnCurrentForm();
                    (theWCProject.ProjectModel as ProjectModel).RefreshJobs();
                }
            }
            else if (!Super.ViewerMode)
            {
                // Existing projects outside viewer mode close the loading box before the license
                // check.
                LoadingBoxGateway.Close(true);
                TORLATIX.ValvaRia.WCProject.CurrentProject.CheckLicense(true);
            }

            // An error in the participant check is logged and does not stop the open.
            try
            {
                CheckParticipants();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex,
                    "Error encountered during trying to check/assign default contractor");
            }

            // The version admin values (VERADM: value, default and old value per database) are
            // another version's schema; here the USRVER/SYSVER rows carry only the versions the
            // database updater writes, so nothing is reset on open.

            LOGIC.OnOpenProjectValidation.ProjectSettingsValidator.Validate(this);

            // Registers standard-specific logic using the name of the default section catalog, or
            // null when there is none.
            TORLATIX.ValvaRia.Helpers.StandardSpecificLogic.Register(TORLATIX.ValvaRia.WCProject.CurrentProject.DefaultCatalogSection?.Catalog.Name, TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase);

            // Reaching here means the project is open and set as current, so the method returns
            // true.
            return true;
        }
    }
}
