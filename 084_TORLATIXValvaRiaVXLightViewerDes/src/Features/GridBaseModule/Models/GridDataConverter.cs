/*
 * Formats grid cell text for display using the column's GridColumnInfo, passed as the converter
 * parameter.
 */
using System;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;

public class GridDataConverter : System.Windows.Data.IValueConverter
{
    /// <summary>
    /// The parameter must be a GridColumnInfo or the cast throws. Only string values with a
    /// non-empty DisplayFormat are formatted; anything else goes through string.Format, so null
    /// becomes an empty string.
    /// </summary>
    public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        var info = (GridColumnInfo)parameter;
        if (!string.IsNullOrEmpty(info.DisplayFormat) && value is string content)
        {
            return Convert(info.DisplayFormat, info.DataType, content);
        }

        return string.Format("{0}", value);
    }

    /// <summary>
    /// Conversion is one way: any attempt to write back logs a fatal entry and throws.
    /// </summary>
    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        var ex = new NotImplementedException();
        NLog.LogManager.GetCurrentClassLogger().Fatal(ex, "ConvertBack method is not implemented in ProjectDataConverter");
        throw ex;
    }

    private string Convert(string displayFormat, System.Type sourceType, string value)
    {
        if (sourceType == typeof(decimal))
        {
            // Commas become the culture's decimal separator before parsing: "3,456" in a culture
            // using "." becomes 3.456, shown as "3.46" with "0.##". Text that does not parse is
            // returned unchanged.
            if (!decimal.TryParse(value.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out var realValue))
                return value;
            return realValue.ToString(displayFormat);
        }

        if (sourceType == typeof(DateTime))
        {
            if (!DateTime.TryParse(value, out var time))
                return value;
            // Strips a composite wrapper, so "{0:yyyy-MM-dd}" becomes "yyyy-MM-dd".
            displayFormat = displayFormat.Replace("{0:", "").Replace("}", "");
            return time.ToString(displayFormat);
        }

        return value;
    }
}
