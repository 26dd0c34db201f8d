/*
 * Hosts the manhole (node) workspace as an MDI child: a dock manager arranges the node list,
 * parts, in-/outlets, observations, ratings, documents, work order panels, 2D/3D manhole views,
 * OSD and photo/video panes. Construction binds every child control to the project's shared
 * NodeModel and subscribes to application-wide Messaging events and model change events, which
 * Dispose later unsubscribes. Load docks and translates the panes and waits for registered grid
 * containers to finish loading; Shown applies the profile and broadcasts LINEFORMSHOWN. Later,
 * broadcast messages, filter changes, keyboard shortcuts and node/observation changes drive
 * reloads, title updates and MQ notifications through the model and nodesControl.
 */
namespace TORLATIX.App.ValvaRia.VX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using TORLATIX;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
    using TORLATIX.Core;
    using TORLATIX.Core.Logs;
    using TORLATIX.Net.Enums;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Data.Interfaces;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.Filter;
    using TORLATIX.ValvaRia.Financial;
    using TORLATIX.ValvaRia.SplashScreen;
    using TORLATIX.ValvaRia.Template;
    using Infragistics.Win.UltraWinGrid;
    using TORLATIX.Core.UI.MessageDialogs;
    using TORLATIX.Core.UI.Infrastructure; using TORLATIX.App.ValvaRia.VX.ManholeControls;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
    using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
    using TORLATIX.ValvaRia.GraphDrawing;
    using TORLATIX.ValvaRia.CommonBase.Extensions;
    using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
    using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
    using System.Data.Entity.Core.Objects.DataClasses;
    using TORLATIX.App.ValvaRia.VX.Helpers;
    using TORLATIX.App.ValvaRia.VX.Models;
    using TORLATIX.Core.Helpers;
    using TORLATIX.App.ValvaRia.VX.LOGIC;
    using VisibleRowKeys = TORLATIX.App.ValvaRia.VX.LOGIC.VisibleRowKeys;
    using TORLATIX.ValvaRia.Unfolding;

    /// <summary>
    ///  The NodeForm.
    /// </summary>
    public class NodeForm : FormBase
    {
        /// <summary>
        /// Scope key passed to Translation.Txt in InitializeLanguage, so every pane title here is
        /// looked up under this one class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.NodeForm";

        #region MEMBERS

        private readonly ILogger _logger = TORLATIX.Core.Logs.Logger.Get<NodeForm>(VXComponent.Node);

        /// <summary>
        /// Project this form was built for; Messaging_NewMessage compares it with
        /// WCProject.CurrentProject to ignore broadcasts meant for another project, and Dispose
        /// clears it.
        /// </summary>
        private WCProject m_WCProject;

        /// <summary>
        /// The m_ grid containers.
        /// </summary>
        private List<GridContainer> m_GridContainers = new List<GridContainer>();
        /// <summary>
        /// Set only when a WIZARDOPENED from a NodeWizard actually closed the visible 3D pane, so
        /// WIZARDCLOSED reopens the pane only in that case.
        /// </summary>
        private bool _3dControlWasHidden;

        /// <summary>
        /// Guard so the cleanup in Dispose runs once even if Dispose is called repeatedly.
        /// </summary>
        private bool IsDisposed_NodeForm;

        /// <summary>
        /// Stores the states of all known docking panes.
        /// </summary>
        private Dictionary<Infragistics.Win.UltraWinDock.DockableControlPane, bool> m_DockPanelStates =
            new Dictionary<Infragistics.Win.UltraWinDock.DockableControlPane, bool>();

        /// <summary>
        /// The m_node panel size.
        /// </summary>
        private Size m_nodePanelSize = new Size(0, 0);
        #endregion

        #region DESIGNER MEMBERS

        /// <summary>
        /// Owns the dock manager and the context menu created in InitializeComponent; disposed last
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root of the pane layout; PaneFromControl on it is how the form finds, closes and reopens
        /// individual panes at run time.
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
        private Manhole2DControl manhole2DControl;
        private Manhole3DControl manhole3DControl;
        private System.Windows.Forms.Panel panelForManholeGraph3D;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.Panel panelForVideo;
        private System.Windows.Forms.Panel panelForVideoNonDockable;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private System.Windows.Forms.Panel panelForOSD;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private ScoringControl scoringControl;
        private NodeEntryControl nodeEntryControl;
        private NodePartControl nodePartControl;
        private NodesControl nodesControl;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        /// <summary>
        /// Grid for node building rows, hosted as a tab in the top docking group next to the node
        /// list; its data is set through GetGridContainer when a GRID_NEW message for NODBLDG
        /// arrives.
        /// </summary>
        private GridContainer GridNODBLDG;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow11;
        private PanelForWorkOrderPlanning panelForWorkOrderPlanning1;
        private PanelForWorkOrderPositions panelForWorkOrderPositions1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow13;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow12;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea15;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea11;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea13;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea18;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea14;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea19;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea17;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private PanelForDocuments panelForDocuments1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow14;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea16;
        #endregion

        /// <summary>
        /// Exposes the ratings control so base-class code can refresh or lay out the scoring grid
        /// without knowing this form's fields.
        /// </summary>
        public override ScoringControl ScoringGrid => scoringControl;

        public override bool HasCustomGroupingDefined {
            get {
                // True only when a custom grouping object exists and defines at least one node
                // grouping; a null CustomGroupBy yields false instead of throwing.
                return CustomGroupBy != null && CustomGroupBy.NodesGrouping.Count() > 0;
            }
        }

        /// <summary>
        /// Hides the base Model with a NodeModel-typed view; the getter casts base.Model, so it
        /// assumes only a NodeModel was ever set, and the setter routes through SetModel.
        /// </summary>
        internal new NodeModel Model
        {
            get
            {
                return (NodeModel)base.Model;
            }
            set
            {
                SetModel(value);
            }
        }

        /// <summary>
        /// Selection state comes from nodesControl, not the model; after Dispose nulls nodesControl
        /// these accessors can no longer be used.
        /// </summary>
        public NodeRowModel CurrentNodeRow
        {
            get
            {
                return nodesControl.SelectedNode;
            }
        }

        public UltraGridRow CurrentGridRow
        {
            get
            {
                return nodesControl.Grid.ActiveRow;
            }
        }

        public UltraGrid Grid
        {
            get
            {
                return nodesControl.Grid;
            }
        }

        /// <summary>
        /// Always null here; the node list is reached through Grid and nodesControl instead of a
        /// GridContainer, so callers of this override must accept null.
        /// </summary>
        public override GridContainer Grid_MainObject
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Current node, inspection and observation are all read from the shared NodeModel, so they
        /// change as soon as the model's selection changes.
        /// </summary>
        public override EntityObject CurrentMainObject
        {
            get
            {
                return Model.CurrentNode;
            }
        }

        public override IObjectInspection CurrentInspection
        {
            get
            {
                return Model.CurrentNodInsp;
            }
        }

        public override EntityObject CurrentObservation
        {
            get
            {
                return Model.CurrentObservation;
            }
        }

        /// <summary>
        /// Only runs its own steps when the base class agreed to enable; the result of the base
        /// call is passed through unchanged.
        /// </summary>
        public override bool EnableUiElements()
        {
            if (base.EnableUiElements())
            {
                // Case-insensitive substring test on the template name, so a name such as "My pacp
                // v2" also matches.
                if (CurrentTemplate.Name.ToUpperInvariant().Contains("PACP") ||
                    CurrentTemplate.Name.ToUpperInvariant().Contains("LACP") ||
                    CurrentTemplate.Name.ToUpperInvariant().Contains("MACP"))
                {
                    // Shows at most one warning, at the first observation flagged as an open
                    // continuous defect; enabling continues either way.
                    MACPValidationHACK();
                }

                // Must precede setting nodesControl.Enabled: RegisterKeyDownEvent returns early
                // while the node list is enabled, so it only detaches the form-level key handler
                // when the list was disabled until now.
                RegisterKeyDownEvent(false);
                nodesControl.Enabled = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of EnableUiElements, with the opposite order: the node list is disabled first so
        /// RegisterKeyDownEvent passes its guard and attaches OnKeyDown.
        /// </summary>
        public override bool DisableUiElements()
        {
            if (base.DisableUiElements())
            {
                nodesControl.Enabled = false;
                RegisterKeyDownEvent(true);
                return true;
            }

            return false;
        }

        #region CONSTRUCTOR and CO
        /// <summary>
        /// The project is stored before Initialize because Initialize reads its ProjectModel, key
        /// and current template.
        /// </summary>
        public NodeForm(WCProject project)
            :base(project)
        {
            this.m_WCProject = project;
            this.Initialize();
        }

        /// <summary>
        /// Order matters: designer controls must exist before wiring, the Model must be set before
        /// InitializeEventHandlers subscribes to its events, and every child control receives the
        /// same NodeModel instance so selection changes are shared.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            // In the designer no project model exists, so everything after building the controls
            // is skipped.
            if (this.DesignMode) return;

            ProjectModel theProjectModel = (ProjectModel)this.m_WCProject.ProjectModel;
            NodeModel theNodeModel = theProjectModel.NodeModel;
            this.Model = theNodeModel;
            CustomGroupBy = theProjectModel.CustomGrouping;

            scoringControl.Model = theNodeModel;
            nodeEntryControl.Model = theNodeModel;
            nodePartControl.Model = theNodeModel;
            observationsControl.Model = theNodeModel;
            nodesControl.Model = theNodeModel;
            panelForDocuments1.Model = theNodeModel;
            panelForWorkOrderPositions1.Model = theNodeModel;


            this.Text = this.m_WCProject.ThisProject.PRJ_Key;

            // These panels stay hidden until Form_Load docks them next to their anchors and makes
            // them visible.
            panelForDocuments1.Visible = false;
            panelForWorkOrderPositions1.Visible = false;
            panelForWorkOrderPlanning1.Visible = false;

            CurrentWorkOrderPlanningPanel = panelForWorkOrderPlanning1;
            CurrentWorkOrderPositionsPanel = panelForWorkOrderPositions1;

            manhole3DControl.SetModel(theNodeModel);

            // The 3D and 2D views each get their own provider built from the current project's
            // user database, node template id and group/strang flags; the 3D one also receives the
            // model.
            this.manhole3DControl.DataProvider = new Node3DDataProvider(
                theNodeModel,
                WCProject.CurrentProject.UserDatabase,
                WCProject.CurrentProject.CurrentTemplateNode.Id(),
                WCProject.CurrentProject.HasGroup,
                WCProject.CurrentProject.IsStrang);

            this.manhole2DControl.DataProvider = new GraphDataProvider(
                WCProject.CurrentProject.UserDatabase,
                WCProject.CurrentProject.CurrentTemplateNode.Id(),
                WCProject.CurrentProject.HasGroup,
                WCProject.CurrentProject.IsStrang);

            this.manhole2DControl.SetModel(theNodeModel);
            this.manhole2DControl.WorkOrderPanel = panelForWorkOrderPlanning1;

            // Registers this form as the instancing form and binds the project under the "Nod" tab
            // key before panels and the dock manager are handed to the base class.
            InstancingForm = this;

            this.SetWCProject(this.m_WCProject, "Nod");

            PhotoVideoPanel = panelForVideoNonDockable;
            OSDPanel = this.panelForOSD;

            this.DockManager = this.dockManager;
            this.InitValidationPanel();

            // Handlers, grids and fonts are set up last, once Model, DockManager and the panels
            // are in place.
            this.InitializeEventHandlers();
            this.InitializeGrids();
            this.InitializeControls();
        }

        /// <summary>
        /// A profile change can rebuild the layout, so the validation panel is docked again and its
        /// title reset to an empty string.
        /// </summary>
        public override void SetProfile(string name)
        {
            base.SetProfile(name);
            this.InitValidationPanel();
            SetDockWindowTitle(CurrentValidationPanel, string.Empty);
        }

        /// <summary>
        /// Creates the validation panel only once and reuses it; each call docks it against the 3D
        /// manhole panel.
        /// </summary>
        private void InitValidationPanel()
        {
            if( CurrentValidationPanel is null)
                CurrentValidationPanel = new PanelForValidation();
            
            this.DockManagerDockControl(
                CurrentValidationPanel,
                this.panelForManholeGraph3D,
                true);
            
        }

        /// <summary>
        /// Messaging events are static, so each subscription keeps this form reachable until
        /// Dispose removes it; the model subscriptions are undone there as well.
        /// </summary>
        private void InitializeEventHandlers()
        {
            Messaging.ExecutionRequested += new Messaging.ExecutionRequestedHandler(this.Messaging_ExecutionRequested);
            Messaging.NewMessage += new Messaging.NewMessageHandler(this.Messaging_NewMessage);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);

            Model.ObservationChanged += this.OnObservationChanged;
            Model.BaseObjectChanged += this.OnNodeChanged;
        }

        /// <summary>
        /// Form-level shortcuts, attached only while the node list is disabled; nothing happens
        /// when shortcuts are suppressed or the license is invalid.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (UISettings.SkipShortcut())
            {
                return;
            }

            if (!WCProject.CurrentProject.IsLicenseValid)
            {
                return;
            }

            // Maps the key event to a registered action; actions not listed below are left
            // unhandled so the key continues to other handlers.
            var registeredAction = UISettings.Current.CheckKeyboardEntryMapping(e);
            switch (registeredAction)
            {
                case UISettings.RegisteredKeyActions.EditNode:
                {
                    nodesControl.EditCurrentNode();
                    UISettings.SetKeyEventAsHandled(e, true);
                    return;
                }

                case UISettings.RegisteredKeyActions.AddHouseConnection:
                case UISettings.RegisteredKeyActions.AddInLetOrOutLet:
                case UISettings.RegisteredKeyActions.AddObservationWithNavigation:
                {
                    // The three add actions are not executed here; they are only reported to
                    // UserCounter before the key is marked handled.
                    UserCounter.OnShortCutPressed(registeredAction);
                    UISettings.SetKeyEventAsHandled(e, true);
                    return;
                }
            }
            
        }

        /// <summary>
        /// Raised by the model when the current node changes: syncs an open work order overview
        /// dialog if one exists, refreshes the title and OSD bar, then notifies MQ with the project
        /// key as text and the new node id.
        /// </summary>
        private void OnNodeChanged(object sender, Guid e)
        {
            WorkOrderJobOverviewDialog.Current?.SyncSelectObject(this.Model.CurrentNode);
            UpdateWindowText();
            UpdateProjectBarOsd(null, null, null);
            LOGIC.MQMessaging.MQHandler.GetInstance().NodeChanged(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), Model.NodeId);
        }

        /// <summary>
        /// Forwards the new observation id to MQ with no position value (a null float).
        /// </summary>
        private void OnObservationChanged(object sender, Guid obsId)
        {
            LOGIC.MQMessaging.MQHandler.GetInstance().NodeObservationChanged(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), obsId, default(float?));
        }
        #endregion

        #region INHERITENCE

        /// <summary>
        /// Initializes the language.
        /// </summary>
        private void InitializeLanguage()
        {
            // Each pane title is translated with the English text as the fallback;
            // SetDockWindowTitle targets the pane hosting the given control.
            SetDockWindowTitle(this.panelForWorkOrderPlanning1, Translation.Txt(CLASS_NAME, "panelForWorkOrderPlanning", "Work Order Module"));
            SetDockWindowTitle(this.panelForWorkOrderPositions1, Translation.Txt(CLASS_NAME, "panelForWorkOrderPositions", "Work Order Positions"));

            SetDockWindowTitle(this.manhole2DControl, Translation.Txt(CLASS_NAME, "NODPipeGraph", "Manhole graph"));
            SetDockWindowTitle(this.panelForManholeGraph3D, Translation.Txt(CLASS_NAME, "NODPipeGraph3D", "3D manhole view"));

            SetDockWindowTitle(nodesControl, Translation.Txt(CLASS_NAME, "GridNodes", "Manholes"));
            SetDockWindowTitle(this.panelForDocuments1, Translation.Txt(CLASS_NAME, "PanelForDocuments", "Documents"));
            SetDockWindowTitle(nodeEntryControl, Translation.Txt(CLASS_NAME, "GridNodeEntries", "In- / Out-Lets"));
            SetDockWindowTitle(nodePartControl, Translation.Txt(CLASS_NAME, "GridNodeParts", "Parts"));
            SetDockWindowTitle(observationsControl, Translation.Txt(CLASS_NAME, "GridObservations", "Observations"));
            SetDockWindowTitle(scoringControl, Translation.Txt(CLASS_NAME, "GridSTAT", "Ratings"));
            SetDockWindowTitle(this.panelForOSD, Translation.Txt(CLASS_NAME, "OSDPanel", "OSD functions"));
            SetDockWindowTitle(this.panelForVideo, Translation.Txt(CLASS_NAME, "PhotoVideoPanel", "Photo/Video"));         
        }

        /// <summary>
        /// Initializes the grids.
        /// </summary>
        private void InitializeGrids()
        {
            // Clearing first keeps repeated calls from adding the work order positions container
            // twice; it is the only container tracked here, so Form_Load waits on it and Dispose
            // disposes it.
            m_GridContainers.Clear();
            RegisterGridContainer(typeof(JOBPOS), panelForWorkOrderPositions1.GridContainer);
            // The planning and positions panels are linked both ways so each can drive the other.
            panelForWorkOrderPositions1.WorkOrderPlanningPanel = panelForWorkOrderPlanning1;
            panelForWorkOrderPlanning1.PanelWorkOrderPositions = panelForWorkOrderPositions1;

            m_GridContainers.Add(panelForWorkOrderPositions1.GridContainer);
        }

        /// <summary>
        /// The grid_ drop selection.
        /// </summary>
        /// <param name="grid">
        /// The grid.
        /// </param>
        private void GridAllowDragDrop(UltraGrid grid)
        {
            // Each call adds the three handlers again, so it should be called once per grid.
            grid.AllowDrop = true;
            grid.SelectionDrag += new CancelEventHandler(this.ultraGrid_SelectionDrag);
            grid.DragOver += new DragEventHandler(this.grid_DragOver);
            grid.DragDrop += new DragEventHandler(this.grid_DragDrop);
        }

        /// <summary>
        /// The ultra grid_ selection drag.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ultraGrid_SelectionDrag(object sender, CancelEventArgs e)
        {
            (sender as UltraGrid).DoDragDrop(
                (sender as UltraGrid).Selected.Rows,
                DragDropEffects.Move);

        }

        /// <summary>
        /// The grid_ drag over.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void grid_DragOver(object sender, DragEventArgs e)
        {
            // Auto-scroll while dragging: within 20 px of either edge the grid scrolls one line,
            // e.g. with a 300 px grid a pointer at y=5 scrolls up and at y=290 (> 280) scrolls
            // down.
            e.Effect = DragDropEffects.Move;
            UltraGrid grid = sender as UltraGrid;
            var p = grid.PointToClient(new Point(e.X, e.Y));
            if (p.Y < 20)
            {
                grid.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
            }
            else if (p.Y > grid.Height - 20)
            {
                grid.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
            }
        }

        /// <summary>
        /// The grid_ drag drop.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void grid_DragDrop(object sender, DragEventArgs e)
        {
            // Finds the row under the drop point by hit-testing the grid's UI elements; dropping
            // on a header or empty area gives null.
            UltraGrid grid = sender as UltraGrid;
            UltraGridRow row = grid.DisplayLayout.UIElement
                .ElementFromPoint(grid.PointToClient(new Point(e.X, e.Y)))
                .GetContext(typeof(UltraGridRow), true) as UltraGridRow;
            SelectedRowsCollection aDraggedRows = e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection;

            // Assumes rows are bound to UltraDataRow objects whose Tag holds the row's Guid; any
            // other list object would make this cast fail.
            Func<UltraGridRow, Guid> rowTag = (UltraGridRow r1) => {
                return (Guid)((r1.ListObject as Infragistics.Win.UltraWinDataSource.UltraDataRow).Tag);
            };

            // A drop outside any row maps to Guid.Empty.
            Guid rowId = row != null ? rowTag(row) : Guid.Empty;
            // The dragged rows arrive as the SelectedRowsCollection placed in the drag data by
            // ultraGrid_SelectionDrag.
            var draggedIDs = aDraggedRows.Cast<UltraGridRow>().Select(r => rowTag(r)).ToList();
        }
        #endregion

        #region CLEANUP

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Runs before the disposed check, so the video container reference is reset on every
            // Dispose call.
            Super.ResetLastVideoContainerPanel();

            if (this.IsDisposed_NodeForm)
            {
                return;
            }

            this.IsDisposed_NodeForm = true;

            // Managed cleanup only when called from Dispose(); event handlers are removed before
            // controls are disposed so no message reaches a disposed control.
            if (disposing)
            {
                Messaging.ExecutionRequested -= new Messaging.ExecutionRequestedHandler(this.Messaging_ExecutionRequested);
                Messaging.NewMessage -= new Messaging.NewMessageHandler(this.Messaging_NewMessage);

                Model.ObservationChanged -= this.OnObservationChanged;
                Model.BaseObjectChanged -= this.OnNodeChanged;
                this.manhole3DControl.Dispose();
                this.PhotoVideoPanel = null;
                // Panes are hidden and the dock manager made invisible before the hosted controls
                // are disposed.
                this.dockManager.HideAll();
                this.dockManager.Visible = false;
                this.manhole2DControl.Dispose();
                this.panelForManholeGraph3D.Dispose();
                this.panelForVideo.Dispose();
                this.panelForVideoNonDockable.Dispose();
                this.panelForDocuments1.Dispose();
                this.panelForWorkOrderPlanning1.Dispose();
                this.panelForWorkOrderPositions1.Dispose();

                this.nodeEntryControl.Dispose();
                // The node list, entry and part controls are nulled after disposal, so any later
                // property access on this form such as Grid or CurrentNodeRow throws.
                this.nodeEntryControl = null;
                this.nodePartControl.Dispose();
                this.nodePartControl = null;
                this.nodesControl.Dispose();
                this.nodesControl = null;

                // Tracked grid containers and any recorded dock panes are disposed and their
                // collections cleared.
                foreach (GridContainer gridContainer in this.m_GridContainers)
                {
                    gridContainer.Dispose();
                }
                this.m_GridContainers.Clear();

                foreach (KeyValuePair<Infragistics.Win.UltraWinDock.DockableControlPane, bool> kvp in this.m_DockPanelStates)
                {
                    kvp.Key.Dispose();
                }
                this.m_DockPanelStates.Clear();

                this.Load -= new EventHandler(this.Form_Load);
                this.Shown -= new EventHandler(this.Form_Shown);
                Super.ResetLastVideoContainerPanel();
                this.m_WCProject = null;
                // Setting Model to null goes through SetModel, detaching the form from the shared
                // NodeModel.
                this.Model = null;
                this.components?.Dispose();
            }

            // Always reached, even on repeated calls, so base cleanup decides for itself how to
            // handle a second call.
            base.Dispose(disposing);
        }
        #endregion

        #region COLUMNS and PROFILE

        /// <summary>
        /// Sets the column settings.
        /// </summary>
        /// <param name="profile">The profile.</param>
        internal override void SetColumnSettings(LayoutProfile profile)
        {
            // Saves layouts for the five node-related grid controls, keyed by the current template
            // id.
            base.SetColumnSettings(profile);

            profile.SaveLayoutForGrids(this.FindForm(), new List<Control>
            {
                scoringControl,
                nodeEntryControl,
                nodePartControl,
                observationsControl,
                nodesControl
            }, CurrentTemplate.Id());
        }

        /// <summary>
        /// Applies the layout (backup) to the grids.
        /// </summary>
        public override void ApplySettingsToGrids(Type type = null)
        {
            base.ApplySettingsToGrids(type);

            // Applies saved layouts to the same five controls, keyed by the model template's first
            // supported identifier; that list must not be empty.
            LayoutProfile.ApplyLayoutToGrids(this.FindForm(), new List<Control>
            {
                scoringControl,
                nodeEntryControl,
                nodePartControl,
                observationsControl,
                nodesControl
            }, Model.Template.SupportedIdentifiers[0].Id);
           
        }

        /// <summary>
        /// Optionally brings the validation panel forward, then passes the results and the
        /// requested view (1 by default).
        /// </summary>
        public override void ShowResultsOnValidationPanel(TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult results, bool bringValidationPanelToFront = false, int currentView = 1)
        {
            if(bringValidationPanelToFront)
                this.LaunchPanelForValidation(CurrentValidationPanel);
            CurrentValidationPanel.SetValidationResults(results, currentView);
        }

        public override void RefreshObjectsGrid()
        {
            // Background validation is queued and started only when both the web integration and
            // the VA function modules check out as OK.
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WEBINTEGRATION).Value == LicResult.OK &&
                TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WC_FUNCTION_VA).Value == LicResult.OK)
            {
                ValidationHelper.RefreshValidationQueue(nodesControl.Grid.Rows);
                ValidationHelper.StartBackgroundValidation();
            }

        } 
        #endregion


        /// <summary>
        ///  Prepares the default width of the columns.
        /// </summary>
        private void InitializeControls()
        {
            // Fonts are read from the shared static font table, so both GridList and GridEdit
            // entries must already exist when the form initializes.
            this.AssignControlToFontTopic(this.panelForWorkOrderPositions1.GridContainer.GridList, FontTopic.GridList);

            Model.GridListFont = FormBase.m_InfragisticsFonts[FontTopic.GridList];
            Model.GridEditFont = FormBase.m_InfragisticsFonts[FontTopic.GridEdit];
        }

        public override IEnumerable<GridColumnInfo> GetEditColumns()
        {
            return Model.GetNodeColumnsInfo(true);
        }

        public override void DisableSorting()
        {
            nodesControl.DisableSorting();
        }

        public override void SubscribeMainGridPrepared(EventHandler handler)
        {
            nodesControl.GridPrepared += handler;
        }

        public override void UnsubscribeMainGridPrepared(EventHandler handler)
        {
            nodesControl.GridPrepared -= handler;
        }
        /// <summary>
        /// Refreshes a single row's rehab grouping only while custom grouping is on and defines a
        /// rehab grouping for nodes; a null CustomGroupBy counts as none.
        /// </summary>
        public override void OnRehabChanged(Guid nodeId)
        {
            if (nodesControl.IsCustomGroupBy)
            {
                if (CustomGroupBy?.HasRehabGrouping(SewerItemType.Node) ?? false)
                {
                    nodesControl.RefreshRehabGroupingForRow(nodeId, SewerItemType.Node);
                }
            }
        }
        public override void ToggleSimpleGrouping(bool enabled)
        {
            nodesControl.ToggleSimpleGrouping(enabled);
        }

        public override bool IsSimpleGroupingEnabled()
        {
            return nodesControl.IsSimpleGroupBy;
        }
        public override void ToggleCustomGrouping(bool enabled)
        {
            // Custom grouping always uses the form's CustomGroupBy, taken from the project model
            // at startup, with node item type.
            nodesControl.ToggleCustomGrouping(enabled, CustomGroupBy,SewerItemType.Node);
        }

        public override bool IsCustomGroupingEnabled()
        {
            return nodesControl.IsCustomGroupBy;
        }


        /// <summary>
        /// The north-up flag is stored on the 2D provider, then the control redraws now or marks
        /// itself pending.
        /// </summary>
        public void ToggleManhole2DNorthUp(bool enabled)
        {
            this.manhole2DControl.DataProvider.NorthUp = enabled;
            this.manhole2DControl.UpdateOrSetPending();
        }

        public override bool TrySelectMainObjectWithId(Guid id)
        {
            return this.nodesControl.TrySelectRowWithId(id);
        }

        public void TryOpenNodeWizardWithRowId(Guid id)
        {
            // Opens the node wizard over the main form for the given row id, using a freshly
            // prepared wizard model (false is passed to PrepareWizardModel).
            NodeWizard.ShowDialog(Super.TheMainForm, this.Model.PrepareWizardModel(false), this.nodesControl.Grid, id);
        }

        internal void TrySelectNode(Guid nodeId, int pageNumber, Guid? inspectionId = null, Guid? observationId = null)
        {
            // Page loading is asynchronous; the continuation runs on the UI synchronization
            // context, so this must be called from the UI thread.
            this.nodesControl.GoToPage(pageNumber).ContinueWith((ancestor) =>
            {
                // The inspection is set only if the row was found on that page and an inspection
                // id was given; the observation is set only after an inspection.
                if (nodesControl.TrySelectRowWithId(nodeId) && inspectionId.HasValue)
                {
                    Model.InspectionId = inspectionId.Value;

                    if (observationId.HasValue)
                    {
                        Model.ObservationId = observationId.Value;
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #region DATA

        /// <summary>
        /// Walks the model's observations and stops at the first one marked as an open continuous
        /// defect, warning the user once.
        /// </summary>
        private void MACPValidationHACK()
        {
            var categorys = Model.Observations.Select(rowModel => rowModel.DataObject as NODOBS);
            if (categorys == null) return;
            foreach (NODOBS Category in categorys)
            {
                if (Category.V_OBS_OpenContDefect)
                {
                    VXMessageBox.Show("All open continuous defects need to be closed in order to finish inspection", TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }

        /// <summary>
        /// Central broadcast handler; some messages act before the project/active-form filter, the
        /// rest only for this form's project while it is the active MDI child.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            if (message == Messages.VXCOLUMNPOOLRESIZED)
            {
                // No return here, so a resize message still continues through the checks below.
                this.VxFilterChanged = true;
            }

            // Resets the controls for every form, whatever project or active state, then stops.
            if ( message == Messages.ENDPROCESS )
            {              
                this.ResetControl();              
                return;
            }

            // PROCESSFINISHED is the only message processed while another MDI child is active; all
            // messages are dropped when another project is current.
            if (WCProject.CurrentProject != this.m_WCProject
                || (Super.TheMainForm.ActiveMdiChild != this && message != Messages.PROCESSFINISHED))
            {
                return;
            }

            Type theObjectType = null;

            switch (message)
            {
                case Messages.GRID_NEW:
                    // The new object's runtime type picks which container to reload; only NODBLDG
                    // and DOCU are handled, and a missing container is skipped.
                    theObjectType = args[0].GetType();
                    if (theObjectType.Equals(typeof(NODBLDG)))
                    {
                        GridContainer theGridContainer = this.GetGridContainer(theObjectType);
                        if (theGridContainer != null)
                        {
                            theGridContainer.SetDataSource(Model.GetNodeBuildings());
                        }
                    }
                    if (theObjectType.Equals(typeof(DOCU)))
                    {
                        GridContainer theGridContainer = this.GetGridContainer(theObjectType);
                        if (theGridContainer != null)
                        {
                            theGridContainer.SetDataSource(Model.GetNodeDocu());
                        }
                    }
                    break;
                case Messages.EDIT_CLOSE_FORM:
                    {
                        // args[0] is the edited object; its type resets the project's current
                        // object of that type before the grids are refreshed.
                        theObjectType = args[0].GetType();
                        this.m_WCProject.ResetCurrentObject(theObjectType);
                        this.StateUpdateDataGrids();
                        break;
                    }
                case Messages.VXFILTERCHANGED:
                    // The flag is set first because RefreshVxFilteredData returns early unless it
                    // is true.
                    this.VxFilterChanged = true;
                    this.RefreshVxFilteredData();
                    break;
                case Messages.PROCESSFINISHED:
                    // args[1] lists changed tables; a null list is treated as "everything
                    // changed". Nodes reload for the current page only if args[2] is a non-empty
                    // list of entities.
                    List<Type> theChangedTables = args[1] as List<Type>;
                    if (theChangedTables == null || theChangedTables.Contains(typeof(NODE)))
                    {
                        if (args[2] != null && args[2] is List<EntityObject> theEntityList && theEntityList.Count > 0)
                        {
                            Model.GetNodesAsync(nodesControl.GetCurrentPageNumber());
                        }
                    }
                   
                    break;

                case Messages.INSPECTIONRESULT:
                    scoringControl.RefreshData();
                    break;

                case Messages.WIZARDOPENED:
                    // Only a node wizard hides the 3D pane, and the flag records whether a visible
                    // pane was really closed.
                    if (sender is NodeWizard)
                    {
                        this._3dControlWasHidden = this.Hide3dControl();
                    }
                    break;

                case Messages.WIZARDCLOSED:
                    if (this._3dControlWasHidden)
                    {
                        this.Restore3dControl();
                        this._3dControlWasHidden = false;
                    }
                    
                    UpdateWindowText();
                    break;
            }

            // sender grid, int row
            if (message == Messages.BRINGGRIDROW)
            {
                // Handled after the switch and for any sender: args[0] is the grid and args[1] a
                // row index into its top-level rows, which must be in range.
                UltraGrid grid = (UltraGrid)args[0];
                int row = (int)args[1];
                grid.Refresh();
                grid.Rows[row].Activate();
            }
        }

        /// <summary>
        /// Approves every execution request unconditionally.
        /// </summary>
        private bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
        {
            return true;
        }

        private void RegisterKeyDownEvent(bool register)
        {
            // While the node list is enabled the form-level handler is neither attached nor
            // detached, which is why callers order this against setting Enabled.
            if (this.nodesControl.Enabled)
            {
                return;
            }

            if (register)
            {
                this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            }
            else
            {
                this.KeyDown -= new KeyEventHandler(this.OnKeyDown);
            }
        }

        /// <summary>
        /// The guid only gates the call; MainObjectChanged reads the current node from the model,
        /// not this value.
        /// </summary>
        protected override void ShowMainObject(Guid? guid)
        {
            if (!guid.HasValue)
            {
                return;
            }

            MainObjectChanged();
        }

        private void MainObjectChanged()
        {
            // Notifies MQ only when the model's current object is a NODE, but the part and entry
            // shape translations are set up every time.
            NODE Node = this.CurrentMainObject as NODE;
            if (Node != null)
            {
                LOGIC.MQMessaging.MQHandler.GetInstance().NodeChanged(this.m_WCProject.ThisProject.PRJ_PK.ToString(), Node.OBJ_PK);
            }
            LOGIC.MQMessaging.MQHandler.setupNodePartShapeTranslation(this.m_WCProject);
            LOGIC.MQMessaging.MQHandler.setupNodeEntryShapeTranslation(this.m_WCProject);
        }

        /// <summary>
        /// The form_ shown.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Catalog helpers and the profile are prepared before LINEFORMSHOWN is broadcast; the
            // loading box closes and the cursor resets only after that.
            this.PrepareCatalogHelper();
            this.SetProfile();
            Messaging.SpreadMessage(this, Messages.LINEFORMSHOWN);
            LoadingBoxGateway.Close();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The form_ load.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Form_Load(object sender, EventArgs e)
        {         
            // Catalog and template come from the current project and are pushed into each tracked
            // container before the panes are laid out.
            Cursor.Current = Cursors.AppStarting;

            this.CurrentCatalog = WCProject.CurrentProject.DefaultCatalogNode;
            this.CurrentTemplate = WCProject.CurrentProject.CurrentTemplateNode;
            foreach (GridContainer container in this.m_GridContainers)
            {
                container.ChangeTemplate(this.CurrentTemplate, true);
            }

            this.UpdateWindowText();

            this.Refresh();

            // Each pane is docked next to an anchor control; the two work order panels are docked
            // and shown, then their panes are closed so they start hidden yet exist in the layout.
            this.DockManagerDockControl(scoringControl, nodesControl, false);
            this.DockManagerDockControl(nodeEntryControl, nodesControl, false);
            this.DockManagerDockControl(nodePartControl, nodesControl, false);
            this.DockManagerDockControl(panelForManholeGraph3D, manhole2DControl, false);
            this.DockManagerDockControl(panelForWorkOrderPlanning1, nodesControl, false);
            this.panelForWorkOrderPlanning1.Visible = true;
            this.DockManagerDockControl(panelForWorkOrderPositions1, observationsControl, false);
            this.panelForWorkOrderPositions1.Visible = true;
            this.DockManagerDockControl(panelForDocuments1, nodesControl, false);
            this.panelForDocuments1.InitializeLanguageForSpecificType(false);
            this.panelForDocuments1.Visible = true;
            this.dockManager.PaneFromControl(this.panelForWorkOrderPositions1).Close();
            this.dockManager.PaneFromControl(this.panelForWorkOrderPlanning1).Close();
            // Titles are translated after docking so they apply to the panes just created.
            this.InitializeLanguage();

            // Blocks the UI thread until a full pass finds no tracked container loading, sleeping
            // 100 ms between passes; with no containers the first pass ends it.
            bool hasFinished = false;
            while (!hasFinished)
            {
                hasFinished = true;
                foreach (GridContainer container in this.m_GridContainers)
                {
                    if (container.IsLoadingData)
                    {
                        hasFinished = false;
                        break;
                    }
                }

                if (!hasFinished)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // The photo/video panel is activated and main-form functions enabled only after
            // loading finished.
            ActivatePhotoVideoPanel();
            Super.TheMainForm.EnableFunctions(true);
        }

        /// <summary>
        /// Lets other code trigger the record-change handling; the cancel flag it returns is
        /// discarded.
        /// </summary>
        public void FireAfterRecordChangeEvent(object record)
        {
            bool cancelBeforeRowChange;
            Grid_AfterRecordChange(record, out cancelBeforeRowChange);
        }

        public void SelectObservation(NODOBS observation)
        {
            // Selecting by id on the model raises the model's observation change, which other
            // controls follow.
            Model.ObservationId = observation.OBS_PK;
        }

        /// <summary>
        /// The wait cursor is restored in finally even when the record is null or an exception
        /// occurs.
        /// </summary>
        private void Grid_AfterRecordChange(object record, out bool cancelBeforeRowChange)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The out flag is set before any return so every path assigns it; it is never set
                // to true here.
                cancelBeforeRowChange = false;
                bool succeededExecuting = true;

                if (record == null)
                {
                    return;
                }

                // Accepts either a Type or an instance; for building and part records the instance
                // becomes the project's current object before the grids refresh.
                Type type = (record is Type ? ((Type)record) : record.GetType());

                if (type.Equals(typeof(NODBLDG)))
                {
                    this.m_WCProject.SetCurrentObject((EntityObject)record);
                }
                else if (type.Equals(typeof(NODPART)))
                {
                    this.m_WCProject.SetCurrentObject((EntityObject)record);
                }

                if (succeededExecuting)
                {
                    this.StateUpdateDataGrids();
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public void UpdateWindowText(NODINSP inspection)
        {
            // The pattern match yields a Guid only when the inspection exists and its template
            // reference has a value; otherwise null is passed and the current template is used.
            WCTemplate theWctemplate = inspection?.INS_Template_REF is Guid templateId ?
                TemplateCatalogProvider.GetWCTemplate(templateId) : null;

            UpdateWindowText(theWctemplate);        
        }

        public void UpdateWindowText(WCTemplate template)
        {
            // A null template falls back to CurrentTemplate; the title is built from the current
            // catalog plus that template's name.
            var currentTemplate = template ?? this.CurrentTemplate;
            var templateText = this.GetTemplateText(this.CurrentCatalog.Catalog, currentTemplate?.Name);
            Super.TheMainForm.MdiChildTitleChanged(templateText);
        }

        public override void ResetControl()
        {
            // The node and observation lists reset first, then ratings refresh (true is passed),
            // and both manhole views redraw now or mark a pending update.
            this.nodesControl.ResetControl();
            this.observationsControl.ResetControl();
            this.scoringControl.RefreshData(true);
            this.manhole2DControl.UpdateOrSetPending();
            this.manhole3DControl.UpdateOrSetPending();
        }

        public override void RefreshVxFilteredData()
        {
            // Does nothing unless a filter change was flagged, so repeated calls without a change
            // do not reload.
            if (!this.VxFilterChanged)
            {
                return;
            }
            base.RefreshVxFilteredData();

            try
            {
                LoadingBoxGateway.Show(this);

                var filter = (VxFilter)VxFilterProvider.VxFilter;
                // Linked filters are those related to nodes that include connected items and whose
                // tab filter is active; null entries are skipped.
                var nodeLinkedFilters = filter.GetRelatedFilters(SewerItemType.Node)
                   ?.Where(f => f?.IncludeConnected == true && filter.IsTabFilterActive(f.FilterType));

                nodesControl.UpdateFilterInfo(VxFilterProvider.VxFilter.NodeActiveFilter, nodeLinkedFilters, VxFilterProvider.VxFilter.IsNodeFilterActive);

                // The loading box closes in finally as soon as this async fetch is started, not
                // when it completes; the continuation runs on the UI context.
                this.Model.GetNodesAsync<NodeRowModel>(nodesControl.MultiSelectionGridCache).ContinueWith((ancestor) =>
                {
                    // When the filter leaves no nodes, documents are cleared and those of the
                    // selected job are loaded instead.
                    if(Model.Nodes.Count == 0)
                    {
                        panelForDocuments1.Clear();
                        LoadDocumentsForJob(m_WCProject.SelectedJobId);
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            finally
            {
                LoadingBoxGateway.Close();
            }
        }

        public override bool IsMainGridFiltered()
        {
            // Counts as filtered when a node filter is active or the grid is in multiple-action
            // (multi-select) mode.
            return VxFilterProvider.VxFilter.IsNodeFilterActive || nodesControl.Grid.IsMultipleActionMode();
        }

        public override bool IsMultiSelectActive()
        {
            return nodesControl.Grid.IsMultipleActionMode();
        }

        public List<EntityObject> CurrentNodes()
        {
            List<EntityObject> nodes = new List<EntityObject>();

            return nodes;
        }

        public override IEnumerable<Guid> CurrentMainObjectIds()
        {
            // Selected ids are returned only in multi-select mode with at least one selection;
            // otherwise all node ids come from the project's data provider.
            if (nodesControl.Grid.IsMultipleActionMode())
            {
                var ids = nodesControl.GetSelectedNodeIds();
                if (ids.Count() > 0)
                    return ids;
            }

            return ((ProjectModel)TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).DataProvider.GetNodeIds();
        }

        public IEnumerable<Guid> GetNodeIds()
        {
            // Ids of the rows currently loaded in the model, not all nodes in the project.
            return Model.Nodes.Select(node => node.Id);
        }


        public bool ContainsId(Guid id)
        {
            return false;
        }

        public override VisibleRowKeys GetVisibleRowKeys(bool getPks = false)
        {
            // Three sources for keys: multi-selected rows, else the provider's ids/keys when a
            // node or connected filter is active, else the loaded rows with IsFilterActive
            // cleared. getPks picks primary keys as strings instead of object keys.
            var visibleRowKeys = new VisibleRowKeys { IsFilterActive = true, ActiveTab = "NOD" };
            if (nodesControl.Grid.IsMultipleActionMode())
            {
                visibleRowKeys.Keys = getPks ? UltraGridExtensions.GetMultipleSelected<NodeRowModel>(nodesControl.Grid).Select(rowModel => ((NODE)rowModel.DataObject).OBJ_PK.ToString()):
                    UltraGridExtensions.GetMultipleSelected<NodeRowModel>(nodesControl.Grid).Select(rowModel => ((NODE)rowModel.DataObject).OBJ_Key);
            }
            else if (VxFilterProvider.VxFilter.IsNodeFilterActive || VxFilterProvider.VxFilter.IsAnyConnectedFilterActive())
            {
                visibleRowKeys.Keys = getPks ? ((ProjectModel)TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).DataProvider.GetNodeIds().Select(id => id.ToString())
                    : ((ProjectModel)TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).DataProvider.GetNodeKeys();
            }
            else
            {
                visibleRowKeys.IsFilterActive = false;
                visibleRowKeys.Keys = getPks ? Model.Nodes.Select(x => ((NODE)x.DataObject).OBJ_PK.ToString()) : Model.Nodes.Select(x => ((NODE)x.DataObject).OBJ_Key);
            }

            return visibleRowKeys;
        }

        internal override TransferModel GetSelectedObject()
        {
            // Current node plus its newest non-deleted inspection; GetPreviousObject does the same
            // for the row before it.
            return GetSelectedObjectFromGrid(node => ((NODE)node).NODINSP.Where(x => x.INS_Deleted == null).OrderByDescending(x => x.INS_StartDate).FirstOrDefault());
        }

        internal override TransferModel GetPreviousObject()
        {
            return GetSelectedObjectFromGrid(node => ((NODE)node).NODINSP.Where(x => x.INS_Deleted == null).OrderByDescending(x => x.INS_StartDate).FirstOrDefault(), -1);
        }

        internal override TransferModel GetSelectedObjectFromGrid(Func<object, object> inspection, int selectedShiftIndex = 0)
        {
            // The selected row's position plus the shift picks the row; a selection not found
            // gives -1 + 0 = -1, and shift -1 on the first row (0 - 1) also gives -1, both
            // returning null.
            var selectedNodeRow = Model.Nodes.FirstOrDefault(r => r.Id == this.Model.BaseObjectId);
            int selectedIndex = Model.Nodes.IndexOf(selectedNodeRow) + selectedShiftIndex;
            if (selectedIndex < 0)
            {
                return null;
            }

            var section = Model.Nodes[selectedIndex].DataObject as NODE;
            NODINSP sectionInspection = null;

            // The inspection is read from the database, newest INS_StartDate first among
            // non-deleted inspections of that node, or null if none.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context => {
                sectionInspection = context.NODINSP.Where(insp => insp.INS_Deleted == null &&
                        insp.INS_Node_FK == section.OBJ_PK).OrderByDescending(insp => insp.INS_StartDate).FirstOrDefault();
            });

            return new TORLATIX.App.ValvaRia.VX.Models.TransferModel { Object = section, InspectionObject = sectionInspection };
        }

        protected override void EditObservation()
        {
            // Opens the observation editor only when the model has a current observation.
            if (this.Model.CurrentObservation != null)
            {
                ObservationWindowService.Instance.EditObservation(this.Model.CurrentObservation);
            }
        }

        private void Restore3dControl()
        {
            // The 3D control's parent panel is what the dock manager hosts, so the pane is looked
            // up from it; a missing pane is skipped.
            var pane = dockManager.PaneFromControl(manhole3DControl.Parent);
            if (pane != null)
            {
                pane.Show();
                pane.Activate();
            }
        }

        private bool Hide3dControl()
        {
            // Returns false when there is no pane or it is not in view, so callers only restore
            // panes they closed.
            var pane = dockManager.PaneFromControl(manhole3DControl.Parent);

            if (pane == null || pane.IsInView != true)
            {
                return false;
            }

            pane.Close();   
            return true;
        }
        #endregion

        #region DESIGNER

        /// <summary>
        /// Builds the dock layout: a right area for work order planning, a left tab group for the
        /// 2D and 3D manhole views, a top area grouping nodes, parts, buildings and ratings with
        /// photo/video, and a fill area with in-/outlets, observations with documents, OSD and work
        /// order positions; the remaining areas are floating placeholders.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("b235b107-307e-4679-87ba-e3ffde74443a"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("14785426-484c-4b11-a22d-45c9b166d831"), new System.Guid("30ee51f6-cf46-4c25-b9bf-ed6e9f1e09c0"), 0, new System.Guid("b235b107-307e-4679-87ba-e3ffde74443a"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("7e0f405e-4a18-4bf4-a3dd-863dd17cc6e0"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("45f3ecf1-b67b-48f3-8cf1-ec645da73fb1"), new System.Guid("26e4b191-d3b5-4119-93bb-6a2c635c52e2"), 0, new System.Guid("7e0f405e-4a18-4bf4-a3dd-863dd17cc6e0"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("68daf4b7-78a0-4821-93d7-a5faa76d8a73"), new System.Guid("bef3f169-4686-4d3c-a9d6-657ebc7d9901"), -1, new System.Guid("7e0f405e-4a18-4bf4-a3dd-863dd17cc6e0"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("ad219e2e-2486-42f7-826c-6fafa567fa6e"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("59087e2b-056f-488f-b283-0d266ec09e18"), new System.Guid("19ff5046-c428-4bbc-9adc-28852ec1760e"), -1, new System.Guid("ad219e2e-2486-42f7-826c-6fafa567fa6e"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ed55c1b0-9b0d-480a-85cb-ee3087cce64c"), new System.Guid("75c54c70-f62d-4333-a7d7-26c112c27876"), 0, new System.Guid("59087e2b-056f-488f-b283-0d266ec09e18"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("cdbf6467-a2d5-43d4-9239-ec0b70d1427f"), new System.Guid("19ff5046-c428-4bbc-9adc-28852ec1760e"), -1, new System.Guid("59087e2b-056f-488f-b283-0d266ec09e18"), 2);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("952d398f-bc1a-4bee-88bd-ec8bc07dce4c"), new System.Guid("e4c93d62-ae07-457e-9c29-ff5ea7f41b70"), 1, new System.Guid("59087e2b-056f-488f-b283-0d266ec09e18"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane7 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6388351f-fa8a-4726-96a7-a582b78f49a6"), new System.Guid("7ab7a075-0617-401a-ac59-8ad5f1767881"), -1, new System.Guid("59087e2b-056f-488f-b283-0d266ec09e18"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d15211f3-1b26-4069-9f77-3b3c1c08a7fd"), new System.Guid("6bab6a27-a569-4a86-ab2f-42cb7483a072"), -1, new System.Guid("ad219e2e-2486-42f7-826c-6fafa567fa6e"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("ec8be1c8-cd88-4518-ad8b-cc543b50ade2"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("2e545baa-d033-4c48-bf37-bbe76a5127f0"), new System.Guid("5d619588-f381-4d54-bb82-344af34892b3"), -1, new System.Guid("ec8be1c8-cd88-4518-ad8b-cc543b50ade2"), 1);
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane2 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("8e8875f9-ad7f-46a6-94ef-e79eb4347f01"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("ec8be1c8-cd88-4518-ad8b-cc543b50ade2"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane10 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("0b0a73fa-e4c4-4feb-9272-9573f307efd3"), new System.Guid("85baebef-268b-421c-9b72-04926e97d6fb"), -1, new System.Guid("8e8875f9-ad7f-46a6-94ef-e79eb4347f01"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane11 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("eb12b5e9-53f2-4755-90f3-f77cb7b50d45"), new System.Guid("f8057b17-54f3-4195-a4fd-49706d5035be"), -1, new System.Guid("8e8875f9-ad7f-46a6-94ef-e79eb4347f01"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane12 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("332eba25-2a12-428d-bb1e-9c24b5731ec9"), new System.Guid("07412e7c-dac7-442d-9bb3-9f3be06c9dee"), -1, new System.Guid("ec8be1c8-cd88-4518-ad8b-cc543b50ade2"), 2);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane13 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d867ca91-eddf-4ef4-9d6f-dfb464ce735d"), new System.Guid("f3d0768f-e06e-4b2c-815f-a8f67ede774b"), -1, new System.Guid("ec8be1c8-cd88-4518-ad8b-cc543b50ade2"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("75c54c70-f62d-4333-a7d7-26c112c27876"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("26e4b191-d3b5-4119-93bb-6a2c635c52e2"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("bef3f169-4686-4d3c-a9d6-657ebc7d9901"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("e4c93d62-ae07-457e-9c29-ff5ea7f41b70"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6bab6a27-a569-4a86-ab2f-42cb7483a072"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("30ee51f6-cf46-4c25-b9bf-ed6e9f1e09c0"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane11 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("4cb722fa-35c2-47db-98a6-9ecb92807d59"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane12 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("7ab7a075-0617-401a-ac59-8ad5f1767881"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane13 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("5d619588-f381-4d54-bb82-344af34892b3"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane14 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("19ff5046-c428-4bbc-9adc-28852ec1760e"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane15 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("85baebef-268b-421c-9b72-04926e97d6fb"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane16 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("07412e7c-dac7-442d-9bb3-9f3be06c9dee"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane17 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("f3d0768f-e06e-4b2c-815f-a8f67ede774b"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane18 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("f8057b17-54f3-4195-a4fd-49706d5035be"));
            this.panelForWorkOrderPlanning1 = new PanelForWorkOrderPlanning();
            this.manhole2DControl = new Manhole2DControl();
            this.manhole3DControl = new Manhole3DControl(true);
            this.panelForManholeGraph3D = new System.Windows.Forms.Panel();
            this.GridNODBLDG = new GridContainer();
            this.scoringControl = new ScoringControl();
            this.nodeEntryControl = new NodeEntryControl();
            this.nodePartControl = new NodePartControl();
            this.nodesControl = new NodesControl();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelForVideoNonDockable = new System.Windows.Forms.Panel();
            this.observationsControl = new ObservationsControl();
            this.panelForOSD = new System.Windows.Forms.Panel();
            this.panelForWorkOrderPositions1 = new PanelForWorkOrderPositions();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._SectionFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxMenuGraphNewObs = new System.Windows.Forms.ToolStripMenuItem();
            this.showInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow11 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow13 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow12 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea13 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea18 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea14 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea19 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea17 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea15 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.panelForDocuments1 = new PanelForDocuments();
            this.dockableWindow14 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea16 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.panelForVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.contextMenuGraph.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow11.SuspendLayout();
            this.dockableWindow8.SuspendLayout();
            this.dockableWindow9.SuspendLayout();
            this.dockableWindow13.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow12.SuspendLayout();
            this.windowDockingArea11.SuspendLayout();
            this.windowDockingArea13.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow14.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelForWorkOrderPlanning1
            // 
            this.panelForWorkOrderPlanning1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelForWorkOrderPlanning1.Location = new System.Drawing.Point(0, 19);
            this.panelForWorkOrderPlanning1.Margin = new System.Windows.Forms.Padding(4);
            this.panelForWorkOrderPlanning1.Name = "panelForWorkOrderPlanning1";
            this.panelForWorkOrderPlanning1.PanelWorkOrderPositions = null;
            this.panelForWorkOrderPlanning1.Size = new System.Drawing.Size(245, 592);
            this.panelForWorkOrderPlanning1.TabIndex = 38;
            // 
            // manhole2DControl
            // 
            this.manhole2DControl.AllowDrop = true;
            this.manhole2DControl.Location = new System.Drawing.Point(0, 19);
            this.manhole2DControl.Margin = new System.Windows.Forms.Padding(2);
            this.manhole2DControl.Name = "manhole2DControl";
            this.manhole2DControl.Size = new System.Drawing.Size(190, 568);
            this.manhole2DControl.TabIndex = 39;
            this.manhole2DControl.WorkOrderPanel = null;
            // 
            // manhole3DControl
            // 
            this.manhole3DControl.AllowDrop = true;
            this.manhole3DControl.Location = new System.Drawing.Point(0, 19);
            this.manhole3DControl.Margin = new System.Windows.Forms.Padding(2);
            this.manhole3DControl.Name = "manhole2DControl";
            this.manhole3DControl.Size = new System.Drawing.Size(190, 568);
            this.manhole3DControl.TabIndex = 39;
            // 
            // panelForManholeGraph3D
            // 
            this.panelForManholeGraph3D.Controls.Add(this.manhole3DControl);
            this.panelForManholeGraph3D.Location = new System.Drawing.Point(0, 19);
            this.panelForManholeGraph3D.Name = "panelForManholeGraph3D";
            this.panelForManholeGraph3D.Size = new System.Drawing.Size(851, 115);
            this.panelForManholeGraph3D.TabIndex = 38;
            // 
            // nodesControl
            // 
            this.nodesControl.Location = new System.Drawing.Point(0, 19);
            this.nodesControl.Margin = new System.Windows.Forms.Padding(2);
            this.nodesControl.Name = "GridNodes";
            this.nodesControl.Size = new System.Drawing.Size(601, 22);
            this.nodesControl.TabIndex = 36;
            // 
            // GridNODBLDG
            // 
            this.GridNODBLDG.BlinkingHeadersEnabled = false;
            this.GridNODBLDG.Color = System.Drawing.Color.LightSteelBlue;
            this.GridNODBLDG.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
            this.GridNODBLDG.EditOnly = false;
            this.GridNODBLDG.EFObjectType = null;
            this.GridNODBLDG.ListOnly = false;
            this.GridNODBLDG.Location = new System.Drawing.Point(0, 19);
            this.GridNODBLDG.ManualEntryEnabled = true;
            this.GridNODBLDG.Margin = new System.Windows.Forms.Padding(2);
            this.GridNODBLDG.Name = "GridNODBLDG";
            this.GridNODBLDG.NextGridContainer = null;
            this.GridNODBLDG.ProgViewEditName = "detail_n_building";
            this.GridNODBLDG.ProgViewListName = "detail_n_building";
            this.GridNODBLDG.Size = new System.Drawing.Size(190, 568);
            this.GridNODBLDG.TabIndex = 38;
            this.GridNODBLDG.UseNewGridDatasource = false;
            this.GridNODBLDG.WizardMode = false;
            // 
            // scoringControl
            // 
            this.scoringControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.scoringControl.Name = "GridSTAT";
            this.scoringControl.Size = new System.Drawing.Size(422, 110);
            this.scoringControl.TabIndex = 38;
            // 
            // nodeEntryControl
            // 
            this.nodeEntryControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nodeEntryControl.Name = "GridNodeEntries";
            this.nodeEntryControl.Size = new System.Drawing.Size(422, 110);
            this.nodeEntryControl.TabIndex = 38;
            // 
            // nodePartControl
            // 
            this.nodePartControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nodePartControl.Name = "GridNodeParts";
            this.nodePartControl.Size = new System.Drawing.Size(422, 110);
            this.nodePartControl.TabIndex = 38;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Controls.Add(this.panelForVideoNonDockable);
            this.panelForVideo.Location = new System.Drawing.Point(0, 19);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(174, 134);
            this.panelForVideo.TabIndex = 44;
            // 
            // panelForVideoNonDockable
            // 
            this.panelForVideoNonDockable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForVideoNonDockable.Location = new System.Drawing.Point(0, 0);
            this.panelForVideoNonDockable.Name = "panelForVideoNonDockable";
            this.panelForVideoNonDockable.Size = new System.Drawing.Size(174, 134);
            this.panelForVideoNonDockable.TabIndex = 43;
            // 
            // observationsControl
            // 
            this.observationsControl.Location = new System.Drawing.Point(0, 19);
            this.observationsControl.Margin = new System.Windows.Forms.Padding(2);
            this.observationsControl.Name = "GridObservations";
            this.observationsControl.Size = new System.Drawing.Size(263, 67);
            this.observationsControl.TabIndex = 36;
            // 
            // panelForOSD
            // 
            this.panelForOSD.Location = new System.Drawing.Point(0, 19);
            this.panelForOSD.Margin = new System.Windows.Forms.Padding(2);
            this.panelForOSD.Name = "panelForOSD";
            this.panelForOSD.Size = new System.Drawing.Size(601, 76);
            this.panelForOSD.TabIndex = 42;
            // 
            // panelForWorkOrderPositions1
            // 
            this.panelForWorkOrderPositions1.Location = new System.Drawing.Point(0, 19);
            this.panelForWorkOrderPositions1.Name = "panelForWorkOrderPositions1";
            this.panelForWorkOrderPositions1.Size = new System.Drawing.Size(601, 138);
            this.panelForWorkOrderPositions1.TabIndex = 39;
            this.panelForWorkOrderPositions1.WorkOrderPlanningPanel = null;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            appearance1.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance1.BackColor2 = System.Drawing.SystemColors.Control;
            appearance1.FontData.SizeInPoints = 10F;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance1;
            this.dockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance2.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.Appearance = appearance2;
            appearance3.FontData.SizeInPoints = 10F;
            appearance3.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance3;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane1.DockedBefore = new System.Guid("7e0f405e-4a18-4bf4-a3dd-863dd17cc6e0");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(2744, 463);
            dockableControlPane1.Control = this.panelForWorkOrderPlanning1;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(296, 0, 200, 80);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "panelForWorkOrderPlanning1";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(245, 611);
            dockAreaPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane2.DockedBefore = new System.Guid("ad219e2e-2486-42f7-826c-6fafa567fa6e");
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(2018, -84);
            dockableControlPane2.Control = this.manhole2DControl;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(496, 0, 244, 296);
            dockableControlPane2.Size = new System.Drawing.Size(84, 100);
            dockableControlPane2.Text = "Node Graph";
            dockableControlPane3.Control = this.panelForManholeGraph3D;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(280, 0, 224, 136);
            dockableControlPane3.Size = new System.Drawing.Size(100, 100);
            dockableControlPane3.Text = "panelForManholeGraph3D";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2,
            dockableControlPane3});
            dockAreaPane2.Size = new System.Drawing.Size(190, 611);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane3.DockedBefore = new System.Guid("ec8be1c8-cd88-4518-ad8b-cc543b50ade2");
            dockAreaPane3.FloatingLocation = new System.Drawing.Point(2280, 218);
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane4.Control = this.nodesControl;
            dockableControlPane4.Key = "NODE";
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 240, 184);
            dockableControlPane4.Size = new System.Drawing.Size(145, 100);
            dockableControlPane4.Text = "Nodes";
            dockableControlPane5.Control = this.nodePartControl;
            dockableControlPane5.Key = "NODPART";
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(618, 187, 159, 378);
            dockableControlPane5.Size = new System.Drawing.Size(100, 156);
            dockableControlPane5.Text = "Parts";
            dockableControlPane6.Control = this.GridNODBLDG;
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(249, 204, 549, 203);
            dockableControlPane6.Size = new System.Drawing.Size(100, 100);
            dockableControlPane6.Text = "GridNODBLDG";
            dockableControlPane7.Control = this.scoringControl;
            dockableControlPane7.OriginalControlBounds = new System.Drawing.Rectangle(216, 0, 216, 104);
            dockableControlPane7.Size = new System.Drawing.Size(100, 260);
            dockableControlPane7.Text = "GridSTAT";
            dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane4,
            dockableControlPane5,
            dockableControlPane6,
            dockableControlPane7});
            dockableGroupPane1.SelectedTabIndex = 1;
            dockableGroupPane1.Size = new System.Drawing.Size(641, 158);
            dockableControlPane8.Control = this.panelForVideo;
            dockableControlPane8.FlyoutSize = new System.Drawing.Size(-1, 326);
            dockableControlPane8.Key = "FOTOVIDEO";
            dockableControlPane8.OriginalControlBounds = new System.Drawing.Rectangle(312, 0, 248, 200);
            dockableControlPane8.Size = new System.Drawing.Size(265, 194);
            dockableControlPane8.Text = "Foto/Video";
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane1,
            dockableControlPane8});
            dockAreaPane3.SelectedTabIndex = 1;
            dockAreaPane3.Size = new System.Drawing.Size(601, 153);
            dockAreaPane4.DockedBefore = new System.Guid("75c54c70-f62d-4333-a7d7-26c112c27876");
            dockableControlPane9.Control = this.nodeEntryControl;
            dockableControlPane9.Key = "NODENTRY";
            dockableControlPane9.OriginalControlBounds = new System.Drawing.Rectangle(535, 187, 324, 378);
            dockableControlPane9.Size = new System.Drawing.Size(122, 707);
            dockableControlPane9.Text = "In-/Outlets";
            dockableGroupPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockableControlPane10.Control = this.observationsControl;
            dockableControlPane10.Key = "NODOBS";
            dockableControlPane10.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
            dockableControlPane10.Size = new System.Drawing.Size(92, 1160);
            dockableControlPane10.Text = "Observations";
            dockableControlPane11.Control = this.panelForDocuments1;
            dockableControlPane11.OriginalControlBounds = new System.Drawing.Rectangle(328, 0, 300, 288);
            dockableControlPane11.Size = new System.Drawing.Size(117, 100);
            dockableControlPane11.Text = "panelForDocuments1";
            dockableGroupPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane10,
            dockableControlPane11});
            dockableGroupPane2.SelectedTabIndex = 1;
            dockableGroupPane2.Size = new System.Drawing.Size(92, 1160);
            dockableControlPane12.Control = this.panelForOSD;
            dockableControlPane12.Key = "OSD";
            dockableControlPane12.OriginalControlBounds = new System.Drawing.Rectangle(520, 0, 244, 192);
            dockableControlPane12.Size = new System.Drawing.Size(100, 1307);
            dockableControlPane12.Text = "panelForOSD";
            dockableControlPane13.Control = this.panelForWorkOrderPositions1;
            dockableControlPane13.OriginalControlBounds = new System.Drawing.Rectangle(516, 0, 148, 88);
            dockableControlPane13.Size = new System.Drawing.Size(100, 2151);
            dockableControlPane13.Text = "panelForWorkOrderPositions1";
            dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane9,
            dockableGroupPane2,
            dockableControlPane12,
            dockableControlPane13});
            dockAreaPane4.SelectedTabIndex = 2;
            dockAreaPane4.Size = new System.Drawing.Size(601, 453);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(601, 226);
            dockAreaPane5.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane5.DockedBefore = new System.Guid("26e4b191-d3b5-4119-93bb-6a2c635c52e2");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(2280, 218);
            dockAreaPane5.Size = new System.Drawing.Size(1046, 136);
            dockAreaPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane6.DockedBefore = new System.Guid("bef3f169-4686-4d3c-a9d6-657ebc7d9901");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(2018, -84);
            dockAreaPane6.Size = new System.Drawing.Size(190, 611);
            dockAreaPane7.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane7.DockedBefore = new System.Guid("e4c93d62-ae07-457e-9c29-ff5ea7f41b70");
            dockAreaPane7.FloatingLocation = new System.Drawing.Point(2135, 230);
            dockAreaPane7.Maximized = true;
            dockAreaPane7.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane7.Size = new System.Drawing.Size(1046, 158);
            dockAreaPane8.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane8.DockedBefore = new System.Guid("6bab6a27-a569-4a86-ab2f-42cb7483a072");
            dockAreaPane8.FloatingLocation = new System.Drawing.Point(2490, 313);
            dockAreaPane8.Size = new System.Drawing.Size(1046, 136);
            dockAreaPane9.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane9.DockedBefore = new System.Guid("30ee51f6-cf46-4c25-b9bf-ed6e9f1e09c0");
            dockAreaPane9.FloatingLocation = new System.Drawing.Point(2501, 199);
            dockAreaPane9.Size = new System.Drawing.Size(312, 401);
            dockAreaPane10.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane10.DockedBefore = new System.Guid("4cb722fa-35c2-47db-98a6-9ecb92807d59");
            dockAreaPane10.FloatingLocation = new System.Drawing.Point(2744, 463);
            dockAreaPane10.Size = new System.Drawing.Size(1046, 158);
            dockAreaPane11.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane11.DockedBefore = new System.Guid("7ab7a075-0617-401a-ac59-8ad5f1767881");
            dockAreaPane11.FloatingLocation = new System.Drawing.Point(2472, 197);
            dockAreaPane11.Maximized = true;
            dockAreaPane11.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane11.Size = new System.Drawing.Size(128, 401);
            dockAreaPane12.DockedBefore = new System.Guid("5d619588-f381-4d54-bb82-344af34892b3");
            dockAreaPane12.FloatingLocation = new System.Drawing.Point(1979, 272);
            dockAreaPane12.Size = new System.Drawing.Size(1046, 158);
            dockAreaPane13.DockedBefore = new System.Guid("19ff5046-c428-4bbc-9adc-28852ec1760e");
            dockAreaPane13.FloatingLocation = new System.Drawing.Point(2205, 346);
            dockAreaPane13.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane14.DockedBefore = new System.Guid("85baebef-268b-421c-9b72-04926e97d6fb");
            dockAreaPane14.FloatingLocation = new System.Drawing.Point(1865, 198);
            dockAreaPane14.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane15.DockedBefore = new System.Guid("07412e7c-dac7-442d-9bb3-9f3be06c9dee");
            dockAreaPane15.FloatingLocation = new System.Drawing.Point(2358, 493);
            dockAreaPane15.Size = new System.Drawing.Size(675, 59);
            dockAreaPane15.UnfilledSize = new System.Drawing.Size(802, 226);
            dockAreaPane16.DockedBefore = new System.Guid("f3d0768f-e06e-4b2c-815f-a8f67ede774b");
            dockAreaPane16.FloatingLocation = new System.Drawing.Point(2265, 453);
            dockAreaPane16.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane16.UnfilledSize = new System.Drawing.Size(802, 226);
            dockAreaPane17.DockedBefore = new System.Guid("f8057b17-54f3-4195-a4fd-49706d5035be");
            dockAreaPane17.FloatingLocation = new System.Drawing.Point(2167, 587);
            dockAreaPane17.Size = new System.Drawing.Size(802, 158);
            dockAreaPane17.UnfilledSize = new System.Drawing.Size(802, 226);
            dockAreaPane18.FloatingLocation = new System.Drawing.Point(2375, 476);
            dockAreaPane18.Size = new System.Drawing.Size(601, 227);
            dockAreaPane18.UnfilledSize = new System.Drawing.Size(100, 100);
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
            dockAreaPane14,
            dockAreaPane15,
            dockAreaPane16,
            dockAreaPane17,
            dockAreaPane18});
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
            this._SectionFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 611);
            this._SectionFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _SectionFormUnpinnedTabAreaRight
            // 
            this._SectionFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._SectionFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1046, 0);
            this._SectionFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaRight.Name = "_SectionFormUnpinnedTabAreaRight";
            this._SectionFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 611);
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
            this._SectionFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1046, 0);
            this._SectionFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _SectionFormUnpinnedTabAreaBottom
            // 
            this._SectionFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._SectionFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 611);
            this._SectionFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaBottom.Name = "_SectionFormUnpinnedTabAreaBottom";
            this._SectionFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1046, 0);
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
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.panelForWorkOrderPlanning1);
            this.dockableWindow3.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow3.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(245, 611);
            this.dockableWindow3.TabIndex = 40;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.manhole2DControl);
            this.dockableWindow5.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow5.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            this.dockableWindow5.Size = new System.Drawing.Size(190, 589);
            this.dockableWindow5.TabIndex = 41;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.panelForManholeGraph3D);
            this.dockableWindow4.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow4.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(851, 136);
            this.dockableWindow4.TabIndex = 42;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.nodesControl);
            this.dockableWindow6.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow6.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.dockManager;
            this.dockableWindow6.Size = new System.Drawing.Size(601, 43);
            this.dockableWindow6.TabIndex = 43;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this.nodePartControl);
            this.dockableWindow7.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow7.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.dockManager;
            this.dockableWindow7.Size = new System.Drawing.Size(422, 131);
            this.dockableWindow7.TabIndex = 44;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.GridNODBLDG);
            this.dockableWindow1.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow1.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(190, 589);
            this.dockableWindow1.TabIndex = 45;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.scoringControl);
            this.dockableWindow2.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow2.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(422, 131);
            this.dockableWindow2.TabIndex = 46;
            // 
            // dockableWindow11
            // 
            this.dockableWindow11.Controls.Add(this.panelForVideo);
            this.dockableWindow11.Location = new System.Drawing.Point(427, 0);
            this.dockableWindow11.Name = "dockableWindow11";
            this.dockableWindow11.Owner = this.dockManager;
            this.dockableWindow11.Size = new System.Drawing.Size(174, 153);
            this.dockableWindow11.TabIndex = 47;
            // 
            // dockableWindow8
            // 
            this.dockableWindow8.Controls.Add(this.nodeEntryControl);
            this.dockableWindow8.Location = new System.Drawing.Point(0, 48);
            this.dockableWindow8.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow8.Name = "dockableWindow8";
            this.dockableWindow8.Owner = this.dockManager;
            this.dockableWindow8.Size = new System.Drawing.Size(601, 52);
            this.dockableWindow8.TabIndex = 49;
            // 
            // dockableWindow9
            // 
            this.dockableWindow9.Controls.Add(this.observationsControl);
            this.dockableWindow9.Location = new System.Drawing.Point(0, 105);
            this.dockableWindow9.Name = "dockableWindow9";
            this.dockableWindow9.Owner = this.dockManager;
            this.dockableWindow9.Size = new System.Drawing.Size(263, 86);
            this.dockableWindow9.TabIndex = 50;
            // 
            // dockableWindow13
            // 
            this.dockableWindow13.Controls.Add(this.panelForOSD);
            this.dockableWindow13.Location = new System.Drawing.Point(0, 196);
            this.dockableWindow13.Name = "dockableWindow13";
            this.dockableWindow13.Owner = this.dockManager;
            this.dockableWindow13.Size = new System.Drawing.Size(601, 95);
            this.dockableWindow13.TabIndex = 52;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow3);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(796, 0);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(250, 611);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // dockableWindow12
            // 
            this.dockableWindow12.Controls.Add(this.panelForWorkOrderPositions1);
            this.dockableWindow12.Location = new System.Drawing.Point(0, 296);
            this.dockableWindow12.Name = "dockableWindow12";
            this.dockableWindow12.Owner = this.dockManager;
            this.dockableWindow12.Size = new System.Drawing.Size(601, 157);
            this.dockableWindow12.TabIndex = 53;
            // 
            // windowDockingArea11
            // 
            this.windowDockingArea11.Controls.Add(this.dockableWindow5);
            this.windowDockingArea11.Controls.Add(this.dockableWindow4);
            this.windowDockingArea11.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea11.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea11.Name = "windowDockingArea11";
            this.windowDockingArea11.Owner = this.dockManager;
            this.windowDockingArea11.Size = new System.Drawing.Size(195, 611);
            this.windowDockingArea11.TabIndex = 0;
            // 
            // windowDockingArea13
            // 
            this.windowDockingArea13.Controls.Add(this.dockableWindow6);
            this.windowDockingArea13.Controls.Add(this.dockableWindow7);
            this.windowDockingArea13.Controls.Add(this.dockableWindow1);
            this.windowDockingArea13.Controls.Add(this.dockableWindow2);
            this.windowDockingArea13.Controls.Add(this.dockableWindow11);
            this.windowDockingArea13.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea13.Location = new System.Drawing.Point(195, 0);
            this.windowDockingArea13.Name = "windowDockingArea13";
            this.windowDockingArea13.Owner = this.dockManager;
            this.windowDockingArea13.Size = new System.Drawing.Size(601, 158);
            this.windowDockingArea13.TabIndex = 0;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow8);
            this.windowDockingArea1.Controls.Add(this.dockableWindow9);
            this.windowDockingArea1.Controls.Add(this.dockableWindow13);
            this.windowDockingArea1.Controls.Add(this.dockableWindow12);
            this.windowDockingArea1.Controls.Add(this.dockableWindow14);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(195, 158);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(601, 453);
            this.windowDockingArea1.TabIndex = 39;
            // 
            // windowDockingArea18
            // 
            this.windowDockingArea18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea18.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea18.Name = "windowDockingArea18";
            this.windowDockingArea18.Owner = this.dockManager;
            this.windowDockingArea18.Size = new System.Drawing.Size(1046, 136);
            this.windowDockingArea18.TabIndex = 0;
            // 
            // windowDockingArea14
            // 
            this.windowDockingArea14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea14.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea14.Name = "windowDockingArea14";
            this.windowDockingArea14.Owner = this.dockManager;
            this.windowDockingArea14.Size = new System.Drawing.Size(190, 611);
            this.windowDockingArea14.TabIndex = 0;
            // 
            // windowDockingArea19
            // 
            this.windowDockingArea19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea19.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea19.Name = "windowDockingArea19";
            this.windowDockingArea19.Owner = this.dockManager;
            this.windowDockingArea19.Size = new System.Drawing.Size(1046, 158);
            this.windowDockingArea19.TabIndex = 0;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(195, 0);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.dockManager;
            this.windowDockingArea7.Size = new System.Drawing.Size(1046, 136);
            this.windowDockingArea7.TabIndex = 40;
            // 
            // windowDockingArea17
            // 
            this.windowDockingArea17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea17.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea17.Name = "windowDockingArea17";
            this.windowDockingArea17.Owner = this.dockManager;
            this.windowDockingArea17.Size = new System.Drawing.Size(312, 401);
            this.windowDockingArea17.TabIndex = 0;
            // 
            // windowDockingArea15
            // 
            this.windowDockingArea15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea15.Location = new System.Drawing.Point(796, 0);
            this.windowDockingArea15.Name = "windowDockingArea15";
            this.windowDockingArea15.Owner = this.dockManager;
            this.windowDockingArea15.Size = new System.Drawing.Size(1046, 158);
            this.windowDockingArea15.TabIndex = 41;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(128, 401);
            this.windowDockingArea3.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(1046, 158);
            this.windowDockingArea5.TabIndex = 0;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea9.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.dockManager;
            this.windowDockingArea9.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea9.TabIndex = 0;
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea6.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.dockManager;
            this.windowDockingArea6.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea6.TabIndex = 0;
            // 
            // windowDockingArea8
            // 
            this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea8.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.dockManager;
            this.windowDockingArea8.Size = new System.Drawing.Size(675, 59);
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
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(802, 158);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // panelForDocuments1
            // 
            this.panelForDocuments1.Location = new System.Drawing.Point(0, 19);
            this.panelForDocuments1.Name = "panelForDocuments1";
            this.panelForDocuments1.Padding = new System.Windows.Forms.Padding(2);
            this.panelForDocuments1.Size = new System.Drawing.Size(333, 67);
            this.panelForDocuments1.TabIndex = 40;
            // 
            // dockableWindow14
            // 
            this.dockableWindow14.Controls.Add(this.panelForDocuments1);
            this.dockableWindow14.Location = new System.Drawing.Point(268, 105);
            this.dockableWindow14.Name = "dockableWindow14";
            this.dockableWindow14.Owner = this.dockManager;
            this.dockableWindow14.Size = new System.Drawing.Size(333, 86);
            this.dockableWindow14.TabIndex = 51;
            // 
            // windowDockingArea16
            // 
            this.windowDockingArea16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea16.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea16.Name = "windowDockingArea16";
            this.windowDockingArea16.Owner = this.dockManager;
            this.windowDockingArea16.Size = new System.Drawing.Size(601, 227);
            this.windowDockingArea16.TabIndex = 0;
            // 
            // NodeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1046, 611);
            this.ControlBox = false;
            this.Controls.Add(this._SectionFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea13);
            this.Controls.Add(this.windowDockingArea11);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaTop);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaRight);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NodeForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelForVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.contextMenuGraph.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.dockableWindow7.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow11.ResumeLayout(false);
            this.dockableWindow8.ResumeLayout(false);
            this.dockableWindow9.ResumeLayout(false);
            this.dockableWindow13.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow12.ResumeLayout(false);
            this.windowDockingArea11.ResumeLayout(false);
            this.windowDockingArea13.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow14.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
