// Written from its callers (Tools.CalculateShapeFromPoints, 143 PlaceNode): a list of points written as a WKT text.
using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    public static class PointListExtensions
    {
        public static string ToWKTString(this List<Point3D> points, WKTType type, MeasurementType measurement)
            => ShapeWKT.ToWKTString(points, type, measurement);
    }
}
