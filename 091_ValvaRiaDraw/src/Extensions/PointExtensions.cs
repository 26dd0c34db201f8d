/*
 * Rotate applies Matrix.RotateAt to an identity matrix, turning the point by angle degrees around
 * rotationCenter. Scale multiplies both coordinates about the origin; for example, (2, 3) scaled
 * by 2 gives (4, 6).
 */
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Extensions
{
    public static class PointExtensions
    {
        public static Point Rotate(this Point point, double angle, Point rotationCenter)
        {
            Matrix m = new Matrix(1, 0, 0, 1, 0, 0);
            m.RotateAt(angle, rotationCenter.X, rotationCenter.Y);
            Point p = point * m;
            return p;
        }

        public static Point Scale(this Point point, double scale)
        {
            return new Point(point.X * scale, point.Y * scale);
        }
    }
}
