/*
 * Recording buttons: record, pause and stop.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
  public enum RecordingControlType
  {
    Record,

    Pause,

    Stop
  }
}
