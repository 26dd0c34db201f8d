/*
 * Drives the upload of one project to web storage and tracks its progress. UploadProject gathers
 * the project's upload directories and calls UploadProjectFiles, which lists local and remote
 * files, deletes remote files no longer present locally, picks the files to send and hands them to
 * WebUploadService. Progress reports from all files flow into ProgressTotal, which keeps the last
 * byte count per file name in ProgressDictionary and writes the summed percentage and size text
 * onto the project info. CancelUpload signals the shared cancellation token checked between these
 * steps.
 */
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Web.CommonModels.Extensions;
using static TORLATIX.Core.Translation;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class UploadService
    {
        /// <summary>
        /// Progress key under which the size of skipped files is recorded, so they count toward the
        /// total.
        /// </summary>
        private const string IgnoredFilesTotalSizePlaceholder = "IgnoredFilesTotalSize.placeholder";
        private readonly ProjectDirectoriesService _projectDirectoriesService;
        public UploadProjectInfo Project { get; private set; }
        private readonly CancellationTokenSource _cancellationTokenSource;
        private WebUploadService _webUploadService;
        private WebDownloadService _webDownloadService;
        private WebProjectFilesService _webProjectFilesService;
        private string _projectBucketName;
        private long _totalBytesToUpload;
        /// <summary>
        /// Computed on first read; a value of zero or less is not cached, so an empty project is
        /// rescanned on every read.
        /// </summary>
        public long TotalBytesToUpload
        {
            get
            {
                if (_totalBytesToUpload <= 0)
                {
                    return _totalBytesToUpload = GetTotalBytesToUpload();
                }
                return _totalBytesToUpload;
            }
        }
        /// <summary>
        /// Holds the latest byte count per file name; the upload total is the sum of all values.
        /// </summary>
        public ConcurrentDictionary<string, long> ProgressDictionary { get; } = new ConcurrentDictionary<string, long>();
        private readonly TORLATIX.Core.Logs.ILogger _log = TORLATIX.Core.Logs.Logger.Get<UploadService>(TORLATIX.Core.Logs.VXComponent.WebIntegration);

        public UploadService(UploadProjectInfo project, string projectBucketName)
        {
            // With a null project or bucket name no fields are set, and later calls have nothing
            // to work with.
            if (project != null && projectBucketName != null)
            {
                Project = project;
                _projectBucketName = projectBucketName;
                _cancellationTokenSource = new CancellationTokenSource();
                _projectDirectoriesService = new ProjectDirectoriesService();
                _webUploadService = new WebUploadService();
                _webDownloadService = new WebDownloadService(Project.ProjectInfo);
                _webProjectFilesService = new WebProjectFilesService(Project.ProjectInfo);
            }
        }

        public UploadProjectFilesResponse UploadProject()
        {
            _log.Debug(_projectBucketName + ": Upload project");
            var projectUploadFilesDirectories = _projectDirectoriesService.GetProjectUploadFilesDirectories(Project);
            try
            {
                var response = UploadProjectFiles(projectUploadFilesDirectories, ProgressTotal, _cancellationTokenSource.Token);
                _log.Debug($"{_projectBucketName}: Upload project final result: {response.Status}");
                // The total includes the ignored-files placeholder entry.
                response.TotalTransferredBytes = ProgressDictionary.Sum(x => x.Value);
                return response;
            }
            catch (OperationCanceledException ex)
            {
                _log.Error(_projectBucketName + ": Upload project upload cancelled", ex);
                // Resets the stored progress so a cancelled upload shows zero.
                ProgressTotal(new FileTransferProgress(ProgressType.ClearAllProgress));
                return new UploadProjectFilesResponse(UploadProjectStatus.Cancelled);
            }
            catch (Exception ex)
            {
                _log.Error(_projectBucketName + ": Upload project failed", ex);
                return new UploadProjectFilesResponse(UploadProjectStatus.Failed);
            }
        }

        public UploadProjectFilesResponse UploadProjectFiles(List<string> directoriesLocation, Action<FileTransferProgress> progressAction, CancellationToken cancellationToken)
        {
            var localProjectFiles = Project.GetProjectFilesToUpload(directoriesLocation, CommonTools.ChangeKeySeparator, CommonTools.GetFileKey);
            // Cancellation before any remote call returns Cancelled; later checks throw
            // OperationCanceledException, which UploadProject catches.
            if (cancellationToken.IsCancellationRequested)
            {
                _log.Debug(_projectBucketName + ": CancellationToken is true");
                return new UploadProjectFilesResponse(UploadProjectStatus.Cancelled);
            }
            var webProjectFiles = _webProjectFilesService.GetProjectFiles(cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            // Outdated remote files are deleted before the upload list is chosen, so that list is
            // compared against the current remote state.
            _webProjectFilesService.DeleteS3OutdatedProjectFiles(localProjectFiles, webProjectFiles, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            List<FileData> filesToUpload = _webProjectFilesService.FindFileToUpload(localProjectFiles, webProjectFiles, out long ignoredFilesTotalSize);
            if (ignoredFilesTotalSize > 0)
            {
                // Counts skipped bytes as already transferred so the percentage can still reach
                // 100.
                progressAction(new FileTransferProgress(IgnoredFilesTotalSizePlaceholder, ignoredFilesTotalSize));
            }
            return _webUploadService.UploadProjectFiles(Project.ProjectId, filesToUpload, progressAction, cancellationToken);
        }

        internal FileInfo DownloadValidationFile(string companyPrivateFolderName, string downloadPath, string fileName)
        {
            var downloadedFile = new FileInfo(Path.Combine(downloadPath, fileName));

            // Looks only in the DataValidator folder and takes the first file whose name matches
            // exactly; no match returns null without downloading.
            var file = _webProjectFilesService.GetProjectFiles(new List<string> { "DataValidator" }, new List<string> { })?.FirstOrDefault(f => f.Name == fileName);
            if (file == null)
            {
                return null;
            }

            _webDownloadService.DownloadObject(file.FileKey, downloadedFile.FullName, file.Size);

            // Points to the local target path, combined from downloadPath and fileName.
            return downloadedFile;
        }

        private void ProgressTotal(FileTransferProgress fileTransferProgress)
        {
            // A clear request empties every file's count and shows zero progress.
            if (fileTransferProgress.ProgressType == ProgressType.ClearAllProgress)
            {
                ProgressDictionary.Clear();
                Project.ProjectInfo.Progress = 0.0 / _totalBytesToUpload;
                Project.ProjectInfo.UploadingText = 0L.ToSizeString() + " / " + _totalBytesToUpload.ToSizeString();
                return;
            }
            // Each file's report replaces its earlier value, so reports carry a running total per
            // file rather than a delta.
            ProgressDictionary[fileTransferProgress.FileName] = fileTransferProgress.FileTransferredBytes;
            var totalBytes = ProgressDictionary.Sum(x => x.Value);
            // Uses the cached field, so TotalBytesToUpload must have been read beforehand.
            // Example: 250 of 1000 bytes gives 25.0.
            var progressPercentage = totalBytes * 100.0 / _totalBytesToUpload;

            var durationMilliseconds = (DateTime.Now - Project.ProjectInfo.ProgressLastUpdate).TotalMilliseconds;
            // Intermediate updates within 200 ms of the last one are dropped to limit UI writes,
            // for example 25% reported 150 ms after the previous update; values of 0 and 100 or
            // more are always written.
            if (progressPercentage > 0 && progressPercentage < 100 && durationMilliseconds < 200)
            {
                return;
            }
            Project.ProjectInfo.Progress = progressPercentage;
            Project.ProjectInfo.UploadingText = $"{totalBytes.ToSizeString()} / {_totalBytesToUpload.ToSizeString()}";
        }

        private long GetTotalBytesToUpload()
        {
            var projectUploadFilesDirectories = _projectDirectoriesService.GetProjectUploadFilesDirectories(Project);
            // Sums the length of every local file to upload, before remote comparison, so skipped
            // files are included.
            return Project.GetProjectFilesToUpload(projectUploadFilesDirectories, CommonTools.ChangeKeySeparator, CommonTools.GetFileKey).Sum(f => f.Value.Length);
        }

        public void CancelUpload()
        {
            // Takes effect at the next cancellation check in the upload or at waits that observe
            // the token.
            _cancellationTokenSource.Cancel();
        }
    }
}
