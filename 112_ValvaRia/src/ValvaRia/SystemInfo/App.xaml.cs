using System.Windows;
using System.Windows.Media.Animation;
using TORLATIX.App.ValvaRia.Launcher.Features.VxSettings;
using TORLATIX.Core;
using TORLATIX.Core.Logs;

namespace ValvaRia.SystemInfo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
