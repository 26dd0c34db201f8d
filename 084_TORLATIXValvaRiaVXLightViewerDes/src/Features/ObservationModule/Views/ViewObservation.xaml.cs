/*
 * Code-behind that copies the view model's column list into ObservationListView when the view is
 * created and again on every TemplateChanged, and turns row selection into command calls.
 */
using System;
using System.Windows.Controls;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.ViewModels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Views;

public partial class ViewObservation
{
    public ViewObservation(ObservationViewModel viewModel)
    {
        InitializeComponent();
        ObservationListView.Columns.AddRange(viewModel.Template);
        viewModel.TemplateChanged += this.OnViewModelTemplateChanged;
        DataContext = viewModel;
    }

    private void OnViewModelTemplateChanged(object sender, EventArgs e)
    {
        // Clearing first removes the previous tab's columns.
        ObservationListView.Columns.Clear();
        ObservationListView.Columns.AddRange(((ObservationViewModel)sender).Template);
    }

    private const string VideoPositionColumnName = "OBS_TimeCtr";

    /// <summary>
    /// Only the first newly selected row is used. The observation change is sent first, then the
    /// video position if the row has a time column, and then the photo request.
    /// </summary>
    private void ObservationListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.AddedItems.Count == 0) return;
        var selected = (GridItemRow)e.AddedItems[0];
        ((ObservationViewModel)DataContext).ObservationChanged?.Execute(selected.Id);
        if (selected.Dict.ContainsKey(VideoPositionColumnName))
        {
            var timePosition = selected.Dict[VideoPositionColumnName];
            // A missing or empty time is sent as zero.
            if (timePosition == null || timePosition.Equals(string.Empty)) timePosition = "00:00:00.00";
            ((ObservationViewModel)DataContext).GotoVideoPosition?.Execute(timePosition);
        }

        ((ObservationViewModel)DataContext).ShowObservationPhotos?.Execute(selected.Id);
    }
}
