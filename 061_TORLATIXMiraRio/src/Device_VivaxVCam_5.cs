/*
 * Drives a serial video overlay camera over a simple STX/command/data/ETX telegram protocol at
 * 9600 baud, mapping the generic device functions, values and OSD objects of the base class onto
 * single-byte command codes. Every write operation builds a byte frame and queues it on the serial
 * helper, bumping the shared telegram counter. BackgroundTask_Instance polls the main distance
 * about every 300 ticks, and the byte-by-byte receive state machine in cs_evByteArrived parses the
 * reply into m_valDistanceMain under m_locker, where GetValue_Instance reads it. The serial
 * helper's events feed the receiver: a sent telegram records its ID and restarts the response
 * stopwatch, and a timeout clears the connection flag and resets the parser.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.Text;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
	internal class Device_VivaxVCam_5 : DeviceBase
	{
        #region Local constants
		private const string CLASS_NAME = "Device_VivaxVCam_5";
		private const int cScreenWidth = 30;
        private const int cScreenHeight = 14;
		/// <summary>
		/// Callers use 1-based coordinates, so both offsets shift them to the device's 0-based grid
		/// before a text frame is built.
		/// </summary>
		private const int cScreenXOffset = -1;	
		private const int cScreenYOffset = -1;
		private const int cTimeoutACK = 500;
		private const int cTimeoutResponse = 500;
		private const int cRetryCnt = 3;
		/// <summary>
		/// Interval between distance polls, added to the tick count handed to
		/// BackgroundTask_Instance.
		/// </summary>
		private const int cDistMainQueryTime = 300;
        #endregion

        #region Local constants
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x05;
        #endregion

        #region Local variables
        /// <summary>
        /// Guards m_ConnectionFlag and m_valDistanceMain, which the receive handler writes and
        /// GetValue_Instance and the timeout handler touch.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Receive buffer for the data bytes between the command byte and ETX; a frame that fills
        /// all 120 bytes is dropped by the receive handler.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        private int m_TelNo;
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecDataIndex;
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// ID of the most recently sent telegram; the receive handler treats a frame as a distance
        /// reading only when this is 0x10.
        /// </summary>
        private int m_LastTelIDSent;
        private double m_valDistanceMain;
        private bool m_bStateDistMain;        
        private bool m_bStateDate;
        private bool m_bStateTime;
        private int m_GetDistMainTimer;
        #endregion

        internal override ReturnCodes PreInit_Instance()
        {
            // handle encoding
            m_encoding = Encoding.GetEncoding(1252);
            // Distances from the device are in feet; received values and values to be sent are
            // converted against this unit.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
            return ReturnCodes.SUCCESS;
        }

        internal override ReturnCodes Init_Instance()
        {
            // A second Init first closes and drops the existing port, so the event handlers below
            // are never attached to two live helpers.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();
            if (!cs.Init(m_DeviceInfo.Port, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "vCam-5", cRetryCnt))
                return ReturnCodes.GENERAL_ERROR_INIT_HARDWARE;

            // All three handlers must be attached before telegrams are queued, since replies and
            // timeouts are reported only through these events.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            DEInit();
            return ReturnCodes.SUCCESS;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();
            cs = null;
        }


        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {                
                case Functions.ClearScreen:
                case Functions.WriteText:
                case Functions.DeleteTextXY:
                case Functions.WriteTextYTime:
                case Functions.WriteCharset:
                case Functions.SetTextColor:
                case Functions.WriteMask:
                case Functions.ObjectOnOff:
                case Functions.ObjectToggle:
                case Functions.SetDateAndTime:
                case Functions.SetAppDistanceUnit:	
                    return ReturnCodes.SUCCESS;
            }
            return ReturnCodes.GENERAL_ERROR_NOT_SUPPORTED;
        }


        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // An i3 above zero selects the parameterless clear that sends command 0x30;
                    // otherwise the overload taking a flag is used.
                    if (i3 > 0)
                        return ClearScreen();
                    else
                        return ClearScreen(false);

                case Functions.WriteText:
                    return WriteTextXY(i1, i2, i3, s);

                case Functions.DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.WriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.WriteCharset:
                    WriteCharset();
                    return ReturnCodes.SUCCESS;

                case Functions.SetTextColor:
                    return SetTextColor(i1);

                case Functions.ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.ObjectOnOff:
                    // Any nonzero i2 means on.
                    return ObjectOnOff((OSDObjects)i1, (i2 == 0 ? false : true));

                case Functions.SetDateAndTime:
                    return SetDateAndTime();

                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
            }
            return ReturnCodes.GENERAL_ERROR_NOT_SUPPORTED;
        }


        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            if (valueID == Values.Distance)
                return ReturnCodes.SUCCESS;
            return ReturnCodes.GENERAL_ERROR_NOT_SUPPORTED;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.Distance)
                return ReturnCodes.SUCCESS;
            return ReturnCodes.GENERAL_ERROR_NOT_SUPPORTED;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double value;
            lock (m_locker)
            {
                // Validity follows the connection flag, which the receive handler sets on every
                // complete frame and the timeout handler clears.
                IsValid = m_ConnectionFlag;

                if (valueID == Values.Distance)
                {
                    value = m_valDistanceMain;
                }
                else
                {
                    // Any other value ID yields this sentinel and is always reported invalid.
                    value = -999999;
                    IsValid = false;
                }
            }
            
            return value;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // No unit is reported here; distance is instead converted to the application's unit
            // through the device's feet setting.
            return MeasuringUnits.undefined;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            if (valueID == Values.Distance)
            {
                return SetDistance(value, false);
            }
            return ReturnCodes.GENERAL_ERROR_NOT_SUPPORTED;
        }


        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry entry = new ObjectTableEntry(objectID);

            switch (objectID)
            {     
                case OSDObjects.DistanceMain:
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = false;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;
                case OSDObjects.Date:
                case OSDObjects.Time:
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = false;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;
            }
            return entry;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryScreenWidth:
                    return cScreenWidth;

                case Functions.QueryScreenHeight:
                    return cScreenHeight;

                case Functions.QueryEnableOnscreenColors:
                    ConsoleColor Color1 = (ConsoleColor)i1;
                    
                    // Only black and white can be shown, matching the two colour codes
                    // SetTextColor can send.
                    if(Color1 == ConsoleColor.Black || Color1 == ConsoleColor.White)
                        return 1;

                    return 0;

                default:
                    return 0;
            }            
        }

        private ReturnCodes DEInit()
        {
            return ReturnCodes.SUCCESS;
        }

        private ReturnCodes ClearScreen()
        {
            // Clear-screen frame: command 0x30 with no data.
            byte[] Tel = new byte[] { STX, 0x30, ETX };

            cs.AddTelegramToQueue(Tel, cTimeoutACK, 0, Tel[1], m_TelNo++);

            return ReturnCodes.SUCCESS;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset = true)
        {
            // convert x, y to offset: for classical screens, 0, 0 is displayed at 1, 1
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // The device takes a whole line, so the column is built by left-padding with spaces.
            // Example: X=3, Y=2 with "AB" gives X=2, Y=1, text "  AB" and row byte 11, so the
            // frame is STX, 0x33, 11, ' ', ' ', 'A', 'B', ETX.
            Text = new string(' ', X) + Text;
            m_encoding.GetByteCount(Text);  //adjust encoding and to circumvent ACK error 05
                
            // The row is sent as 10 plus the 0-based line index.
            byte[] DataFirstPart = new byte[] { STX, 0x33, (byte)(10 + Y)};
            byte[] DataBytes = m_encoding.GetBytes(Text);
            byte[] DataLast = new byte[] { ETX };

            byte[] Tel = new byte[DataFirstPart.Length + DataBytes.Length + DataLast.Length];
            Buffer.BlockCopy(DataFirstPart, 0, Tel, 0, DataFirstPart.Length);
            Buffer.BlockCopy(DataBytes, 0, Tel, DataFirstPart.Length, DataBytes.Length);
            Buffer.BlockCopy(DataLast, 0, Tel, DataFirstPart.Length + DataBytes.Length, DataLast.Length);

            cs.AddTelegramToQueue(Tel, cTimeoutACK, 0, Tel[1], m_TelNo++);

            return ReturnCodes.SUCCESS;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Deleting overwrites the span with the given number of spaces through the ordinary
            // text path, so it uses the same offset handling.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        private ReturnCodes SetTextColor(int colorIndex)
        {
            // Colour frame, command 0x32; the third byte is replaced with ASCII '0' for black or
            // '1' for white, and any other colour is rejected before anything is queued.
            byte[] Tel = new byte[] { STX, 0x32, 0x30, ETX };

            switch ((ConsoleColor)colorIndex)
            {
                case ConsoleColor.Black:
                    Tel[2] = 0x30;
                    break;
                case ConsoleColor.White:
                    Tel[2] = 0x31;
                    break;
                default:
                    return ReturnCodes.GENERAL_ERROR_INVALID_PARAMETER;
            }

            cs.AddTelegramToQueue(Tel, cTimeoutACK, 0, Tel[1], m_TelNo++);

            return ReturnCodes.SUCCESS;
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bState;
            switch (obj)
            {                
                case OSDObjects.DistanceMain:
                    // Toggling inverts the locally tracked state, since the device is never asked
                    // for it; all three flags start false, so the first toggle switches an object
                    // on.
                    bState = !m_bStateDistMain;
                    break;
                case OSDObjects.Date:
                    bState = !m_bStateDate;
                    break;
                case OSDObjects.Time:
                    bState = !m_bStateTime;
                    break;
                default:
                    bState = false;
                    break;
            }
            return ObjectOnOff(obj, bState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte line = 0;
            switch (obj)
            {  
                case OSDObjects.DistanceMain:
                    m_bStateDistMain = bState;
                    // Each object has its own command byte: 0x11 distance, 0x23 date, 0x24 time.
                    line = 0x11;
                    break;
                case OSDObjects.Date:
                    m_bStateDate = bState;
                    line = 0x23;
                    break;
                case OSDObjects.Time:
                    m_bStateTime = bState;
                    line = 0x24;
                    break;
                default:
                    return ReturnCodes.GENERAL_ERROR_OBJECT_NOT_SUPPORTED;
            }
            
            if (line > 0)
            {
                // The state travels as ASCII '1' for on or '0' for off.
                byte[] Tel = new byte[] { STX, line, bState ? (byte)0x31 : (byte)0x30, ETX };

                cs.AddTelegramToQueue(Tel, cTimeoutACK, 0, line, m_TelNo++);
            }

            return ReturnCodes.SUCCESS;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Only the main distance can be written; a secondary distance is refused without
            // sending anything.
            if (isSatDistance)
                return ReturnCodes.GENERAL_ERROR_NOT_SUPPORTED;

            // convert distance into app measuring unit
            AdjustDistanceFromAppUnit(ref newDistance);

            // Four integer digits and one decimal with a leading plus for non-negative values,
            // with any comma separator turned into a point. Example: 12.34 becomes "+0012.3" and
            // -5 becomes "-0005.0".
            string text = (newDistance >= 0 ? "+" : "") + newDistance.ToString("0000.0").Replace(',', '.');

            m_encoding.GetByteCount(text);  //adjust encoding and to circumvent ACK error 05
            byte[] DataFirstPart = new byte[] { STX, 0x10 };
            byte[] DataBytes = m_encoding.GetBytes(text);
            byte[] DataLast = new byte[] { ETX };

            byte[] Tel = new byte[DataFirstPart.Length + DataBytes.Length + DataLast.Length];
            Buffer.BlockCopy(DataFirstPart, 0, Tel, 0, DataFirstPart.Length);
            Buffer.BlockCopy(DataBytes, 0, Tel, DataFirstPart.Length, DataBytes.Length);
            Buffer.BlockCopy(DataLast, 0, Tel, DataFirstPart.Length + DataBytes.Length, DataLast.Length);

            // Queued with 0x30 as its ID rather than the command byte 0x10, so its reply goes down
            // the ACK branch of the receive handler and not the distance parser.
            cs.AddTelegramToQueue(Tel, cTimeoutACK, 0, 0x30, m_TelNo++);

            return ReturnCodes.SUCCESS;
        }


        private ReturnCodes SetDateAndTime()
        {
            // Date and time are taken once, so both frames describe the same moment.
            DateTime dt = System.DateTime.Now;

            //// Time
            byte[] Tel = new byte[] { STX, 0x25, 0x30, 0x30, 0x30, 0x30, ETX };

            byte[] b = m_encoding.GetBytes(dt.Hour.ToString("00"));
            Tel[2] = b[0];
            Tel[3] = b[1];

            b = m_encoding.GetBytes(dt.Minute.ToString("00"));
            Tel[4] = b[0];
            Tel[5] = b[1];

            cs.AddTelegramToQueue(Tel, cTimeoutACK, 0, 0x25, m_TelNo++);

            //// Date
            Tel = new byte[] { STX, 0x26, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, ETX };

            b = m_encoding.GetBytes(dt.Month.ToString("00"));
            Tel[2] = b[0];
            Tel[3] = b[1];

            b = m_encoding.GetBytes(dt.Day.ToString("00"));
            Tel[4] = b[0];
            Tel[5] = b[1];

            b = m_encoding.GetBytes(dt.Year.ToString("0000"));
            Tel[6] = b[0];
            Tel[7] = b[1];
            Tel[8] = b[2];
            Tel[9] = b[3];

            cs.AddTelegramToQueue(Tel, cTimeoutACK, 0, 0x26, m_TelNo++);
            return ReturnCodes.SUCCESS;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The difference is taken unchecked so the sign test still works when the tick
                // count wraps around past int.MaxValue. Example: timer 1300, tick 1200 gives -100
                // and no poll; tick 1301 gives 1 and sends a query, moving the timer to 1601.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] Tel = new byte[] { STX, 0x10, ETX };

                    // Unlike the write frames, the query passes 0 in the ACK-timeout slot and
                    // cTimeoutResponse in the next one.
                    cs.AddTelegramToQueue(Tel, 0, cTimeoutResponse, Tel[1], m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so one failed poll does not end the
                // background loop.
                clsLogging.WriteException(clsCore.enmClassTypes.hardware, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }


        private void cs_evTimeout()
        {
            // A timeout marks the link as down until the next complete frame and drops any
            // half-parsed frame, so the next STX starts cleanly.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Recorded so the receive handler can tell a distance reply from an acknowledgement,
            // and to time the reply for the log.
            m_LastTelIDSent = TelegramID;
            m_ResponseTimer.Restart();
        }

        private void cs_evByteArrived(byte bin)
        {
            // Parser states: 0 waits for STX, 1 takes the command byte, 2 collects data until ETX.
            // Bytes outside a frame are ignored while in state 0.
            switch (m_RecState)
            {
                case 0: // STX
                    if (bin == STX)
                        m_RecState = 1;
                    break;

                case 1: // cmd
                    m_RecCmd = bin;
                    m_RecDataIndex = 0;
                    m_RecState = 2;
                    break;

                case 2: // data
                    if (bin == ETX)
                    {
                        try
                        {
                            lock (m_locker)
                            {
                                m_ConnectionFlag = true;
                                // A reply to the 0x10 query carries the distance as text; only the
                                // first m_RecDataIndex bytes of the buffer belong to this frame,
                                // so older bytes beyond them are cut off.
                                if (m_LastTelIDSent == 0x10)
                                {
                                    cs.ResponseFound = true;

                                    string sDist = clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData).Substring(0, m_RecDataIndex));
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.hardware, CLASS_NAME, "cs_evByteArrived", "distance: " + sDist);
                                    // Parsed in device feet and converted to the application unit;
                                    // text that cannot be parsed sets the value to 0 and logs an
                                    // error.
                                    if (double.TryParse(sDist, out m_valDistanceMain))
                                    {
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    }
                                    else
                                    {
                                        m_valDistanceMain = 0;
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.error, clsCore.enmClassTypes.hardware, CLASS_NAME, "DecodeData", "Distance string is not parsable: " + sDist);
                                    }
                                }
                                else
                                {
                                    // Any reply to a write telegram counts as both acknowledgement
                                    // and response.
                                    cs.ACKFound = true;
                                    cs.ResponseFound = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            clsLogging.WriteException(clsCore.enmClassTypes.hardware, CLASS_NAME, "cs_evByteArrived", "", ex);
                        }
                        // Reset after every ETX, even when parsing threw, so the next frame is
                        // read from its STX.
                        m_RecState = 0;


                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.hardware, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_LastTelIDSent.ToString("X"));
                    }
                    else
                    {
                        m_RecData[m_RecDataIndex++] = bin;
                        // When the buffer fills without an ETX, the frame is dropped and the
                        // parser waits for a new STX.
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            m_RecState = 0;
                        }
                    }
                    break;

                default:
                    // No state besides 0 to 2 is ever set here; any other value returns the parser
                    // to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
