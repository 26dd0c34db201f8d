/*
 * Downloads project files from web storage through StorageApiService. The files are grouped with
 * SplitList, one request fetches pre-signed URLs for each group, and then that group is downloaded
 * with up to four files at once. DownloadObject blocks until its file finishes and turns failures
 * into a logged false result.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Web.CommonModels.Extensions.SplitListExtension;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class WebDownloadService
    {
        /// <summary>
        /// The logger is created under the WebConnector type, not this class.
        /// </summary>
        private readonly ILogger _log = Logger.Get<WebConnector>(VXComponent.WEBINTEGRATION);

        private readonly ProjectInfo _projectInfo;

        private readonly StorageApiService _storageApiService;

        public WebDownloadService(ProjectInfo projectInfo)
        {
            _projectInfo = projectInfo;

            _storageApiService = new StorageApiService();
        }
        public void DownloadProjectFiles(
            IEnumerable<FileData> filesToDownload,
            Action<FileTransferProgress> progressAction,
            CancellationToken cancellationToken)
        {
            var options = new ParallelOptions()
            {
                CancellationToken = cancellationToken,
                MaxDegreeOfParallelism = 4
            };

            // Groups run one after another: the next group's URLs are requested only after every
            // download in the previous group has finished.
            foreach (var preSignedUrlsBatch in filesToDownload.SplitList(1000))
            {
                var preSignedUrls =
                    _storageApiService.GetProjectDownloadPreSignedUrls(
                        _projectInfo.WebProjectId,
                        _projectInfo.ProjectId,
                        preSignedUrlsBatch.Select(x => x.FileKey).ToList());
                // progressAction can be called from several worker threads at the same time. When
                // the token is cancelled, ForEach stops starting files and throws
                // OperationCanceledException.
                Parallel.ForEach(preSignedUrlsBatch, options, (fileToDownload) =>
                {
                    DownloadObject(fileToDownload.FileKey, fileToDownload.LocalFilePath, fileToDownload.FileSize, preSignedUrls[fileToDownload.FileKey], progressAction, cancellationToken);
                });
            }

        }


        /// <summary>
        /// A null presignedUrl is passed through to the service unchanged. A cancelled wait throws
        /// OperationCanceledException, and a faulted task surfaces through Wait or Result. The
        /// catch below logs both and returns false.
        /// </summary>
        public bool DownloadObject(string fileKey, string filePath, long fileSize, string presignedUrl = null, Action<FileTransferProgress> progressAction = null, CancellationToken cancellationToken = default)
        {
            try
            {
                var downloadFileTask = _storageApiService.DownloadProjectFileAsync(
                    _projectInfo.WebProjectId,
                    _projectInfo.ProjectId,
                    fileKey,
                    filePath,
                    fileSize,
                    presignedUrl,
                    progressAction,
                    cancellationToken);

                //We need to wait for download to finish before moving on to next file
                downloadFileTask.Wait(cancellationToken);

                if (!downloadFileTask.Result)
                {
                    _log.Error("File ultimately failed to download. File path: " + filePath + ", file key: " + fileKey);
                }

                // Result is read only after Wait has returned, so it doesn't block again.
                return downloadFileTask.Result;
            }
            catch (Exception ex)
            {
                _log.Exception(ex, "File " + fileKey + " couldn't be downloaded");

                return false;
            }
        }
    }
}
