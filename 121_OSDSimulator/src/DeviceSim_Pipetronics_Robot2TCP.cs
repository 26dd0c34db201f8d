/*
 * Simulates a device behind a local TCP server. cs_evByteArrived assembles incoming bytes one at a
 * time into STX, command, length, data, ETX telegrams, and a complete telegram with command 1 is
 * answered through SendVersionInfo on the same server. Init opens the server, wires the handlers
 * and starts the worker thread and tick timer; Close removes them and shuts both down, so Init
 * must run first. Parser progress is kept in m_RecState and the other m_Rec* fields between byte
 * events. Timeout events count into the caller's m_Timeouts and clear m_ConnectionFlag.
 */
using System;
using System.Threading;
using System.Text;
using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_Pipetronics_Robot2TCP : IOSDSimulators
    {
        #region definitions

        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_TYPE = TORLATIX.Core.clsLogging.enmMsgTypes.MSG;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_ERR = TORLATIX.Core.clsLogging.enmMsgTypes.SENSORERROR;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_WARN = TORLATIX.Core.clsLogging.enmMsgTypes.SENSORWARNING;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_DINFO = TORLATIX.Core.clsLogging.enmMsgTypes.DINFO;
        private const string CLASS_NAME = "DeviceSim_Pipetronics_Robot2TCP";
        private const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.ROBOT2TCP;

        private const int cTimeoutReceiver = 500;        // after xx we have to repeat the data request
        private const int cRetryCnt = 0;        // after xx timeouts the com port will be closed with event_timeout

        /// <summary>
        /// Frame delimiters: requests parsed by cs_evByteArrived and the reply built by
        /// SendVersionInfo both start with STX and end with ETX.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        #endregion

        #region private properties

        /// <summary>
        /// Receive state: 0 waits for STX, 1 reads the command byte, 2 the length byte, 3 the data
        /// bytes, 4 the closing ETX; it persists across events, so a telegram may arrive split over
        /// any number of reads.
        /// </summary>
        private int m_RecState = 0;
        private int m_RecDataIndex = 0;
        private int m_RecCmd = 0;
        private int m_RecDataLen = 0;
        /// <summary>
        /// Holds up to 50 data bytes of the current telegram, although a length byte can announce
        /// up to 255.
        /// </summary>
        private byte[] m_RecData = new byte[50];
        private TORLATIX.MiraRio.clsNetworkTCPServer cn;
        private bool m_ConnectionFlag;
        private Encoding m_encoding = Encoding.GetEncoding(1250);
        private readonly object m_locker = new object();
        Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        Stopwatch m_TickTimer = new System.Diagnostics.Stopwatch();
        WThread m_Thread = new WThread();
        private int m_TelNo = 0;
        private bool m_LoggingBK = false;
        private frmGenericOSD m_Caller;
        private long m_GetDistMainTimer = 0;

        #endregion

        #region public properties

        public bool LoggingBK
        {
            set
            {
                m_LoggingBK = value;
            }
        }

        public bool LogSerialData
        {
            set
            {
            }
        }

        public string InclinationUnit => "°";

        /// <summary>
        /// Always reports 0; the lock only orders the read with the handlers that take m_locker.
        /// </summary>
        public int LastActivityTime
        {
            get
            {
                lock (m_locker)
                {
                    return 0;
                }
            }
        }

        #endregion

        #region constructor

        public DeviceSim_Pipetronics_Robot2TCP(frmGenericOSD caller)
        {
            m_Caller = caller;
            cn = new TORLATIX.MiraRio.clsNetworkTCPServer();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Opens the server before attaching handlers or starting the thread, so on failure it
        /// returns false with nothing attached or started; the caller's pan/tilt mode is set to 1
        /// in either case.
        /// </summary>
        public bool Init
        (
            int COMPort
        )
        {
            // Listens on port 12001 of the loopback address, so only clients on the same machine
            // can connect.
            int port = 12000+1;

            System.Net.IPAddress ip_address = System.Net.IPAddress.Parse("127.0.0.1");
            m_Caller.m_PanTiltMode = 1;

            // Open network server
            if (cn.Init(ip_address, port) == false)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the network connection failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "Pipetronics Robot2 TCP";

            // attach events
            cn.evByteArrived += new TORLATIX.MiraRio.clsNetworkTCPServer.ByteArrivedEvent(cs_evByteArrived);
            cn.evTelegramSent += new TORLATIX.MiraRio.clsNetworkTCPServer.TelegramSentEvent(cs_evTelegramSent);
            m_Thread.evTimeout += new WThread.TimeoutEvent(m_Thread_evTimeout);
            m_Thread.Start();

            m_TickTimer.Start();

            return true;
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates with the same target and
        /// method compare equal; handlers are detached before the server and thread are closed.
        /// </summary>
        public void Close()
        {
            // detach events
            cn.evByteArrived -= new TORLATIX.MiraRio.clsNetworkTCPServer.ByteArrivedEvent(cs_evByteArrived);
            cn.evTelegramSent -= new TORLATIX.MiraRio.clsNetworkTCPServer.TelegramSentEvent(cs_evTelegramSent);
            cn.Close();
            m_Thread.evTimeout -= new WThread.TimeoutEvent(m_Thread_evTimeout);
            m_Thread.Close();
        }

        public void DoTick()
        {
        }

        #endregion

        #region private methods

        private void SendDistance()
        {
            double v1;

            v1 = m_Caller.valDistanceMain;
            Thread.Sleep(100);

            m_TelNo++;
        }

        /// <summary>
        /// Replies in the same framing it parses: command 0x01, length 3, data bytes 1, 2, 3. A
        /// send exception is logged and swallowed, and m_TelNo is incremented whether or not the
        /// send succeeded.
        /// </summary>
        private void SendVersionInfo()
        {
            try
            {
                // STX cmd len data ETX
                byte[] info = { STX, 0x01, 0x03, 0x01, 0x02, 0x03, ETX };

                cn.Send(info);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SendVersionInfo", "", ex);
            }
            m_TelNo++;
        }

        #endregion

        #region event methods

        /// <summary>
        /// Counts the timeout on the form and marks the connection lost until the next telegram
        /// ending in ETX sets the flag again.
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
            // raised, if a request on a com port times out -> close everything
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
        /// Called once per received byte. Example: 02 01 00 03 goes from state 0 to 1 at STX,
        /// stores command 1, sees length 0 and jumps to state 4, then answers with the version
        /// telegram at ETX; 02 07 02 AA BB 03 reads two data bytes in state 3 and is accepted
        /// without a reply.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:     // waiting for start of telegram
                    if (bin == STX)
                    {
                        // Timing starts at STX, so the optional log at the end reports
                        // milliseconds from STX to the closing byte.
                        m_ResponseTimer.Restart();
                        m_RecState = 1;
                    }
                    break;
                case 1:     // waiting for command
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2:
                    // A length of 0 skips the data state; otherwise the index is reset so data
                    // fills m_RecData from position 0.
                    m_RecDataLen = bin;
                    if (m_RecDataLen > 0)
                    {
                        m_RecDataIndex = 0;
                        m_RecState = 3;
                    }
                    else
                    {
                        m_RecState = 4;
                    }
                    break;
                case 3:     // waiting for data
                    // Writes stay inside the 50-byte buffer while the index still counts every
                    // byte, so a longer telegram is consumed up to its announced length and the
                    // parser stays in step with the framing.
                    if (m_RecDataIndex < m_RecData.Length)
                        m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        m_RecState = 4;
                    }
                    break;
                case 4:     // waiting for end of telegram
                    if (bin == ETX)
                    {
                        // Any frame ending in ETX marks the client as alive, even one with an
                        // unknown command.
                        m_ConnectionFlag = true;

                        lock (m_locker)
                        {
                            // Only command 1 produces a reply; command 0x02 and every other
                            // command are accepted silently.
                            switch (m_RecCmd)
                            {
                                case 1:     // info
                                    SendVersionInfo();
                                    break;
                                case 0x02:  // getting distance
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A wrong closing byte discards the telegram with a warning; the parser
                        // does not search further for ETX.
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.SENSORWARNING, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "ETX expected; got: 0x" + bin.ToString("X"));
                    }
                    // Returns to waiting for STX whether or not ETX was seen, so the next byte
                    // must start a new telegram.
                    m_RecState = 0;
                    if (m_LoggingBK)
                    {
                        // Logged for good and bad frames alike; m_RecCmd still holds the command
                        // of the frame just finished.
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DINFO, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    }
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }

        #endregion
    }
}
