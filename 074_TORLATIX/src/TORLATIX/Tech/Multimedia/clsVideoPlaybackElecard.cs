/*
 * Wraps an Elecard ActiveX MPEG player control behind the IVideoPlayer interface. The private Init
 * locates mpegplayer.dll, loads it through AXPlayerControl, obtains its ModuleConfig, chooses the
 * renderer and grab mode from configuration and registers a notify callback. Player properties are
 * read and written through GetParam and SetParam, which turn an enmParamID into the GUID at the
 * same index of m_ClsID; GetValue and SetValue map the application's enmVPFuncID values onto these
 * calls. OpenFile loads a stream, pauses it, caches its default aspect ratio, size and duration,
 * and may then override the aspect ratio. ModuleCallbackNotifyEvent turns control notifies into
 * StateChange and Idle events and advances the position by hand for very low rates. GetImageData
 * copies a grabbed native DIB into a Bitmap, GrabPicture saves it as an aspect-corrected JPEG, and
 * DestroyElecardPlayer stops and releases everything.
 */
using System;
using System.Collections;
using System.IO;
using Elecard;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing;
using Microsoft.Win32;

using System.Windows.Forms;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;


namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// Holds one Elecard control per object; every public entry point first checks m_IsInitialized,
    /// so nothing reaches the control until the private Init has completed.
    /// </summary>
    internal class clsVideoPlaybackElecard : IVideoPlayer
    {
        #region Constants
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.CLASS_LOG_DEBUG;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.CLASS_LOG_WARNINGS;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.CLASS_LOG_ERRORS;
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.CLASS_MULTIMEDIA;
        private const string CLASS_NAME = "clsVideoPlaybackElecard";
        /// <summary>
        /// SetRate compares against this value: a rate of 0.05 or more goes to the control
        /// unchanged, while anything lower (including zero and negative rates) switches to manual
        /// stepping from the callback handler.
        /// </summary>
        private const double MANUAL_PLAYBACK_THRESHOLD = 0.05;
        private const enmPlayMode PLAY_MODE = enmPlayMode.Sync;
        #endregion

        #region helper classes

        /// <summary>
        /// Values passed as GrabToFileFormat; Init always selects jpg.
        /// </summary>
        private enum enmGrabImageFormat
        {
            GrabImageFormat_bmp = 0,
            GrabImageFormat_jpg = 1
        }

        /// <summary>
        /// Passed as the value of the Run, Pause and Stop parameters; every call in this class uses
        /// Sync.
        /// </summary>
        private enum enmPlayMode
        {
            Async = 0,
            Sync = 1
        }

        /// <summary>
        /// Passed as GrabToFileMode. Init stores either FrameGrabber or VideoRenderer, and
        /// GetImageData maps these to FrameGrabber or VideoDecoder for its first grab attempt and
        /// to VideoRenderer for the retry.
        /// </summary>
        private enum enmGrabMode
        {
            GRABMODE_VideoRenderer = 0,
            GRABMODE_VideoDecoder = 1,
            GRABMODE_FrameGrabber = 2
        }

        /// <summary>
        /// Each value is an index into m_ClsID, so the order here and the order of the GUIDs
        /// assigned in the constructor must stay in step; adding a member means adding a GUID at
        /// the same index and growing the array.
        /// </summary>
        private enum enmParamID
        {
            InputString = 0,
            Run = 1,
            Pause = 2,
            Stop = 3,
            Position = 4,
            Duration = 5,
            AudioVolume = 6,
            GrabToFile = 7,
            GrabImageData = 8,
            GrabToFileMode = 9,
            GrabToFileFormat = 10,
            ShowGraph = 11,
            PlaybackRate = 12,
            AvailableAudio = 13,
            ParentWindow = 14,
            UpdateVideoPos = 15,
            UpdateVideoSize = 16,
            VideoDecoderName = 17,
            AudioDecoderName = 18,
            Video_Width = 19,
            Video_Height = 20,
            Video_AspectX = 21,
            Video_AspectY = 22,
            Brightness = 23,
            Contrast = 24,
            Gamma = 25,
            Saturation = 26,
            Hue = 27,
            ShowGraphEvent = 28,
            GraphState = 29,
            FiltersCount = 30,
            FilterGuid = 31,
            Unlock = 32
        }

        /// <summary>
        /// Event codes read back from the ShowGraphEvent parameter in the notify handler; any other
        /// code is ignored there.
        /// </summary>
        private enum enmGraphEventEx
        {
            Idle = 0x8004,        //32772
            StateChanged = 0x8005,//32773
            Completed = 1,        //0x0001
        }

        /// <summary>
        /// Idle carries a position already clamped to the stream duration; StateChange carries the
        /// graph state, reported as Running while manual stepping is active.
        /// </summary>
        public delegate void IdleEvent(double position);
        public delegate void StateChangeEvent(enmVPGraphState newState);

        /// <summary>
        /// Structure containing bitmap information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BITMAPINFOHEADER
        {
            /// <summary>
            /// The size of the BITMAPINFOHEADER structure, in bytes. The network driver specifies the size. 
            /// An application can use this member to locate color tables in a BITMAPINFO structure
            /// </summary>
            public uint biSize;

            /// <summary>
            /// The width of the bitmap, in pixels.If biCompression is BI_JPEG or BI_PNG, the biWidth member specifies the width of the decompressed JPEG or PNG image file, respectively
            /// </summary>
            public int biWidth;

            /// <summary>
            /// The height of the bitmap, in pixels. 
            /// If biHeight is positive, the bitmap is a bottom-up DIB and its origin is the lower-left corner. 
            /// If biHeight is negative, the bitmap is a top-down DIB and its origin is the upper-left corner.
            /// If biHeight is negative, indicating a top-down DIB, biCompression must be either BI_RGB or BI_BITFIELDS. Top-down DIBs cannot be compressed.
            /// If biCompression is BI_JPEG or BI_PNG, the biHeight member specifies the height of the decompressed JPEG or PNG image file, respectively.
            /// </summary>
            public int biHeight;

            /// <summary>
            /// The number of planes for the target device. This value must be set to 1.
            /// </summary>
            public ushort biPlanes;

            /// <summary>
            /// The number of bits-per-pixel. The biBitCount member of the BITMAPINFOHEADER structure determines the number of bits that define each pixel 
            /// and the maximum number of colors in the bitmap. This member must be one of the following values.
            /// </summary>
            public ushort biBitCount;

            /// <summary>
            /// The type of compression for a compressed bottom-up bitmap (top-down DIBs cannot be compressed). This member can be one of the BI_* values
            /// </summary>
            public uint biCompression;

            /// <summary>
            /// The size, in bytes, of the image.This may be set to zero for BI_RGB bitmaps.
            /// If biCompression is BI_JPEG or BI_PNG, biSizeImage indicates the size of the JPEG or PNG image buffer, respectively.
            /// </summary>
            public uint biSizeImage;

            /// <summary>
            /// The horizontal resolution, in pixels-per-meter, of the target device for the bitmap.An application can use this value to select a bitmap from a resource group that best matches the characteristics of the current device.
            /// </summary>
            public int biXPelsPerMeter;

            /// <summary>
            /// The vertical resolution, in pixels-per-meter, of the target device for the bitmap.
            /// </summary>
            public int biYPelsPerMeter;

            /// <summary>
            /// The number of color indexes in the color table that are actually used by the bitmap.If this value is zero, 
            /// the bitmap uses the maximum number of colors corresponding to the value of the biBitCount member for the compression mode specified by biCompression.
            /// </summary>
            public uint biClrUsed;

            /// <summary>
            /// The number of color indexes that are required for displaying the bitmap.If this value is zero, all colors are required
            /// </summary>
            public uint biClrImportant;

            /// <summary>
            /// Sets biSize to the marshalled size, which is 40 bytes with Pack = 1 (eleven fields
            /// of 4 or 2 bytes).
            /// </summary>
            public void Init()
            {
                biSize = (uint)Marshal.SizeOf(this);
            }
        }

        #endregion

        private clsVideoPlayback m_PlayerInstance = null;
        /// <summary>
        /// Shared across all objects of this class and incremented once per constructor call; used
        /// only to number instances in log messages.
        /// </summary>
        private static int _m_instances = 0;
        private int _m_instance = 0;

        private string m_StreamFileName = "";
        public event StateChangeEvent StateChange;
        public event IdleEvent Idle;

        /// <summary>
        /// One GUID per enmParamID member (33 entries, indexes 0 to 32); GetParam and SetParam
        /// reject any index outside this range.
        /// </summary>
        System.Guid[] m_ClsID = new System.Guid[33];

        private clsConfiguration m_cfg = null;

        /// <summary>
        /// Filled by ReadLogSettings from the private log settings; each only switches extra log
        /// output on or off.
        /// </summary>
        private bool m_bLogFunctionExecute = false;
        private bool m_bLogGraphState = false;
        private bool m_bLogClipInfo = false;
        private bool m_bLogSetValue = false;
        private bool m_bLogGetValue = false;
        /// <summary>
        /// Choose the aspect-ratio source in OpenFile; loaded in Init and reloaded on each OpenFile
        /// so configuration changes apply to the next file.
        /// </summary>
        private bool m_MediaInfoAdjustAR = false;
        private bool m_AutoAdjustAR = false;
        private bool m_IndexFileAdjustAR = false;

        /// <summary>
        /// Gate for GetValue and SetValue; set at the end of Init and cleared by
        /// DestroyElecardPlayer.
        /// </summary>
        private bool m_IsInitialized = false;
        private bool m_IsVideoLoaded = false;
        private int m_videoWidth = 0;
        private int m_videoHeight = 0;
        /// <summary>
        /// Read once per OpenFile; the Idle event never reports a position beyond it.
        /// </summary>
        private double m_StreamDuration = 0.0;
        /// <summary>
        /// Aspect values the control reports right after a file is loaded; they stay 0.0 until
        /// OpenFile succeeds and serve as the reference for all pixel-aspect-ratio conversions.
        /// </summary>
        private double m_DefAspectX = 0.0;
        private double m_DefAspectY = 0.0;

        private bool m_InitTried = false;
        private string m_PathToElecard = "";

        /// <summary>
        /// Parent window handed to the control in Init; reset to IntPtr.Zero on teardown.
        /// </summary>
        private IntPtr m_hWndVideo;

        /// <summary>
        /// 0 or 1 as chosen by SetRenderer; exposed through UsedRenderer.
        /// </summary>
        private int m_Renderer = 0;

        /// <summary>
        /// Created anew for each opened file; GetImageData and GrabPicture read clip size and pixel
        /// aspect ratio from it, so they need a successful OpenFile first.
        /// </summary>
        private clsMediaInfo m_MediaInfo = null;

        /// <summary>
        /// Grab mode chosen in Init from configuration; GetImageData derives the actual mode per
        /// grab from it.
        /// </summary>
        private enmGrabMode m_GrabMode;

        /// <summary>
        /// The control, its configuration interface and the notify sink; this class creates all
        /// three in Init and disposes them in DestroyElecardPlayer.
        /// </summary>
        private AXPlayerControl m_oPlayerCtrl = null;
        private ModuleConfig m_oPlayerConfig = null;
        private ModuleCallbackNotify m_oCallback = null;

        /// <summary>
        /// While true the graph is paused and the notify handler moves the position itself;
        /// m_LastManualPosTime holds the Environment.TickCount of the previous step in
        /// milliseconds.
        /// </summary>
        private bool m_IsManualPlaying = false;
        private int m_LastManualPosTime = 0;
        /// <summary>
        /// Last rate requested through SetRate; GetValue returns this cached value rather than
        /// querying the control, and OpenFile resets it to 1.
        /// </summary>
        private double m_PlaybackRate = 1;

        public clsVideoPlaybackElecard(clsVideoPlayback PlayerInstance, int instance)
        {
            m_PlayerInstance = PlayerInstance;
            _m_instance = instance;
            // _m_instance ends up as the incremented static count, so the first object logs as
            // instance 1 and the second as 2.
            _m_instances += 1;
            _m_instance = _m_instances;

            // The index of each GUID is the matching enmParamID value, from InputString at 0 to
            // Unlock at 32.
            m_ClsID[0] = new Guid("0E53E8E4-F558-48e7-921D-106205BDF7D5");
            m_ClsID[1] = new Guid("D6F1D09A-D007-4429-84EC-8DA34396CE06");
            m_ClsID[2] = new Guid("A7690E5D-EA5A-4389-A459-8D97F71754DB");
            m_ClsID[3] = new Guid("D9C285C8-6075-4f4d-889C-3BBDF646551B");
            m_ClsID[4] = new Guid("45F592ED-DEAF-46ae-9A8B-FBCC21341DA9");
            m_ClsID[5] = new Guid("D6D78DD7-0CA9-45fc-AAED-DEC49E9CD603");
            m_ClsID[6] = new Guid("B770D577-3DFA-44ba-8D65-B66DDE7737EE");
            m_ClsID[7] = new Guid("B419AE93-B76D-400d-A744-C546DA5F33EC");
            m_ClsID[8] = new Guid("3760B0C5-5145-47a3-95E6-C166AA7CD9B9");
            m_ClsID[9] = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");
            m_ClsID[10] = new Guid("C1E87419-6136-438d-8F2C-4AC78A360469");
            m_ClsID[11] = new Guid("B517512C-10EF-4a15-B09D-9B0A1EE4B3AA");
            m_ClsID[12] = new Guid("B5D52232-DBDD-4aa6-98D7-FDB9202617E1");
            m_ClsID[13] = new Guid("880DEEA9-6453-46c9-8D6E-6BBBD4E21509");
            m_ClsID[14] = new Guid("E1ED126E-767A-4b41-A252-B8B064945DA4");
            m_ClsID[15] = new Guid("7BB8098F-A205-4d33-B525-21EA9B63B418");
            m_ClsID[16] = new Guid("18A98085-3107-4115-9089-3128C832F72A");
            m_ClsID[17] = new Guid("79DCC8C6-087C-4fd1-82D1-01A9FF1CC604");
            m_ClsID[18] = new Guid("3E6BEE64-11CA-4577-A4B4-56DCD97D484D");
            // the second group of this GUID is not hex in the sources (lost): 7000 stands in its place
            m_ClsID[19] = new Guid("1071C63E-7000-4d2c-A46E-D0ADA3B22C91");
            m_ClsID[20] = new Guid("BEB1FB46-3A1C-4402-8B84-3134ED3AAED4");
            m_ClsID[21] = new Guid("9387FFBD-80D1-45b0-8CEB-5A07FCAB504D");
            m_ClsID[22] = new Guid("55B0C94E-EF60-4e70-8221-1BA9864766FB");
            m_ClsID[23] = new Guid("6DEEF5AD-09BD-4097-B3B7-AF7440FCE507");
            m_ClsID[24] = new Guid("EAA26ED6-01FD-487c-8870-1C786EF0A6BA");
            m_ClsID[25] = new Guid("2CBE9EE2-6A15-4794-AE6F-4DBF4ED4E1E2");
            m_ClsID[26] = new Guid("987D7EEE-A00A-490c-BFF3-3500D958D794");
            m_ClsID[27] = new Guid("9ED61A52-D270-4b1e-8391-AB502D757B19");
            m_ClsID[28] = new Guid("CC83E045-D8A6-4a06-AC8B-1CEA6E5AC2EC");
            m_ClsID[29] = new Guid("502A2BFE-EBCF-4602-96C1-9F5EC7AF2C6C");
            m_ClsID[30] = new Guid("B89B002E-648D-49c8-8631-6D3D2A2EF1D6");
            m_ClsID[31] = new Guid("9083A41A-7F0F-4e21-83CD-DE8850955623");
            m_ClsID[32] = new Guid("A2CC7FAE-FFBB-A44F-D06F-44E81EC4C939");

            // If creating the configuration fails the exception is only logged and m_cfg stays
            // null; Init, OpenFile and GrabPicture read m_cfg without a null check.
            try
            {
                m_cfg = new clsConfiguration(clsCore.RunningAppName);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME, "clsVideoPlayback",
                                          "can't create m_cfg", ex);
            }

        }

        /// <summary>
        /// finaliser
        /// </summary>
        ~clsVideoPlaybackElecard()
        {
            // The message is written regardless of log settings so that finalisation of each
            // instance is always visible.
            clsLogging.WriteForcedMsg(MSG_TYPE, clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME, "~clsVideoPlaybackElecard",
                                      "finalising instance: " + _m_instance);

            try
            {
                // Any exception during teardown is swallowed, since an exception escaping a
                // finaliser would end the process.
                if (m_InitTried)
                {
                    AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
                    DestroyElecardPlayer();
                }
            }
            catch
            {
            }
        }

        #region IVideoPlayer Members

        public object GetValue(enmVPFuncID funcID)
        {
            // Before Init only IsInitialized gets an answer (false); every other query is logged
            // as an error and yields null, so callers must handle null.
            if (!m_IsInitialized)
            {
                if (funcID == enmVPFuncID.IsInitialized)
                    return false;
                else
                {
                    clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetValue",
                                        "Elecard component not initialized");
                    return null;
                }
            }

            try
            {
                if (m_bLogGetValue)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_GETVALUE, CLASS_TYPE, CLASS_NAME,
                                              "GetValue", "Value: " + funcID);

                switch (funcID)
                {
                    case enmVPFuncID.Brightness:
                        return GetParam(enmParamID.Brightness);
                    case enmVPFuncID.Saturation:
                        return GetParam(enmParamID.Saturation);
                    case enmVPFuncID.Hue:
                        return GetParam(enmParamID.Hue);
                    case enmVPFuncID.Gamma:
                        return GetParam(enmParamID.Gamma);
                    case enmVPFuncID.Contrast:
                        return GetParam(enmParamID.Contrast);
                    case enmVPFuncID.Volume:
                        return GetParam(enmParamID.AudioVolume);
                    case enmVPFuncID.Rate:
                        // Answered from the cached rate, so it reflects what SetRate last received
                        // even while manual stepping runs.
                        return m_PlaybackRate;
                    case enmVPFuncID.Video_AspectX:
                        return GetParam(enmParamID.Video_AspectX);
                    case enmVPFuncID.Video_AspectY:
                        return GetParam(enmParamID.Video_AspectY);
                    case enmVPFuncID.Video_DefAspectX:
                        return m_DefAspectX;
                    case enmVPFuncID.Video_DefAspectY:
                        return m_DefAspectY;
                    case enmVPFuncID.Position:
                        return GetParam(enmParamID.Position);
                    case enmVPFuncID.Video_Width:
                        return GetParam(enmParamID.Video_Width);
                    case enmVPFuncID.Video_Height:
                        return GetParam(enmParamID.Video_Height);
                    case enmVPFuncID.Duration:
                        return GetParam(enmParamID.Duration);
                    case enmVPFuncID.AudioDecoderName:
                        return GetParam(enmParamID.AudioDecoderName);
                    case enmVPFuncID.VideoDecoderName:
                        return GetParam(enmParamID.VideoDecoderName);
                    case enmVPFuncID.StreamFileName:
                        return m_StreamFileName;
                    case enmVPFuncID.GraphState:
                        // While manual stepping runs the graph is really paused, but callers are
                        // told Running so the UI behaves as if playback continues.
                        if (m_IsManualPlaying)
                            return enmVPGraphState.Running;
                        else
                            return GetParam(enmParamID.GraphState);
                    case enmVPFuncID.IsInitialized:
                        return m_IsInitialized;
                    case enmVPFuncID.IsVideoLoaded:
                        // Both flags are needed because DestroyElecardPlayer clears them
                        // separately.
                        return m_IsInitialized && m_IsVideoLoaded;
                    case enmVPFuncID.ImageData:
                        return GetImageData();
                    case enmVPFuncID.HWND:
                    case enmVPFuncID.CurrentRateRev:
                    case enmVPFuncID.CurrentRateSec:
                    case enmVPFuncID.Dummy:
                        // These queries have no counterpart in the control and always return the
                        // constant 0.
                        return 0;
                    case enmVPFuncID.Video_PixelAspectRatio_Src:
                        // The source pixel aspect ratio is treated as square.
                        return 1.0;
                    case enmVPFuncID.Video_PixelAspectRatio_Dest:

                        // The current ratio AspectX/AspectY is returned relative to the ratio
                        // cached at OpenFile. Example: defaults 4 and 3 give defPar 1.333; after
                        // SetVideo_PixelAspectRatio_Dest stored 1.778 and 1, this returns 1.778 /
                        // 1 / 1.333 = 1.333. If no file was opened yet, both defaults are 0.0 and
                        // defPar is NaN.
                        double defPar = m_DefAspectX / m_DefAspectY;

                        //very strange but right behaviour of the Elecard SDK.
                        //to save these AR values the AR must be set in the desired format.
                        //Elecard automatically returns Aspect X relative to Aspect Y
                        //At least for mpeg2 this is needed (tested with Roxio dvgrab nfi-00783-50.mpg (Aspectratio 1.333)

                        return (double)GetParam(enmParamID.Video_AspectX) /
                               (double)GetParam(enmParamID.Video_AspectY) / defPar;

                    case enmVPFuncID.SeekFrameMode:
                        //for Elecard video always position based
                        return false;
                    case enmVPFuncID.DropMode:
                        //for Elecard video no drop is done
                        return false;
                    default:
                        clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetValue",
                                            "Invalid parameter:" + funcID);
                        return null;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetValue",
                                          "Value:" + funcID,
                                          ex);
                return null;
            }
        }

        public void SetValue(enmVPFuncID funcID, object value)
        {
            // Every setter is ignored with an error log until Init has finished.
            if (!m_IsInitialized)
            {
                clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "SetValue", "Elecard component not initialized");
                return;
            }

            try
            {
                if (m_bLogSetValue)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_SETVALUE, CLASS_TYPE, CLASS_NAME,
                                              "SetValue", "Value: " + funcID + ", " + value);

                switch (funcID)
                {
                    case enmVPFuncID.SetBrightness:
                        SetParam(enmParamID.Brightness, value);
                        break;
                    case enmVPFuncID.SetSaturation:
                        SetParam(enmParamID.Saturation, value);
                        break;
                    case enmVPFuncID.SetHue:
                        SetParam(enmParamID.Hue, value);
                        break;
                    case enmVPFuncID.SetGamma:
                        SetParam(enmParamID.Gamma, value);
                        break;
                    case enmVPFuncID.SetContrast:
                        SetParam(enmParamID.Contrast, value);
                        break;
                    case enmVPFuncID.SetVolume:
                        //m_PlayerInstance.UserVideoRenderer.Init calls the volumeproc for every control
                        //therefore, it is only set here, when VideoRenderer.Init has finished (m_IsInitialized)
                        SetParam(enmParamID.AudioVolume, value);
                        break;
                    case enmVPFuncID.SetRate:
                        // The rate is cached before it is checked, so GetValue reports it even
                        // when it is never sent to the control.
                        m_PlaybackRate = Convert.ToDouble(value);
                        // Example: SetRate 1.5 goes to the control and, if manual stepping was
                        // active, the paused graph is run again; SetRate 0.02 while Running pauses
                        // the graph and starts manual stepping. A low rate while the graph is not
                        // Running only updates the cache.
                        if (m_PlaybackRate >= MANUAL_PLAYBACK_THRESHOLD)
                        {
                            SetParam(enmParamID.PlaybackRate, value);
                            if (m_IsManualPlaying)
                                SetParam(enmParamID.Run, enmPlayMode.Sync);
                            m_IsManualPlaying = false;
                        }
                        else if ((enmVPGraphState)GetParam(enmParamID.GraphState) == enmVPGraphState.Running)
                        {
                            //very low rates: pause the graph and move the position on each graph event
                            SetParam(enmParamID.Pause, enmPlayMode.Sync);
                            // From here on the notify handler advances the position; it steps only
                            // when two notifies arrive less than 500 ms apart.
                            m_IsManualPlaying = true;
                        }
                        break;
                    case enmVPFuncID.SetVideo_AspectX:
                        SetParam(enmParamID.Video_AspectX, value);
                        break;
                    case enmVPFuncID.SetVideo_AspectY:
                        SetParam(enmParamID.Video_AspectY, value);
                        break;
                    case enmVPFuncID.SetPosition:
                        // Converted to double first because the control receives the boxed value
                        // as it is.
                        SetParam(enmParamID.Position, Convert.ToDouble(value));
                        break;
                    case enmVPFuncID.SetVideo_PixelAspectRatio_Dest:

                        // Inverse of the getter: the requested ratio is scaled by the default
                        // ratio and stored with AspectY fixed to 1. Example: defaults 4 and 3 and
                        // a value of 1.0 store AspectX 1.333 and AspectY 1, which gives back the
                        // clip's default shape.
                        double defPar = m_DefAspectX / m_DefAspectY;
                        SetParam(enmParamID.Video_AspectX, Convert.ToDouble(value) * defPar);
                        SetParam(enmParamID.Video_AspectY, 1.0);
                        break;
                    case enmVPFuncID.SetSeekFrameMode:
                        //for Elecard video always position based
                        break;
                    case enmVPFuncID.SetCurrentRateSec:
                        break;
                    case enmVPFuncID.SetCurrentRateRev:
                        break;
                    case enmVPFuncID.SetDropMode:
                        //for Elecard video no drop is done
                        break;
                    case enmVPFuncID.SetHWND:
                        break;
                    case enmVPFuncID.SetDummy:
                        break;
                    default:
                        clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "SetValue",
                                            "Invalid parameter:" + funcID);
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SetValue",
                                          "Value:" + funcID,
                                          ex);
            }
        }

        /// <summary>
        /// A setting above 0 enables the flag; all five share the section name of the generic
        /// playback class.
        /// </summary>
        public void ReadLogSettings()
        {
            m_bLogFunctionExecute = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "FunctionExecute") > 0;
            m_bLogSetValue = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "SetValue") > 0;
            m_bLogGetValue = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GetValue") > 0;
            m_bLogGraphState = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "GraphState") > 0;
            m_bLogClipInfo = clsLogging.GetPrivateLogSetting("TORLATIX.clsVideoPlayback", "ClipInfo") > 0;
        }

        #endregion

        /// <summary>
        /// Reports the renderer index set by SetRenderer: 0 or 1, and 1 whenever setting the
        /// renderer failed.
        /// </summary>
        public int UsedRenderer
        {
            get => m_Renderer;
        }

        /// <summary>
        /// Preferred folder for SearchAssembly; SearchAssembly overwrites it with the folder where
        /// ConfigClasses.dll was found.
        /// </summary>
        public string PathToElecard
        {
            set => m_PathToElecard = value;
        }

        public IntPtr hWndVideo
        {
            get => m_hWndVideo;
        }

        /// <summary>
        /// Order matters: the control and its configuration must exist before any SetParam call,
        /// since SetParam returns FilterGraphError while m_oPlayerConfig is null. Any early return
        /// leaves m_IsInitialized false, so the object stays unusable.
        /// </summary>
        private enmRetCodes Init(IntPtr windowHandle, string pathToPlayer)
        {
            ReadLogSettings();

            clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_VIDEO, CLASS_TYPE, CLASS_NAME, "Init",
                                "instance = " + _m_instance);

            // search elecard sdk dll
            string dirMpegplayer;
            // The search uses the given path, the folder of the running assembly and the elecard
            // subfolder; the folder found comes back in dirMpegplayer.
            clsFH.SearchFile(ELECARD_PLAYER, pathToPlayer, Path.GetDirectoryName(clsTech.GetAssLocation()),
                                ELECARD_SUBDIR, clsFH.enmSearchFlags.Default, out dirMpegplayer);

            clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_VIDEO, CLASS_TYPE, CLASS_NAME, "Init",
                                "Path for mpegplayer.dll: " + dirMpegplayer);

            // A failed load is reported as CreateFilterError and nothing else is touched.
            m_oPlayerCtrl = AXPlayerControl.LoadFromFile(Path.Combine(dirMpegplayer, ELECARD_PLAYER));
            if (m_oPlayerCtrl == null)
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME, "Init",
                                    "Can't load ActiveX control from file: " + dirMpegplayer);
                return enmRetCodes.CreateFilterError;
            }

            // All later parameter access goes through this interface.
            m_oPlayerConfig = m_oPlayerCtrl.GetPlayerConfigInterface();
            if (m_oPlayerConfig == null)
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME, "Init",
                                    "m_oPlayerCtrl.GetPlayerConfigInterface failed.");
                return enmRetCodes.CreateFilterError;
            }

            // Configuration default true selects FrameGrabber; false selects VideoRenderer.
            bool usePhotoGrabber = m_cfg.GetBool("ElecardVideoPlayer", "UseFrameGrabber", true);
            m_GrabMode = usePhotoGrabber ? enmGrabMode.GRABMODE_FrameGrabber : enmGrabMode.GRABMODE_VideoRenderer;

            //available renderers
            //{51B4ABF3-748F-4E3B-A276-C828330E926A} VMR9
            //{B87BEB7B-8D29-423F-AE4D-6582C10175AC} VMR7
            int renderer = m_cfg.GetInt("ElecardVideoPlayer", "RendererTypeElecard", -1);

            // The renderer index read above defaults to -1, which SetRenderer maps to its default
            // case with index 0.
            m_AutoAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "AutoAdjustAR", false);
            m_MediaInfoAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "MediainfoAdjustAR", true);
            m_IndexFileAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "IndexFileAdjustAR", true);

            // The sink must be registered before the file is opened, otherwise the state and
            // end-of-stream notifies for it would not reach ModuleCallbackNotifyEvent.
            m_oCallback = new ModuleCallbackNotify();
            m_oCallback.ModuleNotify += ModuleCallbackNotifyEvent;
            m_oPlayerConfig.RegisterForNotifies(m_oCallback);

            // Runs before the window and grab settings because SetRenderer commits the control's
            // configuration changes.
            SetRenderer(renderer);

            // The control renders into this window; DestroyElecardPlayer later sets it back to
            // IntPtr.Zero.
            SetParam(enmParamID.ParentWindow, windowHandle);
            SetParam(enmParamID.GrabToFileFormat, enmGrabImageFormat.GrabImageFormat_jpg);
            SetParam(enmParamID.GrabToFileMode, m_GrabMode);

            m_hWndVideo = windowHandle;

            // Set only after every step above succeeded, which opens GetValue and SetValue.
            m_IsInitialized = true;
            return enmRetCodes.Success;
        }

        /// <summary>
        /// Returns Success only when the control accepted the path and all clip properties could be
        /// read; manual stepping and the rate are reset first so a new file always starts at normal
        /// speed.
        /// </summary>
        private enmRetCodes OpenFile(string pathFileName)
        {
            // pos records the last step reached and is written to the log by the catch block,
            // telling which property read failed.
            int pos = 0;
            m_IsManualPlaying = false;
            m_PlaybackRate = 1;

            pos = 1;
            // Without the configuration interface Init has not run or DestroyElecardPlayer has
            // already released it.
            if (m_oPlayerConfig == null)
            {
                clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "OpenFile",
                                    "not initialised");
                return enmRetCodes.FilterGraphError;
            }

            pos = 2;
            try
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_VIDEO, CLASS_TYPE, CLASS_NAME, "OpenFile",
                                    pathFileName);
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_VIDEO, CLASS_TYPE, CLASS_NAME, "OpenFile",
                                    "instance = " + _m_instance);

                //handling clip aspect ratio
                m_AutoAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "AutoAdjustAR", false);
                // Re-read per file so configuration edits take effect without a new Init.
                m_MediaInfoAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "MediainfoAdjustAR", true);
                m_IndexFileAdjustAR = m_cfg.GetBool("ElecardVideoPlayer", "IndexFileAdjustAR", true);

                pos = 3;
                // Setting InputString makes the control open the stream; a false from the control
                // becomes CanNotBuildGraph below.
                if (SetParam(enmParamID.InputString, pathFileName) == enmRetCodes.Success)
                {
                    pos = 301;
                    m_StreamFileName = pathFileName;
                    pos = 302;
                    // UpdateVideoSize takes no value; the file is then paused so it shows its
                    // first frame instead of playing.
                    SetParam(enmParamID.UpdateVideoSize, null);
                    pos = 303;
                    SetParam(enmParamID.Pause, enmPlayMode.Sync);
                    pos = 304;
                    // The defaults are read after the pause so they describe the loaded stream.
                    // Unboxing with a direct cast throws if the control returns null or another
                    // type, which lands in the catch with the current pos.
                    m_DefAspectX = (double)GetParam(enmParamID.Video_AspectX);
                    pos = 305;
                    m_DefAspectY = (double)GetParam(enmParamID.Video_AspectY);
                    pos = 306;
                    m_videoWidth = (int)GetParam(enmParamID.Video_Width);
                    pos = 307;
                    m_videoHeight = (int)GetParam(enmParamID.Video_Height);
                    pos = 308;
                    m_StreamDuration = (double)GetParam(enmParamID.Duration);
                    pos = 309;
                    // Set before aspect handling, so a later exception still returns
                    // CanNotOpenSource but first resets this flag.
                    m_IsVideoLoaded = true;



                    // Failures while gathering this extra information are logged and do not stop
                    // the open.
                    if (m_bLogClipInfo)
                    {
                        try
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "OpenFile", "Duration=" + m_StreamDuration);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "OpenFile", "AspectX=" + m_DefAspectX);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "OpenFile", "AspectY=" + m_DefAspectY);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "OpenFile", "Width=" + m_videoWidth);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "OpenFile", "Height=" + m_videoHeight);
                            string vc = (string)GetParam(enmParamID.VideoDecoderName);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "OpenFile", "Video decoder=" + (vc ?? "----"));
                            vc = (string)GetParam(enmParamID.AudioDecoderName);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "OpenFile", "Audio decoder=" + (vc ?? "----"));
                        }
                        catch (Exception ex)
                        {
                            clsLogging.WriteException(clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME, "OpenFile",
                                                      "Can't get all clip info", ex);
                        }
                    }

                    // Only the MediaInfo analysis is timed, and the time is logged only with
                    // ClipInfo logging enabled.
                    System.Diagnostics.Stopwatch sw = new();
                    sw.Start();
                    // Built for every file, even when MediaInfo is not used for aspect ratio,
                    // because GetImageData and GrabPicture depend on its clip size and pixel
                    // aspect ratio.
                    m_MediaInfo = new clsMediaInfo(m_StreamFileName, m_bLogClipInfo);
                    sw.Stop();
                    if (m_bLogClipInfo)
                    {
                           clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                 "OpenFile", "time for analyse [ms]: " + sw.ElapsedMilliseconds);
                    }


                    pos = 4;
                    // par is a pixel aspect ratio; 0 means leave the control's aspect unchanged.
                    // Priority: index file, then MediaInfo, then a default computed from the clip,
                    // each tried only if its flag is on.
                    float par = 0;
                    //aspect ratio adjusting
                    if (m_IndexFileAdjustAR)
                    {
                        // A value of 0 or less from the index file lets the next source be tried.
                        par = clsAspectRatio.GetClipAspectRatio(m_StreamFileName);
                    }

                    if (par > 0)
                    {
                       clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                 "OpenFile", "Adjusting aspect ratio from index file:");
                    }
                    else if (m_MediaInfoAdjustAR)
                    {
                        // When this flag is set, MediaInfo's value is taken as it is, so the
                        // computed default below is used only when MediaInfo adjustment is off.
                        par = (float)m_MediaInfo.PixelAspectRatio;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                  "OpenFile", "Adjusting aspect ratio from MediaInfo:");
                    }
                    else if (m_AutoAdjustAR)
                    {
                        // videoAR is the frame shape in pixels; together with the control's
                        // default ratio it lets clsAspectRatio derive a pixel aspect ratio.
                        double videoAR = Convert.ToDouble(GetParam(enmParamID.Video_Width)) / Convert.ToDouble(GetParam(enmParamID.Video_Height));
                        par = clsAspectRatio.GetClipDefaultAspectRatio((m_DefAspectX / m_DefAspectY), videoAR);
                        if (par > 0)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                          "OpenFile", "Adjusting aspect ratio by default value:");
                        }
                    }
                    else
                        par = 0;

                    // Width and height are read again from the control here rather than taken from
                    // the cached fields.
                    if (par > 0)
                    {
                        int height = (int)GetParam(enmParamID.Video_Height);
                        int width = (int)GetParam(enmParamID.Video_Width);

                        // The display ratio is the pixel ratio times the frame shape. Example: par
                        // 1.5, width 720, height 576 gives 1.5 × 720 / 576 = 1.875, stored as
                        // AspectX 1.875 and AspectY 1.
                        double sarX = (double)par * width / height;

                        SetParam(enmParamID.Video_AspectX, sarX);
                        SetParam(enmParamID.Video_AspectY, 1.0);
                        // Makes the control lay out the video again with the new aspect.
                        SetParam(enmParamID.UpdateVideoSize, null);

                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                          "OpenFile", "par = " + par + " --> " + sarX);
                    }
                    else
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                          "OpenFile", "Aspect ratio not adjusted");

                    if (m_bLogFunctionExecute)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_SETVALUE, CLASS_TYPE, CLASS_NAME,
                                                  "OpenFile", "end");

                    return enmRetCodes.Success;
                }
                else
                {
                    // The previous stream name is cleared so GetValue StreamFileName does not
                    // report a file that failed to load.
                    clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "OpenFile",
                                        "Can`t build graph.");
                    m_IsVideoLoaded = false;
                    m_StreamFileName = "";
                    return enmRetCodes.CanNotBuildGraph;
                }
            }
            catch (Exception ex)
            {
                // Any exception after the guard is reported as CanNotOpenSource with the step
                // reached.
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "OpenFile",
                                          "pos=" + pos, ex);
                // Step 306 is the width read; a failure there gets an extra hint about decoders
                // and the VMR7 renderer.
                if (pos == 306)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME, "",
                                              "Issue can be probably solved by installing a appropriate decoder and/or switching to VMR7");
                m_IsVideoLoaded = false;
                m_StreamFileName = "";
                return enmRetCodes.CanNotOpenSource;
            }
        }

        /// <summary>
        /// The control is unloaded by setting an empty input string; FilterGraphError is returned
        /// when the configuration interface is gone.
        /// </summary>
        private enmRetCodes CloseFile()
        {
            if (m_oPlayerConfig == null)
            {
                return enmRetCodes.FilterGraphError;
            }

            //simplest method to close filter
            try
            {
                // The flags are cleared before the control call so that, even if it throws, this
                // object already treats the file as closed.
                m_IsVideoLoaded = false;
                m_StreamFileName = "";
                SetParam(enmParamID.InputString, "");
                return enmRetCodes.Success;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "CloseFile",
                                          "",
                                          ex);
                return enmRetCodes.CanNotOpenSource;
            }
        }

        #region IVideoPlayer Members

        /// <summary>
        /// Saves the current frame as a JPEG with quality 90; imagePathFileName is passed by ref,
        /// so ResizeImageToFile may change the name. Needs a loaded video, since it reads MediaInfo
        /// and the cached clip size.
        /// </summary>
        private enmRetCodes GrabPicture(string imagePathFileName)
        {
            // FilterGraphError is returned both when the control is released and when no file is
            // loaded.
            if (m_oPlayerConfig == null || !m_IsVideoLoaded)
            {
                return enmRetCodes.FilterGraphError;
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                              "GrabPicture", imagePathFileName);

            using Bitmap imageData = (Bitmap)GetImageData();
            // GetImageData returns null on any failure, reported here as GenericError; the using
            // declaration disposes the bitmap when the method returns.
            if (imageData != null)
            {
                //aspect ratio adjusting
                float par = 0;
                // Photo priority differs from OpenFile: index file first, then the computed
                // default when AutoAdjustARPhoto is on, and MediaInfo otherwise.
                if (m_cfg.GetBool("ElecardVideoPlayer", "IndexFileAdjustARPhoto", true))
                {
                    par = clsAspectRatio.GetPictureAspectRatio(m_StreamFileName);
                }

                if (par > 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                          "GrabPicture", "Adjusting aspect ratio from index file:");
                }
                else if (m_cfg.GetBool("ElecardVideoPlayer", "AutoAdjustARPhoto", false))
                {
                    par = clsAspectRatio.GetPictureDefaultAspectRatio((m_DefAspectX / m_DefAspectY),
                                                                                (double)m_videoWidth / (double)m_videoHeight);
                    if (par > 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                              "GrabPicture", "Adjusting aspect ratio by default value:");
                    }
                }
                else
                {
                    // Reached whenever the index file gives nothing and AutoAdjustARPhoto is off.
                    par = (float)m_MediaInfo.PixelAspectRatio;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                              "GrabPicture", "Adjusting aspect ratio from MediaInfo:");
                }

                if (par > 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                          "GrabPicture", "par = " + par);
                }

                //if image is already stretched, remove stretching
                float stretching = (float)imageData.Width / (float)(imageData.Height) / ((float)m_videoWidth / (float)m_videoHeight);
                // stretching compares the grabbed image shape to the cached frame shape. Example:
                // a 1024×576 grab of a 720×576 video gives 1.778 / 1.25 = 1.422, so a par of 1.422
                // becomes 1.0 and the image is not stretched again.
                if (stretching != 1)
                {
                    par /= stretching;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                              "GrabPicture", $"Image is already sretched. par adjusted by factor {stretching} --> par = {par}");
                }

                // A par of 0 or less reaches ResizeImageToFile as it is; a false result means the
                // file was not written.
                if (!clsAspectRatio.ResizeImageToFile(imageData, ref imagePathFileName, par, enmPictureTypes.Jpeg, 90))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME,
                                              "GrabPicture", "Saving image to file failed");
                    return enmRetCodes.GenericError;
                }

                return enmRetCodes.Success;
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME,
                                                 "GrabPicture", "Can't get the image data");
                return enmRetCodes.GenericError;
            }
        }
        #endregion

        /// <summary>
        /// Returns the control's raw boxed value, whose type depends on the parameter; null when
        /// the configuration interface is gone or the index is out of range, which callers casting
        /// the result must expect.
        /// </summary>
        private object GetParam(enmParamID parameter)
        {
            if (m_oPlayerConfig != null)
            {
                // Guards against enum values cast from integers that have no GUID in the table.
                if ((int)parameter < 0 || (int)parameter > m_ClsID.Length - 1)
                {
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME, "GetParam",
                                        "Invalid parameter");
                    return null;
                }

                Guid g = m_ClsID[(int)parameter];
                // The GUID is copied into a local because GetParamValue takes it by ref; the
                // second argument is null for plain parameters.
                object retVal = m_oPlayerConfig.GetParamValue(ref g, null);

                if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_GETVALUE, CLASS_TYPE))
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_GETVALUE, CLASS_TYPE, CLASS_NAME, "GetParam",
                                        "parameter: " + parameter + ", Value: " + retVal);
                return retVal;
            }

            return null;
        }

        /// <summary>
        /// Maps the control's boolean result to return codes: Success, CanNotSetSourceProperties
        /// when the control declines, NotImplemented for an unknown index, FilterGraphError without
        /// configuration.
        /// </summary>
        private enmRetCodes SetParam(enmParamID parameter, object value)
        {
            if (m_oPlayerConfig != null)
            {
                if ((int)parameter < 0 || (int)parameter > m_ClsID.Length - 1)
                {
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME, "SetParam",
                                        "Invalid parameter");
                    return enmRetCodes.NotImplemented;
                }

                Guid g = m_ClsID[(int)parameter];
                // A refusal is only logged as a warning; most callers ignore the return code.
                if (!m_oPlayerConfig.SetParamValue(ref g, value))
                {
                    if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_WARNINGS, CLASS_TYPE))
                        clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_WARNINGS, CLASS_TYPE, CLASS_NAME, "SetParam",
                                            "Elecard return false: " + parameter);
                    return enmRetCodes.CanNotSetSourceProperties;
                }

                return enmRetCodes.Success;
            }

            // Keeps callers working before Init or after teardown: nothing is sent and no
            // exception is thrown.
            return enmRetCodes.FilterGraphError;
        }

        /// <summary>
        /// Selects the video renderer by index and commits it; must run before the file is opened,
        /// since Init calls it before any input string is set.
        /// </summary>
        private enmRetCodes SetRenderer(int renderer)
        {
            if (m_oPlayerConfig != null)
            {
                String strRenderGuid;
                // Only 0 and 1 are recognised; any other value, including the configuration
                // default -1, falls back to index 0.
                switch (renderer)
                {
                    case 0:
                        strRenderGuid = "{51B4ABF3-748F-4E3B-A276-C828330E926A}";	//VMR9
                        m_Renderer = 0;
                        break;
                    case 1:
                        strRenderGuid = "{B87BEB7B-8D29-423F-AE4D-6582C10175AC}";	//VMR7
                        m_Renderer = 1;
                        break;
                    default:
                        strRenderGuid = "{51B4ABF3-748F-4E3B-A276-C828330E926A}";	//VMR9
                        m_Renderer = 0;
                        break;
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                                      "SetRenderer", "Using renderer: " + (m_Renderer == 0 ? "VMR9" : "VMR7"));
                // This GUID is not part of m_ClsID, so the renderer is set directly on the
                // configuration interface rather than through SetParam.
                Guid param = new Guid("{1F4162E8-E3B1-4dd9-B7ED-FA37C2539D25}");
                // CommitChanges runs only after the control accepted the renderer.
                if (m_oPlayerConfig.SetParamValue(ref param, strRenderGuid))
                {
                    m_oPlayerConfig.CommitChanges();
                }
                else
                {
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.CLASS_LOG_WARNINGS, CLASS_TYPE, CLASS_NAME, "SetRenderer",
                                        "Can't set the renderer");
                    // On failure UsedRenderer reports 1 whatever index was requested.
                    m_Renderer = 1;
                    return enmRetCodes.CanNotSetSourceProperties;
                }

                return enmRetCodes.Success;
            }

            return enmRetCodes.FilterGraphError;
        }

        //Show Filters is consuming resources causing trouble, when subscribing to events from COM object
        //deactivated
        private void ShowFilters()
        {
            //------------------------------------------------------------------
            //introducing variables
            string strInfo = "";
            // Builds a report of the filters in the current graph, one line per filter with its
            // registry name or "unknown or Elecard Filter" followed by its GUID.
            bool IsKnown = false;
            object CLSID = null;
            //------------------------------------------------------------------
            //searching for unknown filters
            int count = (int)GetParam(enmParamID.FiltersCount);
            // FilterGuid is queried with the filter index as the second argument, unlike the plain
            // GetParam calls that pass null.
            for (int i = 0; i < count; i++)
            {
                //clean out flag
                IsKnown = false;
                //try to answer whather this filter is known
                //------------------------------------------
                //get filter Guid
                object filterGuid = m_oPlayerConfig.GetParamValue(ref m_ClsID[(int)enmParamID.FilterGuid], i);
                //make sting presentation
                string strFilterGuid = filterGuid.ToString();
                //try to find expanded representation of the Guid which will be called CLSID
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey("CLSID\\" + strFilterGuid, false);
                // A filter counts as known when HKEY_CLASSES_ROOT\CLSID\{guid} exists; its default
                // value supplies the name.
                if (regKey != null)
                {
                    //if the CalssesRoot contains subkey with CLSID, try to find key which contains filter name
                    CLSID = regKey.GetValue("");
                    //if succeded, set flag that this filter is known
                    IsKnown = true;
                }
                //enlarge report string
                strInfo = strInfo + (IsKnown ? CLSID.ToString() : "unknown or Elecard Filter") + " - " + filterGuid +
                          "\r\n";
            }
            // The report goes both to the clipboard and to a message box; Clipboard needs an STA
            // thread.
            Clipboard.SetText(strInfo);
            MessageBox.Show(strInfo, "Filter names");
        }

        /// <summary>
        /// Scans the notify list entry by entry for the ShowGraphEvent GUID and applies the same
        /// manual stepping rules as ModuleCallbackNotifyEvent.
        /// </summary>
        private void ModuleCallbackNotifyEvent_V1(ArrayList guidList, ArrayList valueList)
        {
            for (int i = 0; i < guidList.Count; i++)
            {
                // Guid.Equals after unboxing compares the values, not references.
                if (((Guid)guidList[i]).Equals(m_ClsID[(int)enmParamID.ShowGraphEvent]))
                {
                    int ev = 0;
                    int gs = (int)GetParam(enmParamID.GraphState);

                    if (m_IsManualPlaying)
                    {
                        //handle manual position increment
                        int tickDiff = Environment.TickCount - m_LastManualPosTime;
                        m_LastManualPosTime = Environment.TickCount;
                        if (tickDiff < 500)
                        {
                            double pos = (double)GetValue(enmVPFuncID.Position) + (tickDiff / 1000.0 * m_PlaybackRate);

                            if (pos <= 0)
                            {
                                m_IsManualPlaying = false;
                                SetParam(enmParamID.Stop, enmPlayMode.Sync);
                            }
                            else
                            {
                                gs = (int)enmVPGraphState.Running;
                                SetParam(enmParamID.Position, pos);
                            }
                        }
                    }

                    if (ev == (int)clsVideoPlaybackElecard.enmGraphEventEx.StateChanged)
                    {
                        if (StateChange != null)
                            StateChange((enmVPGraphState)gs);
                        if (m_bLogGraphState)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME,
                                                      "CallbackNotifyEvent", "State changed: " + (enmVPGraphState)gs);
                    }
                    else if (ev == (int)clsVideoPlaybackElecard.enmGraphEventEx.Idle)
                    {
                        if (Idle != null)
                        {
                            double pos = Convert.ToDouble(GetParam(enmParamID.Position));
                            if (pos > m_StreamDuration)
                                pos = m_StreamDuration;
                            Idle(pos);
                        }
                    }
                    else if (ev == (int)clsVideoPlaybackElecard.enmGraphEventEx.Completed)
                    {
                        SetParam(enmParamID.Stop, enmPlayMode.Sync);

                        if (StateChange != null)
                            StateChange((enmVPGraphState)gs);
                        if (m_bLogGraphState)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME,
                                                      "CallbackNotifyEvent", "End of stream");
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the notify sink registered in Init: receives the GUIDs of changed parameters
        /// and reacts only to ShowGraphEvent.
        /// </summary>
        private void ModuleCallbackNotifyEvent(ArrayList guidList)
        {
            // ArrayList.Contains compares via Equals, so a boxed Guid with the same value matches.
            if (guidList.Contains(m_ClsID[(int)enmParamID.ShowGraphEvent]))
            {
                // The event code is read from the control after the notify; it is compared against
                // enmGraphEventEx below.
                int ev = Convert.ToInt32(m_oPlayerConfig.GetParamValue(ref m_ClsID[(int)enmParamID.ShowGraphEvent], null));
                // Read before any Stop below, so the reported state is the one at the time of the
                // event.
                int gs = (int)GetParam(enmParamID.GraphState);

                // Each graph event while paused becomes a manual step, timed by the milliseconds
                // since the previous event.
                if (m_IsManualPlaying)
                {
                    //handle manual position increment
                    int tickDiff = Environment.TickCount - m_LastManualPosTime;
                    // The time stamp is updated on every event, so after a gap of 500 ms or more
                    // the first event only restarts the clock and moves nothing.
                    m_LastManualPosTime = Environment.TickCount;
                    if (tickDiff < 500)
                    {
                        // Example: 200 ms since the last event at rate 0.02 moves the position
                        // forward by 0.2 × 0.02 = 0.004 s; a rate of -0.5 moves it back by 0.1 s.
                        double pos = (double)GetValue(enmVPFuncID.Position) + (tickDiff / 1000.0 * m_PlaybackRate);

                        // Reaching the start during reverse stepping ends manual mode and stops
                        // the graph.
                        if (pos <= 0)
                        {
                            m_IsManualPlaying = false;
                            SetParam(enmParamID.Stop, enmPlayMode.Sync);
                        }
                        else
                        {
                            // Overrides the paused state so listeners keep seeing Running while
                            // stepping, matching GetValue GraphState.
                            gs = (int)enmVPGraphState.Running;
                            SetParam(enmParamID.Position, pos);
                        }
                    }
                }

                // StateChange receives the state read at the start of the handler, or Running
                // during manual stepping.
                if (ev == (int)clsVideoPlaybackElecard.enmGraphEventEx.StateChanged)
                {
                    if (StateChange != null)
                        StateChange((enmVPGraphState)gs);
                    if (m_bLogGraphState)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME,
                                                  "CallbackNotifyEvent", "State changed: " + (enmVPGraphState)gs);
                }
                else if (ev == (int)clsVideoPlaybackElecard.enmGraphEventEx.Idle)
                {
                    // Position is read only when someone listens to Idle.
                    if (Idle != null)
                    {
                        double pos = Convert.ToDouble(GetParam(enmParamID.Position));
                        // Positions beyond the cached duration are clamped to it, so listeners
                        // never see a value past the end.
                        if (pos > m_StreamDuration)
                            pos = m_StreamDuration;
                        Idle(pos);
                    }
                }
                else if (ev == (int)clsVideoPlaybackElecard.enmGraphEventEx.Completed)
                {
                    // At end of stream the graph is stopped first; StateChange still receives the
                    // state read before the stop.
                    SetParam(enmParamID.Stop, enmPlayMode.Sync);

                    if (StateChange != null)
                        StateChange((enmVPGraphState)gs);
                    if (m_bLogGraphState)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME,
                                                  "CallbackNotifyEvent", "End of stream");
                }
            }

            // Lists with other than one entry are only logged; every ShowGraphEvent in them was
            // handled above.
            if (guidList.Count != 1)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME,
                                          "CallbackNotifyEvent", "guidList contains more than one element: " + guidList.Count);
        }

        /// <summary>
        /// Returns a new Bitmap the caller must dispose, or null on any failure; exceptions are
        /// logged, never rethrown. The grab mode is written to the control on every call, so the
        /// last mode used stays set.
        /// </summary>
        private object GetImageData()
        {
            Bitmap bmp = null;
            bool useVR = false;

            if (m_bLogFunctionExecute)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_SETVALUE, CLASS_TYPE, CLASS_NAME, "GetImageData", "");


            try
            {
                // FrameGrabber is kept; any other configured mode starts with the decoder.
                enmGrabMode grabMode = m_GrabMode == enmGrabMode.GRABMODE_FrameGrabber ?
                            enmGrabMode.GRABMODE_FrameGrabber : enmGrabMode.GRABMODE_VideoDecoder;
                SetParam(enmParamID.GrabToFileMode, grabMode);

                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();

                //get frame from grabber
                object prop = GetParam(enmParamID.GrabImageData);
                // A null grab means the first mode gave no frame; the renderer is tried once, and
                // useVR forces the vertical flip below.
                if (prop == null)
                {
                    grabMode = enmGrabMode.GRABMODE_VideoRenderer;
                    SetParam(enmParamID.GrabToFileMode, grabMode);
                    prop = GetParam(enmParamID.GrabImageData);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_TYPE, CLASS_NAME,
                                              "GetImageData", "VideoRenderer used, FrameGrabber not available");
                    useVR = true;
                }
                long diff = sw.ElapsedMilliseconds;
                if (m_bLogFunctionExecute)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_TIMING, CLASS_TYPE, CLASS_NAME,
                                              "GetImageData", "Time for grabbing: " + diff);

                if (prop != null)
                {
                    // The grab parameter yields the address of a native block holding a
                    // BITMAPINFOHEADER followed directly by the pixel bytes.
                    int intptr = (int)Convert.ToInt64(prop);
                    IntPtr pointer = new IntPtr(intptr);

                    Type structType = typeof(BITMAPINFOHEADER);
                    int iStructSize = Marshal.SizeOf(structType);

                    // Only the header is marshalled here; the pixel bytes are copied from the same
                    // address further down.
                    BITMAPINFOHEADER bmpInfoHeader = (BITMAPINFOHEADER)Marshal.PtrToStructure(pointer, structType);
                    PixelFormat pixelFormat = PixelFormat.Format32bppArgb;
                    // Only 24 and 32 bits per pixel are mapped; any other bit count keeps the
                    // 32-bit ARGB default.
                    switch (bmpInfoHeader.biBitCount)
                    {
                        case 24:
                            pixelFormat = PixelFormat.Format24bppRgb;
                            break;
                        case 32:
                            pixelFormat = PixelFormat.Format32bppArgb;
                            break;
                    }
                    int imgBytesLth = (int)bmpInfoHeader.biSizeImage;
                    int imgWidth = bmpInfoHeader.biWidth;
                    // A negative biHeight marks a top-down image; the absolute value gives the row
                    // count.
                    int imgHeight = bmpInfoHeader.biHeight < 0 ? -bmpInfoHeader.biHeight : bmpInfoHeader.biHeight;

                    // The image is flipped vertically for top-down headers, for FrameGrabber grabs
                    // and for every renderer fallback; only a bottom-up decoder grab is left as it
                    // is.
                    bool flipX = (bmpInfoHeader.biHeight < 0 || grabMode == enmGrabMode.GRABMODE_FrameGrabber) | useVR;

                    // The native block is read again below; BITMAPINFOHEADER has only value
                    // fields, so there are no marshalled substructures to release.
                    Marshal.DestroyStructure(pointer, structType);

                    try
                    {
                        using (Bitmap imageData = new Bitmap(imgWidth, imgHeight, pixelFormat))
                        {
                            // WriteOnly lock gives direct access to the bitmap's pixel memory at
                            // Scan0.
                            BitmapData bmpData = imageData.LockBits(new Rectangle(Point.Empty, imageData.Size), ImageLockMode.WriteOnly, imageData.PixelFormat);
                            try
                            {
                                // The block is copied as header plus image. Example: 720×576 at 24
                                // bits gives biSizeImage 1,244,160, so 1,244,200 bytes are read
                                // and the image part starts at offset 40.
                                byte[] buffer = new byte[imgBytesLth + iStructSize];
                                Marshal.Copy(pointer, buffer, 0, buffer.Length);
                                // Pixel bytes go to Scan0 as one contiguous run, relying on the
                                // native rows having the same layout and stride as the locked
                                // bitmap.
                                Marshal.Copy(buffer, iStructSize, bmpData.Scan0, imgBytesLth);
                            }
                            finally
                            {
                                imageData.UnlockBits(bmpData);
                                // Flipping happens after UnlockBits because RotateFlip cannot run
                                // on locked bits.
                                if (flipX)
                                    imageData.RotateFlip(RotateFlipType.RotateNoneFlipY);
                            }

                            //discard modified Elecard graph dimension. MediaInfo provides original dimensions in the desired color format
                            if (m_MediaInfo.ClipWidth != imageData.Width || m_MediaInfo.ClipHeight != imageData.Height)
                            {
                                // The image is scaled to the clip size reported by MediaInfo, so
                                // the result matches the stream's stored dimensions rather than
                                // the size the control produced.
                                bmp = clsAspectRatio.ResizeImage(imageData, new Size(m_MediaInfo.ClipWidth, m_MediaInfo.ClipHeight));
                                if (m_bLogFunctionExecute)
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_DEBUG, CLASS_NAME,
                                                          "GetImageData", $"Image resized from {imageData.Size} to {bmp.Size}");


                            }
                            else
                            {
                                // A clone is returned because the using block disposes imageData.
                                bmp = (Bitmap)imageData.Clone();
                            }

                            if (m_bLogFunctionExecute)
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME,
                                                      "GetImageData", "Image size: " + bmp.Size);
                        }
                    }
                    catch (Exception ex)
                    {
                        clsLogging.WriteException(clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME, "GetImageData", "", ex);
                    }
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME,
                                              "GetImageData", "Could not get image data");
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetImageData", "", ex);
            }
            // bmp stays null whenever a step above failed.
            return bmp;
        }

        #region IDisposable Members
        /// <summary>
        /// Stops playback, closes the file, detaches the window, unregisters and disposes the
        /// notify sink, then disposes the configuration and the control. Safe to call twice: with
        /// m_oPlayerConfig already null only the window handle is reset.
        /// </summary>
        private void DestroyElecardPlayer()
        {
            //main task: to stop the playback, otherwise no frames can be grabbed during preview

            try
            {
                if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                              "DestroyPlayer", "start");

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_VIDEO, CLASS_TYPE, CLASS_NAME,
                                          "DestroyPlayer", "instance = " + _m_instance);

                if (m_oPlayerConfig != null)
                {
                    if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                                  "DestroyPlayer", "Stopping playback");
                    // Stopping comes first so the control is no longer rendering when the file and
                    // window are released.
                    SetParam(enmParamID.Stop, enmPlayMode.Sync);
                    if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                                  "DestroyPlayer", "Closing file");
                    CloseFile();
                    if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                                  "DestroyPlayer", "Free window");
                    // Detaching the window before disposal keeps the control from drawing into a
                    // window it no longer owns.
                    SetParam(enmParamID.ParentWindow, IntPtr.Zero);

                    if (m_oCallback != null)
                    {
                        if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                                      "DestroyPlayer", "Disposing callback");
                        // The sink is unregistered before it is disposed, so the control holds no
                        // reference to a disposed object.
                        m_oPlayerConfig.UnRegisterFromNotifies(m_oCallback);
                        m_oCallback.Dispose(); m_oCallback = null;
                    }

                    if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                                  "DestroyPlayer", "Disposing player config");
                    m_oPlayerConfig.Dispose(); m_oPlayerConfig = null;

                    // Cleared here, so GetValue and SetValue refuse again until another Init.
                    m_IsVideoLoaded = false;
                    m_IsInitialized = false;
                    m_StreamFileName = "";

                    if (m_oPlayerCtrl != null)
                    {
                        if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                                      "DestroyPlayer", "Disposing player control");
                        m_oPlayerCtrl.Dispose(); m_oPlayerCtrl = null;
                    }
                }

                // Reset even when no configuration interface existed.
                m_hWndVideo = IntPtr.Zero;

                if (clsLogging.IsMsgEnabled(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE))
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_FUNCTIONS, CLASS_TYPE, CLASS_NAME,
                                              "DestroyPlayer", "End");
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "DestroyPlayer", "", ex);
            }
        }
        #endregion

        /// <summary>
        /// File and folder names used by Init and SearchAssembly to locate the player and its
        /// managed ConfigClasses assembly.
        /// </summary>
        private const string ELECARD_PLAYER = "mpegplayer.dll";
        private const string ELECARD_ASSEMBLY = "ConfigClasses";
        private const string ELECARD_SUBDIR = "elecard";
        private const string ELECARD_PREREQUISITE_HINT = "Hint: Is the \'Microsoft Visual C++ 2013 Redistributable\' " +
                                                         "installed? If not, please refer to the Confluence page " +
                                                         "\'Elecard Prerequisite: Microsoft Visual C++ 2013 Redistributable\' for installation instructions.";

        /// <summary>
        /// AssemblyResolve handler that supplies ConfigClasses.dll from the player folder; returns
        /// null for every other name so further resolvers and the default probing can try.
        /// </summary>
        private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // args.Name is a full assembly name with comma-separated parts; the first part is the
            // simple name. The log line joins all parts without separators.
            string[] args2 = args.Name.Split(',');
            string missingAssembly = args2[0];
            string s = "";
            for (int i = 0; i < args2.Length; i++) s = s + args2[i];
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME, "AssemblyResolve", s);
 
            // When ConfigClasses cannot be found, FileNotFoundException is thrown instead of
            // returning null, so loading fails with that name.
            if (missingAssembly == ELECARD_ASSEMBLY)
            {
                if (SearchAssembly(missingAssembly, out string asmPath))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME, "AssemblyResolve",
                                "Loading Assembly: " + Path.Combine(asmPath, "ConfigClasses.dll"));
                    // Assembly.LoadFile requires an absolute path, which SearchAssembly
                    // guarantees.
                    return System.Reflection.Assembly.LoadFile(Path.Combine(asmPath, "ConfigClasses.dll"));
                }
                else
                    throw new FileNotFoundException(args.Name);
            }

            return null;
        }
            

        /// <summary>
        /// Looks for ConfigClasses.dll in m_PathToElecard, the running assembly's folder and the
        /// elecard subfolder; on success asmPath holds the folder, otherwise an empty string.
        /// </summary>
        private bool SearchAssembly(string missingAssembly, out string asmPath)
        {
            if (missingAssembly == ELECARD_ASSEMBLY)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME, "AssemblyResolve",
                            m_PathToElecard + ", " + clsTech.GetAssLocation());

                //search for physical Dir of missingAssembly.dll using given preferredDir, current SearchDirectory as well as user's %appdata% Dir. returns the first existing path for missingAssembly.dll
                if (clsFH.SearchFile("ConfigClasses.dll", m_PathToElecard, Path.GetDirectoryName(clsTech.GetAssLocation()),
                                ELECARD_SUBDIR, clsFH.enmSearchFlags.Default, out asmPath))
                {
                    // A relative result is made absolute against the current directory before it
                    // is used and cached.
                    if (!Path.IsPathRooted(asmPath))
                        asmPath = Path.GetFullPath(asmPath);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_INTERNAL, CLASS_TYPE, CLASS_NAME, "AssemblyResolve",
                                "Assembly found: " + Path.Combine(asmPath, "ConfigClasses.dll"));

                    // save found path for later searches
                    m_PathToElecard = asmPath;
                    // The cached folder is searched first on the next resolve.
                    return true;
                }

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME, "AssemblyResolve",
                            "Assembly ConfigClasses not found");
                return false;
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CLASS_LOG_ERRORS, CLASS_TYPE, CLASS_NAME, "AssemblyResolve",
                                "Unknown Assembly: " + missingAssembly);
                // Names other than ConfigClasses are logged as unknown and never searched.
                asmPath = "";
                return false;
            }
        }


    }
}
