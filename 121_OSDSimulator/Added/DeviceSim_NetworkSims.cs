/*
 * Simulates three inspection devices for the OSD simulator form. Two of them talk through a TCP
 * server and one through a serial port, and each reads its values from the frmGenericOSD it was
 * built with. The form calls Init once, then DoTick repeatedly, then Close. The CISCREA and DT340
 * simulators answer inside their byte-arrived handlers, while the Easysight simulator pushes a
 * frame from DoTick. LastActivityTime holds the millisecond timer at the last complete request or
 * successful send.
 */
using System;
using System.Net;
using System.Text;
using TORLATIX.Core;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
    /// <summary>
    /// CISCREA robot: a TCP server on the form's network address and port (settings "network" IPAddress, NetworkPort),
    /// the other end of 061's Device_CISCREARobot. The query "#LH$" is answered with "#LH;distance in mm;M;view direction$".
    /// </summary>
    internal class DeviceSim_CISCREARobot : IOSDSimulators
    {
        private const string CLASS_NAME = "DeviceSim_CISCREARobot";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinOSDSimulator;
        /// <summary>
        /// Guards m_LastActivityTime, which the byte handler writes and the LastActivityTime getter
        /// reads, both under this lock.
        /// </summary>
        private readonly object m_locker = new object();
        private clsNetworkTCPServer cn = new clsNetworkTCPServer();
        private frmGenericOSD m_Caller;
        /// <summary>
        /// Collects the bytes between '#' and '$'; m_InTelegram tells whether a '#' has opened a
        /// telegram.
        /// </summary>
        private StringBuilder m_Rec = new StringBuilder();
        private bool m_InTelegram;
        private bool m_LoggingBK;
        private int m_LastActivityTime;

        public bool LoggingBK { set { m_LoggingBK = value; } }
        public bool LogSerialData { set { cn.LogSerialData = value; } }
        public string InclinationUnit { get { return "°"; } }
        public int LastActivityTime { get { lock (m_locker) { return m_LastActivityTime; } } }

        public DeviceSim_CISCREARobot(frmGenericOSD caller)
        {
            m_Caller = caller;
        }

        /// <summary>
        /// The COM port argument is not used; the server listens on the form's address and network
        /// port. The pan/tilt mode is set before the connection is tried, so it stays set even when
        /// Init returns false.
        /// </summary>
        public bool Init(int COMPort)
        {
            m_Caller.PanTiltMode = THF_PanTilt.Mode.Panum;
            if (!cn.Init(m_Caller.m_IPAddress, m_Caller.m_NetworkPort))
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Init", "Init of the network connection failed.");
                return false;
            }
            m_Caller.m_VersionInfo = "CISCREA Robot";
            // The handler is attached only after a successful Init, and Close detaches it before
            // closing the server.
            cn.evByteArrived += cn_evByteArrived;
            return true;
        }

        public void Close()
        {
            cn.evByteArrived -= cn_evByteArrived;
            cn.Close();
        }

        public void DoTick() { }

        private void cn_evByteArrived(byte bin)
        {
            // A '#' always starts a fresh telegram and drops any unfinished one.
            if (bin == '#')
            {
                m_Rec.Length = 0;
                m_InTelegram = true;
            }
            else if (bin == '$' && m_InTelegram)
            {
                // A '$' ends a telegram only after a '#'. A '$' outside a telegram, and any byte
                // before the first '#', are ignored.
                m_InTelegram = false;
                lock (m_locker) { m_LastActivityTime = TimeBase.msTimer; }
                if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "cn_evByteArrived", "Data:" + m_Rec);
                // Any other request is timed and logged but gets no answer.
                if (m_Rec.ToString() == "LH")
                {
                    // Example: valDistanceMain 2.5 gives Math.Round(2500.0) = 2500, so with a pan
                    // value of 90 the reply is "#LH;2500;M;90$".
                    string answer = string.Format("#LH;{0};M;{1}$", (int)Math.Round(m_Caller.valDistanceMain * 1000.0), (int)m_Caller.m_valPan);
                    cn.Send(Encoding.ASCII.GetBytes(answer));
                }
            }
            else if (m_InTelegram)
                m_Rec.Append((char)bin);
        }
    }

    /// <summary>
    /// Easysight robot's cable reel: a TCP server on the form's network address, port 8080 (the driver's port), sending the
    /// reel frame of 061's Device_Easysight_robot every 100 ms: 0x55 0xAA, reel type, distance * 2000 as 32-bit big endian,
    /// wheel selected, six reserved bytes, checksum.
    /// </summary>
    internal class DeviceSim_Easysight_robot : IOSDSimulators
    {
        private const string CLASS_NAME = "DeviceSim_Easysight_robot";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinOSDSimulator;
        /// <summary>
        /// A fixed port, independent of the form's network port setting and of the COM port passed
        /// to Init.
        /// </summary>
        private const int cReelPort = 8080;
        private clsNetworkTCPServer cn = new clsNetworkTCPServer();
        private frmGenericOSD m_Caller;
        private int m_LastSendTime;
        private int m_LastActivityTime;

        /// <summary>
        /// The value is ignored; this simulator writes no data log.
        /// </summary>
        public bool LoggingBK { set { } }
        public bool LogSerialData { set { cn.LogSerialData = value; } }
        public string InclinationUnit { get { return "°"; } }
        public int LastActivityTime { get { return m_LastActivityTime; } }

        public DeviceSim_Easysight_robot(frmGenericOSD caller)
        {
            m_Caller = caller;
        }

        public bool Init(int COMPort)
        {
            if (!cn.Init(m_Caller.m_IPAddress, cReelPort))
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Init", "Init of the network connection failed.");
                return false;
            }
            m_Caller.m_VersionInfo = "Easysight robot";
            return true;
        }

        public void Close()
        {
            cn.Close();
        }

        public void DoTick()
        {
            // Sends at most one frame per 100 ms of the millisecond timer.
            int now = TimeBase.msTimer;
            if (now - m_LastSendTime < 100)
                return;
            m_LastSendTime = now;
            // Byte 2 (reel type) and bytes 8 to 13 stay zero; byte 7 is set to 1.
            byte[] frame = new byte[15];
            frame[0] = 0x55;
            frame[1] = 0xAA;
            // HostToNetworkOrder followed by GetBytes writes the value high byte first on any
            // host. Example: distance 1.5 gives 3000 = 0x00000BB8, stored as 00 00 0B B8 in bytes
            // 3 to 6.
            byte[] dist = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)(m_Caller.valDistanceMain * 2000.0)));
            dist.CopyTo(frame, 3);
            frame[7] = 1;
            byte sum = 0;
            // The sum is kept in a byte, so it wraps modulo 256. Header bytes 0 and 1 and the
            // checksum byte itself are not included.
            for (int i = 2; i < 14; i++) sum += frame[i];
            frame[14] = sum;
            // The activity time moves only when Send reports success.
            if (cn.Send(frame))
                m_LastActivityTime = now;
        }
    }

    /// <summary>
    /// Deep Trekker DT340: the serial end of 061's Device_DeepTrekkerDT340 (9600 8N1). Requests are ESC "[" three digits "|",
    /// answers ESC "[" the same digits ";" data "|": 100 distance, 105 rotation,tilt,lift, 106 inclination T,L in degrees,
    /// 999 protocol version.
    /// </summary>
    internal class DeviceSim_DeepTrekkerDT340 : IOSDSimulators
    {
        private const string CLASS_NAME = "DeviceSim_DeepTrekkerDT340";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinOSDSimulator;
        /// <summary>
        /// Shown in the version string and sent as the answer to request 999.
        /// </summary>
        private const int cProtocolVersion = 3;
        private readonly object m_locker = new object();
        private clsSerial cs = new clsSerial();
        private frmGenericOSD m_Caller;
        private StringBuilder m_Rec = new StringBuilder();
        /// <summary>
        /// 0 is idle, 1 follows an ESC, and 2 means inside a request after "[".
        /// </summary>
        private int m_RecState;
        private int m_TelNo;
        private int m_LastActivityTime;

        public bool LoggingBK { set { } }
        public bool LogSerialData { set { cs.LogSerialData = value; } }
        public string InclinationUnit { get { return "%"; } }
        public int LastActivityTime { get { lock (m_locker) { return m_LastActivityTime; } } }

        public DeviceSim_DeepTrekkerDT340(frmGenericOSD caller)
        {
            m_Caller = caller;
        }

        public bool Init(int COMPort)
        {
            // The COM port comes from the argument; the port runs at 9600 baud, 8 data bits, no
            // parity, one stop bit and no handshake.
            if (!cs.Init(COMPort, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim DT340", 0))
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Init", "Init of the serial port failed.");
                return false;
            }
            m_Caller.m_VersionInfo = "DT340 protocol " + cProtocolVersion;
            // The pan/tilt mode is set only after the port opens.
            m_Caller.PanTiltMode = THF_PanTilt.Mode.Digital;
            cs.evByteArrived += cs_evByteArrived;
            return true;
        }

        public void Close()
        {
            cs.evByteArrived -= cs_evByteArrived;
            cs.Close();
        }

        public void DoTick() { }

        private void cs_evByteArrived(byte bin)
        {
            // An ESC restarts the parser from any state and clears the collected digits.
            if (bin == 0x1b)
            {
                m_RecState = 1;
                m_Rec.Length = 0;
            }
            else if (m_RecState == 1 && bin == '[')
                m_RecState = 2;
            else if (m_RecState == 2 && bin == 0x7c)
            {
                // On '|' in state 2, the digits collected since "[" are answered as one request.
                // In state 1, any byte other than '[' falls to the final branch and resets the
                // parser.
                m_RecState = 0;
                lock (m_locker) { m_LastActivityTime = TimeBase.msTimer; }
                Answer(m_Rec.ToString());
            }
            else if (m_RecState == 2)
                m_Rec.Append((char)bin);
            else
                m_RecState = 0;
        }

        private void Answer(string cmd)
        {
            System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
            string data;
            // Only four requests are answered; any other one returns without a reply.
            switch (cmd)
            {
                case "100": data = m_Caller.valDistanceMain.ToString("0.00", inv); break;
                // The invariant culture keeps '.' as the decimal mark, so it cannot clash with the
                // ',' separator. Lift is always 0.
                case "105": data = string.Format(inv, "{0},{1},{2}", m_Caller.m_valRotation, m_Caller.m_valTilt, 0); break;
                // Example: an inclination of 100 % gives atan(1) = 45 degrees, sent as "45.0".
                case "106":
                    // the driver reads degrees and turns them into percent
                    data = string.Format(inv, "{0:0.0},{1:0.0}", Math.Atan(m_Caller.m_valInclinationT / 100.0) * 180.0 / Math.PI,
                        Math.Atan(m_Caller.m_valInclinationL / 100.0) * 180.0 / Math.PI);
                    break;
                case "999": data = cProtocolVersion.ToString(); break;
                default: return;
            }
            // Example: request 999 is answered with ESC "[999;3|".
            byte[] t = Encoding.ASCII.GetBytes("\x1b[" + cmd + ";" + data + "|");
            // m_TelNo goes up by one with each queued answer.
            cs.AddTelegramToQueue(t, 0, 0, 0, m_TelNo++);
        }
    }
}
