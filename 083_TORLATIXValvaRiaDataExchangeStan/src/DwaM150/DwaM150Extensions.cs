/*
 * Extension methods that build AssetGeometry records from DWA-M150 import data and link them
 * through connections. ToAssetGeometry creates a node geometry and fills it through
 * UpdateAssetGeometry, which takes the upper and lower points from GetGeometryPoints. For a DATAHG
 * record and its section, the Get*NodeAssetGeometry methods create bare end geometries. The
 * Append*NodeConnection methods add the section to a geometry as a connection, using the first or
 * last point from GetPointsFromKanten. Source falls back to DWA-M150 when no schema type is
 * configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using CalveFen.Data.Model.MetaData.Geometry;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using PointData = CalveFen.Data.Model.MetaData.Geometry.PointData;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150
{
    internal static class DwaM150Extensions
    {
        private const string ASSETGEOMERTY_DEFAULT_SOURCE = "DWA-M150";

        /// <summary>
        /// X, Y and Z are taken from the point through ToDecimal and the confidences are copied as
        /// they are, but the point type comes from the GO entry's GO002, so both the entry and the
        /// point are needed.
        /// </summary>
        private static PointData CreatePointData(IGeometry go, IGeometryPoint gp)
        {
            return new PointData()
            {
                X = gp.GP003.ToDecimal(),
                Y = gp.GP004.ToDecimal(),
                Z = gp.GP007.ToDecimal(),
                PointType = go.GO002,
                ConfidenceXY = gp.GP008,
                ConfidenceZ = gp.GP009
            };
        }

        public static AssetGeometry ToAssetGeometry(this DATAKG anlage, NODE node, DataExchangeImportConfig config)
        {
            if (anlage == null || node == null)
            {
                return null;
            }

            // Id must be set first, because UpdateAssetGeometry does nothing unless the geometry's
            // Id equals node.OBJ_PK.
            AssetGeometry assetGeometrie = new AssetGeometry { Id = node.OBJ_PK };
            assetGeometrie.Source = config?.SchemaType ?? ASSETGEOMERTY_DEFAULT_SOURCE;

            assetGeometrie.UpdateAssetGeometry(anlage, node);

            return assetGeometrie;
        }

        /// <summary>
        /// Overwrites type, original id and type, length, both end points and WKT. It returns
        /// without change when any argument is null or the geometry's Id is not this node's, so a
        /// mismatched pairing leaves the geometry as it was.
        /// </summary>
        public static void UpdateAssetGeometry(this AssetGeometry geometry, DATAKG anlage, NODE node)
        {
            if (geometry == null || anlage == null || node == null || geometry.Id != node.OBJ_PK)
            {
                return;
            }

            var geometryPoints = anlage.GO.GetGeometryPoints(node.OBJ_Shape_WKT);

            geometry.Type = node.OBJ_Type;
            geometry.OriginalId = anlage.KG001;
            geometry.OriginalType = anlage.KG305;
            geometry.Length = anlage.KG211.ToDecimal();
            geometry.UpperPoint = geometryPoints.Item1;
            geometry.LowerPoint = geometryPoints.Item2;
            geometry.ShapeWkt = node.OBJ_Shape_WKT;
        }

        public static void AppendFromNodeConnection(this AssetGeometry fromNodeGeometry, DATAHG anlage, SECTION section)
        {
            if (fromNodeGeometry == null || anlage == null || section == null)
            {
                return;
            }

            // The section must start at this geometry, and a null OBJ_FromNode_REF never matches.
            // A connection to the same section is added only once, so repeated calls add nothing
            // more.
            if (fromNodeGeometry.Id != section.OBJ_FromNode_REF || fromNodeGeometry.Connections.Any(t => t.ConnectedAssetId == section.OBJ_PK))
            {
                return;
            }

            // Takes the first point over all GO entries: entries holding [p1, p2] and [p3] give
            // p1. With no points, the connection gets a null Point. The point type still comes
            // from the first GO entry, even for a point owned by a later one.
            var zPoint = anlage.GO.GetPointsFromKanten()?.FirstOrDefault();

            var point = zPoint == null ? null : CreatePointData(anlage.GO.FirstOrDefault(), zPoint);

            fromNodeGeometry.Connections.Add(new Connection()
            {
                ConnectedAssetId = section.OBJ_PK,
                ConnectedAssetOriginalId = anlage.HG001,
                ConnectedAssetOriginalType = anlage.HG313,
                Point = point
            });
        }

        public static void AppendToNodeConnection(this AssetGeometry toNodeGeometry, DATAHG anlage, SECTION section)
        {
            if (toNodeGeometry == null || anlage == null || section == null)
            {
                return;
            }

            if (toNodeGeometry.Id != section.OBJ_ToNode_REF || toNodeGeometry.Connections.Any(t => t.ConnectedAssetId == section.OBJ_PK))
            {
                return;
            }

            var lstPoints = anlage.GO.GetPointsFromKanten();

            // The last point is used only when at least two exist: [p1, p2] and [p3] give p3. A
            // lone point p1 is left to the from side, and this connection gets a null Point.
            var zPoint = lstPoints?.Count > 1 ? lstPoints.Last() : null;

            var point = zPoint == null ? null : CreatePointData(anlage.GO.FirstOrDefault(), zPoint);

            toNodeGeometry.Connections.Add(new Connection()
            {
                ConnectedAssetId = section.OBJ_PK,
                ConnectedAssetOriginalId = anlage.HG001,
                ConnectedAssetOriginalType = anlage.HG313,
                Point = point
            });
        }

        /// <summary>
        /// Builds a bare geometry holding only Id, Source and HG003 as original id, with no points
        /// or type. Its Id equals the section's from reference, so AppendFromNodeConnection accepts
        /// it. The to side works the same way with OBJ_ToNode_REF and HG004.
        /// </summary>
        public static AssetGeometry GetFromNodeAssetGeometry(this DATAHG anlage, SECTION section, DataExchangeImportConfig config)
        {
            if (anlage == null || section?.OBJ_FromNode_REF == null)
            {
                return null;
            }

            return new AssetGeometry()
            {
                Id = section.OBJ_FromNode_REF.Value,
                Source = config?.SchemaType ?? ASSETGEOMERTY_DEFAULT_SOURCE,
                OriginalId = anlage.HG003,
            };
        }

        public static AssetGeometry GetToNodeAssetGeometry(this DATAHG anlage, SECTION section, DataExchangeImportConfig config)
        {
            if (anlage == null || section?.OBJ_ToNode_REF == null)
            {
                return null;
            }

            return new AssetGeometry()
            {
                Id = section.OBJ_ToNode_REF.Value,
                Source = config?.SchemaType ?? ASSETGEOMERTY_DEFAULT_SOURCE,
                OriginalId = anlage.HG004,
            };
        }

        /// <summary>
        /// Returns (upper, lower), and either may be null. All points of all GO entries are
        /// flattened in order with Z as decimal, and WKT points match by exact Z equality, with the
        /// earliest flattened point winning. A two-point shape returns straight after matching, so
        /// the D and G rules below never apply to it. A one-point shape fills upper when the
        /// matched entry's GO002 is D and lower otherwise. An empty WKT or any other point count
        /// skips matching.
        /// </summary>
        public static ValueTuple<PointData, PointData> GetGeometryPoints(this IEnumerable<DATAKGGO> knotenGeometrie, string shapeWkt)
        {
            PointData upperPoint = null;
            PointData lowerPoint = null;

            var selectedPoints = knotenGeometrie.SelectMany(t => t.GP.Select(x => new
                                                   {
                                                       Geometry = t, Point = x, PointZ = x.GP007.ToDecimal()
                                                   }))
                                                .ToList();

            if (!string.IsNullOrEmpty(shapeWkt))
            {
                var shape = ShapeWKT.Parse(shapeWkt);

                if (shape.Points.Count() == 2)
                {
                    // For shape Z values 10.5 and 9.8, upper is the first point whose GP007 gives
                    // 10.5 and lower the first giving 9.8. When both shape Z values are equal, one
                    // point fills both.
                    var firstPoint = selectedPoints.FirstOrDefault(t => t.PointZ == (decimal)shape.Points.First().Z);
                    
                    if (firstPoint != null)
                    {
                        upperPoint = CreatePointData(firstPoint.Geometry, firstPoint.Point);
                    }

                    firstPoint = selectedPoints.FirstOrDefault(t => t.PointZ == (decimal)shape.Points.Last().Z);

                    if (firstPoint != null)
                    {
                        lowerPoint = CreatePointData(firstPoint.Geometry, firstPoint.Point);
                    }

                    return new ValueTuple<PointData, PointData>(upperPoint, lowerPoint);
                }

                if (shape.Points.Count() == 1)
                {
                    var firstPoint = selectedPoints.FirstOrDefault(t => t.PointZ == (decimal)shape.Points.First().Z);

                    if (firstPoint != null)
                    {
                        if (firstPoint.Geometry.GO002 == "D")
                        {
                            upperPoint = CreatePointData(firstPoint.Geometry, firstPoint.Point);
                        }
                        else
                        {
                            lowerPoint = CreatePointData(firstPoint.Geometry, firstPoint.Point);
                        }
                    }                    
                }
            }
            
            // Whenever a GO entry with GO002 "D" or "G" has a point, these steps overwrite whatever the WKT
            // matching above found. The matched points therefore stay only where no such entry
            // exists.
            var anlageBegPunkt = knotenGeometrie.Where(t => t.GO002 == "D")
                                                .Select(t => new { Geometry = t, Point = t.GP.FirstOrDefault() })
                                                .FirstOrDefault();
            var anlageEndPunkt = knotenGeometrie.Where(t => t.GO002 == "G")
                                                .Select(t => new { Geometry = t, Point = t.GP.FirstOrDefault() })
                                                .FirstOrDefault();

            if (anlageBegPunkt?.Point != null)
            {
                upperPoint = CreatePointData(anlageBegPunkt.Geometry, anlageBegPunkt.Point);
            }

            if (anlageEndPunkt?.Point != null)
            {
                lowerPoint = CreatePointData(anlageEndPunkt.Geometry, anlageEndPunkt.Point);
            }

            return new ValueTuple<PointData, PointData>(upperPoint, lowerPoint);
        }

        /// <summary>
        /// Flattens the GP lists of all entries in order and drops null points. The result is a new
        /// list, empty when there are no points, and the connection methods use its first and last
        /// items.
        /// </summary>
        public static List<IGeometryPoint> GetPointsFromKanten(this IEnumerable<DATAHGGO> geometrie)
        {
            return new List<IGeometryPoint>(geometrie.SelectMany(t => t?.GP).Where(t => t != null));
        }
    }
}
