/*
 * Converts geometry in both directions between stored shapes and records that carry point lists.
 * GetKgGo and GetHgGo read a node's or section's WKT text and its optional complex-shape JSON.
 * When that JSON is present it alone defines the records; otherwise records are built from the
 * parsed WKT with fixed codes. CreateKgComplexShape and CreateHgComplexShape serialize records
 * into that JSON. The public CreateShapeString overloads copy records into the private Go and Gp
 * classes, and one private dispatcher turns them into a point, line, polygon or multi-part WKT
 * string. Section points are reversed on the way out and reversed again on the way in, so both
 * directions agree on order.
 */
using Newtonsoft.Json;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Globalization;
using TatukGIS.NDK;
using TORLATIX.Core;
using TORLATIX.Data;
using static TORLATIX.Data.ShapeWKTHelper;

// ReSharper disable InconsistentNaming

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150
{
    /// <summary>
    /// The class has no fields and its own methods are all static, so calls share no state and can
    /// run in any order.
    /// </summary>
    internal class DwaM150ShapeWktCreator
    {
        #region KGGO
        /// <summary>
        /// Builds one GeometryObject per record, in list order, and returns JSON of the shape
        /// GetKgGo reads back from OBJ_Complex_Shape. GP005 and GP006 are not copied into
        /// PointData, so they do not survive that round trip. An empty list yields JSON with an
        /// empty GeometryObjects array.
        /// </summary>
        public static string CreateKgComplexShape(List<DATAKGGO> dataKgGo)
        {
            var complexGeometrieData = new ComplexGeometrieData { GeometryObjects = new List<GeometryObject>() };
            foreach (var item in dataKgGo)
            {
                complexGeometrieData.GeometryObjects.Add(new GeometryObject
                {
                    Name = item.GO001,
                    Identification = item.GO002,
                    Type = item.GO003,
                    SurfacePattern = item.GO997,
                    Document = item.GO998,
                    Comment = item.GO999,
                    PointData = item.GP.Select(x => new PointData
                    {
                        Name = x.GP001,
                        CoordinateSystemIndication = x.GP002,
                        X = x.GP003,
                        Y = x.GP004,
                        Z = x.GP007,
                        LocationAccuracy = x.GP008,
                        HeightAccuracy = x.GP009,
                        AltitudeSystemIndication = x.GP010,
                        Type = x.GP101,
                        NextPointArcOrientation = x.GP102,
                        Comment = x.GP999,
                    }).ToList()
                });
            }

            return JsonConvert.SerializeObject(complexGeometrieData);
        }

        /// <summary>
        /// Uses the same mapping as CreateKgComplexShape for a single section record, giving a
        /// GeometryObjects array with exactly one entry; a null record returns null instead of
        /// JSON.
        /// </summary>
        public static string CreateHgComplexShape(DATAHGGO dataHgGo)
        {
            if (dataHgGo == null)
            {
                return null;
            }
            var complexGeometrieData = new ComplexGeometrieData { GeometryObjects = new List<GeometryObject>() };
            if (dataHgGo != null)
            {
                complexGeometrieData.GeometryObjects.Add(new GeometryObject
                {
                    Name = dataHgGo.GO001,
                    Identification = dataHgGo.GO002,
                    Type = dataHgGo.GO003,
                    SurfacePattern = dataHgGo.GO997,
                    Document = dataHgGo.GO998,
                    Comment = dataHgGo.GO999,
                    PointData = dataHgGo.GP.Select(x => new PointData
                    {
                        Name = x.GP001,
                        CoordinateSystemIndication = x.GP002,
                        X = x.GP003,
                        Y = x.GP004,
                        Z = x.GP007,
                        LocationAccuracy = x.GP008,
                        HeightAccuracy = x.GP009,
                        AltitudeSystemIndication = x.GP010,
                        Type = x.GP101,
                        NextPointArcOrientation = x.GP102,
                        Comment = x.GP999,
                    }).ToList()
                });
            }

            return JsonConvert.SerializeObject(complexGeometrieData);
        }

        /// <summary>
        /// Copies each record into a Go, dropping GO997 and GO998, and lets the Gp constructor
        /// normalize the coordinate strings. A record with a null GP keeps a null Gp, which every
        /// later step treats as a record without points.
        /// </summary>
        public static string CreateShapeString(List<DATAKGGO> dataGo)
        {
            return CreateShapeString(dataGo.Select(x => new Go
            {
                GO001 = x.GO001,
                GO002 = x.GO002,
                GO003 = x.GO003,
                GO999 = x.GO999,
                Gp = x.GP?.Select(y => new Gp(y)).ToList()

            }).ToList());
        }

        /// <summary>
        /// Makes the same copy as the node overload, then reverses each point list before building
        /// the WKT.
        /// </summary>
        public static string CreateShapeString(List<DATAHGGO> dataGo)
        {
            var data = dataGo.Select(x => new Go
            {
                GO001 = x.GO001,
                GO002 = x.GO002,
                GO003 = x.GO003,
                GO999 = x.GO999,
                Gp = x.GP?.Select(y => new Gp(y)).ToList()

            }).ToList();

            // List<T>.Reverse reverses in place here. GetDataHgGoFromShapePoint writes section
            // points in reverse WKT order, so reversing again restores the original order; stored
            // points C, B, A become A, B, C.
            data.ForEach(t => t.Gp?.Reverse());

            return CreateShapeString(data);
        }

        /// <summary>
        /// Returns one record per geometry object from the JSON when OBJ_Complex_Shape is
        /// non-empty, else one record per part of the parsed WKT; with neither source the list is
        /// empty.
        /// </summary>
        public static List<DATAKGGO> GetKgGo(NODE node)
        {
            // The WKT is parsed in both cases, though its parts are only used when there is no
            // JSON.
            var shapes = GetPointFromWkt(node.OBJ_Shape_WKT, out WktShapeType shapeType);
            var datakggo = new List<DATAKGGO>();

            // A null or empty OBJ_Complex_Shape leaves the WKT as the only source; otherwise the
            // text is read as JSON in the form CreateKgComplexShape produces.
            var geometryObjects = string.IsNullOrEmpty(node.OBJ_Complex_Shape)
                ? null
                : JsonConvert.DeserializeObject<ComplexGeometrieData>(node.OBJ_Complex_Shape).GeometryObjects;

            if (geometryObjects != null)
            {
                for (int i = 0; i < geometryObjects.Count; i++)
                {
                    var go = new DATAKGGO
                    {
                        GP = new List<DATAKGGOGP>()
                    };
                    GetDataKgGoFromGeometryObject(go, geometryObjects, i);
                    datakggo.Add(go);
                }
            }
            else
            {
                // A point or line WKT gives one part, so this runs once; a polygon gives one
                // record per part returned by FromWktPolygon.
                for (int i = 0; i < shapes.Count; i++)
                {
                    var go = new DATAKGGO
                    {
                        GP = new List<DATAKGGOGP>()
                    };

                    GetDataKgGoFromShapePoint(node, shapes, i, go, shapeType);
                    datakggo.Add(go);
                }
            }

            return datakggo;
        }

        /// <summary>
        /// Fills one record from one WKT part with fixed codes: the node key as both object and
        /// point name, "D" as identification, and the code from ShapeType. Coordinates are written
        /// with the invariant culture, so a decimal point is used whatever the machine locale, and
        /// a missing X, Y or Z becomes a null string.
        /// </summary>
        private static void GetDataKgGoFromShapePoint(NODE node, List<IEnumerable<WktPoint>> shapes, int index, DATAKGGO go, WktShapeType shapeType)
        {
            var shape = shapes[index];
            go.GO001 = node.OBJ_Key;
            go.GO002 = "D";
            go.GO003 = ShapeType(shapeType);
            go.GO999 = string.Empty;
            foreach (var item in shape)
            {
                var datakggogp = new DATAKGGOGP()
                {
                    GP001 = node.OBJ_Key,
                    GP002 = "GK",
                    GP010 = "mNN",
                    GP003 = item.X?.ToString(CultureInfo.InvariantCulture),
                    GP004 = item.Y?.ToString(CultureInfo.InvariantCulture),
                    GP005 = string.Empty,
                    GP006 = string.Empty,
                    GP007 = item.Z?.ToString(CultureInfo.InvariantCulture),
                    GP008 = string.Empty,
                    GP009 = string.Empty
                };
                datakggogp.GP010 = string.Empty;
                datakggogp.GP101 = string.Empty;
                datakggogp.GP102 = string.Empty;
                datakggogp.GP999 = string.Empty;
                go.GP.Add(datakggogp);
            }
        }

        /// <summary>
        /// Copies the stored geometry object at the given index and replaces the GP list the caller
        /// created. GP005 and GP006 stay unset because the mapping has no source for them.
        /// </summary>
        private static void GetDataKgGoFromGeometryObject(DATAKGGO go, List<GeometryObject> geometryObjects, int index)
        {
            go.GO001 = geometryObjects[index].Name;
            go.GO002 = geometryObjects[index].Identification;
            go.GO003 = geometryObjects[index].Type;
            go.GO997 = geometryObjects[index].SurfacePattern;
            go.GO998 = geometryObjects[index].Document;
            go.GO999 = geometryObjects[index].Comment;
            go.GP = geometryObjects[index].PointData.Select(x => new DATAKGGOGP
            {
                GP001 = x.Name,
                GP002 = x.CoordinateSystemIndication,
                GP003 = x.X.ToDecimal().ToString(CultureInfo.InvariantCulture),
                GP004 = x.Y.ToDecimal().ToString(CultureInfo.InvariantCulture),
                GP007 = x.Z.ToDecimal().ToString(CultureInfo.InvariantCulture),
                GP008 = x.LocationAccuracy,
                GP009 = x.HeightAccuracy,
                GP010 = x.AltitudeSystemIndication,
                GP101 = x.Type,
                GP102 = x.NextPointArcOrientation,
                GP999 = x.Comment,
            }).ToList();
        }

        #endregion KGGO

        #region HGGO

        /// <summary>
        /// Section counterpart of GetKgGo. The node names are used only on the WKT path, where they
        /// name the points.
        /// </summary>
        public static List<DATAHGGO> GetHgGo(SECTION section, string upstreamNodeName, string downstreamNodeName)
        {
            var shapes = GetPointFromWkt(section.OBJ_Shape_WKT, out WktShapeType shapeType);

            var datahggo = new List<DATAHGGO>();

            var geometryObjects = string.IsNullOrEmpty(section.OBJ_Complex_Shape)
                ? null
                : JsonConvert.DeserializeObject<ComplexGeometrieData>(section.OBJ_Complex_Shape).GeometryObjects;

            // One record is produced per stored geometry object when complex JSON is present,
            // otherwise one per WKT shape.
            for (int i = 0; i < (geometryObjects?.Count ?? shapes.Count); i++)
            {
                var go = new DATAHGGO
                {
                    GP = new List<DATAHGGOGP>()
                };

                if (geometryObjects != null)
                {
                    GetDataHgGoFromGeometryObject(go, geometryObjects, i);
                }
                else
                {
                    GetDataHgGoFromShapePoint(section, shapes, i, go, shapeType, upstreamNodeName, downstreamNodeName);
                }
                datahggo.Add(go);
            }

            return datahggo;
        }

        private static void GetDataHgGoFromShapePoint(SECTION section, List<IEnumerable<WktPoint>> shapes, int index, DATAHGGO go, WktShapeType shapeType, string upstreamNodeName, string downstreamNodeName)
        {
            // Points are written in reverse WKT order; CreateShapeString(List<DATAHGGO>) reverses
            // them back.
            var shape = shapes[index].Reverse().ToArray();
            go.GO001 = section.OBJ_Key;
            go.GO002 = "H";
            go.GO003 = ShapeType(shapeType);
            go.GO999 = string.Empty;
            for (int i = 0; i < shape.Length; i++)
            {
                var item = shape[i];
                // After reversal, the last entry (the first WKT point) is named after the
                // downstream node and every other entry after the upstream node. For a line with
                // WKT points A, B, C the entries are C, B, A, named upstream, upstream,
                // downstream. A one-point shape gets only the downstream name.
                var datakggogp = new DATAHGGOGP
                {
                    GP001 = i == shape.Length - 1 ? downstreamNodeName : upstreamNodeName,
                    GP002 = "UTM",
                    GP010 = "mNN",
                    GP003 = item.X?.ToString(CultureInfo.InvariantCulture),
                    GP004 = item.Y?.ToString(CultureInfo.InvariantCulture),
                    GP005 = string.Empty,
                    GP006 = string.Empty,
                    GP007 = item.Z?.ToString(CultureInfo.InvariantCulture),
                    GP008 = string.Empty,
                    GP009 = string.Empty,
                    GP999 = string.Empty,
                    GP101 = string.Empty,
                    GP102 = string.Empty
                };
                datakggogp.GP010 = string.Empty;

                go.GP.Add(datakggogp);
            }
        }

        /// <summary>
        /// Section version of GetDataKgGoFromGeometryObject, with the same field mapping and the
        /// same unset GP005 and GP006.
        /// </summary>
        private static void GetDataHgGoFromGeometryObject(DATAHGGO go, List<GeometryObject> geometryObjects, int index)
        {
            go.GO001 = geometryObjects[index].Name;
            go.GO002 = geometryObjects[index].Identification;
            go.GO003 = geometryObjects[index].Type;
            go.GO997 = geometryObjects[index].SurfacePattern;
            go.GO998 = geometryObjects[index].Document;
            go.GO999 = geometryObjects[index].Comment;
            go.GP = geometryObjects[index].PointData.Select(x => new DATAHGGOGP
            {
                GP001 = x.Name,
                GP002 = x.CoordinateSystemIndication,
                GP003 = x.X.ToDecimal().ToString(CultureInfo.InvariantCulture),
                GP004 = x.Y.ToDecimal().ToString(CultureInfo.InvariantCulture),
                GP007 = x.Z.ToDecimal().ToString(CultureInfo.InvariantCulture),
                GP008 = x.LocationAccuracy,
                GP009 = x.HeightAccuracy,
                GP010 = x.AltitudeSystemIndication,
                GP101 = x.Type,
                GP102 = x.NextPointArcOrientation,
                GP999 = x.Comment,
            }).ToList();
        }
        #endregion HGGO

        /// <summary>
        /// Maps a parsed WKT kind to a record type code: Point gives "Pkt", Line gives "L", and
        /// polygons as well as any other kind give "Poly". CreateSingleShapeString accepts each of
        /// these codes when turning records back into WKT.
        /// </summary>
        private static string ShapeType(WktShapeType shapeType)
        {
            switch (shapeType)
            {
                case WktShapeType.Point:
                    return "Pkt";
                case WktShapeType.Line:
                    return "L";
                default:
                    return "Poly";
            }
        }

        /// <summary>
        /// Returns one point sequence per part and reports the detected kind through shapeType.
        /// </summary>
        private static List<IEnumerable<WktPoint>> GetPointFromWkt(string shapeString, out WktShapeType shapeType)
        {
            shapeType = shapeString.GetShapeTypeFromString();
            switch (shapeType)
            {
                case WktShapeType.Point:
                    // Point and line text go through the same helper and always form a single
                    // part.
                    return new List<IEnumerable<WktPoint>> { shapeString.FromWktLineToPointWkt() };
                case WktShapeType.Line:
                    return new List<IEnumerable<WktPoint>> { shapeString.FromWktLineToPointWkt() };
                case WktShapeType.Polygon:
                    return shapeString.FromWktPolygon();
                default:
                    // An unrecognized kind gives no parts, so the WKT path of GetKgGo and GetHgGo
                    // produces no records.
                    return new List<IEnumerable<WktPoint>>();
            }
        }

        /// <summary>
        /// Picks the WKT form for a set of records. A null or empty list gives null and a single
        /// record gives its own shape. Any "Pkt" or "Kr" record among several gives one point;
        /// otherwise the result is a polygon built from single-point records.
        /// </summary>
        private static string CreateShapeString(List<Go> dataGo)
        {
            if (!(dataGo?.Count > 0))
            {
                return null;
            }

            // Runs before the count check, so a lone "Kr" record reaches CreateSingleShapeString
            // already filtered to its "M" points.
            dataGo = CleanUpCircles(dataGo);

            if (dataGo.Count == 1)
            {
                return CreateSingleShapeString(dataGo[0]);
            }

            // With several records, one "Pkt" or "Kr" record turns the whole result into a single
            // point chosen by CreatePointShape, even when the other records are lines or polygons.
            if (dataGo.Any(x => x.GO003 == "Pkt" || x.GO003 == "Kr"))
            {
                return CreatePointShape(dataGo);
            }

            return CreateMultiShapeString(dataGo);
        }

        /// <summary>
        /// Returns a list in which every "Kr" record keeps only points whose GP101 is "M". Those
        /// records are cloned first, so the caller's Go objects are not changed. Other records are
        /// added as the same objects, and a list without "Kr" records is returned as it is. A "Kr"
        /// record with no "M" points ends up with an empty Gp.
        /// </summary>
        private static List<Go> CleanUpCircles(List<Go> dataGo)
        {
            if (!dataGo.Any(t => t.GO003 == "Kr"))
            {
                return dataGo;
            }

            var result = new List<Go>();

            foreach (var data in dataGo)
            {
                if (data.GO003 == "Kr")
                {
                    var copy = (Go)data.Clone();
                    copy.Gp = copy.Gp?.Where(t => t.GP101 == "M").ToList();
                    result.Add(copy);
                }
                else
                {
                    result.Add(data);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the record has no points or when its GO003 is none of the listed
        /// codes.
        /// </summary>
        private static string CreateSingleShapeString(Go datakggo)
        {
            if (!(datakggo.Gp?.Count > 0))
            {
                return null;
            }
            switch (datakggo.GO003)
            {
                case "L":
                    return GetLineWkt(datakggo);
                case "Pkt":
                case "Kr":
                    return GetPointWkt(datakggo);
                case "Poly":
                case "Fl":
                    return GetPolyWkt(datakggo);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only records holding exactly one point contribute, each as a one-point part; records
        /// with zero or several points are skipped. For three records with 1, 3 and 1 points the
        /// polygon gets two parts, and if no record qualifies the result is null.
        /// </summary>
        private static string CreateMultiShapeString(List<Go> dataGo)
        {
            var shape = new List<List<WktPoint>>();
            foreach (var data in dataGo)
            {
                if (data.Gp is { Count: 1 })
                {
                    var polyPoints = data.Gp.Select(x => new WktPoint
                    {
                        X = (x.GP003 ?? x.GP005).ToDecimal(CultureInfo.InvariantCulture),
                        Y = (x.GP004 ?? x.GP006).ToDecimal(CultureInfo.InvariantCulture),
                        Z = x.GP007.ToDecimal(CultureInfo.InvariantCulture)
                    }).ToList();
                    shape.Add(polyPoints);
                }
            }

            if (shape.Count == 0)
            {
                return null;
            }

            // Uses the ShapeWKTHelper overload that takes a list of parts, not the single-ring
            // ToPolygon used by GetPolyWkt.
            return ToPolygon(shape);
        }

        /// <summary>
        /// Reduces several records to one WKT point. The first point of the first record whose
        /// GO002 is "D" wins when its X and Y both parse. Otherwise the loop below fills in the
        /// missing values from each record's first point.
        /// </summary>
        private static string CreatePointShape(List<Go> dataGo)
        {
            var main = dataGo.FirstOrDefault(go => go.GO002 == "D");
            var flag = false;
            decimal? x = null;
            decimal? y = null;
            decimal? z = null;
            if (main?.Gp is { Count: > 0 })
            {
                // A main record without points is left to the fallback scan below.
                var tam = main.Gp[0];
                // A Z parsed from the main record is kept and stops the loop from choosing a point
                // by height.
                if (decimal.TryParse(tam.GP007, NumberStyles.Any, CultureInfo.InvariantCulture, out var tam7))
                {
                    z = tam7;
                    flag = true;
                }

                // GP005 and GP006 are read only when GP003 or GP004 is null.
                if (decimal.TryParse(tam.GP003 ?? tam.GP005, NumberStyles.Any,
                    CultureInfo.InvariantCulture, out var tam3))
                {
                    x = tam3;
                }

                if (decimal.TryParse(tam.GP004 ?? tam.GP006, NumberStyles.Any,
                    CultureInfo.InvariantCulture, out var tam4))
                {
                    y = tam4;
                }

                // Z may still be null here and is passed to ToWKTPoint as it is.
                if (x.HasValue && y.HasValue)
                {
                    return ShapeWKTHelper.ToWKTPoint(x, y, z);
                }
            }

            // The scan also visits the main record again.
            foreach (var data in dataGo)
            {
                if (!(data.Gp is { Count: > 0 }))
                {
                    continue;
                }

                var p = data.Gp[0];
                var useThisPoint = false;
                // Without a main Z, the first point with the highest parsable Z decides X and Y.
                // For first points with Z 10, 12 and 11, Z ends at 12 and X and Y come from the
                // second record, provided they parse. A later equal Z does not replace it, because
                // the comparison is strict.
                if (!flag && decimal.TryParse(p.GP007, NumberStyles.Any, CultureInfo.InvariantCulture, out var zMax))
                {
                    if (!z.HasValue || z < zMax)
                    {
                        z = zMax;
                        useThisPoint = true;
                    }
                }
                else
                {
                    // When a main Z is set or this point's Z does not parse, the point supplies X
                    // and Y only while X is still unset; a missing Y alone is still filled by the
                    // check below.
                    useThisPoint = !x.HasValue;
                }

                if (!x.HasValue || useThisPoint)
                {
                    if (decimal.TryParse(p.GP003 ?? p.GP005, NumberStyles.Any,
                        CultureInfo.InvariantCulture, out var xValue))
                    {
                        x = xValue;
                    }
                }

                if (!y.HasValue || useThisPoint)
                {
                    if (decimal.TryParse(p.GP004 ?? p.GP006, NumberStyles.Any,
                        CultureInfo.InvariantCulture, out var yValue))
                    {
                        y = yValue;
                    }
                }
            }

            // If no record yields parsable values, the coordinates passed here stay null.
            return ShapeWKTHelper.ToWKTPoint(x, y, z);
        }

        /// <summary>
        /// Builds one polygon ring from all points in their stored order.
        /// </summary>
        private static string GetPolyWkt(Go go)
        {
            var polyPtList = go.Gp.Select(x => new WktPoint { X = (x.GP003 ?? x.GP005).ToDecimal(CultureInfo.InvariantCulture), Y = (x.GP004 ?? x.GP006).ToDecimal(CultureInfo.InvariantCulture), Z = x.GP007.ToDecimal(CultureInfo.InvariantCulture) })
                .AsEnumerable();
            return ShapeWKTHelper.ToPolygon(new List<WktPoint>(polyPtList));
        }

        /// <summary>
        /// Writes all points, in order, as a line using the "LINESTRING ZM" tag given to
        /// ToMultiPoint.
        /// </summary>
        private static string GetLineWkt(Go go)
        {
            var linePointWktList = go.Gp.Select(x =>
                    new WktPoint { X = (x.GP003 ?? x.GP005).ToDecimal(CultureInfo.InvariantCulture), Y = (x.GP004 ?? x.GP006).ToDecimal(CultureInfo.InvariantCulture), Z = x.GP007.ToDecimal(CultureInfo.InvariantCulture) })
                .AsEnumerable();
            return ShapeWKTHelper.ToMultiPoint("LINESTRING ZM", linePointWktList);
        }

        /// <summary>
        /// Only the first point becomes the WKT point and any further points are ignored. For "Kr"
        /// this is the first point whose GP101 is "M"; after CleanUpCircles it is also the first
        /// remaining point.
        /// </summary>
        private static string GetPointWkt(Go go)
        {
            List<WktPoint> wktPointlist;
            if (go.GO003 == "Kr")
            {
                wktPointlist = go.Gp.Where(t => t.GP101 == "M").Select(x =>
                        new WktPoint { X = (x.GP003 ?? x.GP005).ToDecimal(CultureInfo.InvariantCulture), Y = (x.GP004 ?? x.GP006).ToDecimal(CultureInfo.InvariantCulture), Z = x.GP007.ToDecimal(CultureInfo.InvariantCulture) })
                    .ToList();
            }
            else
            {
                wktPointlist = go.Gp.Select(x =>
                        new WktPoint { X = (x.GP003 ?? x.GP005).ToDecimal(CultureInfo.InvariantCulture), Y = (x.GP004 ?? x.GP006).ToDecimal(CultureInfo.InvariantCulture), Z = x.GP007.ToDecimal(CultureInfo.InvariantCulture) })
                    .ToList();
            }
            var wktpoint = wktPointlist.First();
            return ShapeWKTHelper.ToWKTPoint(wktpoint.X, wktpoint.Y, wktpoint.Z, wktpoint.M);
        }

        /// <summary>
        /// Working copy of one record. Node and section records are both converted into it, so one
        /// set of WKT builders serves both.
        /// </summary>
        private class Go : ICloneable
        {
            public string GO001 { get; set; }

            public string GO002 { get; set; }

            public string GO003 { get; set; }

            public string GO999 { get; set; }

            public List<Gp> Gp { get; set; }

            /// <summary>
            /// Clones the point list as well, so filtering the copy's points leaves the source
            /// record untouched; strings are immutable, so sharing them is enough.
            /// </summary>
            public object Clone()
            {
                var go = (Go)MemberwiseClone();

                go.Gp = Gp?.Select(t => (Gp)t.Clone()).ToList();

                return go;
            }
        }

        /// <summary>
        /// Point entry copied from either record type, with the coordinate fields normalized on
        /// construction.
        /// </summary>
        private class Gp : ICloneable
        {
            /// <summary>
            /// X, Y and Z pass through ToDecimal and are rewritten with the invariant culture, so
            /// later parsing with CultureInfo.InvariantCulture sees a single number format; all
            /// other fields are copied unchanged.
            /// </summary>
            public Gp(DATAHGGOGP dataGp)
            {
                GP001 = dataGp.GP001;
                GP002 = dataGp.GP002;
                GP003 = dataGp.GP003.ToDecimal().ToString(CultureInfo.InvariantCulture); ;
                GP004 = dataGp.GP004.ToDecimal().ToString(CultureInfo.InvariantCulture); ;
                GP005 = dataGp.GP005;
                GP006 = dataGp.GP006;
                GP007 = dataGp.GP007.ToDecimal().ToString(CultureInfo.InvariantCulture); ;
                GP008 = dataGp.GP008;
                GP009 = dataGp.GP009;
                GP010 = dataGp.GP010;
                GP101 = dataGp.GP101;
                GP102 = dataGp.GP102;
                GP999 = dataGp.GP999;
            }

            /// <summary>
            /// Applies the same normalization as the section constructor, for node point entries.
            /// </summary>
            public Gp(DATAKGGOGP dataGp) {
                GP001 = dataGp.GP001;
                GP002 = dataGp.GP002;
                GP003 = dataGp.GP003.ToDecimal().ToString(CultureInfo.InvariantCulture); ;
                GP004 = dataGp.GP004.ToDecimal().ToString(CultureInfo.InvariantCulture); ;
                GP005 = dataGp.GP005;
                GP006 = dataGp.GP006;
                GP007 = dataGp.GP007.ToDecimal().ToString(CultureInfo.InvariantCulture); ;
                GP008 = dataGp.GP008;
                GP009 = dataGp.GP009;
                GP010 = dataGp.GP010;
                GP101 = dataGp.GP101;
                GP102 = dataGp.GP102;
                GP999 = dataGp.GP999;
            }

            public string GP001 { get; set; }

            public string GP002 { get; set; }

            public string GP003 { get; set; }

            public string GP004 { get; set; }

            public string GP005 { get; set; }

            public string GP006 { get; set; }

            public string GP007 { get; set; }

            public string GP008 { get; set; }

            public string GP009 { get; set; }

            public string GP010 { get; set; }

            public string GP101 { get; set; }

            public string GP102 { get; set; }

            public string GP999 { get; set; }

            /// <summary>
            /// A member-wise copy is a full copy here because every property is a string.
            /// </summary>
            public object Clone()
            {
                return MemberwiseClone();
            }
        }
    }
}
