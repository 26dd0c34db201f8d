/*
 * Resizes bitmaps and converts them into raw, row-packed 24-bit pixel bytes encoded as Base64.
 * Resize2 scales with Emgu CV nearest-neighbour interpolation. ResizeImage draws through GDI+,
 * with an optional fit that keeps the aspect ratio. ImageToBase64 dispatches on pixel format and
 * copies pixels through unsafe pointers, dropping row padding and any fourth byte per pixel.
 */
using System;
using System.Drawing;
using Emgu.CV;
using Emgu.CV.Structure;


namespace TORLATIX.ValvaRia.AI.SDK.Helpers
{
    public static class ImageHelper
    {
        public static Bitmap Resize2(Bitmap image, Size size)
        {
            using (var source = new Image<Bgr, byte>(image))
            using (var resized = source.Resize(size.Width, size.Height, Emgu.CV.CvEnum.INTER.CV_INTER_NN, false))
            {
                // The clone outlives the disposed Emgu images, and the caller owns the returned
                // Bitmap.
                return resized.Bitmap.Clone() as Bitmap;
            }
        }

        /// <summary>
        /// Resize the image to the specified width and height.
        /// </summary>
        /// <param name="image">The image to resize.</param>
        /// <param name="size">The width and height to resize to.</param>
        /// <returns>The resized image.</returns>
        public static Image ResizeImage(Image image, Size size, bool preserveAspectRatio = true)
        {
            int newWidth;
            int newHeight;
            if (preserveAspectRatio)
            {
                int originalWidth = image.Width;
                int originalHeight = image.Height;
                float percentWidth = (float)size.Width / (float)originalWidth;
                float percentHeight = (float)size.Height / (float)originalHeight;
                // Takes the smaller scale so the result fits inside size. Example: fitting
                // 1920x1080 into 640x480 gives scales 0.333 and 0.444, so 0.333 is used and the
                // result is 640x360.
                float percent = percentHeight < percentWidth ? percentHeight : percentWidth;
                newWidth = (int)(originalWidth * percent);
                newHeight = (int)(originalHeight * percent);
            }
            else
            {
                newWidth = size.Width;
                newHeight = size.Height;
            }

            // The caller owns and must dispose the returned Bitmap; if a tiny scale rounds a width
            // or height down to zero, this constructor throws.
            Image newImage = new Bitmap(newWidth, newHeight);
            using (Graphics graphicsHandle = Graphics.FromImage(newImage))
            {
                // Scaled drawing uses no antialiasing and low-quality interpolation.
                graphicsHandle.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                graphicsHandle.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                graphicsHandle.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return newImage;
        }

        /// <summary>Draws srcRegion of the source into destRegion of the destination (scaled when the sizes differ).</summary>
        public static void CopyRegionIntoImage(Bitmap srcBitmap, Rectangle srcRegion, ref Bitmap destBitmap, Rectangle destRegion)
        {
            // destBitmap is drawn on in place; the method never reassigns the ref parameter.
            using (Graphics g = Graphics.FromImage(destBitmap))
            {
                g.DrawImage(srcBitmap, destRegion, srcRegion, GraphicsUnit.Pixel);
            }
        }

        public static String ImageToBase64(Bitmap img)
        {
            // Throws for a null bitmap or for any pixel format other than 24-bit RGB and the two
            // 32-bit formats.
            return Convert.ToBase64String(GetRawBytes(img));
        }

        private static byte[] GetRawBytes24bitImage(Bitmap bmp)
        {
            // Locking in the bitmap's own format means the buffer holds 3 bytes per pixel, with
            // each row padded to Stride bytes.
            var bmd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp.PixelFormat);

            int height = (int)bmp.Height;
            int strideW = bmd.Stride;
            // The output is packed, so rows are copied without the Stride padding. Example: a
            // width of 5 gives 15 data bytes per row against a stride of 16.
            int bytesPerRow = 3 * bmp.Width;

            unsafe
            {
                byte* pPixel = (byte*)bmd.Scan0.ToPointer();

                // Create an array to receive the pixel data.
                byte[] data = new byte[3 * bmp.Width * bmp.Height];

                fixed (byte* pData = data)
                {
                    for (int row = 0; row < height; row++)
                    {
                        // Bytes 0 and 2 of each pixel trade places while byte 1 stays, so the
                        // output holds each pixel's bytes in the reverse of the bitmap's memory
                        // order.
                        for (int col = 0; col < bytesPerRow; col += 3)
                        {
                            // rgb -> bgr
                            *(pData + ((row * bytesPerRow) + col + 2)) = *(pPixel + ((row * strideW) + col));
                            *(pData + ((row * bytesPerRow) + col + 1)) = *(pPixel + ((row * strideW) + col + 1));
                            *(pData + ((row * bytesPerRow) + col)) = *(pPixel + ((row * strideW) + col + 2));
                        }
                    }
                }

                bmp.UnlockBits(bmd);
                return data;
            }
        }

        private static byte[] GetRawBytes32bitImage(Bitmap bmp)
        {
            var bmd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp.PixelFormat);

            int height = (int)bmp.Height;
            int strideW = bmd.Stride;
            // The output still uses 3 bytes per pixel; the fourth byte of each source pixel is
            // skipped.
            int bytesPerRow = 3 * bmp.Width;

            unsafe
            {
                byte* pPixel = (byte*)bmd.Scan0.ToPointer();

                // Create an array to receive the pixel data.
                byte[] data = new byte[3 * bmp.Width * bmp.Height];

                fixed (byte* pData = data)
                {
                    for (int row = 0; row < height; row++)
                    {
                        int newCol = 0;
                        // 32-bit rows need no padding, so the stride is width times 4 and each
                        // 4-byte step is one pixel. Example: a width of 5 gives a stride of 20,
                        // five steps and 15 output bytes per row.
                        for (int col = 0; col < strideW; col += 4)
                        {
                            // rgba -> bgr
                            *(pData + ((row * bytesPerRow) + newCol + 2)) = *(pPixel + ((row * strideW) + col));
                            *(pData + ((row * bytesPerRow) + newCol + 1)) = *(pPixel + ((row * strideW) + col + 1));
                            *(pData + ((row * bytesPerRow) + newCol)) = *(pPixel + ((row * strideW) + col + 2));
                            newCol += 3;
                        }
                    }
                }

                bmp.UnlockBits(bmd);
                return data;
            }
        }

        private static byte[] GetRawBytes(Bitmap bmp)
        {
            if (bmp == null) throw new ArgumentNullException("bmp");
            var pf = bmp.PixelFormat;
            // 32-bit RGB and ARGB share one path because the fourth byte is dropped either way.
            if (pf == System.Drawing.Imaging.PixelFormat.Format32bppRgb ||
                pf == System.Drawing.Imaging.PixelFormat.Format32bppArgb) return GetRawBytes32bitImage(bmp);
            if (pf == System.Drawing.Imaging.PixelFormat.Format24bppRgb) return GetRawBytes24bitImage(bmp);
            // Any other format, such as an indexed or 16-bit one, is rejected.
            throw new InvalidOperationException("Image format not supported.");
        }

    }
}
