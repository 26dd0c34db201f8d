// ValvaRia.VideoInterfaces: the video grabber side that the recorder (TORLATIX.Tech.Multimedia.clsVCR), its grabbers
// (074) and the software OSD devices (061) exchange, written from their callers: the grabber's result codes,
// states and functions, the recorder's events. The grabbers name many results and states in their own words;
// where a name means the same as another (success; a state bit) it is an alias of it.
namespace ValvaRia.VideoInterfaces
{
    /// <summary>Result of a grabber or recorder call; OK (0) and its aliases are success, every other value a failure.</summary>
    public enum enmRetCodes
    {
        OK = 0,
        CanNotBuildGraph = 1,
        CanNotOpenSource = 2,
        CanNotSetSourceProperties = 3,
        CantCreateFilterGraph = 4,
        CantFindSpecifiedMedia = 5,
        ClipFileOpenError = 6,
        CouldNotFindDriver = 7,
        CreateFilterError = 8,
        CreateMediaFailed = 9,
        ERROR = 10,
        ERR_INIT_GRABBER = 11,
        ERR_NODEVICES = 12,
        EXCEPTION = 13,
        ErrCall = 14,
        ErrException = 15,
        ErrHW = 16,
        ErrInit = 17,
        ErrNotInit = 18,
        ErrNotInstalled = 19,
        ErrUnknownParam = 20,
        Error = 21,
        Exception = 22,
        FUNCTION_N_A = 23,
        FilterGraphError = 24,
        GenericError = 25,
        GraphError = 26,
        INIT_FAILED = 27,
        InitializationOfDeviceFailed = 28,
        InvalidParam = 29,
        InvalidParameter = 30,
        NOT_OK = 31,
        NoVideoDataAvailable = 32,
        NotImplemented = 33,
        NotImplementedCase = 34,
        RET_ERROR_FILE_WRITE = 35,
        RET_ERROR_UNKNOWN = 36,
        RET_ERR_FAILED = 37,
        RET_ERR_INTERNAL = 38,
        RET_ERR_NOT_IMPLEMENTED = 39,
        RET_ERR_NOT_INITIALIZED = 40,
        RET_ERR_NO_DEVICE = 41,
        RET_FUNCTION_INVALID_PARAMETER = 42,
        RET_FUNCTION_NOT_IMPLEMENTED = 43,
        RET_NO_VALID_VIDEO = 44,
        RendererCreateError = 45,
        UnknownFunctionID = 46,
        cERROR = 47,
        cError = 48,
        cFailed = 49,
        cNoImplementation = 50,
        failFunctionNotSupported = 51,
        failGrabImage = 52,
        failHardwareNotDetected = 53,
        failNotInitialized = 54,
        failNotValidInFunction = 55,
        failUnknown = 56,
        ret_ErrFileNotFound = 57,
        ret_Error = 58,
        ret_FunctionNotAllowed = 59,
        ret_FunctionNotSupported = 60,
        ret_InvalidVideoLicense = 61,
        ret_NotInitialized = 62,
        ret_Unspecific = 63,
        ret_UpdateNeeded = 64,
        ret_VideoDriverNotFound = 65,
        // success in the grabbers' own words
        Ok = OK,
        Okay = OK,
        RET_OK = OK,
        ret_OK = OK,
        Success = OK,
        success = OK,
        cSuccess = OK,
        rcOkay = OK,
        ReturnSuccess = OK,
        modeOK = OK,
        retCodeOK = OK,
        cDONE = OK,
    }

    /// <summary>State bits of a grabber and of the recorder (several at once: initialized, opened, live, recording ...).</summary>
    [System.Flags]
    public enum enmGrabberStates
    {
        None = 0,
        Initialized = 1,
        DeviceValid = 2,
        DeviceOpened = 4,
        LiveVideo = 8,
        Recording = 16,
        RecordingPaused = 32,
        mi_StateOverlayOpen = 64,
        Grab_Processing = 128,
        // the same states in the grabbers' and panels' own words
        Empty = None, NOT_INITIALIZED = None, STATE_UNDEFINED = None, eIdle = None, VCR_Channel_Idle = None, Closed = None,
        gsInitialized = Initialized, STATE_INITIALIZED = Initialized, STATE_INITIALIZED_FRAMEGRABBER = Initialized, DeviceInitialized = Initialized, Prepared = Initialized,
        gsDeviceValid = DeviceValid,
        gsDeviceOpened = DeviceOpened, STATE_DEVICE_OPENED = DeviceOpened, Connected = DeviceOpened,
        gsLiveVideo = LiveVideo, STATE_LIVEVIDEO_ACTIVE = LiveVideo, LiveVideoRunning = LiveVideo, Grab_Live = LiveVideo,
        gsRecording = Recording, STATE_RECORDING_ACTIVE = Recording, eRecord = Recording, gsCapturingAVI = Recording, Recoding = Recording,
        gsRecordingAVIPaused = RecordingPaused, STATE_RECORDING_PAUSED = RecordingPaused, ePause = RecordingPaused, Paused = RecordingPaused,
        Grabber_Channel_Paused = RecordingPaused, RecodingPaused = RecordingPaused,
    }

    /// <summary>Functions a grabber executes (ExecuteFunction).</summary>
    public enum enmGrabberFunctions
    {
        None = 0,
        CrosshairOnOff,
        GFCT_CROSSHAIR_AVAILABLE,
        GFCT_CROSSHAIR_ENABLE,
        GFCT_NO_SIGNAL_NOTIFICATION_START,
        GFCT_NO_SIGNAL_NOTIFICATION_STOP,
        GFCT_SHOW_PROPERTIES,
        OVL_MASK_BORDERS,
        OVL_SET_BORDERS,
        OVL_SET_FONTSIZE,
        OVL_USE_OUTLINED_FONT,
        SAVE_GSTREAMER_PIPE_GRAPH,
        SlowPreview_ONorOFF,
        Test1,
        mi_GraFnc_DrawCrosshair,
        faTest1 = Test1,
    }

    /// <summary>Events the recorder raises to the devices that draw on its overlay.</summary>
    public enum EventTypes
    {
        none = 0,
        /// <summary>The user (re)started the video.</summary>
        UserEvent,
    }

    public delegate void VCREventHandler(EventTypes evt, int value);
}
