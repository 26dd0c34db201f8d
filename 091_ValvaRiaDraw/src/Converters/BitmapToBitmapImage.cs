/*
 * Converts images between the GDI+ Bitmap type and WPF's BitmapImage by encoding to PNG in a
 * memory stream and decoding on the other side. Each direction disposes its stream before
 * returning, so each result is built to no longer depend on it.
 */
using System.IO;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
namespace ValvaRia.Draw.Converters
{
    public static class BitmapToBitmapImage
    {
       
        public static BitmapImage ToBitmapImage(this System.Drawing.Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                bitmap.Save(memory, ImageFormat.Png);
                // Saving leaves the stream positioned at its end, so it is rewound to let
                // BitmapImage read the PNG from the first byte.
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                // OnLoad decodes the whole image during EndInit, which lets the stream be disposed
                // when the using block ends.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                // Freezing makes the image read-only and usable from threads other than the one
                // that created it.
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }

        public static System.Drawing.Bitmap ToBitmap(this BitmapImage bitmapImage)
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                BitmapEncoder enc = new PngBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bitmapImage));
                enc.Save(outStream);
                System.Drawing.Bitmap bitmap;
                using (System.Drawing.Bitmap streamBitmap = new System.Drawing.Bitmap(outStream))
                {
                    // Copying into a new Bitmap detaches the result from the stream-backed bitmap,
                    // since GDI+ needs a stream-based bitmap's stream to stay alive.
                    bitmap = new System.Drawing.Bitmap(streamBitmap);
                }
 
                return bitmap;
            }
        }
    }
}
