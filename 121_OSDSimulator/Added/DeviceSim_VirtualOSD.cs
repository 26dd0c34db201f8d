/*
 * Plays the OSD side of a two-mailslot link: commands arrive in one slot and are drawn on the
 * form, and the form's values go out through the other. Init creates the incoming slot and
 * connects the outgoing one, the form then calls DoTick repeatedly, and Close releases the slot;
 * DoTick and SendEvent return early while m_MailSlot is null. DoTick first drains pending commands
 * through Execute, which uses ObjectOf for the overlay objects. Then, at most once per
 * cSendInterval, it calls SendValues, which passes changed values to Send. Every message starts
 * with the command as 16-bit little endian.
 */
using System;
using System.Drawing;
using System.Text;
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using ValvaRia.VideoInterfaces;

namespace OSD_Simulator
{
    /// <summary>
    /// The Virtual OSD: the other end of the COMM's Device_WCVirtualOSD (061). It reads the driver's commands from the
    /// mailslot "ValvaRiaMailSlotDataToOSD" and draws them on the form's OSD screen, and sends the form's values
    /// (distances, inclination, pan/tilt/rotation, temperature, pressure) and measurement events to
    /// "ValvaRiaMailSlotDataFromOSD". Message: command number as 16-bit little endian, then the payload.
    /// </summary>
    internal class DeviceSim_VirtualOSD : IOSDSimulators
    {
        private const string CLASS_NAME = "DeviceSim_VirtualOSD";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinOSDSimulator;
        private const string c_MailSlotDataToOSDName = "ValvaRiaMailSlotDataToOSD";
        private const string c_MailSlotDataFromOSDName = "ValvaRiaMailSlotDataFromOSD";
        /// <summary>
        /// Milliseconds between two rounds of SendValues.
        /// </summary>
        private const int cSendInterval = 100;
        /// <summary>
        /// A cap on messages per round. Values not reached go out in later rounds, because their
        /// m_LastSent entries still differ.
        /// </summary>
        private const int cMaxPerTick = 8;
        /// <summary>
        /// Milliseconds between forced resends of the main distance pair.
        /// </summary>
        private const int cKeepAlive = 500;

        /// <summary>
        /// The order matters: entry i is the command for values[i] in SendValues and for
        /// m_LastSent[i]. The first four are distances, which get a 32-bit payload plus a
        /// timestamp.
        /// </summary>
        private static readonly WCVOSDCommands[] c_ValueCommands =
        {
            WCVOSDCommands.e_Pathlen1, WCVOSDCommands.e_Pathlen1Hi, WCVOSDCommands.e_Pathlen2, WCVOSDCommands.e_Pathlen2Hi,
            WCVOSDCommands.e_Inclination, WCVOSDCommands.e_InclinationQ, WCVOSDCommands.e_Temperature, WCVOSDCommands.e_Pressure,
            WCVOSDCommands.e_Pan, WCVOSDCommands.e_Tilt, WCVOSDCommands.e_Rotation
        };

        /// <summary>The command numbers of the Virtual OSD protocol.</summary>
        internal enum WCVOSDCommands
        {
            e_SetText = 0,
            e_SetStatusText = 1,
            e_StatusOnOff = 2,
            e_Cls = 3,
            e_SetTextColor = 4,
            e_SetBackColor = 5,
            e_SetTextUTF16 = 6,
            e_SetStatusTextUTF16 = 7,
            /// <summary>
            /// Codes 100 to 116 carry values or counters rather than screen layout.
            /// </summary>
            e_Inclination = 100,
            e_Pathlen1 = 101,
            e_SetPathlen1 = 102,
            e_Pathlen2 = 103,
            e_SetPathlen2 = 104,
            e_InclinationQ = 105,
            e_Temperature = 106,
            e_Pressure = 107,
            e_SetFotoNo = 110,
            e_Pan = 113,
            e_Tilt = 114,
            e_SetVCRCounter = 115,
            e_Rotation = 116,
            e_ScreenOnOff = 1008,
            e_AutoPath1OnOff = 1002,
            e_AutoDateOnOff = 1003,
            e_AutoTimeOnOff = 1004,
            e_AutoPath1Pos = 1005,
            e_AutoDatePos = 1006,
            e_AutoTimePos = 1007,
            e_AutoPath2OnOff = 1009,
            e_AutoPath2Pos = 1010,
            e_AutoVCROnOff = 1011,
            e_AutoVCRPos = 1012,
            e_AutoFotoNoOnOff = 1013,
            e_AutoFotoNoPos = 1014,
            e_AutoField1OnOff = 1015,
            e_AutoField1Pos = 1016,
            e_MeasurementPicture = 1200,
            e_MeasurementDiameter = 1201,
            e_MeasurementDefectSurface = 1202,
            e_MeasurementDefectProjecting = 1203,
            e_MeasurementDeformation = 1204,
            /// <summary>
            /// These variants carry distances in ten-thousandths instead of hundredths.
            /// </summary>
            e_Pathlen1Hi = 2000,
            e_SetPathlen1Hi = 2001,
            e_Pathlen2Hi = 2002,
            e_SetPathlen2Hi = 2003,
            e_ExecuteFunction = 3000
        }

