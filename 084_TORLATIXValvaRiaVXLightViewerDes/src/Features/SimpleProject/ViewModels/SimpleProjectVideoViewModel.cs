/*
 * Media item for a video. Its thumbnail comes from the video thumbnail service as a System.Drawing
 * bitmap and is converted to a WPF image.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Services;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.ViewModels
{
    public class SimpleProjectVideoViewModel : SimpleProjectMediaBaseViewModel
    {
        private readonly IVideoThumbnailService _videoThumbnailService;

        public SimpleProjectVideoViewModel(SimpleProjectMediaModel model, IVideoThumbnailService thumbnailService) : base(model)
        {
            _videoThumbnailService = thumbnailService;
        }

        /// <summary>
        /// Requests a 300 by 200 thumbnail for the file path. An unsuccessful result, or any
        /// exception while fetching or converting, sets MediaFailed.
        /// </summary>
        public async override Task LoadThumbnail()
        {
            try
            {
                var result = await _videoThumbnailService.GetThumbnail(_model.FullPath, 300, 200);
                if (!result.IsSuccess)
                {
                    MediaFailed = true;
                    return;
                }
                Bitmap bitmap = result.Thumbnail;
                // Convert to WPF BitmapSource
                Thumbnail = BitmapToImageSource(bitmap);
                // The bitmap can be disposed here because the conversion has already copied its
                // pixels into a separate JPEG-backed image.
                bitmap.Dispose();
                // Set the Image source and mark media loaded
                IsMediaLoaded = true;
            }
            catch (Exception)
            {
                MediaFailed = true;
            }

            return;
        }
        /// <summary>
        /// Encodes the bitmap as JPEG into a memory stream and rewinds it so decoding starts at the
        /// first byte. CacheOption.OnLoad makes BitmapImage read the whole stream during EndInit,
        /// so the image stays usable after the using block disposes the stream.
        /// </summary>
        private BitmapImage BitmapToImageSource(Bitmap bitmap)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                bitmap.Save(memory, ImageFormat.Jpeg);
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();

                return bitmapImage;
            }
        }
    }
}
