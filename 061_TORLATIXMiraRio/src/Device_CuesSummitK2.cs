/*
 * Drives a serial device that shows text on a titler screen and reports main and lateral distance,
 * inclination and pressure from several addressed hosts. MakeData builds each outgoing command
 * from a seven-byte header, the command text in m_encoding, ETX and a two-byte checksum. It then
 * XORs the frame with cEncryptSeed, byte-stuffs it between SOH and EOT, and the result is queued
 * on clsSerial. BackgroundTask_Instance polls measurements and one-off information on tick-based
 * timers. Replies arrive one byte at a time in cs_evByteArrived, which undoes the stuffing and XOR
 * and passes response frames to DecodeData. Decoded values and the connection flag are shared with
 * GetValue_Instance under m_locker, and Init_Instance must run first because every sending method
 * uses cs without a null check.
 */
using System;
using System.Text;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using System.IO.Ports;

namespace TORLATIX.MiraRio
{
    class Device_CuesSummitK2 : DeviceBase
    {
        /// <summary>
        /// XOR key that Encrypt applies cyclically to every frame in both directions, so the same
        /// bytes both scramble and unscramble a frame.
        /// </summary>
        private readonly byte[] cEncryptSeed = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder key

        /// <summary>
        /// Guards the measured values and m_ConnectionFlag, which the receive callback and
        /// DecodeData write while GetValue_Instance reads them from another caller.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// Running telegram number that is passed as the last AddTelegramToQueue argument and
        /// post-incremented on every queued frame.
        /// </summary>
        private int m_TelNo;

        /// <summary>
        /// Holds the still-stuffed bytes between SOH and EOT. A frame that reaches 250 bytes
        /// without an EOT is dropped, and the receiver waits for the next SOH.
        /// </summary>
        private byte[] m_RecData = new byte[250];
        /// <summary>
        /// Receive state: 0 waits for SOH and 1 collects frame bytes. Any other value is reset to 0
        /// by cs_evByteArrived.
        /// </summary>
        private int m_RecState;
        private int m_RecDataIndex;

        private double m_valDistanceMain;
        private double m_valDistanceSat;
        private double m_valInclinationL;
        /// <summary>
        /// Inclination exactly as the device reports it, in whichever unit m_bInclinationUnitIsDeg
        /// says. m_valInclinationL holds the same reading converted to percent.
        /// </summary>
        private double m_valInclinationL_dev;
        private double m_valPressure;
        /// <summary>
        /// Set from the device's UNITS reply, and only meaningful once m_bInclinationUnitValid is
        /// true.
        /// </summary>
        private bool m_bInclinationUnitIsDeg;
        /// <summary>
        /// Stay false until a UNITS reply arrives. Until then BackgroundTask_Instance keeps asking
        /// for units on every fixed-data cycle.
        /// </summary>
        private bool m_bDistanceUnitValid;
        private bool m_bInclinationUnitValid;

        /// <summary>
        /// Tick values at which the next poll of each quantity is due. They start at 0, so the
        /// first background pass with a positive tick count queues every poll at once.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetDistSatTimer;
        private int m_GetInclinationLTimer;
        private int m_GetPressureTimer;
        /// <summary>
        /// Due tick for the slower cycle that asks for screen extent, device info and units while
        /// those are still unknown.
        /// </summary>
        private int m_FixDataQueryTime;

        /// <summary>
        /// Restarted whenever a telegram is sent, so the logged response time runs from the last
        /// send to the EOT of the frame just received.
        /// </summary>
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Filled from the DEVICE= reply. While it is empty, the INFO query is repeated every
        /// fixed-data cycle, and GetDeviceID returns an empty string.
        /// </summary>
        private string m_VersionInfo = "";
        /// <summary>
        /// Start at the 20 x 15 defaults and are overwritten by the device's extent reply.
        /// </summary>
        private int m_ScreenWidth = cScreenWidth;
        private int m_ScreenHeight = cScreenHeight;

        private const string CLASS_NAME = "Device_CuesSummitK2";

        private const int cScreenWidth = 20;
        private const int cScreenHeight = 15;
        /// <summary>
        /// Subtracted from caller coordinates in WriteTextXY, which turns 1-based positions into
        /// the device's 0-based ones.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        private const int cTimeoutACK = 1000;
        private const int cTimeoutResponse = 1000;

