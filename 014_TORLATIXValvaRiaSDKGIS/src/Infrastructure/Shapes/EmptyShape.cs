/*
 * Represents a shape with no geometry. It yields no points or parts and reports WKTType.UNKNOWN.
 * Adding to it, reversing it or clearing it throws NotImplementedException.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

public class EmptyShape : ShapeWKT
{
    public override IEnumerable<Point3D> Points => Enumerable.Empty<Point3D>();
    public override WKTType WKTType => WKTType.UNKNOWN;
    protected override IEnumerable<List<Point3D>> PartLists => Enumerable.Empty<List<Point3D>>();
    public override void AddPart(List<Point3D> part) => throw new NotImplementedException();
    public override void AddPoint(Point3D point) => throw new NotImplementedException();
    /// <summary>
    /// Two empty shapes always count as similar, whatever epsylon is; any other shape type never
    /// matches.
    /// </summary>
    public override bool AreVerticesSimilar(ShapeWKT otherShape, double epsylon = 0.001) => otherShape is EmptyShape;
    public override ShapeWKT DeepCopy() => new EmptyShape();
    public override void ReverseShape() => throw new NotImplementedException();
    /// <summary>
    /// Returns null rather than WKT text, whatever the measurement type.
    /// </summary>
    public override string ToWKTString(MeasurementType measurement) => null;
    internal override void ClearShape() => throw new NotImplementedException();
}
