/*
 * Simulates a Pipetronics robot on a serial port at 19200 baud, using frames of STX, command byte,
 * data-length byte, that many data bytes and ETX, with no checksum. cs_evByteArrived parses bytes
 * one at a time. On a complete frame it answers version (0x01) and main-distance (0x02) queries
 * with queued reply frames, applies a set-distance command (0x03) to the caller form with ACK or
 * NACK, and answers any other command with NACK. STX arms a 500 ms receive timeout on m_Thread,
 * and either timeout event clears the connection flag and resets the parser.
 */
using TORLATIX.MiraRio;
using System;
using System.Diagnostics;
using System.Text;

using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace OSD_Simulator
{
    class DeviceSim_Pipetronics_Robot : IOSDSimulators
    {
        const enmMsgTypes MSG_TYPE = enmMsgTypes.mtMessages;        // Message type
        const string CLASS_NAME = "DeviceSim_Pipetronics_Robot";           // name of this class
        const enmClassTypes CLASS_TYPE = enmClassTypes.Simulator;   // static class type

        /// <summary>
        /// Receive timeout in milliseconds, armed on STX and stopped at ETX, on a wrong closing
        /// byte or on buffer overflow.
        /// </summary>
        const int cTimeoutReceiver = 500;
        const int cRetryCnt = 0;

        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte ACK = 0x06;
        const byte NACK = 0x15;

        clsSerial cs;

        bool m_ConnectionFlag = false;
        int m_TelNoIn = 0;
        int m_TelNo = 0;

        /// <summary>
        /// Parser state: 0 waits for STX, 1 for the command, 2 for the data length, 3 for data
        /// bytes and 4 for ETX.
        /// </summary>
        int m_RecState = 0;
        int m_RecCmd = 0;
        /// <summary>
        /// Data length taken from the frame, 0 to 255; m_RecIndex counts the data bytes stored so
        /// far.
        /// </summary>
        int m_RecDataLen = 0;
        int m_RecIndex = 0;

        Encoding m_encoding = Encoding.Default;

        /// <summary>
        /// Guards m_LastActivityTime and m_ConnectionFlag and wraps command handling;
        /// LastActivityTime reads under it.
        /// </summary>
        readonly object m_locker = new object();
        /// <summary>
        /// Holds the data bytes of the current frame; the overflow check in state 3 keeps writes
        /// within its 120 bytes.
        /// </summary>
        byte[] m_RecData = new byte[120];
        int m_LastActivityTime = 0;
        Stopwatch m_ResponseTimer = new Stopwatch();
        bool m_LoggingBK = false;
        frmGenericOSD m_Caller;
        WThread m_Thread = new WThread();

        byte[] bb = new byte[4];

        /// <summary>
        /// Logging on/off toggle for measurement background logging routines.
        /// </summary>
        public bool LoggingBK
        {
            set
            {
                m_LoggingBK = value;
            }
        }
        /// <summary>
        /// Enables / disables serial port data logging.
        /// </summary>
        public bool LogSerialData
        {
            set
            {
                cs.LogSerialData = value;
            }
        }
        public string InclinationUnit
        {
            get
            {
                return "°";
            }
        }

        /// <summary>
        /// Time of last activity on serial port. Used to decide wheater reconnect must happend.
        /// </summary>
        public int LastActivityTime
        {
            get
            {
                lock (m_locker)
                {
                    return m_LastActivityTime;
                }
            }
        }

        public DeviceSim_Pipetronics_Robot(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        /// <summary>
        /// Opens the port at 19200 baud, 8N1, without handshake. If that fails, nothing is attached
        /// and false is returned.
        /// </summary>
        public bool Init(int COMPort)
        {
            if (!cs.Init(COMPort, 19200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim Pipetronics Robot", 0))
            {
                WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "n.a.";

            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            m_Thread.evTimeout += m_Thread_evTimeout;
            m_Thread.Start();

            return true;
        }

        public void Close()
        {
            cs.evByteArrived -= cs_evByteArrived;
            cs.evTelegramSent -= cs_evTelegramSent;
            cs.evTimeout -= cs_evTimeout;
            cs.Close();

            m_Thread.evTimeout -= m_Thread_evTimeout;
            m_Thread.Close();
        }

        /// <summary>
        /// Empty because the robot simulator sends only in answer to received frames.
        /// </summary>
        public void DoTick()
        {
        }

        /// <summary>
        /// Sends the main distance in hundredths as four BitConverter bytes under command 0x02 with
        /// length 4; true sends nothing. The cast truncates toward zero, so 12.345 gives 1234 and
        /// -1.239 gives -123.
        /// </summary>
        void SendDistance(bool isLatDistance)
        {
            if (isLatDistance)
                return;
            byte[] abb = BitConverter.GetBytes((int)(m_Caller.valDistanceMain * 100));
            byte[] telegram = new byte[] {STX, 0x02, 0x04, abb[0], abb[1], abb[2], abb[3], ETX};
            cs.AddTelegramToQueue(telegram, 0, 0, 0x02, m_TelNo++);
        }

        /// <summary>
        /// Answers the version query with five fixed data bytes, and the length byte 0x05 must
        /// match their count.
        /// </summary>
        void SendVersion()
        {
            byte[] data = { STX, 0x01, 0x05, 3, 1, 2, 3, 4, ETX };
            cs.AddTelegramToQueue(data, 0, 0, 0x02, m_TelNo++);
        }

        /// <summary>
        /// Receive timeout: counts it on the caller, marks the link down and drops any partial
        /// frame.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
            m_RecState = 0;
        }

        /// <summary>
        /// Serial-layer timeout, handled the same way as a receive timeout.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Consumes one byte per call. In state 0, ACK is recorded as activity, NACK is passed to
        /// the serial layer, STX starts a frame, and other bytes are logged and ignored.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    switch (bin)
                    {
                        case ACK:
                            {
                                cs.ACKFound = true;
                                lock (m_locker)
                                {
                                    m_LastActivityTime = TimeBase.msTimer;
                                    m_ConnectionFlag = true;
                                }
                                return;
                            }
                        case NACK:
                            {
                                cs.NACKFound = true;
                                return;
                            }
                        case STX:
                            {
                                m_Thread.SetTimeout(cTimeoutReceiver);
                                m_RecState = 1;
                                return;
                            }
                        default:
                            {
                                WriteForcedMsg(enmMsgTypes.mtDebug, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "unexpected: 0x" + bin.ToString("X"));
                                return;
                            }
                    }

                case 1: // cmd 
                    m_RecCmd = bin;
                    m_RecState = 2;
                    return;

                case 2: // anzahl databytes
                    m_RecDataLen = bin;
                    // A zero length skips the data state, so STX, cmd, 0, ETX is a complete frame.
                    if (m_RecDataLen > 0)
                    {
                        m_RecIndex = 0;
                        m_RecState = 3;
                        return;
                    }
                    else
                    {
                        m_RecState = 4;
                    }
                    return;

                case 3: // data bytes
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;
                    if (m_RecIndex == m_RecDataLen)
                    {
                        m_RecState = 4;
                    }
                    // This check runs after the completion check, so a 120th data byte resets the
                    // parser even when it completes the frame; frames with up to 119 data bytes
                    // are accepted.
                    if (m_RecIndex >= m_RecData.Length)
                    {
                        WriteForcedMsg(enmMsgTypes.mtDebug, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "buffer overflow");
                        m_Thread.StopTimeout();
                        m_RecState = 0;
                        return;
                    }
                    return;

                case 4:
                    // A wrong closing byte stops the timeout and sets ResponseFound without acting
                    // on the command or replying.
                    if (bin != ETX)
                    {
                        WriteForcedMsg(enmMsgTypes.mtMessage, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "ETX expected; got: 0x" + bin.ToString("X"));
                        m_Thread.StopTimeout();
                        cs.ResponseFound = true;
                        m_RecState = 0;
                        return;
                    }
                    m_Thread.StopTimeout();

                    lock (m_locker)
                    {
                        m_LastActivityTime = TimeBase.msTimer;
                        m_ConnectionFlag = true;
                        m_TelNoIn++;

                        // Every command either queues a reply frame or sends ACK or NACK directly,
                        // and ResponseFound is set afterwards.
                        switch (m_RecCmd)
                        {
                            case (0x01):  // VersionAbfragen
                                SendVersion();
                                break;

                            case (0x02):  // HauptDistanzAbfragen
                                SendDistance(false);
                                break;

                            case (0x03):  // HauptDistanzSetzen
                                // The first four data bytes are read as a little-endian Int32 in
                                // hundredths, the inverse of SendDistance. A frame with fewer than
                                // four data bytes is answered with NACK.
                                if (m_RecDataLen < 4)
                                {
                                    cs.SendACKNACK(NACK);
                                    break;
                                }
                                // Example: data bytes 0xD2 0x04 0x00 0x00 give 1234, so the
                                // distance becomes 12.34 and the form shows "12.34".
                                m_Caller.valDistanceMain = (double)BitConverter.ToInt32(m_RecData, 0) / 100;
                                m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                                WriteForcedMsg(enmMsgTypes.mtMessages, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "Set main distance: ");
                                cs.SendACKNACK(ACK);
                                break;

                            default:
                                WriteForcedMsg(enmMsgTypes.mtMessage, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "Unknown cmd arrived: " + String.Format("0x{0,2:X}", m_RecCmd));
                                cs.SendACKNACK(NACK);
                                break;
                        }
                        cs.ResponseFound = true;
                        m_RecState = 0;
                    }
                    return;
                default:
                    // Any other state falls back to waiting for STX.
                    m_RecState = 0;
                    return;
            }
        }
    }
}
