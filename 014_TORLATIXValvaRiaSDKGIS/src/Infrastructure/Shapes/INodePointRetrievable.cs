using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    /// <summary>
    /// Repesents a shape type that is capable to retrieve nodes points.
    /// </summary>
    public interface INodePointRetrievable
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
        /// Calculate centroid according to available node point for given service
        /// </summary>
        /// <param name="service"></param>
        /// <returns>Centroid calculated relatively to available node point, or null if no calculation can be done</returns>
        Point3D? GetNodePoint(BaseNodePointService service);
    }
}
