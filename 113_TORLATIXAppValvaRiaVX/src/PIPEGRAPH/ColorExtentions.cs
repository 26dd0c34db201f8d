/*
 * Turns a color into relative luminance (channels linearized by Clin, then weighted in CIE_Y) and
 * from that into a lightness value, which is used to choose black or white as a contrasting text
 * color.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
    public static class ColorExtentions
    {

        public static double LabHunter_L(this Color color)
        {
            return Math.Sqrt(CIE_Y(color));
        }

        public static double LabCIE_L(this Color color) 
        {
            return LabCIE_f(CIE_Y(color));
        }

        public static Color LabCIE_L_ContrastColor(this Color color)
        {
            // LabCIE_L yields 0.137931–1, not 0–100; mid gray 127 gives luminance ≈0.212 and
            // lightness ≈0.596, so white is returned.
            return LabCIE_L(color) < 0.6f ? Color.White : Color.Black;
        }


        //based on the web site
        //https://www.nixsensor.com/free-color-converter/
        private static double LabCIE_f(double t)
        {
            if (t > 0.00885645) return Math.Pow(t, 0.33333);
            // Linear segment for very dark values, so pure black gives 0.137931 rather than 0.
            return 7.787037 * t + 0.137931;
        }

        private static double CIE_Y(Color color)
        {
            return 0.2126 * Clin(color.R / 255.0) + 0.7152 * Clin(color.G / 255.0) + 0.0722 * Clin(color.B / 255.0);
        }


        //not exactly the linear function but approximatly reasonable
        private static double Clin(double c)
        {
            const double a = 0.055;
            if (c <= 0.04045)
            {
                return c / 12.92;
            }
            return Math.Pow((c+a)/(1+a), 2.4);
        }





    }
}
