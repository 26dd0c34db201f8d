/*
 * Writes log entries in the background as JSON lines in "ailogs.dat". AddLog buffers entries under
 * a lock, and a long-running task drains that buffer to the file about every 200 ms. Start must
 * run before Stop, since Stop uses the cancellation source and task that Start creates. GetLogs
 * reads back only what has already been written, newest first.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.AI.SDK.Controller
{
    public class LogController
    {
        private object _logsLock = new object();
        private List<Log> _logs;
        private string _logFile;

        private CancellationTokenSource _cancelSource;
        private Task _task;

        public LogController(string logPath)
        {
            _logFile = Path.Combine(logPath, "ailogs.dat");
            // Each controller starts with no log file. File.Delete does nothing when the file is
            // absent.
            File.Delete(_logFile);
            _logs = new List<Log>();
        }

        public void Start()
        {
            _logs.Clear();
            _cancelSource = new CancellationTokenSource();
            // StartNew on an async method returns a Task<Task>. Unwrap gives the task for the
            // whole loop, so Stop waits for the final write and Close rather than just the first
            // await.
            var t = Task.Factory.StartNew(this.Run, _cancelSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            _task = t.Unwrap();
        }

        private async Task Run()
        {
            // The file is created or overwritten when the loop starts, so entries written by an
            // earlier Start/Stop cycle are replaced.
            TextWriter logWriter = new StreamWriter(_logFile);
            while (!_cancelSource.IsCancellationRequested)
            {
                WriteLogs(logWriter);

                // Entries added after the last pass before cancellation are written after the loop.
                await Task.Delay(200);
            }
            WriteLogs(logWriter);
            logWriter.Close();
        }

        private void WriteLogs(TextWriter logWriter)
        {
            // The buffer is copied and cleared inside the lock, and the file is written outside
            // it. AddLog callers therefore never wait on disk I/O.
            List<Log> logs = new List<Log>();
            lock (_logsLock)
            {
                logs.AddRange(_logs.ToArray());
                _logs.Clear();
            }

            foreach(var l in logs)
            {
                logWriter.WriteLine(JsonConvert.SerializeObject(l));
                logWriter.Flush();
            }
        }

        public void Stop()
        {
            _cancelSource.Cancel();
            _task.Wait();
        }

        public void AddLog(Log log)
        {
            lock (_logsLock)
            {
                _logs.Add(log);
            }
        }

        /// <summary>
        /// Reads a ".save" copy of the file, one JSON Log per line, and then deletes the copy.
        /// Entries still in the memory buffer are not included.
        /// </summary>
        public List<Log> GetLogs()
        {
            File.Copy(_logFile, _logFile + ".save");

            List<Log> returnValue = new List<Log>();

            using (TextReader logReader = new StreamReader(_logFile + ".save"))
            {
                string line = logReader.ReadLine();
                while (line != null)
                {
                    var log = JsonConvert.DeserializeObject<Log>(line);
                    returnValue.Add(log);
                    line = logReader.ReadLine();
                }
            }

            File.Delete(_logFile + ".save");

            // Entries are written oldest first, so reversing puts the newest entry first.
            returnValue.Reverse();

            return returnValue;
        }
    }
}
