/*
 * Converts between the SDK's own geometry types (Infrastructure.Dimension) and the Eyeshot
 * geometry types, and builds Eyeshot Line segments from polylines. Both ToRailParts overloads drop
 * points lying closer than 0.001 to the last kept point and join the remaining points into
 * consecutive lines. Most other methods copy X, Y and Z into a new object of the other type.
 * ExtractManipulations reads an Eyeshot Transformation back into an SDK matrix as a rotation about
 * the start point plus a translation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public static class SdkExtensions
    {
        /// <summary>
        /// Distance is measured against the last kept point, not the previous input point. For
        /// example, (0,0,0), (0,0,0.0005), (1,0,0) keeps the first and third points and gives one
        /// line, and steps of 0.0004 keep a point only once the drift reaches 0.001.
        /// </summary>
        public static List<Line> ToRailParts(this IEnumerable<Infrastructure.Dimension.Point3D> points)
        {
            var railParts = new List<Line>();

            if (points == null || points.Count() < 2)
            {
                return railParts;
            }

            var cleanedPoints = new List<Infrastructure.Dimension.Point3D> { points.First() };
            var previousPoint = points.First();
            const double minDistance = 0.001;

            foreach (var point in points.Skip(1))
            {
                if ((point - previousPoint).Length >= minDistance)
                {
                    cleanedPoints.Add(point);
                    previousPoint = point;
                }
            }

            var start = cleanedPoints[0];
            for (int i = 1; i < cleanedPoints.Count; i++)
            {
                var end = cleanedPoints[i];
                railParts.Add(new Line(start.X, start.Y, start.Z, end.X, end.Y, end.Z));
                start = end;
            }

            return railParts;
        }

        /// <summary>
        /// Eyeshot variant: a null or empty sequence gives no lines, and a single point also gives
        /// none because the segment loop never runs.
        /// </summary>
        public static List<Line> ToRailParts(this IEnumerable<Point3D> points)
        {
            var railParts = new List<Line>();

            if (points == null)
            {
                return railParts;
            }

            var firstPoint = points.FirstOrDefault();
            if (firstPoint == null)
            {
                return railParts;
            }

            var cleanedPoints = new List<Point3D> { firstPoint };
            var previousPoint = firstPoint;
            const double minDistance = 0.001;

            foreach (var point in points.Skip(1))
            {
                // The difference of two Eyeshot points is converted to an SDK vector so that its
                // Length can be used.
                if (ToVector(point - previousPoint).Length >= minDistance)
                {
                    cleanedPoints.Add(point);
                    previousPoint = point;
                }
            }

            var start = cleanedPoints[0];
            for (int i = 1; i < cleanedPoints.Count; i++)
            {
                var end = cleanedPoints[i];
                railParts.Add(new Line(start.X, start.Y, start.Z, end.X, end.Y, end.Z));
                start = end;
            }

            return railParts;
        }

        /// <summary>
        /// Expects a non-empty list; an empty one throws on the index.
        /// </summary>
        public static Point3D FirstPoint(this List<Infrastructure.Dimension.Point3D> points)
        {
            return new Point3D(points[0].X, points[0].Y, points[0].Z);
        }
        /// <summary>
        /// Last() throws on an empty list.
        /// </summary>
        public static Point3D LastPoint(this List<Infrastructure.Dimension.Point3D> points)
        {
            var lastPoint = points.Last();

            return new Point3D(lastPoint.X, lastPoint.Y, lastPoint.Z);
        }
        public static Vector3D FirstPointToVector(this List<Infrastructure.Dimension.Point3D> points)
        {
            return new Vector3D(points[0].X, points[0].Y, points[0].Z);
        }

        /// <summary>The polyline without its collinear points (the SDK's Calculations.Simplify).</summary>
        public static List<Infrastructure.Dimension.Point3D> Simplify(this List<Infrastructure.Dimension.Point3D> line) => Infrastructure.Calculations.Simplify(line);

        /// <summary>
        /// Each point becomes a new Eyeshot Point3D, so the result shares no point objects with the
        /// source.
        /// </summary>
        public static List<Point3D> GetPoints(this List<Infrastructure.Dimension.Point3D> points)
        {
            return points.Select(p => new Point3D(p.X, p.Y, p.Z)).ToList();
        }

        /// <summary>
        /// Builds new point instances, so changing the copy leaves the source list unchanged.
        /// </summary>
        public static List<Point3D> Clone(this List<Point3D> points)
        {
            return points.Select(p => new Point3D(p.X, p.Y, p.Z)).ToList();
        }

        public static List<Infrastructure.Dimension.Point3D> Clone(this List<Infrastructure.Dimension.Point3D> points)
        {
            return points.Select(p => new Infrastructure.Dimension.Point3D(p.X, p.Y, p.Z)).ToList();
        }

        public static Point3D ToPoint(this Infrastructure.Dimension.Point3D point)
        {
            return new Point3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// A missing point maps to the origin rather than null.
        /// </summary>
        /// <summary>A missing direction maps to the zero vector.</summary>
        public static Vector3D ToVector(this Infrastructure.Dimension.Vector3D? point) => point.GetValueOrDefault().ToVector();

        public static Point3D ToPoint(this Infrastructure.Dimension.Point3D? point)
        {
            if (point.HasValue)
                return new Point3D(point.Value.X, point.Value.Y, point.Value.Z);
            return new Point3D(0, 0, 0);
        }

        public static Infrastructure.Dimension.Point3D ToPoint(this Point3D point)
        {
            return new Infrastructure.Dimension.Point3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Treats the position as a vector from the origin.
        /// </summary>
        public static Infrastructure.Dimension.Vector3D ToVector(this Point3D point)
        {
            return new Infrastructure.Dimension.Vector3D(point.X, point.Y, point.Z);
        }
        public static Infrastructure.Dimension.Vector3D ToVector(this Vector3D point)
        {
            return new Infrastructure.Dimension.Vector3D(point.X, point.Y, point.Z);
        }

        public static Vector3D ToVector(this Infrastructure.Dimension.Vector3D point)
        {
            return new Vector3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// The rotation comes only from how the transformation changes the direction from
        /// startPoint to endPoint. Its axis is the cross product of the old and new directions, its
        /// angle comes from AngleBetween, and it is applied about startPoint. A turn about the
        /// segment itself leaves that direction unchanged and yields no rotation.
        /// </summary>
        public static Infrastructure.Dimension.Matrix3D ExtractManipulations(this Transformation transformation, Point3D startPoint, Point3D endPoint)
        {
            Infrastructure.Dimension.Matrix3D result = new Infrastructure.Dimension.Matrix3D();

            // Without a distinct end point there is no direction to compare, so only the
            // translation is extracted.
            if (endPoint != null && startPoint != endPoint)
            {
                //Rotation
                Vector3D originalVector = new Vector3D(startPoint, endPoint);
                Vector3D transformedVector = transformation * originalVector;
                double angle = Infrastructure.Dimension.Vector3D.AngleBetween(originalVector.ToVector(), transformedVector.ToVector());

                // An angle of 0 means the direction is unchanged, so no rotation is added.
                if (angle != 0)
                {
                    Infrastructure.Dimension.Vector3D rotationAxis = Infrastructure.Dimension.Vector3D.CrossProduct(originalVector.ToVector(), transformedVector.ToVector());

                    Infrastructure.Dimension.Quaternion rotationQuaternion = new Infrastructure.Dimension.Quaternion(rotationAxis, angle);
                    result.RotateAt(rotationQuaternion, startPoint.ToPoint());
                }
            }

            //Translate
            var startPointWithTranslation = startPoint + TORLATIX.App.AlnoLor.VX.Infrastructure.RenderSettings.Instance.Translation;
            // Displacement of the start point after the render translation is added; for example,
            // a transformation that moves everything by (5,0,0) gives a translation of (5,0,0).
            var translation = transformation * startPointWithTranslation - startPointWithTranslation;

            // Displacements of length 0.0001 or less are treated as no translation.
            if (translation.ToVector().Length > 0.0001)
                result.Translate(translation.ToVector());

            return result;
        }
    }
}
