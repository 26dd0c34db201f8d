/*
 * Hosts the section view of one project: a sections grid with edit form, observations, history,
 * ratings, a pipe graph, a section/lateral tree, and panels for work orders, documents,
 * validation, OSD, photo/video and optional 3D measurement, all arranged by an Infragistics dock
 * manager. The constructor stores the project and calls Initialize, which sets up the shared 3D
 * measurement singletons when that module is licensed, takes the project's LateralModel as the
 * form's Model, hands it to every child control and wires the events. Form_Load docks the panes
 * and closes those that open on demand, and Form_Shown applies the layout profile. From then on,
 * Model events (base object, observation, section data, inspection) fan out to VxMessageHandler,
 * MQHandler, the pipe graph and the tree view. Edit and CreateNew hide the dock manager and fill
 * the form with the edit control, and CloseEdit reverses this. Dispose unsubscribes the handlers
 * and releases the panels.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.Paging;
using TORLATIX.App.ValvaRia.VX.LOGIC.Validation;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section.Dto;
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using VisibleRowKeys = TORLATIX.App.ValvaRia.VX.LOGIC.VisibleRowKeys;
using TORLATIX.Core.Ini;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Logs.Extensions;
using TORLATIX.Core.Translator;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Net.Enums;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.DtO;
using TORLATIX.ValvaRia.Database.Extensions;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.DataValidator;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using TORLATIX.ValvaRia.Export;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.ValvaRia.LOGIC.ImportScript;
using TORLATIX.ValvaRia.MediaManagement;
using TORLATIX.ValvaRia.OSD;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Transfer.UI.Interfaces;
using TORLATIX.ValvaRia.UI.Controls;
using TORLATIX.ValvaRia.UI.ObjectInfo;
using TORLATIX.ValvaRia.UI.Table;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.UI;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.Measurement3D.VX;
using PeldeVex.Features.Measurement;
using Button = Infragistics.Win.Misc.UltraButton;

#endregion

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Summary description for LaterallosenForm.
    /// </summary>
    public class LSForm : FormBase
    {
        #region Constants

        /// <summary>
        /// Context key passed to every Translation.Txt call in this form, so each caption is looked
        /// up under this class's namespace.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LSForm";

        #endregion

        #region Member Variables

        private readonly ILogger _logger = Logger.Get<LSForm>(VXComponent.ValvaRiaVX);
        /// <summary>
        /// Project passed to the constructor. Initialize reads it, and Messaging_NewMessage
        /// compares it with WCProject.CurrentProject to ignore messages meant for another project's
        /// form. Dispose sets it to null.
        /// </summary>
        private WCProject m_WCProject;

        /// <summary>
        /// Grid containers registered in InitializeGrids. Form_Load switches each one to the
        /// current template, and Dispose disposes each container together with its GridEdit and
        /// GridList.
        /// </summary>
        private readonly List<GridContainer> m_GridContainers = new List<GridContainer>();
        /// <summary>
        /// Dispose disposes every key pane in this map and then clears it.
        /// </summary>
        private readonly Dictionary<DockableControlPane, bool> m_DockPanelStates = new Dictionary<DockableControlPane, bool>();
        /// <summary>
        /// Set to the current inspection when an automatic inspection starts. Reset to null when a
        /// line scan starts or its start time is applied.
        /// </summary>
        private SECINSP m_CurrentInspectionInProgress = null;
        /// <summary>
        /// Set by Form_Shown when the edit control is still on the form, so the profile is applied
        /// by CloseEdit instead of being skipped.
        /// </summary>
        private bool m_setProfileOnCloseEdit;
        /// <summary>
        /// Guard that lets the body of Dispose run only once, even when Dispose is called again.
        /// </summary>
        private bool IsDisposed_LSForm;

        /// <summary>
        /// Owns the dock manager and the graph context menu. Both are created with this container
        /// and disposed with it at the end of Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _LSFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaRight;
        private System.Windows.Forms.ContextMenuStrip contextMenuGraph;
        private System.Windows.Forms.ToolStripMenuItem cntxMenuGraphNewObs;
        private System.Windows.Forms.ToolStripMenuItem showInformationToolStripMenuItem;
        /// <summary>
        /// Pipe graph constructed with the work-order positions model. Initialize gives it the
        /// Model and planning panel, and it receives the current observation distance and
        /// work-order positions from the handlers below.
        /// </summary>
        private TORLATIX.App.ValvaRia.VX.PIPEGRAPH.VisualPipe visualPipeNetwork;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private System.Windows.Forms.Panel panelForVideo;
        private System.Windows.Forms.Panel panelForVideoNonDockable;
        private System.Windows.Forms.Panel panelForOSD;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private TORLATIX.App.ValvaRia.VX.UI.ProjectView.History.HistoryControl historyControl;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private TORLATIX.App.ValvaRia.VX.UI.ProjectView.ScoringControl scoringControl;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow11;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        /// <summary>
        /// Tree of the main section line and the laterals connected below it. It is rebuilt only
        /// while its pane exists, and only when it becomes visible or the base object changes.
        /// </summary>
        private System.Windows.Forms.TreeView tvwSectionLateralNetwork;
        private PanelForWorkOrderPlanning panelForWorkOrderPlanning;
        private PanelForWorkOrderPositions panelForWorkOrderPositions;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow13;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea12;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow12;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea11;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea13;
        private PanelForValidation panelForValidation;
        private PanelForDocuments panelForDocuments;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow14;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow15;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea14;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea15;
        /// <summary>
        /// Edit control built with the sections grid. It is not docked: Edit and CreateNew add it
        /// to the form's Controls, and CloseEdit removes it.
        /// </summary>
        private TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section.SectionEditControl lateralEditControl;
        /// <summary>
        /// Sections grid. Its Enabled state decides whether RegisterKeyDownEvent may attach or
        /// detach the form's shortcut handler.
        /// </summary>
        private TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section.SectionsControl lateralsControl;
        /// <summary>
        /// Host panel for the shared Measurement3DControl singleton. It is docked only when the 3D
        /// measurement license is valid.
        /// </summary>
        private System.Windows.Forms.Panel measurement3DPanel;
        /// <summary>
        /// Host panel for the shared SectionMeasurementsDialog singleton. Dispose clears it before
        /// disposing it, so the singleton is not disposed along with it.
        /// </summary>
        private System.Windows.Forms.Panel measurement3DManagerPanel;

        #endregion

        #region Properties

        public override UI.ProjectView.ScoringControl ScoringGrid => scoringControl;
        /// <summary>
        /// True only when a custom grouping object exists and defines at least one lateral
        /// grouping. A null CustomGroupBy yields false without evaluating Count.
        /// </summary>
        public override bool HasCustomGroupingDefined => CustomGroupBy != null && CustomGroupBy.LateralsGrouping.Count() > 0;

        /// <summary>
        /// Hides the base Model with a SectionModel-typed view. The getter casts the base model,
        /// which throws if it is some other model type and returns null when it is null. The setter
        /// goes through SetModel.
        /// </summary>
        internal new SectionModel Model
        {
            get => (SectionModel)base.Model;
            set => SetModel(value);
        }

        public SectionRowModel CurrentSectionRow
        {
            get
            {
                // Selected row of the sections grid as a SectionRowModel, as reported by the
                // control.
                return lateralsControl.SelectedSection;
            }
        }
        /// <summary>
        /// Active row of the sections grid. It can be null when no row is active.
        /// </summary>
        public UltraGridRow CurrentGridRow => Grid.ActiveRow;

        public UltraGrid Grid => lateralsControl.Grid;

        /// <summary>
        /// Runs the form-specific steps only when the base class accepts the enable. It detaches
        /// the shortcut handler before enabling the grid, because RegisterKeyDownEvent does nothing
        /// once lateralsControl.Enabled is true.
        /// </summary>
        public override bool EnableUiElements()
        {
            if (base.EnableUiElements())
            {
                RegisterKeyDownEvent(false);
                lateralsControl.Enabled = true;
                lateralsControl.EnableUiElementsOnRecording();
                lateralEditControl.NavigationCommandsEnabled = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Disables the grid first, so the later RegisterKeyDownEvent(true) passes its Enabled
        /// guard and the form's shortcut handler takes over while the grid is locked for recording.
        /// </summary>
        public override bool DisableUiElements()
        {
            if (base.DisableUiElements())
            {
                lateralsControl.Enabled = false;
                lateralsControl.DisableUiElementsOnRecording();
                lateralEditControl.NavigationCommandsEnabled = false;

                RegisterKeyDownEvent(true);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The section view has no separate main-object grid container, so callers of the base API
        /// get null here.
        /// </summary>
        public override GridContainer Grid_MainObject => null;
        /// <summary>
        /// Current section, inspection and observation all come from the shared SectionModel, so
        /// the grids and these properties stay in step.
        /// </summary>
        public override EntityObject CurrentMainObject => Model.CurrentSection;
        public override IObjectInspection CurrentInspection => Model.CurrentSecInsp;
        public override EntityObject CurrentObservation => Model.CurrentObservation;

        /// <summary>
        /// Shared singletons: the same control instances are reused by every form that calls
        /// Activate3DMeasurementPanel, so this form does not own them.
        /// </summary>
        private Measurement3DControl measurement3DControl => Measurement3DControl.Instance;

        private SectionMeasurementsDialog measurement3DManagerControl => SectionMeasurementsDialog.Instance;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LSForm"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public LSForm(WCProject project) : base(project)
        {
            // Stored before Initialize, because Initialize reads m_WCProject for the project
            // model, the system database and the window caption.
            m_WCProject = project;

            Initialize();
        }

        #endregion

        #region Methods

        #region Initialization

        /// <summary>
        /// Builds the controls, then does the 3D setup when licensed, and, outside the designer,
        /// binds the Model and wires events. The order matters: InitializeEventHandlers subscribes
        /// to Model events, so Model must be assigned first.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            // Every 3D measurement step runs only when the Measurement3D module check returns
            // Valid. Without it the singletons stay as they are and the 3D panels get no captions
            // or docking.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.Measurement3D).Value == LicResult.Valid)
            {
                // The singletons are built once per process. A later form finds
                // GeoSensorWrapper.Instance set and skips straight to configuring its own host
                // panels.
                if (GeoSensorWrapper.Instance == null)
                {
                    // This provider uses the unit of the section template. The wizard view model
                    // below gets its own provider built from the lateral template's unit.
                    var templateProvider = new TemplateProvider(WCProject.CurrentProject.CurrentTemplateSection.Unit());
                    // The user database is passed as a lambda, so the handler reads
                    // WCProject.CurrentProject at call time. Validation is delegated back to the
                    // main form's RunFunction_Validation.
                    Measurement3DDatabaseHandler.Reinitialize(() => WCProject.CurrentProject.UserDatabase,
                      (inspPk, jobPosOnly, suppressWarning, validationXmlFile) => Super.TheMainForm.RunFunction_Validation(inspPk, jobPosOnly, suppressWarning, validationXmlFile),
                      templateProvider);
                    // Messages from the 3D components are published through the MQHandler
                    // singleton's Publish method.
                    VxMessageHandler.Reinitialize(MQHandler.GetInstance().Publish, templateProvider);
                    var geoSensorProvider = new GisDataProvider(Measurement3DDatabaseHandler.Instance);
                    var settingsProvider = new Measurement3dSettingsProvider();
                    var licenseProvider =
                      new global::ValvaRia.Measurement3D.VX.LicenseProvider(ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature);
                    // The wrapper depends on the database handler and message handler created
                    // above, so those two Reinitialize calls must run first.
                    GeoSensorWrapper.Reinitialize(Logger.Get<GeoSensorWrapper>(VXComponent.GeoSensor), Super.ValvaRiaCOMM, VxMessageHandler.Instance, Measurement3DDatabaseHandler.Instance, geoSensorProvider);
                    // The wizard validates through the main form with the job-positions-only and
                    // suppress-warning flags both false.
                    MeasurementWizardViewModel.Reinitialize(Measurement3DDatabaseHandler.Instance, VxMessageHandler.Instance,
                       GeoSensorWrapper.Instance, geoSensorProvider,
                       new Measurement3DValidation(
                          (inspId, validationXmlFile) => Super.TheMainForm.RunFunction_Validation(inspId, false,
                             false, validationXmlFile)), 
                       new TemplateProvider(WCProject.CurrentProject.CurrentTemplateLateral.Unit()),
                       settingsProvider);
                    // The control and the dialog are reinitialized only after the view model
                    // exists, because the control is bound to MeasurementWizardViewModel.Instance.
                    Measurement3DControl.ReinitializeControl(MeasurementWizardViewModel.Instance, settingsProvider);
                    SectionMeasurementsDialog.ReinitializeControl(
                       Measurement3DDatabaseHandler.Instance, 
                       VxMessageHandler.Instance, 
                       VxMessageHandler.Instance, 
                       VxMessageHandler.Instance, 
                       Measurement3DDatabaseHandler.Instance, 
                       Measurement3DDatabaseHandler.Instance, 
                       Measurement3DDatabaseHandler.Instance, 
                       licenseProvider);
                    // Layout of the shared controls is set only on this first creation, which
                    // gives them a 320 by 460 size.
                    measurement3DControl.AutoSize = true;
                    measurement3DControl.Location = new System.Drawing.Point(0, 0);
                    measurement3DControl.Margin = new System.Windows.Forms.Padding(2);
                    measurement3DControl.Name = nameof(measurement3DControl);
                    measurement3DControl.Size = new System.Drawing.Size(320, 460);
                    measurement3DControl.TabIndex = 55;
                    measurement3DManagerControl.Location = new System.Drawing.Point(0, 0);
                    measurement3DManagerControl.Margin = new System.Windows.Forms.Padding(2);
                    measurement3DManagerControl.Name = nameof(measurement3DManagerControl);
                    measurement3DManagerControl.Size = new System.Drawing.Size(320, 460);
                    measurement3DManagerControl.TabIndex = 55;
                }
                // Host panel settings are applied on every form, since each form has its own
                // panels even though the hosted controls are shared.
                this.measurement3DControl.AutoSize = true;
                this.measurement3DPanel.AutoScroll = true;
                this.measurement3DPanel.Location = new System.Drawing.Point(0, 0);
                this.measurement3DPanel.Margin = new System.Windows.Forms.Padding(2);
                this.measurement3DPanel.Name = nameof(measurement3DPanel);
                this.measurement3DPanel.TabIndex = 55;
                this.measurement3DManagerPanel.AutoScroll = true;
                this.measurement3DManagerPanel.Location = new System.Drawing.Point(0, 0);
                this.measurement3DManagerPanel.Margin = new System.Windows.Forms.Padding(2);
                this.measurement3DManagerPanel.Name = nameof(measurement3DManagerPanel);
                this.measurement3DManagerPanel.Dock = DockStyle.Fill;
                this.measurement3DManagerPanel.TabIndex = 55;
            }
            // Skipped in the designer, where no project, main form or database is available.
            if (!DesignMode)
            {
                // Main-form functions stay disabled until Form_Load re-enables them after the
                // panes are docked.
                Super.TheMainForm.DisableFunctions();

                var projectModel = (ProjectModel)m_WCProject.ProjectModel;

                Model = projectModel.LateralModel;
                Model.InspectionChanged += Measurement3DInspectionChangedHandler;
                // IsIST is true only when the default job has type TVI and its lateral catalog id
                // matches a CATDIR row whose base type is CUSTOM and custom type is IST. With no
                // default job, the TVI test is already false, so the catalog query is never run.
                var jobDef = WCProject.CurrentProject.GetDefaultJobIngoringType();
                var catalogId = jobDef?.JOB_DefLateralCat_REF ?? Guid.Empty;
                Model.IsIST = jobDef?.JOB_Type == "TVI" &&
                    m_WCProject.SystemDatabase.Entity.CATDIR.Any(t =>
                    t.CDIR_PK == catalogId && t.CDIR_BaseType == "CUSTOM" &&
                    t.CDIR_CustomType == "IST");
                // Custom grouping comes from the project model. HasCustomGroupingDefined and
                // ToggleCustomGrouping read it.
                CustomGroupBy = projectModel.CustomGrouping;
                // All child controls get the same Model instance, so a selection change made in
                // one control is seen by the others.
                scoringControl.Model = Model;
                historyControl.Model = Model;
                observationsControl.Model = Model;
                lateralsControl.Model = Model;
                lateralEditControl.Model = Model;
                panelForDocuments.Model = Model;
                panelForWorkOrderPositions.Model = Model;

                // These panels stay hidden until Form_Load docks them and sets them visible.
                panelForDocuments.Visible = false;
                panelForValidation.Visible = false;
                panelForWorkOrderPositions.Visible = false;
                panelForWorkOrderPlanning.Visible = false;

                CurrentWorkOrderPlanningPanel = panelForWorkOrderPlanning;
                CurrentWorkOrderPositionsPanel = panelForWorkOrderPositions;

                // Initial caption is the project key. Form_Load replaces it through
                // UpdateWindowText.
                Text = m_WCProject.ThisProject.PRJ_Key;

                // The pipe graph needs the planning panel and the Model before
                // InitializePipeNetwork runs.
                visualPipeNetwork.WorkOrderPanel = panelForWorkOrderPlanning;
                visualPipeNetwork.Model = Model;
                visualPipeNetwork.InitializePipeNetwork();
                // Also stored in the inherited m_visualPipeNetwork field, so base-class code
                // reaches the same graph.
                m_visualPipeNetwork = visualPipeNetwork;

                InstancingForm = this;
                // Registers the project with the base form under the Lat key. The photo/video, OSD
                // and dock manager references handed over next point the base class at this form's
                // controls.
                SetWCProject(m_WCProject, "Lat");
                PhotoVideoPanel = panelForVideoNonDockable;
                OSDPanel = panelForOSD;
                IsLateralForOSD = true;
                DockManager = dockManager;

                // Captions first, then events, then the grid container registration, then fonts.
                // InitializeControls reads the font table and the work-order grid, and both are in
                // place by then.
                InitializeLanguage();
                InitializeEventHandlers();
                InitializeGrids();

                InitializeControls();

                // check if recording active and lateral- or main-object container is empty
                if (VideoRecording.NextAvailableRecordingLine() > VideoRecording.NO_RECORDING_LINES &&
                    VideoRecording.CurrentRecordingLine > VideoRecording.FIRST_RECORDING_LINE)
                {
                    // When a recording line is active, the grid stays enabled but its
                    // recording-specific UI elements are switched off.
                    lateralsControl.Enabled = true;
                    lateralsControl.DisableUiElementsOnRecording();
                }
            }
        }

        /// <summary>
        /// Forwards an inspection change to the 3D measurement side. It does nothing when there is
        /// no Model or no current inspection, and a non-SECINSP inspection is forwarded as null.
        /// </summary>
        private void Measurement3DInspectionChangedHandler(object sender, Guid inspectionPk)
        {
            if (Model?.CurrentInspection is null)
            {
                return;
            }
            VxMessageHandler.Instance?.RaiseInspectionChanged(Model.CurrentInspection as SECINSP);
        }

        /// <summary>
        /// Every subscription made here has a matching unsubscription in Dispose.
        /// </summary>
        private void InitializeEventHandlers()
        {
            Messaging.ExecutionRequested += Messaging_ExecutionRequested;
            Messaging.NewMessage += Messaging_NewMessage;
            panelForWorkOrderPositions.WorkOrderPositionsChanged += PanelForWorkOrderPositions_WorkOrderPositionsChanged;
            panelForWorkOrderPositions.JobGeneralMethodsChanged += PanelForWorkOrderPositions_JobGeneralMethodsChanged;
            Load += Form_Load;
            Shown += Form_Shown;
            tvwSectionLateralNetwork.NodeMouseClick += tvwSectionLateralNetwork_NodeMouseClick;
            Model.ObservationChanged += OnObservationChanged;
            Model.SectionDataChanged += OnSectionDataChanged;
        }

        /// <summary>
        /// Re-sends the current section and its downstream node to the 3D side. The inspection is
        /// sent as well only when one is selected. GetSectionRowModel returning null makes the node
        /// null.
        /// </summary>
        private void OnSectionDataChanged(object sender, EventArgs eventArgs)
        {
            VxMessageHandler.Instance?.RaiseSectionChanged(Model.CurrentSection, Model.GetSectionRowModel(Model.CurrentSection)?.GetDownstreamNode());
            if (Model.CurrentSecInsp != null)
            {
                VxMessageHandler.Instance?.RaiseInspectionChanged(Model.CurrentSecInsp);
            }
        }

        /// <summary>
        /// Hooked to KeyDown only through RegisterKeyDownEvent. KeyPreview is set on the form, so
        /// the handler sees keys before the child controls do.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // SuppressShortcuts nur für diese Funktion berücksichtigen, d.h. Grid-Suche, 
            // PhotoVideoPanel etc. benutzen diese Funktionen weiterhin wie bisher
            if (UISettings.SkipShortcut())
            {
                return;
            }

            // Shortcuts are ignored when the project license is not valid.
            if (!WCProject.CurrentProject.IsLicenseValid)
            {
                return;
            }

            // Maps the key event to a registered action. Actions not listed below fall through and
            // leave the event unhandled.
            var keyAction = UISettings.Current.CheckKeyboardEntryMapping(e);
            switch (keyAction)
            {
                // The new-main-object shortcut opens the current section for editing rather than
                // creating a new one.
                case UISettings.RegisteredKeyActions.NewMainObject:
                    lateralsControl.EditCurrentSection();
                    UISettings.SetKeyEventAsHandled(e, true);
                    break;
                // Observation, fake recording and photo shortcuts are all handed to UserCounter
                // with the action that was pressed.
                case UISettings.RegisteredKeyActions.NewObservation:
                case UISettings.RegisteredKeyActions.RecordVideoFake:
                case UISettings.RegisteredKeyActions.TakePhoto:
                    UserCounter.OnShortCutPressed(keyAction);
                    UISettings.SetKeyEventAsHandled(e, true);
                    break;
            }
        }

        /// <summary>
        /// No observation, or a null OBS_Distance, gives distance 0, so the graph marker moves to
        /// the start. A distance of 12.5 is passed to the graph as 12.5f.
        /// </summary>
        private void OnObservationChanged(object sender, Guid obsId)
        {
            var distance = (decimal?)Model.CurrentObservation?.GetValue("OBS_Distance") ?? 0;
            visualPipeNetwork.SetCurrentDistance((float)distance);
            // Publishes the change with the project key as a string and a null third argument.
            MQHandler.GetInstance().ObservationChanged(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), obsId, null);

            VxMessageHandler.Instance?.RaiseObservationChanged(Model.CurrentObservation);
        }

        /// <summary>
        /// Shows the changed work-order positions on the pipe graph.
        /// </summary>
        private void PanelForWorkOrderPositions_WorkOrderPositionsChanged(object sender, JOBPOS[] positions)
        {
            visualPipeNetwork.ShowWorkOrderPositions(positions);
        }

        /// <summary>
        /// Passes the positions and the show flag to the pipe graph's job general methods info.
        /// </summary>
        private void PanelForWorkOrderPositions_JobGeneralMethodsChanged(object sender, JOBPOS[] positions,
            bool showingJobGeneralMethods)
        {
            visualPipeNetwork.UpdateJobGeneralMethodsInfo(positions, showingJobGeneralMethods);
        }

        /// <summary>
        /// Sets pane captions from translations, with the English text as fallback. Form_Load calls
        /// it again after docking the panes.
        /// </summary>
        private void InitializeLanguage()
        {
            // The validation pane gets an empty caption.
            SetDockWindowTitle(panelForValidation, string.Empty);
            SetDockWindowTitle(panelForWorkOrderPlanning, Translation.Txt(CLASS_NAME, "panelForWorkOrderPlanning", "Work Order Module"));
            SetDockWindowTitle(panelForWorkOrderPositions, Translation.Txt(CLASS_NAME, "panelForWorkOrderPositions", "Work Order Positions"));
            SetDockWindowTitle(panelForDocuments, Translation.Txt(CLASS_NAME, "PanelForDocuments", "Documents"));
            SetDockWindowTitle(visualPipeNetwork, Translation.Txt(CLASS_NAME, "SECPipeGraph", "Pipe graph"));
            SetDockWindowTitle(lateralsControl, Translation.Txt(CLASS_NAME, "GridSections", "Sections"));
            SetDockWindowTitle(observationsControl, Translation.Txt(CLASS_NAME, "GridObservations", "Observations"));
            SetDockWindowTitle(panelForOSD, Translation.Txt(CLASS_NAME, "OSDPanel", "OSD functions"));
            SetDockWindowTitle(panelForVideo, Translation.Txt(CLASS_NAME, "PhotoVideoPanel", "Photo/Video"));
            SetDockWindowTitle(historyControl, Translation.Txt(CLASS_NAME, "GridSECHIST", "History"));
            SetDockWindowTitle(scoringControl, Translation.Txt(CLASS_NAME, "GridSTAT", "Ratings"));
            SetDockWindowTitle(tvwSectionLateralNetwork, Translation.Txt(CLASS_NAME, "tvwSectionLateralNetwork", "Section/Lateral network view"));
            // 3D pane captions are set only when the 3D license is valid, matching the docking in
            // Form_Load.
            if (this.Is3DMeasurementLicenseValid)
            {
                SetDockWindowTitle(measurement3DPanel, Translation.Txt(CLASS_NAME, nameof(measurement3DControl), "3D Measurement"));
                SetDockWindowTitle(measurement3DManagerPanel, Translation.Txt(CLASS_NAME, nameof(measurement3DManagerControl), "Manage 3D Measurements"));
            }
        }

        /// <summary>
        /// Clears the list first, so calling this again does not register the work-order container
        /// twice.
        /// </summary>
        private void InitializeGrids()
        {
            m_GridContainers.Clear();

            RegisterGridContainer(typeof(JOBPOS), panelForWorkOrderPositions.GridContainer);
            panelForWorkOrderPositions.GridContainer.VisibleChanged += Grid_VisibleChanged;
            // Links the positions and planning panels to each other; both directions are needed.
            panelForWorkOrderPositions.WorkOrderPlanningPanel = panelForWorkOrderPlanning;
            panelForWorkOrderPlanning.PanelWorkOrderPositions = panelForWorkOrderPositions;
            m_GridContainers.Add(panelForWorkOrderPositions.GridContainer);
            // Base object changes update the tree, the window text and the listeners in
            // OnLateralChanged.
            Model.BaseObjectChanged += OnLateralChanged;
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Runs at most once. With disposing true, it detaches every handler added in Initialize
        /// and Form_Load, then disposes the panels, the registered grids, the dock panes and
        /// components before calling the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_LSForm)
            {
                return;
            }

            // Set before any work, so a Dispose call made while this one is running returns at
            // once.
            IsDisposed_LSForm = true;

            if (disposing)
            {
                // Model events are detached here, before Model is set to null at the end of this
                // block.
                Messaging.ExecutionRequested -= Messaging_ExecutionRequested;
                Messaging.NewMessage -= Messaging_NewMessage;
                Model.ObservationChanged -= OnObservationChanged;
                Model.SectionDataChanged -= OnSectionDataChanged;
                Model.BaseObjectChanged -= OnLateralChanged;
                Model.InspectionChanged -= Measurement3DInspectionChangedHandler;
                panelForWorkOrderPositions.WorkOrderPositionsChanged -=
                    PanelForWorkOrderPositions_WorkOrderPositionsChanged;
                panelForWorkOrderPositions.JobGeneralMethodsChanged -=
                    PanelForWorkOrderPositions_JobGeneralMethodsChanged;
                panelForWorkOrderPositions.GridContainer.VisibleChanged -= Grid_VisibleChanged;
                // PhotoVideoPanel is released before the panels are disposed. The dock manager is
                // hidden so it does not lay out panes that are being disposed.
                PhotoVideoPanel = null;
                dockManager.HideAll();
                dockManager.Visible = false;

                panelForVideoNonDockable.Dispose();
                panelForVideo.Dispose();
                panelForDocuments.Dispose();
                panelForOSD.Dispose();
                panelForWorkOrderPlanning.Dispose();
                panelForWorkOrderPositions.Dispose();
                visualPipeNetwork.Dispose();
                panelForValidation.Dispose();
                lateralEditControl.Dispose();
                // Clearing removes the shared 3D singletons without disposing them, so a later
                // form can host them again.
                measurement3DPanel?.Controls.Clear();
                measurement3DManagerPanel?.Controls.Clear();
                measurement3DPanel?.Dispose();
                measurement3DManagerPanel?.Dispose();
                GeoSensorWrapper.DisposeInstance();
                // The field is set to null after disposal, so it no longer points at the disposed
                // control.
                lateralEditControl = null;
                // Each registered container is disposed together with its edit and list grids.
                foreach (var gridContainer in m_GridContainers)
                {
                    gridContainer.GridEdit.Dispose();
                    gridContainer.GridList.Dispose();
                    gridContainer.Dispose();
                }
                m_GridContainers.Clear();
                foreach (var dockableControlPane in m_DockPanelStates)
                {
                    dockableControlPane.Key.Dispose();
                }
                m_DockPanelStates.Clear();
                // The tree handler is detached before the tree is disposed. The VisibleChanged
                // handler added in Form_Load is not part of this list.
                tvwSectionLateralNetwork.NodeMouseClick -= tvwSectionLateralNetwork_NodeMouseClick;
                tvwSectionLateralNetwork.Dispose();

                Load -= Form_Load;
                Shown -= Form_Shown;
                // Resets the main form's record of the last video container panel, which may still
                // point at this form's panel.
                Super.ResetLastVideoContainerPanel();
                m_WCProject = null;
                // Goes through SetModel with null after all Model handlers have been removed.
                Model = null;
                components?.Dispose();
                GeoSensorWrapper.DisposeInstance();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Layout

        /// <summary>
        /// Saves the layouts of the four main grids under the current template's id, after the base
        /// class saves its own.
        /// </summary>
        internal override void SetColumnSettings(LayoutProfile profile)
        {
            base.SetColumnSettings(profile);

            profile.SaveLayoutForGrids(this.FindForm(), new List<Control>
            {
                scoringControl,
                historyControl,
                observationsControl,
                lateralsControl
            }, CurrentTemplate.Id());
        }

        /// <summary>
        /// Applies the saved grid layouts keyed by the first identifier the template supports. A
        /// template with no identifiers throws here.
        /// </summary>
        public override void ApplySettingsToGrids(Type type = null)
        {
            base.ApplySettingsToGrids(type);

            LayoutProfile.ApplyLayoutToGrids(this.FindForm(), new List<Control>
            {
                scoringControl,
                historyControl,
                observationsControl,
                lateralsControl
            }, Model.Template.SupportedIdentifiers[0].Id);
        }

        /// <summary>
        /// Requeues validation for the visible grid rows and starts background validation, but only
        /// when both the WCValidator and WC_FUNCTION_VA modules are valid. Otherwise it does
        /// nothing.
        /// </summary>
        public override void RefreshObjectsGrid()
        {
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WCValidator).Value ==
                LicResult.Valid &&
                ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WC_FUNCTION_VA).Value ==
                LicResult.Valid)
            {
                ValidationHelper.RefreshValidationQueue(Grid.Rows);
                ValidationHelper.StartBackgroundValidation();
            }
        }

        /// <summary>
        /// Applies the shared list font to the work-order grid and the tree. The model keeps the
        /// list and edit fonts for the grids it builds.
        /// </summary>
        private void InitializeControls()
        {
            AssignControlToFontTopic(panelForWorkOrderPositions.GridContainer.GridList, FontTopic.GridList);

            // Reads both entries from the inherited font table, which must already hold the
            // GridList and GridEdit topics.
            Model.GridListFont = m_InfragisticsFonts[FontTopic.GridList];
            Model.GridEditFont = m_InfragisticsFonts[FontTopic.GridEdit];

            AssignControlToFontTopic(tvwSectionLateralNetwork, FontTopic.GridList);
        }
        #endregion

        /// <summary>
        /// Reverses Edit and CreateNew. Grid refresh is turned off while the edit control is hidden
        /// and the dock manager reappears, then turned back on.
        /// </summary>
        public override void CloseEdit()
        {
            Controls.Remove(lateralEditControl);
            lateralsControl.RefreshEnabled = false;
            lateralEditControl.Visible = false;
            dockManager.Visible = true;
            lateralsControl.RefreshEnabled = true;
            // Applies the profile that Form_Shown deferred because the edit control was open, and
            // clears the flag so this happens only once.
            if (m_setProfileOnCloseEdit)
            {
                m_setProfileOnCloseEdit = false;
                SetProfile();
            }

            Super.TheMainForm.EnableFunctions();

            // Restores the shortcut handler that Edit removed. RegisterKeyDownEvent ignores this
            // while the grid is enabled.
            RegisterKeyDownEvent(true);

            base.CloseEdit();
        }

        #region Edit

        /// <summary>
        /// Hides the docked panes and fills the form with the edit control in create mode.
        /// Functions stay disabled until CloseEdit.
        /// </summary>
        public override void CreateNew()
        {
            Super.TheMainForm.DisableFunctions();

            dockManager.Visible = false;

            Controls.Add(lateralEditControl);
            lateralEditControl.Dock = DockStyle.Fill;
            lateralEditControl.BringToFront();
            lateralEditControl.Visible = true;
            lateralEditControl.CreateNew();

            // Tells listeners to use SECTION as the tree source while the edit control is shown.
            Messaging.SpreadMessage(this, Messages.MessgSetTreeSource, typeof(SECTION));
        }

        /// <summary>
        /// With the flag set, the edit control is told to show the set-distance option on save
        /// before opening the record.
        /// </summary>
        public void Edit(Guid id, bool showSetDistanceOnSave)
        {
            if (showSetDistanceOnSave)
            {
                lateralEditControl.ShowSetDistanceOnSave();
            }
            Edit(id);
        }

        /// <summary>
        /// Same swap as CreateNew, but it opens the record with the given id and detaches the
        /// shortcut handler while editing.
        /// </summary>
        public override void Edit(Guid id)
        {
            Super.TheMainForm.DisableFunctions();

            dockManager.Visible = false;

            Controls.Add(lateralEditControl);
            lateralEditControl.Dock = DockStyle.Fill;
            lateralEditControl.BringToFront();
            lateralEditControl.Visible = true;
            lateralEditControl.Edit(id);

            RegisterKeyDownEvent(false);

            Messaging.SpreadMessage(this, Messages.MessgSetTreeSource, typeof(SECTION));
        }

        #endregion

        public override void DisableSorting()
        {
            lateralsControl.DisableSorting();
        }

        public override void SubscribeMainGridPrepared(EventHandler handler)
        {
            lateralsControl.GridPrepared += handler;
        }

        public override void UnsubscribeMainGridPrepared(EventHandler handler)
        {
            lateralsControl.GridPrepared -= handler;
        }

        #region Grouping

        /// <summary>
        /// Refreshes the rehab grouping of one row, only when custom grouping is active and it
        /// includes rehab grouping for laterals. A null CustomGroupBy counts as no rehab grouping.
        /// </summary>
        public override void OnRehabChanged(Guid lateralId)
        {
            if (lateralsControl.IsCustomGroupBy)
            {
                if (CustomGroupBy?.HasRehabGrouping(SewerItemType.Lateral) ?? false)
                {
                    lateralsControl.RefreshRehabGroupingForRow(lateralId, SewerItemType.Lateral);
                }
            }
        }

        public override void ToggleSimpleGrouping(bool enabled)
        {
            lateralsControl.ToggleSimpleGrouping(enabled);
        }

        public override bool IsSimpleGroupingEnabled()
        {
            return lateralsControl.IsSimpleGroupBy;
        }

        public override void ToggleCustomGrouping(bool enabled)
        {
            lateralsControl.ToggleCustomGrouping(enabled, CustomGroupBy, SewerItemType.Lateral);
        }

        public override bool IsCustomGroupingEnabled()
        {
            return lateralsControl.IsCustomGroupBy;
        }

        #endregion

        #region IGridEdit implementation

        /// <summary>
        /// Returns all editable section columns plus three inspection columns: start date, the
        /// operator key path and inspection direction. Other inspection columns are filtered out.
        /// </summary>
        public override IEnumerable<GridColumnInfo> GetEditColumns()
        {
            return Model.GetSectionColumnsInfo(true)
                .Concat(Model.GetSecInspColumnsInfo(true, false).Where(col =>
                    col.BoundColumn == "INS_StartDate" ||
                    col.BoundColumn == "INS_Operator_REF|OP_Key" ||
                    col.BoundColumn == "INS_InspectionDir"
                ));
        }

        public override bool TrySelectMainObjectWithId(Guid id)
        {
            return lateralsControl.TrySelectRowWithId(id);
        }

        #endregion

        #region Validation

        /// <summary>
        /// The validation pane is only opened when asked. The results are always passed on with the
        /// current view, which defaults to 1.
        /// </summary>
        public override void ShowResultsOnValidationPanel(DatasetResult results, bool bringValidationPanelToFront = false, int currentView = 1)
        {
            if (bringValidationPanelToFront)
            {
                LaunchPanelForValidation(panelForValidation);
            }
            panelForValidation.SetValidationResults(results, currentView);
        }

        #endregion

        /// <summary>
        /// Loads the page first, then selects the row in a continuation that runs on the UI thread.
        /// The inspection is set only if the row was found, and the observation only if an
        /// inspection id was also given.
        /// </summary>
        internal void TrySelectSection(Guid sectionId, int pageNumber, Guid? inspectionId = null, Guid? observationId = null)
        {
            lateralsControl.GoToPage(pageNumber).ContinueWith(_ =>
            {
                if (lateralsControl.TrySelectRowWithId(sectionId))
                {
                    if (inspectionId != null)
                    {
                        Model.InspectionId = inspectionId.Value;

                        if (observationId != null)
                        {
                            Model.ObservationId = observationId.Value;
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #region Messaging

        /// <summary>
        /// Order matters. The filter flag is set for every form and every project, and a change of
        /// main object resets the controls of every form before the project and active-window
        /// filters are checked.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            if (message == Messages.MessgVxFilterChanged)
            {
                VxFilterChanged = true;
            }

            if (message == Messages.MessgCurrentMainObjectChanged)
            {
                ResetControl();
                return;
            }

            // Skips messages for another project, and messages arriving while this form is not the
            // active MDI child. New-object messages pass the active-window test regardless.
            if (WCProject.CurrentProject != m_WCProject ||
                ((Super.TheMainForm.ActiveMdiChild != this) && (message != Messages.MessgNewObjectsWereCreated)))
            {
                return;
            }

            Type objectType = null;


            switch (message)
            {
                case Messages.MessgStartAutomaticInspection:
                    // Remembers the inspection that was current when the automatic inspection
                    // started.
                    m_CurrentInspectionInProgress = CurrentInspection as SECINSP;
                    break;
                // Auto-creates laterals only when the don't-auto-create setting is off, the user
                // may create laterals, and a pattern name is selected. The in-progress inspection
                // is cleared either way.
                case Messages.MessgLineScanStarted:
                case Messages.MessgEditSewer15StartScanPopupStartTimeApplied:
                    bool dontAutoCreateLaterals = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_DontAutoCreateLaterals");
                    var selectedPattern = AutoCreateConnections.GetStringSettingValue("SelectedPatternName");
                    if (!dontAutoCreateLaterals && TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanCreateLaterals) && !string.IsNullOrEmpty(selectedPattern))
                    {
                        AutoLaterals();
                    }
                    m_CurrentInspectionInProgress = null;
                    break;
                // Re-locks the grid's recording UI only when the changed object is a SECTION that
                // references a parent section and a recording line is available.
                case Messages.MessgMainObjectRehabChanged:
                    objectType = args[0].GetType();
                    if (objectType == typeof (SECTION) && ((SECTION) args[0])?.OBJ_Section_REF != null)
                    {
                        if (VideoRecording.NextAvailableRecordingLine() > VideoRecording.NO_RECORDING_LINES)
                        {
                            lateralsControl.Enabled = true;
                            lateralsControl.DisableUiElementsOnRecording();
                        }
                    }
                    break;
                // Resets the project's current object of the changed type, then updates the grid
                // state.
                case Messages.MessgDbObjChanged:
                    objectType = args[0].GetType();
                    m_WCProject.ResetCurrentObject(objectType);
                    StateUpdateDataGrids();
                    break;
                // Forces a refresh by setting the flag before calling RefreshVxFilteredData, which
                // returns at once when the flag is false.
                case Messages.MessgRefreshFilteredData:
                    VxFilterChanged = true;
                    RefreshVxFilteredData();
                    break;
                // Here args[0] is the grid and args[1] the index of the row to activate after the
                // repaint.
                case Messages.MessgRefreshRowInGridList:
                    ((Control) args[0]).Refresh();
                    ((UltraGrid) args[0]).Rows[(int) args[1]].Activate();
                    break;
                // A null type list counts as including SECTION. The current page is reloaded only
                // when args[2] is a non-empty entity list.
                case Messages.MessgNewObjectsWereCreated:
                    var types = args[1] as List<Type>;
                    if (types == null || types.Contains(typeof(SECTION)))
                    {
                        if (args[2] != null)
                        {
                            if (args[2] is List<EntityObject> entities)
                            {
                                if (entities.Count > 0)
                                    Model.GetSectionsAsync(lateralsControl.GetCurrentPageNumber());
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Allows every execution request without checks.
        /// </summary>
        private bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Adds or removes the shortcut handler only while the sections grid is disabled. While the
        /// grid is enabled, both calls do nothing.
        /// </summary>
        private void RegisterKeyDownEvent(bool register)
        {
            if (lateralsControl.Enabled)
            {
                return;
            }
            if (register)
            {
                KeyDown += OnKeyDown;
            }
            else
            {
                KeyDown -= OnKeyDown;
            }
        }

        /// <summary>
        /// Publishes a section change for this form's project with the given section key.
        /// </summary>
        private void MainObjectChanged(Guid sectionPk)
        {
            MQHandler.GetInstance().SectionChanged(m_WCProject.ThisProject.PRJ_PK.ToString(), sectionPk);
        }

        /// <summary>
        /// Prepares the catalog helper and applies the profile unless the edit control is on the
        /// form. It then announces that the form is complete, closes the loading box and restores
        /// the default cursor.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            PrepareCatalogHelper();
            // A non-null Parent means Edit or CreateNew added the edit control and CloseEdit has
            // not run yet.
            if (lateralEditControl.Parent != null)
            {
                m_setProfileOnCloseEdit = true;
            }
            else
            {
                SetProfile();
            }

            Messaging.SpreadMessage(this, Messages.MessgFormComplete);

            LoadingBoxGateway.Close();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets the lateral catalog and template and applies the template to every registered grid,
        /// then docks and closes panes. It re-enables the main-form functions that Initialize
        /// disabled.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.AppStarting;
            CurrentCatalog = WCProject.CurrentProject.DefaultCatalogLateral;
            CurrentTemplate = WCProject.CurrentProject.CurrentTemplateLateral;
            foreach (var container in m_GridContainers)
            {
                container.ChangeTemplate(CurrentTemplate, true);
            }

            UpdateWindowText();

            // Each pane is docked next to the sections grid or the pipe graph. The 3D panels get
            // the extra true flag and are docked only when the license is valid.
            DockManagerDockControl(scoringControl, lateralsControl);
            if (this.Is3DMeasurementLicenseValid)
            {
                DockManagerDockControl(measurement3DPanel, lateralsControl, true);
                DockManagerDockControl(measurement3DManagerPanel, lateralsControl, true);
            }

            DockManagerDockControl(historyControl, lateralsControl);
            DockManagerDockControl(observationsControl, lateralsControl);
            DockManagerDockControl(panelForValidation, visualPipeNetwork);
            panelForValidation.Visible = true;
            DockManagerDockControl(panelForWorkOrderPlanning, visualPipeNetwork);
            panelForWorkOrderPlanning.Visible = true;
            panelForDocuments.Visible = true;
            panelForWorkOrderPositions.Visible = true;

            // Both work-order panes start closed after being made visible.
            dockManager.PaneFromControl(panelForWorkOrderPositions).Close();
            dockManager.PaneFromControl(panelForWorkOrderPlanning).Close();

            // Open by Code only
            CurrentValidationPanel = panelForValidation;
            // The validation pane is stored as the current validation panel and starts closed.
            dockManager.ControlPanes[panelForValidation].Close();

            // Section/Lateral network view updated only when visible
            // to reduce the number of database calls.
            if (dockManager.PaneFromControl(tvwSectionLateralNetwork) == null)
            {
                // The tree pane is created closed. Its VisibleChanged handler rebuilds the tree
                // when the user opens it.
                DockManagerDockControl(tvwSectionLateralNetwork, visualPipeNetwork);
                dockManager.PaneFromControl(tvwSectionLateralNetwork).Close();
                tvwSectionLateralNetwork.VisibleChanged += OnSectionLateralNetwork_VisibleChanged;
            }

            // Called again now that the panes are docked.
            InitializeLanguage();

            ActivatePhotoVideoPanel();

            Super.TheMainForm.EnableFunctions();
            this.Refresh();
        }

        /// <summary>
        /// Rebuilds when the tree becomes visible and is empty, or when the selected node's section
        /// is not the current main object. Hiding the tree does nothing.
        /// </summary>
        private void OnSectionLateralNetwork_VisibleChanged(object sender, EventArgs e)
        {
            if (tvwSectionLateralNetwork.Visible)
            {
                if (tvwSectionLateralNetwork.Nodes.Count <= 0 ||
                (((SECTION)tvwSectionLateralNetwork.SelectedNode?.Tag)?.OBJ_PK != CurrentMainObject.GetId()))
                {
                    UpdateSectionLateralNetworkView();
                }
            }
        }

        /// <summary>
        /// Clears the container's reload-on-visible flag when it becomes visible. Hiding a
        /// container, or a sender that is not a GridContainer, leaves it alone.
        /// </summary>
        private void Grid_VisibleChanged(object sender, EventArgs e)
        {
            var gridContainer = sender as GridContainer;
            if( gridContainer != null && gridContainer.Visible)
            {
                if(gridContainer.ReloadDataOnVisibleChanged)
                {
                    gridContainer.ReloadDataOnVisibleChanged = false;
                }
            }
        }

        /// <summary>
        /// Runs on every base object change. It updates the 3D side, the work-order dialog, the
        /// caption, the OSD bar, the message queue and the tree.
        /// </summary>
        private void OnLateralChanged(object sender, Guid e)
        {
            VxMessageHandler.Instance?.RaiseSectionChanged(Model.CurrentSection, Model.GetSectionRowModel(Model.CurrentSection)?.GetDownstreamNode());
            WorkOrderJobOverviewDialog.Current?.SyncSelectObject(Model.CurrentSection);
            UpdateWindowText();
            UpdateProjectBarOsd();
            MQHandler.GetInstance().SectionChanged(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), Model.SectionId);
            UpdateSectionLateralNetworkView();
        }

        /// <summary>
        /// Resets the grids and the edit control, and forces the ratings control to reload.
        /// </summary>
        public override void ResetControl()
        {
            lateralsControl.ResetControl();
            observationsControl.ResetControl();
            scoringControl.RefreshData(true);
            lateralEditControl.ResetControl();
        }

        /// <summary>
        /// Does nothing unless a filter change was flagged. The loading box is closed in finally,
        /// even when the refresh throws.
        /// </summary>
        public override void RefreshVxFilteredData()
        {
            if (!VxFilterChanged)
            {
                return;
            }

            base.RefreshVxFilteredData();

            try
            {
                LoadingBoxGateway.Show(this);

                var filter = (VxFilter)VxFilterProvider.VxFilter;
                var relatedFilters = filter.GetRelatedFilters(SewerItemType.Lateral);
                // Keeps only related filters that include connected objects and whose tab filter
                // is active. A null related list stays null.
                var connectedFilters = relatedFilters?.Where(f =>
                    f?.IncludeConnected == true && filter.IsTabFilterActive(f.FilterType));

                lateralsControl.UpdateFilterInfo(VxFilterProvider.VxFilter.LateralActiveFilter, connectedFilters,
                    VxFilterProvider.VxFilter.IsLateralFilterActive);
                // The edit control's pending changes are passed along.
                RefreshWithUpdatedFilter(Model, lateralsControl, visualPipeNetwork, panelForDocuments,
                    lateralEditControl.HasChanges);
            }
            finally
            {
                LoadingBoxGateway.Close();
            }
        }



        /// <summary>
        /// Falls back to null for a null id, Guid.Empty, or a catalog not yet in LoadedCatalogs.
        /// Only a loaded id returns its helper.
        /// </summary>
        private void ChangeCatalog(Guid? catalog)
        {
            CurrentCatalog = catalog == null || catalog == Guid.Empty || !CatalogHelper.LoadedCatalogs.ContainsKey(catalog.Value) ? null : CatalogHelper.GetCatalogHelper(catalog.Value);
        }

        /// <summary>
        /// Rebuilds the tree from the root section upward of the current object. It returns early
        /// when the tree has no pane or there is no current object.
        /// </summary>
        private void UpdateSectionLateralNetworkView()
        {
            if (dockManager.PaneFromControl(tvwSectionLateralNetwork) is null || CurrentMainObject is null)
            {
                return;
            }

            // Cleared before the database call. If the action fails, the tree stays empty.
            tvwSectionLateralNetwork.Nodes.Clear();
            TreeNode treeNodeMainLine = null;
            var secMainLine = (SECTION)CurrentMainObject;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // Identify main section line
                while (secMainLine.OBJ_Section_REF != null && secMainLine.OBJ_Section_REF != secMainLine.OBJ_PK)
                {
                    // Follows OBJ_Section_REF upward until a section has no parent or references
                    // itself. If a parent is missing from the database, the walk falls back to the
                    // current object.
                    secMainLine = context.SECTION
                        .FirstOrDefault(sec => sec.OBJ_PK == (Guid)secMainLine.OBJ_Section_REF);

                    if (secMainLine == null)
                    {
                        secMainLine = (SECTION)CurrentMainObject;
                        break;
                    }
                }

                // A section with number 12 and key A1 gets the label 12: A1. Without a number,
                // only the key is shown.
                var label = string.IsNullOrEmpty(secMainLine.OBJ_Number)
                    ? secMainLine.OBJ_Key
                    : secMainLine.OBJ_Number + ": " + secMainLine.OBJ_Key;
                treeNodeMainLine = new TreeNode(label);
                treeNodeMainLine.Tag = secMainLine;
                tvwSectionLateralNetwork.Nodes.Add(treeNodeMainLine);
                // The node of the current object is highlighted in AliceBlue.
                if (secMainLine == CurrentMainObject)
                {
                    treeNodeMainLine.BackColor = Color.AliceBlue;
                }

                // Laterals are added inside the same database action, so the recursion uses one
                // context.
                AddLateralsToNetworkView(treeNodeMainLine, context);
            });

            treeNodeMainLine?.ExpandAll();
        }

        /// <summary>
        /// Adds the non-deleted sections whose parent is this node's section, depth first, with one
        /// query per node. Self-referencing rows are skipped, so a root cannot appear as its own
        /// child.
        /// </summary>
        private void AddLateralsToNetworkView(TreeNode rootNode, WCUSEREntities context)
        {
            var parentSection = (SECTION)rootNode.Tag;

            // Direct connections only
            foreach (var lateral in context.SECTION
                .Where(lat => lat.OBJ_Deleted == null &&
                              lat.OBJ_Section_REF != lat.OBJ_PK && lat.OBJ_Section_REF == parentSection.OBJ_PK))
            {
                var label = string.IsNullOrEmpty(lateral.OBJ_Number)
                    ? lateral.OBJ_Key
                    : lateral.OBJ_Number + ": " + lateral.OBJ_Key;
                var treeNode = new TreeNode(label);
                treeNode.Tag = lateral;
                rootNode.Nodes.Add(treeNode);
                // Highlights the current object wherever it sits in the tree.
                if (lateral.OBJ_PK == CurrentMainObject.GetId())
                {
                    treeNode.BackColor = Color.AliceBlue;
                }

                AddLateralsToNetworkView(treeNode, context);
            }
        }

        /// <summary>
        /// Selects the clicked node, then switches to its section or node, unless it is already the
        /// base object.
        /// </summary>
        private void tvwSectionLateralNetwork_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                tvwSectionLateralNetwork.SelectedNode = e.Node;
                if (e.Node.Tag is SECTION section && section.OBJ_PK != Model.BaseObjectId)
                {
                    TrySelectSection(section);
                    return;
                }

                if (e.Node.Tag is NODE node && node.OBJ_PK != Model.BaseObjectId)
                {
                    TrySelectNode(node);
                }
            }
        }

        /// <summary>
        /// Counts as filtered when a lateral filter is active or the grid is in multi-select mode.
        /// </summary>
        public override bool IsMainGridFiltered()
        {
            return VxFilterProvider.VxFilter.IsLateralFilterActive ||
                   lateralsControl.Grid.IsMultipleActionMode();
        }

        public override bool IsMultiSelectActive()
        {
            return lateralsControl.Grid.IsMultipleActionMode();
        }

        public IEnumerable<EntityObject> CurrentLaterals()
        {
            return new List<EntityObject>();
        }

        /// <summary>
        /// Returns the selected ids when in multi-select mode and at least one row is selected.
        /// Otherwise it asks the data provider for section ids with its flag set to true.
        /// </summary>
        public override IEnumerable<Guid> CurrentMainObjectIds()
        {
            if (lateralsControl.Grid.IsMultipleActionMode())
            {
                var ids = lateralsControl.GetSelectedSectionIds();

                if (ids.Count() > 0)
                {
                    return ids;
                }
            }

            return ((ProjectModel)WCProject.CurrentProject.ProjectModel).DataProvider.GetSectionIds(true);
        }
        /// <summary>
        /// Ids of the section rows currently loaded in the model.
        /// </summary>
        public IEnumerable<Guid> GetLateralIds()
        {
            return Model.Sections.Select(rowModel => rowModel.Id);
        }

        public bool ContainsId(Guid id)
        {
            return false;
        }

        /// <summary>
        /// Has three cases. Multi-select returns the selected rows; an active lateral or connected
        /// filter returns the provider's keys; otherwise all loaded rows are returned with
        /// IsFilterActive false. getPks switches from OBJ_Key to OBJ_PK as text.
        /// </summary>
        public override VisibleRowKeys GetVisibleRowKeys(bool getPks = false)
        {
            // IsFilterActive starts as true and is set to false only in the unfiltered case below.
            var keysContainer = new VisibleRowKeys { IsFilterActive = true, ActiveTab = "SEC" };

            // Post selectied keys when multi select
            if (lateralsControl.Grid.IsMultipleActionMode())
            {
                // Only rows selected in multi-select mode are included.
                keysContainer.Keys = lateralsControl.Grid.GetMultipleSelected<SectionRowModel>().Select(
                    rowModel => getPks == false
                        ? ((SECTION)rowModel.DataObject).OBJ_Key
                        : ((SECTION)rowModel.DataObject).OBJ_PK.ToString());
                return keysContainer;
            }

            // Filtered keys come from the data provider with its flag set to false.
            if (VxFilterProvider.VxFilter.IsLateralFilterActive ||
                VxFilterProvider.VxFilter.IsAnyConnectedFilterActive())
            {
                var dataProvider = ((ProjectModel)WCProject.CurrentProject.ProjectModel).DataProvider;
                keysContainer.Keys = getPks == false
                    ? dataProvider.GetSectionKeys(false)
                    : dataProvider.GetSectionIds(false).Select(id => id.ToString());
                return keysContainer;
            }

            // No selection and no filter: every section row loaded in the model.
            keysContainer.IsFilterActive = false;

            keysContainer.Keys = getPks == false
                ? Model.Sections.Select(x => ((SECTION)x.DataObject).OBJ_Key)
                : Model.Sections.Select(x => ((SECTION)x.DataObject).OBJ_PK.ToString());

            return keysContainer;
        }

        /// <summary>
        /// Builds the transfer model for the section of the current row with shift 0.
        /// </summary>
        internal override TransferModel GetSelectedObject()
        {
            return GetSelectedObjectFromGrid(section => ((SECTION)section).SECINSP
                .Where(x => !x.INS_Deleted.HasValue)
                .OrderByDescending(y => y.INS_StartDate).FirstOrDefault());
        }

        /// <summary>
        /// Same as GetSelectedObject with shift -1, which gives the section before the current one.
        /// </summary>
        internal override TransferModel GetPreviousObject()
        {
            return GetSelectedObjectFromGrid(section => ((SECTION)section).SECINSP
                .Where(x => !x.INS_Deleted.HasValue)
                .OrderByDescending(y => y.INS_StartDate).FirstOrDefault(), -1);
        }

        /// <summary>
        /// Takes the current row's index plus the shift and loads that section's newest non-deleted
        /// inspection by start date. For example, current at 3 with shift -1 gives index 2. A
        /// negative index returns null, which includes a current row not found with a shift of 0 or
        /// less.
        /// </summary>
        internal override TransferModel GetSelectedObjectFromGrid(Func<object, object> inspection, int selectedShiftIndex = 0)
        {
            var currentSection = Model.Sections.FirstOrDefault(r => r.Id == Model.BaseObjectId);

            // Get the shifted section
            var selectedIndex = (Model.Sections.IndexOf(currentSection) + selectedShiftIndex);

            if (selectedIndex < 0)
            {
                return null;
            }

            var section = Model.Sections[selectedIndex].DataObject as SECTION;

            SECINSP sectionInspection = null;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // No matching inspection leaves InspectionObject null.
                sectionInspection = context.SECINSP
                    .Where(insp => insp.INS_Deleted == null && insp.INS_Section_FK == section.OBJ_PK)
                    .OrderByDescending(insp => insp.INS_StartDate).FirstOrDefault();
            });

            return new TransferModel { Object = section, InspectionObject = sectionInspection };
        }

        #region Observation

        /// <summary>
        /// Opens the observation editor only when an observation is selected.
        /// </summary>
        protected override void EditObservation()
        {
            if (Model.CurrentObservation != null) ObservationWindowService.Instance.EditObservation(Model.CurrentObservation);
        }
        #endregion

        protected override void Activate3DMeasurementPanel()
        {
            base.Activate3DMeasurementPanel();
            // The shared controls are detached from their previous parent before they are added
            // here. Each control can then be hosted by only one form at a time.
            measurement3DControl?.Parent?.Controls.Remove(measurement3DControl);
            measurement3DManagerControl?.Parent?.Controls.Remove(measurement3DManagerControl);
            // Each singleton is added only if it exists, which needs a licensed Initialize to have
            // run in this or an earlier form.
            if (Measurement3DControl.Instance != null)
            {
                measurement3DPanel.Controls.Add(Measurement3DControl.Instance);
            }
            if (SectionMeasurementsDialog.Instance != null)
            {
                measurement3DManagerPanel.Controls.Add(SectionMeasurementsDialog.Instance);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the child controls and the dock layout: docked areas on the right, left, top and
        /// bottom, plus floating areas. KeyPreview is set so OnKeyDown receives keys first, and the
        /// form opens maximized without control box or taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("6130fe62-2c89-422f-bedb-2823bf0970b3"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("7888b52f-462a-4c59-8600-b129c52b08bd"), new System.Guid("c3efaf20-6621-44cc-b1ea-728be22d1dab"), 0, new System.Guid("6130fe62-2c89-422f-bedb-2823bf0970b3"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("0feef51a-1b6e-405e-bf59-fef8055b2bd4"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("45f3ecf1-b67b-48f3-8cf1-ec645da73fb1"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("0feef51a-1b6e-405e-bf59-fef8055b2bd4"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6fa543c0-2a12-45e4-a031-f441e426e7dc"), new System.Guid("1890fd42-775b-4496-a149-84ad131a731d"), -1, new System.Guid("0feef51a-1b6e-405e-bf59-fef8055b2bd4"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738"), -1, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ed55c1b0-9b0d-480a-85cb-ee3087cce64c"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("18d20da5-dcc8-4df1-90d0-c83a48aa8db5"), new System.Guid("f122e1dc-c44b-48c6-86fc-8594735da1c2"), -1, new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("e1b52cc3-6780-47bd-8052-062bbade2388"), new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738"), -1, new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane7 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d15211f3-1b26-4069-9f77-3b3c1c08a7fd"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("f82fdec5-daa8-4331-ab35-48081036ba58"), new System.Guid("37f8a54d-544f-4e3f-8f6d-7de5de7ecbef"), -1, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane2 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("4ea8540a-6eb6-4905-812a-7eb4943b34b5"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("0b0a73fa-e4c4-4feb-9272-9573f307efd3"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("4ea8540a-6eb6-4905-812a-7eb4943b34b5"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane10 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("764b126c-64d3-420d-80fe-36806fb8867d"), new System.Guid("a8d826bb-0b57-4251-b831-48bbb142af6d"), -1, new System.Guid("4ea8540a-6eb6-4905-812a-7eb4943b34b5"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane11 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("37b5f869-cc26-4a39-ba3f-c29d67af06d3"), new System.Guid("1b9674c6-9de5-404d-af6c-ee617a4e9c82"), 0, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane12 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("949dfe81-5e5b-48db-bc61-51ebc5199190"), new System.Guid("06bc1442-c3af-442e-9ca1-72dda2f2aa2d"), -1, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("1b9674c6-9de5-404d-af6c-ee617a4e9c82"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("da9da201-fde8-4624-9b38-5fab6dc35de1"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("7f3b5ab0-6103-40b9-b355-d0202af4299e"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("f122e1dc-c44b-48c6-86fc-8594735da1c2"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("1890fd42-775b-4496-a149-84ad131a731d"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane11 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("c3efaf20-6621-44cc-b1ea-728be22d1dab"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane12 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("06bc1442-c3af-442e-9ca1-72dda2f2aa2d"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane13 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("a8d826bb-0b57-4251-b831-48bbb142af6d"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane14 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("37f8a54d-544f-4e3f-8f6d-7de5de7ecbef"));
            this.historyControl = new TORLATIX.App.ValvaRia.VX.UI.ProjectView.History.HistoryControl();
            this.scoringControl = new TORLATIX.App.ValvaRia.VX.UI.ProjectView.ScoringControl();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelForVideoNonDockable = new System.Windows.Forms.Panel();
            this.observationsControl = new TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations.ObservationsControl();
            this.lateralsControl = new TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section.SectionsControl(true);
            this.lateralEditControl = new TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section.SectionEditControl(true, this.lateralsControl.Grid);
            this.panelForOSD = new System.Windows.Forms.Panel();
            this.panelForWorkOrderPlanning = new PanelForWorkOrderPlanning();
            this.panelForWorkOrderPositions = new PanelForWorkOrderPositions();
            this.visualPipeNetwork = new TORLATIX.App.ValvaRia.VX.PIPEGRAPH.VisualPipe(this.panelForWorkOrderPositions.WorkOrderPositionsModel);
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._LSFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxMenuGraphNewObs = new System.Windows.Forms.ToolStripMenuItem();
            this.showInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow10 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow11 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow13 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow12 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.tvwSectionLateralNetwork = new System.Windows.Forms.TreeView();
            this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea12 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea13 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.panelForDocuments = new PanelForDocuments();
            this.dockableWindow14 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea14 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.panelForValidation = new PanelForValidation();
            this.dockableWindow15 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea15 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.measurement3DPanel = new System.Windows.Forms.Panel();
            this.measurement3DManagerPanel = new System.Windows.Forms.Panel();
            this.panelForVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.contextMenuGraph.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow10.SuspendLayout();
            this.dockableWindow11.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow9.SuspendLayout();
            this.dockableWindow8.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow13.SuspendLayout();
            this.windowDockingArea5.SuspendLayout();
            this.dockableWindow12.SuspendLayout();
            this.dockableWindow14.SuspendLayout();
            this.dockableWindow15.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelForWorkOrderPlanning
            // 
            this.panelForWorkOrderPlanning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelForWorkOrderPlanning.Location = new System.Drawing.Point(0, 19);
            this.panelForWorkOrderPlanning.Margin = new System.Windows.Forms.Padding(4);
            this.panelForWorkOrderPlanning.Name = "panelForWorkOrderPlanning";
            this.panelForWorkOrderPlanning.PanelWorkOrderPositions = null;
            this.panelForWorkOrderPlanning.Size = new System.Drawing.Size(289, 588);
            this.panelForWorkOrderPlanning.TabIndex = 40;
            // 
            // visualPipeNetwork
            // 
            this.visualPipeNetwork.Location = new System.Drawing.Point(0, 19);
            this.visualPipeNetwork.Margin = new System.Windows.Forms.Padding(2);
            this.visualPipeNetwork.Name = "visualPipeNetwork";
            this.visualPipeNetwork.Size = new System.Drawing.Size(190, 564);
            this.visualPipeNetwork.TabIndex = 39;
            // 
            // lateralsControl
            // 
            this.lateralsControl.Location = new System.Drawing.Point(0, 19);
            this.lateralsControl.Margin = new System.Windows.Forms.Padding(2);
            this.lateralsControl.Name = "GridSections";
            this.lateralsControl.Size = new System.Drawing.Size(161, 330);
            this.lateralsControl.TabIndex = 36;
            // 
            // historyControl
            // 
            this.historyControl.Location = new System.Drawing.Point(0, 19);
            this.historyControl.Margin = new System.Windows.Forms.Padding(2);
            this.historyControl.Name = "GridSECHIST";
            this.historyControl.Size = new System.Drawing.Size(209, 312);
            this.historyControl.TabIndex = 39;
            // 
            // scoringControl
            // 
            this.scoringControl.Location = new System.Drawing.Point(0, 19);
            this.scoringControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.scoringControl.Name = "GridSTAT";
            this.scoringControl.Size = new System.Drawing.Size(104, 312);
            this.scoringControl.TabIndex = 39;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Controls.Add(this.panelForVideoNonDockable);
            this.panelForVideo.Location = new System.Drawing.Point(0, 19);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(83, 336);
            this.panelForVideo.TabIndex = 44;
            // 
            // panelForVideoNonDockable
            // 
            this.panelForVideoNonDockable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForVideoNonDockable.Location = new System.Drawing.Point(0, 0);
            this.panelForVideoNonDockable.Name = "panelForVideoNonDockable";
            this.panelForVideoNonDockable.Size = new System.Drawing.Size(83, 336);
            this.panelForVideoNonDockable.TabIndex = 43;
            // 
            // observationsControl
            // 
            this.observationsControl.Location = new System.Drawing.Point(0, 19);
            this.observationsControl.Margin = new System.Windows.Forms.Padding(2);
            this.observationsControl.Name = "GridObservations";
            this.observationsControl.Size = new System.Drawing.Size(343, 53);
            this.observationsControl.TabIndex = 36;
            // 
            // panelForOSD
            // 
            this.panelForOSD.Location = new System.Drawing.Point(0, 19);
            this.panelForOSD.Margin = new System.Windows.Forms.Padding(2);
            this.panelForOSD.Name = "panelForOSD";
            this.panelForOSD.Size = new System.Drawing.Size(553, 50);
            this.panelForOSD.TabIndex = 42;
            // 
            // panelForWorkOrderPositions
            // 
            this.panelForWorkOrderPositions.Location = new System.Drawing.Point(0, 19);
            this.panelForWorkOrderPositions.Name = "panelForWorkOrderPositions";
            this.panelForWorkOrderPositions.Size = new System.Drawing.Size(553, 77);
            this.panelForWorkOrderPositions.TabIndex = 43;
            this.panelForWorkOrderPositions.WorkOrderPlanningPanel = null;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            appearance1.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance1.BackColor2 = System.Drawing.SystemColors.Control;
            this.dockManager.DefaultGroupSettings.TabAreaAppearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.FontData.SizeInPoints = 10F;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance2;
            this.dockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.FontData.SizeInPoints = 9F;
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance3.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.Appearance = appearance3;
            appearance4.FontData.SizeInPoints = 10F;
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dockManager.DefaultPaneSettings.PaneAppearance = appearance5;
            dockAreaPane1.DockedBefore = new System.Guid("0feef51a-1b6e-405e-bf59-fef8055b2bd4");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(2781, 471);
            dockableControlPane1.Control = this.panelForWorkOrderPlanning;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(380, 0, 224, 164);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "panelForWorkOrderPlanning1";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(289, 607);
            dockAreaPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane2.DockedBefore = new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c");
            dockableControlPane2.Control = this.visualPipeNetwork;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(496, 0, 244, 296);
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            dockableControlPane2.Text = "Pipe Graph";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockAreaPane2.Size = new System.Drawing.Size(190, 607);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane3.DockedBefore = new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4");
            dockAreaPane3.Maximized = true;
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane4.Control = this.lateralsControl;
            dockableControlPane4.Key = "SECTION";
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 240, 184);
            dockableControlPane4.Size = new System.Drawing.Size(125, 100);
            dockableControlPane4.Text = "Sections";
            dockableControlPane5.Control = this.historyControl;
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(436, 0, 200, 148);
            dockableControlPane5.Size = new System.Drawing.Size(100, 100);
            dockableControlPane5.Text = "GridSECHIST";
            dockableControlPane6.Control = this.scoringControl;
            dockableControlPane6.Key = "SECSTAT";
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(292, 0, 128, 132);
            dockableControlPane6.Size = new System.Drawing.Size(100, 100);
            dockableControlPane6.Text = "GridSTAT";
            dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane4,
            dockableControlPane5,
            dockableControlPane6});
            dockableGroupPane1.SelectedTabIndex = 4;
            dockableGroupPane1.Size = new System.Drawing.Size(125, 100);
            dockableControlPane7.Control = this.panelForVideo;
            dockableControlPane7.FlyoutSize = new System.Drawing.Size(-1, 326);
            dockableControlPane7.Key = "FOTOVIDEO";
            dockableControlPane7.OriginalControlBounds = new System.Drawing.Rectangle(312, 0, 248, 200);
            dockableControlPane7.Size = new System.Drawing.Size(100, 100);
            dockableControlPane7.Text = "Foto/Video";
            dockableControlPane8.Control = this.panelForValidation;
            dockableControlPane8.OriginalControlBounds = new System.Drawing.Rectangle(332, 0, 280, 156);
            dockableControlPane8.Size = new System.Drawing.Size(323, 100);
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane1,
            dockableControlPane7,
            dockableControlPane8});
            dockAreaPane3.SelectedTabIndex = 3;
            dockAreaPane3.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane3.Size = new System.Drawing.Size(553, 355);
            dockAreaPane4.DockedBefore = new System.Guid("1b9674c6-9de5-404d-af6c-ee617a4e9c82");
            dockableGroupPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockableControlPane9.Control = this.observationsControl;
            dockableControlPane9.Key = "SECOBS";
            dockableControlPane9.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
            dockableControlPane9.Size = new System.Drawing.Size(123, 77);
            dockableControlPane9.Text = "Observations";
            dockableControlPane10.Control = this.panelForDocuments;
            dockableControlPane10.OriginalControlBounds = new System.Drawing.Rectangle(360, 0, 216, 168);
            dockableControlPane10.Size = new System.Drawing.Size(74, 100);
            dockableControlPane10.Text = "panelForDocuments1";
            dockableGroupPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane9,
            dockableControlPane10});
            dockableGroupPane2.SelectedTabIndex = 1;
            dockableGroupPane2.Size = new System.Drawing.Size(100, 77);
            dockableControlPane11.Control = this.panelForOSD;
            dockableControlPane11.Key = "OSD";
            dockableControlPane11.OriginalControlBounds = new System.Drawing.Rectangle(612, 0, 260, 88);
            dockableControlPane11.Size = new System.Drawing.Size(100, 74);
            dockableControlPane11.Text = "panelForOSD";
            dockableControlPane12.Control = this.panelForWorkOrderPositions;
            dockableControlPane12.OriginalControlBounds = new System.Drawing.Rectangle(388, 0, 296, 124);
            dockableControlPane12.Size = new System.Drawing.Size(100, 104);
            dockableControlPane12.Text = "panelForWorkOrderPositions1";
            dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane2,
            dockableControlPane11,
            dockableControlPane12});
            dockAreaPane4.Size = new System.Drawing.Size(553, 247);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(553, 181);
            dockAreaPane5.DockedBefore = new System.Guid("da9da201-fde8-4624-9b38-5fab6dc35de1");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(269, 532);
            dockAreaPane5.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane5.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane6.DockedBefore = new System.Guid("7f3b5ab0-6103-40b9-b355-d0202af4299e");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(357, 359);
            dockAreaPane6.Size = new System.Drawing.Size(1200, 95);
            dockAreaPane7.DockedBefore = new System.Guid("f122e1dc-c44b-48c6-86fc-8594735da1c2");
            dockAreaPane7.FloatingLocation = new System.Drawing.Point(303, 359);
            dockAreaPane7.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane7.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane8.DockedBefore = new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738");
            dockAreaPane8.FloatingLocation = new System.Drawing.Point(350, 541);
            dockAreaPane8.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane8.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane9.DockedBefore = new System.Guid("1890fd42-775b-4496-a149-84ad131a731d");
            dockAreaPane9.FloatingLocation = new System.Drawing.Point(2308, 504);
            dockAreaPane9.Size = new System.Drawing.Size(847, 20);
            dockAreaPane9.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane10.DockedBefore = new System.Guid("c3efaf20-6621-44cc-b1ea-728be22d1dab");
            dockAreaPane10.FloatingLocation = new System.Drawing.Point(2010, 459);
            dockAreaPane10.Size = new System.Drawing.Size(847, 48);
            dockAreaPane10.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane11.DockedBefore = new System.Guid("06bc1442-c3af-442e-9ca1-72dda2f2aa2d");
            dockAreaPane11.FloatingLocation = new System.Drawing.Point(2781, 471);
            dockAreaPane11.Size = new System.Drawing.Size(847, 48);
            dockAreaPane11.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane12.DockedBefore = new System.Guid("a8d826bb-0b57-4251-b831-48bbb142af6d");
            dockAreaPane12.FloatingLocation = new System.Drawing.Point(2156, 559);
            dockAreaPane12.Size = new System.Drawing.Size(553, 48);
            dockAreaPane12.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane13.DockedBefore = new System.Guid("37f8a54d-544f-4e3f-8f6d-7de5de7ecbef");
            dockAreaPane13.FloatingLocation = new System.Drawing.Point(2301, 474);
            dockAreaPane13.Size = new System.Drawing.Size(553, 66);
            dockAreaPane13.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane14.FloatingLocation = new System.Drawing.Point(2613, 367);
            dockAreaPane14.Size = new System.Drawing.Size(553, 66);
            dockAreaPane14.UnfilledSize = new System.Drawing.Size(100, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4,
            dockAreaPane5,
            dockAreaPane6,
            dockAreaPane7,
            dockAreaPane8,
            dockAreaPane9,
            dockAreaPane10,
            dockAreaPane11,
            dockAreaPane12,
            dockAreaPane13,
            dockAreaPane14});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008;
            // 
            // _LSFormUnpinnedTabAreaLeft
            // 
            this._LSFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._LSFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._LSFormUnpinnedTabAreaLeft.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaLeft.Name = "_LSFormUnpinnedTabAreaLeft";
            this._LSFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 607);
            this._LSFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _LSFormUnpinnedTabAreaRight
            // 
            this._LSFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._LSFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1042, 0);
            this._LSFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaRight.Name = "_LSFormUnpinnedTabAreaRight";
            this._LSFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 607);
            this._LSFormUnpinnedTabAreaRight.TabIndex = 27;
            // 
            // _LSFormUnpinnedTabAreaTop
            // 
            this._LSFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._LSFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._LSFormUnpinnedTabAreaTop.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaTop.Name = "_LSFormUnpinnedTabAreaTop";
            this._LSFormUnpinnedTabAreaTop.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1042, 0);
            this._LSFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _LSFormUnpinnedTabAreaBottom
            // 
            this._LSFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._LSFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 607);
            this._LSFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaBottom.Name = "_LSFormUnpinnedTabAreaBottom";
            this._LSFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1042, 0);
            this._LSFormUnpinnedTabAreaBottom.TabIndex = 29;
            // 
            // _LSFormAutoHideControl
            // 
            this._LSFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormAutoHideControl.Location = new System.Drawing.Point(0, 21);
            this._LSFormAutoHideControl.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormAutoHideControl.Name = "_LSFormAutoHideControl";
            this._LSFormAutoHideControl.Owner = this.dockManager;
            this._LSFormAutoHideControl.Size = new System.Drawing.Size(1046, 11);
            this._LSFormAutoHideControl.TabIndex = 30;
            // 
            // contextMenuGraph
            // 
            this.contextMenuGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxMenuGraphNewObs,
            this.showInformationToolStripMenuItem});
            this.contextMenuGraph.Name = "contextMenuGraph";
            this.contextMenuGraph.Size = new System.Drawing.Size(170, 48);
            // 
            // cntxMenuGraphNewObs
            // 
            this.cntxMenuGraphNewObs.Name = "cntxMenuGraphNewObs";
            this.cntxMenuGraphNewObs.Size = new System.Drawing.Size(169, 22);
            this.cntxMenuGraphNewObs.Text = "New observation";
            // 
            // showInformationToolStripMenuItem
            // 
            this.showInformationToolStripMenuItem.Name = "showInformationToolStripMenuItem";
            this.showInformationToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.showInformationToolStripMenuItem.Text = "Show information";
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow10);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(748, 0);
            this.windowDockingArea1.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(294, 607);
            this.windowDockingArea1.TabIndex = 38;
            // 
            // dockableWindow10
            // 
            this.dockableWindow10.Controls.Add(this.panelForWorkOrderPlanning);
            this.dockableWindow10.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow10.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow10.Name = "dockableWindow10";
            this.dockableWindow10.Owner = this.dockManager;
            this.dockableWindow10.Size = new System.Drawing.Size(289, 607);
            this.dockableWindow10.TabIndex = 46;
            // 
            // dockableWindow11
            // 
            this.dockableWindow11.Controls.Add(this.visualPipeNetwork);
            this.dockableWindow11.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow11.Name = "dockableWindow11";
            this.dockableWindow11.Owner = this.dockManager;
            this.dockableWindow11.Size = new System.Drawing.Size(190, 585);
            this.dockableWindow11.TabIndex = 47;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this.lateralsControl);
            this.dockableWindow7.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow7.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.dockManager;
            this.dockableWindow7.Size = new System.Drawing.Size(900, 160);
            this.dockableWindow7.TabIndex = 49;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.historyControl);
            this.dockableWindow3.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow3.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(209, 333);
            this.dockableWindow3.TabIndex = 52;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.scoringControl);
            this.dockableWindow4.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow4.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(104, 333);
            this.dockableWindow4.TabIndex = 53;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow11);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea3.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(195, 607);
            this.windowDockingArea3.TabIndex = 37;
            // 
            // dockableWindow9
            // 
            this.dockableWindow9.Controls.Add(this.panelForVideo);
            this.dockableWindow9.Location = new System.Drawing.Point(197, 0);
            this.dockableWindow9.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow9.Name = "dockableWindow9";
            this.dockableWindow9.Owner = this.dockManager;
            this.dockableWindow9.Size = new System.Drawing.Size(83, 355);
            this.dockableWindow9.TabIndex = 55;
            // 
            // dockableWindow8
            // 
            this.dockableWindow8.Controls.Add(this.observationsControl);
            this.dockableWindow8.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow8.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow8.Name = "dockableWindow8";
            this.dockableWindow8.Owner = this.dockManager;
            this.dockableWindow8.Size = new System.Drawing.Size(343, 72);
            this.dockableWindow8.TabIndex = 57;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow9);
            this.windowDockingArea2.Controls.Add(this.dockableWindow7);
            this.windowDockingArea2.Controls.Add(this.dockableWindow3);
            this.windowDockingArea2.Controls.Add(this.dockableWindow4);
            this.windowDockingArea2.Controls.Add(this.dockableWindow15);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(195, 0);
            this.windowDockingArea2.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(553, 360);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // dockableWindow13
            // 
            this.dockableWindow13.Controls.Add(this.panelForOSD);
            this.dockableWindow13.Location = new System.Drawing.Point(0, 77);
            this.dockableWindow13.Name = "dockableWindow13";
            this.dockableWindow13.Owner = this.dockManager;
            this.dockableWindow13.Size = new System.Drawing.Size(553, 69);
            this.dockableWindow13.TabIndex = 59;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Controls.Add(this.dockableWindow8);
            this.windowDockingArea5.Controls.Add(this.dockableWindow13);
            this.windowDockingArea5.Controls.Add(this.dockableWindow12);
            this.windowDockingArea5.Controls.Add(this.dockableWindow14);
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(195, 360);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(553, 247);
            this.windowDockingArea5.TabIndex = 45;
            // 
            // dockableWindow12
            // 
            this.dockableWindow12.Controls.Add(this.panelForWorkOrderPositions);
            this.dockableWindow12.Location = new System.Drawing.Point(0, 151);
            this.dockableWindow12.Name = "dockableWindow12";
            this.dockableWindow12.Owner = this.dockManager;
            this.dockableWindow12.Size = new System.Drawing.Size(553, 96);
            this.dockableWindow12.TabIndex = 60;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.dockManager;
            this.windowDockingArea7.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea7.TabIndex = 0;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(1200, 95);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea8
            // 
            this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea8.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.dockManager;
            this.windowDockingArea8.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea8.TabIndex = 0;
            // 
            // windowDockingArea10
            // 
            this.windowDockingArea10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea10.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.dockManager;
            this.windowDockingArea10.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea10.TabIndex = 0;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea9.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.dockManager;
            this.windowDockingArea9.Size = new System.Drawing.Size(847, 20);
            this.windowDockingArea9.TabIndex = 0;
            // 
            // tvwSectionLateralNetwork
            // 
            this.tvwSectionLateralNetwork.Location = new System.Drawing.Point(436, 0);
            this.tvwSectionLateralNetwork.Name = "tvwSectionLateralNetwork";
            this.tvwSectionLateralNetwork.Size = new System.Drawing.Size(220, 224);
            this.tvwSectionLateralNetwork.TabIndex = 39;
            // 
            // windowDockingArea11
            // 
            this.windowDockingArea11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea11.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea11.Name = "windowDockingArea11";
            this.windowDockingArea11.Owner = this.dockManager;
            this.windowDockingArea11.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea11.TabIndex = 0;
            // 
            // windowDockingArea12
            // 
            this.windowDockingArea12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea12.Location = new System.Drawing.Point(748, 0);
            this.windowDockingArea12.Name = "windowDockingArea12";
            this.windowDockingArea12.Owner = this.dockManager;
            this.windowDockingArea12.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea12.TabIndex = 42;
            // 
            // windowDockingArea13
            // 
            this.windowDockingArea13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea13.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea13.Name = "windowDockingArea13";
            this.windowDockingArea13.Owner = this.dockManager;
            this.windowDockingArea13.Size = new System.Drawing.Size(553, 48);
            this.windowDockingArea13.TabIndex = 0;
            // 
            // panelForDocuments
            // 
            this.panelForDocuments.Location = new System.Drawing.Point(0, 19);
            this.panelForDocuments.Name = "panelForDocuments";
            this.panelForDocuments.Padding = new System.Windows.Forms.Padding(2);
            this.panelForDocuments.Size = new System.Drawing.Size(205, 53);
            this.panelForDocuments.TabIndex = 46;
            // 
            // dockableWindow14
            // 
            this.dockableWindow14.Controls.Add(this.panelForDocuments);
            this.dockableWindow14.Location = new System.Drawing.Point(348, 0);
            this.dockableWindow14.Name = "dockableWindow14";
            this.dockableWindow14.Owner = this.dockManager;
            this.dockableWindow14.Size = new System.Drawing.Size(205, 72);
            this.dockableWindow14.TabIndex = 58;
            // 
            // windowDockingArea14
            // 
            this.windowDockingArea14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea14.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea14.Name = "windowDockingArea14";
            this.windowDockingArea14.Owner = this.dockManager;
            this.windowDockingArea14.Size = new System.Drawing.Size(553, 66);
            this.windowDockingArea14.TabIndex = 0;
            // 
            // panelForValidation
            // 
            this.panelForValidation.Location = new System.Drawing.Point(0, 19);
            this.panelForValidation.Size = new System.Drawing.Size(268, 336);
            this.panelForValidation.TabIndex = 46;
            this.panelForValidation.Name = "panelForValidation";
            // 
            // dockableWindow15
            // 
            this.dockableWindow15.Controls.Add(this.panelForValidation);
            this.dockableWindow15.Location = new System.Drawing.Point(285, 0);
            this.dockableWindow15.Name = "dockableWindow15";
            this.dockableWindow15.Owner = this.dockManager;
            this.dockableWindow15.Size = new System.Drawing.Size(268, 355);
            this.dockableWindow15.TabIndex = 56;
            // 
            // windowDockingArea15
            // 
            this.windowDockingArea15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea15.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea15.Name = "windowDockingArea15";
            this.windowDockingArea15.Owner = this.dockManager;
            this.windowDockingArea15.Size = new System.Drawing.Size(553, 66);
            this.windowDockingArea15.TabIndex = 0;
            // 
            // LSForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1042, 607);
            this.ControlBox = false;
            this.Controls.Add(this._LSFormAutoHideControl);
            this.Controls.Add(this.tvwSectionLateralNetwork);
            this.Controls.Add(this.windowDockingArea5);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._LSFormUnpinnedTabAreaTop);
            this.Controls.Add(this._LSFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._LSFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._LSFormUnpinnedTabAreaRight);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LSForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "LSForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelForVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.contextMenuGraph.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow10.ResumeLayout(false);
            this.dockableWindow11.ResumeLayout(false);
            this.dockableWindow7.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow9.ResumeLayout(false);
            this.dockableWindow8.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow13.ResumeLayout(false);
            this.windowDockingArea5.ResumeLayout(false);
            this.dockableWindow12.ResumeLayout(false);
            this.dockableWindow14.ResumeLayout(false);
            this.dockableWindow15.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
