/*
 * Runs a background loop that uploads queued web scan jobs and follows them until they complete.
 * AddToQueue marks a job waiting and records it in Jobs; Run dequeues it when an upload slot is
 * free and submits it on a worker task to the engine named by its AIEngine, which uploads the
 * package and creates the remote job. Every 20 seconds Run polls processing jobs, starts result
 * processing for succeeded ones, drops jobs completed 15 minutes earlier and writes processing
 * jobs to a per-project JSON file that Sync loads back. Results with at least one entry are
 * published through Events.
 */
using TORLATIX.ValvaRia.AI.SDK.Commands;
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.SDK.Processors;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Events;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Vapar;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.ValvaRia;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner
{
    public class WebScannerService
    {
        private readonly CommandFactory _commandFactory = new CommandFactory();
        /// <summary>
        /// Jobs waiting for submission; each is also in Jobs, so GetJobList shows it before its
        /// upload starts.
        /// </summary>
        private ConcurrentQueue<WebScanJobContext> _queue = new ConcurrentQueue<WebScanJobContext>();
        /// <summary>
        /// Upper bound on concurrent submissions. Run increments _uploads when it dispatches a job,
        /// and Submit decrements it when the submission ends.
        /// </summary>
        private const int MAX_UPLOAD = 1;
        private readonly ValvaRiaWebScannerClient _valvariaClient;
        /// <summary>
        /// Uses a fixed service address rather than the serviceUrl given to the constructor.
        /// </summary>
        private readonly VaparWebScannerClient _vaparClient;

        private IncomingMessageProcessor _messageProcessor;

        /// <summary>
        /// All known jobs by Id, whether waiting, uploading, processing or completed; completed
        /// ones are removed by CheckCompletedJob.
        /// </summary>
        public ConcurrentDictionary<Guid, WebScanJobContext> Jobs { get; private set; } = new ConcurrentDictionary<Guid, WebScanJobContext>();

        public WebScanEventService Events { get; } = new WebScanEventService();

        private string _jobFolder;
        /// <summary>
        /// Number of submissions in flight; it is changed under _lock and compared with MAX_UPLOAD
        /// in Run.
        /// </summary>
        private int _uploads;
        private System.Threading.CancellationTokenSource _cancelTask;
        private System.Threading.Tasks.Task _task;
        private object _lock = new object();
        /// <summary>
        /// Keeps Save's write and Sync's read of the jobs file from overlapping.
        /// </summary>
        private object _lockPersistentFile = new object();
        private AIConnector _connector;

        /// <summary>
        /// While this is Guid.Empty, Save writes nothing.
        /// </summary>
        public Guid CurrentProjectID { get; set; } = Guid.Empty;

        public WebScannerService(string jobFolder, AIConnector connector, string serviceUrl)
        {
            _jobFolder = jobFolder;
            _connector = connector;
            _valvariaClient = new ValvaRiaWebScannerClient(serviceUrl);
            _vaparClient = new VaparWebScannerClient("https://scanner-test.example/api");
            _messageProcessor = new IncomingMessageProcessor(_connector);
        }

        /// <summary>
        /// The same token source is passed into uploads, so Stop also ends an upload in progress.
        /// </summary>
        public void Start()
        {
            _cancelTask = new System.Threading.CancellationTokenSource();
            _task = System.Threading.Tasks.Task.Factory.StartNew(Run, _cancelTask.Token);
        }

        /// <summary>
        /// Cancels and waits for the loop to exit; submission and result tasks already started are
        /// not awaited.
        /// </summary>
        public void Stop()
        {
            _cancelTask.Cancel();
            _task.Wait();
        }

        /// <summary>
        /// Skips an Id already in Jobs whose stored engine equals the connector's current engine.
        /// Otherwise the context is marked waiting and queued; TryAdd keeps any existing entry with
        /// the same Id.
        /// </summary>
        public void AddToQueue(WebScanJobContext ctx)
        {
            if (Jobs.ContainsKey(ctx.Id) && Jobs[ctx.Id].AIEngine == _connector.CurrentConfig.Engine)
            {
                return;
            }

            ctx.Status.Waiting();
            Jobs.TryAdd(ctx.Id, ctx);
            _queue.Enqueue(ctx);
        }

        /// <summary>
        /// Runs through Submit, which decrements _uploads to balance the increment made in Run.
        /// </summary>
        private void SubmitValvaRiaJob(WebScanJobContext ctx)
        {
            // An empty reply gives a null url, and the resulting exception is caught by Submit,
            // which marks the job failed.
            var url = _valvariaClient.GetSignedUploadUrl();

            ctx.Status.Uploading();

            // A response that is not 200 but not an error status returns false here; an error
            // status throws instead.
            if (!_valvariaClient.UploadVideo(url, ctx.JobData.PackageFile, _cancelTask))
            {
                ctx.Status.UploadFailed();
                return;
            }

            // The job is created for the uploaded file key and carries the payloads prepared by
            // SubmitScanJob; SubmitJob then fills in JobKey.
            ctx.Job = new ScanJob(url.FileKey);
            ctx.Job.PipeShape = ctx.PipeShape;
            ctx.Job.DistanceDetection = ctx.DistanceDection;

            var code = _valvariaClient.SubmitJob(ctx.Job);

            if (!code)
            {
                ctx.Status.UploadFailed();
            }
            else
            {
                // StartTime is set only once the remote job exists.
                ctx.StartTime = DateTime.Now;
                ctx.Status.JobCreated();
            }
        }

        /// <summary>
        /// There is no separate submit call: the upload creates the job, whose key is taken from
        /// the upload URL's ID.
        /// </summary>
        private void SubmitVaparJob(WebScanJobContext ctx)
        {
            var url = _vaparClient.GetSignedUploadUrl();

            ctx.Status.Uploading();

            var result = _vaparClient.UploadVideo(url, ctx.JobData.PackageFile, _cancelTask);

            if (!result)
            {
                ctx.Status.UploadFailed();
                return;
            }

            ctx.Job = new ScanJob(url.FileKey);
            ctx.Job.JobKey = url.ID.ToString();

            ctx.StartTime = DateTime.Now;
            ctx.Status.JobCreated();
        }

        /// <summary>
        /// A submission that throws marks the job failed. Every submission, finished, failed or
        /// thrown, gives back its upload slot.
        /// </summary>
        private void Submit(WebScanJobContext ctx, Action<WebScanJobContext> submit)
        {
            try
            {
                submit(ctx);
            }
            catch (Exception)
            {
                ctx.Status.UploadFailed();
            }
            finally
            {
                lock (_lock)
                {
                    _uploads--;
                }
            }
        }

        /// <summary>
        /// Null when the job was never submitted or has no key, so CheckStatuses keeps the current
        /// status. An engine other than the two listed yields a new, empty JobStatus, which
        /// replaces the current one.
        /// </summary>
        private JobStatus GetStatus(WebScanJobContext ctx)
        {
            if(ctx.Job == null)
            {
                return null;
            }

            if(string.IsNullOrEmpty(ctx.Job.JobKey))
            {
                return null;
            }

            switch(ctx.AIEngine)
            {
                case Models.AI_ENGINE.VALVARIA:
                    return _valvariaClient.GetJobStatus(ctx.Job.JobKey);

                case Models.AI_ENGINE.VAPAR:
                    return _vaparClient.GetJobStatus(ctx.Job.JobKey);
            }

            return new JobStatus();
        }

        /// <summary>
        /// The job is marked completed even when no results came back or none were published.
        /// </summary>
        private void ProcessValvaRiaScanResults(WebScanJobContext ctx)
        {
            var result = _valvariaClient.GetJobResults(ctx.Job.JobKey);

            if (!string.IsNullOrEmpty(result))
            {
                // ProcessWebScan fills ctx.Results, and an event is published only if it holds at
                // least one result.
                _messageProcessor.ProcessWebScan(ctx, result);

                if (ctx.Results != null)
                {
                    if (ctx.Results.Results.Count > 0)
                    {
                        Events.PublishWebScan(ctx);
                    }
                }
            }

            ctx.Status.Completed();
        }

        private void ProcessVaparScanResults(WebScanJobContext ctx)
        {
            var result = _vaparClient.GetJobResults(ctx.Job.JobKey);

            if (!string.IsNullOrEmpty(result))
            {
                _messageProcessor.ProcessWebScan(ctx, result);

                if (ctx.Results != null)
                {
                    if (ctx.Results.Results.Count > 0)
                    {
                        Events.PublishWebScan(ctx);
                    }
                }
            }

            ctx.Status.Completed();
        }

        /// <summary>
        /// A job whose engine is neither value stays in post-processing.
        /// </summary>
        private void ProcessScanResults(WebScanJobContext ctx)
        {
            switch (ctx.AIEngine)
            {
                case Models.AI_ENGINE.VALVARIA:
                    ProcessValvaRiaScanResults(ctx);
                    break;

                case Models.AI_ENGINE.VAPAR:
                    ProcessVaparScanResults(ctx);
                    break;
            }
        }

        /// <summary>
        /// Returns a copy, so callers can iterate while the loop changes Jobs.
        /// </summary>
        public List<WebScanJobContext> GetJobList()
        {
            var jobs = new List<WebScanJobContext>();

            foreach (var job in Jobs)
            {
                jobs.Add(job.Value);
            }

            return jobs;
        }

        /// <summary>
        /// Ids are collected first and removed after the scan. Example: a job with EndTime 10:00
        /// that has completed is removed on the first check at or after 10:15.
        /// </summary>
        private void CheckCompletedJob()
        {
            DateTime d = DateTime.Now;
            List<Guid> deleteJob = new List<Guid>();

            foreach(var job in Jobs)
            {
                if(job.Value.Status.HasCompleted)
                {
                    if((d - job.Value.EndTime).TotalMinutes >= 15)
                    {
                        deleteJob.Add(job.Key);
                    }
                }
            }

            foreach(var id in deleteJob)
            {
                Jobs.TryRemove(id, out _);
            }
        }

        /// <summary>
        /// A succeeded job gets EndTime, the start of CheckCompletedJob's 15 minutes, and is set to
        /// post-processing before its result task starts; a processing job takes whatever status
        /// GetStatus returns.
        /// </summary>
        private void CheckStatuses()
        {
            foreach (var job in Jobs)
            {
                if (job.Value.Status.HasSucceeded)
                {
                    job.Value.EndTime = DateTime.Now;
                    job.Value.Status.PostProcessing();

                    // LongRunning gives result download and parsing its own thread while the loop
                    // keeps polling.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        ProcessScanResults(job.Value);
                    }, System.Threading.Tasks.TaskCreationOptions.LongRunning);
                }
                else if (job.Value.Status.IsProcessing)
                {
                    var status = GetStatus(job.Value);

                    if (status != null)
                    {
                        job.Value.Status = status;
                    }
                }
            }
        }

        /// <summary>
        /// Only jobs still processing are written, and the project's file is overwritten each time,
        /// so finished jobs drop out of it.
        /// </summary>
        private void Save()
        {
            if(CurrentProjectID == Guid.Empty)
            {
                return;
            }

            List<WebScanJobContext> contexts = new List<WebScanJobContext>();

            foreach (var job in Jobs)
            {
                if (job.Value.Status.IsProcessing)
                {
                    contexts.Add(job.Value);
                }
            }

            var content = JsonConvert.SerializeObject(contexts);

            lock (_lockPersistentFile)
            {
                File.WriteAllText(Path.Combine(_jobFolder, $"jobs_{CurrentProjectID}.json"), content);
            }
        }

        /// <summary>
        /// Empties Jobs only; queued jobs stay in the queue and the saved file is untouched.
        /// </summary>
        public void Clear()
        {
            Jobs.Clear();
        }

        /// <summary>
        /// Adds saved jobs whose Id is not already present; they are not queued, so they resume
        /// only through status polling.
        /// </summary>
        public void Sync()
        {
            var path = Path.Combine(_jobFolder, $"jobs_{CurrentProjectID}.json");

            if (!File.Exists(path))
            {
                return;
            }

            List<WebScanJobContext> contexts = null;

            lock (_lockPersistentFile)
            {
                contexts = JsonConvert.DeserializeObject<List<WebScanJobContext>>(File.ReadAllText(path));
            }

            if (contexts == null)
            {
                return;
            }

            foreach (var ctx in contexts)
            {
                if (!Jobs.ContainsKey(ctx.Id))
                {
                    Jobs.TryAdd(ctx.Id, ctx);
                }
            }
        }

        /// <summary>
        /// Checks the queue every 100 ms and does housekeeping every 20 seconds; n starts at
        /// MinValue so the first pass does housekeeping at once.
        /// </summary>
        private void Run()
        {
            DateTime n = DateTime.MinValue;

            while (!_cancelTask.IsCancellationRequested)
            {
                if ((DateTime.Now - n).TotalSeconds > 20)
                {
                    CheckStatuses();
                    CheckCompletedJob();

                    Save();

                    n = DateTime.Now;
                }

                // A job is taken only while fewer than MAX_UPLOAD submissions are counted in
                // flight, one with the current value.
                if (!_queue.IsEmpty && _uploads < MAX_UPLOAD)
                {
                    _queue.TryDequeue(out WebScanJobContext ctx);

                    if (ctx != null)
                    {
                        switch (ctx.AIEngine)
                        {
                            case Models.AI_ENGINE.VALVARIA:
                                System.Threading.Tasks.Task.Factory.StartNew(() =>
                                {
                                    Submit(ctx, SubmitValvaRiaJob);
                                });

                                break;

                            case Models.AI_ENGINE.VAPAR:
                                System.Threading.Tasks.Task.Factory.StartNew(() =>
                                {
                                    Submit(ctx, SubmitVaparJob);
                                });

                                break;
                        }

                        lock (_lock)
                        {
                            _uploads++;
                        }
                    }
                }

                // Cancellation is noticed within about 100 ms, plus any housekeeping already
                // running.
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
