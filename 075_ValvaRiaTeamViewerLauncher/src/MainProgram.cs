/*
 * Calls StartTeamViewer on a disposable runner service, polls its IsStarting and IsDownloading
 * flags until both clear, then prints a message and pauses before disposal.
 */
using TORLATIX.Core.LOGIC.TeamViewer;
using System;
using System.Threading;

namespace ValvaRia.TeamViewerLauncher
{
    class MainProgram
    {
        static void Main(string[] args)
        {
            Console.Title = "ValvaRia TeamViewer Launcher";

            using (TeamViewerRunnerService _runnerService = new TeamViewerRunnerService())
            {

                _runnerService.StartTeamViewer();

                // Checked once right after the start call, so the message prints at most once.
                if (_runnerService.IsDownloading)
                {
                    Console.WriteLine("TeamViewer downloading...");
                }

                // The empty body re-reads both flags with no delay between checks.
                do
                {
                } while (_runnerService.IsStarting || _runnerService.IsDownloading);

                Console.WriteLine("TeamViewer opening...");

                // Pauses 100 ms before the using block disposes the service.
                Thread.Sleep(100);
            }
        }
    }
}
