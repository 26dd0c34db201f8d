/*
 * Declares the state of the main window, which derives from frmBase: WinForms and Infragistics
 * control fields, references to the child view forms, mouse, zoom, scroll and layout bookkeeping,
 * toolbar tool references, and the string keys that name menu, toolbar, ribbon tab and panel
 * entries. Only fields and constants appear here. Every instance field starts at its language
 * default (null, false, zero or an empty struct) until something assigns it.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Microsoft.VisualBasic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinScrollBar;
using TORLATIX.ScanEx.Base.VB;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using System.Runtime.CompilerServices;
using TORLATIX.Core.VB;
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.Tech;
using TORLATIX.ValvaRia.MQ;
using Infragistics.Win;
using TORLATIX.Tech.CS;
namespace TORLATIX.ScanExplorer
{
    internal partial class frmMain : frmBase
    {
        /// <summary>
        /// IContainer from System.ComponentModel can hold components so that they are disposed
        /// together. It is null until assigned.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Legacy WinForms ContextMenu. The MenuItem fields declared near the end of the class have
        /// the matching legacy menu type.
        /// </summary>
        private ContextMenu _ContextMenu1;

        private PrintDialog _dlgPrint;

        private FontDialog _FontDialog1;

        /// <summary>
        /// Many Label fields follow, through _strIPFEgg, mixed with a few other controls. Each is a
        /// System.Windows.Forms.Label, so any text it carries sits in its Text property rather than
        /// in a string constant.
        /// </summary>
        private GroupBox _grpStr;

        private Label _strClock;

        private Label _strCurrentPos;

        private Label _strDeleteOldSSAndSA;

        private Label _strLayoutName;

        private Label _strListLanguages;

        private Label _strListWindow;

        private Label _strMnuDelGraphic;

        private Label _strMnuDelPoint;

        private Label _strMnuEditProps;

        private Label _strMnuFinishGraphic;

        private Label _strMnuHideAll;

        private Label _strMnuKeepTopMost;

        private Label _strMouseAt;

        private Label _strMsgChangeLayout;

        private Label _strMsgDelete;

        private Label _strMsgDeleteAll;

        private Label _strMsgDeleteLayout;

        private Label _strMsgRescan;

        private Label _strMsgSave;

        private Label _strNeedModScanAnalyzer;

        private Label _strNoPrinter;

        private Label _strNotAllWindowsAreVisible;

        private Label _strOpenScanHeader;

        private Label _strStatus1;

        private Label _strStatus3;

        private Label _strPPNewSSAvailable;

        private Label _strEnterDistance;

        private Label _strStartPostProcess;

        private Label _strFileFilter;

        private Label _strDistDiff;

        private Label _strCloseObservation;

        private Label _strConvertOldDS;

        private Label _strDeleteOldDS1Images;

        private Label _strScanAllreadyOpen;

        private Label _strSplittingSS;

        private Label _strCreateLoadTN;

        private Label _strTTPanel0;

        private Label _strTTPanel1;

        private Label _strTTPanel2;

        private TextBox _txtDummyFocus;

        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer because System.Threading is not imported.
        /// Its Tick event runs on the UI thread, unlike the two Thread fields declared further
        /// down.
        /// </summary>
        private Timer _TimerThreadCheck;

        private Label _strTTPanel3;

        private ProgressBar _ProgBar;

        private Label _strFrameBottom;

        private Label _strFrameTop;

        private Label _strFrameFree;

        private Label _strAnalObjectsExist;

        private Label _strDefaultLayout;

        private Label _strAutoPicFormIsClosed;

        private ImageList _ImageList1;

        private Label _strRecoverSS;

        private Label _strIPFEgg;

        /// <summary>
        /// Infragistics dock manager. It is declared together with one auto-hide control and four
        /// unpinned tab areas, one per form edge.
        /// </summary>
        private UltraDockManager _UltraDockManager1;

        private AutoHideControl __frmBaseAutoHideControl;

        private UnpinnedTabArea __frmBaseUnpinnedTabAreaBottom;

        private UnpinnedTabArea __frmBaseUnpinnedTabAreaTop;

        private UnpinnedTabArea __frmBaseUnpinnedTabAreaRight;

        private UnpinnedTabArea __frmBaseUnpinnedTabAreaLeft;

        /// <summary>
        /// Horizontal and vertical Infragistics scroll bars. m_iLastHSBarValue and
        /// m_iLastVSBarValue keep their previous values.
        /// </summary>
        private UltraScrollBar _HSBarMM;

        private UltraScrollBar _VSBarMM;

        /// <summary>
        /// Four toolbar dock areas, one per edge (Left, Right, Bottom, Top), sit around the
        /// toolbars manager and the status bar.
        /// </summary>
        private UltraToolbarsDockArea __frmBase_Toolbars_Dock_Area_Left;

        private UltraToolbarsManager _UltraToolbarsManager1;

        private UltraToolbarsDockArea __frmBase_Toolbars_Dock_Area_Right;

        private UltraToolbarsDockArea __frmBase_Toolbars_Dock_Area_Bottom;

        private UltraStatusBar _StatusBar;

        private UltraToolbarsDockArea __frmBase_Toolbars_Dock_Area_Top;

        // whether layout are applied on start
        private bool m_applyLayoutOnStart;
        // whether the SSWindow is instantiated as slave window in a second FormSideScanExplorer
        private bool m_slave;
        // whether the old one instantiated in the installation
        private bool m_hasSlaveWindow;
        // old overview form in order to allow version updates
        private frmMap m_oFrmMap;
        /// <summary>
        /// One reference per child view type. Each is null until assigned, so code reading them
        /// must handle the unassigned case.
        /// </summary>
        private frmOver m_oFrmOverview;
        private frmFront m_oFrmFront;
        private frmSect m_oFrmSection;
        private frmPano m_oFrmPanoramo;
        private frm3DGL m_oFrm3DView;
        /// <summary>
        /// ArrayList is untyped, so each element comes back as object and needs a cast on read.
        /// </summary>
        private ArrayList m_oWndLayouts;
        private sSSPos m_oMousePosSS;
        // SS-Direction at start of mouse moves ...
        // This is necessary in order to get the correct behavior in case
        // the application was run with any predefined splitting state
        private Point m_oMouseSSDir;
        // at start of measurement ...
        private sSSPos m_oMeasureStartPosSS;
        private bool m_bGraphicHasMoved;
        private clsImgCache m_oImgCache;
        private clsGammaCorrector m_oGamma;
        private cPanoFX m_oPanoFX;
        private string m_sPanoViewHelpFile;
        /// <summary>
        /// Thread is written fully qualified instead of importing System.Threading. Importing it
        /// would make the bare name Timer ambiguous between System.Threading.Timer and
        /// System.Windows.Forms.Timer.
        /// </summary>
        private System.Threading.Thread m_oThreadPostProcess;
        private System.Threading.Thread m_oThreadScanAnalyser;
        private enmDrawingMode m_enmDrawingMode;
        private enmGraphicTool m_eTool;
        private enmGraphicTool m_eLastTool;
        private bool m_bGraphicsAreHidden;
        private Point m_oMousePoint;
        private Point m_oZoomPointMM;
        /// <summary>
        /// A double field starts at 0.0, so any division by it before assignment yields infinity or
        /// NaN, not an exception.
        /// </summary>
        private double m_dZoomFactor;
        private bool m_bZoomWithALT;
        private double m_dMMScrPX;
        private double m_dSrcDstA;
        /// <summary>
        /// Two flag and start-value pairs: one for the distance direction and one for the clock
        /// direction. Each flag sits next to the int it names as a start value.
        /// </summary>
        private bool m_bShiftingOffsetDistMM;
        private bool m_bShiftingOffsetClockMM;
        private int m_iShiftingStartDistMM;
        private int m_iShiftingStartClockMM;
        private int m_iDstH;
        private int m_iMinXMM;
        private int m_iMaxXMM;
        private int m_iCenterXPX;
        private int m_iInclLblW;
        private int m_iDepthLblW;
        /// <summary>
        /// Rectangle is a value type, so this field starts as an empty rectangle (all four values
        /// zero), not null.
        /// </summary>
        private Rectangle m_oRc;

        /// <summary>
        /// Clock shift counterpart to m_shiftDistMM below.
        /// </summary>
        private int m_shiftClockMM;

        // in Display distance units
        private int m_shiftDistMM;

        /// <summary>
        /// Ruler height plus two tick heights whose names carry cm and dm.
        /// </summary>
        private int m_iRulerH;
        private int m_iRulerTick_cmH;

        private int m_iRulerTick_dmH;

        // startingPos for next rectangle of X3
        private int m_iPosR;

        // the numer of pixels to be scrolled when scrollbar is activated
        private int m_iScrollDelta;

        // keep last known value so that incremental changes can be calculated correctly ...
        private int m_iLastHSBarValue;

        // keep last known value so that incremental changes can be calculated correctly ...
        private int m_iLastVSBarValue;

        private int m_iAutoSpeedMM;
        private bool m_bDoSharping;
        private bool m_bIsRecoveringOldSS;
        /// <summary>
        /// References to toolbar tools. ButtonTool is a plain button, while StateButtonTool also
        /// carries a checked state. The internal ones can be reached from other types in the same
        /// assembly.
        /// </summary>
        private ButtonTool m_saveBtn;

        private StateButtonTool m_pointerBtn;

        private StateButtonTool m_drawModeSSBtn;

        private StateButtonTool m_drawModeCSBtn;

        private StateButtonTool m_pointBtn;

        private StateButtonTool m_measure2DBtn;

        private StateButtonTool m_measure3DBtn;

        private StateButtonTool m_polylineBtn;

        private StateButtonTool m_polygonBtn;

        private StateButtonTool m_rectangleBtn;

        private StateButtonTool m_ellipseBtn;

        private StateButtonTool m_waterLevelBtn;

        private StateButtonTool m_zoomBtn;

        private ButtonTool m_selectPrevBtn;

        private ButtonTool m_selectNextBtn;

        private StateButtonTool m_inclinationBtn;

        private StateButtonTool m_depthBtn;

        private StateButtonTool m_l2rBtn;

        private StateButtonTool m_r2lBtn;

        private StateButtonTool m_t2bBtn;

        private StateButtonTool m_b2tBtn;

        private StateButtonTool m_metricBtn;

        private StateButtonTool m_imperialBtn;

        /// <summary>
        /// Internal, unlike most tool fields around it, so other types in the assembly can read or
        /// change this tool.
        /// </summary>
        internal StateButtonTool m_invertDistance;

        private StateButtonTool m_toolbar;

        internal StateButtonTool m_panoramoShow3DBtn;

        internal StateButtonTool m_panoramoEdit3DBtn;

        internal ButtonTool m_panoramoOpenPointCloudBtn;

        private StateButtonTool m_hideAllGraphics;

        // needed to adjust the panel size when the ribbone ui is shown
        private int m_leftPanesWidth;

        /// <summary>
        /// Right, top and bottom counterparts of m_leftPanesWidth, followed by four per-edge shift
        /// values and two totals.
        /// </summary>
        private int m_rightPanesWidth;

        private int m_topPanesHeight;

        private int m_bottomPanesHeight;

        private int m_shiftRight;

        private int m_shiftLeft;

        private int m_shiftBottom;

        private int m_shiftTop;

        private int m_totPanelWidth;

        private int m_totPanelheight;

        /// <summary>
        /// MemoryStream is IDisposable, and any stream assigned here stays open until disposed.
        /// </summary>
        private MemoryStream m_resizeLayoutStream;

        /// <summary>
        /// Three StringFormat objects named after the StringAlignment values Center, Near and Far.
        /// StringFormat is IDisposable.
        /// </summary>
        private StringFormat m_oStrFormatCenter;

        private StringFormat m_oStrFormatNear;

        private StringFormat m_oStrFormatFar;

        private bool m_ribbonMenuMaximixedState;

        /// <summary>
        /// Three distinct consecutive values 0, 1 and 2 named left, center and right, usable as
        /// indices into a three-slot buffer.
        /// </summary>
        internal const int BUF_LEFT = 0;

        internal const int BUF_CENTER = 1;

        internal const int BUF_RIGHT = 2;

        // Tools used when OSMS_CNTRL2.MD_2C (divided in LEFT and RIGHT)
        internal const string SAVE_KEY_BTN = "Menu1.mnuFile.mnuSave";

        /// <summary>
        /// Each key is a dotted path, mostly rooted at Menu1 and then a menu group such as mnuFile.
        /// These are compile-time constants, so each value is copied into the code that uses it.
        /// </summary>
        internal const string OPEN_KEY_BTN = "Menu1.mnuFile.mnuOpen";

        internal const string OPEN_SECOND_KEY_BTN = "Menu1.mnuFile.mnuOpenSecond";

        internal const string CLOSE_KEY_BTN = "Menu1.mnuFile.mnuClose";

        internal const string PRINT_KEY_BTN = "Menu1.mnuFile.mnuPrint";

        internal const string PREFERENCE_KEY_BTN = "Menu1.mnuFile.mnuPrefs";

        internal const string EXIT_KEY_BTN = "Menu1.mnuFile.mnuExit";

        internal const string START_SCAN_ANALYSER_KEY_BTN = "Menu1.mnuFile.mnuStartScanAnalyser";

        internal const string LOAD_ANALYSER_OBJECT_KEY_BTN = "Menu1.mnuFile.mnuLoadAnalyserObjects";

        internal const string INSPECTION_INFO_KEY_BTN = "Menu1.mnuFile.mnuInspection";

        internal const string START_POSTPROCESS_KEY_BTN = "Menu1.mnuFile.mnuStartPostProcess";

        internal const string DELETE_OLD_SIDE_SCAN_KEY_BTN = "Menu1.mnuFile.mnuDeleteOldSS";

        internal const string RECOVER_ORIGINAL_SIDESCAN_KEY_BTN = "Menu1.mnuFile.mnuFileRecoverSS";

        /// <summary>
        /// The exception in this group: it is rooted at "ribbon" instead of "Menu1".
        /// </summary>
        internal const string EXPORT_PANORAMO_IMAGES_KEY_BTN = "ribbon.exportPanoramoFiles";

        internal const string SAVE_AS_STREAM_KEY_BTN = "Menu1.mnuFile.mnuSaveAsStreams";

        // internal constants
        // Menu
        internal const string DEL_SELECTED_GRAPHIC_KEY_BTN = "Menu1.mnuEdit.mnuDelete";

        internal const string DEL_MULTIPLE_GRAPHICS_KEY_BTN = "Menu1.mnuEdit.mnuDeleteMultiple";

        internal const string CHANGE_PEN_KEY_BTN = "Menu1.mnuEdit.mnuPen";

        internal const string CHANGE_FONT_KEY_BTN = "Menu1.mnuEdit.mnuFont";

        /// <summary>
        /// View-group keys, including the unit and direction subgroups mnuUnit and mnuSSDir.
        /// </summary>
        internal const string HIDE_ALL_GRAPHICS_KEY_BTN = "Menu1.mnuView.mnuHideAll";

        internal const string METRIC_KEY_BTN = "Menu1.mnuView.mnuUnit.mnuMetric";

        internal const string IMPERIAL_KEY_BTN = "Menu1.mnuView.mnuUnit.mnuImperial";

        internal const string LEFT_TO_RIGHT_KEY_BTN = "Menu1.mnuView.mnuSSDir.mnuL2R";

        internal const string TOP_TO_BOTTOM_KEY_BTN = "Menu1.mnuView.mnuSSDir.mnuT2B";

        internal const string RIGHT_TO_LEFT_KEY_BTN = "Menu1.mnuView.mnuSSDir.mnuR2L";

        internal const string BOTTOM_TO_TOP_KEY_BTN = "Menu1.mnuView.mnuSSDir.mnuB2T";

        /// <summary>
        /// Constant names and key tails differ here. RESET_DISTANCE_SCALE_SHIFT maps to
        /// mnuResetHShift, RESET_CLOCK_SCALE_SHIFT maps to mnuResetClockOffset, and
        /// RESET_CLOCK_SHIFT_SCROLL maps to mnuResetVShift. The string value is what counts.
        /// </summary>
        internal const string RESET_DISTANCE_SCALE_SHIFT_KEY_BTN = "Menu1.mnuView.mnuResetHShift";

        internal const string RESET_CLOCK_SCALE_SHIFT_KEY_BTN = "Menu1.mnuView.mnuResetClockOffset";

        internal const string RESET_CLOCK_SHIFT_SCROLL_KEY_BTN = "Menu1.mnuView.mnuResetVShift";

        internal const string INVERT_DISTANCE_KEY_BTN = "Menu1.mnuView.mnuInvertDist";

        internal const string SHOW_COLOR_MAP_SETTING_KEY_BTN = "Menu1.mnuView.mnuViewColorMap";

        /// <summary>
        /// Navigation keys under "Menu1.mnuNavigation", the same string as NAVIGATION_TAB_KEY.
        /// </summary>
        internal const string GO_TO_START_KEY_BTN = "Menu1.mnuNavigation.mnuGoToScanStart";

        internal const string GO_TO_END_KEY_BTN = "Menu1.mnuNavigation.mnuGoToScanEnd";

        internal const string GO_TO_DISTANCE_KEY_BTN = "Menu1.mnuNavigation.mnuGoToDistance";

        internal const string SECTION_KEY_BTN = "Menu1.mnuWindow.mnuSectionview";

        internal const string FRONTVIEW_KEY_BTN = "Menu1.mnuWindow.mnuFrontview";

        internal const string OVERVIEW_KEY_BTN = "Menu1.mnuWindow.mnuOverview";

        internal const string WINDOW_3D_KEY_BTN = "Menu1.mnuWindow.mnu3D";

        /// <summary>
        /// Unlike its neighbours, this key is a flat uppercase token with no dotted menu path.
        /// </summary>
        internal const string WINDOW_3D_OPENGL_KEY_BTN = "3D_WINDOW_OPENGL_BTN";

        internal const string IBAK_PANORAMO_VIEWER_INTERN_KEY_BTN = "Menu1.mnuWindow.mnuPanoViewer";

        internal const string IBAK_PANORAMO_VIEWER_EXTERN_KEY_BTN = "Menu1.mnuWindow.mnuPanoViewerExt";

        internal const string APPLY_WND_LAYOUT_KEY_BTN = "Menu1.mnuWindow.mnuLayoutApply";

        /// <summary>
        /// Names and tails differ again. SAVE_WND_LAYOUT_KEY_BTN ends in mnuLayoutNew and
        /// CHANGE_WND_LAYOUT_KEY_BTN ends in mnuLayoutSave, so match on the value, not the name.
        /// </summary>
        internal const string SAVE_WND_LAYOUT_KEY_BTN = "Menu1.mnuWindow.mnuLayoutNew";

        internal const string DELETE_WND_LAYOUT_KEY_BTN = "Menu1.mnuWindow.mnuLayoutDelete";

        internal const string CHANGE_WND_LAYOUT_KEY_BTN = "Menu1.mnuWindow.mnuLayoutSave";

        internal const string SHOW_HIDE_TOOLBAR_KEY_BTN = "Menu1.mnuWindow.mnuToolbar";

        internal const string SET_LANGUAGE_KEY_BTN = "Menu1.mnuWindow.mnuLanguage";

        internal const string ABOUT_VALVARIA_KEY_BTN = "Menu1.mnuHelp.mnuAbout";

        internal const string VERSION_KEY_BTN = "Menu1.mnuHelp.mnuHelpVersion";

        internal const string SHOW_QUICK_HELP_KEY_BTN = "Menu1.mnuHelp.mnuHelpQuick";

        internal const string SCANEXPLORER_DOCUMENTATION_KEY_BTN = "Menu1.mnuHelp.mnuHelpScanEx";

        /// <summary>
        /// Panoramo-group keys. Their prefix "Menu1.mnuPanoramo" equals PANORAMO_TAB_KEY.
        /// </summary>
        internal const string PANORAMO_VIEWER_SETTINGS_KEY_BTN = "Menu1.mnuPanoramo.mnuPanoramoSettings";

        internal const string SHOW_3D_MEASUREMENTS_KEY_BTN = "Menu1.mnuPanoramo.mnuPanoramoShow3D";

        internal const string EDIT_3D_MEASUREMENTS_KEY_BTN = "Menu1.mnuPanoramo.mnuPanoramoEdit3D";

        internal const string OPEN_POINT_CLOUD_KEY_BTN = "Menu1.mnuPanoramo.mnuPanoramoPointCloud";

        internal const string PANORAMO_VIEWER_HELP_KEY_BTN = "Menu1.mnuPanoramo.mnuPanoramoHelp";

        // toolbar
        internal const string POINTER_KEY_BTN = "ToolStrip1.butPointer";

        /// <summary>
        /// Toolbar keys share the root "ToolStrip1", not "Menu1", so a search by menu prefix will
        /// not find them.
        /// </summary>
        internal const string DRAWING_MODE_SS_KEY_BTN = "ToolStrip1.butDrawingModeSS";

        internal const string DRAWING_MODE_CS_KEY_BTN = "ToolStrip1.butDrawingModeCS";

        internal const string POINT_KEY_BTN = "ToolStrip1.butPoint";

        internal const string MEASURE_2D_KEY_BTN = "ToolStrip1.butMeasure2D";

        internal const string MEASURE_3D_KEY_BTN = "ToolStrip1.butMeasure3D";

        internal const string POLYLINE_KEY_BTN = "ToolStrip1.butPolyline";

        internal const string POLYGON_KEY_BTN = "ToolStrip1.butPolygon";

        internal const string RECTANGLE_KEY_BTN = "ToolStrip1.butRectangle";

        internal const string ELLIPSE_KEY_BTN = "ToolStrip1.butEllipse";

        internal const string WATER_LEVEL_KEY_BTN = "ToolStrip1.butWaterlevel";

        internal const string ZOOM_KEY_BTN = "ToolStrip1.butZoom";

        internal const string SELECT_PREVIOUS_KEY_BTN = "ToolStrip1.butSelectPrev";

        internal const string SELECT_NEXT_KEY_BTN = "ToolStrip1.butSelectNext";

        internal const string INCLINATION_KEY_BTN = "ToolStrip1.butInclination";

        internal const string DEPTH_KEY_BTN = "ToolStrip1.butDepth";

        // Ribbon group tabs
        internal const string EDIT_TAB_KEY = "Menu1.mnuEdit";

        /// <summary>
        /// Only ANALYSE_TAB_KEY uses the "ribbon." root. The other tab keys reuse the exact
        /// menu-group prefixes of the item keys above.
        /// </summary>
        internal const string ANALYSE_TAB_KEY = "ribbon.analysesTab";

        internal const string WINDOW_TAB_KEY = "Menu1.mnuWindow";

        internal const string VIEW_TAB_KEY = "Menu1.mnuView";

        internal const string HELP_TAB_KEY = "Menu1.mnuHelp";

        internal const string PANORAMO_TAB_KEY = "Menu1.mnuPanoramo";

        internal const string NAVIGATION_TAB_KEY = "Menu1.mnuNavigation";

        /// <summary>
        /// Panel keys are plain uppercase tokens. WINDOW_3D_PANEL_KEY's value starts with a digit
        /// ("3D_PANEL"), unlike its constant name.
        /// </summary>
        internal const string SECTION_PANEL_KEY = "SECTION_PANEL";

        internal const string FRONTVIEW_PANEL_KEY = "FRONTVIEW_PANEL";

        internal const string OVERVIEW_PANEL_KEY = "OVERVIEW_PANEL";

        internal const string PANORAMO_PANEL_KEY = "PANORAMO_PANEL";

        internal const string WINDOW_3D_PANEL_KEY = "3D_PANEL";

        /// <summary>
        /// Starts false, as every bool field does until set.
        /// </summary>
        private bool m_allowCloseForm;
        /// <summary>
        /// Legacy MenuItem entries, each named after one context action: delete, edit, delete
        /// point, finish graphic, correct gamma, keep window topmost and hide all.
        /// </summary>
        private MenuItem _m_oMnuContextDel;


        private MenuItem _m_oMnuContextEdit;


        private MenuItem _m_oMnuContextDelPoint;


        private MenuItem _m_oMnuContextFinishGraphic;


        private MenuItem _m_oMnuContextCorrectGamma;


        private MenuItem _m_oMnuContextKeepWindowTopMost;


        private MenuItem _m_oMnuContextHideAll;


        /// <summary>
        /// Internal ToolTip, reachable from other types in the assembly, unlike most controls here.
        /// </summary>
        internal ToolTip m_oToolTip1;

        /// <summary>
        /// Color map dialog reference, null until assigned.
        /// </summary>
        private dlgColorMap _m_oColorMapDlg;
    }
}
