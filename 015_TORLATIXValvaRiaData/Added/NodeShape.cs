using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.Data.EF
{
    // The node's cover point written to its shape (OBJ_Shape_WKT: a connection's POINT, a manhole's
    // MULTIPOINT of cover and chamber), through the GIS node point helper, as src/EF/NODE.cs writes the chamber.
    public partial class NODE
    {
        public void UpdateCoverPoint(Point3D coverPoint)
        {
            OBJ_Shape_WKT = NodeShapePointHelper.Cover.UpdatePoint(OBJ_Shape_WKT, coverPoint, OBJ_DepthToInvert);
        }
    }
}
