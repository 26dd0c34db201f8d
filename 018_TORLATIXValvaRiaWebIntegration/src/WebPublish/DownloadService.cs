using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    /// <summary>
    /// Drives one project download: prepare the server database, build the list of missing files,
    /// then fetch them into the temporary project folder.
    /// </summary>
    public class DownloadService
    {
        const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.WebPublish.DownloadService";

        protected CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Keys of server-side web copies of pictures; locally they map to the same path without
        /// the "web" segment.
        /// </summary>
        private readonly string[] _webImageKeys = { "picture/nod/web", "picture/sec/web", "picture/project/web" };
        private WebDownloadService _webDownloadService;
        private readonly ILogger _log = Logger.Get<DownloadService>(VXComponent.WEBINTEGRATION);
        private WebProjectFilesService _webProjectFilesService;
        private readonly WebProjectApiService _webProjectApiService;

        public List<string> AllowedPaths { get; private set; }
        public List<string> IgnoredPaths { get; private set; }
        public string ProjectBucketName { get; private set; }

        public DownloadService()
        {
            AllowedPaths = new List<string>();
            // Relative path prefixes that are never fetched, passed to the file listing together
            // with AllowedPaths.
            IgnoredPaths = new List<string>
            {
                "zip",
                "video\\sec\\web",
                "video\\nod\\web",
                "Trash"
            };


            _webProjectApiService = new WebProjectApiService();
        }

        /// <summary>
        /// Must run before WaitForDbPreparation, DownloadProject or GetTotalBytesToDownload, which
        /// use the token source and services created here.
        /// </summary>
        public void InitializeDownloadService(DownloadProjectInfo downloadProjectInfo)
        {
            // A cancelled source cannot be reset, so each download gets a fresh one and the old
            // one is disposed.
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();


            ProjectBucketName = downloadProjectInfo.ProjectInfo.ProjectFolderName;
            _webDownloadService = new WebDownloadService(downloadProjectInfo.ProjectInfo);
            _webProjectFilesService = new WebProjectFilesService(downloadProjectInfo.ProjectInfo);
        }

        public void WaitForDbPreparation(DownloadProjectInfo downloadProjectInfo)
        {
            if (!downloadProjectInfo.IsReadyToDownload)
            {
                downloadProjectInfo.ProjectInfo.DownloadStatus = DownloadStatus.DbPreparation;

                // Only polls that report neither a running job nor readiness use up an attempt, so
                // a long running job never exhausts them; the third such poll throws.
                var attemptsLeft = 3;
                while (true)
                {
                    var statusModel = ProjectPrepareDbForDownloadProgress(downloadProjectInfo.ProjectId, downloadProjectInfo.ProjectInfo.WebProjectId);
                    if (statusModel.IsJobRunning)
                    {
                        downloadProjectInfo.ProjectInfo.Progress = statusModel.Progress;
                    }
                    else if (statusModel.IsReadyToDownload)
                    {
                        downloadProjectInfo.ProjectInfo.Progress = 0;
                        break;
                    }
                    else
                    {
                        downloadProjectInfo.ProjectInfo.Progress = 0;
                        attemptsLeft--;

                        if (attemptsLeft < 1)
                        {
                            throw new Exception(Core.Translation.Txt(CLASS_NAME, "PreparingDataForDownloadHasFailed", "Preparing data for download has failed"));
                        }
                    }

                    // Cancellation returns without setting the next status, so callers must check
                    // the token before continuing.
                    if (_cancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }

                    // Polls every 2 seconds, blocking the calling thread.
                    Task.Delay(TimeSpan.FromSeconds(2)).Wait();
                }

                downloadProjectInfo.ProjectInfo.DownloadStatus = DownloadStatus.PreparingDataForDownload;
            }
        }

        public void PrepareProjectDbForDownload(Guid projectId, Guid webProjectId)
        {
            _webProjectApiService.ProjectPrepareDbDownload(projectId, webProjectId);
        }

        private GenerateDbProgressStatusModel ProjectPrepareDbForDownloadProgress(Guid projectId, Guid webProjectId)
        {
            return _webProjectApiService.ProjectPrepareDbDownloadProgress(projectId, webProjectId);
        }

        public DownloadProjectFilesResponse DownloadProject(DownloadProjectInfo project, Action<FileTransferProgress> progressAction)
        {
            var downloadProjectResult = new DownloadProjectFilesResponse(DownloadProjectStatus.Unknown);

            try
            {
                var filesList = _webProjectFilesService.GetProjectFiles(AllowedPaths, IgnoredPaths);
                // Files skipped here still report their full size, so progress can reach the total
                // from GetTotalBytesToDownload.
                var filesToDownload = PrepareFinalFileListToDownload(project, filesList, progressAction);


                if (!Directory.Exists(project.ProjectPathTemporary))
                {
                    Directory.CreateDirectory(project.ProjectPathTemporary);
                }

                // Checked after building the list, which can take a while on large projects, so no
                // download starts once cancel was pressed.
                if (_cancellationTokenSource.IsCancellationRequested)
                {
                    _log.Debug(ProjectBucketName + ": Download project cancelled");
                    return new DownloadProjectFilesResponse(DownloadProjectStatus.Cancelled);
                }
                _webDownloadService.DownloadProjectFiles(filesToDownload, progressAction, _cancellationTokenSource.Token);

                downloadProjectResult.Status = DownloadProjectStatus.Succeeded;
            }
            catch (OperationCanceledException ex)
            {
                _log.Error(ProjectBucketName + ": Download project cancelled", ex);
                return new DownloadProjectFilesResponse(DownloadProjectStatus.Cancelled);
            }
            catch (Exception ex)
            {
                _log.Error(ProjectBucketName + ": Download project failed", ex);
                return new DownloadProjectFilesResponse(DownloadProjectStatus.Failed);
            }

            // Only a fully successful download is reported to the server.
            if (downloadProjectResult.Status == DownloadProjectStatus.Succeeded)
            {
                _webProjectApiService.LogProjectDownloaded(project.ProjectId, project.ProjectInfo.WebProjectId);
            }

            _log.Debug(string.Format("{0}: Download project final result: {1}", ProjectBucketName, downloadProjectResult.Status));
            return downloadProjectResult;
        }

        public long GetTotalBytesToDownload()
        {
            return _webProjectFilesService.GetSize(AllowedPaths, IgnoredPaths);
        }

        public void CancelDownload()
        {
            _cancellationTokenSource?.Cancel();
        }

        private List<FileData> PrepareFinalFileListToDownload(
            DownloadProjectInfo project,
            IEnumerable<ProjectFileModel> filesList,
            Action<FileTransferProgress> progressAction)
        {
            // Largest files first, so the long transfers start early and overlap with the small
            // ones.
            filesList =
                filesList.Where(x => x.ItemType == "File")
                        .OrderByDescending(o => o.Size);

            var filesToDownload = new List<FileData>();
            foreach (var fileToDownload in filesList)
            {
                var pathToVxFile = CommonTools.ChangeKeyToDirectorySeparator(fileToDownload.FileKey);

                var fileInfoExisting = new FileInfo(Path.Combine(project.ProjectPath, pathToVxFile));
                // Order matters: the final project folder is checked first, then the temporary
                // folder, then the local copy of a web picture.
                if (IsFileAlreadyExist(fileInfoExisting, fileToDownload))
                {
                    progressAction.Invoke(
                        new FileTransferProgress(fileToDownload.FileKey, fileToDownload.Size));

                    continue;
                }

                var fileInfoTemporary = new FileInfo(Path.Combine(project.ProjectPathTemporary, pathToVxFile));
                if (IsTemporaryFileAlreadyExist(fileInfoTemporary, fileToDownload))
                {
                    progressAction.Invoke(
                        new FileTransferProgress(fileToDownload.FileKey, fileToDownload.Size));

                    continue;
                }
                var isWebPicture = IsWebPicture(fileToDownload);
                if (isWebPicture && IsWebPictureAlreadyExist(project, fileToDownload))
                {
                    progressAction.Invoke(
                        new FileTransferProgress(fileToDownload.FileKey, fileToDownload.Size));

                    continue;
                }

                // A web picture is stored under its local path, so the "web" segment is dropped
                // from the target.
                if (isWebPicture)
                {
                    var pathToPicture = GetPathToVxPicture(fileToDownload.FileKey);
                    fileInfoTemporary = new FileInfo(Path.Combine(project.ProjectPathTemporary, pathToPicture));
                }

                // Keeps a key containing ".." or a rooted segment from writing outside the
                // temporary folder.
                if (!IsInsideFolder(project.ProjectPathTemporary, fileInfoTemporary.FullName))
                {
                    _log.Error(ProjectBucketName + ": File key resolves outside the project folder and is skipped: " + fileToDownload.FileKey);
                    continue;
                }

                filesToDownload.Add(
                    new FileData(fileToDownload.FileKey, fileInfoTemporary.FullName.GetWin32LongPath(), fileToDownload.Size));
            }

            // An empty list also results when every file already exists locally, and this is
            // reported as a failure.
            if (!filesToDownload.Any())
            {
                throw new Exception("Project files not found");
            }

            return filesToDownload;
        }

        private static bool IsInsideFolder(string baseFolder, string fullPath)
        {
            // The trailing separator stops "C:\Proj2" from matching base "C:\Proj"; an empty base
            // means the current directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsTemporaryFileAlreadyExist(FileInfo fileInfoTemporary, ProjectFileModel fileToDownload)
        {
            return fileInfoTemporary.Exists && fileInfoTemporary.Length == fileToDownload.Size;
        }

        private bool IsFileAlreadyExist(FileInfo fileInfoExisting, ProjectFileModel fileToDownload)
        {
            var fileKeyLower = fileToDownload.FileKey.ToLowerInvariant();
            //Special treatment of DB files, because here you cannot compare the file size.
            if (fileKeyLower.EndsWith(".sdf") || fileKeyLower.EndsWith(".db3"))
            {
                return false;
            }

            return fileInfoExisting.Exists && fileInfoExisting.Length == fileToDownload.Size;
        }

        private bool IsWebPictureAlreadyExist(DownloadProjectInfo project, ProjectFileModel fileToDownload)
        {
            var pathToPicture = GetPathToVxPicture(fileToDownload.FileKey);

            var fileInfoExisting = new FileInfo(Path.Combine(project.ProjectPath, pathToPicture));
            // A picture already in the project folder counts as present whatever its size, since
            // the local copy and web copy can differ in size.
            if (fileInfoExisting.Exists)
            {
                return true;
            }

            var fileInfoTemporary = new FileInfo(Path.Combine(project.ProjectPathTemporary, pathToPicture));
            return fileInfoTemporary.Exists && fileInfoTemporary.Length == fileToDownload.Size;
        }

        private bool IsWebPicture(ProjectFileModel fileToDownload)
        {
            return _webImageKeys.Any(x => fileToDownload.FileKey.StartsWith(x, StringComparison.InvariantCultureIgnoreCase));
        }

        private string GetPathToVxPicture(string key)
        {
            // Example: "picture/nod/web/a.jpg" becomes "picture\nod\a.jpg"; only "web" and "Web"
            // casings are removed.
            return CommonTools.ChangeKeyToDirectorySeparator(key).Replace(@"\web\", @"\").Replace(@"\Web\", @"\");
        }

        internal ProjectDownloadInfoModel GetProjectDownloadInfo(Guid projectId, Guid webProjectId)
        {
            return _webProjectApiService.GetProjectDownloadInfo(projectId, webProjectId);
        }
    }
}
