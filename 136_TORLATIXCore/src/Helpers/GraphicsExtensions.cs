using System.Drawing;
using System.Drawing.Drawing2D;

namespace TORLATIX.Core.Helpers
{
    public static class GraphicsExtensions
    {
        /// <summary>
        /// Draws the text on one line in a font shrunk so it fits the rectangle width.
        /// </summary>
        public static void DrawStringAndShrinkToFit(this Graphics g, string text, Font font,
           Brush brush, RectangleF layoutRectangle, StringFormat format)
        {
            Font f = FindFont(g, text, layoutRectangle, font);
            g.DrawString(text, f, brush, layoutRectangle, format);
            if (!ReferenceEquals(f, font)) f.Dispose();
        }

        private static Font FindFont(Graphics g, string longString, RectangleF rect,
            Font preferredFont)
        {
            SizeF realSize = g.MeasureString(longString, preferredFont);
            // Only width is checked; the text can still be taller than the rectangle.
            float hRatio = rect.Width / realSize.Width;
            if (hRatio > 1)
            {
                return preferredFont;
            }

            // Scales linearly: text 200 wide in a 150 rectangle at 12 pt gives 9 pt. Each shrink
            // creates a new Font that the caller disposes after drawing.
            float fontSize = preferredFont.Size * hRatio;
            return new Font(preferredFont.FontFamily, fontSize, preferredFont.Style);
        }
    }
}
