// Stand-in for TatukGIS NDK's coordinate systems (the GIS engine is not rebuilt): a coordinate
// system is kept as the EPSG code or the WKT text it was made from, and two are equal when these
// are equal; points are taken from one system to another by ProjNET (Reprojection.cs).
using System.Text.RegularExpressions;

namespace TatukGIS.NDK
{
    public partial class TGIS_CSCoordinateSystem
    {
        internal TGIS_CSCoordinateSystem(int epsg, string wkt)
        {
            EPSG = epsg;
            WKT = wkt;
        }

        public override int EPSG { get; }

        public override string WKT { get; }

        /// <summary>The WKT text the system was made from, else the projection engine's for its EPSG code (null for a code it does not know).</summary>
        public override string FullWKT => WKT ?? Reprojection.Wkt(EPSG);

        public override bool Equals(object obj)
        {
            return obj is TGIS_CSCoordinateSystem other && EPSG == other.EPSG && Normalize(WKT) == Normalize(other.WKT);
        }

        public override int GetHashCode() => EPSG;

        private static string Normalize(string wkt) => wkt == null ? null : Regex.Replace(wkt, @"\s+", string.Empty).ToUpperInvariant();
    }

    public static class TGIS_CSFactory
    {
        public static TGIS_CSCoordinateSystem ByEPSG(int epsg) => new TGIS_CSCoordinateSystem(epsg, null);

        public static TGIS_CSCoordinateSystem ByWKT(string wkt)
        {
            // An AUTHORITY["EPSG","n"] at the end of the WKT names the system by its code.
            var match = Regex.Match(wkt ?? string.Empty, @"AUTHORITY\[""EPSG"",\s*""?(\d+)""?\]\s*\]\s*$");
            return match.Success ? ByEPSG(int.Parse(match.Groups[1].Value)) : new TGIS_CSCoordinateSystem(0, wkt);
        }
    }
}

namespace TatukGIS.NDK
{
    /// <summary>A planar point as the engine's calls take and give it.</summary>
    public struct TGIS_Point
    {
        public double X, Y;

        public TGIS_Point(double x, double y) { X = x; Y = y; }
    }

    public partial class TGIS_CSCoordinateSystem
    {
        /// <summary>The point of system cs in this system (as it was handed in where either system is not known).</summary>
        public TGIS_Point FromCS(TGIS_CSCoordinateSystem cs, TGIS_Point ptg)
        {
            var transform = Reprojection.Transform(cs, this);
            if (transform == null)
                return ptg;
            var (x, y) = transform.Transform(ptg.X, ptg.Y);
            return new TGIS_Point(x, y);
        }
    }
}
