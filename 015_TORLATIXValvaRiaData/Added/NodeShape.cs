using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.Data.EF
{
    // The node's cover and chamber points read from and the cover written to its shape (OBJ_Shape_WKT: a
    // connection's POINT, a manhole's MULTIPOINT of cover and chamber, a polygon's centre as cover), through
    // the GIS node point helpers, as src/EF/NODE.cs writes the chamber.
    public partial class NODE
    {
        public Point3D? V_OBJ_Shape_WKT_Cover => NodeShapePointHelper.Cover.GetPoint(OBJ_Shape_WKT);

        public Point3D? V_OBJ_Shape_WKT_Chamber => NodeShapePointHelper.Chamber.GetPoint(OBJ_Shape_WKT);

        /// <summary>The chamber point of the shape, else the cover point lowered by the depth to invert (none without a cover or depth).</summary>
        public Point3D? GetChamberFromWktOrCalculatedFromCover()
        {
            if (V_OBJ_Shape_WKT_Chamber is Point3D chamber)
                return chamber;
            if (!(V_OBJ_Shape_WKT_Cover is Point3D cover) || OBJ_DepthToInvert == null)
                return null;
            cover.Z -= (double)OBJ_DepthToInvert.Value;
            return cover;
        }

        public void UpdateCoverPoint(Point3D coverPoint)
        {
            OBJ_Shape_WKT = NodeShapePointHelper.Cover.UpdatePoint(OBJ_Shape_WKT, coverPoint, OBJ_DepthToInvert);
        }
    }
}
