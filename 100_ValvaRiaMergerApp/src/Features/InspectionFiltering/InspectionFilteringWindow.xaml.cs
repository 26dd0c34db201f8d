/*
 * Code-behind for the inspection filtering window. The checkbox handlers copy a checkbox's new
 * state into its bound InspectionFilteringItemViewModel only when the two differ. In that case the
 * routed event is marked handled so it stops there. Events from elements whose DataContext is
 * another type pass through untouched.
 */
using System.Windows;
using System.Windows.Controls;

namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    public partial class InspectionFilteringWindow : Window
    {
        public InspectionFilteringWindow()
        {
            InitializeComponent();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is InspectionFilteringItemViewModel viewModel)
            {
                // When the view model already agrees with the checkbox, the event is left
                // unhandled and nothing is written back.
                if (!viewModel.IsChecked)
                {
                    viewModel.IsChecked = true;
                    e.Handled = true;
                }
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is InspectionFilteringItemViewModel viewModel)
            {
                if (viewModel.IsChecked)
                {
                    viewModel.IsChecked = false;
                    e.Handled = true;
                }
            }
        }
    }
}
