/*
 * Wraps LibVLCSharp as a video player that is driven through numeric function IDs: ExecuteFunction
 * runs commands, GetValue reads values and SetValue writes them, each under the m_locker lock.
 * vpInit locates the libvlc folder through FindLibVLC, whose result is cached per process, and
 * creates the LibVLC instance. vpOPENMedia then builds a MediaPlayer in ClipOpen, which plays the
 * clip until its duration and frame size are known, keeps playing for a configured time and leaves
 * it paused. Still frames come from VLC snapshots written to a PNG file, are cut to the current
 * view for 360° clips and are resized by GrabPicture. When playback reaches the end, the
 * EndReached handler reopens the clip on a pool thread, so it is loaded again and ends up paused,
 * as after vpOPENMedia.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using static TORLATIX.Core.clsCore;
using static TORLATIX.Core.clsLogging;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// Holds one MediaPlayer at a time in m_mp. Every ClipOpen replaces it, and ClipClose and
    /// CloseInterfaces set it to null, which is why most commands check it for null first.
    /// </summary>
    internal class clsVideoPlaybackVLC : IVideoPlayer
    {
        private const enmMsgTypes MSG_INFO = enmMsgTypes.InfoMsg;
        private const enmMsgTypes MSG_WARN = enmMsgTypes.WarningMsg;
        private const enmMsgTypes MSG_ERROR = enmMsgTypes.ErrorMsg;


        private const enmClassTypes CLASS_TYPE = enmClassTypes.ClsVideoPlaybackVLC;
        private const string CLASS_NAME = "clsVideoPlaybackVLC";

        /// <summary>
        /// Last folder FindLibVLC tries, after the configured path and the two folders relative to
        /// the program.
        /// </summary>
        private const string cLibVLCDefPath = @"C:\Program Files (x86)\VideoLAN\VLC";
        /// <summary>
        /// Relative folder holding libvlc.dll, used both beside this assembly and under the
        /// Assemblies folder of the application root.
        /// </summary>
        private const string cLibVLCRelPath = @"libvlc\win-x86";
        private const string cAssemliesRelPath = @"Assemblies";
        private const string cLibVLCdll = @"libvlc.dll";

        /// <summary>
        /// Owning player; it is passed only to the properties dialog.
        /// </summary>
        private clsVideoPlayback m_PlayerInstance;
        /// <summary>
        /// Cache shared by all instances: -1 means not searched yet, 0 means libvlc.dll was not
        /// found or LibVLCSharp failed to initialize, and 1 means found. Once it is 0 or 1 it is
        /// never reset, so FindLibVLC searches the disk at most once per process.
        /// </summary>
        private static int ms_VLCAvailable = -1;
        /// <summary>
        /// Folder containing libvlc.dll, set by FindLibVLC only when the search succeeds.
        /// </summary>
        private static string ms_VlCPath;
        /// <summary>
        /// Created for each successfully opened clip. GetImageData reads its Rotation and
        /// GrabPicture reads its PixelAspectRatio, so both need a clip opened through vpOPENMedia
        /// first.
        /// </summary>
        private clsMediaInfo m_MediaInfo;
        /// <summary>
        /// LibVLC instance created by Init; ClipOpen needs it to build the Media and MediaPlayer
        /// objects.
        /// </summary>
        private LibVLCSharp.Shared.LibVLC m_vlc;
        private LibVLCSharp.Shared.MediaPlayer m_mp;
        /// <summary>
        /// Guards ExecuteFunction, GetValue, SetValue and ClipOpen. Monitor locks are reentrant, so
        /// ClipOpen can take it again while ExecuteFunction already holds it on the same thread.
        /// </summary>
        private object m_locker = new object();
        /// <summary>
        /// Window handle the player renders into. It is copied to each new MediaPlayer in ClipOpen,
        /// so a new value takes effect only after the clip is reopened.
        /// </summary>
        private nint m_HWnd = IntPtr.Zero;
        /// <summary>
        /// Set by Init once the LibVLC instance exists; cleared at the start of vpInit and by
        /// vpEXIT.
        /// </summary>
        private bool m_IsInitialized;
        /// <summary>
        /// Set on a successful vpOPENMedia; vpIsMediaLoaded reports it only together with
        /// m_IsInitialized.
        /// </summary>
        private bool m_IsVideoLoaded;
        /// <summary>
        /// Name of the open clip, reused to reopen it after a window change and at the end of
        /// playback.
        /// </summary>
        private string m_StreamFileName = "";
        /// <summary>
        /// True when the video track reports equirectangular projection. ClipOpen sets it, and
        /// GetImageData uses it to decide whether to cut a flat view out of the frame.
        /// </summary>
        private bool m_Is360Spherical;

        /// <summary>
        /// View angles in degrees for 360° clips. Drag deltas wrap yaw and pitch into -180..+180,
        /// vpFoVDelta clamps the field of view to 20..150, and 80 is the field of view after each
        /// open or reset.
        /// </summary>
        private const float YAW_MIN = -180f;
        private const float YAW_MAX = +180f;
        private const float YAW_DEFAULT = 0f;
        private float m_Yaw;
        private const float PITCH_MIN = -180f;
        private const float PITCH_MAX = +180f;
        private const float PITCH_DEFAULT = 0f;
        private float m_Pitch;
        private const float ROLL_MIN = -180f;
        private const float ROLL_MAX = +180f;
        private const float ROLL_DEFAULT = 0f;
        private float m_Roll;
        private const float FOV_MIN = 20f;
        private const float FOV_MAX = 150f;
        private const float FOV_DEFAULT = 80f;
        private float m_Fov = FOV_DEFAULT;


        /// <summary>
        /// Logging switches loaded by ReadLogSettings; they stay off until vpInit runs.
        /// </summary>
        private bool m_bLogFunctionExecute = false;
        private bool m_bLogSetValue = false;
        private bool m_bLogGetValue = false;
        private bool m_bLogGraphState = false;
        private bool m_bLogClipInfo = false;
        private clsConfiguration m_cfg;
        /// <summary>
        /// VLC-specific logging switches loaded by ReadVLCSettings.
        /// </summary>
        private bool m_bLogVLCLog = false;
        private bool m_bLogMediaPlayerEvents = false;
        private bool m_bLogMediaEvents = false;


        /// <summary>
        /// Playback options from ReadVLCSettings, applied to each new MediaPlayer in ClipOpen.
        /// </summary>
        private bool m_EnableColorCorrection = false;
        private bool m_EnableHardwareDecoding = false;
        /// <summary>
        /// Milliseconds ClipOpen keeps playing after size and duration are known, before it pauses.
        /// It is 700 by default once ReadVLCSettings has run and 0 before that.
        /// </summary>
        private int m_TimePlayClipAfterLoad;

        /// <summary>
        /// Instance number given to the constructor, used only in the finalizer's log message.
        /// </summary>
        private int _m_instance;

        #region construction/destruction

        /// <summary>
        /// Only stores the owner and the instance number; no VLC object exists until vpInit calls
        /// Init.
        /// </summary>
        public clsVideoPlaybackVLC(clsVideoPlayback PlayerInstance, int instance)
        {
            m_PlayerInstance = PlayerInstance;
            _m_instance = instance;
        }
        /// <summary>
        /// Only writes a log entry. VLC objects are released by vpEXIT, vpCLOSEClip or a new Init,
        /// not here.
        /// </summary>
        ~clsVideoPlaybackVLC()
        {
            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "~clsVideoPlaybackVLC",
                "finalising instance: " + _m_instance.ToString());
        }

        #endregion

        #region IVideo(Playback/Grabber) public functions

        /// <summary>
        /// Returns true when libvlc.dll is found and LibVLCSharp can initialize from its folder. A
        /// failed initialization sets the shared cache to 0, so later FindLibVLC calls, including
        /// the one in Init, report VLC as missing without searching again.
        /// </summary>
        public static bool IsVLCAvailable()
        {
            if (!FindLibVLC()) return false;
            try
            {
                CheckVLCSharp(ms_VlCPath);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "IsVLCAvailable",
                    "LibVLCSharp can't be initialized", ex);
                ms_VLCAvailable = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the native libvlc from the given folder; any failure propagates to the caller,
        /// which catches it.
        /// </summary>
        private static void CheckVLCSharp(string vlcPath)
        {
            LibVLCSharp.Shared.Core.Initialize(vlcPath);
        }


        /// <summary>
        /// Gets actual window handle of output window
        /// </summary>
        public IntPtr hWndVideo
        {
            get
            {
                return m_HWnd;
            }
        }


        /// <summary>
        /// Gets used parameters for renderer
        /// </summary>
        public int UsedRenderer
        {
            get
            {
                return -1;
            }
        }

        #endregion

        /// <summary>
        /// The Int-suffixed members forward to the public implementations unchanged.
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



        #region IVideo(Playback/Grabber) public functions


        /// <summary>
        /// Runs one command under m_locker. Several commands return Ok even when they do nothing
        /// because no player exists. A non-Ok code is logged before it is returned, while an
        /// exception is logged and turned into Error without that second log entry.
        /// </summary>
        public enmRetCodes ExecuteFunction(enmVPFuncID funcID, string parameters)
        {
            enmRetCodes retVal = enmRetCodes.Ok;
            lock (m_locker)
            {
                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ExecuteFunction", "Function: " + funcID.ToString());
                }

                try
                {
                    switch (funcID)
                    {
                        #region Playback

                        // parameters is a semicolon-separated list whose first item must be the
                        // window handle as a decimal integer. An empty or non-numeric first item
                        // gives InvalidParameter, and a null string throws in Split and ends as
                        // Error through the catch.
                        case enmVPFuncID.vpInit:
                            clsTech.LogInfoOnce();
                            // Cleared first, so a failed Init leaves the player marked invalid.
                            m_IsInitialized = false;
                            string[] args = parameters.Split(';');
                            int cntParams = args.Length;
                            int hex;
                            if (int.TryParse(args[0], out hex))
                            {
                                // The parsed int widens to nint, so a handle can be passed here
                                // only if its value fits int.TryParse.
                                retVal = Init(hex);
                            }
                            else
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ExecuteFunction.Init", "No or invalid window handle");
                                retVal = enmRetCodes.InvalidParameter;
                            }
                            break;


                        // Disposes the player and the LibVLC instance; vpInit must run again
                        // before another clip can be opened.
                        case enmVPFuncID.vpEXIT:
                            CloseInterfaces();
                            m_IsInitialized = false;
                            // With the handle cleared, hWndVideo reports zero until the next
                            // vpInit.
                            m_HWnd = IntPtr.Zero;
                            break;

                        // No action and returns Ok; vpCLOSEClip is the command that releases the
                        // player.
                        case enmVPFuncID.vpCLOSEMedia:
                            break;

                        // ClipOpen returns Ok only after it has read the duration and the frame
                        // size. Only then are the file name, the media info and the loaded flag
                        // updated; on failure the stored name is cleared.
                        case enmVPFuncID.vpOPENMedia:
                            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC,
                                CLASS_NAME, "ExecuteFunction(OpenMediaFile)", parameters);

                            if (ClipOpen(parameters) == enmRetCodes.Ok)
                            {
                                m_StreamFileName = parameters;
                                // Media info is built only for a clip that opened; m_bLogClipInfo
                                // controls its logging.
                                m_MediaInfo = new clsMediaInfo(m_StreamFileName, m_bLogClipInfo);
                                m_IsVideoLoaded = true;
                                retVal = enmRetCodes.Ok;
                            }
                            else
                            {
                                m_StreamFileName = "";
                                retVal = enmRetCodes.CreateMediaFailed;
                            }
                            break;

                        // Leaves the LibVLC instance alive, so a later vpOPENMedia works without a
                        // new vpInit.
                        case enmVPFuncID.vpCLOSEClip:
                            ClipClose();
                            break;

                        // This class assigns Hwnd only in ClipOpen, so moving the output to
                        // another window takes several steps. It remembers the position and state,
                        // stores the new handle, rebuilds the player, seeks back and resumes if it
                        // had been playing. For example, at 42000 ms while Playing, the rebuilt
                        // player, which ClipOpen leaves paused, is moved to 42000 ms and played
                        // again.
                        case enmVPFuncID.vpOUTPUTWINDOW:
                            if (m_mp == null) break;
                            if (int.TryParse(parameters, out hex))
                            {
                                // Read before ClipClose disposes the player.
                                long t = m_mp.Time;
                                var state = m_mp.State;
                                m_HWnd = new IntPtr(hex);
                                ClipClose();
                                ClipOpen(m_StreamFileName);
                                m_mp.Time = t;
                                if (state == LibVLCSharp.Shared.VLCState.Playing)
                                {
                                    m_mp.Play();
                                }
                            }
                            else
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ExecuteFunction.OutputWindow", "No/Invalid window handle");
                                retVal = enmRetCodes.InvalidParameter;
                            }
                            break;

                        // Mouse input is switched off again after Play; ClipOpen already sets it
                        // on each new player.
                        case enmVPFuncID.vpPLAY:
                            if (m_mp == null) break;
                            m_mp.Play();
                            m_mp.EnableMouseInput = false;
                            break;

                        // In LibVLC, Pause toggles the pause state, so calling it only while
                        // playing keeps a paused clip from resuming.
                        case enmVPFuncID.vpPAUSE:
                            if (m_mp == null) break;
                            if (m_mp.IsPlaying) m_mp.Pause();
                            break;

                        // See Stop: the player ends paused at position 0 rather than in the
                        // Stopped state, so the clip stays loaded.
                        case enmVPFuncID.vpSTOP:
                            Stop();
                            break;

                        // No action and returns Ok.
                        case enmVPFuncID.vpFULLSCREEN:
                            break;

                        // parameters may give the dialog position as "x;y". If it is null or has
                        // fewer than two items, both coordinates stay 0, and an item that does not
                        // parse also gives 0.
                        case enmVPFuncID.vpSHOWPROPERTYPAGE:
                            int x = 0, y = 0;
                            if (parameters != null)
                            {
                                var args1 = parameters.Split(';');
                                if (args1.Length >= 2)
                                {
                                    int.TryParse(args1[0], out x);
                                    int.TryParse(args1[1], out y);
                                }
                            }
                            // ShowDialog blocks until the dialog closes, and m_locker stays held
                            // meanwhile, so calls from other threads wait for it.
                            using (var frm = new frmVideoPlaybackProperties(m_PlayerInstance, x, y)) frm.ShowDialog();
                            break;

                        // parameters is the path of the image file to write.
                        case enmVPFuncID.vpGRABPICTURE:
                            retVal = GrabPicture(parameters);
                            break;

                        // Resets the view even for flat clips, whenever a player exists.
                        case enmVPFuncID.vpReset360View:
                            if (m_mp == null) break;
                            m_Yaw = 0f;
                            m_Pitch = 0f;
                            m_Roll = 0f;
                            m_Fov = FOV_DEFAULT;
                            m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                            break;

                        #endregion


                        default:
                            clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ExecuteFunction", "Unknown function:" + funcID.ToString());
                            retVal = enmRetCodes.UnknownFunctionID;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ExecuteFunction", "Function:" + funcID.ToString(), ex);
                    return enmRetCodes.Error;
                }

                if (retVal != enmRetCodes.Ok)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ExecuteFunction", "Function: " + funcID.ToString() + ", retcode=" + retVal.ToString());
                }

                return retVal;
            }
        }


        /// <summary>
        /// Returns a boxed value whose type depends on the ID: int for brightness and frame size,
        /// double seconds for positions, enums or bools for state, and a Bitmap for vpGrabPicture.
        /// Null means an unknown ID or an exception, for example when no player exists for an ID
        /// that uses m_mp without a null check.
        /// </summary>
        public object GetValue(enmVPFuncID funcID)
        {
            lock (m_locker)
            {
                if (m_bLogGetValue)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", "Value: " + funcID.ToString());
                }


                try
                {
                    switch (funcID)
                    {
                        #region Playback and common

                        // Maps LibVLC brightness, where 1.0 is neutral, back to the integer scale
                        // SetValue uses: 1.0 gives 0 and 1.5 gives 50.
                        case enmVPFuncID.vpBrightness:
                            float p = m_mp.AdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Brightness);
                            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: {p}");
                            return (int)((p * 100f) - 100f);

                        case enmVPFuncID.vpZoom:
                            p = m_mp.AdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Saturation);
                            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: {p}");
                            return (int)((p * 100f - FOV_MAX) / 1.5);

                        case enmVPFuncID.vpContrast:
                            p = m_mp.AdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Hue);
                            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: {p}");
                            return (int)(p);
                        case enmVPFuncID.vpGamma:
                            p = m_mp.AdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Gamma);
                            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: {p}");
                            return 1d;

                        case enmVPFuncID.vpHue:
                            p = m_mp.AdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Contrast);
                            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: {p}");
                            return (int)(p * 100f - 100f);
                        case enmVPFuncID.vpVolume:
                            return (int)Volume;
                        case enmVPFuncID.vpPanning:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: not implemented");
                            return 1d;
                        case enmVPFuncID.vpSaturation:
                            p = m_mp.AdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Saturation);
                            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: {p}");
                            return (double)m_mp.Rate;
                        case enmVPFuncID.vpSharpness:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: not implemented");
                            return 1d;
                        case enmVPFuncID.vpAspectRadioX:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: not implemented");
                            return 1d;
                        case enmVPFuncID.vpAspectRadioY:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: not implemented");
                            return 1d;

                        // LibVLC time is in milliseconds and the caller gets seconds; for example,
                        // 12345 ms gives 12.345.
                        case enmVPFuncID.vpPositionMediaCurrent:
                            if (m_mp != null)
                            {
                                return (double)m_mp.Time / 1000d;
                            }
                            return 0d;

                        // Size of video track 0. Both values stay 0 until LibVLC knows the frame,
                        // and a missing player throws and yields null.
                        case enmVPFuncID.vpVideoWidth:
                        case enmVPFuncID.vpVideoHeight:
                            uint w = 0;
                            uint h = 0;
                            m_mp.Size(0, ref w, ref h);
                            return (funcID == enmVPFuncID.vpVideoWidth)
                                ? Convert.ToInt32(w)
                                : Convert.ToInt32(h);

                        // Length in milliseconds converted to seconds, or 0 when no player exists.
                        case enmVPFuncID.vpPositionMediaDuration:
                            if (m_mp != null)
                            {
                                return (double)m_mp.Length / 1000d;
                            }
                            return 0d;

                        case enmVPFuncID.vpRendererW:
                        case enmVPFuncID.vpRendererH:
                            return "n.a.";

                        case enmVPFuncID.vpMediaFileName:
                            return m_StreamFileName;

                        // Only Paused, Playing and Stopped map to a known state. Opening,
                        // Buffering, Ended, Error and NothingSpecial all report Unknown, as does a
                        // missing player.
                        case enmVPFuncID.vpGraphState:
                            if (m_mp != null)
                            {
                                switch (m_mp.State)
                                {
                                    case LibVLCSharp.Shared.VLCState.Paused:
                                        return enmVPGraphState.Paused;
                                    case LibVLCSharp.Shared.VLCState.Playing:
                                        return enmVPGraphState.Running;
                                    case LibVLCSharp.Shared.VLCState.Stopped:
                                        return enmVPGraphState.Stopped;
                                    default:
                                        break;
                                }
                            }
                            return enmVPGraphState.Unknown;

                        case enmVPFuncID.vpGraphValid:
                            // True after a successful Init, until vpEXIT or the next vpInit clears
                            // it.
                            return m_IsInitialized;

                        case enmVPFuncID.vpIsMediaLoaded:
                            return ((m_IsInitialized) && (m_IsVideoLoaded));

                        // Returns a new Bitmap that the caller must dispose, or null on failure.
                        case enmVPFuncID.vpGrabPicture:
                            return GetImageData();

                        case enmVPFuncID.vpGetVolume:
                            return 0;

                        case enmVPFuncID.vpGetPanning:
                            return 0;

                        case enmVPFuncID.vpGetMinVolume:
                            return -33;

                        case enmVPFuncID.vpGetMaxVolume:
                            return 0;

                        case enmVPFuncID.vpNumberOfVideoDevices:
                            return 1;

                        // default stands before the last cases, but C# matches those cases by
                        // value, so they are still reached.
                        default:
                            clsLogging.WriteMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", "Invalid parameter:" + funcID.ToString());
                            return null;

                        case enmVPFuncID.vpGetFrameRate:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", $"{funcID}: not implemented");
                            return 1.0;
                        case enmVPFuncID.vpIs360Spherical:
                            return m_Is360Spherical;
                        case enmVPFuncID.vpUseCalibratedLens:
                            return false;

                            #endregion

                    }
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetValue", "GetValue:" + funcID.ToString(), ex);
                    return null;
                }
            }
        }


        /// <summary>
        /// Applies one value under m_locker. Nothing is applied while no player exists, so values
        /// set before vpOPENMedia are dropped, and settings on a player are gone when ClipOpen
        /// replaces it. Each case unboxes with an exact type, int or double, so any other boxed
        /// type throws InvalidCastException, which is logged and ignored.
        /// </summary>
        public void SetValue(enmVPFuncID funcID, object value)
        {
            lock (m_locker)
            {
                if (m_bLogSetValue)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", "function: " + funcID.ToString() + ", value=" + value.ToString());
                }

                if (m_mp == null)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC,
                        CLASS_NAME, "SetValue", "no MadiaPlayer created");
                    return;
                }

                try
                {
                    switch (funcID)
                    {
                        #region Playback

                        // Integer offset to LibVLC's neutral 1.0: 0 gives 1.0, 50 gives 1.5 and
                        // -100 gives 0.
                        case enmVPFuncID.vpBrightness:
                            var f = ((int)value + 100) / 100f;
                            m_mp.SetAdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Brightness, f);
                            break;

                        case enmVPFuncID.vpZoom:
                            f = (((int)value * 1.5f) + FOV_MAX) / 100f;
                            m_mp.SetAdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Saturation, f);
                            break;

                        case enmVPFuncID.vpContrast:
                            f = (int)value;
                            m_mp.SetAdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Hue, f);
                            break;

                        case enmVPFuncID.vpGamma:
                            f = (float)(double)value;
                            break;

                        case enmVPFuncID.vpHue:
                            f = ((int)value + 100) / 100f;
                            m_mp.SetAdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Contrast, f);
                            break;

                        // See Volume for how the level is converted.
                        case enmVPFuncID.vpVolume:
                            Volume = (int)value;
                            break;

                        case enmVPFuncID.vpPanning:
                            break;

                        case enmVPFuncID.vpSaturation:
                            m_mp.SetRate((float)(double)value);
                            break;

                        case enmVPFuncID.vpSharpness:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", $"{funcID}: Not implemented");
                            break;
                        case enmVPFuncID.vpAspectRadioX:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", $"{funcID}: Not implemented");
                            break;
                        case enmVPFuncID.vpAspectRadioY:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", $"{funcID}: Not implemented");
                            break;

                        case enmVPFuncID.vpPositionMediaCurrent:
                            m_mp.Time = Convert.ToInt64(Convert.ToDouble(value) * 1000f);
                            break;
                        case enmVPFuncID.vpRendererW:
                        case enmVPFuncID.vpRendererH:
                            clsLogging.WriteForcedMsg(enmMsgTypes.WarningMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", $"{funcID}: Not implemented");
                            break;

                        // Absolute angles are stored as given, without wrapping or clamping. All
                        // four current values are passed, so the other angles keep their state.
                        case enmVPFuncID.vpYaw:
                            m_Yaw = (float)(double)value;
                            m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                            break;

                        case enmVPFuncID.vpPitch:
                            m_Pitch = (float)(double)value;
                            m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                            break;

                        case enmVPFuncID.vpRoll:
                            m_Roll = (float)(double)value;
                            m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                            break;

                        case enmVPFuncID.vpFoV:
                            m_Fov = (float)(double)value;
                            m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                            break;

                        // Drag offsets move the view against the drag: the X offset is subtracted
                        // from yaw and the Y offset from pitch. A single 360° wrap keeps each
                        // angle inside -180..+180; for example, yaw 170 with an X offset of -20
                        // gives 190, which becomes -170.
                        case enmVPFuncID.vpPtfDragDelta:
                            PointF d = (PointF)value;
                            m_Yaw -= d.X / 1f;
                            if (m_Yaw < YAW_MIN)
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetPtfDragDelta", "m_Yaw < YAW_MIN");
                                m_Yaw += 360;
                            }
                            if (m_Yaw > YAW_MAX)
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetPtfDragDelta", "m_Yaw > YAW_MAX");
                                m_Yaw -= 360;
                            }
                            m_Pitch -= d.Y / 1f;
                            if (m_Pitch < PITCH_MIN)
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetPtfDragDelta", "m_Pitch < PITCH_MIN");
                                m_Pitch += 360;
                            }
                            if (m_Pitch > PITCH_MAX)
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetPtfDragDelta", "m_Pitch > PITCH_MAX");
                                m_Pitch -= 360;
                            }
                            m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                            break;

                        // Adds a double step to the field of view and clamps the result to
                        // 20..150. For example, 140 plus 15 gives 155, stored as 150, and 25 minus
                        // 10 gives 15, stored as 20.
                        case enmVPFuncID.vpFoVDelta:
                            m_Fov += (float)(double)value;
                            if (m_Fov > FOV_MAX)
                            {
                                m_Fov = FOV_MAX;
                            }
                            if (m_Fov < FOV_MIN)
                            {
                                m_Fov = FOV_MIN;
                            }
                            if (m_bLogSetValue)
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", "function: " + funcID.ToString() + ", m_Fov=" + m_Fov.ToString());
                            }
                            m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                            break;

                        #endregion


                        default:
                            clsLogging.WriteMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", "Invalid parameter:" + funcID.ToString());
                            break;
                    }

                    return;
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "SetValue", "SetValue:" + funcID.ToString(), ex);
                    return;
                }
            }
        }





        /// <summary>
        /// Reads the log switch for each category; any setting above 0 turns that logging on. Init
        /// and ReadLogSettingsInt call it.
        /// </summary>
        public void ReadLogSettings()
        {
            m_bLogFunctionExecute = (GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "FunctionExecute") > 0);
            m_bLogSetValue = (GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "SetValue") > 0);
            m_bLogGetValue = (GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GetValue") > 0);
            m_bLogGraphState = (GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GraphState") > 0);
            m_bLogClipInfo = (GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "ClipInfo") > 0);
        }

        #endregion

        #region private helpers


        /// <summary>
        /// Order matters here. The window handle and the settings are stored first, then libvlc is
        /// located and LibVLCSharp is initialized from its folder. Any existing player and LibVLC
        /// instance are disposed before a new LibVLC is created, so a repeated vpInit replaces
        /// them. m_cfg, which GetImageData and GrabPicture need later, is created here. Returns
        /// InitializationOfDeviceFailed when libvlc.dll cannot be found and Error on an exception.
        /// </summary>
        private enmRetCodes Init(nint hWnd)
        {
            try
            {
                m_HWnd = hWnd;
                ReadLogSettings();
                ReadVLCSettings();

                m_cfg = new clsConfiguration(RunningAppName);

                if (!FindLibVLC())
                {
                    return enmRetCodes.InitializationOfDeviceFailed;
                }

                LibVLCSharp.Shared.Core.Initialize(ms_VlCPath);

                CloseInterfaces();
                m_vlc = new LibVLCSharp.Shared.LibVLC();
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Init", "VLC version: " + m_vlc.Version);
                m_IsInitialized = true;
                // The VLC log handler is attached only when VLC debug logging is configured.
                if (m_bLogVLCLog) { m_vlc.Log += M_vlc_Log; }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Init", "", ex);
                return enmRetCodes.Error;
            }
            return enmRetCodes.Ok;
        }

        /// <summary>
        /// Searches in this order: the configured VLCPath folder, libvlc\win-x86 beside this
        /// assembly, Assemblies\libvlc\win-x86 under the application root, then the default install
        /// folder. The first folder holding libvlc.dll wins and is stored in ms_VlCPath. The result
        /// is cached in ms_VLCAvailable, so later calls return at once without touching the disk.
        /// </summary>
        private static bool FindLibVLC()
        {
            // A value of 0 or 1 means an earlier call has already decided.
            if (ms_VLCAvailable >= 0) return (ms_VLCAvailable > 0);

            var cfg = new clsConfiguration(RunningAppName);
            string libVLCPath = cfg.GetString("ElecardVideoPlayer", "VLCPath", "");
            string libVLCFilename = null;

            // configured path?
            if (libVLCPath.Length > 0)
            {
                clsLogging.WriteForcedMsg(
                    enmMsgTypes.InfoMsg,
                    enmClassTypes.ClsVideoPlaybackVLC,
                    CLASS_NAME,
                    "FindLibVLC",
                    "configured path of libvlc.dll: " + libVLCPath);
                // A configured folder without libvlc.dll does not end the search; the next
                // candidates are still tried.
                libVLCFilename = Path.Combine(libVLCPath, cLibVLCdll);
                if (File.Exists(libVLCFilename))
                {
                    ms_VLCAvailable = 1;
                }
            }

            // libvlc subfolder next to this assembly?
            if (ms_VLCAvailable < 0)
            {
                libVLCPath = Path.GetDirectoryName(clsTech.GetAssLocation());
                libVLCFilename = Path.Combine(
                    libVLCPath,
                    cLibVLCRelPath,
                    cLibVLCdll);
                if (File.Exists(libVLCFilename))
                {
                    ms_VLCAvailable = 1;
                }
            }

            // or in Assemblies subfolder of the application root?
            if (ms_VLCAvailable < 0)
            {
                libVLCPath = VXRootPathsProvider.ApplicationRootPath;
                libVLCFilename = Path.Combine(
                    libVLCPath,
                    cAssemliesRelPath,
                    cLibVLCRelPath,
                    cLibVLCdll);

                if (File.Exists(libVLCFilename))
                {
                    ms_VLCAvailable = 1;
                }
            }

            // or default installation path of VLC installer?
            if (ms_VLCAvailable < 0)
            {
                libVLCPath = cLibVLCDefPath;
                libVLCFilename = Path.Combine(libVLCPath, cLibVLCdll);
                if (File.Exists(libVLCFilename))
                {
                    ms_VLCAvailable = 1;
                }
            }

            // found it?
            if (ms_VLCAvailable > 0)
            {
                // The folder of the file found is what Core.Initialize later receives.
                ms_VlCPath = Path.GetDirectoryName(libVLCFilename);
                clsLogging.WriteForcedMsg(
                        enmMsgTypes.InfoMsg,
                        enmClassTypes.ClsVideoPlaybackVLC,
                        CLASS_NAME,
                        "FindLibVLC",
                        "libvlc.dll found in " + ms_VlCPath);
                return true;
            }
            clsLogging.WriteForcedMsg(
                    enmMsgTypes.ErrorMsg,
                    enmClassTypes.ClsVideoPlaybackVLC,
                    CLASS_NAME,
                    "FindLibVLC",
                    "libvlc.dll not found.");
            ms_VLCAvailable = 0;
            return false;
        }

        /// <summary>
        /// Forwards each VLC log line with its module name; Init attaches it only when
        /// VLCLogDebugMessages is set.
        /// </summary>
        private void M_vlc_Log(object sender, LibVLCSharp.Shared.LogEventArgs e)
        {
            clsLogging.WriteForcedMsg(
                clsLogging.enmMsgTypes.InfoMsg, 
                enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_vlc_Log", e.FormattedLog + ", module: " + e.Module);
        }



        /// <summary>
        /// Disposes the player before the LibVLC instance it was created from; either may already
        /// be null. Exceptions are logged, not thrown.
        /// </summary>
        private void CloseInterfaces()
        {
            try
            {
                if (m_mp != null)
                {
                    m_mp.Dispose();
                    m_mp = null;
                }
                if ( m_vlc != null)
                {
                    m_vlc.Dispose();
                    m_vlc = null;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "CloseInterfaces", "", ex);
            }
        }





        /// <summary>
        /// Stops the player, disposes its Media and then the player, and clears m_mp; with no
        /// player it only logs. Errors are logged rather than returned, so callers cannot tell
        /// whether the close succeeded.
        /// </summary>
        private void ClipClose()
        {
            try
            {
                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "CloseMedia", "start");
                }

                if (m_mp != null)
                {

                    if (m_bLogFunctionExecute)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "CloseMedia",
                            $"IsPlaying: {m_mp.IsPlaying}");
                    }

                    m_mp.Stop();
                    if (m_mp.Media != null) m_mp.Media.Dispose();
                    m_mp.Dispose();
                    m_mp = null;
                }
                else
                {
                    if (m_bLogFunctionExecute)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "CloseMedia",
                            "no media to close");
                    }
                }

                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "CloseMedia", "end");
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteException(enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "CloseMedia", "", ex);
            }
        }

        /// <summary>
        /// Creates a new player for clipFileName and leaves it paused on an early frame. The name
        /// must be absolute, because new Uri throws UriFormatException on a relative path, and
        /// m_vlc must exist, so Init must have run. The steps are: close the old player, configure
        /// the new one, play and wait for Playing, then poll Length until it is above 0 and Size
        /// until both width and height are nonzero, each for up to 2000 ms or else return Error.
        /// Finally it plays on for m_TimePlayClipAfterLoad ms, pauses and waits for Paused.
        /// </summary>
        private enmRetCodes ClipOpen(string clipFileName)
        {
            if (m_bLogFunctionExecute)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", "");
            }

            lock (m_locker)
            {
                ClipClose();

                var media = new LibVLCSharp.Shared.Media(m_vlc, new Uri(clipFileName), Array.Empty<string>());
                m_mp = new LibVLCSharp.Shared.MediaPlayer(m_vlc);
                // Set before the media is attached and played, so output goes to that window from
                // the first frame.
                m_mp.Hwnd = m_HWnd;
                m_mp.EnableMouseInput = false;
                m_mp.EnableKeyInput = false;
                // Handlers are attached before Media is assigned, so the MediaChanged event raised
                // by that assignment reaches them.
                SubscribeToEvents(m_mp, media);
                m_mp.Media = media;
                m_mp.Volume = 50;


                // 1 turns LibVLC's adjust filter on and 0 turns it off; brightness and the other
                // adjust values act only while it is on.
                m_mp.SetAdjustFloat(LibVLCSharp.Shared.VideoAdjustOption.Enable, m_EnableColorCorrection? 1 : 0);
                m_mp.EnableHardwareDecoding = m_EnableHardwareDecoding;


                // Times only the wait for duration and size, for the log below.
                var timer = System.Diagnostics.Stopwatch.StartNew();
                m_mp.Play();
                
                // wait until we have the media metadata
                WaitForState(LibVLCSharp.Shared.VLCState.Playing);
                var t = Environment.TickCount;
                // Polls until LibVLC reports a positive length; the TickCount difference bounds
                // the wait at 2000 ms.
                while (m_mp.Length <= 0)
                {
                    if (Environment.TickCount - t > 2000)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", "timeout while waiting for media duration");
                        return enmRetCodes.Error;
                    }
                }

                uint width = 0, height = 0;
                t = Environment.TickCount;
                // Size reports 0x0 until the video output knows the frame; the same 2000 ms limit
                // applies.
                while ((width == 0) || (height == 0))
                {
                    m_mp.Size(0, ref width, ref height);
                    if (Environment.TickCount - t > 2000)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", "timeout while waiting for image size");
                        return enmRetCodes.Error;
                    }
                }

                timer.Stop();
                // Lets the clip play for the configured time, 700 ms by default, before pausing.
                delay(m_TimePlayClipAfterLoad);
                m_mp.Pause();

                // WaitForState only logs on timeout, so the method goes on even if Paused is not
                // reached within 500 ms.
                WaitForState(LibVLCSharp.Shared.VLCState.Paused);
                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", $"time to get media duration and image size: {timer.ElapsedMilliseconds}ms");
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", $"media duration {m_mp.Length / 1000d}s");
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", $"image size {width}x{height}");
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", $"current position {m_mp.Time / 1000d}s");
                }

                // Each opened clip starts from the default view.
                m_Yaw = 0f;
                m_Pitch = 0f;
                m_Roll = 0f;
                m_Fov = FOV_DEFAULT;
                // Tracks is indexed with the VideoTrack value. Any failure here, such as an index
                // outside the array, is swallowed and leaves m_Is360Spherical false.
                try
                {
                    m_Is360Spherical = false;
                    var tt = m_mp.Media.Tracks[m_mp.VideoTrack];
                    var td = tt.Data;
                    if (m_bLogFunctionExecute)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "ClipOpen", $"Projection: {td.Video.Projection}");
                    }
                    // Only equirectangular projection counts as 360°, and the default view is then
                    // applied to the player.
                    if (td.Video.Projection == LibVLCSharp.Shared.VideoProjection.Equirectangular)
                    {
                        m_Is360Spherical = true;
                        m_mp.UpdateViewpoint(m_Yaw, m_Pitch, m_Roll, m_Fov);
                    }
                }
                catch { }

                return enmRetCodes.Ok;
            }
        }


        /// <summary>
        /// Pauses if playing, waits up to 500 ms for Paused plus 30 ms, then seeks to 0. A player
        /// that is already paused is only moved to 0, and with no player nothing happens.
        /// </summary>
        private void Stop()
        {
            if (m_mp != null)
            {
                if (m_mp.IsPlaying)
                {
                    m_mp.Pause();
                    WaitForState(LibVLCSharp.Shared.VLCState.Paused);
                    delay(30);
                }
                m_mp.Time = 0;
            }
        }

        /// <summary>
        /// Grabs the current frame through a LibVLC snapshot written as VLCGetFrame.png to the
        /// configured document folder. For 360° clips the frame is cut to the current view with
        /// clsExtractFrom360Image. The result is copied into a new Bitmap so that no file stays
        /// open, and the finally block deletes the last file that was used.
        /// </summary>
        private System.Drawing.Bitmap GetImageData()
        {
            if (m_mp != null)
            {
                try
                {
                    var sw = new System.Diagnostics.Stopwatch();
                    // m_cfg comes from Init; before Init this line throws and the catch returns
                    // null.
                    m_GetFramePicName = Path.Combine(m_cfg.DocumentPath, "VLCGetFrame.png");
                    if (m_bLogFunctionExecute)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, CLASS_NAME, "GetImageData", "picture path = " + m_GetFramePicName);
                    }
                    sw.Start();
                    // An old snapshot is deleted first, so the loading loop below cannot pick up a
                    // stale file.
                    if (File.Exists(m_GetFramePicName))
                    {
                        File.Delete(m_GetFramePicName);
                    }

                    // Track 0, with width and height 0, which LibVLC takes as the video's own
                    // size.
                    if (!m_mp.TakeSnapshot(0, m_GetFramePicName, 0, 0))
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, CLASS_NAME, "GetImageData", "Could not get image data. TakeSnapshot() failed.");
                        return null;
                    }

                    Bitmap bmp = null;
                    int try_cnt = 0;
                    // The snapshot file may still be being written, so loading is retried up to 75
                    // times with a 10 ms pause after each failure, about 750 ms in all.
                    while (bmp == null && try_cnt < 75)
                    {
                        try
                        {
                            try_cnt++;
                            bmp = new Bitmap(m_GetFramePicName);
                            if (bmp == null)
                            {
                                Thread.Sleep(10);
                            }
                        }
                        catch
                        {
                            Thread.Sleep(10);
                        }
                    }

                    if (bmp != null)
                    {
                        if (m_bLogFunctionExecute)
                        {
                            clsLogging.WriteForcedMsg(enmMsgTypes.DebugMsg, CLASS_NAME, "GetImageData", "Image size: " + bmp.Size.ToString());
                        }

                        if (m_Is360Spherical)
                        {
                            // The viewpoint is read back from the player, so it matches the view
                            // being shown. The raw bitmap is disposed so that its file is released
                            // before it is deleted below.
                            var viewpoint = m_mp.Viewpoint;
                            bmp.Dispose();

                            var extr = new clsExtractFrom360Image();
                            string ExtractPicName = System.IO.Path.Combine(
                                System.IO.Path.GetDirectoryName(m_GetFramePicName),
                                "VLCGetFrame_extract.png");

                            // For a clip rotated by 180 degrees, the sign of yaw and pitch flips,
                            // and the extract is turned by 180 degrees afterwards.
                            int rot = (m_MediaInfo.Rotation == 180) ? -1 : 1;
                            // Fields of view above 80 are widened further by 1.2% per degree over
                            // 80; for example, 100 gives 100 * 1.24 = 124, while 80 or less is
                            // kept as is.
                            var fov = viewpoint.Fov * ((viewpoint.Fov <= FOV_DEFAULT)
                                ? 1f
                                : 1 + (viewpoint.Fov - FOV_DEFAULT) * 0.012f);
                            // Second angle passed to the extractor. For fov 80 it is 60 * 1.073 =
                            // 64.38, and for fov 124 it is 93 * (1.073 + 44 * 0.0022), about
                            // 108.8.
                            var v = (fov / 1.3333334f) * (1.073f - ((FOV_DEFAULT - fov) * 0.0022f));
                            // Yaw and pitch take the rotation sign, and pitch and roll are
                            // negated. A false result from the extractor returns null.
                            if (!extr.Extract(
                                m_GetFramePicName,
                                ExtractPicName,
                                viewpoint.Yaw * rot,
                                -viewpoint.Pitch * rot,
                                -viewpoint.Roll,
                                fov,
                                v,
                                1024))
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, CLASS_NAME, "GetImageData", "Extracting from the frame failed.");
                                return null;
                            }

                            // The raw frame is no longer needed once the extract exists.
                            if (File.Exists(m_GetFramePicName))
                            {
                                File.Delete(m_GetFramePicName);
                            }

                            bmp = new Bitmap(ExtractPicName);
                            if (m_MediaInfo.Rotation == 180)
                            {
                                bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            }

                            if (m_bLogFunctionExecute)
                            {
                                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, CLASS_NAME, "GetImageData", $"size of extract: {bmp.Size} --> {(double)bmp.Width / (double)bmp.Height:0.000}");
                            }

                            // With the name switched, the finally block deletes the extract file,
                            // since the raw frame was already deleted above.
                            m_GetFramePicName = ExtractPicName;
                        }

                        // make sure, we have a kind of reference bitmap
                        var bitmap = new Bitmap(bmp.Width, bmp.Height, bmp.PixelFormat);
                        var g = Graphics.FromImage(bitmap);
                        g.DrawImage(bmp, new Point(0, 0));
                        g.Dispose();
                        bmp.Dispose();
                        bmp = null;
                        
                        if (m_bLogFunctionExecute)
                        {
                            clsLogging.WriteForcedMsg(enmMsgTypes.DebugMsg, CLASS_NAME, "GetImageData", $"Time for grab: {sw.ElapsedMilliseconds} (cnt={try_cnt})");
                        }

                        // The caller owns the returned Bitmap.
                        return bitmap;
                    }
                    else
                    {
                        // Reached after all 75 load attempts have failed.
                        clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, CLASS_NAME, "GetImageData", "Could not get image data. Timeout.");
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GetImageData", "", ex);
                    return null;
                }
                finally
                {
                    if (File.Exists(m_GetFramePicName))
                    {
                        System.IO.File.Delete(m_GetFramePicName);
                    }
                }
            }
            else
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, CLASS_NAME, "GetImageData", "Could not get image data. m_mp == null");
                return null;
            }
        }

        /// <summary>
        /// Saves the current frame to imagePathFileName after aspect correction. The pixel aspect
        /// ratio comes from the first source that applies: the index file when
        /// IndexFileAdjustARPhoto is on (the default) and it gives a value above 0; otherwise a
        /// default derived from the frame's width-to-height ratio when AutoAdjustARPhoto is on;
        /// otherwise the media info. The using declaration disposes the bitmap when the method
        /// returns.
        /// </summary>
        private enmRetCodes GrabPicture(string imagePathFileName)
        {
            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GrabPicture", imagePathFileName);

            using var bitmap = GetImageData();
            if (bitmap != null)
            {
                float par = 0f;
                if (m_cfg.GetBool("ElecardVideoPlayer", "IndexFileAdjustARPhoto", true))
                {
                    par = clsAspectRatio.GetPictureAspectRatio(m_StreamFileName);
                }
                if (par > 0f)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio from index file:");
                }
                else if (m_cfg.GetBool("ElecardVideoPlayer", "AutoAdjustARPhoto", false))
                {
                    // For example, a 1920x1080 frame passes 1.0 and about 1.778.
                    par = clsAspectRatio.GetPictureDefaultAspectRatio(1d, (double)bitmap.Width / (double)bitmap.Height);
                    if (par > 0f)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio by default value:");
                    }
                }
                else
                {
                    // The media info value is used even when it is 0; it is then simply not logged
                    // below.
                    par = (float)m_MediaInfo.PixelAspectRatio;
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio from MediaInfo:");
                }
                if (par > 0f)
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GrabPicture", "par = " + par.ToString());
                }

                // par is passed even when it is 0. A failed save reports NoVideoDataAvailable, the
                // same code as a missing frame.
                if (!clsAspectRatio.ResizeImageToFile(bitmap, ref imagePathFileName, par, enmPictureTypes.Jpeg, 90))
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GrabPicture", "Saving image to file failed");
                    return enmRetCodes.NoVideoDataAvailable;
                }

                return enmRetCodes.Ok;
            }
            else
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.ErrorMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "GrabPicture", "Can't get the image data");
                return enmRetCodes.NoVideoDataAvailable;
            }
        }



        private double m_Volume;

        /// <summary>
        /// Used across the steps of GetImageData and by its finally block, which deletes whichever
        /// file it names last.
        /// </summary>
        private string m_GetFramePicName;

        /// <summary>
        /// Maps a level at or below zero to the 0..100 volume scale of the player: 100 *
        /// -log10(-value / 10000) / 4. For example, -2000 gives -log10(0.2) = 0.699, then / 4 =
        /// 0.175, then * 100 = 17. A value of -10000 or any positive value gives 0, and 0 gives 100. The raw
        /// value is kept in m_Volume and returned unchanged by the getter, so reading it back does
        /// not give the player volume.
        /// </summary>
        private double Volume
        {
            get { return m_Volume; }
            set
            {
                var dB = value < 0 ? -Math.Log10(-value / 10000)/4 : (value == 0 ? 1 : 0);
                dB = dB * 100;
                clsLogging.WriteForcedMsg(
                    enmMsgTypes.InfoMsg,
                    enmClassTypes.ClsVideoPlaybackVLC,
                    CLASS_NAME,
                    "Volume",
                    "setting volume: " + value.ToString() + " --> " + dB.ToString());
                m_Volume = value;
                if (m_mp != null) m_mp.Volume = (int)dB;
            }
        }

        /// <summary>
        /// Sleeps in 10 ms steps until at least ms milliseconds are counted, so the wait rounds up
        /// to a multiple of 10. For example, 700 gives 70 sleeps, 5 gives one and 0 or less gives
        /// none. Each call is logged.
        /// </summary>
        private void delay(int ms)
        {
            int i = 0;
            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "delay", $"{ms}ms");
            while (i < ms)
            {
                Thread.Sleep(10);
                i += 10;
            }
        }

        /// <summary>
        /// Polls m_mp.State every 10 ms, at most 50 times, about 500 ms. A timeout is only logged
        /// and never reported to the caller, and m_mp must not be null.
        /// </summary>
        private void WaitForState(LibVLCSharp.Shared.VLCState state)
        {
            int i = 0;
            while (i < 500)
            {
                if (m_mp.State == state)
                {
                    return;
                }
                Thread.Sleep(10);
                i += 10;
            }
            clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "WaitForState", $"timeout waiting for state {state}");
        }




        /// <summary>
        /// Attaches handlers to the new media and player. Every handler except EndReached either
        /// does nothing or only logs, gated by m_bLogMediaEvents or m_bLogMediaPlayerEvents;
        /// EndReached also reopens the clip.
        /// </summary>
        private void SubscribeToEvents(LibVLCSharp.Shared.MediaPlayer mp, LibVLCSharp.Shared.Media media)
        {
            if (media != null)
            {
                media.DurationChanged += Media_DurationChanged;
                media.MediaFreed += Media_MediaFreed;
                media.MetaChanged += Media_MetaChanged;
                media.ParsedChanged += Media_ParsedChanged;
                media.StateChanged += Media_StateChanged;
                media.SubItemAdded += Media_SubItemAdded;
                media.SubItemTreeAdded += Media_SubItemTreeAdded;
            }
            if (mp != null)
            {
                mp.LengthChanged += M_mp_LengthChanged;
                mp.PositionChanged += M_mp_PositionChanged;
                mp.AudioDevice += M_mp_AudioDevice;
                mp.Backward += M_mp_Backward;
                mp.Buffering += M_mp_Buffering;
                mp.ChapterChanged += M_mp_ChapterChanged;
                mp.Corked += M_mp_Corked;
                mp.EncounteredError += M_mp_EncounteredError;
                mp.EndReached += M_mp_EndReached;
                mp.ESAdded += M_mp_ESAdded;
                mp.ESDeleted += M_mp_ESDeleted;
                mp.ESSelected += M_mp_ESSelected;
                mp.Forward += M_mp_Forward;
                mp.MediaChanged += M_mp_MediaChanged;
                mp.Muted += M_mp_Muted;
                mp.NothingSpecial += M_mp_NothingSpecial;
                mp.Opening += M_mp_Opening;
                mp.PausableChanged += M_mp_PausableChanged;
                mp.Paused += M_mp_Paused;
                mp.Playing += M_mp_Playing;
                mp.ScrambledChanged += M_mp_ScrambledChanged;
                mp.SeekableChanged += M_mp_SeekableChanged;
                mp.SnapshotTaken += M_mp_SnapshotTaken;
                mp.Stopped += M_mp_Stopped;
                mp.TimeChanged += M_mp_TimeChanged;
                mp.TitleChanged += M_mp_TitleChanged;
                mp.Uncorked += M_mp_Uncorked;
                mp.Unmuted += M_mp_Unmuted;
                mp.VolumeChanged += M_mp_VolumeChanged;
                mp.Vout += M_mp_Vout;
            }
        }

        private void Media_SubItemTreeAdded(object sender, LibVLCSharp.Shared.MediaSubItemTreeAddedEventArgs e)
        {
            if (m_bLogMediaEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Media_SubItemTreeAdded", e.SubItem?.ToString() ?? "");
            }
        }

        private void Media_SubItemAdded(object sender, LibVLCSharp.Shared.MediaSubItemAddedEventArgs e)
        {
            if (m_bLogMediaEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Media_SubItemAdded", e.SubItem?.ToString() ?? "");
            }
        }

        private void Media_StateChanged(object sender, LibVLCSharp.Shared.MediaStateChangedEventArgs e)
        {
            if (m_bLogMediaEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Media_StateChanged", e.State.ToString() ?? "");
            }
        }

        private void Media_ParsedChanged(object sender, LibVLCSharp.Shared.MediaParsedChangedEventArgs e)
        {
            if (m_bLogMediaEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Media_ParsedChanged", e.ParsedStatus.ToString() ?? "");
            }
        }

        private void Media_MetaChanged(object sender, LibVLCSharp.Shared.MediaMetaChangedEventArgs e)
        {
            if (m_bLogMediaEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Media_MetaChanged", e.MetadataType.ToString() ?? "");
            }
        }

        private void Media_MediaFreed(object sender, LibVLCSharp.Shared.MediaFreedEventArgs e)
        {
            if (m_bLogMediaEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Media_MediaFreed", e.Media?.ToString()  ?? "");
            }
        }

        private void Media_DurationChanged(object sender, LibVLCSharp.Shared.MediaDurationChangedEventArgs e)
        {
            if (m_bLogMediaEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "Media_DurationChanged", e.Duration.ToString() ?? "");
            }
        }

        private void M_mp_Vout(object sender, LibVLCSharp.Shared.MediaPlayerVoutEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Vout", e.Count.ToString() ?? "");
            }
        }

        private void M_mp_VolumeChanged(object sender, LibVLCSharp.Shared.MediaPlayerVolumeChangedEventArgs e)
        {
        }

        private void M_mp_Unmuted(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Unmuted", "");
            }
        }

        private void M_mp_Uncorked(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Uncorked", "");
            }
        }

        private void M_mp_TitleChanged(object sender, LibVLCSharp.Shared.MediaPlayerTitleChangedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_TitleChanged", "");
            }
        }

        /// <summary>
        /// Left empty, as are VolumeChanged and PositionChanged, so these events cause no logging.
        /// </summary>
        private void M_mp_TimeChanged(object sender, LibVLCSharp.Shared.MediaPlayerTimeChangedEventArgs e)
        {
        }

        private void M_mp_Stopped(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Stopped", "");
            }
        }

        private void M_mp_SnapshotTaken(object sender, LibVLCSharp.Shared.MediaPlayerSnapshotTakenEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_SnapshotTaken", e.Filename ?? "");
            }
        }

        private void M_mp_SeekableChanged(object sender, LibVLCSharp.Shared.MediaPlayerSeekableChangedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_SeekableChanged", e.Seekable.ToString() ?? "");
            }
        }

        private void M_mp_ScrambledChanged(object sender, LibVLCSharp.Shared.MediaPlayerScrambledChangedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_ScrambledChanged", e.Scrambled.ToString() ?? "");
            }
        }

        private void M_mp_Playing(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Playing", "");
            }
        }

        private void M_mp_Paused(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Paused", "");
            }
        }

        private void M_mp_PausableChanged(object sender, LibVLCSharp.Shared.MediaPlayerPausableChangedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_PausableChanged", e.Pausable.ToString() ?? "");
            }
        }

        private void M_mp_Opening(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Opening", "");
            }
        }

        private void M_mp_NothingSpecial(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_NothingSpecial", "");
            }
        }

        private void M_mp_Muted(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Muted", "");
            }
        }

        private void M_mp_MediaChanged(object sender, LibVLCSharp.Shared.MediaPlayerMediaChangedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_MediaChanged", e.Media.ToString() ?? "");
            }
        }

        private void M_mp_Forward(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Forward", "");
            }
        }

        private void M_mp_ESSelected(object sender, LibVLCSharp.Shared.MediaPlayerESSelectedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_ESSelected", $"Type: {e.Type}, Id: {e.Id}");
            }
        }

        private void M_mp_ESDeleted(object sender, LibVLCSharp.Shared.MediaPlayerESDeletedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_ESDeleted", $"Type: {e.Type}, Id: {e.Id}");
            }
        }

        private void M_mp_ESAdded(object sender, LibVLCSharp.Shared.MediaPlayerESAddedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_ESAdded", $"Type: {e.Type}, Id: {e.Id}");
            }
        }

        /// <summary>
        /// Reopening disposes the player that raised this event, so ClipOpen runs on a pool thread
        /// after this handler returns. The lock here covers only the queuing, and ClipOpen takes
        /// m_locker itself. The reopened clip plays briefly and ends paused, as after vpOPENMedia.
        /// </summary>
        private void M_mp_EndReached(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_EndReached", "");
            }
            lock (m_locker)
            {
                ThreadPool.QueueUserWorkItem(_ =>
                    {
                        ClipOpen(m_StreamFileName);
                    }
                );
            }
        }

        private void M_mp_EncounteredError(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_EncounteredError", "");
            }
        }

        private void M_mp_Corked(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Corked", "");
            }
        }

        private void M_mp_ChapterChanged(object sender, LibVLCSharp.Shared.MediaPlayerChapterChangedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_ChapterChanged", "");
            }
        }

        private void M_mp_Buffering(object sender, LibVLCSharp.Shared.MediaPlayerBufferingEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Buffering", "");
            }
        }

        private void M_mp_Backward(object sender, EventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_Backward", "");
            }
        }

        private void M_mp_AudioDevice(object sender, LibVLCSharp.Shared.MediaPlayerAudioDeviceEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_AudioDevice", "");
            }
        }

        private void M_mp_PositionChanged(object sender, LibVLCSharp.Shared.MediaPlayerPositionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reads the length from m_mp rather than from the event arguments.
        /// </summary>
        private void M_mp_LengthChanged(object sender, LibVLCSharp.Shared.MediaPlayerLengthChangedEventArgs e)
        {
            if (m_bLogMediaPlayerEvents)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.InfoMsg, enmClassTypes.ClsVideoPlaybackVLC, CLASS_NAME, "M_mp_LengthChanged",
                    $"MediaLength: {m_mp.Length}");
            }
        }

        /// <summary>
        /// Reads the VLC options from the application configuration, with these defaults: color
        /// correction and hardware decoding off, 700 ms of play after load, and the three VLC
        /// logging switches off. Init calls it before any clip is opened, so ClipOpen sees these
        /// values.
        /// </summary>
        private void ReadVLCSettings()
        {
            clsConfiguration cfg = new clsConfiguration(RunningAppName);
            m_EnableColorCorrection = cfg.GetBool("ElecardVideoPlayer", "VLCEnableColorCorrection", false);
            m_EnableHardwareDecoding = cfg.GetBool("ElecardVideoPlayer", "VLCEnableHardwareDecoding", false);
            m_TimePlayClipAfterLoad = cfg.GetInt("ElecardVideoPlayer", "VLCTimePlayClipAfterLoad", 700);
            m_bLogVLCLog = cfg.GetBool("ElecardVideoPlayer", "VLCLogDebugMessages", false);
            m_bLogMediaPlayerEvents = cfg.GetBool("ElecardVideoPlayer", "VLCLogMediaPlayerEvents", false);
            m_bLogMediaEvents = cfg.GetBool("ElecardVideoPlayer", "VLCLogMediaEvents", false);
        }

        #endregion
    }
}
