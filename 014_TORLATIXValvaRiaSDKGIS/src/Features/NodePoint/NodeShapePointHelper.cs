/*
 * Shares one NodePointHelper per point service, so Chamber and Cover address different slots of
 * the same node shape. DEFAULT_DEPTH applies when no usable depth is given.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint
{
    public static class NodeShapePointHelper
    {
        public const int DEFAULT_DEPTH = 1;

        public static readonly NodePointHelper Chamber = new NodePointHelper(new ChamberService());
        public static readonly NodePointHelper Cover = new NodePointHelper(new CoverService());
        public static readonly NodePointHelper CoverVectorUpdate = new NodePointHelper(new CoverVectorUpdateService());

    }
}
