/*
 * Code-behind for the modal photo details window. The constructor loads the XAML first and then
 * binds the window to a PhotoDetailsViewModel built from the given photo.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.ViewModels;
using System.Windows;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Views
{
    /// <summary>
    /// Interaction logic for PhotoDetails.xaml
    /// </summary>
    public partial class PhotoDetails : Window
    {
        public PhotoDetails(PhotoModel model)
        {
            InitializeComponent();

            PhotoDetailsViewModel photoDetailsViewModel = new PhotoDetailsViewModel(model);
            DataContext = photoDetailsViewModel;
        }
    }
}
