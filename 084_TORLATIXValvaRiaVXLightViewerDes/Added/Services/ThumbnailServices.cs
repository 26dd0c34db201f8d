/*
 * Makes a still picture of a video at a given size, with a VLC way and a WPF way behind the same
 * interface. The hybrid service tries VLC first and turns to WPF only when VLC reports failure.
 * Each service returns a failure result for a missing file instead of throwing. The VLC way works
 * through a temporary PNG file, and the WPF way through a PNG in memory. Both give their result as
 * a System.Drawing bitmap.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LibVLCSharp.Shared;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Services
{
    /// <summary>
    /// A frame of the video as its thumbnail, taken by VLC: the video plays muted until it shows a
    /// picture, a snapshot of the given size is written to a temporary file and read back.
    /// </summary>
    public class VLCVideoThumbnailService : IVideoThumbnailService
    {
        public async Task<ThumbnailResult> GetThumbnail(string videoPath, int width, int height)
        {
            if (!File.Exists(videoPath))
                return ThumbnailResult.Failure();
            // A fresh GUID name keeps calls running at the same time from sharing a snapshot file.
            string snapshot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            try
            {
                LibVLCSharp.Shared.Core.Initialize();
                using (var libVLC = new LibVLC("--no-audio"))
                using (var media = new Media(libVLC, videoPath, FromType.FromPath))
                using (var player = new LibVLCSharp.Shared.MediaPlayer(media))
                {
                    player.Play();
                    // Up to five seconds for the first picture.
                    for (int i = 0; i < 50 && !File.Exists(snapshot); i++)
                    {
                        await Task.Delay(100);
                        // A snapshot is tried only once playback has started.
                        if (player.IsPlaying)
                            player.TakeSnapshot(0, snapshot, (uint)width, (uint)height);
                    }
                    player.Stop();
                }
                if (!File.Exists(snapshot))
                    return ThumbnailResult.Failure();
                // The image is copied into a new Bitmap and released at once, so the file is no
                // longer held when the finally block deletes it.
                using (var image = Image.FromFile(snapshot))
                    return ThumbnailResult.Succcess(new Bitmap(image));
            }
            catch (Exception)
            {
                // Any failure from VLC or from reading the file gives a failure result instead of
                // an exception.
                return ThumbnailResult.Failure();
            }
            finally
            {
                // Runs on every path, so no snapshot file is left in the temporary folder.
                if (File.Exists(snapshot))
                    File.Delete(snapshot);
            }
        }
    }

    /// <summary>
    /// A frame of the video as its thumbnail, taken by WPF's media player: the video is opened,
    /// moved to its first second and its picture drawn into a bitmap of the given size.
    /// </summary>
    public class WPFVideoThumbnailService : IVideoThumbnailService
    {
        public Task<ThumbnailResult> GetThumbnail(string videoPath, int width, int height)
        {
            if (!File.Exists(videoPath))
                return Task.FromResult(ThumbnailResult.Failure());
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
                return Task.FromResult(ThumbnailResult.Failure());
            // WPF's media player must be made and used on the UI thread; Invoke runs Take there
            // and hands back the task it returns.
            return dispatcher.Invoke(() => Take(videoPath, width, height));
        }

        private static async Task<ThumbnailResult> Take(string videoPath, int width, int height)
        {
            var player = new System.Windows.Media.MediaPlayer { ScrubbingEnabled = true, IsMuted = true };
            // Completes with true when the media opens and false when it fails, and the 5 second
            // wait below decides whether to stop waiting.
            var opened = new TaskCompletionSource<bool>();
            player.MediaOpened += (s, e) => opened.TrySetResult(true);
            player.MediaFailed += (s, e) => opened.TrySetResult(false);
            player.Open(new Uri(videoPath, UriKind.Absolute));
            try
            {
                if (await Task.WhenAny(opened.Task, Task.Delay(5000)) != opened.Task || !opened.Task.Result || !player.HasVideo)
                    return ThumbnailResult.Failure();
                player.Pause();
                // ScrubbingEnabled lets a paused player show the frame at the new position, and
                // the 500 ms wait gives it time to appear before drawing.
                player.Position = TimeSpan.FromSeconds(1);
                await Task.Delay(500);
                var visual = new DrawingVisual();
                using (var context = visual.RenderOpen())
                    context.DrawVideo(player, new Rect(0, 0, width, height));
                // The drawing is rendered at 96 DPI, so the bitmap is exactly width by height
                // pixels.
                var target = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
                target.Render(visual);
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(target));
                using (var stream = new MemoryStream())
                {
                    encoder.Save(stream);
                    stream.Position = 0;
                    return ThumbnailResult.Succcess(new Bitmap(stream));
                }
            }
            finally
            {
                // Closes the player on every path, including a timeout or failed open.
                player.Close();
            }
        }
    }

    /// <summary>The viewer's thumbnails: VLC's, and WPF's where VLC cannot take one.</summary>
    public class HybridThumbnailService : IVideoThumbnailService
    {
        private readonly VLCVideoThumbnailService _vlc;
        private readonly WPFVideoThumbnailService _wpf;

        public HybridThumbnailService(VLCVideoThumbnailService vlc, WPFVideoThumbnailService wpf)
        {
            _vlc = vlc;
            _wpf = wpf;
        }

        public async Task<ThumbnailResult> GetThumbnail(string videoPath, int width, int height)
        {
            var result = await _vlc.GetThumbnail(videoPath, width, height);
            // When VLC fails, the WPF result is returned, whether or not it succeeds.
            return result.IsSuccess ? result : await _wpf.GetThumbnail(videoPath, width, height);
        }
    }
}
