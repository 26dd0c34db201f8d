/*
 * Keeps a straight line as two points that are also its two handles, and draws it with a solid or
 * dashed pen plus up to three arrowheads built through ArrowLine. Hit tests widen the line into a
 * band LineHitTestWidth across. Moving shifts both points, dragging a handle moves one end,
 * optionally snapped to 45-degree steps, and scaling stretches the end away from the start.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// Straight line with optional arrowheads at its start and end and an optional direction mark
    /// in its middle. Handle 1 is the start, handle 2 the end.
    /// </summary>
    public class GraphicsLine : GraphicsBase
    {
        /// <summary>
        /// Point is a struct, so DoMove can change X and Y in place on these fields.
        /// </summary>
        protected Point m_lineStart;
        protected Point m_lineEnd;

        public GraphicsLine(Point start, Point end, double lineWidth, Color objectColor, double actualScale, DashStyle lineStyle,
            double rotationAngle, Point rotationCenter, ArrowStyles directionArrowStyle, ArrowStyles startArrowStyle, ArrowStyles endArrowStyle,
            Color startArrowColor, Color endArrowColor, double startArrowLength, double endArrowLength, double startArrowWidth, double endArrowWidth)
            : base(rotationAngle, rotationCenter)
        {
            m_lineStart = start;
            m_lineEnd = end;
            m_graphicsLineWidth = lineWidth;
            m_graphicsObjectColor = objectColor;
            m_graphicsActualScale = actualScale;
            m_graphicsLineStyle = lineStyle;
            m_graphicsDirectionArrowStyle = directionArrowStyle;
            m_graphicsStartArrowStyle = startArrowStyle;
            m_graphicsEndArrowStyle = endArrowStyle;
            m_graphicsStartArrowColor = startArrowColor;
            m_graphicsEndArrowColor = endArrowColor;
            m_graphicsStartArrowLength = startArrowLength;
            m_graphicsEndArrowLength = endArrowLength;
            m_graphicsStartArrowWidth = startArrowWidth;
            m_graphicsEndArrowWidth = endArrowWidth;
        }

        public Point Start
        {
            get { return m_lineStart; }
            set { m_lineStart = value; }
        }

        public Point End
        {
            get { return m_lineEnd; }
            set { m_lineEnd = value; }
        }

        public override int HandleCount
        {
            get { return 2; }
        }

        protected override void DoDraw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException("drawingContext");

            // A null LineStyle draws solid; the arrowheads are drawn after the line so that they
            // lie over it.
            drawingContext.DrawLine(new Pen(new SolidColorBrush(ObjectColor), ActualLineWidth) { DashStyle = LineStyle ?? DashStyles.Solid }, m_lineStart, m_lineEnd);

            // The end arrow points at the end, the start arrow at the start (the line drawn backwards).
            DrawArrow(drawingContext, m_lineStart, m_lineEnd, EndArrowStyle, EndArrowColor, EndArrowLength, EndArrowWidth);
            DrawArrow(drawingContext, m_lineEnd, m_lineStart, StartArrowStyle, StartArrowColor, StartArrowLength, StartArrowWidth);
            // The direction mark grows with the line width and uses the line's color: width 1
            // gives length 12 and width 6, and width 2 gives 16 and 8.
            if (DirectionArrowStyle == ArrowStyles.ShowDirection)
                DrawArrow(drawingContext, m_lineStart, m_lineEnd, ArrowStyles.ShowDirection, ObjectColor, 4 * ActualLineWidth + 8, 2 * ActualLineWidth + 4);

            base.DoDraw(drawingContext);
        }

        private void DrawArrow(DrawingContext drawingContext, Point from, Point to, ArrowStyles style, Color color, double length, double width)
        {
            // None, or a zero or negative size, draws nothing, so an arrow can be switched off
            // either by style or by size.
            if (style == ArrowStyles.None || length <= 0 || width <= 0)
                return;

            ArrowLine arrow = new ArrowLine(from, to) { ArrowLength = length, ArrowWidth = width };
            arrow.SetStyle(style);
            arrow.Draw(drawingContext, color, ActualLineWidth);
        }

        private Geometry LineGeometry
        {
            // Widening turns the line into an area LineHitTestWidth across, half on each side,
            // which FillContains and the intersection test can use; it is rebuilt on each read.
            get { return new LineGeometry(m_lineStart, m_lineEnd).GetWidenedPathGeometry(new Pen(Brushes.Black, LineHitTestWidth)); }
        }

        public override bool Contains(Point point)
        {
            return LineGeometry.FillContains(point);
        }

        public override bool IntersectsWith(Rect rectangle)
        {
            // True when any part of the widened band overlaps the rectangle, not only when an end
            // point lies inside it.
            return !Geometry.Combine(new RectangleGeometry(rectangle), LineGeometry, GeometryCombineMode.Intersect, null).IsEmpty();
        }

        protected override Point DoGetHandle(int handleNumber)
        {
            // Any number other than 1 returns the end.
            return handleNumber == 1 ? m_lineStart : m_lineEnd;
        }

        protected override Cursor DoGetHandleCursor(int handleNumber, double rotationAngle)
        {
            return Cursors.SizeAll;
        }

        /// <summary>With preserveAspectRatio the moved end snaps to horizontal, vertical or 45 degrees from the other end.</summary>
        protected override void DoMoveHandleTo(Point point, int handleNumber, bool preserveAspectRatio)
        {
            // The other end is the anchor that snapping measures from.
            Point fixedPoint = handleNumber == 1 ? m_lineEnd : m_lineStart;
            if (preserveAspectRatio)
                point = SnapToAngle(point, fixedPoint);

            if (handleNumber == 1)
                m_lineStart = point;
            else
                m_lineEnd = point;
        }

        private static Point SnapToAngle(Point moved, Point fixedPoint)
        {
            Vector v = moved - fixedPoint;
            // Compares vertical with horizontal travel: under 0.5 the line goes horizontal, over 2
            // vertical, otherwise diagonal. A zero X travel gives an infinite ratio and so
            // vertical; no travel at all gives NaN, which fails both tests and returns fixedPoint
            // itself.
            double ratio = Math.Abs(v.Y / v.X);
            if (ratio < 0.5)
                return new Point(moved.X, fixedPoint.Y);
            if (ratio > 2)
                return new Point(fixedPoint.X, moved.Y);
            double max = Math.Max(Math.Abs(v.X), Math.Abs(v.Y));
            // The diagonal keeps the longer travel on both axes: moving (30,-20) from the anchor
            // gives a ratio of 0.67 and a result of (30,-30) from the anchor.
            return fixedPoint + new Vector(Math.Sign(v.X) * max, Math.Sign(v.Y) * max);
        }

        protected override void DoMove(double deltaX, double deltaY)
        {
            m_lineStart.X += deltaX;
            m_lineStart.Y += deltaY;
            m_lineEnd.X += deltaX;
            m_lineEnd.Y += deltaY;
        }

        /// <summary>Scales about the start point.</summary>
        protected override void DoScale(double scaleX, double scaleY)
        {
            // The start stays put: scaling by 2 and 1 turns a line from (0,0) to (10,5) into one
            // ending at (20,5).
            m_lineEnd = new Point(m_lineStart.X + (m_lineEnd.X - m_lineStart.X) * scaleX, m_lineStart.Y + (m_lineEnd.Y - m_lineStart.Y) * scaleY);
        }

        public override Rect GetSelectionRectangle()
        {
            // A Rect built from two points is normalized, so a horizontal or vertical line gives a
            // zero-height or zero-width rectangle.
            return new Rect(m_lineStart, m_lineEnd);
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsLine(this);
        }
    }
}
