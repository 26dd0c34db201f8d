/*
 * Plays a video file through LibVLC and shows its frames in a WPF grid, and turns mouse drags on
 * that grid into viewpoint changes. CreateControl must run first: it sets up LibVLC, the player
 * and the image and hooks the grid's mouse events. OpenFile then probes the file, sizes a raw
 * pixel buffer and a bitmap to the video and registers Lock and Display as frame callbacks. VLC
 * decodes each frame into the buffer, and Display copies it to the bitmap on the UI thread. Close
 * releases the media and the buffer, and Dispose also unhooks the grid and frees the player and
 * LibVLC.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LibVLCSharp.Shared;
using MediaPlayer = LibVLCSharp.Shared.MediaPlayer;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.Abstractions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.VLC;

/// <summary>
/// The VLC player: LibVLC decodes the video into a buffer that is shown as a bitmap in the host
/// grid. A click on the picture raises VideoClicked; dragging it turns the viewpoint of a 360°
/// video (RotationDragStarted/Completed around the drag).
/// </summary>
public class VLCVideoPlayer : IVideoPlayer, IMediaPlayer
{
    public event EventHandler<EventArgs>? VideoClicked;
    public event EventHandler<EventArgs>? RotationDragStarted;
    public event EventHandler<EventArgs>? RotationDragCompleted;

    public VideoPlayerType Type => VideoPlayerType.VLC;

    private LibVLC? _libVLC;
    private MediaPlayer? _player;
    private Media? _media;
    private Image? _image;
    private Grid? _control;
    private WriteableBitmap? _bitmap;
    /// <summary>
    /// Unmanaged frame memory shared by Lock, Display and Close; IntPtr.Zero means nothing is open.
    /// </summary>
    private IntPtr _buffer;
    private int _width, _height;
    /// <summary>
    /// Last mouse position of a press or drag step; null when no button is held over the picture.
    /// </summary>
    private Point? _dragStart;
    private bool _dragging;
    private float _yaw, _pitch;

    public void CreateControl(Grid control)
    {
        LibVLCSharp.Shared.Core.Initialize();
        _control = control;
        _libVLC = new LibVLC();
        _player = new MediaPlayer(_libVLC);
        _image = new Image { Stretch = Stretch.Uniform };
        control.Children.Clear();
        control.Children.Add(_image);
        control.Background = Brushes.Black;
        control.MouseDown += ControlMouseDown;
        control.MouseMove += ControlMouseMove;
        control.MouseUp += ControlMouseUp;
    }

    public async Task<VideoLoadResultType> OpenFile(string path)
    {
        if (!File.Exists(path))
            return VideoLoadResultType.FileNotFound;
        // Frees any previous media and buffer before a new one is sized.
        Close();
        _media = new Media(_libVLC!, path, FromType.FromPath);
        var status = await _media.Parse(MediaParseOptions.ParseLocal);
        var video = _media.Tracks.FirstOrDefault(t => t.TrackType == TrackType.Video);
        // FirstOrDefault yields a default track when there is no video, and its type is not Video,
        // so the second check rejects that case as well as a failed parse or a zero width.
        if (status != MediaParsedStatus.Done || video.TrackType != TrackType.Video || video.Data.Video.Width == 0)
            return VideoLoadResultType.FileNotSupported;

        _width = (int)video.Data.Video.Width;
        _height = (int)video.Data.Video.Height;
        // Four bytes per pixel to match RV32 and Bgr32: a 1920 by 1080 video takes 8,294,400
        // bytes, with rows 7,680 bytes apart.
        _buffer = Marshal.AllocHGlobal(_width * _height * 4);
        _bitmap = new WriteableBitmap(_width, _height, 96, 96, PixelFormats.Bgr32, null);
        _image!.Source = _bitmap;
        _player!.SetVideoFormat("RV32", (uint)_width, (uint)_height, (uint)(_width * 4));
        // Lock and Display run on VLC's decoding threads, not the UI thread.
        _player.SetVideoCallbacks(Lock, null, Display);
        _player.Media = _media;
        return VideoLoadResultType.Success;
    }

    private IntPtr Lock(IntPtr opaque, IntPtr planes)
    {
        // Points VLC's single plane at the shared buffer, so every frame is decoded into that same
        // memory.
        Marshal.WriteIntPtr(planes, _buffer);
        return IntPtr.Zero;
    }

    /// <summary>Copies the decoded frame into the bitmap on the UI thread.</summary>
    private void Display(IntPtr opaque, IntPtr picture)
    {
        // The bitmap belongs to the UI thread, so the copy is queued there; the frame may be freed
        // or replaced before it runs, hence the checks inside.
        Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
        {
            if (_bitmap == null || _buffer == IntPtr.Zero)
                return;
            _bitmap.WritePixels(new Int32Rect(0, 0, _width, _height), _buffer, _width * _height * 4, _width * 4);
        }));
    }

    public void Close()
    {
        _player?.Stop();
        _media?.Dispose();
        _media = null;
        if (_buffer != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(_buffer);
            _buffer = IntPtr.Zero;
        }
    }

    public void Play() => _player?.Play();

    public void Pause() => _player?.SetPause(true);

    public void Stop() => _player?.Stop();

    public bool IsPlaying => _player?.IsPlaying ?? false;

    /// <summary>
    /// Only a successful OpenFile sets both the media and the buffer.
    /// </summary>
    public bool IsOpened => _media != null && _buffer != IntPtr.Zero;

    public void SetVideoPosition(TimeSpan position)
    {
        if (_player != null)
            _player.Time = (long)position.TotalMilliseconds;
    }

    /// <summary>
    /// Negative player or media times, as when nothing is loaded, are clamped to zero.
    /// </summary>
    public TimeSpan MediaPosition => TimeSpan.FromMilliseconds(Math.Max(0, _player?.Time ?? 0));

    public TimeSpan TotalLength => TimeSpan.FromMilliseconds(Math.Max(0, _media?.Duration ?? 0));

    public bool UpdateViewpoint(float yaw, float pitch, float roll, float fov) =>
        _player?.UpdateViewpoint(yaw, pitch, roll, fov, true) ?? false;

    private void ControlMouseDown(object sender, MouseButtonEventArgs e)
    {
        // Raised on every button press, including one that starts a drag.
        VideoClicked?.Invoke(this, EventArgs.Empty);
        _dragStart = e.GetPosition((IInputElement)sender);
    }

    /// <summary>A drag turns the view: one pixel is a tenth of a degree.</summary>
    private void ControlMouseMove(object sender, MouseEventArgs e)
    {
        if (_dragStart == null || e.LeftButton != MouseButtonState.Pressed)
            return;
        var position = e.GetPosition((IInputElement)sender);
        if (!_dragging)
        {
            _dragging = true;
            RotationDragStarted?.Invoke(this, EventArgs.Empty);
        }
        // The start point moves with each step, so only the last step's offset counts: 25 pixels
        // to the right lowers the yaw by 2.5 degrees. Roll stays 0 and the field of view 80.
        _yaw -= (float)(position.X - _dragStart.Value.X) / 10f;
        _pitch -= (float)(position.Y - _dragStart.Value.Y) / 10f;
        _dragStart = position;
        UpdateViewpoint(_yaw, _pitch, 0, 80);
    }

    private void ControlMouseUp(object sender, MouseButtonEventArgs e)
    {
        _dragStart = null;
        if (_dragging)
        {
            _dragging = false;
            RotationDragCompleted?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Unhooks the grid first so no mouse event reaches a released player, and frees the player
    /// before the LibVLC instance it was made from.
    /// </summary>
    public void Dispose()
    {
        if (_control != null)
        {
            _control.MouseDown -= ControlMouseDown;
            _control.MouseMove -= ControlMouseMove;
            _control.MouseUp -= ControlMouseUp;
        }
        Close();
        _player?.Dispose();
        _libVLC?.Dispose();
    }
}
