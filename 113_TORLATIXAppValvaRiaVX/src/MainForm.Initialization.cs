/*
 * Builds and wires up the main window at startup, and also holds the project backup restore and
 * the bulk rounding of measured values. The constructor publishes the form through
 * Super.TheMainForm, runs Initialize and then restores the saved screen layout. Initialize creates
 * the designer controls. Outside design mode it then sets up, in a fixed order, the language,
 * window size, module icons, progress reporting, event handlers, upload and download managers, the
 * ribbon, a free-space timer, the MQ handler, plugins, OCR, autonaming, license text, templates
 * and a 3D viewport warm-up. Enterprise events are attached on a background task, and their
 * handlers hop back to the UI thread with Invoke or BeginInvoke before touching controls.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using TORLATIX.App.ValvaRia.VX;

using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectExplorer.TreeViews;
using TORLATIX.App.ValvaRia.VX.UI.Profiles;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.GIS;
using TORLATIX.App.ValvaRia.VX.UI.Logs;
using TORLATIX.App.ValvaRia.VX.UI.Macros;
using TORLATIX.App.ValvaRia.VX.UI.FeaturesProvider;
using TORLATIX.App.ValvaRia.VX.UI.TaskDialogs;

using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro.Expressions;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectExplorer;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectExplorer.InsertComponentResolvers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Measurement3d;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.ECor;
using TORLATIX.App.ValvaRia.VX.LOGIC.ECor.MessageHandlers;
using TORLATIX.App.ValvaRia.VX.LOGIC.ECor.Network.REST;
using TORLATIX.App.ValvaRia.VX.LOGIC.ECor.REST;
using TORLATIX.App.ValvaRia.VX.LOGIC.ECor.UI;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExternalTools;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExternalTools.DLLPorts;
using TORLATIX.App.ValvaRia.VX.LOGIC.Scanner;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.App.ValvaRia.VX.Services.ExternalTools;
using EFProject = TORLATIX.ValvaRia.Data.EF.PROJECT;
using EFProjectDir = TORLATIX.ValvaRia.Data.EF.PROJDIR;
using Visibility = System.Windows.Visibility;
using TORLATIX.App.ValvaRia.VX.UI.CAD;
using TORLATIX.App.ValvaRia.VX.UI.PublishProject;
using TORLATIX.App.ValvaRia.VX.UI.EnterpriseProjects;
using TORLATIX.App.ValvaRia.VX.UI.ReportRepository;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Behaviors;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Providers.CityGML;
using TORLATIX.ValvaRia.DataExchange.Providers.ESRIGeodatabase;
using TORLATIX.ValvaRia.DataExchange.Providers.ESRIShape;
using TORLATIX.ValvaRia.DataExchange.Providers.OSMO;
using TORLATIX.ValvaRia.DataExchange.Providers.Packed;
using TORLATIX.ValvaRia.DataExchange.Providers.Packed.Xlsx;
using TORLATIX.ValvaRia.DataExchange.Providers.PDF;
using TORLATIX.ValvaRia.DataExchange.Providers.SaniExpert;
using TORLATIX.ValvaRia.DataExchange.Providers.WinBlock;
using TORLATIX.ValvaRia.DataExchange.Providers.Excel;
using TORLATIX.ValvaRia.DataExchange.Providers.DXF;
using TORLATIX.ValvaRia.DataExchange.Providers.GeoPackage;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.GIS;
using TORLATIX.ValvaRia.GIS.GoogleAPI;
using TORLATIX.ValvaRia.GIS.UI;
using TORLATIX.ValvaRia.GIS.Utils;
using TORLATIX.ValvaRia.Import.UI;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Ins3D;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Monitoring.UI;
using TORLATIX.ValvaRia.OCR;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Properties;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
using TORLATIX.ValvaRia.WebIntegration.UI.Enterprise;
using ValvaRia.Backup;
using ValvaRia.Core.Models;
using ValvaRia.SharedResources;
using ValvaRia.Tools.Analyst;
using TORLATIX.ValvaRia.Reporting.PageCompositions;
using TORLATIX.Core;
using static TORLATIX.Core.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.ADS;


namespace TORLATIX.App.ValvaRia.VX
{
  public partial class MainForm : System.Windows.Forms.Form, IMainForm
  {
    #region "Private variables"

    /// <summary>
    /// Shared by the background handler-attachment tasks below, which call it through ?. when
    /// logging success or failure.
    /// </summary>
    private readonly TORLATIX.Core.Logs.ILogger _logger = TORLATIX.Core.Logs.Logger.Get<MainForm>(TORLATIX.Core.Logs.VXComponent.CoreApplication);

    /// <summary>
    /// Alpha 0xFF makes this color fully opaque; the other three arguments are its red, green and
    /// blue parts.
    /// </summary>
    private System.Drawing.Color m_MainColorBlueDark = System.Drawing.Color.FromArgb(0xFF, 101, 145, 205);
    private int m_docNumber = 1;
    private Guid m_LastOpenProjectId = System.Guid.Empty;
    private string m_NavigationPaneTextValvaRia = "";
    private string m_NavigationPaneTextValvaRiaAnalyst = "";
    private Dictionary<ToolBase, bool> _contextDisabledToolButtons = new Dictionary<ToolBase, bool>();
    private Dictionary<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup, bool> _contextDisabledModules = new Dictionary<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup, bool>();

    /// <summary>
    /// Created as a field initializer, so it exists before the constructor body and Initialize run.
    /// </summary>
    private readonly ValvariaDrawRunnerService _valvariaDrawRunnerService = new ValvariaDrawRunnerService();

    #endregion

    #region "Properties"

    /// <summary>
    /// Only code inside MainForm can set this; other classes can only read it.
    /// </summary>
    internal String LoggedUserName { get; private set; }

    public bool Measurement3DInProgress { get; private set; }

    /// <summary>
    /// Read by MainForm_MdiChildActivate: while it is true, activation stays on the last MDI child
    /// instead of moving to the newly activated one.
    /// </summary>
    public bool FormSwitchInProgress { get; set; }

    #endregion

    #region "Singleton for Macros

    /// <summary>
    /// Returns the m_macros field as it currently stands; this getter never creates or replaces the
    /// router.
    /// </summary>
    public MacroActionHandlerRouter MacroHandler
    {
      get { return m_macros; }
    }

    #endregion


    #region "Constructor, Initialisers"
    /// <summary>
    /// De Facto Entry Point for ValvaRia VX 
    /// </summary>
    public MainForm()
    {

      // Assigned before Initialize, so any code reached during initialization that reads
      // Super.TheMainForm already sees this instance.
      Super.TheMainForm = this;

      Initialize();

      // Runs after Initialize has set the default size from the screen's working area, so saved
      // screen settings override that default.
      clsScreenSettingsHelper.RestoreScreenSettings(this, TORLATIXCommon.Application.Environment.ScreenSettingsPath);

    }

    #region "Initializer"

    private void Initialize()
    {
      // default(bool) is false, so UI automation for coded UI testing is turned off for the
      // Infragistics controls before any of them are created.
      Infragistics.Win.UltraControlBase.UIAutomationForCodedUITestingEnabled = default(bool);

      //// Inicializace
      InitializeComponent();

      Icon = TORLATIX.Core.UI.Properties.Resources.ValvaRia_VX;

      // In the designer only the components and icon are set up; everything that reads the
      // environment, files, network or license is skipped.
      if (!DesignMode)
      {
        // The third argument is the fallback text used when no translation is found; the final
        // true is passed on to the splash screen.
        SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXLoginMainModules", "Loading main aplication modules..."), true);

        // Inicializace jazyka,
        InitializeLanguage();

        // Leaves a 60-pixel margin in each dimension; for a 1920 by 1040 working area the window
        // becomes 1860 by 980.
        Height = Screen.PrimaryScreen.WorkingArea.Height - 60;
        Width = Screen.PrimaryScreen.WorkingArea.Width - 60;

        InitializeProjectList(); // Seznam projektů se musí inicializovat dříve než události, protože při inicializaci událostí se nastavuje vlastnost CurrentProject
        // Binds progress output to the MESSAGE and PROGRESS status panels, and is created before
        // the event handlers are wired.
        m_ProgressNotificationReceiver = new ProgressNotificationReceiver(this, this.barStatus.Panels["MESSAGE"], barStatus.Panels["PROGRESS"]);
        InitializeEventHandlers();

        // Both managers are set up after InitializeEventHandlers has started attaching the
        // enterprise handlers in the background.
        InitializeUploadManager();
        InitializeDownloadManager();

        // Upravy toolbaru
        ribbonCustomization = new VxRibbonBarCustomization(tlbrManager);

        #region CheckFreeSpace

        //check free space timer
        this.m_TimerCheckFreeSpace = new System.Windows.Forms.Timer();
        // This is a Windows Forms timer, so Tick runs on the UI thread and can touch controls
        // directly.
        this.m_TimerCheckFreeSpace.Tick += new EventHandler(this.TimerCheckFreeSpace_Tick);
        // 30000 ms means the free-space check runs every 30 seconds.
        this.m_TimerCheckFreeSpace.Interval = 30000;
        this.m_TimerCheckFreeSpace.Enabled = true;

        #endregion //CheckFreeSpace

        #region "MQ" Init
        // Only TypeInitializationException is caught here and is reported as a missing
        // redistributable package; any other exception from MQ setup leaves the constructor.
        try
        {
          SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXLoginMQHandlers", "Initializing  MQHandler..."), true);
          // The requested port comes from the command line, and Init reports success as a bool;
          // the message then shows the port read back from MQHandler.MQPort, while a false result
          // produces the no-free-port box.
          if (TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQHandler.GetInstance().Init(TORLATIX.Core.Core.CommandLine.MQPort))
          {
            ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MQListeningSocket", "MQ listening on socket: {0}", new object[] { TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQHandler.MQPort }));
          }
          else
          {
            VXMessageBox.Show("Unable to initialise the Message queue.\nNo free port found", "MQ Init failed", MessageBoxButtons.OK);
          }
        }
        catch (TypeInitializationException)
        {
          ShowMissingRedistributablePackage("2019");
        }
      #endregion
      #region "Inicializace pluginů"

      // Plugins are searched in two places: the Plugins folder under the program root and the one
      // under the data root.
      PluginRunner.LoadPlugins(TORLATIXCommon.Application.Environment.ProgramRoot + @"\Plugins", TORLATIXCommon.Application.Environment.DataRoot + @"\Plugins");

      #endregion

      // The OCR context is read from the Config\OCR path under the data root and stored globally
      // on OCR.Context.
      OCR.Context = OCRContext.Deserialize(TORLATIXCommon.Application.Environment.DataRoot + @"\ValvaRiaVX\Config\OCR");

      // Both autonaming instances are global statics, replaced here each time a MainForm is
      // initialized.
      AutoNaming.DefaultInstance = new DefaultAutonaming();
      AutoNaming.ProjectInstance = new ProjectAutonaming();

      var licenseEditionName = ValvaRiaCommon.Application.Environment.CurrentLicense.GetEditionName();
      // The edition suffix is added only when the edition name is non-empty; for example, a name
      // "App" with edition "Pro" becomes "App - Pro", while an empty edition leaves "App"
      // unchanged.
      TORLATIXCommon.Application.Name += (licenseEditionName != "" ? " - " + licenseEditionName : "");

      // Registers UseCatalogDatabase as a common checkbox setting whose default is false.
      TORLATIXCommon.Application.Configuration.SetCommon("UseCatalogDatabase", ConfigControl.Checkbox, false);
      this.barStatus.Panels["LICENSE"].Text = "#" + ValvaRiaCommon.Application.Environment.CurrentLicense.KeyId;

      // Must come after the edition suffix is appended, so the welcome tab shows the full
      // application name.
      this.tabDocument.Tabs["WELCOME"].Text = TORLATIXCommon.Application.Name;

      // Both directories must be set before LoadCatalogHeadersAsync, which reads from them.
      TemplateCatalogProvider.TemplateDirectory = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "Templates");
      TemplateCatalogProvider.CatalogDirectory = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "Catalogs");
      // The call is not awaited, so Initialize goes on without waiting for the catalog headers to
      // load.
      TemplateCatalogProvider.LoadCatalogHeadersAsync();

      ExportQueriesDefinitionProvider.CreateInstance();

      //eshot warm-up
      InitializeEyeshotEnvironment();


      }
    }

    /// <summary>
    /// Constructs one WCViewportLayout during startup and discards it; the instance is not kept
    /// anywhere, and only the act of constructing it serves as the warm-up.
    /// </summary>
    private void InitializeEyeshotEnvironment()
    {
      ManholeControls.WCViewportLayout warmUp = new ManholeControls.WCViewportLayout();
    }

    /// <summary>
    /// Opens the first module group and gives every named module group the same image for both its
    /// large and small header.
    /// </summary>
    private void InitializeProjectList()
    {
      // Rozbalení skupiy aplikace                      
      this.tlbrModules.Groups[0].Active = true;

      // Změna ikon
      this.tlbrModules.Groups[VALVARIA].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("ValvaRiaVX");
      this.tlbrModules.Groups[VALVARIA].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("ValvaRiaVX");
      this.tlbrModules.Groups[VALVARIA_MAP].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("ValvaRiaMap");
      this.tlbrModules.Groups[VALVARIA_MAP].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("ValvaRiaMap");
      this.tlbrModules.Groups[VALVARIA_3D].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("AlnoLor");
      this.tlbrModules.Groups[VALVARIA_3D].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("AlnoLor");
      this.tlbrModules.Groups[VALVARIA_WEB].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("ValvaRiaWeb");
      this.tlbrModules.Groups[VALVARIA_WEB].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("ValvaRiaWeb");
      this.tlbrModules.Groups[VALVARIA_INCLINATION].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Inclination");
      this.tlbrModules.Groups[VALVARIA_INCLINATION].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Inclination");
      this.tlbrModules.Groups[VALVARIA_CLEVERSCAN].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("CleverScan");
      this.tlbrModules.Groups[VALVARIA_CLEVERSCAN].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("CleverScan");
      this.tlbrModules.Groups[VALVARIA_DRAW].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ValvaRiaVXDraw");
      this.tlbrModules.Groups[VALVARIA_DRAW].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ValvaRiaVXDraw");
      this.tlbrModules.Groups[VALVARIA_PRINTING].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Print");
      this.tlbrModules.Groups[VALVARIA_PRINTING].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Print");
      this.tlbrModules.Groups[VALVARIA_EXPORT].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Export");
      this.tlbrModules.Groups[VALVARIA_EXPORT].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Export");
      this.tlbrModules.Groups[VALVARIA_VALIDATION].Settings.AppearancesLarge.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Validator");
      this.tlbrModules.Groups[VALVARIA_VALIDATION].Settings.AppearancesSmall.HeaderAppearance.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Validator");
    }

    /// <summary>
    /// In viewer mode the first tick stops, disposes and clears the timer, so free space is never
    /// updated there; otherwise it refreshes project free space every 30 seconds.
    /// </summary>
    private void TimerCheckFreeSpace_Tick(object sender, EventArgs e)
    {
      if (Super.ViewerMode)
      {
        this.m_TimerCheckFreeSpace.Stop();
        this.m_TimerCheckFreeSpace.Dispose();
        this.m_TimerCheckFreeSpace = null;
        return;
      }

      this.UpdateProjectFreeSpace();
    }

    /// <summary>
    /// Local form, toolbar and tab events are attached synchronously. Enterprise connector and
    /// upload events are attached on the thread pool, and then synchronizer and enterprise-list
    /// events are attached in a continuation. The first task catches its own exceptions, so the
    /// continuation runs whether or not that attachment succeeded.
    /// </summary>
    private void InitializeEventHandlers()
    {
      Messaging.NewMessage += Messaging_NewMessage;
      Messaging.ExecutionRequested += Messaging_ExecutionRequested;
      EnabledChanged += MainForm_EnabledChanged;
      Load += MainForm_Load;
      Shown += MainForm_Shown;
      FormClosing += MainForm_FormClosing;
      MdiChildActivate += MainForm_MdiChildActivate;
      ResizeEnd += MainForm_ResizeEnd;

      tlbrManager.ToolValueChanged += tlbrManager_ToolValueChanged;

      // Each change to the search box refilters the project list with the box's value converted to
      // a string.
      uteSearch.ValueChanged += (sender, args) =>
      {
        tlbrProjectGroups.FilterProjectList(Convert.ToString(uteSearch.Value));
      };

      tlbrProjectGroups.ItemClick += TlbrProjectGroupsOnItemClick;
      tlbrModules.ActiveGroupChanging += tlbrModules_ActiveGroupChanging;

      tabDocument.ActiveTabChanged += tabDocument_ActiveTabChanged;
      tabDocument.ActiveTabChanging += tabDocument_ActiveTabChanging;

      Task.Run(() =>
      {
        try
        {
          // Listen également aux événements du gestionnaire de connexion aux dépôts enterprise.
          EnterpriseWebConnector.Instance.LoggedIn += EnterpriseManager_LoginInChanged;
          EnterpriseWebConnector.Instance.LoggedOut += EnterpriseManager_LoginInChanged;
          EnterpriseUploadManager.Instance.EnterpriseUploadedProjectUpdated += EnterpriseUploadedProjectUpdated;
        }
        catch (Exception e)
        {
          _logger?.Exception(e, $"Cannot attach EnterpriseWebConnector handlers");
          return;
        }

        _logger?.Info($"EnterpriseWebConnector handlers successfully attached");
      }).ContinueWith((task) =>
      {
        try
        {
          // Synchronizing passes true and Synchronized passes false, so one method tracks both the
          // start and the end of a sync.
          EnterpriseRepositorySynchronizer.Instance.Synchronizing += () => EnterpriseSynchronizer_OnSynchronized(true);
          EnterpriseRepositorySynchronizer.Instance.Synchronized += () => EnterpriseSynchronizer_OnSynchronized(false);
          // Changes to the submitted state of an enterprise list entry refresh the enterprise
          // upload-media button.
          tlbrEnterpriseProjectGroups.SubmittedChanged += (sender, e) => RefreshEnterpriseUploadMediaButton();
          tlbrEnterpriseProjectGroups.ResetWorkOrder += (sender, e) => OnResetWorkOrder(e);
        }
        catch (Exception e)
        {
          _logger?.Exception(e, $"Cannot attach EnterpriseRepositorySynchronizer handlers");
          return;
        }

        _logger?.Info($"EnterpriseRepositorySynchronizer handlers successfully attached");
      });
    }

    /// <summary>
    /// Marks the uploaded project's directory as globally visible and commits the system database;
    /// if no valid directory is found for the project ID, nothing changes.
    /// </summary>
    private void EnterpriseUploadedProjectUpdated(object sender, ProjectUploadedEventArgs e)
    {
      var projectdir = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(e.Project.ProjectId);

      if (projectdir.IsValid())
      {
        projectdir.Data.PDIR_GlobalVisible = true;
        TORLATIXCommon.Application.Environment.SystemDatabase.Commit(true, false);
      }
    }

    /// <summary>
    /// May be raised from a background thread, so it re-posts itself with BeginInvoke, which does
    /// not block the caller. When a sync ends it refreshes the default and enterprise-local project
    /// lists. If the refresh task from an earlier end is still pending, no second one is started.
    /// </summary>
    private void EnterpriseSynchronizer_OnSynchronized(bool starting)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new Action(() => EnterpriseSynchronizer_OnSynchronized(starting)));
        return;
      }

      m_enterpriseIsSynchronizing = starting;
      RefreshEnterpriseUIElements();

      if (starting == false && refreshEnterpriseLocalListTask == null)
      {
        // The task only posts the refresh to the UI thread and then finishes, so its continuation
        // clears the field before the posted refresh has necessarily run.
        refreshEnterpriseLocalListTask = Task.Run(() =>
        {
          var action = new Action(() =>
          {
            var projectList = GetActiveProjectsList();
            tlbrProjectGroups.RefreshDefaultGroup(projectList);
            tlbrProjectGroups.RefreshEnterpriseLocalGroup();
          });

          BeginInvoke(action);
        }).ContinueWith(x => refreshEnterpriseLocalListTask = null);
      }
    }

    /// <summary>
    /// Uses Invoke, which blocks the raising thread until the UI thread has handled the change. On
    /// logout it closes the current project and shows the local project list again, while a login
    /// changes nothing here.
    /// </summary>
    private void EnterpriseManager_LoginInChanged(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new Action(() => EnterpriseManager_LoginInChanged(sender, e)));
        return;
      }

      //Uzavři aktuální projekt když localhost je odhlášen
      if (!EnterpriseWebConnector.Instance.IsLogged)
      {
        RunFunction_ProjectClose(false);
        EnterpriseWorkOrderControlVisibility(false);
      }

    }

    private void EnterpriseWorkOrderControlVisibility(bool show)
    {
      // The enterprise work-order list and the local project list are always shown in opposite
      // states.
      tlbrEnterpriseProjectGroups.Visible = show;
      tlbrProjectGroups.Visible = !show;
    }

    /// <summary>
    /// Returns silently when no project is open or the project's database files are not all local.
    /// It proceeds only when the dialog returns Yes and a backup folder has been chosen.
    /// </summary>
    private void RunFunction_BackupProjectRestore()
    {
      if (WCProject.CurrentProject == null)
      {
        return;
      }

      var projectPath = WCProject.CurrentProject.ThisProject.PRJ_Path;
      if (!BackupDatabase.IsAllFilesLocalDB(projectPath))
      {
        return;
      }

      using (var backupDialog = new BackupRestore(projectPath))
      {
        if (backupDialog.ShowDialog() == DialogResult.Yes)
        {
          if (string.IsNullOrEmpty(backupDialog.selectedBackup))
          {
            return;
          }

          var databaseName = string.Empty;
          var dbPath = Path.Combine(projectPath, "DB");
          // The project is closed before its database files are deleted and replaced.
          RunFunction_ProjectClose(false);
          // Directory.GetFiles lists only the top-level files of the DB folder, and this call sits
          // outside the try block.
          var dbFiles = Directory.GetFiles(dbPath);
          try
          {
            // The DB folder is emptied first, so the File.Copy calls below, which do not
            // overwrite, never collide with existing names.
            foreach (var file in dbFiles)
            {
              File.Delete(file);
              ProgressNotification.ProgressSimple(this, -1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_BackupProjectRestore_DeletedInfo", @"File ""{0}"" has been deleted for restore", file));
            }

            foreach (var file in Directory.GetFiles(backupDialog.selectedBackup))
            {
              var filename = Path.GetFileName(file);
              var destinationPath = Path.Combine(dbPath, filename);
              File.Copy(file, destinationPath);
              ProgressNotification.ProgressSimple(this, -1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_BackupProjectRestore_RestoredInfo", @"File ""{0}"" has been restored from ""{1}""", destinationPath, file));
              // Picks the main database file; for example, with Proj.db3 and Proj_Meta.db3 in the
              // backup, databaseName becomes Proj.db3. If several files match, the last one copied
              // wins.
              if (filename.EndsWith(".db3") && !filename.EndsWith("_Meta.db3"))
              {
                databaseName = filename;
              }
            }
          }
          catch (Exception)
          {
            // A failure at any point while deleting or copying shows this message, and the method
            // then still goes on to open the database.
            VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_BackupProjectRestore_FailedExceptionUserInfo", @"Project restore failed.
Please close all applications and manually copy the files from within ""{0}"" to ""{1}""", backupDialog.selectedBackup, dbPath), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }

          // If no matching .db3 file was copied, databaseName is empty and Path.Combine returns
          // the DB folder path itself.
          RunFunction_OpenDatabaseFile(Path.Combine(dbPath, databaseName));
        }
      }
    }

    /// <summary>
    /// Rounds every stored measurement in the current project's user database to the number of
    /// decimal places in settings, defaulting to 3. If no project is open, nothing runs. Math.Round
    /// rounds midpoints to the nearest even digit, and with 3 digits 12.34567 becomes 12.346.
    /// </summary>
    public void RunFunction_RoundValues()
    {
      int digits = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);

      WCProject.CurrentProject?.UserDatabase.ExecuteFunc<WCUSEREntities>(context =>
      {
        foreach (var section in context.SECTION)
        {
          if (section.OBJ_Length.HasValue)
          {
            section.OBJ_Length = Math.Round(section.OBJ_Length.Value, digits);
          }

          if (section.OBJ_FromNodeInvert.HasValue)
          {
            section.OBJ_FromNodeInvert = Math.Round(section.OBJ_FromNodeInvert.Value, digits);
          }

          if (section.OBJ_ToNodeDepth.HasValue)
          {
            section.OBJ_ToNodeDepth = Math.Round(section.OBJ_ToNodeDepth.Value, digits);
          }

          if (section.OBJ_FromNodeDepth.HasValue)
          {
            section.OBJ_FromNodeDepth = Math.Round(section.OBJ_FromNodeDepth.Value, digits);
          }

          if (section.OBJ_ToNodeInvert.HasValue)
          {
            section.OBJ_ToNodeInvert = Math.Round(section.OBJ_ToNodeInvert.Value, digits);
          }
        }

        foreach (var sectionInspection in context.SECINSP)
        {
          if (sectionInspection.INS_InspectedLength.HasValue)
          {
            sectionInspection.INS_InspectedLength = Math.Round(sectionInspection.INS_InspectedLength.Value, digits);
          }
        }

        foreach (var sectionObservation in context.SECOBS)
        {
          if (sectionObservation.OBS_Distance.HasValue)
          {
            sectionObservation.OBS_Distance = Math.Round(sectionObservation.V_OBS_Distance.Value, digits);
          }

          if (sectionObservation.OBS_DistanceToGo.HasValue)
          {
            sectionObservation.OBS_DistanceToGo = Math.Round(sectionObservation.V_OBS_DistanceToGo.Value, digits);
          }
        }

        foreach (var node in context.NODE)
        {
          if (node.OBJ_DepthToInvert.HasValue)
          {
            node.OBJ_DepthToInvert = Math.Round(node.OBJ_DepthToInvert.Value, digits);
          }

          if (node.OBJ_NodeInvert.HasValue)
          {
            node.OBJ_NodeInvert = Math.Round(node.OBJ_NodeInvert.Value, digits);
          }

          if (node.OBJ_RimToInvert.HasValue)
          {
            node.OBJ_RimToInvert = Math.Round(node.OBJ_RimToInvert.Value, digits);
          }

          if (node.OBJ_GradeToInvert.HasValue)
          {
            node.OBJ_GradeToInvert = Math.Round(node.OBJ_GradeToInvert.Value, digits);
          }

          if (node.OBJ_RimToGrade.HasValue)
          {
            node.OBJ_RimToGrade = Math.Round(node.OBJ_RimToGrade.Value, digits);
          }

          if (node.OBJ_RimToGradeExposed.HasValue)
          {
            node.OBJ_RimToGradeExposed = Math.Round(node.OBJ_RimToGradeExposed.Value, digits);
          }
        }

        foreach (var nodeInspection in context.NODINSP)
        {
          if (nodeInspection.INS_InspectedLength.HasValue)
          {
            nodeInspection.INS_InspectedLength = Math.Round(nodeInspection.INS_InspectedLength.Value, digits);
          }
        }

        foreach (var nodeObservation in context.NODOBS)
        {
          if (nodeObservation.OBS_Depth.HasValue)
          {
            nodeObservation.OBS_Depth = Math.Round(nodeObservation.OBS_Depth.Value, digits);
          }

          if (nodeObservation.OBS_DepthToGo.HasValue)
          {
            nodeObservation.OBS_DepthToGo = Math.Round(nodeObservation.OBS_DepthToGo.Value, digits);
          }
        }

        // All changes across the six tables are saved together in this one call, after every loop
        // has finished.
        context.SaveChanges(false);
        return context;
      });
    }

    #endregion

    #region "EventHandler"



    private void MainForm_EnabledChanged(object sender, EventArgs e)
    {
    }

    #endregion

    #endregion

    #region "Public" Methods
    /// <summary>
    /// Refresh makes the status bar redraw at once, so the new child-window title shows
    /// immediately.
    /// </summary>
    public void MdiChildTitleChanged(string text)
    {
      this.barStatus.Panels["MDICHILDWINDOW"].Text = text;
      this.barStatus.Refresh();
    }

    #endregion

    #region "Event Handlers"
    /// <summary>
    /// Re-runs the MDI activation logic once the user finishes resizing the main window.
    /// </summary>
    private void MainForm_ResizeEnd(object sender, EventArgs e)
    {
      MainForm_MdiChildActivate(sender, e);
    }

    /// <summary>
    /// During a form switch or profile change, activation stays on the last recorded child, which
    /// is re-activated if another child became active. If no child has been recorded yet, the
    /// normal path below runs instead.
    /// </summary>
    private void MainForm_MdiChildActivate(object sender, EventArgs e)
    {
      if (FormSwitchInProgress || Super.ProfileChanging)
      {
        if (m_lastMdiChildActivated != null)
        {
          if (this.m_lastMdiChildActivated != ActiveMdiChild)
          {
            m_lastMdiChildActivated.Activate();
          }

          return;
        }
      }

      // Skipped while a project is unloading. Otherwise the new active child is recorded, even if
      // it is null or not a FormBase, but ActivateThisForm is called only on a FormBase.
      if (!unloadigProjectInProgress && this.m_lastMdiChildActivated != ActiveMdiChild)
      {
        m_lastMdiChildActivated = ActiveMdiChild;
        FormBase form = ActiveMdiChild as FormBase;

        form?.ActivateThisForm();
      }
    }

    #endregion

    #region "targetIntf.Message" Event Handler
    /// <summary>
    /// Returns true for every topic without inspecting the sender or the topic.
    /// </summary>
    private bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
    {
      return true;
    }

    #endregion
  }
}
