/*
 * Builds a 256-entry lookup table from the gamma and contrast factors and passes every colour
 * channel of a bitmap through it, changing the bitmap in place.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TORLATIX.ScanExplorer
{
    /// <summary>
    /// Brightness (gamma) and contrast of the scan pictures: out = 255 · (in / 255)^(1 / gammaExp), then contrast
    /// stretches round the middle grey: out = 128 + (out − 128) · contrast. 1 leaves a value unchanged.
    /// </summary>
    internal class clsGammaCorrector
    {
        /// <summary>
        /// The ref argument is never reassigned; the caller's bitmap itself is changed.
        /// </summary>
        internal void Correct(ref Bitmap img, float gammaExp) => Apply(img, gammaExp, 1f);

        internal void CorrectContrast(ref Bitmap img, float contrast) => Apply(img, 1f, contrast);

        internal void CorrectGammaAndContrast(ref Bitmap img, float gammaExp, float contrast) => Apply(img, gammaExp, contrast);

        private static void Apply(Bitmap img, float gammaExp, float contrast)
        {
            var table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                // With gammaExp 2, input 64 gives 255 · (0.251)^0.5 ≈ 127.8.
                double v = 255.0 * Math.Pow(i / 255.0, 1.0 / gammaExp);
                v = 128.0 + (v - 128.0) * contrast;
                // Clamped to 0..255 before the byte cast, so contrast 2 turns 220 into 128 + 92 ·
                // 2 = 312, which is stored as 255.
                table[i] = (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
            }
            // For indexed 8-bit images only the palette changes, which avoids touching each pixel.
            // Palette returns a copy, so it must be assigned back.
            if (img.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                ColorPalette pal = img.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    Color c = pal.Entries[i];
                    pal.Entries[i] = Color.FromArgb(c.A, table[c.R], table[c.G], table[c.B]);
                }
                img.Palette = pal;
                return;
            }
            // Other formats go pixel by pixel, and each pixel keeps its alpha.
            for (int y = 0; y < img.Height; y++)
                for (int x = 0; x < img.Width; x++)
                {
                    Color c = img.GetPixel(x, y);
                    img.SetPixel(x, y, Color.FromArgb(c.A, table[c.R], table[c.G], table[c.B]));
                }
        }
    }
}
