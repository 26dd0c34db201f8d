// Stand-in for TatukGIS NDK's coordinate-system objects (the GIS engine is not rebuilt): the
// common base of coordinate systems and their parts (name, EPSG code, WKT), projected and
// geographic systems with the parameters they were made with, and the list of projected
// systems the engine knows (a small built-in table of EPSG systems).
using System.Globalization;

namespace TatukGIS.NDK
{
    public abstract partial class TGIS_CSAbstract
    {
        public abstract int EPSG { get; }

        /// <summary>The WKT name (or text) the object was made from.</summary>
        public abstract string WKT { get; }

        /// <summary>A description a caller attached for display.</summary>
        public string DescriptionEx { get; set; }

        /// <summary>Readable name: the WKT name with underscores as spaces, else "EPSG:code".</summary>
        public virtual string FriendlyName =>
            !string.IsNullOrEmpty(WKT) && !WKT.Contains("[") ? WKT.Replace('_', ' ') : "EPSG:" + EPSG.ToString(CultureInfo.InvariantCulture);

        /// <summary>Full WKT text of the object.</summary>
        public virtual string FullWKT => WKT;

        /// <summary>Full WKT text broken into indented lines.</summary>
        public string PrettyWKT
        {
            get
            {
                var text = FullWKT ?? string.Empty;
                var sb = new System.Text.StringBuilder();
                int depth = 0;
                foreach (var c in text)
                {
                    if (c == '[') { depth++; sb.Append(c); }
                    else if (c == ']') { depth--; sb.Append(c); }
                    else if (c == ',' && depth > 0) { sb.Append(",\r\n").Append(new string(' ', depth * 2)); }
                    else sb.Append(c);
                }
                return sb.ToString();
            }
        }

        public override string ToString() => DescriptionEx ?? FriendlyName;
    }

    /// <summary>A named part of a system (datum, unit, projection, prime meridian).</summary>
    public partial class TGIS_CSNamedPart : TGIS_CSAbstract
    {
        private readonly string _wkt;

        public TGIS_CSNamedPart(int epsg, string wkt)
        {
            EPSG = epsg;
            _wkt = wkt;
        }

        public override int EPSG { get; }

        public override string WKT => _wkt;
    }

    public partial class TGIS_CSUnits : TGIS_CSNamedPart
    {
        public TGIS_CSUnits(int epsg, string wkt) : base(epsg, wkt) { }
    }

    public partial class TGIS_CSDatum : TGIS_CSNamedPart
    {
        public TGIS_CSDatum(int epsg, string wkt) : base(epsg, wkt) { }
    }

    public partial class TGIS_CSProjection : TGIS_CSNamedPart
    {
        public TGIS_CSProjection(int epsg, string wkt) : base(epsg, wkt) { }
    }

    public partial class TGIS_CSPrimeMeridian : TGIS_CSNamedPart
    {
        public TGIS_CSPrimeMeridian(int epsg, string wkt, double longitude) : base(epsg, wkt) { Longitude = longitude; }

        /// <summary>Longitude east of Greenwich, in radians.</summary>
        public double Longitude { get; }
    }

    public partial class TGIS_CSProjParameters
    {
        public double ScaleFactor { get; set; } = 1;
        public double FalseEasting { get; set; }
        public double FalseNorthing { get; set; }
        /// <summary>In radians.</summary>
        public double LatitudeOfOrigin { get; set; }
        /// <summary>In radians.</summary>
        public double CentralMeridian { get; set; }
    }

    public partial class TGIS_CSGeographicCoordinateSystem : TGIS_CSCoordinateSystem
    {
        public TGIS_CSGeographicCoordinateSystem(int epsg, string wkt, TGIS_CSDatum datum, TGIS_CSPrimeMeridian primeMeridian, TGIS_CSUnits units)
            : base(epsg, wkt)
        {
            Datum = datum;
            PrimeMeridian = primeMeridian;
            Units = units;
        }

        public TGIS_CSDatum Datum { get; }

        public TGIS_CSPrimeMeridian PrimeMeridian { get; }

        public TGIS_CSUnits Units { get; }

