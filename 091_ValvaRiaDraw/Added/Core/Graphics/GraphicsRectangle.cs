/*
 * Adds an outline and a fill to the rectangle base. The pen comes from the color, width and dash
 * style, and the brush from the fill style and fill color. Both are drawn over the normalized
 * rectangle before the base drawing, and hit tests cover the rectangle grown by half the hit
 * width.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>Rectangle with an outline and a fill style.</summary>
    public class GraphicsRectangle : GraphicsRectangleBase
    {
        public GraphicsRectangle(double left, double top, double right, double bottom, double lineWidth, Color objectColor, double actualScale,
            DashStyle lineStyle, Color fillColor, PropertiesFillBrush propertiesFillBrush, double rotationAngle, Point rotationCenter)
            : base(left, top, right, bottom, rotationAngle, rotationCenter)
        {
            m_graphicsLineWidth = lineWidth;
            m_graphicsObjectColor = objectColor;
            m_graphicsActualScale = actualScale;
            m_graphicsLineStyle = lineStyle;
            m_fillColor = fillColor;
            // A null fill style is replaced by the empty style, so a null argument is never
            // stored.
            m_propertiesFillBrush = propertiesFillBrush ?? new PropertiesFillBrushEmpty();
        }

        protected Pen OutlinePen
        {
            // A new pen is built on each read; a null LineStyle gives a solid outline.
            get { return new Pen(new SolidColorBrush(ObjectColor), ActualLineWidth) { DashStyle = LineStyle ?? DashStyles.Solid }; }
        }

        protected override void DoDraw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException("drawingContext");

            drawingContext.DrawRectangle(PropertiesFillStyle.GetBrush(FillColor), OutlinePen, Rectangle);
            base.DoDraw(drawingContext);
        }

        /// <summary>Hits the inside and a band around the outline.</summary>
        public override bool Contains(Point point)
        {
            Rect outer = Rectangle;
            // With a LineHitTestWidth of 6 the area grows by 3 on every side, so a click just
            // outside the outline still hits.
            outer.Inflate(LineHitTestWidth / 2, LineHitTestWidth / 2);
            return outer.Contains(point);
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsRectangle(this);
        }
    }
}
