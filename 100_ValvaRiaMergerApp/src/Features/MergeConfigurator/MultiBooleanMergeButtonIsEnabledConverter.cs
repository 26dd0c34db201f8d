using System;
using System.Linq;
using System.Windows.Data;


namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    /// <summary>
    /// Decides whether the merge button is enabled. It expects four booleans, in this order: at
    /// least one, at least two, create new only validated, validation successful.
    /// </summary>
    public class MultiBooleanMergeButtonIsEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null array, or any value that is not a bool (such as an unset binding), enables
            // the button.
            if (values == null || values.Any(i => !(i is bool)))
                return true;

            var atLeastOneProjectSelected = (bool)values[0];
            var atLeastTwoProjectsSelected = (bool)values[1];
            var createNewOnlyValidatedProject = (bool)values[2];
            var validationSuccessful = (bool)values[3];
            // At least one selected project is always needed. After that, validation matters
            // only when the third flag is set and the second is false.
            return atLeastOneProjectSelected && (atLeastTwoProjectsSelected || (createNewOnlyValidatedProject ? validationSuccessful : true));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
