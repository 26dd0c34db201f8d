using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>Shared helpers of the scan explorer: clock hours and angles, graphic names, pen styles, header dates.</summary>
    public static class modGlobal
    {
        /// <summary>Clock hours to degrees: 12 o'clock is 0, three o'clock 90.</summary>
        public static double ClockH2AngleDEG(double clockH) => (clockH % 12.0) * 30.0;

        public static double ClockH2Deg(float clockH) => ClockH2AngleDEG(clockH);

        public static double ClockH2AngleRAD(double clockH) => ClockH2AngleDEG(clockH) * Math.PI / 180.0;

        /// <summary>The name a graphic's type is written under in the graphics file.</summary>
        public static string GraphicTool2String(enmGraphicTool tool) => tool.ToString();

        /// <summary>The type of a graphic read from the graphics file (None for an unknown name).</summary>
        public static enmGraphicTool String2GraphicTool(string name)
        {
            return Enum.TryParse(name?.Trim(), true, out enmGraphicTool tool) ? tool : enmGraphicTool.None;
        }

        /// <summary>A dash style from its name, as written ("DashDot") or as the pen dialog lists it ("Dash Dot").</summary>
        public static DashStyle String2DashStyle(string name)
        {
            return Enum.TryParse((name ?? "").Replace(" ", ""), true, out DashStyle style) ? style : DashStyle.Solid;
        }

        /// <summary>Widens the box min..max (X distance, Y unfold) to hold the position.</summary>
        public static void SetMinMaxPoint(sSSPos p, ref Point min, ref Point max)
        {
            if (p.DistMM < min.X) min.X = p.DistMM;
            if (p.DistMM > max.X) max.X = p.DistMM;
            if (p.UnfoldMM < min.Y) min.Y = p.UnfoldMM;
            if (p.UnfoldMM > max.Y) max.Y = p.UnfoldMM;
        }

        /// <summary>Widens the box min..max to hold the point.</summary>
        public static void SetMinMaxPoint(Point p, ref Point min, ref Point max)
        {
            if (p.X < min.X) min.X = p.X;
            if (p.X > max.X) max.X = p.X;
            if (p.Y < min.Y) min.Y = p.Y;
            if (p.Y > max.Y) max.Y = p.Y;
        }

        /// <summary>Widens the box min..max to hold the rectangle.</summary>
        public static void SetMinMaxPoint(Rectangle r, ref Point min, ref Point max)
        {
            SetMinMaxPoint(r.Location, ref min, ref max);
            SetMinMaxPoint(new Point(r.Right, r.Bottom), ref min, ref max);
        }

        /// <summary>A header's date (day/month/year) and time (hours:minutes:seconds) as one date; the minimum date if they don't parse.</summary>
        public static DateTime StringsToDateTime(string[] date, string[] time)
        {
            try
            {
                return new DateTime(int.Parse(date[2]), int.Parse(date[1]), int.Parse(date[0]), int.Parse(time[0]), int.Parse(time[1]), int.Parse(time[2]));
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        public static void FileCopy(string source, string destination, bool overwrite)
        {
            File.Copy(source, destination, overwrite);
        }
    }
}
