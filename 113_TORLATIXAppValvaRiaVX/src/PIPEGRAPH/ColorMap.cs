/*
 * Defines a color map as a list of color stops on a 0–1 scale, and returns the color at any
 * position by blending linearly between the two stops around it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
    public class ColorPosition
    {
        public Color color;
        public double position;
        public ColorPosition(Color _color, double _position)
        {
            color = _color;
            // Positions outside 0–1 are clamped: -0.2 becomes 0 and 1.5 becomes 1.
            position = ((_position < 0.0f) ? 0.0f : ((_position > 1.0f) ? 1.0f : _position));
        }
    }

    public class ColorMap
    {
        public string name;
        public List<ColorPosition> colorPos;
        public ColorMap(string _name)
        {
            name = _name;
            colorPos = new List<ColorPosition>();
        }

        public Color MixColor(Color colL, Color colR, double factorLeft)
        {
            double fc = factorLeft, fa = (1.0 - fc);
            // Channels are truncated toward zero; the clamps below only matter when factorLeft
            // lies outside 0–1.
            int r = (int)(fc * colL.R + fa * colR.R), g = (int)(fc * colL.G + fa * colR.G), b = (int)(fc * colL.B + fa * colR.B);
            r = r > 255 ? 255 : r;
            g = g > 255 ? 255 : g;
            b = b > 255 ? 255 : b;
            r = r < 0 ? 0 : r;
            g = g < 0 ? 0 : g;
            b = b < 0 ? 0 : b;
            return Color.FromArgb(r, g, b);
        }
        public Color interpolateColorAtPosition(double pos)
        {
            if (colorPos.Count == 0) return Color.White;
            ColorPosition cp = colorPos[0];
            if (pos <= cp.position) return cp.color;
            // Stops must be sorted by ascending position, because the search ends at the first
            // stop at or beyond pos.
            for (int i = 1; i < colorPos.Count; i++)
            {
                cp = colorPos[i];
                if (pos <= cp.position)
                {
                    ColorPosition cpold = colorPos[i - 1];
                    // Example: stops at 0.0 and 0.5 with pos 0.1 give factorLeft 0.8, which is 80%
                    // of the left color.
                    double factorLeft = 1.0 - ((pos - cpold.position) / (cp.position - cpold.position));
                    return MixColor(cpold.color, cp.color, factorLeft);
                }
            }
            // Positions past the last stop take its color.
            return cp.color;
        }

    }
}
