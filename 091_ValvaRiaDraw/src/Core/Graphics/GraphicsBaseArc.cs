/*
 * Builds a quarter-ellipse shape from two points and shares it among the arc, sector and chord
 * kinds. Start and End live in m_points. CreateArc derives a fresh PathGeometry from them for
 * every draw, hit test and intersection test. The kind stored in _type only decides where the
 * figure begins and which straight edges are stroked. Handle 1 drags Start and handle 2 drags End.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    public abstract class GraphicsBaseArc : GraphicsPolygon
    {
        public GraphicsBaseArc(Point[] points, double lineWidth, Color objectColor, FillStyles.PropertiesFillBrush propertiesFillBrush, Color fillColor, double actualScale, DashStyle dashStyle, double rotationAngle, Point rotationCenter) 
            : base(points, lineWidth, objectColor, propertiesFillBrush, fillColor, actualScale, dashStyle, rotationAngle, rotationCenter)
        {
            // Stores the caller's array itself, so the Start and End setters write into that
            // array; it must hold at least two points.
            m_points = points;
        }
        public Point Start
        {
            get => m_points[0];
            set => m_points[0] = value;
        }
        public Point End
        {
            get => m_points[1];
            set => m_points[1] = value;
        }

        public override int HandleCount => 2;

        protected override Cursor DoGetHandleCursor(int handleNumber, double rotationAngle)
        {
            return Cursors.SizeNWSE;
        }

        protected override void DoMoveHandleTo(Point point, int handleNumber, bool preserveAspectRatio)
        {
            if (handleNumber == 1)
                this.Start = point;
            else
                this.End = point;
        }

        protected enum ArcType
        {
            Arc,
            Sector,
            Chord
        }
        protected ArcType _type;
        protected PathGeometry CreateArc()
        {
            // The ellipse centre is the corner (Start.X, End.Y), not Start: the curve begins at
            // Start at 0 degrees and ends at End at 90 degrees. For Start (0,0) and End (100,100),
            // the 45 degree point is about (70.7, 29.3).
            Point center = Start;
            Point outerPoint = End;
            // center and outer point of the ellipse
            double width = (outerPoint.X - center.X);
            double height = (outerPoint.Y - center.Y);
            double initialX = center.X;
            double initialY = outerPoint.Y;
            PathFigure arc = new PathFigure();

            int count = 30;
            // 90 / count is integer division: with count 30 it gives 3, so each step is 3 degrees
            // and the 31 points run from 0 to 90 degrees.
            double intervals = (90 / count) * Math.PI / 180;
            bool bFirstCalculated = false;

            if (_type != ArcType.Chord)
            {

                // For Arc and Sector the figure starts at the centre corner, and this first
                // segment has zero length.
                arc.StartPoint = new Point(initialX, initialY);
                bFirstCalculated = true;
                PathSegment seg = new LineSegment(arc.StartPoint, _type == ArcType.Sector); 
                arc.Segments.Add(seg);
            }

            for (int i = 0; i <= count; i++)
            {
                double angle = i * intervals;
                double x = initialX + Math.Sin(angle) * width;
                double y = initialY - Math.Cos(angle) * height;
                Point point = new Point((float)x, (float)y);

                // The segment into the first curve point is a radius line, stroked for Sector and
                // unstroked for Arc; for Chord it is a zero-length start.
                PathSegment segment = new LineSegment(point, _type != ArcType.Arc || i != 0);
                arc.Segments.Add(segment);
                if (!bFirstCalculated)
                {
                    arc.StartPoint = point;
                    bFirstCalculated = true;
                }
            }
            // Last point is center point again so the arc will be closed.
            if (_type != ArcType.Chord)
            {
                // Returning to the centre closes the wedge. Chord skips this, so IsClosed joins
                // End straight back to Start as the chord.
                PathSegment segment = new LineSegment(arc.StartPoint, _type == ArcType.Sector);
                arc.Segments.Add(segment);
            }

            PathGeometry arcGeometry = new PathGeometry();
            arcGeometry.Figures.Add(arc);
            arc.IsFilled = true;
            // Every kind is filled and closed, so Arc still fills the wedge out to the centre.
            arc.IsClosed = true;
            return arcGeometry;
        }
        protected override void DoDraw(DrawingContext drawingContext)
        {
            // Clears the inherited polygon geometry first, then draws the arc, then delegates to
            // the base draw.
            m_pathGeometry.Clear();
            PathGeometry arc = CreateArc(); //  perimeter
            Brush brush = PropertiesFillStyle.GetBrush(FillColor);
            Pen pen = new Pen(new SolidColorBrush(ObjectColor), ActualLineWidth) { DashStyle = LineStyle };
            drawingContext.DrawGeometry(brush, pen, arc); //brush inner , pen peimeter color
            base.DoDraw(drawingContext);
        }
        public override bool Contains(Point point)
        {
            PathGeometry arc = CreateArc(); //  perimeter
            // A selected shape is hit only inside its fill; an unselected one also counts points
            // on its stroke at ActualLineWidth.
            if (IsSelected)
                return arc.FillContains(point);
            else
                return arc.FillContains(point) || arc.StrokeContains(new Pen(Brushes.Black, ActualLineWidth), point);
        }
        public override bool IntersectsWith(Rect rectangle)
        {
            RectangleGeometry rectangleGeometry = new RectangleGeometry(rectangle);
            PathGeometry arc = CreateArc(); //  perimeter
            // Any overlap between the rectangle and the filled region counts, including the wedge
            // interior.
            Geometry combined = Geometry.Combine(rectangleGeometry, arc, GeometryCombineMode.Intersect, null);

            return !combined.IsEmpty();
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return null;
        }
        protected override void DoScale(double scaleX, double scaleY)
        {
            Point start = m_pathGeometry.Figures[0].StartPoint;
            // With HandleCount 2 the loop runs once, for i = 2, moving the first line segment
            // relative to the figure start before points are rebuilt.
            for (int i = 2; i <= HandleCount; i++)
            {
                Vector vector = ((LineSegment)m_pathGeometry.Figures[0].Segments[i - 2]).Point - start;
                Point newRelativePosition = new Point(start.X + vector.X * scaleX, start.Y + vector.Y * scaleY);
                ((LineSegment)m_pathGeometry.Figures[0].Segments[i - 2]).Point = newRelativePosition;
            }
            MakePointsFromGeometry();
        }
    }
}
