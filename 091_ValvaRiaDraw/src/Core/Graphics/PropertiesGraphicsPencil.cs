/*
 * Snapshot of a freehand stroke, kept as an array of points with the line width, color and dash
 * style. It is built from a GraphicsPencil's points and turned back into one by CreateGraphics,
 * with the ID and selection restored only when an ID was recorded. Scaling makes new point values
 * and a new line width, and leaves the color and dash style unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsPencil : PropertiesGraphicsBase
    {
        private Point[] points;
        private double lineWidth;
        private Color objectColor;
        private DashStyle lineStyle;

        public PropertiesGraphicsPencil()
            : base(0, new Point())
        {

        }

        public PropertiesGraphicsPencil(GraphicsPencil pencil)
            : base(pencil.RotationAngle, pencil.RotationCenter)
        {
            if (pencil == null)
            {
                throw new ArgumentNullException("pencil cannot be null");
            }

            // GetPoints provides the stroke's points as an array, which becomes the serialized
            // Points list.
            this.points = pencil.GetPoints();
            this.lineWidth = pencil.LineWidth;
            this.lineStyle = pencil.LineStyle;
            this.objectColor = pencil.ObjectColor;
            actualScale = pencil.ActualScale;
            ID = pencil.Id;
            selected = pencil.IsSelected;
        }

        public override GraphicsBase CreateGraphics()
        {
            // The rebuilt pencil receives this same points array.
            GraphicsBase pencil = new GraphicsPencil(points, lineWidth, objectColor, actualScale, lineStyle, RotationAngle, RotationCenter)
;
            // ID 0 means none was recorded, as after XML loading, so the pencil keeps its
            // defaults.
            if (ID != 0)
            {
                pencil.Id = ID;

                pencil.IsSelected = selected;
            }

            return pencil;
        }

        protected override void ScaleInternal(double scale)
        {
            // Select makes a new array rather than changing the old one in place, so an array
            // shared with a rebuilt pencil is not altered; Points must not be null here.
            points = Points.Select(x => x.Scale(scale)).ToArray();

            LineWidth *= scale;
        }

        public Point[] Points
        {
            get { return points; }
            set { points = value; }
        }

        public double LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        public Color ObjectColor
        {
            get { return objectColor; }
            set { objectColor = value; }
        }

        public DashStyle LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }
    }
}
