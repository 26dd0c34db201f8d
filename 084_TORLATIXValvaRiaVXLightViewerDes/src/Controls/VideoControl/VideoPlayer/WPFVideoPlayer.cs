/*
 * Implements IVideoPlayer on WPF's MediaPlayer, painting video through a VideoDrawing used as the
 * background brush of a Grid placed in the host control. CreateControl builds the player and
 * brush. OpenFile waits on the player's open events, then sizes the drawing to the video's natural
 * size. The playing state is kept in a local flag that Play, Pause, Stop and Close update, while
 * position, length and opened state are read from the player.
 */
using TORLATIX.Tech.Multimedia;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer
{
	public class WPFVideoPlayer : IVideoPlayer
	{
        private bool _isPlaying;
        private MediaPlayer _player;
        private VideoDrawing _videoDrawing;
        /// <summary>
        /// Kept so Dispose can detach the MouseDown handler, which means Dispose needs
        /// CreateControl to have run.
        /// </summary>
        private Grid _control;

        public event EventHandler<EventArgs> VideoClicked;

		public VideoPlayerType Type => VideoPlayerType.WPF;

        public void CreateControl(Grid control)
        {
            _control = control;
            _player = new MediaPlayer();
            _player.ScrubbingEnabled = true;

            // The 200 by 150 rectangle is only a starting size; OpenFile replaces it with the
            // video's natural size, and the Uniform brush keeps the aspect ratio inside the grid
            // over the host's black background.
            _videoDrawing = new VideoDrawing() { Rect = new Rect(0, 0, 200, 150), Player = _player };
            var dBrush = new DrawingBrush(_videoDrawing) { Stretch = Stretch.Uniform };
            var grid = new Grid() { Background = dBrush };

            control.Children.Clear();
            control.Children.Add(grid);
            control.Background = Brushes.Black;

            // MouseDown bubbles up from the inner grid to the host, so presses on the video raise
            // VideoClicked.
            control.MouseDown += ControlMouseDown;
        }

        private void ControlMouseDown(object sender, MouseButtonEventArgs e)
        {
            VideoClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reflects only the last Play, Pause, Stop or Close call, not the player's own state.
        /// </summary>
        public bool IsPlaying => _isPlaying;

        /// <summary>
        /// HasVideo stays false until media with a video stream has opened.
        /// </summary>
        public bool IsOpened => _player.HasVideo;

        public TimeSpan MediaPosition => _player?.Position ?? TimeSpan.Zero;

        /// <summary>
        /// NaturalDuration has no time span before media opens or for media without one, and zero
        /// is returned then.
        /// </summary>
        public TimeSpan TotalLength => _player?.NaturalDuration.HasTimeSpan == true ? _player.NaturalDuration.TimeSpan : TimeSpan.Zero;

        public void Close()
        {
            _player.Close();
            _isPlaying = false;
        }

        public async Task<VideoLoadResultType> OpenFile(string path)
        {
            if (!File.Exists(path))
                return VideoLoadResultType.FileNotFound;

            // A path that exists but is not absolute fails here and is also reported as
            // FileNotFound.
            if (!Uri.TryCreate(path, UriKind.Absolute, out var source))
                return VideoLoadResultType.FileNotFound;

            // Open returns at once; the result comes from whichever of MediaOpened, MediaFailed or
            // the ten-second wait below comes first, and TrySetResult ignores any later one.
            var tcs = new TaskCompletionSource<VideoLoadResultType>();

            void MediaOpened(object sender, EventArgs e) => tcs.TrySetResult(VideoLoadResultType.Success);
            void MediaFailed(object sender, ExceptionEventArgs e)
            {
                // One specific COM HRESULT is mapped to FileNotSupported; any other failure shows
                // the exception text and reports OtherError.
                if (e.ErrorException is COMException comEx && comEx.HResult == unchecked((int)0xC00D36B1))
                {
                    tcs.TrySetResult(VideoLoadResultType.FileNotSupported);
                }
                else
                {
                    MessageBox.Show("Failed to load media: " + e.ErrorException.ToString());
                    tcs.TrySetResult(VideoLoadResultType.OtherError);
                }
            }

            _player.MediaOpened += MediaOpened;
            _player.MediaFailed += MediaFailed;

            _player.Open(source);

            // A file the player stalls on raises neither event; after the wait it counts as not
            // supported, and the handlers are detached below.
            _ = Task.Delay(TimeSpan.FromSeconds(10)).ContinueWith(_ => tcs.TrySetResult(VideoLoadResultType.FileNotSupported));
            var result = await tcs.Task;

            // Detached once a result exists, so a later open does not also run this call's
            // handlers.
            _player.MediaOpened -= MediaOpened;
            _player.MediaFailed -= MediaFailed;

            var natWidth = _player.NaturalVideoWidth;
            if (natWidth == 0 && result == VideoLoadResultType.Success)
            {
                // WPF has 2 issues, where the file gets opened but has 0 width (weird codecs)
                // and ones where the file will never be opened (it gets stuck reconnecting to itself)
                // if this is the case, set the result to unsupported

                return VideoLoadResultType.FileNotSupported;
            }

            // Sizing the drawing to the natural pixel size lets the Uniform brush scale the frame
            // without distortion.
            _videoDrawing.Rect = new Rect(0, 0, _player.NaturalVideoWidth, _player.NaturalVideoHeight);
            return result;
        }

        public void Pause()
        {
            _player.Pause();
            _isPlaying = false;
        }

        public void Play()
        {
            _player.Play();
            _isPlaying = true;
        }

        public void SetVideoPosition(TimeSpan position)
        {
            // Scrubbing is turned on again so the frame at the new position is shown even while
            // paused.
            _player.ScrubbingEnabled = true;
            _player.Position = position;
        }

        public void Stop()
        {
            _player.Stop();
            _isPlaying = false;
        }

        public void Dispose()
        {
            _control.MouseDown -= ControlMouseDown;
            // Close also resets the playing flag.
            Close();
        }
    }
}
