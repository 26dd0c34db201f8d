/*
 * Shows a project received over a VxConnector as a 3D scene in an Eyeshot viewport, with a profile
 * plot below it, and drives the menus, the context menu, plan and background images, shape and
 * path editing, export, pictures and printing. The constructor builds everything in a fixed order:
 * settings are loaded, layers and themes are prepared, the connector and handlers are created,
 * command-line arguments and the license decide viewer mode, and then saved settings are applied
 * before data is requested. Selection flows both ways: picks in the viewport are sent to VX, and
 * VX selections are mirrored into the viewport. Most events end in GUI_Update plus a viewport
 * Invalidate, so menu enabling always follows the current plan, picture, transform and viewer-mode
 * state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using TORLATIX.App.AlnoLor.VX.Features.EntityTransformation;
using TORLATIX.App.AlnoLor.VX.Features.PathManipulation;
using TORLATIX.App.AlnoLor.VX.Features.Plan;
using TORLATIX.App.AlnoLor.VX.Features.PlaceNode;
using TORLATIX.App.AlnoLor.VX.Features.Printing;
using TORLATIX.App.AlnoLor.VX.Features.Scene;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.App.AlnoLor.VX.Properties;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS.UI;
using TORLATIX.ValvaRia.Template;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using ScottPlot.WinForms;
using Label = devDept.Eyeshot.Labels.Label;
using Section = TORLATIX.ValvaRia.SDK.GIS.Model.Section;
using ToolBar = devDept.Eyeshot.ToolBar;
using ToolBarButton = devDept.Eyeshot.ToolBarButton;
using Translation = TORLATIX.Core.Translation;
using ProgressBox = TORLATIX.Core.frmProgressBox;

namespace TORLATIX.App.AlnoLor.VX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Key scope passed to every Translation.Txt call in this class, so each text is looked up
        /// under this class name with the given key and falls back to the English default.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.MainForm";

        /// <summary>
        /// Entry of the render style combo box that pairs an Eyeshot display type with its
        /// translated caption.
        /// </summary>
        private class RenderModeItem
        {
            public displayType Mode;

            public string Text;

            /// <summary>
            /// The combo box shows an item's ToString, so the translated caption is what appears in
            /// the list.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Set once in the constructor. The command-line handling, the layers, the shape
        /// manipulator, the path editor and the feature calls all go through this connector.
        /// </summary>
        public VxConnector VxConnector { get; }

        /// <summary>
        /// The viewport that is used for the 3d-view. Used to access the viewport, e.g. to export a 3d picture.
        /// </summary>
        public Model ViewportLayout => viewportLayout;

        /// <summary>
        /// The handler for the pla data
        /// </summary>
        internal PlanHandler PlanHandler { get; }

        /// <summary>
        /// The handler for the pixel map layers
        /// </summary>
        internal MapPixelLayerHandler MapPictureHandler { get; }

        internal PlaceNode PlaceNodeHandler { get; }

        internal ShapeManipulator ShapeManipulator { get; }

        internal ToolBar ToolBar => toolBar;

        /// <summary>
        /// Read from the "/showCurrent:" command-line argument; it stays false if the argument is
        /// missing or cannot be parsed.
        /// </summary>
        public bool ShowOnlyCurrentObjects => _showOnlyCurrentObjects;

        /// <summary>
        /// The GIS object that is selected now, whether it was picked in the viewport or selected
        /// by VX.
        /// </summary>
        public IGisObject EntitySelected
        {
            get => m_entitySelected;
            // Each assignment also refreshes the selection in the info dialog when one is open, so
            // the dialog follows both selection paths.
            set
            {
                m_entitySelected = value;
                _infoDialog?.ShowSelectedOnGrid();
            }
        }
        #region NonMeaningfulFields

        private readonly Logger _logger = Logger.Get<MainForm>(VXComponent.AlnoLor);
        /// <summary>
        /// Captures the designer's viewport look in the constructor and gets its background rebuilt
        /// from the settings colors in ApplySettings.
        /// </summary>
        private readonly EyeShotThemeSetting m_themeLight = new EyeShotThemeSetting();
        /// <summary>
        /// Built entirely in code in the constructor; it is applied whenever the dark background
        /// menu item is checked.
        /// </summary>
        private readonly EyeShotThemeSetting m_themeDark = new EyeShotThemeSetting();
        private readonly EditObservationCursor m_editObservationCursor;
        private IGisObject m_entitySelected;
        /// <summary>
        /// Set instead of EntitySelected when the picked entity lies on the imported node layer; it
        /// opens the reduced context menu that offers only the coordinate reset.
        /// </summary>
        private IGisObject m_originalNodeEntitySelected;
        private ProgressBox _initPhaseDialog;

        #region ContextMenu

        /// <summary>
        /// One strip serves as both the form's right-click menu and the View menu drop-down, and
        /// its items are rebuilt on each opening.
        /// </summary>
        private readonly ContextMenuStrip m_contextMenu;
        private readonly ToolStripMenuItem m_contextMenuTransform = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuTransformConnected = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuRotateUpStream = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuRotateDownStream = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuPathEdit = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuLocate = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuReset = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuShowNormals = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuWireFrame = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuViewRotationPoint = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuResetCoordinates = new ToolStripMenuItem();

        #endregion ContextMenu

        private Settings3D m_settings = new Settings3D();
        private DebugMonitor m_debugMonitor;
        private PictureSize m_pictureSize;
        private readonly PathEdit _pathEdit;

        /// <summary>
        /// Relative at first; RestoreScreenSettings joins it with the common documents folder and
        /// stores the full path back, which SaveScreenSettings then uses on closing.
        /// </summary>
        private string m_screenSettingsPath = @"TORLATIX\AlnoLor\ScreenSettings.xml";
        /// <summary>
        /// True until CheckLicense proves an AlnoLor license, so editing stays off unless the
        /// license check succeeds.
        /// </summary>
        private bool _viewerMode = true;
        private readonly LayersVisibility _layersVisibility = new LayersVisibility();
        /// <summary>
        /// Set only by CheckLicense; it adds the place-node item to the context menu.
        /// </summary>
        private bool _isExpertEdition;
        private string _viewerModeTitleText;
        /// <summary>
        /// The question and title are translated texts for the confirm box. The previous WKT keeps
        /// the node shape from before a coordinate reset, so it can be sent back if the user
        /// rejects the result.
        /// </summary>
        private string _resetCoordinatesRevertQuestion, _resetCoordinatesRevertTitle, _resetCoordinatesPreviousShapeWkt;
        private readonly VxLayers _vxLayers;
        private readonly LayersVisibilityHandler _visibilityHanlder;
        private InfoDialog _infoDialog;
        private InclinationUpdater inclinationUpdater;
        private bool _showOnlyCurrentObjects;

        #endregion NonMeaningfulFields

        /// <summary>
        /// The order of steps matters: the settings must be loaded before anything reads them, the
        /// layers must exist before ApplySettings colors them by name, and every handler that a
        /// menu click reaches must exist before ApplySettings(true) simulates those clicks.
        /// </summary>
        public MainForm()
        {
            // Creates the designer controls, including the viewport with its single viewport, grid
            // and five navigation buttons that are reused further down.
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            viewportLayout.Unlock("<EYESHOT_LICENSE_KEY>");
            // Gives the default material an almost invisible black specular highlight.
            viewportLayout.DefaultMaterial.Specular = Color.FromArgb(10, Color.Black);
            viewportLayout.DisplayMode = displayType.Rendered;
            // In the Windows Forms designer the constructor stops here, so no settings files,
            // connector or license check are touched at design time.
            if (DesignMode)
            {
                return;
            }

            // The progress dialog is built here but is only shown when the connector raises
            // InitPhaseStarted.
            InitializInitPhaseDialog();
            // Must run before the viewer mode check below, because that check appends the
            // translated viewer mode suffix to the title.
            InitializeTranslation();
            // Replaces the field's default settings with the saved ones; every later step, up to
            // FillRenderModes and ApplySettings, reads from this instance.
            m_settings = SettingsHelper.LoadSettings<Settings3D>(VxPathResolver.Get3DSettingsPath());
            // Render code reads the draw settings through the RenderSettings singleton, so it is
            // pointed at the loaded settings right away.
            RenderSettings.Instance.DrawSettings = m_settings;
            viewportLayout.ActiveViewport.OriginSymbol.Visible = false;

            viewportLayout.UseShaders = false;
            viewportLayout.DisplayMode = displayType.Rendered;
            viewportLayout.InitEx();

            SetMaterials();
            PrepareLayers();
            // Selecting the saved mode in the combo box fires its SelectedIndexChanged handler, so
            // the display mode chosen in the settings overrides the Rendered mode set just above.
            FillRenderModes();
            // Adds an info button to the viewport toolbar that opens or brings forward the info
            // dialog.
            ToolBarButton showInfoBttn = new ToolBarButton(Resources.icon_21_info, "ShowDataButton", "Show Data",
                ToolBarButton.styleType.PushButton, true);
            showInfoBttn.Click += EyeshotToolBarButtonInfoToolClick;
            // Rebuilds the toolbar from the five buttons the designer created, in the order zoom
            // window, zoom, pan, rotate and zoom fit, and then adds a separator and the info
            // button. The indexes depend on that designer list.
            viewportLayout.ActiveViewport.ToolBar.Buttons = new ToolBarButtonList(viewportLayout.ActiveViewport.ToolBar)
            {
                viewportLayout.ActiveViewport.ToolBar.Buttons[0],
                viewportLayout.ActiveViewport.ToolBar.Buttons[1],
                viewportLayout.ActiveViewport.ToolBar.Buttons[2],
                viewportLayout.ActiveViewport.ToolBar.Buttons[3],
                viewportLayout.ActiveViewport.ToolBar.Buttons[4],
                new ToolBarButton(null, "Separator", "", ToolBarButton.styleType.Separator, true),
                showInfoBttn
            };

            #region ThemeSettings

            // The light theme keeps references to the viewport's current button style, background,
            // grid and view cube, so applying it later restores the designer look.
            m_themeLight.ButtonStyle = viewportLayout.ButtonStyle;
            m_themeLight.Background = viewportLayout.ActiveViewport.Background;
            m_themeLight.Grid = viewportLayout.ActiveViewport.Grid;
            m_themeLight.ViewCubeIcon = viewportLayout.ActiveViewport.ViewCubeIcon;

            m_themeDark.ButtonStyle = new ButtonSettings(32, 0, 4, System.Drawing.Color.OrangeRed);

            m_themeDark.Background =
                new BackgroundSettings(backgroundStyleType.LinearGradient,
                    Color.FromArgb(67, 71, 82),
                    Color.White,
                    Color.FromArgb(34, 35, 41),
                    0.75);

            m_themeDark.Grid = new Grid(new Point2D(-180, -180), new Point2D(180, 180),
                10,
                new Plane(new Point3D(0, 0, 0), new Vector3D(0, 0, 1)),
                Color.FromArgb(127, 128, 128, 128), Color.FromArgb(127, 255, 255, 255),
                Color.FromArgb(127, 255, 255, 255),
                false, true, false, false, 10, 100, 5, Color.FromArgb(127, 180, 180, 180));

            var gray = Color.FromArgb(211, 211, 211);
            m_themeDark.ViewCubeIcon = new ViewCubeIcon(coordinateSystemPositionType.TopRight, true,
                Color.FromArgb(255, 69, 0),
                true, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", gray, gray, gray, gray, gray, gray,
                'S', 'N', 'W', 'E', true,
                Color.FromArgb(33, 33, 33), Color.FromArgb(224, 224, 224), 120, true, true);
            // To avoid broken compasses in demo mode.
            m_themeDark.ViewCubeIcon.FitAfterViewChange = false;
            viewportLayout.ActiveViewport.ViewCubeIcon.FitAfterViewChange = false;
            m_themeDark.SwapLabelColors(); // background label color was created before background color

            // The grid axes are colored per theme, cornflower blue on the light background and
            // gold on the dark one.
            m_themeLight.Grid.ColorAxisX = Color.CornflowerBlue;
            m_themeLight.Grid.ColorAxisY = Color.CornflowerBlue;
            m_themeDark.Grid.ColorAxisX = Color.Gold;
            m_themeDark.Grid.ColorAxisY = Color.Gold;

            #endregion ThemeSettings
            // Built after the viewport is fully set up, because it is given the viewport itself.
            m_editObservationCursor = new EditObservationCursor(viewportLayout);

            #region ContextMenu

            m_contextMenu = new ContextMenuStrip();
            // The menu content is not fixed here; OnContextMenuOpening fills it anew each time it
            // opens.
            m_contextMenu.Opening += OnContextMenuOpening;

            #region ContextContextMenu

            m_contextMenuTransform.Click += ContextMenuTransform_Click;
            m_contextMenuTransform.Image = Resources.transform;

            m_contextMenuTransformConnected.Click += ContextMenuTransformConnected_Click;
            m_contextMenuTransformConnected.Image = Resources.transform;

            m_contextMenuRotateUpStream.Click += ContextMenuRotateUpStream_Click;

            m_contextMenuRotateDownStream.Click += ContextMenuRotateDownStream_Click;

            m_contextMenuPathEdit.Click += ContextMenuPathEdit_Click;

            m_contextMenuLocate.Click += ContextMenuLocate_Click;
            // Locate starts checked, so selections that come from VX zoom the view until the user
            // turns it off.
            m_contextMenuLocate.CheckOnClick = true;
            m_contextMenuLocate.Checked = true;

            m_contextMenuReset.Click += ContextMenuReset_Click;

            m_contextMenuShowNormals.Text = "Show Normals";
            m_contextMenuShowNormals.Click += ContextMenuShowNormals_Click;
            m_contextMenuShowNormals.CheckOnClick = true;
            m_contextMenuShowNormals.Checked = false;

            m_contextMenuWireFrame.Text = "WireFrame";
            m_contextMenuWireFrame.Click += ContextMenuWireFrame_Click;
            m_contextMenuWireFrame.CheckOnClick = true;
            m_contextMenuWireFrame.Checked = false;

            m_contextMenuViewRotationPoint.Text = "View Rotation Point";
            m_contextMenuViewRotationPoint.Click += ContextMenuViewRotationPoint_Click;
            m_contextMenuViewRotationPoint.CheckOnClick = true;
            m_contextMenuViewRotationPoint.Checked = false;

            m_contextMenuResetCoordinates.Click += ContextMenuResetCoordinates_Click;

            #endregion

            // Assigning the same strip as the View drop-down and as the form's context menu means
            // both show the contents that OnContextMenuOpening builds.
            viewMenu.DropDown = m_contextMenu;
            ContextMenuStrip = m_contextMenu;

            #endregion

            // The path editing toolbar stays hidden until a path edit starts.
            toolStripPathEdit.Visible = false;

            // PictureSize_Click reads these tags back, so each size item needs its enum value set
            // here.
            pictureSizeScreen.Tag = PictureSize.Screen;
            pictureSizeScreenX2.Tag = PictureSize.ScreenX2;
            pictureSizeScreen512.Tag = PictureSize.Screen512;
            pictureSizeScreen1024.Tag = PictureSize.Screen1024;
            pictureSizeScreen.Checked = true;
            m_pictureSize = PictureSize.Screen;

            // The GUID suffix gives each running instance its own connector name.
            VxConnector = new UIVxConnector("ValvaRia 3D" + Guid.NewGuid().ToString(),
                ConnectedApplicationType.AlnoLor);
            VxConnector.BeforeArrangeTopology += VxConnectorBeforeArrangeTopology;
            // Automatic node placement follows the saved setting, and before it runs
            // VxConnectorBeforeArrangeTopology may ask the user to confirm.
            VxConnector.ArrangeTopology = m_settings.AutoPlaceNodes;
            // A lost connection closes the form, and closing saves the screen settings.
            VxConnector.ConnectionLost += VxConnectorConnectionLost;
            VxConnector.GeneratorOptions.FixReversedPipeShape = m_settings.FixReversedPipeShapes;
            TemplateCatalogProvider.TemplateDirectory = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common",
                "Templates");
            // Must run after the connector exists, because a "/port:" argument changes its
            // connection data, and before the viewer mode check, because the license check happens
            // inside.
            HandleCommandLineArgs();
            if (_viewerMode)
            {
                // The connector and the title both show viewer mode; further down the plan handler
                // also loses the right to save plans.
                VxConnector.IsViewerMode = true;
                Text += _viewerModeTitleText;
            }

            #region Mouse handling

            // The plan handler, the background picture handler and the shape manipulator all
            // report changes through OnRenderDataChanged, which refreshes the menus and repaints.
            PlanHandler = new PlanHandler(viewportLayout);
            MapPictureHandler = new MapPixelLayerHandler(ViewportLayout);
            MapPictureHandler.RenderDataChanged += OnRenderDataChanged;
            PlanHandler.CanSavePlan = !_viewerMode;
            PlanHandler.RenderDataChanged += OnRenderDataChanged;

            ShapeManipulator = new ShapeManipulator(viewportLayout, dialogTransform, VxConnector);
            ShapeManipulator.RenderDataChanged += OnRenderDataChanged;

            #region PlaceNode

            // The place node handler gets the whole form, since it uses the form's public and
            // internal members.
            PlaceNodeHandler = new PlaceNode(this);

            #endregion PlaceNode

            #endregion

            #region Path editor

            // The path editor owns the path toolbar and the value and forward/backward panels from
            // the designer. It reports when it finishes through PathEditCompleted.
            _pathEdit = new PathEdit(viewportLayout, toolStripPathEdit, valueControl, forwardBackwardControl,
                VxConnector);
            _pathEdit.PathEditCompleted += PathEditCompleted;

            #endregion

            _vxLayers = new VxLayers(viewportLayout, VxConnector, PlanHandler, this);
            // The timeout comes from the settings in milliseconds; for example, 30000 gives a
            // 30-second wait.
            _vxLayers.ConnectionInitializationTimeout = TimeSpan.FromMilliseconds(m_settings.ConnectionInitializationTimeoutMilliseconds);
            // The visibility handler calls back HandleLayerVisibilityChange, so the imported node
            // menu check follows changes made elsewhere.
            _visibilityHanlder = new LayersVisibilityHandler(_layersVisibility, viewportLayout, _vxLayers, HandleLayerVisibilityChange);
            _vxLayers.ProjectChanged += OnProjectChanged;
            _vxLayers.SelectedChanged += OnVxSelectionChanged;
            // Raised before new data arrives from VX, so any running path edit or transform can be
            // cancelled first.
            _vxLayers.BeforeDataUpdate += OnBeforeDataUpdate;
            VxConnector.InitPhaseStarted += OnInitPhaseStarted;
            VxConnector.InitPhaseCompleted += OnInitPhaseCompleted;

            // Runs with view menu settings on, which simulates clicks on the grid, imported node
            // and dark background items, so their handlers run once with the saved values before
            // any data is drawn.
            ApplySettings(true);
            // Data is requested only after the layers, colors and visibility are ready, so the
            // first drawing already uses them.
            _vxLayers.RequestDataFromVX();
            RenderSettings.Instance.LayersVisibility = _layersVisibility;


            // Created last, after the first selection state exists; it feeds the selected object
            // into the profile plot.
            inclinationUpdater = new InclinationUpdater(VxConnector, _inclinationPlot);
            inclinationUpdater.SelectedObject = EntitySelected;
            // Sets the first enabled states of the menus from the plan, picture, transform and
            // viewer-mode state.
            GUI_Update();
        }

        /// <summary>
        /// Of all the layers, only the imported node layer has a menu item to keep in sync, so
        /// other layer names are ignored.
        /// </summary>
        private void HandleLayerVisibilityChange(string layerName)
        {
            if (layerName == VxLayerName.ImportedNode)
            {
                showImportedNodesLayer.Checked = _layersVisibility.ImportedNode;
            }
        }

        private void VxConnectorConnectionLost(object sender, EventArgs e)
        {
            _logger.Info("Connection with VX lost. Closing app");
            Close();
        }

        /// <summary>
        /// The dialog has no cancel button and runs a marquee, because receiving data reports no
        /// progress. It is centered on the form when shown.
        /// </summary>
        private void InitializInitPhaseDialog()
        {
            _initPhaseDialog = new ProgressBox
            {
                Owner = this,
                ShowTime = false,
                ShowCancelButton = false,                
                ShowInTaskbar = true,
                Width = 500,
                Height = 300,
                MaximizeBox = false,
                Message = Translation.Txt(CLASS_NAME, "InitPhaseMsg",
                    "Receiving data from ValvaRia VX.\nThis may take a while for large projects.", new object[]{}),
                Caption = Translation.Txt(CLASS_NAME, "InitPhaseTitle", "Receiving data from ValvaRia VX", new object[]{}),
                Progesss = 0,
                StartPosition = FormStartPosition.CenterParent
            };

            _initPhaseDialog.EnableMarquee();
        }

        /// <summary>
        /// The user is asked only when the project has a coordinate system string longer than 11
        /// characters. Answering No sets Cancel, so the connector skips the automatic placement;
        /// with no coordinate system, or a short one, placement goes ahead without asking.
        /// </summary>
        private void VxConnectorBeforeArrangeTopology(object sender, BeforeArrangeTopologyEventArgs e)
        {
            // if any start or end node has coordinates {0,0,0} ask user to confirm that before operation
            if (VxConnector.Project.CoordinateSystem != null && VxConnector.Project.CoordinateSystem.Length > 11)
            {
                var title = Translation.Txt(CLASS_NAME, "TitleBeforeArangeTopologyStart",
                    "Automatically placing nodes and sections", new object[]{});
                var message = Translation.Txt(CLASS_NAME, "MessageBeforeArangeTopologyStart",
                    "Nodes and sections without coordinates will be automatically positioned. Do you want to proceed?", new object[]{});
                var result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Screen settings are restored at Load rather than in the constructor, once the form's
        /// handle and layout exist.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            RestoreScreenSettings();
        }

        /// <summary>
        /// Scans every argument, so when one appears twice the last one wins. For example,
        /// "/port:5000" connects to port 5000 on the local loopback address, and an argument whose
        /// port does not parse is ignored. The license check runs at the end with the last key
        /// found, or with an empty key.
        /// </summary>
        private void HandleCommandLineArgs()
        {
            var vxKeyId = "";
            var args = System.Environment.GetCommandLineArgs();
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("/key:"))
                {
                    // Splits only at the first colon, so a key such as "/key:a:b" keeps "a:b".
                    vxKeyId = args[i].Split(new [] {':'}, 2 )[1];
                }

                // Splits at every colon and uses the second piece only.
                if (args[i].StartsWith("/port:") && int.TryParse(args[i].Split(':')[1], out var port))
                {
                    VxConnector.SetConnectionData(new IPAddress(new byte[] { 127, 0, 0, 1 }), port);
                }

                if (args[i].StartsWith("/showCurrent:"))
                {
                    // TryParse writes false when the value is not "true" or "false", so a
                    // malformed value turns the option off.
                    bool.TryParse(args[i].Split(':')[1], out _showOnlyCurrentObjects);
                }

                // Only the exact argument "/dm" opens the debug monitor window.
                if (args[i].Equals("/dm"))
                {
                    m_debugMonitor = new DebugMonitor();
                    m_debugMonitor.Show();
                }
            }
            CheckLicense(vxKeyId);
        }

        /// <summary>
        /// Starts in viewer mode, which _viewerMode defaults to, and leaves it only when a license
        /// file is used, the AlnoLor module has free licenses and a login gives a session above
        /// zero. The session is logged out at once, so no license is kept while the app runs.
        /// Expert editing is checked only after AlnoLor is found available.
        /// </summary>
        private void CheckLicense(string vxKeyId)
        {
            // The documents root must be set on the Net class before the instance is created.
            Net.Net.DocumentsRootPath = VXRootPathsProvider.DocumentsRootPath;
            var net = new Net.Net(vxKeyId, true,
                Application.ProductName + " - " + Application.ProductVersion);

            // Other key modes leave viewer mode on and expert editing off.
            if (net.KeyMode == LicMode.LicenseFile)
            {
                if (net.CheckModule(Modules.AlnoLor).Value == LicResult.LicensesAvailable)
                {
                    var session = net.LoginModule(Modules.AlnoLor);
                    if (session > 0)
                    {
                        _viewerMode = false;
                    }

                    net.LogoutSession(session);

                    if (net.CheckModule(Modules.ExpertEditing).Value == LicResult.LicensesAvailable)
                    {
                        _isExpertEdition = true;
                    }
                }

                net.Dispose();
            }
        }

        /// <summary>
        /// After a path edit ends, the forward/backward tool is disabled again and the Modify
        /// button is shown.
        /// </summary>
        private void PathEditCompleted(object sender, EventArgs e)
        {
            btnPathForwardBackward.Enabled = false;
            modifyButton.Visible = true;
            GUI_Update();
            viewportLayout.Invalidate();
        }

        /// <summary>
        /// Registers every VX layer with its default color; ApplySettings later looks several of
        /// these layers up by name, so this must run first. The third argument is given only for
        /// some layers.
        /// </summary>
        private void PrepareLayers()
        {
            viewportLayout.LayersEx.Add(VxLayerName.Section, Color.LimeGreen);
            viewportLayout.LayersEx.Add(VxLayerName.Section2dLabels, Color.Blue);
            viewportLayout.LayersEx.Add(VxLayerName.Node, Color.Tomato,"node");
            viewportLayout.LayersEx.Add(VxLayerName.ImportedNode, Color.OrangeRed, "importedNode");
            viewportLayout.LayersEx.Add(VxLayerName.Node2dLabels, Color.Blue);
            viewportLayout.LayersEx.Add(VxLayerName.ObservationCode, Color.BlueViolet);
            viewportLayout.LayersEx.Add(VxLayerName.NodeObservationCode, Color.BlueViolet);
            viewportLayout.LayersEx.Add(VxLayerName.FlowArrows, Color.Blue, "flowarrow");
            viewportLayout.LayersEx.Add(VxLayerName.GroundLines, Color.Black);
            viewportLayout.LayersEx.Add(VxLayerName.DropLines, Color.LightGray);
            viewportLayout.LayersEx.Add(VxLayerName.ValvaRiaPosition, Color.Tomato, "camera");
            viewportLayout.LayersEx.Add(VxLayerName.Point, Color.Black);
            viewportLayout.LayersEx.Add(VxLayerName.PathEdit, Color.Blue);
            viewportLayout.LayersEx.Add(VxLayerName.SectionInspection, Color.Green);
            viewportLayout.LayersEx.Add(VxLayerName.SectionMeasurement, Color.Black);
            viewportLayout.LayersEx.Add(VxLayerName.MapPixelLayers, Color.Black);
        }

        /// <summary>
        /// Shared by the plan handler, the background picture handler and the shape manipulator.
        /// </summary>
        private void OnRenderDataChanged(object sender, EventArgs e)
        {
            GUI_Update();
            viewportLayout.Invalidate();
        }

        private void RestoreScreenSettings()
        {
            // The stored relative path is joined with the common documents folder of the machine.
            var localFolder =
                new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments));
            m_screenSettingsPath = Path.Combine(localFolder.FullName, m_screenSettingsPath);
            clsScreenSettingsHelper.RestoreScreenSettings(this, m_screenSettingsPath,
                clsScreenSettingsHelper.ScreenRestoreOptions.All);
        }

        private void SaveScreenSettings()
        {
            clsScreenSettingsHelper.SaveScreenSettings(this, m_screenSettingsPath);
        }

        /// <summary>
        /// The menu is rebuilt on every opening from the current state. While a path edit is
        /// running it does not open.
        /// </summary>
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            // Stays true unless a selected entity gets an edit menu; it decides whether the view
            // items are shown.
            var isStandardContextMenu = true;

            m_contextMenu.Items.Clear();
            m_contextMenu.ShowImageMargin = true;

            // The items were cleared just above, so a cancelled opening leaves the strip empty
            // until the next opening.
            if (_pathEdit.IsActive)
            {
                e.Cancel = true;
                return;
            }

            // The edit entries are added only when the menu reports a source control; otherwise
            // only the view items and the following common entries appear.
            if (m_contextMenu.SourceControl != null)
            {
                // Edit entries need edit mode and a selection. Any entity gets Transform; a
                // section also gets Path Edit and Reset, and a section of section type also gets
                // the two rotate items. A node gets Transform Connected.
                if (!_viewerMode && EntitySelected != null)
                {
                    m_contextMenu.Items.Add(m_contextMenuTransform);
                    if (EntitySelected is Section eSection)
                    {
                        m_contextMenu.Items.Add(m_contextMenuPathEdit);
                        m_contextMenu.Items.Add("-");
                        m_contextMenu.Items.Add(m_contextMenuReset);
                        if (eSection.IsSectionType)
                        {
                            m_contextMenu.Items.Add("-");
                            m_contextMenu.Items.Add(m_contextMenuRotateUpStream);
                            m_contextMenu.Items.Add(m_contextMenuRotateDownStream);
                        }
                    }

                    if (EntitySelected is Node)
                    {
                        m_contextMenu.Items.Add("-");
                        m_contextMenu.Items.Add(m_contextMenuTransformConnected);
                    }
                    isStandardContextMenu = false;
                }

                // A selected imported node replaces the whole menu with the single coordinate
                // reset item and returns early, so neither the view items nor Locate are added.
                if (!_viewerMode && m_originalNodeEntitySelected != null)
                {
                    m_contextMenu.ShowImageMargin = false;
                    m_contextMenu.Items.Add(m_contextMenuResetCoordinates);
                    e.Cancel = false;
                    return;
                }
                
            }

            if (isStandardContextMenu)
            {
                // Adding these designer items moves them into this strip, which is also the View
                // drop-down, so the View menu shows the same items.
                m_contextMenu.Items.Add(showGridMenuItem);
                m_contextMenu.Items.Add(darkBackgroundMenuItem);
                m_contextMenu.Items.Add(orthographicCameraMenuItem);
                m_contextMenu.Items.Add(showImportedNodesLayer);
                m_contextMenu.Items.Add(toolStripSeparator4);
                m_contextMenu.Items.Add(visibleLayersMenuItem);
                m_contextMenu.Items.Add(renderModeMenuItem);
                m_contextMenu.Items.Add(toolStripSeparator6);
                m_contextMenu.Items.Add(gridStepMenuItem);
                m_contextMenu.Items.Add(toolStripSeparator14);
                m_contextMenu.Items.Add(show2DProfileMenuItem);
            }

            m_contextMenu.Items.Add("-");
            m_contextMenu.Items.Add(m_contextMenuLocate);
            // Place Node appears only with the expert editing license.
            if (_isExpertEdition)
            {
                m_contextMenu.Items.Add(placeNode);
            }

            // Move to connection is offered only in edit mode for a section of lateral type.
            if (!_viewerMode && EntitySelected is Section sectionSelected)
            {
                if (sectionSelected.IsLateralType)
                {
                    m_contextMenu.Items.Add(translateLatToObs);
                }
            }

            e.Cancel = false;
        }

        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each text is fetched by key with the English text as fallback. The translated viewer
        /// mode suffix and the reset confirm texts are stored for later use.
        /// </summary>
        private void InitializeTranslation()
        {
            fileMenu.Text = Translation.Txt(CLASS_NAME, "MenuFile", "File", new object[]{});
            reloadProjectMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuReloadProject", "Reload Project", new object[]{});
            exportDXFMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuFileExportDXF", "Export DXF", new object[]{});
            printMenuItem1.Text = Translation.Txt(CLASS_NAME, "MenuFilePrint", "Print", new object[]{});
            settingsMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuFileSettings", "Settings ...", new object[]{});
            planMenu.Text = Translation.Txt(CLASS_NAME, "MenuPlan", "Plan", new object[]{});
            loadPlanMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuPlanLoad", "Load Plan", new object[]{});
            removePlanMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuPlanRemove", "Remove Plan", new object[]{});
            loadBackgroundMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuLoadBackground", "Load Background", new object[]{});
            removeBackgroundMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuRemoveBackground", "Remove Background", new object[]{});
            transformPlanMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuPlanTransform", "Transform Plan", new object[]{});
            planEditApplyTransformMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuPlanTransformApply", "Apply Transform", new object[]{});
            planEditCancelTransformMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuPlanTransformCancel", "Cancel Transform", new object[]{});
            viewMenu.Text = Translation.Txt(CLASS_NAME, "MenuView", "View", new object[]{});
            showGridMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuViewShowGrid", "Show Grid", new object[]{});
            darkBackgroundMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuViewDarkBackground", "Dark Background", new object[]{});
            orthographicCameraMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuViewOrthographicCamera", "Orthographic camera", new object[]{});
            visibleLayersMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuViewVisibleLayers", "Visible Layers", new object[]{});
            renderModeMenuItem.Text = Translation.Txt(CLASS_NAME, "renderModeMenuItem", "Render style", new object[]{});
            gridStepMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuViewGridStep", "Grid Step ...", new object[]{});
            show2DProfileMenuItem.Text = Translation.Txt(CLASS_NAME, "MenuViewShow2DProfile", "Show 2D Profile", new object[]{});
            placeNode.Text = Translation.Txt(CLASS_NAME, "MenuplaceNode", "Place Node Scene", new object[]{});
            pictureSizeScreen.Text = Translation.Txt(CLASS_NAME, "MenuPictureSize", "Screen", new object[]{});
            pictureSizeScreenX2.Text = Translation.Txt(CLASS_NAME, "MenuPictureSizeTimes2", "Screen*2", new object[]{});
            btnPathSmooth.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditSmooth", "Smooth", new object[]{});
            btnPathInsert.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditInsert", "Insert", new object[]{});
            btnPathDelete.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditDelete", "Delete", new object[]{});
            btnPathWeld.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditWeld", "Weld", new object[]{});
            btnPathMove.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditMove", "Move", new object[]{});
            btnPathAddPoints.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditAddPoints", "Add Points", new object[]{});
            btnPathRotate.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditRotate", "Rotate", new object[]{});
            btnPathBend.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditBend", "Bend", new object[]{});
            btnPathForwardBackward.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditForwardBackward", "Forward / Backward", new object[]{});
            btnPathUndo.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditUndo", "Undo", new object[]{});
            btnPathMeasure.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditMeasure", "Measure", new object[]{});
            btnPathAccept.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditAccept", "Accept Path Edit", new object[]{});
            btnPathCancel.ToolTipText = Translation.Txt(CLASS_NAME, "PathEditCancel", "Cancel Path Edit", new object[]{});
            selectCheckBox.Text = Translation.Txt(CLASS_NAME, "Select", "Pick", new object[]{});
            m_contextMenuLocate.Text = Translation.Txt(CLASS_NAME, "Locate", "Locate", new object[]{});
            modifyButton.Text = Translation.Txt(CLASS_NAME, "Modify", "Modify", new object[]{});
            btnEditObs.Text = Translation.Txt(CLASS_NAME, "EditObservation", "Edit Obs", new object[]{});
            m_contextMenuPathEdit.Text = Translation.Txt(CLASS_NAME, "PathEdit", "Path Edit", new object[]{});

            _viewerModeTitleText = Translation.Txt(CLASS_NAME, "ViewerModeTitle", " - Viewer Mode", new object[]{});

            #region ContextMenu

            m_contextMenuTransform.Text = Translation.Txt(CLASS_NAME, "ContextTransform", "Transform", new object[]{});
            m_contextMenuTransformConnected.Text = Translation.Txt(CLASS_NAME, "ContextTransformConnected", "Transform Connected", new object[]{});
            m_contextMenuRotateUpStream.Text = Translation.Txt(CLASS_NAME, "ContextRotateUpStream", "Rotate UpStream", new object[]{});
            m_contextMenuRotateDownStream.Text = Translation.Txt(CLASS_NAME, "ContextRotateDownStream", "Rotate DownStream", new object[]{});
            m_contextMenuReset.Text = Translation.Txt(CLASS_NAME, "ContextResetSection", "Reset", new object[]{});
            translateLatToObs.Text = Translation.Txt(CLASS_NAME, "TranslateLatToObs", "Move to connection", new object[]{});
            showImportedNodesLayer.Text = Translation.Txt(CLASS_NAME, "ShowImportedNodesText", "Show imported node", new object[]{});
            m_contextMenuResetCoordinates.Text = Translation.Txt(CLASS_NAME, "ResetCoordinatesText", "Reset coordinates to original value", new object[]{});
            _resetCoordinatesRevertQuestion = Translation.Txt(CLASS_NAME, "ResetCoordinatesRevertQuestion", "Is the shape ok?", new object[]{});
            _resetCoordinatesRevertTitle = Translation.Txt(CLASS_NAME, "ResetCoordinatesRevertTitle", "Position confirmation", new object[]{});
            #endregion
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveScreenSettings();
        }

        /// <summary>
        /// Keeps at most one info dialog. The first click creates and shows it; later clicks
        /// refresh its data, restore it if minimized and bring it forward.
        /// </summary>
        public void EyeshotToolBarButtonInfoToolClick(object sender, EventArgs e)
        {
            var isNewInstance = false;
            if (_infoDialog == null)
            {
                _infoDialog = new InfoDialog();
                // Closing disposes the dialog and clears the field, so the next click builds a new
                // one.
                _infoDialog.FormClosed += (s, args) =>
                {
                    _infoDialog.Dispose();
                    _infoDialog = null;
                };
                isNewInstance = true;
            }

            _infoDialog.UpdateData(this);

            if (isNewInstance)
            {
                _infoDialog.Show();
            }
            else
            {
                if (_infoDialog.WindowState == FormWindowState.Minimized)
                {
                    _infoDialog.WindowState = FormWindowState.Normal;
                }

                _infoDialog.Activate();
            }
        }
        /// <summary>
        /// Asks VX to reset the shape of the selected entity, identified by its entity type and id.
        /// </summary>
        private void ContextMenuReset_Click(object sender, EventArgs e)
        {
            if (EntitySelected != null)
            {
                VxConnector.ResetShape(EntitySelected.EntityType, EntitySelected.Id);
            }
        }

        /// <summary>
        /// Checked turns on box-window selection. Unchecked ends selection mode, clears the
        /// selection and runs the selection logic directly, so EntitySelected and the profile plot
        /// are reset as well.
        /// </summary>
        private void SelectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (selectCheckBox.Checked)
            {
                viewportLayout.ActionMode = actionType.SelectByBoxWindow;
            }
            else
            {
                viewportLayout.ActionMode = actionType.None;
                viewportLayout.Entities.ClearSelection();
                ViewportLayoutSelectionChanged();
            }
        }

        private void ViewportLayout1_SelectionChanged(object sender, EventArgs e)
        {
            ViewportLayoutSelectionChanged();
        }

        /// <summary>
        /// The first selected entity in the collection decides. An entity on the imported node
        /// layer goes to the imported node field and is not sent to VX; any other entity becomes
        /// EntitySelected and is sent to VX. An entity whose data is not an IGisObject gives null.
        /// </summary>
        private void ViewportLayoutSelectionChanged()
        {
            EntitySelected = null;
            m_originalNodeEntitySelected = null;
            foreach (var entity in viewportLayout.Entities)
            {
                if (entity.Selected)
                {
                    if (entity.LayerName != VxLayerName.ImportedNode)
                    {
                        EntitySelected = entity.EntityData as IGisObject;
                        RequestSelectEntity(EntitySelected);
                        break;
                    }
                    else
                    {
                        m_originalNodeEntitySelected = entity.EntityData as IGisObject;
                        break;
                    }
                }
            }
            
            // The profile plot always follows the result, including null when nothing is selected.
            inclinationUpdater.SelectedObject = EntitySelected;
        }

        /// <summary>
        /// An id that the connector does not know sends nothing.
        /// </summary>
        public void RequestSelectEntity(Guid guid)
        {
            var entity = VxConnector.GetGisObject(guid);
            if (entity != null)
            {
                VxConnector.SendSelectEntityMessage(entity);
            }
        }

        private void RequestSelectEntity(IGisObject entity)
        {
            if (entity != null)
            {
                VxConnector.SendSelectEntityMessage(entity);
            }
        }

        /// <summary>
        /// Asks the layers to reload the whole project from VX.
        /// </summary>
        private void reloadProjectMenuItem_Click(object sender, EventArgs e)
        {
            _vxLayers.ReloadProject();
        }

        /// <summary>
        /// Hides the layers and the plan that are not exported while the version dialog is open.
        /// Every way out, whether the dialog is cancelled, the save is cancelled or the file is
        /// written, shows the plan again and restores the layer visibility from the restore point.
        /// </summary>
        private void ExportDXFMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = Translation.Txt(CLASS_NAME, "DXFExportFileFilter",
                "AutoCad files|*.dxf;*.dwg|dxf files (*.dxf)|*.dxf|dwg files (*.dwg)|*.dwg|All files (*.*)|*.*", new object[]{});
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            _layersVisibility.SetRestorePoint();
            _layersVisibility.HideNotExported();
            PlanHandler.HidePlan();

            using (var dlg = new AutocadVersionDialog(_layersVisibility))
            {
                var result = dlg.ShowDialog();
                // An empty version string counts as a cancel.
                if (result != DialogResult.OK || dlg.SelectedVersion() == "")
                {
                    PlanHandler.ShowPlan();
                    _layersVisibility.RestorePreviousValues();
                    return;
                }

                var selectedVersion = AutocadVersionStr2Enum(dlg.SelectedVersion());

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    var layersToExport = _layersVisibility.LayersToExport;

                    // Only layers named in the export list are marked exportable, so all others
                    // are left out of the file.
                    foreach (var layer in viewportLayout.Layers)
                    {
                        layer.Exportable = layersToExport.Contains(layer.Name);
                    }

                    new WriteAutodesk(new WriteAutodeskParams(viewportLayout) {Version = selectedVersion},
                        saveFileDialog1.FileName).DoWork();
                }
            }

            PlanHandler.ShowPlan();
            _layersVisibility.RestorePreviousValues();
        }

        /// <summary>
        /// Maps the version name from the dialog to the writer's enum; for example, "Acad2013"
        /// gives Acad2013. Any unknown name falls back to Acad2000.
        /// </summary>
        private WriteAutodesk.versionType AutocadVersionStr2Enum(string cadVersionStr)
        {
            switch (cadVersionStr)
            {
                case "Acad2000":
                    return WriteAutodesk.versionType.Acad2000;
                case "Acad2004":
                    return WriteAutodesk.versionType.Acad2004;
                case "Acad2007":
                    return WriteAutodesk.versionType.Acad2007;
                case "Acad2010":
                    return WriteAutodesk.versionType.Acad2010;
                case "Acad2013":
                    return WriteAutodesk.versionType.Acad2013;
                case "Acad2018":
                    return WriteAutodesk.versionType.Acad2018;
                case "Release12":
                    return WriteAutodesk.versionType.Release12;
                case "Release13":
                    return WriteAutodesk.versionType.Release13;
                case "Release14":
                    return WriteAutodesk.versionType.Release14;
                default:
                    return WriteAutodesk.versionType.Acad2000;
            }
        }

        /// <summary>
        /// CheckOnClick flips the check before Click runs, so turning Locate on zooms to the
        /// current selection at once, and turning it off does nothing.
        /// </summary>
        private void ContextMenuLocate_Click(object sender, EventArgs e)
        {
            if(viewportLayout.Entities.Any(entity => entity.Selected) && m_contextMenuLocate.Checked)
            {
                Prompt.ZoomToSelected(viewportLayout);
            }
        }

        private void LoadPlanMenuItem_Click(object sender, EventArgs e)
        {
            PlanHandler.OpenPlan();
        }

        private void RemovePlanMenuItem_Click(object sender, EventArgs e)
        {
            PlanHandler.RemovePlan(true);
        }

        private void LoadBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            MapPictureHandler.AddMapPixelLayerData(_vxLayers);
        }

        private void RemoveBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            MapPictureHandler.RemoveMapPixelLayerData();
        }

        /// <summary>
        /// Derives every enabled state from the current flags, so it can be called after any
        /// change. The plan menu is off in viewer mode and during a shape transform; Load Plan
        /// needs a project and no plan loaded yet.
        /// </summary>
        protected void GUI_Update()
        {
            bool planIsLoaded = PlanHandler.IsPlanLoaded;
            bool planIsEdit = PlanHandler.IsPlanEdit;
            bool pictureIsLoaded = MapPictureHandler.IsMapPictureLoaded;

            loadPlanMenuItem.Enabled = !planIsLoaded && PlanHandler.Project != null;
            removePlanMenuItem.Enabled = planIsLoaded && !planIsEdit;
            transformPlanMenuItem.Enabled = planIsLoaded && !planIsEdit;
            loadBackgroundMenuItem.Enabled = !pictureIsLoaded;
            removeBackgroundMenuItem.Enabled = pictureIsLoaded;
            planEditApplyTransformMenuItem.Enabled = planIsEdit;
            planEditCancelTransformMenuItem.Enabled = planIsEdit;
            // Both themes get the grid flag, so switching themes keeps the grid as shown or
            // hidden.
            m_themeLight.Grid.Visible = showGridMenuItem.Checked;
            m_themeDark.Grid.Visible = showGridMenuItem.Checked;
            exportDXFMenuItem.Enabled = !_viewerMode;
            pictureMenuItem.Enabled = !_viewerMode;
            pictureSizeMenuItem.Enabled = !_viewerMode;
            planMenu.Enabled = !_viewerMode && !ShapeManipulator.TransformActive;
            // The profile plot panel is collapsed unless Show 2D Profile is checked.
            splitMain.Panel2Collapsed = !show2DProfileMenuItem.Checked;

            // With Pick checked, box selection is turned on again once the object manipulator is
            // no longer visible.
            if (selectCheckBox.Checked && !viewportLayout.ObjectManipulator.Visible)
            {
                viewportLayout.ActionMode = actionType.SelectByBoxWindow;
            }
        }

        private void RedrawAllEntities()
        {
            // Null-safe, so it can be called before the layers object exists.
            _vxLayers?.RedrawAllEntities();
        }

        #region ContextMenu

        private void ContextMenuTransform_Click(object sender, EventArgs e)
        {
            ShapeManipulator.Transform(EntitySelected);
        }

        private void ContextMenuRotateDownStream_Click(object sender, EventArgs e)
        {
            ShapeManipulator.RotateDownStream(EntitySelected);
        }

        private void ContextMenuRotateUpStream_Click(object sender, EventArgs e)
        {
            ShapeManipulator.RotateUpStream(EntitySelected);
        }

        private void ContextMenuTransformConnected_Click(object sender, EventArgs e)
        {
            ShapeManipulator.RotateUpStream(EntitySelected);
        }

        /// <summary>
        /// The check was already flipped by CheckOnClick, so the new state is applied directly; the
        /// same holds for the wireframe and rotation point items.
        /// </summary>
        private void ContextMenuShowNormals_Click(object sender, EventArgs e)
        {
            viewportLayout.ShowNormals = m_contextMenuShowNormals.Checked;
        }

        private void ContextMenuWireFrame_Click(object sender, EventArgs e)
        {
            viewportLayout.DisplayMode = m_contextMenuWireFrame.Checked ? displayType.Wireframe : displayType.Rendered;
        }

        private void ContextMenuViewRotationPoint_Click(object sender, EventArgs e)
        {
            viewportLayout.ViewRotationPoint = m_contextMenuViewRotationPoint.Checked;
        }

        /// <summary>
        /// Works only for an imported node with a non-empty imported shape. It saves the current
        /// WKT, shifts the node to the imported shape through VX, and asks whether the shape is
        /// fine; answering No sends the saved WKT back, which undoes the shift.
        /// </summary>
        private void ContextMenuResetCoordinates_Click(object sender, EventArgs e)
        {
            if (m_originalNodeEntitySelected == null) return;

            if (m_originalNodeEntitySelected is Node node)
            {
                if(node.ShapeImported != null && !String.IsNullOrEmpty(node.ShapeImported.ToWKTString()))
                {
                    _resetCoordinatesPreviousShapeWkt = node.ShapeWKT;
                    var changes = new System.Collections.Generic.Dictionary<string, object>()
                    {
                        {"OBJ_PK", node.Id},
                        {"OBJ_Shape_WKT", node.ShapeImported.ToWKTString()}
                    };
                    VxConnector.HandleFeature(FeatureType.ShiftNodeAndSendToValvaRiaVX, changes);

                    if (MessageBox.Show(this, _resetCoordinatesRevertQuestion, _resetCoordinatesRevertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        changes = new System.Collections.Generic.Dictionary<string, object>()
                        {
                            {"OBJ_PK", node.Id},
                            {"OBJ_Shape_WKT", _resetCoordinatesPreviousShapeWkt}
                        };
                        VxConnector.HandleFeature(FeatureType.ShiftNodeAndSendToValvaRiaVX, changes);
                    }
                }
            }
        }
        #endregion ContextMenu

        private void ShowGridMenuItem_Click(object sender, EventArgs e)
        {
            GUI_Update();
            viewportLayout.Invalidate();
        }

        /// <summary>
        /// Stores the new check state in the layer visibility and repaints.
        /// </summary>
        private void compareOriginalItem_Click(object sender, EventArgs e)
        {
            _layersVisibility.ImportedNode = showImportedNodesLayer.Checked;

            viewportLayout.Invalidate();
        }

        /// <summary>
        /// Applies the matching theme and also switches the path editor's colors.
        /// </summary>
        private void DarkBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            if (darkBackgroundMenuItem.Checked)
            {
                m_themeDark.Apply(viewportLayout);
            }
            else
            {
                m_themeLight.Apply(viewportLayout);
            }

            _pathEdit.DarkBackground(darkBackgroundMenuItem.Checked);
            viewportLayout.Invalidate();
        }

        /// <summary>
        /// The near and far planes are adjusted after the projection changes, before repainting.
        /// </summary>
        private void OrthographicCameraMenuItem_Click(object sender, EventArgs e)
        {
            viewportLayout.Camera.ProjectionMode = orthographicCameraMenuItem.Checked
                ? projectionType.Orthographic
                : projectionType.Perspective;
            viewportLayout.AdjustNearAndFarPlanes();
            viewportLayout.Invalidate();
        }

        private void ModifyButton_Click(object sender, EventArgs e)
        {
        }

        #region PathEdit

        /// <summary>
        /// Only a section can be path edited, and only outside viewer mode. The Modify button stays
        /// hidden while editing.
        /// </summary>
        private void ContextMenuPathEdit_Click(object sender, EventArgs e)
        {
            if (_viewerMode)
            {
                return;
            }
            if (!(EntitySelected is Section section)) return;
            modifyButton.Visible = false;
            _pathEdit.Edit(section);
            btnPathForwardBackward.Enabled = false;
        }

        #endregion PathEdit

        #region PictureSize

        /// <summary>
        /// Works like a radio group: the size is read from the clicked item's tag, all four items
        /// are unchecked, and only the clicked one is checked again.
        /// </summary>
        private void PictureSize_Click(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            m_pictureSize = (PictureSize)menuItem.Tag;

            pictureSizeScreen.Checked = false;
            pictureSizeScreenX2.Checked = false;
            pictureSizeScreen512.Checked = false;
            pictureSizeScreen1024.Checked = false;
            menuItem.Checked = true;
        }

        /// <summary>
        /// The PNG is named with the current time, for example "3d-2024-01-31-143005.png" for
        /// 14:30:05, and is sent to VX as a project picture rather than written to disk here.
        /// </summary>
        private void PictureMenuItem_Click(object sender, EventArgs e)
        {
            var bitmap = Current3DSceneToBitmap();
            if (bitmap == null) return;
            var filename = $"3d-{DateTime.Now.ToString("yyyy-MM-dd-HHmmss")}.png";
            VxConnector.SendProjectPicture(filename, bitmap);

            var msg = Translation.Txt(CLASS_NAME, "ProjectPictureFileName", "Picture saved as Project Picture: {0}",
                new object[] { filename });
            var boxTitle = Translation.Txt(CLASS_NAME, "ProjectPictureSaved", "Project Picture Saved", new object[] { });
            MessageBox.Show(msg, boxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion PictureSize

        #region Printing

        private Bitmap _logo;

        /// <summary>
        /// The size follows the chosen picture size; for example, with a client area of 888 by 898,
        /// Screen*2 renders at 1776 by 1796. With a selection the view zooms to it, renders, and
        /// then goes back to the previous view.
        /// </summary>
        private Bitmap Current3DSceneToBitmap()
        {
            Size size;
            switch (m_pictureSize)
            {
                case PictureSize.ScreenX2:
                    size = new Size(ClientSize.Width * 2, ClientSize.Height * 2);
                    break;
                case PictureSize.Screen512:
                    size = new Size(512, 512);
                    break;
                case PictureSize.Screen1024:
                    size = new Size(1024, 1024);
                    break;
                default:
                    size = ClientSize;
                    break;
            }

            viewportLayout.SuspendLayout();
            var anyEntitySelected = viewportLayout.Entities.Any(f => f.Selected);

            //zoom to entity, if one is selected
            if (anyEntitySelected)
            {
                Prompt.ZoomToSelected(viewportLayout);
            }

            var bmp = viewportLayout.RenderToBitmap(size);
            if(anyEntitySelected)
                viewportLayout.PreviousView();
            viewportLayout.ResumeLayout();
            return bmp;
        }

        /// <summary>
        /// The contractor logo is fetched before the preview opens, since the page handler reads it
        /// from the field. Errors raised during the preview are logged and shown in a message box.
        /// </summary>
        private async void PrintMenuItem_Click(object sender, EventArgs e)
        {
            _logo = await VxConnector.RequestContractorLogoAsync();

            using (var preview = new MyPrintPreviewDialog(TopMost))
            {
                preview.ClientSize = ClientSize;
                preview.MinimumSize = new Size(400, 300);
                preview.Document = printDocument;
                preview.Document.DocumentName = $"3D-{DateTime.Now.ToString("yyyy-MM-dd-HHmmss")}";
                printDocument.OriginAtMargins = true;
                try
                {
                    preview.ShowDialog();
                }
                catch (Exception ex)
                {
                    Logger.Get<MainForm>(VXComponent.AlnoLor).Exception(ex, "");
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Called for each printed page. It passes the page's graphics, the viewport and the margin
        /// bounds to the print service, and supplies the logo and the profile graph through
        /// callbacks.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            var printService = new PrintService(e.Graphics, viewportLayout, e.MarginBounds);
            printService.SetFontFamily(Font.FontFamily);
            printService.GetLogo = () => _logo;
            // Returns null when the profile plot is hidden. Otherwise the plot is undocked and
            // resized for the capture, the image is taken at 600 by 400, and the plot is given
            // back its size and is docked at the bottom.
            printService.Get2dProfileGraph = size =>
            {
                if (!_inclinationPlot.Visible)
                {
                    return null;
                }
                _inclinationPlot.Dock = DockStyle.None;
                var originalSize = _inclinationPlot.Size;
                _inclinationPlot.Size = size;
                var bitmap = _inclinationPlot.Plot.GetImage(600, 400).GetBitmap();
                _inclinationPlot.Size = originalSize;
                _inclinationPlot.Dock = DockStyle.Bottom;
                return bitmap;
            };

            if (_vxLayers.Project != null)
            {
                printService.SetCurrentProject(_vxLayers.Project);
            }

            printService.Print();
        }

        #endregion Printing

        #region ViewMenu

        /// <summary>
        /// Cancelling the prompt or entering text that is not a number leaves the grid step
        /// unchanged.
        /// </summary>
        private void GridStepMenuItem_Click(object sender, EventArgs e)
        {
            var prompt = Translation.Txt(CLASS_NAME, "GridStepEnter", "Enter Grid Step", new object[]{});
            var caption = Translation.Txt(CLASS_NAME, "GridStepTitle", "Grid", new object[]{});
            if (!double.TryParse(Prompt.ShowDialog(prompt, caption), out var step))
                return;
            viewportLayout.ActiveViewport.Grid.Step = step;
        }

        private void Show2DProfileMenuItem_Click(object sender, EventArgs e)
        {
            GUI_Update();
        }

        #endregion

      

        private void TransformPlanMenuItem_Click(object sender, EventArgs e)
        {
            PlanHandler.TransformPlan(dialogTransform);
        }

        private void PlanEditCancelTransformMenuItem_Click(object sender, EventArgs e)
        {
            PlanHandler.PlanEditCancel();
        }

        private void PlanEditApplyTransformMenuItem_Click(object sender, EventArgs e)
        {
            PlanHandler.PlanEditApply();
        }

        #region Settings

        /// <summary>
        /// Only OK replaces the settings; they are then saved and applied without resetting the
        /// view menu.
        /// </summary>
        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            using (var settingsDialog = new SettingsDialog(m_settings))
            {
                if (settingsDialog.ShowDialog() != DialogResult.OK)
                    return;

                m_settings = settingsDialog.Settings;
                SaveSettings();
                ApplySettings();
            }
        }

        /// <summary>
        /// Copies the current grid, background and layer visibility state into the settings before
        /// writing them, so the saved file matches the screen.
        /// </summary>
        private void SaveSettings()
        {
            m_settings.ViewGrid = showGridMenuItem.Checked;
            m_settings.ViewLayerImportedNode = showImportedNodesLayer.Checked;
            m_settings.ViewDarkBackGround = darkBackgroundMenuItem.Checked;
            m_settings.ViewLayerSection = _layersVisibility.Section;
            m_settings.ViewLayerSectionMeasurement = _layersVisibility.SectionMeasurement;
            m_settings.ViewLayerSectionInspection = _layersVisibility.SectionInspection;
            m_settings.ViewLayerNode = _layersVisibility.Node;
            m_settings.ViewLayerFlowArrows = _layersVisibility.FlowArrows;
            m_settings.ViewLayerGroundLines = _layersVisibility.GroundLines;
            m_settings.ViewLayerCamera = _layersVisibility.ValvaRiaPosition;
            m_settings.ViewLayerSectionInfo3D = _layersVisibility.Section2dLabels;
            m_settings.ViewLayerNodeInfo3D = _layersVisibility.Node2dLabels;
            m_settings.ViewLabelsSection = _layersVisibility.SectionLabels;
            m_settings.ViewLabelsSectionMeasurement = _layersVisibility.SectionMeasurementLabel;
            m_settings.ViewLabelsSectionInspection = _layersVisibility.SectionInspectionLabel;
            m_settings.ViewLabelsNode = _layersVisibility.NodeLabels;
            m_settings.ViewLabelsObsCode = _layersVisibility.ObservationCode;
            m_settings.ViewLabelsNodeObsCode = _layersVisibility.NodeObservationCode;
            m_settings.ViewLabelsObsText = _layersVisibility.ValvaRiaPositionObservationText;
            m_settings.ViewLabelsObsCoord = _layersVisibility.ValvaRiaPositionCoordinate;
            m_settings.ViewLabelsSectionSortOrder = _layersVisibility.SectionLabelsSortOrder;
            m_settings.ViewLabelsSectionShape = _layersVisibility.SectionLabelsShape;
            m_settings.ViewLabelsSectionSize = _layersVisibility.SectionLabelsSize;
            m_settings.ViewLabelsSectionMaterial = _layersVisibility.SectionLabelsMaterial;
            m_settings.ViewLabelsNodeHeight = _layersVisibility.NodeHeight;
            m_settings.ViewMapPixelLayers = _layersVisibility.MapPixelLayers;
            SettingsHelper.SaveSettings(VxPathResolver.Get3DSettingsPath(), m_settings);
        }

        /// <summary>
        /// With applyViewMenuSettings true, the view menu states and layer visibility are first
        /// reset from the settings; this happens only in the constructor.
        /// </summary>
        private void ApplySettings(bool applyViewMenuSettings = false)
        {
            m_settings.SetMaterials();

            if (applyViewMenuSettings)
            {
                ApplyViewMenuSettings();
            }

            // Only the light theme's background comes from the settings colors; the dark
            // background keeps its fixed colors.
            m_themeLight.Background =
                new BackgroundSettings(backgroundStyleType.LinearGradient,
                    m_settings.ColorBackgroundBottom,
                    Color.White,
                    m_settings.ColorBackgroundTop,
                    0.75);

            if (darkBackgroundMenuItem.Checked)
            {
                m_themeDark.Apply(viewportLayout);
            }
            else
            {
                m_themeLight.Apply(viewportLayout);
            }

            // Materials and layer colors are written here, so the layers added by PrepareLayers
            // must already exist.
            SetMaterials();
            viewportLayout.SelectionColor = m_settings.ColorSelected;
            viewportLayout.Layers[VxLayerName.Section].Color = m_settings.ColorSection;
            viewportLayout.Layers[VxLayerName.Section2dLabels].Color = m_settings.ColorSectionInfo;
            viewportLayout.Layers[VxLayerName.SectionInspection].Color = m_settings.ColorSectionInspection;
            viewportLayout.Layers[VxLayerName.SectionMeasurement].Color = m_settings.ColorSectionMeasurement;
            viewportLayout.Layers[VxLayerName.Node2dLabels].Color = m_settings.ColorNodeInfo;

            viewportLayout.LayersEx.LabelStyle(VxLayerName.Node, m_settings.FontLabelNode,
                m_settings.ColorLabelNodeText, m_settings.ColorLabelNodeBackground, m_settings.TransparencyLabelNode);
            viewportLayout.LayersEx.LabelStyle(VxLayerName.ImportedNode, m_settings.FontLabelNode,
                m_settings.ColorLabelNodeText, m_settings.ColorLabelNodeBackground, m_settings.TransparencyLabelNode);
            viewportLayout.LayersEx.LabelStyle(VxLayerName.Section, m_settings.FontLabelSection,
                m_settings.ColorLabelSectionText, m_settings.ColorLabelSectionBackground,
                m_settings.TransparencyLabelSection);
            viewportLayout.LayersEx.LabelStyle(VxLayerName.SectionInspection, m_settings.FontLabelSection,
                m_settings.ColorLabelSectionText, m_settings.ColorLabelSectionBackground,
                m_settings.TransparencyLabelSection);
            viewportLayout.LayersEx.LabelStyle(VxLayerName.SectionMeasurement, m_settings.FontLabelSection,
                m_settings.ColorLabelSectionText, m_settings.ColorLabelSectionBackground,
                m_settings.TransparencyLabelSection);
            viewportLayout.LayersEx.LabelStyle(VxLayerName.ObservationCode, m_settings.FontLabelObsCode,
                m_settings.ColorLabelObsCodeText, m_settings.ColorLabelObsCodeBackground,
                m_settings.TransparencyLabelObsCode);
            viewportLayout.LayersEx.LabelStyle(VxLayerName.NodeObservationCode, m_settings.FontLabelObsCode,
                m_settings.ColorLabelObsCodeText, m_settings.ColorLabelObsCodeBackground,
                m_settings.TransparencyLabelObsCode);
            viewportLayout.LayersEx.LabelStyle(VxLayerName.ValvaRiaPosition, m_settings.FontLabelObsText,
                m_settings.ColorLabelObsTextText, m_settings.ColorLabelObsTextBackground,
                m_settings.TransparencyLabelObsText);

            var renderSettings = RenderSettings.Instance;
            renderSettings.ScaleCone = m_settings.CameraSizeFactor;
            // Registers the 3D text style under the name that the render settings refer to.
            viewportLayout.TextStyles.TryAdd(new TextStyle("3DText", m_settings.FontText3D.FontFamily.Name,
                m_settings.FontText3D.Style, 1.0));

            renderSettings.TextStyle3D = "3DText";
            renderSettings.GroundTextHeight = m_settings.Text3DHeight();
            renderSettings.LateralColor = m_settings.ColorLateral;
            renderSettings.LateralObservationColor = m_settings.ColorLateralObservation;
            renderSettings.DrawSettings = m_settings;

            // Entities are redrawn and regenerated so the new colors, sizes and fonts show at
            // once.
            RedrawAllEntities();
            viewportLayout.Entities.Regen();
            viewportLayout.Invalidate();
        }

        private void ApplyViewMenuSettings()
        {
            // hack to apply the current settings
            SetMenuItemChecked(showGridMenuItem, m_settings.ViewGrid);
            SetMenuItemChecked(showImportedNodesLayer, m_settings.ViewLayerNode);
            SetMenuItemChecked(darkBackgroundMenuItem, m_settings.ViewDarkBackGround);

            _layersVisibility.Section = m_settings.ViewLayerSection;
            _layersVisibility.Node = m_settings.ViewLayerNode;
            _layersVisibility.ImportedNode = m_settings.ViewLayerImportedNode;
            _layersVisibility.FlowArrows = m_settings.ViewLayerFlowArrows;
            _layersVisibility.GroundLines = m_settings.ViewLayerGroundLines;
            _layersVisibility.ValvaRiaPosition = m_settings.ViewLayerCamera;
            _layersVisibility.Section2dLabels = m_settings.ViewLayerSectionInfo3D;
            _layersVisibility.Node2dLabels = m_settings.ViewLayerNodeInfo3D;
            _layersVisibility.SectionLabels = m_settings.ViewLabelsSection;
            _layersVisibility.NodeLabels = m_settings.ViewLabelsNode;
            _layersVisibility.ObservationCode = m_settings.ViewLabelsObsCode;
            _layersVisibility.NodeObservationCode = m_settings.ViewLabelsNodeObsCode;
            _layersVisibility.SectionLabelsSortOrder = m_settings.ViewLabelsSectionSortOrder;
            _layersVisibility.SectionLabelsShape = m_settings.ViewLabelsSectionShape;
            _layersVisibility.SectionLabelsSize = m_settings.ViewLabelsSectionSize;
            _layersVisibility.SectionLabelsMaterial = m_settings.ViewLabelsSectionMaterial;
            _layersVisibility.NodeHeight = m_settings.ViewLabelsNodeHeight;
            _layersVisibility.ValvaRiaPositionObservationText = m_settings.ViewLabelsObsText;
            _layersVisibility.ValvaRiaPositionCoordinate = m_settings.ViewLabelsObsCoord;
            _layersVisibility.MapPixelLayers = m_settings.ViewMapPixelLayers;
            _layersVisibility.SectionMeasurement = m_settings.ViewLayerSectionMeasurement;
            _layersVisibility.SectionMeasurementLabel = m_settings.ViewLabelsSectionMeasurement;
            _layersVisibility.SectionInspection = m_settings.ViewLayerSectionInspection;
            _layersVisibility.SectionInspectionLabel = m_settings.ViewLabelsSectionInspection;
            // end of hack
        }

        /// <summary>
        /// Sets the opposite state and then clicks: CheckOnClick flips the check back to the wanted
        /// value, and the item's click handler runs with it, so the side effects of a real click
        /// happen too.
        /// </summary>
        private void SetMenuItemChecked(ToolStripMenuItem menuItem, bool checkedValue)
        {
            menuItem.Checked = !checkedValue;
            menuItem.PerformClick();
        }

        /// <summary>
        /// AddOrReplace lets repeated calls swap in the current materials without adding
        /// duplicates.
        /// </summary>
        private void SetMaterials()
        {
            viewportLayout.Materials.AddOrReplace(m_settings.MaterialNode);
            viewportLayout.Materials.AddOrReplace(m_settings.MaterialOriginalNode);
            viewportLayout.Materials.AddOrReplace(m_settings.MaterialCamera);
            viewportLayout.Materials.AddOrReplace(m_settings.MaterialFlowArrow);
            viewportLayout.Materials.AddOrReplace(m_settings.MaterialEditCursor);
        }

        #endregion Settings

        /// <summary>
        /// Opens the place node view only outside viewer mode.
        /// </summary>
        private void PlaceNode(object sender, EventArgs e)
        {
            if (_viewerMode)
            {
                return;
            }
            PlaceNodeHandler.Show();
        }

        /// <summary>
        /// The feature result is read as a nullable bool, so only an explicit false shows the
        /// warning; a result that is null or not a bool is ignored.
        /// </summary>
        private void TranslateLateralToObservation(object sender, EventArgs e)
        {
            if(EntitySelected is Section section)
            {
                var result = VxConnector.HandleFeature(FeatureType.TranslateLateralToConnection, section ) as bool?;
                if(result != null && !(bool)result)
                {
                    var msg = Translation.Txt(CLASS_NAME, "TranslLatToObsMsg",
                        "Connection point to main pipe is missing.", new object[] { });
                    var boxTitle = Translation.Txt(CLASS_NAME, "TranslLatToObsCap", "Missing observation position", new object[] { });
                    MessageBox.Show(msg, boxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }           
        }
        /// <summary>
        /// Passes the new project to the plan handler, loads its background picture layers and
        /// refreshes the menus.
        /// </summary>
        private void OnProjectChanged(object sender, EventArgs e)
        {
            PlanHandler.Project = _vxLayers.Project;
            MapPictureHandler.AddMapPixelLayerData(_vxLayers);
            GUI_Update();
        }

        /// <summary>
        /// When VX selects the object that is already selected, nothing changes. Otherwise every
        /// viewport selection is cleared first, so only the shapes and label of the new object end
        /// up selected.
        /// </summary>
        private void OnVxSelectionChanged(object sender, IGisObject gisObject)
        {
            if (EntitySelected == gisObject)
            {
                return;
            }

            foreach (var entity in viewportLayout.Entities)
            {
                if (entity.Selected)
                {
                    entity.Selected = false;
                }
            }

            // An object without attached 3D entities leaves the viewport with nothing selected.
            if (gisObject == null || gisObject.ExternalItem == null)
            {
                EntitySelected = null;
            }
            else
            {
                EntitySelected = gisObject;
                // The attached entities must include both shapes and a label to be marked. With
                // Locate on, the view zooms to the shapes, or to the label's anchor when the shape
                // list is empty.
                var gisEntities = (GisObjectEntites)gisObject.ExternalItem;
                if (gisEntities.Shapes3D != null && gisEntities.Label3D != null)
                {
                    gisEntities.Shapes3D.ForEach(entity => entity.Selected = true);
                    gisEntities.Label3D.Selected = true;
                    if (m_contextMenuLocate.Checked)
                    {
                        if(gisEntities.Shapes3D.Count > 0)
                        {
                            Prompt.ZoomToSelected(viewportLayout);
                        }
                        else
                        {
                            Prompt.ZoomToPoint(viewportLayout, gisEntities.Label3D.AnchorPoint);
                        }
                        // When Locate is on, the zoom runs before the Invalidate, GUI_Update and
                        // inclination update below.
                    }
                }
            }

            viewportLayout.Invalidate();
            GUI_Update();
            inclinationUpdater.SelectedObject = EntitySelected;
        }

        /// <summary>
        /// Cancels any running path edit or shape transform before VX data replaces what they work
        /// on.
        /// </summary>
        private void OnBeforeDataUpdate(object sender, EventArgs e)
        {
            if (_pathEdit.IsActive)
            {
                _pathEdit.Cancel();
            }

            if (ShapeManipulator.TransformActive)
            {
                ShapeManipulator.Cancel();
            }
        }

        /// <summary>
        /// After the first data arrives the progress dialog is hidden. Metric rendering is set only
        /// when the template unit is exactly "m".
        /// </summary>
        private void OnInitPhaseCompleted(object sender, EventArgs e)
        {
            if (_initPhaseDialog.Visible)
            {
                _initPhaseDialog.Hide();
            }

            RenderingConfig.IsMetric = UnitConverter.Instance.TemplateUnit == "m";
        }

        private void OnInitPhaseStarted(object sender, EventArgs e)
        {
            if (!_initPhaseDialog.Visible)
            {
                _initPhaseDialog.Show();
                _initPhaseDialog.Activate();
            }
        }

        /// <summary>
        /// A restore point is taken before the dialog opens, so closing it without OK reverts every
        /// change. With OK, the settings are saved only when the dialog asks for it.
        /// </summary>
        private void VisibleLayersMenuItem_Click(object sender, EventArgs e)
        {
            using (var changeLayerVisibilityDialog = new ChangeLayerVisibilityDialog())
            {
                _layersVisibility.SetRestorePoint();
                changeLayerVisibilityDialog.SetModel(_layersVisibility);
                if (changeLayerVisibilityDialog.ShowDialog() != DialogResult.OK)
                {
                    _layersVisibility.RestorePreviousValues();
                    return;
                }

                if (changeLayerVisibilityDialog.SaveChanges)
                {
                    SaveSettings();
                }
            }
        }

        /// <summary>
        /// Places the control 100 pixels in from the right edge and 20 pixels up from the bottom of
        /// the upper panel; for example, in an 888 by 650 panel, a 200 by 50 control lands at 588,
        /// 580.
        /// </summary>
        internal void AddControlToMainview(Control control)
        {
            control.Location = new System.Drawing.Point(splitMain.Panel1.Size.Width - control.Width - 100, splitMain.Panel1.Size.Height - control.Height - 20);
            splitMain.Panel1.Controls.Add(control);
        }

        /// <summary>
        /// Offers five display modes with translated names and selects the one stored in the
        /// settings.
        /// </summary>
        private void FillRenderModes()
        {
            var allRenderModes = new[]
            {
                new RenderModeItem { Mode = displayType.Flat, Text = Translation.Txt(CLASS_NAME, "RenderTypeFlat", "Flat", new object[]{}) },
                new RenderModeItem { Mode = displayType.HiddenLines, Text = Translation.Txt(CLASS_NAME, "RenderTypeHiddenLines", "HiddenLines", new object[]{}) },
                new RenderModeItem { Mode = displayType.Rendered, Text = Translation.Txt(CLASS_NAME, "RenderTypeRendered", "Rendered", new object[]{}) },
                new RenderModeItem { Mode = displayType.Shaded, Text = Translation.Txt(CLASS_NAME, "RenderTypeShaded", "Shaded", new object[]{}) },
                new RenderModeItem { Mode = displayType.Wireframe,  Text = Translation.Txt(CLASS_NAME, "RenderTypeWireframe", "Wireframe", new object[]{}) },
            };

            renderModeMenuItem.Items.AddRange(allRenderModes);
            // The stored int is narrowed to a byte before the cast, and a value that matches no
            // mode falls back to Rendered, the third entry.
            var selectedMode = (displayType)(byte)m_settings.EyeshotRenderMode;
            var selectedRenderMode = allRenderModes.FirstOrDefault(x => x.Mode == selectedMode);
            renderModeMenuItem.SelectedItem = selectedRenderMode ?? allRenderModes[2];
        }

        /// <summary>
        /// Fires on every change, including the selection set in FillRenderModes, and writes the
        /// new mode to the settings file at once.
        /// </summary>
        private void RenderModeMenuItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = (RenderModeItem)renderModeMenuItem.SelectedItem;
            viewportLayout.DisplayMode = selectedItem.Mode;
            viewportLayout.Invalidate();
            m_settings.EyeshotRenderMode = (int)selectedItem.Mode;
            SettingsHelper.SaveSettings(VxPathResolver.Get3DSettingsPath(), m_settings);
        }
    }
}
