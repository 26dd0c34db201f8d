using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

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

        /// <summary>Wraps that bitmap (no copy).</summary>
        public clsBMP(Bitmap bmp)
        {
            bitmap = bmp;
        }

        /// <summary>A copy of an image.</summary>
        public clsBMP(Image image)
        {
            bitmap = new Bitmap(image);
        }

        /// <summary>The image of a file as a copy (the file stays free); null if it can't be read.</summary>
        public static Image LoadFromFile(string fileName)
        {
            try
            {
                using (var image = Image.FromFile(fileName))
                    return new Bitmap(image);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The first byte of the pixel at (x, y), inside the image: the grey value of a grey picture (the palette index of an 8 bit one).</summary>
        public static byte GetByteAt(Bitmap bmp, int x, int y)
        {
            x = Math.Max(0, Math.Min(bmp.Width - 1, x));
            y = Math.Max(0, Math.Min(bmp.Height - 1, y));
            BitmapData d = bmp.LockBits(new Rectangle(x, y, 1, 1), ImageLockMode.ReadOnly, bmp.PixelFormat);
            try
            {
                return Marshal.ReadByte(d.Scan0);
            }
            finally
            {
                bmp.UnlockBits(d);
            }
        }

        public int width => bitmap.Width;

        public int height => bitmap.Height;

        public int bytePerPixel => Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;

        /// <summary>The bytes of one row as the image's pixel data lays them out (rows padded to 4 bytes).</summary>
        public int stride => (bitmap.Width * Image.GetPixelFormatSize(bitmap.PixelFormat) + 31) / 32 * 4;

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

        /// <summary>Draws the whole of another image at (x, y) of this one.</summary>
        public void FillImage(clsBMP source, int x, int y) => FillImage(source, source.Rect, x, y);

        /// <summary>A copy of the part (x, y, w, h).</summary>
        public Bitmap CopyRegion(int x, int y, int w, int h) => bitmap.Clone(new Rectangle(x, y, w, h), bitmap.PixelFormat);

        public void RotateFlip(RotateFlipType type) => bitmap.RotateFlip(type);

        /// <summary>
        /// Scales the image to width x height with that interpolation. keepPixelFormat keeps the image's pixel format
        /// where it can be drawn into (not an indexed one); otherwise the result is 24 bpp RGB.
        /// </summary>
        public void Resize(int width, int height, InterpolationMode mode, bool keepPixelFormat = true)
        {
            PixelFormat f = keepPixelFormat && (bitmap.PixelFormat & PixelFormat.Indexed) == 0 ? bitmap.PixelFormat : PixelFormat.Format24bppRgb;
            Bitmap b = new Bitmap(Math.Max(1, width), Math.Max(1, height), f);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.InterpolationMode = mode;
                g.DrawImage(bitmap, new Rectangle(0, 0, b.Width, b.Height));
            }
            bitmap.Dispose();
            bitmap = b;
        }

        /// <summary>A grey 24 bit picture as 8 bit with a grey palette (its blue byte is the grey).</summary>
        public void Convert24BitGrayscaleTo8Bit()
        {
            int w = bitmap.Width, h = bitmap.Height;
            byte[] grey = new byte[w * h];
            BitmapData src = bitmap.LockBits(Rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var row = new byte[src.Stride];
            for (int y = 0; y < h; y++)
            {
                Marshal.Copy(src.Scan0 + y * src.Stride, row, 0, src.Stride);
                for (int x = 0; x < w; x++)
                    grey[y * w + x] = row[x * 3];
            }
            bitmap.UnlockBits(src);
            var b = new Bitmap(w, h, PixelFormat.Format8bppIndexed);
            ColorPalette pal = b.Palette;
            for (int i = 0; i < 256; i++)
                pal.Entries[i] = Color.FromArgb(i, i, i);
            b.Palette = pal;
            BitmapData dst = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            for (int y = 0; y < h; y++)
                Marshal.Copy(grey, y * w, dst.Scan0 + y * dst.Stride, w);
            b.UnlockBits(dst);
            bitmap.Dispose();
            bitmap = b;
        }

        /// <summary>An 8 bit picture as 24 bit RGB, each pixel the colour of its palette entry.</summary>
        public void Convert8BitGrayscaleTo24Bit()
        {
            var b = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(b))
                g.DrawImage(bitmap, new Rectangle(0, 0, b.Width, b.Height));
            bitmap.Dispose();
            bitmap = b;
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

        /// <summary>Writes the image as JPEG of that quality (0-100) into the stream.</summary>
        public void SaveJPG(Stream stream, long quality)
        {
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                bitmap.Save(stream, codec, parameters);
            }
        }

        public void Dispose() => bitmap?.Dispose();
    }
}
