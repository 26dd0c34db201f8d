/*
 * Shows one project's sections in a docked layout. The panes are the section grid, observations,
 * history, ratings, pipe graph, lateral tree, validation, documents, work-order panes and, when
 * licensed, 3D measurement. Every pane reads the same SectionModel, taken from the project's
 * ProjectModel. Initialize wires the process-wide Measurement3D singletons only while
 * GeoSensorWrapper.Instance is null, then hands the model to each child and subscribes to model
 * and Messaging events. Load docks and closes panes, Shown finishes and closes the loading box,
 * and model events fan out to the pipe graph, MQHandler and the Measurement3D message handler.
 * Dispose reverses the subscriptions and runs its body once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.History;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using VisibleRowKeys = TORLATIX.App.ValvaRia.VX.LOGIC.VisibleRowKeys;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using TORLATIX.ValvaRia.SplashScreen;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Cursor = System.Windows.Forms.Cursor;
using VisualPipe = TORLATIX.App.ValvaRia.VX.PIPEGRAPH.VisualPipe;
using ObservationRowModel = TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations.ObservationRowModel;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Main-object form for sections, filling FormBase hooks with the section grid, the section
    /// model and the section edit control.
    /// </summary>
    public class SectionForm : FormBase
    {
        /// <summary>
        /// Scope key passed to Translation.Txt in InitializeLanguage for every dock window title.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SectionForm";

        /// <summary>
        /// Grid containers that get the current template in InitialLoadingData and are disposed in
        /// Dispose; InitializeGrids clears it and adds the work-order positions grid.
        /// </summary>
        private List<GridContainer> m_GridContainers = new List<GridContainer>();
        /// <summary>
        /// Panes whose keys are disposed and then cleared in Dispose.
        /// </summary>
        private Dictionary<DockableControlPane, bool> m_DockPanelStates = new Dictionary<DockableControlPane, bool>();

        /// <summary>
        /// Project this form was opened for; Messaging_NewMessage compares it with
        /// WCProject.CurrentProject to drop messages meant for another project's form, and Dispose
        /// sets it to null.
        /// </summary>
        private WCProject m_WCProject;

        /// <summary>
        /// Inspection captured when a test observation starts (TestObservationStarted) and cleared
        /// again once an observation or sketch observation is created.
        /// </summary>
        private SECINSP m_CurrentInspectionInProgress;

        /// <summary>
        /// Guard so the body of Dispose runs only once; a second call returns before base.Dispose.
        /// </summary>
        private bool IsDisposed_SectionForm;

        /// <summary>
        /// Row model the sections control reports as selected, which is read separately from the
        /// grid's ActiveRow used by CurrentGridRow.
        /// </summary>
        public SectionRowModel CurrentSectionRow
        {
            get
            {
                return this.sectionsControl.SelectedSection;
            }
        }

        public UltraGridRow CurrentGridRow
        {
            get
            {
                return this.Grid.ActiveRow;
            }
        }

        /// <summary>
        /// The sections control's grid; the multi-select checks, visible-key export and validation
        /// queue all read it.
        /// </summary>
        public UltraGrid Grid
        {
            get
            {
                return this.sectionsControl.Grid;
            }
        }

        public override ScoringControl ScoringGrid
        {
            get
            {
                return this.scoringControl;
            }
        }

        /// <summary>
        /// True only when a custom grouping exists and lists at least one section grouping; a null
        /// CustomGroupBy gives false.
        /// </summary>
        public override bool HasCustomGroupingDefined
        {
            get
            {
                return CustomGroupBy != null && CustomGroupBy.SectionsGrouping.Count() > 0;
            }
        }

        /// <summary>
        /// Typed view of the base model; the getter casts, so a base model of another type throws,
        /// and the setter goes through SetModel, which Dispose uses to assign null.
        /// </summary>
        internal SectionModel Model
        {
            get
            {
                return (SectionModel)base.Model;
            }
            set
            {
                SetModel(value);
            }
        }

        /// <summary>
        /// Process-wide Measurement3D control instance rather than a child created by this form;
        /// Activate3DMeasurementPanel moves it into this form's panel.
        /// </summary>
        private global::ValvaRia.Measurement3D.UI.Measurement3DControl measurement3DControl
        {
            get
            {
                return global::ValvaRia.Measurement3D.UI.Measurement3DControl.Instance;
            }
        }

        /// <summary>
        /// Process-wide measurements dialog instance, moved into measurement3DManagerPanel by
        /// Activate3DMeasurementPanel.
        /// </summary>
        private PeldeVex.Features.Measurement.SectionMeasurementsDialog measurement3DManagerControl
        {
            get
            {
                return PeldeVex.Features.Measurement.SectionMeasurementsDialog.Instance;
            }
        }

        /// <summary>
        /// Acts only when the base accepts the change: re-enables the sections grid and edit
        /// navigation, and switches OnKeyDown's shortcut handling off.
        /// </summary>
        public override bool EnableUiElements()
        {
            if (base.EnableUiElements())
            {
                m_handleKeyDownEvent = false;
                sectionsControl.Enabled = true;
                sectionEditControl.NavigationCommandsEnabled = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of EnableUiElements: when the base disables, grid and navigation are locked and
        /// OnKeyDown starts handling shortcuts.
        /// </summary>
        public override bool DisableUiElements()
        {
            if (base.DisableUiElements())
            {
                sectionsControl.Enabled = false;
                sectionEditControl.NavigationCommandsEnabled = false;
                m_handleKeyDownEvent = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null because the section and observation grids here live in SectionsControl and
        /// ObservationsControl, not in GridContainers.
        /// </summary>
        public override GridContainer Grid_MainObject
        {
            get
            {
                return null;
            }
        }

        protected override GridContainer Grid_Observations
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Read from the model on each call, so it follows whatever section the sections control
        /// last selected.
        /// </summary>
        public override EntityObject CurrentMainObject
        {
            get
            {
                return this.Model.CurrentSection;
            }
        }

        public override IObjectInspection CurrentInspection
        {
            get
            {
                return this.Model.CurrentSecInsp;
            }
        }

        public override EntityObject CurrentObservation
        {
            get
            {
                return this.Model.CurrentObservation;
            }
        }

        #region Constructors

        /// <summary>
        /// The project is stored before Initialize because Initialize reads m_WCProject.
        /// </summary>
        public SectionForm(WCProject project)
          : base(project)
        {
            m_WCProject = project;
            Initialize();
        }

        /// <summary>
        /// InitializeComponent runs first because every later step touches controls it creates; the
        /// 3D block runs only when the license reports the Measurement3D module as OK.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.Measurement3D).Value == LicResult.OK)
            {
                // The Measurement3D objects are static singletons shared by all forms; they are
                // wired only while no GeoSensorWrapper exists, and Dispose calls DisposeInstance
                // so the next form to open wires them again.
                if (GeoSensorWrapper.Instance == null)
                {
                    // Built from the current section template's unit and shared by the database
                    // handler, bulk handler and message handler; the wizard further down gets its
                    // own TemplateProvider built the same way.
                    var templateProvider = new global::ValvaRia.Measurement3D.VX.TemplateProvider(WCProject.CurrentProject.CurrentTemplateSection.Unit());
                    // The database lambda reads WCProject.CurrentProject.UserDatabase at call
                    // time, and validation requests are forwarded to the main form's
                    // RunFunction_Validation with their four arguments unchanged.
                    global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Reinitialize(
                        () => WCProject.CurrentProject.UserDatabase,
                        (inspPk, jobPosOnly, suppressWarning, validationXmlFile) =>
                            Super.TheMainForm.RunFunction_Validation(inspPk, jobPosOnly, suppressWarning,
                                validationXmlFile), templateProvider);
                    global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseBulkHandler.Reinitialize(
                        () => WCProject.CurrentProject.UserDatabase,
                        (inspPk, jobPosOnly, suppressWarning, validationXmlFile) =>
                            Super.TheMainForm.RunFunction_Validation(inspPk, jobPosOnly, suppressWarning,
                                validationXmlFile), templateProvider);
                    // Outgoing Measurement3D messages are published through the MQHandler
                    // singleton.
                    global::ValvaRia.Measurement3D.VX.VxMessageHandler.Reinitialize(MQHandler.GetInstance().Publish, templateProvider);

                    // Wraps the database handler Instance created just above, so it must follow
                    // the Reinitialize call at 204.
                    var gisDataProvider = new global::ValvaRia.Measurement3D.VX.GisDataProvider(
                        global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Instance);

                    // One settings provider instance is shared by the wizard view model and the
                    // Measurement3D control.
                    var settingsProvider = new global::ValvaRia.Measurement3D.VX.Measurement3dSettingsProvider();

                    // License-Provider. Is used to provide (unknown for Measurement3D) information about the current license settings.
                    var licenseProvider = new global::ValvaRia.Measurement3D.VX.LicenseProvider(
                        TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature);

                    // Needs the message handler and database handler Instances, so it comes after
                    // their Reinitialize calls; once it runs, Instance is no longer null and later
                    // forms skip this block.
                    GeoSensorWrapper.Reinitialize
                    (
                           TORLATIX.Core.Logs.Logger.Get<GeoSensorWrapper>(),
                        Super.ValvaRiaCOMM,
                        global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Instance,
                        gisDataProvider
                    );

                    // The wizard works in the template's unit: the TemplateProvider it gets converts
                    // between the columns' and the template's units.
                    global::ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.Reinitialize
                    (
                        global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance,
                        GeoSensorWrapper.Instance,
                        gisDataProvider,
                        new global::ValvaRia.Measurement3D.VX.Measurement3DValidation((inspId, validationXmlFile) => Super.TheMainForm.RunFunction_Validation(inspId, false, false, validationXmlFile)),
                        new global::ValvaRia.Measurement3D.VX.TemplateProvider(WCProject.CurrentProject.CurrentTemplateSection.Unit()),
                        settingsProvider
                    );

                    // Wraps MeasurementWizardViewModel.Instance, so it must run after the wizard
                    // is reinitialized.
                    global::ValvaRia.Measurement3D.UI.Measurement3DControl.ReinitializeControl(
                       global::ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.Instance,
                        settingsProvider);

                    // The dialog receives the message handler and database handler Instances for
                    // several of its parameters, plus the license provider.
                    PeldeVex.Features.Measurement.SectionMeasurementsDialog.ReinitializeControl(
                        global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Instance,
                        global::ValvaRia.Measurement3D.VX.Measurement3DDatabaseHandler.Instance,
                        licenseProvider);

                    // Size and layout of the singleton control are set only when it is wired,
                    // since later forms reuse the same instance.
                    this.measurement3DControl.AutoSize = true;
                    this.measurement3DControl.Location = new System.Drawing.Point(0, 0);
                    this.measurement3DControl.Margin = new System.Windows.Forms.Padding(2);
                    this.measurement3DControl.Name = "measurement3DControl";
                    this.measurement3DControl.Size = new System.Drawing.Size(320, 460);
                    this.measurement3DControl.TabIndex = 55;

                    this.measurement3DManagerControl.Location = new System.Drawing.Point(0, 0);
                    this.measurement3DManagerControl.Margin = new System.Windows.Forms.Padding(2);
                    this.measurement3DManagerControl.Name = "measurement3DManagerControl";
                    this.measurement3DManagerControl.Size = new System.Drawing.Size(320, 460);
                    this.measurement3DManagerControl.TabIndex = 55;
                }


                // The two host panels belong to this form and are set up on every licensed open;
                // the singleton controls are placed into them by Activate3DMeasurementPanel.
                this.measurement3DPanel.AutoSize = true;
                this.measurement3DPanel.AutoScroll = true;
                this.measurement3DPanel.Location = new System.Drawing.Point(0, 0);
                this.measurement3DPanel.Margin = new System.Windows.Forms.Padding(2);
                this.measurement3DPanel.Name = "measurement3DPanel";
                this.measurement3DPanel.TabIndex = 55;

                this.measurement3DManagerPanel.AutoScroll = true;
                this.measurement3DManagerPanel.Location = new System.Drawing.Point(0, 0);
                this.measurement3DManagerPanel.Margin = new System.Windows.Forms.Padding(2);
                this.measurement3DManagerPanel.Name = "measurement3DManagerPanel";
                this.measurement3DManagerPanel.Dock = DockStyle.Fill;
                this.measurement3DManagerPanel.TabIndex = 55;
            }

            // Everything below needs a live project and main form, so the designer skips it.
            if (!this.DesignMode)
            {
                // Main-form functions stay disabled until InitialLoadingData calls
                // EnableFunctions(true) during Load.
                Super.TheMainForm.DisableFunctions();
                ProjectModel myProjectModel = (ProjectModel)m_WCProject.ProjectModel;
                // The model is assigned before any child control or event subscription uses it;
                // InspectionChanged is hooked here, the other model events in
                // InitializeEventHandlers and InitializeGrids.
                this.Model = myProjectModel.SectionModel;

                this.Model.InspectionChanged += this.Measurement3DInspectionChangedHandler;

                // With no default job, catalogId is Guid.Empty, but the job-type test is already
                // false, so the CATDIR query never runs.
                var defaultJob = WCProject.CurrentProject.GetDefaultJobIngoringType();
                Guid catalogId = defaultJob?.JOB_DefSectionCat_REF ?? Guid.Empty;
                // IsIST is true only for a "TVI" default job whose default section catalog is a
                // CATDIR entry with base type "CUSTOM" and custom type "IST".
                Model.IsIST =
                    defaultJob?.JOB_Type == "TVI" &&
                    m_WCProject.SystemDatabase.Entity.CATDIR.Any(t =>
                        t.CDIR_PK == catalogId && t.CDIR_BaseType == "CUSTOM" && t.CDIR_CustomType == "IST");

                // Read later by HasCustomGroupingDefined, ToggleCustomGrouping and OnRehabChanged.
                this.CustomGroupBy = myProjectModel.CustomGrouping;

                // Every grid and panel gets the same model instance so they follow one selection;
                // the cost control gets only the Rehab part.
                this.scoringControl.Model = this.Model;
                this.historyControl.Model = this.Model;
                this.observationsControl.Model = this.Model;
                this.sectionsControl.Model = this.Model;
                this.sectionEditControl.Model = Model;
                this.panelForDocuments.Model = Model;

                this.panelForWorkOrderPositions.Model = Model;
                this.jobPositionCostControl.Model = Model.Rehab;

                // Hidden until InitialLoadingData docks these panels and makes them visible.
                panelForDocuments.Visible = false;
                panelForValidation.Visible = false;
                panelForWorkOrderPositions.Visible = false;
                panelForWorkOrderPlanning.Visible = false;

                CurrentWorkOrderPlanningPanel = panelForWorkOrderPlanning;
                CurrentWorkOrderPositionsPanel = panelForWorkOrderPositions;

                this.Text = m_WCProject.ThisProject.PRJ_Key;
                // The pipe graph needs the planning panel and the model before
                // InitializePipeNetwork; the base keeps its own reference in m_visualPipeNetwork.
                this.visualPipeNetwork.WorkOrderPanel = panelForWorkOrderPlanning;
                this.visualPipeNetwork.Model = Model;
                visualPipeNetwork.InitializePipeNetwork();
                this.m_visualPipeNetwork = visualPipeNetwork;

                InstancingForm = this;

                this.SetWCProject(m_WCProject, "Sec");
                // The base's shared photo/video, 3D, OSD and docking logic works on these
                // controls; the photo/video target is the inner non-dockable panel, not the docked
                // panelForVideo.
                this.PhotoVideoPanel = this.panelForVideoNonDockable;
                base.measurement3DPanel = this.measurement3DPanel;
                this.OSDPanel = this.panelForOSD;
                this.DockManager = this.dockManager;

                // Order matters: InitializeGrids subscribes BaseObjectChanged and needs the model,
                // and InitializeControls reads fonts that AssignControlToFontTopic registers.
                InitializeLanguage();
                InitializeEventHandlers();
                InitializeGrids();
                this.InitializeControls();
            }
        }

        /// <summary>
        /// Detaches the handlers added at setup and releases panels, grids and the 3D wrapper; the
        /// guard stops a second call from repeating this or reaching base.Dispose again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_SectionForm)
            {
                return;
            }
            IsDisposed_SectionForm = true;

            if (disposing)
            {
                // Without these removals the messaging events would keep calling handlers of a
                // disposed form.
                Messaging.ExecutionRequested -= new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
                Messaging.NewMessage -= new Messaging.NewMessageHandler(Messaging_NewMessage);

                // The model belongs to the ProjectModel and outlives this form, so its events must
                // be detached while Model is still set, before it is nulled.
                Model.ObservationChanged -= OnObservationChanged;
                Model.BaseObjectChanged -= this.OnSectionChanged;
                Model.SectionDataChanged -= this.OnSectionDataChanged;

                Model.InspectionChanged -= this.Measurement3DInspectionChangedHandler;

                this.panelForWorkOrderPositions.GridContainer.AfterRecordChange -= new GridContainer.RecordChangeHandler(Grid_AfterRecordChange);
                this.panelForWorkOrderPositions.GridContainer.VisibleChanged -= new EventHandler(Grid_VisibleChanged);

                this.PhotoVideoPanel = null;
                dockManager.HideAll();
                dockManager.Visible = false;

                // Each registered container is disposed, then the list is emptied so a later pass
                // finds nothing.
                foreach (GridContainer gridContainer in m_GridContainers)
                {
                    gridContainer.Dispose();
                }
                m_GridContainers.Clear();

                foreach (KeyValuePair<DockableControlPane, bool> dockPanelState in m_DockPanelStates)
                {
                    dockPanelState.Key.Dispose();
                }
                m_DockPanelStates.Clear();

                this.panelForWorkOrderPositions.WorkOrderPositionsChanged -= PanelForWorkOrderPositions_WorkOrderPositionsChanged;
                this.panelForWorkOrderPositions.JobGeneralMethodsChanged -= PanelForWorkOrderPositions_JobGeneralMethodsChanged;

                this.panelForWorkOrderPlanning?.Dispose();

                this.panelForWorkOrderPositions.Dispose();

                this.Load -= this.Form_Load;
                this.Shown -= this.Form_Shown;
                this.tvwSectionLateralNetwork.NodeMouseClick -= this.tvwSectionLateralNetwork_NodeMouseClick;
                this.Activated -= this.Form_Activated;
                this.KeyDown -= this.OnKeyDown;

                this.panelForVideo.Dispose();
                this.panelForVideoNonDockable.Dispose();
                this.panelForDocuments.Dispose();
                this.panelForOSD.Dispose();
                this.visualPipeNetwork.Dispose();
                this.sectionEditControl.Dispose();

                // Clearing Controls first detaches the shared Measurement3D controls, because
                // disposing a WinForms panel also disposes its children.
                if (measurement3DPanel != null) measurement3DPanel.Controls.Clear();
                if (measurement3DManagerPanel != null) measurement3DManagerPanel.Controls.Clear();
                if (measurement3DPanel != null) measurement3DPanel.Dispose();
                if (measurement3DManagerPanel != null) measurement3DManagerPanel.Dispose();
                // After this, GeoSensorWrapper.Instance becomes null again and the next form's
                // Initialize rebuilds the Measurement3D wiring.
                GeoSensorWrapper.DisposeInstance();

                this.sectionEditControl = null;

                Super.ResetLastVideoContainerPanel();

                m_WCProject = null;

                // Comes after every unsubscription above, since those read Model.
                this.Model = null;

                components?.Dispose();
            }
            // Reached on every first call, whether disposing is true or false.
            base.Dispose(disposing);
        }

        #endregion Constructors

        #region Initialization

        /// <summary>
        /// The positions grid is registered for JOBPOS, linked both ways with the planning panel,
        /// and added to m_GridContainers so it gets the template on load and is disposed with the
        /// form.
        /// </summary>
        private void InitializeGrids()
        {
            m_GridContainers.Clear();
            RegisterGridContainer(typeof(JOBPOS), this.panelForWorkOrderPositions.GridContainer);
            this.panelForWorkOrderPositions.GridContainer.VisibleChanged += new EventHandler(Grid_VisibleChanged);
            this.panelForWorkOrderPositions.GridContainer.AfterRecordChange += new GridContainer.RecordChangeHandler(Grid_AfterRecordChange);
            this.panelForWorkOrderPositions.WorkOrderPlanningPanel = this.panelForWorkOrderPlanning;
            this.panelForWorkOrderPlanning.PanelWorkOrderPositions = this.panelForWorkOrderPositions;
            m_GridContainers.Add(this.panelForWorkOrderPositions.GridContainer);
            // Section selection changes reach OnSectionChanged from here.
            Model.BaseObjectChanged += this.OnSectionChanged;
        }

        /// <summary>
        /// Saves the five grid controls' layouts under CurrentTemplate.Id(), while
        /// ApplySettingsToGrids looks them up under the first supported identifier of
        /// Model.Template; a saved layout is found again only when both give the same id.
        /// </summary>
        internal override void SetColumnSettings(LayoutProfile profile)
        {
            base.SetColumnSettings(profile);
            profile.SaveLayoutForGrids(this.FindForm(), new List<Control>() { scoringControl, historyControl, observationsControl, sectionsControl, jobPositionCostControl }, CurrentTemplate.Id());
        }

        public override void ApplySettingsToGrids(Type type = null)
        {
            base.ApplySettingsToGrids(type);
            // Indexing SupportedIdentifiers[0] throws when the template lists no identifiers.
            LayoutProfile.ApplyLayoutToGrids(this.FindForm(), new List<Control>() { scoringControl, historyControl, observationsControl, sectionsControl, jobPositionCostControl }, this.Model.Template.SupportedIdentifiers[0].Id);
        }

        /// <summary>
        /// Results always go to the panel; the panel is brought forward only on request, and
        /// currentView defaults to 1.
        /// </summary>
        public override void ShowResultsOnValidationPanel(DatasetResult results, bool bringValidationPanelToFront = false, int currentView = 1)
        {
            if (bringValidationPanelToFront)
            {
                LaunchPanelForValidation(panelForValidation);
            }
            this.panelForValidation.SetValidationResults(results, currentView);
        }
        /// <summary>
        /// Grid fonts for the model come from the base's Infragistics font table, after the
        /// positions grid is registered under the GridList topic.
        /// </summary>
        private void InitializeControls()
        {
            AssignControlToFontTopic(panelForWorkOrderPositions.GridContainer.GridList, FontTopic.GridList);
            this.Model.GridListFont = m_InfragisticsFonts[FontTopic.GridList];
            this.Model.GridEditFont = m_InfragisticsFonts[FontTopic.GridEdit];
            AssignControlToFontTopic(this.tvwSectionLateralNetwork, FontTopic.GridList);
        }

        #endregion Initialization

        #region Public Methods

        /// <summary>
        /// Undoes CreateNew/Edit: removes the edit control and shows the docked layout again, with
        /// section refresh off during the switch, then restores main-form functions and shortcut
        /// handling.
        /// </summary>
        public override void CloseEdit()
        {
            this.Controls.Remove(this.sectionEditControl);
            this.sectionsControl.RefreshEnabled = false;
            this.sectionEditControl.Visible = false;
            dockManager.Visible = true;
            this.sectionsControl.RefreshEnabled = true;
            Super.TheMainForm.EnableFunctions(true);
            m_handleKeyDownEvent = true;
            base.CloseEdit();
        }

        /// <summary>
        /// Replaces the docked layout with the edit control filling the form; main-form functions
        /// stay off until CloseEdit.
        /// </summary>
        public override void CreateNew()
        {
            Super.TheMainForm.DisableFunctions();
            dockManager.Visible = false;
            this.Controls.Add(this.sectionEditControl);
            this.sectionEditControl.Dock = DockStyle.Fill;
            this.sectionEditControl.BringToFront();

            this.sectionEditControl.Visible = true;
            this.sectionEditControl.CreateNew();
            Messaging.SpreadMessage(this, Messages.EditSessionStarted, typeof(SECTION));
        }

        /// <summary>
        /// Same swap as CreateNew, but loads the given section and also stops OnKeyDown from
        /// handling shortcuts while editing.
        /// </summary>
        public override void Edit(Guid id)
        {
            Super.TheMainForm.DisableFunctions();
            dockManager.Visible = false;
            this.Controls.Add(this.sectionEditControl);
            this.sectionEditControl.Dock = DockStyle.Fill;
            this.sectionEditControl.BringToFront();

            this.sectionEditControl.Visible = true;
            this.sectionEditControl.Edit(id);
            m_handleKeyDownEvent = false;
            Messaging.SpreadMessage(this, Messages.EditSessionStarted, typeof(SECTION));
        }

        public override void DisableSorting()
        {
            this.sectionsControl.DisableSorting();
        }

        public override void SubscribeMainGridPrepared(EventHandler handler)
        {
            this.sectionsControl.GridPrepared += handler;
        }

        public override void UnsubscribeMainGridPrepared(EventHandler handler)
        {
            this.sectionsControl.GridPrepared -= handler;
        }

        /// <summary>
        /// Refreshes one row's grouping only when custom grouping is on and includes a rehab
        /// grouping for sections; a null CustomGroupBy counts as no rehab grouping.
        /// </summary>
        public override void OnRehabChanged(Guid sectionId)
        {
            if (this.sectionsControl.IsCustomGroupBy)
            {
                if (CustomGroupBy?.HasRehabGrouping(SewerItemType.Section) ?? false)
                {
                    this.sectionsControl.RefreshRehabGroupingForRow(sectionId, SewerItemType.Section);
                }
            }
        }

        public override void ToggleSimpleGrouping(bool enabled)
        {
            this.sectionsControl.ToggleSimpleGrouping(enabled);
        }

        public override bool IsSimpleGroupingEnabled()
        {
            return this.sectionsControl.IsSimpleGroupBy;
        }

        public override void ToggleCustomGrouping(bool enabled)
        {
            this.sectionsControl.ToggleCustomGrouping(enabled, CustomGroupBy, SewerItemType.Section);
        }

        public override bool IsCustomGroupingEnabled()
        {
            return this.sectionsControl.IsCustomGroupBy;
        }

        public override IEnumerable<GridColumnInfo> GetEditColumns()
        {
            return Model.GetSectionColumnsInfo(true);
        }

        public override bool TrySelectMainObjectWithId(Guid id)
        {
            return this.sectionsControl.TrySelectRowWithId(id);
        }

        /// <summary>
        /// Runs asynchronously: the page load completes first, and the continuation runs on the
        /// caller's synchronization context, so this must be called from the UI thread. Example:
        /// section on page 3 with an inspection and no observation moves to page 3, selects the
        /// row, sets Model.InspectionId and stops. Inspection and observation are applied only when
        /// the row is found.
        /// </summary>
        internal void TrySelectSection(Guid sectionId, int pageNumber, Guid? inspectionId = null, Guid? observationId = null)
        {
            this.sectionsControl.GoToPage(pageNumber).ContinueWith(ancestor =>
            {
                if (this.sectionsControl.TrySelectRowWithId(sectionId) && inspectionId.HasValue)
                {
                    Model.InspectionId = inspectionId.Value;
                    if (observationId.HasValue)
                    {
                        Model.ObservationId = observationId.Value;
                        // Searches only the top-level rows of the observations grid, matching by
                        // the row model's Id; if none matches, the grid does not scroll.
                        UltraGridRow observationRow = this.observationsControl.Grid.Rows.Cast<UltraGridRow>()
                            .FirstOrDefault(row => ((ObservationRowModel)row.ListObject).Id == observationId);
                        if (observationRow != null)
                        {
                            this.observationsControl.Grid.ActiveRowScrollRegion.ScrollRowIntoView(observationRow);
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Called once from Initialize; Dispose removes the same handlers.
        /// </summary>
        private void InitializeEventHandlers()
        {
            Messaging.ExecutionRequested += new Messaging.ExecutionRequestedHandler(Messaging_ExecutionRequested);
            Messaging.NewMessage += new Messaging.NewMessageHandler(Messaging_NewMessage);
            this.panelForWorkOrderPositions.WorkOrderPositionsChanged += PanelForWorkOrderPositions_WorkOrderPositionsChanged;
            this.panelForWorkOrderPositions.JobGeneralMethodsChanged += PanelForWorkOrderPositions_JobGeneralMethodsChanged;
            this.Load += this.Form_Load;
            this.Shown += this.Form_Shown;
            this.tvwSectionLateralNetwork.NodeMouseClick += this.tvwSectionLateralNetwork_NodeMouseClick;
            this.Activated += this.Form_Activated;
            this.KeyDown += this.OnKeyDown;
            Model.ObservationChanged += OnObservationChanged; //->Ereignisgesteuert nachdem wechsel des Section rows
            Model.SectionDataChanged += this.OnSectionDataChanged;   //->Ereignisgesteuert nachdem einer andere Section row selektiert wird.
        }
        /// <summary>
        /// Gate for OnKeyDown; default false, set true by DisableUiElements and CloseEdit and false
        /// by EnableUiElements and Edit.
        /// </summary>
        private bool m_handleKeyDownEvent;

        /// <summary>
        /// KeyPreview is set on the form, so keys arrive here before the focused child sees them.
        /// Returns early when shortcuts are skipped, the gate is closed or the project license is
        /// invalid. Only the edit-section shortcut acts; three others are just counted and marked
        /// handled, and any other key passes through.
        /// </summary>
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (UISettings.SkipShortcut())
            {
                return;
            }

            if (!m_handleKeyDownEvent) return;
            if (!WCProject.CurrentProject.IsLicenseValid)
            {
                return;
            }
            UISettings.RegisteredKeyActions action = UISettings.Current.CheckKeyboardEntryMapping(e);

            switch (action)
            {
                case UISettings.RegisteredKeyActions.ShortcutEditSection:
                    this.sectionsControl.EditCurrentSection();
                    UISettings.SetKeyEventAsHandled(e, true);
                    break;
                case UISettings.RegisteredKeyActions.ShortcutCreateObservation:
                case UISettings.RegisteredKeyActions.ShortcutRatingsCoding:
                case UISettings.RegisteredKeyActions.ShortcutModuleSwitch:
                    TORLATIX.App.ValvaRia.VX.Helpers.UserCounter.OnShortCutPressed(action);
                    UISettings.SetKeyEventAsHandled(e, true);
                    break;
            }
        }

        /// <summary>
        /// On a new section selection it updates the 3D handler (downstream node is null without a
        /// row model), the work-order overview dialog, the window title, the OSD bar, MQ listeners
        /// (project PK as string) and the lateral tree.
        /// </summary>
        private void OnSectionChanged(object sender, Guid e)
        {
            global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance?.RaiseSectionChanged(Model.CurrentSection,
                Model.GetSectionRowModel(Model.CurrentSection)?.GetDownstreamNode());

            WorkOrderJobOverviewDialog.Current?.SyncSelectObject(Model.CurrentSection);
            UpdateWindowText();
            UpdateProjectBarOsd(null, null, null);
            MQHandler.GetInstance().SectionChanged(
                WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(),
                Model.SectionId);
            UpdateSectionLateralNetworkView();
        }


        /// <summary>
        /// Tells the 3D handler the section and its current inspection again after the section's
        /// data changes, without a selection change.
        /// </summary>
        private void OnSectionDataChanged(object sender, EventArgs e)
        {
            global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance?.RaiseSectionChanged(Model.CurrentSection,
                Model.GetSectionRowModel(Model.CurrentSection)?.GetDownstreamNode());
            global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance?.RaiseInspectionChanged(Model.CurrentSecInsp);
        }


        /// <summary>
        /// With no current observation the distance is 0, so the pipe graph marker goes to the
        /// start; the decimal is cast to float. MQ gets the id carried by the event, not re-read
        /// from the model.
        /// </summary>
        private void OnObservationChanged(object sender, Guid obsId)
        {
            decimal distance = Model.CurrentObservation?.OBS_Distance ?? 0;
            this.visualPipeNetwork.SetCurrentDistance((float)distance);

            MQHandler.GetInstance().ObservationChanged(
                WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), obsId);

            global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance?.RaiseObservationChanged(Model.CurrentObservation);
        }

        /// <summary>
        /// Shows the panel's current work-order positions in the pipe graph.
        /// </summary>
        private void PanelForWorkOrderPositions_WorkOrderPositionsChanged(object sender, JOBPOS[] positions)
        {
            visualPipeNetwork.ShowWorkOrderPositions(positions);
        }

        /// <summary>
        /// Passes the positions and the general-methods display flag to the pipe graph.
        /// </summary>
        private void PanelForWorkOrderPositions_JobGeneralMethodsChanged(object sender, JOBPOS[] positions, bool showingJobGeneralMethods)
        {
            visualPipeNetwork.UpdateJobGeneralMethodsInfo(positions, showingJobGeneralMethods);
        }

        /// <summary>
        /// On every activation, the main form's current work-order job tag is pushed into both
        /// work-order panels. This is skipped when either panel is disposing or the job item is
        /// missing, disabled or untagged.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e)
        {
            if (!this.panelForWorkOrderPositions.Disposing && !this.panelForWorkOrderPlanning.Disposing &&
                Super.TheMainForm.WorkOrderCurrentJob != null &&
                Super.TheMainForm.WorkOrderCurrentJob.Enabled &&
                Super.TheMainForm.WorkOrderCurrentJob.Tag != null)
            {
                this.panelForWorkOrderPositions.SetCurrentJobOrJobVariant(Super.TheMainForm.WorkOrderCurrentJob.Tag);
                this.panelForWorkOrderPlanning.SetCurrentJobOrJobVariant(Super.TheMainForm.WorkOrderCurrentJob.Tag);
            }
        }

        /// <summary>
        /// Runs twice, once in Initialize and again at the end of InitialLoadingData after the
        /// panes are docked; the 3D titles are set only with a valid 3D license.
        /// </summary>
        private void InitializeLanguage()
        {
            // Docking

            SetDockWindowTitle(panelForValidation, string.Empty);
            SetDockWindowTitle(panelForWorkOrderPlanning, Translation.Txt(CLASS_NAME, "panelForWorkOrderPlanning", "Work Order Module"));
            SetDockWindowTitle(panelForWorkOrderPositions, Translation.Txt(CLASS_NAME, "panelForWorkOrderPositions", "Work Order Positions"));
            SetDockWindowTitle(jobPositionCostControl, Translation.Txt(CLASS_NAME, "GridJobPosCost", "Work Order Installation Protocol"));
            SetDockWindowTitle(panelForDocuments, Translation.Txt(CLASS_NAME, "PanelForDocuments", "Documents"));
            SetDockWindowTitle(this.visualPipeNetwork, Translation.Txt(CLASS_NAME, "SECPipeGraph", "Pipe graph"));
            SetDockWindowTitle(this.sectionsControl, Translation.Txt(CLASS_NAME, "GridSections", "Sections"));
            SetDockWindowTitle(this.observationsControl, Translation.Txt(CLASS_NAME, "GridObservations", "Observations"));
            SetDockWindowTitle(this.panelForOSD, Translation.Txt(CLASS_NAME, "OSDPanel", "OSD functions"));
            SetDockWindowTitle(this.panelForVideo, Translation.Txt(CLASS_NAME, "PhotoVideoPanel", "Photo/Video"));
            SetDockWindowTitle(this.historyControl, Translation.Txt(CLASS_NAME, "GridSECHIST", "History"));
            SetDockWindowTitle(this.scoringControl, Translation.Txt(CLASS_NAME, "GridSTAT", "Ratings"));
            SetDockWindowTitle(this.tvwSectionLateralNetwork, Translation.Txt(CLASS_NAME, "tvwSectionLateralNetwork", "Section/Lateral network view"));
            if (this.Is3DMeasurementLicenseValid)
            {
                SetDockWindowTitle(this.measurement3DPanel, Translation.Txt(CLASS_NAME, "measurement3DControl", "3D Measurement"));
                SetDockWindowTitle(this.measurement3DManagerPanel, Translation.Txt(CLASS_NAME, "measurement3DManagerControl", "Manage 3D Measurements"));
            }
        }
        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// FilterChanged only marks the filter as changed and keeps going, and FiltersReset resets
        /// the controls on any form and returns. Every other message is dropped unless this form's
        /// project is current and this form is the active MDI child. ValidationSessionStarted is
        /// the one message that passes when the form is not active.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            if (message == Messages.FilterChanged)
            {
                VxFilterChanged = true;

            }
            if (message == Messages.FiltersReset)
            {
                ResetControl();
                return;
            }
            if (WCProject.CurrentProject != m_WCProject || ((Super.TheMainForm.ActiveMdiChild != this) && (message != Messages.ValidationSessionStarted)))
            {
                return;
            }

            switch (message)
            {

                // Remembers the inspection being tested until an observation is created.
                case Messages.TestObservationStarted:
                    m_CurrentInspectionInProgress = (SECINSP)CurrentInspection;
                    break;
                case Messages.ObservationCreated:
                case Messages.SketchObservationCreated:
                    // Laterals are auto-created only when the don't-auto-create setting is false,
                    // the user may create laterals and a pattern name is configured; the
                    // in-progress inspection is cleared either way.
                    bool disableNetgraphAutoGeneration = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingBool("GeneralSettings_DontAutoCreateLaterals", false);
                    string patternName = TORLATIX.ValvaRia.LOGIC.AutoCreateLateral.AutoCreateConnections.GetStringSettingValue("SelectedPatternName");

                    if (!disableNetgraphAutoGeneration && TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanCreateLaterals) && !string.IsNullOrEmpty(patternName))
                        AutoLaterals();

                    m_CurrentInspectionInProgress = null;
                    break;
                // A first argument that isn't an EntityObject becomes null and HandleObjectRemoved
                // ignores it.
                case Messages.MainItemDeleted:
                    HandleObjectRemoved(args[0] as EntityObject);
                    break;
                // Unlike FilterChanged, this both marks the filter changed and refreshes at once.
                case Messages.VXFilterChanged:
                    VxFilterChanged = true;
                    RefreshVxFilteredData();
                    break;
                // Expects the grid at args[0] and a row index at args[1]; an index outside the
                // grid's rows throws.
                case Messages.ResetGridClicked:
                    UltraGrid grid = (UltraGrid)args[0];
                    int row = (int)args[1];
                    grid.Refresh();
                    grid.Rows[row].Activate();
                    break;
                // A null type list means all types. The sections page reloads only when args[2]
                // holds a non-empty entity list: a list with just SECINSP skips, and one
                // containing SECTION with two entities reloads the current page.
                case Messages.ValidationSessionStarted:
                    {
                        var typeList = args[1] as List<Type>;
                        if (typeList == null || typeList.Contains(typeof(SECTION)))
                        {
                            if (args[2] != null)
                            {
                                List<EntityObject> list = args[2] as List<EntityObject>;
                                if (list != null && list.Count > 0)
                                {
                                    Model.GetSectionsAsync(sectionsControl.GetCurrentPageNumber());
                                }
                            }
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Null is ignored; for types other than sections and inspections the project's current
        /// object of that type is reset, and the grids' state is updated in every non-null case.
        /// </summary>
        private void HandleObjectRemoved(EntityObject removedObject)
        {
            if (removedObject == null)
            {
                return;
            }
            if (!(removedObject is SECTION) && !(removedObject is SECINSP))
            {
                m_WCProject.ResetCurrentObject(removedObject.GetType(), false);
            }

            StateUpdateDataGrids();
        }

        /// <summary>
        /// Approves every execution topic by returning true.
        /// </summary>
        private bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
        {
            return true;
        }

        /// <summary>
        /// Publishes with this form's own project key rather than WCProject.CurrentProject.
        /// </summary>
        private void MainObjectChanged(Guid sectionPk)
        {
            MQHandler.GetInstance().SectionChanged(
                m_WCProject.ThisProject.PRJ_PK.ToString(), sectionPk);
        }

        /// <summary>
        /// Runs after Form_Load: closes the loading box, announces the form with an empty argument
        /// array and restores the cursor Form_Load changed.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            PrepareCatalogHelper();

            SetProfile();

            LoadingBoxGateway.Close(false);
            Messaging.SpreadMessage(this, Messages.MainItemActivated, new object[] { });
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The cursor stays AppStarting until Form_Shown resets it.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.AppStarting;
            this.InitialLoadingData();
            this.ActivatePhotoVideoPanel();
            this.Refresh();
        }

        /// <summary>
        /// Loads the current project's default catalog and template and passes the template to
        /// every registered grid container. It then docks panes next to the sections grid or the
        /// pipe graph, and finally re-enables main-form functions.
        /// </summary>
        private void InitialLoadingData()
        {
            CurrentCatalog = WCProject.CurrentProject.DefaultCatalogSection;
            CurrentTemplate = WCProject.CurrentProject.CurrentTemplateSection;

            foreach (GridContainer gridContainer in m_GridContainers)
            {
                gridContainer.ChangeTemplate(CurrentTemplate, true);
            }
            UpdateWindowText();

            // Panes are docked beside an existing control; the 3D panels take a third argument of
            // true, unlike the others.
            DockManagerDockControl(this.scoringControl, this.sectionsControl);

            if (this.Is3DMeasurementLicenseValid)
            {
                DockManagerDockControl(this.measurement3DPanel, this.sectionsControl, true);
                DockManagerDockControl(this.measurement3DManagerPanel, this.sectionsControl, true);
            }

            DockManagerDockControl(this.observationsControl, this.sectionsControl);

            DockManagerDockControl(this.panelForValidation, this.visualPipeNetwork);
            panelForValidation.Visible = true;

            DockManagerDockControl(this.panelForWorkOrderPlanning, this.visualPipeNetwork);
            panelForWorkOrderPlanning.Visible = true;

            panelForDocuments.Visible = true;
            this.panelForWorkOrderPositions.Visible = true;
            // The work-order panes are made visible and then closed, so they exist in the dock
            // manager but start hidden.
            this.dockManager.PaneFromControl(this.panelForWorkOrderPositions).Close();
            this.dockManager.PaneFromControl(this.panelForWorkOrderPlanning).Close();

            DockManagerDockControl(this.jobPositionCostControl, this.panelForWorkOrderPositions);
            this.dockManager.PaneFromControl(this.jobPositionCostControl).Close();

            CurrentValidationPanel = panelForValidation;
            // The validation pane starts closed; ShowResultsOnValidationPanel can bring it forward
            // later.
            this.dockManager.ControlPanes[this.panelForValidation].Close();
            // The lateral tree is docked, closed and given its VisibleChanged handler only when
            // the dock manager has no pane for it yet.
            if (this.dockManager.PaneFromControl(this.tvwSectionLateralNetwork) == null)
            {
                DockManagerDockControl(this.tvwSectionLateralNetwork, this.visualPipeNetwork);
                this.dockManager.PaneFromControl(this.tvwSectionLateralNetwork).Close();
                this.tvwSectionLateralNetwork.VisibleChanged += this.OnSectionLateralNetwork_VisibleChanged;
            }
            // Titles are applied again now that all panes exist.
            InitializeLanguage();
            Super.TheMainForm.EnableFunctions(true);
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Rebuilds the tree only when it becomes visible and is empty or its selected node isn't
        /// the current section.
        /// </summary>
        private void OnSectionLateralNetwork_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.tvwSectionLateralNetwork.Visible)
                return;

            if (this.tvwSectionLateralNetwork.Nodes.Count > 0 &&
                (this.tvwSectionLateralNetwork.SelectedNode?.Tag as SECTION)?.OBJ_PK == CurrentMainObject.GetId())
                return;

            UpdateSectionLateralNetworkView();
        }
        /// <summary>
        /// When a container becomes visible with ReloadDataOnVisibleChanged set, the flag is
        /// cleared; no reload happens here.
        /// </summary>
        private void Grid_VisibleChanged(object sender, System.EventArgs e)
        {
            GridContainer gridContainer = sender as GridContainer;
            if (gridContainer != null && gridContainer.Visible && gridContainer.ReloadDataOnVisibleChanged)
            {
                gridContainer.ReloadDataOnVisibleChanged = false;
            }
        }

        /// <summary>
        /// The record can be a Type or an entity, and the cancel flag is always false. For JOBPOS
        /// or JOBPOSCOST the project's current object is set and the grids updated. A Type record
        /// gives null from the as-cast, so typeof(JOBPOS) sets a null current object; other types
        /// change nothing.
        /// </summary>
        private void Grid_AfterRecordChange(object record, out bool cancelBeforeRowChange)
        {
            cancelBeforeRowChange = false;
            bool refreshGridContainers = true;
            if (record == null)
            {
                return;
            }
            Type recordType = (record is Type) ? (Type)record : record.GetType();
            if (recordType.Equals(typeof(JOBPOS)))
            {
                m_WCProject.SetCurrentObject(record as EntityObject, false);
            }
            else if (recordType.Equals(typeof(JOBPOSCOST)))
            {
                m_WCProject.SetCurrentObject(record as EntityObject, false);
            }
            else
            {
                refreshGridContainers = false;
            }

            if (refreshGridContainers)
            {
                StateUpdateDataGrids();
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// Called when filters are reset; the ratings grid is reloaded with true while the other
        /// controls reset themselves.
        /// </summary>
        public override void ResetControl()
        {
            this.sectionsControl.ResetControl();
            this.observationsControl.ResetControl();
            this.scoringControl.RefreshData(true);
            this.sectionEditControl.ResetControl();
        }

        /// <summary>
        /// Does nothing until a filter-change message sets VxFilterChanged. The loading box closes
        /// in finally even when the refresh throws. The connected filters are the section-related
        /// filters marked IncludeConnected whose tab filter is active, and the edit control's
        /// unsaved-changes state is passed on.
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
                var filter = (LOGIC.Filter.VxFilter)VxFilterProvider.VxFilter;
                var observationFiltersApplied = filter.GetRelatedFilters(SewerItemType.Section);
                var connectedFilters = observationFiltersApplied?.Where(f => f?.IncludeConnected == true && filter.IsTabFilterActive(f.FilterType));

                sectionsControl.UpdateFilterInfo(VxFilterProvider.VxFilter.SectionActiveFilter, connectedFilters, VxFilterProvider.VxFilter.IsSectionFilterActive);
                RefreshWithUpdatedFilter(Model, sectionsControl,
                    visualPipeNetwork, panelForDocuments, sectionEditControl.HasChanges);
            }
            finally
            {
                LoadingBoxGateway.Close();
            }
        }

        /// <summary>
        /// Skipped when the tree has no dock pane or no section is current.
        /// </summary>
        private void UpdateSectionLateralNetworkView()
        {
            if (this.dockManager.PaneFromControl(this.tvwSectionLateralNetwork) == null ||
                this.CurrentMainObject == null)
            {
                return;
            }
            this.tvwSectionLateralNetwork.Nodes.Clear();
            TreeNode networkMainLine = null;
            SECTION secMainLine = (SECTION)this.CurrentMainObject;
            // The parent walk, root node and recursive children all use the one context the user
            // database passes in.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
            {
                // Climbs OBJ_Section_REF to the topmost section, where a self-reference or no
                // reference ends the climb. Example: C refers to B, B to A, A to itself, giving
                // root A. A missing parent falls back to the current section as root.
                while (secMainLine.OBJ_Section_REF.HasValue && secMainLine.OBJ_Section_REF.Value != secMainLine.OBJ_PK)
                {
                    secMainLine = context.SECTION.Where(sec => sec.OBJ_PK == secMainLine.OBJ_Section_REF.Value).FirstOrDefault();
                    if (secMainLine == null)
                    {
                        secMainLine = (SECTION)this.CurrentMainObject;
                        break;
                    }
                }

                // Label is "Number: Key", or just the key when the number is empty.
                string sec_name = (string.IsNullOrEmpty(secMainLine.OBJ_Number) ? secMainLine.OBJ_Key : secMainLine.OBJ_Number + ": " + secMainLine.OBJ_Key);
                networkMainLine = new TreeNode(sec_name);
                networkMainLine.Tag = secMainLine;
                this.tvwSectionLateralNetwork.Nodes.Add(networkMainLine);

                // Entities compare by reference here, so the root is highlighted when the climb
                // stayed on CurrentMainObject or the context returned that same instance.
                if (secMainLine == this.CurrentMainObject)
                {
                    networkMainLine.BackColor = Color.AliceBlue;
                }
                AddLateralsToNetworkView(networkMainLine, context);
            });
            networkMainLine.ExpandAll();
        }

        /// <summary>
        /// Adds child nodes depth-first. Each level queries the non-deleted sections whose
        /// OBJ_Section_REF is the parent's key, excluding self-referencing ones so a top section is
        /// not listed under itself. The current section's node gets the highlight colour.
        /// </summary>
        private void AddLateralsToNetworkView(TreeNode rootNode, WCUSEREntities context)
        {
            SECTION parentSection = (SECTION)rootNode.Tag;
            var secs = context.SECTION.Where(lat => lat.OBJ_Deleted == null && lat.OBJ_Section_REF != lat.OBJ_PK && lat.OBJ_Section_REF == parentSection.OBJ_PK);

            foreach (var sec in secs)
            {
                string sec_name = (string.IsNullOrEmpty(sec.OBJ_Number) ? sec.OBJ_Key : sec.OBJ_Number + ": " + sec.OBJ_Key);
                TreeNode new_node = new TreeNode(sec_name);
                new_node.Tag = sec;
                rootNode.Nodes.Add(new_node);
                if (sec == this.CurrentMainObject)
                {
                    new_node.BackColor = Color.AliceBlue;
                }
                AddLateralsToNetworkView(new_node, context);
            }
        }

        /// <summary>
        /// Nodes without a tag are ignored. A SECTION or NODE tag moves the selection only when it
        /// differs from the model's BaseObjectId; nodes built in this file carry SECTION tags.
        /// </summary>
        private void tvwSectionLateralNetwork_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                this.tvwSectionLateralNetwork.SelectedNode = e.Node;
                if (e.Node.Tag is SECTION section)
                {
                    if (section.OBJ_PK != Model.BaseObjectId)
                    {
                        TrySelectSection(section);
                    }
                }

                if (e.Node.Tag is NODE node)
                {
                    if (node.OBJ_PK != Model.BaseObjectId)
                    {
                        TrySelectNode(node);
                    }
                }

            }
        }

        public VisualPipe GetVisualPipe()
        {
            return visualPipeNetwork;
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public List<EntityObject> CurrentSections()
        {
            return new List<EntityObject>();
        }

        /// <summary>
        /// Requires both the VA function and validator modules: the grid's rows are queued and
        /// background validation starts.
        /// </summary>
        public override void RefreshObjectsGrid()
        {
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WC_FUNCTION_VA).Value == LicResult.OK &&
                TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WCValidator).Value == LicResult.OK)
            {
                TORLATIX.App.ValvaRia.VX.Helpers.ValidationHelper.RefreshValidationQueue(Grid.Rows);
                TORLATIX.App.ValvaRia.VX.Helpers.ValidationHelper.StartBackgroundValidation();
            }
        }

        /// <summary>
        /// True when a section filter is active, the grid is in multiple-action mode, or any
        /// connected filter is active.
        /// </summary>
        public override bool IsMainGridFiltered() => VxFilterProvider.VxFilter.IsSectionFilterActive || Grid.IsMultipleActionMode() || VxFilterProvider.VxFilter.IsAnyConnectedFilterActive();

        public override bool IsMultiSelectActive() => Grid.IsMultipleActionMode();


        /// <summary>
        /// Ids of the rows loaded in the model, unlike CurrentMainObjectIds, which can ask the data
        /// provider.
        /// </summary>
        public IEnumerable<Guid> GetSectionIds() => Model.Sections.Select(sec => sec.Id);

        public bool HasGroupActive => false;

        /// <summary>
        /// Uses the multi-selection when the grid is in multiple-action mode with at least one row
        /// selected; otherwise all section ids from the project's data provider.
        /// </summary>
        public override IEnumerable<Guid> CurrentMainObjectIds()
        {
            if (sectionsControl.Grid.IsMultipleActionMode())
            {
                var selectedSec = sectionsControl.GetSelectedSectionIds();
                if (selectedSec.Count() > 0)
                    return selectedSec;
            }
            return ((ProjectModel)WCProject.CurrentProject.ProjectModel).DataProvider.GetSectionIds(false);
        }

        /// <summary>
        /// Reports false for every id.
        /// </summary>
        public bool ContainsId(Guid id)
        {
            return false;
        }

        /// <summary>
        /// Three cases. With multi-select, the selected rows are returned and the filter counts as
        /// active. With a section or connected filter, the data provider's ids or keys are
        /// returned. Otherwise the model's loaded sections are returned and IsFilterActive is
        /// false. getPks chooses PK strings over OBJ_Key values.
        /// </summary>
        public override VisibleRowKeys GetVisibleRowKeys(bool getPks = false)
        {
            var res = new VisibleRowKeys { IsFilterActive = true, ActiveTab = "SEC" };
            if (this.Grid.IsMultipleActionMode())
            {
                res.Keys = getPks ? this.Grid.GetMultipleSelected<SectionRowModel>().Select(rowModel => ((SECTION)rowModel.DataObject).OBJ_PK.ToString()) : this.Grid.GetMultipleSelected<SectionRowModel>().Select(rowModel => ((SECTION)rowModel.DataObject).OBJ_Key);
            }
            else if (VxFilterProvider.VxFilter.IsSectionFilterActive || VxFilterProvider.VxFilter.IsAnyConnectedFilterActive())
            {
                res.Keys = getPks ? ((ProjectModel)WCProject.CurrentProject.ProjectModel).DataProvider.GetSectionIds(false).Select(id => id.ToString()) : ((ProjectModel)WCProject.CurrentProject.ProjectModel).DataProvider.GetSectionKeys(false);
            }
            else
            {
                res.IsFilterActive = false;
                res.Keys = getPks ? Model.Sections.Select(x => ((SECTION)x.DataObject).OBJ_PK.ToString()) : Model.Sections.Select(x => ((SECTION)x.DataObject).OBJ_Key);
            }
            return res;
        }

        /// <summary>
        /// Current section with its latest non-deleted inspection.
        /// </summary>
        internal override TransferModel GetSelectedObject()
        {

            return GetSelectedObjectFromGrid(inspection => ((SECTION)inspection).SECINSP
                .Where(x => x.INS_Deleted == null).OrderByDescending(y => y.INS_StartDate).FirstOrDefault());
        }

        /// <summary>
        /// Same as GetSelectedObject for the section one row above the current one.
        /// </summary>
        internal override TransferModel GetPreviousObject()
        {
            return GetSelectedObjectFromGrid(inspection => ((SECTION)inspection).SECINSP
                .Where(x => x.INS_Deleted == null).OrderByDescending(y => y.INS_StartDate).FirstOrDefault(), -1);
        }

        /// <summary>
        /// Finds the current row's index in Model.Sections and adds the shift. Example: current at
        /// index 0 with shift -1 gives -1 and returns null, as does shift 0 when the current row
        /// isn't found. The inspection is then loaded from the database.
        /// </summary>
        internal override TransferModel GetSelectedObjectFromGrid(Func<object, object> inspection, int selectedShiftIndex = 0)
        {
            var selectedSectionRow = Model.Sections.FirstOrDefault(r => r.Id == Model.BaseObjectId);
            var selecteSectionShiftIndex = Model.Sections.IndexOf(selectedSectionRow) + selectedShiftIndex;

            if (selecteSectionShiftIndex < 0)
            {
                return null;
            }

            var section = Model.Sections[selecteSectionShiftIndex].DataObject as SECTION;
            SECINSP sectionInspection = null;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // Latest by INS_StartDate among the section's non-deleted inspections; null when
                // the section has none.
                sectionInspection =
              context.SECINSP.Where(insp => insp.INS_Deleted == null && insp.INS_Section_FK == section.OBJ_PK)
                  .OrderByDescending(insp => insp.INS_StartDate).FirstOrDefault();
            });
            return new TransferModel { Object = section, InspectionObject = sectionInspection };
        }

        /// <summary>
        /// Opens the observation window only when an observation is current.
        /// </summary>
        protected override void EditObservation()
        {
            if (Model.CurrentObservation != null)
            {
                TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow.ObservationWindowService.Instance.EditObservation(Model.CurrentObservation);
            }
        }

        /// <summary>
        /// Reads the inspection from the model rather than from the event's key; an inspection that
        /// isn't a SECINSP arrives as null.
        /// </summary>
        private void Measurement3DInspectionChangedHandler(object sender, Guid inspectionPk)
        {
            if (Model?.CurrentInspection != null)
            {
                global::ValvaRia.Measurement3D.VX.VxMessageHandler.Instance?.RaiseInspectionChanged(Model.CurrentInspection as SECINSP);
            }
        }
        /// <summary>
        /// A WinForms control has one parent, so the shared 3D controls are removed from their
        /// current parent, possibly another form's panel, and added to this form's panels.
        /// </summary>
        protected override void Activate3DMeasurementPanel()
        {
            base.Activate3DMeasurementPanel();
            measurement3DControl?.Parent?.Controls.Remove(measurement3DControl);
            measurement3DManagerControl?.Parent?.Controls.Remove(measurement3DManagerControl);
            if (measurement3DControl != null) measurement3DPanel.Controls.Add(measurement3DControl);
            if (measurement3DManagerControl != null) measurement3DManagerPanel.Controls.Add(measurement3DManagerControl);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container disposed at the end of Dispose; it owns the dock manager and the graph context
        /// menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts every dockable pane; CreateNew and Edit hide it while the edit control fills the
        /// form.
        /// </summary>
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _SectionFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaRight;
        private System.Windows.Forms.ContextMenuStrip contextMenuGraph;
        private System.Windows.Forms.ToolStripMenuItem cntxMenuGraphNewObs;
        private System.Windows.Forms.ToolStripMenuItem showInformationToolStripMenuItem;
        private SectionsControl sectionsControl;
        private VisualPipe visualPipeNetwork;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.Panel panelForVideo;
        private System.Windows.Forms.Panel panelForVideoNonDockable;
        private System.Windows.Forms.Panel panelForOSD;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private HistoryControl historyControl;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private ScoringControl scoringControl;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        /// <summary>
        /// Section/lateral tree filled by UpdateSectionLateralNetworkView.
        /// </summary>
        private System.Windows.Forms.TreeView tvwSectionLateralNetwork;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow12;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea11;
        private PanelForValidation panelForValidation;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow13;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea12;
        private PanelForDocuments panelForDocuments;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow14;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea13;
        private PanelForWorkOrderPlanning panelForWorkOrderPlanning;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow15;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea14;
        private PanelForWorkOrderPositions panelForWorkOrderPositions;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow16;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea15;
        /// <summary>
        /// Full-form editor added to Controls only while creating or editing, and nulled after
        /// Dispose.
        /// </summary>
        private SectionEditControl sectionEditControl;
        /// <summary>
        /// Added directly to the form and docked under the positions panel during
        /// InitialLoadingData.
        /// </summary>
        private JobPosCostControl jobPositionCostControl;
        /// <summary>
        /// Host panels for the shared Measurement3D controls; their children are cleared before
        /// disposal.
        /// </summary>
        private System.Windows.Forms.Panel measurement3DPanel;
        private System.Windows.Forms.Panel measurement3DManagerPanel;

        /// <summary>
        /// Builds the child controls and the initial dock layout. The left area holds the pipe
        /// graph. The top area holds tabbed sections, history and ratings, then photo/video,
        /// lateral tree and validation, then planning. The bottom area holds observations and
        /// positions, documents and OSD. The positions panel is created before the pipe graph,
        /// which takes its model, and the edit control gets the sections grid; KeyPreview makes
        /// OnKeyDown see keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("0feef51a-1b6e-405e-bf59-fef8055b2bd4"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("45f3ecf1-b67b-48f3-8cf1-ec645da73fb1"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("0feef51a-1b6e-405e-bf59-fef8055b2bd4"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738"), -1, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ed55c1b0-9b0d-480a-85cb-ee3087cce64c"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("18d20da5-dcc8-4df1-90d0-c83a48aa8db5"), new System.Guid("f122e1dc-c44b-48c6-86fc-8594735da1c2"), -1, new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("e1b52cc3-6780-47bd-8052-062bbade2388"), new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738"), -1, new System.Guid("773309f9-c258-4e91-911c-f284a77bc48a"), 0);
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane2 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("250095d7-991e-4f9b-91dc-f4dc89c9f96d"), new System.Guid("99a9481a-0a46-44a9-b785-fadfa2c1f734"), -1, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d15211f3-1b26-4069-9f77-3b3c1c08a7fd"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("250095d7-991e-4f9b-91dc-f4dc89c9f96d"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("56fc831c-22d7-4189-988b-a6abc88deef2"), new System.Guid("2178db73-9d28-43c0-b58b-52194e2ee2fb"), -1, new System.Guid("250095d7-991e-4f9b-91dc-f4dc89c9f96d"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane7 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("b846e311-467e-4db9-bd59-f9602453f90c"), new System.Guid("99a9481a-0a46-44a9-b785-fadfa2c1f734"), -1, new System.Guid("250095d7-991e-4f9b-91dc-f4dc89c9f96d"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("32729394-10ae-4627-92bb-25abc975c095"), new System.Guid("d09e39d3-97be-43d1-a16a-819734ffc9e9"), -1, new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane3 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("d9c5902e-fc7d-460b-ac73-de6fe942ea6a"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"), -1);
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane4 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("67184511-0c44-43e5-8c9a-e163f2082e47"), new System.Guid("60e5107c-8bb1-4d19-8d99-d6676ce6788b"), -1, new System.Guid("d9c5902e-fc7d-460b-ac73-de6fe942ea6a"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("0b0a73fa-e4c4-4feb-9272-9573f307efd3"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("67184511-0c44-43e5-8c9a-e163f2082e47"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane10 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c940655f-5f54-49f6-9e84-0d2bd0446ade"), new System.Guid("60e5107c-8bb1-4d19-8d99-d6676ce6788b"), -1, new System.Guid("67184511-0c44-43e5-8c9a-e163f2082e47"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane11 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("44b29af8-2408-4881-90b9-ca17389a2d2a"), new System.Guid("b78e7856-22a5-4809-87e7-3a3c19d5a809"), -1, new System.Guid("d9c5902e-fc7d-460b-ac73-de6fe942ea6a"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane12 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("37b5f869-cc26-4a39-ba3f-c29d67af06d3"), new System.Guid("1b9674c6-9de5-404d-af6c-ee617a4e9c82"), 0, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("1b9674c6-9de5-404d-af6c-ee617a4e9c82"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("da9da201-fde8-4624-9b38-5fab6dc35de1"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("7f3b5ab0-6103-40b9-b355-d0202af4299e"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("f122e1dc-c44b-48c6-86fc-8594735da1c2"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("a537a78f-016f-4fbc-a88d-324742fafb12"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("2178db73-9d28-43c0-b58b-52194e2ee2fb"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane11 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("99a9481a-0a46-44a9-b785-fadfa2c1f734"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane12 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("b78e7856-22a5-4809-87e7-3a3c19d5a809"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane13 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("d09e39d3-97be-43d1-a16a-819734ffc9e9"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane14 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("60e5107c-8bb1-4d19-8d99-d6676ce6788b"));
            this.historyControl = new HistoryControl();
            this.scoringControl = new ScoringControl();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelForVideoNonDockable = new System.Windows.Forms.Panel();
            this.tvwSectionLateralNetwork = new System.Windows.Forms.TreeView();
            this.panelForValidation = new PanelForValidation();
            this.panelForWorkOrderPlanning = new PanelForWorkOrderPlanning();
            this.observationsControl = new ObservationsControl();
            this.sectionsControl = new SectionsControl(false);
            this.sectionEditControl = new SectionEditControl(false, this.sectionsControl.Grid);
            this.jobPositionCostControl = new JobPosCostControl();
            this.panelForWorkOrderPositions = new PanelForWorkOrderPositions();
            this.visualPipeNetwork = new VisualPipe(this.panelForWorkOrderPositions.WorkOrderPositionsModel);
            this.panelForDocuments = new PanelForDocuments();
            this.panelForOSD = new System.Windows.Forms.Panel();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._SectionFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxMenuGraphNewObs = new System.Windows.Forms.ToolStripMenuItem();
            this.showInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow10 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow12 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow13 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow15 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow14 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow16 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea12 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea13 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea14 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea15 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.measurement3DPanel = new System.Windows.Forms.Panel();
            this.measurement3DManagerPanel = new System.Windows.Forms.Panel();
            this.panelForVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.contextMenuGraph.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow10.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow12.SuspendLayout();
            this.dockableWindow13.SuspendLayout();
            this.dockableWindow15.SuspendLayout();
            this.dockableWindow9.SuspendLayout();
            this.dockableWindow8.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow14.SuspendLayout();
            this.dockableWindow16.SuspendLayout();
            this.SuspendLayout();
            // 
            // visualPipeNetwork
            // 
            this.visualPipeNetwork.Location = new System.Drawing.Point(0, 19);
            this.visualPipeNetwork.Margin = new System.Windows.Forms.Padding(2);
            this.visualPipeNetwork.Name = "visualPipeNetwork";
            this.visualPipeNetwork.SectionDrawing = true;
            this.visualPipeNetwork.Size = new System.Drawing.Size(190, 564);
            this.visualPipeNetwork.TabIndex = 39;
            // 
            // sectionsControl
            // 
            this.sectionsControl.Location = new System.Drawing.Point(0, 19);
            this.sectionsControl.Margin = new System.Windows.Forms.Padding(2);
            this.sectionsControl.Name = "GridSections";
            this.sectionsControl.Size = new System.Drawing.Size(161, 330);
            this.sectionsControl.TabIndex = 36;
            // 
            // jobPositionCostControl
            // 
            this.jobPositionCostControl.Name = "GridJobPosCost";
            this.jobPositionCostControl.Visible = true;
            // 
            // historyControl
            // 
            this.historyControl.Location = new System.Drawing.Point(0, 19);
            this.historyControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.historyControl.Name = "GridSECHIST";
            this.historyControl.Size = new System.Drawing.Size(322, 330);
            this.historyControl.TabIndex = 39;
            // 
            // scoringControl
            // 
            this.scoringControl.Location = new System.Drawing.Point(0, 19);
            this.scoringControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.scoringControl.Name = "GridSTAT";
            this.scoringControl.Size = new System.Drawing.Size(322, 330);
            this.scoringControl.TabIndex = 39;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Controls.Add(this.panelForVideoNonDockable);
            this.panelForVideo.Location = new System.Drawing.Point(0, 19);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(257, 352);
            this.panelForVideo.TabIndex = 44;
            // 
            // panelForVideoNonDockable
            // 
            this.panelForVideoNonDockable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForVideoNonDockable.Location = new System.Drawing.Point(0, 0);
            this.panelForVideoNonDockable.Name = "panelForVideoNonDockable";
            this.panelForVideoNonDockable.Size = new System.Drawing.Size(257, 352);
            this.panelForVideoNonDockable.TabIndex = 43;
            // 
            // tvwSectionLateralNetwork
            // 
            this.tvwSectionLateralNetwork.Location = new System.Drawing.Point(0, 19);
            this.tvwSectionLateralNetwork.Name = "tvwSectionLateralNetwork";
            this.tvwSectionLateralNetwork.Size = new System.Drawing.Size(257, 330);
            this.tvwSectionLateralNetwork.TabIndex = 39;
            // 
            // panelForValidation
            // 
            this.panelForValidation.Location = new System.Drawing.Point(0, 19);
            this.panelForValidation.Size = new System.Drawing.Size(233, 330);
            this.panelForValidation.TabIndex = 39;
            this.panelForValidation.Name = "panelForValidation";
            // 
            // panelForWorkOrderPlanning
            // 
            this.panelForWorkOrderPlanning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelForWorkOrderPlanning.Location = new System.Drawing.Point(0, 19);
            this.panelForWorkOrderPlanning.Margin = new System.Windows.Forms.Padding(4);
            this.panelForWorkOrderPlanning.Name = "panelForWorkOrderPlanning";
            this.panelForWorkOrderPlanning.Size = new System.Drawing.Size(309, 354);
            this.panelForWorkOrderPlanning.TabIndex = 39;
            // 
            // observationsControl
            // 
            this.observationsControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.observationsControl.Location = new System.Drawing.Point(0, 19);
            this.observationsControl.Name = "GridObservations";
            this.observationsControl.Size = new System.Drawing.Size(519, 86);
            this.observationsControl.TabIndex = 36;
            // 
            // panelForWorkOrderPositions
            // 
            this.panelForWorkOrderPositions.Location = new System.Drawing.Point(0, 19);
            this.panelForWorkOrderPositions.Name = "panelForWorkOrderPositions";
            this.panelForWorkOrderPositions.Size = new System.Drawing.Size(519, 86);
            this.panelForWorkOrderPositions.TabIndex = 39;
            this.panelForWorkOrderPositions.WorkOrderPlanningPanel = null;
            // 
            // panelForDocuments
            // 
            this.panelForDocuments.Location = new System.Drawing.Point(0, 19);
            this.panelForDocuments.Name = "panelForDocuments";
            this.panelForDocuments.Padding = new System.Windows.Forms.Padding(2);
            this.panelForDocuments.Size = new System.Drawing.Size(323, 110);
            this.panelForDocuments.TabIndex = 39;
            // 
            // panelForOSD
            // 
            this.panelForOSD.Location = new System.Drawing.Point(0, 19);
            this.panelForOSD.Margin = new System.Windows.Forms.Padding(2);
            this.panelForOSD.Name = "panelForOSD";
            this.panelForOSD.Size = new System.Drawing.Size(847, 76);
            this.panelForOSD.TabIndex = 42;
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
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane1.DockedBefore = new System.Guid("5d27002f-f508-49ea-a12e-ada0b8ad545c");
            dockableControlPane1.Control = this.visualPipeNetwork;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(496, 0, 244, 296);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "Pipe Graph";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(190, 607);
            dockAreaPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane2.DockedBefore = new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4");
            dockAreaPane2.Maximized = true;
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane2.Control = this.sectionsControl;
            dockableControlPane2.Key = "SECTION";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 240, 184);
            dockableControlPane2.Size = new System.Drawing.Size(125, 100);
            dockableControlPane2.Text = "Sections";
            dockableControlPane3.Control = this.historyControl;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(436, 0, 200, 148);
            dockableControlPane3.Size = new System.Drawing.Size(100, 100);
            dockableControlPane3.Text = "GridSECHIST";
            dockableControlPane4.Control = this.scoringControl;
            dockableControlPane4.Key = "SECSTAT";
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(292, 0, 128, 132);
            dockableControlPane4.Size = new System.Drawing.Size(100, 100);
            dockableControlPane4.Text = "GridSTAT";
            dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2,
            dockableControlPane3,
            dockableControlPane4});
            dockableGroupPane1.Size = new System.Drawing.Size(125, 100);
            dockableGroupPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane5.Control = this.panelForVideo;
            dockableControlPane5.FlyoutSize = new System.Drawing.Size(-1, 326);
            dockableControlPane5.Key = "FOTOVIDEO";
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(312, 0, 248, 200);
            dockableControlPane5.Size = new System.Drawing.Size(100, 100);
            dockableControlPane5.Text = "Foto/Video";
            dockableControlPane6.Control = this.tvwSectionLateralNetwork;
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(436, 0, 236, 196);
            dockableControlPane6.Size = new System.Drawing.Size(100, 100);
            dockableControlPane6.Text = "tvwSectionLateralNetwork";
            dockableControlPane7.Control = this.panelForValidation;
            dockableControlPane7.OriginalControlBounds = new System.Drawing.Rectangle(288, 0, 180, 120);
            dockableControlPane7.Size = new System.Drawing.Size(100, 100);
            dockableGroupPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane5,
            dockableControlPane6,
            dockableControlPane7});
            dockableGroupPane2.SelectedTabIndex = 2;
            dockableGroupPane2.Size = new System.Drawing.Size(181, 100);
            dockableControlPane8.Control = this.panelForWorkOrderPlanning;
            dockableControlPane8.OriginalControlBounds = new System.Drawing.Rectangle(332, 0, 312, 204);
            dockableControlPane8.Size = new System.Drawing.Size(241, 100);
            dockableControlPane8.Text = "panelForWorkOrderPlanning1";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane1,
            dockableGroupPane2,
            dockableControlPane8});
            dockAreaPane2.SelectedTabIndex = 3;
            dockAreaPane2.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane2.Size = new System.Drawing.Size(847, 373);
            dockAreaPane3.DockedBefore = new System.Guid("1b9674c6-9de5-404d-af6c-ee617a4e9c82");
            dockableGroupPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockableGroupPane4.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane9.Control = this.observationsControl;
            dockableControlPane9.Key = "SECOBS";
            dockableControlPane9.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
            dockableControlPane9.Size = new System.Drawing.Size(122, 115);
            dockableControlPane9.Text = "Observations";
            dockableControlPane10.Control = this.panelForWorkOrderPositions;
            dockableControlPane10.OriginalControlBounds = new System.Drawing.Rectangle(408, 0, 264, 192);
            dockableControlPane10.Size = new System.Drawing.Size(100, 100);
            dockableControlPane10.Text = "panelForWorkOrderPositions1";
            dockableGroupPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane9,
            dockableControlPane10});
            dockableGroupPane4.SelectedTabIndex = 1;
            dockableGroupPane4.Size = new System.Drawing.Size(122, 115);
            dockableControlPane11.Control = this.panelForDocuments;
            dockableControlPane11.OriginalControlBounds = new System.Drawing.Rectangle(320, 0, 352, 256);
            dockableControlPane11.Size = new System.Drawing.Size(76, 100);
            dockableControlPane11.Text = "panelForDocuments1";
            dockableGroupPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane4,
            dockableControlPane11});
            dockableGroupPane3.Size = new System.Drawing.Size(100, 115);
            dockableControlPane12.Control = this.panelForOSD;
            dockableControlPane12.Key = "OSD";
            dockableControlPane12.OriginalControlBounds = new System.Drawing.Rectangle(612, 0, 260, 88);
            dockableControlPane12.Size = new System.Drawing.Size(100, 85);
            dockableControlPane12.Text = "panelForOSD";
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane3,
            dockableControlPane12});
            dockAreaPane3.Size = new System.Drawing.Size(847, 229);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(847, 181);
            dockAreaPane4.DockedBefore = new System.Guid("da9da201-fde8-4624-9b38-5fab6dc35de1");
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(269, 532);
            dockAreaPane4.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane5.DockedBefore = new System.Guid("7f3b5ab0-6103-40b9-b355-d0202af4299e");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(357, 359);
            dockAreaPane5.Size = new System.Drawing.Size(1200, 95);
            dockAreaPane6.DockedBefore = new System.Guid("f122e1dc-c44b-48c6-86fc-8594735da1c2");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(303, 359);
            dockAreaPane6.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane6.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane7.DockedBefore = new System.Guid("0faf64f0-edd8-4346-a0c6-66532b58d738");
            dockAreaPane7.FloatingLocation = new System.Drawing.Point(350, 541);
            dockAreaPane7.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane7.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane8.DockedBefore = new System.Guid("a537a78f-016f-4fbc-a88d-324742fafb12");
            dockAreaPane8.FloatingLocation = new System.Drawing.Point(2308, 504);
            dockAreaPane8.Size = new System.Drawing.Size(847, 20);
            dockAreaPane8.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane9.DockedBefore = new System.Guid("2178db73-9d28-43c0-b58b-52194e2ee2fb");
            dockAreaPane9.FloatingLocation = new System.Drawing.Point(2160, 458);
            dockAreaPane9.Size = new System.Drawing.Size(847, 48);
            dockAreaPane9.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane10.DockedBefore = new System.Guid("99a9481a-0a46-44a9-b785-fadfa2c1f734");
            dockAreaPane10.FloatingLocation = new System.Drawing.Point(2753, 419);
            dockAreaPane10.Size = new System.Drawing.Size(847, 48);
            dockAreaPane10.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane11.DockedBefore = new System.Guid("b78e7856-22a5-4809-87e7-3a3c19d5a809");
            dockAreaPane11.FloatingLocation = new System.Drawing.Point(2536, 394);
            dockAreaPane11.Size = new System.Drawing.Size(847, 48);
            dockAreaPane11.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane12.DockedBefore = new System.Guid("d09e39d3-97be-43d1-a16a-819734ffc9e9");
            dockAreaPane12.FloatingLocation = new System.Drawing.Point(2360, 512);
            dockAreaPane12.Size = new System.Drawing.Size(847, 48);
            dockAreaPane12.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane13.DockedBefore = new System.Guid("60e5107c-8bb1-4d19-8d99-d6676ce6788b");
            dockAreaPane13.FloatingLocation = new System.Drawing.Point(2721, 349);
            dockAreaPane13.Size = new System.Drawing.Size(847, 48);
            dockAreaPane13.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane14.FloatingLocation = new System.Drawing.Point(2165, 425);
            dockAreaPane14.Size = new System.Drawing.Size(847, 48);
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
            // _SectionFormUnpinnedTabAreaLeft
            // 
            this._SectionFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._SectionFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._SectionFormUnpinnedTabAreaLeft.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaLeft.Name = "_SectionFormUnpinnedTabAreaLeft";
            this._SectionFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 607);
            this._SectionFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _SectionFormUnpinnedTabAreaRight
            // 
            this._SectionFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._SectionFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1042, 0);
            this._SectionFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaRight.Name = "_SectionFormUnpinnedTabAreaRight";
            this._SectionFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 607);
            this._SectionFormUnpinnedTabAreaRight.TabIndex = 27;
            // 
            // _SectionFormUnpinnedTabAreaTop
            // 
            this._SectionFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._SectionFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._SectionFormUnpinnedTabAreaTop.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaTop.Name = "_SectionFormUnpinnedTabAreaTop";
            this._SectionFormUnpinnedTabAreaTop.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1042, 0);
            this._SectionFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _SectionFormUnpinnedTabAreaBottom
            // 
            this._SectionFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._SectionFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 607);
            this._SectionFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaBottom.Name = "_SectionFormUnpinnedTabAreaBottom";
            this._SectionFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1042, 0);
            this._SectionFormUnpinnedTabAreaBottom.TabIndex = 29;
            // 
            // _SectionFormAutoHideControl
            // 
            this._SectionFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormAutoHideControl.Location = new System.Drawing.Point(0, 21);
            this._SectionFormAutoHideControl.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormAutoHideControl.Name = "_SectionFormAutoHideControl";
            this._SectionFormAutoHideControl.Owner = this.dockManager;
            this._SectionFormAutoHideControl.Size = new System.Drawing.Size(1046, 11);
            this._SectionFormAutoHideControl.TabIndex = 30;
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
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(195, 607);
            this.windowDockingArea1.TabIndex = 38;
            // 
            // dockableWindow10
            // 
            this.dockableWindow10.Controls.Add(this.visualPipeNetwork);
            this.dockableWindow10.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow10.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow10.Name = "dockableWindow10";
            this.dockableWindow10.Owner = this.dockManager;
            this.dockableWindow10.Size = new System.Drawing.Size(190, 585);
            this.dockableWindow10.TabIndex = 39;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.sectionsControl);
            this.dockableWindow5.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow5.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            this.dockableWindow5.Size = new System.Drawing.Size(161, 351);
            this.dockableWindow5.TabIndex = 41;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.historyControl);
            this.dockableWindow1.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow1.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(322, 379);
            this.dockableWindow1.TabIndex = 44;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.scoringControl);
            this.dockableWindow3.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow3.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(322, 351);
            this.dockableWindow3.TabIndex = 45;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow1);
            this.windowDockingArea3.Controls.Add(this.dockableWindow5);
            this.windowDockingArea3.Controls.Add(this.dockableWindow3);
            this.windowDockingArea3.Controls.Add(this.dockableWindow2);
            this.windowDockingArea3.Controls.Add(this.dockableWindow12);
            this.windowDockingArea3.Controls.Add(this.dockableWindow13);
            this.windowDockingArea3.Controls.Add(this.dockableWindow15);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(195, 0);
            this.windowDockingArea3.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(847, 378);
            this.windowDockingArea3.TabIndex = 37;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.panelForVideo);
            this.dockableWindow2.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(257, 373);
            this.dockableWindow2.TabIndex = 47;
            // 
            // dockableWindow12
            // 
            this.dockableWindow12.Controls.Add(this.tvwSectionLateralNetwork);
            this.dockableWindow12.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow12.Name = "dockableWindow12";
            this.dockableWindow12.Owner = this.dockManager;
            this.dockableWindow12.Size = new System.Drawing.Size(257, 351);
            this.dockableWindow12.TabIndex = 48;
            // 
            // dockableWindow13
            // 
            this.dockableWindow13.Controls.Add(this.panelForValidation);
            this.dockableWindow13.Location = new System.Drawing.Point(300, 0);
            this.dockableWindow13.Name = "dockableWindow13";
            this.dockableWindow13.Owner = this.dockManager;
            this.dockableWindow13.Size = new System.Drawing.Size(233, 351);
            this.dockableWindow13.TabIndex = 49;
            // 
            // dockableWindow15
            // 
            this.dockableWindow15.Controls.Add(this.panelForWorkOrderPlanning);
            this.dockableWindow15.Location = new System.Drawing.Point(538, 0);
            this.dockableWindow15.Name = "dockableWindow15";
            this.dockableWindow15.Owner = this.dockManager;
            this.dockableWindow15.Size = new System.Drawing.Size(309, 373);
            this.dockableWindow15.TabIndex = 50;
            // 
            // dockableWindow9
            // 
            this.dockableWindow9.Controls.Add(this.observationsControl);
            this.dockableWindow9.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow9.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow9.Name = "dockableWindow9";
            this.dockableWindow9.Owner = this.dockManager;
            this.dockableWindow9.Size = new System.Drawing.Size(519, 107);
            this.dockableWindow9.TabIndex = 51;
            // 
            // dockableWindow8
            // 
            this.dockableWindow8.Controls.Add(this.panelForWorkOrderPositions);
            this.dockableWindow8.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow8.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow8.Name = "dockableWindow8";
            this.dockableWindow8.Owner = this.dockManager;
            this.dockableWindow8.Size = new System.Drawing.Size(519, 107);
            this.dockableWindow8.TabIndex = 52;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow9);
            this.windowDockingArea2.Controls.Add(this.dockableWindow8);
            this.windowDockingArea2.Controls.Add(this.dockableWindow14);
            this.windowDockingArea2.Controls.Add(this.dockableWindow16);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(195, 378);
            this.windowDockingArea2.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(847, 229);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // dockableWindow14
            // 
            this.dockableWindow14.Controls.Add(this.panelForDocuments);
            this.dockableWindow14.Location = new System.Drawing.Point(524, 0);
            this.dockableWindow14.Name = "dockableWindow14";
            this.dockableWindow14.Owner = this.dockManager;
            this.dockableWindow14.Size = new System.Drawing.Size(323, 129);
            this.dockableWindow14.TabIndex = 53;
            // 
            // dockableWindow16
            // 
            this.dockableWindow16.Controls.Add(this.panelForOSD);
            this.dockableWindow16.Location = new System.Drawing.Point(0, 134);
            this.dockableWindow16.Name = "dockableWindow16";
            this.dockableWindow16.Owner = this.dockManager;
            this.dockableWindow16.Size = new System.Drawing.Size(847, 95);
            this.dockableWindow16.TabIndex = 54;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(195, 406);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea5.TabIndex = 45;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.dockManager;
            this.windowDockingArea7.Size = new System.Drawing.Size(1200, 95);
            this.windowDockingArea7.TabIndex = 0;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(1200, 120);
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
            this.windowDockingArea10.Size = new System.Drawing.Size(847, 20);
            this.windowDockingArea10.TabIndex = 0;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea9.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.dockManager;
            this.windowDockingArea9.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea9.TabIndex = 0;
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
            this.windowDockingArea12.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea12.Name = "windowDockingArea12";
            this.windowDockingArea12.Owner = this.dockManager;
            this.windowDockingArea12.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea12.TabIndex = 0;
            // 
            // windowDockingArea13
            // 
            this.windowDockingArea13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea13.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea13.Name = "windowDockingArea13";
            this.windowDockingArea13.Owner = this.dockManager;
            this.windowDockingArea13.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea13.TabIndex = 0;
            // 
            // windowDockingArea14
            // 
            this.windowDockingArea14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea14.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea14.Name = "windowDockingArea14";
            this.windowDockingArea14.Owner = this.dockManager;
            this.windowDockingArea14.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea14.TabIndex = 0;
            // 
            // windowDockingArea15
            // 
            this.windowDockingArea15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea15.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea15.Name = "windowDockingArea15";
            this.windowDockingArea15.Owner = this.dockManager;
            this.windowDockingArea15.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea15.TabIndex = 0;
            // 
            // SectionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1042, 607);
            this.ControlBox = false;
            this.Controls.Add(this._SectionFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaTop);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaRight);
            this.Controls.Add(this.jobPositionCostControl);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SectionForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelForVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.contextMenuGraph.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow10.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow12.ResumeLayout(false);
            this.dockableWindow13.ResumeLayout(false);
            this.dockableWindow15.ResumeLayout(false);
            this.dockableWindow9.ResumeLayout(false);
            this.dockableWindow8.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow14.ResumeLayout(false);
            this.dockableWindow16.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
