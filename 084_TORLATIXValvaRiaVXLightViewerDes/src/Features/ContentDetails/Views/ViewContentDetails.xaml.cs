/*
 * Hosts the content details markup and takes its view model as a constructor argument, using it as
 * the data context for bindings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.ViewModels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.Views;

/// <summary>
/// Interaction logic for ViewContentDetails.xaml
/// </summary>
public partial class ViewContentDetails : UserControl
{
    public ViewContentDetails(ContentDetailsViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
