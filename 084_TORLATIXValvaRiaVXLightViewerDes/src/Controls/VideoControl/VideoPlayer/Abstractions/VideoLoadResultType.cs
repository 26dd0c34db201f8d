/*
 * Result of opening a video: success, file not found, unsupported file, or some other error.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.Abstractions
{
    public enum VideoLoadResultType
    {
        Success,
        FileNotFound,
        FileNotSupported,
        OtherError
    }
}
