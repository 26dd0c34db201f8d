using System;
using System.ComponentModel;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using System.Resources;
using System.Linq;
using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.Core;
using static TORLATIX.Core.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.UI.Components.Login;
using TORLATIX.Data;
using TORLATIX.App.ValvaRia.MetaDB.Report;
using System.Reflection;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    static class Program
    {
        private static MetaDBAssemblyResolver _assemblyResolver;

        /// <summary>
        /// Runs before Main, so the resolver is hooked before Main touches any types from
        /// assemblies it has to locate.
        /// </summary>
        static Program()
        {
            _assemblyResolver = new MetaDBAssemblyResolver();

            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                return _assemblyResolver.AssemblyResolve(args.Name);
            };
        }

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Cursor.Current = Cursors.WaitCursor; // Cursor will be wait until the initialization of the main form is done.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Process the command line
            string commandLine = CommandLine.Process(args);

            // Init and start languages
            Shared.Init(false);

            // Mutex identifiying this application to be primary
            if (ValvaRiaCommon.CreateMutex("TORLATIX$App$" + TORLATIXCommon.Application.Name + "$" + commandLine))
            {
                // Add the even handler for this application's idle processing event.
                // This method will be called when the thread is about to go into an idle
                //	state (for example, no messages are waiting in its message queue).
                Application.Idle += new EventHandler(Application_Idle);

                // Add the even handler for this application being terminated.
                // This method will be called when the application is terminated.
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);


                // Runs before Shared.Start and before the login.
                Maintenance();

                Shared.Start(false);
                Start();

                // Login required...
                LoginManager loginForm = new LoginManager(TORLATIXCommon.Application.Title);
                // Any result other than OK leaves Main without running a form, and the application
                // ends.
                if (loginForm.ShowDialog(ShowMode.Select, PresetMode.SelectPreset, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    // handle login functionality:
                    string strUserKey = ((USER)(loginForm.comboUserName.SelectedItem)).USER_Key;
                    string strPassWord = loginForm.textUserPassword.Text;
                    TORLATIXCommon.Application.CurrentUser = new User(strUserKey, strPassWord, "Login user");

                    // System database connector and database are required for the login
                    TORLATIXCommon.Application.Environment.SystemConnector = new DataConnector(loginForm.ConnectionInfo);
                    // This reads SystemConnector, so it must follow the assignment above. The
                    // system database gets its own connector derived from it with "WCSYS".
                    TORLATIXCommon.Application.Environment.SystemDatabase = new SystemDatabase(new DataConnector(TORLATIXCommon.Application.Environment.SystemConnector, "WCSYS", true), false);

                    // Called only after the user and both system environment entries are set.
                    Shared.AfterLogin();

                    MetaDBMainForm f = new MetaDBMainForm();
                    // The switch is matched case-insensitively, at any position among the
                    // arguments.
                    if (args.Any(x => x.EqualsCaseLess("/enableReportDesign")))
                    {
                        f.EnableReportDesign = true;
                    }

                    Application.Run(f);
                }
            }
            else
            {
                // The mutex name includes the processed command line. Instances with different
                // command lines can therefore run side by side, and only an identical one reaches
                // this message.
                MessageBox.Show($"The {TORLATIXCommon.Application.Name} application is already running on this computer!\nDas {TORLATIXCommon.Application.Name} Programm läuft bereits auf diesem Computer!",
                                TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // Called at the start of the application
        public static void Start()
        {
            // the database updates before indexing go through the installation's RPC server, as in VX
            TORLATIX.ValvaRia.Database.RpcImplementation.RpcFeatures.SetDefaultRpcClient(() => CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.Instance);
            // new index databases (and an index's copy) are created through the program's database callback dispatcher, as in VX
            TORLATIX.App.ValvaRia.VX.CallBackDispatcher.Init();
        }


        // Called at the end of the application.
        public static void Exit()
        {

        }

        private static void Application_Idle(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shared cleanup and Exit run first. The mutex is released last, so a new instance cannot
        /// start while cleanup is still running.
        /// </summary>
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            Shared.Exit();
            Exit(); // End of the application.
            ValvaRiaCommon.ReleaseMutex();
        }

        /// <summary>
        /// Maintenance hook called at startup
        /// </summary>
        public static void Maintenance()
        {
        }

        /// <summary>
        /// Returns more specific information about a assembly
        /// </summary>
        /// <value>An array of string that has the following values: name, path, version </value>
        [ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            // Builds a new array on each get: name, location, version.
            get
            {
                //Returns "TORLATIX.App.ValvaRia.MetaDB" and so on
                string[] infos = new string[3];
                infos[0] = Assembly.GetExecutingAssembly().GetName().Name;
                infos[1] = Assembly.GetExecutingAssembly().Location;
                infos[2] = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                return infos;
            }
        }
    }
}
