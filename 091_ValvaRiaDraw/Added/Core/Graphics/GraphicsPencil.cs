/*
 * A freehand stroke that draws and hit-tests exactly as a polyline. Only its snapshot type
 * differs, so it is stored and rebuilt as a pencil stroke rather than as a plain polyline.
 */
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>Freehand stroke: an open line through the points the mouse passed.</summary>
    public class GraphicsPencil : GraphicsPolyline
    {
        public GraphicsPencil(Point[] points, double lineWidth, Color objectColor, double actualScale, DashStyle dashStyle, double rotationAngle, Point rotationCenter)
            : base(points, lineWidth, objectColor, actualScale, dashStyle, rotationAngle, rotationCenter)
        {
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsPencil(this);
        }
    }
}
