/*
 * Holds a text box's bounds, text, colors, font, fill style, scale, rotation, id and selection
 * state as properties, so the box can be written to XML and rebuilt. The constructor copies them
 * from a live GraphicsText, and CreateGraphics passes them back into a new one. Font style, weight
 * and stretch are kept as structs for code to use. Three string properties give XML their names,
 * and each converts to and from the struct on every get and set. ScaleInternal multiplies the
 * bounds and font size by a factor.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>
    /// Snapshot of a text box. Font style, weight and stretch are written by name ("Italic",
    /// "Bold", "Normal"), since their structs have no settable members.
    /// </summary>
    public class PropertiesGraphicsText : PropertiesGraphicsBase
    {
        public PropertiesGraphicsText() : base(0, new Point())
        {
        }

        /// <summary>
        /// The rotation angle and rotation center go to the base constructor; every other value is
        /// copied in the body.
        /// </summary>
        public PropertiesGraphicsText(GraphicsText graphicsText) : base(graphicsText.RotationAngle, graphicsText.RotationCenter)
        {
            if (graphicsText == null)
                throw new ArgumentNullException("graphicsText cannot be null");

            Text = graphicsText.Text;
            Left = graphicsText.Left;
            Top = graphicsText.Top;
            Right = graphicsText.Right;
            Bottom = graphicsText.Bottom;
            ObjectColor = graphicsText.ObjectColor;
            TextFontSize = graphicsText.TextFontSize;
            TextFontFamilyName = graphicsText.TextFontFamilyName;
            TextFontStyle = graphicsText.TextFontStyle;
            TextFontWeight = graphicsText.TextFontWeight;
            TextFontStretch = graphicsText.TextFontStretch;
            FillColor = graphicsText.FillColor;
            // The fill style is passed through CopyFillStyle instead of being assigned straight
            // from the text box.
            PropertiesFillStyle = CopyFillStyle(graphicsText.PropertiesFillStyle);
            actualScale = graphicsText.ActualScale;
            ID = graphicsText.Id;
            selected = graphicsText.IsSelected;
        }

        public string Text { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public Color ObjectColor { get; set; }
        public double TextFontSize { get; set; }
        public string TextFontFamilyName { get; set; }
        public Color FillColor { get; set; }
        public PropertiesFillBrush PropertiesFillStyle { get; set; }

        /// <summary>
        /// The XML serializer skips these struct properties; their values travel through the string
        /// properties with the same element names below.
        /// </summary>
        [XmlIgnore]
        public FontStyle TextFontStyle { get; set; }
        [XmlIgnore]
        public FontWeight TextFontWeight { get; set; }
        [XmlIgnore]
        public FontStretch TextFontStretch { get; set; }

        /// <summary>
        /// The element keeps the name TextFontStyle, so the XML names the style the way the struct
        /// property does, while the value is its invariant string such as "Italic".
        /// </summary>
        [XmlElement("TextFontStyle")]
        public string TextFontStyleName
        {
            get { return new FontStyleConverter().ConvertToInvariantString(TextFontStyle); }
            // Reading XML parses the name back through the same converter, so the string written
            // by the getter round-trips to the same FontStyle.
            set { TextFontStyle = (FontStyle)new FontStyleConverter().ConvertFromInvariantString(value); }
        }

        [XmlElement("TextFontWeight")]
        public string TextFontWeightName
        {
            get { return new FontWeightConverter().ConvertToInvariantString(TextFontWeight); }
            // Weights are named by the converter, for example "Bold" or "Normal", and parsed back
            // the same way.
            set { TextFontWeight = (FontWeight)new FontWeightConverter().ConvertFromInvariantString(value); }
        }

        [XmlElement("TextFontStretch")]
        public string TextFontStretchName
        {
            get { return new FontStretchConverter().ConvertToInvariantString(TextFontStretch); }
            set { TextFontStretch = (FontStretch)new FontStretchConverter().ConvertFromInvariantString(value); }
        }

        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase text = new GraphicsText(Text, Left, Top, Right, Bottom, ObjectColor, TextFontSize, TextFontFamilyName,
                TextFontStyle, TextFontWeight, TextFontStretch, actualScale, FillColor, PropertiesFillStyle, RotationAngle, RotationCenter);
            // An ID of 0 means no id was recorded, so the new text keeps its constructor's id and
            // default selection state.
            if (ID != 0)
            {
                text.Id = ID;
                text.IsSelected = selected;
            }
            return text;
        }

        /// <summary>
        /// Scales all four edges and the font size by the same factor: with Left 10, Right 50 and
        /// size 12, a scale of 2 gives 20, 100 and 24. Colors and the font family stay unchanged.
        /// </summary>
        protected override void ScaleInternal(double scale)
        {
            Left *= scale;
            Top *= scale;
            Right *= scale;
            Bottom *= scale;
            TextFontSize *= scale;
            // A text box without a fill style is left as it is; one that has a fill style scales
            // it by the same factor.
            PropertiesFillStyle?.Scale(scale);
        }
    }
}
