/*
 * Adapts the MiveZa SoftControl API (ISoftControl) to the DeviceBase framework for OSD text,
 * distance counters and sensor readings. PreInit_Instance reads the logging settings.
 * Init_Instance takes the API instance from the video grabber, or else creates and initialises it.
 * It then reads versions and capabilities, and GetVersions must run before DEInit, because DEInit
 * fills the availability flags that later checks depend on. BackgroundTask_Instance polls the
 * device on two timers and stores the results in fields under m_locker; GetValue_Instance returns
 * those cached values instead of calling the device. The API instance is static and shared by
 * every connection, with a use count that decides when Shutdown_Instance releases it.
 */
using System;
using System.Threading;
using System.IO;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;

using TORLATIX.Core;
using MiveZa;
using MiveZa.Params;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;


namespace TORLATIX.MiraRio
{
	/// <summary>
	/// Interface to the IBAK software control DLL.
	/// </summary>
	internal class Device_MiveZa : DeviceBase
	{
		#region private members

		/// <summary>
		/// Used as the class-name argument in every log entry written by this class.
		/// </summary>
		private const string CLASS_NAME = "Device_MiveZa";		// DO NOT RENAME THIS CLASS!

		const int cScreenXOffset = -1;							// to sync Video OSD positions
		const int cScreenYOffset = -1;

		// internal update cycles (MiveZa polling intervals do not match the VALVARIA update cycle)
		const int cDistMainQueryTime		= 150;		// length counter 1
		/// <summary>
		/// Both query times are in the units of the TickCount passed to BackgroundTask_Instance;
		/// they are added to it to set the next due time.
		/// </summary>
		const int cDistOtherDataQueryTime	= 1000;		// updated every second

		/// <summary>
		/// Serialises the background poll with GetValue_Instance so a reader never sees a
		/// half-updated set of cached values.
		/// </summary>
		private readonly object m_locker = new object();

		/// <summary>
		/// Shared by all instances; Shutdown_Instance releases it only when no other open
		/// connection still uses it.
		/// </summary>
		private static ISoftControl m_sc = null;					// the API inteface instance; static because objects of Device_MiveZa are created for every ValvaRia connection (!)
		/// <summary>
		/// Changed only with Interlocked, once per instance, guarded by m_scInUse;
		/// Shutdown_Instance drops the shared m_sc only when this reaches zero or below.
		/// </summary>
		private static int s_scUseCount = 0;						// number of initialised instances using m_sc
		/// <summary>
		/// Marks whether this instance has added itself to s_scUseCount, so a repeated
		/// Init_Instance or Shutdown_Instance counts only once.
		/// </summary>
		private bool m_scInUse = false;
		/// <summary>
		/// Filled by GetVersions as labelled lines joined with "\n\r\t\t"; returned by GetDeviceID
		/// and split again by ShowIDText.
		/// </summary>
		private string m_VersionInfo = "";

		/// <summary>
		/// When false, InitMiveZa shuts down an existing instance before creating a new one, and
		/// Shutdown_Instance clears m_sc on the non-grabber path.
		/// </summary>
		private bool m_ReuseSoftControl = true;
		private bool m_UseVideoGrabber = true;		// since v012 ValvaRiaCOMM forces this flag to true (based on cDLLVersion tag)

		/// <summary>
		/// Set only on the grabber path; its isc member is the source of the shared m_sc.
		/// </summary>
		private clsMiveZaVideo m_device = null;

		/// <summary>
		/// Filled by CheckSupportedValues from settings or the device; QueryFeature_Instance
		/// reports them, and they are 0 until DEInit has run.
		/// </summary>
		private int m_ScreenWidth;									// local settings
		private int m_ScreenHeight;

		/// <summary>
		/// Cached readings written by BackgroundTask_Instance and read by GetValue_Instance, both
		/// under m_locker; the distances are already in the application unit.
		/// </summary>
		private double m_valDistanceMain;		// internal state parameters of the MiveZa
		private double m_valDistanceSat;
		private double m_valInclinationL;
		private double m_valPanPoition;
		private double m_valRotatePosition;
		private double m_valPressure;
		private double m_valTemperature;
		private double m_valVoltage;

		/// <summary>
		/// Parsed from the server version string in GetVersions; it stays null if that string does
		/// not parse.
		/// </summary>
		private Version m_IbakSDKVersion;

		/// <summary>
		/// Set by CheckSupportedValues; they decide which values are polled, checked and reported
		/// as valid, and all are false before DEInit has run.
		/// </summary>
		private bool m_valInclinationAvailable;
		private bool m_valPanAvailable;
		private bool m_valRotateAvailable;
		private bool m_valPressureAvailable;
		private bool m_valTemperatureAvailable;
		private bool m_valVoltageAvailable;
		private bool m_valLengthCounter2Available;


		/// <summary>
		/// Next due tick for each poll; both start at 0, so the first BackgroundTask_Instance call
		/// with a positive TickCount polls at once.
		/// </summary>
		int		m_GetDistMainTimer;		// timers for background tasks
		int		m_GetOtherDataTimer;
		bool	m_Logging;
		bool	m_LoggingBK;
		bool	m_LogIbakCalls;

		/// <summary>
		/// Written by SoftControlCallback from the device before being forwarded to m_ValvaRiaCOMM.
		/// </summary>
		string ms_PicPath;				// picture save, internal information for user interface
		string ms_PicName;

		/// <summary>
		/// Measurement results read in SoftControlCallback; only the deformation result uses all
		/// four.
		/// </summary>
		double ms_MeasureV1;			// measurement values, internal information for user interface
		double ms_MeasureV2;
		double ms_MeasureV3;
		double ms_MeasureV4;
		#endregion


		/// <summary>
		/// Win32 call used only by GetVersions to log the system default language next to the
		/// thread culture.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern UInt16 GetSystemDefaultLangID();		// Provides the System language id in Windows


		///////////////////////////////////////////////
		// basic functions, to be called by framework

