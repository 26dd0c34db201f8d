/*
 * Defines the abstract base for WKT geometries. It reads WKT text into concrete shapes, writes
 * them back out as ZM text with a measurement code stored in the M of the first vertex, and edits
 * the vertices in place. Parsing goes from Parse through IsValidGeometryType to CreateShape, which
 * hands the text inside the outer parentheses to the Create method of the matching shape type.
 * PreparePointParts and ParsePart are the protected helpers for splitting that text into rings and
 * reading coordinates, the measurement code and ShapeState flags. Derived classes store the
 * vertices and expose them through PartLists. Every move, rotate and scale method builds a
 * function or a Matrix3D and passes it to PerformUpdateOnAllPoints, which writes each result back
 * into those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public abstract class ShapeWKT
{
    /// <summary>
    /// ParsePart ORs MissingX/Y/Z/M flags into a state passed by reference, so problems found while
    /// reading add up rather than replacing each other.
    /// </summary>
    public ShapeState ShapeState { get; set; } = ShapeState.Valid;

    public MeasurementType Measurement { get; set; } = MeasurementType.Manual;

    public abstract IEnumerable<Point3D> Points { get; }

    /// <summary>
    /// Each inner list is one part or ring. The editing methods replace, insert and rewrite points
    /// through these lists by index.
    /// </summary>
    protected abstract IEnumerable<List<Point3D>> PartLists { get; }

    public abstract WKTType WKTType { get; }

    /// <summary>
    /// Parts exposes the same part sequence as PartLists, typed as plain point sequences.
    /// </summary>
    public IEnumerable<IEnumerable<Point3D>> Parts => PartLists;

    public string ToWKTString() => ToWKTString(Measurement);

    /// <summary>
    /// A null argument falls back to the enum's zero value, not to the Measurement property.
    /// </summary>
    public string ToWKTString(MeasurementType? measurement) => ToWKTString(measurement.GetValueOrDefault());

    public abstract string ToWKTString(MeasurementType measurement);

    public abstract void ReverseShape();
    internal abstract void ClearShape();

    public abstract void AddPoint(Point3D point);
    public abstract void AddPart(List<Point3D> part);

    public abstract bool AreVerticesSimilar(ShapeWKT otherShape, double epsylon = 0.001);

    public abstract ShapeWKT DeepCopy();

    /// <summary>
    /// Parse returns null when the text is empty, holds "NaN", has no known type word before the
    /// first '(', or is a type CreateShape does not map. For example, "LINESTRING ZM (1 2 3 5, 4 5
    /// 6 0)" yields type LINESTRING and the body "1 2 3 5, 4 5 6 0".
    /// </summary>
    public static ShapeWKT Parse(string wkt)
    {
        if (string.IsNullOrEmpty(wkt))
        {
            return null;
        }

        // The check looks at the whole string, so "NaN" anywhere rejects the geometry.
        if (wkt.Contains("NaN"))
        {
            return null;
        }

        var typeEndPos = wkt.IndexOf('(');

        if (!IsValidGeometryType(wkt, typeEndPos, out var type))
        {
            return null;
        }

        var pointsString = wkt.Substring(typeEndPos);
        // Drops the first '(' and the last character, which is taken to be the closing ')'.
        pointsString = pointsString.Substring(1, pointsString.Length - 2);

        return CreateShape(pointsString, type);
    }

    /// <summary>
    /// Reverses the copy returned by DeepCopy, not this instance.
    /// </summary>
    public ShapeWKT GetReversedCopy()
    {
        var wkt = DeepCopy();
        wkt.ReverseShape();
        return wkt;
    }

    protected static bool IsValidGeometryType(string wkt, out WKTType type)
    {
        // A null string gives -1 here, so the overload below reports UNKNOWN instead of reading
        // the string.
        var typeEndPos = wkt?.IndexOf('(') ?? -1;
        return IsValidGeometryType(wkt, typeEndPos, out type);
    }

    private static bool IsValidGeometryType(string wkt, int typeEndPos, out WKTType type)
    {
        if (typeEndPos < 0 || typeEndPos > wkt.Length - 1)
        {
            type = WKTType.UNKNOWN;
            return false;
        }

        // Only the first word before '(' names the type, so "MultiLineString ZM (...)" parses as
        // MULTILINESTRING, matched case-insensitively against the enum member names.
        var typeStr = wkt.Substring(0, typeEndPos).TrimEnd();

        return Enum.TryParse((typeStr.Contains(" ") ? typeStr.Substring(0, typeStr.IndexOf(' ')) : typeStr), true,
            out type);
    }

    private static ShapeWKT CreateShape(string pointsString, WKTType type)
    {
        return type switch
        {
            WKTType.POINT => PointShape.Create(pointsString),
            WKTType.LINESTRING => LineStringShape.Create(pointsString),
            WKTType.POLYGON => PolygonShape.Create(pointsString),
            WKTType.MULTIPOINT => MultiPointShape.Create(pointsString),
            WKTType.MULTILINESTRING => MultiLineStringShape.Create(pointsString),
            WKTType.MULTIPOLYGON => MultiPolygonShape.Create(pointsString),
            _ => null
        };
    }

    public static string GetWKTStringFromPoints(string fromWKT, string toWKT, WKTType type,
        MeasurementType measurement)
    {
        var fromShape = Parse(fromWKT);
        var toShape = Parse(toWKT);

        // Together with the null check below, this returns a string only when both texts parse and
        // at least one of them is a point shape.
        if (!(fromShape is PointShape) && (!(toShape is PointShape)))
        {
            return null;
        }

        if (fromShape == null || toShape == null)
        {
            return null;
        }

        var fromCentroid = Calculations.GetCentroid(fromShape.Points);
        var toCentroid = Calculations.GetCentroid(toShape.Points);

        if (fromCentroid == null || toCentroid == null)
        {
            return null;
        }

        // The result always has exactly two vertices, the two centroids, written as a single part.
        List<Point3D> points = [fromCentroid.Value, toCentroid.Value];

        return ToWKTString([points], type, measurement);
    }

    public static string ToWKTString(List<Point3D> points, WKTType type = WKTType.LINESTRING, MeasurementType measurement = MeasurementType.Manual)
    {
        return ToWKTString([points], type, measurement);
    }

    /// <summary>
    /// Each part becomes "(x y z m, x y z 0, ...)", joined by ", ". A two-point line with
    /// measurement 5 becomes "LINESTRING ZM (1 2 3 5, 4 5 6 0)". A null part sequence gives null.
    /// </summary>
    public static string ToWKTString(IEnumerable<List<Point3D>> parts, WKTType type, MeasurementType measurement)
    {
        if (parts == null)
        {
            return null;
        }

        var wktBuilder = new System.Text.StringBuilder();

        var firstPart = true;
        foreach (var part in parts)
        {
            if (!firstPart)
            {
                wktBuilder.Append(", ");
            }

            AppendList(part, wktBuilder, measurement);
            firstPart = false;
        }

        // Output is always tagged ZM whatever the input carried, and parts are separated by
        // commas inside outer parentheses, e.g. two parts give "((..), (..))"; a point, a line and
        // a multipoint are written without them, as their own shapes write themselves.
        var body = type == WKTType.POINT || type == WKTType.LINESTRING || type == WKTType.MULTIPOINT
            ? wktBuilder.ToString()
            : $"({wktBuilder})";
        return $"{type} ZM {body}";
    }

    /// <summary>
    /// Writes the lists one after another, separated by ", ", without outer parentheses. A null or
    /// empty collection writes nothing.
    /// </summary>
    protected void AppendCollectionOfLists(System.Text.StringBuilder wktBuilder,
        List<List<Point3D>> part, MeasurementType measurement)
    {
        if (part == null || part.Count == 0)
        {
            return;
        }

        AppendList(part[0], wktBuilder, measurement);

        for (var i = 1; i < part.Count; i++)
        {
            wktBuilder.Append(", ");
            AppendList(part[i], wktBuilder, measurement);
        }
    }

    protected static void AppendList(List<Point3D> points, System.Text.StringBuilder wktBuilder,
        MeasurementType measurement)
    {
        // The list must hold at least one point. Only the first vertex carries the measurement
        // code as its M, and every later vertex gets M 0.
        wktBuilder.Append($"({ToWktPoint(points[0])} {(int)measurement}");

        for (var i = 1; i < points.Count(); i++)
        {
            wktBuilder.Append($", {ToWktPoint(points[i])} 0");
        }

        wktBuilder.Append(")");
    }

    protected static string ToWktPoint(Point3D point)
    {
        // Uses the invariant culture, so the decimal separator is always '.'. Up to eight decimals
        // are kept and trailing zeros dropped, so 2.50 is written as "2.5" and 3.0 as "3".
        return FormattableString.Invariant($"{point.X:0.########} {point.Y:0.########} {point.Z:0.########}");
    }

    /// <summary>
    /// Each entry is one "x y z [m]" vertex split on spaces. A missing or unparsable X, Y or Z
    /// becomes 0 and sets the matching flag. The measurement is read only from the fourth token of
    /// the first vertex of the first part, and the M values of all other vertices are ignored.
    /// </summary>
    protected static List<Point3D> ParsePart(string[] points, ref MeasurementType measurement,
        ref ShapeState shapeState, bool isFirstPart = true)
    {
        var polygon = new List<Point3D>();
        var firstIteration = true;

        foreach (var point in points)
        {
            var split = point.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double x, y, z;

            // Later parts pass isFirstPart false, so they leave the measurement from the first
            // part untouched.
            if (firstIteration && isFirstPart)
            {
                if (split.Length < 4
                    || !int.TryParse(split[3], System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out int measurementInt))
                {
                    // A missing or non-integer fourth token sets MissingM, and the measurement
                    // then becomes the enum's zero value.
                    shapeState |= ShapeState.MissingM;
                    measurementInt = 0;
                }

                measurement = (MeasurementType)measurementInt;

                // The measurement may be stored as an old code; convert it to the current one
                if (measurement.IsOldCode())
                {
                    measurement = measurement.ConvertFromOldCode();
                }

                firstIteration = false;
            }

            // The checks for the three coordinates are independent, so "1 2" yields (1, 2, 0) with
            // only MissingZ set.
            if (split.Length < 1
                || !double.TryParse(split[0], System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out x))
            {
                x = 0;
                shapeState |= ShapeState.MissingX;
            }

            if (split.Length < 2
                || !double.TryParse(split[1], System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out y))
            {
                y = 0;
                shapeState |= ShapeState.MissingY;
            }

            if (split.Length < 3
                || !double.TryParse(split[2], System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out z))
            {
                z = 0;
                shapeState |= ShapeState.MissingZ;
            }

            polygon.Add(new Point3D(x, y, z));
        }

        return polygon;
    }

    protected static IEnumerable<string> PreparePointParts(string pointsString)
    {
        var pattern = @"\(([^()]*)\)";
        // Matching text free of parentheses takes each innermost "(...)" group, so nested polygon or multi text
        // yields one string per ring without its parentheses.
        return Regex.Matches(pointsString, pattern).Cast<Match>().Select(m => m.Value.Substring(1, m.Value.Length - 2));
    }

    public virtual Point3D? GetCentroid()
    {
        return Calculations.GetCentroid(Points);
    }

    /// <summary>
    /// Lengths are summed per part, so the gap between the end of one part and the start of the
    /// next adds nothing.
    /// </summary>
    public virtual double GetLength2D()
    {
        var length = 0.0;

        foreach (var partList in PartLists)
        {
            length += GetPartLength2D(partList);
        }

        return length;
    }

    public virtual double GetLength()
    {
        var length = 0.0;

        foreach (var partList in PartLists)
        {
            length += GetPartLength(partList);
        }

        return length;
    }

    public double GetPartLength2D(int partIndex)
    {
        // An index past the last part returns 0 instead of throwing.
        if (PartLists == null || partIndex > PartLists.Count() - 1)
        {
            return 0;
        }

        return GetPartLength2D(PartLists.ElementAt(partIndex));
    }

    protected double GetPartLength2D(List<Point3D> partPoints)
    {
        var length = 0.0;

        if (partPoints.Count < 2)
        {
            return length;
        }

        // Point3D is a value type, so zeroing Z here changes only local copies and leaves the
        // stored points intact. From (0,0,0) to (3,4,10) this gives 5, where GetPartLength gives
        // about 11.18.
        var prevPoint = partPoints[0];
        prevPoint.Z = 0;
        for (var i = 0; i < partPoints.Count - 1; i++)
        {
            var currPoint = partPoints[i + 1];
            currPoint.Z = 0;
            length += Point3D.Subtract(prevPoint, currPoint).Length;
            prevPoint = currPoint;
        }

        return length;
    }

    public double GetPartLength(int partIndex)
    {
        if (PartLists == null || partIndex > PartLists.Count() - 1)
        {
            return 0;
        }

        return GetPartLength(PartLists.ElementAt(partIndex));
    }

    protected double GetPartLength(List<Point3D> partPoints)
    {
        var length = 0.0;

        // With fewer than two points the loop does not run and the length is 0.
        for (var i = 0; i < partPoints.Count - 1; i++)
        {
            length += Point3D.Subtract(partPoints[i + 1], partPoints[i]).Length;
        }

        return length;
    }

    /// <summary>
    /// Walks the segments of every part in order and adds up their 3D lengths. It returns the unit
    /// direction of the first segment whose running total reaches the distance. For segments
    /// (0,0,0)→(10,0,0)→(10,5,0) and a distance of 12, the totals are 10 and then 15, so the result
    /// is (0,1,0).
    /// </summary>
    public Vector3D GetShapeDirectionAtGivenDistance(double distance)
    {
        if (Points.Count() == 0)
        {
            return new Vector3D();
        }

        var vector = new Vector3D();

        var pathLength = 0d;
        var prevPoint = new Point3D();

        foreach (var part in PartLists)
        {
            for (var i = 0; i < part.Count() - 1; i++)
            {
                prevPoint = part[i];
                var point = part[i + 1];
                // Repeated points would give a zero vector with no direction, so they are skipped
                // and add no length.
                if (prevPoint == point)
                {
                    continue;
                }

                vector = Point3D.Subtract(point, prevPoint);
                pathLength += vector.Length;
                if (distance <= pathLength)
                {
                    vector.Normalize();
                    return vector;
                }
            }
        }

        // A distance beyond the total length ends here with the direction of the last non-zero
        // segment.
        vector.Normalize();
        return vector;
    }

    /// <summary>
    /// Point3D is a value type, so each result has to be written back by index for the change to
    /// stick.
    /// </summary>
    public void PerformUpdateOnAllPoints(Func<Point3D, Point3D> updateFunc)
    {
        foreach (var partList in PartLists)
        {
            for (var i = 0; i < partList.Count; i++)
            {
                partList[i] = updateFunc.Invoke(partList[i]);
            }
        }
    }

    public void TransformParts(Matrix3D matrix)
    {
        PerformUpdateOnAllPoints(point => matrix.Transform(point));
    }

    public void Move(double x, double y, double z)
    {
        var moveVector = new Vector3D(x, y, z);

        // A zero offset returns early and leaves the points untouched.
        if (moveVector == new Vector3D(0, 0, 0))
        {
            return;
        }

        Move(moveVector);
    }

    public void Move(Vector3D moveVector)
    {
        PerformUpdateOnAllPoints(point => point + moveVector);
    }

    public void Move2D(Vector3D moveVector)
    {
        // The vector is a copy, so clearing its Z affects only this move. The points shift in X
        // and Y and keep their Z.
        moveVector.Z = 0;
        PerformUpdateOnAllPoints(point => point + moveVector);
    }

    public void TranslateShapeToPointWithOffset(Point3D destinationPoint, double offset = 0)
    {
        // A shape with no parts is left as it is. Otherwise the matrix is built from the flattened
        // points of all parts.
        if (Parts.Count() == 0)
        {
            return;
        }

        var transMatrix = Calculations.GetTranslateShapeToPointWithOffsetMatrix(Points.ToList(), destinationPoint,
            offset);
        TransformParts(transMatrix);
    }

    /// <summary>
    /// Finds where the section should end on a sphere centred at start whose radius is the
    /// start-to-end distance. It then rotates the shape about start so that this point lies in the
    /// direction of end.
    /// </summary>
    public void RotateSectionToEndNode(Point3D start, Point3D end, Point3D lastObservation, Vector3D lastDirection)
    {
        var lineVector = end - start;
        var radius = lineVector.Length;

        //start from last point
        var observationLine = Points.Last();
        //just use bigger number , to find intersection on given line
        var arbitraryPoint = observationLine + lastDirection * 2 * radius;

        var intersection = Calculations.GetLineSphereIntersections(observationLine, arbitraryPoint, start, radius);

        //it can happen that last shape point is higher than predicted intersection
        if (intersection == null)
        {
            // The fallback intersects the start-to-lastObservation line with the sphere. When the
            // shape does not already end there, lastObservation is appended before the next check,
            // so the shape can grow even if the exception below is then thrown.
            intersection = Calculations.GetLineSphereIntersections(start, lastObservation, start, radius);
            if (Points.Last() != lastObservation)
            {
                //bind last point to sphere
                AddPoint(lastObservation);
            }
        }

        if (intersection == null)
        {
            throw new Exception("Invalid data");
        }

        // This is the intersection as an offset from start. RotateAt turns this offset onto
        // lineVector about start, and the points are changed only when it returns true.
        var shapeLastPoint = intersection.Value - start;

        Matrix3D transMatrix = new Matrix3D();
        if (Calculations.RotateAt(shapeLastPoint, lineVector, start, ref transMatrix))
        {
            TransformParts(transMatrix);
        }
    }

    public void RotateShapeToStartDirection(Vector3D expectedStartVector)
    {
        // Needs at least two points. The first segment is turned onto the expected vector,
        // pivoting on the first point.
        if (Points?.Count() > 1)
        {
            var shapeStartVector = Points.ElementAt(1) - Points.First();

            Matrix3D transMatrix = new Matrix3D();
            if (Calculations.RotateAt(shapeStartVector, expectedStartVector, Points.First(), ref transMatrix))
            {
                TransformParts(transMatrix);
            }
        }
    }

    public void ScaleXYToPoint(bool compareFirstPoint, Point3D endPointAfterScale)
    {
        // Scaling works on the flattened points of all parts. With fewer than two points there is
        // no matrix, and the shape is left unchanged.
        var transMatrix = GetScaleToPointMatrix(Points.ToList(), compareFirstPoint, endPointAfterScale);
        if (!transMatrix.HasValue)
        {
            return;
        }

        PerformUpdateOnAllPoints(transMatrix.Value.Transform);
    }

    /// <summary>
    /// Get matrix which will scale XY direction to point.
    /// </summary>
    /// <param name="shape">Input shape.</param>
    /// <param name="compareFirstPoint">Compare scale to first or last point.</param>
    /// <param name="endPointAfterScale">End point which we will be using during scale.</param>
    private Matrix3D? GetScaleToPointMatrix(List<Point3D> shape, bool compareFirstPoint, Point3D endPointAfterScale)
    {
        if (shape == null || shape.Count < 2)
        {
            return null;
        }

        var firstPoint = shape.First();
        var lastPoint = shape.Last();
        // With compareFirstPoint true the anchor is the last point, otherwise it is the first. The
        // scale is applied about this anchor.
        var pointToCompare = compareFirstPoint ? shape.Last() : shape.First();

        var vectorBeforeScale = lastPoint - firstPoint;
        var vectorAfterScale = endPointAfterScale - pointToCompare;

        // Calculate scale factors
        var scaleX = Math.Abs(vectorBeforeScale.X) > 0.000001 ? Math.Abs(vectorAfterScale.X / vectorBeforeScale.X) : 1;
        // Each factor is the absolute ratio of the anchor-to-target offset to the first-to-last
        // offset. Axes spanning 1e-6 or less keep factor 1, and Z is never scaled. For points
        // (0,0)…(10,5), anchor (0,0) and target (20,5), the factors are X 2 and Y 1. Because the
        // ratios are absolute, a target of (-20,5) gives the same factors.
        var scaleY = Math.Abs(vectorBeforeScale.Y) > 0.000001 ? Math.Abs(vectorAfterScale.Y / vectorBeforeScale.Y) : 1;
        var scaleZ = 1;


        // Apply scale transformation
        var referenceVector = new Vector3D(scaleX, scaleY, scaleZ);
        var scaleMatrix = new Matrix3D();
        scaleMatrix.ScaleAt(referenceVector, pointToCompare);

        return scaleMatrix;
    }



    /// <summary>
    /// Sets Z by linear interpolation over the running 2D length, from downstreamZ at the first
    /// point to upstreamZ at the end, rounded to two decimals. For (0,0), (3,4), (6,8) with
    /// downstream 10 and upstream 20, the values are 10, 15 and 20.
    /// </summary>
    public void RecalculateZ(double upstreamZ, double downstreamZ)
    {
        var overallLength = GetLength2D();
        var zDiff = upstreamZ - downstreamZ;
        var currLen = 0.0;
        var prevPoint = new Point3D();

        foreach (var partList in PartLists)
        {
            for (var i = 0; i < partList.Count; i++)
            {
                var point = partList[i];
                if (i != 0)
                {
                    // The running length carries over between parts, but the first point of a part
                    // adds no gap from the end of the previous part.
                    currLen += new Vector3D(point.X - prevPoint.X, point.Y - prevPoint.Y, 0.0).Length;
                }

                // Points with no distance yet covered take downstreamZ unrounded. A shape with
                // zero total length therefore gets downstreamZ everywhere and never divides by
                // zero.
                if (currLen == 0.0)
                {
                    point.Z = downstreamZ;
                }
                else
                {
                    point.Z = Math.Round(downstreamZ + zDiff * (currLen / overallLength), 2);
                }

                partList[i] = point;
                prevPoint = point;
            }
        }
    }

    public void Rotate(Point3D rotateAround, bool lastPointShouldBeRotationEnd, Point3D rotationEnd)
    {
        var transMatrix = Calculations.GetRotationMatrix(Points.ToList(), rotateAround, lastPointShouldBeRotationEnd,
            rotationEnd);
        // When no rotation matrix can be built, the shape is left unchanged. The same holds for
        // the other Rotate overload and for RotateAndScale.
        if (!transMatrix.HasValue)
        {
            return;
        }

        TransformParts(transMatrix.Value);
    }

    public void Rotate(Point3D rotateAround, Point3D rotationStart, Point3D rotationEnd)
    {
        var transMatrix = Calculations.GetRotationMatrix(rotateAround, rotationStart, rotationEnd);
        if (!transMatrix.HasValue)
        {
            return;
        }

        TransformParts(transMatrix.Value);
    }

    public void RotateAndScale(bool rotateAroundFirst, Point3D rotationEnd, bool lockZValue = false)
    {
        var transMatrix = Calculations.GetRotateAndScaleMatrix(Points.ToList(), rotateAroundFirst, rotationEnd,
            lockZValue);
        if (!transMatrix.HasValue)
        {
            return;
        }

        TransformParts(transMatrix.Value);
    }

    public void RotateShapeToEndNode(Point3D startNodePoint, Point3D endNodePoint, bool lockZValue = false)
    {
        // This matrix is not nullable, so it is always applied.
        var transMatrix = Calculations.GetRotateShapeToEndNodeMatrix(Points.ToList(), startNodePoint, endNodePoint,
            lockZValue);

        TransformParts(transMatrix);
    }

    /// <summary>
    /// The index counts across all parts in order. With parts of 3 and 4 points, index 5 moves past
    /// the first part and replaces index 2 of the second. An index past the total changes nothing.
    /// </summary>
    public void ReplacePoint(int pointIndex, Point3D withPoint)
    {
        foreach (var partList in PartLists)
        {
            if (pointIndex > partList.Count - 1)
            {
                pointIndex -= partList.Count;
                continue;
            }

            partList[pointIndex] = withPoint;
            return;
        }
    }

    public void GetApproximate()
    {
        foreach (var partList in PartLists)
        {
            // Each part is passed on its own, so the approximation never mixes points of different
            // parts.
            Calculations.ApproximateShapePart(partList);
        }
    }

    public virtual void InsertPoint(Point3D point, int pointIndex, int partIndex = 0)
    {
        // A part index past the last part, or a null part list, leaves the shape unchanged.
        if (PartLists.Count() <= partIndex)
        {
            return;
        }

        var list = PartLists.ElementAt(partIndex);
        list?.Insert(pointIndex, point);
    }
}
