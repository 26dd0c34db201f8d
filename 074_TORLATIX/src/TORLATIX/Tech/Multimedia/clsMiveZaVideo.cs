/*
 * Wraps one process-wide SoftControl object from the MiveZa library behind the application's video
 * grabber interfaces, for live video, MP4 recording, single-frame capture and 3D measurement.
 * CheckHardware finds the DLL, possibly in a folder set in the configuration, and creates the
 * shared control through a temporary assembly resolver. Init then opens the control, waits for the
 * hardware and registers the event callback. Static state is shared by every instance: the
 * control, a hidden dummy form whose window holds the video when no real window shows it, the last
 * preview handle sent, the callback flag and the initialised flags. StartDevice moves the video
 * into the caller's window; StopLiveVideo, StopDevice and Close move it back to the dummy form.
 * All control access goes through the Ibak* wrappers, which cast enum values to ints and log
 * failed return codes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiveZa;
using MiveZa.Params;
using MiveZa.Utilities;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

namespace TORLATIX.Tech.Multimedia
{
  /// <summary>
  /// Ibak Soft Control
  /// </summary>
  public class clsMiveZaVideo : IVideoGrabber, IBasicVideoGrabber
  {
    /// <summary>
    /// Class key for translated user messages; log entries use CLASSNAME_LOG instead.
    /// </summary>
    private const string CLASS_NAME_LNG = "TORLATIX.Tech.CS.clsVCR";
    private const string CLASSNAME_LOG = "clsMiveZaVideo";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.cTechMultimedia;
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.fvideo;
    private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.finfo;
    private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.ferr;

    /// <summary>
    /// StartRecord appends this to any file name whose extension is not exactly this string,
    /// compared case-sensitively.
    /// </summary>
    private const string RECORDING_FILE_EXTENSION = ".mp4";
    private const string SoftControlDllName = "MiveZa.dll";
    /// <summary>
    /// Shared by all instances. CheckMiveZa or InitMiveZa creates it once; Close sets it back to
    /// null only when m_ReuseSoftControl is false.
    /// </summary>
    private static ISoftControl m_sc = null;
    /// <summary>
    /// Created once per process by InitMiveZa; its window handle is where the video is parked
    /// between uses.
    /// </summary>
    private static frmDummy m_DummyForm = null;
    private IntPtr m_HWndVideo;
    /// <summary>
    /// Cached dummy-form handle, used by SetPreviewHandle to recognise and log parking.
    /// </summary>
    private IntPtr m_HwndfrmDummy;
    private int m_CodecQuality;
    /// <summary>
    /// 4:3 native picture ratio; the AspectRatio setter multiplies it by the override factor.
    /// </summary>
    private const double m_dNativeAspectRatio = 1.3333333333333333;
    private Size m_szDisplay = new Size();
    private Size m_szImage = new Size();
    private bool m_bDeviceValid;
    private bool m_bDeviceOpened;
    private bool m_bLiveVideo;
    private bool m_bRecording = false;
    private bool m_bRecordingPaused = false;
    private string m_CaptureFileName;
    private FileInfo m_CaptureFileInfo;
    private enmVideoLicenses m_EnabledLicenses;
    private int m_VideoDevice;
    private int m_Camera;
    private int m_SystemType;
    private bool m_logging = false;
    private string m_LanguageCode;
    private bool m_ShowDummyForm;
    private bool m_DontChangeVideoHandle;
    private bool m_DisableShutdownSystem;
    /// <summary>
    /// Counts constructed instances; _m_instance keeps this object's 1-based number for log lines,
    /// so calls from different wrappers can be told apart.
    /// </summary>
    private static int _m_instances;
    private int _m_instance;

    /// <summary>
    /// InitMiveZa rejects a control whose reported ServerVersion is lower than this and returns
    /// ret_UpdateNeeded.
    /// </summary>
    private Version ServerVersion_required = new Version(1, 1, 13, 0);
    /// <summary>
    /// Scale factor applied to the native ratio. For example, 0.75 gives a true ratio of 1.3333 *
    /// 0.75 = 1.0.
    /// </summary>
    private double m_dOverriteAspectRatio = 1.0;
    private double m_dTrueAspectRatio = m_dNativeAspectRatio;
    private TimeSpan m_RecordingTime = new TimeSpan(0);
    /// <summary>
    /// Tick count at the last RecordingTime update; the next update adds only the time since this
    /// tick.
    /// </summary>
    private int m_LastRecordingTimeQuery = Environment.TickCount;
    private string m_InputChannel = "----";
    private string m_AudioInputChannel = "----";
    private enmVideoCodecs m_AllowedCodecs = enmVideoCodecs.MPEG4_V2;
    private Version m_ServerVersion = new Version();
    /// <summary>
    /// -1 marks a value not read yet; ColorCorrectionGetValue replaces it with the input-specific
    /// default.
    /// </summary>
    private int m_VideoBrightness = -1;
    private int m_VideoContrast = -1;
    private int m_VideoSaturation = -1;
    /// <summary>
    /// Starts at -1, so the first ColorCorrectionSupport call always counts as an input change and
    /// resets the cached colour values.
    /// </summary>
    private int m_LastUsedVideoInput = -1;
    /// <summary>
    /// While true, Close keeps the shared control open, so a later Init skips the one-time setup
    /// and Open command.
    /// </summary>
    private bool m_ReuseSoftControl = true;
    /// <summary>
    /// When true, the frequent TEMP_CHANGED callbacks are logged as well as all other callback
    /// values.
    /// </summary>
    private bool m_LoggingBK = true;  // for IBAK debugging
    private string m_recordingFileExtension = RECORDING_FILE_EXTENSION;

    /// <summary>
    /// Default folders. FindMiveZaDLL may replace all three from the configuration, and because
    /// they are static the change applies to the whole process.
    /// </summary>
    private static string SoftControlBaseFolder = "C:\\MiveZa";
    private static string SoftControlDllFolder = Path.Combine(SoftControlBaseFolder, "files");
    private static string SoftControlWorkFolder = Path.Combine(SoftControlBaseFolder, "work");
    /// <summary>
    /// Guards the one-time screen-position and language settings and the Open command in
    /// InitMiveZa.
    /// </summary>
    private static bool m_MiveZaInitialised = false;
    /// <summary>
    /// Last window handle sent to the control; SetPreviewHandle skips repeats. Close resets it only
    /// when the control is discarded.
    /// </summary>
    private static IntPtr m_IbakVideoHandle = IntPtr.Zero;
    /// <summary>
    /// Mirrors whether SoftControlCallback is currently registered, so RegisterCallback never
    /// registers or unregisters twice.
    /// </summary>
    private static bool m_CallbacksRegistered = false;
    /// <summary>
    /// Static, so one Init or Close changes the initialised state seen by every instance;
    /// StartDevice and StopDevice refuse to run while it is false.
    /// </summary>
    private static bool m_bInitialized = false;
    private static bool m_LogIbakCalls = true;
    /// <summary>
    /// Limits the too-old DLL message box to one showing per process.
    /// </summary>
    private static bool m_DllVersionErrShown = false;

    /// <summary>
    /// Numeric values match the ints read from the IsInputSource setting; they are compared with
    /// those ints directly.
    /// </summary>
    public enum enmEISCVideoInput
    {
      Unknown = -1,
      Composite = 0,  //Composite FBAS
      SVideo = 1,     //S-Video
      HD_SDI = 2,     //HD-SDI
      HDMI = 3        //HDMI
    }

    /// <summary>
    /// Only counts and logs the instance; the control is not touched until CheckHardware or Init.
    /// </summary>
    public clsMiveZaVideo()
    {
      _m_instances++;
      _m_instance = _m_instances;
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finstance, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, CLASSNAME_LOG, "creating instance: " + _m_instance.ToString());
    }

    #region Chek Hardware

    /// <summary>
    /// Returns ret_OK when the DLL is present and the shared control exists. A missing DLL or any
    /// failure code from CheckMiveZa becomes ret_ErrFileNotFound; only unexpected exceptions give
    /// ret_Unspecific.
    /// </summary>
    public static enmRetCodes CheckHardware()
    {
      try
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckHardware", "Checking MiveZa");

        // Runs first because it may move SoftControlDllFolder from the configuration, and the
        // resolver below loads from that folder.
        if (FindMiveZaDLL() == false)
          return enmRetCodes.ret_ErrFileNotFound;

        // The resolve handler is attached only around the first factory call, so
        // MiveZa.dll can be loaded from SoftControlDllFolder even though it is not beside
        // the application; it is detached again right after.
        AppDomain.CurrentDomain.AssemblyResolve += MiveZa_AssemblyResolve;

        enmRetCodes ret = CheckMiveZa();

        AppDomain.CurrentDomain.AssemblyResolve -= MiveZa_AssemblyResolve;

        // CheckMiveZa's more specific codes (driver not found, unspecific) are folded into a
        // single not-found result here.
        if (ret == enmRetCodes.ret_OK)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckHardware", "MiveZa found");
          return enmRetCodes.ret_OK;
        }
        else
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckHardware", "MiveZa not found");
          return enmRetCodes.ret_ErrFileNotFound;
        }
      }
      catch (FileNotFoundException ferr)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckHardware", "FileNotFoundException", ferr);
        return enmRetCodes.ret_ErrFileNotFound;
      }
      catch (DllNotFoundException)
      {
        // A missing native library is reported the same way as a missing file.
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftrace, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckHardware", "");
        return enmRetCodes.ret_ErrFileNotFound;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckHardware", "DllNotFoundException", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }

    /// <summary>
    /// The SoftControl instance is static and created at most once, so later instances and
    /// InitMiveZa reuse it.
    /// </summary>
    private static enmRetCodes CheckMiveZa()
    {
      // An existing control is kept, so repeated checks create no second instance.
      try
      {
        if (m_sc == null)
        {
          if (m_LogIbakCalls)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckMiveZa", "SoftControlFactory.Create()");
          }
          // A FileNotFoundException from the factory is reported as ret_VideoDriverNotFound; any
          // other exception as ret_Unspecific.
          m_sc = SoftControlFactory.Create();
        }
        return enmRetCodes.ret_OK;
      }
      catch (FileNotFoundException ferr)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckMiveZa", "FileNotFoundException", ferr);
        return enmRetCodes.ret_VideoDriverNotFound;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "CheckMiveZa", "", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }

    /// <summary>
    /// Resolver used while CheckHardware runs; it maps the requested assembly to a file in
    /// SoftControlDllFolder.
    /// </summary>
    private static Assembly MiveZa_AssemblyResolve(object sender, ResolveEventArgs e)
    {
      string RefName;
      string FullDllFileName;
      Assembly Ass = null;
      // The simple name is taken from the full display name, so a request for "MiveZa,
      // Version=..., Culture=neutral" becomes "MiveZa.dll" regardless of version.
      RefName = (new AssemblyName(e.Name)).Name + ".dll";
      // Only MiveZa.dll is resolved here; for any other name this returns null, so normal
      // assembly probing goes on for the library's dependencies.
      if (RefName == SoftControlDllName)
      {
        FullDllFileName = Path.Combine(SoftControlDllFolder, RefName);
        try
        {
          // Load errors are swallowed and null is returned, which leaves the runtime to report the
          // load as failed.
          Ass = Assembly.LoadFrom(FullDllFileName);
          if (Ass != null)
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "MiveZa_AssemblyResolve", "loaded:" + FullDllFileName);
          else
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "MiveZa_AssemblyResolve", "Could not load:" + FullDllFileName);
        }
        catch { /* do not log! */ }
      }
      return Ass;
    }

    /// <summary>
    /// Returns true when MiveZa.dll exists in the DLL folder, even if its version is below the
    /// minimum; that case is only logged and shown in a message box. Missing helper DLLs are only
    /// logged. It returns false when the DLL is not in the expected folder.
    /// </summary>
    private static bool FindMiveZaDLL()
    {
      // Subfolder of the DLL folder where the helper libraries are checked for; recomputed below
      // if the base folder changes.
      string SoftControlBaseFolder_original = Path.Combine(SoftControlDllFolder, "MiveZa");
      Version SoftControlDllMinVers = new Version(1, 1, 0, 0);  // check version for mininum (the version should be up-to-date anyway!)
      string Sourcefbf;
      string DllFullPath;

      clsConfiguration fcfg = new clsConfiguration("RecorderSettings");

      // An empty or whitespace-only setting keeps the default folders; otherwise the base, DLL and
      // work folders are all derived from the configured path.
      string SoftControlBaseFolderNEW = fcfg.GetString("Ibak SoftControl", "SoftControlPath", "");
      if (SoftControlBaseFolderNEW.Trim().Length > 0)
      {
        SoftControlBaseFolder = SoftControlBaseFolderNEW.Trim();
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "Path to MiveZa changed by configuration: " + SoftControlBaseFolder);
        SoftControlDllFolder = Path.Combine(SoftControlBaseFolder, "files");
        SoftControlWorkFolder = Path.Combine(SoftControlBaseFolder, "work");
        SoftControlBaseFolder_original = Path.Combine(SoftControlDllFolder, "MiveZa");
      }

      if (File.Exists(Path.Combine(SoftControlDllFolder, SoftControlDllName)))
      {
        // all OK 
        DllFullPath = Path.Combine(SoftControlDllFolder, SoftControlDllName);
        Version ver = new Version(FileVersionInfo.GetVersionInfo(DllFullPath).ProductVersion.Replace(',', '.'));
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "MiveZa.dll found : " + DllFullPath);
        if (ver < SoftControlDllMinVers)
        {
          // version too low
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftrace, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "Version number of MiveZa.dll is invalid:");
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "found: V" + ver.ToString());
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "expected: V" + SoftControlDllMinVers.ToString());
          clsFH.LogFileInfo(DllFullPath, false);
          if (m_DllVersionErrShown == false)
          {
            MessageBox.Show("Version number of MiveZa.dll is invalid:" + "\r\n" +
              "found: V" + ver.ToString() + "\r\n" +
              "expected: V" + SoftControlDllMinVers.ToString(),
              "MiveZa", MessageBoxButtons.OK, MessageBoxIcon.Error);
            m_DllVersionErrShown = true;
          }
        }

        // These three checks only write log lines and do not change the result.
        if (File.Exists(Path.Combine(SoftControlBaseFolder_original, "Spring.Core.dll")) == false)
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftrace, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "Spring.Core.dll NOT found in folder " + SoftControlBaseFolder_original);

        if (File.Exists(Path.Combine(SoftControlBaseFolder_original, "IBAK.Common.TimeAdapter.dll")) == false)
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftrace, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "IBAK.Common.TimeAdapter.dll NOT found in folder" + SoftControlBaseFolder_original);

        if (File.Exists(Path.Combine(SoftControlBaseFolder_original, "IBAK.Common.dll")) == false)
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftrace, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "IBAK.Common.dll NOT found in folder" + SoftControlBaseFolder_original);

        return true;
      }

      // search for this file on system to show current location

      if (clsFH.SearchFile(SoftControlDllName, "", "", "", clsFH.enmSearchFlags.All, out Sourcefbf))
      {
        // The copy found elsewhere is logged for diagnosis only; the method still returns false
        // because the resolver loads only from SoftControlDllFolder.
        DllFullPath = Path.Combine(Sourcefbf, SoftControlDllName);
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "MiveZa.dll found in WRONG folder: " + Sourcefbf);
        FileVersionInfo.GetVersionInfo(DllFullPath);
        clsFH.LogFileInfo(DllFullPath, false);
      }

      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "FindMiveZaDLL", "MiveZa.dll NOT found in folder " + SoftControlDllFolder);
      return false;
    }

    #endregion

    /// <summary>
    /// Always reports true; assignments are ignored.
    /// </summary>
    public bool AutoStopDevice
    {
      get { return true; }
      set { }
    }

    #region Initialize device

    public IntPtr HWndVideo
    {
      get { return m_HWndVideo; }
    }

    /// <summary>
    /// Write-only license mask; StartRecord checks its Recording bit.
    /// </summary>
    public enmVideoLicenses EnabledLicenses
    {
      set { m_EnabledLicenses = value; }
    }

    /// <summary>
    /// Initialises the SoftControl with the recorder settings; the video goes to hWnd when StartDevice runs.
    /// </summary>
    public enmRetCodes Init(IntPtr hWnd)
    {
      // The recorder settings supply the language, dummy-form, video-handle, shutdown and
      // screen-layout options read during initialisation.
      enmRetCodes ret = InitMiveZa(new clsConfiguration("RecorderSettings"), hWnd);
      if (ret != enmRetCodes.ret_OK) return ret;
      // InitMiveZa has already set m_HWndVideo to the dummy form. With a zero hWnd it stays there,
      // so StartDevice keeps the video parked.
      if (hWnd != IntPtr.Zero) m_HWndVideo = hWnd;
      m_bInitialized = true;
      return ret;
    }

    /// <summary>
    /// Steps, in order: get or create the control, check its server version, read options, park
    /// video in the dummy form, do the one-time setup and Open, wait for hardware ready, set the
    /// measurement picture path, then register the callback. An exception at any step returns a
    /// code and skips the remaining steps.
    /// </summary>
    private enmRetCodes InitMiveZa(clsConfiguration cfg, IntPtr hwnd)
    {
      EISCReturnValue retval;
      bool bBool;
      string str;

      try
      {
        // Without reuse, Close drops the shared control so a fresh one is created below.
        if ((m_sc != null) && (m_ReuseSoftControl == false))
          Close();

        if (m_sc == null)
        {
          if (m_LogIbakCalls)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "InitMiveZa", "SoftControlFactory.Create()");
          }
          m_sc = SoftControlFactory.Create();
        }

        // The server version string must parse as a Version; a null or malformed string throws and
        // ends in ret_Unspecific via the general catch.
        retval = IbakGetString(EISCStringValue.ServerVersion, out str);
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "InitMiveZa", "ServerVersion: " + str);
        m_ServerVersion = new Version(str);

        // The version check runs on every Init, even when the control is reused and already open.
        if (m_ServerVersion < ServerVersion_required)
        {
          string msg = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "msgSoftControlTooOld", "Ibak SoftControl is too old. Version {0} or higher is required", ServerVersion_required);
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, CLASSNAME_LOG, "InitMiveZa", msg);
          MessageBox.Show(Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null, msg, clsCore.RunningAppName + " - Ibak SoftControl", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return enmRetCodes.ret_UpdateNeeded;
        }

        m_LanguageCode = cfg.GetString("Ibak SoftControl", "LanguageCode", "en");
        m_ShowDummyForm = cfg.GetBool("Ibak SoftControl", "ShowDummyForm", false);
        m_DontChangeVideoHandle = cfg.GetBool("Ibak SoftControl", "DontChangeVideoHandle", false);
        m_DisableShutdownSystem = cfg.GetBool("Ibak SoftControl", "DisableSystemShutdown", false);

        // The form is made once per process, so the ShowDummyForm option only matters on the first
        // Init.
        if (m_DummyForm == null)
        {
          m_DummyForm = new frmDummy();
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "InitMiveZa", "Dummy form created. Handle: " + m_DummyForm.GetHandle().ToString());
          if (m_ShowDummyForm == true)
            m_DummyForm.Show();
        }
        m_HwndfrmDummy = m_DummyForm.GetHandle();

        // Video is parked first on every Init, so the caller's window is only used once
        // StartDevice runs.
        m_HWndVideo = m_HwndfrmDummy;
        SetPreviewHandle(m_HWndVideo);

        // Skipped on later Inits while the control stays open. Close clears the flag only when the
        // control is discarded.
        if (m_MiveZaInitialised == false)
        {
          bBool = cfg.GetBool("Ibak SoftControl", "HorizontalBarTop", false);
          retval = IbakSetInt(EISCIntValue.ImageOnScreenLocation_HorizontalPosition, bBool ? (int)EISCImagePosition.Up : (int)EISCImagePosition.Down);
          bBool = cfg.GetBool("Ibak SoftControl", "VerticalBarLeft", false);
          retval = IbakSetInt(EISCIntValue.ImageOnScreenLocation_VerticalPosition, bBool ? (int)EISCImagePosition.Left : (int)EISCImagePosition.Right);

          retval = IbakSetString(EISCStringValue.LanguageCode, m_LanguageCode);
          retval = IbakExecuteFunction(EISCExecuteCommand.Open);
          // Open failing with NoLicense returns ret_InvalidVideoLicense, and any other failure
          // returns ret_Error. The flag stays false, so the next Init tries Open again.
          if (retval == EISCReturnValue.NoLicense)
            return enmRetCodes.ret_InvalidVideoLicense;
          else if (retval != EISCReturnValue.OK)
            return enmRetCodes.ret_Error;

          m_MiveZaInitialised = true;
        }
        // now wait for hardware ready (seems to be after recording is started)
        retval = IbakGetBool(EISCBoolValue.HardwareReady, out bBool);
        // The poll runs only if the first query succeeds. The 10000 ms limit works across a
        // TickCount wraparound because the int subtraction wraps too. DoEvents keeps the UI
        // responsive while waiting.
        if (retval == EISCReturnValue.OK)
        {
          int StartTime = Environment.TickCount;
          int cnt = 0;
          bBool = false;
          do
          {
            retval = IbakGetBool(EISCBoolValue.HardwareReady, out bBool);
            Application.DoEvents();
            cnt++;
          }
          while ((bBool == false) && ((Environment.TickCount - StartTime) < 10000));   // wait max 10sec for ready = 1 (observed approx 3sec)
          // A timeout is only logged; Init still goes on and can return ret_OK.
          if (bBool == true)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "InitMiveZa", $"Waiting for hardware ready took {Environment.TickCount - StartTime}ms  {cnt}");
          }
          else
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "InitMiveZa", "Waiting for hardware ready: timeout");
        }
        else
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, CLASSNAME_LOG, "InitMiveZa", "not supported: EISCBoolValue.HardwareReady");

        // The control's own LocalFilePath is used when it can be read; otherwise the work folder
        // is used.
        if (IbakGetString(EISCStringValue.LocalFilePath, out str) != EISCReturnValue.OK)
          str = SoftControlWorkFolder;
        retval = IbakSetString(EISCStringValue.MeasurementPicturePath, str);

        // Safe to call on every Init because RegisterCallback skips when already registered.
        RegisterCallback(true);
      }
      catch (FileNotFoundException ferr)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "InitMiveZa", "", ferr);
        return enmRetCodes.ret_VideoDriverNotFound;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "InitMiveZa", "", ex);
        return enmRetCodes.ret_Unspecific;
      }

      return enmRetCodes.ret_OK;
    }

    /// <summary>
    /// Saves the current input source to the configuration, clears the saved colour settings if the
    /// input changed, stops recording, unregisters the callback and parks the video. Without reuse
    /// it also discards the shared control. The status flags are cleared even when no control
    /// exists.
    /// </summary>
    public void Close()
    {
      try
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "Close", "instance = " + _m_instance.ToString());
        if (m_sc != null)
        {
          int InputSource;
          // If the read fails, whatever value the control put in the out parameter is saved
          // anyway.
          IbakGetInt(EISCIntValue.IsInputSource, out InputSource);
          clsConfiguration cfg = new clsConfiguration("RecorderSettings");
          cfg.Set("Ibak SoftControl", "LastUsedVideoInput", InputSource);
          // m_LastUsedVideoInput is updated only by ColorCorrectionSupport. If that was never
          // called it is still -1, so any input (e.g. 2) counts as a change and the keys are
          // deleted.
          if (InputSource != m_LastUsedVideoInput)
          {
            ColorCorrectionDeleteSettings(cfg);
          }
          // Stopped here so the recording is closed while the control and callback are still
          // active.
          if (m_bRecording == true)
            StopRecord();
          // Unregistered even when the control is reused; the next Init registers again.
          RegisterCallback(false);
          if (clsWinAPI.IsWindow(m_HWndVideo) == false)
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.fwarning, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "Close", "Video window is already destroyed: " + m_HWndVideo.ToString());
          // With DontChangeVideoHandle set, the control keeps drawing into the last window handle
          // it was given.
          if (m_DontChangeVideoHandle == false)
          {
            m_HWndVideo = m_DummyForm.GetHandle();
            SetPreviewHandle(m_HWndVideo);
          }

          // Resetting these statics makes the next Init create, configure and Open a new control.
          if (m_ReuseSoftControl == false)
          {
            m_sc = null;
            m_MiveZaInitialised = false;
            m_IbakVideoHandle = IntPtr.Zero;
            m_CallbacksRegistered = false;
          }
        }
        // Cleared unconditionally, so State reports Closed even if an earlier step logged an
        // exception.
        m_bRecording = false;
        m_bRecordingPaused = false;
        m_bLiveVideo = false;
        m_bDeviceOpened = false;
        m_bInitialized = false;
        m_bDeviceValid = false;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "Close", "", ex);
      }
    }

    /// <summary>
    /// The getter is constant; the setter ignores the value and only marks the device valid for
    /// State.
    /// </summary>
    public string DeviceName
    {
      get
      {
        return "Ibak SoftControl";
      }
      set
      {
        m_bDeviceValid = true;
      }
    }

    #endregion

    #region Live video

    /// <summary>
    /// Does nothing; live video starts in StartDevice.
    /// </summary>
    public enmRetCodes StartLiveVideo(IntPtr hwnd)
    {
      return enmRetCodes.ret_OK;
    }

    #endregion

    #region Live control

    /// <summary>
    /// Requires Init to have succeeded. Moves the video into m_HWndVideo, the window given to Init
    /// or the dummy form, and marks the device opened and live, which StartRecord needs.
    /// </summary>
    public enmRetCodes StartDevice()
    {
      try
      {
        if (m_bInitialized == false)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartDevice", "Error: not initialized");
          return enmRetCodes.ret_NotInitialized;
        }

        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartDevice", "instance = " + _m_instance.ToString());

        // With DontChangeVideoHandle set, the handle is left as it is and the video stays wherever
        // it was.
        if (m_DontChangeVideoHandle == false)
        {
          SetPreviewHandle(m_HWndVideo);
        }
        m_bDeviceOpened = true;
        m_bLiveVideo = true;

        Repaint();
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartDevice", "end");
        return enmRetCodes.ret_OK;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartDevice", "", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }

    /// <summary>
    /// Stops a running recording, parks the video and clears the opened, live and recording flags.
    /// </summary>
    public enmRetCodes StopDevice()
    {
      try
      {
        if (m_bInitialized == false)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopDevice", "Error: not initialized");
          return enmRetCodes.ret_NotInitialized;
        }
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopDevice", "instance = " + _m_instance.ToString());
        // StopRecord's result is not checked; the recording flags are cleared below whatever it
        // returns.
        if (m_bRecording == true)
          StopRecord();
        if (clsWinAPI.IsWindow(m_HWndVideo) == false)
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.fwarning, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopDevice", "Video window is already destroyed: " + m_HWndVideo.ToString());
        // Parking keeps the control from drawing into a window that the caller may destroy next.
        if (m_DontChangeVideoHandle == false)
        {
          m_HWndVideo = m_DummyForm.GetHandle();
          SetPreviewHandle(m_HWndVideo);
        }
        m_bDeviceOpened = false;
        m_bLiveVideo = false;

        m_bRecording = false;
        m_bRecordingPaused = false;

        return enmRetCodes.ret_OK;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopDevice", "", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }


    private void RepaintVideo(bool internalCall)
    {
      if (m_bLiveVideo == true)
      {
      }
    }

    /// <summary>
    /// Parks the video but leaves m_bDeviceOpened set, so StartRecord is still allowed afterwards.
    /// Does nothing when live video is already off.
    /// </summary>
    public enmRetCodes StopLiveVideo()
    {
      if (m_bLiveVideo == true)
      {
        if (clsWinAPI.IsWindow(m_HWndVideo) == false)
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.fwarning, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopLiveVideo", "Video window is already destroyed: " + m_HWndVideo.ToString());
        // Same parking rule as StopDevice: skipped when DontChangeVideoHandle is set.
        if (m_DontChangeVideoHandle == false)
        {
          m_HWndVideo = m_DummyForm.GetHandle();
          SetPreviewHandle(m_HWndVideo);
        }
        m_bLiveVideo = false;
      }
      return enmRetCodes.ret_OK;
    }

    public void Repaint()
    {
      RepaintVideo(false);
    }

    /// <summary>
    /// The getter returns the override factor, not the resulting true ratio.
    /// </summary>
    public double AspectRatio
    {
      get
      {
        return m_dOverriteAspectRatio;
      }
      set
      {
        m_dOverriteAspectRatio = value;
        m_dTrueAspectRatio = m_dNativeAspectRatio * m_dOverriteAspectRatio;
        Repaint();
      }
    }

    /// <summary>
    /// Constant 1.0 whatever the override factor is.
    /// </summary>
    public double DisplayAspectRatio
    {
      get { return 1.0; }
    }

    public bool LiveVideoDeinterlaceAvailable
    {
      get { return false; }
    }

    public bool LiveVideoDeinterlace
    {
      get { return false; }
      set
      {
      }
    }

    public int LiveVideoDeinterlaceMethod
    {
      get { return 0; }
      set
      {
      }
    }



    #endregion

    #region Color correction

    /// <summary>
    /// All three supported corrections use 0 to 100; any other value gets an empty 0 to 0 range.
    /// </summary>
    public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max)
    {
      switch (param)
      {
        case enmColorCorrections.Brightness:
          min = 0; max = 100;
          break;
        case enmColorCorrections.Contrast:
          min = 0; max = 100;
          break;
        case enmColorCorrections.Saturation:
          min = 0; max = 100;
          break;
        default:
          min = 0; max = 0;
          break;
      }
    }

    /// <summary>
    /// Returns None for HD-SDI or HDMI input in WithoutAudio mode, and all three corrections
    /// otherwise.
    /// </summary>
    public enmColorCorrections ColorCorrectionSupport()
    {
      int video_input;
      int no_audio;

      IbakGetInt(EISCIntValue.IsInputSource, out video_input);
      IbakGetInt(EISCIntValue.InputMode, out no_audio);
      // The None case returns early, before the input-change check, so the cached values are not
      // reset on that path.
      if (no_audio == (int)EISCInputMode.WithoutAudio)
      {
        if (video_input == (int)enmEISCVideoInput.HD_SDI || video_input == (int)enmEISCVideoInput.HDMI)
          return enmColorCorrections.None;
      }
      // On an input change, e.g. Composite (0) to S-Video (1), the cached values go back to -1 so
      // the next read takes the new input's defaults.
      if (video_input != m_LastUsedVideoInput)
      {
        m_VideoBrightness = -1;
        m_VideoContrast = -1;
        m_VideoSaturation = -1;
        m_LastUsedVideoInput = video_input;
      }
      return enmColorCorrections.Brightness | enmColorCorrections.Contrast | enmColorCorrections.Saturation;
    }

    /// <summary>
    /// Caches the value and sends it to the control. It is not clamped to the 0 to 100 range, and
    /// other parameters are ignored.
    /// </summary>
    public void ColorCorrectionSetValue(enmColorCorrections param, int value)
    {
      switch (param)
      {
        case enmColorCorrections.Brightness:
          m_VideoBrightness = value;
          IbakSetInt(EISCIntValue.Brightness, m_VideoBrightness);
          break;
        case enmColorCorrections.Contrast:
          m_VideoContrast = value;
          IbakSetInt(EISCIntValue.Contrast, m_VideoContrast);
          break;
        case enmColorCorrections.Saturation:
          m_VideoSaturation = value;
          IbakSetInt(EISCIntValue.Saturation, m_VideoSaturation);
          break;
      }
    }

    /// <summary>
    /// Returns the cached value and never reads it back from the control. An unset value (-1) is
    /// replaced by the current input's default and kept.
    /// </summary>
    public int ColorCorrectionGetValue(enmColorCorrections param)
    {
      int ret = 0;

      switch (param)
      {
        case enmColorCorrections.Brightness:
          // A negative value passed to ColorCorrectionSetValue also counts as unset here and is
          // replaced by the default.
          if (m_VideoBrightness < 0)
          {
            m_VideoBrightness = ColorCorrectionGetDefault(param);
          }
          ret = m_VideoBrightness;
          break;
        case enmColorCorrections.Contrast:
          if (m_VideoContrast < 0)
          {
            m_VideoContrast = ColorCorrectionGetDefault(param);
          }
          ret = m_VideoContrast;
          break;
        case enmColorCorrections.Saturation:
          if (m_VideoSaturation < 0)
          {
            m_VideoSaturation = ColorCorrectionGetDefault(param);
          }
          ret = m_VideoSaturation;
          break;
        default:
          ret = 0;
          break;
      }
      return ret;
    }

    /// <summary>
    /// Defaults depend on the input read right now. HD-SDI gives brightness 50, contrast 90 and
    /// saturation 10; every other input gives 50 for all three.
    /// </summary>
    public int ColorCorrectionGetDefault(enmColorCorrections param)
    {
      int ret;
      bool dvb_active = false;
      int video_input;

      IbakGetInt(EISCIntValue.IsInputSource, out video_input);
      if (video_input == (int)enmEISCVideoInput.HD_SDI)
      {
        dvb_active = true;
      }

      switch (param)
      {
        case enmColorCorrections.Brightness:
          ret = 50;
          break;
        case enmColorCorrections.Contrast:
          if (dvb_active) ret = 90; else ret = 50;
          break;
        case enmColorCorrections.Saturation:
          if (dvb_active) ret = 10; else ret = 50;
          break;
        default:
          ret = 0;
          break;
      }
      return ret;
    }

    /// <summary>
    /// Called by Close when the input source changed since the last ColorCorrectionSupport call.
    /// </summary>
    private void ColorCorrectionDeleteSettings(clsConfiguration cfg)
    {
      cfg.DeleteKey("Ibak SoftControl", "ccBrightness", false);
      cfg.DeleteKey("Ibak SoftControl", "ccContrast", false);
      cfg.DeleteKey("Ibak SoftControl", "ccSaturation", false);
    }

    #endregion
    #region Audio

    /// <summary>
    /// No audio support: the level and device members are constants, and setters do nothing.
    /// </summary>
    public bool AudioLevelFeaturesAvailable
    {
      get { return false; }
    }

    public bool AudioDevicePresent
    {
      get { return false; }
    }

    public bool AudioSampleGrabberEnabled
    {
      get { return false; }
      set { }
    }

    public double AudioInputLevel
    {
      get { return 0f; }
      set { }
    }

    public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR)
    {
      peekL = avgL = 0;
      peekR = avgR = 0;
    }

    /// <summary>
    /// The single placeholder entry matches the initial value of AudioInputChannel.
    /// </summary>
    public string[] GetAudioInputChannelNames()
    {
      return new string[] { "----" };
    }

    public string AudioInputChannel
    {
      get
      {
        return m_AudioInputChannel;
      }
      set
      {
        m_AudioInputChannel = value;
      }
    }

    #endregion

    #region Recording

    /// <summary>
    /// Checks the license and state, forces the .mp4 extension, deletes an old file of that name,
    /// starts recording and waits up to 1.5 s for the file to appear. Only then does it reset the
    /// timer and set m_bRecording.
    /// </summary>
    public enmRetCodes StartRecord(ref string Filename)
    {
      EISCReturnValue retval;

      try
      {
        // m_SystemType is set only by GetVersions. While it is 0 or anything but 1, the Recording
        // license bit is required.
        if (m_SystemType != 1 && (m_EnabledLicenses & enmVideoLicenses.Recording) == 0)
        {
          string msg = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "msgErrRecInvalidVideoLicense", "The current video license does not allow recording");
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartRecord", "Invalid video license");
          MessageBox.Show(msg, clsCore.RunningAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return enmRetCodes.ret_InvalidVideoLicense;
        }

        // Recording needs StartDevice to have run and no recording already active.
        if ((m_bRecording == true) || (m_bDeviceOpened == false))
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartRecord", "Function not allowed");
          return enmRetCodes.ret_FunctionNotAllowed;
        }
        // Examples: "run1" becomes "run1.mp4", "run1.avi" becomes "run1.avi.mp4", and "run1.mp4"
        // is unchanged. Filename is passed by ref, so the caller gets the final name.
        if (!(Path.HasExtension(Filename)))
        {
          Filename = Filename + RECORDING_FILE_EXTENSION;
        }
        else if (Path.GetExtension(Filename) != RECORDING_FILE_EXTENSION)
        {
          Filename = Filename + RECORDING_FILE_EXTENSION;
        }
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartRecord", "File: " + Filename);
        m_CaptureFileName = Filename;
        // The old file is removed so the existence poll below can only see the file from this
        // recording.
        if (File.Exists(m_CaptureFileName))
        {
          File.Delete(m_CaptureFileName);
        }
        retval = IbakSetString(EISCStringValue.MeasurementfileName, Filename);
        if (retval != EISCReturnValue.OK) return enmRetCodes.ret_Error;
        retval = IbakExecuteFunction(EISCExecuteCommand.StartRecording);
        if (retval != EISCReturnValue.OK) return enmRetCodes.ret_Error;

        m_CaptureFileInfo = new FileInfo(m_CaptureFileName);
        // 15 checks 100 ms apart, about 1.5 s in total.
        for (int i = 0; i < 15; i++) // take max 1.5 sec
        {
          m_CaptureFileInfo.Refresh();
          if (m_CaptureFileInfo.Exists == true)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartRecord", "File was created");
            break;
          }
          Thread.Sleep(100);
        }
        // After a timeout m_bRecording stays false, so StopRecord, PauseRecord and RecordingTime
        // treat the class as not recording.
        if (m_CaptureFileInfo.Exists == false)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartRecord", "File was NOT created. Returning ErrFileNotFound");
          m_CaptureFileInfo = null;
          return enmRetCodes.ret_ErrFileNotFound;
        }

        // Elapsed time starts at zero from this tick; RecordingTime adds to it on each read.
        m_RecordingTime = TimeSpan.FromTicks(0);
        m_LastRecordingTimeQuery = Environment.TickCount;

        m_bRecording = true;

        return enmRetCodes.ret_OK;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartRecord", "", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }

    /// <summary>
    /// Allowed only while recording and not already paused.
    /// </summary>
    public enmRetCodes PauseRecord()
    {
      try
      {
        if ((m_bRecording == false) || (m_bRecordingPaused == true))
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "PauseRecord", "Function not allowed");
          return enmRetCodes.ret_FunctionNotAllowed;
        }
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "PauseRecord", "");
        // Reading RecordingTime before the pause adds the running span up to now. The paused span
        // is then skipped because reads while paused only move the reference tick.
        TimeSpan s = RecordingTime;
        EISCReturnValue retval = IbakExecuteFunction(EISCExecuteCommand.PauseRecording);
        if (retval != EISCReturnValue.OK)
          return enmRetCodes.ret_Error;
        m_bRecordingPaused = true;
        return enmRetCodes.ret_OK;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "PauseRecord", "", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }

    /// <summary>
    /// Allowed only while paused, which also implies recording.
    /// </summary>
    public enmRetCodes ResumeRecord()
    {
      try
      {
        if (m_bRecordingPaused == false)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "ResumeRecord", "Function not allowed");
          return enmRetCodes.ret_FunctionNotAllowed;
        }
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "ResumeRecord", "");
        // Read while still paused, so the reference tick moves to now and the pause is not
        // counted. Example: 10 s recorded, 5 s paused, 3 s more gives 13 s.
        TimeSpan s = RecordingTime;
        EISCReturnValue retval = IbakExecuteFunction(EISCExecuteCommand.ContinueRecording);
        if (retval != EISCReturnValue.OK)
          return enmRetCodes.ret_Error;
        m_bRecordingPaused = false;
        return enmRetCodes.ret_OK;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "ResumeRecord", "", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }

    /// <summary>
    /// The time and size are logged before the file info is dropped. The flags are cleared before
    /// the Stop command, so the class counts as stopped even when that command fails.
    /// </summary>
    public enmRetCodes StopRecord()
    {
      try
      {
        if (m_bRecording == false)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopRecord", "Function not allowed");
          return enmRetCodes.ret_FunctionNotAllowed;
        }
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ftxInterface, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopRecord", RecordingTime.ToString() + ", " + RecordingFileSize.ToString() + "mb");
        // After this, RecordingFileSize returns 0 and RecordingTime stops advancing.
        m_bRecording = false;
        m_bRecordingPaused = false;
        m_CaptureFileInfo = null;
        EISCReturnValue retval = IbakExecuteFunction(EISCExecuteCommand.StopRecording);
        if (retval != EISCReturnValue.OK)
          return enmRetCodes.ret_Error;
        return enmRetCodes.ret_OK;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopRecord", "", ex);
        return enmRetCodes.ret_Unspecific;
      }
    }

    /// <summary>
    /// Accumulates elapsed recording time on each read, using the int tick difference since the
    /// previous read. Outside recording it returns the last total unchanged.
    /// </summary>
    public TimeSpan RecordingTime
    {
      get
      {
        // Example: reads at ticks 1000 and 3500 while recording add 2.5 s; a read while paused
        // adds nothing and only resets the reference tick.
        if (m_bRecording == true)
        {
          if (m_bRecordingPaused == true)
          {
            m_LastRecordingTimeQuery = Environment.TickCount;
          }
          else
          {
            int NowTick = Environment.TickCount;
            m_RecordingTime = m_RecordingTime.Add(TimeSpan.FromMilliseconds(NowTick - m_LastRecordingTimeQuery));
            m_LastRecordingTimeQuery = NowTick;
          }
        }
        return m_RecordingTime;
      }
    }

    /// <summary>
    /// File info is refreshed on each read, so the size follows the growing file.
    /// </summary>
    public double RecordingFileSize
    {
      get
      {
        // Returns size in MB:
        if (m_CaptureFileInfo != null)
        {
          m_CaptureFileInfo.Refresh();
          // Divides bytes by 1048576 (1024 * 1024), e.g. 5242880 bytes gives 5.0.
          return m_CaptureFileInfo.Length / 1048576.0;
        }
        else
          return 0.0;
      }
    }

    public bool RecordingFileSizeAvailable
    {
      get { return true; }
    }

    public string RecordingFileExtension
    {
      get { return m_recordingFileExtension; }
      set
      {
        m_recordingFileExtension = value;
      }
    }


    public List<KeyValuePair<string, string>> GetEncoderProperties()
    {
      return null;
    }

    public enmPictureTypes GetPictureTypes()
    {
      return enmPictureTypes.JPEG;
    }

    public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
    {
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ferr, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GrabPicture", "Function not supported");
      return enmRetCodes.ret_FunctionNotSupported;
    }

    public int MinFrameIntervall
    {
      // since the IBAK control have issues to interrupt, we better do not provoke issues by requesting an image to fast.
      get { return 400; } // fastest speed on PC 12.0.0.2 is approx 4fps, so we hope we can safe that with 400msec pause in between (= 2.5fps)
    }

    /// <summary>
    /// Has the control write one picture to temp.jpg in the temp document folder, copies it into a
    /// new Bitmap, then deletes the file. Returns null if a control call fails or an exception
    /// occurs.
    /// </summary>
    public Bitmap GetFrame()
    {
      try
      {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        // The same file name is used on every call, so each frame overwrites the previous one.
        string TempJpgPath = Path.Combine(new clsConfiguration("temp").DocumentPath, "temp.jpg");

        if (IbakSetString(EISCStringValue.PictureFilePath, TempJpgPath) != EISCReturnValue.OK)
          return null;

        if (IbakExecuteFunction(EISCExecuteCommand.MeassurementPicture) != EISCReturnValue.OK)
          return null;

        Bitmap oBitmap_File;

        // Image.FromFile keeps the file locked until it is disposed; drawing into a separate
        // Bitmap lets the file be deleted while the copy is returned.
        using (Image image = Image.FromFile(TempJpgPath))
        {
          oBitmap_File = new Bitmap(image.Width, image.Height, image.PixelFormat);
          Graphics g = Graphics.FromImage(oBitmap_File);
          g.DrawImage(image, new Point(0, 0));
          g.Dispose();
        }
        // Not reached after an exception above, so the temp file can stay until the next call
        // overwrites it.
        File.Delete(TempJpgPath);

        sw.Stop();

        return oBitmap_File;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetFrame", "", ex);
        return null;
      }
    }

    public string[] GetCodecs()
    {
      return new string[] { "---" };
    }

    public string Codec
    {
      get
      {
        return "---";
      }
      set
      {
      }
    }

    public string[] GetCodecQualities()
    {
      // No codec qualities available.
      return new string[0];
    }

    /// <summary>
    /// Values 0 to 3 are kept; anything else becomes 2, e.g. setting 7 stores 2.
    /// </summary>
    public int CodecQuality
    {
      get { return m_CodecQuality; }
      set
      {
        m_CodecQuality = value;
        switch (value)
        {
          case 0: break;
          case 1: break;
          case 2: break;
          case 3: break;
          default: m_CodecQuality = 2; break;
        }
      }
    }


    public bool CodecQualityAvailable
    {
      get { return false; }
    }

    public enmVideoCodecs AllowedCodecs
    {
      get { return m_AllowedCodecs; }
      set { m_AllowedCodecs = value; }
    }

    public void CodecConfigDlg()
    {
      // Not available.
    }

    public bool CodecConfigDlgAvailable
    {
      get { return false; }
    }

    public string[] GetVideoNorms()
    {
      return new string[0];
    }

    public string VideoNorm
    {
      get { return ""; }
      set
      {
      }
    }

    public string[] GetInputChannelNames()
    {
      return new string[0];
    }

    public string InputChannel
    {
      get
      {
        return m_InputChannel;
      }
      set
      {
        m_InputChannel = value;
      }
    }

    public string[] GetVideoFormats()
    {
      return new string[0];
    }

    public string VideoFormat
    {
      get { return ""; }
      set
      {
      }
    }

    public int Bitrate
    {
      get { return 0; }
      set
      {
      }
    }

    /// <summary>
    /// A fixed range is reported even though BitrateAvailable is false and Bitrate ignores
    /// assignments.
    /// </summary>
    public void GetBitrateRange(out int min, out int max)
    {
      min = 100;
      max = 20000;
    }

    public bool BitrateAvailable
    {
      get { return false; }
    }

    public bool FramerateAvailable
    {
      get { return false; }
    }

    public string[] GetFramerates()
    {
      return new string[0];
    }

    public string Framerate
    {
      get { return ""; }
      set
      {
      }
    }
    #endregion

    #region Misc
    /// <summary>
    /// Combines the status flags, starting from Closed. Example: after Init and StartDevice the
    /// result is Initialized, DeviceOpened and LiveVideo, plus DeviceValid once DeviceName has been
    /// set.
    /// </summary>
    public enmGrabberStates State
    {
      get
      {
        enmGrabberStates ret = enmGrabberStates.Closed;

        if (m_bDeviceValid) ret |= enmGrabberStates.DeviceValid;
        if (m_bInitialized) ret |= enmGrabberStates.Initialized;
        if (m_bDeviceOpened) ret |= enmGrabberStates.DeviceOpened;
        if (m_bLiveVideo) ret |= enmGrabberStates.LiveVideo;
        if (m_bRecording) ret |= enmGrabberStates.Recording;
        if (m_bRecordingPaused) ret |= enmGrabberStates.RecordingPaused;

        return ret;
      }
    }

    public bool DeviceRemoved
    {
      get { return false; }
    }

    /// <summary>
    /// Captured image size, may differ from live display size.
    /// </summary>
    public Size ImageSize
    {
      get
      {
        int width = 0;
        int height = 0;
        m_szImage.Width = width;
        m_szImage.Height = height;
        return m_szImage;
      }
    }

    /// <summary>
    /// Live display size, may differ from captured image size.
    /// </summary>
    public Size LiveDisplaySize
    {
      get
      {
        return m_szDisplay;
      }
    }

    /// <summary>
    /// Test1 runs test1, but every function code, Test1 included, returns ret_FunctionNotSupported.
    /// </summary>
    public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2)
    {
      if (f == enmGrabberFunctions.Test1)
        test1();
      return enmRetCodes.ret_FunctionNotSupported;
    }

    public int QueryFeature(enmGrabberFeatures f, int i1)
    {
      return 0;
    }
    #endregion

    #region Text Overlay
    public bool ovlOverlayAvailable { get { return false; } }
    public int ovlCols { get { return 0; } }
    public int ovlRows { get { return 0; } }

    public void ovlCls() { }

    public void ovlSetDefaultColor(System.Drawing.Color textColor, Color textBackColor) { }
    public void ovlWriteText(int col, int row, string Text) { }
    public void ovlWriteTextWithColor(System.Drawing.Color textColor, Color textBackColor, int col, int row, string Text) { }
    public void ovlDeleteText(int col, int row, int length) { }

    public bool ovlEnable { get { return false; } set { } }
    public bool ovlAutoUpdate { get { return true; } set { } }

    public int ovlTextBackIntensity { get { return 255; } set { } }
    public bool ovlTextBackIntensityAvailable { get { return false; } }

    /*
    * GDI
    * */
    public bool ovlGDIAvailable { get { return false; } }
    public float ovlColToPixel { get { return 1.0F; } }
    public float ovlRowToPixel { get { return 1.0F; } }
    /*
     * transparent color
     * */
    public Color TransparentColor { get { return Color.Transparent; } }
    #endregion

    #region GDI Object overlay
    /*
     * GDI Objektmethoden
     */
    public void GDIObjectDraw(GDIObject go) { }

    public void GDIObjectRemove(GDIObject go) { }

    public void GDIObjectMove(GDIObject go, Size ContainerSize, Point Pos) { }

    public void GDIObjectSetValue(GDIObject go, int valIndex, float value) { }
    #endregion

    #region Getter and Setter methods for IBAK functions

    /// <summary>
    /// Gives callers direct access to the shared control, which may be null before CheckHardware or
    /// Init.
    /// </summary>
    public ISoftControl isc
    {
      get { return m_sc; }
    }

    /// <summary>
    /// If the read fails, the out value is returned anyway; the failure is only logged.
    /// </summary>
    public int osdCols
    {
      get
      {
        int value;
        IbakGetInt(EISCIntValue.TextOnScreen_MaxRowCharCount, out value);
        return value;
      }
    }
    public int osdRows
    {
      get
      {
        int value;
        IbakGetInt(EISCIntValue.TextOnScreen_MaxRowCount, out value);
        return value;
      }
    }

    /// <summary>
    /// The osdObject* methods only write a log line, and only when m_logging is set; nothing is
    /// sent to the control.
    /// </summary>
    public void osdObjectOnOff(int obj, bool onoff)
    {
      if (m_logging == true)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.fvideo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "osdObjectOnOff", "obj: " + obj.ToString() + ", onoff: " + onoff.ToString());
    }

    public void osdObjectText(int obj, string Text)
    {
      if (m_logging == true)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.fvideo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "osdObjectText", "obj: " + obj.ToString() + ", Text: " + Text);
    }
    public void osdObjectOutline(int obj, bool outline)
    {
      if (m_logging == true)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.fvideo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "osdObjectText", "obj: " + obj.ToString() + ", outline: " + outline.ToString());
    }
    public void osdObjectPos(int obj, int x, int y)
    {
    }
    public void osdObjectColor(int obj, Color color)
    {
    }

    #endregion

    public void test1()
    {
    }

    #region SoftControl access

    /// <summary>
    /// Logs the control's version, camera, path, license and input values, and stores the camera
    /// and system type. The stored system type decides whether StartRecord checks the license.
    /// </summary>
    private void GetVersions()
    {
      string val;
      IbakGetString(EISCStringValue.ServerVersion, out val);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "ServerVersion: " + val);
      IbakGetString(EISCStringValue.APIVersion, out val);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "APIVersion: " + val);
      IbakGetString(EISCStringValue.SystemVersion, out val);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "SystemVersion: " + val);
      IbakGetString(EISCStringValue.PowerSupplyVersion, out val);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "PowerSupplyVersion: " + val);
      int iVal;
      IbakGetInt(EISCIntValue.CameraType, out iVal);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "Camera: " + ((EISCCameraDevice)iVal).ToString());
      IbakGetString(EISCStringValue.CameraVersion, out val);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "CameraVersion: " + val);
      int SystemType;
      IbakGetInt(EISCIntValue.SystemType, out SystemType);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "System type: " + ((EISCSystemType)SystemType).ToString());
      IbakGetString(EISCStringValue.PictureFilePath, out val);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "PictureFilePath: " + val);
      IbakGetString(EISCStringValue.MeasurementPicturePath, out val);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "MeasurementPicturePath: " + val);
      int iLic;
      IbakGetInt(EISCIntValue.LicensedFeatures, out iLic);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "LicensedFeatures: 0x" + iLic.ToString("X"));
      IbakGetInt(EISCIntValue.IsInputSource, out iLic);
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "GetVersions", "Video input: " + ((enmEISCVideoInput)iLic).ToString());

      // If a read failed, whatever the control returned in the out parameter is stored as is.
      m_Camera = iVal;
      m_SystemType = SystemType;
    }

    /// <summary>
    /// Handles events raised by the control after RegisterCallback.
    /// </summary>
    private void SoftControlCallback(EISCCallbackValue aSystemData)
    {
      // Every value except TEMP_CHANGED is logged; TEMP_CHANGED is logged only when m_LoggingBK is
      // set.
      if (aSystemData != EISCCallbackValue.TEMP_CHANGED || m_LoggingBK == true)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "SoftControlCallback", aSystemData.ToString());
      }
      switch (aSystemData)
      {
        // A shutdown request makes the control execute ShutdownSystem unless the
        // DisableSystemShutdown option was set at Init. The other listed events are only logged
        // above.
        case EISCCallbackValue.SYSTEM_SHUTDOWN_REQUEST:
          if (m_DisableShutdownSystem == false)
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "SoftControlCallback", "System shutdown request. System will shut down now.");
            IbakExecuteFunction(EISCExecuteCommand.ShutdownSystem);
          }
          else
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "SoftControlCallback", "System shutdown request. Shutdown is disabled!");

          }
          break;
        case EISCCallbackValue.SYSTEM_ERROR:
          break;
        case EISCCallbackValue.BATTERYSTATUS_CHANGED:
          break;
        case EISCCallbackValue.POWERSUPPLY_CHANGED:
          break;
        case EISCCallbackValue.LIGHT_CHANGED:
          break;
        case EISCCallbackValue.CAMERACRADLE_CHANGED:
          break;
      }
    }

    /// <summary>
    /// Like all the Ibak* wrappers, this requires m_sc to exist and does not check for null. The
    /// call is logged when m_LogIbakCalls is set, and any non-OK result is logged.
    /// </summary>
    private EISCReturnValue IbakExecuteFunction(EISCExecuteCommand fkt)
    {
      if (m_LogIbakCalls)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakExecuteFunction", fkt.ToString() + ", " + ((int)fkt).ToString());
      }
      // The int result is cast to EISCReturnValue, so callers can compare it with OK, NoLicense
      // and the other values.
      EISCReturnValue ret = (EISCReturnValue)m_sc.Execute((int)fkt);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakExecuteFunction", fkt.ToString() + ": " + ret.ToString());
      }
      return ret;
    }

    /// <summary>
    /// The getters log only failures, together with whatever value the control returned.
    /// </summary>
    private EISCReturnValue IbakGetBool(EISCBoolValue fval, out bool value)
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.GetBoolValue((int)fval, out value);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakGetBool", fval.ToString() + ": " + ret.ToString() + ", ret value: " + value.ToString());
      }
      return ret;
    }

    /// <summary>
    /// Internal rather than private, so other code in the assembly can read control settings
    /// through the same logging path.
    /// </summary>
    internal EISCReturnValue IbakGetInt(EISCIntValue fval, out int value)
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.GetIntValue((int)fval, out value);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakGetInt", fval.ToString() + ": " + ret.ToString() + ", ret value: " + value.ToString());
      }
      return ret;
    }

    internal EISCReturnValue IbakSetInt(EISCIntValue fval, int value)
    {
      if (m_LogIbakCalls)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakSetInt", fval.ToString() + ", " + ((int)fval).ToString() + ": " + value.ToString());
      }
      EISCReturnValue ret = (EISCReturnValue)m_sc.SetIntValue((int)fval, value);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakSetInt", fval.ToString() + ": " + ret.ToString());
      }
      return ret;
    }

    /// <summary>
    /// On failure, the out string is whatever the control returned and may be null.
    /// </summary>
    private EISCReturnValue IbakGetString(EISCStringValue fstr, out string value)
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.GetStringValue((int)fstr, out value);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakGetString", fstr.ToString() + ": " + ret.ToString() + ", ret string: " + value);
      }
      return ret;
    }

    private EISCReturnValue IbakSetString(EISCStringValue fstr, string value)
    {
      if (m_LogIbakCalls)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakSetString", fstr.ToString() + ", " + ((int)fstr).ToString() + ": " + value.ToString());
      }
      EISCReturnValue ret = (EISCReturnValue)m_sc.SetStringValue((int)fstr, value);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "IbakSetString", fstr.ToString() + ": " + ret.ToString());
      }
      return ret;
    }

    /// <summary>
    /// Does nothing when the requested state already matches the static flag, so Init and Close can
    /// call it freely.
    /// </summary>
    private void RegisterCallback(bool register)
    {
      if (register == m_CallbacksRegistered)
      {
        if (m_LogIbakCalls)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "RegisterCallback", "ignored. State is already set: " + register.ToString());
        }
        return;
      }
      // The flag is set before the control call, so it changes even if the call throws.
      m_CallbacksRegistered = register;
      if (register)
      {
        if (m_LogIbakCalls)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "RegisterCallback", "RegisterCallback()");
        }
        m_sc.RegisterCallback(SoftControlCallback);
      }
      else
      {
        if (m_LogIbakCalls)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "RegisterCallback", "UnregisterCallback()");
        }
        m_sc.UnregisterCallback(SoftControlCallback); // can be used at runtime to temporarily stop callbacks
      }
    }

    /// <summary>
    /// Sends a window handle to the control as the video parent. Repeats of the last handle sent by
    /// any instance are skipped, because that handle is kept in a static field.
    /// </summary>
    private void SetPreviewHandle(IntPtr hWnd)
    {
      if (hWnd == m_HwndfrmDummy)
      {
        if (m_LogIbakCalls)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "SetPreviewHandle", "Parking video in dummy form");
        }
      }
      // A handle equal to the dummy form's is logged as parking and still goes through this repeat
      // check.
      if (hWnd == m_IbakVideoHandle)
      {
        if (m_LogIbakCalls)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "SetPreviewHandle", "ignored. video handle already set: " + hWnd.ToString());
        }
        return;
      }

      // The handle is passed as a 32-bit int via ToInt32.
      m_IbakVideoHandle = hWnd;
      IbakSetInt(EISCIntValue.ParentVideoHandle, hWnd.ToInt32());
    }

    #endregion

    #region 3D measurement

    /// <summary>
    /// Each 3D method forwards directly to the control, logs a non-OK result and maps it to
    /// ret_Error. None of them checks whether Init has run.
    /// </summary>
    public enmRetCodes SetStartPosition3DGS(double aX, double aY, double aZ)
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.SetStartPosition3DGS(aX, aY, aZ);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "SetStartPosition3DGS", "Error: " + ret.ToString());
      }
      if (ret != EISCReturnValue.OK)
        return enmRetCodes.ret_Error;
      return enmRetCodes.ret_OK;
    }

    public enmRetCodes SetStartDirection3DGS(double aX, double aY)
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.SetStartDirection3DGS(aX, aY);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "SetStartDirection3DGS", "Error: " + ret.ToString());
      }
      if (ret != EISCReturnValue.OK)
        return enmRetCodes.ret_Error;
      return enmRetCodes.ret_OK;
    }

    public enmRetCodes StartMeasurement3DGS(double aLengthCounterValue)
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.StartMeasurement3DGS(aLengthCounterValue);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StartMeasurement3DGS", "Error: " + ret.ToString());
      }
      if (ret != EISCReturnValue.OK)
        return enmRetCodes.ret_Error;
      return enmRetCodes.ret_OK;
    }

    /// <summary>
    /// The coordinates are passed back from the control whether or not the call succeeded; only the
    /// return code shows whether they are valid.
    /// </summary>
    public enmRetCodes Update3DGS(double aLengthCounterValue, out double aX, out double aY, out double aZ)
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.Update3DGS(aLengthCounterValue, out aX, out aY, out aZ);
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "Update3DGS", "Error: " + ret.ToString());
      }
      if (ret != EISCReturnValue.OK)
        return enmRetCodes.ret_Error;
      return enmRetCodes.ret_OK;
    }

    public enmRetCodes StopMeasurement3DGS()
    {
      EISCReturnValue ret = (EISCReturnValue)m_sc.StopMeasurement3DGS();
      if (ret != EISCReturnValue.OK)
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.finfo, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "StopMeasurement3DGS", "Error: " + ret.ToString());
      }
      if (ret != EISCReturnValue.OK)
        return enmRetCodes.ret_Error;
      return enmRetCodes.ret_OK;
    }

    #endregion
  }
}
