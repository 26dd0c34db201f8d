/*
 * Builds and moves node shapes made of two points, where a subclass picks which of the two slots
 * it owns through PointIndex and the other slot is the related point. CreateNewShape places the
 * given point in the owned slot and puts the related point, computed by the subclass, in the other
 * slot. The UpdateShapeByVector overloads shift the result of DeepCopy by the vector from a
 * reference point to the target point. GetChamberCorrectedForCoverAndDepth places a chamber below
 * a cover by a depth.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint
{
    public abstract class BaseNodePointService
    {
        /// <summary>
        /// XOR with 1 flips the lowest bit, so index 0 maps to 1 and 1 maps to 0.
        /// </summary>
        public int RelatedPointIndex => PointIndex ^ 1;

        public abstract int PointIndex { get; }
        public abstract Point3D? GetPoint(PointShape pointShape);
        public abstract Point3D? GetPoint(MultiPointShape multiPointShape);
        public abstract Point3D? GetPoint(PolygonShape polygonShape);

        public ShapeWKT CreateNewShape(Point3D updatePoint, double? depth)
        {
            // If PointIndex is 1, the related point gets index 0 and so comes first after the
            // ordering below.
            var relatedPoint = (RelatedPointIndex, CalculateRelatedPoint(updatePoint, depth));
            var currentPoint = (PointIndex, updatePoint);
            // order by point index
            return new MultiPointShape(new[] { relatedPoint, currentPoint }
                                        .OrderBy(x => x.Item1)
                                        .Select(x => x.Item2)
                                        .ToList());
        }


        public abstract ShapeWKT? CreateUpdatedShape(PolygonShape polygonShape, Point3D updatePoint);
        public abstract Point3D CalculateRelatedPoint(Point3D updatePoint, double? depth);
        public abstract ShapeWKT? CreateUpdatedShape(MultiPointShape multiPoint, Point3D updatePoint, double? depth);

        protected ShapeWKT? UpdateShapeByVector(INodePointUpdatable shape, Point3D updatePoint)
        {
            Point3D? shapeCenter = shape.GetCentroid();
            // A shape without a centroid yields null instead of a moved shape.
            if (!shapeCenter.HasValue)
            {
                return null;
            }
            return UpdateShapeByVector(shape, updatePoint, shapeCenter.Value);
        }

        protected ShapeWKT? UpdateShapeByVector(INodePointUpdatable shape, Point3D updatePoint, Point3D currentPoint)
        {
            Vector3D moveVector = GetMoveVector(currentPoint, updatePoint);
            ShapeWKT newShape = shape.DeepCopy();
            // A zero vector skips Move and returns the copy unchanged.
            if (moveVector != default)
            {
                newShape!.Move(moveVector);
            }
            return newShape;
        }

        protected Vector3D GetMoveVector(Point3D point, Point3D updatePoint)
            => updatePoint - point;

        protected Point3D GetChamberCorrectedForCoverAndDepth(Point3D chamber, Point3D cover, double? depth)
        {
            // if depth is null or not positive, use default depth,
            depth = depth > 0 ? depth : NodeShapePointHelper.DEFAULT_DEPTH;

            // Point3D is a struct, so only the local copy changes. With cover Z 10 and depth null,
            // 0 or negative, the depth becomes 1 and the chamber Z becomes 9.
            chamber.Z = cover.Z - depth.Value;
            return chamber;
        }
    }
}
