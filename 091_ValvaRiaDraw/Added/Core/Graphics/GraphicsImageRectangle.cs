/*
 * Draws an image stretched to fill its normalized rectangle, then does the base drawing; the
 * rectangle base supplies the handles, moves and hit tests.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>An image stretched over its rectangle.</summary>
    public class GraphicsImageRectangle : GraphicsRectangleBase
    {
        public GraphicsImageRectangle(double left, double top, double right, double bottom, double actualScale, ImageSource image, double rotationAngle, Point rotationCenter)
            : base(left, top, right, bottom, rotationAngle, rotationCenter)
        {
            m_graphicsActualScale = actualScale;
            m_graphicsLineWidth = 1;
            // Image has a private setter and is assigned only here, so it stays fixed for the
            // object's life; null is accepted.
            Image = image;
        }

        public ImageSource Image { get; private set; }

        protected override void DoDraw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException("drawingContext");

            // With no image, only the base drawing happens.
            if (Image != null)
                drawingContext.DrawImage(Image, Rectangle);
            base.DoDraw(drawingContext);
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsImageRectangle(this);
        }
    }
}
