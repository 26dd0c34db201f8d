using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// A line from (X1,Y1) to (X2,Y2) with arrow heads at the ends ArrowEnds names, ArrowLength long; a closed
    /// head is a filled triangle, an open one two strokes. OSDArrow draws its arrow and its outline with it.
    /// </summary>
    internal class ArrowLine : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
        public ArrowEnds ArrowEnds { get; set; } = ArrowEnds.End;
        public double ArrowLength { get; set; } = 12;
        public bool IsArrowClosed { get; set; }

        protected override Geometry DefiningGeometry
        {
            get
            {
                Point p1 = new Point(X1, Y1), p2 = new Point(X2, Y2);
                PathGeometry geo = new PathGeometry();
                PathFigure line = new PathFigure { StartPoint = p1 };
                line.Segments.Add(new LineSegment(p2, true));
                geo.Figures.Add(line);
                if ((ArrowEnds & ArrowEnds.Start) != 0) geo.Figures.Add(Head(p1, p2));
                if ((ArrowEnds & ArrowEnds.End) != 0) geo.Figures.Add(Head(p2, p1));
                return geo;
            }
        }

        // the head at tip, its two sides 30 degrees off the line towards from
        private PathFigure Head(Point tip, Point from)
        {
            Vector v = from - tip;
            if (v.Length > 0) v.Normalize();
            v *= ArrowLength;
            Matrix m = Matrix.Identity;
            m.Rotate(30);
            Point a = tip + v * m;
            m.Rotate(-60);
            Point b = tip + v * m;
            PathFigure f = new PathFigure { StartPoint = a, IsClosed = IsArrowClosed, IsFilled = IsArrowClosed };
            f.Segments.Add(new LineSegment(tip, true));
            f.Segments.Add(new LineSegment(b, true));
            return f;
        }
    }
}
