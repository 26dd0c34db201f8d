/*
 * Simulates a device that answers polls over a serial link at 38400 baud, 8 data bits, no parity,
 * one stop bit. Init opens the port, attaches the serial and WThread event handlers and starts the
 * thread and tick stopwatch. Close removes the same handlers before closing the port and thread.
 * Each received byte is optionally logged, and a byte equal to 'A' makes SendDistance read the
 * owning form's current values and queue one 10-byte binary reply. DoTick does nothing, so replies
 * happen only in answer to polls.
 */
using System;
using System.Text;

using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.MiraRio;

using OSDDefinitions;

namespace OSD_Simulator
{
    internal class DeviceSim_ITDV_robot : IOSDSimulators
    {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Error;
        private const string CLASS_NAME = "DeviceSim_ITDV_robot";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinOSDSimulator;

        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        private clsSerial cs;

        private bool m_ConnectionFlag;
        private int m_TelNo;

        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);

        /// <summary>
        /// Guards m_ConnectionFlag; both timeout handlers and LastActivityTime take this lock.
        /// </summary>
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

        public string InclinationUnit
        {
            get {
                return "°";
            }
        }

        private frmGenericOSD m_Caller;

        public DeviceSim_ITDV_robot(frmGenericOSD caller)
        {
            m_Caller = caller;
            cs = new clsSerial();
        }

        ////////////////////////////////////////////////////////////////////////////////
        // Functions
        public bool Init(int COMPort)
        {
            // On failure the method returns before any handler is attached, so no incoming byte
            // can trigger a reply.
            if (!cs.Init(COMPort, 38400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim ITDV robot", 0))
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
                return false;
            }

            m_Caller.m_VersionInfo = "Ibos UNDIP_V1";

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
                    // Always reports 0, whatever traffic has passed.
                    return 0;
                }
            }
        }

        public void DoTick()
        {
        }

        private void SendDistance()
        {
            byte distHighByte;
            byte distLowByte;
            byte inclXHighByte;
            byte inclXLowByte;
            byte inclYHighByte;
            byte inclYLowByte;

            byte rotationByte;
            byte panByte;

            // The value is scaled by 100 and converted to Int16, rounding any fraction.
            // Convert.ToInt16 throws OverflowException outside -32768..32767, so values beyond
            // about ±327.67 fail. BitConverter uses machine byte order, so on a little-endian host
            // number[0] is the low byte: 12.34 → 1234 = 0x04D2 → low 0xD2, high 0x04.
            byte[] number = BitConverter.GetBytes(Convert.ToInt16(m_Caller.valDistanceMain * 100));

            distHighByte = number[1];
            distLowByte = number[0];

            number = BitConverter.GetBytes(Convert.ToInt16(m_Caller.m_valInclinationL * 100));
            inclXHighByte = number[1];
            inclXLowByte = number[0];

            number = BitConverter.GetBytes(Convert.ToInt16(m_Caller.m_valInclinationT * 100));
            inclYHighByte = number[1];
            inclYLowByte = number[0];

            // The angle becomes a whole number, negatives are shifted by 360 into 0..359, and the
            // result is halved so it fits one byte: -90 → 270 → 135, and 359 → 179. Halving loses
            // odd degrees: 271 → 135.
            int sudut = Convert.ToInt16(m_Caller.m_valPan);
            if (sudut < 0) { sudut = sudut + 360; }
            sudut = sudut / 2;
            panByte = (byte)sudut;

            sudut = Convert.ToInt16(m_Caller.m_valRotation);
            if (sudut < 0) { sudut = sudut + 360; }
            sudut = sudut / 2;
            rotationByte = (byte)sudut;


            // Each 16-bit value goes low byte first, followed by rotation, pan and two zero bytes;
            // the frame has no start, end or checksum byte.
            byte[] TransmitBytes = { inclXLowByte, inclXHighByte, inclYLowByte, inclYHighByte, distLowByte, distHighByte, rotationByte, panByte, 0, 0 };

            // m_TelNo++ gives each queued telegram a new running number.
            cs.AddTelegramToQueue(TransmitBytes, 0, 0, 255, m_TelNo++);
        }

        /// <summary>
        /// Both timeout handlers bump the form's timeout counter and clear the connection flag
        /// under the lock.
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
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        private void cs_evByteArrived(byte bin)
        {
            if (m_LoggingBK)
                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.ElapsedTime, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived", "in: " + bin.ToString("X"));

            // Any other byte is ignored apart from the optional logging.
            if (bin == (byte)'A')
                SendDistance();
        }
    }
}
