/*
 * An open line through a point array, given an empty fill brush and a transparent fill color so
 * that only its stroke shows, and hit only on that stroke.
 */
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>Open line through its points, not filled.</summary>
    public class GraphicsPolyline : GraphicsPoly
    {
        public GraphicsPolyline(Point[] points, double lineWidth, Color objectColor, double actualScale, DashStyle dashStyle, double rotationAngle, Point rotationCenter)
            : base(points, lineWidth, objectColor, new PropertiesFillBrushEmpty(), Colors.Transparent, actualScale, dashStyle, rotationAngle, rotationCenter)
        {
        }

        /// <summary>
        /// Shorthand with no rotation and the rotation center at (0,0).
        /// </summary>
        public GraphicsPolyline(Point[] points, double lineWidth, Color objectColor, double actualScale, DashStyle dashStyle)
            : this(points, lineWidth, objectColor, actualScale, dashStyle, 0, new Point())
        {
        }

        /// <summary>An open line is hit on its stroke only, not inside the area it encloses.</summary>
        public override bool Contains(Point point)
        {
            // The hit band is LineHitTestWidth across, half on each side of the path through the
            // points.
            return m_pathGeometry.StrokeContains(new Pen(Brushes.Black, LineHitTestWidth), point);
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsPolyline(this);
        }
    }
}
