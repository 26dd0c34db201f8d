/*
 * Contract for a disposable video player that builds its control inside a given Grid and opens a
 * file asynchronously, reporting a VideoLoadResultType. It also offers play, pause, stop, seeking,
 * position and length queries, and raises events for clicks and rotation drags.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.Abstractions
{
    public interface IVideoPlayer: IDisposable 
    {
        event EventHandler<EventArgs> VideoClicked;
        event EventHandler<EventArgs> RotationDragStarted;
        event EventHandler<EventArgs> RotationDragCompleted;

        VideoPlayerType Type { get; }

        void CreateControl(Grid control);

        Task<VideoLoadResultType> OpenFile(string path);

        void Close();

        void Play();

        void Pause();

        void Stop();

        bool IsPlaying { get; }

        bool IsOpened { get; }

        void SetVideoPosition(TimeSpan position);

        TimeSpan MediaPosition { get; }

        TimeSpan TotalLength { get; }
    }
}
