using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Extensions;


namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// A base class used to create polyline and polygon objects.
    /// </summary>
    public abstract class GraphicsPoly : GraphicsBase
    {
        #region Private variables

        /// <summary>
        /// Kept in step with m_points: one figure whose StartPoint is m_points[0] and whose i-th
        /// LineSegment is m_points[i + 1]. Every edit changes one side and rebuilds the other.
        /// </summary>
        protected PathGeometry m_pathGeometry;
        protected Point[] m_points;

        #endregion

        #region Constructor

        public GraphicsPoly(Point[] points, double lineWidth, Color objectColor,
            PropertiesFillBrush propertiesFillBrush, Color fillColor, double actualScale, DashStyle dashStyle, double rotationAngle, Point rotationCenter)
            : base(rotationAngle, rotationCenter)
        {
            Fill(points, lineWidth, objectColor, propertiesFillBrush, fillColor, actualScale, dashStyle);
        }

        public GraphicsPoly()
            : this(new Point[2] { new Point(0, 0), new Point(100, 100) }, 1, Colors.Black, null, Colors.Black, 0, DashStyles.Solid,0, new Point(0,0))
        {
        }

        #endregion

        #region Public Functions

        public bool IsClosed
        {
            get;
            set;
        }

        /// <summary>
        /// Removes the last point.
        /// </summary>
        public void RemoveLastPoint()
        {
            // Removing the only remaining segment leaves the start point alone as a single point.
            var last = m_pathGeometry.Figures[0].Segments.LastOrDefault();
            if (last != null)
            {
                m_pathGeometry.Figures[0].Segments.Remove(last);
            }

            MakePointsFromGeometry();
        }

        #endregion

        #region Overridden Functions

        protected override void DoDraw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
            {
                throw new ArgumentNullException("drawingContext");
            }

            drawingContext.DrawGeometry(
                PropertiesFillStyle.GetBrush(FillColor),
                new Pen(new SolidColorBrush(ObjectColor), ActualLineWidth) { DashStyle = LineStyle},
                m_pathGeometry);

            base.DoDraw(drawingContext);
        }

        protected override void DoScale(double scaleX, double scaleY)
        {
            // Scales every point relative to the start point, which stays fixed; handle i maps to
            // segment i - 2. E.g. start (10,10), point (30,20), scaleX 2, scaleY 0.5 gives
            // (50,15).
            Point fixedPoint = m_pathGeometry.Figures[0].StartPoint;
            for (int i = 2; i <= HandleCount; i++)
            {
                Vector vctCurrentVect =
                    ((LineSegment)m_pathGeometry.Figures[0].Segments[i - 2]).Point - fixedPoint;
                Point pntScaledPoint =
                    new Point(fixedPoint.X + vctCurrentVect.X * scaleX, fixedPoint.Y + vctCurrentVect.Y * scaleY);

                ((LineSegment)m_pathGeometry.Figures[0].Segments[i - 2]).Point =
                    pntScaledPoint;
            }

            MakePointsFromGeometry();
        }

        public override Boolean Contains(Point point)
        {
            // A PathFigure is filled as if closed even when open, so points inside an open
            // polyline's outline also hit.
            Boolean contains = m_pathGeometry.FillContains(point);

            // Test to see if the point is over the boundary of the region.
            contains =
                contains || m_pathGeometry.StrokeContains(new Pen(Brushes.Black, LineHitTestWidth), point);

            return contains;
        }

        public override Int32 HandleCount
        {
            get
            {
                // One handle per point: the start point plus one per segment.
                return m_pathGeometry.Figures[0].Segments.Count + 1;
            }
        }

        protected override Point DoGetHandle(Int32 handleNumber)
        {
            // Handles are 1-based; out-of-range numbers are clamped to the first or last point
            // instead of throwing.
            if (handleNumber < 1)
            {
                handleNumber = 1;
            }

            if (handleNumber > m_points.Length)
            {
                handleNumber = m_points.Length;
            }

            return m_points[handleNumber - 1];

        }

        protected override System.Windows.Input.Cursor DoGetHandleCursor(Int32 handleNumber, double rotationAngle)
        {
            return handleCursor;
        }

        protected override void DoMoveHandleTo(Point point, Int32 handleNumber, Boolean preserveAspectRatio)
        {
            // The constraint anchor is the neighbouring point: the second point for handle 1, the
            // previous point for the rest. Handle n sets segment n - 2.
            if (handleNumber == 1)
            {
                // The first index corresponds to the starting
                // point of the path.
                Point fixedPoint =
                    ((LineSegment)m_pathGeometry.Figures[0].Segments[0]).Point;

                // If preserveAspectRatio is true and control key is pressed
                point = CalculatePosition(point, fixedPoint, preserveAspectRatio);

                // Assign the point to the starting point of the path.
                m_pathGeometry.Figures[0].StartPoint =
                    point;
            }
            else
            {
                // For all the other points on the curve...
                Point fixedPoint =
                    (handleNumber == 2) ?
                    m_pathGeometry.Figures[0].StartPoint :
                    ((LineSegment)m_pathGeometry.Figures[0].Segments[handleNumber - 3]).Point;

                // If preserveAspectRatio is true and control key is pressed
                point = CalculatePosition(point, fixedPoint, preserveAspectRatio);

                ((LineSegment)m_pathGeometry.Figures[0].Segments[handleNumber - 2]).Point =
                    point;
            }

            MakePointsFromGeometry();
        }

        /// <summary>
        /// Calculate the new point so that then new bounding rectangle could preserver aspect ratio
        /// </summary>
        /// <param name="movedPoint">The point after moved</param>
        /// <param name="startPoint">The old position</param>
        /// <param name="preserveAspectRatio">Whether preverse the aspect ratio</param>
        /// <returns></returns>
        private Point CalculatePosition(Point movedPoint, Point startPoint, bool preserveAspectRatio)
        {
            if (!preserveAspectRatio)
            {
                return movedPoint;
            }

            // Snaps the move relative to startPoint to horizontal, vertical or 45 degrees. E.g.
            // from (0,0): (10,3) has ratio 0.3 and gives (10,0); (10,8) has ratio 0.8 and gives
            // (10,10).
            Vector vMoved = movedPoint - startPoint;

            // With X zero the ratio is infinite and the move snaps vertical; with both zero it is
            // NaN, both tests fail and startPoint is returned.
            double temp = Math.Abs(vMoved.Y / vMoved.X);

            // consider y is too small
            if (temp < 0.5)
            {
                return new Point(movedPoint.X, startPoint.Y);
            }

            // consider x is too small
            if (temp > 2)
            {
                return new Point(startPoint.X, movedPoint.Y);
            }

            double xOrYMax = Math.Max(Math.Abs(vMoved.X), Math.Abs(vMoved.Y));

            Vector vNew = new Vector(Math.Sign(vMoved.X) * xOrYMax, Math.Sign(vMoved.Y) * xOrYMax);

            return startPoint + vNew;
        }

        protected override void DoMove(Double deltaX, Double deltaY)
        {
            // Shifts the points in place before rebuilding; the rebuild then replaces m_points
            // with a new array.
            for (Int32 pointNumber = 0; pointNumber < m_points.Length; pointNumber++)
            {
                m_points[pointNumber].X += deltaX;
                m_points[pointNumber].Y += deltaY;
            }

            MakeGeometryFromPoints(ref m_points);
        }

        public override Rect GetSelectionRectangle()
        {
            // m_points always holds at least the start point, so index 0 exists.
            double minX = m_points[0].X;
            double minY = m_points[0].Y;
            double maxX = m_points[0].X;
            double maxY = m_points[0].Y;

            foreach (var item in m_points)
            {
                minX = item.X < minX ? item.X : minX;
                minY = item.Y < minY ? item.Y : minY;
                maxX = item.X > maxX ? item.X : maxX;
                maxY = item.Y > maxY ? item.Y : maxY;
            }
            return new Rect(
                new Point(minX, minY),
                new Point(maxX, maxY));
        }

        #endregion

        public void Close()
        {
        }
       
        protected virtual void MakeGeometryFromPoints(ref Point[] points)
        {
            // Null becomes two points at the origin, and the ref lets the caller's variable see
            // the replacement. An empty array yields a single point at the origin.
            if (points == null)
            {
                points = new Point[2];
            }
            PathFigure pthFigure = new PathFigure();

            if (points.Length >= 1)
            {                
                pthFigure.StartPoint = points[0];
            }

            for (int i = 1; i < points.Length; i++)
            {                
                    LineSegment segment = new LineSegment(points[i], true);
                    segment.IsSmoothJoin = true;
                    pthFigure.Segments.Add(segment);                
            }

            // Update the path geometry.
            m_pathGeometry = new PathGeometry();
            m_pathGeometry.Figures.Add(pthFigure);
            MakePointsFromGeometry();
        }

        protected void MakePointsFromGeometry()
        {
            // Allocates a new array on each call. Every segment must be a LineSegment or the cast throws.
            m_points = new Point[m_pathGeometry.Figures[0].Segments.Count + 1];
            m_points[0] = m_pathGeometry.Figures[0].StartPoint;
            for (int i = 0; i < m_pathGeometry.Figures[0].Segments.Count; i++)
            {
                m_points[i + 1] = ((LineSegment)m_pathGeometry.Figures[0].Segments[i]).Point;
            }
        }

        public Point[] GetPoints()
        {
            // Returns a copy, so callers neither see later moves nor change the shape through it.
            return (Point[])m_points.Clone();
        }

        #region Constructor

        private void Fill(Point[] points, double lineWidth, Color objectColor, PropertiesFillBrush propertiesFillBrush, Color fillColor, double actualScale, DashStyle lineStyle)
        {
            // Geometry is built first; the rest only stores style fields.
            MakeGeometryFromPoints(ref points);

            this.m_graphicsLineWidth = lineWidth;

            this.m_graphicsLineStyle = lineStyle;
            this.m_graphicsObjectColor = objectColor;
            this.m_graphicsActualScale = actualScale;
            this.m_propertiesFillBrush = propertiesFillBrush;
            this.m_fillColor = fillColor;

        }
              
        #endregion

        #region Private Attributes

        private static readonly Cursor handleCursor;

        #endregion

        /// <summary>
        /// Add new point to the polygon
        /// </summary>
        /// <param name="point">The new point</param>
        public void AddPoint(Point point)
        {
            LineSegment seg = new LineSegment(point, true);
            seg.IsSmoothJoin = true;
            // Appended after the current last point, set up the same way as segments built from a
            // point array.
            m_pathGeometry.Figures[0].Segments.Add(seg);
            MakePointsFromGeometry();
        }

        /// <summary>
        /// Determines whether the graphics element is intersecting with the specified rectangle.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <returns>
        /// 	<c>true</c> if the graphics element interects the rectangle; otherwise, <c>false</c>.
        /// </returns>
        public override bool IntersectsWith(Rect rectangle)
        {            
            RectangleGeometry rectGeom = new RectangleGeometry(rectangle);
            PathGeometry intersection = Geometry.Combine(rectGeom, m_pathGeometry, GeometryCombineMode.Intersect, null);

            // A single segment has no area, so a two-point line is tested against the line widened
            // by LineHitTestWidth instead. One segment means m_points[1] exists.
            if (m_pathGeometry.Figures.Count > 0 && m_pathGeometry.Figures[0].Segments != null && m_pathGeometry.Figures[0].Segments.Count == 1)  // hit test for line
            {
                LineGeometry geom = new LineGeometry(m_points[1], m_points[0]);
                PathGeometry newGeom = geom.GetWidenedPathGeometry(new Pen(Brushes.Black, LineHitTestWidth));
                intersection = Geometry.Combine(rectGeom, newGeom, GeometryCombineMode.Intersect, null);
            }
            return !intersection.IsEmpty();
        }
    }
}
