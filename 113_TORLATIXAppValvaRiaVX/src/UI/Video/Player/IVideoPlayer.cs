/*
 * Abstracts a video playback engine for the UI. A file is opened and reports a
 * VideoLoadResultType. The video can then be played forward or in reverse, paused, stopped,
 * repositioned or rate-adjusted. Frames can be taken as bitmaps or saved to files. Position, state
 * and mouse activity reach callers through events. The backing player type can be read, chosen, or
 * listed from the available ones.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Tech.Multimedia;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    public interface IVideoPlayer : IDisposable
    {
        VideoLoadResultType OpenFile(string path);

        void Close();

        void Play();

        void PlayReverse();

        void TogglePlaying();

        void Pause();

        void Stop();

        bool UnlockLicense();

        bool IsPlaying { get; }

        bool IsOpened { get; }

        void SetVideoPosition(TimeSpan position);

        TimeSpan MediaPosition { get; }

        TimeSpan TotalLength { get; }

        void SetPlaybackRate(double playbackRate);

        double PlaybackRate { get; }

        void ShowProperties();

        void UpdateVideoSizeToControlSize();

        bool PauseNeedsUpdateVideoSize { get; }

        VideoState State { get; }

        Bitmap GetFrame();

        bool GrabPicture(string targetFilePath);

        void RedrawCurrentFrame();

        clsVideoPlayback.enmVPPlayerType? CurrentPlayerType { get; }

        /// <summary>
        /// Nullable, so callers can leave the application-wide player type unset.
        /// </summary>
        clsVideoPlayback.enmVPPlayerType? ApplicationPlayerType { get; set; }

        IReadOnlyList<clsVideoPlayback.enmVPPlayerType> GetAvailablePlayers();

        event EventHandler<TimeSpan> VideoPositionChanged;

        event EventHandler<VideoStateChangedEventArgs> VideoStateChanged;

        event EventHandler<EventArgs> VideoClicked;

        event EventHandler<EventArgs> VideoDoubleClicked;

        event EventHandler<EventArgs> VideoMouseMoved;

    }


    public enum VideoLoadResultType
    {
        Success,
        FileNotFound,
        FileNotSupported,
        OtherError,
        // the video container's name for Success
        Ok = Success
    }

    /// <summary>
    /// A full set of playback states, including Error, NotInitialized and Buffering besides the
    /// transport states.
    /// </summary>
    public enum VideoState
    {
        Closed,
        Stopped,
        Playing,
        PlayingBackwards,
        Paused,
        Error,
        NotInitialized,
        Buffering
    }
}
