/*
 * Drives the on-screen-display (OSD) text objects of a Sensoray 2253 grabber through the device
 * base class. PreInit_Instance reads per-device settings. Init_Instance then takes the grabber
 * from the shared communication object and runs DEInit to apply colours, outline and an empty
 * screen. After that, ExecuteFunction_Instance dispatches numeric function IDs to the private
 * routines. Sixteen OSD slots are addressed by fixed indices: five show live values and the rest
 * hold text lines written by WriteTextXY, while m_bStateScreenObjects remembers which slots should
 * be visible so the global screen switch can hide and restore them. BackgroundTask_Instance
 * receives a millisecond tick, refreshes the live values on their own schedules and writes to the
 * grabber only when a value changed.
 */
using System;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;
using DColorRef = System.Drawing.Color;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Implementierung des neuen ValvaRia-Devices-Schnittstellen (WMIntFunctions/WMIntValues) für Sensoray 2253.
    /// </summary>
    class Device_Sensoray2253 : DeviceBase
    {
        /// <summary>
        /// Class tag passed to every log message written by this device.
        /// </summary>
        private const string CLASS_NAME = "Device_Sensoray2253";
        private readonly object m_locker = new object();

        /// <summary>
        /// Both offsets are added to every incoming column and row before an object is positioned,
        /// so a requested column 1 lands on device column 0 when no border is set.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        private const int cFixDataQueryTime = 400;                              //[ms] - Zeit als Trigger für Abfrage der relativ zeitunkritischen Daten 
                                                                                //       (z.B. aktuelle Dist. -> cDistQueryTime, Stadium -> cStadiumQueryTime)

        private const int cDistQueryTime = 200;
        /// <summary>
        /// Minimum delay in milliseconds between two inclination reads; the distance uses the same
        /// interval.
        /// </summary>
        private const int cInclinationQueryTime = 200;

        /// <summary>
        /// Grabber obtained in Init_Instance and cleared in Shutdown_Instance; most routines below
        /// return DeviceBusy when it is null.
        /// </summary>
        private Tech.Multimedia.clsSensoray2253S m_device;

        /// <summary>
        /// Each of these holds the tick at which the matching query is next due, compared in the
        /// background task with wraparound-tolerant subtraction.
        /// </summary>
        private int m_FixDataQueryTime;                                         // nächste Abfrage in ms-Kennung (z.B.Dist)
        private int m_DistQueryTime;                                            // dto        
        private int m_InclinationQueryTime;                                     // dto      
        /// <summary>
        /// Holds TickCount divided by 1000 from the last pass, so the wall clock is read at most
        /// once per tick second.
        /// </summary>
        private int iLastTimeTick;										// letzte Zeit in Sekunden

        /// <summary>
        /// Size of the visibility array, and also, by reuse, colour index 16, which selects
        /// Transparent in m_ColorTable.
        /// </summary>
        private const int cNumScreenObjects = 16;                       //Anzahl der Screen-Objekte
        //Objekte
        private const int cObjIDCurrentDist = 0;                                //akt. Dist. in Anzeige
        private const int cObjIDDate = 1;                                       //Datum in Anzeige
        private const int cObjIDTime = 2;                                       //Zeit in Anzeige
        private const int cObjIDVideoCounter = 3;                               //Videozähler in Anzeige
        private const int cObjIDInclinationL = 4;                               //Inclination
        private const int cObjProjectBar1 = 5;                                  //Projektbalken 1 Zeile
        private const int cObjProjectBar2 = 6;                                  //Projektbalken 2 Zeile
        private const int cObjProjectBar3 = 7;                                  //Projektbalken 3 Zeile
        private const int cObjObservation1 = 8;                                 //Bemerkung 1.Zeile
        private const int cObjObservation2 = 9;                                 //Bemerkung 2.Zeile
        private const int cObjFreeLine1 = 10;                                   //Freie Linie 1
        private const int cObjFreeLine2 = 11;                                   //Freie Linie 2
        private const int cObjFreeLine3 = 12;                                   //Freie Linie 3
        private const int cObjFreeLine4 = 13;                                   //Freie Linie 4
        private const int cObjFreeLine5 = 14;                                   //Freie Linie 5
        private const int cObjFreeLine6 = 15;                                   //Freie Linie 6

        /// <summary>
        /// Global OSD switch; while it is false, object changes update only the flags and not the
        /// hardware.
        /// </summary>
        private bool m_bStateScreen = true;                                     //Anzeige an: boolean;
        /// <summary>
        /// Desired visibility per slot, indexed by the slot constants; the flags are kept while the
        /// screen is off so ShowScreen can restore exactly those objects.
        /// </summary>
        private bool[] m_bStateScreenObjects = new bool[cNumScreenObjects];     // Anzeigeobjekte an?
        /// <summary>
        /// Palette indexed by the colour numbers from settings and callers, with 17 entries where
        /// index 16 is Transparent; any other index falls back to SteelBlue in TranslateColor.
        /// </summary>
        private DColorRef[] m_ColorTable = new DColorRef[] 
            {DColorRef.Black,
             DColorRef.DarkBlue,
             DColorRef.DarkGreen,
             DColorRef.DarkCyan,
             DColorRef.DarkRed,
             DColorRef.DarkMagenta,
             DColorRef.Brown,
             DColorRef.Gray,
             DColorRef.DarkGray,
             DColorRef.Blue,
             DColorRef.Green,
             DColorRef.Cyan,
             DColorRef.Red,
             DColorRef.Magenta,
             DColorRef.Yellow,
             DColorRef.White,
            DColorRef.Transparent};

        /// <summary>
        /// Last applied colour indices; m_TextBackColor equal to cNumScreenObjects marks the
        /// transparent state that both toggle functions test.
        /// </summary>
        private int m_TextBackColor;
        private int m_ObjectBackColor;
        private bool m_TextOutlined;

        /// <summary>
        /// Last values written to the OSD; a reading is written only when it differs, so the first
        /// reading is shown unless it equals this start value exactly.
        /// </summary>
        private double m_LastCurrentDist = -999888;
        private double m_LastVCRCounter = -999888;
        private double m_LastInclinationL = -999888;
        private int iLastTimeSecond = -999888;

        /// <summary>
        /// Border sizes from settings; left and top shift text positions in WriteTextXY, and all
        /// three shrink the limits reported by QueryFeature_Instance.
        /// </summary>
        private int m_BorderTop;
        private int m_BorderLeft;
        private int m_BorderRight;
        /// <summary>
        /// m_Logging gates the debug messages, m_UseStatusLines the long status text, and
        /// m_UseMoreLines the six extra free lines in every routine that handles text slots.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;
        private bool m_UseStatusLines;
        private bool m_UseMoreLines;

        /// <summary>
        /// Device-Class zur Ansteuerung vom Sensoray 2253 Device.
        /// </summary>
        public Device_Sensoray2253()
        {
        }

        /// <summary>
        /// Reads per-device settings keyed by the device's internal name; the two TestFlag reads
        /// with index 0 and 1 switch on status lines and extra lines.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = System.Text.Encoding.Unicode;
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_TextOutlined = Settings.GetDeviceSettingBool(Settings.DevSettings.TextOutlined, m_DeviceInfo.InternalName);
            m_BorderTop = Settings.GetDeviceSettingInt(Settings.DevSettings.BorderTop, m_DeviceInfo.InternalName);
            m_BorderLeft = Settings.GetDeviceSettingInt(Settings.DevSettings.BorderLeft, m_DeviceInfo.InternalName);
            m_BorderRight = Settings.GetDeviceSettingInt(Settings.DevSettings.BorderRight, m_DeviceInfo.InternalName);
            m_UseStatusLines = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 0);
            m_UseMoreLines = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 1);
            return ReturnCodes.OK;
        }

        internal override ReturnCodes Init_Instance()
        {
            // If the grabber is not of this type the cast yields null, the connection flag is
            // cleared and DeviceNotConfigured is returned.
            m_device = m_ValvaRiaCOMM.vcr.GrabberObject as Tech.Multimedia.clsSensoray2253S;

            if (m_device == null)
            {
                m_ConnectionFlag = false;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "The used grabber is not a Sensoray 2253");
                return ReturnCodes.DeviceNotConfigured;
            }

            // Applies the stored look before m_ConnectionFlag enables the value queries in the
            // background task.
            DEInit();
            m_ConnectionFlag = true;
            return ReturnCodes.OK;
        }

        //destruktor ^- alle verwendeten ressourcen freigeben
        internal override void Shutdown_Instance()
        {
            // Dropping the reference makes later calls that check m_device return DeviceBusy or 0.
            m_device = null;
        }

        //test ob funktion verfügbar ist
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Must list the same function IDs that ExecuteFunction_Instance handles; anything not
            // listed reports NotAvailable.
            switch (functionID)
            {
                case Functions.ClearScreen: return ReturnCodes.OK;
                case Functions.WriteTextXY: return ReturnCodes.OK;
                case Functions.WriteTextYTime: return ReturnCodes.OK;
                case Functions.WriteMask: return ReturnCodes.OK;
                case Functions.SetObjectsBackColor: return ReturnCodes.OK;
                case Functions.SetTextBackColor: return ReturnCodes.OK;
                case Functions.ToggleTextAllBgOnOff: return ReturnCodes.OK;
                case Functions.ToggleTextBgOnOff: return ReturnCodes.OK;
                case Functions.SetDefaultColors: return ReturnCodes.OK;
                case Functions.DEInit: return ReturnCodes.OK;

                case Functions.ObjectToggle: return ReturnCodes.OK;
                case Functions.ObjectOnOff: return ReturnCodes.OK;
                case Functions.ObjectSetPos: return ReturnCodes.OK;
                case Functions.CrosshairOnOff: return ReturnCodes.OK;

                case Functions.SetAppDistanceUnit: return ReturnCodes.OK;
                case Functions.Test1: return ReturnCodes.OK;
                case Functions.Test2: return ReturnCodes.OK;
            }

            return ReturnCodes.NotAvailable;
        }

        //führe funktion aus			
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            // The meaning of i1, i2, i3 and s depends on the function: WriteTextXY takes column,
            // row, colour and text, while ObjectOnOff takes an object ID and a flag where nonzero
            // means on.
            ReturnCodes nRet;
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // i3 greater than zero selects the parameterless ClearScreen below; zero or a
                    // negative value calls the overload with false.
                    if (i3 > 0)
                        nRet = ClearScreen();
                    else
                        nRet = ClearScreen(false);
                    break;
                case Functions.WriteTextXY: nRet = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.WriteTextYTime: nRet = WriteTextYTime(i1, i2, s);
                    break;
                // i1 is cast to a mask type; s is the mask text, and i2 and i3 are passed on.
                case Functions.WriteMask: nRet = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                case Functions.SetObjectsBackColor: nRet = SetObjectsBackColor(i1, true);
                    break;
                case Functions.SetTextBackColor: nRet = SetTextBackColor(i1, true);
                    break;
                case Functions.ToggleTextAllBgOnOff: nRet = ToggleTextAllBgOnOff();
                    break;
                case Functions.ToggleTextBgOnOff: nRet = ToggleTextBgOnOff();
                    break;
                case Functions.SetDefaultColors: nRet = SetDefaultColors();
                    break;
                case Functions.DEInit: nRet = DEInit();
                    break;

                case Functions.ObjectToggle: nRet = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.ObjectOnOff: nRet = ObjectOnOff((OSDObjects)i1, (i2 != 0));
                    break;
                case Functions.ObjectSetPos: nRet = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;
                case Functions.CrosshairOnOff: nRet = CrosshairOnOff((i1 != 0));
                    break;

                case Functions.SetAppDistanceUnit: nRet = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                case Functions.Test1: nRet = test1();
                    break;
                case Functions.Test2: nRet = test2();
                    break;

                default: nRet = ReturnCodes.NotAvailable;
                    break;
            }

            return nRet;
        }

        //test ob wert verfügbar ist
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // This device offers no measured values, so value checks and sets report NotAvailable.
            return ReturnCodes.NotAvailable;
        }

        //test ob wert setzbar ist
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            return ReturnCodes.NotAvailable;
        }

        //wert anfordern			
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // Callers get the error value with IsValid false for every value ID.
            double dRet = ValvaRiaCOMM.ERR_RETVALUE;
            IsValid = false;
            return dRet;
        }

        //get unit for value
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Reports the selected distance unit for any value ID.
            return MeasuringUnits.SelectedDistanceUnit;
        }

        //wert setzen			
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            return ReturnCodes.NotAvailable;
        }

        //test ob osd objekt verfügbar

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Only the screen switch and the five text objects below get capabilities set; any
            // other ID returns the entry as constructed.
            ObjectTableEntry entry = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                // The whole screen can be switched on and off but not moved.
                case OSDObjects.ScreenOnOff:
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = false;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;

                case OSDObjects.ProjectBar1:
                case OSDObjects.ProjectBar2:
                case OSDObjects.ProjectBar3:
                case OSDObjects.ObsText1:
                case OSDObjects.ObsText2:
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = true;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;
            }

            return entry;
        }

        //Feature abfragen
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryMaxTextLength:
                    if (m_device == null)
                        return 0;

                    // Usable columns are the device width minus both side borders; for example, 40
                    // columns with borders 2 and 2 give 36.
                    return (m_device.osdCols - (m_BorderLeft + m_BorderRight));

                case Functions.QueryMaxTextLines:
                    if (m_device == null)
                        return 0;

                    // Rows left after the top border; for example, 15 rows with BorderTop 1 give
                    // 14.
                    return (m_device.osdRows - m_BorderTop);

                // Both background queries answer 1 for accepted colour indices and 0 otherwise,
                // through TestBackColor.
                case Functions.QueryBackColorTextAllBg: return TestBackColor(i1);
                    
                case Functions.QueryBackColorTextBg: return TestBackColor(i1);

                default:
                    return 0;
            }
        }

        internal override String GetDeviceID()
        {
            return "";
        }

        #region "Dll Support Functions"
        //routinen zum transfer von und nach deklariertem device
        //lokale routinen

        //entspricht dem häufig eingesetzten aufruf geräteinit dann screeninit, wird zusammengefügt
        private ReturnCodes DEInit()
        {
            // Combines device init and screen init. It loads both background colours from settings
            // without writing them back, applies the outline flag to every slot, writes the
            // current date once and hides all text lines. It returns DeviceBusy when no grabber is
            // present.
            if(m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", "");
            if (m_device == null)
                return ReturnCodes.DeviceBusy;

            int nCol; 
            nCol = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            SetObjectsBackColor(nCol, false);
            nCol = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            SetTextBackColor(nCol, false);

            SetTextOutlined(m_TextOutlined);

            // The date object is written only here, not in the background task, so it keeps the
            // date of the last DEInit.
            m_device.osdObjectText(cObjIDDate, System.DateTime.Now.ToShortDateString());

            ClearScreen();
            return ReturnCodes.OK;
        }

        private ReturnCodes ClearScreen()
        {
            // Hides the text-line slots and clears their flags; the five live-value objects are
            // not touched. Hardware is switched only while the screen is on, but the flags are
            // cleared in any case, so ShowScreen will not bring the lines back.
            if(m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "ClearScreen", "");
            if (m_bStateScreen)
            {
                m_device.osdObjectOnOff(cObjProjectBar1, false);
                m_device.osdObjectOnOff(cObjProjectBar2, false);
                m_device.osdObjectOnOff(cObjProjectBar3, false);
                m_device.osdObjectOnOff(cObjObservation1, false);
                m_device.osdObjectOnOff(cObjObservation2, false);
                if (m_UseMoreLines)
                {
                    m_device.osdObjectOnOff(cObjFreeLine1, false);
                    m_device.osdObjectOnOff(cObjFreeLine2, false);
                    m_device.osdObjectOnOff(cObjFreeLine3, false);
                    m_device.osdObjectOnOff(cObjFreeLine4, false);
                    m_device.osdObjectOnOff(cObjFreeLine5, false);
                    m_device.osdObjectOnOff(cObjFreeLine6, false);
                }
            }

            m_bStateScreenObjects[cObjProjectBar1] = false;
            m_bStateScreenObjects[cObjProjectBar2] = false;
            m_bStateScreenObjects[cObjProjectBar3] = false;
            m_bStateScreenObjects[cObjObservation1] = false;
            m_bStateScreenObjects[cObjObservation2] = false;
            if (m_UseMoreLines)
            {
                m_bStateScreenObjects[cObjFreeLine1] = false;
                m_bStateScreenObjects[cObjFreeLine2] = false;
                m_bStateScreenObjects[cObjFreeLine3] = false;
                m_bStateScreenObjects[cObjFreeLine4] = false;
                m_bStateScreenObjects[cObjFreeLine5] = false;
                m_bStateScreenObjects[cObjFreeLine6] = false;
            }
            return ReturnCodes.OK;
        }

        //wichtigste funktion -> daten auf bildschirm 
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // Stays -1 unless the row matches a known text line; unmatched rows return OK without
            // output.
            int nTextObj = -1;

            if (m_device == null)
                return ReturnCodes.DeviceBusy;

            // Rows are matched relative to the base-class line numbers: with project bars at row
            // 10 and observations at row 12, row 11 selects the second bar and row 13 the second
            // observation.
            if (Y == m_DisplayLineForProjectBar)
                nTextObj = cObjProjectBar1;
            else if (Y == m_DisplayLineForProjectBar + 1)
                nTextObj = cObjProjectBar2;
            else if (Y == m_DisplayLineForProjectBar + 2)
                nTextObj = cObjProjectBar3;
            else if (Y == m_DisplayLineForObs)
                nTextObj = cObjObservation1;
            else if (Y == m_DisplayLineForObs + 1)
                nTextObj = cObjObservation2;

            // Checked after the chain above, so if an extra-line row coincides with an earlier
            // row, the extra line wins; with observations at row 12, row 14 becomes FreeLine1.
            if (m_UseMoreLines)
            {
                if (Y == m_DisplayLineForObs+2)
                    nTextObj = cObjFreeLine1;
                else if (Y == m_DisplayLineForObs + 3)
                    nTextObj = cObjFreeLine2;
                else if (Y == m_DisplayLineForObs + 4)
                    nTextObj = cObjFreeLine3;
                else if (Y == m_DisplayLineForObs + 5)
                    nTextObj = cObjFreeLine4;
                else if (Y == m_DisplayLineForObs + 6)
                    nTextObj = cObjFreeLine5;
                else if (Y == m_DisplayLineForObs + 7)
                    nTextObj = cObjFreeLine6;
            }

            if (nTextObj == -1)
                return ReturnCodes.OK;

            // Converts to device coordinates: column 5 with BorderLeft 2 becomes 5 - 1 + 2 = 6,
            // and row 3 with BorderTop 1 stays 3.
            X += cScreenXOffset + m_BorderLeft;
            Y = Y + cScreenYOffset + m_BorderTop;

            // The flag is set and text and position are sent even while the screen is off, so the
            // line appears when ShowScreen turns the screen on.
            m_bStateScreenObjects[nTextObj] = true;
            m_device.osdObjectPos(nTextObj, X, Y);
            m_device.osdObjectText(nTextObj, Text);
            if (m_bStateScreen)
            {
                m_device.osdObjectOnOff(nTextObj, true);
            }

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Reads the flag of the slot that ObjectOnOff uses for the same object and passes on the
        /// inverse; unknown objects resolve to false and then end in ObjectOnOff with
        /// ParameterError.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool NewState;

            switch (obj)
            {
                case OSDObjects.ScreenOnOff:
                    NewState = !m_bStateScreen;
                    break;
                case OSDObjects.ProjectBar1:
                    NewState = !m_bStateScreenObjects[cObjIDCurrentDist];
                    break;
                case OSDObjects.ProjectBar2:
                    NewState = !m_bStateScreenObjects[cObjIDInclinationL];
                    break;
                case OSDObjects.ProjectBar3:
                    NewState = !m_bStateScreenObjects[cObjIDDate];
                    break;
                case OSDObjects.ObsText1:
                    NewState = !m_bStateScreenObjects[cObjIDTime];
                    break;
                case OSDObjects.ObsText2:
                    NewState = !m_bStateScreenObjects[cObjIDVideoCounter];
                    break;
                default:
                    NewState = false;
                    break;
            }

            return ObjectOnOff(obj, NewState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            // Stays -1 for ScreenOnOff, so after ShowScreen no single slot is switched below.
            int nObjectID = -1;
            switch (obj)
            {
                case OSDObjects.ScreenOnOff:
                    m_bStateScreen = bState;

                    ShowScreen(bState);
                    break;
                case OSDObjects.ProjectBar1:
                    // The flag is recorded before the hardware check, so a change made while the
                    // screen is off takes effect when ShowScreen runs later.
                    m_bStateScreenObjects[cObjIDCurrentDist] = bState;
                    nObjectID = cObjIDCurrentDist;
                    break;
                case OSDObjects.ProjectBar2:
                    m_bStateScreenObjects[cObjIDInclinationL] = bState;
                    nObjectID = cObjIDInclinationL;
                    break;
                case OSDObjects.ProjectBar3:
                    m_bStateScreenObjects[cObjIDDate] = bState;
                    nObjectID = cObjIDDate;
                    break;
                case OSDObjects.ObsText1:
                    m_bStateScreenObjects[cObjIDTime] = bState;
                    nObjectID = cObjIDTime;
                    break;
                case OSDObjects.ObsText2:
                    m_bStateScreenObjects[cObjIDVideoCounter] = bState;
                    nObjectID = cObjIDVideoCounter;
                    break;
                default:
                    // Unsupported objects report ParameterError and leave all flags unchanged.
                    return ReturnCodes.ParameterError;
            }

            // Hardware is switched only when the screen is on and a grabber exists.
            if ((m_bStateScreen) && (nObjectID >= 0) && (m_device != null))
            {
                m_device.osdObjectOnOff(nObjectID, bState);
            }

            return ReturnCodes.OK;
        }

        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            // Uses the same object-to-slot mapping as ObjectOnOff.
            int nObjectID = -1;
            switch (obj)
            {
                case OSDObjects.ProjectBar1:
                    nObjectID = cObjIDCurrentDist;
                    break;
                case OSDObjects.ProjectBar2:
                    nObjectID = cObjIDInclinationL;
                    break;
                case OSDObjects.ProjectBar3:
                    nObjectID = cObjIDDate;
                    break;
                case OSDObjects.ObsText1:
                    nObjectID = cObjIDTime;
                    break;
                case OSDObjects.ObsText2:
                    nObjectID = cObjIDVideoCounter;
                    break;
                default:
                    return ReturnCodes.ParameterError;
            }

            if ((nObjectID >= 0) && (m_device != null))
            {
                // Only the fixed screen offset is applied here, not the borders used by
                // WriteTextXY, so X 10 and Y 5 go to 9 and 4.
                m_device.osdObjectPos(nObjectID, X + cScreenXOffset, Y + cScreenYOffset);
            }

            return ReturnCodes.OK;
        }

        private ReturnCodes SetObjectsBackColor(int NewColorIndex, bool saveInSettings)
        {
            // Stores the index, persists it only when saveInSettings is true, and paints the
            // background of the five live-value slots.
            if (m_device == null)
                return ReturnCodes.DeviceBusy;

            m_ObjectBackColor = NewColorIndex;
            System.Drawing.Color iColor;

            // An out-of-range index is still stored in m_ObjectBackColor, but it paints SteelBlue
            // through TranslateColor.
            iColor = TranslateColor(NewColorIndex);
           
            // The logged ARGB value in eight hex digits is the colour actually applied after
            // translation.
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "SetObjectsBackColor", "ARGB=" + iColor.ToArgb().ToString("X8"));
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, NewColorIndex, m_DeviceInfo.InternalName);

            m_device.osdObjectColor(cObjIDCurrentDist, iColor);
            m_device.osdObjectColor(cObjIDDate, iColor);
            m_device.osdObjectColor(cObjIDTime, iColor);
            m_device.osdObjectColor(cObjIDVideoCounter, iColor);
            m_device.osdObjectColor(cObjIDInclinationL, iColor);

            return ReturnCodes.OK;
        }

        //text-hintergrund für projektbalken und bemerkung
        private ReturnCodes SetTextBackColor(int NewColorIndex, bool saveInSettings)
        {
            // Same pattern as SetObjectsBackColor for the text-line slots; the free lines are
            // coloured only when extra lines are enabled.
            if (m_device == null)
                return ReturnCodes.DeviceBusy;

            m_TextBackColor = NewColorIndex;
            System.Drawing.Color iColor;

            iColor = TranslateColor(NewColorIndex);

            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device, CLASS_NAME, "SetTextBackColor", "ARGB=" + iColor.ToArgb().ToString("X8"));
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, NewColorIndex, m_DeviceInfo.InternalName);


            m_device.osdObjectColor(cObjProjectBar1, iColor);
            m_device.osdObjectColor(cObjProjectBar2, iColor);
            m_device.osdObjectColor(cObjProjectBar3, iColor);
            m_device.osdObjectColor(cObjObservation1, iColor);
            m_device.osdObjectColor(cObjObservation2, iColor);

            if (m_UseMoreLines)
            {
                m_device.osdObjectColor(cObjFreeLine1, iColor);
                m_device.osdObjectColor(cObjFreeLine2, iColor);
                m_device.osdObjectColor(cObjFreeLine3, iColor);
                m_device.osdObjectColor(cObjFreeLine4, iColor);
                m_device.osdObjectColor(cObjFreeLine5, iColor);
                m_device.osdObjectColor(cObjFreeLine6, iColor);
            }

            return ReturnCodes.OK;
        }

        //text-hintergrund an/aus
        private ReturnCodes ToggleTextAllBgOnOff()
        {
            int newColor;

            // Switches both backgrounds together between transparent and the stored colours; the
            // current state is judged from the text colour alone.
            if (m_device == null)
                return ReturnCodes.DeviceBusy;

            // Index 16, the value of cNumScreenObjects, is Transparent in m_ColorTable.
            if (m_TextBackColor != cNumScreenObjects)
            {
                SetTextBackColor(cNumScreenObjects, false);           //transparent
                SetObjectsBackColor(cNumScreenObjects, false);
            }
            else
            {
                // farbtabelle tauschen
                newColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                // A stored transparent value is replaced by 0 (Black), so this branch always
                // leaves the transparent state and the next call switches back.
                if (newColor == cNumScreenObjects)
                    newColor = 0;
                SetTextBackColor(newColor, false);
                newColor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
                if (newColor == cNumScreenObjects)
                    newColor = 0;
                SetObjectsBackColor(newColor, false);
            }

            return ReturnCodes.OK;
        }

        private ReturnCodes ToggleTextBgOnOff()
        {
            int newColor;

            // Like ToggleTextAllBgOnOff, but only for the text lines; object backgrounds keep
            // their colour.
            if (m_device == null)
                return ReturnCodes.DeviceBusy;

            if (m_TextBackColor != cNumScreenObjects)
            {
                SetTextBackColor(cNumScreenObjects, false);           //transparent
            }
            else
            {
                // farbtabelle tauschen
                newColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                if (newColor == cNumScreenObjects)
                    newColor = 0;
                SetTextBackColor(newColor, false);
            }

            return ReturnCodes.OK;
        }

        private ReturnCodes SetDefaultColors ()
        {
            // Reapplies both stored colours without persisting them; unlike the toggles, a stored
            // transparent value is kept as is.
            if (m_device == null)
                return ReturnCodes.DeviceBusy;

            // farbtabelle tauschen
            int newColor;

            newColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            SetTextBackColor(newColor, false);

            newColor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            SetObjectsBackColor(newColor, false);

            return ReturnCodes.OK;
        }

        private ReturnCodes SetTextOutlined (bool textOutlined)
        {

            // Applies the outline flag to every text slot (the extra lines only when enabled) and
            // to the five live-value slots.
            m_device.osdObjectOutline(cObjProjectBar1, textOutlined);
            m_device.osdObjectOutline(cObjProjectBar2, textOutlined);
            m_device.osdObjectOutline(cObjProjectBar3, textOutlined);
            m_device.osdObjectOutline(cObjObservation1, textOutlined);
            m_device.osdObjectOutline(cObjObservation2, textOutlined);
            if (m_UseMoreLines)
            {
                m_device.osdObjectOutline(cObjFreeLine1, textOutlined);
                m_device.osdObjectOutline(cObjFreeLine2, textOutlined);
                m_device.osdObjectOutline(cObjFreeLine3, textOutlined);
                m_device.osdObjectOutline(cObjFreeLine4, textOutlined);
                m_device.osdObjectOutline(cObjFreeLine5, textOutlined);
                m_device.osdObjectOutline(cObjFreeLine6, textOutlined);
            }

            m_device.osdObjectOutline(cObjIDCurrentDist, textOutlined);
            m_device.osdObjectOutline(cObjIDDate, textOutlined);
            m_device.osdObjectOutline(cObjIDTime, textOutlined);
            m_device.osdObjectOutline(cObjIDVideoCounter, textOutlined);
            m_device.osdObjectOutline(cObjIDInclinationL, textOutlined);
            return ReturnCodes.OK;
        }

        private ReturnCodes CrosshairOnOff(bool onoff)
        {
            // Passed through to the grabber's own function interface; any result other than Okay
            // becomes FunctionFailed.
            if (m_device.ExecuteFunction(global::ValvaRia.VideoInterfaces.enmGrabberFunctions.CrosshairOnOff, onoff, null) != global::ValvaRia.VideoInterfaces.enmRetCodes.Okay)
                return ReturnCodes.FunctionFailed;

            return ReturnCodes.OK;
        }

        /// <summary>
        /// testfunktion
        /// </summary>
        /// <returns></returns>
        private ReturnCodes test1()
        {
            m_device.test1();
            return ReturnCodes.OK;
        }

        /// <summary>
        /// testfunktion
        /// </summary>
        /// <returns></returns>
        private ReturnCodes test2()
        {
            return ReturnCodes.OK;
        }

        private int TestBackColor(int i1)
        {
            // Returns 1 for palette indices 0 to 6, 9, 11 to 14 and 16 (Transparent); 7, 8, 10, 15
            // and anything outside the table return 0.
            switch (i1)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 9:
                case 11:
                case 12:
                case 13:
                case 14:
                case 16: return 1;
                default: return 0;
            }
        }

        private System.Drawing.Color TranslateColor(int ColorIndex)
        {
            try
            {
                // An index outside 0 to 16, such as 17 or -1, throws and is caught, giving
                // SteelBlue.
                return m_ColorTable[ColorIndex];
            }
            catch
            {
                return System.Drawing.Color.SteelBlue;
            }
        }

            private void ShowScreen(bool onoff)
            {
                // Switches only slots whose flag is set and leaves the flags unchanged, so turning
                // the screen off and on again restores the same set.
                for (int i = 0; i < m_bStateScreenObjects.Length; i++)
                {
                    if (m_bStateScreenObjects[i])
                        m_device.osdObjectOnOff(i, onoff);
                }
            }

        #endregion
            #region "DLL's background task"
            internal override void BackgroundTask_Instance(int TickCount)
            {
                bool bValid;
                double dVal;
                int iSec;
                System.DateTime dt;
                bool TextChanged = false;

                // Each block runs once its due tick has passed and sets the next due tick to the
                // current tick plus its interval, so a late call delays the following query rather
                // than catching up. An exception from any step ends only this pass.
                try
                {
                    // QUERY FIX TIMES

                    if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag)		// ein
                    {
                        m_FixDataQueryTime = TickCount + cFixDataQueryTime;//400
                    }

                    // QUERY DISTANCE

                    string unit;

                    // The subtraction wraps unchecked: with a due tick near int.MaxValue and a
                    // tick that has already wrapped to a negative value, the difference is still a
                    // small positive number, which holds while the gap stays below about 24.8
                    // days.
                    if (unchecked(TickCount - m_DistQueryTime) > 0 && m_ConnectionFlag)
                    {
                        m_DistQueryTime = TickCount + cDistQueryTime;//200

                        dVal = m_ValvaRiaCOMM.GetValue(Values.CurrentDist, out bValid);

                        // Slot 0 is the distance object; the value is right-aligned to six
                        // characters with two decimals, followed by the unit text, so 3.456 shows
                        // as "  3.46" plus the unit. TextChanged makes the status line refresh.
                        if (m_LastCurrentDist != dVal)
                        {
                            unit = Utils.MeasuringUnitToStr(m_ValvaRiaCOMM.GetValueUnit(Values.CurrentDist));
                            m_device.osdObjectText(0, string.Format("{0,6:0.00}{1}", dVal, unit));
                            m_LastCurrentDist = dVal;
                            TextChanged = true;
                        }
                    }

                    //INCLINATIONLEFT
                    if (unchecked(TickCount - m_InclinationQueryTime) > 0 && m_ConnectionFlag)
                    {
                        m_InclinationQueryTime = TickCount + cInclinationQueryTime;//200

                        dVal = m_ValvaRiaCOMM.GetValue(Values.PolarAngle, out bValid);

                        // Formatted right-aligned to five characters with one decimal and a
                        // percent sign, so 2.34 shows as "  2.3%". It does not set TextChanged
                        // because the status line does not show inclination.
                        if (m_LastInclinationL != dVal)
                        {
                            m_device.osdObjectText(cObjIDInclinationL, string.Format("{0,5:0.0}%", dVal));
                            m_LastInclinationL = dVal;
                        }
                    }

                    // ZEIT
                    iSec = TickCount / 1000;       //zu sekunden
                    // The wall clock is read only when the tick enters a new second, and its
                    // second is then compared separately, so the time text is rewritten once per
                    // displayed second even when tick seconds and clock seconds are out of step.
                    if (iLastTimeTick != iSec)	// nur wenn neue sekunde angefangen hat
                    {
                        dt = System.DateTime.Now;
                        if (iLastTimeSecond != dt.Second)
                        {
                            m_device.osdObjectText(cObjIDTime, dt.ToLongTimeString());
                            iLastTimeSecond = dt.Second;
                            TextChanged = true;
                        }

                        iLastTimeTick = iSec;
                    }

                    // The video counter is read on every call rather than on a schedule, but
                    // written only when it changed.
                    dVal = m_ValvaRiaCOMM.GetValue(Values.CurrentAddTime, out bValid);
                    if (m_LastVCRCounter != dVal)
                    {
                        // Seconds are shown as hours, minutes and seconds: 3725 gives "01:02:05".
                        // The day part of the TimeSpan is not printed, so 90000 gives "01:00:00".
                        m_device.osdObjectText(cObjIDVideoCounter, TimeSpan.FromSeconds(dVal).ToString(@"hh\:mm\:ss").ToString());
                        m_LastVCRCounter = dVal;
                    }

                    // Rebuilt only when the distance or time text changed, combining the current
                    // date, the time and the last shown distance; & evaluates both flags, which
                    // gives the same result as && here.
                    if (m_UseStatusLines & TextChanged)
                    {
                        unit = Utils.MeasuringUnitToStr(m_ValvaRiaCOMM.GetValueUnit(Values.CurrentDist));
                        var test = string.Format("{0} {1} {2,6:0.00}{3}", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString(), m_LastCurrentDist, unit);
                        m_device.osdUpdateLongText(test);
                    }

                }
                catch (Exception ex)
                {
                    // Failures are logged under the name BackgroundTask; due ticks already
                    // advanced in this pass keep their new values.
                    clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "", ex);
                }
            } 
        #endregion
    }
}
