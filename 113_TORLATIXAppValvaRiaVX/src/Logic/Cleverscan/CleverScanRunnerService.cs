/*
 * Launches the external CleverScan program, takes it through a fixed handshake over the message
 * connection, and tells the user about each stage. StartCleverScan starts the process and then
 * waits, in order, for the opened, initialized and protocol-selected events. OnOpened,
 * OnInitialized and OnProtocolSelected complete these events when called from outside. Each wait
 * has its own EventToTask, which StopCleverScan can cancel. EnsureCleverScanIsRunning looks at the
 * running processes and their parent to decide whether a start or a restart is needed, and
 * IsStarting lets other services hold off while a start is under way. The executable folder and
 * the timeout lengths are fixed when the service is constructed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers.Tasks;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core.Helpers;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal class CleverScanRunnerService
    {
        private readonly ILogger _logger = Logger.Get<CleverScanRunnerService>(Core.Logs.VXComponent.CleverScan);
        private readonly NotificationService _notificationService;
        private readonly CleverScanMessageSender _messageSender;
        private readonly VxModeProvider _vxModeProvider;
        private readonly CleverScanProtocolHandler _cleverScanProtocolHandler;
        private readonly NodePartsService _nodePartsService;

        private const string CleverScanProcessName = "CleverScan";
        private const string CleverScanExecutableName = "CleverScan.exe";
        private const string CleverScanPathEnvironmentVariable = "CLEVERSCAN_PATH";
        /// <summary>
        /// Caches the resolved CleverScan folder. It stays null until GetCleverScanDirectory first
        /// runs, and the constructor already calls that, so CLEVERSCAN_PATH is read once per
        /// instance.
        /// </summary>
        private string _cleverScanDirectory;

        /// <summary>
        /// There is one pending wait per handshake stage. The On... methods complete them,
        /// StopCleverScan cancels them, and StartCleverScanInternal awaits them in the order
        /// opened, initialized, protocol selected.
        /// </summary>
        private EventToTask _openedEventTask = new EventToTask();
        private EventToTask _initializeEventTask = new EventToTask();
        private EventToTask _protocolSelectedTask = new EventToTask();

        private static Version MinimumSupportedCleverScanVersion = new Version("1.5.0.0");

        /// <summary>
        /// Timeouts in seconds, used when the executable is not on a CD-ROM drive.
        /// </summary>
        private const int INITIALIZE_TIMEOUT = 10;
        private const int OPEN_TIMEOUT = 45;
        private const int SELECT_PROTOCOL_TIMEOUT = 10;

        /// <summary>
        /// Timeouts in seconds, used when the executable sits on a CD-ROM drive: 5 minutes for
        /// initializing and for protocol selection, 30 minutes for opening.
        /// </summary>
        private const int INITIALIZE_TIMEOUT_CDROM = 300;
        private const int OPEN_TIMEOUT_CDROM = 1800;
        private const int SELECT_PROTOCOL_TIMEOUT_CDROM = 300;

        /// <summary>
        /// These are static, so all instances share them, and they hold the values chosen by
        /// whichever instance was constructed most recently.
        /// </summary>
        private static TimeSpan InitializeTimeout;
        private static TimeSpan OpenedTimeout;
        private static TimeSpan SelectProtocolTimeout;

        public CleverScanRunnerService(NotificationService notificationService, CleverScanMessageSender messageSender, VxModeProvider vxModeProvider, CleverScanProtocolHandler cleverScanProtocolHandler, NodePartsService nodePartsService)
        {
            _notificationService = notificationService;
            _messageSender = messageSender;
            _vxModeProvider = vxModeProvider;
            _cleverScanProtocolHandler = cleverScanProtocolHandler;
            _nodePartsService = nodePartsService;

            // The drive type comes from the root of the resolved exe path. If CLEVERSCAN_PATH
            // points to a fixed disk, the short timeouts apply even when ProgramRoot is on a disc.
            var driveInfo = new DriveInfo(Path.GetPathRoot(GetCleverScanExePath()));

            if (driveInfo.DriveType == DriveType.CDRom)
            {
                InitializeTimeout = TimeSpan.FromSeconds(INITIALIZE_TIMEOUT_CDROM);
                OpenedTimeout = TimeSpan.FromSeconds(OPEN_TIMEOUT_CDROM);
                SelectProtocolTimeout = TimeSpan.FromSeconds(SELECT_PROTOCOL_TIMEOUT_CDROM);
            }
            else
            {
                InitializeTimeout = TimeSpan.FromSeconds(INITIALIZE_TIMEOUT);
                OpenedTimeout = TimeSpan.FromSeconds(OPEN_TIMEOUT);
                SelectProtocolTimeout = TimeSpan.FromSeconds(SELECT_PROTOCOL_TIMEOUT);
            }
        }

        /// <summary>
        /// True only while StartCleverScan runs; StopCleverScan also resets it. LoadScanService
        /// refuses to load a scan while it is set.
        /// </summary>
        public bool IsStarting { get; private set; }

        public async Task<CleverscanStartResult> StartCleverScan(CleverScanMode mode)
        {
            _logger.Info("StartCleverScan");

            try
            {
                IsStarting = true;
                // The protocol handler goes back to Legacy before every start. The switch to Json
                // is requested only after CleverScan reports that it is initialized.
                _cleverScanProtocolHandler.SetProtocol(CleverScanProtocol.Legacy);
                return await StartCleverScanInternal(mode);
            }
            finally
            {
                IsStarting = false;
            }
        }

        /// <summary>
        /// Returns Success without starting anything only when some CleverScan process has this
        /// process as its parent. Otherwise it starts one, and if a foreign instance is running it
        /// stops that one first.
        /// </summary>
        public async Task<CleverscanStartResult> EnsureCleverScanIsRunning()
        {
            // Viewer mode is used when VX is in viewer mode or the license is invalid, otherwise
            // Scanning. LightViewer is never chosen here.
            CleverScanMode mode = _vxModeProvider.IsInViewerModeOrHasInvalidLicense() ? CleverScanMode.Viewer : CleverScanMode.Scanning;

            if (!IsCleverScanRunning())
            {
                _notificationService.Show(CsTranslations.CleverScanNotRunning);
                _logger.Info("CleverScan not running, starting");
                return await StartCleverScan(mode);
            }

            // A CleverScan is running, but none of the running instances is a child of this
            // process, so a close is sent and a new one is started from here.
            if (!IsCleverScanStartedFromCurrentProcess())
            {
                _notificationService.Show(CsTranslations.NoRunningCsFoundRestart);
                _logger.Info("CleverScan running but was not started from current VX instance, restarting");
                StopCleverScan();
                return await StartCleverScan(mode);
            }

            _notificationService.Show(CsTranslations.CleverScanRunning);
            return CleverscanStartResult.Success;
        }

        /// <summary>
        /// When no CleverScan process exists, this only resets IsStarting. Otherwise it cancels
        /// every pending handshake wait, which makes a running StartCleverScanInternal return
        /// Cancelled, and then sends CloseMessage. The process itself is not killed here.
        /// </summary>
        public void StopCleverScan()
        {
            if (IsCleverScanRunning())
            {
                if (_initializeEventTask.IsRunning())
                {
                    _initializeEventTask.Cancel();
                }
                if (_openedEventTask.IsRunning())
                {
                    _openedEventTask.Cancel();
                }
                if (_protocolSelectedTask.IsRunning())
                {
                    _protocolSelectedTask.Cancel();
                }

                _messageSender.Send(new CloseMessage());
                _notificationService.Show(CsTranslations.CleverScanStopped);
            }

            IsStarting = false;
        }

        /// <summary>
        /// Completes the opened wait. In this class, these three methods are the only places where
        /// a handshake wait ends other than by timeout or cancel.
        /// </summary>
        public void OnOpened()
        {
            _openedEventTask.NotifyEventOccured();
        }

        public void OnInitialized()
        {
            _initializeEventTask.NotifyEventOccured();
        }

        public void OnProtocolSelected()
        {
            _protocolSelectedTask.NotifyEventOccured();
        }

        /// <summary>
        /// Retrieves the version of the CleverScan executable.
        /// </summary>
        /// <returns>Version or null if not determined.</returns>
        public Version GetCleverScanVersion()
        {
            string path = GetCleverScanExePath();
            return GetCleverScanVersion(path);
        }

        /// <summary>
        /// Requires an open VX project, which is read once here and passed at the end to
        /// PrepareInitializePartsMessage. Each message is sent only after the previous stage has
        /// been acknowledged. The method returns at the first timeout or cancel and leaves
        /// CleverScan running.
        /// </summary>
        public async Task<CleverscanStartResult> StartCleverScanInternal(CleverScanMode mode)
        {
            var currentProject = TORLATIX.ValvaRia.WCProject.CurrentProject;

            if (currentProject == null)
            {
                _logger.Error("Failed to start CleverScan, no VX project is currently opened");
                return CleverscanStartResult.Error;
            }

            // Launch failures such as a missing exe or a version that is too old are returned
            // unchanged, without waiting for any event.
            CleverscanStartResult result = StartCleverScanProcess(mode);
            if (result != CleverscanStartResult.Success)
            {
                return result;
            }

            EventToTaskStatus status = await _openedEventTask.WaitForEventAsync(OpenedTimeout);
            if (status == EventToTaskStatus.Timeout)
            {
                _logger.Error("Timed out waiting for opened message");
                return CleverscanStartResult.Error;
            }

            if (status == EventToTaskStatus.Cancelled)
            {
                _logger.Info("CleverScan opening cancelled by the user");
                return CleverscanStartResult.Cancelled;
            }

            _notificationService.Show(CsTranslations.CsOpened);

            // Init is sent only once the opened event has arrived. A timeout at this stage gives
            // TimedOutWaitingForInitialized, whereas a timeout at the opened stage gives plain
            // Error.
            _messageSender.Send(new InitMessage());
            EventToTaskStatus initializeTask = await _initializeEventTask.WaitForEventAsync(InitializeTimeout);
            if (initializeTask == EventToTaskStatus.Timeout)
            {
                _logger.Error("Timed out waiting for initialized message");

                return CleverscanStartResult.TimedOutWaitingForInitialized;
            }

            if (initializeTask == EventToTaskStatus.Cancelled)
            {
                _logger.Info("Initialization cancelled by the user");
                return CleverscanStartResult.Cancelled;
            }

            _notificationService.Show(CsTranslations.CsInitialized);

            _messageSender.Send(new SelectProtocolMessage { Protocol = CleverScanProtocol.Json });

            EventToTaskStatus protocolSelectedTask = await _protocolSelectedTask.WaitForEventAsync(SelectProtocolTimeout);
            if (protocolSelectedTask == EventToTaskStatus.Timeout)
            {
                _logger.Error("Timed out waiting for protocol selected message");
                return CleverscanStartResult.TimedOutWaitingForInitialized;
            }

            if (protocolSelectedTask == EventToTaskStatus.Cancelled)
            {
                _logger.Info("Operation cancelled by the user");
                return CleverscanStartResult.Cancelled;
            }

            // Node parts of the current project are sent last, and only when
            // PrepareInitializePartsMessage returns a message. If it returns null, nothing is sent
            // and the start still counts as Success.
            var message = _nodePartsService.PrepareInitializePartsMessage(currentProject);
            if (message != null)
            {
                _messageSender.Send(message);
            }

            return CleverscanStartResult.Success;
        }

        /// <summary>
        /// Resolves the folder, path and version, builds the command line and starts the process.
        /// It returns before any handshake event, so its Success only means the process was
        /// launched.
        /// </summary>
        private CleverscanStartResult StartCleverScanProcess(CleverScanMode mode)
        {
            string workingDirectory = GetCleverScanDirectory();
            string path = GetCleverScanExePath();
            // The version is read before the existence check. For a missing file the lookup fails
            // and returns null, and the log line then shows 'unknown'.
            Version version = GetCleverScanVersion();

            // The arguments carry the mode flag and the local message port. For example, Viewer
            // gives '--viewermode --host=localhost --port=' followed by MQHandler.MQPort.
            var startInfo = new ProcessStartInfo
            {
                FileName = path,
                WorkingDirectory = workingDirectory,
                Arguments = $"{GetCleverScanModeArgument(mode)} --host=localhost --port={MQHandler.MQPort}"
            };

            _logger.Info("Attempting to start CleverScan (version: {0}): '{1} {2}'",
                version?.ToString() ?? "unknown", startInfo.FileName, startInfo.Arguments);

            if (!File.Exists(startInfo.FileName))
            {
                return CleverscanStartResult.ExecutableNotFound;
            }

            if (version != null && version < MinimumSupportedCleverScanVersion)
            {
                return CleverscanStartResult.UnsupportedVersion;
            }

            try
            {
                // Disposing the Process object after the start only releases this handle; it does
                // not end CleverScan.
                using (var process = new Process { StartInfo = startInfo })
                {
                    process.Start();
                    // Blocks the calling thread until the new process's message loop is idle, so
                    // StartCleverScan does not hand back control during that time.
                    process.WaitForInputIdle();
                }
            }
            catch (Exception e)
            {
                // E_FAIL
                if (e.HResult == -2147467259)
                {
                    return CleverscanStartResult.Cancelled;
                }

                // Uses the Win32Exception code when there is one, otherwise the last Win32 error
                // of this thread.
                int kernelError = (e as Win32Exception)?.NativeErrorCode ?? Marshal.GetLastWin32Error();

                // For these two native codes the user also gets the run-as-administrator warning
                // box. The method still logs and returns Error afterwards.
                switch (kernelError)
                {
                    case 740:
                    case 1471:
                        {
                            MessageBox.Show(CsTranslations.CantStartCSAsAdmin, CleverScanProcessName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                }

                _logger.Exception(e, $"Failed to start cleverscan, kernel error code: {kernelError}. \nDetails");

                return CleverscanStartResult.Error;
            }

            return CleverscanStartResult.Success;
        }

        /// <summary>
        /// Any mode other than the three listed throws ArgumentException. The call sits outside the
        /// try in StartCleverScanProcess, so the exception leaves StartCleverScan, and its finally
        /// resets IsStarting.
        /// </summary>
        private string GetCleverScanModeArgument(CleverScanMode mode)
        {
            switch (mode)
            {
                case CleverScanMode.Scanning: return "--scanningmode";
                case CleverScanMode.Viewer: return "--viewermode";
                case CleverScanMode.LightViewer: return "--lightviewermode";
                default:
                    throw new ArgumentException("mode");
            }
        }

        private string GetCleverScanDirectory()
        {
            if (_cleverScanDirectory != null)
            {
                return _cleverScanDirectory;
            }

            _cleverScanDirectory = GetCleverScanDirectoryInternal();
            return _cleverScanDirectory;
        }

        /// <summary>
        /// CLEVERSCAN_PATH is used only when it is not blank and the folder contains
        /// CleverScan.exe. Otherwise the CleverScan subfolder of ProgramRoot is used without
        /// checking that it exists, so a missing exe there appears later as ExecutableNotFound.
        /// </summary>
        private string GetCleverScanDirectoryInternal()
        {
            string cleverScanDirectory = Environment.GetEnvironmentVariable(CleverScanPathEnvironmentVariable);

            if (!string.IsNullOrWhiteSpace(cleverScanDirectory) && File.Exists(Path.Combine(cleverScanDirectory, CleverScanExecutableName)))
            {
                _logger.Info("Got cleverscan path from env variable {0}: '{1}'", CleverScanPathEnvironmentVariable, cleverScanDirectory);
                return cleverScanDirectory;
            }

            return Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot, CleverScanProcessName);
        }

        /// <summary>
        /// True if any process named CleverScan exists, no matter who started it.
        /// </summary>
        internal bool IsCleverScanRunning()
        {
            return Process.GetProcessesByName(CleverScanProcessName).Any();
        }

        /// <summary>
        /// Compares the parent process id of each CleverScan process with this process's id. One
        /// match is enough.
        /// </summary>
        private bool IsCleverScanStartedFromCurrentProcess()
        {
            int currentProcessId = Process.GetCurrentProcess().Id;
            return Process.GetProcessesByName(CleverScanProcessName).Any(p => p.GetParentProcessId() == currentProcessId);
        }

        private Version GetCleverScanVersion(string path)
        {
            try
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(path);

                if (versionInfo == null)
                {
                    _logger.Error("Failed to get version from file {0}", path);
                    return null;
                }

                return new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
            }
            catch (Exception e)
            {
                _logger.Exception(e, $"Failed to get version from file: {path}");
                return null;
            }
        }

        private string GetCleverScanExePath() => Path.Combine(GetCleverScanDirectory(), CleverScanExecutableName);
    }
}
