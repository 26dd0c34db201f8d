/*
 * Maps a defect class name to a fixed WPF brush, which is used for the overlay polygon fills and
 * the defect list colors. Several names share one color. Matching is exact and case-sensitive.
 */
using System.Windows.Media;

namespace TORLATIX.ValvaRia.AI.UI.Helpers
{
    public static class ColorHelper
    {
        public static Brush GetColor(string defectClass)
        {
            if (defectClass != null)
            {
                switch (defectClass)
                {
                    case @"fracture": return Brushes.Orange;
                    case @"cracks":
                    case @"crack": return Brushes.Red;
                    case @"hole": return Brushes.Violet;
                    case @"broken": return Brushes.Green;
                    case @"roots": return Brushes.LightGreen;
                    case @"tap": return Brushes.LimeGreen;
                    case @"joint":
                    case @"bad_joint": return Brushes.LightYellow;
                    case @"deposits":
                    case @"settled_deposits":
                    case @"attached_deposits": return Brushes.DarkGray;
                    case @"bend": return Brushes.LightBlue;
                    case @"obstruction": return Brushes.Brown;
                    case @"deformed":
                    case @"deformation": return Brushes.White;
                }
            }

            // A null class or any unlisted name falls through to yellow, so an unknown defect
            // still gets drawn.
            return Brushes.Yellow;
        }
    }
}
