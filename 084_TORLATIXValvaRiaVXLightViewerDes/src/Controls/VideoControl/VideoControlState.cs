/*
 * Lists the video control states: no video, loading, loaded, or error.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl
{
    public enum VideoControlState
    {
        NoVideo,
        LoadingVideo,
        VideoLoaded,
        Error
    }
}
