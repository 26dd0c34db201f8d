/*
 * Resamples a front-view image into a flat side-scan bitmap through a table of source positions.
 * The constructor stores the geometry, polynomial and sampling settings and then calls Init. Init
 * fixes the output height, derives an overlap margin from the search settings and allocates one
 * RingSample per output pixel. CreateSideScanBitmapFromFrontView walks the output column by
 * column, reading the table in column-major order. It fills each 24-bit pixel either by copying
 * three bytes from one source offset or by blending four source offsets with the entry's bilinear
 * weights.
 */
using System;
using System.Drawing;

namespace TORLATIX.clsGammaCorrector
{
    public class cUnfolder
    {

        private const double RAD2DEG = 180 / Math.PI;
        private const double DEG2RAD = Math.PI / 180;

        private float _ViewRadiusX;
        private float _CenterX;
        private float _CenterY;
        private float _FactorRY;
        private int _StartAngle;
        private float _StartScanAngle;
        private double _SamplesPerMM;

        private float _PolyX3;
        private float _PolyX2;
        private float _PolyX;
        private float _PolyC;

        private float _DiameterMM;
        private float _CameraHeightMM;
        private int _UnfoldDir;

        private int _SampleWidth;
        private int _SampleHeight;
        private int _SampleSize;

        private bool _SampleBilinear;

        private int _Overlap;
        private int _SearchWidth;
        private int _SearchSteps;
        private int _SearchDist;
        private int _TopWidth;

        /// <summary>
        /// Indexed column-major: entry x * height + row holds the source byte offsets and weights
        /// for output pixel (x, row); Init sizes it to _SampleSize.
        /// </summary>
        private RingSample[] _Ring;

        /// <summary>
        /// The SampleHeight argument is not stored; Init assigns the output height itself.
        /// </summary>
        public cUnfolder(float ViewRadiusX,
            float CenterX,
            float CenterY,
            float FactorRY,
            float DiameterMM,
            float CameraHeightMM,
            int StartAngle,
            float StartScanAngle,
            float PolyX3, float PolyX2, float PolyX, float PolyC,
            int SampleWidth, int SampleHeight, int UnfoldDir, bool SampleBilinear)
            
        {
            _ViewRadiusX = ViewRadiusX;
            _CenterX = CenterX;
            _CenterY = CenterY;
            _FactorRY = FactorRY;
            _DiameterMM = DiameterMM;
            _CameraHeightMM = CameraHeightMM;
            _StartAngle = StartAngle;
            _StartScanAngle = StartScanAngle;
            _PolyX3 = PolyX3;
            _PolyX2 = PolyX2;
            _PolyX = PolyX;
            _PolyC = PolyC;
            _SampleWidth = SampleWidth;
            _UnfoldDir = UnfoldDir;
            _SampleBilinear = SampleBilinear;
            
            // Must come after _SampleWidth is assigned, because Init sizes the table from it.
            Init();

        }

        /// <summary>
        /// Calling it again recomputes the search-derived sizes from the fixed constants and
        /// allocates a fresh table, discarding the old entries.
        /// </summary>
        public void Init()
        {
            // calulate some variables
            _SamplesPerMM = ((double)_SampleHeight / _DiameterMM / Math.PI);
            // Fixes the output height at 3000 rows, which sets both the bitmap height and the
            // number of table entries per column.
            _SampleHeight = 3000;
            // search parameters for optimum circle center
            _SearchSteps = 3;                 // number of search steps, 0 disables search
            _TopWidth = 20;                 // part of top rings that is optimized
            // calculate values from search settings
            _SearchDist = (1 << _SearchSteps) - 1;             // number of search steps in each direction, 2^_SearchSteps-1
            _SearchWidth = _TopWidth + 2 * _SearchDist;      // the total width that has to be sampled before optimization
            // Half the search width, 34 >> 1 = 17 columns, added on each side of the sample width.
            _Overlap = (_SearchWidth) >> 1;                 // horizontal samples depend on surrounding pixels
            // calc sample size and allocate memory for it
            _SampleSize = (_SampleWidth + 2 * _Overlap) * _SampleHeight;                  // the number of samples that has to be stored
            _Ring = new RingSample[_SampleSize];      // allocate the memory
            SetRGBSampleLookupTables();
           
        }

        public void SetRGBSampleLookupTables()
        {

        }

