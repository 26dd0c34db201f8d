/*
 * Defines the chord shape: the curve from Start to End is closed by a straight line between them,
 * with no lines to the centre. PropertiesGraphicsChord handles its serialization.
 */
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    public class GraphicsChord : GraphicsBaseArc
    {
        public GraphicsChord(Point[] points, double lineWidth, Color objectColor, FillStyles.PropertiesFillBrush propertiesFillBrush, Color fillColor, double actualScale, DashStyle dashStyle, double rotationAngle = 0, Point rotationCenter = default(Point)) 
            : base(points,  lineWidth, objectColor, propertiesFillBrush, fillColor, actualScale, dashStyle, rotationAngle, rotationCenter) 
        {
            _type = ArcType.Chord;
        }
        /// <summary>
        /// The default spans (0,0) to (100,100) with a 1-wide black solid line, and the kind is set
        /// again after the chained constructor.
        /// </summary>
        public GraphicsChord() : this(new[] { new Point(0, 0), new Point(100, 100) }, 1, Colors.Black, null, Colors.Black, 0, DashStyles.Solid, 0, new Point()) { _type = ArcType.Chord; }
        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsChord(this);
        }
    }
}
