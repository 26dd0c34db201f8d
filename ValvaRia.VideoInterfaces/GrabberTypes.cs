// ValvaRia.VideoInterfaces: the grabber interfaces and the ids of pictures, codecs, licences, colour corrections
// and features that the recorder's grabbers (074: the template, RTSP/GStreamer, MiveZa, OSD renderer, Rausch
// grabbers) exchange, written from their callers. Same-meaning names of the grabbers are aliases; licences and
// features are bit flags (the grabbers test them with &).
namespace ValvaRia.VideoInterfaces
{
    /// <summary>A video grabber the recorder drives (the recorder holds it as its GrabberObject).</summary>
    public interface IVideoGrabber
    {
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
