/*
 * Builds four lookup tables that turn on-screen display enum members (objects, values, functions
 * and return codes) into display text, and answers lookups against them. The static constructor
 * calls TranslateOSD once, before the class is first used. TranslateOSD clears each table and
 * refills it with strings from IFaceVXTranslation.Txt, passing this class's full name, a text key
 * and English text for each entry. The four lookup methods read these shared tables. When a key
 * has no entry, they log a NoMatchingKey message and return the enum member's own name instead.
 */
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// All state is static, so every caller in the process shares one set of tables. Any later call
    /// to TranslateOSD changes the text that all following lookups return.
    /// </summary>
    internal static class OSDTranslations
    {
        /// <summary>
        /// Passed as the first argument to every Txt call in TranslateOSD, so all text keys in this
        /// class are requested under this one class name string. The logging calls do not use it.
        /// </summary>
        private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.OSDTranslations";
        /// <summary>
        /// Used as the class name in the missing-key log messages written by the four lookup
        /// methods. It differs from CLASS_NAME_LNG, which is used only for the translation calls.
        /// </summary>
        private const string CLASSNAME_LOG = "OSDTranslations";
        /// <summary>
        /// Passed together with CLASSNAME_LOG to clsLogging.WriteMsg whenever a lookup finds no
        /// entry.
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ValvaRiaCOMM;

        /// <summary>
        /// Static field initializers run before the static constructor body, so all four tables
        /// already exist, empty, when TranslateOSD first fills them. Each table is keyed by its own
        /// enum type, so a member name that appears in two enums lands in separate tables.
        /// </summary>
        private static System.Collections.Generic.Dictionary<OSDObjects, string> ObjectsDict = new System.Collections.Generic.Dictionary<OSDObjects, string>();
        private static System.Collections.Generic.Dictionary<Values, string> ValuesDict = new System.Collections.Generic.Dictionary<Values, string>();
        private static System.Collections.Generic.Dictionary<Functions, string> FunctionsDict = new System.Collections.Generic.Dictionary<Functions, string>();
        private static System.Collections.Generic.Dictionary<ReturnCodes, string> ReturnCodesDict = new System.Collections.Generic.Dictionary<ReturnCodes, string>();

        /// <summary>
        /// Runs once, before the first access to any member of the class, so the first lookup
        /// always finds the tables filled. If Txt throws here, the runtime wraps the error in a
        /// TypeInitializationException, and every later use of the class in the process throws as
        /// well.
        /// </summary>
        static OSDTranslations()
        {
            // The first fill goes through the same method that callers can use to rebuild, so both
            // follow the same steps.
            TranslateOSD();
        }

        /// <summary>
        /// Rebuilds the four tables one after another: objects, then values, functions and return
        /// codes. Each entry's text is fetched from Txt when this method runs and then stays fixed
        /// until the next call. If Txt throws partway through, the tables already rebuilt keep
        /// their new text and the current table is left partly filled. The tables not yet reached
        /// keep their previous contents.
        /// </summary>
        internal static void TranslateOSD()
        {
            #region Internal.OSD.Objects
            // The table must be cleared before adding, because Dictionary.Add throws
            // ArgumentException when the key is already present. Without the clear, a second call
            // to TranslateOSD would fail on the first Add below. For the same reason, each
            // OSDObjects member may appear only once in this list.
            ObjectsDict.Clear();
            // Each entry passes the class name, a text key and the English text for the entry. In
            // this table the text key is the same as the enum member name.
            ObjectsDict.Add(OSDObjects.OVScreen, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVScreen",  "Screen"));
            ObjectsDict.Add(OSDObjects.OVMainDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVMainDistance",  "Main distance"));
            ObjectsDict.Add(OSDObjects.OVLateralDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVLateralDistance",  "Lateral distance"));
            ObjectsDict.Add(OSDObjects.OVDistance3, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVDistance3",  "3. distance"));
            ObjectsDict.Add(OSDObjects.OVTotalMainDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTotalMainDistance",  "Tot. Main distance"));
            ObjectsDict.Add(OSDObjects.OVCurrentDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVCurrentDistance",  "Current distance"));
            ObjectsDict.Add(OSDObjects.OVInclinationL, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationL",  "Inclination (L)"));
            ObjectsDict.Add(OSDObjects.OVInclinationT, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationT",  "Inclination (T)"));
            ObjectsDict.Add(OSDObjects.OVTemperature, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTemperature",  "Temperature"));
            ObjectsDict.Add(OSDObjects.OVPressure, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPressure",  "Pressure"));
            ObjectsDict.Add(OSDObjects.OVPanAngle, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPanAngle",  "Pan angle"));
            ObjectsDict.Add(OSDObjects.OVPanAngleAsClock, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPanAngleAsClock",  "Pan angle as clock"));
            ObjectsDict.Add(OSDObjects.OVTiltAngle, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTiltAngle",  "Tilt angle"));
            ObjectsDict.Add(OSDObjects.OVViewDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVViewDirection",  "View direction"));
            ObjectsDict.Add(OSDObjects.OVViewDirectionAsClock, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVViewDirectionAsClock",  "View direction as clock"));
            ObjectsDict.Add(OSDObjects.OVAnalog1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog1",  "Analog value 1"));
            ObjectsDict.Add(OSDObjects.OVAnalog2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog2",  "Analog value 2"));
            ObjectsDict.Add(OSDObjects.OVAnalog3, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog3",  "Analog value 3"));
            ObjectsDict.Add(OSDObjects.OVAnalog4, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog4",  "Analog value 4"));
            ObjectsDict.Add(OSDObjects.OVSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVSpeed",  "Speed"));
            ObjectsDict.Add(OSDObjects.OVSpeedBar, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVSpeedBar",  "Speed bar"));
            ObjectsDict.Add(OSDObjects.OVDate, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVDate",  "Date"));
            ObjectsDict.Add(OSDObjects.OVTime, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTime",  "Time"));
            ObjectsDict.Add(OSDObjects.OVVideoCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVVideoCounter",  "Video counter"));
            ObjectsDict.Add(OSDObjects.OVPhotoCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPhotoCounter",  "Photo counter"));
            ObjectsDict.Add(OSDObjects.OVEventCounter1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVEventCounter1",  "Event counter 1"));
            ObjectsDict.Add(OSDObjects.OVEventCounter2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVEventCounter2",  "Event counter 2"));
            ObjectsDict.Add(OSDObjects.OVStatusLine1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVStatusLine1",  "Status line 1"));
            ObjectsDict.Add(OSDObjects.OVStatusLine2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVStatusLine2",  "Status line 2"));
            ObjectsDict.Add(OSDObjects.OVStatusLine3, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVStatusLine3",  "Status line 3"));
            ObjectsDict.Add(OSDObjects.OVStatusLine4, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVStatusLine4",  "Status line 4"));
            ObjectsDict.Add(OSDObjects.OVField1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField1",  "Field 1"));
            ObjectsDict.Add(OSDObjects.OVField2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField2",  "Field 2"));
            ObjectsDict.Add(OSDObjects.OVField3, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField3",  "Field 3"));
            ObjectsDict.Add(OSDObjects.OVField4, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField4",  "Field 4"));
            ObjectsDict.Add(OSDObjects.OVField5, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField5",  "Field 5"));
            ObjectsDict.Add(OSDObjects.OVField6, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField6",  "Field 6"));
            ObjectsDict.Add(OSDObjects.OVField7, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField7",  "Field 7"));
            ObjectsDict.Add(OSDObjects.OVField8, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField8",  "Field 8"));
            ObjectsDict.Add(OSDObjects.OVField9, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField9",  "Field 9"));
            ObjectsDict.Add(OSDObjects.OVField10, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField10",  "Field 10"));
            ObjectsDict.Add(OSDObjects.OVField11, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField11",  "Field 11"));
            ObjectsDict.Add(OSDObjects.OVField12, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField12",  "Field 12"));
            ObjectsDict.Add(OSDObjects.OVField13, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField13",  "Field 13"));
            ObjectsDict.Add(OSDObjects.OVField14, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField14",  "Field 14"));
            ObjectsDict.Add(OSDObjects.OVField15, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVField15",  "Field 15"));
            ObjectsDict.Add(OSDObjects.OVLogo, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVLogo",  "Logo"));
            ObjectsDict.Add(OSDObjects.OVJointCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVJointCounter",  "Joint counter"));
            ObjectsDict.Add(OSDObjects.OVCursor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVCursor",  "Cursor"));
            ObjectsDict.Add(OSDObjects.OVTemperatureCrawler, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTemperatureCrawler",  "Crawler temperature"));
            ObjectsDict.Add(OSDObjects.OVTemperatureCamera, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTemperatureCamera",  "Camera temperature"));
            ObjectsDict.Add(OSDObjects.OVPressureCrawler, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPressureCrawler",  "Crawler pressure"));
            ObjectsDict.Add(OSDObjects.OVRotationAngle, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVRotationAngle",  "Rotation angle"));
            ObjectsDict.Add(OSDObjects.OVHeaderLine, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVHeaderLine",  "Header line"));
            ObjectsDict.Add(OSDObjects.OVInclinationLOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationLOffset",  "Inclination offset (L)"));
            ObjectsDict.Add(OSDObjects.OVInclinationLWithOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationLWithOffset",  "Inclination with offset (L)"));
            ObjectsDict.Add(OSDObjects.GraViewDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraViewDirection",  "View direction graphics"));
            // The six observation arrow entries share one text key, and a number is appended after
            // translation. The number follows the order of the list, not the member name. Tracing
            // with the English text: GraObservationArrow1 gives "Observation arrow 1",
            // GraObservationArrow4 gives "Observation arrow 2", and GraObservationArrow8 gives
            // "Observation arrow 6".
            ObjectsDict.Add(OSDObjects.GraObservationArrow1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraObservationArrow",  "Observation arrow") + " 1");
            ObjectsDict.Add(OSDObjects.GraObservationArrow4, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraObservationArrow",  "Observation arrow") + " 2");
            ObjectsDict.Add(OSDObjects.GraObservationArrow5, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraObservationArrow",  "Observation arrow") + " 3");
            ObjectsDict.Add(OSDObjects.GraObservationArrow6, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraObservationArrow",  "Observation arrow") + " 4");
            ObjectsDict.Add(OSDObjects.GraObservationArrow7, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraObservationArrow",  "Observation arrow") + " 5");
            ObjectsDict.Add(OSDObjects.GraObservationArrow8, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraObservationArrow",  "Observation arrow") + " 6");
            ObjectsDict.Add(OSDObjects.GraMeasurementCross, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraMeasurementCross",  "Measurement cross"));
            ObjectsDict.Add(OSDObjects.GraLogo, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraLogo",  "Logo image"));
            ObjectsDict.Add(OSDObjects.GraSpeedGauge, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "GraSpeedGauge",  "Speed gauge"));
            #endregion Internal.OSD.Objects

            #region Internal.OSD.Values
            // Follows the same clear-then-add rule as the objects table. This table is cleared
            // only after the objects table has been fully rebuilt.
            ValuesDict.Clear();
            // Several entries here use the same key and the same English text as entries in the
            // objects table, such as OVMainDistance. Txt is called with identical arguments for
            // both, so both tables should get the same display text for those members.
            ValuesDict.Add(Values.OVMainDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVMainDistance", "Main distance"));
            ValuesDict.Add(Values.OVLateralDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVLateralDistance", "Lateral distance"));
            ValuesDict.Add(Values.OVDistance3, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVDistance3", "3. distance"));
            ValuesDict.Add(Values.OVTotalMainDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVTotalMainDistance", "Tot. Main distance"));
            ValuesDict.Add(Values.OVCurrentDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVCurrentDistance", "Current distance"));
            ValuesDict.Add(Values.OVCurrentDistanceMeter, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVCurrentDistanceMeter", "Current distance in meter"));
            // This entry uses its own text key, separate from the meter entry above, so it shows
            // its own English default when no translation exists for that key.
            ValuesDict.Add(Values.OVCurrentDistanceFeet, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVCurrentDistanceFeet", "Current distance in feet"));
            // The percent variants reuse the OVInclinationL and OVInclinationT keys from the
            // objects table but pass different English text. What appears here therefore depends
            // on how Txt resolves one key that is requested with two different English texts.
            ValuesDict.Add(Values.OVInclinationLP, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVInclinationL", "Inclination (L, %)"));
            ValuesDict.Add(Values.OVInclinationTP, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVInclinationT", "Inclination (T, %)"));
            // The degree and deviation variants add _DEG or _DEV to the base key. This gives them
            // their own keys, so they can be translated separately from the percent entries.
            ValuesDict.Add(Values.OVInclinationLDeg, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVInclinationL_DEG", "Inclination (L, °)"));
            ValuesDict.Add(Values.OVInclinationTDeg, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVInclinationT_DEG", "Inclination (T, °)"));
            ValuesDict.Add(Values.OVInclinationLDeviation, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVInclinationL_DEV", "Inclination (L)"));
            ValuesDict.Add(Values.OVInclinationTDeviation, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVInclinationT_DEV", "Inclination (T)"));
            ValuesDict.Add(Values.OVPanAngle, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVPanAngle", "Pan angle"));
            ValuesDict.Add(Values.OVRollAngle, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVRollAngle", "Roll angle"));
            ValuesDict.Add(Values.OVViewDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVViewdirection", "View direction"));
            ValuesDict.Add(Values.OVViewTemperature, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVViewTemperature", "Temperature"));
            ValuesDict.Add(Values.OVPressure, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVPressure", "Pressure"));
            ValuesDict.Add(Values.OVDistMainSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVDistMainSpeed", "Main speed"));
            ValuesDict.Add(Values.OVDistLateralSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVDistLateralSpeed", "Lateral speed"));
            ValuesDict.Add(Values.OVCurrent, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVCurrent", "Current"));
            ValuesDict.Add(Values.OVBatteryCapacity, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVBatteryCapacity", "Battery capacity"));
            ValuesDict.Add(Values.OVVoltage, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVVoltage", "Voltage"));
            // Reuses the OVVoltage key and appends " 2" after translation, so the second voltage
            // reads as the first voltage's text plus the number. With the English text, this gives
            // "Voltage 2".
            ValuesDict.Add(Values.OVVoltage2, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVVoltage", "Voltage") + " 2");
            ValuesDict.Add(Values.OVOperatingTime, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVOperatingTime", "Operating time"));
            ValuesDict.Add(Values.OVRotateAngle, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVRotataAngle", "Rotate angle"));
            ValuesDict.Add(Values.OVGPSGroup, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSGroup", "GPS data"));
            ValuesDict.Add(Values.OVGPSSatFix, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSSatFix", "GPS sat fix"));
            ValuesDict.Add(Values.OVGPSQuality, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSQuality", "GPS quality"));
            ValuesDict.Add(Values.OVGPSSatsInView, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSSatsInView", "GPS sats in view"));
            ValuesDict.Add(Values.OVGPSLongitude, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSLongitude", "GPS longitude"));
            ValuesDict.Add(Values.OVGPSLatitude, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSLatitude", "GPS latitude"));
            ValuesDict.Add(Values.OVGPSAltitude, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSAltitude", "GPS altitude"));
            ValuesDict.Add(Values.OVGPSTime, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSTime", "GPS time"));
            ValuesDict.Add(Values.OVGPSSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSSpeed", "GPS speed"));
            ValuesDict.Add(Values.OVGPSDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVGPSDirection", "GPS direction"));
            ValuesDict.Add(Values.OVLiftPosition, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVLiftPosition", "Lift position"));
            ValuesDict.Add(Values.OVWatchdogStatus, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVWatchdogStatus", "Watchdog status"));
            ValuesDict.Add(Values.OVRadialScanStatus, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVRadialScanStatus", "Radial scan status"));
            ValuesDict.Add(Values.OVIntDate, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntDate", "Internal date"));
            ValuesDict.Add(Values.OVIntTime, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntTime", "Internal Time"));
            ValuesDict.Add(Values.OVIntVCRCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntVCRCounter", "Internal VCR counter"));
            ValuesDict.Add(Values.OVIntPhotoCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntPhotoCounter", "Internal photo counter"));
            ValuesDict.Add(Values.OVIntAppString, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntAppString", "Application string"));
            ValuesDict.Add(Values.OVIntJointCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntJointCounter", "Joint counter"));
            ValuesDict.Add(Values.OVIntNoValue, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntNoValue", "User string"));
            ValuesDict.Add(Values.OVIntDistMainSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntDistMainSpeed", "Main speed; calculated"));
            ValuesDict.Add(Values.OVIntDistSatSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntDistSatSpeed", "Lateral speed; calculated"));
            ValuesDict.Add(Values.OVIntDistCurrentSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntDistCurrentSpeed", "Current speed; calculated"));
            ValuesDict.Add(Values.OVIntInclinationLOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntInclinationLOffset", "Inclination offset"));
            ValuesDict.Add(Values.OVIntInclinationLWithOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntInclinationLWithOffset", "\"Inclination with offset (L, %)"));
            // The degree variant adds _DEG to the key of the percent entry just above it, so the
            // two can carry different text.
            ValuesDict.Add(Values.OVIntInclinationLWithOffsetDeg, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVIntInclinationLWithOffset_DEG", "Inclination with offset (L, °)"));
            // OVundef maps to a dashes placeholder, so an undefined value still has display text
            // instead of falling back to its enum name.
            ValuesDict.Add(Values.OVundef, IFaceVXTranslation.Txt(CLASS_NAME_LNG,  "OVundef", "---"));
            #endregion Internal.OSD.Values

            #region Internal.OSD.Functions
            // Follows the same clear-then-add rule. The Fu and FT members share this one table, so
            // each member can be added only once across both groups.
            FunctionsDict.Clear();
            FunctionsDict.Add(Functions.FuOSDGroup, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuOSDGroup",  "OSD functions"));
            FunctionsDict.Add(Functions.FuObjectGroup, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuObjectGroup",  "OSD objects"));
            FunctionsDict.Add(Functions.FuConfirmMessage, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuConfirmMessage",  "Confirm message"));
            FunctionsDict.Add(Functions.FuResetPanClockPos, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuResetPanClockPos",  "Reset pan clock position"));
            FunctionsDict.Add(Functions.FuSetLiftPos, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetLiftPos",  "Set lift position"));
            FunctionsDict.Add(Functions.FuSatOperationOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSatOperationOnOff",  "Sat operation on/off"));
            FunctionsDict.Add(Functions.FuRadialScanOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuRadialScanOnOff",  "Radial scan on/off"));
            FunctionsDict.Add(Functions.FuResetAlarm, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuResetAlarm",  "Alarm off"));
            FunctionsDict.Add(Functions.FuLaserScanStartStop, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuLaserScanStartStop",  "Laser scan start/stop"));
            FunctionsDict.Add(Functions.FuSetVideoInput, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetVideoInput",  "Set the video input"));
            FunctionsDict.Add(Functions.FuSendLicenseCode, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSendLicenseCode",  "Send license"));
            FunctionsDict.Add(Functions.FuDeviceInit, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuDeviceInit",  "Initialise device"));
            FunctionsDict.Add(Functions.FuCrawlerGroup, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuCrawlerGroup",  "Crawler/Camera functions"));
            // The FT entries name screen size queries and color test items. Their keys again copy
            // the member names.
            FunctionsDict.Add(Functions.FTGetScreenHeight, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTGetScreenHeight",  "Screen Height"));
            FunctionsDict.Add(Functions.FTGetScreenWidth, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTGetScreenWidth",  "Screen Width"));
            FunctionsDict.Add(Functions.FTMultiBackColorText, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTMultiBackColorText",  "Multiple back colors for normal text"));
            FunctionsDict.Add(Functions.FTMultiForeColorText, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTMultiForeColorText",  "Multiple fore colors for normal text"));
            FunctionsDict.Add(Functions.FTTestObjectBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTTestObjectBackColor",  "Back color for OSD objects"));
            FunctionsDict.Add(Functions.FTTestObjectForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTTestObjectForeColor",  "Fore color for OSD objects"));
            FunctionsDict.Add(Functions.FTTestStatusBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTTestStatusBackColor",  "Back color for status lines"));
            FunctionsDict.Add(Functions.FTTestStatusForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTTestStatusForeColor",  "Fore color for status lines"));
            FunctionsDict.Add(Functions.FTTestTextBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTTestTextBackColor",  "Back color for normal text"));
            FunctionsDict.Add(Functions.FTTestTextForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FTTestTextForeColor",  "Fore color for normal text"));
            #endregion Internal.OSD.Functions

            #region Internal.OSD.ReturnCodes
            // Follows the same clear-then-add rule. This is the last table rebuilt, so it keeps
            // its old contents if anything earlier in TranslateOSD throws.
            ReturnCodesDict.Clear();
            // Return code keys put RC in front of the member name. For example, NoError is
            // requested under RCNoError, and Timeout under RCTimeout.
            ReturnCodesDict.Add(ReturnCodes.NoError, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCNoError",  "no error"));
            ReturnCodesDict.Add(ReturnCodes.ExceptionThrown, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCExceptionThrown",  "Exception thrown"));
            ReturnCodesDict.Add(ReturnCodes.FeatureNotSupported, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCFeatureNotSupported",  "Feature is not supported"));
            ReturnCodesDict.Add(ReturnCodes.FunctionNotSupported, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCFunctionNotSupported",  "Function is not supported"));
            ReturnCodesDict.Add(ReturnCodes.InvalidPort, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCInvalidPort",  "Invalid Port"));
            ReturnCodesDict.Add(ReturnCodes.MethodNotImplemented, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCMethodNotImplemented",  "Method is not implemented"));
            ReturnCodesDict.Add(ReturnCodes.ModuleNotFound, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCModuleNotFound",  "Module not found"));
            ReturnCodesDict.Add(ReturnCodes.ObjectNotSupported, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCObjectNotSupported",  "Object is not supported"));
            ReturnCodesDict.Add(ReturnCodes.ObjectReferenceNotSet, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCRCObjectReferenceNotSet",  "Object reference is not set"));
            ReturnCodesDict.Add(ReturnCodes.UnspecifiedError, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCUnspecifiedError",  "Unspecified error"));
            ReturnCodesDict.Add(ReturnCodes.UnspecifiedDetailLogged, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCUnspecifiedDetailLogged",  "Unspecified error, details logged"));
            ReturnCodesDict.Add(ReturnCodes.NotConnected, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCNotConnected",  "Not connected"));
            ReturnCodesDict.Add(ReturnCodes.Timeout, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCTimeout",  "Timeout"));
            ReturnCodesDict.Add(ReturnCodes.FunctionNotExecutable, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCFunctionNotExecutable",  "Function not executable"));
            ReturnCodesDict.Add(ReturnCodes.CantReadDeviceID, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCCantReadDeviceID",  "Can't read device ID"));
            ReturnCodesDict.Add(ReturnCodes.InvalidDevice, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCInvalidDevice",  "Invalid device connected"));
            ReturnCodesDict.Add(ReturnCodes.NotInitialized, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "RCNotInitialized",  "Not initialized"));
            #endregion Internal.OSD.ReturnCodes
        }

        /// <summary>
        /// Indexing the dictionary throws KeyNotFoundException when the member has no entry. The
        /// catch turns that into a log message and a fallback string, so callers get text back
        /// instead of an exception. For example, a member never added in TranslateOSD returns its
        /// own name, and an undefined numeric value such as (OSDObjects)999 returns "999", which is
        /// what Enum.ToString gives.
        /// </summary>
        internal static string ObjectName(OSDObjects key)
        {
            // The bare catch would also take any other exception thrown inside the try. The only
            // call there is the indexer, and an enum key can't be null.
            try
            {
                return ObjectsDict[key];
            }
            catch
            {
                // The message names this method and the missing member. It is written on every
                // failed lookup, so a missing entry that is requested repeatedly logs once per
                // request.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.NoMatchingKey, CLASS_TYPE, CLASSNAME_LOG, "ObjectName", "Key not found: " + key.ToString());
                // The fallback is the raw member name, which does not go through Txt.
                return key.ToString();
            }
        }

        /// <summary>
        /// Works like ObjectName, but against the values table. For example, a Values member with
        /// no entry comes back as its own name and is logged under the method name ValueName.
        /// </summary>
        internal static string ValueName(Values key)
        {
            try
            {
                // Lookups return whatever TranslateOSD stored most recently, including any number
                // appended after translation.
                return ValuesDict[key];
            }
            catch
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.NoMatchingKey, CLASS_TYPE, CLASSNAME_LOG, "ValueName", "Key not found: " + key.ToString());
                return key.ToString();
            }
        }

        /// <summary>
        /// Uses the same lookup-and-fallback steps over the functions table, which holds both the
        /// Fu and FT members.
        /// </summary>
        internal static string FunctionName(Functions key)
        {
            try
            {
                return FunctionsDict[key];
            }
            catch
            {
                // Logged under the method name FunctionName, so missing function entries can be
                // told apart from missing object or value entries in the log.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.NoMatchingKey, CLASS_TYPE, CLASSNAME_LOG, "FunctionName", "Key not found: " + key.ToString());
                return key.ToString();
            }
        }

        /// <summary>
        /// Uses the same steps for return codes. A code with no entry comes back as its bare member
        /// name rather than a readable sentence, and a logged message records the miss.
        /// </summary>
        internal static string ReturnCodeText(ReturnCodes key)
        {
            try
            {
                return ReturnCodesDict[key];
            }
            catch
            {
                // Logged under the method name ReturnCodeText, with the member name or its number
                // appended after "Key not found: ".
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.NoMatchingKey, CLASS_TYPE, CLASSNAME_LOG, "ReturnCodeText", "Key not found: " + key.ToString());
                return key.ToString();
            }
        }
    }
}
