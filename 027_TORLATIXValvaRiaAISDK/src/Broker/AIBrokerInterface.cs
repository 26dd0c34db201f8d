/*
 * Starts and stops an external broker executable kept in a configured folder. Startup creates that
 * folder and sets the log path. If no process named "aibroker" is running, it deletes the old log
 * and launches the executable hidden, adding a debug log argument on request. Each outcome is
 * written through the AI context's log. Shutdown hands off to the MQ controller, but only when
 * forced or when the current config asks for it.
 */
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Controller;
using TORLATIX.ValvaRia.AI.SDK.Models;
using System;
using System.Diagnostics;
using System.IO;

namespace TORLATIX.ValvaRia.AI.SDK.Broker
{
    public class AIBrokerInterface
    {
        private AIContext _context;
        private MQController _mqCtrl;
        private readonly BrokerContext _brokerContext;

        public BrokerContext Context
        {
            get { return _brokerContext; }
        }

        public bool IsInstalled
        {
            get
            {
                // Checks that the broker executable is present in the folder.
                return File.Exists(Path.Combine(_brokerContext.BrokerPath, "AIBroker.exe"));
            }
        }

        public AIBrokerInterface(BrokerContext bContext, AIContext context, MQController mqCtrl)
        {
            _mqCtrl = mqCtrl;
            _context = context;
            _brokerContext = bContext;
        }

        public string LogFile { get; private set; }

        /// <summary>
        /// Any process with this name counts, even one started from another folder.
        /// </summary>
        private Boolean IsAlreadyStarted()
        {
            var procname = "aibroker";
            var runningAi = Process.GetProcessesByName(procname);
            if (runningAi.Length > 0) return true;
            return false;
        }

        public bool Startup(bool debug)
        {
            Directory.CreateDirectory(_brokerContext.BrokerPath);
            // The path is set even when the broker is already running, so callers can always read
            // LogFile after Startup.
            LogFile = Path.Combine(_brokerContext.BrokerPath, @"workspace\outputs", "ai_broker.log");
            if (!IsAlreadyStarted())
            {
                try
                {
                    // A locked log file or a missing outputs folder makes this throw, and the
                    // error is swallowed so startup goes on.
                    File.Delete(LogFile);
                }
                catch { }

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Path.Combine(_brokerContext.BrokerPath, "AIBroker.exe");
                if (debug)
                {
                    startInfo.Arguments = "--log \"DEBUG\"";
                }
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = _brokerContext.BrokerPath;
                // The executable is checked before launching; a missing file is logged as an error.
                if (!File.Exists(startInfo.FileName))
                {
                    _context.CreateLog(Models.Log.LogType.ERROR, "BrokerService", "AI Broker not found");
                    return false;
                }
                // The using only releases the Process handle. The broker keeps running, and no
                // exit or output is awaited.
                using (Process.Start(startInfo)) { }
                _context.CreateLog(Models.Log.LogType.INFO, "BrokerService", "AI Broker started");
                return true;
            }
            _context.CreateLog(Models.Log.LogType.INFO, "BrokerService", "AI Broker already running");
            // A broker that is already running is reported as success, and the debug flag is not
            // applied to it.
            return true;
        }

        public void Shutdown(bool force)
        {
            // Without force, the current config decides whether shutdown happens.
            if (force || _context.CurrentConfig.MustShutdownAIBroker)
            {
                _mqCtrl.Shutdown();
            }
        }
    }
}
