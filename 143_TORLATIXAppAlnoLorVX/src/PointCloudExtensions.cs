/*
 * Helpers that grow a BoundingBox, or append tagged WCPoint entries to a list, from parsed
 * geometry: point, line string and polygon overloads each ignore null and reduce to the
 * per-coordinate case. Reset plants sentinel extremes that isEmpty and setOriginIfEmpty check.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.MQData;
using devDept.Eyeshot;
using devDept.Geometry;

namespace TORLATIX.App.AlnoLor.VX
{
    public static class PointCloudExtensions
    {
        /// <summary>
        /// Max starts at the lowest and Min at the highest values so the first Extend replaces
        /// both: after Reset, Extend(1,2,3) leaves Max and Min at (1,2,3).
        /// </summary>
        public static void Reset(this BoundingBox bbox)
        {
            bbox.Max = Point3D.MinValue;
            bbox.Min = Point3D.MaxValue;
        }

        /// <summary>
        /// Any Extend call lifts Max off the sentinel, so an untouched Max means no coordinate was
        /// added.
        /// </summary>
        public static bool isEmpty(this BoundingBox bbox)
        {
            return bbox.Max == Point3D.MinValue;
        }

        public static bool setOriginIfEmpty(this BoundingBox bbox)
        {
            var isEmpty = bbox.isEmpty();
            if (isEmpty)
            {
                bbox.Max = Point3D.Origin;
                bbox.Min = Point3D.Origin;
            }

            return isEmpty;
        }

        /// <summary>
        /// Replaces Max and Min with new points holding the component-wise larger and smaller
        /// values.
        /// </summary>
        public static void Extend(this BoundingBox bbox, double x, double y, double z)
        {
            var max = bbox.Max;
            bbox.Max = new Point3D(
                Math.Max(max.X, x),
                Math.Max(max.Y, y),
                Math.Max(max.Z, z));

            var min = bbox.Min;
            bbox.Min = new Point3D(
                Math.Min(min.X, x),
                Math.Min(min.Y, y),
                Math.Min(min.Z, z));
        }

        public static void Extend(this BoundingBox bbox, WKTCoord coord)
        {
            if (coord != null)
            {
                bbox.Extend(coord.X, coord.Y, coord.Z);
            }
        }

        public static void Extend(this BoundingBox bbox, WKTPoint point)
        {
            if (point != null)
            {
                bbox.Extend(point.coord);
            }
        }

        public static void Extend(this BoundingBox bbox, WKTLineString line)
        {
            if (line != null)
            {
                line.pointList.ForEach(p =>
                {
                    bbox.Extend(p);
                });
            }
        }

        /// <summary>
        /// Only the first entry of lineList is used.
        /// </summary>
        public static void Extend(this BoundingBox bbox, WKTPolygon poly)
        {
            if (poly != null)
            {
                bbox.Extend(poly.lineList[0]);
            }
        }

        /// <summary>
        /// Each coordinate becomes a WCPoint tagged with the given id, in the line's point order.
        /// </summary>
        public static void Extend(this List<WCPoint> points, WKTCoord coord, String id)
        {
            if (coord != null)
            {
                var p = new Point3D(coord.X, coord.Y, coord.Z);
                points.Add(p.As_WCPoint(id));
            }
        }

        public static void Extend(this List<WCPoint> points, WKTPoint point, String id)
        {
            if (point != null)
            {
                points.Extend(point.coord, id);
            }
        }

        public static void Extend(this List<WCPoint> points, WKTLineString line, String id)
        {
            if (line != null)
            {
                line.pointList.ForEach(p =>
                {
                    points.Extend(p, id);
                });
            }
        }

        /// <summary>
        /// As for bounds, only the first entry of lineList adds points.
        /// </summary>
        public static void Extend(this List<WCPoint> points, WKTPolygon poly, String id)
        {
            if (poly != null)
            {
                points.Extend(poly.lineList[0], id);
            }
        }

        /// <summary>
        /// Fills the three coordinates and the tag; other fields are not set here.
        /// </summary>
        public static WCPoint As_WCPoint(this Point3D point, String id) => new WCPoint() { x = point.X, y = point.Y, z = point.Z, m_xmltag = id };
    }
}
