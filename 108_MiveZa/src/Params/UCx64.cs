/*
 * Declares the integer codes used across the control: value selectors for bool, int, double and
 * string reads and writes, execute commands, callback events, status results, and option enums
 * such as bar positions, units, video inputs and profiles. Most members count from an explicit
 * start by adding one to the previous member. Inserting or removing a member mid-chain therefore
 * renumbers every later one, and any caller passing the old number breaks. Several members are
 * aliases that share another member's value. Several chains begin at SoftControlStandIns.First, so
 * their numbers follow that constant.
 */
using MiveZa.Utilities;

namespace MiveZa.Params
{
    /// <summary>
    /// Implicit values: Left 0, Right 1, Bottom 2, Top 3. EISCImagePosition copies these numbers,
    /// so reordering this enum changes those members too.
    /// </summary>
    public enum EISCBarPosition
    {
        Left,
        Right,
        Bottom,
        Top
    }

    /// <summary>
    /// The chain counts up from Battery1Present = 1, each member one above the previous, and
    /// reaches HardwareReady = 16.
    /// </summary>
    public enum EISCBoolValue
    {
        Battery1Present = 1,
        Battery2Present = Battery1Present + 1,
        Battery1Used = Battery2Present + 1,
        Battery2Used = Battery1Used + 1,
        LowBattery = Battery2Used + 1,
        EexProtected = LowBattery + 1,
        HD = EexProtected+ 1,
        GeoSenseAvailable = HD+ 1,
        TemperatureAvailable = GeoSenseAvailable+ 1,
        RotPanAvailable = TemperatureAvailable+ 1,

        Pressure1CameraAvailable = RotPanAvailable+ 1,
        Pressure2CameraAvailable = Pressure1CameraAvailable+ 1,
        Pressure1DeimosAvailable = Pressure2CameraAvailable+ 1,
        Pressure2DeimosAvailable = Pressure1DeimosAvailable+ 1,
        LengthCounter2Available = Pressure2DeimosAvailable+ 1,

        /// <summary>
        /// Hardware_Status_IsReady below shares this value 16. Because two names hold one number, a
        /// switch cannot list both as case labels, and ToString on 16 may return either name.
        /// </summary>
        HardwareReady = LengthCounter2Available+ 1,
        /// <summary>The names 061's SoftControl driver (Device_MiveZa) uses for the same values.</summary>
        Hardware_Status_IsReady = HardwareReady,
        /// <summary>Device stand-in values named by Device_MiveZa, placeholders (see SoftControlStandIns.cs).</summary>
        Hardware_Disable_Battery1 = SoftControlStandIns.First,
        /// <summary>
        /// The chain goes on from Hardware_Disable_Battery1, which equals
        /// SoftControlStandIns.First. This member is First + 1, and Trafo_IsTemperatureEnabled ends
        /// it at First + 10, so all of these move if that constant changes.
        /// </summary>
        Hardware_Disable_Battery2 = Hardware_Disable_Battery1 + 1,
        Hardware_Disable_LengthCounter2 = Hardware_Disable_Battery2 + 1,
        HasBatteryAlarmVoltage1 = Hardware_Disable_LengthCounter2 + 1,
        HasBatteryAlarmVoltage2 = HasBatteryAlarmVoltage1 + 1,
        Manipulator_IsSight = HasBatteryAlarmVoltage2 + 1,
        Sensor_PressureIsReady = Manipulator_IsSight + 1,
        Sensor_TempInsideIsReady = Sensor_PressureIsReady + 1,
        Trafo_IsCameraTemperature1Enabled = Sensor_TempInsideIsReady + 1,
        Trafo_IsCameraTemperature2Enabled = Trafo_IsCameraTemperature1Enabled + 1,
        Trafo_IsTemperatureEnabled = Trafo_IsCameraTemperature2Enabled + 1

    }

