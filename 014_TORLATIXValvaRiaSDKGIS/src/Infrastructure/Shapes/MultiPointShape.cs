/*
 * Stores a set of loose points as one list and also exposes it as a single part, so the shared
 * part-based base code treats all points as one part. Create removes every parenthesis from the
 * WKT body, then splits the rest on commas. Lengths are zero, and node-point reads and updates go
 * to the given service with this shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.SDK.GIS.Features;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

public class MultiPointShape : ShapeWKT, IMultiShape, INodePointRetrievable, INodePointUpdatable
{
    private readonly List<Point3D> _points;
    private readonly IReadOnlyList<List<Point3D>> _parts;

    public MultiPointShape(List<Point3D> points)
    {
        _points = points ?? new List<Point3D>();
        // The outer list is new but holds the same _points instance, so points added, cleared or
        // reversed later also show through _parts.
        _parts = new List<List<Point3D>>{_points}.ToList();
        ShapeState = points?.Count > 0 ? ShapeState : ShapeState.Unprocessed;
    }

    internal static MultiPointShape Create(string pointsString)
    {
        if (string.IsNullOrEmpty(pointsString))
        {
            return null;
        }

        var measurement = MeasurementType.Manual;
        var shapeState = ShapeState.Valid;
        return new MultiPointShape(ParsePart(FilterOutMultiPointBrackets(pointsString).Split(new[] { ',' },
        StringSplitOptions.RemoveEmptyEntries),
            ref measurement, ref shapeState, true)){Measurement = measurement, ShapeState = shapeState};
    }

    public static MultiPointShape CreateWithSpecificPoint(IEnumerable<Point3D> points, Point3D smpPoint, int index = 0)
    {
        // An empty input gets a default point first, so the result always has at least two points.
        // For example, empty input with index 0 gives [smpPoint, default]. The index must lie
        // between 0 and the count, or List.Insert throws.
        var newPoints = points.ToList();
        if(newPoints.Count == 0)
        {
            newPoints.Add(default);
        }
        newPoints.Insert(index, smpPoint);
        return new MultiPointShape(newPoints);
    }

    public override IEnumerable<Point3D> Points => _points;
    protected override IEnumerable<List<Point3D>> PartLists => _parts;

    public override WKTType WKTType => WKTType.MULTIPOINT;

    internal override void ClearShape()
    {
        _points.Clear();
    }

    public override void ReverseShape()
    {
        _points?.Reverse();
    }

    public override void AddPoint(Point3D point)
    {
        _points.Add(point);
    }

    public override void AddPart(List<Point3D> part)
    {
    }

    public override string ToWKTString(MeasurementType measurement)
    {
        if (_points == null || _points.Count == 0)
        {
            return null;
        }
        var stringBuilder = new StringBuilder();
        AppendList(_points, stringBuilder, measurement);
        // Unlike the multi-line form, no outer parentheses are added around the appended list.
        return $"{WKTType.MULTIPOINT} ZM {stringBuilder}";
    }

    private static string FilterOutMultiPointBrackets(string stringToFilter)
    {
        // The output can only be shorter than the input, so a buffer of the input's length is
        // enough.
        char[] result = new char[stringToFilter.Length];
        int resultIndex = 0;

        foreach (char c in stringToFilter)
        {
            if (c != '(' && c != ')')
            {
                result[resultIndex++] = c;
            }
        }

        return new string(result, 0, resultIndex); // Skracamy tablicę do właściwej długości
    }

    public override bool AreVerticesSimilar(ShapeWKT otherShape, double epsylon = 0.001)
    {
        // A missing other shape counts as similar only when this shape holds no points.
        if (otherShape == null && (_points == null || _points.Count == 0))
        {
            return true;
        }
        return otherShape is MultiPointShape multiPoint &&
                multiPoint.AreVerticesSimilar(_points, epsylon);
    }

    public bool AreVerticesSimilar(List<Point3D> points, double epsylon = 0.001)
    {
        return Calculations.AreVerticesSimilar(points, _points, epsylon);
    }

    public override double GetLength2D()
    {
        // Loose points have no extent, so both lengths are 0.
        return 0;
    }

    public override double GetLength()
    {
        return 0;
    }

    public override ShapeWKT DeepCopy()
    {
        return new MultiPointShape(_points.ToList())
        {
            Measurement = Measurement,
            ShapeState = ShapeState
        };
    }

    public List<ShapeWKT> SplitIntoSubShapes()
    {
        // Each point becomes its own PointShape, in the stored order.
        return _points.Select(p => new PointShape(p)).ToList<ShapeWKT>();
    }

    public Point3D? GetNodePoint(BaseNodePointService service)
    {
        return service.GetPoint(this);
    }

    public ShapeWKT UpdateByNodePoint(BaseNodePointService service, Point3D updatePoint, double? depth)
    {
        return service.CreateUpdatedShape(this, updatePoint, depth);
    }
}
