/*
 * Drives a device over a serial port by polling four readings and decoding the replies byte by
 * byte. BackgroundTask_Instance queues short request telegrams on the clsSerial queue at separate
 * intervals, and clsSerial raises cs_evByteArrived for each incoming byte. Each request is STX,
 * two command characters, ETX and an XOR checksum. The byte handler runs a state machine that
 * rebuilds a fixed-length reply, checks its checksum, and under m_locker turns the four data
 * characters into the stored values that GetValue_Instance reads. An ACK or a valid reply sets the
 * connection flag and a timeout clears it; the tilt, rotation and inclination polls run only while
 * it is set. The main distance arrives in two replies that must be processed in order, because the
 * second is combined with a partial value kept from the first.
 */
using System;
using System.Diagnostics;
using System.Text;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.MiraRio
{
    internal class Device_NED_TNN500 : DeviceBase
    {
        // constants ************************************************************
        //
        // name of this class
        private const string CLASS_NAME = "Device_NED_TNN500";

        // screen resolution in pixels
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;

        // timeout of acknowledge
        private const int cTimeoutACK = 500;

        // timeout of response
        private const int cTimeoutResponse = 500;

        // retry/trys
        private const int cRetryCnt = 3;



        // polling times for several devicedata in milliseconds
        private const int cDistMainQueryTime = 500;
        /// <summary>
        /// Tilt and rotation are polled less often than distance and inclination;
        /// BackgroundTask_Instance adds each interval to the current tick to get that poll's next
        /// due time.
        /// </summary>
        private const int cInclinationLQueryTime = 500;
        private const int cTiltQueryTime = 800;
        private const int cRotationQueryTime = 800;

        // protocol
        private const byte STX = 0x02;
        /// <summary>
        /// ETX closes the data part of each telegram. ACK and NACK are single-byte replies,
        /// recognised only while the receiver is waiting for a new telegram (state 0).
        /// </summary>
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        // MEMBERS ***************************************************************
        //
        // has to be synchronized between main thread and bkgrd thread
        private readonly object m_locker = new object();

        // serial port device
        private int m_TelNo = 0;

        // receiving data
        private int m_RecState = 0;
        /// <summary>
        /// These fields describe the reply being assembled: the two command characters, the
        /// expected data count, the write position in m_RecData, and a running XOR that starts at
        /// STX and must equal the byte after ETX.
        /// </summary>
        private int m_RecCmd;
        private int m_RecGrp;
        private int m_RecDataLen;
        private int m_RecDataIndex;
        /// <summary>
        /// Only the first four bytes are ever written, because state 2 fixes the data length at 4.
        /// </summary>
        byte[] m_RecData = new byte[120];
        byte m_RecBCC;

        // current values
        private double m_valDistanceMain;
        /// <summary>
        /// These hold the partial result and sign of the 'distance 1' reply until the 'distance 2'
        /// reply completes m_valDistanceMain.
        /// </summary>
        private double m_valDistanceMainTmp;
        private int m_valDistanceMainTmpSign;
        private double m_valInclinationL;
        private double m_valTilt;
        private double m_valRotation;

        // for background process
        private int m_GetDistMainTimer;
        /// <summary>
        /// Each timer holds the tick at which its poll is next due. They start at 0, so the first
        /// background pass with a positive tick sends every poll the connection flag allows.
        /// </summary>
        private int m_GetInclinationLTimer;
        private int m_GetTiltTimer;
        private int m_GetRotationTimer;

        // stopwatch to measure the response time
        Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// m_Logging gates setup messages and m_LoggingBK gates per-reply and response-time
        /// messages; PreInit_Instance loads both from the device settings.
        /// </summary>
        bool m_Logging = false;
        bool m_LoggingBK = false;

        // METHODS **************************************************************
        //
        internal override ReturnCodes PreInit_Instance()
        {
            // The receiver uses code page 1252 to turn the digit bytes of a reply into a string
            // for int.Parse.
            m_encoding = Encoding.GetEncoding(1252);

            // Device distances are in meters, and AdjustDistanceToAppUnit converts the decoded
            // distance from this unit.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            return ReturnCodes.WCI_NoError;
        }

        //        ********************
        // 
        internal override ReturnCodes Init_Instance() // COMPORT
        {
            // A repeated initialisation goes through Shutdown() first, so a serial object left
            // from an earlier call is handled before cs is replaced.
            if (cs is not null)
                Shutdown();

            cs = new clsSerial();
            // Opens the port at 38400 baud, 8 data bits, no parity, one stop bit and no handshake,
            // with cRetryCnt as the retry count. A failed open returns WCI_COMError before any
            // handler is attached.
            if (!cs.Init(m_DeviceInfo.Port, 38400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "NED_TNN500", cRetryCnt))
                return ReturnCodes.WCI_COMError;

            // Incoming bytes drive the reply state machine, sent telegrams restart the response
            // stopwatch, and timeouts clear the connection flag.
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            // DEInit only writes a debug message, and only when logging is enabled.
            DEInit();

            return ReturnCodes.WCI_NoError;
        }

        //        ********************
        // 
        internal override void Shutdown_Instance()
        {
            if (cs is not null)
                cs.Close();
            // Until Init_Instance runs again, cs stays null.
            cs = null;
        }

        //        ********************
        // 
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // The only supported function is setting the application's distance unit.
            // ExecuteFunction_Instance forwards it with i1 cast to DistanceUnits.
            if (functionID == Functions.WCI_SetAppDistanceUnit)
                return ReturnCodes.WCI_NoError;

            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            if (functionID == Functions.WCI_SetAppDistanceUnit)
                return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // Four readings can be read, and none can be written, as CheckValueSet_Instance and
            // SetValue_Instance both report.
            switch (valueID)
            {
                case Values.WCIValue_Distance:
                case Values.WCIValue_Inclination_MMS:
                case Values.WCIValue_Tilt:
                case Values.WCIValue_Rotation:
                    return ReturnCodes.WCI_NoError;
            }

            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retValue;

            // The receiver writes these fields under the same lock, so a read never sees a value
            // while a reply is being decoded.
            lock (m_locker)
            {
                // Validity is the connection flag at read time. The returned value is simply the
                // last one decoded, however old.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.WCIValue_Distance:
                        retValue = m_valDistanceMain;
                        break;

                    case Values.WCIValue_Inclination_MMS:
                        retValue = m_valInclinationL;
                        break;

                    case Values.WCIValue_Tilt:
                        retValue = m_valTilt;
                        break;

                    case Values.WCIValue_Rotation:
                        retValue = m_valRotation;
                        break;

                    // Unsupported IDs return the error value and are marked invalid.
                    default:
                        retValue = ValvaRiaCOMM.ERR_RETVALUE;
                        IsValid = false;
                        break;
                }
            }

            return retValue;
        }

        //        ********************
        // 
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Tilt and rotation are reported in gon. Every other ID, including inclination and
            // unsupported ones, is reported as meter.
            if (valueID == Values.WCIValue_Tilt || valueID == Values.WCIValue_Rotation)
                return MeasuringUnits.WCIUnit_GeneralGon;
            else
                return MeasuringUnits.WCIUnit_GeneralMeter;
        }

        //        ********************
        // 
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            return ReturnCodes.WCI_NotSupported;
        }



        //        ********************
        // 
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }



        //        ********************
        // 
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Both queried features, like any other function, return 0.
            switch (functionID)
            {
                //Query, on which ComPort the TCU is running
                case Functions.WCI_GetCOMPort:

                    return 0;//Rückgabe des Kommunikationsports

                //Query, if TCU is an aggregat, and which functions are running from external
                case Functions.WCI_InsideTCU:

                    return 0;//Rückgabe ob externer Pan/Tilt, etc.
            }

            return 0;
        }





        //        ********************
        // 
        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.Device, CLASS_NAME, "DEInit", "");

            return ReturnCodes.WCI_NoError;
        }


        //        ********************
        // 
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // This device does not support writing a distance.
            return ReturnCodes.WCI_NotSupported;
        }


        //        ********************
        // 
        private void CalcBCC(byte[] data)
        {
            // The checksum is the XOR of every byte except the last and is stored in the last
            // byte, which callers leave as 0. For { STX, '9', '9', ETX, 0 } it is 0x02 ^ 0x39 ^
            // 0x39 ^ 0x03 = 0x01. The array must have at least one byte.
            byte bcc = 0;

            for (int i = 0; i < data.Length - 1; i++)
                bcc ^= data[i];

            data[data.Length - 1] = bcc;
        }






        //        ********************
        // 
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // A poll is due once TickCount has passed its stored deadline. The difference is
                // taken in unchecked arithmetic so the test still works when the tick counter
                // wraps. The distance poll runs even while disconnected, so its ACK or replies can
                // set the connection flag again.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    //poll data periodically in differing timeslots
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    byte[] tmp;
                    // Both distance requests are queued back to back in this order, because the
                    // receiver builds m_valDistanceMain from the 'distance 2' reply plus the
                    // partial value left by 'distance 1'.
                    tmp = new byte[] { STX, (byte)'9', (byte)'9', ETX, 0 }; // distance 1
                    CalcBCC(tmp);
                    // The fourth argument packs the two command characters as (cmd << 8) | grp,
                    // the same key the receiver switches on; for example, '9','9' gives 0x3939.
                    // m_TelNo is incremented for every queued telegram.
                    cs.AddTelegramToQueue(tmp, 0, cTimeoutResponse, (byte)'9' << 8 | (byte)'9', m_TelNo++);

                    tmp = new byte[] { STX, (byte)'9', (byte)':', ETX, 0 }; // distance 2
                    CalcBCC(tmp);
                    cs.AddTelegramToQueue(tmp, 0, cTimeoutResponse, (byte)'9' << 8 | (byte)':', m_TelNo++);
                }

                // The remaining polls run only while connected, so after a timeout they stop until
                // a distance reply or an ACK restores the flag.
                if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetInclinationLTimer = TickCount + cInclinationLQueryTime;

                    byte[] tmp;
                    tmp = new byte[] { STX, (byte)'9', (byte)'6', ETX, 0 }; // inclination L
                    CalcBCC(tmp);
                    cs.AddTelegramToQueue(tmp, 0, cTimeoutResponse, (byte)'9' << 8 | (byte)'6', m_TelNo++);
                }

                if (unchecked(TickCount - m_GetTiltTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetTiltTimer = TickCount + cTiltQueryTime;

                    byte[] tmp; 
                    tmp = new byte[] { STX, (byte)'1', (byte)'4', ETX, 0 }; // tilt
                    CalcBCC(tmp);
                    cs.AddTelegramToQueue(tmp, 0, cTimeoutResponse, (byte)'1' << 8 | (byte)'4', m_TelNo++);
                }

                if (unchecked(TickCount - m_GetRotationTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetRotationTimer = TickCount + cRotationQueryTime;

                    byte[] tmp; 
                    tmp = new byte[] { STX, (byte)'1', (byte)'5', ETX, 0 }; // rotation
                    CalcBCC(tmp);
                    cs.AddTelegramToQueue(tmp, 0, cTimeoutResponse, (byte)'1' << 8 | (byte)'5', m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and ends this pass. Polls not yet reached keep their old
                // deadlines and are tried again on the next pass.
                clsLogging.WriteException(enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }



        //        ********************
        // 
        private void cs_evTimeout()
        {
            // A timeout increments m_Timeouts, marks the device disconnected and resets the
            // receiver, so a partly received telegram is discarded and the next STX starts afresh.
            m_Timeouts++;

            lock (m_locker)
                m_ConnectionFlag = false;

            m_RecState = 0;
        }

        //        ********************
        // 
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // The stopwatch restarts when a telegram leaves, so the response time logged in state
            // 5 runs from sending to a valid reply.
            m_ResponseTimer.Restart();
        }

        //        ********************
        // 
        private void cs_evByteArrived(byte bin)
        {
            // A reply is STX, command character, group character, four data bytes, ETX, then a
            // checksum equal to the XOR of every byte from STX through ETX. Each state consumes
            // one byte.
            switch (m_RecState)
            {
                case 0:
                    switch (bin)
                    {
                        // positive ack found
                        case ACK:
                            // An ACK alone tells clsSerial the telegram was acknowledged and
                            // counts as proof of connection.
                            cs.ACKFound = true;

                            lock (m_locker)
                                m_ConnectionFlag = true;

                            break;

                        // error from device received
                        case NACK:
                            // A NACK is logged and reported to clsSerial but leaves the connection
                            // flag unchanged.
                            clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "NAK received");
                            cs.NACKFound = true;
                            break;

                        // telegram received (STX found)
                        case STX:
                            // Seeds the running checksum with STX. Any byte other than ACK, NACK
                            // or STX is ignored in this state.
                            m_RecBCC = bin;
                            m_RecState = 1;
                            break;
                    }
                    break;

                case 1:
                    m_RecCmd = bin;
                    m_RecBCC ^= bin;
                    m_RecState = 2;
                    break;

                case 2:
                    m_RecGrp = bin;
                    m_RecBCC ^= bin;

                    // data length is fixed for the TNN500
                    m_RecDataLen = 4;

                    m_RecDataIndex = 0;
                    m_RecState = 3;
                    break;

                case 3:
                    // Data bytes are stored and folded into the checksum until four have arrived.
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    m_RecBCC ^= bin;

                    if (m_RecDataIndex == m_RecDataLen)
                        m_RecState = 4;
                    break;

                case 4:
                    // If the byte after the data is not ETX, the telegram is dropped and the
                    // receiver waits for STX again.
                    if (bin == ETX)
                    {
                        m_RecBCC ^= bin;
                        m_RecState = 5;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "wrong byte. ETX expected");
                        m_RecState = 0;
                    }
                    break;

                case 5:
                    // The checksum byte itself is not XORed in; it must equal the running value.
                    if (bin == m_RecBCC)
                    {
                        lock (m_locker)
                        {
                            // Any reply with a matching checksum marks the device connected, even
                            // one with an unknown command or data that fails to parse.
                            m_ConnectionFlag = true;

                            try
                            {
                                // This is the same key packed when queueing; for example, '1','4'
                                // gives 0x3134.
                                int cmd = (m_RecCmd << 8) | m_RecGrp;
                                switch (cmd)
                                {
                                    case (byte)'9' << 8 | (byte)'6':
                                        // Three digits are read in hundredths, negated when the
                                        // fourth byte is '-', treated as degrees and turned into
                                        // tangent times 100. Example: data "150-" gives 1.50, then
                                        // -1.50, then tan(-1.50°) * 100 ≈ -2.619.
                                        m_valInclinationL = (int.Parse(m_encoding.GetString(m_RecData, 0, 3)) ) / 100.0;
                                        if (m_RecData[3] == (byte)'-')
                                            m_valInclinationL *= -1;

                                        m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180.0)) * 100;

                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "inclination L");
                                        break;

                                    case (byte)'9' << 8 | (byte)'9':
                                        
                                        // The sign comes from the third data byte. Bytes three and
                                        // four are then set to '0', so only the first two digits
                                        // count, scaled by 1/100000. Example: "12-5" gives sign -1
                                        // and "1200" / 100000 = 0.012.
                                        m_valDistanceMainTmpSign = (m_RecData[2] == (byte)'-') ? -1 : 1;

                                        // prepare distance for calculation
                                        m_RecData[2] = (byte)'0';
                                        m_RecData[3] = (byte)'0'; 
                                        m_valDistanceMainTmp = int.Parse(m_encoding.GetString(m_RecData, 0, m_RecDataLen)) / 100000.0;

                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "distance 1");
                                        break;

                                    case (byte)'9' << 8 | (byte)':':

                                        // The four digits of this reply are read in tenths, added
                                        // to the 'distance 1' partial value, rounded to three
                                        // decimals and given the stored sign. Example: "0345" with
                                        // the values above gives 34.5 + 0.012 = 34.512, then
                                        // -34.512 m before conversion to the app unit. If
                                        // 'distance 1' was lost, the previous partial value and
                                        // sign are used.
                                        m_valDistanceMain = m_valDistanceMainTmpSign * Math.Round(int.Parse(m_encoding.GetString(m_RecData, 0, m_RecDataLen)) / 10.0 + m_valDistanceMainTmp, 3);

                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);

                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "distance 2");
                                        break;

                                    case (byte)'1' << 8 | (byte)'4':
                                        // Three digits are read as a whole number and negated when
                                        // the fourth byte is '-'. Example: "123-" gives -123,
                                        // which GetValueUnit_Instance reports in gon.
                                        m_valTilt = int.Parse(m_encoding.GetString(m_RecData, 0, 3));
                                        if (m_RecData[3] == (byte)'-')
                                            m_valTilt *= -1;

                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "tilt");
                                        break;

                                    case (byte)'1' << 8 | (byte)'5':
                                        // Rotation is decoded the same way as tilt.
                                        m_valRotation = int.Parse(m_encoding.GetString(m_RecData, 0, 3));
                                        if (m_RecData[3] == (byte)'-')
                                            m_valRotation *= -1;

                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "Rotation");
                                        break;

                                    default:
                                        // A valid telegram with an unknown command pair is only
                                        // logged.
                                        clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "unknown command: 0x" + cmd.ToString("X"));
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                // int.Parse throws on non-digit data. Decoding stops at that call,
                                // and the exception is logged with the command pair.
                                clsLogging.WriteException(enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "Command: 0x" + m_RecCmd.ToString("X") + "  " + m_RecGrp.ToString("X"), ex);
                            }

                            // These lines sit after the try/catch, so clsSerial learns a response
                            // arrived even when decoding failed, and the receiver is ready for the
                            // next STX.
                            cs.ResponseFound = true;
                            m_RecState = 0;
                        }

                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    }
                    else
                    {
                        // A checksum mismatch discards the telegram without touching the values,
                        // the connection flag or ResponseFound.
                        clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "invalid BCC: 0x" + bin.ToString("X") + ", excpected: 0x" + m_RecBCC.ToString("X"));
                        m_RecState = 0;
                    }
                    break;

                default:
                    // Any unexpected state falls back to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