    /// <summary>
    /// The image positions 074's grabber sets through ImageOnScreenLocation_*: the bar positions under the
    /// names the grabber uses (Up is the top bar, Down the bottom bar).
    /// </summary>
    public enum EISCImagePosition
    {
        /// <summary>
        /// Each member takes its number from EISCBarPosition: Left 0, Right 1, Down 2, Up 3.
        /// Casting an int or a bar position into this enum keeps the same place on screen.
        /// </summary>
        Left = EISCBarPosition.Left,
        Right = EISCBarPosition.Right,
        Down = EISCBarPosition.Bottom,
        Up = EISCBarPosition.Top
    }

    /// <summary>
    /// These codes are what the registered SoftControlCallback delegate receives. The first chain
    /// runs ShutdownRequest 1, LengthCounter1 2, LengthCounter2 3, LowBattery 4.
    /// </summary>
    public enum EISCCallbackValue
    {
        ShutdownRequest = 1,
        LengthCounter1 = ShutdownRequest + 1,
        LengthCounter2 = LengthCounter1 + 1,
        LowBattery = LengthCounter2 + 1,
        /// <summary>
        /// The explicit 7 leaves 5 and 6 without a name, and VideoCounter follows as 8.
        /// </summary>
        EexShutdown = 7,
        VideoCounter = EexShutdown + 1,
        /// <summary>The name 074's grabber uses for ShutdownRequest.</summary>
        SYSTEM_SHUTDOWN_REQUEST = ShutdownRequest,

        /// <summary>
        /// The measurement events restart at 100 and run to MeasurementBranchDefinitionCompleted =
        /// 106, apart from the small codes above.
        /// </summary>
        MeasurementDiameterCompleted = 100,
        MeasurementDefectSurfaceCompleted = MeasurementDiameterCompleted + 1,
        MeasurementDefectProjectingCompleted = MeasurementDefectSurfaceCompleted + 1,
        MeasurementDeformationCompleted = MeasurementDefectProjectingCompleted + 1,
        MeasurementPictureCreated = MeasurementDeformationCompleted + 1,
        MeasurementDisplacedJointCompleted = MeasurementPictureCreated + 1,
        MeasurementBranchDefinitionCompleted = MeasurementDisplacedJointCompleted + 1,
        /// <summary>Device stand-in values, placeholders (see SoftControlStandIns.cs).</summary>
        TEMP_CHANGED = SoftControlStandIns.First,
        /// <summary>
        /// These follow TEMP_CHANGED, which equals SoftControlStandIns.First, so
        /// CAMERACRADLE_CHANGED is First + 5.
        /// </summary>
        SYSTEM_ERROR = TEMP_CHANGED + 1,
        BATTERYSTATUS_CHANGED = SYSTEM_ERROR + 1,
        POWERSUPPLY_CHANGED = BATTERYSTATUS_CHANGED + 1,
        LIGHT_CHANGED = POWERSUPPLY_CHANGED + 1,
        CAMERACRADLE_CHANGED = LIGHT_CHANGED + 1,
        /// <summary>Device stand-in values named by Device_MiveZa, placeholders (see SoftControlStandIns.cs).</summary>
        Connection_Established = CAMERACRADLE_CHANGED + 1,
        /// <summary>
        /// The next block continues the same chain without a reset. Connection_Established is First
        /// + 6, Connection_Lost First + 7, and Recorder_StateChanged ends at First + 14.
        /// </summary>
        Connection_Lost = Connection_Established + 1,
        MeasurementResult_DefectOverhangProtrude = Connection_Lost + 1,
        MeasurementResult_DefectRecessed = MeasurementResult_DefectOverhangProtrude + 1,
        MeasurementResult_Deformation = MeasurementResult_DefectRecessed + 1,
        MeasurementResult_DiameterChanged = MeasurementResult_Deformation + 1,
        MeasurementResult_PictureTaken = MeasurementResult_DiameterChanged + 1,
        Picture_Taken = MeasurementResult_PictureTaken + 1,
        Recorder_StateChanged = Picture_Taken + 1

    }

