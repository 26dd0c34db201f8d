/*
 * Dialog choices; Unknown is zero, so an unset result reads as Unknown.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui
{
  enum AttachScanDialogResult
  {
    Unknown,
    CreateNewInspection,
    ReplaceExistingKeepObservations,
    ReplaceExistingRemoveObservations,
    Cancelled
  }
}
