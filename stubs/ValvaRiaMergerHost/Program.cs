// Stand-in for the WPF host of the Merger app (100_ValvaRiaMergerApp, net10.0-windows: WPF does not run here). VX starts
// ValvaRiaMerger\Valvaria.Merger.App.exe with --gui 0 (VX's merge wizard, ExternalApplicationProxy): the app's OnStartup
// then runs its command-line merge and reports to VX on the message port. This host does the same with the app's own
// classes, without WPF's Application: the merge (CmdMergerService.Merge), then the finished message CmdMergerEnds sends.
using Valvaria.Merger;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.App.Settings;

namespace ValvaRiaMergerHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var settings = new CommandLineSettings(args);
            if (settings.Gui)
            {
                Console.Error.WriteLine("The Merger app's window is WPF, which does not run here; only its command-line merge (--gui 0) runs.");
                return 1;
            }
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppContext.BaseDirectory;
            // the log the app's log viewer shows goes to the output
            Valvaria.Merger.Logging.Logger.OnLog += (s, entry) => Console.WriteLine(entry);
            var mq = new MQInterface(settings);
            var vx = new VxIntegrationService(mq);
            new CmdMergerService(new ProjectMerger(), settings, vx, null).Merge().GetAwaiter().GetResult();
            vx.SendMergingFinishedMessage();
            // the message queue's own thread sends the last messages: the host lets it before it ends
            Thread.Sleep(1000);
            mq.Dispose();
            NetMQ.NetMQConfig.Cleanup(false);
            return 0;
        }
    }
}
