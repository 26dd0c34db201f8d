using System;
using System.Linq;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    public static class EyeShotExtensions
    {
        /// <summary>
        /// Creates a circular contour of line segments on the given plane.
        /// </summary>
        public static ICurve CircleXY(this Plane contourPlane, double radius, int slices = 20)
        {
            var points = new List<Point3D>();

            // calculate outer points from radius
            var step = 2 * Math.PI / slices;
            for (int i = 0; i < slices; i++)
            {
                var angle = i * step;
                points.Add(contourPlane.PointAt(
                    radius * Math.Cos(angle),
                    radius * Math.Sin(angle)));
            }
            // Closing the ring repeats the first point, so points holds slices + 1 entries and
            // segment i always has an end at i + 1; with slices 4 the corners sit at 0, 90, 180
            // and 270 degrees.
            points.Add(points[0]);

            // create lines
            return new CompositeCurve(
                Enumerable.Range(0, slices)
                .Select(i => new Line(points[i], points[i + 1])));
        }

        /// <summary>
        /// Check if there are possible intersections between the solid and mesh.
        /// </summary>
        /// <param name="solid">
        /// Outer or inner solid.
        /// </param>
        /// <param name="mesh">
        /// Section mesh.
        /// </param>
        /// <returns>
        /// True if there are intersections, False otherwise.
        /// </returns>
        public static bool HasPossibleIntersection(this Solid solid, Mesh mesh)
        {
            // boundary checks
            if (solid is null || mesh is null)
            {
                return false;
            }

            // check if the solid's z bounds lie within the z range of the mesh
            double solidZ2 = solid.BoxMax.Z;
            double solidZ1 = solid.BoxMin.Z;

            // Max and Min throw on a mesh with no vertices, so callers must pass a mesh that has
            // been built.
            double meshZ2 = mesh.Vertices.Max(x => x.Z);
            double meshZ1 = mesh.Vertices.Min(x => x.Z);

            // True only when the top or the bottom of the solid lies strictly inside the mesh's z
            // range; a solid that fully encloses the mesh or only touches its end heights returns
            // false.
            bool solidInMesh = solidZ2 < meshZ2 && solidZ2 > meshZ1 || solidZ1 < meshZ2 && solidZ1 > meshZ1;
            return solidInMesh;
        }
    }
}
