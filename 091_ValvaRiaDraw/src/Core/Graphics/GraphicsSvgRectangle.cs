/*
 * An image rectangle that also keeps its SVG source as a base64 string.
 * PropertiesGraphicsSvgRectangle stores that text and rebuilds the picture from it on load.
 */
using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    public class GraphicsSvgRectangle : GraphicsImageRectangle
    {
        public string SvgBase64 { get; private set; }
        public GraphicsSvgRectangle(double left, double top, double right, double bottom, double actualScale, ImageSource image, string svgbase64, double rotationAngle, Point rotationCenter)
            : base(left, top, right, bottom, actualScale, image, rotationAngle, rotationCenter)
        {
            SvgBase64 = svgbase64;
        }

        /// <summary>
        /// Places the drawing at the origin at its own width and height; SvgBase64 stays null for
        /// shapes made this way.
        /// </summary>
        public GraphicsSvgRectangle(DrawingImage image, double actualScale) : base(0, 0, image.Width, image.Height, actualScale, image, 0, new Point())
        {
        }
        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsSvgRectangle(this);
        }
    }
}