        private const int cRetryCnt = 3;

        private const int cDistMainQueryTime = 500;
        private const int cDistSatQueryTime = 500;
        private const int cInclinationQueryTime = 500;
        private const int cPressureQueryTime = 2000;

        private const int cFixDataQueryTime = 400;

        private bool m_Logging;
        private bool m_LoggingBK;

        /// <summary>
        /// Code page 1250 is used only to render the printable part of logged frames.
        /// </summary>
        private Encoding m_encodingLog = Encoding.GetEncoding(1250);

        /// <summary>
        /// Framing bytes. All of them are below 0x20, so InsertDLE escapes any occurrence inside a
        /// frame body and a raw SOH or EOT on the line always marks a frame boundary.
        /// </summary>
        private const byte SOH = 0x01;
        private const byte EOT = 0x04;
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte DLE = 0x10;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;
        /// <summary>
        /// XON and XOFF also fall below 0x20 and are escaped when sending, so a raw XON or XOFF
        /// byte arriving on the line can be discarded without losing frame data.
        /// </summary>
        private const byte XON = 0x11;
        private const byte XOFF = 0x13;

        /// <summary>
        /// Host addresses placed in the first header byte of outgoing frames, which DecodeData
        /// reads back from data[0] to decide which field a reply updates.
        /// </summary>
        private const byte HOST_EXECUTIVE = 0x00;
        private const byte HOST_TITLER = 0x01;
        private const byte HOST_MAIN_DIST = 0x02;
        private const byte HOST_LAT_DIST = 0x03;
        private const byte HOST_MAIN_GROUT = 0x04;
        private const byte HOST_MAIN_INCL = 0x05;
        private const byte HOST_TRANSPORTER = 0x09;
        private const byte HOST_LAT_LAUNCH = 0x0A;        
        private const byte HOST_CAMERA_LIFT = 0x0B;        
        private const byte HOST_CAMERA = 0x0C;
        private const byte HOST_LIGHTING = 0x0D;
        private const byte HOST_CABLE_REEL = 0x0E;

