using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;

using System.Diagnostics;

using System.Threading;


using System.Windows.Forms;

using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

using TORLATIX.Core;

using TORLATIX.PhotoAssistant.Core;


namespace TORLATIX.MiraRio
{
    public partial class ValvaRiaCOMM
    {
        public const double ERR_RETVALUE = -999999d;
        public const int INVALIDATE_VALUE = -999888;
        public const int BackgroundTimerIntervalMin = 10;
        public const int BackgroundTimerIntervalMax = 500;
        public const int BackgroundTimerIntervalMainDistanceReadingDelayDefault = 300;

        #region declatration of message functions

        private const string CLASS_NAME = "ValvaRiaCOMM";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ValvaRiaCOMM;

        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_DINFO = clsLogging.enmMsgTypes.DetailedInfo;
        private const clsLogging.enmMsgTypes MSG_INIT = clsLogging.enmMsgTypes.Init;

        private const clsLogging.enmMsgTypes MSG_FLOW = clsLogging.enmMsgTypes.Flow;
        private const clsLogging.enmMsgTypes MSG_FLOW1 = clsLogging.enmMsgTypes.Flow1;
        private const clsLogging.enmMsgTypes MSG_FLOW2 = clsLogging.enmMsgTypes.Flow2;
        private const clsLogging.enmMsgTypes MSG_EVENT = clsLogging.enmMsgTypes.Event;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;
        private const clsLogging.enmMsgTypes MSG_NOBLOCK = clsLogging.enmMsgTypes.NoBlock;
        private const clsLogging.enmMsgTypes MSG_CODING = clsLogging.enmMsgTypes.Coding;

        private const string FKT_IN = "Function entry";
        #endregion

        #region Logging settings
        private bool m_bLogFunctionExecute = false;
        private bool m_bLogSetValue = false;
        private bool m_bLogGetValue = false;
        private bool m_bLogAliveMessages = false;
        #endregion

        #region Function and value tables

        private FunctionTableEntry[] m_AllFunctionArr = null;
        private ValueTableEntry[] m_AllValueArr = null;
        private Collection<DeviceTableEntry> m_ConfiguredDevices = null;
        #endregion

        #region Instances
        private List<DeviceBase> m_DeviceInstances = new List<DeviceBase>();
        #endregion

        #region OSD
        private Collection<ObjectTableEntry> m_OSDObjects = new Collection<ObjectTableEntry>();
        private Collection<ObjectTableEntry> m_OSDObjectsAlt = new Collection<ObjectTableEntry>();
        private Collection<ManualObjectTableEntry> m_ManualObjects = new Collection<ManualObjectTableEntry>();
        private Collection<FreeTextObject> m_FreeTextObjects = new Collection<FreeTextObject>();
        int[,] m_FreeTextGroupPositions = new int[0,0];
        private bool m_keystrokeFromAppActivated = false;
        private string m_ActiveConfigSetName;
        private string m_ActiveConfigSubSet;
        private readonly string CONFIG_BASE_NAME = "ConfigSet_";
        private bool m_UseSoftwareOSD = false;
        #endregion

        #region instance


        private const int cTimerTestOffset = Int32.MaxValue - 10000;

        private int _m_instance;
        private static int _m_instances = 0;

        #endregion __InstanceID

        #region Private and public consts

        private string ms_IbakMeasurementPic;

        #endregion

        #region private  members

