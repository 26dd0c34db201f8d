/*
 * Edits a node's geometry, which is kept as one WKT string in OBJ_Shape_WKT holding a cover point
 * and a chamber point. Each method works out a new point, then writes the whole string back. It
 * does this either through a NodeShapePointHelper helper, passing OBJ_DepthToInvert along, or by
 * building a two-point MultiPointShape directly. The callback overloads read the current point,
 * let the caller transform it and pass the result on to the matching point overload.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class NODE : IMainSewerObject
    {

        public void UpdateCoverPointByVector(Point3D coverPoint)
        {
            // Only the cover point is replaced in the stored shape, and the helper also receives
            // the current depth to invert.
            OBJ_Shape_WKT = NodeShapePointHelper.CoverVectorUpdate.UpdatePoint(OBJ_Shape_WKT, coverPoint, OBJ_DepthToInvert);
        }

        public void UpdateChamberPoint(Point3D chamberPoint)
        {
            OBJ_Shape_WKT = NodeShapePointHelper.Chamber.UpdatePoint(OBJ_Shape_WKT, chamberPoint, OBJ_DepthToInvert);
        }

        public void UpdateShapePoints(Point3D coverPoint, Point3D chamberPoint)
        {
            // A missing depth falls back to 1, or to 0 for type "CON". For example, cover Z 100
            // with no depth on a non-CON node gives chamber Z 99.
            var depthToinvert = OBJ_DepthToInvert ?? (OBJ_Type != "CON" ? 1 : 0);
            // The chamber Z the caller passed in is discarded and derived from the cover height,
            // so the two points always sit one depth apart vertically.
            chamberPoint.Z = coverPoint.Z - (double)depthToinvert;
            // The cover point is listed first and the chamber point second in the rebuilt
            // multipoint.
            var shape = new MultiPointShape(new List<Point3D> { coverPoint, chamberPoint });
            this.OBJ_Shape_WKT = shape.ToWKTString();

        }

        public void UpdateCoverPoint(Func<Point3D, Point3D> updatePoint)
        {
            // A null callback leaves the shape untouched. When no cover point is stored, the
            // callback receives a default Point3D.
            if(updatePoint is null) return;
            Point3D nodePoint = V_OBJ_Shape_WKT_Cover.GetValueOrDefault();
            UpdateCoverPoint(updatePoint(nodePoint));
        }

        public void UpdateChamberPoint(Func<Point3D, Point3D> updatePoint)
        {
            if (updatePoint is null) return;
            // When no chamber point is stored, the callback starts from a default Point3D.
            Point3D nodePoint = V_OBJ_Shape_WKT_Chamber.GetValueOrDefault();
            UpdateChamberPoint(updatePoint(nodePoint));
        }

        public void UpdateCoverPointByVector(Func<Point3D, Point3D> updatePoint)
        {
            if (updatePoint is null) return;
            // This variant hands the callback the current cover point as its starting value.
            Point3D nodePoint = V_OBJ_Shape_WKT_Cover.GetValueOrDefault();
            UpdateCoverPointByVector(updatePoint(nodePoint));
        }

        /// <summary>
        /// A null value is a no-op. Otherwise the helper's current point (default if absent) has
        /// one coordinate replaced by setCoordinate, using the value cast to double. The whole
        /// shape string is then rewritten with the current depth.
        /// </summary>
        private void UpdatePointCoordinate(decimal? value, Func<Point3D, double, Point3D> setCoordinate, NodePointHelper helper)
        {
            if (value is null) return;
            Point3D point = helper.GetPoint(this.OBJ_Shape_WKT).GetValueOrDefault();
            Point3D newDouble = setCoordinate(point, (double)value);
            this.OBJ_Shape_WKT = helper.UpdatePoint(this.OBJ_Shape_WKT, newDouble, this.OBJ_DepthToInvert);
        }
        /// <summary>
        /// Binds the shared coordinate update to the cover point helper.
        /// </summary>
        private void UpdateCoverPointCoordinate(decimal? value, Func<Point3D, double, Point3D> setCoordinate)
        {
            UpdatePointCoordinate(value, setCoordinate, NodeShapePointHelper.Cover);
        }

        /// <summary>
        /// Binds the shared coordinate update to the chamber point helper.
        /// </summary>
        private void UpdateChamberPointCoordinate(decimal? value, Func<Point3D, double, Point3D> setCoordinate)
        {
            UpdatePointCoordinate(value, setCoordinate, NodeShapePointHelper.Chamber);
        }

    }

}
