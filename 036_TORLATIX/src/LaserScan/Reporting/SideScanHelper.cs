/*
 * Turns per-scan radius profiles into a grayscale image, and cuts a wide image into numbered PNG
 * slices whose names carry start and end distances. CreateOutputGrayScaleImage maps each radius to
 * a gray level between the scale bounds and saves the full-size result as Radii.png. It then
 * optionally resizes the image and converts it to 8-bit. SplitBitmapIntoFixedLengthChunks writes
 * slices of at most 1000 pixels each.
 */
using System.Drawing;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia.ScanExplorer;

namespace LaserScan.Reporting {
    public class SideScanHelper
    {
        public static void SplitBitmapIntoFixedLengthChunks(float mmPerPx, int newWidth, clsBMP bigImg, int startDistMM, string scanDirSSInfo) {
            int scanNr = 0;
            int fixedLengthOfImageSliceInPixel = 1000;
            // Slice length in mm is rounded to the nearest whole number, so at 0.5 mm per pixel a
            // 1000 px slice covers 500 mm.
            int fixedLengthInMM = (int) (fixedLengthOfImageSliceInPixel*mmPerPx + 0.5f);
            int currentWidth;

            int endDistMM = startDistMM + fixedLengthInMM;
            for (int currentStartOfWidth = 0; currentStartOfWidth < newWidth; currentStartOfWidth += fixedLengthOfImageSliceInPixel) {
                // Only the last slice can be narrower: newWidth 2300 at 0.5 mm/px gives 0–500 mm,
                // 500–1000 mm and a 300 px slice covering 1000–1150 mm.
                if (currentStartOfWidth + fixedLengthOfImageSliceInPixel > newWidth) {
                    currentWidth = newWidth - currentStartOfWidth;
                    endDistMM = startDistMM + (int) (currentWidth*mmPerPx + 0.5f);
                }
                else {
                    currentWidth = fixedLengthOfImageSliceInPixel;
                }
                string filename = clsSS.MakeStandardSSFilename(scanDirSSInfo, scanNr, startDistMM, endDistMM, currentWidth, "png");
                clsBMP img = new clsBMP(bigImg, new Rectangle(currentStartOfWidth, 0, currentWidth, bigImg.height));
                img.SavePNG(filename);
                img.Dispose();

                // Each slice starts where the previous one ended, so per-slice rounding leaves no
                // gaps between the distance ranges in the file names.
                startDistMM = endDistMM;
                endDistMM = endDistMM + fixedLengthInMM;
                scanNr++;
            }
        }

        public static unsafe clsBMP CreateOutputGrayScaleImage(
                int numRad,
                int numScans, 
                float[][] radiusMM, 
                float minRadiusScaleMM, float maxRadiusScaleMM, 
                int newWidth, int newHeight, 
                string scanFolder) {
            
            // Each gray step spans one 256th of the scale range: with bounds 100 and 356 mm, d is
            // 1, a radius of 150.7 mm gives level 50, and values outside the range clamp to 0 or
            // 255.
            float d = (maxRadiusScaleMM - minRadiusScaleMM) / 256f;
            clsBMP radBMP = new clsBMP(numScans, numRad + 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Rectangle rectRadInfo = new Rectangle(0, 0, radBMP.width, radBMP.height);
            System.Drawing.Imaging.BitmapData radInfo = radBMP.bitmap.LockBits(rectRadInfo, System.Drawing.Imaging.ImageLockMode.ReadWrite, radBMP.bitmap.PixelFormat);

            byte* ptrRad = (byte*)radInfo.Scan0.ToPointer();
            for (int r = numRad; r >= 0; r--) {
                int stride = radBMP.stride * r;
                // Row r holds radius index r and column x holds scan x; the loop stops at the
                // first scan whose profile is too short for that index.
                for (int x = 0; x < numScans && radiusMM[x].Length > r; x++) {
                    int c = clsMath.Clamp((int)((radiusMM[x][r] - minRadiusScaleMM) / d), 0, 255);
                    // The same value goes into all three colour bytes, which keeps the pixel gray.
                    ptrRad[stride++] = (byte)c;
                    ptrRad[stride++] = (byte)c;
                    ptrRad[stride++] = (byte)c;
                }
            }
            radBMP.bitmap.UnlockBits(radInfo);
            // Saved before resizing, so Radii.png keeps one column per scan and one row per radius
            // index.
            radBMP.SavePNG(scanFolder + "/Radii.png");

            // Resizing happens only when both target sizes exceed one; otherwise the native size
            // is kept.
            if (newWidth > 1 && newHeight > 1) {
                radBMP.Resize(newWidth, newHeight, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
            }
            radBMP.Convert24BitGrayscaleTo8Bit();
            return radBMP;
        }
    }
}
