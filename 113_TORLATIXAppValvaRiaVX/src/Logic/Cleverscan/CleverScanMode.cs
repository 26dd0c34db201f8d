/*
 * Internal enum of three modes; Scanning is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
  enum CleverScanMode
  {
    Scanning,
    Viewer,
    LightViewer
  }
}
