// Stand-in for TatukGIS NDK's layers and shapes (the GIS engine is not rebuilt): a vector layer keeps the
// coordinate system it is given, a shape keeps the WKT text it was made from and the attribute fields set on it
// and gives them back; a shape is reprojected by ProjNET (Reprojection.cs).
using System.Linq;
using System.Text.RegularExpressions;

namespace TatukGIS.NDK
{
    public partial class TGIS_LayerVector : System.IDisposable
    {
        public void Dispose() { }

        public TGIS_CSCoordinateSystem CS { get; set; } = TGIS_CSFactory.ByEPSG(0);

        public void SetCSByEPSG(int epsg) => CS = TGIS_CSFactory.ByEPSG(epsg);

        public void SetCSByWKT(string wkt) => CS = TGIS_CSFactory.ByWKT(wkt);
    }

    public partial class TGIS_Shape
    {
        private string _wkt;

        private readonly System.Collections.Generic.Dictionary<string, object> _fields =
            new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);

        internal TGIS_Shape(string wkt) { _wkt = wkt; }

        public string ExportToWKT() => _wkt;

        /// <summary>The shape's centre: a polygon's area centroid (its outer ring), else the mean of its points.</summary>
        public TGIS_Point Centroid()
        {
            var points = Points();
            if (points.Count == 0)
                return new TGIS_Point(0, 0);
            if (_wkt.TrimStart().StartsWith("POLYGON", System.StringComparison.OrdinalIgnoreCase))
            {
                var ring = points.TakeWhile((p, i) => i == 0 || p.X != points[0].X || p.Y != points[0].Y).ToList();
                double a = 0, cx = 0, cy = 0;
                for (int i = 0; i < ring.Count; i++)
                {
                    var p = ring[i];
                    var q = ring[(i + 1) % ring.Count];
                    double cross = p.X * q.Y - q.X * p.Y;
                    a += cross; cx += (p.X + q.X) * cross; cy += (p.Y + q.Y) * cross;
                }
                if (a != 0)
                    return new TGIS_Point(cx / (3 * a), cy / (3 * a));
            }
            return new TGIS_Point(points.Average(p => p.X), points.Average(p => p.Y));
        }

        /// <summary>Whether the shape has no geometry (an "EMPTY" WKT).</summary>
        public bool IsEmpty => _wkt == null || _wkt.IndexOf("EMPTY", System.StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>The attribute fields the code sets on the shape and reads back (null where none is set).</summary>
        public void SetField(string name, object value) => _fields[name] = value;

        public object GetField(string name) => _fields.TryGetValue(name, out var value) ? value : null;

        public object GetFieldEx(string name) => GetField(name);
    }

    public static partial class TGIS_Utils
    {
        private static readonly Regex Geometry = new Regex(@"^\s*(POINT|LINESTRING|POLYGON|MULTIPOINT|MULTILINESTRING|MULTIPOLYGON|GEOMETRYCOLLECTION)\b.*\(.*\)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>The shape of a WKT text, or null when the text names no geometry.</summary>
        public static TGIS_Shape GisCreateShapeFromWKT(string wkt) => wkt != null && Geometry.IsMatch(wkt) ? new TGIS_Shape(wkt.Trim()) : null;
    }

    public static partial class TGIS_GeometryFactory
    {
        /// <summary>The shape in the new coordinate system (unchanged where either system is not known).</summary>
        public static TGIS_Shape GisCreateReprojectedShape(TGIS_Shape shape, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS) =>
            shape == null ? null : new TGIS_Shape(Reprojection.Reproject(shape.ExportToWKT(), oldCS, newCS));
    }
}
