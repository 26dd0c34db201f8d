using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace TORLATIX.Core
{
    /// <summary>
    /// A bitmap the reports and scan views draw into: made empty, read from a file or cut out of another, filled
    /// with a colour or with a part of another, saved as PNG or JPEG.
    /// </summary>
    public class clsBMP : IDisposable
    {
        public Bitmap bitmap;

        public clsBMP(int width, int height) : this(width, height, PixelFormat.Format32bppArgb) { }

        public clsBMP(int width, int height, PixelFormat format)
        {
            bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height), format);
        }

        /// <summary>The image of a file (a copy, so the file stays free).</summary>
        public clsBMP(string fileName)
        {
            using (var image = Image.FromFile(fileName))
                bitmap = new Bitmap(image);
        }

        /// <summary>A copy of a part of another image.</summary>
        public clsBMP(clsBMP source, Rectangle part)
        {
            bitmap = source.bitmap.Clone(part, source.bitmap.PixelFormat);
        }

        public int width => bitmap.Width;

        public int height => bitmap.Height;

        /// <summary>The whole image.</summary>
        public Rectangle Rect => new Rectangle(0, 0, bitmap.Width, bitmap.Height);

        public void FillImage(Color color, Rectangle area)
        {
            using (var graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
                graphics.FillRectangle(brush, area);
        }

        /// <summary>Draws the part of another image at (x, y) of this one.</summary>
        public void FillImage(clsBMP source, Rectangle part, int x, int y)
        {
            using (var graphics = Graphics.FromImage(bitmap))
                graphics.DrawImage(source.bitmap, new Rectangle(x, y, part.Width, part.Height), part, GraphicsUnit.Pixel);
        }

        public void SavePNG(string fileName) => bitmap.Save(fileName, ImageFormat.Png);

        /// <summary>Saves the image as JPEG of that quality (0-100).</summary>
        public void SaveJPG(string fileName, long quality)
        {
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                bitmap.Save(fileName, codec, parameters);
            }
        }

        public void Dispose() => bitmap?.Dispose();
    }
}