    /// <summary>
    /// Model codes start from Unknown = 0, the default of an unset field of this type. The first
    /// chain runs 1 to 25 in declaration order, so a member's number comes from its position, not
    /// from its name.
    /// </summary>
    public enum EISCCameraDevice
    {
        Unknown = 0,
        Orion2Point5 = 1,
        Orion2 = Orion2Point5 + 1,
        Argus4 = Orion2 + 1,
        Argus5 = Argus4 + 1,
        Hydrus = Argus5 + 1,
        Juno = Hydrus + 1,
        Orpheus = Juno + 1,
        Cerberus = Orpheus + 1,
        Orion2Point51 = Cerberus + 1,
        Orion2Point6 = Orion2Point51 + 1,
        Orion2Point7 = Orion2Point6 + 1,
        FK40E = Orion2Point7 + 1,
        Polaris = FK40E + 1,
        Orion2Point9 = Polaris + 1,
        Orion2Point8 = Orion2Point9 + 1,
        Argus3 = Orion2Point8 + 1,
        Nano = Argus3 + 1,
        Orpheus2 = Nano + 1,
        Aspecta = Orpheus2 + 1,
        NanoGator = Aspecta + 1,
        CutterCam = NanoGator + 1,
        Orpheus3 = CutterCam + 1,
        OrpheusLite = Orpheus3 + 1,
        Orion3 = OrpheusLite + 1,
        Argus6 = Orion3 + 1,
        /// <summary>
        /// This explicit restart numbers the HD members from 1001 to 1005. Adding a member to the
        /// first chain doesn't move them.
        /// </summary>
        PegasusHD = 1001,
        Orpheus2HD = PegasusHD + 1,
        Orion3HD = Orpheus2HD + 1,
        Argus6HD = Orion3HD + 1,
        Orpheus3HD = Argus6HD + 1,
        /// <summary>
        /// A second restart at 1010 gives 1010 and 1011 and leaves 1006 to 1009 unnamed. An int
        /// cast to this enum still compiles for those, so Enum.IsDefined is needed to tell them
        /// apart.
        /// </summary>
        Nano2HD = 1010,
        Polaris3HD = Nano2HD + 1
    }

    /// <summary>
    /// The sensor readings count 1 to 10 (PanAngle 6, LengthCounter 7, Tilt 9, LengthCounter2 10).
    /// The measurement results restart at Diameter = 100 and end at DamageValue = 105.
    /// </summary>
    public enum EISCDoubleValue
    {
        Pressure1Camera = 1,
        Pressure2Camera = Pressure1Camera + 1,
        Pressure1Deimos = Pressure2Camera + 1,
        Pressure2Deimos = Pressure1Deimos + 1,
        RotationAngle = Pressure2Deimos + 1,
        PanAngle = RotationAngle + 1,
        LengthCounter = PanAngle + 1,
        Temperature = LengthCounter + 1,
        Tilt = Temperature+ 1,
        LengthCounter2 = Tilt+1,
        Diameter = 100,
        Ovality = Diameter + 1,
        DiameterReductionPercent = Ovality + 1,
        CrossSectionAreaReductionPercent = DiameterReductionPercent + 1,
        DiameterReduction = CrossSectionAreaReductionPercent + 1,
        DamageValue = DiameterReduction + 1,
        /// <summary>The names 061's SoftControl driver (Device_MiveZa) uses for the same values.</summary>
        Measurement_LengthCounter = LengthCounter,
        /// <summary>
        /// Measurement_LengthCounter above and these aliases repeat 7, 10, 6 and 9, so each pair is
        /// one code under two names.
        /// </summary>
        Measurement_LengthCounter2 = LengthCounter2,
        Measurement_PanPosition = PanAngle,
        Measurement_Inclination = Tilt,
        /// <summary>Device stand-in values named by Device_MiveZa, placeholders (see SoftControlStandIns.cs).</summary>
        Controlunit_Pressure = SoftControlStandIns.First,
        /// <summary>
        /// Controlunit_Pressure equals SoftControlStandIns.First, and this chain ends with
        /// Measurement_MeasuringResult at First + 8.
        /// </summary>
        Controlunit_Temp_Inside = Controlunit_Pressure + 1,
        Measurement_DeformationAverage = Controlunit_Temp_Inside + 1,
        Measurement_DeformationImage = Measurement_DeformationAverage + 1,
        Measurement_DeformationMax = Measurement_DeformationImage + 1,
        Measurement_DeformationText = Measurement_DeformationMax + 1,
        Measurement_DiameterChange = Measurement_DeformationText + 1,
        Measurement_InclinationPosition = Measurement_DiameterChange + 1,
        Measurement_MeasuringResult = Measurement_InclinationPosition + 1

    }

