/*
 * Builds the Eyeshot entities that show a section measurement: a pipe swept along its path, a flow
 * arrow, a floating 3D label, and, through separate entry points, ground lines and a ground label.
 * RenderMeasurement renders the pipe and arrow for each part and then one 3D label. First it makes
 * sure the measurement has a GisObjectEntites external item, because every render method casts
 * that item and appends its new entities to it. Most entities are also added to the caller's
 * ChangedEntities and shifted by the global RenderSettings translation. Ground label and arrow
 * placement share LastNonVerticalRailPart to find a segment whose direction is usable in plan.
 */
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    class SectionMeasurementRenderer
    {
        private static Core.Logs.Logger _logger = Core.Logs.Logger.Get<SectionMeasurementRenderer>(Core.Logs.VXComponent.Eyeshot);
        internal static void RenderMeasurement(SectionMeasurement measurement, ChangedEntities changes, bool selected)
        {
            try
            {
                // Only line shapes with at least two points can form a path; anything else renders
                // nothing.
                if (!(measurement.Shape is ILineShape lineShape) || measurement.Shape.Points.Count() < 2) return;
                // Created up front because every later method casts this item and adds to its
                // collections without a null check.
                if (measurement.ExternalItem == null) measurement.ExternalItem = new TORLATIX.App.AlnoLor.VX.Features.VxIntegration.GisObjectEntites();

                foreach (var part in measurement.Shape.Parts)
                {
                    // Each part is simplified and split into line segments before sweeping, so
                    // pipes and arrows are built per part, while the label below spans all parts.
                    var railParts = part.ToList().Simplify().ToRailParts();
                    Render3dShape(measurement, railParts, selected, changes);
                    RenderFlowArrows(measurement, railParts, changes);
                }
                Render3dLabel(measurement, changes);
            }
            catch (Exception e)
            {
                _logger.Exception(e, $"Cannot render section measurement {measurement?.Id}");
            }
        }

        internal static void UpdateSectionLabel(MyViewportLayout viewPortLayout, SectionMeasurement measurement)
        {
            if (measurement.ExternalItem is GisObjectEntites entities && entities.Label3D != null)
            {
                // Only refreshes a label made earlier by Render3dLabel, then adds it again to the
                // section measurement layer.
                entities.Label3D.Text = GetLabelText(measurement, showAll: false);
                viewPortLayout.LayersEx.AddLabel(entities.Label3D, VxLayerName.SectionMeasurement);
            }
        }

        internal static void Render3dShape(SectionMeasurement measurement, List<Line> railParts, bool selected, ChangedEntities changes)
        {
            double r = 0.1; // pipe radius in meters

            CompositeCurve cc = new CompositeCurve(railParts); // the path of sweeping in 3D
            double translationZValue;
            // The contour generator also returns a Z offset, which is applied to the path before
            // the sweep plane is derived from it.
            var shapeContour = TORLATIX.ValvaRia.Core3d.Infrastructure.ObjectShapeGenerator.CircleXY_Points(r, out translationZValue);
            cc.Translate(0, 0, translationZValue);
            var shapeRegion = new Region(RenderHelper.GetPipeDrawPlane(cc).GetShapeCurveFromPoints(shapeContour));
            Mesh pipeMesh;
            try
            {
                // Sweeps with a tolerance of 0.001; if the sweep fails, a small cone placed at the
                // path start is used instead, so the rest of the method still runs.
                pipeMesh = shapeRegion.SweepAsMesh(cc, 0.001, sweepMethodType.Parallel);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, $"Error during measurement rendering {measurement?.Id}");
                pipeMesh = Mesh.CreateCone(0.3, 0.1, 1, 20);
                pipeMesh.Translate(cc.StartPoint.X, cc.StartPoint.Y, cc.StartPoint.Z);
            }

            // The global translation is applied after all placement, as in the other render
            // methods.
            pipeMesh.Translate(RenderSettings.Instance.Translation);
            changes.SectionMeasurements.Add(pipeMesh);
            (measurement.ExternalItem as GisObjectEntites).Shapes3D.Add(pipeMesh);
            // Links the mesh back to its measurement, so code that reads EntityData can recover
            // it.
            pipeMesh.EntityData = measurement;
            pipeMesh.Selected = selected;
        }
        internal static void RenderGroundLines(SectionMeasurement measurement, List<Line> railParts, ChangedEntities changes)
        {
            var ccGround = new CompositeCurve(railParts);
            ccGround.LineWeight = 1;
            ccGround.LineWeightMethod = colorMethodType.byEntity;

            // The zero Z axis in this transformation flattens every point onto a plane 0.05 above
            // PlanHeight.
            ccGround.TransformBy(new Transformation(new Point3D(0, 0, RenderSettings.Instance.PlanHeight + 0.05), Vector3D.AxisX, Vector3D.AxisY, new Vector3D(0, 0, 0)));
            ccGround.Selectable = false;
            ccGround.Color = RenderSettings.Instance.DrawSettings.ColorGroundLine;
            ccGround.ColorMethod = colorMethodType.byEntity;
            ccGround.Translate(RenderSettings.Instance.Translation);
            (measurement.ExternalItem as GisObjectEntites).GroundLines.Add(ccGround);
            changes.GroundLines.Add(ccGround);
        }
        internal static void Render3dLabel(SectionMeasurement measurement, ChangedEntities changes)
        {
            double r = 0.1; // pipe radius in meters
            CompositeCurve railCurves = new CompositeCurve(measurement.Shape.Parts.SelectMany(p => p.ToRailParts()));
            // Anchors the label at 40% of the total path length, for example 8 m along a 20 m
            // path, and raises it by half the pipe radius (0.05). These rail parts are built
            // without the simplification used in RenderMeasurement.
            Point3D textLocation = railCurves.PointAt(railCurves.Length() * 0.4);
            textLocation.Z = textLocation.Z + (r * 0.5);
            Point3D finalLocation = textLocation + RenderSettings.Instance.Translation;
            string txt = GetLabelText(measurement, showAll: false);
            var labelText = new LeaderAndText(finalLocation, txt, RenderSettings.Instance.LabelFont, System.Drawing.Color.Black, RenderSettings.Instance.LabelLeaderOffset);
            (measurement.ExternalItem as GisObjectEntites).Label3D = labelText;
            changes.SectionMeasurementLabels3d.Add(labelText);
        }

        internal static void RenderGroundLabel(SectionMeasurement measurement, ChangedEntities changes)
        {
            var lastRailPart = LastNonVerticalRailPart(measurement.Shape.Parts.SelectMany(p => p.ToRailParts()).ToList());
            Vector3D labelTangent = lastRailPart.EndTangent;
            labelTangent = new Vector3D(labelTangent.X, labelTangent.Y, 0);

            // The plane's x axis follows the segment direction projected into XY, and its y axis
            // is the negated Cross(tangent, Z). For a tangent of (1,0,0) the cross product is
            // (0,-1,0), so y points to the tangent's left.
            Vector3D labelPerpendicular = Vector3D.Cross(labelTangent, Vector3D.AxisZ);
            labelPerpendicular.Normalize();
            Point3D labelLocation = new Point3D(lastRailPart.EndPoint.X, lastRailPart.EndPoint.Y, RenderSettings.Instance.PlanHeight + 0.05);
            Plane labelPlane = new Plane(labelLocation, labelLocation + labelTangent, labelLocation - labelPerpendicular);

            if (labelPlane.AxisX.IsZero)
            {
                // the projection system plane is not OK i.e.  2D camera or wrong measurement visible from the top
                labelPlane = new Plane(labelLocation, labelLocation + Vector3D.AxisY, labelLocation - Vector3D.AxisX);
            }

            // Text sits 0.1 below the plane origin in plane units, bottom-centred; it is stored
            // only on the external item and never added to changes.
            Text txt = new Text(labelPlane, new Point2D(0, -0.1), GetLabelText(measurement), RenderSettings.Instance.GroundTextHeight, Text.alignmentType.BottomCenter)
            { Simplify = false };
            (txt as Entity).Selectable = false;
            (txt as Entity).Translate(RenderSettings.Instance.Translation);
            (measurement.ExternalItem as GisObjectEntites).LabelGround = txt;
        }

        /// <summary>
        /// Expects at least one rail part and searches from the path end. The last segment is
        /// returned if its end tangent rises less than 80° from the XY plane. Otherwise it returns
        /// the segment nearest the end under 29°, then the one under 80°, and failing both a unit
        /// line along +Y from the last segment's start. For example, angles [10°, 45°, 85°] from
        /// start to end return the 10° segment.
        /// </summary>
        private static Line LastNonVerticalRailPart(List<Line> railParts)
        {
            List<Line> parts = new List<Line>(railParts);
            parts.Reverse();
            double av = Utility.DegToRad(80);
            if (parts[0].EndTangent.AngleFromXY < av)
            {
                return parts[0];
            }
            var av1 = Utility.DegToRad(29);
            var part = parts.Where(p => p.EndTangent.AngleFromXY < av1).FirstOrDefault();
            if (part != null) return part;
            part = parts.Where(p => p.EndTangent.AngleFromXY < av).FirstOrDefault();
            if (part != null) return part;
            return new Line(parts[0].StartPoint, parts[0].StartPoint + Vector3D.AxisY);
        }

        private static string GetLabelText(SectionMeasurement measurement, bool showAll = true)
        {
            // The label text is the measurement key, or an empty string when the key is null.
            return measurement.Key ?? "";
        }

        internal static void RenderFlowArrows(SectionMeasurement measurement, List<Line> railParts, ChangedEntities changes)
        {
            double length = 0.1;
            var lastRailPart = LastNonVerticalRailPart(railParts);
            Vector3D labelTangent = lastRailPart.EndTangent;
            labelTangent = new Vector3D(labelTangent.X, labelTangent.Y, 0);

            Vector3D labelPerpendicular = Vector3D.Cross(labelTangent, Vector3D.AxisZ);
            labelPerpendicular.Normalize();
            Point3D labelLocation = new Point3D(lastRailPart.EndPoint.X, lastRailPart.EndPoint.Y, RenderSettings.Instance.PlanHeight + 0.05);
            Plane labelPlane = new Plane(labelLocation, labelLocation + labelTangent, labelLocation - labelPerpendicular);

            if (labelPlane.AxisX.IsZero)
            {
                // the projection system plane is not OK i.e.  2D camera or wrong measurement visible from the top
                labelPlane = new Plane(labelLocation, labelLocation + Vector3D.AxisY, labelLocation - Vector3D.AxisX);
            }
            // Passes the plane and two points scaled by length, (-0.1, 0.1) and (-0.3, 0.1); the
            // arrow goes both onto the external item and into changes.
            var arrow = new FlowArrow(labelPlane, new Point3D(-length, length), new Point3D(3 * -length, length));
            (arrow as Entity).Translate(RenderSettings.Instance.Translation);
            (measurement.ExternalItem as GisObjectEntites).FlowArrows.Add(arrow);
            changes.FlowArrows.Add(arrow);
        }
    }
}
