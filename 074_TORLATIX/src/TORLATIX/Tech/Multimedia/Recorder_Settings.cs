/*
 * Holds the string keys and numeric defaults that the recorder uses with its settings documents.
 * Constants prefixed s name parent nodes such as device or feature sections, and constants
 * prefixed k name the settings inside them. Many H.264 keys come paired with _default values, and
 * buffer size also has lower and upper bounds. VitecSettings, SysSettings and _LogSettings_ split
 * document, node and key names the same way for their own areas. elMemoryBuffer is a plain value
 * type that describes a block of pixels by its dimensions and a pointer.
 */
using System;

using TORLATIX.Tech.Multimedia.ElecardSettingValues;

using TORLATIX.Core;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// Every member is const, so the compiler copies each value into the code that uses it; after a
    /// value changes, every user has to be rebuilt. A changed key text also no longer equals the
    /// text that values were written under before.
    /// </summary>
    static class RecorderSettings
    {
        /// document name, used internally by the settings class
        internal const string DocumentName = "RecorderSettings";

        // parent node names
        internal const string sCommon = "Common";
        /// <summary>
        /// Section texts contain spaces and hyphens and must be used exactly as written. The
        /// identifier only hints at the text: sMiveZa's text has nothing in common with its name.
        /// </summary>
        internal const string sMobileCap = "MobileCap";
        internal const string sSensoray2253 = "Sensoray 2253";
        internal const string sVitecVM4 = "Vitec VM4";
        internal const string sVitecVMC7440 = "Vitec VMC7440";
        internal const string sVitecVM4C9 = "Vitec VM4-C9";
        internal const string sElecardWDM = "ElecardWDM";
        internal const string sGstreamerRTSP = "gstreamerRTSP";
        internal const string sMiveZa = "Ibak SoftControl";
        
        // setting names
        internal const string kSelectedDevice = "SelectedDevice";
        internal const string kSelectedAudioDevice = "SelectedAudioDevice";

        /// <summary>
        /// Two separate switches that differ only by suffix, so each WDM variant can be enabled on
        /// its own.
        /// </summary>
        internal const string kEnableMobileCapWDM_IC = "EnableMobileCapWDM_IC";
        internal const string kEnableMobileCapWDM_elecard = "EnableMobileCapWDM_elecard";

        /// <summary>
        /// The stored text puts the underscore before Renderer, unlike the identifier, so code must
        /// go through the constant rather than retyping the name.
        /// </summary>
        internal const string kEnableOSDRenderer = "EnableOSD_Renderer";
        internal const string kDisableMiveZa = "DisableMiveZa";
        internal const string kEnableNewLicensing = "EnableNewLicensing";
        /// <summary>
        /// Each license check has its own disable flag, keyed per codec family.
        /// </summary>
        internal const string kDisableLicenseIC3 = "DisableLicenseIC3";
        internal const string kDisableLicenseMPEG124 = "DisableLicenseMPEG124";
        internal const string kDisableLicenseElecard = "DisableLicenseElecard";
        internal const string kDisableIC3WDM = "DisableIC3WDM";

        internal const string kDisableVideoIndexFile = "DisableVideoIndexFile";
        internal const string kEnableServiceFeatures = "EnableServiceFeatures";
        internal const string kEnableVideoTools = "EnableVideoTools";

        /// <summary>
        /// These three keys work together: one turns the file-size check off, one sets how often it
        /// runs, and one sets the smallest change that counts. Their units are not defined here.
        /// </summary>
        internal const string kRecFileSizeCheckDisable = "RecFileSizeCheckDisable";
        internal const string kRecFileSizeCheckInterval = "RecFileSizeCheckInterval";
        internal const string kRecFileSizeCheckMinChange = "RecFileSizeCheckMinChange";
        internal const string kMainDistanceDirrenceToWriteIntoIndexFile = "MainDistanceDirrenceToWriteIntoIndexFile";

        internal const string kElecardCodecPath = "ElecardCodecPath";
        internal const string kUseAudioSpeaker = "UseAudioSpeaker";
        internal const string kEnableGraphEditConnect = "EnableGraphEditConnect";
        internal const string kAudioLatency = "AudioLatency";
        internal const string kUseDeinterlaceFilter = "UseDeinterlaceFilter";
        internal const string kReuseDeinterlaceFilter = "ReuseDeinterlaceFilter";
        internal const string kRTSPStream = "RTSPStream";
        internal const string kRTSPLatency = "RTSPLatency";

        internal const string kCodec = "Codec";
        internal const string kCodecQuality = "CodecQuality";
        internal const string kVideoNorm = "VideoNorm";
        internal const string kInputChannel = "InputChannel";
        internal const string kAudioInputChannel = "AudioInputChannel";
        internal const string kVideoFormat = "VideoFormat";
        internal const string kBitrate = "Bitrate";
        internal const string kFrameRate = "FrameRate";
        internal const string kFrameRateTest = "FrameRateTest";
        /// <summary>
        /// The cc prefix appears in both identifier and stored text, so the colour-control keys are
        /// stored as ccBrightness and so on.
        /// </summary>
        internal const string kccBrightness = "ccBrightness";
        internal const string kccContrast = "ccContrast";
        internal const string kccGamma = "ccGamma";
        internal const string kccHue = "ccHue";
        internal const string kccSaturation = "ccSaturation";

        internal const string kEnableLogging = "EnableLogging";
        internal const string kEnableLoggingBK = "EnableLoggingBK";

        /// <summary>
        /// Crop borders come as two sets of four sides: plain for the capture image and
        /// ovl-prefixed for the overlay, which also has a mask key.
        /// </summary>
        internal const string kBorderLeft = "BorderLeft";
        internal const string kBorderTop = "BorderTop";
        internal const string kBorderRight = "BorderRight";
        internal const string kBorderBottom = "BorderBottom";
        internal const string kovlBorderLeft = "ovlBorderLeft";
        internal const string kovlBorderTop = "ovlBorderTop";
        internal const string kovlBorderRight = "ovlBorderRight";
        internal const string kovlBorderBottom = "ovlBorderBottom";
        internal const string kovlBorderMask = "ovlBorderMask";

        /// <summary>
        /// Frame-rate patches exist for 25, 50 and any rate, plus an automatic mode, each as its
        /// own key.
        /// </summary>
        internal const string kPatch25Fps = "Patch25Fps";
        internal const string kPatch50Fps = "Patch50Fps";
        internal const string kPatchAnyFps = "PatchAnyFps";
        internal const string kAutoPatchFps = "AutoPatchFps";
        internal const string kUseBitmapOverlay = "BitmapOverlay";
        internal const string kOverwriteVideoStandard = "OverwriteVideoStandard";
        internal const string kDeinterlaceState = "DeinterlaceState";
        internal const string kDeinterlaceMode = "DeinterlaceMode";

        /// <summary>
        /// The stored text carries a _vh suffix the identifier lacks, as do the rate-control,
        /// parameter-set, profile and level keys below. SD and HD get separate defaults; with max
        /// at 6/12 and average at 5/12, max is never below average for either default pair.
        /// </summary>
        internal const string kH264avgBitrate      = "H264avgBitrate_vh";
        internal const int kH264avgBitrateSD_default = 5;
        internal const int kH264avgBitrateHD_default = 12;

        internal const string kH264maxBitrate      = "H264maxBitrate_vh";
        internal const int kH264maxBitrateSD_default = 6;
        internal const int kH264maxBitrateHD_default = 12;

        /// <summary>
        /// HD's default buffer (6000000) is five times SD's (1200000). Both fall inside the allowed
        /// range of 0x0400 (1024) to 288000000, and any value a user enters should be held to that
        /// same range.
        /// </summary>
        internal const string kH264bufferSize = "H264bufferSize";
        internal const int kH264bufferSizeSD_default = 1200000;
        internal const int kH264bufferSizeHD_default = 6000000;
        internal const int kH264bufferSize_maxValue = 288000000;
        internal const int kH264bufferSize_minValue = 0x0400;
        
        internal const string kH264RateControlMode = "H264RateControlMode_vh";
        internal const int kH264RateControlMode_default = 1;

        internal const string kH264PredefinedParameterSet = "H264PredefinedParameterSet_vh";
        internal const int kH264PredefinedParameterSet_default = 0;

        internal const string kH264Profile = "H264Profile_vh";
        internal const int kH264Profile_default = 3;

        internal const string kH264Level = "H264Level_vh";
        internal const int kH264Level_default = 100;

        /// <summary>
        /// The GOP defaults keep min (1) at or below max (150), and quantizer min (15) stays below
        /// quantizer max (45). Changing one side of either pair can break that ordering.
        /// </summary>
        internal const string kH264MaxGOPLength = "H264MaxGOPLength";
        internal const int kH264MaxGOPLength_default = 150;

        internal const string kH264MinGOPLength = "H264MinGOPLength";
        internal const int kH264MinGOPLength_default = 1;

        internal const string kH264GopMaxBCount = "H264GopMaxBCount";
        internal const int kH264GopMaxBCount_default = 3;

        internal const string kH264QuantMax = "H264QuantMax";
        internal const int kH264QuantMax_default = 45;

        internal const string kH264QuantMin = "H264QuantMin";
        internal const int kH264QuantMin_default = 15;

        internal const string kH264QuantStrenght = "H264QuantStrenght";
        internal const int kH264QuantStrenght_default = 7;

        internal const string kH264NumberReferenceFrames = "H264NumberReferenceFrames";
        internal const int kH264NumberReferenceFrames_default = 3;

        internal const string kH264InitialDelay = "H264InitialDelay";
        internal const int kH264InitialDelay_default = 67500;

        internal const string kH264BFramesMode = "H264BFramesMode";
        /// <summary>
        /// Defaults taken from enum members are cast at compile time: Hierarchical gives 2, and
        /// Transform_Adaptive, RD_SATD, Enable and SUB_HPEL each give 1. Renumbering those enum
        /// members changes these defaults too.
        /// </summary>
        internal const int kH264BFramesMode_default = (int)E_B_Frames_Mode.Hierarchical;

        internal const string kH264TransformMode = "H264TransformMode";
        internal const int kH264TransformMode_default = (int)E_Transform_Mode.Transform_Adaptive;
        
        internal const string kH264GopAadaptive = "H264GopAadaptive";
        internal const int kH264GopAadaptive_default = 1;

        internal const string kH264RdMetric = "H264RdMetric";
        internal const int kH264RdMetric_default = (int)E_Rd_Metric.RD_SATD;

        internal const string kH264UseI8x8inISlice = "H264UseI8x8inISlice";
        internal const int kH264UseI8x8inISlice_default = (int)E_Wpred_In_Pslice.Enable;

        internal const string kH264UseI8x8inBSlice = "H264UseI8x8inBSlice";
        internal const int kH264UseI8x8inBSlice_default = (int)E_Wpred_In_Pslice.Enable;

        internal const string kH264UseI8x8inPSlice = "H264UseI8x8inPSlice";
        internal const int kH264UseI8x8inPSlice_default = (int)E_Wpred_In_Pslice.Enable;

        internal const string kH264McMinSubpelSize = "H264McMinSubpelSize";
        internal const int kH264McMinSubpelSize_default = (int)E_Mc_Min_Subpel_Size.SUB_HPEL;

        internal const string kH264AdaptiveQuantMode = "H264AdaptiveQuantMode";
        /// <summary>
        /// This default is a literal rather than a cast from E_Adaptive_Quant_Mode, so renumbering
        /// that enum does not move it along.
        /// </summary>
        internal const int kH264AdaptiveQuantMode_default = 0x1; // EMC_AdaptiveQuantMode1

        /// <summary>
        /// Unlike its H.264 neighbours, this key has no paired default constant here.
        /// </summary>
        internal const string kH264UseHardwareEncoder = "H264UseHardwareEncoder";

        internal const string kLanguageCode = "LanguageCode";
        internal const string kShowDummyForm = "ShowDummyForm";
        internal const string kDontChangeVideoHandle = "DontChangeVideoHandle";

        /// <summary>
        /// Each capture device kind has its own video profile key, so switching device does not
        /// overwrite another device's choice.
        /// </summary>
        internal const string kVideoProfile2253 = "VideoProfile2253";
        internal const string kVideoProfileVM4C8 = "VideoProfileVM4C8";
        internal const string kVideoProfileVMC7440 = "VideoProfileVMC7440";
        internal const string kVideoProfileVM4C9 = "VideoProfileVM4C9";
        internal const string kHorizontalBarTop = "HorizontalBarTop";
        internal const string kVerticalBarLeft = "VerticalBarLeft";

        internal const string kDisableSystemShutdown = "DisableSystemShutdown";
        internal const string kSoftControlPath = "SoftControlPath";
        internal const string kLastUsedVideoInput = "LastUsedVideoInput";

        internal const string kAudioInputLevel = "AudioInputLevel";

        internal const string kRendererType = "RendererType";
        internal const string kDisableSnapshot = "DisableSnapshot";
        internal const string kImageWidth = "ImageWidth";
        internal const string kImageHeight = "ImageHeight";
        internal const string kEnableFilterSettings = "EnableFilterSettings";
        internal const string kCombFilter = "CombFilter";
        internal const string kLumaFilter = "LumaFilter";
        internal const string kChromaFilter = "ChromaFilter";
        internal const string kffdshowPictures = "ffdshowPictures";
        internal const string kRecordWithAudio = "RecordWithAudio";
        internal const string kAudioInputIsMic = "AudioInputIsMic";

        internal const string kEnableMPEG12 = "EnableMPEG12";
        /// <summary>
        /// The stored texts end in an extra A that the identifiers lack.
        /// </summary>
        internal const string kOSDReUpdateTime = "OSDReUpdateTimeA";
        internal const string kOSDUpdateInterval = "OSDUpdateIntervalA";
        internal const string kOSDUpdateDelay = "OSDUpdateDelay";
        internal const string kDelayBeforeSetFormat = "DelayBeforeSetFormat";
        internal const string kDelayAfterSetFormat = "DelayAfterSetFormat";

        internal const string kMPEG2BitrateLow = "MPEG2BitrateLow";

        /// <summary>
        /// Same text as kRendererType, so both constants read and write one value whenever they are
        /// used within the same node.
        /// </summary>
        internal const string kRendererTypeElecardWDM = "RendererType";
        internal const string kLiveVideoOnlyElecardWDM = "LiveVideoOnly";

        internal const string kUseOSDUpdateTimer = "UseOSDUpdateTimer";
        internal const string kEnableMagewellTest = "EnableMagewellTest";

        /// <summary>
        /// The Gst prefix exists only on the identifiers; the stored texts are plain names such as
        /// LogPath, so they could clash with same-named keys if used in the same node.
        /// </summary>
        internal const string kGstConnectTimeout = "ConnectTimeout";
        internal const string kGstLogLevels = "LogLevels";
        internal const string kGstLogPath = "LogPath";
        internal const string kGstLogInDebugMonitor = "LogInDebugMonitor";
        internal const string kGstLogGstreamerDebugInDebugMonitor = "LogGstreamerDebugInDebugMonitor";
        internal const string kGstLogBusMessages = "LogBusMessages";
        internal const string kGstUseVideotestsrc = "UseVideotestsrc";

        /// <summary>
        /// Four indexed bitrate keys (0 to 3) exist for each of the 1080, 720 and 576 line
        /// resolutions.
        /// </summary>
        internal const string kBtr1080h264_0 = "Btr1080h264_0";
        internal const string kBtr1080h264_1 = "Btr1080h264_1";
        internal const string kBtr1080h264_2 = "Btr1080h264_2";
        internal const string kBtr1080h264_3 = "Btr1080h264_3";

        internal const string kBtr720h264_0 = "Btr720h264_0";
        internal const string kBtr720h264_1 = "Btr720h264_1";
        internal const string kBtr720h264_2 = "Btr720h264_2";
        internal const string kBtr720h264_3 = "Btr720h264_3";

        internal const string kBtr576h264_0 = "Btr576h264_0";
        internal const string kBtr576h264_1 = "Btr576h264_1";
        internal const string kBtr576h264_2 = "Btr576h264_2";
        internal const string kBtr576h264_3 = "Btr576h264_3";

        internal const string kDisableOSD = "DisableOSD";
        internal const string kDisableImageCropping = "DisableImageCropping";
        internal const string kEnableAudioMeter = "EnableAudioMeter";
        /// <summary>
        /// The stored text drops the Enable prefix that the identifier has.
        /// </summary>
        internal const string kEnableRecStatusMonitor = "RecStatusMonitor";

        internal const string kGetFrameClipboardDelay = "GetFrameClipboardDelay";
        internal const string kGetFrameClipboard = "GetFrameClipboard";
        internal const string kGetFrameFileGCcnt = "GetFrameFileGCcnt";

        internal const string kDisableAudioStreams = "DisableAudioStreams";

        internal const string kEnableMPEG1 = "EnableMPEG1";
        internal const string kEnableFastInit = "EnableFastInit";

        /// <summary>
        /// Node for the on-screen text font. The keys below cover face, size, outline and boldness,
        /// and offsets for size, characters, rows and spacing. kFontNameDef is the face to fall
        /// back on when none is stored.
        /// </summary>
        internal const string sOSD_Font = "OSD_Font";
        internal const string kFontName = "FontName";
        internal const string kFontNameDef = "Consolas";
        internal const string kovlFontSize = "ovlFontSize";
        internal const string kTrueFontSize = "TrueFontSize";
        internal const string kovlUseOutlineFont = "ovlUseOutlineFont";
        internal const string kFontBold = "BoldFont";
        internal const string kUseASCIIFullwidth = "UseASCIIFullwidth";
        internal const string kFontSizeOffset = "FontSizeOffset";
        internal const string kFontOutlineFactorDecOfs = "FontOutlineFactorDecOfs";
        internal const string kCharOffset = "CharOffset";
        internal const string kRowOffset = "RowOffset";

        internal const string kCharSpacingOffset = "CharSpacingOffset";
        internal const string kRowSpacingOffset = "RowSpacingOffset";

        internal const string kTextRenderingHint = "TextRenderingHint";
        /// <summary>
        /// Stored as a plain int, so it has to be converted to the rendering-hint enum wherever it
        /// is used.
        /// </summary>
        internal const int kTextRenderingHintDef = 5; // ClearTypeGridFit
        internal const string kSmoothingMode = "SmoothingMode";

        /// <summary>
        /// These switches adjust how text is measured and drawn, including fallback, the extra
        /// characters measured, underscore handling, bounds-based height, test characters, row gap,
        /// logging of font parameters and single-character drawing.
        /// </summary>
        internal const string kNoFontFallback = "NoFontFallback";
        internal const string kMeasureCharsAdd = "MeasureCharsAdd";
        internal const string kExcludeMeasureUnderscore = "ExcludeMeasureUnderscore";
        internal const string kMeasureHeightByBounds = "MeasureHeightByBounds";
        internal const string kDrawTestChars = "DrawTestChars";
        internal const string kRowGap = "RowGap";
        internal const string kLogFontParameters = "LogFontParameters";
        internal const string kWriteTextSingleChar = "WriteTextSingleChar";
    }

    /// <summary>
    /// Settings for the Vitec overlay
    /// </summary>
    static class VitecSettings
    {
        /// <summary>
        /// document name, used internally by the Vitec settings class
        /// </summary>
        internal const string DocumentName = "Vitec";
        // parent node names
        internal const string sVM4 = "Overlay";
        /// <summary>
        /// A second overlay node for the VMC7440 keeps its spacing and font values apart from the
        /// VM4 overlay node.
        /// </summary>
        internal const string sVMC7440 = "Overlay VMC7440";
        // setting names
        internal const string kCharSpacing = "CharSpacing";
        internal const string kRowSpacing = "RowSpacing";
        internal const string kFontSize = "FontSize";
        /// <summary>
        /// Same text as RecorderSettings.kFontName, but the two live in different documents.
        /// </summary>
        internal const string kFontName = "FontName";
    }

    static class SysSettings
    {
        /// <summary>
        /// Every system-setting read and write goes through this one storage location, so changing
        /// it moves all of them together.
        /// </summary>
        internal const clsConfiguration.enmLocations Location = clsConfiguration.enmLocations.AllUsersMisc; // where to store/read the system setting

        /// <summary>
        /// document name, used internally by the VideoPlayer settings
        /// </summary>
        internal const string VPDocumentName = "VideoPlayer";
        /// <summary>
        /// The node name happens to match VPDocumentName's text.
        /// </summary>
        internal const string sVideoPlayer = "VideoPlayer"; // VideoPlayer Settings nodename
        internal const string kPlayerType = "PlayerType";
    }

    /// <summary>
    /// Settings for the "TORLATIX.LOG" section 
    /// </summary>
    static class _LogSettings_
    {
        // parent node names
        internal const string cnVideoPlayback = "TORLATIX.clsVideoPlayback";
        /// <summary>
        /// Node names are written as qualified type names, one node per logged component.
        /// </summary>
        internal const string cnVCR = "TORLATIX.clsVCR";

        // Setting names
        internal const string kFunctionExecute = "FunctionExecute";
        /// <summary>
        /// Switches that pick which kinds of events get logged under those nodes.
        /// </summary>
        internal const string kOvlFunctionExecute = "OvlFunctionExecute";
        internal const string kSetValue = "SetValue"; // used by SetSettings
        internal const string kGetValue = "GetValue"; // used by GetSettings
        internal const string kGraphState = "GraphState";
        internal const string kClipInfo = "ClipInfo";
        internal const string kGraphBuilding = "GraphBuilding";


    }

    /// <summary>
    /// Fields keep declaration order, which matters if the struct is passed to native code.
    /// pixelData is a bare pointer carrying no size or owner, so the extent of the memory it points
    /// to can only be worked out from width, height and bpp.
    /// </summary>
    internal struct elMemoryBuffer
    {
        public int width;
        public int height;
        public int bpp;
        public IntPtr pixelData;
    }

}
