/*
 * Wraps a clsVideoPlayback instance as an IVideoPlayer whose picture is drawn into a WinForms
 * PictureBox hosted inside a WPF Grid. CreateControl must run first: it builds the player and the
 * host, and hands the PictureBox window handle to the player that every other member calls into.
 * OpenFile loads media on a pool thread. Transport calls, seeking and the position, length and
 * state queries go straight to the player through function ids. Mouse presses on the PictureBox
 * are raised again as VideoClicked.
 */
using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer
{
    public class GStreamerVideoPlayer : IVideoPlayer
    {
        /// <summary>
        /// Created in CreateControl; Close, Play, Pause, Stop, SetVideoPosition and IsPlaying use
        /// it without a null check, so they need CreateControl to have run.
        /// </summary>
        private clsVideoPlayback _player;
        /// <summary>
        /// Set true only by a successful OpenFile and cleared by Close; IsOpened reports it.
        /// </summary>
        private bool _isMediaOpened;
        private System.Windows.Forms.PictureBox _pictureBox;

        /// <summary>
        /// Lock object that keeps two OpenFile calls from opening media on the player at the same
        /// time.
        /// </summary>
        private readonly object _mediaOpening = new object();

        public event EventHandler<EventArgs> VideoClicked;

        public VideoPlayerType Type => VideoPlayerType.GStreamer;

        public void CreateControl(Grid control)
        {
            _player = new clsVideoPlayback();

            // The host ignores WPF hit testing, so clicks are picked up by the PictureBox's own
            // MouseDown handler instead.
            var windowsFormsHost = new WindowsFormsHost
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                IsHitTestVisible = false
            };

            _pictureBox = new System.Windows.Forms.PictureBox();

            windowsFormsHost.Child = _pictureBox;
            control.Children.Clear();
            control.Children.Add(windowsFormsHost);

            _pictureBox.Capture = false;

            // The player renders into the PictureBox's native window, whose handle is passed as a
            // decimal string; if this fails, a message is shown and no click handler is attached.
            if (_player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.SET_VIDEO_HANDLE, _pictureBox.Handle.ToString()) != clsTech.enmRetCodes.RCODE_SUCCESS)
            {
                System.Windows.MessageBox.Show("Error initialising the video player");
                return;
            }

            _pictureBox.MouseDown += PictureBoxMouseClick;
        }

        private void PictureBoxMouseClick(object sender, MouseEventArgs e)
        {
            VideoClicked?.Invoke(this, EventArgs.Empty);
        }

        public async Task<VideoLoadResultType> OpenFile(string path)
        {
            // The open runs on a pool thread so the caller is not blocked, and the lock serialises
            // overlapping opens.
            return await Task.Factory.StartNew(() =>
            {
                lock (_mediaOpening)
                {
                    var result = _player.OpenMediaFile(path, clsVideoPlayback.enmVPPlayerType.FILE_PLAYER);
                    // Return codes map as follows: file not found gives FileNotFound, media not
                    // found gives FileNotSupported, and any other failure gives OtherError;
                    // _isMediaOpened is left unchanged on failure.
                    if (result != clsTech.enmRetCodes.RCODE_SUCCESS)
                    {
                        if (result == clsTech.enmRetCodes.RCODE_FILE_NOT_FOUND)
                            return VideoLoadResultType.FileNotFound;

                        if (result == clsTech.enmRetCodes.RCODE_MEDIA_NOT_FOUND)
                            return VideoLoadResultType.FileNotSupported;
                        
                        return VideoLoadResultType.OtherError;
                    }

                    _isMediaOpened = true;
                    return VideoLoadResultType.Success;
                }
            });
        }

        public bool IsPlaying
        {
            get
            {
                var result = _player.GetValue(clsVideoPlayback.enmVPFuncID.GET_STATE);
                if (result == null)
                    return false;

                // The state is treated as flags, so any state with the RUNNING bit set counts as
                // playing; a null state reads as not playing.
                return ((clsVideoPlayback.enmVPGraphState)result & clsVideoPlayback.enmVPGraphState.RUNNING) != 0;
            }
        }

        public bool IsOpened => _isMediaOpened;

        public TimeSpan MediaPosition
        {
            get
            {
                if (_player == null)
                    return TimeSpan.Zero;

                // Only a boxed double is accepted, read as seconds, so 12.5 becomes 00:00:12.5;
                // any other value or type gives zero.
                var position = _player.GetValue(clsVideoPlayback.enmVPFuncID.GET_VIDEO_POSITION);
                if (position is double dPosition)
                {
                    return TimeSpan.FromSeconds(dPosition);
                }

                return TimeSpan.Zero;
            }
        }

        public TimeSpan TotalLength
        {
            get
            {
                if (_player == null)
                    return TimeSpan.Zero;

                // Same conversion as MediaPosition, applied to the media length in seconds.
                var length = _player.GetValue(clsVideoPlayback.enmVPFuncID.GET_VIDEO_MAX_LENGTH);
                if (length is double dLength)
                {
                    return TimeSpan.FromSeconds(dLength);
                }

                return TimeSpan.Zero;
            }
        }

        public void Close()
        {
            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.VIDEO_CLOSE, null);
            _isMediaOpened = false;
        }

        public void Pause()
        {
            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.VIDEO_PAUSE, null);
        }

        public void Play()
        {
            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.VIDEO_START, null);
        }

        public void Stop()
        {
            _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.VIDEO_STOP, null);
        }

        public void SetVideoPosition(TimeSpan position)
        {
            // The position is passed as whole and fractional seconds, so 1 minute 30 seconds
            // becomes 90.0.
            _player.SetValue(clsVideoPlayback.enmVPFuncID.SET_VIDEO_POSITION, position.TotalSeconds);
        }

        public void Dispose()
        {
            // Only detaches the click handler; the player itself is not closed here.
            if (_pictureBox != null)
            {
                _pictureBox.MouseDown -= PictureBoxMouseClick;
            }
        }
    }
}
