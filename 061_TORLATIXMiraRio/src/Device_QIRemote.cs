/*
 * Drives a distance device over a serial line. Init_Instance opens the port at 19200 baud and
 * wires three clsSerial events to handlers here. BackgroundTask_Instance queues a version query
 * until a version string has been received, and then queues a distance query at a fixed tick
 * interval. cs_evByteArrived parses reply frames byte by byte into m_valDistanceMain and
 * m_VersionInfo. GetValue_Instance returns the distance together with the connection flag, which
 * ACK bytes and ETX-terminated frames set and timeouts clear. SetValue_Instance turns a counter
 * distance into a write telegram.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    class Device_QIRemote : DeviceBase
    {
        const string CLASS_NAME = "QIRemote";

        /// <summary>
        /// Passed as the ACK timeout for write telegrams queued by SetDistance; queries pass 0 here
        /// and use cTimeoutResponse instead.
        /// </summary>
        const int cTimeoutACK = 200;
        const int cTimeoutResponse = 200;
        const int cRetryCnt = 3;
        /// <summary>
        /// Query intervals are counted in the units of the TickCount handed to
        /// BackgroundTask_Instance; the version interval also sets how soon an unanswered version
        /// query is repeated.
        /// </summary>
        const int cDistMainQueryTime = 120; 
        const int cVersionQueryTime = 200; 

        // now the serial protocol
        private const Byte STX = 2;
        private const Byte ETX = 3;
        private const Byte EOT = 4;
        private const Byte ACK = 6;
        private const Byte NACK = 21;
        /// <summary>
        /// Taken while a complete frame is decoded, in GetValue_Instance, and when a timeout clears
        /// the connection flag.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// Running number passed as the unique ID of each queued telegram, post-incremented at
        /// every queue call.
        /// </summary>
        private int m_TelNo = 0;
        /// <summary>
        /// Payload buffer for one frame; the data state abandons a frame that would overflow its
        /// 120 bytes.
        /// </summary>
        byte[] m_RecData = new byte[120];
        /// <summary>
        /// Receive parser state: 0 waits for ACK, NACK or STX, 1 reads the command, 2 the group, 3
        /// and 4 the two length bytes, 5 the payload, and 6 expects the closing ETX.
        /// </summary>
        int m_RecState = 0;
        int m_RecCmd = 0;
        int m_RecGrp = 0;
        int m_RecDataLen = 0;
        int m_RecIndex = 0;
        /// <summary>
        /// Restarted when a telegram goes out and read when a frame completes, giving the response
        /// time logged while m_LoggingBK is set.
        /// </summary>
        Stopwatch m_ResponseTimer = new Stopwatch();
        double m_valDistanceMain = 0;
        /// <summary>
        /// Next tick at which a distance query is due; starting at 0, the first pass queues one at
        /// once whenever TickCount is positive.
        /// </summary>
        int m_GetDistMainTimer = 0;
        int m_GetVersionTimer = 0;
        /// <summary>
        /// Stays empty until a 0xFF reply is decoded; while it is empty, the background task sends
        /// version queries instead of distance queries.
        /// </summary>
        string m_VersionInfo = "";
        bool m_LoggingBK = false;

        internal override ReturnCodes PreInit_Instance()
        {
            // UTF-16 little-endian, used to turn the version reply payload into text, so every two
            // payload bytes give one character.
            m_encoding = System.Text.Encoding.Unicode;
            return ReturnCodes.NO_ERROR;
        }

        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                // A re-init closes the old port through Shutdown before a new clsSerial is
                // created.
                Shutdown();
            }

            cs = new clsSerial();
            // 19200 baud, 8 data bits, no parity, one stop bit, no handshake; on a failed open no
            // handlers are attached and COMM_ERROR is returned.
            if (!cs.Init(m_DeviceInfo.Port, 19200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, CLASS_NAME, cRetryCnt))
            {
                return ReturnCodes.COMM_ERROR;
            }

            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            DEInit();

            return ReturnCodes.NO_ERROR;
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
                case Functions.IEID_ERRORRESET:
                case Functions.IEID_SETAPPL_DISTANCE_UNIT:
                    return ReturnCodes.NO_ERROR;
                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.IEID_ERRORRESET:
                    return DEInit(); //Error-Reset

                case Functions.IEID_SETAPPL_DISTANCE_UNIT:
                    return SetAppDistanceUnit((DistanceUnits)i1);
                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.IEID_CNTDISTANCE:
                    return ReturnCodes.NO_ERROR;

                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.IEID_CNTDISTANCE:
                    return ReturnCodes.NO_ERROR;

                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                // IsValid follows the connection flag; unknown IDs override it to false and return
                // -999999.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.IEID_CNTDISTANCE:
                        return m_valDistanceMain;

                    default:
                        IsValid = false;
                        return -999999;
                }
            }
        }


        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Every value, the distance included, reports NONE as its unit.
            return MeasuringUnits.NONE;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.IEID_CNTDISTANCE:
                    // Only the counter distance is accepted; IEID_SATDISTANCE reaches SetDistance,
                    // which rejects it before building a telegram, and CheckValueSet_Instance does
                    // not list it.
                    return SetDistance(value, false);
                case Values.IEID_SATDISTANCE:
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            return 0;
        }

        /// <summary>
        /// Sends nothing and always returns NO_ERROR, so the error reset in
        /// ExecuteFunction_Instance only reports success.
        /// </summary>
        private ReturnCodes DEInit()
        {
            return ReturnCodes.NO_ERROR;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
            {
                return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
            // Converts from the application's distance unit to the device's before encoding.
            AdjustDistanceFromAppUnit(ref newDistance);

            // The float's bytes go out in reverse of BitConverter's order; on a little-endian host
            // 1.0f gives 00 00 80 3F and is sent as 3F 80 00 00. The receive side reverses 0x30
            // replies the same way.
            var valueBytes = BitConverter.GetBytes((float)newDistance);
            var cmd = isSatDistance ? (byte)0x36 : (byte)0x30;           // either set measured distance, or set distance at inch
            var telegram = new byte[] { STX, (byte)cmd, STX, EOT, 0x00, valueBytes[3], valueBytes[2], valueBytes[1], valueBytes[0], ETX };

            // Queued with an ACK timeout and no response timeout; the telegram ID is the command
            // byte with 0x200 set, here 0x230, while queries set 0x100. NO_ERROR is returned once
            // queued, before any ACK.
            cs.AddTelegramToQueue(telegram, cTimeoutACK, 0, (int)(cmd | 0x200), m_TelNo++);
            return ReturnCodes.NO_ERROR;
        }


        //************************

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                //Query loop
                if (m_VersionInfo.Length == 0 && unchecked(TickCount - m_GetVersionTimer) > 0)
                {
                    // The next due tick is stored before queueing, so an unanswered version query
                    // repeats after cVersionQueryTime. The unchecked subtraction stays correct
                    // across TickCount wraparound: with the timer at int.MaxValue - 50 and
                    // TickCount wrapped to int.MinValue + 100, the difference is 151 and the query
                    // is due.
                    m_GetVersionTimer = TickCount + cVersionQueryTime;
                    // version
                    var telegram = new byte[] { STX, 0xFF, 0x01, 0x00, 0x00, ETX };
                    // Laid out like a zero-length frame as the receiver parses it: command 0xFF,
                    // group 0x01, length 0, then ETX; the telegram ID is 0xFF | 0x100 = 0x1FF.
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0xFF | 0x100, m_TelNo++);

                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.COMM, CLASS_NAME, "BackgrundTask", "Query version information");
                    // Returning here keeps a distance query out of the same pass while the version
                    // is still unknown.
                    return;


                }

                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    var telegram = new byte[] { STX, 0x30, 0x01, 0x00, 0x00, ETX };
                    // Same layout with command 0x30 and telegram ID 0x130; the 0x30 reply updates
                    // m_valDistanceMain.
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x130, m_TelNo++);
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.COMM, CLASS_NAME, "BackgrundTask", "", e);
            }
        }

        private void cs_evTimeout()
        {
            // Besides counting the timeout and dropping the connection flag, the parser is reset
            // so a half-received frame is discarded and the next STX starts afresh.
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

        /// <summary>
        /// Scratch buffer for reordering the four float bytes of a 0x30 reply before
        /// BitConverter.ToSingle.
        /// </summary>
        byte[] bb = new byte[4];
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:     // wait for dispatcher
                    switch (bin)
                    {
                        case ACK:
                            // An ACK alone also marks the connection as up; only STX moves the
                            // parser on, and any other byte in this state is ignored.
                            cs.ACKFound = true;
                            m_ConnectionFlag = true;
                            break;

                        case NACK:
                            cs.NACKFound = true;
                            break;

                        case STX:
                            m_RecState = 1;
                            break;
                    }
                    break;

                case 1:     // command
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;

                case 2:     // command group
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;

                case 3:     // message length low byte
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;

                case 4:     // message length high byte
                    // The length is little-endian, e.g. low 0x04 and high 0x01 give 0x104 = 260.
                    m_RecDataLen |= bin << 8;
                    m_RecIndex = 0;
                    m_RecState = m_RecDataLen == 0 ? 6 : 5;
                    break;

                case 5:     // message data
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;
                    // A length of 0 never reaches this state; such a frame goes straight to the
                    // ETX check.
                    if (m_RecIndex == m_RecDataLen)
                    {
                        m_RecState = 6;
                    }
                    // Guard against the 120-byte buffer. When it is full before the frame is
                    // complete, the frame is abandoned instead of writing past the end.
                    else if (m_RecIndex >= m_RecData.Length)
                    {
                        m_RecState = 0;
                    }
                    break;

                case 6:     // expect ETX
                    if (bin == ETX)
                    {
                        // Only a frame with ETX in the expected position is decoded; otherwise its
                        // payload is dropped.
                        m_ConnectionFlag = true;
                        if(m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                        }

                        lock (m_locker)
                        {
                            switch (m_RecCmd)
                            {
                                // Reverses the first four payload bytes, the counterpart of
                                // SetDistance's ordering, so the float reads correctly on a
                                // little-endian host; the result is then converted into the
                                // application's distance unit.
                                case 0x30:    //read distance from main encoder
                                    // got payload 'double', restore endianness
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valDistanceMain = BitConverter.ToSingle(bb, 0);
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;

                                case 0xFF:  //read software version info
                                    // Decodes exactly m_RecDataLen bytes as UTF-16; once the
                                    // result is non-empty, the background task stops querying the
                                    // version.
                                    m_VersionInfo = m_encoding.GetString(m_RecData,0,m_RecDataLen);
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "Software ID: " + m_VersionInfo);
                                    break;

                                default:
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "Unknown data arrived: " + string.Format("{0,2:X}", m_RecCmd));
                                    break;
                            }
                        }
                    }
                    // Set and followed by a parser reset whether or not the ETX matched.
                    cs.ResponseFound = true;
                    m_RecState = 0;
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }
    }
}
