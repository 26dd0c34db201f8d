/*
 * Builds the viewport entities for a section observation: a 3D key label, a vertical drop line
 * and, for connection observations, a swept mesh standing for the lateral pipe. RenderObservation
 * runs these steps in order once a GisObjectEntites holder exists. Each entity is recorded on that
 * holder and also added to the matching ChangedEntities list. All geometry is computed in
 * untranslated coordinates and then shifted by RenderSettings.Translation. The lateral mesh looks
 * up the inspection and its section through the VxConnector. Exceptions are logged with the
 * observation id instead of being thrown.
 */
using System;
using System.Linq;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Dimension = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    /// <summary>
    /// Describes a class to handle rendering a observation object.
    /// </summary>
    internal class ObservationRenderer
    {
        /// <summary>
        /// Does the actual rendering.
        /// </summary>
        internal static void RenderObservation(Observation observation, VxConnector vxConnector, ChangedEntities changes, bool selected)
        {
            try
            {
                // Observations without points are skipped before any holder is created, because
                // every helper below reads the first shape point.
                if (observation.Shape == null || observation.Shape.Points.Count() == 0) return;
                if (observation.ExternalItem == null)
                {
                    observation.ExternalItem = new GisObjectEntites();
                }

                Render3dLabel(observation, changes);
                RenderDropLines(observation, changes);

                RenderLateralConection(observation, vxConnector, changes);
            }
            catch (Exception ex)
            {
                Logger.Get<ObservationRenderer>(VXComponent.Visualization).Exception(ex, $"id={observation?.Id}");
            }
        }

        /// <summary>
        /// Renders a 3d label on the observation.
        /// </summary>
        private static void Render3dLabel(Observation observation, ChangedEntities changes)
        {
            LeaderAndText label = new LeaderAndText(
                observation.Shape.Points.First().ToPoint() + RenderSettings.Instance.Translation,
                observation.Key, RenderSettings.Instance.LabelFont,
                System.Drawing.Color.Black,
                RenderSettings.Instance.LabelLeaderOffset);

            (observation.ExternalItem as GisObjectEntites).Label3D = label;
            changes.ObservationCodes.Add(label);
        }

        /// <summary>
        /// Renders the drop lines at a observation.
        /// </summary>
        private static void RenderDropLines(Observation observation, ChangedEntities changes)
        {
            Dimension.Point3D basePoint = observation.Shape.Points.First();
            // The line keeps the point's X and Y and runs from the point's Z to just above the
            // plan height (PlanHeight + 0.05).
            Line dropLine = new Line(basePoint.X, basePoint.Y, basePoint.Z, basePoint.X, basePoint.Y, RenderSettings.Instance.PlanHeight + 0.05);
            dropLine.Translate(RenderSettings.Instance.Translation);

            
            (observation.ExternalItem as GisObjectEntites).DropLines = dropLine;
            changes.DropLines.Add(dropLine);
        }

        /// <summary>
        /// Renders a cylinder representing the lateral at an observation.
        /// </summary>
        private static void RenderLateralConection(Observation observation, VxConnector vxConnector, ChangedEntities changes)
        {
            // Only connection observations get a lateral mesh, and only if their lateral direction
            // has non-zero length; a null direction counts as length 0.
            if (observation.IsConnection == false || (observation.LateralDirection?.Length ?? 0) == 0)
            {
                return;
            }

            if (observation.LateralReference != Guid.Empty)
            {
                // If the referenced lateral is a section whose shape has more than one point, it
                // is drawn as its own pipe, so no stub mesh is added here.
                IGisObject observationLateral = vxConnector.GetGisObject(observation.LateralReference, TORLATIX.ValvaRia.MQ.EntityType.Section);
                if (observationLateral?.Shape?.Points.Count() > 1) // it's a pipe
                {
                    return;
                }
            }

            SectionInspection inspection = vxConnector.GetGisObject(observation.InspectionId, TORLATIX.ValvaRia.MQ.EntityType.SectionInspection) as SectionInspection;
            // The parent section is reached through the inspection; if either lookup returns
            // nothing, nothing is drawn.
            if (inspection == null) return;

            Section section = vxConnector.GetGisObject(inspection.SectionId, TORLATIX.ValvaRia.MQ.EntityType.Section) as Section;
            if (section == null) return;

            double parentDiameter = section.Size1TemplateUnit;
            // A zero section size falls back to 0.1 so the offsets and the extrusion length below
            // stay non-zero.
            if (parentDiameter == 0) parentDiameter = 0.1;

            // The start point is the surface point moved back along the lateral direction by 0.45
            // of the parent size. It is then raised by half of the raw Size1TemplateUnit, not the
            // 0.1 fallback. For example, with parentDiameter 0.3 the surface point lies 0.27 from
            // the pipe point and is pulled back by 0.135.
            Point3D basePoint = (GetLateralConnectionSurface(observation, parentDiameter) - observation.LateralDirection * 0.45 * parentDiameter).ToPoint();
            basePoint.Z = basePoint.Z + section.Size1TemplateUnit / 2;

            // The profile lies in a plane normal to the lateral direction, so sweeping it along
            // that direction gives a straight tube.
            Plane drawingPlane = new Plane(basePoint, observation.LateralDirection.ToVector());
            /// Size1TemplateUnit is Height or Width ///
            /// Size2TemplateUnit is Width or Diameter ///
            double width = observation.Size1TemplateUnit;
            double height = observation.Size2TemplateUnit;
            // Only the width gets a fallback; a zero height with a positive width falls into the
            // circle branch.
            if (width == 0) width = 0.1;

            ICurve curveFromPoints;
            // Differing positive width and height give an oval profile, with height passed first.
            // Otherwise, including a zero or negative height, a circle is built from the width
            // alone.
            if (width > 0 && height > 0 && width != height) /// Lateral is not a circle
            {
                var points = ObjectShapeGenerator.OvalXY_Points(height, width, out double _);
                curveFromPoints = EyeShotExtensions.GetShapeCurveFromPoints(drawingPlane, points);
            }
            else
            {
                var points = ObjectShapeGenerator.CircleXY_Points(width, out double _);
                curveFromPoints = EyeShotExtensions.GetShapeCurveFromPoints(drawingPlane, points);
            }

            // The tube length is half the parent size plus twice the lateral width; for example,
            // parent 0.3 and width 0.15 give 0.15 + 0.3 = 0.45.
            double extrusionValue = parentDiameter * 0.5 + 2 * width;
            Point3D pointStart = basePoint;
            Point3D pointEnd = pointStart + observation.LateralDirection.ToVector() * extrusionValue;
            Region region = new Region(curveFromPoints);
            Line pipeRail = new Line(pointStart, pointEnd);

            Mesh lateralMesh = region.SweepAsMesh(pipeRail, 0.0005, sweepMethodType.RotationMinimizingFrames, Mesh.natureType.RichSmooth);
            lateralMesh.Color = RenderSettings.Instance.LateralObservationColor;
            lateralMesh.ColorMethod = colorMethodType.byLayer;
            // Translation is applied after the sweep, consistent with the label and drop line,
            // which are also built in untranslated coordinates.
            lateralMesh.Translate(RenderSettings.Instance.Translation);

            // The mesh goes into the Sections list, not a separate one. It carries the observation
            // as EntityData, so the viewport entity refers back to it.
            changes.Sections.Add(lateralMesh);
            (observation.ExternalItem as GisObjectEntites).Shapes3D.Add(lateralMesh);
            lateralMesh.EntityData = observation;
        }

        /// <summary>
        /// Determines the connection lateral surface point according to the clock position.
        /// </summary>
        private static Dimension.Point3D GetLateralConnectionSurface(Observation observation, double parentSize)
        {
            // Rotates the up vector (0,0,1) about the parent pipe direction by ClockPosition × 30.
            // For example, position 3 gives 90, and twelve positions span 360. A missing pipe
            // direction uses the default vector.
            Dimension.Matrix3D transformationMatrix = new Dimension.Matrix3D();
            var quaternion = new Dimension.Quaternion(observation.ParentPipeDirection.GetValueOrDefault(), observation.ClockPosition * 30);
            transformationMatrix.Rotate(quaternion);
            Dimension.Vector3D offsetFromBasePoint = transformationMatrix.Transform(new Dimension.Vector3D(0, 0, 1));

            // The connection point lies 0.9 × parentSize from the observation's first point in
            // that rotated direction; for example, parentSize 0.3 gives 0.27.
            var connectionPointOnSectionPipe = observation.Shape.Points.First() + (offsetFromBasePoint * 0.9 * parentSize);
            return connectionPointOnSectionPipe;
        }
    }
}
