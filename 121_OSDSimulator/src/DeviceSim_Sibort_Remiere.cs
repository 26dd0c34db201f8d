/*
 * Simulates a transmit-only serial device at 38400 baud with 8 data bits, no parity and one stop
 * bit. DoTick queues a 20-byte binary frame at most every 200 ms. Six 16-bit big-endian fields in
 * that frame are filled from the caller form's distance, temperature, rotation, pan and two
 * inclinations. Incoming bytes are not parsed, only logged. Timeouts from the serial object and
 * from the worker thread add to the caller's timeout counter and clear the connection flag.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_Sibort_Remiere : IOSDSimulators 
    {

        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Communication;
        
        private const string CLASS_NAME = "DeviceSim_Sibort_Remiere";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Generic_OSD;
        
        private readonly object m_locker = new object();

        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        private clsSerial cs;
        private bool m_ConnectionFlag;
        private int m_TelNo;

        Stopwatch m_ResponseTimer = new Stopwatch();
        Stopwatch m_TickTimer = new Stopwatch();
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);
        private WThread m_Thread = new WThread();
        private bool m_LoggingBK;
        private frmGenericOSD m_Caller;
        private long m_GetDistMainTimer;


        public bool LoggingBK { set { m_LoggingBK = value; } }
        public bool LogSerialData { set { cs.LogSerialData = value; } }
        public string InclinationUnit { get { return "°";}}
        public int LastActivityTime { get { lock (m_locker) { return 0; } } }

        public DeviceSim_Sibort_Remiere(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        public bool Init(int COMPort)
        {
            // COMPort selects the port; on failure the error is logged and false is returned
            // before any handler is hooked.
            if (cs.Init(COMPort, 38400, Parity.None, 8, StopBits.One, Handshake.None, "sim Sibort_Remiere", 0) == false)
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE,
                    CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            this.m_Caller.m_VersionInfo = "Sibort_Remiere";
            m_Caller.PanTiltMode = THF_PanTilt.Mode.Panum;
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            m_Thread.evTimeout += new WThread.TimeoutEvent(m_Thread_evTimeout);

            m_Thread.Start();
            m_TickTimer.Start();

            return true;
        }

        public void Close()
        {
            cs.evByteArrived -= new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent -= new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout -= new clsSerial.TimeoutEvent(cs_evTimeout);
            cs.Close();

            m_Thread.evTimeout -= new WThread.TimeoutEvent(m_Thread_evTimeout);
            m_Thread.Close();
        }

        public void DoTick()
        {
            long Time = m_TickTimer.ElapsedMilliseconds;

            if (Time > m_GetDistMainTimer)
            {
                // Example: a tick at 1000 ms sends, and the next send waits for the first tick
                // after 1200 ms.
                m_GetDistMainTimer = Time + 200;
                SendData();
            }
            
        }

        /// <summary>
        /// A fresh template is built on every call. Bytes 0 and 1, bytes 6 and 7, and the last four
        /// bytes keep their template values; all other positions are overwritten below.
        /// </summary>
        private void SendData()
        {
            byte[] buffer = { 0xF7, 0xF7, 0x03, 0xE6, 0x00, 0x4B, 0x00, 0x00, 
                              0x01, 0x0E, 0x00, 0x41, 0x00, 0x23, 0x00, 0x00, 
                              0x00, 0x00, 0x00, 0x00 };

            // Each value is written high byte first, low byte second. Example: a distance of 12.34
            // becomes 1234 = 0x04D2, so buffer[2] = 0x04 and buffer[3] = 0xD2. Convert.ToInt32
            // rounds to the nearest integer, with halves going to even.
            int work = Convert.ToInt32(m_Caller.valDistanceMain * 100.0);
            buffer[3] = (byte)(work & 0xFF);
            work >>= 8;
            buffer[2] = (byte)(work & 0xFF);

            // Temperature, rotation and pan go out as whole numbers without scaling. Only the low
            // 16 bits are kept, so 70000 would arrive as 4464.
            work = Convert.ToInt32(m_Caller.m_valTemperature);
            buffer[5] = (byte)(work & 0xFF);
            work >>= 8;
            buffer[4] = (byte)(work & 0xFF);

            work = Convert.ToInt32(m_Caller.m_valRotation);
            buffer[9] = (byte)(work & 0xFF);
            work >>= 8;
            buffer[8] = (byte)(work & 0xFF);

            work = Convert.ToInt32(m_Caller.m_valPan);
            buffer[11] = (byte)(work & 0xFF);
            work >>= 8;
            buffer[10] = (byte)(work & 0xFF);

            // The inclinations are scaled by 10, and negative values keep their two's complement
            // low bytes: -1.5 becomes -15, which is sent as 0xFF 0xF1.
            work = Convert.ToInt32(m_Caller.m_valInclinationL * 10.0);
            buffer[13] = (byte)(work & 0xFF);
            work >>= 8;
            buffer[12] = (byte)(work & 0xFF);

            work = Convert.ToInt32(m_Caller.m_valInclinationT * 10.0);
            buffer[15] = (byte)(work & 0xFF);
            work >>= 8;
            buffer[14] = (byte)(work & 0xFF);

            // Each queued frame is tagged with the next value of m_TelNo.
            cs.AddTelegramToQueue(buffer, 0, 0, (int)0xff, m_TelNo++);
        }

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

        /// <summary>
        /// Every received byte is logged as hex without zero padding, for example "in: A" for 0x0A,
        /// whatever the LoggingBK setting.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            clsLogging.WriteForcedMsg(
                clsLogging.enmMsgTypes.Special, 
                CLASS_TYPE,
                CLASS_NAME,
                "cs_evByteArrived",
                "in: " + bin.ToString("X"));
        }
    }
}
