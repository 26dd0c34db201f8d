/*
 * GetCanvas searches every descendant depth-first for the first DrawingCanvas, while
 * GetBackgroundImage and GetBorder look only at the grid's direct Children; each returns null when
 * nothing matches.
 */
using System.Linq;

using System.Windows;
using System.Windows.Controls;

using ValvaRia.Draw.Core;

namespace ValvaRia.Draw.Extensions
{
    public static class GridExtensions
    {
        public static DrawingCanvas GetCanvas(this Grid grid)
        {
            return grid.FindChildren<DrawingCanvas>().FirstOrDefault();
        }

        public static Image GetBackgroundImage(this Grid grid)
        {
            return grid.Children.OfType<Image>().FirstOrDefault();
        }

        public static Border GetBorder(this Grid grid)
        {
            return grid.Children.OfType<Border>().FirstOrDefault();
        }
    }
}
