/*
 * Moves files between local disk and the web storage service through presigned URLs that the
 * storage API hands out. Small project files, user files and the company logo each go up in one
 * streamed HTTP PUT. When multipart upload is enabled, project files of at least PartSizeInBytes
 * are split into parts: the service first opens an upload, then supplies one URL per part, then
 * each part is PUT and its ETag collected, and finally the upload is completed with all ETags, or
 * aborted on cancellation. Downloads use WebClient and report byte progress through the caller's
 * callback.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    using global::TORLATIX.Core.Logs;
    using global::TORLATIX.ValvaRia.WebIntegration.Model;
    using global::TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;
    using global::RestSharp;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    public class StorageApiService : BaseApiService
    {
        /// <summary>
        /// 104857600 is 100 × 1024 × 1024 bytes. It sets both the multipart threshold and the size
        /// of each part, so the part count and file offsets computed below depend on it.
        /// </summary>
        private const int PartSizeInBytes = 104857600;
        private const int BufferSizeInBytes = 100000;
        /// <summary>
        /// 21600000 ms is six hours. It applies to every single-file and part PUT.
        /// </summary>
        private const int UploadTimeoutInMilliseconds = 21600000;

        private readonly ILogger _log = Logger.Get<StorageApiService>(VXComponent.WebIntegration);

        internal bool MultiPartUploadEnabled => this.WebConnector.MultiPartUploadEnabled;

        /// <summary>
        /// Chooses a single PUT when multipart is disabled or the file is smaller than one part.
        /// Otherwise it uses the multipart path, which ignores presignedUrl and fetches its own
        /// part URLs.
        /// </summary>
        internal async Task<bool> UploadProjectFileAsync(Guid projectId, FileData fileData, string presignedUrl,
            Action<FileTransferProgress> progressAction, CancellationToken ct)
        {
            bool uploaded;
            if (!this.WebConnector.MultiPartUploadEnabled ||
                fileData.FileSize < PartSizeInBytes)
            {
                // An empty as well as a null presignedUrl makes the service fetch a fresh upload
                // URL for the file key.
                var url = !string.IsNullOrEmpty(presignedUrl)
                    ? presignedUrl
                    : await GetProjectUploadPreSignedUrlAsync(projectId, fileData.FileKey).ConfigureAwait(false);
                uploaded = await CommonTools.TryManyTimes(async () => await UploadSingleFileAsync(url, fileData.LocalFilePath, progressAction, ct), ct);
            }
            else
            {
                uploaded = await UploadMultiPartFileAsync(projectId, fileData.LocalFilePath, fileData.FileKey, progressAction, ct);
            }
            return uploaded;
        }

        /// <summary>
        /// Wraps the whole attempt, including the URL lookup and file write, in
        /// CommonTools.TryManyTimes with the same token.
        /// </summary>
        internal async Task<bool> DownloadProjectFileAsync(Guid webProjectId, Guid projectId, string fileKey, string filePath, long fileSize,
            string presignedUrl, Action<FileTransferProgress> progressAction, CancellationToken ct)
        {
            var downloaded = await CommonTools.TryManyTimes(
                async () => await DownloadProjectFileAsyncInternal(webProjectId, projectId, fileKey, filePath, fileSize, presignedUrl, progressAction, ct), ct);
            return downloaded;
        }

        internal List<StorageObject> GetUserObjects(string prefix)
        {
            // The prefix is spliced into the path as given, with no encoding. The backup code
            // passes "VxBackup/" here.
            return PerformGetRequest<List<StorageObject>>($"Storage/User/Files/{{**prefix}}".Replace("{**prefix}", prefix));
        }

        /// <summary>
        /// Only delegates to UploadUserFileAsync.
        /// </summary>
        internal Task<bool> UploadUserFile(string inputPath, string outputKey, Action<FileTransferProgress> progressAction, CancellationToken ct)
        {
            return UploadUserFileAsync(inputPath, outputKey, progressAction, ct);
        }

        internal Task<bool> UploadUserFileAsync(string inputPath, string outputKey,
            Action<FileTransferProgress> progressAction, CancellationToken ct)
        {
            // The upload URL is fetched synchronously before the PUT starts, so an API failure
            // here throws before the returned task exists.
            var url = GetUserUploadPreSignedUrl(outputKey);

            return UploadSingleFileAsync(url, inputPath, progressAction, ct);
        }

        internal Task<ConcurrentDictionary<string, string>> GetProjectUploadPreSignedUrlsAsync(Guid projectId, IEnumerable<string> paths)
        {
            // Uses CancellationToken.None, so callers cannot cancel the batch URL lookup.
            return CommonTools.TryManyTimes(() => GetProjectUploadPreSignedUrlsAsyncInternal(projectId, paths), CancellationToken.None);
        }

        private async Task<bool> DownloadProjectFileAsyncInternal(Guid webProjectId, Guid projectId, string fileKey, string filePath, long fileSize,
            string presignedUrl, Action<FileTransferProgress> progressAction, CancellationToken ct)
        {
            try
            {
                using (var client = new WebClient())
                {
                    // Only null triggers a server lookup here; an empty string is passed to
                    // WebClient as the URL.
                    var url = presignedUrl ?? GetProjectDownloadPreSignedUrl(webProjectId, projectId, fileKey);
                    DownloadProgressChangedEventHandler downloadProgressChangedHandler = (sender, args) =>
                    {
                        progressAction?.Invoke(new FileTransferProgress(filePath, args.BytesReceived));
                    };
                    client.DownloadProgressChanged += downloadProgressChangedHandler;
                    // Cancelling the token calls WebClient.CancelAsync, which makes the awaited
                    // download throw; the catch below then reports success.
                    using (ct.Register(client.CancelAsync))
                    {
                        // Creates the target folder first, because WebClient cannot write into a
                        // missing directory.
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                        await client.DownloadFileTaskAsync(url, filePath);
                        // Reports the expected fileSize as the final value, not the bytes actually
                        // received.
                        progressAction?.Invoke(new FileTransferProgress(filePath, fileSize));
                    }
                    client.DownloadProgressChanged -= downloadProgressChangedHandler;
                    return true;
                }
            }
            catch (Exception ex)
            {
                this._log.Exception(ex,
                    $"Failed to download file: {fileKey} to path: {filePath}. CancellationRequested: {ct.IsCancellationRequested}");
                // A cancelled download returns true rather than false. Any other failure is
                // rethrown so TryManyTimes in the caller sees it.
                if (ct.IsCancellationRequested)
                {
                    return true;
                }

                throw;
            }
        }

        /// <summary>
        /// Streams the file to the URL in BufferSizeInBytes chunks and reports the stream position
        /// after each write. Both cancellation and an exception raised while the token is cancelled
        /// end with true.
        /// </summary>
        private async Task<bool> UploadSingleFileAsync(string url,
            string inputPath,
            Action<FileTransferProgress> progressAction,
            CancellationToken ct)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                using (var fileStream = File.OpenRead(inputPath))
                {
                    request.Method = "PUT";
                    // With write buffering off, HttpWebRequest sends the body as it is written and
                    // needs ContentLength up front, so the file is not held in memory.
                    request.AllowWriteStreamBuffering = false;
                    request.ContentLength = fileStream.Length;
                    request.Timeout = UploadTimeoutInMilliseconds;

                    using (var stream = await request.GetRequestStreamAsync())
                    {
                        var buffer = new byte[BufferSizeInBytes];
                        fileStream.Seek(0, SeekOrigin.Begin);

                        var bytesRead = await fileStream.ReadAsync(buffer, 0, buffer.Length, ct);

                        while (bytesRead > 0)
                        {
                            // Returns before GetResponseAsync, so the request is abandoned without
                            // a server response.
                            if (ct.IsCancellationRequested)
                            {
                                _log.Debug($"Interrupting file upload due to cancellation requested. Path: {inputPath}, url: {url}");

                                return true;
                            }

                            await stream.WriteAsync(buffer, 0, bytesRead, ct);

                            progressAction?.Invoke(new FileTransferProgress(inputPath, fileStream.Position));
                            bytesRead = await fileStream.ReadAsync(buffer, 0, buffer.Length, ct);
                        }
                    }

                    // The upload only counts as done once the server answers; an HTTP error status
                    // surfaces here as a WebException.
                    await request.GetResponseAsync().ConfigureAwait(false);

                    // Re-reads the file length from disk for the final progress report.
                    progressAction?.Invoke(new FileTransferProgress(inputPath, new FileInfo(inputPath).Length));

                    return true;
                }
            }
            catch (Exception ex)
            {
                this._log.Exception(ex, 
                    $"Failed to upload single file. Path: {inputPath}, url: {url}. CancellationRequested: {ct.IsCancellationRequested}");

                if (ct.IsCancellationRequested)
                {
                    return true;
                }

                throw;
            }
        }

        /// <summary>
        /// Splits the file into PartSizeInBytes slices and uploads them in order with part numbers
        /// starting at 1. For example, a 250,000,000-byte file gives 3 parts at offsets 0,
        /// 104857600 and 209715200, and the last part is 40,284,800 bytes. It returns true only
        /// after CompleteMultipartUpload ran; cancellation and errors return false.
        /// </summary>
        private async Task<bool> UploadMultiPartFileAsync(Guid projectId, string inputPath, string outputKey,
            Action<FileTransferProgress> progressAction, CancellationToken ct)
        {
            var multipartUploadId = CommonTools.TryManyTimes(() => InitiateMultipartUpload(projectId, outputKey), ct);

            var contentLength = new FileInfo(inputPath).Length;

            // The part count is a ceiling division, so a trailing partial slice still gets its own
            // URL. The list is indexed by part number minus one.
            var presignedUrls = CommonTools.TryManyTimes(() => GetProjectUploadPartPreSignedUrls(projectId, outputKey, multipartUploadId, 
                    (int)Math.Ceiling(contentLength / (double)PartSizeInBytes)), ct);

            var uploadResponses = new Dictionary<int, string>();
            var currentPartNumber = 1;
            try
            {
                long filePosition = 0;
                while (filePosition < contentLength)
                {
                    // Copies the loop values into locals so the lambda passed to TryManyTimes sees
                    // this iteration's part number and offset.
                    var number = currentPartNumber;
                    var position = filePosition;
                    await CommonTools.TryManyTimes( async () => await UploadFilePartAsync(inputPath, outputKey,
                        presignedUrls[currentPartNumber - 1], position, number, progressAction, uploadResponses, ct), ct);

                    // Cancellation is checked only between parts; inside a part,
                    // UploadFilePartAsync throws instead, which leads to the catch below.
                    if (ct.IsCancellationRequested)
                    {
                        CommonTools.TryManyTimes(() => AbortMultipartUpload(projectId, multipartUploadId, outputKey, uploadResponses), ct);

                        return false;
                    }

                    filePosition += PartSizeInBytes;
                    currentPartNumber++;
                }

                // Sends every collected part number and ETag pair so the server can assemble the
                // object.
                CommonTools.TryManyTimes(() => CompleteMultipartUpload(projectId, outputKey, multipartUploadId, uploadResponses), ct);
            }
            catch (Exception ex)
            {
                this._log.Exception(ex, $"Failed to upload multipart file. Path: {inputPath}, fileKey: {outputKey}. CancellationRequested: {ct.IsCancellationRequested}");

                // Reports a negative amount equal to the parts already passed. For example, a
                // failure in part 3 reports −209715200 under the file path.
                if (currentPartNumber > 1)
                {
                    progressAction.Invoke(new FileTransferProgress(inputPath,
                        (currentPartNumber - 1L) * PartSizeInBytes * -1));
                }

                // On cancellation the server upload is aborted; otherwise the parts stay and false
                // is returned without an abort.
                if (ct.IsCancellationRequested)
                {
                    CommonTools.TryManyTimes(() => AbortMultipartUpload(projectId, multipartUploadId, outputKey, uploadResponses), ct);
                    return false;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Uploads one part with a fresh file handle seeked to filePosition. It records the ETag
        /// from the response under partNumber, and on any error it logs, reports the rollback, and
        /// rethrows so the caller's retry wrapper sees the failure.
        /// </summary>
        private async Task<string> UploadFilePartAsync(string inputPath,
            string outputKey,
            string presignedUrl,
            long filePosition,
            int partNumber,
            Action<FileTransferProgress> progressAction,
            Dictionary<int, string> uploadResponses,
            CancellationToken ct)
        {
            // The progress key differs from inputPath and is used only for the rollback report.
            var progressKey = $"{inputPath}.part{partNumber}";
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(presignedUrl);
                using (var fileStream = File.OpenRead(inputPath))
                {
                    // The last part takes whatever remains, e.g. 250,000,000 − 209,715,200 =
                    // 40,284,800 bytes. Earlier parts are exactly PartSizeInBytes.
                    var partLength = (int)Math.Min(PartSizeInBytes, fileStream.Length - filePosition);

                    request.Method = "PUT";
                    request.AllowWriteStreamBuffering = false;
                    request.ContentLength = partLength;
                    request.Timeout = UploadTimeoutInMilliseconds;
                    WebResponse response;
                    using (var stream = await request.GetRequestStreamAsync().ConfigureAwait(false))
                    {
                        // Reads never exceed the part: for a 40,284,800-byte part, 402 reads of
                        // 100,000 bytes leave 84,800, the buffer shrinks to that size, and then to
                        // zero, so the last read returns 0 and the loop ends.
                        var bufferLength = Math.Min(BufferSizeInBytes, partLength);
                        var buffer = new byte[bufferLength];

                        fileStream.Seek(filePosition, SeekOrigin.Begin);

                        var bytesRead = await fileStream.ReadAsync(buffer, 0, bufferLength, ct).ConfigureAwait(false);
                        var totalBytesRead = bytesRead;

                        while (bytesRead > 0)
                        {
                            if (ct.IsCancellationRequested)
                            {
                                // Throws rather than returning, so the caller's catch can abort
                                // the multipart upload.
                                throw new Exception("Cancellation requested");
                            }

                            await stream.WriteAsync(buffer, 0, bytesRead, ct).ConfigureAwait(false);
                            // Progress uses the absolute file position, so values keep rising
                            // across parts rather than restarting at zero.
                            progressAction?.Invoke(new FileTransferProgress(inputPath, fileStream.Position));

                            bufferLength = Math.Min(bufferLength, PartSizeInBytes - totalBytesRead);
                            bufferLength = Math.Min(bufferLength, partLength - totalBytesRead);

                            buffer = new byte[bufferLength];
                            bytesRead = await fileStream.ReadAsync(buffer, 0, buffer.Length, ct).ConfigureAwait(false);
                            totalBytesRead += bytesRead;
                        }
                    }

                    response = await request.GetResponseAsync().ConfigureAwait(false);

                    progressAction?.Invoke(new FileTransferProgress(inputPath, filePosition + partLength));

                    // Dictionary.Add throws if this part number is already recorded.
                    uploadResponses.Add(partNumber, response.Headers.Get("ETag"));

                    return response.Headers.Get("ETag");
                }
            }
            catch (Exception ex)
            {
                _log.Exception(ex,
                    $"Failed to upload file part: {partNumber}. Path: {inputPath}, fileKey: {outputKey}. CancellationRequested: {ct.IsCancellationRequested}");

                RollbackMultipartUploadProgressChanges(progressKey, partNumber, progressAction);

                throw;
            }
        }

        /// <summary>
        /// Asks the service to open a multipart upload for the key and returns the upload id that
        /// the part URLs, complete and abort calls need.
        /// </summary>
        private string InitiateMultipartUpload(Guid projectId, object outputKey)
        {
            var url = $"Storage/Project/{{projectId}}/MultipartInit".Replace("{projectId}", projectId.ToString());

            var response = PerformPostRequest<string>(url ?? "", request =>
            {
                request.AddJsonBody(new
                {
                    projectId,
                    websiteKey = outputKey
                });
            });

            return response;
        }

        private void CompleteMultipartUpload(Guid projectId, string outputKey, string uploadId, Dictionary<int, string> uploadResponses)
        {
            // Turns the part-number-to-ETag map into the partNumber and eTagValue pairs the
            // complete endpoint expects.
            var partResults = uploadResponses.Select(x => new { partNumber = x.Key, eTagValue = x.Value }).ToList();

            var request = $"Storage/Project/{{projectId}}/MultipartComplete".Replace("{projectId}", projectId.ToString());

            PerformPostRequest<object>(request ?? "", new
            {
                projectId,
                uploadId,
                websiteKey = outputKey,
                partResults
            });
        }

        private void AbortMultipartUpload(Guid projectId, string uploadId, string outputKey, Dictionary<int, string> uploadedParts)
        {
            // When no part has finished, no abort request is sent at all.
            if (uploadedParts.Count == 0)
            {
                return;
            }

            var request = $"Storage/Project/{{projectId}}/MultipartAbort".Replace("{projectId}", projectId.ToString());

            PerformDeleteRequest(request ?? "", x =>
            {
                x.AddParameter("projectId", projectId);
                x.AddParameter("uploadId", uploadId);
                x.AddParameter("path", outputKey);
            });
        }

        /// <summary>
        /// Sends a zero-progress report under the given key, but only when the part number is above
        /// 1.
        /// </summary>
        private void RollbackMultipartUploadProgressChanges(string fileName, int currentPartNumber, Action<FileTransferProgress> progressAction)
        {
            if (currentPartNumber > 1)
            {
                progressAction?.Invoke(new FileTransferProgress(fileName, 0));
            }
        }

        private Task<string> GetProjectUploadPreSignedUrlAsync(Guid projectId, string path)
        {
            var url = $"Storage/Project/{{projectId}}/PreSignedUpload".Replace("{projectId}", projectId.ToString());

            return PerformGetRequestAsync<string>(url, x =>
            {
                x.AddParameter("path", path);
            });
        }

        /// <summary>
        /// Unlike the upload lookup, this one also sends the web project id as a WebProjectId
        /// header.
        /// </summary>
        private string GetProjectDownloadPreSignedUrl(Guid webProjectId, Guid projectId, string path)
        {
            var url = $"Storage/Project/{{projectId}}/PreSignedDownload".Replace("{projectId}", projectId.ToString());

            return PerformGetRequest<string>(url, x =>
            {
                x.AddParameter("path", path);
                x.AddHeader("WebProjectId", webProjectId.ToString());
            });
        }

        /// <summary>
        /// Fetches download URLs for many paths in one POST and returns them as a map keyed by
        /// string.
        /// </summary>
        public Dictionary<string, string> GetProjectDownloadPreSignedUrls(Guid webProjectId, Guid projectId, List<string> paths)
        {
            var url = $"Storage/Project/{{projectId}}/PreSignedBatchDownload".Replace("{projectId}", projectId.ToString());
            var response = PerformPostRequest<Dictionary<string, string>>(url, x =>
            {
                x.AddJsonBody(new
                {
                    paths
                });
                x.AddHeader("WebProjectId", webProjectId.ToString());
            });

            return response;
        }

        private string GetUserUploadPreSignedUrl(string path)
        {
            var url = $"Storage/User/PreSignedUpload";

            return PerformGetRequest<string>(url, x =>
            {
                x.AddParameter("path", path);
            });
        }

        private Task<ConcurrentDictionary<string, string>> GetProjectUploadPreSignedUrlsAsyncInternal(Guid projectId, IEnumerable<string> paths)
        {
            // Returns the pending request task itself, so TryManyTimes in the public wrapper
            // awaits and retries it.
            var url = $"Storage/Project/{{projectId}}/PreSignedBatchUpload".Replace("{projectId}", projectId.ToString());

            var response = PerformPostRequestAsync<ConcurrentDictionary<string, string>>(url, request =>
            {
                request.AddJsonBody(new
                {
                    paths
                });
            });

            return response;
        }

        /// <summary>
        /// Requests the URLs for all parts of one upload at once, passing the project, path, upload
        /// id and part count as parameters.
        /// </summary>
        private List<string> GetProjectUploadPartPreSignedUrls(Guid projectId, string path, string uploadId, int parts)
        {
            var url = $"Storage/Project/{{projectId}}/MultipartUploadAllPartsPreSignedUrls".Replace("{projectId}", projectId.ToString());

            var response = PerformGetRequest<List<string>>(url ?? "", request =>
            {
                request.AddParameter("projectId", projectId);
                request.AddParameter("path", path);
                request.AddParameter("uploadId", uploadId);
                request.AddParameter("parts", parts);
            });

            return response;
        }

        public void UploadCompanyLogo(string inputPath)
        {
            // The logo upload URL comes from the companies endpoint, not the storage endpoints.
            var url = this.PerformGetRequest<string>("Companies/signed-url/logoLoggedUser");

            // Blocks until the upload finishes; a failure then surfaces wrapped in an
            // AggregateException from Wait.
            Task.Run(async () => await UploadSingleFileAsync(url, inputPath, null, CancellationToken.None)).Wait();
        }

        public string GetCompanyLogoUrl()
        {
            return this.PerformGetRequest<string>("Companies/current/logoLoggedUser");
        }
    }
}