        public override string FullWKT =>
            "GEOGCS[\"" + WKT + "\",DATUM[\"" + Datum.WKT + "\"],PRIMEM[\"" + PrimeMeridian.WKT + "\","
            + Num(PrimeMeridian.Longitude * 180 / System.Math.PI) + "],UNIT[\"" + Units.WKT + "\",0.0174532925199433],AUTHORITY[\"EPSG\",\"" + EPSG + "\"]]";

        internal static string Num(double value) => value.ToString("R", CultureInfo.InvariantCulture);
    }

    public partial class TGIS_CSProjectedCoordinateSystem : TGIS_CSCoordinateSystem
    {
        public TGIS_CSProjectedCoordinateSystem(int epsg, string wkt, TGIS_CSGeographicCoordinateSystem geocs, TGIS_CSProjection projection,
            TGIS_CSProjParameters projectionParams, TGIS_CSUnits units)
            : base(epsg, wkt)
        {
            Geocs = geocs;
            Projection = projection;
            ProjectionParams = projectionParams;
            Units = units;
        }

        public TGIS_CSGeographicCoordinateSystem Geocs { get; }

        public TGIS_CSProjection Projection { get; }

        public TGIS_CSProjParameters ProjectionParams { get; }

        public TGIS_CSUnits Units { get; }

        public override string FullWKT
        {
            get
            {
                var p = ProjectionParams;
                string Param(string name, double value) => ",PARAMETER[\"" + name + "\"," + TGIS_CSGeographicCoordinateSystem.Num(value) + "]";
                return "PROJCS[\"" + WKT + "\"," + Geocs.FullWKT + ",PROJECTION[\"" + Projection.WKT + "\"]"
                    + Param("latitude_of_origin", p.LatitudeOfOrigin * 180 / System.Math.PI)
                    + Param("central_meridian", p.CentralMeridian * 180 / System.Math.PI)
                    + Param("scale_factor", p.ScaleFactor)
                    + Param("false_easting", p.FalseEasting)
                    + Param("false_northing", p.FalseNorthing)
                    + ",UNIT[\"" + Units.WKT + "\",1],AUTHORITY[\"EPSG\",\"" + EPSG + "\"]]";
            }
        }
    }

    /// <summary>The projected systems the engine knows.</summary>
    public partial class TGIS_CSProjectedCoordinateSystemList
    {
        /// <summary>
        /// This stub's list holds only these nine EPSG systems, so Count gives 9 and get_WKTObject
        /// builds no other system. TatukGIS's own list is drawn from its full coordinate-system
        /// database.
        /// </summary>
        internal static readonly object[][] Table =
        {
            // epsg, name, geographic epsg, geographic name, datum, central meridian (deg), scale, false easting, false northing,
            // ellipsoid, semi-major axis, inverse flattening, datum shift to WGS 84 (TOWGS84: 3 shifts m, 3 rotations ", scale ppm)
            new object[] { 2056, "CH1903+_LV95", 4150, "GCS_CH1903+", "D_CH1903+", 7.43958333333333, 1.0, 2600000.0, 1200000.0, "Bessel_1841", 6377397.155, 299.1528128, "674.374,15.056,405.346,0,0,0,0" },
            new object[] { 3857, "WGS_84_Pseudo_Mercator", 4326, "GCS_WGS_1984", "D_WGS_1984", 0.0, 1.0, 0.0, 0.0, "WGS_1984", 6378137.0, 298.257223563, "0,0,0,0,0,0,0" },
            new object[] { 25832, "ETRS89_UTM_zone_32N", 4258, "GCS_ETRS_1989", "D_ETRS_1989", 9.0, 0.9996, 500000.0, 0.0, "GRS_1980", 6378137.0, 298.257222101, "0,0,0,0,0,0,0" },
            new object[] { 25833, "ETRS89_UTM_zone_33N", 4258, "GCS_ETRS_1989", "D_ETRS_1989", 15.0, 0.9996, 500000.0, 0.0, "GRS_1980", 6378137.0, 298.257222101, "0,0,0,0,0,0,0" },
            new object[] { 27700, "OSGB_1936_British_National_Grid", 4277, "GCS_OSGB_1936", "D_OSGB_1936", -2.0, 0.9996012717, 400000.0, -100000.0, "Airy_1830", 6377563.396, 299.3249646, "446.448,-125.157,542.06,0.15,0.247,0.842,-20.489" },
            new object[] { 31466, "DHDN_3_degree_Gauss_Kruger_zone_2", 4314, "GCS_DHDN", "D_Deutsches_Hauptdreiecksnetz", 6.0, 1.0, 2500000.0, 0.0, "Bessel_1841", 6377397.155, 299.1528128, "598.1,73.7,418.2,0.202,0.045,-2.455,6.7" },
            new object[] { 31467, "DHDN_3_degree_Gauss_Kruger_zone_3", 4314, "GCS_DHDN", "D_Deutsches_Hauptdreiecksnetz", 9.0, 1.0, 3500000.0, 0.0, "Bessel_1841", 6377397.155, 299.1528128, "598.1,73.7,418.2,0.202,0.045,-2.455,6.7" },
            new object[] { 31468, "DHDN_3_degree_Gauss_Kruger_zone_4", 4314, "GCS_DHDN", "D_Deutsches_Hauptdreiecksnetz", 12.0, 1.0, 4500000.0, 0.0, "Bessel_1841", 6377397.155, 299.1528128, "598.1,73.7,418.2,0.202,0.045,-2.455,6.7" },
            new object[] { 32632, "WGS_84_UTM_zone_32N", 4326, "GCS_WGS_1984", "D_WGS_1984", 9.0, 0.9996, 500000.0, 0.0, "WGS_1984", 6378137.0, 298.257223563, "0,0,0,0,0,0,0" },
        };

