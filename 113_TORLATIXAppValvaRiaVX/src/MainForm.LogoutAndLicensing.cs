/*
 * Signs the user in and out of the system database, applies the license state to the ribbon and
 * status bar, and fills the project list. Login_WCSYS first probes the system database through a
 * separate, short-lived connector to decide on read-only mode. It then installs the connector and
 * a SystemDatabase wrapper in the shared TORLATIXCommon.Application.Environment, loads
 * configuration and checks the credentials. On success, UpdateWCSYSTYPE may swap that shared
 * SystemDatabase after syncing TYPE rows from an XML template. Logout disposes and clears the
 * shared database, after which ShowProjects leaves the list unchanged. Methods that touch the UI
 * re-invoke themselves on the form's thread when called from another thread.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.DataImport;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbonbar;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using static TORLATIX.Core.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.WindowsFormsIntegration;
using TORLATIX.Core.UI.WindowsFormsIntegration.WPF.ColorManager;
using TORLATIX.Core.Utilities;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.ASCRecognizor.LOGIC.Vvb;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.UI;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabControl.StyleProvider;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Clipboard = System.Windows.Forms.Clipboard;
using MessageBox = System.Windows.Forms.MessageBox;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Object;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;
using Infragistics.Win.Misc;
using TORLATIX.Core.Logs;
using TORLATIX.App.ValvaRia.VX.LOGIC.BaseData.Manholes;
using TORLATIX.Core.Events;
using Infragistics.Win.UltraWinExplorerBar;


namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, IMainForm
    {
        #region Login/Logout

        /// <summary>
        /// Login to ValvaRia if username/password was correct
        /// </summary>
        /// <param name="dataCon"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public bool Login_WCSYS(string connectionName, DataConnector dataCon, string username, string password)
        {
            // Check der Zugangsdaten im SQL-Server
            bool loginSuccessfull = false;

            // Only a warning: login goes on with the ORACLE connector even when the setting is
            // missing.
            if (dataCon.InformationEx.DatabaseType == DatabaseType.ORACLE &&
                TORLATIX.Core.AppSettings.GetCustomSettings("oracle.dataaccess.client") == null)
            {
                VXMessageBox.Show(Core.Translation.Msg(
                    "TORLATIX.App.ValvaRia.VX.MainForm", "NoOracleSettings",
                    "The configuration of this program is not prepared for ORACLE data access!"),
                Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            }

            // Probe connector used only to read PROJDIR below; it is closed and disposed before
            // the shared environment is set up.
            DataConnector wcsysConnector = null;
            // Captured before dataCon can be replaced, so every connector built below copies the
            // settings of the connection the caller passed in.
            ConnectionInfo wcsysConnectorInformationEx = dataCon.InformationEx;

            bool readOnly = false;
            bool failedConnection = false;

            // ViewerMode Check
            #region ViewerMode Check

            readOnly = CheckViewerMode(dataCon);
            // In viewer mode the probe is skipped entirely. The caller's connector is swapped for
            // one whose data source is m_ViewerTempDir, keeping the original database name,
            // credentials and options.
            if (readOnly)
            {
                TORLATIX.Core.Core.Application.ReadOnlyMode = true;
                dataCon =
                    new DataConnector(wcsysConnectorInformationEx.DatabaseType,
                         m_ViewerTempDir.FullName,
                         wcsysConnectorInformationEx.DatabaseName,
                         wcsysConnectorInformationEx.UserName,
                         wcsysConnectorInformationEx.Password,
                         wcsysConnectorInformationEx.IntegratedSecurity,
                         wcsysConnectorInformationEx.Encrypted,
                         wcsysConnectorInformationEx.Options);
            }
            else
            {
                // The incoming connector is closed during the probe and reopened further down only
                // if read-only mode is not chosen.
                if (dataCon.State == ConnectionState.Open)
                    dataCon.Close();

                // For SQLCE the probe is built without the stored options, while other types keep
                // them; a SQLCE READONLY option is added only later, if needed.
                if (wcsysConnectorInformationEx.DatabaseType == DatabaseType.SQLCE)
                {
                    wcsysConnector = new DataConnector(wcsysConnectorInformationEx.DatabaseType,
                        wcsysConnectorInformationEx.DataSource,
                        wcsysConnectorInformationEx.DatabaseName,
                        wcsysConnectorInformationEx.UserName,
                        wcsysConnectorInformationEx.Password,
                        wcsysConnectorInformationEx.IntegratedSecurity,
                        wcsysConnectorInformationEx.Encrypted,
                        options: null
                    );

                }
                else
                {
                    wcsysConnector = new DataConnector(wcsysConnectorInformationEx.DatabaseType,
                        wcsysConnectorInformationEx.DataSource,
                        wcsysConnectorInformationEx.DatabaseName,
                        wcsysConnectorInformationEx.UserName,
                        wcsysConnectorInformationEx.Password,
                        wcsysConnectorInformationEx.IntegratedSecurity,
                        wcsysConnectorInformationEx.Encrypted,
                        wcsysConnectorInformationEx.Options
                    );
                }

                IDbConnection wcsysConnection = wcsysConnector.Connection;
                if (wcsysConnection.State != ConnectionState.Open)
                {
                    // If the probe cannot open, login fails with false before anything is written
                    // to the shared environment.
                    try
                    {
                        wcsysConnection.Open();
                    }
                    catch (Exception ex)
                    {
                        _logger.Exception(ex, "Connection can not be opened");


                        wcsysConnection = null;
                        wcsysConnector.Dispose();
                        wcsysConnector = null;
                        return false;
                    }
                }

                IDbCommand cmd = null;
                cmd = wcsysConnection.CreateCommand();
                // One row per database type used by registered projects, each with the greatest
                // path string among that type's rows.
                cmd.CommandText = "SELECT \"PDIR_DatabaseType\", MAX(\"PDIR_ServerOrPath\") AS FirstDBPath FROM \"PROJDIR\" GROUP BY \"PDIR_DatabaseType\"";

                IDataReader dr = null;
                // A failed query is only logged; dr stays null, the check below is skipped and
                // readOnly stays false.
                try
                {
                    dr = cmd.ExecuteReader();
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                    clsLogging.WriteException(TORLATIX.Core.clsCore.enmClassTypes.clsClassForm, "TORLATIX.App.ValvaRia.VX.MainForm", "", "Login_WCSYS", ex);
                }

                // Read-only is chosen only when the first row returned is SQLCE and its path is
                // relative and is the only row. Relative means no colon as its second character,
                // no leading UNC backslashes and no "://". Example: a lone ("SQLCE", "Data\proj")
                // gives true. ("SQLCE", "C:\proj") gives false, and so does any second row.
                if (dr != null && dr.Read())
                    if (dr.GetString(0) == "SQLCE")
                    {
                        string serverOrPath = dr.GetString(1);
                        if (serverOrPath.Substring(1, 1) != ":" && !serverOrPath.StartsWith(@"\\") && !serverOrPath.Contains("://"))
                            if (!dr.Read())
                                readOnly = true;
                    }


                dr?.Close();
                dr?.Dispose();
                dr = null;

                cmd.Dispose();
                cmd = null;
                // Overwrites ReadOnlyMode with the probe's result for the non-viewer path.
                Core.Core.Application.ReadOnlyMode = readOnly;
                wcsysConnector.Close();
                wcsysConnector.Dispose();
                wcsysConnector = null;

                // If the open fails, only SQLCE sets failedConnection; for other types the error
                // is swallowed and login continues with that connector.
                if (!readOnly)
                {
                    if (dataCon.State != ConnectionState.Open)
                    {
                        try
                        {
                            dataCon.Open();
                        }
                        catch
                        {
                            if (wcsysConnectorInformationEx.DatabaseType == DatabaseType.SQLCE)
                                failedConnection = true;
                        }
                    }
                }
                // For SQLCE, read-only mode or a failed open both rebuild the connector from the
                // original settings with the "READONLY" option.
                if ((readOnly || failedConnection) &&
                          wcsysConnectorInformationEx.DatabaseType == DatabaseType.SQLCE)
                {
                    dataCon = new DataConnector(wcsysConnectorInformationEx.DatabaseType,
                        wcsysConnectorInformationEx.DataSource,
                        wcsysConnectorInformationEx.DatabaseName,
                        wcsysConnectorInformationEx.UserName,
                        wcsysConnectorInformationEx.Password,
                        wcsysConnectorInformationEx.IntegratedSecurity,
                        wcsysConnectorInformationEx.Encrypted,
                        options: "READONLY"
                    );
                }
            }
            #endregion ViewerMode Check

            DateTime? updateDateTime = null;
            string updateVersion = null;

            // The update check runs only on a writable, successfully opened connection.
            if (!readOnly && !failedConnection)
            {
                CheckForUpdate.CheckForUpdateWCSYS(dataCon, this);
            }

            // The connector, a SystemDatabase over a "WCSYS" connector derived from it, its
            // OnError/OnDeleted handlers and GlobalConfig are kept as one set. UpdateWCSYSTYPE and
            // Logout replace or clear all of them together.
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector = dataCon;
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase =
              new SystemDatabase(new DataConnector(dataCon, "WCSYS", true), false);

            if (updateDateTime != null)
            {
                // WCSYS Versionierung aktualisieren
                SYSVER sysver = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.SYSVER.FirstOrDefault();
                sysver.VER_Date = updateDateTime;
                if (!string.IsNullOrEmpty(updateVersion))
                    sysver.VER_Version = updateVersion;
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
            }

            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.OnError += OnDatabaseError;
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.OnDeleted += OnDatabaseDeleted;
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.GlobalConfig = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase;

            // A configuration load error is reported through GenerateError and login continues.
            try
            {
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Load();
            }
            catch (Exception ex)
            {
                TORLATIX.ValvaRia.ValvaRiaLib.GenerateError("ProgramConfig", "Load", 1, ex);
            }

            // register program
            if (!failedConnection)
            {
                // Registration is skipped after a failed SQLCE open, when only the read-only
                // fallback connector is in use.
                TORLATIX.ValvaRia.Database.TORLATIXCommon.RegisterProgram("ValvaRiaVX.exe", 1);
            }

            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetOnce("[Workstation]", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.WorkstationID.ToString(), TORLATIX.Core.ConfigControl.CTRL_PLAINTEXT, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.WorkstationName);

            User userFound = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindUserByKey(username);

            // Both a user row found by key and a password accepted by Login are needed. On failure
            // the method returns false, but the shared database installed above stays in place.
            if (userFound.Data != null && TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Login(
                userFound, password))
            {
                loginSuccessfull = true;

                // The caption becomes the application title followed by the user key in brackets,
                // e.g. key ADMIN gives Title + " [ADMIN]".
                LoggedUserName = userFound.Data.USER_Key;
                Text = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title + " [" + LoggedUserName + "]";

                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.clsMsg,
                     TORLATIX.Core.clsCore.enmClassTypes.clsClassForm, "MainForm", "Login_WCSYS", "User Logged in: " + Text);

                // system wide configuration - file names, last used zones, workstation-based things, last login user etc.
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.UserID = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.PrimaryKey;

                // These writes follow the UserID assignment above and are persisted together by
                // SaveConfiguration.
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetLogin("LoginTime", TORLATIX.Core.ConfigControl.CTRL_WCSHIFT, DateTime.Now);
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetColor("Blue", TORLATIX.Core.ConfigControl.CTRL_COLOR_STANDARD, 111);
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetColor("Blue", TORLATIX.Core.ConfigControl.CTRL_COLOR_TABLE, 333);
                SaveConfiguration();

                TORLATIX.Core.ProgressNotification.ProgressSimple(this, 102,
                       TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "Login_UserReady", "{0} ready. User \"{1}\" successfully logged in.", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title,
                       TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserName));

                // The tooltip is ServerOrPath and Service joined by a backslash, e.g. "SRV" and
                // "SQL1" give "SRV\SQL1".
                barStatus.Panels["WCSYS"].ToolTipText =
                    $"{TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.ServerOrPath}\\{TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Service}";

                // Servername ermitteln
                #region Servername

                switch (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.GetDatabaseType())
                {
                    // File-based databases show "local\" plus the database name instead of a
                    // server path.
                    case DatabaseType.SQLCE:
                    case DatabaseType.SQLite:
                        barStatus.Panels["WCSYS"].Text = string.Format("local\\{0}", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseName);
                        break;

                    default:
                        // The tooltip plus the database name, with doubled backslashes collapsed.
                        // Example: ServerOrPath "SRV" and an empty Service give tooltip "SRV\",
                        // and "SRV\\DB" becomes "SRV\DB".
                        barStatus.Panels["WCSYS"].Text =
                            $"{barStatus.Panels["WCSYS"].ToolTipText}\\{TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseName}"
                                .Replace(@"\\", @"\");
                        break;

                    #endregion Servername
                }

                // This may replace the shared SystemDatabase, so the SET_LOGIN_USER broadcast that
                // follows sees the final instance.
                UpdateWCSYSTYPE(connectionName);

                Core.Messaging.SpreadMessage(this, Core.Messages.SET_LOGIN_USER, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser);
            }
            return loginSuccessfull;
        }




        /// <summary>
        /// Syncs the TYPE table with the WCSYS_TYPE.xml template at most once per connection name.
        /// It is skipped in viewer mode and when the connection string contains "amazonaws". Rows
        /// are matched by the key "[Name].[Code]", not by primary key.
        /// </summary>
        private void UpdateWCSYSTYPE(string connectionName)
        {
            if (Super.ViewerMode)
                return;

            var environment = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment;
            var sysDb = environment.SystemDatabase;
            if (sysDb.Connector.InformationEx.ConnectionString.ToLower().Contains("amazonaws"))
                return;

            string serverTypeFilename = Path.Combine(environment.DataRoot, "Common", "Templates", "WCSYS_TYPE.xml");
            if (File.Exists(serverTypeFilename))
            {
                var dbTypes = global::ValvaRia.Core.Models.WCSYS_TYPE.TypeContext.LoadFromXml(serverTypeFilename);
                if (dbTypes != null && !dbTypes.UpdatedLocalWCSYS.Contains(connectionName) && dbTypes.Types.Count > 0)
                {
                    bool updated = false;
                    // ToArray loads the three columns first, so the key strings are formatted in
                    // memory rather than inside the database query.
                    var existingTypes = sysDb.Entity.TYPE.Select(t => new
                    {
                        t.TYP_PK,
                        t.TYP_Name,
                        t.TYP_Code
                    }).ToArray().Select(t => new
                    {
                        t.TYP_PK,
                        ref_TYP_PK = $"[{t.TYP_Name}].[{t.TYP_Code}]"
                    })
                    .ToList();
                    var newTypes = dbTypes.Types.Select(t => new
                    {
                        t.TYP_PK,
                        ref_TYP_PK = $"[{t.TYP_Name}].[{t.TYP_Code}]",
                        TypeDTO = t
                    }).ToList();
                    // Deletes database types whose key is absent from the template, so a type
                    // whose name or code changed is deleted here and re-added below.
                    var deletePks = existingTypes.Where(t => !newTypes.Any(x => x.ref_TYP_PK == t.ref_TYP_PK)).Select(t => t.TYP_PK).ToList(); ;
                    if (deletePks.Count > 0)
                    {
                        sysDb.Entity.TYPE.Where(t => deletePks.Contains(t.TYP_PK)).ToArray()
                            .ForEach(t => { sysDb.Entity.TYPE.DeleteObject(t); });
                        updated=true;
                    }

                    // Template types whose key is absent from the database are added with the
                    // template's own TYP_PK. Example: database [Pipe].[P1] and template
                    // [Pipe].[P1] plus [Shaft].[S1] give one add and no delete.
                    var addTypes = newTypes.Where(t => !existingTypes.Any(x => x.ref_TYP_PK == t.ref_TYP_PK)).ToList();
                    if (addTypes.Count > 0)
                    {
                        foreach (var add in addTypes)
                        {
                            var typ = new TYPE
                            {
                                TYP_PK = add.TypeDTO.TYP_PK,
                                TYP_Name = add.TypeDTO.TYP_Name,
                                TYP_Code = add.TypeDTO.TYP_Code,
                                TYP_Description = add.TypeDTO.TYP_Description,
                                TYP_UsedAt = add.TypeDTO.TYP_UsedAt,
                                TYP_IsSystem = add.TypeDTO.TYP_IsSystem,
                                TYP_Color = add.TypeDTO.TYP_Color,
                                TYP_Icon_ID = add.TypeDTO.TYP_Icon_ID,
                                TYP_SortOrder = add.TypeDTO.TYP_SortOrder
                            };
                            sysDb.Entity.TYPE.AddObject(typ);
                        }
                        updated = true;
                    }

                    if (updated)
                    {
                        // After saving, the SystemDatabase is disposed and rebuilt, with its
                        // handlers and GlobalConfig wired again as in Login_WCSYS.
                        sysDb.Entity.SaveChanges();
                        sysDb.Dispose();
                        environment.SystemDatabase = new TORLATIX.ValvaRia.Database.SystemDatabase(new DataConnector(environment.SystemConnector, "WCSYS", true), false);
                        environment.SystemDatabase.OnError += OnDatabaseError;
                        environment.SystemDatabase.OnDeleted += OnDatabaseDeleted;
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.GlobalConfig = environment.SystemDatabase;
                    }

                    // The connection name is recorded even when nothing changed, so later logins
                    // with that name skip the sync.
                    dbTypes.UpdatedLocalWCSYS.Add(connectionName);
                    // The template file is deleted and rewritten with the updated list of
                    // connection names.
                    File.Delete(serverTypeFilename);
                    dbTypes.SaveXml(serverTypeFilename);
                }

            }
        }
        /// <summary>
        /// The form is disabled with a wait cursor during teardown and re-enabled at the end on
        /// both paths. Projects and child windows are closed before Application.Logout, and the
        /// shared database is disposed only afterwards.
        /// </summary>
        public void Logout()
        {
            Cursor.Current = Cursors.WaitCursor;
            Enabled = false;

            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser == null)
            {
                // switch back to "not logged in" mode
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.UPDATE_NOT_ALLOWED_LOGIN_STATES);
            }
            else
            {
                // close projects
                if (TORLATIX.ValvaRia.WCProject.CurrentProject != null)
                    RunFunction_ProjectClose(false);

                // Hauptfenster und Tabs
                SetWelcomeTabVisibility(true);
                // Every document tab except WELCOME is hidden rather than removed.
                foreach (UltraTab tab in tabDocument.Tabs)
                {
                    if (tab.Key != "WELCOME")
                        tab.Visible = false;
                }
                tabDocument.Refresh();

                // clear system project area (and remove system project if necessary)
                TORLATIX.ValvaRia.WCProject.CurrentProject?.Close();
                tlbrProjectGroups.Clear();


                // reset caption/docwindows
                ResetTabDocumentTitles();
                // Each MDI child is closed and disposed, and the document counter restarts at 1.
                foreach (Form f in MdiChildren)
                {
                    f.Close();
                    f.Dispose();
                }
                m_docNumber = 1;

                // clear up
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Logout();

                // A failure while resetting the title is only logged, so teardown still reaches
                // the database disposal below.
                try
                {
                    ChangeWindowTitleToNotLoggedIn();
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                }

                // SystemDatabase and GlobalConfig hold the same instance set at login, so both
                // references are cleared after disposal.
                if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase != null)
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Dispose();
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase = null;
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.GlobalConfig = null;

                // switch back to "not logged in" mode
                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.UPDATE_NOT_ALLOWED_LOGIN_STATES);
            }

            // Runs on both paths, including when no user was logged in.
            tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
            tlbrModules.Refresh();
            Refresh();
            UpdateButtonStates();
            Cursor.Current = Cursors.Default;
            Enabled = true;
        }

        #endregion Login/Logout

        /// <summary>
        /// Thread marshalling depends on tlbrModules.InvokeRequired. When no system database is
        /// installed, the method returns after the first progress message and leaves the project
        /// list unchanged.
        /// </summary>
        public void ShowProjects()
        {
            if (tlbrModules.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ShowProjects));
                return;
            }

            TORLATIX.Core.ProgressNotification.ProgressSimple(this, 1,
                TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ShowProject_UpdatingList", "Updating list of available projects"));
            tlbrModules.Refresh();
            Refresh();

            // Saveguard - no database available
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase == null)
                return;

            List<PROJDIR> activeProjects = GetActiveProjectsList();

            // The list is built for the current user's UserName, which requires a logged-in user.
            tlbrProjectGroups.SetupProjectList(activeProjects, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserName);

            tlbrModules.Refresh();

            TORLATIX.Core.ProgressNotification.ProgressSimple(this, 1,
                TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ShowProject_ListUpdated", "List of available projects has been updated"));

        }

        /// <summary>
        /// Projects visible to the current user, most recently used first, leaving out any whose
        /// PDIR_Status has bit 65536 set.
        /// </summary>
        private List<PROJDIR> GetActiveProjectsList()
        {
            return TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.PROJDIRSByUser(
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, string.Empty, "T0.PDIR_LastUsed DESC").Where(item => !TORLATIX.Core.CoreLib
                        .BitMaskTest(item.PDIR_Status, 65536)).ToList();
        }

        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public WorkOrderJobModel WorkOrderCurrentJob => m_WorkOrderCurrentJob ?? (m_WorkOrderCurrentJob = new WorkOrderJobModel());

        /// <summary>
        /// Returns the live progress bar of the "PROGRESS" status panel, so callers change the
        /// panel directly.
        /// </summary>
        public ProgressBarInfo Progressbar
        {
            get
            {
                return barStatus.Panels["PROGRESS"].ProgressBarInfo;
            }
        }

        /// <summary>
        /// Disables every ribbon control first, then enables a subset according to the license.
        /// </summary>
        private void ApplyLicensingToInterface()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(ApplyLicensingToInterface));
                return;
            }

            // General
            DisableRibbonBar(); // first disable all

            // viewer mode
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode != TORLATIX.Net.Enums.LicMode.Valid)
            {
                // Any key mode other than Valid gives the viewer-mode ribbon and marks the license
                // invalid.
                EnableRibbonBarViewerMode();
                TORLATIX.Core.Core.Application.LicenseIsValid = false;
            }
            else // license not invalid
            {
                EnableRibbonBarByFeatureList();
                // A licensed key still marks the license invalid when Net.VXKeyMode reports
                // InvalidExpired. That check uses a different source from the one above.
                TORLATIX.Core.Core.Application.LicenseIsValid = (Net.Net.VXKeyMode != TORLATIX.Net.Enums.LicMode.InvalidExpired);
            }

            UpdateButtonStates();
            UpdateIcon();

            // The web group is hidden whatever the license state.
            tlbrModules.Groups[VALVARIA_WEB].Visible = false;
        }

        /// <summary>
        /// Builds the "LICENSE" panel text. With a key host it shows "#", an optional "DEMO-",
        /// VXKeyId, "/" and the host, e.g. demo, id 42 and host H give "#DEMO-42/H". A trial
        /// without a host shows "#TRIAL" with no demo marker. Otherwise it shows the prefix and
        /// KeyId.
        /// </summary>
        private void UpdateStatusBarLicensePanel()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(UpdateStatusBarLicensePanel));
                return;
            }

            string prefix = "#";

            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.IsDemo)
            {
                prefix += "DEMO-";
            }

            if (!TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyHost.Equals(string.Empty))
            {
                barStatus.Panels["LICENSE"].Text = prefix + Net.Net.VXKeyId + "/" + TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyHost;
            }
            else if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.TrialLicense)
            {
                barStatus.Panels["LICENSE"].Text = "#TRIAL";
            }
            else
            {
                barStatus.Panels["LICENSE"].Text = prefix + TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyId;
            }
        }

        /// <summary>
        /// Returns the first MDI child of type Document, or of a direct subclass, whose DocumentID
        /// equals the argument exactly. Deeper subclasses are not matched. It returns null when
        /// nothing matches or the loop throws.
        /// </summary>
        private Document FindDocument(String documentID)
        {
            try
            {
                foreach (Form childForm in this.MdiChildren)
                {
                    if (childForm.GetType() == typeof(Document) || childForm.GetType().BaseType == typeof(Document))
                    {
                        Document doc = (Document)childForm;
                        if (doc.DocumentID == documentID)
                        {
                            return doc;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                _logger.Exception(exc, "Error during document search");

                return null;
            }

            return null;
        }
    }
}
