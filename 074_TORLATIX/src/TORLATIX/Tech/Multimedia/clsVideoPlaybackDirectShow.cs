/*
 * Plays a video file through a DirectShow filter graph inside a host window and answers the
 * player's requests by function ID. ExecuteFunction, GetValue and SetValue pass these requests to
 * private helpers: Init stores the window and reads configuration, SetupGraph builds the source,
 * renderer and audio chains and prerolls to the first frame, and CloseInterfaces tears the graph
 * down again. Aspect values taken from the stream, an index file or media info feed
 * UpdateVideoSize, which letterboxes the picture in the window, and GrabPicture, which saves a
 * frame to a file. A 100 ms timer thread shares the graph with callers under m_BackgroundLocker;
 * it stops playback at the end of the stream and steps the position backwards while a negative
 * rate is set. Init must run before a video is opened, because SetupGraph reads the configuration
 * and filter list that Init creates.
 */
using System;
using System.IO;
using System.Collections.Generic;


using System.Runtime.InteropServices;

using System.Timers;
using Timer = System.Timers.Timer;

using System.Drawing;
using System.Drawing.Imaging;

using ValvaRia.VideoInterfaces;

using DirectShowLib;
using DirectShowLib.Utils;

using TORLATIX.Core;

namespace TORLATIX.Tech.Multimedia
{
    internal partial class clsVideoPlaybackDirectShow : IVideoPlayer
    {
        #region Fields

        // DEFINITIONS

        private const String CLASS_NAME = "clsVideoPlaybackDirectShow";
        /// <summary>
        /// CLASS_TYPE and CLASS_NAME tag every log line written here, while MSG_TYPE and MSG_ERR
        /// are the two categories used most often for ordinary playback messages and for errors.
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsVideoPlaybackDirectShow;

        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.MSG_ERR;

        /// <summary>
        /// In this class the owning player is only handed on to the properties dialog, so that the
        /// dialog works on the same player that created this object.
        /// </summary>
        private clsVideoPlayback m_PlayerInstance;
        /// <summary>
        /// Created anew by GetClipInfo for each opened file. GetImageData reads the clip size from
        /// it and GrabPicture reads the pixel aspect ratio, so both of them need a clip loaded
        /// first.
        /// </summary>
        private clsMediaInfo m_MediaInfo;

        /// <summary>
        /// Set by Init and by VPFUNC_OUTPUTWINDOW and cleared by VPFUNC_EXIT. SetupGraph receives
        /// it as an argument, while ConfigureVideoWindow and UpdateVideoSize read the field
        /// directly.
        /// </summary>
        private IntPtr m_HWnd = IntPtr.Zero;
        /// <summary>
        /// Set only at the end of a graph build that succeeds, and reset to empty by
        /// CloseInterfaces. VideoDecoderName also uses it to skip the source filter, because
        /// SetupGraph names that filter after the file.
        /// </summary>
        private string m_StreamFileName = "";

        // GRAPH VARIABLES

        private IFilterGraph2 m_FilterGraph;
        /// <summary>
        /// m_mediaCtrl, m_videoWindow and m_mediaEvent are casts of the graph object held in
        /// m_FilterGraph, and m_basicVideo is a cast of m_mediaCtrl. For that reason
        /// CloseInterfaces releases only m_FilterGraph and simply nulls the others. A null
        /// m_mediaCtrl means no graph, and Volume and GetImageData check for that.
        /// </summary>
        private IMediaControl m_mediaCtrl;
        private IVideoWindow m_videoWindow;
        private IBasicVideo m_basicVideo;
        private IMediaEvent m_mediaEvent;

        /// <summary>
        /// Unlike the interface fields above, these are COM objects created on their own, so
        /// CloseInterfaces releases each of them separately before it releases the graph.
        /// </summary>
        private IBaseFilter m_SourceFilter;
        private IBaseFilter m_Renderer;
        /// <summary>
        /// The configured renderer number read by SetupGraph: 0 to 4 select one of five renderers,
        /// and any other value falls back to the same renderer as 0.
        /// </summary>
        int m_RendererType;

        /// <summary>
        /// Read from configuration on every SetupGraph. GetClipInfo uses them to decide where the
        /// pixel aspect ratio comes from, trying in order the index file, then media info, then an
        /// automatic guess.
        /// </summary>
        private bool m_MediaInfoAdjustAR;
        private bool m_AutoAdjustAR;
        private bool m_IndexFileAdjustAR;

        /// <summary>
        /// When true, SetupGraph inserts a sample grabber between the source and the renderer, and
        /// SaveSizeInfo reads its format. Otherwise frames come straight from the renderer through
        /// GetImageData.
        /// </summary>
        private bool m_UseDSGrabber = false;

        private ISampleGrabber m_sampGrabber = null;
        private int m_videoWidthGrabber, m_videoHeightGrabber, m_stride, m_ImageSize;

        /// <summary>
        /// Holds the format of the renderer's input connection, as read by GetClipInfo. Its format
        /// block is freed before the field is reused and again in CloseInterfaces. At most one of
        /// m_VideoInfo and m_VideoInfo2 is set, depending on the kind of header.
        /// </summary>
        private AMMediaType m_MediaType;
        private VideoInfoHeader m_VideoInfo;
        private VideoInfoHeader2 m_VideoInfo2;

        /// <summary>
        /// Source picture size found by GetClipInfo. Both are 0 before a clip is opened and stay 0
        /// when the connection format is neither VideoInfo nor VideoInfo2.
        /// </summary>
        private int m_videoWidth;
        private int m_videoHeight;

        /// <summary>
        /// m_AspectX:m_AspectY is the display ratio that UpdateVideoSize fits into the window, and
        /// m_DefAspectX:m_DefAspectY is the ratio as the stream reports it. Both start at 1:1.
        /// GetClipInfo may later replace the display ratio with DAR:1, and SetValue can change it
        /// too.
        /// </summary>
        private double m_AspectX = 1;
        private double m_AspectY = 1;
        private double m_DefAspectX = 1;
        private double m_DefAspectY = 1;

        /// <summary>
        /// Filled by GetColorCorrectionStructs after each graph build, but only for a VMR9 mixer.
        /// The min, max and default values map the renderer's own units to the ±100 scale (±180 for
        /// hue) that callers see.
        /// </summary>
        private VMR9ProcAmpControlRange m_BrightnessRange;
        private VMR9ProcAmpControlRange m_ContrastRange;
        private VMR9ProcAmpControlRange m_HueRange;
        private VMR9ProcAmpControlRange m_SaturationRange;

        /// <summary>
        /// The playback state as this class tracks it, declared volatile because the timer thread
        /// reads it. It starts as Exiting, which means no graph; SetupGraph sets it to Stopped,
        /// Start, Pause and Stop change it, and CloseInterfaces puts it back to Exiting.
        /// m_StateFilterLast holds the last filter state the timer saw.
        /// </summary>
        private volatile GraphState m_State = GraphState.Exiting;
        private volatile FilterState m_StateFilterLast;

        /// <summary>
        /// The timer handler and CloseInterfaces both take this lock, so the graph cannot be
        /// released in the middle of a tick. The 100 ms timer is only enabled while a clip is
        /// loaded.
        /// </summary>
        private readonly object m_BackgroundLocker = new object();
        Timer m_BackgroundTimer = new Timer(100);

        /// <summary>
        /// The last m_State the timer has logged, kept so that each change of state is logged only
        /// once.
        /// </summary>
        private volatile GraphState m_StateLast = GraphState.Exiting;

        /// <summary>
        /// m_IsInitialized is set by Init, while m_IsVideoLoaded is set by SetupGraph and cleared
        /// by CloseInterfaces. VPVALUE_VIDEO_LOADED reports true only when both flags are true.
        /// </summary>
        private bool m_IsInitialized = false;
        private bool m_IsVideoLoaded = false;

        /// <summary>
        /// The last rate that was requested. A negative rate is never passed to the graph. Instead
        /// m_IsManualPlaying keeps the graph paused while the timer steps Position backwards, and
        /// m_LastManualPosTime holds the tick count of the last step.
        /// </summary>
        private double m_PlaybackRate = 1;
        private bool m_IsManualPlaying = false;
        private int m_LastManualPosTime;

        // CONFIGURATION

        private clsConfiguration m_cfg;

        /// <summary>
        /// Logging switches loaded by ReadLogSettings. They stay false until Init or
        /// ReadLogSettingsInt has run.
        /// </summary>
        private bool m_bLogFunctionExecute;
        private bool m_bLogSetValue;
        private bool m_bLogGetValue;
        private bool m_bLogGraphState;
        private bool m_bLogClipInfo;

        /// <summary>
        /// Used only in log messages, to tell instances apart.
        /// </summary>
        private int _m_instance;

        /// <summary>
        /// The GUIDs come from ReadBlackFilters, and SetupGraph creates a manager for them only
        /// when the list is not empty.
        /// </summary>
        private BlackListManager m_blackListManager;
        private List<Guid> m_BlackFiltersList;

        /// <summary>
        /// While this is true, SetupGraph registers each new graph in the Running Object Table
        /// through m_rot1, so that an external graph viewer can attach to it. CloseInterfaces
        /// disposes the entry.
        /// </summary>
        private bool m_EnableGraphEditConnect = true;
        private DsROTEntry m_rot1;

        #endregion Fields

        /******************************************************
        * Constructor
        ******************************************************/

