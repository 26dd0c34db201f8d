/*
 * Holds a serializable snapshot of a GraphicsSvgRectangle: bounds, rotation, id, selection and the
 * SVG as base64 text. Image is not serialized. Setting SvgBase64 decodes the text and rebuilds
 * Image, so deserialization restores the picture from the Svg element alone. CreateGraphics passes
 * the bounds, image and text back into a new GraphicsSvgRectangle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using ValvaRia.Draw.Core;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsSvgRectangle : PropertiesGraphicsBase
    {
        private string _svgBase64;
        public PropertiesGraphicsSvgRectangle() : base(0, new Point()) { }
        public PropertiesGraphicsSvgRectangle(GraphicsSvgRectangle image) : base(image.RotationAngle, image.RotationCenter)
        {
            if (image is null)
                throw new ArgumentNullException("image cannot be null");

            this.SvgBase64 = image.SvgBase64;
            this.Left = image.Left;
            this.Top = image.Top;
            this.Right = image.Right;
            this.Bottom = image.Bottom;
            this.ID = image.Id;
            // Assigned after SvgBase64, so the live shape's image replaces the one the setter just
            // built.
            this.Image = image.Image;
            this.actualScale = image.ActualScale;
            this.selected = image.IsSelected;
        }
        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase image = new GraphicsSvgRectangle(Left, Top, Right, Bottom, actualScale, Image, SvgBase64, RotationAngle, RotationCenter);
            // An ID of 0 counts as unset, and then the id and selection are not applied.
            if (ID != 0)
            {
                image.Id = ID;
                image.IsSelected = selected;
            }
            return image;
        }
        protected override void ScaleInternal(double scale)
        {
            // Only the bounds scale; the SVG text and the image built from it stay unchanged.
            Left *= scale;
            Top *= scale;
            Right *= scale;
            Bottom *= scale;
        }
        [XmlIgnore]
        public ImageSource Image { get; set; }
        [XmlElement("Svg")]
        public string SvgBase64
        {
            get => _svgBase64;
            set
            {
                // A null string clears both the text and the image.
                if (value == null)
                {
                    _svgBase64 = null;
                    Image = null;
                    return;
                }
                _svgBase64 = value;
                // Decodes the base64 into UTF-8 SVG markup, loads it with SharpVectors and wraps
                // the resulting drawings as the image; text that is not valid base64 throws here.
                byte[] svgData = Convert.FromBase64String(value);
                string svgCode = System.Text.Encoding.UTF8.GetString(svgData, 0, svgData.Length);
                SharpVectors.Converters.SvgCanvas svgCanvas = new SharpVectors.Converters.SvgCanvas();
                svgCanvas.Load(svgCode, false);
                Image = new DrawingImage(svgCanvas.Drawings);
            }
        }


        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}
