// ValvaRia.VideoInterfaces: the grabber interfaces and the ids of pictures, codecs, licences, colour corrections
// and features that the recorder's grabbers (074: the template, RTSP/GStreamer, MiveZa, OSD renderer, Rausch
// grabbers) exchange, written from their callers. Same-meaning names of the grabbers are aliases; licences and
// features are bit flags (the grabbers test them with &).
namespace ValvaRia.VideoInterfaces
{
    /// <summary>
    /// A video grabber the recorder drives (the recorder holds it as its GrabberObject): the members the recorder
    /// (TORLATIX.Tech.Multimedia.clsVCR) hands on to it, as the grabbers (074 clsOSDRenderer) spell them.
    /// </summary>
    public interface IVideoGrabber
    {
        string DeviceName { get; set; }
        enmVideoLicenses EnabledLicenses { set; }
        enmGrabberStates State { get; }
        enmRetCodes Init(System.IntPtr hWnd);
        void Close();
        enmRetCodes StartDevice();
        enmRetCodes StopDevice();
        enmRetCodes StartLiveVideo(System.IntPtr hwnd);
        enmRetCodes StopLiveVideo();
        void Repaint();
        enmRetCodes StartRecord(ref string Filename);
        enmRetCodes StopRecord();
        enmRetCodes PauseRecord();
        enmRetCodes ResumeRecord();
        string RecordingFileExtension { get; }
        System.TimeSpan RecordingTime { get; }
        double RecordingFileSize { get; }
        bool RecordingFileSizeAvailable { get; }
        enmPictureTypes GetPictureTypes();
        enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality);
        System.Drawing.Bitmap GetFrame();
        System.Drawing.Size ImageSize { get; }
        System.Drawing.Size LiveDisplaySize { get; }
        double AspectRatio { get; }
        double DisplayAspectRatio { get; }
        string Framerate { get; set; }
        bool AudioSampleGrabberEnabled { get; set; }
        void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR);
        string InputChannel { get; set; }
        string[] GetInputChannelNames();
        enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2);

        bool ovlEnable { get; set; }
        bool ovlAutoUpdate { get; set; }
        bool ovlGDIAvailable { get; }
        bool ovlTextBackIntensityAvailable { get; }
        int ovlTextBackIntensity { get; set; }
        int ovlCols { get; }
        int ovlRows { get; }
        float ovlColToPixel { get; }
        float ovlRowToPixel { get; }
        System.Drawing.Color TransparentColor { get; }
        void ovlCls();
        void ovlSetDefaultColor(System.Drawing.Color textColor, System.Drawing.Color textBackColor);
        void ovlWriteText(int col, int row, string Text);
        void ovlWriteTextWithColor(System.Drawing.Color textColor, System.Drawing.Color textBackColor, int col, int row, string Text);
        void GDIObjectDraw(ValvaRia.VideoOverlay.GDIObject go);
        void GDIObjectRemove(ValvaRia.VideoOverlay.GDIObject go);
        void GDIObjectMove(ValvaRia.VideoOverlay.GDIObject go, System.Drawing.Size ContainerSize, System.Drawing.Point Pos);
        void GDIObjectSetValue(ValvaRia.VideoOverlay.GDIObject go, int valIndex, float value);
    }

    /// <summary>The basic grabber settings a grabber offers (norms, input channels, codecs, colour corrections).</summary>
    public interface IBasicVideoGrabber
    {
    }

    public enum enmColorCorrections
    {
        None = 0,
        Brightness, Contrast, Saturation, Hue, GammaCorrection, Shift, Pan, Tilt, Zoom,
        NONE = None,
        ccBrightness = Brightness, enmBrightness = Brightness, ENHANCE_BRIGHTNESS = Brightness,
        ccContrast = Contrast, enmContrast = Contrast, ENHANCE_CONTRAST = Contrast,
        ccSaturation = Saturation, enmSaturation = Saturation, ENHANCE_SATURATION = Saturation,
        ccHue = Hue, enmHue = Hue,
        ccGammaCorrection = GammaCorrection, ENHANCE_GAMMA = GammaCorrection,
        ENHANCE_PAN = Pan, ENHANCE_TILT = Tilt, ENHANCE_ZOOM = Zoom,
    }

    public enum enmPictureTypes
    {
        pctNone = 0,
        pctBMP, pctJPEG, pctPng, pctTiff,
        /// <summary>Both a bitmap and a JPEG.</summary>
        cBoth,
        /// <summary>The type the file name's extension names.</summary>
        PicType_Auto,
        JPEG32,
        pctBmp = pctBMP, BITMAP = pctBMP, BMP24 = pctBMP, PICTURE_BMP = pctBMP, cBMP = pctBMP,
        pctJpeg = pctJPEG, JPEG = pctJPEG, Jpeg = pctJPEG, JPEG24 = pctJPEG, PICTURE_JPG = pctJPEG, cJPEG = pctJPEG,
    }

    public enum enmVideoCodecs
    {
        NONE = 0,
        MPEG1, MPEG4_V2, H264, WMV2,
        /// <summary>Every codec (a filter of the codec lists).</summary>
        vcodAll,
        VCDC_NONE = NONE, cNone = NONE,
        cMPEG1 = MPEG1, cH264 = H264, cWMV2 = WMV2,
    }

    [System.Flags]
    public enum enmVideoLicenses
    {
        vlDefault = 0,
        VLIC_MPEG1_VIDEOCODEC = 1,
        VLIC_MPEG4_VIDEOCODEC = 2,
        cMPEG2 = 4,
        LIVE_VIDEO = 8,
        Recording = 16,
        VIDEO_CAMERA = 32,
        VIDEO_FILE = 64,
        cActiveX = 128,
        vlEnhanced = 256,
        vl3DMeasurement = 512,
        vlVideoStabilization = 1024,
        cMPEG1 = VLIC_MPEG1_VIDEOCODEC,
    }

    [System.Flags]
    public enum enmGrabberFeatures
    {
        None = 0,
        PICTURE_TYPE_BMP = 1,
        PICTURE_TYPE_JPEG = 2,
    }
}
