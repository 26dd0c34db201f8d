using System.Windows.Media;
using SharpVectors.Converters;

namespace ValvaRia.Draw.Converters
{
    /// <summary>
    ///     This allows the use of SVG images in the program by converting them to a
    ///     <see cref="DrawingImage" />. In order to use it, you will most likely need to
    ///     add the following namespace declaration to the top of your XAML file: 
    ///     <code>xmlns:svgc="http://sharpvectors.codeplex.com/svgc/"</code>
    /// </summary>
    public static class SvgDrawingImageConverter
    {
        #region Fields
        /// <summary>
        /// One canvas is shared by every call, created once by the static constructor.
        /// </summary>
        static SvgCanvas svgCanvas;
        #endregion

        #region Constructors
        static SvgDrawingImageConverter()
        {
            svgCanvas = new SvgCanvas();
        }
        #endregion

        #region Methods

          /// <summary>
        ///     Converts a SVG string (as the content of a SVG file) into a
        ///     <see cref="DrawingImage" />.
        /// </summary>
        /// <param name="svgText">The SVG content to be converted.</param>
        /// <returns>A <see cref="DrawingImage" /> of the SVG XML passed in.</returns>
        public static DrawingImage ToDrawingImage(string svgText)
        {
            
            // Each call reloads the shared canvas, replacing its content; the returned image wraps
            // the drawings from this load.
            svgCanvas.Load(svgText, false);
            return new DrawingImage(svgCanvas.Drawings);
        }

      
        #endregion
    }
}