    /// <summary>
    /// Commands 1 to 13 run from EnableShutdownSystem to Free (RecordVideo 4, StopVideo 7,
    /// MakePicture 11). The measurement starts restart at 100 and run to 102.
    /// </summary>
    public enum EISCExecuteCommand
    {
        EnableShutdownSystem = 1,
        DisableShutdownSystem = EnableShutdownSystem + 1,
        ShowControls = DisableShutdownSystem + 1,
        RecordVideo = ShowControls + 1,
        PauseVideo = RecordVideo + 1,
        ResumeVideo = PauseVideo + 1,
        StopVideo = ResumeVideo + 1,
        ClearText = StopVideo + 1,
        OverlayText = ClearText + 1,
        UpdateVideoWindowSize = OverlayText + 1,
        MakePicture = UpdateVideoWindowSize + 1,
        LicenseInfo = MakePicture + 1,
        Free = LicenseInfo + 1,
        /// <summary>The names 074's grabber uses for the recording commands and the picture command.</summary>
        StartRecording = RecordVideo,
        /// <summary>
        /// StartRecording to StopRecording repeat 4 to 7, and MeassurementPicture repeats 11, so
        /// the aliases add no new commands.
        /// </summary>
        PauseRecording = PauseVideo,
        ContinueRecording = ResumeVideo,
        StopRecording = StopVideo,
        MeassurementPicture = MakePicture,

        StartMeasurementDiameter = 100,
        StartMeasurementDeformation = StartMeasurementDiameter + 1,
        StartMeasurementDamage = StartMeasurementDeformation + 1,
        /// <summary>Device stand-in values, placeholders (see SoftControlStandIns.cs).</summary>
        Open = SoftControlStandIns.First,
        /// <summary>
        /// ShutdownSystem is First + 1, a different code from EnableShutdownSystem = 1 and
        /// DisableShutdownSystem = 2.
        /// </summary>
        ShutdownSystem = Open + 1,
        /// <summary>Device stand-in values named by Device_MiveZa, placeholders (see SoftControlStandIns.cs).</summary>
        Init = ShutdownSystem + 1,
        /// <summary>
        /// Init continues this chain at First + 2, so EnableOverlays is First + 3 and
        /// DisableOverlays is First + 4.
        /// </summary>
        EnableOverlays = Init + 1,
        DisableOverlays = EnableOverlays + 1

    }

