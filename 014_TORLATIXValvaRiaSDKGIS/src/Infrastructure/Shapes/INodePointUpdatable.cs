using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    /// <summary>
    /// Repesents a shape type that is capable to set nodes points.
    /// </summary>
    public interface INodePointUpdatable
    {
        /// <summary>
        /// Gets the points consisting the shape.
        /// </summary>
        IEnumerable<Point3D> Points { get; }
        /// <summary>
        /// Retrieves the WKT string associated with the SDK representation of current ValvaRia VX underlying shape.
        /// </summary>
        /// <returns></returns>
        string ToWKTString();

        /// <summary>
        /// Calculate centroid according to available node point for underlying pipes
        /// </summary>
        /// <returns>Centroid calculated relatively to available node point</returns>
        Point3D? GetCentroid();
        /// <summary>
        /// Copies the instance of the current shape
        /// </summary>
        /// <returns>Shape deep copy</returns>
        ShapeWKT DeepCopy();

        /// <summary>
        /// Update shape by node point 
        /// </summary>
        /// <param name="service"></param>
        /// <param name="updatePoint"></param>
        /// <param name="depth">if node is spawned then depth has no effect</param>
        ShapeWKT UpdateByNodePoint(BaseNodePointService service, Point3D updatePoint, double? depth);
    }
}
