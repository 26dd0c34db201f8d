/*
 * Defines two integer code tables. CommonTexts numbers text identifiers. IntPanelFunctions gives
 * one int code to each panel function, OSD object, software function and measured value, in
 * numeric bands: -2 and -1 as specials, 0 as none, 1..26 and 100..153 for functions, 500..514 for
 * device functions, 900..901 for tests, 1000..1055 and 1500..1507 for OSD objects, 9000..9059 for
 * software functions and 10001..10048 for values. Where members are numbered implicitly, a code
 * depends on its position, and the last two members reuse earlier codes under other names.
 */
namespace TORLATIX.MiraRio
{
    /// <summary>
    /// No member has an explicit value, so each code is its position: none is 0, txtOn 1, txtOff 2,
    /// up to txtLowBattery at 10; inserting a member shifts every later code.
    /// </summary>
    enum CommonTexts { none, txtOn, txtOff, txtFunctions, txtValues, txtObjects, txtCamera, txtCrawler, txtIllumination, txtCameraSpeed, txtLowBattery }

    enum IntPanelFunctions
    {
        // Special values
        FuSpecial = -2,
        /// <summary>
        /// Both negative codes sit below FuNone = 0, so a test such as value &gt; 0 separates real
        /// functions from all three special cases.
        /// </summary>
        FuInvalid = -1,
        FuNone = 0,
        FuProjectBar = 1,
        FuObservation = 2,
        FuSectionData = 3,
        FuProjectManager = 4,
        FuContractor = 5,
        FuClient = 6,

        /// <summary>
        /// The display and colour functions continue the first band without a gap, 7 through 26;
        /// the next band starts at 100, so 27..99 stay unassigned.
        /// </summary>
        FuCharacterSet1 = 7,
        FuCharacterSet2 = 8,
        FuClearScreen = 9,
        FuToggleTextAllBW = 10,
        FuToggleTextBW = 11,
        FuSetTextForeColor = 12,
        FuSetTextBackColor = 13,
        FuSetObjectForeColor = 14,
        FuSetObjectBackColor = 15,
        FuSetStatusForeColor = 16,
        FuSetStatusBackColor = 17,
        FuToggleTextForeColor = 18,
        FuToggleTextBackColor = 19,
        FuToggleObjectForeColor = 20,
        FuToggleObjectBackColor = 21,
        FuToggleStatusForeColor = 22,
        FuToggleStatusBackColor = 23,
        FuToggleTextAllBgOnOff = 24,
        FuToggleTextBgOnOff = 25,
        FuSetAllDefaultColors = 26,

        FuSetDistance = 100,
        FuResetDistance = 101,
        FuShowOSDObjects = 102,
        FuOSDReinit = 103,
        FuJointCounterInc = 104,
        FuJointCounterDec = 105,
        FuJointCounterReset = 106,
        FuInclinationFWD = 107,
        FuInclinationREV = 108,
        FuInclinationStop = 109,
        FuParallelLaser = 110,
        FuShowAllValues = 111,
        FuSetDateAndTime = 112,
        FuConfirmMessage = 113,
        FuAlarmOff = 114,
        FuShowOSDIDText = 115,
        FuPhotoCounterInc = 116,
        FuPhotoCounterDec = 117,
        FuPhotoCounterReset = 118,
        FuMPEGMarker = 119,
        FuDistAutoManu = 120,
        FuXchgMainLatDist = 121,
        FuAltDevForFunctions = 122,
        FuAltDevForValues = 123,
        FuShowObjectControlPanel = 124,
        FuSetRauschDeltaMode = 125,
        FuShowDeviceControlPanel = 126,
        FuOSDKeyboardControl = 127,
        FuInclinationCalibration = 128,
        FuDiameterMeasurement = 129, // not used, for free button only
        FuObjectMeasurement = 130, // not used, for free button only
        FuDontChangeDistCounter = 131, // not used, for free button only
        FuShowFreeTextPanel = 132,
        FuTemperatureFWD = 133,
        FuTemperatureStop = 134,
        FuIncLZeroAdjust = 135, // not used, for free button only
        FuVideoInput1 = 136,
        FuVideoInput2 = 137,
        FuVideoInputToggle = 138,
        FuInvertMainDistanceDirection = 139,
        FuInitialiseDevice = 140,
        FuSendLicense = 141,
        FuStartDebugMonitor = 142,
        FuCloseDebugMonitor = 143,
        FuIbakPanoramo = 144,
        FuObsAutoManu = 145,
        FuFreeTextToogle = 146,
        FuFreeTextRemoveAll = 147,
        FuGrabberSelectInput = 148,
        FuGrabberSelect1 = 149,
        FuGrabberSelect2 = 150,
        FuTgUseAlternateDevice = 151,
        FuInclinationLSetZeroOffset = 152,
        FuInclinationLRemoveZeroOffset = 153,
        // 500..999 reserved for device functions.
        FuZoomPlus = 500,
        /// <summary>
        /// Only FuZoomPlus is explicit (500); the nine members after it count up from there, so
        /// FuZoomMinus is 501, FuFocusPlus 502 and FuShutterAuto 509.
        /// </summary>
        FuZoomMinus,
        FuFocusPlus,
        FuFocusMinus,
        FuFocusAuto,
        FuFocusAutoAutomatic,
        FuFocusSave,
        FuShutterPlus,
        FuShutterMinus,
        FuShutterAuto,

