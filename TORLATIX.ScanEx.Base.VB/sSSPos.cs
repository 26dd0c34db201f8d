using System;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>
    /// A position on the pipe wall of a scan: the distance along the pipe, the unfold coordinate round the wall
    /// (0 .. maxUnfoldMM, the circumference, starting at the clock hour startH) and the radius. The scan's header
    /// sets the three shared values (diameter, side scan height, STARTHOUR).
    /// </summary>
    public struct sSSPos
    {
        public static int maxRadiusMM = 1;
        public static int maxUnfoldMM = 1;
        public static float startH;

        public int DistMM;
        public int UnfoldMM;
        public int RadiusMM;

        public sSSPos(int distMM, float unfoldMM, int radiusMM)
        {
            DistMM = distMM;
            UnfoldMM = (int)Math.Round(unfoldMM);
            RadiusMM = radiusMM;
        }

        /// <summary>A position given in metres along the pipe and in clock hours round it.</summary>
        public sSSPos(float distM, float clockH, int radiusMM)
        {
            DistMM = (int)Math.Round(distM * 1000f);
            UnfoldMM = 0;
            RadiusMM = radiusMM;
            ClockH = clockH;
        }

        public void SetPos(int distMM, float unfoldMM, int radiusMM)
        {
            DistMM = distMM;
            UnfoldMM = (int)Math.Round(unfoldMM);
            RadiusMM = radiusMM;
        }

        public void ClampDist(int minDistMM, int maxDistMM)
        {
            if (DistMM < minDistMM) DistMM = minDistMM;
            if (DistMM > maxDistMM) DistMM = maxDistMM;
        }

        /// <summary>The wall's radius where the position has none of its own (-1).</summary>
        private float Radius => RadiusMM < 0 ? maxRadiusMM : RadiusMM;

        public double AngleDEG => modGlobal.ClockH2AngleDEG(ClockH);

        public double AngleRAD => modGlobal.ClockH2AngleRAD(ClockH);

        public float GetDegrees() => (float)AngleDEG;

        /// <summary>
        /// The position in space: x along the pipe, y to the right and z up from the axis (12 o'clock up, three o'clock
        /// right); set, it takes distance, radius and clock hour from the vector.
        /// </summary>
        public clsVec3 Vec3D
        {
            get
            {
                double a = AngleRAD;
                return new clsVec3(DistMM, (float)(Radius * Math.Sin(a)), (float)(Radius * Math.Cos(a)));
            }
            set
            {
                DistMM = (int)Math.Round(value.x);
                RadiusMM = (int)Math.Round(Math.Sqrt(value.y * value.y + value.z * value.z));
                double deg = Math.Atan2(value.y, value.z) * 180.0 / Math.PI;
                if (deg < 0) deg += 360.0;
                ClockH = (float)(deg / 30.0);
            }
        }

        /// <summary>The straight distance in space to the other position (mm).</summary>
        public double Length3DToPos(sSSPos other)
        {
            clsVec3 d = clsVec3.Subtract(other.Vec3D, Vec3D);
            return Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        /// <summary>The distance on the unrolled wall to the other position (mm), the shorter way round.</summary>
        public float Length2DToPos(sSSPos other)
        {
            double du = Math.Abs(other.UnfoldMM - UnfoldMM) % maxUnfoldMM;
            if (du > maxUnfoldMM / 2.0) du = maxUnfoldMM - du;
            double dd = other.DistMM - DistMM;
            return (float)Math.Sqrt(dd * dd + du * du);
        }

        /// <summary>The distance shown: from the end (maxDistMM less the distance) where maxDistMM is given, in m or ft.</summary>
        public string GetDistString(bool metric, int maxDistMM = 0)
        {
            double mm = maxDistMM > 0 ? maxDistMM - DistMM : DistMM;
            return metric ? (mm / 1000.0).ToString("0.00") + " m" : TORLATIX.Core.UCLib.mmToft(mm).ToString("0.00") + " ft";
        }

        /// <summary>The distance shown and the clock position (h:mm).</summary>
        public string GetString(bool metric, int maxDistMM = 0)
        {
            float h = ClockH % 12f;
            int hours = (int)h;
            int minutes = (int)Math.Round((h - hours) * 60f);
            if (minutes == 60) { hours++; minutes = 0; }
            if (hours == 0) hours = 12;
            return GetDistString(metric, maxDistMM) + " / " + hours + ":" + minutes.ToString("00");
        }

        /// <summary>The clock hour of the unfold coordinate: startH at 0, twelve hours round the circumference.</summary>
        public float ClockH
        {
            get => startH + UnfoldMM / (float)maxUnfoldMM * 12f;
            set
            {
                float h = (value - startH) % 12f;
                if (h < 0) h += 12f;
                UnfoldMM = (int)Math.Round(h / 12f * maxUnfoldMM);
            }
        }
    }
}
