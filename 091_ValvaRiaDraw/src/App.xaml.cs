/*
 * Starts the drawing application in one of two modes. The first is a hidden export run: it opens a
 * zipped project, saves one named page as an image and shuts down. The second is an interactive
 * run with a splash screen, licensing, monitoring and a visible main window. OnStartup first
 * redirects NLog file targets, hooks assembly resolution and exception logging, creates the temp
 * folder and fills ViewModelData with settings and UI callbacks, then calls base.OnStartup. Each
 * mode stores its project-loading step in ViewModelData.ProjectLoadAction, a delegate taking a
 * canvas and an image, instead of running it directly.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Net.Licensing.Models;
using NLog;
using NLog.Targets;
using TORLATIX.ValvaRia.Monitoring;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Settings;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
    private static readonly Logger m_log = NLog.LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Set only on the export path; static so OnExit can skip saving settings and emptying the temp
    /// folder for export runs.
    /// </summary>
    private static bool isBackgroundProcess = false;

    private void App_Startup(object sender, StartupEventArgs e)
    {
        ViewModelData.SettingsProjectSettings = new ProjectSettings();
        // Export needs at least four arguments: the flag, project file, page name and output path,
        // e.g. "--exportImage p.zip Page1 out.png"; with three or fewer the interactive path runs.
        if (e.Args.Length > 3 && e.Args.First() == "--exportImage")
        {
            isBackgroundProcess = true;

            // Returns straight after showing the hidden window, so the splash screen, licensing
            // and monitoring are skipped in export runs.
            ExportImage(e.Args[1], e.Args[2], e.Args[3]);
            // Shutdown is requested by the load action once the export has finished.
            return;
        }

        // Create the splashscreen
        var splashScreen = new System.Windows.SplashScreen("SplashScreen.png");
        splashScreen.Show(true);

        // Captured by the load delegate below and assigned only when its open call completes; it
        // stays false if that has not happened before the check after the window is shown.
        bool isProjectOpen = false;

        if (e.Args.Any())
        {
            // If started from ValvaRia we have command line arguments.
            ViewModelData.Settings.IsProjectFromVX = true;
            // The project path comes from ProjectSettingsManager, not from the arguments
            // themselves.
            var projectFile = ProjectSettingsManager.GetProjectFilePathForVxStartedMode();

            ViewModelData.ProjectLoadAction = async (canvas, image) => isProjectOpen = await ProjectManager.OpenZippedProjectAsync(canvas, image, projectFile);
        }
        else
        {
            ViewModelData.Settings.IsProjectFromVX = false;
            ViewModelData.ProjectLoadAction = async (canvas, image) => await ProjectManager.ChangeBackgroundAsync(image, canvas);
        }

        // The second argument is passed only when more than two arguments exist: for {"a","b","c"}
        // it is "b"; otherwise an empty string is passed.
        if (e.Args.Length > 2)
        {
            Licensing.InitializeLicense(e.Args[1]);
        }
        else
        {
            Licensing.InitializeLicense(string.Empty);
        }

        var monitoringDbPath = Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Monitoring");
        var caFilePath = Path.Combine(V9DataStructure.RootFolder, "Common", "Config", "Monitoring", "ca.cert");

        WebIntegrationConfig monitoringCfg = TORLATIX.Net.Licensing.Utils.WebIntegrationConfigProvider.GetConfig(null);

        // The version reported is the entry assembly's product version, read from its file on
        // disk.
        MonitoringConnector.Startup(monitoringDbPath, caFilePath, monitoringCfg.MonitoringServerUrl, Licensing.KeyId, FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location)?.ProductVersion, "ValvaRiaDraw");

        MainWindow mainWindow = new MainWindow();
        mainWindow.Show();


        Version Ver = Assembly.GetEntryAssembly().GetName().Version;
        mainWindow.Title = mainWindow.Title + string.Format(" [{0}]", Ver);

        if (ViewModelData.Settings.IsProjectFromVX)
        {
            // The window is closed when no project was opened and ProjectStatus is still None; the
            // title below is set even in that case.
            if (!isProjectOpen && ViewModelData.ProjectStatus.Equals(ProjectStatus.None))
            {
                mainWindow.Close();
            }

            // ObjectName is shown when non-empty, otherwise ProjectName.
            mainWindow.Title = mainWindow.Title + string.Format(" - ({0})", string.IsNullOrEmpty(Config.ObjectName) ? Config.ProjectName : Config.ObjectName);
        }

        var canvas = mainWindow.Mvvm.drawingCanvas;
        canvas.RefreshClip();
        ProjectManager.SetProjectGridProperties(canvas);
    }

    /// <summary>
    /// The delegate opens the project and looks up both the grid and the page; if either is missing
    /// nothing is saved. The finally block shuts the application down in every case, including when
    /// opening throws.
    /// </summary>
    private static void ExportImage(string projectFileName, string pageName, string outputPath)
    {
        ViewModelData.ProjectLoadAction = async (canvas, image) =>
        {
            try
            {
                await ProjectManager.OpenZippedProjectAsync(canvas, image, projectFileName);

                // The hidden MainWindow is the only window this mode creates, so Windows[0] refers
                // to it.
                var gridContainer = LogicalTreeHelper.FindLogicalNode(Application.Current.Windows[0], "gridContainer") as Grid;
                // The match is exact and case-sensitive; the first page with that name is used.
                var page = ViewModelData.Pages.FirstOrDefault(x => x.Name == pageName);
                if (page != null && gridContainer != null)
                {
                    ProjectManager.OpenPage(page, gridContainer);
                    ImageHandler.SaveCurrentPageToImage(gridContainer, page, outputPath);
                }
            }
            finally
            {
                Application.Current.Shutdown();
            }
        };
       
        // Far off-screen, zero-sized, borderless and hidden from the taskbar, so the window still
        // loads its content without being seen.
        new MainWindow() { Top = -1000000, Left = -1000000, Width = 0, Height = 0, WindowStyle = WindowStyle.None, ShowInTaskbar = false}.Show();
    }

    private AssemblyResolver assemblyResolver = new();

    /// <summary>
    /// Order matters: logging is redirected first so later failures reach the log files, and the
    /// resolver is hooked before view-model setup. If any step throws, the error is logged and the
    /// app shuts down unless a MainWindow has already loaded.
    /// </summary>
    protected override void OnStartup(StartupEventArgs e)
    {
        try
        {
            SetupLogging();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => assemblyResolver.AssemblyResolve(args.Name);


            SetupErrorHandlers();
            CreateTempIfNotExists();

            InitializeViewModel();
            base.OnStartup(e);
        }
        catch (Exception ex)
        {
            LogUnhandledException(ex, "App.OnStartup");
            if (!IsMainWindowLoaded())
            {
                Application.Current.Shutdown();
            }
        }
    }
    private bool IsMainWindowLoaded()
    {
        var isMainWindowLoaded = false;
        foreach (Window window in Application.Current.Windows)
        {
            // Checks every window without stopping early; true if any of them is a loaded
            // MainWindow.
            isMainWindowLoaded |= window is MainWindow _ && window.IsLoaded;
        }
        return isMainWindowLoaded;
    }
    private void CreateTempIfNotExists()
    {
        if (!Directory.Exists(ProjectManager.Temp))
        {
            Directory.CreateDirectory(ProjectManager.Temp);
        }
    }
    protected override void OnExit(ExitEventArgs e)
    {
        if (!isBackgroundProcess)
        {
            // Settings are saved before base.OnExit, and the temp folder is emptied after it.
            SettingsManager.SaveSettings(ViewModelData.Settings);
        }
        base.OnExit(e);
        if (!isBackgroundProcess)
        {
            SettingsManager.EmptyTempFolder();
        }
    }

    private void InitializeViewModel()
    {
        ViewModelData.Settings = InitializeSettings();

        ViewModelData.ConfirmFunc = (string message, string caption) =>
        {
            // The default button is No, so pressing Enter declines.
            var result = System.Windows.MessageBox.Show(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

            return result == MessageBoxResult.Yes;
        };

        ViewModelData.FileOpenFunc = () =>
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                InitialDirectory = ViewModelData.Settings.InitialDirectory
            };

            // Cancelling or closing the dialog returns null instead of a path.
            if (dialog.ShowDialog() != true)
                return null;

            return dialog.FileName;
        };

        ViewModelData.GetInputFunc = (message, caption, defaultAnswer) =>
        {
            // Owned by MainWindow so the box stays in front of it; cancelling returns null.
            InputBox inputBox = new (message,
                                            caption,
                                            defaultAnswer,
                                            System.Drawing.SystemIcons.Question.ToImageSource())
            {
                Owner = MainWindow
            };

            if (inputBox.ShowDialog() != true)
                return null;

            return inputBox.Answer;
        };

        ViewModelData.InitializeRibbonData();
    }

    private ApplicationSettings InitializeSettings()
    {
        ApplicationSettings settings;

        if (File.Exists(SettingsManager.SettingsFileName))
        {
            // A settings file that exists but loads as null falls back to the defaults without
            // saving them; UpdateSymbols runs in both cases.
            settings = SettingsManager.LoadSettings() ?? Settings.DefaultSettings.Settings;
            settings.UpdateSymbols();
        }
        else
        {
            settings = Settings.DefaultSettings.Settings;
            // When no settings file exists, the defaults are written immediately, so the next
            // start loads them from disk.
            SettingsManager.SaveSettings(settings);
        }

        return settings;
    }

    private void SetupLogging()
    {
        foreach (FileTarget fileTarget in NLog.LogManager.Configuration.AllTargets.Where(t => t is FileTarget).Cast<FileTarget>())
        {
            // The layout's string form is quoted, e.g. "'logs/app.log'", which trims to "app.log";
            // only the file name is kept, under LogsDirectory.
            var logFileName = Path.GetFileName(fileTarget.FileName.ToString().Trim('\''));
            fileTarget.FileName = Path.Combine(SettingsManager.LogsDirectory, logFileName);
        }

        // Makes existing loggers pick up the changed targets.
        NLog.LogManager.ReconfigExistingLoggers();
    }

    private void SetupErrorHandlers()
    {
        AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            LogUnhandledException((Exception)e.ExceptionObject, "AppDomain.CurrentDomain.UnhandledException");

        TaskScheduler.UnobservedTaskException += (s, e) =>
        {
            LogUnhandledException(e.Exception, "TaskScheduler.UnobservedTaskException");
            // Marking the exception observed stops it from escalating further.
            e.SetObserved();
        };

        DispatcherUnhandledException += (s, e) =>
        {
            LogUnhandledException(e.Exception, "Application.Current.DispatcherUnhandledException");
            // Handled keeps the dispatcher running after the error is logged, instead of ending
            // the app.
            e.Handled = true;
        };
    }

    private void LogUnhandledException(Exception exception, string @event)
    {
        m_log.Fatal("Unhandled exception from event: '{0}'. Exception: {1}", @event, exception);
    }
}
