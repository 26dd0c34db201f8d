using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>
    /// The total view of a panorama scan, stitched from its front and back fisheye pictures. The total view is a fisheye
    /// picture itself (PanoWidth x PanoHeight, its circle of radius PanoViewRadius spanning 90° round the view
    /// direction); the view direction turns by phi round the vertical axis (π: ahead, as the front camera looks; 0:
    /// back) and tilts by theta. Directions ahead are taken from the front picture, those behind from the back picture
    /// (mirrored), both equidistant fisheyes whose circle (centre, radius: SetGeo) spans 90° off their axis. A direction
    /// is (x right, y along the pipe ahead, z up).
    /// </summary>
    public class cPanoFX
    {
        private int m_cx1, m_cy1, m_r1, m_cx2, m_cy2, m_r2;
        private float[] m_lut;   // unturned view direction of each total view pixel (x, y, z)

        public int PanoWidth { get; }
        public int PanoHeight { get; }
        public float PanoViewRadius { get; }

        public cPanoFX(int width, int height)
        {
            PanoWidth = width;
            PanoHeight = height;
            PanoViewRadius = Math.Min(width, height) / 2f;
        }

        /// <summary>Centre and radius (px) of the front picture's circle, then of the back picture's.</summary>
        public void SetGeo(int cx1, int cy1, int r1, int cx2, int cy2, int r2)
        {
            m_cx1 = cx1; m_cy1 = cy1; m_r1 = Math.Max(1, r1);
            m_cx2 = cx2; m_cy2 = cy2; m_r2 = Math.Max(1, r2);
        }

        /// <summary>Computes the unturned view direction of every pixel of the total view.</summary>
        public void BuildLUT()
        {
            m_lut = new float[PanoWidth * PanoHeight * 3];
            for (int v = 0; v < PanoHeight; v++)
                for (int u = 0; u < PanoWidth; u++)
                {
                    Direction(u, PanoHeight - 1 - v, out double x, out double y, out double z);
                    int i = (v * PanoWidth + u) * 3;
                    m_lut[i] = (float)x; m_lut[i + 1] = (float)y; m_lut[i + 2] = (float)z;
                }
        }

        /// <summary>The unit direction of the total view point (x right, z up from its bottom left corner), unturned.</summary>
        private void Direction(double px, double pz, out double x, out double y, out double z)
        {
            double dx = px - PanoViewRadius, dz = pz - PanoViewRadius;
            double rho = Math.Sqrt(dx * dx + dz * dz);
            double off = rho / PanoViewRadius * Math.PI / 2;
            double s = rho > 0 ? Math.Sin(off) / rho : 0;
            x = dx * s;
            y = Math.Cos(off);
            z = dz * s;
        }

        /// <summary>Tilts by theta (round the x axis), then turns by phi - π round the vertical axis.</summary>
        private static void Turn(ref double x, ref double y, ref double z, double phi, double theta)
        {
            double ct = Math.Cos(theta), st = Math.Sin(theta);
            double y1 = y * ct - z * st, z1 = y * st + z * ct;
            double a = phi - Math.PI, ca = Math.Cos(a), sa = Math.Sin(a);
            double x2 = x * ca - y1 * sa, y2 = x * sa + y1 * ca;
            x = x2; y = y2; z = z1;
        }

        /// <summary>
        /// The direction of a total view point: in, x and z are its pixel coordinates (z up); out, (x, y, z) the
        /// direction seen there with the view turned by phi and theta.
        /// </summary>
        public void TransformPoint(ref float x, ref float y, ref float z, double phi, double theta)
        {
            Direction(x, z, out double dx, out double dy, out double dz);
            Turn(ref dx, ref dy, ref dz, phi, theta);
            x = (float)dx; y = (float)dy; z = (float)dz;
        }

        /// <summary>Draws the total view for the view direction (phi, theta) into dest from the front and back pictures.</summary>
        public void StitchFVBV(ref Bitmap dest, ref Bitmap front, ref Bitmap back, double phi, double theta)
        {
            if (m_lut == null) BuildLUT();
            byte[] fv = Pixels(front, out int fw, out int fh, out int fs);
            byte[] bv = Pixels(back, out int bw, out int bh, out int bs);
            var outPx = new byte[PanoWidth * PanoHeight * 3];
            for (int p = 0; p < PanoWidth * PanoHeight; p++)
            {
                double x = m_lut[p * 3], y = m_lut[p * 3 + 1], z = m_lut[p * 3 + 2];
                Turn(ref x, ref y, ref z, phi, theta);
                bool ahead = y >= 0;
                double off = Math.Acos(Math.Min(1, Math.Abs(y)));
                double az = Math.Atan2(z, ahead ? x : -x);
                double r = off / (Math.PI / 2) * (ahead ? m_r1 : m_r2);
                int sx = (int)Math.Round((ahead ? m_cx1 : m_cx2) + r * Math.Cos(az));
                int sy = (int)Math.Round((ahead ? m_cy1 : m_cy2) - r * Math.Sin(az));
                byte[] src = ahead ? fv : bv;
                int w = ahead ? fw : bw, h = ahead ? fh : bh, stride = ahead ? fs : bs;
                if (src == null || sx < 0 || sy < 0 || sx >= w || sy >= h) continue;
                Buffer.BlockCopy(src, sy * stride + sx * 3, outPx, p * 3, 3);
            }
            if (dest == null || dest.Width != PanoWidth || dest.Height != PanoHeight)
                dest = new Bitmap(PanoWidth, PanoHeight, PixelFormat.Format24bppRgb);
            BitmapData d = dest.LockBits(new Rectangle(0, 0, PanoWidth, PanoHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            for (int v = 0; v < PanoHeight; v++)
                Marshal.Copy(outPx, v * PanoWidth * 3, d.Scan0 + v * d.Stride, PanoWidth * 3);
            dest.UnlockBits(d);
        }

        /// <summary>The picture's pixels as 24 bit rows (null for no picture).</summary>
        private static byte[] Pixels(Bitmap bmp, out int width, out int height, out int stride)
        {
            width = height = stride = 0;
            if (bmp == null) return null;
            width = bmp.Width;
            height = bmp.Height;
            BitmapData d = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            stride = d.Stride;
            var px = new byte[stride * height];
            Marshal.Copy(d.Scan0, px, 0, px.Length);
            bmp.UnlockBits(d);
            return px;
        }
    }
}
