/*
 * Simulates a device that speaks a binary request/response protocol over a serial link at 115200
 * baud, 8 data bits, no parity, one stop bit. Bytes from the port drive the state machine in
 * cs_evByteArrived, which collects STX, command, read/write flag, length, data, two unchecked
 * bytes and ETX. A complete frame is dispatched on its command byte to update the owning form or
 * to queue a reply through one of the Send methods, all of which build STX, id, length byte,
 * little-endian payload, a 255 byte and ETX. The WThread timeout armed at each STX discards a
 * half-received frame. DoTick does nothing, so every reply is triggered by a request.
 */
using System;
using System.Text;

using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.MiraRio;

using OSDDefinitions;

namespace OSD_Simulator
{
    internal class DeviceSim_itv_HD_DE : IOSDSimulators
    {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Error;
        private const string CLASS_NAME = "DeviceSim_itv_HD_DE";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinOSDSimulator;

        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        /// <summary>
        /// These are the values the receiver compares against; the Send methods frame their replies
        /// with OSD_Constants.STX and ETX instead.
        /// </summary>
        private const int STX = 2;
        private const int ETX = 3;

        private clsSerial cs;

        private bool m_ConnectionFlag;
        private int m_TelNo;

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

        private frmGenericOSD m_Caller;

        /// <summary>
        /// Set to TimeBase.msTimer each time a frame ends with ETX; it is written and read under
        /// m_locker.
        /// </summary>
        private int m_LastActivityTime;

        public DeviceSim_itv_HD_DE(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        ////////////////////////////////////////////////////////////////////////////////
        // Functions
        public bool Init(int COMPort)
        {
            // On failure the method returns false before any handler is attached, so nothing is
            // received or answered.
            if (!cs.Init(COMPort, 115200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim itv_HD_DE", 0))
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "????";

            m_Caller.PanTiltMode = 1;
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
            // and method, so the handlers attached in Init are the ones removed.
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
                    // Read under the same lock the receiver holds while setting it.
                    return m_LastActivityTime;
                }
            }
        }
        
        public string InclinationUnit
        {
            get {
                return "°";
            }
        }
        


        public void DoTick()
        {
        }

        /// <summary>
        /// Picks the lateral or main distance, scales it by 100 and truncates toward zero with the
        /// int cast, then sends all four bytes: 12.345 → 1234.5 → 1234 = D2 04 00 00 on a
        /// little-endian host. The chosen id also serves as the telegram id passed to the queue.
        /// </summary>
        private void SendDistance(bool isLatDistance)
        {
            byte[] number;
            byte id;

            if (isLatDistance)
            {
                number = BitConverter.GetBytes((int)(m_Caller.valDistanceLat * 100));
                id = OSD_Constants.OSD_IN_DIST_HG;
            }
            else
            {
                number = BitConverter.GetBytes((int)(m_Caller.valDistanceMain * 100));
                id = OSD_Constants.OSD_IN_DIST;
            }

            // Nine bytes in all: STX, id, length, four payload bytes, 255 and ETX.
            byte[] TransmitBytes = {  OSD_Constants.STX,
                                      id,
                                      OSD_Constants.OSD_IN_DIST_Length,
                                      number[0], number[1], number[2], number[3],
                                      (byte)(255),
                                      OSD_Constants.ETX };

            cs.AddTelegramToQueue(TransmitBytes, 0, 0, id, m_TelNo++);
        }

        /// <summary>
        /// Inclination is scaled by 10 and truncated to 16 bits, so one decimal survives: 2.57 →
        /// 25.7 → 25 = 19 00.
        /// </summary>
        private void SendInclination(bool isLatTraversal)
        {
            byte[] number;
            byte id;

            if (isLatTraversal)
            {
                number = BitConverter.GetBytes((short)(m_Caller.m_valInclinationT * 10));
                id = OSD_Constants.OSD_IN_INCL_T;
            }
            else
            {
                number = BitConverter.GetBytes((short)(m_Caller.m_valInclinationL * 10));
                id = OSD_Constants.OSD_OSD_IN_INCL_L;
            }

            byte[] TransmitBytes = { OSD_Constants.STX,
                                      id,
                                      OSD_Constants.OSD_IN_INCL_X_LENGTH,
                                      number[0], number[1],
                                      (byte)(255),
                                      OSD_Constants.ETX };

            cs.AddTelegramToQueue(TransmitBytes, 0, 0, id, m_TelNo++);
        }            

        private void SendRotation()
        {        
            // Rotation is cast straight to short, so any fraction is dropped toward zero: -45.7 →
            // -45 = 0xFFD3, sent as D3 FF.
            byte[] number = BitConverter.GetBytes((short)m_Caller.m_valRotation);
            byte[] TransmitBytes = { OSD_Constants.STX,
                                     OSD_Constants.OSD_IN_ROTATION,
                                     OSD_Constants.OSD_IN_ROTATION_LENGTH,
                                     number[0], number[1],   
                                     (byte)(255),
                                     OSD_Constants.ETX };

            cs.AddTelegramToQueue(TransmitBytes, 0, 0, OSD_Constants.OSD_IN_ROTATION, m_TelNo++);

        }

        private void SendPan()
        {
            // Pan uses the same whole-number conversion and two-byte layout as rotation.
            byte[] number = BitConverter.GetBytes((short)m_Caller.m_valPan);

            byte[] TransmitBytes = { OSD_Constants.STX,
                                     OSD_Constants.OSD_IN_PAN,
                                     OSD_Constants.OSD_IN_PAN_LENGTH,
                                     number[0], number[1],   
                                      (byte)(255),
                                      OSD_Constants.ETX };
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, OSD_Constants.OSD_IN_PAN, m_TelNo++);
        }

