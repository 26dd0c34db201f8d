/*
 * A fill style that paints nothing: GetBrush ignores the color and returns null.
 */
using System.Windows.Media;

namespace ValvaRia.Draw.Core.FillStyles
{
    public class PropertiesFillBrushEmpty: PropertiesFillBrush
    {
        public override Brush GetBrush(Color fillColor)
        {
            return null;
        }
    }
}
