/*
 * Drives a camera device over a serial port. The base device calls the *_Instance overrides, which
 * answer capability queries, turn function calls into short byte telegrams and return cached
 * measurements. Every outgoing telegram is passed to cs.AddTelegramToQueue under m_lockerSend,
 * numbered from m_TelNo. Incoming bytes reach cs_evByteArrived, which collects an STX…EOT block.
 * When the last sent telegram ID was the 0xd4 distance query from BackgroundTask_Instance, it
 * parses distance and inclination into fields guarded by m_locker, which GetValue_Instance reads.
 * Init_Instance must run before any sending method, since it creates cs and attaches the three
 * event handlers; cs_evTimeout clears the connection flag until the next complete block.
 */
using System;
using System.Reflection;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Provides support for Spering ITV300 system
    /// </summary>
    internal class Device_SperingITV300 : DeviceBase
    {
        #region Initialization

        /// <summary>
        /// Class name passed to the log calls in this file as the source identifier.
        /// </summary>
        private const string CLASS_NAME = "Device_SperingITV300";

        /// <summary>
        /// Guards m_ConnectionFlag, m_valDistanceMain and m_valInclinationL, which the receive
        /// handler writes, GetValue_Instance reads and cs_evTimeout clears.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Held around every cs.AddTelegramToQueue call in this class, so m_TelNo++ is not raced
        /// and a multi-telegram sequence such as cursor, position and text in WriteTextXY cannot
        /// interleave with telegrams from another method here.
        /// </summary>
        private readonly object m_lockerSend = new object();

        /// <summary>
        /// Text grid reported through QueryFeature_Instance: 40 columns by 23 rows.
        /// </summary>
        private const int cScreenWidth = 40;
        private const int cScreenHeight = 23;
        /// <summary>
        /// Added to caller coordinates in WriteTextXY; columns pass through unchanged while caller
        /// row 0 is sent as device row 1.
        /// </summary>
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 1;

        /// <summary>
        /// Second argument of the cursor telegram in WriteTextXY; every other telegram in this file
        /// passes 0 there.
        /// </summary>
        private const int cTimeoutACK = 500;
        private const int cTimeoutResponse = 600;
        /// <summary>
        /// Retry count handed to cs.Init.
        /// </summary>
        private const int cRetryCnt = 3;

        /// <summary>
        /// Milliseconds between distance queries in BackgroundTask_Instance, also passed as the
        /// third argument of that query telegram.
        /// </summary>
        private const int cDistMainQueryTime = 600;

        //control characters
        private const byte STX = 2;
        /// <summary>
        /// Framing bytes for cs_evByteArrived: STX opens a response block, EOT closes it, and a CR
        /// seen outside a block sets cs.ACKFound.
        /// </summary>
        private const byte ETX = 3;
        private const byte EOT = 4;
        private const byte ACK = 6;
        private const byte NACK = 21;
        private const byte CR = 13;

        #endregion

        /// <summary>
        /// Running telegram number, post-incremented under m_lockerSend and passed as the last
        /// argument of each queued telegram.
        /// </summary>
        private int m_TelNo = 0;

        /// <summary>
        /// Receive state: 0 waits for STX or a CR acknowledgement, 1 collects bytes until EOT; any
        /// other value is reset to 0.
        /// </summary>
        private int m_RecState;
        /// <summary>
        /// Holds one response block without its STX and EOT; the 140-byte guard in cs_evByteArrived
        /// keeps the write index at most 140, inside the 150-byte array.
        /// </summary>
        private byte[] m_RecData = new byte[150];
        private int m_RecDataIndex;

        /// <summary>
        /// ID reported by the last evTelegramSent; the receive handler parses a block only when
        /// this equals 0xd4, the ID argument the background distance query is queued with.
        /// </summary>
        private int m_LastTelIDSent;
        /// <summary>
        /// Latest main distance in application units after AdjustDistanceToAppUnit; the inclination
        /// below is stored as percent slope. Both are written under m_locker.
        /// </summary>
        private double m_valDistanceMain;
        private double m_valInclinationL;

        /// <summary>
        /// Restarted on every sent telegram, so the time logged at EOT is measured from the most
        /// recent send.
        /// </summary>
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Tick count at which the next distance query becomes due.
        /// </summary>
        private int m_GetDistMainTimer;

        /// <summary>
        /// m_Logging enables call logging in ClearScreen and ToggleTextColor; m_LoggingBK enables
        /// logging of received blocks, missing-value warnings and response times.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;

        #region Initialization functions

        /// <summary>
        /// Selects code page 437 for all text conversions, sets metres as the device's distance
        /// unit and reads both logging flags from the device settings.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = System.Text.Encoding.GetEncoding(437);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.rcOK;
        }
        internal override ReturnCodes Init_Instance()
        {
            // An existing cs is passed through Shutdown before a new one is created.
            if (cs != null)
            {
                Shutdown();
            }

            cs = new clsSerial();

            // Opens the port with 9600, no parity, 8 data bits, one stop bit and RTS handshaking;
            // on failure rcPortAccessError returns before any handler is attached.
            if (!cs.Init(m_DeviceInfo.Port, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One,
                System.IO.Ports.Handshake.RequestToSend, "ITV300", cRetryCnt))
            {
                return ReturnCodes.rcPortAccessError;
            }

            cs.MaxQueuedTelegrams = 100;
            // Without these three handlers no received byte is processed, no send is timed and
            // timeouts do not clear the connection flag.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // DEInit only returns rcOK, so initialisation sends nothing to the device.
            DEInit();

            return ReturnCodes.rcOK;
        }
        /// <summary>
        /// Closes the port and drops cs; Init_Instance must run again before any telegram can be
        /// queued.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null)
            {
                cs.Close();
            }

            cs = null;
        }

        /// <summary>
        /// Every function reported as rcOK here has a matching case in ExecuteFunction_Instance.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextXY:
                case Functions.DeleteTextXY:
                case Functions.WriteTextYTime:
                case Functions.WriteMask:
                case Functions.LoadCharset:
                case Functions.ToggleTextColor:
                case Functions.ToggleStatusBackColor:
                case Functions.ShowIDText:
                case Functions.ObjectToggle:
                case Functions.SetDateAndTime:
                case Functions.SetAppDistanceUnit:
                case Functions.Test:
                    return ReturnCodes.rcOK;

                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }
        /// <summary>
        /// The meaning of i1, i2, i3 and s depends on functionID; for WriteTextXY they are column,
        /// row, colour mix and text.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes retVal;

            switch (functionID)
            {
                // i3 > 0 uses the parameterless ClearScreen in this file, which queues the clear
                // telegram; otherwise ClearScreen(bool) is called with false.
                case Functions.ClearScreen:
                    if (i3 > 0)
                    {
                        retVal = ClearScreen();
                    }
                    else
                    {
                        retVal = ClearScreen(false);
                    }
                    break;

                case Functions.WriteTextXY:
                    // Text written through this function passes ConvertCharset true; DeleteTextXY
                    // passes false.
                    retVal = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.DeleteTextXY:
                    retVal = DeleteTextXY(i1, i2, i3);
                    break;
                case Functions.WriteTextYTime:
                    retVal = WriteTextYTime(i1, i2, s);
                    break;
                case Functions.WriteMask:
                    retVal = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                // LoadCharset always reports rcOK once WriteCharset returns.
                case Functions.LoadCharset:
                    WriteCharset();
                    retVal = ReturnCodes.rcOK;
                    break;
                case Functions.ToggleTextColor:
                    retVal = ToggleTextColor();
                    break;
                case Functions.ToggleStatusBackColor:
                    retVal = ToggleStatusBackColor();
                    break;
                case Functions.ShowIDText:
                    retVal = ShowIDText();
                    break;

                case Functions.ObjectToggle:
                    // i1 is cast to OSDObjects; anything but the three toggleable objects yields
                    // rcTargetDoesntSupportFunction from ObjectToggle.
                    retVal = ObjectToggle((OSDObjects)i1);
                    break;

                case Functions.SetDateAndTime:
                    retVal = SetDateAndTime();
                    break;
                case Functions.SetAppDistanceUnit:
                    retVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;

                case Functions.Test:
                    retVal = Test();
                    break;
                default:
                    retVal = ReturnCodes.rcFunctionNotSupported;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Two values can be read but only DistanceMain can be written, matching SetValue_Instance.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                case Values.InclinationLPipe:
                    return ReturnCodes.rcOK;

                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    return ReturnCodes.rcOK;

                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }
        /// <summary>
        /// IsValid mirrors the connection flag, so values from the last good block read as invalid
        /// after a timeout until a new block arrives; unknown IDs return -999999 and false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retVal;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DistanceMain:
                        retVal = m_valDistanceMain;
                        break;
                    case Values.InclinationLPipe:
                        retVal = m_valInclinationL;
                        break;
                    default:
                        retVal = -999999;
                        IsValid = false;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Meter is returned for every value ID, including InclinationLPipe, which is stored as
        /// percent slope.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.Meter;
        }
        
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    // The false flag selects the main distance, the only kind SetDistance accepts.
                    return SetDistance(value, false);
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        /// <summary>
        /// Only StatusLine1, ScaleLine and ToolInfo are marked supported, and only for toggling;
        /// other objects are returned as the ObjectTableEntry constructor set them.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry retVal = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.StatusLine1:
                case OSDObjects.ScaleLine:
                case OSDObjects.ToolInfo:
                    retVal.Supported = true;
                    retVal.CanToggle = true;
                    retVal.CanOnOff = false;
                    retVal.CanPosition = false;
                    retVal.CanToggleContent = false;
                    retVal.CanFormat = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Reports the 40 by 23 text grid, 1 for QuerySplitScreenAutoFinish and 0 for any other
        /// query.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryTextWidth:
                    return cScreenWidth;
                case Functions.QueryTextHeight:
                    return cScreenHeight;
                case Functions.QuerySplitScreenAutoFinish:
                    return 1;

                default:
                    return 0;
            }
        }

        #endregion

        #region Internal helper functions

        /// <summary>
        /// Called at the end of Init_Instance; it queues nothing.
        /// </summary>
        private ReturnCodes DEInit()
        {
            return ReturnCodes.rcOK;
        }

        #region function execution

        private ReturnCodes ShowIDText()
        {
            // The clear telegram is queued before the 0xD9 telegram.
            ClearScreen();
            byte[] tel = new byte[] { 0xD9 };
            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);
            }

            return ReturnCodes.rcOK;
        }

        private ReturnCodes ClearScreen()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Log, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, 
                    MethodBase.GetCurrentMethod().Name, "");

            // One-byte telegram whose own byte also serves as its ID argument, the pattern the
            // single-command methods here follow.
            byte[] tel = new byte[1] { 0x0C };
            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);
            }

            return ReturnCodes.rcOK;
        }
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // With the Y offset of 1, a call for column 5, row 0 sends X = 5 and Y = 1 in the
            // position telegram.
            X = X + cScreenXOffset;
            Y = Y + cScreenYOffset;

            lock (m_lockerSend)
            {
                //set cursor to screen
                byte[] tel = new byte[] { 22 };
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, tel[0], m_TelNo++);

                tel = new byte[3] { (byte)(0x53), (byte)Y, (byte)X };
                // Position telegram 'S', row, column; its ID argument combines both command bytes:
                // 22 * 256 + 'S' = 5632 + 83 = 5715.
                cs.AddTelegramToQueue(tel, 0, 0, 22 * 256 + 'S', m_TelNo++);

                //write text
                byte[] teldata = m_encoding.GetBytes(Text);

                //replace control characters (allowed in define mode)
                for (int i = 0; i < teldata.Length; i++)
                {
                    // Bytes below 0x20 and in the range 192 to 223 are sent as spaces, so a tab
                    // (9) or byte 200 in the encoded text both become 0x20.
                    if (teldata[i] < ' ')
                        teldata[i] = 0x20;
                    if (teldata[i] >= 192 && teldata[i] <= 223)
                        teldata[i] = 0x20;
                }

                // The text telegram uses the fixed ID argument 0x9999 whatever its content.
                cs.AddTelegramToQueue(teldata, 0, 0, 0x9999, m_TelNo++);
            }

            return ReturnCodes.rcOK;
        }
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Overwrites Length cells with spaces through the same path; a negative Length makes
            // the string constructor throw ArgumentOutOfRangeException.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }
        private ReturnCodes ToggleTextColor()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Log, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, 
                    MethodBase.GetCurrentMethod().Name, "");

            byte[] tel = new byte[] { 1 };
            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);
            }

            return ReturnCodes.rcOK;
        }
        private ReturnCodes ToggleStatusBackColor()
        {
            byte[] tel = new byte[] { 0xd2 };
            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);
            }

            return ReturnCodes.rcOK;
        }
        /// <summary>
        /// StatusLine1 maps to 0x0e, ScaleLine to 0x15 and ToolInfo to 0x1c, the three objects
        /// CheckObject_Instance marks as toggleable.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            byte[] tel;
            switch (obj)
            {
                case OSDObjects.StatusLine1:
                    tel = new byte[1] { 0x0e };
                    lock (m_lockerSend)
                    {
                        cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);
                    }
                    return ReturnCodes.rcOK;

                case OSDObjects.ScaleLine:
                    tel = new byte[1] { 0x15 };
                    lock (m_lockerSend)
                    {
                        cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);
                    }
                    return ReturnCodes.rcOK;

                case OSDObjects.ToolInfo:
                    tel = new byte[1] { 0x1c };
                    lock (m_lockerSend)
                    {
                        cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);
                    }
                    return ReturnCodes.rcOK;

                default:
                    return ReturnCodes.rcTargetDoesntSupportFunction;
            }
        }
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // A true isSatDistance returns before anything is queued.
            if (isSatDistance) return ReturnCodes.rcFunctionNotSupported;

            // Negative input is clamped to 0 before conversion from application units to the
            // device's metres.
            if (newDistance < 0) newDistance = 0;
            AdjustDistanceFromAppUnit(ref newDistance);

            // At least three integer digits and one decimal: 12.34 gives 012.3 and 1234.56 gives
            // 1234.6; the comma replacement keeps a dot when the current culture uses a comma
            // separator.
            string strMaxInspDist = newDistance.ToString("000.0").Replace(',', '.');

            lock (m_lockerSend)
            {
                //set maximum inspection distance
                byte[] tel = new byte[] { 0xce };
                // Three telegrams follow in order under one lock: the 0xce command, the distance
                // text, then 0x11; the text telegram reuses 0xce as its ID argument.
                cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);

                byte[] teldata = m_encoding.GetBytes(strMaxInspDist);
                cs.AddTelegramToQueue(teldata, 0, 0, tel[0], m_TelNo++);

                //save setting
                tel[0] = 0x11;
                cs.AddTelegramToQueue(tel, 0, 0, 0x11, m_TelNo++);
            }

            return ReturnCodes.rcOK;
        }

        private ReturnCodes SetDateAndTime()
        {
            DateTime now = DateTime.Now;
            // Builds "1-", then day.month.two-digit year, a dash, and hour:minute:second, each
            // zero-padded to two digits, ending with byte 0x19; local time from DateTime.Now is
            // used.
            string strDateTime = "1-" + now.Day.ToString("00") + "." + now.Month.ToString("00") + "." + (now.Year % 100).ToString("00")
                + "-" + now.Hour.ToString("00") + ":" + now.Minute.ToString("00") + ":" + now.Second.ToString("00") + (char)0x19;

            lock (m_lockerSend)
            {
                byte[] tel = new byte[1] { 0xce };
                cs.AddTelegramToQueue(tel, 0, 0, tel[0], m_TelNo++);

                byte[] teldata = m_encoding.GetBytes(strDateTime);
                // The text's ID argument is 0x19, the same byte that ends the string.
                cs.AddTelegramToQueue(teldata, 0, 0, 0x19, m_TelNo++);
            }

            return ReturnCodes.rcOK;
        }

        private ReturnCodes Test()
        {
            byte[] tel = new byte[] { 0x16 };
            lock (m_lockerSend)
            {
            }

            return ReturnCodes.rcOK;
        }

        #endregion

        #region background task

        /// <summary>
        /// Queues at most one distance query per cDistMainQueryTime milliseconds, timed by the
        /// caller's tick count.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Subtraction keeps the check correct across tick-count wraparound: with the timer
                // at 1000, a tick of 1601 gives 601 > 0 and the next query is due at 2201;
                // unchecked prevents an overflow exception in checked builds.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    //query main distance
                    byte[] tel = new byte[1] { 0xd4 };
                    lock (m_lockerSend)
                    {
                        // The answer to this query is the only block the receive handler parses,
                        // matched through the 0xd4 ID argument.
                        cs.AddTelegramToQueue(tel, 0, cDistMainQueryTime, tel[0], m_TelNo++);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the name BackgroundTask and not passed to the
                // caller.
                clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "BackgroundTask",
                    String.Empty, ex);
            }
        }
        #endregion

        #region Events and responses
        /// <summary>
        /// error handler for telegram that could not be transfered to camera after all retries
        /// </summary>
        private void cs_evTimeout()
        {
            // Counts the failure, clears the connection flag so GetValue_Instance reports values
            // invalid, and drops any half-received block by returning to state 0.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false; //toggled back on next valid telegram
            }

            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Remembers the last ID sent so an EOT can be matched to the distance query, and
            // restarts the response stopwatch.
            m_LastTelIDSent = TelegramID;
            m_ResponseTimer.Restart();
        }

        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0: //wait for start of data sequence
                    // A CR outside a block is reported through cs.ACKFound; other bytes before STX
                    // are ignored.
                    if (bin == CR)
                    {
                        cs.ACKFound = true;
                        break;
                    }
                    if (bin == STX)
                    {
                        // STX resets the index, so each block starts at index 0 and STX itself is
                        // not stored.
                        m_RecDataIndex = 0;
                        m_RecState = 1;
                    }
                    break;
                case 1: //receive data until EOT is found
                    if (bin == EOT)
                    {
                        //in ITV300, (almost) all response comes in one block. The first char in the 
                        //block is the command char from the incoming telegram.

                        lock (m_locker)
                        {
                            // Any complete block restores the connection flag, even one that is
                            // not parsed.
                            m_ConnectionFlag = true;
                            if (m_LastTelIDSent == 0xd4)
                            {
                                string strRecData = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
                                // NUL characters become spaces so the marker search and substring
                                // extraction work on ordinary text.
                                strRecData = strRecData.Replace('\0', ' ');

                                if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Log, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME,
                                    MethodBase.GetCurrentMethod().Name, "arrived data: " + strRecData);

                                // The distance is read as the six characters after "$ME". For
                                // example "$ME012.5 " gives 12.5 before unit conversion. If fewer
                                // than six characters follow the marker, the block is treated as
                                // having no distance.
                                int pos = strRecData.IndexOf("$ME");
                                if (pos >= 0 && strRecData.Length - pos - 3 >= 6)
                                {
                                    if (double.TryParse(clsGbz.ReplaceDecSep(strRecData.Substring(pos + 3, 6)), out m_valDistanceMain))
                                    {
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    }
                                    else
                                    {
                                        // On a parse failure the distance becomes 0 rather than
                                        // keeping the last good value, and an alert is logged
                                        // regardless of m_LoggingBK.
                                        m_valDistanceMain = 0;
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Alert, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME,
                                            MethodBase.GetCurrentMethod().Name,
                                            "Main distance string is not parsable");
                                    }
                                }
                                else
                                {
                                    if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME,
                                        MethodBase.GetCurrentMethod().Name, "no distance found");
                                }

                                pos = strRecData.IndexOf("$NL");
                                // Five characters after "$NL" hold the inclination; spaces are
                                // replaced by zeros before parsing, so "  2.5" parses as 002.5.
                                if (pos >= 0 && strRecData.Length - pos - 3 >= 5)
                                {
                                    string inInclinationLStr = strRecData.Substring(pos + 3, 5);
                                    if (double.TryParse(clsGbz.ReplaceDecSep(inInclinationLStr).Replace(' ', '0'), out m_valInclinationL))
                                    {
                                        //convert degrees to percent slope
                                        m_valInclinationL = (Math.Tan((m_valInclinationL) * Math.PI / 180.0) * 100.0);
                                    }
                                    else
                                    {
                                        // As with the distance, an unparsable inclination becomes
                                        // 0 and always raises an alert.
                                        m_valInclinationL = 0;
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Alert, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME,
                                            MethodBase.GetCurrentMethod().Name,
                                            "Inclination string is not parsable");
                                    }
                                }
                                else
                                {
                                    if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME,
                                        MethodBase.GetCurrentMethod().Name, "no inclination found");
                                }
                            }
                        }
                        // Signals the response after every complete block, parsed or not, and
                        // returns to waiting for the next STX.
                        cs.ResponseFound = true;
                        m_RecState = 0;

                        if (m_LoggingBK)
                        {
                            long logData = m_ResponseTimer.ElapsedMilliseconds;
                            // Logs milliseconds since the last send with that telegram's ID in
                            // hex, for example "cmd: 0xD4".
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Log, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME,
                                MethodBase.GetCurrentMethod().Name, "response time: " + logData.ToString() + ", cmd: 0x" + m_LastTelIDSent.ToString("X"));
                        }
                        break;
                    }
                    // Every byte between STX and EOT is stored, including a CR or another STX;
                    // once more than 140 bytes are held the block is abandoned as out of sync and
                    // state returns to 0 without processing an EOT.
                    m_RecData[m_RecDataIndex++] = bin;
                    //data to large (out of sync)?
                    if (m_RecDataIndex > 140) m_RecState = 0;
                    break;
                default:
                    // An unexpected state value is reset to 0.
                    m_RecState = 0;
                    break;
            }
        }
        #endregion

        #endregion
    }
}
