/*
 * Holds a serializable snapshot of a freehand polygon and rebuilds the shape from it. The
 * constructor copies points, line settings, fill settings, rotation, id and selection from a live
 * GraphicsFreehandPolygon. ScaleInternal resizes the stored values, and CreateGraphics passes them
 * back into a new GraphicsFreehandPolygon. The public properties read and write each stored value
 * directly.
 */
using System.Linq;
using System.Windows;
using Media=System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Extensions;


namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesFreehandPolygon: PropertiesGraphicsBase
    {
        private Point[] points;

        #region Attributes used for creating GraphicsFreehandPolygon

        double lineWidth;
        Media.Color objectColor;
        Media.DashStyle lineStyle;
        PropertiesFillBrush fillBrush;
        Media.Color fillColor;

        #endregion

        /// <summary>
        /// Starts with zero rotation about the origin and leaves points and fill brush null until
        /// they are set through the properties.
        /// </summary>
        public PropertiesFreehandPolygon()
            : base(0, new Point(0, 0))
        {
        }

        public PropertiesFreehandPolygon(GraphicsFreehandPolygon freehandPolygon)
            : base(freehandPolygon.RotationAngle, freehandPolygon.RotationCenter)
        {
            if (freehandPolygon == null)
            {
                throw new System.ArgumentNullException("freehandPolygon cannot be null");
            }
            var allpoints = freehandPolygon.GetPoints();
            // GetPoints returns a copy, so later moves of the polygon do not change this snapshot.
            points = allpoints;
            lineWidth = freehandPolygon.LineWidth;
            lineStyle = freehandPolygon.LineStyle;
            objectColor = freehandPolygon.ObjectColor;
            actualScale = freehandPolygon.ActualScale;
            ID = freehandPolygon.Id;
            selected = freehandPolygon.IsSelected;
            fillBrush = CopyFillStyle(freehandPolygon.PropertiesFillStyle);
            fillColor = freehandPolygon.FillColor;
        }

        /// <summary>
        /// An ID of zero counts as unset: the new shape then keeps the id and selection its own
        /// constructor gave it, and the stored selection flag is ignored as well.
        /// </summary>
        public override GraphicsBase CreateGraphics()
        {
            var graphics = new GraphicsFreehandPolygon(points, lineWidth, objectColor, fillBrush, fillColor, actualScale, lineStyle, RotationAngle, RotationCenter);
            // preserve the ID (only if it is a non-zero)
            if (ID != 0)
            {
                graphics.Id = ID;
                graphics.IsSelected = selected;
            }

            return graphics;
        }

        #region Overrriden Functions

        /// <summary>
        /// Maps each point through the Scale extension into a new array, calls Scale on the fill
        /// brush and multiplies the line width, so a width of 1.5 becomes 3 at scale 2. The
        /// actualScale and rotation values stay as stored.
        /// </summary>
        protected override void ScaleInternal(double scale)
        {
            points = points.Select(x => x.Scale(scale)).ToArray();
            fillBrush.Scale(scale);
            lineWidth *= scale;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets and replaces the stored array itself, not a copy, so changing its elements changes
        /// the polygon that CreateGraphics builds.
        /// </summary>
        public Point[] Points
        {
            get { return points; }
            set { points = value; }
        }

        public double LineWidth
        {
            get
            {
                return lineWidth;
            }
            set
            {
                lineWidth = value;
            }
        }

        public Media.Color ObjectColor
        {
            get
            {
                return this.objectColor;
            }
            set
            {
                this.objectColor = value;
            }
        }

        public Media.DashStyle LineStyle
        {
            get
            {
                return this.lineStyle;
            }
            set
            {
                this.lineStyle = value;
            }
        }

        /// <summary>
        /// Stores the given brush object as is, and CreateGraphics passes that same object to the
        /// new shape.
        /// </summary>
        public PropertiesFillBrush FillBrush
        {
            get
            {
                return fillBrush;
            }
            set
            {
                this.fillBrush = value;
            }
        }



        public Media.Color FillColor
        {
            get
            {
                return fillColor;
            }
            set
            {
                fillColor = value;
            }
        }
        #endregion
    }
}