        /// <summary>
        /// C# accepts duplicate enum values without error, so this explicit 510 stays unique only
        /// while exactly nine implicit members follow FuZoomPlus; one more would make FuShutterAuto
        /// 510 too.
        /// </summary>
        FuShutterDefault = 510, // not used, for free button only
        FuTrackingOnOff = 511,
        FuLaserOnOff = 512,
        FuUPCOnOff = 513,
        FuUpDownModeOnOff = 514,

        FuTest1 = 900,
        FuTest2 = 901,

        TgOO_Display = 1000,
        /// <summary>
        /// Counting on from TgOO_Display = 1000, TgOO_Date is 1001 and TgOO_Time 1002, and the run
        /// ends with TgOO_Temperature at 1055; TgOO_Field1 is 1016 and TgOO_Field15 is 1030.
        /// </summary>
        TgOO_Date,
        TgOO_Time,
        TgOO_JointCounter,
        TgOO_Statusline1,
        TgOO_Statusline2,
        TgOO_Statusline3,
        TgOO_Statusline4,
        TgOO_MainDistance,
        TgOO_LateralDistance,
        TgOO_InclinationL,
        TgOO_InclinationT,
        TgOO_Speed,
        TgOO_SpeedBar,
        TgOO_PhotoCounter,
        TgOO_VCRCounter,
        TgOO_Field1,
        TgOO_Field2,
        TgOO_Field3,
        TgOO_Field4,
        TgOO_Field5,
        TgOO_Field6,
        TgOO_Field7,
        TgOO_Field8,
        TgOO_Field9,
        TgOO_Field10,
        TgOO_Field11,
        TgOO_Field12,
        TgOO_Field13,
        TgOO_Field14,
        TgOO_Field15,
        /// <summary>
        /// Following TgOO_Field15, the content codes run from 1031 to 1045, so content field n has
        /// code 1030 + n only while all fifteen keep this order.
        /// </summary>
        TgOO_FieldContent1,
        TgOO_FieldContent2,
        TgOO_FieldContent3,
        TgOO_FieldContent4,
        TgOO_FieldContent5,
        TgOO_FieldContent6,
        TgOO_FieldContent7,
        TgOO_FieldContent8,
        TgOO_FieldContent9,
        TgOO_FieldContent10,
        TgOO_FieldContent11,
        TgOO_FieldContent12,
        TgOO_FieldContent13,
        TgOO_FieldContent14,
        TgOO_FieldContent15,
        TgOO_Logo,
        TgOO_Pan,
        TgOO_Tilt,
        TgOO_Pressure,
        TgOO_ViewDirection,
        TgOO_Rotation,
        TgOO_HideAll,
        TgOO_CurrentDistance,
        TgOO_HeaderLine,
        TgOO_Temperature,
        // Grafische Element vom OSD
        TgOO_GraViewDirection = 1500,
        /// <summary>
        /// The graphic objects restart at an explicit 1500 for TgOO_GraViewDirection, so they
        /// cannot collide with the implicit run above, which ends at 1055.
        /// </summary>
        TgOO_GraArrow1 = 1501,
        TgOO_GraArrow2 = 1502,
        TgOO_GraArrow3 = 1503,
        TgOO_GraArrow4 = 1504,
        TgOO_GraArrow5 = 1505,
        TgOO_GraArrow6 = 1506,
        TgOO_GraSpeedGauge = 1507,

