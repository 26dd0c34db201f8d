using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// The image helpers the photo resize job (PhotoResizeHandler) calls: a scaled copy of a photo,
    /// the encoder of the photo's own format, and the photo files of a folder.
    /// </summary>
    public static class ImageFileExtensions
    {
        /// <summary>A new image of the given size with the picture drawn scaled into it (bicubic when highQuality).</summary>
        public static Image Resize(this Image image, int width, int height, bool highQuality)
        {
            var result = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(result))
            {
                if (highQuality)
                {
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                }
                graphics.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }

        /// <summary>The encoder of the format the image was read in (JPEG when that format has none).</summary>
        public static ImageCodecInfo GetEncoderInfo(this Image image)
        {
            var encoders = ImageCodecInfo.GetImageEncoders();
            return encoders.FirstOrDefault(e => e.FormatID == image.RawFormat.Guid)
                ?? encoders.First(e => e.FormatID == ImageFormat.Jpeg.Guid);
        }

        /// <summary>The files of the folder (not its subfolders) whose extension an image encoder of this system writes.</summary>
        public static string[] GetImageFiles(this DirectoryInfo directory)
        {
            var extensions = ImageCodecInfo.GetImageEncoders()
                .SelectMany(e => e.FilenameExtension.Split(';'))
                .Select(e => e.Trim().TrimStart('*').ToLowerInvariant())
                .ToList();
            return directory.GetFiles()
                .Where(f => extensions.Contains(f.Extension.ToLowerInvariant()))
                .Select(f => f.FullName)
                .ToArray();
        }
    }
}
