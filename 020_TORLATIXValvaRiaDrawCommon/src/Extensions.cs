/*
 * Helpers for the drawing module: one builds a folder path under the project's Module\Draw
 * directory, and one copies a WPF bitmap into a GDI+ Bitmap.
 */
using TORLATIX.Core;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TORLATIX.ValvaRia.Draw.Common
{
    public static class Extensions
    {
        public static string GetValvariaDrawProjectDirectory(
            this string projectPath,
            string objectType = null,
            string objectName = null,
            Guid objectKey = default(Guid))
        {
            // With a null or empty objectType the result is the base Module\Draw folder, and
            // objectName and objectKey are ignored. Otherwise a subfolder named
            // type_cleanedName_key is added, so type Pipe gives Module\Draw\Pipe_<name>_<guid>.
            return string.IsNullOrEmpty(objectType)
                ? Path.Combine(projectPath, "Module", "Draw")
                : Path.Combine(
                    projectPath,
                    "Module",
                    "Draw",
                    objectType + '_' +
                    objectName.ReplaceIllegalFileNameCharacters() + '_' +
                    objectKey);
        }

        public static Bitmap GetBitmap(this System.Windows.Media.Imaging.BitmapSource source)
        {
            Bitmap bmp = new Bitmap(
              source.PixelWidth,
              source.PixelHeight,
              PixelFormat.Format32bppPArgb);
            BitmapData data = bmp.LockBits(
              new Rectangle(Point.Empty, bmp.Size),
              ImageLockMode.WriteOnly,
              PixelFormat.Format32bppPArgb);
            // Int32Rect.Empty copies the whole source into the locked buffer of Height × Stride
            // bytes. For example, a 10×4 image has a stride of 40 and needs 160 bytes.
            source.CopyPixels(
              System.Windows.Int32Rect.Empty,
              data.Scan0,
              data.Height * data.Stride,
              data.Stride);
            bmp.UnlockBits(data);
            return bmp;
        }
    }
}
