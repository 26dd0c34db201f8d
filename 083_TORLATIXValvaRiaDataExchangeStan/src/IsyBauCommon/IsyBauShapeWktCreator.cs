/*
 * Converts ISYBAU XML object geometry to a JSON text kept in OBJ_Complex_Shape, and back again.
 * CreateComplexShape reads node points and polygon edges from an AbwassertechnischeAnlageType into
 * the Geometry classes at the end of the file and serializes them with Json.NET. The two
 * GetGeometryData overloads deserialize that text from a NODE or SECTION entity and rebuild a
 * GeometrieType through the two private helpers. A missing coordinate is stored as 0 and a 0 is
 * read back as not specified, so the round trip treats zero and absent coordinates alike. All
 * polygons of an object come back as one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;
using NODE = TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml.GeometrieType;
using SECTION = TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml.GeometrieType;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
    public class IsyBauShapeWktCreator
    {
        /// <summary>
        /// Expects anlage.Geometrie and its Geometriedaten to be set. A node coordinate whose
        /// Specified flag is false becomes 0. The CRS is copied only when there are points or
        /// edges; with neither, the JSON holds a Geometry whose node data, polygon data and CRS are
        /// null.
        /// </summary>
        public static string CreateComplexShape(AbwassertechnischeAnlageType anlage)
        {
            Geometry result = new Geometry { GeometryData = new GeometryData() };

            if (anlage.Geometrie.Geometriedaten.Knoten != null && anlage.Geometrie.Geometriedaten.Knoten.Any())
            {
                result.GeometryData.Node = new Node
                {
                    Points = new List<PointData>()
                };

                foreach (PunktType koordinatenIdType in anlage.Geometrie.Geometriedaten.Knoten)
                {
                    PointData pointData = new PointData
                    {
                        X = koordinatenIdType.RechtswertSpecified ? koordinatenIdType.Rechtswert : 0,
                        Y = koordinatenIdType.HochwertSpecified ? koordinatenIdType.Hochwert : 0,
                        Z = koordinatenIdType.PunkthoeheSpecified ? koordinatenIdType.Punkthoehe : 0,
                        PointAttributesSewage = koordinatenIdType.PunktattributAbwasser,
                        LocationAccuracyLevel = koordinatenIdType.Lagegenauigkeitsstufe,
                        HeightAccuracyLevel = koordinatenIdType.Hoehengenauigkeitsstufe
                    };

                    result.GeometryData.Node.Points.Add(pointData);
                }
                result.CrsLage = anlage.Geometrie.CRSLage;
            }

            // The edges of every XML polygon are appended to one Polygon, so several polygons
            // merge into one edge list, and PolygonArt ends up as the value of the last polygon
            // that had edges. For two polygons with 3 and 4 edges, the stored polygon has 7 edges.
            if (anlage.Geometrie.Geometriedaten.Polygone != null && anlage.Geometrie.Geometriedaten.Polygone.Any())
            {
                result.GeometryData.Polygone = new Polygone
                {
                    Polygon = new Polygon { Edges = new List<Edge>() }
                };

                foreach (GeometrieTypeGeometriedatenPolygon geometrieTypeGeometrieData in anlage.Geometrie.Geometriedaten.Polygone)
                {
                    // Null polygons and polygons without edges are skipped and do not change
                    // PolygonArt.
                    if (geometrieTypeGeometrieData == null ||
                        !geometrieTypeGeometrieData.Kante.Any())
                        continue;

                    foreach (KanteType kanteType in geometrieTypeGeometrieData.Kante)
                    {
                        // Unlike node points, edge points copy coordinates without looking at
                        // their Specified flags. The middle point Mitte is stored in Edge.Not.
                        result.GeometryData.Polygone.Polygon.Edges.Add(new Edge
                        {
                            Start = kanteType.Start != null ? new PointData
                            {
                                X = kanteType.Start.Rechtswert,
                                Y = kanteType.Start.Hochwert,
                                Z = kanteType.Start.Punkthoehe,
                                PointAttributesSewage = kanteType.Start.PunktattributAbwasser,
                                LocationAccuracyLevel = kanteType.Start.Lagegenauigkeitsstufe,
                                HeightAccuracyLevel = kanteType.Start.Hoehengenauigkeitsstufe
                            } : null,
                            End = kanteType.Ende != null ? new PointData
                            {
                                X = kanteType.Ende.Rechtswert,
                                Y = kanteType.Ende.Hochwert,
                                Z = kanteType.Ende.Punkthoehe,
                                PointAttributesSewage = kanteType.Ende.PunktattributAbwasser,
                                LocationAccuracyLevel = kanteType.Ende.Lagegenauigkeitsstufe,
                                HeightAccuracyLevel = kanteType.Ende.Hoehengenauigkeitsstufe
                            } : null,
                            Not = kanteType.Mitte != null ? new PointData
                            {
                                X = kanteType.Mitte.Rechtswert,
                                Y = kanteType.Mitte.Hochwert,
                                Z = kanteType.Mitte.Punkthoehe,
                                PointAttributesSewage = kanteType.Mitte.PunktattributAbwasser,
                                LocationAccuracyLevel = kanteType.Mitte.Lagegenauigkeitsstufe,
                                HeightAccuracyLevel = kanteType.Mitte.Hoehengenauigkeitsstufe
                            } : null
                        });
                    }

                    result.GeometryData.Polygone.Polygon.PolygonArt = geometrieTypeGeometrieData.Polygonart;
                }
                result.CrsLage = anlage.Geometrie.CRSLage;
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Always returns a GeometrieType. Its Geometriedaten stays empty when OBJ_Complex_Shape is
        /// null or empty, or holds no points and no edges.
        /// </summary>
        public static NODE GetGeometryData(TORLATIX.ValvaRia.Data.EF.NODE node)
        {
            NODE result = new NODE { Geometriedaten = new TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml.GeometrieTypeGeometriedaten() };

            Geometry geometry = String.IsNullOrEmpty(node.OBJ_Complex_Shape) ? null : JsonConvert.DeserializeObject<Geometry>(node.OBJ_Complex_Shape);

            if (geometry?.GeometryData?.Node != null && geometry.GeometryData.Node.Points.Any())
            {
                GetNodeGeometryData(result, geometry);
            }

            if (geometry?.GeometryData?.Polygone?.Polygon != null && geometry.GeometryData.Polygone.Polygon.Edges.Any())
            {
                GetSecionGeometryData(result, geometry);
            }

            return result;
        }

        /// <summary>
        /// Same conversion as the node overload, but returns null when the stored shape yields
        /// neither points nor edges, so callers must handle null.
        /// </summary>
        public static SECTION GetGeometryData(TORLATIX.ValvaRia.Data.EF.SECTION section)
        {
            SECTION result = new SECTION { Geometriedaten = new TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml.GeometrieTypeGeometriedaten() };

            Geometry geometry = String.IsNullOrEmpty(section.OBJ_Complex_Shape) ? null : JsonConvert.DeserializeObject<Geometry>(section.OBJ_Complex_Shape);

            bool isDataExist = false;
            if (geometry?.GeometryData?.Node != null && geometry.GeometryData.Node.Points.Any())
            {
                GetNodeGeometryData(result, geometry);
                isDataExist = true;
            }

            if (geometry?.GeometryData?.Polygone?.Polygon != null && geometry.GeometryData.Polygone.Polygon.Edges.Any())
            {
                GetSecionGeometryData(result, geometry);
                isDataExist = true;
            }

            if (!isDataExist)
                return null;

            return result;
        }

        /// <summary>
        /// Writes every stored edge into one XML polygon. NODE and SECTION name the same
        /// GeometrieType, so this helper and GetNodeGeometryData serve both overloads. A coordinate
        /// of exactly 0 is marked not specified, matching how CreateComplexShape stores a missing
        /// one.
        /// </summary>
        private static void GetSecionGeometryData(NODE result, Geometry geometry)
        {
            result.Geometriedaten.Polygone = new List<GeometrieTypeGeometriedatenPolygon>
            {
                new GeometrieTypeGeometriedatenPolygon
                {
                    Kante = new List<KanteType>()
                }
            };

            foreach (Edge edge in geometry.GeometryData.Polygone.Polygon.Edges)
            {
                // Always the single polygon created above, so edges keep their stored order.
                List<KanteType> resultKante = result.Geometriedaten.Polygone.First().Kante;
                resultKante.Add(new KanteType
                {
                    Start = edge.Start != null ? new PunktType
                    {
                        Rechtswert = edge.Start.X,
                        RechtswertSpecified = edge.Start.X != 0,
                        Hochwert = edge.Start.Y,
                        HochwertSpecified = edge.Start.Y != 0,
                        Punkthoehe = edge.Start.Z,
                        PunkthoeheSpecified = edge.Start.Z != 0,
                        PunktattributAbwasser = edge.Start.PointAttributesSewage,
                        Lagegenauigkeitsstufe = edge.Start.LocationAccuracyLevel,
                        Hoehengenauigkeitsstufe = edge.Start.HeightAccuracyLevel
                    } : null,
                    Ende = edge.End != null ? new PunktType
                    {
                        Rechtswert = edge.End.X,
                        RechtswertSpecified = edge.End.X != 0,
                        Hochwert = edge.End.Y,
                        HochwertSpecified = edge.End.Y != 0,
                        Punkthoehe = edge.End.Z,
                        PunkthoeheSpecified = edge.End.Z != 0,
                        PunktattributAbwasser = edge.End.PointAttributesSewage,
                        Lagegenauigkeitsstufe = edge.End.LocationAccuracyLevel,
                        Hoehengenauigkeitsstufe = edge.End.HeightAccuracyLevel
                    } : null,
                    Mitte = edge.Not != null ? new PunktType {
                        Rechtswert = edge.Not.X,
                        RechtswertSpecified = edge.Not.X != 0,
                        Hochwert = edge.Not.Y,
                        HochwertSpecified = edge.Not.Y != 0,
                        Punkthoehe = edge.Not.Z,
                        PunkthoeheSpecified = edge.Not.Z != 0,
                        PunktattributAbwasser = edge.Not.PointAttributesSewage,
                        Lagegenauigkeitsstufe = edge.Not.LocationAccuracyLevel,
                        Hoehengenauigkeitsstufe = edge.Not.HeightAccuracyLevel
                    } : null
                });
            }

            result.Geometriedaten.Polygone.First().Polygonart = geometry.GeometryData.Polygone.Polygon.PolygonArt;

            // Both helpers copy the same stored CRS, so calling both leaves one value.
            result.CRSLage = geometry.CrsLage;
        }

        /// <summary>
        /// Replaces any Knoten list with one PunktType per stored point, in stored order. Each
        /// Specified flag is set only for a non-zero coordinate.
        /// </summary>
        private static void GetNodeGeometryData(NODE result, Geometry geometry)
        {
            result.Geometriedaten.Knoten = new List<PunktType>();

            foreach (PointData point in geometry.GeometryData.Node.Points)
            {
                result.Geometriedaten.Knoten.Add(new PunktType
                {
                    Rechtswert = point.X,
                    RechtswertSpecified = point.X != 0,
                    Hochwert = point.Y,
                    HochwertSpecified = point.Y != 0,
                    Punkthoehe = point.Z,
                    PunkthoeheSpecified = point.Z != 0,
                    PunktattributAbwasser = point.PointAttributesSewage,
                    Lagegenauigkeitsstufe = point.LocationAccuracyLevel,
                    Hoehengenauigkeitsstufe = point.HeightAccuracyLevel
                });
            }
            result.CRSLage = geometry.CrsLage;
        }
    }

    /// <summary>
    /// Root of the JSON kept in OBJ_Complex_Shape. Json.NET uses these property names as keys, so
    /// renaming a property here leaves it empty when existing stored text is read.
    /// </summary>
    public class Geometry
    {
        public GeometryData GeometryData { get; set; }
        public string CrsLage { get; set; }
    }

    public class GeometryData
    {
        public Node Node { get; set; }
        public Polygone Polygone { get; set; }
    }

    public class Node
    {
        public List<PointData> Points { get; set; }
    }
    public class PointData
    {
        public decimal X { get; set; }
        public decimal Y { get; set; }
        public decimal Z { get; set; }
        public string PointAttributesSewage { get; set; }
        public string LocationAccuracyLevel { get; set; }
        public string HeightAccuracyLevel { get; set; }

        /// <summary>
        /// Sets X, Y, Z to new values based on vector shift.
        /// </summary>
        public void ShiftByVector(Vector3D vector)
        {
            // The coordinates pass through double for the addition and back to decimal. Digits
            // beyond double precision are lost, and a result outside decimal's range makes the
            // cast throw an OverflowException.
            Point3D newPoint = Point3D.Add(new Point3D((double)X, (double)Y, (double)Z), vector);
            X = (decimal)newPoint.X;
            Y = (decimal)newPoint.Y;
            Z = (decimal)newPoint.Z;
        }
    }

    public class Polygone
    {
        public Polygon Polygon { get; set; }
    }

    public class Polygon
    {
        public string PolygonArt { get; set; }
        public List<Edge> Edges { get; set; }
    }

    public class Edge
    {
        public PointData Start { get; set; }
        public PointData End { get; set; }
        /// <summary>
        /// Holds the middle point of an edge, read from and written to KanteType.Mitte.
        /// </summary>
        public PointData Not { get; set; }
    }
}
