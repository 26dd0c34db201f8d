/*
 * Starts a Windows Forms desktop application and shuts it down. Main sets the culture, hooks the
 * exception and exit handlers, checks the data root folder and configuration, then shows a splash
 * screen while it parses the command line and takes a per-session mutex. A read-only DISK marker
 * file can switch the application into viewer mode. It then initializes the shared modules in a
 * fixed order, launches an RPC server child process, and runs the main form. When the main
 * thread's message loop ends, the exit handler releases the mutex, disconnects the license and
 * kills the RPC server process that this program started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Permissions;

using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.AfterInstallation;
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Plugin;
using TORLATIX.Core.Hosting;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ServiceHost;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.Plugin;
using CalveFen.Rpc.ClientNet48;
using TORLATIX.ValvaRia.SDK.GIS.LoggingExtensions;
using TORLATIX.ValvaRia.SplashScreen;
using static TORLATIX.Core.VXToV8Translation;
using Application = System.Windows.Forms.Application;


namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Holds the entry point and the process-wide state that Main sets up and the exit and
    /// exception handlers later read.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Used as the scope key for every translation lookup and log call in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX";

        /// <summary>
        /// Created in the static constructor, so the resolver is in place before Main touches any
        /// type; GetAssembliesPath also reads it through reflection.
        /// </summary>
        private static VxAssemblyResolver _assemblyResolver;

        // the thread Main runs on (the type is first used there)
        private static readonly Thread _mainThread = Thread.CurrentThread;

        // the RPC server this program started (its exit stops that one, not another session's)
        private static Process _rpcServer;

        #region Constructors

        /// <summary>
        /// Runs before Main, so any assembly the runtime cannot find on its own is passed by name
        /// to the resolver from the very first type load.
        /// </summary>
        static Program()
        {
            _assemblyResolver = new VxAssemblyResolver();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => _assemblyResolver.AssemblyResolve(args.Name);
        }

        #endregion

        [STAThread]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]        
        static void Main(string[] args)
        {
            bool isTurkishCulture = false;
            //-----Hard Coded Turkish dil desteği------
            if (CultureInfo.CurrentCulture.Name == "tr-TR")
            {
                // Only the main thread's formatting culture is switched to invariant; translated
                // texts still come out in Turkish through the language change below.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                TORLATIX.Core.Translation.ChangeLanguage("TUR_TR");
                // The flag is handed to Shared.Start later, after the shared modules are
                // initialized.
                isTurkishCulture = true;
            }

            // preload the logger so unit tests can continue logging when LoggerConfiguration.Setup is re-invoked
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoggerConfiguration).TypeHandle);

            // Both handlers are registered before any form exists, so failures during the rest of
            // startup are logged too.
            Application.ApplicationExit += Application_ApplicationExit;
            Application.ThreadException += Application_ThreadException;

            // With CatchException, exceptions on UI threads go to Application_ThreadException;
            // exceptions on other threads reach the domain handler on the next line.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Monitoring starts only when the program is neither in viewer mode nor running on a
            // demo key.
            if (!Super.ViewerMode && !TORLATIX.Net.Net.VXKeyIsDemo)
            {
                VXMonitoringGateway.Startup(V9DataStructure.RootFolder);
            }

            APIInitializer.Initialize();

            // Initialize GIS license monitoring
            GisLicense.Initialize();

            ConfigurationUpdateRunner.Run();

            TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.ErrorEvent, clsCore.enmClassTypes.cltSupport, CLASS_NAME, "Main", "Assemblies path = " + GetAssembliesPath());

            // Captured before the documents root may be redirected below;
            // MultiUserManagement.CheckUserConfig later receives this earlier value.
            var currentRootFolder = V9DataStructure.RootFolder;
            // A missing root folder is replaced by the common company data path, and only then is
            // validity checked.
            if (!Directory.Exists(V9DataStructure.RootFolder))
                VXRootPathsProvider.DocumentsRootPath = TORLATIX.Core.clsCore.AbsCommonCompanyDataPath;

            if (!V9DataStructure.IsRootFolderValid())
            {
                // invalid root folder detected, log error and terminate application
                string title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValvaRiaVX_RootFolderValidationTitle", "Invalid root folder");
                string msg = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValvaRiaVX_RootFolderValidation", "Invalid root folder detected: \"{0}\". Application will terminate.", V9DataStructure.RootFolder);
                VXMessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                var logger = Logger.Get<V9DataStructure>(VXComponent.ValvaRiaApplication);
                logger.Error(msg);

                // Exits with code 1 before the splash screen is shown or the mutex is taken, so
                // nothing needs to be closed or released.
                Environment.Exit(1);
            }
            
            // so that global callbacks may use "Logger.Get" methods
            InitializeSdkGisLogging();
            // The check rethrows on failure, so a configuration that cannot be read stops startup
            // here and reaches the unhandled-exception handler.
            ValidateConfigurationSerialization();

            SplashScreenGateway.Show(null, 10, TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValvaRiaVX_SplashScreenLoading", "Loading modules..."));
            Cursor.Current = Cursors.WaitCursor;

            // The returned session name is part of the mutex name, so different sessions can run
            // side by side; for example, product "X" and session "A" give "TORLATIX$App$X$A".
            string sessionName = TORLATIX.Core.Core.CommandLine.Process(args);

            // With NoWindow the mutex is never requested, so headless runs start even while a
            // windowed instance of the same session is open.
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.CommandLine.NoWindow || (TORLATIX.ValvaRia.ValvaRiaCommon.CreateMutex("TORLATIX$App$" + Application.ProductName + "$" + sessionName)))
            {
                bool viewerMode = TORLATIX.Core.Core.CommandLine.ViewerMode;
                // Looks for files starting with DISK at the drive root of the data folder; only
                // the first match's read-only flag decides.
                string[] drivesInfo = Directory.GetFiles(Path.GetPathRoot(V9DataStructure.RootFolder), "DISK*");
                if (drivesInfo.Length > 0 && new FileInfo(drivesInfo[0]).IsReadOnly) // if the disk is marked as read-only then the application is in viewer mode
                {
                    SetupGStramer(); // to make license work
                    // The viewer key mode and id are set before Shared.Init, which then receives
                    // viewerMode as true.
                    TORLATIX.Net.Net.VXKeyMode = TORLATIX.Net.Enums.LicMode.Viewer;
                    TORLATIX.Net.Net.VXKeyId = "VIEWER";
                    viewerMode = true;
                }

                TORLATIX.Core.Core.Application.ReadOnlyMode = viewerMode;
                // Cleared first so viewer mode always ends with Citrix mode off; only non-viewer
                // runs read the setting.
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CitrixMode = false;

                if (!viewerMode)
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CitrixMode = Convert.ToBoolean(TORLATIX.App.ValvaRia.VX.Properties.Settings.Default.CitrixMode);

                if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CitrixMode)
                    SplashScreenGateway.UpdateProgress(TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpdateUserConfiguration", "Update user configuration"), true);

                if (!viewerMode)
                    TORLATIX.ValvaRia.MultiUserManagement.CheckUserConfig(currentRootFolder);

                // The order matters: shared init, translation routing, callback dispatcher,
                // maintenance, shared start, then the RPC server. The main form is built only
                // after all of these have run.
                Shared.Init(viewerMode);
                IFaceVXTranslation.RouteVXTranslation(IFaceV8Translation);

                Init();

                Shared.Maintenance();
                Maintenance();

                Shared.Start(isTurkishCulture);

                Start();

                if (!TORLATIX.ValvaRia.Database.TORLATIXCommon.CommandLine.NoWindow)
                {
                    // Stored in WCProject.MainForm before Run; Run blocks until this form's loop
                    // ends, which raises ApplicationExit on the main thread.
                    WCProject.MainForm = new MainForm();
                    Application.Run((MainForm)WCProject.MainForm);
                }
            }
            else
            {
                // When a license activation code was passed, the message asks the user to close
                // the running instance and retry, instead of only reporting it.
                string message = string.IsNullOrEmpty(TORLATIX.Core.Core.CommandLine.LicenseActivationCode) ?
                    TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgAppAlreadyRunning", "The {0} application is already running on this computer!", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Name) :
                    TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgAppAlreadyRunningTryAgain", "The {0} application is already running on this computer. Turn it off and try again.", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Name);

                // The splash was shown before the mutex check, so it is closed first to keep the
                // message box from being covered.
                SplashScreenGateway.Close();
                VXMessageBox.Show(message + "\n", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        private static void SetupGStramer()
        {
            // Resolves against the base directory's parent without normalizing; for example, a
            // base of C:\App\bin\ gives C:\App\bin\..\Assemblies\gstreamer, and the PATH check
            // below compares against that exact string.
            string gstreamerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\", "Assemblies", "gstreamer");

            // set enviroment variables for gstream
            Environment.SetEnvironmentVariable("GSTREAMER_1_0_ROOT_X86", gstreamerPath, EnvironmentVariableTarget.Process);
            string pathEnv = Environment.GetEnvironmentVariable("PATH");
            // When PATH is unset, only the GStreamer root variable is set, and PATH stays unset.
            if (pathEnv != null)
            {
                if (!pathEnv.Contains(gstreamerPath))
                {
                    // preappend gstreamer path to enviroment PATH variable
                    pathEnv = gstreamerPath + ";" + pathEnv;
                    Environment.SetEnvironmentVariable("PATH", pathEnv, EnvironmentVariableTarget.Process);
                }
            }
        }

        private static void ValidateConfigurationSerialization()
        {
            try
            {
                // Reading the property forces ServiceHostHelper's static initialization, so a
                // broken configuration surfaces as a TypeInitializationException.
                var config = ServiceHostHelper.Configuration;
            }
            catch (TypeInitializationException ex)
            {
                // The configuration error sits two levels down; only a message naming the Oracle
                // client section gets a dialog, and every case is rethrown.
                var configException = ex.InnerException?.InnerException as System.Configuration.ConfigurationErrorsException;
                if (configException != null && configException.BareMessage != null && configException.BareMessage.Contains("oracle.dataaccess.client"))
                {
                    string caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "OracleClientValidation_Caption", "Configuration system failed to initialize");
                    string text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "OracleClientValidation_Text", "Unrecognized Oracle section configuration. Please install Oracle client first");
                    VXMessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                throw;
            }

        }

        private static string GetAssembliesPath()
        {
            // Calls the resolver's non-public instance method; a null result becomes an empty
            // string for the log line.
            return typeof(VxAssemblyResolver)
                .GetMethod("GetAssembliesPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(_assemblyResolver, new object[0]) as string ?? string.Empty;
        }

        private static void Init()
        {
            CallBackDispatcher.Init();
        }

        public static void Start()
        {
            StartRpcServer();
            // The factory returns the same client singleton on every call; it is set even when no
            // server could be started.
            RpcFeatures.SetDefaultRpcClient(() => ValvaRiaRpcClient.Instance);
        }

        private static void StartRpcServer()
        {
            // An installed program runs from under ProgramRoot; the whole tree is searched, and
            // the first server executable found is used.
            if (Application.StartupPath.StartsWith(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot))
            {
                var parentRootDir = new DirectoryInfo(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot);
                FileInfo file = parentRootDir.GetFiles("CalveFen.Rpc.Server.exe", SearchOption.AllDirectories)
                   .FirstOrDefault();

                if (file == null)
                {
                    Logger.Get(nameof(Program), VXComponent.ValvaRiaApplication).Warning(
                        TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerNotFound_Title", "ValvaRia RPC Server Not Found"),
                        TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerNotFound_Msg", "The required RPC Server executable file could not be found. Please reinstall the application.")
                    );
                    // Without the server executable only a warning is logged, and startup
                    // continues.
                    return;
                }

                var processStartInfo = new ProcessStartInfo()
                {
                    FileName = file.FullName,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true
                };

                _rpcServer = Process.Start(processStartInfo);
                return; // exit method after starting server
            }

            // The development layout is assumed five directory levels up from the startup path;
            // for example, repo\a\b\c\d\e\ resolves to repo\.
            var assemblyDir = System.IO.Path.GetFullPath(Path.Combine(Application.StartupPath, @"..\..\..\..\..\"));

            // Fallback for development environment: build and run from source
            var projectFile = Path.Combine(
                assemblyDir,
                @"CalveFen\CalveFen.Rpc\CalveFen.Rpc.Server\CalveFen.Rpc.Server.csproj");


            if (!File.Exists(projectFile))
            {
                MessageBox.Show(
                    "The required RPC Server project file could not be found. Please check the project path.",
                    "ValvaRia RPC Server Project Not Found",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
            var psi = new ProcessStartInfo()
            {
                FileName = "dotnet",
                Arguments = $"build \"{projectFile}\" --configuration Debug"
            };

            // Startup blocks until the Debug build finishes; if the build yields no executable, no
            // server is started and no message is shown.
            using(var startInfo = Process.Start(psi))
                startInfo.WaitForExit();


           var exePath =  Path.Combine(Path.GetDirectoryName(projectFile), @"bin\Debug\net6.0\CalveFen.Rpc.Server.exe");
            if (File.Exists(exePath))
            {
                _rpcServer = Process.Start(exePath);
            }            

        }

        public static void Exit()
        {
            // The license is disconnected before the RPC connection is torn down.
            if (ValvaRiaCommon.Application.Environment.IsLicenseInitialized)
            {
                ValvaRiaCommon.Application.Environment.CurrentLicense.Disconnect();
            }

            TerminateRpcServer();
        }

        private static void TerminateRpcServer()
        {
            // The client is disposed before the server process is killed, so the client is not
            // left connected to a process that is gone.
            CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.Instance.Dispose();

            // The server this program started, if it started one (another session's server is left running)
            if (_rpcServer != null && !_rpcServer.HasExited)
                _rpcServer.Kill();
        }

        static void InitializeSdkGisLogging()
        {
            // this power-up function must be called BEFORE the setting of SDK license
            SdkGisLogger.InitializeSdkGisLogging(VXComponent.ValvaRiaApplication);
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Mono raises ApplicationExit whenever a thread's message loop ends (the splash screen's, the loading
            // box's): the program exits only when the main window's loop ends, on the main thread
            if (Thread.CurrentThread != _mainThread)
                return;

            // Shared modules shut down first, then the session mutex is freed, then the license
            // and RPC server are released.
            Shared.Exit();

            ValvaRiaCommon.ReleaseMutex();

            Exit();
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The splash and loading box are closed so they do not stay on screen over the error.
            SplashScreenGateway.Close();
            LoadingBoxGateway.Close(true);
            Logger.Get(VXComponent.DevSupport, sender).Exception(e.Exception, "");
            // Exceptions whose text mentions PdfSharp are logged only, with no notification to the
            // user.
            if (!e.Exception.ToString().Contains("PdfSharp"))
                TORLATIX.Core.ProgressNotification.ProgressSimple(null, Logging.enmMsgTypes.Error, "Applicaton thread exception: " + e.Exception.ToString());

        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            SplashScreenGateway.Close();
            LoadingBoxGateway.Close(true);
            // ExceptionObject need not be an Exception; an empty one is logged in that case so the
            // log call still gets an exception.
            var ex = e.ExceptionObject as Exception ?? new Exception();
            Logger.Get(VXComponent.DevSupport, sender).Exception(ex, "CurrentDomain_UnhandledException");
            TORLATIX.Core.ProgressNotification.ProgressSimple(null, Logging.enmMsgTypes.Error, "Domain unhandled exception: " + e.ToString());
        }

        public static void Maintenance()
        {            
        }
    }		
}
