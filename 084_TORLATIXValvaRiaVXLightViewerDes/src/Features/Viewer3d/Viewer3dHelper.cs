/*
 * Turns WKT geometry text into a list of Point3D and computes a centre point for such a list.
 * Parse strips the type keyword and the outer parentheses, then reads comma-separated coordinate
 * tuples. GetCentroid uses the area-weighted polygon formula in the XY plane, with simpler rules
 * for lists of up to two points.
 */
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
	internal class Viewer3dHelper
    {
        public enum WKTType
        {
            UNKNOWN,
            POINT,
            LINESTRING,
            POLYGON
        }

        /// <summary>
        /// Metoda vytvori zoznam souradnic ze zadaneho WKT.
        /// </summary>
        /// <param name="wkt"> Retazec WKT. </param>
        /// <returns> Zoznam souradnic. </returns>
        public static List<Point3D> Parse(string wkt)
        {
            List<Point3D> points = new List<Point3D>();

            if (String.IsNullOrEmpty(wkt))
            {
                return points;
            }

            // The text must contain '('; otherwise index is -1 and Substring throws
            // ArgumentOutOfRangeException.
            int index = wkt.IndexOf('(');

            string typeWKT = wkt.Substring(0, index).TrimEnd(new char[] { });

            // Only the first word is kept, so "POINT Z" becomes "POINT".
            string type = typeWKT.Contains(" ") ? typeWKT.Substring(0, typeWKT.IndexOf(' ')) : typeWKT;

            string coordinates = wkt.Substring(index);

            WKTType geoT;
            // Matching ignores case; an unrecognised type such as MULTIPOINT leaves geoT as
            // UNKNOWN and is handled like POINT and LINESTRING.
            Enum.TryParse<WKTType>(type, true, out geoT);

            int offset = geoT == WKTType.POLYGON ? 2 : 1;

            // Polygons drop two characters at each end and other types drop one, so "POLYGON ((0
            // 0, 4 0, 4 4))" yields "0 0, 4 0, 4 4".
            string[] coordinatesArray = coordinates.Substring(offset, coordinates.Length - 2 * offset).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string coordinate in coordinatesArray)
            {
                string[] c = coordinate.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                // Missing or unparsable ordinates become 0, so 2D input gets Z = 0; the invariant
                // culture makes '.' the decimal separator.
                double x = c.Length >= 1 && double.TryParse(c[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var X) ? X : 0;
                double y = c.Length >= 2 && double.TryParse(c[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var Y) ? Y : 0;
                double z = c.Length >= 3 && double.TryParse(c[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var Z) ? Z : 0;

                points.Add(new Point3D(x, y, z));
            }

            return points;
        }



        /// <summary>
        /// Metoda vrati stred zadaneho obrazca.
        /// </summary>
        /// <param name="points"> Zoznam souradnic. </param>
        /// <returns> Stred zadaneho obrazca. </returns>
        public static Point3D GetCentroid(List<Point3D> points)
        {
            // The sums use decimal; cx collects twice the signed area, while cy and cz collect the
            // x and y moments.
            decimal cx = 0, cy = 0, cz = 0;

            if (points.Count == 0)
            {
                return null;
            }

            if (points.Count == 1)
            {
                return points.First();
            }

            if (points.Count == 2)
            {
                return new Point3D((points[0].X + points[1].X) / 2, (points[0].Y + points[1].Y) / 2, (points[0].Z + points[1].Z) / 2);
            }

            // j trails i and starts at the last point, so every edge is visited once, including
            // the closing edge.
            for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
            {
                var p1 = points[i];
                var p2 = points[j];
                var x1 = (decimal)p1.X;
                var y1 = (decimal)p1.Y;
                var x2 = (decimal)p2.X;
                var y2 = (decimal)p2.Y;

                decimal a = x1 * y2 - x2 * y1;

                cx += a;
                cy += (x1 + x2) * a;
                cz += (y1 + y2) * a;
            }

            // Collinear or degenerate points give near-zero area, so the first point is returned
            // instead of dividing by zero.
            if (Math.Abs(cx) < 0.0000001m)
            {
                return points[0];
            }

            cx *= 3;

            // Example: the square (0,0),(4,0),(4,4),(0,4) gives an area sum of -32 and moments of
            // -192 and -192. Times 3 gives -96, so the centroid is (2,2), and Z comes from the
            // first point.
            return new Point3D((double)(cy / cx), (double)(cz / cx), points.First().Z);
        }
	}
}