        public unsafe Bitmap CreateSideScanBitmapFromFrontView(ref Bitmap oBmpFV)
        {
            // Matches the table's column count, e.g. 360 + 34 = 394 columns.
            int dstwidth = (_SampleWidth + (_Overlap << 1));  // search distance with overlap on each side

            int dstheight = (_SampleHeight);

            // prepare output bitmap
            Bitmap outputBitmap = new Bitmap(dstwidth, dstheight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // get locking data
            System.Drawing.Rectangle rect = new Rectangle(0, 0, outputBitmap.Width, outputBitmap.Height);
            // Both bitmaps stay locked until the end of the method; the source is locked in its
            // own pixel format, while the reads below take three consecutive bytes at each offset.
            System.Drawing.Imaging.BitmapData bitmapData1 = outputBitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, outputBitmap.PixelFormat);
            System.Drawing.Imaging.BitmapData bitmapData2 = oBmpFV.LockBits(new Rectangle(0, 0, oBmpFV.Width, oBmpFV.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, oBmpFV.PixelFormat);

            // ptr to main image data
            int i, x, yofs, dstptr, dststep;
            int dststepy = 1;
            byte* dst;
            byte* src;
            byte* imgPtrSrc = (byte*)bitmapData2.Scan0;
            byte* imgPtrDst = (byte*)bitmapData1.Scan0;

            // init destination
            dstptr = 0;
            // Each output column uses dstheight consecutive table entries, so dstptr jumps one
            // full column per x.
            dststep = dstheight;

            // sample the desired parts
            switch (_UnfoldDir)
            {
                // simple sampling
                default:
                    if (_SampleBilinear)
                    {
                        // imgPtrDst moves three bytes right per column; src then walks down that
                        // column one Stride per row while yofs steps one entry.
                        for (x = 0; x < dstwidth; ++x, dstptr += dststep, imgPtrDst += 3)
                        {
                            src = imgPtrDst;       // save row ptr
                            yofs = dstptr;
                            float val1, val2, val3, val4, valsum, rsum, gsum, bsum, w0, w1, w2, w3;
                            byte* ptrrgb0, ptrrgb1, ptrrgb2, ptrrgb3;
                            for (i = 0; i < _SampleHeight; ++i, src += bitmapData1.Stride, yofs += dststepy)
                            {
                                // The four weights scale the neighbouring source pixels whose byte
                                // offsets from the source Scan0 are read next.
                                w0 = _Ring[yofs].wUL;
                                w1 = _Ring[yofs].wUR;
                                w2 = _Ring[yofs].wLL;
                                w3 = _Ring[yofs].wLR;
                                ptrrgb0 = imgPtrSrc + _Ring[yofs].pUL;
                                ptrrgb1 = imgPtrSrc + _Ring[yofs].pUR;
                                ptrrgb2 = imgPtrSrc + _Ring[yofs].pLL;
                                ptrrgb3 = imgPtrSrc + _Ring[yofs].pLR;
                                // first component
                                val1 = *(ptrrgb0++);
                                val2 = *(ptrrgb1++);
                                val3 = *(ptrrgb2++);
                                val4 = *(ptrrgb3++);
                                // Weighted sum of one channel, truncated to a byte by the cast;
                                // e.g. values 100, 200, 100, 200 with weights of 0.25 each give
                                // 150.
                                rsum = (val1 * w0) + (val2 * w1) + (val3 * w2) + (val4 * w3);
                                *src = (byte)rsum;
                                // second component
                                val1 = *(ptrrgb0++);
                                val2 = *(ptrrgb1++);
                                val3 = *(ptrrgb2++);
                                val4 = *(ptrrgb3++);
                                gsum = (val1 * w0) + (val2 * w1) + (val3 * w2) + (val4 * w3);
                                *(src + 1) = (byte)gsum;
                                // third component
                                val1 = *(ptrrgb0++);
                                val2 = *(ptrrgb1++);
                                val3 = *(ptrrgb2++);
                                val4 = *(ptrrgb3++);
                                bsum = (val1 * w0) + (val2 * w1) + (val3 * w2) + (val4 * w3);
                                *(src + 2) = (byte)bsum;
                            }
                        }
                    }
                    else
                    {
                        for (x = 0; x < dstwidth; ++x, dstptr += dststep, imgPtrDst += 3)
                        {
                            src = imgPtrDst;       // save row ptr
                            yofs = dstptr;
                            for (i = 0; i < _SampleHeight; ++i, src += bitmapData1.Stride, yofs += dststepy)
                            {
                                // Nearest sampling copies the three bytes at pPos into the output
                                // pixel unchanged.
                                dst = imgPtrSrc + _Ring[yofs].pPos;
                                *src = *(dst++);       // assign value
                                *(src + 1) = *(dst++);
                                *(src + 2) = *(dst++);
                            }
                        }
                    }
                    break;




            }

            // dealloc data
            oBmpFV.UnlockBits(bitmapData2);
            // The caller receives the new, unlocked bitmap; oBmpFV is unlocked again and not
            // reassigned.
            outputBitmap.UnlockBits(bitmapData1);

            return outputBitmap;
        }

        /// <summary>
        /// One table entry per output pixel: pPos is read for nearest sampling, and the four offset
        /// and weight pairs are read for bilinear blending.
        /// </summary>
        public struct RingSample
        {
            public int MaxPos;
            public int Pos;
            // fixed-point pixel positions for source and destination ptr positions
            public int pPos;    // normal position
            public int pUL, pUR, pLL, pLR;
            // interpolation weights
            public float wUL, wUR, wLL, wLR;
        }
    }
}
