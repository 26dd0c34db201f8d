/*
 * Stops an external program by its file path. StartInterface only records the path, and
 * StopInterface kills every running process whose main module file matches it exactly.
 * StopInterface does nothing when no path was recorded.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.CommonBase;

namespace TORLATIX.App.ValvaRia.VX
{
    public static class RuleMachineInteraction
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.RuleMachineInteraction";

        private const string PROCESS_NAME = "TORLATIX.ValvaRia.RM.RMHost.exe";
        private const string PIPE_NAME = "RuleMachine";

        private static string m_applicationPath = Environment.CurrentDirectory;
        private static string m_applicationProcess = null;

        public static void StartInterface(string processPath)
        {
            m_applicationProcess = processPath;
        }

        public static void StopInterface()
        {
            if (m_applicationProcess != null)
            {
                foreach (var p in Process.GetProcesses().ToList())
                {
                    // Processes whose main module cannot be read, or that cannot be killed, throw
                    // and are skipped; each Process object is disposed either way.
                    try
                    {
                        if (string.IsNullOrEmpty(p.MainModule.FileName)) continue;
                        if ((p.MainModule.FileName != m_applicationProcess)) continue;

                        p.Kill();
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        p.Dispose();
                    }
                }
            }
        }

        public static void Dispose()
        {
        }
    }
}