        private readonly object m_locker = new object();
        private clsMailslot m_MailSlot;
        /// <summary>
        /// Receive buffer for one mailslot message, reused for every read.
        /// </summary>
        private byte[] m_Data = new byte[1000];
        private frmGenericOSD m_Caller;
        private bool m_LoggingBK;
        private int m_LastActivityTime;
        private int m_LastSendTime;
        private int m_LastKeepAliveTime;
        /// <summary>
        /// One entry per c_ValueCommands. int.MinValue makes every value count as changed in the
        /// first round, so the first eight go out then and the other three in the next round.
        /// </summary>
        private readonly int[] m_LastSent = { int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue,
            int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue };

        public bool LoggingBK { set { m_LoggingBK = value; } }
        public bool LogSerialData { set { } }
        public string InclinationUnit { get { return "%"; } }
        public int LastActivityTime { get { lock (m_locker) { return m_LastActivityTime; } } }

        public DeviceSim_VirtualOSD(frmGenericOSD caller)
        {
            m_Caller = caller;
        }

        /// <summary>
        /// The COM port argument is not used. A non-zero result from CreateMailslot, or an
        /// exception, makes Init return false; after an exception m_MailSlot is null, so DoTick
        /// does nothing.
        /// </summary>
        public bool Init(int COMPort)
        {
            try
            {
                m_MailSlot = new clsMailslot();
                int result = m_MailSlot.CreateMailslot(c_MailSlotDataToOSDName);
                if (result != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Init", "CreateMailslot() returned " + result);
                    return false;
                }
                // The COMM creates its slot when it starts; until then sends reconnect (clsMailslot.SendData).
                m_MailSlot.ConnectMailslot(c_MailSlotDataFromOSDName, ".");
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Init", "", e);
                m_MailSlot = null;
                return false;
            }
            m_Caller.m_VersionInfo = "Virtual OSD";
            return true;
        }

        public void Close()
        {
            if (m_MailSlot != null)
            {
                m_MailSlot.Close();
                m_MailSlot = null;
            }
        }

        public void DoTick()
        {
            if (m_MailSlot == null)
                return;
            uint count, nextSize, len;
            // Reads while the slot reports success and a non-zero count. A failed read, or a
            // message under 2 bytes (too short for a command number), stops the loop and leaves
            // later messages for the next tick.
            while (m_MailSlot.CheckMailslot(out count, out nextSize) == 0 && count > 0)
            {
                if (m_MailSlot.ReadData(ref m_Data, out len) != 0 || len < 2)
                    break;
                // Every received command counts as activity, whether or not Execute acts on it.
                lock (m_locker) { m_LastActivityTime = TimeBase.msTimer; }
                Execute(m_Data, (int)len);
            }

            // Values are sent on every interval, whether or not any commands arrived.
            int now = TimeBase.msTimer;
            if (now - m_LastSendTime >= cSendInterval)
            {
                m_LastSendTime = now;
                SendValues(now);
            }
        }

        /// <summary>Sends a measurement event as the OSD's measuring buttons do; the simulator measures nothing, so the values are 0.</summary>
        internal void SendEvent(WCVOSDCommands cmd)
        {
            if (m_MailSlot == null)
                return;
            // 18 bytes: the command in the first two, the other sixteen left zero.
            byte[] data = new byte[18];
            data[0] = (byte)((int)cmd & 0xFF);
            data[1] = (byte)(((int)cmd >> 8) & 0xFF);
            m_MailSlot.SendData(data);
        }

