/*
 * Wraps a native video recorder library behind the IVideoGrabber interfaces. Init runs
 * CheckHardware, writes the main window handle to the registry, loads and opens the library and
 * starts a timer that polls the recorder status. StartDevice then gives the preview window to the
 * native side. StartRecord, PauseRecord, ResumeRecord and StopRecord drive recording and keep
 * managed flags that State reports as bit flags. The recording time is counted on the managed side
 * with Environment.TickCount, and GrabPicture writes a frame as BMP and converts it to JPEG when
 * asked. The library handle and the initialized flag are static, so they are shared by every
 * instance in the process, and most audio, overlay and color properties return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Tech.CS;
using Microsoft.Win32;
using ValvaRia.VideoOverlay;
using ValvaRia.VideoInterfaces;
using System.Threading;
using System.Diagnostics;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// rauschTab Videorecorder
    /// </summary>
    public partial class clsRauschTab : IVideoGrabber, IBasicVideoGrabber
    {
        /// <summary>
        /// Return codes of the native calls, used only to give readable names in log messages: 0 is
        /// success and the negative values are errors. Casting a number that has no member prints
        /// the number itself.
        /// </summary>
        private enum tabReturnCodes { success = 0, notinitialized = -1, winsockdisabled = -2, socketnotactivated = -3, connectiontimeout = -4 }
        /// <summary>
        /// Status values returned by RTVCR_GetStatus, numbered by declaration order: stop = 0,
        /// recording = 1, paused = 2, merging = 3. BackgroundTimer_Elapsed casts the polled value
        /// to this enum for its log text.
        /// </summary>
        private enum tabStatus { stop, recording, paused, merging }
        #region WebAPI_Import
        /// <summary>
        /// Every import names the library only by file name and uses StdCall. Init first loads the
        /// file by its full path with LoadLibrary, so when these entry points bind by name they
        /// find the module that is already in the process.
        /// </summary>
        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_Open();

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_Close();

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_SetPreview(IntPtr Hdl);

        /// <summary>
        /// The film name is marshaled as a UTF-16 string. StartRecord passes 1 as the overwrite
        /// flag.
        /// </summary>
        [DllImport(DLLName, CallingConvention = cv, CharSet = CharSet.Unicode)]
        private static extern int RTVCR_SetFilmName(string filmName, int OverwriteExistingFile);

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_Rec();

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_Pause();

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_Resume();

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_Stop();

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_GetFrame(out System.IntPtr hbmp);

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_GetCurrentFilmSize();

        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_GetStatus();

        /// <summary>
        /// Takes the preview width and height in pixels. RepaintVideo passes the client size of the
        /// preview window.
        /// </summary>
        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_SetPreviewSize(int Width, int Height);

        /// <summary>
        /// The value is logged as megabits per second by the CodecQuality setter, which passes only
        /// 3, 5, 7 or the configured very-high value.
        /// </summary>
        [DllImport(DLLName, CallingConvention = cv)]
        private static extern int RTVCR_SetBitrate(int bitrate);

        /// <summary>
        /// Returns IntPtr.Zero when the file cannot be loaded, and Init checks for that.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);
        #endregion
        /// <summary>
        /// The library is looked for only in this fixed folder. CheckHardware combines the two
        /// constants into DllFullPath.
        /// </summary>
        private const string DLLName = "RauschTabVCR_VB.dll";
        private const string DLLFolder = @"C:\RauschTV\PipeCommander\tools\filters";
        private const CallingConvention cv = CallingConvention.StdCall;

        private const string CLASS_NAME_LNG = "TORLATIX.Tech.CS.clsRauschTab";
        private const string CLASSNAME_LOG = "clsRauschTab";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.HW_Multimedia;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.MsgInfo;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.MsgWarning;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.MsgError;
        private const string RECORDING_FILE_EXTENSION = ".mp4";
        /// <summary>
        /// Key under HKEY_CURRENT_USER. CheckHardware requires it to exist, and Init writes the
        /// main window handle into it.
        /// </summary>
        private const string regBaseKey = "Software\\RauschTab\\InspectionSoftware";
        private const string regValueActiveWindowHandle = "ActiveWindowHandle";
        private const string regValueApplication = "FileName";
        /// <summary>
        /// Set by CheckHardware. Init loads the library from this path, which works because Init
        /// calls CheckHardware first.
        /// </summary>
        private static string DllFullPath;
        /// <summary>
        /// Handle of the loaded recorder library, shared by all instances so the library is loaded
        /// only once per process. Later Init calls find it non-zero and skip LoadLibrary.
        /// </summary>
        private static IntPtr m_DLLHandle = IntPtr.Zero;

        /// <summary>
        /// Preview window handle stored by Init after RTVCR_Open succeeds. SetPreviewWindow and
        /// RepaintVideo use it.
        /// </summary>
        private IntPtr m_HWndVideo = IntPtr.Zero;
        /// <summary>
        /// Filled by GetClientRect. A client rectangle starts at 0,0, so right and bottom are the
        /// width and height.
        /// </summary>
        private clsWinAPI.RECT m_PreviewRect;
        /// <summary>
        /// Index into GetCodecQualities, from 0 to 3. The CodecQuality setter turns any other value
        /// into 2.
        /// </summary>
        private int m_CodecQuality = 0;
        private Size m_szDisplay;
        private Size m_szImage;

        private bool m_bDeviceValid = false;
        /// <summary>
        /// Static, so a second instance calling Init sees the first instance's state and runs Close
        /// before opening the library again.
        /// </summary>
        private static bool m_bInitialized = false;
        private bool m_bDeviceOpened = false;
        private bool m_bLiveVideo = false;
        private bool m_bRecording = false;
        private bool m_bRecordingPaused = false;

        private bool m_LibOpened = false;
        /// <summary>
        /// Fires every 100 ms on a thread-pool thread. Its handler polls the native status and logs
        /// changes.
        /// </summary>
        private System.Timers.Timer m_BackgroundTimer = new System.Timers.Timer(100);
        /// <summary>
        /// Ticks on the UI thread every 5 s and logs an alive message. Init enables it only when
        /// EnableLoggingBK is set.
        /// </summary>
        private System.Windows.Forms.Timer m_FormsTimer = new();
        /// <summary>
        /// Serializes preview resizing in RepaintVideo.
        /// </summary>
        private readonly Object m_Locker = new Object();
        /// <summary>
        /// Accumulated running recording time. The RecordingTime getter updates it, and the time
        /// spent paused is left out.
        /// </summary>
        private TimeSpan m_RecordingTime = new TimeSpan(0);
        /// <summary>
        /// TickCount of the last RecordingTime update. The next update adds the milliseconds
        /// elapsed since this value.
        /// </summary>
        private int m_LastRecordingTimeQuery = Environment.TickCount;
        private enmVideoCodecs m_AllowedCodecs = enmVideoCodecs.H264;
        private string m_CaptureFileName = null;
        private string m_recordingFileExtension = ".mp4";
        /// <summary>
        /// m_logging adds trace lines around each native call. m_loggingBK turns on the periodic
        /// status and alive messages. Both are read from configuration in Init.
        /// </summary>
        private bool m_logging;
        private bool m_loggingBK;

        // instance counter for debug purposes
        static private int _m_instances = 0;
        /// <summary>
        /// Number of this instance, taken from the static counter in the constructor and written to
        /// the logs.
        /// </summary>
        private int _m_instance;
        /// <summary>
        /// Starts at 0, so with background logging on, the first timer tick usually writes a status
        /// line at once.
        /// </summary>
        private int m_LastAliveMsg;

        /// <summary>
        /// -1 is none of the tabStatus values, so the first poll that returns 0 to 3 is logged as a
        /// change.
        /// </summary>
        private int m_LastTabStatus = -1;

        /// <summary>
        /// Bitrate for the "very high" quality, read from configuration in Init and limited to 0 to
        /// 30. A value of 0 means CodecQuality 3 uses the default of 10.
        /// </summary>
        private int m_H264avgBitrate_vh = 0;

        /// <summary>
        /// constructor
        /// </summary>
        public clsRauschTab()
        {
            // The counter is static and only ever increases, so instance numbers are unique for
            // the process lifetime.
            _m_instances++;
            _m_instance = _m_instances;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgDebug, CLASS_TYPE, CLASSNAME_LOG, CLASSNAME_LOG, $"creating instance: {_m_instance}");
        }

        /// <summary>
        /// automatic execution of StopDevice after last deref. of instance
        /// </summary>
        public bool AutoStopDevice
        {
            // Always reports true. Assignments are ignored.
            get { return true; }
            set { }
        }

        public IntPtr HWndVideo
        {
            get
            {
                return m_HWndVideo;
            }
        }

        public enmVideoLicenses EnabledLicenses
        {
            set
            {
            }
        }


        /// <summary>
        /// Returns ErrHW when CheckHardware fails or the library cannot be loaded, and ErrInit when
        /// RTVCR_Open fails or the library is found loaded more than once. The registry step does
        /// not change the outcome, because its failures are only logged.
        /// </summary>
        public enmRetCodes Init(IntPtr hwnd)
        {
            // CheckHardware also sets DllFullPath, which the LoadLibrary call further down needs.
            if (CheckHardware() != enmRetCodes.OK) return enmRetCodes.ErrHW;

            // setting registry value
            try
            {
                RegistryKey rk;
                // Opened writable. A missing key gives null, which is logged as a warning, and
                // Init continues.
                rk = Registry.CurrentUser.OpenSubKey(regBaseKey, true);
                if (rk != null)
                {
                    // we use the handle of the first form of this application
                    if (Application.OpenForms.Count > 0)
                    {
                        // The handle of the first open form is written as a decimal string. A
                        // handle of 0x1A2B, for example, is stored as "6699".
                        IntPtr hwndMain = Application.OpenForms[0].Handle;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "Init", $"Writing main window handle to registry: {hwndMain}");
                        rk.SetValue(regValueActiveWindowHandle, hwndMain.ToString());
                    }
                    // Logs the FileName value found under the same key.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "Init", $"Registered application: {rk.GetValue(regValueApplication)}");
                    rk.Close();
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgWarning, CLASS_TYPE, CLASSNAME_LOG, "Init", $"registry key not found: {regBaseKey}");
                }
            }
            catch (Exception ex) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "Init", $"Can't set registry value HKCU\\Software\\RauschTab\\InspectionSoftware\\ActiveWindowHandle", ex); }

            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "Init", $"instance = {_m_instance}");
                // Because the flag is static, this branch also runs when a different instance did
                // the earlier Init.
                if (m_bInitialized)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "Init", "already initialized, closing first");
                    Close();
                }

                // read config parameters
                clsConfiguration Config = new clsConfiguration("RecorderSettings");
                // Settings come from the "RecorderSettings" configuration under the section named
                // by DeviceName ("rauschTab"). A configured 35 falls outside 0 to 30 and becomes
                // 0, so very high quality then uses 10.
                m_H264avgBitrate_vh = Config.GetInt(DeviceName, "H264avgBitrate_vh", 0);
                if (m_H264avgBitrate_vh < 0 || m_H264avgBitrate_vh > 30) m_H264avgBitrate_vh = 0;

                m_logging = Config.GetBool(DeviceName, "EnableLogging", false);
                m_loggingBK = Config.GetBool(DeviceName, "EnableLoggingBK", false);

                // The library is loaded only while no handle is stored, so repeated Init calls
                // reuse the first load.
                if (m_DLLHandle == IntPtr.Zero)
                {
                    // Loading unmanaged dll
                    m_DLLHandle = LoadLibrary(DllFullPath);
                    if (m_DLLHandle == IntPtr.Zero)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "", $"Clould not load library: {DllFullPath}");
                        return enmRetCodes.ErrHW;
                    }
                }
                else
                {
                    if (m_logging) Log("Init", "RauschTabVCR_VB.dll already loaded");
                }

                if (m_logging) Log("Init", "before RTVCR_Open");
                // Any non-zero result ends Init. A result of -4, for example, is logged as
                // connectiontimeout.
                int i = RTVCR_Open();
                if (m_logging) Log("Init", "after RTVCR_Open");
                if (i != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "Init", $"RTVCR_Open, Result = {(tabReturnCodes)i}");
                    return enmRetCodes.ErrInit;
                }

                // The window handle and the opened flag are stored only after the native open
                // succeeds.
                m_HWndVideo = hwnd;
                m_LibOpened = true;

                // check, if dll is already loaded more than once
                if (clsCore.FindLoadedUnmanagedDll(DLLName, true).Count > 1)
                {
                    Close();
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "", $"RauschTabVCR_VB.dll is loaded more than once");
                    return enmRetCodes.ErrInit;
                }

                // The handler is removed before it is added, so a repeated Init on the same
                // instance still runs it only once per tick.
                m_BackgroundTimer.Elapsed -= new System.Timers.ElapsedEventHandler(BackgroundTimer_Elapsed);
                m_BackgroundTimer.Elapsed += new System.Timers.ElapsedEventHandler(BackgroundTimer_Elapsed);
                // Enabling the timer starts status polling, which goes on for as long as the timer
                // stays enabled.
                m_BackgroundTimer.Enabled = true;

                if (m_loggingBK)
                {
                    m_FormsTimer.Tick -= FormsTimer_Tick;
                    m_FormsTimer.Tick += FormsTimer_Tick;
                    m_FormsTimer.Interval = 5000;
                    m_FormsTimer.Enabled = true;
                }

                // Set only after every step has succeeded. The exception path calls Close and
                // leaves the flag as it was.
                m_bInitialized = true;
                return enmRetCodes.OK;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "Init", "", ex);
                Close();
                return enmRetCodes.ErrException;
            }
        }
        
        /// <summary>
        /// Always returns "rauschTab". Any assignment only marks the device valid, which adds the
        /// Prepared flag to State.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return "rauschTab";
            }
            set
            {
                m_bDeviceValid = true;
            }
        }

        /// <summary>
        /// Requires a successful Init, otherwise it returns ErrNotInit. It sets the opened and live
        /// flags that StartRecord and RepaintVideo check.
        /// </summary>
        public enmRetCodes StartDevice()
        {
            try
            {
                if (!m_bInitialized)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "StartDevice", "Error: not initialized");
                    return enmRetCodes.ErrNotInit;
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "StartDevice", $"instance = {_m_instance}");

                // start live video
                SetPreviewWindow();

                m_bDeviceOpened = true;
                // Set before Repaint, because RepaintVideo sizes the preview only while
                // m_bLiveVideo is true.
                m_bLiveVideo = true; // live picture always on
                Repaint();

                return enmRetCodes.OK;
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "StartDevice", "", err); return enmRetCodes.ErrException; }
        }
        
        /// <summary>
        /// Requires a successful Init. It stops a running recording and clears every device and
        /// recording flag.
        /// </summary>
        public enmRetCodes StopDevice()
        {
            try
            {
                if (!m_bInitialized)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "StopDevice", "Error: not initialized");
                    return enmRetCodes.ErrNotInit;
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "StopDevice", $"instance = {_m_instance}");

                // A recording that is running is stopped first. No native call stops the preview.
                if (m_bRecording) StopRecord();
                // The flags are cleared whatever StopRecord returned.
                m_bDeviceOpened = false;
                m_bLiveVideo = false;
                m_bRecording = false;
                m_bRecordingPaused = false;

                return enmRetCodes.OK;
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "StopDevice", "", err); return enmRetCodes.ErrException; }
        }

        /// <summary>
        /// Reads the preview window's client size and passes it to the native preview. An 800 by
        /// 600 client area, for example, sends 800 and 600. If GetClientRect fails or live video is
        /// off, nothing is sent.
        /// </summary>
        private void RepaintVideo(bool internalCall)
        {
            try
            {
                lock (m_Locker)
                {
                    if (m_bLiveVideo)
                    {
                        if (clsWinAPI.GetClientRect(m_HWndVideo, ref m_PreviewRect))
                        {
                            RTVCR_SetPreviewSize(m_PreviewRect.right, m_PreviewRect.bottom);
                        }
                    }
                }
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "RepaintVideo", "", err); }

        }

        /// <summary>
        /// Hands the stored window handle to the native preview. A non-zero result is logged with
        /// its tabReturnCodes name and not returned.
        /// </summary>
        private void SetPreviewWindow()
        {
            if (m_logging) Log("SetPreviewWindow", "before RTVCR_SetPreview", "handle=" + m_HWndVideo.ToString());
            int res = RTVCR_SetPreview(m_HWndVideo);
            if (m_logging) Log("SetPreviewWindow", "after RTVCR_SetPreview", "handle=" + m_HWndVideo.ToString());
            if (res != 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "SetPreviewWindow", "RTVCR_SetPreview, Result = " + ((tabReturnCodes)res).ToString()); return;
            }
        }

        public enmRetCodes StopLiveVideo()
        {
            lock (m_Locker)
            {
            }
            return enmRetCodes.OK;
        }

        public void Repaint()
        {
            RepaintVideo(false);
        }

        /// <summary>
        /// aspect ratio of liveview window, used only for overlay positioning
        /// </summary>
        public double AspectRatio
        {
            get
            {
                // Always 1. Assignments to the setter are ignored.
                return 1;
            }
            set
            {
            }
        }
        /// <summary>
        /// aspect ratio of picture to be captured
        /// </summary>
        public double DisplayAspectRatio
        {
            get { return 1; }
        }

        public bool LiveVideoDeinterlaceAvailable
        {
            get { return false; }
        }

        public bool LiveVideoDeinterlace
        {
            get { return false; }
            set { }
        }

        public int LiveVideoDeinterlaceMethod
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Reports 0 to 255 for brightness, contrast and saturation, and -50 to +50 for shift. Any
        /// other parameter gets 0 to 0.
        /// </summary>
        public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max)
        {
            min = 0; max = 0;
            switch (param)
            {
                case enmColorCorrections.Brightness:
                    min = 0; max = 255; break;
                case enmColorCorrections.Contrast:
                    min = 0; max = 255; break;
                case enmColorCorrections.Saturation:
                    min = 0; max = 255; break;
                case enmColorCorrections.Shift:
                    min = -50; max = +50; break;
                default:
                    min = 0; max = 0; break;

            }
        }

        /// <summary>
        /// Reports that no color correction is supported. ColorCorrectionSetValue makes no native
        /// call, and ColorCorrectionGetValue always returns 0.
        /// </summary>
        public enmColorCorrections ColorCorrectionSupport()
        {
            return enmColorCorrections.None;
        }

        public void ColorCorrectionSetValue(enmColorCorrections param, int value)
        {
            switch (param)
            {
                case enmColorCorrections.Contrast:
                    break;
                case enmColorCorrections.Brightness:
                    break;
            }
        }

        public int ColorCorrectionGetValue(enmColorCorrections param)
        {

            byte value = 0;
            switch (param)
            {
                case enmColorCorrections.Contrast:
                case enmColorCorrections.Brightness:
                    break;
                default:
                    value = 0; break;
            }
            return value;
        }

        public int ColorCorrectionGetDefault(enmColorCorrections param)
        {

            // 128 for brightness and contrast, which is the middle of the 0 to 255 range above,
            // and 0 for every other parameter.
            byte defValue;
            switch (param)
            {
                case enmColorCorrections.Brightness: defValue = 128; break;
                case enmColorCorrections.Contrast: defValue = 128; break;
                default: defValue = 0; break;
            }
            return defValue;

        }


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
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// additional analoge input gain for audio, 0 = off, 1 = unity gain
        /// </summary>
        public double AudioInputLevel
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// recording level audio peaks and averages, not supported by this device
        /// </summary>
        public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR)
        {
            // The device reports no audio levels, so all four outputs are 0.
            peekL = 0;
            peekR = 0;
            avgL = 0;
            avgR = 0;
        }

        public string[] GetAudioInputChannelNames()
        {
            return new string[0];
        }
        public string AudioInputChannel
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// starts recording of a video clip 
        /// </summary>
        public enmRetCodes StartRecord(ref string Filename)
        {
            // Returns ErrCall when a recording is already running or StartDevice has not run.
            // Filename is passed by ref, so the caller receives the name with the extension added.
            try
            {
                if (m_bRecording || (!m_bDeviceOpened))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "StartRecord", "Function not allowed");
                    return enmRetCodes.ErrCall;
                }

                // fix extension
                if (!Path.HasExtension(Filename)){
                    Filename += RECORDING_FILE_EXTENSION;
                } else if (Path.GetExtension(Filename) != RECORDING_FILE_EXTENSION){
                    Filename += RECORDING_FILE_EXTENSION;
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "StartRecord", "File: " + Filename);

                m_CaptureFileName = Filename;

                // An existing file with the target name is deleted before recording starts.
                if (File.Exists(m_CaptureFileName))
                {
                    File.Delete(m_CaptureFileName);
                }

                if (m_logging) Log("StartRecord", $"ThreadId: {Thread.CurrentThread.ManagedThreadId} before RTVCR_SetFilmName");
                // The result of this call is not checked.
                RTVCR_SetFilmName(m_CaptureFileName, 1);
                if (m_logging) Log("StartRecord", "after RTVCR_SetFilmName");

                // start recording
                if (m_logging) Log("StartRecord", $"ThreadId: {Thread.CurrentThread.ManagedThreadId} before RTVCR_Rec");
                int res = RTVCR_Rec();
                if (m_logging) Log("StartRecord", "after RTVCR_Rec");
                // When RTVCR_Rec fails, the method returns before setting m_bRecording, so State
                // does not show a recording.
                if (res != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "Init", "RTVCR_Rec, Result = " + ((tabReturnCodes)res).ToString());
                    return enmRetCodes.ErrCall;
                }

                // The recording time is reset before m_bRecording is set, so the first
                // RecordingTime read counts from this moment.
                m_RecordingTime = TimeSpan.FromTicks(0);
                m_LastRecordingTimeQuery = Environment.TickCount;

                m_bRecording = true;
                return enmRetCodes.OK;
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "StartRecord", "", err); return enmRetCodes.ErrException; }
        }
        /// <summary>
        /// pauses the current recording of a video clip
        /// </summary>
        public enmRetCodes PauseRecord()
        {
            try
            {
                // Pausing is allowed only while a recording is running and not already paused.
                if (!m_bRecording || m_bRecordingPaused)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "PauseRecord", "Function not allowed");
                    return enmRetCodes.ErrCall;
                }

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "PauseRecord", "");

                // Reading RecordingTime here adds the running time up to the pause. While paused,
                // the getter only moves the reference tick, so the pause is not counted.
                TimeSpan dummyrecTime = RecordingTime;

                if (m_logging) Log("PauseRecord", $"ThreadId: {Thread.CurrentThread.ManagedThreadId} before RTVCR_Pause");
                int res = RTVCR_Pause();
                if (m_logging) Log("PauseRecord", "after RTVCR_Pause");
                // A pause error is logged and returned, and the paused flag stays unset.
                if (res != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "Init", "RTVCR_Pause, Result = " + ((tabReturnCodes)res).ToString());
                    return enmRetCodes.ErrCall;
                }

                m_bRecordingPaused = true;

                return enmRetCodes.OK;
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "PauseRecord", "", err); return enmRetCodes.ErrException; }
        }

        /// <summary>
        /// resumes the last paused recording
        /// </summary>
        public enmRetCodes ResumeRecord()
        {
            try
            {
                // Only the paused flag is checked. PauseRecord sets it only while a recording is
                // running.
                if (!m_bRecordingPaused)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "ResumeRecord", "Function not allowed");
                    return enmRetCodes.ErrCall;
                }

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "ResumeRecord", "");

                // While paused, this read only resets the reference tick to now, so counting
                // resumes from this moment without the paused interval.
                TimeSpan dummyrecTime = RecordingTime;

                if (m_logging) Log("ResumeRecord", $"ThreadId: {Thread.CurrentThread.ManagedThreadId} before RTVCR_Resume");
                int res = RTVCR_Resume();
                if (m_logging) Log("ResumeRecord", "after RTVCR_Resume");
                if (res != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "Init", "RTVCR_Resume, Result = " + ((tabReturnCodes)res).ToString());
                }

                m_bRecordingPaused = false;

                return enmRetCodes.OK;
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "ResumeRecord", "", err); return enmRetCodes.ErrException; }
        }

        /// <summary>
        /// stops a recording of a video clip
        /// </summary>
        public enmRetCodes StopRecord()
        {
            // Shows a "Merging video" message without buttons while the native stop runs, then
            // checks that the file exists and logs its size and the stop duration.
            try
            {
                if (!m_bRecording)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "StopRecord", "Function not allowed");
                    return enmRetCodes.ErrCall;
                }
                
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "StopRecord", "");

                // The message is shown without blocking, owned by the first open form when there
                // is one. It is closed right after RTVCR_Stop returns.
                dlgMessageBox dlg = new dlgMessageBox(IFaceVXTranslation.Txt(CLASS_NAME_LNG, "msgMergingVideo", "Merging video file.\nPlease wait..."), 
                    "ValvaRia / rauschTab", MessageBoxButtons.OK, MessageBoxIcon.Information);
                dlg.NoButtons = true;
                if (Application.OpenForms.Count > 0)
                {
                    dlg.Show(Application.OpenForms[0]);
                }
                else 
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgWarning, CLASS_TYPE, CLASSNAME_LOG, "Init", $"Application main window not found"); 
                    dlg.Show();
                }
                
                Stopwatch sw = Stopwatch.StartNew(); // Begin timing

                if (m_logging) Log("StopRecord", $"ThreadId: {Thread.CurrentThread.ManagedThreadId} before RTVCR_Stop");
                int res = RTVCR_Stop(); // Stop is synchronous, waits for merging process to finish (RTVCR_GetStatus reports 3=merging)
                if (m_logging) Log("StopRecord", "after RTVCR_Stop");

                dlg.CloseDialog();

                sw.Stop(); // End timing

                // Both recording flags are cleared before the result is checked, so after a failed
                // stop State no longer shows a recording.
                m_bRecording = false;
                m_bRecordingPaused = false;

                if (res != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "Init", "RTVCR_Stop, Result = " + ((tabReturnCodes)res).ToString());
                    return enmRetCodes.ErrCall;
                }

                // check results
                if (!File.Exists(m_CaptureFileName))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASSNAME_LOG, "StopRecord", "File not found: " + m_CaptureFileName);
                    return enmRetCodes.ErrCall;
                }
                else
                {
                    FileInfo fi = new FileInfo(m_CaptureFileName);
                    long size = fi.Length;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "StopRecord", $"Size of {m_CaptureFileName}: {((double)size / 1024 / 1024):0.00} mb");
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "StopRecord", $"Time for merging: {sw.ElapsedMilliseconds}");
                }

                return enmRetCodes.OK;
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "StopRecord", "", err); return enmRetCodes.ErrException; }
        }

        /// <summary>
        /// Adds the running time to the total on every read. With a last tick of 1000 and a current
        /// TickCount of 4500, the total grows by 3.5 s. After StopRecord the getter returns the
        /// last total without changing it.
        /// </summary>
        public TimeSpan RecordingTime
        {
            get
            {
                if (m_bRecording)
                {
                    if (m_bRecordingPaused)
                    {
                        m_LastRecordingTimeQuery = Environment.TickCount;
                    }
                    else
                    {
                        int ticksNow = Environment.TickCount;
                        m_RecordingTime = m_RecordingTime.Add(TimeSpan.FromMilliseconds(ticksNow - m_LastRecordingTimeQuery));
                        m_LastRecordingTimeQuery = ticksNow;
                    }
                }
                return m_RecordingTime;
            }
        }

        public double RecordingFileSize
        {
            get { return 0; }
        }

        public bool RecordingFileSizeAvailable
        {
            get { return false; }
        }

        public string RecordingFileExtension
        {
            get { return m_recordingFileExtension; }
            set { m_recordingFileExtension = value; }
        }

        public List<KeyValuePair<string, string>> GetEncoderProperties()
        {
            return null;
        }

        /// <summary>
        /// BMP24 and JPEG24 are reported. GrabPicture also accepts other values and writes them as
        /// .jpg.
        /// </summary>
        public enmPictureTypes GetPictureTypes()
        {
            return enmPictureTypes.BMP24 | enmPictureTypes.JPEG24;
        }

        /// <summary>
        /// Filename is passed by ref, and on success it holds the final name with its extension.
        /// </summary>
        public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "GrabPicture", "file=" + Filename);
                string filext;
                // The default extension comes from PictureType: .bmp for BMP24, .jpg for
                // everything else.
                switch (PictureType)
                {
                    case enmPictureTypes.BMP24: filext = ".bmp"; break;
                    case enmPictureTypes.JPEG24: filext = ".jpg"; break;
                    case enmPictureTypes.JPEG32: filext = ".jpg"; break;
                    default: filext = ".jpg"; break;
                }

                // An existing ".jpg" or ".bmp" extension overrides PictureType. For example,
                // "shot.bmp" with JPEG24 becomes base "shot" with BMP24. Four characters are
                // removed because both extensions are four long. The match is case-sensitive, so
                // "shot.JPG" keeps its extension and becomes "shot.JPG.jpg".
                if (Path.HasExtension(Filename))
                {
                    string instr = Path.GetExtension(Filename);
                    switch (instr)
                    {
                        case ".jpg":
                            Filename = Filename.Remove(Filename.Length - 4);
                            filext = ".jpg";
                            PictureType = enmPictureTypes.JPEG24;
                            break;
                        case ".bmp":
                            Filename = Filename.Remove(Filename.Length - 4);
                            filext = ".bmp";
                            PictureType = enmPictureTypes.BMP24;
                            break;
                    }
                }

                // Quality is limited to 25 to 100, so 10 becomes 25 and 150 becomes 100. It is
                // used only for JPEG output.
                if (Quality < 25) Quality = 25;
                if (Quality > 100) Quality = 100;

                // The frame is always written as a .bmp first, so a leftover file with that name
                // is removed.
                if (File.Exists(Filename + ".bmp"))
                {
                    File.Delete(Filename + ".bmp");
                }

                try
                {
                    using System.Drawing.Bitmap bmp = GetFrame();
                    if (bmp == null)
                        return enmRetCodes.ErrCall;
                    bmp.Save(Filename + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                }
                catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "GrabPicture", "", err); return enmRetCodes.ErrException; }

                // For JPEG, the temporary BMP is converted with clsBMP and then deleted, so only
                // the .jpg file remains.
                if (PictureType != enmPictureTypes.BMP24)
                {
                    if (File.Exists(Filename + filext))
                    {
                        File.Delete(Filename + filext);
                    }
                    clsBMP bmpclass = new clsBMP(Filename + ".bmp");
                    bmpclass.SaveJPG(Filename + filext, Quality);
                    bmpclass.Dispose();
                    File.Delete(Filename + ".bmp");
                }

                Filename = Filename + filext;
                return enmRetCodes.OK;
            }
            catch (Exception err) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "GrabPicture", "", err); return enmRetCodes.ErrException; }
        }

        public int MinFrameIntervall
        {
            get { return 200; }
        }

        public string[] GetCodecs()
        {
            return new string[] { "H.264" };
        }

        public string Codec
        {
            get { return "H.264"; }
            set
            {
            }
        }

        /// <summary>
        /// The four names line up with CodecQuality indexes 0 to 3.
        /// </summary>
        public string[] GetCodecQualities()
        {
            return new string[] { "low", "medium", "high", "very high" };
        }

        public int CodecQuality
        {
            get { return m_CodecQuality; }
            // Maps the index to a bitrate: 0 gives 3, 1 gives 5, 2 gives 7, and 3 gives the
            // configured value or 10. Any other index is stored as 2 with bitrate 7, so setting 5
            // leaves CodecQuality at 2. The configured value is read in Init, so setting 3 before
            // Init uses 10.
            set
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, "set CodecQuality", value.ToString());
                m_CodecQuality = value;
                int bitrate;
                switch (value)
                {
                    case 0:
                        bitrate = 3;
                        break;
                    case 1:
                        bitrate = 5;
                        break;
                    case 2:
                        bitrate = 7;
                        break;
                    case 3:
                        bitrate = m_H264avgBitrate_vh == 0 ? 10 : m_H264avgBitrate_vh;
                        break;
                    default:
                        m_CodecQuality = 2;
                        bitrate = 7;
                        break;
                }
                if (m_logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "set CodecQuality", $"setting bitrate: {bitrate} mbits/sec");
                // The return value of the native call is not checked.
                RTVCR_SetBitrate(bitrate);
            }
        }

        public bool CodecQualityAvailable
        {
            get { return true; }
        }

        public enmVideoCodecs AllowedCodecs
        {
            get
            {
                return m_AllowedCodecs;
            }
            set
            {
                m_AllowedCodecs = value;
            }
        }

        public void CodecConfigDlg()
        {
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
            get
            {
                return "";
            }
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
                return "";
            }
            set
            {
            }
        }

        public string[] GetVideoFormats()
        {
            return new string[0];
        }

        public string VideoFormat
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        public int Bitrate
        {
            get { return 0; }
            set { }
        }

        public void GetBitrateRange(out int min, out int max)
        {
            // A fixed range. BitrateAvailable reports false, and the Bitrate property ignores
            // assignments.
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
            set { }
        }

        /// <summary>
        /// Combines the managed flags into one bit-flag value. After Init, StartDevice and
        /// StartRecord, for example, the result contains Initialized, DeviceOpened, LiveVideo and
        /// Recording, plus Prepared if DeviceName was assigned.
        /// </summary>
        public enmGrabberStates State
        {
            get
            {
                int i = (int)enmGrabberStates.Empty;
                if (m_bDeviceValid)
                {
                    i |= (int)enmGrabberStates.Prepared;
                }
                if (m_bInitialized)
                {
                    i |= (int)enmGrabberStates.Initialized;
                }
                if (m_bDeviceOpened)
                {
                    i |= (int)enmGrabberStates.DeviceOpened;
                }
                if (m_bLiveVideo)
                {
                    i |= (int)enmGrabberStates.LiveVideo;
                }
                if (m_bRecording)
                {
                    i |= (int)enmGrabberStates.Recording;
                }
                if (m_bRecordingPaused)
                {
                    i |= (int)enmGrabberStates.RecordingPaused;
                }
                return (enmGrabberStates)i;
            }
        }

        public bool DeviceRemoved
        {
            get
            {
                return false;
            }
        }

        public Size ImageSize
        {
            get
            {
                int width;
                int height;

                width = 0;
                height = 0;
                m_szImage.Width = width;
                m_szImage.Height = height;
                return m_szImage;
            }
        }

        public Size LiveDisplaySize
        {
            get
            {
                return m_szDisplay;
            }
        }


        /// <summary>
        /// SlowPreview_ONorOFF calls test1, which is empty. Every path, that one included, returns
        /// ErrUnknownParam.
        /// </summary>
        public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2)
        {
            switch (f)
            {
                case enmGrabberFunctions.SlowPreview_ONorOFF:
                    test1(); break;
            }

            return enmRetCodes.ErrUnknownParam;
        }

        public int QueryFeature(enmGrabberFeatures f, int i1)
        {
            return 0;
        }

        public bool ovlOverlayAvailable
        {
            get { return false; }
        }

        public int ovlCols
        {
            get { return 0; }
        }

        public int ovlRows
        {
            get { return 0; }
        }

        public void ovlCls()
        {
        }

        public void ovlSetDefaultColor(Color textColor, Color textBackColor)
        {
        }

        public void ovlWriteText(int col, int row, string Text)
        {
        }

        public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text)
        {
        }

        public void ovlDeleteText(int col, int row, int length)
        {
        }

        public bool ovlEnable
        {
            get { return false; }
            set { }
        }

        public bool ovlAutoUpdate
        {
            get { return true; }
            set { }
        }

        public int ovlTextBackIntensity
        {
            get { return 255; }
            set { }
        }

        public bool ovlTextBackIntensityAvailable
        {
            get { return false; }
        }

        public bool ovlGDIAvailable
        {
            get { return false; }
        }

        public float ovlColToPixel
        {
            get { return 1; }
        }

        public float ovlRowToPixel
        {
            get { return 1; }
        }

        public Color TransparentColor
        {
            get { return Color.Transparent; }
        }

        public void GDIObjectDraw(GDIObject go)
        {
        }

        public void GDIObjectRemove(GDIObject go)
        {
        }

        public void GDIObjectMove(GDIObject go, Size ContainerSize, Point Pos)
        {
        }

        public void GDIObjectSetValue(GDIObject go, int valIndex, float value)
        {
        }

        /// <summary>
        /// This is just for debugging purposes.
        /// </summary>
        public void test1()
        {
        }

        /// <summary>
        /// Writes a hardware-type message. When a value is given, it is appended after a space.
        /// </summary>
        private void Log(string ProcName, string message, string value = null)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgHardware, CLASS_TYPE, CLASSNAME_LOG, ProcName, message + (value == null ? "" : " " + value));
        }

        /// <summary>
        /// Runs on the timer's thread-pool thread. It logs a status only when it differs from the
        /// last one, so a change from 1 to 3 gives one "Status changed: 3 = merging" line. With
        /// background logging on, it also logs the current status at most once every 5000 ms.
        /// </summary>
        private void BackgroundTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            int status = RTVCR_GetStatus();
            if (status != m_LastTabStatus)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "BackgroundTimer_Elapsed", $"Status changed: {status} = {(tabStatus)status}");
                m_LastTabStatus = status;
            }
            if (m_loggingBK && Environment.TickCount - m_LastAliveMsg > 5000)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "BackgroundTimer_Elapsed", $"Status: {status} = {(tabStatus)status}");
                m_LastAliveMsg = Environment.TickCount;
            }
        }

        /// <summary>
        /// Logs "alive" every 5 s on the UI thread while the forms timer is enabled.
        /// </summary>
        private void FormsTimer_Tick(object sender, EventArgs e)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_TYPE, CLASSNAME_LOG, "FormsTimer_Tick", "alive");
        }

        /// <summary>
        /// Static and needs no instance. It sets DllFullPath, then reports ErrNotInstalled when
        /// either the library file or the registry key is missing. It returns OK only when both are
        /// present, and returns ErrException for any other exception.
        /// </summary>
        public static enmRetCodes CheckHardware()
        {
            DllFullPath = Path.Combine(DLLFolder, DLLName);
            try
            {
                if (!File.Exists(DllFullPath))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.HW_Multimedia, "clsRauschTab", "CheckHardware", $"{DLLName} NOT found in folder: {DLLFolder}");
                    return enmRetCodes.ErrNotInstalled;
                }

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.HW_Multimedia, "clsRauschTab", "CheckHardware", $"{DLLName} found in folder: {DLLFolder}");

                // check registry key
                using RegistryKey key = Registry.CurrentUser.OpenSubKey(regBaseKey);
                // The key is opened read-only and only checked for existence. The using
                // declaration closes it when the method returns.
                if (key == null)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.HW_Multimedia, "clsRauschTab", "CheckHardware", $"Registry key {regBaseKey} not found");
                    return enmRetCodes.ErrNotInstalled;
                }
                return enmRetCodes.OK;
            }
            catch (DllNotFoundException)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgWarning, clsCore.enmClassTypes.HW_Multimedia, "clsRauschTab", "CheckHardware", "");
                return enmRetCodes.ErrNotInstalled;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.HW_Multimedia, "clsRauschTab", "CheckHardware", "", ex);
                return enmRetCodes.ErrException;
            }
        }

    }
}
