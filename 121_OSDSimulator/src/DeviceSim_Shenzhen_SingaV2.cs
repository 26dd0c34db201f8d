/*
 * A second Singa serial simulator, with the same port settings and the same seven-byte binary
 * receive decoder that writes a signed distance back into the caller form. It differs in the
 * outgoing telegram. That telegram is sent at most every 150 ms, has no padding, carries the tilt
 * value as a fifth numeric field and ends with a trailing delimiter. It also keeps no connection
 * flag: timeouts from the serial object and from the worker thread only add to the caller's
 * timeout counter. Init must succeed before DoTick, and Close unhooks what Init hooked.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_Shenzhen_SingaV2 : IOSDSimulators
    {

        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Communication;
        
        /// <summary>
        /// This class name is the same one the first Singa simulator uses, so log entries from both
        /// appear under one name.
        /// </summary>
        private const string CLASS_NAME = "DeviceSim_Shenzhen_Singa";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Generic_OSD;
        
        private readonly object m_locker = new object();

        private const int cRetryCnt = 0;

        private clsSerial cs;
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

        public DeviceSim_Shenzhen_SingaV2(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        public bool Init(int COMPort)
        {
            // COMPort selects the port; on failure the error is logged and false is returned, with
            // no handlers hooked and no timers started.
            if (cs.Init(COMPort, 9600, Parity.None, 8, StopBits.One, Handshake.None, "sim Shenzhen Singa", 0) == false)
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
                // Example: a tick at 1000 ms sends, and the next send waits for the first tick
                // after 1150 ms.
                m_GetDistMainTimer = Time + 150;
                SendData();
            }
        }

        private void SendData()
        {
            // The fields use default formatting without a width, so the telegram length varies
            // with the values. The second field is the fixed text 123.45, and the four int casts
            // truncate toward zero.
            string TelMsg = string.Format(
                    "SINGA#"+
                    "{0}#"+
                    "123.45#"+
                    "{1}#"+
                    "{2}#"+
                    "{3}#"+
                    "{4}#",                
                m_Caller.valDistanceMain, 
                (int)m_Caller.m_valInclinationL,
                (int)m_Caller.m_valInclinationT,
                (int)m_Caller.m_valRotation,
                (int)m_Caller.m_valTilt);
            // The order matters here too: culture commas become dots before '#' becomes the
            // delimiter. Example: distance 12.5, inclinations 3 and -1, rotation 90 and tilt 0
            // give "SINGA,12.5,123.45,3,-1,90,0,", where the trailing comma comes from the final
            // '#'.
            TelMsg = TelMsg.Replace(',', '.');
            TelMsg = TelMsg.Replace('#', ',');
            byte[] buffer = m_encoding.GetBytes(TelMsg);
            // Each queued telegram is tagged with the next value of m_TelNo.
            cs.AddTelegramToQueue(buffer, 0, 0, 0, m_TelNo++);            
        }

        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;
        }

        private void cs_evTimeout()
        {
            m_Caller.m_Timeouts++;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            
        }

        /// <summary>
        /// Frame layout: the header 0x82 0xDA 0x02, a sign byte (1 means negative), a hundreds
        /// byte, a units byte, and one ignored byte that completes the frame. A header mismatch
        /// resets the parser to state 0.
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
                    // Example: the bytes 0x01, 0x00, 0x05 after the header give sign -1 and
                    // 0*100+5, which is published as -0.05.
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