        /// <summary>Carries out one command of the driver on the form's OSD screen.</summary>
        internal void Execute(byte[] data, int len)
        {
            // Little-endian command number. Example: bytes F0 03 give 240 + 3 * 256 = 1008,
            // e_ScreenOnOff. A number without a case falls to default and is ignored unless
            // ObjectOf maps it.
            WCVOSDCommands cmd = (WCVOSDCommands)(data[0] + data[1] * 256);
            if (m_LoggingBK)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "Execute", cmd.ToString());
            switch (cmd)
            {
                case WCVOSDCommands.e_SetText:
                case WCVOSDCommands.e_SetTextUTF16:
                    {
                        // X and Y are 0-based on the wire, the screen's cells 1-based.
                        Encoding enc = cmd == WCVOSDCommands.e_SetTextUTF16 ? Encoding.Unicode : Encoding.Default;
                        // Example: bytes 2 to 5 of 04 00 02 00 give x = 5 and y = 3. The text runs
                        // from byte 6 to len.
                        int x = BitConverter.ToInt16(data, 2) + 1;
                        int y = BitConverter.ToInt16(data, 4) + 1;
                        m_Caller.ovlWriteText(x, y, enc.GetString(data, 6, len - 6));
                        break;
                    }
                case WCVOSDCommands.e_SetStatusText:
                    // Trailing whitespace is trimmed from the status text.
                    m_Caller.ovlWriteStatusLineText(Encoding.Default.GetString(data, 2, len - 2).TrimEnd());
                    break;
                case WCVOSDCommands.e_SetStatusTextUTF16:
                    m_Caller.ovlWriteStatusLineText(Encoding.Unicode.GetString(data, 2, len - 2).TrimEnd());
                    break;
                case WCVOSDCommands.e_StatusOnOff:
                    // A non-zero byte 2 turns the status line on.
                    m_Caller.ovlStatusLineOnOff(4, data[2] != 0);
                    break;
                case WCVOSDCommands.e_Cls:
                    m_Caller.ovlCLS();
                    break;
                case WCVOSDCommands.e_SetTextColor:
                    // Red, green and blue come from bytes 2, 3 and 4; Color.FromArgb with three
                    // arguments gives an opaque color.
                    m_Caller.ovlSetTextForeColor(Color.FromArgb(data[2], data[3], data[4]));
                    break;
                case WCVOSDCommands.e_SetBackColor:
                    m_Caller.ovlSetTextBackColor(Color.FromArgb(data[2], data[3], data[4]));
                    break;
                case WCVOSDCommands.e_ScreenOnOff:
                    m_Caller.ScreenOnOff(data[2] != 0);
                    break;
                case WCVOSDCommands.e_SetPathlen1:
                case WCVOSDCommands.e_SetPathlen1Hi:
                    // Example: e_SetPathlen1 with 1234 gives 12.34, and e_SetPathlen1Hi with
                    // 123456 gives 12.3456. The value keeps full precision, but the screen shows
                    // "12.35".
                    m_Caller.valDistanceMain = BitConverter.ToInt32(data, 2) / (cmd == WCVOSDCommands.e_SetPathlen1 ? 100.0 : 10000.0);
                    m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                    break;
                case WCVOSDCommands.e_SetPathlen2:
                case WCVOSDCommands.e_SetPathlen2Hi:
                    m_Caller.valDistanceLat = BitConverter.ToInt32(data, 2) / (cmd == WCVOSDCommands.e_SetPathlen2 ? 100.0 : 10000.0);
                    m_Caller.ooDistSat.sValue = m_Caller.valDistanceLat.ToString("0.00");
                    break;
                case WCVOSDCommands.e_SetVCRCounter:
                    // Hours, minutes and seconds take one byte each. Example: 1, 5, 9 shows
                    // "01:05:09".
                    m_Caller.ooVCRTime.sValue = string.Format("{0:00}:{1:00}:{2:00}", data[2], data[3], data[4]);
                    break;
                case WCVOSDCommands.e_SetFotoNo:
                    m_Caller.ooPhotoCounter.sValue = BitConverter.ToInt32(data, 2).ToString();
                    break;
                case WCVOSDCommands.e_ExecuteFunction:
                    // Four Int32 values at offsets 2, 6, 10 and 14: the function number and three
                    // arguments, filling an 18-byte message.
                    m_Caller.ExecuteFunction((Functions)BitConverter.ToInt32(data, 2), BitConverter.ToInt32(data, 6),
                        BitConverter.ToInt32(data, 10), BitConverter.ToInt32(data, 14), null);
                    break;
                default:
                    // Commands ObjectOf does not map, such as the measurement and value codes,
                    // change nothing.
                    OSDObject obj = ObjectOf(cmd);
                    if (obj == null)
                        break;
                    if (cmd == WCVOSDCommands.e_AutoPath1OnOff || cmd == WCVOSDCommands.e_AutoPath2OnOff || cmd == WCVOSDCommands.e_AutoDateOnOff
                        || cmd == WCVOSDCommands.e_AutoTimeOnOff || cmd == WCVOSDCommands.e_AutoVCROnOff || cmd == WCVOSDCommands.e_AutoFotoNoOnOff
                        || cmd == WCVOSDCommands.e_AutoField1OnOff)
                        obj.IsVisible = data[2] != 0;
                    else
                        obj.SetNewPos(data[2] + 1, data[3] + 1);
                    break;
            }
        }

