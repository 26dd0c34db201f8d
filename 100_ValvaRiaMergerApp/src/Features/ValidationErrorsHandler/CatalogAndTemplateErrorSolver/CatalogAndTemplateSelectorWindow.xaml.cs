/*
 * Code-behind of a dialog that lists template choices. Select stores the chosen item in the view
 * model and closes with a true result; Cancel closes with false. The Select button is enabled only
 * while an item is selected, and the first item is selected on load when the list is not empty.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    /// <summary>
    /// Interaction logic for CatalogAndTemplateSelectorWindow.xaml
    /// </summary>
    public partial class CatalogAndTemplateSelectorWindow : MetroWindow
    {
        public CatalogAndTemplateSelectorWindow()
        {
            InitializeComponent();
        }

        private void ButtonSelectClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as CatalogAndTemplateSelectorViewModel;
            // The item is written before DialogResult is set, so the caller can read it from the
            // view model after the dialog closes.
            viewModel.SelectedTemplate = listBox.SelectedItem as TemplateSelectorItem;

            this.DialogResult = true;
        }

        private void ButtonCancelClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void listBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            btnSelect.IsEnabled = listBox.SelectedItems.Count > 0;
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = 0;
            }
        }
    }
}
