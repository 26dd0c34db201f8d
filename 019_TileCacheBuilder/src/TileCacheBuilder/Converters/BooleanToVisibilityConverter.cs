/*
 * Maps a bool binding value to WPF Visibility and back, where any non-null converter parameter
 * inverts the mapping. True shows and false collapses, null reads as false, and a value of any
 * other type collapses on the way in and gives false on the way back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TileCacheBuilder.Converters
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                if (parameter != null) // Inverted
                    return ((bool)value) ? Visibility.Collapsed : Visibility.Visible;
                else
                    return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (value == null || value is bool?)
            {
                // A boxed bool? arrives as either a bool or null, so in practice this branch
                // handles null, which is shown only when inverted.
                var nullable = (bool?)value;

                if (parameter != null) // Inverted
                    return (!nullable.HasValue || !nullable.Value) ? Visibility.Visible : Visibility.Collapsed;
                else
                    return (nullable.HasValue && nullable.Value) ? Visibility.Visible : Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Visibility)
            {
                // Hidden and Collapsed both count as not visible, so both convert to false, or to
                // true when inverted.
                if (parameter != null) // Inverted
                    return ((Visibility)value) != Visibility.Visible;
                else
                    return ((Visibility)value) == Visibility.Visible;
            }

            return false;
        }
    }
}