        // Software functions
        PAF_ShowIDtext = 9000,
        /// <summary>
        /// Every software function carries an explicit code, 9000 to 9059 without gaps, so these
        /// codes do not move when members are added or removed.
        /// </summary>
        PAF_SetFotoNo = 9001,
        PAF_SetVcrCounter = 9002,
        PAF_Deformation = 9003,
        PAF_IncCalibration = 9004,
        PAF_SetDateTime = 9005,
        PAF_Inclin1 = 9006,
        PAF_Inclin2 = 9007,
        PAF_Inclin3 = 9008,
        PAF_WheelDirection = 9009,
        PAF_RadialScan = 9010,
        PAF_ObservationOnOff = 9011,
        PAF_DEReset = 9012,
        PAF_DEInit = 9013,
        PAF_IncLZeroAdjust = 9014,
        PAF_DESetup = 9015,
        PAF_ExchgP1PSat = 9016,
        PAF_ShowValues = 9017,
        PAF_SelectVideoIn1 = 9018,
        PAF_SelectVideoIn2 = 9019,
        PAF_ToggleVideoIn = 9020,
        PAF_ConfirmMessage = 9021,
        PAF_XchgVcrMpegCounter = 9022,
        PAF_SetDistanceNewInsp = 9023,
        PAF_IncLCalibration = 9024,
        PAF_SetWheelDirectionP1Fwd = 9025,
        PAF_SetWheelDirectionP1Rev = 9026,
        PAF_ToggleAutoManDist = 9027,
        PAF_CalcDiameter = 9028,
        PAF_ResetViewDirection = 9029,
        PAF_CalcObjectDefects = 9030,
        PAF_ToggleOSDObjectsALT = 9031,
        PAF_DeformationFull = 9032,
        PAF_DeformationView = 9033,
        PAF_Temperature1 = 9034,
        PAF_LiftPosPipeCenter = 9035,
        PAF_ResetAlarm = 9036,
        PAF_WriteMPEGMarker = 9037,
        PAF_SetOSDPushRodMode = 9038,
        PAF_ToggleDate = 9039,
        PAF_ToggleTime = 9040,
        PAF_TogglePathlen1 = 9041,
        PAF_ToggleInclinationL = 9042,
        PAF_ToggleSpeed = 9043,
        PAF_ToggleSatPathlen = 9044,
        PAF_ToggleVCRCounter = 9045,
        PAF_ToggleStatline1 = 9046,
        PAF_ToggleStatline2 = 9047,
        PAF_ToggleStatline3 = 9048,
        PAF_TogglePhotoCounter = 9049,
        PAF_ToggleSpeedBar = 9050,
        PAF_ToggleDigitalInclinationL = 9051,
        PAF_ToggleViewDirection = 9052,
        PAF_TextBrightUp = 9053,
        PAF_TextBrightDown = 9054,
        PAF_ToggleTextColor = 9055,
        PAF_ToggleTextBgColor = 9056,
        PAF_ToggleStatusBgColor = 9057,
        PAF_ColorForm = 9058,
        PAF_ToggleTextBW = 9059,

        // Special fields for mixed values, like distance
        ValMainDistance = 10001,
        /// <summary>
        /// From ValMainDistance = 10001 every value code is implicit: ValLateralDistance is 10002,
        /// ValCurrentDistance 10005 and ValInclinationL 10006.
        /// </summary>
        ValLateralDistance,
        ValThirdDistance,
        ValTotalMainDistance,
        ValCurrentDistance, // movement speed of robot or vidisys device (not mainSpeed)

        ValInclinationL,
        ValInclinationT,
        ValInclinationL_DEV,
        ValInclinationT_DEV,

        ValPanPosition,
        ValPanPositionAsClock,

        ValTiltPosition,
        ValViewDirection,
        ValViewDirectionAsClock,

        ValTemperature,
        ValPressure,

        ValGPSSatFix,
        ValGPSQuality,
        ValGPSSatsInView,
        ValGPSLongitude,
        ValGPSLatitude,
        ValGPSAltitude,
        ValGPSTime,
        ValGPSSpeed,
        ValGPSDirection,

        ValLiftPosition,

        ValWatchdogStatus,
        ValRadialScanStatus,

        ValCurrent, // only GeoVid
        /// <summary>
        /// valUndef1 takes 10030; removing it would move ValMainDistSpeed from 10031 to 10030 and
        /// shift every later value down by one.
        /// </summary>
        valUndef1,
        ValMainDistSpeed, // only GeoVid

        ValAnalog1, // only GeoVid
        ValAnalog2, // only GeoVid
        ValAnalog3, // only GeoVid
        ValAnalog4, // only GeoVid

        ValVideoCounter,
        ValPhotoCounter,

        /// <summary>
        /// These degree variants are separate codes, 10038 and 10039, not the same values as
        /// ValInclinationL (10006) and ValInclinationT (10007).
        /// </summary>
        ValInclinationL_DEG,
        ValInclinationT_DEG,

        ValIntMainSpeed,
        ValIntLateralSpeed,
        ValIntCurrentSpeed, // used as secondary speed

        ValVoltage,
        ValRotatePosition,

        ValLight, // IBAK-Lichtintensität
        ValInclinationLOffset,
        ValInclinationLWithOffset,
        /// <summary>
        /// This is the last implicit value, 10048. The two aliases after it add no codes:
        /// TgOO_FirstFieldContent is 1031 and MeasTriggerCounter is 10001, and for a shared value
        /// Enum.ToString may return either name.
        /// </summary>
        ValInclinationLWithOffset_DEG,

        // names other files give to members above
        TgOO_FirstFieldContent = TgOO_FieldContent1,
        /// <summary>The first panel value (the values start at 10001).</summary>
        MeasTriggerCounter = ValMainDistance,
    }
}
