/*
 * Static helpers over a native imaging module and System.Drawing types. Init forwards to the
 * module's static initialization. GetBrightnessDiff compares two bitmap regions by subtracting the
 * arrays that GetColorSum returns for each. CreateCircularMask fills a caller-owned byte buffer
 * with a disc of ones. ConvertInterpolationMode turns a GDI+ interpolation setting into an integer
 * code, and no method keeps state between calls.
 */
using System;
using ipp;
using System.Drawing.Imaging;



namespace TORLATIX.IPP
{
    public partial class Ijl
    {
        public static void Init()
        {
            // No other method in this class calls this, so initialization is left to the caller.
            ipp.Module1.ippStaticInit();
        }

        public static float[] GetBrightnessDiff(System.Drawing.Bitmap bmpsrc1, System.Drawing.Bitmap bmpsrc2,
            System.Drawing.Rectangle region1, System.Drawing.Rectangle region2)
        {
            float[] GetBrightnessDiff = null;
            float[] bc1 = null;
            float[] bc2 = null;
            bc2 = null;

            // Only indices 0 to 2 of each sum are read, so the result has exactly three entries,
            // each being region1's value minus region2's.
            GetBrightnessDiff = new float[3];
            bc1 = GetColorSum(bmpsrc1, region1);
            bc2 = GetColorSum(bmpsrc2, region2);
            GetBrightnessDiff[0] = System.Convert.ToSingle(bc1[0] - bc2[0]);
            GetBrightnessDiff[1] = System.Convert.ToSingle(bc1[1] - bc2[1]);
            GetBrightnessDiff[2] = System.Convert.ToSingle(bc1[2] - bc2[2]);

            return GetBrightnessDiff;
        }

        private static unsafe void CreateCircularMask(byte* pMask, double radius)
        {
            int r__b = 0;
            int r__e = 0;
            int r__s = 0;

            int x = 0;
            int y = 0;
            int nMaskDia = 0;
            int nMaskRad = 0;
            int nSqrRad = 0;

            double offset = 1.0;

            // generate mask[nMaskDia][nMaskDia]
            nMaskDia = (int)(radius + offset + 0.5) * 2 + 1;
            nMaskRad = nMaskDia / 2;
            nSqrRad = (int)(radius * radius) + 1;

            r__b = (-nMaskRad);
            r__e = ((nMaskRad));
            r__s = (1);
            // Every one of the nMaskDia squared cells is written, so pMask need not be cleared
            // first, but it must hold at least that many bytes.
            for (y = r__b; y <= r__e; y += r__s)
            {
                r__b = (-nMaskRad);
                r__e = ((nMaskRad));
                r__s = (1);
                for (x = r__b; x <= r__e; x += r__s)
                {
                    if ((y * y + x * x) <= nSqrRad)
                    {
                        // The index steps by nMaskDia along x, but the disc is symmetric in x and
                        // y, so this layout gives the same mask as a row-major one.
                        pMask[nMaskRad + y + (nMaskRad + x) * nMaskDia] = 1;
                    }
                    else
                    {
                        pMask[nMaskRad + y + (nMaskRad + x) * nMaskDia] = 0;
                    }
                }
            }
        }

        private static int ConvertInterpolationMode(System.Drawing.Drawing2D.InterpolationMode interpolationmode)
        {
            int ConvertInterpolationMode = 0;
            switch (interpolationmode)
            {
                case System.Drawing.Drawing2D.InterpolationMode.Bilinear:
                    ConvertInterpolationMode = 2;
                    break;
                case System.Drawing.Drawing2D.InterpolationMode.Bicubic:
                    ConvertInterpolationMode = 4;
                    break;
                case System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor:
                    ConvertInterpolationMode = 1;
                    break;
                case System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear:
                    ConvertInterpolationMode = 8;
                    break;
                case System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic:
                    ConvertInterpolationMode = 8;
                    break;
                // Any mode not listed, including Default, gets the same code as NearestNeighbor,
                // and both high-quality modes share 8.
                default:
                    ConvertInterpolationMode = 1;
                    break;
            }
            return ConvertInterpolationMode;
        }
    }
}
