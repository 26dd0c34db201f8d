// TORLATIX.Tech.Multimedia.clsVCR: the video recorder that VX's recorder wraps (113 TorlatixVideoRecorder, settings
// dialog, video container) and that the camera COMM draws on (061, through IclsVCR), written from their calls. It
// opens the grabber of the chosen device, keeps the recording's state (record, pause, resume, stop), names the
// recording file, counts its time without the pauses and writes the video index file beside it (one line per
// distance, as the COMM hands it on). It opens the grabbers this assembly holds by the device name each reports;
// of them it lists those whose hardware check finds them, the software OSD renderer when the recorder settings
// enable it and the RTSP camera when they name its stream (its grabber is given that stream and latency).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

namespace TORLATIX.Tech.Multimedia
{
    public class clsVCR : IclsVCR
    {
        private const string CLASSNAME_LOG = "clsVCR";
        /// <summary>The settings document of the recorder (the grabbers keep their last input there too).</summary>
        internal const string SETTINGS_DOC = "RecorderSettings";

        private static int s_Instances;

        private IVideoGrabber m_Grabber;
        private IntPtr m_hWnd;
        private string m_DeviceName = "";
        private enmVideoLicenses m_EnabledLicenses = enmVideoLicenses.vlDefault;
        private readonly Stopwatch m_RecordWatch = new Stopwatch();
        private string m_IndexFile;

        public clsVCR()
        {
            InstanceID = ++s_Instances;
        }

        public int InstanceID { get; }
        public event VCREventHandler SomethingHappened;

        /// <summary>The grabbers of this assembly, by the device name each reports.</summary>
        private static readonly System.Collections.Generic.Dictionary<string, Func<IVideoGrabber>> Grabbers =
            new System.Collections.Generic.Dictionary<string, Func<IVideoGrabber>>(StringComparer.OrdinalIgnoreCase)
            {
                { "OSD_Renderer", () => new clsOSDRenderer() },
                { "gstreamer RTSP", NewRtspGrabber },
                { "Ibak SoftControl", () => new clsMiveZaVideo() },
                { "rauschTab", () => new clsRauschTab() },
            };

        /// <summary>The RTSP camera's grabber on the stream and latency the recorder settings name (the grabber's own where they name none).</summary>
        private static IVideoGrabber NewRtspGrabber()
        {
            var cfg = new clsConfiguration(RecorderSettings.DocumentName);
            var grabber = new clsGstRTSPGrabber();
            grabber.RTSPStreamURL = cfg.GetString(RecorderSettings.sGstreamerRTSP, RecorderSettings.kRTSPStream, grabber.RTSPStreamURL);
            grabber.RTSPLatency = cfg.GetInt(RecorderSettings.sGstreamerRTSP, RecorderSettings.kRTSPLatency, grabber.RTSPLatency);
            return grabber;
        }

        /// <summary>
        /// The devices to choose from: those whose hardware check finds them, the OSD renderer where the recorder settings
        /// enable it, and the RTSP camera where they name its stream.
        /// </summary>
        public string[] DeviceNames
        {
            get
            {
                var names = new System.Collections.Generic.List<string>();
                var cfg = new clsConfiguration(RecorderSettings.DocumentName);
                if (clsMiveZaVideo.CheckHardware() == enmRetCodes.OK) names.Add("Ibak SoftControl");
                if (clsRauschTab.CheckHardware() == enmRetCodes.OK) names.Add("rauschTab");
                if (cfg.GetBool(RecorderSettings.sCommon, RecorderSettings.kEnableOSDRenderer, false))
                    names.Add("OSD_Renderer");
                if (cfg.GetString(RecorderSettings.sGstreamerRTSP, RecorderSettings.kRTSPStream, "") != "") names.Add("gstreamer RTSP");
                return names.ToArray();
            }
        }

        public string DeviceName
        {
            get => m_Grabber != null ? m_Grabber.DeviceName : m_DeviceName;
            set => m_DeviceName = value ?? "";
        }

        public enmVideoLicenses EnabledLicenses
        {
            get => m_EnabledLicenses;
            set { m_EnabledLicenses = value; if (m_Grabber != null) m_Grabber.EnabledLicenses = value; }
        }

        public object GrabberObject => m_Grabber;
        public IVideoGrabber GrabberDevice => m_Grabber;

        /// <summary>The grabber of a device, or null where this assembly holds none of that name.</summary>
        protected virtual IVideoGrabber CreateGrabber(string deviceName) => Grabbers.TryGetValue(deviceName, out Func<IVideoGrabber> make) ? make() : null;

