/*
 * Uploads picture files with their metadata to an HTTP service from a background loop, and keeps
 * pictures that cannot be sent in an on-disk repository. Callers hand pictures to SavePicture,
 * which only queues them. After Start, Run makes a pass every 200 ms: when connectivity is
 * reported, it uploads the queue and then retries repository entries at most every 5 minutes.
 * Offline, it deletes the files the repository lists from CheckUsedSpace and, at most every 2
 * minutes, moves queued pictures into the repository. Stop flushes the queue to the repository,
 * cancels and waits for the loop, then closes the log.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Cache;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;

using Newtonsoft.Json;

using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Controller;
using TORLATIX.ValvaRia.AI.SDK.Helpers;

namespace TORLATIX.ValvaRia.AI.SDK.Uploader
{
    public class UploaderService
    {
        private Uri _uri;

        private CancellationTokenSource _cancelSource;
        private Task _task;

        /// <summary>
        /// Filled by SavePicture callers and drained both by the background task and by Stop on the
        /// caller's thread, so every removal goes through TryDequeue.
        /// </summary>
        private ConcurrentQueue<UploadPictureContext> _pictureQueue = new ConcurrentQueue<UploadPictureContext>();

        private TextWriter _log;

        /// <summary>
        /// MinValue makes the first throttle check pass at once.
        /// </summary>
        private DateTime _lastRunFileSending = DateTime.MinValue;
        private DateTime _lastRunFileSaving = DateTime.MinValue;

        private RepoController<UploadPictureContext> _repo;

        public UploaderService(string repoPath, string serviceUrl)
        {
            // The size argument works out to 104,857,600 bytes.
            _repo = new RepoController<UploadPictureContext>(repoPath, 100 * 1024 * 1024); // 100Mb

            _uri = new Uri($"{serviceUrl}/upload");

            string filePath = Path.Combine(repoPath, "repo.log");
            // Opening a StreamWriter on a path overwrites any earlier log instead of appending to
            // it.
            _log = new StreamWriter(filePath);
        }

        private void CreateLog(string log)
        {
            // Each line is the hour, minute and second followed by the message, flushed at once so
            // entries are on disk before the next step.
            _log.WriteLine($"{DateTime.Now:HH:mm:ss}, {log}");
            _log.Flush();
        }

        public void Start()
        {
            _cancelSource = new CancellationTokenSource();
            // The token passed here only prevents the task from starting if it is already
            // cancelled; after that, Run polls IsCancellationRequested itself.
            _task = Task.Factory.StartNew(Run, _cancelSource.Token);
        }

        public void Stop()
        {
            // The queue must be saved before cancelling, because the save loop exits once
            // cancellation is requested. The two-minute throttle does not apply here.
            SavePictureQueueOnDisk();
            _cancelSource.Cancel();
            // Waiting first lets Run finish any upload that may still write to the log before the
            // log is closed.
            _task.Wait();
            _log.Close();
        }

        public void SavePicture(UploadPictureContext pictureCtx)
        {
            // Only queues the picture; the upload happens on a later pass of Run.
            _pictureQueue.Enqueue(pictureCtx);
        }

        private string EncodeToUTF8(string source)
        {
            // Null fields become empty strings so the query string never receives null; other text
            // comes back after a UTF-8 round trip.
            if (source == null)
            {
                return "";
            }
            var bytes = Encoding.UTF8.GetBytes(source);
            return Encoding.UTF8.GetString(bytes);
        }

        private bool Upload(UploadPictureContext pictureCtx)
        {
            using (var client = new WebClient())
            {
                client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
                client.Proxy = null;

                client.Headers.Add(HttpRequestHeader.Authorization, "YOUR_AUTH_TOKEN");

                client.QueryString.Add("code", EncodeToUTF8(pictureCtx.Code));
                client.QueryString.Add("metaclass", EncodeToUTF8(pictureCtx.MetaClass));
                // Source and FoundParameters travel as JSON text in the query string, not in the
                // body.
                client.QueryString.Add("origin", EncodeToUTF8(JsonConvert.SerializeObject(pictureCtx.Source)));

                client.QueryString.Add("found_parameters", EncodeToUTF8(JsonConvert.SerializeObject(pictureCtx.FoundParameters)));

                try
                {
                    // Posts the file at FileName as a multipart upload; only a WebException is
                    // caught below, so other exceptions reach the caller.
                    client.UploadFile(_uri, "POST", pictureCtx.FileName);
                }
                catch (WebException ex)
                {
                    CreateLog(string.Format("{0}, {1}", ex.Message, ex.InnerException));
                    return false;
                }
            }
            return true;
        }

        private void CheckUsedSpace()
        {
            // Deletes each listed file that still exists and gives its recorded size back to the
            // repository; entries whose file is already gone are skipped.
            foreach (var file in _repo.CheckUsedSpace())
            {
                if (File.Exists(file.Value.FileName))
                {
                    _repo.DecrementSpace(file.Value.SpaceUsed); 
                    File.Delete(file.Value.FileName);
                }
            }
        }

        private void SendSavedFiles()
        {
            // With the last pass at 10:00, a call at 10:03 does nothing and the first call from
            // 10:05 on runs again.
            if ((DateTime.Now - _lastRunFileSending).TotalMinutes >= 5)
            {
                _lastRunFileSending = DateTime.Now;

                foreach (var file in _repo.GetFiles())
                {
                    if (_cancelSource.IsCancellationRequested) return;

                    if (Upload(file.Value))
                    {
                        // Failed uploads stay in the repository for the next pass; successful ones
                        // leave it, their image is deleted only when the context asks, and their
                        // space is released.
                        _repo.DeleteFile(file.Key, false);

                        if (file.Value.DeleteImageAfterUpload && File.Exists(file.Value.FileName))
                        {
                            File.Delete(file.Value.FileName);
                        }
                        _repo.DecrementSpace(file.Value.SpaceUsed);
                    }
                    Thread.Sleep(1);
                }
            }
        }

        private void SendQueue()
        {
            while (!_cancelSource.IsCancellationRequested && !_pictureQueue.IsEmpty)
            {
                UploadPictureContext pictureCtx;
                // False here means another thread emptied the queue first.
                if (!_pictureQueue.TryDequeue(out pictureCtx)) break;
                // Upload logs its failures. A picture that fails here is saved to the repository
                // for a later retry.
                if (!Upload(pictureCtx))
                {
                    SaveToRepo(pictureCtx);
                }
                Thread.Sleep(1);
            }
        }

        private void SavePictureContextOnDisk()
        {
            // Same throttle pattern as SendSavedFiles, with a 2-minute interval.
            if ((DateTime.Now - _lastRunFileSaving).TotalMinutes >= 2)
            {
                _lastRunFileSaving = DateTime.Now;
                SavePictureQueueOnDisk();
            }
        }

        private void SavePictureQueueOnDisk()
        {
            while (!_cancelSource.IsCancellationRequested && !_pictureQueue.IsEmpty)
            {
                UploadPictureContext pictureCtx;
                if (!_pictureQueue.TryDequeue(out pictureCtx)) break;

                SaveToRepo(pictureCtx);

                Thread.Sleep(1);
            }
        }

        private void SaveToRepo(UploadPictureContext pictureCtx)
        {
            FileInfo fileInfo = new FileInfo(pictureCtx.FileName);
            // The size is stored on the context so later releases in CheckUsedSpace and
            // SendSavedFiles subtract what was saved; a missing file makes Length throw.
            pictureCtx.SpaceUsed = fileInfo.Length;
            _repo.Save(pictureCtx, fileInfo.Length);
        }

        private void Run()
        {
            while (!_cancelSource.IsCancellationRequested)
            {
                // Online passes send new pictures before retrying repository entries.
                if (InternetConnectionHelper.CheckInternetConnectivity())
                {
                    SendQueue();
                    SendSavedFiles();
                }
                else
                {
                    CheckUsedSpace();
                    SavePictureContextOnDisk();
                }
                // The 200 ms pause also bounds how long Stop waits on an idle loop.
                Thread.Sleep(200);
            }
        }
    }
}
