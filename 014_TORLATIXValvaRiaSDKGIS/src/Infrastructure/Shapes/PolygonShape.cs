/*
 * Holds polygon geometry as a list of rings of Point3D, where the ring at index 0 stays first and
 * later rings are treated as holes when reversing. A polygon is built either straight from ring
 * lists or by Create, which splits a point string into parts, parses each one and collects the
 * measurement type and validity. Its points can be read as one flat sequence, compared with
 * another polygon ring by ring, reversed, or written as "POLYGON ZM (...)" WKT. Finding and
 * updating a node point is handed to a BaseNodePointService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
  public class PolygonShape : ShapeWKT, INodePointRetrievable, INodePointUpdatable
  {
    private readonly List<List<Point3D>> _parts;

    public PolygonShape(List<List<Point3D>> parts)
    {
      _parts = parts ?? [];
      // The shape is Invalid when the list is null or any ring is null or has fewer than 3 points.
      // For example, rings of 4 and 2 points give Invalid; otherwise the inherited state is kept.
      ShapeState = parts is null || !parts.All(p => p?.Count > 2)
        ? ShapeState.Invalid
        : ShapeState;
    }

    internal static PolygonShape Create(string pointsString)
    {
      if (string.IsNullOrEmpty(pointsString))
      {
        return null;
      }

      MeasurementType measurement = MeasurementType.Manual;
      ShapeState shapeState = ShapeState.Valid;
      bool isFirstPart = true;
      List<List<Point3D>> parts = [];
      var pointParts = PreparePointParts(pointsString);
      if (pointParts is not null)
      {
        // Each part string is split on commas. ParsePart updates measurement and shapeState by ref
        // across all parts, and only the first part is parsed with isFirstPart set to true.
        pointParts.ForEach(l =>
        {
          parts.Add(ParsePart(
              l.Split
              (
                  [','], StringSplitOptions.RemoveEmptyEntries
              ),
              ref measurement,
              ref shapeState,
              isFirstPart));
          isFirstPart = false;
        });
      }

      // The object initializer runs after the constructor, so the state found while parsing
      // replaces the one set by the constructor's ring check.
      return new PolygonShape(parts)
      {
        Measurement = measurement,
        ShapeState = shapeState
      };
    }

    public override IEnumerable<Point3D> Points => _parts.SelectMany(p => p);

    protected override IEnumerable<List<Point3D>> PartLists => _parts;

    public override WKTType WKTType => WKTType.POLYGON;

    internal override void ClearShape() => _parts.Clear();

    /// <summary>
    /// A point is added to the last non-null ring; with no such ring, the point is dropped.
    /// </summary>
    public override void AddPoint(Point3D point) => _parts.LastOrDefault(p => p != null)?.Add(point);

    public override void AddPart(List<Point3D> part) => _parts.Add(part);

    public override bool AreVerticesSimilar(ShapeWKT otherShape, double epsylon = 0.001)
    {
      // A null other shape counts as similar only when this polygon has no points at all.
      if (otherShape is null 
        && (_parts is null 
        || !_parts.Any(p => p?.Count > 0)))
      {
        return true;
      }

      return otherShape is PolygonShape polygonShape
        ? polygonShape.AreVerticesSimilar(_parts, epsylon)
        : false;
    }

    public bool AreVerticesSimilar(List<List<Point3D>> parts, double epsylon = 0.001)
    {
      // Ring counts must match, so a polygon with 2 rings never matches one with 3. Rings are then
      // compared pairwise by index.
      if (parts == null || parts.Count != _parts.Count || _parts == null )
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

    public override void ReverseShape()
    {
      if (_parts == null)
      {
        return;
      }

      // Reverses each ring's point order and then the order of the holes, so the ring at index 0
      // stays first.
      _parts.ForEach(v => v?.Reverse());
      if (_parts.Count > 1)
      {
        // For rings [A,B,C], this turns the list into [A,C,B], leaving the outer ring first.
        _parts.Reverse(1, _parts.Count - 1);
      }
    }

    public override string ToWKTString(MeasurementType measurement)
    {
      if (_parts == null || _parts.Count == 0)
      {
        return null;
      }

      StringBuilder stringBuilder = new();
      AppendCollectionOfLists(stringBuilder, _parts, measurement);
      return $"{WKTType.POLYGON} ZM ({stringBuilder})";
    }

    /// <summary>
    /// Each ring is copied into a new list, so adding points to or reversing the copy does not
    /// change this polygon's lists.
    /// </summary>
    public override ShapeWKT DeepCopy() => new PolygonShape(_parts.Select(p => p.ToList()).ToList())
    {
      Measurement = Measurement,
      ShapeState = ShapeState
    };

    public Point3D? GetNodePoint(BaseNodePointService service) => service.GetPoint(this);

    public ShapeWKT UpdateByNodePoint(BaseNodePointService service, Point3D updatePoint, double? depth) => service.CreateUpdatedShape(this, updatePoint);
  }
}