		internal override ReturnCodes PreInit_Instance()
		{
			// Unicode text encoding and meter as the device unit; DEInit turns meter into the
			// Metric units system on the device.
			m_encoding				= System.Text.Encoding.Unicode;
			m_DevDistanceUnit		= ValvaRiaCOMM.DistanceUnits.meter;

			// The last argument picks which entry of the setting is read: index 0 of EnableLogging
			// gates init and OSD logging, index 1 gates logging of every MiveZa call.
			m_Logging				= (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);	// Logging in Init/DeInit functions, such as ClearScreen, WriteText
			// Gates logging in BackgroundTask_Instance and of unhandled callback values, which
			// occur often.
			m_LoggingBK				= (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);	// BackgroundTask and other high frequency calls

			m_LogIbakCalls			= (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 1);	// Log all calls to MiveZa

			return ReturnCodes.OK;
		}

		/// <summary>
		/// Connects this instance to the shared API, logs versions, reads capabilities through
		/// DEInit and registers in the use count. A failure on the grabber path clears
		/// m_ConnectionFlag and returns NODATA before anything is counted.
		/// </summary>
		internal override ReturnCodes Init_Instance()
		{
			// Grabber path: the API instance is not created here but taken from the framework's
			// video grabber, which must be a clsMiveZaVideo.
			if (m_UseVideoGrabber)
			{
				m_device = m_ValvaRiaCOMM.vcr.GrabberObject as clsMiveZaVideo;
				if (m_device == null)
				{
					m_ConnectionFlag = false;
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "The used grabber is not an Ibak SoftControl");
					return ReturnCodes.NODATA;
				}
				// Assigns the static field, so every other connection now shares this grabber's
				// instance as well.
				m_sc = m_device.isc;
				if (m_sc == null)
				{
					m_ConnectionFlag = false;
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "");
					return ReturnCodes.NODATA;
				}
			}
			else
			{
				// Stand-alone path: creates and initialises the API itself; a missing DLL gives
				// NOASSOCDEV, and any other exception gives ERRNOTINITIALIZED.
				try
				{
					ReturnCodes rc = InitMiveZa();
					if (rc != ReturnCodes.OK) return rc;
				}
				catch (FileNotFoundException e1)
				{
					clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "", e1);
					return ReturnCodes.NOASSOCDEV;
				}
				catch (System.Exception e)	// try-catch to catch DLL loading errors in Win98/ME
				{
					clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "", e);
					return ReturnCodes.ERRNOTINITIALIZED;
				}
			}

			// Both paths reach this point with a usable m_sc. GetVersions only logs, and DEInit
			// pushes the unit and reads the capability flags and screen size.
			GetVersions();
			DEInit();

			// Increments the shared count only the first time this instance succeeds, so calling
			// Init_Instance twice does not leave the count too high.
			if (!m_scInUse)
			{
				m_scInUse = true;
				Interlocked.Increment(ref s_scUseCount);
			}
			m_ConnectionFlag = true;
			return ReturnCodes.OK;
		}


		/// <summary>
		/// Prepares the SoftControl instance for stand-alone use. Each setup step that fails
		/// returns NODRIVER, and the later steps are skipped.
		/// </summary>
		private ReturnCodes InitMiveZa()
		{
			// SoftControl initialisation
			try
			{
				// With reuse disabled, any existing shared instance is shut down first so that a
				// new one is created below.
				if (m_sc != null && !m_ReuseSoftControl)
				{
					Shutdown();
				}

				// Creates a new instance only if none exists; with reuse enabled, an earlier
				// instance is initialised again.
				if (m_sc == null)
				{
					m_sc = SoftControlFactory.Create();
				}

				// The same path is given as the library location and, after Init, as the picture
				// output path; the result of that last write is not checked.
				string sPath = @"C:\MiveZa";		// default path for DLLs
				if (IbakSetString(EISCStringValue.ValLocOpenCollabPath, sPath) != EISCReturnValue.SoftControlOk)
				{
					return ReturnCodes.NODRIVER;
				}

				if (IbakSetString(EISCStringValue.LangIso639, "en") != EISCReturnValue.SoftControlOk)
				{
					return ReturnCodes.NODRIVER;
				}

				// Init runs only after the path and the "en" language have been set.
				if (IbakExecuteFunction(EISCExecuteCommand.Init) != EISCReturnValue.SoftControlOk)
				{
					return ReturnCodes.NODRIVER;
				}

				// write back the device path
				IbakSetString(EISCStringValue.Picture_OutputPath, sPath);
			}
			catch (FileNotFoundException e1)
			{
				// FileNotFoundException is caught first, so a missing DLL is reported separately
				// from other failures.
				clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "InitMiveZa", "", e1);
				return ReturnCodes.NOASSOCDEV;
			}
			catch (System.Exception e)	// try-catch to catch DLL loading errors in Win98/ME
			{
				clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "InitMiveZa", "", e);
				return ReturnCodes.ERRNOTINITIALIZED;
			}
			return ReturnCodes.OK;
		}

		/// <summary>
		/// Removes this instance from the use count, at most once, and releases the shared API
		/// reference when no connection needs it any more.
		/// </summary>
		internal override void Shutdown_Instance()
		{
			// If this instance never counted itself, for example because Init failed, the count is
			// left as it is.
			if (m_scInUse)
			{
				m_scInUse = false;
				Interlocked.Decrement(ref s_scUseCount);
			}
			if (m_UseVideoGrabber)		// m_UseVideoGrabber is forced to true
			{
				// Clears the static reference only when the count is zero or below; with two
				// connections, the first shutdown leaves m_sc in place for the second.
				if (s_scUseCount <= 0)
					m_sc = null;
			}
			else
			{
				// Stand-alone path: the reference is dropped only when reuse is disabled, whatever
				// the use count.
				if (m_sc != null && !m_ReuseSoftControl)
				{
					m_sc = null;
				} 
			}
		}

		/// <summary>
		/// Tells the framework which functions this device supports; anything not listed returns
		/// NOTAVAILABLE.
		/// </summary>
		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			switch (functionID)
			{
				case Functions.ClearScreen:
				case Functions.WriteText:
				case Functions.WriteTextTime:
				case Functions.SetCharset:

				case Functions.ShowDevID:
				case Functions.DeInit:

				case Functions.WriteMask:
					return ReturnCodes.OK;

				// Depends on the flag set by CheckSupportedValues, so it reports NOTAVAILABLE
				// before DEInit has run or when the device has no second counter.
				case Functions.SatOpOnOff:					// long range operation (start of operation for LengthCounter2)
					if (!m_valLengthCounter2Available)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;

				case Functions.SetAppDistanceUnit:
					return ReturnCodes.OK;
			}
			return ReturnCodes.NOTAVAILABLE;
		}

		/// <summary>
		/// Routes a framework function to its handler; i1, i2, i3 and s mean different things for
		/// each function and are cast or compared as each case needs.
		/// </summary>
		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
		{
			ReturnCodes rc;

			switch (functionID)
			{
				case Functions.ClearScreen:
					// A positive i3 selects the parameterless ClearScreen of this class; zero or a
					// negative value selects the overload taking false.
					if (i3 > 0)
						rc = ClearScreen();
					else
						rc = ClearScreen(false);
					break;

				case Functions.WriteText:
					rc = WriteTextXY(i1, i2, i3, s, true);		// converts charset, then assignes OSD text
					break;

				case Functions.WriteTextTime:
					rc = WriteTextYTime(i1, i2, s);				// not used in this device class
					break;

				case Functions.WriteMask:
					rc = WriteMask((ValvaRiaCOMM.MaskTypes)(i1), s, i2, i3);
					break;

				case Functions.SetCharset:
					WriteCharset();		// no implementation
					rc = ReturnCodes.OK;
					break;

				case Functions.SetColor:
					rc = SetTextColor(i1);
					break;

				case Functions.SetBackColor:
					rc = SetTextBackColor(i1);
					break;

				case Functions.ShowDevID:
					rc = ShowIDText();
					break;

				case Functions.DeInit:
					rc = DEInit();
					break;

				case Functions.ObjToggle:
					rc = ObjectToggle((OSDObjects)(i1));
					break;

				case Functions.ObjOnOff:
					rc = ObjectOnOff((OSDObjects)(i1), i2 != 0);
					break;

				case Functions.ObjSetPos:
					rc = ObjectSetPos((OSDObjects)(i1), i2, i3);
					break;

				case Functions.SatOpOnOff:
					rc = SatOpOnOff(i1 != 0);
					break;

				case Functions.SetAppDistanceUnit:
					rc = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)(i1));
					break;

				// 5000 is not an enum member, so the integer is cast to reach test1.
				case (Functions)(5000):							// internal functions, no enum value
					test1();
					rc = ReturnCodes.OK;
					break;

				default:
					rc = ReturnCodes.NOTAVAILABLE;
					break;
			}
			return rc;
		}

		/// <summary>
		/// Reports which values can be read: LengthCounter1 always, the others only when
		/// CheckSupportedValues set their flags.
		/// </summary>
		internal override ReturnCodes CheckValue_Instance(Values valueID)
		{
			switch (valueID)
			{
				case Values.LengthCounter1:
					return ReturnCodes.OK;

				case Values.LengthCounter2:
					if (!m_valLengthCounter2Available)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;

				case Values.Inclination:
					if (!m_valInclinationAvailable)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;

				case Values.Pan:
					if (!m_valPanAvailable)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;

				case Values.Rotate:
					if (!m_valRotateAvailable)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;

				case Values.Pressure:
					if (!m_valPressureAvailable)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;

				case Values.Temperature:
					if (!m_valTemperatureAvailable)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;

				case Values.AlarmVoltage:
					if (!m_valVoltageAvailable)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;
			}
			return ReturnCodes.NOTAVAILABLE;
		}

		/// <summary>
		/// Only the two length counters can be written, which matches what SetValue_Instance
		/// accepts.
		/// </summary>
		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			switch (valueID)
			{
				case Values.LengthCounter1:
					return ReturnCodes.OK;

				case Values.LengthCounter2:
					if (!m_valLengthCounter2Available)
						return ReturnCodes.NOTAVAILABLE;
					return ReturnCodes.OK;
			}
			return ReturnCodes.NOTAVAILABLE;
		}

		/// <summary>
		/// Returns the cached reading without calling the device. IsValid starts as the connection
		/// state and is cleared for an unavailable counter 2 or inclination, or for an unknown
		/// value.
		/// </summary>
		internal override double GetValue_Instance(Values valueID, out bool IsValid)
		{
			double val;

			// Shares the lock with BackgroundTask_Instance, so a value and its availability flag
			// are read as a consistent pair.
			lock (m_locker)							// m_locker actually only required for m_valLengthCounter2Available
			{
				// A disconnected device still returns its last cached value, but marked invalid.
				IsValid = m_ConnectionFlag;
				switch (valueID)
				{
					case Values.LengthCounter1:
						val = m_valDistanceMain;
						break;

					case Values.LengthCounter2:
						if (m_valLengthCounter2Available)
						{
							val = m_valDistanceSat;
						}
						else
						{
							IsValid = false;
							val = 0;
						}
						break;

					case Values.Inclination:
						if (m_valInclinationAvailable)
						{
							val = m_valInclinationL;
						}
						else
						{
							IsValid = false;
							val = 0;
						}
						break;

					case Values.Pan:
						val = m_valPanPoition;
						break;

					case Values.Rotate:
						val = m_valRotatePosition;
						break;

					case Values.Pressure:
						val = m_valPressure;
						break;

					case Values.Temperature:
						val = m_valTemperature;
						break;

					case Values.AlarmVoltage:
						val = m_valVoltage;
						break;

					// An unknown value ID returns -999999 together with IsValid false.
					default:
						val = -999999;
						IsValid = false;
						break;
				}
			}
			return val;
		}

		/// <summary>
		/// Length counters and inclination fall through to none.
		/// </summary>
		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			switch (valueID)
			{
				case Values.Temperature:
					return MeasuringUnits.degC;

				case Values.Pan:
				case Values.Rotate:
					return MeasuringUnits.degrees;

				case Values.Pressure:
					return MeasuringUnits.mbar;

				case Values.AlarmVoltage:
					return MeasuringUnits.V;
			}
			return MeasuringUnits.none;
		}

		// This function is only called for non-read only values
		internal override ReturnCodes SetValue_Instance(Values valueID, double value)		// LengthCounter1 / LengthCounter2 only
		{
			// Both cases go through SetDistance, which converts from the application unit before
			// writing to the device.
			switch (valueID)
			{
				case Values.LengthCounter1:
					return SetDistance(value, false);

				case Values.LengthCounter2:
					return SetDistance(value, true);
			}
			return ReturnCodes.NOTAVAILABLE;
		}

		/// <summary>
		/// Returns a new entry built only from the ID; nothing device-specific is filled in.
		/// </summary>
		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			ObjectTableEntry ote = new ObjectTableEntry(objectID);
			
			return ote;
		}

		/// <summary>
		/// Display size is reported as 0 until DEInit has set m_ScreenWidth and m_ScreenHeight;
		/// blinking and positioning always answer 1, and any other query answers 0.
		/// </summary>
		internal override int QueryFeature_Instance(Functions functionID, int i1)
		{
			switch (functionID)
			{
				case Functions.QueryFeature_DisplaySizeX:
					return m_ScreenWidth;

				case Functions.QueryFeature_DisplaySizeY:
					return m_ScreenHeight;

				case Functions.QueryFeature_DisplayBlinking:
					return 1;

				case Functions.QueryFeature_DisplayPositioning:
					return 1;
			}
			return 0;
		}

		/// <summary>
		/// Empty until GetVersions has run during Init_Instance.
		/// </summary>
		internal override string GetDeviceID()
		{
			return m_VersionInfo;
		}


		///////////////////////////////////////////////
		// Wrapper for SoftControl functions

		private void GetVersions()
		{
			string sVal;

			// Rebuilt from scratch on each call, so repeated init does not append the versions
			// twice.
			m_VersionInfo = "";

			IbakGetString(EISCStringValue.VersionServer, out sVal);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "ServerVersion: " + sVal);
			m_VersionInfo += "ServerVersion: " + sVal;
			// System.Version throws on a string it cannot parse, for example an empty one; the
			// error is logged and the SDK version stays unset.
			try
			{
				m_IbakSDKVersion = new Version(sVal);
			}
			catch (System.Exception e)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "ServerVersion: " + sVal, e);
			}

			IbakGetString(EISCStringValue.VersionApi, out sVal);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "APIVersion: " + sVal);
			// The "\n\r\t\t" separator yields an empty piece and tab-indented lines when
			// ShowIDText splits on '\r' and '\n'.
			m_VersionInfo += "\n\r\t\tAPIVersion: " + sVal;

			IbakGetString(EISCStringValue.VersionManipulator, out sVal);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "SystemVersion: " + sVal);
			m_VersionInfo += "\n\r\t\tSystemVersion: " + sVal;

			IbakGetString(EISCStringValue.VersionPowerSupply, out sVal);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "PowerSupplyVersion: " + sVal);
			m_VersionInfo += "\n\r\t\tPowerSupplyVersion: " + sVal;

			int val;
			IbakGetInt(EISCIntValue.CameraDevice, out val);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "Camera: " + ((EISCCameraDevice)val).ToString());
			m_VersionInfo += "\n\r\t\tCamera: " + ((EISCCameraDevice)val).ToString();

			IbakGetString(EISCStringValue.VersionCamera, out sVal);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "CameraVersion: " + sVal);
			m_VersionInfo += "\n\r\t\tCameraVersion: " + sVal;

			// Recorder device and units system are only logged; they are not added to
			// m_VersionInfo.
			IbakGetInt(EISCIntValue.VideoDevice, out val);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "Recorder device: " + ((EISCVideoDevice)val).ToString());

			IbakGetInt(EISCIntValue.UnitsSystem, out val);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "Units Ibak: " + ((EISCUnitsSystem)val).ToString());

			// report language setting, may affect device communication (language indicator and decimal separator possibly depending on CInvariant setting)
			CultureInfo sysci = Thread.CurrentThread.CurrentCulture;	// System language
			// Logged beside the current thread culture so both language settings can be compared
			// in the log.
			UInt16 hexsys = GetSystemDefaultLangID();
			CultureInfo sysuser = new CultureInfo((int)hexsys);

			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "LogSysInfo",
				String.Format("System Language ID: {0} --> {1}, 0x{2:X}, ", sysci.Name, sysci.LCID, sysci.LCID) +
				"Language code Win: " + sysci.ThreeLetterWindowsLanguageName + ", ISO: " + sysci.ThreeLetterISOLanguageName +
				", Name: " + sysci.EnglishName);

			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "LogSysInfo",
				String.Format("SystemDefaultLangID: {0} --> {1}, 0x{2:X}, ", sysuser.Name, hexsys, hexsys) +
				"Language code Win: " + sysuser.ThreeLetterWindowsLanguageName + ", ISO: " + sysuser.ThreeLetterISOLanguageName +
				", Name: " + sysuser.EnglishName);

			Encoding encACP = System.Text.Encoding.Default;
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "ANSI code page: " + encACP.CodePage.ToString() + ", " + encACP.EncodingName + ", " + encACP.BodyName);

			// str stays empty if the separator is neither '.' nor ','.
			string str = "";
			if (sysci.NumberFormat.NumberDecimalSeparator == ".")
			{
				str = "dot";
			}
			else if (sysci.NumberFormat.NumberDecimalSeparator == ",")
			{
				str = "comma";
			}
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "Decimal separator: '" + sysci.NumberFormat.NumberDecimalSeparator + "'  " + str);

			// clsGbz.DECSEP is logged as the original separator next to the current culture's
			// separator.
			if (clsGbz.DECSEP == ".")
			{
				str = "dot";
			}
			else if (clsGbz.DECSEP == ",")
			{
				str = "comma";
			}
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "original Decimal separator: '" + clsGbz.DECSEP + "'  " + str);

			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "Units system: " + (RegionInfo.CurrentRegion.IsMetric ? "Metric" : "Imperial U.S."));


			// These values only go to the log; m_ScreenWidth and m_ScreenHeight are set in
			// CheckSupportedValues.
			int ScreenWidth;
			int ScreenHeight;
			IbakGetInt(EISCIntValue.VideoWidth, out ScreenWidth);
			IbakGetInt(EISCIntValue.VideoHeight, out ScreenHeight);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "GetVersions", "OSD resolution (Ibak): " + ScreenWidth.ToString() + "x" + ScreenHeight.ToString());
		}


		/////////////////////////////////////////////////////////////////////////
		// Wrapper for MiveZa functions, including error logging

		private EISCReturnValue IbakExecuteFunction(EISCExecuteCommand fkt)
		{
			if (m_LogIbakCalls)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakExecuteFunction", fkt.ToString() + ", " + ((int)fkt).ToString());
			}

			// Every wrapper casts its enum to int for the m_sc call and casts the result back;
			// m_sc must be set first, or the call throws a NullReferenceException.
			EISCReturnValue rc = (EISCReturnValue)(m_sc.Execute((int)fkt));
			if (rc != EISCReturnValue.SoftControlOk)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakExecuteFunction", fkt.ToString() + ": " + rc.ToString());
			}
			return rc;
		}

		private EISCReturnValue IbakGetBool(EISCBoolValue fval, out bool value)
		{
			// Get wrappers log only failures, never the call itself, because they are used in the
			// frequent background poll.
			EISCReturnValue rc = (EISCReturnValue)(m_sc.GetBoolValue((int)fval, out value));
			if (rc != EISCReturnValue.SoftControlOk)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakGetBool", fval.ToString() + ": " + rc.ToString() + ", ret value: " + value.ToString());
			}
			return rc;
		}

		private EISCReturnValue IbakGetInt(EISCIntValue fval, out int value)
		{
			// On failure the log also shows whatever the API placed in the out value.
			EISCReturnValue rc = (EISCReturnValue)(m_sc.GetIntValue((int)fval, out value));
			if (rc != EISCReturnValue.SoftControlOk)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakGetInt", fval.ToString() + ": " + rc.ToString() + ", ret value: " + value.ToString());
			}
			return rc;
		}

		private EISCReturnValue IbakSetInt(EISCIntValue fval, int value)
		{
			if (m_LogIbakCalls)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakSetInt", fval.ToString() + ", " + ((int)fval).ToString() + ": " + value.ToString());
			}

			EISCReturnValue rc = (EISCReturnValue)(m_sc.SetIntValue((int)fval, value));
			if (rc != EISCReturnValue.SoftControlOk)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakSetInt", fval.ToString() + ": " + rc.ToString());
			}
			return rc;
		}

		private EISCReturnValue IbakGetDouble(EISCDoubleValue fval, out double value)
		{
			// The out value is passed straight to the caller, so on failure the caller's variable
			// receives whatever the API returned.
			EISCReturnValue rc = (EISCReturnValue)(m_sc.GetDoubleValue((int)fval, out value));
			// suppress error message for inclination queries
			if (rc != EISCReturnValue.SoftControlOk && fval != EISCDoubleValue.Measurement_Inclination)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakGetDouble", fval.ToString() + ": " + rc.ToString() + ", ret value: " + value.ToString());
			}
			return rc;
		}

		private EISCReturnValue IbakSetDouble(EISCDoubleValue fval, double value)
		{
			if (m_LogIbakCalls)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakSetDouble", fval.ToString() + ", " + ((int)fval).ToString() + ": " + value.ToString());
			}

			EISCReturnValue rc = (EISCReturnValue)(m_sc.SetDoubleValue((int)fval, value));
			if (rc != EISCReturnValue.SoftControlOk)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakSetDouble", fval.ToString() + ": " + rc.ToString());
			}
			return rc;
		}

		private EISCReturnValue IbakGetString(EISCStringValue fstr, out string value)
		{
			// The string in the log may be null if the API returned none.
			EISCReturnValue rc = (EISCReturnValue)(m_sc.GetStringValue((int)fstr, out value));
			if (rc != EISCReturnValue.SoftControlOk)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakGetString", fstr.ToString() + ": " + rc.ToString() + ", ret string: " + value);
			}
			return rc;
		}

		private EISCReturnValue IbakSetString(EISCStringValue fstr, string value)
		{
			if (m_LogIbakCalls)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakSetString", fstr.ToString() + ", " + ((int)fstr).ToString() + ": " + value.ToString());
			}

			// Set wrappers log the call itself only when m_LogIbakCalls is on; failures are logged
			// either way.
			EISCReturnValue rc = (EISCReturnValue)(m_sc.SetStringValue((int)fstr, value));
			if (rc != EISCReturnValue.SoftControlOk)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "IbakSetString", fstr.ToString() + ": " + rc.ToString());
			}
			return rc;
		}

		/// <summary>
		/// Check all available values against the given settings in config.ini.
		/// </summary>
		private void CheckSupportedValues()
		{
			// Inclination support comes from the device settings, not from the device.
			m_valInclinationAvailable		= (bool)Settings.GetDeviceSetting(Settings.DevSettings.HasInclinationLDef0, m_DeviceInfo.InternalName, 0);

			bool val;
			// One query decides both pan and rotate support.
			IbakGetBool(EISCBoolValue.Manipulator_IsSight, out val);
			m_valPanAvailable				= val;
			m_valRotateAvailable			= val;

			// The return codes are not checked here; val keeps whatever the API wrote into it.
			IbakGetBool(EISCBoolValue.Sensor_PressureIsReady, out val);
			m_valPressureAvailable			= val;

			IbakGetBool(EISCBoolValue.Trafo_IsTemperatureEnabled, out val);
			IbakGetBool(EISCBoolValue.Trafo_IsCameraTemperature1Enabled, out val);
			IbakGetBool(EISCBoolValue.Trafo_IsCameraTemperature2Enabled, out val);

			IbakGetBool(EISCBoolValue.Sensor_TempInsideIsReady, out val);
			m_valTemperatureAvailable		= val;

			// Voltage is available if either battery alarm voltage exists, combined with OR.
			IbakGetBool(EISCBoolValue.HasBatteryAlarmVoltage1, out val);
			m_valVoltageAvailable			= val;
			IbakGetBool(EISCBoolValue.HasBatteryAlarmVoltage2, out val);
			// Example: HasBatteryAlarmVoltage1 false and HasBatteryAlarmVoltage2 true gives
			// m_valVoltageAvailable true.
			m_valVoltageAvailable			|= val;

			IbakGetBool(EISCBoolValue.Hardware_Disable_Battery1, out val);
			IbakGetBool(EISCBoolValue.Hardware_Disable_Battery2, out val);

			// A setting of 0 or below falls back to the device's VideoWidth; a negative device
			// value is clamped to 0.
			m_ScreenWidth = (int)Settings.GetDeviceSetting(Settings.DevSettings.ScreenResX, m_DeviceInfo.InternalName, 0);
			if (m_ScreenWidth <= 0)			// use firmware settings instead of hard coded screen resolution
			{
				IbakGetInt(EISCIntValue.VideoWidth, out m_ScreenWidth);
				if (m_ScreenWidth < 0) m_ScreenWidth = 0;
			}

			m_ScreenHeight = (int)Settings.GetDeviceSetting(Settings.DevSettings.ScreenResY, m_DeviceInfo.InternalName, 1);
			if (m_ScreenHeight <= 0)		// use firmware settings instead of hard coded screen resolution
			{
				IbakGetInt(EISCIntValue.VideoHeight, out m_ScreenHeight);
				if (m_ScreenHeight < 0) m_ScreenHeight = 0;
			}

			// The flag takes the value of Hardware_Disable_LengthCounter2 as returned; a setting
			// can still force it to true below.
			IbakGetBool(EISCBoolValue.Hardware_Disable_LengthCounter2, out val);
			m_valLengthCounter2Available	= val;

			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CheckSupportedValues", 
				string.Format("LengthCounter2 available: {0}", val));

			// override settings
			if (Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0, m_DeviceInfo.InternalName, 0))
			{
				m_valLengthCounter2Available	= true;
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CheckSupportedValues", "lateral distance counter enabled by setting");
			}
		}


		/// <summary>
		/// Callback by calling by the MiveZa thread (??) to report changes on internal data
		/// </summary>
		/// <param name="aSystemData">Changed data field</param>
		private void SoftControlCallback(EISCCallbackValue aSystemData)
		{
			// Maps each callback code to a log entry or to a measurement forwarded through
			// m_ValvaRiaCOMM.IbakMeasurement; unused number slots are 0 and the unused path is
			// null.
			switch (aSystemData)
			{
				case EISCCallbackValue.Picture_Taken:
				case EISCCallbackValue.Recorder_StateChanged:
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "SoftControlCallback", aSystemData.ToString());
					break;

				case EISCCallbackValue.MeasurementResult_PictureTaken:
					// Path and name are read from the device at the time of the callback and
					// joined with Path.Combine.
					IbakGetString(EISCStringValue.Picture_OutputPath, out ms_PicPath);
					IbakGetString(EISCStringValue.Picture_OutputName, out ms_PicName);
					m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.Picture, 0, 0, 0, 0, Path.Combine(ms_PicPath, ms_PicName));
					break;

				case EISCCallbackValue.MeasurementResult_DiameterChanged:
					// Single-value results use slot 1 only.
					IbakGetDouble(EISCDoubleValue.Measurement_DiameterChange, out ms_MeasureV1);
					m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.Diameter, ms_MeasureV1, 0, 0, 0, null);
					break;

				case EISCCallbackValue.MeasurementResult_DefectRecessed:
					IbakGetDouble(EISCDoubleValue.Measurement_MeasuringResult, out ms_MeasureV1);
					m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.DefectSurface, ms_MeasureV1, 0, 0, 0, null);
					break;

				case EISCCallbackValue.MeasurementResult_DefectOverhangProtrude:
					IbakGetDouble(EISCDoubleValue.Measurement_MeasuringResult, out ms_MeasureV1);
					m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.DefectProjecting, ms_MeasureV1, 0, 0, 0, null);
					break;

				case EISCCallbackValue.MeasurementResult_Deformation:
					// The four deformation readings are forwarded in slots 1 to 4 in this order.
					IbakGetDouble(EISCDoubleValue.Measurement_DeformationAverage, out ms_MeasureV1);
					IbakGetDouble(EISCDoubleValue.Measurement_DeformationText, out ms_MeasureV2);
					IbakGetDouble(EISCDoubleValue.Measurement_DeformationMax, out ms_MeasureV3);
					IbakGetDouble(EISCDoubleValue.Measurement_DeformationImage, out ms_MeasureV4);
					m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.Deformation, ms_MeasureV1, ms_MeasureV2, ms_MeasureV3, ms_MeasureV4, null);
					break;

				// various status messages
				case EISCCallbackValue.Connection_Established:
				case EISCCallbackValue.Connection_Lost:
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "SoftControlCallback", aSystemData.ToString());
					break;

				default:
					if (m_LoggingBK)
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "SoftControlCallback", aSystemData.ToString());
					}
					break;
			}
		}


		/// <summary>
		/// Closing of initialisation sequence
		/// </summary>
		/// <returns>ValvaRia return code</returns>
		private ReturnCodes DEInit()
		{
			// Pushes the device unit, then reads capabilities; Init_Instance calls it after
			// GetVersions, and the DeInit function runs it again.
			if (m_Logging)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", "");
			}

			// The device unit is pushed to MiveZa before capabilities are read; with an
			// unknown unit nothing is set and only a warning is logged.
			switch (m_DevDistanceUnit)
			{
				case ValvaRiaCOMM.DistanceUnits.unknown:
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", "Device distance unit unknown");
					break;

				case ValvaRiaCOMM.DistanceUnits.meter:	// DistanceUnit.METER
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", "Setting unit: " + EISCUnitsSystem.Metric.ToString());
					IbakSetInt(EISCIntValue.UnitsSystem, (int)EISCUnitsSystem.Metric);
					break;

				case ValvaRiaCOMM.DistanceUnits.feet:	// DistanceUnit.FEET
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", "Setting unit: " + EISCUnitsSystem.USImperial.ToString());
					IbakSetInt(EISCIntValue.UnitsSystem, (int)EISCUnitsSystem.USImperial);
					break;
			}

			// Called after the unit is set, so the capabilities and screen size are read with the
			// device in its final unit system.
			CheckSupportedValues();

			return ReturnCodes.OK;
		}

		private ReturnCodes ShowIDText()
		{
			ClearScreen();

			// Splitting on both characters turns each "\n\r" into an empty piece, which the length
			// check below skips.
			string[] s = m_VersionInfo.Split(new char[] {'\r', '\n'});
			int zeile = 2;
			foreach (string tmp in s)
			{
				// Removes the tab indentation added in GetVersions.
				string tmp1 = tmp.Trim('\t');
				if (tmp1.Length > 0)
				{
					// false asks for no charset conversion, because the version text comes from
					// the device.
					WriteTextXY(1,zeile++,0, tmp1, false);
				}
			}

			return ReturnCodes.OK;
		}


		/// <summary>
		/// Clears regular OSD text and resets OSD text color and background color.
		/// </summary>
		/// <returns>ValvaRia return code</returns>
		private ReturnCodes ClearScreen()		// not clearing OSD status lines
		{
			if (m_Logging)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "ClearScreen", "");
			}

			// Turning the overlays off and on again is the way this class clears them.
			IbakExecuteFunction(EISCExecuteCommand.DisableOverlays);
			IbakExecuteFunction(EISCExecuteCommand.EnableOverlays);

			return ReturnCodes.OK;
		}


		/// <summary>
		/// Draws text at given position. New implementation via overlay item/assignement using MiveZa.
		/// </summary>
		/// <param name="X">horizontal position</param>
		/// <param name="Y">vertical position</param>
		/// <param name="colormix">(unused)</param>
		/// <param name="Text">assigned text</param>
		/// <param name="ConvertCharset">if true, convert charset (assume Ansi)</param>
		/// <returns>ValvaRia return code</returns>
		private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
		{
			// adjust X/Y in case MiveZa does not match the screen layout
			X += cScreenXOffset;
			Y += cScreenYOffset;

			// X must be at least 1 after the offset is added back, since new string(' ', n) throws
			// for negative n; Text must not be null. Example: X=5 gives 4 leading spaces.
			Text = new string(' ', X) + Text.TrimEnd();		// offset at beginning of line, remove trailing blanks
			// Each call replaces the whole overlay line Y, so text written earlier on that line is
			// lost.
			m_sc.SetOverlayText(Y, Text);					// write to overlay item/assignement, resp. line = Y

			// Re-enables the overlays after every write, so text shows even after ClearScreen.
			IbakExecuteFunction(EISCExecuteCommand.EnableOverlays);

			return ReturnCodes.OK;
		}


		/// <summary>
		/// Delete OSD text at given position.
		/// </summary>
		/// <param name="X">horizontal position</param>
		/// <param name="Y">vertical position</param>
		/// <param name="Length">tex tlength in character</param>
		/// <returns>ValvaRia return code</returns>
		private ReturnCodes DeleteTextXY(int X, int Y, int Length)
		{
			// Blanks Length characters starting at X; because the whole line is replaced, the rest
			// of line Y is cleared as well.
			return WriteTextXY(X, Y, 0, new string(' ', Length), false);
		}


		/// <summary>
		/// Parameters are accepted but nothing is sent to the device; it always returns OK.
		/// </summary>
		private ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
		{
			// Alignment = 0 ... center (default)
			// Alignment = 1 ... left
			// Alignment = 2 ... right

			return ReturnCodes.OK;
		}


		/// <summary>
		/// Set the text color for future OSD writes. This color changes will also apply to OSD STATUSLINEs.
		/// </summary>
		/// <param name="colorIndex">Aplication internal value for foreground color</param>
		/// <returns>ValvaRia return code</returns>
		private ReturnCodes SetTextColor(int colorIndex)
		{
			// No colour is sent to the device; OK is returned so callers go on.
			return ReturnCodes.OK;
		}

		/// <summary>
		/// Set the background color for future OSD writes text
		/// </summary>
		/// <param name="colorIndex">Aplication internal value for background color</param>
		/// <returns>ValvaRia return code</returns>
		private ReturnCodes SetTextBackColor(int colorIndex)
		{
			return ReturnCodes.OK;
		}


		//// OSD object commands ////

		// currently not used
		private ReturnCodes ObjectToggle(OSDObjects obj)
		{
			// Always passes false, so a toggle always asks to hide the object.
			bool Value = false;	// false:hidden, true:visible

			return ObjectOnOff(obj, Value);
		}


		// currently not used
		private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
		{
			// Returns NOTIMPLEMENTED whatever the object or state.
			return ReturnCodes.NOTIMPLEMENTED;
		}


		// currently not used
		private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
		{
			return ReturnCodes.NOTIMPLEMENTED;
		}


		// Provide required settings
		private ReturnCodes SatOpOnOff(bool isOn)
		{
			// Returns NOTAVAILABLE without calling the device when CheckSupportedValues found no
			// second counter.
			if (m_valLengthCounter2Available)
			{
				// The device takes the switch as an int, 1 for on and 0 for off.
				IbakSetInt(EISCIntValue.ControlUnit_Additional_Counter2OperationOnOff, (isOn!= false) ? 1 : 0);
			}
			else
			{
				return ReturnCodes.NOTAVAILABLE;		// devices delivered in the USA cannot process LengthCounter2
			}

			return ReturnCodes.OK;
		}


		private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
		{
			// Converts from the application's display unit into the device unit before the value
			// is written.
			AdjustDistanceFromAppUnit(ref newDistance);						// unit conversion according app display unit

			// The result of the write is not checked; OK is returned either way.
			if (isSatDistance)
				IbakSetDouble(EISCDoubleValue.Measurement_LengthCounter2, newDistance);
			else
				IbakSetDouble(EISCDoubleValue.Measurement_LengthCounter, newDistance);

			return ReturnCodes.OK;
		}


		/////////////////////////////////////////////////
		// internal test functions, not documented in DLL reference manual vers. 1.5:

		private void test1()		// triggered externally by ValvaRiaTG09 via QueryFunction 5000
		{
			bool hasval;
			// Only logs the hardware-ready state; the log entry uses the name
			// CheckSupportedValues.
			IbakGetBool(EISCBoolValue.Hardware_Status_IsReady, out hasval);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CheckSupportedValues", 
				string.Format("Hardware ready: {0}", hasval));
		}


		/// <summary>
		/// Implementation of periodic DLL-internal background task (timer thread).
		/// </summary>
		/// <param name="TickCount">internal tick count</param>
		internal override void BackgroundTask_Instance(int TickCount)
		{
			// Runs on each framework tick but queries the device only when one of the two timers
			// is due; any exception is logged and the tick ends.
			try
			{
				bool hasval;
				int val_int;
				double val;

				// The unchecked difference stays correct when TickCount wraps around. Example:
				// timer 1150 with TickCount 1100 gives -50 and no poll; TickCount 1160 gives 10,
				// so the poll runs.
				if (unchecked(TickCount - m_GetDistMainTimer) > 0)				// query distances etc.
				{
					// The next due time is set before the queries, so a slow or failing query does
					// not make the poll run again on every tick.
					m_GetDistMainTimer = TickCount + cDistMainQueryTime;
					// Values are written under the lock read by GetValue_Instance.
					lock (m_locker)
					{
						IbakGetDouble(EISCDoubleValue.Measurement_LengthCounter, out val);				// distances and position values
						AdjustDistanceToAppUnit(ref val);
						m_valDistanceMain = val;

						// Each optional reading is polled only when its flag is set; otherwise the
						// cached field keeps its last value.
						if (m_valLengthCounter2Available)
						{
							IbakGetDouble(EISCDoubleValue.Measurement_LengthCounter2, out val);
							AdjustDistanceToAppUnit(ref val);
							m_valDistanceSat = val;
						}
						if (m_valInclinationAvailable)
						{
							IbakGetDouble(EISCDoubleValue.Measurement_Inclination, out m_valInclinationL);
						}
						if (m_valPanAvailable)
						{
							IbakGetDouble(EISCDoubleValue.Measurement_PanPosition, out m_valPanPoition);
						}
						if (m_valRotateAvailable)
						{
							IbakGetDouble(EISCDoubleValue.Measurement_InclinationPosition, out m_valRotatePosition);
						}
					}
				}

				// Slower cycle for values that change little, with the same wraparound-safe test
				// as above.
				if (unchecked(TickCount - m_GetOtherDataTimer) > 0)				// query slowly changing parameters, e.g. temperature
				{
					m_GetOtherDataTimer = TickCount + cDistOtherDataQueryTime;
					
					lock (m_locker)
					{
						if (m_valPressureAvailable)
						{
							IbakGetDouble(EISCDoubleValue.Controlunit_Pressure, out val);
							// The device reading is multiplied by 1000, so 1.013 is stored as
							// 1013; GetValueUnit_Instance reports mbar for Pressure.
							m_valPressure = val * 1000;
						}
						if (m_valTemperatureAvailable)
						{
							IbakGetDouble(EISCDoubleValue.Controlunit_Temp_Inside, out m_valTemperature);
						}
						if (m_valVoltageAvailable)
						{
							// IsHardware_Disable... changes @ runtime of an Ibak license!
							if ((IbakGetBool(EISCBoolValue.Hardware_Disable_Battery1, out hasval) == EISCReturnValue.SoftControlOk) && hasval)
							{
								// Battery 1 is read when the Hardware_Disable_Battery1 query
								// succeeds and returns true; battery 2 is tried only when it does
								// not.
								IbakGetInt(EISCIntValue.Controlunit_Alarm_Voltage1, out val_int);
								if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "Using battery 1");
							}
							else if ((IbakGetBool(EISCBoolValue.Hardware_Disable_Battery2, out hasval) == EISCReturnValue.SoftControlOk) && hasval)
							{
								IbakGetInt(EISCIntValue.Controlunit_Alarm_Voltage2, out val_int);
								if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "Using battery 2");
							}
							else
							{
								// When neither flag query succeeds with true, the voltage is
								// stored as 0.
								val_int = 0;
							}

							// Divided by 1000 as a double, so 12500 becomes 12.5;
							// GetValueUnit_Instance reports V for AlarmVoltage.
							m_valVoltage = (double)val_int / 1000;
						}
					}
				}
			}
			catch (System.Exception e)	// try-catch to catch unhandled exceptions in background task
			{
				// The exception is logged but not rethrown, so the framework's timer thread keeps
				// running and the next tick tries again.
				clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "", e);
			}
		}
	}
}
