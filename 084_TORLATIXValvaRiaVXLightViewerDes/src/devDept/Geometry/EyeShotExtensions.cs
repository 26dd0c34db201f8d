using System;
using System.Linq;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    public static partial class EyeShotExtensions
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

    }
}
