using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    /// <summary>
    /// Describes a multi-shape (e.g. shape composed of multiple segments).
    /// </summary>
    public interface IMultiShape
    {
        /// <summary>
        /// Splits the multi shape into subshapes each representing a single segment.
        /// </summary>
        /// <returns>The list of subshapes.</returns>
        public List<ShapeWKT> SplitIntoSubShapes();
    }
}
