/*
 * Node-point service for the cover. The cover is the first point of a point or multipoint shape,
 * or the centroid of a polygon. Moving it in a multipoint builds a new two-point shape in which
 * the chamber is corrected against the new cover and depth. A polygon is shifted as a whole. The
 * related chamber lies straight below the cover.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint
{
    class CoverService : BaseNodePointService
    {
        public override int PointIndex => 0; //Cover element is always the first

        public override ShapeWKT CreateUpdatedShape(PolygonShape polygonShape, Point3D updatePoint)
        {
            // A polygon cover has no chamber to keep in step, so the whole shape is shifted by the
            // vector from its centroid to the update point.
            return UpdateShapeByVector(polygonShape, updatePoint);
        }

        public override Point3D? GetPoint(PointShape pointShape)
        {
            return pointShape.Points.FirstOrDefault();
        }

        public override Point3D? GetPoint(MultiPointShape multiPointShape)
        {
            return multiPointShape.Points.FirstOrDefault();
        }

        public override Point3D? GetPoint(PolygonShape polygonShape)
        {
            return polygonShape.GetCentroid();
        }

        /// <summary>
        /// Gives the chamber position below a cover by depth, which defaults to 1. For example,
        /// cover Z 100 with depth 3 gives chamber Z 97.
        /// </summary>
        public override Point3D CalculateRelatedPoint(Point3D updatePoint, double? depth)
        {
            depth = depth ?? 1;
            return new Point3D()
            {
                X = updatePoint.X,
                Y = updatePoint.Y,
                Z = updatePoint.Z - depth.Value // Chamber is allways under Cover
            };
        }

        /// <summary>
        /// A null shape returns null. Rather than copying the input, this builds a fresh shape with
        /// exactly two points, the new cover and the corrected chamber, so any further points in
        /// the input are dropped.
        /// </summary>
        public override ShapeWKT CreateUpdatedShape(MultiPointShape multiPoint, Point3D updatePoint, double? depth)
        {
            if (multiPoint == null)
                return null;
            var newCoverPoint = updatePoint;
            var chamberPoint = multiPoint.Points.ElementAtOrDefault(RelatedPointIndex);
            chamberPoint = GetChamberCorrectedForCoverAndDepth(chamberPoint, newCoverPoint, depth);
            var resultingPoints = new List<Point3D>() { newCoverPoint, chamberPoint };
            return new MultiPointShape(resultingPoints);
        }
    }
}
