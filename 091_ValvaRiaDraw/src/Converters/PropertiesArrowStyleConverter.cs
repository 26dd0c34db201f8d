/*
 * Maps an arrow style to the toolbar combobox entry that shows it, and a selected entry back to
 * its style.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.ViewModel;
using ValvaRia.Draw.ViewModel.ToolBar;

namespace ValvaRia.Draw.Converters
{
    [ValueConversion(typeof(ArrowStyles), typeof(ComboboxItemArrowStyles))]
    public class PropertiesArrowStyleConverter : IValueConverter
    {

        /// <summary>
        /// Returns null when no toolbar entry has a style of the same runtime type, leaving the
        /// combobox with no selection.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Matches on the runtime type of the style, not on equality, and returns the first
            // matching item.
            return ViewModelData.ToolBarData.ArrowStyles
                .Where(b => b.PropertiesArrowStyle.GetType() == value.GetType())
                .FirstOrDefault();
        }

        /// <summary>
        /// Hands back the entry's own style object, so the bound property receives the toolbar's
        /// instance rather than a new one.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((ComboboxItemArrowStyles)value).PropertiesArrowStyle;
        }
    }
}
