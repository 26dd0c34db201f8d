/*
 * Holds a LINESTRING shape as one mutable list of 3D points, which is also exposed as the single
 * entry of the inherited part list. Instances come from Create, which turns away null input or
 * fewer than two distinct points, or from the string overload, which parses comma-separated
 * coordinates through the inherited ParsePart and then applies the measurement type and state the
 * parser reports. Distance-based operations copy the points, hand them to Calculations and build
 * new shapes from the result. Static helpers read the first or last coordinate straight from WKT
 * text without building a shape. CutOutVerticalParts and PutVerticalPartsBack work as a pair: the
 * first removes runs of points sharing X and Y and lowers the Z of later points, returning the
 * records the second uses to rebuild them.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using TORLATIX.ValvaRia.SDK.GIS.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    public class LineStringShape : ShapeWKT, ILineShape
    {
        /// <summary>
        /// The only point storage. AddPoint, ClearShape, ReverseShape and the vertical-part methods
        /// all change this list in place.
        /// </summary>
        private readonly List<Point3D> _points;

        // Private constructor. Use Create function instead
        private LineStringShape(List<Point3D> points)
        {
            _points = points ?? new List<Point3D>();

            // The part list wraps this same list instance, not a copy, so later edits to _points
            // show up through PartLists too.
            _parts = new List<List<Point3D>> { _points };

            // A null or empty list marks the shape Unprocessed; otherwise the inherited state is kept.
            ShapeState = points?.Count > 0 ? ShapeState : ShapeState.Unprocessed;
        }

        public override IEnumerable<Point3D> Points => _points;

        protected override IEnumerable<List<Point3D>> PartLists => _parts;

        private readonly IReadOnlyList<List<Point3D>> _parts;

        public override WKTType WKTType => WKTType.LINESTRING;

        public static LineStringShape Create(IEnumerable<Point3D> points)
        {
            // Skip(1).Any() is true only when Distinct yields at least two values, so [A, A]
            // returns null. [A, B, A] passes, and every point is kept, duplicates included.
            if (points == null ||
                !points.Distinct()
                    .Skip(1).Any())         // Less than 2 unique points
            {
                return null;
            }

            return new LineStringShape(points.ToList());
        }

        internal static LineStringShape Create(string pointsString)
        {
            if (string.IsNullOrEmpty(pointsString))
            {
                return null;
            }

            MeasurementType measurement = MeasurementType.Manual;
            ShapeState state = ShapeState.Valid;
            // Empty entries are dropped by the split. ParsePart may update measurement and state
            // through ref, and both are written onto the shape after it is built.
            var points = Create(ParsePart(pointsString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                ref measurement, ref state));

            if (points == null)
            {
                return null;
            }

            points.Measurement = measurement;
            points.ShapeState = state;

            return points;
        }

        internal override void ClearShape()
        {
            _points.Clear();
        }

        public override void AddPoint(Point3D point)
        {
            _points.Add(point);
        }

        /// <summary>
        /// The argument is ignored; a line string keeps its one point list.
        /// </summary>
        public override void AddPart(List<Point3D> part)
        {
        }
       
        /// <summary>
        /// Only another LineStringShape can match, so any other subtype gives false. A null
        /// argument matches only when this shape has no points.
        /// </summary>
        public override bool AreVerticesSimilar(ShapeWKT otherShape, double epsylon = 0.001)
        {
            if (otherShape == null)
            {
                // If both shapes are empty (null and empty actually count as the same) return true
                return _points == null || _points.Count == 0;
            }

            var shape = otherShape as LineStringShape;

            // The comparison runs on the other shape, which passes this shape's points and its own
            // into Calculations.AreVerticesSimilar.
            return shape != null && shape.AreVerticesSimilar(_points, epsylon);
        }

        public ShapeWKT TrimShapeToGivenDistance(double distance)
        {
            return CreateSubShape(0, distance);
        }

        public bool AreVerticesSimilar(List<Point3D> points, double epsylon = 0.001)
        {
            return Calculations.AreVerticesSimilar(points, _points, epsylon);
        }

        public override void ReverseShape()
        {
            _points?.Reverse();
        }
        #region Mat<->GIS interface methods

        /// <summary>
        /// A zero-length sub-shape taken at the distance supplies the point. The result is
        /// default(Point3D) when Calculations returns null or an empty list.
        /// </summary>
        public Point3D GetPointOnShape(double distance, bool extendShape = false)
        {
            var trim = Calculations.SubShape(Points.ToList(), distance, 0, extendShape);

            return trim?.FirstOrDefault() ?? default(Point3D);
        }

        public ShapeWKT CreateSubShape(double distanceStart, double length, bool extendShape = false)
        {
            var trim = Calculations.SubShape(Points.ToList(), distanceStart, length, extendShape);

            if (trim == null ||
                trim.Count < 2)
            {
                return null;
            }

            // Going through Create means a trim whose points are not at least two distinct also
            // yields null. Measurement is copied, but ShapeState keeps the new instance's default.
            var result = Create(trim);

            if (result != null)
            {
                result.Measurement = Measurement;
            }

            return result;
        }

        #endregion Mat<->GIS interface methods

        public override string ToWKTString(MeasurementType measurement)
        {
            if (_points == null ||
                _points.Count == 0)
            {
                return null;
            }

            var pointSb = new StringBuilder();

            AppendList(_points, pointSb, measurement);

            // WKTType formats as its enum name, so the text begins "LINESTRING ZM " followed by
            // whatever AppendList wrote.
            return $"{WKTType} ZM {pointSb}";
        }

        public override ShapeWKT DeepCopy()
        {
            // Point3D is a value type, since it is used as Point3D?, so the copied list shares no
            // point data with this shape.
            return new LineStringShape(_points.ToList())
            {
                Measurement = Measurement,
                ShapeState = ShapeState
            };
        }

        public static decimal? GetZCoordinateFromLastPoint(string wkt)
        {
            if (string.IsNullOrEmpty(wkt))
            {
                return null;
            }

            WKTType wktType;
            if (!IsValidGeometryType(wkt, out wktType))
            {
                return null;
            }

            if (wktType != WKTType.LINESTRING)
            {
                return null;
            }

            // LastIndexOf gives -1 when no comma is found, so after the +1 a value of 0 means "not
            // found". The fallback then takes the text after the opening parenthesis, which covers
            // a single-point line.
            var startIndex = wkt.LastIndexOf(',') + 1;

            if (startIndex == 0)
            {
                startIndex = wkt.LastIndexOf('(') + 1;
            }

            if (startIndex == 0)
            {
                Logger.Get<LineStringShape>().Error("Invalid WKT string: '" + wkt + "'. Cannot find the last point");
                return null;
            }

            // The final character is dropped as the closing parenthesis. For text ending in ", 5 6
            // 7 8)" this gives "5 6 7 8".
            var lastPoint = wkt.Substring(startIndex, wkt.Length - startIndex - 1).TrimStart();

            MeasurementType measurement = MeasurementType.Manual;
            ShapeState state = ShapeState.Valid;
            var points = ParsePart(new string[] { lastPoint }, ref measurement, ref state);

            if (points.Count < 1)
            {
                return null;
            }

            // The explicit double-to-decimal cast throws OverflowException for NaN, infinity or
            // values outside the decimal range.
            return ((decimal)points[0].Z);
        }

        public static decimal? GetZCoordinateFromFirstPoint(string wkt)
        {
            if (string.IsNullOrEmpty(wkt))
            {
                return null;
            }

            WKTType wktType;
            if (!IsValidGeometryType(wkt, out wktType))
            {
                return null;
            }

            if (wktType != WKTType.LINESTRING)
            {
                return null;
            }

            // The first point ends at the first comma, or at the first ')' when there is only one
            // point. beginIndex is just past the first '(', so a start equal to it means empty
            // point text, as in "()".
            var startIndex = wkt.IndexOf(',');

            if (startIndex < 0)
            {
                startIndex = wkt.IndexOf(')');
            }

            var beginIndex = wkt.IndexOf('(') + 1;

            if (startIndex < 0 ||
                startIndex == beginIndex)
            {
                Logger.Get<LineStringShape>().Error("Invalid WKT string: '" + wkt + "'. Cannot find the first point");
                return null;
            }

            var firstPoint = wkt.Substring(beginIndex, startIndex - beginIndex);

            MeasurementType measurement = MeasurementType.Manual;
            ShapeState state = ShapeState.Valid;
            var points = ParsePart(new string[] { firstPoint }, ref measurement, ref state);

            if (points.Count < 1)
            {
                return null;
            }

            return ((decimal)points[0].Z);

        }

        public static Point3D? GetCoordinatesFromLastPoint(string wkt)
        {
            if (string.IsNullOrEmpty(wkt))
            {
                return null;
            }

            WKTType wktType;
            if (!IsValidGeometryType(wkt, out wktType))
            {
                return null;
            }

            if (wktType != WKTType.LINESTRING)
            {
                return null;
            }

            // There is no '(' fallback and no logging here. When the text has no comma, startIndex
            // is 0 and the substring starts at the beginning of the string.
            var startIndex = wkt.LastIndexOf(',') + 1;
            var lastPoint = wkt.Substring(startIndex, wkt.Length - startIndex - 1).TrimStart();

            MeasurementType measurement = MeasurementType.Manual;
            ShapeState state = ShapeState.Valid;
            var points = ParsePart(new string[] { lastPoint }, ref measurement, ref state);

            if (points.Count < 1)
            {
                return null;
            }

            return points[0];

        }


        public ShapeWKT ExtendShapeToLength(double length, bool extendAtStart)
        {
            // The constructor is called directly, so Create's two-point check is skipped, and
            // Measurement and ShapeState are not carried over.
            var newPoints = Calculations.ExtendShapeToLength(_points, length, extendAtStart);

            if (newPoints == null)
            {
                return null;
            }

            return new LineStringShape(newPoints.ToList());
        }

        /// <summary>
        /// This method will increase the z coordinate of the points.
        /// </summary>
        public void PutVerticalPartsBack(List<VerticalPart> verticalParts)
        {
            // Expects parts in ascending order, as returned by CutOutVerticalParts.
            // pointIdxCounter counts the points the cut removed so far, turning an original
            // StartIndex into an index in the shortened list. Trace with part {1,2,5} on
            // (0,0,0),(1,0,0),(2,0,0): points 0 and 1 are copied, then (1,0,5) is added, then
            // (2,0,5). Runs longer than two points come back as their two endpoints only.
            var accumulatedHeight = 0.0;
            var pointIdxCounter = 0;

            var newPointList = new List<Point3D>();

            var origPointCounter = 0;
            foreach (var verticalPart in verticalParts)
            {
                while (origPointCounter < _points.Count && origPointCounter <= verticalPart.StartIndex - pointIdxCounter)
                {
                    newPointList.Add(new Point3D(_points[origPointCounter].X, _points[origPointCounter].Y, _points[origPointCounter].Z + accumulatedHeight));
                    origPointCounter++;
                }

                pointIdxCounter += verticalPart.EndIndex - verticalPart.StartIndex;
                // Repeats the last emitted XY position, raised by the part's height, to rebuild
                // the vertical step.
                newPointList.Add(new Point3D(newPointList.Last().X, newPointList.Last().Y, newPointList.Last().Z + verticalPart.Height));

                accumulatedHeight += verticalPart.Height;
            }

            while (origPointCounter < _points.Count)
            {
                newPointList.Add(new Point3D(_points[origPointCounter].X, _points[origPointCounter].Y, _points[origPointCounter].Z + accumulatedHeight));
                origPointCounter++;
            }

            _points.Clear();
            _points.AddRange(newPointList);
        }

        /// <summary>
        /// StartIndex and EndIndex are inclusive indices of the run in the list before cutting.
        /// Height is the Z of the last run point minus the Z of the first.
        /// </summary>
        public struct VerticalPart
        {
            public int StartIndex { get; set; }
            public int EndIndex { get; set; }
            public double Height { get; set; }
        }

        /// <summary>
        /// This method will decrease the z coordinate of the points.
        /// </summary>
        public List<VerticalPart> CutOutVerticalParts()
        {
            // Trace for (0,0,0),(1,0,0),(1,0,5),(2,0,0): at i=2 the run from index 1 reaches index
            // 2, giving {Start 1, End 2, Height 5}.
            var verticalParts = new List<VerticalPart>();

            for (int i = 1; i < _points.Count; i++)
            {
                var vertExtStart = i - 1;
                // Advances while each point shares X and Y with the one before it, using exact
                // equality, so i ends on the first point past the run.
                while (i < _points.Count && _points[i].X == _points[i - 1].X && _points[i].Y == _points[i - 1].Y)
                {
                    i++;
                }
                if (i > vertExtStart + 1)
                {
                    // A run that starts at the first point and reaches the end, meaning every
                    // point shares X and Y, is not recorded.
                    if (vertExtStart != 0 || i != _points.Count)
                    {
                        verticalParts.Add(new VerticalPart { StartIndex = vertExtStart, EndIndex = i - 1, Height = _points[i - 1].Z - _points[vertExtStart].Z });
                    }
                }
            }

            var newPointList = new List<Point3D>(_points.Count);

            if (verticalParts.Count > 0)
            {
                var pointIdx = 0;
                var accumulatedHeight = 0.0;
                int vpIdx = 0;

                while (vpIdx < verticalParts.Count)
                {
                    // Points up to and including the run's start are copied and lowered by the
                    // heights of all earlier runs. The rest of the run is then skipped, so in the
                    // trace the result is (0,0,0),(1,0,0),(2,0,-5).
                    while (pointIdx < _points.Count && pointIdx <= verticalParts[vpIdx].StartIndex)
                    {
                        newPointList.Add(new Point3D(_points[pointIdx].X, _points[pointIdx].Y, _points[pointIdx].Z - accumulatedHeight));
                        pointIdx++;
                    }
                    accumulatedHeight += verticalParts[vpIdx].Height;
                    pointIdx = verticalParts[vpIdx].EndIndex + 1;

                    vpIdx++;
                }

                while (pointIdx < _points.Count)
                {
                    newPointList.Add(new Point3D(_points[pointIdx].X, _points[pointIdx].Y, _points[pointIdx].Z - accumulatedHeight));
                    pointIdx++;
                }
                
                _points.Clear();
                _points.AddRange(newPointList);
            }
            
            return verticalParts;
        }
    }
}
