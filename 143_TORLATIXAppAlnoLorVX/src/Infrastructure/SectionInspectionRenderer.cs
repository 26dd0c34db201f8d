/*
 * Builds the Eyeshot entities that show a section inspection drawn along a line shape: a swept
 * tube mesh, a ground-level copy of the path, a flow arrow and a leader label, plus a flat ground
 * label on request. RenderInspection is the entry point. It turns each part of the shape into
 * simplified rail segments, hands them to the per-part renderers, and then builds one 3D label for
 * the whole shape. Each renderer stores its output on the inspection's GisObjectEntites holder,
 * and all of them except RenderGroundLabel also add it to the caller's ChangedEntities
 * collections. Every position is shifted by the shared RenderSettings translation, and ground
 * items sit 0.05 above the plan height.
 */
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GisPoint3D = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D;
using Point3D = devDept.Geometry.Point3D;
using Region = devDept.Eyeshot.Entities.Region;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
  internal class SectionInspectionRenderer
  {
    internal static void RenderInspection(SectionInspection inspection, ChangedEntities changes, bool selected)
    {
      try
      {
        // Only a line shape with at least two points can yield a segment, so anything else is left
        // unrendered.
        if (!(inspection.Shape is ILineShape) || inspection.Shape.Points.Count() < 2)
          return;
        // Set temporart Eyeshot Data here to avoid null exception in RenderGroundLines 
        if (inspection.ExternalItem == null)
          inspection.ExternalItem = (object)new GisObjectEntites();
        foreach (IEnumerable<GisPoint3D> inPart in inspection.Shape.Parts)
        {
          // Each part is rendered separately, so a multi-part shape gets one tube, one ground line
          // and one flow arrow per part.
          List<Line> railParts = inPart.ToList().Simplify().ToRailParts();
          Render3dShape(inspection, railParts, selected, changes);
          RenderGroundLines(inspection, railParts, changes);
          RenderFlowArrows(inspection, railParts, changes);
        }
        // The label is built once over all parts, after the loop.
        Render3dLabel(inspection, changes);
      }
      catch (Exception ex)
      {
        // An exception skips the remaining parts, but entities already added to changes stay
        // there.
        Logger.Get<SectionInspectionRenderer>(VXComponent._3D).Exception(ex, string.Format("id={0}", (object)inspection.Id));
      }
    }

    internal static void UpdateSectionLabel(MyViewportLayout viewPortLayout, SectionInspection inspection)
    {
      // This only acts if Render3dLabel has already created a label; it refreshes the text and
      // re-adds the label to the SectionInspection layer.
      if (inspection.ExternalItem is GisObjectEntites externalItem && externalItem.Label3D != null)
      {
        ((TextOnly)externalItem.Label3D).Text = GetLabelText(inspection);
        viewPortLayout.LayersEx.AddLabel(externalItem.Label3D, VxLayerName.SectionInspection);
      }
    }

    internal static void Render3dShape(SectionInspection inspection, List<Line> railParts, bool selected, ChangedEntities changes)
    {
      // Radius of the tube's circular cross-section.
      double r = 0.1;
      CompositeCurve compositeCurve = new CompositeCurve((IEnumerable<ICurve>)railParts);
      double zTranslation1;
      // The path is lifted by the z offset that the circle generator returns alongside the outline
      // points.
      List<Point2D> point2DList = ObjectShapeGenerator.CircleXY_Points(r, out zTranslation1);
      ((Entity)compositeCurve).Translate(new Vector3D(0.0, 0.0, zTranslation1));
      // The circle outline is placed on the plane that GetPipeDrawPlane derives from the path,
      // giving the profile to sweep.
      Region region = new Region(RenderHelper.GetPipeDrawPlane(compositeCurve).GetShapeCurveFromPoints(point2DList));
      Mesh mesh;
      try
      {
        // Sweeps with tolerance 0.001 using rotation-minimizing frames, which keeps the profile
        // from twisting along bends.
        mesh = region.SweepAsMesh((ICurve)compositeCurve, 0.001, sweepMethodType.RotationMinimizing, (Mesh.natureType)5);
      }
      catch (Exception ex)
      {
        Logger.Get<SectionInspectionRenderer>(VXComponent._3D).Exception(ex, string.Format("id={0}", (object)inspection?.Id));
        // If the sweep fails, a small cone is placed at the path start instead, so the inspection
        // still gets a mesh.
        mesh = Mesh.CreateCone(0.3, 0.1, 1.0, 20);
        ((Entity)mesh).Translate(compositeCurve.StartPoint.X, compositeCurve.StartPoint.Y, compositeCurve.StartPoint.Z);
      }
      ((Entity)mesh).Translate(RenderSettings.Instance.Translation);
      // The mesh is recorded in both the change set and the holder, and EntityData links it back
      // to the inspection.
      changes.SectionInspections.Add((Entity)mesh);
      ((GisObjectEntites)inspection.ExternalItem).Shapes3D.Add((Entity)mesh);
      ((Entity)mesh).EntityData = (object)inspection;
      ((Entity)mesh).Selected = selected;
    }

    internal static void RenderGroundLines(SectionInspection inspection, List<Line> railParts, ChangedEntities changes)
    {
      CompositeCurve compositeCurve = new CompositeCurve((IEnumerable<ICurve>)railParts);
      ((Entity)compositeCurve).LineWeight = 1f;
      ((Entity)compositeCurve).LineWeightMethod = (colorMethodType)0;
      CompositeCurve entity = compositeCurve;
      ((Entity)entity).TransformBy(new Transformation(new Point3D(0.0, 0.0, RenderSettings.Instance.PlanHeight + 0.05), Vector3D.AxisX, Vector3D.AxisY, new Vector3D(0.0, 0.0, 0.0)));
      ((Entity)entity).Selectable = false;
      ((Entity)entity).Color = RenderSettings.Instance.DrawSettings.ColorGroundLine;
      ((Entity)entity).ColorMethod = (colorMethodType)0;
      ((Entity)entity).Translate(RenderSettings.Instance.Translation);
      ((GisObjectEntites)inspection.ExternalItem).GroundLines.Add((Entity)entity);
      changes.GroundLines.Add((Entity)entity);
    }

    internal static void Render3dLabel(SectionInspection inspection, ChangedEntities changes)
    {
      CompositeCurve compositeCurve = new CompositeCurve((IEnumerable<ICurve>)inspection.Shape.Parts.SelectMany<IEnumerable<GisPoint3D>, Line>((Func<IEnumerable<GisPoint3D>, IEnumerable<Line>>)(p => p.ToRailParts())));
      double r = 0.1;
      // The anchor sits at 40% of the combined length of all parts; a 50-unit path puts it 20
      // units from the start.
      Point3D pointAt = compositeCurve.PointAt(compositeCurve.Length() * 0.4);
      // Raised by half the tube radius, 0.05, so it sits on the tube rather than at its centre.
      pointAt.Z += r * 0.5;
      Point3D p1 = pointAt + RenderSettings.Instance.Translation;
      string labelText = GetLabelText(inspection);
      LeaderAndText leaderAndText = new LeaderAndText(p1, labelText, RenderSettings.Instance.LabelFont, Color.Black, RenderSettings.Instance.LabelLeaderOffset);
      ((GisObjectEntites)inspection.ExternalItem).Label3D = leaderAndText;
      changes.SectionInspectionLabels3d.Add(leaderAndText);
    }

    internal static void RenderGroundLabel(SectionInspection inspection, ChangedEntities changes)
    {
      // The ground label goes at the end of the last non-vertical segment across all parts. It is
      // stored only on the holder, not in changes.
      Line line = SectionInspectionRenderer.LastNonVerticalRailPart(inspection.Shape.Parts.SelectMany<IEnumerable<GisPoint3D>, Line>((Func<IEnumerable<GisPoint3D>, IEnumerable<Line>>)(p => p.ToRailParts())).ToList<Line>());
      Vector3D endTangent = line.EndTangent;
      Vector3D vector3D1 = new Vector3D(endTangent.X, endTangent.Y, 0.0);
      // A horizontal vector perpendicular to the segment direction.
      Vector3D v = Vector3D.Cross(vector3D1, Vector3D.AxisZ);
      v.Normalize();
      Point3D point3D = new Point3D(line.EndPoint.X, line.EndPoint.Y, RenderSettings.Instance.PlanHeight + 0.05);
      // The plane's X axis follows the horizontal direction and its Y axis points to -v, so the
      // text reads along the segment.
      Plane plane = new Plane(point3D, point3D + vector3D1, point3D - v);
      // A vertical segment has no horizontal direction, so a fixed plane with X along the world Y
      // axis is used instead.
      if (((Plane)plane).AxisX.IsZero)
        plane = new Plane(point3D, point3D + Vector3D.AxisY, point3D - Vector3D.AxisX);
      Text entity = new Text(plane, new Point2D(0.0, -0.1), GetLabelText(inspection), RenderSettings.Instance.GroundTextHeight, (Text.alignmentType)8)
      {
        Simplify = false
      };
      ((Entity)entity).Selectable = false;
      Text text = entity;
      ((Entity)text).Translate(RenderSettings.Instance.Translation);
      ((GisObjectEntites)inspection.ExternalItem).LabelGround = text;
    }

    private static Line LastNonVerticalRailPart(List<Line> railParts)
    {
      // The list is reversed so that searches start from the last segment.
      List<Line> list = new List<Line>((IEnumerable<Line>)railParts);
      list.Reverse();
      double maxAngle = Utility.DegToRad(80.0);
      // The last segment is kept if it is less than 80° from the XY plane.
      if (Enumerable.ElementAt<Line>((IEnumerable<Line>)list, 0).EndTangent.AngleFromXY < maxAngle)
        return Enumerable.ElementAt<Line>((IEnumerable<Line>)list, 0);
      double flatAngle = Utility.DegToRad(29.0);
      // Otherwise the search looks backwards for the nearest flat segment (under 29°), then for
      // any segment under 80°.
      Line line = Enumerable.FirstOrDefault<Line>(Enumerable.Where<Line>((IEnumerable<Line>)list, (Func<Line, bool>)(p => p.EndTangent.AngleFromXY < flatAngle)));
      if (line != null)
        return line;
      line = Enumerable.FirstOrDefault<Line>(Enumerable.Where<Line>(list, (Func<Line, bool>)(p => p.EndTangent.AngleFromXY < maxAngle)));
      if (line != null)
        return line;
      // If every segment is steep, a unit line along Y is built from the start of the last
      // segment.
      return new Line(Enumerable.ElementAt<Line>(list, 0).StartPoint, (Point3D)(Enumerable.ElementAt<Line>(list, 0).StartPoint + Vector3D.AxisY));
    }

    /// <summary>
    /// Joins the key and the mapped direction text with "|", dropping any empty value. For example,
    /// key "A12" and direction "Up" give "A12|Up", and an empty direction gives "A12".
    /// </summary>
    private static string GetLabelText(SectionInspection inspection)
    {
      string str2 = FieldCodeTextMapper.Instance.Map(FieldCodeTextMapper.FieldMap.SecInspectionDir, ((int)inspection.Direction).ToString());
      return string.Join("|", ((IEnumerable<string>)new string[2]
      {
        inspection.Key,
        str2
      }).Where<string>((Func<string, bool>)(s => !string.IsNullOrEmpty(s))));
    }

    internal static void RenderFlowArrows(SectionInspection inspection, List<Line> railParts, ChangedEntities changes)
    {
      double z = 0.1;
      Line line = SectionInspectionRenderer.LastNonVerticalRailPart(railParts);
      Vector3D endTangent = line.EndTangent;
      Vector3D vector3D1 = new Vector3D(endTangent.X, endTangent.Y, 0.0);
      Vector3D v = Vector3D.Cross(vector3D1, Vector3D.AxisZ);
      v.Normalize();
      Point3D point3D = new Point3D(line.EndPoint.X, line.EndPoint.Y, RenderSettings.Instance.PlanHeight + 0.05);
      // Same plane construction as RenderGroundLabel, so the arrow lies flat at the segment end
      // and runs along it.
      Plane plane = new Plane(point3D, point3D + vector3D1, point3D - v);
      if (((Plane)plane).AxisX.IsZero)
        plane = new Plane(point3D, point3D + Vector3D.AxisY, point3D - Vector3D.AxisX);
      // In plane coordinates the arrow spans from x = -0.1 to x = -0.3, both at y = 0.1. It
      // therefore ends 0.1 before the segment end and is offset 0.1 to the side.
      FlowArrow entity = new FlowArrow(plane, new Point3D(0.0 - z, z), new Point3D(-3.0 * z, z));
      ((Entity)entity).Translate(RenderSettings.Instance.Translation);
      ((GisObjectEntites)inspection.ExternalItem).FlowArrows.Add((Entity)entity);
      changes.FlowArrows.Add((Entity)entity);
    }
  }
}
