/*
 * Abstract base for the devices loaded by the ValvaRiaCOMM host: it implements IDevice by
 * forwarding each call to an abstract or virtual *_Instance method that a concrete device
 * supplies, and adds settings loading, logging and exception handling around those calls. The host
 * drives the lifecycle in order: PreInit stores the device table entry and client, loads display
 * settings and chooses the distance unit and text encoding; then come Init, PostInit, repeated
 * BackgroundTask calls and finally Shutdown. The screen helpers clear the display and write text
 * through ExecuteFunction calls. They share m_ClearScreenTimer and m_LastProjectBar, so a shown
 * observation can be removed later and the project bar redrawn after a clear. Other helpers
 * convert distances between device and application units and print code-page tables for checking
 * the configured encoding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core;

using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Concrete devices derive from this class and implement the abstract *_Instance members; the
    /// public members here are what the host calls through IDevice.
    /// </summary>
    public abstract class DeviceBase : IDevice
    {
        #region Definitions
        /// <summary>
        /// Used as the class argument in log calls that are not tied to a configured device; the
        /// per-device calls use m_DeviceInfo.InternalName instead.
        /// </summary>
        private const string CLASS_NAME = "WCC.DeviceBase";
        internal const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinCoding;  // out of respect for D9

        /// <summary>
        /// Aliases for the logging categories, so that derived devices can write shorter log calls.
        /// </summary>
        internal const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;                     // 0x00000001       1
        internal const clsLogging.enmMsgTypes MSG_DINFO = clsLogging.enmMsgTypes.Info2;                     // 0x00000020       32
        internal const clsLogging.enmMsgTypes MSG_INIT = clsLogging.enmMsgTypes.meInitDevelop;              // 0x00000100       256
        internal const clsLogging.enmMsgTypes MSG_FLOW = clsLogging.enmMsgTypes.DbgSpecCMD;                 // 0x00004000       16384
        internal const clsLogging.enmMsgTypes MSG_FLOW1 = clsLogging.enmMsgTypes.DbgSpecDDE;                 // 0x00010000       65536
        internal const clsLogging.enmMsgTypes MSG_FLOW2 = clsLogging.enmMsgTypes.DbgSpecCAN;                 // 0x00020000       131072
        internal const clsLogging.enmMsgTypes MSG_EVENT = clsLogging.enmMsgTypes.EventNotify;               // 0x00000200       512
        internal const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;                    // 0x00000002       2
        internal const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;                       // 0x00000004       4
        internal const clsLogging.enmMsgTypes MSG_NOBLOCK = clsLogging.enmMsgTypes.NoTimeLimit;             // 0x00002000       8192

        private const string FKT_IN = "Function entry";

        /// <summary>
        /// Conversion factor applied by AdjustDistanceToAppUnit and AdjustDistanceFromAppUnit: a
        /// device reading of 10 ft times this factor gives about 3.048 m.
        /// </summary>
        protected const double cFtToM = 0.3048006096012192;

        /// <summary>
        /// Serial channel of the device; it stays null unless a derived class assigns it, and Init
        /// gives it the encoding and device info only when it is non-null.
        /// </summary>
        internal clsSerial cs = null;
        /// <summary>
        /// Set by PreInit and cleared by Shutdown; most members dereference it, so they may only be
        /// used between those two calls.
        /// </summary>
        internal DeviceTableEntry m_DeviceInfo = null;
        /// <summary>
        /// Connection state kept by derived devices; GetValuesList_Instance reports it as the
        /// validity flag by default.
        /// </summary>
        internal bool m_ConnectionFlag = false;
        internal int m_Timeouts = 0;
        internal bool m_ScreenCleared = false;      // Merker für andere Zwecke (aktuell im MPO nur noch bis Schooner 4.3 in Benutzung)
        /// <summary>
        /// When true, BackgroundTask returns at once, so neither the observation clear timer nor
        /// the device-specific background work runs.
        /// </summary>
        internal bool m_DisableBackgroundTask = false;

        /// <summary>
        /// Value and OSD object identifiers for the distance display; m_CurrentDistanceObject is
        /// passed as the object argument of the Jalbelor snapshot and clear-area functions.
        /// </summary>
        internal Values m_CurrentDistance = Values.DistanceValue;
        internal OSDObjects m_CurrentDistanceObject = OSDObjects.m;
        internal string m_DeviceID = "";
        /// <summary>
        /// When true, WriteMask shows observations even when the caller does not pass i2 == 1.
        /// </summary>
        internal bool m_AutoShowObservation = false;
        /// <summary>
        /// Text encoding for device output; the constructor sets code page 1252 and PreInit may
        /// replace it with the configured code page.
        /// </summary>
        internal Encoding m_encoding;
        /// <summary>
        /// Unit the application expects distances in; only SetAppDistanceUnit changes it, and until
        /// then it keeps the enum's default value.
        /// </summary>
        internal ValvaRiaCOMM.DistanceUnits m_AppDistanceUnit;
        /// <summary>
        /// Unit the device reports distances in; PreInit takes it from the region settings and lets
        /// a device setting override it.
        /// </summary>
        internal ValvaRiaCOMM.DistanceUnits m_DevDistanceUnit;

        protected ValvaRiaCOMM m_ValvaRiaCOMM;
        /// <summary>
        /// Deadline in milliseconds on the ValvaRiaCOMM.msTimer clock after which BackgroundTask
        /// clears the observation; 0 means no clear is pending.
        /// </summary>
        private int m_ClearScreenTimer;
        private bool m_AutoRemoveObservation;
        private int m_DisplayTimeForObs;
        /// <summary>
        /// Display layout loaded in PreInit: start lines, display time, which extras accompany
        /// section data and other data, and whether the distance goes into observation text.
        /// </summary>
        protected int m_DisplayLineForObs;
        protected int m_DisplayLineForProjectBar;
        private int m_DisplayLineForSecData;
        private int m_DisplayLineForOtherData;
        private bool m_DisplayProjectBarWithSecData;
        private bool m_DisplayProjectBarWithOtherData;
        private bool m_DisplayDescWithSecData;
        private bool m_DisplayDescWithOtherData;
        private bool m_ShowObsWithDist;
        private bool m_ShowObsOnlyDist;
        /// <summary>
        /// Left and right margins in characters; each pair is subtracted from the line length
        /// reported by the device before its text is wrapped.
        /// </summary>
        private int m_ObsLeftBorder, m_ObsRightBorder;
        private int m_ProjectBarLeftBorder, m_ProjectBarRightBorder;
        private int m_MaskLeftBorder, m_MaskRightBorder;

        /// <summary>
        /// Counts every DeviceBase construction across all devices; each instance stores the count
        /// at its creation as its own ordinal in _m_instance.
        /// </summary>
        private static int _m_instances = 0;
        private int _m_instance = 0;
        private string _m_instanceName = "n.a.";
        #endregion

        #region	virtual functions (each device has to implement it in a own way)
        internal abstract ReturnCodes PreInit_Instance();
        internal abstract ReturnCodes Init_Instance();
        internal abstract void Shutdown_Instance();

        internal abstract ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s); // Execution of defined functions which are not predefined by the COMM (see IVDevice.h for information about defined functions).
        internal abstract ReturnCodes CheckFunction_Instance(Functions functionID); // Checks if a function is supported by the device

        internal abstract double GetValue_Instance(Values valueID, out bool IsValid); // Returns the value of the chosen value member.
        internal abstract ReturnCodes SetValue_Instance(Values valueID, double value); // Sets the value of the chosen value member.
        internal abstract ReturnCodes CheckValue_Instance(Values valueID); // Checks if a value member is supported by the device
        internal abstract ReturnCodes CheckValueSet_Instance(Values valueID); // Checks if a value member can be set
        internal abstract MeasuringUnits GetValueUnit_Instance(Values valueID); // Returns the measuring unit of a value member
        internal abstract ObjectTableEntry CheckObject_Instance(OSDObjects objectID); // Checks if an object is supported by the COMM_and_PSPA or by the device and returns strings
        internal abstract void BackgroundTask_Instance(int TickCount); // For tasks which need to be performed regularly (i.e. signalling connection state) by this method.
        #endregion

        #region properties
        /// <summary>
        /// Per-device offset persisted through Settings under the device's InternalName, so it
        /// needs m_DeviceInfo to be set; the getter casts the stored object to double.
        /// </summary>
        internal double InclinationLOffset
        {
            get
            {
                return (double)Settings.GetDeviceSetting(Settings.DevSettings.InclinationLOffset, m_DeviceInfo.InternalName, 0);
            }
            set
            {
                Settings.SetDeviceSetting(Settings.DevSettings.InclinationLOffset, value, m_DeviceInfo.InternalName, 0);
            }
        }

        /// <summary>
        /// Safe to read before PreInit and after Shutdown, when it returns a placeholder text
        /// instead of throwing.
        /// </summary>
        public string Name
        {
            get
            {
                if (m_DeviceInfo != null)
                    return m_DeviceInfo.DeviceName;
                return "DeviceInfo not set";
            }
        }
        #endregion

        #region	virtual functions
        /// <summary>
        /// Default for devices without extra features: every query answers 0, which the screen
        /// helpers receive as the line length before they raise it to their minimum.
        /// </summary>
        internal virtual int QueryFeature_Instance(Functions functionID, int i1) // Returns device specific information
        {
            return 0;
        }

        /// <summary>
        /// Default returns an empty list and reports the connection flag as validity; devices with
        /// list-valued members override it.
        /// </summary>
        internal virtual List<T> GetValuesList_Instance<T>(Values valueID, out bool IsValid) // Returns a list of the chosen value member.
        {
            IsValid = m_ConnectionFlag;
            return new List<T>();
        }

        /// <summary>
        /// Default reports no timestamped data: IsValid false and timestamp -1.
        /// </summary>
        internal virtual double GetValueTimestamp_Instance(Values valueID, out int timestamp, out bool IsValid) // Returns the value of the chosen value member.
        {
            IsValid = false;
            timestamp = -1;
            return 0;
        }

        internal virtual string GetDeviceID() // Returns device specific information
        {
            return "n.a.";
        }

        /// <summary>
        /// Mouse hooks return false to report that the event was not handled; devices with their
        /// own display handling override them.
        /// </summary>
        internal virtual bool MouseDown(MouseEventArgs e, IntPtr hwnd) // Maus-Ereignis
        {
            return false;
        }

        internal virtual bool MouseUp(MouseEventArgs e, IntPtr hwnd) // Maus-Ereignis
        {
            return false;
        }

        internal virtual bool MouseMove(MouseEventArgs e, IntPtr hwnd) // Maus-Ereignis
        {
            return false;
        }

        internal virtual bool MouseWheel(MouseEventArgs e, IntPtr hwnd) // Maus-Ereignis
        {
            return false;
        }

        /// <summary>
        /// The four crawler/camera members log a forced warning and report Unsupported or an
        /// invalid value; crawler-capable devices override them.
        /// </summary>
        internal virtual ReturnCodes ExecuteCrawlerCommand(ValvaRiaCOMM.CrawlerUICommands cmd, int i1, int i2, object o1 = null, object o2 = null) // Crawler / camera control
        {
            clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "", "This device does not support crawler / camera control");
            return ReturnCodes.Unsupported;
        }

        internal virtual ReturnCodes GetCrawlerValueRange(ValvaRiaCOMM.CrawlerUIValues val, out double min, out double max, out double def) // Crawler / camera control
        {
            clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "", "This device does not support crawler / camera control");
            // Out parameters must be assigned even on the unsupported path, so the range is
            // reported as all zeros.
            min = 0; max = 0; def = 0;
            return ReturnCodes.Unsupported;
        }

        internal virtual double GetCrawlerValue(ValvaRiaCOMM.CrawlerUIValues val, out bool isValid) // Crawler / camera control
        {
            clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "", "This device does not support crawler / camera control");
            isValid = false;
            return 0;
        }

        internal virtual ReturnCodes SetCrawlerValue(ValvaRiaCOMM.CrawlerUIValues val, double value) // Crawler / camera control
        {
            clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "", "This device does not support crawler / camera control");
            return ReturnCodes.Unsupported;
        }
        #endregion

        // constructor
        public DeviceBase()
        {
            // Default encoding in case PreInit finds no valid code page; the counter is
            // incremented before it is copied, so the first device gets ordinal 1.
            m_encoding = Encoding.GetEncoding(1252);
            _m_instances++;
            _m_instance = _m_instances;
        }
        // destructor
        ~DeviceBase()
        {
        }

        /// <summary>
        /// Runs before Init. It remembers the table entry and client, and for a real device loads
        /// the shared display settings before PreInit_Instance so the subclass can use them. The
        /// code-page override is applied only after PreInit_Instance returns, so the subclass still
        /// sees the default encoding during its own pre-initialisation. Any exception is logged and
        /// turned into DeviceError.
        /// </summary>
        public ReturnCodes PreInit(DeviceTableEntry dte, ValvaRiaCOMM myClient) // called by server after successful loading of the corresponding .NET component
        {
            ReturnCodes res = ReturnCodes.NoError;
            try
            {
                m_DeviceInfo = dte;

                m_ValvaRiaCOMM = myClient;
                _m_instanceName = m_DeviceInfo.InternalName;

                // For the NoDevice entry only the table entry and client are stored; the settings,
                // encoding and unit steps are skipped and the result stays NoError.
                if (m_DeviceInfo.DeviceID != ValvaRiaCOMM.Devices.NoDevice)
                {
                    // load some settings, they are needed also if no direct communication
                    m_AutoRemoveObservation = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoRemoveObservation);
                    m_DisplayTimeForObs = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayTime);
                    m_DisplayLineForObs = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayLine);
                    m_DisplayLineForProjectBar = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine);
                    m_DisplayLineForSecData = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine);
                    m_DisplayLineForOtherData = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.OtherDataDisplayLine);
                    m_DisplayProjectBarWithSecData = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData);
                    m_DisplayProjectBarWithOtherData = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithOtherData);
                    m_DisplayDescWithSecData = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithSecData);
                    m_DisplayDescWithOtherData = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithOtherData);
                    m_ShowObsWithDist = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ShowObsWithDist);
                    m_ShowObsOnlyDist = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ShowObsOnlyDist);
                    m_ObsLeftBorder = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationLeftBorder);
                    m_ObsRightBorder = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationRightBorder);
                    m_ProjectBarLeftBorder = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarLeftBorder);
                    m_ProjectBarRightBorder = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarRightBorder);
                    m_MaskLeftBorder = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.MaskLeftBorder);
                    m_MaskRightBorder = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.MaskRightBorder);
                    // Default device unit follows the current region: a metric region gives meter,
                    // otherwise feet; the device setting read below can override it.
                    m_DevDistanceUnit = System.Globalization.RegionInfo.CurrentRegion.IsMetric ? ValvaRiaCOMM.DistanceUnits.meter : ValvaRiaCOMM.DistanceUnits.feet;

                    res = PreInit_Instance();

                    // A code page of 0 or less keeps the current encoding. A value the framework
                    // does not know is tried with TORLATIXEncoding next; if both fail, the error
                    // is logged and the previous encoding stays in use.
                    int codepage = Settings.GetDeviceSettingInt(Settings.DevSettings.EncodingCodePage, m_DeviceInfo.InternalName);
                    if (codepage > 0)
                    {
                        try
                        {
                            m_encoding = Encoding.GetEncoding(codepage);
                        }
                        catch
                        {
                            try
                            {
                                m_encoding = TORLATIXEncoding.GetEncoding(codepage);
                            }
                            catch
                            {
                                clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, m_DeviceInfo.InternalName, "PreInit", "Invalid EncodingCodePage configured: " + codepage);
                            }
                        }
                    }
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, m_DeviceInfo.InternalName, "PreInit", "encoding: " + m_encoding.EncodingName + ", " + m_encoding.BodyName + ", " + m_encoding.CodePage);

                    // The stored integer is cast to the unit enum; None means no override, and any
                    // other value replaces the region-based default.
                    ValvaRiaCOMM.DistanceUnits usetting = (ValvaRiaCOMM.DistanceUnits)Settings.GetDeviceSettingInt(Settings.DevSettings.DevDistanceUnit, m_DeviceInfo.InternalName);
                    if (usetting != ValvaRiaCOMM.DistanceUnits.None)
                    {
                        m_DevDistanceUnit = usetting;
                        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, m_DeviceInfo.InternalName, "PreInit", "DevDistanceUnit is overridden by setting: " + m_DevDistanceUnit);
                    }

                    // The COM port number is logged only for the three serial interface kinds.
                    if (m_DeviceInfo.Interface == ValvaRiaCOMM.Interfaces.SerialFixedParam || m_DeviceInfo.Interface == ValvaRiaCOMM.Interfaces.SerialVarBaud || m_DeviceInfo.Interface == ValvaRiaCOMM.Interfaces.SerialVarParam)
                    {
                        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, m_DeviceInfo.InternalName, "PreInit", "serial port: COM" + m_DeviceInfo.Port);
                    }
                }
                return res;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "PreInit", "", ex);
                return ReturnCodes.DeviceError;
            }
        }
        /// <summary>
        /// Explicit IDevice form without parameters: it calls PreInit_Instance directly and does
        /// not load settings or choose the encoding as the public PreInit does.
        /// </summary>
        ReturnCodes IDevice.PreInit()   // for interface compatibility, calls only internal PreInit_Instance  
        {
            return PreInit_Instance();
        }

        /// <summary>
        /// Calls PreInit_Instance's counterpart Init_Instance and stores its result in the table
        /// entry, so the host can read it there as well. Requires PreInit to have set m_DeviceInfo;
        /// on an exception the entry is marked DeviceError.
        /// </summary>
        public ReturnCodes Init() // called by server after PreInit in a separated thread, therefore is possible to wait for connection setup
        {
            try
            {
                m_DeviceInfo.InitResult = Init_Instance();
                if (m_DeviceInfo.DeviceID != ValvaRiaCOMM.Devices.NoDevice)
                {
                    // verbose output only if a "real" device selected
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, m_DeviceInfo.InternalName, "Init", "Result = " + m_DeviceInfo.InitResult);
                }
                // The serial channel gets the final encoding and device info here, after
                // Init_Instance, so a channel created during Init_Instance is also configured.
                if (cs != null)
                {
                    cs.encoding = m_encoding;
                    cs.DeviceInfo = m_DeviceInfo;
                }
                return m_DeviceInfo.InitResult;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Init", m_DeviceInfo.InternalName, ex);
                m_DeviceInfo.InitResult = ReturnCodes.DeviceError;
                return ReturnCodes.DeviceError;
            }
        }

        public ReturnCodes PostInit() // called by server after initialization of all devices; i.e. sending command to the device
        {
            return PostInit_Instance();
        }

        /// <summary>
        /// Default has nothing to send after all devices are initialised and reports success.
        /// </summary>
        internal virtual ReturnCodes PostInit_Instance()
        {
            return ReturnCodes.NoError;
        }

        /// <summary>
        /// Shutdown_Instance runs first, so the device can still use its table entry and client
        /// while shutting down; afterwards Name reports the placeholder and members that use
        /// m_DeviceInfo can no longer be called.
        /// </summary>
        public void Shutdown() // called by server in own thread during shutdown 
        {
            Shutdown_Instance();
            m_DeviceInfo = null;
            m_ValvaRiaCOMM = null;
        }

        /// <summary>
        /// The only public forwarder that catches exceptions: any throw from the device is logged
        /// and returned as DeviceError, which the screen helpers depend on because they issue many
        /// of these calls in a row.
        /// </summary>
        public ReturnCodes ExecuteFunction(Functions functionID, int i1 = 0, int i2 = 0, int i3 = 0, string s = null) // Execution of defined functions which are not predefined by the COMM (see IVDevice.h for information about defined functions)
        {
            try
            {
                return ExecuteFunction_Instance(functionID, i1, i2, i3, s);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ExecuteFunction", "", ex);
                return ReturnCodes.DeviceError;
            }
        }

        /// <summary>
        /// Default for devices without graphics objects; only a device that overrides it handles
        /// graphics functions.
        /// </summary>
        public virtual ReturnCodes GraObjExecuteFunction(Functions functionID, OSDObjects GraObj, object o1, object o2) // Execution of defined functions which are not predefined by the COMM
        {
            // overwritten and called for device "ValvaRia 3D Graphics"
            return ReturnCodes.NotImplemented;
        }

        public virtual GDIObject GraGetObject(OSDObjects GraObj, int objectNo) // Execution of defined functions which are not predefined by the COMM
        {
            // overwritten and called for device "ValvaRia 3D Graphics"
            return null;
        }

        public ReturnCodes CheckFunction(Functions functionID) // Checks if a function is supported by the device
        {
            return CheckFunction_Instance(functionID);
        }

        public int QueryFeature(Functions functionID, int i1 = 0) // Returns device specific information
        {
            return QueryFeature_Instance(functionID, i1);
        }

        public double GetValue(Values valueID, out bool IsValid) // Returns the value of the chosen value member.
        {
            return GetValue_Instance(valueID, out IsValid);
        }

        /// <summary>
        /// Forwards to GetValuesList_Instance, whose out value is what the caller receives.
        /// </summary>
        public List<T> GetValuesList<T>(Values valueID, out bool IsValid) // Returns the value of the chosen value member.
        {
            IsValid = m_ConnectionFlag;

            return GetValuesList_Instance<T>(valueID, out IsValid);
        }

        public double GetValueTimestamp(Values valueID, out int timestamp, out bool IsValid) // Returns the value of the chosen value member.
        {
            return GetValueTimestamp_Instance(valueID, out timestamp, out IsValid);
        }

        public ReturnCodes SetValue(Values valueID, double value) // Sets the value of the chosen value member.
        {
            return SetValue_Instance(valueID, value);
        }

        public ReturnCodes CheckValue(Values valueID) // Checks if a value member is supported by the device
        {
            return (CheckValue_Instance(valueID));
        }

        public ReturnCodes CheckValueSet(Values valueID) // Checks if a value member can be set
        {
            return (CheckValueSet_Instance(valueID));
        }

        /// <summary>
        /// Distance-like values are answered here from the application unit, temperatures and
        /// humidities with fixed units, and every other value by the device. Example: with
        /// m_AppDistanceUnit feet, DistanceValue gives Feet without asking the device; with an
        /// unset application unit it gives Unknown.
        /// </summary>
        public MeasuringUnits GetValueUnit(Values valueID) // Returns the measuring unit of a value member
        {
            switch (valueID)
            {
                // application depending units
                case Values.DistanceValue:
                case Values.CrawlerCameraPos:
                case Values.CrawlerCameraPosToStart:
                case Values.CrawlerCameraPosDirect:
                case Values.CameraHeadPos:
                    switch (m_AppDistanceUnit)
                    {
                        case ValvaRiaCOMM.DistanceUnits.meter:
                            return MeasuringUnits.Meter;
                        case ValvaRiaCOMM.DistanceUnits.feet:
                            return MeasuringUnits.Feet;
                        default:
                            return MeasuringUnits.Unknown;
                    }

                // temperature
                case Values.PanelTemperature:
                case Values.AmbientTemperature:
                    return MeasuringUnits.TempInDegreeCelsius;

                // humidity   
                case Values.PanelHumidity:
                case Values.AmbientHumidity:
                    return MeasuringUnits.HumidityInPercent;

                // no need to overwrite other cases
                default:
                    return GetValueUnit_Instance(valueID);
            }
        }

        public ObjectTableEntry CheckObject(OSDObjects objectID) // Checks if an object is supported by the device and returns strings
        {
            return CheckObject_Instance(objectID);
        }

        /// <summary>
        /// Called repeatedly by the host with the current tick count. It first handles a pending
        /// observation clear and then always runs the device's own background work, unless
        /// m_DisableBackgroundTask is set.
        /// </summary>
        public void BackgroundTask(int TickCount) // zyklisch aufgerufen
        {
            if (m_DisableBackgroundTask)
                return;

            // ------------------------------------------------------------
            // clear screen area at observation in jalbelor because auto
            // observation is used for "question marks"
            // ------------------------------------------------------------
            if (m_ClearScreenTimer != 0)
            {
                // The unchecked difference stays correct when the tick counter wraps. Example:
                // deadline 6000 and TickCount 5990 gives -10, so nothing happens yet; TickCount
                // 6003 gives 3, so the clear runs once and the timer is disarmed.
                if (unchecked(TickCount - m_ClearScreenTimer) >= 0)
                {
                    m_ClearScreenTimer = 0;

                    if (ValvaRiaCOMM.IsJalbelor)
                        ExecuteFunction(Functions.ClearScreenArea, (int)m_CurrentDistanceObject, 0, 0, null);

                    // Redraws the last project bar, which also clears the screen, so the
                    // observation text disappears.
                    WriteProjectBar(null);
                }
            }

            // execute device specific tasks
            BackgroundTask_Instance(TickCount);
        }


        #region auxiliary functions
        /// <summary>
        /// Only setter of the application unit; the conversion helpers and GetValueUnit depend on
        /// it being called.
        /// </summary>
        protected ReturnCodes SetAppDistanceUnit(ValvaRiaCOMM.DistanceUnits unit) // Crawler / camera control
        {
            m_AppDistanceUnit = unit;
            return ReturnCodes.NoError;
        }

        /// <summary>
        /// Converts a device reading into the application unit in place. Equal units leave the
        /// value untouched; feet to meter multiplies by cFtToM (10 becomes about 3.048); meter to
        /// feet divides. Any other unequal pair, such as an unset unit, is logged and the value is
        /// left unchanged.
        /// </summary>
        protected void AdjustDistanceToAppUnit(ref double value) // IDevice values adjustment to application default settings
        {
            if (m_AppDistanceUnit != m_DevDistanceUnit)
            {
                if (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter && m_DevDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet)
                {
                    value = value * cFtToM;
                }
                else if (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet && m_DevDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter)
                {
                    value = value / cFtToM;
                }
                else
                {
                    clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, m_DeviceInfo.InternalName, "AdjustDistanceToAppUnit", "Invalid combination of application and device distance unit. Device: " + m_DevDistanceUnit + ", App: " + m_AppDistanceUnit);
                }
            }
        }

        /// <summary>
        /// Reverse of AdjustDistanceToAppUnit for values going from the application to the device:
        /// application meter with device feet divides by cFtToM, so 3.048 becomes about 10.
        /// </summary>
        protected void AdjustDistanceFromAppUnit(ref double value) // IDevice values adjustment to application default settings
        {
            if (m_AppDistanceUnit != m_DevDistanceUnit)
            {
                if (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter && m_DevDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet)
                {
                    value = value / cFtToM;
                }
                else if (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet && m_DevDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter)
                {
                    value = value * cFtToM;
                }
                else
                {
                    clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, m_DeviceInfo.InternalName, "AdjustDistanceFromAppUnit", "Invalid combination of application and device distance unit");
                }
            }
        }

        /// <summary>
        /// With RedrawProjectBar true the screen is cleared and the remembered project bar is
        /// written again. With false the remembered bar is dropped and the pending observation
        /// clear is cancelled, so later redraws write an empty bar. In both cases m_ScreenCleared
        /// is set.
        /// </summary>
        protected ReturnCodes ClearScreen(bool RedrawProjectBar)
        {
            ReturnCodes err;

            // clear the display
            if (RedrawProjectBar)
            {
                err = WriteProjectBar(null);
            }
            else
            {
                m_LastProjectBar = "";
                m_ClearScreenTimer = 0;
                err = ExecuteFunction(Functions.ClearScreen, 0, 0, 1, null);
            }

            m_ScreenCleared = true;

            return err;
        }
        #endregion

        #region COMM screen functions
        /// <summary>
        /// Shows an observation at line Y. The text may get the current distance in front of it, is
        /// wrapped to the usable width and written one line per row after a redraw of the project
        /// bar. On Jalbelor it also snapshots the OSD and distance. If Time is positive and
        /// auto-remove is on, the observation is scheduled for removal after Time seconds.
        /// </summary>
        protected ReturnCodes WriteTextYTime(int Y, int Time, string Text)
        {
            bool myReformat = true;
            ReturnCodes err = ReturnCodes.NoError;

            // The distance comes from the COMM client, not from this device. An invalid reading is
            // shown as 0. With ShowObsWithDist a reading of 12.345 m gives "12.35m " before the
            // text; with only ShowObsOnlyDist the text is replaced by "12.35m" and is not
            // reformatted when split.
            if (m_ShowObsWithDist || m_ShowObsOnlyDist)
            {
                // get and add distance value of current device to observation text
                bool IsValid = false;
                double val = m_ValvaRiaCOMM.GetValue(Values.DistanceValue, out IsValid);
                if (!IsValid)
                {
                    val = 0;
                }

                if (m_ShowObsWithDist == true)
                {
                    Text = val.ToString("0.00") + (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet ? "ft" : "m") + " " + Text;
                }
                else
                {
                    myReformat = false;
                    Text = val.ToString("0.00") + (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet ? "ft" : "m");
                }
            }

            // Usable width is the reported line length minus both observation margins. The left
            // margin is clamped to at most length minus 10 and stays clamped in the field: with
            // length 40 and left 35 it becomes 30, and with right margin 5 the width would be 5,
            // so it is raised to 10 with a warning.
            int lineLen = QueryFeature(Functions.QuerryFeature_LineLength, 0);

            if (m_ObsLeftBorder > (lineLen - 10))
            {   // reduce unreasonable input
                m_ObsLeftBorder = ((lineLen - 10) < 0) ? 0 : (lineLen - 10);
            }
            lineLen -= (m_ObsLeftBorder + m_ObsRightBorder);

            if (lineLen < 10)
            {
                clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "WriteTextYTime", String.Format("low CharsPerLine: {0}", lineLen));
                lineLen = 10;
            }
            string[] strLineToDisplay1 = clsStr.SplitStringToLines(Text, lineLen, myReformat);  // Trennt den Text bei " " min. CharsPerLine und max. CharsPerLine-

            // ClearScreen(true) redraws the project bar, so the observation lines are written over
            // a screen that shows only the bar.
            ClearScreen(true);

            // ausgabe
            for (int i = 0; i < strLineToDisplay1.Length; i++)
            {
                // Each row is written through the exception-catching ExecuteFunction, and only the
                // result of the last row is returned.
                err = ExecuteFunction(Functions.TextOut, 1 + m_ObsLeftBorder, Y + i, 0, strLineToDisplay1[i]);
            }

            // attention: ValvaRiaCOMM.com is locked while this COMM function is running, asynchronous operations need to be started separately (i.e. thread or task)
            if (ValvaRiaCOMM.IsJalbelor)
            {
                // Distance object passed to the snapshot: 1 in photo mode, otherwise the value the
                // device reports for TimeSetting.
                int distObject;
                if (ValvaRiaCOMM.IsPhotoMode)
                    distObject = 1; // tvClientArea ... sets a timestamp to current JalbeLor photo
                else
                    distObject = QueryFeature(Functions.TimeSetting, 0);    // observation, when screen is cleared (tvLastPhoto), distance saved at last acquisition time

                ExecuteFunction(Functions.SnapshotOSDAndDistance, (int)m_CurrentDistanceObject, 1, distObject, null);
                ExecuteFunction(Functions.ClearScreenArea, (int)m_CurrentDistanceObject, 1, 0, null);

                if (ValvaRiaCOMM.IsPhotoMode)
                {
                    // necessary because communication of jalbelor is not asynchronous
                    // communication in threads can cause deadlocks
                    // therefore we insert a small waittime
                    int start = ValvaRiaCOMM.msTimer;
                    // Busy-waits for JalbelorPictureDelay milliseconds, pumping window messages
                    // with Application.DoEvents so the user interface keeps processing events
                    // during the wait.
                    while (ValvaRiaCOMM.msTimer - start < ValvaRiaCOMM.JalbelorPictureDelay)
                        Application.DoEvents();
                }
            }

            if (Time > 0)
            {
                // In Jalbelor photo mode no timer is armed, so the observation stays until cleared
                // elsewhere.
                if (!ValvaRiaCOMM.IsJalbelor || !ValvaRiaCOMM.IsPhotoMode)   // ClearScreen must not be set after neg. Observations (Questionmarks) in jalbelor
                {
                    if (m_AutoRemoveObservation)
                    {
                        // Deadline on the msTimer clock; BackgroundTask compares it with its tick
                        // count. Example: Time 5 at msTimer 1000 gives 6000.
                        m_ClearScreenTimer = ValvaRiaCOMM.msTimer + Time * 1000;   // after x seconds clear the Observation area of the display
                    }
                }
            }
            
            return err;
        }

        /// <summary>
        /// Last project bar text passed to WriteProjectBar; a null argument redraws this text, and
        /// ClearScreen(false) empties it.
        /// </summary>
        private string m_LastProjectBar = "";
        /// <summary>
        /// Clears the whole screen, cancels a pending observation clear and writes the project bar
        /// at its configured line, wrapped to the width left between the bar margins but at least
        /// 15 characters. A non-null bar is also remembered for later redraws.
        /// </summary>
        protected ReturnCodes WriteProjectBar(string bar)
        {
            ReturnCodes err = ReturnCodes.NoError;

            int lineLen = QueryFeature(Functions.QuerryFeature_LineLength, 0);
            lineLen -= (m_ProjectBarLeftBorder + m_ProjectBarRightBorder);

            if (lineLen < 15)
            {
                lineLen = 15;
            }

            string[] strLines;
            if (bar != null)
            {
                strLines = Utils.SplitProjectBarToLines(bar, lineLen, 8);  // Splits string in several lines
                m_LastProjectBar = bar;
            }
            else
            {   // used to redraw project bar for Jalbelor after clearing the screen in ClearScreen()
                strLines = Utils.SplitProjectBarToLines(m_LastProjectBar, lineLen, 8);  // Splits string in several lines
            }

            m_ClearScreenTimer = 0;
            ExecuteFunction(Functions.ClearScreen, 0, 0, 1, null);

            int len = strLines.Length;

            // Use for loop to iterate through the lines
            int Line = m_DisplayLineForProjectBar;

            // Photomode des JALBELOR braucht eine dynamische Zeilenzuordnung
            if (ValvaRiaCOMM.IsJalbelor)
            {
                // On Jalbelor only the first wrapped line is shown, or none when the split gave no
                // lines; in photo mode the start line comes from the device's TimeSetting answer
                // instead of the configured line.
                len = strLines.Length > 0 ? 1 : 0;
                if (ValvaRiaCOMM.IsPhotoMode)
                    Line = QueryFeature(Functions.TimeSetting, 0);
            }

            for (int i = 0; i < len; i++)
            {
                // Empty lines are skipped, so they keep their row but send no TextOut call.
                if (strLines[i].Length > 0)
                    err = ExecuteFunction(Functions.TextOut, 1 + m_ProjectBarLeftBorder, Line + i, 0, strLines[i]);
            }
            m_ScreenCleared = true;
            return err;
        }

        /// <summary>
        /// Writes section or other two-column data starting at startline, wrapped to the mask width
        /// of at least 15 characters; dispdesc is passed to the splitter. The screen is first
        /// cleared, either alone or together with a redraw of the project bar when showprojectbar
        /// is set.
        /// </summary>
        private ReturnCodes Write2ColumnData(string data, int startline, bool showprojectbar, bool dispdesc)
        {
            ReturnCodes err = ReturnCodes.NoError;

            int lineLen = QueryFeature(Functions.QuerryFeature_LineLength, 0);
            lineLen -= (m_MaskLeftBorder + m_MaskRightBorder);

            if (lineLen < 15)
            {
                lineLen = 15;
            }

            string[] strLines = Utils.Split2ColumnDataToLines(data, lineLen, dispdesc);  // Trennt den String in mehrere Zeilen
            m_ClearScreenTimer = 0;
            if (showprojectbar)
            {
                WriteProjectBar(null);
            }
            else
            {
                ExecuteFunction(Functions.ClearScreen, 0, 0, 1, null);
            }
            for (int i = 0; i < strLines.Length; i++)
            {
                err = ExecuteFunction(Functions.TextOut, 1 + m_MaskLeftBorder, startline + i, 0, strLines[i]);
            }
            m_ScreenCleared = true;
            return err;
        }

        // used for WinCorona
        protected ReturnCodes WriteMask(ValvaRiaCOMM.MaskTypes type, string data, int i2, int i3)
        {
            ReturnCodes ret = ReturnCodes.NoError;

            switch (type)
            {
                case ValvaRiaCOMM.MaskTypes.ProjectBar:
                    ret = WriteProjectBar(data);
                    break;

                case ValvaRiaCOMM.MaskTypes.Observation:
                    // An observation is shown only on explicit request (i2 == 1) or when auto-show
                    // is on; otherwise nothing is drawn and NoError is returned.
                    if (i2 == 1 || m_AutoShowObservation)
                        ret = WriteTextYTime(m_DisplayLineForObs, m_DisplayTimeForObs, data);
                    break;

                case ValvaRiaCOMM.MaskTypes.SectionData:
                    ret = Write2ColumnData(data, m_DisplayLineForSecData, m_DisplayProjectBarWithSecData, m_DisplayDescWithSecData);
                    break;

                case ValvaRiaCOMM.MaskTypes.ProjectManager:
                    ret = Write2ColumnData(data, m_DisplayLineForOtherData, m_DisplayProjectBarWithOtherData, m_DisplayDescWithOtherData);
                    break;

                case ValvaRiaCOMM.MaskTypes.Contractor:
                    ret = Write2ColumnData(data, m_DisplayLineForOtherData, m_DisplayProjectBarWithOtherData, m_DisplayDescWithOtherData);
                    break;

                case ValvaRiaCOMM.MaskTypes.Client:
                    ret = Write2ColumnData(data, m_DisplayLineForOtherData, m_DisplayProjectBarWithOtherData, m_DisplayDescWithOtherData);
                    break;

                default:
                    ret = ReturnCodes.ParameterOutOfRange;
                    break;
            }

            return ret;
        }
        #endregion

        #region charsets

        /// <summary>
        /// Shows the rows starting with 0x20 through 0xF0: start 0 with 16 lines gives stop 15, and
        /// start is raised to 2.
        /// </summary>
        protected void WriteCharset()
        {
            WriteCharset(0, 16);
        }
        /// <summary>
        /// Prints a table of code values in the current encoding, one row of 16 characters per
        /// value of i from start to stop, and logs each row's encoded bytes. stop is computed
        /// before start is raised to 2, so fewer rows than requested are shown when start is below
        /// 2.
        /// </summary>
        protected void WriteCharset(int start, int lines)
        {
            string text;
            int Line = 2;

            int stop = start + lines - 1;
            if (start < 2)
                start = 2;

            m_ClearScreenTimer = 0;
            ExecuteFunction(Functions.ClearScreen, 0, 0, 0, null);

            // header
            text = "0123456789ABCDEF";
            // Header column matches the width of the row label: "0x20 " is 5 characters, so the
            // characters begin in column 6; from row 16 on the label "0x100 " needs column 7, and
            // from row 256 column 8.
            int offset = start < 16 ? 6 : start < 256 ? 7 : 8;
            ExecuteFunction(Functions.TextOut, offset, 1, 0, text);

            // codepage samples
            for (int i = start; i <= stop; i++)
            {
                // Row label is the code of the first character in the row, e.g. i = 2 gives
                // "0x20".
                text = "0x" + (i * 16).ToString("X") + " ";       // hex address of first character in line

                for (int k = 0; k <= 15; k++)
                {   // characters
                    if (m_encoding.IsSingleByte)
                    {
                        // Single-byte encodings decode the code (i * 16 + k) directly as one byte.
                        text += m_encoding.GetString(new byte[] { (byte)((i * 16) + (k)) });
                    }
                    else
                    {
                        switch (m_encoding.CodePage)
                        {
                            case 65000:
                            case 65001:
                                // Code pages 65000 and 65001 are handled by turning the code
                                // straight into a char instead of decoding bytes.
                                text += ((char)((i * 16) + (k))).ToString();
                                break;
                            case 1200:
                                // Two-byte forms split the code into a low byte ((i * 16 + k) &
                                // 0xff) and a high byte (i >> 4). Example: i = 18, k = 3 gives
                                // code 0x123, so low 0x23 and high 0x01; 1200 puts the low byte
                                // first, 1201 the high byte first.
                                text += m_encoding.GetString(new byte[] { (byte)(((i * 16) + (k)) & 0xff), (byte)((i) >> 4) });
                                break;
                            case 1201:
                                text += m_encoding.GetString(new byte[] { (byte)((i) >> 4), (byte)(((i * 16) + (k)) & 0xff) });
                                break;
                            case 12000:
                                // Four-byte forms pad with two zero bytes: 12000 puts the low and
                                // high bytes first, 12001 puts the zeros first and then high and
                                // low.
                                text += m_encoding.GetString(new byte[] { (byte)(((i * 16) + (k)) & 0xff), (byte)((i) >> 4), 0, 0 });
                                break;
                            case 12001:
                                text += m_encoding.GetString(new byte[] { 0, 0, (byte)((i) >> 4), (byte)(((i * 16) + (k)) & 0xff) });
                                break;
                            default:
                                text += m_encoding.GetString(new byte[] { (byte)(((i * 16) + (k)) & 0xff), (byte)((i) >> 4) });
                                break;
                        }
                    }
                }
                ExecuteFunction(Functions.TextOut, 1, Line++, 0, text);

                // Encoding the row back with the same encoding and logging it in hex shows which
                // bytes the encoding produces for the displayed characters.
                var b = m_encoding.GetBytes(text);
                LogHexData(b, 0, "WriteCharset");
            }

            // more information
            text = m_encoding.BodyName + ", " + m_encoding.CodePage;
            ExecuteFunction(Functions.TextOut, 1, Line, 0, text);

            text = m_encoding.EncodingName;
            ExecuteFunction(Functions.TextOut, 1, Line + 1, 0, text);

            // Below the table the encoding's body name, code page and display name are shown, then
            // the device table entry as text.
            ExecuteFunction(Functions.TextOut, 1, Line + 2, 0, m_DeviceInfo.ToString());

            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "WriteCharset", m_encoding.BodyName + ", " + m_encoding.CodePage);
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "WriteCharset", m_encoding.EncodingName);
        }

        protected void WriteCharset1()
        {
            string text;
            m_ClearScreenTimer = 0;
            ExecuteFunction(Functions.ClearScreen, 0, 0, 0, null);

            // header
            text = "0123456789ABCDEF  ";
            ExecuteFunction(Functions.TextOut, 6, 1, 0, text);

            // codepage samples
            for (int i = 2; i <= 9; i++)
            {
                text = "0x" + (i * 16).ToString("X") + " ";       // hex address of first character in line

                for (int k = 0; k <= 15; k++)
                {   // characters
                    if (m_encoding.IsSingleByte)
                    {
                        text += m_encoding.GetString(new byte[] { (byte)((i * 16) + (k)) });
                    }
                    else
                    {
                        text += m_encoding.GetString(new byte[] { (byte)((i * 16) + (k)), 0 });
                    }
                }
                ExecuteFunction(Functions.TextOut, 1, i, 0, text);

                m_encoding.GetBytes(text);
            }
        }

        protected void WriteCharset2()
        {
            string text;
            m_ClearScreenTimer = 0;
            ExecuteFunction(Functions.ClearScreen, 0, 0, 0, null);

            // header
            text = "0123456789ABCDEF  ";
            ExecuteFunction(Functions.TextOut, 6, 1, 0, text);

            // codepage samples
            for (int i = 10; i <= 15; i++)
            {
                text = "0x" + (i * 16).ToString("X") + " ";       // hex address of first character in line

                for (int k = 0; k <= 15; k++)
                {   // characters
                    if (m_encoding.IsSingleByte)
                    {
                        text += m_encoding.GetString(new byte[] { (byte)((i * 16) + (k)) });
                    }
                    else
                    {
                        text += m_encoding.GetString(new byte[] { (byte)((i * 16) + (k)), 0 });
                    }
                }
                ExecuteFunction(Functions.TextOut, 1, i - 8, 0, text);

                m_encoding.GetBytes(text);
            }

            // more information
            text = m_encoding.BodyName + ", " + m_encoding.CodePage;
            ExecuteFunction(Functions.TextOut, 1, 8, 0, text);

            text = m_encoding.EncodingName;
            ExecuteFunction(Functions.TextOut, 1, 9, 0, text);

            ExecuteFunction(Functions.TextOut, 1, 10, 0, m_DeviceInfo.ToString());
        }

        /// <summary>
        /// Writes the row labels for rows 0x20 to 0xF0 and a closing caption, and fills a byte row
        /// per label: one byte per code for single-byte encodings, or the code followed by a zero
        /// byte for others.
        /// </summary>
        protected void WriteCharsetNative()
        {
            string text;
            byte[] singleByteRow = new byte[16];      // for SBCS
            byte[] doubleByteRow = new byte[32];      // for DBCS, one zero byte inserted for each character

            m_ClearScreenTimer = 0;
            ExecuteFunction(Functions.ClearScreen, 0, 0, 0, null);

            // header
            text = "0123456789ABCDEF  ";
            ExecuteFunction(Functions.TextOut, 6, 1, 0, text);

            // codepage samples
            for (int i = 2; i <= 15; i++)
            {
                text = "0x" + (i * 16).ToString("X") + " ";       // hex address of first character in line
                ExecuteFunction(Functions.TextOut, 1, i, 0, text);

                for (int k = 0; k <= 15; k++)
                {   // characters
                    if (m_encoding.IsSingleByte)
                    {
                        singleByteRow[k] = (byte)((i * 16) + (k));
                    }
                    else
                    {
                        doubleByteRow[k * 2] = (byte)((i * 16) + (k));
                        doubleByteRow[k * 2 + 1] = 0;
                    }
                }
            }

            ExecuteFunction(Functions.TextOut, 1, 16, 0, "native character set");
        }


        /// <summary>
        /// Logs a byte array as dash-separated hex followed by its decoded text, with control
        /// characters replaced by '.'. A length of 0 or less means the whole array. Example: bytes
        /// 41 0A 42 log as "41-0A-42 A.B".
        /// </summary>
        private void LogHexData(byte[] ba, int length, string procName)
        {
            // Works on a copy, so the dot substitution and decoding never touch the caller's
            // array.
            var bb = (byte[])ba.Clone();

            if (length <= 0)
                length = bb.Length;

            var hexBytes = BitConverter.ToString(bb, 0, length);
            char[] cc = m_encoding.GetChars(bb);
            for (int i = 0; i < cc.Length; i++)
            {
                if (char.IsControl(cc[i]))
                    cc[i] = '.';
            }

            string str = hexBytes + " " + new string(cc);
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, procName, str);
        }

        #endregion charsets
    }
}