        private void SendPressure()
        {
            // Pressure is divided by 100 before truncation: 101325 → 1013.25 → 1013 = F5 03.
            byte[] number = BitConverter.GetBytes((short)(m_Caller.m_valPressure / 100.0));

            byte[] TransmitBytes = { OSD_Constants.STX,
                                     OSD_Constants.OSD_IN_PRESSURE,
                                     OSD_Constants.OSD_IN_PRESSURE_LENGTH,
                                     number[0], number[1],   
                                      (byte)(255),
                                      OSD_Constants.ETX };
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, OSD_Constants.OSD_IN_PRESSURE, m_TelNo++);
        }


        private void SendTemperature()
        {
            // Temperature keeps one decimal through the ×10 scaling: 21.5 → 215 = D7 00.
            byte[] number = BitConverter.GetBytes((short)(m_Caller.m_valTemperature * 10));

            byte[] TransmitBytes = { OSD_Constants.STX,
                                     OSD_Constants.OSD_IN_TEMP,
                                     OSD_Constants.OSD_IN_TEMP_LENGTH,
                                     number[0], number[1],   
                                      (byte)(255),
                                      OSD_Constants.ETX };
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, OSD_Constants.OSD_IN_TEMP, m_TelNo++);
        }

        private void SendCrawlerHeight()
        {
            // Always reports the fixed value 1234 (D2 04) rather than a value from the form.
            byte[] number = BitConverter.GetBytes((short)1234);

            byte[] TransmitBytes = { OSD_Constants.STX,
                                     OSD_Constants.OSD_IN_CRAWLER_H,
                                     OSD_Constants.OSD_IN_CRAWLER_H_LENGTH,
                                     number[0], number[1],   
                                      (byte)(255),
                                      OSD_Constants.ETX };
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, OSD_Constants.OSD_IN_CRAWLER_H, m_TelNo++);
        }


        private void SendVersion()
        {
            // Always reports 1.2.3, each part sent as a single byte.
            System.Version ver = new System.Version(1, 2, 3);

            byte[] TransmitBytes = { OSD_Constants.STX,
                                     OSD_Constants.OSD_IN_VERSION,
                                     OSD_Constants.OSD_IN_VERSION_LENGTH,
                                     (byte)ver.Major, (byte)ver.Minor, (byte)ver.Build,  
                                     (byte)(255),
                                     OSD_Constants.ETX };
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, OSD_Constants.OSD_IN_VERSION, m_TelNo++);
        }


        /// <summary>
        /// Fires when a frame started by STX is not finished within cReceiverTimeout; besides
        /// counting and clearing the connection flag, it returns the receiver to waiting for STX
        /// while holding the lock.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
                m_RecState = 0;
            }
        }
        /// <summary>
        /// The serial-port timeout counts and clears the flag but leaves the receive state as it
        /// is.
        /// </summary>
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
        /// State 0 waits for STX, 1 takes the command, 2 the read/write flag, 3 the length, 4 the
        /// data, 5 and 6 the two trailing bytes, and 7 checks for ETX.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecReadWrite;
        private int m_RecDataLen;
        /// <summary>
        /// Only state 4 writes here and nothing clears it, so bytes past the current frame's length
        /// still hold data from earlier frames.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        private int m_RecIndex;
        /// <summary>
        /// Counts frames that ended with ETX.
        /// </summary>
        private int m_TelNoIn;

        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    // Any byte other than STX is dropped while idle, so the receiver
                    // resynchronises on the next STX.
                    if (bin == STX)
                    {
                        // Arms the 500 ms receive timeout; it is stopped at the 30-byte limit or
                        // once the final byte arrives.
                        m_Thread.SetTimeout(cTimeoutReceiver);
                        m_RecState = 1;
                    }
                    break;
                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2:
                    m_RecReadWrite = bin;
                    m_RecState = 3;
                    break;
                case 3:
                    // A zero length skips the data state and goes straight to the two trailing
                    // bytes; a non-zero length restarts filling at index 0.
                    m_RecDataLen = bin;
                    m_RecIndex = 0;
                    if (m_RecDataLen > 0)
                    {
                        m_RecState = 4;
                    }
                    else
                    {
                        m_RecState = 5;
                    }
                    break;
                case 4:
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;
                    if (m_RecIndex == m_RecDataLen)
                        m_RecState = 5;
                    // The data buffer holds 120 bytes, but a frame is dropped once 30 data bytes
                    // arrive without completing it. A length of exactly 30 still completes.
                    else if (m_RecIndex >= 30)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ElapsedTime, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "buffer overflow");
                        m_Thread.StopTimeout();
                        m_RecState = 0;
                    }
                    break;
                // Both trailing bytes are consumed without being checked.
                case 5:
                    // crc high 
                    m_RecState = 6;
                    break;
                case 6:
                    // crc low 
                    m_RecState = 7;
                    break;
                case 7:
                    // Only a matching ETX marks the link as alive and dispatches the command; any
                    // other final byte drops the frame.
                    if (bin == ETX)
                    {
                        m_Thread.StopTimeout();
                        lock (m_locker)
                        {
                            //was OK
                            m_LastActivityTime = TimeBase.msTimer;
                            m_ConnectionFlag = true;

                            m_TelNoIn++;
                            // Every reply below is queued while m_locker is held.
                            switch (m_RecCmd)
                            {
                                case OSD_Constants.OSD_OUT_OSD_LOGO:
                                    {
                                        // The logo is shown when the first data byte is non-zero.
                                        m_Caller.ooLogo.IsVisible = m_RecData[0] > 0;
                                    }
                                    break;
                                case OSD_Constants.OSD_IN_DIST:
                                    {
                                        // A reading request gets the current value back; any other
                                        // flag is taken as a write carrying a little-endian Int32
                                        // ×100: D2 04 00 00 → 1234 → 12.34, displayed as "12.34".
                                        if (m_RecReadWrite == OSD_Constants.OSD_READING)
                                        {
                                            SendDistance(false);
                                        }
                                        else
                                        {
                                            double dist = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                            m_Caller.valDistanceMain = dist;
                                            m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                                        }                                        
                                    }
                                    break;
                                case OSD_Constants.OSD_IN_DIST_HG:
                                    {
                                        // Same read/write split for the lateral distance, which
                                        // updates the ooDistSat display.
                                        if (m_RecReadWrite == OSD_Constants.OSD_READING)
                                        {
                                            SendDistance(true);
                                        }
                                        else
                                        {
                                            double dist = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                            m_Caller.valDistanceLat = dist;
                                            m_Caller.ooDistSat.sValue = m_Caller.valDistanceLat.ToString("0.00");
                                        }
                                    }
                                    break;

                                // These commands get a reply whatever the read/write flag holds;
                                // their data bytes are not used.
                                case OSD_Constants.OSD_OSD_IN_INCL_L:
                                    {
                                        SendInclination(false);
                                    }
                                    break;
                                case OSD_Constants.OSD_IN_INCL_T:
                                    {
                                        SendInclination(true);
                                    }
                                    break;

                                case OSD_Constants.OSD_IN_ROTATION:
                                    SendRotation();
                                    break;
                                case OSD_Constants.OSD_IN_PAN:
                                    SendPan();
                                    break;
                                case OSD_Constants.OSD_IN_PRESSURE:
                                    SendPressure();
                                    break;
                                case OSD_Constants.OSD_IN_TEMP:
                                    SendTemperature();
                                    break;
                                case OSD_Constants.OSD_IN_CRAWLER_H:
                                    SendCrawlerHeight();
                                    break;
                                // Wheel commands are accepted and counted as activity but change
                                // nothing.
                                case OSD_Constants.OSD_OUT_WHEEL_RIGHT:
                                    break;
                                case OSD_Constants.OSD_OUT_WHEEL_LEFT:
                                    break;
                                case OSD_Constants.OSD_IN_VERSION:
                                    SendVersion();
                                    break;
                                default:
                                    // Unknown commands are logged with their hex code, and the
                                    // frame still counts as activity.
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "invalid command received: " + m_RecCmd.ToString("X"));
                                    break;
                            }
                        }
                    }
                    {
                        // This block runs after every frame that reached state 7, ETX or not. It
                        // tells the serial class a response was seen and stops the receive timeout
                        // before the receiver returns to idle.
                        cs.ResponseFound=true;
                        m_Thread.StopTimeout();
                    }
                    m_RecState = 0;
                    break;
                default:
                    // Any unexpected state value falls back to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
