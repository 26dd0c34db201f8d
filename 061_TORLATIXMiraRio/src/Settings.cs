/*
 * Reads and writes named settings in three configuration stores, mapping each enum member to a
 * string key and a default value. Every group has the same shape: an enum, public Get and Set
 * wrappers, and one private worker whose switch builds the key, often by appending Par1. The
 * switch may also force a fixed section, and on reads it supplies a default before a single Get or
 * Set call on the store. Device settings live in a store whose sections are device names and are
 * logged on each read and write, with the license code masked. Global and configuration-set
 * settings share a second store, and free-text settings use a third. CheckLogSettings uses the
 * first two stores to switch off the logging keys in every device section once the stored
 * last-init date is no longer today.
 */
using System;
using System.Drawing;
using TORLATIX.Core;
using System.Net;

namespace TORLATIX.MiraRio
{
    internal partial class Settings
    {
        // Device settings
        private static clsConfiguration m_ConfigDevice = new clsConfiguration("ValvaRiaCOMMDevices_V4");

        // Additional settings
        private static clsConfiguration m_ConfigValvaRiaCOMM = new clsConfiguration("MiraRio");

        // Free text save
        private static clsConfiguration m_ConfigFreeText = new clsConfiguration("ValvaRiaCOMMFreeText_V4");
        /// <summary>
        /// Controls only the Info-level trace written after each device-setting read. Setting it to
        /// false silences that trace. The Minor message for an unrecognised setting is written by
        /// the default case regardless of this flag.
        /// </summary>
        public static bool LogDeviceSettingsRead = true;
        /// <summary>
        /// Counterpart for writes: when true, each device-setting write is traced with its section,
        /// key and value before the store call. LicenseCode is shown as *** whether this is on or
        /// off.
        /// </summary>
        public static bool LogDeviceSettingsWrite = true;

        /// <summary>
        /// CLASS_NAME and CLASS_TYPE tag every message that this class sends to clsLogging.
        /// </summary>
        private const string CLASS_NAME = "Settings";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Tech;

        // Device specific settings
        internal enum DevSettings
        {
            /// <summary>
            /// These members only select a case in GetSetDeviceSetting, which decides the stored
            /// key, the read default and sometimes the section. Renaming a member leaves saved data
            /// reachable. Changing a key string in the switch does not. Several members share one
            /// key and differ only in the default.
            /// </summary>
            HasLatDistanceDef0 = 0, //'0 = OFF (Standard), 1 = ON, 2 = Default ON, 3 = Default OFF
            /// <summary>
            /// Uses the same HasLatDistance key as the member above. The only difference is the
            /// read default supplied when the caller gives none: true here, false there. Writing
            /// through either member therefore overwrites the other's value.
            /// </summary>
            HasLatDistanceDef1 = 1,
            HasInclinationLDef0 = 2, //'0 = OFF (Standard), 1 = ON, 2 = Default ON, 3 = Default OFF, 4 = Default OFF + User Mode 25
            HasInclinationLObjectDef0 = 3,
            HasTemperatureDef0 = 4,
            HasMainDistanceDef0 = 5, //'0 = Default OFF, 1 = Default ON
            HasMainDistanceDef1 = 6,
            HasInclinationTDef0 = 7,
            HasPanDef0 = 8,
            HasTiltDef0 = 9,
            HasPressureDef0 = 10,
            HasVideoCounterDef0 = 11,
            HasPhotoCounterDef0 = 12,
            HasLogoDef0 = 13,
            HasLift = 14,
            LiftPosPermanent = 15,
            SVCMode = 16,
            HasAlternateScreesRes = 17,
            /// <summary>
            /// The input number is appended unconditionally. Par1 = 2 reads key HasAnalogInp2, and
            /// Par1 = 0 would read HasAnalogInp0.
            /// </summary>
            HasAnalogInpN = 18, // Par1: Input number 1-3
            Has2VideoInputs = 19,
            HasDistanceInversion = 20,
            OneDecimalPlaceDist = 21,
            DecSeparatorIsDot = 22,
            HasMHViewDirection = 23,
            PanAngleToClock = 24,
            InvertPanClockValue = 25,
            /// <summary>
            /// InclinationDigitalDef1 and InclinationDigitalDef0 both address key
            /// InclinationDigital, with read defaults true and false. The InclinationUnitIsDegree
            /// pair below works the same way with key InclinationUnitIsDegree.
            /// </summary>
            InclinationDigitalDef1 = 26,
            InclinationDigitalDef0 = 27,
            InclinationUnitIsDegreeDef0 = 28, //'0 = mm/m or mils, 1 = Grad
            InclinationUnitIsDegreeDef1 = 29,
            ChDistCounterInLatMode = 30,
            ChVideoInputInLatMode = 31,
            HasRadialScan = 32,
            RangeTilt = 33,
            RangePan = 34,
            RangeInclinationT = 35,
            RangeInclinationL = 36,
            Has3StatusLines = 37,
            TimeHasSeconds = 38,

            /// <summary>
            /// Charset and CharTranslationFile both read an empty string by default.
            /// CharTranslationFile is stored under key CharacterTranslationFile, not under its
            /// member name.
            /// </summary>
            Charset = 39,
            CharTranslationFile = 40,
            /// <summary>
            /// Stored under key DistMainDivisor, and its read default is the double 1d rather than
            /// an int. The (int) unboxing in GetDeviceSettingInt expects a boxed int, so this
            /// setting does not fit that helper.
            /// </summary>
            MainDistDivisor = 41,

            /// <summary>
            /// IPAddress reads IPAddress.Any by default, and NetworkPort reads int 0.
            /// </summary>
            IPAddress = 42,
            NetworkPort = 43,

            AlternativeOSDSize = 44,

            LightMode = 45,
            AutoHeartbeat = 46,

            DistanceCounterMode = 47,
            ExtendedOSDObjectControl = 48,

            /// <summary>
            /// This is the only setting whose value is replaced by *** in both the read and the
            /// write log text. Its read default is a string of twelve zero characters.
            /// </summary>
            LicenseCode = 49,

            ResetDistanceOnSet = 50, //'1 = First set, 2 = Also overwrite
            HasDistanceUnit = 51, //'0 = OFF, 1= ON (Default), 2= If Unit is M or m, 4= If unit is IN or ft
            HasLaserMeasurement = 52,
            HasTwoDecimalPlacesInDistance = 53,

            /// <summary>
            /// PulsesPerUnit and ReverseCounter append Par1 only when it is positive. Par1 = 0 uses
            /// key PulsesPerUnit, and Par1 = 4 uses PulsesPerUnit4. PulsesPerUnit's read default is
            /// the double 100d.
            /// </summary>
            PulsesPerUnit = 54,  //'1..2 = Counter number, 4 = Analog input 1, 5 = Analog input 2
            ReverseCounter = 55,
            /// <summary>
            /// The read default is -1, which as a two's-complement int has every bit set. A stored
            /// 5, binary 0101, would set bits 0 and 2 only.
            /// </summary>
            InputResistors = 56, //'Bit field; 0 = PulsTrainInput1, 1 = Analoginput 1, 2 = PulsTrainInput2, 3 = Analoginput 2

            ReversePanDirection = 57,
            DistanceDisplayUnit = 58,
            HasDistanceDisplayUnit = 59,

            PanTiltMode = 60,
            PanTiltOffset = 61,
            RotateOffset = 62,

            OSDLanguage = 63,
            EnableManualOSDObjects = 64,

            EnableMultiTextColor = 65,

            HasDeviceId = 66,

            Has3D = 67,
            LateralDistanceCounterType = 68,

