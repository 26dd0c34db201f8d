using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint
{

    public class NodePointHelper
    {
        public NodePointHelper(BaseNodePointService pointService)
        {
            _pointService = pointService;
        }

        private readonly BaseNodePointService _pointService;
        /// <summary>
        /// A missing point reads as 0, which GetCoord then reports as null.
        /// </summary>
        private readonly Func<Point3D?, double> _yCoordGetFunc = point => point?.Y ?? 0;
        private readonly Func<Point3D?, double> _xCoordGetFunc = point => point?.X ?? 0;
        private readonly Func<Point3D?, double> _zCoordGetFunc = point => point?.Z ?? 0;

        public int PointIndex => _pointService.PointIndex;



        public Point3D? GetPoint(INodePointRetrievable? shape)
        {
            if (shape == null)
            {
                return null;
            }
            return shape.GetNodePoint(_pointService);
        }

        public decimal? GetX(string wkt)
            => GetCoord(wkt, _xCoordGetFunc);

        public decimal? GetY(string wkt)
            => GetCoord(wkt, _yCoordGetFunc);

        public decimal? GetZ(string wkt)
            => GetCoord(wkt, _zCoordGetFunc);

        private decimal? GetCoord(string wkt, Func<Point3D?, double> getCoord)
        {
            Point3D? point = GetPoint(wkt);
            double coordValue = getCoord(point);
            // A coordinate of exactly 0 is treated as absent, so a real zero value also comes back
            // as null.
            if (coordValue != 0)
            {
                return (decimal)coordValue;
            }
            return null;
        }

        public Point3D? GetPoint(string wkt)
        {
            if (string.IsNullOrWhiteSpace(wkt))
            {
                return null;
            }
            // Shapes that cannot yield a node point parse to null instead of throwing.
            return (ShapeWKT.Parse(wkt) as INodePointRetrievable)?.GetNodePoint(_pointService);
        }

        public Point3D CalculateRelatedPoint(Point3D point, double? depth = null)
            => _pointService.CalculateRelatedPoint(point, depth);

        public string? UpdatePoint(string? wkt, Point3D point, decimal? depthToInvert = null)
            => UpdatePoint(wkt, point, (double?)depthToInvert);
        /// <summary>
        /// The updated shape is always written as manual measurement, whatever its previous type.
        /// </summary>
        public string? UpdatePoint(string? wkt, Point3D point, double? depthToInvert = null)
        => CreateUpdatedShape(wkt, point, depthToInvert)?.ToWKTString(MeasurementType.Manual);

        public string? UpdatePoint(INodePointUpdatable? shape, Point3D point, decimal? depthToInvert = null)
            => CreateUpdatedShape(shape, point, depthToInvert)?.ToWKTString(MeasurementType.Manual);

        internal ShapeWKT? CreateUpdatedShape(INodePointUpdatable? shape, Point3D point, decimal? depthToInvert = null)
            => CreateUpdatedShape(shape, point, (double?)depthToInvert);

        public ShapeWKT CreateNewShape(Point3D point, decimal? depthToInvert = null)
             => CreateNewShape(point, (double?)depthToInvert);
        public ShapeWKT CreateNewShape(Point3D point, double? depth = null)
            => _pointService.CreateNewShape(point, depth);

        /// <summary>
        /// Returns null only for a parsed shape that is neither a point nor node-updatable.
        /// </summary>
        private ShapeWKT? CreateUpdatedShape(string? wkt, Point3D updatePoint, double? depth)
        {
            ShapeWKT? shapeWKT = ShapeWKT.Parse(wkt);
            // if current shape is null or PointShape, then that means that the shape not exists, therefore let's create new shape
            if (shapeWKT == null || shapeWKT is PointShape)
            {
                return _pointService.CreateNewShape(updatePoint, depth);
            }
            else if (shapeWKT is INodePointUpdatable updatableShape)
            {
                return CreateUpdatedShape(updatableShape, updatePoint, depth);
            }
            return null;
        }

        private ShapeWKT? CreateUpdatedShape(INodePointUpdatable? shape, Point3D updatePoint, double? depth)
        {
            // if current shape is null or has no points, then that means that the shape not exists, therefore let's create new shape
            if (shape == null || shape.Points.Count() == 0)
            {
                return _pointService.CreateNewShape(updatePoint, depth);
            }
            return shape.UpdateByNodePoint(_pointService, updatePoint, depth);
        }

        /// <summary>
        /// Builds a node shape from the current shape and optional new cover, chamber and depth;
        /// returns null when no cover position can be found at all.
        /// </summary>
        public static ShapeWKT? CreateUpdatedShape(ShapeWKT currentShape, double? depth, Point3D? newCover, Point3D? newChamber, string nodeType, double? depthOfHighestConnectedPipe, double? zLevelOfHighestConnectedPipe, bool nodeTypeChanged)
        {
            var shape = currentShape as INodePointRetrievable;
            Point3D? cover = NodeShapePointHelper.Cover.GetPoint(shape);
            if (!newCover.HasValue && !cover.HasValue && !newChamber.HasValue)
            {
                return null;
            }

            Point3D? chamber = NodeShapePointHelper.Chamber.GetPoint(shape);

            double zLevel, x, y;
            // A CON node keeps only a single point, so depth and chamber are dropped.
            if (nodeType == "CON")
            {
                // calculate depth zLevel
                zLevel = newCover?.Z
                      ?? newChamber?.Z
                      ?? chamber?.Z
                      ?? (cover?.Z ?? 0);

                // Update Z-Level for highest connected sewer pipe with node type 'CON'
                if (nodeTypeChanged && !newCover.HasValue)
                {
                    zLevel = zLevelOfHighestConnectedPipe ?? zLevel;
                }

                // create point on new point (if exists), cover (if exists) or chamber (if exists), use new zLevel
                x = newCover?.X ?? cover?.X ?? ((Point3D)newChamber)!.X;
                y = newCover?.Y ?? cover?.Y ?? ((Point3D)newChamber)!.Y;

                return new PointShape(new Point3D(x, y, zLevel));
            }


            // if newCover, newChamber and depth are null, and node type is unchanged, then nothing to change -> RETURN CURRENT SHAPE;
            if (!newCover.HasValue && !newChamber.HasValue && !depth.HasValue && !nodeTypeChanged)
            {
                return currentShape;
            }

            double newDepth = NodeShapePointHelper.DEFAULT_DEPTH;

            Point3D cover1Point, chamber1Point;


            // Depth is taken from the argument first, then from the first cover/chamber pair where
            // both Z values exist; e.g. cover Z 12.5 and chamber Z 10 give 2.5.
            if (depth != null)
            {
                newDepth = (double)depth;
            }
            else if ((newCover?.Z - newChamber?.Z) != null)
            {
                newDepth = ((double)((newCover?.Z) - (newChamber?.Z)));
            }
            else if ((cover?.Z - newChamber?.Z) != null)
            {
                newDepth = ((double)((cover?.Z) - (newChamber?.Z)));
            }
            else if ((cover?.Z - chamber?.Z) != null)
            {
                newDepth = ((double)((cover?.Z) - (chamber?.Z)));
            }

            // set at least the OIS max connected pipe depth from parameter
            newDepth = Math.Max(depthOfHighestConnectedPipe ?? 0, newDepth);

            // 1. use the new cover point if given
            // 2. if node type changed and the z level of the highest connected pipe is known,
            //  take x and y from the cover and z from the pipe level plus its depth
            // 3. if node type changed to NOD, raise the cover by the depth
            // 4. otherwise use the cover or derive it from the new chamber and the depth

            var cover1 = newCover ??
                              (nodeTypeChanged && zLevelOfHighestConnectedPipe != null && cover.HasValue
                                ? new Point3D(cover!.Value.X, cover!.Value.Y, (double)zLevelOfHighestConnectedPipe + (depthOfHighestConnectedPipe ?? 1))
                                : ((nodeTypeChanged && nodeType == "NOD"
                                    ? cover + new Vector3D(0, 0, newDepth)
                                    : cover)
                                  ?? new Point3D(newChamber!.Value.X, newChamber.Value.Y, newChamber.Value.Z + newDepth)));

            cover1Point = cover1;

            // chamber will be use new coords or calculated coords from cover
            var chamber1 = newChamber ?? chamber ?? new Point3D(cover1Point.X, cover1Point.Y, cover1Point.Z - newDepth);
            chamber1Point = chamber1;

            // set the z coordinates based on the cover depth
            chamber1Point.Z = cover1Point.Z - newDepth;

            // Cover comes first and chamber second in the resulting multipoint.
            return new MultiPointShape(new List<Point3D> { cover1Point, chamber1Point });
        }
    }
}
