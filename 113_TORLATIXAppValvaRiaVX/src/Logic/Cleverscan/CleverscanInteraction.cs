/*
 * Connects ValvaRia observations with the CleverScan program in both directions. A static
 * constructor builds one shared set of services around a single protocol handler. It subscribes to
 * the message handler's attach, close and protocol events and to the observation window events.
 * Once a scan is opened, either by launching from an observation or by CleverScan attaching a
 * project, _currentContext is set and both list observers start, so local selections, edits and
 * deletions of that scan's observations are sent as messages. Incoming payloads reach the receiver
 * through MsgFromCleverScan, and EnsureCleverScanStopped undoes all of this and clears the
 * context.
 */
#nullable enable
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.UI.Explorers.Tree;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.Units;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Framework;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// Singleton class for providing the interface between ValvaRia and Cleverscan:
    /// -preparing protocol message from observations in the Winach to the Cleverscan
    /// -receiving the batch of messages from Cleverscan and performing these actions in the ValvaRia (such as delete obs, update obs, create obs, etc)
    /// </summary>
    public static class CleverscanInteraction
    {
        /// <summary>
        /// Set by EnsureCleverScanStopped to a task that polls until CleverScan no longer reports
        /// running, then resets this property to null and completes with true; it is null when no
        /// shutdown is being waited for.
        /// </summary>
        public static Task<bool>? CleverScanClosingTask { get; private set; }

        /// <summary>
        /// One protocol handler is shared by the sender, the runner and the receiver, so
        /// SetProtocol in MessageHandlerOnProtocolChanged switches the protocol for all three at
        /// once.
        /// </summary>
        private static readonly CleverScanProtocolHandler _protocolHandler = new CleverScanProtocolHandler();
        private static readonly AttachScanService _attachScanService;
        private static readonly ObservationListObserver _observationsObserver;
        private static readonly ILogger _logger;
        private static readonly NotificationService _notificationService;
        private static readonly VxModeProvider _modeProvider;
        private static readonly CleverScanMessageSender _messageSender;
        private static readonly NodePartsService _nodePartsService;
        private static readonly NodePartListObserver _nodePartListObserver;
        
        /// <summary>
        /// Identifies the scan currently open in CleverScan, or null when none is open.
        /// IsFromOpenedScan checks observations against it to decide which events are forwarded,
        /// and every incoming message is handled with it.
        /// </summary>
        private static CleverScanContext? _currentContext;
        private static readonly CleverScanRunnerService _cleverScanRunner;
        private static readonly LoadScanService _loadScanService;
        private static readonly CleverScanMessageHandler _cleverScanMessageHandler;
        private static readonly CleverScanMessageReceiver _messageReceiver;
        /// <summary>
        /// Holds the load while LaunchCleverscanFromObservation awaits it, so
        /// EnsureCleverScanStopped can see that a load is in progress and cancel it.
        /// </summary>
        private static Task<LoadScanResult?>? _loadingScanTask;

        /// <summary>
        /// Construction follows dependencies: the sender needs the protocol handler and the node
        /// parts service needs the sender. The runner and the load service are built from those,
        /// and the message handler and receiver come last.
        /// </summary>
        static CleverscanInteraction()
        {
            _attachScanService = new AttachScanService();
            _observationsObserver = new ObservationListObserver(
                OnObservationSelected,
                OnObservationRemoved,
                OnObservationChanged
                );
            _logger = Logger.Get("CleverscanInteraction", VXComponent.Cleverscan);
            _notificationService = new NotificationService();
            _modeProvider = new VxModeProvider();
            _messageSender = new CleverScanMessageSender(_protocolHandler);
            _nodePartsService = new NodePartsService(_messageSender);
            _nodePartListObserver = new NodePartListObserver(
                _nodePartsService.OnPartCreated,
                _nodePartsService.OnPartChanged,
                _nodePartsService.OnPartRemoved,
                _nodePartsService.OnPartSelected
            );
            _cleverScanRunner = new CleverScanRunnerService(_notificationService, _messageSender, _modeProvider, _protocolHandler, _nodePartsService);
            _loadScanService = new LoadScanService(_messageSender, _cleverScanRunner);
            _cleverScanMessageHandler = new CleverScanMessageHandler(
                _loadScanService,
                _messageSender,
                _attachScanService,
                _cleverScanRunner,
                _nodePartsService,  
                _notificationService,
                _observationsObserver
            );
            _messageReceiver = new CleverScanMessageReceiver(_protocolHandler, _modeProvider, _cleverScanMessageHandler);
            
            // Attach, close and protocol events raised while handling CleverScan messages are
            // routed back into this class.
            _cleverScanMessageHandler.ProjectAttached += MessageHandlerProjectAttached;
            _cleverScanMessageHandler.CleverScanClosed += OnCleverScanClosed;
            _cleverScanMessageHandler.ProtocolChanged += MessageHandlerOnProtocolChanged;
            
            // Window open and close are forwarded without a session id, and edits saved in the
            // observation window go through OnAnyObservationEdited.
            ObservationWindowService.Instance.ObservationWindowOpening += OnObservationWindowOpening;
            ObservationWindowService.Instance.ObservationWindowClosed += OnObservationWindowClosed;
            ObservationWindowService.Instance.ObservationEdited += OnAnyObservationEdited;
        }
        
        private static void OnObservationWindowOpening(object? sender, EventArgs e)
        {
            _messageSender.Send(new ObservationWindowOpenedMessage(), null);
        }

        private static void OnObservationWindowClosed(object? sender, EventArgs e)
        {
            _messageSender.Send(new ObservationWindowClosedMessage(), null);
        }

        private static void MessageHandlerOnProtocolChanged(object sender, CleverScanProtocol protocolType)
        {
            _protocolHandler.SetProtocol(protocolType);
        }
        
        private static void OnCleverScanClosed(object sender, EventArgs e)
        {
            EnsureCleverScanStopped();
        }

        private static void MessageHandlerProjectAttached(object sender, CleverScanContext projectContext)
        {
            // register ourselves as observer
            _currentContext = projectContext;
            // If the observation observer is already running, its Start returns early and keeps
            // the earlier form; the same two starts follow a successful load in
            // LaunchCleverscanFromObservation.
            _observationsObserver.Start(CleverScanHelpers.GetNodeForm(WCProject.CurrentProject, true));
            _nodePartListObserver.Start(_currentContext);
        }

        /// <summary>
        /// Being async void, this method has no caller that could catch its failures, so every
        /// exception from starting CleverScan is logged here instead.
        /// </summary>
        public static async void LaunchCSScanningMode()
        {
            try
            {
                var startResult = await _cleverScanRunner.StartCleverScan(CleverScanMode.Scanning);
                _logger.Info("CleverScan start result: {0}", startResult);
                ShowUiForCleverScanStartResult(startResult);
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to launch CleverScan in scanning mode");
            }
        }

        private static void ShowUiForCleverScanStartResult(CleverscanStartResult startResult)
        {
            var uiMessage = CleverScanHelpers.GetUiMessageForStartCsResult(startResult, _cleverScanRunner.GetCleverScanVersion());
            _notificationService.Show(uiMessage);
            // Every start result is already shown as a notification; results other than Success
            // and Cancelled also get a modal warning box with the same text.
            switch (startResult)
            {
                case CleverscanStartResult.Success:
                case CleverscanStartResult.Cancelled:
                    break;
                default:
                    VXMessageBox.Show(uiMessage, TORLATIXCommon.Application.Title,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    break;
            }
        }
        
        /// <summary>
        /// Launch the CleverScan according to the specific project and observation - from View in Viewer Chart
        /// </summary>
        /// <param name="project"> the project</param>
        /// <param name="observation"> the observation </param>
        public static async Task LaunchCleverscanFromObservation(WCProject project, NODOBS observation)
        {
            try
            {
                // Stored before awaiting so that EnsureCleverScanStopped, if called meanwhile,
                // sees the load and cancels it; it is cleared once the load returns.
                _loadingScanTask = _loadScanService.LoadScan(project, observation);
                var loadScanResult = await _loadingScanTask;
                _loadingScanTask = null;

                // A cancelled load returns early without a notification or a message box.
                if (loadScanResult.CleverscanStartResult == CleverscanStartResult.Cancelled)
                {
                    _logger.Info("Scan loading cancelled");
                    return;
                }
                
                _logger.Info("Load scan result: {0}", loadScanResult.Type);
                var uiMessage = CleverScanHelpers.GetUiMessageFromScanLoadResult(loadScanResult);
                _notificationService.Show(uiMessage);
                // On success the context is built from the observation and the scan directory
                // returned by the load, and both observers start so that later selections in
                // ValvaRia reach CleverScan.
                if (loadScanResult.Type == LoadScanResultType.Success)
                {
                    _currentContext = CleverScanContext.FromObservation(observation, loadScanResult.ScanDirectoryName);
                    _observationsObserver.Start(CleverScanHelpers.GetNodeForm(WCProject.CurrentProject, true));
                    _nodePartListObserver.Start(_currentContext);
                }
                else if (loadScanResult.Type == LoadScanResultType.FailedToStartCleverScan
                         && loadScanResult.CleverscanStartResult != null)
                {
                    // A start failure with a known start result also shows the start-result UI,
                    // after the load notification already shown above.
                    ShowUiForCleverScanStartResult(loadScanResult.CleverscanStartResult.Value);
                }
                else
                {
                    // Every other failed load type shows the load message as a warning box.
                    VXMessageBox.Show(uiMessage, TORLATIXCommon.Application.Title,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to launch CleverScan from observation");
            }
        }

        /// <summary>
        /// Attaches either a plain scan file or a zip export to the observation, and on success
        /// sends updated coordinates for the observation's node. Any exception, including a zip
        /// without a usable export, is logged and returned as an Error result with an empty path.
        /// </summary>
        public static AttachScanResult AttachScanToObservation(NODOBS observation, string scanFolderName, string x3dFilePath)
        {
            try
            {
                CleverScanScanInfo? scanInfo;
                // The extension test ignores case, so .ZIP and .Zip files are read as archives
                // too.
                if (x3dFilePath.ToLower().EndsWith(".zip"))
                {
                    scanInfo = GetScanInfoFromZip(x3dFilePath);
                }
                else
                {
                    scanInfo = new CleverScanScanInfo
                    {
                        ScanPath = x3dFilePath,
                    };
                }
                if (scanInfo == null)
                {
                    throw new Exception("Couldn't find scan in zip file");
                }

                var result = _attachScanService.AttachScanToObservation(observation, scanFolderName, scanInfo);
                if (result.IsSuccess())
                {
                    // Coordinates are sent only after a successful attach, for the node that owns
                    // the observation's inspection.
                    _attachScanService.UpdateCoordinatesMessage(scanInfo, observation.NODINSP.NODE);
                }

                return result;
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to attach scan to inspection");
                return new AttachScanResult(AttachScanResultType.Error, "", null);
            }
        }

        /// <summary>
        /// Returns scan info for the first entry ending in export.x3d that sits inside at least one
        /// folder, or null if no such entry exists.
        /// </summary>
        private static CleverScanScanInfo? GetScanInfoFromZip(string x3dFilePath)
        {
            CleverScanScanInfo? scanInfo = null;
            // FileShare.ReadWrite lets the zip be opened while another process still holds it open
            // for writing.
            using (FileStream zipToOpen = new FileStream(x3dFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Read))
                {
                    foreach (var entry in archive.Entries)
                    {
                        // find the first export.x3d file in the archive
                        if (entry.FullName.EndsWith("export.x3d"))
                        {
                            // Zip entry names use '/' separators, and the folder holding the file
                            // becomes the manhole and scan name. For example,
                            // Scans/MH12/export.x3d splits into three parts and gives MH12. An
                            // export.x3d at the archive root splits into one part, is skipped, and
                            // the search continues.
                            var split = entry.FullName.Split('/');
                            if (split.Length > 1)
                            {
                                var manholeName = split[split.Length - 2];
                                scanInfo = new CleverScanScanInfo
                                {
                                    IsZipFile = true,
                                    ManholeName = manholeName,
                                    ScanName = manholeName,
                                    ZipFilePath = x3dFilePath,
                                    ScanPath = entry.FullName
                                };
                                break;
                            }
                        }
                    }
                }
            }

            return scanInfo;
        }

        /// <summary>
        /// Show message with result to user and refresh if needed
        /// </summary>
        public static void HandleAttachScanResult(AttachScanResult attachScanResult)
        {
            // The UI is refreshed before the message is shown; the message appends the full scan
            // path to the result text.
            AttachScanHelpers.RefreshUiAfterAttachScan(attachScanResult);
            var uiMessage = CleverScanHelpers.GetUiMessageFromAttachScanResult(attachScanResult) + ": " + attachScanResult.FullScanPath;
            _notificationService.Show(uiMessage);
        }

        /// <summary>
        /// Stop cleverscan (it may have been closed before and this will not hurt) and clean up
        /// Should be called whenever Cleverscan is closing for some reason or the project is switched
        /// </summary>
        public static void EnsureCleverScanStopped()
        {
            // Stops the runner, cancels a load still being awaited and detaches both observers,
            // then drops the context so that IsFromOpenedScan no longer matches any observation.
            _cleverScanRunner.StopCleverScan();
            if (_loadingScanTask != null)
            {
                _loadScanService.CancelLoading();
            }
            _observationsObserver.Stop();
            _nodePartListObserver.Stop();
            _currentContext = null;
            
            // wait for the actual closing the application as opposed to the closing by user because of the reference file saving
            CleverScanClosingTask = Task.Run(async () =>
            {
                // Polls every 100 ms with no timeout until the runner reports CleverScan as not
                // running; each new call replaces the property with a fresh polling task.
                while (true)
                {
                    if (!_cleverScanRunner.IsCleverScanRunning())
                        break;
                    
                    // ReSharper disable once MethodSupportsCancellation
                    await Task.Delay(100);
                }

                // The task clears the property itself, so a non-null value means a shutdown is
                // still being awaited.
                CleverScanClosingTask = null;
                return true;
            });
        }

        #region Messaging

        /// <summary>
        /// Only observations from the opened scan are forwarded. Depth is converted from the
        /// context's unit to meters, and a missing depth is sent as 0. A create message carrying
        /// the full data goes out before the select message for the same key, so CleverScan
        /// receives current data with every selection.
        /// </summary>
        private static void OnObservationSelected(NODOBS observation)
        {
            if (!CleverScanHelpers.IsFromOpenedScan(_currentContext, observation))
            {
                return;
            }
            
            _logger.Info("User selected obs: {0}", observation.OBS_PK);
            var obsDepthMeters = UnitConverter.Convert(observation.OBS_Depth ?? 0.0m, _currentContext.ObsDepthUnit,
                LengthUnit.Meter);
            _messageSender.Send(new ObservationCreateMessage
                {
                    ObsPk = observation.OBS_PK,
                    ObservationCode = observation.OBS_OpCode,
                    ObservationDescription = observation.OBS_Observation,
                    DepthInMeters = obsDepthMeters,
                    ClockPositionFrom = observation.OBS_ClockPos1,
                    ClockPositionTo = observation.OBS_ClockPos2
                },
                null);
            _messageSender.Send(new ObservationSelectMessage
                {
                    ObsPk = observation.OBS_PK
                },
                null);
        }
        

        private static void OnObservationRemoved(NODOBS observation)
        {
            if (!CleverScanHelpers.IsFromOpenedScan(_currentContext, observation))
            {
                return;
            }

            var obsPk = observation.OBS_PK;
            _logger.Info("User removed obs: {0}", observation.OBS_PK);
            // Deletions from the opened scan are sent by key only.
            _messageSender.Send(new ObservationDeleteMessage
            {
                ObservationPk = obsPk
            }, null);
        }

        private static void OnObservationChanged(NODOBS observation)
        {
            // Returns early while CleverScanHelpers.SuppressObservationChangeMessage is set;
            // otherwise only the key and the depth in meters are sent, with a missing depth sent
            // as 0.
            if (CleverScanHelpers.SuppressObservationChangeMessage)
            {
                return;
            }
            if (!CleverScanHelpers.IsFromOpenedScan(_currentContext, observation))
            {
                return;
            }
            var obsDepthMeters = UnitConverter.Convert(observation.OBS_Depth ?? 0.0m, _currentContext.ObsDepthUnit,
                LengthUnit.Meter);
            _messageSender.Send(new ObservationUpdateMessage
            {
                ObsPk = observation.OBS_PK,
                DepthInMeters = obsDepthMeters
            }, null);
        }
        
        /// <summary>
        /// Handles edits saved from the observation window. Non-NODOBS observations and those
        /// outside the opened scan are ignored. The update is filled from the dialog result and,
        /// unlike the other sends here, carries the event's CleverScan session id.
        /// </summary>
        private static void OnAnyObservationEdited(object sender, ObservationEditedArgs args)
        {
            if (!(args.Observation is NODOBS observation))
            {
                return;
            }

            if (!CleverScanHelpers.IsFromOpenedScan(_currentContext, observation))
            {
                return;
            }

            var msg = new ObservationUpdateMessage();
            CleverScanHelpers.UpdateFromObservationDialogResult(msg, _currentContext, args.EditResult);
            _messageSender.Send(msg, args.CleverScanSessionId);
        }
        #endregion

        #region Receiving messages
        

        /// <summary>
        /// Entry point for payloads received from CleverScan; the current context is passed along
        /// and may be null when no scan is open.
        /// </summary>
        internal static void MsgFromCleverScan(string projectPK, string payload)
        {
            _messageReceiver.HandleMessage(projectPK, payload, _currentContext);
        }

        #endregion
        

        
        /// <summary>
        /// Only the observation window subscriptions are removed here; the message handler events
        /// and the observers are left as they are.
        /// </summary>
        public static void Dispose()
        {
            ObservationWindowService.Instance.ObservationWindowOpening -= OnObservationWindowOpening;
            ObservationWindowService.Instance.ObservationWindowClosed -= OnObservationWindowClosed;
            ObservationWindowService.Instance.ObservationEdited -= OnAnyObservationEdited;
        }
    }
}