    /// <summary>
    /// The selectors run 1 to 5 from VoltageBattery1 up to RecorderDevice.
    /// </summary>
    public enum EISCIntValue
    {
        VoltageBattery1 = 1,
        VoltageBattery2 = VoltageBattery1 + 1,
        CameraDevice = VoltageBattery2 + 1,
        VideoPreviewHandle = CameraDevice + 1,
        RecorderDevice = VideoPreviewHandle + 1,
        /// <summary>
        /// This step adds 4 rather than 1. RecorderDevice is 5, so NumTextRows is 9 and 6 to 8
        /// carry no name. Every later member sits past that gap, ending at
        /// LengthCounterAccuracyLevel = 25.
        /// </summary>
        NumTextRows = RecorderDevice + 4,
        NumTextCols = NumTextRows + 1,
        VideoCounter = NumTextCols + 1,
        VideoProfile = VideoCounter + 1,
        UnitsSystem = VideoProfile + 1,
        HorizontalBarPosition = UnitsSystem + 1,
        VerticalBarPosition = HorizontalBarPosition + 1,
        SystemType = VerticalBarPosition + 1,
        VideoCounterOffset = SystemType + 1,
        PhotoCounter = VideoCounterOffset + 1,
        LicensedFeatures = PhotoCounter + 1,
        OverlayedLengthCounter = LicensedFeatures + 1,
        VideoBrightness = OverlayedLengthCounter + 1,
        VideoContrast = VideoBrightness + 1,
        VideoSaturation = VideoContrast + 1,
        VideoInput = VideoSaturation + 1,
        LengthCounterAccuracyLevel = VideoInput + 1,
        /// <summary>The names 074's grabber uses for the same values.</summary>
        CameraType = CameraDevice,
        ParentVideoHandle = VideoPreviewHandle,
        TextOnScreen_MaxRowCount = NumTextRows,
        TextOnScreen_MaxRowCharCount = NumTextCols,
        /// <summary>
        /// Brightness, Contrast and Saturation are 21, 22 and 23, the same codes as the
        /// Video-prefixed members.
        /// </summary>
        Brightness = VideoBrightness,
        Contrast = VideoContrast,
        Saturation = VideoSaturation,
        IsInputSource = VideoInput,
        /// <summary>
        /// The image location selectors repeat the bar position selectors 14 and 15. IsInputSource
        /// above repeats VideoInput, 24.
        /// </summary>
        ImageOnScreenLocation_HorizontalPosition = HorizontalBarPosition,
        ImageOnScreenLocation_VerticalPosition = VerticalBarPosition,
        /// <summary>Device stand-in value, a placeholder (see SoftControlStandIns.cs).</summary>
        InputMode = SoftControlStandIns.First,
        /// <summary>Device stand-in values named by Device_MiveZa, placeholders (see SoftControlStandIns.cs).</summary>
        ControlUnit_Additional_Counter2OperationOnOff = InputMode + 1,
        /// <summary>
        /// InputMode is SoftControlStandIns.First and the member before this one is First + 1. This
        /// chain reaches VideoWidth at First + 6.
        /// </summary>
        Controlunit_Alarm_Voltage1 = ControlUnit_Additional_Counter2OperationOnOff + 1,
        Controlunit_Alarm_Voltage2 = Controlunit_Alarm_Voltage1 + 1,
        VideoDevice = Controlunit_Alarm_Voltage2 + 1,
        VideoHeight = VideoDevice + 1,
        VideoWidth = VideoHeight + 1

    }

    /// <summary>
    /// Implicit values are 0 and 1, so Level_0 is also the default of an unset field.
    /// </summary>
    public enum EISCLengthCounterAccuracyLevel
    {
        Level_0,
        Level_1
    }

    /// <summary>
    /// The values are zero-based: LengthCounter1 is 0 and LengthCounter2 is 1. In
    /// EISCCallbackValue, LengthCounter1 is 2, so a value of one enum must not be cast into the
    /// other.
    /// </summary>
    public enum EISCOverlayedLengthCounter
    {
        LengthCounter1,
        LengthCounter2
    }

    /// <summary>
    /// Ok and its aliases are 0, and every other member is negative. The first chain falls one by
    /// one from Unknown = -1 to InvalidWindowHandle = -34, with LicenseError at -29, and a member
    /// appended to it continues downward.
    /// </summary>
    public enum EISCReturnValue
    {
        Ok = 0,
        Unknown = -1,
        CommandNotSupported = Unknown - 1,
        BoundError = CommandNotSupported - 1,
        InvalidTextRow = BoundError - 1,
        OverlayDeviceError = InvalidTextRow - 1,

