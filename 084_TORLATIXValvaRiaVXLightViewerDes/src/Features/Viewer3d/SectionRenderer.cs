/*
 * Draws each section as a pipe by sweeping a circular or elliptical profile along its vertex path,
 * with a label at the path's midpoint. Sections with fewer than two vertices are skipped. Any
 * exception sets ExternalItem to null, so no partial geometry stays attached. Items that are not
 * of section type get a uniform LateralColor mesh.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
    class SectionRenderer
    {
        internal static void RenderSection(Section section)
        {
            try
            {
                if (section.Vertices.Count < 2)
                {
                    return;
                }

                // The shape and label are written into ExternalItem, so one is created if it is
                // missing.
                if (section.ExternalItem == null)
                {
                    section.ExternalItem = new GisObjectEntites();
                }

                Render3dShape(section);
                Render3dLabel(section);

            }
            catch
            {
                section.ExternalItem = null;
            }
        }

        internal static void Render3dShape(Section section)
        {
            var sectionCurve = new CompositeCurve(section.Vertices.ToRailParts());
            // The profile plane sits at the start of the path, with its normal along the first
            // segment's direction. If every vertex coincides, the curve list is empty, this line
            // throws, and the catch in RenderSection clears ExternalItem.
            var plane = new Plane(sectionCurve.CurveList[0].StartPoint, sectionCurve.CurveList[0].TangentAt(0));

            ICurve circleOrEllipse;
            var size1 = section.Size1Meters;
            var size2 = section.Size2Meters;
            // A zero size1 becomes 0.1 so the profile has some radius.
            if (size1 == 0)
                size1 = 0.1;

            // A "C" shape or a zero size2 gives a 20-segment circle, and distinct positive sizes
            // give an ellipse. For example, sizes 0.3 and 0.2 make semi-axes of 0.15 and 0.1.
            // Equal sizes fall through to a 36-segment circle, so 0.3 and 0.3 give radius 0.15.
            if (section.Shape == "C" || size2 == 0)
            {
                circleOrEllipse = plane.CircleXY(size1 * 0.5, 20);
            }
            else if (size1 > 0 && size2 > 0 && size1 != size2)
            {
                circleOrEllipse = new Ellipse(plane, sectionCurve.StartPoint, size1 * 0.5, size2 * 0.5);
            }
            else
            {
                circleOrEllipse = plane.CircleXY(size1 * 0.5, 36);
            }

            var region = new Region(circleOrEllipse);
            Mesh sectionMesh;

            try
            {
                sectionMesh = region.SweepAsMesh(sectionCurve, 0.001,
                     sweepMethodType.RotationMinimizingFrames,
                        Mesh.natureType.ColorSmooth);
            }
            catch (Exception)
            {
                // If the sweep fails, a small cone placed at the start of the path stands in for
                // the pipe.
                sectionMesh = Mesh.CreateCone(0.3, 0.1, 1, 20);
                sectionMesh.Translate(sectionCurve.StartPoint.X, sectionCurve.StartPoint.Y, sectionCurve.StartPoint.Z);
            }

            // Section-type meshes keep their own coloring, while other items are colored uniformly
            // by entity.
            if (!section.IsSectionType)
            {
                sectionMesh.Color = RenderSettings.Instance.LateralColor;
                sectionMesh.ColorMethod = colorMethodType.byEntity;
            }

            // The shared translation is applied to the swept mesh and to the fallback cone alike.
            sectionMesh.Translate(RenderSettings.Instance.Translation);
            section.ExternalItem.Shape3D = sectionMesh;
            sectionMesh.EntityData = section;
        }


        internal static void Render3dLabel(Section section)
        {
            var settings = RenderSettings.Instance;
            var sectionCurve = new CompositeCurve(section.Vertices.ToRailParts());

            double diameter = section.Size1Meters;
            if (diameter == 0)
                diameter = 0.1;

            // The label sits at half the path length and is raised by half the diameter above the
            // centerline. For example, a 40-long path with diameter 0.3 puts it at length 20 with
            // z raised by 0.15.
            var labelPosition = sectionCurve.PointAt(sectionCurve.Length() * 0.5);
            labelPosition.Z += diameter * 0.5;
            labelPosition = labelPosition + settings.Translation;

            var position = labelPosition;
            var text = section.Key;
            var color = section.IsSectionType ? settings.SectionColor : settings.LateralColor;
            var label = new devDept.Eyeshot.Labels.LeaderAndText(position, text, settings.LabelFont, color, RenderSettings.Instance.LabelLeaderOffset)
            {
                FillColor = settings.LabelBackground
            };
            section.ExternalItem.Label3D = label;
        }
    }
}
