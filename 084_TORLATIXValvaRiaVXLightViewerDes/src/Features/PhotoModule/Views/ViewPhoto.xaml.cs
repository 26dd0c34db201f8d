using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.ViewModels;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Views
{
    /// <summary>
    /// Interaction logic for ViewPhoto.xaml
    /// </summary>
    public partial class ViewPhoto : UserControl
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="viewModel"></param>
        public ViewPhoto(PhotoViewModel viewModel)
        {
            // The view model is injected so that its event subscriptions exist as soon as the view
            // is created.
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