        /// <summary>
        /// The same chain goes on past the blank line: BarsNotShowing is -6, after
        /// OverlayDeviceError at -5.
        /// </summary>
        BarsNotShowing = OverlayDeviceError - 1,
        BarShowingError = BarsNotShowing - 1,
        GeneralError = BarShowingError - 1,
        ValueNotAvailable = GeneralError - 1,
        VideoDeviceNotReady = ValueNotAvailable - 1,
        VideoPauseNotAvailable = VideoDeviceNotReady - 1,
        VideoResumeNotAvailable = VideoPauseNotAvailable - 1,
        VideoNotRecording = VideoResumeNotAvailable - 1,
        VideoNotPausing = VideoNotRecording - 1,
        GeneralVideoRecordingError = VideoNotPausing - 1,
        GeneralVideoPausingError = GeneralVideoRecordingError - 1,
        GeneralVideoResumingError = GeneralVideoPausingError - 1,
        GeneralVideoStoppingError = GeneralVideoResumingError - 1,
        NoValidFileName = GeneralVideoStoppingError - 1,
        DirectoryNotExists = NoValidFileName - 1,
        WorkingPathNotSet = DirectoryNotExists-1,
        LanguageNotAvailable = WorkingPathNotSet-1,
        CaptureDeviceNotReady = LanguageNotAvailable-1,
        MakePictureError = CaptureDeviceNotReady-1,
        CommandIsReadOnly = MakePictureError-1,
        ValueNotSet = CommandIsReadOnly-1,
        ErrorRetrievingValue = ValueNotSet - 1,
        InvalidCharacters = ErrorRetrievingValue - 1,
        LicenseError = InvalidCharacters-1,
        InvalidValue = LicenseError - 1,
        UseCaseRunning = InvalidValue - 1,
        NotAllowedAfterFree = UseCaseRunning - 1,
        ConfigurationError = NotAllowedAfterFree - 1,
        InvalidWindowHandle = ConfigurationError - 1,

        /// <summary>
        /// The 3DGS codes restart explicitly at -100 and run down to MeasurementNotAvailable3DGS =
        /// -106, leaving -35 to -99 unnamed.
        /// </summary>
        InvalidPosition3DGS = -100,
        InvalidDirection3DGS = InvalidPosition3DGS - 1,
        NoStartDirectionHasBeenSet3DGS= InvalidDirection3DGS - 1,
        NoStartPositionHasBeenSet3DGS = NoStartDirectionHasBeenSet3DGS - 1,
        MeasurementNotStarted3DGS = NoStartPositionHasBeenSet3DGS - 1,
        MeasurementAlreadyStarted3DGS = MeasurementNotStarted3DGS - 1,
        MeasurementNotAvailable3DGS = MeasurementAlreadyStarted3DGS-1,

        /// <summary>
        /// A further restart gives CommandNotYetImplemented -1000 and InvalidCommand -1001.
        /// </summary>
        CommandNotYetImplemented = -1000,
        InvalidCommand = CommandNotYetImplemented -1,
        /// <summary>The names 074's grabber uses for Ok and LicenseError.</summary>
        OK = Ok,
        /// <summary>
        /// NoLicense repeats -29, and OK and SoftControlOk repeat 0, so a switch cannot list an
        /// alias and its original as separate cases.
        /// </summary>
        NoLicense = LicenseError,
        /// <summary>The names 061's SoftControl driver (Device_MiveZa) uses for the same values.</summary>
        SoftControlOk = Ok

    }

    /// <summary>
    /// The string selectors run 1 to 9 (VideoFilePath 5, WorkingPath 7, LanguageCode 8,
    /// PictureFilePath 9). The measurement picture pair restarts at 100 and 101.
    /// </summary>
    public enum EISCStringValue
    {
        SystemVersion = 1,
        PowerSupplyVersion = SystemVersion + 1,
        CameraVersion = PowerSupplyVersion + 1,
        ServerVersion = CameraVersion + 1,
        VideoFilePath = ServerVersion + 1,
        APIVersion = VideoFilePath + 1,
        WorkingPath = APIVersion + 1,
        LanguageCode = WorkingPath + 1,
        PictureFilePath = LanguageCode + 1,
        MeasurementPicturePath = 100,
        MeasurementPictureFileName = MeasurementPicturePath + 1,
        /// <summary>The names 074's grabber uses: the working path, and the file the next recording goes to.</summary>
        LocalFilePath = WorkingPath,
        MeasurementfileName = VideoFilePath,
        /// <summary>The names 061's SoftControl driver (Device_MiveZa) uses for the same values.</summary>
        VersionServer = ServerVersion,
        /// <summary>
        /// With VersionServer, these aliases repeat codes 4, 6, 2, 3, 8 and 9, and none of them
        /// adds a new code.
        /// </summary>
        VersionApi = APIVersion,
        VersionPowerSupply = PowerSupplyVersion,
        VersionCamera = CameraVersion,
        LangIso639 = LanguageCode,
        Picture_OutputPath = PictureFilePath,
        /// <summary>Device stand-in values named by Device_MiveZa, placeholders (see SoftControlStandIns.cs).</summary>
        Picture_OutputName = SoftControlStandIns.First,
        /// <summary>
        /// Picture_OutputName is SoftControlStandIns.First, so this member is First + 1 and
        /// VersionManipulator is First + 2.
        /// </summary>
        ValLocOpenCollabPath = Picture_OutputName + 1,
        VersionManipulator = ValLocOpenCollabPath + 1

    }

