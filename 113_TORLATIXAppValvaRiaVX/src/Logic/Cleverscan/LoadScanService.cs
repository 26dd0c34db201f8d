/*
 * Loads the scan attached to a VX observation into CleverScan. It validates the observation and
 * its media record, makes sure a CleverScan started by this process is running, sends the project
 * folder and waits for the loaded event. NotifyScanLoaded completes that wait and CancelLoading
 * ends it as cancelled; both act on the single EventToTask held by the instance. Every failure is
 * reported as a LoadScanResult rather than as an exception.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.App.ValvaRia.VX.Helpers.Tasks;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.LOGIC;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal class LoadScanService
    {
        /// <summary>
        /// Waits 5 minutes for the loaded event. Unlike the runner's timeouts, this one does not
        /// depend on the drive type.
        /// </summary>
        private static TimeSpan LoadScanTimeout = TimeSpan.FromSeconds(300);
        private readonly ILogger _logger = Logger.Get<LoadScanService>(Core.Logs.VXComponent.CleverScan);
        private readonly CleverScanMessageSender _sender;
        private readonly CleverScanRunnerService _cleverScanRunner;

        private readonly EventToTask _loadedTask = new EventToTask();

        public LoadScanService(CleverScanMessageSender sender, CleverScanRunnerService cleverScanRunner)
        {
            _sender = sender;
            _cleverScanRunner = cleverScanRunner;
        }

        public async Task<LoadScanResult> LoadScan(TORLATIX.ValvaRia.WCProject project, NODOBS observation)
        {
            if (project == null)
            {
                _logger.Error("Cannot load scan from observation, project is null");
                return LoadScanResult.Error(LoadScanResultType.Error);
            }

            if (observation == null)
            {
                _logger.Error("Cannot load scan from observation, observation is null");
                return LoadScanResult.Error(LoadScanResultType.Error);
            }

            // If a start is already under way, the call returns WaitingForCsToStart at once
            // instead of starting a second one.
            if (_cleverScanRunner.IsStarting)
            {
                return LoadScanResult.Error(LoadScanResultType.WaitingForCsToStart);
            }

            // Counts the undeleted CleverScan observations of the same inspection. Two or more
            // give MoreThanOneScanAttachedToInspection, even when this observation is not one of
            // them.
            if (observation.NODINSP.NODOBS.Count(o => o.OBS_Deleted == null && o.V_OBS_CleverScan) > 1)
            {
                return LoadScanResult.Error(LoadScanResultType.MoreThanOneScanAttachedToInspection);
            }

            if (!observation.V_OBS_Scan && !observation.V_OBS_CleverScan)
            {
                return LoadScanResult.Error(LoadScanResultType.Error);
            }

            IObservationMedia omm = CleverScanHelpers.GetAssociatedMedia(observation);

            if (omm == null)
            {
                _logger.Error("Failed to find OBSMM linked with observation {0} that contains reference to CleverScan file (EXPORT.X3D)", observation.OBS_PK);
                return LoadScanResult.Error(LoadScanResultType.Error);
            }

            string scanDirectory = omm.OMM_FilePath;
            string targetDiskNumber = omm.OMM_TargetDisk;


            if (string.IsNullOrWhiteSpace(scanDirectory))
            {
                _logger.Error("OBSMM linked with observation {0} has empty OMM_FilePath", observation.OBS_PK);
                return LoadScanResult.Error(LoadScanResultType.Error);
            }

            // An empty disc number or '*' (spaces around it allowed) means any disc. Otherwise it
            // must equal the viewer disc number exactly; for example, target '2' with viewer disc
            // '1' returns MediaDiscNeeded carrying '2'.
            if (!string.IsNullOrEmpty(targetDiskNumber) && targetDiskNumber.Trim() != "*" && !MediaHelper.GetViewerDiskNumber().Equals(targetDiskNumber))
            {
                return LoadScanResult.Error(LoadScanResultType.MediaDiscNeeded, targetDiskNumber);
            }

            string absoluteScanDirectory = CleverScanHelpers.GetScanProjectFolder(project, scanDirectory);

            if (absoluteScanDirectory == null)
            {
                return LoadScanResult.Error(LoadScanResultType.NoProjectFolderFound);
            }

            // Runs only after all local checks, so an invalid observation never starts or restarts
            // CleverScan.
            CleverscanStartResult start = await _cleverScanRunner.EnsureCleverScanIsRunning();

            if (start != CleverscanStartResult.Success)
            {
                _logger.Info("Failed to start clever scan: {0}", start);
                return LoadScanResult.FailedToStartCleverScan(start);
            }

            _sender.Send(new LoadProjectMessage { ProjectPath = absoluteScanDirectory});

            // The load counts as done only when NotifyScanLoaded fires within the timeout. Success
            // then returns both the absolute folder sent to CleverScan and the path stored in the
            // media record.
            EventToTaskStatus status = await _loadedTask.WaitForEventAsync(LoadScanTimeout);

            if (status == EventToTaskStatus.Timeout)
            {
                return LoadScanResult.Error(LoadScanResultType.Timeout);
            }

            if (status == EventToTaskStatus.Cancelled)
            {
                return LoadScanResult.Cancelled();
            }

            return LoadScanResult.Success(absoluteScanDirectory, scanDirectory);
        }

        public void NotifyScanLoaded()
        {
            _loadedTask.NotifyEventOccured();
        }

        internal void CancelLoading()
        {
            _loadedTask.Cancel();
        }
    }
}
