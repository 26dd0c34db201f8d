/*
 * Drives a video text overlay device through one of two native libraries, picked by IsPS, and
 * implements the DeviceBase contract: pre-init, init, post-init, functions, values, OSD objects
 * and a periodic background task. Init_Instance opens the port and works out the capabilities and
 * firmware level from the device identifier. Those flags then decide what CheckFunction_Instance,
 * CheckValue_Instance and CheckObject_Instance report. BackgroundTask_Instance polls distances,
 * inclination and optional head, temperature, radial-scan and watchdog readings into cached
 * fields, which GetValue_Instance returns, and sends the OSD counter back to the device. The
 * function, value-setting and background paths hold m_locker around their native calls, and failed
 * native calls increment m_Timeouts.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
  internal partial class Device_PSVTG2  :  DeviceBase
  {
    /// <summary>
    /// Tag passed to every log call as the class name.
    /// </summary>
    private const string CLASS_NAME = "Device_PSVTG2";
    private const int cScreenXOffset = -1;
    private const int cScreenYOffset = -1;
    /// <summary>
    /// Minimum gap between two GetValues polls, in the units of the TickCount passed to
    /// BackgroundTask_Instance.
    /// </summary>
    private const int cDistMainQueryTime = 120;


    /// <summary>
    /// Set once Open has been attempted under m_locker, whatever Open returned, and cleared by
    /// Shutdown_Instance. Close is called only while this is true.
    /// </summary>
    private bool m_IsInitialised;
    /// <summary>
    /// These two are static, so every instance shares the delta mode and the flag saying it was
    /// ever set, and both survive a shutdown and re-init. PostInit_Instance pushes them to the
    /// device again.
    /// </summary>
    private static bool m_RauschDeltaMode;
    private static bool m_RauschDeltaModeSet;
    /// <summary>
    /// Selects the native library. PreInit_Instance copies it into the static VTG2Api.IsPS.
    /// </summary>
    private bool m_isPS = true;

    /// <summary>
    /// Serialises native calls between the background task and the function, value and shutdown
    /// paths.
    /// </summary>
    private readonly object m_locker = new object();

    private string m_dllName = "";
    private string m_VersionInfo = "";
    /// <summary>
    /// Filled by GetScreenDim during init. Lines limits WriteTextXY; Columns limits text clipping
    /// and the status line length.
    /// </summary>
    private TScreenDim m_ScreenDim;

    /// <summary>
    /// Firmware version as major*100+minor, parsed by GetFWVersion. It is 0 when the identifier
    /// cannot be parsed.
    /// </summary>
    private int m_FWVersion;
    /// <summary>
    /// Distances are cached in application units, converted by AdjustDistanceToAppUnit after each
    /// poll. The TS fields hold the device timestamp of the same poll.
    /// </summary>
    private double m_valDistanceMain;
    private int    m_valDistanceMainTS;
    private double m_valDistanceSat;
    private int    m_valDistanceSatTS;
    private double m_valDistanceTotal;

    /// <summary>
    /// Inclination holds the percentage grade computed from the polled angle, Inclination_dev the
    /// raw angle in degrees, and Temperature the polled temperature, which is reported through
    /// Values.InclMax.
    /// </summary>
    private double m_valInclination;
    private double m_valInclination_dev;
    private double m_valTemperature;

    private double m_valVideoCounter;
    /// <summary>
    /// Radial-scan status byte from the last poll, reported as DistOb2Address.
    /// </summary>
    private byte   m_valRadScanStatus;
    /// <summary>
    /// Watchdog status byte. It starts at 0xFF after init and each GetWatchdog poll overwrites it.
    /// </summary>
    private byte   m_WDStatus;

    private double m_valPanPosition;
    private double m_valRotationPosition;
    /// <summary>
    /// True when the GetHeadPanning probe in Init_Instance did not throw. It gates the panning
    /// poll.
    /// </summary>
    private bool   m_HasPan;

    private int m_LastPhotoNo;
    /// <summary>
    /// Tick at which the next GetValues poll becomes due, compared by wrap-safe subtraction in
    /// BackgroundTask_Instance.
    /// </summary>
    private int m_GetDistMainTimer;

    /// <summary>
    /// Last requested satellite operation. StateKnown says the device already matches it, so
    /// SatOpOnOff can skip a repeated switch. Init_Instance and SetRauschDelta clear StateKnown.
    /// </summary>
    private bool m_SatOperation;
    private bool m_SatOperationStateKnown;

    /// <summary>
    /// Device colour values (ColorValues or the sentinels 16 and 17) and device alpha values
    /// (TransparencyValues) for edit text and the status line, as last pushed to the device.
    /// </summary>
    private byte   m_txColor;
    private byte   m_bkColor;
    private byte   m_bkTransparency;
    private byte   m_StatusColor;
    private byte   m_StatusBkColor;
    private byte   m_StatusBkTransparency;
    /// <summary>
    /// Raw semi-transparency level from settings, on the 0-15 settings scale. It is passed through
    /// TranslateTransparency whenever an intermediate alpha is needed.
    /// </summary>
    private byte   m_SemiTransparencyValue;
    /// <summary>
    /// Rausch path only: when true, text on a transparent background uses the underline style.
    /// </summary>
    private bool   m_TextOutlined;
    /// <summary>
    /// Last OSD counter sent to the device. The far-negative start value makes the first background
    /// pass always send it.
    /// </summary>
    private double m_LastVCRCounter = -9999999;

    /// <summary>
    /// Cached on/off state for each OSD object, all assumed on at start. Statusline1, 2 and 3 hold
    /// the states of TitleLine, Statusline1 and Statusline2, following the mapping in ObjectToggle
    /// and ObjectOnOff.
    /// </summary>
    private bool m_StateScreen       = true;
    private bool m_StateStatusline1  = true;
    private bool m_StateStatusline2  = true;
    private bool m_StateStatusline3  = true;
    private bool m_StateField1       = true;
    private bool m_StateField2       = true;
    private bool m_StateField3       = true;
    private bool m_StateField4       = true;
    private bool m_StateField5       = true;
    private bool m_StateField6       = true;
    private bool m_StateField7       = true;
    private bool m_StateField8       = true;
    private bool m_StateField9       = true;
    private bool m_StateField10      = true;
    private bool m_StateField11      = true;
    private bool m_StateField12      = true;
    private bool m_StateField13      = true;
    private bool m_StateField14      = true;
    private bool m_StateField15      = true;

    /// <summary>
    /// PreInit_Instance reads HasColors from settings, but Init_Instance recomputes it from the
    /// screen size. The other flags come from library probes or from the identifier.
    /// </summary>
    private bool m_HasColors;
    private bool m_HasSatDistance;
    private bool m_HasTemperature;
    private bool m_HasRadialScan;
    /// <summary>
    /// Also requires m_HasRadialScan; see Init_Instance.
    /// </summary>
    private bool m_HasWatchdog;          // FWVersion >= 3.00

    /// <summary>
    /// VTGLogging traces command calls; VTGLoggingBK traces each step of the background poll.
    /// </summary>
    private bool m_VTGLogging;
    private bool m_VTGLoggingBK;
    private bool m_HighlightCriticalObjects;
    private bool m_EnableAllFields;
    /// <summary>
    /// When true, Open receives port 0 instead of m_DeviceInfo.Port.
    /// </summary>
    private bool m_UseUSB;
    /// <summary>
    /// When true, BackgroundTask_Instance does not send the OSD counter to the device.
    /// </summary>
    private bool m_DisableBackgroundWrite;

    private bool m_RauschEquipment;          // Rausch Delta-Modus
    /// <summary>
    /// Read from the TestFlag setting. When true, the background poll skips head rotation and
    /// panning.
    /// </summary>
    private bool m_DisableHeadRotation;
    /// <summary>
    /// Counts failed GetValues polls. At 3 the connection flag drops and the count restarts at 0; a
    /// successful poll leaves it unchanged.
    /// </summary>
    private int m_ErrCnt;
    /// <summary>
    /// Both are set from the library millisecond timer when the instance is built. VTG2Logging
    /// prints the time elapsed since ml_StartTime.
    /// </summary>
    private int ml_StartTime = ValvaRiaCOMM.msTimer;
    private int ml_LastTime = ValvaRiaCOMM.msTimer;
    /// <summary>
    /// While true, OSD commands return Success without contacting the device, SetDistance updates
    /// only the cache, and the background task returns at once.
    /// </summary>
    private bool m_CommStopped = false;
    /// <summary>
    /// Static guard: while any instance is inside Init_Instance, further Init_Instance and
    /// Shutdown_Instance calls on any instance return at once.
    /// </summary>
    private static bool ms_InInit = false;

    /// <summary>
    /// Cycled by test1 through 0..1 and by test2 through 0..18.
    /// </summary>
    private byte m_StatusAttr;
    private byte m_EditAttr;
    /// <summary>
    /// Limits the "Communication stopped" log to 20 entries.
    /// </summary>
    private int  m_CommStoppedMessages;
    /// <summary>
    /// Reentrancy flag for BackgroundTask_Instance. Shutdown_Instance also checks it to log that it
    /// may wait on m_locker for a running poll.
    /// </summary>
    private bool ml_BackgroundTask_AlreadyIn;

    #region public

    public Device_PSVTG2()   {   }
    #endregion

    #region OverrideMethods
    /// <summary>
    /// Must be set before PreInit_Instance copies it into the static VTG2Api.IsPS. That field is
    /// shared, so the latest PreInit_Instance on any instance decides the library for all of them.
    /// </summary>
    public bool IsPS 
    { 
        set 
        {
            m_isPS = value;
        } 
        
        get
        { return m_isPS; } 
    }

    /// <summary>
    /// Selects the library and reads the per-device settings keyed by m_DeviceInfo.InternalName.
    /// Init_Instance depends on these flags and on VTG2Api.IsPS, so this must run first.
    /// </summary>
    internal override ReturnCodes
      PreInit_Instance()
    {
      VTG2Api.IsPS = m_isPS;
      m_dllName = m_isPS ? "VTG2GCOM.DLL" : "VTGMOBILE.DLL";
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Start, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "PreInit_Instance", "using dll " + m_dllName);

      // The direct casts require each setting to be stored as a boxed bool; any other stored type
      // throws InvalidCastException here.
      m_VTGLogging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
      m_VTGLoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
      m_HasColors = (bool)Settings.GetDeviceSetting(Settings.DevSettings.HasColors, m_DeviceInfo.InternalName);
      m_HighlightCriticalObjects = (bool)Settings.GetDeviceSetting(Settings.DevSettings.HighlightCriticalObjects, m_DeviceInfo.InternalName);
      m_EnableAllFields = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableAllFields, m_DeviceInfo.InternalName);
      m_UseUSB = Settings.GetDeviceSettingBool(Settings.DevSettings.UseUSBConnection, m_DeviceInfo.InternalName);
      m_DisableBackgroundWrite = (bool)Settings.GetDeviceSetting(Settings.DevSettings.DisableBackgroundWrite, m_DeviceInfo.InternalName);

      m_RauschEquipment = Settings.GetDeviceSettingBool(Settings.DevSettings.RauschEquipment, m_DeviceInfo.InternalName);
      // The TestFlag setting is what turns off head rotation and panning polls.
      m_DisableHeadRotation = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName);

      return ReturnCodes.Success;
    }


    /// <summary>
    /// Opens the device and derives every capability flag. Returns Failure if Open throws,
    /// InitCommunicationFailure if Open reports an error that is not ignored, and
    /// InitVersionRetrieve if a later step throws.
    /// </summary>
    internal override ReturnCodes
      Init_Instance()
    {
      // ms_InInit is static, so a second Init on any instance during an Init returns Success
      // without opening anything.
      if (ms_InInit)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DBDebug, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance", "Already in. Returning");
        return ReturnCodes.Success;
      }
      ms_InInit = true;
      // Stops BackgroundTask_Instance from polling a half-opened device. It is cleared only on the
      // success path at the end.
      m_DisableBackgroundTask = true;

      ErrorValues result;
      StringBuilder strBuild;
      StringBuilder strBuild_Q;
      bool bBoolValue;
      bool bIgnoreError = false;
      m_SatOperationStateKnown = false;
      try
      {
        // IgnoreInitError lets init carry on with substitute dimensions and identifier when Open
        // fails.
        bIgnoreError = (bool)Settings.GetDeviceSetting(Settings.DevSettings.IgnoreInitError, m_DeviceInfo.InternalName);

        // Receives the library file version. If the call throws, the error is logged and "n.a." is
        // used instead.
        strBuild_Q = new StringBuilder(150);
        try
        {
          VTG2Api.GetFileVersion(strBuild_Q);
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Start, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance", "Version of " + m_dllName + ": " + strBuild_Q);
        }
        catch
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance",  "Can't get version of " + m_dllName);
          strBuild_Q.Append("n.a.");
        }

        // Open runs under m_locker. m_IsInitialised is set even when Open returns an error code,
        // so Shutdown_Instance still calls Close.
        lock (m_locker)
        {
          string nowStr = "   ---------------  " + DateTime.Now.TimeOfDay.ToString();
          if (m_VTGLogging)
            VTG2Logging("before Open" + nowStr);
          if (m_UseUSB)
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Start, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "", "Using USB instead of COM port");
          // USB uses port 0, which matches Ports.vp_USB. Otherwise the configured COM number is
          // truncated to a byte.
          result = VTG2Api.Open(m_UseUSB ? (byte)0 : (byte)(m_DeviceInfo.Port));

          if (m_VTGLogging)
            VTG2Logging("after Open" + nowStr);
          m_IsInitialised = true;
        }
      }
      catch (Exception e)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance", "Open", e);
        ms_InInit = false;
        return ReturnCodes.Failure;
      }

      try
      {
        // Capabilities are probed only when Open succeeded or errors are being ignored.
        if (result == ErrorValues.ve_None || bIgnoreError)
        {
          VTG2Api.GetScreenDim(ref m_ScreenDim);
          if (m_VTGLogging)
            VTG2Logging("GetScreenDim " + m_ScreenDim.Columns.ToString() + ", " + m_ScreenDim.Lines.ToString());

          // Satellite support gates DistLateral, SatDistOnOff and satellite writes in SetDistance.
          m_HasSatDistance = VTG2Api.SatelliteAvail();
          if (m_VTGLogging)
            VTG2Logging("SatelliteAvail " + m_HasSatDistance.ToString());

          // InclLoggingAvail and DCR1Avail are only logged; no flag stores them.
          bBoolValue = VTG2Api.InclLoggingAvail();
          if (m_VTGLogging)
            VTG2Logging("InclLoggingAvail" + bBoolValue.ToString());

          // Temperature support gates InclMax and the temperature poll.
          m_HasTemperature = VTG2Api.TempLoggingAvail();
          if (m_VTGLogging)
            VTG2Logging("TempLoggingAvail " + m_HasTemperature.ToString());

          bBoolValue = VTG2Api.DCR1Avail();
          if (m_VTGLogging)
            VTG2Logging("DCR1Avail " + bBoolValue.ToString());

          strBuild = new StringBuilder(150);
          VTG2Api.GetIdentifier(strBuild);
          if (m_VTGLogging)
            VTG2Logging("GetIdentifier " + strBuild);

          // Open failed but the failure is ignored: the probe results are replaced by a fixed
          // identifier, 10 lines by 40 columns, and satellite support. result is then reset so the
          // rest of init proceeds as if Open had succeeded.
          if (result != ErrorValues.ve_None && bIgnoreError)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DBDebug, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance", "Initialize() InitError ignored !!!");
            strBuild = new StringBuilder("RICO-SC-CAM V3.9 05/05/11");
            m_ScreenDim.Lines = 10;
            m_ScreenDim.Columns = 40;
            m_HasSatDistance = true;
            result = ErrorValues.ve_None;
          }

          // The device ID joins the identifier, the library name and the file version. Its second
          // space-separated token feeds GetFWVersion.
          m_VersionInfo = strBuild.ToString() + ", " + m_dllName + ": " + strBuild_Q.ToString();
          m_FWVersion = GetFWVersion(m_VersionInfo);
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Start, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance", "id string: " + m_VersionInfo);
          // Radial-scan support is inferred from the identifier substring. The watchdog needs
          // radial scan and firmware 3.00 or later, i.e. m_FWVersion >= 300.
          m_HasRadialScan = m_VersionInfo.Contains("RICO-SC");  // Radial = RICO-SC
          m_HasWatchdog = ((m_FWVersion >= 300) && m_HasRadialScan);
          // 0xFF stays until the first GetWatchdog poll.
          m_WDStatus = 0xFF;
          // Screen size decides colour support, overriding the HasColors setting. A 10x40 screen
          // has colours because 40 > 30; a 16x30 screen does not. Non-PS always has colours.
          m_HasColors = ((m_ScreenDim.Lines > 16) || (m_ScreenDim.Columns > 30));
          if (!m_isPS)
            m_HasColors = true;

          // Colour settings are ConsoleColor indices; TranslateColor turns them into device values
          // and TranslateTransparency inverts the alpha scale.
          if (m_HasColors)
          {
            m_txColor = TranslateColor((int)Settings.GetDeviceSetting(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName));
            m_bkColor = TranslateColor((int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName));
            m_bkTransparency = TranslateTransparency((int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackTransparency, m_DeviceInfo.InternalName));
            // Identical foreground and background colours fall back to white on black with
            // vtt_Full.
            if (m_txColor == m_bkColor)
            {
              m_txColor = (byte)ColorValues.vtc_White;
              m_bkColor = (byte)ColorValues.vtc_Black;
              m_bkTransparency = (byte)TransparencyValues.vtt_Full;
            }
            m_StatusColor = TranslateColor((int)Settings.GetDeviceSetting(Settings.DevSettings.StatusForeColor, m_DeviceInfo.InternalName));
            m_StatusBkColor = TranslateColor((int)Settings.GetDeviceSetting(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName));
            m_StatusBkTransparency = TranslateTransparency((int)Settings.GetDeviceSetting(Settings.DevSettings.StatusBackTransparency, m_DeviceInfo.InternalName));
            // The status line uses the same fallback with white on blue and vtt_Semi.
            if (m_StatusColor == m_StatusBkColor)
            {
              m_StatusColor = (byte)ColorValues.vtc_White;
              m_StatusBkColor = (byte)ColorValues.vtc_Blue;
              m_StatusBkTransparency = (byte)TransparencyValues.vtt_Semi;
            }
            m_SemiTransparencyValue = (byte)(int)Settings.GetDeviceSetting(Settings.DevSettings.SemiTransparencyValue, m_DeviceInfo.InternalName);
            // Any alpha other than vtt_Full or vtt_None is replaced by the configured semi level,
            // so only three alpha states leave init.
            if (m_bkTransparency != (byte)TransparencyValues.vtt_Full && m_bkTransparency != (byte)TransparencyValues.vtt_None)
            {
              m_bkTransparency = TranslateTransparency(m_SemiTransparencyValue);
            }
            if (m_StatusBkTransparency != (byte)TransparencyValues.vtt_Full && m_StatusBkTransparency != (byte)TransparencyValues.vtt_None)
            {
              m_StatusBkTransparency = TranslateTransparency(m_SemiTransparencyValue);
            }
            // Pushes the loaded attributes. A negative index updates the device without writing
            // settings. The PS setters also skip the sample text, but the Rausch setter writes it.
            if (m_isPS)
            {
              SetTextBackColor(-1);
              SetStatusBackColor(-1);
            }
            else
            {
              m_TextOutlined = Settings.GetDeviceSettingBool(Settings.DevSettings.TextOutlined, m_DeviceInfo.InternalName);
              SetTextBackColorRausch(-1);
            }
          }
        }
        else
          m_DisableBackgroundTask = true;

        // Only reached with an error code when IgnoreInitError is off, because the ignore path
        // reset result above.
        if (result != ErrorValues.ve_None)
        {
          clsLogging.WriteMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance", "Open() returned " + result.ToString());
          ms_InInit = false;
          return ReturnCodes.InitCommunicationFailure;
        }
        // Panning probe: m_HasPan depends only on whether the call throws, not on its error code.
        try
        {
          bBoolValue = VTG2Api.GetHeadPanning(ref m_valPanPosition) == ErrorValues.ve_None;
          m_HasPan = true;
        }
        catch
        {
          m_HasPan = false;
        }

        // Success: mark the device connected, release the init guard and let the background task
        // run.
        m_ConnectionFlag = true;
        ms_InInit = false;
        m_DisableBackgroundTask = false;
        return ReturnCodes.Success;

      }
      catch (Exception e)
      {
        // Any throw after Open lands here. The background task stays disabled, but m_IsInitialised
        // remains set so Shutdown_Instance still closes.
        ms_InInit = false;
        clsLogging.WriteException(clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Init_Instance", "after Open", e);
        return ReturnCodes.InitVersionRetrieve;
      }

    }

    /// <summary>
    /// For Rausch equipment, sends the stored delta mode to the device, or false on first use. The
    /// static flag carries the mode across re-inits.
    /// </summary>
    internal override ReturnCodes 
      PostInit_Instance()
    {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Start, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "PostInit_Instance", "");
        ReturnCodes ret = ReturnCodes.Success;
        if (m_RauschEquipment)
        {
            if (!m_RauschDeltaModeSet)
                ret = SetRauschDelta(false);
            else
                ret = SetRauschDelta(m_RauschDeltaMode);
        }
        return ret;
    }


    /// <summary>
    /// Closes the library under m_locker, so a running background poll finishes first. Does nothing
    /// while any instance is inside Init_Instance.
    /// </summary>
    internal override void      
      Shutdown_Instance()
    {
      if (ms_InInit)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DBDebug, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Shutdown_Instance", "In Init(). Returning");
        return;
      }

      try
      {
        // Set before taking the lock, so a poll that gets the lock next sees it and returns
        // without calling the device.
        m_DisableBackgroundTask = true;
        string nowStr = "   ---------------  " + DateTime.Now.TimeOfDay.ToString();
        if (m_VTGLogging)
            VTG2Logging("before Close" + nowStr);
        if (m_VTGLogging && ml_BackgroundTask_AlreadyIn)
            VTG2Logging("before Close, waiting for background task finished");
        lock (m_locker)
        {
          // Close is skipped when Open was never attempted; the flag is cleared either way.
          if (m_IsInitialised)
          {
            if (m_VTGLogging)
              VTG2Logging("calling Close" + nowStr);
            VTG2Api.Close();

            if (m_VTGLogging)
              VTG2Logging("after Close" + nowStr);
          }
          else if (m_VTGLogging)
            VTG2Logging("Close not called, because Open was not called" + nowStr);
          m_IsInitialised = false;
        }
      }
      catch (Exception e)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Shutdown_Instance", "", e);
      }
    }


    /// <summary>
    /// Reports which commands ExecuteFunction_Instance may run, given the probed capabilities.
    /// Functions not listed are FunctionNotAvailable.
    /// </summary>
    internal override ReturnCodes 
      CheckFunction_Instance(Functions functionID)
    {
      switch (functionID) 
      {
        case Functions.ClearScreen:
        case Functions.WriteOSDText: 
        case Functions.DeleteOSDText: 
        case Functions.WriteOSDTextLine: 
        case Functions.WriteOSDMask: 
        case Functions.WriteCharset:
        case Functions.SendTextToStatusLine:
        case Functions.DefaultCharsetTable:
        case Functions.ShowOSDIDText:
        case Functions.OSDObjectOnOff:
        case Functions.OSDObjectToggle:
        case Functions.OSDObjectIndexToggle:
        case Functions.SetAppDistanceUnit:
        case Functions.OSDSetDateandTime:
            return ReturnCodes.Success;

        // Colour index setters need colour support. The Rausch toggles also need the non-PS
        // library, and the status colours need the PS library.
        case Functions.SetOSDTextColorIndex:
        case Functions.SetOSDTextBackColorIndex:
            return m_HasColors ? ReturnCodes.Success : ReturnCodes.FunctionNotAvailable;

        case Functions.ToggleTextAllBWRausch:
        case Functions.ToggleTextAllBgOnOffRausch:
            return (m_HasColors && (!m_isPS)) ? ReturnCodes.Success : ReturnCodes.FunctionNotAvailable;

        case Functions.SetOSDStatusColorIndex:
        case Functions.SetOSDStatusBackColorIndex:
            return (m_HasColors && m_isPS) ? ReturnCodes.Success : ReturnCodes.FunctionNotAvailable;

        // These commands depend on the probed radial-scan, satellite, watchdog and
        // Rausch-equipment flags.
        case Functions.RadialScanOnOff:
            return m_HasRadialScan ? ReturnCodes.Success : ReturnCodes.FunctionNotAvailable;

        case Functions.SatDistOnOff:
            return m_HasSatDistance ? ReturnCodes.Success : ReturnCodes.FunctionNotAvailable;

        case Functions.ResetAlarm:
            return m_HasWatchdog ? ReturnCodes.Success : ReturnCodes.FunctionNotAvailable;

        case Functions.DtecRauschDelta:
            return m_RauschEquipment ? ReturnCodes.Success : ReturnCodes.FunctionNotAvailable;

        case Functions.Test:
        case Functions.Test2:
            return ReturnCodes.Success;

      }
      return ReturnCodes.FunctionNotAvailable;
    }

    /// <summary>
    /// Runs one command under m_locker. i1, i2, i3 and s carry command-specific arguments, for
    /// example position, colour mix and text for WriteOSDText, or object ID and on/off for
    /// OSDObjectOnOff.
    /// </summary>
    internal override ReturnCodes 
      ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
    {
      lock (m_locker)
      {
        switch (functionID)
        {
          case Functions.ClearScreen:
            return ClearScreen();

          case Functions.WriteOSDText:
            return WriteTextXY(i1, i2, i3, s, true);

          case Functions.DeleteOSDText:
            return DeleteTextXY(i1, i2, i3);

          case Functions.WriteOSDTextLine:
            return WriteTextYTime(i1, i2, s);

          case Functions.WriteOSDMask :
            return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

          case Functions.SendTextToStatusLine:
            return WriteOSDStatusLine(s, i1);

          case Functions.SetOSDTextColorIndex:
            // Colour setters go to the PS or Rausch variant, depending on the library in use.
            return m_isPS ? SetTextColor(i1) : SetTextColorRausch(i1);

          case Functions.SetOSDTextBackColorIndex:
            return m_isPS ? SetTextBackColor(i1) : SetTextBackColorRausch(i1);

          case Functions.ToggleTextAllBWRausch:
            return ToggleTextAllBWRausch();

          case Functions.ToggleTextAllBgOnOffRausch:
            return ToggleTextAllBgOnOffRausch();

          case Functions.SetOSDStatusColorIndex:
            return SetStatusColor(i1);

          case Functions.SetOSDStatusBackColorIndex:
            return SetStatusBackColor(i1);

          case Functions.ShowOSDIDText:
            return ShowIDText();

          case Functions.OSDObjectToggle:
            return ObjectToggle((OSDObjects)i1);

          case Functions.OSDObjectOnOff:
            // Any nonzero i2 switches the object on.
            return ObjectOnOff((OSDObjects)i1, (i2 == 0) ? false : true);

          case Functions.OSDObjectIndexToggle:
            return ObjectIndexToggle((OSDObjects)i1);

          case Functions.SetAppDistanceUnit:
            return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

          case Functions.OSDSetDateandTime:
            return SetDateAndTime();

          case Functions.SatDistOnOff:
            // A nonzero i1 turns satellite operation on.
            return SatOpOnOff(i1 != 0);

          case Functions.WriteCharset:
            WriteCharset();
            return ReturnCodes.Success;

          case Functions.DefaultCharsetTable:
            WriteCharset(11, 5);
            return ReturnCodes.Success;

          case Functions.RadialScanOnOff:
            return RadialScanOnOff((i1 != 0));

          case Functions.ResetAlarm:
            return ResetAlarm();

          case Functions.DtecRauschDelta:
            return SetRauschDelta(i1 != 0);

          case Functions.Test:
            return test1();

          case Functions.Test2:
            return test2();

        }
      }
      // Reached for functions the switch does not list.
      return ReturnCodes.FunctionNotAvailable;

    }

    /// <summary>
    /// Values readable with the probed capabilities: DistLateral needs satellite support, InclMax
    /// temperature, DistOb1Address the watchdog, and DistOb2Address radial scan.
    /// </summary>
    internal override ReturnCodes
      CheckValue_Instance(Values valueID)
    {
      switch (valueID) {
        case  Values.DistLongit:
        case  Values.Inclination:
        case  Values.DistTotal:
        case  Values.Angle:
        case  Values.HeadPanning:
        case Values.HeadRotation:
            return ReturnCodes.Success;

        case  Values.DistLateral:
          if (m_HasSatDistance)
              return ReturnCodes.Success;
          break;

        case  Values.InclMax:
          if (m_HasTemperature)
              return ReturnCodes.Success;
          break;

        case  Values.DistOb1Address:
            if (m_HasWatchdog)
                return ReturnCodes.Success;
            break;
        case  Values.DistOb2Address:
            if (m_HasRadialScan)
                return ReturnCodes.Success;
            break;
      }
      return ReturnCodes.FunctionNotAvailable;
    }

    /// <summary>
    /// Returns cached values under m_locker without calling the device. IsValid mirrors the
    /// connection flag and is set false when the capability is missing; unknown IDs return -999999
    /// and invalid.
    /// </summary>
    internal override double
      GetValue_Instance(Values valueID, out bool IsValid)
    {
      double ret = 0.0;

      lock (m_locker)
      {
        IsValid = m_ConnectionFlag;
        switch (valueID) 
        {
          case Values.DistLongit:
            // In Rausch delta mode without satellite operation, the longitudinal and lateral
            // distances swap sources. SetValue_Instance applies the same swap.
            ret = (m_RauschDeltaMode && !m_SatOperation) ? m_valDistanceSat : m_valDistanceMain;
            break;

          case Values.DistLateral:
            if (m_HasSatDistance)
            {
              ret = (m_RauschDeltaMode && !m_SatOperation) ? m_valDistanceMain : m_valDistanceSat;
            }
            else
              IsValid = false;
            break;

          case Values.DistTotal:
            ret = m_valDistanceTotal;
            break;

          case Values.Inclination:
            ret = m_valInclination;
            break;

          case Values.Angle:
            ret = m_valInclination_dev;
            break;

          // InclMax reports the polled temperature, in Celsius according to GetValueUnit_Instance.
          case Values.InclMax:
            if (m_HasTemperature)
              ret = m_valTemperature;
            else
              IsValid = false;
            break;

          case Values.HeadPanning:
            ret = m_valPanPosition;
            break;

          case Values.HeadRotation:
            ret = m_valRotationPosition;
            break;

          // Reported as the raw status byte, which is 0xFF until the first poll.
          case Values.DistOb1Address:   // Watch-Dog
            if (m_HasWatchdog)
            {
                ret = m_WDStatus;
            }
            else
                IsValid = false;
            break;


          case Values.DistOb2Address:
            if (m_HasRadialScan)
                ret = m_valRadScanStatus;
            else
                IsValid = false;
            break;
          default:
            ret = -999999;
            IsValid = false;
            break;
        }
      }
      return ret;
    }

    /// <summary>
    /// Adds the device timestamp of the last GetValues poll for the two distances. Both share one
    /// timestamp; all other values, and invalid ones, get -1.
    /// </summary>
    internal override double
      GetValueTimestamp_Instance(Values valueID, out int timestamp, out bool IsValid)
    {
        double val;
        val = GetValue_Instance(valueID, out IsValid);
        if (!IsValid)
        {
            timestamp = -1;
            return val;
        }
        switch (valueID)
        {
            case Values.DistLongit:
                timestamp = m_valDistanceMainTS;
                break;

            case Values.DistLateral:
                timestamp = m_valDistanceSatTS;
                break;
            default:
                timestamp = -1;
                break;
        }
        return val;
    }

    /// <summary>
    /// Units for each value. Every ID not listed, including the distances, reports Meter.
    /// </summary>
    internal override MeasuringUnits 
      GetValueUnit_Instance(Values valueID)
    {
      switch (valueID) 
      {
        case Values.Angle:
          return MeasuringUnits.Grad;

        case Values.InclMax:
          return MeasuringUnits.Celsius;

        case Values.DistOb1Address:
        case Values.DistOb2Address:
          return MeasuringUnits.Raw;

        case Values.HeadPanning:
        case Values.HeadRotation:
          return MeasuringUnits.Grad;

        default:
          return MeasuringUnits.Meter;
      }

    }
    /// <summary>
    /// Only the two distances can be set, and the lateral one only with satellite support.
    /// </summary>
    internal override ReturnCodes CheckValueSet_Instance(Values valueID)
    {
        switch (valueID)
        {
            case Values.DistLongit:
                return ReturnCodes.Success;
            case Values.DistLateral:
                if (m_HasSatDistance)
                    return ReturnCodes.Success;
                break;
        }
        return ReturnCodes.FunctionNotAvailable;
    }

    /// <summary>
    /// Writes distances under m_locker. The delta-mode swap matches GetValue_Instance, so a value
    /// written to DistLongit reads back from DistLongit.
    /// </summary>
    internal override ReturnCodes
      SetValue_Instance(Values valueID, double value)
    {
      lock (m_locker)
      {
        switch (valueID)
        {
          case Values.DistLongit:
            if ((m_RauschDeltaMode) && (!m_SatOperation))
              return SetDistance(value, true);
            else
              return SetDistance(value, false);

          case Values.DistLateral:
            if ((m_RauschDeltaMode) && (!m_SatOperation))
              return SetDistance(value, false);
            else
              return SetDistance(value, true);

          case Values.DistTotal:
            return SetTotalDistance(value);
        }
      }
      return ReturnCodes.FunctionNotAvailable;
    }

    /// <summary>
    /// Support matrix for OSD objects. Overlay, title and status lines are supported only on PS.
    /// Fields 1-3 need EnableAllFields; fields 4-5 are also supported on PS without colours, 6-9 on
    /// any PS, and 10-15 on PS with colours. Objects not listed keep the ObjectTableEntry defaults.
    /// </summary>
    internal override ObjectTableEntry
      CheckObject_Instance(OSDObjects objectID)
    {
      ObjectTableEntry objEntry = new ObjectTableEntry(objectID);
      switch (objectID) 
      {
        case  OSDObjects.ScreenOverlay:
            if (m_isPS)
            {
                objEntry.Supported = true;
                objEntry.CanToggle = true;
                objEntry.CanOnOff = true;
                objEntry.CanPosition = false;
                objEntry.CanToggleContent = false;
                objEntry.CanFormat = false;
            }
            break;

        case OSDObjects.TitleLine:
        case OSDObjects.Statusline1:
        case OSDObjects.Statusline2:
            if (m_isPS)
            {
                objEntry.Supported = true;
                objEntry.CanToggle = true;
                objEntry.CanOnOff = true;
                objEntry.CanPosition = false;
                objEntry.CanToggleContent = false;
                objEntry.CanFormat = false;
            }
            break;

        // Fields allow content toggling through ObjectIndexToggle; the overlay and lines do not.
        case OSDObjects.Field1:
        case OSDObjects.Field2:
        case OSDObjects.Field3:
            if (m_EnableAllFields)
            {
              objEntry.Supported = true;
              objEntry.CanToggle = true;
              objEntry.CanOnOff = true;
              objEntry.CanPosition = false;
              objEntry.CanToggleContent = true;
              objEntry.CanFormat = false;
            }
            break;

        case OSDObjects.Field4:
        case OSDObjects.Field5:
          if (m_EnableAllFields || ((!m_HasColors) && m_isPS))
          {
            objEntry.Supported = true;
            objEntry.CanToggle = true;
            objEntry.CanOnOff = true;
            objEntry.CanPosition = false;
            objEntry.CanToggleContent = true;
            objEntry.CanFormat = false;
          }
          break;

        case OSDObjects.Field6:
        case OSDObjects.Field7:
        case OSDObjects.Field8:
        case OSDObjects.Field9:
          if (m_EnableAllFields || m_isPS)
          {
            objEntry.Supported = true;
            objEntry.CanToggle = true;
            objEntry.CanOnOff = true;
            objEntry.CanPosition = false;
            objEntry.CanToggleContent = true;
            objEntry.CanFormat = false;
          }
          break;

        case OSDObjects.Field10:
        case OSDObjects.Field11:
        case OSDObjects.Field12:
        case OSDObjects.Field13:
        case OSDObjects.Field14:
        case OSDObjects.Field15:
          if (m_EnableAllFields || (m_HasColors && m_isPS))
          {
            objEntry.Supported = true;
            objEntry.CanToggle = true;
            objEntry.CanOnOff = true;
            objEntry.CanPosition = false;
            objEntry.CanToggleContent = true;
            objEntry.CanFormat = false;
          }
          break;
      }
      return objEntry;
    }


    /// <summary>
    /// Answers feature queries with the screen size, whether a colour index is valid, and
    /// capability flags. Functions not listed return 0.
    /// </summary>
    internal override int 
      QueryFeature_Instance(Functions functionID, int i1)
    {
      switch (functionID) 
      {
        case Functions.GetOSDScreenWidth:
            return m_ScreenDim.Columns;
        case Functions.GetOSDScreenHeight:
            return m_ScreenDim.Lines;

        case Functions.TestOSDTextColorIndex:
            // Valid indices depend on the library: 0-15 except 3 on PS, black or white only on
            // Rausch.
            return m_isPS ? TestTextColor(i1) : TestTextColorRausch(i1);
  
        case Functions.TestOSDTextBackColorIndex:
            return m_isPS ? TestTextBackColor(i1) : TestTextBackColorRausch(i1);

        // The "30" variants always use the PS colour tests, whatever library is loaded.
        case Functions.TestOSDTextColorIndex30:
            return TestTextColor(i1);
  
        case Functions.TestOSDTextBackColorIndex30:
            return TestTextBackColor(i1);

        case Functions.HasOSDStatusColors:
            return m_isPS ? 1 : 0;
  
        case Functions.OSDHasSatDistance:
            return 1;

        case Functions.OSDHasRadialScan:
            return 0;

        case Functions.RauschTextBackColor:
            return m_isPS ?
                0 : 0;

        case Functions.PSVTGHasWatchDog:
            return 0;

        case Functions.PSVTGHasRadialScan:
            return 0;

        case Functions.DtecRauschDelta:
            return (m_RauschDeltaMode) ? 1 : 0;
      }
      return 0;
    }

    /// <summary>
    /// The combined identifier string built in Init_Instance.
    /// </summary>
    internal override string GetDeviceID()
    {
      return m_VersionInfo;
    }

    #endregion

    #region Members
    private ReturnCodes ShowIDText()
    {
        ClearScreen();
        WriteTextXY(1, 2, 0, m_VersionInfo, false);
        return ReturnCodes.Success;
    }

    /// <summary>
    /// A failed ClearScreen only increments m_Timeouts; the caller still gets Success, as with the
    /// other OSD commands here.
    /// </summary>
    private ReturnCodes ClearScreen()
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      if (VTG2Api.ClearScreen() != ErrorValues.ve_None)
      {
          m_Timeouts++;
      }
      if (m_VTGLogging)
        VTG2Logging("ClearScreen");
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Writes text at a 1-based (X, Y). Y is checked against Lines before the offset is applied,
    /// and on PS the text is clipped to the screen width. Example: with 40 columns, X=36 becomes
    /// 35, so a 10-character text is cut to 5 characters.
    /// </summary>
    private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
    {
      if (m_CommStopped || Y > m_ScreenDim.Lines)
        return ReturnCodes.Success;
        X = X + cScreenXOffset;
        Y = Y + cScreenYOffset;

        // An X at or past the right edge gives Max(0, ...) = 0, so the text becomes empty and the
        // early return below skips the device call.
        if (m_isPS && (((X) + Text.Length) > (m_ScreenDim.Columns))) 
                Text = Text.Substring(0, Math.Max(0, m_ScreenDim.Columns - X));


        if (Text.Length == 0)
            return ReturnCodes.Success;
    
        // The library takes the line before the column.
        var result = VTG2Api.WriteTextXY(Y, X, Text);
        if (m_VTGLogging)
            VTG2Logging("WriteTextXY #" + Text + "#, " + X.ToString() + ", " + Y.ToString());
        if (result != ErrorValues.ve_None)
        {
            m_Timeouts++;
            VTG2Logging("WriteTextXY Error " + ((int)result).ToString() + ", " + result.ToString());
        }
        return ReturnCodes.Success;
    }
    
    /// <summary>
    /// Overwrites Length characters at (X, Y) with the character m_encoding decodes from byte 96,
    /// drawn with alpha vtt_Full, then restores the normal edit alpha. A Length of 0 sends nothing.
    /// </summary>
    private ReturnCodes DeleteTextXY(int X, int Y, int Length)
    {
      if (m_HasColors)
        VTG2Api.SetEditAttr((byte)m_txColor, (byte)m_bkColor, (byte)TransparencyValues.vtt_Full, (byte)TextStyleValues.vts_Normal);

       char[] sBlank = m_encoding.GetChars(new byte[]{96});
       WriteTextXY(X, Y, 0, new string(sBlank[0], Length), false);
       if (m_HasColors)
        VTG2Api.SetEditAttr((byte)m_txColor, (byte)m_bkColor, (byte)m_bkTransparency, (byte)TextStyleValues.vts_Normal);

      return ReturnCodes.Success;
    }

    /// <summary>
    /// Sets the title line. Empty text becomes one space, and longer text is cut to Columns.
    /// </summary>
    private ReturnCodes 
      WriteOSDStatusLine(String Text, int Alignment)
    {
      if (m_CommStopped)
          return ReturnCodes.Success;
        if (Text.Length == 0)
            Text = " ";
        if (Text.Length > m_ScreenDim.Columns)
            Text = Text.Substring(0, m_ScreenDim.Columns);
        if (VTG2Api.SetTitle(Text) != ErrorValues.ve_None)
        {
            m_Timeouts++;
        }
        if (m_VTGLogging)
            VTG2Logging("SetTitle");
      return ReturnCodes.Success;
    }

    /// <summary>
    /// PS text colour. Indexes 16 and above become 0 (black). The index is saved to settings,
    /// translated and sent with the current background, then the sample "12345 " is written at
    /// (10,10).
    /// </summary>
    private ReturnCodes 
      SetTextColor(int colorIndex)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      if (colorIndex >= 16)
        colorIndex = 0;
      Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName);
      m_txColor = TranslateColor(colorIndex);
      ErrorValues result = VTG2Api.SetEditAttr(m_txColor, m_bkColor, m_bkTransparency, (byte)TextStyleValues.vts_Normal);
      if (m_VTGLogging)
        VTG2Logging("SetEditAttr");
      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
      }
      WriteTextXY(10, 10, 0, "12345 ", false);
      return ReturnCodes.Success;
    }

    /// <summary>
    /// PS background. Index 16 keeps the background colour and sets the alpha from vtt_None's value
    /// 15, which translates to device vtt_Full. Index 17 keeps the colour with the semi level. Any
    /// other index sets both colour and alpha, saving setting 0, which translates to vtt_None. A
    /// negative index only re-sends the current attributes.
    /// </summary>
    private ReturnCodes 
      SetTextBackColor(int colorIndex)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;


      if (colorIndex >= 0)
      {
          byte newBkColor = TranslateColor(colorIndex);
          // Settings store the inverted 0-15 scale that TranslateTransparency reverses, so saving
          // 15 here restores vtt_Full on the next init.
          if (newBkColor == (byte)ColorValues.vtc_Black + 16)
          {
              m_bkTransparency = TranslateTransparency((int)Device_PSVTG2.TransparencyValues.vtt_None);
              Settings.SetDeviceSetting(Settings.DevSettings.TextBackTransparency, (int)Device_PSVTG2.TransparencyValues.vtt_None, m_DeviceInfo.InternalName);
          }
          else if (newBkColor == (byte)ColorValues.vtc_Black + 17)
          {
              m_bkTransparency = TranslateTransparency(m_SemiTransparencyValue);
             Settings.SetDeviceSetting(Settings.DevSettings.TextBackTransparency, m_SemiTransparencyValue, m_DeviceInfo.InternalName);

          }
          else
          {
              m_bkTransparency = TranslateTransparency((int)TransparencyValues.vtt_Full);
              m_bkColor = newBkColor;
              Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, colorIndex, m_DeviceInfo.InternalName);
              Settings.SetDeviceSetting(Settings.DevSettings.TextBackTransparency, 0, m_DeviceInfo.InternalName);
          }
      }

      ErrorValues result = VTG2Api.SetEditAttr(m_txColor, m_bkColor, m_bkTransparency, (byte)TextStyleValues.vts_Normal);

      if (m_VTGLogging)
        VTG2Logging("SetEditAttr");
      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
      }
      // The sample write happens only for real colour changes, not for the re-send done at init.
      if (colorIndex >= 0)
        WriteTextXY(10, 10, 0, "12345 ", false);
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Rausch text colour. The background byte is always black; the chosen background is expressed
    /// through alpha and style instead.
    /// </summary>
    private ReturnCodes 
      SetTextColorRausch(int colorIndex)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName);
      m_txColor = TranslateColor(colorIndex);
      TransparencyValues trpVal;
      TextStyleValues styleVal;

      // Black and white backgrounds give vtt_Full with normal style. Sentinel 16 gives vtt_None,
      // underlined when outlining is on. Sentinel 17 gives vtt_Semi. Any other value behaves like
      // 16.
      switch (m_bkColor)
      {
          case (byte)ColorValues.vtc_Black:
              trpVal = TransparencyValues.vtt_Full;
              styleVal = TextStyleValues.vts_Normal;
              break;
          case (byte)ColorValues.vtc_White:
              trpVal = TransparencyValues.vtt_Full;
              styleVal = TextStyleValues.vts_Normal;
              break;

          case (byte)ColorValues.vtc_Black + 16:
              trpVal = TransparencyValues.vtt_None;
              styleVal = m_TextOutlined ? TextStyleValues.vts_Underline : TextStyleValues.vts_Normal;
              break;

          case (byte)ColorValues.vtc_Black + 17:
              trpVal = TransparencyValues.vtt_Semi;
              styleVal = TextStyleValues.vts_Normal;
              break;

          default:
              trpVal = TransparencyValues.vtt_None;
              styleVal = m_TextOutlined ? TextStyleValues.vts_Underline : TextStyleValues.vts_Normal;
              break;
      }

      ErrorValues result = VTG2Api.SetEditAttr(m_txColor,
                                                       (byte)ColorValues.vtc_Black,
                                                       (byte)trpVal,
                                                       (byte)styleVal);
      if (m_VTGLogging)
          VTG2Logging("SetEditAttr AFo: " + ((ColorValues)m_txColor).ToString() + ", AAl: " + trpVal.ToString() + ", ASt: " + styleVal.ToString());
      WriteTextXY(10, 10, 0, "12345 ", false);
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Rausch background. Uses the same alpha and style table as SetTextColorRausch and keeps text
    /// readable: black text on black becomes white, and white text on white becomes black. A
    /// negative index keeps the current background and does not save settings.
    /// </summary>
    private ReturnCodes 
      SetTextBackColorRausch(int colorIndex)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;

      if (colorIndex >= 0)
      {
        Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, colorIndex, m_DeviceInfo.InternalName);
        m_bkColor = TranslateColor(colorIndex);
      }
      TransparencyValues trpVal;
      TextStyleValues styleVal;

      switch (m_bkColor)
      {
          case (byte)ColorValues.vtc_Black:
              if (m_txColor == 0)
                  m_txColor = (byte)ColorValues.vtc_White;  
              trpVal = TransparencyValues.vtt_Full;
              styleVal = TextStyleValues.vts_Normal;
              break;
          case (byte)ColorValues.vtc_White:
              if (m_txColor == (byte)ColorValues.vtc_White)
                  m_txColor = (byte)ColorValues.vtc_Black;
              trpVal = TransparencyValues.vtt_Full;
              styleVal = TextStyleValues.vts_Normal;
              break;

          case (byte)ColorValues.vtc_Black + 16:
              trpVal = TransparencyValues.vtt_None;
              styleVal = m_TextOutlined ? TextStyleValues.vts_Underline : TextStyleValues.vts_Normal;
              break;

          case (byte)ColorValues.vtc_Black + 17:
              trpVal = TransparencyValues.vtt_Semi;
              styleVal = TextStyleValues.vts_Normal;
              break;

          default:
              trpVal = TransparencyValues.vtt_None;
              styleVal = m_TextOutlined ? TextStyleValues.vts_Underline : TextStyleValues.vts_Normal;
              break;
      }

      ErrorValues result = VTG2Api.SetEditAttr(m_txColor,
                                                       (byte)ColorValues.vtc_Black,
                                                       (byte)trpVal,
                                                       (byte)styleVal);
      if (m_VTGLogging)
          VTG2Logging("SetEditAttr AFo: " + ((ColorValues)m_txColor).ToString() + ", AAl: " + trpVal.ToString() + ", ASt: " + styleVal.ToString());
      WriteTextXY(10, 10, 0, "12345 ", false);
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Flips Rausch text between white and black; any non-black colour counts as white. ColorValues
    /// 0 and 15 are also ConsoleColor Black and White, so they pass through TranslateColor
    /// unchanged.
    /// </summary>
    private ReturnCodes
      ToggleTextAllBWRausch()
    {
        if (m_txColor == (byte)ColorValues.vtc_Black)
            SetTextColorRausch((byte)ColorValues.vtc_White);
        else//   vtc_White
            SetTextColorRausch((byte)ColorValues.vtc_Black);
       
        return ReturnCodes.Success;
    }

    /// <summary>
    /// When the background is off (sentinel 16), turns it on in the colour opposite the text: white
    /// behind black text, black otherwise. When it is on, turns it off.
    /// </summary>
    private ReturnCodes ToggleTextAllBgOnOffRausch()
    {
        if (m_bkColor == (byte)ColorValues.vtc_Black + 16)
        {
            if (m_txColor == (byte)ColorValues.vtc_Black)
                SetTextBackColorRausch((byte)ColorValues.vtc_White);
            else//   vtc_White
                SetTextBackColorRausch((byte)ColorValues.vtc_Black);
                
        }
        else
            SetTextBackColorRausch((byte)ColorValues.vtc_Black + 16);

        return ReturnCodes.Success;
    }

    /// <summary>
    /// PS status colour. With HighlightCriticalObjects on, the critical attribute set uses dark red
    /// with vtt_None; otherwise it equals the normal set.
    /// </summary>
    private ReturnCodes 
      SetStatusColor(int colorIndex)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      if (colorIndex >= 16)
        colorIndex = 0;
      Settings.SetDeviceSetting(Settings.DevSettings.StatusForeColor, colorIndex, m_DeviceInfo.InternalName);
      m_StatusColor = TranslateColor(colorIndex);
      byte newStatusBkColor = m_HighlightCriticalObjects ? (byte)ColorValues.vtc_DarkRed : m_StatusBkColor;
      byte newStatusBkTransparency   = m_HighlightCriticalObjects ? (byte)TransparencyValues.vtt_None   : m_StatusBkTransparency;
      ErrorValues result = VTG2Api.SetStatusAttr(m_StatusColor, m_StatusBkColor, m_StatusBkTransparency, (byte)TextStyleValues.vts_Normal,
                                   m_StatusColor, newStatusBkColor,   newStatusBkTransparency,     (byte)TextStyleValues.vts_Normal);
      if (m_VTGLogging)
        VTG2Logging("SetStatusAttr");
      if (result != ErrorValues.ve_None)
      {
          m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// PS status background, with the same 16/17 transparency handling as SetTextBackColor. A
    /// negative index only re-sends both attribute sets.
    /// </summary>
    private ReturnCodes 
      SetStatusBackColor(int colorIndex)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;

      byte newStatusBkColor;
      byte newStatusBkTransparency;
      if (colorIndex >= 0)
      {
          byte tempColor = TranslateColor(colorIndex);
          if (tempColor == (byte)ColorValues.vtc_Black + 16)
          {
              m_StatusBkTransparency = TranslateTransparency((int)Device_PSVTG2.TransparencyValues.vtt_None);
              Settings.SetDeviceSetting(Settings.DevSettings.StatusBackTransparency, (int)Device_PSVTG2.TransparencyValues.vtt_None, m_DeviceInfo.InternalName);
          }
          else if (tempColor == (byte)ColorValues.vtc_Black + 17)
          {
              m_StatusBkTransparency = TranslateTransparency(m_SemiTransparencyValue);
              Settings.SetDeviceSetting(Settings.DevSettings.StatusBackTransparency, m_SemiTransparencyValue, m_DeviceInfo.InternalName);
          }
          else
          {
              m_StatusBkTransparency = TranslateTransparency((int)Device_PSVTG2.TransparencyValues.vtt_Full);
              m_StatusBkColor = tempColor;
              Settings.SetDeviceSetting(Settings.DevSettings.StatusBackColor, colorIndex, m_DeviceInfo.InternalName);
              Settings.SetDeviceSetting(Settings.DevSettings.StatusBackTransparency, 0, m_DeviceInfo.InternalName);
          }
      }
      newStatusBkColor = m_HighlightCriticalObjects ? (byte)ColorValues.vtc_DarkRed : m_StatusBkColor;
      newStatusBkTransparency   = m_HighlightCriticalObjects ? (byte)TransparencyValues.vtt_None   : m_StatusBkTransparency;

      ErrorValues result = VTG2Api.SetStatusAttr(m_StatusColor, m_StatusBkColor, m_StatusBkTransparency, (byte)TextStyleValues.vts_Normal,
                                   m_StatusColor, newStatusBkColor,   newStatusBkTransparency,     (byte)TextStyleValues.vts_Normal);
      if (m_VTGLogging)
        VTG2Logging("SetStatusAttr");
      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Inverts the cached state and applies it. The cached fields are shifted by one, so TitleLine
    /// reads m_StateStatusline1.
    /// </summary>
    private ReturnCodes 
      ObjectToggle(OSDObjects obj)
    {
      bool bState;
      switch (obj)
      {
        case OSDObjects.ScreenOverlay:      bState = !m_StateScreen; break;
        case OSDObjects.TitleLine:          bState = !m_StateStatusline1; break;
        case OSDObjects.Statusline1:        bState = !m_StateStatusline2; break;
        case OSDObjects.Statusline2:        bState = !m_StateStatusline3; break;

        case OSDObjects.Field1:             bState = !m_StateField1; break;
        case OSDObjects.Field2:             bState = !m_StateField2; break;
        case OSDObjects.Field3:             bState = !m_StateField3; break;
        case OSDObjects.Field4:             bState = !m_StateField4; break;
        case OSDObjects.Field5:             bState = !m_StateField5; break;
        case OSDObjects.Field6:             bState = !m_StateField6; break;
        case OSDObjects.Field7:             bState = !m_StateField7; break;
        case OSDObjects.Field8:             bState = !m_StateField8; break;
        case OSDObjects.Field9:             bState = !m_StateField9; break;
        case OSDObjects.Field10:            bState = !m_StateField10; break;
        case OSDObjects.Field11:            bState = !m_StateField11; break;
        case OSDObjects.Field12:            bState = !m_StateField12; break;
        case OSDObjects.Field13:            bState = !m_StateField13; break;
        case OSDObjects.Field14:            bState = !m_StateField14; break;
        case OSDObjects.Field15:            bState = !m_StateField15; break;
        // Unknown objects request off, and ObjectOnOff then rejects them.
        default: bState = false; break;
      }
      return ObjectOnOff(obj, bState);
    }


    /// <summary>
    /// Switches one OSD object. The CanOnOff check through CheckObject_Instance returns
    /// FunctionNotSupported for unsupported objects without calling the device. The cached state is
    /// stored whatever the device returns, so the next toggle inverts the requested state.
    /// </summary>
    private ReturnCodes 
      ObjectOnOff(OSDObjects obj, Boolean bState)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      if (!CheckObject_Instance(obj).CanOnOff)
      {
        if (m_VTGLogging)
            VTG2Logging("Feature on/off not supported: " + obj.ToString());
        return ReturnCodes.FunctionNotSupported;
      }
      ErrorValues result;

      switch (obj)
      {
        case OSDObjects.ScreenOverlay:
          result = VTG2Api.Switch(SwitchFunctions.sf_OVERLAY, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_OVERLAY " + bState.ToString());
          m_StateScreen = bState;
          break;

        case OSDObjects.TitleLine:
          result = VTG2Api.Switch(SwitchFunctions.sf_TITLELINE, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_TITLELINE " + bState.ToString());
          m_StateStatusline1 = bState;
          break;

        case OSDObjects.Statusline1:
          result = VTG2Api.Switch(SwitchFunctions.sf_STATUSLINE1, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_STATUSLINE1 " + bState.ToString());
          m_StateStatusline2 = bState;
          break;

        case OSDObjects.Statusline2:
          result = VTG2Api.Switch(SwitchFunctions.sf_STATUSLINE2, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_STATUSLINE2 " + bState.ToString());
          m_StateStatusline3 = bState;
          break;

        case OSDObjects.Field1:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD1, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD1 " + bState.ToString());
          m_StateField1 = bState;
          break;

        case OSDObjects.Field2:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD2, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD2 " + bState.ToString());
          m_StateField2 = bState;
          break;

        case OSDObjects.Field3:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD3, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD3 " + bState.ToString());
          m_StateField3 = bState;
          break;

        case OSDObjects.Field4:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD4, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD4 " + bState.ToString());
          m_StateField4 = bState;
          break;

        case OSDObjects.Field5:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD5, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD5 " + bState.ToString());
          m_StateField5 = bState;
          break;

        case OSDObjects.Field6:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD6, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD6 " + bState.ToString());
          m_StateField6 = bState;
          break;

        case OSDObjects.Field7:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD7, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD7 " + bState.ToString());
          m_StateField7 = bState;
          break;

        case OSDObjects.Field8:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD8, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD8 " + bState.ToString());
          m_StateField8 = bState;
          break;

        case OSDObjects.Field9:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD9, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD9 " + bState.ToString());
          m_StateField9 = bState;
          break;

        case OSDObjects.Field10:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD10, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD10 " + bState.ToString());
          m_StateField10 = bState;
          break;

        case OSDObjects.Field11:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD11, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD11 " + bState.ToString());
          m_StateField11 = bState;
          break;

        case OSDObjects.Field12:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD12, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD12 " + bState.ToString());
          m_StateField12 = bState;
          break;

        case OSDObjects.Field13:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD13, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD13 " + bState.ToString());
          m_StateField13 = bState;
          break;

        case OSDObjects.Field14:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD14, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD14 " + bState.ToString());
          m_StateField14 = bState;
          break;

        case OSDObjects.Field15:
          result = VTG2Api.Switch(SwitchFunctions.sf_FIELD15, bState);
          if (m_VTGLogging)
            VTG2Logging("Switch sf_FIELD15 " + bState.ToString());
          m_StateField15 = bState;
          break;

        default:
          return ReturnCodes.InvalidObject;
      }
      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
        VTG2Logging("Switch field Error " + ((int)result).ToString() + ", " + result.ToString());
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Advances a field's content index on the device. Only fields whose CheckObject_Instance entry
    /// allows content toggling are sent.
    /// </summary>
    private ReturnCodes 
      ObjectIndexToggle(OSDObjects field)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;

      if (!CheckObject_Instance(field).CanToggleContent)
      {
        if (m_VTGLogging)
            VTG2Logging("Feature toggle content not supported: " + field.ToString());
        return ReturnCodes.FunctionNotSupported;
      }

      ErrorValues result;

      switch (field)
      {
        case OSDObjects.Field1:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD1);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD1");
          break;
        case OSDObjects.Field2:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD2);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD2");
          break;
        case OSDObjects.Field3:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD3);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD3");
          break;
        case OSDObjects.Field4:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD4);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD4");
          break;
        case OSDObjects.Field5:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD5);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD5");
          break;
        case OSDObjects.Field6:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD6);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD6");
          break;
        case OSDObjects.Field7:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD7);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD7");
          break;
        case OSDObjects.Field8:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD8);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD8");
          break;
        case OSDObjects.Field9:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD9);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD9");
          break;
        case OSDObjects.Field10:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD10);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD10");
          break;
        case OSDObjects.Field11:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD11);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD11");
          break;
        case OSDObjects.Field12:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD12);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD12");
          break;
        case OSDObjects.Field13:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD13);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD13");
          break;
        case OSDObjects.Field14:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD14);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD14");
          break;
        case OSDObjects.Field15:
          result = VTG2Api.NextIndex(SwitchFunctions.sf_FIELD15);
          if (m_VTGLogging)
            VTG2Logging("NextIndex sf_FIELD15");
          break;
        default:
          return ReturnCodes.InvalidObject;
      }
      if (result != ErrorValues.ve_None)
      {
          m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Writes the main or satellite distance after converting it from application units; satellite
    /// writes need satellite support. With communication stopped, only the cache is updated.
    /// </summary>
    private ReturnCodes 
      SetDistance(double newDistance, bool isSatDistance)
    {
      ErrorValues result = ErrorValues.ve_None;

      if (isSatDistance && !m_HasSatDistance)
        return ReturnCodes.FunctionNotAvailable;

      AdjustDistanceFromAppUnit(ref newDistance);
      if (!isSatDistance)
      {
        if (!m_CommStopped)
            result = VTG2Api.SetDistance(newDistance);
        else
            m_valDistanceMain = newDistance;
        if (m_VTGLogging)
            VTG2Logging("SetDistance " + newDistance.ToString());
      }
      else
      {
        if (!m_CommStopped)
            result = VTG2Api.SetSatDistance(newDistance);
        else
            m_valDistanceSat = newDistance;
        if (m_VTGLogging)
            VTG2Logging("SetSatDistance " + newDistance.ToString());
      }

      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Total-distance write; skipped entirely while communication is stopped.
    /// </summary>
    private ReturnCodes 
      SetTotalDistance(double newDistance)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;

      AdjustDistanceFromAppUnit(ref newDistance);
      ErrorValues result = VTG2Api.SetTotalDistance(newDistance);
      if (m_VTGLogging)
        VTG2Logging("SetTotalDistance");
      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Turns satellite operation on or off. In delta mode only the flag changes, which swaps the
    /// distance sources in GetValue_Instance. Otherwise SwitchSat is skipped when the known state
    /// already matches, and after a switch the cached lateral distance is written back.
    /// </summary>
    private ReturnCodes
        SatOpOnOff(bool isOn)
    {

        if (m_RauschDeltaMode)
        {
            m_SatOperation = isOn;
            if (m_VTGLogging)
                VTG2Logging("SatOpOnOff : In Delta mode; SwitchSat() not executed! Flag SatOperation=" + m_SatOperation.ToString());
           return ReturnCodes.Success;
        }

      if (!m_HasSatDistance)
      {
          if (m_VTGLogging)
              VTG2Logging("SatOpOnOff : No lateral distance available; SwitchSat() not executed! Flag SatOperation=" + m_SatOperation.ToString());
              return ReturnCodes.FunctionNotAvailable;
      }
      if ((m_SatOperationStateKnown) && (m_SatOperation == isOn))
      {
          if (m_VTGLogging)
              VTG2Logging("SatOpOnOff : State is same as before; SwitchSat() not executed! Flag SatOperation=" + m_SatOperation.ToString());
          return ReturnCodes.Success;
      }

      // Captured in application units before SwitchSat. SetDistance converts it back, so the same
      // distance is sent again.
      double curDistance = m_valDistanceSat;

      ErrorValues result = VTG2Api.SwitchSat(isOn);
      m_SatOperationStateKnown = true;
      m_SatOperation = isOn;
      if (m_VTGLogging)
        VTG2Logging("SwitchSat " + isOn.ToString());

      SetDistance(curDistance, true);

        if (result != ErrorValues.ve_None)
        {
          m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Sets delta mode on the device and in the static flag, and forgets the satellite state so the
    /// next SatOpOnOff issues SwitchSat. Requires Rausch equipment.
    /// </summary>
    private ReturnCodes
      SetRauschDelta(bool DeltaMode)
    {
        if (!m_RauschEquipment)
        {
            VTG2Logging("m_RauschEquipment == false");
            return ReturnCodes.FunctionNotAvailable;
        }

        m_SatOperationStateKnown = false;
        if (DeltaMode)
        {
            if (!m_CommStopped)
                VTG2Api.SetRauschDelta(DeltaMode);
            m_RauschDeltaMode = true;
            if (m_VTGLogging)
                VTG2Logging("SetRauschDelta(true) -> Delta equipment");
        }
        else
        {
            if (!m_CommStopped)
                VTG2Api.SetRauschDelta(DeltaMode);
            m_RauschDeltaMode = false;
            if (m_VTGLogging)
                VTG2Logging("SetRauschDelta(false) -> NOT Delta equipment");
        }
        m_RauschDeltaModeSet = true;
        return ReturnCodes.Success;
    }

    /// <summary>
    /// Starts or stops the radial scan; its status returns through the background poll.
    /// </summary>
    private ReturnCodes 
      RadialScanOnOff(bool isOn)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      ErrorValues result;

      if (isOn)
      {
        result = VTG2Api.StartRadialScan();
        if (m_VTGLogging)
            VTG2Logging("StartRadialScan");
      }
      else
      {
        result = VTG2Api.StopRadialScan();
        if (m_VTGLogging)
            VTG2Logging("StopRadialScan");
      }
      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Sends the OSD counter as hours, minutes and seconds. TimeSpan.Hours drops whole days: 3725 s
    /// gives 1:02:05, and 90000 s gives 1:00:00.
    /// </summary>
    private ReturnCodes 
      SetVideoCounter(double seconds)
    {
      ErrorValues result;
      TVideoTime time = new TVideoTime();

      TimeSpan ts = TimeSpan.FromSeconds(seconds);

      if (m_CommStopped)
          return ReturnCodes.Success;
      time.Hour = ts.Hours;
      time.Min = ts.Minutes;
      time.Sec = ts.Seconds;
      if (m_VTGLoggingBK)
          VTG2Logging("before SetVideoTime");
      result = VTG2Api.SetVideoTime(ref time);
      if (m_VTGLoggingBK || result != ErrorValues.ve_None)
          VTG2Logging("SetVideoTime " + ((result == ErrorValues.ve_None)? "OK" : "Error"));
      if (result != ErrorValues.ve_None)
      {
          m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Sets the device clock to local time, passed as an OLE Automation date double.
    /// </summary>
    private ReturnCodes 
      SetDateAndTime()
    {
      DateTime curDateTime = DateTime.Now;

      if (m_CommStopped)
        return ReturnCodes.Success;

      ErrorValues result = VTG2Api.SetRTC(curDateTime.ToOADate());
      if (m_VTGLogging)
        VTG2Logging("SetRTC");
      if (result != ErrorValues.ve_None)
      {
          m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Stores and sends the photo number. The cast to short wraps values above 32767; for example,
    /// 40000 becomes -25536.
    /// </summary>
    private ReturnCodes 
      SetPhotoCounter(double cnt)
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      m_LastPhotoNo = (int)cnt;
      ErrorValues result = VTG2Api.SetFotoNo((short)m_LastPhotoNo);
      if (m_VTGLogging)
        VTG2Logging("SetFotoNo");
      if (result != ErrorValues.ve_None)
      {
        m_Timeouts++;
      }
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Resets the device watchdog; a failure only increments m_Timeouts.
    /// </summary>
    private ReturnCodes ResetAlarm()
    {
      if (m_CommStopped)
        return ReturnCodes.Success;
      if (VTG2Api.ResetWatchdog() != ErrorValues.ve_None)
      {
          m_Timeouts++;
      }
      if (m_VTGLogging)
        VTG2Logging("ResetWatchdog");
      return ReturnCodes.Success;
    }

    private ReturnCodes test1()
    {
      m_StatusAttr++;
      if (m_StatusAttr == 2)
        m_StatusAttr = 0;
      return ReturnCodes.Success;
    }

    private ReturnCodes test2()
    {
      m_EditAttr++;
      if (m_EditAttr == 19)
        m_EditAttr = 0;
      return ReturnCodes.Success;
    }

    /// <summary>
    /// Valid PS text colours are ConsoleColor indexes 0-15 except 3 (DarkCyan). TranslateColor has
    /// no case for 3 and would map it to black.
    /// </summary>
    private int TestTextColor(int i1)
    {
      return ((i1 >= 0) && (i1 <= 15) && (i1 != 3)) ? 1 : 0;
    }

    /// <summary>
    /// Backgrounds also accept the sentinels 16 and 17.
    /// </summary>
    private int TestTextBackColor(int i1)
    {
      return ((i1 >= 0) && (i1 <= 17) && (i1 != 3)) ? 1 : 0;
    }

    /// <summary>
    /// Rausch text can only be black or white.
    /// </summary>
    private int TestTextColorRausch(int i1)
    {
        return (( i1 == (byte)ColorValues.vtc_Black) || (i1 == (byte)ColorValues.vtc_White)) ? 1 : 0;
    }

    /// <summary>
    /// Rausch backgrounds: black, white, or the sentinels 16 and 17.
    /// </summary>
    private int TestTextBackColorRausch(int i1)
    {
        return ((i1 == (byte)ColorValues.vtc_Black) || (i1 == (byte)ColorValues.vtc_White) ||
            ((i1 >= (byte)ColorValues.vtc_Black + 16) && (i1 <= (byte)ColorValues.vtc_Black + 17))) ? 1 : 0;
    }

    /// <summary>
    /// Maps a ConsoleColor index to a ColorValues byte; for example, 6 (DarkYellow) becomes
    /// vtc_Orange 13 and 7 (Gray) becomes vtc_LightGrey 3. 16 and 17 pass through as the sentinels
    /// the background setters handle specially; any other unmatched index, including 3, gives
    /// black.
    /// </summary>
    private byte
      TranslateColor(int ColorIndex)
    {
      switch ((ConsoleColor)ColorIndex)
      {
        case ConsoleColor.Black       :  return (byte)ColorValues.vtc_Black;
        case ConsoleColor.DarkBlue    :  return (byte)ColorValues.vtc_DarkBlue;
        case ConsoleColor.Blue        :  return (byte)ColorValues.vtc_Blue;
        case ConsoleColor.DarkGreen   :  return (byte)ColorValues.vtc_DarkGreen;
        case ConsoleColor.Green       :  return (byte)ColorValues.vtc_Green;
        case ConsoleColor.Cyan        :  return (byte)ColorValues.vtc_Cyan;
        case ConsoleColor.DarkRed     :  return (byte)ColorValues.vtc_DarkRed;
        case ConsoleColor.Red         :  return (byte)ColorValues.vtc_Red;
        case ConsoleColor.DarkMagenta :  return (byte)ColorValues.vtc_DarkMagenta;
        case ConsoleColor.Magenta     :  return (byte)ColorValues.vtc_Magenta;
        case ConsoleColor.DarkYellow  :  return (byte)ColorValues.vtc_Orange;
        case ConsoleColor.Yellow      :  return (byte)ColorValues.vtc_Yellow;
        case ConsoleColor.Gray        :  return (byte)ColorValues.vtc_LightGrey;
        case ConsoleColor.DarkGray    :  return (byte)ColorValues.vtc_DarkGrey;
        case ConsoleColor.White       :  return (byte)ColorValues.vtc_White;
        default                       :  if(ColorIndex == 16)
                                             return (byte)(ColorValues.vtc_Black + 16);
                                         else if(ColorIndex == 17)
                                             return (byte)(ColorValues.vtc_Black + 17);
                                         else
                                             return (byte)ColorValues.vtc_Black;
      }
    }

    /// <summary>
    /// Reverses the 0-15 settings scale onto the device alpha scale: the result is 15 minus the
    /// input, so 0 gives vtt_None (15), 8 gives vtt_Semi (7) and 15 gives vtt_Full (0). Input
    /// outside 0-15 gives vtt_None.
    /// </summary>
    private byte
      TranslateTransparency(int Transparency)
    {
      switch (Transparency)
      {
        case 0 : return (byte)TransparencyValues.vtt_None;
        case 1 : return (byte)TransparencyValues.vtt_14;
        case 2 : return (byte)TransparencyValues.vtt_13;
        case 3 : return (byte)TransparencyValues.vtt_12;
        case 4 : return (byte)TransparencyValues.vtt_11;
        case 5 : return (byte)TransparencyValues.vtt_Default;
        case 6 : return (byte)TransparencyValues.vtt_9;
        case 7 : return (byte)TransparencyValues.vtt_8;
        case 8 : return (byte)TransparencyValues.vtt_Semi;
        case 9 : return (byte)TransparencyValues.vtt_6;
        case 10: return (byte)TransparencyValues.vtt_5;
        case 11: return (byte)TransparencyValues.vtt_4;
        case 12: return (byte)TransparencyValues.vtt_3;
        case 13: return (byte)TransparencyValues.vtt_2;
        case 14: return (byte)TransparencyValues.vtt_1;
        case 15: return (byte)TransparencyValues.vtt_Full;
      }
      return (byte)TransparencyValues.vtt_None;
    }

    /// <summary>
    /// Writes a forced log line prefixed with the milliseconds since the instance was created. Some
    /// error paths call it unconditionally; elsewhere the logging flags guard it.
    /// </summary>
    private void VTG2Logging(string Text)
    {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Start, clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "Logging", (ValvaRiaCOMM.msTimer - ml_StartTime).ToString() + "  " + Text);
        ml_LastTime = ValvaRiaCOMM.msTimer;
    }

    /// <summary>
    /// Takes the second space-separated token and drops its first character. For "X V3.05 ...", the
    /// token gives 3.05, so the result is 3*100+5 = 305. Any parse or index failure returns 0.
    /// </summary>
    private int GetFWVersion(string DeviceID)
    {
        int ret;
        try
        {
            string[] result = DeviceID.Split(' ');
            result = result[1].Substring(1).Split('.');
            ret = (int.Parse(result[0]) * 100) + int.Parse(result[1]);
        }
        catch
        {
            return 0;
        }
        return ret;
    }

    /// <summary>
    /// Periodic poll. Returns early while disabled, while communication is stopped (logging at most
    /// 20 times), or while a previous call is still running. Once every cDistMainQueryTime ticks it
    /// reads all values under m_locker; then, if connected, it sends a changed OSD counter.
    /// </summary>
    internal override void 
      BackgroundTask_Instance(int TickCount)
    {
      try
      {
          if (m_DisableBackgroundTask)
              return;
          if (m_CommStopped)
          {
              if (m_CommStoppedMessages < 20)
              {
                  m_CommStoppedMessages++;
                  if (m_VTGLoggingBK)
                      VTG2Logging("Communication stopped");
              }
              return;
          }
          if (ml_BackgroundTask_AlreadyIn)
          {
              if (m_VTGLoggingBK)
                VTG2Logging("!!!!! already in BackgrundTask !!!!!");
              return;
          }
          ml_BackgroundTask_AlreadyIn = true;

        ErrorValues result;

        // Wrap-safe due check. With m_GetDistMainTimer at 1000, tick 1121 gives 121 > 0, so the
        // poll runs and the next due tick becomes 1241. The unchecked subtraction stays correct
        // when TickCount wraps past int.MaxValue.
        if (unchecked(TickCount - m_GetDistMainTimer) > 0)
        {
          m_GetDistMainTimer = TickCount + cDistMainQueryTime;
          lock (m_locker)
          {
              // Shutdown_Instance may have disabled the task while this call waited for the lock.
              if (m_DisableBackgroundTask)
              {
                  ml_BackgroundTask_AlreadyIn = false;
                  return;
              }
              TValues values = new TValues();
              if (m_VTGLoggingBK)
                  VTG2Logging("before GetValues");
              result = VTG2Api.GetValues(ref values);
              if (m_VTGLoggingBK || result != ErrorValues.ve_None)
                  VTG2Logging("after GetValues " + ((result == ErrorValues.ve_None) ? "OK" : "Error " + ((int)result).ToString() + ", " + result.ToString()));
              if (result != ErrorValues.ve_None)
              {
                  m_Timeouts++;
              }

              if (result == ErrorValues.ve_None)
              {
                  m_ConnectionFlag = true;
                  m_valDistanceMain = values.Distance;
                  AdjustDistanceToAppUnit(ref m_valDistanceMain);
                  m_valInclination_dev = values.Inclination;
                  // Converts the polled angle in degrees to a percentage grade: 45 degrees gives
                  // tan(45)*100 = 100.
                  m_valInclination = System.Math.Tan(values.Inclination * System.Math.PI / 180.0) * 100;
                  m_valDistanceSat = values.SatDistance;
                  AdjustDistanceToAppUnit(ref m_valDistanceSat);
                  m_valDistanceTotal = values.TotalDistance;
                  AdjustDistanceToAppUnit(ref m_valDistanceTotal);
                  m_valVideoCounter = values.VideoTime;
                  m_valDistanceMainTS = values.TimeStamp;
                  // The lateral distance shares the poll timestamp.
                  m_valDistanceSatTS = m_valDistanceMainTS;
              }
              else
              {
                  // A failed poll returns before the optional reads. After three such failures the
                  // connection flag drops, so GetValue_Instance reports values as invalid.
                  ml_BackgroundTask_AlreadyIn = false;
                  m_ErrCnt++;
                  VTG2Logging("Communication errors: "+ m_Timeouts.ToString());
                  if (m_ErrCnt >= 3)
                  {
                      m_ConnectionFlag = false;
                      m_ErrCnt = 0;
                  }
                  return;
              }

            // Rotation and panning polls are off when the TestFlag setting is on; panning also
            // needs m_HasPan.
            if (!this.m_DisableHeadRotation)
            {
              if (m_VTGLoggingBK)
                  VTG2Logging("before GetHeadRotation");
              result = VTG2Api.GetHeadRotation(ref m_valRotationPosition);
              if (m_VTGLoggingBK || result != ErrorValues.ve_None)
                  VTG2Logging("GetHeadRotation " + ((result == ErrorValues.ve_None) ? "OK" : "Error"));
              if (result != ErrorValues.ve_None)
              {
                  m_Timeouts++;
              }
            }

            if (m_HasPan && !this.m_DisableHeadRotation)
            {
                if (m_VTGLoggingBK)
                    VTG2Logging("before GetHeadPanning");
                result = VTG2Api.GetHeadPanning(ref m_valPanPosition);
                if (m_VTGLoggingBK || result != ErrorValues.ve_None)
                    VTG2Logging("GetHeadPanning " + ((result == ErrorValues.ve_None) ? "OK" : "Error"));
                if (result != ErrorValues.ve_None)
                {
                    m_Timeouts++;
                }
            }

            // Temperature, radial-scan and watchdog polls run only when init found that
            // capability.
            if (m_HasTemperature)
            {
                if (m_VTGLoggingBK)
                    VTG2Logging("before GetTemperature");
                result = VTG2Api.GetTemperature(ref m_valTemperature);
                if (m_VTGLoggingBK || result != ErrorValues.ve_None)
                    VTG2Logging("GetTemperature " + ((result == ErrorValues.ve_None) ? "OK" : "Error"));
                if (result != ErrorValues.ve_None)
                {
                    m_Timeouts++;
                }
            }

            if (m_HasRadialScan)
            {
              if (m_VTGLoggingBK)
                  VTG2Logging("before GetRadialScan");
              result = VTG2Api.GetRadialScan(ref m_valRadScanStatus);
                if (m_VTGLoggingBK || result != ErrorValues.ve_None)
                    VTG2Logging("GetRadialScan " + ((result == ErrorValues.ve_None) ? "OK" : "Error"));
                if (result != ErrorValues.ve_None)
              {
                m_Timeouts++;
              }
            }

            if (m_HasWatchdog)
            {
              if (m_VTGLoggingBK)
                  VTG2Logging("before GetWatchdog");
              result = VTG2Api.GetWatchdog(ref m_WDStatus);
                if (m_VTGLoggingBK || result != ErrorValues.ve_None)
                    VTG2Logging("GetWatchdog " + ((result == ErrorValues.ve_None) ? "OK" : "Error"));
                if (result != ErrorValues.ve_None)
              {
                m_Timeouts++;
              }
            }
          }
        }

        // Runs on every call that gets this far, not only when a poll is due. The counter comes
        // from the framework's OSD value and is sent only when it has changed.
        if ((m_ConnectionFlag) && !m_DisableBackgroundWrite)
        {
        // OSD counter
            bool bDummy;
            double dVideoCntr = m_ValvaRiaCOMM.GetValue(Values.OSD, out bDummy);
            if (m_LastVCRCounter != dVideoCntr)
            {
                lock (m_locker)
                {
                    SetVideoCounter(dVideoCntr);
                    m_LastVCRCounter = dVideoCntr;
                }
            }
        }
      }
      catch (Exception e)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.DeviceVTG, CLASS_NAME, "BackgrundTask", "",  e);
      }
        // Reached after normal completion and after a logged exception; clears the reentrancy
        // flag.
        ml_BackgroundTask_AlreadyIn = false;
    }

    #endregion
  }

}