        public clsVideoPlaybackDirectShow(clsVideoPlayback PlayerInstance, int instance)
            : base()
        {
            // The constructor only stores its arguments. No graph, configuration or filter list
            // exists until VPFUNC_INIT runs.
            m_PlayerInstance = PlayerInstance;
            _m_instance = instance;
        }

        ~clsVideoPlaybackDirectShow()
        {
            // This tears the graph down if VPFUNC_EXIT or a close request never did.
            // CloseInterfaces null-checks every object before releasing it, so it can run even
            // when there is no graph.
            CloseInterfaces();
        }

        /// <summary>
        /// Window handle for player output.
        /// </summary>
        public IntPtr hWndVideo
        {
            get { return m_HWnd; }
        }

        #region New Interface

        /// <summary>
        /// These Int variants forward to the public methods unchanged, with the same arguments,
        /// results and logging.
        /// </summary>
        public enmRetCodes ExecuteFunctionInt(enmVPFuncID funcID, String parameters)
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

        #endregion New Interface

        /******************************************************
        * Public methods
        ******************************************************/

        #region Methods

        public enmRetCodes ExecuteFunction(enmVPFuncID funcID, String parameters)
        {
            // retVal stays RET_OK unless a case changes it. The cases that return directly (Start,
            // Pause, Stop, GrabPicture) and the exception path skip the non-OK log line at the
            // end.
            enmRetCodes retVal = enmRetCodes.RET_OK;

            if (m_bLogFunctionExecute)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "ExecuteFunction", "Function: " + funcID.ToString());
            }

