/*
 * Downloads a remote-support executable into a folder under the data root and launches it,
 * reporting each step through ProgressNotification. StartTeamViewer refuses while a start or
 * download is in progress and kills same-named processes not started by this process. It then
 * either launches the existing file or starts an asynchronous download, whose completion handler
 * continues the launch. The download file is chosen by country code, and its size is read first to
 * drive percentage progress. The instance disposes itself when an attempt ends, so each instance
 * serves one attempt.
 */
using TORLATIX.Core.Helpers;
using TORLATIX.Core.Logs;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace TORLATIX.Core.LOGIC.TeamViewer
{
    public class TeamViewerRunnerService : IDisposable
    {
        /// <summary>
        /// Scope key passed to every Translation.Msg lookup in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.TeamViewer";

        private const string TeamViewerProcessName = "TeamViewer";
        private const string TeamViewerExecutableName = "TeamViewer.exe";

        private const string TEAMVIEWER_PATH = "Support\\TeamViewer";
        private string _teamViewerFolderPath;
        private string _teamViewerExecutablePath;

        private const string TeamViewerFTPUsername = "teamviewer";
        private const string TeamViewerFTPPassword = "<FTP_PASSWORD>";
        /// <summary>
        /// Download sources; GetTeamViewerDownloadURL picks one by country code, with this one as
        /// the fallback.
        /// </summary>
        private const string TeamViewerDownloadTorlatixURL = "ftp://203.0.113.10/TeamViewer/TeamViewerQS_TORLATIX.exe";
        private const string TeamViewerDownloadUsaURL = "ftp://203.0.113.10/TeamViewer/TeamViewerQS_ValvaRiaLLC.exe";
        private const string TeamViewerDownloadUkURL = "ftp://203.0.113.10/TeamViewer/TeamViewerQS_ValvaRiaEurope.exe";
        private const string TeamViewerDownloadDeURL = "ftp://203.0.113.10/TeamViewer/TeamViewerQS_ValvaRiaDeutschland.exe";

        private readonly ILogger _logger = Logger.Get<TeamViewerRunnerService>(VXComponent.CleverScan);
        private WebClient _webClient;
        /// <summary>
        /// File size read from the FTP listing, or 0 when unknown. Progress reporting is attached
        /// only when it is positive, so the percentage never divides by zero.
        /// </summary>
        private long _totalDownloadFileSize;
        private bool _disposed;

        /// <summary>
        /// IsStarting is true only during the synchronous launch. IsDownloading is true from the
        /// start of the download until its completion handler runs.
        /// </summary>
        public bool IsStarting { get; private set; }
        public bool IsDownloading { get; private set; }

        public TeamViewerRunnerService()
        {
            _teamViewerFolderPath = Path.Combine(V9DataStructure.RootFolder, TEAMVIEWER_PATH);
            _teamViewerExecutablePath = Path.Combine(_teamViewerFolderPath, TeamViewerExecutableName);
            _webClient = new WebClient();
        }

        /// <summary>
        /// Repeated calls do nothing. Handlers are detached before the WebClient is disposed, so
        /// later download events no longer reach this instance.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            UnregisterFromDownloadEvents();
            _webClient?.Dispose();
        }

        public void StartTeamViewer()
        {
            _logger.Info("StartTeamViewer");

            // While a launch is under way, the message is shown and this instance is disposed. A
            // running download only gets the message.
            if (IsStarting)
            {
                _logger.Info("TeamViewer is already starting");
                ProgressNotification.ProgressSimple(this,
                    0,
                    Translation.Msg(CLASS_NAME, "TeamViewerAlreadyStarting", "TeamViewer is already starting. Please wait..."));

                Dispose();
                return;
            }

            if (IsDownloading)
            {
                _logger.Info("TeamViewer is already downloading");
                ProgressNotification.ProgressSimple(this,
                    0,
                    Translation.Msg(CLASS_NAME, "TeamViewerAlreadyStarting", "TeamViewer is already starting. Please wait..."));
                return;
            }

            // Only instances whose parent is not this process are killed, so one launched from
            // here keeps running.
            if (IsTeamViewerRunning() && !IsTeamViewerStartedFromCurrentProcess())
            {
                _logger.Info("Stopping other TeamViewer processes");
                StopTeamViewer();
            }

            // The launch continues later in onDownloadFileCompleted rather than here.
            if (!IsTeamViewerAlreadyDownloaded())
            {
                _logger.Info("Downloading TeamViewer");
                ProgressNotification.ProgressSimple(this,
                    0,
                    Translation.Msg(CLASS_NAME, "TeamViewerDownloading", "Downloading TeamViewer"));

                DownloadTeamViewer();
                return;
            }
            StartTeamViewerInternal();
        }

        /// <summary>
        /// The size request runs synchronously first, and an error from its GetResponse call
        /// propagates to the caller. Handlers are attached and IsDownloading is set before
        /// DownloadFileAsync starts the transfer.
        /// </summary>
        private void DownloadTeamViewer()
        {
            if (!Directory.Exists(_teamViewerFolderPath))
            {
                Directory.CreateDirectory(_teamViewerFolderPath);
            }

            Uri teamViewerDownloadURL = GetTeamViewerDownloadURL();
            NetworkCredential credentials = new NetworkCredential(TeamViewerFTPUsername, TeamViewerFTPPassword);
            _totalDownloadFileSize = GetFTPFileSize(teamViewerDownloadURL, credentials);

            RegisterToDownloadEvents();

            IsDownloading = true;
            _webClient.Credentials = credentials;
            _webClient.DownloadFileAsync(GetTeamViewerDownloadURL(), _teamViewerExecutablePath);
        }

        /// <summary>
        /// Sends a LIST request and reads only the first line, parsing the fifth group of the
        /// listing pattern as an en-US integer. No line, no match, a parse failure or a read error
        /// yields 0. The reader and response are disposed either way.
        /// </summary>
        private long GetFTPFileSize(Uri uri, NetworkCredential credentials)
        {
            FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri);
            reqFTP.Credentials = credentials;
            reqFTP.Method = "LIST";
            WebResponse response = reqFTP.GetResponse();
            StreamReader streamReader = new StreamReader(response.GetResponseStream());

            var regex = new Regex("^([\\w-]+)\\s+(\\d+)\\s+(\\w+)\\s+(\\w+)\\s+(\\d+)\\s+(\\w+\\s+\\d+\\s+\\d+|\\w+\\s+\\d+\\s+\\d+:\\d+)\\s+(.+)$");
            var culture = CultureInfo.GetCultureInfo("en-us");
            try
            {
                if (!streamReader.EndOfStream)
                {
                    var directotyWithFile = streamReader.ReadLine();
                    if (long.TryParse(
                            regex.Match(directotyWithFile).Groups[5].Value,
                            NumberStyles.Integer,
                            culture,
                            out var fileSize))
                    {
                        return fileSize;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                streamReader.Dispose();
                response.Dispose();
            }

            return 0;
        }

        private void RegisterToDownloadEvents()
        {
            if (_webClient == null)
            {
                return;
            }

            // Without a known size, no progress handler is attached, but completion is always
            // handled.
            if (_totalDownloadFileSize > 0)
            {
                _webClient.DownloadProgressChanged += onDownloadProgressChanged;
            }

            _webClient.DownloadFileCompleted += onDownloadFileCompleted;
        }

        private void UnregisterFromDownloadEvents()
        {
            if (_webClient == null)
            {
                return;
            }

            _webClient.DownloadProgressChanged -= onDownloadProgressChanged;
            _webClient.DownloadFileCompleted -= onDownloadFileCompleted;
        }

        /// <summary>
        /// Integer arithmetic truncates the percentage: 2,499,999 of 10,000,000 bytes shows 24%.
        /// </summary>
        private void onDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            ProgressNotification.ProgressSimple(this,
                0,
                Translation.Msg(CLASS_NAME,
                    "TeamViewerDownloadProgress",
                    "Downloading TeamViewer, progress: {0}%",
                    e.BytesReceived * 100 / _totalDownloadFileSize));
        }

        private void onDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Handlers are detached first so no further events arrive. A failed download is
            // logged, reported and ends the attempt by disposing.
            UnregisterFromDownloadEvents();

            IsDownloading = false;
            if (e.Error != null)
            {
                _logger.Exception(e.Error, "TeamViewer download failed");

                ProgressNotification.ProgressSimple(this,
                    0,
                    Translation.Msg(CLASS_NAME, "TeamViewerDownloadFailed", "TeamViewer download failed"));

                Dispose();
                return;
            }

            StartTeamViewerInternal();
        }

        private void StartTeamViewerInternal()
        {
            ProgressNotification.ProgressSimple(this,
                0,
                Translation.Msg(CLASS_NAME, "TeamViewerStarting", "Starting TeamViewer"));

            // The finally clears IsStarting even if the launch throws. Dispose is reached only
            // when it does not.
            try
            {
                _logger.Info("Starting TeamViewer");
                IsStarting = true;
                StartTeamViewerProcess();
            }
            finally
            {
                IsStarting = false;
            }

            Dispose();
        }

        private void StartTeamViewerProcess()
        {
            ProcessStartInfo psi = new ProcessStartInfo()
            {
                FileName = _teamViewerExecutablePath,
                WorkingDirectory = _teamViewerFolderPath
            };

            _logger.Info("Attempting to start TeamViewer");

            string unableToStartTeamViewerMessage = Translation.Msg(CLASS_NAME,
                "TeamViewerStartFailure",
                "Failed to start TeamViewer");

            // A missing executable is reported as a start failure without calling Process.Start.
            if (!File.Exists(psi.FileName))
            {
                _logger.Info("TeamViewer executable not found");
                ProgressNotification.ProgressSimple(this, 0, unableToStartTeamViewerMessage);

                return;
            }

            // Launch exceptions are logged and reported, not rethrown, so StartTeamViewerInternal
            // still disposes afterwards.
            try
            {
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                ProgressNotification.ProgressSimple(this, 0, unableToStartTeamViewerMessage);

                _logger.Exception(ex, "Failed to start TeamViewer");
                return;
            }

            ProgressNotification.ProgressSimple(this,
                0,
                Translation.Msg(CLASS_NAME, "TeamViewerStarted", "TeamViewer started"));
            _logger.Info("Successfully started TeamViewer");
        }
        /// <summary>
        /// A zero-length file at the path is deleted and counted as absent, so StartTeamViewer
        /// downloads it again.
        /// </summary>
        private bool IsTeamViewerAlreadyDownloaded()
        {
            if (File.Exists(_teamViewerExecutablePath))
            {
                if (new FileInfo(_teamViewerExecutablePath).Length > 0)
                {
                    return true;
                }
                File.Delete(_teamViewerExecutablePath);
                return false;
            }
            return false;
        }

        private bool IsTeamViewerRunning()
        {
            return Process.GetProcessesByName(TeamViewerProcessName).Any();
        }

        private bool IsTeamViewerStartedFromCurrentProcess()
        {
            var currentProcessId = Process.GetCurrentProcess().Id;
            // Matches processes whose parent process id equals this process's id.
            return Process.GetProcessesByName(TeamViewerProcessName).Any(p => p.GetParentProcessId() == currentProcessId);
        }

        private void StopTeamViewer()
        {
            ShutdownHangingProcess(TeamViewerProcessName);
        }

        /// <summary>
        /// Kills every process with the given name. A failing Kill is ignored, and the loop moves
        /// on to the next process.
        /// </summary>
        private void ShutdownHangingProcess(string processName)
        {
            var currentProcess = Process.GetCurrentProcess();

            foreach (var process in Process.GetProcessesByName(processName))
            {
                try
                {
                    process.Kill();
                }
                catch
                {
                    // Not handled - we cannot do nothing
                }
            }
        }

        /// <summary>
        /// Country codes other than US, GB and DE, including a null code, fall through to the
        /// default file.
        /// </summary>
        private Uri GetTeamViewerDownloadURL()
        {
            var country = GeoInfoService.GetGeoLocationCode();
            switch (country)
            {
                case "US": return new Uri(TeamViewerDownloadUsaURL);
                case "GB": return new Uri(TeamViewerDownloadUkURL);
                case "DE": return new Uri(TeamViewerDownloadDeURL);
                default: return new Uri(TeamViewerDownloadTorlatixURL);
            }
        }
    }
}
