/*
 * Drives a native GStreamer clip library through the IVideoPlayer command interface. Callers pass
 * function IDs to ExecuteFunction, GetValue and SetValue, which map them onto gstreamerRTSP_API
 * calls and convert units on the way, such as nanosecond positions to seconds. Init must run
 * first: it checks that the native library loads, adding the GStreamer bin folder to PATH if
 * needed, then reads log settings and wires the reverse-play timer. OpenMediaFile then opens a
 * clip into the stored window handle. Negative rates are emulated by pausing the clip and letting
 * a 100 ms timer step the position backwards, under a lock shared with the m_IsManualPlaying
 * setter.
 */
using TORLATIX.Core;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia
{
    class clsVideoPlaybackGStreamer : IVideoPlayer
    {
        private const string CLASS_NAME = "clsVideoPlaybackGStreamer";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ElecardStreamAnalyzer;
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Trace;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.ProgramError;

        /// <summary>
        /// Name of the environment variable holding the GStreamer install root; CheckGStreamer
        /// appends "bin" to it and puts the result in PATH when the native library cannot be
        /// loaded.
        /// </summary>
        private const string cGstreamerENV = "GSTREAMER_1_0_ROOT_MINGW_X86";
        private const string cGstreamerLib1 = "libgstreamer-1.0-0.dll";   // gst_init etc.
        private const string cGstreamerLib2 = "libgstvideo-1.0-0.dll";    // video_crop etc.

        /// <summary>
        /// Owning playback object, handed to the property dialog so that it can act on the same
        /// player.
        /// </summary>
        private clsVideoPlayback m_PlayerInstance = null;
        /// <summary>
        /// Version reported by the native wrapper library, filled by GetDllVersion during the Init
        /// command.
        /// </summary>
        private System.Version m_DllVersion = null;
        /// <summary>
        /// Becomes true only when the wrapper library is at least version 2.0.0.4. Until then
        /// UpdateVideoSize does nothing.
        /// </summary>
        private bool m_EnableUpdateVideoSize = false;

        /// <summary>
        /// Output window handle, set by Init and OutputWindow and passed to ClipOpen. The Close
        /// command resets it to zero.
        /// </summary>
        private IntPtr m_HWnd = IntPtr.Zero;
        /// <summary>
        /// Path or URL of the open clip, set only when ClipOpen succeeds and cleared when it fails.
        /// GrabPicture uses it for the aspect-ratio lookup.
        /// </summary>
        private string m_StreamFileName = "";

        private clsMediaInfo m_MediaInfo = null;

        private bool m_IsInitialized = false;
        /// <summary>
        /// True between a successful OpenMediaFile and the next CloseInterfaces. GetMediaLoadState
        /// reports it together with m_IsInitialized.
        /// </summary>
        private bool m_IsVideoLoaded = false;

        // just remembered stuffs below...
        private double m_PlaybackRate = 1.0;             //  this cfg handled in server side
        private double m_Volume;                         //  at this moment, setting volume only impact to next activating RTSP
        /// <summary>
        /// Environment.TickCount in milliseconds at the last emulated step. The tick difference
        /// stays correct across the int wraparound because the subtraction is unchecked.
        /// </summary>
        private int m_LastManualPosTime = 0;             // only used when m_IsManualPlaying is true

        /// <summary>
        /// Guards m_LastManualPosTime and the pause or seek calls. The Timers.Timer Elapsed handler
        /// runs on a thread-pool thread, while the setter runs on the caller's thread.
        /// </summary>
        private object m_TimerLocker = new object(); // reserved for accessing dicPos, lastManualPosTime

        private clsConfiguration m_cfg = null;

        /// <summary>
        /// Interval of 100 ms. The Elapsed handler is attached in Init, and the timer is enabled or
        /// disabled only through the m_IsManualPlaying setter and the handler itself.
        /// </summary>
        private System.Timers.Timer m_ReversePlayTimer = new System.Timers.Timer(100);	// for reverse play



        /// <summary>
        /// The five log flags are filled by ReadLogSettings from the private log settings. Each one
        /// enables extra trace output for one area.
        /// </summary>
        private bool m_bLogFunctionExecute;
        private bool m_bLogSetValue;
        private bool m_bLogGetValue;
        private bool m_bLogGraphState;
        private bool m_bLogClipInfo;

        /// <summary>
        /// Instance number, used only in log messages so that several players can be told apart.
        /// </summary>
        private int _m_instance = 0;

        /// <summary>
        /// Stores the owner and the instance number only. Nothing native is touched until the Init
        /// command.
        /// </summary>
        public clsVideoPlaybackGStreamer(clsVideoPlayback PlayerInstance, int instance)
        {
            m_PlayerInstance = PlayerInstance;
            _m_instance = instance;
        }

        /// <summary>
        /// Writes a trace entry when the object is finalized. It releases nothing: the clip is
        /// closed only by the Close or CloseMediaFile commands.
        /// </summary>
        ~clsVideoPlaybackGStreamer()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "~clsVideoPlaybackGStreamer", "finalising instance: " + _m_instance);
        }


        public IntPtr hWndVideo
        {
            get { return m_HWnd; }
        }

        /// <summary>
        /// Always -1, because this player has no selectable renderer index.
        /// </summary>
        public int UsedRenderer
        {
            get { return -1; }
        }

        /// <summary>
        /// The four *Int members forward unchanged to their public counterparts.
        /// </summary>
        public enmRetCodes ExecuteFunctionInt(enmVPFuncID funcID, string parameters)
        {
            return ExecuteFunction(funcID, parameters);
        }

        public object GetValueInt(enmVPFuncID funcID)
        {
            return GetValue(funcID);
        }

        public void SetValueInt(enmVPFuncID funcID, object value)
        {
            SetValue(funcID, value);
        }

        public void ReadLogSettingsInt()
        {
            ReadLogSettings();
        }

        /// <summary>
        /// Runs one command and returns its result code. Failures other than exceptions are logged
        /// once at the end. Play, Pause, Stop and GrabPicture return early and skip that final log.
        /// Any exception is logged and turned into enmRetCodes.Exception.
        /// </summary>
        public enmRetCodes ExecuteFunction(enmVPFuncID funcID, string parameters)
        {
            enmRetCodes functionResult = enmRetCodes.OK;

            if (m_bLogFunctionExecute)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction", "Function: " + funcID);

            try
            {
                switch (funcID)
                {
                    // Init expects "hWnd;..." in parameters, and only the first field is parsed. A
                    // null parameters string makes Split throw, which ends in the catch and
                    // returns Exception.
                    case enmVPFuncID.Init:
                        clsTech.LogInfoOnce();      // better put at main code level, but this is only needed solution right now
                        // Queries the wrapper version before Init runs, which decides whether
                        // UpdateVideoSize is enabled.
                        GetDllVersion();
                        // Reset here so that the flag becomes true only when the private Init
                        // below succeeds.
                        m_IsInitialized = false;
                        string[] ss = parameters.Split(';');
                        int l = ss.Length;
                        int hWnd;
                        if (Int32.TryParse(ss[0], out hWnd))
                        {
                            functionResult = Init(new IntPtr(hWnd));
                        }
                        else
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction.Init", "No or invalid window handle");
                            functionResult = enmRetCodes.InvalidParam;
                        }

                        // Searches the environment path for the core GStreamer DLL only to log
                        // where it was found. An empty result is logged as not found.
                        TORLATIX.Core.clsFH.SearchFile(cGstreamerLib1, "", "", "", TORLATIX.Core.clsFH.enmSearchFlags.enmEnvironmentPath, out string sPath);
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction.Init",
                            "gstreamer: libgstreamer-1.0-0.dll: found in " + (sPath.Length > 0 ? sPath : " -- NOT found"));
                        string[] paths = System.Environment.GetEnvironmentVariable("PATH").Split(';');
                        break;
                    case enmVPFuncID.Close:
                        // Closes any clip and forgets the window. A later OutputWindow or Init
                        // must supply a new handle before a clip is opened.
                        CloseInterfaces();
                        m_HWnd = IntPtr.Zero;
                        break;
                    case enmVPFuncID.Start:
                        break;
                    case enmVPFuncID.OpenMediaFile:
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction.OpenMediaFile: ", parameters);
                            // The native open returns 0 on success. Any other value leaves the
                            // player unloaded and returns ClipFileOpenError.
                            int ret2 = gstreamerRTSP_API.ClipOpen(parameters, m_HWnd);
                            if (ret2 == 0)
                            {
                                // Called after a successful open, with the second argument true,
                                // for the core DLL and the video DLL.
                                TORLATIX.Core.clsCore.FindLoadedUnmanagedDll(cGstreamerLib1, true);
                                TORLATIX.Core.clsCore.FindLoadedUnmanagedDll(cGstreamerLib2, true);
                                m_StreamFileName = parameters;

                                // Media information is read from the same path, and GrabPicture
                                // later uses its pixel aspect ratio.
                                m_MediaInfo = new clsMediaInfo(m_StreamFileName, m_bLogClipInfo);    // reading media info with mediainfo.dll

                                int width, height;
                                // The frame size is only logged here. GetVideoWidth and
                                // GetVideoHeight query it again on every call.
                                if (gstreamerRTSP_API.ClipGetVideoFrameSize(out width, out height))
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction.OpenMediaFile", "frame size: " + width + "x" + height);
                                }
                                else
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction.OpenMediaFile", "can't get frame size");
                                }

                                m_IsVideoLoaded = true;
                                m_PlaybackRate = 1.0;
                                // A freshly opened clip always starts at rate 1.0 with reverse
                                // emulation off; the setter also stops the timer.
                                m_IsManualPlaying = false;
                                functionResult = enmRetCodes.OK;
                            }
                            else
                            {
                                m_StreamFileName = "";
                                functionResult = enmRetCodes.ClipFileOpenError;
                            }
                        }
                        break;
                    case enmVPFuncID.CloseMediaFile:
                        CloseInterfaces();
                        break;
                    case enmVPFuncID.OutputWindow:
                        // Expects the window handle as a decimal integer string, for example
                        // "132456". The handle is stored and passed straight to the native side.
                        if (Int32.TryParse(parameters, out hWnd))
                        {
                            m_HWnd = new IntPtr(hWnd);  // stored again for af precaution
                            gstreamerRTSP_API.ClipSetWindow(m_HWnd);
                        }
                        else
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction.OutputWindow", "No/Invalid window handle");
                            functionResult = enmRetCodes.InvalidParam;
                        }
                        break;
                    case enmVPFuncID.Play:
                        // With a negative rate, playback is not started natively. The clip is
                        // paused, and setting m_IsManualPlaying starts the 100 ms timer that seeks
                        // backwards.
                        if (m_PlaybackRate < 0)
                        {   // if negative rate is set, we must start with pause-mode and internally call Pause + PostitionSet to simluate
                            // retrieve media position info from server may occur little delay, that is why we are not using this so frequently
                            // update media position info is done internally in every loop of window message pump

                            functionResult = gstreamerRTSP_API.ClipPause() == 0 ? enmRetCodes.OK : enmRetCodes.GraphError;
                            m_IsManualPlaying = true;
                        }
                        else
                        {
                            functionResult = gstreamerRTSP_API.ClipPlay() == 0 ? enmRetCodes.OK : enmRetCodes.GraphError;
                        }

                        return functionResult;
                    case enmVPFuncID.Pause:
                        // Clearing the flag before pausing stops the reverse timer, so it cannot
                        // seek again after an explicit pause.
                        m_IsManualPlaying = false;
                        functionResult = gstreamerRTSP_API.ClipPause() == 0 ? enmRetCodes.OK : enmRetCodes.GraphError;
                        return functionResult;
                    case enmVPFuncID.Stop:
                        m_IsManualPlaying = false;
                        functionResult = gstreamerRTSP_API.ClipStop() == 0 ? enmRetCodes.OK : enmRetCodes.GraphError;
                        return functionResult;
                    case enmVPFuncID.UpdateVideoSize:
                        // Refreshing the video window is skipped on wrapper versions below
                        // 2.0.0.4.
                        if (!m_EnableUpdateVideoSize)
                            break;
                        gstreamerRTSP_API.ClipRefreshVideoWindow();
                        break;
                    case enmVPFuncID.InitializeRenderer:
                        break;
                    case enmVPFuncID.UninitializeRenderer:
                        break;
                    case enmVPFuncID.ShowPropertyPage:
                        // Expects "controlID;activePageID". Both stay 0 when parameters is null,
                        // has fewer than two fields, or a field is not a number.
                        int controlID = 0, activePageID = 0;
                        if (parameters != null)
                        {
                            string[] parts = parameters.Split(';');
                            if (parts.Length >= 2)
                            {
                                Int32.TryParse(parts[0], out controlID);
                                Int32.TryParse(parts[1], out activePageID);
                            }
                        }
                        // Shown modally, so this call blocks until the dialog closes. The form is
                        // disposed afterwards.
                        using (var frm = new frmVideoPlaybackProperties(m_PlayerInstance, controlID, activePageID)) frm.ShowDialog();
                        break;
                    case enmVPFuncID.GrabPicture:
                        // parameters holds the target image path. The result code from GrabPicture
                        // is returned without the common error log.
                        functionResult = GrabPicture(parameters);
                        return functionResult;
                    case enmVPFuncID.Test1:
                        gstreamerRTSP_API.ClipTest1();
                        break;
                    case enmVPFuncID.Test2:		// wait for EOS will not work in this program, because we are not sending EOS command...
                        gstreamerRTSP_API.ClipTest2();
                        break;
                    default:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.NotImplementedCase, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction", "Unknown function:" + funcID);
                        functionResult = enmRetCodes.NotImplementedCase;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction", "Function:" + funcID, ex);
                return enmRetCodes.Exception;
            }
            if (functionResult != enmRetCodes.OK)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction", "Function: " + funcID + ", retcode=" + functionResult);

            return functionResult;

        }

        /// <summary>
        /// Returns the requested value boxed, so types vary by ID: int for colour values and sizes,
        /// double for times and rate, bool for states, string for file name or "n.a.", Bitmap for
        /// grab data. Unknown IDs and exceptions return null.
        /// </summary>
        public object GetValue(enmVPFuncID funcID)
        {
            if (m_bLogGetValue)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetValue", "Value: " + funcID);

            try
            {
                switch (funcID)
                {
                    case enmVPFuncID.GetBrightness:
                        return gstreamerRTSP_API.ClipGetColorCorrection(enmColorCorrections.enmBrightness);
                    case enmVPFuncID.GetContrast:
                        return gstreamerRTSP_API.ClipGetColorCorrection(enmColorCorrections.enmContrast);
                    case enmVPFuncID.GetHue:   // -180 ... 180 (gstreamer is represented in 0...1000 (but converted internally..?, and ratio is 1800, we will normalize hue value to the range -180...180
                        // Scales the native hue by 1.8. For example, a native 100 is reported as
                        // 180, and the cast truncates any fraction.
                        return (int)(gstreamerRTSP_API.ClipGetColorCorrection(enmColorCorrections.enmHue) * 1.8);
                    case enmVPFuncID.GetSaturation:
                        return 1.0;
                    case enmVPFuncID.GetSharpness:
                        return gstreamerRTSP_API.ClipGetColorCorrection(enmColorCorrections.enmSaturation);
                    case enmVPFuncID.GetVolume:
                        // Returns the value last stored through SetVolume, truncated to int, not a
                        // value read back from GStreamer.
                        return (int)Volume;
                    case enmVPFuncID.GetRate:
                        return m_PlaybackRate;
                    case enmVPFuncID.GetDAspectX:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetValue.GetDAspectX", "Not implemented");
                        return 1.0;
                    case enmVPFuncID.GetDAspectY:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetValue.GetDAspectY", "Not implemented");
                        return 1.0;
                    case enmVPFuncID.GetDDefaultAspectX:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetValue.GetDDefaultAspectX", "Not implemented");
                        return 1.0;
                    case enmVPFuncID.GetDDefaultAspectY:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetValue.GetDDefaultAspectY", "Not implemented");
                        return 1.0;
                    case enmVPFuncID.GetCurrentPosition:
                        // The native position is in nanoseconds. For example, 12,500,000,000
                        // becomes 12.5 seconds.
                        return (double)gstreamerRTSP_API.ClipGetPosition() / 1e9;
                    case enmVPFuncID.GetVideoWidth:
                        int width, height;
                        // Width and height each run a fresh native query. A failed query reports
                        // 0.
                        if(gstreamerRTSP_API.ClipGetVideoFrameSize(out width, out height))
                        {
                            return width;
                        }
                        else
                        {
                            return 0;
                        }
                    case enmVPFuncID.GetVideoHeight:
                        int width2, height2;
                        if (gstreamerRTSP_API.ClipGetVideoFrameSize(out width2, out height2))
                        {
                            return height2;
                        }
                        else
                        {
                            return 0;
                        }
                    case enmVPFuncID.GetStreamLength:
                        // Duration is also in nanoseconds and is converted to seconds, like the
                        // position.
                        return (double)gstreamerRTSP_API.ClipGetDuration() / 1e9;

                    case enmVPFuncID.GetVideoWidthDefault:
                        return "n.a.";   // num with width
                    case enmVPFuncID.GetVideoHeightDefault:
                        return "n.a.";   // num with height
                    case enmVPFuncID.GetStreamFileName:
                        return m_StreamFileName;
                    case enmVPFuncID.GetGraphState:
                        return gstreamerRTSP_API.ClipGetState();

                    case enmVPFuncID.GetInitializeState:
                        return m_IsInitialized;
                    case enmVPFuncID.GetMediaLoadState:
                        // A clip counts as loaded only after both Init and a successful
                        // OpenMediaFile.
                        return m_IsInitialized && m_IsVideoLoaded;
                    case enmVPFuncID.GetGrabData:
                        // Grabs the current frame as a new managed Bitmap, or null on failure. The
                        // caller owns and must dispose it.
                        return GetImageData();
                    case enmVPFuncID.GetBrightnessDef:
                        return gstreamerRTSP_API.ClipGetColorCorrectionDefault(enmColorCorrections.enmBrightness);
                    case enmVPFuncID.GetContrastDef:
                        return gstreamerRTSP_API.ClipGetColorCorrectionDefault(enmColorCorrections.enmContrast);
                    case enmVPFuncID.GetHueDef:
                        return gstreamerRTSP_API.ClipGetColorCorrectionDefault(enmColorCorrections.enmHue);
                    case enmVPFuncID.GetSaturationDef:
                        return 1.0;
                    case enmVPFuncID.GetSharpnessDef:
                        return gstreamerRTSP_API.ClipGetColorCorrectionDefault(enmColorCorrections.enmSaturation);

                    case enmVPFuncID.GetDAspectRatio:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetValue.GetDAspectRatio", "Not implemented");
                        return 1.0;

                    case enmVPFuncID.GetIsRenderer9:
                        return false;
                    case enmVPFuncID.GetIsRendererOverlay:
                        return true;

                    default:
                        clsLogging.WriteMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetValue", "Invalid parameter:" + funcID);
                        return null;
                }
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction", "GetValue:" + funcID, ex);
                return null;
            }
        }

        /// <summary>
        /// Applies one setting. Casts such as (int)value throw for a boxed value of another type.
        /// The exception is only logged, so the caller gets no signal of failure.
        /// </summary>
        public void SetValue(enmVPFuncID funcID, object value)
        {
            if (m_bLogSetValue)
                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "SetValue", "function: " + funcID + ", value=" + value);

            try
            {
                switch (funcID)
                {
                    case enmVPFuncID.SetBrightness:
                        gstreamerRTSP_API.ClipSetColorCorrection(enmColorCorrections.enmBrightness, (int)value);
                        break;
                    case enmVPFuncID.SetContrast:
                        gstreamerRTSP_API.ClipSetColorCorrection(enmColorCorrections.enmContrast, (int)value);
                        break;
                    case enmVPFuncID.SetHue:       // -180 ... 180 (gstreamer is represented in 0...1000 (but converted internally..?, and ratio is 1800, we will normalize hue value to the range -180...180
                        // Reverses the 1.8 scaling of GetHue. For example, 90 becomes 50, and the
                        // result is truncated toward zero.
                        gstreamerRTSP_API.ClipSetColorCorrection(enmColorCorrections.enmHue, (int)((int)value / 1.8));
                        break;
                    case enmVPFuncID.SetSaturation:
                        break;
                    case enmVPFuncID.SetSharpness:
                        gstreamerRTSP_API.ClipSetColorCorrection(enmColorCorrections.enmSaturation, (int)value);
                        break;
                    case enmVPFuncID.SetVolume:
                        {
                            // Goes through the Volume property, which converts the value for the
                            // native side and keeps the raw value for GetVolume.
                            Volume = (int)value;
                            break;
                        }
                    case enmVPFuncID.SetRate:
                        {
                            // The rate is stored even when it is zero or negative, so the next
                            // Play decides between native and emulated playback from it.
                            m_PlaybackRate = Convert.ToDouble(value);
                            if (m_PlaybackRate > 0)
                            {
                                gstreamerRTSP_API.ClipSetPlaybackRate(m_PlaybackRate);

                                // since gstreamer's behavior depents to state before playing, when reverse mode play, play action is called befor switch back to forward mode again.
                                if(m_IsManualPlaying)   
                                    gstreamerRTSP_API.ClipPlay();

                                m_IsManualPlaying = false;
                            }
                            else
                            {
                                if (m_PlaybackRate < 0)
                                {
                                    // Switching to reverse takes effect at once only while the
                                    // clip is running. Otherwise the next Play starts the
                                    // emulation.
                                    if (gstreamerRTSP_API.ClipGetState() == enmVPGraphState.Running)
                                    {
                                        m_IsManualPlaying = true;
                                    }
                                }
                            }
                            break;
                        }
                    case enmVPFuncID.SetDAspectX:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "SetValue.SetDAspectX", "Not implemented");
                        break;
                    case enmVPFuncID.SetDAspectY:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "SetValue.SetDAspectY", "Not implemented");
                        break;
                    case enmVPFuncID.SetCurrentPosition:
                        // Converts seconds to nanoseconds at 1/100 second precision. For example,
                        // 2.537 rounds to 254 centiseconds and becomes 2,540,000,000 ns.
                        gstreamerRTSP_API.ClipSetPosition(Convert.ToInt64(Convert.ToDouble(value) * 100) * 10000000);
                        break;
                    case enmVPFuncID.SetDAspectRatio:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "SetValue.SetDAspectRatio", "Not implemented");
                        break;
                    default:
                        clsLogging.WriteMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "SetValue", "Invalid parameter:" + funcID);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "ExecuteFunction", "SetValue:" + funcID, ex);
            }
        }

        /// <summary>
        /// Reloads the trace flags and pushes the GStreamer log options from the RecorderSettings
        /// configuration into environment variables and the native wrapper.
        /// </summary>
        public void ReadLogSettings()
        {
            m_bLogFunctionExecute = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "FunctionExecute") > 0;
            m_bLogSetValue = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "SetValue") > 0;
            m_bLogGetValue = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GetValue") > 0;
            m_bLogGraphState = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GraphState") > 0;
            m_bLogClipInfo = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "ClipInfo") > 0;

            clsConfiguration cfg = new clsConfiguration("RecorderSettings");

            string logPath = cfg.GetString("gstreamerRTSP", "LogPath", "").Trim();
            string logLevels = cfg.GetString("gstreamerRTSP", "LogLevels", "").Trim();

            // parameter for gstreamer_rtsp library, adjust setting
            Environment.SetEnvironmentVariable("GST_DEBUG", logLevels);	// set log level...  (0~7)

            // The dump folder and log file are used only when the configured folder already
            // exists. Otherwise both variables are set to empty strings.
            if ((logPath.Length > 0) && (Directory.Exists(logPath)))
            {
                Environment.SetEnvironmentVariable("GST_DEBUG_DUMP_DOT_DIR", logPath);	// dump path
                Environment.SetEnvironmentVariable("GST_DEBUG_FILE", Path.Combine(logPath, "gstRTSP_Log.txt"));
            }
            else
            {
                Environment.SetEnvironmentVariable("GST_DEBUG_DUMP_DOT_DIR", "");	// disable  to be sure...
                Environment.SetEnvironmentVariable("GST_DEBUG_FILE", "");	// disable  to be sure...
            }

            // LogInDebugMonitor defaults to true. The other three native switches default to
            // false.
            gstreamerRTSP_API.SetLogInDebugMonitor(cfg.GetBool("gstreamerRTSP", "LogInDebugMonitor", true));
            gstreamerRTSP_API.SetLogGstreamerDebugInDebugMonitor(cfg.GetBool("gstreamerRTSP", "LogGstreamerDebugInDebugMonitor", false));
            gstreamerRTSP_API.SetLogBusMessages(cfg.GetBool("gstreamerRTSP", "LogBusMessages", false));
            gstreamerRTSP_API.SetUseVideotestsrc(cfg.GetBool("gstreamerRTSP", "UseVideotestsrc", false));
        }

        // =============================================================================
        // internal implementation..


        private bool m_IsManualPlaying	// used for reverse play
        {
            set
            {
                if (value)
                {
                    lock (m_TimerLocker)
                    {
                        gstreamerRTSP_API.ClipPause();	// server side doesn't support reverse play..

                        m_LastManualPosTime = Environment.TickCount;
                    }
                }
                // Set before the backing field is updated, so the timer may fire while the field
                // still holds the old value. The handler returns at once whenever that value is
                // false.
                m_ReversePlayTimer.Enabled = value;

                mm_IsManualPlaying = value;
            }
            get
            {
                return mm_IsManualPlaying;
            }
        }
        private bool mm_IsManualPlaying = false;

        /// <summary>
        /// Fails with RendererCreateError when the native library cannot be loaded, leaving
        /// m_IsInitialized false. On success it closes any previous clip before taking the new
        /// window handle.
        /// </summary>
        private enmRetCodes Init(IntPtr windowHandle)
        {
            if (CheckGStreamer() != enmRetCodes.OK)
            {
                // make "player dll" error code to display dialog message.
                return enmRetCodes.RendererCreateError;
            }

            CloseInterfaces();
            m_HWnd = windowHandle;

            m_IsInitialized = true;

            // Log settings are read again on each Init, so configuration changes take effect on
            // re-initialization.
            ReadLogSettings();
            m_cfg = new clsConfiguration(clsCore.RunningAppName);

            // Removing the handler before adding it keeps a single subscription when Init runs
            // more than once.
            m_ReversePlayTimer.Elapsed -= new ElapsedEventHandler(m_ReversePlayTimer_Elapsed);
            m_ReversePlayTimer.Elapsed += new ElapsedEventHandler(m_ReversePlayTimer_Elapsed);

            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Initialization, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "Init", "instance = " + _m_instance);


            return enmRetCodes.OK;
        }


        /// <summary>
        /// Wraps the native frame buffer, read as 24-bit RGB rows of width*3 bytes, in a temporary
        /// Bitmap. That Bitmap constructor does not copy the memory, so the pixels are copied into
        /// a Bitmap that owns its memory before the native objects are released.
        /// </summary>
        private object GetImageData()
        {
            if (m_bLogFunctionExecute)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.FunctionCall, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetImageData", "");

            try
            {
                System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Start();

                int width, height;
                // A zero pointer means no frame was available, and the method returns null.
                IntPtr pData = gstreamerRTSP_API.ClipGetFrame(out width, out height);
                long gtTime = stopWatch.ElapsedMilliseconds;

                if (m_bLogFunctionExecute)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.SetValue, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetImageData", "Time for grabbing: " + gtTime);

                if (pData == IntPtr.Zero)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ProgramError, CLASS_NAME, "GetImageData", "Could not get image data");
                    return null;
                }

                using (var tempImage = new Bitmap(width, height, width * 3, PixelFormat.Format24bppRgb, pData))
                {
                    Bitmap imgCopy = new Bitmap(tempImage.Width, tempImage.Height, tempImage.PixelFormat);
                    BitmapData ta = tempImage.LockBits(new Rectangle(0, 0, tempImage.Width, tempImage.Height), ImageLockMode.ReadOnly, tempImage.PixelFormat);
                    BitmapData ca = imgCopy.LockBits(new Rectangle(0, 0, imgCopy.Width, imgCopy.Height), ImageLockMode.WriteOnly, imgCopy.PixelFormat);
                    // Copies Stride*Height bytes of the source as one block into the new bitmap.
                    clsWinAPI.CopyMemory(ca.Scan0, ta.Scan0, (uint)(ta.Stride * ta.Height));
                    tempImage.UnlockBits(ta);
                    imgCopy.UnlockBits(ca);

                    // now release resources
                    gstreamerRTSP_API.GetFrameReleaseObjects();

                    if (m_bLogFunctionExecute)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TraceLow, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetImageData", "Image size: " + imgCopy.Size);
                    return imgCopy;
                }
                // end of using {tempImage = ...}  will release imagedata that unmanaged gstreamer provided
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GetImageData", "", ex);
                return null;
            }
        }

        /// <summary>
        /// Saves the current frame as JPEG at quality 90 to imagePathFileName. Both a missing frame
        /// and a failed save return GraphError.
        /// </summary>
        private enmRetCodes GrabPicture(string imagePathFileName)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GrabPicture", imagePathFileName);

            // get image from renderer
            using Bitmap img = (Bitmap)GetImageData();

            if (img != null)
            {
                // adjust the aspect ratio of the image
                float picAspectRatio = 0;

                // Aspect-ratio source priority: the index-file value if IndexFileAdjustARPhoto
                // (default true) gives a positive result; otherwise a default derived from the
                // frame's width/height if AutoAdjustARPhoto is set; otherwise the MediaInfo pixel
                // aspect ratio.
                if (m_cfg.GetBool("ElecardVideoPlayer", "IndexFileAdjustARPhoto", true))
                {
                    picAspectRatio = clsAspectRatio.GetPictureAspectRatio(m_StreamFileName);
                }

                if (picAspectRatio > 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio from index file:");
                }
                else
                {
                    if (m_cfg.GetBool("ElecardVideoPlayer", "AutoAdjustARPhoto", false))
                    {
                        // Passes 1.0 and the frame's shape, for example 720/576 = 1.25, to the
                        // default aspect-ratio lookup.
                        picAspectRatio = clsAspectRatio.GetPictureDefaultAspectRatio(1.0, (double)img.Width / (double)img.Height);
                        if (picAspectRatio > 0)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio by default value:");
                        }
                    }
                    else
                    {
                        picAspectRatio = (float)m_MediaInfo.PixelAspectRatio;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio from MediaInfo:");
                    }
                }

                if (picAspectRatio > 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GrabPicture", "par = " + picAspectRatio);
                }

                // save resized image to file
                if (!clsAspectRatio.ResizeImageToFile(img, ref imagePathFileName, picAspectRatio, enmPictureTypes.Jpeg, 90))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GrabPicture", "Saving image to file failed");
                    return enmRetCodes.GraphError;
                }

                return enmRetCodes.OK;
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "GrabPicture", "Can't get the image data");
            return enmRetCodes.GraphError;
        }


        /// <summary>
        /// Backing store for GetVolume and SetVolume. The native volume is sent only from the
        /// setter.
        /// </summary>
        private double Volume
        {
            get
            {
                return m_Volume;
            }
            set
            {
                // Only negative values change the output. The native volume is -log10(-value /
                // 10000) / 4. Examples: -10000 gives 0, -1000 gives 0.25, -100 gives 0.5. A value
                // of 0 or above sends 1.0. The value as given is still stored for GetVolume.
                gstreamerRTSP_API.ClipSetVolume(value < 0 ? -Math.Log10(-value / 10000) / 4 : 1.0);	// 1.0 == 100% == gst_element_set_property(m_pClipAudio, "volume", 0)

                m_Volume = value;	// for memory saving...
            }
        }

        /// <summary>
        /// Returns OK when a native GetState call succeeds, either at once or after PATH has been
        /// extended. Otherwise it returns RendererCreateError, which callers turn into the player
        /// DLL error dialog.
        /// </summary>
        private enmRetCodes CheckGStreamer()
        {
            try
            {
                // The first call into the native library; it throws if the DLL or its dependencies
                // cannot be loaded.
                gstreamerRTSP_API.GetState();   // make sure gstreamer is existed...
            }
            catch (Exception ex)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "CheckGStreamer", "Maybe gstreamer is missing or it is not included in PATH");
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "CheckGStreamer", ex.Message);

                // Evironment's path string setting is reset every time... we have to check it everytime...
                try
                {           // setup environment for gstreamer if not exist
                    string iPath = Environment.GetEnvironmentVariable(cGstreamerENV);

                    if (iPath == null)
                    {   // It seems to modules are not installed properly, error message...
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ProgramError, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "CheckGStreamer", "Environment variable GSTREAMER_1_0_ROOT_MINGW_X86 not found. gstreamer is not installed");
                        return enmRetCodes.RendererCreateError;
                    }

                    string envPath = Environment.GetEnvironmentVariable("PATH");

                    // The test looks for the root folder anywhere in PATH. Only when it is absent
                    // is "<root>\bin" put in front, so it is searched first.
                    if (!envPath.Contains(iPath))
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "CheckGStreamer", "Environment variable GSTREAMER_1_0_ROOT_MINGW_X86 found: " + iPath);
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "CheckGStreamer", "Adding gstreamer path to environment PATH");

                        // if not, adjust path
                        iPath = Path.Combine(iPath, "bin");

                        envPath = iPath + ";" + envPath;
                        // Changes PATH for this process only, and a second GetState then retries
                        // the load.
                        Environment.SetEnvironmentVariable("PATH", envPath);
                    }

                    gstreamerRTSP_API.GetState();	// still not working?
                }
                catch (Exception ex2)
                {
                    clsLogging.WriteException(clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "CheckGStreamer", "", ex2);
                    return enmRetCodes.RendererCreateError;		// make "player dll" error code to display dialog message.
                }
            }

            /* if code comes here, gstreamer is confiremd and included in PATHs */

            return enmRetCodes.OK;
        }

        /// <summary>
        /// Marks the clip unloaded, stops any reverse emulation and closes the native clip.
        /// Exceptions are logged and swallowed, so Close and CloseMediaFile always report OK.
        /// m_StreamFileName is kept.
        /// </summary>
        void CloseInterfaces()
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "CloseInterfaces", "Closing clip; instance = " + _m_instance);

                m_IsVideoLoaded = false;
                m_IsManualPlaying = false;

                gstreamerRTSP_API.ClipClose();
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "", "CloseInterfaces", ex);
            }
        }

        void GetDllVersion()
        {
            System.Version minimum = new Version(2, 0, 0, 4);

            int iMajor, iMinor, iUsed, iMicro;

            gstreamerRTSP_API.GetDllVersion(out iMajor, out iMinor, out iUsed, out iMicro);

            m_DllVersion = new Version(iMajor, iMinor, iUsed, iMicro);

            // The flag is only ever set to true here. A later Init with an older library leaves it
            // true.
            if (m_DllVersion >= minimum)
                m_EnableUpdateVideoSize = true;
        }


        private enum GraphState
        {
            Stopped = 0,	// States from dshow.h
            Paused = 1,
            Running = 2,
            Exiting = 3
        }

        /// <summary>
        /// Forwards to the Elapsed handler with null arguments, which the handler never reads.
        /// </summary>
        private void m_ReversePlayTimer_Tick(object sender, EventArgs e)									// for reverse playback
        {
            m_ReversePlayTimer_Elapsed(null, null);  // tick-handler and elasped handler are almost same, but for compatibility I'll redirect call...
        }

        /// <summary>
        /// Emulates reverse play. Each tick adds elapsed time multiplied by the negative rate to
        /// the position and seeks there, stopping at position 0. The timer is disabled while a step
        /// runs, so steps never overlap.
        /// </summary>
        private void m_ReversePlayTimer_Elapsed(object sender, ElapsedEventArgs e)							// for reverse playback
        {
            if (!m_IsManualPlaying)
                return;		// for multi-threading... m_IsManualPlaying flag is thread-safe... temporay inactive this timer exec... (we still need threading lock, but reduce lock process.)

            m_ReversePlayTimer.Enabled = false;
            lock (m_TimerLocker)
            {
                // The elapsed time is measured under the lock, so a concurrent setter cannot reset
                // the start tick between the read and the update.
                int timeElapsed = Environment.TickCount - m_LastManualPosTime;
                m_LastManualPosTime = Environment.TickCount;

                // A gap of 500 ms or more skips the seek and only restarts the timing, so a
                // stalled thread does not cause a large jump.
                if (timeElapsed < 500)	// avoid if thread hanged...
                {							// in ms_fixed rate (m_ReversePlayTimer.Interval)
                    // Example: at 5000 ms, with 100 ms elapsed and rate -2, the new position is
                    // 5000 + 100 * -2 = 4800 ms.
                    double newTime = gstreamerRTSP_API.ClipGetPosition() / 1e6 + (timeElapsed * m_PlaybackRate);  // result is ms value

                    if (newTime <= 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ElecardStreamAnalyzer, CLASS_NAME, "m_ReversePlayTimer_Elapsed", "Position 0 reached. Stopping");
                        gstreamerRTSP_API.ClipStop();
                        // Clearing the flag disables the timer, and the early return keeps it from
                        // being enabled again.
                        m_IsManualPlaying = false;
                        return;
                    }
                    else
                    {   // set time is ns_fixed rate...
                        gstreamerRTSP_API.ClipSetPosition((long)(newTime * 1000000));	// gstreamer uses 1ms defined as constant  clsGstreamerRTSP_API.GST_MSECOND
                    }
                }
            }

            // Re-enabled here only if the step did not stop playback, including when the 500 ms
            // check skipped the seek.
            m_ReversePlayTimer.Enabled = true;
        }
    }
}
