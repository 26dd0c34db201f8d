/*
 * One-way converter that tells whether a tool value is the one named by the converter parameter,
 * such as for a checked toolbar button.
 */
using System;
using System.Windows.Data;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Converters
{
    [ValueConversion(typeof(ToolType), typeof(bool))]
    public class ToolTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Compares the enum member name with the parameter by exact, case-sensitive string
            // equality; a value of another type makes Enum.GetName throw.
            return Enum.GetName(typeof(ToolType), value) == (string)parameter;


        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new NotSupportedException(GetType().Name + Properties.Settings.Default.ConvertBackNotSupported);
        }
        
    }
}