        private List<DeviceTableEntry> m_AllDeviceArr = new List<DeviceTableEntry>
        {
            new DeviceTableEntry(Devices.NoDevice, "NoDevice", "---", "---", Interfaces.none, true, true),
            new DeviceTableEntry(Devices.AriesMegavog, "AriesMegavog", "Megavog / VL2001", "Aries", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.AriesVL5000, "AriesVL5000", "VL5000", "Aries", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.AriesVL5000W, "AriesVL5000W", "VL5000-W", "Aries", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.AriesVoyager, "AriesVoyager", "Voyager", "Aries", Interfaces.SerialFixedParam, true, false, 1512),
            new DeviceTableEntry(Devices.CISCREARobot, "CISCREARobot", "Robot", "CISCREA", Interfaces.TcpIp, true),
            new DeviceTableEntry(Devices.CuesPDR2k, "CuesPDR2k", "PDR2k", "Cues", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.CuesProdata2000, "CuesProdata2000", "ProData 2000", "Cues", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.CuesSummitK2, "CuesSummitK2", "Summit K2", "Cues", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.DecadeXBOB4, "DecadeXBOB4", "XBOB-4", "Decade", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.DecadeXBOB4_lat, "DecadeXBOB4lat", "XBOB-4 lat", "Decade", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PipeTrekkerDT340v2, "PipeTrekkerDT340v2", "DT340_v2", "Pipe Trekker", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PipeTrekkerDT340v3, "PipeTrekkerDT340v3", "DT340/DT320_v3", "Pipe Trekker", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PipeTrekkerV4, "PipeTrekkerv4", "A150/A200", "Pipe Trekker", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.Easysight_robot, "EasysightX5H", "X5H", "Easysight", Interfaces.TcpIp, false),
            new DeviceTableEntry(Devices.Gejos, "Gejos", "Gejos", "Gejos", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.Gullyver, "Gullyver", "Gullyver", "Gullyver", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.HydroHV100, "HydroHV100", "HV100", "Hydro", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.HytecVSR55, "HytecVSR55", "VSR 55", "Hytec", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.HytecVSR65, "HytecVSR65", "VSR 65", "Hytec", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IbakControlPanel, "IbakControlPanel", "ControlPanel", "Ibak", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IbakEDE42, "IbakEDE42", "EDE 42", "Ibak", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IbakEDE69, "IbakEDE69", "EDE 69", "Ibak", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IbakEDE7, "IbakEDE7", "EDE 7", "Ibak", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.MiveZa, "MiveZa", "SoftControl", "Ibak", Interfaces.other, true),
            new DeviceTableEntry(Devices.IbosR550, "IbosR550", "R550", "Ibos", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IbosUNDIP_V1, "IbosUNDIP_V1", "UNDIP V1/CamBoss", "Ibos", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IbosUNDIP_Dll, "IbosUNDIP_DLL", "UNDIP CamBoss Dll", "Ibos", Interfaces.SerialFixedParam, false, false, 1514),
            new DeviceTableEntry(Devices.ID_tec, "ID-tec", "ID-tec", "ID-tec", Interfaces.none, true),
            new DeviceTableEntry(Devices.IJX_reel, "IJX_reel", "IJX reel", "IJ robotics", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IJX_robot, "IJX_robot", "IJX robot", "IJ robotics", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.InuktunVT150, "InuktunVT150", "VT150", "Inuktun", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IpekDE03, "IpekDE03", "DE03SW", "iPEK", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IpekDE08, "IpekDE08", "DE08CO/CVO", "iPEK", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IpekVC, "IpekVC", "DCX/VisionControl", "iPEK", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.IpekVC_TCP, "IpekVC_TCP", "DCX/VC TCP", "iPEK", Interfaces.TcpIp, true),
            new DeviceTableEntry(Devices.IST_Robot, "ISTRobot", "Robot", "I.S.T", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.ITDV_robot, "ITDV_robot", "Robot", "ITDV", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.itv_HD_DE, "itv_HD_DE", "HD-DE", "itv", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.JTKanda, "JtKanda", "Kanda", "JT", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.JtSGKST, "JtSGKST", "SGKST", "JT", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.Kanro, "KANRO", "KANRO", "KANRO", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.RenvenoOSD, "RenvenoOSD", "OSD", "Renveno", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.RenvenoP3Local, "RenvenoP3Loc", "Profi3 Local", "Renveno", Interfaces.other, true),
            new DeviceTableEntry(Devices.RenvenoP3Remote, "RenvenoP3Rem", "Profi3 Remote", "Renveno", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.KWHDC_01, "KWHDC01", "HDC-01", "kw", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.KWPT90, "KWPT90", "PT90", "kw", Interfaces.TcpIp, true),
            new DeviceTableEntry(Devices.KWWCU100, "KWWCU100", "WCU100", "kw", Interfaces.TcpIp, false),
            new DeviceTableEntry(Devices.MiniCamCCU, "MiniCamCCU", "CCU", "Mini-Cam", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.GPSReceiver, "GPSReceiver", "GPS", "n.a.", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.NED_TNN500, "NED_TNN500", "TNN500", "NED", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.Optimess, "Optimess", "Optimess", "Optimess", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.OptronicJetCam, "OptronicJetCam", "JetCam", "Optronic", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PhidgetEnc, "PhidgetEnc", "Encoder", "Phidget", Interfaces.USB, true),
            new DeviceTableEntry(Devices.PhidgetEnc_lat, "PhidgetEncLat", "Encoder lat.", "Phidget", Interfaces.USB, true),
            new DeviceTableEntry(Devices.PearpointP320, "PP320", "P320/P377", "Pearpoint", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PearpointP350, "PP350", "P350", "Pearpoint", Interfaces.TcpIp, true),
            new DeviceTableEntry(Devices.PearpointP550, "PP550", "P550", "Pearpoint", Interfaces.TcpIp, true),
            new DeviceTableEntry(Devices.PipetronicsRobot, "PipetronicsRobot", "Robot", "Pipetronics", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PipetronicsRobot2, "PipetronicsRobot2", "Robot 2 TCP", "Pipetronics", Interfaces.TcpIp, true),
            new DeviceTableEntry(Devices.PSSCEC, "PSSCEC", "SCEC", "PS", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PSSCV1, "PSSVC1", "SVC1", "PS", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PSSCV2, "PSSVC2", "SVC2", "PS", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.PSVTG2, "PSVTG2", "VTG2", "PS", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.QI_TKC, "QI_TKC", "QI TKC", "Q.I.", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.RauschVTG2, "RauschMobilePRO", "Mobile PRO", "Rausch", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.RauschRCA4, "RauschRCA4", "RCA4", "Rausch", Interfaces.other, true),
            new DeviceTableEntry(Devices.RicoTinyPC, "RicoTinyPC", "Tiny PC Control", "Rico", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.RiezlerRiVision, "RiezlerRiVision", "RiVision", "Riezler", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.RobocanaOSD, "RobocanaOSD", "OSD", "Robocana", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.RobocanaRobot, "RobocanaRobot", "Robot", "Robocana", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.Sensoray2253, "Sensoray2253", "2253", "Sensoray", Interfaces.other, true),
            new DeviceTableEntry(Devices.ShenzhenSinga, "ShenzhenSinga", "Singa", "Shenzhen", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.ShenzhenSingaV2, "ShenzhenSingaV2", "SingaV2", "Shenzhen", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.Sibort_RemierePro3, "Sibort_RemierePro3", "REMIERE PRO 3", "Sibort", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.SperingCCK, "SperingCCK", "cck", "Spering", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.SperingITV300, "SperingITV300", "ITV300", "Spering", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.SperingUCDE, "SperingUCDE", "µCDE / DEPC1", "Spering", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.TrioVisionTVS2000, "TrioVisionTVS2000", "TVS2000", "TrioVision", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.TroglotechT804, "TroT804", "T804", "Troglotech", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.VisatecWKI, "VisatecWKI", "WKI", "Visatec", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.VivaxVCam_5, "VivaxVCam_5", "vCam-5", "Vivax", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.ONetPushspider, "VrmPushspider", "Pushspider", "Vretmaskin", Interfaces.USB, true),
            new DeviceTableEntry(Devices.WCEIP08, "WCEIP08", "IP08", "WCE", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.QIRemote, "QIRemote", "QI remote", "ValvaRia", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.QSB4, "QSB4", "QSB4", "ValvaRia", Interfaces.USB, true),
            new DeviceTableEntry(Devices.QSB_S, "QSB_S", "QSB-S cnt.", "ValvaRia", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.QSB_S_lat, "QSB_Slat", "QSB-S cnt. lat", "ValvaRia", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.OSDSoftware, "SoftwareOSD", "Software OSD", "ValvaRia", Interfaces.none, true),
            new DeviceTableEntry(Devices.TG09, "TG09", "TG09", "ValvaRia", Interfaces.SerialFixedParam, true),
            new DeviceTableEntry(Devices.DummyDevice, "DummyDevice", "Dummy", "ValvaRia", Interfaces.none, true, true),
            new DeviceTableEntry(Devices.OSDVirtual, "VirtualOSD", "Virtual OSD", "ValvaRia", Interfaces.Mailslot, true, true),
            new DeviceTableEntry(Devices.OSDVirtualI2, "VirtualOSDI2", "Virtual OSD I2", "ValvaRia", Interfaces.Mailslot, false, true),
            new DeviceTableEntry(Devices.WPVidisys, "Vidisys", "Vidisys", "WP", Interfaces.SerialFixedParam, true)

        };

