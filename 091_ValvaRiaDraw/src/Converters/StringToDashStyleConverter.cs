/*
 * Binding converter between a DashStyle and its string form, delegating both directions to
 * InternalDashStyles.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Converters
{
    /// <summary>
    /// The declared direction is DashStyle to string, the reverse of what the class name suggests.
    /// </summary>
    [ValueConversion(typeof(DashStyle), typeof(string))]
    class StringToDashStyleConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a DashStyle reaches ToDashString as null.
            return InternalDashStyles.ToDashString(value as DashStyle);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a string reaches ToDashStyle as null.
            return InternalDashStyles.ToDashStyle(value as string);
        }
    }
}
