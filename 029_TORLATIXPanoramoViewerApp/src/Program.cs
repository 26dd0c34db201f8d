/*
 * Starts the viewer: routes unresolved assembly loads to a shared resolver, sets rendering
 * defaults, then runs one of two forms chosen by whether arguments were passed.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.PanoramoViewerApp
{
    static class Program
    {
        private static AssemblyResolver assemblyResolver = new AssemblyResolver();

        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => assemblyResolver.AssemblyResolve(e.Name);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Index 0 holds the executable path, so fewer than 2 entries means no user arguments.
            if(Environment.GetCommandLineArgs().Length < 2)
            {
                TORLATIXPanoramoViewerApp panoramoApp = new TORLATIXPanoramoViewerApp();
                Application.Run(panoramoApp);
            }
            else
            {
                TORLATIXIbakPanoramoViewer panoramoApp = new TORLATIXIbakPanoramoViewer(Environment.GetCommandLineArgs());
                Application.Run(panoramoApp);
            }
        }
    }
}
