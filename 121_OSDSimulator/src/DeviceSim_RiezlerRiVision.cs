/*
 * Simulates a serial device that streams readings unasked. Once Init has opened the port at 19200
 * baud with 8 data bits, no parity and one stop bit, each DoTick call that finds the 300 ms
 * interval expired makes SendData read the current values from the caller form and queue one
 * 34-byte telegram. Values are written as sign bytes and decimal digits, one digit per byte,
 * between a leading 0x02 and a trailing 0x03. Received bytes are only logged. Timeout events from
 * the port or worker thread increment the form's m_Timeouts and clear m_ConnectionFlag.
 */
using System;
using System.Text;
using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_RiezlerRiVision : IOSDSimulators
    {
        #region definitions

        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_TYPE = TORLATIX.Core.clsLogging.enmMsgTypes.MSG;
        private const string CLASS_NAME = "DeviceSim_RiezlerRiVision.cs";
        private const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.ROBOCANA_OSD;

        private const int cTimeoutReceiver = 500;        // after xx we have to repeat the data request
        private const int cRetryCnt = 0;        // after xx timeouts the com port will be closed with event_timeout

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

        /// <summary>
        /// Forwards straight to the serial object created in the constructor.
        /// </summary>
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

        public DeviceSim_RiezlerRiVision(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new TORLATIX.MiraRio.clsSerial();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Port settings are fixed; only the COM port number comes from the caller. On failure it
        /// returns false before the form is touched or handlers are attached.
        /// </summary>
        public bool Init
        (
            int COMPort
        )
        {
            // Open Serial Port
            if (cs.Init(COMPort, 19200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim Riezler RiVision", 0) == false)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "Riezler RiVision";
            m_Caller.PanTiltMode = 1;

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
        /// Sends at most once per 300 ms of tick-timer time, and only when called. The deadline
        /// starts at 0, so the first call after Init sends; a send at 350 ms sets the next deadline
        /// to 650, a call at exactly 650 sends nothing and one at 651 sends.
        /// </summary>
        public void DoTick()
        {
            long lElapsed = m_TickTimer.ElapsedMilliseconds;

            if (lElapsed > m_GetDistMainTimer)
            {
                m_GetDistMainTimer = lElapsed + 300;
                SendData();
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Layout by index: 0 start, 1 to 7 distance, 8 to 11 pan, 12 to 14 rotation, 15 to 18
        /// pressure, 19 to 22 pressure again, 23 to 27 longitudinal and 28 to 32 transverse
        /// inclination, 33 end. Each digit is a value 0 to 9 in its own byte, not an ASCII
        /// character.
        /// </summary>
        private void SendData()
        {
            int iTemp;
            Byte[] data = new Byte[34];

            data[0] = 0x02;

            // distance
            iTemp = Convert.ToInt32(m_Caller.valDistanceMain * 100);
            // Distance is scaled to hundredths and rounded by Convert.ToInt32; byte 1 is 1 for
            // negative values and 0 otherwise, then six digit bytes hold the magnitude. Example:
            // -12.34 becomes -1234, sign byte 1, digits 0 0 1 2 3 4.
            data[1] = (Byte)((iTemp < 0) ? 1 : 0);
            if (iTemp < 0)
                iTemp = -iTemp;
            // Each step takes one digit and subtracts it back out, so the next division sees only
            // the remainder; the top digit takes the whole quotient, so it exceeds 9 from
            // 1,000,000 hundredths upwards.
            data[2] = (Byte)(iTemp / 100000);
            iTemp -= (100000 * data[2]);
            data[3] = (Byte)(iTemp / 10000);
            iTemp -= (10000 * data[3]);
            data[4] = (Byte)(iTemp / 1000);
            iTemp -= (1000 * data[4]);
            data[5] = (Byte)(iTemp / 100);
            iTemp -= (100 * data[5]);
            data[6] = (Byte)(iTemp / 10);
            iTemp -= (10 * data[6]);
            data[7] = (Byte)(iTemp);


            // pan
            iTemp = Convert.ToInt32(m_Caller.m_valPan);
            // Pan is rounded to whole units with a sign byte and three digits; for example -45
            // gives 1, 0, 4, 5.
            data[8] = (Byte)((iTemp < 0) ? 1 : 0);
            if (iTemp < 0)
                iTemp = -iTemp;
            data[9] = (Byte)(iTemp / 100);
            iTemp -= (100 * data[9]);
            data[10] = (Byte)(iTemp / 10);
            iTemp -= (10 * data[10]);
            data[11] = (Byte)(iTemp);

            // rotation
            iTemp = Convert.ToInt32(m_Caller.m_valRotation);
            // Rotation has no sign byte: negative values are sent as 0.
            if (iTemp < 0)
                iTemp = 0;
            data[12] = (Byte)(iTemp / 100);
            iTemp -= (100 * data[12]);
            data[13] = (Byte)(iTemp / 10);
            iTemp -= (10 * data[13]);
            data[14] = (Byte)(iTemp);

            // pressure
            iTemp = Convert.ToInt32(m_Caller.m_valPressure);
            // Pressure is rounded to whole units and written as four digits with no sign byte; for
            // example 1234 gives 1, 2, 3, 4.
            data[15] = (Byte)(iTemp / 1000);
            iTemp -= (1000 * data[15]);
            data[16] = (Byte)(iTemp / 100);
            iTemp -= (100 * data[16]);
            data[17] = (Byte)(iTemp / 10);
            iTemp -= (10 * data[17]);
            data[18] = (Byte)(iTemp);

            // pressure (fast)
            iTemp = Convert.ToInt32(m_Caller.m_valPressure);
            // The second pressure field is computed from the same value, so bytes 19 to 22 always
            // equal bytes 15 to 18.
            data[19] = (Byte)(iTemp / 1000);
            iTemp -= (1000 * data[19]);
            data[20] = (Byte)(iTemp / 100);
            iTemp -= (100 * data[20]);
            data[21] = (Byte)(iTemp / 10);
            iTemp -= (10 * data[21]);
            data[22] = (Byte)(iTemp);

            // inclination
            iTemp = Convert.ToInt32(m_Caller.m_valInclinationL * 10);
            // Inclination is scaled to tenths with a sign byte and four digits; for example 3.7
            // gives 37, sign 0, digits 0 0 3 7.
            data[23] = (Byte)((iTemp < 0) ? 1 : 0);
            if (iTemp < 0)
                iTemp = -iTemp;
            data[24] = (Byte)(iTemp / 1000);
            iTemp -= (1000 * data[24]);
            data[25] = (Byte)(iTemp / 100);
            iTemp -= (100 * data[25]);
            data[26] = (Byte)(iTemp / 10);
            iTemp -= (10 * data[26]);
            data[27] = (Byte)(iTemp);

            // inclination transverse
            iTemp = Convert.ToInt32(m_Caller.m_valInclinationT * 10);
            // Same tenths encoding with a sign byte as the longitudinal inclination.
            data[28] = (Byte)((iTemp < 0) ? 1 : 0);
            if (iTemp < 0)
                iTemp = -iTemp;
            data[29] = (Byte)(iTemp / 1000);
            iTemp -= (1000 * data[29]);
            data[30] = (Byte)(iTemp / 100);
            iTemp -= (100 * data[30]);
            data[31] = (Byte)(iTemp / 10);
            iTemp -= (10 * data[31]);
            data[32] = (Byte)(iTemp);


            // end
            data[33] = 0x03;

            // Each telegram takes the next number, and m_TelNo keeps rising for the lifetime of
            // the object.
            cs.AddTelegramToQueue(data, 0, 0, 0xff, m_TelNo++);
        }

        #endregion

        #region event methods

        /// <summary>
        /// Counts the timeout on the form and marks the connection lost.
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
        /// Incoming bytes are never interpreted; each one is logged in hex as a debug message,
        /// regardless of m_LoggingBK.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DINFO, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "in: " + bin.ToString("X"));
        }

        #endregion
    }
}
