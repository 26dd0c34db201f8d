/*
 * Helpers for the ScanEx overview: one records where a side image was painted, and the rest
 * measure a pixel point array to size shapes and place labels.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
    public static class Extensions
    {
        public static void SetImageFilePositions(this SideImage imageFile, int posX, int rowPosYTopPx)
        {
            imageFile.PaintPosX = posX;
            imageFile.PaintPosY = rowPosYTopPx;
        }

        public static int MinX(this System.Drawing.Point[] points)
        {
            return points.Min(pnt => pnt.X);
        }
        public static int MinY(this System.Drawing.Point[] points)
        {
            return points.Min(pnt => pnt.Y);
        }
        public static int AverageX(this System.Drawing.Point[] points)
        {
            // The mean X is rounded up, so X values 1 and 2 give 2.
            return Convert.ToInt32(Math.Ceiling(points.Average(pnt => pnt.X)));
        }

        /// <summary>
        /// Max minus min, so a single point gives 0; an empty array throws in Min or Max.
        /// </summary>
        public static int Width(this System.Drawing.Point[] points)
        {
            return points.Max(pnt => pnt.X) - points.Min(pnt => pnt.X);
        }
        public static int Height(this System.Drawing.Point[] points)
        {
            return points.Max(pnt => pnt.Y) - points.Min(pnt => pnt.Y);
        }
    }
}
