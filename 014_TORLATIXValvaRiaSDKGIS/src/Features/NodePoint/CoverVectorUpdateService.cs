/*
 * A cover variant that moves the whole multipoint by the vector from the current cover point to
 * the update point, so the chamber keeps its offset, and then re-corrects the chamber against the
 * moved cover and depth.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint
{
    class CoverVectorUpdateService : CoverService
    {
        /// <summary>
        /// multiPoint must not be null here, because its Points are read before any check is made.
        /// </summary>
        public override ShapeWKT CreateUpdatedShape(MultiPointShape multiPoint, Point3D updatePoint, double? depth)
        {
            var existingUpdatedPoint = multiPoint.Points.ElementAtOrDefault(PointIndex);
            var updatedCoverShape = UpdateShapeByVector(multiPoint, updatePoint, existingUpdatedPoint);
            //Update cover with the vector anhor to Cover, not to Chamber
            var initialCoverPoint = updatedCoverShape.Points.ElementAtOrDefault(PointIndex);
            var chamberPoint = updatedCoverShape.Points.ElementAtOrDefault(RelatedPointIndex);
            chamberPoint = GetChamberCorrectedForCoverAndDepth(chamberPoint, initialCoverPoint, depth);
            // Only the chamber slot is replaced, so the moved cover and any other points stay as
            // UpdateShapeByVector returned them.
            updatedCoverShape.ReplacePoint(RelatedPointIndex, chamberPoint);
            return updatedCoverShape;
        }
    }

}