        // background timer
        private System.Timers.Timer m_BackgroundTimer = new System.Timers.Timer(100);
        private System.Windows.Forms.Timer m_FormsAliveTimer = new System.Windows.Forms.Timer();
        private int m_BackgroundTimerIntervalMainDistanceReadingDelay = BackgroundTimerIntervalMainDistanceReadingDelayDefault;
        private readonly object m_BackgroundLocker = new object();
        private int m_SystemTimerAliveLastLog;
        private int m_SystemTimerAliveCnt;
        private int m_FormsTimerAliveLastLog;
        private int m_FormsTimerAliveCnt;

        // dist + speed
        private int m_ManualObjectForeColor = (int)Colors.White;
        private double m_LastDistMain = ERR_RETVALUE;
        private double m_LastDistSat = ERR_RETVALUE;
        private int m_LastDeviceCheckTime = (int)ERR_RETVALUE;
        private int m_LastSpeedCalculateTime = (int)ERR_RETVALUE;
        private Values m_CurrentDistance = Values.DistMain;
        private OSDObjects m_CurrentDistanceObject = OSDObjects.DistMain;
        private InspectionObjects m_InspectionObject = InspectionObjects.Section;
        private double[] m_DistMainSpeedA = new double[4];
        internal Values CurrentDistance { get { return m_CurrentDistance; } }
        private DistanceUnits m_AppDistanceUnit = TORLATIX.MiraRio.ValvaRiaCOMM.DistanceUnits.meters;
        internal ValvaRiaCOMM.DistanceUnits AppDistanceUnit { get { return m_AppDistanceUnit; } }

