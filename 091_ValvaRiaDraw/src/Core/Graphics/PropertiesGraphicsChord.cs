/*
 * Holds a serializable snapshot of a GraphicsChord: its two points, line and fill settings, scale,
 * rotation, id and selection, exposed as public read-write properties. The parameterless
 * constructor serves XmlSerializer. CreateGraphics rebuilds a GraphicsChord from these values, and
 * ScaleInternal resizes the stored geometry and line width.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsChord : PropertiesGraphicsBase
    {
        private Point[] points;
        private double lineWidth;
        private Color objectColor;
        private DashStyle lineStyle;
        private FillStyles.PropertiesFillBrush fillBrush;
        private Color fillColor;
        /// <summary>
        /// Deserialization uses this constructor and sets the properties afterwards; rotation
        /// starts at zero about the origin.
        /// </summary>
        public PropertiesGraphicsChord() : base(0, new Point()) { }
        public PropertiesGraphicsChord(GraphicsChord chord) : base(chord.RotationAngle, chord.RotationCenter)
        {
            if (chord is null)
                throw new ArgumentNullException("polygon cannot be null");

            points = chord.GetPoints();
            lineWidth = chord.LineWidth;
            lineStyle = chord.LineStyle;
            objectColor = chord.ObjectColor;
            actualScale = chord.ActualScale;
            ID = chord.Id;
            selected = chord.IsSelected;
            fillBrush = CopyFillStyle(chord.PropertiesFillStyle);
            fillColor = chord.FillColor;
        }
        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase obj = new GraphicsChord(points, lineWidth, objectColor, fillBrush, fillColor, actualScale, lineStyle, RotationAngle, RotationCenter);
            // An ID of 0 counts as unset, and then the id and selection are left off the new
            // chord.
            if (ID != 0)
            {
                obj.Id = ID;
                obj.IsSelected = selected;
            }
            return obj;
        }
        protected override void ScaleInternal(double scale)
        {
            // Points, fill brush and line width all scale by one factor; for example, scale 0.5
            // turns a width of 4 into 2.
            points = points.Select(x => x.Scale(scale)).ToArray();
            fillBrush.Scale(scale);
            lineWidth *= scale;
        }
        /// <summary>
        /// Hands out and accepts the stored array itself.
        /// </summary>
        public Point[] Points { get => points; set => points = value; }
        public double LineWidth { get => lineWidth; set => lineWidth = value; }
        public Color ObjectColor { get => objectColor; set => objectColor = value; }
        public DashStyle LineStyle { get => lineStyle; set => lineStyle = value; }
        public FillStyles.PropertiesFillBrush FillBrush { get => fillBrush; set => fillBrush = value; }
        public Color FillColor { get => fillColor; set => fillColor = value; }
    }
}
