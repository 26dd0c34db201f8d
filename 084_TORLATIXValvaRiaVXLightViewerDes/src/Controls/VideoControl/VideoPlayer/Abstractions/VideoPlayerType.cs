/*
 * Identifies a player implementation, WPF or VLC, as reported by IVideoPlayer.Type.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.Abstractions
{
    public enum VideoPlayerType
    {
        WPF,
        VLC
    }
}
