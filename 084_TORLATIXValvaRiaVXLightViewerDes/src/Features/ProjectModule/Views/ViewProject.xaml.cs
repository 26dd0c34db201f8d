/*
 * Code-behind for the project list. It builds the grid's columns from the view model's Template,
 * rebuilds them when the view model signals prepared tab data, and refreshes the rows when that
 * data changes. Selecting a row asks the view model to load its inspections. Double-clicking a
 * check-mark cell in one specific column starts a view model action.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Views
{
    /// <summary>
    /// ViewProject.xaml 的交互逻辑
    /// </summary>
    public partial class ViewProject : UserControl
    {
        public ViewProject(ProjectViewModel viewModel)
        {
            InitializeComponent();
            // Columns come from the view model, so they exist before the first data arrives.
            ProjectListView.Columns.AddRange(viewModel.Template);
            viewModel.DataForSelectedTabPrepared += ViewModel_DataForSelectedTabPrepared;
            viewModel.DataForSelectedTabChanged += ViewModel_DataForSelectedTabChanged;
            this.DataContext = viewModel;
        }

        private void ViewModel_DataForSelectedTabPrepared(object sender, EventArgs e)
        {
            // Clearing first keeps the previous tab's columns from remaining beside the new
            // template.
            ProjectListView.Columns.Clear();
            ProjectListView.Columns.AddRange(((ProjectViewModel)sender).Template);
        }

        private void ViewModel_DataForSelectedTabChanged(object sender, EventArgs e)
        {
            ProjectListView.Items.Refresh();
        }

        private async void ProjectListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A pure deselection adds no items, so nothing is loaded. When items are added, only
            // the first added row is used.
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            var viewmodel = (ProjectViewModel)this.DataContext;
            var dto = (ProjectItemRow)e.AddedItems[0];
            await viewmodel.FillInspectionsAsync(dto);
        }

        private void ProjectListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a click on a cell's TextBlock counts. Clicks elsewhere leave dataGridCell null
            // and are ignored.
            DataGridCell dataGridCell = (e.OriginalSource as TextBlock)?.Parent as DataGridCell;
            if (dataGridCell == null)
            {
                return;
            }

            if ((dataGridCell.Column.Header as string).Equals("CleverScan"))
            {
                if ((e.OriginalSource as TextBlock).Text.Equals("√"))
                {
                    ((ProjectViewModel)DataContext).RunCleverScan();
                }
            }
        }
    }
}
