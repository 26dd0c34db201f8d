/*
 * Adapts a TG09 on-screen display unit to the DeviceBase interface. PreInit loads the text and
 * object screen attributes and the multi-USB flag from settings. Init opens a ValvaRiaTG09 on the
 * configured port and builds a version ID string, and the framework's function and value calls are
 * then dispatched by switch statements to the TG09 API. The background task ticks the device on
 * each call and, once cDistMainQueryTime has passed, refreshes cached distances, inclination and
 * connection state. It also pushes changed video and photo counters from m_ValvaRiaCOMM to the
 * display. GetValue_Instance returns only those cached readings, and m_AlreadyInSetValue counts
 * nested device access purely for logging.
 */
using System;
using System.Text;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;

using OSD.ValvaRiaTG09;


namespace TORLATIX.MiraRio
{
    class Device_WCTG09 : DeviceBase
    {
        private const String CLASS_NAME = "Device_WCTG09";

        /// <summary>
        /// Reported as DisplayWidth; the PAL height is reported only while no TG09 instance exists.
        /// </summary>
        private const int cScreenWidth = 34;
        private const int cScreenHeightPAL = 19;
        /// <summary>
        /// Caller coordinates are shifted by these before reaching the device, so a caller's (1,1)
        /// becomes device (0,0).
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;
        /// <summary>
        /// Minimum TickCount difference between two distance polls in BackgroundTask_Instance.
        /// </summary>
        private const int cDistMainQueryTime = 120;

        private readonly Object m_locker = new Object();

        /// <summary>
        /// Built by DEInit, returned by GetDeviceID and drawn by ShowIDText; it stays empty until
        /// Init_Instance succeeds.
        /// </summary>
        String m_VersionInfo = "";
        private ValvaRiaTG09 m_tg09 = null;

        /// <summary>
        /// Last counter values written to the display. Unless a counter reads exactly -9999999.0,
        /// the first connected background pass writes both.
        /// </summary>
        double m_LastVCRCounter = -9999999.0;
        double m_LastPhotoCounter = -9999999.0;

        /// <summary>
        /// Cached readings refreshed by the background poll; the two distances are already
        /// converted to the application's distance unit.
        /// </summary>
        private double m_valDistanceMain = 0;
        private double m_valDistanceSat = 0;
        private double m_valInclination = 0;

