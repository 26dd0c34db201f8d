/*
 * Wraps one clsVideoPlayback instance behind IVideoPlayer and renders into a WinForms picture box
 * whose handle goes into the init string. Init must run before the other calls, since it creates
 * the underlying player and the position dispatcher; OpenFile then loads media. The class keeps
 * its own _state, which each command method sets before issuing its command, and VideoStateChanged
 * is raised only when that state differs from the last one reported. Play and PlayReverse hand
 * their steps to the dispatcher, and a polling position source drives VideoPositionChanged and
 * stops playback at the end. Mouse events on the picture box are re-raised as click, double-click
 * and move events.
 */
using TORLATIX.Core;
using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    public class TorlatixVideoPlayer : IVideoPlayer, IDisposable
    {
        /// <summary>
        /// Category passed to Translation.Msg when GrabPicture reports a failure.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.Video.Player.TorlatixVideoPlayer";
        // Torlatix player
        private clsVideoPlayback _player;
        /// <summary>
        /// Null leaves the choice to the underlying player: OpenFile then passes PlayerUNKNOWN.
        /// </summary>
        private clsVideoPlayback.enmVPPlayerType? _playerType;

        // Flag to indicate whether video has been opened
        private bool _isMediaOpened = false;

        // Video player control to which video needs to be reached
        private System.Windows.Forms.PictureBox _pictureBox;

        /// <summary>
        /// Last state reported through VideoStateChanged; it is null before the first event, so the
        /// first check always raises, for example Closed after a failed OpenFile.
        /// </summary>
        private VideoState? _previousState;
        /// <summary>
        /// Set directly by Close, Pause, Play, PlayReverse and Stop; it is read back from the
        /// underlying player only in OpenFile.
        /// </summary>
        private VideoState _state;
        // Event source for position is used for the situation when the torlatix player returns
        // the same position between 'play' and 'pause'. We need constant updates, so we are making our own event source
        // for the position, that polls the current position by the VideoPositionEventSource event
        private VideoPositionEventSource _videoPositionEventSource;
        // Dispatches requests to set the video position. If the position setting is requested
        // when the media is paused, It will be triggered only after a play has been requested.
        // Play state needs to be triggered before the position setting, otherwise it has no effect.
        // It is a feature of ffmpeg based players that we need to work around.
        private VideoSetPositionDispatcher _videoDispatcher;
        /// <summary>
        /// Captured by Pause so that TogglePlaying can resume in the same direction; null until the
        /// first Pause.
        /// </summary>
        private VideoState? _stateBeforePausing;
        private bool _isDisposed = false;

        public event EventHandler<VideoStateChangedEventArgs> VideoStateChanged;
        public event EventHandler<EventArgs> VideoClicked;
        public event EventHandler<EventArgs> VideoDoubleClicked;
        public event EventHandler<TimeSpan> VideoPositionChanged;
        public event EventHandler<EventArgs> VideoMouseMoved;

        /// <summary>
        /// Kept as a positive magnitude; Play sends it unchanged and PlayReverse sends it negated.
        /// </summary>
        private double _currentPlaybackRate = 1d;

        public TorlatixVideoPlayer()
        {
            _state = VideoState.Closed;

            // These flags are static on clsVideoPlayback, so in ViewerMode they change the enabled
            // player types for every instance and for GetAvailablePlayers.
            if (Super.ViewerMode)
            {
                clsVideoPlayback.EnablePlayerElecard = false;
                clsVideoPlayback.EnablePlayerDirectShow = true;
                clsVideoPlayback.EnablePlayerGStreamer = true;
            }

            // Polls the position every 250 ms.
            _videoPositionEventSource = new VideoPositionEventSource(this, TimeSpan.FromMilliseconds(250d));
            _videoPositionEventSource.VideoPositionChanged += OnVideoPositionChanged;
        }

        public bool Init(System.Windows.Forms.PictureBox control, clsVideoPlayback.enmVPPlayerType? playerType = null, string elecardPath = null)
        {
            // Init called multiple times to set the picture box of the right size, but for
            // the same player, so we unregsiter from the old picture box
            if (_pictureBox != null)
            {
                UnregisterFromPictureBoxEvents(_pictureBox);
            }

            // The new control and player type are stored before init is attempted, so they stay in
            // place even when Init returns false.
            _pictureBox = control;
            _playerType = playerType;

            // The old underlying player is destroyed before it is replaced, so only one player is
            // bound to the control at a time.
            if (_player != null)
                _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.Destroy);
            _player = new clsVideoPlayback(); // make sure it's done
            // Each new underlying player gets its own dispatcher.
            _videoDispatcher = new VideoSetPositionDispatcher(_player, this);

            // For example, a control handle of 6699 with elecardPath "codecs" gives "6699;codecs",
            // and with no path just "6699".
            var initString = GetVideoPlayerInitArgument(control, playerType, elecardPath);

            // Init player
            var result = _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.LetTheDeedDo, initString);

            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.ReturnSuccess)
            {
                // On failure the picture box events stay unregistered, so no click, double-click
                // or move events are raised.
                return false;
            }
            RegisterForPictureBoxEvents(_pictureBox);

            return true;
        }

        /// <summary>
        /// The cast requires the control to be a PictureBoxWithDoubleClick; a plain PictureBox
        /// throws InvalidCastException here.
        /// </summary>
        private void RegisterForPictureBoxEvents(System.Windows.Forms.PictureBox pictureBox)
        {
            // VideoClicked is raised on MouseDown, so it fires on a press of any mouse button, not
            // on a completed click.
            pictureBox.MouseDown += OnPictureBoxClick;
            pictureBox.MouseMove += OnPictureBoxMouseMove;
            ((PictureBoxWithDoubleClick)pictureBox).DoubleClick += OnPictureBoxDoubleClick;
        }

        private void UnregisterFromPictureBoxEvents(System.Windows.Forms.PictureBox pictureBox)
        {
            pictureBox.MouseDown -= OnPictureBoxClick;
            pictureBox.MouseMove -= OnPictureBoxMouseMove;
            ((PictureBoxWithDoubleClick)pictureBox).DoubleClick -= OnPictureBoxDoubleClick;
        }

        private void OnPictureBoxMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            VideoMouseMoved?.Invoke(this, EventArgs.Empty);
        }

        // Init argument gets concatenated from whatever is needed - in string, using ";" as a delimiter
        private string GetVideoPlayerInitArgument(System.Windows.Forms.Control renderingControl,
             clsVideoPlayback.enmVPPlayerType? playerType, string elecardPath)
        {
            StringBuilder builder = new StringBuilder();
            // Reading Handle creates the control's window if it does not exist yet; the handle is
            // written as a decimal number.
            builder.Append(renderingControl.Handle.ToString());
            if (elecardPath != null)
            {
                builder.AppendFormat(";{0}", elecardPath);
            }
            return builder.ToString();

        }
        private void OnPictureBoxClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            VideoClicked?.Invoke(this, EventArgs.Empty);
        }

        private void OnPictureBoxDoubleClick(object sender, EventArgs e)
        {
            VideoDoubleClicked?.Invoke(this, EventArgs.Empty);
        }

        public VideoLoadResultType OpenFile(string path)
        {
            ThrowIfDisposed();

            global::ValvaRia.VideoInterfaces.enmRetCodes result = global::ValvaRia.VideoInterfaces.enmRetCodes.ReturnSuccess;

            if (_playerType != null)
            {
                result = _player.OpenMediaFile(path, _playerType.Value);
            }
            else
            {
                result = _player.OpenMediaFile(path, clsVideoPlayback.enmVPPlayerType.PlayerUNKNOWN);
            }

            // The state is read back even when opening failed, so a failure can still be reported
            // through VideoStateChanged, for example as Error.
            _state = GetInternalPlayerState();
            EnsureStateChangedIsRaised();

            // CantFindSpecifiedMedia maps to FileNotFound, CantCreateFilterGraph to
            // FileNotSupported, and any other non-success code to OtherError.
            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.ReturnSuccess)
            {
                if (result == global::ValvaRia.VideoInterfaces.enmRetCodes.CantFindSpecifiedMedia)
                    return VideoLoadResultType.FileNotFound;
                else if (result == global::ValvaRia.VideoInterfaces.enmRetCodes.CantCreateFilterGraph)
                    return VideoLoadResultType.FileNotSupported;
                else
                    return VideoLoadResultType.OtherError;
            }

            // Set only after success; a failed open leaves the previous value.
            _isMediaOpened = true;
            return VideoLoadResultType.Success;
        }

        public bool IsPlaying
        {
            get
            {
                ThrowIfDisposed();
                // Backward playback also counts as playing, so TogglePlaying pauses it.
                return _state == VideoState.Playing || _state == VideoState.PlayingBackwards;
            }
        }

        public bool IsOpened
        {
            get { return _isMediaOpened; }
        }

        public TimeSpan MediaPosition
        {
            get
            {
                ThrowIfDisposed();
                if (_player == null)
                    return TimeSpan.Zero;

                var value = _player.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoPosition);
                double position;

                // Any non-double value, including null, gives zero.
                if (value is double)
                    position = (double)value;
                else
                    return TimeSpan.Zero;

                var timeSpan = TimeSpan.FromSeconds(position);
                // On Windows 10, we were getting a bug that the state had one more frame after the total length.
                // The bug is most definitely from the codec we are using for displaying videos - we have
                // no control over this and therefore, if current time is more than total length, we
                // return total length. This is a semi-hack to retain workflows that depend on the state
                // that stuck on one more frame after the end of the video.
                var totalLength = TotalLength;
                // For example, a reported 10.04 s on a 10 s video is returned as 10 s.
                if (timeSpan > totalLength)
                    return totalLength;

                return timeSpan;
            }
        }

        private void OnVideoPositionChanged(object sender, TimeSpan position)
        {
            // Ticks that arrive after Dispose are dropped, because TotalLength and Stop would
            // throw there.
            if (_isDisposed)
                return;

            VideoPositionChanged?.Invoke(this, position);

            // Stop runs only when the position equals the total length exactly; a position past
            // the end does not match.
            if (this.TotalLength == position)
            {
                Stop();
            }
        }

        public TimeSpan TotalLength
        {
            get
            {
                ThrowIfDisposed();
                if (_player == null)
                    return TimeSpan.Zero;

                var value = _player.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoLength);

                // A missing or non-double length gives zero.
                if (value is double length)
                    return TimeSpan.FromSeconds(length);

                return TimeSpan.Zero;
            }
        }

        public VideoState State
        {
            get { return _state; }
        }

        private VideoState GetInternalPlayerState()
        {
            var innerState = _player.GetValue(clsVideoPlayback.enmVPFuncID.GetVPGraphState);
            if (innerState == null)
                return VideoState.Error;

            // Only OpenFile uses this mapping; the other methods set _state themselves.
            switch ((clsVideoPlayback.enmVPGraphState)innerState)
            {
                case clsVideoPlayback.enmVPGraphState.VPGraphStatePlaying:
                    // A playing graph with a negative rate, for example -2.0, is reported as
                    // backward playback.
                    if (_player.GetValue(clsVideoPlayback.enmVPFuncID.GetVPLiveStreamPlaybackRate) is double rate && rate < 0)
                        return VideoState.PlayingBackwards;

                    return VideoState.Playing;
                case clsVideoPlayback.enmVPGraphState.VPGraphStateStopped:
                    return VideoState.Stopped;
                case clsVideoPlayback.enmVPGraphState.VPGraphStatePaused:
                    return VideoState.Paused;
                case clsVideoPlayback.enmVPGraphState.VPGraphStateError:
                    return VideoState.Error;
                // Any other graph state maps to Closed.
                default:
                    return VideoState.Closed;
            }
        }

        private void EnsureStateChangedIsRaised()
        {
            var newState = State;
            // Repeated commands raise one event: calling Pause twice raises VideoStateChanged only
            // for the first call.
            if (_previousState == newState)
                return;

            VideoStateChanged?.Invoke(this, new VideoStateChangedEventArgs(_previousState, newState));
            _previousState = newState;
        }

        public void Close()
        {
            ThrowIfDisposed();
            // The state is set before the underlying call and is not checked against the player
            // afterwards.
            _state = VideoState.Closed;

            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.CloseMedia);
            _isMediaOpened = false;
            EnsureStateChangedIsRaised();
        }

        public void TogglePlaying()
        {
            if (IsPlaying)
            {
                Pause();
                return;
            }

            // With no earlier Pause, playback always resumes forward.
            if (_stateBeforePausing == null)
            {
                Play();
                return;
            }

            // Backward playback resumes only when the last Pause happened during PlayingBackwards;
            // pausing twice records Paused, so the next toggle plays forward.
            if (_stateBeforePausing == VideoState.PlayingBackwards)
            {
                PlayReverse();
                return;
            }

            Play();
        }

        public void Pause()
        {
            ThrowIfDisposed();
            _stateBeforePausing = _state;
            _state = VideoState.Paused;

            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PauseMedia);
            EnsureStateChangedIsRaised();
        }

        public void Play()
        {
            ThrowIfDisposed();
            // The rate, state, PlayMedia and event are handed to the dispatcher as one action
            // rather than issued here.
            _videoDispatcher.ScheduleActionToExecuteAfterPositionIsSet(
                () =>
                {
                    // The stored positive rate is sent again, since PlayReverse may have left a
                    // negative rate in the player.
                    SetPlaybackRateInternal(_currentPlaybackRate);
                    _state = VideoState.Playing;
                    _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PlayMedia);
                    EnsureStateChangedIsRaised();
                });
        }

        public void PlayReverse()
        {
            ThrowIfDisposed();
            _videoDispatcher.ScheduleActionToExecuteAfterPositionIsSet(
                () =>
                {
                    // For example, with _currentPlaybackRate 1.5 the player receives -1.5.
                    SetPlaybackRateInternal(-_currentPlaybackRate);
                    _state = VideoState.PlayingBackwards;
                    _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PlayMedia);
                    EnsureStateChangedIsRaised();

                });
        }

        public void Stop()
        {
            ThrowIfDisposed();
            _state = VideoState.Stopped;
            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.StopMedia);
            EnsureStateChangedIsRaised();
        }

        public void SetVideoPosition(TimeSpan position)
        {
            ThrowIfDisposed();
            // The polling source gets the target position as well as the dispatcher.
            _videoDispatcher.DispatchSetPosition(position);
            _videoPositionEventSource.UpdatePosition(position);
        }

        public void SetPlaybackRate(double playbackRate)
        {
            ThrowIfDisposed();

            // Zero and negative rates are rejected; direction is chosen only through Play and
            // PlayReverse.
            if (playbackRate <= 0)
            {
                throw new InvalidOperationException(
                    Translation.Msg(nameof(TorlatixVideoPlayer), "MsgInvalidPlaybackRate",
                        "Cannot set playback rate to value lower than 0, to play backwards call PlayReverse")
                );
            }

            _currentPlaybackRate = playbackRate;

            // Backward playback keeps its sign: a rate of 2 while PlayingBackwards sends -2.
            if (State == VideoState.PlayingBackwards)
            {
                SetPlaybackRateInternal(-playbackRate);
            }
            else
            {
                SetPlaybackRateInternal(playbackRate);
            }
        }

        private void SetPlaybackRateInternal(double playbackRate)
        {
            _player.SetValue(clsVideoPlayback.enmVPFuncID.SetVPLiveStreamPlaybackRate, playbackRate);
        }

        public double PlaybackRate
        {
            get
            {
                ThrowIfDisposed();
                var result = _player.GetValue(clsVideoPlayback.enmVPFuncID.GetVPLiveStreamPlaybackRate);

                // The sign is dropped, so -1.5 reads as 1.5; a missing or non-double value reads
                // as 1.
                if (result is double doubleValue)
                    return Math.Abs(doubleValue);

                return 1;
            }
        }

        public void ShowProperties()
        {
            ThrowIfDisposed();
            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.LetTheChuckShowProperties, "");
        }

        public void UpdateVideoSizeToControlSize()
        {
            ThrowIfDisposed();
            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.UpdateVideoSizeToContol);
        }

        public bool PauseNeedsUpdateVideoSize
        {
            get
            {
                return (bool)_player.GetValue(clsVideoPlayback.enmVPFuncID.GetPauseNeedsUpdateVideoSize);
            }
        }

        public bool UnlockLicense()
        {
            ThrowIfDisposed();
            var result = _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.UnlockLicense);

            return result == global::ValvaRia.VideoInterfaces.enmRetCodes.ReturnSuccess;
        }

        public System.Drawing.Bitmap GetFrame()
        {
            var bitmap = _player.GetValue(clsVideoPlayback.enmVPFuncID.GetFrame);
            if (bitmap != null)
                return (System.Drawing.Bitmap)bitmap;

            return null;
        }

        public bool GrabPicture(string targetFilePath)
        {
            ThrowIfDisposed();
            // A non-success code returns false without a report, while an exception is reported
            // through ProgressNotification and also returns false.
            try
            {
                var result = _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.GrabPitcture, targetFilePath);

                return result == global::ValvaRia.VideoInterfaces.enmRetCodes.ReturnSuccess;

            }
            catch (Exception ex)
            {
                ProgressNotification.ProgressException(this,
                    new TORLATIXGeneralException(Translation.Msg(CLASS_NAME, "PhotoFromPlaybackVideo_ErrGrab", "Taking photo from video playback failed"), ex));
                return false;
            }
        }

        public void RedrawCurrentFrame()
        {
            ThrowIfDisposed();
            // Redrawing is done only while not playing, by seeking to the current position again.
            if (IsPlaying)
                return;

            TimeSpan mediaPosition = MediaPosition;
            this.SetVideoPosition(mediaPosition);
            // At position zero, a play followed by a pause is issued and the position is set once
            // more.
            if (mediaPosition == TimeSpan.Zero && mediaPosition.TotalMilliseconds == 0)
            {
                _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PlayMedia);
                _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PauseMedia);
                this.SetVideoPosition(mediaPosition);
            }
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(TorlatixVideoPlayer));
            }
        }

        public void Dispose()
        {
            ThrowIfDisposed();

            // A local copy is used because the background task may run after _player has been set
            // to null.
            var player = _player;

            if (_pictureBox != null)
                UnregisterFromPictureBoxEvents(_pictureBox);;

            var playerType = player?.CurrentPlayerType;
            var isPictureBoxVisible = _pictureBox != null && _pictureBox.Visible;

            // For this player type with a hidden or absent picture box, Destroy runs on a
            // thread-pool task, so Dispose returns without waiting; in every other case it runs on
            // the calling thread.
            if (playerType == clsVideoPlayback.enmVPPlayerType.PlayerElecard && !isPictureBoxVisible)
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.Destroy);
                });
            }
            else
            {
                player?.ExecuteFunction(clsVideoPlayback.enmVPFuncID.Destroy);
            }

            // The handler is detached before the source is disposed.
            _videoPositionEventSource.VideoPositionChanged -= OnVideoPositionChanged;
            _videoPositionEventSource.Dispose();

            _player = null;

            // Set last; from here every member that calls ThrowIfDisposed throws
            // ObjectDisposedException.
            _isDisposed = true;
        }

        public clsVideoPlayback.enmVPPlayerType? CurrentPlayerType
        {
            get
            {
                ThrowIfDisposed();
                return _player.CurrentPlayerType;
            }
        }

        public clsVideoPlayback.enmVPPlayerType? ApplicationPlayerType
        {
            get
            {
                ThrowIfDisposed();
                return _player.ApplicationPlayerType;
            }
            set
            {
                ThrowIfDisposed();
                // Assigning null stores the enum's default value.
                _player.ApplicationPlayerType = value.GetValueOrDefault();
            }
        }

        public IReadOnlyList<clsVideoPlayback.enmVPPlayerType> GetAvailablePlayers()
        {
            // The order is fixed, and the list reflects the static flags, which the constructor
            // may have changed in ViewerMode.
            var availableTypes = new List<clsVideoPlayback.enmVPPlayerType>();
            if (clsVideoPlayback.EnablePlayerElecard)
                availableTypes.Add(clsVideoPlayback.enmVPPlayerType.PlayerElecard);

            if (clsVideoPlayback.EnablePlayerDirectShow)
                availableTypes.Add(clsVideoPlayback.enmVPPlayerType.PlayerDirectShow);

            if (clsVideoPlayback.EnablePlayerGStreamer)
                availableTypes.Add(clsVideoPlayback.enmVPPlayerType.PlayerGStreamer);

            if (clsVideoPlayback.EnablePlayerVLC)
                availableTypes.Add(clsVideoPlayback.enmVPPlayerType.PlayerVLC);

            return availableTypes;
        }
    }
}
