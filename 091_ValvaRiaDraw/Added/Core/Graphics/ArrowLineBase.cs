using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// A line with one arrowhead, kept as one path: the line figure, then the head figure that
    /// CalculateArrow builds from the line's last two points.
    /// </summary>
    public abstract class ArrowLineBase
    {
        protected readonly PathGeometry m_pathgeo = new PathGeometry();
        protected readonly PathFigure m_pathfigLine = new PathFigure();
        protected readonly PolyLineSegment m_polysegLine = new PolyLineSegment();
        private readonly PathFigure m_pathfigHead = new PathFigure();

        protected ArrowLineBase()
        {
            m_pathfigLine.Segments.Add(m_polysegLine);
            m_pathfigHead.Segments.Add(new PolyLineSegment());
        }

        public Point LineStart { get; set; }
        public Point LineEnd { get; set; }
        public ArrowStyles ArrowStyle { get; set; }
        public double ArrowAngle { get; set; } = 45;
        public double ArrowLength { get; set; } = 12;
        public double ArrowWidth { get; set; } = 6;
        public bool IsArrowClosed { get; set; }

        public abstract void Draw(DrawingContext drawingContext, Color color, double lineWidth);

        protected abstract PathFigure CalculateArrow(PathFigure pathfig, Point pt1, Point pt2);

        /// <summary>The line and, unless the style is None or the line has no length, its head.</summary>
        protected virtual Geometry DefiningGeometry
        {
            get
            {
                m_pathgeo.Figures.Add(m_pathfigLine);
                int count = m_polysegLine.Points.Count;
                if (count > 0 && ArrowStyle != ArrowStyles.None && ArrowLength > 0)
                {
                    Point pt1 = count == 1 ? m_pathfigLine.StartPoint : m_polysegLine.Points[count - 2];
                    Point pt2 = m_polysegLine.Points[count - 1];
                    if (pt1 != pt2)
                        m_pathgeo.Figures.Add(CalculateArrow(m_pathfigHead, pt1, pt2));
                }
                return m_pathgeo;
            }
        }
    }
}