        private double m_InclinationLOffset;

        private double m_ValVCRCounter = 0;
        private double m_ValPhotoCounter = 0;

        private double m_valJointCounter = 0;
        private int m_ManualObjectBackColor = (int)Colors.Blue;
        private int m_ManualObjectBackTransparency = (int)TransparencyImpact.off;

        private DeviceBase m_DeviceOfDistMain;
        private DeviceBase m_DeviceOfDistSat;
        private DeviceBase m_DeviceOfObjects;
        private DeviceBase m_DeviceOfOSDText;
        private int m_LastDistanceToVCRTime;
        private bool m_XchgMainLatDistance;
        private bool m_AutoSwitchOSDDistanceObject;
        private bool m_DontChangeDistCounterForLaterals;
        internal bool DontChangeDistCounterForLaterals
        {
            get => m_DontChangeDistCounterForLaterals;
            set
            {
                m_DontChangeDistCounterForLaterals = value;
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals, m_DontChangeDistCounterForLaterals);
                SetInspectionObject();
            }
        }
        private bool m_AutoShowObservation;
        internal bool AutoShowObservation
        {
            get => m_AutoShowObservation;
            set
            {
                m_AutoShowObservation = value;
                foreach (DeviceBase d in m_DeviceInstances)
                {
                    d.m_AutoShowObservation =  m_AutoShowObservation;
                }
            }
        }

        private double m_DistMainStart;
        private double m_DistMainSpeedCurr;
        private double m_DistMainSpeedLast;
        private int m_DistMainSpeedAIndex;
        private double m_DistMainSpeedASum;
        private double m_DistSatStart;
        private double m_DistSatSpeedCurr;
        private double m_DistSatSpeedLast;
        private static bool m_InfoLogged = false;
        private bool? spiralloLicensed = null;

        #endregion

        #region public and internal variables

        public IclsVCR vcr;
        public bool IsInitialized = false;

        public bool UseAlternateFunctions = false;
        public bool UseAlternateValues = false;
        public bool UseOtherDeviceForManualObjects = false;

        public bool UseSoftwareOSD
        {
            get { return m_UseSoftwareOSD; }
            set { m_UseSoftwareOSD = value; }
        }

        private int m_AlreadyInBackgroundTimer = 0;
        private bool m_bFTManualObjects = false;

        internal static bool IsJalbelor = false;
        internal static bool IsPhotoMode = false;
        internal static int JalbelorPictureDelay = 0;
        #endregion Private and public consts

        #region declaration of internal events (their delegates stand in ValvaRiaCOMM.EnumsAndEvents.cs)

