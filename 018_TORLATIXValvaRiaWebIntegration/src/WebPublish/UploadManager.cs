/*
 * Queues local projects for upload to the web, sends them one at a time on a background task, and
 * then polls the server about each project's import until it succeeds or fails. Callers enqueue
 * through AddProjectToUpload, which checks the project database record, the id match, the current
 * status, web validation and licence space before adding an UploadProjectInfo to _queue. The first
 * enqueue starts UploadProjects, which drains the queue: it prepares temporary database files,
 * initialises the upload, sends the files through an UploadService and announces completion.
 * Finished uploads move into _uploadedProjects, where a second task polls every five seconds and
 * raises events as their status changes. Both tasks share one cancellation token source, which
 * LogOut cancels before it drops the singleton.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataValidator;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;
using Process = TORLATIX.Core.ProgressNotification;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    /// <summary>
    /// Single process-wide instance reached through Instance. Its state lives in two concurrent
    /// dictionaries keyed by project id: _queue for projects not yet sent and _uploadedProjects for
    /// projects sent and waiting on the server's import. It is touched both from the UI thread and
    /// from the two background tasks.
    /// </summary>
    public class UploadManager
    {
        #region Public Events

        #region Y Product

        /// <summary>
        /// Raised from FinishProjectUpload once the server has accepted the completion message,
        /// just before the project's status becomes WaitingForImport.
        /// </summary>
        public event EventHandler<ProjectUploadedEventArgs> ProjectUploaded;

        #endregion

        #region X product

        public event EventHandler<ProjectOnWebEventArgs> ProjectOnWeb;

        /// <summary>
        /// Raised from FinishProjectUpload when the transfer ended as Cancelling or Failed, or when
        /// the completion message could not be delivered.
        /// </summary>
        public event EventHandler<ProjectUploadedEventArgs> ProjectUploadFailed;

        /// <summary>
        /// Raised by the polling path when the server reports success and the project turns OnWeb.
        /// It is raised after the web link attempt has finished.
        /// </summary>
        public event EventHandler<ProjectUploadedEventArgs> UploadedProjectUpdated;

        /// <summary>
        /// Raised by the polling path when the server reports a failure for a project that still
        /// has an entry in _uploadedProjects.
        /// </summary>
        public event EventHandler<ProjectUploadedEventArgs> UploadedProjectFailed;

        #endregion

        #endregion

        #region Private Fields

        /// <summary>
        /// Used as the scope key for every Translation lookup in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UploadManager";

        private readonly ILogger _logger = TORLATIX.Core.Logs.Logger.Get<UploadManager>(VXComponent.WebIntegration);

        /// <summary>
        /// Cleared by LogOut, so the next access to Instance builds a fresh manager with a new
        /// token source, new dictionaries and no event subscribers.
        /// </summary>
        private static UploadManager _instance;

        /// <summary>
        /// Entries are added by FinishProjectUpload. RemoveOldProjectsFromQueue drops entries more
        /// than a day old, and entries still Importing count toward the space reserved in
        /// GetQueuedProjectsSize.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, UploadInfo> _uploadedProjects;

        /// <summary>
        /// Keyed by ProjectId. TryAdd ignores a second add for an id that is already queued, so
        /// that project keeps its first UploadProjectInfo.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, UploadProjectInfo> _queue;

        private readonly WebLicenseApiService _webLicenceApiService;

        private readonly UploadProjectApiService _uploadProjectApiService;

        private readonly WebProjectApiService _webProjectApiService;

        private readonly WebSettingsCompanyApiService _settingsCompanyApiService;

        /// <summary>
        /// Shared by the upload loop and the status poller. It is cancelled only in LogOut and is
        /// never replaced for the life of this instance.
        /// </summary>
        private readonly CancellationTokenSource _taskCancellationTokenSource;

        /// <summary>
        /// Set while a project's files are being sent and reset to null in the finally block of
        /// each loop pass. RemoveProjectFromQueue and LogOut use it to cancel the running transfer.
        /// </summary>
        private UploadService _currentProjectUploadService;

        /// <summary>
        /// The background loop that drains _queue. A completed task cannot be restarted, so
        /// EnqueueProjectUpload replaces it with a new one.
        /// </summary>
        public Task _uploadProjectsTask;

        /// <summary>
        /// The polling task. RunUploadedProjectStatusUpdate keeps at most one of these running at a
        /// time.
        /// </summary>
        private Task _updateProjectTask;

        /// <summary>
        /// Milliseconds LogOut waits for the upload loop to finish before it gives up waiting.
        /// </summary>
        private const int TerminateTaskTimeout = 3000;

        #endregion

        #region Public Properties

        /// <summary>
        /// Created on first access, and created again after LogOut has cleared _instance.
        /// </summary>
        public static UploadManager Instance => _instance ?? (_instance = new UploadManager());

        /// <summary>
        /// False when no task has been started, and also after the loop has drained the queue and
        /// completed.
        /// </summary>
        public bool UploadProcessInProgress => _uploadProjectsTask?.IsCompleted == false;

        /// <summary>
        /// Refreshed from the licence service on every CheckAvaliableSpace call, including calls
        /// that reject the project.
        /// </summary>
        public WebCompanyLicenseModel LatestCompanyLicense { get; set; }

        #endregion

        #region Constructors

        private UploadManager()
        {
            _taskCancellationTokenSource = new CancellationTokenSource();
            _queue = new ConcurrentDictionary<Guid, UploadProjectInfo>();
            _uploadedProjects = new ConcurrentDictionary<Guid, UploadInfo>();
            _webLicenceApiService = new WebLicenseApiService();
            
            _webProjectApiService = new WebProjectApiService();
            _settingsCompanyApiService = new WebSettingsCompanyApiService();
            _uploadProjectApiService = new UploadProjectApiService();
            // Only failures from the upload API service are routed to message boxes through
            // ServiceOperationFailed. The other services get no handler here.
            _uploadProjectApiService.OperationFailed += ServiceOperationFailed;
        }

        #endregion

        #region Queue Methods

        /// <summary>
        /// Returns a snapshot of the queued projects. It follows dictionary enumeration order,
        /// which need not match the order in which projects were added.
        /// </summary>
        public List<ProjectInfo> GetQueueProjects()
        {
            return _queue.Select(x => x.Value.ProjectInfo).ToList();
        }

        public ProjectInfo GetCurrentUploadingProject()
        {
            // Null whenever no transfer is running, for example between loop passes.
            return _currentProjectUploadService?.Project?.ProjectInfo;
        }

        public Dictionary<Guid, UploadInfo> GetUploadedProjects()
        {
            // Old entries are pruned first, so the returned copy never holds an entry more than a
            // day old.
            RemoveOldProjectsFromQueue();
            return _uploadedProjects.ToDictionary(x => x.Key, x => x.Value);
        }

        public void RemoveOldProjectsFromQueue()
        {
            _logger.Debug("RemoveOldProjectsFromQueue");
            // Compares local times. For example, an entry uploaded 25 hours ago is removed, while
            // one uploaded 23 hours ago is kept.
            var threshold = DateTime.Now.AddDays(-1);
            // A ConcurrentDictionary allows removal while it is being enumerated, so no copy of
            // the entries is needed here.
            foreach (var uploadedProject in _uploadedProjects.Where(x => x.Value.UploadedDate < threshold))
            {
                _uploadedProjects.TryRemove(uploadedProject.Key, out var uploadInfo);
            }
        }
        
        /// <summary>
        /// Called for each polled project after UpdateProjectStatus has written the new status onto
        /// the ProjectInfo. It turns that status into dictionary changes and events.
        /// </summary>
        private void UpdateUploadedProjectStatus(ProjectInfo project)
        {
            _logger.Debug("UpdateUploadedProjectStatus");
            if (project.UploadStatus == UploadStatus.OnWeb)
            {
                UploadInfo uploadInfo;
                // When the dictionary holds any entries, the stored info is removed and passed on;
                // if this id is not among them, uploadInfo is null and OnUploadedProjectUpdated
                // only logs a warning. When the dictionary is empty, a new UploadInfo for all
                // files is built so the event still fires.
                if (_uploadedProjects.Count > 0)
                {
                    _uploadedProjects.TryRemove(project.ProjectId, out uploadInfo);
                }
                else
                {
                    uploadInfo = new UploadInfo
                    {
                        Status = project.UploadStatus,
                        Error = project.UploadError,
                        ProjectInfo = project,
                        UploadFileType = UploadFiles.All,
                        ShouldUpdateWorkOrder = false
                    };
                }

                // Any error during the link step is logged inside CreateProjectLink, so the event
                // below is raised whether or not a link was stored.
                CreateProjectLink(project.CompanyId, project.ProjectId);
                OnUploadedProjectUpdated(uploadInfo);
            }
            else
            {
                // For any status other than OnWeb the entry stays in the dictionary. Once its
                // Status is no longer Importing or WaitingForImport, the poller stops asking about
                // it.
                if (_uploadedProjects.TryGetValue(project.ProjectId, out var uploadInfo))
                {
                    uploadInfo.Status = project.UploadStatus;
                    if (project.UploadStatus == UploadStatus.Failed)
                    {
                        OnUploadedProjectFailed(uploadInfo);
                    }
                }
            }
        }

        [Obsolete("This is only for tests - to be removed later and all related Miraculix stuff")]
        public void AddMiraculixProjectToUpload(ProjectInfo project, UploadProjectInfo projectInfo)
        {
            // Skips the database, id, status and validation gates; only the space check in
            // EnqueueProjectUpload still applies.
            _logger.Debug("AddProjectToUpload: {0}", project.ProjectName);
            project.UploadError = UploadError.None;
            project.UploadStatus = UploadStatus.AddedToQueue;
            EnqueueProjectUpload(projectInfo);
        }

        /// <summary>
        /// Convenience overload that uploads all project files.
        /// </summary>
        public void AddProjectToUpload(ProjectInfo project)
        {
            AddProjectToUpload(project, UploadFiles.All);
        }

        public void AddProjectToUpload(ProjectInfo project, UploadFiles uploadFiles)
        {
            // PrepareUploadProjectInfo throws when the project database cannot be opened, so this
            // overload can throw before any gate runs.
            var projectInfo = PrepareUploadProjectInfo(project);
            projectInfo.UploadFiles = uploadFiles;
            AddProjectToUpload(projectInfo);
        }

        /// <summary>
        /// The gates run in a fixed order: database record, id match and current status, web
        /// validation, the exchange folder notice, then the queue. Each early return leaves a
        /// status or a popup explaining why the project was not queued.
        /// </summary>
        public void AddProjectToUpload(UploadProjectInfo projectInfo)
        {
            var project = projectInfo.ProjectInfo;
            _logger.Debug("AddProjectToUpload: {0}", project.ProjectName);
            var projectRecord = GetProjectRecord(project);
            if (projectRecord == null)
            {
                // The project database could not be read: the status becomes Cancelled and no
                // error code is set.
                project.UploadStatus = UploadStatus.Cancelled;
                return;
            }
            // Returns true for an id mismatch, after showing a popup and leaving the status
            // unchanged, and also for a project that is already somewhere in the pipeline.
            if (CannotUploadProject(projectRecord, project))
            {
                return;
            }
            if (ValidationDeniesUpload(projectRecord, project))
            {
                // ValidationDeniesUpload may already have set Failed with ConnectionFailed.
                // WebValidationFailed is only applied when no error code was recorded.
                if (project.UploadError == UploadError.None)
                {
                    project.UploadStatus = UploadStatus.WebValidationFailed;
                }
                return;
            }

            // Only informs the user; the upload goes ahead either way.
            NotifyIfExchangeNotUploaded(projectRecord);

            // Clears the error from any earlier attempt before the project is queued.
            project.UploadError = UploadError.None;
            project.UploadStatus = UploadStatus.AddedToQueue;
            EnqueueProjectUpload(projectInfo);
        }

        private void EnqueueProjectUpload(UploadProjectInfo projectInfo)
        {
            if (CheckAvaliableSpace(projectInfo))
            {
                // Progress restarts at zero because a re-upload may carry progress left over from
                // an earlier run.
                projectInfo.ProjectInfo.Progress = 0;
                _queue.TryAdd(projectInfo.ProjectInfo.ProjectId, projectInfo);
                // Removing the earlier entry stops polling and events for the previous upload of
                // this id, and frees its size from GetQueuedProjectsSize.
                _uploadedProjects.TryRemove(projectInfo.ProjectId, out var uploadInfo);
                // A running loop picks up the new entry, because it checks _queue.Count on every
                // pass. Only a finished loop is replaced.
                if (_uploadProjectsTask?.IsCompleted == true)
                {
                    _uploadProjectsTask = null;
                }
                if (_uploadProjectsTask == null)
                {
                    // The lambda reads the token from the shared source, so LogOut's cancellation
                    // reaches this loop.
                    _uploadProjectsTask = new Task(() => UploadProjects(_taskCancellationTokenSource.Token));
                    _uploadProjectsTask.Start();
                }
            }
            else
            {
                // Nothing is queued and no popup is shown; the caller sees Failed with
                // NotEnoughSpace on the ProjectInfo.
                _logger.Debug("UploadFailed: {0}", UploadError.NotEnoughSpace);
                projectInfo.ProjectInfo.UploadStatus = UploadStatus.Failed;
                projectInfo.ProjectInfo.UploadError = UploadError.NotEnoughSpace;
            }
        }

        /// <summary>
        /// Uses the same replace-when-completed pattern as the upload task, so every finished
        /// upload shares one poller.
        /// </summary>
        private void RunUploadedProjectStatusUpdate()
        {
            if (_updateProjectTask?.IsCompleted == true)
            {
                _updateProjectTask = null;
            }
            if (_updateProjectTask == null)
            {
                // Task.Run unwraps the async lambda, so _updateProjectTask completes only when the
                // polling loop has ended.
                _updateProjectTask = Task.Run(() => UpdateUploadedProjectStatus(_taskCancellationTokenSource.Token));
            }
        }

        /// <summary>
        /// Returns the first PROJECT row, or null when the database cannot be opened. A null
        /// UserDatabase is allowed in using, but reading its Entity throws; the catch turns that
        /// into a debug log and a null result.
        /// </summary>
        private PROJECT GetProjectRecord(ProjectInfo project)
        {
            PROJECT projectRecord = null;
            try
            {
                using (var projectDbConnection = GetUserDatabase(project))
                {
                    projectRecord = projectDbConnection.Entity.PROJECT.FirstOrDefault();
                }
                // Forces a full collection and waits for finalizers after the connection is
                // disposed, so finalizable objects it left behind are processed before the method
                // returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception)
            {
                _logger.Debug("Project cannot be uploaded. Problem with connecting to UserDatabase for project: {0}", project.ProjectName);
            }
            return projectRecord;
        }

        private void NotifyIfExchangeNotUploaded(PROJECT project)
        {
            // User settings are loaded from the web service on every call.
            var userSettings = new WebUserSettingApiService().Load();
            if (HasExchangeData(project) && userSettings.UploadExchangeFolder == false)
            {
                // With no main form there is nowhere to show the popup, so the notice is skipped.
                if (!(WCProject.MainForm is Form mainForm)) { return; }
                var message = Translation.Txt(CLASS_NAME, "ProjExchangeNotUploaded", "'{0}' Exchange directory contains data but not selected for upload");
                ShowNotification(() => new InfoPopup(Screen.FromControl(mainForm), string.Format(message, project.PRJ_Key), string.Empty, InfoPopup.Type.Warning).Show());
            }
        }

        private bool HasExchangeData(PROJECT project)
        {
            // For a project path such as D:\Projects\P1 this checks D:\Projects\P1\Misc\Exchange.
            // Any file or subfolder in it counts as data.
            var exchangePath = Path.Combine(project.PRJ_Path, "Misc", "Exchange");
            return Directory.Exists(exchangePath) && Directory.EnumerateFileSystemEntries(exchangePath).Any();
        }

        /// <summary>
        /// Returns true in two cases: the project database's PRJ_PK differs from the system-side
        /// id, which shows a popup, or the project's status shows it is already queued, uploading
        /// or importing.
        /// </summary>
        private bool CannotUploadProject(PROJECT project, ProjectInfo projectInfo)
        {
            if (project.PRJ_PK != projectInfo.ProjectId)
            {
                var mainForm = WCProject.MainForm as Form;
                var caption = Translation.Txt(CLASS_NAME, "CantUploadProjectCaption", "Project '{0}' couldn't be uploaded");
                var message = Translation.Txt(CLASS_NAME, "ProjectIdMismatch", "Project id from project database is not matching project id from system database. This could be fixed by removing project from list and adding it back manually");
                ShowNotification(() => new InfoPopup(Screen.FromControl(mainForm), message, string.Format(caption, projectInfo.ProjectName), InfoPopup.Type.Error).Show());
                return true;
            }
            // Only None, OnWeb, Failed, Cancelled and WebValidationFailed allow a new upload. For
            // example, AddedToQueue or WaitingForImport blocks a duplicate.
            return projectInfo.UploadStatus != UploadStatus.None &&
                   projectInfo.UploadStatus != UploadStatus.OnWeb &&
                   projectInfo.UploadStatus != UploadStatus.Failed &&
                   projectInfo.UploadStatus != UploadStatus.Cancelled &&
                   projectInfo.UploadStatus != UploadStatus.WebValidationFailed;
        }

        /// <summary>
        /// Outcomes: no company settings means Failed with ConnectionFailed and upload denied;
        /// Disabled means allowed; a missing validation file or validator means denied with no
        /// error code; validator errors show a popup and deny the upload only under DenyOnFailure.
        /// </summary>
        private bool ValidationDeniesUpload(PROJECT project, ProjectInfo projectInfo)
        {
            var validationDeniesUpload = false;
            var companySetting = new CompanySettingApiService().Load();
            if (companySetting == null)
            {
                projectInfo.UploadError = UploadError.ConnectionFailed;
                projectInfo.UploadStatus = UploadStatus.Failed;
                return true;
            }
            if (companySetting.ValidationPolicy == ValidationPolicy.Disabled)
            {
                return false;
            }
            var validationFile = GetValidationFile(project);
            if (validationFile == null)
            {
                return true;
            }
            var validator = CreateProjectValidator(project, validationFile);
            if (validator == null)
            {
                _logger.Info("Couldn't create Validator for project \"" + project.PRJ_Key + "\"");
                return true;
            }
            validator.Validate();
            if (validator.HasErrors)
            {
                NotifyAboutValidationErrors(companySetting.ValidationPolicy, project.PRJ_Key);
                // Under AllowOnFailure the popup is still shown, but the upload goes ahead.
                validationDeniesUpload = companySetting.ValidationPolicy == ValidationPolicy.DenyOnFailure;
            }
            return validationDeniesUpload;
        }

        /// <summary>
        /// The popup carries an action that opens the validator, but only when the project with
        /// this key is the one currently open.
        /// </summary>
        private void NotifyAboutValidationErrors(ValidationPolicy validationPolicy, string projectKey)
        {
            InfoPopup.Type popupType;
            var message = string.Empty;
            switch (validationPolicy)
            {
                case ValidationPolicy.AllowOnFailure:
                    message = Translation.Txt(CLASS_NAME, "WebValidationAllowOnFailure", "Project '{0}' did not pass the web validation successfully.");
                    popupType = InfoPopup.Type.Warning;
                    break;
                case ValidationPolicy.DenyOnFailure:
                    message = Translation.Txt(CLASS_NAME, "WebValidationDenyOnFailure", "Web Validation failed for project '{0}'. Cannot upload.");
                    popupType = InfoPopup.Type.Error;
                    break;
                // Any other policy leaves the message empty, so no popup appears.
                default:
                    popupType = InfoPopup.Type.Warning;
                    break;
            }
            if (!string.IsNullOrEmpty(message))
            {
                message = string.Format(message, projectKey);
                var mainForm = WCProject.MainForm as Form;
                Action openValvaRiaValidator = () =>
                {
                    if (WCProject.CurrentProject?.ThisProject.PRJ_Key == projectKey)
                    {
                        Messaging.SpreadMessage(this, Messages.OpenValidator);
                    }
                };
                ShowNotification(() => new InfoPopup(Screen.FromControl(mainForm), message, openValvaRiaValidator, string.Empty, popupType).Show());
            }
        }

        /// <summary>
        /// Popups must be created on the UI thread. BeginInvoke from a worker thread queues the
        /// action without waiting for it, while on the UI thread the action runs inline. A main
        /// form is required here.
        /// </summary>
        private void ShowNotification(Action action)
        {
            var mainForm = WCProject.MainForm as Form;

            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Builds the validator from two connections, the project's data connection and its meta
        /// connection. Returns null when the system database has no directory entry for the
        /// project.
        /// </summary>
        private ProjectValidator CreateProjectValidator(PROJECT project, FileInfo validationFile)
        {
            var prj = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(project.PRJ_PK);
            if (prj == null)
            {
                return null;
            }
            var valvariaConnection = new DataConnector(prj.GetConnection()).Connection;
            var metaConnectionInfo = new DataConnector(new Project(project).GetMetaConnection()).Connection;

            
            return new ProjectValidator(valvariaConnection as System.Data.IDbConnection, validationFile, metaConnectionInfo as System.Data.IDbConnection);
        }

        /// <summary>
        /// A local copy under Misc\WebValidation less than a day old is used as is. Otherwise the
        /// file is downloaded again; for example, a copy written 30 hours ago is replaced. Returns
        /// null when no file could be obtained.
        /// </summary>
        public FileInfo GetValidationFile(PROJECT project)
        {
            if (!project.PRJ_DefTemplate_REF.HasValue)
            {
                _logger.Info(project.PRJ_Key + "|Missing default template for project. PRJ_DefTemplate_REF field is empty.");
                return null;
            }

            // Gets an empty name when the template or its first catalog header cannot be found;
            // that returns null here without any popup.
            var validationFileName = GetValidationFileName(project.PRJ_DefTemplate_REF.Value);
            if (string.IsNullOrEmpty(validationFileName))
            {
                return null;
            }
            var misc = Path.Combine(project.PRJ_Path, @"Misc\WebValidation");

            var validationFile = new FileInfo(Path.Combine(misc, validationFileName));
            if (validationFile.Exists)
            {
                if (validationFile.LastWriteTime > DateTime.Now.AddDays(-1))
                {
                    return validationFile;
                }
            }

            // Uses a temporary UploadService against the company bucket just to download the file.
            var uploadService = new UploadService(GetProjectUploadInfo(project), WebConnector.Instance.CompanyBucketName);
            validationFile = uploadService.DownloadValidationFile(WebConnector.Instance.CompanyBucketName, misc, validationFileName);

            if (validationFile == null)
            {
                _logger.Info("Web Validation file not found for project '" + project.PRJ_Key + "'");
                var message = Translation.Txt(CLASS_NAME, "WebValidationFileNotFound", "Web Validation file not found. Please contact your Company Administrator.");
                ShowNotification(() => new InfoPopup(Screen.FromControl(WCProject.MainForm as Form), message, string.Empty, InfoPopup.Type.Error).Show());
            }

            return validationFile;
        }

        /// <summary>
        /// Builds a minimal upload description from the system database's PROJDIR row, which is
        /// needed by the download service. The ProjectInfo is null when no row matches.
        /// </summary>
        private UploadProjectInfo GetProjectUploadInfo(PROJECT project)
        {
            var info = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR
                .Where(o => o.PDIR_PK == project.PRJ_PK)
                .Select(x => new ProjectInfo
                {
                    IsOnVX = true,
                    ProjectDate = x.PDIR_CreationDate,
                    ProjectId = x.PDIR_PK,
                    ProjectName = x.PDIR_Key,
                    ProjectDatabaseType = x.PDIR_DatabaseType
                })
                .FirstOrDefault();
            return new UploadProjectInfo { ProjectInfo = info, ProjectPath = project.PRJ_Path, ProjectName = project.PRJ_Key };
        }

        /// <summary>
        /// Builds the name from the header of the template's first assigned catalog, in the form
        /// Validation_BaseType_CustomType_Country_Language_ObjectType.xml.
        /// </summary>
        private static string GetValidationFileName(Guid templateId)
        {
            var template = TemplateCatalogProvider.GetWCTemplate(templateId);

            if (template == null)
            {
                return "";
            }

            var catalogHeader = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(x => x.CAT_PK == template.AssignedCatalogs.FirstOrDefault()?.Id);
            if (catalogHeader != null)
            {
                return "Validation_" + catalogHeader.CAT_BaseType + "_" + catalogHeader.CAT_CustomType + "_" + catalogHeader.CAT_Country + "_" + catalogHeader.CAT_Language + "_" + catalogHeader.CAT_ObjectType + ".xml";
            }
            return "";
        }

        /// <summary>
        /// Bytes already reserved: the sizes of queued projects plus those of uploaded projects
        /// still Importing. For example, queued 2 GB and 1 GB plus 0.5 GB importing gives 3.5 GB.
        /// Entries in WaitingForImport are not counted.
        /// </summary>
        public long GetQueuedProjectsSize()
        {
            return _queue.Sum(x => x.Value.Size) + _uploadedProjects.Where(x => x.Value.Status == UploadStatus.Importing).Sum(x => x.Value.PojectSize);
        }

        /// <summary>
        /// When the project asked for is the one uploading, the current upload is cancelled and
        /// success is reported. Otherwise the project is only removed from the queue,
        /// and a project that is not queued also counts as removed.
        /// </summary>
        public bool RemoveProjectFromQueue(ProjectInfo rowData)
        {
            // A local copy is taken because the upload thread resets the field to null in its
            // finally block, which could happen between the check and the cancel call.
            var currentService = _currentProjectUploadService;
            if (currentService != null && currentService.Project.ProjectId == rowData.ProjectId)
            {
                lock (currentService)
                {
                    // Only asks the running service to cancel. The upload thread then finishes the
                    // project on its own through FinishProjectUpload.
                    currentService.CancelUpload();
                }
                return true;
            }
            else
            {
                // Returns true when the id is absent or was removed, and false only when removal
                // fails after the id was found.
                return !_queue.ContainsKey(rowData.ProjectId) || _queue.TryRemove(rowData.ProjectId, out var uploadInfo);
            }
        }

        /// <summary>
        /// Throws when the project database cannot be opened, and First throws when the PROJECT
        /// table is empty. The CompanyId set here is later replaced by the licence's CompanyId in
        /// CheckAvaliableSpace.
        /// </summary>
        internal UploadProjectInfo PrepareUploadProjectInfo(ProjectInfo project)
        {
            using (var projectDbConnection = GetUserDatabase(project))
            {
                if (projectDbConnection == null)
                {
                    _logger.Error("{0}: Can't connect to project database", project.ProjectName);
                    throw new Exception("Can't connect to project database");
                }

                var prjInfo = projectDbConnection.Entity.PROJECT.Select(x => new
                {
                    x.PRJ_Path,
                    x.PRJ_Key
                }).First();

                return new UploadProjectInfo
                {
                    ProjectInfo = project,
                    ProjectPath = prjInfo.PRJ_Path,
                    ProjectName = prjInfo.PRJ_Key,
                    CompanyId = WebConnector.Instance.UserCompanyId
                };
            }
        }

        /// <summary>
        /// A missing project path throws instead of returning false. The exception propagates out
        /// of AddProjectToUpload to its caller.
        /// </summary>
        private bool CheckAvaliableSpace(UploadProjectInfo project)
        {
            if (!Directory.Exists(project.ProjectPath))
            {
                throw new Exception("Project Path not found");
            }
            var projectSize = GetExpectedProjectSize(project);

            //If existing project is updated, Web size should be deducted from the calculation
            if (project.ProjectInfo.WebDiskUsage > 0)
            {
                // Example: local size 5 GB and web usage 3 GB give 2 GB. Local 2 GB and web 3 GB
                // give 0, never a negative size.
                var diff = projectSize - project.ProjectInfo.WebDiskUsage;
                projectSize = diff > 0 ? diff : 0;
            }

            // A fresh licence is fetched on every check, so space used by other uploads is always
            // current.
            LatestCompanyLicense = _webLicenceApiService.GetCompanyLicense();   
            // Example: total 100 GB, used 90 GB, already queued 6 GB and this project 5 GB gives
            // 101 GB, which is rejected. An exact fit is accepted.
            if (LatestCompanyLicense.SpaceTotalInBytes < (LatestCompanyLicense.SpaceUsedInBytes + projectSize + GetQueuedProjectsSize()))
            {
                return false;
            }
            // The size is stored only when accepted; GetQueuedProjectsSize later sums it.
            project.Size = projectSize;
            project.CompanyId = LatestCompanyLicense.CompanyId;
            return true;
        }

        /// <summary>
        /// Adds the Video and Picture folder sizes on top of the project directory's size. For
        /// example, a 10 GB directory with 3 GB of Video and 2 GB of Picture gives 15 GB.
        /// </summary>
        private static long GetExpectedProjectSize(UploadProjectInfo project)
        {
            var size = CommonTools.GetDirectorySize(project.ProjectPath);
            var videoPath = Path.Combine(project.ProjectPath, "Video");
            if (Directory.Exists(videoPath))
            {
                size += CommonTools.GetDirectorySize(videoPath);
            }
            var picturePath = Path.Combine(project.ProjectPath, "Picture");
            if (Directory.Exists(picturePath))
            {
                size += CommonTools.GetDirectorySize(picturePath);
            }
            return size;
        }

        /// <summary>
        /// Returns null when the system database has no directory entry or no connection for the
        /// project. The caller owns the returned UserDatabase and must dispose it.
        /// </summary>
        private UserDatabase GetUserDatabase(ProjectInfo projectInfo)
        {
            _logger.Debug("{0}: GetUserDatabase", projectInfo.ProjectName);
            var prj = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(projectInfo.ProjectId);
            if (prj == null)
            {
                _logger.Debug("{0}: GetUserDatabase - proj = null", projectInfo.ProjectName);
                return null;
            }
            var connectionInfo = prj.GetConnection();
            if (connectionInfo == null)
            {
                _logger.Debug("{0} ConnectionInfo was null, cancelling upload.", projectInfo.ProjectName);
                return null;
            }
            var nativeConnection = new DataConnector(connectionInfo);
            var conn = new DataConnector(nativeConnection, "WCUSER", true);
            UserDatabase userDatabase = new UserDatabase(conn, false);
            return userDatabase;
        }

        /// <summary>
        /// Loops while any entry is Importing or WaitingForImport. The token is checked once per
        /// pass, but the delay ignores it, so cancellation takes effect up to five seconds late and
        /// ends the task as cancelled.
        /// </summary>
        private async Task UpdateUploadedProjectStatus(CancellationToken cancellationToken)
        {
            while (_uploadedProjects.Count(p => p.Value.Status == UploadStatus.Importing || p.Value.Status == UploadStatus.WaitingForImport) > 0)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var projects = GetUploadedProjectsToUpdateStatus();

                UpdateProjectStatus(projects);
                await Task.Delay(5000);
            }
        }

        /// <summary>
        /// Collects a snapshot of the projects to poll, so status changes made while processing do
        /// not affect this enumeration.
        /// </summary>
        private IEnumerable<ProjectInfo> GetUploadedProjectsToUpdateStatus()
        {
            var importigProjectids = new ConcurrentBag<ProjectInfo>();

            foreach (var uploadedProject in _uploadedProjects)
            {
                if (uploadedProject.Value.Status == UploadStatus.Importing || uploadedProject.Value.Status == UploadStatus.WaitingForImport)
                {
                    importigProjectids.Add(uploadedProject.Value.ProjectInfo);
                }
            }

            return importigProjectids;
        }

        /// <summary>
        /// Sends one server request for all the ids, then maps each project's reply to a status, a
        /// progress value and a text, and passes the result on to UpdateUploadedProjectStatus.
        /// </summary>
        public void UpdateProjectStatus(IEnumerable<ProjectInfo> projectList)
        {
            var projectsIds = projectList.Select(f => f.ProjectId).ToList();
            var projectStatuses = new UploadProjectApiService().UpdateImportingProjectsStatus(projectsIds);
            foreach (var project in projectList)
            {
                var projectProgress = projectStatuses.FirstOrDefault(x => x.ProjectId == project.ProjectId);
                var projectStatus = projectProgress?.Status;
                // Example: CurrentProgress 30 of MaxProgress 120 gives 25. A project missing from
                // the reply gets 0.
                var percent = projectProgress != null ? (int)Math.Round(projectProgress.CurrentProgress * 100 / (float)projectProgress.MaxProgress) : 0;
                project.Progress = percent;
                _logger.Info("{0}: Enterprise project status: {1}", project.ProjectName, projectStatus);
                if (projectStatus == ProjectUploadProgressStatus.Fail)
                {
                    if (project.UploadStatus != UploadStatus.Failed)
                    {
                        _logger.Warning("{0}: Enterprise project status returned Failed", project.ProjectName);
                    }
                }

                // A project absent from the server's reply is treated as Failed.
                if (projectStatus.HasValue)
                {
                    switch (projectStatus)
                    {
                        case ProjectUploadProgressStatus.Success:
                        {
                            project.Progress = 100;
                            project.UploadStatus = UploadStatus.OnWeb;
                            break;
                        }
                        case ProjectUploadProgressStatus.Fail:
                        {
                            project.Progress = 0;
                            project.UploadStatus = UploadStatus.Failed;
                            break;
                        }
                        case ProjectUploadProgressStatus.Waiting:
                        {
                            project.Progress = 0;
                            project.UploadStatus = UploadStatus.WaitingForImport;
                            break;
                        }
                        // Processing keeps the percentage computed above, while every other case
                        // resets or fixes the progress.
                        case ProjectUploadProgressStatus.Processing:
                        {
                            project.UploadStatus = UploadStatus.Importing;
                            break;
                        }
                        default:
                        {
                            project.Progress = 0;
                            project.UploadStatus = UploadStatus.Failed;
                            break;
                        }
                    }
                }
                else
                {
                    project.Progress = 0;
                    project.UploadStatus = UploadStatus.Failed;
                }

                // The display text is set before the status is propagated, so event handlers see
                // the current text.
                UpdateImportStatusText(projectProgress, project);
                UpdateUploadedProjectStatus(project);
            }
        }

        /// <summary>
        /// Sets the display text: Uploading shows raw counts such as 30/120, Importing shows a
        /// percentage such as 25%, and WaitingForImport shows the queue position or, at position
        /// zero or less, Next in queue.
        /// </summary>
        private void UpdateImportStatusText(ProjectUploadProgressModel projectProgress, ProjectInfo project)
        {
            if (projectProgress == null)
            {
                return;
            }

            if (project.UploadStatus == UploadStatus.Uploading)
            {
                project.UploadingText = $"{projectProgress.CurrentProgress}/{projectProgress.MaxProgress}";
                return;
            }
            
            if (project.UploadStatus == UploadStatus.Importing)
            {
                project.UploadingText = $"{(int)project.Progress}%";
            }

            if (project.UploadStatus == UploadStatus.WaitingForImport && projectProgress.CurrentQueuePosition > 0)
            {
                project.UploadingText = Translation.Txt(CLASS_NAME, "ProjectImportingNumberInQueue", "No.: {0} in queue", projectProgress.CurrentQueuePosition);
                return;
            }
            
            if (project.UploadStatus == UploadStatus.WaitingForImport)
            {
                project.UploadingText = Translation.Txt(CLASS_NAME, "ProjectImportingNextInQueue", "Next in queue");
            }
        }

        /// <summary>
        /// Runs on the background task. Each pass takes one entry and removes it from the queue
        /// before working on it, so a failure in one project does not stop the loop; only
        /// cancellation does.
        /// </summary>
        private void UploadProjects(CancellationToken cancellationToken)
        {
            _logger.Debug("UploadPojects Queue: {0}", _queue.Count);
            while (_queue.Count > 0)
            {
                // The entry taken follows dictionary order, which need not match the order in
                // which projects were queued.
                var project = _queue.Values.FirstOrDefault();
                if (project != null)
                {
                    _queue.TryRemove(project.ProjectId, out var projectInfoRemovedFromQueue);
                    try
                    {
                        // On continue and on break the finally block still runs, so the temporary
                        // files are deleted and the service field is cleared.
                        if (!PrepareProjectForUpload(project, cancellationToken))
                        {
                            continue;
                        }

                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }

                        // Item1 is the HTTP status and Item2 the init response; both must be valid
                        // before any file is sent.
                        var initProjectUpload = _uploadProjectApiService.InitProjectUpload(project.ProjectId, project.CompanyId, project.ProjectName, project.ProjectInfo.ProjectDate);

                        if (initProjectUpload.Item1 == HttpStatusCode.OK && initProjectUpload.Item2 != null)
                        {
                            _logger.Debug("{0}: InitProjectUploaded", project.ProjectName);
                            UploadProjectFiles(project, initProjectUpload.Item2);
                           
                            if (cancellationToken.IsCancellationRequested)
                            {
                                break;
                            }

                            FinishProjectUpload(project);
                        }
                        else
                        {
                            // BadRequest and Forbidden still mark the project Failed, but without
                            // a popup or a progress message.
                            var showError = initProjectUpload.Item1 != HttpStatusCode.BadRequest && initProjectUpload.Item1 != HttpStatusCode.Forbidden;
                            var init_caption = Translation.Txt(CLASS_NAME, "ConnectionFailed", "Couldn't connect to Web to init project upload, please check your internet connection and try again");
                            var init_error = $"{project.ProjectName}: Upload init failed due to connection issues";
                            SetUploadError(project, UploadError.ConnectionFailed, init_caption, init_error, null, showError);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Exception(ex, $"{project.ProjectName}: Upload failed");
                        project.ProjectInfo.UploadStatus = UploadStatus.Failed;
                        project.ProjectInfo.UploadError = UploadError.ConnectionFailed;
                    }
                    finally
                    {
                        // Runs on success, failure, continue and break alike.
                        _currentProjectUploadService = null;
                        project.DeleteTemporaryDatabaseFiles();
                    }
                    // Checked after cleanup so that the current project's temporary files are
                    // deleted before the loop exits.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Steps: sanitise the name, reset status and errors, check database integrity, create
        /// temporary database files, make media paths relative. An integrity exception maps to
        /// DbIntegrityCheckFailed and any other exception to DbPreparationFailed, and both show a
        /// popup.
        /// </summary>
        private bool PrepareProjectForUpload(UploadProjectInfo project, CancellationToken cancellationToken)
        {
            try
            {
                project.ProjectName = V9FileStructure.GetValidFileName(project.ProjectName).Trim();
                project.ProjectInfo.UploadStatus = UploadStatus.PreparingDataForUpload;
                project.ProjectInfo.UploadErrorCustomText = string.Empty;
                project.ProjectInfo.UploadError = UploadError.None;

                project.ValidateConstrainstIntegrity(cancellationToken);
                project.CreateTemporaryDatabaseFiles(cancellationToken);
                project.ChangeMediaPathsToRelative(cancellationToken);

                GC.Collect();
                GC.WaitForPendingFinalizers();

                return true;
            }
            catch (ValidateDatabaseIntegrityExeption ex)
            {
                var caption = Translation.Txt(CLASS_NAME, "DatabaseIntegrityCheckFailed", "'{0}' Database integrity check failed");
                var error = $"{project.ProjectName}: Upload failed due to db integrity failure";
                SetUploadError(project, UploadError.DbIntegrityCheckFailed, caption, error, ex);
                return false;
            }
            catch (Exception ex)
            {
                var caption = Translation.Txt(CLASS_NAME, "DatabasePreparationFailed", "'{0}' Failed to prepare project database for upload");
                var error = $"{project.ProjectName}: Upload failed due to temp db preparation failure";
                SetUploadError(project, UploadError.DbPreparationFailed, caption, error, ex);
                return false;
            }
        }

        private void UploadProjectFiles(UploadProjectInfo project, WebInitUploadProcessResponseModel initUpload)
        {
            // Stored in the field before sending, so RemoveProjectFromQueue and LogOut can cancel
            // this transfer.
            _currentProjectUploadService = new UploadService(project, initUpload?.BucketName);
            project.ProjectInfo.WebProjectId = initUpload.WebProjectId;
            project.ProjectInfo.ProjectFolderName = initUpload.BucketName;
            _logger.Debug("{0}: Total bytes to upload: {1}", project.ProjectName, _currentProjectUploadService.TotalBytesToUpload);
            var uploadStatus = _currentProjectUploadService.UploadProject();
            _logger.Debug(string.Format("{0}: UploadProject status: {1}", project.ProjectName, uploadStatus.Status));
            // A transfer reported as succeeded with a byte count different from the expected total
            // gets a warning placed first among its error notifications, plus a popup.
            if (uploadStatus.Status == UploadProjectStatus.Succeeded
                && uploadStatus.TotalTransferredBytes != _currentProjectUploadService.TotalBytesToUpload)
            {
                var msg = Translation.Txt(CLASS_NAME, "sentLessDataAmountThanProjectSize", "Sent less data amount than total project size. Project might be not complete. Please consider uploading project again");
                uploadStatus.ErrorNotifications.Insert(0, msg);
                var mainForm = WCProject.MainForm as Form;
                ShowNotification(() => new InfoPopup(Screen.FromControl(mainForm), msg, string.Empty, InfoPopup.Type.Warning).Show());
            }
            else if(uploadStatus.Status == UploadProjectStatus.Failed)
            {
                var upload_caption = Translation.Txt(CLASS_NAME, "FilesUploadFailed", "Failed to upload files to Web, please check your internet connection and try again");
                var upload_error = $"{project.ProjectName}: Upload files failed due to connection issues";
                SetUploadError(project, UploadError.ConnectionFailed, upload_caption, upload_error);
            }

            project.ProjectInfo.UploadErrorCustomText = uploadStatus.ErrorNotificationsFormattedText;
            // Assigned after any SetUploadError call, so the final status comes from the mapped
            // upload result while the error code set above remains.
            project.ProjectInfo.UploadStatus = uploadStatus.MapStatusToUploadStatus();
        }

        /// <summary>
        /// Has three outcomes: a cancelled or failed transfer is reported and dropped, a rejected
        /// completion message is marked as a connection failure, and otherwise the project is
        /// recorded for import polling.
        /// </summary>
        private void FinishProjectUpload(UploadProjectInfo project)
        {
            if (project.ProjectInfo.UploadStatus == UploadStatus.Cancelling)
            {
                OnProjectUploadFailed(project);
                project.ProjectInfo.UploadStatus = UploadStatus.Cancelled;
                _uploadedProjects.TryRemove(project.ProjectId, out var uploadInfo);
                // The server is told to discard the partial upload after subscribers have been
                // notified.
                _uploadProjectApiService.CancelProjectUpload(project.ProjectId);
                return;
            }

            if (project.ProjectInfo.UploadStatus == UploadStatus.Failed)
            {
                OnProjectUploadFailed(project);
                project.ProjectInfo.UploadStatus = UploadStatus.Failed;
                _uploadedProjects.TryRemove(project.ProjectId, out var uploadInfo);
                return;
            }

            // This message asks the server to start importing the uploaded files.
            var isSend = _uploadProjectApiService.SendProjectUploadedMessage(project.ProjectId);

            if (!isSend)
            {
                var import_caption = Translation.Txt(CLASS_NAME, "ConnectionFailed", "Couldn't connect to Web to start project import, please check your internet connection and try again");
                var import_error = $"{project.ProjectName}: Upload complete failed due to connection issues";
                SetUploadError(project, UploadError.ConnectionFailed, import_caption, import_error);
                OnProjectUploadFailed(project);
                _uploadedProjects.TryRemove(project.ProjectId, out var uploadInfo);

                return;
            }

            OnProjectUploaded(project);
            project.ProjectInfo.UploadStatus = UploadStatus.WaitingForImport;
            // GetOrAdd keeps any entry that already exists; EnqueueProjectUpload removed the
            // earlier entry, so a new one is normally added.
            _uploadedProjects.GetOrAdd(project.ProjectId, new UploadInfo
            {
                Status = project.ProjectInfo.UploadStatus,
                UploadedDate = DateTime.Now,
                Error = project.ProjectInfo.UploadError,
                PojectSize = project.Size,
                ProjectInfo = project.ProjectInfo,
                UploadFileType = project.UploadFiles,
                ShouldUpdateWorkOrder = project.ShouldUpdateWorkOrderStatus
            });
            // Starts the poller, or leaves the running one to pick up this entry.
            RunUploadedProjectStatusUpdate();
        }

        /// <summary>
        /// Logs the error, sets Failed and the error code, and unless showError is false shows a
        /// popup and a progress message. The caption's {0} is filled with the project name, and the
        /// exception text is appended when an exception is given.
        /// </summary>
        private void SetUploadError(UploadProjectInfo project, UploadError uploadError, string caption, string error, Exception ex = null, bool showError = true)
        {
            if (ex != null)
            {
                _logger.Exception(ex, error);
            }
            else
            {
                _logger.Debug(error);
            }

            project.ProjectInfo.UploadStatus = UploadStatus.Failed;
            project.ProjectInfo.UploadError = uploadError;
            if (showError)
            {
                var mainForm = WCProject.MainForm as Form;
                ShowNotification(() => new InfoPopup(Screen.FromControl(mainForm), string.Format(caption, project.ProjectName), string.Empty, InfoPopup.Type.Error).Show());
                var progressMessage = string.Format(caption, project.ProjectName);
                if (ex != null)
                {
                    progressMessage += ". " + ex.Message;
                }
                Process.ProgressSimple(this, 0, progressMessage);
            }
        }

        /// <summary>
        /// Only runs when the company setting asks for a link after upload. The open project is
        /// updated through its own context; otherwise an UPDATE without a WHERE clause writes the
        /// link into every PROJECT row. Any error is logged and swallowed.
        /// </summary>
        private void CreateProjectLink(Guid companyId, Guid projectId)
        {
            try
            {
                var settings = _settingsCompanyApiService.Load();
                if (!settings.IsLinkCreatedAfterUploading)
                {
                    return;
                }

                var projectLinkResult = _webProjectApiService.GetProjectLinkUrlAfterUploading(companyId, projectId);

                if (string.IsNullOrEmpty(projectLinkResult))
                {
                    return;
                }

                var prj = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(projectId);
                var connectionInfo = prj.GetConnection();

                if (WCProject.CurrentProject != null && WCProject.CurrentProject.ThisProject.PRJ_PK == projectId)
                {
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
                    {
                        PROJECT projectRecord = dbContext.PROJECT.First();
                        projectRecord.PRJ_WebLink = projectLinkResult;
                        dbContext.SaveAndSendMessages();
                    });
                }
                else
                {
                    // Single quotes in the link are doubled so they stay inside the SQL string
                    // literal.
                    DataConnector.ExecuteCommand(connectionInfo, "UPDATE PROJECT SET PRJ_WebLink = '" + projectLinkResult.Replace("'", "''") + "'");
                }
            }
            catch (Exception e)
            {
                _logger.Error("Error during creating project link", e);
            }
        }

        private void OnProjectUploadFailed(UploadProjectInfo project)
        {
            ProjectUploadFailed?.Invoke(this, new ProjectUploadedEventArgs(project.ProjectInfo, project.UploadFiles, project.ShouldUpdateWorkOrderStatus));
        }

        private void OnProjectUploaded(UploadProjectInfo project)
        {
            if (project == null)
            {
                _logger.Warning("OnProjectUploaded called with null argument");
                return;
            }

            ProjectUploaded?.Invoke(this, new ProjectUploadedEventArgs(project.ProjectInfo, project.UploadFiles, project.ShouldUpdateWorkOrderStatus));
        }

        private void OnUploadedProjectUpdated(UploadInfo upload)
        {
            if (upload == null)
            {
                _logger.Warning("OnUploadedProjectUpdated called with null argument");
                return;
            }

            UploadedProjectUpdated?.Invoke(this, new ProjectUploadedEventArgs(upload.ProjectInfo, upload.UploadFileType, upload.ShouldUpdateWorkOrder));
        }

        private void OnUploadedProjectFailed(UploadInfo upload)
        {
            if (upload == null)
            {
                _logger.Warning("OnUploadedProjectFailed called with null argument");
                return;
            }

            UploadedProjectFailed?.Invoke(this, new ProjectUploadedEventArgs(upload.ProjectInfo, upload.UploadFileType, upload.ShouldUpdateWorkOrder));
        }

        /// <summary>
        /// Closes the loading box first so the message box is not hidden behind it. Any detail is
        /// logged and appended to the shown text.
        /// </summary>
        private void ServiceOperationFailed(object sender, ResponseFailedEventArgs e)
        {
            LoadingBoxGateway.Close();
            if (string.IsNullOrEmpty(e.MessageDetail))
            {
                VXMessageBox.Show(e.Message, e.Message);
            }
            else
            {
                _logger.Error("ServiceOperationFailed: {0}", e.MessageDetail);
                VXMessageBox.Show(e.Message + Environment.NewLine + Translation.Msg(CLASS_NAME, "DetailedMessage", "Recipient's detailed message:") + " " + e.MessageDetail, e.Message);
            }
        }

        /// <summary>
        /// Only All and OnlyDb change DiskUsage; OnlyDb measures just the DB subfolder. Any other
        /// value, or a missing path, leaves DiskUsage unchanged.
        /// </summary>
        public void UpdateProjectSize(ProjectInfo project, UploadFiles uploadFiles = UploadFiles.All)
        {
            var projectInfo = PrepareUploadProjectInfo(project);
            if (Directory.Exists(projectInfo.ProjectPath))
            {
                switch (uploadFiles)
                {
                    case UploadFiles.All:
                        project.DiskUsage = CommonTools.GetDirectorySize(projectInfo.ProjectPath);
                        break;
                    case UploadFiles.OnlyDb:
                        project.DiskUsage = CommonTools.GetDirectorySize(Path.Combine(projectInfo.ProjectPath, "DB"));
                        break;
                }
            }
        }

        /// <summary>
        /// Takes the local last-modified time as the latest timestamp across eleven tables, then
        /// asks the web service for the web side. It throws when the project database cannot be
        /// opened.
        /// </summary>
        public void UpdateProjectLastModifiedDate(ProjectInfo project)
        {
            using (var projectDbConnection = GetUserDatabase(project))
            {
                if (projectDbConnection == null)
                {
                    _logger.Error("{0}: Can't connect to project database", project.ProjectName);
                    throw new Exception("Can't connect to project database");
                }

                DateTime? localObj = projectDbConnection.Entity.SECTION.Max(o => o.OBJ_TimeStamp);
                DateTime? localIns = projectDbConnection.Entity.SECINSP.Max(o => o.INS_TimeStamp);
                DateTime? localObs = projectDbConnection.Entity.SECOBS.Max(o => o.OBS_TimeStamp);
                DateTime? localOmm = projectDbConnection.Entity.SECOBSMM.Max(o => o.OMM_TimeStamp);
                DateTime? localObj2 = projectDbConnection.Entity.NODE.Max(o => o.OBJ_TimeStamp);
                DateTime? localIns2 = projectDbConnection.Entity.NODINSP.Max(o => o.INS_TimeStamp);
                DateTime? localObs2 = projectDbConnection.Entity.NODOBS.Max(o => o.OBS_TimeStamp);
                DateTime? localOmm2 = projectDbConnection.Entity.NODOBSMM.Max(o => o.OMM_TimeStamp);
                DateTime? localNop = projectDbConnection.Entity.NODPART.Max(o => o.NOP_TimeStamp);
                DateTime? localNoe = projectDbConnection.Entity.NODENTRY.Max(o => o.NOE_TimeStamp);
                DateTime? localJob = projectDbConnection.Entity.JOB.Max(o => o.JOB_TimeStamp);

                // Max over nullable values skips nulls, so empty tables do not count; if all
                // eleven are null the result is null.
                project.ProjectLastLocalModifiedDateTime = new []{localObj, localIns, localObs, localOmm, localObj2, localIns2, localObs2, localOmm2, localNop, localNoe, localJob}.Max();
            }

            project.ProjectLastWebModifiedDateTime = _webProjectApiService.GetWebProjectLastModifiedDate(project.ProjectId, project.WebProjectId);
        }

        /// <summary>
        /// Order: cancel the token, clear the queue, cancel the running transfer, wait up to
        /// TerminateTaskTimeout for the loop, then drop the singleton. The status poller is not
        /// waited for, and the old instance keeps its event subscribers.
        /// </summary>
        public void LogOut()
        {
            _taskCancellationTokenSource.Cancel();
            _queue.Clear();
            _currentProjectUploadService?.CancelUpload();
            _uploadProjectsTask?.Wait(TerminateTaskTimeout);
            _instance = null;
        }

        #endregion
    }
}