            // ValvaRiaCOMM settings
            EnableLogging = 69, //'Par1: type 0
            /// <summary>
            /// EnableLogging and EnableLoggingBK append Par1 only when positive, so Par1 0 and 1
            /// give keys EnableLogging, EnableLogging1, EnableLoggingBK and EnableLoggingBK1.
            /// CheckLogSettings tests exactly these four literal strings, so this suffix rule and
            /// those literals must stay in step.
            /// </summary>
            EnableLoggingBK = 70, //'Par1: type 1
            EnableAllFields = 71,
            RauschEquipment = 72,
            FastSerialMode = 73,
            ScreenResX = 74,
            ScreenResY = 75,
            /// <summary>
            /// Same positive-only suffix rule as the logging keys, for example DelayAfterSentData
            /// and DelayAfterSentData2. The read default is -1.
            /// </summary>
            DelayAfterSentData = 76, //'Par1: type 0

            // MiniHD settings
            TextForeColor = 77,
            /// <summary>
            /// The colour members read int defaults: 0 for the text and object fore colours and 15
            /// for their back colours. Intensities default to 255 and transparencies to 0. The
            /// status fore and back colours default to 15 and 9, and SemiTransparencyValue defaults
            /// to 7. Only TextOutlined reads a bool.
            /// </summary>
            TextBackColor = 78,
            TextBackIntensity = 79,
            TextBackTransparency = 80,
            TextOutlined = 81,
            ObjectForeColor = 82,
            ObjectBackColor = 83,
            ObjectBackIntensity = 84,
            ObjectBackTransparency = 85,
            StatusForeColor = 86,
            StatusBackColor = 87,
            StatusBackTransparency = 88,
            SemiTransparencyValue = 89,
            /// <summary>
            /// Par1 is formatted as two digits and always appended. Par1 = 3 gives key
            /// ObjectContentIndex_03, and Par1 = 12 gives ObjectContentIndex_12.
            /// </summary>
            ObjectContentIndex_n = 90, //'Par1: 1-9, 10-10 are revers
            /// <summary>
            /// LastKnownDevVersion, SimulateDevVersion, LastKnownDevType, UIPosX and UIPosY all
            /// read -1 by default. LastKnownDevVersionV instead reads a System.Version built as
            /// 0.0.
            /// </summary>
            LastKnownDevVersion = 91,
            SimulateDevVersion = 92,
            LastKnownDevVersionV = 93,
            LastKnownDevType = 94,
            UIPosX = 95,
            UIPosY = 96,

            // Gardas settings
            PipeDiameter = 97,
            /// <summary>
            /// PipeDiameter, TimeoutACK, TimeoutResponse and QueryTimeMainDist read int 0 by
            /// default. ControlPanel reads -1.
            /// </summary>
            TimeoutACK = 98,
            TimeoutResponse = 99,
            QueryTimeMainDist = 100,
            ControlPanel = 101,

            // other
            SimRunningPanPos = 102,
            /// <summary>
            /// SimRunningPanPos, SimRunningTiltPos and SimulateDevice all read false by default and
            /// use their member names as keys.
            /// </summary>
            SimRunningTiltPos = 103,

            // Simulation settings
            SimulateDevice = 104,

            // Device settings
            DevDistanceUnit = 105, //'Flags (bit 0-1 currently used)
            /// <summary>
            /// OCRTemplateName reads an empty string by default. HighlightCriticalObjects, listed
            /// next, is one of the few flags here that reads true.
            /// </summary>
            OCRTemplateName = 106,

            HighlightCriticalObjects = 107,
            HasColors = 108,
            IgnoreInitError = 109,
            /// <summary>
            /// USBorCOMPort reads int 0 by default and UseUSBConnection reads false. UseMultiUSB
            /// reads true.
            /// </summary>
            USBorCOMPort = 110,
            UseUSBConnection = 111,
            UseMultiUSB = 112,
            DisableBackgroundWrite = 113,
            ValvaRia7Mode = 114,
            Has35CharsPerLine = 115,
            HorizontalTilt = 116,
            /// <summary>
            /// EnableWPFObjects is stored under key UseWPFObjects. EnableExtendedWPFObjects keeps
            /// its own name as key.
            /// </summary>
            EnableWPFObjects = 117,
            EnableExtendedWPFObjects = 118,
            EncodingCodePage = 119,
            InclinationLOffset = 120,
            DistanceHiRes = 121,
            /// <summary>
            /// Baudrate reads 9600 by default and StartOfCharset2 reads 16. The four Border members
            /// read 0.
            /// </summary>
            Baudrate = 122,
            StartOfCharset2 = 123,
            BorderLeft = 124,
            BorderRight = 125,
            BorderTop = 126,
            BorderBottom = 127,
            /// <summary>
            /// The index is appended unconditionally, so Par1 = 1 reads WheelCircumference1 and
            /// Par1 = 0 would read WheelCircumference0. This member and PulsesPerRevolution both
            /// read int 0 by default.
            /// </summary>
            WheelCircumference = 128, //'Par: index (1 base), Unit: mm.
            PulsesPerRevolution = 129, //'Par: index (1 base), Unit: pulses
            /// <summary>
            /// The line number is always appended, as in DistanceCaption2. Captions read an empty
            /// string by default, and both visibility flags read false.
            /// </summary>
            DistanceCaption = 130, //'Par: Line (1 base)
            DistanceCaptionVisible = 131, //'Par: Line (1 base)
            DistanceLastDigitVisible = 132, //'Par: Line (1 base)
            OverwriteDetectedFeatures = 133,
            UseUnicode = 134,
            UseUTF16 = 135,
            UseWriteTextCommand = 136,
            /// <summary>
            /// AppDistanceUnit and ShowInternalDevSettings are always kept in section General of
            /// the device store, whatever section the caller passes. One value is therefore shared
            /// by every device.
            /// </summary>
            AppDistanceUnit = 137,
            ShowInternalDevSettings = 138,
            /// <summary>
            /// UseAsyncWrite and ClearQueueOnTimeout are always kept in section Serial and read
            /// true by default. The two DelayBeforeSend members read 0.
            /// </summary>
            UseAsyncWrite = 139,
            ClearQueueOnTimeout = 140,
            DelayBeforeSendTelegram = 141,
            DelayBeforeSendACK = 142,
            /// <summary>
            /// The query-time read defaults are: DistMain and DistSat 500, DistTotal 1000, both
            /// inclinations 600, and ViewDirection 1000. PanPosition is 500, Temperature 3456,
            /// Pressure 1111, Speed, Version and LaserCalibration 1000, and ToF 500.
            /// </summary>
            DistMainQueryTime = 143,
            DistSatQueryTime = 144,
            DistTotalQueryTime = 145,
            InclinationLQueryTime = 146,
            InclinationTQueryTime = 147,
            ViewDirectionQueryTime = 148,
            PanPositionQueryTime = 149,
            TemperatureQueryTime = 150,
            PressureQueryTime = 151,
            SpeedQueryTime = 152,
            VersionQueryTime = 153,
            LaserCalibrationTime = 154,
            ToFQueryTime = 155,

            // Test settings
            TestFlag = 156, //'Par: 1-2
            /// <summary>
            /// TestFlag and TestInt always append Par1, for example TestFlag1 or TestInt2. They
            /// read false and 0 by default.
            /// </summary>
            TestInt = 157, //'Par: 1-2
        }

        // Read or save a device setting
        internal static object GetDeviceSetting(
            DevSettings Setting, string Section = "", int Par1 = 0)
        {

            // Read path: passes Save = false and no value or caller default, so the default chosen
            // in the matching case applies. Whatever the store returns comes back as a plain
            // object.
            return GetSetDeviceSetting(Setting, false, null, Section, Par1);
        }

