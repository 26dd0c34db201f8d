/*
 * Binding converter between double and decimal, with optional rounding when a decimal-place count
 * is passed as the converter parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace ValvaRia.Draw.Converters
{
    [ValueConversion(typeof(double), typeof(decimal))]
    public class DoubleToDecimalConverter : IValueConverter
    {
        #region Methods
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The decimal constructor throws OverflowException for NaN, infinity or magnitudes
            // beyond the decimal range.
            decimal res = new decimal((double) value);
            if (parameter != null)
            {
                // The parameter must be a string of digits; decimal.Round uses banker's rounding,
                // so 2.125 with parameter "2" gives 2.12 and 2.135 gives 2.14.
                res = decimal.Round(res, int.Parse(parameter as string, CultureInfo.InvariantCulture));
            }
            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
               => decimal.ToDouble((decimal)value);
        #endregion
    }


}
