/*
 * Draws one pipe section or lateral as a vertical diagram: the start node at the top, the end node
 * at the bottom, observation labels to the right, and work orders and continuous defects as bars
 * in lanes beside the pipe. DrawSection stores the section and calls RefreshDrawData. That loads
 * observations from DataProvider, lets active graph extensions adjust them, then builds continuous
 * defects, the pipe and symbol shapes, and the work order bars. UpdateLinearGraphShapes finishes
 * each rebuild by laying out all labels, the observation scroll bar and the mouse highlight
 * regions. Distance-to-pixel conversion uses m_SectionStartY, m_PixelsPerUnit and
 * m_drawLengthStart, which DrawSection_Pipe sets, so positions are only meaningful after a section
 * has been drawn. Mouse handlers drive a red distance slider reported to VisualPipe, and the
 * dragging, moving and resizing of work orders.
 */
using TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.GraphDrawing.GraphExtensions;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.GraphDrawing.StandardSpecific;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static TORLATIX.Core.Translation;
using Model = TORLATIX.ValvaRia.GraphDrawing.Model;


namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
    public class PipeNetworkDrawing : Graph2DControl
    {
        /// <summary>
        /// Scope key passed to every Txt and Tip call in this class, so all translated texts here
        /// are looked up under it.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PIPEGRAPH.PipeNetworkDrawing";
        private static readonly ILogger _logger = Logger.Get<PipeNetworkDrawing>(VXComponent.Graph);

        /// <summary>
        /// Control size minus the left/right and top/bottom padding; SetCenterX_TopDown reads the
        /// width for centre and right alignment.
        /// </summary>
        private Size          m_DrawSize;        // size of area to draw on
        /// <summary>
        /// Set by SetFactor_TopDown as the pipe's pixel length divided by m_drawLength, or 0.01
        /// when the draw length is zero.
        /// </summary>
        private float         m_PixelsPerUnit;   // number of pixels per m
        /// <summary>
        /// Every symbol, lateral mark, lane offset and label x position is computed from this axis.
        /// </summary>
        private int           m_CenterX;         // the center of the section
        /// <summary>
        /// Pixel y that corresponds to m_drawLengthStart; GetYPositionFromUnit and
        /// GetUnitPositionFromY both add or subtract it.
        /// </summary>
        private float         m_SectionStartY;   // Pixel where the section starts
        /// <summary>
        /// Distance range shown along the pipe. GetDrawLength sets it to the full section length or
        /// narrows it to the span of the ordinary observations; m_drawLength is End minus Start.
        /// </summary>
        private float         m_drawLengthStart;
        private float         m_drawLengthEnd = 0.1f;
        private float         m_drawLength;
        /// <summary>
        /// Pixel heights of the drawn start and end symbols. Create_ObsLabelAndPosition uses half
        /// of each to put manhole-centre observations in the middle of the symbol.
        /// </summary>
        private float         m_startSymbolHeightY;
        private float         m_endSymbolHeightY;
        /// <summary>
        /// Shapes in m_drawList are painted below the slider and label text; shapes in
        /// m_drawListOnTop are painted last, over everything else.
        /// </summary>
        private List<GraphShape>       m_drawList     = new List<GraphShape>();
        private List<GraphShape>       m_drawListOnTop     = new List<GraphShape>();

        /// <summary>
        /// Factories for the node symbols. InitSymbols picks defaults, and DrawSection_Pipe may
        /// replace them for laterals depending on node type and abort state.
        /// </summary>
        private Func<Model.Node, Model.Section, GraphShape>
            m_startSymbol,
            m_endSymbol;

        /// <summary>
        /// Factories for the short inlet/outlet stubs above and below the node symbols; for
        /// laterals they return null.
        /// </summary>
        private Func<Model.Node, Guid, GraphShape>
            m_startInOutletSymbol,
            m_endInOutletSymbol;

        /// <summary>
        /// Observations of the current inspection as returned by DataProvider and adjusted by
        /// active extensions; the code reads them in distance order.
        /// </summary>
        private List<Model.SectionObservation>
                               m_observationList      = new List<Model.SectionObservation>();
        /// <summary>
        /// Label shapes for observations, plus extra labels such as the not-inspected length; both
        /// are rebuilt on each ConstructDrawObjects.
        /// </summary>
        private List<LabelShape>         m_ObsLabelShapes   = new List<LabelShape>();
        private List<LabelShape>         m_ExtraLabelShapes = new List<LabelShape>();

        /// <summary>
        /// m_workorders holds committed work orders. m_workorderDrag holds at most one order that
        /// is being dragged over the graph and is drawn as a preview.
        /// </summary>
        private List<WorkOrder>            m_workorders   = new List<WorkOrder>();        
        private List<WorkOrder>            m_workorderDrag   = new List<WorkOrder>();        
        private List<WorkOrderShape>       m_workorderShapes      = new List<WorkOrderShape>();
        private List<WorkOrderLabelShape>       m_workorderLabelShapes  = new List<WorkOrderLabelShape>();

        /// <summary>
        /// One entry per continuous defect number, built from the observations that start a defect.
        /// </summary>
        private List<ContDefect>           m_contDefects   = new List<ContDefect>();        
        private List<ContDefectShape>      m_contDefectShapes      = new List<ContDefectShape>();

        /// <summary>
        /// At most one extension is active at a time; UpdateActiveExtensionStatus keeps
        /// m_activeExtension and the IsActive flags in step.
        /// </summary>
        private IGraphExtension m_activeExtension;
        private List<IGraphExtension> m_extensions = new List<IGraphExtension>();

        private float  m_distanceSliderDistance = 0;
        /// <summary>
        /// Starts far above the client area, so the slider line is drawn out of view until the
        /// first reposition.
        /// </summary>
        private int    m_distanceSliderY        = -500;
        /// <summary>
        /// Offset between the mouse y and the slider y at the moment it is grabbed, so the slider
        /// does not jump to the cursor.
        /// </summary>
        private int    m_distanceSliderMovingCorrection = 0;
        private const int    m_distanceSliderSize = 18;
        /// <summary>
        /// Time the user last let go of the slider.
        /// </summary>
        private DateTime m_lastStopDistanceSlider = DateTime.Now.AddDays(-4);
        private Color m_colorRed = Color.FromArgb(228, 32, 14);
        private Color m_colorRedMoving = Color.FromArgb(240, 120, 7);

        public bool IsMovingDistanceSlider { get; private set; }

        /// <summary>
        /// State for work order interaction. A mouse down on an order selects it, a vertical move
        /// over 10 px turns that into a move, and SizeWorkOrder starts a resize.
        /// m_workOrder_Move_Size is the order affected.
        /// </summary>
        private bool     m_isSelectWorkOrder = false;
        private Point    m_mouseDownSelectWorkOrder;
        private bool     m_isMovingWorkOrder = false;
        private bool     m_isSizeingWorkOrder = false;
        private WorkOrder        m_workOrder_Move_Size = null;

        /// <summary>
        /// Recomputed by RepositionLabels as twice the height of the first label; it is also the
        /// top and bottom margin the scroll bar logic uses.
        /// </summary>
        private int paddingTopBottom = 5;
        public bool ShowContinuousDefects => m_contextMenuShowContinuousDefects.Checked;
        public bool ShowWorkOrders => m_contextMenuShowWorkOrders.Checked;

        /// <summary>
        /// Layout settings; the constructor sets a 5 px padding with 30 px on the left.
        /// </summary>
        public DrawSettings Settings = new DrawSettings();
        /// <summary>
        /// only used for distance calculation the real distance comes from the observations
        /// </summary>
        private Model.Section m_section = null;

        /// <summary>
        /// Highlight regions that the base class reports during mouse and drag processing. Handlers
        /// clear them, call the base and compare the results to detect a change.
        /// </summary>
        private WCHighLightRegion m_newHighLightRegion = null;
        private WCHighLightRegion m_newHighLightDropTargetRegion;

        private SolidBrush    m_sliderBrush;
        private SolidBrush    m_sliderBrushMoving;
        private Pen           m_sliderPen;
        private Font          m_font;
        private Font          m_fontBold;
        /// <summary>
        /// All observation, extra and work order labels from the last layout, sorted by their top
        /// position after RepositionAllLabels.
        /// </summary>
        private List<LabelShape> m_allLabels = new List<LabelShape>();

        /// <summary>
        /// Images loaded by InitResources; m_flowSymbol is replaced and the old one disposed on
        /// each DrawSection_Pipe.
        /// </summary>
        private Bitmap m_flowAgainst;
        private Bitmap m_flowIn;
        private Bitmap m_flowSymbol;
        private Image _flowUnknown;
        /// <summary>
        /// Width of the observation scroll bar while it is visible, otherwise 0. It is recalculated
        /// on every paint so the slider and its text stay left of the bar.
        /// </summary>
        private int m_paddingRight = 0;

        /// <summary>
        /// Top-right indicator for section general methods. It is created only when the work order
        /// module is on, and its count is kept in m_numSectionGeneralMethods.
        /// </summary>
        private SectionGeneralMethodsShape m_sectionGeneralMethodsShape;
        private Bitmap m_sectionGeneralMethodsImage;
        private int m_numSectionGeneralMethods;

        /// <summary>
        /// Used to add catalog item text to observation labels; null when DrawSection got an empty
        /// catalog key.
        /// </summary>
        private CatalogHelper m_catalogHelper;

        /// <summary>
        /// When set, DrawSection_Pipe drops all node symbols, keys and inlets.
        /// </summary>
        private bool m_boreHoleInspection;

        private ContextMenuStrip m_contextMenu;
        private readonly ToolStripMenuItem m_contextMenuShowContinuousDefects = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_contextMenuShowWorkOrders = new ToolStripMenuItem();

        /// <summary>
        /// Checked once, in AddGraphExtensions during construction.
        /// </summary>
        public bool UseGraphExtensions { get; private set; } = true;

        public VisualPipe VisualPipe { get; set; }

        [Description("Is this a graph for a section or a lateral")]
        [DefaultValue(false)]
        public bool SectionDrawing { get; set; }

        /// <summary>
        /// Supplies observations, AI observations and section keys; it must be set before a section
        /// is drawn.
        /// </summary>
        public GraphDataProvider DataProvider { get; internal set; }

        public PipeNetworkDrawing()
        {
            // Double buffering avoids flicker, because every mouse move that changes the slider or
            // a highlight repaints the whole control.
            DoubleBuffered = true;
            Settings.Padding(5f);
            Settings.PaddingLeft = 30f;
            m_sliderBrush        = new SolidBrush(m_colorRed);
            m_sliderBrushMoving  = new SolidBrush(m_colorRedMoving);
            m_sliderPen          = new Pen(m_colorRed);
            m_font               = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_fontBold           = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            // Graphics wrapper that collects the highlight regions used for hit testing;
            // CollectHighLightRegions refills it after each shape rebuild.
            WC_Graphics          = new WCGraphicsScreen(null, null);

            // These texts are static on WorkOrderShape, so every instance of this control writes
            // the same shared values.
            WorkOrderShape.TextStart = Txt(CLASS_NAME, "WorkOrder-Start", "Start");
            WorkOrderShape.TextEnd   = Txt(CLASS_NAME, "WorkOrder-End", "End");
            WorkOrderShape.TextMid   = Txt(CLASS_NAME, "WorkOrder-Mid", "Mid");

            // Extensions must exist before the context menu is first opened, because
            // ContextMenu_Opening lists them.
            AddGraphExtensions();
            PrepareContexMenu();
        }

        private void AddGraphExtensions()
        {
            // UseGraphExtensions defaults to true and has a private setter, so the one extension
            // is added for every instance.
            if (UseGraphExtensions)
            {
                m_extensions.Add(new HaddmsExtension());
            }
        }

        private void PrepareContexMenu()
        {
            // The menu's items are not added here. ContextMenu_Opening rebuilds the list on every
            // opening; the two fixed items keep their checked state between openings.
            m_contextMenu = new ContextMenuStrip();
            ContextMenuStrip = m_contextMenu;
            m_contextMenu.Opening += ContextMenu_Opening;

            // Both checkable items trigger a full redraw. ShowContinuousDefects and ShowWorkOrders
            // read their Checked state directly.
            m_contextMenuShowContinuousDefects.Click += ContextMenuRefresh_Click;
            m_contextMenuShowContinuousDefects.Text = Txt(CLASS_NAME, "ShowContinuousDefects", "Show Continuous Defects");
            m_contextMenuShowContinuousDefects.Checked = true;
            m_contextMenuShowContinuousDefects.CheckOnClick = true;
            m_contextMenuShowContinuousDefects.Image = Properties.Resources.ContDefectIcon;

            m_contextMenuShowWorkOrders.Click += ContextMenuRefresh_Click;
            m_contextMenuShowWorkOrders.Text = Txt(CLASS_NAME, "ShowWorkOrders", "Show Work Orders");
            m_contextMenuShowWorkOrders.Checked = true;
            m_contextMenuShowWorkOrders.CheckOnClick = true;
            m_contextMenuShowWorkOrders.Image = Properties.Resources.WorkOrderIcon;
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // SourceControl is null when the menu is not opened from a control; the menu then
            // opens empty.
            var control = m_contextMenu.SourceControl;
            var dropItem = m_contextMenu.OwnerItem as ToolStripDropDownItem;

            // New extension items are created on each opening, so clearing first avoids
            // duplicates.
            m_contextMenu.Items.Clear();

            if (control != null)
            {
                m_contextMenu.Items.Add(m_contextMenuShowContinuousDefects);
                m_contextMenu.Items.Add(m_contextMenuShowWorkOrders);

                // CanUseExtension depends only on the current project template, not on the
                // extension, so it lets either all of them through or none.
                foreach (var item in m_extensions.Where(x => CanUseExtension() && !string.IsNullOrWhiteSpace(x.ContextMenuText)))
                {
                    // The Tag carries the extension, so ContextMenuRefresh_Click knows which one
                    // was chosen.
                    var extensionItem = (ToolStripMenuItem)m_contextMenu.Items.Add(item.ContextMenuText);
                    extensionItem.Checked = item.IsActive;
                    extensionItem.Tag = item;
                    extensionItem.Click += ContextMenuRefresh_Click;
                }
            }
            // Opening is never cancelled, even when the list stays empty.
            e.Cancel = false;
        }

        bool CanUseExtension()
        {
            // Asks the feature switch whether the extension may be used for the current template
            // section; a missing template section passes a null name.
            return WrcAndDmsFeatures.PipeNetworkDrawing_CanUseHADDMSExtension(WCProject.CurrentProject.CurrentTemplateSection?.Name);
        }

        private void ContextMenuRefresh_Click(object sender, EventArgs e)
        {
            // The fixed items have no Tag, so clicking one passes null and switches off any active
            // extension as well.
            var item = (ToolStripMenuItem)sender;
            UpdateActiveExtensionStatus(item.Tag as IGraphExtension);
            // Hides the section general view before the graph is rebuilt with the new settings.
            VisualPipe.ShowSectionGeneral(false);
            RefreshDrawData();
        }

        private void UpdateActiveExtensionStatus(IGraphExtension extension)
        {
            // The current extension is always switched off first; the steps below decide whether
            // another one takes its place.
            if (m_activeExtension != null)
            {
                m_activeExtension.IsActive = false;
            }

            // Choosing the already active extension toggles it off. For example, active A clicked
            // again leaves none active, and active A with B clicked leaves only B active.
            if (m_activeExtension == extension)
            {
                m_activeExtension = null;
                return;
            }

            m_activeExtension = extension;
            if (m_activeExtension != null)
            {
                m_activeExtension.IsActive = true;
            }
        }

        public void InitResources()
        {
            // CreateShape_SectionGeneralMethods reads m_sectionGeneralMethodsImage, so this must
            // run before a section is drawn with the work order module on.
            m_flowAgainst = GetResourceBitmap("Symbol", "flowAgainst.png");
            m_flowIn = GetResourceBitmap("Symbol", "flowIn.png");
            // The unknown-flow image comes from the shared resource assembly, not from a file
            // under the root folder.
            _flowUnknown = global::ValvaRia.SharedResources.Resources.TryToLoadFromResources("FlowUnknown");
            m_sectionGeneralMethodsImage = GetResourceBitmap("Symbol", "TriangleYellow32hp.png");
        }

        private Bitmap GetResourceBitmap(string dirName, string fileName)
        {
            // Builds RootFolder/Common/Resources/dirName/fileName; the Bitmap constructor throws
            // if the file is missing or unreadable.
            return new Bitmap(System.IO.Path.Combine(System.IO.Path.Combine(V9DataStructure.RootFolder, "Common", "Resources"), dirName, fileName));
        }

        private bool _isDisposed_PipeNetworkDrawing;

        /// <summary>
        /// Resources created in the constructor and the current flow symbol are disposed here. The
        /// bitmaps loaded in InitResources stay undisposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose call releasing the brushes, pen and fonts twice.
            if (_isDisposed_PipeNetworkDrawing)
            {
                return;
            }
            _isDisposed_PipeNetworkDrawing = true;
            if (disposing)
            {
                WC_Graphics?.Dispose();
                m_sliderBrush.Dispose();
                m_sliderBrushMoving.Dispose();
                m_sliderPen.Dispose();
                m_font.Dispose();
                m_fontBold.Dispose();
                m_flowSymbol?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region interface
        public float GetCurrentDistance()
        {
            // The distance last set by a drag or by SetCurrentDistance, not recomputed from the
            // current scale.
            return m_distanceSliderDistance;
        }

        public void SetCurrentDistance(float distance)
        {
            // External updates are ignored while the user is dragging, so the slider does not
            // fight the mouse.
            if (IsMovingDistanceSlider)
            {
                return;
            }

            // The y comes from the current scale, and the given distance is stored as is rather
            // than recomputed from the rounded pixel.
            RepositionDistanceSlider(GetYPositionFromUnit(distance), distance);
        }
        #endregion

        private void RepositionDistanceSlider(float y, float? distance = null)
        {
            // Casting truncates the fraction, for example 123.9 becomes 123.
            RepositionDistanceSlider((int) y, distance);
        }

        private void RepositionDistanceSlider(int y, float? distance = null)
        {
            // Clamped to 5 px inside the client area; with Height 300, y = -20 becomes 5 and y =
            // 400 becomes 295.
            y = Math.Max(y, 5);
            y = Math.Min(y, this.ClientRectangle.Height - 5);
            // When the pixel is unchanged nothing is updated, including the stored distance, even
            // if a different distance was passed.
            if (y.Equals(m_distanceSliderY))
            {
                return;
            }
            m_distanceSliderY = y;
            // Without a given distance it is derived from the clamped pixel, so a drag past the
            // pipe end reports a distance beyond the draw range.
            m_distanceSliderDistance = distance == null ? GetUnitPositionFromY(m_distanceSliderY) : (float) distance;
            // Only user drags notify VisualPipe, so calls from SetCurrentDistance do not echo back
            // to the caller.
            if (IsMovingDistanceSlider)
            {
                VisualPipe.DistanceChanged(m_distanceSliderDistance);
            }
            Invalidate();
        }

        private void InitSymbols()
        {
                // A section drawing uses manholes and inlet stubs at both ends. A lateral starts
                // with error symbols and no stubs; DrawSection_Pipe then picks real symbols from
                // the node types.
                if(SectionDrawing)
                {
                    m_startSymbol = CreateShape_Section_Manhole;
                    m_endSymbol = CreateShape_Section_Manhole;
                    m_startInOutletSymbol = this.CreateShape_Section_InOutlets;
                    m_endInOutletSymbol = this.CreateShape_Section_InOutlets;
                }
                else
                {
                    m_startSymbol = CreateShape_Lateral_SymbolError;
                    m_endSymbol = CreateShape_Lateral_SymbolError;
                    // Returning null makes DrawSection_Pipe use a fixed 20 px space instead of a
                    // stub height.
                    m_startInOutletSymbol = (n,g) => null;
                    m_endInOutletSymbol = (n,g)=> null;
                }
            }

        private GraphShape CreateShape_Lateral_SymbolError(Model.Node n, Model.Section s)
        {
            // 1.5 manholes wide and one tall; with ManholeSize 44 it is 66 x 44, centred with Left
            // = m_CenterX - 33.
            var shapeRectangle = new Rectangle(0,
                                               0,
                                               (int)(Settings.ManholeSize * 1.5f),
                                               (int)(Settings.ManholeSize));
            return new LateralErrorSymbolShape() { ShapeRectangle = shapeRectangle, Left = m_CenterX - (shapeRectangle.Width / 2) };
        }

        private GraphShape CreateShape_Lateral_SymbolManhole(Model.Node node, Model.Section section)
        {
            return CreateShape_Section_Manhole(node, section, new ManholeShape());
        }

        private GraphShape CreateShape_Lateral_SymbolSection(Model.Node n, Model.Section section)
        {
            return CreateShape_Lateral_SymbolSection(n, section, new LateralSymbolShape());
        }

        private GraphShape CreateShape_Lateral_SymbolSection_Abort(Model.Node n, Model.Section section)
        {
            return CreateShape_Lateral_SymbolSection(n, section, new LateralAbortSymbolShpae());
        }

        private GraphShape CreateShape_Lateral_SymbolSection(Model.Node n, Model.Section section, GraphShape shape)
        {
            // Two manholes wide and 0.7 tall (88 x 30 for size 44), raised 4 px; it links to the
            // parent section when SectionRefForLateral is set.
            var shapeRectangle = new Rectangle(0,
                                               0,
                                               (int)(Settings.ManholeSize * 2f),
                                               (int)(Settings.ManholeSize * 0.7f));
            shape.ShapeRectangle = shapeRectangle;
            shape.Top = -4;
            shape.Left = m_CenterX - (shapeRectangle.Width / 2);
            if (section.SectionRefForLateral != null)
            {
                // A missing key shows as an empty name in the tooltip.
                var key = DataProvider.GetSectionKey(section.SectionRefForLateral.Value) ?? string.Empty;
                shape.ToolTip = Txt(CLASS_NAME, "GotoSection", "go to Section: {0}", key);
                shape.IsClickable = true;
                shape.Click = () => VisualPipe.ShowSelectedObject(section.SectionRefForLateral ?? Guid.Empty, typeof(SECTION));
            }
            // A node click, when there is a node, replaces the tooltip and click set above, so the
            // node link wins.
            AddOnNodeClick(n, shape);
            return shape;
        }

        private GraphShape CreateShape_Lateral_SymbolOther(Model.Node n, Model.Section section)
        {
            return CreateShape_Lateral_SymbolOther(n, section, new LateralOtherSymbolShape(abortSymbol: false));
        }

        private GraphShape CreateShape_Lateral_SymbolOther_Abort(Model.Node n, Model.Section section)
        {
            return CreateShape_Lateral_SymbolOther(n, section, new LateralOtherSymbolShape(abortSymbol: true));
        }

        private GraphShape CreateShape_Lateral_SymbolOther(Model.Node n, Model.Section section, GraphShape shape)
        {
            // Half a manhole square (22 x 22 for size 44), centred one pixel left of the axis.
            var shapeRectangle = new Rectangle(0,
                                               0,
                                               (int)(Settings.ManholeSize * 0.5f),
                                               (int)(Settings.ManholeSize * 0.5f));
            shape.ShapeRectangle = shapeRectangle;
            shape.Left = m_CenterX - (shapeRectangle.Width / 2) - 1;
            AddOnNodeClick(n, shape);
            return shape;
        }

        private GraphShape CreateShape_AbortInspection(int translateY)
        {
            // One manhole wide and 0.3 tall (44 x 13), vertically centred on translateY.
            var shapeRectangle = new Rectangle(0,
                                               0,
                                               (int)(Settings.ManholeSize),
                                               (int)(Settings.ManholeSize * 0.3f));
            return new AbortInspectionShape()
            {
                ShapeRectangle = shapeRectangle,
                Left = m_CenterX - (shapeRectangle.Width / 2),
                Top = translateY - (shapeRectangle.Height / 2)
            };
        }

        private GraphShape CreateShape_OverlappingAbortInspection(int translateY)
        {
            // A zero-height rectangle placed in absolute coordinates at translateY, unlike the
            // other shapes, which are offset later through Top.
            int left = (int)(m_CenterX - (Settings.ManholeSize / 2f));
            return new OverlappingAbortInspectionShape()
            {
                ShapeRectangle = new Rectangle(left, translateY, (int)(Settings.ManholeSize), 0)
            };
        }

        private float LabelXPosition()
        {
            // 40 px right of the manhole edge. With PaddingLeft 30, left alignment and size 44,
            // m_CenterX is 52 and labels start at 114.
            return m_CenterX + Settings.ManholeSize / 2 + 40f;
        }

        public void ResetGraphic()
        {
            // A fresh list replaces the old one, so the drawing stays empty until RefreshDrawData
            // loads new observations.
            m_observationList = new List<Model.SectionObservation>();
            m_section = null;

            m_numSectionGeneralMethods = 0;

            ResetDrawObjects();
        }

        private void ResetDrawObjects()
        {
            // toolTip belongs to the base control.
            if (toolTip != null)
            {
                // Prevent tooltips when no longer hovering an item in collection
                toolTip.RemoveAll();
            }
            m_drawList.Clear();
            m_drawListOnTop.Clear();
            m_ObsLabelShapes.Clear();
            m_ExtraLabelShapes.Clear();
            m_workorderShapes.Clear();
            m_workorderLabelShapes.Clear();
            m_contDefectShapes.Clear();
            // Resets the symbol factories, so lateral choices from the previous drawing do not
            // carry over.
            InitSymbols();
        }

        private void InitSectionDrawing()
        {
            ResetDrawObjects();

            // The draw size must be set before the centre, since centre and right alignment read
            // m_DrawSize.Width.
            SetDrawSize();
            SetCenterX_TopDown();
            // Zeroed here and set again by DrawSection_Pipe, before Create_ObsLabelAndPosition
            // reads them.
            m_startSymbolHeightY = 0f;
            m_endSymbolHeightY   = 0f;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            // Recomputed per paint, so the slider line and text adjust as soon as the scroll bar
            // appears or disappears.
            m_paddingRight = 0;
            if (VisualPipe != null && VisualPipe.ObsScrollBar.Visible)
            {
                m_paddingRight = VisualPipe.ObsScrollBar.Size.Width;
            }

            Rectangle area = this.ClientRectangle;
            // Static, so all label shapes share the height of whichever control painted last.
            LabelShape.heightClientArea = area.Height;

            // Paint order sets the layering: label bodies, pipe shapes, slider, label text,
            // continuous defects, work order bars and their labels, and finally the top list.
            foreach (LabelShape shape in this.m_ObsLabelShapes)
            {
                shape.Draw(g);
            }

            foreach (LabelShape shape in this.m_ExtraLabelShapes)
            {
                shape.Draw(g);
            }

            foreach (GraphShape shape in this.m_drawList)
            {
                shape.Draw(g);
            }

            // The slider is painted over the pipe but under the label text, so text stays
            // readable.
            this.DrawDistanceSlider(g);

            // draw text last so that it is not covered
            foreach (LabelShape shape in this.m_ObsLabelShapes)
            {
                shape.drawLabel(g, m_font);
            }
            
            // draw text last so that it is not covered
            foreach (LabelShape shape in this.m_ExtraLabelShapes)
            {
                shape.drawLabel(g, m_font);
            }

            foreach (ContDefectShape shape in this.m_contDefectShapes)
            {
                shape.Draw(g);
            }

            foreach (WorkOrderShape shape in this.m_workorderShapes)
            {
                shape.Draw(g);
            }
            
            foreach (WorkOrderLabelShape shape in this.m_workorderLabelShapes)
            {
                shape.drawLabel(g, m_font);
            }
            
            foreach (GraphShape shape in this.m_drawListOnTop)
            {
                shape.Draw(g);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // The rebuild runs before the base handler, so the layout already uses the new size.
            RefreshDrawData();
            base.OnResize(e);
        }

        public void RefreshDrawData()
        {
            // Nothing is rebuilt until DrawSection has set a section.
            if (m_section != null)
            {
                // Observations are reloaded on every refresh, so resizing or toggling a menu item
                // also picks up changed data.
                m_observationList = DataProvider.PrepareSectionObservations(m_section.InspectionId);
                foreach (var graphExtension in m_extensions.Where(x => x.IsActive))
                {
                    graphExtension.AdjustDataForGraph(m_section, m_observationList);
                }

                // Continuous defects are built first, because ConstructDrawObjects ends in
                // UpdateLinearGraphShapes, which reads m_contDefects.
                ConstructContDefectObjects();
                ConstructDrawObjects();
                // Runs last and calls SetWorkOrders, which rebuilds the linear shapes a second
                // time with the current work orders.
                ConstructWorkOrderPositions();

                Invalidate();
            }
        }

        private void ConstructWorkOrderPositions()
        {
            // The filtered copy matters because SetWorkOrders clears m_workorders before refilling
            // it from the list passed in.
            var workOrders = m_workorders ?? new List<WorkOrder>();
            // Orders whose JobPos type flag is true are only counted for the general-methods
            // indicator and get no bar. For example, 5 orders with 2 flagged give a count of 2 and
            // 3 bars.
            var sectionGeneralMethodsCount = workOrders.Count(t => t.JobPos.V_POS_Type == true);
            workOrders = workOrders.Where(t => t.JobPos.V_POS_Type != true).ToList();
            UpdateSectionGeneralMethodsInfo(sectionGeneralMethodsCount);
            SetWorkOrders(workOrders);
        }

        private void DrawDistanceSlider(Graphics g)
        {
            // No slider without a section or observations.
            if (m_section == null || m_observationList.Count == 0)
            {
                return;
            }
            // An 18 px square at the left edge centred on the slider y, with a line from its right
            // edge to the scroll bar.
            var sliderRectangle = SliderRectangle();
            g.FillRectangle(m_sliderBrush, sliderRectangle);
            if (IsMovingDistanceSlider)
            {
                g.DrawRectangle(Pens.Black, sliderRectangle);
            }
            g.DrawLine(m_sliderPen, m_distanceSliderSize, m_distanceSliderY, ClientRectangle.Width - m_paddingRight, m_distanceSliderY);
            using (var stringFormat = new StringFormat())
            {
                stringFormat.Alignment = StringAlignment.Far;
                stringFormat.LineAlignment = StringAlignment.Far;
                // The text is right aligned and sits just above the line, because Far line
                // alignment puts its bottom at the slider y; 1234.5 shows as 1,234.50 in a culture
                // with comma separators.
                g.DrawString(m_distanceSliderDistance.ToString("#,##0.00"), m_font, m_sliderBrush,
                             ClientRectangle.Width - 3 - m_paddingRight,
                             m_distanceSliderY, stringFormat);
            }
        }

        public void UpdateSectionGeneralMethodsInfo(int numSectionGeneralMethods)
        {
            // Returns until CreateShape_SectionGeneralMethods has made the shape, which only
            // happens with the work order module on.
            if(m_sectionGeneralMethodsShape == null)
            {
                return;
            }
            m_numSectionGeneralMethods = numSectionGeneralMethods;
            m_sectionGeneralMethodsShape.Visible = numSectionGeneralMethods == 0;

            // The shape needs a Graphics to measure its count text, so a temporary one is created
            // and disposed.
            using (Graphics g = this.CreateGraphics())
            {
                m_sectionGeneralMethodsShape.SetNumberOfMethods(numSectionGeneralMethods, g);
            }

            Invalidate();
        }

        /// <summary>
        /// Old interface call
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="showingJobGeneralMethods"></param>
        public void UpdateJobGeneralMethodsInfo(JOBPOS[] positions, bool showingJobGeneralMethods)
        {
            // No more general methods
            return;
        }

        /// <summary>
        /// Old interface call
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="showingSectionGeneralMethods"></param>
        public void UpdateSectionGeneralMethodsInfo(JOBPOS[] positions, bool showingSectionGeneralMethods)
        {
            // A null array leaves the indicator unchanged; otherwise only the number of positions
            // is used.
            if (positions != null)
            {
                UpdateSectionGeneralMethodsInfo(positions.Length);
            }            
        }

        public bool IsSectionGeneralMethodsDropTarget()
        {
            // False until the indicator exists.
            if (m_sectionGeneralMethodsShape == null)
            {
                return false;
            }
            return m_sectionGeneralMethodsShape.DropTarget;
        }

        protected override void HighLightDropTargetRegion(WCHighLightRegion hl)
        {
            // Only shapes marked IsDropTarget, such as observation labels, become drop targets;
            // others are ignored.
            var shape = hl.Tag as GraphShape;
            if (!shape.IsDropTarget)
            {
                return;
            }
            m_newHighLightDropTargetRegion = hl;
        }

        public void OnDragOver_public(DragEventArgs dragevent)
        {
            OnDragOver(dragevent);
        }

        protected override void OnDragOver(DragEventArgs dragevent)
        {
            // The previous target is saved and the field cleared, so the base hit test can call
            // HighLightDropTargetRegion to set a new one.
            var dropTarget = m_newHighLightDropTargetRegion;
            
            m_newHighLightDropTargetRegion = null;
            base.OnDragOver(dragevent);


            // DropTarget flags are switched and the control redrawn only when the target under the
            // cursor changed.
            if (m_newHighLightDropTargetRegion != dropTarget)
            {
                if (dropTarget != null)
                {
                    ((GraphShape) dropTarget.Tag).DropTarget = false;
                }
                if (m_newHighLightDropTargetRegion != null)
                {
                    ((GraphShape) m_newHighLightDropTargetRegion.Tag).DropTarget = true;
                }
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // If the left button is no longer down (for example released outside the control), the
            // drag stops on the next move.
            if (IsMovingDistanceSlider)
            {
                if (e.Button == MouseButtons.Left)
                {
                    RepositionDistanceSlider(e.Y + m_distanceSliderMovingCorrection);
                }
                else
                {
                    m_lastStopDistanceSlider = DateTime.Now;
                    IsMovingDistanceSlider = false;
                }
                // Refresh paints at once rather than waiting, so the slider follows the mouse
                // smoothly.
                Refresh();
            }

            // A synthetic drag event in screen coordinates lets plain mouse moves reuse the drop
            // target detection in OnDragOver.
            var dragEvent = new DragEventArgs(null, 0, PointToScreen(new Point(e.X, e.Y)).X, PointToScreen(new Point(e.X, e.Y)).Y, DragDropEffects.None, DragDropEffects.None);
            // Moving an order inside the control places the preview at the cursor. Leaving the
            // control clears the preview, and a release then counts as dropping outside.
            if (m_isMovingWorkOrder && !m_isSelectWorkOrder)
            {            
                OnDragOver(dragEvent);
                if(ClientRectangle.Contains(new Point(e.X, e.Y)))
                {
                    SetDragWorkOrder(m_workOrder_Move_Size, PointToScreen(new Point(e.X, e.Y)));
                }
                else
                {
                    m_workorderDrag.Clear();
                    UpdateLinearGraphShapes();
                }
            }

            // Resizing keeps the start and moves the end; the end snaps to a target label's
            // distance and never passes the draw end.
            if (m_isSizeingWorkOrder)
            {
                OnDragOver(dragEvent);
                // Example: order at 3.00, cursor at 5.257 and draw end 10 give a length of 2.257;
                // a cursor above the start gives a negative length, raised to the minimum 0.01.
                var destY = (decimal)Math.Min(m_drawLengthEnd, GetUnitPositionFromY(e.Y));
                if (m_newHighLightDropTargetRegion != null)
                {
                    destY = ((LabelShape) m_newHighLightDropTargetRegion.Tag).Distance;
                }
                destY = Math.Min((decimal)m_drawLengthEnd, destY);
                var newLength = destY - m_workOrder_Move_Size.Distance;

                m_workOrder_Move_Size.SetLength(Math.Max(0.01M, newLength));

                UpdateLinearGraphShapes();
            }

            // A selected order becomes a move only after a vertical move of more than 10 px, so a
            // small jitter while clicking does not drag it.
            if (m_isSelectWorkOrder && Math.Abs(e.Y - m_mouseDownSelectWorkOrder.Y) > 10)
            {
                m_isSelectWorkOrder = false;
                MoveWorkOrder(m_workOrder_Move_Size, new Point(e.X, e.Y));
            }

            // Same pattern as OnDragOver: clear, let the base hit test report the region under the
            // cursor, then compare.
            var lastHl = m_newHighLightRegion;
            m_newHighLightRegion = null;
            base.OnMouseMove(e);
            // Hover highlighting is frozen while the slider or a work order is being dragged or
            // resized.
            if (!IsMovingDistanceSlider && !m_isMovingWorkOrder && !m_isSizeingWorkOrder && m_newHighLightRegion != lastHl)
            {
                if (lastHl != null)
                {
                    ((GraphShape) lastHl.Tag).HighLight = false;
                }
                if (m_newHighLightRegion != null)
                {
                    ((GraphShape) m_newHighLightRegion.Tag).HighLight = true;
                }

                Invalidate();
            }
            updateCursor(e);
        }

        protected override void HighLightRegion(WCHighLightRegion hl)
        {
            m_newHighLightRegion = hl;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A left press on the slider starts a slider drag; any other left press sets the work
            // order move flag, which does nothing on release unless an order was selected or
            // dragged.
            if (!IsMovingDistanceSlider && e.Button == MouseButtons.Left)
            {
                if (IsMouseOverSlider(e))
                {
                    IsMovingDistanceSlider = true;
                    // Stores how far the slider is from the cursor so later positions keep that
                    // gap.
                    m_distanceSliderMovingCorrection = m_distanceSliderY - e.Y;
                    RepositionDistanceSlider(m_distanceSliderY);
                }
                else
                {
                    m_isMovingWorkOrder = true;
                }
            }

            updateCursor(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The final slider position is applied before the flag is cleared, so VisualPipe still
            // gets the last distance.
            if (IsMovingDistanceSlider && e.Button == MouseButtons.Left)
            {
                m_lastStopDistanceSlider = DateTime.Now;
                RepositionDistanceSlider(e.Y + m_distanceSliderMovingCorrection);
                IsMovingDistanceSlider = false;
            }

            if (m_isMovingWorkOrder)
            {
                m_isMovingWorkOrder = false;
                // A preview in the drag list means the drop was inside the control: the order is
                // committed at the release point, and its label stops showing the distance.
                if (m_workorderDrag.Count > 0)
                {
                    var workOrder = m_workorderDrag[0];
                    workOrder.ShowDistanceOnLabel = false;
                    AddWorkOrder(workOrder, true, PointToScreen(new Point(e.X, e.Y)));
                }
                else if (m_workOrder_Move_Size != null && !m_isSelectWorkOrder)
                {
                    // A move that ends with no preview, meaning the pointer left the control,
                    // tells the work order panel to delete the order; a plain click-select is
                    // excluded.
                    VisualPipe.NotiFyWorkOrderPanel_Delete(m_workOrder_Move_Size.JobPos);
                }

                m_workOrder_Move_Size = null;
            }
            if (m_isSizeingWorkOrder)
            {
                // The panel is told about the new length only for orders that already have a job
                // position.
                if (m_workOrder_Move_Size.JobPos != null)
                {
                    VisualPipe.NotiFyWorkOrderPanel_Edit(m_workOrder_Move_Size.JobPos);
                }

                m_isSizeingWorkOrder = false;
                m_workOrder_Move_Size.ShowDistanceOnLabel = false;
                m_workOrder_Move_Size.ShowMidDistance = false;
                m_workOrder_Move_Size = null;
                // Clears any label left marked as a drop target by snapping during the resize.
                ResetDropTarget();
                UpdateLinearGraphShapes();
            }

            // A click that never became a move just ends the selection.
            if (m_isSelectWorkOrder)
            {
                m_isSelectWorkOrder = false;
                m_workOrder_Move_Size = null;
            }

            base.OnMouseUp(e);
        }

        private void updateCursor(MouseEventArgs e)
        {
            // The hand cursor marks the slider; a highlighted shape then may override it with its
            // own cursor.
            Cursor cursor = Cursors.Default;
            if (IsMovingDistanceSlider || IsMouseOverSlider(e))
            {
                cursor = Cursors.Hand;
            }

            GraphShape shape = null;
            if (m_newHighLightRegion != null)
            {
                shape = m_newHighLightRegion.Tag as GraphShape;
            }
            if (shape != null && shape.HighLight)
            {
                cursor = shape.GetHighlightCursor();
            }

            Cursor = cursor;
        }

        private bool IsMouseOverSlider(MouseEventArgs e)
        {
            // No hit on the slider without a section, even though the rectangle may still be
            // within view.
            if (m_section == null)
            {
                return false;
            }

            return SliderRectangle().Contains(e.X, e.Y);
        }

        private Rectangle SliderRectangle()
        {
            // Same 18 x 18 square that DrawDistanceSlider fills.
            return new Rectangle(0, m_distanceSliderY - (m_distanceSliderSize / 2), m_distanceSliderSize, m_distanceSliderSize);
        }

        private bool RepositionLabels(List<LabelShape> labelShapes)
        {
            // Lays labels out in two passes: downward so each starts below the one before, then
            // upward from the bottom edge if the last one overflows. Returns true when the first
            // label would then end above the top margin, which means a scroll bar is needed.
            if (labelShapes.Count == 0)
                return false;

            //dont let long labels overlap
            paddingTopBottom = 2 * labelShapes[0].Height;
            // Example with 13 px labels (margin 26) at natural tops 30, 35 and 60: the second is
            // pushed to 43 and the first is flagged as overlapping; the third stays at 60.
            bool moveTopFurtherDown = false;

            // resetTop puts the label back at its natural position, so moves from earlier layouts
            // do not build up.
            labelShapes[0].resetTop();

            if (labelShapes[0].Top < paddingTopBottom)
            {
                labelShapes[0].Top = paddingTopBottom;
            }

            for (int i = 1; i < labelShapes.Count; i++)
            {
                var prevLabel = labelShapes[i - 1];
                var label = labelShapes[i];
                label.resetTop();

                var prevLabelBottom = prevLabel.Top + prevLabel.Height;
                // Labels are processed in list order, so the caller must sort them by natural
                // position first.
                if (prevLabelBottom > label.Top)
                {
                    label.Top = prevLabelBottom;
                    prevLabel.HasOverlapWithNext = true;
                }
            }

            // Example: with height 300 and a 26 px margin, a last label reaching 290 is pulled up
            // so its bottom is 274, and earlier labels are pushed up until no two overlap.
            var drawBottom = ClientRectangle.Height - paddingTopBottom;
            var lastLabel = labelShapes[labelShapes.Count - 1];
            if (lastLabel.Bottom > drawBottom)
            {
                //move overlapping shapes up so that borders touch
                lastLabel.Top = drawBottom - lastLabel.Height;
                //move current shape int list
                for (int i = labelShapes.Count - 2; i >= 0; i--)
                {
                    var prevLabel = labelShapes[i];
                    var label = labelShapes[i + 1];
                    // Only labels that actually overlap are moved, and each one moved is flagged,
                    // so AfterRepositionWorkOrderLabels can group the chain.
                    if (prevLabel.Top + prevLabel.Height > label.Top)
                    {
                        prevLabel.Top = label.Top - prevLabel.Height;
                        prevLabel.HasOverlapWithNext = true;
                    }
                }
                //dont let first element go over border
                //repositioning remaining shapes
                moveTopFurtherDown = labelShapes[0].Top < paddingTopBottom;
            }

            return moveTopFurtherDown;
        }

        private void UpdateScrollBar(List<LabelShape> labelShapes, bool showScrollBar)
        {
            // The offset is reset first, so without a scroll bar the text shapes draw at their
            // laid-out positions.
            TextShape.scrollOffset = 0;
            if (!showScrollBar)
            {
                if (VisualPipe.ObsScrollBar.Visible)
                {
                    VisualPipe.ObsScrollBar.Visible = false;
                }
                return;
            }

            // The number of whole labels that fit between the margins; with height 300, a 26 px
            // margin and 13 px labels that is (300 - 52) / 13 = 19.
            int numVisibleLabels = (ClientRectangle.Height - 2 * paddingTopBottom) / labelShapes[0].Height;
            int lastIndex = labelShapes.Count - 1;

            // On first display the bar starts at the top; later calls keep the user's position and
            // only clamp it.
            if (!VisualPipe.ObsScrollBar.Visible)
            {
                VisualPipe.ObsScrollBar.Visible = true;
                VisualPipe.ObsScrollBar.Maximum = lastIndex;
                VisualPipe.ObsScrollBar.LargeChange = numVisibleLabels;
                VisualPipe.ObsScrollBar.Value = 0;
            }
            else
            {
                int oldValue = VisualPipe.ObsScrollBar.Value;
                if (VisualPipe.ObsScrollBar.LargeChange != numVisibleLabels)
                {
                    VisualPipe.ObsScrollBar.LargeChange = numVisibleLabels;
                }
                if (VisualPipe.ObsScrollBar.Maximum != lastIndex)
                {
                    VisualPipe.ObsScrollBar.Maximum = lastIndex;
                }

                // The highest value that still fills the view; with 40 labels and 19 visible it is
                // 39 - 18 = 21.
                var maxScrollbarValue = lastIndex - (numVisibleLabels - 1);
                if (oldValue > maxScrollbarValue)
                {
                    VisualPipe.ObsScrollBar.Value = maxScrollbarValue;
                }
            }

            //handle scrolling of text shapes
            if (VisualPipe.ObsScrollBar.Value < labelShapes.Count)
            {
                // Shifts all text shapes so the label at the scroll value lands on the top margin.
                TextShape.scrollOffset = paddingTopBottom - labelShapes[VisualPipe.ObsScrollBar.Value].Top;
            }

        }

        public void DrawSection(Model.Section section, Guid catalogPK, bool boreHoleInspection)
        {
            // The slider is parked just above the view and only reappears when
            // ConstructDrawObjects sets the current observation's distance.
            m_distanceSliderDistance = 0;
            m_distanceSliderY        = -m_distanceSliderSize;
            ResetGraphic();
            m_section      = section;
            m_boreHoleInspection = boreHoleInspection;

            m_catalogHelper = null;
            // An empty catalog key means no catalog text is added to labels.
            if (catalogPK != Guid.Empty)
            {
                m_catalogHelper = CatalogHelper.GetCatalogHelper(catalogPK);
            }
            RefreshDrawData();
        }

        private void ConstructContDefectObjects()
        {

            // Keyed by defect number, so when two observations start the same number, the later
            // one replaces the earlier one.
            var contDefects = new Dictionary<int, ContDefect>();

            foreach (var item in m_observationList.Where(x => x.ContinousCode == ContinousDefectCode.Start))
            {
                // Distance and length come from the start observation itself; finish observations
                // are not read here.
                contDefects[item.ContnousDefectNumber] = new ContDefect(item.ContnousDefectNumber, item.Distance, item.Length);
            }
            m_contDefects = contDefects.Select(t => t.Value).ToList();
        }

        #region WorkOrders

        public void SetWorkOrders(List<WorkOrder> workOrderSrc)
        {
            // The drag preview is also dropped, so a refresh cancels any preview on screen.
            m_workorders.Clear();
            m_workorderDrag.Clear();

            AddLinearGraphSorted(m_workorders, workOrderSrc);

            UpdateLinearGraphShapes();
        }

        public void AddWorkOrder(WorkOrder workOrder, bool positionOnMouseLocation = false, Point mouseScreenLocation = default(Point))
        {
            // The drag preview is cleared before the order is placed, so it is not drawn twice.
            m_workorderDrag.Clear();
            workOrder.ShowMidDistance = false;

            AddWorkOrder(m_workorders, workOrder, positionOnMouseLocation, mouseScreenLocation);

            ResetDropTarget();
            // Orders that already have a job position are reported as edited, others as new.
            if (workOrder.JobPos != null)
            {
                VisualPipe.NotiFyWorkOrderPanel_Edit(workOrder.JobPos);
            }
            else
            {
                VisualPipe.NotiFyWorkOrderPanel_New(workOrder, false);
            }
        }

        public void ResetDropTarget()
        {
            // Clears the flag on the shape as well as the field, so the label stops drawing as a
            // drop target.
            if (m_newHighLightDropTargetRegion != null)
            {
                ((GraphShape) m_newHighLightDropTargetRegion.Tag).DropTarget = false;
                m_newHighLightDropTargetRegion = null;
            }
        }

        private void AddWorkOrder(List<WorkOrder> workOrderList, WorkOrder workOrder, bool positionOnMouseLocation, Point mouseScreenLocation)
        {
            // Sets the distance before inserting, so the list is sorted with the new position.
            SetDistance(workOrder, positionOnMouseLocation, mouseScreenLocation);

            AddLinearGraphSorted(workOrderList, new List<WorkOrder>() { workOrder });
            UpdateLinearGraphShapes();
        }

        private void AddLinearGraphSorted<TObj>(List<TObj> linGraphDest, IEnumerable<TObj> linGraphSrc) where TObj : LinearGraphObject
        {
            // Each object gets its insertion index as SortNr and a back reference to this control
            // before List.Sort, which uses the type's own comparison.
            foreach (var workOrder in linGraphSrc)
            {
                workOrder.SortNr = linGraphDest.Count;
                workOrder.pipeNetworkDrawing = this;
                linGraphDest.Add(workOrder);
            }

            // The whole list is re-sorted, so SortNr values are assigned by position in the list
            // before sorting.
            linGraphDest.Sort();
        }

        private bool _in_UpdateLinearGraphShapes = false;
        
        public void UpdateLinearGraphShapes()
        {
            // This guard stops reentrant rebuilds when a shape callback calls back in. Any
            // exception during the rebuild is logged, and the flag is always reset.
            if (_in_UpdateLinearGraphShapes)
            {
                return;
            }
            // Rebuild order: shapes first, then label layout that needs their labels, then hit
            // regions that need final positions.
            _in_UpdateLinearGraphShapes = true;
            try
            {
                ConstructLinearGraphShapes();
                RepositionAllLabels();
                CollectHighLightRegions();
                Invalidate();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Error while building the pipe graph shapes");
                
            }
            finally
            {
                _in_UpdateLinearGraphShapes = false;
            }
        }

        public void SetDistance(WorkOrder workOrder, bool positionOnMouseLocation, Point mouseScreenLocation)
        {
            // Whole-length orders span the pipe and are never repositioned.
            if (workOrder.WholeLength)
            {
                return;
            }
            if (!positionOnMouseLocation)
            {
                return;
            }

            // Snapping to a highlighted observation label takes that observation's exact distance.
            if (m_newHighLightDropTargetRegion != null)
            {
                workOrder.SetDistance(((LabelShape)m_newHighLightDropTargetRegion.Tag).Distance);
            }
            else
            {
                Point pointInControl = this.PointToClient(mouseScreenLocation);
                var newDistance = GetUnitPositionFromY(pointInControl.Y);
                // Rounded to centimetre precision and clamped to the draw range; a cursor position
                // of 4.1267 becomes 4.13, and one above the pipe becomes m_drawLengthStart.
                newDistance = (float)Math.Round(newDistance, 2);
                newDistance = Math.Max(newDistance, m_drawLengthStart);
                newDistance = Math.Min(newDistance, m_drawLengthEnd);
                workOrder.SetDistance((decimal)newDistance);
            }
        }

        public void SetDragWorkOrder(WorkOrder workOrder, Point mouseScreenLocation)
        {
            if (workOrder == null)
            {
                return;
            }

            // Only one preview exists at a time.
            m_workorderDrag.Clear();
            // The preview shows its distance, and a midpoint too when it has a length, so the user
            // can place it exactly.
            workOrder.ShowDistanceOnLabel = !workOrder.WholeLength;
            workOrder.ShowMidDistance = !workOrder.WholeLength && workOrder.Length > 0;
            AddWorkOrder(m_workorderDrag, workOrder, true, mouseScreenLocation);
        }

        public void ClearDragWorkOrder()
        {
            m_workorderDrag.Clear();
            UpdateLinearGraphShapes();
        }

        public void SelectWorkOrder_MouseDown(WorkOrder workOrder, Point mouseClientLocation)
        {
            // Nothing moves yet; OnMouseMove turns this into a move once the cursor travels more
            // than 10 px vertically.
            m_isSelectWorkOrder = true;
            m_mouseDownSelectWorkOrder = mouseClientLocation;
            m_workOrder_Move_Size = workOrder;
        }

        public void MoveWorkOrder(WorkOrder workOrder, Point mouseClientLocation)
        {
            // The order leaves the committed list while it is dragged, so only the preview is
            // drawn; an unknown order is ignored.
            if (!m_workorders.Remove(workOrder))
            {
                return;
            }
            m_isMovingWorkOrder = true;
            m_workOrder_Move_Size = workOrder;

            SetDragWorkOrder(workOrder, PointToScreen(mouseClientLocation));
        }

        public void SizeWorkOrder(WorkOrder workOrder, Point mouseClientLocation)
        {
            // Only committed orders can be resized; OnMouseMove then changes the length until
            // mouse up.
            if (!m_workorders.Contains(workOrder))
            {
                return;
            }

            m_isSizeingWorkOrder = true;
            workOrder.ShowDistanceOnLabel = true;
            workOrder.ShowMidDistance = true;
            m_workOrder_Move_Size = workOrder;
        }
        #endregion

        private void GetDrawLength()
        {
            // Defaults to the whole section, 0 to its length.
            m_drawLengthStart = 0f;
            m_drawLengthEnd = (float)m_section.Length;
            m_drawLength = m_section.Length;

            // The range is narrowed only when some observations are drawn at a manhole centre, so
            // the ordinary observations can use the full pipe height.
            if (!m_observationList.Any(o => ObservationHelpers.ShouldPrintAtManholeCenter(o.TypeFlags)))
            {
                // Do not limit the distance when obserations are at beginning/end of pipes
                return;
            }

            var startDistance = m_drawLengthStart;
            var endDistance = m_drawLengthEnd;

            // The list is taken as sorted by distance, so the first and last ordinary observations
            // give the range. Example: length 50 with ordinary observations at 2.5 and 40 gives
            // 2.5 to 40, a length of 37.5.
            var importantObservations = m_observationList
                .Where(o => !ObservationHelpers.ShouldPrintAtManholeCenter(o.TypeFlags))
                .ToList();
            if (importantObservations.Count > 0)
            {
                startDistance = (float)importantObservations.First().Distance;
                endDistance = (float)importantObservations.Last().Distance;
            }

            // A single ordinary observation, or none, gives a zero span, and the full section
            // length is kept.
            if (endDistance - startDistance <= 0f)
            {
                return;
            }

            m_drawLengthStart = startDistance;
            m_drawLengthEnd = endDistance;

            m_drawLength = m_drawLengthEnd - m_drawLengthStart;
        }

        private void ConstructDrawObjects()
        {
            // Lateral symbols are collected apart from the pipe shapes so their layering can be
            // chosen at the end.
            var drawList = new List<GraphShape>();
            var lateralShapeListAddTop = new List<GraphShape>();

            // This clears m_drawList; DrawSection_Pipe then fills it with pipe and node shapes and
            // sets the scale that label positions need.
            InitSectionDrawing();
            if (m_section == null)
            {
                return;
            }

            GetDrawLength();

            DrawSection_Pipe(m_section);

            //local variables for better readability
            var section     = m_section;
            var labelX      = LabelXPosition();
            // A missing FromNodeIsStart counts as the normal direction.
            bool normalInspectDirection = !m_section.FromNodeIsStart.HasValue || m_section.FromNodeIsStart.Value;
            float currentDistnace = 0;
            var isAI = DataProvider.IsAIInspection(m_section.InspectionId);
            using (Graphics g = this.CreateGraphics())
            {
                //_observationsData sorted by distance
                foreach (var item in m_observationList)
                {
                    // Remembers the distance of the observation that VisualPipe has selected; the
                    // slider moves there after the loop, or to 0 if none matches.
                    if (VisualPipe.CurrentObsId == item.Id)
                    {
                        currentDistnace = (float)item.Distance;
                    }
                    // Each call adds a label to m_ObsLabelShapes and returns the pixel y at which
                    // the lateral symbol is placed.
                    var normalY = Create_ObsLabelAndPosition(section, labelX, g, item.Code, item.SortOrder, item.Observation, item.Distance, item.ReverseInspection, item.TypeFlags, item.Id, isAI);
                    
                    // Observations with any of these three flags also get a lateral symbol; 12 and
                    // 6 o'clock forms go to the top list, and side forms go under the pipe shapes.
                    if (item.TypeFlags.HasFlag((CodeTypeFlag)8192) || item.TypeFlags.HasFlag((CodeTypeFlag)16) || item.TypeFlags.HasFlag((CodeTypeFlag)8))
                    {
                        var lateral_REF = item.SectionRef;
                        if (item.ClockPos == 12)
                        {
                            lateralShapeListAddTop.Add(CreateShape_Section_LateralSymbol_12_OClock(lateral_REF, normalY));
                        }
                        else if (item.ClockPos == 6)
                        {
                            lateralShapeListAddTop.Add(CreateShape_Section_LateralSymbol_6_OClock(lateral_REF, normalY));
                        }
                        else
                        {
                            drawList.Add(CreateShape_Section_LateralSymbol(lateral_REF, normalY, item.ClockPos, normalInspectDirection));
                        }
                    }
                }

                // The separate AI observation set from DataProvider is added, with labels marked
                // as AI, only when the inspection itself is not an AI inspection.
                if (!isAI)
                {
                    DrawAIInspection(g, drawList, lateralShapeListAddTop, normalInspectDirection);
                }
            }
            // Runs after DrawSection_Pipe has set the scale, so the slider lands on the right
            // pixel.
            SetCurrentDistance(currentDistnace);
            // Side laterals come first and are painted under the pipe; 12 and 6 o'clock symbols
            // are appended and painted over it.
            drawList.AddRange(m_drawList);
            m_drawList = drawList;
            m_drawList.AddRange(lateralShapeListAddTop);

            // The indicator is added to the top list only with the work order module on.
            if (Super.TheMainForm.IsWorkOrderModuleOn)
            {
                CreateShape_SectionGeneralMethods();
            }

            UpdateLinearGraphShapes();
        }

        private void DrawAIInspection(Graphics g, List<GraphShape> lateralShapeList, List<GraphShape> lateralShapeList_12OClock, bool withFlowInspection)
        {
            float labelX = LabelXPosition();

            var aiObservations = DataProvider.PrepareSectionAIObservations(m_section.InspectionId);

            foreach (var item in aiObservations)
            {
                // Same label and lateral handling as the main loop in ConstructDrawObjects, with
                // the labels marked as AI.
                var normalY = Create_ObsLabelAndPosition(m_section, labelX, g, item.Code, item.SortOrder, item.Observation, item.Distance, item.ReverseInspection, item.TypeFlags, item.Id, true);

                if (item.TypeFlags.HasFlag((CodeTypeFlag)8192) || item.TypeFlags.HasFlag((CodeTypeFlag)16) || item.TypeFlags.HasFlag((CodeTypeFlag)8))
                {
                    var lateral_REF = item.SectionRef;
                    if (item.ClockPos == 12)
                    {
                        lateralShapeList_12OClock.Add(CreateShape_Section_LateralSymbol_12_OClock(lateral_REF, normalY));
                    }
                    else if (item.ClockPos == 6)
                    {
                        lateralShapeList_12OClock.Add(CreateShape_Section_LateralSymbol_6_OClock(lateral_REF, normalY));
                    }
                    else
                    {
                        lateralShapeList.Add(CreateShape_Section_LateralSymbol(lateral_REF, normalY, item.ClockPos, withFlowInspection));
                    }
                }
            }
        }

        private void RepositionAllLabels()
        {
            // All three label kinds are laid out together so none of them overlap.
            m_allLabels = new List<LabelShape>(m_ObsLabelShapes);
            m_allLabels.AddRange(m_ExtraLabelShapes);
            m_allLabels.AddRange(m_workorderLabelShapes);

            //sort by y distance to pipe. all previous movement should be revert
            for (int i = 0; i < m_allLabels.Count; i++)
            {
                // Overlap flags from the last layout are cleared, and SortNr records the current
                // order for the labels' own comparison.
                m_allLabels[i].HasOverlapWithNext = false;
                m_allLabels[i].SortNr = i;
            }
            m_allLabels.Sort();

            // The returned flag says whether the labels overflow the view and need the scroll bar.
            var moveTopFurtherDown = RepositionLabels(m_allLabels);

            // Sets the pipe edge x that the label leader lines end at.
            AfterRepositionObsLabels();

            // Grouping of work order labels depends on the overlap flags just set by
            // RepositionLabels.
            if (m_workorderLabelShapes.Count > 0)
            {
                AfterRepositionWorkOrderLabels(m_allLabels);
            }

            //sort by display position
            m_allLabels.Sort(CompareLabelsByTop);

            // Called after the sort by top, because the scroll value is used as an index into
            // labels in display order.
            UpdateScrollBar(m_allLabels, moveTopFurtherDown);
        }

        private int CompareLabelsByTop(LabelShape v1, LabelShape v2)
        {
            // Ascending by pixel top, so index 0 is the label highest on screen.
            return v1.Top.CompareTo(v2.Top);
        }

        private void AfterRepositionObsLabels()
        {
            // Pipe centre plus half the pipe width; for size 44 the pipe is 17.6 px wide, giving
            // m_CenterX + 8.
            LabelShape.xPipeEdge = (int)(m_CenterX + (PipeShapeWidth() / 2f));
        }

        private void CollectHighLightRegions()
        {
            // Registers regions in list order; work order bars themselves are not registered, only
            // their labels.
            WC_Graphics.DrawStart();

            CollectHighLightRegions(m_ObsLabelShapes);
            CollectHighLightRegions(m_ExtraLabelShapes);
            CollectHighLightRegions(m_drawList);
            CollectHighLightRegions(m_contDefectShapes);
            CollectHighLightRegions(m_workorderLabelShapes);
            CollectHighLightRegions(m_drawListOnTop);
        }

        /// <summary>
        /// Including highlihgt regions to the sction graph
        /// </summary>
        /// <param name="pipeObjectList">The list of pipe objects with region value</param>
        private void CollectHighLightRegions(IEnumerable<GraphShape> pipeObjectList)
        {
            // Shapes without a highlight region are skipped and so cannot be hovered or clicked.
            foreach (var item in pipeObjectList)
            {
                var highLightRegion = item.GetHighlightRegion();
                if (highLightRegion != null)
                {
                    WC_Graphics.AddHighLightRegion(highLightRegion);
                }
            }
        }


        private void ConstructLinearGraphShapes()
        {
            // Needs a Graphics only to measure label text; it is disposed when the shapes are
            // built.
            using (var g = this.CreateGraphics())
            {
                ConstructLinearGraphShapes(g);
            }
        }
        private void ConstructLinearGraphShapes(Graphics g)
        {
            // Static lane geometry shared by all linear shapes; with size 44, lane 0 starts
            // int(8.8 + 4) = 12 px right of the axis.
            LinearShape.PipeCenterX = m_CenterX;
            LinearShape.LaneZeroOffsetX = (int)(this.PipeShapeWidth() * 0.5 + 4);
            List<LinearGraphObject> graphObjects = new List<LinearGraphObject>();
            // Hidden kinds are left out completely, so they take no lanes and make no labels.
            if (ShowWorkOrders)
            {
                AddLinearGraphSorted(graphObjects, m_workorders);
                AddLinearGraphSorted(graphObjects, m_workorderDrag);
            }
            if (ShowContinuousDefects)
            {
                AddLinearGraphSorted(graphObjects, m_contDefects);
            }

            m_workorderShapes.Clear();
            m_workorderLabelShapes.Clear();
            m_contDefectShapes.Clear();
            List<LinearShape> addedBars = new List<LinearShape>();
            List<LabelShape> newLabels = new List<LabelShape>();
            foreach (var graphObject in graphObjects)
            {
                // Each object builds its own shape type; the rectangle starts as 1 x 1 and Top and
                // Height are then set from distances.
                LinearShape shape = graphObject.newShape();
                shape.ToolTip = graphObject.Name;
                // Point mode applies only to zero-length orders that do not span the whole pipe.
                shape.PointOrder = graphObject.WholeLength ? false : graphObject.Length == 0;
                shape.ShapeRectangle = new Rectangle(0, 0, 1, 1);
                shape.Top = (int)this.GetYPositionFromUnit((float)graphObject.Distance);

                // 10 px is the height of a point item; longer items are sized below.
                shape.Height = 10;
                if (graphObject.WholeLength)
                {
                    shape.Height = (int)this.GetYPositionFromUnit(m_drawLengthEnd) - shape.Top + 1;
                    // For this length type the bar reaches half a manhole past both ends (22 px
                    // each for size 44) to cover the manholes.
                    if (graphObject.LengthType == "REHWL")
                    {
                        int lengthOffset = (int)(Settings.ManholeSize * 0.5f);
                        shape.Top -= lengthOffset;
                        shape.Height += 2 * lengthOffset;
                    }
                }
                else
                {
                    // Lets the object adjust a shape that does not span the pipe before its height
                    // is set.
                    graphObject.whenNotWholeLength(shape);
                    if (graphObject.Length > 0)
                    {
                        shape.Height = (int)this.GetYPositionFromUnit((float)(graphObject.Distance + graphObject.Length)) - shape.Top + 1;
                    }
                    else if (graphObject is WorkOrder)
                    {
                        // A point work order is centred on its distance.
                        shape.Top -= shape.Height / 2;
                    }
                }

                shape.DrawColor = graphObject.DrawColor;

                // Vertical span of this bar with 3 px extra at each end, 1 px wide; it is moved to
                // each earlier bar's x to test for overlap.
                Rectangle workShapeCrossArea = new Rectangle(0, shape.Top - 3, 1, shape.Height + 6);
                Dictionary<int, bool> lanesInUse = new Dictionary<int, bool>();
                foreach (var otherShape in addedBars)
                {
                    workShapeCrossArea.X = otherShape.Left;
                    if (otherShape.ShapeRectangle.IntersectsWith(workShapeCrossArea))
                    {
                        lanesInUse[otherShape.LaneNr] = true;
                    }
                }
                int displayLane;
                // Uses the lowest free lane. Example: bar A at 100-130 px takes lane 0, bar B at
                // 120-140 overlaps it and takes lane 1, and bar C at 200 takes lane 0 again.
                for (displayLane = 0; lanesInUse.ContainsKey(displayLane); displayLane++)
                {
                    ;
                }
                shape.LaneNr = displayLane;

                addedBars.Add(shape);
                newLabels.AddRange(shape.getLabels(g, m_font, graphObject));
            }
            // Bars are split by type for painting and hit testing; labels from every bar go into
            // one list.
            m_workorderShapes = addedBars.Select(s => s as WorkOrderShape).Where(s => s as WorkOrderShape != null).ToList();
            m_contDefectShapes = addedBars.Select(s => s as ContDefectShape).Where(s => s as ContDefectShape != null).ToList();
            m_workorderLabelShapes = newLabels.Select(s => s as WorkOrderLabelShape).ToList();
        }

        /// <summary>
        /// Fills m_workorderLabelShapes
        /// </summary>
        /// <param name="allLabels"></param>
        private void AfterRepositionWorkOrderLabels(List<LabelShape> allLabels)
        {
            // Walks the sorted labels in chains joined by HasOverlapWithNext and collects the work
            // order labels of each chain. A chain with more than one label shifts them all to the
            // largest Left plus 15, so they line up clear of the others.
            m_workorderLabelShapes.Clear();
            for (int start = 0; start < allLabels.Count; start++)
            {
                // The do-while stops inside the list, because RepositionLabels only flags a label
                // that has a successor.
                int end = start - 1;
                do
                {
                    end++;
                } while (allLabels[end].HasOverlapWithNext);

                int numCurrLabels = m_workorderLabelShapes.Count();
                int endLeft = 0;
                for (int j = start; j <= end; j++)
                {
                    var workOrderLabelShape = allLabels[j] as WorkOrderLabelShape;
                    if (workOrderLabelShape != null)
                    {
                        endLeft = Math.Max(endLeft, workOrderLabelShape.Left);
                        m_workorderLabelShapes.Add(workOrderLabelShape);
                    }
                }
                if (m_workorderLabelShapes.Count != numCurrLabels)
                {
                    //Label overlap with next variable is from allLabels, we may have added more WorkOrderLabelShapes than labels in allLabels
                    int lastIndex = m_workorderLabelShapes.Count - 1;
                    // The chain's last work order label must not point at a label in the next
                    // chain, since this list skips non-work-order labels.
                    m_workorderLabelShapes[lastIndex].HasOverlapWithNext = false;
                    if (start != end)
                    {
                        // Example: a chain of an observation label, a work order at Left 120 and
                        // another at 130 moves both work order labels to 145.
                        endLeft += 15;
                        for (int n = numCurrLabels; n <= lastIndex; n++)
                        {
                            m_workorderLabelShapes[n].OverlapShift(endLeft);
                        }
                    }
                }
                // The loop's increment then starts the next chain right after this one.
                start = end;
            }
        }

        private void RemoveWorkOrderLineCrossings(int startIdx, int endIdx)
        {
            // Swaps a label down past each following label whose leader line it crosses, trading
            // their tops so the slots stay put. endIdx must be below the list count, because j + 1
            // is read.
            for (int i = startIdx; i < endIdx;)
            {
                if (m_workorderLabelShapes[i].DoneLineCrossRemoval)
                {
                    i++;
                    continue;
                }
                // Marking before the swaps makes each label bubble at most once, so the loop ends.
                m_workorderLabelShapes[i].DoneLineCrossRemoval = true;

                //move current crossing label down
                for (int j = i; j < endIdx; j++)
                {
                    if (!m_workorderLabelShapes[j].doLabelLinesCross(m_workorderLabelShapes[j + 1]))
                    {
                        break;
                    }

                    var temp = m_workorderLabelShapes[j + 1];
                    m_workorderLabelShapes[j + 1] = m_workorderLabelShapes[j];
                    m_workorderLabelShapes[j] = temp;

                    var tempTop = m_workorderLabelShapes[j + 1].Top;
                    m_workorderLabelShapes[j + 1].Top = m_workorderLabelShapes[j].Top;
                    m_workorderLabelShapes[j].Top = tempTop;
                }
            }
        }

        public float GetUnitPositionFromY(int Y)
        {
            // Inverse of GetYPositionFromUnit. With start y 60, 10 px per unit and draw start 2.5,
            // y = 160 gives 100 / 10 + 2.5 = 12.5.
            return GetUnitLengthFromYLength(Y - m_SectionStartY) + m_drawLengthStart;
        }

        public float GetYPositionFromUnit(float pos)
        {
            // With the same values, 12.5 gives 60 + (12.5 - 2.5) * 10 = 160.
            return m_SectionStartY + (GetYLengthFromUnitLength(pos - m_drawLengthStart));
        }

        public float GetYLengthFromUnitLength(float unitLength)
        {
            return unitLength * m_PixelsPerUnit;
        }

        public float GetUnitLengthFromYLength(float yLength)
        {
            return (yLength / m_PixelsPerUnit);
        }

        private void SetDrawSize()
        {
            m_DrawSize = default(Size);
            // Uses the full control size, not the client area.
            m_DrawSize.Width = (int)(Size.Width - Settings.PaddingLeft - Settings.PaddingRight);
            m_DrawSize.Height = (int)(Size.Height - Settings.PaddingTop - Settings.PaddingBottom);
        }

        private void SetFactor_TopDown(int drawLengthPixels)
        {
            // Example: 400 px for a drawn length of 37.5 gives about 10.67 px per unit; a zero
            // length falls back to 0.01.
            m_PixelsPerUnit = m_drawLength > 0f ? drawLengthPixels / m_drawLength : 0.01f;
        }

        private void SetCenterX_TopDown()
        {
            // Starts at the left padding; the alignment then decides where the axis sits within
            // the draw width.
            float centerX = Settings.PaddingLeft;
            switch (Settings.AlignGraph)
            {
                case DrawSettings.Align.Left:
                    // Left alignment puts the manhole's left edge at the padding; 30 + 22 = 52 for
                    // the defaults.
                    centerX += Settings.ManholeSize / 2f;
                    break;
                case DrawSettings.Align.Center:
                    // Example: control width 300 gives draw width 265 and centre 30 + 132 = 162,
                    // using integer division.
                    centerX += m_DrawSize.Width / 2;
                    break;
                case DrawSettings.Align.Right:
                    // For right alignment the centre sits half a manhole left of the draw width's
                    // right edge.
                    centerX += m_DrawSize.Width - Settings.ManholeSize / 2f;
                    break;
            }
            m_CenterX = (int)centerX;
        }

        private int Create_ObsLabelAndPosition(Model.Section section, float x, Graphics g, string opCode, int? obsSortOrder, string tooltip, decimal obsDistance, int? obsReverseInsp, CodeTypeFlag codeTypeFlags, Guid obsPk, bool isAI = false)
        {
            //create label text
            var labelText = opCode;
            // Without a code, the sort order number is the label; a null sort order gives an empty
            // text.
            if (string.IsNullOrWhiteSpace(labelText))
            {
                labelText = Convert.ToString(obsSortOrder);
            }

            // With a catalog entry, the item text is added from BC, or from CE1 when BC is missing
            // or virtual, and the distance and project unit go in front, for example 12.30
            // followed by the unit.
            if (m_catalogHelper != null)
            {
                var opCodeInfo = m_catalogHelper.GetOpCode(opCode);
                if (opCodeInfo != null)
                {
                    if (opCodeInfo.BC != null && !opCodeInfo.BC.IsVirtual && !string.IsNullOrWhiteSpace(opCodeInfo.BC.Item))
                    {
                        labelText += " - " + opCodeInfo.BC.Item;
                    }
                    else if (opCodeInfo.CE1 != null && !string.IsNullOrWhiteSpace(opCodeInfo.CE1.Item))
                    {
                        labelText += " - " + opCodeInfo.CE1.Item;
                    }
                    labelText = (obsDistance.ToString("0.00") + WCProject.CurrentProject.ProjectUnit() + " " + labelText).Trim();
                }
            }
            var label = new LabelShape((int)x, labelText, g, m_font);
            label.ToolTip = tooltip;
            label.IsClickable = true;
            label.isAI = isAI;
            label.Click = () => VisualPipe.ShowSelectedObject(obsPk, typeof(SECOBS));
            m_ObsLabelShapes.Add(label);
            label.IsDropTarget = true;

            //calculate y by distance
            label.Distance = obsDistance;
            // The label keeps the true distance for snapping and sorting; only the drawn y may
            // differ.
            var normalizedDistance = (float)label.Distance;

            // Half symbol heights converted to units; a 44 px symbol at 10 px per unit is 2.2
            // units.
            var startSymbolRadius = GetUnitLengthFromYLength(m_startSymbolHeightY * 0.5f);
            var endSymbolRadius = GetUnitLengthFromYLength(m_endSymbolHeightY * 0.5f);

            // Observations of this kind are drawn at the middle of a manhole symbol: at or before
            // the draw start they go half a start symbol above it, and otherwise half an end
            // symbol past the end.
            if (ObservationHelpers.ShouldPrintAtManholeCenter(codeTypeFlags))
            {
                // Displaying Aborts at manholes
                // see IVX bug #17648: GRAPH - OBSERVATION ABORT POSITION
                normalizedDistance = normalizedDistance <= m_drawLengthStart
                    ? m_drawLengthStart - startSymbolRadius
                    : m_drawLengthEnd + endSymbolRadius;
            }

            // The returned y is the undisplaced position; RepositionLabels may move the label
            // itself, and its leader line points back to DistanceYpos.
            var normalY = (int)this.GetYPositionFromUnit(normalizedDistance);
            label.DistanceYpos = normalY;
            return normalY;
        }

        private GraphShape CreateShape_Section_LateralSymbol_12_OClock(Guid lateral_REF, int yPos)
        {
            // A 13 px square for size 44, centred on the observation y and one pixel left of the
            // axis.
            var width = (int)(Settings.ManholeSize * 0.3f);
            var shapeRectangle = new Rectangle(0, 0, width, width);
            var shape = new Lateral12OClockSymbolShape();
            shape.ShapeRectangle = shapeRectangle;
            shape.Left = m_CenterX - (shapeRectangle.Width / 2) - 1;
            shape.Top = yPos - (shapeRectangle.Width / 2);

            var lateralInspected = lateral_REF != Guid.Empty;
            SetLateralClick(shape, lateralInspected, lateral_REF);

            return shape;
        }

        private GraphShape CreateShape_Section_LateralSymbol_6_OClock(Guid lateral_REF, int yPos)
        {
            var width = (int)(Settings.ManholeSize * 0.3f);
            var shapeRectangle = new Rectangle(0, 0, width, width);
            var shape = new Lateral6OClockSymbolShape();
            shape.ShapeRectangle = shapeRectangle;
            shape.Left = m_CenterX - (shapeRectangle.Width / 2) - 1;
            shape.Top = yPos - (shapeRectangle.Width / 2);

            var lateralInspected = lateral_REF != Guid.Empty;
            SetLateralClick(shape, lateralInspected, lateral_REF);

            return shape;
        }

        private GraphShape CreateShape_Section_LateralSymbol(Guid lateral_REF, int yPos, int clockPos, bool withFlowInspection)
        {
            // Positions below 6 o'clock draw the symbol on the left of the pipe, and others draw
            // it mirrored on the right.
            var normalInspectDirection = clockPos < 6;
            var lateralInspected = lateral_REF != Guid.Empty;

            // Tomato marks a missing position (0 or less), light grey an inspected lateral and
            // white an uninspected one.
            var fillBrush = clockPos <= 0 ? Brushes.Tomato : lateralInspected ? Brushes.LightGray : Brushes.White;

            // 0.4 x 0.5 of a manhole, 8.8 px for size 44, so x is m_CenterX - 28.8 on the left or
            // m_CenterX - 1.2 on the right.
            float symbolSize = Settings.ManholeSize * 0.4f;
            symbolSize *= 0.5f;
            int symbolX = (int)(m_CenterX + (normalInspectDirection
                                              ? -symbolSize + 10f - 30f
                                              : +symbolSize - 10f));
            var shapeLateral = new LateralConnectionSymbolShape();
            if (!normalInspectDirection)
            {
                shapeLateral.mirrorShapeHorizontal();
            }
            // When the inspection runs against the normal direction, the symbol is flipped
            // vertically and its anchor offset changes from 21 px to 9 px above the observation.
            if (!withFlowInspection)
            {
                shapeLateral.mirrorShapeVertical();
            }
            shapeLateral.translateShape(symbolX, yPos - (withFlowInspection ? 21 : 9));
            shapeLateral.fillBrush = fillBrush;

            SetLateralClick(shapeLateral, lateralInspected, lateral_REF);

            return shapeLateral;
        }

        private void SetLateralClick(GraphShape shapeLateral, bool lateralInspected, Guid lateral_REF)
        {
            // An empty lateral reference leaves the shape unclickable and without a tooltip.
            if (lateralInspected)
            {
                shapeLateral.IsClickable = true;
                shapeLateral.ToolTip = Tip(CLASS_NAME, "GotoLateral", "go to Lateral");
                shapeLateral.Click = () => VisualPipe.ShowSelectedObject(lateral_REF, typeof(SECTION));
            }
        }

        private Func<Model.Node, Model.Section, GraphShape> GetNodeSymbol(Model.Node node, Model.Section section)
        {
            // The checks only compare against the section's ToNodeKey, so the from end always gets
            // the small open symbol unless the node is missing.
            if (node == null)
            {
                return CreateShape_Lateral_SymbolError;
            }
            if (section.ToNodeKey == node.Key && node.Type == "CON")
            {
                return CreateShape_Lateral_SymbolSection;
            }
            if (section.ToNodeKey == node.Key && node.Type == "NOD")
            {
                return CreateShape_Lateral_SymbolManhole;
            }
            return CreateShape_Lateral_SymbolOther;
        }

        private GraphShape Get_PipeShape_Text(float x, string text)
        {
            // The temporary Graphics is used while the text shape is built and is disposed on
            // return.
            using (var g = this.CreateGraphics())
            {
                return new TextShape((int)x, text, g, m_font);
            }
        }

        private GraphShape GetKeyShape(Model.Node node)
        {
            // No node means no name text.
            if (node == null)
            {
                return null;
            }
            // The name starts a quarter manhole right of the axis.
            return Get_PipeShape_Text(m_CenterX + (Settings.ManholeSize / 4), node.Name);
        }

        private void DrawSection_Pipe(Model.Section section)
        {
            Model.Node startNode = null;
            Model.Node endNode = null;
            // Inspection direction decides which node is drawn at the top; null counts as from-to.
            if ((section.FromNodeIsStart == null || section.FromNodeIsStart == true))
            {
                startNode = section.FromNode;
                endNode = section.ToNode;
            }
            else
            {
                startNode = section.ToNode;
                endNode = section.FromNode;
            }

            // Records each observation's index together with its flags, to tell whether the only
            // abandoned-type observation is the last one.
            var relevantFlags = m_observationList.
                Select((x, index) => new { Index = index, x.TypeFlags }).
                Where(x => x.TypeFlags.HasFlag(CodeTypeFlag.AbandonedType)).ToList();
            // The pipe counts as aborted only when exactly one observation is of abandoned type
            // and it is the last in the list.
            var isAbortPipe = relevantFlags.Count == 1 && relevantFlags[0].Index == m_observationList.Count - 1;

            if (!SectionDrawing)
            {
                //is a lateral-Section drawing
                if (startNode != null)
                {
                    m_startSymbol = GetNodeSymbol(startNode, section);
                }

                if (endNode != null)
                {
                    m_endSymbol = GetNodeSymbol(endNode, section);
                }

                // The two branches exclude each other, so only one end is changed to the open
                // symbol.
                if (endNode != null && m_startSymbol == CreateShape_Lateral_SymbolSection && section.FromNodeIsStart == false)
                {
                    //in case the start node is hidden, mark the lateral as open in the section graph
                    m_endSymbol = CreateShape_Lateral_SymbolOther;
                }
                else if (startNode != null && m_endSymbol == CreateShape_Lateral_SymbolSection)
                {
                    //in case the end node is hidden, mark the lateral as open in the section graph
                    m_startSymbol = CreateShape_Lateral_SymbolOther;
                }

                // An aborted lateral shows the abort form of its end symbol, whether that end is a
                // section link or an open end.
                if (isAbortPipe)
                {
                    if (m_endSymbol == CreateShape_Lateral_SymbolSection)
                    {
                        m_endSymbol = CreateShape_Lateral_SymbolSection_Abort;
                    }
                    else if (m_endSymbol == CreateShape_Lateral_SymbolOther)
                    {
                        m_endSymbol = CreateShape_Lateral_SymbolOther_Abort;
                    }
                }
            }

            var startInletSymbol = m_startInOutletSymbol.Invoke(startNode, section.Key);
            var endInletSymbol = m_endInOutletSymbol.Invoke(endNode, section.Key);

            var startSymbol = m_startSymbol(startNode, section);
            var endSymbol = m_endSymbol(endNode, section);

            var startKey = GetKeyShape(startNode);
            var endKey = GetKeyShape(endNode);

            // The key for a connection start sits 5 px higher; startKey exists here because
            // startNode is not null.
            if (startNode?.Type == "CON")
            {
                startKey.ShapeRectangle.Offset(0, -5);
            }

            // Borehole inspections draw only the pipe, and clearing FromNodeIsStart on the section
            // object makes later code treat it as normal direction.
            if (m_boreHoleInspection)
            {
                endKey = null;
                startKey = null;

                endSymbol = null;
                startSymbol = null;

                startInletSymbol = null;
                endInletSymbol = null;

                section.FromNodeIsStart = null;
            }

            // Chooses whether the pipe runs between the centres of the node symbols or between
            // their inner edges.
            bool pipeStartNodeCenter = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_PipeStartNodeCenter", false);

            var paddingTop = Settings.PaddingTop;
            int nodesYpos = (int)paddingTop;
            // Example for a section drawing with 20 px stubs, 44 px manholes, padding 5 and height
            // 400: start stub ends at 23, end stub starts at 375 and end symbol top is 375 - 44 +
            // 2 = 333.
            int startInletSymbolYTrans = startInletSymbol == null ? nodesYpos + 20 : nodesYpos + startInletSymbol.Height - 2;

            var endNodeSpace = endInletSymbol == null ? 20 : endInletSymbol.Height;
            var endInletSymbolYTrans = (int)(Size.Height - Settings.PaddingBottom) - endNodeSpace;

            var endSymbolYTrans = endInletSymbolYTrans - (endSymbol == null ? 0 : endSymbol.Height) + (endInletSymbol == null ? 0 : 2);

            int startSymbolYTrans;
            int drawLength;
            // Centre mode in that example gives start 45 and length 333 - 45 + 22 = 310; edge mode
            // gives start 63 and length 333 + 4 - 63 = 274.
            if (pipeStartNodeCenter)
            {
                startSymbolYTrans = startInletSymbolYTrans + (startSymbol == null ? 0 : startSymbol.Height / 2);
                drawLength = endSymbolYTrans - startSymbolYTrans + (endSymbol == null ? 0 : endSymbol.Height / 2);
            }
            else
            {
                startSymbolYTrans = startInletSymbolYTrans + (startSymbol == null ? 0 : startSymbol.Height - 4);
                drawLength = endSymbolYTrans + 4 - startSymbolYTrans;
            }

            // At least 4 px, so the scale stays positive on a very small control.
            drawLength = Math.Max(4, drawLength);
            // From here on, distance-to-pixel conversions use this start and the factor set next.
            m_SectionStartY = startSymbolYTrans;

            this.SetFactor_TopDown(drawLength);

            // Section and inspection records are read from the user database only to choose the
            // flow direction symbol.
            var sectionDatabase = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                                                                              ctx.SECTION.FirstOrDefault(sec => sec.OBJ_PK.Equals(m_section.Key))
                                                                             );
            var inspection = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                                                                               ctx.SECINSP.FirstOrDefault(ins => ins.INS_PK.Equals(m_section.InspectionId))
                                                                              );

            var symbolName = PipeGraphHelper.GetSymbolFilename(PipeGraphHelper.GetWaterFlowSymbolNumber(sectionDatabase, inspection));
            // The old bitmap is disposed only now, because the old flow shape kept using it until
            // this rebuild.
            m_flowSymbol?.Dispose();
            var flowSymbol = GetResourceBitmap("Symbol", symbolName);
            m_flowSymbol = flowSymbol;
            var flowShape = new ImageShape(flowSymbol);
            int scale = 18;
            // Scaled to 18 px wide while keeping the aspect ratio (a 36 x 48 image becomes 18 x
            // 24) and centred on the pipe's middle.
            flowShape.ShapeRectangle = new Rectangle(4, 0, scale ,flowSymbol.Height * scale / flowSymbol.Width);
            AddToDrawList(flowShape, startSymbolYTrans + drawLength/2 - flowShape.Height/2); //scale symbol 

            //pipe build from segment bars
            AddToDrawList(CreateShape_PipeWithSegments(section, startSymbolYTrans, drawLength), 0);

            //draw no inspection heard part of pipe
            AddToDrawList(CreateShape_Pipe_NotInspected(section), 0);

            // Stub and symbol shapes are built at y 0, and AddToDrawList shifts them by the
            // computed offsets.
            if (startInletSymbol != null)
            {
                AddToDrawList(startInletSymbol, nodesYpos);
            }
            if (endInletSymbol != null)
            {
                AddToDrawList(endInletSymbol, endInletSymbolYTrans);
            }

            // Node names go into the top list so the pipe and symbols do not cover them.
            if (startKey != null)
            {
                AddToDrawList(m_drawListOnTop, startKey, startInletSymbolYTrans - startKey.Height);
            }
            if (endKey != null)
            {
                AddToDrawList(m_drawListOnTop, endKey, endInletSymbolYTrans + 3);
            }

            // draw Symbols
            AddToDrawList(startSymbol, startInletSymbolYTrans);
            // The recorded heights let Create_ObsLabelAndPosition place manhole-centre
            // observations at the symbol middle; a missing symbol leaves them at 0.
            if (startSymbol != null)
            {
                m_startSymbolHeightY = startSymbol.Height;
            }
            AddToDrawList(endSymbol, endSymbolYTrans);
            if (endSymbol != null)
            {
                m_endSymbolHeightY = endSymbol.Height;
            }
        }

        private List<Tuple<string, Guid>> ContextMenuEntries(Model.Node node, Guid skipSectionPK)
        {
            // Lists the other sections that enter or leave this node, skipping the current one;
            // here only their count is used.
            var menuEntries = new List<Tuple<string, Guid>>();
            if (node == null)
            {
                return menuEntries;
            }

            foreach (var inlet in node.InLets)
            {
                if (inlet.Section != null && inlet.Section.Key != skipSectionPK)
                {
                    menuEntries.Add(Tuple.Create(inlet.Section.Name + " ->", inlet.Section.Key));
                }
            }

            foreach (var outlet in node.OutLets)
            {
                if (outlet.Section != null && outlet.Section.Key != skipSectionPK)
                {
                    menuEntries.Add(Tuple.Create("<- " + outlet.Section.Name, outlet.Section.Key));
                }
            }

            return menuEntries;
        }

        private GraphShape CreateShape_Section_InOutlets(Model.Node node, Guid sectionPK)
        {
            // A quarter-manhole wide stub, 11 x 20 for size 44, centred on the axis and clickable
            // when other sections connect to the node.
            var pipeShapeWith = (int)(Settings.ManholeSize * 0.25);
            var top = 0;
            var left = m_CenterX - (pipeShapeWith / 2);

            var menuEntries = ContextMenuEntries(node, sectionPK);

            var shape = new InOutletShape
            {
                ShapeRectangle = new Rectangle(left, top, pipeShapeWith, 20),
                IsClickable = menuEntries.Count > 0
            };

            return shape;
        }

        private GraphShape CreateShape_Section_Manhole(Model.Node node, Model.Section section)
        {
            var shape = new ManholeShape();
            return CreateShape_Section_Manhole(node, section, shape);
        }

        private GraphShape CreateShape_Section_Manhole(Model.Node node, Model.Section section, GraphShape shape)
        {
            // A square one manhole wide, centred on the axis at y 0, later shifted into place by
            // AddToDrawList.
            var left = m_CenterX - (Settings.ManholeSize / 2);
            shape.ShapeRectangle = new Rectangle((int)left, 0, (int)Settings.ManholeSize, (int)Settings.ManholeSize);

            AddOnNodeClick(node, shape);
            return shape;
        }

        private void AddOnNodeClick(Model.Node node, GraphShape shape)
        {
            // Without a node the shape keeps any tooltip and click it already had.
            if (node != null)
            {
                shape.ToolTip = Tip(CLASS_NAME, "GotoManhole", "Manhole '{0}'", node.Name);
                shape.IsClickable = true;
                shape.Click = () =>
                {
                    VisualPipe.ShowSelectedObject(node.Key, typeof(NODE));
                };
            }
        }

        private float PipeShapeWidth()
        {
            // The pipe is 0.4 of a manhole wide; lanes, label leader lines and segment marks all
            // depend on it.
            return Settings.ManholeSize * 0.4f;
        }

        private GraphShape CreateShape_PipeWithSegments(Model.Section section, int posY, int drawLength)
        {
            var shape = new PipeWithSegmentsShape();

            var pipeShapeWith = PipeShapeWidth();

            var left = m_CenterX - pipeShapeWith * 0.5f;
            //translate to y start
            shape.ShapeRectangle = new Rectangle((int) left, posY, (int) pipeShapeWith, drawLength);

            // Marks go at cumulative segment ends. Example: segments of 2 with draw start 2.5, 10
            // px per unit and posY 63: the mark at 2 is skipped, 4 is drawn at 78 and 6 at 98.
            var distance = 0f;
            foreach (var segment in section.Segments)
            {
                distance += segment.Length;
                // Measured from the clipped draw start, so marks before it come out negative and
                // are skipped.
                var yPos = (distance - m_drawLengthStart) * m_PixelsPerUnit;
                if (yPos < 0)
                {
                    continue;
                }
                // Segment marks that would fall at or past the pipe end are not drawn. Marks are
                // counted from the clipped draw start.
                if ((int) yPos >= drawLength)
                {
                    break;
                }
                shape.addLinePipe(left + 1,
                                  yPos + posY,
                                  left + (pipeShapeWith - 1),
                                  yPos + posY);
            }

            return shape;
        }

        private GraphShape CreateShape_Pipe_NotInspected(Model.Section section)
        {
            decimal length = 0;

            // No abandoned-type observation means no uninspected stretch, no markers and no label.
            var abortDistances = GetAbortDistances();
            if (abortDistances == null)
            {
                return null;
            }

            // The check below gives up when the end maps above the start.
            var startAbortY = (int)this.GetYPositionFromUnit((float)abortDistances.StartDistnace);
            var endAbortY = (int)this.GetYPositionFromUnit((float)abortDistances.EndDistnace);
            if (endAbortY < startAbortY)
            {
                return null;
            }

            // A zero-length abort with later observations gets the thin overlapping mark instead
            // of the block marker.
            if (abortDistances.IsOverlapped)
            {
                m_drawListOnTop.Add(CreateShape_OverlappingAbortInspection(startAbortY));
            }
            else
            {
                m_drawListOnTop.Add(CreateShape_AbortInspection(startAbortY));
            }

            // A second marker closes the stretch only when it has a height and the end should be
            // shown.
            if (endAbortY > startAbortY && abortDistances.DrawUnispectedEnd)
            {
                m_drawListOnTop.Add(CreateShape_AbortInspection(endAbortY));
            }

            var shape = new PipeAbortShape();

            var pipeShapeWith = PipeShapeWidth();

            var left = m_CenterX - pipeShapeWith * 0.5f;

            //translate to y start
            shape.ShapeRectangle = new Rectangle((int)left, startAbortY, (int)pipeShapeWith, endAbortY - startAbortY);

            // The markers above stay in the top list even when the length is zero and no pipe
            // shape or label is made.
            length = abortDistances.Length;
            if (length <= 0)
            {
                return null;
            }

            var textToPrint = length.ToString("F2");
            // Sections of unknown inspected length show a translated word instead of a number.
            if (section.INSP_UnknownLength)
            {
                textToPrint = Translation.Txt(CLASS_NAME, "NotInspectedUnknown", "unknown");
            }
            else
            {
                textToPrint = textToPrint + WCProject.CurrentProject.ProjectUnit();
            }

            var draftNotInspected = Translation.Txt(CLASS_NAME, "NotInspected", "Not inspected length {0}{1}", textToPrint, string.Empty);

            using (var g = this.CreateGraphics())
            {
                // Placed 15 px left of the observation labels and without a leader line, at the
                // middle of the stretch in both pixels and distance.
                var inspectedLabel = new LabelShape((int) this.LabelXPosition() - 15, draftNotInspected, g, m_font);
                inspectedLabel.HasLabelLine = false;
                inspectedLabel.DistanceYpos = (startAbortY + endAbortY) / 2;
                inspectedLabel.Distance = (abortDistances.StartDistnace + abortDistances.EndDistnace) / 2.0M;
                m_ExtraLabelShapes.Add(inspectedLabel);
            }

            return shape;
        }

        private Uninspected GetAbortDistances()
        {
            // Takes the first abandoned-type observation in list order.
            var abortObservation = m_observationList.FirstOrDefault(o => o.TypeFlags.HasFlag(CodeTypeFlag.AbandonedType));
            if (abortObservation == null)
            {
                return null;
            }

            // A BLOS observation, if any, defines the stretch by its own distance and length
            // instead of the abort.
            var blos = m_observationList.FirstOrDefault(o => o.Code == "BLOS");
            // Abort
            if (blos != null)
            {
                // Zero length with later observations counts as overlapping, so the thin mark is
                // drawn.
                return new Uninspected
                {
                    StartDistnace = blos.Distance,
                    EndDistnace = blos.Distance + blos.Length,
                    IsOverlapped = blos.Length == 0 &&
                                   m_observationList.Any(o => o.Distance > blos.Distance)
                };
            }

            // Bore abortion
            var afterAbortionObservation = m_observationList.FirstOrDefault(o => o.Distance > abortObservation.Distance);
            // Example without later observations: an abort at 30 with length 0 and draw end 50
            // gives 30 to 50 with no end marker.
            var abortDistances = new Uninspected();
            // No later observation: the stretch runs to the abort's length or, for zero length, to
            // the draw end.
            if (afterAbortionObservation == null)
            {
                abortDistances.StartDistnace = abortObservation.Distance;
                if (abortObservation.Length > 0)
                {
                    abortDistances.EndDistnace = abortObservation.Distance + abortObservation.Length;
                }
                else
                {
                    // CR 18110: Abort reason should be presented on a line zero length from the last observation to the end of section
                    abortDistances.EndDistnace = (decimal) m_drawLengthEnd;
                    // The end of the pipe already closes the stretch, so no second marker is
                    // drawn.
                    abortDistances.DrawUnispectedEnd = false;
                }
            }
            else
            {
                abortDistances.StartDistnace = abortObservation.Distance;
                if (afterAbortionObservation.TypeFlags.HasFlag(CodeTypeFlag.AbandonedType))
                {
                    abortDistances.EndDistnace = afterAbortionObservation.Distance;
                }
                else
                {
                    abortDistances.EndDistnace = abortObservation.Distance;
                }
            }
            // A zero-length stretch in the middle of the pipe is treated as overlapping.
            if (abortDistances.StartDistnace == abortDistances.EndDistnace && afterAbortionObservation != null)
            {
                abortDistances.IsOverlapped = true;
            }
            return abortDistances;
        }

        private void CreateShape_SectionGeneralMethods()
        {
            using (var g = this.CreateGraphics())
            {
                // Rebuilt on each ConstructDrawObjects with the last known count and added to the
                // top list.
                m_sectionGeneralMethodsShape = new SectionGeneralMethodsShape(m_sectionGeneralMethodsImage, m_fontBold, m_numSectionGeneralMethods, g);
                m_sectionGeneralMethodsShape.Top = 5;
                m_sectionGeneralMethodsShape.ToolTip = Txt(CLASS_NAME, "TooltipSectionGeneralMethods", "Section general methods");
                // Kept 5 px from the top and from the right edge, or from the scroll bar when it
                // is visible.
                m_sectionGeneralMethodsShape.Left = Width - m_sectionGeneralMethodsImage.Width - 5 - m_paddingRight;

                m_sectionGeneralMethodsShape.CreateHighlightPath();

                m_drawListOnTop.Add(m_sectionGeneralMethodsShape);
            }
        }

        #region Helper classes

        public class DrawSettings
        {
            /// <summary>
            /// Plain public fields read directly by the layout code.
            /// </summary>
            public bool  Landscape;
            public float PaddingTop;
            public float PaddingLeft;
            public float PaddingRight;
            public float PaddingBottom;

            public enum Align
            {
                Left,
                Center,
                Right
            } ;

            public Align AlignGraph;

            public float ManholeSize;

            public DrawSettings()
            {
                AlignGraph = Align.Left;
                // 44 px is the base unit; most symbol, pipe and label sizes are fractions or
                // multiples of it.
                ManholeSize = 44;
            }

            public void Padding(float value)
            {
                // Sets all four sides; the control's constructor then overrides the left side with
                // 30.
                PaddingTop = value;
                PaddingLeft = value;
                PaddingBottom = value;
                PaddingRight = value;
            }
        }

        private void AddToDrawList(GraphShape shape, int translateY = 0)
        {
            AddToDrawList(m_drawList, shape, translateY);
        }

        private void AddToDrawList(List<GraphShape> drawList, GraphShape shape, int translateY)
        {
            // Null shapes, such as those left out in a borehole inspection, are skipped.
            if (shape == null)
            {
                return;
            }
            // Adds the offset to the shape's Top, so shapes made at y 0 are moved to their final
            // position.
            shape.Top += translateY;
            drawList.Add(shape);
        }
        #endregion
    }
}
