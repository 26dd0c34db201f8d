using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;

namespace TORLATIX.Tech
{
    /// <summary>
    /// The bitmap the scan analysis works on (ScanEx base, AlnoLor, the OSD renderer's grabs): Core's bitmap with the
    /// image analysis the scan explorer runs on it: a histogram per colour channel, binarisation by a threshold and
    /// the contours (chain codes) of the regions of one value.
    /// </summary>
    public class clsBMP : TORLATIX.Core.clsBMP
    {
        private static readonly int[] DX = { 1, 1, 0, -1, -1, -1, 0, 1 };   // Freeman directions 0..7: E, NE, N, NW, W, SW, S, SE
        private static readonly int[] DY = { 0, -1, -1, -1, 0, 1, 1, 1 };

        public clsBMP(int width, int height) : base(width, height) { }
        public clsBMP(int width, int height, PixelFormat format) : base(width, height, format) { }
        public clsBMP(string fileName) : base(fileName) { }
        public clsBMP(TORLATIX.Core.clsBMP source, Rectangle part) : base(source, part) { }

        /// <summary>A copy of another image.</summary>
        public clsBMP(TORLATIX.Core.clsBMP source) : base(source, source.Rect) { }

        /// <summary>Wraps that bitmap (no copy).</summary>
        public clsBMP(Bitmap bmp) : base(bmp) { }

        /// <summary>A copy of an image.</summary>
        public clsBMP(Image image) : base(image) { }

        /// <summary>The pixels as 32 bpp ARGB values, row by row.</summary>
        private int[] ReadPixels()
        {
            using (Bitmap b = bitmap.Clone(Rect, PixelFormat.Format32bppArgb))
            {
                BitmapData d = b.LockBits(Rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] px = new int[width * height];
                for (int y = 0; y < height; y++)
                    Marshal.Copy(d.Scan0 + y * d.Stride, px, y * width, width);
                b.UnlockBits(d);
                return px;
            }
        }

        /// <summary>
        /// The share of the pixels (0..1) of each value 0..255, per channel: [0, v] red, [1, v] green, [2, v] blue.
        /// </summary>
        public float[,] histogramm
        {
            get
            {
                float[,] h = new float[3, 256];
                int[] px = ReadPixels();
                foreach (int p in px)
                {
                    h[0, (p >> 16) & 0xFF]++;
                    h[1, (p >> 8) & 0xFF]++;
                    h[2, p & 0xFF]++;
                }
                for (int c = 0; c < 3; c++)
                    for (int v = 0; v < 256; v++)
                        h[c, v] /= px.Length;
                return h;
            }
        }

