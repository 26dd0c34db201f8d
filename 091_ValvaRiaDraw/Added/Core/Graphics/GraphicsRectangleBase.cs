/*
 * Keeps a shape's bounds as four raw edge values that drags may leave crossed. From them it
 * derives the normalized Rectangle used for hit tests and selection, along with the eight resize
 * handles and their cursors, moves and scaling. A handle drag writes only the edges that handle
 * owns, so left may pass right until Normalize swaps them back.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// Base for shapes bounded by a rectangle. Handles run clockwise from the top-left corner:
    /// 1 top-left, 2 top, 3 top-right, 4 right, 5 bottom-right, 6 bottom, 7 bottom-left, 8 left.
    /// </summary>
    public abstract class GraphicsRectangleBase : GraphicsBase
    {
        /// <summary>
        /// Raw edges as last set; after a handle drag, left may exceed right or top may exceed
        /// bottom until Normalize runs.
        /// </summary>
        protected double m_rectangleLeft;
        protected double m_rectangleTop;
        protected double m_rectangleRight;
        protected double m_rectangleBottom;

        protected GraphicsRectangleBase(double left, double top, double right, double bottom, double rotationAngle, Point rotationCenter)
            : base(rotationAngle, rotationCenter)
        {
            m_rectangleLeft = left;
            m_rectangleTop = top;
            m_rectangleRight = right;
            m_rectangleBottom = bottom;
        }

        public double Left
        {
            get { return m_rectangleLeft; }
            set { m_rectangleLeft = value; }
        }

        public double Top
        {
            get { return m_rectangleTop; }
            set { m_rectangleTop = value; }
        }

        public double Right
        {
            get { return m_rectangleRight; }
            set { m_rectangleRight = value; }
        }

        public double Bottom
        {
            get { return m_rectangleBottom; }
            set { m_rectangleBottom = value; }
        }

        /// <summary>The bounds, normalized so that width and height are never negative.</summary>
        public Rect Rectangle
        {
            get
            {
                // A Rect built from two points takes the smaller coordinates as its corner, so
                // left 100 and right 40 still give X 40 and width 60.
                return new Rect(new Point(m_rectangleLeft, m_rectangleTop), new Point(m_rectangleRight, m_rectangleBottom));
            }
        }

        public override int HandleCount
        {
            get { return 8; }
        }

        protected override Point DoGetHandle(int handleNumber)
        {
            double xCenter = (m_rectangleRight + m_rectangleLeft) / 2;
            double yCenter = (m_rectangleBottom + m_rectangleTop) / 2;
            switch (handleNumber)
            {
                case 1: return new Point(m_rectangleLeft, m_rectangleTop);
                case 2: return new Point(xCenter, m_rectangleTop);
                case 3: return new Point(m_rectangleRight, m_rectangleTop);
                case 4: return new Point(m_rectangleRight, yCenter);
                case 5: return new Point(m_rectangleRight, m_rectangleBottom);
                case 6: return new Point(xCenter, m_rectangleBottom);
                case 7: return new Point(m_rectangleLeft, m_rectangleBottom);
                // Any number outside 1 to 7 returns the left middle point, handle 8.
                default: return new Point(m_rectangleLeft, yCenter);
            }
        }

        protected override Cursor DoGetHandleCursor(int handleNumber, double rotationAngle)
        {
            // The cursor follows the handle's direction on screen, in steps of 45 degrees.
            Cursor[] cursors = { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };
            // The angle is rounded to 45-degree steps, and each step shifts the cursor one place
            // in a cycle of four, since opposite handles share a cursor. With no rotation, handles
            // 1 and 5 give SizeNWSE and handle 2 gives SizeNS; at 45 degrees handle 1 gives
            // SizeNS; at -45 degrees handle 1 gives SizeWE, the added 4 keeping the index
            // positive.
            int step = (int)Math.Round(rotationAngle / 45.0);
            int index = ((handleNumber - 1 + step) % 4 + 4) % 4;
            // Numbers outside 1 to 8 get the plain arrow cursor.
            return handleNumber < 1 || handleNumber > 8 ? Cursors.Arrow : cursors[index];
        }

        /// <summary>
        /// Moves one edge or corner. With preserveAspectRatio a corner keeps the width to height
        /// ratio, the opposite corner staying where it is.
        /// </summary>
        protected override void DoMoveHandleTo(Point point, int handleNumber, bool preserveAspectRatio)
        {
            // Odd handles are the corners; the edge handles ignore preserveAspectRatio.
            if (preserveAspectRatio && handleNumber % 2 == 1)
            {
                double width = m_rectangleRight - m_rectangleLeft;
                double height = m_rectangleBottom - m_rectangleTop;
                // A flat rectangle has no ratio to keep, so the point is used as given.
                if (width != 0 && height != 0)
                {
                    // Picks the opposite corner: handles 1 and 5 pair up, and so do 3 and 7.
                    Point fixedPoint = DoGetHandle((handleNumber + 3) % 8 + 1);
                    // The larger stretch wins: with width 100, height 50, the anchor at (0,0) and
                    // the point at (150,60), the stretches are 1.5 and 1.2, so the corner goes to
                    // (150,75).
                    double scale = Math.Max(Math.Abs(point.X - fixedPoint.X) / Math.Abs(width), Math.Abs(point.Y - fixedPoint.Y) / Math.Abs(height));
                    // The signs come from the pointer, so dragging past the anchor flips the
                    // rectangle rather than stopping at it.
                    point = new Point(fixedPoint.X + Math.Sign(point.X - fixedPoint.X) * Math.Abs(width) * scale,
                                      fixedPoint.Y + Math.Sign(point.Y - fixedPoint.Y) * Math.Abs(height) * scale);
                }
            }

            // Each handle writes only its own edges, and numbers outside 1 to 8 change nothing.
            switch (handleNumber)
            {
                case 1: m_rectangleLeft = point.X; m_rectangleTop = point.Y; break;
                case 2: m_rectangleTop = point.Y; break;
                case 3: m_rectangleRight = point.X; m_rectangleTop = point.Y; break;
                case 4: m_rectangleRight = point.X; break;
                case 5: m_rectangleRight = point.X; m_rectangleBottom = point.Y; break;
                case 6: m_rectangleBottom = point.Y; break;
                case 7: m_rectangleLeft = point.X; m_rectangleBottom = point.Y; break;
                case 8: m_rectangleLeft = point.X; break;
            }
        }

        public override bool Contains(Point point)
        {
            return Rectangle.Contains(point);
        }

        public override bool IntersectsWith(Rect rectangle)
        {
            // Uses the normalized rectangle, so crossed edges still test correctly.
            return Rectangle.IntersectsWith(rectangle);
        }

        protected override void DoMove(double deltaX, double deltaY)
        {
            m_rectangleLeft += deltaX;
            m_rectangleRight += deltaX;
            m_rectangleTop += deltaY;
            m_rectangleBottom += deltaY;
        }

        /// <summary>Scales about the top-left corner.</summary>
        protected override void DoScale(double scaleX, double scaleY)
        {
            // Left and top stay put: a 40 by 20 rectangle at (10,10) scaled by 2 and 0.5 ends at
            // right 90 and bottom 20.
            m_rectangleRight = m_rectangleLeft + (m_rectangleRight - m_rectangleLeft) * scaleX;
            m_rectangleBottom = m_rectangleTop + (m_rectangleBottom - m_rectangleTop) * scaleY;
        }

        public override Rect GetSelectionRectangle()
        {
            return Rectangle;
        }

        /// <summary>After a drag that crossed edges, left and top are the smaller values again.</summary>
        public override void Normalize()
        {
            // Each pair is swapped only when crossed, so an ordered rectangle is left unchanged
            // and a second call does nothing.
            if (m_rectangleLeft > m_rectangleRight)
            {
                double tmp = m_rectangleLeft;
                m_rectangleLeft = m_rectangleRight;
                m_rectangleRight = tmp;
            }

            if (m_rectangleTop > m_rectangleBottom)
            {
                double tmp = m_rectangleTop;
                m_rectangleTop = m_rectangleBottom;
                m_rectangleBottom = tmp;
            }
        }
    }
}
