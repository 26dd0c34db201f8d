/*
 * Builds and serves the display texts for panel functions, display toggles, value readouts and a
 * few common words, all keyed by enum values rather than by strings. A static constructor fills
 * three static dictionaries once: first the function names and their tips, then the common texts.
 * Each entry is the string IFaceVXTranslation returns for the CLASS_NAME_LNG section and a lookup
 * key. Callers read the texts through three lookup methods, and each one logs a missing key and
 * returns the key's own name instead of throwing. The two fill methods are internal and clear
 * their dictionaries before refilling, so they can be called again to rebuild the texts. Any
 * exception during a fill is caught and logged, which leaves a dictionary holding only the entries
 * added before the failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using System.Xml.Serialization;

namespace TORLATIX.MiraRio
{
    /*===========================================================================================================*/
    internal static class PanelTranslations
    {
        //######################################################################################
        #region private members
        private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.OSDTranslations";
        /// <summary>
        /// Source name written into every log entry from this class. It differs from the section
        /// name in CLASS_NAME_LNG, so finding these texts in the log and in the translation data
        /// takes two different strings.
        /// </summary>
        private const string CLASSNAME_LOG = "OSDTranslations";
        /// <summary>
        /// Class type tag for this class. The logging calls below pass the same member,
        /// clsValvaRiaCOMM, written out directly.
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsValvaRiaCOMM;
        /// <summary>
        /// Display names keyed by IntPanelFunctions, written only by TranslatePanelFunctions and
        /// read only by PanelFunctionName. It is static, so one set of texts is shared by every
        /// caller in the process, and a rebuild replaces the texts everyone sees.
        /// </summary>
        private static Dictionary<IntPanelFunctions, string> PanelFunctionsDict = new Dictionary<IntPanelFunctions, string>();
        /// <summary>
        /// Tip texts for the same keys as PanelFunctionsDict, filled in the second half of
        /// TranslatePanelFunctions and read by PanelFunctionTip. A key has a tip only if the fill
        /// got that far; having a name does not guarantee it.
        /// </summary>
        private static Dictionary<IntPanelFunctions, string> PanelFunctionsTipDict = new Dictionary<IntPanelFunctions, string>();
        /// <summary>
        /// Short general words and captions keyed by CommonTexts, written only by
        /// TranslateCommonTexts and read only by CommonTextName.
        /// </summary>
        private static Dictionary<CommonTexts, string> CommonTextsDict = new Dictionary<CommonTexts, string>();
        #endregion

        ///########################################################################################################################################################
        #region constructor / destructor
        /*===========================================================================================================*/
        // static constructor
        static PanelTranslations()
        {
            // Runs once, before the first access to any member of the class, so the dictionaries
            // are filled before any lookup. Both fill methods catch their own exceptions. An
            // exception escaping here would surface as a TypeInitializationException, and every
            // later use of the class would fail as well.
            TranslatePanelFunctions();
            // Called second and touches only CommonTextsDict. A failure while filling the panel
            // function texts is caught inside the first call, so the common texts are still built.
            TranslateCommonTexts();
        } // PanelTranslations

        /*===========================================================================================================*/
        // Translate PanelFunctions from lng file
        internal static void TranslatePanelFunctions()
        {
            // One try covers both dictionaries. The first exception ends the whole fill, whether
            // it comes from a translation call or from Add rejecting a key that is already
            // present. Entries added before it stay. Everything after it is skipped, including the
            // whole tip section if the failure is in the name section, and lookups for the skipped
            // keys fall back to the key name.
            try
            {
                // Emptying first lets this method be called again to rebuild the texts. Without
                // it, the first Add of a second run would throw ArgumentException for the existing
                // key, the catch would end the run, and the old texts would stay in place.
                PanelFunctionsDict.Clear();
                // Each entry passes the CLASS_NAME_LNG section, a lookup key string and an English
                // text to IFaceVXTranslation.Txt, and stores the result under the enum key. The
                // lookup string is typed out separately from the member. Renaming a member leaves
                // the lookup unchanged, while editing the string changes which translation is
                // fetched.
                PanelFunctionsDict.Add(IntPanelFunctions.FuSpecial, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSpecial", "Invalid Function"));
                // Gets the same English text as FuSpecial, but the two stay separate entries: the
                // dictionary is keyed by enum value, so equal texts are allowed and only an equal
                // key would be rejected.
                PanelFunctionsDict.Add(IntPanelFunctions.FuInvalid, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInvalid", "Invalid Function"));
                // FuNone is stored like any other key, so looking it up returns the Txt result
                // instead of taking the missing-key path in PanelFunctionName.
                PanelFunctionsDict.Add(IntPanelFunctions.FuNone, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuNone", "No Function"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuProjectBar, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuProjectBar", "Project bar"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuObservation, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuObservation", "Observation"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSectionData, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSectionData", "Section data"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuProjectManager, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuProjectManager", "Project manager"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuContractor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuContractor", "Contractor"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuClient, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuClient", "Client"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuCharacterSet1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuCharacterSet1", "Character set 1"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuCharacterSet2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuCharacterSet2", "Character set 2"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuClearScreen, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuClearScreen", "Clear screen"));
                // Several names are shortened forms; here "Toggle OSD b/w" stands for the longer
                // tip text added for the same lookup key further down. Name and tip share the key
                // string and are told apart only by calling Txt or Tip.
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleTextAllBW, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleTextAllBW", "Toggle OSD b/w"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleTextBW, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleTextBW", "Toggle text b/w"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetTextForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetTextForeColor", "Set text foreground color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetTextBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetTextBackColor", "Set text background color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetObjectForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetObjectForeColor", "Set object foreground color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetObjectBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetObjectBackColor", "Set object background color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetStatusForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetStatusForeColor", "Set status foreground color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetStatusBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetStatusBackColor", "Set status background color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleTextForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleTextForeColor", "Toggle text foreground color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleTextBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleTextBackColor", "Toggle text background color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleObjectForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleObjectForeColor", "Toggle object foreground color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleObjectBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleObjectBackColor", "Toggle object background color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleStatusForeColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleStatusForeColor", "Toggle status foreground color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleStatusBackColor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleStatusBackColor", "Toggle status background color"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleTextAllBgOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleTextAllBgOnOff", "OSD background on/off"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuToggleTextBgOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuToggleTextBgOnOff", "Text background on/off"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetAllDefaultColors, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetAllDefaultColors", "Set default colors"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetDistance", "Set distance"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuResetDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuResetDistance", "Reset distance"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShowOSDObjects, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShowOSDObjects", "OSD objects"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuOSDReinit, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuOSDReinit", "OSD reinit"));
                // Counter functions come as a group of three separate keys (increase, decrease,
                // reset), here for the joint counter and further down for the photo counter.
                PanelFunctionsDict.Add(IntPanelFunctions.FuJointCounterInc, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuJointCounterInc", "Joint counter +"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuJointCounterDec, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuJointCounterDec", "Joint counter -"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuJointCounterReset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuJointCounterReset", "Reset joint counter"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuInclinationFWD, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInclinationFWD", "Inclination forward"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuInclinationREV, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInclinationREV", "Inclination backward"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuTemperatureFWD, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuTemperatureFWD", "Temperature forward"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuIncLZeroAdjust, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuIncLZeroAdjust", "Inclination = 0"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuInclinationLSetZeroOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInclinationLSetZeroOffset", "Set inclination zero offset"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuInclinationLRemoveZeroOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInclinationLRemoveZeroOffset", "Remove inclination zero offset"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuParallelLaser, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuParallelLaser", "Parallel laser"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShowAllValues, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShowAllValues", "Show all values"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetDateAndTime, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetDateAndTime", "Set date and time"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuConfirmMessage, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuConfirmMessage", "Confirm message"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuAlarmOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuAlarmOff", "Alarm off"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShowOSDIDText, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShowOSDIDText", "Show OSD ID"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuPhotoCounterInc, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuPhotoCounterInc", "Photo counter +"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuPhotoCounterDec, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuPhotoCounterDec", "Photo counter -"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuPhotoCounterReset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuPhotoCounterReset", "Reset photo counter"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuMPEGMarker, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuMPEGMarker", "MPEG Marker"));
                // The auto/manual names are short. Their tips below state what happens
                // automatically after an observation is added.
                PanelFunctionsDict.Add(IntPanelFunctions.FuDistAutoManu, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuDistAutoManu", "Distance auto/manual"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuObsAutoManu, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuObsAutoManu", "Observation auto/manual"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuXchgMainLatDist, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuXchgMainLatDist", "Main dist <-> Lat. dist"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuAltDevForFunctions, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuAltDevForFunctions", "Alt. dev. for functions"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuAltDevForValues, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuAltDevForValues", "Alt. dev. for values"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShowDeviceControlPanel, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShowDeviceControlPanel", "Device ctl. panel"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuOSDKeyboardControl, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuOSDKeyboardControl", "OSD keyboard control"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuInclinationCalibration, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInclinationCalibration", "Inclination calibration"));
                // The English text begins with the character Ø, so the source file's encoding has
                // to keep that character intact. The matching tip below uses it too.
                PanelFunctionsDict.Add(IntPanelFunctions.FuDiameterMeasurement, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuDiameterMeasurement", "Ø measure"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuObjectMeasurement, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuObjectMeasurement", "Object measure"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuDontChangeDistCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuDontChangeDistCounter", "Don't change dist counter"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShowObjectControlPanel, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShowObjectControlPanel", "Object ctl. panel"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShowFreeTextPanel, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShowFreeTextPanel", "Free text panel"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSetRauschDeltaMode, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSetRauschDeltaMode", "Delta mode"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuVideoInput1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuVideoInput1", "Video input 1"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuVideoInput2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuVideoInput2", "Video input 2"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuVideoInputToggle, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuVideoInputToggle", "Toggle video input"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuInvertMainDistanceDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInvertMainDistanceDirection", "Invert main distance"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuInitialiseDevice, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuInitialiseDevice", "Initialise device"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuSendLicense, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuSendLicense", "Send license"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuStartDebugMonitor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuStartDebugMonitor", "Start DebugMonitor"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuCloseDebugMonitor, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuCloseDebugMonitor", "Close DebugMonitor"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuFreeTextRemoveAll, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuFreeTextRemoveAll", "Remove free text"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuIbakPanoramo, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuIbakPanoramo", "Panoramo"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuGrabberSelectInput, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuGrabberSelectInput", "Select grabber input"));
                // The two grabber entries share one lookup key, FuGrabberSelect. They differ only
                // in the number passed after the English text, which matches its {0} placeholder:
                // 1 on this line and 2 on the next.
                PanelFunctionsDict.Add(IntPanelFunctions.FuGrabberSelect1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuGrabberSelect", "Select video grabber {0}", 1));
                // The enum keys FuGrabberSelect1 and FuGrabberSelect2 keep the two results apart
                // in the dictionary, even though both come from the same lookup key.
                PanelFunctionsDict.Add(IntPanelFunctions.FuGrabberSelect2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuGrabberSelect", "Select video grabber {0}", 2));
                PanelFunctionsDict.Add(IntPanelFunctions.FuTgUseAlternateDevice, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuTgUseAlternateDevice", "Alternate OSD device"));
                // PTZ of vtp2
                PanelFunctionsDict.Add(IntPanelFunctions.FuZoomPlus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuZoomPlus", "Zoom +"));
                // In the zoom, focus and shutter entries the names use bare + and - signs. The
                // tips below state in words what each sign stands for.
                PanelFunctionsDict.Add(IntPanelFunctions.FuZoomMinus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuZoomMinus", "Zoom -"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuFocusPlus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuFocusPlus", "Focus +"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuFocusMinus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuFocusMinus", "Focus -"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuFocusAuto, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuFocusAuto", "Auto focus"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuFocusAutoAutomatic, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuFocusAutoAutomatic", "Autofocus automatic"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuFocusSave, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuFocusSave", "Save focus"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShutterPlus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShutterPlus", "Shutter +"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShutterMinus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShutterMinus", "Shutter -"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShutterAuto, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShutterAuto", "Auto shutter"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuShutterDefault, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuShutterDefault", "Shutter default"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuTrackingOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuTrackingOnOff", "Tracking"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuLaserOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuLaserOnOff", "Laser"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuUPCOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuUPCOnOff", "UPC"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuUpDownModeOnOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuUpDownModeOnOff", "UpDn mode"));
                // From here on the TgOO_ entries have texts ending in On/Off. The field content
                // entries in the loop below are the exception, as they use "content toggle".
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Display, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Display", "Screen On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Date, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Date", "Date On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Time, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Time", "Time On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_JointCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_JointCounter", "Joint Counter On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Statusline1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Statusline1", "Statusline 1 On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Statusline2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Statusline2", "Statusline 2 On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Statusline3, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Statusline3", "Statusline 3 On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Statusline4, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Statusline4", "Statusline 4 On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_MainDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_MainDistance", "Main Distance On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_LateralDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_LateralDistance", "Lateral Distance On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_CurrentDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_CurrentDistance", "Current Distance On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_InclinationL, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_InclinationL", "Inclination (L) On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_InclinationT, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_InclinationT", "Inclination (T) On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Speed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Speed", "Speed On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_SpeedBar, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_SpeedBar", "Speed bar On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_PhotoCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_PhotoCounter", "Photo Counter On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_VCRCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_VCRCounter", "VCR Counter On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_HeaderLine, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_HeaderLine", "Header line On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Temperature, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Temperature", "Temperature On/Off"));
                // Adds 30 entries, two per pass, with i running from 0 to 14. Each key is computed
                // by adding i to a starting member, so each range covers the 15 values starting at
                // that member. If any of them equals a key added elsewhere in this method, Add
                // throws ArgumentException and the fill stops there.
                for (int i = 0; i < 15; i++)
                {
                    // Numbering shown to the user starts at 1 while i starts at 0, so i + 1 is
                    // passed. For i = 0 the key is TgOO_FirstFieldContent with number 1; for i =
                    // 14 it is TgOO_FirstFieldContent + 14 with number 15. All 15 entries share
                    // the lookup key TgOO_FieldContent.
                    PanelFunctionsDict.Add(IntPanelFunctions.TgOO_FirstFieldContent + i, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_FieldContent", "Field {0} content toggle", (i + 1)));
                    // Same pattern, starting from TgOO_Field1, with the shared lookup key
                    // TgOO_Field. Both entries for a field are added in the same pass. If a
                    // failure stops the loop, the two ranges are filled to lengths that differ by
                    // at most one.
                    PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Field1 + i, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Field", "Field {0} On/Off", (i + 1)));
                }
                // After the loop, the remaining toggles are listed again one by one, each with its
                // own key.
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Logo, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Logo", "Logo On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Pan, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Pan", "Pan On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Tilt, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Tilt", "Tilt On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Pressure, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Pressure", "Pressure On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_ViewDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_ViewDirection", "View direction On/Off"));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_Rotation, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_Rotation", "Rotation On/Off"));
                // The English text describes toggling all objects. Texts are chosen per entry here
                // and do not follow the member name.
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_HideAll, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_HideAll", "All objects On/Off"));
                // Gets the same English name as TgOO_ViewDirection above. Only the tips tell the
                // two apart, and the tip for this one says the view direction is graphical.
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraViewDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraViewDirection", "View direction On/Off"));
                // The six arrow toggles share the lookup key TgOO_GraArrow and pass the arrow
                // numbers 1 to 6 for the {0} placeholder. Unlike the field loop, each member is
                // named explicitly, so these keys do not depend on the enum values being
                // consecutive.
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraArrow1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraArrow", "Arrow {0} On/Off", 1));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraArrow2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraArrow", "Arrow {0} On/Off", 2));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraArrow3, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraArrow", "Arrow {0} On/Off", 3));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraArrow4, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraArrow", "Arrow {0} On/Off", 4));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraArrow5, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraArrow", "Arrow {0} On/Off", 5));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraArrow6, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraArrow", "Arrow {0} On/Off", 6));
                PanelFunctionsDict.Add(IntPanelFunctions.TgOO_GraSpeedGauge, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TgOO_GraSpeedGauge", "Speed gauge On/Off"));
                // Test now follows OSD
                PanelFunctionsDict.Add(IntPanelFunctions.FuTest1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuTest1", "Test 1"));
                PanelFunctionsDict.Add(IntPanelFunctions.FuTest2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "FuTest2", "Test 2"));
                // Value readouts start here. Their lookup keys use an OV prefix instead of the
                // member name; for example, ValMainDistance is looked up as OVMainDistance. The
                // translation data for these entries has to use the OV strings.
                PanelFunctionsDict.Add(IntPanelFunctions.ValMainDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVMainDistance", "Main distance"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValLateralDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVLateralDistance", "Lateral distance"));
                // ValThirdDistance is looked up as OVDistance3, which no simple renaming of the
                // member would produce. Member and lookup key are kept in step only by this line.
                PanelFunctionsDict.Add(IntPanelFunctions.ValThirdDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVDistance3", "3. distance"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValTotalMainDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTotalMainDistance", "Total main distance"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValCurrentDistance, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVCurrentDistance", "Current distance"));
                // Each inclination axis has three unit forms: percent here, degrees in the _DEG
                // entries, and the device's own unit in the _DEV entries. The _DEV names carry no
                // unit.
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationL, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationL", "Inclination (L, %)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationT, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationT", "Inclination (T, %)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationL_DEG, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationL_DEG", "Inclination (L, °)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationT_DEG, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationT_DEG", "Inclination (T, °)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationL_DEV, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationL_DEV", "Inclination (L)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationT_DEV, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationT_DEV", "Inclination (T)"));
                // The offset alone, in percent. The next two entries give the inclination with the
                // offset applied, in percent and in degrees; their lookup keys keep Val after the
                // OV prefix.
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationLOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVInclinationLOffset", "Inclination offset (L, %)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationLWithOffset, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVValInclinationLWithOffset", "Inclination with offset (L, %)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValInclinationLWithOffset_DEG, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVValInclinationLWithOffset_DEG", "Inclination with offset (L, °)"));
                // The three Int speed entries also keep Val after OV in their lookup keys. Their
                // tips describe these as speeds calculated internally for the main, lateral and
                // current distance counters.
                PanelFunctionsDict.Add(IntPanelFunctions.ValIntMainSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVValIntMainSpeed", "Main dist. speed (int)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValIntLateralSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVValIntLateralSpeed", "Lateral dist. speed (int)"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValIntCurrentSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVValIntCurrentSpeed", "Current dist. speed (int)"));
                // Position members are looked up under Angle keys: ValPanPosition as OVPanAngle,
                // ValTiltPosition as OVTiltAngle and, further down, ValRotatePosition as
                // OVRotateAngle.
                PanelFunctionsDict.Add(IntPanelFunctions.ValPanPosition, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPanAngle", "Pan angle"));
                // The same pan quantity has a second entry for display as a clock position, as
                // view direction does below. Each form is a separate key with its own translation.
                PanelFunctionsDict.Add(IntPanelFunctions.ValPanPositionAsClock, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPanAngleAsClock", "Pan angle as clock"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValTiltPosition, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTiltAngle", "Tilt angle"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValViewDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVViewDirection", "View direction"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValViewDirectionAsClock, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVViewDirectionAsClock", "View direction as clock"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValTemperature, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVTemperature", "Temperature"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValPressure, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPressure", "Pressure"));
                // GPS readouts. The tips below add the range or unit for several of them, such as
                // 0 to 12 satellites in view and altitude in meters.
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSSatFix, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSSatFix", "GPS sat fix"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSSatsInView, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSSatsInView", "Satellites in view"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSQuality, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSQuality", "GPS quality"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSLongitude, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSLongitude", "GPS longitude"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSLatitude, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSLatitude", "GPS latitude"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSAltitude, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSAltitude", "GPS altitude"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSTime, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSTime", "GPS time"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSSpeed", "GPS speed"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValGPSDirection, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVGPSDirection", "GPS direction"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValLiftPosition, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVLiftPosition", "Lift position"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValWatchdogStatus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVWatchdogStatus", "Watchdog status"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValRadialScanStatus, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVRadialScanStatus", "Radial scan status"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValCurrent, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVCurrent", "Current"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValVoltage, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVVoltage", "Voltage"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValRotatePosition, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVRotateAngle", "Rotate angle"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValMainDistSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVMainDistSpeed", "Main distance speed"));
                // The four analog values are written out one by one rather than in a loop, so each
                // has its own lookup key, OVAnalog1 to OVAnalog4.
                PanelFunctionsDict.Add(IntPanelFunctions.ValAnalog1, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog1", "Analog value 1"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValAnalog2, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog2", "Analog value 2"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValAnalog3, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog3", "Analog value 3"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValAnalog4, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVAnalog4", "Analog value 4"));
                PanelFunctionsDict.Add(IntPanelFunctions.ValVideoCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVVideoCounter", "Video counter"));
                // Last name entry. The tip dictionary is filled next, with the same keys in the
                // same order.
                PanelFunctionsDict.Add(IntPanelFunctions.ValPhotoCounter, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "OVPhotoCounter", "Photo counter"));
                //===================================================================================
                // Tips
                PanelFunctionsTipDict.Clear();
                // The tip dictionary is cleared just before this line, not at the start of the
                // method, so a failure in the name section leaves any tips from an earlier run
                // untouched. Each tip calls IFaceVXTranslation.Tip with the same lookup key string
                // as the matching name.
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSpecial, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSpecial", "Invalid Function"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInvalid, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInvalid", "Invalid Function"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuNone, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuNone", "No Function"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuProjectBar, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuProjectBar", "Project bar"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuObservation, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuObservation", "Observation"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSectionData, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSectionData", "Section data"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuProjectManager, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuProjectManager", "Project manager"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuContractor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuContractor", "Contractor"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuClient, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuClient", "Client"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuCharacterSet1, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuCharacterSet1", "Character set 1"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuCharacterSet2, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuCharacterSet2", "Character set 2"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuClearScreen, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuClearScreen", "Clear screen"));
                // Tips are longer than the names. For FuToggleTextAllBW the name is only "Toggle
                // OSD b/w", while this tip says that both the foreground and background colors of
                // all OSD elements are toggled.
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleTextAllBW, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleTextAllBW", "Black/white toggle of the foreground and backround color of all OSD elements"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleTextBW, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleTextBW", "Black/white toggle of the foreground and backround color of OSD text"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetTextForeColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetTextForeColor", "Set the foreground color of the OSD text"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetTextBackColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetTextBackColor", "Set the background color of the OSD text"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetObjectForeColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetObjectForeColor", "Set the foreground color of the OSD objects"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetObjectBackColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetObjectBackColor", "Set the background color of the OSD objects"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetStatusForeColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetStatusForeColor", "Set the foreground color of the status lines"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetStatusBackColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetStatusBackColor", "Set the background color of the status lines"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleTextForeColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleTextForeColor", "Toggle the foreground color of the OSD text"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleTextBackColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleTextBackColor", "Toggle the background color of the OSD text"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleObjectForeColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleObjectForeColor", "Toggle the foreground color of the OSD objects"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleObjectBackColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleObjectBackColor", "Toggle the background color of the OSD objects"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleStatusForeColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleStatusForeColor", "Toggle the foreground color of the status lines"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleStatusBackColor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleStatusBackColor", "Toggle the background color of the status lines"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleTextAllBgOnOff, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleTextAllBgOnOff", "Toggle the background for all OSD elements"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuToggleTextBgOnOff, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuToggleTextBgOnOff", "Toggle the background for OSD text"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetAllDefaultColors, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetAllDefaultColors", "Set the default colors for all OSD elements"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetDistance", "Set distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuResetDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuResetDistance", "Reset distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShowOSDObjects, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShowOSDObjects", "Show the window for switching OSD objects"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuOSDReinit, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuOSDReinit", "Reinitialise all devices"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuJointCounterInc, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuJointCounterInc", "Increase the joint counter by one step"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuJointCounterDec, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuJointCounterDec", "Decrease the joint counter by one step"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuJointCounterReset, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuJointCounterReset", "Reset the joint counter to zero"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInclinationFWD, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInclinationFWD", "Start inclination recording forward"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInclinationREV, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInclinationREV", "Start inclination recording backward"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuTemperatureFWD, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuTemperatureFWD", "Start temperature recording forward"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuIncLZeroAdjust, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuIncLZeroAdjust", "Zero adjustment for longitudinal inclination"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInclinationLSetZeroOffset, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInclinationLSetZeroOffset", "Set zero offset for longitudinal inclination "));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInclinationLRemoveZeroOffset, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInclinationLRemoveZeroOffset", "Remove zero offset for longitudinal inclination"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuParallelLaser, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuParallelLaser", "Start the parallel laser dialog"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShowAllValues, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShowAllValues", "Opens a window with all queryable values"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetDateAndTime, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetDateAndTime", "Sets the current date and time in the OSD"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuConfirmMessage, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuConfirmMessage", "Confirms an OSD message"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuAlarmOff, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuAlarmOff", "Turns the alarm in the OSD off"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShowOSDIDText, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShowOSDIDText", "Shows the OSD ID on the OSD screen"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuPhotoCounterInc, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuPhotoCounterInc", "Increase the photo counter by one"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuPhotoCounterDec, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuPhotoCounterDec", "Decrease the photo counter by one"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuPhotoCounterReset, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuPhotoCounterReset", "Reset the photo counter to zero"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuMPEGMarker, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuMPEGMarker", "Set a MPEG marker at current video position"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuDistAutoManu, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuDistAutoManu", "Automatically get the distance from OSD after adding an observation"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuObsAutoManu, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuObsAutoManu", "Automatically show the observation after adding an observation"));
                // The tip adds what the name leaves out: this function sets the current distance
                // by switching it between the main and the lateral distance.
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuXchgMainLatDist, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuXchgMainLatDist", "Set current distance. Toggle between main distance and lateral distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuAltDevForFunctions, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuAltDevForFunctions", "Use the alternate device for OSD functions"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuAltDevForValues, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuAltDevForValues", "Use the alternate device for OSD values"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShowDeviceControlPanel, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShowDeviceControlPanel", "Show the device control panel"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuOSDKeyboardControl, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuOSDKeyboardControl", "Show the OSD keyboard control dialog"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInclinationCalibration, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInclinationCalibration", "Show the inclination calibration dialog"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuDiameterMeasurement, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuDiameterMeasurement", "Ø measurement"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuObjectMeasurement, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuObjectMeasurement", "Object and defect measurement"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuDontChangeDistCounter, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuDontChangeDistCounter", "Don't change the current distance counter to lateral distance for lateral inspection"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShowObjectControlPanel, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShowObjectControlPanel", "Show the control panel for the graphical OSD objects"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShowFreeTextPanel, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShowFreeTextPanel", "Show the control panel for free OSD text"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSetRauschDeltaMode, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSetRauschDeltaMode", "Toggle the VTG2 Delta mode"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuVideoInput1, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuVideoInput1", "Select video input 1"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuVideoInput2, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuVideoInput2", "Select video input 2"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuVideoInputToggle, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuVideoInputToggle", "Toggle the video input"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInvertMainDistanceDirection, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInvertMainDistanceDirection", "Invert the counting direction of the main distance counter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuInitialiseDevice, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuInitialiseDevice", "Initialise the device"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuSendLicense, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuSendLicense", "Send license code(s) to the device"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuStartDebugMonitor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuStartDebugMonitor", "Start the DebugMonitor"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuCloseDebugMonitor, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuCloseDebugMonitor", "Close the DebugMonitor"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuFreeTextRemoveAll, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuFreeTextRemoveAll", "Remove all free text objects"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuIbakPanoramo, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuIbakPanoramo", "Ibak Panoramo camera is connected"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuGrabberSelectInput, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuGrabberSelectInput", "Select the input line of the video grabber device"));
                // Tip counterpart of the grabber names, with the same shared lookup key and the
                // same argument 1 for the {0} placeholder.
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuGrabberSelect1, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuGrabberSelect", "Select the video grabber device {0}", 1));
                // Argument 2 here, matching the FuGrabberSelect2 name entry.
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuGrabberSelect2, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuGrabberSelect", "Select the video grabber device {0}", 2));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuTgUseAlternateDevice, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuTgUseAlternateDevice", "Use the alternate OSD device for functions and values"));
                // PTZ of vpt2
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuZoomPlus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuZoomPlus", "Zoom to long focus"));
                // The zoom and focus tips spell out the signs used in the names: Zoom + is long
                // focus, Zoom - is wide angle, Focus + is near and Focus - is far.
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuZoomMinus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuZoomMinus", "Zoom to wide angle"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuFocusPlus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuFocusPlus", "Focus near"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuFocusMinus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuFocusMinus", "Focus far"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuFocusAuto, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuFocusAuto", "Auto focus"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuFocusAutoAutomatic, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuFocusAutoAutomatic", "Toggle auto focus automatic"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuFocusSave, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuFocusSave", "Save autofocus position"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShutterPlus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShutterPlus", "Increase shutter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShutterMinus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShutterMinus", "Decrease shutter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShutterAuto, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShutterAuto", "Auto shutter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuShutterDefault, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuShutterDefault", "Shutter default value"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuTrackingOnOff, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuTrackingOnOff", "Tracking transmitter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuLaserOnOff, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuLaserOnOff", "Laser"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuUPCOnOff, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuUPCOnOff", "Up right picture"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuUpDownModeOnOff, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuUpDownModeOnOff", "Toggle up/down mode for Polaris camera"));
                // The toggle tips follow the pattern "Toggle ... in osd". This first one covers
                // the whole screen.
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Display, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Display", "Toggle the whole osd screen"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Date, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Date", "Toggle date in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Time, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Time", "Toggle time in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_JointCounter, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_JointCounter", "Toggle joint counter in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Statusline1, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Statusline1", "Toggle statusline 1 in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Statusline2, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Statusline2", "Toggle statusline 2 in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Statusline3, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Statusline3", "Toggle statusline 3 in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Statusline4, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Statusline4", "Toggle statusline 4 in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_MainDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_MainDistance", "Toggle main distance in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_LateralDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_LateralDistance", "Toggle lateral distance in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_CurrentDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_CurrentDistance", "Toggle current distance in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_InclinationL, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_InclinationL", "Toggle inclination (L) in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_InclinationT, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_InclinationT", "Toggle inclination (T) in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Speed, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Speed", "Toggle speed in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_SpeedBar, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_SpeedBar", "Toggle speed bar in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_PhotoCounter, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_PhotoCounter", "Toggle photo counter in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_VCRCounter, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_VCRCounter", "Toggle vcr counter in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_HeaderLine, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_HeaderLine", "Toggle header line in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Temperature, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Temperature", "Toggle teperature in osd"));
                // Mirrors the name loop with the same 15 passes, the same key arithmetic and the
                // same i + 1 numbering. Every computed key that received a name also receives a
                // tip, unless the fill fails first.
                for (int i = 0; i < 15; i++)
                {
                    // For example, with i = 2 this stores the tip for TgOO_FirstFieldContent + 2
                    // with 3 as the {0} argument, under the shared lookup key TgOO_FieldContent.
                    PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_FirstFieldContent + i, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_FieldContent", "Toggle the content of field {0}", (i + 1)));
                    PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Field1 + i, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Field", "Toggle field {0} in osd", (i + 1)));
                }
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Logo, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Logo", "Toggle logo in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Pan, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Pan", "Toggle pan in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Tilt, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Tilt", "Toggle tilt in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Pressure, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Pressure", "Toggle pressure in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_ViewDirection, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_ViewDirection", "Toggle view direction in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_Rotation, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_Rotation", "Toggle rotation in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_HideAll, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_HideAll", "Toggle all objects in osd"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraViewDirection, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraViewDirection", "Toggle graphical view direction in osd"));
                // The arrow tips share the TgOO_GraArrow lookup key, like the names, and pass 1 to
                // 6.
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraArrow1, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraArrow", "Toggle graphical arrow {0} in osd", 1));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraArrow2, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraArrow", "Toggle graphical arrow {0} in osd", 2));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraArrow3, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraArrow", "Toggle graphical arrow {0} in osd", 3));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraArrow4, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraArrow", "Toggle graphical arrow {0} in osd", 4));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraArrow5, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraArrow", "Toggle graphical arrow {0} in osd", 5));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraArrow6, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraArrow", "Toggle graphical arrow {0} in osd", 6));
                PanelFunctionsTipDict.Add(IntPanelFunctions.TgOO_GraSpeedGauge, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "TgOO_GraSpeedGauge", "Toggle speed gauge in osd"));
                // Test now follows OSD
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuTest1, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuTest1", "Test function 1"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.FuTest2, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "FuTest2", "Test function 2"));
                // The value tips reuse the OV lookup keys of the names, so a readout's name and
                // its tip come from the same OV string, one through Txt and one through Tip.
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValMainDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVMainDistance", "Main distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValLateralDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVLateralDistance", "Lateral distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValThirdDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVDistance3", "3. distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValTotalMainDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVTotalMainDistance", "Total main distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValCurrentDistance, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVCurrentDistance", "Current distance"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationL, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVInclinationL", "Inclination (L) in %"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationT, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVInclinationT", "Inclination (T) in %"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationL_DEG, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVInclinationL_DEG", "Inclination (L) in °"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationT_DEG, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVInclinationT_DEG", "Inclination (T) in °"));
                // The _DEV tips state the unit that the names leave out: the device's own unit,
                // rather than percent or degrees.
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationL_DEV, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVInclinationL_DEV", "Inclination (L) in device unit"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationT_DEV, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVInclinationT_DEV", "Inclination (T) in device unit"));
                // The tip says the offset is software based, which the name does not.
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationLOffset, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVInclinationLOffset", "Software based inclination offset (L) in %"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationLWithOffset, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVValInclinationLWithOffset", "Inclination with offset (L) in %"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValInclinationLWithOffset_DEG, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVValInclinationLWithOffset_DEG", "Inclination with offset (L) in °"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValIntMainSpeed, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVValIntMainSpeed", "Internal calculated speed of the main distance counter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValIntLateralSpeed, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVValIntLateralSpeed", "Internal calculated speed of the lateral distance counter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValIntCurrentSpeed, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVValIntCurrentSpeed", "Internal calculated speed of the current distance counter"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValPanPosition, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVPanAngle", "Pan angle"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValPanPositionAsClock, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVPanAngleAsClock", "Pan angle as clock"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValTiltPosition, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVTiltAngle", "Tilt angle"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValViewDirection, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVViewDirection", "View direction"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValViewDirectionAsClock, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVViewDirectionAsClock", "View direction as clock"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValTemperature, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVTemperature", "Temperature"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValPressure, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVPressure", "Pressure"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSSatFix, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSSatFix", "Indicates, wether the GPS signal is valid or not"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSSatsInView, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSSatsInView", "Number of satellites in view (0 - 12)"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSQuality, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSQuality", "Quality of the GPS signal"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSLongitude, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSLongitude", "GPS longitude (East or West)"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSLatitude, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSLatitude", "GPS latitude (North or South)"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSAltitude, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSAltitude", "Antenna altitude above/below mean-sea-level (in meters)"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSTime, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSTime", "GPS time (UTC)"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSSpeed, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSSpeed", "Speed over ground"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValGPSDirection, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVGPSDirection", "Heading direction (degrees)"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValLiftPosition, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVLiftPosition", "Lift position"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValWatchdogStatus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVWatchdogStatus", "Watchdog status"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValRadialScanStatus, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVRadialScanStatus", "Radial scan status"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValCurrent, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVCurrent", "Current"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValVoltage, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVVoltage", "Voltage"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValRotatePosition, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVRotateAngle", "Rotate angle"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValMainDistSpeed, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVMainDistSpeed", "Main distance speed"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValAnalog1, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVAnalog1", "Analog value 1"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValAnalog2, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVAnalog2", "Analog value 2"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValAnalog3, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVAnalog3", "Analog value 3"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValAnalog4, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVAnalog4", "Analog value 4"));
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValVideoCounter, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVVideoCounter", "Video counter"));
                // Last tip entry. Once this line runs, both dictionaries hold entries for the same
                // set of keys.
                PanelFunctionsTipDict.Add(IntPanelFunctions.ValPhotoCounter, IFaceVXTranslation.Tip(CLASS_NAME_LNG, "OVPhotoCounter", "Photo counter"));
            }
            catch (Exception ex)
            {
                // Catches anything raised in either section and logs it under this method's name.
                // The method then returns normally, so no caller sees the failure, the static
                // constructor included. The dictionaries stay filled as far as they got.
                clsLogging.WriteException(clsCore.enmClassTypes.clsValvaRiaCOMM, CLASSNAME_LOG, "TranslatePanelFunctions", "", ex);
            }
        } // TranslatePanelFunctions

        /*===========================================================================================================*/
        // Translate CommonTexts from lng file
        internal static void TranslateCommonTexts()
        {
            // One try around the whole fill, as in TranslatePanelFunctions. An exception stops the
            // remaining Adds and is only logged.
            try
            {
                // Cleared first, so that calling this method again to rebuild the texts does not
                // fail on its first Add with a duplicate key.
                CommonTextsDict.Clear();
                // Follows the pattern of the panel function names: an enum key, a lookup key
                // string equal to the member name, and an English text passed to
                // IFaceVXTranslation.Txt in the CLASS_NAME_LNG section. There are ten entries in
                // all.
                CommonTextsDict.Add(CommonTexts.txtOn, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtOn", "on"));
                CommonTextsDict.Add(CommonTexts.txtOff, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtOff", "off"));
                CommonTextsDict.Add(CommonTexts.txtFunctions, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtFunctions", "Functions"));
                CommonTextsDict.Add(CommonTexts.txtValues, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtValues", "Values"));
                CommonTextsDict.Add(CommonTexts.txtObjects, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtObjects", "Objects"));
                CommonTextsDict.Add(CommonTexts.txtCamera, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtCamera", "Camera"));
                CommonTextsDict.Add(CommonTexts.txtCrawler, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtCrawler", "Crawler"));
                // txtIllumination gets the English text "Light", and txtCameraSpeed just "Speed".
                // The lookup keys still match the member names.
                CommonTextsDict.Add(CommonTexts.txtIllumination, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtIllumination", "Light"));
                CommonTextsDict.Add(CommonTexts.txtCameraSpeed, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtCameraSpeed", "Speed"));
                CommonTextsDict.Add(CommonTexts.txtLowBattery, IFaceVXTranslation.Txt(CLASS_NAME_LNG, "txtLowBattery", "low battery"));
            }
            catch (Exception ex)
            {
                // Logged like the panel function failure. CommonTextName returns the key name for
                // any entry this fill did not reach.
                clsLogging.WriteException(clsCore.enmClassTypes.clsValvaRiaCOMM, CLASSNAME_LOG, "TranslateCommonTexts", "", ex);
            }
        } // TranslateCommonTexts
        #endregion

        //######################################################################################
        #region internal methods
        /*===========================================================================================================*/
        // Return the translated name of a panel function from the Panel Functions Dictionary
        internal static string PanelFunctionName(IntPanelFunctions key)
        {
            // The dictionary indexer throws when the key is absent. The catch turns that into an
            // error log entry and a fallback string, so callers get text back instead of an
            // exception.
            try
            {
                // Returns the text stored for this key by the last run of TranslatePanelFunctions.
                return PanelFunctionsDict[key];
            }
            catch
            {
                // Logged as an error that includes the key's name, so each request for a key the
                // fill did not add leaves its own entry in the log.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.mtError, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASSNAME_LOG, "PanelFunctionName", "Key not found: " + key.ToString());
                // The fallback is the key's ToString(). A named member that was never added, such
                // as FuTest1, comes back as "FuTest1"; a computed enum value with no named member
                // comes back as its number.
                return key.ToString();
            }
        } // PanelFunctionName

        /*===========================================================================================================*/
        // Return the translated tip text of a panel function from the Panel Functions Tip Dictionary
        internal static string PanelFunctionTip(IntPanelFunctions key)
        {
            // Same lookup-and-fallback scheme as PanelFunctionName, but against the tip
            // dictionary. A missing tip falls back to the bare key name, not to the translated
            // name.
            try
            {
                // Returns the tip stored in the second half of TranslatePanelFunctions.
                return PanelFunctionsTipDict[key];
            }
            catch
            {
                // Logged under this method's name, so a missing tip can be told apart from a
                // missing name in the log.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.mtError, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASSNAME_LOG, "PanelFunctionTip", "Key not found: " + key.ToString());
                // Same fallback as for names, so a key missing from both dictionaries yields the
                // same string from PanelFunctionName and from this method.
                return key.ToString();
            }
        } // PanelFunctionTip

        /*===========================================================================================================*/
        // Return the translated name of a common text from the CommonTexts Dictionary
        internal static string CommonTextName(CommonTexts key)
        {
            // Same scheme again, for the common texts in CommonTextsDict.
            try
            {
                // Holds only the ten keys added by TranslateCommonTexts, since that method is the
                // only writer of this private dictionary.
                return CommonTextsDict[key];
            }
            catch
            {
                // The error entry names the CommonTexts key that was not found.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.mtError, clsCore.enmClassTypes.clsValvaRiaCOMM, CLASSNAME_LOG, "CommonTextName", "Key not found: " + key.ToString());
                // A key whose Add did not run comes back as its own member name; for example,
                // txtOn would be returned as "txtOn".
                return key.ToString();
            }
        } // CommonTextName
        #endregion
    } // class PanelTranslations
    /*===========================================================================================================*/
} // namespace TORLATIX.MiraRio
