/*
 * Multi-binding converter that yields true only when two tool/graphics pairs match, for example to
 * mark which toolbar symbol is the current one.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;


namespace ValvaRia.Draw.Converters
{
    public class CurrentSymbolToBoolMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects exactly four values in the order left tool, left graphics, right tool, right
            // graphics; a missing value or wrong type makes these casts throw.
            ToolType leftToolType = (ToolType)values[0];
            PropertiesGraphicsBase leftGraphicsBase = (PropertiesGraphicsBase)values[1];
            ToolType rightToolType = (ToolType)values[2];
            PropertiesGraphicsBase rightGraphicsBase = (PropertiesGraphicsBase)values[3];
            // Casting both graphics to object forces a reference comparison, so two distinct
            // instances with equal content still give false.
            return rightToolType == leftToolType
                && ((object)rightGraphicsBase == (object)leftGraphicsBase);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + Properties.Settings.Default.ConvertBackNotSupported);
        }
    }
}
