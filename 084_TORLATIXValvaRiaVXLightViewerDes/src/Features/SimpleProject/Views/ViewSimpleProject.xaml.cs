/*
 * Code-behind for the simple project view; it only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Views
{
    public partial class ViewSimpleProject : UserControl
    {
        public ViewSimpleProject()
        {
            InitializeComponent();
        }
    }
}
