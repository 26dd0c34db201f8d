/*
 * Collects monitoring messages in memory and delivers them from a background loop, falling back to
 * a size-limited disk repository. AddLog only enqueues. Start runs Run on a task that repeats
 * every 200 ms. While a connection is available, each pass sends the queue, storing any failed
 * post on disk, and every five minutes resends stored files, deleting each one the server accepts.
 * While offline, it moves the queue to disk at most every two minutes. Stop writes what is left to
 * disk, cancels and waits. Start must run before Stop, because both Stop and the queue-draining
 * methods use the cancellation source that Start creates.
 */
using TORLATIX.ValvaRia.AI.SDK.Controller;
using TORLATIX.ValvaRia.AI.SDK.Monitoring.Messages;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.AI.SDK.Helpers;

namespace TORLATIX.ValvaRia.AI.SDK.Monitoring
{
    public class MonitoringService
    {
        private LogstashHttpClient _client;
        private CancellationTokenSource _cancelSource;
        private Task _task;
        private RepoController<LogstashLogMessage> _repo;
        private ConcurrentQueue<LogstashLogMessage> _logs = new ConcurrentQueue<LogstashLogMessage>();

        /// <summary>
        /// 10 × 1024 × 1024 bytes, the size limit given to the disk repository.
        /// </summary>
        private const Int64 REPO_MAX_SIZE = 10485760;
        /// <summary>
        /// MinValue makes the first time check pass at once, so the first send or save is not
        /// delayed.
        /// </summary>
        private DateTime _lastRunFileSending = DateTime.MinValue;
        private DateTime _lastRunFileSaving = DateTime.MinValue;

        public MonitoringService(string monitoringRepo, string certificate, string monitoringUrl)
        {
            _repo = new RepoController<LogstashLogMessage>(monitoringRepo, REPO_MAX_SIZE);
            // The certificate file must hold base64 text; a missing file or bad base64 throws
            // here.
            var certContentBase64 = File.ReadAllText(certificate);
            var certContentBytes = Convert.FromBase64String(certContentBase64);
            _client = new LogstashHttpClient(certContentBytes, monitoringUrl);
        }

        public void Start()
        {
            _cancelSource = new CancellationTokenSource();
            // The token passed here only stops the task from starting if it is already cancelled;
            // Run itself watches for cancellation.
            _task = Task.Factory.StartNew(Run, _cancelSource.Token);
        }

        public void Stop()
        {
            // Saving runs before cancelling because the save loop stops as soon as cancellation is
            // requested; it bypasses the two-minute throttle, so the save always runs here.
            SaveLogQueueOnDisk();

            _cancelSource.Cancel();
            // Blocks until the current pass of Run ends, including any post still in progress.
            _task.Wait();
        }

        public void AddLog(LogstashLogMessage log)
        {
            // The concurrent queue lets any thread add messages while the loop removes them.
            _logs.Enqueue(log);
        }

        private void SendLogQueue()
        {
            // Stops early on cancellation; anything still queued stays in memory.
            while (!_logs.IsEmpty && !_cancelSource.IsCancellationRequested) //send data to monitoring server
            {
                LogstashLogMessage log;

                _logs.TryDequeue(out log);

                // Waits on the post; a log the server did not accept is stored on disk and resent
                // later with the other files.
                if (_client.PostLog(log).Result == false)
                {
                    _repo.Save(log);
                }

                // Pauses briefly between messages so the loop does not hold the processor.
                Thread.Sleep(1);
            }
        }

        private void SendLogFiles()
        {
            TimeSpan logSendTime = DateTime.Now - _lastRunFileSending;

            // Resends stored files at most once every five minutes, timed in local clock time.
            if (logSendTime.TotalMinutes >= 5)                                        //send data from disk repository
            {
                // The time is reset before sending, so the next pass waits five minutes from when
                // this one started.
                _lastRunFileSending = DateTime.Now;
                foreach (var entry in _repo.GetFiles())
                { 
                    if (_cancelSource.IsCancellationRequested) { 
                        break; 
                    }
                        if (_client.PostLog(entry.Value).Result == true)
                    { 
                        // Only accepted files are deleted; rejected ones stay for the next
                        // five-minute pass.
                        _repo.DeleteFile(entry.Key);                                    //if result is positive remove entry from disk
                    }
                    Thread.Sleep(1);
                }
            }
        }

        private void SaveLogsOnDisk()
        {
            TimeSpan diskSaveTime = DateTime.Now - _lastRunFileSaving;

            // For example, if the last save was 1.5 minutes ago, messages stay in memory until a
            // pass at least two minutes after it.
            if (diskSaveTime.TotalMinutes >= 2)                                                      //save data on disk
            {
                _lastRunFileSaving = DateTime.Now;
                SaveLogQueueOnDisk();
            }
        }

        /// <summary>
        /// Has no time limit of its own; both the offline path and Stop call it.
        /// </summary>
        private void SaveLogQueueOnDisk()
        {
            while (!_logs.IsEmpty && !_cancelSource.IsCancellationRequested)
            {
                LogstashLogMessage log;

                _logs.TryDequeue(out log);

                _repo.Save(log);

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Checks the connection again on every pass, so the loop switches between sending and
        /// saving as the connection comes and goes.
        /// </summary>
        private void Run()
        {
            while (!_cancelSource.IsCancellationRequested)
            {
                if (InternetConnectionHelper.CheckInternetConnectivity())
                {
                    SendLogQueue();
                    SendLogFiles();
                }
                else
                {
                    SaveLogsOnDisk();
                }
                Thread.Sleep(200);
            }
        }
   }
}
