using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TORLATIX.Data
{
    /// <summary>
    /// The geometry columns (OBJ_Shape_WKT and the like) hold well-known text: points, lines and
    /// polygons with optional Z and M. This class writes and reads that text.
    /// </summary>
    public static partial class ShapeWKTHelper
    {
        public enum GeomType
        {
            POINT, POINTZ, POINTZM, LINESTRING, LINESTRINGZ, LINESTRINGZM, POLYGON, POLYGONZ, MULTIPOINT, MULTIPOINTZ
        }

        /// <summary>One vertex; Z and M are optional.</summary>
        public class WktPoint
        {
            public decimal? X { get; set; }
            public decimal? Y { get; set; }
            public decimal? Z { get; set; }
            public decimal? M { get; set; }
        }

        private static readonly Regex s_number = new Regex(@"[-+]?(\d+(\.\d*)?|\.\d+)([eE][-+]?\d+)?", RegexOptions.Compiled);

        private static decimal? ToDecimal(object value)
        {
            if (value == null || value is DBNull) return null;
            string text = value as string;
            if (text != null)
            {
                decimal parsed;
                return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : (decimal?)null;
            }
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        private static string Format(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static string Coordinates(WktPoint p, bool withZ, bool withM)
        {
            var parts = new List<string> { Format(p.X ?? 0), Format(p.Y ?? 0) };
            if (withZ) parts.Add(Format(p.Z ?? 0));
            if (withM) parts.Add(Format(p.M ?? 0));
            return string.Join(" ", parts);
        }

        /// <summary>
        /// "POINT (x y)", or "POINT Z (x y z)" when a Z is given; with an SRID and <paramref name="writeSrid"/>
        /// the text starts with "SRID=n;". Null when x or y is missing.
        /// </summary>
        public static string ToWKTPoint(object x, object y, object z = null, object srid = null, bool writeSrid = true)
        {
            decimal? px = ToDecimal(x), py = ToDecimal(y), pz = ToDecimal(z);
            if (!px.HasValue || !py.HasValue) return null;
            var point = new WktPoint { X = px, Y = py, Z = pz };
            string wkt = pz.HasValue ? "POINT Z (" + Coordinates(point, true, false) + ")" : "POINT (" + Coordinates(point, false, false) + ")";
            string sridText = srid == null ? null : Convert.ToString(srid, CultureInfo.InvariantCulture);
            if (writeSrid && !string.IsNullOrWhiteSpace(sridText) && sridText != "0") wkt = "SRID=" + sridText.Trim() + ";" + wkt;
            return wkt;
        }

        /// <summary>The vertices of any well-known text, in order; the number of values per vertex follows the Z and M markers.</summary>
        public static List<WktPoint> GetPoints(string wkt)
        {
            var result = new List<WktPoint>();
            if (string.IsNullOrWhiteSpace(wkt)) return result;
            string body = wkt.Contains(";") ? wkt.Substring(wkt.IndexOf(';') + 1) : wkt;
            int open = body.IndexOf('(');
            if (open < 0) return result;
            string head = body.Substring(0, open).Trim().ToUpperInvariant();
            bool hasZ = head.EndsWith("Z") || head.EndsWith("ZM");
            bool hasM = head.EndsWith("ZM") || head.EndsWith(" M");
            foreach (string vertex in body.Substring(open).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var numbers = s_number.Matches(vertex).Cast<Match>().Select(m => decimal.Parse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture)).ToList();
                if (numbers.Count < 2) continue;
                var point = new WktPoint { X = numbers[0], Y = numbers[1] };
                // Without markers, a third value is Z (the form older files wrote)
                if (numbers.Count > 2 && (hasZ || !hasM)) point.Z = numbers[2];
                if (numbers.Count > 3 || (numbers.Count == 3 && hasM && !hasZ)) point.M = numbers[numbers.Count - 1];
                result.Add(point);
            }
            return result;
        }

        private static decimal? Coordinate(string wkt, Func<WktPoint, decimal?> select)
        {
            WktPoint first = GetPoints(wkt).FirstOrDefault();
            return first == null ? null : select(first);
        }

        public static decimal? GetX(string wkt) { return Coordinate(wkt, p => p.X); }
        public static decimal? GetY(string wkt) { return Coordinate(wkt, p => p.Y); }
        public static decimal? GetZ(string wkt) { return Coordinate(wkt, p => p.Z); }

        /// <summary>X, Y and Z of the first vertex; all null when the text holds none.</summary>
        public static decimal?[] FromWKTPoint(string wkt)
        {
            WktPoint first = GetPoints(wkt).FirstOrDefault();
            return first == null ? new decimal?[3] : new[] { first.X, first.Y, first.Z };
        }

        /// <summary>The vertices of a line, rounded as <paramref name="format"/> (for example "F3") says.</summary>
        public static IEnumerable<WktPoint> FromWktLineToPointWkt(this string wkt, string format = null)
        {
            int places = 0;
            bool round = !string.IsNullOrEmpty(format) && format.Length > 1 && int.TryParse(format.Substring(1), out places);
            Func<decimal?, decimal?> r = v => round && v.HasValue ? Math.Round(v.Value, places) : v;
            return GetPoints(wkt).Select(p => new WktPoint { X = r(p.X), Y = r(p.Y), Z = r(p.Z), M = r(p.M) }).ToList();
        }

        /// <summary>A line or point set of the given type, e.g. "LINESTRING ZM (x y z m, ...)".</summary>
        public static string ToMultiPoint(string geometryType, IEnumerable<WktPoint> points)
        {
            string type = geometryType.Trim().ToUpperInvariant();
            bool withM = type.EndsWith("ZM") || type.EndsWith(" M");
            bool withZ = type.EndsWith("Z") || type.EndsWith("ZM");
            return type + " (" + string.Join(", ", points.Select(p => Coordinates(p, withZ, withM))) + ")";
        }

        public static string ToMultiPoint(GeomType geometryType, IEnumerable<WktPoint> points)
        {
            string name = geometryType.ToString();
            if (name.EndsWith("ZM")) name = name.Substring(0, name.Length - 2) + " ZM";
            else if (name.EndsWith("Z")) name = name.Substring(0, name.Length - 1) + " Z";
            return ToMultiPoint(name, points);
        }

        /// <summary>A polygon of one ring per part; each ring is closed when its last vertex is not its first.</summary>
        public static string ToPolygon(IEnumerable<List<WktPoint>> parts)
        {
            var rings = parts.Where(p => p != null && p.Count > 0).ToList();
            bool withZ = rings.SelectMany(p => p).Any(p => p.Z.HasValue);
            var text = new StringBuilder(withZ ? "POLYGON Z (" : "POLYGON (");
            text.Append(string.Join(", ", rings.Select(ring =>
            {
                var closed = new List<WktPoint>(ring);
                WktPoint first = ring[0], last = ring[ring.Count - 1];
                if (first.X != last.X || first.Y != last.Y || first.Z != last.Z) closed.Add(first);
                return "(" + string.Join(", ", closed.Select(p => Coordinates(p, withZ, false))) + ")";
            })));
            return text.Append(")").ToString();
        }

        public static string ToPolygon(List<WktPoint> points)
        {
            return ToPolygon(new[] { points });
        }

        /// <summary>The line from one point's text to another's.</summary>
        public static string ToWKTLine(string fromPointWkt, string toPointWkt)
        {
            var points = GetPoints(fromPointWkt).Take(1).Concat(GetPoints(toPointWkt).Take(1)).ToList();
            if (points.Count < 2) return null;
            return ToMultiPoint(points.All(p => p.Z.HasValue) ? "LINESTRING Z" : "LINESTRING", points);
        }

        private static double Length(string wkt, bool withZ)
        {
            List<WktPoint> points = GetPoints(wkt);
            double length = 0;
            for (int i = 1; i < points.Count; i++)
            {
                double dx = (double)((points[i].X ?? 0) - (points[i - 1].X ?? 0));
                double dy = (double)((points[i].Y ?? 0) - (points[i - 1].Y ?? 0));
                double dz = withZ ? (double)((points[i].Z ?? 0) - (points[i - 1].Z ?? 0)) : 0;
                length += Math.Sqrt(dx * dx + dy * dy + dz * dz);
            }
            return length;
        }

        /// <summary>The length of a line in the plane; 0 for empty text.</summary>
        public static double Get2DLength(string wkt) { return Length(wkt, false); }

        /// <summary>The length of a line in space (Z counted where present).</summary>
        public static double Get3DLength(string wkt) { return Length(wkt, true); }

        /// <summary>The kind of geometry a well-known text holds, as the exchange formats tell points, lines and areas apart.</summary>
        public enum WktShapeType
        {
            Unknown, Point, Line, Polygon
        }

        private static string Head(string wkt)
        {
            if (string.IsNullOrWhiteSpace(wkt)) return string.Empty;
            string body = wkt.Contains(";") ? wkt.Substring(wkt.IndexOf(';') + 1) : wkt;
            int open = body.IndexOf('(');
            return (open < 0 ? body : body.Substring(0, open)).Trim().ToUpperInvariant();
        }

        /// <summary>POINT and MULTIPOINT are points, LINESTRING and MULTILINESTRING lines, POLYGON and MULTIPOLYGON areas; anything else is unknown.</summary>
        public static WktShapeType GetShapeTypeFromString(this string wkt)
        {
            string head = Head(wkt);
            if (head.StartsWith("POINT") || head.StartsWith("MULTIPOINT")) return WktShapeType.Point;
            if (head.StartsWith("LINESTRING") || head.StartsWith("MULTILINESTRING")) return WktShapeType.Line;
            if (head.StartsWith("POLYGON") || head.StartsWith("MULTIPOLYGON")) return WktShapeType.Polygon;
            return WktShapeType.Unknown;
        }

        private static readonly Regex s_ring = new Regex(@"\(([^()]*)\)", RegexOptions.Compiled);

        /// <summary>The rings of a polygon (every polygon's rings of a multipolygon), each a sequence of vertices rounded as <paramref name="format"/> says.</summary>
        public static List<IEnumerable<WktPoint>> FromWktPolygon(this string wkt, string format = null)
        {
            var rings = new List<IEnumerable<WktPoint>>();
            if (string.IsNullOrWhiteSpace(wkt)) return rings;
            string head = Head(wkt).Replace("MULTIPOLYGON", "POLYGON");
            foreach (Match ring in s_ring.Matches(wkt))
                rings.Add(FromWktLineToPointWkt(head + " (" + ring.Groups[1].Value + ")", format));
            return rings;
        }
    }
}
