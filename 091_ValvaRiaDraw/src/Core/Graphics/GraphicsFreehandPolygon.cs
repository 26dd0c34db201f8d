/*
 * A polygon that keeps all the drawing, scaling and hit-testing of GraphicsPolygon unchanged. It
 * differs only in how it serializes: it goes through PropertiesFreehandPolygon, whose
 * CreateGraphics builds a GraphicsFreehandPolygon again, so the freehand kind is kept across a
 * save and load.
 */
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;


namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// A graphics freehand polygon.
    /// </summary>
    public class GraphicsFreehandPolygon : GraphicsPolygon
    {        
        #region Constructors

        public GraphicsFreehandPolygon(Point[] points, double lineWidth, Color objectColor, PropertiesFillBrush propertiesFillBrush, Color fillColor, double actualScale, DashStyle dashStyle, double rotationAngle = 0, Point rotationCenter = default(Point))
            :base(points, lineWidth, objectColor, propertiesFillBrush, fillColor, actualScale, dashStyle, rotationAngle, rotationCenter)
        {
        }

        /// <summary>
        /// The default shape is a two-point diagonal from (0,0) to (100,100), drawn with a solid
        /// black line of width 1 at scale 1, with no fill brush.
        /// </summary>
        public GraphicsFreehandPolygon()
            : this(new Point[2] { new Point(0, 0), new Point(100, 100) }, 
            1, Colors.Black, null, Colors.Black, 1, DashStyles.Solid ,0, new Point(0, 0))
        {
        }

       
        #endregion

        #region Overriden Functions

        /// <summary>
        /// Captures a snapshot of this shape's points and settings, which PropertiesFreehandPolygon
        /// can later turn back into an equal shape.
        /// </summary>
        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesFreehandPolygon(this);
        }

        #endregion
    }
}
