/*
 * Draws and hit-tests an ellipse inscribed in the rectangle that GraphicsRectangle keeps. It
 * reuses that class's edges, pen, fill and handles, and changes only the shape used for drawing
 * and hit tests and the snapshot type.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>Ellipse inside its bounding rectangle, with an outline and a fill style.</summary>
    public class GraphicsEllipse : GraphicsRectangle
    {
        public GraphicsEllipse(double left, double top, double right, double bottom, double lineWidth, Color objectColor, double actualScale,
            DashStyle lineStyle, Color fillColor, PropertiesFillBrush propertiesFillBrush, double rotationAngle, Point rotationCenter)
            : base(left, top, right, bottom, lineWidth, objectColor, actualScale, lineStyle, fillColor, propertiesFillBrush, rotationAngle, rotationCenter)
        {
        }

        /// <summary>
        /// Built fresh on each read from the normalized Rectangle, so crossed edges still give
        /// positive radii; a 100 by 40 rectangle at (0,0) gives center (50,20) and radii 50 and 20.
        /// </summary>
        private EllipseGeometry EllipseShape
        {
            get
            {
                Rect r = Rectangle;
                return new EllipseGeometry(new Point(r.Left + r.Width / 2, r.Top + r.Height / 2), r.Width / 2, r.Height / 2);
            }
        }

        protected override void DoDraw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException("drawingContext");

            // GraphicsRectangle.DoDraw is not called, since it would draw the rectangle too; the
            // tracker is drawn here instead, only while selected.
            drawingContext.DrawGeometry(PropertiesFillStyle.GetBrush(FillColor), OutlinePen, EllipseShape);
            if (IsSelected)
                DrawTracker(drawingContext);
        }

        public override bool Contains(Point point)
        {
            EllipseGeometry geometry = EllipseShape;
            // A point hits when it lies inside the ellipse geometry, whatever the brush, or within
            // half of LineHitTestWidth of its outline.
            return geometry.FillContains(point) || geometry.StrokeContains(new Pen(Brushes.Black, LineHitTestWidth), point);
        }

        public override bool IntersectsWith(Rect rectangle)
        {
            // Tests against the curve itself, so a rectangle that reaches only a corner of the
            // bounding box outside the ellipse does not count.
            return !Geometry.Combine(new RectangleGeometry(rectangle), EllipseShape, GeometryCombineMode.Intersect, null).IsEmpty();
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsEllipse(this);
        }
    }
}
