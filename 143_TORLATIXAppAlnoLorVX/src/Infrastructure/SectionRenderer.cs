/*
 * Turns a line-shaped Section into Eyeshot entities: per shape part, a swept 3D mesh, a
 * ground-plane line and a flow arrow, then, once per section, a 3D leader label and a flat ground
 * text. RenderSection is the entry point; it builds simplified rail segments per part and hands
 * the same list to the three part renderers. Each renderer stores its entity on the section's
 * GisObjectEntites, which RenderSection creates and the other methods cast without checking, and
 * also adds it to the matching list of the ChangedEntities passed in. Every entity is shifted by
 * RenderSettings.Instance.Translation, and ground items sit at PlanHeight + 0.05.
 */
using System;
using System.Linq;
using TORLATIX.App.AlnoLor.VX.Features.Scene;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using Line = devDept.Eyeshot.Entities.Line;
using Text = devDept.Eyeshot.Entities.Text;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    internal class SectionRenderer
    {
        /// <summary>
        /// Fallback used wherever Size1TemplateUnit is 0: pipe width for the sweep, label lift and
        /// arrow size; it is also passed to the fallback cone.
        /// </summary>
        public const double DefaultPipeWidth = 0.1;

        internal static void RenderSection(Section section, ChangedEntities changes, bool selected)
        {
            try
            {
                // Non-line shapes or fewer than two points produce nothing and leave ExternalItem
                // untouched.
                if (!(section.Shape is ILineShape) ||
                    section.Shape.Points.Count() < 2)
                    return;

                // Created only once, so a repeated call adds to the lists already held by the
                // existing container.
                if (section.ExternalItem == null)
                    section.ExternalItem = new GisObjectEntites();

                section.Shape.Parts.ForEach(part =>
                {
                    // All three renderers get the same simplified segments, so mesh, ground line
                    // and arrow follow one path.
                    var railParts = part.ToList().Simplify()
                        .ToRailParts();
                    Render3dShape(section, railParts, selected, changes);
                    RenderGroundLines(section, railParts, changes);
                    RenderFlowArrows(section, railParts, changes);
                });

                // Labels use the section's full point list rather than each part, so each call
                // builds one 3D label and one ground label.
                Render3dLabel(section, changes);
                RenderGroundLabel(section, changes);
            }
            catch (Exception ex)
            {
                // Errors are logged with the section id and swallowed; entities added to changes
                // before the failure stay there.
                Logger.Get<SectionRenderer>(VXComponent.ThreeDVX)
                    .Exception(ex, $"id={section.Id}");
            }
        }

        internal static void UpdateSectionLabel(MyViewportLayout viewPortLayout, Section section)
        {
            // Sections that were never rendered, or have no 3D label, are skipped.
            if (!(section.ExternalItem is GisObjectEntites entity) || entity.Label3D == null)
                return;

            // The text is rebuilt from the current layer visibility flags and the label is
            // re-added to the Section layer.
            entity.Label3D.Text = GetLabelText(section, false);
            viewPortLayout.LayersEx.AddLabel(entity.Label3D, VxLayerName.Section);
        }

        internal static void Render3dShape(Section section, System.Collections.Generic.List<Line> railParts,
            bool selected,
            ChangedEntities changes)
        {
            double size1 = section.Size1TemplateUnit, size2 = section.Size2TemplateUnit;

            var mapper = FieldCodeTextMapper.Instance;

            // Only size1 is defaulted; a zero size2 reaches the profile generators unchanged.
            if (size1 == default(double))
                size1 = DefaultPipeWidth;

            var compositeCurve = new CompositeCurve(railParts);

            var railOffset = 0d;
            // The mapper turns the SectionShape code into the internal value that picks the
            // profile; the generator also returns railOffset, by which the path is raised before
            // sweeping.
            var shapePoints = GetShapePointsByInternalValue(
                mapper.Map(FieldCodeTextMapper.FieldMap.SectionShape_internalValues, section.SectionShape),
                size1, size2, out railOffset);
            compositeCurve.Translate(0, 0, railOffset);

            // The profile points are laid into the plane returned by GetPipeDrawPlane for this
            // curve and closed into a region.
            var region = new Region(EyeShotExtensions.GetShapeCurveFromPoints(RenderHelper.GetPipeDrawPlane(compositeCurve), shapePoints));

            Mesh mesh;
            try
            {
                mesh = region.SweepAsMesh(compositeCurve, 1E-3,
                    sweepMethodType.RotationMinimizingFrames);
            }
            catch (Exception ex) //in some cases, the profile is far away from pipe (e.g. open mouth), this should be avoided by a correct shape order
            {
                Logger.Get<SectionRenderer>(VXComponent.ThreeDVX)
                    .Exception(ex, $"id={section?.Id}");
                // If the sweep throws, a cone moved to the curve's start point is used instead, so
                // the section still gets a mesh in changes and ExternalItem.
                mesh = Mesh.CreateCone(0.3, DefaultPipeWidth, 1, 20);
                mesh.Translate(compositeCurve.StartPoint.X, compositeCurve.StartPoint.Y, compositeCurve.StartPoint.Z);
            }

            // Only lateral sections get a fixed entity colour; others keep their default colour
            // method.
            if (section.IsLateralType)
            {
                mesh.Color = RenderSettings.Instance.LateralColor;
                mesh.ColorMethod = colorMethodType.byEntity;
            }

            // The translation is applied after the sweep, so all geometry above is built in
            // untranslated coordinates.
            mesh.Translate(RenderSettings.Instance.Translation);
            changes.Sections.Add(mesh);

            ((GisObjectEntites)section.ExternalItem).Shapes3D.Add(mesh);
            // EntityData links the mesh back to its section for code that handles the mesh.
            mesh.EntityData = section;
            mesh.Selected = selected;
        }

        private static System.Collections.Generic.List<Point2D> GetShapePointsByInternalValue(string shapeType,
            double size1, double size2, out double railOffset)
        {
            // Most profiles take size2 first and size1 second, e.g. "7" calls
            // RectangularXY_Points(size2, size1); null or unknown values fall through to the
            // circle.
            switch (shapeType)
            {
                case "1": return ObjectShapeGenerator.CircleXY_Points(size1, out railOffset);
                case "2": return ObjectShapeGenerator.OvalXY_Points(size2, size1, out railOffset);
                case "3": return ObjectShapeGenerator.EggXY_Points(size2, size1, out railOffset);
                case "4": return ObjectShapeGenerator.ArchedXY_Points(size2, size1, out railOffset);
                case "5": return ObjectShapeGenerator.UFlatTopXY_Points(size2, size1, out railOffset);
                case "6": return ObjectShapeGenerator.HorseshoeXY_Points(size2, size1, out railOffset);
                case "7": return ObjectShapeGenerator.RectangularXY_Points(size2, size1, out railOffset);
                case "8": return ObjectShapeGenerator.SquareXY_Points(size1, out railOffset);
                case "9": return ObjectShapeGenerator.TrapezoidalXY_Points(size2, size1, out railOffset);
                case "16": return ObjectShapeGenerator.BarrelXY_Points(size2, size1, out railOffset);
                case "17": return ObjectShapeGenerator.KerbBlockXY_Points(size2, size1, out railOffset);
                case "18": return ObjectShapeGenerator.CircularChannelCscXY_Points(size1, out railOffset);
                case "19": return ObjectShapeGenerator.RectangularChannelRscXY_Points(size2, size1, out railOffset);
                case "91": return ObjectShapeGenerator.OpenMouthXY_Points(size2, size1, out railOffset);
            }

            return ObjectShapeGenerator.CircleXY_Points(size1, out railOffset);
        }

        internal static void RenderGroundLines(Section section, System.Collections.Generic.List<Line> railParts,
            ChangedEntities changes)
        {
            var compositeCurve = new CompositeCurve(railParts);
            compositeCurve.LineWeight = 1;
            compositeCurve.LineWeightMethod = colorMethodType.byEntity;
            // transformed is the same object as compositeCurve, not a copy.
            var transformed = compositeCurve;
            // With X and Y kept and a zero Z axis, every point is flattened onto height PlanHeight
            // + 0.05, e.g. (10, 5, 3) becomes (10, 5, PlanHeight + 0.05).
            transformed.TransformBy(new Transformation(new Point3D(0, 0, RenderSettings.Instance.PlanHeight+0.05),
                Vector3D.AxisX, Vector3D.AxisY, new Vector3D(0, 0, 0)));
            transformed.Selectable = false;
            transformed.Color = RenderSettings.Instance.DrawSettings.ColorGroundLine;
            transformed.ColorMethod = colorMethodType.byEntity;
            transformed.Translate(RenderSettings.Instance.Translation);

            ((GisObjectEntites)section.ExternalItem).GroundLines.Add(transformed);
            changes.GroundLines.Add(transformed);
        }

        internal static void Render3dLabel(Section section, ChangedEntities changes)
        {
            var curve = new CompositeCurve(section.Shape.Points.ToRailParts());

            var size1 = section.Size1TemplateUnit;
            if (size1 == default(double))
                size1 = DefaultPipeWidth;

            // Midpoint by length, raised by half the pipe size: for length 20 and size1 0.4 the
            // label sits 10 along the curve and 0.2 higher.
            var labelPosition = curve.PointAt(curve.Length() * 0.5);
            labelPosition.Z += size1 * 0.5;
            var position = labelPosition + RenderSettings.Instance.Translation;
            var text = GetLabelText(section, false);

            var label = new LeaderAndText(position, text, RenderSettings.Instance.LabelFont, System.Drawing.Color.Black,
                RenderSettings.Instance.LabelLeaderOffset);

            ((GisObjectEntites)section.ExternalItem).Label3D = label;
            changes.SectionLabels3d.Add(label);
        }

        internal static void RenderGroundLabel(Section section, ChangedEntities changes)
        {
            //take shape, get last part and take tangent direction
            var railPart = LastNonVerticalRailPart(section.Shape.Points.ToRailParts());
            var dir = railPart.EndTangent;
            // The tangent is flattened to XY; crossing with Z gives the right-hand side, e.g. dir
            // (1,0,0) gives (0,-1,0), so subtracting it makes the plane's Y axis point left.
            dir = new Vector3D(dir.X, dir.Y, 0);
            var dirLeftNormal = Vector3D.Cross(dir, Vector3D.AxisZ);
            dirLeftNormal.Normalize();

            var position = new Point3D(railPart.EndPoint.X, railPart.EndPoint.Y, RenderSettings.Instance.PlanHeight+0.05);
            //consider 90° as special case
            var plane = new Plane(position, position + dir, position - dirLeftNormal);
            // A vertical tangent flattens to a zero vector and a degenerate plane, so world Y is
            // used as the text direction instead.
            if (plane.AxisX.IsZero)
                plane = new Plane(position,
                    position + Vector3D.AxisY,
                    position - Vector3D.AxisX);

            // The text is centred size1 below the line end in plane Y, i.e. on its right side;
            // this size is not defaulted, so 0 puts the text on the line.
            var label = new Text(plane,
                new Point2D(0, -section.Size1TemplateUnit),
                GetLabelText(section),
                RenderSettings.Instance.GroundTextHeight,
                Text.alignmentType.MiddleCenter) {Simplify = false};
            label.Selectable = false;
            label.Translate(RenderSettings.Instance.Translation);

            ((GisObjectEntites)section.ExternalItem).LabelGround = label;
            changes.SectionLabels2d.Add(label);
        }

        private static Line LastNonVerticalRailPart(System.Collections.Generic.List<Line> railParts)
        {
            // Reversed copy, so index 0 is the last segment and FirstOrDefault finds the latest
            // match; the caller's list is not changed. An empty list makes index 0 throw.
            var railPartsByOrder = new System.Collections.Generic.List<Line>(railParts);
            railPartsByOrder.Reverse();

            const double maxAngleDeg = 80;
            const double sensibleAngleDeg = 29;
            var maxAngleRad = Utility.DegToRad(maxAngleDeg);
            var sensibleAngleRad = Utility.DegToRad(sensibleAngleDeg);

            // Preference: the last segment if under 80° from the XY plane, else the latest under
            // 29°, else the latest under 80°.
            if (railPartsByOrder[0].EndTangent.AngleFromXY < maxAngleRad)
                return railPartsByOrder[0];

            var part = railPartsByOrder
                .Where(p => p.EndTangent.AngleFromXY < sensibleAngleRad).FirstOrDefault();
            if (part != null)
                return part;

            part = railPartsByOrder.Where(p => p.EndTangent.AngleFromXY < maxAngleRad).FirstOrDefault();
            if (part != null)
                return part;

            // Reached only when every segment is at least 80° steep; a unit line along world Y
            // from the last segment's start stands in.
            return new Line(railPartsByOrder[0].StartPoint,
                railPartsByOrder[0].StartPoint + Vector3D.AxisY);
        }

        private static string GetLabelText(Section section, bool showAll = true)
        {
            var order = string.Empty;
            var shape = string.Empty;
            var size = string.Empty;
            var material = string.Empty;

            var mapper = FieldCodeTextMapper.Instance;

            var settings = RenderSettings.Instance.LayersVisibility;

            if (settings.SectionLabelsSortOrder)
                order = section.SortOrder + " | ";
            if (settings.SectionLabelsShape)
                shape = " | " + mapper.Map(FieldCodeTextMapper.FieldMap.SectionShape, section.SectionShape);
            if (settings.SectionLabelsMaterial)
                material = " | " + mapper.Map(FieldCodeTextMapper.FieldMap.SectionMaterial, section.Material);
            if (settings.SectionLabelsSize)
                size = $" | {section.Size1TemplateUnit}/{section.Size2TemplateUnit}";


            // Parts join in the order sort order, key, shape, size, material; with only sort order
            // and size on, e.g. "3 | A1 | 0.3/0.5".
            return $"{order}{section.Key}{shape}{size}{material}";
        }

        internal static void RenderFlowArrows(Section section, System.Collections.Generic.List<Line> railParts,
            ChangedEntities changes)
        {
            var size = section.Size1TemplateUnit;

            if (size == default(double))
                size = DefaultPipeWidth;

            //take simplified shape, get last part and take tangent direction
            var railPart = LastNonVerticalRailPart(railParts);
            var dir = railPart.EndTangent;
            dir = new Vector3D(dir.X, dir.Y, 0);
            var dirLeftNormal = Vector3D.Cross(dir, Vector3D.AxisZ);
            dirLeftNormal.Normalize();

            var position = new Point3D(railPart.EndPoint.X, railPart.EndPoint.Y, RenderSettings.Instance.PlanHeight + 0.05);
            //consider 90° as special case
            var plane = new Plane(position, position + dir, position - dirLeftNormal);
            if (plane.AxisX.IsZero)
                plane = new Plane(position,
                    position + Vector3D.AxisY,
                    position - Vector3D.AxisX);

            // Both points scale with size: for size 0.1 they are (-0.1, 0.1) and (-0.3, 0.1).
            var arrow = new FlowArrow(plane, new Point3D(-size, size),
                new Point3D(-3 * size, size));
            arrow.Translate(RenderSettings.Instance.Translation);

            ((GisObjectEntites) section.ExternalItem).FlowArrows.Add(arrow);
            changes.FlowArrows.Add(arrow);
        }
    }
}
