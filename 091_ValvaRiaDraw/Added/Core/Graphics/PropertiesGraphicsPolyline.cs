/*
 * Holds a polyline's points, line width, dash style, color, scale, rotation, id and selection
 * state as plain properties, so the shape can be stored and rebuilt later. The constructor copies
 * these values from a live GraphicsPolyline. CreateGraphics builds a new polyline from them.
 * ScaleInternal multiplies the geometry by a factor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>Snapshot of an open line, stored as its list of points.</summary>
    public class PropertiesGraphicsPolyline : PropertiesGraphicsBase
    {
        /// <summary>
        /// Leaves every value at its default, with no rotation and the rotation center at the
        /// origin; the properties are filled in through their setters afterwards.
        /// </summary>
        public PropertiesGraphicsPolyline() : base(0, new Point())
        {
        }

        public PropertiesGraphicsPolyline(GraphicsPolyline polyline) : base(polyline.RotationAngle, polyline.RotationCenter)
        {
            if (polyline == null)
                throw new ArgumentNullException("polyline cannot be null");

            // GetPoints supplies the array that this snapshot keeps as its Points.
            Points = polyline.GetPoints();
            LineWidth = polyline.LineWidth;
            LineStyle = polyline.LineStyle;
            ObjectColor = polyline.ObjectColor;
            actualScale = polyline.ActualScale;
            ID = polyline.Id;
            selected = polyline.IsSelected;
        }

        public Point[] Points { get; set; }
        public double LineWidth { get; set; }
        public Color ObjectColor { get; set; }
        public DashStyle LineStyle { get; set; }

        public override GraphicsBase CreateGraphics()
        {
            var graphics = new GraphicsPolyline(Points, LineWidth, ObjectColor, actualScale, LineStyle, RotationAngle, RotationCenter);
            // An ID of 0 means no id was recorded, so the new polyline keeps the id its
            // constructor gave it and its default selection state.
            if (ID != 0)
            {
                graphics.Id = ID;
                graphics.IsSelected = selected;
            }
            return graphics;
        }

        protected override void ScaleInternal(double scale)
        {
            // Each point goes through the Scale extension and a new array replaces the old one, so
            // the width of the stroke grows or shrinks with the geometry.
            Points = Points.Select(x => x.Scale(scale)).ToArray();
            LineWidth *= scale;
        }
    }
}