        public event SomethingHappenedEvent SomethingHappened;

        internal event FreeTextVisibilityChangedEvent FreeTextVisibilityChanged;

        public event MeasurementResultEvent MeasurementResult;

        public event DisplayMessageEvent DisplayMessage;

        public event SubscriptionCheckEvent SubscriptionCheck;

        public static void RegisterExternalDevice(string deviceName, Func<IDevice> factory)
        {
            s_externalDeviceFactories[deviceName] = factory;
        }

        public static void UnregisterExternalDevice(string deviceName)
        {
            s_externalDeviceFactories.Remove(deviceName);
        }

        private void SyncExternalDevicesToAllDeviceArr()
        {
            m_AllDeviceArr.RemoveAll(d => d.DeviceID == Devices.none);

            foreach (var kvp in s_externalDeviceFactories)
            {
                m_AllDeviceArr.Add(new DeviceTableEntry(
                    Devices.none, kvp.Key, kvp.Key, "External",
                    Interfaces.other, true, true, 0));
            }
        }

        private bool SpiralloLicensed
        {
            get
            {
                if (!spiralloLicensed.HasValue)
                {
                    spiralloLicensed = SubscriptionCheck?.Invoke((int)ValvaRiaFeatures.Spiralloc) == true;
                }

                return spiralloLicensed.Value;
            }
        }

        #endregion

        #region static functions and properties

        internal bool XchgMainLatDistance
        {
            get => m_XchgMainLatDistance;
            set => m_XchgMainLatDistance = value;
        }

        internal static int msTimer => Environment.TickCount - m_StartTicks;
        #endregion

        #region interface properties and methods

        // access to BackgroundTimer
        public int BackgroundTimerInterval
        {
            get { return (int)m_BackgroundTimer.Interval; }
            set
            {
                double newIntervall = (double)value;
                if (value < BackgroundTimerIntervalMin)
                {
                    newIntervall = BackgroundTimerIntervalMin;
                }
                else if (value > BackgroundTimerIntervalMax)
                {
                    newIntervall = BackgroundTimerIntervalMax;
                }
                m_BackgroundTimer.Interval = newIntervall;
            }
        }

        public int BackgroundTimerIntervalMainDistanceReadingDelay
        {
            get { return m_BackgroundTimerIntervalMainDistanceReadingDelay; }
            set { m_BackgroundTimerIntervalMainDistanceReadingDelay = (int)value; }
        }

        // instance functions
        public int __InstanceID
        {
            get { return this._m_instance; }
        }

        ~ValvaRiaCOMM()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Flow, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "~ValvaRiaCOMM",
                                             "instance: " + this._m_instance.ToString());
            if (object.ReferenceEquals(LastInstance, this)) LastInstance = null;
        }

        #endregion instance functions

        #region private members

        #endregion private members

        #region private or internal members

        #endregion private members

        #region public and internal members


        Dictionary<int, PTFreeTextObject> m_ptFreetextObjects = new Dictionary<int, PTFreeTextObject>();

        #endregion

        #region public functions

        public ValvaRiaCOMM()
        {
            _m_instances++;
            _m_instance = _m_instances;

            LastInstance = this;

            MakeTables();
            FreeTextObjects.Load();
            m_FreeTextGroupPositions = FreeTextObjects.GetGroupPositions();
            TORLATIX.Core.clsCore_Win.LogInfoOnce();
        }

        public static System.Version GetAssFileVersion()
        {
            System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo
                             .GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

            return new System.Version(fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart);
        }

        public static string GetAssLocation()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().Location;
        }

        static void LogInfo()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DetailedInfo, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "LogInfo",
                "Location: " + GetAssLocation());
            System.Version v = GetAssFileVersion();
#if DEBUG
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DetailedInfo, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "LogInfo",
                "DEBUG version: " + v.ToString());
#else
            clsLogging.WriteForcedMsg ( clsLogging.enmMsgTypes.DetailedInfo, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "LogInfo",
                "RELEASE version: " + v.ToString());
#endif
            ValvaRiaCOMM.m_InfoLogged = true;
        }

        static void LogInfoOnce()
        {
            if (!ValvaRiaCOMM.m_InfoLogged)
                LogInfo();
        }


        internal void test1()
        {
        }

        internal void test2()
        {
        }


        #endregion public functions

    }
}
