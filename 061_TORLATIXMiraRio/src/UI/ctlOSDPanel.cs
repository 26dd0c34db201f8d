/*
 * A WinForms user control that shows up to four pages of configurable buttons, each tied to a
 * device function, a displayed value, or both. Clicks go to a ValvaRiaCOMM instance or back to the
 * host application through the public events. Panel_Load builds the pages from stored settings,
 * hooks ValvaRiaCOMM events and the static SyncPanels event, and starts a background thread that
 * polls a fixed list of values into a snapshot dictionary. It then enables timer1, whose ticks
 * draw that snapshot onto the visible page. State shared by all instances lives in static fields,
 * and SyncPanels makes every loaded instance refresh its buttons from that state. In edit mode
 * buttons can be dragged between pages, onto the trash icon, or onto another button to copy its
 * definition; the layout is saved as one delimited string per page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Threading;

using TORLATIX.Core;
using ResManager = TORLATIX.MiraRio.Properties.Resources;
using ResourcesPool = TORLATIX.ValvaRia.ResourcesPool;

namespace TORLATIX.MiraRio.UI
{
    using ValvaRia = global::ValvaRia;

    /// <summary>
    /// Static fields below are shared by every instance in the process, so a change made through
    /// one panel is visible to all of them. Instance fields hold the per-control layout, edit and
    /// polling state.
    /// </summary>
    public class ctlOSDPanel : UserControl
    {
        #region Class static

        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.PUBLIC_MSG;
        /// <summary>
        /// Log level of the warnings that GrabberCanChange writes when a grabber switch is refused.
        /// </summary>
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.WARN;

        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ValvaRia;
        /// <summary>
        /// Key passed as the first argument to IFaceVXTranslation for every text this control
        /// translates, so all its entries are looked up under this one name.
        /// </summary>
        private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.ctlOSDPanel";
        /// <summary>
        /// Source name written with every log message of this control.
        /// </summary>
        private const string CLASSNAME_LOG = "OSDPanel";

        /// <summary>
        /// Inclination writes this value and ev_SyncPanelsEvent reads it to set blinking, checked
        /// and enabled states. IntExecutePanelFunction treats any non-zero value as running, so
        /// pressing FWD while REV runs sends a stop request rather than switching direction.
        /// </summary>
        private static int ms_RunInclination = 0;          // 0 = stop, 1 = fwd, -1 = rev
        /// <summary>
        /// Written by Temperature and read by ev_SyncPanelsEvent. As with inclination, any non-zero
        /// value makes the next FuTemperatureFWD press a stop request.
        /// </summary>
        private static int ms_RunTemperature = 0;          // 0 = stop, 1 = fwd
        /// <summary>
        /// Suffix appended to distance texts in timer1_Tick, leading space included; for example
        /// 12.5 is shown as "12.50 m". Set in Panel_Load and on AppDistUnitSet. For any unit other
        /// than meter or feet it keeps its previous value, which may have been set by another
        /// instance.
        /// </summary>
        private static string ms_DisanceUnit = "";
        /// <summary>
        /// Suffix for all three speed values. It is rebuilt only from the unit that ValvaRiaCOMM
        /// reports for IntCurrentSpeed, so main and lateral speed are shown with that same unit.
        /// </summary>
        private static string ms_SpeedUnit = "";
        /// <summary>
        /// Stays empty unless the unit reported for LiftPosition is something other than
        /// undefinedIntern, reserved or noUnit; in that case lift values are shown without a unit.
        /// </summary>
        private static string ms_LiftUnit = "";
        /// <summary>
        /// Auto/manual distance flag. It flips only when PanelCallsApp returns successful, or when
        /// no handler is attached. It decides whether the FuDistAutoManu buttons show the Automated
        /// or the Manual icon.
        /// </summary>
        private static bool ms_DistAutoManu = false;
        /// <summary>
        /// Updated from CurrentDistanceSet events. SetCurrentDistance uses it to choose which
        /// distance value button is marked active and which icon the exchange button gets.
        /// </summary>
        private static ValvaRia.VideoInterfaces.Values ms_CurrentDistance = ValvaRia.VideoInterfaces.Values.MainDistance;
        /// <summary>
        /// Set only by the XchgMainLatDist event for the values 0 and 1. SetXchgMainLatDist turns
        /// it into the checked and blinking state of the exchange button.
        /// </summary>
        private static bool ms_XchgMainLatDist = false;
        /// <summary>
        /// Both IntCheckPanelFunction and the EnableModifyDistanceUser event read this flag. While
        /// it is false, FuSetDistance and FuResetDistance are reported as notSupported, whatever
        /// the device allows.
        /// </summary>
        private static bool ms_EnableModifyDistanceUser = true;
        /// <summary>
        /// Static, so a panel loaded after the event arrived still shows picAppKeystrokes in the
        /// right state.
        /// </summary>
        private static bool ms_AppKeystrokesActivated = false;

        // Values polled on a background thread so that the UI thread is never blocked by
        // ValvaRiaCOMM.GetValue(...).
        private static readonly ValvaRia.VideoInterfaces.Values[] ms_PolledValues = new ValvaRia.VideoInterfaces.Values[]
        {
            ValvaRia.VideoInterfaces.Values.CurrentDistance,          // 5
            ValvaRia.VideoInterfaces.Values.MainDistance,             // 1
            ValvaRia.VideoInterfaces.Values.LateralDistance,          // 2
            ValvaRia.VideoInterfaces.Values.TotalMainDistance,        // 4
            ValvaRia.VideoInterfaces.Values.InclinationLOffsetActive, // 210
            ValvaRia.VideoInterfaces.Values.InclinationL,             // 6
            ValvaRia.VideoInterfaces.Values.InclinationT,             // 7
            ValvaRia.VideoInterfaces.Values.InclinationL_DEV,         // 8
            ValvaRia.VideoInterfaces.Values.InclinationT_DEV,         // 9
            ValvaRia.VideoInterfaces.Values.InclinationL_DEG,         // 10
            ValvaRia.VideoInterfaces.Values.InclinationT_DEG,         // 11
            ValvaRia.VideoInterfaces.Values.InclinationLWithOffset,   // 211
            ValvaRia.VideoInterfaces.Values.InclinationLWithOffset_DEG, // 212
            ValvaRia.VideoInterfaces.Values.IntMainSpeed,             // 207
            ValvaRia.VideoInterfaces.Values.IntLateralSpeed,          // 208
            ValvaRia.VideoInterfaces.Values.IntCurrentSpeed,          // 209
            ValvaRia.VideoInterfaces.Values.PanPosition,              // 12
            ValvaRia.VideoInterfaces.Values.PanPositionAsClock,       // 13
            ValvaRia.VideoInterfaces.Values.TiltPosition,             // 14
            ValvaRia.VideoInterfaces.Values.ViewDirection,            // 15
            ValvaRia.VideoInterfaces.Values.RotatePosition,           // 23
            ValvaRia.VideoInterfaces.Values.Current,                  // 53
            ValvaRia.VideoInterfaces.Values.Voltage,                  // 61
            ValvaRia.VideoInterfaces.Values.PhotoCounter,             // 203
            ValvaRia.VideoInterfaces.Values.VideoCounter,             // 202
            ValvaRia.VideoInterfaces.Values.Temperature,              // 17
            ValvaRia.VideoInterfaces.Values.Pressure,                 // 18
            ValvaRia.VideoInterfaces.Values.LiftPosition,             // 50
        };

        /// <summary>
        /// One polled reading: the value GetValue returned and its validity flag. A fresh instance
        /// is stored in each published snapshot.
        /// </summary>
        private struct CachedValue
        {
            /// <summary>
            /// Raw reading. GetCachedValue supplies 0 for a key that has no entry yet.
            /// </summary>
            public double Value;
            /// <summary>
            /// The out flag of GetValue. When it is false, timer1_Tick paints the button's value
            /// area translucent red.
            /// </summary>
            public bool IsValid;
        }

        #endregion Class static

        #region Public interface

        /// <summary>
        /// Informs application, that certain actions are requested from the user, 
        /// like selecting a project file or observation.
        /// </summary>
        /// <param name="type">requested mask</param>
        public delegate string GetDBDataEvent(ValvaRiaCOMM.MaskTypes type);

        /// <summary>
        /// Informs application, that a certain action is required.
        /// </summary>
        /// <param name="type">requested action</param>
        /// <param name="o1">depends on the action; see Panel.PanelFunctions</param>
        /// <param name="o2">depends on the action; see Panel.PanelFunctions</param>
        /// <returns>The returned value determines, what happens after calling the event handler:
        ///             0: VX controls the PC, e.g. starts laser, displays inclination
        ///            !0: value ignored; it is entirely left to the APP, what is done</returns>
        public delegate ValvaRia.VideoInterfaces.ReturnCodes PanelCallsAppEvent(ValvaRiaCOMM.PanelFunctions type, object o1, object o2);

        /// <summary>
        /// Informs application, that specific data are needed by panel.
        /// </summary>
        /// <param name="type">requested data</param>
        /// <returns>data</returns>
        public delegate object PanelRequestsAppDataEvent(ValvaRiaCOMM.PanelDataRequests type);

        /// <summary>
        /// Raised by the mask functions (project bar, observation, section data and so on) to get
        /// the text they send. Without a handler an empty string is sent.
        /// </summary>
        public event GetDBDataEvent GetDBData;
        /// <summary>
        /// Used for inclination, temperature, parallel laser, MPEG marker, auto distance,
        /// CurrentDistanceChange and IsActiveOSDPanel. Where the return value is checked, only
        /// successful lets the panel change its own state. With no handler, rc keeps its initial
        /// successful value.
        /// </summary>
        public event PanelCallsAppEvent PanelCallsApp;
        /// <summary>
        /// The only request raised is GetObjectDiameter. The answer is unboxed as double, so a
        /// handler must return a boxed double or null.
        /// </summary>
        public event PanelRequestsAppDataEvent PanelRequestsAppData;

        /// <summary>
        /// Every instance subscribes in Panel_Load and unsubscribes in CleanUp, so raising it from
        /// one panel runs ev_SyncPanelsEvent on all loaded panels. Each handler rereads the shared
        /// static or ValvaRiaCOMM state; every raise in this class passes 0 as the value.
        /// </summary>
        private static event SyncPanelsEvent SyncPanels;
        /// <summary>
        /// The int argument is only written to the trace log by ev_SyncPanelsEvent.
        /// </summary>
        private delegate void SyncPanelsEvent(IntPanelFunctions type, int value);

        /// <summary> obsolete: use constructor ctlOSDPanel(ValvaRiaCOMM wc) instead
        /// Gets or sets the COMMServer.
        /// </summary>
        public ValvaRiaCOMM COMMServer
        {
            // Returns whatever m_wc holds. It is null after CleanUp has run.
            get { return m_wc; }
            set
            {
                // Every set is logged as obsolete, even when the value is unchanged.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "", "obsolete. use constuctor ctlOSDPanel(ValvaRiaCOMM wc) instead.");
                // Panel_Load attaches the ValvaRiaCOMM handlers to the instance held at that
                // moment, and only once, so this must be set before the control loads.
                m_wc = value;
            }
        }

        /// <summary>
        /// Entry point for the host application. It translates a public PanelFunctions value into
        /// the panel's own handling. Values not listed do nothing, and every path returns
        /// successful.
        /// </summary>
        public ValvaRia.VideoInterfaces.ReturnCodes ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions fu, object o1 = null, object o2 = null)
        {
            // Written only when the PanelLogFunctionExecute setting was true at load.
            if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "ExecutePanelFunction", String.Format("From App: Executing panel function {0}", fu));

            switch (fu)
            {
                // Unlike the button path in IntExecutePanelFunction, these cases do not ask
                // PanelCallsApp for consent, because the request already comes from the app. They
                // only set the shared run flag and broadcast it through SyncPanels.
                case ValvaRiaCOMM.PanelFunctions.InclinationFWD:
                    Inclination(ValvaRiaCOMM.PanelFunctions.InclinationFWD);
                    break;

                case ValvaRiaCOMM.PanelFunctions.InclinationREV:
                    Inclination(ValvaRiaCOMM.PanelFunctions.InclinationREV);
                    break;

                case ValvaRiaCOMM.PanelFunctions.InclinationStop:
                    Inclination(ValvaRiaCOMM.PanelFunctions.InclinationStop);
                    break;

                // Same as the inclination cases: the flag is set and all panels are synced without
                // calling back into the app.
                case ValvaRiaCOMM.PanelFunctions.TemperatureFWD:
                    Temperature(ValvaRiaCOMM.PanelFunctions.TemperatureFWD);
                    break;

                case ValvaRiaCOMM.PanelFunctions.TemperatureStop:
                    Temperature(ValvaRiaCOMM.PanelFunctions.TemperatureStop);
                    break;

                // This goes back to the app: FuParallelLaser raises PanelCallsApp with
                // DiameterMeasurementStart, the same value that arrived here.
                case ValvaRiaCOMM.PanelFunctions.DiameterMeasurementStart:
                    IntExecutePanelFunction(IntPanelFunctions.FuParallelLaser);
                    return ValvaRia.VideoInterfaces.ReturnCodes.successful;

                // Reset writes 0, while increment and decrement move the joint counter in steps of
                // 0.5 (see IntExecutePanelFunction).
                case ValvaRiaCOMM.PanelFunctions.JointCounterReset:
                    IntExecutePanelFunction(IntPanelFunctions.FuJointCounterReset);
                    break;

                case ValvaRiaCOMM.PanelFunctions.JointCounterIncrement:
                    IntExecutePanelFunction(IntPanelFunctions.FuJointCounterInc);
                    break;

                case ValvaRiaCOMM.PanelFunctions.JointCounterDecrement:
                    IntExecutePanelFunction(IntPanelFunctions.FuJointCounterDec);
                    break;
            }

            // Always successful; the result of the internal call is not passed on.
            return ValvaRia.VideoInterfaces.ReturnCodes.successful;
        }

        /// <summary>
        /// Displays functions dialog: Shows panel buttons which can be moved via Drag/Drop onto the OSD Panel; shows all values and functions
        /// </summary>
        public void ShowFunctionsDialogxx(IWin32Window owner, int tabPagesShown)
        {
            // Opens the functions window without an owner-imposed modality. The first argument is
            // the flag that mnuPanelFunctions_Click fills from m_PanelEditMode, so this window
            // opens outside edit mode.
            frmAllPanelFunctions frm = new frmAllPanelFunctions(false, this, m_wc);
            // Set before Show so the window builds only the requested tab pages.
            frm.TabPagesShown = tabPagesShown;
            frm.Show(owner);
        }

        #endregion Public interface

        #region Private properties

        /// <summary>
        /// AddPanelButton registers every button with this helper. Mouse down and move are passed
        /// to it only in edit mode, so buttons cannot be dragged in normal use.
        /// </summary>
        private DragAndDrop.ControlDragDropHelper m_DragHelper = new DragAndDrop.ControlDragDropHelper();
        /// <summary>
        /// When true, AddPanelButton leaves the button's Image unset.
        /// </summary>
        private bool m_PanelButtonNoIcon = false;
        /// <summary>
        /// Button width in pixels. If the stored setting is 0, LoadSettings picks 200, 220 or 240
        /// from the screen DPI.
        /// </summary>
        private int m_PanelButtonWidth = 150;
        /// <summary>
        /// Height of function-only buttons. If the stored setting is 0, it is derived from
        /// m_PanelButtonSize.
        /// </summary>
        private int m_PanelButtonHeightFu = 30;
        /// <summary>
        /// Height of value buttons. If the stored setting is 0, it becomes twice the function
        /// height plus 6.
        /// </summary>
        private int m_PanelButtonHeightVal = 30;
        /// <summary>
        /// Size index 1 to 8, used only to derive m_PanelButtonHeightFu when that setting is 0.
        /// </summary>
        private int m_PanelButtonSize = 0;
        /// <summary>
        /// Created on the first AddPanelButton call and then shared by every button of this
        /// instance.
        /// </summary>
        private Font m_PanelButtonFont = null;
        /// <summary>
        /// Font size in points, read from settings before any button is built.
        /// </summary>
        private float m_PanelButtonFontSize = 8F;
        /// <summary>
        /// When false, LoadPanelIcon scales resource icons down to 16x16. The image-list sources
        /// are returned unscaled.
        /// </summary>
        private bool m_PanelLargeButtons = true;
        /// <summary>
        /// Switches the execution log lines in ExecutePanelFunction, IntExecutePanelFunction and
        /// ExecuteFreetextToggle on or off.
        /// </summary>
        private bool m_LogFunctionExecute = false;
        /// <summary>
        /// When false, Panel_Load hides btnTest1 and btnTest2.
        /// </summary>
        private bool m_ServiceFeatures = false;

        /// <summary>
        /// One ToolTip shared by all buttons; each button registers its text through SetToolTip.
        /// The delays are set in Panel_Load.
        /// </summary>
        private ToolTip m_PanelTips = new ToolTip();
        /// <summary>
        /// The palette window opened on entering edit mode. It is closed, disposed and set to null
        /// on leaving.
        /// </summary>
        private frmAllPanelFunctions m_frmAllPanelFunctions = null;
        /// <summary>use through ValvaRiaComm-Server</summary>
        private ValvaRiaCOMM m_wc;

        /// <summary>
        /// Gates drag start in PanelButton_MouseDown/MouseMove and drop acceptance in
        /// flowLayoutPanels_DragEnter.
        /// </summary>
        private bool m_PanelEditMode = false;
        /// <summary>
        /// Set by drops and menu deletion. It triggers the save prompt when edit mode is left, and
        /// only SavePanelButtons clears it.
        /// </summary>
        private bool m_ConfigChanged = false;
        /// <summary>
        /// 1 and 2 select the two image lists. Any other value makes LoadPanelIcon read images from
        /// the resources.
        /// </summary>
        private int m_PanelIconSource = 0;
        /// <summary>
        /// Counts ticks from 0 to 4; timer1_Tick pushes the blink state to buttons only on the tick
        /// where it is 0.
        /// </summary>
        private int m_BlinkCounter = 0;
        /// <summary>
        /// Flips once every five ticks. With timer1 left at the WinForms default interval of 100
        /// ms, that is about every 500 ms.
        /// </summary>
        private bool m_BlinkState = false;
        /// <summary>
        /// Makes the body of Panel_Load run at most once per instance. It is set only after all
        /// steps succeeded.
        /// </summary>
        private bool m_InitIsDone = false;
        /// <summary>
        /// Translated text of the save prompt, filled by InitLanguage.
        /// </summary>
        private string m_msgSaveChanges;
        /// <summary>
        /// The three status images are loaded once in Panel_Load. timer1_Tick then only swaps
        /// references.
        /// </summary>
        private Image m_imgOSDOnline;
        private Image m_imgOSDOffline;
        private Image m_imgOSDNotInitialised;
        /// <summary>
        /// msTimer value after which the next device-state refresh may happen.
        /// </summary>
        private int m_UpdateOSDStateTimer = 0;
        /// <summary>
        /// Last CurrentDistance reported through CurrentDistanceChange. It starts at 0, so a first
        /// reading of 0 is not reported but any other first reading is.
        /// </summary>
        private double m_previousCurrentDistanceValue;

        // Background thread value polling; see the comment at ms_PolledValues.
        // ValueCache is replaced wholesale (never mutated in place) so the UI thread can read it without locking.
        private volatile Dictionary<ValvaRia.VideoInterfaces.Values, CachedValue> m_ValueCache = null;
        /// <summary>
        /// Written by the polling thread right after it publishes a cache, and read by timer1_Tick
        /// for the status icon.
        /// </summary>
        private volatile bool m_CachedDeviceConnected = false;
        /// <summary>
        /// Created and started in Panel_Load; CleanUp waits a short time for it to end.
        /// </summary>
        private Thread m_ValuePollingThread = null;
        /// <summary>
        /// Cleared before the thread starts and set by CleanUp. The loop checks it once per pass,
        /// so the thread ends after its current pass and pause.
        /// </summary>
        private volatile bool m_StopPolling = false;

        /// <summary>
        /// Increased by both constructors and never decreased, so ids are not reused after
        /// disposal.
        /// </summary>
        private static int _ms_instances = 0;
        /// <summary>
        /// 1-based id of this instance. Only instance 1 asks the app to switch auto distance during
        /// Panel_Load.
        /// </summary>
        private int _m_instance = 0;
        /// <summary>
        /// Exposes the id, for example for log correlation.
        /// </summary>
        public int __InstanceID
        {
            get { return _m_instance; }
        }
        #endregion Private properties

        #region Constructor

        /// <summary>
        /// m_wc stays null here unless COMMServer is set before the control loads.
        /// </summary>
        public ctlOSDPanel()
        {
            InitializeComponent();
            // Constructors run on the UI thread; the counter gives each new instance the next id.
            _ms_instances += 1;
            _m_instance = _ms_instances;
        }

        /// <summary>
        /// m_wc is stored before InitializeComponent, so it is present for everything triggered
        /// later by Load.
        /// </summary>
        public ctlOSDPanel(ValvaRiaCOMM wc)
        {
            m_wc = wc;
            InitializeComponent();
            _ms_instances += 1;
            _m_instance = _ms_instances;
        }

        #endregion Constructor

        #region Private methods: General events

        /// <summary>
        /// Stop order: polling thread first, then timer1, then event handlers, then the
        /// ValvaRiaCOMM reference. Neither the thread nor the timer is left running against a
        /// released m_wc.
        /// </summary>
        private void CleanUp()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_MSG, CLASS_TYPE, CLASSNAME_LOG, "CleanUp", "instance = " + _m_instance.ToString());

            // The flag is read once per polling pass, so the loop exits after its current pass and
            // pause.
            m_StopPolling = true;
            if (m_ValuePollingThread != null && m_ValuePollingThread.IsAlive)
            {
                // Waits at most 500 ms. If a GetValue call takes longer, cleanup goes on; the
                // thread still uses its own local copy of m_wc for that pass.
                m_ValuePollingThread.Join(500);
            }
            m_ValuePollingThread = null;
            // Stops further ticks, so timer1_Tick no longer touches the buttons.
            timer1.Enabled = false;

            // Handlers are removed so ValvaRiaCOMM and the static SyncPanels event stop holding this
            // disposed control. Without this, the control would keep receiving calls after
            // disposal.
            if (m_wc != null)
            {
                m_wc.SomethingHappened -= new ValvaRiaCOMM.SomethingHappenedEvent(m_wc_SomethingHappened);
                m_wc.FreeTextVisibilityChanged -= new ValvaRiaCOMM.FreeTextVisibilityChangedEvent(m_wc_FreeTextVisibilityChanged);
            }
            // SyncPanels is static; without this, other panels raising it would keep calling into
            // this instance.
            SyncPanels -= new SyncPanelsEvent(ev_SyncPanelsEvent);

            // After this, PanelButton_Click and timer1_Tick return early on the null check.
            m_wc = null;
        }

        /// <summary>
        /// Initializes panel.
        /// </summary>
        private void Panel_Load(object sender, EventArgs e)
        {
            try
            {
                // Logs the instance id so messages from several panels can be told apart.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_MSG, CLASS_TYPE, CLASSNAME_LOG, "Panel_Load", "instance = " + _m_instance.ToString());

                if (m_wc != null)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_MSG, CLASS_TYPE, CLASSNAME_LOG, "Panel_Load", "ValvaRiaCOMM instance = " + m_wc.__InstanceID.ToString());
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASSNAME_LOG, "Panel_Load", "ValvaRiaCOMM is null !!");
                }

                // All wiring below runs only once. A repeated Load event leaves handlers, thread
                // and timer as they are.
                if (!m_InitIsDone)
                {
                    // The empty area of each page gets the shared menu, so right-click works on a
                    // page with no buttons too.
                    flowLayoutPanel1.ContextMenuStrip = mnuStripPanel;
                    flowLayoutPanel2.ContextMenuStrip = mnuStripPanel;
                    flowLayoutPanel3.ContextMenuStrip = mnuStripPanel;
                    flowLayoutPanel4.ContextMenuStrip = mnuStripPanel;

                    // Delays in milliseconds: 5000 for the automatic setting, 1000 before the
                    // first tip, 500 between tips.
                    m_PanelTips.AutomaticDelay = 5000;
                    m_PanelTips.InitialDelay = 1000;
                    m_PanelTips.ReshowDelay = 500;
                    m_PanelTips.Active = true;
                    m_PanelTips.ShowAlways = true;

                    // Must run before the SwitchToPanel calls below, because SwitchToPanel copies
                    // the translated menu texts into the switch buttons.
                    InitLanguage();

                    // Going from 4 down to 1 docks every page Fill on the way and leaves page 1
                    // visible, with its menu item disabled.
                    mnuPanelPanel4_Click(null, EventArgs.Empty);
                    mnuPanelPanel3_Click(null, EventArgs.Empty);
                    mnuPanelPanel2_Click(null, EventArgs.Empty);
                    mnuPanelPanel1_Click(null, EventArgs.Empty);
                    // Must precede LoadPanelButtons, since AddPanelButton reads the sizes, font
                    // size, icon source and no-icon flag set here. CreateGraphics inside needs the
                    // handle, which exists during Load.
                    LoadSettings();
                    if (!m_ServiceFeatures)
                    {
                        btnTest1.Visible = false;
                        btnTest2.Visible = false;
                    }

                    // Builds all four pages from stored settings, replacing any buttons already
                    // there.
                    LoadPanelButtons();
                    picTrash.AllowDrop = true;
                    // At load mnuPanelConfigMode is unchecked, so this runs the leaving-edit-mode
                    // branch. It hides trash and edit items, evaluates button availability and
                    // resets the page colours. No prompt appears because m_ConfigChanged is still
                    // false.
                    mnuPanelEditMode_Click(null, EventArgs.Empty);

                    if (m_wc != null)
                    {
                        // Hooked only when ValvaRiaCOMM is present; CleanUp removes these same
                        // handlers.
                        m_wc.SomethingHappened += new ValvaRiaCOMM.SomethingHappenedEvent(m_wc_SomethingHappened);
                        m_wc.FreeTextVisibilityChanged += new ValvaRiaCOMM.FreeTextVisibilityChangedEvent(m_wc_FreeTextVisibilityChanged);
                    }
                    // Subscribed before the SyncPanels calls below, so this instance receives its
                    // own broadcast.
                    SyncPanels += new SyncPanelsEvent(ev_SyncPanelsEvent);

                    // ms_DistAutoManu starts false, so this asks the app to switch to auto
                    // (argument true) and sets the shared flag on success. Later instances skip
                    // the request and pick up the flag through the broadcast below.
                    if (_m_instance == 1)
                    {
                        /// only executed at first ctlPanels-instance, 
                        /// the following ctlPanels will sync themselves via ev_SyncPanelsEvent-call
                        IntExecutePanelFunction(IntPanelFunctions.FuDistAutoManu);
                    }

                    // Asks m_wc, button by button, whether each function or value is available,
                    // and disables the rest.
                    EnableDisableAllPanelButtons();

                    /// Sync all panels with actual state of ValvaRiaCOMM
                    if (SyncPanels != null)
                    {
                        // These broadcasts reach every loaded panel, so the older ones refresh
                        // too.
                        SyncPanels(IntPanelFunctions.FuDistAutoManu, 0);
                        SyncPanels(IntPanelFunctions.FuObsAutoManu, 0);
                        SyncPanels(IntPanelFunctions.FuInclinationFWD, 0);
                        SyncPanels(IntPanelFunctions.FuTemperatureFWD, 0);
                        SyncPanels(IntPanelFunctions.FuAltDevForFunctions, 0);
                        SyncPanels(IntPanelFunctions.FuAltDevForValues, 0);
                        // Synced only when supported, because these handlers query device features
                        // through QueryFeature.
                        if (IntCheckPanelFunction(IntPanelFunctions.FuSetRauschDeltaMode) == ValvaRia.VideoInterfaces.ReturnCodes.successful)
                            SyncPanels(IntPanelFunctions.FuSetRauschDeltaMode, 0);
                        if (IntCheckPanelFunction(IntPanelFunctions.FuInvertMainDistanceDirection) == ValvaRia.VideoInterfaces.ReturnCodes.successful)
                            SyncPanels(IntPanelFunctions.FuInvertMainDistanceDirection, 0);
                        if (IntCheckPanelFunction(IntPanelFunctions.FuIbakPanoramo) == ValvaRia.VideoInterfaces.ReturnCodes.successful)
                            SyncPanels(IntPanelFunctions.FuIbakPanoramo, 0);
                    }

                    // Applies the shared exchange and current-distance state to this instance's
                    // freshly built buttons.
                    SetXchgMainLatDist();
                    SetCurrentDistance();

                    if (m_wc != null)
                    {
                        // Any value other than meter or feet leaves the shared suffix unchanged.
                        ValvaRiaCOMM.DistanceUnits dist = m_wc.AppDistanceUnit;
                        if (dist == ValvaRiaCOMM.DistanceUnits.meter)
                        {
                            ms_DisanceUnit = " m";
                        }
                        else if (dist == ValvaRiaCOMM.DistanceUnits.feet)
                        {
                            ms_DisanceUnit = " ft";
                        }

                        // Rebuilt on every load, so the last panel to load decides the suffix for
                        // all.
                        ms_SpeedUnit = " " + TORLATIX.MiraRio.Utils.MeasuringUnitToStr(m_wc.GetValueUnit(ValvaRia.VideoInterfaces.Values.IntCurrentSpeed));

                        // Units the code treats as "no displayable unit" keep the lift suffix
                        // empty.
                        ValvaRia.VideoInterfaces.MeasuringUnits liftUnit = m_wc.GetValueUnit(ValvaRia.VideoInterfaces.Values.LiftPosition);
                        if ((liftUnit != ValvaRia.VideoInterfaces.MeasuringUnits.undefinedIntern) &&
                            (liftUnit != ValvaRia.VideoInterfaces.MeasuringUnits.reserved) &&
                            (liftUnit != ValvaRia.VideoInterfaces.MeasuringUnits.noUnit))
                        {
                            ms_LiftUnit = " " + TORLATIX.MiraRio.Utils.MeasuringUnitToStr(liftUnit);
                        }
                    }

                    // Loaded after LoadSettings, so they honour the configured icon source and
                    // size.
                    m_imgOSDOnline = LoadPanelIcon("Online");
                    m_imgOSDOffline = LoadPanelIcon("Offline");
                    m_imgOSDNotInitialised = LoadPanelIcon("NotInitialised");
                    // The label auto-sizes to its translated text, so the state icon is placed 10
                    // pixels right of the label's actual width.
                    picOSDDeviceState.Left = lblOSDDeviceState.Left + lblOSDDeviceState.Width + 10;

                    // Shows the shared keystroke state that an earlier event may already have set.
                    picAppKeystrokes.Visible = ms_AppKeystrokesActivated;

                    // Page switching stays possible through the tab strip and the context menu.
                    btnSwitchPanelRev.Visible = false;
                    btnSwitchPanelFwd.Visible = false;

                    // Start the background value polling (see ValuePollingLoop)...
                    m_StopPolling = false;
                    // Background thread, so it does not keep the process alive. The name carries
                    // the instance id for debugging.
                    m_ValuePollingThread = new Thread(ValuePollingLoop);
                    m_ValuePollingThread.IsBackground = true;
                    m_ValuePollingThread.Name = "OSDPanel_ValuePolling_" + _m_instance.ToString();
                    m_ValuePollingThread.Start();

                    // ...and only then enable the UI refresh timer.
                    timer1.Enabled = true;

                    // Reached only when every step above succeeded. After an exception this stays
                    // false and a later Load runs the setup again.
                    m_InitIsDone = true;
                }
            }
            catch (Exception oEx)
            {
                // Under a debugger the error is shown and loading continues; otherwise it is
                // rethrown to the host.
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "Panel_Load", "", oEx);
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(oEx.ToString(), "Exception in Panel_Load()",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Calls method if panel button is clicked.
        /// </summary>
        private void PanelButton_Click(object sender, EventArgs e)
        {
            // Clicks before ValvaRiaCOMM is set or initialised are logged and ignored.
            if (m_wc == null)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "PanelButton_Click", "m_wc == null");
                return;
            }
            if (!m_wc.IsInitialized)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "PanelButton_Click", "m_wc not initialised");
                return;
            }

            // Free-text buttons carry the guid of their text object. They go to
            // ExecuteFreetextToggle, because IntExecutePanelFunction only logs an error for that
            // id.
            if (((PanelButtonTag)((ctlPanelButton)sender).Tag).funcID == IntPanelFunctions.FuFreeTextToogle)
            {
                ExecuteFreetextToggle(((PanelButtonTag)((ctlPanelButton)sender).Tag).guid);
            }
            else
            {
                // Every other button runs its funcID, whether or not it also shows a value.
                IntPanelFunctions pf = ((PanelButtonTag)((ctlPanelButton)sender).Tag).funcID;
                IntExecutePanelFunction(pf);
            }
        }

        /// <summary>
        /// Steps backwards 1→4→3→2→1. When page 4 is visible, or none is, the else branch shows
        /// page 3.
        /// </summary>
        private void btnSwitchPanelRev_Click(object sender, EventArgs e)
        {
            if (flowLayoutPanel1.Visible)
            {
                SwitchToPanel(4);
            }
            else if (flowLayoutPanel2.Visible)
            {
                SwitchToPanel(1);
            }
            else if (flowLayoutPanel3.Visible)
            {
                SwitchToPanel(2);
            }
            else
            {
                SwitchToPanel(3);
            }
        }

        /// <summary>
        /// Steps forwards 1→2→3→4→1, the mirror of btnSwitchPanelRev_Click.
        /// </summary>
        private void btnSwitchPanelFwd_Click(object sender, EventArgs e)
        {
            if (flowLayoutPanel1.Visible)
            {
                SwitchToPanel(2);
            }
            else if (flowLayoutPanel2.Visible)
            {
                SwitchToPanel(3);
            }
            else if (flowLayoutPanel3.Visible)
            {
                SwitchToPanel(4);
            }
            else
            {
                SwitchToPanel(1);
            }
        }

        /// <summary>
        /// Tab index 0 to 3 maps to page 1 to 4; any other index, such as -1 when no tab is
        /// selected, is ignored.
        /// </summary>
        private void tabPanels_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabPanels.SelectedIndex)
            {
                case 0: SwitchToPanel(1); break;
                case 1: SwitchToPanel(2); break;
                case 2: SwitchToPanel(3); break;
                case 3: SwitchToPanel(4); break;
            }
        }

        private void ctlOSDPanel_VisibleChanged(object sender, EventArgs e)
        {
        }

        // hängt mit den FlowLayoutPanels zusammen: das AutoScroll-Problem wird gelöst (wenn's denn eines ist)
        private void flowLayoutPanels_Resize(object sender, EventArgs e)
        {
            // Shared by all four pages, so the sender is the page that was resized.
            var panel = sender as FlowLayoutPanel;
            panel.AutoScroll = true;
            // Turning AutoScroll off and on again while the vertical bar is showing makes the page
            // lay out its scroll bars anew for the new size.
            if (panel.VerticalScroll.Visible)
            {
                panel.AutoScroll = false;
                panel.AutoScroll = true;
            }
        }
        #endregion Private methods: General events

        #region Private methods: Value polling thread

        /// <summary>
        /// Background loop that owns all ValvaRiaCOMM.GetValue(...) calls and publishes the results into m_ValueCache.
        /// </summary>
        private void ValuePollingLoop()
        {
            // Each pass reads every polled value, publishes a new snapshot, then pauses.
            // Exceptions are logged and the loop carries on.
            while (!m_StopPolling)
            {
                try
                {
                    // Local copy, so a concurrent CleanUp setting m_wc to null cannot change the
                    // reference midway through a pass.
                    ValvaRiaCOMM wc = m_wc;
                    // While ValvaRiaCOMM is missing or not initialised nothing is published, and
                    // the previous snapshot (or null) stays in place.
                    if (wc != null && wc.IsInitialized)
                    {
                        // A new dictionary per pass, sized to the key count. Readers holding the
                        // old snapshot keep a complete, unchanging set.
                        var freshCache = new Dictionary<ValvaRia.VideoInterfaces.Values, CachedValue>(ms_PolledValues.Length);
                        bool isValid;
                        foreach (var key in ms_PolledValues)
                        {
                            // Calls run one after the other, so one pass takes the sum of all
                            // GetValue calls.
                            double val = wc.GetValue(key, out isValid);
                            freshCache[key] = new CachedValue { Value = val, IsValid = isValid };
                        }
                        // Published by a single reference swap. timer1_Tick sees either the old or
                        // the new dictionary, never a half-filled one.
                        m_ValueCache = freshCache;
                        // Written after the snapshot, so the status icon may lag the values by one
                        // pass.
                        m_CachedDeviceConnected = wc.GetDeviceConnectionStatusCombined();
                    }
                }
                catch (Exception oEx)
                {
                    // keep the thread alive on any unexpected exception
                    clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "ValuePollingLoop", "", oEx);
                }

                // The pause follows every pass, failed or not, so the polling period is the pass
                // time plus 100 ms.
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Static lookup into a snapshot. A null snapshot or a missing key gives Value 0 with
        /// IsValid false, which renders red.
        /// </summary>
        private static CachedValue GetCachedValue(Dictionary<ValvaRia.VideoInterfaces.Values, CachedValue> cache, ValvaRia.VideoInterfaces.Values key)
        {
            CachedValue cv;
            if (cache != null && cache.TryGetValue(key, out cv))
                return cv;
            // not cached (yet) -> invalid
            return new CachedValue { Value = 0, IsValid = false };
        }
        #endregion Private methods: Value polling thread

        #region Private methods: Timer

        /// <summary>
        /// Periodically updates display values.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // With no ValvaRiaCOMM the tick does nothing, not even the status icon.
            if (m_wc == null) return;
            // Shows the not-initialised icon on every tick; value texts keep whatever they last
            // showed.
            if (!m_wc.IsInitialized)
            {
                picOSDDeviceState.Image = m_imgOSDNotInitialised;
                return;
            }

            // All ValvaRiaCOMM.GetValue(...) calls run on a background thread (see ValuePollingLoop).
            // This tick only reads the last published cache snapshot.
            Dictionary<ValvaRia.VideoInterfaces.Values, CachedValue> cache = m_ValueCache;
            // The volatile field is read once into a local, so the whole tick works on one
            // snapshot.
            if (cache == null)
            {
                // the polling thread has not published its first snapshot yet; try again on the next tick
                return;
            }

            // Millisecond counter from ValvaRiaCOMM.
            int now = ValvaRiaCOMM.msTimer;
            // Throttles the status icon. With now = 10000 and the stored time 0, the icon is set
            // and the next time becomes 10800, so it changes again only on the first tick after
            // that.
            if (now > m_UpdateOSDStateTimer)
            {
                m_UpdateOSDStateTimer = now + 800;   // idea: set picOSDState each 800ms
                picOSDDeviceState.Image = (m_CachedDeviceConnected ? m_imgOSDOnline : m_imgOSDOffline);
            }

            // Only the visible page is updated. Hidden pages keep stale texts until they are
            // shown.
            FlowLayoutPanel.ControlCollection ctls;
            if (flowLayoutPanel1.Visible) ctls = flowLayoutPanel1.Controls;
            else if (flowLayoutPanel2.Visible) ctls = flowLayoutPanel2.Controls;
            else if (flowLayoutPanel3.Visible) ctls = flowLayoutPanel3.Controls;
            else ctls = flowLayoutPanel4.Controls;

            CachedValue cv;
            bool isValid;
            double val2, dCurrentDist;

            // Read before the button loop, so the distance change is reported even when no page
            // shows CurrentDistance.
            cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.CurrentDistance);
            dCurrentDist = cv.Value;
            // Exact comparison: any change, including a return to an earlier value, is reported
            // once.
            if (m_previousCurrentDistanceValue != dCurrentDist)
            {
                m_previousCurrentDistanceValue = dCurrentDist;
                // The return value is ignored here; this is only a notification.
                if (PanelCallsApp != null)
                    PanelCallsApp(ValvaRiaCOMM.PanelFunctions.CurrentDistanceChange, dCurrentDist, null);
            }

            foreach (Control ctl in ctls)
            {
                // The switch is on the tag's valueID. Buttons whose valueID matches none of the
                // cases take the default branch.
                switch (((PanelButtonTag)ctl.Tag).valueID)
                {
                    // "##0.00" gives two decimals and at least one integer digit: 3.456 becomes
                    // "3.46" and 0.5 becomes "0.50", using the current culture's decimal
                    // separator.
                    case IntPanelFunctions.ValMainDistance:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.MainDistance);
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + ms_DisanceUnit;
                        break;

                    case IntPanelFunctions.ValLateralDistance:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.LateralDistance);
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + ms_DisanceUnit;
                        break;

                    // Shows dCurrentDist, the value read before the loop, so it matches the value
                    // just reported to the app.
                    case IntPanelFunctions.ValCurrentDistance:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.CurrentDistance);
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = dCurrentDist.ToString("##0.00") + ms_DisanceUnit;
                        break;

                    case IntPanelFunctions.ValTotalMainDistance:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.TotalMainDistance);
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + ms_DisanceUnit;
                        break;

                    // Two readings: the offset flag only sets the check mark (valid and non-zero),
                    // while the validity of the inclination reading decides the background colour.
                    case IntPanelFunctions.ValInclinationL:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationLOffsetActive); // 210
                        val2 = cv.Value;
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueChecked = isValid && (val2 != 0);
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationL);         // 6
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + " %";
                        break;

                    case IntPanelFunctions.ValInclinationT:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationT);         // 7
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + " %";
                        break;

                    // The unit is fetched from ValvaRiaCOMM on the UI thread on every tick, unlike
                    // the value, which comes from the snapshot.
                    case IntPanelFunctions.ValInclinationL_DEV:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationL_DEV);     // 8
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00 ") + TORLATIX.MiraRio.Utils.MeasuringUnitToStr(m_wc.GetValueUnit(ValvaRia.VideoInterfaces.Values.InclinationL_DEV));
                        break;

                    case IntPanelFunctions.ValInclinationT_DEV:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationT_DEV);     // 9
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00 ") + TORLATIX.MiraRio.Utils.MeasuringUnitToStr(m_wc.GetValueUnit(ValvaRia.VideoInterfaces.Values.InclinationT_DEV));
                        break;

                    case IntPanelFunctions.ValInclinationL_DEG:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationLOffsetActive); // 210
                        val2 = cv.Value;
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueChecked = isValid && (val2 != 0);
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationL_DEG);     // 10
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + " °";
                        break;

                    case IntPanelFunctions.ValInclinationT_DEG:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationT_DEG);     // 11
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + " °";
                        break;

                    // Shows the offset value itself, and checks the button when that value is
                    // valid and non-zero.
                    case IntPanelFunctions.ValInclinationLOffset:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationLOffsetActive); // 210
                        val2 = cv.Value;
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = val2.ToString("##0.00") + " %";
                        ((ctlPanelButton)ctl).ValueChecked = isValid && (val2 != 0);
                        break;

                    case IntPanelFunctions.ValInclinationLWithOffset:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationLOffsetActive); // 210
                        val2 = cv.Value;
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueChecked = isValid && (val2 != 0);
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationLWithOffset); // 211
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + " %";
                        break;

                    case IntPanelFunctions.ValInclinationLWithOffset_DEG:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationLOffsetActive); // 210
                        val2 = cv.Value;
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueChecked = isValid && (val2 != 0);
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.InclinationLWithOffset_DEG); // 212
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.00") + " °";
                        break;

                    // Speeds use one decimal, so 1.25 becomes "1.3" (rounded in formatting),
                    // followed by the shared speed suffix.
                    case IntPanelFunctions.ValIntMainSpeed:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.IntMainSpeed);     // 207
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.0") + ms_SpeedUnit;
                        break;

                    case IntPanelFunctions.ValIntLateralSpeed:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.IntLateralSpeed);  // 208
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.0") + ms_SpeedUnit;
                        break;

                    case IntPanelFunctions.ValIntCurrentSpeed:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.IntCurrentSpeed);     // 209
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.0") + ms_SpeedUnit;
                        break;

                    // "##0" rounds to a whole number: 12.6 becomes "13".
                    case IntPanelFunctions.ValPanPosition:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.PanPosition);         // 12
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0");
                        break;

                    case IntPanelFunctions.ValPanPositionAsClock:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.PanPositionAsClock);   // 13
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0");
                        break;

                    case IntPanelFunctions.ValTiltPosition:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.TiltPosition);        // 14
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0");
                        break;

                    case IntPanelFunctions.ValViewDirection:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.ViewDirection);       // 15
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0");
                        break;

                    case IntPanelFunctions.ValRotatePosition:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.RotatePosition);     // 23
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0");
                        break;

                    case IntPanelFunctions.ValCurrent:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.Current);             // 53
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.0");
                        break;

                    case IntPanelFunctions.ValVoltage:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.Voltage);             // 61
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0.0");
                        break;

                    case IntPanelFunctions.ValPhotoCounter:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.PhotoCounter);        // 203
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0");
                        break;

                    case IntPanelFunctions.ValVideoCounter:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.VideoCounter);        // 202
                        // The reading is taken as seconds: 3725 becomes "01:02:05".
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = TimeSpan.FromSeconds(cv.Value).ToString();
                        break;

                    case IntPanelFunctions.ValTemperature:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.Temperature);         // 17
                        // One decimal with at least one integer digit: 21.46 becomes "21.5".
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("#0.0");
                        break;

                    case IntPanelFunctions.ValPressure:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.Pressure);            // 18
                        // No decimals: 1013.6 becomes "1014".
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("###0");
                        break;

                    // Whole number followed by the lift suffix, which stays empty when the device
                    // reports no usable unit.
                    case IntPanelFunctions.ValLiftPosition:
                        cv = GetCachedValue(cache, ValvaRia.VideoInterfaces.Values.LiftPosition);        // 50
                        isValid = cv.IsValid;
                        ((ctlPanelButton)ctl).ValueText = cv.Value.ToString("##0") + ms_LiftUnit;
                        break;

                    // Buttons without a shown value stay valid, so they never turn red.
                    default:
                        isValid = true;  // no background color for buttons without values
                        break;
                }

                // Alpha 80 gives a translucent tint. Invalid readings are red; valid ones are
                // green when SetPanelValueActive marked the button active, otherwise the control
                // colour.
                if (!isValid)
                {
                    ((ctlPanelButton)ctl).ValueBackColor = Color.FromArgb(80, Color.Red);
                }
                else
                {
                    ((ctlPanelButton)ctl).ValueBackColor = 
                        ((ctlPanelButton)ctl).ValueActive ?
                           Color.FromArgb(80, Color.Green) 
                           : SystemColors.Control;
                }

                // The blink state reaches blinking buttons only on the tick where the counter is
                // 0, which keeps them in step with each other.
                if (m_BlinkCounter == 0 && ((ctlPanelButton)ctl).Blinking)
                {
                    ((ctlPanelButton)ctl).BlinkState = m_BlinkState;
                }
            }

            // The counter runs 0 to 4, and the fifth tick flips the state and restarts the count.
            if (++m_BlinkCounter == 5)
            {
                m_BlinkState = !m_BlinkState;
                m_BlinkCounter = 0;
            }
        }

        #endregion Private methods: Timer

        #region Private methods: Config events

        /// <summary>
        /// Triggered on drag event entering the control.
        /// </summary>
        private void flowLayoutPanels_DragEnter(object sender, DragEventArgs e)
        {
            // Outside edit mode every drop is refused.
            if (!m_PanelEditMode)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "DragEnter", "");

                // Only the first format of the data object is read. A drop is accepted when its
                // payload is a Control whose Tag is a PanelButtonTag.
                string[] formats = e.Data.GetFormats(true);
                Control ctl = e.Data.GetData(formats[0]) as Control;

                if (CheckForPanelControl(ctl))
                {
                    // allow a move
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    // disallow
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception oEx)
            {
                // Failures are only logged; the effect then stays as the framework set it.
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "Panels_DragEnter", "", oEx);
            }
        }

        /// <summary>
        /// Control is dropped in another flowLayoutPanel
        /// </summary>
        private void flowLayoutPanels_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Same payload rule as DragEnter; anything else is ignored.
                string[] formats = e.Data.GetFormats(true);
                Control ctl = e.Data.GetData(formats[0]) as Control;

                if (!CheckForPanelControl(ctl)) return;

                FlowLayoutPanel target = (FlowLayoutPanel)sender;
                Control ctlOldParent = ctl.Parent;
                // Drop coordinates arrive in screen units and must be mapped into the target page
                // first.
                Point clientpoint = target.PointToClient(new Point(e.X, e.Y));
                // Null when the drop lands on empty space, and GetChildIndex with false then gives
                // -1.
                Control ctlAtPoint = target.GetChildAtPoint(clientpoint);
                int position = target.Controls.GetChildIndex(ctlAtPoint, false);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "DragDrop", "item = " + (ctlAtPoint != null ? ctlAtPoint.ToString() : "no item"));
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "DragDrop", "item index = " + position.ToString());
                // A drop from another page or from the palette window creates a copy; the source
                // button stays where it was.
                if (ctlOldParent != target)
                {
                    // Bit value 8 of KeyState is the Ctrl key. With Ctrl held, the button under
                    // the cursor takes over the dragged definition instead of getting a new
                    // button.
                    if ((e.KeyState & 8) == 8)
                    {
                        // ctrl-key is down; save tag of moved panel button to target
                        // only if drop-position is above an existing function
                        if (position == -1) return;

                        // Merges the dragged tag into the target button following the rules in
                        // RedefinePanelButton.
                        RedefinePanelButton((PanelButtonTag)ctl.Tag, ctlAtPoint);
                        m_ConfigChanged = true;
                    }
                    else
                    {
                        // Position -1 appends the new button at the end of the page.
                        AddPanelButton((PanelButtonTag)ctl.Tag, target, position, false);
                    }
                    m_ConfigChanged = true;
                }
                else
                {
                    // Within the same page this only reorders; a drop on empty space gives index
                    // -1, which moves the button to the end.
                    target.Controls.SetChildIndex(ctl, position);
                    target.Invalidate();
                    m_ConfigChanged = true;
                }
            }
            catch (Exception oEx)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "Panels_DragDrop", "", oEx);
            }
        }

        /// <summary>
        /// Triggered on drag event entering the trash icon.
        /// </summary>
        private void TrashControl_DragEnter(object sender, DragEventArgs e)
        {
            // picTrash is shown only in edit mode, so no edit-mode check is needed here.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "Pic DragEnter", "");

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Control is dropped on the trash icon.
        /// </summary>
        private void TrashControl_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] formats = e.Data.GetFormats(true);
                Control ctl = e.Data.GetData(formats[0]) as Control;

                // Non-panel payloads are ignored.
                if (!CheckForPanelControl(ctl)) return;

                Control ctlParent = ctl.Parent;

                // Only buttons that sit on one of the four pages are deleted. A button dragged
                // from the palette window is left as it is.
                if ((ctlParent != flowLayoutPanel1) &&
                    (ctlParent != flowLayoutPanel2) &&
                    (ctlParent != flowLayoutPanel3) &&
                    (ctlParent != flowLayoutPanel4)) return;

                // delete control
                ctlParent.Controls.Remove(ctl);
                // The removed button is disposed, which also releases its handlers.
                ctl.Dispose();
            }
            catch (Exception oEx)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "Trash_DragDrop", "", oEx);
            }
        }

        private void PanelButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Drags start only in edit mode; in normal use the buttons just click.
            if (!m_PanelEditMode) return;

            m_DragHelper.MouseDown(sender, e);
        }

        private void PanelButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Always forwarded, so the helper ends its drag state even if edit mode ended during
            // the drag.
            m_DragHelper.MouseUp(sender, e);
        }

        private void PanelButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_PanelEditMode) return;

            // Only the helper's configured mouse button moves a drag.
            if (e.Button == m_DragHelper.DragMouseButton)
            {
                m_DragHelper.MouseMove(sender, e);
            }
        }
        #endregion Private methods: Config events

        #region Private methods: Context menu events

        private void mnuStripPanel_Opening(object sender, CancelEventArgs e)
        {
            // Exact type match. Delete is offered on a button only while config mode is checked,
            // and never on the empty page area.
            if (mnuStripPanel.SourceControl.GetType() == typeof(ctlPanelButton))
            {// For buttons on panel
                mnuPanelDeleteFunction.Visible = mnuPanelConfigMode.Checked;
            }
            else
            {
                mnuPanelDeleteFunction.Visible = false;
            }

            // The debug monitor items appear only when Shift and Ctrl are both held as the menu
            // opens.
            if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
            {
                mnuSeparatorDebMon.Visible = true;
                mnuStartDebugMonitor.Visible = true;
                mnuCloseDebugMonitor.Visible = true;
                // Close is enabled only while logging is active.
                mnuCloseDebugMonitor.Enabled = clsLogging.IsLogging;
            }
            else
            {
                mnuSeparatorDebMon.Visible = false;
                mnuStartDebugMonitor.Visible = false;
                mnuCloseDebugMonitor.Visible = false;
            }
        }

        /// <summary>
        /// The four page handlers only call SwitchToPanel. Panel_Load calls them with a null sender
        /// to set up the pages.
        /// </summary>
        private void mnuPanelPanel1_Click(object sender, EventArgs e)
        {
            SwitchToPanel(1);
        }

        private void mnuPanelPanel2_Click(object sender, EventArgs e)
        {
            SwitchToPanel(2);
        }

        private void mnuPanelPanel3_Click(object sender, EventArgs e)
        {
            SwitchToPanel(3);
        }

        private void mnuPanelPanel4_Click(object sender, EventArgs e)
        {
            SwitchToPanel(4);
        }

        private void mnuPanelEditMode_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click fires, so Checked here is the
            // new mode.
            if (mnuPanelConfigMode.Checked)
            {
                picTrash.Visible = true;
                m_PanelEditMode = true;
                mnuPanelSaveSettings.Visible = true;
                mnuPanelDeleteFunction.Visible = true;
                // In edit mode all buttons are enabled so that unsupported ones can still be
                // dragged or deleted.
                EnableAllPanelButtons();

                // A new palette window is opened, owned by this control, each time edit mode is
                // entered.
                m_frmAllPanelFunctions = new frmAllPanelFunctions(true, this, m_wc);
                m_frmAllPanelFunctions.Show(this);

                // Yellow pages mark edit mode; the else branch restores the control colour.
                flowLayoutPanel1.BackColor = Color.Yellow;
                flowLayoutPanel2.BackColor = Color.Yellow;
                flowLayoutPanel3.BackColor = Color.Yellow;
                flowLayoutPanel4.BackColor = Color.Yellow;
            }
            else
            {
                // Leaving edit mode
                if (m_frmAllPanelFunctions != null)
                {
                    // Closed and disposed before the prompt, so the palette cannot start drops
                    // while the user decides.
                    m_frmAllPanelFunctions.Close();
                    m_frmAllPanelFunctions.Dispose();
                    m_frmAllPanelFunctions = null;
                }

                // Ask for saving
                if (m_ConfigChanged)
                {
                    // Yes saves all four pages. No leaves the changed layout on screen and
                    // m_ConfigChanged set, so the prompt comes again the next time edit mode is
                    // left.
                    if (MessageBox.Show(m_msgSaveChanges, "", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        SavePanelButtons();
                    }
                }
                picTrash.Visible = false;
                m_PanelEditMode = false;
                mnuPanelSaveSettings.Visible = false;
                mnuPanelDeleteFunction.Visible = false;
                // Shows the functions item, which is never hidden again in this class.
                mnuPanelFunctions.Visible = true;
                // Recomputes availability, disabling buttons that the edit branch had enabled.
                EnableDisableAllPanelButtons();

                flowLayoutPanel1.BackColor = SystemColors.Control;
                flowLayoutPanel2.BackColor = SystemColors.Control;
                flowLayoutPanel3.BackColor = SystemColors.Control;
                flowLayoutPanel4.BackColor = SystemColors.Control;

                this.Invalidate();
            }
        }

        private void mnuStartDebugMonitor_Click(object sender, EventArgs e)
        {
            // Opened with a null argument; this mirrors the FuStartDebugMonitor panel function.
            clsLogging.StartDebugMonitor(null);
        }

        private void mnuCloseDebugMonitor_Click(object sender, EventArgs e)
        {
            clsLogging.CloseDebugMonitor();
        }

        /// <summary>
        /// Deletes the button the menu was opened on.
        /// </summary>
        private void mnuPanelDeleteFunction_Click(object sender, EventArgs e)
        {
            Control ctl = mnuStripPanel.SourceControl;
            // Exact type check, so opening the menu on a page's empty area deletes nothing.
            if (ctl.GetType() == typeof(ctlPanelButton))
            {
                ctl.Parent.Controls.Remove(ctl);
                ctl.Dispose();
                m_ConfigChanged = true;
            }
        }

        private void mnuPanelSaveSettings_Click(object sender, EventArgs e)
        {
            // Saves all four pages at once and clears the change flag.
            SavePanelButtons();
        }

        private void mnuPanelFunctions_Click(object sender, EventArgs e)
        {
            // Opens a new window on every click, in edit mode when the panel is in edit mode.
            frmAllPanelFunctions frm = new frmAllPanelFunctions(m_PanelEditMode ? true : false, this, m_wc);
            frm.Show(this);
        }
        #endregion Private methods: Context menu events

        #region Private methods: init

        /// <summary>
        /// Initializes translations.
        /// </summary>
        private void InitLanguage()
        {
            // Runs before LoadSettings in Panel_Load, so the trash icon is taken from the
            // resources at full size, whatever the stored icon settings are.
            picTrash.Image = LoadPanelIcon("Trash");
            // Every text is looked up under CLASS_NAME_LNG and a per-control key, with the English
            // text passed along.
            mnuPanelConfigMode.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelConfigMode", "Config mode");
            mnuPanelDeleteFunction.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelDeleteFunction", "Delete");
            mnuPanelSaveSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelSaveSettings", "Save settings");
            mnuPanelPanel1.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelPanel1", "Panel 1");
            mnuPanelPanel2.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelPanel2", "Panel 2");
            mnuPanelPanel3.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelPanel3", "Panel 3");
            mnuPanelPanel4.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelPanel4", "Panel 4");
            mnuPanelFunctions.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "mnuPanelFunctions", "Panel functions");
            lblOSDDeviceState.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblOSDDeviceState", "OSD State:");
            // Msg is used for message texts, unlike Txt for control labels.
            m_msgSaveChanges = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "SaveChanges", "Save changes?");
        }

        /// <summary>
        /// Reads the panel settings.
        /// </summary>
        private void LoadSettings()
        {
            // 96 is used only if reading the DPI fails.
            float dpix = 96F, dpiy = 96F;
            // CreateGraphics needs a window handle, which exists once Load fires.
            using (System.Drawing.Graphics graphics = this.CreateGraphics())
            {
                dpix = graphics.DpiX;
                dpiy = graphics.DpiY;
            }

            // Settings come back as object, so a stored value of another type throws here;
            // Panel_Load catches and logs it.
            m_PanelLargeButtons = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelLargeButtons);
            m_PanelButtonSize = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonSize);
            m_PanelButtonHeightFu = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonHeightFu);
            // A function height of 0 is derived from the size index as 24 + 8 × (index − 1): index
            // 3 gives 40. Indexes outside 1 to 8 give 24.
            if (m_PanelButtonHeightFu == 0)
            {
                switch (m_PanelButtonSize)
                {
                    case 1: m_PanelButtonHeightFu = 24; break;
                    case 2: m_PanelButtonHeightFu = 32; break;
                    case 3: m_PanelButtonHeightFu = 40; break;
                    case 4: m_PanelButtonHeightFu = 48; break;
                    case 5: m_PanelButtonHeightFu = 56; break;
                    case 6: m_PanelButtonHeightFu = 64; break;
                    case 7: m_PanelButtonHeightFu = 72; break;
                    case 8: m_PanelButtonHeightFu = 80; break;
                    default: m_PanelButtonHeightFu = 24; break;
                }
            }
            m_PanelButtonHeightVal = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonHeightVal);
            if (m_PanelButtonHeightVal == 0)
            {
                // For example, a function height of 40 gives a value height of 86.
                m_PanelButtonHeightVal = m_PanelButtonHeightFu * 2 + 6;
            }
            m_PanelButtonWidth = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonWidth);
            if (m_PanelButtonWidth == 0)
            {
                // Default widths: up to 96 DPI gives 200, up to 120 DPI gives 220, anything above
                // gives 240.
                if (dpix <= 96) m_PanelButtonWidth = 200;
                else if (dpix <= 120) m_PanelButtonWidth = 220;
                else m_PanelButtonWidth = 240;
            }

            // The stored value must be a float; the font is created on the first AddPanelButton
            // call.
            m_PanelButtonFontSize = (float)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonFontSize);
            m_PanelButtonNoIcon = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonNoIcon);
            // Read after InitLanguage has already loaded the trash icon, but before all other
            // icons.
            m_PanelIconSource = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelIconSource);
            m_LogFunctionExecute = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelLogFunctionExecute);
            m_ServiceFeatures = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.EnableServiceFeatures);
            bool rightAligned = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelHorizontalAlignment);
        }
        #endregion Private methods: init

        #region Private Methods: Panel handling

        /// <summary>
        /// Loads icon from internal resources.
        /// </summary>
        private Image LoadPanelIcon(string name)
        {
            // The image lists are keyed by name; the resource path uses the same name with the
            // prefix "pnlico".
            object oImageResourceManger;

            // Sources 1 and 2 look the name up in an image list and give null for names not in it.
            // Those lists hold only the keys set in InitializeComponent.
            switch (m_PanelIconSource)
            {
                case 1: return imagePanelIcons_24x24x32.Images[name];
                case 2: return imagePanelIcons_24x24x24.Images[name];
            }

            // For example "Trash" is looked up as the resource "pnlicoTrash".
            oImageResourceManger = ResManager.ResourceManager.GetObject("pnlico" + name);
            if ((oImageResourceManger != null))
            {
                // Small-button mode returns a new 16x16 bitmap on each call.
                if (m_PanelLargeButtons == false)
                {
                    return (Image)(new Bitmap((Image)oImageResourceManger, new Size(16, 16)));
                }
                else
                {
                    // Large-button mode returns the resource image unscaled.
                    return (Bitmap)oImageResourceManger;
                }
            }

            // A missing resource gives null; GetPanelIcon(pf) then tries "transparent".
            return null;
        }

        /// <summary>
        /// Returns the icon of a panel function scaled to the given size.
        /// </summary>
        internal Image GetPanelIcon(IntPanelFunctions pf, int height)
        {
            // Returns a new square bitmap of height × height pixels that the caller owns.
            Bitmap bmp = new Bitmap(height, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The icon is stretched to fill the whole square, whatever its own size.
                g.DrawImage(GetPanelIcon(pf), 0, 0, height, height);
            }
            return bmp;
        }

        /// <summary>
        /// Returns the icon of a panel function or value.
        /// </summary>
        private Image GetPanelIcon(IntPanelFunctions pf)
        {
            // Maps a function or value id to an icon name. Ids without a case get the
            // "transparent" icon.
            Image img = null;

            switch (pf)
            {
                case IntPanelFunctions.ValMainDistance: img = LoadPanelIcon("MainDistance"); break;
                case IntPanelFunctions.ValLateralDistance: img = LoadPanelIcon("LateralDistance"); break;

                // All inclination value variants share one icon.
                case IntPanelFunctions.ValInclinationL:
                case IntPanelFunctions.ValInclinationT:
                case IntPanelFunctions.ValInclinationL_DEV:
                case IntPanelFunctions.ValInclinationT_DEV:
                case IntPanelFunctions.ValInclinationL_DEG:
                case IntPanelFunctions.ValInclinationT_DEG:
                case IntPanelFunctions.ValInclinationLOffset:
                case IntPanelFunctions.ValInclinationLWithOffset:
                case IntPanelFunctions.ValInclinationLWithOffset_DEG:
                    img = LoadPanelIcon("Inclination");
                    break;

                case IntPanelFunctions.ValTemperature: img = LoadPanelIcon("Temperaturvermessung"); break;
                case IntPanelFunctions.ValPressure: img = LoadPanelIcon("Druckmessung"); break;
                case IntPanelFunctions.ValPanPosition: img = LoadPanelIcon("Panposition"); break;
                case IntPanelFunctions.ValTiltPosition: img = LoadPanelIcon("Tiltposition"); break;
                case IntPanelFunctions.ValPanPositionAsClock: img = LoadPanelIcon("Uhrposition"); break;
                case IntPanelFunctions.ValLiftPosition: img = LoadPanelIcon("Liftposition"); break;

                // All speed values share one icon.
                case IntPanelFunctions.ValMainDistSpeed:
                case IntPanelFunctions.ValIntMainSpeed:
                case IntPanelFunctions.ValIntLateralSpeed:
                case IntPanelFunctions.ValIntCurrentSpeed:
                    img = LoadPanelIcon("AktuelleGeschwindigkeit");
                    break;

                case IntPanelFunctions.ValPhotoCounter: img = LoadPanelIcon("Fotozaehler"); break;
                case IntPanelFunctions.ValVideoCounter: img = LoadPanelIcon("Videozaehler"); break;
                case IntPanelFunctions.FuProjectBar: img = LoadPanelIcon("ProjectBar"); break;
                case IntPanelFunctions.FuObservation: img = LoadPanelIcon("Observation"); break;
                case IntPanelFunctions.FuSectionData: img = LoadPanelIcon("Sectiondata"); break;
                case IntPanelFunctions.FuProjectManager: img = LoadPanelIcon("ProjectManager"); break;
                case IntPanelFunctions.FuContractor: img = LoadPanelIcon("Contractor"); break;
                case IntPanelFunctions.FuClient: img = LoadPanelIcon("Client"); break;
                case IntPanelFunctions.FuCharacterSet1: img = LoadPanelIcon("Characterset1"); break;
                case IntPanelFunctions.FuCharacterSet2: img = LoadPanelIcon("Characterset2"); break;
                case IntPanelFunctions.FuClearScreen: img = LoadPanelIcon("CLS"); break;
                case IntPanelFunctions.FuInclinationFWD: img = LoadPanelIcon("Inclination"); break;
                case IntPanelFunctions.FuInclinationREV: img = LoadPanelIcon("Inclination"); break;

                case IntPanelFunctions.FuInclinationLSetZeroOffset:
                case IntPanelFunctions.FuInclinationLRemoveZeroOffset:
                    img = LoadPanelIcon("Inclination");
                    break;

                case IntPanelFunctions.FuParallelLaser: img = LoadPanelIcon("ParallelLaser"); break;
                case IntPanelFunctions.FuResetDistance: img = LoadPanelIcon("Position_0"); break;
                case IntPanelFunctions.FuSetDistance: img = LoadPanelIcon("PositionSet"); break;
                case IntPanelFunctions.FuSetDateAndTime: img = LoadPanelIcon("DatenschreibungUhrzeitSetzen"); break;
                case IntPanelFunctions.FuOSDReinit: img = LoadPanelIcon("Osd_reinit"); break;
                case IntPanelFunctions.FuShowOSDObjects: img = LoadPanelIcon("OSDObjects"); break;
                case IntPanelFunctions.FuXchgMainLatDist: img = LoadPanelIcon("MainDistance2"); break;

                // Both auto/manual toggles start with the Manual icon; ev_SyncPanelsEvent swaps it
                // to Automated when the flag is set.
                case IntPanelFunctions.FuDistAutoManu:
                case IntPanelFunctions.FuObsAutoManu:
                    img = LoadPanelIcon("Manual");
                    break;

                case IntPanelFunctions.FuFreeTextToogle:
                case IntPanelFunctions.FuFreeTextRemoveAll:
                case IntPanelFunctions.TgOO_Display:
                    img = LoadPanelIcon("Osd_on");
                    break;

                // All these OSD object toggles share the Osd_off icon.
                case IntPanelFunctions.TgOO_Date:
                case IntPanelFunctions.TgOO_Time:
                case IntPanelFunctions.TgOO_JointCounter:
                case IntPanelFunctions.TgOO_Statusline1:
                case IntPanelFunctions.TgOO_Statusline2:
                case IntPanelFunctions.TgOO_Statusline3:
                case IntPanelFunctions.TgOO_Statusline4:
                case IntPanelFunctions.TgOO_MainDistance:
                case IntPanelFunctions.TgOO_LateralDistance:
                case IntPanelFunctions.TgOO_InclinationL:
                case IntPanelFunctions.TgOO_InclinationT:
                case IntPanelFunctions.TgOO_Speed:
                case IntPanelFunctions.TgOO_SpeedBar:
                case IntPanelFunctions.TgOO_PhotoCounter:
                case IntPanelFunctions.TgOO_VCRCounter:
                case IntPanelFunctions.TgOO_CurrentDistance:
                    img = LoadPanelIcon("Osd_off");
                    break;
            }

            // Also covers names missing from the chosen source. The result can still be null if
            // "transparent" is missing too.
            if (img == null)
            {
                img = LoadPanelIcon("transparent");
            }
            return img;
        }

        /// <summary>
        /// Loads panel buttons from user preferences.
        /// </summary>
        private void LoadPanelButtons()
        {
            // Stored settings are indexed by page number 1 to 4.
            LoadPanelButtons(1, flowLayoutPanel1);
            LoadPanelButtons(2, flowLayoutPanel2);
            LoadPanelButtons(3, flowLayoutPanel3);
            LoadPanelButtons(4, flowLayoutPanel4);
        }

        /// <summary>
        /// Each page is stored as entries separated by '|', each entry holding fields separated by
        /// ';', as written by SavePanelButtons. For example "5;-1;0;|7;-1;1;|" gives two buttons,
        /// the second with a flow break.
        /// </summary>
        private void LoadPanelButtons(int panelNo, FlowLayoutPanel panel)
        {
            string val = (string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtons, null, panelNo);
            // The trailing '|' leaves an empty last element, which the length check skips.
            string[] func_vals = val.Split('|');

            // Existing buttons are removed first, so a reload does not add duplicates.
            panel.Controls.Clear();
            for (int i = 0; i < func_vals.Length; i++)
            {
                if (func_vals[i].Length > 0)
                {
                    // Index -1 appends, so buttons keep their stored order.
                    AddPanelButton(func_vals[i], (Control)panel, -1);
                }
            }
        }

        /// <summary>
        /// Writes panel buttons to user preferences.
        /// </summary>
        private void SavePanelButtons()
        {
            // All four pages are written together.
            SavePanelButtons(1, flowLayoutPanel1);
            SavePanelButtons(2, flowLayoutPanel2);
            SavePanelButtons(3, flowLayoutPanel3);
            SavePanelButtons(4, flowLayoutPanel4);
            // Cleared only here, so the save prompt stops after a save from either the menu or the
            // prompt.
            m_ConfigChanged = false;
        }

        private void SavePanelButtons(int panelNo, FlowLayoutPanel panel)
        {
            PanelButtonTag tag;
            StringBuilder sb = new StringBuilder(500);

            foreach (Control ctl in panel.Controls)
            {
                tag = (PanelButtonTag)ctl.Tag;
                // Flow breaks are stored as "1" or "0".
                string sfb = panel.GetFlowBreak(ctl) ? "1" : "0";
                // For funcID 5, valueID -1 and no flow break this appends "5;-1;0;". The guid
                // field is added only when it is not empty, then the '|' separator.
                sb.Append(((int)tag.funcID).ToString() + ";" + ((int)tag.valueID).ToString() + ";" + sfb + ";");
                if (((PanelButtonTag)ctl.Tag).guid != Guid.Empty)
                {
                    sb.Append(tag.guid.ToString() + ";");
                }
                sb.Append("|");
            }

            // Replaces the whole stored string for this page.
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtons, sb.ToString(), null, panelNo);
        }

        /// <summary>
        /// Adds a panel button to the panel.
        /// </summary>
        private void AddPanelButton(string func_val, Control container, int index)
        {
            // Fields: function id, value id, flow-break flag and an optional guid.
            string[] parts = func_val.Split(';');
            int n = -1;
            int m = -1;
            Guid g = Guid.Empty;
            int fb = 0;

            // An unparsable function id becomes -1.
            if (!int.TryParse(parts[0], out n)) n = -1;
            // An empty or missing value field gives -1; for example "5;;1" gives function 5, value
            // -1 and a flow break.
            if ((parts.Length > 1) && (!int.TryParse(parts[1], out m))) m = -1;
            // A flag that fails to parse becomes 0, meaning no flow break.
            if (parts.Length > 2) int.TryParse(parts[2], out fb);
            // A missing or malformed guid becomes Guid.Empty.
            if ((parts.Length > 3) && (!Guid.TryParse(parts[3], out g))) g = Guid.Empty;
            // Integers are cast to the enum without checking that the value is defined.
            PanelButtonTag pbt = new PanelButtonTag((IntPanelFunctions)n, (IntPanelFunctions)m, g);

            // Any non-zero flag counts as a flow break.
            AddPanelButton(pbt, container, index, fb != 0);
        }

        private void AddPanelButton(PanelButtonTag func_val, Control container, int index, bool flowBreak)
        {
            // An entry with neither a function nor a value is skipped, so bad stored entries
            // simply disappear.
            if ((int)(func_val.funcID) < 0 && (int)(func_val.valueID) < 0) return;

            // Create a new button and initializes its properties
            ctlPanelButton newButton = new ctlPanelButton();
            // Built from the fields, so the new button does not share the tag object of the button
            // it was copied from.
            PanelButtonTag tag = new PanelButtonTag( func_val.funcID, func_val.valueID, func_val.guid );
            newButton.Tag = tag;
            newButton.ImageAlign = ContentAlignment.MiddleLeft;
            newButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            if (!m_PanelButtonNoIcon)
            {
                // Uses the value's icon when valueID is positive, otherwise the function's icon.
                newButton.Image = GetPanelIcon((int)(func_val.valueID) > 0 ? func_val.valueID : func_val.funcID);
            }
            // create default font once for this panel
            if (m_PanelButtonFont == null)
            {
                // Created from the first button's font family and then reused by all buttons of
                // this instance.
                m_PanelButtonFont = new Font(newButton.Font.FontFamily, m_PanelButtonFontSize);
            }
            // xFont receives the shared font.
            newButton.xFont = m_PanelButtonFont;
            // All buttons get the same width; height, text and tooltip come from
            // SetPanelButtonProperties.
            newButton.Width = m_PanelButtonWidth;
            SetPanelButtonProperties(newButton, tag);

            // Define the events handlers
            m_DragHelper.AssignControl(newButton, PanelButton_MouseDown, PanelButton_MouseUp,
                                       PanelButton_MouseMove, PanelButton_Click, null);
            // Relocate to new panel
            newButton.ContextMenuStrip = mnuStripPanel;
            // The button is added at the end first; the SetChildIndex call that follows moves it
            // to index, and -1 leaves it at the end.
            container.Controls.Add(newButton);
            // Set new order
            container.Controls.SetChildIndex(newButton, index);

            // Flow-break buttons get a green background as a visible marker. The container must be
            // a FlowLayoutPanel for the SetFlowBreak cast that follows.
            if (flowBreak)
            {
                newButton.BackColor = Color.Green;
            }
            ((FlowLayoutPanel)container).SetFlowBreak(newButton, flowBreak);
        }

        /// <summary>
        /// Copies a dragged definition onto an existing button while keeping the target's fields
        /// where the source has none.
        /// </summary>
        private void RedefinePanelButton(PanelButtonTag func_val, Control item)
        {
            // Drops onto anything other than a panel button change nothing.
            ctlPanelButton tgtButton = item as ctlPanelButton;
            if (tgtButton == null) return;

            PanelButtonTag tagCopyFrom = new PanelButtonTag(func_val.funcID, func_val.valueID, func_val.guid);
            // Rules per field: FuSpecial in the source clears the target field to FuInvalid, a
            // negative source value keeps the target's value, and anything else is copied. A
            // source with a negative funcID and value X keeps the target's function and gets value
            // X.
            if (tagCopyFrom.funcID == IntPanelFunctions.FuSpecial)
            {
                tagCopyFrom.funcID = IntPanelFunctions.FuInvalid;
            }
            else if ((int)(tagCopyFrom.funcID) < 0)
            {
                tagCopyFrom.funcID = ((PanelButtonTag)tgtButton.Tag).funcID;
            }
            if (tagCopyFrom.valueID == IntPanelFunctions.FuSpecial)
            {
                tagCopyFrom.valueID = IntPanelFunctions.FuInvalid;
            }
            else if ((int)(tagCopyFrom.valueID) < 0)
            {
                tagCopyFrom.valueID = ((PanelButtonTag)tgtButton.Tag).valueID;
            }
            // A new tag object replaces the old one, followed by a refresh of text, height and
            // tooltip.
            tgtButton.Tag = tagCopyFrom;
            SetPanelButtonProperties(tgtButton, tagCopyFrom);
        }

        private void SetPanelButtonProperties(ctlPanelButton newButton, PanelButtonTag pbt)
        {
            // A value id of 0 or more makes a value button, with the value height and the value's
            // name.
            if ((int)pbt.valueID >= 0)
            {
                // value button
                newButton.HasValue = true;
                newButton.Height = m_PanelButtonHeightVal;
                newButton.Text = PanelTranslations.PanelFunctionName(pbt.valueID);
            }
            else
            {
                // function button
                newButton.HasValue = false;
                newButton.Height = m_PanelButtonHeightFu;
                // Free-text buttons take their caption from the text object identified by the
                // guid.
                if (pbt.funcID == IntPanelFunctions.FuFreeTextToogle)
                {
                    newButton.Text = FreeTextObjects.GetObjectShortText(pbt.guid);
                }
                else
                {
                    newButton.Text = PanelTranslations.PanelFunctionName(pbt.funcID);
                }
            }

            // tool tips
            if ((int)pbt.funcID >= 0)
            {
                // With a function id of 0 or more the tooltip comes from the function (or the
                // free-text object); otherwise from the value. HasFunction records which case
                // applies.
                if (pbt.funcID == IntPanelFunctions.FuFreeTextToogle)
                {
                    newButton.SetToolTip(m_PanelTips, FreeTextObjects.GetObjectText(pbt.guid));
                }
                else
                {
                    newButton.SetToolTip(m_PanelTips, PanelTranslations.PanelFunctionTip(pbt.funcID));
                }
                newButton.HasFunction = true;
            }
            else
            {
                newButton.SetToolTip(m_PanelTips, PanelTranslations.PanelFunctionTip(pbt.valueID));
                newButton.HasFunction = false;
            }

            // L-inclination values get an orange check colour. The check itself is set by
            // timer1_Tick while an offset is active.
            switch (pbt.valueID)
            {
                case IntPanelFunctions.ValInclinationL:
                case IntPanelFunctions.ValInclinationL_DEG:
                case IntPanelFunctions.ValInclinationLOffset:
                case IntPanelFunctions.ValInclinationLWithOffset:
                case IntPanelFunctions.ValInclinationLWithOffset_DEG:
                    newButton.ValueCheckedColor = Color.Orange;
                    break;
            }
        }

        /// <summary>
        /// Checks if the control contains the panel button tag.
        /// </summary>
        private bool CheckForPanelControl(Control ctl)
        {
            // Exact type comparison, so a subclass of PanelButtonTag is rejected too.
            if (ctl == null) return false;
            if (ctl.Tag == null) return false;

            if (ctl.Tag.GetType() != typeof(PanelButtonTag)) return false;

            return true;
        }

        /// <summary>
        /// Sets the shared run flag and broadcasts it. Values other than FWD, REV and Stop do
        /// nothing.
        /// </summary>
        private void Inclination(ValvaRiaCOMM.PanelFunctions fu)
        {
            if (fu == ValvaRiaCOMM.PanelFunctions.InclinationFWD)
            {
                ms_RunInclination = 1;
                if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuInclinationFWD, 0);
            }

            if (fu == ValvaRiaCOMM.PanelFunctions.InclinationREV)
            {
                ms_RunInclination = -1;
                if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuInclinationREV, 0);
            }

            if (fu == ValvaRiaCOMM.PanelFunctions.InclinationStop)
            {
                ms_RunInclination = 0;
                if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuInclinationStop, 0);
            }
        }

        /// <summary>
        /// Same pattern as Inclination, for temperature with only forward and stop.
        /// </summary>
        private void Temperature(ValvaRiaCOMM.PanelFunctions fu)
        {
            if (fu == ValvaRiaCOMM.PanelFunctions.TemperatureFWD)
            {
                ms_RunTemperature = 1;
                if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuTemperatureFWD, 0);
            }

            if (fu == ValvaRiaCOMM.PanelFunctions.TemperatureStop)
            {
                ms_RunTemperature = 0;
                if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuTemperatureStop, 0);
            }
        }

        /// <summary>
        /// Applies the shared auto/manual flag and the current-distance selection to this
        /// instance's buttons.
        /// </summary>
        private void SetCurrentDistance()
        {
            Image img;
            if (ms_DistAutoManu)
            {
                img = LoadPanelIcon("Automated");
            }
            else
            {
                img = LoadPanelIcon("Manual");
            }
            SetPanelButtonIcon(IntPanelFunctions.FuDistAutoManu, img);

            // MainDistance marks the main value active and shows MainDistance2 on the exchange
            // button. LateralDistance is the mirror. Any other value, such as CurrentDistance,
            // marks neither and shows the transparent icon.
            switch (ms_CurrentDistance)
            {
                case ValvaRia.VideoInterfaces.Values.MainDistance:
                    SetPanelValueActive(IntPanelFunctions.ValMainDistance, true);
                    SetPanelValueActive(IntPanelFunctions.ValLateralDistance, false);
                    img = LoadPanelIcon("MainDistance2");
                    SetPanelButtonIcon(IntPanelFunctions.FuXchgMainLatDist, img);
                    break;

                case ValvaRia.VideoInterfaces.Values.LateralDistance:
                    SetPanelValueActive(IntPanelFunctions.ValMainDistance, false);
                    SetPanelValueActive(IntPanelFunctions.ValLateralDistance, true);
                    img = LoadPanelIcon("LateralDistance2");
                    SetPanelButtonIcon(IntPanelFunctions.FuXchgMainLatDist, img);
                    break;

                default:
                    SetPanelValueActive(IntPanelFunctions.ValMainDistance, false);
                    SetPanelValueActive(IntPanelFunctions.ValLateralDistance, false);
                    img = LoadPanelIcon("transparent");
                    SetPanelButtonIcon(IntPanelFunctions.FuXchgMainLatDist, img);
                    break;
            }
        }

        /// <summary>
        /// Exchange active means checked and blinking OrangeRed; inactive clears both.
        /// </summary>
        private void SetXchgMainLatDist()
        {
            if (ms_XchgMainLatDist)
            {
                SetPanelButtonChecked(IntPanelFunctions.FuXchgMainLatDist, true);
                SetPanelButtonBlinking(IntPanelFunctions.FuXchgMainLatDist, true, Color.OrangeRed);
            }
            else
            {
                SetPanelButtonChecked(IntPanelFunctions.FuXchgMainLatDist, false);
                SetPanelButtonBlinking(IntPanelFunctions.FuXchgMainLatDist, false, Color.OrangeRed);
            }

            // Reads ValvaRiaCOMM directly, so this button's check changes only when this method
            // runs (on load, on the exchange event and on InitExecuted).
            SetPanelButtonChecked(IntPanelFunctions.FuDontChangeDistCounter, m_wc.DontChangeDistCounterForLaterals);
        }
        #endregion Private Methods: Panel handling

        #region Private methods: Panel control

        #region Checks, if the Function can be executed

        /// <summary>
        /// Checks, if the panel function or value is available with the current device.
        /// </summary>
        internal ValvaRia.VideoInterfaces.ReturnCodes IntCheckPanelFunction(IntPanelFunctions pf)
        {
            // Local names for the three possible results; a toggle that cannot be switched reports
            // notAvailable.
            const ValvaRia.VideoInterfaces.ReturnCodes ok = ValvaRia.VideoInterfaces.ReturnCodes.successful;
            const ValvaRia.VideoInterfaces.ReturnCodes notSupported = ValvaRia.VideoInterfaces.ReturnCodes.notSupported;
            const ValvaRia.VideoInterfaces.ReturnCodes notToggleable = ValvaRia.VideoInterfaces.ReturnCodes.notAvailable;

            switch (pf)
            {
                // All mask and general OSD functions depend on the single DAOSD capability.
                case IntPanelFunctions.FuProjectBar:
                case IntPanelFunctions.FuObservation:
                case IntPanelFunctions.FuSectionData:
                case IntPanelFunctions.FuProjectManager:
                case IntPanelFunctions.FuContractor:
                case IntPanelFunctions.FuClient:
                case IntPanelFunctions.FuCharacterSet1:
                case IntPanelFunctions.FuClearScreen:
                case IntPanelFunctions.FuObsAutoManu:
                    return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAOSD);

                case IntPanelFunctions.FuCharacterSet2: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAChange2);
                case IntPanelFunctions.FuToggleTextAllBW: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertAllText);
                case IntPanelFunctions.FuToggleTextBW: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertText);
                case IntPanelFunctions.FuSetTextForeColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAChangeTextForeColor);
                case IntPanelFunctions.FuSetTextBackColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAChangeTextBackColor);
                case IntPanelFunctions.FuSetObjectForeColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAChangeObjectForeColor);
                case IntPanelFunctions.FuSetObjectBackColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAChangeObjectBackColor);
                case IntPanelFunctions.FuSetStatusForeColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAChangeStatusForeColor);
                case IntPanelFunctions.FuSetStatusBackColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAChangeStatusBackColor);
                case IntPanelFunctions.FuToggleTextForeColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertTextForeColor);
                case IntPanelFunctions.FuToggleTextBackColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertTextBackColor);
                case IntPanelFunctions.FuToggleObjectForeColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertObjectForeColor);
                case IntPanelFunctions.FuToggleObjectBackColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertObjectBackColor);
                case IntPanelFunctions.FuToggleStatusForeColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertStatusForeColor);
                case IntPanelFunctions.FuToggleStatusBackColor: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertStatusBackColor);
                case IntPanelFunctions.FuToggleTextAllBgOnOff: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertAllTextBackColor);
                case IntPanelFunctions.FuToggleTextBgOnOff: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertTextBackColorverVerEing);
                case IntPanelFunctions.FuSetAllDefaultColors: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DASetAllDefaultColors);
                case IntPanelFunctions.FuIbakPanoramo: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.IbakPanoramo);

                // The grabber functions need a recorder object with the Initialized flag set.
                case IntPanelFunctions.FuGrabberSelectInput:
                case IntPanelFunctions.FuGrabberSelect1:
                case IntPanelFunctions.FuGrabberSelect2:
                    if (m_wc.vcr == null || (m_wc.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.Initialized) == 0)
                        return ValvaRia.VideoInterfaces.ReturnCodes.notInitialized;
                    return ok;

                case IntPanelFunctions.FuShowOSDObjects: return ok;
                case IntPanelFunctions.FuShowObjectControlPanel: return ok;

                // A QueryFeature result of 0 means the free-text panel is not offered.
                case IntPanelFunctions.FuShowFreeTextPanel:
                    return (m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.DAFreeText, 0) == 0) ? notSupported : ok;

                case IntPanelFunctions.FuShowDeviceControlPanel: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.IBAKDebugDEV);
                case IntPanelFunctions.FuInclinationCalibration: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationCalibration);

                case IntPanelFunctions.FuDiameterMeasurement:
                case IntPanelFunctions.FuObjectMeasurement:
                    return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.DiameterMeasurement);

                case IntPanelFunctions.FuOSDKeyboardControl: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAOSDKeyboardControl);
                case IntPanelFunctions.FuSetRauschDeltaMode: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DARauschDeltaMode);

                // Available when either distance can be set and user changes to the distance are
                // enabled by the last EnableModifyDistanceUser event.
                case IntPanelFunctions.FuSetDistance:
                case IntPanelFunctions.FuResetDistance:
                    if ((m_wc.CheckValueSet(ValvaRia.VideoInterfaces.Values.MainDistance) == ok ||
                         m_wc.CheckValueSet(ValvaRia.VideoInterfaces.Values.LateralDistance) == ok) &&
                        ms_EnableModifyDistanceUser)
                        return ok;
                    return notSupported;

                case IntPanelFunctions.FuOSDReinit: return ok;
                case IntPanelFunctions.FuSetDateAndTime: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DASetDateAndTime);

                case IntPanelFunctions.FuJointCounterInc:
                case IntPanelFunctions.FuJointCounterDec:
                case IntPanelFunctions.FuJointCounterReset:
                    return ok;

                // Both inclination directions depend on the InclinationL value being available.
                case IntPanelFunctions.FuInclinationFWD:
                case IntPanelFunctions.FuInclinationREV:
                    return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationL);

                case IntPanelFunctions.FuTemperatureFWD: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.Temperature);
                case IntPanelFunctions.FuParallelLaser: return ok;
                case IntPanelFunctions.FuShowAllValues: return ok;
                case IntPanelFunctions.FuConfirmMessage: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAACKnowledgement);
                case IntPanelFunctions.FuAlarmOff: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DASwitchOffAlarm);
                case IntPanelFunctions.FuShowOSDIDText: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAOSDIDText);

                case IntPanelFunctions.FuPhotoCounterInc:
                case IntPanelFunctions.FuPhotoCounterDec:
                case IntPanelFunctions.FuPhotoCounterReset:
                    return ok;

                case IntPanelFunctions.FuMPEGMarker:
                case IntPanelFunctions.FuDistAutoManu:
                    return ok;

                case IntPanelFunctions.FuXchgMainLatDist: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.LateralDistance);

                // Depends only on ValvaRiaCOMM being initialised.
                case IntPanelFunctions.FuDontChangeDistCounter:
                    return (!m_wc.IsInitialized) ? notSupported : ok;

                case IntPanelFunctions.FuIncLZeroAdjust: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInclinationLZeroAdjust);
                case IntPanelFunctions.FuInclinationLSetZeroOffset: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInclinationLSetZeroOffset);
                case IntPanelFunctions.FuInclinationLRemoveZeroOffset: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInclinationLRemoveZeroOffset);

                case IntPanelFunctions.FuVideoInput1:
                case IntPanelFunctions.FuVideoInput2:
                    return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAVideoInput);

                case IntPanelFunctions.FuVideoInputToggle: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAVideoInputToggle);
                case IntPanelFunctions.FuInvertMainDistanceDirection: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAInvertMainDistanceDirection);
                case IntPanelFunctions.FuInitialiseDevice: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.IbakInitialiseDevice);
                case IntPanelFunctions.FuSendLicense: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.IbakSendLicense);

                case IntPanelFunctions.FuStartDebugMonitor:
                case IntPanelFunctions.FuCloseDebugMonitor:
                    return ok;

                case IntPanelFunctions.FuFreeTextToogle:
                case IntPanelFunctions.FuFreeTextRemoveAll:
                    return (m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.DAFreeText, 0) != 0) ? ok : notSupported;

                case IntPanelFunctions.FuAltDevForFunctions:
                case IntPanelFunctions.FuAltDevForValues:
                case IntPanelFunctions.FuTgUseAlternateDevice:
                    return ok;

                case IntPanelFunctions.FuTest1:
                case IntPanelFunctions.FuTest2:
                    return ok;

                // OSD object toggles return ok when the object can be toggled, otherwise
                // notAvailable.
                case IntPanelFunctions.TgOO_Display: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Display).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Date: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Date).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Time: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Time).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_JointCounter: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.JointCounter).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Statusline1: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Statusline1).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Statusline2: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Statusline2).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Statusline3: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Statusline3).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Statusline4: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Statusline4).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_MainDistance: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.MainDistance).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_LateralDistance: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.LateralDistance).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_CurrentDistance: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.CurrentDistance).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_InclinationL: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.InclinationL).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_InclinationT: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.InclinationT).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Speed: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Speed).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_SpeedBar: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.SpeedBar).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_PhotoCounter: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.PhotoCounter).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_VCRCounter: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.VCRCounter).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_HeaderLine: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.HeaderLine).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Temperature: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Temperature).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field1: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field1).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field2: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field2).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field3: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field3).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field4: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field4).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field5: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field5).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field6: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field6).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field7: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field7).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field8: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field8).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field9: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field9).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field10: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field10).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field11: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field11).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field12: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field12).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field13: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field13).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field14: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field14).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Field15: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field15).CanToggle ? ok : notToggleable;
                // Field content toggles check CanToggleContent instead of CanToggle.
                case IntPanelFunctions.TgOO_FieldContent1: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field1).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent2: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field2).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent3: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field3).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent4: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field4).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent5: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field5).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent6: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field6).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent7: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field7).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent8: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field8).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent9: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field9).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent10: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field10).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent11: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field11).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent12: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field12).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent13: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field13).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent14: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field14).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_FieldContent15: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Field15).CanToggleContent ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Logo: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Logo).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Pan: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Pan).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Tilt: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Tilt).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Pressure: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Pressure).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_ViewDirection: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.ViewDirection).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_Rotation: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.Rotation).CanToggle ? ok : notToggleable;
                case IntPanelFunctions.TgOO_HideAll: return m_wc.CheckFunction(ValvaRia.VideoInterfaces.Functions.DAgd_hideall);
                case IntPanelFunctions.TgOO_GraViewDirection: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.GraViewDirection).CanToggle ? ok : notToggleable;

                // All six arrow toggles are judged by the first arrow object's CanToggle.
                case IntPanelFunctions.TgOO_GraArrow1:
                case IntPanelFunctions.TgOO_GraArrow2:
                case IntPanelFunctions.TgOO_GraArrow3:
                case IntPanelFunctions.TgOO_GraArrow4:
                case IntPanelFunctions.TgOO_GraArrow5:
                case IntPanelFunctions.TgOO_GraArrow6:
                    return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.GraArrow1).CanToggle ? ok : notToggleable;

                case IntPanelFunctions.TgOO_GraSpeedGauge: return m_wc.CheckObject(ValvaRia.VideoInterfaces.OSDObjects.GraSpeedGauge).CanToggle ? ok : notToggleable;

                // Value buttons are judged by CheckValue on the matching device value.
                case IntPanelFunctions.ValMainDistance: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.MainDistance);
                case IntPanelFunctions.ValLateralDistance: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.LateralDistance);
                case IntPanelFunctions.ValCurrentDistance: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.CurrentDistance);
                case IntPanelFunctions.ValTotalMainDistance: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.TotalMainDistance);

                // The L-inclination offset variants are judged by the plain InclinationL value.
                case IntPanelFunctions.ValInclinationL:
                case IntPanelFunctions.ValInclinationLOffset:
                case IntPanelFunctions.ValInclinationLWithOffset:
                case IntPanelFunctions.ValInclinationLWithOffset_DEG:
                    return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationL);

                case IntPanelFunctions.ValInclinationT: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationT);
                case IntPanelFunctions.ValInclinationL_DEV: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationL_DEV);
                case IntPanelFunctions.ValInclinationT_DEV: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationT_DEV);
                case IntPanelFunctions.ValInclinationL_DEG: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationL_DEG);
                case IntPanelFunctions.ValInclinationT_DEG: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.InclinationT_DEG);
                case IntPanelFunctions.ValIntMainSpeed: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.IntMainSpeed);
                case IntPanelFunctions.ValIntLateralSpeed: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.IntLateralSpeed);
                case IntPanelFunctions.ValIntCurrentSpeed: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.IntCurrentSpeed);
                case IntPanelFunctions.ValPanPosition: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.PanPosition);
                case IntPanelFunctions.ValPanPositionAsClock: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.PanPositionAsClock);
                case IntPanelFunctions.ValTiltPosition: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.TiltPosition);
                case IntPanelFunctions.ValViewDirection: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.ViewDirection);
                case IntPanelFunctions.ValRotatePosition: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.RotatePosition);
                case IntPanelFunctions.ValCurrent: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.Current);
                case IntPanelFunctions.ValVoltage: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.Voltage);
                case IntPanelFunctions.ValPhotoCounter: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.PhotoCounter);
                case IntPanelFunctions.ValVideoCounter: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.VideoCounter);
                case IntPanelFunctions.ValTemperature: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.Temperature);
                case IntPanelFunctions.ValPressure: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.Pressure);
                case IntPanelFunctions.ValLiftPosition: return m_wc.CheckValue(ValvaRia.VideoInterfaces.Values.LiftPosition);

                // Includes ids with no case here, such as FuInvalid or the stop ids;
                // EnableDisableAllPanelButtons disables such buttons.
                default:
                    return notSupported;
            }
        }

        /// <summary>
        /// Check the grabber state and the current recording state for GrabberSelectInput requests 
        /// </summary>
        /// <returns>true, if the grabber can be changed</returns>
        private bool GrabberCanChange
        {
            // True only with a recorder and grabber object present, the Initialized flag set, and
            // neither Recoding nor RecodingPaused set.
            get
            {
                if (m_wc.vcr != null && m_wc.vcr.GrabberObject != null &&
                    (m_wc.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.Initialized) == global::ValvaRia.VideoInterfaces.enmGrabberStates.Initialized &&
                    (m_wc.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.Recoding) == 0 &&
                    (m_wc.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.RecodingPaused) == 0)
                    return true;

                // On refusal, only the first failing condition, in this order, is logged as a
                // warning.
                if (m_wc.vcr == null || m_wc.vcr.GrabberObject == null)
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "No grabber");
                else if ((m_wc.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.Initialized) != global::ValvaRia.VideoInterfaces.enmGrabberStates.Initialized)
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Grabber not initialized");
                else if ((m_wc.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.Recoding) != 0)
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Recoding");
                else if ((m_wc.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.RecodingPaused) != 0)
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Recoding paused");

                return false;
            }
        }

        #endregion Checks, if the Function can be executed

        #region Sets buttons or values Visible and Active

        /// <summary>
        /// Runs the availability check on all four pages.
        /// </summary>
        private void EnableDisableAllPanelButtons()
        {
            EnableDisableAllPanelButtons(flowLayoutPanel1);
            EnableDisableAllPanelButtons(flowLayoutPanel2);
            EnableDisableAllPanelButtons(flowLayoutPanel3);
            EnableDisableAllPanelButtons(flowLayoutPanel4);
        }

        /// <summary>
        /// Rules: a button with only a function is judged by the function, one with only a value by
        /// the value, and one with both (or neither) by the value.
        /// </summary>
        private void EnableDisableAllPanelButtons(FlowLayoutPanel panel)
        {
            PanelButtonTag tag;
            bool newEnabled;

            foreach (Control ctl in panel.Controls)
            {
                newEnabled = true;
                tag = (PanelButtonTag)ctl.Tag;

                if (tag.funcID != IntPanelFunctions.FuInvalid && tag.valueID == IntPanelFunctions.FuInvalid)
                {
                    if (IntCheckPanelFunction(tag.funcID) != ValvaRia.VideoInterfaces.ReturnCodes.successful)
                        newEnabled = false;
                }
                else if (tag.funcID == IntPanelFunctions.FuInvalid && tag.valueID != IntPanelFunctions.FuInvalid)
                {
                    if (IntCheckPanelFunction(tag.valueID) != ValvaRia.VideoInterfaces.ReturnCodes.successful)
                        newEnabled = false;
                }
                else
                {
                    if (IntCheckPanelFunction(tag.valueID) != ValvaRia.VideoInterfaces.ReturnCodes.successful)
                        newEnabled = false;
                }
                // Availability can change after init or shutdown, so this is reevaluated on those
                // events.
                ctl.Enabled = newEnabled;
            }
        }

        /// <summary>
        /// Used on entering edit mode so every button can be dragged.
        /// </summary>
        private void EnableAllPanelButtons()
        {
            EnableAllPanelButtons(flowLayoutPanel1);
            EnableAllPanelButtons(flowLayoutPanel2);
            EnableAllPanelButtons(flowLayoutPanel3);
            EnableAllPanelButtons(flowLayoutPanel4);
        }

        private void EnableAllPanelButtons(FlowLayoutPanel panel)
        {
            foreach (Control ctl in panel.Controls)
            {
                ctl.Enabled = true;
            }
        }

        /// <summary>
        /// Each SetPanelButtonX helper touches every button on all four pages whose funcID matches,
        /// so duplicate buttons stay in step.
        /// </summary>
        private void SetPanelButtonChecked(IntPanelFunctions fu, bool value)
        {
            SetPanelButtonChecked(flowLayoutPanel1, fu, value);
            SetPanelButtonChecked(flowLayoutPanel2, fu, value);
            SetPanelButtonChecked(flowLayoutPanel3, fu, value);
            SetPanelButtonChecked(flowLayoutPanel4, fu, value);
        }

        private void SetPanelButtonChecked(FlowLayoutPanel panel, IntPanelFunctions fu, bool value)
        {
            foreach (Control ctl in panel.Controls)
            {
                // Every child is assumed to carry a PanelButtonTag, which holds for children
                // created by AddPanelButton.
                if (((PanelButtonTag)ctl.Tag).funcID == fu)
                {
                    ((ctlPanelButton)ctl).Checked = value;
                }
            }
        }

        /// <summary>
        /// Sets the colour before the flag, so blinking starts with the right colour.
        /// </summary>
        private void SetPanelButtonBlinking(IntPanelFunctions fu, bool value, Color color)
        {
            SetPanelButtonBlinking(flowLayoutPanel1, fu, value, color);
            SetPanelButtonBlinking(flowLayoutPanel2, fu, value, color);
            SetPanelButtonBlinking(flowLayoutPanel3, fu, value, color);
            SetPanelButtonBlinking(flowLayoutPanel4, fu, value, color);
        }

        private void SetPanelButtonBlinking(FlowLayoutPanel panel, IntPanelFunctions fu, bool value, Color color)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (((PanelButtonTag)ctl.Tag).funcID == fu)
                {
                    ((ctlPanelButton)ctl).BlinkingColor = color;
                    ((ctlPanelButton)ctl).Blinking = value;
                }
            }
        }

        /// <summary>
        /// Overrides the availability result until the next EnableDisableAllPanelButtons run.
        /// </summary>
        private void SetPanelButtonEnabled(IntPanelFunctions fu, bool value)
        {
            SetPanelButtonEnabled(flowLayoutPanel1, fu, value);
            SetPanelButtonEnabled(flowLayoutPanel2, fu, value);
            SetPanelButtonEnabled(flowLayoutPanel3, fu, value);
            SetPanelButtonEnabled(flowLayoutPanel4, fu, value);
        }

        private void SetPanelButtonEnabled(FlowLayoutPanel panel, IntPanelFunctions fu, bool value)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (((PanelButtonTag)ctl.Tag).funcID == fu)
                {
                    ctl.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Replaces the icon of every matching button on all pages.
        /// </summary>
        private void SetPanelButtonIcon(IntPanelFunctions fu, Image img)
        {
            SetPanelButtonIcon(flowLayoutPanel1, fu, img);
            SetPanelButtonIcon(flowLayoutPanel2, fu, img);
            SetPanelButtonIcon(flowLayoutPanel3, fu, img);
            SetPanelButtonIcon(flowLayoutPanel4, fu, img);
        }

        private void SetPanelButtonIcon(FlowLayoutPanel panel, IntPanelFunctions fu, Image img)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (((PanelButtonTag)ctl.Tag).funcID == fu)
                {
                    ((ctlPanelButton)ctl).Image = img;
                }
            }
        }

        private void SetPanelValueChecked(IntPanelFunctions val, bool value)
        {
            SetPanelValueChecked(flowLayoutPanel1, val, value);
            SetPanelValueChecked(flowLayoutPanel2, val, value);
            SetPanelValueChecked(flowLayoutPanel3, val, value);
            SetPanelValueChecked(flowLayoutPanel4, val, value);
        }

        private void SetPanelValueChecked(FlowLayoutPanel panel, IntPanelFunctions val, bool value)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (((PanelButtonTag)ctl.Tag).valueID == val)
                {
                    ((ctlPanelButton)ctl).ValueChecked = value;
                }
            }
        }

        /// <summary>
        /// Matches on valueID. ValueActive turns the background green in timer1_Tick.
        /// </summary>
        private void SetPanelValueActive(IntPanelFunctions val, bool value)
        {
            SetPanelValueActive(flowLayoutPanel1, val, value);
            SetPanelValueActive(flowLayoutPanel2, val, value);
            SetPanelValueActive(flowLayoutPanel3, val, value);
            SetPanelValueActive(flowLayoutPanel4, val, value);
        }

        private void SetPanelValueActive(FlowLayoutPanel panel, IntPanelFunctions val, bool value)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (((PanelButtonTag)ctl.Tag).valueID == val)
                {
                    ((ctlPanelButton)ctl).ValueActive = value;
                }
            }
        }

        /// <summary>
        /// Marks as checked every button on all pages whose tag guid equals the given one.
        /// </summary>
        private void SetFreeTextVisibleMarker(Guid guid, bool onoff)
        {
            SetFreeTextVisibleMarker(flowLayoutPanel1, guid, onoff);
            SetFreeTextVisibleMarker(flowLayoutPanel2, guid, onoff);
            SetFreeTextVisibleMarker(flowLayoutPanel3, guid, onoff);
            SetFreeTextVisibleMarker(flowLayoutPanel4, guid, onoff);
        }

        private void SetFreeTextVisibleMarker(FlowLayoutPanel panel, Guid guid, bool onoff)
        {
            foreach (Control ctl in panel.Controls)
            {
                if (((PanelButtonTag)ctl.Tag).guid == guid)
                {
                    ((ctlPanelButton)ctl).Checked = onoff;
                }
            }
        }
        #endregion Sets buttons or values Visible and Active

        #region Panel Function Execution

        /// <summary>
        /// Executes the function in the corresponding panel.
        /// </summary>
        internal void IntExecutePanelFunction(IntPanelFunctions pf)
        {
            // Written only when execution logging is enabled in settings.
            if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", String.Format("Executing panel function {0}", pf));

            // Starts as successful, so when no PanelCallsApp handler is attached the panel acts as
            // if the app agreed.
            ValvaRia.VideoInterfaces.ReturnCodes rc = ValvaRia.VideoInterfaces.ReturnCodes.successful;
            switch (pf)
            {
                // Clears the screen through DAOSD with all-zero arguments.
                case IntPanelFunctions.FuClearScreen:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAOSD, 0, 0, 0, null);
                    break;

                // The mask functions fetch their text from GetDBData and send it with the matching
                // DAIndex.
                case IntPanelFunctions.FuProjectBar:
                    {
                        string data = (GetDBData == null) ? "" : GetDBData(ValvaRiaCOMM.MaskTypes.ProjectBar);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAMask, (int)ValvaRia.VideoInterfaces.DAIndex.ProjectBar, 0, 0, data);
                    }
                    break;

                case IntPanelFunctions.FuObservation:
                    {
                        string data = (GetDBData == null) ? "" : GetDBData(ValvaRiaCOMM.MaskTypes.Observation);
                        // Observation passes 1 as the second argument, where the other masks pass
                        // 0.
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAMask, (int)ValvaRia.VideoInterfaces.DAIndex.Observation, 1, 0, data);
                    }
                    break;

                case IntPanelFunctions.FuSectionData:
                    {
                        string data = (GetDBData == null) ? "" : GetDBData(ValvaRiaCOMM.MaskTypes.SectionData);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAMask, (int)ValvaRia.VideoInterfaces.DAIndex.SectionData, 0, 0, data);
                    }
                    break;

                case IntPanelFunctions.FuProjectManager:
                    {
                        string data = (GetDBData == null) ? "" : GetDBData(ValvaRiaCOMM.MaskTypes.ProjectManager);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAMask, (int)ValvaRia.VideoInterfaces.DAIndex.ProjectManager, 0, 0, data);
                    }
                    break;

                case IntPanelFunctions.FuContractor:
                    {
                        string data = (GetDBData == null) ? "" : GetDBData(ValvaRiaCOMM.MaskTypes.Contractor);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAMask, (int)ValvaRia.VideoInterfaces.DAIndex.Contractor, 0, 0, data);
                    }
                    break;

                case IntPanelFunctions.FuClient:
                    {
                        string data = (GetDBData == null) ? "" : GetDBData(ValvaRiaCOMM.MaskTypes.Client);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAMask, (int)ValvaRia.VideoInterfaces.DAIndex.Client, 0, 0, data);
                    }
                    break;

                case IntPanelFunctions.FuCharacterSet1:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChange, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuCharacterSet2:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChange2, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleTextAllBW:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertAllText, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleTextBW:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertText, 0, 0, 0, null);
                    break;

                // The colour functions show a selection dialog and send the colour only when it is
                // confirmed with OK.
                case IntPanelFunctions.FuSetTextForeColor:
                    {
                        int color;
                        if (m_wc.SelectColorDlg(this, ValvaRia.VideoInterfaces.Functions.DASelectTextForeColor, out color) == DialogResult.OK)
                        {
                            m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChangeTextForeColor, color, 0, 0, null);
                        }
                    }
                    break;

                case IntPanelFunctions.FuSetTextBackColor:
                    {
                        int color;
                        if (m_wc.SelectColorDlg(this, ValvaRia.VideoInterfaces.Functions.DASelectTextBackColor, out color) == DialogResult.OK)
                        {
                            m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChangeTextBackColor, color, 0, 0, null);
                        }
                    }
                    break;

                case IntPanelFunctions.FuSetObjectForeColor:
                    {
                        int color;
                        if (m_wc.SelectColorDlg(this, ValvaRia.VideoInterfaces.Functions.DASelectObjectForeColor, out color) == DialogResult.OK)
                        {
                            m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChangeObjectForeColor, color, 0, 0, null);
                        }
                    }
                    break;

                case IntPanelFunctions.FuSetObjectBackColor:
                    {
                        int color;
                        if (m_wc.SelectColorDlg(this, ValvaRia.VideoInterfaces.Functions.DASelectObjectBackColor, out color) == DialogResult.OK)
                        {
                            m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChangeObjectBackColor, color, 0, 0, null);
                        }
                    }
                    break;

                case IntPanelFunctions.FuSetStatusForeColor:
                    {
                        int color;
                        if (m_wc.SelectColorDlg(this, ValvaRia.VideoInterfaces.Functions.DASelectStatusForeColor, out color) == DialogResult.OK)
                        {
                            m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChangeStatusForeColor, color, 0, 0, null);
                        }
                    }
                    break;

                case IntPanelFunctions.FuSetStatusBackColor:
                    {
                        int color;
                        if (m_wc.SelectColorDlg(this, ValvaRia.VideoInterfaces.Functions.DASelectStatusBackColor, out color) == DialogResult.OK)
                        {
                            m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAChangeStatusBackColor, color, 0, 0, null);
                        }
                    }
                    break;

                // The toggle functions need no arguments.
                case IntPanelFunctions.FuToggleTextForeColor:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertTextForeColor, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleTextBackColor:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertTextBackColor, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleObjectForeColor:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertObjectForeColor, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleObjectBackColor:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertObjectBackColor, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleStatusForeColor:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertStatusForeColor, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleStatusBackColor:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertStatusBackColor, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleTextAllBgOnOff:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertAllTextBackColor, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuToggleTextBgOnOff:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertTextBackColorverVerEing, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuSetAllDefaultColors:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DASetAllDefaultColors, 0, 0, 0, null);
                    break;

                // Reads the current state through the _DEV feature query, sends 1 when it is 0 and
                // 0 otherwise, then syncs all panels so their check marks reread the state.
                case IntPanelFunctions.FuIbakPanoramo:
                    {
                        int b = m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.IbakPanoramo_DEV, 0);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.IbakPanoramo, (b == 0) ? 1 : 0, 0, 0, null);
                        if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuIbakPanoramo, 0);
                    }
                    break;

                // Lists the input channel names with their positions and preselects the current
                // one (position 0 if none matches), then sets the chosen name as the new input.
                case IntPanelFunctions.FuGrabberSelectInput:
                    if (GrabberCanChange)
                    {
                        string[] allInputs = m_wc.vcr.GetInputChannelNames();
                        string curInput = m_wc.vcr.InputChannel;
                        int selectedIndex = 0;
                        List<KeyValuePair<string, int>> lst = new List<KeyValuePair<string, int>>();
                        int i = 0;
                        foreach (string input in allInputs)
                        {
                            if (input == curInput)
                            {
                                selectedIndex = i;
                            }
                            lst.Add(new KeyValuePair<string, int>(input, i));
                            i++;
                        }
                        // The dialog shows the app name as title and the function's tooltip as
                        // prompt.
                        TORLATIX.Core.dlgListSelection f;
                        f = new TORLATIX.Core.dlgListSelection(clsCore.RunningAppName, PanelTranslations.PanelFunctionTip(IntPanelFunctions.FuGrabberSelectInput), lst, selectedIndex);
                        f.imgOK = TORLATIX.ValvaRia.ResourcesPool.ImageResources.ButtonIcon32x32("Ok");
                        f.imgCancel = TORLATIX.ValvaRia.ResourcesPool.ImageResources.ButtonIcon32x32("Cancel");
                        if (f.ShowDialog(this) == DialogResult.OK)
                        {
                            KeyValuePair<string, int> item = f.SelectedItem;
                            m_wc.vcr.InputChannel = item.Key;
                        }
                    }
                    break;

                // Device name and font size come from the configuration section
                // "ChangeGrabberDevice" under RecorderSettings; they default to "" and 0 when
                // missing.
                case IntPanelFunctions.FuGrabberSelect1:
                case IntPanelFunctions.FuGrabberSelect2:

                    if (GrabberCanChange)
                    {
                        TORLATIX.Core.clsConfiguration myconfig = new TORLATIX.Core.clsConfiguration("RecorderSettings");
                        string deviceName = myconfig.GetString("ChangeGrabberDevice", pf == IntPanelFunctions.FuGrabberSelect1 ? "Grabber1" : "Grabber2", "");
                        int deviceSize = myconfig.GetInt("ChangeGrabberDevice", pf == IntPanelFunctions.FuGrabberSelect1 ? "Grabber1FontSize" : "Grabber2FontSize", 0);

                        string outputMsg = TORLATIX.Core.IFaceVXTranslation.Msg(CLASS_NAME_LNG, "msgSwitchingVideoDevice", "Switching video device to \"{0}\"", deviceName);
                        // The app is told about the switch before ChangeGrabberDevice runs.
                        m_wc.SendDisplayMessageToApp(this, TORLATIX.Core.clsLogging.enmMsgTypes.PUBLIC_MSG, outputMsg, true);

                        m_wc.vcr.ChangeGrabberDevice(deviceName, deviceSize);

                    }
                    break;

                // Toggles functions, then toggles values only if they now differ, so both end
                // equal. With both false, both end true. With functions true and values false,
                // both end false.
                case IntPanelFunctions.FuTgUseAlternateDevice:
                    IntExecutePanelFunction(IntPanelFunctions.FuAltDevForFunctions);
                    if (m_wc.UseAlternateFunctions != m_wc.UseAlternateValues)
                        IntExecutePanelFunction(IntPanelFunctions.FuAltDevForValues);
                    break;

                // The dialog is owned through a wrapper around this control's window handle.
                case IntPanelFunctions.FuShowOSDObjects:
                    m_wc.SwitchObjectsDlg(new clsIWin32Window(this.Handle));
                    break;

                case IntPanelFunctions.FuShowObjectControlPanel:
                    m_wc.ObjectsControlPanelDlg(new clsIWin32Window(this.Handle));
                    break;

                case IntPanelFunctions.FuShowFreeTextPanel:
                    m_wc.FreeTextDlg(this);
                    break;

                // The default enum value is passed as the value argument.
                case IntPanelFunctions.FuSetDistance:
                    m_wc.SetDistanceDlg(this, default(ValvaRia.VideoInterfaces.Values));
                    break;

                // Reset writes 0 to the current distance, whichever distance that is.
                case IntPanelFunctions.FuResetDistance:
                    m_wc.SetValue(ValvaRia.VideoInterfaces.Values.CurrentDistance, 0);
                    break;

                case IntPanelFunctions.FuInclinationCalibration:
                    m_wc.InclinationCalibrationDlg(this);
                    break;

                case IntPanelFunctions.FuDiameterMeasurement:
                    m_wc.IbakDiameterDlg(this);
                    break;

                // The diameter comes from the app. The dialog opens only for a positive value, so
                // a null answer or no handler does nothing.
                case IntPanelFunctions.FuObjectMeasurement:
                    {
                        double diameter = 0;
                        if (PanelRequestsAppData != null)
                        {
                            object objRet = PanelRequestsAppData(ValvaRiaCOMM.PanelDataRequests.GetObjectDiameter);
                            if (objRet != null)
                            {
                                diameter = (double)objRet;
                            }
                        }
                        if (diameter > 0)
                        {
                            m_wc.IbakDefectsDlg(this, diameter);
                        }
                    }
                    break;

                // Reinitialises ValvaRiaCOMM. Its InitExecuted event then makes every panel
                // recheck its buttons.
                case IntPanelFunctions.FuOSDReinit:
                    m_wc.Init();
                    break;

                case IntPanelFunctions.FuSetDateAndTime:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DASetDateAndTime, 0, 0, 0, null);
                    break;

                // Steps of 0.5: 2.0 becomes 2.5. The validity flag of the reading is ignored.
                case IntPanelFunctions.FuJointCounterInc:
                    {
                        bool b;
                        double val = m_wc.GetValue(ValvaRia.VideoInterfaces.Values.JointCounter, out b);
                        val = val + 0.5;
                        m_wc.SetValue(ValvaRia.VideoInterfaces.Values.JointCounter, val);
                    }
                    break;

                case IntPanelFunctions.FuJointCounterDec:
                    {
                        bool b;
                        double val = m_wc.GetValue(ValvaRia.VideoInterfaces.Values.JointCounter, out b);
                        // Decreases only from a positive value, so 0.5 becomes 0.0 and 0 stays 0.
                        if (val > 0)
                        {
                            val = val - 0.5;
                            m_wc.SetValue(ValvaRia.VideoInterfaces.Values.JointCounter, val);
                        }
                    }
                    break;

                case IntPanelFunctions.FuJointCounterReset:
                    {
                        m_wc.SetValue(ValvaRia.VideoInterfaces.Values.JointCounter, 0);
                    }
                    break;

                // Any running state, forward or reverse, makes this press a stop request. The app
                // may veto: when rc is not successful, the shared flag and the buttons stay as
                // they were.
                case IntPanelFunctions.FuInclinationFWD:
                    if (ms_RunInclination != 0)
                    {
                        if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.InclinationStop, null, null);
                        if (rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) Inclination(ValvaRiaCOMM.PanelFunctions.InclinationStop);
                        if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Inclination measurement: " + ((rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) ? "stopped" : " stop canceled by app"));
                    }
                    else
                    {
                        if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.InclinationFWD, null, null);
                        if (rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) Inclination(ValvaRiaCOMM.PanelFunctions.InclinationFWD);
                        if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Inclination measurement: " + ((rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) ? "started" : " start canceled by app"));
                    }
                    break;

                case IntPanelFunctions.FuInclinationREV:
                    if (ms_RunInclination != 0)
                    {
                        if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.InclinationStop, null, null);
                        if (rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) Inclination(ValvaRiaCOMM.PanelFunctions.InclinationStop);
                        if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Inclination measurement: " + ((rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) ? "stopped" : " stop canceled by app"));
                    }
                    else
                    {
                        if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.InclinationREV, null, null);
                        if (rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) Inclination(ValvaRiaCOMM.PanelFunctions.InclinationREV);
                        if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Inclination measurement: " + ((rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) ? "started" : " start canceled by app"));
                    }
                    break;

                // Same toggle and veto logic as inclination, for temperature.
                case IntPanelFunctions.FuTemperatureFWD:
                    if (ms_RunTemperature != 0)
                    {
                        if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.TemperatureStop, null, null);
                        if (rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) Temperature(ValvaRiaCOMM.PanelFunctions.TemperatureStop);
                        if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Temperature measurement: " + ((rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) ? "stopped" : " stop canceled by app"));
                    }
                    else
                    {
                        if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.TemperatureFWD, null, null);
                        if (rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) Temperature(ValvaRiaCOMM.PanelFunctions.TemperatureFWD);
                        if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Temperature measurement: " + ((rc == ValvaRia.VideoInterfaces.ReturnCodes.successful) ? "started" : " start canceled by app"));
                    }
                    break;

                // Only informs the app. The return value is kept in rc but not acted on.
                case IntPanelFunctions.FuParallelLaser:
                    if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "Starting Parallel laser in parent app");
                    if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.DiameterMeasurementStart, null, null);
                    break;

                // The values dialog is opened for the parent form rather than this control.
                case IntPanelFunctions.FuShowAllValues:
                    m_wc.ShowValuesDlg(this.ParentForm);
                    break;

                case IntPanelFunctions.FuConfirmMessage:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAACKnowledgement, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuAlarmOff:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DASwitchOffAlarm, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuShowOSDIDText:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAOSDIDText, 0, 0, 0, null);
                    break;

                // Adds 1 to the photo counter.
                case IntPanelFunctions.FuPhotoCounterInc:
                    {
                        bool dummy;
                        double val = m_wc.GetValue(ValvaRia.VideoInterfaces.Values.PhotoCounter, out dummy);
                        val++;
                        m_wc.SetValue(ValvaRia.VideoInterfaces.Values.PhotoCounter, val);
                    }
                    break;

                case IntPanelFunctions.FuPhotoCounterDec:
                    {
                        bool b;
                        double val = m_wc.GetValue(ValvaRia.VideoInterfaces.Values.PhotoCounter, out b);
                        val--;
                        // The write is skipped when the result would be negative, so 0 stays 0.
                        if (val >= 0)
                        {
                            m_wc.SetValue(ValvaRia.VideoInterfaces.Values.PhotoCounter, val);
                        }
                    }
                    break;

                case IntPanelFunctions.FuPhotoCounterReset:
                    {
                        m_wc.SetValue(ValvaRia.VideoInterfaces.Values.PhotoCounter, 0);
                    }
                    break;

                case IntPanelFunctions.FuMPEGMarker:
                    // The marker is left entirely to the app.
                    if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.SetMPEGMarker, null, null);
                    break;

                case IntPanelFunctions.FuDistAutoManu:
                    // The requested new state (boxed bool) is passed as o1. The shared flag flips
                    // only when the app answers successful.
                    if (PanelCallsApp != null) rc = PanelCallsApp(ValvaRiaCOMM.PanelFunctions.ObsAutoDistance, !ms_DistAutoManu, null);
                    if (rc == ValvaRia.VideoInterfaces.ReturnCodes.successful)
                    {
                        ms_DistAutoManu = !ms_DistAutoManu;
                        if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuDistAutoManu, 0);
                    }
                    break;

                case IntPanelFunctions.FuObsAutoManu:
                    // Toggled directly on ValvaRiaCOMM without asking the app, then all panels
                    // refresh their icon and check.
                    m_wc.AutoShowObservation = !m_wc.AutoShowObservation;
                    if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuObsAutoManu, 0);
                    break;

                case IntPanelFunctions.FuXchgMainLatDist:
                    // Does not touch the button here. Its checked and blinking state follows the
                    // XchgMainLatDist event from ValvaRiaCOMM.
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAXchgMainLatDist, (int)ValvaRia.VideoInterfaces.XchgDistModes.ToggleMainOrSatDist, 0, 0, null);
                    break;

                case IntPanelFunctions.FuDontChangeDistCounter:
                    // The check mark of this button is refreshed only by SetXchgMainLatDist.
                    m_wc.DontChangeDistCounterForLaterals = !m_wc.DontChangeDistCounterForLaterals;
                    break;

                case IntPanelFunctions.FuIncLZeroAdjust:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInclinationLZeroAdjust, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuInclinationLSetZeroOffset:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInclinationLSetZeroOffset, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuInclinationLRemoveZeroOffset:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInclinationLRemoveZeroOffset, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuVideoInput1:
                    // Inputs 1 and 2 send index 0 and 1.
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAVideoInput, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuVideoInput2:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAVideoInput, 1, 0, 0, null);
                    break;

                case IntPanelFunctions.FuVideoInputToggle:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAVideoInputToggle, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuInvertMainDistanceDirection:
                    {
                        // Same toggle pattern as above: the current state is queried and the
                        // opposite is sent, followed by a sync.
                        int b = m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.DAInvertMainDistanceDirection, 0);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAInvertMainDistanceDirection, (b == 0) ? 1 : 0, 0, 0, null);
                        if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuInvertMainDistanceDirection, 0);
                    }
                    break;

                case IntPanelFunctions.FuInitialiseDevice:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.IbakInitialiseDevice, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuSendLicense:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.IbakSendLicense, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuStartDebugMonitor:
                    clsLogging.StartDebugMonitor(null);
                    break;

                case IntPanelFunctions.FuCloseDebugMonitor:
                    clsLogging.CloseDebugMonitor();
                    break;

                case IntPanelFunctions.FuAltDevForFunctions:
                    // Toggles, rechecks availability on this instance, then syncs the check marks
                    // on all panels.
                    m_wc.UseAlternateFunctions = !m_wc.UseAlternateFunctions;
                    EnableDisableAllPanelButtons();
                    if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuAltDevForFunctions, 0);
                    break;

                case IntPanelFunctions.FuAltDevForValues:
                    m_wc.UseAlternateValues = !m_wc.UseAlternateValues;
                    EnableDisableAllPanelButtons();
                    if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuAltDevForValues, 0);
                    break;

                case IntPanelFunctions.FuShowDeviceControlPanel:
                    // The argument 2 is passed as given.
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.IBAKDebugDEV, 2, 0, 0, null);
                    break;

                case IntPanelFunctions.FuOSDKeyboardControl:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAOSDKeyboardControl, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.FuSetRauschDeltaMode:
                    {
                        // The state is read through DeltaNoiseEstimateMode and switched through
                        // DARauschDeltaMode; ev_SyncPanelsEvent reads the same feature for the
                        // check mark.
                        int b = m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.DeltaNoiseEstimateMode, 0);
                        m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DARauschDeltaMode, (b == 0) ? 1 : 0, 0, 0, null);
                        if (SyncPanels != null) SyncPanels(IntPanelFunctions.FuSetRauschDeltaMode, 0);
                    }
                    break;

                case IntPanelFunctions.FuFreeTextToogle:
                    // Free-text buttons need a guid and are routed to ExecuteFreetextToggle by
                    // PanelButton_Click.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "FuFreeText is not implemented. use ExecuteFreetextToggle()");
                    break;

                case IntPanelFunctions.FuFreeTextRemoveAll:
                    // Removes all free-text objects; their buttons stay on the pages.
                    m_wc.FreeTextRemoveAll();
                    break;

                case IntPanelFunctions.FuTest1:
                    FuTest1();
                    break;

                case IntPanelFunctions.FuTest2:
                    FuTest2();
                    break;

                case IntPanelFunctions.TgOO_Display:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, 1, 0, 0, null);
                    break;

                // OSD object toggles send DATg with the object id as the first argument.
                case IntPanelFunctions.TgOO_Date:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Date, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Time:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Time, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_JointCounter:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.JointCounter, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Statusline1:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Statusline1, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Statusline2:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Statusline2, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Statusline3:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Statusline3, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Statusline4:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Statusline4, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_MainDistance:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.MainDistance, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_LateralDistance:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.LateralDistance, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_CurrentDistance:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.CurrentDistance, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_InclinationL:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.InclinationL, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_InclinationT:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.InclinationT, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Speed:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Speed, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_SpeedBar:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.SpeedBar, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_PhotoCounter:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.PhotoCounter, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_VCRCounter:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.VCRCounter, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_HeaderLine:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.HeaderLine, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Temperature:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Temperature, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field1:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field1, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field2:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field2, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field3:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field3, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field4:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field4, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field5:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field5, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field6:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field6, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field7:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field7, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field8:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field8, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field9:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field9, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field10:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field10, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field11:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field11, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field12:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field12, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field13:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field13, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field14:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field14, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Field15:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Field15, 0, 0, null);
                    break;

                // Content toggles use DATgc with the field id.
                case IntPanelFunctions.TgOO_FieldContent1:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field1, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent2:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field2, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent3:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field3, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent4:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field4, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent5:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field5, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent6:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field6, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent7:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field7, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent8:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field8, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent9:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field9, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent10:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field10, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent11:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field11, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent12:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field12, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent13:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field13, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent14:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field14, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_FieldContent15:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATgc, (int)ValvaRia.VideoInterfaces.OSDObjects.Field15, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Logo:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Logo, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Pan:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Pan, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Tilt:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Tilt, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Pressure:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Pressure, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_ViewDirection:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.ViewDirection, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_Rotation:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.Rotation, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_HideAll:
                    // Hide-all uses its own function code without arguments.
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAgd_hideall, 0, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraViewDirection:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraViewDirection, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraArrow1:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraArrow1, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraArrow2:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraArrow2, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraArrow3:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraArrow3, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraArrow4:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraArrow4, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraArrow5:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraArrow5, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraArrow6:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraArrow6, 0, 0, null);
                    break;

                case IntPanelFunctions.TgOO_GraSpeedGauge:
                    m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DATg, (int)ValvaRia.VideoInterfaces.OSDObjects.GraSpeedGauge, 0, 0, null);
                    break;

                default:
                    // Ids without a case are only logged.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASSNAME_LOG, "IntExecutePanelFunction", "unknown Function: " + pf.ToString());
                    break;
            }

            return;
        }

        /// <summary>
        /// executes the Freetext of the object with the guid g.
        /// </summary>
        /// <param name="g"></param>
        private void ExecuteFreetextToggle(Guid g)
        {
            if (m_LogFunctionExecute) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "ExecuteFreetextToggle", "guid: " + g.ToString());
            // The resulting visibility comes back through FreeTextVisibilityChanged, which sets
            // the button's check mark.
            m_wc.FreeTextToggle(g);
        }
        #endregion Panel Function Execution

        #region Control Panels
        /// <summary>
        /// Hides all pages and enables all page menu items, then shows the chosen page, disables
        /// its own menu item and labels the switch buttons with the neighbouring page names (4
        /// wraps to 1). A number outside 1 to 4 leaves every page hidden.
        /// </summary>
        private void SwitchToPanel(int panel)
        {
            flowLayoutPanel1.Visible = false;
            flowLayoutPanel2.Visible = false;
            flowLayoutPanel3.Visible = false;
            flowLayoutPanel4.Visible = false;
            mnuPanelPanel1.Enabled = true;
            mnuPanelPanel2.Enabled = true;
            mnuPanelPanel3.Enabled = true;
            mnuPanelPanel4.Enabled = true;

            switch (panel)
            {
                case 1:
                    flowLayoutPanel1.Visible = true;
                    flowLayoutPanel1.Dock = DockStyle.Fill;
                    mnuPanelPanel1.Enabled = false;
                    btnSwitchPanelFwd.Text = mnuPanelPanel2.Text + " ▶";
                    btnSwitchPanelRev.Text = "◀ " + mnuPanelPanel4.Text;
                    break;

                case 2:
                    flowLayoutPanel2.Visible = true;
                    flowLayoutPanel2.Dock = DockStyle.Fill;
                    mnuPanelPanel2.Enabled = false;
                    btnSwitchPanelFwd.Text = mnuPanelPanel3.Text + " ▶";
                    btnSwitchPanelRev.Text = "◀ " + mnuPanelPanel1.Text;
                    break;

                case 3:
                    flowLayoutPanel3.Visible = true;
                    flowLayoutPanel3.Dock = DockStyle.Fill;
                    mnuPanelPanel3.Enabled = false;
                    btnSwitchPanelFwd.Text = mnuPanelPanel4.Text + " ▶";
                    btnSwitchPanelRev.Text = "◀ " + mnuPanelPanel2.Text;
                    break;

                case 4:
                    flowLayoutPanel4.Visible = true;
                    flowLayoutPanel4.Dock = DockStyle.Fill;
                    mnuPanelPanel4.Enabled = false;
                    btnSwitchPanelFwd.Text = mnuPanelPanel1.Text + " ▶";
                    btnSwitchPanelRev.Text = "◀ " + mnuPanelPanel3.Text;
                    break;
            }
        }
        #endregion Control Panels

        #endregion Private methods: Panel control

        #region function tests
        private void FuTest1()
        {
            // Sends the DAAOSDBlackLMin function without arguments.
            m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.DAAOSDBlackLMin, 0, 0, 0, null);
        }

        private void FuTest2()
        {
        }
        #endregion function tests

        #region Private methods: Events

        /// <summary>
        /// Handles events from ValvaRiaCOMM. They arrive on the thread ValvaRiaCOMM raises them from,
        /// and the handlers change controls directly.
        /// </summary>
        private void m_wc_SomethingHappened(ValvaRiaCOMM.EventTypes evt, int value)
        {
            // Every event is traced with its value.
            TORLATIX.Core.clsLogging.WriteMsg(clsLogging.enmMsgTypes.TRACE_MSG, CLASS_TYPE, CLASSNAME_LOG, "m_wc_SomethingHappened", evt.ToString() + " --> " + value.ToString());

            switch (evt)
            {
                // Value 1 selects meters and 2 feet; other values keep the suffix. The speed
                // suffix is always reread.
                case ValvaRiaCOMM.EventTypes.AppDistUnitSet:
                    if (value == 1) ms_DisanceUnit = " m";
                    else if (value == 2) ms_DisanceUnit = " ft";
                    ms_SpeedUnit = " " + TORLATIX.MiraRio.Utils.MeasuringUnitToStr(m_wc.GetValueUnit(ValvaRia.VideoInterfaces.Values.IntCurrentSpeed));
                    break;

                case ValvaRiaCOMM.EventTypes.CurrentDistanceSet:
                    // The event value is cast directly to the Values enum.
                    ms_CurrentDistance = (ValvaRia.VideoInterfaces.Values)value;
                    SetCurrentDistance();
                    break;

                case ValvaRiaCOMM.EventTypes.XchgMainLatDist:
                    // Only 0 and 1 change the flag; the buttons are refreshed in every case.
                    if (value == 0)
                    {
                        ms_XchgMainLatDist = false;
                    }
                    else if (value == 1)
                    {
	                    ms_XchgMainLatDist = true;
                    }
                    SetXchgMainLatDist();
                    break;

                // After a (re)init, availability and device-dependent check marks are refreshed on
                // all panels.
                case ValvaRiaCOMM.EventTypes.InitExecuted:
                    EnableDisableAllPanelButtons();
                    if (SyncPanels != null)
                    {
                        if (IntCheckPanelFunction(IntPanelFunctions.FuSetRauschDeltaMode) == ValvaRia.VideoInterfaces.ReturnCodes.successful)
                            SyncPanels(IntPanelFunctions.FuSetRauschDeltaMode, 0);
                        if (IntCheckPanelFunction(IntPanelFunctions.FuInvertMainDistanceDirection) == ValvaRia.VideoInterfaces.ReturnCodes.successful)
                            SyncPanels(IntPanelFunctions.FuInvertMainDistanceDirection, 0);
                        SyncPanels(IntPanelFunctions.FuObsAutoManu, 0);
                    }
                    SetXchgMainLatDist();

                    // Only panels for which the app answers IsActiveOSDPanel with successful
                    // request the project bar, so the app decides which panel does it.
                    if ((PanelCallsApp != null) &&
                        (PanelCallsApp(ValvaRiaCOMM.PanelFunctions.IsActiveOSDPanel, this, null) == ValvaRia.VideoInterfaces.ReturnCodes.successful) &&
                        (IntCheckPanelFunction(IntPanelFunctions.FuProjectBar) == ValvaRia.VideoInterfaces.ReturnCodes.successful))
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "m_wc_SomethingHappened", "InitExecuted: requesting ProjectBar from panel " + _m_instance.ToString());
                        IntExecutePanelFunction(IntPanelFunctions.FuProjectBar);
                    }
                    break;

                case ValvaRiaCOMM.EventTypes.ShutdownExecuted:
                    // Buttons become unavailable once ValvaRiaCOMM shuts down.
                    EnableDisableAllPanelButtons();
                    break;

                case ValvaRiaCOMM.EventTypes.DisplayObs:
                    // Same active-panel check as InitExecuted, here for the observation mask.
                    if ((PanelCallsApp != null) &&
                        (PanelCallsApp(ValvaRiaCOMM.PanelFunctions.IsActiveOSDPanel, this, null) == ValvaRia.VideoInterfaces.ReturnCodes.successful) &&
                        (IntCheckPanelFunction(IntPanelFunctions.FuObservation) == ValvaRia.VideoInterfaces.ReturnCodes.successful))
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PUBLIC_MSG, CLASS_TYPE, CLASSNAME_LOG, "m_wc_SomethingHappened", "DisplayObs: requesting Observation from panel " + _m_instance.ToString());
                        IntExecutePanelFunction(IntPanelFunctions.FuObservation);
                    }
                    break;

                case ValvaRiaCOMM.EventTypes.EnableModifyDistanceUser:
                    // Non-zero enables changes. IntCheckPanelFunction reads the same flag on the
                    // next availability check.
                    ms_EnableModifyDistanceUser = (value != 0);
                    SetPanelButtonEnabled(IntPanelFunctions.FuSetDistance, ms_EnableModifyDistanceUser);
                    SetPanelButtonEnabled(IntPanelFunctions.FuResetDistance, ms_EnableModifyDistanceUser);
                    break;

                case ValvaRiaCOMM.EventTypes.AppKeystrokesActivated:
                    // Shared flag, so panels loaded later show the same state.
                    ms_AppKeystrokesActivated = (value != 0);
                    picAppKeystrokes.Visible = ms_AppKeystrokesActivated;
                    break;

                case ValvaRiaCOMM.EventTypes.DistMainAppChanged:
                // These events are received but change nothing here.
                case ValvaRiaCOMM.EventTypes.DistSatAppChanged:
                    break;

                default:
                    break;
            }
        }

        private void m_wc_FreeTextVisibilityChanged(Guid guid, bool onoff)
        {
            // Forwards to the guid-matching helper on all four pages.
            SetFreeTextVisibleMarker(guid, onoff);
        }

        private void ev_SyncPanelsEvent(IntPanelFunctions type, int value)
        {
            // Runs on every loaded panel for each broadcast; the instance id tells them apart in
            // the trace.
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.TRACE_MSG, CLASS_TYPE, CLASSNAME_LOG, "ev_SyncPanelsEvent", "Instance: " + _m_instance.ToString() + "    " + type.ToString() + " --> " + value.ToString());

            switch (type)
            {
                // Check mark and icon follow the shared auto/manual flag.
                case IntPanelFunctions.FuDistAutoManu:
                    SetPanelButtonChecked(IntPanelFunctions.FuDistAutoManu, ms_DistAutoManu);
                    Image img;
                    if (ms_DistAutoManu)
                    {
                        img = LoadPanelIcon("Automated");
                    }
                    else
                    {
                        img = LoadPanelIcon("Manual");
                    }
                    SetPanelButtonIcon(IntPanelFunctions.FuDistAutoManu, img);
                    break;

                // Each panel reads its own ValvaRiaCOMM state.
                case IntPanelFunctions.FuObsAutoManu:
                    SetPanelButtonChecked(IntPanelFunctions.FuObsAutoManu, m_wc.AutoShowObservation);
                    Image img2;
                    if (m_wc.AutoShowObservation)
                    {
                        img2 = LoadPanelIcon("Automated");
                    }
                    else
                    {
                        img2 = LoadPanelIcon("Manual");
                    }
                    SetPanelButtonIcon(IntPanelFunctions.FuObsAutoManu, img2);
                    break;

                // The combined alternate-device toggle mirrors the functions flag.
                case IntPanelFunctions.FuAltDevForFunctions:
                    SetPanelButtonChecked(IntPanelFunctions.FuAltDevForFunctions, m_wc.UseAlternateFunctions);
                    SetPanelButtonChecked(IntPanelFunctions.FuTgUseAlternateDevice, m_wc.UseAlternateFunctions);
                    break;

                case IntPanelFunctions.FuAltDevForValues:
                    SetPanelButtonChecked(IntPanelFunctions.FuAltDevForValues, m_wc.UseAlternateValues);
                    break;

                case IntPanelFunctions.FuSetRauschDeltaMode:
                    {
                        int b = m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.DeltaNoiseEstimateMode, 0);
                        // Checked only when the query returns exactly 1.
                        SetPanelButtonChecked(IntPanelFunctions.FuSetRauschDeltaMode, (b == 1));
                    }
                    break;

                case IntPanelFunctions.FuIbakPanoramo:
                    {
                        int b = m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.IbakPanoramo_DEV, 0);
                        SetPanelButtonChecked(IntPanelFunctions.FuIbakPanoramo, (b == 1));
                    }
                    break;

                // While running, only the active direction stays enabled, so pressing it stops,
                // and both zero-offset buttons are disabled. Stop re-enables all four and clears
                // blinking and checks.
                case IntPanelFunctions.FuInclinationFWD:
                case IntPanelFunctions.FuInclinationREV:
                case IntPanelFunctions.FuInclinationStop:
                    switch (ms_RunInclination)
                    {
                        case 1:     // forward
                            SetPanelButtonBlinking(IntPanelFunctions.FuInclinationFWD, true, Color.Lime);
                            SetPanelButtonBlinking(IntPanelFunctions.FuInclinationREV, false, Color.Lime);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationFWD, true);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationREV, false);
                            SetPanelButtonChecked(IntPanelFunctions.FuInclinationFWD, true);
                            SetPanelButtonChecked(IntPanelFunctions.FuInclinationREV, false);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationLRemoveZeroOffset, false);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationLSetZeroOffset, false);
                            break;

                        case -1:     // reversed
                            SetPanelButtonBlinking(IntPanelFunctions.FuInclinationFWD, false, Color.Lime);
                            SetPanelButtonBlinking(IntPanelFunctions.FuInclinationREV, true, Color.Lime);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationFWD, false);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationREV, true);
                            SetPanelButtonChecked(IntPanelFunctions.FuInclinationFWD, false);
                            SetPanelButtonChecked(IntPanelFunctions.FuInclinationREV, true);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationLRemoveZeroOffset, false);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationLSetZeroOffset, false);
                            break;

                        case 0:      // stop
                            SetPanelButtonBlinking(IntPanelFunctions.FuInclinationFWD, false, Color.Lime);
                            SetPanelButtonBlinking(IntPanelFunctions.FuInclinationREV, false, Color.Lime);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationFWD, true);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationREV, true);
                            SetPanelButtonChecked(IntPanelFunctions.FuInclinationFWD, false);
                            SetPanelButtonChecked(IntPanelFunctions.FuInclinationREV, false);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationLRemoveZeroOffset, true);
                            SetPanelButtonEnabled(IntPanelFunctions.FuInclinationLSetZeroOffset, true);

                            break;
                    }
                    break;

                case IntPanelFunctions.FuTemperatureFWD:
                case IntPanelFunctions.FuTemperatureStop:
                    // Only states 0 and 1 are handled; other values leave the buttons unchanged.
                    switch (ms_RunTemperature)
                    {
                        case 0:    // stop
                            SetPanelButtonBlinking(IntPanelFunctions.FuTemperatureFWD, false, Color.Lime);
                            SetPanelButtonEnabled(IntPanelFunctions.FuTemperatureFWD, true);
                            SetPanelButtonChecked(IntPanelFunctions.FuTemperatureFWD, false);
                            break;

                        case 1:      // forward
                            SetPanelButtonBlinking(IntPanelFunctions.FuTemperatureFWD, true, Color.Lime);
                            SetPanelButtonEnabled(IntPanelFunctions.FuTemperatureFWD, true);
                            SetPanelButtonChecked(IntPanelFunctions.FuTemperatureFWD, true);
                            break;
                    }
                    break;

                case IntPanelFunctions.FuInvertMainDistanceDirection:
                    {
                        int b = m_wc.QueryFeature(ValvaRia.VideoInterfaces.Functions.DAInvertMainDistanceDirection, 0);
                        SetPanelButtonChecked(IntPanelFunctions.FuInvertMainDistanceDirection, (b == 1));
                    }
                    break;

                default:
                    // Ids without a case are logged as errors.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASSNAME_LOG, "ev_SyncPanelsEvent", "Unsupported sync event: " + type.ToString());
                    break;
            }
        }

        private void btnTest1_Click(object sender, EventArgs e)
        {
            // These buttons are visible only with service features enabled.
            m_wc.test1();
        }

        private void btnTest2_Click(object sender, EventArgs e)
        {
            m_wc.test2();
        }

        #endregion Private methods: Events

        #region Component Designer generated code

        /// <summary>
        /// Holds the designer components, such as timer1, the image lists and the context menu, for
        /// disposal.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// CleanUp runs only for explicit disposal. It stops the polling thread and unhooks the
        /// static and ValvaRiaCOMM events, so this disposed instance gets no further calls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed first.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // On finalisation (disposing false) CleanUp is skipped and only the base runs.
            if (disposing)
            {
                CleanUp();
            }
            // The base call disposes the child controls, including all panel buttons.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: four TopDown pages that accept drops and share drag and resize
        /// handlers, a status strip docked at the bottom, the shared context menu, timer1 left at
        /// its default interval, and two image lists whose keys are the only names LoadPanelIcon
        /// finds for icon sources 1 and 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlOSDPanel));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.btnTest2 = new System.Windows.Forms.Button();
            this.btnTest1 = new System.Windows.Forms.Button();
            this.picAppKeystrokes = new System.Windows.Forms.PictureBox();
            this.tabPanels = new System.Windows.Forms.TabControl();
            this.tabPanel1 = new System.Windows.Forms.TabPage();
            this.tabPanel2 = new System.Windows.Forms.TabPage();
            this.tabPanel3 = new System.Windows.Forms.TabPage();
            this.tabPanel4 = new System.Windows.Forms.TabPage();
            this.btnSwitchPanelFwd = new System.Windows.Forms.Button();
            this.btnSwitchPanelRev = new System.Windows.Forms.Button();
            this.picOSDDeviceState = new System.Windows.Forms.PictureBox();
            this.lblOSDDeviceState = new System.Windows.Forms.Label();
            this.picTrash = new System.Windows.Forms.PictureBox();
            this.mnuStripPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPanelPanel1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelPanel2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelPanel3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelPanel4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPanelConfigMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelDeleteFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelSaveSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPanelFunctions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparatorDebMon = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStartDebugMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseDebugMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imagePanelIcons_24x24x24 = new System.Windows.Forms.ImageList(this.components);
            this.imagePanelIcons_24x24x32 = new System.Windows.Forms.ImageList(this.components);
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAppKeystrokes)).BeginInit();
            this.tabPanels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOSDDeviceState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTrash)).BeginInit();
            this.mnuStripPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AllowDrop = true;
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragDrop);
            this.flowLayoutPanel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragEnter);
            this.flowLayoutPanel1.Resize += new System.EventHandler(this.flowLayoutPanels_Resize);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AllowDrop = true;
            this.flowLayoutPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(280, 8);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(312, 96);
            this.flowLayoutPanel2.TabIndex = 4;
            this.flowLayoutPanel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragDrop);
            this.flowLayoutPanel2.DragEnter += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragEnter);
            this.flowLayoutPanel2.Resize += new System.EventHandler(this.flowLayoutPanels_Resize);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.btnTest2);
            this.pnlStatus.Controls.Add(this.btnTest1);
            this.pnlStatus.Controls.Add(this.picAppKeystrokes);
            this.pnlStatus.Controls.Add(this.tabPanels);
            this.pnlStatus.Controls.Add(this.btnSwitchPanelFwd);
            this.pnlStatus.Controls.Add(this.btnSwitchPanelRev);
            this.pnlStatus.Controls.Add(this.picOSDDeviceState);
            this.pnlStatus.Controls.Add(this.lblOSDDeviceState);
            this.pnlStatus.Controls.Add(this.picTrash);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(0, 183);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(731, 32);
            this.pnlStatus.TabIndex = 5;
            // 
            // btnTest2
            // 
            this.btnTest2.Location = new System.Drawing.Point(392, 4);
            this.btnTest2.Name = "btnTest2";
            this.btnTest2.Size = new System.Drawing.Size(32, 24);
            this.btnTest2.TabIndex = 10;
            this.btnTest2.Text = "T2";
            this.btnTest2.UseVisualStyleBackColor = true;
            this.btnTest2.Click += new System.EventHandler(this.btnTest2_Click);
            // 
            // btnTest1
            // 
            this.btnTest1.Location = new System.Drawing.Point(352, 4);
            this.btnTest1.Name = "btnTest1";
            this.btnTest1.Size = new System.Drawing.Size(32, 24);
            this.btnTest1.TabIndex = 9;
            this.btnTest1.Text = "T1";
            this.btnTest1.UseVisualStyleBackColor = true;
            this.btnTest1.Click += new System.EventHandler(this.btnTest1_Click);
            // 
            // picAppKeystrokes
            // 
            this.picAppKeystrokes.Image = global::TORLATIX.MiraRio.Properties.Resources.pnlicoAutomated;
            this.picAppKeystrokes.Location = new System.Drawing.Point(304, 4);
            this.picAppKeystrokes.Name = "picAppKeystrokes";
            this.picAppKeystrokes.Size = new System.Drawing.Size(24, 24);
            this.picAppKeystrokes.TabIndex = 8;
            this.picAppKeystrokes.TabStop = false;
            this.picAppKeystrokes.Visible = false;
            // 
            // tabPanels
            // 
            this.tabPanels.Controls.Add(this.tabPanel1);
            this.tabPanels.Controls.Add(this.tabPanel2);
            this.tabPanels.Controls.Add(this.tabPanel3);
            this.tabPanels.Controls.Add(this.tabPanel4);
            this.tabPanels.Location = new System.Drawing.Point(128, 0);
            this.tabPanels.Name = "tabPanels";
            this.tabPanels.SelectedIndex = 0;
            this.tabPanels.Size = new System.Drawing.Size(184, 24);
            this.tabPanels.TabIndex = 7;
            this.tabPanels.SelectedIndexChanged += new System.EventHandler(this.tabPanels_SelectedIndexChanged);
            // 
            // tabPanel1
            // 
            this.tabPanel1.Location = new System.Drawing.Point(4, 22);
            this.tabPanel1.Name = "tabPanel1";
            this.tabPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPanel1.Size = new System.Drawing.Size(176, 0);
            this.tabPanel1.TabIndex = 0;
            this.tabPanel1.Text = "1";
            this.tabPanel1.UseVisualStyleBackColor = true;
            // 
            // tabPanel2
            // 
            this.tabPanel2.Location = new System.Drawing.Point(4, 22);
            this.tabPanel2.Name = "tabPanel2";
            this.tabPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPanel2.Size = new System.Drawing.Size(176, 0);
            this.tabPanel2.TabIndex = 1;
            this.tabPanel2.Text = "2";
            this.tabPanel2.UseVisualStyleBackColor = true;
            // 
            // tabPanel3
            // 
            this.tabPanel3.Location = new System.Drawing.Point(4, 22);
            this.tabPanel3.Name = "tabPanel3";
            this.tabPanel3.Size = new System.Drawing.Size(176, 0);
            this.tabPanel3.TabIndex = 2;
            this.tabPanel3.Text = "3";
            this.tabPanel3.UseVisualStyleBackColor = true;
            // 
            // tabPanel4
            // 
            this.tabPanel4.Location = new System.Drawing.Point(4, 22);
            this.tabPanel4.Name = "tabPanel4";
            this.tabPanel4.Size = new System.Drawing.Size(176, 0);
            this.tabPanel4.TabIndex = 3;
            this.tabPanel4.Text = "4";
            this.tabPanel4.UseVisualStyleBackColor = true;
            // 
            // btnSwitchPanelFwd
            // 
            this.btnSwitchPanelFwd.Location = new System.Drawing.Point(544, 4);
            this.btnSwitchPanelFwd.Name = "btnSwitchPanelFwd";
            this.btnSwitchPanelFwd.Size = new System.Drawing.Size(32, 24);
            this.btnSwitchPanelFwd.TabIndex = 6;
            this.btnSwitchPanelFwd.Text = ">>";
            this.btnSwitchPanelFwd.UseVisualStyleBackColor = true;
            this.btnSwitchPanelFwd.Click += new System.EventHandler(this.btnSwitchPanelFwd_Click);
            // 
            // btnSwitchPanelRev
            // 
            this.btnSwitchPanelRev.Location = new System.Drawing.Point(504, 4);
            this.btnSwitchPanelRev.Name = "btnSwitchPanelRev";
            this.btnSwitchPanelRev.Size = new System.Drawing.Size(32, 24);
            this.btnSwitchPanelRev.TabIndex = 5;
            this.btnSwitchPanelRev.Text = "<<";
            this.btnSwitchPanelRev.UseVisualStyleBackColor = true;
            this.btnSwitchPanelRev.Click += new System.EventHandler(this.btnSwitchPanelRev_Click);
            // 
            // picOSDDeviceState
            // 
            this.picOSDDeviceState.Location = new System.Drawing.Point(80, 4);
            this.picOSDDeviceState.Name = "picOSDDeviceState";
            this.picOSDDeviceState.Size = new System.Drawing.Size(24, 24);
            this.picOSDDeviceState.TabIndex = 3;
            this.picOSDDeviceState.TabStop = false;
            // 
            // lblOSDDeviceState
            // 
            this.lblOSDDeviceState.AutoSize = true;
            this.lblOSDDeviceState.Location = new System.Drawing.Point(8, 8);
            this.lblOSDDeviceState.Name = "lblOSDDeviceState";
            this.lblOSDDeviceState.Size = new System.Drawing.Size(61, 13);
            this.lblOSDDeviceState.TabIndex = 2;
            this.lblOSDDeviceState.Text = "OSD State:";
            // 
            // picTrash
            // 
            this.picTrash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picTrash.BackColor = System.Drawing.SystemColors.Control;
            this.picTrash.Image = ((System.Drawing.Image)(resources.GetObject("picTrash.Image")));
            this.picTrash.Location = new System.Drawing.Point(667, 2);
            this.picTrash.Name = "picTrash";
            this.picTrash.Size = new System.Drawing.Size(24, 24);
            this.picTrash.TabIndex = 1;
            this.picTrash.TabStop = false;
            this.picTrash.DragDrop += new System.Windows.Forms.DragEventHandler(this.TrashControl_DragDrop);
            this.picTrash.DragEnter += new System.Windows.Forms.DragEventHandler(this.TrashControl_DragEnter);
            // 
            // mnuStripPanel
            // 
            this.mnuStripPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPanelPanel1,
            this.mnuPanelPanel2,
            this.mnuPanelPanel3,
            this.mnuPanelPanel4,
            this.toolStripSeparator2,
            this.mnuPanelConfigMode,
            this.mnuPanelDeleteFunction,
            this.mnuPanelSaveSettings,
            this.mnuPanelFunctions,
            this.mnuSeparatorDebMon,
            this.mnuStartDebugMonitor,
            this.mnuCloseDebugMonitor});
            this.mnuStripPanel.Name = "contextMenuStrip1";
            this.mnuStripPanel.Size = new System.Drawing.Size(185, 236);
            this.mnuStripPanel.Opening += new System.ComponentModel.CancelEventHandler(this.mnuStripPanel_Opening);
            // 
            // mnuPanelPanel1
            // 
            this.mnuPanelPanel1.Name = "mnuPanelPanel1";
            this.mnuPanelPanel1.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelPanel1.Text = "Panel 1";
            this.mnuPanelPanel1.Click += new System.EventHandler(this.mnuPanelPanel1_Click);
            // 
            // mnuPanelPanel2
            // 
            this.mnuPanelPanel2.Name = "mnuPanelPanel2";
            this.mnuPanelPanel2.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelPanel2.Text = "Panel 2";
            this.mnuPanelPanel2.Click += new System.EventHandler(this.mnuPanelPanel2_Click);
            // 
            // mnuPanelPanel3
            // 
            this.mnuPanelPanel3.Name = "mnuPanelPanel3";
            this.mnuPanelPanel3.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelPanel3.Text = "Panel 3";
            this.mnuPanelPanel3.Click += new System.EventHandler(this.mnuPanelPanel3_Click);
            // 
            // mnuPanelPanel4
            // 
            this.mnuPanelPanel4.Name = "mnuPanelPanel4";
            this.mnuPanelPanel4.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelPanel4.Text = "Panel 4";
            this.mnuPanelPanel4.Click += new System.EventHandler(this.mnuPanelPanel4_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuPanelConfigMode
            // 
            this.mnuPanelConfigMode.CheckOnClick = true;
            this.mnuPanelConfigMode.Name = "mnuPanelConfigMode";
            this.mnuPanelConfigMode.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelConfigMode.Text = "Edit Mode";
            this.mnuPanelConfigMode.Click += new System.EventHandler(this.mnuPanelEditMode_Click);
            // 
            // mnuPanelDeleteFunction
            // 
            this.mnuPanelDeleteFunction.Name = "mnuPanelDeleteFunction";
            this.mnuPanelDeleteFunction.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelDeleteFunction.Text = "Delete";
            this.mnuPanelDeleteFunction.Click += new System.EventHandler(this.mnuPanelDeleteFunction_Click);
            // 
            // mnuPanelSaveSettings
            // 
            this.mnuPanelSaveSettings.Name = "mnuPanelSaveSettings";
            this.mnuPanelSaveSettings.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelSaveSettings.Text = "Save settings";
            this.mnuPanelSaveSettings.Click += new System.EventHandler(this.mnuPanelSaveSettings_Click);
            // 
            // mnuPanelFunctions
            // 
            this.mnuPanelFunctions.Name = "mnuPanelFunctions";
            this.mnuPanelFunctions.Size = new System.Drawing.Size(184, 22);
            this.mnuPanelFunctions.Text = "Panel functions";
            this.mnuPanelFunctions.Click += new System.EventHandler(this.mnuPanelFunctions_Click);
            // 
            // mnuSeparatorDebMon
            // 
            this.mnuSeparatorDebMon.Name = "mnuSeparatorDebMon";
            this.mnuSeparatorDebMon.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuStartDebugMonitor
            // 
            this.mnuStartDebugMonitor.Name = "mnuStartDebugMonitor";
            this.mnuStartDebugMonitor.Size = new System.Drawing.Size(184, 22);
            this.mnuStartDebugMonitor.Text = "Start DebugMonitor";
            this.mnuStartDebugMonitor.Click += new System.EventHandler(this.mnuStartDebugMonitor_Click);
            // 
            // mnuCloseDebugMonitor
            // 
            this.mnuCloseDebugMonitor.Name = "mnuCloseDebugMonitor";
            this.mnuCloseDebugMonitor.Size = new System.Drawing.Size(184, 22);
            this.mnuCloseDebugMonitor.Text = "Close DebugMonitor";
            this.mnuCloseDebugMonitor.Click += new System.EventHandler(this.mnuCloseDebugMonitor_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imagePanelIcons_24x24x24
            // 
            this.imagePanelIcons_24x24x24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagePanelIcons_24x24x24.ImageStream")));
            this.imagePanelIcons_24x24x24.TransparentColor = System.Drawing.Color.Transparent;
            this.imagePanelIcons_24x24x24.Images.SetKeyName(0, "NoIcon");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(1, "transparent");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(2, "Trash");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(3, "MainDistance");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(4, "LateralDistance");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(5, "ProjectBar");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(6, "Observation");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(7, "Inclination");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(8, "ParallelLaser");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(9, "Characterset1");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(10, "Characterset2");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(11, "ProjectManager");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(12, "Contractor");
            this.imagePanelIcons_24x24x24.Images.SetKeyName(13, "Client");
            // 
            // imagePanelIcons_24x24x32
            // 
            this.imagePanelIcons_24x24x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagePanelIcons_24x24x32.ImageStream")));
            this.imagePanelIcons_24x24x32.TransparentColor = System.Drawing.Color.Transparent;
            this.imagePanelIcons_24x24x32.Images.SetKeyName(0, "CLS");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(1, "transparent");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(2, "Trash");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(3, "MainDistance");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(4, "LateralDistance");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(5, "ProjectBar");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(6, "Observation");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(7, "Inclination");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(8, "ParallelLaser");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(9, "Characterset1");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(10, "Characterset2");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(11, "ProjectManager");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(12, "Contractor");
            this.imagePanelIcons_24x24x32.Images.SetKeyName(13, "Client");
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AllowDrop = true;
            this.flowLayoutPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(8, 112);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(264, 63);
            this.flowLayoutPanel3.TabIndex = 6;
            this.flowLayoutPanel3.DragDrop += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragDrop);
            this.flowLayoutPanel3.DragEnter += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragEnter);
            this.flowLayoutPanel3.Resize += new System.EventHandler(this.flowLayoutPanels_Resize);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AllowDrop = true;
            this.flowLayoutPanel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(281, 113);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(264, 63);
            this.flowLayoutPanel4.TabIndex = 7;
            this.flowLayoutPanel4.DragDrop += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragDrop);
            this.flowLayoutPanel4.DragEnter += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanels_DragEnter);
            this.flowLayoutPanel4.Resize += new System.EventHandler(this.flowLayoutPanels_Resize);
            // 
            // ctlOSDPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel4);
            this.Controls.Add(this.flowLayoutPanel3);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.pnlStatus);
            this.Name = "ctlOSDPanel";
            this.Size = new System.Drawing.Size(731, 215);
            this.Load += new System.EventHandler(this.Panel_Load);
            this.VisibleChanged += new System.EventHandler(this.ctlOSDPanel_VisibleChanged);
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAppKeystrokes)).EndInit();
            this.tabPanels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picOSDDeviceState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTrash)).EndInit();
            this.mnuStripPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.PictureBox picTrash;
        /// <summary>
        /// Shared by all four pages and every button, so SourceControl tells which one opened it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip mnuStripPanel;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelPanel1;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelPanel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelConfigMode;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelSaveSettings;
        /// <summary>
        /// No Interval is set, so the WinForms default of 100 ms applies; enabled only at the end
        /// of Panel_Load.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelFunctions;
        /// <summary>
        /// Public, unlike the other designer fields, so code outside the control can reach this
        /// image list.
        /// </summary>
        public System.Windows.Forms.ImageList imagePanelIcons_24x24x24;
        private System.Windows.Forms.ImageList imagePanelIcons_24x24x32;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelDeleteFunction;
        private System.Windows.Forms.PictureBox picOSDDeviceState;
        private System.Windows.Forms.Label lblOSDDeviceState;
        private System.Windows.Forms.Button btnSwitchPanelRev;
        private System.Windows.Forms.ToolStripSeparator mnuSeparatorDebMon;
        private System.Windows.Forms.ToolStripMenuItem mnuStartDebugMonitor;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseDebugMonitor;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelPanel3;
        private System.Windows.Forms.ToolStripMenuItem mnuPanelPanel4;
        private System.Windows.Forms.Button btnSwitchPanelFwd;
        /// <summary>
        /// A tab strip used only as a page selector; its pages stay empty.
        /// </summary>
        private System.Windows.Forms.TabControl tabPanels;
        private System.Windows.Forms.TabPage tabPanel1;
        private System.Windows.Forms.TabPage tabPanel2;
        private System.Windows.Forms.TabPage tabPanel3;
        private System.Windows.Forms.TabPage tabPanel4;
        private System.Windows.Forms.PictureBox picAppKeystrokes;
        private System.Windows.Forms.Button btnTest2;
        private System.Windows.Forms.Button btnTest1;
    }
}