        /// <summary>
        /// TickCount at which the next poll becomes due; starting at 0 makes the first call with a
        /// positive TickCount poll at once.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private bool m_UseMultiUSB = true;
        /// <summary>
        /// Current object and text attributes, replaced by stored settings in PreInit_Instance and
        /// persisted by the ToggleTextAll methods.
        /// </summary>
        private int m_AttribObj = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite;
        private int m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlack;
        /// <summary>
        /// Nesting counter raised around device access. A nonzero value on entry only triggers a
        /// log message and never blocks the call.
        /// </summary>
        private int m_AlreadyInSetValue = 0;

        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.Unicode;
            // Stored attributes below BlackOnWhite's numeric value are replaced with BlackOnWhite.
            m_AttribTxt = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            if (m_AttribTxt < (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite)
                m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite;

            m_AttribObj = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            if (m_AttribObj < (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite)
                m_AttribObj = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite;

            m_UseMultiUSB = Settings.GetDeviceSettingBool(Settings.DevSettings.UseMultiUSB, m_DeviceInfo.InternalName);
            return ReturnCodes.Ok;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Re-initialising first closes the existing device through Shutdown.
            if (null != m_tg09)
                Shutdown();

            m_tg09 = new ValvaRiaTG09();
            // On failure NoResponse is returned, the connection flag is left unset and m_tg09
            // keeps the new instance.
            if (m_tg09.Init(m_DeviceInfo.Port, m_UseMultiUSB) != ValvaRiaTG09.RetCodes.OK)
                return ReturnCodes.NoResponse;

            // Despite its name this builds the version ID string; its return value is ignored.
            DEInit();

            // Connected until the first background poll replaces the flag with the device's
            // reported state.
            m_ConnectionFlag = true;

            return ReturnCodes.Ok;
        }

        internal override void Shutdown_Instance()
        {
            if (null != m_tg09)
                m_tg09.Close();

            // Dropping the instance makes QueryFeature_Instance fall back to the PAL height.
            m_tg09 = null;
        }

        internal override ReturnCodes CheckFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID)
        {
            // Every function accepted here has a case in ExecuteFunction_Instance; both lists must
            // be changed together.
            switch (functionID)
            {
                case Functions.ClearScreen:	//=0x00000002,//LOWORD = 0|1 == independent of LOWORD(WriteModus)
                case Functions.WriteTextXY:	//=0x00000003,//LOWORD = 0|1 == independent of LOWORD(WriteModus)
                case Functions.DeleteTextXY:	//=0x00000004,//LOWORD = 0|1 == independent of LOWORD(WriteModus)
                case Functions.WriteTextYTime:	//=0x00000005,//LOWORD = 0|1
                case Functions.WriteMask:	//=0x0000001A,//LOWORD = MaskId; HIWORD = 0|1; strParam = Filename
                case Functions.ToggleTextBgColor:	//=0x0000000E,//
                case Functions.ToggleObjectBgColor:	//=0x00000010,//
                case Functions.ToggleTextAllBW:	//=0x00000023,//
                case Functions.ToggleTextAllBgOnOff:	//=0x00000024,//
                case Functions.ToggleTextAllBWObjOnOff:	//=0x00000025,//
                case Functions.ToggleTextAllBgOnOffObjOnOff:	//=0x00000026,//
                case Functions.WriteCharset:	//=0x00000006,
                case Functions.AppSetDistanceUnit: //LOWORD = DistanceUnits, Meter or Inch


                case Functions.ShowIDText:	//=0x00000015,
                case Functions.DEInit:	//=0x00000016,
                case Functions.ObjectToggle:	//=0x000000CA,
                case Functions.ObjectOnOff:	//=0x000000C9,
                case Functions.ObjectSetPos:	//=0x000000CB,
                    return ReturnCodes.Ok;
            }

            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // A positive i3 selects the parameterless overload, which sends CLS to the
                    // device; any other value uses the ClearScreen(false) overload.
                    if (i3 > 0) //Super Clear
                        return ClearScreen();
                    else
                        return ClearScreen(false);

                case Functions.WriteTextXY:
                    // i1 and i2 are caller coordinates, which WriteTextXY shifts by the screen
                    // offsets.
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.WriteMask:
                    // i1 is cast to the mask type, s is passed second, and i2 and i3 follow.
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.WriteCharset:	//=0x00000006,
                    WriteCharset();
                    return ReturnCodes.Ok;

                case Functions.ToggleTextBgColor:
                    return ToggleTextBgColor();

                case Functions.ToggleObjectBgColor:
                    return ToggleObjectBgColor();

                case Functions.ToggleTextAllBW:
                    // The plain variants pass true so objects follow the text attribute; the
                    // ObjOnOff variants pass false and leave objects unchanged.
                    return ToggleTextAllBW(true);

                case Functions.ToggleTextAllBgOnOff:
                    return ToggleTextAllBgOnOff(true);

                case Functions.ToggleTextAllBWObjOnOff:
                    return ToggleTextAllBW(false);

                case Functions.ToggleTextAllBgOnOffObjOnOff:
                    return ToggleTextAllBgOnOff(false);


                case Functions.ShowIDText:
                    return ShowIDText();

                case Functions.DEInit:
                    return DEInit();

                case Functions.ObjectToggle:
                    // i1 carries the object ID for the three object functions; ObjectOnOff treats
                    // any nonzero i2 as visible.
                    return ObjectToggle((OSDObjects)i1);

                case Functions.ObjectOnOff:	//=0x000000C9,
                    return ObjectOnOff((OSDObjects)i1, i2 != 0);

                case Functions.ObjectSetPos:	//=0x000000CB,
                    // i2 and i3 are caller coordinates, which ObjectSetPos shifts by the screen
                    // offsets.
                    return ObjectSetPos((OSDObjects)i1, i2, i3);

                case Functions.AppSetDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
            }

            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // Inclination is readable only; CheckValueSet_Instance leaves it out.
            switch (valueID)
            {
                case Values.MainDistance:	//=0x00000001,
                case Values.SatDistance: //0x00000002, // Realtiv distance between Eye and Object(Satellite Laser)
                case Values.Inclination:
                    return ReturnCodes.Ok;
            }

            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MainDistance:	//=0x00000001,
                case Values.SatDistance: //0x00000002, // Realtiv distance between Eye and Object(Satellite Laser)
                    return ReturnCodes.Ok;
            }