        /// <summary>
        /// Each OnOff command and its Pos command map to the same screen object. Every other
        /// command gives null.
        /// </summary>
        private OSDObject ObjectOf(WCVOSDCommands cmd)
        {
            switch (cmd)
            {
                case WCVOSDCommands.e_AutoPath1OnOff: case WCVOSDCommands.e_AutoPath1Pos: return m_Caller.ooDistMain;
                case WCVOSDCommands.e_AutoPath2OnOff: case WCVOSDCommands.e_AutoPath2Pos: return m_Caller.ooDistSat;
                case WCVOSDCommands.e_AutoDateOnOff: case WCVOSDCommands.e_AutoDatePos: return m_Caller.ooDate;
                case WCVOSDCommands.e_AutoTimeOnOff: case WCVOSDCommands.e_AutoTimePos: return m_Caller.ooTime;
                case WCVOSDCommands.e_AutoVCROnOff: case WCVOSDCommands.e_AutoVCRPos: return m_Caller.ooVCRTime;
                case WCVOSDCommands.e_AutoFotoNoOnOff: case WCVOSDCommands.e_AutoFotoNoPos: return m_Caller.ooPhotoCounter;
                case WCVOSDCommands.e_AutoField1OnOff: case WCVOSDCommands.e_AutoField1Pos: return m_Caller.ooField1;
            }
            return null;
        }

        /// <summary>
        /// Distances rounded to hundredths and ten-thousandths with a timestamp, angles and sensor values in the driver's
        /// scaling. A value goes out when it changed since it was last delivered, at most cMaxPerTick messages a tick (a
        /// mailslot holds few unread messages); the main distance also every cKeepAlive ms, since the driver takes the
        /// link as lost after a second without a message.
        /// </summary>
        private void SendValues(int now)
        {
            // Decided once per round, so both main-distance values share the same keep-alive
            // decision.
            bool keepAlive = now - m_LastKeepAliveTime >= cKeepAlive;
            // Example: distance 12.3456 gives values[0] = 1235 and values[1] = 123456. Inclination
            // L goes out with e_Inclination and inclination T with e_InclinationQ, both scaled by
            // 10.
            int[] values =
            {
                (int)Math.Round(m_Caller.valDistanceMain * 100), (int)Math.Round(m_Caller.valDistanceMain * 10000),
                (int)Math.Round(m_Caller.valDistanceLat * 100), (int)Math.Round(m_Caller.valDistanceLat * 10000),
                (short)(m_Caller.m_valInclinationL * 10), (short)(m_Caller.m_valInclinationT * 10),
                (short)(m_Caller.m_valTemperature * 10), (short)m_Caller.m_valPressure,
                (short)m_Caller.m_valPan, (short)m_Caller.m_valTilt, (short)m_Caller.m_valRotation
            };
            int sent = 0;
            for (int i = 0; i < values.Length && sent < cMaxPerTick; i++)
            {
                // Unchanged values are skipped, except indices 0 and 1 in a keep-alive round.
                if (values[i] == m_LastSent[i] && !(keepAlive && i < 2))
                    continue;
                // distances are 32 bit with a timestamp, the other values 16 bit
                byte[] payload = i < 4 ? BitConverter.GetBytes(values[i]) : BitConverter.GetBytes((short)values[i]);
                if (Send(c_ValueCommands[i], i < 4 ? new[] { payload, BitConverter.GetBytes(now) } : new[] { payload }))
                    m_LastSent[i] = values[i];
                // Failed sends also count toward cMaxPerTick.
                sent++;
            }
            // The keep-alive time moves only in a round that forced the resend.
            if (keepAlive)
                m_LastKeepAliveTime = now;
        }

        /// <summary>
        /// Concatenates the parts after the 2-byte command header. Example: one 2-byte part gives a
        /// 4-byte message. Returns true only when SendData returns 0.
        /// </summary>
        private bool Send(WCVOSDCommands cmd, params byte[][] parts)
        {
            int len = 2;
            foreach (byte[] p in parts) len += p.Length;
            byte[] data = new byte[len];
            data[0] = (byte)((int)cmd & 0xFF);
            data[1] = (byte)(((int)cmd >> 8) & 0xFF);
            int i = 2;
            foreach (byte[] p in parts) { p.CopyTo(data, i); i += p.Length; }
            return m_MailSlot.SendData(data) == 0;
        }
    }
}
