/*
 * Simulates a device that pushes its readings unprompted over a serial link at 9600 baud, 8 data
 * bits, no parity, one stop bit, as ASCII telegrams. Init opens the port, sets the form's version
 * text, attaches the serial and WThread events and starts the tick stopwatch; Close detaches them
 * again before closing port and thread. The owner must call DoTick repeatedly: once more than 500
 * ms have passed since the last burst, it queues seven telegrams built from the form's current
 * values. Incoming bytes are only logged, never answered.
 */
using System;
using System.Text;

using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.MiraRio;

using OSDDefinitions;

namespace OSD_Simulator
{
    internal class DeviceSim_JTKanda : IOSDSimulators
    {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Error;
        private const string CLASS_NAME = "DeviceSim_JTKands";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinOSDSimulator;

        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        private clsSerial cs;

        private bool m_ConnectionFlag;
        private int m_TelNo;

        /// <summary>
        /// Turns each formatted telegram string, including its STX and ETX characters, into the
        /// bytes queued on the port.
        /// </summary>
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);

        private readonly object m_locker = new object();

        private Stopwatch m_ResponseTimer = new Stopwatch();
        private Stopwatch m_TickTimer = new Stopwatch();
        private WThread m_Thread = new WThread();

        private bool m_LoggingBK;
        public bool LoggingBK
        {
            set { m_LoggingBK = value; }
        }

        public bool LogSerialData
        {
            set { cs.LogSerialData = value; }
        }

        public string InclinationUnit
        {
            get {
                return "°";
            }
        }

        private frmGenericOSD m_Caller;

        public DeviceSim_JTKanda(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        /// <summary>
        /// STX and ETX bracket every telegram this class sends.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;  // End of Transmission
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        ////////////////////////////////////////////////////////////////////////////////
        // Functions
        public bool Init(int COMPort)
        {
            // On failure the method returns false before any handler is attached or the stopwatch
            // is started.
            if (!cs.Init(COMPort, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim JT Kands", 0))
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "JT Kanda";

            cs.evByteArrived += new TORLATIX.MiraRio.clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new TORLATIX.MiraRio.clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new TORLATIX.MiraRio.clsSerial.TimeoutEvent(cs_evTimeout);
            m_Thread.evTimeout += new WThread.TimeoutEvent(m_Thread_evTimeout);

            m_Thread.Start();
            m_TickTimer.Start();

            return true;
        }
        public void Close()
        {
            // Each handler is removed with a new delegate instance; C# matches delegates by target
            // and method, so the handlers from Init are the ones removed.
            cs.evByteArrived -= new TORLATIX.MiraRio.clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent -= new TORLATIX.MiraRio.clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout -= new TORLATIX.MiraRio.clsSerial.TimeoutEvent(cs_evTimeout);
            cs.Close();

            m_Thread.evTimeout -= new WThread.TimeoutEvent(m_Thread_evTimeout);
            m_Thread.Close();
        }

        public int LastActivityTime
        {
            get
            {
                lock (m_locker)
                {
                    // Always reports 0, whatever traffic has passed.
                    return 0;
                }
            }
        }


        /// <summary>
        /// Stopwatch time in milliseconds after which the next burst is due; starting at 0 makes
        /// the first DoTick after Init send at once.
        /// </summary>
        private long m_GetDistMainTimer;

        public void DoTick()
        {
            long CurTime = m_TickTimer.ElapsedMilliseconds;

            // The strict comparison means bursts are at least 500 ms apart plus up to one tick
            // period: with ticks every 100 ms starting at 100, sends happen at 100, 700 and 1300
            // ms.
            if (CurTime > m_GetDistMainTimer)
            {
                m_GetDistMainTimer = CurTime + 500;
                SendDistance();
                SendInclinationL();
                SendPanAndRotation();
            }
        }

        private void SendDistance()
        {
            // Main distance ×100, rounded by Convert.ToInt32 and padded to five digits: 12.34 →
            // 1234 → STX "W0;01234" ETX. A negative keeps its sign before the padding ("-01234"),
            // and a value over 99999 simply gets more digits.
            int dist = Convert.ToInt32(m_Caller.valDistanceMain * 100);
            byte[] TransmitBytes = m_encoding.GetBytes(string.Format("{0}W0;{1:00000}{2}", (char)STX, dist, (char)ETX));
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 1, m_TelNo++);

            // Same layout under code W3 for the lateral distance.
            dist = Convert.ToInt32(m_Caller.valDistanceLat * 100);
            TransmitBytes = m_encoding.GetBytes(string.Format("{0}W3;{1:00000}{2}", (char)STX, dist, (char)ETX));
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 2, m_TelNo++);
        }

        private void SendInclinationL()
        {
            // Inclination is scaled by 10 and padded to four digits: 2.5 → 25 → STX "N0;0025" ETX.
            int incl = Convert.ToInt32(m_Caller.m_valInclinationL * 10);
            byte[] TransmitBytes = m_encoding.GetBytes(string.Format("{0}N0;{1:0000}{2}", (char)STX, incl, (char)ETX));
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 0xD0, m_TelNo++);
        }

        private void SendPanAndRotation()
        {
            // Pan and rotation are scaled by 10 like the inclination and sent as four padded
            // digits under codes S0 and K0.
            int val = Convert.ToInt32(m_Caller.m_valPan * 10);
            byte[] TransmitBytes = m_encoding.GetBytes(string.Format("{0}S0;{1:0000}{2}", (char)STX, val, (char)ETX));
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 1, m_TelNo++);

            val = Convert.ToInt32(m_Caller.m_valRotation * 10);
            TransmitBytes = m_encoding.GetBytes(string.Format("{0}K0;{1:0000}{2}", (char)STX, val, (char)ETX));
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 1, m_TelNo++);

            // Pressure is sent unscaled, only rounded to a whole number, under code D0.
            val = Convert.ToInt32(m_Caller.m_valPressure);
            TransmitBytes = m_encoding.GetBytes(string.Format("{0}D0;{1:0000}{2}", (char)STX, val, (char)ETX));
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 1, m_TelNo++);

            // Temperature keeps one decimal through the ×10 scaling: 21.5 → 215 → "T0;0215".
            val = Convert.ToInt32(m_Caller.m_valTemperature*10);
            TransmitBytes = m_encoding.GetBytes(string.Format("{0}T0;{1:0000}{2}", (char)STX, val, (char)ETX));
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 1, m_TelNo++);
        }

        /// <summary>
        /// Both timeout handlers bump the form's timeout counter and clear the connection flag
        /// under the lock.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }
        private void cs_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        private void cs_evByteArrived(byte bin)
        {
            // Every received byte is logged in hex regardless of LoggingBK.
            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.ElapsedTime, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "in: " + bin.ToString("X"));
        }
    }
}
