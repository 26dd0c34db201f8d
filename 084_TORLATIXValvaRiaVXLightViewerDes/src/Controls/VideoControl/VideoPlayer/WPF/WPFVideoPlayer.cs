/*
 * Implements IVideoPlayer on a WPF MediaPlayer, drawn through a VideoDrawing inside a DrawingBrush
 * that paints a child grid of the host. CreateControl must run first, since it creates the
 * MediaPlayer that every other member uses. OpenFile turns the MediaOpened and MediaFailed events
 * into one awaited result, with a ten-second limit. The playing state is a local flag set by Play,
 * Pause, Stop and Close.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.Abstractions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.WPF;

public class WPFVideoPlayer : IVideoPlayer
{
    public event EventHandler<EventArgs>? VideoClicked;
    public event EventHandler<EventArgs>? RotationDragStarted;
    public event EventHandler<EventArgs>? RotationDragCompleted;
    
    public VideoPlayerType Type => VideoPlayerType.WPF;

    private bool _isPlaying;
    private MediaPlayer _player;
    private VideoDrawing _videoDrawing;
    private Grid _control;

    public void CreateControl(Grid control)
    {
        _control = control;
        _player = new MediaPlayer();
        // With scrubbing on, a seek while paused updates the shown frame.
        _player.ScrubbingEnabled = true;
        _videoDrawing = new VideoDrawing
        {
            Rect = new Rect(0, 0, 200, 150),
            Player = _player,
        };

        DrawingBrush drawingBrush = new DrawingBrush(_videoDrawing)
        {
            Stretch = Stretch.Uniform
        };
        Grid videoHost = new Grid
        {
            Background = drawingBrush
        };

        // Replaces whatever an earlier player put into the host; the black background fills the
        // bars around the scaled video.
        control.Children.Clear();
        control.Children.Add(videoHost);
        control.Background = Brushes.Black;
        // A press anywhere in the host raises VideoClicked.
        control.MouseDown += ControlMouseDown;
    }

    private void ControlMouseDown(object sender, MouseButtonEventArgs e)
    {
        VideoClicked?.Invoke(this, EventArgs.Empty);
    }

    public bool IsPlaying => _isPlaying;
    /// <summary>
    /// Based on HasVideo, so a file with audio only counts as not opened.
    /// </summary>
    public bool IsOpened => _player.HasVideo;
    public TimeSpan MediaPosition => _player?.Position ?? TimeSpan.Zero;
    /// <summary>
    /// While the duration is not yet known, zero is returned, which the view model's polling waits
    /// past.
    /// </summary>
    public TimeSpan TotalLength => _player?.NaturalDuration.HasTimeSpan == false ?
        TimeSpan.Zero : _player.NaturalDuration.TimeSpan;
    public void Close()
    {
        _player.Close();
        _isPlaying = false;
    }

    public async Task<VideoLoadResultType> OpenFile(string path)
    {
        // A missing file or a path that is not absolute is reported as FileNotFound.
        if (!File.Exists(path))
            return VideoLoadResultType.FileNotFound;
        if (!Uri.TryCreate(path, UriKind.Absolute, out var uri))
            return VideoLoadResultType.FileNotFound;

        // Use TaskCompletionSource to properly await MediaOpened/MediaFailed events
        var tcs = new System.Threading.Tasks.TaskCompletionSource<VideoLoadResultType>();

        void OnMediaOpened(object sender, EventArgs e)
        {
            tcs.TrySetResult(VideoLoadResultType.Success);
        }

        // Only that one COM HResult maps to FileNotSupported; any other failure shows a message
        // box and gives OtherError.
        void OnMediaFailed(object sender, ExceptionEventArgs e)
        {
            // Check for specific error codes that indicate unsupported format
            if (e.ErrorException is System.Runtime.InteropServices.COMException comEx)
            {
                // 0xC00D11B1
                if (comEx.HResult == unchecked((int)0xC00D11B1))
                {
                    tcs.TrySetResult(VideoLoadResultType.FileNotSupported);
                    return;
                }
            }

            MessageBox.Show($"Failed to load media: {e.ErrorException}");
            tcs.TrySetResult(VideoLoadResultType.OtherError);
        }

        _player.MediaOpened += OnMediaOpened;
        _player.MediaFailed += OnMediaFailed;

        _player.Open(uri);

        // Wait for media to load (MediaOpened or MediaFailed event); a file the player stalls on
        // raises neither, so after ten seconds it counts as not supported
        _ = Task.Delay(TimeSpan.FromSeconds(10)).ContinueWith(_ => tcs.TrySetResult(VideoLoadResultType.FileNotSupported));
        var result = await tcs.Task;

        // Cleanup event handlers
        _player.MediaOpened -= OnMediaOpened;
        _player.MediaFailed -= OnMediaFailed;

        // Check if codec is not supported (no video stream decoded)
        if (_player.NaturalVideoWidth == 0 && result == VideoLoadResultType.Success)
        {
            return VideoLoadResultType.FileNotSupported;
        }

        // The drawing takes the natural size, e.g. 1920×1080, so the brush scales by the real
        // aspect ratio.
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
        // Scrubbing is turned on again before each seek so the target frame is drawn.
        _player.ScrubbingEnabled = true;
        _player.Position = (position);
    }

    public void Stop()
    {
        _player.Stop();
        _isPlaying = false;
    }

    public void Dispose()
    {
        // The mouse handler is detached and the MediaPlayer is closed here.
        _control.MouseDown -= ControlMouseDown;
        Close();
    }
}
