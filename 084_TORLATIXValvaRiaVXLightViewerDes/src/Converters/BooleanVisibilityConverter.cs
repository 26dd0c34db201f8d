/*
 * WPF value converters that map between booleans, enum values and Visibility for data binding.
 * BooleanVisibilityConverter takes both outcomes from settable properties.
 * EnumToVisibilityConverter and BooleanNegationToVisibilityConverter produce fixed results,
 * choosing Visible against Hidden or Collapsed. InverseBooleanConverter flips booleans in both
 * directions and passes other values through.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Converters
{
    public class BooleanVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Result for a true input; both properties start as Visible, the enum's default value,
        /// until they are set, typically in XAML.
        /// </summary>
        public Visibility True { get; set; }
        public Visibility False { get; set; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a boxed true, including null or a non-bool, yields the False
            // setting.
            return value is bool && (bool)value ? True : False;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns true only when the incoming value equals the True setting; any other
            // Visibility or non-Visibility input gives false.
            return (value is Visibility && EqualityComparer<Visibility>.Default.Equals((Visibility)value, True));
        }
    }

    public class EnumToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both value and parameter must be boxed ints or int-based enums, because these
            // unboxing casts throw InvalidCastException for anything else, such as a plain string
            // parameter from XAML.
            int enumValue = (int)value;
            int targetValue = (int)parameter;

            if (enumValue == targetValue)
            {
                return Visibility.Visible;
            }

            // Non-matching values give Hidden, so the element keeps its layout space instead of
            // collapsing.
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


    public class BooleanNegationToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Visible only for a boxed false; true, null and non-bool input all collapse the
            // element.
            return (value is bool && !(bool)value) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Maps Hidden and Collapsed back to true, and Visible or non-Visibility input to
            // false.
            return value is Visibility && (Visibility)value != Visibility.Visible;
        }
    }

    public class InverseBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-bool values, including null, pass through unchanged instead of failing.
            if (value is bool)
                return !((bool)value);
            else
                return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
                return !((bool)value);
            else
                return value;
        }

        #endregion
    }
}
