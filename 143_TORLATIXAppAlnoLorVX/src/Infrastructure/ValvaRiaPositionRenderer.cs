/*
 * Draws one position marker in the 3D viewport: a cone at a distance along a section inspection or
 * measurement, or a ring at a depth down a node's chamber, optionally with a leader label. The
 * marker mesh and label sit in two static fields shared by every entry point. Each RenderPosition
 * or RenderNodePosition overload removes the previous marker and label, checks its input and
 * resolves a negative distance to a default. It then calls a Render3d* method, which builds the
 * mesh, shifts it by RenderSettings.Translation, adds it to the ValvaRiaPosition layer and
 * invalidates the viewport.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;

using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using static TORLATIX.ValvaRia.SDK.GIS.Tools;

using Point3D = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    internal class ValvaRiaPositionRenderer
    {
        /// <summary>
        /// These are InspectionDir values read by RenderNodePosition. With BottomUp (1), a negative
        /// distance becomes the node height minus the observation depth. TopDown, any other value,
        /// or null uses the depth as it is.
        /// </summary>
        public const int NodeInspection_BottomUp = 1;
        public const int NodeInspection_TopDown = 2;
        /// <summary>
        /// This is the marker currently in the viewport. The Render3d*Shape methods assign it, and
        /// every entry point removes and disposes it before drawing again.
        /// </summary>
        public static Entity _cameraEntity;
        /// <summary>
        /// This is the label last added to the ValvaRiaPosition layer. Entry points remove it
        /// before drawing, and Render3dLabel or Render3dNodeLabel replace it.
        /// </summary>
        public static LeaderAndText _label;

        /// <summary>
        /// Draws the marker for a section observation. It resolves the observation's inspection,
        /// re-renders lateral observations when the section has a parent, draws the cone, and adds
        /// a label when the distance is near the observation's own.
        /// </summary>
        internal static void RenderPosition(
            MyViewportLayout viewPortLayout,
            Observation observation,
            double distance,
            VxConnector vxConnector)
        {
            // The old marker is cleared before any check, so an early return below leaves no stale
            // marker from an earlier call.
            if (_cameraEntity != null)
            {
                viewPortLayout.Entities.Remove(_cameraEntity);
                _cameraEntity.Dispose();
                _cameraEntity = null;
            }

            if (_label != null)
            {
                viewPortLayout.LayersEx.RemoveLabel(_label, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
            }

            var inspection = (SectionInspection)vxConnector.GetInspection(observation.InspectionId);

            if (inspection == null)
            {
                return;
            }

            // The cone's direction is sampled from two positions along the shape, so the shape
            // needs at least two points.
            if (inspection.Shape == null || inspection.Shape.Points.Count() < 2)
            {
                return;
            }

            //버팀관 선택시 본관 처리
            RemoveLateralStubOnParentSection(viewPortLayout, inspection, vxConnector);

            // A negative distance means "use the observation's stored distance". For example, -1
            // with Distance 12.5 draws at 12.5, which also lets the label appear.
            if (distance < 0)
            {
                distance = observation.Distance;
            }

            Render3dShape(viewPortLayout, inspection, distance, vxConnector);

            Render3dLabel(viewPortLayout, observation, inspection, distance);
        }

        /// <summary>
        /// Acts only for a section with a parent section. It finds every section observation whose
        /// LateralReference is this section's Id, clears its old mesh and renders it again through
        /// ObservationRenderer. Any other section, or one not found, leaves the viewport unchanged.
        /// </summary>
        internal static void RemoveLateralStubOnParentSection(
            MyViewportLayout viewPortLayout,
            SectionInspection inspection,
            VxConnector vxConnector)
        {
            var section = vxConnector.GetGisObject(inspection.SectionId) as Section;
            if (section != null && section.ParentSection != null)
            {
                var allObs = vxConnector.GetGisObjects(EntityType.SectionObservation)
                    .Cast<Observation>()
                    .Where(t => t.LateralReference == section.Id)
                    .ToList();

                var changedEntities = new ChangedEntities();

                foreach (var obs in allObs)
                {
                    RenderHelper.ClearOldMesh(viewPortLayout, obs);
                    ObservationRenderer.RenderObservation(obs, vxConnector, changedEntities, false);
                }
            }
        }

        /// <summary>
        /// Draws a ring marker and a label for a node observation, on a vertical line running down
        /// from the node's cover-level chamber point.
        /// </summary>
        internal static void RenderNodePosition(
            MyViewportLayout viewPortLayout,
            NodeObservation observation,
            double distance,
            VxConnector vxConnector)
        {
            if (_cameraEntity != null)
            {
                viewPortLayout.Entities.Remove(_cameraEntity);
                _cameraEntity.Dispose();
                _cameraEntity = null;
            }

            if (_label != null)
            {
                viewPortLayout.LayersEx.RemoveLabel(_label, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
            }

            var inspection = vxConnector.GetGisObject(observation.InspectionId, EntityType.NodeInspection) as NodeInspection;
            if (inspection == null)
            {
                return;
            }

            var dir = inspection.InspectionDir;

            var node = vxConnector.GetGisObject(inspection.NodeId, EntityType.Node) as Node;
            if (node?.Shape == null || node.Shape.Points.Count() < 1)
            {
                return;
            }

            if (distance < 0)
            {
                // Worked case for BottomUp: a node height of 3.0 and an observation depth of 0.8
                // give a distance of 2.2 below the cover point.
                if (dir.HasValue && dir.Value == NodeInspection_BottomUp)
                {
                    distance = node.HeightTemplateUnit - observation.Depth;
                }
                else
                {
                    distance = observation.Depth;
                }
            }

            // Nothing is drawn when the node has no cover-level chamber point.
            if (!node.ChamberAtCoverLevel.HasValue)
            {
                return;
            }

            // Builds a two-point vertical segment from the cover point down by distance. For
            // example, cover Z 10.0 and distance 2.2 end at Z 7.8. The shape and the label both
            // place the marker on it with GetPointOnShape.
            var ch = node.ChamberAtCoverLevel.Value;
            var point1 = new Point3D(ch.X, ch.Y, ch.Z - distance);
            var verties = new List<Point3D>() { ch, point1 };

            Render3dNodeObservationShape(viewPortLayout, observation, verties, distance, node, vxConnector);

            Render3dNodeLabel(viewPortLayout, observation, verties, distance);
        }

        /// <summary>
        /// Draws only the cone for an inspection, with no label. A negative distance is clamped to
        /// 0, the start of the inspection.
        /// </summary>
        internal static void RenderPosition(
            MyViewportLayout viewPortLayout,
            SectionInspection inspection,
            double distance,
            VxConnector vxConnector)
        {
            if (_cameraEntity != null)
            {
                viewPortLayout.Entities.Remove(_cameraEntity);
                _cameraEntity.Dispose();
                _cameraEntity = null;
            }

            if (_label != null)
            {
                viewPortLayout.LayersEx.RemoveLabel(_label, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
            }

            if (inspection == null)
            {
                return;
            }

            if (inspection.Shape == null || inspection.Shape.Points.Count() < 2)
            {
                return;
            }

            if (distance < 0)
            {
                distance = 0;
            }

            Render3dShape(viewPortLayout, inspection, distance, vxConnector);
        }

        /// <summary>
        /// Works like the inspection overload, but for a measurement, whose own GetPosition places
        /// the cone.
        /// </summary>
        internal static void RenderPosition(
            MyViewportLayout viewPortLayout,
            SectionMeasurement measurement,
            double distance,
            VxConnector vxConnector)
        {
            if (_cameraEntity != null)
            {
                viewPortLayout.Entities.Remove(_cameraEntity);
                _cameraEntity.Dispose();
                _cameraEntity = null;
            }

            if (_label != null)
            {
                viewPortLayout.LayersEx.RemoveLabel(_label, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
            }

            if (measurement == null)
            {
                return;
            }

            if (measurement.Shape == null || measurement.Shape.Points.Count() < 2)
            {
                return;
            }

            if (distance < 0)
            {
                distance = 0;
            }

            Render3dShape(viewPortLayout, measurement, distance, vxConnector);
        }

        /// <summary>
        /// Sizes the cone from the section of the measurement's inspection. The radius is 1.1 times
        /// half of Size1TemplateUnit, and the height is the radius times ScaleCone. For example,
        /// size 0.3 with ScaleCone 2 gives radius 0.165 and height 0.33. If no section id is found,
        /// the size stays 0.
        /// </summary>
        internal static void Render3dShape(
            MyViewportLayout viewPortLayout,
            SectionMeasurement measurement,
            double distance,
            VxConnector vxConnector)
        {
            var sectionSize = 0.0;

            var inspection = vxConnector.GetGisObject(measurement.InspectionId, EntityType.SectionInspection) as SectionInspection;

            //지도에서 sectionSize 받아옴.
            var inspectionSectionId = inspection?.SectionId;
            if (inspectionSectionId != null)
            {
                var section = vxConnector.GetGisObject(
                                inspectionSectionId.Value,
                                EntityType.Section) as Section;

                var value = section?.Size1TemplateUnit;
                // A missing or zero size falls back to 0.1, so the cone still has a visible
                // radius.
                if (value != null && value != 0)
                {
                    sectionSize = value.Value;
                }
                else
                {
                    //1x1 굴거 임시로 설정
                    sectionSize = 0.1;
                }
            }

            var scale = RenderSettings.Instance.ScaleCone;

            var radius = sectionSize * 0.5 * 1.1;
            var height = radius * scale;

            // The direction comes from two positions 0.125 apart, with the vector pointing from
            // the farther one back toward distance. After normalizing and scaling by height, the
            // second point lies exactly height away, whatever the sampling step.
            var pointTip = measurement.GetPosition(distance + 0.125)?.ToPoint();
            var p1 = measurement.GetPosition(distance)?.ToPoint();
            // If either position can't be resolved, nothing is drawn and _cameraEntity stays null.
            if (pointTip == null || p1 == null)
            { return; }

            var vecterUnitScale = new Vector3D(pointTip, p1);

            //벡터를 노멀화
            vecterUnitScale.Normalize();

            //노멀화된 벡터에 scale을 해줌
            vecterUnitScale *= height;

            p1 = pointTip + vecterUnitScale;

            var drawing = Mesh.CreateCone(radius, height, pointTip, p1, 24);
            drawing.Selectable = false;

            // The mesh is moved by the scene translation so it lines up with the other entities;
            // labels get the same offset on their anchor point.
            drawing.Translate(RenderSettings.Instance.Translation);

            _cameraEntity = drawing;

            viewPortLayout.Entities.Add(drawing, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
            viewPortLayout.Invalidate();
        }

        internal static void Render3dShape(
            MyViewportLayout viewPortLayout,
            SectionInspection inspection,
            double distance,
            VxConnector vxConnector)
        {
            // The section must resolve to a Section, because the result is cast and read directly.
            // A zero size falls back to 0.1.
            var sectionSize = ((Section)vxConnector.GetGisObject(inspection.SectionId, EntityType.Section)).Size1TemplateUnit;
            if (sectionSize == 0)
            {
                //1x1 굴거 임시로 설정
                sectionSize = 0.1;
            }

            var scale = RenderSettings.Instance.ScaleCone;

            var radius = sectionSize * 0.5 * 1.1;
            var height = radius * scale;

            // Here the first point is at distance and the second 0.1 further on, so after scaling
            // the axis points forward along the inspection and is height long.
            var pointTip = inspection.GetInspectionPosition(distance)?.ToPoint();
            var p1 = inspection.GetInspectionPosition(distance + 0.1)?.ToPoint();
            if (pointTip == null || p1 == null)
            { return; }

            var vecterUnitScale = new Vector3D(pointTip, p1);

            //벡터를 노멀화
            vecterUnitScale.Normalize();

            //노멀화된 벡터에 scale을 해줌
            vecterUnitScale *= height;

            p1 = pointTip + vecterUnitScale;

            var drawing = Mesh.CreateCone(radius, height, pointTip, p1, 24);
            drawing.Selectable = false;

            drawing.Translate(RenderSettings.Instance.Translation);

            _cameraEntity = drawing;

            viewPortLayout.Entities.Add(drawing, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
            viewPortLayout.Invalidate();
        }

        /// <summary>
        /// Adds a label only when distance is within 0.2 of the observation's distance. For
        /// example, 12.5 against 12.8 differs by 0.3, so no label is added. The shape must also be
        /// an ILineShape.
        /// </summary>
        private static void Render3dLabel(
            MyViewportLayout viewPortLayout,
            Observation observation,
            SectionInspection inspection,
            double distance)
        {
            if (System.Math.Abs(observation.Distance - distance) > 0.2)
            {
                return;
            }

            var lineShape = inspection.Shape as ILineShape;
            if (lineShape == null)
            {
                return;
            }

            var capturedPoint = inspection.GetInspectionPosition(distance)?.ToPoint();
            if (capturedPoint == null)
            {
                return;
            }

            // The text is built before the translation is added, so the coordinates shown are
            // model coordinates, not the shifted scene position.
            var text = GetLabelText(capturedPoint, observation.Text);
            capturedPoint += RenderSettings.Instance.Translation;
            var font = RenderSettings.Instance.LabelFont;

            //라벨이 자꾸 다른 점에서 자꾸 생성되서 renersettings에서 가져오는것으로 일단 바꿈
            _label = new LeaderAndText(
            capturedPoint,
            text,
            RenderSettings.Instance.LabelFont,
            Color.Black,
            RenderSettings.Instance.LabelLeaderOffset);
            viewPortLayout.LayersEx.AddLabel(_label, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
        }

        /// <summary>
        /// Builds the ring marker as a 32 by 32 torus at the origin, then translates it to the
        /// point on the vertical segment plus the scene translation. The major radius is 1.1 times
        /// half of MaxWidth and the tube radius 0.1 times it. For example, MaxWidth 1.0 gives 0.55
        /// and 0.05, and a zero width falls back to 0.1 before scaling.
        /// </summary>
        internal static void Render3dNodeObservationShape(
            MyViewportLayout viewPortLayout,
            NodeObservation observation,
            List<Point3D> verticles,
            double distance,
            Node node,
            VxConnector vxConnector)
        {
            var scale = RenderSettings.Instance.ScaleCone;
            var locationPoint = GetPointOnShape(verticles, distance, true).ToPoint();

            var diameter = node.MaxWidth / 2;
            if (diameter == 0)
            {
                diameter = 0.1;
            }

            var drawing = Mesh.CreateTorus(diameter * 1.1, diameter * 0.1, 32, 32);
            drawing.Selectable = false;

            drawing.Translate(locationPoint.X + RenderSettings.Instance.Translation.X, locationPoint.Y + RenderSettings.Instance.Translation.Y, locationPoint.Z + RenderSettings.Instance.Translation.Z);
            _cameraEntity = drawing;

            viewPortLayout.Entities.Add(drawing, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
            viewPortLayout.Invalidate();
        }

        /// <summary>
        /// Always adds a label. The observation text is included only when depth is within 0.2 of
        /// the observation's Depth; otherwise only the enabled coordinates appear, or the text is
        /// empty.
        /// </summary>
        private static void Render3dNodeLabel(
            MyViewportLayout viewPortLayout,
            NodeObservation observation,
            List<Point3D> verticles,
            double depth)
        {
            var capturedPoint = GetPointOnShape(verticles, depth, true).ToPoint();

            var extraText = string.Empty;
            if (System.Math.Abs(observation.Depth - depth) < 0.2)
            {
                extraText = observation.Text;
            }

            var text = GetLabelText(capturedPoint, extraText);

            _label = new LeaderAndText(
            capturedPoint + RenderSettings.Instance.Translation,
            text,
            RenderSettings.Instance.LabelFont,
            Color.Black,
            RenderSettings.Instance.LabelLeaderOffset);

            // Like section labels, this label is added on the ValvaRiaPosition layer, the layer it
            // is removed from.
            viewPortLayout.LayersEx.AddLabel(_label, Features.VxIntegration.VxLayerName.ValvaRiaPosition);
        }

        /// <summary>
        /// Combines observation text and anchor coordinates according to the two layer-visibility
        /// switches. Coordinates use up to three decimals in the invariant culture, so the
        /// separator is always a dot. For example, "Crack" at (1.5, 2, -0.25) gives "Crack | (1.5,
        /// 2, -0.25)", and with both switches off the result is an empty string.
        /// </summary>
        private static string GetLabelText(devDept.Geometry.Point3D anchorPoint, string observationText)
        {
            var result = string.Empty;
            var layersVisibility = RenderSettings.Instance.LayersVisibility;

            if (layersVisibility.ValvaRiaPositionObservationText)
            {
                result = observationText;
            }

            if (layersVisibility.ValvaRiaPositionCoordinate)
            {
                // When the observation text is hidden or empty, only the coordinates are returned,
                // with no leading separator.
                if (result != string.Empty)
                {
                    result = System.FormattableString.Invariant($"{result} | ({anchorPoint.X:0.###}, {anchorPoint.Y:0.###}, {anchorPoint.Z:0.###})");
                }
                else
                {
                    result = System.FormattableString.Invariant($"({anchorPoint.X:0.###}, {anchorPoint.Y:0.###}, {anchorPoint.Z:0.###})");
                }
            }

            return result;
        }
    }
}
