/*
 * Uploads a list of project files to storage through StorageApiService, using presigned URLs
 * fetched in batches and parallel transfers. Files under misc/docu whose extension is not an
 * allowed document type are dropped first. If there are more than 20 small files, they go in a
 * first pass with more parallelism and larger URL batches; the remaining files follow in a second
 * pass. Per-file failures are collected as error messages while the overall status stays
 * Succeeded; other exceptions mark the upload Failed, and cancellation is rethrown to the caller.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static TORLATIX.Core.Translation;
using Web.CommonModels.Extensions;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    internal class WebUploadService
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.WebPublish.StorageUploadHelper";
        private const string MiscDocuPath = "misc/docu";
        private StorageApiService _storageService;
        private readonly TORLATIX.Core.Logs.ILogger _log = TORLATIX.Core.Logs.Logger.Get<WebUploadService>(TORLATIX.Core.Logs.VXComponent.WebIntegration);

        public WebUploadService()
        {
            _storageService = new StorageApiService();
        }

        internal UploadProjectFilesResponse UploadProjectFiles(Guid projectId, List<FileData> filesToUpload, Action<FileTransferProgress> progressAction, CancellationToken cancellationToken)
        {
            var response = new UploadProjectFilesResponse();
            try
            {
                // A new way to divide files into small and large.
                filesToUpload = filesToUpload.Where(x => !(x.FileKey.ToLower().StartsWith(MiscDocuPath)
                    && !WebUploadConfig.AllowedDocumentExtensions.Any(e => e == Path.GetExtension(x.FileKey).ToLower()))).ToList();
                // Small means under 1,000,000 bytes.
                var smallFiles = filesToUpload.Where(x => x.FileSize < 1000000).ToList();
                // With 20 or fewer small files they stay in the main list; for example 30 small
                // and 5 large files give a first pass of 30 and a second of 5, while 15 small and
                // 5 large go together in one pass of 20.
                if (smallFiles.Count > 20)
                {
                    filesToUpload = filesToUpload.Except(smallFiles).ToList();
                    UploadManyFiles(projectId, smallFiles, progressAction, response, 10, 500, cancellationToken);
                }
                UploadManyFiles(projectId, filesToUpload, progressAction, response, 4, 100, cancellationToken);

                // Checked once, after both passes have run.
                if (cancellationToken.IsCancellationRequested)
                {
                    _log.Debug("CancellationToken is true");
                    response.Status = UploadProjectStatus.Cancelled;
                    response.TotalTransferredBytes = 0;
                    return response;
                }
                response.Status = UploadProjectStatus.Succeeded;
            }
            catch (OperationCanceledException)
            {
                // Rethrown so the caller, not this method, reports the cancellation.
                throw;
            }
            catch (Exception ex)
            {
                _log.Exception(ex, "Project files upload has failed");
                response.Status = UploadProjectStatus.Failed;
            }
            return response;
        }

        private void UploadManyFiles(Guid projectId, List<FileData> filesToUpload, Action<FileTransferProgress> progressAction, 
            UploadProjectFilesResponse response, int maxParallelFiles, int presignedPartSize, CancellationToken cancellationToken) {
            // maxParallelFiles caps how many files of one batch are uploaded at once.
            var parallelOptions = new ParallelOptions { CancellationToken = cancellationToken, MaxDegreeOfParallelism = maxParallelFiles };
            // presignedPartSize is the size handed to SplitList; one presigned-URL request is made
            // for each list it returns.
            foreach (List<TORLATIX.ValvaRia.WebIntegration.WebPublish.Models.FileData> files in filesToUpload.SplitList(presignedPartSize))
            {
                // When multipart upload is enabled, files of 104,857,600 bytes or more get no
                // presigned URL.
                var filesKeys = files.Where(x => !_storageService.MultiPartUploadEnabled || x.FileSize < 104857600).Select(x => x.FileKey).ToList();
                ConcurrentDictionary<string, string> presignedUrls = _storageService.GetProjectUploadPreSignedUrlsAsync(projectId, filesKeys).Result;

                Parallel.ForEach(files, parallelOptions, fileToUpload =>
                {
                    _log.Debug("File to upload: " + fileToUpload.LocalFilePath);
                    // A file without a URL in the map gets a null preSignedUrl.
                    presignedUrls.TryGetValue(fileToUpload.FileKey, out string preSignedUrl);
                    var fileUploadResult = _storageService.UploadProjectFileAsync(projectId, fileToUpload, preSignedUrl, progressAction, cancellationToken);
                    // Blocks this worker until the file finishes; a cancelled token ends the wait
                    // with OperationCanceledException.
                    fileUploadResult.Wait(cancellationToken);
                    // A failed file only adds a message; the other files continue and the overall
                    // status is not changed here.
                    if (!fileUploadResult.Result)
                    {
                        _log.Error("File ultimately failed to upload. File path: " + fileToUpload.LocalFilePath + ", file key: " + fileToUpload.FileKey);
                        // ErrorNotifications is a plain List written from parallel threads, so writes are locked.
                        lock (response.ErrorNotifications)
                        {
                            // The message shows only the file name, not the full local path.
                            response.ErrorNotifications.Add(Txt(CLASS_NAME, "fileUploadHasFailed", "An error has occurred during file upload. File name: " + Path.GetFileName(fileToUpload.LocalFilePath)));
                        }
                    }
                });
            }
        }
    }
}
