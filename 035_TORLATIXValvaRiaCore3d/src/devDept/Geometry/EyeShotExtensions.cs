/*
 * Eyeshot geometry helpers. CircleXY and OvalXY build a closed outline of straight segments from
 * points supplied by ObjectShapeGenerator and mapped onto a plane. HasPossibleIntersection
 * compares only the vertical extents of a solid and a mesh.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using devDept.Eyeshot.Entities;
using Entity = devDept.Eyeshot.Entities.Entity;

namespace devDept.Geometry
{
    public static partial class EyeShotExtensions
    {
        public static ICurve CircleXY(this Plane contourPlane, double width) =>
            contourPlane.OvalXY(width, width);

        public static ICurve OvalXY(this Plane contourPlane, double width, double height)
        {
            // In plane structure X and Y coordinates are switched for Contour Plane.
            var radius = width / 2;
            var radiusVertical = height / 2;
            var radiusForArcCenterShift = double.MinValue;
            var points = ObjectShapeGenerator.OvalXY_Points(radius, radiusVertical, out radiusForArcCenterShift);

            return contourPlane.GetShapeCurveFromPoints(points);
        }

        public static ICurve GetShapeCurveFromPoints(this Plane contourPlane, List<Point2D> points)
        {
            // n points give n segments: one for each consecutive pair, plus a closing segment from
            // the last point back to the first. An empty list throws on the closing index.
            List<Line> lines = new List<Line>(points.Count);
            for (int i = 0; i < points.Count; i++)
            {
                if (i + 1 < points.Count)
                    lines.Add(new Line(contourPlane.PointAt(points[i].Y, points[i].X),
                        contourPlane.PointAt(points[i + 1].Y, points[i + 1].X)));
            }

            lines.Add(new Line(contourPlane.PointAt(points[points.Count - 1].Y, points[points.Count - 1].X),
                contourPlane.PointAt(points[0].Y, points[0].X)));
            return new CompositeCurve(lines);
        }

        public static bool HasPossibleIntersection(this Solid solid, Mesh mesh)
        {
            if (solid == null || mesh == null) return false;

            var solidMaxZ = solid.BoxMax.Z;
            var solidMinZ = solid.BoxMin.Z;
            var meshMaxZ = mesh.Vertices.Max(x => x.Z);
            var meshMinZ = mesh.Vertices.Min(x => x.Z);

            // True only when the solid's top or bottom Z lies strictly inside the mesh's Z range.
            // Example: a mesh from 0 to 10 and a solid from 5 to 15 give true. A solid from -1 to
            // 11 that encloses the mesh, or one with matching bounds, gives false.
            return solidMaxZ < meshMaxZ && solidMaxZ > meshMinZ || solidMinZ < meshMaxZ && solidMinZ > meshMinZ;
        }
    }
}
