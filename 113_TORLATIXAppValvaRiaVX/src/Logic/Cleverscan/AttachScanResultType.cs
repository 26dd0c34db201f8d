/*
 * Three attach outcomes; Error is zero, so an unset value reads as Error.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
  public enum AttachScanResultType
  {
    Error,
    Success,
    UserCancel
  }
}
