/*
 * Entry point of the transfer program. It processes the command line, runs Shared.Init and allows
 * only one instance per program name and mutex name. After the shared startup it shows the login
 * dialog. On OK it builds the current user, the server connector and the system database on WCSYS,
 * calls Shared.AfterLogin and runs the ProjectDownloader form. A static constructor registers an
 * AssemblyResolve handler before Main runs, so assemblies not found beside the executable are
 * looked up in an Assemblies folder or a few special folders. On application exit the shared and
 * local exit hooks run and the mutex is released.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia;
using TORLATIX.Core;
using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Core;
using TORLATIX.ValvaRia.UI.Components.Login;

namespace TORLATIX.App.ValvaRia.Transfer
{
    static class Program
    {
        /// <summary>
        /// Names this program as the source of the error raised when an assembly cannot be
        /// resolved.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.Transfer";

        #region Constructor

        /// <summary>
        /// contructor
        /// </summary>
        static Program()
        {
            // resolve *.dll
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }
        #endregion

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>

        #region Main
        [STAThread]
        static void Main(string[] args)
        {
            Cursor.Current = Cursors.WaitCursor;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Whatever CommandLine.Process returns becomes the last part of the mutex name, so
            // instances whose command lines give different names do not block each other.
            string mutexName = TORLATIX.Core.Core.CommandLine.Process(args);
            // Init runs before the mutex check because the mutex name includes Application.Name,
            // which Init sets together with any release label.
            TORLATIX.App.ValvaRia.SHARED.Shared.Init();
            // When CreateMutex returns false, another instance holds the same name; the message in
            // two languages is shown and Main ends.
            if (ValvaRiaCommon.CreateMutex("TORLATIX$App$" + TORLATIXCommon.Application.Name + "$" + mutexName))
            {
                Application.Idle += Application_Idle;
                Application.ApplicationExit += Application_ApplicationExit;

                // System maintenance
                Maintenance();

                // Local stuff
                TORLATIX.App.ValvaRia.SHARED.Shared.Start();
                Start();

                LoginManager dlg = new LoginManager(TORLATIXCommon.Application.Title);
                // Cancel ends Main without opening a connection or running the message loop.
                if (dlg.ShowDialog(ShowMode.OK_CANCEL, PresetMode.FillForm, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    // The user key comes from the selected USER entity rather than from typed
                    // text, while the password is taken as typed.
                    string user = ((TORLATIX.ValvaRia.Data.EF.USER) dlg.comboUserName.SelectedItem).USER_Key;
                    string password = dlg.textUserPassword.Text;

                    TORLATIXCommon.Application.CurrentUser = new TORLATIX.ValvaRia.Business.User(user, password, "Login user");

                    // we must connect to the server and create all our databases
                    TORLATIXCommon.Application.Environment.SystemConnector = new DataConnector(dlg.ConnectionInfo);
                    // The system database gets its own connector, derived from the login connector
                    // with WCSYS as the database. AfterLogin reads it on the next line, so this
                    // order must stay.
                    TORLATIXCommon.Application.Environment.SystemDatabase = new TORLATIX.ValvaRia.Database.SystemDatabase(new DataConnector(TORLATIXCommon.Application.Environment.SystemConnector, "WCSYS", true), false);
                    TORLATIX.App.ValvaRia.SHARED.Shared.AfterLogin();

                    // The message loop runs until ProjectDownloader closes; ApplicationExit then
                    // runs the exit hooks and releases the mutex.
                    Application.Run(new ProjectDownloader());
                }
            }
            else MessageBox.Show("The " + TORLATIXCommon.Application.Name + " application is already running on this computer!\n" +
                "Das " + TORLATIXCommon.Application.Name + " Programm läuft bereits auf diesem Computer!", TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void Start()
        {
        }

        public static void Exit()
        {
        }

        static void Application_Idle(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the shared exit hook, then the local one, and releases the mutex taken in Main so
        /// that a new instance can start.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            TORLATIX.App.ValvaRia.SHARED.Shared.Exit();
            Exit();
            ValvaRiaCommon.ReleaseMutex();
        }

        /// <summary>
        /// Starts from the startup folder. Under a debugger, in a folder ending in Debug or
        /// Release, a fixed installed Assemblies path is used instead. A sibling folder named
        /// Assemblies, matched case-insensitively, overrides both: for a startup folder X\Bin the
        /// result is X\Assemblies.
        /// </summary>
        private static string GetAssembliesPath()
        {
            string path = "";

            path = Application.StartupPath;
            if (Debugger.IsAttached && (path.ToUpper().EndsWith(@"\DEBUG") || path.ToUpper().EndsWith(@"\RELEASE")))
            {
                path = @"C:\Program Files\TORLATIX\Assemblies";
            }

            DirectoryInfo diApp = new DirectoryInfo(Application.StartupPath);
            if (diApp.Parent != null)
            {
                foreach (DirectoryInfo di in diApp.Parent.GetDirectories())
                {
                    if (di.Name.ToUpper().Equals("ASSEMBLIES"))
                    {
                        path = di.FullName;
                        break;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Requests for resource assemblies and names containing .files, are not handled and yield
        /// null. An assembly already loaded under the same simple name is returned as it is,
        /// whatever version was asked for; otherwise the file is searched for on disk.
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs e)
        {
            Assembly ass = null;
            string n = "";
            string file = "";
            string fi = "";

            if (e != null)
            {
                if (!e.Name.Contains(".resources,") && !e.Name.ToLower().Contains(".files,"))
                {
                    n = (new AssemblyName(e.Name)).Name;
                    // Returning null for XmlSerializers assemblies lets XmlSerializer generate its
                    // serializer itself, and no error is reported.
                    if (n.ToUpperInvariant().EndsWith(".XMLSERIALIZERS"))
                    {
                        return null;
                    }

                    /// search assembly in the loaded assemblies
                    foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (n.Equals(a.GetName().Name))
                        {
                            ass = a;
                            break;
                        }
                    }

                    /// search in the app directory assemblies
                    if (ass == null)
                    {
                        // Three assemblies are looked for outside the Assemblies folder.
                        // ScanExplorer and PhotoAssistant are in sibling folders of it, and
                        // ConfigClasses is in its Elecard subfolder. Load errors for these are
                        // swallowed and leave the result null.
                        if (n.ToUpper().Equals("TORLATIX.SCANEXPLORER"))
                        {
                            file = n + ".dll";
                            fi = Path.Combine(GetAssembliesPath(), @"..\ScanExplorer", file);
                            try { ass = Assembly.LoadFrom(fi); }
                            catch { }
                        }
                        else if (n.ToUpper().Equals("TORLATIX.PHOTOASSISTANT"))
                        {
                            file = n + ".dll";
                            fi = Path.Combine(GetAssembliesPath(), @"..\PhotoAssistant", file);
                            try { ass = Assembly.LoadFrom(fi); }
                            catch { }
                        }
                        else if (n.ToUpper().Equals("CONFIGCLASSES"))
                        {
                            file = n + ".dll";
                            fi = Path.Combine(GetAssembliesPath(), "Elecard", file);
                            try { ass = Assembly.LoadFrom(fi); }
                            catch { }
                        }
                        else
                        {
                            // Any other name is tried first as a .dll, then as a .exe, in the
                            // Assemblies folder.
                            file = n + ".dll";
                            fi = Path.Combine(GetAssembliesPath(), file);
                            if (!File.Exists(fi))
                            {
                                file = n + ".exe";
                                fi = Path.Combine(GetAssembliesPath(), file);
                            }
                            if (File.Exists(fi))
                            {
                                ass = Assembly.LoadFrom(fi);
                            }
                        }
                    }
                    // An unresolved name is reported through ProgressNotification and null is
                    // returned, so the runtime then raises its usual load failure.
                    if (ass == null)
                    {
                        ProgressNotification.ProgressException(null,
                            ExceptionHandling.CreateException(CLASS_NAME, "CurrentDomain_AssemblyResolve", 0, "Assembly '" + e.Name + "' not found"));
                    }
                }
            }
            return ass;
        }

        #endregion

        /// <summary>
        /// System maintenance process
        /// </summary>
        public static void Maintenance()
        {
        }
    }
}
