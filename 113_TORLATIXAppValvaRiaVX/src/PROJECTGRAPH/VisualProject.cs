/*
 * A WinForms panel that shows the current project's name, folder and web link, checks the link
 * against the web server in the background, and hosts auto-naming, rename, local-template and
 * web-project-manager actions. UpdateGraph reads the first non-deleted project row into the labels
 * and then runs CheckWebLinkValid, which is also run on every visibility change. That check
 * rewrites the link, requests it on a worker thread and sends the result back through
 * SetWebLinkStatusIfCurrent, which drops results for a link or project that has since been
 * replaced. Web login goes through a TaskCompletionSource that the login handler's events
 * complete. Renaming closes the project, renames it through WCProjectHelper and then reopens it by
 * its key.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.Core;
using static TORLATIX.Core.AutoNaming;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Monitoring.Model.VXStatistics;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.UI;
using RestSharp;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Trans = TORLATIX.Core.Translation;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using TORLATIX.ValvaRia.WebIntegration.Model;

namespace TORLATIX.App.ValvaRia.VX.PROJECTGRAPH
{
    public class VisualProject : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PROJECTGRAPH.VisualProject";
        /// <summary>
        /// The logger is tagged with the graph component, so entries from this panel are grouped
        /// with that area.
        /// </summary>
        private readonly ILogger _logger = Logger.Get<VisualProject>(VXComponent.Graph);
        /// <summary>
        /// Set on the first Dispose call so that later calls return at once and do not unsubscribe
        /// or dispose twice.
        /// </summary>
        private bool m_disposed;
        /// <summary>
        /// The project whose data is on screen; UpdateGraph replaces it only when given a non-null
        /// argument, and Dispose clears it.
        /// </summary>
        private WCProject m_WCProject = null;
        /// <summary>
        /// Shared between CheckWebProjectsLogin, which hands out its Task, and the LoggedIn and
        /// LoginTimeOut handlers, which complete it; a new one is made only once the previous one
        /// has completed.
        /// </summary>
        private TaskCompletionSource<WebLoginStatus> _waitWebLoginTCS;
        private WebLoginHandler webLoginHandler;
        /// <summary>
        /// Static, so one client serves the link checks of all instances of this panel.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPathLabel;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.Label lblWebLinkLabel;
        private System.Windows.Forms.LinkLabel lblProjectPath;
        private System.Windows.Forms.LinkLabel webLink;
        private System.Windows.Forms.LinkLabel lblCopyToClipboard;
        private TORLATIX.ValvaRia.WebIntegration.UI.WebReadyLoginPanel webReadyLoginPanel1;
        private TORLATIX.Core.AutoNamingControl autoNamingControl;
        private System.Windows.Forms.Button buttonRename;
        private System.Windows.Forms.Button cmdOpenWebLink;
        private System.Windows.Forms.Button cmdRemoveLocalTemplate;
        private System.Windows.Forms.Button cmdUpdateLocalTemplate;

        #region Check Web Link

        /// <summary>
        /// Holds the last checked link text and when its check began (UTC), so that repeated checks
        /// of the same link within one second are skipped.
        /// </summary>
        private sealed class ProjectCheckResponseCache
        {
            public DateTime TimeStamp;
            public string Url;
        }

        private ProjectCheckResponseCache _checkResponseCache = new ProjectCheckResponseCache();
        /// <summary>
        /// The single modeless manager window opened after a fresh web login; it is created again
        /// once it has been closed and disposed.
        /// </summary>
        private WebProjectManageForm m_WebProjectManager;

        #endregion


        public VisualProject()
        {
            InitializeComponent();

            // Returning here in the designer skips Initialize, which reads the current project's
            // database.
            if (DesignMode || System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // The link controls start hidden and are shown only when a link check succeeds.
            webLink.Visible = false;
            cmdOpenWebLink.Visible = false;
            autoNamingControl.LoadDefaultAutonamingValues = false;
            autoNamingControl.btnRegenerateKeys.Visible = true;
            Initialize();
            lblProjectPath.LinkClicked += lblProjectPath_LinkClicked;
        }


        /// <summary>
        /// The path text is handed to the shell, which opens the project folder.
        /// </summary>
        private void lblProjectPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(lblProjectPath.Text);
        }

        private void Initialize()
        {
            InitializeLanguage();
            InitializeAutoNamingPreset();
        }

        /// <summary>
        /// Finds a section template id for the current project and, if that template carries a
        /// numeric auto-naming preset, fixes the naming control to it. The search order is the
        /// project's default template, then the section template of the default or first "TVI" job,
        /// then the first undeleted "TVI" job that has a section template, sorted by JOB_IsDefault.
        /// When none is found the control is left as it is.
        /// </summary>
        private void InitializeAutoNamingPreset()
        {
            //Trick: Get Current Project default SectionTpl
            Guid? templateId = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.PROJECT.First().PRJ_DefTemplate_REF);

            if (templateId == null)
            {
                var inspectionReportJob = WCProject.CurrentProject.GetJobDefaultOrFirst("TVI");
                if (inspectionReportJob is null || inspectionReportJob.JOB_DefSectionTpl_REF is null)
                {
                    inspectionReportJob = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOB
                                                      .Where(t => t.JOB_Deleted == null
                                                               && t.JOB_Type == "TVI"
                                                               && t.JOB_DefSectionTpl_REF != null)
                                                      .OrderBy(t => t.JOB_IsDefault).FirstOrDefault());
                }

                templateId = inspectionReportJob?.JOB_DefSectionTpl_REF;
            }

            if (templateId == null)
            {
                return;
            }

            // A null template or a null preset leaves the user free to pick a format.
            string autonamingPreset = XmlTemplates.GetWCTemplate(templateId.Value)?.AutonamingPreset;

            if (autonamingPreset != null)
            {
                // A preset that is not an integer is ignored; for example "3" becomes
                // AutoNameFormat value 3, and the choice list is then locked.
                if (int.TryParse(autonamingPreset, out int setAutonamingFormat))
                {
                    autoNamingControl.SetAutonamingFormat((AutoNameFormat)setAutonamingFormat);
                    autoNamingControl.DisableChoice();

                    // With the UUID preset the regenerate-keys button is disabled as well.
                    if (autoNamingControl.Model.AutoNamingFormat == (int)AutoNameFormat.FixPreset_UUID)
                    {
                        autoNamingControl.DisableRegenerateKeys();
                    }
                }
            }
        }

        /// <summary>
        /// Each text is looked up under this class name and key, with the English string used as
        /// the fallback; these texts replace the ones set in InitializeComponent.
        /// </summary>
        private void InitializeLanguage()
        {
            lblPathLabel.Text = Trans.Txt(CLASS_NAME, "lblPathLabel", "Project path");
            lblWebLinkLabel.Text = Trans.Txt(CLASS_NAME, "lblWebLabel", "Web-Link");
            lblCopyToClipboard.Text = Trans.Txt(CLASS_NAME, "lblCopyToClipboard", "(Copy to clipboard)");
            buttonRename.Text = Trans.Txt(CLASS_NAME, "lblRenameProject", "Rename Project");
            cmdOpenWebLink.Text = Trans.Txt(CLASS_NAME, "cmdOpenWebLink", "Click Here");
            cmdUpdateLocalTemplate.Text = Trans.Txt(CLASS_NAME, "cmdUpdateLocalTemplate", "Update Local Template\n(Restart required)");
            cmdRemoveLocalTemplate.Text = Trans.Txt(CLASS_NAME, "cmdRemoveLocalTemplate", "Remove Local Template\n(Restart required)");
        }


        /// <summary>
        /// Passing null keeps the project that was shown before, so a first call needs a project or
        /// m_WCProject is still null.
        /// </summary>
        public void UpdateGraph(WCProject wcProject = null)
        {
            if (wcProject != null)
            {
                m_WCProject = wcProject;
            }

            var db = m_WCProject.UserDatabase.
                     ExecuteFunc(context => context.PROJECT.Where(t => t.PRJ_Deleted == null)
                                                   .Select(t => new { t.PRJ_Key, t.PRJ_WebLink, t.PRJ_Path })
                                                   .FirstOrDefault());

            // If no undeleted project row exists, the labels keep their previous text, and the
            // link check still runs on the old link text.
            if (db != null)
            {
                lblProjectName.Text = db.PRJ_Key;
                webLink.Text = db.PRJ_WebLink;
                lblProjectPath.Text = db.PRJ_Path;
            }

            CheckWebLinkValid();
        }

        /// <summary>
        /// Shows or hides the copy link, the open button and the link label together; the webLink
        /// label itself stays hidden. On failure with the remove flag it also clears the link text
        /// and sets PRJ_WebLink to null in the first undeleted project row; SaveChanges runs even
        /// when no row is found.
        /// </summary>
        private void SetWebLinkStatus(bool success, bool shouldRemoveEntryInDb)
        {
            this.InvokeIf(() =>
            {
                lblCopyToClipboard.Visible = success;
                cmdOpenWebLink.Visible = success;
                lblWebLinkLabel.Visible = success;

                if (success == false && shouldRemoveEntryInDb)
                {
                    webLink.Text = string.Empty;
                    m_WCProject?.UserDatabase.ExecuteAction(context =>
                    {
                        PROJECT project = context.PROJECT.Where(t => t.PRJ_Deleted == null).FirstOrDefault();
                        if (project != null)
                        {
                            project.PRJ_WebLink = null;
                        }

                        context.SaveChanges();
                    });
                }
            });
        }

        /// <summary>
        /// Hides the link controls at once and then checks the link on a worker thread, so they
        /// appear only after the server answers. The text and project are captured first so that
        /// the result can be matched against what is on screen when it arrives.
        /// </summary>
        private void CheckWebLinkValid()
        {
            // filter out calls that are triggered too frequently
            if (webLink.Text == _checkResponseCache.Url &&
                DateTime.UtcNow - _checkResponseCache.TimeStamp < TimeSpan.FromSeconds(1))
            {
                return;
            }

            _checkResponseCache.Url = webLink.Text;
            _checkResponseCache.TimeStamp = DateTime.UtcNow;
            // Passing false for removal here only hides the controls; the database is not touched
            // until a check result comes back.
            SetWebLinkStatus(false, false);
            string linkText = webLink.Text;
            WCProject checkedProject = m_WCProject;
            Task.Run(() =>
            {
                TimeSpan timeout = TimeSpan.FromSeconds(5);
                // Text without a scheme separator, including an empty string, counts as invalid
                // and asks for the stored link to be removed; a null value does not match this
                // test and goes on to the request.
                if (linkText?.Contains("://") == false)
                {
                    SetWebLinkStatusIfCurrent(linkText, checkedProject, false, true);
                    return;
                }

                string weblink = linkText ?? "";

                try
                {
                    // Need analyze path and construct for  web/root/app/project
                    if (Uri.TryCreate(linkText, UriKind.Absolute, out Uri uri))
                    {
                        weblink = uri.GetLeftPart(UriPartial.Authority) + "/#/app/" + uri.AbsolutePath.Replace("Project", "guest-project");
                    }

                    var cts = new CancellationTokenSource();
                    Task<HttpResponseMessage> response = _httpClient.GetAsync(weblink, cts.Token);
                    // Blocks this worker thread for at most five seconds; the UI thread is not
                    // held.
                    if (response.Wait((int)timeout.TotalMilliseconds, cts.Token))
                    {
                        // remove invalid links
                        if (response.Result.StatusCode == HttpStatusCode.NotFound)
                        {
                            _logger.Warning($"{weblink} returned \"404 - Not found\" on Web. Removing link from database");
                        }

                        SetWebLinkStatusIfCurrent(linkText, checkedProject, response.Result.StatusCode == HttpStatusCode.OK,
                            response.Result.StatusCode == HttpStatusCode.NotFound);
                    }
                    else
                    {
                        _logger.Warning($"{weblink} endpoint did not respond in {timeout.TotalSeconds} seconds");
                        // The request is cancelled so that a late response does not keep running;
                        // the link is kept because the server may just be slow.
                        cts.Cancel();
                        SetWebLinkStatusIfCurrent(linkText, checkedProject, false, false);
                    }
                }
                catch (AggregateException ex)
                {
                    foreach (Exception _ in ex.InnerExceptions)
                    {
                        _logger.Exception(_, $"{weblink} endpoint thrown an exception");
                    }

                    SetWebLinkStatusIfCurrent(linkText, checkedProject, false, false);
                }
            });
        }

        /// <summary>
        /// Applies a check result only while the control still shows the checked link and project.
        /// </summary>
        private void SetWebLinkStatusIfCurrent(string linkText, WCProject project, bool success, bool shouldRemoveEntryInDb)
        {
            this.InvokeIf(() =>
            {
                // The project is compared by reference and the link by exact text, so a check
                // started for an earlier project or link changes nothing.
                if (m_WCProject == project && webLink.Text == linkText)
                {
                    SetWebLinkStatus(success, shouldRemoveEntryInDb);
                }
            });
        }

        private void webLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(webLink.Text);
        }

        /// <summary>
        /// Copies the stored link text, not the rewritten guest URL used for the check.
        /// </summary>
        private void lblCopyToClipboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Clipboard.SetText(webLink.Text);
            VXMessageBox.Show(this, Trans.Msg(CLASS_NAME, "messageLinkCopiedToClipboard", "Web-Link has been copied to clipboard"));
        }

        /// <summary>
        /// Runs only when the naming model reports changes. It writes every format to
        /// WCProject.CurrentProject (not to m_WCProject), saves the project file, broadcasts a
        /// key-change message and, when the main form is a MainForm, refreshes the project.
        /// </summary>
        private void autoNamingControl_AutoNamingSettingsChanged(object sender, EventArgs e)
        {
            AutoNamingFormatsModel model = autoNamingControl.Model;
            if (model.HaveChanges)
            {
                WCProject project = WCProject.CurrentProject;
                project.AutonamingAutoNameFormat = (AutoNameFormat)model.AutoNamingFormat;
                project.AutonamingCustomSectionFormat = model.GetSectionCustomKeyFormat();
                project.AutonamingCustomSectionAssetNumberFormat = model.GetSectionCustomAssetNumberFormat();
                project.AutonamingCustomLateralFormat = model.GetLateralCustomKeyFormat();
                project.AutonamingCustomLateralAssetNumberFormat = model.GetLateralCustomAssetNumberFormat();
                project.AutonamingCustomNodeFormat = model.GetNodeCustomKeyFormat();
                project.UpdateProjectFile();

                Messaging.SpreadMessage(this, Messages.PrjChanged_Keys, project.ThisProject);

                if (WCProject.MainForm is MainForm mainForm)
                {
                    mainForm.RunFunction_ProjectRefresh();
                }
            }
        }

        /// <summary>
        /// Resolves at once with LoginSuccess when already logged in. Otherwise it creates a new
        /// handler, subscribes to its events, starts the browser login and returns a task that
        /// completes later with LoggedIn or LoginInterrupted. A pending task is reused, so
        /// overlapping calls wait on the same login.
        /// </summary>
        private Task<WebLoginStatus> CheckWebProjectsLogin()
        {
            if (!WebConnector.Instance.IsLogged)
            {
                webLoginHandler = new WebLoginHandler();
                webLoginHandler.LoggedIn += ManageWebProjectLoggedInAndShowForm;
                webLoginHandler.LoginTimeOut += WebLoginHandler_LoginTimeOut;
                webLoginHandler.ExecuteBrowserWebLogin(true);
                // A login task was completed before, so it should be recreated to wait for login completion
                if (_waitWebLoginTCS == null || _waitWebLoginTCS.Task.IsCompleted)
                {
                    _waitWebLoginTCS = new TaskCompletionSource<WebLoginStatus>();
                }

                return _waitWebLoginTCS.Task;
            }

            return Task.FromResult(WebLoginStatus.LoginSuccess);
        }

        private void ManageWebProjectLoggedInAndShowForm(object sender, EventArgs e)
        {
            // Unsubscribing here makes the form open only once per handler; the timeout handler
            // stays subscribed.
            webLoginHandler.LoggedIn -= ManageWebProjectLoggedInAndShowForm;
            ShowWebProjectManager();
            // The guard stops SetResult from throwing when the timeout handler has already
            // completed the task.
            if (!_waitWebLoginTCS.Task.IsCompleted)
            {
                _waitWebLoginTCS.SetResult(WebLoginStatus.LoggedIn);
            }
        }

        /// <summary>
        /// Warns the user and ends a pending login wait with LoginInterrupted, so the awaiting
        /// click handler returns without opening the manager.
        /// </summary>
        private void WebLoginHandler_LoginTimeOut(object sender, EventArgs e)
        {
            string message = Trans.Txt(CLASS_NAME, "timeOutLoginMessageText", "Login process has timed out. " + "Please try again to login");
            string caption = Trans.Txt(CLASS_NAME, "timeOutLoginCaption", "Login time out");

            VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (!_waitWebLoginTCS.Task.IsCompleted)
            {
                _waitWebLoginTCS.SetResult(WebLoginStatus.LoginInterrupted);
            }
        }

        /// <summary>
        /// The login handler may raise its event off the UI thread, so form creation is marshalled
        /// here.
        /// </summary>
        private void ShowWebProjectManager()
        {
            if (InvokeRequired)
            {
                Invoke((Action)ShowWebProjectManageForm);
                return;
            }

            ShowWebProjectManageForm();
        }

        private void ShowWebProjectManageForm()
        {
            if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
            {
                m_WebProjectManager = new WebProjectManageForm();
                m_WebProjectManager.Show();
            }
            else
            {
                m_WebProjectManager.Focus();
            }
        }

        /// <summary>
        /// Only the already-logged-in path (LoginSuccess) opens the modal manager here; after a
        /// fresh login, ManageWebProjectLoggedInAndShowForm has already opened the modeless one,
        /// and LoggedIn or LoginInterrupted open nothing more.
        /// </summary>
        private async void webLoginPanel_Click(object sender, EventArgs e)
        {
            VXMonitoringGateway.UseModule(Module.WebsiteProjects);
            WebLoginStatus loginStatus = await CheckWebProjectsLogin();
            if (loginStatus == WebLoginStatus.LoginSuccess)
            {
                using (WebProjectManageForm form = new WebProjectManageForm())
                {
                    form.ShowDialog(this);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (m_disposed)
                return;

            m_disposed = true;

            // The handlers wired up in InitializeComponent are removed before the child controls
            // are disposed.
            if (disposing)
            {
                webLink.LinkClicked -= webLink_LinkClicked;
                lblCopyToClipboard.LinkClicked -= lblCopyToClipboard_LinkClicked;
                webReadyLoginPanel1.Click -= webLoginPanel_Click;
                autoNamingControl.AutoNamingSettingsChanged -= autoNamingControl_AutoNamingSettingsChanged;
                // Free managed resources
                m_WCProject = null;
                autoNamingControl.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }

        private void CmdUpdateLocalTemplate_Click(object sender, EventArgs e)
        {
            // Does nothing when no project is open.
            WCProject.CurrentProject?.CopyCustomTemplates();
        }

        /// <summary>
        /// Maps the section, lateral and node templates to their local paths; Distinct makes a path
        /// shared by several of them get handled once, and only existing files are moved to the
        /// trash folder.
        /// </summary>
        private void CmdRemoveLocalTemplate_Click(object sender, EventArgs e)
        {
            if (WCProject.CurrentProject == null)
            {
                return;
            }

            WCProject project = WCProject.CurrentProject;

            //Find template used by this project
            new[] { project.CurrentTemplateSection, project.CurrentTemplateLateral, project.CurrentTemplateNode }
            .Select(t => TemplateExtensions.GetLocalTemplatePath(t))
            .Distinct()
            .Where(p => File.Exists(p))
            .ForEach(f => SafeTemplateDelete(f));
        }

        /// <summary>
        /// Moves the file into the project's Trash\Misc\Template folder, creating the folder when
        /// needed and replacing a trash file of the same name. Any error is logged and not
        /// rethrown, so the other templates in the loop are still handled.
        /// </summary>
        private void SafeTemplateDelete(string path)
        {
            //Fallback -> remove to trash
            try
            {
                string file = Path.GetFileName(path);
                string trashFolder = Path.Combine(WCProject.CurrentProject.ProjectPath, "Trash", "Misc\\Template");
                if (!Directory.Exists(trashFolder))
                {
                    Directory.CreateDirectory(trashFolder);
                }

                string trashFilePath = Path.Combine(trashFolder, file);
                if (File.Exists(trashFilePath))
                {
                    File.Delete(trashFilePath);
                }

                File.Move(path, trashFilePath);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Error during project local custom template removal");
            }
        }

        /// <summary>
        /// Looks up the project-directory entry by the current project's key and refuses ORACLE
        /// databases. Server databases other than MsSQLExpress need a yes from the user, while
        /// Access and MsSQLExpress go straight to the name prompt.
        /// </summary>
        private void buttonRename_Click(object sender, EventArgs e)
        {
            Guid pdirPk = WCProject.CurrentProject.ThisProject.PRJ_PK;
            ProjectDir pdir = Application.Environment.SystemDatabase.
                              FindProjectDirByPK(pdirPk);

            if (pdir.IsValid())
            {
                if (pdir.Data.PDIR_DatabaseType == TORLATIX.Data.DatabaseType.ORACLE.ToString())
                {
                    VXMessageBox.Show(Trans.Txt(CLASS_NAME, "txtErrORACLE", "Cannot rename a database of type ORACLE!"),
                                      Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (pdir.Data.PDIR_DatabaseType != TORLATIX.Data.DatabaseType.MSACCESS.ToString())
                {
                    //MS-SQL Server database
                    if (pdir.Data.PDIR_DatabaseType != TORLATIX.Data.DatabaseType.MsSQLExpress.ToString() &&
                        VXMessageBox.Show(Trans.Txt(CLASS_NAME, "txtErrMSSQL", "You want to rename " +
                                                    "an SQL-Server database. " +
                                                    "This is only possible," +
                                                    "if the server service is running under an user account " +
                                                    "which has the needed " +
                                                    "access rights to the file system! Continue anyway?"),
                                          Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }

                TORLATIX.ValvaRia.LOGIC.DialogInput diu = new TORLATIX.ValvaRia.LOGIC.DialogInput();
                bool ready = false;
                // Loops until a usable name is given or the dialog is cancelled; the current key
                // is shown as the default input.
                while (ready == false)
                {
                    if (diu.ShowDialog(Trans.Txt(CLASS_NAME, "lblAskRename",
                                                 "Enter new project name"), Application.Title,
                                       pdir.Data.PDIR_Key) != DialogResult.OK)
                        break;
                    // An empty entry shows the prompt again without a message.
                    if (string.IsNullOrEmpty(diu.Input))
                        continue;

                    // The name is made file-safe and trimmed before it is used both as the new key
                    // and as the folder name under the project root.
                    string newName = V9FileStructure.GetValidFileName(diu.Input).Trim();
                    string newPath = System.IO.Path.Combine(Application.Environment.ProjectRoot, newName);

                    // vx # also catch existing project path
                    if (Application.Environment.SystemDatabase.FindProjectDirByKey(newName).IsFound() ||
                        Directory.Exists(newPath))
                    {
                        VXMessageBox.Show(string.Format(Trans.Txt(CLASS_NAME,
                                                                  "txtExistsAlready",
                                                                  "Project name [{0}] and/or project path exist already! Enter another name."),
                                                        newName),
                                          Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        ready = true;
                        Cursor.Current = Cursors.WaitCursor;
                        // The project is closed before RenameProjectFull runs; a result of 0 means
                        // success, and any other code is turned into a message by GetError.
                        Super.TheMainForm.RunFunction_ProjectClose(false);
                        WCProjectHelper prh = new WCProjectHelper(Application.Environment.SystemDatabase);
                        int res = prh.RenameProjectFull(newName, pdir);
                        Cursor.Current = Cursors.Default;
                        switch (res)
                        {
                            case 0:
                                VXMessageBox.Show(Trans.Txt(CLASS_NAME,
                                                            "txtSuccRenamed",
                                                            "Project successfully renamed."),
                                                  Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            default:
                                // Rename wasn't success performed
                                VXMessageBox.Show(Trans.Txt(CLASS_NAME, "txtErrRenamed",
                                                            "Cannot rename project!\n\nReason: ") +
                                                  prh.GetError(res),
                                                  Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                        }

                        // The project is reopened by the same key whether the rename worked or
                        // not, so the user ends up back in it.
                        Super.TheMainForm.ValvaRia_OpenProject(pdirPk, false);
                        Super.TheMainForm.ShowProjects();
                    }
                }
            }
        }

        private void cmdOpenWebLink_Click(object sender, EventArgs e)
        {
            Process.Start(webLink.Text);
        }

        /// <summary>
        /// Runs on both show and hide; the one-second filter in CheckWebLinkValid skips repeats of
        /// the same link.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            CheckWebLinkValid();
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates and positions the child controls and wires most event handlers; the label and
        /// button texts set here are replaced later by InitializeLanguage.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPathLabel = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.lblWebLinkLabel = new System.Windows.Forms.Label();
            this.lblProjectPath = new System.Windows.Forms.LinkLabel();
            this.webLink = new System.Windows.Forms.LinkLabel();
            this.lblCopyToClipboard = new System.Windows.Forms.LinkLabel();
            this.autoNamingControl = new TORLATIX.Core.AutoNamingControl();
            this.buttonRename = new System.Windows.Forms.Button();
            this.cmdOpenWebLink = new System.Windows.Forms.Button();
            this.webReadyLoginPanel1 = new TORLATIX.ValvaRia.WebIntegration.UI.WebReadyLoginPanel();
            this.cmdRemoveLocalTemplate = new System.Windows.Forms.Button();
            this.cmdUpdateLocalTemplate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPathLabel
            // 
            this.lblPathLabel.Location = new System.Drawing.Point(6, 49);
            this.lblPathLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPathLabel.Name = "lblPathLabel";
            this.lblPathLabel.Size = new System.Drawing.Size(96, 15);
            this.lblPathLabel.TabIndex = 4;
            this.lblPathLabel.Text = "Project path:";
            // 
            // lblProjectName
            // 
            this.lblProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjectName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblProjectName.Location = new System.Drawing.Point(3, 6);
            this.lblProjectName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(603, 39);
            this.lblProjectName.TabIndex = 3;
            this.lblProjectName.Text = "label1";
            // 
            // lblWebLinkLabel
            // 
            this.lblWebLinkLabel.Location = new System.Drawing.Point(6, 72);
            this.lblWebLinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWebLinkLabel.Name = "lblWebLinkLabel";
            this.lblWebLinkLabel.Size = new System.Drawing.Size(96, 15);
            this.lblWebLinkLabel.TabIndex = 6;
            this.lblWebLinkLabel.Text = "web link:";
            // 
            // lblProjectPath
            // 
            this.lblProjectPath.AutoSize = true;
            this.lblProjectPath.LinkColor = System.Drawing.Color.MediumBlue;
            this.lblProjectPath.Location = new System.Drawing.Point(105, 52);
            this.lblProjectPath.Name = "lblProjectPath";
            this.lblProjectPath.Size = new System.Drawing.Size(55, 13);
            this.lblProjectPath.TabIndex = 8;
            this.lblProjectPath.TabStop = true;
            this.lblProjectPath.Text = "linkLabel1";
            // 
            // webLink
            // 
            this.webLink.AutoSize = true;
            this.webLink.Location = new System.Drawing.Point(528, 72);
            this.webLink.Name = "webLink";
            this.webLink.Size = new System.Drawing.Size(47, 13);
            this.webLink.TabIndex = 9;
            this.webLink.TabStop = true;
            this.webLink.Text = "webLink";
            this.webLink.Visible = false;
            this.webLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.webLink_LinkClicked);
            // 
            // lblCopyToClipboard
            // 
            this.lblCopyToClipboard.AutoSize = true;
            this.lblCopyToClipboard.Location = new System.Drawing.Point(268, 84);
            this.lblCopyToClipboard.Name = "lblCopyToClipboard";
            this.lblCopyToClipboard.Size = new System.Drawing.Size(94, 13);
            this.lblCopyToClipboard.TabIndex = 10;
            this.lblCopyToClipboard.TabStop = true;
            this.lblCopyToClipboard.Text = "(copy to clipboard)";
            this.lblCopyToClipboard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblCopyToClipboard_LinkClicked);
            // 
            // webReadyLoginPanel1
            // 
            this.webReadyLoginPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.webReadyLoginPanel1.Location = new System.Drawing.Point(838, 0);
            this.webReadyLoginPanel1.Name = "webReadyLoginPanel1";
            this.webReadyLoginPanel1.Size = new System.Drawing.Size(200, 193);
            this.webReadyLoginPanel1.TabIndex = 13;
            this.webReadyLoginPanel1.Click += new System.EventHandler(this.webLoginPanel_Click);
            // 
            // autoNamingControl
            // 
            this.autoNamingControl.AutoSize = true;
            this.autoNamingControl.Location = new System.Drawing.Point(3, 104);
            this.autoNamingControl.Name = "autoNamingControl";
            this.autoNamingControl.Size = new System.Drawing.Size(688, 31);
            this.autoNamingControl.TabIndex = 14;
            this.autoNamingControl.AutoNamingSettingsChanged += new System.EventHandler(this.autoNamingControl_AutoNamingSettingsChanged);
            // 
            // buttonRename
            // 
            this.buttonRename.Location = new System.Drawing.Point(104, 136);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(118, 30);
            this.buttonRename.TabIndex = 15;
            this.buttonRename.Text = "Rename";
            this.buttonRename.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonRename.UseVisualStyleBackColor = true;
            this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // cmdOpenWebLink
            // 
            this.cmdOpenWebLink.Location = new System.Drawing.Point(104, 68);
            this.cmdOpenWebLink.Name = "cmdOpenWebLink";
            this.cmdOpenWebLink.Size = new System.Drawing.Size(163, 32);
            this.cmdOpenWebLink.TabIndex = 16;
            this.cmdOpenWebLink.Text = "Click Here";
            this.cmdOpenWebLink.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.cmdOpenWebLink.UseVisualStyleBackColor = true;
            this.cmdOpenWebLink.Click += new System.EventHandler(this.cmdOpenWebLink_Click);
            // 
            // cmdUpdateLocalTemplate
            // 
            this.cmdUpdateLocalTemplate.Location = new System.Drawing.Point(228, 136);
            this.cmdUpdateLocalTemplate.Name = "UpdateLocalTemplate";
            this.cmdUpdateLocalTemplate.Size = new System.Drawing.Size(118, 30);
            this.cmdUpdateLocalTemplate.TabIndex = 15;
            this.cmdUpdateLocalTemplate.Text = "Update Local Template\n(Restart required)";
            this.cmdUpdateLocalTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUpdateLocalTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.cmdUpdateLocalTemplate.UseVisualStyleBackColor = true;
            this.cmdUpdateLocalTemplate.Click += new System.EventHandler(this.CmdUpdateLocalTemplate_Click);
            // 
            // cmdRemoveLocalTemplate
            // 
            this.cmdRemoveLocalTemplate.Location = new System.Drawing.Point(352, 136);
            this.cmdRemoveLocalTemplate.Name = "cmdRemoveLocalTemplate";
            this.cmdRemoveLocalTemplate.Size = new System.Drawing.Size(118, 30);
            this.cmdRemoveLocalTemplate.TabIndex = 15;
            this.cmdRemoveLocalTemplate.Text = "Remove Local Template\n(Restart required)";
            this.cmdRemoveLocalTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRemoveLocalTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.cmdRemoveLocalTemplate.UseVisualStyleBackColor = true;
            this.cmdRemoveLocalTemplate.Click += new System.EventHandler(this.CmdRemoveLocalTemplate_Click);
            // 
            // VisualProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOpenWebLink);
            this.Controls.Add(this.cmdRemoveLocalTemplate);
            this.Controls.Add(this.cmdUpdateLocalTemplate);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.lblCopyToClipboard);
            this.Controls.Add(this.webLink);
            this.Controls.Add(this.lblProjectPath);
            this.Controls.Add(this.lblWebLinkLabel);
            this.Controls.Add(this.lblPathLabel);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.autoNamingControl);
            this.Controls.Add(this.webReadyLoginPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "VisualProject";
            this.Size = new System.Drawing.Size(1038, 193);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
