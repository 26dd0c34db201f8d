/*
 * Player contract giving playback state and a viewpoint update from yaw, pitch, roll and field of
 * view, returning a bool.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.Abstractions
{
    public interface IMediaPlayer 
    {
        bool IsPlaying { get; }

        bool UpdateViewpoint(float yaw, float pitch, float roll, float fov);
    }
}
