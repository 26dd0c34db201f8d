/*
 * Empty view model used for project types other than SQLite simple projects.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.MainWindow.ViewModels;

internal class NormalProjectViewModel : ViewModelBase
{
    public NormalProjectViewModel()
    {
    }
}
