/*
 * Defines the plain arc shape. It reuses the shared quarter-ellipse geometry and only fixes the
 * kind to Arc, so the wedge is filled but its two radius lines are not stroked.
 * PropertiesGraphicsArc handles its serialization.
 */
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    public class GraphicsArc : GraphicsBaseArc
    {
        public GraphicsArc(Point[] points, double lineWidth, Color objectColor, FillStyles.PropertiesFillBrush propertiesFillBrush, Color fillColor, double actualScale, DashStyle dashStyle, double rotationAngle = 0, Point rotationCenter = default(Point)) 
            : base(points,  lineWidth, objectColor, propertiesFillBrush, fillColor, actualScale, dashStyle, rotationAngle, rotationCenter) 
        {
            _type = ArcType.Arc;
        }
        /// <summary>
        /// The default shape spans (0,0) to (100,100) with a 1-wide black solid line and zero
        /// scale, and the kind is set again after the chained constructor.
        /// </summary>
        public GraphicsArc() : this(new[] { new Point(0, 0), new Point(100, 100) }, 1, Colors.Black, null, Colors.Black, 0, DashStyles.Solid, 0, new Point()) { _type = ArcType.Arc; }
        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsArc(this);
        }
    }
}
