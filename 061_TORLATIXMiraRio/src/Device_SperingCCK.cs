/*
 * Drives the controller of a sonde's on-screen display over a serial port. Screen text, OSD object
 * toggles, distance and date/time are sent as byte telegrams queued on the serial object. A
 * background tick polls the distance and, if the device setting says an inclinometer is present,
 * the inclination. Replies arrive one byte at a time through serial callbacks. A two-state parser
 * uses the ID of the last telegram sent to decide how many bytes to collect and how to decode
 * them. Text bytes are first remapped through a 256-entry table built in PreInit_Instance, and
 * every queueing method uses the serial object that Init_Instance creates.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.IO.Ports;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    // =======================================================================================
    /// <summary>
    /// Interface to sonde with Spering display.
    /// No DLL/lib is required.
    /// </summary>
    class Device_SperingCCK : DeviceBase
    {
        /// <summary>
        /// Used as the source name in every log message from this class, and passed to the serial
        /// object at init.
        /// </summary>
        private const string CLASS_NAME = "SperingCCK";


        // general constants
        private const int cScreenWidth = 28;
        /// <summary>
        /// Row limit used by WriteTextXY and reported as VideoHeight; a Y above 9 is dropped
        /// without sending anything, while Y equal to 9 is still written.
        /// </summary>
        private const int cScreenHeight = 9;
        private const int cScreenWidthNTSC = 24;
        private const int cScreenHeightNTSC = 10;
        // The multi-color OSD has one border line on the left and on top, diminishing the useable area by one
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;
        private const int cTimeoutACK = 300;        // max time to wait for acknowledge telegram from the controller prior to retry
        private const int cTimeoutResponse = 300;   // max time to wait for a response(telegram with data) after receiving overall acknowledge prior to retry
        private const int cRetryCnt = 3;          // max number of retries prior to lost connection
        private const int cDistMainQueryTime = 250;     //time interval for probing the distance
        private const int cInclinationLQueryTime = 300; //time interval for probing the tilt sensor

        // device-specific variables
        private readonly object m_locker = new object();     //serializing access to data members updated by worker and producer
        /// <summary>
        /// Incremented after each queued telegram and passed as its unique number, so every
        /// telegram in the queue gets a distinct value.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Receive buffer for one reply; the longest reply collected is cScreenWidth (28) bytes,
        /// well inside the 120 allocated.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Parser state: 0 waits for the first byte of a reply, 1 collects bytes until m_RecDataLen
        /// is reached; a timeout forces it back to 0.
        /// </summary>
        private int m_RecState;
        /// <summary>
        /// Expected reply length, chosen from m_LastTelIDSent when the first byte arrives: 9 for a
        /// distance poll, 28 for an inclination poll.
        /// </summary>
        private int m_RecDataLen;
        private int m_RecDataIndex;
        /// <summary>
        /// Telegram ID reported by the last evTelegramSent callback; the parser compares it with
        /// 0x05 and 0xD9 to know what reply is coming.
        /// </summary>
        private int m_LastTelIDSent;
        /// <summary>
        /// Restarted on each sent telegram; its elapsed time appears only in the optional
        /// response-time debug message.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Last parsed distance in the application's distance unit; it is set to 0 when a reply
        /// cannot be parsed.
        /// </summary>
        private double m_valDistanceMain;
        /// <summary>
        /// Last parsed inclination, taken as a number from five reply characters and stored without
        /// unit conversion.
        /// </summary>
        private double m_valInclinationL;
        /// <summary>
        /// Tick value at which the next distance poll is due; it starts at 0, so the first
        /// background tick after start polls at once.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetInclinationTimer;
        /// <summary>
        /// Read once in PreInit_Instance. It enables the inclination poll, the InclinationTotal
        /// value and the LockOnIndicator object.
        /// </summary>
        private bool m_HasInclination;
        /// <summary>
        /// Indexed by an encoded text byte; the entry is the byte actually sent to the display.
        /// </summary>
        private byte[] m_chartable = new byte[256];
        /// <summary>
        /// Gates the response-time debug message written after each complete reply.
        /// </summary>
        private bool m_LoggingBK;

        // ---------------------------------------------------------------------------------------
        public Device_SperingCCK() { }


        // ---------------------------------------------------------------------------------------
        internal override ReturnCodes PreInit_Instance() 
        {
            // Default encoding, kept unless the charset branch below selects code page 1252.
            m_encoding = Encoding.Default;

            // Check whether the connected device has an inclinometer
            m_HasInclination = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationLDef0, m_DeviceInfo.InternalName);

            // The device-specific blanking in InitChartableCCK is applied on top of the shared
            // base table, so the base must be filled first.
            Utils.InitChartable(ref m_chartable);
            InitChartableCCK(); 

            // A configured translation file, resolved relative to the application's config folder,
            // takes precedence over both charset rules below.
            string filename = (string)Settings.GetDeviceSetting(Settings.DevSettings.CharTranslationFile, m_DeviceInfo.InternalName);
            filename = Path.Combine(clsCore.RunningAppConfigFolder, filename);
            if (File.Exists(filename))
            {   // If a conversion file is available for the device, use it.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.VideoComponent, CLASS_NAME, "PreInit_Instance", "Using character conversion file:" + filename);
                // The table read from the file overrides entries set by InitChartableCCK. In this
                // branch the encoding stays at the default.
                Utils.ReadChartable(filename, ref m_chartable);
            }
            else
            {   // Otherwise, map the charset according to the configured country.
                string charset = (string)Settings.GetDeviceSetting(Settings.DevSettings.Charset, m_DeviceInfo.InternalName);
                // An empty charset setting is treated as "DE".
                if (charset.Length == 0)
                {
                    charset = "DE";
                }
                // Only DE and FR switch to code page 1252 and apply the French remapping. Any
                // other charset keeps the default encoding and the CCK table unchanged.
                if (charset == "DE" || charset == "FR")
                {
                    m_encoding = Encoding.GetEncoding(1252);
                    // Runs after InitChartableCCK, so its entries overwrite the spaces set there
                    // for the same codes.
                    InitChartableFR();
                }
            }

            return ReturnCodes.OK;
        }


        // ---------------------------------------------------------------------------------------
        internal override ReturnCodes Init_Instance() 
        {
            // A second Init closes the existing connection before a new serial object replaces it.
            if (cs != null)
            { // Do not re-init if ever possible.
                Shutdown();
            }

            cs = new clsSerial();
            // Opens 19200 baud, 8 data bits, no parity, one stop bit, with RTS handshake. If this
            // fails, no event handlers are attached and the method returns PortOpenFailed.
            if (!cs.Init(m_DeviceInfo.Port, 19200, Parity.None, 8, StopBits.One, Handshake.RequestToSend, CLASS_NAME, cRetryCnt))
                return ReturnCodes.PortOpenFailed;

            // These three callbacks feed the receive parser: a sent telegram sets the expected
            // reply type, bytes fill the buffer, and a timeout resets the state.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            // Currently does nothing but return OK, so no setup telegrams are sent after opening.
            DEInit();

            return ReturnCodes.OK;
        }


        // ---------------------------------------------------------------------------------------
        #region Shutdown
        internal override void Shutdown_Instance() 
        {
            // Closing is skipped when Init was never called; the field is cleared in both cases,
            // so a later Init starts fresh.
            if (cs != null)
            {
                cs.Close();
            }
            cs = null;
        }
        #endregion

        // ---------------------------------------------------------------------------------------
        internal override ReturnCodes CheckFunction_Instance(Functions functionID) 
        {
            // Functions listed here are accepted by ExecuteFunction_Instance; everything else
            // reports FunctionNotSupported.
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextXY:
                case Functions.DeleteTextXY:
                case Functions.WriteTextYTime:
                case Functions.CharsetPage1:
                case Functions.CharsetPage2:
                case Functions.WriteMask:
                case Functions.ToggleTextForeColor:
                case Functions.ToggleTextBackColor:
                case Functions.ToggleStatusStyle:
                case Functions.ToggleDistancePosition:
                case Functions.SetAppDistanceUnit:
                case Functions.SetDateAndTime:
                    return ReturnCodes.OK;

                // ToggleStatus is accepted for any object ID; ObjectToggle ignores IDs it has no
                // command for.
                case Functions.ToggleStatus:
                    return ReturnCodes.OK;

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }


        // ---------------------------------------------------------------------------------------
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            // The integer parameters mean different things per function, for example X, Y and
            // color for WriteTextXY, or an object ID for ToggleStatus.
            switch (functionID)
            {
                case Functions.WriteTextXY:
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.ClearScreen:
                    // An i3 greater than 0 selects the parameterless overload, which queues the
                    // single 0x01 telegram. Zero or negative uses the overload taking false.
                    if (i3 > 0)
                    {
                        return ClearScreen();
                    }
                    else
                    {
                        return ClearScreen(false);
                    }
                case Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.WriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.CharsetPage1:
                    WriteCharset1();
                    return ReturnCodes.OK;

                case Functions.CharsetPage2:
                    WriteCharset2();
                    return ReturnCodes.OK;

                case Functions.ToggleStatus:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.ToggleTextForeColor:
                    return ToggleTextForeColor();
                case Functions.ToggleTextBackColor:
                    return ToggleTextBackColor();
                case Functions.ToggleStatusStyle:
                    return ToggleStatusStyle();
                case Functions.ToggleDistancePosition:
                    return ToggleDistancePosition();
                case Functions.SetDateAndTime:
                    return SetDateAndTime();

                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }
        
        // ---------------------------------------------------------------------------------------
        #region CheckValue
        internal override ReturnCodes CheckValue_Instance(Values valueID) 
        {
            // Distance is always readable. Inclination is readable only when the inclinometer
            // setting is on.
            switch (valueID)
            {
                case Values.RadialEyeWallDistance:
                    return ReturnCodes.OK;

                case Values.InclinationTotal:
                    if (m_HasInclination)
                    {
                        return ReturnCodes.OK;
                    }
                    return ReturnCodes.ValueNotSupported;

                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }
        #endregion

        // ---------------------------------------------------------------------------------------
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // Only the radial distance can be written; SetValue_Instance rejects the satellite
            // distance later as well.
            switch (valueID)
            {
                case Values.RadialEyeWallDistance: 
                    return ReturnCodes.OK;

                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }

        // ---------------------------------------------------------------------------------------
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // The lock keeps the connection flag and the value consistent with a reply being
            // decoded at the same moment in cs_evByteArrived.
            lock (m_locker)
            {
                // A value is valid only while the last poll got a complete reply; a timeout clears
                // the flag until the next reply arrives.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.RadialEyeWallDistance:
                        return m_valDistanceMain;

                    case Values.InclinationTotal:
                        return m_valInclinationL;

                    default:
                        // Unknown IDs return a fixed sentinel that is always marked invalid.
                        IsValid = false;
                        return -999999;
                }
            }
        }


        // ---------------------------------------------------------------------------------------
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID) { return MeasuringUnits.msuDegrees; }


        // ---------------------------------------------------------------------------------------
        /// <summary>
        /// Generic value set method
        /// </summary>
        /// <param name="value">in app distance unit for distance.</param>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // Both distances go through SetDistance, which returns ValueNotSupported for the
            // satellite case.
            switch (valueID)
            {
                case Values.RadialEyeWallDistance:
                    return SetDistance(value, false);

                case Values.SatelliteEyeWallDistance:
                    return SetDistance(value, true);

                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }


        // ---------------------------------------------------------------------------------------
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Objects not handled below return the entry as constructed, with its default flags.
            ObjectTableEntry entry = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case OSDObjects.InspectionID:
                case OSDObjects.InspectionTime:
                case OSDObjects.DataRecInd:
                case OSDObjects.CameraControlIndicator:
                    // These four objects can only be toggled; ObjectToggle sends one single-byte
                    // command for each.
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = false;
                    entry.CanPosition = false;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;

                case OSDObjects.LockOnIndicator:
                    // Without an inclinometer the LockOnIndicator entry is returned unsupported.
                    if (m_HasInclination)
                    {
                        entry.Supported = true;
                        entry.CanToggle = true;
                        entry.CanOnOff = false;
                        entry.CanPosition = false;
                        entry.CanToggleContent = false;
                        entry.CanFormat = false;
                    }
                    break;
            }
            return entry;
        }


        // ---------------------------------------------------------------------------------------
        #region QueryFeature
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.VideoWidth:
                    return cScreenWidth;

                case Functions.VideoHeight:
                    return cScreenHeight;

                case Functions.FacilityIDMaxLength:
                    // Any function not listed reports 0.
                    return 1;

                default:
                    return 0;
            }
        }
        #endregion

        // =======================================================================================
        // Internal functions
        // =======================================================================================
        #region DEInit
        private ReturnCodes DEInit()
        {
            return ReturnCodes.OK;
        }
        #endregion
        // ---------------------------------------------------------------------------------------
        #region ClearScreen
        private ReturnCodes ClearScreen()
        {
            // A one-byte command whose value also serves as its telegram ID.
            byte[] Tel = { 0x01 };
            cs.AddTelegramToQueue(Tel, 0, 0, 1, m_TelNo++);
            return ReturnCodes.OK;
        }
        #endregion
        // ---------------------------------------------------------------------------------------
        #region WriteTextXY
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // Rows are checked before the offsets are applied, so Y values from 1 to 9 map to
            // device rows 0 to 8.
            if (Y > cScreenHeight)
                return ReturnCodes.OK;

            // With both offsets at -1, a caller's X=1, Y=1 becomes device position 0,0, just
            // inside the border line.
            X += cScreenXOffset;
            Y += cScreenYOffset;
            // A positioning telegram goes first (ID 0x0300), with row before column. The text
            // telegram must follow it in the same queue.
            byte[] Tel = { 0x03, 0x00, (byte)Y, (byte)X };
            cs.AddTelegramToQueue(Tel, 0, 0, 3 * 0x100 + 0, m_TelNo++);
            // Encoding happens before the table lookup, so each byte index depends on m_encoding
            // as chosen in PreInit_Instance.
            byte[] CSSText = m_encoding.GetBytes(Text);

            // charset conversion
            for (int i = 0; i < CSSText.Length; i++)
            {
                // Every byte is remapped, including plain ASCII; unsupported codes come out as
                // spaces when the table maps them to 32.
                CSSText[i] = m_chartable[CSSText[i]];
            }
            
            // The text bytes are sent as a separate telegram with ID 153*256+153.
            cs.AddTelegramToQueue(CSSText, 0, 0, 153 * 0x100 + 153, m_TelNo++);
            return ReturnCodes.OK;
        }
        #endregion

        // ---------------------------------------------------------------------------------------
        #region DeleteTextXY
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Erases by writing Length spaces at the position. A negative Length makes the string
            // constructor throw.
            string Text = new string(' ', Length);

            return WriteTextXY(X, Y, 0, Text, false);
        }
        #endregion

        #region PhotoIndWrite
        /// <summary>
        /// Maps an OSD object to a one-byte command that also serves as its telegram ID. Objects
        /// without a mapping queue nothing and still return OK.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            byte tel = 0;
            switch (obj)
            {
                case OSDObjects.CameraControlIndicator:
                    tel = 0x1F; // Inclination monitoring active
                    break;

                case OSDObjects.DataRecInd:
                    tel = 0x1B; // Video recorded
                    break;
                    
                case OSDObjects.InspectionTime:
                    tel = 0x1C; // switch MES data
                    break;

                case OSDObjects.InspectionID:
                    tel = 0x1A; // Char memory cleared
                    break;
                
                case OSDObjects.LockOnIndicator:
                    tel = 0x1D; // switch video and data
                    break;

                case OSDObjects.PhotoInd:
                    tel = 0x1E;
                    break;
            }

            // A tel of 0 means the object had no mapping.
            if (tel != 0)
            {
                byte[] Command = { tel };
                cs.AddTelegramToQueue(Command, 0, 0, tel, m_TelNo++);
            }

            return ReturnCodes.OK;
        }
        #endregion
        #region Toggle Inter character color

        private ReturnCodes ToggleTextForeColor()
        {
            // After queuing the color command, five digits are written at X=10, Y=6, which becomes
            // device column 9, row 5 after the offsets.
            byte[] Command = { 0x07 };
            cs.AddTelegramToQueue(Command, 0, 0, 0x07, m_TelNo++);
            WriteTextXY(10, 6, 0, "12345", false);
            return ReturnCodes.OK;
        }
        private ReturnCodes ToggleTextBackColor()
        {
            // Same sequence as the foreground toggle, using command 0x09.
            byte[] Command = { 0x09 };
            cs.AddTelegramToQueue(Command, 0, 0, 0x09, m_TelNo++);
            WriteTextXY(10, 6, 0, "12345", false);
            return ReturnCodes.OK;
        }
        #endregion

        #region Toggle info text style
        private ReturnCodes ToggleStatusStyle()
        {
            // Single-byte command, no reply expected, no text written afterwards.
            byte[] Command = { 0x06 };
            cs.AddTelegramToQueue(Command, 0, 0, 0x06, m_TelNo++);

            return ReturnCodes.OK;
        }
        private ReturnCodes ToggleDistancePosition()
        {
            // Single-byte command, queued like ToggleStatusStyle.
            byte[] Command = { 0x0A };
            cs.AddTelegramToQueue(Command, 0, 0, 0x0A, m_TelNo++);

            return ReturnCodes.OK;
        }
        #endregion

        /// <summary>
        /// Converts the distance to the device unit and sends it as signed text behind the two-byte
        /// header 0x03 0x01.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
                return ReturnCodes.ValueNotSupported;

            // The value is converted in place. The reply path applies the reverse conversion
            // AdjustDistanceToAppUnit.
            AdjustDistanceFromAppUnit(ref newDistance);
            
            // A sign is added only for non-negative values, since negatives already carry "-". The
            // comma is replaced for cultures that use it as the decimal separator. Example: 12.5
            // gives "+0012.500", -3.25 gives "-0003.250", both 9 characters.
            string txt = (newDistance >= 0 ? "+" : "") + newDistance.ToString("0000.000").Replace(',', '.');

            m_encoding.GetByteCount(txt);
            byte[] tel = { 0x03, 0x01 };
            byte[] CSSText = m_encoding.GetBytes(txt);

            // Header and text are joined into one buffer so they go out as a single telegram with
            // ID 0x0301.
            byte[] result = new byte[tel.Length + CSSText.Length];
            System.Buffer.BlockCopy(tel, 0, result, 0, tel.Length);
            System.Buffer.BlockCopy(CSSText, 0, result, tel.Length, CSSText.Length);

            cs.AddTelegramToQueue(result, 0, 0, 3 * 0x100 + 1, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Sends the local clock as two telegrams, time first (ID 0x0303), then date (ID 0x0302).
        /// </summary>
        private ReturnCodes SetDateAndTime()
        {
            // Read once, so both telegrams come from the same moment.
            DateTime date = DateTime.Now;

            // time
            byte[] tel = { 0x03, 0x03, 0x30, 0x30, 0x3A, 0x30, 0x30, 0x3A, 0x30, 0x30 };
            byte[] CSSText;
            Encoding CSSEncoding = m_encoding;
            // ToString("00") always yields two digits for hour, minute and second, so the two
            // indexed bytes exist. For example, 9 gives "09".
            CSSText = CSSEncoding.GetBytes(date.Hour.ToString("00"));

            // The digits overwrite the '0' placeholders around the ':' separators at positions 4
            // and 7.
            tel[2] = CSSText[0];
            tel[3] = CSSText[1];
            CSSText = CSSEncoding.GetBytes(date.Minute.ToString("00"));
            tel[5] = CSSText[0];
            tel[6] = CSSText[1];
            CSSText = CSSEncoding.GetBytes(date.Second.ToString("00"));
            tel[8] = CSSText[0];
            tel[9] = CSSText[1];
            cs.AddTelegramToQueue(tel, 0, 0, 3 * 0x100 + 3, m_TelNo++);

            // date
            tel = new byte[] { 0x03, 0x02, 0x30, 0x30, 0x2E, 0x30, 0x30, 0x2E, 0x30, 0x30 };
            CSSText = CSSEncoding.GetBytes(date.Day.ToString("00"));
            tel[2] = CSSText[0];
            tel[3] = CSSText[1];
            CSSText = CSSEncoding.GetBytes(date.Month.ToString("00"));
            tel[5] = CSSText[0];
            tel[6] = CSSText[1];
            // Only the last two digits of the year are sent; a year ending in 07 gives "07".
            CSSText = CSSEncoding.GetBytes((date.Year % 100).ToString("00"));
            tel[8] = CSSText[0];
            tel[9] = CSSText[1];
            cs.AddTelegramToQueue(tel, 0, 0, 3 * 0x100 + 2, m_TelNo++);

            return ReturnCodes.OK;
        }
        /// <summary>
        /// Applied only for the DE and FR charsets with code page 1252. Each entry replaces the
        /// byte that 1252 produces for a Latin character, either with another display code or with
        /// a space.
        /// </summary>
        private void InitChartableFR()
        {
            // Unsupported (control) characters to space
            m_chartable[(int)'\x80'] = (byte)' '; // €
            m_chartable[(int)'\xC4'] = (byte)'\x8E'; // Ä
            m_chartable[(int)'\xE4'] = (byte)'\x84'; // ä
            m_chartable[(int)'\xD6'] = (byte)'\x99'; // Ö
            m_chartable[(int)'\xF6'] = (byte)'\x94'; // ö
            m_chartable[(int)'\xDC'] = (byte)'\x9A'; // Ü
            m_chartable[(int)'\xFC'] = (byte)'\x81'; // ü
            m_chartable[(int)'\xDF'] = (byte)'\xE1'; // ß

            m_chartable[(int)'\xC0'] = (byte)' '; // À
            m_chartable[(int)'\xE0'] = (byte)'\x85'; // à
            m_chartable[(int)'\xC2'] = (byte)' '; // Â
            m_chartable[(int)'\xE2'] = (byte)'\x83'; // â
            m_chartable[(int)'\xC6'] = (byte)' '; // Æ
            m_chartable[(int)'\xE6'] = (byte)' '; // æ
            m_chartable[(int)'\xC7'] = (byte)' '; // Ç
            m_chartable[(int)'\xE7'] = (byte)'\x80'; // ç
            m_chartable[(int)'\xC9'] = (byte)'\x90'; // É
            m_chartable[(int)'\xE9'] = (byte)'\x82'; // é
            m_chartable[(int)'\xC8'] = (byte)' '; // È
            m_chartable[(int)'\xE8'] = (byte)'\x8A'; // è
            m_chartable[(int)'\xCA'] = (byte)' '; // Ê
            m_chartable[(int)'\xEA'] = (byte)'\x88'; // ê
            m_chartable[(int)'\xCB'] = (byte)' '; // Ë
            m_chartable[(int)'\xEB'] = (byte)'\x89'; // ë
            m_chartable[(int)'\xCE'] = (byte)' '; // Î
            m_chartable[(int)'\xEE'] = (byte)'\x8C'; // î
            m_chartable[(int)'\xCF'] = (byte)' '; // Ï
            m_chartable[(int)'\xEF'] = (byte)'\x8B'; // ï
            m_chartable[(int)'\xD4'] = (byte)' '; // Ô
            m_chartable[(int)'\xF4'] = (byte)'\x93'; // ô
            m_chartable[(int)'\x8C'] = (byte)' '; // Œ
            m_chartable[(int)'\x9C'] = (byte)' '; // œ

            m_chartable[(int)'\xD9'] = (byte)' '; // Ù
            m_chartable[(int)'\xF9'] = (byte)'\x97'; // ù
            m_chartable[(int)'\xDB'] = (byte)' '; // Û
            m_chartable[(int)'\xFB'] = (byte)'\x96'; // û
            m_chartable[(int)'\x9F'] = (byte)' '; // Ÿ

            m_chartable[(int)'\xFF'] = (byte)' '; // ÿ

            m_chartable[(int)'\xBB'] = (byte)'\x3E'; // >>
            m_chartable[(int)'\xAB'] = (byte)'\x3C'; // <<

            // These characters are writeable, but have to be moved to unused charcodes
            m_chartable[(int)'\xE5'] = (byte)'\x86'; // å
            m_chartable[(int)'\xEC'] = (byte)'\x8D'; // ì
            m_chartable[(int)'\xC5'] = (byte)'\x8F'; // Å
            m_chartable[(int)'\xF2'] = (byte)'\x95'; // ò

            // These characters have no corresponding representation
            m_chartable[(int)'\xE1'] = (byte)'\xA0'; // á (xA0)
            m_chartable[(int)'\xED'] = (byte)'\xA1'; // í (xA1) no glyph
            m_chartable[(int)'\xF3'] = (byte)'\xA2'; // ó (xA2)
            m_chartable[(int)'\xFA'] = (byte)'\xA3'; // ú (xA3)
            m_chartable[(int)'\xF1'] = (byte)'\xA4'; // ñ (xA4)
            m_chartable[(int)'\xD1'] = (byte)'\xA5'; // Ñ (xA5)
        }

        /// <summary>
        /// Blanks the upper half of the byte range that the display does not show: 0xA6 to 0xAD,
        /// 0xB8 to 0xBF and 0xC0 to 0xFF. The loops set these entries to space (32).
        /// </summary>
        private void InitChartableCCK()
        {
            // Replace characters contained in range 192 - 223 and >= 224 with blank space
            for (int i = 192; i <= 223; i++)
            {
                m_chartable[i] = 32;
            }

            m_chartable[0xA6] = 32;
            m_chartable[0xA7] = 32;
            m_chartable[0xA8] = 32;
            m_chartable[0xA9] = 32;
            m_chartable[0xAA] = 32;
            m_chartable[0xAB] = 32;
            m_chartable[0xAC] = 32;
            m_chartable[0xAD] = 32;

            m_chartable[0xB8] = 32;
            m_chartable[0xB9] = 32;
            m_chartable[0xBA] = 32;
            m_chartable[0xBB] = 32;
            m_chartable[0xBC] = 32;
            m_chartable[0xBD] = 32;
            m_chartable[0xBE] = 32;
            m_chartable[0xBF] = 32;

            for (int i = 224; i <= 255; i++)
            {
                m_chartable[i] = 32;
            }

            // Runs after the 224 to 255 loop, so this one code keeps its own value instead of a
            // space.
            m_chartable[0xE1] = 0xE1; //Sz 
        }

        // ---------------------------------------------------------------------------------------
        #region BackgroundTask
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Any exception is logged and swallowed, so a failing poll never stops the caller's
            // background loop.
            try
            {
                // The unchecked subtraction keeps the comparison correct when the tick counter
                // wraps. Example: the timer is set to TickCount+250, so the poll fires again on
                // the first tick after that point.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] Command = { 0x05 };
                    // Distance poll (ID 0x05); only the polls pass cTimeoutACK here. Its reply is
                    // 9 bytes, parsed in cs_evByteArrived.
                    cs.AddTelegramToQueue(Command, 0, cTimeoutACK, 0x05, m_TelNo++);
                }

                // Inclination is polled only while connected. After a timeout, a successful
                // distance reply must set the flag again before inclination polls resume.
                if (m_HasInclination && unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetInclinationTimer = TickCount + cInclinationLQueryTime;
                    byte[] Command = { 0xD9 };
                    // The reply to this poll is collected as cScreenWidth (28) bytes, of which
                    // five characters are decoded.
                    cs.AddTelegramToQueue(Command, 0, cTimeoutACK, 0xD9, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.VideoComponent, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }
        #endregion

        // =======================================================================================
        // Callback Functions from serial communication
        // =======================================================================================
        #region Serial communication
        private void cs_evTimeout()
        {
            // Increments the timeout counter, marks the connection lost, and drops any partly
            // collected reply so the next byte starts a new one.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }
        // ---------------------------------------------------------------------------------------
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // The receive parser reads this ID when a reply's first byte arrives, so it must be
            // recorded before the reply comes back.
            m_LastTelIDSent = TelegramID; // remember last telegram type
            m_ResponseTimer.Restart();
        }
        // ---------------------------------------------------------------------------------------
        private void cs_evByteArrived(byte bin)
        {
            // Two-state reply assembler. State 0 starts a reply only after a distance or
            // inclination poll; bytes arriving after any other telegram are ignored.
            switch (m_RecState)
            {
                case 0:
                    switch (m_LastTelIDSent)
                    {
                        case 0x05:
                            // The first byte is already stored, so collecting continues at index 1
                            // until 9 bytes are in.
                            m_RecDataLen = 9;
                            m_RecData[0] = bin;
                            m_RecDataIndex = 1;
                            m_RecState = 1;
                            break;
                        case 0xD9:
                            m_RecDataLen = cScreenWidth;
                            m_RecData[0] = bin;
                            m_RecDataIndex = 1;
                            m_RecState = 1;
                            break;
                        default: break;
                    }
                    break;

                case 1:
                    // Bytes are appended until the expected length is reached. The decoding below
                    // runs under the lock, so GetValue_Instance never sees a half-updated value.
                    m_RecData[m_RecDataIndex++] = bin;
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        lock (m_locker)
                        {
                            // A complete reply sets the connection flag and tells the serial
                            // object the pending telegram was answered.
                            m_ConnectionFlag = true;
                            cs.ResponseFound = true;

                            m_RecState = 0;

                            switch (m_LastTelIDSent)
                            {
                                case 0x05:
                                    // All 9 bytes are read as text and the decimal separator is
                                    // adjusted before parsing. Example: "+0012.500" parses to 12.5
                                    // in device units, then is converted to the app unit.
                                    string str = clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, 9));
                                    if (double.TryParse(str, out m_valDistanceMain))
                                    {
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    }
                                    else
                                    {
                                        // An unparsable distance is stored as 0, yet the
                                        // connection flag stays set, so GetValue_Instance reports
                                        // 0 as valid.
                                        m_valDistanceMain = 0;
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.VideoComponent, CLASS_NAME, "DecodeData", "Distance string is not parsable: " + str);
                                    }
                                    break;

                                case 0xD9:
                                    // Only the five characters starting at offset 2 of the 28-byte
                                    // reply are parsed; the rest is discarded.
                                    str = clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 2, 5));
                                    if (!double.TryParse(str, out m_valInclinationL))
                                    {
                                        m_valInclinationL = 0;
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.VideoComponent, CLASS_NAME, "DecodeData", "Inclination string is not parsable: " + str);
                                    }
                                    break;
                            }
                        }
                        // logging 
                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.VideoComponent, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds + ", cmd: 0x" + m_LastTelIDSent.ToString("X"));
                    }
                    break;

                default:
                    // Any unexpected state falls back to waiting for a new reply.
                    m_RecState = 0;
                    break;
            }
        }
        #endregion
    }
}
