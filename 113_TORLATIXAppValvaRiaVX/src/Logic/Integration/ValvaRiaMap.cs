/*
 * Starts the external PeldeVex map program, or brings an already running copy to the front, and
 * asks the MQ handler whether a map application is alive for the current project. StartValvaRiaMap
 * builds the command line from the open project, the network key, the logged-in user and the MQ
 * port. It shows a loading box for about one second while the process starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Utilities;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
    /// <summary>
    /// Starts or brings forward the PeldeVex process and checks, through MQ, whether the map is
    /// connected.
    /// </summary>
    class ValvaRiaMap
    {
        public static bool IsStartingValvaRiaMap { get; set; }

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ValvaRiaMap";

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static bool IsMapConnected()
        {
            // With no project open, Guid.Empty is sent as the project key.
            Guid prjPk = Guid.Empty;

            if (WCProject.CurrentProject != null)
                prjPk = WCProject.CurrentProject.ThisProject.PRJ_PK;

            return MQHandler.GetInstance().IsApplicationAlive(prjPk, ApplicationEnum.VXMAP);
        }

        public static void StartValvaRiaMap()
        {
            var valvaRiaMapProcess = GetValvaRiaMapProcess();
            // Only the first process named "PeldeVex" is considered.
            if (valvaRiaMapProcess != null)
            {
                var question = Translation.Txt(CLASS_NAME, "startNewMapInstanceMessage", "Map instance is already running. Should we start new instance?");
                var title = Translation.Txt(CLASS_NAME, "startNewMapInstanceMessageTitle", "Start new map instance?");

                // Any answer other than Yes brings the running instance forward and stops without
                // starting a new one.
                if (DialogResult.Yes != VXMessageBox.Show(question, title, MessageBoxButtons.YesNo))
                {
                    ActivateValvaRiaMap(valvaRiaMapProcess);
                    valvaRiaMapProcess.Dispose();
                    return;
                }
                valvaRiaMapProcess.Dispose();
            }

            if (!File.Exists(TORLATIXCommon.Application.Environment.PeldeVexFullPath))
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ErrorMapPathIsInvalid", "Can't find PeldeVex application"));
                return;
            }

            LoadingBoxGateway.Show(WCProject.MainForm, Translation.Txt(CLASS_NAME, "msgConnectiongPeldeVex", "Starting ValvaRia Map"));
      

            List<string> args = new List<string>();
            // The arguments are joined with spaces; for example, with a project open and no key id
            // they become "/startserver /key:VIEWER /user "name" /mq localhost " followed by the
            // MQ port.
            if (WCProject.CurrentProject != null)
                args.Add("/startserver");
            if (string.IsNullOrEmpty(Net.Net.VXKeyId))
                args.Add("/key:VIEWER");
            else
                args.Add("/key:" + Net.Net.VXKeyId);

            args.Add("/user \"" + Super.TheMainForm.LoggedUserName + "\"");
            args.Add($"/mq localhost {TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQHandler.MQPort}" );
            string param = string.Join(" ", args);
            
            // The Process object is disposed at once; this releases only the handle and does not
            // stop the program, and ?. covers Start returning null.
            Process.Start(TORLATIXCommon.Application.Environment.PeldeVexFullPath, param)?.Dispose();
            // The fixed one-second wait only keeps the loading box visible; it does not wait for
            // the map to connect over MQ.
            System.Threading.Thread.Sleep(1000);

            LoadingBoxGateway.Close();
        }

        private static Process GetValvaRiaMapProcess()
        {
            // Every Process object after the first is disposed here; the caller owns the returned
            // one and disposes it.
            var processes = Process.GetProcessesByName("PeldeVex");
            foreach (var p in processes.Skip(1))
                p.Dispose();
            return processes.FirstOrDefault();
        }

        private static void ActivateValvaRiaMap(Process mapApplicationProcess)
        {
            // Uses the main window handle of the found process.
            SetForegroundWindow(mapApplicationProcess.MainWindowHandle);
        }
    }
}
