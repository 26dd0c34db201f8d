// Stand-in for the Chilkat .NET FTP class (see Chilkat.cs): the resumable upload plans, the event
// handler types and the connection state the transfer of TORLATIX.ValvaRia.Transfer uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Chilkat
{
    public partial class FtpTreeEventArgs
    {
        /// <summary>Set by a begin handler: the file is not transferred.</summary>
        public bool Skip { get; set; }

        /// <summary>The bytes transferred (end events).</summary>
        public long NumBytes { get; set; }
    }

    public partial class Ftp2
    {
        public delegate void BeginDownloadFileEventHandler(object sender, FtpTreeEventArgs args);
        public delegate void EndDownloadFileEventHandler(object sender, FtpTreeEventArgs args);
        public delegate void VerifyDownloadDirEventHandler(object sender, FtpTreeEventArgs args);
        public delegate void AbortCheckEventHandler(object sender, AbortCheckEventArgs args);
        public delegate void ProgressInfoEventHandler(object sender, ProgressInfoEventArgs args);

        private const string PLAN_DIR = "d";
        private const string PLAN_FILE = "f";
        private bool _abort;

        /// <summary>Why the last Connect failed; 0 after a successful one.</summary>
        public int ConnectFailReason { get; private set; }

        /// <summary>The next upload or download resumes the partial file instead of starting over.</summary>
        public bool RestartNext { get; set; }

        /// <summary>The bytes of the last file uploaded.</summary>
        public long AsyncBytesSent64 { get; private set; }

        /// <summary>Stops a running plan before its next file.</summary>
        public void AsyncAbort() => _abort = true;

        public void SleepMs(int milliseconds) => Thread.Sleep(milliseconds);

        /// <summary>Removes a remote folder with what it holds.</summary>
        public bool RemoveRemoteDir(string dir) => Try(nameof(RemoveRemoteDir), () => { _client.DeleteDirectory(dir); _listing = null; });

        /// <summary>The current remote folder; null when it cannot be read.</summary>
        public string GetCurrentRemoteDir()
        {
            string dir = null;
            Try(nameof(GetCurrentRemoteDir), () => dir = _client.GetWorkingDirectory());
            return dir;
        }

        /// <summary>The size of a file in the current remote folder; -1 when there is none.</summary>
        public int GetSizeByName(string name)
        {
            long size = -1;
            Try(nameof(GetSizeByName), () => size = _client.GetFileSize(name));
            return (int)size;
        }

        /// <summary>
        /// A plan to upload the local folder's files and subfolders into the current remote folder:
        /// one line per folder ("d|relative folder") and per file ("f|local file|relative file"),
        /// folders before the files in them.
        /// </summary>
        public string CreatePlan(string localDir)
        {
            if (!Directory.Exists(localDir))
            {
                LastErrorText = nameof(CreatePlan) + ":\r\n  Error details: folder not found " + localDir + "\r\n";
                return null;
            }
            var plan = new StringBuilder();
            AddToPlan(plan, localDir, "");
            return plan.ToString();
        }

        private static void AddToPlan(StringBuilder plan, string localDir, string relative)
        {
            foreach (var file in Directory.GetFiles(localDir).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                plan.AppendLine(PLAN_FILE + "|" + file + "|" + relative + Path.GetFileName(file));
            foreach (var dir in Directory.GetDirectories(localDir).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                string sub = relative + Path.GetFileName(dir) + "/";
                plan.AppendLine(PLAN_DIR + "|" + sub);
                AddToPlan(plan, dir, sub);
            }
        }

        /// <summary>
        /// Runs a plan from the current remote folder. Each step done is written to the log file,
        /// and a plan run again with the same log skips those steps, so an interrupted upload goes
        /// on where it stopped. The session is left in the remote folder of the last file.
        /// </summary>
        public bool PutPlan(string plan, string logFile)
        {
            _abort = false;
            var done = new HashSet<string>(File.Exists(logFile) ? File.ReadAllLines(logFile) : new string[0]);
            return Try(nameof(PutPlan), () =>
            {
                string baseDir = _client.GetWorkingDirectory().TrimEnd('/');
                using (var log = new StreamWriter(logFile, true))
                {
                    foreach (string step in plan.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var abortCheck = new AbortCheckEventArgs();
                        if (EnableEvents)
                            OnAbortCheck?.Invoke(this, abortCheck);
                        if (abortCheck.Abort || _abort)
                            throw new OperationCanceledException("Aborted");
                        if (done.Contains(step))
                            continue;
                        string[] parts = step.Split('|');
                        if (parts[0] == PLAN_DIR)
                            _client.CreateDirectory(baseDir + "/" + parts[1].TrimEnd('/'));
                        else
                        {
                            string remote = baseDir + "/" + parts[2];
                            _client.SetWorkingDirectory(remote.Substring(0, remote.LastIndexOf('/') + 1));
                            _listing = null;
                            Upload(parts[1], Path.GetFileName(remote));
                        }
                        log.WriteLine(step);
                        log.Flush();
                    }
                }
            });
        }
    }
}
