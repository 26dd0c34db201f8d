/*
 * Turns a DataGrid row into its one-based row number for display. As a markup extension it can be
 * used inline in XAML without a resource entry.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Extensions
{
    public class RowToIndexConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Single instance shared by every XAML use, created on the first ProvideValue call.
        /// </summary>
        static RowToIndexConverter converter;
        private const int StartIndex = 1;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (converter == null)
            {
                converter = new RowToIndexConverter();
            }
            return converter;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DataGridRow row = value as DataGridRow;
            if (row != null)
            {
                // E.g. the first row, at index 0, shows as 1.
                return (row.GetIndex() + StartIndex); //Since indexing start from 0
            }
            // Anything other than a DataGridRow yields -1.
            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
