/*
 * A fill style that returns a plain SolidColorBrush of the requested color.
 */
using System.Windows.Media;

namespace ValvaRia.Draw.Core.FillStyles
{
    public class PropertiesFillBrushSolidBrush : PropertiesFillBrush
    {
        public override Brush GetBrush(Color fillColor)
        {
            return new SolidColorBrush(fillColor);
        }
    }
}
