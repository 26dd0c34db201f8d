using System;
using System.Collections.Generic;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
	public partial class ValvaRiaCOMM
	{
		#region Enums and Events
		public enum DistanceUnits
		{
			unknown,
			meter,
			feet,
			None = unknown, // the name DeviceBase reads for a setting that chooses no unit
			meters = meter,
			metric = meter,
			imperial = feet,
			undefined = unknown,
			none = unknown,
			na = unknown,
		};
		public enum InspectionObjects
		{
			none,
			Section,
			Lateral,
			Manhole
		};
		public enum Interfaces
		{
			none = 0,       // not yet defined or not accessible
			other,          // anything not specified (like interface to camera)
			SerialFixedParam, // COM port with fixed parameters
			SerialVarParam, // COM port with adjustable parameters
			SerialVarBaud,  // COM port with adjustable BAUD rate, but fixed other parameters
			USB,            // USB port
			Mailslot,       // Win32 mailslot
			TcpIp
		};
		/// <summary>
		/// Members after none have no explicit values, so each device's number is its position in
		/// the list; adding a device anywhere but at the end renumbers all later devices for any
		/// code that stores or exchanges the number.
		/// </summary>
		public enum Devices
		{
			none = 0,
			NoDevice,
			DummyDevice,
			OSDVirtual,
			GPSReceiver,
			MultiUSB,
			IpekDE08,
			OSDSoftware,
			GlassScreen,
			IbakEDE7,
			ValvaRiaOCR,
			AriesMegavog,
			PSVTG2,
			IpekDE03,
			IpekVC,
			Gejos,
			GDI_Overlay,
			OSDVirtualI2,
			TG09,
			VisatecWKI,
			Gullyver,
			PSSCV2,
			PSSCV1,
			RicoTinyPC,
			MiniCamCCU,
			KWHDC_01,
			CuesSummitK2,
			VivaxVCam_5,
			ONetPushspider,
			SperingUCDE,
			CuesProdata2000,
			CuesPDR2k,
			QIRemote,
			SperingCCK,
			DecadeXBOB4,
			AriesVL5000,
			PearpointP350,
			NED_TNN500,
			IST_Robot,
			RenvenoP3Remote,
			RenvenoP3Local,
			IbakEDE69,
			PearpointP320,
			RenvenoOSD,
			JtSGKST,
			WPVidisys,
			HytecVSR55,
			HytecVSR65,
			UniversalXBOB,
			HydroHV100,
			PSSCEC,
			WCEIP08,
			SperingITV300,
			TroglotechT804,
			InuktunVT150,
			Optimess,
			Ibak3DGS,
			QI_TKC,
			IbosR550,
			ID_tec,
			Kanro,
			TrioVisionTVS2000,
			KWPT90,
			QSB_S,
			DecadeXBOB4_lat,
			QSB_S_lat,
			RauschLatras,
			OptronicJetCam,
			Sensoray2253,
			iPEK3D,
            ShenzhenSinga,
			RobocanaOSD,
			RobocanaRobot,
			PhidgetEnc,
			PhidgetEnc_lat,
            IbakControlPanel,
            IbosUNDIP_V1,
            CISCREARobot,
            RauschVTG2,
            RiezlerRiVision,
            PipeTrekkerDT340v2,
            PipetronicsRobot,
            RauschRCA4,
            MiveZa,
            IpekVC_TCP,
            Easysight_robot,
            ITDV_robot,
			AlnoLorSim,
			PearpointP550,
			IJX_robot,
			IJX_reel,
			Sibort_RemierePro3,
			MiveZa3D,
			Saphi_LRCCTV,
			ValvaRiaSimple3D,
            PipetronicsRobot2,
			itv_HD_DE,
			IbakEDE42,
			AriesVL5000W,
			KWWCU100,
			JTKanda,
			QSB4,
			AriesVoyager,
            ShenzhenSingaV2,
			IbosUNDIP_Dll,
			PipeTrekkerDT340v3,
			PipeTrekkerV4,
			// devices TelleLin's test client SolbeRex (097) names; no driver here
			Inclination_Gefell, DMC_Sinistra, Virtual_external, Virtual_internal
		};

		public class XchgInitialisedDeviceStatus
		{
			public string DeviceID;
			public Devices DeviceIDint;
			public Boolean ConnectionFlag;
			public int Timeouts;
			public string InitResult;
			public ReturnCodes InitResultInt;

			/// <summary>
			/// Stores each id and result twice, as the enum value and as its ToString() name, so
			/// receivers can read either without the enum; the two always match only while the
			/// fields are not changed after construction.
			/// </summary>
			public XchgInitialisedDeviceStatus(Devices DeviceID, Boolean ConnectionFlag, int Timeouts, ReturnCodes InitResult)
			{
				this.DeviceID = DeviceID.ToString();
				this.DeviceIDint = DeviceID;
				this.ConnectionFlag = ConnectionFlag;
				this.Timeouts = Timeouts;
				this.InitResult = InitResult.ToString();
				this.InitResultInt = InitResult;
			}
		}

		/// <summary>
		/// Page decides which tab shows the item; unknown is the default value of the enum.
		/// </summary>
		public enum CfgDataPages //used in XchgDeviceConfiguration to indicate in which tab the config item is displayed
		{
			unknown,
			Offline,
			Other,
			Internal
		};

		public enum CfgDataTypes // used to determine wich data type an device config item consist of
		{
			unknown,
			tBool,
			tInt,
			tDouble,
			tString,
			tIPAddress,
			tList, // eg a string out of a list of available strings
			tLabel, // no selectable item, eg titles like "Lighting"
			tUnknown = unknown,
		};
		public class XchgDeviceConfiguration // used to exchange single items of a device configuration
		{
			public CfgDataPages Page;
			public string DataType;
			public CfgDataTypes DataTypeInt;
			public int CfgId;
			/// <summary>
			/// ParentCfgId refers to the CfgId of another item, which lets items such as a tLabel
			/// title group the items below it.
			/// </summary>
			public int ParentCfgId;
			/// <summary>
			/// CurrentValue and DefaultValue are untyped; nothing here checks that they match
			/// DataType, so the sender must pass the object that fits it, such as an
			/// XchgDataTypeInt for tInt.
			/// </summary>
			public object CurrentValue;
			public object DefaultValue;
			public string DisplayText;
			public int Index;
			public int GroupNo;

			/// <summary>
			/// DataType is filled from the same enum as DataTypeInt, so the string form is the enum
			/// identifier, e.g. tInt gives "tInt"; renaming an enum member changes what receivers
			/// see.
			/// </summary>
			public XchgDeviceConfiguration(CfgDataPages Page, CfgDataTypes DataType, int CfgId, int ParentCfgId, object CurrentValue, object DefaultValue, string DisplayText, int Index = 0, int GroupNo = 0)
			{
				this.Page = Page;
				this.DataTypeInt = DataType;
				this.DataType = DataType.ToString();
				this.CfgId = CfgId;
				this.ParentCfgId = ParentCfgId;
				this.CurrentValue = CurrentValue;
				this.DefaultValue = DefaultValue;
				this.DisplayText = DisplayText;
				this.Index = Index;
				this.GroupNo = GroupNo;
			}
			/// <summary>
			/// Writes a forced log entry when the type of a value does not match DataType; it only
			/// logs and neither changes nor rejects the item.
			/// </summary>
			private void LogInvalidDataType(string expectedDataType, string foundDataType)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Unknown, clsCore.enmClassTypes.ValvaRiaCOMM, "XchgDeviceConfiguration", "XchgDeviceConfiguration", "DataType does not match Defaultvalue. Expected: " + expectedDataType + ", found: " + foundDataType);
			}
		}
		public class XchgDataTypeBool
		{
			public bool CurrentValue;
			public XchgDataTypeBool(bool val)
			{
				this.CurrentValue = val;
			}
		}
		public class XchgDataTypeInt
		{
			public int CurrentValue;
			public int MinValue;
			public int MaxValue;
			/// <summary>
			/// The min and max are only stored; the constructor does not check that CurrentValue
			/// lies between them or that MinValue is not above MaxValue.
			/// </summary>
			public XchgDataTypeInt(int CurrentValue, int MinValue, int MaxValue)
			{
				this.CurrentValue = CurrentValue;
				this.MinValue = MinValue;
				this.MaxValue = MaxValue;
			}
		}
		public class XchgDataTypeDouble
		{
			public double CurrentValue;
			public double MinValue;
			public double MaxValue;
			public XchgDataTypeDouble(double CurrentValue, double MinValue, double MaxValue)
			{
				this.CurrentValue = CurrentValue;
				this.MinValue = MinValue;
				this.MaxValue = MaxValue;
			}
		}
		public class XchgDataTypeString
		{
			public string CurrentValue;
			/// <summary>
			/// MaxLength is carried for the receiver only; the constructor does not check
			/// CurrentValue against it.
			/// </summary>
			public int MaxLength;
			public XchgDataTypeString(string CurrentValue, int MaxLength = 0)
			{
				this.CurrentValue = CurrentValue;
				this.MaxLength = MaxLength;
			}
		}
		public class XchgDataTypeIPAddress
		{
			public string CurrentValue;
			public XchgDataTypeIPAddress(string CurrentValue)
			{
				this.CurrentValue = CurrentValue;
			}
		}
		public class XchgDataTypeList
		{
			public List<string> ListElements;
			/// <summary>
			/// CurrentValue is an index into ListElements, not the selected string.
			/// </summary>
			public int CurrentValue;
			public XchgDataTypeList(List<string> ListElements, int CurrentValue)
			{
				this.ListElements = ListElements;
				this.CurrentValue = CurrentValue;
			}
		}
		public class XchgFunctionAssignment
		{
			public Functions FunctionId;
			public string FunctionName;
			public Devices AttachedDevice;
			/// <summary>
			/// The index tells apart several attached devices of the same Devices type.
			/// </summary>
			public int AttachedDeviceIndex;
			/// <summary>
			/// The Alternate fields describe a second device and index for the same function; the
			/// field name is spelled AltenateDevice and must be used as it stands.
			/// </summary>
			public Devices AltenateDevice;
			public int AlternateDeviceIndex;
			public XchgFunctionAssignment(Functions FunctionId, string FunctionName, Devices AttachedDevice, int AttachedDeviceIndex, Devices AltenateDevice, int AlternateDeviceIndex)
			{
				this.FunctionId = FunctionId;
				this.FunctionName = FunctionName;
				this.AttachedDevice = AttachedDevice;
				this.AttachedDeviceIndex = AttachedDeviceIndex;
				this.AltenateDevice = AltenateDevice;
				this.AlternateDeviceIndex = AlternateDeviceIndex;
			}
		}

		public class XchgValueAssignment
		{
			public Values ValueId;
			public string ValueName;
			public Devices AttachedDevice;
			public int AttachedDeviceIndex;
			public Devices AltenateDevice;
			public int AlternateDeviceIndex;
			/// <summary>
			/// The name passed as FunctionName is stored in ValueName.
			/// </summary>
			public XchgValueAssignment(Values ValueId, string FunctionName, Devices AttachedDevice, int AttachedDeviceIndex, Devices AltenateDevice, int AlternateDeviceIndex)
			{
				this.ValueId = ValueId;
				this.ValueName = FunctionName;
				this.AttachedDevice = AttachedDevice;
				this.AttachedDeviceIndex = AttachedDeviceIndex;
				this.AltenateDevice = AltenateDevice;
				this.AlternateDeviceIndex = AlternateDeviceIndex;
			}
		}
		/// <summary>
		/// The meaning of value depends on evt.
		/// </summary>
		public delegate void SomethingHappenedEvent(EventTypes evt, int value);
		public delegate bool SubscriptionCheckEvent(int subscriptionNeeded);
		public delegate void DisplayMessageEvent(object sender, clsLogging.enmMsgTypes msgType, string text, bool VXDisplay);

		public enum MeasurementCompleted { none, Picture, Diameter, DefectSurface, DefectProjecting, Deformation };
		/// <summary>
		/// value1 to value4 are interpreted according to type, and unused ones are passed anyway.
		/// </summary>
		public delegate void MeasurementResultEvent(MeasurementCompleted type,
			double value1, double value2, double value3, double value4,
			string picName, object reserved);

		/// <summary>
		/// The numeric values come from declaration order starting at none = 0, so inserting or
		/// reordering members shifts every later number and breaks the match with the Crawler UI
		/// DLL.
		/// </summary>
		internal enum CrawlerUICommands //enum identifiers and numbers must match the ones in Crawler UI DLL
		{
			none,
			CamRotateCW,
			CamRotateACW,
			CamRotateStop,
			CamRotateHome,
			CamTiltUp,
			CamTiltDown,
			CamTiltStop,
			CamTiltHome,
			CamMoveHome,
			CamMoveRectangularClock,
			ZoomIn,
			ZoomOut,
			ZoomStop,
			Shutter,
			Iris,
			Focus,
			FocusAutoOneShot
		};

		/// <summary>
		/// No explicit numbers are given, so PanTiltSpeed is 0 and each later member is one higher;
		/// new members must be appended at the end to keep the numbers in step with the Crawler UI
		/// DLL.
		/// </summary>
		internal enum CrawlerUIValues //enum identifiers and numbers must match the ones in Crawler UI DLL
		{
			PanTiltSpeed,
			MainLight,
			ExposureMode,
			DigitalZoom,
			PictureEnhancement,
			PictureFlip,
			LaserPower
		};
		#endregion


		// ---------------------------------------------------
		public enum OSDCommands
		{
			/// <summary>
			/// The numbered blocks keep command groups apart: general commands below 1000,
			/// configuration from 1000, PipeLines from 2000, status replies from 5000, dialogs from
			/// 10000 and tests from 20000.
			/// </summary>
			none = 0,
			/// <summary>
			/// Members up to GetDeviceStatus take implicit numbers from 1 on, so new general
			/// commands belong after GetDeviceStatus and must stay below 1000.
			/// </summary>
			Init,						// just return if everything is OK (the correct OSD has been selected)
			Shutdown,					// no function, no return
			GetValue,					// see GetValue section
			SetValue,					// see SetValue section
			CheckValue,					// see CheckValue section
			GetValueUnit,				// Get the value and measurement units of disting values (e.g. MeasureCurrentDistance)
			ExecuteFunction,			// see ExecuteFunctions section
			ExecuteFunctionWOString,	// just functions without a return string. 
			CheckFunction,				// see CheckFunction section
			QueryFeature,				// see QueryFeature section
			CheckObject,				// see CheckObject section
			GetDeviceConnectionStatusCombined,  // returns the connection status of devices in an XchgDevieStatus-List
			GetDeviceStatus,							// returns a specific device's combined OCU and connection
			// all codes < 1000 have to be handled by every OCX device, all >= 1000 can be device specific

			// configuration channel commands (only relevant to ValvaRiaCOMM)
			CfgGetDeviceList = 1000,				// return a list of XchgDeviceConfiguration
			CfgGetConfiguredDevices = 1001,			// returns the contents of DeviceConfiguration
			CfgSetConfiguredDevices = 1002,			// sets the contents of DeviceConfiguration and returns the new set
			CfgGetDeviceConfiguration = 1003,		// returns the device specific configuration settings of a device (see CfgDeviceConfiguration)
			CfgSetDeviceConfiguration = 1004,		// stores new device specific configuration settings and returns the new set
			CfgGetCommonConfiguration = 1005,		// returns the ValvaRia common configuration settings
			CfgSetCommonConfiguration = 1006,		// stores ValvaRia common configuratio noand returns the new set
			CfgGetDeviceObjectConfiguration = 1007,	// returns the currently selected ValvaRia_TORLATIX device options
			CfgSetDeviceObjectConfiguration = 1008,	// stores the options in ValvaRia_TORLATIX and returns the new set
			CfgGetFunctionAssignments = 1009,		// returns a List of XchgFunctionAssignment
			CfgSetFunctionAssignments = 1010,		// sets a List of Function Assignments
			CfgGetValueAssignments = 1011,			// returns a List of XchgValueAssignments
			CfgSetValueAssignments = 1012,			// sets a List of Value Assignments

			PLInit = 2000,   //PipeLines subcommands, see also PLError
			PLClose = 2001,
			PLSetCamera = 2002,
			PLSetConfiguration = 2003,
			PLSetContrast = 2004,
			PLSetThreshold = 2005,
			PLSetFilter = 2006,
			PLSetMinSpotSize = 2007,
			PLStartScan = 2008,
			PLAbortScan = 2009,
			PLSaveConfiguration = 2010,
			PLDeleteConfiguration = 2011,
			PLEvtCameraList = 2012,	//returns list of available camera objects
			PLEvtConfigurationList = 2013,//returns list of configurations
			PLEvtCameraSelected = 2014,//returns model and serial nr
			PLEvtConfigurationSelected = 2015,//returns all config parameters
			PLEvtConfigurationValues = 2016,
			PLEvtImage = 2017,		//returns image file path
			PLEvtSingleMeasurement = 2018,//= single scan data
			PLEvtScanCompleted = 2019,
			PLEvtScanAborted = 2020,
			PLEvtError = 2021,
			/// <summary>
			/// Returned in place of a result when a command is not implemented, so callers should
			/// test for it before using the returned data.
			/// </summary>
			CommandNotSupported = 5000, // generic return status for not implemented commands
			/// <summary>
			/// Returned on Init together with the port number of the server as an int.
			/// </summary>
			ServerEstablishedOnPort = 5001,	// PortNr (int) returned on the Init call
			CloseServer = 5002,				// can be send to the OSD server to force it to shut down (no return)
			ServerAlive = 5003,				// used to determine, if the communication channnel is open
			// since the OSD might be reused by other/later task than the one establishing it
			DlgSelectDevices = 10000,
			DlgSettings = 10001,
			DlgSwitchObjects = 10002,
			DlgSetDistance = 10003,
			DlgOSDPanel = 10004,

			Test1 = 20000,
			Test2 = 20001,
			Test3 = 20002,
			Test4 = 20003,
			NotSupportedCommandTest = 20004,

			// the names TelleLin (010) and its test client SolbeRex (097) use for the same commands, then their own commands
			osdStart = ServerEstablishedOnPort, CloseApp = CloseServer, ExecuteFunctionNoString = ExecuteFunctionWOString,
			GetDeviceConnectionStatus = GetDeviceConnectionStatusCombined, GetDeviceInitialisedStatus = GetDeviceStatus,
			GetDeviceList = CfgGetDeviceList, GetConfiguredDevices = CfgGetConfiguredDevices, SetConfiguredDevices = CfgSetConfiguredDevices,
			GetDeviceConfiguration = CfgGetDeviceConfiguration, SetDeviceConfiguration = CfgSetDeviceConfiguration,
			GetCommonConfiguration = CfgGetCommonConfiguration, SetCommonConfiguration = CfgSetCommonConfiguration,
			GetConfiguredObjects = CfgGetDeviceObjectConfiguration, SetConfiguredObjects = CfgSetDeviceObjectConfiguration,
			GetFunctionAssignments = CfgGetFunctionAssignments, SetFunctionAssignments = CfgSetFunctionAssignments, GetValueAssignments = CfgGetValueAssignments, SetValueAssignments = CfgSetValueAssignments,
			ShowDeviceSelectionDlg = DlgSelectDevices, ShowSettingsDlg = DlgSettings, ShowObjectSelectionDlg = DlgSwitchObjects, ShowSetDistanceDlg = DlgSetDistance, ShowPanel = DlgOSDPanel,
			NotSupportedCommand = CommandNotSupported,
			SetSenderPort = ServerEstablishedOnPort, GetDeviceValue = GetValue, ExecuteSimpleFunction = ExecuteFunctionWOString,
			ConnectionStatus = GetDeviceConnectionStatusCombined, UnknownCommand = CommandNotSupported,
			GetConfiguredDeviceList = CfgGetConfiguredDevices, SetConfiguredDeviceList = CfgSetConfiguredDevices,
			GetDeviceDetails = CfgGetDeviceObjectConfiguration, SetDeviceDetails = CfgSetDeviceObjectConfiguration,
			OSD_GET_FORM_SELECT_DEVICES = DlgSelectDevices, OSD_GET_FORM_OSD_SETTINGS = DlgSettings, OSD_GET_FORM_SWITCH_OBJECTS = DlgSwitchObjects, OSD_GET_FORM_SET_DISTANCE = DlgSetDistance, OSD_GET_FORM_CONTROL_PANEL = DlgOSDPanel,
			ActivateDebug = 20005, GetValueInt, GetValueFloat, SetValueFloat, AutoLPress, OSD_GET_FORM_RADIOMETRIC_SENSOR,
		};//PL perform scan
		public enum PLScanState
		{
			Idle,
			Waiting1,
			Waiting2,
			Scanning
		};


		// ---------------------------------------------------
		// ---------------------------------------------------
		public enum CameraRotateDirection // physical direction of rotation
		{
			/// <summary>
			/// The numbers are signs, so a direction can multiply a speed: -1 reverses and 0 means
			/// rotation is not supported.
			/// </summary>
			Counterclockwise = -1,      // positive rotation moves the image clockwise
			notSupported = 0,
			Clockwise = 1               // negative rotation moves the image counterclockwise
		};

		public enum CameraPanTiltDirection // physical direction of rotation
		{
			/// <summary>
			/// As with rotation, -1 and 1 act as signs for the movement and 0 marks an axis that is
			/// not supported.
			/// </summary>
			DownOrLeft = -1,      // positive rotation moves the image down
			notSupported = 0,
			UpOrRight = 1               // negative rotation moves the image up
		};

		public enum PanTiltRotateMode // select WHICH axes are controlled by pan/tilt sticks
		{
			PanTilt = 0,                // Pan & Tilt
			PanRotate = 1,              // Pan & Rotate
			TiltRotate = 2,             // Tilt & Rotate
		};

		public enum OperatingModes
		{
			none = 0,
			PhotoFromLiveVideo = 1, // like the "old" PhotoGrabber - just with video settings in effect
		};

		// ---------------------------------------------------

		public enum CustomerSpecials
		{
			none = 0,
			JalbelorAT = 1,
		};

		public enum EventTypes
		{
			none = 0,
			InitExecuted,
			ShutdownExecuted,
			AppDistUnitSet,
			CurrentDistanceSet,
			XchgMainLatDist,
			DistMainAppChanged,
			DistSatAppChanged,
			EnableModifyDistanceUser,
			AppKeystrokesActivated,

			/// <summary>
			/// Jumps in the numbering keep room for more events in each group.
			/// </summary>
			DisplayObs = 500,

			SelectObject = 1000,

			// the events VX's video container handles (live video, recording, OSD mouse object, distance)
			LIVE_STARTED = 1500,
			LIVE_CLOSED,
			RECORD_STARTED,
			RECORD_PAUSED,
			RECORD_RESUMED,
			OSD_MOUSE_OBJECT_SELECTED,
			DISTANCE_CHANGED = CurrentDistanceSet,
			// a device's connection came or went (the Spirallo scan service listens)
			Event_DeviceActiveChanged,
			// the 3D measurement's name of the current distance counter's choice (the value a Values member)
			SelectionChanged = CurrentDistanceSet,
		};

		public enum PanelFunctions
		{
			none = 0,
			InclinationFWD = 1,     // forward
			InclinationREV = 2,     // reverse
			InclinationStop = 3,
			DiameterMeasurementStart = 4,
			DiameterMeasurementResult = 5,
			ObsAutoDistance = 6,
			SetMPEGMarker = 7,
			TemperatureFWD = 8,
			TemperatureStop = 9,
			JointCounterReset = 10,
			JointCounterIncrement = 11,
			JointCounterDecrement = 12,
			// the two-point laser module's names of the diameter measurement's start and result
			FuncDiameterMeasurementStart = DiameterMeasurementStart,
			FuncDiameterMeasurementFinish = DiameterMeasurementResult,
			// the object windows' names of the same two calls (the laser's first and second point)
			TwoPointLaser_PointA = DiameterMeasurementStart,
			TwoPointLaser_PointB = DiameterMeasurementResult,
			// the inclination measurement's names in VX's macros and object windows
			ForwardMeasurementStart = InclinationFWD,
			BackwardMeasurementStart = InclinationREV,
			ForwardAndBackwardMeasurementStop = InclinationStop,
			// VX's shortcuts for a new note, nanotech rate or annotation of the section (nothing in the panel handles them)
			ActivateSectionNewNote = 600,
			ActivateSectionNanotechRateNew,
			ActivateSectionNewAnnotation,
			// VX's calls from the OSD panel: a panel asks for the focus (o1 the panel), the temperature sensor's zero is to be
			// set again (VX opens its temperature form), the inclination/temperature laser reports its status (o1 a double)
			OSD_EnterFocus = 610,
			ReAttainZero,
			InclinationTemperatureLaserStatus,

			/// <summary>
			/// Functions from 500 on sit apart from the panel actions numbered 1 to 12.
			/// </summary>
			IsActiveOSDPanel = 500,

			Test1 = 1000,
			Test2 = 1001,
			CurrentDistanceChange = 1002,
			// the names TelleLin (010) uses for the inclination measurement
			IncInspectionFwd = InclinationFWD, IncInspectionRev = InclinationREV, IncInspectionStop = InclinationStop
		};

		public enum PanelDataRequests
		{
			none = 0,
			GetObjectDiameter = 1,
			// what TelleLin (010) answers a panel: inclination data and the speedometer
			InclinationData = 2,
			Speedometer = 3
		};

		public enum MaskTypes
		{
			none = 0,
			ProjectBar = 1,
			Observation = 2,
			SectionData = 3,
			ProjectManager = 4,
			Contractor = 5,
			Client = 6,
			// TelleLin's (010) name of the section data mask
			LSection = SectionData
		};

		/// <summary>
		/// Error codes for the PipeLines commands, whose error event is PLEvtError.
		/// </summary>
		public enum PLError
		{
			none = 0,
			CanNotConnectToProTouch,
			NoCamerasFound,
			SelectedCameraNotFound,
			InvalidCameraParameters,
			CalibrationFileNotFound,
			NoCameraSelected,
			NoImageReceived
		};

		/// <summary>
		/// Internal, so only code in the same assembly can use this delegate.
		/// </summary>
		internal delegate void FreeTextVisibilityChangedEvent(Guid arg1, bool arg2); //friend class need access
	}
}