        /// <summary>
        /// Typed read for flag settings: same call as GetDeviceSetting, with the result unboxed to
        /// bool.
        /// </summary>
        internal static bool GetDeviceSettingBool(
            DevSettings Setting, string Section = "", int Par1 = 0)
        {

            // The unboxing cast succeeds only when the returned object is a boxed bool. A null
            // result or another type throws, so this suits settings whose case default is a bool,
            // such as HasLift.
            return (bool)GetSetDeviceSetting(Setting, false, null, Section, Par1);
        }

        /// <summary>
        /// Typed read for int settings. It is the only reader here that lets the caller supply its
        /// own default.
        /// </summary>
        internal static int GetDeviceSettingInt(
           DevSettings Setting, string Section = "", int Par1 = 0,
            object defValue = null)
        {

            // A non-null defValue survives the ?? in the switch, so it replaces the built-in
            // default. For example, passing 19200 for Baudrate overrides 9600. The (int) cast
            // needs a boxed int back.
            return (int)GetSetDeviceSetting(Setting, false, null, Section, Par1, defValue);
        }

        /// <summary>
        /// Write wrapper: any Value object is passed to the worker unchanged.
        /// </summary>
        internal static void SetDeviceSetting(
            DevSettings Setting, object Value, string Section = "", int Par1 = 0)
        {

            // Write path: the object returned by the worker, which is the store's Set result, is
            // discarded.
            GetSetDeviceSetting(Setting, true, Value, Section, Par1);
        }

