/*
 * Eight load outcomes, one of them a waiting state; Success is zero, so a default value means
 * Success.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
  enum LoadScanResultType
  {
    Success,
    Error,
    NoProjectFolderFound,
    MediaDiscNeeded,
    Timeout,
    FailedToStartCleverScan,
    WaitingForCsToStart,
    MoreThanOneScanAttachedToInspection
  }
}
