/*
 * Holds a serializable snapshot of a GraphicsArc: its two points, line and fill settings, scale,
 * rotation, id and selection, exposed as public read-write properties. The parameterless
 * constructor serves XmlSerializer. CreateGraphics turns the snapshot back into a GraphicsArc, and
 * ScaleInternal resizes the stored geometry and line.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsArc : PropertiesGraphicsBase
    {
        private Point[] points;
        private double lineWidth;
        private Color objectColor;
        private DashStyle lineStyle;
        private FillStyles.PropertiesFillBrush fillBrush;
        private Color fillColor;
        /// <summary>
        /// Deserialization uses this constructor and fills the properties afterwards; rotation
        /// starts at zero about the origin.
        /// </summary>
        public PropertiesGraphicsArc() : base(0, new Point()) { }
        public PropertiesGraphicsArc(GraphicsArc arc) : base(arc.RotationAngle, arc.RotationCenter)
        {
            if (arc is null)
                throw new ArgumentNullException("polygon cannot be null");

            points = arc.GetPoints();
            lineWidth = arc.LineWidth;
            lineStyle = arc.LineStyle;
            objectColor = arc.ObjectColor;
            actualScale = arc.ActualScale;
            ID = arc.Id;
            selected = arc.IsSelected;
            fillBrush = CopyFillStyle(arc.PropertiesFillStyle);
            fillColor = arc.FillColor;
        }
        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase obj = new GraphicsArc(points, lineWidth, objectColor, fillBrush, fillColor, actualScale, lineStyle, RotationAngle, RotationCenter);
            // An ID of 0 counts as unset, so neither the id nor the selection is copied onto the
            // new shape.
            if (ID != 0)
            {
                obj.Id = ID;
                obj.IsSelected = selected;
            }
            return obj;
        }
        protected override void ScaleInternal(double scale)
        {
            // Points, fill brush and line width scale by the same factor; for example, scale 2
            // turns a width of 1 into 2.
            points = points.Select(x => x.Scale(scale)).ToArray();
            fillBrush.Scale(scale);
            lineWidth *= scale;
        }
        /// <summary>
        /// Returns and accepts the stored array itself.
        /// </summary>
        public Point[] Points { get => points; set => points = value; }
        public double LineWidth { get => lineWidth; set => lineWidth = value; }
        public Color ObjectColor { get => objectColor; set => objectColor = value; }
        public DashStyle LineStyle { get => lineStyle; set => lineStyle = value; }
        public FillStyles.PropertiesFillBrush FillBrush { get => fillBrush; set => fillBrush = value; }
        public Color FillColor { get => fillColor; set => fillColor = value; }
    }
}