        /// <summary>Opens the grabber of DeviceName on the window; a second call with another window re-opens it there.</summary>
        public enmRetCodes Init(IntPtr hWnd)
        {
            m_hWnd = hWnd;
            if (m_Grabber == null)
            {
                m_Grabber = CreateGrabber(m_DeviceName);
                if (m_Grabber == null)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.cTechMultimedia, CLASSNAME_LOG, "Init",
                        "no video device: \"" + m_DeviceName + "\"");
                    return enmRetCodes.ERR_NODEVICES;
                }
                m_Grabber.DeviceName = m_DeviceName;
                m_Grabber.EnabledLicenses = m_EnabledLicenses;
            }
            return m_Grabber.Init(hWnd);
        }

        public enmGrabberStates State => m_Grabber == null ? enmGrabberStates.None : m_Grabber.State;

        /// <summary>The recorder records on one line (0).</summary>
        public int RecordingLineCount => 1;

        /// <summary>The line the recording goes to.</summary>
        public int RecordingLine { get; set; }

        /// <summary>The state of a recording line: the recorder records on one line, the one it was started on (0).</summary>
        public enmGrabberStates RecordingLineState(int line)
            => line == 0 ? State & (enmGrabberStates.Recording | enmGrabberStates.RecordingPaused) : enmGrabberStates.eIdle;

        bool Has(enmGrabberStates s) => (State & s) == s;

        public enmRetCodes StartDevice()
        {
            if (m_Grabber == null) return enmRetCodes.ret_NotInitialized;
            enmRetCodes rc = m_Grabber.StartDevice();
            if (rc != enmRetCodes.OK) return rc;
            rc = m_Grabber.StartLiveVideo(m_hWnd);
            if (rc == enmRetCodes.OK) SomethingHappened?.Invoke(EventTypes.UserEvent, 0);
            return rc;
        }

        public enmRetCodes StopLiveVideo() => m_Grabber == null ? enmRetCodes.ret_NotInitialized : m_Grabber.StopLiveVideo();

        public enmRetCodes StopDevice()
        {
            if (m_Grabber == null) return enmRetCodes.ret_NotInitialized;
            if (Has(enmGrabberStates.Recording) || Has(enmGrabberStates.RecordingPaused)) StopRecord();
            return m_Grabber.StopDevice();
        }

        public void Close()
        {
            if (m_Grabber == null) return;
            m_Grabber.Close();
            m_Grabber = null;
        }

        public void Repaint() => m_Grabber?.Repaint();

        /// <summary>
        /// Starts recording into fileName, given the grabber's extension where it has another; fileName comes back as the
        /// name recorded to. Only a live device that is not recording yet starts.
        /// </summary>
        public enmRetCodes StartRecord(ref string fileName)
        {
            if (m_Grabber == null || !Has(enmGrabberStates.Initialized)) return enmRetCodes.ret_NotInitialized;
            if (Has(enmGrabberStates.Recording) || Has(enmGrabberStates.RecordingPaused)) return enmRetCodes.ret_FunctionNotAllowed;
            if (!Has(enmGrabberStates.LiveVideo)) return enmRetCodes.ret_FunctionNotAllowed;
            if (string.IsNullOrEmpty(fileName)) return enmRetCodes.InvalidParameter;

            string ext = m_Grabber.RecordingFileExtension;
            if (!string.IsNullOrEmpty(ext))
            {
                if (!ext.StartsWith(".")) ext = "." + ext;
                if (!string.Equals(Path.GetExtension(fileName), ext, StringComparison.OrdinalIgnoreCase))
                    fileName = Path.ChangeExtension(fileName, ext);
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

            string name = fileName;
            enmRetCodes rc = m_Grabber.StartRecord(ref name);
            if (rc != enmRetCodes.OK) return rc;
            fileName = name;
            m_RecordWatch.Restart();
            m_IndexFile = null;
            if (EnableVideoIndexFile)
            {
                m_IndexFile = Path.ChangeExtension(fileName, ".idx");
                File.WriteAllText(m_IndexFile, "");
            }
            return enmRetCodes.OK;
        }

        public enmRetCodes PauseRecord()
        {
            if (m_Grabber == null) return enmRetCodes.ret_NotInitialized;
            if (!Has(enmGrabberStates.Recording) || Has(enmGrabberStates.RecordingPaused)) return enmRetCodes.ret_FunctionNotAllowed;
            enmRetCodes rc = m_Grabber.PauseRecord();
            if (rc == enmRetCodes.OK) m_RecordWatch.Stop();
            return rc;
        }

        public enmRetCodes ResumeRecord()
        {
            if (m_Grabber == null) return enmRetCodes.ret_NotInitialized;
            if (!Has(enmGrabberStates.RecordingPaused)) return enmRetCodes.ret_FunctionNotAllowed;
            enmRetCodes rc = m_Grabber.ResumeRecord();
            if (rc == enmRetCodes.OK) m_RecordWatch.Start();
            return rc;
        }

        public enmRetCodes StopRecord()
        {
            if (m_Grabber == null) return enmRetCodes.ret_NotInitialized;
            if (!Has(enmGrabberStates.Recording) && !Has(enmGrabberStates.RecordingPaused)) return enmRetCodes.ret_FunctionNotAllowed;
            enmRetCodes rc = m_Grabber.StopRecord();
            if (rc == enmRetCodes.OK) m_RecordWatch.Stop();
            return rc;
        }

        /// <summary>The time recorded so far, pauses left out.</summary>
        public TimeSpan RecordingTime => m_RecordWatch.Elapsed;
        public double RecordingFileSize => m_Grabber == null ? 0 : m_Grabber.RecordingFileSize;
        public bool RecordingFileSizeAvailable => m_Grabber != null && m_Grabber.RecordingFileSizeAvailable;
        public string RecordingFileExtension => m_Grabber == null ? "" : m_Grabber.RecordingFileExtension;

        /// <summary>Whether a recording writes its index file (the distances along the video) beside it.</summary>
        public bool EnableVideoIndexFile { get; set; }

        /// <summary>Unit of the overlay distance (the COMM's SetDistanceUnit argument).</summary>
        public int OSDDistanceUnit { get; set; }
        public double OSDDistance { get; set; }

        /// <summary>Adds the distances at the present recording time to the index file of the recording.</summary>
        public void WriteToIndexFile(double lateralDistance, double mainDistance)
            => AppendIndexLine("D", mainDistance, lateralDistance);

        /// <summary>Adds the laser's calibration (slope and intercept of the pipe measurement) to the index file.</summary>
        public void WriteLaserCalibrationInfoToIndexFile(double slope, double intercept)
            => AppendIndexLine("L", slope, intercept);

        void AppendIndexLine(string kind, double v1, double v2)
        {
            if (m_IndexFile == null) return;
            File.AppendAllText(m_IndexFile, string.Join(";", kind,
                ((long)RecordingTime.TotalMilliseconds).ToString(CultureInfo.InvariantCulture),
                v1.ToString(CultureInfo.InvariantCulture), v2.ToString(CultureInfo.InvariantCulture)) + Environment.NewLine);
        }

        public enmPictureTypes GetPictureTypes() => m_Grabber == null ? enmPictureTypes.pctNone : m_Grabber.GetPictureTypes();

        public enmRetCodes GrabPicture(ref string fileName, enmPictureTypes pictureType, int quality)
            => m_Grabber == null ? enmRetCodes.ret_NotInitialized : m_Grabber.GrabPicture(ref fileName, pictureType, quality);

        public Bitmap GetFrame() => m_Grabber?.GetFrame();

        public string Framerate
        {
            get => m_Grabber == null ? "" : m_Grabber.Framerate;
            set { if (m_Grabber != null) m_Grabber.Framerate = value; }
        }

        public bool AudioSampleGrabberEnabled
        {
            get => m_Grabber != null && m_Grabber.AudioSampleGrabberEnabled;
            set { if (m_Grabber != null) m_Grabber.AudioSampleGrabberEnabled = value; }
        }

        public void GetAudioLevels(ref int left, ref int right, ref int avgLeft, ref int avgRight)
        {
            if (m_Grabber == null) { left = right = avgLeft = avgRight = 0; return; }
            m_Grabber.AudioGetRecLevels(out left, out right, out avgLeft, out avgRight);
        }

        /// <summary>Shows the device's own settings (its properties page).</summary>
        public void DeviceConfigDlg() => m_Grabber?.ExecuteFunction(enmGrabberFunctions.GFCT_SHOW_PROPERTIES, null, null);

        /// <summary>Clears the recorder's saved settings (device, input, picture settings).</summary>
        public static void ResetSettings()
        {
            clsConfiguration cfg = new clsConfiguration(SETTINGS_DOC);
            foreach (string section in cfg.GetSectionNames(true))
                cfg.DeleteSection(section);
        }

        public Size ImageSize => m_Grabber == null ? Size.Empty : m_Grabber.ImageSize;
        public int ImageWidth => ImageSize.Width;
        public int ImageHeight => ImageSize.Height;
        public Size LiveDisplaySize => m_Grabber == null ? Size.Empty : m_Grabber.LiveDisplaySize;
        public double AspectRatio => m_Grabber == null ? 0 : m_Grabber.AspectRatio;
        public double DisplayAspectRatio => m_Grabber == null ? 0 : m_Grabber.DisplayAspectRatio;

        public string InputChannel
        {
            get => m_Grabber == null ? "" : m_Grabber.InputChannel;
            set { if (m_Grabber != null) m_Grabber.InputChannel = value; }
        }

        public string[] GetInputChannelNames() => m_Grabber == null ? new string[0] : m_Grabber.GetInputChannelNames();

        /// <summary>Closes the present grabber and opens that of another device on the same window.</summary>
        public void ChangeGrabberDevice(string deviceName, int fontSize)
        {
            Close();
            DeviceName = deviceName;
            if (Init(m_hWnd) == enmRetCodes.OK)
                m_Grabber.ExecuteFunction(enmGrabberFunctions.OVL_SET_FONTSIZE, fontSize, null);
        }

        public enmRetCodes ExecuteFunction(enmGrabberFunctions function, object o1, object o2)
            => m_Grabber == null ? enmRetCodes.ret_NotInitialized : m_Grabber.ExecuteFunction(function, o1, o2);

        public bool ovlEnable
        {
            get => m_Grabber != null && m_Grabber.ovlEnable;
            set { if (m_Grabber != null) m_Grabber.ovlEnable = value; }
        }

        public bool ovlAutoUpdate
        {
            get => m_Grabber != null && m_Grabber.ovlAutoUpdate;
            set { if (m_Grabber != null) m_Grabber.ovlAutoUpdate = value; }
        }

        public bool ovlGDIAvailable => m_Grabber != null && m_Grabber.ovlGDIAvailable;
        public bool ovlTextBackIntensityAvailable => m_Grabber != null && m_Grabber.ovlTextBackIntensityAvailable;

        public int ovlTextBackIntensity
        {
            get => m_Grabber == null ? 0 : m_Grabber.ovlTextBackIntensity;
            set { if (m_Grabber != null) m_Grabber.ovlTextBackIntensity = value; }
        }

        public int ovlCols => m_Grabber == null ? 0 : m_Grabber.ovlCols;
        public int ovlRows => m_Grabber == null ? 0 : m_Grabber.ovlRows;
        public float ovlColToPixel => m_Grabber == null ? 0 : m_Grabber.ovlColToPixel;
        public float ovlRowToPixel => m_Grabber == null ? 0 : m_Grabber.ovlRowToPixel;
        public Color TransparentColor => m_Grabber == null ? Color.Transparent : m_Grabber.TransparentColor;
        public void ovlCls() => m_Grabber?.ovlCls();
        public void ovlSetDefaultColor(Color textColor, Color textBackColor) => m_Grabber?.ovlSetDefaultColor(textColor, textBackColor);
        public void ovlWriteText(int col, int row, string text) => m_Grabber?.ovlWriteText(col, row, text);
        public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string text)
            => m_Grabber?.ovlWriteTextWithColor(textColor, textBackColor, col, row, text);
        public void GDIObjectDraw(GDIObject go) => m_Grabber?.GDIObjectDraw(go);
        public void GDIObjectRemove(GDIObject go) => m_Grabber?.GDIObjectRemove(go);
        public void GDIObjectMove(GDIObject go, Size containerSize, Point pos) => m_Grabber?.GDIObjectMove(go, containerSize, pos);
        public void GDIObjectSetValue(GDIObject go, int valIndex, float value) => m_Grabber?.GDIObjectSetValue(go, valIndex, value);

        /// <summary>The device's OSD and colour dialogs: a device without them (or none at all) shows nothing.</summary>
        public DialogResult DeviceOSDSettingsDlg(IWin32Window owner, bool modal) => DialogResult.None;
        public DialogResult DeviceOSDSettingsDlgEx(IWin32Window owner, bool modal) => DialogResult.None;
        public DialogResult DeviceColorCorrectionDlg(IWin32Window owner, bool modal, Point position) => DialogResult.None;
    }
}