            return ReturnCodes.NotSupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // No device call is made here; values and validity come from the last background poll.
            IsValid = m_ConnectionFlag;
            switch (valueID)
            {
                case Values.MainDistance:	//=0x00000001,
                    return m_valDistanceMain;
                case Values.SatDistance: //0x00000002, // Realtiv distance between Eye and Object(Satellite Laser)
                    return m_valDistanceSat;
                case Values.Inclination:
                    return m_valInclination;

                default:
                    IsValid = false;
                    return -999999.0;
            }
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.DistanceInMeter;
        }
     

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // Logs when another device access is still counted; the call proceeds regardless.
            if (m_AlreadyInSetValue != 0)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ImportantInfo, clsCore.enmClassTypes.LOG_MAX, CLASS_NAME, "SetValue", valueID.ToString() + ": Already in " + m_AlreadyInSetValue);

            m_AlreadyInSetValue++;

            switch (valueID)
            {
                case Values.MainDistance:	//=0x00000001,
                    // The counter is lowered again before SetDistance runs, so the device write
                    // happens at the entry count.
                    m_AlreadyInSetValue--;
                    // MainDistance goes to Pathlen1 and SatDistance to the satellite path length.
                    return SetDistance(value, false); 
                case Values.SatDistance: //0x00000002, // Realtiv distance between Eye and Object(Satellite Laser)
                    m_AlreadyInSetValue--;
                    return SetDistance(value, true);

                default:
                    m_AlreadyInSetValue--;
                    return ReturnCodes.NotSupported;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ot = new ObjectTableEntry(objectID);

            // Overlay can be toggled and switched but not positioned, matching ObjectSetPos, which
            // rejects it. Any unlisted object keeps the flags the constructor gives it.
            switch (objectID)
            {
                case OSDObjects.Overlay:
                    ot.Supported = true;
                    ot.CanToggle = true;
                    ot.CanOnOff = true;
                    ot.CanPosition = false;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;

                case OSDObjects.Date:
                case OSDObjects.Time:
                case OSDObjects.ChannelName:
                case OSDObjects.VCRCounter:
                    ot.Supported = true;
                    ot.CanToggle = true;
                    ot.CanOnOff = true;
                    ot.CanPosition = true;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;
                case OSDObjects.VcrImportantTime:
                case OSDObjects.VcrNormalTime:
                case OSDObjects.PhotoCounter:
                case OSDObjects.PhotoNeu:
                    ot.Supported = true;
                    ot.CanToggle = true;
                    ot.CanOnOff = true;
                    ot.CanPosition = true;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;
            }


            return ot;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.DisplayWidth:
                    return cScreenWidth;
                case Functions.DisplayHeight:
                    // Before Init or after Shutdown no instance exists, so the PAL constant is
                    // used.
                    if (null == m_tg09)
                        return cScreenHeightPAL;
                    return m_tg09.ScreenHeight;
                case Functions.SupportFontBold:
                    // Any other query returns 0.
                    return 1;
            }


            return 0;
        }

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }



        /// <summary>
        /// Builds the ID string from version queries and shuts nothing down; it requires an opened
        /// m_tg09.
        /// </summary>
        private ReturnCodes DEInit()
        {
            int MajorVersion, Version, Build;

            m_tg09.GetAppVersion(out MajorVersion, out Version, out Build);
            String IDStr = "DLL V" + MajorVersion + "." + Version + ".0." + Build;

            if (m_UseMultiUSB)
            {
                // The same three variables are reused as ref arguments for the MUU DLL and then
                // the firmware version.
                m_tg09.GetMUUDllVersion(ref MajorVersion, ref Version, ref Build);
                IDStr += ", MUU V" + MajorVersion + "." + Version + ".0." + Build;

                m_tg09.GetMUUFirmwareVersion(ref MajorVersion, ref Version, ref Build);
                IDStr += " - FW V" + MajorVersion + "." + Version + "." + Build;
            }
            else
            {
                IDStr += "MUU V---FW V---";
            }

            m_VersionInfo = IDStr;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.LOG_MAX, CLASS_NAME, "DEInit", "id string: " + m_VersionInfo);

            return ReturnCodes.Ok;
        }

        private ReturnCodes ShowIDText()
        {
            // Calls the overload that sends CLS, then writes the ID at caller position (1,3),
            // which becomes device position (0,2).
            ClearScreen();

            WriteTextXY(1, 3, 0, m_VersionInfo, false);

            return ReturnCodes.Ok;
        }

        private ReturnCodes ClearScreen()
        {
            m_tg09.CLS();
            return ReturnCodes.Ok;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, String Text, bool ConvertCharset)
        {
            // colormix and ConvertCharset do not affect the device write.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            if (m_AlreadyInSetValue != 0)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ImportantInfo, clsCore.enmClassTypes.LOG_MAX, CLASS_NAME, "WriteTextXY", "Already in " + Text + ", " + m_AlreadyInSetValue);
            
            m_AlreadyInSetValue++;
            m_tg09.WriteTextXY(X, Y, Text);
            m_AlreadyInSetValue--;
            return ReturnCodes.Ok;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Blanks the area by writing Length spaces in BlackOnWhite. The attribute is then
            // restored from m_AttribTxt rather than read back from the device. A negative Length
            // makes the String constructor throw.
            int oldBgColor = m_AttribTxt;
            m_tg09.DisplaySetAttribute(ValvaRiaTG09.ScreenAttibutes.BlackOnWhite);
            WriteTextXY(X, Y, 0, new String(' ', Length), false);
            m_tg09.DisplaySetAttribute((ValvaRiaTG09.ScreenAttibutes)oldBgColor);

            return ReturnCodes.Ok;
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // Each case reads the current visibility and negates it. An unlisted object leaves
            // false, and ObjectOnOff then returns ObjectNotSupported.
            bool bNewState = false;
            switch (obj)
            {
                case OSDObjects.Overlay:
                    bNewState = !m_tg09.GetOverlayVisible();
                    break;
                case OSDObjects.Date:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.date);
                    break;
                case OSDObjects.Time:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.Time);
                    break;
                case OSDObjects.VcrImportantTime:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.VcrImportantTime);
                    break;
                case OSDObjects.VcrNormalTime:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.VcrNormalTime);
                    break;
                case OSDObjects.VCRCounter:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.VCRCounter);
                    break;
                case OSDObjects.ChannelName:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.ChannelName);
                    break;
                case OSDObjects.PhotoCounter:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.PhotoCounter);
                    break;
                case OSDObjects.PhotoNeu:
                    bNewState = !m_tg09.ObjectGetVisible(ValvaRiaTG09.OSDObjects.PhotoNeu);
                    break;
            }

            return ObjectOnOff(obj, bNewState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            // Overlay uses its own visibility call, while the other objects map one-to-one onto
            // TG09 object IDs.
            switch (obj)
            {
                case OSDObjects.Overlay:
                    m_tg09.SetOverlayVisible(bState);
                    break;
                case OSDObjects.Date:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.date, bState);
                    break;
                case OSDObjects.Time:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.Time, bState);
                    break;
                case OSDObjects.VcrImportantTime:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.VcrImportantTime, bState);
                    break;
                case OSDObjects.VcrNormalTime:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.VcrNormalTime, bState);
                    break;
                case OSDObjects.VCRCounter:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.VCRCounter, bState);
                    break;
                case OSDObjects.ChannelName:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.ChannelName, bState);
                    break;
                case OSDObjects.PhotoCounter:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.PhotoCounter, bState);
                    break;
                case OSDObjects.PhotoNeu:
                    m_tg09.ObjectSetVisible(ValvaRiaTG09.OSDObjects.PhotoNeu, bState);
                    break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }

            return ReturnCodes.Ok;
        }

        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            // Same shift as WriteTextXY, so caller and device positions agree for text and
            // objects.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            switch (obj)
            {
                case OSDObjects.Date:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.date, X, Y);
                    break;
                case OSDObjects.Time:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.Time, X, Y);
                    break;
                case OSDObjects.VcrImportantTime:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.VcrImportantTime, X, Y);
                    break;
                case OSDObjects.VcrNormalTime:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.VcrNormalTime, X, Y);
                    break;
                case OSDObjects.VCRCounter:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.VCRCounter, X, Y);
                    break;
                case OSDObjects.ChannelName:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.ChannelName, X, Y);
                    break;
                case OSDObjects.PhotoCounter:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.PhotoCounter, X, Y);
                    break;
                case OSDObjects.PhotoNeu:
                    m_tg09.ObjectSetPos(ValvaRiaTG09.OSDObjects.PhotoNeu, X, Y);
                    break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }


            return ReturnCodes.Ok;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Converts from the application's distance unit before writing, the reverse of the
            // conversion the background poll applies.
            AdjustDistanceFromAppUnit(ref newDistance);
            if (isSatDistance)
                m_tg09.SetSatPathlen(newDistance);
            else
                m_tg09.SetPathlen1(newDistance);
            
            return ReturnCodes.Ok;
        }

        private ReturnCodes SetVideoCounter(double seconds)
        {
            // Only the TimeSpan components are sent, so whole days are dropped. For example, 3725
            // s gives 1:02:05, and 90000 s (1 day 1 h) gives 1:00:00.
            TimeSpan TS = TimeSpan.FromSeconds(seconds);
            m_tg09.SetVCRTime(TS.Hours, TS.Minutes, TS.Seconds);

            return ReturnCodes.Ok;
        }

        private ReturnCodes SetPhotoCounter(double cnt)
        {
            // The cast truncates toward zero, so 12.9 becomes 12.
            m_tg09.SetPhotoNo((int)cnt);

            return ReturnCodes.Ok;
        }


        private ReturnCodes ToggleTextBgColor()
        {
            // Steps from the attribute the device currently reports rather than from m_AttribTxt.
            // Unlike the ToggleTextAll methods, the result is not persisted.
            m_AttribTxt = (int)m_tg09.GetNextAttibute(m_tg09.DisplayGetAttribute());
            m_tg09.DisplaySetAttribute((ValvaRiaTG09.ScreenAttibutes)m_AttribTxt);
            // Sample text at caller (1,1) makes the new attribute visible.
            WriteTextXY(1, 1, 0, "12345", false);

            return ReturnCodes.Ok;
        }

        private ReturnCodes ToggleObjectBgColor()
        {
            String FontName = null;
            String FormatString = null;

            int FontColor = 0;
            int FontBgColor = 0;
            bool FontBold = false;
            OSD.ValvaRiaTG09.ValvaRiaTG09.ScreenAttibutes ScreenAttribute = default(OSD.ValvaRiaTG09.ValvaRiaTG09.ScreenAttibutes);
            double VisibleFrom = 0;
            double VisibleTill = 0;

            // The date object's settings stand in for all objects; only ScreenAttribute is used,
            // and the other out values are discarded.
            m_tg09.ObjectGetSettings(ValvaRiaTG09.OSDObjects.date, ref FontName, ref FormatString, ref FontColor,
                 ref FontBgColor, ref FontBold, ref ScreenAttribute, ref VisibleFrom, ref VisibleTill);

            ScreenAttribute = m_tg09.GetNextAttibute(ScreenAttribute);
            m_AttribObj = (int)ScreenAttribute;
            // Applied to all objects at once but not written to settings.
            m_tg09.ObjectAllSetAttribute(ScreenAttribute);

            return ReturnCodes.Ok;
        }

        private ReturnCodes ToggleTextAllBW(bool toggleObjects)
        {
            // ScreenAttibutes.BlackOnWhiteBgOnOff
            // ScreenAttibutes.BlackOnWhite

            // ScreenAttibutes.WhiteOnBlackBgOnOff
            // ScreenAttibutes.WhiteOnBlack

            switch (m_AttribTxt)
            {
                // Flips the text color while keeping the background mode. Plain modes swap with
                // each other, either background variant maps to the opposite color's BgOnOff, and
                // unknown values fall back to BlackOnWhite.
                case (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlack;
                    break;
                case (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlack:
                default:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite;
                    break;

                case (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhiteBgOnOff:
                case (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhiteBgOff:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlackBgOnOff;
                    break;
                case (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlackBgOnOff:
                case (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlackBgOff:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhiteBgOnOff;
                    break;
            }

            // Persisted so PreInit_Instance restores it on the next start.
            Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_AttribTxt, m_DeviceInfo.InternalName);
            m_tg09.DisplaySetAttribute((ValvaRiaTG09.ScreenAttibutes)m_AttribTxt);
            if (toggleObjects)
            {
                m_AttribObj = m_AttribTxt;
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_AttribObj, m_DeviceInfo.InternalName);
                m_tg09.ObjectAllSetAttribute((ValvaRiaTG09.ScreenAttibutes)m_AttribObj);
            }
            WriteTextXY(1, 1, 0, "12345", false);

            return ReturnCodes.Ok;
        }

        private ReturnCodes ToggleTextAllBgOnOff(bool toggleObjects)
        {
            // ScreenAttibutes.BlackOnWhiteBgOnOff
            // ScreenAttibutes.BlackOnWhite

            // ScreenAttibutes.WhiteOnBlackBgOnOff
            // ScreenAttibutes.WhiteOnBlack

            switch (m_AttribTxt)
            {
                // Cycles the background mode while keeping the color. Plain goes to BgOnOff,
                // BgOnOff or BgOff goes back to plain, and unknown values fall back to
                // BlackOnWhite.
                case (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhiteBgOnOff;
                    break;
                case (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlack:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlackBgOnOff;
                    break;
                case (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhiteBgOnOff:
                case (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhiteBgOff:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite;
                    break;
                case (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlackBgOnOff:
                case (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlackBgOff:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.WhiteOnBlack;
                    break;

                default:
                    m_AttribTxt = (int)ValvaRiaTG09.ScreenAttibutes.BlackOnWhite;
                    break;
            }

            // Persisted and applied exactly as in ToggleTextAllBW.
            Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_AttribTxt, m_DeviceInfo.InternalName);
            m_tg09.DisplaySetAttribute((ValvaRiaTG09.ScreenAttibutes)m_AttribTxt);
            if (toggleObjects)
            {
                m_AttribObj = m_AttribTxt;
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_AttribObj, m_DeviceInfo.InternalName);
                m_tg09.ObjectAllSetAttribute((ValvaRiaTG09.ScreenAttibutes)m_AttribObj);
            }
            WriteTextXY(1, 1, 0, "12345", false);

            return ReturnCodes.Ok;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Logs when a device access is still counted; the tick goes ahead anyway.
                if (m_AlreadyInSetValue != 0)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ImportantInfo, clsCore.enmClassTypes.LOG_MAX, CLASS_NAME, "BackgroundTask", "Already in " + m_AlreadyInSetValue);

                m_AlreadyInSetValue++;
                // The device is ticked on every call, independently of the polling interval.
                m_tg09.DoTick();

                // The wrapping subtraction keeps the comparison correct when TickCount overflows.
                // For example, a timer of 1000 and a tick of 1121 give 121 > 0, so polling runs
                // and the next poll is due at 1241.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    // wird verwendet, von client
                    m_valDistanceMain = m_tg09.GetPathlen1();
                    // Converted into the application's distance unit, the reverse of SetDistance.
                    AdjustDistanceToAppUnit(ref m_valDistanceMain);

                    m_valDistanceSat = m_tg09.GetSatPathlen();
                    AdjustDistanceToAppUnit(ref m_valDistanceSat);

                    // Inclination is stored as read, with no unit conversion.
                    m_valInclination = m_tg09.GetInclinationL();

                    // The non-short-circuit & queries both properties, and the device counts as
                    // connected only when both are true.
                    m_ConnectionFlag = m_tg09.IsConnected & m_tg09.IsOSDConnected;
                }

                if (m_ConnectionFlag)
                {
                    // Write Video Counter
                    bool isValid;
                    // isValid is ignored; the device is written only when the value differs from
                    // the last one sent.
                    double videoCounter = m_ValvaRiaCOMM.GetValue(Values.VideoCounterInSeconds, out isValid);
                    if (m_LastVCRCounter != videoCounter)
                    {
                        SetVideoCounter(videoCounter);
                        m_LastVCRCounter = videoCounter;
                    }
                }

                if (m_ConnectionFlag)
                {
                    // Write Photo Counter
                    bool isValid;
                    // Same change-only update as the video counter, here for the photo number.
                    double photoCounter = m_ValvaRiaCOMM.GetValue(Values.PhotoNoInSession, out isValid);
                    if (m_LastPhotoCounter != photoCounter)
                    {
                        SetPhotoCounter(photoCounter);
                        m_LastPhotoCounter = photoCounter;
                    }
                }



            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so one failing tick does not stop later
                // ones.
                clsLogging.WriteException(clsCore.enmClassTypes.LOG_MAX, CLASS_NAME, "BackgrundTask", "", e);
            }

            // Placed after the try/catch so the counter is lowered even when an exception was
            // caught.
            m_AlreadyInSetValue--;
        }


    }
}
