/*
 * Snapshot of a rectangle shape with an outline and a fill. Besides the bounds and the stroke
 * settings it stores a fill color and a fill style; the constructor keeps its own copy of the
 * style, but CreateGraphics hands that stored instance on to the new rectangle. Scaling resizes
 * the bounds, the line width and the fill style's pattern points.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsRectangle : PropertiesGraphicsBase
    {
        private double m_left;
        private double m_top;
        private double m_right;
        private double m_bottom;
        private double m_lineWidth;
        private Color m_objectColor;
        private DashStyle m_lineStyle;
        private Color m_fillColor;
        /// <summary>
        /// Can be null when the source rectangle had no fill style, since CopyFillStyle passes null
        /// through.
        /// </summary>
        private PropertiesFillBrush m_propertiesFillStyle;

        public PropertiesGraphicsRectangle() : base(0, new Point())
        {

        }

        public PropertiesGraphicsRectangle(GraphicsRectangle rectangle) : base(rectangle.RotationAngle, rectangle.RotationCenter)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle cannot be null");
            }

            // Left/Top/Right/Bottom are taken as stored; nothing here swaps them if Left is
            // greater than Right.
            m_left = rectangle.Left;
            m_top = rectangle.Top;
            m_right = rectangle.Right;
            m_bottom = rectangle.Bottom;
            m_lineWidth = rectangle.LineWidth;
            m_lineStyle = rectangle.LineStyle;
            m_objectColor = rectangle.ObjectColor;
            actualScale = rectangle.ActualScale;
            ID = rectangle.Id;
            selected = rectangle.IsSelected;
            m_fillColor = rectangle.FillColor;
            // This takes a copy of the rectangle's fill style object, so the snapshot and the
            // rectangle do not share one instance.
            m_propertiesFillStyle = CopyFillStyle(rectangle.PropertiesFillStyle);
        }

        public override GraphicsBase CreateGraphics()
        {
            // The stored fill style is passed as is, so the new rectangle and this snapshot share
            // one fill style object; changing one changes the other.
            GraphicsBase rect = new GraphicsRectangle(m_left, m_top, m_right, m_bottom, m_lineWidth, m_objectColor, actualScale,
                m_lineStyle, m_fillColor,m_propertiesFillStyle, RotationAngle, RotationCenter);
            // ID and selection are restored only when an ID was recorded; 0, as after XML loading,
            // keeps the new rectangle's defaults.
            if (ID != 0)
            {
                rect.Id = ID;

                rect.IsSelected = selected;
            }
            return rect;
        }

        protected override void ScaleInternal(double scale)
        {
            // Needs a non-null fill style, or this line throws NullReferenceException; it scales
            // the pattern's four points so the hatch matches the resized shape.
            PropertiesFillStyle.Scale(scale);
            // Doubles scale by plain multiplication, for example a LineWidth of 2 at scale 0.5
            // becomes 1.
            LineWidth = LineWidth * scale;
            Left = Left * scale;
            Right = Right * scale;
            Top = Top * scale;
            Bottom = Bottom * scale;
        }

        public double Left
        {
            get { return m_left; }
            set { m_left = value; }
        }

        public double Top
        {
            get { return m_top; }
            set { m_top = value; }
        }

        public double Right
        {
            get { return m_right; }
            set { m_right = value; }
        }

        public double Bottom
        {
            get { return m_bottom; }
            set { m_bottom = value; }
        }

        public double LineWidth
        {
            get { return m_lineWidth; }
            set { m_lineWidth = value; }
        }

        public Color ObjectColor
        {
            get { return m_objectColor; }
            set { m_objectColor = value; }
        }

        public DashStyle LineStyle
        {
            get { return m_lineStyle; }
            set { m_lineStyle = value; }
        }

        /// <summary>
        /// Serialized with its concrete subtype, which the XmlInclude list on PropertiesFillBrush
        /// makes known to the serializer.
        /// </summary>
        public PropertiesFillBrush PropertiesFillStyle
        {
            get { return m_propertiesFillStyle; }
            set { m_propertiesFillStyle = value; }
        }

        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; }
        }
    }
}
