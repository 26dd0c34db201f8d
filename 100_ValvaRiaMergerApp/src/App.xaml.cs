/*
 * Starts the WPF application and picks either a windowed session or a headless command-line merge.
 * StartApp loads the XAML resources and enters the message loop. OnStartup then sets up
 * translations and log capture, parses the arguments, and either shows MainWindow bound to a
 * container-built view model or starts the merge service directly.
 */
using System.Windows;
using Valvaria.Merger.App.Features.MainWindow;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.App.Shared;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {

        public void StartApp(string[] args = null)
        {
            // With no entry assembly, WPF cannot find this application's resources unless
            // ResourceAssembly is set before InitializeComponent.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                ResourceAssembly = GetType().Assembly;
            
            InitializeComponent();

            Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            TranslationsSettings.Initialize();
            LogCapturingService.Instance.StartCapturingLogs();
            var cmdSettings = new CommandLineSettings(e.Args);
            if(cmdSettings.Gui)
            { 
                using (var log = new ElapsedLogger("App.OnStartup"))
                {
                    new MainWindow { DataContext = Bootstrapper.BuildWindowed(cmdSettings) }.Show();
                }

                base.OnStartup(e);
            }
            else
            {
                var service = Bootstrapper.BuildCmd(cmdSettings);
                // No window is shown in this branch, and CmdMergerEnds runs as a continuation once
                // the Merge task completes, whether it succeeded or faulted.
                service.Merge().ContinueWith(service.CmdMergerEnds);
            }
        }

    }
}
