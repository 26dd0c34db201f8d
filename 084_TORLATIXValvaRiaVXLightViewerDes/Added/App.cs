using System;
using System.Windows;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop
{
    /// <summary>
    /// The light viewer program (System\TORLATIX.ValvaRia.VX.LightViewer.Desktop.exe of a
    /// distributed media package): at start-up the bootstrapper builds the container and the
    /// modules and shows the main window, whose closing ends the program.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Bootstrapper().Run();
        }
    }
}
