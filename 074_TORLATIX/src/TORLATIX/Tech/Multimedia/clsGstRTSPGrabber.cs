/*
 * Wraps a native RTSP player/recorder behind the program's video-grabber interfaces, forwarding
 * every real operation to static methods of gstreamerRTSP_API and turning their integer results
 * into enmRetCodes values. Init must run first: it makes sure the GStreamer native library can be
 * loaded (adding its bin folder to PATH if needed), sets GStreamer debug variables from the
 * RecorderSettings configuration, and pushes URL, latency and logging options before the native
 * Init. Live display, recording and frame grabbing then run against that one native pipeline.
 * Because every call is static, instances keep no native handle of their own and only hold the
 * window handle, capture file, stopwatch and cached image size. Features the pipeline does not
 * offer (audio, codecs, colour correction, overlay) answer with fixed values or do nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Diagnostics;

using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

using TORLATIX.Core;

namespace TORLATIX.Tech.Multimedia
{
    public class clsGstRTSPGrabber : IVideoGrabber, IBasicVideoGrabber
    {
        #region consts,...

        //Messages
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.DEBUG_ONLY;
        /// <summary>
        /// Passed as the class name in every log call so entries from this grabber can be filtered.
        /// </summary>
        private const String CLASS_NAME = "clsGstRTSPGrabber";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.DIGITE;

        // Extension of the recording file
        private const String RECORDING_FILE_EXTENSION = ".mp4";

        #endregion

        #region private variables
        // properties with public access
        #region public properties

        public string RTSPStreamURL
        {
            get { return m_RTSP_url; }
            set { m_RTSP_url = value; }
        }

        public int RTSPLatency
        {
            get { return m_RTSP_latency; }
            set { m_RTSP_latency = value; }
        }

        /// <summary>
        /// Default stream URL and latency. Only Init forwards these two values to the native side,
        /// so changing the properties after Init has no effect until Init runs again.
        /// </summary>
        private string m_RTSP_url = "rtsp://192.168.178.151/cam0_0";
        private int m_RTSP_latency = 200;

        #endregion
        #region private

        // for Video
        private IntPtr m_HWndVideo;

        //for recording
        private Stopwatch m_CaptureTime = new Stopwatch();
        /// <summary>
        /// Set only after a successful StartRecord, and read by RecordingFileSize; stays null until
        /// the first recording starts.
        /// </summary>
        private FileInfo m_CaptureFile = null;

        //for GetFrame
        private Size m_ImageSize = new Size(0, 0);

        // for instancecounting
        private static Int32 _m_instances = 0;
        /// <summary>
        /// Number of this instance, taken from the static counter in the constructor, so the first
        /// instance gets 1, the second 2 and so on; it only appears in log messages.
        /// </summary>
        private Int32 _m_instance;

        private String m_recordingFileExtension = RECORDING_FILE_EXTENSION;

        #endregion
        #endregion
        #region public functions

        #region constructor
        public clsGstRTSPGrabber()
        {
            // The counter is never decremented, so numbers keep rising for the life of the process
            // even when earlier instances are gone.
            _m_instances++;
            this._m_instance = _m_instances;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, clsCore.enmClassTypes.DIGITE, CLASS_NAME, CLASS_NAME, "creating instance: " + _m_instance);


        }
        #endregion
        #region general

        public bool AutoStopDevice
        {
            set
            {
                // not used
            }
            get
            {
                // Always reports true and ignores assignments.
                return true;
            }
        }

        public string DeviceName
        {
            get
            {
                return "gstreamer RTSP";
            }
            set
            {
                // not used
            }

        }

        public IntPtr HWndVideo
        {
            get
            {
                return m_HWndVideo;
            }
        }

        #endregion
        #region Init & Close

        public enmVideoLicenses EnabledLicenses
        {
            set { }
        }

        /// <summary>
        /// Returns ERR_NODEVICES when the native library cannot be reached even after the PATH
        /// repair, ERR_INIT_GRABBER when the native Init returns non-zero, EXCEPTION when anything
        /// else throws, and OK otherwise.
        /// </summary>
        public enmRetCodes Init(IntPtr hWnd)
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_INSTANCE, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "Init", "instance = " + this._m_instance);


                try
                {
                    // Calling into the native library is used as a load probe: if the library or
                    // its dependencies cannot be found, this call throws and the catch below tries
                    // to repair PATH.
                    gstreamerRTSP_API.GetState();
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                    , "Init", "", ex);
                    String path = Environment.GetEnvironmentVariable("PATH");
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERROR, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                    , "Init", "Maybe gstreamer is missing or it is not included in PATH");
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_ONLY, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                    , "Init", "PATH=" + path);
                    try
                    {
                        // Without this variable the code has no other place to look, so Init gives
                        // up with ERR_NODEVICES.
                        String strGstreamerRoot = System.Environment.GetEnvironmentVariable("GSTREAMER_1_0_ROOT_X86");
                        if (strGstreamerRoot == null)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.WARNING, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                            , "Init", "Environment variable GSTREAMER_1_0_ROOT_X86 not found. gstreamer is not installed");
                            return enmRetCodes.ERR_NODEVICES;
                        }
                        else
                        {
                            String path2 = Environment.GetEnvironmentVariable("PATH");
                            // The check is against the root string itself, so any PATH entry that
                            // contains it counts as present. Example: root C:\gst gives a new PATH
                            // of C:\gst\bin;followed by the old PATH.
                            if (!path2.Contains(strGstreamerRoot))
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_ONLY, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                                , "Init", "Environment variable GSTREAMER_1_0_ROOT_X86 found: " + strGstreamerRoot);
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_ONLY, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                                , "Init", "Adding gstreamer path to environment PATH");
                                strGstreamerRoot = System.IO.Path.Combine(strGstreamerRoot, @"bin");
                                path2 = strGstreamerRoot + ";" + path2;
                                // The change only affects this process's environment, which is
                                // what the native loader searches on the retry below.
                                System.Environment.SetEnvironmentVariable("PATH", path2);
                            }
                            //try again
                            gstreamerRTSP_API.GetState();
                        }

                    }
                    catch (Exception exCatch)
                    {
                        clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                         , "Init", "", exCatch);
                        return enmRetCodes.ERR_NODEVICES;
                    }
                }

                //PATH for GStreamer.dll,GstCheck.dll,GstControllerSharp.dll,GstControllerSharpHelper.dll,GstNetSharp.dll,GstVideoSharp.dll,GstVideoSharpSdk.dll
                // are to be included in the PATH variables of your operating system. You can write DLLs to directory where you saved your executables.
                TORLATIX.Core.clsConfiguration cfgStream = new TORLATIX.Core.clsConfiguration("RecorderSettings");
                String LogPath = cfgStream.GetString("gstreamerRTSP", "LogPath", "").Trim();
                String LogLevels = cfgStream.GetString("gstreamerRTSP", "LogLevels", "").Trim();
                // Set before the native Init call so the GStreamer debug settings are already in
                // the environment when the native side starts up; an empty LogLevels string is
                // written as well.
                System.Environment.SetEnvironmentVariable("GST_DEBUG", LogLevels);
                // Debug dot files and the log file are only directed to LogPath when it is
                // non-empty and already exists; otherwise both variables are set to empty strings.
                if ((LogPath.Length > 0) && System.IO.Directory.Exists(LogPath))
                {
                    System.Environment.SetEnvironmentVariable("GST_DEBUG_DUMP_DOT_DIR", LogPath);
                    System.Environment.SetEnvironmentVariable("GST_DEBUG_FILE", System.IO.Path.Combine(LogPath, "gstRTSP_Log.txt"));
                }
                else
                {
                    System.Environment.SetEnvironmentVariable("GST_DEBUG_DUMP_DOT_DIR", "");
                    System.Environment.SetEnvironmentVariable("GST_DEBUG_FILE", "");
                }


                gstreamerRTSP_API.SetRTSP_url(m_RTSP_url);
                gstreamerRTSP_API.SetRTSP_latency(m_RTSP_latency);
                // A value of 0 or less (the default when the key is missing) skips the call and
                // leaves the native connect timeout unchanged.
                int timeoutMs = cfgStream.GetInt("gstreamerRTSP", "ConnectTimeout", 0);
                if (timeoutMs > 0)
                {
                    gstreamerRTSP_API.SetRTSP_connect_timeout(timeoutMs);
                }
                gstreamerRTSP_API.SetLogInDebugMonitor(cfgStream.GetBool("gstreamerRTSP", "LogInDebugMonitor", true));
                gstreamerRTSP_API.SetLogGstreamerDebugInDebugMonitor(cfgStream.GetBool("gstreamerRTSP", "LogGstreamerDebugInDebugMonitor", false));
                gstreamerRTSP_API.SetLogBusMessages(cfgStream.GetBool("gstreamerRTSP", "LogBusMessages", false));
                gstreamerRTSP_API.SetUseVideotestsrc(cfgStream.GetBool("gstreamerRTSP", "UseVideotestsrc", false));

                // Stored before the native Init so HWndVideo reflects the window Init was given
                // even if the native call then fails.
                m_HWndVideo = hWnd;

                // The native side reports success as 0; any other value is treated as an init
                // failure without further detail.
                if (gstreamerRTSP_API.Init(m_HWndVideo) != 0)
                {
                    return enmRetCodes.ERR_INIT_GRABBER;
                }
                else
                {
                    return enmRetCodes.OK;
                }
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "Init", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        public void Close()
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_INSTANCE, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "Close", "instance = " + this._m_instance);

                // Exceptions are logged and swallowed, so callers get no signal that closing
                // failed.
                gstreamerRTSP_API.Close();
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "Close", "", exCatch);
            }
        }

        #endregion
        #region "Start- und Playstatus"

        public enmRetCodes StartDevice()
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_INSTANCE, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "StartDevice", "instance = " + this._m_instance);

                // Non-zero native result maps to the generic ERROR code, not to a more specific
                // one.
                if (gstreamerRTSP_API.StartDevice() != 0)
                    return enmRetCodes.ERROR;
                else
                    return enmRetCodes.OK;
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "StartDevice", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        public enmRetCodes StopDevice()
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG_INSTANCE, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "StopDevice", "instance = " + this._m_instance);

                if (gstreamerRTSP_API.StopDevice() != 0)
                    return enmRetCodes.ERROR;
                else
                    return enmRetCodes.OK;
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "StopDevice", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        #endregion
        #region Live

        public enmRetCodes StartLiveVideo(IntPtr hwnd)
        {
            try
            {
                // Replaces the window handle stored by Init, so HWndVideo always returns the
                // handle of the most recent Init or StartLiveVideo call.
                m_HWndVideo = hwnd;
                if (gstreamerRTSP_API.StartLiveVideo(m_HWndVideo) == 0)
                    return enmRetCodes.OK;
                else
                    return enmRetCodes.ERROR;
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                        , "StartLiveVideo", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        public enmRetCodes StopLiveVideo()
        {
            try
            {

                if (gstreamerRTSP_API.StopLiveVideo() == 0)
                    return enmRetCodes.OK;
                else
                    return enmRetCodes.ERROR;
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                        , "StopLiveVideo", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        /// <summary>
        /// Painting is left to the native side, which was given the window handle.
        /// </summary>
        public void Repaint()
        {
            //nothing to do
        }

        public double AspectRatio
        {
            // Fixed at 1.0 regardless of the stream; the setter ignores the value.
            get { return 1.0; }
            set { }
        }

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
            get
            {
                return false;
            }
            set
            { }
        }

        public int LiveVideoDeinterlaceMethod
        {
            get
            {
                return 0;
            }
            set
            { }
        }

        /// <summary>
        /// Reports a 0 to 100 range for any parameter even though ColorCorrectionSupport returns
        /// NONE and the set and get methods do nothing.
        /// </summary>
        public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max)
        {
            min = 0;
            max = 100;
        }

        public enmColorCorrections ColorCorrectionSupport()
        {
            return enmColorCorrections.NONE;
        }

        public void ColorCorrectionSetValue(enmColorCorrections param, int value)
        { }

        public int ColorCorrectionGetValue(enmColorCorrections param)
        {

            return 0;
        }

        public int ColorCorrectionGetDefault(enmColorCorrections param)
        {

            return 0;
        }

        #endregion
        #region audio handling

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

        public double AudioInputLevel
        {
            get
            {
                return 0;
            }
            set
            { }
        }

        /// <summary>
        /// All levels are reported as 0 because AudioLevelFeaturesAvailable and AudioDevicePresent
        /// are false.
        /// </summary>
        public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR)
        {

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
            { return ""; }
            set
            { }
        }

        #endregion
        #region Recording

        /// <summary>
        /// Filename is passed by reference because the method may append the extension, and the
        /// caller sees the final name. The constant RECORDING_FILE_EXTENSION decides the suffix,
        /// not the RecordingFileExtension property.
        /// </summary>
        public enmRetCodes StartRecord(ref string Filename)
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "StartRecord", "File: " + Filename);

                //check the file extension
                if (!Path.HasExtension(Filename))        // 01.09.2021 - file has no extension
                    Filename += RECORDING_FILE_EXTENSION;
                else                                // file has some other extension
                    if (Path.GetExtension(Filename) != RECORDING_FILE_EXTENSION) // 01.09.2021 - file has other extension
                        Filename += RECORDING_FILE_EXTENSION;
                // in case of perfect fit it is not necessary to add the file extension

                int iRes = gstreamerRTSP_API.StartRecord(Filename);
                // Examples of the name handling above: clip becomes clip.mp4, clip.avi becomes
                // clip.avi.mp4, clip.mp4 stays unchanged. The comparison is case-sensitive, so
                // clip.MP4 becomes clip.MP4.mp4.
                if (iRes != 0)   
                    return enmRetCodes.ERROR;
                else 
                  {
                    // The capture file and stopwatch are only touched after the native side
                    // accepted the file, so a failed start leaves the previous capture file in
                    // place.
                    m_CaptureFile = new FileInfo(Filename);
                    m_CaptureTime.Reset();
                    m_CaptureTime.Start();
                    return enmRetCodes.OK;
                }
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "StartRecord", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        public enmRetCodes PauseRecord()
        {
            try
            {
                if (gstreamerRTSP_API.PauseRecord() != 0)
                    return enmRetCodes.ERROR;

                // The stopwatch is stopped only after the native pause succeeded, so a failed
                // pause leaves it running.
                m_CaptureTime.Stop();

                return enmRetCodes.OK;
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "PauseRecord", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        public enmRetCodes ResumeRecord()
        {
            try
            {
                if (gstreamerRTSP_API.ResumeRecord() != 0)
                    return enmRetCodes.ERROR;

                // Start on a stopped Stopwatch continues from the elapsed time already
                // accumulated, so paused spans are not counted.
                m_CaptureTime.Start();

                return enmRetCodes.OK;
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "ResumeRecord", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        public enmRetCodes StopRecord()
        {
            try
            {
                // Stopped before the native call, so the stopwatch halts even when the native stop
                // fails or throws.
                m_CaptureTime.Stop();

                if (gstreamerRTSP_API.StopRecord() != 0)
                    return enmRetCodes.ERROR;
                else
                    return enmRetCodes.OK;
            }
            catch (Exception exCatch)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                , "StopRecord", "", exCatch);
                return enmRetCodes.EXCEPTION;
            }
        }

        /// <summary>
        /// Time comes from the native side in milliseconds, not from m_CaptureTime; if the call
        /// throws, zero is reported.
        /// </summary>
        public TimeSpan RecordingTime
        {
            get
            {
                try
                {
                    UInt32 ms = gstreamerRTSP_API.GetRecordingTime();
                    return TimeSpan.FromMilliseconds(ms);
                }
                catch
                {
                    return TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Returns the current size of the last started recording in mebibytes, or 0 when no
        /// recording has been started or the file does not exist yet.
        /// </summary>
        public double RecordingFileSize
        {
            get
            {

                if (m_CaptureFile != null)
                {
                    // FileInfo caches its data, so Refresh is needed to see the size grow while
                    // recording.
                    m_CaptureFile.Refresh();
                    if (m_CaptureFile.Exists)
                        return (m_CaptureFile.Length / 1048576.0); // in MB
                }
                return 0;
            }
        }

        public bool RecordingFileSizeAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Stored and returned, but StartRecord uses the constant extension instead of this value.
        /// </summary>
        public String RecordingFileExtension
        {
            get
            {
                return m_recordingFileExtension;
            }
            set
            {
                m_recordingFileExtension = value;
            }
        }

        #endregion
        #region Picture Grabbing

        public List<KeyValuePair<string, string>> GetEncoderProperties()
        {
            return null;
        }

        public enmPictureTypes GetPictureTypes()
        {
            return enmPictureTypes.BITMAP;
        }

        /// <summary>
        /// Writes the present frame (GetFrame) as a bitmap, the picture type the grabber offers.
        /// </summary>
        public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
        {
            // PictureType and Quality are ignored and Filename is not changed; the frame is always
            // written as BMP. The using block disposes the copied frame after saving, and a null
            // frame (no data yet or an exception in GetFrame) gives ERROR.
            using (Bitmap frame = GetFrame())
            {
                if (frame == null)
                    return enmRetCodes.ERROR;
                frame.Save(Filename, ImageFormat.Bmp);
            }
            return enmRetCodes.OK;
        }

        public int MinFrameIntervall
        {
            // Fixed value reported to callers; this class does not enforce it itself.
            get { return 200; }
        }

        /// <summary>
        /// Returns a new bitmap that owns its pixels, or null when the native side has no frame or
        /// anything throws; the caller owns and must dispose the result.
        /// </summary>
        public System.Drawing.Bitmap GetFrame()
        {
            try
            {
                int width = 0;
                int height = 0;

                // The native side also reports the frame size; the pointer refers to memory owned
                // by the native side.
                IntPtr pData = gstreamerRTSP_API.GetFrame(out width, out height);

                if (pData == IntPtr.Zero)
                    return null;

                // pData ist nur für diesen Aufruf gültig. Danach ist der Speicher wieder frei.
                // d.h. Wir müssen Kopieren!

                // Achung! gstreamer packt die Zeilen kompakt in den Speicher. 
                // GDI+ verwendet "DWORD alignment". Daher funktioniert
                // ein einfaches memcpy nicht.

                using (Bitmap im = new Bitmap(width, height, width * 3, PixelFormat.Format24bppRgb
                        , pData))
                {
                    // Second bitmap with its own memory, so the returned image stays valid after
                    // the native buffer is released.
                    Bitmap im2 = new Bitmap(im.Width, im.Height, im.PixelFormat);

                    // Both bitmaps are locked in the same pixel format so the raw rows can be
                    // copied byte for byte.
                    BitmapData data1 = im.LockBits(new Rectangle(0, 0, im.Width, im.Height),
                        ImageLockMode.ReadOnly, im.PixelFormat);
                    BitmapData data2 = im2.LockBits(new Rectangle(0, 0, im2.Width, im2.Height),
                        ImageLockMode.WriteOnly, im2.PixelFormat);

                    // The byte count is the source stride times the number of rows, i.e. the whole
                    // locked source image.
                    clsWinAPI.CopyMemory(data2.Scan0, data1.Scan0, (UInt32)(data1.Stride * data1.Height));

                    im.UnlockBits(data1);
                    im2.UnlockBits(data2);

                    // Called after the copy, while nothing reads pData any more; the wrapping
                    // bitmap im is disposed by the using block when the method returns.
                    gstreamerRTSP_API.GetFrameReleaseObjects();

                    return im2;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DIGITE, CLASS_NAME
                        , "GetFrame", "", ex);
                return null;
            }
        }

        #endregion
        #region codec support

        #region common, for AVCapture

        public String[] GetCodecs()
        {
            return new String[0];
        }

        public String Codec
        {
            get
            {
                return "";
            }
            set
            { }
        }

        public String[] GetCodecQualities()
        {
            // One empty entry rather than an empty array, unlike the other lists in this region.
            return new String[] { "" };
        }

        public int CodecQuality
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public bool CodecQualityAvailable
        {
            get { return false; }
        }

        public enmVideoCodecs AllowedCodecs
        {
            get
            {
                return enmVideoCodecs.NONE;
            }
            set { }
        }

        public void CodecConfigDlg()
        {
        }

        public bool CodecConfigDlgAvailable
        {
            get { return false; }
        }

        #endregion
        #region colorspace, input channel

        public String[] GetVideoNorms()
        {
            return new String[0];
        }

        public String VideoNorm
        {
            get { return ""; }
            set { }
        }

        public String[] GetInputChannelNames()
        {
            return new String[0];
        }

        public String InputChannel
        {
            get { return ""; }
            set { }
        }

        public String[] GetVideoFormats()
        {
            return new String[0];
        }

        public String VideoFormat
        {
            get { return ""; }
            set { }
        }

        public int Bitrate
        {
            get
            {
                // Fixed value; the setter ignores input and BitrateAvailable reports false, so the
                // range below is informational only.
                return 2000000;
            }
            set
            {
                // not used
            }
        }

        public void GetBitrateRange(out int min, out int max)
        {

            min = 300000;
            max = 6000000;
        }

        public bool BitrateAvailable
        {
            get
            { return false; }
        }

        public bool FramerateAvailable
        {
            get
            {
                return false;
            }
        }

        public String[] GetFramerates()
        {
            return new String[0];
        }

        public String Framerate
        {
            get { return ""; }
            set { }
        }

        #endregion
        #endregion
        #region misc

        /// <summary>
        /// The native integer state is cast straight to enmGrabberStates, so both sides must use
        /// the same numbering. If the call throws, for example because the native library cannot be
        /// loaded, NOT_INITIALIZED is returned.
        /// </summary>
        public enmGrabberStates State
        {
            get
            {
                try
                {
                    return (enmGrabberStates)gstreamerRTSP_API.GetState();
                }
                catch
                {
                    return enmGrabberStates.NOT_INITIALIZED;
                }
            }
        }

        public bool DeviceRemoved
        {
            get
            {

                return false;
            }
        }

        /// <summary>
        /// The size is fetched from the native side on first use and cached once known; while the
        /// native call reports false the size stays 0 × 0 and is asked for again on the next read.
        /// After that it never changes for this instance.
        /// </summary>
        public System.Drawing.Size ImageSize
        {
            get
            {
                int width, height;
                if (m_ImageSize.IsEmpty)
                {
                    // gibt es denn das Video schon?
                    if (gstreamerRTSP_API.GetVideoFrameSize(out width, out height))
                    {
                        m_ImageSize = new Size(width, height);
                    }
                }

                return m_ImageSize;
            }
        }

        public System.Drawing.Size LiveDisplaySize
        {
            get
            {
                // Always 0 × 0; no display size is tracked here.
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Only SAVE_GSTREAMER_PIPE_GRAPH does anything, and even then FUNCTION_N_A is returned.
        /// GStreamer writes such graph files to the GST_DEBUG_DUMP_DOT_DIR folder, which Init sets
        /// from the configured LogPath or clears.
        /// </summary>
        public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2)
        {
            if (f == enmGrabberFunctions.SAVE_GSTREAMER_PIPE_GRAPH)
                gstreamerRTSP_API.SavePipelineGraph();

            return enmRetCodes.FUNCTION_N_A;

        }

        public int QueryFeature(enmGrabberFeatures f, int i1)
        {
            // Every feature query answers 0.
            return 0;
        }
        #endregion
        #region Captionoverlay - nur wegen Interface vorhanden

        /// <summary>
        /// The overlay members below answer fixed values and do nothing, and ovlOverlayAvailable
        /// reports false.
        /// </summary>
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

        public void ovlWriteText(int col, int row, String Text)
        {
        }

        public void ovlSetDefaultColor(System.Drawing.Color textColor, System.Drawing.Color textBackColor)
        {
        }

        public void ovlWriteTextWithColor(System.Drawing.Color textColor, System.Drawing.Color textBackColor, int col, int row, String Text)
        {
        }

        public void ovlDeleteText(int col, int row, int length)
        {
        }

        public bool ovlEnable
        {
            set
            {
            }
            get
            {
                return false;
            }
        }

        public bool ovlAutoUpdate
        {
            get
            {
                // Reports true although no overlay is available; the setter ignores the value.
                return true;
            }
            set
            {
            }
        }

        public int ovlTextBackIntensity
        {
            get
            {
                return 255;
            }
            set
            {
            }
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
            // Column and row to pixel factors are fixed at 1.
            get { return 1; }
        }

        public float ovlRowToPixel
        {
            get { return 1; }
        }

        public Color TransparentColor
        {
            get { return System.Drawing.Color.Transparent; }
        }

        /// <summary>
        /// GDI overlay objects are accepted and ignored, matching ovlGDIAvailable returning false.
        /// </summary>
        public void GDIObjectDraw(GDIObject go) { }

        public void GDIObjectRemove(GDIObject go) { }

        public void GDIObjectMove(GDIObject go, Size ContainerSize, Point Pos) { }

        public void GDIObjectSetValue(GDIObject go, int valIndex, float value) { }
        #endregion
        #endregion
    }
}
