/*
 * Holds a serializable snapshot of a GraphicsSector: its two points, line and fill settings,
 * scale, rotation, id and selection, exposed as public read-write properties. The parameterless
 * constructor serves XmlSerializer. CreateGraphics rebuilds a GraphicsSector from these values,
 * and ScaleInternal resizes the stored geometry and line width together.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsSector : PropertiesGraphicsBase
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
        public PropertiesGraphicsSector() : base(0, new Point()) { }
        public PropertiesGraphicsSector(GraphicsSector sector) : base(sector.RotationAngle, sector.RotationCenter)
        {
            if (sector is null)
                throw new ArgumentNullException("polygon cannot be null");

            points = sector.GetPoints();
            lineWidth = sector.LineWidth;
            lineStyle = sector.LineStyle;
            objectColor = sector.ObjectColor;
            actualScale = sector.ActualScale;
            ID = sector.Id;
            selected = sector.IsSelected;
            fillBrush = CopyFillStyle(sector.PropertiesFillStyle);
            fillColor = sector.FillColor;
        }
        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase obj = new GraphicsSector(points, lineWidth, objectColor, fillBrush, fillColor, actualScale, lineStyle, RotationAngle, RotationCenter);
            // An ID of 0 counts as unset, so the new sector gets neither the stored id nor the
            // stored selection.
            if (ID != 0)
            {
                obj.Id = ID;
                obj.IsSelected = selected;
            }
            return obj;
        }
        protected override void ScaleInternal(double scale)
        {
            // Points, fill brush and line width scale by the same factor; for example, scale 3
            // turns a width of 1 into 3.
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
