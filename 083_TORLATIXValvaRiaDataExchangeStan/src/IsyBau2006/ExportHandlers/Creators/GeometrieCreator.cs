/*
 * Builds the geometry block (GeometrieType) of the export for sections and nodes from the export
 * model. The two GetGeometrie entry points prefer geometry from a complex shape through
 * IsyBauShapeWktCreator. Otherwise they build point lists, edges (Kanten) and polygons from the
 * object's WKT or, when that is empty, from inspection observations. Each point gets coordinates,
 * accuracy levels and a wastewater point attribute chosen by its role (first, second, middle,
 * second-to-last, last, top, polyline) and by the nodes at either end. For section line strings,
 * the ends are moved to a computed RAP point, using node sizes and offsets scaled by template
 * units that the constructor reads once, or to a lateral RAP computed from clock position and
 * distance.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    /// <summary>
    /// Creator that the export handlers call per section or node. It reads the export model and
    /// configuration through the base creator and holds no per-call state.
    /// </summary>
    internal class GeometrieCreator : IsyBau2006BaseCreator
    {
        /// <summary>
        /// Export model fetched once from the context. The sections, nodes, inspections and
        /// observations queried below all come from it.
        /// </summary>
        readonly ValvariaModelExport m_model;
        /// <summary>
        /// Unit of the OBJ_Offset column in the section detail view. It scales section offsets in
        /// PrepareSectionEndingPoints and stays null when no section inspection, template, view or
        /// column is found.
        /// </summary>
        readonly TemplateUnits? sectionOffsetUnit;
        /// <summary>
        /// Unit of the OBJ_Size1 column in the node detail view. It scales node sizes in
        /// PrepareSectionEndingPoints and falls back to null like the section unit.
        /// </summary>
        readonly TemplateUnits? nodeObjSize1Unit;

        /// <summary>
        /// Only the first section inspection and the first node inspection are consulted. Their
        /// templates' units therefore apply to every section and node this instance exports.
        /// </summary>
        public GeometrieCreator(DataExchangeContext context) : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            var sectionInspections = m_model.SectionInspections.FirstOrDefault();
            var nodeInspections = m_model.NodeInspections.FirstOrDefault();

            Guid? sectionTemplateId = sectionInspections?.INS_Template_REF;
            Guid? nodeTemplateId = nodeInspections?.INS_Template_REF;

            WCTemplate sectionTemplate = null;
            WCTemplate nodeTemplate = null;
            if (sectionTemplateId != null)
            {
                sectionTemplate = TemplateCatalogProvider.GetWCTemplate(sectionTemplateId.Value);
            }

            if (nodeTemplateId != null)
            {
                nodeTemplate = TemplateCatalogProvider.GetWCTemplate(nodeTemplateId.Value);
            }
            // Looks up the "detail_n" view and its OBJ_Size1 column. Any missing link in the chain
            // leaves the unit null, which later becomes an empty unit string.
            nodeObjSize1Unit = nodeTemplate?.Views?.FirstOrDefault(v => v.Name == "detail_n")
                ?.Columns?.FirstOrDefault(c => c.BoundProperty.PropertyName == "OBJ_Size1")?.Unit;
            sectionOffsetUnit = sectionTemplate?.Views?.FirstOrDefault(v => v.Name == "detail_s")
                ?.Columns?.FirstOrDefault(c => c.BoundProperty.PropertyName == "OBJ_Offset")?.Unit;
        }

        /// <summary>
        /// Returns null when the configuration exports without coordinates, or when neither
        /// polygons nor edges could be built. Otherwise it wraps the data with comment, process
        /// description and object type and kind codes from the section.
        /// </summary>
        internal GeometrieType GetGeometrie(SECTION section)
        {
            if (m_config.ExportWithoutCoordinates)
            {
                return null;
            }

            GeometrieType shapeGeometry = null;
            GeometrieTypeGeometriedaten geometriedaten = null;

            //calculate from shape. If this method fails I will take shapeTags from inspection
            if (!string.IsNullOrEmpty(section.OBJ_Complex_Shape))
            {
                // A null result or null Geometriedaten from the complex-shape creator falls
                // through to the WKT/observation path below.
                shapeGeometry = IsyBauShapeWktCreator.GetGeometryData(section);
                geometriedaten = shapeGeometry?.Geometriedaten;
            }

            if (geometriedaten == null)
            {
                geometriedaten = GetGeometriedaten(section);
            }

            // Both lists come back null rather than empty when nothing was built, so this check
            // catches a section that has neither a shape nor usable observations.
            if (geometriedaten.Polygone == null && geometriedaten.Kanten == null)
            {
                return null;
            }

            var resultGeometry = new GeometrieType();
            resultGeometry.Geometriedaten = geometriedaten;
            // CRSLage is only known on the complex-shape path and stays null for geometry built
            // here.
            resultGeometry.CRSLage = shapeGeometry?.CRSLage;
            resultGeometry.Kommentar = section.OBJ_Geo_Comment;
            resultGeometry.Datenherkunft = section.OBJ_Geo_ProcessDescription;
            // An explicit OBJ_Geo_ObjArt wins. Otherwise lateral sections ("LAT") get "5" and
            // every other type gets "4". GeoObjekttyp defaults to "L".
            resultGeometry.GeoObjektart = section.OBJ_Geo_ObjArt.ToNullableString() ??
                                          (section.OBJ_Type == "LAT" ? "5" : "4");

            resultGeometry.GeoObjekttyp = !string.IsNullOrEmpty(section.OBJ_Geo_ObjectType)
                ? section.OBJ_Geo_ObjectType
                : "L";
            return resultGeometry;
        }

        /// <summary>
        /// Node counterpart of the section entry point. Unlike the section path, it returns a
        /// geometry even when Knoten and Polygone are both null. GeoObjekttyp defaults to "P".
        /// </summary>
        internal GeometrieType GetGeometrie(NODE node)
        {
            if (m_config.ExportWithoutCoordinates)
            {
                return null;
            }

            GeometrieType shapeGeometry = null;
            GeometrieTypeGeometriedaten geometriedaten;

            if (string.IsNullOrEmpty(node.OBJ_Complex_Shape))
            {
                geometriedaten = GetGeometriedaten(node);
            }
            else
            {
                shapeGeometry = IsyBauShapeWktCreator.GetGeometryData(node);
                geometriedaten = shapeGeometry.Geometriedaten;
            }

            var resultGeometry = new GeometrieType();
            resultGeometry.Geometriedaten = geometriedaten;
            resultGeometry.CRSLage = shapeGeometry?.CRSLage;
            resultGeometry.Kommentar = node.OBJ_Geo_Comment;
            resultGeometry.Datenherkunft = node.OBJ_Geo_ProcessDescription;

            if (node.OBJ_Geo_ObjArt != null)
            {
                resultGeometry.GeoObjektart = node.OBJ_Geo_ObjArt.ToNullableString();
            }

            resultGeometry.GeoObjekttyp = !string.IsNullOrEmpty(node.OBJ_Geo_ObjectType)
                ? node.OBJ_Geo_ObjectType
                : "P";
            // The kind is derived from the connection type only when OBJ_Geo_ObjArt gave nothing.
            // For example, a node with connection type "GA" gets "10", and an unknown or empty
            // type gets "1".
            if (string.IsNullOrEmpty(resultGeometry.GeoObjektart))
            {
                switch (node.OBJ_ConnectionType)
                {
                    case "AP":
                        resultGeometry.GeoObjektart = "8";
                        break;
                    case "NN":
                        resultGeometry.GeoObjektart = "9";
                        break;
                    case "GA":
                        resultGeometry.GeoObjektart = "10";
                        break;
                    case "RR":
                        resultGeometry.GeoObjektart = "11";
                        break;
                    case "SE":
                        resultGeometry.GeoObjektart = "12";
                        break;
                    case "ER":
                        resultGeometry.GeoObjektart = "13";
                        break;
                    case "BA":
                        resultGeometry.GeoObjektart = "36";
                        break;
                    default:
                        resultGeometry.GeoObjektart = "1";
                        break;
                }

                // "CON" nodes end up with "8" whatever their connection type, because this runs
                // after the switch.
                if (node.OBJ_Type == "CON")
                {
                    resultGeometry.GeoObjektart = "8";
                }
            }
            return resultGeometry;
        }

        /// <summary>
        /// Fallback data for a node: point list from its WKT or an observation, plus a polygon when
        /// its WKT is a polygon.
        /// </summary>
        private GeometrieTypeGeometriedaten GetGeometriedaten(NODE node)
        {
            return new GeometrieTypeGeometriedaten()
            {
                Knoten = GetKnoten(node),
                Polygone = GetPolygone(node)
            };
        }

        /// <summary>
        /// Fallback data for a section: a polygon (from WKT or observation points) and edges from a
        /// line-string WKT. Either may be null.
        /// </summary>
        private GeometrieTypeGeometriedaten GetGeometriedaten(SECTION section)
        {
            return new GeometrieTypeGeometriedaten()
            {
                Polygone = GetPolygone(section),
                Kanten = GetKanten(section)
            };
        }

        /// <summary>
        /// Edges come only from the section's own WKT. Both an empty WKT and a shape that yields no
        /// edges give null, so that the caller's null check works.
        /// </summary>
        private List<KanteType> GetKanten(SECTION section)
        {
            if (string.IsNullOrEmpty(section.OBJ_Shape_WKT))
            {
                return null;
            }

            var kanten = ProceedWithShape(section);
            if (kanten.Count > 0)
            {
                return kanten;
            }

            return null;
        }

        /// <summary>
        /// Turns the section's WKT points into a chain of edges. Lateral and section ends are first
        /// trimmed to their RAP points, and each point gets its role-based attribute.
        /// </summary>
        private List<KanteType> ProceedWithShape(SECTION section)
        {
            var parts = new List<KanteType>();
            var wkt = ShapeWKT.Parse(section.OBJ_Shape_WKT);
            if (wkt == null)
            {
                return parts;
            }

            // The shape is reversed before use, so points[0] is paired with the from-node and the
            // final point with the to-node below.
            wkt.ReverseShape();
            var points = wkt.Points.ToArray();
            if (points.Length == 0)
            {
                return parts;
            }

            // Both end nodes are looked up before the type branch because the first and last
            // points need their connection types.
            var nodeFrom = GetNode(section.OBJ_FromNode_REF);
            var nodeTo = GetNode(section.OBJ_ToNode_REF);
            if (section.OBJ_Type == "LAT")
            {
                points = PrepareLateralEndingPoints(points, section);
            }
            else if(section.OBJ_Type == "SEC")
            {
                // Node OBJ_Size1 values are passed as the distances for the start and end. The
                // section offset is the fallback for a node without a size.
                points = PrepareSectionEndingPoints(points, section.OBJ_Offset, nodeFrom.OBJ_Size1, nodeTo.OBJ_Size1);
            }

            // The first two and last two points get fixed attributes: node/RAP at each end, LHP in
            // between. Every point becomes one Kante endpoint, so n points give n-1 edges. Of three
            // points the middle one is the second-to-last, the RAP a lateral's end computation adds.
            List<PunktType> punkts = new List<PunktType>()
            {
                GetFirstPunktKante(section, points[0], nodeFrom),
            };
            // With exactly three points, no "second" point is added. The middle point is instead
            // treated as second-to-last, so the two lists never claim the same index.
            if (points.Length > 3)
            {
                punkts.Add(GetSecondPunktKante(section, points[1]));
            }
            // Take(points.Length - 4) yields nothing for four or fewer points. With five points
            // only points[2] becomes a middle LHP point, giving first, second, middle,
            // second-to-last, last and four edges.
            punkts.AddRange(points.Skip(2).Take(points.Length - 4).Select(point => GetMiddlePunktKante(section, point)));
            if (points.Length > 2)
            {
                punkts.Add(GetSecondButLastPunktKante(section, points[points.Length - 2]));
            }
            // With a single point, both the first and last Punkt are built from points[0], so one
            // zero-length edge results.
            punkts.Add(GetLastPunktKante(section, points[points.Length - 1], nodeTo));

            // Consecutive Punkt pairs become edges. Each Punkt object is shared as Ende of one
            // edge and Start of the next.
            for (int i = 0; i < punkts.Count - 1; i++)
            {
                parts.Add(new KanteType()
                {
                    Start = punkts[i],
                    Ende = punkts[i + 1]
                });
            }
            return parts;
        }

        /// <summary>
        /// Replaces the downstream end of a lateral with its connection geometry. When no RAP data
        /// can be derived, for example a missing clock position or parent pipe, the points are
        /// returned unchanged.
        /// </summary>
        private Point3D[] PrepareLateralEndingPoints(Point3D[] points, SECTION section)
        {
            var result = points;
            var rapData = GetRapCalculationData(section);
            if (rapData != null)
            {
                Point3D downstreamEnd = points.Last();
                var lateralRap = Calculations.CalculateLateralRAP(rapData);
                // The final point keeps the X/Y of the original shape end but takes the RAP
                // height, so the shape ends with a vertical step at the observation position.
                var observationPoint = new Point3D(points.Last().X, points.Last().Y, lateralRap.Z);

                // The extra 0.01 widens the cut-off slightly so that shape points lying right at
                // the RAP distance are dropped too.
                double RapToObservationDistance = (lateralRap - downstreamEnd).Length + 0.01;

                //Remove the points in the shape whose distance to observationPoint is smaller then the distance from the observation point to the rap
                result = points.TakeWhile(x => (x - downstreamEnd).Length >= RapToObservationDistance).Concat(new[] { lateralRap, observationPoint }).ToArray();
            }
            return result;
        }
        /// <summary>
        /// Moves both ends of a section inward by the node's size (or the section offset), so each
        /// end point becomes a RAP on the node boundary. Arrays with fewer than two points are
        /// returned as they are.
        /// </summary>
        private Point3D[] PrepareSectionEndingPoints(Point3D[] downstreamPoints, decimal? sectionOffset, decimal? fromNodeOffset, decimal? toNodeOffset)
        {
            if (downstreamPoints == null || downstreamPoints.Length < 2)
            {
                return downstreamPoints;
            }

            // The unit conversion factor for one value is computed once per call. An unknown or
            // null unit is passed as an empty string.
            double templateRealValue = 1 * MQData.TemplateUnit.toTemplateUnit(1, nodeObjSize1Unit?.ToString() ?? "");
            decimal? oneMeterInTemplateRealValue = (decimal)templateRealValue;
            double templateOffsetRealValue = 1 * MQData.TemplateUnit.toTemplateUnit(1, sectionOffsetUnit?.ToString() ?? "");
            decimal? sectionOffsetUnitValue = (decimal)templateOffsetRealValue;

            // Each nullable product is null if either factor is null, so the node size wins, then
            // the offset, then 0. A distance of 0 or below leaves that end untouched.
            double downstreamDistance = (double)(toNodeOffset * oneMeterInTemplateRealValue ?? sectionOffsetUnitValue * sectionOffset ?? 0);
            double upstreamDistance = (double)(fromNodeOffset * oneMeterInTemplateRealValue ?? sectionOffsetUnitValue * sectionOffset ?? 0);
            Point3D[] result = downstreamPoints;

            if (upstreamDistance > 0)
            {
                result = GetPointsWithRAPAtTheBeginning(downstreamPoints, upstreamDistance);
            }

            if (downstreamDistance > 0)
            {
                // The same start-side routine handles the end: the array is reversed, trimmed at
                // its new start and reversed back. Because it works on the result of the upstream
                // step, both ends can change.
                result = Enumerable.Reverse(GetPointsWithRAPAtTheBeginning(Enumerable.Reverse(result).ToArray(), downstreamDistance)).ToArray();
            }
            return result;
        }
        /// <summary>
        /// Keeps points[0] (the node position) and inserts a RAP at distance nodeRadius from it,
        /// then continues with the shape. Needs at least two points, which the caller guarantees.
        /// Falls back to the unchanged points when no RAP is found.
        /// </summary>
        private static Point3D[] GetPointsWithRAPAtTheBeginning(Point3D[] points, double nodeRadius)
        {
            List<Point3D> result = new List<Point3D>();
            result.Add(points[0]);

            Point3D? rap = null;
            int nextPointIndex = 1;

            var vectorToStartPoint = points[1] - points[0];
            // The first segment is measured in 3D here, while the walk in the else branch measures
            // only horizontal distance at the node's height.
            if ((vectorToStartPoint.Length - nodeRadius) > 0.000001)
            {
                //If the distance between startPoint and the first point in the shape is not within 0.0001 of the nodeRadius, we construct a line between those two points and calculate the intersection with the node. Otherwise we use the second point
                if (Math.Abs(vectorToStartPoint.Length - nodeRadius) > 0.0001)
                {
                    // Flattening before normalising puts the RAP at the node's height. Example: p0
                    // (0,0,0), p1 (3,4,2), radius 2 gives a direction of (0.6,0.8,0) and a RAP of
                    // (1.2,1.6,0), inserted between p0 and p1.
                    vectorToStartPoint.Z = 0;
                    vectorToStartPoint.Normalize();
                    rap = points[0] + (vectorToStartPoint * nodeRadius);
                }
            }
            else
            {
                // The first segment is no longer than the radius, so points are skipped until one
                // lies horizontally outside the node circle.
                Point3D nextPoint = points[nextPointIndex];
                while (new Point3D(nextPoint.X, nextPoint.Y, points[0].Z) - points[0] is var distance && distance.Length < nodeRadius)
                {
                    nextPointIndex++;
                    if (nextPointIndex >= points.Length)
                    {
                        break;
                    }
                    nextPoint = points[nextPointIndex];
                }

                // If every point lies inside the radius, the index runs past the end, no RAP is
                // computed and the fallback returns the original points.
                if (nextPointIndex < points.Length)
                {
                    Point3D leftPoint = points[nextPointIndex - 1];
                    Point3D rightPoint = points[nextPointIndex];
                    //Force points to be on the same plane as each other and the node
                    leftPoint.Z = points[0].Z;
                    rightPoint.Z = points[0].Z;
                    // Intersects the segment that crosses the node boundary with the sphere around
                    // points[0]. The points before that segment, except points[0], are dropped
                    // from the result.
                    rap = Calculations.GetLineSphereIntersections(leftPoint, rightPoint, points[0], nodeRadius);
                }
            }

            if (rap != null)
            {
                result.Add(rap.Value);
                result.AddRange(points.Skip(nextPointIndex));
            }
            else //Failback
            {
                // Covers the near-equal case (length within 0.0001 of the radius), the all-inside
                // case and a failed intersection.
                result = points.ToList();
            }

            return result.ToArray();
        }

        /// <summary>
        /// Builds one section polygon of kind "3" from its WKT, or from inspection observation
        /// points when the WKT is empty. Returns null when no shape exists or no edges were added.
        /// </summary>
        private List<GeometrieTypeGeometriedatenPolygon> GetPolygone(SECTION section)
        {
            var polygone = new List<GeometrieTypeGeometriedatenPolygon>();
            var polygoneItem = new GeometrieTypeGeometriedatenPolygon();
            polygoneItem.Polygonart = "3";
            polygoneItem.Kante = new List<KanteType>();

            var wkt = string.IsNullOrEmpty(section.OBJ_Shape_WKT)
                ? GetSectionPolygoneFromObservation(section)
                : ShapeWKT.Parse(section.OBJ_Shape_WKT);
            if (wkt == null)
            {
                return null;
            }

            // Only the edge count is checked afterwards. A non-polygon WKT adds no edges and so
            // gives null.
            TryGetPolygone(section, wkt, polygoneItem);

            if (polygoneItem.Kante.Count == 0)
            {
                return null;
            }
            polygone.Add(polygoneItem);
            return polygone;

        }

        /// <summary>
        /// Builds one node polygon of kind "2", but only from the node's own WKT. Every point is
        /// marked as polyline and so gets "SBW".
        /// </summary>
        private List<GeometrieTypeGeometriedatenPolygon> GetPolygone(NODE node)
        {
            var polygone = new List<GeometrieTypeGeometriedatenPolygon>();
            var polygoneItem = new GeometrieTypeGeometriedatenPolygon();
            polygoneItem.Polygonart = "2";
            polygoneItem.Kante = new List<KanteType>();
            if (string.IsNullOrEmpty(node.OBJ_Shape_WKT))
            {
                return null;
            }

            var wkt = ShapeWKT.Parse(node.OBJ_Shape_WKT);

            if (TryGetPolygone(node, wkt, polygoneItem))
            {
                if (polygoneItem.Kante.Count == 0)
                {
                    return null;
                }
                polygone.Add(polygoneItem);
                return polygone;
            }
            return null;
        }

        /// <summary>
        /// Adds one edge per polygon part. A three-point part also gets a Mitte point, and the
        /// other points of a longer part are left out.
        /// </summary>
        private bool TryGetPolygone(SECTION section, ShapeWKT wkt,
            GeometrieTypeGeometriedatenPolygon polygone)
        {
            if (!(wkt is PolygonShape polygonShape))
            {
                return false;
            }

            // Retrieve NodeFrom and NodeTo for PunktAttribute calculation
            NODE nodeFrom = GetNode(section.OBJ_FromNode_REF);
            NODE nodeTo = GetNode(section.OBJ_ToNode_REF);

            foreach (var part in polygonShape.Parts)
            {
                var kanteItem = new KanteType();
                var start = part.FirstOrDefault();
                var mitte = part.Count() == 3 ? (Point3D?)part.ElementAt(1) : null;
                var end = part.LastOrDefault();
                // The first/last role is decided by comparing coordinates with the shape's overall
                // first and last point. Any part start equal to that first point gets the
                // from-node attribute.
                kanteItem.Start = GetPunktKante(section, start,
                    polygonShape.Parts.First().FirstOrDefault() == start, false, nodeFrom, nodeTo);
                if (mitte != null)
                {
                    kanteItem.Mitte = GetPunktKante(section, mitte.Value,
                        false, false, nodeFrom, nodeTo);
                }
                kanteItem.Ende = GetPunktKante(section, end, false,
                    polygonShape.Parts.Last().LastOrDefault() == end, nodeFrom, nodeTo);
                polygone.Kante.Add(kanteItem);
            }

            return false;
        }

        /// <summary>
        /// A Point or MultiPoint shape gives the node's points directly. Otherwise a line string is
        /// tried. A shape of neither kind leaves the result null.
        /// </summary>
        private List<PunktType> GetKnoten(NODE node)
        {
            ShapeWKT shape = null;
            List<PunktType> punkts = null;
            if (string.IsNullOrEmpty(node.OBJ_Shape_WKT))
            {
                shape = GetNodeShapeFromObservation(node);
            }
            else
            {
                shape = ShapeWKT.Parse(node.OBJ_Shape_WKT);
            }

            // A MultiPoint without cover or chamber point returns false but has already set an
            // empty list, and TryGetLine then leaves that list in place.
            if (TryGetPoint(node, shape, ref punkts))
            {
                return punkts;
            }
            else
            {
                TryGetLine(node, shape, ref punkts);
            }

            return punkts;
        }

        /// <summary>
        /// Turns the observation points of a section's latest inspection into a chain of two-point
        /// polygon parts. It is used only when the section has no WKT of its own.
        /// </summary>
        private PolygonShape GetSectionPolygoneFromObservation(SECTION section)
        {
            var inspection = m_model.SectionInspections.Where(x => x.INS_Section_FK == section.OBJ_PK)
                .OrderByDescending(x => x.INS_StartDate).FirstOrDefault();
            if (inspection == null)
            {
                return null;
            }

            List<string> shapes;
            // For an abandoned inspection, all abandoned inspections of the same section, key and
            // job are combined in inspection-direction order, so that shapes from both directions
            // form one chain.
            if (!inspection.V_INS_Abandoned)
            {
                shapes = GetInspectionObservationShapes(inspection).ToList();
            }
            else
            {
                shapes = m_model.SectionInspections.Where(x => x.INS_Section_FK == section.OBJ_PK &&
                              x.V_INS_Abandoned &&
                              x.INS_Key == inspection.INS_Key &&
                              x.INS_Job_FK == inspection.INS_Job_FK).OrderBy(x => x.INS_InspectionDir)
                    .SelectMany(x => GetInspectionObservationShapes(x)).ToList();
            }

            // At least two shape strings are needed. After duplicates are removed and non-point
            // shapes dropped, fewer than two points can remain, and then the polygon has no parts
            // and the caller returns null.
            if (shapes.Count > 1)
            {
                // Example: three distinct point shapes A, B, C give the parts [A,B] and [B,C].
                var wktPoints = shapes.Distinct().Select(x => ShapeWKT.Parse(x) as PointShape)
                    .Select(x => x?.Points.FirstOrDefault()).OfType<Point3D>().ToList();
                var parts = new List<List<Point3D>>();
                for (int i = 0; i < wktPoints.Count - 1; i++)
                {
                    var part = new List<Point3D>() { wktPoints[i], wktPoints[i + 1] };
                    parts.Add(part);
                }
                return new PolygonShape(parts);
            }
            return null;
        }

        /// <summary>
        /// Returns the WKT strings of an inspection's observations that have a shape and one of the
        /// listed code-type flag values. The query runs lazily when the caller enumerates it.
        /// </summary>
        private IEnumerable<string> GetInspectionObservationShapes(SECINSP inspection)
        {
            IEnumerable<SECOBS> observations;
            var isForward = inspection.INS_InspectionDir == 1;
            observations = m_model.SectionObservations.Where(x =>
                x.OBS_Inspection_FK == inspection.INS_PK && !string.IsNullOrWhiteSpace(x.OBS_Shape_WKT));
            observations = observations.Where(x =>
                x.OBS_CodeTypeFlags == 1024 || x.OBS_CodeTypeFlags == 8 || x.OBS_CodeTypeFlags == 1 ||
                x.OBS_CodeTypeFlags == 2 || x.OBS_CodeTypeFlags == 4);
            // Direction 1 lists observations in sort order. Any other direction reverses them, so
            // the chain always runs in one pipe direction.
            if (isForward)
            {
                observations = observations.OrderBy(x => x.OBS_SortOrder);
            }
            else
            {
                observations = observations.OrderByDescending(x => x.OBS_SortOrder);
            }

            return observations.Select(x => x.OBS_Shape_WKT);
        }

        /// <summary>
        /// Finds a position for a "CON" node without WKT from the first section touching it. That
        /// is the section's line-string end, or the nearest observation of the section's latest
        /// inspection. Other node types return null.
        /// </summary>
        private ShapeWKT GetNodeShapeFromObservation(NODE node)
        {
            if (node.OBJ_Type != "CON")
            {
                return null;
            }

            var section = m_model.Sections.FirstOrDefault(x => x.OBJ_FromNode_REF == node.OBJ_PK || x.OBJ_ToNode_REF == node.OBJ_PK);
            if (section == null)
            {
                return null;
            }

            var inspection = m_model.SectionInspections.Where(x => x.INS_Section_FK == section.OBJ_PK)
                .OrderByDescending(x => x.INS_StartDate).FirstOrDefault();
            if (inspection == null)
            {
                return null;
            }

            // True when the inspection started at this node: direction 1 from the from-node, or
            // direction 2 from the to-node.
            var isInspectedFromNode = ((inspection.INS_InspectionDir == 1 && section.OBJ_FromNode_REF == node.OBJ_PK) ||
                                      (inspection.INS_InspectionDir == 2 && section.OBJ_ToNode_REF == node.OBJ_PK));

            var sectionLineString = ShapeWKT.Parse(section.OBJ_Shape_WKT) as LineStringShape;
            if (sectionLineString != null)
            {
                // Normally the start point is used when the inspection started at this node, else
                // the last point. The choice is swapped when the from-node is of connection type
                // "SE" and the line string is 3D.
                var nodeAtStart =
                    m_model.Nodes.Any(f => f.OBJ_PK == section.OBJ_FromNode_REF && f.OBJ_ConnectionType == "SE") &&
                    sectionLineString.Measurement == MeasurementType.ThreeDimensional;
                var numenClaturePointsInOrder = isInspectedFromNode ? 0 : sectionLineString.Points.Count() - 1;
                if (nodeAtStart)
                {
                    numenClaturePointsInOrder = isInspectedFromNode ? sectionLineString.Points.Count() - 1 : 0;
                }
                return new PointShape(sectionLineString.Points.ElementAt(numenClaturePointsInOrder));
            }

            // Without a line-string WKT, the observation closest to where the inspection started
            // is used: the smallest distance when it started at this node, else the largest.
            var observations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK);
            observations = isInspectedFromNode
                ? observations.OrderBy(x => x.OBS_Distance)
                : observations.OrderByDescending(x => x.OBS_Distance);
            var observation = observations.FirstOrDefault();

            if (observation != null)
            {
                return ShapeWKT.Parse(observation.OBS_Shape_WKT);
            }

            return null;
        }

        /// <summary>
        /// Adds one edge per polygon part of a node shape. Start, optional Mitte and end are all
        /// built with isPolyline set. Returns whether any edge was added.
        /// </summary>
        private bool TryGetPolygone(NODE node, ShapeWKT wkt, GeometrieTypeGeometriedatenPolygon polygone)
        {
            if (!(wkt is PolygonShape polygonShape))
            {
                return false;
            }

            foreach (var part in polygonShape.Parts)
            {
                var kanteItem = new KanteType();
                var start = part.FirstOrDefault();
                var mitte = part.Count() == 3 ? (Point3D?)part.ElementAt(1) : null;
                var end = part.LastOrDefault();
                kanteItem.Start = GetPunktKante(node, start,
                    false, true);
                if (mitte != null)
                {
                    kanteItem.Mitte = GetPunktKante(node, mitte.Value,
                        false, true);
                }
                kanteItem.Ende = GetPunktKante(node, end, false, true);
                polygone.Kante.Add(kanteItem);
            }

            return polygone.Kante.Count > 0;
        }

        /// <summary>
        /// Every point of a line string becomes one Punkt. The highest point (largest Z, the first
        /// one on ties) and any point equal to it are treated as on top.
        /// </summary>
        private bool TryGetLine(NODE node, ShapeWKT wkt, ref List<PunktType> punkts)
        {
            if (!(wkt is LineStringShape lineShape))
            {
                return false;
            }
            punkts = new List<PunktType>();
            var highestPoint = lineShape.Points.OrderByDescending(x => x.Z).FirstOrDefault();
            foreach (Point3D point in lineShape.Points)
            {
                var punkt = GetPunktKante(node, point, highestPoint == point, false);
                punkts.Add(punkt);
            }
            return true;
        }

        /// <summary>
        /// A single point is treated as the top point. For a MultiPoint, the cover point is the top
        /// point and the chamber point is added only when it differs from the cover point.
        /// </summary>
        private bool TryGetPoint(NODE node, ShapeWKT wkt, ref List<PunktType> punkts)
        {
            if (wkt is PointShape pointShape)
            {
                var punkt = GetPunktKante(node, pointShape.Points.First(), true, false);
                punkts = new List<PunktType>() { punkt };
                return true;
            }
            if (wkt is MultiPointShape multiPointShape)
            {
                punkts = new List<PunktType>();
                var coverPoint = NodeShapePointHelper.Cover.GetPoint(multiPointShape);
                var chamberPoint = NodeShapePointHelper.Chamber.GetPoint(multiPointShape);
                if (coverPoint.HasValue)
                {
                    punkts.Add(GetPunktKante(node, coverPoint.Value, true, false));
                }
                if (chamberPoint.HasValue && coverPoint != chamberPoint)
                {
                    punkts.Add(GetPunktKante(node, chamberPoint.Value, false, false));
                }
                return punkts.Any();
            }
            return false;
        }

        /// <summary>
        /// Chooses the first or last attribute variant for polygon points. First takes precedence
        /// when a point is both.
        /// </summary>
        PunktType GetPunktKante(SECTION section, Point3D point, bool isFirst, bool isLast, NODE nodeFrom,
            NODE nodeTo)
        {
            if (isFirst)
            {
                return GetFirstPunktKante(section, point, nodeFrom);
            }
            if (isLast)
            {
                return GetLastPunktKante(section, point, nodeTo);
            }
            return GetMiddlePunktKante(section, point);
        }

        /// <summary>
        /// Base point builder for sections. It copies X/Y/Z into the easting, northing and height
        /// fields, marks all three as specified, and sets the section's accuracy levels.
        /// </summary>
        private PunktType GetPunktKante(Point3D wktPoint, String sectionGeoPositionAccuracy,
            String sectionGeoHeightAccuracy)
        {
            return new PunktType()
            {
                Lagegenauigkeitsstufe = sectionGeoPositionAccuracy,
                Hoehengenauigkeitsstufe = sectionGeoHeightAccuracy,
                RechtswertSpecified = true,
                HochwertSpecified = true,
                PunkthoeheSpecified = true,
                Rechtswert = (decimal)wktPoint.X,
                Hochwert = (decimal)wktPoint.Y,
                Punkthoehe = (decimal)wktPoint.Z
            };
        }

        private PunktType GetMiddlePunktKante(SECTION section, Point3D wktPoint)
        {
            var result = GetPunktKante(wktPoint, section.OBJ_Geo_PositionAccuracy, section.OBJ_Geo_HeightAccuracy);
            result.PunktattributAbwasser = GetMiddlePunktAttributAbwasser();
            return result;
        }

        /// <summary>
        /// The first point's attribute depends on the from-node. When no rule applies, the
        /// attribute stays null and an error is logged, but the point is still returned.
        /// </summary>
        private PunktType GetFirstPunktKante(SECTION section, Point3D wktPoint, NODE nodeFrom)
        {
            var result = GetPunktKante(wktPoint, section.OBJ_Geo_PositionAccuracy, section.OBJ_Geo_HeightAccuracy);
            result.PunktattributAbwasser = GetFirstPunktattributAbwasser(section.OBJ_ConnectionType,
                nodeFrom.OBJ_ConnectionType, nodeFrom.OBJ_Type);
            if (result.PunktattributAbwasser == null)
            {
                m_logger.WriteErrorLine($"Cannot determine first PunktattributAbwasser for section {section.OBJ_PK}");
            }
            return result;
        }

        private PunktType GetSecondPunktKante(SECTION section, Point3D wktPoint)
        {
            var result = GetPunktKante(wktPoint, section.OBJ_Geo_PositionAccuracy, section.OBJ_Geo_HeightAccuracy);
            result.PunktattributAbwasser = GetSecondPunktattributAbwasser(section.OBJ_Type);
            return result;
        }

        private PunktType GetSecondButLastPunktKante(SECTION section, Point3D wktPoint)
        {
            var result = GetPunktKante(wktPoint, section.OBJ_Geo_PositionAccuracy, section.OBJ_Geo_HeightAccuracy);
            result.PunktattributAbwasser = GetSecondButLastPunktattributAbwasser();
            return result;
        }

        /// <summary>
        /// The last point's attribute depends on section type and to-node. A null attribute is
        /// logged as an error and the point is still used.
        /// </summary>
        private PunktType GetLastPunktKante(SECTION section, Point3D wktPoint, NODE nodeTo)
        {
            var result = GetPunktKante(wktPoint, section.OBJ_Geo_PositionAccuracy, section.OBJ_Geo_HeightAccuracy);
            result.PunktattributAbwasser =
                GetLastPunktattributAbwasser(section.OBJ_Type, nodeTo.OBJ_ConnectionType, nodeTo.OBJ_Type);
            if (result.PunktattributAbwasser==null)
            {
                m_logger.WriteErrorLine($"Cannot determine last PunktattributAbwasser for section {section.OBJ_PK}");
            }
            return result;
        }

        /// <summary>
        /// Rules in order: with ExportPipeStart off, a "NOD" from-node gives "SMP". Then come the
        /// from-node connection type and the section connection type. Then "PAU" with
        /// ExportPipeStart off, else null.
        /// </summary>
        private string GetFirstPunktattributAbwasser(string sectionConnectionType, string fromNodeConnectionType,
            string fromNodeType)
        {
            if (fromNodeType == "NOD" && m_config.FileName.ExportPipeStart == false)
            {
                return "SMP";
            }

            if (!string.IsNullOrEmpty(fromNodeConnectionType))
            {
                return fromNodeConnectionType;
            }

            if (!string.IsNullOrEmpty(sectionConnectionType))
            {
                return sectionConnectionType;
            }

            if (m_config.FileName.ExportPipeStart == false)
            {
                return "PAU";
            }
            return null;
        }
        /// <summary>
        /// Rules in order: a "SEC" section with ExportPipeStart off gives "SMP". A lateral gives
        /// "SMP" at a "NOD" node and "AP" otherwise. Other cases take the to-node connection type,
        /// or null.
        /// </summary>
        private string GetLastPunktattributAbwasser(string sectionType, string toNodeConnectionType, string toNodeType)
        {
            if (sectionType == "SEC" && m_config.FileName.ExportPipeStart == false)
            {
                return "SMP";
            }

            if (sectionType == "LAT" && toNodeType == "NOD")
            {
                return "SMP";
            }

            if (sectionType == "LAT" && toNodeType != "NOD")
            {
                return "AP";
            }

            if (!string.IsNullOrEmpty(toNodeConnectionType))
            {
                return toNodeConnectionType; 

            }
            return null;
        }
        /// <summary>
        /// Sections ("SEC") mark their second point as "RAP", matching the RAP inserted by
        /// PrepareSectionEndingPoints. All other types get "LHP".
        /// </summary>
        private string GetSecondPunktattributAbwasser(string sectionType)
        {
            if (sectionType == "SEC")
            {
                return "RAP";
            }
            return "LHP";
        }
        private string GetSecondButLastPunktattributAbwasser()
        {
            return "RAP";
        }
        private string GetMiddlePunktAttributAbwasser()
        {
            return "LHP";
        }

        /// <summary>
        /// Collects what the lateral RAP calculation needs: clock position, the parent pipe's
        /// height and width, and the point and direction on the parent pipe at OBJ_Distance.
        /// Returns null whenever any input is missing.
        /// </summary>
        private RapCalculationData GetRapCalculationData(SECTION section)
        {
            if (section == null || section.OBJ_ClockPos == null || section.OBJ_Distance == null)
            {
                return null;
            }
            // The shape value list comes from the template of the lateral's first inspection. A
            // template without that list yields an empty list.
            var shapeTemplate = section?.Inspections.FirstOrDefault()?.INS_Template_REF;
            if (shapeTemplate is null)
            {
                return null;
            }
            TemplateValueList value_list =
                TemplateCatalogProvider.GetWCTemplate(shapeTemplate.Value).GetValueList(nameof(SECTION), nameof(SECTION.OBJ_Shape)) ??
                new TemplateValueList();
            // The parent is the non-deleted section referenced by OBJ_Section_REF. It needs
            // OBJ_Size1, which becomes the profile height.
            SECTION parentSectionEntity =
                m_model.Sections.Where(sec => !sec.OBJ_Deleted.HasValue && sec.OBJ_PK == section.OBJ_Section_REF)
                    .FirstOrDefault();
            if (parentSectionEntity is null || parentSectionEntity.OBJ_Size1.HasValue == false)
            {
                return null;
            }


            // Matches the parent's OBJ_Shape against item keys or the first sub-item value. The
            // matched item's InternalKey becomes the EShape, and a number that is not a defined
            // EShape gives Circle.
            EShape pipe_shape =
                (from item in value_list.Items
                 where item.Key == parentSectionEntity.OBJ_Shape ||
                       item.Value?.Items[0].Value == parentSectionEntity.OBJ_Shape
                 select int.TryParse(item.InternalKey, out var internalKey) is var isValid &&
                        !Enum.IsDefined(typeof(EShape), internalKey)
                     ? EShape.Circle
                     : (EShape)internalKey).FirstOrDefault();
            // Any shape other than Egg or Rectangle, including no match, is treated as Circle.
            // Only the two non-circular shapes need OBJ_Size2.
            if (parentSectionEntity.OBJ_Shape is null ||
                (pipe_shape != EShape.Egg && pipe_shape != EShape.Rectangle))
            {
                pipe_shape = EShape.Circle;
            }
            if (pipe_shape != EShape.Circle)
            {
                if (parentSectionEntity.OBJ_Size2.HasValue == false)
                {
                    return null;
                }
            }

            // The parent's path comes from the WKT of its first inspection and is reversed,
            // matching the ReverseShape applied to section shapes, before the distance is measured
            // along it.
            var pipeShape =
                ShapeWKT.Parse(parentSectionEntity?.Inspections?.FirstOrDefault()?.INS_Shape_WKT)?.Points.ToList();
            if (pipeShape == null)
            {
                return null;
            }
            pipeShape.Reverse();
            var direction = TORLATIX.ValvaRia.SDK.GIS.Tools.GetShapeDirectionAtGivenPoint(pipeShape, (double)section.OBJ_Distance.Value);
            var pointOnLine = TORLATIX.ValvaRia.SDK.GIS.Tools.GetPointOnShape(pipeShape, (double)section.OBJ_Distance.Value, false);

            RapCalculationData result = new RapCalculationData();
            result.ClockPosition = (int)section.OBJ_ClockPos.Value;
            result.ParentSectionHeight = (double)parentSectionEntity.OBJ_Size1.Value;
            // A circular parent uses its height as width. Otherwise OBJ_Size2 is the width.
            result.ParentSectionWidth = pipe_shape == EShape.Circle ? result.ParentSectionHeight : (double)parentSectionEntity.OBJ_Size2.Value;
            result.ObservationPoint = pointOnLine;
            result.ParentSectionDirection = direction;

            return result;
        }

        /// <summary>
        /// Builds a node point with the node's position accuracy and a role-based attribute. Height
        /// accuracy and the height flag are set only for a non-zero Z, although the height value
        /// itself is always written.
        /// </summary>
        private PunktType GetPunktKante(NODE node, Point3D point, bool isOnTop, bool isPolyline)
        {
            var result = new PunktType();
            result.RechtswertSpecified = true;
            result.HochwertSpecified = true;

            result.Lagegenauigkeitsstufe = node.OBJ_Geo_PositionAccuracy;
            result.PunktattributAbwasser = GetPunktattributAbwasser(node, isOnTop, isPolyline);
            if (point.Z != 0)
            {
                result.PunkthoeheSpecified = true;
                result.Hoehengenauigkeitsstufe = node.OBJ_Geo_HeightAccuracy;
            }
            if (result.IsEmpty)
            {
                return null;
            }
            // For "SMP" points, the chamber point provided by the node is used when one exists, so
            // this can differ from the shape point passed in.
            var pointToUse = result.PunktattributAbwasser == "SMP"
                ? node.GetChamberFromWktOrCalculatedFromCover() ?? point
                : point;
            result.Rechtswert = (decimal)pointToUse.X;
            result.Hochwert = (decimal)pointToUse.Y;
            result.Punkthoehe = (decimal)pointToUse.Z;
            return result;
        }

        /// <summary>
        /// Converts a WKT coordinate to a Point3D. A null coordinate gives the origin (0,0,0).
        /// </summary>
        private Point3D WKTCoordToPoint3D(WKTCoord wktPoint)
        {
            return new Point3D()
            {
                X = wktPoint?.X ?? 0,
                Y = wktPoint?.Y ?? 0,
                Z = wktPoint?.Z ?? 0
            };
        }

        /// <summary>
        /// Top points get "GOK" when the node has a connection type, else "SBD" for "BLD" nodes and
        /// "DMP" for others. Polyline points get "SBW". Any other point gets the connection type,
        /// or "KOP" for "BLD" nodes and "SMP" for others.
        /// </summary>
        private string GetPunktattributAbwasser(NODE node, bool isOnTop, bool isPolyline)
        {
            if (isOnTop)
            {
                if (string.IsNullOrWhiteSpace(node.OBJ_ConnectionType))
                {
                    return node.OBJ_Type == "BLD" ? "SBD" : "DMP";
                }
                return "GOK";
            }
            if(isPolyline)
            {
                return "SBW";
            }
            if (!string.IsNullOrWhiteSpace(node.OBJ_ConnectionType))
            {
                return node.OBJ_ConnectionType;
            }
            return node.OBJ_Type == "BLD" ? "KOP" : "SMP";
        }
    }
}
