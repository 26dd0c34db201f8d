/*
 * Simulates an on-screen-display unit on a serial line at 4800 baud, 8N1, driven one received byte
 * at a time. cs_evByteArrived keeps its state in m_RecState. In state 0 a command byte answers a
 * distance request, starts a four-byte distance write, starts text mode, or announces one
 * measurement byte; text mode writes characters to the caller's overlay and handles control codes
 * until 0xfc. Init places and labels the overlay fields, and DoTick, at most every 500 ms, makes
 * RequestData queue one-byte requests for the fields currently visible, so visibility toggles in
 * text mode change which requests go out.
 */
using System;
using System.Text;
using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    class DeviceSim_Robocana_OSD : IOSDSimulators
    {
        #region definitions

        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_TYPE = TORLATIX.Core.clsLogging.enmMsgTypes.MSG;
        private const string CLASS_NAME = "DeviceSim_Robocana_OSD";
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
        /// <summary>
        /// Receive state: 0 waits for a command, 1 is text mode, 100 collects distance bytes, 200
        /// expects one measurement byte for the command kept in m_RecCmd.
        /// </summary>
        private int m_RecState = 0;
        private int m_RecDataIndex = 0;
        private int m_RecCmd = 0;
        private bool m_LoggingBK = false;
        /// <summary>
        /// Shared scratch buffer: text mode uses index 0 for one character, and the distance write
        /// fills indices 0 to 3.
        /// </summary>
        private byte[] m_RecData = new byte[100];
        private frmGenericOSD m_Caller;
        /// <summary>
        /// Text cursor for overlay writes, starting at 1, 1; printable characters advance X, a
        /// carriage return sets X to 1 and moves to the next row, and the clear code resets both.
        /// </summary>
        private int m_CursorX = 1;
        private int m_CursorY = 1;
        /// <summary>
        /// Last toggled state of screen and cursor; both begin as on, so the first toggle turns
        /// each off.
        /// </summary>
        private bool m_StateScreen = true;
        private bool m_StateCursor = true;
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

        public DeviceSim_Robocana_OSD(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new TORLATIX.MiraRio.clsSerial();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Port settings are fixed apart from the COM number. On failure it returns false before
        /// the overlay is set up or handlers are attached.
        /// </summary>
        public bool Init
        (
            int COMPort
        )
        {
            // Open Serial Port
            if (cs.Init(COMPort, 4800, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim Robocana OSD", 0) == false)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "Robocana OSD";
            // Each overlay field is positioned with SetNewPos and made visible; the pressure field
            // is labelled "Volt:".
            m_Caller.ooDate.SetNewPos(25, 1);
            m_Caller.ooTime.SetNewPos(25, 2);
            m_Caller.ooDate.IsVisible = true;
            m_Caller.ooTime.IsVisible = true;
            m_Caller.ooInclinationL.SetNewPos(1, 25);
            m_Caller.ooInclinationT.SetNewPos(24, 25);
            m_Caller.ooInclinationL.sPreText = "Inc-L:";
            m_Caller.ooInclinationL.IsVisible = true;
            m_Caller.ooInclinationT.IsVisible = true;
            m_Caller.ooInclinationT.sPreText = "Inc-T:";
            m_Caller.ooTemperature.SetNewPos(1, 26);
            m_Caller.ooPressure.SetNewPos(24, 26);
            m_Caller.ooTemperature.IsVisible = true;
            m_Caller.ooTemperature.sPreText = "Temp:";
            m_Caller.ooPressure.IsVisible = true;
            m_Caller.ooPressure.sPreText = "Volt:";
            m_Caller.ooDistMain.SetNewPos(1, 27);
            m_Caller.ooDistMain.IsVisible = true;
            m_Caller.ooDistMain.sPreText = "Dist:";
            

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
        /// Requests go out at most once per 500 ms of tick time and only when DoTick is called. The
        /// first call after Init sends at once because the deadline starts at 0.
        /// </summary>
        public void DoTick()
        {
            long lElapsed = m_TickTimer.ElapsedMilliseconds;

            if (lElapsed > m_GetDistMainTimer)
            {
                m_GetDistMainTimer = lElapsed + cTimeoutReceiver;
                RequestData();
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Answers a 0xf0 request with six bytes: 0xf0, 0x44, then the distance in hundredths as a
        /// 32-bit integer in BitConverter's machine byte order. Example: 12.34 becomes 1234 =
        /// 0x000004D2, sent as D2 04 00 00 on a little-endian host.
        /// </summary>
        private void SendDistance()
        {
            Byte[] data = new Byte[6];
            Byte[] buffer;

            // distance
            buffer = BitConverter.GetBytes(Convert.ToInt32(m_Caller.valDistanceMain * 100));
            data[0] = 0xf0;
            data[1] = 0x44;
            data[2] = buffer[0];
            data[3] = buffer[1];
            data[4] = buffer[2];
            data[5] = buffer[3];

            cs.AddTelegramToQueue(data, 0, 0, 0xf0, m_TelNo++);
        }

        /// <summary>
        /// Temperature and pressure are requested together when the temperature field is visible,
        /// the two inclinations together when the longitudinal field is visible; with both hidden
        /// nothing is queued. The one-byte buffer is refilled before each request.
        /// </summary>
        private void RequestData()
        {
            Byte[] buffer = new Byte[1];

            if (m_Caller.ooTemperature.IsVisible)
            {
                // temperature
                buffer[0] = 0x31;
                cs.AddTelegramToQueue(buffer, 0, 0, 0x31, m_TelNo++);

                // pressure
                buffer[0] = 0x34;
                cs.AddTelegramToQueue(buffer, 0, 0, 0x34, m_TelNo++);
            }

            if (m_Caller.ooInclinationL.IsVisible)
            {
                // inclination longitudinal
                buffer[0] = 0x32;
                cs.AddTelegramToQueue(buffer, 0, 0, 0x32, m_TelNo++);

                // inclination transverse
                buffer[0] = 0x33;
                cs.AddTelegramToQueue(buffer, 0, 0, 0x33, m_TelNo++);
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
        /// Runs once per received byte; states that are not handled fall back to 0.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            int iTemp;

            if (m_LoggingBK)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "0x" + bin.ToString("X2"));

            switch (m_RecState)
            {
                case 0:
                    switch (bin)
                    {
                        // A distance request is answered at once, and the parser stays in state 0.
                        case 0xf0:          // request
                            SendDistance();
                            break;
                        case 0xf1:
                        case 0xf2:
                        case 0xf3:
                        case 0xf4:          // SPX
                            // The command is kept so the next byte is converted by the matching
                            // formula in state 200.
                            m_RecCmd = bin;
                            m_RecState = 200;
                            break;
                        case 0xf8:          // write distance
                            m_RecState = 100;
                            // The index is reset here so the next four bytes land in
                            // m_RecData[0..3].
                            m_RecDataIndex = 0;
                            break;
                        case 0xfb:          // write data char by char
                            m_RecState = 1;
                            break;

                        // Unknown bytes in state 0 are logged and dropped; the parser keeps
                        // waiting for a command.
                        default:
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "unexpected: 0x" + bin.ToString("X2"));
                            break;
                    }
                    break;

                case 1:         // write data as char (fb)
                    // Only codes 32 to 127 are written as text, each decoded through code page
                    // 1250, placed at the cursor, and followed by a one-column move right. Only
                    // these characters set the connection flag.
                    if ((bin >= 32) && (bin <= 127))
                    {
                        m_RecData[0] = bin;
                        m_Caller.ovlWriteText
                        (
                            m_CursorX++, m_CursorY,
                            m_encoding.GetString(m_RecData, 0, 1)
                        );

                        lock (m_locker)
                        {
                            m_ConnectionFlag = true;
                        }
                    }
                    else
                    {
                        // Codes outside 32 to 127 are control codes; those not listed below are
                        // ignored, and text mode continues.
                        switch (bin)
                        {
                            case 13:
                                m_CursorX = 1;
                                m_CursorY++;
                                break;
                            case 209:       // clear
                                m_CursorX = 1;
                                m_CursorY = 1;
                                m_Caller.ovlCLS();
                                break;
                            case 211:
                                m_StateCursor = !m_StateCursor;
                                m_Caller.ovlWriteStatusLineText("cursor: " + ((m_StateCursor) ? "on" : "off"));
                                break;
                            case 214:
                                // The transverse field follows the longitudinal one. RequestData
                                // checks only the longitudinal field, so the 0x32 and 0x33
                                // requests start or stop together.
                                m_Caller.ooInclinationL.IsVisible = !m_Caller.ooInclinationL.IsVisible;
                                m_Caller.ooInclinationT.IsVisible = m_Caller.ooInclinationL.IsVisible;
                                break;
                            case 215:
                                // Pressure follows temperature, and RequestData checks only
                                // temperature, so the 0x31 and 0x34 requests switch together.
                                m_Caller.ooTemperature.IsVisible = !m_Caller.ooTemperature.IsVisible;
                                m_Caller.ooPressure.IsVisible = m_Caller.ooTemperature.IsVisible;
                                break;
                            case 216:
                                m_Caller.ooDate.IsVisible = !m_Caller.ooDate.IsVisible;
                                break;
                            case 217:
                                m_Caller.ooTime.IsVisible = !m_Caller.ooTime.IsVisible;
                                break;
                            case 219:
                                m_StateScreen = !m_StateScreen;
                                m_Caller.ScreenOnOff(m_StateScreen);
                                m_Caller.ovlStatusLineOnOff(4, m_StateScreen);
                                break;
                            case 218:       // cd
                            case 210:       // home
                            case 212:       // block
                            case 213:       // underline
                                break;

                            // Only 0xfc (252) leaves text mode.
                            case 0xfc:      // end
                                m_RecState = 0;
                                break;
                        }
                    }
                    break;
                case 100:       // write data
                    // After the fourth byte, the integer is read in BitConverter's machine order
                    // and divided by 100. Example: D2 04 00 00 on a little-endian host gives 1234,
                    // stored as 12.34 and shown as "12.34".
                    m_RecData[m_RecDataIndex++] = bin;
                    if (m_RecDataIndex == 4)
                    {
                        m_Caller.valDistanceMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                        m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                        m_RecState = 0;
                    }
                    break;
                case 200:       // metrologylink
                    // Each value byte 0 to 255 maps linearly. For byte 100, 0xF1 gives 5.28 + 78 =
                    // 83.28, 0xF2 gives -23.662 + 18.6 = -5.062 shown as -5.06, 0xF3 gives -199.1
                    // + 110 = -89.1, and 0xF4 gives 4.8 shown as 4.80.
                    switch (m_RecCmd)
                    {
                        case 0xF1:
                            iTemp = bin;
                            m_Caller.ooTemperature.sValue = (5.28 + 0.78 * iTemp).ToString("#0.00");
                            break;
                        case 0xF2:
                            iTemp = bin;
                            m_Caller.ooInclinationL.sValue = (-23.662 + 0.186 * iTemp).ToString("#0.00");
                            break;
                        case 0xF3:
                            iTemp = bin;
                            m_Caller.ooInclinationT.sValue = (-199.1 + 1.1 * iTemp).ToString("#0.00");
                            break;
                        case 0xF4:
                            iTemp = bin;
                            m_Caller.ooPressure.sValue = (0.048 * iTemp).ToString("#0.00");
                            break;
                    }
                    // Exactly one value byte follows each 0xf1 to 0xf4 command; after it the
                    // parser waits for a command again.
                    m_RecState = 0;
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }

        #endregion
    }
}
