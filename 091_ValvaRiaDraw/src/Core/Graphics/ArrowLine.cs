using System;
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// A graphical representation of an arrow.
    /// </summary>
    public class ArrowLine : ArrowLineBase
    {
        #region Constructors

        /// <summary>
        /// Constructs a straight arrow line.
        /// </summary>
        /// <param name="lineStart">The start point of the line.</param>
        /// <param name="lineEnd">The end point of the line.</param>
        public ArrowLine(Point lineStart, Point lineEnd)
        {
            LineStart = lineStart;
            LineEnd = lineEnd;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the arrow's style.
        /// </summary>
        /// <param name="arrowStyle">The new style.</param>
        public void SetStyle(ArrowStyles arrowStyle)
        {
            ArrowStyle = arrowStyle;
            switch (ArrowStyle)
            {
                // BaseLine draws a bar across the line end instead of a head: with 180 degrees the
                // two sides are turned +90 and -90 from the line.
                case ArrowStyles.BaseLine:
                    ArrowAngle = 180;
                    IsArrowClosed = false;
                    break;
                case ArrowStyles.OpenArrow:
                    ArrowAngle = 45;
                    IsArrowClosed = false;
                    break;
                case ArrowStyles.FilledArrow:
                    ArrowAngle = 45;
                    IsArrowClosed = true;
                    break;
                // ShowDirection uses the same angle and closure as FilledArrow; only the placement
                // at the midpoint in CalculateArrow differs.
                case ArrowStyles.ShowDirection:
                    ArrowAngle = 45;
                    IsArrowClosed = true;
                    break;
            }
        }

        /// <summary>
        /// Draws the object.
        /// </summary>
        /// <param name="drawingContext">Drawing device context.</param>
        public override void Draw(DrawingContext drawingContext, System.Windows.Media.Color color, double lineWidth)
        {
            SolidColorBrush brush = null;
            Pen pen;
            
            // Open styles pass a null brush, so only the outline is stroked.
            if (IsArrowClosed)
            {
                brush = new SolidColorBrush(color);
            }

            // create pen
            pen = new Pen(new SolidColorBrush(color), lineWidth);

            // draw arrow
            drawingContext.DrawGeometry(
                brush,
                pen,
                DefiningGeometry);
        }

        #endregion

        #region Overriden Functions

        /// <summary>
        /// Gets the object's defining geometry.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            // The figure is rebuilt from LineStart and LineEnd on every read, so changed end
            // points are reflected.
            get
            {
                // clean up
                m_pathgeo.Figures.Clear();

                // set start point
                m_pathfigLine.StartPoint = LineStart;

                // set end point
                // there is only 1 segment
                m_polysegLine.Points.Clear();
                m_polysegLine.Points.Add(LineEnd);

                // call base
                return base.DefiningGeometry;
            }
        }

        /// <summary>
        /// Calculates the Arrow's geometry
        /// </summary>
        /// <param name="pathfig">Arrow geometry</param>
        /// <param name="pt1">First Point of the Model</param>
        /// <param name="pt2">Last Point of the Model</param>
        /// <returns></returns>
        protected override PathFigure CalculateArrow(
            PathFigure pathfig,
            Point pt1,
            Point pt2)
        {
            Matrix m = new Matrix();

            if (ArrowStyle == ArrowStyles.BaseLine)
            {
                // The bar reaches ArrowWidth to each side of the line end, 2 * ArrowWidth across.
                ArrowAngle = 180;
                ArrowLength = ArrowWidth;
            }
            else
            {
                // get the ArrowAngle (steepness of arrow)
                ArrowAngle = Math.Atan(ArrowWidth / ArrowLength) * 180.0 / Math.PI;
            }

            // calculate the normalized vector
            Vector direction = pt1 - pt2;
            direction.Normalize();
            direction *= ArrowLength;

            // The figure must already hold a PolyLineSegment as its first segment; its points are
            // replaced on each call.
            PolyLineSegment pl = pathfig.Segments[0] as PolyLineSegment;
            pl.Points.Clear();

            // establish the start point of the arrow
            m.Rotate(ArrowAngle / 2);
            // The matrix now turns by half the angle; rotating it by -ArrowAngle below gives the
            // mirror side at -ArrowAngle/2.
            if (ArrowStyle == ArrowStyles.ShowDirection)
            {
                // The tip sits at the midpoint, pointing toward pt2, and this head is closed
                // whatever IsArrowClosed says.
                Point middle = new Point(
                    ((pt1.X + pt2.X) / 2),
                    ((pt1.Y + pt2.Y) / 2));

                // calculate the arrow-head
                pathfig.StartPoint = middle + direction * m;
                pl.Points.Add(middle);

                // calculate the other side of the arrow head
                m.Rotate(-ArrowAngle);
                pl.Points.Add(middle + direction * m);

                // close it up
                pathfig.IsClosed = true;
            }
            else
            {
                // calculate the arrow-head
                pathfig.StartPoint = pt2 + direction * m;
                pl.Points.Add(pt2);

                // calculate the other side of the arrow head
                m.Rotate(-ArrowAngle);
                pl.Points.Add(pt2 + direction * m);

                // should the arrow be closed ?
                pathfig.IsClosed = this.IsArrowClosed;
            }

            return pathfig;
        }

        #endregion
    }
}
