/*
 * Opens projects in the main form from a project key, a database file (chosen in a dialog or
 * passed in) or a WCFile, and keeps the inclination controls in step with the active form.
 * RunFunction_OpenDatabaseFile gets and checks a file path, shows the loading box and swaps a
 * _META file for its main file. It then hands the path to RunFunction_OpenProject, which picks the
 * SQL CE, Access v8 or SQLite opener by extension, or falls back to ValvaRia_OpenProject by key.
 * ValvaRia_OpenProjectFromWCFile prefers a registered project with the file's key and otherwise
 * searches a DB folder beside the file, then selects an object by key. ValvaRia_OpenProject wraps
 * the actual open with error reporting and then starts the enterprise background jobs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using Application = System.Windows.Forms.Application;
using Cursors = System.Windows.Forms.Cursors;
using Directory = System.IO.Directory;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm: Form, IMainForm
    {
        // The fields, constants and IsInclinationAvailable this part uses are declared in
        // MainForm.cs, MainForm.Initialization.cs and MainForm.RibbonEnabling.cs.


        private void OnInspectionChanged(object sender, Guid e)
        {
            // Only a form whose model is a SectionModel triggers a refresh; other active forms
            // leave the inclination controls unchanged.
            if (FormBase.ActiveForm?.Model is SectionModel)
            {
                UpdateInclinationButtons();
            }
        }

        private void UpdateInclinationButtons()
        {
            // The module entry and the INCLINATION_DATA toolbar tool both take this one flag, so
            // they cannot disagree.
            var visible = IsInclinationAvailable;

            Dictionary<string, bool> inclination =
                new Dictionary<string, bool>
                    {{VALVARIA_INCLINATION, visible}};

            this.SetModulesEnableAttribute(inclination);

            this.tlbrManager.Tools["INCLINATION_DATA"].SharedProps.Enabled = visible;
        }

        public void ValvaRia_RemoveNonExistingProject(PROJDIR wcProject)
        {
            // The loading box is closed first so the question is not hidden behind it.
            LoadingBoxGateway.Close(false);
            var result =
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRia_RemoveNonExistingProject","Project does not exist anymore. Do you want to remove the entry ?"),
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Any answer other than Yes keeps the registry entry.
            if (result != DialogResult.Yes)
            {
                return;
            }

            DeleteProjectFromWCSYS(wcProject);
            // The toolbar entry is removed only when the system database reports the delete as
            // executed, so the list and the registry stay in step.
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.CurrentState.Executed)
            {
                tlbrProjectGroups.RemoveProjectById(wcProject.PDIR_PK.ToString());
                tlbrModules.Refresh();
            }
        }

        /// <summary>
        /// Looks up the project dir by key and builds a connector from its stored connection
        /// settings. It returns true only when the database opens and the PRJ_Path it holds names
        /// an existing directory. Any exception along the way, including a failed open or a query
        /// that returns no row, is logged and turned into false.
        /// </summary>
        private bool IsProjectPathAndConnectionValid(Guid projectPK)
        {
            var projectdir = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(projectPK);
            var con = projectdir.GetConnection();

            var cn = new DataConnector(con.DatabaseType, con.DataSource, con.DatabaseName, con.UserName, con.Password, con.IntegratedSecurity, con.Encrypted, con.Options);

            var ipDbConnection = cn.Connection;

            try
            {
                ipDbConnection.Open();
                // If Open returns without the state being Open, the path check is skipped and the
                // result is true.
                if (ipDbConnection.State == ConnectionState.Open)
                {
                    var IpDbCommand = cn.Connection.CreateCommand();
                
                    // ExecuteScalar takes the first column of the first row, so only the first
                    // project row's path is checked.
                    IpDbCommand.CommandText = "select \"PRJ_Path\" from project";
                    var prjpath = IpDbCommand.ExecuteScalar();
                    if (!global::System.IO.Directory.Exists(prjpath.ToString()))
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Error during checking connection");
                return false;
            }
            finally
            {
                // The finally block closes the connection on every exit, including the early
                // return of false.
                if (ipDbConnection.State == ConnectionState.Open)
                    ipDbConnection.Close();
            }
        }

        /// <summary>
        /// Same check as the key overload, for a ProjectDir the caller already holds, so no lookup
        /// in the system database is needed.
        /// </summary>
        private bool IsProjectPathAndConnectionValid(ProjectDir projectDir)
        {
            var con = projectDir.GetConnection();

            var cn = new DataConnector(con.DatabaseType, con.DataSource, con.DatabaseName, con.UserName, con.Password, con.IntegratedSecurity, con.Encrypted, con.Options);

            var ipDbConnection = cn.Connection;

            try
            {
                ipDbConnection.Open();
                if (ipDbConnection.State == ConnectionState.Open)
                {
                    var IpDbCommand = cn.Connection.CreateCommand();

                    IpDbCommand.CommandText = "select \"PRJ_Path\" from project";
                    var prjpath = IpDbCommand.ExecuteScalar();
                    if (!global::System.IO.Directory.Exists(prjpath.ToString()))
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Error during checking connection");
                return false;
            }
            finally
            {
                if (ipDbConnection.State == ConnectionState.Open)
                    ipDbConnection.Close();
            }
        }

        private static bool IsProjectAvailable(PROJDIR project)
        {
            // A missing record counts as unavailable rather than throwing.
            if (project == null)
            {
                return false;
            }

            var path = project.PDIR_ServerOrPath;
            // A path starting with ..\ is resolved against the application directory. For example,
            // ..\Projects with an application directory of C:\App\Bin becomes C:\Projects.
            if (path.StartsWith("..\\"))
            {
                path = Path.GetFullPath(Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Directory, project.PDIR_ServerOrPath));
            }

            // The project counts as available only if both the folder and the database file named
            // by PDIR_Database inside it exist.
            return Directory.Exists(path) && File.Exists(Path.Combine(path, project.PDIR_Database));
        }

        public void RunFunction_OpenDatabaseFile(string file = "")
        {
            // With no file given, the user picks one. The dialog allows one existing file and
            // starts in the preset projects root when UI settings are loaded.
            if (string.IsNullOrWhiteSpace(file))
            {
                using var openFileDialog = new OpenFileDialog();
                var fileFilter = new List<string>
                                         {
                                             Translation.Alt("TORLATIX.App.ValvaRia.VX.MainForm", "OpenDatabaseFile_TypeVX", "ValvaRia VX file based projects") + "|*.sdf;*.db3",
                                             Translation.Alt("TORLATIX.App.ValvaRia.VX.MainForm", "OpenDatabaseFile_TypeV8", "ValvaRia v8 file based projects") + "|*.mdb",
                                             Translation.Alt("TORLATIX.App.ValvaRia.VX.MainForm", "OpenDatabaseFile_TypeAll", "All files (*.*)") + "|*.*"
                                         };
                if (UISettings.Current != null)
                {
                    openFileDialog.InitialDirectory = UISettings.Current.Presets_ProjectsRoot;
                }

                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;
                // Each entry is already a description|pattern pair, so joining them with | gives
                // the dialog's Filter format.
                openFileDialog.Filter = string.Join("|", fileFilter);
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    file = openFileDialog.FileName;
                }
            }

            // A cancelled dialog leaves the path empty, so nothing opens and no loading box is
            // shown.
            if (string.IsNullOrWhiteSpace(file))
            {
                return;
            }

            // Paths longer than 160 characters are refused with a message. A 160-character path
            // passes, while one of 161 characters stops here.
            if (file.Length > 160)
            {
                LoadingBoxGateway.Close(false);
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ToLongProjectPath",
                "Path to ValvaRia project is too long please shorten it and open project again."));
                return;
            }

            LoadingBoxGateway.Show(this);

            // Failing to clear read-only attributes is only reported; the open still goes ahead.
            if (!WCProjectHelper.ChangeFileAttributesIfPossible(file))
            {
                ProgressNotification.ProgressException(
                    this,
                    ExceptionHandling.CreateException(
                        "TORLATIX.App.ValvaRia.VX.MainForm",
                        nameof(ValvaRia_OpenProject),
                        0,
                        Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRia_OpenProject_ChangeFileAttributesIfPossible",
                            "Unable to remove read only file attributes")));
            }

            // Matching is done on an upper-cased copy. When the replacement file exists, file
            // takes that upper-cased path; for example C:\p\DB\Net_meta.sdf becomes
            // C:\P\DB\NET.SDF.
            var filePathToUpper = file.ToUpperInvariant();
            // get sdf instead of meta, in case of updates
            if (filePathToUpper.Contains("_META."))
            {
                // Replace removes every _META. occurrence in the path, not only the one in the
                // file name.
                var newFile = filePathToUpper.Replace("_META.", ".");
                if (File.Exists(newFile))
                {
                    filePathToUpper = newFile;
                    file = newFile;
                }
            }

            RunFunction_OpenProject(file);
            
            // The loading box is closed after the opener returns, whatever the outcome, as long as
            // the opener does not throw.
            LoadingBoxGateway.Close(false);
        }

        private void RunFunction_OpenProject(string filePath, Guid? projectPk = null)
        {
            // Extensions are compared case-insensitively. .sdf and .db3 also pass the optional
            // project key, while .mdb opens by path alone.
            var upper = filePath.ToUpperInvariant();
            if (upper.EndsWith(".sdf".ToUpperInvariant()))
            {
                RunFunction_OpenProjectSQLCEVX(filePath, projectPk);
            }
            else if (upper.EndsWith(".mdb".ToUpperInvariant()))
            {
                RunFunction_OpenProjectMDBV8(filePath);
            }
            else if (upper.EndsWith(".db3".ToUpperInvariant()))
            {
                RunFunction_OpenProjectSQLITE(filePath, projectPk);
            }
            else if (projectPk != null)
            {
                ValvaRia_OpenProject(projectPk.Value);
            }
        }

        /// <summary>
        /// Returns false if the file is missing, the user lacks the open-project permission, or the
        /// fallback cannot find or open a project with the file's key. Otherwise it returns true,
        /// even when the optional selection finds no object.
        /// </summary>
        public bool ValvaRia_OpenProjectFromWCFile(WCFile wcFile)
        {
            var result = false;
            if (!File.Exists( wcFile.File))
            {
                return result;
            }
            var FileInfo = new FileInfo(wcFile.File);

            // Logs in first when no system database is loaded yet, since both the permission check
            // and the project lookup need it.
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase == null)
            {
                Login(true, false);
            }

            if (!TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.ProjektOeffnen))
            {
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "PermissionExtensions_DontHaveOperProjectPermission_Message",
                                                "You don't have sufficient privileges to open projects."), Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "PermissionExtensions_DontHavePermission_Caption",
                                                    "Access denied"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            // The WCFile's project id is matched against registered project directory keys.
            var query = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.Where(t => t.PDIR_PK == wcFile.WCProject.Id).FirstOrDefault();
            if (query != null)
            {
                ValvaRia_OpenProject(wcFile.WCProject.Id);
            }
            else
            {
                //fallback in case of the project dir id is not in the system
                var possibleExtensions = new List<string>
                {
                    ".sdf".ToUpperInvariant(),
                    ".mdb".ToUpperInvariant(),
                    ".db3".ToUpperInvariant()
                };

                //get the project path from file location
                var elements = FileInfo.Directory.GetDirectories("DB");
                // The fallback looks only at subfolders named DB directly under the file's folder,
                // and uses the first one returned.
                if (elements.Length == 0)
                {
                    return result;
                }

                string filePath = "";

                var fileInDir = elements.First().GetFiles();
                foreach (var fileInfo in fileInDir)
                {
                    // _META companions are skipped. The extension is normalised before matching,
                    // so .db3 or .DB3 both become .DB3. The first matching file in enumeration
                    // order wins.
                    if (!fileInfo.Name.ToUpperInvariant().Contains("_META") && possibleExtensions.Contains("." + fileInfo.Extension.ToUpperInvariant().Replace(".", "")))
                    {
                        filePath = fileInfo.FullName;
                        break;
                    }                    
                }

                if (string.IsNullOrWhiteSpace(filePath))
                {
                    return result;
                }

                // Goes through the same route as a user-chosen file, including the length check
                // and the loading box.
                RunFunction_OpenDatabaseFile(filePath);

                // Opening some project is not enough: its key must equal the WCFile's project id,
                // or the result stays false.
                if (WCProject.CurrentProject == null || WCProject.CurrentProject.ThisProject.PRJ_PK != wcFile.WCProject.Id)
                {
                    return result;
                }
            }

            result = true;
            // The optional select parameter names an object key to focus after opening.
            var select = wcFile.GetParameter("select");
            if (string.IsNullOrWhiteSpace(select))
            {
                return result;
            }

            //try open the LR object with the select obj key
            var selectObjPK = Guid.Empty;
            // Sections are searched first and then nodes, comparing keys case-insensitively. If
            // neither matches, Guid.Empty is passed on.
            var section = WCProject.CurrentProject.UserDatabase.Entity.SECTION.Where(t => t.OBJ_Key != null && t.OBJ_Key.Equals(select, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            if (section != null)
            {
                selectObjPK = section.OBJ_PK;
            }
            else
            {
                var NODE = WCProject.CurrentProject.UserDatabase.Entity.NODE.Where(t => t.OBJ_Key != null && t.OBJ_Key.Equals(select, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (NODE != null)
                {
                    selectObjPK = NODE.OBJ_PK;
                }
            }

            WCProject.CurrentProject.CallSelectObjectForAny(selectObjPK);

            return result;
        }
        #region openProject

        public void ValvaRia_OpenProject(Guid projectPK,
                                       bool isNew = false,
                                       PROJDIR theOpenProject = null)
        {
            // The open-project panel stays visible after a successful open and is hidden below
            // only when the open fails.
            this.upOpenProject.Show();
                
            var isDone = false;

            if (Super.ViewerMode)
            {
                // In viewer mode, the first-load flags of the section, lateral and node views are
                // all reset so that each view loads again for the new project.
                m_SectionsViewerModeFirstLoad =
                    m_LateralsViewerModeFirstLoad =
                        m_NodesViewerModeFirstLoad = true;
            }

            try
            {
                // Button states and themed maps are refreshed only when ValvaRiaOpenProject
                // returns without throwing.
                isDone = ValvaRiaOpenProject(projectPK, isNew, theOpenProject);
                this.UpdateButtonStates();
                UpdateThemedMaps();
            }
            catch (Exception ex)
            {
                // On failure, the loading box is closed and the error is shown and reported. The
                // module toolbar is re-enabled and expanded and the cursor reset, so the user can
                // try again.
                LoadingBoxGateway.Close(false);
                var message = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRia_OpenProject_CantOpenProject", "Failed to open project.");
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(message + "\n\n" + ex.Message, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.App.ValvaRia.VX.MainForm", nameof(ValvaRia_OpenProject), 0, message, ex));
                this.tlbrModules.Enabled = true;
                this.tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
                Cursor.Current = Cursors.Default;
            }

            // isDone stays false after an exception, so the panel is hidden on both a failed and a
            // refused open.
            if (!isDone)
            {
                this.upOpenProject.Hide();
            }

            // The enterprise synchronisation and status-check jobs are started after every
            // attempt, whether it succeeded or failed.
            EnterpriseRepositorySynchronizer.Instance.StartJobIfDisabled();

            EnterpriseCreationManager.Instance.StartCheckStatusJob();
        }
        #endregion
    }
}
