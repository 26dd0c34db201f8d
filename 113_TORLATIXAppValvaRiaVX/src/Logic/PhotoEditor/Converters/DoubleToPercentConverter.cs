/*
 * WPF binding converter that displays a double as a percentage string.
 */
using System;
using System.Windows.Data;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Converters
{
    [ValueConversion(typeof(double), typeof(string))]
    public class DoubleToPercentConverter : IValueConverter
    {
        /// <summary>
        /// String.Format here uses the current culture, not the culture argument. 0.25 becomes 25
        /// percent with two decimals. A null value gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value == NULL native
            return String.Format("{0:P}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new NotSupportedException(this.GetType().Name + ".ConvertBack function is not supported");
        }
    }
}