        /// <summary>
        /// Makes the image black and white: the dark pixels (red value up to the threshold, the lowest histogram bins)
        /// become white (255), the others black (0).
        /// </summary>
        public void BinarizeFilter(int threshold)
        {
            int[] px = ReadPixels();
            for (int i = 0; i < px.Length; i++)
                px[i] = ((px[i] >> 16) & 0xFF) <= threshold ? unchecked((int)0xFFFFFFFF) : unchecked((int)0xFF000000);
            Bitmap b = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData d = b.LockBits(Rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
                Marshal.Copy(px, y * width, d.Scan0 + y * d.Stride, width);
            b.UnlockBits(d);
            bitmap.Dispose();
            bitmap = b;
        }


        /// <summary>
        /// The regions (8-connected) whose pixels have the red value objectValue, each with its outer contour as
        /// Freeman chain code (digits 0..7 from its top left pixel), perimeter, area and bounding box; the other
        /// pixels (backgroundValue after BinarizeFilter) separate them. A list of sChaincode.
        /// </summary>
        public ArrayList GetChaincode(int objectValue, int backgroundValue)
        {
            int w = width, h = height;
            int[] px = ReadPixels();
            int[] label = new int[w * h];
            ArrayList result = new ArrayList();
            int next = 0;
            Queue<int> queue = new Queue<int>();
            for (int i = 0; i < px.Length; i++)
            {
                if (label[i] != 0 || ((px[i] >> 16) & 0xFF) != objectValue) continue;
                next++;
                int area = 0, minX = w, minY = h, maxX = -1, maxY = -1;
                label[i] = next;
                queue.Enqueue(i);
                while (queue.Count > 0)
                {
                    int j = queue.Dequeue();
                    int x = j % w, y = j / w;
                    area++;
                    minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                    minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
                    for (int k = 0; k < 8; k++)
                    {
                        int nx = x + DX[k], ny = y + DY[k];
                        if (nx < 0 || ny < 0 || nx >= w || ny >= h) continue;
                        int n = ny * w + nx;
                        if (label[n] == 0 && ((px[n] >> 16) & 0xFF) == objectValue)
                        {
                            label[n] = next;
                            queue.Enqueue(n);
                        }
                    }
                }
                sChaincode c = new sChaincode();
                c.start = new Point(i % w, i / w);      // the first pixel in raster order lies on the contour
                c.area = area;
                c.region = new Rectangle(minX, minY, maxX - minX + 1, maxY - minY + 1);
                c.code = TraceContour(label, w, h, c.start, next, out c.perimeter);
                result.Add(c);
            }
            return result;
        }

        /// <summary>Follows the outer contour clockwise (Moore neighbours) until it would repeat its first step.</summary>
        private static string TraceContour(int[] label, int w, int h, Point start, int id, out double perimeter)
        {
            StringBuilder code = new StringBuilder();
            int even = 0, odd = 0;
            int dir = 7, x = start.X, y = start.Y, first = -1;
            while (true)
            {
                int d = (dir % 2 == 0) ? (dir + 7) % 8 : (dir + 6) % 8;
                int found = -1;
                for (int k = 0; k < 8; k++)
                {
                    int nd = (d + k) % 8, nx = x + DX[nd], ny = y + DY[nd];
                    if (nx >= 0 && ny >= 0 && nx < w && ny < h && label[ny * w + nx] == id) { found = nd; break; }
                }
                if (found < 0) break;                                   // a single pixel
                if (x == start.X && y == start.Y && found == first) break;
                if (first < 0) first = found;
                code.Append((char)('0' + found));
                if (found % 2 == 0) even++; else odd++;
                dir = found;
                x += DX[found];
                y += DY[found];
            }
            perimeter = even + odd * Math.Sqrt(2);
            return code.ToString();
        }

        /// <summary>
        /// The pipe wall round a position (distMM along the pipe, angleDEG round it) unrolled from this fisheye front
        /// view taken at fvDistMM: an image of the rectangle's size, one pixel a millimetre of wall (along the pipe in
        /// unfoldDir's direction, round the wall upwards). Each wall point is seen from the camera (camHeightMM above
        /// the pipe bottom, looking along the axis); its angle off the axis (radians) gives its distance from the
        /// picture's centre by the lens polynomial x3·a³ + x2·a² + x·a + c, its direction round the axis (turned by
        /// startScanAngleDEG) the direction from the centre (vertical scale factorRY). Points outside viewRadiusX or
        /// behind the camera stay black.
        /// </summary>
        public Image UnfoldFromFishEye(int distMM, double angleDEG, int fvDistMM, RectangleF rc, double viewRadiusX, float centerX, float centerY,
            float factorRY, double diameterMM, double camHeightMM, double startScanAngleDEG, double x3, double x2, double x, double c,
            int unfoldDir, bool bilinear)
        {
            int w = Math.Max(1, (int)Math.Round(rc.Width)), h = Math.Max(1, (int)Math.Round(rc.Height));
            double r = diameterMM / 2, camZ = camHeightMM - r;
            int[] src = ReadPixels();
            int sw = width, sh = height;
            var dst = new int[w * h];
            int dir = unfoldDir < 0 ? -1 : 1;
            for (int j = 0; j < h; j++)
                for (int i = 0; i < w; i++)
                {
                    double axial = distMM + dir * (i - w / 2.0) - fvDistMM;
                    double ang = (angleDEG + (h / 2.0 - j) / (Math.PI * diameterMM) * 360.0 + startScanAngleDEG) * Math.PI / 180.0;
                    double vx = r * Math.Sin(ang), vz = r * Math.Cos(ang) - camZ;
                    double off = Math.Atan2(Math.Sqrt(vx * vx + vz * vz), axial);
                    double rad = ((x3 * off + x2) * off + x) * off + c;
                    if (axial <= 0 || rad > viewRadiusX) continue;
                    double az = Math.Atan2(vz, vx);
                    double sx = centerX + rad * Math.Cos(az), sy = centerY - rad * Math.Sin(az) * factorRY;
                    dst[j * w + i] = bilinear ? Bilinear(src, sw, sh, sx, sy) : Nearest(src, sw, sh, sx, sy);
                }
            var b = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < h; y++)
                Marshal.Copy(dst, y * w, d.Scan0 + y * d.Stride, w);
            b.UnlockBits(d);
            return b;
        }

        private static int Nearest(int[] px, int w, int h, double x, double y)
        {
            int ix = (int)Math.Round(x), iy = (int)Math.Round(y);
            return ix < 0 || iy < 0 || ix >= w || iy >= h ? unchecked((int)0xFF000000) : px[iy * w + ix];
        }

        private static int Bilinear(int[] px, int w, int h, double x, double y)
        {
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            if (x0 < 0 || y0 < 0 || x0 + 1 >= w || y0 + 1 >= h) return Nearest(px, w, h, x, y);
            double fx = x - x0, fy = y - y0;
            int p00 = px[y0 * w + x0], p10 = px[y0 * w + x0 + 1], p01 = px[(y0 + 1) * w + x0], p11 = px[(y0 + 1) * w + x0 + 1];
            int result = unchecked((int)0xFF000000);
            for (int shift = 0; shift <= 16; shift += 8)
            {
                double v = ((p00 >> shift) & 0xFF) * (1 - fx) * (1 - fy) + ((p10 >> shift) & 0xFF) * fx * (1 - fy)
                         + ((p01 >> shift) & 0xFF) * (1 - fx) * fy + ((p11 >> shift) & 0xFF) * fx * fy;
                result |= ((int)Math.Round(v) & 0xFF) << shift;
            }
            return result;
        }
    }
}
