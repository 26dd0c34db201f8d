/*
 * Node-point service for the chamber, the point at index 1 of a node's multipoint shape, with the
 * cover as its related point. Moving the chamber keeps the cover in place and corrects the new
 * chamber point against the cover and depth. Point and polygon shapes report no chamber, and a
 * polygon is moved as a whole by vector. The static helper rebuilds a cover-and-chamber pair for a
 * given depth.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint
{
    class ChamberService : BaseNodePointService
    {
        public override int PointIndex => 1; //Chamber element is always the second 

        /// <summary>
        /// A missing cover becomes a default Point3D, and a missing chamber is copied from the
        /// cover. Since Point3D is a struct, setting Z changes only the local copy. For example,
        /// cover Z 100 and depth 2.5 give chamber Z 97.5. The result holds just these two points.
        /// </summary>
        public static ShapeWKT GetShapeWithUpdatedZOfChamber(MultiPointShape shape, double depth)
        {
            var coverPoint = NodeShapePointHelper.Cover.GetPoint((INodePointRetrievable)shape).GetValueOrDefault();
            var chamberPoint = NodeShapePointHelper.Chamber.GetPoint((INodePointRetrievable)shape) ?? new Point3D(coverPoint.X, coverPoint.Y, coverPoint.Z);
            chamberPoint.Z = coverPoint.Z - depth;
            var resultingPoints = new List<Point3D>() { coverPoint, chamberPoint };
            return new MultiPointShape(resultingPoints);
        }

        public override ShapeWKT CreateUpdatedShape(PolygonShape shape, Point3D updatePoint)
        {
            return UpdateShapeByVector(shape, updatePoint);
        }

        /// <summary>
        /// A single-point shape carries only a cover, so there is no chamber to return.
        /// </summary>
        public override Point3D? GetPoint(PointShape pointShape)
        {
            return null;
        }

        public override Point3D? GetPoint(MultiPointShape multiPointShape)
        {
            return multiPointShape.Points.ElementAtOrDefault(PointIndex);
        }

        public override Point3D? GetPoint(PolygonShape polygonShape)
        {
            return null;
        }

        /// <summary>
        /// Gives the cover position for a chamber, straight above it by depth, which defaults to 1.
        /// For example, chamber Z 95 with no depth gives cover Z 96.
        /// </summary>
        public override Point3D CalculateRelatedPoint(Point3D updatePoint, double? depth)
        {
            depth = depth ?? 1;
            return new Point3D()
            {
                X = updatePoint.X,
                Y = updatePoint.Y,
                Z = updatePoint.Z + depth.Value //Cover is always above Chamber
            };
        }

        /// <summary>
        /// The work is done on a deep copy, so the input shape is left unchanged. The cover is read
        /// from the original at RelatedPointIndex, and only the chamber slot is replaced, so any
        /// other points stay as they were.
        /// </summary>
        public override ShapeWKT CreateUpdatedShape(MultiPointShape multiPoint, Point3D updatePoint, double? depth)
        {
            if (multiPoint == null)
                return null;
            var updatedMultilinePoints = multiPoint.DeepCopy();
            var existingCoverPoint = multiPoint.Points.ElementAtOrDefault(RelatedPointIndex);
            updatePoint = GetChamberCorrectedForCoverAndDepth(updatePoint, existingCoverPoint, depth);
            updatedMultilinePoints.ReplacePoint(PointIndex, updatePoint);
            return updatedMultilinePoints;
        }
    }
}
