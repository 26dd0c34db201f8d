/*
 * Simulates a NED TNN500 on a serial port by answering five-byte request frames (STX, command
 * byte, group byte, ETX, XOR checksum) with nine-byte reply frames that carry distance,
 * inclination, tilt or rotation read from the caller form. cs_evByteArrived parses incoming bytes
 * one at a time in a small state machine. A valid frame is dispatched on (command << 8) | group to
 * a Send method, which builds the reply and queues it on the clsSerial instance. STX arms a 500 ms
 * receive timeout on m_Thread, and both timeout events clear the connection flag and send the
 * parser back to waiting for STX.
 */
using TORLATIX.MiraRio;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text;

using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace OSD_Simulator
{
    class DeviceSim_NED_TNN500 : IOSDSimulators
    {
        const enmMsgTypes MSG_TYPE = enmMsgTypes.mtMessages;        // Message type
        const string CLASS_NAME = "DeviceSim_NED_TNN500";           // name of this class
        const enmClassTypes CLASS_TYPE = enmClassTypes.Simulator;   // static class type

        /// <summary>
        /// Receive timeout in milliseconds, armed when STX starts a frame and stopped when the ETX
        /// check fails or the checksum byte arrives.
        /// </summary>
        const int cTimeoutReceiver = 500;
        const int cRetryCnt = 0;

        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte EOT = 0x04;
        const byte ACK = 0x06;
        const byte NACK = 0x15;

        /// <summary>
        /// Serial transport that queues reply telegrams and raises the byte, sent and timeout
        /// events subscribed in Init.
        /// </summary>
        clsSerial cs;

        /// <summary>
        /// Set on ACK or on a valid frame and cleared by either timeout, always under m_locker.
        /// </summary>
        bool m_ConnectionFlag = false;
        int m_TelNoIn = 0;
        int m_TelNo = 0;

        /// <summary>
        /// Parser state: 0 waits for STX, 1 for the command byte, 2 for the group byte, 3 for ETX
        /// and 4 for the checksum.
        /// </summary>
        int m_RecState = 0;
        int m_RecCmd = 0;
        int m_RecGrp = 0;
        /// <summary>
        /// Running XOR of the frame from STX through ETX, compared with the checksum byte in state
        /// 4.
        /// </summary>
        byte m_RecBCC = 0;

        /// <summary>
        /// Code page 1250 turns the digit strings of the replies into bytes, and digits and sign
        /// characters stay single ASCII bytes.
        /// </summary>
        Encoding m_encoding = Encoding.GetEncoding(1250);

        /// <summary>
        /// Guards m_LastActivityTime and m_ConnectionFlag, and also wraps the reply dispatch;
        /// LastActivityTime reads under the same lock.
        /// </summary>
        readonly object m_locker = new object();
        byte[] m_RecData = new byte[120];
        int m_LastActivityTime = 0;
        Stopwatch m_ResponseTimer = new Stopwatch();
        bool m_LoggingBK = false;
        frmGenericOSD m_Caller;
        WThread m_Thread = new WThread();
        /// <summary>
        /// Distance captured when the first half is requested, so both reply halves come from the
        /// same reading even if the form value changes between the two requests.
        /// </summary>
        double m_DistanceToSend;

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

        public DeviceSim_NED_TNN500(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        /// <summary>
        /// Opens the port at 9600 baud, 8 data bits, no parity, one stop bit and no handshake. On
        /// failure it logs and returns false before any handler is attached or the thread is
        /// started.
        /// </summary>
        public bool Init(int COMPort)
        {
            if (!cs.Init(COMPort, 9600, Parity.None, 8, StopBits.One, Handshake.None, "sim NED TNN500", 0))
            {
                WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "NED TNN500";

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
            // The handlers are detached before the port closes, so these events no longer reach
            // this instance.
            cs.Close();

            m_Thread.evTimeout -= m_Thread_evTimeout;
            m_Thread.Close();
        }

        /// <summary>
        /// Empty because this device sends nothing on its own: every reply is triggered by a
        /// request frame in cs_evByteArrived.
        /// </summary>
        public void DoTick()
        {
        }

        /// <summary>
        /// Writes the XOR of every byte except the last into the last byte, STX included, which is
        /// the same rule cs_evByteArrived checks on incoming frames. For STX, '9', '6', ETX:
        /// 0x02^0x39=0x3B, ^0x36=0x0D, ^0x03=0x0E.
        /// </summary>
        void CalcBCC(byte[] data)
        {
            byte sum = 0;
            for (int i = 0; i < data.Length - 1; i++) // last byte is placeholder for the Bcc..
            {
                sum ^= data[i];
            }
            data[data.Length - 1] = sum;
        }

        /// <summary>
        /// Encodes m_DistanceToSend in thousandths as six zero-padded digits and sends them in two
        /// replies. false sends the first four digits under ':' ':', and true sends the last two
        /// digits and the sign under ':' '9'. Example: 12.3456 gives 12346, i.e. "012346", so false
        /// sends '0','1','2','3' and true sends '4','6','+'.
        /// </summary>
        void SendDistance(bool isHighPart)
        {
            int val = (int)Math.Round(m_DistanceToSend * 1000);
            byte sign;

            if (val < 0)
            {
                val *= -1;
                sign = (byte)'-';
            }
            else
            {
                sign = (byte)'+';
            }

            byte[] radamt = m_encoding.GetBytes(val.ToString("000000"));

            if (isHighPart)
            {
                byte[] data = { STX, (byte)':', (byte)'9', radamt[4], radamt[5], sign, (byte)'9', ETX, 0x00 };
                CalcBCC(data);
                // The telegram id matches the reply's two command bytes, ':' = 0x3A and '9' =
                // 0x39.
                cs.AddTelegramToQueue(data, 0, 0, 0x3A39, m_TelNo++);
                return;
            }
            else
            {
                byte[] data = { STX, (byte)':', (byte)':', radamt[0], radamt[1], radamt[2], radamt[3], ETX, 0x00 };
                CalcBCC(data);
                cs.AddTelegramToQueue(data, 0, 0, 0x3A3A, m_TelNo++);
            }
        }

        /// <summary>
        /// Sends inclination L in hundredths as three digits plus a sign under ':' '6', with the
        /// magnitude capped at 999. 1.5 gives "150" '+', while -12.0 gives 1200, which is sent as
        /// "999" '-'.
        /// </summary>
        void SendInclinationL()
        {
            int val = (int)Math.Round(m_Caller.m_valInclinationL * 100);
            byte sign;

            if (val < 0)
            {
                val *= -1;
                sign = (byte)'-';
            }
            else
            {
                sign = (byte)'+';
            }

            if (val > 999)
                val = 999;

            byte[] angle = m_encoding.GetBytes(val.ToString("000"));

            byte[] data = { STX, (byte)':', (byte)'6', angle[0], angle[1], angle[2], sign, ETX, 0 };
            CalcBCC(data);
            cs.AddTelegramToQueue(data, 0, 0, 0x3A36, m_TelNo++);
        }

        void SendTilt()
        {            
            // The cast truncates toward zero, so -7.8 is sent as "007". The sign byte comes from
            // the uncast value, so -0.5 is sent as "000" with '-'.
            int val = (int)m_Caller.m_valPan;

            if (val < 0)
            {
                val *= -1;
            }

            byte[] angle = m_encoding.GetBytes(val.ToString("000"));

            byte[] data = { STX, (byte)'2', (byte)'4', angle[0], angle[1], angle[2], (byte)(m_Caller.m_valPan < 0 ? '-' : '+'), ETX, 0 };
            CalcBCC(data);
            cs.AddTelegramToQueue(data, 0, 0, 0x3234, m_TelNo++);
        }

        /// <summary>
        /// Same layout and truncation as SendTilt, reporting m_valRotation under '2' '5'.
        /// </summary>
        void SendRotation()
        {
            int val = (int)m_Caller.m_valRotation;

            if (val < 0)
            {
                val *= -1;
            }

            byte[] angle = m_encoding.GetBytes(val.ToString("000"));

            byte[] data = { STX, (byte)'2', (byte)'5', angle[0], angle[1], angle[2], (byte)(m_Caller.m_valRotation < 0 ? '-' : '+'), ETX, 0 };
            CalcBCC(data);
            cs.AddTelegramToQueue(data, 0, 0, 0x3235, m_TelNo++);
        }

        void SendDummyData(byte cmd1, byte cmd2)
        {
            byte[] dat = new byte[9] { 0x02, cmd1, cmd2, (byte)'0', (byte)'1', (byte)'2', (byte)'3', ETX, 0x00 };
            CalcBCC(dat);
            cs.AddTelegramToQueue(dat, 0, 0, (m_RecCmd << 8) | m_RecGrp, m_TelNo++);
        }

        /// <summary>
        /// Receive timeout from m_Thread: it counts the timeout on the caller, marks the link down
        /// and drops any partial frame, so the next byte must be STX.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
            m_RecState = 0;
        }

        /// <summary>
        /// Timeout reported by the serial layer, handled the same way as a receive timeout.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        /// <summary>
        /// Consumes one byte per call. In state 0, ACK and NACK are passed to the serial layer and
        /// ACK also counts as activity, STX starts a frame, and any other byte is logged and
        /// dropped. The command and group bytes are accepted unchecked; only ETX and the checksum
        /// are verified.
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
                                // Measures the time from STX to the checksum byte for the optional
                                // log in state 4.
                                m_ResponseTimer.Restart();
                                m_Thread.SetTimeout(cTimeoutReceiver);
                                m_RecState = 1;
                                // The checksum starts with STX itself, matching CalcBCC.
                                m_RecBCC = bin;
                                return;
                            }
                        default:
                            {
                                WriteForcedMsg(enmMsgTypes.mtDebug, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "unexpected: 0x" + bin.ToString("X"));
                                return;
                            }
                    }

                case 1:
                    m_RecCmd = bin;
                    m_RecBCC ^= bin;
                    m_RecState = 2;
                    return;

                case 2:
                    m_RecGrp = bin;
                    m_RecBCC ^= bin;
                    m_RecState = 3;
                    return;

                case 3:
                    if (bin != ETX)
                    {
                        WriteForcedMsg(enmMsgTypes.mtDebug, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "wrong byte. ETX expected");
                        // A missing ETX stops the timeout and discards the frame with no reply and
                        // no ResponseFound.
                        m_Thread.StopTimeout();
                        m_RecState = 0;
                        return;
                    }
                    m_RecBCC ^= bin;
                    m_RecState = 4;
                    return;

                case 4:
                    m_Thread.StopTimeout();
                    if (m_LoggingBK)
                        WriteForcedMsg(enmMsgTypes.mtDebug, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    // On a checksum mismatch the frame is logged and dropped with no reply, and
                    // ResponseFound stays unset.
                    if (bin != m_RecBCC)
                    {
                        WriteForcedMsg(enmMsgTypes.mtMessage, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "invalid BCC: 0x" + m_RecBCC.ToString("X"));
                        m_RecState = 0;
                        return;
                    }

                    lock (m_locker)
                    {
                        m_LastActivityTime = TimeBase.msTimer;
                        m_ConnectionFlag = true;
                        m_TelNoIn++;

                        // Example: the request '9','6' gives 0x3936 and a reply under ':' '6'.
                        // Codes not listed get no reply but still set ResponseFound.
                        int x = (m_RecCmd << 8) | m_RecGrp;
                        switch (x)
                        {
                            case (0x3936):  // WinkelL
                                SendInclinationL();
                                break;

                            case (0x3939):  // DistHigh
                                // The snapshot is taken only here, so a 0x393A request uses
                                // whatever was last captured, which is 0 before the first 0x3939.
                                m_DistanceToSend = m_Caller.valDistanceMain;
                                SendDistance(false);
                                break;

                            case (0x393A):  // DistLow
                                SendDistance(true);
                                break;

                            case (0x3134): // Neigung
                                SendTilt();
                                break;

                            case (0x3135): // Drehung
                                SendRotation();
                                break;

                            default:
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
