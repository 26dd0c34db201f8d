// Stand-in for TatukGIS NDK, continued: the projection engine behind a coordinate system and a shape's reprojection,
// handed to ProjNET. A system of an EPSG code in the stand-in's list (the projected systems and their geographic
// systems) is made from that list's parameters; any other system from its WKT text.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace TatukGIS.NDK
{
    internal static class Reprojection
    {
        private static readonly CoordinateSystemFactory Factory = new CoordinateSystemFactory();

        private static readonly Regex Coordinate = new Regex(@"(?<=[(,]\s*)(-?[\d.]+(?:[eE][-+]?\d+)?)\s+(-?[\d.]+(?:[eE][-+]?\d+)?)");

        /// <summary>The WKT text ProjNET gives for a system of the list, or null for a code the list does not have.</summary>
        internal static string Wkt(int epsg) => ForEpsg(epsg)?.WKT;

        /// <summary>The WKT text's X and Y of every point taken from one system to the other (Z and M kept); unchanged where either system is not known.</summary>
        internal static string Reproject(string wkt, TGIS_CSCoordinateSystem from, TGIS_CSCoordinateSystem to)
        {
            var transform = Transform(from, to);
            return transform == null ? wkt : Coordinate.Replace(wkt, m =>
            {
                var (x, y) = transform.Transform(Number(m.Groups[1].Value), Number(m.Groups[2].Value));
                return x.ToString("R", CultureInfo.InvariantCulture) + " " + y.ToString("R", CultureInfo.InvariantCulture);
            });
        }

        internal static MathTransform Transform(TGIS_CSCoordinateSystem from, TGIS_CSCoordinateSystem to)
        {
            var source = ForSystem(from);
            var target = ForSystem(to);
            return source == null || target == null || from.Equals(to) ? null : new CoordinateTransformationFactory().CreateFromCoordinateSystems(source, target).MathTransform;
        }

        private static double Number(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        private static CoordinateSystem ForSystem(TGIS_CSCoordinateSystem cs)
        {
            if (cs == null || (cs.EPSG == 0 && string.IsNullOrEmpty(cs.WKT)))
                return null;
            if (cs.EPSG != 0)
                return ForEpsg(cs.EPSG);
            try { return Factory.CreateFromWkt(cs.WKT); }
            catch (Exception) { return null; }
        }

        private static CoordinateSystem ForEpsg(int epsg)
        {
            var projected = TGIS_CSProjectedCoordinateSystemList.Table.FirstOrDefault(r => (int)r[0] == epsg);
            var row = projected ?? TGIS_CSProjectedCoordinateSystemList.Table.FirstOrDefault(r => (int)r[2] == epsg);
            if (row == null)
                return null;
            string Num(object value) => ((double)value).ToString("R", CultureInfo.InvariantCulture);
            string geographic = "GEOGCS[\"" + row[3] + "\",DATUM[\"" + row[4] + "\",SPHEROID[\"" + row[9] + "\"," + Num(row[10]) + "," + Num(row[11])
                + "],TOWGS84[" + row[12] + "]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433],AUTHORITY[\"EPSG\",\"" + row[2] + "\"]]";
            if (projected == null)
                return Factory.CreateFromWkt(geographic);
            string Parameter(string name, object value) => ",PARAMETER[\"" + name + "\"," + (value is double ? Num(value) : value) + "]";
            string parameters = epsg == 3857
                ? "PROJECTION[\"Pseudo-Mercator\"]" + Parameter("latitude_of_origin", 0) + Parameter("central_meridian", 0)
                : epsg == 2056
                ? "PROJECTION[\"Hotine_Oblique_Mercator\"]" + Parameter("latitude_of_center", 46.9524055555556) + Parameter("longitude_of_center", row[5])
                    + Parameter("azimuth", 90) + Parameter("rectified_grid_angle", 90)
                : "PROJECTION[\"Transverse_Mercator\"]" + Parameter("latitude_of_origin", epsg == 27700 ? 49 : 0) + Parameter("central_meridian", row[5]);
            return Factory.CreateFromWkt("PROJCS[\"" + row[1] + "\"," + geographic + "," + parameters + Parameter("scale_factor", row[6])
                + Parameter("false_easting", row[7]) + Parameter("false_northing", row[8]) + ",UNIT[\"metre\",1],AUTHORITY[\"EPSG\",\"" + epsg + "\"]]");
        }
    }
}