        public long Count() => Table.Length;

        public TGIS_CSProjectedCoordinateSystem get_WKTObject(int index)
        {
            var r = Table[index];
            double rad = System.Math.PI / 180;
            var geocs = new TGIS_CSGeographicCoordinateSystem((int)r[2], (string)r[3], new TGIS_CSDatum(0, (string)r[4]),
                new TGIS_CSPrimeMeridian(8901, "Greenwich", 0), new TGIS_CSUnits(9122, "Degree"));
            var projection = new TGIS_CSProjection(0, (int)r[0] == 3857 ? "Mercator_Auxiliary_Sphere" : (int)r[0] == 2056 ? "Hotine_Oblique_Mercator" : "Transverse_Mercator");
            var parameters = new TGIS_CSProjParameters
            {
                CentralMeridian = (double)r[5] * rad,
                ScaleFactor = (double)r[6],
                FalseEasting = (double)r[7],
                FalseNorthing = (double)r[8],
                LatitudeOfOrigin = (int)r[0] == 2056 ? 46.9524055555556 * rad : (int)r[0] == 27700 ? 49.0 * rad : 0,
            };
            return new TGIS_CSProjectedCoordinateSystem((int)r[0], (string)r[1], geocs, projection, parameters, new TGIS_CSUnits(9001, "Meter"));
        }
    }

    public partial class TGIS_CSCoordinateSystem : TGIS_CSAbstract
    {
    }

    /// <summary>Text forms of angles.</summary>
    public static partial class __Global
    {
        public static string GisLatitudeToStr(double radians) => Dms(radians, "N", "S");

        public static string GisLongitudeToStr(double radians) => Dms(radians, "E", "W");

        private static string Dms(double radians, string positive, string negative)
        {
            double deg = System.Math.Abs(radians * 180 / System.Math.PI);
            int d = (int)deg;
            double minutes = (deg - d) * 60;
            int m = (int)minutes;
            double s = (minutes - m) * 60;
            return string.Format(CultureInfo.InvariantCulture, "{0}°{1:00}'{2:00.00}\"{3}", d, m, s, radians < 0 ? negative : positive);
        }
    }
}

namespace TatukGIS.RTL
{
    public static partial class __Global
    {
        /// <summary>A number with a dot as decimal separator.</summary>
        public static string DotFloatToStr(double value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
