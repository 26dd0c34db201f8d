/*
 * Video transport buttons, plus taking a picture.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
  public enum VideoControlType
  {
    PlayReverse,
    Play,
    Pause,
    Stop,
    TakePicture
  }
}
