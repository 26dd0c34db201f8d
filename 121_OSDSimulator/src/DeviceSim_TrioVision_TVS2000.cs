/*
 * Simulates a distance-and-tilt measuring unit on a serial port. On each due tick it packs the
 * caller's distance, two inclinations, rotation and pan as BCD digits into two 9-byte telegrams
 * headed 0xFF and queues them on clsSerial. Incoming bytes go through a small state machine that
 * decodes 0xFF 0x03 frames into the caller's main distance. Timeouts from either the serial layer
 * or the WThread increment the caller's timeout count and clear m_ConnectionFlag under m_locker.
 * Init must succeed before DoTick sends at a steady rate, because Init starts the tick stopwatch
 * that paces sending.
 */
using System;
using System.Diagnostics;
using System.Text;
using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    internal class DeviceSim_TrioVision_TVS2000 : IOSDSimulators
    {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Info;
        private const string CLASS_NAME = "DeviceSim_TrioVision_TVS2000";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.COMMTest;

        /// <summary>
        /// Used by DoTick as the send period: one telegram pair every 500 ms of the tick stopwatch.
        /// </summary>
        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        private clsSerial cs;
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);

        private readonly object m_locker = new object();

        private bool m_ConnectionFlag;
        /// <summary>
        /// Incremented for each queued telegram, so each SendData call uses two numbers.
        /// </summary>
        private int m_TelNo;

        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// m_RecState is 0 while waiting for 0xFF, 1 while expecting 0x03, and 2 while collecting
        /// payload bytes; only the first 7 bytes of m_RecData are ever written.
        /// </summary>
        private int m_RecState, m_RecDataIndex;

        private Stopwatch m_ResponseTimer = new Stopwatch();
        private Stopwatch m_TickTimer = new Stopwatch();
        private WThread m_Thread = new WThread();

        private bool m_LoggingBK;
        public bool LoggingBK { set { m_LoggingBK = value; } }
        public bool LogSerialData { set { cs.LogSerialData = value; } }

        public string InclinationUnit { get { return "°"; } }

        private frmGenericOSD m_Caller;
        /// <summary>
        /// Tick-stopwatch time in ms at which the next send is due; it starts at 0, so the first
        /// DoTick after Init sends at once.
        /// </summary>
        private long m_GetDistMainTimer;

        public int LastActivityTime { get { lock (m_locker) { return 0; } } }   //no need for that for trio vision

        //--------------------------------------------------------------------------------------
        public DeviceSim_TrioVision_TVS2000(frmGenericOSD caller)
        {
            m_Caller = caller;
            // The serial object is created here, so the LogSerialData setter can be used before
            // Init.
            cs = new clsSerial();
        }

        //--------------------------------------------------------------------------------------
        public bool Init(int COMPort)
        {

            // 115200 baud, 8N1, no handshake; on failure it returns before hooking any handler or
            // starting the thread and stopwatch.
            if (!cs.Init(COMPort, 115200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim TrioVision TVS2000", cRetryCnt))
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "TrioVision TVS2000";
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            m_Thread.evTimeout += m_Thread_evTimeout;
            m_Thread.Start();

            m_TickTimer.Start();
            return true;
        }
        //--------------------------------------------------------------------------------------
        public void Close()
        {
            // Removing through a new delegate instance works because delegate equality compares
            // target and method.
            cs.evByteArrived -= new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent -= new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout -= new clsSerial.TimeoutEvent(cs_evTimeout);
            cs.Close();

            m_Thread.evTimeout -= m_Thread_evTimeout;
            m_Thread.Close();
        }

        //--------------------------------------------------------------------------------------
        public void DoTick()
        {
            long msElapsed = m_TickTimer.ElapsedMilliseconds;
            if (msElapsed >= m_GetDistMainTimer)
            {
                // The next deadline is measured from the current time, not from the old deadline.
                // Example: a tick at 1230 ms that was due at 1000 ms schedules the next send at
                // 1730 ms, so late ticks never cause bursts of catch-up sends.
                m_GetDistMainTimer = msElapsed + cTimeoutReceiver;

                SendData();
            }
        }

        //--------------------------------------------------------------------------------------
        private void SendData()
        {

            // Scaled to hundredths and rounded by Convert.ToInt32 (a .5 fraction goes to the even
            // integer). Example: 123.45 becomes 12345; a negative value is made positive and its
            // sign kept in a flag.
            int distance = Convert.ToInt32(clsMath.Clamp(m_Caller.valDistanceMain, -999.99, 999.99) * 100.0);
            bool negative = false;
            if (distance < 0)
            {
                distance = -1 * distance;
                negative = true;
            }

            byte[] msg = { 0xFF, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            // Splits off one decimal digit per step. For 12345 this gives hundreds=1, tens=2,
            // ones=3, tenths=4 and hundredths=5.
            int hundreds = distance / 10000;
            int tens = (distance - hundreds * 10000) / 1000;
            int ones = (distance - hundreds * 10000 - tens * 1000) / 100;
            int tenths = (distance - hundreds * 10000 - tens * 1000 - ones * 100) / 10;
            int hundredths = (distance - hundreds * 10000 - tens * 1000 - ones * 100 - tenths * 10);
            // Packs two digits per byte: 12345 becomes 0x12, 0x34, 0x50, leaving the low nibble of
            // the third byte free for the sign.
            byte[] send_distance = { (byte)((hundreds << 4) | tens), (byte)((ones << 4) | tenths), (byte)(hundredths << 4) };
            msg[2] = send_distance[0];
            msg[3] = send_distance[1];
            msg[4] = send_distance[2];
            // A negative distance sets bit 0 of byte 4; for -123.45 that byte becomes 0x51.
            if (negative) msg[4] |= 0x01;

            // Scaled to tenths: -12.3 becomes 123 with the negative flag set, giving digits 1, 2,
            // 3. Byte 5 = 0x01 and byte 6 = 0x23, and the sign sets bit 4, making byte 5 0x11. The
            // clamp keeps the value at most 999, so each digit fits a nibble.
            int inclination = Convert.ToInt32(clsMath.Clamp(m_Caller.m_valInclinationL, -99.9, 99.9) * 10.0);
            negative = false;
            if (inclination < 0)
            {
                inclination = -1 * inclination;
                negative = true;
            }
            ones = inclination / 100;
            tenths = (inclination - ones * 100) / 10;
            hundredths = (inclination - ones * 100 - tenths * 10);
            byte[] send_inclination = { (byte)(ones), (byte)((tenths << 4) | hundredths) };
            msg[5] = send_inclination[0];
            msg[6] = send_inclination[1];
            if (negative) msg[5] |= (1 << 4);


            // The second inclination uses the same layout in bytes 7 and 8.
            inclination = Convert.ToInt32(clsMath.Clamp(m_Caller.m_valInclinationT, -99.9, 99.9) * 10.0);
            negative = false;
            if (inclination < 0)
            {
                inclination = -1 * inclination;
                negative = true;
            }
            ones = inclination / 100;
            tenths = (inclination - ones * 100) / 10;
            hundredths = (inclination - ones * 100 - tenths * 10);
            byte[] send_array = { (byte)(ones), (byte)((tenths << 4) | hundredths) };
            msg[7] = send_array[0];
            msg[8] = send_array[1];
            if (negative) msg[7] |= (1 << 4);

            // First telegram, marked by 0x01 in byte 1, carries the distance and both
            // inclinations.
            cs.AddTelegramToQueue(msg, 0, 0, 1, m_TelNo++);


            // The second telegram reuses the same array: the 0xFF header stays, byte 1 becomes
            // 0x02, bytes 2 and 3 are fixed, and byte 8 is cleared.
            msg[1] = 0x02;
            msg[2] = 0x22;
            msg[3] = 0x00;
            msg[8] = 0x00;

            // Rotation is not scaled, only rounded to a whole number. Example: 123.4 becomes 123,
            // so byte 4 = 0x01 and byte 5 = 0x23; the sign sets bit 4 of byte 4.
            int rotation = Convert.ToInt32(clsMath.Clamp(m_Caller.m_valRotation, -999.9, 999.9));
            bool m_sendNegativeRotation = false;
            if (rotation < 0)
            {
                rotation = -1 * rotation;
                m_sendNegativeRotation = true;
            }
            ones = rotation / 100;
            tenths = (rotation - ones * 100) / 10;
            hundredths = (rotation - ones * 100 - tenths * 10);
            send_array[0] = (byte)(ones);
            send_array[1] = (byte)((tenths << 4) | hundredths);
            msg[4] = send_array[0];
            msg[5] = send_array[1];
            if (m_sendNegativeRotation) msg[4] |= (1 << 4);

            // Pan is encoded like rotation into bytes 6 and 7, with its sign in bit 4 of byte 6.
            int pan = Convert.ToInt32(clsMath.Clamp(m_Caller.m_valPan, -999.9, 999.9));
            bool m_sendNegativePan = false;
            if (pan < 0)
            {
                pan = -1 * pan;
                m_sendNegativePan = true;
            }
            ones = pan / 100;
            tenths = (pan - ones * 100) / 10;
            hundredths = (pan - ones * 100 - tenths * 10);
            send_array[0] = (byte)(ones);
            send_array[1] = (byte)((tenths << 4) | hundredths);
            msg[6] = send_array[0];
            msg[7] = send_array[1];
            if (m_sendNegativePan) msg[6] |= (1 << 4);


            cs.AddTelegramToQueue(msg, 0, 0, 2, m_TelNo++);

        }



        //--------------------------------------------------------------------------------------
        private void m_Thread_evTimeout()
        {
            // A worker-thread timeout counts as a lost connection, just like a serial timeout.
            m_Caller.m_Timeouts++;


            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }

        //--------------------------------------------------------------------------------------
        private void cs_evTimeout()
        {
            // Same effect as a thread timeout: the caller's timeout count goes up and the
            // connection flag is cleared.
            m_Caller.m_Timeouts++;


            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }
        //--------------------------------------------------------------------------------------
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        //--------------------------------------------------------------------------------------
        private void cs_evByteArrived(byte bin)
        {
            // When LoggingBK is set, every received byte is logged in hex before parsing.
            if (m_LoggingBK) clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "0x" + bin.ToString("X2"));
            switch (m_RecState)
            {
                case 0: // wait for start
                    // Bytes are discarded until a frame start of 0xFF arrives.
                    if (bin == 0xFF) m_RecState = 1;
                    break;
                case 1:
                    // Only 0x03 is accepted after the start byte. Any other byte, a second 0xFF
                    // included, is logged and sends parsing back to state 0 without being taken as
                    // a new start.
                    if (bin == 0x03)
                    {
                        m_RecDataIndex = 0;
                        m_RecState = 2;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", " Invaid command: 0x" + bin.ToString("X2"));
                        m_RecState = 0;
                    }
                        break;
                case 2:
                    // The index was reset in state 1 and the frame ends at 7 bytes, so writes stay
                    // inside the buffer.
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    if (m_RecDataIndex == 7)
                    {
                        lock (m_locker)
                        {
                            // Only the low nibbles of the first five bytes are read, as digits.
                            // Example: 0x31 0x32 0x33 0x34 0x35 gives 100 + 20 + 3 + 0.4 + 0.05 =
                            // 123.45. Bytes 5 and 6 are stored but not used.
                            double dist_val = (m_RecData[0] & 0x0F) * 100 + (m_RecData[1] & 0x0F)* 10 + (m_RecData[2] & 0x0F) + (m_RecData[3] & 0x0F) * 0.1 + (m_RecData[4] & 0x0F) * 0.01;

                            // The decoded value replaces the caller's distance, which the next
                            // SendData reads, clamps and sends back.
                            m_Caller.valDistanceMain = dist_val;
                            m_ConnectionFlag = true;
                        }
                        cs.TelReceived = true;
                        m_RecState = 0;
                    }
                    break;
                default:
                    // Any unexpected state restarts the search for a frame start.
                    m_RecState = 0;
                    break;
            }

        }
    }
}
