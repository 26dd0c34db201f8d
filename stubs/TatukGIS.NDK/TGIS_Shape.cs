// Stand-in for TatukGIS NDK's layers and shapes (the GIS engine is not rebuilt): a vector layer keeps the
// coordinate system it is given, a shape keeps the WKT text it was made from and gives it back; a shape is
// "reprojected" as it is, since no projection engine stands behind the stand-in.
using System.Text.RegularExpressions;

namespace TatukGIS.NDK
{
    public partial class TGIS_LayerVector
    {
        public TGIS_CSCoordinateSystem CS { get; set; } = TGIS_CSFactory.ByEPSG(0);

        public void SetCSByEPSG(int epsg) => CS = TGIS_CSFactory.ByEPSG(epsg);

        public void SetCSByWKT(string wkt) => CS = TGIS_CSFactory.ByWKT(wkt);
    }

    public partial class TGIS_Shape
    {
        private readonly string _wkt;

        internal TGIS_Shape(string wkt) { _wkt = wkt; }

        public string ExportToWKT() => _wkt;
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
        /// <summary>The shape in the new coordinate system: the stand-in has no projection engine and gives it back unchanged.</summary>
        public static TGIS_Shape GisCreateReprojectedShape(TGIS_Shape shape, TGIS_CSCoordinateSystem oldCS, TGIS_CSCoordinateSystem newCS) => shape == null ? null : new TGIS_Shape(shape.ExportToWKT());
    }
}
