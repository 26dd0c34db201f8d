/*
 * Holds a multi-part polyline as a list of point lists, parsed from WKT text by Create and written
 * back by ToWKTString. Lengths add up the parts. CreateSubShape walks the parts in order with a
 * running distance that counts only segments inside parts, never the jump from one part's end to
 * the next part's start. PrepareSubShape does that walk and returns its last point and distances,
 * so CreateSubShape can close or extend the final piece through ProcessAndAddShapeEndPoint.
 * Trimming, point lookup and extension build new shapes, while AddPoint, AddPart, ReverseShape and
 * ClearShape change the held lists in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

public class MultiLineStringShape : ShapeWKT, ILineShape, IMultiShape
{
    private readonly List<List<Point3D>> _parts;

    public MultiLineStringShape(List<List<Point3D>> parts)
    {
        _parts = parts ?? new List<List<Point3D>>();
        // A null list becomes an empty one. The current state is kept only when at least one part
        // has points; otherwise the shape is marked Unprocessed.
        ShapeState = parts?.Any(p => p?.Count > 0) == true
            ? ShapeState
            : ShapeState.Unprocessed;
    }

    internal static MultiLineStringShape Create(string pointsString)
    {
        if (string.IsNullOrEmpty(pointsString))
        {
            return null;
        }

        var measurement = MeasurementType.Manual;
        var shapeState = ShapeState.Valid;
        bool isFirstPart = true;

        var parts = new List<List<Point3D>>();
        IEnumerable<string> wktParts = PreparePointParts(pointsString);
        if (wktParts != null)
        {
            // Measurement and shape state go by ref through every part so each part can update
            // them, and only the first part gets isFirstPart as true. The initializer on the
            // return line then overwrites the state the constructor chose.
            wktParts.ForEach(l =>
            {
                parts.Add(ParsePart(l.Split(new[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries),
                    ref measurement, ref shapeState, isFirstPart));
                isFirstPart = false;
            });
        }
        return new MultiLineStringShape(parts){Measurement = measurement, ShapeState = shapeState};
    }

    public override IEnumerable<Point3D> Points => _parts.SelectMany(p => p);
    protected override IEnumerable<List<Point3D>> PartLists => _parts;

    public override WKTType WKTType => WKTType.MULTILINESTRING;

    internal override void ClearShape()
    {
        _parts.Clear();
    }

    public override void AddPoint(Point3D point)
    {
        // Appends to the last non-null part; when there is no such part, the point is dropped
        // without error.
        _parts.LastOrDefault(p => p != null)?.Add(point);
    }

    public override void AddPart(List<Point3D> part)
    {
        _parts?.Add(part);
    }

    public ShapeWKT TrimShapeToGivenDistance(double distance)
    {
        return CreateSubShape(0, distance);
    }


    public override bool AreVerticesSimilar(ShapeWKT otherShape, double epsylon = 0.001)
    {
        // A missing other shape counts as similar only when this shape has no part with points.
        if (otherShape == null && _parts?.Any(p => p?.Count > 0) != true)
        {
            return true;
        }
        return otherShape is MultiLineStringShape multiLineString &&
               multiLineString.AreVerticesSimilar(_parts, epsylon);
    }

    public bool AreVerticesSimilar(List<List<Point3D>> parts, double epsylon = 0.001)
    {
        if (parts == null && !(_parts?.Count > 0))
        {
            return true;
        }
        // Parts are compared pairwise in order, so the same parts in a different order do not
        // match.
        if (parts == null || _parts == null || parts.Count != _parts.Count)
        {
            return false;
        }
        for (int i = 0; i < parts.Count; i++)
        {
            if (!Calculations.AreVerticesSimilar(parts[i], _parts[i], epsylon))
            {
                return false;
            }
        }
        return true;
    }

    public override double GetLength()
    {
        var result = 0.0;
        foreach (var part in _parts)
        {
            result += GetPartLength(part);
        }
        return result;
    }

    public override double GetLength2D()
    {
        var result = 0.0;
        foreach (var part in _parts)
        {
            result += GetPartLength2D(part);
        }
        return result;
    }

    public override void ReverseShape()
    {
        if (_parts == null)
        {
            return;
        }

        // Reversing each part and then the order of parts makes the whole shape run from its old
        // end to its old start.
        _parts.ForEach(v => v?.Reverse());
        _parts.Reverse();
    }

    public override string ToWKTString(MeasurementType measurement)
    {
        if (_parts == null || _parts.Count == 0)
        {
            return null;
        }
        var stringBuilder = new StringBuilder();
        AppendCollectionOfLists(stringBuilder, _parts, measurement);
        // Gives "MULTILINESTRING ZM (...)" around the appended parts, or null when there are no
        // parts.
        return $"{WKTType.MULTILINESTRING} ZM ({stringBuilder})";
    }

    /// <summary>
    /// With length 0 the sub-shape holds just the interpolated start point; for the three points
    /// (0,0,0),(10,0,0),(20,0,0) and distance 5 it is (5,0,0). A negative distance gives the first
    /// vertex.
    /// </summary>
    public Point3D GetPointOnShape(double distance, bool extendShape = false)
    {
        var points = CreateSubShape(distance, 0, extendShape).Points;
        if(points == null)
        {
            return default;
        }
        return points.FirstOrDefault();
    }

    public ShapeWKT CreateSubShape(double distanceStart, double length, bool extendShape = false)
    {
        if (Points == null || Parts == null)
        {
            return null;
        }
        if (distanceStart < 0)
        {
            return new MultiLineStringShape(new List<List<Point3D>> { new List<Point3D>{Points.First()} });
        }
        if (length < 0)
        {
            throw new Exception("Length must be equal or greater than 0 (one point or collection of points)");
        }

        var shapeParts = _parts.ToList();
        var result = PrepareSubShape(shapeParts, distanceStart, length, out var pointToAdd,
            out var previousDistance, out var distanceEnd);
        // True only when the walk ran out of vertices before reaching distanceEnd. For the same
        // shape with start 5 and length 100, the walk stops at 20 < 105, so the end point is
        // handled below.
        if (previousDistance < distanceEnd)
        {
            var resultLastPart = result.LastOrDefault() ?? new List<Point3D>();
            var shapeLastPart = shapeParts.LastOrDefault();
            if (!result.Contains(resultLastPart))
            {
                result.Add(resultLastPart);
            }

            ProcessAndAddShapeEndPoint(resultLastPart, shapeLastPart, pointToAdd, distanceEnd, previousDistance, extendShape);
        }
        return new MultiLineStringShape(result);
    }

    /// <summary>
    /// Example: points (0,0,0),(10,0,0),(20,0,0), start 5, length 10. The first segment
    /// interpolates (5,0,0), vertex (10,0,0) is kept because 10 &lt; 15, and the second segment
    /// adds (15,0,0) and returns at once.
    /// </summary>
    private List<List<Point3D>> PrepareSubShape(List<List<Point3D>> shapeParts,
        double distanceStart, double length, out Point3D previousPoint, out double previousDistance, out double distanceEnd)
    {
        var result = new List<List<Point3D>>();
        double distance = 0;
        previousDistance = 0;
        distanceEnd = distanceStart + length;
        previousPoint = default;

        for (int index = 0; index < shapeParts.Count; index++)
        {
            previousPoint = shapeParts[index].FirstOrDefault();
            var part = new List<Point3D>();
            // A part's first vertex opens the piece when the walk already sits exactly at the
            // start, or, for a later part, has passed it.
            if (previousDistance == distanceStart || (index > 0 && (previousDistance > distanceStart)))
            {
                part.Add(previousPoint);
            }
            for (int i = 1; i < shapeParts[index].Count; i++)
            {
                var currentPoint = shapeParts[index][i];
                distance += Point3D.Subtract(currentPoint, previousPoint).Length;
                if (previousDistance < distanceStart && distanceStart <= distance)
                {
                    var direction = Point3D.Subtract(currentPoint, previousPoint);
                    if (direction.Length > 0)
                    {
                        direction.Normalize();
                    }
                    previousPoint += direction * (distanceStart - previousDistance);
                    part.Add(previousPoint);
                    previousDistance = distanceStart;
                }
                // The check distance != distanceStart stops a vertex lying exactly at the start
                // from being added again after its interpolated copy.
                if ((distanceStart <= previousDistance) && distance < distanceEnd && distance != distanceStart)
                {
                    part.Add(currentPoint);
                }
                if (distanceEnd <= distance)
                {
                    // With length 0 no end point is added, so the piece keeps only its start
                    // point.
                    if (length > 0)
                    {
                        var direction = Point3D.Subtract(currentPoint, previousPoint);
                        if (direction.Length > 0)
                        {
                            direction.Normalize();
                        }
                        part.Add(previousPoint + direction * (distanceEnd - previousDistance));
                    }
                    previousDistance = distance;
                    result.Add(part);
                    return result;
                }
                previousDistance = distance;
                previousPoint = currentPoint;
            }
            if(part.Count > 0)
            {
                result.Add(part);
            }
        }
        return result;
    }

    private void ProcessAndAddShapeEndPoint(List<Point3D> resultLastPart, List<Point3D> shapeLastPart, Point3D pointToAdd, 
        double distanceEnd, double previousDistance, bool extendShape = false)
    {
        if (resultLastPart == null)
        {
            return;
        }
        // With extendShape, the last vertex is pushed along the final segment's direction by the
        // missing distance. In the start-5, length-100 example, (20,0,0) becomes (105,0,0).
        if (extendShape && shapeLastPart?.Count > 1)
        {
            var dir = Point3D.Subtract(pointToAdd, shapeLastPart[^2]);
            if (dir.Length > 0)
            {
                dir.Normalize();
            }
            pointToAdd += dir * (distanceEnd - previousDistance);
        }
        // The point is added unless it equals the point already at the end, which avoids a
        // duplicate when no extension happened.
        if (resultLastPart.Count == 0 || resultLastPart.Last() != pointToAdd)
        {
            resultLastPart.Add(pointToAdd);
        }
    }

    public override ShapeWKT DeepCopy()
    {
        // New outer and inner lists let the copy be edited without changing this shape.
        // Measurement and state are copied over the constructor's choice.
        var parts = _parts.Select(p => p.Select(p => p).ToList()).ToList();
        return new MultiLineStringShape(parts){Measurement = Measurement, ShapeState = ShapeState};
    }

    public List<ShapeWKT> SplitIntoSubShapes()
    {
        return _parts.Select(p => LineStringShape.Create(p.ToList())).ToList<ShapeWKT>();
    }

    public ShapeWKT ExtendShapeToLength(double length, bool extendAtStart)
    {
        // Only the first or the last part is extended. The result is a copy with that part
        // replaced, or null when Calculations gives nothing.
        var partIndex = extendAtStart ? 0 : _parts.Count - 1;
        var extendedPart = Calculations.ExtendShapeToLength(_parts[partIndex], length, extendAtStart);
        if (extendedPart != null)
        {
            var extendedShape = DeepCopy() as MultiLineStringShape;
            extendedShape._parts[partIndex] = extendedPart.ToList();
            return extendedShape;
        }
        return null;
    }
}
