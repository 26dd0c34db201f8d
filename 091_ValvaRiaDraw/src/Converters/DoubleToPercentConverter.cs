/*
 * One-way converter that shows a double as a percentage string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ValvaRia.Draw.Converters
{
    [ValueConversion(sourceType: typeof(double), targetType: typeof(string))]
    public class DoubleToPercentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The P format multiplies by 100 with two decimals and uses the thread's current
            // culture, not the culture argument; 0.25 becomes 25.00 followed by a percent sign.
            return String.Format("{0:P}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new NotSupportedException(GetType().Name + ".ConvertBack function is not supported");
        }
    }
}
