/*
 * Six start outcomes; Success is zero, so a default value reads as Success.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
  enum CleverscanStartResult
  {
    Success,
    ExecutableNotFound,
    TimedOutWaitingForInitialized,
    Error,
    Cancelled,
    UnsupportedVersion
  }
}
