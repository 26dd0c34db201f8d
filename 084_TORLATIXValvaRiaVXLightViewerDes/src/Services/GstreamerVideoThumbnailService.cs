/*
 * Produces a thumbnail bitmap for a video file with clsVideoPlayback on a dedicated STA thread.
 * GetThumbnail hands the work to StartSTATask. GetThumbnailInternal creates a window only to
 * obtain a native handle for the player, opens the file and reads the current image. It then
 * closes the media, releases the handle and closes the window before returning.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Services
{
    public class GstreamerVideoThumbnailService : IVideoThumbnailService
    {
        private void RunOnUiThread(Action action)
        {
            Dispatcher.CurrentDispatcher.Invoke(action);
        }

        /// <summary>
        /// Runs func on a new STA thread, which a WPF Window requires, and completes the task with
        /// its result or its exception; each call starts its own thread.
        /// </summary>
        public static Task<T> StartSTATask<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>();
            var thread = new Thread(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        public async Task<ThumbnailResult> GetThumbnail(string videoPath, int width, int height)
        {
            return await StartSTATask(() => GetThumbnailInternal(videoPath, width, height));
        }

        private ThumbnailResult GetThumbnailInternal(string videoPath, int width, int heigth)
        {
            var videoPlayer = new clsVideoPlayback();

            // The window is sized to the requested thumbnail and never shown; it exists only to
            // supply the handle the player renders into.
            var window = new Window
            {
                Width = width,
                Height = heigth,
                ShowInTaskbar = false
            };

            var helper = new System.Windows.Interop.WindowInteropHelper(window);
            helper.EnsureHandle();

            // Each failure path undoes only what has been set up so far: here just the window, and
            // after a failed open the video handle as well.
            if (videoPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.SET_VIDEO_HANDLE, helper.Handle.ToString()) != clsTech.enmRetCodes.RCODE_SUCCESS)
            {
                window.Close();
                return ThumbnailResult.Failure();
            }

            if (videoPlayer.OpenMediaFile(videoPath, clsVideoPlayback.enmVPPlayerType.FILE_PLAYER) != clsTech.enmRetCodes.RCODE_SUCCESS)
            {
                videoPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.RELEASE_VIDEO_HANDLE, null);
                window.Close();
                return ThumbnailResult.Failure();
            }

            var image = (Bitmap)videoPlayer.GetValue(clsVideoPlayback.enmVPFuncID.READ_CURRENT_IMAGE);
            // If no frame is ready yet, playback is started and then paused to get one decoded
            // before reading again.
            if (image == null)
            {
                videoPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.VIDEO_START, null);
                videoPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.VIDEO_PAUSE, null);
                image = (Bitmap)videoPlayer.GetValue(clsVideoPlayback.enmVPFuncID.READ_CURRENT_IMAGE);
            }

            // Media is closed before the handle is released, and the window is closed last.
            videoPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.CLOSE_MEDIA_FILE, null);
            videoPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.RELEASE_VIDEO_HANDLE, null);

            window.Close();

            // A null image after the retry counts as a failure.
            return image == null ? ThumbnailResult.Failure() : ThumbnailResult.Succcess(image);
        }

        private void VideoPlayer_StateChange(clsVideoPlayback.enmVPGraphState newState)
        {
        }
    }
}
