/*
 * Runs one background loop that downloads queued web projects one at a time, moves each into its
 * local folder and repoints its databases. AddProjectToDownload works out the target path, queues
 * the project and starts a loop task if none is taking work. The loop drains the queue. For each
 * project it backs up the existing DB folder, calls DownloadService with ProgressTotal as the
 * progress callback, and on success resolves name collisions, moves the temporary files and
 * updates the project database. Each finished project gets a DownloadInfo record, an event and a
 * callback. _workerLock and _workerActive coordinate starting the loop, and LogOut cancels
 * everything and discards the shared instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Web.CommonModels.Extensions;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;
using TORLATIX.Core.Logs;
using ValvaRia.Backup;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
   public class DownloadManager
    {
        #region Fields and Constructor

        private static ILogger _loggger = Logger.Get<DownloadManager>(VXComponent.WebIntegration);

        /// <summary>
        /// Milliseconds LogOut waits for the loop task to end before dropping the instance.
        /// </summary>
        private const int TerminateTaskTimeout = 3000;
        /// <summary>
        /// Shared instance, created lazily by Instance and set back to null by LogOut, so the next
        /// access builds a fresh manager with a new, uncancelled token source.
        /// </summary>
        private static DownloadManager _instance;

        //contains all downloaded projects with details
        private readonly ConcurrentDictionary<Guid, DownloadInfo> _downloadedProjects;

        //contain all projects in queue
        private readonly ConcurrentDictionary<Guid, DownloadProjectInfo> _queue;

        private readonly WebLicenseApiService _licenceService;

        //task projects cancellation token source
        private readonly CancellationTokenSource _taskCancellationTokenSource;

        //currently actually downloading project
        private DownloadProjectInfo _currentProject;

        //downloading thread
        private Task _downloadProjectsTask;

        //guards the decision to end the download loop or start a new one
        private readonly object _workerLock = new object();

        //true while the download loop still takes projects from the queue
        private bool _workerActive;

        /// <summary>
        /// Total size the download service reports for the current project; it is the progress
        /// denominator and becomes the ProjectSize in its DownloadInfo record.
        /// </summary>
        private long _totalBytesToDownload;

        /// <summary>
        /// Bytes transferred so far, keyed by file name, for the current project; ProgressTotal
        /// sums the values, so a repeated report for the same file replaces its count rather than
        /// adding to it.
        /// </summary>
        private readonly ConcurrentDictionary<string, long> _progressDictionary = new ConcurrentDictionary<string, long>();

        private DownloadManager()
        {
            _taskCancellationTokenSource = new CancellationTokenSource();
            _queue = new ConcurrentDictionary<Guid, DownloadProjectInfo>();
            _downloadedProjects = new ConcurrentDictionary<Guid, DownloadInfo>();
            _licenceService = new WebLicenseApiService();

            _downloadService = new DownloadService();
        }

        public static DownloadManager Instance => _instance ?? (_instance = new DownloadManager());

        #endregion

        #region Public functions

        /// <summary>
        /// Also false when no loop task was ever started.
        /// </summary>
        public bool DownloadProcessInProgress => _downloadProjectsTask?.IsCompleted == false;

        public ProjectInfo GetCurrentDownloadingProject()
        {
            return _currentProject?.ProjectInfo;
        }

        public List<ProjectInfo> GetQueueProjects()
        {
            // Snapshot of the waiting projects; the one being downloaded has already left the
            // queue and is returned by GetCurrentDownloadingProject instead.
            return _queue.Select(x => x.Value.ProjectInfo).ToList();
        }

        /// <summary>
        /// Get downloaded successfully projects or failed
        /// </summary>
        public Dictionary<Guid, DownloadInfo> GetDownloadedProjects()
        {
            // Records older than a day are pruned first, and a copy is returned so callers don't
            // see later changes.
            RemoveOldProjectsFromQueue();
            return _downloadedProjects.ToDictionary(x => x.Key, x => x.Value);
        }

        public void AddProjectToDownload(ProjectInfo project, Action actionAfterDownload, Action actionAfterFailed = null)
        {
            _loggger.Debug("AddProjectToDownlad: {0}", project.ProjectName);

            // Projects already queued or in flight are ignored; only None, OnVx, Failed and
            // Canceled allow a new download.
            if (CannotDownloadProject(project))
                return;

            project.DownloadError = DownloadError.None;
            project.DownloadStatus = DownloadStatus.AddedToQueue;
            project.Progress = 0;

            // Can throw when an on-VX project's server database is unreachable; that exception
            // reaches the caller and nothing is queued.
            DownloadProjectInfo projectInfo = PrepareDownloadProjectInfo(project);

            // A failed status request has already marked the project Failed with ConnectionFailed,
            // so it is not queued.
            if (projectInfo.ProjectInfo.DownloadError != DownloadError.None)
                return;

            _queue.TryAdd(project.ProjectId, projectInfo);
            // Dropping the old record means GetDownloadedProjects shows this project again only
            // once the new attempt ends, and it lets the loop's GetOrAdd store the new result.
            _downloadedProjects.TryRemove(projectInfo.ProjectId, out DownloadInfo downloadedProject);

            // A task whose loop has ended cannot take new projects, so it is dropped and a new one
            // started. While the loop is still running, the new project is picked up by it.
            lock (_workerLock)
            {
                // HasQueuedProjects sets _workerActive to false under this same lock when it finds
                // the queue empty. A project added after that check therefore gets a new task, and
                // one added before it is picked up by the running loop. The callbacks given here
                // are used only when a new task is started.
                if (_downloadProjectsTask != null && (!_workerActive || _downloadProjectsTask.IsCompleted))
                {
                    // A task whose loop has just ended may still be running its last steps, so it
                    // is disposed only once it has completed.
                    if (_downloadProjectsTask.IsCompleted)
                        _downloadProjectsTask.Dispose();
                    _downloadProjectsTask = null;
                }

                if (_downloadProjectsTask == null)
                {
                    _workerActive = true;
                    // The task is created and started separately, both under the lock, so
                    // _downloadProjectsTask is assigned before the loop can run.
                    _downloadProjectsTask = new Task(() => DownloadProjects(_taskCancellationTokenSource.Token, actionAfterDownload, actionAfterFailed));
                    _downloadProjectsTask.Start();
                }
            }
        }

        /// <summary>
        /// Decides where the project will live locally and asks the service whether its web data is
        /// ready. On-VX projects reuse the path stored in their own database. Other projects, and
        /// on-VX ones whose local file database can't be opened, get a new folder structure named
        /// after the project under the configured projects root.
        /// </summary>
        private DownloadProjectInfo PrepareDownloadProjectInfo(ProjectInfo project)
        {
            string projectPath = null;
            if (project.IsOnVX)
            {
                projectPath = GetExistingProjectPath(project);
            }

            if (!project.IsOnVX || string.IsNullOrEmpty(projectPath))
            {
                projectPath = Path.Combine(UISettings.Current.Presets_ProjectsRoot, project.ProjectName);
                var structure = new V9FileStructure(projectPath);
                structure.Create();
            }

            // A null answer means the service could not be reached.
            var downloadInfo = _downloadService.GetProjectDownloadInfo(project.ProjectId, project.WebProjectId);
            if (downloadInfo == null)
            {
                project.DownloadStatus = DownloadStatus.Failed;
                project.DownloadError = DownloadError.ConnectionFailed;

                return new DownloadProjectInfo
                {
                    ProjectInfo = project,
                    ProjectPath = projectPath,
                    IsReadyToDownload = false,
                };
            }

            if (!downloadInfo.IsReadyToDownload)
            {
                // Preparation runs in the background and is not awaited; the loop calls
                // WaitForDbPreparation before downloading.
                Task.Factory.StartNew(() => _downloadService.PrepareProjectDbForDownload(project.ProjectId, project.WebProjectId));
            }

            return new DownloadProjectInfo
            {
                ProjectInfo = project,
                ProjectPath = projectPath,
                IsReadyToDownload = downloadInfo.IsReadyToDownload,
            };
        }

        /// <summary>
        /// Reads PRJ_Path from the project's own database. If the connection stays closed, it
        /// returns null for SQL CE or SQLite file databases, which makes the caller create a new
        /// folder, and throws for any other database type. Open errors are swallowed so that the
        /// connection-state check decides.
        /// </summary>
        private string GetExistingProjectPath(ProjectInfo project)
        {
            ConnectionInfo userConnection = GetUserDatabaseConnection(project);
            using (var userDb = GetUserDatabase(userConnection))
            {
                try
                {
                    if (userDb != null && userConnection.Exists)
                        userDb.Entity.Connection.Open();
                }
                catch
                {
                    // ignored
                }

                // local project does not have any database
                if (userDb == null || userDb.Entity.Connection.State == System.Data.ConnectionState.Closed)
                {
                    if (userConnection.DatabaseType == DatabaseType.MsSqlCe || userConnection.DatabaseType == DatabaseType.SqLite)
                    {
                        return null;
                    }
                    else
                    {
                        _loggger.Error($"{project.ProjectName}: Can't connect to project database");
                        throw new System.Exception("Can't connect to project database");
                    }
                }

                // First throws if the PROJECT table has no rows.
                return userDb.Entity.PROJECT.Select(x => x.PRJ_Path).First();
            }
        }

        /// <summary>
        /// If the row is the current project, cancels the running download; otherwise removes the
        /// row from the queue and returns false if it was not queued. With no current project, it
        /// cancels the service and returns true.
        /// </summary>
        public bool RemoveProjectFromQueue(ProjectInfo rowData)
        {
            // Read once into a local, because the loop can change _currentProject concurrently.
            var currentProject = _currentProject;
            if (currentProject == null)
            {
                _downloadService.CancelDownload();
                return true;
            }
            lock (currentProject)
            {
                if (currentProject.ProjectId != rowData.ProjectId)
                {
                    return _queue.TryRemove(rowData.ProjectId, out DownloadProjectInfo project);
                }

                _downloadService.CancelDownload();
                return true;
            }
        }

        #endregion

        #region Download functions

        /// <summary>
        /// Downloads every project in queue
        /// </summary>
        private void DownloadProjects(CancellationToken cancellationToken, Action actionAfterDownload, Action actionAfterFailed)
        {
            // Each project moves to PreparingDataForDownload and then to the status mapped from
            // the service response. Attaching means the files arrived, and FinalizeDownloadProject
            // turns it into OnVx. Any exception ends as Failed, with the backed-up database
            // restored.
            _loggger.Debug($"Download project queue size: {_queue.Count}");

            while (HasQueuedProjects())
            {
                // ConcurrentDictionary has no defined order, so projects are not necessarily taken
                // in the order they were added.
                DownloadProjectInfo projectInfo = _queue.Values.FirstOrDefault();
                // Another thread can empty the queue between the check and this read; the loop
                // then checks again.
                if (projectInfo == null)
                    continue;

                // Removed before downloading, so RemoveProjectFromQueue treats it as the current
                // project rather than a queued one.
                _queue.TryRemove(projectInfo.ProjectId, out DownloadProjectInfo existProject);

                _currentProject = projectInfo;
                projectInfo.ProjectInfo.DownloadStatus = DownloadStatus.PreparingDataForDownload;

                try
                {
                    _downloadService.InitializeDownloadService(projectInfo);
                    _downloadService.WaitForDbPreparation(projectInfo);

                    // Cancellation through LogOut leaves the loop without recording the project or
                    // invoking callbacks; the finally block still runs.
                    if (cancellationToken.IsCancellationRequested)
                        break;

                    _totalBytesToDownload = _downloadService.GetTotalBytesToDownload();

                    _loggger.Debug($"{projectInfo.ProjectName}: Total bytes to download: {_totalBytesToDownload}");

                    // Per-file progress from the previous project must not count toward this one.
                    _progressDictionary.Clear();

                    // The backup is taken before any file is written, so the catch block can
                    // restore the DB folder on failure.
                    BackupDatabaseFolder(projectInfo);

                    if (cancellationToken.IsCancellationRequested)
                        break;

                    _loggger.Debug(projectInfo.ProjectName + ": Download project");

                    // ProgressTotal receives transfer reports during this call and updates the
                    // current project's text and percentage.
                    DownloadProjectFilesResponse response = _downloadService.DownloadProject(projectInfo, this.ProgressTotal);

                    _loggger.Debug($"{projectInfo.ProjectName}: Download project status: {response.Status}");

                    projectInfo.ProjectInfo.DownloadStatus = response.MapStatusToDownloadStatus();
                    if (projectInfo.ProjectInfo.DownloadStatus == DownloadStatus.Attaching)
                    {
                        FinalizeDownloadProject(projectInfo);
                    }

                    // A Failed mapping is turned into an exception so the catch block logs it,
                    // fills in a default error and restores the database.
                    if (projectInfo.ProjectInfo.DownloadStatus == DownloadStatus.Failed)
                        throw new System.Exception("Download project failed");

                    _currentProject = null;
                }
                catch (Exception e)
                {
                    _loggger.Error(projectInfo.ProjectName + ": Download project failed", e);
                    projectInfo.ProjectInfo.DownloadStatus = DownloadStatus.Failed;
                    // Errors set earlier, such as BackupFailed or MoveTemporaryDataFailed, are
                    // kept; only an unset error becomes ConnectionFailed.
                    if (projectInfo.ProjectInfo.DownloadError == DownloadError.None)
                    {
                        projectInfo.ProjectInfo.DownloadError = DownloadError.ConnectionFailed;
                    }
                    // Does nothing when no backup was made.
                    RestoreDatabase(projectInfo);
                }
                finally
                {
                    // FinalizeFailedDownloadProject acts only on Cancelling: it deletes the
                    // temporary folder and sets Canceled.
                    if (projectInfo.ProjectInfo.DownloadStatus == DownloadStatus.Failed ||
                        projectInfo.ProjectInfo.DownloadStatus == DownloadStatus.Cancelling)
                    {
                        FinalizeFailedDownloadProject(projectInfo);
                    }
                }

                if (cancellationToken.IsCancellationRequested)
                    return;

                // GetOrAdd keeps an existing record; AddProjectToDownload removes the old one
                // before queueing, so this normally stores the new result.
                _downloadedProjects.GetOrAdd(projectInfo.ProjectId,
                    new DownloadInfo
                    {
                        Status = projectInfo.ProjectInfo.DownloadStatus,
                        DownloadedDate = DateTime.Now,
                        Error = projectInfo.ProjectInfo.DownloadError,
                        ProjectSize = _totalBytesToDownload
                    });

                // Cancelling is taken out again right after being added. Cancelling
                // has normally become Canceled in the finally block by now, so a canceled project
                // keeps its record.
                if (projectInfo.ProjectInfo.DownloadStatus == DownloadStatus.Cancelling)
                    _downloadedProjects.TryRemove(projectInfo.ProjectId, out DownloadInfo failedDownloadedProject);

                // Only OnVx counts as success; Failed and Canceled both raise the failure event
                // and callback.
                if (projectInfo.ProjectInfo.DownloadStatus == DownloadStatus.OnVx)
                {
                    OnProjectDownloaded(projectInfo.ProjectInfo);
                    actionAfterDownload?.Invoke();
                }
                else
                {
                    OnProjectDownloadFailed(projectInfo.ProjectInfo);
                    actionAfterFailed?.Invoke();
                }

            }
        }

        /// <summary>
        /// Copies each file from the backup folder back into the project's DB folder, overwriting
        /// what is there. A copy failure replaces the download error with BackupRestoreFailed and
        /// is logged, not thrown, so the loop still finishes the project.
        /// </summary>
        private void RestoreDatabase(DownloadProjectInfo project)
        {
            try
            {
                if (!Directory.Exists(project.ProjectBackupDatabasePath))
                    return;

                var dbPath = Path.Combine(project.ProjectPath, "DB");
                foreach (var file in Directory.GetFiles(project.ProjectBackupDatabasePath))
                {
                    var target = Path.Combine(dbPath, Path.GetFileName(file));
                    File.Copy(file, target, true);
                }
            }
            catch (Exception e)
            {
                project.ProjectInfo.DownloadError = DownloadError.BackupRestoreFailed;
                _loggger.Error("Cant restore databases", e);
            }
        }

        #endregion

        #region Finalize import/export
        /// <summary>
        /// Backs up the DB folder only for projects already on VX or whose folder exists; a new
        /// project has nothing to back up and leaves ProjectBackupDatabasePath unset. Any failure
        /// marks the project Failed with BackupFailed and throws, and the loop's catch keeps that
        /// error.
        /// </summary>
        private void BackupDatabaseFolder(DownloadProjectInfo project)
        {
            try
            {
                if (project.ProjectInfo.IsOnVX || Directory.Exists(project.ProjectPath))
                {
                    var backupPath = BackupDatabase.MakeBackup(project.ProjectPath, out var databaseName, null, "Web");
                    project.ProjectBackupDatabasePath = backupPath;
                }
            }
            catch (Exception e)
            {
                project.ProjectInfo.DownloadStatus = DownloadStatus.Failed;
                project.ProjectInfo.DownloadError = DownloadError.BackupFailed;
                _currentProject = null;
                _loggger.Error("Backup Failed", e);
                throw new System.AccessViolationException("Can't copy database folder");
            }
        }

        /// <summary>
        /// Failed projects pass through unchanged; a Cancelling one has its partial temporary
        /// folder removed and is set to Canceled even if the delete fails.
        /// </summary>
        private void FinalizeFailedDownloadProject(DownloadProjectInfo project)
        {
            if (project.ProjectInfo.DownloadStatus != DownloadStatus.Cancelling)
                return;

            try
            {
                if (Directory.Exists(project.ProjectPathTemporary))
                {
                    Directory.Delete(project.ProjectPathTemporary, true);
                }
            }
            catch (Exception e)
            {
                _loggger.Error($"{project.ProjectName}: Can't delete temporary folder", e);
            }
            finally
            {
                project.ProjectInfo.DownloadStatus = DownloadStatus.Canceled;
            }
        }

        /// <summary>
        /// The order matters. The collision suffix must be known first because
        /// ProjectPathAfterDownload depends on it. The files must be in place before the database
        /// is repointed to that path. The rename runs last, on the registered project. Each step
        /// that fails sets Failed and throws to the loop.
        /// </summary>
        private void FinalizeDownloadProject(DownloadProjectInfo project)
        {
            HandleNameCollision(project);
            MoveTemporaryFiles(project);
            UpdateDatabases(project);
            RenameProjectAfterNameCollision(project);

            project.ProjectInfo.IsOnVX = true;
            project.ProjectInfo.DownloadStatus = DownloadStatus.OnVx;
        }

        private void HandleNameCollision(DownloadProjectInfo project)
        {
            // A different project already registered under this name triggers a numbered suffix.
            var projectOnVX = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByKey(project.ProjectName);
            if (BaseObjects.IsFound(projectOnVX) && projectOnVX.PrimaryKey != project.ProjectId)
            {
                _loggger.Info($"Handling name collision for project {project.ProjectName}");
                // Matches the project name followed by an underscore and digits; escaping keeps
                // special characters in the name literal.
                var projNamePattern = new System.Text.RegularExpressions.Regex($"^{System.Text.RegularExpressions.Regex.Escape(project.ProjectName)}_(\\d+)$");

                // Takes the highest existing number, or 0 when none match. Example: with Plant_2
                // and Plant_5 registered the suffix becomes _6, and with neither it becomes _1.
                var latestNameWithSuffix = TORLATIXCommon.Application.Environment.SystemDatabase.PROJDIRS().Select(p => p.PDIR_Key)
                    .Where(name => projNamePattern.IsMatch(name))
                    .Select(name => int.Parse(projNamePattern.Match(name).Groups[1].ToString()))
                    .OrderByDescending(number => number)
                    .Select(number => number).FirstOrDefault();
                project.CollisionSuffix = $"_{(latestNameWithSuffix + 1)}";
            }
        }

        /// <summary>
        /// Finds the downloaded user and meta databases and rewrites PROJECT so the project path
        /// and meta database location point at the local copy with Windows authentication, then
        /// broadcasts that the database repository changed.
        /// </summary>
        private void UpdateDatabases(DownloadProjectInfo project)
        {
            try
            {
                string userDbPath = null;
                string metaDbPath = null;
                var dbType = default(DatabaseType);
                FindDatabase(project, ref userDbPath, ref metaDbPath, ref dbType);

                var dataConnector = new DataConnector(GetConnectionInfo(userDbPath, dbType));
                // EscapeSqlLiteral doubles single quotes so the paths stay inside the SQL string
                // literals. The statement has no WHERE clause, so every row of PROJECT is updated.
                string query =
                    $"UPDATE \"PROJECT\" SET \"PRJ_Path\" = '{EscapeSqlLiteral(project.ProjectPathAfterDownload)}', \"PRJ_MetaDatabaseType\" = '{dbType}', \"PRJ_MetaAuthentication\" = '{(int)AuthenticationType.Windows}', \"PRJ_MetaDatabase\" = '{EscapeSqlLiteral(Path.GetFileName(metaDbPath))}', \"PRJ_MetaServerOrPath\" = '{EscapeSqlLiteral(Path.GetDirectoryName(metaDbPath))}'";
                dataConnector.Open();
                try
                {
                    dataConnector.ExecuteCommand(query, out _);
                }
                finally
                {
                    dataConnector.Close();
                }

                TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.DatabaseRespositoryChanged, userDbPath, project.ProjectInfo.IsEnterprise);
            }
            catch (Exception e)
            {
                project.ProjectInfo.DownloadStatus = DownloadStatus.Failed;
                project.ProjectInfo.DownloadError = DownloadError.ConnectionToDatabaseFailed;
                _loggger.Error("Can't update databases", e);
                throw new Exception("Can't update databases", e);
            }
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b; null stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value) => value?.Replace("'", "''");

        /// <summary>
        /// Runs only when HandleNameCollision set a suffix: renames the registered project to its
        /// name plus the suffix and notifies the project list.
        /// </summary>
        private void RenameProjectAfterNameCollision(DownloadProjectInfo project)
        {
            if (!string.IsNullOrEmpty(project.CollisionSuffix))
            {
                var targetProjDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(project.ProjectId);
                var handler = new WCProjectHelper(TORLATIXCommon.Application.Environment.SystemDatabase);
                handler.RenameProjectFull(project.ProjectName + project.CollisionSuffix, targetProjDir);
                Core.Messaging.SpreadMessage(this, Core.Messages.ProjListUpdate);

            }
        }

        /// <summary>
        /// Renames the temporary folder into place, or merges it into an existing folder of the
        /// target name. Failures set MoveTemporaryDataFailed and rethrow.
        /// </summary>
        private static void MoveTemporaryFiles(DownloadProjectInfo project)
        {
            try
            {
                //directory with same name exists and should be overridden
                if (Directory.Exists(project.ProjectPathAfterDownload))
                    OverrideProject(project);
                else
                    Directory.Move(project.ProjectPathTemporary, project.ProjectPathAfterDownload);
            }
            catch (Exception e)
            {
                project.ProjectInfo.DownloadStatus = DownloadStatus.Failed;
                project.ProjectInfo.DownloadError = DownloadError.MoveTemporaryDataFailed;
                _loggger.Error("Can't move files to project folder", e);
                throw new Exception("Can't move files to project folder", e);
            }
        }

        /// <summary>
        /// Moves every file from the temporary tree into the matching directory under the target,
        /// replacing files that already exist, then deletes the temporary tree. Directories that
        /// contain no files are not recreated.
        /// </summary>
        private static void OverrideProject(DownloadProjectInfo project)
        {
            foreach (var group in Directory.EnumerateFiles(project.ProjectPathTemporary, "*", SearchOption.AllDirectories).GroupBy(Path.GetDirectoryName))
            {
                // Maps each directory by replacing the temporary prefix in its text; for example,
                // ...\Plant_downloading\DB becomes ...\Plant\DB when no collision suffix is set.
                var targetDirectory = group.Key.Replace(project.ProjectPathTemporary, project.ProjectPathAfterDownload);
                Directory.CreateDirectory(targetDirectory);

                foreach (var file in group)
                {
                    var targetFileName = Path.Combine(targetDirectory, Path.GetFileName(file)).GetWin32LongPath();
                    // File.Move does not overwrite, so an existing target is deleted first.
                    if (File.Exists(targetFileName))
                        File.Delete(targetFileName);

                    File.Move(file.GetWin32LongPath(), targetFileName);
                }
            }

            Directory.Delete(project.ProjectPathTemporary.GetWin32LongPath(), true);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Pairs a meta database with its user database in the downloaded DB folder. For
        /// C:\P\Plant\DB\Plant_meta.sdf, the part before the last underscore plus the extension
        /// gives Plant.sdf, and .sdf selects MsSqlCe while .db3 selects SQLite. The first pair
        /// found wins; if there is none, the project is marked Failed and InvalidDataException is
        /// thrown.
        /// </summary>
        private void FindDatabase(DownloadProjectInfo project, ref string userDbPath, ref string metaDbPath, ref DatabaseType dbType)
        {
            var databases = Directory.GetFiles(Path.Combine(project.ProjectPathAfterDownload, "DB"));
            foreach (var meta in databases.Where(x => x.EndsWith("_meta.sdf", StringComparison.InvariantCultureIgnoreCase) || x.EndsWith("_meta.db3", StringComparison.InvariantCultureIgnoreCase)))
            {
                var prefixDb = meta.Substring(0, meta.LastIndexOf("_", StringComparison.InvariantCulture));
                var extension = Path.GetExtension(meta);
                var user = databases.FirstOrDefault(x => x.Equals(prefixDb + extension));
                if (user != null)
                {
                    userDbPath = user;
                    metaDbPath = meta;
                    dbType = string.Equals(extension, ".sdf", StringComparison.InvariantCultureIgnoreCase) ? DatabaseType.MsSqlCe : DatabaseType.SqLite;
                    break;
                }
            }

            if (userDbPath == null || metaDbPath == null || dbType == default)
            {
                project.ProjectInfo.DownloadStatus = DownloadStatus.Failed;
                project.ProjectInfo.DownloadError = DownloadError.ConnectionToDatabaseFailed;
                throw new InvalidDataException();
            }
        }

        /// <summary>
        /// Besides answering, it records under _workerLock whether the loop keeps running;
        /// AddProjectToDownload reads that flag to decide whether to start a new task.
        /// </summary>
        private bool HasQueuedProjects()
        {
            lock (_workerLock)
            {
                _workerActive = _queue.Count > 0;
                return _workerActive;
            }
        }

        /// <summary>
        /// Returns null when the project is not registered in the system database.
        /// </summary>
        private ConnectionInfo GetUserDatabaseConnection(ProjectInfo projectInfo)
        {
            _loggger.Debug($"{projectInfo.ProjectName}: GetUserDatabase");
            ProjectDir proj = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(projectInfo.ProjectId);
            if (proj == null)
            {
                _loggger.Debug($"{projectInfo.ProjectName}: GetUserDatabase - proj = null");
                return null;
            }

            return proj.GetConnection();
        }

        /// <summary>
        /// Returns null when the user database can't be constructed from the connector.
        /// </summary>
        private UserDatabase GetUserDatabase(ConnectionInfo connectionInfo)
        {
            var dataConnector = new DataConnector(new DataConnector(connectionInfo), "WCUSER", true);
            try
            {
                return new UserDatabase(dataConnector, false);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Connection for a file database: the folder is the data source and the file name is the
        /// database name.
        /// </summary>
        private static ConnectionInfo GetConnectionInfo(string dbPath, DatabaseType dbType)
        {
            return new ConnectionInfo
            {
                DatabaseType = dbType,
                DataSource = Path.GetDirectoryName(dbPath),
                DatabaseName = Path.GetFileName(dbPath),
                Authentication = AuthenticationType.Windows,
                UserName = string.Empty,
                Password = string.Empty
            };
        }

        /// <summary>
        /// True for any in-flight status, such as AddedToQueue or PreparingDataForDownload.
        /// </summary>
        private bool CannotDownloadProject(ProjectInfo project) => project.DownloadStatus != DownloadStatus.None &&
                                                                   project.DownloadStatus != DownloadStatus.OnVx &&
                                                                   project.DownloadStatus != DownloadStatus.Failed &&
                                                                   project.DownloadStatus != DownloadStatus.Canceled;
        #endregion

        #region Events

        /// <summary>
        /// Raised on the loop's worker task, not on the thread that queued the project.
        /// </summary>
        public event EventHandler<ProjectDownloadedEventArgs> ProjectDownloaded;
        public event EventHandler<ProjectDownloadedEventArgs> ProjectDownloadFailed;

        private void OnProjectDownloadFailed(ProjectInfo project)
        {
            ProjectDownloadFailed?.Invoke(this, new ProjectDownloadedEventArgs(project));
        }

        private void OnProjectDownloaded(ProjectInfo project)
        {
            ProjectDownloaded?.Invoke(this, new ProjectDownloadedEventArgs(project));
        }

        /// <summary>
        /// Progress callback from DownloadService. Example: with a total of 200 bytes, file a at 50
        /// and file b at 30 give 80 bytes and Progress 40. A zero total gives Progress 0 instead of
        /// dividing by zero. ClearAllProgress resets the counters and the progress.
        /// </summary>
        private void ProgressTotal(FileTransferProgress fileTransferProgress)
        {
            if (fileTransferProgress.ProgressType == ProgressType.ClearAllProgress)
            {
                _progressDictionary.Clear();
                _currentProject.ProjectInfo.Progress = 0;

                _currentProject.ProjectInfo.UploadingText =
                    $"{0L.ToSizeString()} / {_totalBytesToDownload.ToSizeString()}";

                return;
            }

            _progressDictionary[fileTransferProgress.FileName] = fileTransferProgress.FileTransferredBytes;

            var totalTransferedBytes = _progressDictionary.Sum(x => x.Value);

            _currentProject.ProjectInfo.UploadingText =
                $"{totalTransferedBytes.ToSizeString()} / {_totalBytesToDownload.ToSizeString()}";
            _currentProject.ProjectInfo.Progress = _totalBytesToDownload > 0 ? totalTransferedBytes * 100.0 / _totalBytesToDownload : 0;
        }
        #endregion
        #region Queue management
        /// <summary>
        /// Prunes finished-download records older than 24 hours; the queue itself is not touched.
        /// </summary>
        private void RemoveOldProjectsFromQueue()
        {
            var twentyFourHoursAgo = DateTime.Now.AddDays(-1);
            _loggger.Debug("Removing old projects from queue whose downloaded date is older than " +
                           twentyFourHoursAgo);
            // ConcurrentDictionary allows removal while it is being enumerated.
            foreach (var project in _downloadedProjects.Where(x => x.Value.DownloadedDate < twentyFourHoursAgo))
            {
                _downloadedProjects.TryRemove(project.Key, out DownloadInfo element);
            }
        }

        #endregion

        private DownloadService _downloadService;
        /// <summary>
        /// Cancels the loop, empties the queue, aborts the active download and waits up to
        /// TerminateTaskTimeout ms, then clears the shared instance. The token source cannot be
        /// reset, so only a new instance can download again.
        /// </summary>
        public void LogOut()
        {
            _taskCancellationTokenSource.Cancel();
            _queue.Clear();
            _downloadService.CancelDownload();

            _downloadProjectsTask?.Wait(TerminateTaskTimeout);

            _instance = null;
        }
    }
}