            try
            {
                switch (funcID)
                {
                    case enmVPFuncID.VPFUNC_INIT:
                        {
                            clsTech.LogInfoOnce();
                            m_IsInitialized = false;

                            // The parameters are separated by ';' and only the first field is
                            // parsed, as a decimal handle: "1312;x" calls Init(1312). Null
                            // parameters make Split throw, which the catch below turns into
                            // RET_ERROR_UNKNOWN. Because the flag was cleared first, a failed
                            // parse leaves the player uninitialized.
                            string[] pars = parameters.Split(';');
                            int parsCnt = pars.Length;

                            if (int.TryParse(pars[0], out int hWnd))
                            {
                                retVal = Init((IntPtr)hWnd);
                            }
                            else
                            {
                                clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "ExecuteFunction.Init", "No or invalid window handle");
                                retVal = enmRetCodes.RET_FUNCTION_INVALID_PARAMETER;
                            }
                        }
                        break;
                    case enmVPFuncID.VPFUNC_EXIT:
                        // Unlike CLOSE and VIDEOCLOSE, EXIT also forgets the window handle, so a
                        // new INIT or OUTPUTWINDOW is needed before the next VIDEOOPEN.
                        CloseInterfaces();
                        m_HWnd = IntPtr.Zero;
                        break;
                    case enmVPFuncID.VPFUNC_OPEN:
                        break;
                    case enmVPFuncID.VPFUNC_CLOSE:
                        CloseInterfaces();
                        break;
                    case enmVPFuncID.VPFUNC_VIDEOOPEN:
                        {
                            // Here the parameters are the file path, opened in the window given by
                            // INIT or OUTPUTWINDOW. Every kind of failure is reported as
                            // RET_NO_VALID_VIDEO.
                            enmRetCodes retCode = TryOpenMediaFile(m_HWnd, parameters) ? enmRetCodes.RET_OK : enmRetCodes.RET_NO_VALID_VIDEO;
                            retVal = retCode;
                        }
                        break;
                    case enmVPFuncID.VPFUNC_VIDEOCLOSE:
                        CloseInterfaces();
                        break;
                    case enmVPFuncID.VPFUNC_OUTPUTWINDOW:
                        // Moves the output to another window. With no graph loaded,
                        // ConfigureVideoWindow fails internally and its false result is ignored,
                        // and UpdateVideoSize returns early, so only the handle is stored.
                        if (int.TryParse(parameters, out int outputHWnd))
                        {
                            m_HWnd = new IntPtr(outputHWnd);
                            ConfigureVideoWindow();
                            UpdateVideoSize();
                        }
                        else
                        {
                            clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "ExecuteFunction.OutputWindow", "No/Invalid window handle");
                            retVal = enmRetCodes.RET_FUNCTION_INVALID_PARAMETER;
                        }
                        break;
                    case enmVPFuncID.VPFUNC_START:
                        return Start();
                    case enmVPFuncID.VPFUNC_PAUSE:
                        return Pause();
                    case enmVPFuncID.VPFUNC_STOP:
                        return Stop();
                    case enmVPFuncID.VPFUNC_UPDATEVIDEOSIZE:
                        UpdateVideoSize();
                        break;
                    case enmVPFuncID.VPFUNC_STEP:
                        break;
                    case enmVPFuncID.VPFUNC_REPAINT:
                        break;
                    case enmVPFuncID.VPFUNC_PROPERTIESDIALOG:
                        {
                            // The optional parameters are the dialog position as "x;y". A missing
                            // or unparsable value stays 0, because TryParse writes 0 on failure.
                            // ShowDialog blocks until the dialog closes, and the using declaration
                            // disposes the form afterwards.
                            int xpos = 0, ypos = 0;

                            if (parameters != null)
                            {
                                string[] pars = parameters.Split(';');
                                if (pars.Length >= 2)
                                {
                                    int.TryParse(pars[0], out xpos);
                                    int.TryParse(pars[1], out ypos);
                                }
                            }

                            using frmVideoPlaybackProperties Form = new frmVideoPlaybackProperties(m_PlayerInstance, xpos, ypos);
                            Form.ShowDialog();
                        }
                        break;
                    case enmVPFuncID.VPFUNC_GRABPICTURE:
                        return GrabPicture(parameters);
                    case enmVPFuncID.VPFUNC_TEST_1:
                        test1();
                        break;
                    case enmVPFuncID.VPFUNC_TEST_2:
                        test2();
                        break;
                    default:
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_FUNCTION_ERROR, CLASS_TYPE, CLASS_NAME, "ExecuteFunction", "Unknown function:" + funcID.ToString());
                        retVal = enmRetCodes.RET_FUNCTION_NOT_IMPLEMENTED;
                        break;
                }
            }
            catch (Exception exc)
            {
                // Any exception from a handler ends up here. It is logged with the function ID and
                // reported as RET_ERROR_UNKNOWN, without the final retcode message.
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ExecuteFunction", "Function:" + funcID.ToString(), exc);
                return enmRetCodes.RET_ERROR_UNKNOWN;
            }

            if (retVal != enmRetCodes.RET_OK)
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "ExecuteFunction", "Function: " + funcID.ToString() + ", retcode=" + retVal.ToString());
            }

            return retVal;
        }

        // Erhöht die Wahrscheinlichkeit eines guten TryOpenMediaFile-Durchlaufs
        private bool TryOpenMediaFile(IntPtr hWnd, string videoFileName, int amountTries = 2)
        {
            // Each attempt builds a fresh graph. A failed build or a missing frame ends the loop
            // with false at once; only a frame of a single colour leads to another attempt. With
            // the default of 2, two uniform first frames in a row give false.
            for (var i = 0; i < amountTries; ++i)
            {
                if (!SetupGraph(hWnd, videoFileName))
                {
                    return false;
                }

                // GetImageData returns object, so this type pattern rejects both null and any
                // result that is not a Bitmap.
                if (GetImageData() is not Bitmap firstFrame)
                {
                    return false;
                }

                // The frame is only needed for this test, so it is disposed at once. A frame whose
                // pixels all match is treated as unusable, and the graph is stopped and closed
                // before the next attempt.
                var isEmptyBitmap = IsAllOfTheSameColor(firstFrame);
                firstFrame.Dispose();

                if (isEmptyBitmap)
                {
                    Stop();
                    CloseInterfaces();
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        // Gibt true zurück, wenn alle Pixel die gleiche Farbe haben
        // Beispiel die RGB-Werte sind von allen Pixeln alle auf 0, 0, 0
        private static unsafe bool IsAllOfTheSameColor(Bitmap bitmap)
        {
            // Locks the whole bitmap read-only in its own pixel format and compares every byte of
            // every pixel with the first pixel. The first difference returns false. For example, a
            // 2×2 24-bit image with all bytes 0 returns true.
            var width = bitmap.Width;
            var height = bitmap.Height;

            var bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            try
            {
                var ptr = (byte*)bitmapData.Scan0;
                // The pixel size in bytes comes from the format's bit count: 24 bits give 3, and
                // 32 bits give 4.
                var bytesPerPixel = Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
                var stride = bitmapData.Stride;
                var refPtr = ptr;

                for (var y = 0; y < height; ++y)
                {
                    // Rows are addressed through the stride rather than width × bytesPerPixel,
                    // because rows can be padded. The padding bytes past the last pixel are never
                    // compared.
                    var row = (byte*)ptr + y * stride;
                    for (var x = 0; x < width; ++x)
                    {
                        var px = row + x * bytesPerPixel;
                        for (int i = 0; i < bytesPerPixel; ++i)
                        {
                            if (*(px + i) != *(refPtr + i))
                            {
                                return false;
                            }
                        }
                    }
                }

                return true;
            }
            finally
            {
                // The bits are unlocked in finally, so an early return of false still releases the
                // lock.
                bitmap.UnlockBits(bitmapData);
            }
        }

        /// <summary>
        /// The result is boxed, and its type depends on the ID. The colour values and volume are
        /// doubles truncated to int, while rate and aspect values are doubles. An unknown ID or any
        /// exception gives null.
        /// </summary>
        public object GetValue(enmVPFuncID funcID)
        {
            if (m_bLogGetValue)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetValue", "Value: " + funcID.ToString());
            }

            try
            {
                switch (funcID)
                {
                    case enmVPFuncID.VPVALUE_BRIGHTNESS:
                        // The colour values come back on the caller's scale through
                        // GetColorCorrection. Without a VMR9 mixer renderer they are 0.
                        return (int)GetColorCorrection(VMR9ProcAmpControlFlags.Brightness);

                    case enmVPFuncID.VPVALUE_SATURATION:
                        return (int)GetColorCorrection(VMR9ProcAmpControlFlags.Saturation);

                    case enmVPFuncID.VPVALUE_HUE:
                        return (int)GetColorCorrection(VMR9ProcAmpControlFlags.Hue);

                    case enmVPFuncID.VPVALUE_GAMMA:
                        // Gamma is not read from the renderer. Both the current and the default
                        // value are the constant 1.0, and SetValue ignores it.
                        return 1.0;

                    case enmVPFuncID.VPVALUE_CONSTRAST:
                        return (int)GetColorCorrection(VMR9ProcAmpControlFlags.Contrast);

                    case enmVPFuncID.VPVALUE_VOLUME:
                        return (int)Volume;

                    case enmVPFuncID.VPVALUE_RATE:
                        return m_PlaybackRate;

                    case enmVPFuncID.VPVALUE_ASPECTX:
                        return m_AspectX;

                    case enmVPFuncID.VPVALUE_ASPECTY:
                        return m_AspectY;

                    case enmVPFuncID.VPVALUE_DEFAULT_ASPECTX:
                        return m_DefAspectX;

                    case enmVPFuncID.VPVALUE_DEFAULT_ASPECTY:
                        return m_DefAspectY;

                    case enmVPFuncID.VPVALUE_POSITION:
                        return Position;

                    case enmVPFuncID.VPVALUE_VIDEO_WIDTH:
                        return m_videoWidth;

                    case enmVPFuncID.VPVALUE_VIDEO_HEIGTH:
                        return m_videoHeight;

                    case enmVPFuncID.VPVALUE_DURATION:
                        return Duration;

                    case enmVPFuncID.VPVALUE_AUDIO_DECODER:
                        return AudioDecoderName;

                    case enmVPFuncID.VPVALUEVIDEO_DECODER:
                        return VideoDecoderName;

                    case enmVPFuncID.VPVALUE_FILENAME:
                        return m_StreamFileName;

                    case enmVPFuncID.VPVALUE_STATE:
                        {
                            // The internal state is mapped to the player's three states.
                            switch (m_State)
                            {
                                case GraphState.Stopped:
                                    return enmVPGraphState.VPST_STOP;

                                case GraphState.Paused:
                                    // During reverse playback the graph is really paused, but it
                                    // is reported as playing because the timer keeps moving the
                                    // position.
                                    return m_IsManualPlaying
                                        ? enmVPGraphState.VPST_PLAYING
                                        : enmVPGraphState.VPST_PAUSE;

                                case GraphState.Running:
                                    return enmVPGraphState.VPST_PLAYING;

                                // Exiting, which means no graph is loaded, is reported as stopped.
                                default:
                                    return enmVPGraphState.VPST_STOP;
                            }
                        }

                    case enmVPFuncID.VPVALUE_INITIALIZED:
                        return m_IsInitialized;

                    case enmVPFuncID.VPVALUE_VIDEO_LOADED:
                        return m_IsInitialized && m_IsVideoLoaded;

                    case enmVPFuncID.VPVALUE_CURRENT_IMAGE_DATA:
                        return GetImageData();

                    case enmVPFuncID.VPVALUE_DEFAULT_BRIGHTNESS:
                        return (int)GetColorCorrectionDefault(VMR9ProcAmpControlFlags.Brightness);

                    case enmVPFuncID.VPVALUE_DEFAULT_SATURATION:
                        return (int)GetColorCorrectionDefault(VMR9ProcAmpControlFlags.Saturation);

                    case enmVPFuncID.VPVALUE_DEFAULT_HUE:
                        return (int)GetColorCorrectionDefault(VMR9ProcAmpControlFlags.Hue);

                    case enmVPFuncID.VPVALUE_DEFAULT_GAMMA:
                        return 1.0;

                    case enmVPFuncID.VPVALUE_DEFAULT_CONSTRAST:
                        return (int)GetColorCorrectionDefault(VMR9ProcAmpControlFlags.Contrast);

                    // Returns the current display ratio divided by the stream's own ratio. For
                    // example, with a default of 16:9 and m_AspectX:m_AspectY = 16:9, dar = 1.778
                    // and par = 1.778 / 1.778 = 1.0.
                    case enmVPFuncID.VPVALUE_MEDIA_PAR:
                        double dar = m_DefAspectX / m_DefAspectY;  // default DAR
                        double par = (m_AspectX / m_AspectY) / dar;  // Media PAR
                        return par;

                    case enmVPFuncID.VPVALUE_AUDIO_IS_MUTED:
                        return false;

                    case enmVPFuncID.VPVALUE_VIDEO_IS_MUTED:
                        return false;

                    default:
                        clsLogging.WriteMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetValue", "Invalid parameter:" + funcID.ToString());
                        return null;
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ExecuteFunction", "GetValue:" + funcID.ToString(), exc);
            }
            return null;
        }

        public void SetValue(enmVPFuncID funcID, object value)
        {
            if (m_bLogSetValue)
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "SetValue", "function: "
                            + funcID.ToString() + ", value=" + value.ToString());
            }

            try
            {
                switch (funcID)
                {
                    case enmVPFuncID.VPVALUE_BRIGHTNESS:
                        SetColorCorrection(VMR9ProcAmpControlFlags.Brightness, (int)value);
                        break;

                    case enmVPFuncID.VPVALUE_SATURATION:
                        SetColorCorrection(VMR9ProcAmpControlFlags.Saturation, (int)value);
                        break;

                    case enmVPFuncID.VPVALUE_HUE:
                        SetColorCorrection(VMR9ProcAmpControlFlags.Hue, (int)value);
                        break;

                    case enmVPFuncID.VPVALUE_GAMMA:
                        break;

                    case enmVPFuncID.VPVALUE_CONSTRAST:
                        SetColorCorrection(VMR9ProcAmpControlFlags.Contrast, (int)value);
                        break;

                    case enmVPFuncID.VPVALUE_VOLUME:
                        Volume = (int)value;
                        break;

                    case enmVPFuncID.VPVALUE_RATE:
                        // A rate of zero or more goes to the graph through Speed. If reverse
                        // playback was active, Start runs while m_PlaybackRate is already
                        // non-negative, so it really starts the graph, and only then is the manual
                        // flag cleared.
                        m_PlaybackRate = Convert.ToDouble(value);

                        if (m_PlaybackRate >= 0)
                        {
                            Speed = m_PlaybackRate;
                            if (m_IsManualPlaying)
                            {
                                Start();
                                m_IsManualPlaying = false;
                            }
                        }
                        else
                        {
                            // A negative rate is not sent to the graph. A running graph is paused
                            // while the manual flag is still false, so Pause really pauses it, and
                            // only then is the flag set so the timer steps backwards. In any other
                            // state, the next Start switches to stepping.
                            if (m_State == GraphState.Running && !m_IsManualPlaying)
                            {
                                Pause();
                                m_IsManualPlaying = true;
                            }
                        }
                        break;

                    case enmVPFuncID.VPVALUE_ASPECTX:
                        // The aspect values are only stored. The picture is refitted on the next
                        // UpdateVideoSize, for example through VPFUNC_UPDATEVIDEOSIZE.
                        m_AspectX = (double)value;
                        break;

                    case enmVPFuncID.VPVALUE_ASPECTY:
                        m_AspectY = (double)value;
                        break;

                    case enmVPFuncID.VPVALUE_POSITION:
                        Position = Convert.ToDouble(value);
                        break;

                    // This is the inverse of the VPVALUE_MEDIA_PAR getter. For example, value 1.0
                    // with a default of 16:9 gives m_AspectX = 1.778 and m_AspectY = 1. Reading
                    // the value back then returns 1.0 again.
                    case enmVPFuncID.VPVALUE_MEDIA_PAR:
                        double dar = m_DefAspectX / m_DefAspectY; // default DAR
                        m_AspectX = (double)value * dar;
                        m_AspectY = 1;
                        break;

                    default:
                        clsLogging.WriteMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "SetValue", "Invalid parameter:" + funcID.ToString());
                        break;
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ExecuteFunction", "SetValue:" + funcID.ToString(), exc);
            }
        }

        public void ReadLogSettings()
        {
            // Each flag is true when its setting under "TORLATIX.clsVideoPlayback" is above 0.
            // Init calls this method, so every initialization picks up changed settings.
            m_bLogFunctionExecute = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "FunctionExecute") > 0;
            m_bLogSetValue = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "SetValue") > 0;
            m_bLogGetValue = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GetValue") > 0;
            m_bLogGraphState = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GraphState") > 0;
            m_bLogClipInfo = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "ClipInfo") > 0;
        }

        /// <summary>
        /// Reports the renderer number that was read by the last SetupGraph, including values
        /// outside 0 to 4, which fell back to the default renderer.
        /// </summary>
        public int UsedRenderer
        {
            get { return m_RendererType; }
        }

        #endregion Methods

        /******************************************************
        * Private parameters
        ******************************************************/

        #region Parameters

        private double Volume
        {
            // The audio interface is queried on the same graph object. Without a graph the getter
            // returns 0 and the setter does nothing. The value is passed through as a whole
            // number, without any scaling.
            get
            {
                if (m_mediaCtrl is IBasicAudio ia)
                {
                    ia.get_Volume(out var volume);
                    return volume;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_mediaCtrl is IBasicAudio ia)
                {
                    var volume = (int)value;
                    ia.put_Volume(volume);
                }
            }
        }

        /// <summary>
        /// No audio decoder is looked up; the name is always the fixed text.
        /// </summary>
        private String AudioDecoderName
        {
            get { return "n.a."; }
        }

        private String VideoDecoderName
        {
            get
            {
                var names = "";

                // Lists every filter in the graph whose name contains neither "Renderer" nor the
                // file name, each followed by "; ". That drops the source filter, which is named
                // after the file. If only the source and the renderers are present, the result is
                // empty.
                var filterNames = FilterGraphUtils.GetFilterList(m_FilterGraph);
                foreach (var name in filterNames)
                {
                    if (name.Contains("Renderer") || name.Contains(m_StreamFileName))
                    {
                        continue;
                    }
                    names += name + "; ";
                }

                return names;
            }
        }

        #endregion Parameters

        /******************************************************
        * Private methods
        ******************************************************/

        #region PrivateMethods

        /// <summary>
        /// Initialize.
        /// </summary>
        private enmRetCodes Init(IntPtr windowHandle)
        {
            // Any existing graph is closed before the new handle is stored. The configuration and
            // filter list created below must exist before SetupGraph runs, because it reads both
            // of them.
            CloseInterfaces();

            m_HWnd = windowHandle;
            m_IsInitialized = true;
            ReadLogSettings();

            // Read configuration
            m_cfg = new clsConfiguration(clsCore.RunningAppName);
            ReadBlackFilters();

            clsLogging.WriteMsg(clsLogging.enmMsgTypes.MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "instance = " + _m_instance.ToString());
            return enmRetCodes.RET_OK;
        }

        /// <summary>
        /// Start playback.
        /// </summary>

        private enmRetCodes Start()
        {
            try
            {
                // From Running this does nothing, and from Exiting too, since there is no graph.
                // With a negative rate, the graph stays paused and reverse stepping is switched
                // on, with the state set to Paused.
                if (m_State == GraphState.Stopped || m_State == GraphState.Paused)
                {
                    if (m_PlaybackRate < 0)
                    {
                        m_IsManualPlaying = true;
                        m_State = GraphState.Paused;
                        return enmRetCodes.RET_OK;
                    }

                    DsError.ThrowExceptionForHR(m_mediaCtrl.Run());
                    m_State = GraphState.Running;
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Start", "", exc);
                return enmRetCodes.RET_ERROR_UNKNOWN;
            }

            return enmRetCodes.RET_OK;
        }

        /// <summary>
        /// Pause playback.
        /// </summary>
        private enmRetCodes Pause()
        {
            try
            {
                // While reverse stepping, the graph is already paused, so only the flag is
                // cleared. The state stays Paused.
                if (m_IsManualPlaying)
                {
                    m_IsManualPlaying = false;
                    return enmRetCodes.RET_OK;
                }

                if (m_State == GraphState.Running)
                {
                    DsError.ThrowExceptionForHR(m_mediaCtrl.Pause());
                    m_State = GraphState.Paused;
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Pause", "", exc);
                return enmRetCodes.RET_ERROR_UNKNOWN;
            }

            return enmRetCodes.RET_OK;
        }

        /// <summary>
        /// Stop playback.
        /// </summary>
        private enmRetCodes Stop()
        {
            try
            {
                // Calls Pause on the graph rather than Stop, rewinds Position to 0 and sets
                // Stopped, which is a state this class tracks by itself. From Stopped or Exiting
                // it does nothing and returns RET_OK.
                if (m_State == GraphState.Running || m_State == GraphState.Paused)
                {
                    m_IsManualPlaying = false;
                    DsError.ThrowExceptionForHR(m_mediaCtrl.Pause());
                    Position = 0;
                    m_State = GraphState.Stopped;
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Stop", "", exc);
                return enmRetCodes.RET_ERROR_UNKNOWN;
            }

            return enmRetCodes.RET_OK;
        }

        /// <summary>
        /// Open file and set up DirectShow graph.
        /// </summary>
        private bool SetupGraph(IntPtr hWin, string FileName)
        {
            // tempPos records the step that was reached, so that an exception log shows where the
            // build failed. Everything created before a failure stays assigned until the next
            // CloseInterfaces.
            int hr;
            int tempPos = 0;

            // Closing first releases any previous graph and also removes the timer handler, so the
            // handler added further down is attached only once.
            CloseInterfaces();

            clsLogging.WriteMsg(clsLogging.enmMsgTypes.MSG_INFO, CLASS_TYPE, CLASS_NAME, "SetupGraph", FileName);

            // These settings are read again on every open, with defaults of renderer 0, no
            // automatic aspect ratio, and both the media info and the index file lookups enabled.
            m_RendererType = m_cfg.GetInt("ElecardVideoPlayer", "RendererType", 0);
            m_AutoAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "AutoAdjustAR", false);
            m_MediaInfoAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "MediainfoAdjustAR", true);
            m_IndexFileAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "IndexFileAdjustAR", true);

            
            m_FilterGraph = new FilterGraph() as IFilterGraph2;
            if (m_EnableGraphEditConnect)
            {
                // The ROT entry is disposed again in CloseInterfaces.
                m_rot1 = new DsROTEntry(m_FilterGraph);
            }

            // The capture graph builder is only a helper for connecting pins. It is released in
            // finally, while the filters it connected stay in m_FilterGraph.
            ICaptureGraphBuilder2 captureGraphBuilder1 = (ICaptureGraphBuilder2)new CaptureGraphBuilder2();

            try
            {
                tempPos = 1;
                hr = captureGraphBuilder1.SetFiltergraph((IGraphBuilder)m_FilterGraph);
                DsError.ThrowExceptionForHR(hr);

                if (m_BlackFiltersList.Count > 0)
                {
                    // Add black filters to Blacklist for GraphEdit detection
                    m_blackListManager = new BlackListManager(m_FilterGraph);
                    foreach (Guid id in m_BlackFiltersList)
                    {
                        m_blackListManager.AddBlackListedFilter(id);
                    }
                }

                tempPos = 2;
                // The file path is used both as the source and as the filter name, which
                // VideoDecoderName relies on to leave the source out.
                hr = m_FilterGraph.AddSourceFilter(FileName, FileName, out m_SourceFilter);
                DsError.ThrowExceptionForHR(hr);


                tempPos = 3;
                IBaseFilter sampGrabFilter = null;

                if (m_UseDSGrabber)
                {
                    m_sampGrabber = (ISampleGrabber)new SampleGrabber();
                    sampGrabFilter = (IBaseFilter)m_sampGrabber;
                    ConfigureSampleGrabber(m_sampGrabber);
                    hr = m_FilterGraph.AddFilter(sampGrabFilter, "Ds.NET Grabber");
                    DsError.ThrowExceptionForHR(hr);
                }

                tempPos = 4;
                string rendererType;
                // The renderer is chosen from m_RendererType, and values outside 0 to 4 use the
                // same renderer as 0. The HRESULT from AddFilter is not checked here; a failure
                // shows up when RenderStream is called.
                switch (m_RendererType)
                {
                    case 0:
                        m_Renderer = new VideoMixingRenderer9() as IBaseFilter;
                        m_FilterGraph.AddFilter(m_Renderer, "Video Mixing Renderer 9");
                        rendererType = "VMR9";
                        break;
                    case 1:
                        m_Renderer = new VideoMixingRenderer() as IBaseFilter;
                        m_FilterGraph.AddFilter(m_Renderer, "Video Mixing Renderer");
                        rendererType = "VMR7";
                        break;
                    case 2:
                        m_Renderer = new VideoRendererDefault() as IBaseFilter;
                        m_FilterGraph.AddFilter(m_Renderer, "Video Default Renderer");
                        rendererType = "Video Default Renderer";
                        break;
                    case 3:
                        m_Renderer = new VideoRenderer() as IBaseFilter;
                        m_FilterGraph.AddFilter(m_Renderer, "Video Renderer");
                        rendererType = "Video Renderer";
                        break;
                    case 4:
                        m_Renderer = new VideoEnhancedRenderer() as IBaseFilter;
                        m_FilterGraph.AddFilter(m_Renderer, "Enhanced Video Renderer");
                        rendererType = "Enhanced Video Rendere";
                        break;
                    default:
                        m_Renderer = new VideoMixingRenderer9() as IBaseFilter;
                        m_FilterGraph.AddFilter(m_Renderer, "Video Mixing Renderer 9");
                        rendererType = "VMR9";
                        break;
                }
                clsLogging.WriteForcedMsg(
                    clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK,
                    CLASS_TYPE,
                    CLASS_NAME,
                    "SetupGraph",
                    $"Using renderer: {rendererType}");

                tempPos = 5;
                // The first try uses no pin category or media type. When the grabber is off,
                // sampGrabFilter is null and the source connects through decoders straight to the
                // chosen renderer.
                hr = captureGraphBuilder1.RenderStream(null, null, m_SourceFilter, sampGrabFilter, m_Renderer);

                if (hr < 0)
                {
                    clsLogging.WriteForcedMsg(
                        clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK,
                        CLASS_TYPE,
                        CLASS_NAME,
                        "SetupGraph",
                        "RenderStream() failed. Trying rendering with MediaType.Video");

                    // The second try asks only for the video stream, which can work when rendering
                    // without a type fails.
                    hr = captureGraphBuilder1.RenderStream(null, MediaType.Video, m_SourceFilter, sampGrabFilter, m_Renderer);

                    if (hr < 0)
                    {
                        clsLogging.WriteForcedMsg(
                            clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK,
                            CLASS_TYPE,
                            CLASS_NAME,
                            "SetupGraph",
                            "RenderStream() with MediaType.Video failed.");
                    }
                }


                // This throws only if both tries failed, and the catch below then returns false.
                DsError.ThrowExceptionForHR(hr);

                tempPos = 6;
                // Audio gets no intermediate filter and no renderer from this code. A failure is
                // only logged, so files without usable audio still open.
                hr = captureGraphBuilder1.RenderStream(null, MediaType.Audio, m_SourceFilter, null, null);

                if (hr < 0)
                {
                    clsLogging.WriteForcedMsg(
                        clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK,
                        CLASS_TYPE,
                        CLASS_NAME,
                        "SetupGraph",
                        "RenderStream (audio) failed hr=0x" + hr.ToString("X") + ", " + hr.ToString());
                }

                tempPos = 100;
                if (m_UseDSGrabber) SaveSizeInfo(m_sampGrabber);

                // All the control interfaces are casts of the one graph object, so they are valid
                // only as long as m_FilterGraph is.
                m_mediaEvent = this.m_FilterGraph as IMediaEvent;
                m_mediaCtrl = this.m_FilterGraph as IMediaControl;
                m_videoWindow = this.m_FilterGraph as IVideoWindow;
                m_basicVideo = this.m_mediaCtrl as IBasicVideo;
                m_StreamFileName = FileName;
                m_State = GraphState.Stopped;

                tempPos = 110;

                tempPos = 120;
                // Without an output window the method returns false, with the graph still built.
                if (!ConfigureVideoWindow()) return false;

                tempPos = 130;
                GetColorCorrectionStructs();

                // The rate is taken from the graph, so a negative rate from an earlier clip does
                // not carry over.
                this.m_PlaybackRate = Speed;
                m_IsManualPlaying = false;

                m_BackgroundTimer.Elapsed += m_BackgroundTimer_Elapsed;
                m_BackgroundTimer.Enabled = true;

                m_IsVideoLoaded = true;

                // Prerolls the stream so that the first frame will be available for updating the initial image.
                // When using the video mixing renderer 9, it will prevent the preview image from flickering once the user single-clicks the media item. 
                tempPos = 140;
                m_mediaCtrl.Pause();
                

                tempPos = 150;
                // Waits up to 200 ms for the preroll to finish. The result and the state are not
                // used.
                hr = m_mediaCtrl.GetState(200, out var state);
                tempPos = 160;
                // GetClipInfo sets the aspect values that UpdateVideoSize needs, so it must run
                // first.
                GetClipInfo();
                tempPos = 170;
                UpdateVideoSize();
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SetupGraph", "pos=" + tempPos.ToString(), exc);
                return false;
            }
            finally
            {
                if (captureGraphBuilder1 != null)
                {
                    Marshal.ReleaseComObject(captureGraphBuilder1);
                    captureGraphBuilder1 = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Configure the video window for custom window.
        /// </summary>
        private bool ConfigureVideoWindow()
        {
            try
            {
                // Makes the renderer's window a visible child of m_HWnd and forwards its mouse and
                // keyboard messages to that window.
                DsError.ThrowExceptionForHR(m_videoWindow.put_Owner(m_HWnd));
                DsError.ThrowExceptionForHR(m_videoWindow.put_MessageDrain(m_HWnd));
                DsError.ThrowExceptionForHR(m_videoWindow.put_WindowStyle(
                        WindowStyle.Child | WindowStyle.ClipChildren | WindowStyle.ClipSiblings));
                DsError.ThrowExceptionForHR(m_videoWindow.put_Visible(OABool.True));

                // Only a VMR9 renderer has this control. Setting the mode to None lets the
                // renderer stretch to the rectangle it is given, so UpdateVideoSize alone decides
                // the letterboxing.
                IVMRAspectRatioControl9 arc9 = m_Renderer as IVMRAspectRatioControl9;

                if (arc9 != null)
                {
                    VMRAspectRatioMode arMode;

                    arc9.GetAspectRatioMode(out arMode);
                    arc9.SetAspectRatioMode(VMRAspectRatioMode.None);
                }

            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ConfigureVideoWindow", "", exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update size of video output.
        /// </summary>

        private void UpdateVideoSize()
        {
            // The largest rectangle with the ratio m_AspectX:m_AspectY is centred in the client
            // area. For example, 800×600 at 16:9: 1.333 < 1.778, so the height is 800 / 1.778 =
            // 450 and the y offset is (600 − 450) / 2 = 75.
            if (m_videoWindow == null) return;

            GetClientRect(m_HWnd, out RECT rc);
            int outputWidth = rc.Right - rc.Left;
            int outputHeight = rc.Bottom - rc.Top;

            double aspectRatio = m_AspectX / m_AspectY;   // = DAR / PAR

            // For example, 1000×400 at 16:9: 2.5 ≥ 1.778, so the width is 400 × 1.778 = 711 and
            // the x offset is (1000 − 711) / 2 = 144. A client height of 0 makes the ratio
            // infinite, which takes this branch with a width of 0.
            if ((double)outputWidth / (double)outputHeight >= aspectRatio)
            {
                // Window too wide for aspect ratio: enlarge video width
                int newWidth = (int)(outputHeight * aspectRatio);
                int xOffset = (outputWidth - newWidth) / 2;

                m_videoWindow.SetWindowPosition(xOffset, 0, newWidth, outputHeight);
            }
            else
            {
                // Window too narrow for aspect ratio: enlarge video height
                var newHeight = (int)(outputWidth / aspectRatio);
                int yOffset = (outputHeight - newHeight) / 2;

                m_videoWindow.SetWindowPosition(
                        0,
                        yOffset,
                        outputWidth,
                        newHeight);
            }
        }

        private void GetClipInfo()
        {
            // The sizes are reset first, so an unsupported format leaves 0×0 rather than the
            // previous clip's size.
            m_videoHeight = m_videoWidth = 0;

            if (m_basicVideo != null)
            {
                int hr;
                int videoHeight, videoWidth;
                int bitrate;
                double AvgTimePerFrame;

                // The size queries below only feed the log. Their HRESULTs and the bitrate values
                // are not used.
                if (m_bLogClipInfo)
                {
                    // Retrieve the size of the video - of source.
                    FilterGraphUtils.PrintFilterList(m_FilterGraph);
                    hr = m_basicVideo.get_BitRate(out bitrate);
                    hr = m_basicVideo.get_BitErrorRate(out bitrate);
                    hr = m_basicVideo.get_AvgTimePerFrame(out AvgTimePerFrame);
                    hr = m_basicVideo.get_SourceHeight(out videoHeight);
                    hr = m_basicVideo.get_SourceWidth(out videoWidth);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "Size Source = " + videoWidth.ToString() + "x" + videoHeight.ToString());

                    // Retrieve the size of the video - of video.
                    hr = m_basicVideo.get_VideoHeight(out videoHeight);
                    hr = m_basicVideo.get_VideoWidth(out videoWidth);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "Size Video = " + videoWidth.ToString() + "x" + videoHeight.ToString());

                    // Retrieve the size of the video - of destination.
                    hr = m_basicVideo.get_DestinationHeight(out videoHeight);
                    hr = m_basicVideo.get_DestinationWidth(out videoWidth);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "Size Destination = " + videoWidth.ToString() + "x" + videoHeight.ToString());

                }

                // Retrieve the size of the video - of media type (for VMR9 renderer only)

                IPin Pin = DsFindPin.ByDirection(m_Renderer, PinDirection.Input, 0);

                // The format block of the previous clip's media type is freed before a new one is
                // filled.
                if (m_MediaType != null)
                {
                    DsUtils.FreeAMMediaType(m_MediaType);
                }

                m_VideoInfo = null;
                m_VideoInfo2 = null;
                m_MediaType = new AMMediaType(); ;
                hr = Pin.QueryPinInfo(out PinInfo info);
                // Reads the format of the connection on the renderer's first input pin, which is
                // the format the decoder actually delivers.
                hr = Pin.ConnectionMediaType(m_MediaType);

                if (m_bLogClipInfo)
                {
                    FilterGraphUtils.PrintMediaTypeInfo(0, m_MediaType);
                }

                if (m_MediaType.formatType == FormatType.VideoInfo)
                {
                    m_VideoInfo = new VideoInfoHeader();

                    Marshal.PtrToStructure(m_MediaType.formatPtr, m_VideoInfo);
                    // The right and bottom edges of the source rectangle are taken as the width
                    // and height. If the rectangle is empty, the size is asked from the renderer
                    // instead.
                    m_videoWidth = m_VideoInfo.SrcRect.right;
                    m_videoHeight = m_VideoInfo.SrcRect.bottom;
                    if (m_videoHeight == 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CONNECTION_WARNING, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "VideoInfo.SrcRect is empty");
                        m_basicVideo.get_SourceHeight(out m_videoHeight);
                        m_basicVideo.get_SourceWidth(out m_videoWidth);
                    }

                    // A plain VideoInfo header carries no picture aspect ratio, so the pixel size
                    // is used. For example, 720×576 gives a default ratio of 720:576, which means
                    // square pixels.
                    m_DefAspectX = m_videoWidth;
                    m_DefAspectY = m_videoHeight;
                    m_AspectX = m_DefAspectX;
                    m_AspectY = m_DefAspectY;
                }
                else
                if (m_MediaType.formatType == FormatType.VideoInfo2)
                {
                    m_VideoInfo2 = new VideoInfoHeader2();

                    Marshal.PtrToStructure(m_MediaType.formatPtr, m_VideoInfo2);
                    m_videoWidth = m_VideoInfo2.SrcRect.right;
                    m_videoHeight = m_VideoInfo2.SrcRect.bottom;
                    if (m_videoHeight == 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CONNECTION_WARNING, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "VideoInfo2.SrcRect is empty");
                        m_basicVideo.get_SourceHeight(out m_videoHeight);
                        m_basicVideo.get_SourceWidth(out m_videoWidth);
                    }

                    // VideoInfo2 carries the picture aspect ratio directly, for example 16 and 9,
                    // so the default ratio is independent of the pixel size.
                    m_DefAspectX = m_VideoInfo2.PictAspectRatioX;
                    m_DefAspectY = m_VideoInfo2.PictAspectRatioY;
                    m_AspectX = m_DefAspectX;
                    m_AspectY = m_DefAspectY;
                }
                else
                {
                    // With any other format the sizes stay 0 and the aspect values keep what they
                    // held before.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, "", "GetClipInfo", "MediaTypeFormat not supported.");
                }

                DsUtils.FreePinInfo(info);
                Marshal.ReleaseComObject(Pin);

                m_MediaInfo = new clsMediaInfo(m_StreamFileName, m_bLogClipInfo);

                float par = 0.0F;

                // The pixel aspect ratio is taken from the first source that is enabled and yields
                // a value above 0: the index file, then media info, then the automatic guess from
                // the default ratio and the pixel size. If none of them yields one, par stays 0.
                if (m_IndexFileAdjustAR)
                {
                    par = clsAspectRatio.GetClipAspectRatio(m_StreamFileName);
                }

                if (par > 0.0F)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "Adjusting aspect ratio from index file:");
                }
                else
                if (m_MediaInfoAdjustAR && (float)m_MediaInfo.PixelAspectRatio > 0.0F)
                {
                    par = (float)m_MediaInfo.PixelAspectRatio;    // PAR from Mediainfo
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "Adjusting aspect ratio from MediaInfo:");
                }
                else
                if (m_AutoAdjustAR)
                {
                    par = clsAspectRatio.GetClipDefaultAspectRatio(m_DefAspectX / m_DefAspectY, (double)m_videoWidth / (double)m_videoHeight);
                    if (par > 0.0f)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "Adjusting aspect ratio by default value:");
                    }
                }
                else
                {
                    par = 0.0F;
                }

                if (par > 0F)
                {
                    // The display ratio is the pixel ratio times the pixel width over the height.
                    // For example, par 1.4222 at 720×576 gives 1.4222 × 1.25 = 1.778, stored as
                    // 1.778:1.
                    double DAR = (double)par * m_videoWidth / m_videoHeight;
                    m_AspectX = DAR;
                    m_AspectY = 1;

                    clsLogging.WriteForcedMsg(
                        clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK,
                        CLASS_TYPE,
                        CLASS_NAME,
                        "GetClipInfo",
                        "par = " + par.ToString() + " --> " + m_AspectX.ToString());
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetClipInfo", "Aspect ratio not adjusted");
                }
            }
        }

        private void ConfigureSampleGrabber(ISampleGrabber sampGrabber)
        {
            // Asks the grabber for 24-bit RGB video with a VideoInfo header and makes it keep the
            // last sample, so it can be read later.
            AMMediaType media = new AMMediaType();
            media.majorType = MediaType.Video;
            media.subType = MediaSubType.RGB24;
            media.formatType = FormatType.VideoInfo;
            DsError.ThrowExceptionForHR(sampGrabber.SetMediaType(media));
            DsUtils.FreeAMMediaType(media);
            media = null;
            DsError.ThrowExceptionForHR(sampGrabber.SetBufferSamples(true));
        }

        // Grab size info
        private void SaveSizeInfo(ISampleGrabber sampGrabber)
        {
            // Only a VideoInfo header with a format block is accepted; anything else throws
            // NotSupportedException. The media type is freed in finally in either case.
            AMMediaType media = new AMMediaType();
            DsError.ThrowExceptionForHR(sampGrabber.GetConnectedMediaType(media));

            try
            {
                if ((media.formatType != FormatType.VideoInfo) || (media.formatPtr == IntPtr.Zero))
                {
                    throw new NotSupportedException("Unknown Grabber Media Format");
                }

                // Grab the size info
                VideoInfoHeader videoInfoHeader = new VideoInfoHeader();
                Marshal.PtrToStructure(media.formatPtr, videoInfoHeader);
                m_videoWidthGrabber = videoInfoHeader.BmiHeader.Width;
                m_videoHeightGrabber = videoInfoHeader.BmiHeader.Height;
                m_stride = videoInfoHeader.BmiHeader.ImageSize / m_videoHeight;
                m_ImageSize = videoInfoHeader.BmiHeader.ImageSize;
            }
            finally
            {
                DsUtils.FreeAMMediaType(media);
                media = null;
            }
        }

        /// <summary>
        /// Get structures for color correction.
        /// </summary>

        private void GetColorCorrectionStructs()
        {
            int hr;

            // Only a VMR9 mixer can report these ranges. With any other renderer the four
            // structures keep their previous contents. Each query needs dwSize and dwProperty set
            // first, and a failed query is logged but does not stop the others.
            if (m_Renderer is IVMRMixerControl9 mf)
            {
                m_BrightnessRange.dwSize = Marshal.SizeOf(m_BrightnessRange);
                m_BrightnessRange.dwProperty = VMR9ProcAmpControlFlags.Brightness;
                hr = mf.GetProcAmpControlRange(0, ref m_BrightnessRange);
                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", "BrightnessRange: min=" + m_BrightnessRange.MinValue.ToString()
                            + " max=" + m_BrightnessRange.MaxValue.ToString() + " def=" + m_BrightnessRange.DefaultValue.ToString());
                }
                if (hr < 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", DsError.GetErrorText(hr));
                }

                m_ContrastRange.dwSize = Marshal.SizeOf(m_ContrastRange);
                m_ContrastRange.dwProperty = VMR9ProcAmpControlFlags.Contrast;
                hr = mf.GetProcAmpControlRange(0, ref m_ContrastRange);
                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", "ContrastRange: min=" + m_ContrastRange.MinValue.ToString()
                            + " max=" + m_ContrastRange.MaxValue.ToString() + " def=" + m_ContrastRange.DefaultValue.ToString());
                }
                if (hr < 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", DsError.GetErrorText(hr));
                }

                m_HueRange.dwSize = Marshal.SizeOf(m_HueRange);
                m_HueRange.dwProperty = VMR9ProcAmpControlFlags.Hue;
                hr = mf.GetProcAmpControlRange(0, ref m_HueRange);
                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", "HueRange: min=" + m_HueRange.MinValue.ToString()
                        + " max=" + m_HueRange.MaxValue.ToString() + " def=" + m_HueRange.DefaultValue.ToString());
                }
                if (hr < 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", DsError.GetErrorText(hr));
                }

                m_SaturationRange.dwSize = Marshal.SizeOf(m_SaturationRange);
                m_SaturationRange.dwProperty = VMR9ProcAmpControlFlags.Saturation;
                hr = mf.GetProcAmpControlRange(0, ref m_SaturationRange);
                if (m_bLogFunctionExecute)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", "SaturationRange: min=" + m_SaturationRange.MinValue.ToString()
                            + " max=" + m_SaturationRange.MaxValue.ToString() + " def=" + m_SaturationRange.DefaultValue.ToString());
                }
                if (hr < 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetColorCorrectionStructs", DsError.GetErrorText(hr));
                }

            }

        }

        /// <summary>
        /// Get color correction parameter
        /// </summary>
        private double GetColorCorrection(VMR9ProcAmpControlFlags flag)
        {
            // Maps the renderer value linearly so that min becomes −100 and max becomes +100 (±180
            // for hue). For example, with a range of 0..10: f = 20 and g = 100 − 200 = −100, so 5
            // maps to 0. Without a VMR9 mixer the result is 0.
            double retVal = 0;

            if (m_Renderer is IVMRMixerControl9 mf)
            {
                double f, g;
                VMR9ProcAmpControl info = new VMR9ProcAmpControl();
                info.dwSize = Marshal.SizeOf(info);
                info.dwFlags = VMR9ProcAmpControlFlags.None;

                // dwSize must be set, and all current values come back in one structure; the
                // switch then picks one of them.
                mf.GetProcAmpControl(0, ref info);

                switch (flag)
                {
                    case VMR9ProcAmpControlFlags.Brightness:
                        f = 200.0 / (m_BrightnessRange.MaxValue - m_BrightnessRange.MinValue);
                        g = 100.0 - f * m_BrightnessRange.MaxValue;
                        retVal = info.Brightness;
                        if (m_bLogFunctionExecute)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrection", flag.ToString() + " value=" + retVal.ToString());
                        }
                        retVal = f * retVal + g;
                        break;

                    case VMR9ProcAmpControlFlags.Contrast:
                        f = 200.0 / (m_ContrastRange.MaxValue - m_ContrastRange.MinValue);
                        g = 100.0 - f * m_ContrastRange.MaxValue;
                        retVal = info.Contrast;
                        if (m_bLogFunctionExecute)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrection", flag.ToString() + " value=" + retVal.ToString());
                        }
                        retVal = f * retVal + g;
                        break;

                    case VMR9ProcAmpControlFlags.Hue:
                        f = 360.0 / (m_HueRange.MaxValue - m_HueRange.MinValue);
                        g = 180.0 - f * m_HueRange.MaxValue;
                        retVal = info.Hue;
                        if (m_bLogFunctionExecute)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrection", flag.ToString() + " value=" + retVal.ToString());
                        }
                        retVal = f * retVal + g;
                        break;

                    case VMR9ProcAmpControlFlags.Saturation:
                        f = 200.0 / (m_SaturationRange.MaxValue - m_SaturationRange.MinValue);
                        g = 100.0 - f * m_SaturationRange.MaxValue;
                        retVal = info.Saturation;
                        if (m_bLogFunctionExecute)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GetColorCorrection", flag.ToString() + " value=" + retVal.ToString());
                        }
                        retVal = f * retVal + g;
                        break;
                }
            }

            return retVal;
        }


        /// <summary>
        /// Get default color jcorrection values
        /// </summary>
        private double GetColorCorrectionDefault(VMR9ProcAmpControlFlags flag)
        {
            // Uses the same mapping as GetColorCorrection, but applied to the range's default
            // value instead of the live one. It returns 0 without a VMR9 mixer.
            double retVal = 0;
            double f, g;

            if (m_Renderer is not IVMRMixerControl9) return retVal;

            switch (flag)
            {
                case VMR9ProcAmpControlFlags.Brightness:
                    f = 200.0 / (m_BrightnessRange.MaxValue - m_BrightnessRange.MinValue);
                    g = 100.0 - f * m_BrightnessRange.MaxValue;
                    retVal = m_BrightnessRange.DefaultValue;
                    retVal = f * retVal + g;
                    break;

                case VMR9ProcAmpControlFlags.Contrast:
                    f = 200.0 / (m_ContrastRange.MaxValue - m_ContrastRange.MinValue);
                    g = 100.0 - f * m_ContrastRange.MaxValue;
                    retVal = m_ContrastRange.DefaultValue;
                    retVal = f * retVal + g;
                    break;

                case VMR9ProcAmpControlFlags.Hue:
                    f = 360.0 / (m_HueRange.MaxValue - m_HueRange.MinValue);
                    g = 180.0 - f * m_HueRange.MaxValue;
                    retVal = m_HueRange.DefaultValue;
                    retVal = f * retVal + g;
                    break;

                case VMR9ProcAmpControlFlags.Saturation:
                    f = 200.0 / (m_SaturationRange.MaxValue - m_SaturationRange.MinValue);
                    g = 100.0 - f * m_SaturationRange.MaxValue;
                    retVal = m_SaturationRange.DefaultValue;
                    retVal = f * retVal + g;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Set color correction parmater.
        /// </summary>
        private void SetColorCorrection(VMR9ProcAmpControlFlags flag, double value)
        {
            // Nothing happens without a VMR9 mixer. The current values are read first so that
            // writing the whole structure back changes only the selected property.
            if (m_Renderer is IVMRMixerControl9 mf)
            {
                VMR9ProcAmpControl info = new VMR9ProcAmpControl();
                info.dwSize = Marshal.SizeOf(info);
                info.dwFlags = VMR9ProcAmpControlFlags.None;
                mf.GetProcAmpControl(0, ref info);

                switch (flag)
                {
                    case VMR9ProcAmpControlFlags.Brightness:
                        {
                            // This is the inverse mapping. For example, with a range of 0..10: f =
                            // 0.05 and g = 10 − 5 = 5, so +100 gives 10, 0 gives 5 and −100 gives
                            // 0.
                            double f = (m_BrightnessRange.MaxValue - m_BrightnessRange.MinValue) / 200.0;
                            double g = m_BrightnessRange.MaxValue - f * 100.0;
                            value = f * value + g;
                            info.Brightness = (float)value;
                        }
                        break;

                    case VMR9ProcAmpControlFlags.Contrast:
                        {
                            double f = (m_ContrastRange.MaxValue - m_ContrastRange.MinValue) / 200.0;
                            double g = m_ContrastRange.MaxValue - f * 100.0;
                            value = f * value + g;
                            info.Contrast = (float)value;
                        }
                        break;

                    case VMR9ProcAmpControlFlags.Hue:
                        {
                            double f = (m_HueRange.MaxValue - m_HueRange.MinValue) / 360.0;
                            double g = m_HueRange.MaxValue - f * 180.0;
                            value = f * value + g;
                            info.Hue = (float)value;
                        }
                        break;

                    case VMR9ProcAmpControlFlags.Saturation:
                        {
                            double f = (m_SaturationRange.MaxValue - m_SaturationRange.MinValue) / 200.0;
                            double g = m_SaturationRange.MaxValue - f * 100.0;
                            value = f * value + g;
                            info.Saturation = (float)value;
                        }
                        break;
                }

                // The structure is written back in one call; the other properties keep the values
                // that were read above.
                mf.SetProcAmpControl(0, ref info);
            }
        }

        

        /// <summary>
        /// Get current image.
        /// </summary>
        private object GetImageData()
        {
            // Copies the renderer's current frame into a new Bitmap at the clip size. Without a
            // graph it logs the failure and returns null. The caller owns the result and must
            // dispose it.
            if (m_bLogFunctionExecute)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ACTION_ERROR, CLASS_TYPE, CLASS_NAME, "GetImageData", "");
            }

            if (m_mediaCtrl is IBasicVideo bv)
            {
                IntPtr pBuffer = IntPtr.Zero;
                int BufferSize = 0;
                // The first call, with no buffer, only fetches the size that is needed.
                bv.GetCurrentImage(ref BufferSize, IntPtr.Zero);
                pBuffer = Marshal.AllocCoTaskMem(BufferSize);
                try
                {
                    // A running graph is paused around the copy and then resumed. m_State itself
                    // is not changed.
                    var lastGraphState = m_State;
                    if (lastGraphState == GraphState.Running)
                    {
                        m_mediaCtrl.Pause();
                    }
                    bv.GetCurrentImage(ref BufferSize, pBuffer);
                    if (lastGraphState == GraphState.Running)
                    {
                        m_mediaCtrl.Run();
                    }

                    var bminfo = new BitmapInfoHeader();
                    Marshal.PtrToStructure(pBuffer, bminfo);
                    // The buffer starts with a BitmapInfoHeader, and the pixel rows follow right
                    // after it.
                    var pixelbase = IntPtr.Add(pBuffer, Marshal.SizeOf(typeof(BitmapInfoHeader)));
                    // Each row's bit count is rounded up to a multiple of 32. For example, a width
                    // of 721 at 24 bits gives (17304 + 31) / 32 × 4 = 2164 bytes.
                    var stride = (bminfo.Width * bminfo.BitCount + 31) / 32 * 4;
                    using var imageData = new Bitmap(bminfo.Width, bminfo.Height, stride,
                        bminfo.BitCount == 24 ? PixelFormat.Format24bppRgb : bminfo.BitCount == 16 ? PixelFormat.Format16bppRgb555 : PixelFormat.Format32bppRgb, pixelbase);
                    // The rows come bottom-up, so a vertical flip puts the image upright.
                    imageData.RotateFlip(RotateFlipType.RotateNoneFlipY);

                    Bitmap resizedImage;

                    // The Bitmap only wraps pBuffer, which is freed in finally, so the result is
                    // always a copy: either resized to the clip size from m_MediaInfo or cloned.
                    if (m_MediaInfo.ClipWidth != imageData.Width || m_MediaInfo.ClipHeight != imageData.Height)
                    {
                        resizedImage = clsAspectRatio.ResizeImage(imageData, new Size(m_MediaInfo.ClipWidth, m_MediaInfo.ClipHeight));
                        if (m_bLogFunctionExecute)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_NAME, "GetImageData",
                                $"Image resized from {imageData.Size} to {resizedImage.Size}");
                        }
                    }
                    else
                    {
                        resizedImage = (Bitmap)imageData.Clone();
                    }
                    if (m_bLogFunctionExecute)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_IMAGE_GRABBING, CLASS_TYPE, CLASS_NAME, "GetImageData", "Image size: " + resizedImage.Size.ToString());
                    }

                    return resizedImage;
                }
                finally
                {
                    Marshal.FreeCoTaskMem(pBuffer);
                }
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_NAME, "GetImageData", "Could not get image data");
            return null;
        }

        /// <summary>
        /// Create image and save to file.
        /// </summary>
        private enmRetCodes GrabPicture(string imagePathFileName)
        {
            // Saves the current frame to the given path, with its shape corrected by a pixel
            // aspect ratio chosen from the configuration.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GrabPicture", imagePathFileName);

            using Bitmap screenshot = (Bitmap)GetImageData();
            if (screenshot != null)
            {
                // The order differs from GetClipInfo: first the index file (on by default), then
                // the automatic guess if that is switched on, and otherwise media info, which is
                // used even when it reports 0.
                float par = 0F;
                float relation;


                // Check if we can take aspect from index file
                if (m_cfg.GetBool("ElecardVideoPlayer", "IndexFileAdjustARPhoto", true))
                {
                    par = clsAspectRatio.GetPictureAspectRatio(m_StreamFileName);
                }


                if (par > 0.0F)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio from index file:");
                }
                else
                if (m_cfg.GetBool("ElecardVideoPlayer", "AutoAdjustARPhoto", false))
                {
                    par = clsAspectRatio.GetPictureDefaultAspectRatio(m_DefAspectX / m_DefAspectY, (double)(screenshot.Width) / (double)(screenshot.Height));
                    if (par > 0.0f)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio by default value:");
                    }
                }
                else
                {
                    par = (float)m_MediaInfo.PixelAspectRatio;    // PAR from Mediainfo
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GrabPicture", "Adjusting aspect ratio from MediaInfo:");
                }

                if (par > 0F)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "GrabPicture", "par = " + par.ToString());
                }

                // For example, a 720×576 screenshot of a 720×576 video gives a3 = 1, so relation =
                // par (1.4222). With par 0, relation is 0 as well.
                float a1 = (float)screenshot.Width / (float)screenshot.Height;
                float a2 = (float)m_videoWidth / (float)m_videoHeight;
                float a3 = a1 / a2;
                relation = par / a3;

                bool ret = clsAspectRatio.ResizeImageToFile(screenshot, ref imagePathFileName, relation, enmPictureTypes.PicType_Auto, 90);
                if (!ret)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "GrabPicture", "Saving image to file failed");
                    return enmRetCodes.RET_ERROR_FILE_WRITE;
                }

                return enmRetCodes.RET_OK;
            }    //(screenshot != null)

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_ERR, CLASS_TYPE, CLASS_NAME, "GrabPicture", "Can't get the image data");
            // A missing frame is reported with the same code as a failed save.
            return enmRetCodes.RET_ERROR_FILE_WRITE;
        }

        // Shuts down the capture and frees up resources
        private void CloseInterfaces()
        {
            // Safe to call repeatedly, since every object is null-checked. The timer is disabled
            // and its handler removed before anything is released, so a later tick does not use
            // the graph.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "CloseInterfaces", "Destroying the graph; instance = " + _m_instance.ToString());

            if (m_FilterGraph == null)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "CloseInterfaces", "m_FilterGraph does not exist");
            }

            try
            {
                // The lock waits for a tick in progress to finish before the graph is taken apart.
                lock (m_BackgroundLocker)
                {
                    m_BackgroundTimer.Enabled = false;
                    m_BackgroundTimer.Elapsed -= m_BackgroundTimer_Elapsed;

                    m_IsVideoLoaded = false;
                    m_State = GraphState.Exiting;

                    // These are casts of the graph object, so they are only nulled here; the
                    // release of m_FilterGraph covers them.
                    m_videoWindow = null;
                    m_basicVideo = null;
                    m_mediaEvent = null;

                    if (m_rot1 != null)
                    {
                        m_rot1.Dispose();
                        m_rot1 = null;
                    }
                    if (m_MediaType != null)
                    {
                        DsUtils.FreeAMMediaType(m_MediaType);
                        m_MediaType = null;
                    }
                    if (m_mediaCtrl != null)
                    {
                        // The graph is stopped before its filters are released.
                        m_mediaCtrl.Stop();
                        m_mediaCtrl = null;
                    }
                    if (m_sampGrabber != null)
                    {
                        Marshal.ReleaseComObject(m_sampGrabber);
                        m_sampGrabber = null;
                    }
                    if (m_Renderer != null)
                    {
                        Marshal.ReleaseComObject(m_Renderer);
                        m_Renderer = null;
                    }
                    if (m_SourceFilter != null)
                    {
                        Marshal.ReleaseComObject(m_SourceFilter);
                        m_SourceFilter = null;
                    }
                    if (m_FilterGraph != null)
                    {
                        // The graph is released last, after the filters it holds.
                        Marshal.ReleaseComObject(m_FilterGraph);
                        m_FilterGraph = null;
                    }
                    m_StreamFileName = "";
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "CloseInterfaces", "", exc);
            }
        }

        /// <summary>
        /// Reads BlackFilters.txt from the document folder. A missing folder or file leaves an
        /// empty list, so SetupGraph skips the blacklist manager. The list is created first, so a
        /// bad line keeps the GUIDs read before it, and reading stops there.
        /// </summary>
        private void ReadBlackFilters()
        {
            int i = 0;

            try
            {
                m_BlackFiltersList = new List<Guid>();

                using (var sr = new StreamReader(Path.Combine(m_cfg.DocumentPath, "BlackFilters.txt")))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        i++;

                        line = line.Trim();
                        // Empty lines and lines starting with ';' are skipped. Other lines are
                        // split on ';', and the second field must be a GUID. A line without a ';'
                        // or with a bad GUID throws, and the line number is logged.
                        if (line.Length > 0 && !line.StartsWith(";"))
                        {
                            string[] tokens = line.Split(';');

                            Guid id = new Guid(tokens[1]);
                            m_BlackFiltersList.Add(id);

                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "ReadBlackFilters", line);
                        }
                    }
                }
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "ReadBlackFilters", "Path not found: " + m_cfg.DocumentPath);
            }
            catch (System.IO.FileNotFoundException)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "ReadBlackFilters", "No black filter list found");
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ReadBlackFilters", "Format error in line " + i.ToString(), exc);
            }
        }

        private void test1()
        {
            if (m_mediaCtrl is IBasicVideo bv)
            {
                bv.get_SourceHeight(out var Height);
                bv.get_SourceWidth(out var Width);
            }

            if (m_Renderer is IVMRMixerControl9 mf)
            {
                VMR9ProcAmpControlRange control = new VMR9ProcAmpControlRange();
                control.dwSize = Marshal.SizeOf(control);
                control.dwProperty = VMR9ProcAmpControlFlags.Brightness;
                mf.GetProcAmpControlRange(0, ref control);
                control.dwProperty = VMR9ProcAmpControlFlags.Contrast;
                mf.GetProcAmpControlRange(0, ref control);
                control.dwProperty = VMR9ProcAmpControlFlags.Hue;
                mf.GetProcAmpControlRange(0, ref control);
                control.dwProperty = VMR9ProcAmpControlFlags.Saturation;
                mf.GetProcAmpControlRange(0, ref control);

                VMR9ProcAmpControl info = new VMR9ProcAmpControl();
                info.dwSize = Marshal.SizeOf(info);
                info.dwFlags = VMR9ProcAmpControlFlags.None;
                mf.GetProcAmpControl(0, ref info);
            }
        }

        private void test2()
        {
            GetClipInfo();
        }

        #region Background methods

        /// <summary>
        /// Runs on a thread-pool thread every 100 ms. The timer is disabled while the handler works
        /// and enabled again at the end, so ticks never overlap. Any exception is swallowed.
        /// </summary>
        private void m_BackgroundTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (m_BackgroundLocker)
                {
                    m_BackgroundTimer.Enabled = false;

                    // A timeout of 0 returns at once; during a transition the call can fail, and
                    // then the last known state is kept.
                    int hr = m_mediaCtrl.GetState(0, out FilterState state);
                    if (hr >= 0)
                    {
                        // Check if filter state has been changed
                        if (state != m_StateFilterLast)
                        {
                            m_StateFilterLast = state;
                            if (m_bLogGraphState)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "m_BackgroundTimer_Elapsed", "int. state change " + state.ToString());
                            }
                        }
                    }

                    if (m_State != m_StateLast)
                    {
                        m_StateLast = m_State;
                        if (m_bLogGraphState)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "m_BackgroundTimer_Elapsed", "ext. state change " + m_State.ToString());
                        }
                    }

                    // Once the position reaches the duration while the filters are running, Stop
                    // pauses the graph and rewinds it to 0.
                    if ((Position >= Duration) && (this.m_StateFilterLast == FilterState.Running))
                    {
                        // Stop graph at end of stream
                        if (m_bLogGraphState)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_VIDEOPLAYBACK, CLASS_TYPE, CLASS_NAME, "m_BackgroundTimer_Elapsed", "End of stream");
                        }
                        Stop();
                    }


                    if (m_IsManualPlaying)
                    {
                        int now = Environment.TickCount;
                        int diff = now - m_LastManualPosTime;
                        m_LastManualPosTime = now;
                        // A gap of 500 ms or more, as on the first tick after stepping begins,
                        // only resets the timestamp, so the position does not jump. Subtracting
                        // the tick counts stays correct when the counter wraps.
                        if (diff < 500)
                        {
                            // For example, at rate −2 with 100 ms since the last tick, the
                            // position moves back by 0.1 × 2 = 0.2. Reaching 0 or below ends
                            // stepping with Stop.
                            double pos = Position + ((double)diff / 1000) * m_PlaybackRate;
                            if (pos <= 0)
                            {
                                m_IsManualPlaying = false;
                                Stop();
                            }
                            else
                            {
                                Position = pos;
                            }
                        }
                    }

                    m_BackgroundTimer.Enabled = true;
                }
            }
            catch
            {
                // Do nothing
            }
        }

        #endregion Background methods 

        #endregion PrivateMethods

        /******************************************************
        * Structures
        ******************************************************/

        #region Structures

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetClientRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern int GetWindowRect(IntPtr hwnd, out RECT rc);

        /// <summary>
        /// The field order matches the Win32 RECT, which GetClientRect fills. The client rectangle
        /// has Left and Top at 0, so Right and Bottom are the width and height.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        #endregion Structures

        /******************************************************
        * Others
        ******************************************************/

        #region Others 

        private enum GraphState
        {
            /// <summary>
            /// Exiting is the initial value and the value after CloseInterfaces, meaning no graph
            /// exists. GetValue reports it as stopped.
            /// </summary>
            Stopped,
            Paused,
            Running,
            Exiting
        }

        #endregion Others 

    }

}