        /// <summary>
        /// Shared worker for reads and writes. The switch turns Setting and Par1 into a key, may
        /// replace Section, and on reads fills in defValue unless the caller set one. One store
        /// call follows, with a trace message. Every DevSettings member has a case, so the default
        /// branch is reached only by an integer cast to DevSettings that matches none of them.
        /// </summary>
        private static object GetSetDeviceSetting(
            DevSettings Setting, bool Save, object Value, string Section, int Par1, object defValue = null)
        {

            // Each case assigns key, and the default branch returns before key is used, so the
            // empty start value never reaches the store.
            string key = "";

            // Cases are grouped by the enum's comment sections rather than by numeric value. Their
            // order does not matter because each case ends in break.
            switch (Setting)
            {
                // Every case has the same shape: assign key, and only on reads apply defValue ??
                // constant. A write never computes or uses a default.
                case DevSettings.TextForeColor:
                    key = "TextForeColor";
                    if (Save == false)
                    {
                        // The ?? keeps a caller-supplied default. With defValue null this becomes
                        // boxed int 0, and with defValue 3 it stays 3.
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.TextBackColor:
                    key = "TextBackColor";
                    if (Save == false)
                    {
                        defValue = defValue ?? 15;
                    }
                    break;
                case DevSettings.TextBackIntensity:
                    key = "TextBackIntensity";
                    if (Save == false)
                    {
                        defValue = defValue ?? 255;
                    }
                    break;
                case DevSettings.TextBackTransparency:
                    key = "TextBackTransparency";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.TextOutlined:
                    key = "TextOutlined";
                    if (Save == false)
                    {
                        // A bool default among int colour settings. Reading it through
                        // GetDeviceSettingInt would fail to unbox.
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.ObjectForeColor:
                    key = "ObjectForeColor";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.ObjectBackColor:
                    key = "ObjectBackColor";
                    if (Save == false)
                    {
                        defValue = defValue ?? 15;
                    }
                    break;
                case DevSettings.ObjectBackIntensity:
                    key = "ObjectBackIntensity";
                    if (Save == false)
                    {
                        defValue = defValue ?? 255;
                    }
                    break;
                case DevSettings.ObjectBackTransparency:
                    key = "ObjectBackTransparency";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.StatusForeColor:
                    key = "StatusForeColor";
                    if (Save == false)
                    {
                        defValue = defValue ?? 15;
                    }
                    break;
                case DevSettings.StatusBackColor:
                    key = "StatusBackColor";
                    if (Save == false)
                    {
                        defValue = defValue ?? 9;
                    }
                    break;
                case DevSettings.StatusBackTransparency:
                    key = "StatusBackTransparency";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.SemiTransparencyValue:
                    key = "SemiTransparencyValue";
                    if (Save == false)
                    {
                        defValue = defValue ?? 7;
                    }
                    break;
                case DevSettings.ObjectContentIndex_n:
                    // ToString("00") pads to at least two digits but does not truncate. Par1 = 100
                    // yields ObjectContentIndex_100.
                    key = "ObjectContentIndex_" + Par1.ToString("00");
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.LastKnownDevVersion:
                    key = "LastKnownDevVersion";
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.SimulateDevVersion:
                    key = "SimulateDevVersion";
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.LastKnownDevVersionV:
                    key = "LastKnownDevVersionV";
                    if (Save == false)
                    {
                        // A new Version instance is created on each read that lacks a caller
                        // default.
                        defValue = defValue ?? new Version(0, 0);
                    }
                    break;
                case DevSettings.LastKnownDevType:
                    key = "LastKnownDevType";
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.UIPosX:
                    key = "UIPosX";
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.UIPosY:
                    key = "UIPosY";
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.PipeDiameter:
                    key = "PipeDiameter";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.TimeoutACK:
                    key = "TimeoutACK";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.TimeoutResponse:
                    key = "TimeoutResponse";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.QueryTimeMainDist:
                    key = "QueryTimeMainDist";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.ControlPanel:
                    key = "ControlPanel";
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.DevDistanceUnit:
                    key = "DevDistanceUnit";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.HasLatDistanceDef0:
                    // Same key as the HasLatDistanceDef1 case below; only the default differs.
                    key = "HasLatDistance";  //'0 = OFF (Standard), 1 = ON, 2 = Default ON, 3 = Default OFF
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasLatDistanceDef1:
                    key = "HasLatDistance";  //'0 = OFF (Standard), 1 = ON, 2 = Default ON, 3 = Default OFF
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.HasInclinationLDef0:
                    key = "HasInclinationL";  //'0 = OFF (Standard), 1 = ON, 2 = Default ON, 3 = Default OFF
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasInclinationLObjectDef0:
                    key = "HasInclinationObject";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasMHViewDirection:
                    key = "HasMHViewDirection";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.PanAngleToClock:
                    key = "PanAngleToClock";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.InvertPanClockValue:
                    key = "InvertPanClockValue";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.FastSerialMode:
                    key = "FastSerialMode";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.ScreenResX:
                    key = "ScreenResX";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.ScreenResY:
                    key = "ScreenResY";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.DelayAfterSentData:
                    // Par1 > 0 decides the suffix. Zero or a negative Par1 uses the bare key
                    // DelayAfterSentData, while Par1 = 1 uses DelayAfterSentData1.
                    key = "DelayAfterSentData" + (Par1 > 0 ? Par1.ToString() : "");
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.InclinationDigitalDef1:
                    key = "InclinationDigital";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.InclinationDigitalDef0:
                    key = "InclinationDigital";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.InclinationUnitIsDegreeDef0:
                    key = "InclinationUnitIsDegree";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.InclinationUnitIsDegreeDef1:
                    key = "InclinationUnitIsDegree";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.ChDistCounterInLatMode:
                    key = "ChDistCounterInLatMode";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.ChVideoInputInLatMode:
                    key = "ChVideoInputInLatMode";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasRadialScan:
                    key = "HasRadialScan";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.RangeTilt:
                    key = "RangeTilt";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.RangePan:
                    key = "RangePan";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.RangeInclinationT:
                    key = "RangeInclinationT";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.RangeInclinationL:
                    key = "RangeInclinationL";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.Has3StatusLines:
                    key = "Has3StatusLines";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasTemperatureDef0:
                    key = "HasTemperature";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasMainDistanceDef0:
                    key = "HasMainDistance";  //'0 = Default OFF, 1 = Default ON
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasMainDistanceDef1:
                    key = "HasMainDistance";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.HasInclinationTDef0:
                    key = "HasInclinationT";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasPanDef0:
                    key = "HasPan";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasTiltDef0:
                    key = "HasTilt";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasPressureDef0:
                    key = "HasPressure";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasVideoCounterDef0:
                    key = "HasVideoCounter";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasPhotoCounterDef0:
                    key = "HasPhotoCounter";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasLogoDef0:
                    key = "HasLogo";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasLift:
                    key = "HasLift";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.LiftPosPermanent:
                    key = "LiftPosPermanent";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.SVCMode:
                    key = "SVCMode";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasAlternateScreesRes:
                    key = "HasAlternateScreesRes";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasAnalogInpN:
                    // Unlike the positive-only suffix cases, this key always gets Par1 appended,
                    // including 0.
                    key = "HasAnalogInp" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.Has2VideoInputs:
                    key = "Has2VideoInputs";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasDistanceInversion:
                    key = "HasDistanceInversion";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.OneDecimalPlaceDist:
                    key = "OneDecimalPlaceDist";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.DecSeparatorIsDot:
                    key = "DecSeparatorIsDot";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.TimeHasSeconds:
                    key = "TimeHasSeconds";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.OCRTemplateName:
                    key = "OCRTemplateName";
                    if (Save == false)
                    {
                        defValue = defValue ?? "";
                    }
                    break;
                case DevSettings.EnableLogging:
                    key = "EnableLogging" + (Par1 > 0 ? Par1.ToString() : "");
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.EnableLoggingBK:
                    key = "EnableLoggingBK" + (Par1 > 0 ? Par1.ToString() : "");
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HighlightCriticalObjects:
                    key = "HighlightCriticalObjects";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.HasColors:
                    key = "HasColors";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.EnableAllFields:
                    key = "EnableAllFields";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.RauschEquipment:
                    key = "RauschEquipment";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.IgnoreInitError:
                    key = "IgnoreInitError";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.USBorCOMPort:
                    key = "USBorCOMPort";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.UseUSBConnection:
                    key = "UseUSBConnection";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.UseMultiUSB:
                    key = "UseMultiUSB";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.DisableBackgroundWrite:
                    key = "DisableBackgroundWrite";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.ValvaRia7Mode:
                    key = "ValvaRia7Mode";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.Has35CharsPerLine:
                    key = "Has35CharsPerLine";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HorizontalTilt:
                    key = "HorizontalTilt";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.EnableWPFObjects:
                    // The key differs from the member name. Changing this string makes reads and
                    // writes address a different entry than values already saved under
                    // UseWPFObjects.
                    key = "UseWPFObjects";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.EnableExtendedWPFObjects:
                    key = "EnableExtendedWPFObjects";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.EncodingCodePage:
                    key = "EncodingCodePage";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.InclinationLOffset:
                    key = "InclinationLOffset";
                    if (Save == false)
                    {
                        // 0d makes the default a double, not the int 0 used by most numeric
                        // settings, so the object handed to the store carries a different type.
                        defValue = defValue ?? 0d;
                    }
                    break;
                case DevSettings.Charset:
                    key = "Charset";
                    if (Save == false)
                    {
                        defValue = defValue ?? "";
                    }
                    break;
                case DevSettings.CharTranslationFile:
                    // Key and member name differ here, as with DistMainDivisor below.
                    key = "CharacterTranslationFile";
                    if (Save == false)
                    {
                        defValue = defValue ?? "";
                    }
                    break;
                case DevSettings.MainDistDivisor:
                    key = "DistMainDivisor";
                    if (Save == false)
                    {
                        defValue = defValue ?? 1d;
                    }
                    break;
                case DevSettings.IPAddress:
                    key = "IPAddress";
                    if (Save == false)
                    {
                        // IPAddress.Any comes from System.Net, imported at the top of the file.
                        defValue = defValue ?? IPAddress.Any;
                    }
                    break;
                case DevSettings.NetworkPort:
                    key = "NetworkPort";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.ResetDistanceOnSet:
                    key = "ResetDistanceOnSet";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasDistanceUnit:
                    key = "HasDistanceUnit";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.HasLaserMeasurement:
                    key = "HasLaserMeasurement";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasTwoDecimalPlacesInDistance:
                    key = "HasTwoDecimalPlacesInDistance";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.PulsesPerUnit:
                    key = "PulsesPerUnit" + (Par1 > 0 ? Par1.ToString() : "");
                    if (Save == false)
                    {
                        // 100d is a double default. The positive-only suffix above gives
                        // PulsesPerUnit1 for Par1 = 1.
                        defValue = defValue ?? 100d;
                    }
                    break;
                case DevSettings.ReverseCounter:
                    key = "ReverseCounter" + (Par1 > 0 ? Par1.ToString() : "");
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.InputResistors:
                    key = "InputResistors";
                    if (Save == false)
                    {
                        defValue = defValue ?? -1;
                    }
                    break;
                case DevSettings.ReversePanDirection:
                    key = "ReversePanDirection";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.DistanceDisplayUnit:
                    key = "DistanceDisplayUnit";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.HasDistanceDisplayUnit:
                    key = "HasDistanceDisplayUnit";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.PanTiltMode:
                    key = "PanTiltMode";  //'0 = off, 1 = only Pan, 2 = Tilt, 3 = Pan and Tilt , 4 = 3D
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.PanTiltOffset:
                    key = "PanTiltOffset";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.RotateOffset:
                    key = "RotateOffset";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.OSDLanguage:
                    key = "OSDLanguage";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.EnableManualOSDObjects:
                    key = "EnableManualOSDObjects";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.EnableMultiTextColor:
                    key = "EnableMultiTextColor";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.HasDeviceId:
                    key = "HasDeviceId";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.Has3D:
                    key = "Has3D";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.LateralDistanceCounterType:
                    key = "LateralDistanceCounterType";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.AlternativeOSDSize:
                    key = "AlternativeOSDSize";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.LightMode:
                    key = "LightMode";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.AutoHeartbeat:
                    key = "AutoHeartbeat";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.DistanceCounterMode:
                    key = "DistanceCounterMode";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.ExtendedOSDObjectControl:
                    key = "ExtendedOSDObjectControl";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.LicenseCode:
                    key = "LicenseCode";
                    if (Save == false)
                    {
                        // Twelve zero characters as a string. The logging branches below never
                        // print the real value of this key.
                        defValue = defValue ?? "000000000000";
                    }
                    break;
                case DevSettings.DistanceHiRes:
                    key = "DistanceHiRes";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.Baudrate:
                    key = "Baudrate";
                    if (Save == false)
                    {
                        defValue = defValue ?? 9600;
                    }
                    break;
                case DevSettings.StartOfCharset2:
                    key = "StartOfCharset2";
                    if (Save == false)
                    {
                        defValue = defValue ?? 16;
                    }
                    break;
                case DevSettings.BorderLeft:
                    key = "BorderLeft";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.BorderRight:
                    key = "BorderRight";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.BorderTop:
                    key = "BorderTop";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.BorderBottom:
                    key = "BorderBottom";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.WheelCircumference:
                    key = "WheelCircumference" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.PulsesPerRevolution:
                    key = "PulsesPerRevolution" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.DistanceCaption:
                    key = "DistanceCaption" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = defValue ?? "";
                    }
                    break;
                case DevSettings.DistanceCaptionVisible:
                    key = "DistanceCaptionVisible" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.DistanceLastDigitVisible:
                    key = "DistanceLastDigitVisible" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.OverwriteDetectedFeatures:
                    key = "OverwriteDetectedFeatures";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.UseUnicode:
                    key = "UseUnicode";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.UseUTF16:
                    key = "UseUTF16";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.UseWriteTextCommand:
                    key = "UseWriteTextCommand";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.SimRunningPanPos:
                    key = "SimRunningPanPos";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.SimRunningTiltPos:
                    key = "SimRunningTiltPos";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.SimulateDevice:
                    key = "SimulateDevice";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.AppDistanceUnit:
                    // Section is overwritten, so the device section the caller named is ignored
                    // and this value sits in General for all devices. The trace message then shows
                    // General as the section.
                    Section = "General";
                    key = "AppDistanceUnit";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.ShowInternalDevSettings:
                    Section = "General";
                    key = "ShowInternalDevSettings";
                    if (Save == false)
                    {
                        defValue = defValue ?? false;
                    }
                    break;
                case DevSettings.UseAsyncWrite:
                    // Same override, with section Serial.
                    Section = "Serial";
                    key = "UseAsyncWrite";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.ClearQueueOnTimeout:
                    Section = "Serial";
                    key = "ClearQueueOnTimeout";
                    if (Save == false)
                    {
                        defValue = defValue ?? true;
                    }
                    break;
                case DevSettings.DelayBeforeSendTelegram:
                    key = "DelayBeforeSendTelegram";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.DelayBeforeSendACK:
                    key = "DelayBeforeSendACK";
                    if (Save == false)
                    {
                        defValue = defValue ?? 0;
                    }
                    break;
                case DevSettings.DistMainQueryTime:
                    key = "DistMainQueryTime";
                    if (Save == false)
                    {
                        // Query-time defaults are plain ints. Those in this block keep the
                        // caller's Section, so each device section holds its own values.
                        defValue = defValue ?? 500;
                    }
                    break;
                case DevSettings.DistSatQueryTime:
                    key = "DistSatQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 500;
                    }
                    break;
                case DevSettings.DistTotalQueryTime:
                    key = "DistTotalQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 1000;
                    }
                    break;
                case DevSettings.InclinationLQueryTime:
                    key = "InclinationLQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 600;
                    }
                    break;
                case DevSettings.InclinationTQueryTime:
                    key = "InclinationTQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 600;
                    }
                    break;
                case DevSettings.ViewDirectionQueryTime:
                    key = "ViewDirectionQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 1000;
                    }
                    break;
                case DevSettings.PanPositionQueryTime:
                    key = "PanPositionQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 500;
                    }
                    break;
                case DevSettings.TemperatureQueryTime:
                    key = "TemperatureQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 3456;
                    }
                    break;
                case DevSettings.PressureQueryTime:
                    key = "PressureQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 1111;
                    }
                    break;
                case DevSettings.SpeedQueryTime:
                        key = "SpeedQueryTime";
                        if (Save == false)
                        {
                            defValue = defValue ?? 1000;
                        }
                        break;
                case DevSettings.VersionQueryTime:
                    key = "VersionQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 1000;
                    }
                    break;
                case DevSettings.LaserCalibrationTime:
                    key = "LaserCalibrationTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 1000;
                    }
                    break;
                case DevSettings.ToFQueryTime:
                    key = "ToFQueryTime";
                    if (Save == false)
                    {
                        defValue = defValue ?? 500;
                    }
                    break;
                case DevSettings.TestFlag:
                        // Always appends Par1, so TestFlag0 exists as a distinct key from
                        // TestFlag1.
                        key = "TestFlag" + Par1.ToString();
                        if (Save == false)
                        {
                            defValue = defValue ?? false;
                        }
                        break;
                case DevSettings.TestInt:
                        key = "TestInt" + Par1.ToString();
                        if (Save == false)
                        {
                            defValue = defValue ?? 0;
                        }
                        break;
                // Logged at Minor level whether or not the two log switches are on. The null
                // returned makes the (bool) and (int) casts in the typed readers throw.
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Minor, CLASS_TYPE,
                        CLASS_NAME, "GetSetDeviceSetting",
                        $"Not a valid setting: Key: {Setting}, section: {Section}, index: {Par1}, value: {Value}, type: {Value.GetType()}");
                    return null;
            }

            // At this point key is final and Section may have been replaced by a fixed name.
            if (Save == false)
            {
                // The store gets the final section, key and default, and its answer is returned
                // below unchanged.
                object val = m_ConfigDevice.Get(Section, key, defValue);

                // The trace is written after the store read, so it shows the value actually
                // returned rather than the default. LicenseCode is masked in the text.
                if (LogDeviceSettingsRead)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE,
                        CLASS_NAME, "GetSetDeviceSetting", $"Read setting; Section: {Section}, Key: {key} = {(Setting == DevSettings.LicenseCode ? "***" : val)}");
                }

                return val;
            }
            else
            {
                // The write is traced before the store call, with the caller's Value, masked for
                // LicenseCode.
                if (LogDeviceSettingsWrite)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE,
                        CLASS_NAME, "GetSetDeviceSetting", $"Write setting; Section: {Section}, Key: {key} = {(Setting == DevSettings.LicenseCode ? "***" : Value)}");
                }

                // Returns the store's Set result as an object, which SetDeviceSetting discards.
                return m_ConfigDevice.Set(Section, key, Value);
            }
        }

        // Retrieve all device sections (even 2 usb500)
        internal static string[] GetDeviceSectionNames()
        {
            // Section names of the device store. The true argument is passed through as given.
            // Each name can be used as Section in the device-setting calls, as CheckLogSettings
            // does.
            string[] Items = m_ConfigDevice.GetSectionNames(true);

            // A null from the store becomes an empty array, so callers can enumerate without a
            // null check.
            if (Items == null)
            {
                return new string[0];

            }
            else
            {
                return Items;

            }

        }

        // True if key exists
        internal static bool TestKey(string DeviceName, string Key)
        {
            // Negates IsMissing for one section and raw key. The key must be the final string such
            // as EnableLogging1, not a DevSettings member.
            return !m_ConfigDevice.IsMissing(DeviceName, Key);
        }


        // Additional global settings
        internal enum ValvaRiaCOMMSettings
        {
            /// <summary>
            /// none has no case in the global-settings worker and yields null. The other members
            /// use implicit numbering, and their stored keys and sections come from the switch, not
            /// from these names.
            /// </summary>
            none = 0,
            EnableDevelopFeatures,
            EnableServiceFeatures,
            EnableAllDevices,
            LastInitDateTime,
            DontResetLogSettings,
            ActiveConfigSet,
            ActiveConfigSubSet,
            /// <summary>
            /// Stored in section Devices under key Devices, with an empty-string default.
            /// </summary>
            DeviceList, // 2 lines for two USB500
            DontResetFVAssignments,
            ManualOSDObjectsForeColor,
            ManualOSDObjectsBackColor,
            ManualOSDObjectsBackTransparency,
            BackgroundTimerInterval,
            BackgroundTimerIntervalMainDistanceReadingDelay,
            ObservationDisplayTime,
            ObservationDisplayLine,
            ProjectBarDisplayLine,
            SecDataDisplayLine,
            OtherDataDisplayLine,
            ProjectBarWithSecData,
            ProjectBarWithOtherData,
            DescWithSecData,
            DescWithOtherData,
            SectionDataAtStart,
            PermanentProjectBar,
            SecDataDisplayTime,

            AutoSwitchOSDDistanceObject,
            SendManualDistanceToOSD,
            JalbelorPictureDelay,
            AutoShowObservation,
            AutoRemoveObservation,
            HeaderLineText,
            HeaderLineAlignment,
            SmallRowsInSwitchObjects,
            ShowObsWithDist,
            ShowObsOnlyDist,
            ObservationLeftBorder,
            ObservationRightBorder,
            ProjectBarLeftBorder,
            ProjectBarRightBorder,
            MaskLeftBorder,
            MaskRightBorder,
            DontChangeDistCounterForLaterals,
            VideoPostProcessApp,
            //- Panel
            PanelButtons, // 0-11: One line per group
            /// <summary>
            /// Stored in section Panel under key LargeButtons, without the Panel prefix. Several
            /// Panel members below also drop the prefix in their key.
            /// </summary>
            PanelLargeButtons,
            /// <summary>
            /// Key ButtonWidth, with an int default of 0. The range in the trailing comment is not
            /// checked anywhere in this class.
            /// </summary>
            PanelButtonWidth, // 1-8
            PanelButtonHeightFu,
            PanelButtonHeightVal,
            PanelButtonSize,
            PanelButtonFontSize,
            PanelButtonNoIcon, // No icons on buttons
            PanelHorizontalAlignment,
            PanelDoubleSizeVal,
            PanelIconSource,
            ShowIconsInAllFunctions,
            PanelLogFunctionExecute,
            //- Internal
            DummyProjectBar,
            DontValidateManualObjects,
            /// <summary>
            /// Stored as DevicesAux1 in section Devices, beside DeviceList.
            /// </summary>
            DeviceListAux1, // 2 lines for two Aux1 transmitter connections

            /// <summary>
            /// The last four members share their own measurement section with short keys such as
            /// CameraType and HasLift. That HasLift lives in the second store, apart from the
            /// device-level HasLift setting.
            /// </summary>
            IbakEnableSimMeasurement,
            IbakCameraType,
            IbakHasLift,
            IbakCrawlerType
        }

        /// <summary>
        /// Read wrapper. The Section argument is forwarded, but every case in the worker replaces
        /// it.
        /// </summary>
        internal static object GetValvaRiaCOMMSetting(
            ValvaRiaCOMMSettings Setting, string Section = "", int Par1 = 0)
        {

            // Passes Save = false and no value. The worker chooses section, key and default.
            return GetSetValvaRiaCOMMSetting(Setting, false, null, Section, Par1);
        }

        /// <summary>
        /// Write wrapper for the global settings. Value must have whatever type the readers of that
        /// key expect back.
        /// </summary>
        internal static void SetValvaRiaCOMMSetting(
            ValvaRiaCOMMSettings Setting, object Value, string Section = "", int Par1 = 0)
        {

            // The store's Set result is dropped.
            GetSetValvaRiaCOMMSetting(Setting, true, Value, Section, Par1);
        }

        /// <summary>
        /// Worker for global settings. Unlike the device worker, it takes no caller default, sets a
        /// fixed Section in every case, and writes no trace messages.
        /// </summary>
        private static object GetSetValvaRiaCOMMSetting(
            ValvaRiaCOMMSettings Setting, bool Save, object Value, string Section, int Par1)
        {

            // Assigned by every case before use. The default branch returns before the store call.
            string key = "";
            // Only read branches assign it, so it stays null for writes.
            object defValue = null;

            switch (Setting)
            {
                case ValvaRiaCOMMSettings.EnableDevelopFeatures:
                    // Every case assigns Section like this, so a caller-supplied Section never
                    // affects which section is used.
                    Section = "General";
                    key = "EnableDevelopFeatures";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.EnableServiceFeatures:
                    Section = "General";
                    key = "EnableServiceFeatures";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.EnableAllDevices:
                    Section = "General";
                    key = "EnableAllDevices";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.LastInitDateTime:
                    Section = "General";
                    key = "LastInitDateTime";
                    if (Save == false)
                    {
                        // A DateTime default far in the past. If the store yields it,
                        // CheckLogSettings sees a date other than today and runs its reset.
                        defValue = new DateTime(1900, 1, 1, 0, 0, 0);
                    }
                    break;
                case ValvaRiaCOMMSettings.DontResetLogSettings:
                    Section = "General";
                    key = "DontResetLogSettings";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.ActiveConfigSet:
                    Section = "General";
                    key = "ActiveConfigSet";
                    if (Save == false)
                    {
                        // ActiveConfigSet reads the text "default" and ActiveConfigSubSet reads
                        // the text "1"; both are strings, not ints.
                        defValue = "default";
                    }
                    break;
                case ValvaRiaCOMMSettings.ActiveConfigSubSet:
                    Section = "General";
                    key = "ActiveConfigSubSet";
                    if (Save == false)
                    {
                        defValue = "1";
                    }
                    break;
                case ValvaRiaCOMMSettings.DeviceList:
                    Section = "Devices";
                    // Section and key are both named Devices.
                    key = "Devices";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ValvaRiaCOMMSettings.DontResetFVAssignments:
                    Section = "Devices";
                    key = "DontResetFVAssignments";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.DeviceListAux1:
                    Section = "Devices";
                    key = "DevicesAux1";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ValvaRiaCOMMSettings.ManualOSDObjectsForeColor:
                    Section = "General";
                    key = "ManualOSDObjectsForeColor";
                    if (Save == false)
                    {
                        // Fore colour defaults to 15 and back colour to 0, the reverse of the
                        // device text colour defaults.
                        defValue = 15;
                    }
                    break;
                case ValvaRiaCOMMSettings.ManualOSDObjectsBackColor:
                    Section = "General";
                    key = "ManualOSDObjectsBackColor";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.ManualOSDObjectsBackTransparency:
                    Section = "General";
                    key = "ManualOSDObjectsBackTransparency";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.BackgroundTimerInterval:
                    Section = "General";
                    key = "BackgroundTimerInterval";
                    if (Save == false)
                    {
                        // Int default 50. The reading-delay setting below defaults to 300.
                        defValue = 50;
                    }
                    break;
                case ValvaRiaCOMMSettings.BackgroundTimerIntervalMainDistanceReadingDelay:
                    Section = "General";
                    key = "BackgroundTimerIntervalMainDistanceReadingDelay";
                    if (Save == false)
                    {
                        defValue = 300;
                    }
                    break;
                case ValvaRiaCOMMSettings.ObservationDisplayTime:
                    Section = "General";
                    key = "ObservationDisplayTime";
                    if (Save == false)
                    {
                        // Int default 5. The display-line settings after it default to 8, 1, 4 and
                        // 4.
                        defValue = 5;
                    }
                    break;
                case ValvaRiaCOMMSettings.ObservationDisplayLine:
                    Section = "General";
                    key = "ObservationDisplayLine";
                    if (Save == false)
                    {
                        defValue = 8;
                    }
                    break;
                case ValvaRiaCOMMSettings.ProjectBarDisplayLine:
                    Section = "General";
                    key = "ProjectBarDisplayLine";
                    if (Save == false)
                    {
                        defValue = 1;
                    }
                    break;
                case ValvaRiaCOMMSettings.SecDataDisplayLine:
                    Section = "General";
                    key = "SecDataDisplayLine";
                    if (Save == false)
                    {
                        defValue = 4;
                    }
                    break;
                case ValvaRiaCOMMSettings.OtherDataDisplayLine:
                    Section = "General";
                    key = "OtherDataDisplayLine";
                    if (Save == false)
                    {
                        defValue = 4;
                    }
                    break;
                case ValvaRiaCOMMSettings.ProjectBarWithSecData:
                    Section = "General";
                    key = "ProjectBarWithSecData";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.ProjectBarWithOtherData:
                    Section = "General";
                    key = "ProjectBarWithOtherData";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.DescWithSecData:
                    Section = "General";
                    key = "DescWithSecData";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.DescWithOtherData:
                    Section = "General";
                    key = "DescWithOtherData";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.SectionDataAtStart:
                    Section = "General";
                    key = "SectionDataAtStart";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.PermanentProjectBar:
                    Section = "General";
                    key = "PermanentProjectBar";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.SecDataDisplayTime:
                    Section = "General";
                    key = "SecDataDisplayTime";
                    if (Save == false)
                    {
                        defValue = 5;
                    }
                    break;
                case ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject:
                    Section = "General";
                    key = "AutoSwitchOSDDistanceObject";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.SendManualDistanceToOSD:
                    Section = "General";
                    key = "SendManualDistanceToOSD";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.JalbelorPictureDelay:
                    Section = "General";
                    key = "JalbelorPictureDelay";
                    if (Save == false)
                    {
                        // Int default 700, stored in section General.
                        defValue = 700;
                    }
                    break;
                case ValvaRiaCOMMSettings.AutoShowObservation:
                    Section = "General";
                    key = "AutoShowObservation";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.AutoRemoveObservation:
                    Section = "General";
                    key = "AutoRemoveObservation";
                    if (Save == false)
                    {
                        defValue = true;
                    }
                    break;
                case ValvaRiaCOMMSettings.HeaderLineText:
                    Section = "General";
                    key = "HeaderLineText";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ValvaRiaCOMMSettings.HeaderLineAlignment:
                    Section = "General";
                    key = "HeaderLineAlignment";
                    if (Save == false)
                    {
                        defValue = 0; // LEFT
                    }
                    break;
                case ValvaRiaCOMMSettings.SmallRowsInSwitchObjects:
                    Section = "General";
                    key = "SmallRowsInSwitchObjects";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.ShowObsWithDist:
                    Section = "General";
                    key = "ShowObsWithDist";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.ShowObsOnlyDist:
                    Section = "General";
                    key = "ShowObsOnlyDist";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.ObservationLeftBorder:
                    Section = "General";
                    key = "ObservationLeftBorder";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.ObservationRightBorder:
                    Section = "General";
                    key = "ObservationRightBorder";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                
                case ValvaRiaCOMMSettings.ProjectBarLeftBorder:
                    Section = "General";
                    key = "ProjectBarLeftBorder";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.ProjectBarRightBorder:
                    Section = "General";
                    key = "ProjectBarRightBorder";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;

                case ValvaRiaCOMMSettings.MaskLeftBorder:
                    Section = "General";
                    key = "MaskLeftBorder";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.MaskRightBorder:
                    Section = "General";
                    key = "MaskRightBorder";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals:
                    Section = "General";
                    key = "DontChangeDistCounterForLaterals";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelButtons:
                    Section = "Panel";
                    // Par1 is always appended, so group 0 is key PanelButtons0 and group 11 is
                    // PanelButtons11, all in section Panel with empty-string defaults.
                    key = "PanelButtons" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelLargeButtons:
                    Section = "Panel";
                    key = "LargeButtons";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelButtonWidth:
                    Section = "Panel";
                    key = "ButtonWidth";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelButtonHeightFu:
                    Section = "Panel";
                    key = "ButtonHeightFu";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelButtonHeightVal:
                    Section = "Panel";
                    key = "ButtonHeightVal";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelButtonSize:
                    Section = "Panel";
                    key = "PanelButtonSize";
                    if (Save == false)
                    {
                        defValue = 1;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelButtonFontSize:
                    Section = "Panel";
                    key = "ButtonFontSize";
                    if (Save == false)
                    {
                        // 8.25f is a float literal, so this default is boxed as float, not double
                        // or int.
                        defValue = 8.25f;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelButtonNoIcon:
                    Section = "Panel";
                    key = "ButtonNoIcon";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelIconSource:
                    Section = "Panel";
                    key = "PanelIconSource";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelDoubleSizeVal:
                    Section = "Panel";
                    key = "DoubleSizeVal";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelHorizontalAlignment:
                    Section = "Panel";
                    key = "HorizontalAlignment";
                    if (Save == false)
                    {
                        // HorizontalAlignment reads a bool default, false, not an alignment
                        // number.
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.ShowIconsInAllFunctions:
                    Section = "Panel";
                    key = "ShowIconsInAllFunctions";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.PanelLogFunctionExecute:
                    Section = "Panel";
                    key = "LogFunctionExecute";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.DummyProjectBar:
                    Section = "Internal";
                    key = "DummyProjectBar";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ValvaRiaCOMMSettings.DontValidateManualObjects:
                    Section = "Internal";
                    key = "DontValidateManualObjects";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.VideoPostProcessApp:
                    Section = "General";
                    key = "VideoPostProcessApp";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ValvaRiaCOMMSettings.IbakEnableSimMeasurement:
                    // A fixed section shared by the last four cases, separate from General.
                    Section = "IbakMeasurement";
                    key = "EnableSimMeasurement";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.IbakCameraType:
                    Section = "IbakMeasurement";
                    key = "CameraType";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                case ValvaRiaCOMMSettings.IbakHasLift:
                    Section = "IbakMeasurement";
                    key = "HasLift";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case ValvaRiaCOMMSettings.IbakCrawlerType:
                    Section = "IbakMeasurement";
                    key = "CrawlerType";
                    if (Save == false)
                    {
                        defValue = 0;
                    }
                    break;
                default:
                    // Reached for none, and for integers cast to the enum that match no case. It
                    // returns null without logging, unlike the device worker.
                    return null;
            }

            // One store call, using the fixed section chosen above.
            if (Save == false)
            {
                return m_ConfigValvaRiaCOMM.Get(Section, key, defValue);
            }
            else
            {
                return m_ConfigValvaRiaCOMM.Set(Section, key, Value);
            }
        }

        /// <summary>
        /// Section names of the second store. These include both the fixed global sections and the
        /// config-set sections.
        /// </summary>
        internal static string[] GetValvaRiaCOMMSectionNames()
        {

            // Passes the store's array through as is, without the empty-array substitution used
            // for device sections.
            return m_ConfigValvaRiaCOMM.GetSectionNames(true);
        }

        internal static void DeleteValvaRiaCOMMSection(string Section)
        {
            // Removes a whole section. Since config-set keys use the config set name as section,
            // passing that name removes every key of the set.
            m_ConfigValvaRiaCOMM.DeleteSection(Section);
        }


        // Configuration sets specific settings
        internal enum ConfigSetSettings
        {
            /// <summary>
            /// These settings live in the second store in a section named by the config set the
            /// caller passes. none has no case and yields null.
            /// </summary>
            none = 0,
            ManualOSDObjects,
            OSDObjectsDevice,
            FunctionsDevice,
            FunctionsAltDevice,
            ValuesDevice,
            ValuesAltDevice,
            Modified,
        }

        internal static object GetValvaRiaCOMMSettingCS(ConfigSetSettings Setting, string ConfigSet, int Par1 = 0)
        {
            // ConfigSet is required here and becomes the section. Par1 selects the numbered key
            // for the per-device entries.
            return GetSetValvaRiaCOMMSettingCS(Setting, false, null, ConfigSet, Par1);
        }

        internal static void SetValvaRiaCOMMSettingCS(ConfigSetSettings Setting, object Value, string ConfigSet, int Par1 = 0)
        {
            GetSetValvaRiaCOMMSettingCS(Setting, true, Value, ConfigSet, Par1);
        }

        /// <summary>
        /// Worker for config-set settings. It works like the global worker, except that the section
        /// is always the caller's ConfigSet and some keys are deleted when saved empty.
        /// </summary>
        private static object GetSetValvaRiaCOMMSettingCS(ConfigSetSettings Setting, bool Save, object Value, string ConfigSet, int Par1)
        {
            string key = "";
            object defValue = null;
            // Set only by the four Functions and Values cases. It turns saving an empty string
            // into deleting the key.
            bool DelTextWhenEmpty = false;

            switch (Setting)
            {
                // ManualOSDObjects and Modified take no Par1. The other five always append it, so
                // Par1 = 2 gives OSDObjectsDevice2.
                case ConfigSetSettings.ManualOSDObjects:
                    key = "ManualOSDObjects";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ConfigSetSettings.OSDObjectsDevice:
                    key = "OSDObjectsDevice" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ConfigSetSettings.FunctionsDevice:
                    key = "FunctionsDevice" + Par1.ToString();
                    // Saving empty text for this key deletes it instead of storing an empty value;
                    // see the write branch.
                    DelTextWhenEmpty = true;
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ConfigSetSettings.FunctionsAltDevice:
                    key = "FunctionsAltDevice" + Par1.ToString();
                    DelTextWhenEmpty = true;
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ConfigSetSettings.ValuesDevice:
                    key = "ValuesDevice" + Par1.ToString();
                    DelTextWhenEmpty = true;
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ConfigSetSettings.ValuesAltDevice:
                    key = "ValuesAltDevice" + Par1.ToString();
                    DelTextWhenEmpty = true;
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case ConfigSetSettings.Modified:
                    key = "Modified";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                default:
                    // none and integers outside the cases return null.
                    return null;
            }

            if (Save == false)
            {
                // ConfigSet is the section for both reads and writes.
                return m_ConfigValvaRiaCOMM.Get(ConfigSet, key, defValue);
            }
            else
            {
                // For the deleting cases Value is cast to string, so it must be a non-null string
                // there, and an empty one triggers deletion. The other cases write Value as given,
                // empty strings included.
                if (DelTextWhenEmpty && ((string)Value).Length == 0)
                {
                    // DeleteKey receives true as its third argument. This branch then returns true
                    // itself rather than any store result.
                    m_ConfigValvaRiaCOMM.DeleteKey(ConfigSet, key, true);
                    return true;

                }
                else
                {
                    // Non-empty text, or any value for the non-deleting cases, is written through
                    // Set and its result returned.
                    return m_ConfigValvaRiaCOMM.Set(ConfigSet, key, Value);

                }
            }
        }


        // Free text specific settings
        internal enum FreeTextSettings
        {
            /// <summary>
            /// Each member has a key in section FreeText of the third store. none has no case and
            /// yields null.
            /// </summary>
            none = 0,
            FreeTextObjects,
            FreeTextGroupPositions,
            FreeTextButtons,
            FreeTextShowGroupOnButtons,
            FreeTextShowKeyOnButtons,
            FreeTextDlgPos,
            FreeTextLargePanel,
            FreeTextLargePanelFactor,
        }

        internal static object GetFreeTextSetting(FreeTextSettings Setting, string Section = "", int Par1 = 0)
        {
            // The Section argument is forwarded, but every case replaces it with FreeText.
            return GetSetFreeTextSetting(Setting, false, null, Section, Par1);
        }

        internal static void SetFreeTextSetting(FreeTextSettings Setting, object Value, string Section = "", int Par1 = 0)
        {
            // Write wrapper. The store's result is discarded.
            GetSetFreeTextSetting(Setting, true, Value, Section, Par1);
        }

        /// <summary>
        /// Worker for free-text settings. It follows the config-set worker's shape, but the section
        /// is fixed to FreeText and the store is the third one.
        /// </summary>
        private static object GetSetFreeTextSetting(FreeTextSettings Setting, bool Save, object Value, string Section = "", int Par1 = 0)
        {
            string key = "";
            object defValue = null;
            bool DelTextWhenEmpty = false;

            switch (Setting)
            {
                case FreeTextSettings.FreeTextObjects:
                    Section = "FreeText";
                    key = "FreeTextObjects";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case FreeTextSettings.FreeTextGroupPositions:
                    Section = "FreeText";
                    key = "FreeTextGroupPositions";
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case FreeTextSettings.FreeTextButtons:
                    Section = "FreeText";
                    // Par1 is always appended, giving FreeTextButtons0, FreeTextButtons1 and so
                    // on.
                    key = "FreeTextButtons" + Par1.ToString();
                    if (Save == false)
                    {
                        defValue = "";
                    }
                    break;
                case FreeTextSettings.FreeTextShowGroupOnButtons:
                    Section = "FreeText";
                    key = "FreeTextShowGroupOnButtons";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case FreeTextSettings.FreeTextShowKeyOnButtons:
                    Section = "FreeText";
                    key = "FreeTextShowKeyOnButtons";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case FreeTextSettings.FreeTextDlgPos:
                    Section = "FreeText";
                    key = "FreeTextDlgPos";
                    if (Save == false)
                    {
                        // A System.Drawing Rectangle default at position -1,-1 with zero width and
                        // height.
                        defValue = new Rectangle(-1, -1, 0, 0);
                    }
                    break;
                case FreeTextSettings.FreeTextLargePanel:
                    Section = "FreeText";
                    key = "FreeTextLargePanel";
                    if (Save == false)
                    {
                        defValue = false;
                    }
                    break;
                case FreeTextSettings.FreeTextLargePanelFactor:
                    Section = "FreeText";
                    key = "FreeTextLargePanelFactor";
                    if (Save == false)
                    {
                        // 1.5 is a double literal, so the factor's default is a double.
                        defValue = 1.5;
                    }
                    break;
                default:
                    // none returns null before any store call.
                    return null;
            }

            if (Save == false)
            {
                // Reads from the third store with the fixed FreeText section.
                return m_ConfigFreeText.Get(Section, key, defValue);
            }
            else
            {
                if (DelTextWhenEmpty && ((string)Value).Length == 0)
                {
                    m_ConfigFreeText.DeleteKey(Section, key, true);
                    return true;
                }
                else
                {
                    // The store's Set result is returned to the wrapper, which ignores it.
                    return m_ConfigFreeText.Set(Section, key, Value);
                }
            }
        }

        /// <summary>
        /// Switches off the logging flags on a new day. When the stored last-init date is not today
        /// and resets are not suppressed, it walks every device section and writes false to each of
        /// the four logging keys already present there. Missing keys stay missing, because TestKey
        /// gates each write.
        /// </summary>
        internal static void CheckLogSettings()
        {
            DateTime LastInitDateTime;

            // The unboxing cast requires the stored value to come back as a DateTime. The default
            // in the global worker is one.
            LastInitDateTime = (DateTime)Settings.GetValvaRiaCOMMSetting(
                ValvaRiaCOMMSettings.LastInitDateTime);

            // Only the date parts are compared, so a stored value from any time earlier today
            // skips the reset.
            if (LastInitDateTime.Date != DateTime.Now.Date)
            {
                // When clsLogging.DontResetLogSettings is true, no device section is touched.
                if (clsLogging.DontResetLogSettings == false)
                {
                    // GetDeviceSectionNames never returns null, so with no sections the loop
                    // simply runs zero times.
                    foreach (string DevInst in Settings.GetDeviceSectionNames())
                    {
                        // The literal EnableLoggingBK equals the key the worker builds for Par1 =
                        // 0, so the test and the write below address the same entry.
                        if (Settings.TestKey(DevInst, "EnableLoggingBK"))
                        {
                            // Writing through SetDeviceSetting also produces a trace message while
                            // LogDeviceSettingsWrite is true.
                            Settings.SetDeviceSetting(Settings.DevSettings.EnableLoggingBK, false, DevInst, 0);
                        }
                        if (Settings.TestKey(DevInst, "EnableLogging"))
                        {
                            Settings.SetDeviceSetting(Settings.DevSettings.EnableLogging, false, DevInst, 0);
                        }
                        // EnableLoggingBK1 matches Par1 = 1 because the worker appends Par1 only
                        // when it is positive.
                        if (Settings.TestKey(DevInst, "EnableLoggingBK1"))
                        {
                            Settings.SetDeviceSetting(Settings.DevSettings.EnableLoggingBK, false, DevInst, 1);
                        }
                        if (Settings.TestKey(DevInst, "EnableLogging1"))
                        {
                            Settings.SetDeviceSetting(Settings.DevSettings.EnableLogging, false, DevInst, 1);
                        }
                    }
                }
            }
        }
    }
}
