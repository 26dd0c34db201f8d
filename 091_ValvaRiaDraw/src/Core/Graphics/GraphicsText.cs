/*
 * Draws a block of text inside a possibly rotated rectangle, with an optional patterned or solid
 * fill behind it. Each setter of text or font data stores the value and calls RefreshDrawing,
 * which leads to DoDraw; DoDraw rebuilds the FormattedText from the current fields on every draw,
 * so no formatted text is ever stale. CreateFormattedText also repairs a missing font family, null
 * text or a non-positive size in place before building the typeface. CreateSerializedObject hands
 * the object to PropertiesGraphicsText for saving.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.Core.Graphics
{
    public class GraphicsText : GraphicsRectangleBase
    {
        private string text;

        /// <summary>
        /// The rectangle bounds and rotation go to the base class; the outline width is always set
        /// to 2 here, whatever the caller wants.
        /// </summary>
        public GraphicsText(string text, double left, double top, double right, double bottom, Color objectColor, double textFontSize,
            string textFontFamilyName, FontStyle textFontStyle, FontWeight textFontWeight, FontStretch textFontStretch, double actualScale,
            Color fillColor, PropertiesFillBrush propertiesFillBrush,
            double rotationAngle, Point rotationCenter)
            : base(left, top, right, bottom, rotationAngle, rotationCenter)
        {
            this.text = text;
            m_graphicsObjectColor = objectColor;
            this.textFontSize = textFontSize;
            this.textFontFamilyName = textFontFamilyName;
            this.textFontStyle = textFontStyle;
            this.textFontWeight = textFontWeight;
            this.textFontStretch = textFontStretch;
            this.m_graphicsActualScale = actualScale;
            m_propertiesFillBrush = propertiesFillBrush;
            m_fillColor = fillColor;
            m_graphicsLineWidth = 2;
        }


        /// <summary>
        /// Default state for a new or deserialized text object: placeholder text and default font
        /// from settings, black 12-size text, transparent color and an empty fill style, so nothing
        /// is painted behind the text.
        /// </summary>
        public GraphicsText()
            : this(
            Properties.Settings.Default.UnknownText, 0, 0, 0, 0,
            Colors.Black, 12, Properties.Settings.Default.DefaultFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal, 1.0,
            Colors.Transparent, new PropertiesFillBrushEmpty(), 0, new Point())
        {
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                RefreshDrawing();
            }
        }

        string textFontFamilyName;
        FontStyle textFontStyle;
        FontWeight textFontWeight;
        FontStretch textFontStretch;
        double textFontSize;
        FormattedText formattedText;

        public string TextFontFamilyName
        {
            get { return textFontFamilyName; }
            set
            {
                textFontFamilyName = value;
                RefreshDrawing();
            }
        }

        public FontStyle TextFontStyle
        {
            get { return textFontStyle; }
            set
            {
                textFontStyle = value;
                RefreshDrawing();
            }
        }

        public FontWeight TextFontWeight
        {
            get { return textFontWeight; }
            set
            {
                textFontWeight = value;
                RefreshDrawing();
            }
        }

        public FontStretch TextFontStretch
        {
            get { return textFontStretch; }
            set
            {
                textFontStretch = value;
                RefreshDrawing();
            }
        }

        public double TextFontSize
        {
            get { return textFontSize; }
            set
            {
                textFontSize = value;
                RefreshDrawing();
            }
        }

        /// <summary>
        /// Order matters: fill first so the text lands on top, then clip so text that wraps past
        /// the bottom is cut off at the rectangle, then Pop before base.DoDraw so the base drawing
        /// is not clipped.
        /// </summary>
        protected override void DoDraw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
            {
                throw new ArgumentNullException("drawingContext");
            }

            CreateFormattedText();
            Rect rectangle = Rectangle;
            // A null fill style or the empty style yields a null brush, and with a null pen
            // DrawRectangle then draws nothing.
            drawingContext.DrawRectangle(PropertiesFillStyle?.GetBrush(FillColor), null, rectangle);
            drawingContext.PushClip(new RectangleGeometry(rectangle));

            drawingContext.DrawText(formattedText, new Point(rectangle.Left, rectangle.Top));
            // Pop ends the clip pushed above; every PushClip needs exactly one Pop.
            drawingContext.Pop();

            base.DoDraw(drawingContext);
        }

        public void UpdateRectangle()
        {
            RefreshDrawing();            
        }

        /// <summary>
        /// Writes its defaults back into the fields, so after a draw, for example, TextFontSize
        /// reads 12 instead of 0 or a negative value.
        /// </summary>
        private void CreateFormattedText()
        {
            if (string.IsNullOrEmpty(textFontFamilyName))
            {
                textFontFamilyName = Properties.Settings.Default.DefaultFontFamily;
            }

            if (text == null)
            {
                text = "";
            }

            if (textFontSize <= 0)
            {
                textFontSize = 12;
            }
            var typeface = new Typeface(
                                new FontFamily(textFontFamilyName),
                                textFontStyle,
                                textFontWeight,
                                textFontStretch);

            formattedText = new FormattedText(
               text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, typeface, textFontSize,
                new SolidColorBrush(m_graphicsObjectColor));
            // Lines wrap at the rectangle width; text taller than the rectangle is left to the
            // clip in DoDraw.
            formattedText.MaxTextWidth = Rectangle.Width;
        }

        /// <summary>
        /// Hit test uses the rectangle bounds, so clicks on empty space inside the box still select
        /// the text.
        /// </summary>
        public override bool Contains(Point point)
        {
            return Rectangle.Contains(point);
        }

        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsText(this);
        }
    }
}