    /// <summary>
    /// The values are explicit, 0 to 3. Unknown is 0 and so is the value of an unset field.
    /// </summary>
    public enum EISCSystemType
    {
        Unknown = 0,
        Push = 1,
        Mobile = 2,
        Vehicle = 3
    }

    /// <summary>
    /// Metric is 0 and therefore the default of an unset field. USImperial has the same value 1 as
    /// Imperial.
    /// </summary>
    public enum EISCUnitsSystem
    {
        Metric = 0,
        Imperial = 1,
        /// <summary>The names 061's SoftControl driver (Device_MiveZa) uses for the same values.</summary>
        USImperial = Imperial

    }

    /// <summary>
    /// Unknown is 0, the default. The devices run 1 to 5 in declaration order.
    /// </summary>
    public enum EISCVideoDevice
    {
        Unknown = 0,
        Vitec_VM42C7C8 = 1,
        Vitec_VMC7440 = Vitec_VM42C7C8 + 1,
        Sensoray_2253 = Vitec_VMC7440 + 1,
        Vitec_VM4C9 = Sensoray_2253 + 1,
        ActiveSilicon_Bluebird = Vitec_VM4C9 + 1
    }

    /// <summary>
    /// Unknown is -1 here, so an unset field of this type holds Composite (0), not Unknown. The
    /// inputs run 0 to 3.
    /// </summary>
    public enum EISCVideoInput 
    {
        Unknown = -1,
        Composite = 0,
        SVideo = Composite + 1,
        HD_SDI = SVideo + 1,
        HDMI = HD_SDI + 1,
    }

    /// <summary>
    /// No member is 0, so an unset field of this type holds an unnamed value. The groups restart at
    /// 10, 21, 32, 40 and 50: 10 to 12, 21 to 22, 32 to 37 and 40 to 42.
    /// </summary>
    public enum EISCVideoProfile
    {
        MPEG1_1_2 = 10,
        MPEG1_2_4 = MPEG1_1_2 + 1,
        MPEG1_4_0 = MPEG1_2_4 + 1,

        MPEG2_4_0 = 21,
        MPEG2_6_0 = MPEG2_4_0 + 1,

        MPEG4_1_3 = 32,
        MPEG4_1_6 = MPEG4_1_3 + 1,
        MPEG4_2_0 = MPEG4_1_6 + 1,
        MPEG4_3_0 = MPEG4_2_0 + 1,
        MPEG4_4_0 = MPEG4_3_0 + 1,
        MPEG4_6_0 = MPEG4_4_0 + 1,

        H_264_1_0 = 40,
        H_264_2_0 = H_264_1_0 + 1,
        H_264_4_0 = H_264_2_0 + 1,

        H_264_1080p_12_0 = 50,
        H_264_1080p_8_0 = H_264_1080p_12_0 + 1,
        H_264_1080p_6_0 = H_264_1080p_8_0 + 1,
        H_264_1080p_4_0 = H_264_1080p_6_0 + 1,

        /// <summary>
        /// There is no restart here. The 720p group continues the 1080p chain at 54 to 56, and the
        /// 576p group follows at 57 to 60, so inserting a 1080p member shifts both.
        /// </summary>
        H_264_720p_9_0 = H_264_1080p_4_0 + 1,
        H_264_720p_4_0 = H_264_720p_9_0 + 1,
        H_264_720p_2_0 = H_264_720p_4_0 + 1,

        H_264_576p_6_0 = H_264_720p_2_0 + 1,
        H_264_576p_4_0 = H_264_576p_6_0 + 1,
        H_264_576p_2_0 = H_264_576p_4_0 + 1,
        H_264_576p_1_0 = H_264_576p_2_0 + 1,
    }
}
