/*
 * Simulates the robot side on a serial line at 4800 baud, 8N1. Each received byte 0x31 to 0x34 is
 * a request, and cs_evByteArrived answers it by queueing one byte that encodes the current
 * temperature, longitudinal or transverse inclination, or pressure from the caller form. These
 * encodings invert the linear formulas that DeviceSim_Robocana_OSD applies to its 0xF1 to 0xF4
 * value bytes. Nothing is sent unprompted, because DoTick only moves its deadline. Timeouts
 * increment the form's m_Timeouts and clear m_ConnectionFlag.
 */
using System;
using System.Text;
using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_Robocana_Robot : IOSDSimulators
    {
        #region definitions

        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_TYPE = TORLATIX.Core.clsLogging.enmMsgTypes.MSG;
        private const string CLASS_NAME = "DeviceSim_Robocana_Robot";
        private const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.ROBOCANA_OSD;

        private const int cTimeoutReceiver = 500;        // after xx we have to repeat the data request
        private const int cRetryCnt = 0;        // after xx timeouts the com port will be closed with event_timeout

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        private readonly object m_locker = new object();
        private Encoding m_encoding = Encoding.GetEncoding(1250);

        #endregion

        #region private properties

        private TORLATIX.MiraRio.clsSerial cs;
        private bool m_ConnectionFlag;
        Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        Stopwatch m_TickTimer = new System.Diagnostics.Stopwatch();
        WThread m_Thread = new WThread();
        private int m_TelNo = 0;
        private int m_RecState = 0;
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
                cs.LogSerialData = value;
            }
        }

        public string InclinationUnit => "°";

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

        public DeviceSim_Robocana_Robot(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new TORLATIX.MiraRio.clsSerial();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Port settings are fixed apart from the COM number; on failure it returns false before
        /// any handler is attached.
        /// </summary>
        public bool Init
        (
            int COMPort
        )
        {
            // Open Serial Port
            if (cs.Init(COMPort, 4800, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim Robocana Robot", 0) == false)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "Robocana Robot";

            // attach events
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
            // detach events
            cs.evByteArrived -= new TORLATIX.MiraRio.clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent -= new TORLATIX.MiraRio.clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout -= new TORLATIX.MiraRio.clsSerial.TimeoutEvent(cs_evTimeout);
            cs.Close();
            m_Thread.evTimeout -= new WThread.TimeoutEvent(m_Thread_evTimeout);
            m_Thread.Close();
        }

        /// <summary>
        /// Only moves the deadline 500 ms forward; no telegram is queued from here.
        /// </summary>
        public void DoTick()
        {
            long lElapsed = m_TickTimer.ElapsedMilliseconds;

            if (lElapsed > m_GetDistMainTimer)
            {
                m_GetDistMainTimer = lElapsed + cTimeoutReceiver;
            }
        }

        #endregion

        #region event methods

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
        /// Runs once per received byte. m_RecState is never set to anything but 0, so every byte is
        /// read as a command, and bytes other than 0x31 to 0x34 get no answer.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            int iTemp;
            // A fresh one-byte buffer per received byte carries the reply.
            Byte[] buffer = new Byte[1];

            if (m_LoggingBK)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "0x" + bin.ToString("X2"));

            switch (m_RecState)
            {
                default:
                    m_RecState = 0;
                    break;

                case 0:     // waiting for command
                    switch (bin)
                    {
                        case 0x31:      // temperature
                            // Inverts 5.28 + 0.78 times the byte: 83.28 gives (83.28 - 5.28) /
                            // 0.78 = 100. Convert.ToInt32 rounds to the nearest integer.
                            iTemp = Convert.ToInt32((m_Caller.m_valTemperature - 5.28) / 0.78);
                            // In an unchecked context the cast keeps only the low 8 bits, so
                            // results outside 0 to 255 wrap; 378, for example, would go out as
                            // 122.
                            buffer[0] = (byte)iTemp;
                            cs.AddTelegramToQueue(buffer, 0, 0, 0x31, m_TelNo++);
                            break;
                        case 0x32:      // inclination longitudinal
                            // Inverts -23.662 + 0.186 times the byte: -5.062 gives 18.6 / 0.186 =
                            // 100.
                            iTemp = Convert.ToInt32((m_Caller.m_valInclinationL + 23.662) / 0.186);
                            buffer[0] = (byte)iTemp;
                            cs.AddTelegramToQueue(buffer, 0, 0, 0x32, m_TelNo++);
                            break;
                        case 0x33:      // inclination transverse
                            // Inverts -199.1 + 1.1 times the byte: 0 gives 199.1 / 1.1 = 181.
                            iTemp = Convert.ToInt32((m_Caller.m_valInclinationT + 199.1) / 1.1 );
                            buffer[0] = (byte)iTemp;
                            cs.AddTelegramToQueue(buffer, 0, 0, 0x33, m_TelNo++);
                            break;
                        case 0x34:      // pressure
                            // Pressure is divided by 100 before inverting 0.048 times the byte:
                            // 1200 gives 12 / 0.048 = 250.
                            iTemp = Convert.ToInt32((m_Caller.m_valPressure / 100.0) / 0.048 );
                            buffer[0] = (byte)iTemp;
                            cs.AddTelegramToQueue(buffer, 0, 0, 0x34, m_TelNo++);
                            break;
                    }
                    break;
            }
        }

        #endregion
    }
}
