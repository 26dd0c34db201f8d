/*
 * Turns network nodes into Eyeshot meshes and labels placed in shared scene coordinates.
 * ToRailParts converts a point sequence into consecutive line segments, skipping near-duplicate
 * points; node outlines and section paths both use it. RenderNode passes only "NOD" nodes that
 * have vertices, then builds the shape and then the label on node.ExternalItem. A node with
 * several vertices is swept downward from its outline, a node with one vertex becomes a parametric
 * NodeMesh, and a failed sweep falls back to a cylinder. All shapes and labels are shifted by
 * RenderSettings.Instance.Translation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
    public static class Extensions
    {
        /// <summary>
        /// A null or empty input, or one whose points all lie within 0.001 of the first, yields an
        /// empty list.
        /// </summary>
        public static List<Line> ToRailParts(this IEnumerable<Point3D> points)
        {
            var result = new List<Line>();
            if (points == null)
                return result;

            var firstPoint = points.FirstOrDefault();

            if (firstPoint == default(Point3D))
            {
                return result;
            }
            var realPoints = new List<Point3D> { firstPoint };
            Point3D p1 = firstPoint;
            // Each point is compared with the last kept point, not with its raw neighbour. For
            // example, from (0,0,0), (0,0,0.0005) and (0,0,0.002) the second point is dropped and
            // the third is kept.
            foreach (var p2 in points.Skip(1))
            {
                if (!((p2 - p1).ToVector().Length < 0.001))
                {
                    realPoints.Add(p2);
                    p1 = p2;
                }
            }

            // N kept points give N-1 lines, and each line starts where the previous one ended.
            var pStart = realPoints[0];
            for (int i = 1; i < realPoints.Count; i++)
            {
                var pEnd = realPoints[i];
                result.Add(new Line(pStart.X, pStart.Y, pStart.Z, pEnd.X, pEnd.Y, pEnd.Z));
                pStart = pEnd;
            }

            return result;
        }

        /// <summary>
        /// Used above to measure the distance between two points as the length of the difference
        /// vector.
        /// </summary>
        public static Vector3D ToVector(this devDept.Geometry.Point3D point) => new Vector3D(point.X, point.Y, point.Z);
    }
    class NodeRenderer
    {
        static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Exceptions are logged with the node key and are not rethrown.
        /// </summary>
        internal static void RenderNode(Node node)
        {
            try
            {
                if (node.Type != "NOD")
                {
                    return;
                }
                if (node.Vertices.Count == 0)
                {
                    return;
                }

                // The shape must be built first, because that step creates or replaces
                // ExternalItem and the label is written into it.
                Render3dShape(node);
                Render3dLabel(node);

            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Failed to render node {node?.Key}");
            }
        }

        /// <summary>
        /// The vertex count chooses the path: two or more vertices give a swept outline, and a
        /// single vertex gives a parametric mesh at the centroid.
        /// </summary>
        internal static void Render3dShape(Node node)
        {
            //polygon
            if (node.Vertices.Count > 1)
            {
                RenderPolygon(node);
                // The sweep and the fallback cone alike are shifted by the shared translation, as
                // the parametric mesh below is.
                node.ExternalItem.Shape3D.Translate(RenderSettings.Instance.Translation);
                return;
            }

            //not polygon
            node.ExternalItem = new GisObjectEntites();

            // Zero dimensions become 1 so the mesh has some size, but negative values pass through
            // unchanged. SizeDepth is taken from SizeHeightMeters, and every part is drawn as an
            // ellipse.
            var node3d = new Node3d
            {
                Height = node.HeightMeters == 0 ? 1 : node.HeightMeters,
                SizeWidth = node.SizeWidthMeters == 0 ? 1 : node.SizeWidthMeters,
                SizeDepth = node.SizeHeightMeters == 0 ? 1 : node.SizeHeightMeters,
                PositionX = node.Centroid.X,
                PositionY = node.Centroid.Y,
                PositionZ = node.Centroid.Z,
                Parts = node.NodeParts.Select(x => new NodePart3d
                {
                    PartType = x.Type,
                    SizeWidth = x.Size1,
                    SizeDepth = x.Size2,
                    Height = x.Height,
                    Shape = ShapeType.Ellipse
                }).ToList()
            };

            // The mesh is built at the centroid coordinates and then shifted by the shared
            // translation.
            var nodeMesh = NodeMesh.PrepareMesh(node3d);
            nodeMesh.Translate(RenderSettings.Instance.Translation);

            node.ExternalItem.Shape3D = nodeMesh;
        }

        internal static void Render3dLabel(Node node)
        {
            var settings = RenderSettings.Instance;

            var labelPosition = node.Centroid + settings.Translation;
            var position = labelPosition;
            var text = node.Key;
            var color = settings.NodeColor;
            var label = new devDept.Eyeshot.Labels.LeaderAndText(position, text, settings.LabelFont, color, RenderSettings.Instance.LabelLeaderOffset)
            {
                FillColor = settings.LabelBackground
            };
            node.ExternalItem.Label3D = label;
        }

        /// <summary>
        /// Rendering node as a sweep mesh
        /// </summary>
        private static void RenderPolygon(Node node)
        {
            // Heights below 1, including zero and negative values, become 1. The sweep path runs
            // downward from the centroid: with centroid z = 100 and height 2.5 it ends at z =
            // 97.5.
            var height = node.HeightMeters;
            if (height < 1)
            {
                height = 1;
            }
            var startPoint = node.Centroid;

            var nodeSweepLine = new CompositeCurve(new List<ICurve>
            {
                new Line(startPoint, new Point3D(startPoint.X, startPoint.Y, startPoint.Z - height))
            });

            // The outline comes from the node's vertices with near-duplicate points removed.
            var nodeParts = node.Vertices.ToRailParts();

            // Fewer than two parts cannot close into a polygon, so the fallback cone is used.
            if (nodeParts.Count < 2)
            {
                _logger.Warn($"Node {node.Key} has insufficient vertices ({nodeParts.Count}) to create polygon - using fallback mesh");
                CreateFallbackMesh(node, height, startPoint);
                return;
            }

            // Poligon kapalı mı kontrol et - değilse ilk ve son noktaları bağla
            if (nodeParts.Count > 0)
            {
                var firstPoint = nodeParts.First().StartPoint;
                var lastPoint = nodeParts.Last().EndPoint;

                // Eğer iki nokta birbirine çok yakın değilse, kapatma çizgisi ekle
                if (firstPoint.DistanceTo(lastPoint) > 0.001) // 1mm tolerança
                {
                    // For example, four square corners without a repeated first corner give three
                    // lines; the closing line makes four.
                    nodeParts.Add(new Line(lastPoint, firstPoint));
                    _logger.Debug($"Node {node.Key} contour was open - added closing line");
                }
            }

            // The region is built from the outline, which is closed by this point.
            var nodeRect = new Region(new CompositeCurve(nodeParts));

            double width = 1;
            Mesh sweepMesh;
            try
            {
                // A failed sweep is logged and replaced by the fallback cylinder rather than
                // leaving the node without a shape.
                sweepMesh = nodeRect.SweepAsMesh(nodeSweepLine, width,
                                    sweepMethodType.RotationMinimizingFrames,
                                    Mesh.natureType.ColorSmooth);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Failed to create sweep mesh for node {node.Key} - using fallback cone");
                CreateFallbackMesh(node, height, startPoint);
                return;
            }

            // Any existing ExternalItem is kept; EntityData lets code that holds the mesh reach
            // its node.
            node.ExternalItem = node.ExternalItem ?? new GisObjectEntites();
            node.ExternalItem.Shape3D = sweepMesh;
            sweepMesh.EntityData = node;
        }

        private static void CreateFallbackMesh(Node node, double height, Point3D startPoint)
        {
            // Equal top and bottom radii of 0.5 give a cylinder of diameter 1, which is then moved
            // to the node centroid.
            var mesh = Mesh.CreateCone(0.5, 0.5, height, 20);
            mesh.Translate(startPoint.X, startPoint.Y, startPoint.Z);
            node.ExternalItem = node.ExternalItem ?? new GisObjectEntites();
            node.ExternalItem.Shape3D = mesh;
            mesh.EntityData = node;
        }
    }
}
