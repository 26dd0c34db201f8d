/*
 * Simulates a device over TCP instead of a serial port. Init opens a server on loopback port 20000
 * and hooks the server's byte and sent events plus a worker thread's timeout event. DoTick is
 * driven from outside and pushes an ASCII distance telegram at most every 500 ms. Each incoming
 * request framed between '#' and '$' whose first ';'-separated field is "MM" gets an immediate
 * extra distance reply. The send path and the receive parser both read the caller form's values,
 * and Close unhooks the handlers that Init added before shutting the server and thread down.
 */
using System;
using System.Diagnostics;
using System.Threading;
using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_SaphiLRCCTV : IOSDSimulators 
    {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Communication;
        private const clsLogging.enmMsgTypes MSG_ERR  = clsLogging.enmMsgTypes.Error;
        private const string CLASS_NAME = "DeviceSim_SaphiLRCCTV";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Settings;

        /// <summary>
        /// Guards the connection flag and the handling of a complete request; LastActivityTime also
        /// takes it but always returns 0.
        /// </summary>
        private readonly object m_locker = new object();

        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        private int m_RecState;
        private int m_RecDataIndex;

        /// <summary>
        /// Holds the body of one framed request; if 50 body bytes arrive without the closing '$',
        /// they are dropped as an overflow.
        /// </summary>
        private byte[] m_RecData = new byte[50];
        private string m_sRecData;
        private string[] m_saRecData;

        private clsNetworkTCPServer cn;
        private bool m_ConnectionFlag;

        Stopwatch m_ResponseTimer = new Stopwatch();
        Stopwatch m_TickTimer = new Stopwatch();
        private int m_TelNo;
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);
        private WThread m_Thread = new WThread();
        private bool m_LoggingBK;
        private frmGenericOSD m_Caller;
        private long m_GetDistMainTimer;

        public bool LoggingBK { set { m_LoggingBK = value; } }
        public bool LogSerialData { set { } }
        public string InclinationUnit { get { return "°"; } }
        public int LastActivityTime { get { lock (m_locker) { return 0; } } }

        public DeviceSim_SaphiLRCCTV(frmGenericOSD caller)
        {
            m_Caller = caller;
            cn = new clsNetworkTCPServer();
        }

        public bool Init(int COMPort)
        {
            int Port = 20000;
            System.Net.IPAddress IpAdress = System.Net.IPAddress.Parse("127.0.0.1");

            this.m_Caller.m_PanTiltMode = THF_PanTilt.Mode.Panum;

            if (cn.Init(IpAdress, Port) == false)
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the network connection failed.");
                return false;
            }

            this.m_Caller.m_VersionInfo = "Saphi LRCCTV";
            cn.evByteArrived += new clsNetworkTCPServer.ByteArrivedEvent(cs_evByteArrived);
            cn.evTelegramSent += new clsNetworkTCPServer.TelegramSentEvent(cs_evTelegramSent);

            m_Thread.evTimeout += new WThread.TimeoutEvent(m_Thread_evTimeout);

            m_Thread.Start();
            m_TickTimer.Start();

            return true;
        }

        public void Close()
        {
            cn.evByteArrived -= new clsNetworkTCPServer.ByteArrivedEvent(cs_evByteArrived);
            cn.evTelegramSent -= new clsNetworkTCPServer.TelegramSentEvent(cs_evTelegramSent);
            cn.Close();

            m_Thread.evTimeout -= new WThread.TimeoutEvent(m_Thread_evTimeout);
            m_Thread.Close();
        }

        /// <summary>
        /// Example: the first call at 1 ms elapsed exceeds the initial deadline of 0, so it sends
        /// and sets the next deadline to 501 ms; sends therefore come no closer than about 500 ms
        /// apart, however often DoTick runs.
        /// </summary>
        public void DoTick()
        {
            long Time = m_TickTimer.ElapsedMilliseconds;

            if (Time > m_GetDistMainTimer)
            {
                m_GetDistMainTimer = Time + 500;
                SendDistance();
            }
            
        }

        /// <summary>
        /// While the caller's pressure value is above zero, nothing is sent and the telegram
        /// counter stays unchanged.
        /// </summary>
        private void SendDistance()
        {
            if (this.m_Caller.m_valPressure > 0.0) return;

            double data = this.m_Caller.valDistanceMain;
            // Blocks the calling thread for 100 ms before every send, including sends triggered
            // from the byte handler while m_locker is held.
            Thread.Sleep(100);
            // Example: a distance of 12.5 becomes "$d0012.500\n"; the Replace turns a comma
            // decimal separator from the current culture into a dot, so the telegram looks the
            // same under any locale.
            string TelMsg = string.Format("$d{0:0000.000}\n", data).Replace(',', '.');
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(TelMsg);
                      
            // A failing send is only logged, and the counter still advances afterwards.
            try
            {
                cn.Send(buffer);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SendDistance", "", ex);
            }
            m_TelNo++;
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
        /// Two-state parser: state 0 waits for '#', and state 1 stores bytes until '$' ends the
        /// request. A '#' that arrives in state 1 is stored as data and does not restart the frame.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch(m_RecState)
            {
                case 0: // Start Suche
                    if (bin == '#')
                    {
                        m_RecDataIndex = 0;
                        m_RecState = 1;
                    }
                    break;
                case 1: // nach weitere Bytes
                    if (bin == '$')
                    {
                        m_sRecData = System.Text.Encoding.ASCII.GetString(m_RecData, 0, m_RecDataIndex);
                        if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Special, clsCore.enmClassTypes.Settings, 
                            CLASS_NAME, "m_server_evByteArrived", "Data:" + m_sRecData);
                        // Example: the bytes "#MM;7$" give the text "MM;7", which splits into "MM"
                        // and "7"; only the first field is compared.
                        m_saRecData = m_sRecData.Split(new char[] { ';' });
                        lock (m_locker)
                        {
                            if (m_saRecData[0] == "MM")
                            {
                                if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Special, clsCore.enmClassTypes.Settings,
                                    CLASS_NAME, "m_server_evByteArrived", "Dummy data");
                                SendDistance();
                            }
                            else
                            {
                                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "m_server_evByteArrived", "unknown data");
                            }
                        }
                        m_RecState = 0;
                    }
                    else
                    {
                        m_ConnectionFlag = true;
                        m_RecData[m_RecDataIndex++] = bin;
                        // On overflow the collected bytes are abandoned and the parser waits for
                        // the next '#'.
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            clsLogging.WriteMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "m_server_evByteArrived", "Buffer overflow");
                            m_RecState = 0;
                        }
                    }
                    break;
                // Any unexpected state value falls back to waiting for '#'.
                default:
                    m_RecState = 0;
                    break;
            }            
        }
    }
}
