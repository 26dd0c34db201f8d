/*
 * Geometry helpers for pipe-network shapes held as lists of 3D points. The central path,
 * CalcualteSectionShapePoints, marches from a start point along a direction, turns at each valid
 * bend observation, and then rotates and scales the polyline so that it finishes at the section's
 * end point; several of the rotation and scaling helpers below serve that path. Other members trim
 * or extend shapes, drop near-collinear points, compare points within a tolerance, intersect lines
 * with spheres and segments, place a point on an elliptical pipe wall by clock position, and fill
 * missing node altitudes. The class keeps no state. Some methods write into the lists or objects
 * passed to them (ApproximateShapePart, RecalculateZ, CalculateAltitudes, RotateSectionToEndNode
 * and the observations' validation lists), so callers that need the original should pass a copy.
 */
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public static class Calculations
{
    /// <summary>
    /// Gets the direction vector of the parent section at the given observation's distance.
    /// Falls back to the section shape, reversed if the inspection direction is downstream.
    /// </summary>
    internal static Vector3D GetParentInspectionDirectionAtObservation(IGisData data, Observation observation)
    {
        // A null observation, a missing parent inspection and a missing shape all yield the
        // default zero vector.
        if (observation is null)
        {
            return default;
        }

        // The id is looked up as a SectionInspection; the as-cast turns an object of any other
        // type into null, which ends the search here.
        var parentInspection = data.GetGisObject(observation.InspectionId, TORLATIX.ValvaRia.MQ.EntityType.SectionInspection) as SectionInspection;
        if (parentInspection is null)
        {
            return default;
        }

        // The inspection's own shape is preferred and walked in reverse order; the code falls back
        // to the parent section's shape only when that shape is null or has no points.
        var inspectionShape = parentInspection.ShapeDirty?.GetReversedCopy();
        if (inspectionShape is null || inspectionShape.Points.Count() == 0)
        {
            inspectionShape = (data.GetGisObject(parentInspection.SectionId) as Section)?.ShapeDirty?.DeepCopy();
            // The fallback section shape is reversed only when the inspection direction is
            // DownStream; for any other direction it is walked in its stored order.
            if (parentInspection.Direction == TORLATIX.ValvaRia.MQData.InspectionDirection.DownStream && inspectionShape is not null)
            {
                inspectionShape.ReverseShape();
            }
        }

        // GetShapeDirectionAtGivenDistance returns the unit direction of the segment containing
        // observation.Distance; the null-coalescing default covers the case where neither shape
        // was found.
        return inspectionShape?.GetShapeDirectionAtGivenDistance(observation.Distance) ?? default;
    }

    /// <summary>
    /// Evaluated on every read, so it follows the converter's current TemplateUnit: 3.28084 when
    /// that unit is "ft" and 1 for any other value.
    /// </summary>
    public static double DefaultNodeHeight => UnitConverter.Instance.TemplateUnit == "ft" ? 1 * 3.28084 : 1;

    /// <summary>
    ///  Calculate section shape points for specified inspection and observations
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="observations"></param>
    /// <param name="startDirection">direction from start to end is used if null</param>
    /// <param name="disconnectAbandonedInspections">when the inspection is abandoned the shape is not connected to the end point</param>
    /// <returns>collection of section shape points</returns>
    public static IEnumerable<Point3D> CalcualteSectionShapePoints(
        Point3D start,
        Point3D? end,
        IEnumerable<Observation> observations,
        Vector3D? startDirection = null,
        bool disconnectAbandonedInspections = true
    )
    {
        // Shape points are collected in order, and the start point is the first entry in every
        // non-empty result.
        var result = new List<Point3D>();

        // With neither an end point nor a start direction there is nothing to march along, so an
        // empty list, without even the start point, is returned.
        if (end == null && startDirection == null)
        {
            return result;
        }

        double lastDistance = 0;

        // An explicit start direction takes priority; otherwise the direction runs from start to
        // end. The earlier return guarantees end has a value whenever startDirection is null.
        var directionVector = startDirection ?? end.Value - start;

        // Serves as the previous direction handed to TransitionTo for the first bend; it starts as
        // the vertical unit vector and afterwards holds the direction from before the latest bend.
        var lastDirectionVector = new Vector3D(0, 0, 1);

        // A zero vector (start equal to end and no start direction) is left unnormalized, so every
        // marched point stays on the start point.
        if (directionVector.Length > 0)
        {
            directionVector.Normalize();
        }

        var lastPoint = start;
        result.Add(start);

        // Only observations flagged as bends, sorted by increasing distance, move or turn the
        // path; other observations are used only after the loop to find the furthest one.
        foreach (var observation in GetBendObservations(observations))
        {
            if (observation.BendClock == -999d //-999 represents an invalid value
                || observation.JointAngle == -999d)
            {
                // The error goes into the observation's own validation list, so this method writes
                // into its inputs; the invalid bend then adds no point and does not turn the path.
                observation.ValidationResult.Add(
                    new GisObjectValidationItem(
                        Model.Severity.Error,
                        ValidationFlag.InvalidBendData)
                    );
                continue;
            }
            var distance = observation.Distance;
            // Moves forward by the distance gained since the previous bend. Example: start
            // (0,0,0), direction (1,0,0), bends at 5 and 12: the first bend adds (5,0,0), and
            // after turning the second moves 7 units along the new direction.
            lastPoint += (distance - lastDistance) * directionVector;
            lastDistance = distance;
            result.Add(lastPoint);

            // The new direction is computed before lastDirectionVector is overwritten, so
            // TransitionTo still receives the direction that preceded the current one.
            var directionVector2 = directionVector.TransitionTo(observation.BendClock, observation.JointAngle, lastDirectionVector);
            lastDirectionVector = directionVector;

            directionVector = directionVector2;
        }

        // Despite its name this holds a point: the last bend point, which may be pushed further
        // along the final direction below.
        var lastDirection = lastPoint;

        // The furthest observation is taken from all observations, not only from the bends; it is
        // null for an empty collection.
        var newlast = observations
            .OrderByDescending(o => o.Distance)
            .FirstOrDefault();

        // The shape counts as abandoned only when that furthest observation carries the abandoned
        // flag and the caller asked to disconnect abandoned inspections.
        var isAbandoned = (newlast?.CodeTypeFlags.HasFlag(CodeTypeFlag.AbandonedType) ?? false) && disconnectAbandonedInspections;

        // With no accepted bend (only start in the list) or with an explicit start direction, a
        // non-abandoned shape is closed by appending end directly, with no rotation or scaling.
        // Example: no bends gives [start, end].
        if (end != null
            && ((result.Count == 1) || startDirection != null)//vertical inspection || dir. based calc
            && !isAbandoned)
        {
            result.Add(end.Value);
            return result;
        }

        //abandoned inspection
        if (newlast != null
            && !newlast.CodeTypeFlags.HasFlag(CodeTypeFlag.BendingType)
            && newlast.Distance != -999d)
        {
            var newLastDistane = newlast.Distance;
            lastDirection = lastPoint + (newLastDistane - lastDistance) * directionVector;
        }

        // Avoids a duplicate point when no extension happened and lastDirection still equals the
        // last bend point.
        if (result.Last() != lastDirection)
        {
            result.Add(lastDirection);
        }

        // Apply linear transition func on the calculated shape points
        if (end != null && !isAbandoned)
        {
            result = ScaleToPoint(Rotate(result, result.First(), true, end.Value, out _), false, end.Value, out _);

            // Scale and rotate shape points so that the last one is at the end's position
            result = RotateAndScale(result, true, end.Value);
            // If end is still farther from start than the transformed last point, by more than
            // 1e-8, end is appended so the shape reaches it.
            if ((end.Value - start).Length > (result.Last() - start).Length + 1e-8)
            {
                result.Add(end.Value);
            }
        }

        return result;
    }

    /// <summary>
    /// Moves only the chosen end point outward, away from its neighbour, until the total length
    /// equals length; it never shortens a shape. Null is returned for null input, for fewer than
    /// two points after approximation, and when the shape is already longer than length.
    /// </summary>
    public static IEnumerable<Point3D>? ExtendShapeToLength(IEnumerable<Point3D> shapePoints, double length, bool extendAtStart)
    {
        if (shapePoints == null)
        {
            return null;
        }

        // Near-collinear and zero-length segments are removed first, so the end segment that gives
        // the direction has a real length; the result is built on this reduced list, not on the
        // caller's points.
        var list = GetApproximate(shapePoints.ToList());
        if (list.Count < 2)
        {
            return null;
        }

        // Calculate shape length
        var shapeLength = GetShapeLength(list);
        // Example: requested 10 and measured 7 give a diff of 3, and the end point moves 3 units
        // further along its last segment.
        var diff = length - shapeLength;
        if (diff < 0)
        {
            return null;
        }

        // Get min and max point
        var index = extendAtStart ? 0 : list.Count - 1;
        var point = list[index];
        var point2 = extendAtStart ? list[1] : list[list.Count - 2];

        // Determine the direction vector and lengthen
        var directionVector = point - point2;
        // If the two end points coincide, the zero vector stays unnormalized and the point does
        // not move.
        if (directionVector.Length > 0)
        {
            directionVector.Normalize();
        }

        point += diff * directionVector;
        list[index] = point;

        return list;
    }

    /// <summary>
    /// Rotates the section points to node end
    /// </summary>
    /// <param name="start"></param>
    /// <param name="points"></param>
    /// <param name="lastObservation"></param>
    /// <exception cref="Exception"></exception>
    public static List<Point3D> RotateSectionToEndNode(Point3D start, Point3D end, List<Point3D> points, Point3D lastObservation, Vector3D lastDirection)
    {
        // The straight start-to-end distance is used as the radius of a sphere around start; the
        // shape's new end is where its continuation meets that sphere.
        var sectionVector = end - start;
        var sectionLength = sectionVector.Length;
        
        // A line from the last shape point, running along lastDirection for twice the section
        // length, is intersected with the sphere.
        var projectionPoint = points.Last() + lastDirection * 2 * sectionLength;
        var intersection = GetLineSphereIntersections(points.Last(), projectionPoint, start, sectionLength);
        if (intersection == null)
        {
            // When that line misses the sphere, the line from start through lastObservation is
            // used instead, and lastObservation is appended to the caller's list, unless it is
            // already last, so the shape reaches it.
            intersection = GetLineSphereIntersections(start, lastObservation, start, sectionLength);
            if (points.Last() != lastObservation)
            {
                points.Add(lastObservation);
            }
        }

        if (intersection == null)
        {
            // When neither line meets the sphere, a plain Exception is thrown.
            throw new Exception("Invalid data");
        }

        // The rotation about start turns start→intersection onto start→end and is applied to every
        // point; when RotateAt reports parallel vectors, the points are returned unrotated.
        var rotationVector = intersection.Value - start;
        var transformationMatrix = new Matrix3D();
        if (RotateAt(rotationVector, sectionVector, start, ref transformationMatrix))
        {
            points = points.Select(x => transformationMatrix.Transform(x)).ToList();
        }

        return points;
    }

    /// <summary>
    /// Adds to transformationMatrix a rotation about rotationPoint that turns startVector's
    /// direction onto endVector's; the matrix is passed by ref so the caller's variable receives
    /// the change.
    /// </summary>
    public static bool RotateAt(Vector3D startVector, Vector3D endVector, Point3D rotationPoint, ref Matrix3D transformationMatrix, double epsilon = 1e-9)
    {
        var angle = Vector3D.AngleBetween(startVector, endVector);
        var crossProduct = Vector3D.CrossProduct(startVector, endVector);

        // Nearly parallel or opposite vectors have a near-zero cross product and no usable axis,
        // so false is returned and the matrix is left unchanged. Two callers then skip the
        // transform, while GetRotateAndScaleMatrix ignores the result and applies only its scale.
        if (angle <= epsilon || crossProduct.Length <= epsilon)
        {
            return false;
        }

        transformationMatrix.RotateAt(new Quaternion(crossProduct, angle), rotationPoint);
        return true;
    }

    /// <summary>
    /// Rotates the section points to node's start direction
    /// </summary>
    /// <param name="points"></param>
    /// <param name="expectedStartVector"></param>
    public static List<Point3D> RotateShapeToStartDirection(List<Point3D> points, Vector3D expectedStartVector)
    {
        // Needs at least two points; the first segment is turned onto expectedStartVector about
        // the first point, which therefore stays in place.
        var vec = points[1] - points[0];
        var transformMatrix = new Matrix3D();
        if (RotateAt(vec, expectedStartVector, points.First(), ref transformMatrix))
        {
            points = points.Select(x => transformMatrix.Transform(x)).ToList();
        }

        return points;
    }

    /// <summary>
    /// Rotates the section points to node end
    /// </summary>
    /// <param name="shape"></param>
    /// <param name="startNodePoint"></param>
    /// <param name="endNodePoint"></param>
    public static List<Point3D> RotateShapeToEndNode(List<Point3D> shape, Point3D startNodePoint, Point3D endNodePoint)
    {
        // get vetors
        var start = shape.First();
        // The shape's chord (first to last point) is turned onto the chord from startNodePoint to
        // endNodePoint. The pivot is startNodePoint, not the shape's first point, so the shape
        // should already start at the node if its start is to stay fixed.
        var end = shape.Last();

        var v1 = new Vector3D(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
        v1.Normalize();
        var v2 = new Vector3D(endNodePoint.X - startNodePoint.X, endNodePoint.Y - startNodePoint.Y, endNodePoint.Z - startNodePoint.Z);
        v2.Normalize();

        //Get rotation axis
        var rotationAxis = Vector3D.CrossProduct(v1, v2);
        // calculate rotation angle
        var radians = Vector3D.AngleBetween(v2, v1);

        //Apply rotation
        var rotationMatrix = new Matrix3D();
        rotationMatrix.RotateAt(new Quaternion(rotationAxis, radians), startNodePoint);

        return shape.Select(point => rotationMatrix.Transform(point)).ToList();
    }

    /// <summary>
    /// Builds the same rotation as RotateShapeToEndNode but returns it as a matrix. With lockZValue
    /// both chords are flattened to the XY plane, so the axis is vertical and only the plan bearing
    /// changes.
    /// </summary>
    internal static Matrix3D GetRotateShapeToEndNodeMatrix(List<Point3D> shape, Point3D startNodePoint, Point3D endNodePoint, bool lockZValue = false)
    {
        // get vetors
        var start = shape.First();
        var end = shape.Last();

        var v1 = new Vector3D(end.X - start.X, end.Y - start.Y, lockZValue ? 0 : end.Z - start.Z);
        v1.Normalize();
        var v2 = new Vector3D(endNodePoint.X - startNodePoint.X, endNodePoint.Y - startNodePoint.Y, lockZValue ? 0 : endNodePoint.Z - startNodePoint.Z);
        v2.Normalize();

        //Get rotation axis
        var rotationAxis = Vector3D.CrossProduct(v1, v2);
        // calculate rotation angle
        var radians = Vector3D.AngleBetween(v2, v1);

        //Apply rotation
        var rotationMatrix = new Matrix3D();
        rotationMatrix.RotateAt(new Quaternion(rotationAxis, radians), startNodePoint);

        return rotationMatrix;
    }

    /// <summary>
    /// Translates the section points to fit the node position
    /// </summary>
    /// <param name="shape"></param>
    /// <param name="destinationPoint"></param>
    /// <param name="offset"></param>
    public static List<Point3D> TranslateShapeToPointWithOffset(List<Point3D> shape, Point3D destinationPoint, double offset = 0)
    {
        // Null or empty shapes are returned unchanged, as the same reference.
        if (shape == null || shape.Count == 0)
        {
            return shape;
        }

        var transformationMatrix = GetTranslateShapeToPointWithOffsetMatrix(shape, destinationPoint, offset);
        return shape.Select(point => transformationMatrix.Transform(point)).ToList();
    }

    /// <summary>
    /// The translation moves the first point onto destinationPoint and then a further offset units
    /// along the first segment. Example: shape (0,0,0),(10,0,0), destination (5,5,0) and offset 2
    /// give translation (7,5,0), so the first point lands at (7,5,0). A one-point shape ignores
    /// offset; a negative offset shifts back against the first segment.
    /// </summary>
    public static Matrix3D GetTranslateShapeToPointWithOffsetMatrix(List<Point3D> shape, Point3D destinationPoint, double offset)
    {
        // update points with first point offset
        var startPoint = shape[0];
        var offsetDirectionVector = new Vector3D();
        if (shape.Count > 1)
        {
            var adjacentPoint = shape[1];
            offsetDirectionVector = new Vector3D(
                adjacentPoint.X - startPoint.X,
                adjacentPoint.Y - startPoint.Y,
                adjacentPoint.Z - startPoint.Z);
            offsetDirectionVector.Normalize();
            offsetDirectionVector *= offset;
        }

        // Create the end-point offset.
        var endPointOffset = new Vector3D(
                destinationPoint.X - startPoint.X,
                destinationPoint.Y - startPoint.Y,
                destinationPoint.Z - startPoint.Z);

        var translation = offsetDirectionVector + endPointOffset;
        var transformationMatrix = new Matrix3D();
        transformationMatrix.Translate(translation);

        return transformationMatrix;
    }

    /// <summary>
    /// Returns startPoint moved offset units toward directionPoint, or away from it for a negative
    /// offset. Example: (0,0,0) toward (0,3,4) by 10 gives (0,6,8).
    /// </summary>
    public static Point3D ShiftPointByOffset(Point3D startPoint, Point3D directionPoint, double offset)
    {
        var offsetDirectionVector = directionPoint - startPoint;
        offsetDirectionVector.Normalize();
        offsetDirectionVector *= offset;

        startPoint.X += offsetDirectionVector.X;
        startPoint.Y += offsetDirectionVector.Y;
        startPoint.Z += offsetDirectionVector.Z;

        return startPoint;
    }

    /// <summary>
    /// Walks the segments, adding up their lengths, and returns the unit direction of the first
    /// segment whose end lies at or beyond distance. Example: (0,0,0),(3,0,0),(3,4,0) with distance
    /// 5: the first segment ends at 3 and the second at 7, so (0,1,0) is returned. A distance of
    /// zero or less picks the first segment; one beyond the shape keeps the last segment's
    /// direction.
    /// </summary>
    public static Vector3D GetShapeDirectionAtGivenDistance(List<Point3D> shapePoints, double distance)
    {
        if (shapePoints == null || shapePoints.Count() == 0)
        {
            return default;
        }

        Vector3D direction = new();
        double currentDistance = 0;
        Point3D start = new();
        for (int i = 0; i < shapePoints.Count() - 1; i++)
        {
            start = shapePoints.ElementAt(i);
            var end = shapePoints.ElementAt(i + 1);
            // Repeated consecutive points add no length and no direction, so they are skipped.
            if (start == end)
            {
                continue;
            }

            direction = Point3D.Subtract(end, start);
            currentDistance += direction.Length;
            if (distance <= currentDistance)
            {
                direction.Normalize();
                return direction;
            }
        }

        direction.Normalize();
        return direction;
    }

    public static List<Point3D> TrimShapeToGivenDistance(List<Point3D> shapePoints, double distance)
    {
        // Keeps the part of the shape that runs from its first point up to distance along it.
        return SubShape(shapePoints, 0, distance);
    }

    /// <summary>
    /// Cuts out the piece that begins distanceStart along the shape and is length long,
    /// interpolating new points where a cut falls inside a segment. Example:
    /// (0,0,0),(10,0,0),(10,10,0) with start 5 and length 10 gives (5,0,0),(10,0,0),(10,5,0).
    /// </summary>
    internal static List<Point3D> SubShape(List<Point3D> shapePoints, double distanceStart, double length, bool extendShape = false)
    {
        var newShapePoints = new List<Point3D>();

        if (shapePoints == null || shapePoints.Count == 0)
        {
            return newShapePoints;
        }

        // A negative start distance returns just the first point, before the length is checked.
        if (distanceStart < 0)
        {
            newShapePoints.Add(shapePoints.First());
            return newShapePoints;
        }

        if (length < 0)
        {
            throw new Exception("Length must be equal or greater than 0 (one point or collection of points)");
        }

        // currentDistance is the distance along the shape to next; cumulativeDistance is the
        // distance to previous, or to the cut start once that has been placed.
        double currentDistance = 0;
        double cumulativeDistance = 0;
        double distanceEnd = distanceStart + length;
        Point3D previous = shapePoints.First();

        //starting point
        if (cumulativeDistance == distanceStart)
        {
            newShapePoints.Add(previous);
        }

        // Cycle remaining points
        for (int i = 1; i < shapePoints.Count; i++)
        {
            var next = shapePoints[i];
            currentDistance += Point3D.Subtract(next, previous).Length;

            // At the start
            if (cumulativeDistance < distanceStart && distanceStart <= currentDistance)
            {
                var v = Point3D.Subtract(next, previous);
                if (v.Length > 0) v.Normalize();
                previous = previous + v * (distanceStart - cumulativeDistance);
                newShapePoints.Add(previous);
                cumulativeDistance = distanceStart;
            }

            // Add middle points
            if (distanceStart <= cumulativeDistance && currentDistance < distanceEnd)
            {
                newShapePoints.Add(next);
            }

            // At the end
            if (distanceEnd <= currentDistance)
            {
                // A zero length adds no second point, so the result is the single start point.
                if (length > 0)
                {
                    var v = Point3D.Subtract(next, previous);
                    if (v.Length > 0) v.Normalize();
                    newShapePoints.Add(previous + v * (distanceEnd - cumulativeDistance));
                }
                cumulativeDistance = currentDistance;
                break;
            }

            // Cycle next
            cumulativeDistance = currentDistance;
            previous = next;
        }

        // The shape ended before distanceEnd. The last point is added unless it is already there;
        // with extendShape it is instead pushed along the last segment by the missing length. A
        // start beyond the shape's length also ends here, giving just that last point.
        if (cumulativeDistance < distanceEnd)
        {
            var lastpoint = previous;
            if (extendShape && shapePoints.Count > 1)
            {
                var v = Point3D.Subtract(previous, shapePoints[shapePoints.Count - 2]);
                if (v.Length > 0) v.Normalize();
                lastpoint = previous + v * (distanceEnd - cumulativeDistance);
            }
            if (newShapePoints.Count == 0 || newShapePoints.Last() != lastpoint)
            {
                newShapePoints.Add(lastpoint);
            }
            return newShapePoints;
        }

        return newShapePoints;
    }

    /// <summary>
    /// Rotates and scales shape points
    /// </summary>
    /// <param name="shape"></param>
    /// <param name="rotateAroundFirst">Rotation should be around the first or last point</param>
    /// <param name="rotationEnd"></param>
    /// <returns></returns>
    internal static List<Point3D>? RotateAndScale(List<Point3D> shape, bool rotateAroundFirst, Point3D rotationEnd)
    {
        // Null when GetRotateAndScaleMatrix cannot build a matrix: a null shape, fewer than two
        // points or a zero-length chord.
        var rotationMatrix = GetRotateAndScaleMatrix(shape, rotateAroundFirst, rotationEnd);
        if (!rotationMatrix.HasValue)
        {
            return null;
        }

        return shape.Select((point) => rotationMatrix.Value.Transform(point)).ToList();
    }

    /// <summary>
    /// The chord from the pivot (the first point, or the last when rotateAroundFirst is false) to
    /// the other end is rotated toward rotationEnd and scaled by the ratio of their lengths, so the
    /// free end lands on rotationEnd. Example: first (0,0,0), last (3,4,0), rotationEnd (0,10,0):
    /// the chord of length 5 is turned onto the Y axis and scaled by 2.
    /// </summary>
    internal static Matrix3D? GetRotateAndScaleMatrix(List<Point3D> shape, bool rotateAroundFirst, Point3D rotationEnd, bool lockZValue = false)
    {
        if (shape == null || shape.Count < 2)
        {
            return null;
        }

        var start = shape[0];
        var end = shape[shape.Count - 1];

        var a = rotateAroundFirst ? end - start : start - end;
        var b = rotateAroundFirst ? rotationEnd - start : rotationEnd - end;

        // Flattening both vectors keeps the rotation in plan, and the matching scale below then
        // leaves Z unscaled.
        if (lockZValue)
        {
            b.Z = a.Z = 0;
        }

        if (a.Length == 0)
        {
            return null;
        }

        var transformationMatrix = new Matrix3D();
        // When a and b are parallel, RotateAt leaves the matrix unchanged and only the scale is
        // applied.
        RotateAt(a, b, rotateAroundFirst ? start : end, ref transformationMatrix);

        var closingScale = b.Length / a.Length;
        if (closingScale != 1)
        {
            var scalingVector = new Vector3D(closingScale, closingScale, lockZValue ? 1 : closingScale);
            transformationMatrix.ScaleAt(scalingVector, rotateAroundFirst ? start : end);
        }

        return transformationMatrix;
    }

    /// <summary>
    /// Calculate shape point distance in 3D
    /// </summary>
    /// <param name="shapePoints"></param>
    /// <returns></returns>
    public static double GetShapeLength(List<Point3D> shapePoints)
    {
        // Sums the 3D lengths of consecutive segments; zero or one point gives 0. Example:
        // (0,0,0),(3,4,0),(3,4,12) gives 5 + 12 = 17.
        var length = 0.0;
        for (int i = 0; i < shapePoints.Count - 1; i++)
        {
            length += Point3D.Subtract(shapePoints[i + 1], shapePoints[i]).Length;
        }

        return length;
    }

    /// <summary>
    /// Calculate section shape lenght without regard to Z values
    /// </summary>
    /// <param name="shapePoints"></param>
    /// <returns></returns>
    public static double GetShapeLength2D(List<Point3D> shapePoints)
    {
        // Sums the same segments with every Z treated as 0, so the example above gives 5;
        // RecalculateZ uses this plan length.
        var length = 0.0;
        if (shapePoints.Count < 2)
        {
            return length;
        }

        var start = shapePoints[0];
        start.Z = 0;

        for (int i = 0; i < shapePoints.Count - 1; i++)
        {
            var end = shapePoints[i + 1];
            end.Z = 0;

            length += Point3D.Subtract(start, end).Length;
            start = end;
        }

        return length;
    }

    /// <summary>
    /// Gets bend observations from observation context
    /// </summary>
    /// <param name="observations"></param>
    static IEnumerable<Observation> GetBendObservations(IEnumerable<Observation> observations)
        => observations.Where(obs => obs.CodeTypeFlags.HasFlag(CodeTypeFlag.BendingType)).OrderBy(obs => obs.Distance);

    /// <summary>
    /// Gets intersection of line and sphere, if they intersect
    /// </summary>
    /// <returns>3D point</returns>
    public static Point3D? GetLineSphereIntersections(Point3D linePoint0, Point3D linePoint1, Point3D circleCenter, double circleRadius)
    {
        // Substitutes linePoint0 + t·(linePoint1 − linePoint0) into the sphere equation and solves
        // the quadratic a·t² + b·t + c = 0. The line is unbounded, so t may fall outside 0..1.
        double a, b, c, cx, cy, cz, px, py, pz, vx, vy, vz, t1, t2;
        cx = circleCenter.X;
        cy = circleCenter.Y;
        cz = circleCenter.Z;
        px = linePoint0.X;
        py = linePoint0.Y;
        pz = linePoint0.Z;
        vx = linePoint1.X - px;
        vy = linePoint1.Y - py;
        vz = linePoint1.Z - pz;
        a = vx * vx + vy * vy + vz * vz;
        b = 2 * (px * vx + py * vy + pz * vz - vx * cx - vy * cy - vz * cz);
        c = px * px - 2 * px * cx + cx * cx + py * py - 2 * py * cy + cy * cy + pz * pz - 2 * pz * cz + cz * cz - circleRadius * circleRadius;

        var i = b * b - 4 * a * c;

        // A discriminant below 1e-8, which covers both a miss and a near-tangent touch, yields
        // null.
        if (i < 1e-8)
        {
            return null;
        }

        // First intersection
        t1 = (-b - System.Math.Sqrt(i)) / (2 * a);
        var i1 = new Point3D(linePoint0.X * (1 - t1) + t1 * linePoint1.X, linePoint0.Y * (1 - t1) + t1 * linePoint1.Y, linePoint0.Z * (1 - t1) + t1 * linePoint1.Z);

        if (i == 0)
        {
            return i1;
        }

        // The intersection is not a tangential
        t2 = (-b + System.Math.Sqrt(i)) / (2 * a);
        var i2 = new Point3D(linePoint0.X * (1 - t2) + t2 * linePoint1.X, linePoint0.Y * (1 - t2) + t2 * linePoint1.Y, linePoint0.Z * (1 - t2) + t2 * linePoint1.Z);
        // Of the two crossings, the one whose parameter is nearer 0.5, the middle of the given
        // pair of points, is returned. Example: line (0,0,0)-(4,0,0) with a unit sphere at the
        // origin gives t = −0.25 or 0.25, so (1,0,0) is chosen.
        if (System.Math.Abs(t1 - 0.5) < System.Math.Abs(t2 - 0.5)) { return i1; }
        return i2;
    }

    /// <summary>
    /// Intersects two segments in the XY plane only; Z is ignored and the result has Z = 0.
    /// Parallel or collinear segments, and crossings outside either segment, return null.
    /// </summary>
    public static Point3D? GetTwoLinesIntersection(Point3D line1Point1, Point3D line1Point21, Point3D line2Point1, Point3D line2Point2)
    {
        var r = line1Point21.X - line1Point1.X;  //Vertice P(a,b) a směrový vektor PQ
        var s = line1Point21.Y - line1Point1.Y;

        var v = line2Point2.X - line2Point1.X; //Vertice R(c,d) c směrový vektor RS
        var w = line2Point2.Y - line2Point1.Y;

        if (((v * s) - (w * r)) == 0)
        {
            return default;
        }
        double u, t;

        // t is the position along the first segment and u along the second; both must lie in 0..1.
        // Example: (0,0)-(2,2) against (0,2)-(2,0) gives u = t = 0.5 and the point (1,1,0).
        u = ((r * (line2Point1.Y - line1Point1.Y)) + (s * (line1Point1.X - line2Point1.X))) / ((v * s) - (w * r));
        t = ((v * (line1Point1.Y - line2Point1.Y)) + (w * (line2Point1.X - line1Point1.X))) / ((w * r) - (v * s));

        if ((u >= 0 & u <= 1) & (t >= 0 & t <= 1))
        {
            return new Point3D(line1Point1.X + t * r, line1Point1.Y + t * s, 0);
        }
        else
        {
            return default;
        }
    }

    /// <summary>
    /// Calculate centroid from points
    /// </summary>
    /// <seealso href="http://en.wikipedia.org/wiki/Centroid"/>
    public static Point3D? GetCentroid(IEnumerable<Point3D> points)
    {
        // Decimal sums keep the shoelace products precise; doubles outside the decimal range make
        // the casts throw OverflowException.
        decimal
            sum = 0,
            sum_x = 0,
            sum_y = 0;

        // Zero points give null, one point gives itself and two points give their 3D midpoint;
        // only three or more use the polygon formula.
        if (points.Count() == 0)
        {
            return default;
        }
        if (points.Count() == 1)
        {
            return points.First();
        }
        if (points.Count() == 2)
        {
            return new Point3D((points.ElementAt(0).X + points.ElementAt(1).X) / 2,
                (points.ElementAt(0).Y + points.ElementAt(1).Y) / 2,
                (points.ElementAt(0).Z + points.ElementAt(1).Z) / 2);
        }
        else
        {
            // j trails i and starts at the last index, so the pairs run (0,last), (1,0), (2,1) and
            // so on, and the closing edge is included.
            var j = points.Count() - 1;
            for (int i = 0; i < points.Count();)
            {
                var point1 = points.ElementAt(i);
                var point2 = points.ElementAt(j);

                var x1 = (decimal)point1.X;
                var y1 = (decimal)point1.Y;
                var x2 = (decimal)point2.X;
                var y2 = (decimal)point2.Y;

                var areaPart = x1 * y2 - x2 * y1;
                sum += areaPart;
                sum_x += (x1 + x2) * areaPart;
                sum_y += (y1 + y2) * areaPart;
                j = i++;
            }

            // A near-zero signed area, from collinear or self-cancelling points, cannot be divided
            // by, so the first point is returned.
            if (System.Math.Abs(sum) < new decimal(0.0000001))
            {
                return points.ElementAt(0);
            }

            // sum is twice the signed area; multiplying by 3 gives the six-times-area divisor, and
            // the orientation sign cancels. Example: square (0,0),(2,0),(2,2),(0,2) gives (1,1)
            // with the first point's Z.
            sum *= 3;
            return new Point3D((double)(sum_x / sum), (double)(sum_y / sum), points.First().Z);
        }
    }

    /// <summary>
    /// Places a point on the wall of an elliptical pipe cross-section at the given clock position,
    /// measured from the observation point lifted to the cross-section's centre and turned to the
    /// section's plan bearing.
    /// </summary>
    public static Point3D CalculateLateralRAP(RapCalculationData rapCalculationData)
    {
        const double RadiansToDegreeMultiple = 0.017453292519943295;
        // Each clock hour is 30 degrees: 12 gives 0, 3 gives 90 and 6 gives 180.
        double toSubtract = rapCalculationData.ClockPosition * 30 % 360; // should be int in base observation
        // Width and height are divided by 1000 and halved to give the semi-axes.
        var parentSectionWidth = (rapCalculationData.ParentSectionWidth / 1000.0) / 2.0;
        var parentSectionHeight = (rapCalculationData.ParentSectionHeight / 1000.0) / 2.0;

        // With no positive semi-axis, an infinite one or a near-zero section direction, the
        // observation point itself is returned, or the default point when it is null.
        if (!(parentSectionWidth > 0 || parentSectionHeight > 0) || double.IsInfinity(parentSectionWidth) ||
            double.IsInfinity(parentSectionHeight) || rapCalculationData.ParentSectionDirection.GetValueOrDefault().Length < 1e-6)
        {
            return rapCalculationData.ObservationPoint.GetValueOrDefault();
        }

        //convert argument so that the pipes are first calculated from 12 o'clock 
        var value = ((90 - toSubtract) + 360) % 360;
        value *= RadiansToDegreeMultiple;

        var sinArg = Math.Sin(value);
        var cosArg = Math.Cos(value);

        // Polar radius of an ellipse: half-width·half-height / sqrt(half-width²·sin² +
        // half-height²·cos²).
        var denominator = Math.Sqrt((Math.Pow(parentSectionWidth, 2) * Math.Pow(sinArg, 2)) + (Math.Pow(parentSectionHeight, 2) * Math.Pow(cosArg, 2)));

        if (Math.Abs(denominator) <= 0 || double.IsNaN(denominator) || double.IsInfinity(denominator))
        {
            return rapCalculationData.ObservationPoint.GetValueOrDefault();
        }

        var radius = (parentSectionWidth * parentSectionHeight) / denominator;

        // An upward vector of that radius is tilted by the clock angle about the Y axis and then
        // turned about the Z axis by the section's XY angle, so it points across the pipe at the
        // clock position. The centre itself is raised by half the section height whatever radius
        // was computed.
        var newVector = new Vector3D(0, 0, radius);
        var observationPoint = rapCalculationData.ObservationPoint + new Vector3D(0, 0, rapCalculationData.ParentSectionHeight / 1000.0 / 2);// up by radius value
        newVector = newVector.Rotate(-toSubtract, new Vector3D(0, 1, 0));
        var angleXY = Vector3DTools.GetAngleXY(rapCalculationData.ParentSectionDirection.GetValueOrDefault());
        newVector = newVector.Rotate(angleXY, new Vector3D(0, 0, 1));

        // If ObservationPoint is null, the lifted sum is null and the default point is returned.
        return (observationPoint + newVector).GetValueOrDefault();
    }

    /// <summary>
    /// Compare required number of points of two shapes for similarity with configurable precision
    /// </summary>
    /// <param name="vertices">vertices to compare</param>
    /// <param name="verticesDirty">dirty vertices to compare</param>
    /// <param name="epsylon">defines precision for comparison</param>
    /// <returns>true if similar false if not</returns>
    internal static bool AreVerticesSimilar(List<Point3D>? vertices, List<Point3D>? verticesDirty, double epsylon = 0.001)
    {
        // Null and empty lists count as equal to each other; an empty list against a non-empty
        // one, or lists of different length, are not similar.
        bool areVerticesNull = vertices == null || vertices.Count == 0;
        bool areVerticesDirtyNull = verticesDirty == null || verticesDirty.Count == 0;

        if (areVerticesNull && areVerticesDirtyNull)
        {
            return true;
        }

        if (vertices == null || vertices.Count == 0 ||
            verticesDirty == null || verticesDirty.Count == 0)
        {
            return false;
        }

        if (vertices.Count != verticesDirty.Count)
        {
            return false;
        }

        // Points are compared pairwise by index, so the same points in another order are not
        // similar.
        for (int i = 0; i < vertices.Count; i++)
        {
            var point = vertices[i];
            var pointDirty = verticesDirty[i];

            // A positive X difference exactly equal to epsylon still passes, while for Y and Z,
            // and for negative differences, a difference of exactly epsylon fails.
            var diffX = point.X - pointDirty.X;
            if (diffX >= 0)
            {
                if (diffX > epsylon)
                {
                    return false;
                }
            }
            else
            {
                if (diffX <= -epsylon)
                {
                    return false;
                }
            }

            var diffY = point.Y - pointDirty.Y;
            if (diffY >= 0)
            {
                if (diffY >= epsylon)
                {
                    return false;
                }
            }
            else
            {
                if (diffY <= -epsylon)
                {
                    return false;
                }
            }

            var diffZ = point.Z - pointDirty.Z;
            if (diffZ >= 0)
            {
                if (diffZ >= epsylon)
                {
                    return false;
                }
            }
            else
            {
                if (diffZ <= -epsylon)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Each axis is checked on its own, so the tolerance is a box, not a sphere: (0.0009, 0.0009,
    /// 0.0009) passes with epsylon 0.001 although its length is about 0.00156. A positive X
    /// difference equal to epsylon passes; any other difference equal to epsylon fails.
    /// </summary>
    public static bool ArePointsSimilar(Point3D p1, Point3D p2, double epsylon = 0.001)
    {
        var diffX = p1.X - p2.X;
        if (diffX >= 0)
        {
            if (diffX > epsylon)
            {
                return false;
            }
        }
        else
        {
            if (diffX <= -epsylon)
            {
                return false;
            }
        }

        var diffY = p1.Y - p2.Y;
        if (diffY >= 0)
        {
            if (diffY >= epsylon)
            {
                return false;
            }
        }
        else
        {
            if (diffY <= -epsylon)
            {
                return false;
            }
        }

        var diffZ = p1.Z - p2.Z;
        if (diffZ >= 0)
        {
            if (diffZ >= epsylon)
            {
                return false;
            }
        }
        else
        {
            if (diffZ <= -epsylon)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Remove closed points
    /// </summary>
    /// <param name="shape"></param>
    /// <returns></returns>
    public static List<Point3D> GetApproximate(List<Point3D> shape)
    {
        // Works on a new list so the caller's list keeps all its points.
        var copy = new List<Point3D>(shape);
        ApproximateShapePart(copy);

        return copy;
    }

    /// <summary>
    /// Removes points in place from the given list. First and last points are never removed, and
    /// after a removal the index stays put so the new triple is checked again. Example:
    /// (0,0),(1,0),(2,0),(2,1) loses (1,0) and keeps the right-angle corner (2,0).
    /// </summary>
    public static void ApproximateShapePart(List<Point3D> shapePart)
    {
        // Cycle the shape points
        int index = 0;

        while (shapePart.Count - index > 2)
        {
            Vector3D v1 = (shapePart[index] - shapePart[index + 1]);
            Vector3D v2 = (shapePart[index + 1] - shapePart[index + 2]);
            v1.Normalize();
            v2.Normalize();

            // The middle point is dropped when either normalized segment vector has length below
            // 0.001 or the turn between the segments is at most DegreesToRadians(0.5).
            if (v1.Length < 0.001 || v2.Length < 0.001 || Vector3D.AngleBetween(v1, v2) <= DegreesToRadians(0.5))
            {
                shapePart.RemoveAt(index + 1);
            }
            else
            {
                index++;
            }
        }
    }

    /// <summary>
    /// Example: 180 degrees gives π.
    /// </summary>
    public static double DegreesToRadians(double degrees)
    {
        return degrees * Math.PI / 180;
    }

    /// <summary>
    /// Example: π/2 gives 90.
    /// </summary>
    public static double RadiansToDegrees(double radians)
    {
        return radians * 180 / Math.PI;
    }

    /// <summary>
    /// Calculates whether any of SectionNodeAltitudes properties with implicit setter
    /// should be calculated and updates the passed object.
    /// </summary>
    /// <param name="data">Existing height data</param>
    /// <returns>true if any property was updated; false if no value was updated</returns>
    public static bool CalculateAltitudes(SectionNodeAltitudes data)
    {
        // The steps run in a fixed order, and later steps use values filled by earlier ones.
        // Example: invert 100, height 2, cover and section altitude missing: the cover step sets
        // cover to 102, and the depth and section steps still stop because section altitude and
        // depth are missing.
        var calculated = false;

        if (!data.NodeInvertAltitude.HasValue && data.NodeCoverAltitude.HasValue && data.NodeHeight.HasValue)
        {
            data.NodeInvertAltitude = data.NodeCoverAltitude.Value - data.NodeHeight.Value;
            calculated = true;
        }
        if (!data.NodeHeight.HasValue &&
            data.NodeCoverAltitude.HasValue &&
            data.NodeInvertAltitude.HasValue)
        {
            data.NodeHeight = data.NodeCoverAltitude.Value - data.NodeInvertAltitude.Value;
            calculated = true;
        }
        // A cover altitude of 0 is treated as missing and recomputed. The section-altitude route
        // is tried first and is skipped when that altitude is 0.
        if (
            !data.NodeCoverAltitude.HasValue ||
            data.NodeCoverAltitude.Value == 0)
        {
            if (
                data.SectionAltitude != null &&
                data.NodeCoverToPipeDepth != null &&
                data.SectionAltitude != 0
                )
            {
                data.NodeCoverAltitude = data.SectionAltitude.Value + data.NodeCoverToPipeDepth.Value;
                calculated = true;
            }
            else if (data.NodeInvertAltitude != null && data.NodeHeight != null)
            {
                data.NodeCoverAltitude = data.NodeInvertAltitude.Value + data.NodeHeight.Value;
                calculated = true;
            }
        }

        // Example: cover 102 and section altitude 98 give a depth of 4.
        if (!data.NodeCoverToPipeDepth.HasValue)
        {
            if (data.NodeCoverAltitude.HasValue && data.SectionAltitude != null)
            {
                data.NodeCoverToPipeDepth = data.NodeCoverAltitude.Value - data.SectionAltitude.Value;
                calculated = true;
            }
        }

        // SectionAltitude is only filled when it is missing and both cover and depth exist.
        if (!data.SectionAltitude.HasValue && data.NodeCoverAltitude.HasValue && data.NodeCoverToPipeDepth.HasValue)
        {
            data.SectionAltitude = data.NodeCoverAltitude - data.NodeCoverToPipeDepth;
            calculated = true;
        }

        return calculated;
    }

    /// <summary>
    /// The list must hold at least one point. Consecutive duplicates are dropped, and a point that
    /// continues the XY line through the last two kept points replaces the last one instead of
    /// being appended. Example: (0,0),(1,0),(2,0),(2,1) becomes (0,0),(2,0),(2,1).
    /// </summary>
    public static List<Point3D> CalculateShapeFromPoints(List<Point3D> points)
    {
        var result = new List<Point3D>();
        var previous = points[0];
        result.Add(previous);

        // The loop starts again with the first point, which equals previous and is skipped.
        foreach (var point in points)
        {
            if (previous != point)
            {
                previous = point;
                var length = result.Count;
                // The collinearity test is exact and ignores Z, so a point that turns back along
                // the same line also replaces the last one: (0,0),(2,0),(1,0) becomes (0,0),(1,0).
                if (length > 1 && AreSingleLinePoints(result[length - 2], result[length - 1], previous))
                {
                    result[length - 1] = previous;
                }
                else
                {
                    result.Add(previous);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Stretches X and Y separately about a pivot, which is the last point when compareFirstPoint
    /// is true and the first otherwise. Each axis ratio is the pivot-to-target extent over the
    /// shape's extent; Z is never scaled, and absolute ratios mean the shape is never mirrored.
    /// Example: first (0,0,0), last (2,4,7), target (4,2,0), first as pivot: xScale 2 and yScale
    /// 0.5, so the last point becomes (4,2,7).
    /// </summary>
    internal static List<Point3D> ScaleToPoint(List<Point3D> shape, bool compareFirstPoint, Point3D endPointAfterScale, out bool modified)
    {
        modified = false;
        if (shape == null || shape.Count < 2)
        {
            return shape;
        }

        var start = shape.First();
        var end = shape.Last();
        var originalEndPoint = compareFirstPoint ? shape.Last() : shape.First();

        var vBefore = Point3D.Subtract(end, start);

        var vAfter = Point3D.Subtract(endPointAfterScale, originalEndPoint);

        // An axis with zero extent, or a ratio below 1e-14, keeps scale 1 so the shape is not
        // collapsed onto the pivot.
        var xScale = vBefore.X != 0 ? Math.Abs(vAfter.X / vBefore.X) : 1;
        var yScale = vBefore.Y != 0 ? Math.Abs(vAfter.Y / vBefore.Y) : 1;

        xScale = Math.Abs(xScale) < 1e-14 ? 1 : xScale;
        yScale = Math.Abs(yScale) < 1e-14 ? 1 : yScale;

        var zScale = 1;

        var scaleVector = new Vector3D(xScale, yScale, zScale);

        var scalingMatrix = new Matrix3D();

        scalingMatrix.ScaleAt(scaleVector, originalEndPoint);

        // modified is set for every shape of two or more points, even when both scales are 1.
        modified = true;

        return shape.Select(point => scalingMatrix.Transform(point)).ToList();
    }

    /// <summary>
    /// Overwrites Z in the given list and returns the same list. Z rises linearly with plan
    /// distance from downstreamZ at the first point to upstreamZ at the end, rounded to two
    /// decimals. Example: plan distances 0, 4 and 10 with downstream 100 and upstream 101 give 100,
    /// 100.4 and 101.
    /// </summary>
    internal static List<Point3D> RecalculateZ(List<Point3D> shape, double upstreamZ, double downstreamZ)
    {
        var totalShapeLength = GetShapeLength2D(shape);
        var targetShapeLength = upstreamZ - downstreamZ;
        var currentShapeLength = 0.0;
        var previousPoint = new Point3D();

        for (int i = 0; i < shape.Count; i++)
        {
            var point = shape[i];
            if (i != 0) //not first shape point
            {
                currentShapeLength += new Vector3D(point.X - previousPoint.X, point.Y - previousPoint.Y, 0).Length;
            }
            // Points with no plan distance yet, the first point and any XY duplicates of it, take
            // downstreamZ unrounded; this also avoids dividing by a zero total length.
            if (currentShapeLength == 0)
            {
                point.Z = downstreamZ;
            }
            else
            {
                point.Z = Math.Round(downstreamZ + (targetShapeLength * (currentShapeLength / totalShapeLength)), 2);
            }
            shape[i] = point;
            previousPoint = point;
        }

        return shape;
    }

    /// <summary>
    /// Rotates shape around the <paramref name="rotateAround"/> point so that end of the shape
    /// is closest to the <paramref name="rotationEnd"/> point.
    /// </summary>
    /// <param name="shape">Shape to rotate</param>
    /// <param name="rotateAround">Point the shape is rotated around</param>
    /// <param name="lastPointShouldBeRotationEnd">true if the last point in the <paramref name="shape"/> should be turned towards <paramref name="rotationEnd"/>, false if first point should be</param>
    /// <param name="rotationEnd">Point the end of the shape is turned towards</param>
    /// <param name="modified">If a rotation happened</param>
    /// <returns>The rotated shape</returns>
    /// <remarks>
    /// E.g. if <paramref name="rotateAround"/> is the centroid of the shape points, <paramref name="lastPointShouldBeRotationEnd"/>
    /// is true and <paramref name="rotationEnd"/> is where mouse cursor points next, <see cref="Rotate(List{Point3D}, Point3D, bool, Point3D, out bool)"/>
    /// will turn the shape around to the position of the mouse within reason.
    /// </remarks>
    internal static List<Point3D> Rotate(List<Point3D> shape, Point3D rotateAround, bool lastPointShouldBeRotationEnd, Point3D rotationEnd, out bool modified)
    {
        // The rotation is about a vertical axis through rotateAround's XY position, so every point
        // keeps its Z; when no matrix can be built, modified stays false and the input list itself
        // is returned.
        modified = false;

        var rotationMatrix = GetRotationMatrix(shape, rotateAround, lastPointShouldBeRotationEnd, rotationEnd);
        if (rotationMatrix == null)
        {
            return shape;
        }

        modified = true;
        return shape.Select(p => rotationMatrix.Value.Transform(p)).ToList();
    }

    internal static Matrix3D? GetRotationMatrix(List<Point3D> shape, Point3D rotateAround, bool lastPointShouldBeRotationEnd, Point3D rotationEnd)
    {
        // Null for a null or single-point shape; otherwise the last or the first point is the one
        // swung toward rotationEnd.
        if (shape == null || shape.Count < 2)
        {
            return null;
        }

        var start = shape[0];
        var end = shape[shape.Count - 1];
        var rotationStart = lastPointShouldBeRotationEnd ? end : start;

        return GetRotationMatrix(rotateAround, rotationStart, rotationEnd);
    }

    internal static Matrix3D? GetRotationMatrix(Point3D rotateAround, Point3D rotationStart, Point3D rotationEnd)
    {
        // Both vectors are projected onto the XY plane before the angle is measured.
        var oldV = rotationStart - rotateAround;
        var newV = rotationEnd - rotateAround;

        oldV.Z = 0;
        newV.Z = 0;

        var radians = Vector3D.AngleBetween(newV, oldV);
        // Angles below 0.01, undefined angles and near-zero vectors give null, meaning no rotation
        // is applied.
        if (double.IsNaN(radians) || radians < 0.01 || oldV.Length < 1e-9 || newV.Length < 1e-9)
        {
            return null;
        }

        var rotationMatrix = new Matrix3D();

        var axis = new Vector3D(0, 0, 1);
        if (axis == new Vector3D(0, 0, 0))
        {
            return null;
        }

        // The sign of atan2 of the 2D cross product and the dot product gives the turning sense:
        // +1 for counter-clockwise from oldV to newV, −1 for clockwise. Example: oldV (1,0) and
        // newV (0,1) give +1.
        var dot = Vector3D.DotProduct(oldV, newV);
        var vAngle = Math.Atan2((oldV.X * newV.Y) - (oldV.Y * newV.X), dot);
        var orientation = vAngle / Math.Abs(vAngle);
        rotationMatrix.RotateAt(new Quaternion(axis, orientation * radians), new Point3D(rotateAround.X, rotateAround.Y, 0));

        return rotationMatrix;
    }

    /// <summary>
    /// Checks if all the points lay on a single line
    /// </summary>
    /// <param name="start"></param>
    /// <param name="middle"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    private static bool AreSingleLinePoints(Point3D start, Point3D middle, Point3D end)
    {
        // Tests the 2D cross product of the two segments for exact zero; Z is ignored, opposite
        // directions count as one line, and a repeated point always passes.
        var x1 = start.X - middle.X;
        var y1 = start.Y - middle.Y;
        var x2 = middle.X - end.X;
        var y2 = middle.Y - end.Y;

        return x1 * y2 - y1 * x2 == 0;
    }

    /// <summary>
    /// Moves shape to the given position
    /// </summary>
    /// <param name="shape"></param>
    /// <param name="moveVector"></param>
    /// <returns></returns>
    internal static List<Point3D> Move(List<Point3D> shape, Vector3D moveVector)
    {
        // Returns a new list with moveVector added to every point.
        return shape.Select(x => x + moveVector).ToList();
    }

    /// <summary>
    /// Simplify line by removing collinear points
    /// </summary>
    /// <param name="line"></param>
    /// <returns>Simplified line</returns>
    public static List<Point3D> Simplify(List<Point3D> line)
    {
        // Checks each point against the direction of the current anchor segment and drops the
        // point before it when the turn angle is below 1 and both vectors have an X+Y sum above
        // 0.0001. The first and last points are always kept.
        var linesPoints = line.ToList();
        if (linesPoints.Count < 3)
        {
            return line;
        }

        // retain marks which indices survive; every index starts as true.
        var retain = Enumerable.Range(0, linesPoints.Count).ToDictionary(x => x, x => true);

        var v1 = linesPoints.First();
        var v2 = linesPoints.Skip(1).First();
        var v = v2 - v1;

        for (int i = 2; i < linesPoints.Count; i++)
        {
            // The test uses X+Y, not length, so segments whose X and Y sum to 0.0001 or less, for
            // example those heading toward negative X and Y, never lead to a removal.
            if (Vector3D.AngleBetween(v, linesPoints[i] - v2) < 1 && v.X + v.Y > 0.0001)
            {
                if ((linesPoints[i] - v2).X + (linesPoints[i] - v2).Y > 0.0001)
                {
                    retain[i - 1] = false;
                    // After a removal v and v2 stay the same, so the following points are measured
                    // from the same anchor v2.
                    continue;
                }
            }
            v1 = v2;
            v2 = linesPoints[i];
            v = v2 - v1;
        }

        var result = new List<Point3D>();
        for (int i = 0; i < linesPoints.Count; i++)
        {
            if (retain[i])
            {
                result.Add(linesPoints[i]);
            }
        }

        return result;
    }

    /// <summary>
    /// Simplify line by removing collinear points
    /// </summary>
    /// <param name="line"></param>
    /// <returns>Simplified line</returns>
    public static List<Point3D> Simplify2(List<Point3D> line, double angleThreshold)
    {
        // Repeatedly removes the interior point with the smallest turn angle while any angle is
        // below angleThreshold, recomputing only its two neighbours' angles after each removal.
        var linesPoints = line.ToList();
        if (linesPoints.Count < 3)
        {
            return line;
        }

        var newLine = new List<Point3D>(line);
        // angles runs parallel to newLine; the 10000 sentinels at both ends keep the first and
        // last points from ever being chosen.
        List<double> angles = new() { 10000 };

        for (int i = 1; i < linesPoints.Count - 1; i++)
        {
            var angle = Vector3D.AngleBetween(linesPoints[i] - linesPoints[i - 1], linesPoints[i + 1] - linesPoints[i]);
            angles.Add(angle);
        }
        angles.Add(10000);

        while (angles.Any(x => x < angleThreshold))
        {
            var min = angles.Min();
            var index = angles.IndexOf(min);
            newLine.RemoveAt(index);
            angles.RemoveAt(index);

            // Fewer than three points leave no interior point, so the loop stops.
            if (newLine.Count < 3)
            {
                return newLine;
            }

            // After RemoveAt, index refers to the former next point; its angle is recomputed
            // unless it is now the last point.
            if (index < newLine.Count - 1)
            {
                var v1 = newLine[index] - newLine[index - 1];
                var v2 = newLine[index + 1] - newLine[index];
                // A neighbouring segment with an X+Y sum below 0.0001 gives the sentinel, so that
                // point is not removed on account of this angle.
                if (v1.X + v1.Y < 0.0001 || v2.X + v2.Y < 0.0001)
                {
                    angles[index] = 10000;
                }
                else
                {
                    angles[index] = Vector3D.AngleBetween(newLine[index] - newLine[index - 1], newLine[index + 1] - newLine[index]);
                }
            }

            // The former previous point, now at index − 1, is recomputed unless it is the first
            // point.
            if (index > 1)
            {
                var v1 = newLine[index - 1] - newLine[index - 2];
                var v2 = newLine[index] - newLine[index - 1];
                if (v1.X + v1.Y < 0.0001 || v2.X + v2.Y < 0.0001)
                {
                    angles[index - 1] = 10000;
                }
                else
                {
                    angles[index - 1] = Vector3D.AngleBetween(newLine[index - 1] - newLine[index - 2], newLine[index] - newLine[index - 1]);
                }
            }
        }

        return newLine;
    }

    /// <summary>
    /// Returns the point on the node outline nearest to the given point, or null when the outline
    /// has fewer than two points, the shape is not a PointShape, the outline has no centroid, or
    /// the point lies within 0.001 of that centroid on every axis.
    /// </summary>
    public static Point3D? ClosestPointOnShape(ShapeWKT point, PolygonShape nodeShape)
    {
        var nodeCentroid = nodeShape.GetCentroid();
        // Only the first point of the shape is used.
        var pointToCheck = point.Points.First();

        if (nodeShape.Points.Count() < 2
            || point is not PointShape
            || nodeCentroid is null
            || ArePointsSimilar(nodeCentroid.Value, pointToCheck, 0.001))
        {
            return default;
        }

        var closestPointCandidates = new List<Point3D>();

        Point3D lineStartPoint;
        var lineEndPoint = nodeShape.Points.First();
        // Segments are formed from consecutive outline points in their stored order.
        foreach (var currentPointLineEnd in nodeShape.Points.Skip(1))
        {
            lineStartPoint = lineEndPoint;
            lineEndPoint = currentPointLineEnd;
            closestPointCandidates.Add(PointClosestFromPointToSegment(pointToCheck, lineStartPoint, lineEndPoint));
        }

        // Every candidate has Z = 0, so the point's own Z adds the same amount to each distance
        // and does not change which candidate wins.
        return closestPointCandidates
            .Select(x => new
            {
                Point = x,
                Distance = (pointToCheck - x).Length
            })
            .OrderBy(x => x.Distance)
            .FirstOrDefault()?.Point;
    }

    /// <summary>
    /// Projects the point onto the segment, clamps the parameter to 0..1 and returns Z = 0.
    /// Example: (5,3) against (0,0)-(10,0) gives (5,0,0), and (−2,1) clamps to (0,0,0).
    /// </summary>
    private static Point3D PointClosestFromPointToSegment(Point3D point, Point3D segmentA, Point3D segmentB)
    {
        var ap = point - segmentA;
        var ab = segmentB - segmentA;
        // The squared length uses only X and Y, while the dot product also includes Z.
        var magnitude2 = ab.X * ab.X + ab.Y * ab.Y;
        var normalizedLength = Vector3D.DotProduct(ap, ab) / magnitude2;
        switch (normalizedLength)
        {
            case < 0:
                normalizedLength = 0;
                break;
            case > 1:
                normalizedLength = 1;
                break;
        }
        return new Point3D((segmentA.X + (ab.X * normalizedLength)), (segmentA.Y + (ab.Y * normalizedLength)), 0);
    }
}
