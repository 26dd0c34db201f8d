/*
 * Builds the Eyeshot entities for GIS nodes: meshes, ground circles, 3D leader labels and flat
 * ground labels. Each new entity is stored on the node's entity holder and recorded in a
 * ChangedEntities set. RenderNode handles live nodes and RenderOriginalNode handles imported ones.
 * Both skip nodes with no points or a line shape, make sure a holder exists, wrap the node in a
 * NodeWorkingObject, and dispatch by node type and shape. Every mesh that gets placed goes through
 * Finalize3dShapeRender, which applies the final translation and registers the mesh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Circle = devDept.Eyeshot.Entities.Circle;
using Line = devDept.Eyeshot.Entities.Line;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Point3D = devDept.Geometry.Point3D;
using GisPoint3D = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D;
using Text = devDept.Eyeshot.Entities.Text;
using devDept.Eyeshot.Labels;
using Node = TORLATIX.ValvaRia.SDK.GIS.Model.Node;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    internal class NodeRenderer
    {
        /// <summary>
        /// Applied to half the pipe width so the sphere is wider than the pipe; a 0.4 pipe gives
        /// radius 0.2 and sphere radius 0.25.
        /// </summary>
        private const double SphereScaleFactor = 1.25;

        private static ILogger _logger = Logger.Get<NodeRenderer>(VXComponent.ThreeDView);

        /// <summary>
        /// Entry point for live nodes; unlike RenderOriginalNode it carries the selection state and
        /// also adds the flat ground label.
        /// </summary>
        internal static void RenderNode(Node node, VxConnector vxConnector, ChangedEntities changes,
            bool selected, HashSet<Guid> nodesObservationsReferences, double? pipeWidth)
        {
            try
            {
                if (ShouldNotBeRendered(node))
                    return;

                // RenderGroundLabel casts node.ExternalItem at the end, so the holder has to exist
                // before any rendering step runs.
                if (node.ExternalItem == null)
                    node.ExternalItem = new GisObjectEntites();

                var workingObject = new NodeWorkingObject(node, changes, selected, false, nodesObservationsReferences, pipeWidth);

                RenderNode(workingObject, vxConnector);
                Render3dLabel(workingObject);
                RenderGroundLabel(node, changes);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown; entities already added to changes
                // before the failure stay there.
                _logger.Exception(e, "");
            }
        }

        /// <summary>
        /// Imported nodes are never marked selected, get no ground label, and may have extra text
        /// appended to their 3D label.
        /// </summary>
        internal static void RenderOriginalNode(Node node, VxConnector vxConnector, ChangedEntities changes, string labelTextExt, HashSet<Guid> nodesObservationsReferences, double? pipeWidth)
        {
            try
            {
                if (ShouldNotBeRendered(node))
                    return;

                if (node.ExternalImportedItem == null)
                    node.ExternalImportedItem = new GisObjectEntites();

                var workingObject = new NodeWorkingObject(node, changes, false, true, nodesObservationsReferences, pipeWidth);

                RenderNode(workingObject, vxConnector);
                Render3dLabel(workingObject, labelTextExt);
            }
            catch (Exception e)
            {
                _logger.Exception(e, "");
            }
        }

        /// <summary>
        /// A node needs a non-line shape with at least one point; everything else is skipped
        /// silently.
        /// </summary>
        private static bool ShouldNotBeRendered(Node node)
        {
            return node.Shape == null || node.Shape.Points.Count() == 0 ||
                   node.Shape is ILineShape;
        }

        /// <summary>
        /// Rewrites the text of the existing label in place and re-adds it to the Node layer; nodes
        /// without a live holder or label are left untouched. The cast requires Label3D to be a
        /// TextOnly.
        /// </summary>
        internal static void UpdateNodeLabel(MyViewportLayout viewPortLayout, Node node)
        {
            if (node.ExternalItem is GisObjectEntites live && live.Label3D != null)
            {
                ((TextOnly)live.Label3D).Text = GetLabelText(node, false);
                viewPortLayout.LayersEx.AddLabel(live.Label3D, VxLayerName.Node);
            }
        }

        private static void RenderNode(NodeWorkingObject workingObject, VxConnector vxConnector)
        {
            // CON nodes only get a sphere when the observation set is non-empty and does not
            // contain the node; with an empty set no mesh is drawn, though the caller still adds
            // labels.
            if (workingObject.NodeGis.Type == "CON")
            {
                if (workingObject.NodesObservationsReferences.Count > 0 &&
                    !workingObject.NodesObservationsReferences.Contains(workingObject.NodeGis.Id))
                {
                    PlaceSphere(workingObject);
                }
                return;
            }

            var shape = workingObject.GetNodeShape();
           
            // Shapes that are neither points nor polygons produce no mesh and no ground circle.
            if (shape is PointShape || shape is MultiPointShape)
            {
                RenderPointShapes(workingObject, vxConnector);
                return;
            }

            // Polygon or MultiPolygon
            if (shape is PolygonShape || shape is MultiPolygonShape)
            {
                RenderPolygonShapes(workingObject);
                return;
            }
        }

        private static void RenderPointShapes(NodeWorkingObject workingObject, VxConnector vxConnector)
        {
            var node3D = workingObject.Get3DModel(vxConnector);
            var nodeShape = workingObject.GetNodeShape();
            double defaultNodeHeight = 1;

            // Height comes from the Z drop between the first two points. With Z 105 and 102 the
            // drop is 3, and a GIS height of 2 yields 3 while a GIS height of 4 yields 4. With
            // equal Z and a GIS height of 0, the drop is 0 and the result is 1.
            if (nodeShape is MultiPointShape && nodeShape.Points.Count() > 1)
            {
                var startPoint = nodeShape.Points.First();
                var endPoint = nodeShape.Points.ElementAt(1);

                var newNodeModelHeight = startPoint.Z - endPoint.Z;

                node3D.Height = workingObject.NodeGis.Height > newNodeModelHeight
                ? workingObject.NodeGis.Height
                : (newNodeModelHeight != 0 ? newNodeModelHeight : defaultNodeHeight);
            }

            // CreateNodeMesh must run first because Finalize3dShapeRender reads the mesh back
            // through GetNodeMesh.
            workingObject.CreateNodeMesh(node3D);
            Finalize3dShapeRender(workingObject, RenderSettings.Instance.Translation);
            // A missing centroid becomes the default point, so the ground circle falls back to the
            // origin plus translation.
            GisPoint3D centroid = nodeShape.GetCentroid().GetValueOrDefault();
            RenderGroundLines(workingObject, centroid);

        }

        private static void PlaceSphere(NodeWorkingObject workingObject)
        {
            // Pipe width 0.4 gives radius 0.2; no width gives 0.1; a width of zero or less gives a
            // sphere radius of 1. The Z lift below uses radius, not sphereRadius.
            double radius = workingObject.PipeWidth.HasValue
                ? workingObject.PipeWidth.Value / 2.0
                : 0.1;
            double sphereRadius = radius > 0
                ? radius * SphereScaleFactor
                : 1;
            workingObject.SetNodeMesh(Mesh.CreateSphere(sphereRadius, ObjectShapeGenerator.AccuracyFactor, ObjectShapeGenerator.AccuracyFactor));
            var nodeShape = workingObject.GetNodeShape();

            Vector3D position = null;
            // The sphere is built around the origin, so translating it by this full position
            // vector in Finalize3dShapeRender moves it onto the point.
            if (nodeShape is PointShape && nodeShape.Points.Any())
            {
                // Place at pipe level: use the actual coordinate Z plus radius
                var actual = nodeShape.Points.First();
                position = new Vector3D(
                    actual.X + RenderSettings.Instance.Translation.X,
                    actual.Y + RenderSettings.Instance.Translation.Y,
                    actual.Z + RenderSettings.Instance.Translation.Z + radius);
            }
            else
            {
                // Other shapes: use centroid
                var centroid = nodeShape.GetCentroid();
                // Without a centroid the position stays null; the sphere mesh is set but never
                // translated or added to changes.
                if (centroid != null)
                {
                    position = new Vector3D(
                        centroid.Value.X + RenderSettings.Instance.Translation.X,
                        centroid.Value.Y + RenderSettings.Instance.Translation.Y,
                        centroid.Value.Z + RenderSettings.Instance.Translation.Z);
                }
            }

            if (position != null)
            {
                Finalize3dShapeRender(workingObject, position);
            }
            else
            {
                _logger.Warning($"Could not place CON node {workingObject.NodeGis.Key}, location point missing");
            }
        }

        private static void RenderPolygonShapes(NodeWorkingObject workingObject)
        {
            var shape = workingObject.GetNodeShape();
            // A single polygon is wrapped in a list so both shape kinds share one loop, which
            // gives one mesh and one ground circle per polygon.
            var multiPolygon = shape is MultiPolygonShape multiShape
                ? multiShape.Polygons
                : new List<IEnumerable<IEnumerable<GisPoint3D>>> { shape.Parts };

            multiPolygon.ToList().ForEach(polygon =>
            {
                // SetNodeMesh replaces the working mesh on each pass, so Finalize3dShapeRender
                // always acts on the current polygon's mesh.
                workingObject.SetNodeMesh(RenderPolygoShape(workingObject, polygon));
                Finalize3dShapeRender(workingObject, RenderSettings.Instance.Translation);
                var centroid = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Calculations.GetCentroid(polygon.SelectMany(p => p)).GetValueOrDefault();
                RenderGroundLines(workingObject, centroid);
            });
        }

        private static void RenderGroundLines(NodeWorkingObject workingObject, GisPoint3D centroid)
        {
            // The ring sits 0.05 above the plan height, the same offset used by the ground label.
            // X and Y are shifted by the translation later.
            var center = new Point3D(centroid.X, centroid.Y, RenderSettings.Instance.PlanHeight + 0.05);
            var width = workingObject.NodeGis.SizeWidthTemplateUnit;
            // A width of 0 falls back to 1, giving a radius of 0.5; a width of 2 gives a radius of
            // 1.
            if (width == 0) width = 1;
            var circle = new Circle(center, width*0.5);
            circle.Regen(0.005);
            circle.LineWeight = 1;
            circle.LineWeightMethod = colorMethodType.byLayer;
            circle.Selectable = false;
            circle.Color = RenderSettings.Instance.DrawSettings.ColorGroundLine;
            circle.ColorMethod = colorMethodType.byLayer;
            circle.Translate(RenderSettings.Instance.Translation);
            workingObject.ExternalItem.GroundLines.Add(circle);
            workingObject.AddGroundLinesChanges(circle);
        }

        private static void Render3dLabel(NodeWorkingObject workingObject, string addtionalText = null)
        {
            var centroid = workingObject.GetNodeShape().GetCentroid().ToPoint();
            var labelPosition = centroid + RenderSettings.Instance.Translation;
            var labelText = GetLabelText(workingObject.NodeGis, false);
            // The extra text goes on its own line under the key.
            if (!string.IsNullOrEmpty(addtionalText))
                labelText += Environment.NewLine + addtionalText;
            var label = new LeaderAndText(labelPosition,
                labelText,
                RenderSettings.Instance.LabelFont,
                System.Drawing.Color.Black
                , RenderSettings.Instance.LabelLeaderOffset);

            workingObject.ExternalItem.Label3D = label;
            workingObject.AddNodeLabelsChanges(label);
        }

        private static void RenderGroundLabel(Node node, ChangedEntities changes)
        {
            // The node width sets the label offset: a width of 2 places the text 1.4 further along
            // Y than the centroid, just outside the ground circle of radius 1.
            var height = node.SizeWidthTemplateUnit;
            if (height == 0) height = 1;
            // GetLabelText uses its showAll default here, so the ground label always shows both
            // the key and the height.
            var groundLabel = new Text(
                new Point3D(node.Centroid.Value.X, node.Centroid.Value.Y+(height*0.7), RenderSettings.Instance.PlanHeight + 0.05),
                GetLabelText(node),
                RenderSettings.Instance.GroundTextHeight)
            {
                StyleName = RenderSettings.Instance.TextStyle3D,
                Simplify = false
            };
            groundLabel.Translate(RenderSettings.Instance.Translation);
            ((GisObjectEntites)node.ExternalItem).LabelGround = groundLabel;
            changes.NodeLabels2d.Add(groundLabel);
        }

        /// <summary>
        /// Gives "Key | height", for example "N12 | 3.5", unless showAll is false and the
        /// NodeHeight layer is hidden, in which case only the key is returned.
        /// </summary>
        private static string GetLabelText(Node node, bool showAll = true)
        {
            if (showAll || RenderSettings.Instance.LayersVisibility.NodeHeight)
                return $"{node.Key} | {node.HeightTemplateUnit}";
            else
                return node.Key;
        }

        /// <summary>
        /// Extrudes the polygon downward into a solid of the node's height.
        /// </summary>
        private static Mesh RenderPolygoShape(NodeWorkingObject workingObject, IEnumerable<IEnumerable<GisPoint3D>> polygon)
        {
            double height = workingObject.NodeGis.HeightTemplateUnit;
            // Heights below 1 are raised to 1, so a 0.4 height still sweeps a depth of 1.
            if (height < 1) height = 1;
            // The sweep path starts at the first vertex of the first ring and runs straight down
            // by height.
            var centroid = polygon.FirstOrDefault().FirstOrDefault().ToPoint();
            var path = new CompositeCurve(new Line(centroid, new Point3D(centroid.X, centroid.Y, centroid.Z - height)));
            // The region is built from the rail parts of every ring in the polygon.
            var face = new Region(new CompositeCurve(polygon.SelectMany(p => p.ToRailParts())));

            Mesh mesh;
            try
            {
                mesh = face.SweepAsMesh(path, 1.0, sweepMethodType.candleStick, Mesh.natureType.RichSmooth);
            }
            catch (Exception exp)
            {
                Logger.Get<NodeRenderer>(VXComponent.ThreeDView).Exception(exp, $"Error during measurement rendering {workingObject.NodeGis?.Id}");
                // If the sweep fails, a cone with equal radii (a cylinder of radius 0.5 and the
                // same height) is placed at the path start instead.
                mesh = Mesh.CreateCone(0.5, 0.5, height, 20);
                mesh.Translate(path.StartPoint.X, path.StartPoint.Y, path.StartPoint.Z);
            }
            return mesh;
        }

        /// <summary>
        /// Translate moves the mesh itself. EntityData gives the mesh a reference back to its GIS
        /// node, and Selected mirrors the working object's selection flag.
        /// </summary>
        private static void Finalize3dShapeRender(NodeWorkingObject workingObject, Vector3D translation)
        {
            Mesh mesh = workingObject.GetNodeMesh();
            mesh.Translate(translation);
            workingObject.AddNodeChanges(mesh);
            workingObject.ExternalItem.Shapes3D.Add(mesh);
            mesh.EntityData = workingObject.NodeGis;
            mesh.Selected = workingObject.IsSelected;
        }
    }
}
