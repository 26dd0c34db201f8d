/*
 * Simulates a serial device at 9600 baud with 8 data bits, no parity and one stop bit. DoTick
 * queues a comma-separated ASCII status telegram at most every 500 ms, built from the caller
 * form's distance, two inclinations and rotation. cs_evByteArrived decodes seven-byte binary
 * frames from the other side and writes the decoded distance back into the caller's main distance,
 * so that value is shared by both directions. Timeouts from the serial object and from the worker
 * thread both add to the caller's timeout counter and clear the connection flag. Init must succeed
 * before DoTick, and Close removes the handlers that Init added.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_Shenzhen_Singa : IOSDSimulators
    {

        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Communication;
        
        private const string CLASS_NAME = "DeviceSim_Shenzhen_Singa";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Generic_OSD;
        
        private readonly object m_locker = new object();

        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        private clsSerial cs;
        private bool m_ConnectionFlag;
        private int m_TelNo;
        private int m_RecState;
        private int m_RecSign;
        private int m_RecDist;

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

        public DeviceSim_Shenzhen_Singa(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        public bool Init(int COMPort)
        {
            // COMPort selects the port. On failure the error is logged and false is returned, with
            // nothing hooked and no timer started.
            if (cs.Init(COMPort, 9600, Parity.None, 8, StopBits.One, Handshake.None, "sim Shenzhen Singa",0) == false)
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, 
                    CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            this.m_Caller.m_VersionInfo = "Shenzhen Singa";
            m_Caller.PanTiltMode = THF_PanTilt.Mode.Digital;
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
                m_GetDistMainTimer = Time + 500;
                SendData();
            }
        }

        private void SendData()
        {
            // Fields are right-aligned to fixed widths: the distance and the constant 123.45 take
            // 10 characters with two decimals, and the integer fields take 4 characters each, the
            // last being the constant 321. The casts to int truncate toward zero, so 5.9 is sent
            // as 5.
            string TelMsg = string.Format(
                    "SINGA#"+
                    "{0,10:0.00}#"+
                    "{1,10:0.00}#"+
                    "{2,4}#"+
                    "{3,4}#"+
                    "{4,4}#"+
                    "{5,4}",
                m_Caller.valDistanceMain, 
                123.45,
                (int)m_Caller.m_valInclinationL,
                (int)m_Caller.m_valInclinationT,
                (int)m_Caller.m_valRotation,
                321);
            // The two replacements must run in this order. First, any culture comma in the
            // decimals becomes a dot; then the '#' placeholders become the comma delimiters.
            // Swapped, the delimiters would turn into dots. Example: distance 12.3, inclinations 5
            // and -2 and rotation 90 give "SINGA,     12.30,    123.45,   5,  -2,  90, 321".
            TelMsg = TelMsg.Replace(',', '.');
            TelMsg = TelMsg.Replace('#', ',');
            byte[] buffer = m_encoding.GetBytes(TelMsg);
            // Each queued telegram is tagged with the next value of m_TelNo.
            cs.AddTelegramToQueue(buffer, 0, 0, 0, m_TelNo++);            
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
        /// Decodes seven-byte frames: the header 0x82 0xDA 0x02, a sign byte where 1 means
        /// negative, a hundreds byte, a units byte, and a final byte whose value is ignored. In
        /// states 1 and 2, a mismatching byte drops back to state 0 without being tested as a new
        /// 0x82.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Communication, CLASS_TYPE, 
                CLASS_NAME, "cs_evByteArrived", "0x" + bin.ToString("X2"));
            switch (m_RecState)
            {
                case 0:
                    if (bin == 0x82)
                        m_RecState = 1;
                    break;
                case 1:
                    if (bin == 0xda)
                        m_RecState = 2;
                    else
                        m_RecState = 0;
                    break;
                case 2:
                    if (bin == 0x02)
                        m_RecState = 3;
                    else
                        m_RecState = 0;
                    break;
                case 3:
                    m_RecSign = (bin == 1) ? -1 : 1;
                    m_RecState = 4;
                    break;
                case 4:
                    // The two distance bytes are combined in base 100, not as a 16-bit word.
                    // Example: 0x0C then 0x22 give 12*100+34 = 1234, published as 12.34, or as
                    // -12.34 when the sign byte was 1.
                    m_RecDist = (int)(bin * 100);
                    m_RecState = 5;
                    break;
                case 5:
                    m_RecDist += (int)bin;
                    m_RecState = 6;
                    break;
                case 6:
                    lock (m_locker)
                    {
                        m_Caller.valDistanceMain = (double)m_RecSign * (double)m_RecDist/100;
                        m_ConnectionFlag = true;
                    }
                    // Sets the serial object's TelReceived flag once a whole frame has been
                    // decoded.
                    cs.TelReceived = true;
                    m_RecState = 0;
                    break;
            }
        }
    }
}
