/*
 * Starts the rule definition window, first relaunching the same executable with administrator
 * rights when the current user is not in the Administrators role. If the relaunch starts, this
 * instance returns without showing any window. If starting it throws, the form opens with false;
 * an already elevated process opens it with true.
 */
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;
using System;
using System.Windows.Forms;
using System.Security.Principal; // for WindowsPrinciple

using System.ServiceModel;
using System.Diagnostics;
using System.Text.RegularExpressions; // for Regex
using System.Xml.Serialization;
using System.Reflection;
using System.Xml.XPath;
using System.Security;
using TORLATIX.ValvaRia.RM.UI.Classes;

namespace TORLATIX.ValvaRia.RM.UI
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // run with elevated user right
            if (!IsRunAsAdmin()) 
            { 
                // SelfElevate returns true only when Process.Start did not throw.
                if (!SelfElevate())
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new frmRuleDefinition(false));
                }
            } 
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmRuleDefinition(true));
            }
        }

        private static bool IsRunAsAdmin() 
        { 
            var wp = new 
            WindowsPrincipal(WindowsIdentity.GetCurrent()); 
            // Under UAC, an administrator's filtered token reports false here, so elevation is
            // still attempted.
            return wp.IsInRole(WindowsBuiltInRole.Administrator); 
        }

        private static bool SelfElevate()
        {
            bool terminate = false;
            // The runas verb takes effect only through the shell, which is why UseShellExecute is
            // true.
            ProcessStartInfo procInfo = new ProcessStartInfo
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = Assembly.GetEntryAssembly().Location,
                Verb = "runas" // request elevated user rights
            };

            try
            {
                Process.Start(procInfo);
                terminate = true;
            }
            catch (Exception)
            {
                
            }

            Application.Exit();
            return terminate;
        }
    }
}
