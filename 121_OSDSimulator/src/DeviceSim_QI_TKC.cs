/*
 * Simulates a QI TKC that pushes measurements without being asked. Each DoTick at least 500 ms
 * after the last send queues a distance telegram and an inclination telegram built from the caller
 * form. Received bytes are ignored, so there is no parser state, and the two timeout handlers only
 * count the timeout and clear the connection flag. m_TickTimer is started in Init and supplies the
 * time DoTick compares with m_GetDistMainTimer; without a successful Init it reads 0 and DoTick
 * sends nothing.
 */
using TORLATIX.MiraRio;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text;

using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace OSD_Simulator
{
    class DeviceSim_QI_TKC : IOSDSimulators
    {
        const enmMsgTypes MSG_TYPE = enmMsgTypes.mtMessages;        // Message type
        const string CLASS_NAME = "DeviceSim_QI_TKC";           // name of this class
        const enmClassTypes CLASS_TYPE = enmClassTypes.Simulator;   // static class type

        const int cTimeoutReceiver = 500;
        const int cRetryCnt = 0;

        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte EOT = 0x04;
        const byte ACK = 0x06;
        const byte NACK = 0x15;

        clsSerial cs;

        bool m_ConnectionFlag = false;
        int m_TelNo = 0;

        Encoding m_encoding = Encoding.GetEncoding(1250);

        readonly object m_locker = new object();
        byte[] m_RecData = new byte[120];
        int m_LastActivityTime = 0;
        Stopwatch m_ResponseTimer = new Stopwatch();
        Stopwatch m_TickTimer = new Stopwatch();
        bool m_LoggingBK = false;
        frmGenericOSD m_Caller;
        /// <summary>
        /// Reading of m_TickTimer, in milliseconds, after which the next pair of telegrams is due.
        /// </summary>
        long m_GetDistMainTimer = 0;
        WThread m_Thread = new WThread();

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

        public DeviceSim_QI_TKC(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        public bool Init(int COMPort)
        {
            if (!cs.Init(COMPort, 9600, Parity.None, 8, StopBits.One, Handshake.None, "sim QI TKC", 0))
            {
                WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "QI TKC";

            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            m_Thread.evTimeout += m_Thread_evTimeout;
            m_Thread.Start();
            m_TickTimer.Start();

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
        /// The next due time is set 500 ms after the current reading, not after the previous due
        /// time, so a late tick delays later sends: a tick at 730 with 700 due sets 1230.
        /// </summary>
        public void DoTick()
        {
            long timeStamp = m_TickTimer.ElapsedMilliseconds;
            if (timeStamp > m_GetDistMainTimer)
            {
                m_GetDistMainTimer = timeStamp + 500;
                SendDistance();
                SendInclinationL();
            }
        }

        /// <summary>
        /// Sends the distance times 2500, rounded, as the first three BitConverter bytes after 'B'
        /// and ETX. 1.0 gives 2500 = 0x09C4, sent as 0xC4 0x09 0x00 on little-endian machines, and
        /// any higher byte is not sent.
        /// </summary>
        void SendDistance()
        {
            int distVal = (int)Math.Round(m_Caller.valDistanceMain * 2500);

            byte[] d = BitConverter.GetBytes(distVal);

            byte[] data = new byte[] { (byte)'B', ETX, d[0], d[1], d[2] };
            cs.AddTelegramToQueue(data, 0, 0, 0x4203, m_TelNo++);

            // Each send counts as activity for LastActivityTime, since no replies are received.
            m_LastActivityTime = TimeBase.msTimer;
        }

        /// <summary>
        /// Packs inclination L in tenths as BCD: abIL[0] holds tens in the high nibble and units in
        /// the low nibble, and abIL[1] holds hundreds with bit 4 as the negative flag. Example:
        /// -12.3 gives 123, so abIL[0] = 0x23 and abIL[1] = 0x11, sent as abIL[1] then abIL[0]. A
        /// thousands digit is dropped.
        /// </summary>
        void SendInclinationL()
        {
            int intVal = (int)Math.Round(m_Caller.m_valInclinationL * 10);

            bool isNeg = intVal < 0;
            if (isNeg)
                intVal = -intVal;

            // Pan passes through clsMath.Clamp with bounds -127 and 127, and only its first
            // BitConverter byte is sent. Rotation uses bounds 0 and 359 and is sent as its low
            // byte plus bit 8, so on little-endian machines 300 = 0x012C goes out as 0x2C, 0x01.
            int pan = (int)clsMath.Clamp(m_Caller.m_valPan, -127, 127);
            int rotation = (int)clsMath.Clamp(m_Caller.m_valRotation, 0, 359);

            byte[] abPan = BitConverter.GetBytes(pan);
            byte[] abRotation = BitConverter.GetBytes(rotation);

            byte[] abIL = new byte[4];
            abIL[0] = (byte)(intVal % 10);
            intVal /= 10;
            abIL[0] |= (byte)((intVal % 10) << 4);
            intVal /= 10;
            abIL[1] = (byte)(intVal % 10);
            abIL[1] |= (byte)(isNeg ? 0x10 : 0);

            byte[] data = new byte[] { (byte)'A', 0x05, abIL[1], abIL[0], abPan[0], abRotation[0], (byte)(abRotation[1] & 0x01) };
            cs.AddTelegramToQueue(data, 0, 0, 0x3105, m_TelNo++);

            m_LastActivityTime = TimeBase.msTimer;
        }

        /// <summary>
        /// Counts the timeout and marks the link down; there is no partial frame to discard.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
        }

        private void cs_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        private void cs_evByteArrived(byte bin)
        {
        }
    }
}