        internal override ReturnCodes PreInit_Instance()
        {
            // UTF-16 is used for command text, so each character becomes two bytes in the frame.
            // For example, "DIST" gives a length byte of 8.
            m_encoding = Encoding.Unicode;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            return ReturnCodes.NoError;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Closes a port left over from an earlier init before the new clsSerial replaces it.
            if (cs != null) Shutdown();
            cs = new clsSerial();

            // Opens the port at 19200 baud, 8 data bits, no parity, one stop bit and no handshake.
            // Failure returns DriverError before any event is hooked.
            if (!cs.Init(m_DeviceInfo.Port, 19200, Parity.None, 8, StopBits.One, Handshake.None, CLASS_NAME, cRetryCnt))
            {
                return ReturnCodes.DriverError;
            }
            cs.MaxQueuedTelegrams = 100;

            // All received bytes, send completions and timeouts come back through these three
            // handlers, which drive the receive state machine and the connection flag.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            
            DEInit();

            return ReturnCodes.NoError;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextToXY:
                case Functions.DeleteTextFromXY:
                case Functions.WriteText:
                case Functions.CharsetDown:
                case Functions.WriteMask:
                case Functions.ShowID:
                case Functions.DEInit:
                case Functions.SetDistanceUnit:
                    return ReturnCodes.NoError;
                default:
                    return ReturnCodes.FunctionIDError;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // A positive i3 calls the parameterless ClearScreen, which queues
                    // SCREEN=CLEAR. Any other value calls the one-argument overload with false.
                    if (i3 > 0) return ClearScreen();
                    else return ClearScreen(false);
                case Functions.WriteTextToXY:
                    return WriteTextXY(i1, i2, i3, s, true);
                case Functions.DeleteTextFromXY:
                    return DeleteTextXY(i1, i2, i3);
                case Functions.WriteText:
                    return WriteTextYTime(i1, i2, s);
                case Functions.WriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                case Functions.CharsetDown:
                    WriteCharset();
                    return ReturnCodes.NoError;
                case Functions.ShowID:
                    return ShowIDText();
                case Functions.DEInit:
                    return DEInit();
                case Functions.SetDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
            }
            return ReturnCodes.FunctionIDError;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MainDistance:
                case Values.SatDistance:
                case Values.InclinationL:
                case Values.InclinationL_dev:
                case Values.Pressure:
                    return ReturnCodes.NoError;
                default:
                    return ReturnCodes.ValueIDError;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MainDistance:
                case Values.SatDistance:
                    return ReturnCodes.NoError;
                default:
                    return ReturnCodes.ValueIDError;
            }
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double v;
            lock (m_locker)
            {
                // Validity reflects the link rather than the value: a reading stays readable after
                // a timeout but is reported as invalid until a new ACK or response frame arrives.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.MainDistance:
                        v = m_valDistanceMain;
                        break;
                    case Values.SatDistance:
                        v = m_valDistanceSat;
                        break;
                    case Values.InclinationL:
                        v = m_valInclinationL;
                        break;
                    case Values.InclinationL_dev:
                        v = m_valInclinationL_dev;
                        break;
                    case Values.Pressure:
                        v = m_valPressure;
                        break;
                    // An unsupported ID returns ERR_RETVALUE and is always marked invalid,
                    // whatever the connection state.
                    default:
                        v = ValvaRiaCOMM.ERR_RETVALUE;
                        IsValid = false;
                        break;
                }
            }
            return v;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Only the raw inclination carries the device's unit. It is unknown until the
                // UNITS reply is decoded, then degree or percent.
                case Values.InclinationL_dev:
                    if (!m_bInclinationUnitValid) return MeasuringUnits.UnknownUnit;
                    if (m_bInclinationUnitIsDeg) return MeasuringUnits.degree;
                    else return MeasuringUnits.percent;
                case Values.Pressure:
                    return MeasuringUnits.UnknownUnit;
                // All other values, including the percent-converted InclinationL and both
                // distances, report NoUnit.
                default:
                    return MeasuringUnits.NoUnit;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.MainDistance:
                    return SetDistance(value, false);
                case Values.SatDistance:
                    return SetDistance(value, true);
            }
            return ReturnCodes.ValueIDError;
        }
                
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.GetScreenWidth:
                    return m_ScreenWidth;
                case Functions.GetScreenHeight:
                    return m_ScreenHeight;
                case Functions.GetDistanceUnit:
                    return 1; // meter or feet
            }
            return 0;
        }

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }
                
        //*********** internal methods *********

        private ReturnCodes DEInit()
        {
            return ReturnCodes.NoError;
        }

        private ReturnCodes ShowIDText()
        {            
            ClearScreen();
            // Writes the stored device info at column 1, row 2, which becomes device position 1,0
            // after the offsets. If INFO has not been answered yet, only the clear takes effect.
            WriteTextXY(1, 2, 0, m_VersionInfo, false);
            return ReturnCodes.NoError;
        }
        
        //******** Display handling ********
                
        private ReturnCodes ClearScreen()
        {
            byte[] data = MakeData(HOST_TITLER, "SCREEN=CLEAR");
            // Display commands pass cTimeoutACK in the first timeout slot and 0 in the second. The
            // background polls do the reverse, matching whether an ACK frame or a response frame
            // is expected.
            cs.AddTelegramToQueue(data, cTimeoutACK, 0, 0x0100, m_TelNo++);                      
            return ReturnCodes.NoError;
        }
            
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            
            // Example: X=1 and Y=2 become 0 and 1, and the device receives "POS=1,0", with the row
            // before the column.
            X = X + cScreenXOffset;
            Y = Y + cScreenYOffset;

            byte[] data1 = MakeData(HOST_TITLER, "POS=" + Y.ToString() + "," + X.ToString());
            cs.AddTelegramToQueue(data1, cTimeoutACK, 0, 0x0101, m_TelNo++);
            // The position and the text go as two separate telegrams, queued in that order with
            // consecutive telegram numbers. ConvertCharset becomes MakeData's filter flag, which
            // turns bytes of 0x80 and above into spaces.
            byte[] data2 = MakeData(HOST_TITLER, "TEXT=\"" + Text + "\"", ConvertCharset);
            cs.AddTelegramToQueue(data2, cTimeoutACK, 0, 0x0102, m_TelNo++);

            return ReturnCodes.NoError;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Deletion overwrites the area with Length spaces at the same position. A Length of 0
            // sends an empty TEXT="".
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }
      
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {            
            // Converts the caller's value in place before formatting, so the device always
            // receives its own distance unit.
            AdjustDistanceFromAppUnit(ref newDistance);
                         
            byte[] data;
            int id;
            // Always two decimals with a dot: 3.5 becomes "DIST=3.50" even where the current
            // culture would format it as "3,50".
            string cmd = "DIST=" + newDistance.ToString("0.00").Replace(',', '.');


            if (isSatDistance)
            {
                data = MakeData(HOST_LAT_DIST, cmd);
                id = 0x0103;
            }
            else
            {
                data = MakeData(HOST_MAIN_DIST, cmd);
                id = 0x0104;
            }
            cs.AddTelegramToQueue(data, cTimeoutACK, 0, id , m_TelNo++);

            return ReturnCodes.NoError;
        }
                                            
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference keeps each timer working when the tick counter wraps
                // past int.MaxValue. The check fires once the tick has passed the stored due time,
                // which is then moved 500 ms ahead.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // The main distance poll is the only one not gated by m_ConnectionFlag. While
                    // the link is down, it is the query whose ACK or reply can set the flag back
                    // to true.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] cmdData = MakeData(HOST_MAIN_DIST, "DIST", false);
                    cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0100, m_TelNo++);
                }
                if (unchecked(TickCount - m_GetDistSatTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetDistSatTimer = TickCount + cDistSatQueryTime;
                    byte[] cmdData = MakeData(HOST_LAT_DIST, "DIST", false);
                    cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0101, m_TelNo++);
                }
                if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetInclinationLTimer = TickCount + cInclinationQueryTime;
                    byte[] cmdData = MakeData(HOST_MAIN_INCL, "ANGLE", false);
                    cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0102, m_TelNo++);
                }
                if (unchecked(TickCount - m_GetPressureTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetPressureTimer = TickCount + cPressureQueryTime;
                    byte[] cmdData = MakeData(HOST_MAIN_GROUT, "PRESSURE", false);
                    cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0103, m_TelNo++);
                }
                if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                    // EXTENT is asked again each 400 ms cycle while the width is still at or below
                    // the 20-column default, so a device that reports a width of 20 or less is
                    // queried indefinitely.
                    if (m_ScreenWidth <= cScreenWidth)
                    {
                        byte[] cmdData = MakeData(HOST_TITLER, "EXTENT", false);
                        cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0190, m_TelNo++);
                    }
                    if (m_VersionInfo.Length == 0)
                    {
                        byte[] cmdData = MakeData(HOST_EXECUTIVE, "INFO", false);
                        cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0191, m_TelNo++);
                    }
                    if (!m_bDistanceUnitValid)
                    {
                        byte[] cmdData = MakeData(HOST_MAIN_DIST, "UNITS", false);
                        cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0192, m_TelNo++);
                    }
                    if (!m_bInclinationUnitValid)
                    {
                        byte[] cmdData = MakeData(HOST_MAIN_INCL, "UNITS", false);
                        cs.AddTelegramToQueue(cmdData, 0, cTimeoutResponse, 0x0193, m_TelNo++);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in a pass is logged and the pass ends. Timers already advanced
                // keep their new due times, so the next tick continues normally.
                clsLogging.WriteException(clsCore.enmClassTypes.Device_CodedSteeringWheel, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        private void cs_evTimeout()
        {
            // A timeout marks the link down under the lock and drops any half-received frame by
            // returning the receiver to the SOH-waiting state.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();            
        }

        private void cs_evByteArrived(byte bin)
        {
            // skip xon / xoff
            if (bin == XON || bin == XOFF) return;

            switch (m_RecState)
            {
                case 0:
                    if (bin == SOH)
                    {
                        m_RecState = 1;
                        m_RecDataIndex = 0;
                    }
                    break;
                case 1:
                    if (bin != EOT)
                    {
                        // Bytes are stored still escaped; DLE pairs are only resolved when EOT
                        // arrives.
                        m_RecData[m_RecDataIndex++] = bin;
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            m_RecState = 0;
                        }
                    }
                    else
                    {
                        m_RecState = 0;
                        // Unescaping and the XOR run in the reverse order of MakeData (XOR, then
                        // escape), which restores the plain frame with the header at data[0].
                        byte[] data = RemoveDLE(m_RecData, m_RecDataIndex);
                        Encrypt(ref data);
                        if (m_LoggingBK) LogData(data, false);
                        // data[3] is the frame type and data[4] the status, so fewer than five
                        // bytes carry nothing usable and the frame is ignored.
                        if (data.Length < 5)
                        {
                            // frame too short to carry type and status
                        }
                        else if (data[3] == 0x22)
                        {                            
                            cs.ACKFound = true;
                            m_ConnectionFlag = true;
                            // Status 0xFF (processing completed) is logged only with background
                            // logging on. Every other status code is always logged via
                            // TranslateStatus.
                            if (m_LoggingBK || data[4] != 0xFF) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device_CodedSteeringWheel, CLASS_NAME, "cs_evByteArrived", TranslateStatus(data[4]));
                        }
                        else if (data[3] == 0x21)
                        {
                            cs.ResponseFound = true;
                            m_ConnectionFlag = true;
                            DecodeData(data);
                        }
                        if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info_more, clsCore.enmClassTypes.Device_CodedSteeringWheel, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString());
                    }
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }

        private void DecodeData(byte[] data)
        {            
            double newVal;            
            // Ten bytes is the smallest frame with the seven-byte header plus ETX and two checksum
            // bytes. The text sits between them, so its length is data.Length - 10.
            if (data.Length < 10) return;
            int host = data[0];
            string str = m_encoding.GetString(data, 7, data.Length - 10);
            lock (m_locker)
            {
                try
                {
                    if (str.Contains("DIST="))
                    {
                        // Takes everything after the five characters "DIST=" and normalises the
                        // decimal separator before parsing. The value is converted to the
                        // application's unit and stored by the sending host, and replies from
                        // other hosts are dropped.
                        newVal = double.Parse(clsGbz.ReplaceDecSep(str.Substring(5)));
                        AdjustDistanceToAppUnit(ref newVal);
                        if (host == HOST_MAIN_DIST)
                        {
                            m_valDistanceMain = newVal;                            
                        }
                        else if (host == HOST_LAT_DIST)
                        {
                            m_valDistanceSat = newVal;                            
                        }
                    }
                    else if (str.Contains("ANGLE="))
                    {
                        newVal = double.Parse(clsGbz.ReplaceDecSep(str.Substring(6)));
                        if (host == HOST_MAIN_INCL)
                        {
                            m_valInclinationL_dev = newVal;
                            if (m_bInclinationUnitIsDeg)
                            {
                                // Degrees are converted to percent slope as tan(angle) x 100. For
                                // example, 45 deg gives 100 % and 5 deg gives about 8.75 %. A
                                // percent reading is copied unchanged.
                                m_valInclinationL = Math.Tan(m_valInclinationL_dev * Math.PI / 180.0) * 100.0;
                            }
                            else
                            {
                                m_valInclinationL = m_valInclinationL_dev;
                            }                            
                        }
                    }
                    else if (str.Contains("PRESSURE="))
                    {
                        newVal = double.Parse(clsGbz.ReplaceDecSep(str.Substring(9)));
                        if (host == HOST_MAIN_GROUT)
                        {
                            m_valPressure = newVal;                            
                        }
                    }
                    else if (str.Contains("UNITS="))
                    {                        
                        // A UNITS reply from either distance host sets the shared device distance
                        // unit: FT means feet, and anything else means meter.
                        if (host == HOST_MAIN_DIST || host == HOST_LAT_DIST)
                        {
                            m_bDistanceUnitValid = true;
                            if (str.Contains("FT"))
                            {
                                m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                            }
                            else
                            {
                                m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                            }
                        }
                        else if (host == HOST_MAIN_INCL)
                        {
                            m_bInclinationUnitValid = true;
                            if (str.Contains("DEG"))
                            {
                                m_bInclinationUnitIsDeg = true;
                            }
                            else
                            {
                                m_bInclinationUnitIsDeg = false;
                            }                           
                        }                        
                    }
                    else if (str.Contains("HEIGHT="))
                    {                        
                        // Parses fixed positions: two height digits right after "HEIGHT=" at
                        // offset 7, and two width digits at offset 16. A reply shaped like
                        // "HEIGHT=15,WIDTH=40" yields 15 and 40. Other layouts throw and are
                        // logged below.
                        m_ScreenHeight = int.Parse(str.Substring(7, 2));
                        m_ScreenWidth = int.Parse(str.Substring(16, 2));                       
                    }
                    else if (str.Contains("DEVICE="))
                    {
                        // Everything after "DEVICE=" becomes the ID string. Once it is non-empty,
                        // the background task stops sending INFO.
                        m_VersionInfo = str.Substring(7);
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device_CodedSteeringWheel, CLASS_NAME, "cs_evByteArrived", "id string: " + m_VersionInfo);
                    }
                }
                catch (Exception ex)
                {
                    // A parse failure is logged inside the lock, and the fields already set by
                    // earlier replies keep their values.
                    clsLogging.WriteException(clsCore.enmClassTypes.Device_CodedSteeringWheel, CLASS_NAME, "DecodeData", "", ex);
                }
            }
        }

        private byte[] MakeData(byte host, string command, bool filterCommand = false)
        {            
            byte[] data;
            ushort crc;            

            int cmdLen = m_encoding.GetByteCount(command);
            // Header bytes: target host, two fixed bytes, type 0x20, STX, the command's byte count
            // and a zero. The count is cast to a byte, so it only fits commands up to 255 encoded
            // bytes.
            byte[] header = new byte[] { host, 0x01, 0x05, 0x20, STX, (byte)cmdLen, 0x00 };
            byte[] cmdData = m_encoding.GetBytes(command);
            byte[] trailer = new byte[] { ETX };

            if (filterCommand)
            {
                for (int i = 0; i < cmdData.Length; i++)
                {
                    // With UTF-16, this blanks any byte of 0x80 or more in either half of a
                    // character, not just whole characters.
                    if (cmdData[i] >= 0x80) cmdData[i] = 0x20;
                }
            }

            // The two extra bytes reserve room for the checksum, which CalculateCRC computes over
            // every byte before them.
            data = new byte[header.Length + cmdData.Length + trailer.Length + 2];
            Buffer.BlockCopy(header, 0, data, 0, header.Length);
            Buffer.BlockCopy(cmdData, 0, data, header.Length, cmdData.Length);
            Buffer.BlockCopy(trailer, 0, data, header.Length + cmdData.Length, trailer.Length);
            crc = CalculateCRC(data);
            // The checksum is stored low byte first, then high byte, at the end of the frame.
            data[data.Length - 2] = (byte)(crc & 0xFF); //low byte
            data[data.Length - 1] = (byte)(crc >> 8);   //high byte
            // Logging happens before the XOR and escaping, so the log shows the plain frame.
            if (m_Logging) LogData(data, true);
            Encrypt(ref data);
            return InsertDLE(data);
        }

        private ushort CalculateCRC(byte[] data)
        {
            // Runs a shift register over four bytes: each data byte is loaded into crcbuf[3] and
            // shifted through bit by bit. When a bit carries out into crcbuf[0], the poly16 and
            // poly32 bytes are XORed into crcbuf[1] and crcbuf[2]. Those two bytes form the
            // result, high then low.
            byte[] crcbuf = new byte[] { 204, 255, 255, 0 };
            byte poly16 = 0x10;
            byte poly32 = 0x21;
            // Stops two bytes short of the end so the reserved checksum slots are left out of the
            // sum.
            for (int j = 0; j < data.Length - 2; j++)
            {
                crcbuf[3] = data[j];
                for (byte i = 8; i != 0; i--)
                {
                    crcbuf[0] <<= 1;
                    for (int k = 0; k < 3; k++)
                    {
                        if ((crcbuf[k + 1] & 0x80) != 0) crcbuf[k] += 1;
                        crcbuf[k + 1] <<= 1;
                    }
                    if ((crcbuf[0] & 0x01) != 0)
                    {
                        crcbuf[1] ^= poly16;
                        crcbuf[2] ^= poly32;
                    }
                }
            }
            return (ushort)(crcbuf[1] * 256 + crcbuf[2]);
        }

        private void Encrypt(ref byte[] data)
        {            
            int seedIdx = 0;
            for(int i=0;i<data.Length;i++)
            {
                // The key index wraps with modulo, so an eight-byte key repeats every eight bytes.
                // Because XOR with the same key from index 0 is its own inverse, the same call
                // decodes received frames.
                data[i] ^= cEncryptSeed[seedIdx++];
                seedIdx = seedIdx % cEncryptSeed.Length;
            }
        }

        private byte[] InsertDLE(byte[] data)
        {
            // Sized for the worst case, where every byte needs a DLE pair, plus SOH and EOT. The
            // result is trimmed to the length actually used.
            byte[] newData = new byte[data.Length * 2 + 2];
            newData[0] = SOH;
            int j = 1;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] < 0x20) //control character
                {
                    newData[j] = DLE;
                    // Any byte below 0x20 becomes DLE followed by the byte plus 0x20. For example,
                    // ETX 0x03 is sent as 0x10 0x23, and DLE itself as 0x10 0x30.
                    newData[j + 1] = (byte)(data[i] + 0x20);
                    j += 2;
                }
                else
                {
                    newData[j++] = data[i];
                }
            }
            newData[j] = EOT;
            byte[] blendData = new byte[j + 1];
            Buffer.BlockCopy(newData, 0, blendData, 0, j+1);
            return blendData;
        }

        private byte[] RemoveDLE(byte[] data, int datalen)
        {
            byte[] newData = new byte[datalen];
            int j = 0;            
            for (int i = 0; i < datalen; i++)
            {
                if (data[i] == DLE)
                {                    
                    // A DLE as the last collected byte has no partner, so the loop ends and that
                    // byte is dropped.
                    if (i + 1 >= datalen) break;
                    // Consumes the following byte as well and subtracts 0x20, reversing InsertDLE.
                    // For example, 0x10 0x24 gives back 0x04.
                    newData[j++] = (byte)(data[++i] - 0x20);
                }
                else
                {                    
                    newData[j++] = data[i];
                }
            }

            byte[] blendData = new byte[j];
            Buffer.BlockCopy(newData, 0, blendData, 0, j);
            return blendData;
        }
        /// <summary>
        /// Maps the status byte of an ACK frame to log text. Unlisted codes are shown in
        /// hexadecimal.
        /// </summary>
        private string TranslateStatus(byte status)
        {
            switch (status)
            {
                case 0x20:
                    return "Status : Packet received and accepted.";
                case 0x21:
                    return "Status : Packet discarded due to invalid CRC";
                case 0x22:
                    return "Status : Packet discarded due to invalid host.";
                case 0x23:
                    return "Status : Packet discarded due to invalid client.";
                case 0x24:
                    return "Status : Packet discarded due to invalid client serial number.";
                case 0x25:
                    return "Status : Packet discarded due to invalid type.";
                case 0x26:
                    return "Status : Packet discarded due to invalid length.";
                case 0x27:
                    return "Status : Packet discarded due to invalid syntax.";
                case 0x28:
                    return "Status : Packet ignored due to K2 hardware failure.";
                case 0x29:
                    return "Status : Packet ignored due to out-of-range parameter.";
                case 0x2A:
                    return "Status : Packet ignored due to invalid parameter format";
                case 0x2B:
                    return "Status : Service state change has occurred.";
                case 0xFF:
                    return "Status : Packet processing completed.";                
                default:
                    return "unknown status: 0x" + status.ToString("X");
            }
        }

        private void LogData(byte[] ba, bool dirSend)
        {
            // Works on a copy so that replacing control bytes with '.' for the text column leaves
            // the caller's frame intact.
            byte[] Data = (byte[])ba.Clone();
            int l = Data.Length;
            string s = BitConverter.ToString(Data, 0, l);
            for (int i = 0; i < l; i++) { if (Data[i] < 32) Data[i] = 46; }
            
            // Each log line holds the byte count, the direction, a hex dump and the same bytes
            // read as code page 1250 text.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device_CodedSteeringWheel, CLASS_NAME, "", l.ToString() + (dirSend ? " Data out: " : " Data in: ") + s + "    " + m_encodingLog.GetString(Data, 0, l));
        }
    }
}
