/*
 * Defines the contract both video players implement, the enum naming each implementation, and the
 * outcomes OpenFile can report. CreateControl is expected to be called first, since both
 * implementations build their player there.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer
{
    public enum VideoPlayerType
    {
        GStreamer,
        WPF
    }

    public interface IVideoPlayer : IDisposable
    {
        VideoPlayerType Type { get; }

        void CreateControl(Grid control);
        /// <summary>
        /// Completes once the media has loaded or failed, and the result tells callers which kind
        /// of failure occurred.
        /// </summary>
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


        event EventHandler<EventArgs> VideoClicked;
    }

    public enum VideoLoadResultType
    {
        Success,
        FileNotFound,
        FileNotSupported,
        OtherError
    }
}
