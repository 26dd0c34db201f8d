/*
 * Starts the desktop application: it registers an assembly resolver and a UI-thread exception
 * handler, sets up SDK GIS logging, then runs MainForm on the STA thread until the form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Core3d;
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using TORLATIX.ValvaRia.SDK.GIS.LoggingExtensions;

namespace TORLATIX.App.AlnoLor.VX
{
	static class Program
	{
        private static VX3DAssemblyResolver assemblyResolver = new VX3DAssemblyResolver();

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        [STAThread]
        static void Main()
        {
            // Subscribed before any form is created, so an assembly that normal probing cannot
            // find while MainForm's types load is handed to the resolver by name.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => assemblyResolver.AssemblyResolve(e.Name);
			Application.ThreadException +=
				(sender, e) =>
				{
					// Two known exceptions, matched by stack-trace and message text, are dropped
					// silently. Every other UI-thread exception is logged, and the application
					// keeps running.
					if (e.Exception.StackTrace.Contains(@"TatukGIS.NDK.WinForms.TGIS_ControlLegend.OnMouseDown")
						|| e.Exception.Message.Contains("Method not found: 'Single Result.get_Width()'."))
					{
                        return;
                    }

                    var log = TORLATIX.Core.Logs.Logger.Get("Program", TORLATIX.Core.Logs.VXComponent.VALVARIA_3D);
                    log.Exception(e.Exception, "Unhandled exception");
                };
            InitializeSdkGisLogging();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static void InitializeSdkGisLogging()
        {
            SdkGisLogger.InitializeSdkGisLogging(TORLATIX.Core.Logs.VXComponent.VALVARIA_3D);
        }
	}
}
