/*
 * Maps each member of the two settings enumerations, Settings.DevSettings and
 * Settings.ValvaRiaCOMMSettings, to a display label fetched through IDA.Txt, and hands these
 * labels out by key. The static constructor creates four dictionaries, a name one and a tooltip
 * one for each enumeration, then fills them once by calling TranslateSettings. Callers can run
 * TranslateSettings again to clear the dictionaries and rebuild them from fresh IDA.Txt results.
 * The four lookup methods only read the dictionaries. A key with no entry gives an error-level log
 * line and the text "Key: " plus the key's name, not an exception.
 */
using System;
using System.Collections.Generic;

using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;
using IDA = TORLATIX.Core.IFaceVXTranslation;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Static Translationen von Behid Settings (Display Name bzw Tooltip-Text)
    /// </summary>
    internal static class OSDSettingTranslations
    {
        #region private 

        /// <summary>
        /// Name of the class for logging purpose
        /// </summary>
        private const string CLASSNAME_LOG = "OSDTranslations";

        /// <summary>
        /// class type for logging purpose
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsOSD;

        /// <summary>
        /// Device specific Sttings - Translation-Dictionary: Display names
        /// </summary>
        static private Dictionary<Settings.DevSettings, string> DeviceSettingsDict;

        /// <summary>
        /// Device specific Sttings - Translation-Dictionary: Tooltip names
        /// </summary>
        static private Dictionary<Settings.DevSettings, string> DeviceSettingsTipDict;

        /// <summary>
        /// ValvaRiaCOMM Settings - Translation-Dictionary: Display names
        /// </summary>
        static private Dictionary<Settings.ValvaRiaCOMMSettings, string> SettingsDict;

        /// <summary>
        /// ValvaRiaCOMM Settings - Translation-Dictionary: Tooltip
        /// </summary>
        static private Dictionary<Settings.ValvaRiaCOMMSettings, string> SettingsTipDict;

        #endregion

        /// <summary>
        /// class constructor for static class
        /// defines translations
        /// </summary>
        static OSDSettingTranslations()
        {
            // The four dictionaries must exist before TranslateSettings runs, because it starts
            // each group by calling Clear on them. The static constructor runs once, before the
            // first use of any member of the class, so every lookup sees dictionaries that have
            // already been built and filled.
            DeviceSettingsDict      = new Dictionary<Settings.DevSettings, string>();
            DeviceSettingsTipDict   = new Dictionary<Settings.DevSettings, string>();
            // The ValvaRiaCOMM pair is keyed by a different enum type, so a device setting can
            // never be looked up here by mistake; each enumeration has its own name and tooltip
            // lookup.
            SettingsDict            = new Dictionary<Settings.ValvaRiaCOMMSettings, string>();
            SettingsTipDict         = new Dictionary<Settings.ValvaRiaCOMMSettings, string>();

            // TranslateSettings catches and logs any exception itself, so a failure while filling
            // does not escape this constructor. Lookups then just report the missing keys through
            // their "Key: ..." fallback.
            TranslateSettings();
        }

        /// <summary>
        /// creates all translation dictionaries
        /// </summary>
        internal static void TranslateSettings()
        {
            // A single try covers all four fills. The first exception, for example an
            // ArgumentException from Add on a key already present or anything thrown by IDA.Txt,
            // jumps straight to the catch. Entries added before that point stay and none after it
            // are added. On a rerun that fails in the device block, SettingsDict is not cleared at
            // all and keeps the labels from the earlier call.
            try
            {
                // Clearing first lets TranslateSettings run more than once. Without it, the second
                // call's first Add would throw an ArgumentException for a duplicate key, and the
                // catch would leave all the old labels in place.
                DeviceSettingsDict.Clear();
                // Each IDA.Txt call passes the section "TORLATIX.MiraRio.OSDDeviceSettings", a
                // text key and English wording, and its returned string becomes the label for the
                // enum key. The Def0 and Def1 variants here both use the text key
                // "HasLateralDist", so they always show the same label.
                DeviceSettingsDict.Add(Settings.DevSettings.HasLatDistanceDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasLateralDist", "has lateral distance"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasLatDistanceDef1, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasLateralDist", "has lateral distance"));
                // Only a Def0 variant is registered for longitudinal inclination. Any other
                // variant of it would fall through to the "Key: ..." label in DeviceSettingName.
                DeviceSettingsDict.Add(Settings.DevSettings.HasInclinationLDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasInclinationL", "has longitudinal inclination"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasInclinationLObjectDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasInclinationLObject", "has OSD object for longitudinal inclination"));
                // Each enum member may appear only once in this block, because Dictionary.Add
                // rejects a second entry for the same key and that exception would end the whole
                // fill.
                DeviceSettingsDict.Add(Settings.DevSettings.SVCMode, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "SVCMode", "use in SVC (Rico) mode"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasAlternateScreesRes, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasAlternateScreesRes", "has alternate screen resolution"));
                // The digital inclination Def0 and Def1 settings share the text key
                // "UseDigitalInclination", so one translation serves both of them.
                DeviceSettingsDict.Add(Settings.DevSettings.InclinationDigitalDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "UseDigitalInclination", "use digital inclination"));
                DeviceSettingsDict.Add(Settings.DevSettings.InclinationDigitalDef1, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "UseDigitalInclination", "use digital inclination"));
                // This is a Def0/Def1 pair like the ones above: two enum keys with one text key,
                // giving identical labels.
                DeviceSettingsDict.Add(Settings.DevSettings.InclinationUnitIsDegreeDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "InclinationUnitIsDegree", "inclination unit is degree"));
                DeviceSettingsDict.Add(Settings.DevSettings.InclinationUnitIsDegreeDef1, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "InclinationUnitIsDegree", "inclination unit is degree"));
                DeviceSettingsDict.Add(Settings.DevSettings.ChDistCounterInLatMode, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ChDistCounterInLatMode", "change the distance counter in lateral mode"));
                DeviceSettingsDict.Add(Settings.DevSettings.ChVideoInputInLatMode, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ChVideoInputInLatMode", "change the video input in lateral mode"));
                DeviceSettingsDict.Add(Settings.DevSettings.HorizontalTilt, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HorizontalTilt", "camera tilts horizontal"));
                DeviceSettingsDict.Add(Settings.DevSettings.TimeHasSeconds, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "TimeHasSeconds", "display time with seconds"));
                // The plain and extended graphical OSD object settings use separate text keys, so
                // each can be translated on its own.
                DeviceSettingsDict.Add(Settings.DevSettings.EnableWPFObjects, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "EnableWPFObjects", "enable graphical OSD objects"));
                DeviceSettingsDict.Add(Settings.DevSettings.EnableExtendedWPFObjects, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "EnableExtendedWPFObjects", "enable extended graphical OSD objects"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasTemperatureDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasTemperature", "has temperature"));
                // The main distance Def0 and Def1 settings both read the text key "HasMainDist".
                DeviceSettingsDict.Add(Settings.DevSettings.HasMainDistanceDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasMainDist", "has main distance"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasMainDistanceDef1, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasMainDist", "has main distance"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasInclinationTDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasInclinationT", "has transversal inclination"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasPanDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasPan", "has pan"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasTiltDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasTilt", "has tilt"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasPressureDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasPressure", "has pressure"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasVideoCounterDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasVideoCounter", "has video counter"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasPhotoCounterDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasPhotoCounter", "has photo counter"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasLogoDef0, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasLogo", "has logo"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasMHViewDirection, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasMHViewDirection", "has manhole view direction (Gulliver)"));
                // This entry and the one after it have separate text keys, so the pan-to-clock
                // conversion and its inversion are labelled independently.
                DeviceSettingsDict.Add(Settings.DevSettings.PanAngleToClock, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "PanAngleToClock", "convert pan angle to clock value"));
                DeviceSettingsDict.Add(Settings.DevSettings.InvertPanClockValue, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "InvertPanClockValue", "invert clock value"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasLift, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasLift", "has lift position"));
                DeviceSettingsDict.Add(Settings.DevSettings.LiftPosPermanent, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "LiftPosPermanent", "permanent lift position"));
                DeviceSettingsDict.Add(Settings.DevSettings.FastSerialMode, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "FastSerialMode", "fast serial mode"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasAnalogInpN, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasAnalogInpN", "has analog input"));
                DeviceSettingsDict.Add(Settings.DevSettings.Has2VideoInputs, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "Has2VideoInputs", "has 2 video inputs"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasDistanceInversion, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasDistanceInversion", "has distance counter inversion"));
                DeviceSettingsDict.Add(Settings.DevSettings.OneDecimalPlaceDist, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "OneDecimalPlaceDist", "one decimal place for distances"));
                DeviceSettingsDict.Add(Settings.DevSettings.DecSeparatorIsDot, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "DecSeparatorIsDot", "decimal separator is dot ('.')"));
                // The four range entries from here on each have their own text key in the same
                // device section.
                DeviceSettingsDict.Add(Settings.DevSettings.RangeInclinationL, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "RangeInclinationL", "range for longitudinal inclination"));
                DeviceSettingsDict.Add(Settings.DevSettings.RangeInclinationT, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "RangeInclinationT", "range for transversal inclination"));
                DeviceSettingsDict.Add(Settings.DevSettings.RangePan, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "RangePan", "range for pan"));
                DeviceSettingsDict.Add(Settings.DevSettings.RangeTilt, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "RangeTilt", "range for tilt"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasRadialScan, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasRadialScan", "has radial scan"));
                DeviceSettingsDict.Add(Settings.DevSettings.Has3StatusLines, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "Has3StatusLines", "has 3 status lines"));
                DeviceSettingsDict.Add(Settings.DevSettings.EnableLogging, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "EnableLogging", "enable additional logging"));
                DeviceSettingsDict.Add(Settings.DevSettings.EnableLoggingBK, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "EnableLoggingBK", "enable additional logging in the background task"));
                DeviceSettingsDict.Add(Settings.DevSettings.SimulateDevice, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "SimulateDevice", "simulate device"));
                // The text key matches the enum member name here, as for most entries. Where they
                // differ, only the text key decides which translation is fetched.
                DeviceSettingsDict.Add(Settings.DevSettings.DevDistanceUnit, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "DevDistanceUnit", "Device distance unit"));
                DeviceSettingsDict.Add(Settings.DevSettings.USBorCOMPort, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "USBorCOMPort", "device connection port (USB or COM port)"));
                DeviceSettingsDict.Add(Settings.DevSettings.EnableAllFields, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "EnableAllFields", "enable all fields"));
                DeviceSettingsDict.Add(Settings.DevSettings.RauschEquipment, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "RauschEquipment", "Rausch equipment"));
                // The enum member is HighlightCriticalObjects but the text key is
                // "HighlightCriticalValues". Renaming the enum member does not change which
                // translation is fetched, and renaming the text key does.
                DeviceSettingsDict.Add(Settings.DevSettings.HighlightCriticalObjects, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HighlightCriticalValues", "highlight critical values"));
                DeviceSettingsDict.Add(Settings.DevSettings.ValvaRia7Mode, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ValvaRia7Mode", "use in ValvaRia7 mode"));
                DeviceSettingsDict.Add(Settings.DevSettings.Has35CharsPerLine, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "Has35CharsPerLine", "has only 35 characters per line"));
                DeviceSettingsDict.Add(Settings.DevSettings.EncodingCodePage, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "EncodingCodePage", "installed character set"));
                // The enum member Charset reads the text key "CharacterSet". The EncodingCodePage
                // entry above it uses a separate key, so the two labels can differ.
                DeviceSettingsDict.Add(Settings.DevSettings.Charset, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "CharacterSet", "character set"));
                DeviceSettingsDict.Add(Settings.DevSettings.Baudrate, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "Baudrate", "baudrate"));
                DeviceSettingsDict.Add(Settings.DevSettings.MainDistDivisor, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "MainDistDivisor", "divisor for main distance"));
                DeviceSettingsDict.Add(Settings.DevSettings.IPAddress, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "IPAddress", "IP address"));
                DeviceSettingsDict.Add(Settings.DevSettings.NetworkPort, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "NetworkPort", "Network port"));
                DeviceSettingsDict.Add(Settings.DevSettings.AlternativeOSDSize, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "AlternativeOSDSize", "Use alternative osd size"));
                DeviceSettingsDict.Add(Settings.DevSettings.AutoHeartbeat, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "AutoHeartbeat", "Auto heartbeat"));
                DeviceSettingsDict.Add(Settings.DevSettings.DistanceCounterMode, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "DistanceCounterMode", "Main distance device mode"));
                DeviceSettingsDict.Add(Settings.DevSettings.ExtendedOSDObjectControl, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ExtendedOSDObjectControl", "Enable extended OSD object control"));
                // The label is fetched like every other entry. Only the setting's display name is
                // stored here, never a setting value.
                DeviceSettingsDict.Add(Settings.DevSettings.LicenseCode, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "LicenseCode", "License Code"));
                DeviceSettingsDict.Add(Settings.DevSettings.ResetDistanceOnSet, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ResetDistanceOnSet", "Reset distance on set"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasDistanceUnit, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasDistanceUnit", "has distance unit"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasLaserMeasurement, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasLaserMeasurement", "has laser measurement"));
                DeviceSettingsDict.Add(Settings.DevSettings.PulsesPerUnit, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "PulsesPerUnit", "Pulses per unit"));
                DeviceSettingsDict.Add(Settings.DevSettings.ReverseCounter, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ReverseCounter", "Reverse counter"));
                DeviceSettingsDict.Add(Settings.DevSettings.ReversePanDirection, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ReversePanDirection", "Reverse pan direction"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasDistanceDisplayUnit, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasDistanceDisplayUnit", "can switch the distance display unit"));
                DeviceSettingsDict.Add(Settings.DevSettings.DistanceDisplayUnit, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "DistanceDisplayUnit", "Distance display unit"));
                // This is the label for the OSD language setting itself. It is still fetched
                // through IDA.Txt like the other entries.
                DeviceSettingsDict.Add(Settings.DevSettings.OSDLanguage, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "OSDLanguage", "Language"));
                DeviceSettingsDict.Add(Settings.DevSettings.HasDeviceId, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "HasDeviceId", "has Device Id"));
                DeviceSettingsDict.Add(Settings.DevSettings.Has3D, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "Has3D", "has 3D"));
                DeviceSettingsDict.Add(Settings.DevSettings.LateralDistanceCounterType, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "LateralDistanceCounterType", "Lateral distance counter"));
                // The four border entries that start here are device settings. The similarly named
                // observation and project bar borders further down belong to the ValvaRiaCOMM
                // block and its own section.
                DeviceSettingsDict.Add(Settings.DevSettings.BorderLeft, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "BorderLeft", "left border"));
                DeviceSettingsDict.Add(Settings.DevSettings.BorderRight, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "BorderRight", "right border"));
                DeviceSettingsDict.Add(Settings.DevSettings.BorderTop, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "BorderTop", "top border"));
                DeviceSettingsDict.Add(Settings.DevSettings.BorderBottom, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "BorderBottom", "bottom border"));
                DeviceSettingsDict.Add(Settings.DevSettings.TextOutlined, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "TextOutlined", "outlined text"));
                // This is the last device name entry. Any DevSettings member not added somewhere
                // in this block gets the "Key: <member>" fallback from DeviceSettingName.
                DeviceSettingsDict.Add(Settings.DevSettings.ShowInternalDevSettings, IDA.Txt("TORLATIX.MiraRio.OSDDeviceSettings", "ShowInternalDevSettings", "show internal device settings"));
                // The device tooltip dictionary is emptied on every call, just like the name
                // dictionary, so no tooltip entry from an earlier call survives a rebuild.
                DeviceSettingsTipDict.Clear();

                // The ValvaRiaCOMM settings use their own section
                // "TORLATIX.MiraRio.OSDSettings", separate from the device settings section. A
                // text key with the same name in the two sections can therefore carry different
                // translations.
                SettingsDict.Clear();
                // Entries from here on are stored in SettingsDict, which is keyed by
                // Settings.ValvaRiaCOMMSettings, and are read back by SettingName.
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ObservationDisplayTime, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ObservationDisplayTime", "display time for observations"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ObservationDisplayLine, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ObservationDisplayLine", "display line for observations"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ObservationLeftBorder, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ObservationLeftBorder", "left border for observations"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ObservationRightBorder, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ObservationRightBorder", "right border for observations"));
                // The project bar has its own line and border entries, separate from the
                // observation ones above, each with its own text key.
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ProjectBarDisplayLine", "display line for project bar"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ProjectBarLeftBorder, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ProjectBarLeftBorder", "left border for project bar"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ProjectBarRightBorder, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ProjectBarRightBorder", "right border for project bar"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "SecDataDisplayLine", "display line for section data"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.OtherDataDisplayLine, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "OtherDataDisplayLine", "display line for other data"));
                // These two auto flags are separate keys and labels, so showing and removing
                // observations can be labelled differently.
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.AutoShowObservation, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "AutoShowObservation", "auto show observation"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.AutoRemoveObservation, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "AutoRemoveObservation", "auto remove observation"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ProjectBarWithSecData", "display project bar with section data"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ProjectBarWithOtherData, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ProjectBarWithOtherData", "display project bar with other data"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.DescWithSecData, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "DescWithSecData", "display description in section data"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.DescWithOtherData, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "DescWithOtherData", "display description in other data"));
                // As in the device block, every ValvaRiaCOMM key may appear only once here. A
                // second Add for the same key throws and stops the fill at that point.
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "AutoSwitchOSDDistanceObject", "auto switch OSD distance object"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.SendManualDistanceToOSD, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "SendManualDistanceToOSD", "send manual distance to OSD"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "DontChangeDistCounterForLaterals", "don't change distance counter for laterals"));
                // Only the caption for the header line setting is stored here, not the header text
                // itself.
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.HeaderLineText, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "HeaderLineText", "header line"));
                // This pair has similar enum names, but the two entries carry different English
                // wordings and text keys.
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ShowObsWithDist, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ShowObsWithDist", "Show distance with observation"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.ShowObsOnlyDist, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "ShowObsOnlyDist", "Replace observation with distance"));
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.PanelLargeButtons, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "PanelLargeButtons", "large buttons in OSD panel"));
                // This is the last ValvaRiaCOMM name entry. Any member missing from this block is
                // reported by SettingName as "Key: <member>".
                SettingsDict.Add(Settings.ValvaRiaCOMMSettings.PanelButtonSize, IDA.Txt("TORLATIX.MiraRio.OSDSettings", "PanelButtonSize", "OSD panel button size"));
                // The ValvaRiaCOMM tooltip dictionary is emptied on each call, as the device
                // tooltip dictionary is above.
                SettingsTipDict.Clear();
            }
            catch (Exception x)
            {
                // The exception is logged under the method name "TranslateSettings" with an empty
                // extra text, and the method then returns normally. Callers, including the static
                // constructor, learn of the failure only from the log and from labels that fall
                // back to "Key: ...".
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "TranslateSettings", "", x);
            }
        }

        /// <summary>
        /// returns tranlated display name of a device specific setting
        /// </summary>
        /// <param name="key">setting key</param>
        /// <returns>display name</returns>
        internal static string DeviceSettingName(Settings.DevSettings key)
        {
            // The try wraps only the dictionary read, so the catch below handles just a failed
            // lookup.
            try
            {
                // The Dictionary indexer throws KeyNotFoundException for an absent key instead of
                // returning null. That exception is what sends a missing setting into the fallback
                // below.
                return DeviceSettingsDict[key];
            }
            catch
            {
                // An error entry is written on every failed call. Asking for the same unmapped key
                // repeatedly adds one log line each time.
                clsLogging.WriteMsg(enmMsgTypes.Err, CLASS_TYPE, CLASSNAME_LOG, "DeviceSettingName", "Key not found: " + key.ToString());
                // The enum's ToString gives the member name, so an unmapped Baudrate gives "Key:
                // Baudrate". A value with no named member prints as its number, so
                // (Settings.DevSettings)999 gives "Key: 999".
                return "Key: " + key.ToString();
            }
        }

        /// <summary>
        /// returns tranlated tooltip of a device specific setting
        /// </summary>
        /// <param name="key">setting key</param>
        /// <returns>tooltip</returns>
        internal static string DeviceSettingTip(Settings.DevSettings key)
        {
            // This is the same pattern as DeviceSettingName, but it reads the device tooltip
            // dictionary.
            try
            {
                // A key that is present in DeviceSettingsDict can still be absent here. The name
                // and tooltip dictionaries are filled separately, so a name lookup succeeding says
                // nothing about the tooltip.
                return DeviceSettingsTipDict[key];
            }
            catch
            {
                // The log entry carries "DeviceSettingTip" as the method name, which tells a
                // missing tooltip apart from a missing display name in the log.
                clsLogging.WriteMsg(enmMsgTypes.Err, CLASS_TYPE, CLASSNAME_LOG, "DeviceSettingTip", "Key not found: " + key.ToString());
                // The fallback has the same form as for names, for example "Key: HasPan". A label
                // built from this text can therefore show the enum member name in place of a
                // translation.
                return "Key: " + key.ToString();
            }
        }

        /// <summary>
        /// returns tranlated display name of a ValvaRiaCOMM specific setting
        /// </summary>
        /// <param name="key">setting key</param>
        /// <returns>display name</returns>
        internal static string SettingName(Settings.ValvaRiaCOMMSettings key)
        {
            // Only the indexer read is inside the try. The fallback below applies to the
            // ValvaRiaCOMMSettings enum.
            try
            {
                // This path returns the same way as DeviceSettingName. An unmapped ValvaRiaCOMM
                // setting produces a log entry and a "Key: ..." label rather than an exception.
                return SettingsDict[key];
            }
            catch
            {
                // The log line is tagged "SettingName" and shares CLASS_TYPE and CLASSNAME_LOG
                // with every other message from this class.
                clsLogging.WriteMsg(enmMsgTypes.Err, CLASS_TYPE, CLASSNAME_LOG, "SettingName", "Key not found: " + key.ToString());
                // An unmapped ValvaRiaCOMM key gives, for example, "Key: PanelButtonSize", built
                // from the enum member name as in the device lookups.
                return "Key: " + key.ToString();
            }
        }

        /// <summary>
        /// returns tranlated tooltip of a ValvaRiaCOMM specific setting
        /// </summary>
        /// <param name="key">setting key</param>
        /// <returns>tooltip</returns>
        internal static string SettingTip(Settings.ValvaRiaCOMMSettings key)
        {
            // This is the same read-then-fallback pattern, applied to the ValvaRiaCOMM tooltip
            // dictionary.
            try
            {
                // The lookup uses SettingsTipDict, not SettingsDict, so a key with a display name
                // still takes the fallback path if it has no tooltip entry.
                return SettingsTipDict[key];
            }
            catch
            {
                // This is logged at error level for every tooltip request, because no ValvaRiaCOMM
                // tooltips are registered.
                clsLogging.WriteMsg(enmMsgTypes.Err, CLASS_TYPE, CLASSNAME_LOG, "SettingTip", "Key not found: " + key.ToString());
                // The returned text has the same "Key: <member>" form, for example "Key:
                // HeaderLineText", so it is never null.
                return "Key: " + key.ToString();
            }
        }
    }
}
