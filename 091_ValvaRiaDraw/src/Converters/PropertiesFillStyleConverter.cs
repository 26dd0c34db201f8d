using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.ViewModel;
using ValvaRia.Draw.ViewModel.ToolBar;

namespace ValvaRia.Draw.Converters
{
    [ValueConversion(typeof(ValvaRia.Draw.Core.FillStyles.PropertiesFillBrush), typeof(ComboboxItemBrush))]
    public class PropertiesFillStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Matches on the runtime type of the brush, not on equality; the result is the first
            // matching toolbar item.
            return ViewModelData.ToolBarData.FillBrushes
                .Where(b => b.PropertiesFillBrush.GetType() == value.GetType())
                .FirstOrDefault();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var comboboxItem = (ComboboxItemBrush)value;
            // A null selection falls back to the brush of the first toolbar fill entry.
            if (comboboxItem == null)
                return ViewModelData.ToolBarData.FillBrushes.FirstOrDefault()?.PropertiesFillBrush;
            return comboboxItem.PropertiesFillBrush;
        }
    }
}
