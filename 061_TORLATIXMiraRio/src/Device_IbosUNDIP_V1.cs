/*
 * Reads telegrams from a serial measuring device and turns them into distance, inclination,
 * temperature, pressure, pan and rotation readings that the framework polls. Init_Instance opens
 * the port and wires cs_evByteArrived, which parses one byte at a time through a small state
 * machine: start byte, length, address, data, checksum, end byte. Each complete frame picks a
 * decoder by a command key built from its address and first two data bytes, and the decoder writes
 * the result fields under m_locker. GetValue_Instance reads those fields under the same lock.
 * BackgroundTask_Instance watches m_ResponseTimer, which each finished frame restarts, and calls
 * cs_evTimeout after a silent gap to clear the connection flag and reset the parser.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.IO.Ports;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

using Settings = TORLATIX.MiraRio.Settings;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Device driver that only consumes incoming frames. The members of this class send nothing.
    /// The fields below split into parser state, which is touched only by the byte handler and the
    /// timeout, and decoded readings, which are shared with GetValue_Instance through m_locker.
    /// </summary>
    class Device_IbosUNDIP_V1 : DeviceBase
    {
        private const string CLASS_NAME = "Device_IbosUNDIP_V1";

        /// <summary>
        /// Guards the decoded readings and m_ConnectionFlag, so GetValue_Instance never reads a
        /// half-updated set of values from a frame being decoded.
        /// </summary>
        private readonly object m_locker = new object();

        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;

        /// <summary>
        /// Milliseconds without a completed frame before BackgroundTask_Instance declares a
        /// receiver timeout.
        /// </summary>
        private const int cTimeoutResponse = 2500;
        private const int cRetryCnt = 3;

        /// <summary>
        /// Parser state: 0 waits for the start byte, 1 length, 2 address, 3 data bytes, 4 checksum,
        /// 5 end byte. Any other value resets to 0.
        /// </summary>
        private int m_RecState;
        private int m_RecAdr;
        private int m_RecCmd;
        /// <summary>
        /// Data byte count, taken as the length byte minus 5. The length byte counts the whole
        /// frame: start, length, address, data, checksum and end.
        /// </summary>
        private int m_RecDataLen;
        /// <summary>
        /// Checksum byte as received, compared with m_CalcChkSum, the running byte-wide sum of
        /// every byte from the start byte through the last data byte.
        /// </summary>
        private byte m_RecChkSum;
        private byte m_CalcChkSum;
        int m_RecDataIndex;
        /// <summary>
        /// Data buffer whose 50 bytes cap a frame's data length. Bytes beyond the current frame
        /// keep values from earlier frames.
        /// </summary>
        byte[] m_RecData = new byte[50];

        Stopwatch m_ResponseTimer = new Stopwatch();
        private double m_valDistanceMain;
        /// <summary>
        /// User calibration offset added to the device distance in GetValue_Instance. It is static,
        /// so every instance of this class shares one value.
        /// </summary>
        private static double m_valDistanceMainOffset;
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valTemperature;
        /// <summary>
        /// Both pressure fields start at 999.0. GetValue_Instance reports the smaller of the two,
        /// so a field that has not been received yet never wins over one that has.
        /// </summary>
        private double m_valPressure = 999.0;
        private double m_valPressure1 = 999.0;
        private double m_valPan;
        private double m_valRotate;
        private int m_valInteger;

        private bool m_Logging;
        private bool m_LoggingBK;
        private bool m_LoggingBK1;
        private bool m_LoggingBK2;

        // Preinit Instance
        internal override ReturnCodes PreInit_Instance()
        {
            // Runs before Init_Instance. The device unit is fixed to meters, and later conversion
            // of distances to the app unit starts from that. The logging flags control separate
            // log levels: m_Logging for calibration, BK index 0 for a one-line packet summary,
            // index 1 for decoded values and index 2 for raw frame headers.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            m_LoggingBK1 = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 1);
            m_LoggingBK2 = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 2);

            return ReturnCodes.OK;
        }
        // Init instance
        internal override ReturnCodes Init_Instance()
        {
            int baudrate;

            // Any existing port object is shut down first, so re-initialising does not leave a
            // second port object open.
            if (cs != null)
            {
                Shutdown();
            }
            cs = new clsSerial();

            baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);
            // A missing or non-positive baud rate setting falls back to 9600. The port itself is
            // always 8 data bits, no parity, one stop bit and no handshake.
            if (baudrate <= 0)
            {
                baudrate = 9600;
            }

            if (!cs.Init(m_DeviceInfo.Port, baudrate, Parity.None, 8, StopBits.One, Handshake.None, "Ibos UNDIP_V1", cRetryCnt))
            {
                // On failure the handlers below are never attached, so no bytes are parsed and
                // only the background timeout keeps running.
                return ReturnCodes.Error;
            }

            // Handlers are attached only after a successful Init. cs_evByteArrived drives all
            // decoding, and the port's own timeout event shares cs_evTimeout with the background
            // watchdog.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            cs.DTRenable = true;
            cs.RTSenable = true;

            // Starts the silence window from initialisation, so a device that never answers is
            // reported after cTimeoutResponse.
            m_ResponseTimer.Restart();

            return ReturnCodes.OK;
        }
        // Shutdown instance
        internal override void Shutdown_Instance()
        {
            // Closes the port and drops the reference. A later Init_Instance creates a fresh
            // object and subscribes again.
            if (cs != null)
            {
                cs.Close();
            }
            cs = null;
        }
        // Check Function Instance attribute
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Setting the distance unit is the only function this driver accepts.
            if (functionID == Functions.SetDistanceUnit)
            {
                return ReturnCodes.OK;
            }
            return ReturnCodes.NotSupported;
        }
        // Execute Function Instance
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            if (functionID == Functions.SetDistanceUnit)
            {
                // The previous unit is captured before SetAppDistanceUnit changes
                // m_AppDistanceUnit, so the code can tell whether a conversion is needed.
                ValvaRiaCOMM.DistanceUnits oldDistanceUnit = m_AppDistanceUnit;

                ReturnCodes ret = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                // wenn sich die Einheit geändert hat: auch den DistanceOffset entsprechend umrechnen!
                if ((oldDistanceUnit != m_AppDistanceUnit) && oldDistanceUnit != ValvaRiaCOMM.DistanceUnits.unknown)
                {
                    // Switching to meters multiplies by cFtToM, and any other unit multiplies by
                    // the literal factor. Example: an offset of 2.0 m becomes 2.0 × 3.28083… ≈
                    // 6.56 after a switch away from meters. The change is skipped when the unit is
                    // unchanged or the old unit is unknown.
                    double newFactor = m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter ? cFtToM : 3.2808333333333337;
                    // Both the offset and the current reading are rescaled together under the
                    // lock, so their sum in GetValue_Instance stays in a single unit.
                    lock (m_locker)
                    {
                        m_valDistanceMainOffset *= newFactor;
                        m_valDistanceMain *= newFactor;
                    }
                }
                return ret;
            }
            return ReturnCodes.NotSupported;
        }
        // Check Value Instance attribute
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // Seven values are readable. Any other Values member makes GetValue_Instance return
            // -999999.0 marked invalid.
            switch (valueID)
            {
                case Values.DistanceMain:
                case Values.InclinationL:
                case Values.InclinationT:
                case Values.Pressure:
                case Values.Temperature:
                case Values.PanPosition:
                case Values.RodRotation:
                    {
                        return ReturnCodes.OK;
                    }
            }
            return ReturnCodes.NotSupported;
        }
        // Check value set instance
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // Only DistanceMain can be written, and SetValue_Instance treats that write as a
            // calibration through SetDistance.
            if (valueID == Values.DistanceMain)
            {
                return ReturnCodes.OK;
            }
            return ReturnCodes.NotSupported;
        }
        // Get Value Instance
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double v;

            lock (m_locker)
            {
                // Validity follows the connection flag, which the last complete frame set and the
                // last timeout cleared. It is not tracked per value, so a reading that was never
                // received reports as valid while the link is up.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.DistanceMain:
                        {
                            // The reported distance is the device reading plus the user offset.
                            // Example: device 12.34 with offset -2.34 reports 10.00.
                            v = m_valDistanceMain + m_valDistanceMainOffset;
                            break;
                        }
                    case Values.InclinationL:
                        {
                            v = m_valInclinationL;
                            break;
                        }
                    case Values.InclinationT:
                        {
                            v = m_valInclinationT;
                            break;
                        }
                    case Values.Temperature:
                        {
                            v = m_valTemperature;
                            break;
                        }
                    case Values.Pressure:
                        {
                            // Reports whichever pressure source is lower. Example: 0.45 from the
                            // inclination frame and 999.0 not yet updated reports 0.45.
                            v = m_valPressure1 < m_valPressure ? m_valPressure1 : m_valPressure;
                            break;
                        }
                    case Values.PanPosition:
                        {
                            v = m_valPan;
                            break;
                        }
                    case Values.RodRotation:
                        {
                            v = m_valRotate;
                            break;
                        }
                    default:
                        {
                            v = -999999.0;
                            IsValid = false;
                            break;
                        }
                }
            }

            return v;
        }
        // Get ValueUnit Instance
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Units for the framework. Distance and the inclinations fall through to unknown.
            switch (valueID)
            {
                case Values.Temperature:
                    {
                        return MeasuringUnits.DeziDegreeCelsius;
                    }
                case Values.Pressure:
                    {
                        return MeasuringUnits.DeziBar;
                    }
                case Values.PanPosition:
                case Values.Pitch:
                case Values.RodRotation:
                    {
                        return MeasuringUnits.DeziDegree;
                    }
            }
            return MeasuringUnits.unknown;
        }
        // Set Value Instance
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            if (valueID == Values.DistanceMain)
            {
                // Writing the distance sets a calibration offset. The device reading itself is not
                // changed.
                return SetDistance(value, false);
            }
            return ReturnCodes.NotSupported;
        }
        // Check Object Instance
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Returns a default entry for any OSD object, without checking which one.
            return new ObjectTableEntry(objectID);
        }
        // Query Feature Instance
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Only IsMainLightSupported reports 1. Every other query, including the satellite
            // distance features, reports 0.
            switch (functionID)
            {
                case Functions.SatelliteDistance:
                    {
                        return 0;
                    }
                case Functions.SetSatelliteDistanceUnit:
                    {
                        return 0;
                    }
                case Functions.IsMainLightSupported:
                    {
                        return 1;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        // *** Devive specific private functions ***

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Satellite distance is refused. For the main distance the offset is chosen so that
            // the current device reading plus the offset equals the requested value. Example: the
            // device reads 12.34 and the user sets 10 → offset -2.34. A later reading of 15.00
            // then reports 12.66.
            if (isSatDistance)
                return ReturnCodes.NotSupported;
            else
            {
                m_valDistanceMainOffset = newDistance - m_valDistanceMain;

                // The calibration log entry shows the requested distance, the raw device distance
                // and the resulting offset, to help trace calibration.
                if (m_Logging)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "SetDistance",
    				                      "new distance : " + newDistance.ToString() + "  , device distance : " + m_valDistanceMain.ToString() + "  , Offset: " + m_valDistanceMainOffset.ToString());
                }

                return ReturnCodes.OK;
            }
        }


        // *** BackgroundTask() ***
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Timeout?
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse)
            {
                // The timer is restarted on every completed frame and inside cs_evTimeout. While
                // the device stays silent, this fires about every 2.5 s and logs a warning each
                // time.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "BackgroundTask", "Receiver timeout");
                cs_evTimeout();
            }
        }
        // *** TimeOut ***
        private void cs_evTimeout()
        {
            // Counts the timeout, marks the link down so GetValue_Instance reports invalid, and
            // drops any half-parsed frame. The timer restart gives the next frame a full window
            // again.
            m_Timeouts++;
            lock (m_locker) {
                m_ConnectionFlag = false;
            }
            // Resetting the parser makes the next byte be searched for as a start byte, so a frame
            // cut off mid-stream cannot merge with the next one.
            m_RecState = 0;
            m_ResponseTimer.Restart();
        }
        // *** Telegram sent ***
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }
        // *** Byte received ***
        void cs_evByteArrived(byte bin)
        {
            // State machine fed one byte per call. A frame is 171, length, address,
            // data[length-5], checksum, 62. Example: length byte 13 gives 8 data bytes and 13
            // bytes in total. Bytes outside a frame are ignored until 171 arrives.
            switch (m_RecState)
            {
                case 0:
                    {
                        // The checksum sum starts with the start byte itself.
                        if (bin == 171)
                        {
                            m_CalcChkSum = bin;
                            m_RecState = 1;
                        }
                        break;
                    }
                case 1:
                    {
                        m_CalcChkSum += bin;
                        // Lengths of 5 or less, or more than 55, cannot fit the buffer. They drop
                        // the frame and resume the search for a start byte.
                        m_RecDataLen = bin - 5;
                        if (m_RecDataLen <= 0 || m_RecDataLen > m_RecData.Length)
                        {
                            m_RecState = 0;
                        }
                        else
                        {
                            m_RecState = 2;
                        }
                        break;
                    }
                case 2:
                    {
                        m_CalcChkSum += bin;
                        // The address byte becomes the top byte of the command key later, and the
                        // data index is reset here for the new frame.
                        m_RecAdr = bin;
                        m_RecDataIndex = 0;
                        m_RecState = 3;
                        break;
                    }
                case 3:
                    {
                        // The sum is byte-typed, so it wraps modulo 256. The state moves on once
                        // the count from the length byte is reached, and that count is at least 1.
                        m_CalcChkSum += bin;
                        m_RecData[m_RecDataIndex] = bin;
                        m_RecDataIndex++;
                        if (m_RecDataIndex == m_RecDataLen)
                        {
                            m_RecState = 4;
                        }
                        break;
                    }
                case 4:
                    {
                        // The checksum byte is stored but not added to the running sum.
                        m_RecChkSum = bin;
                        m_RecState = 5;
                        break;
                    }
                case 5:
                    {
                        // *** Telegramm complete ***
                        cs.TelReceived = true;

                        m_RecState = 0;

                        // Only a correct end byte marks the link up and decodes. This happens
                        // before the checksum test, so a frame with a wrong checksum still counts
                        // as a sign of life.
                        if (bin == 62)      // Endbyte
                        {
                            lock (m_locker)
                            {
                                m_ConnectionFlag = true;
                                // Command key = address << 16 | data[0] << 8 | data[1]. Example:
                                // address 0x3C with data 0x6F, 0x34 → 0x3C6F34. Decoders then read
                                // the payload from data[2] onward.
                                m_RecCmd = (m_RecAdr << 16) + (m_RecData[0] << 8) + m_RecData[1];

                                if (m_LoggingBK2)
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "Data arrived. time (ms) = " + m_ResponseTimer.ElapsedMilliseconds.ToString());
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", string.Format("cmd: 0x{0:X} --- adr = {1} - {2} - {3}", m_RecCmd, m_RecAdr, m_RecData[0], m_RecData[1]));
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "data len: " + m_RecDataLen.ToString());
                                }

                                // A checksum mismatch is logged, and the frame is not decoded.
                                if (m_RecChkSum != m_CalcChkSum)
                                {
                                    // This branch does not log at Error level, and the values from
                                    // the previous frame stay in place.
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "invalid ckeck sum");

                                }

                                else switch (m_RecCmd)
                                {
                                    // distance in push-rode mod
                                    case 0x3C0B36:
                                        {
                                            // This key and the other keys that only call
                                            // LogNotUsedPacket are known frames, accepted and
                                            // ignored, so they are not reported as unknown.
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    // distance in push-rode mod
                                    case 0x3C6F34:
                                        {
                                            // 32-bit little-endian signed value from data[2..5].
                                            // The top shift fills the sign bit directly, and
                                            // dividing by 100 gives the distance with two
                                            // decimals.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8) + ((int)m_RecData[4] << 16) + ((int)m_RecData[5] << 24);
                                            m_valDistanceMain = (double)m_valInteger / (double)100.0;
                                            LogUsedPacket("distance in push-rod mode");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "distance=" + m_valDistanceMain.ToString());
                                            }

                                            // The raw device distance is handed over by reference,
                                            // and the value left in the field is what
                                            // GetValue_Instance reads.
                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    case 0x3C6F36:
                                        {
                                            // 24-bit little-endian value. When the top bit of
                                            // data[4] is set, OR-ing with 0xFF000000 sign-extends
                                            // it. Example: 0x18, 0xFC, 0xFF → 0xFFFC18 → -1000 →
                                            // -10.00.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8) + ((int)m_RecData[4] << 16);
                                            if ((m_RecData[4] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-16777216;
                                            }
                                            m_valDistanceMain = (double)m_valInteger / (double)100.0;
                                            LogUsedPacket("distance");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "distance=" + m_valDistanceMain.ToString());
                                            }

                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    // inklination,pressure
                                    case 0x651732:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    case 0x657B32:
                                        {
                                            // 16-bit little-endian values with sign extension
                                            // through 0xFFFF0000, in tenths of a degree. Example:
                                            // 0x64, 0x00 → 100 → 10.0°.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8);
                                            if ((m_RecData[3] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            m_valInclinationL = (double)m_valInteger / (double)10.0;
                                            // The angle is turned into a slope: tan(degrees) ×
                                            // 100. Example: 10.0° → tan(0.1745 rad) × 100 ≈ 17.63.
                                            m_valInclinationL = System.Math.Tan(m_valInclinationL * (System.Math.PI / 180.0)) * 100.0;
                                            m_valInteger = (int)m_RecData[4] + ((int)m_RecData[5] << 8);
                                            if ((m_RecData[5] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            m_valInclinationT = (double)m_valInteger / (double)10.0;
                                            m_valInclinationT = System.Math.Tan(m_valInclinationT * (System.Math.PI / 180.0)) * 100.0;

                                            m_valInteger = (int)m_RecData[6] + ((int)m_RecData[7] << 8);
                                            if ((m_RecData[7] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            // Temperature is the signed 16-bit value in data[6..7]
                                            // divided by 10.
                                            m_valTemperature = (double)m_valInteger / (double)10.0;

                                            // Pressure is the unsigned byte data[10] / 100, so it
                                            // ranges from 0 to 2.55. The byte is read even when
                                            // the frame carried fewer data bytes.
                                            m_valPressure = (double)m_RecData[10] / (double)100.0;
                                            LogUsedPacket("inclination L, inclination T, temperature, pressure");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "incL=" + m_valInclinationL.ToString());
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "incT=" + m_valInclinationT.ToString());
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "temp=" + m_valTemperature.ToString());
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "pressure=" + m_valPressure.ToString());
                                            }
                                            break;
                                        }
                                    // pressure
                                    case 0x781032:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    // pressure
                                    case 0x787432:
                                        {
                                            // This frame feeds m_valPressure1, the second source,
                                            // which GetValue_Instance compares with m_valPressure.
                                            m_valPressure1 = (double)m_RecData[2] / (double)100.0;
                                            LogUsedPacket("pressure");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "pressure=" + m_valPressure1.ToString());
                                            }
                                            break;
                                        }
                                    // pan-position, dreh-position, pressure
                                    case 0x1E1232:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    // pan-position, dreh-position, pressure
                                    case 0x1E7632:
                                        {
                                            // The pan is taken as the raw signed 16-bit count,
                                            // with no division.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8);
                                            if ((m_RecData[3] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            m_valPan = (double)m_valInteger;
                                            m_valInteger = (int)m_RecData[4] + ((int)m_RecData[5] << 8);
                                            if ((m_RecData[5] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            // The rotation is shifted by 90, and results of 360 or
                                            // more wrap once. Example: raw 300 → 390 → 30.
                                            m_valRotate = (double)m_valInteger + 90.0;
                                            if (m_valRotate >= 360.0)
                                            {
                                                m_valRotate = m_valRotate - 360.0;
                                            }
                                            // Pressure here comes from data[6] and overwrites the
                                            // same field that the separate pressure frame writes.
                                            m_valPressure1 = (double)m_RecData[6] / (double)100.0;
                                            LogUsedPacket("pan, rotate, pressure");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "pan=" + m_valPan.ToString());
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "rotate=" + m_valRotate.ToString());
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "pressure=" + m_valPressure1.ToString());
                                            }
                                            break;
                                        }
                                    case 0x3E1A32:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    case 0x3E7E32:
                                        {
                                            // Same 24-bit signed distance decoding as the other
                                            // distance keys, so the most recent distance frame of
                                            // any kind wins.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8) + ((int)m_RecData[4] << 16);
                                            if ((m_RecData[4] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-16777216;
                                            }
                                            m_valDistanceMain = (double)m_valInteger / (double)100.0;
                                            LogUsedPacket("distance");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "distance=" + m_valDistanceMain.ToString());
                                            }

                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    // distance Axial camera
                                    case 0xFF01FE:
                                        {
                                            // The distance comes from a different address but uses
                                            // the same 24-bit signed layout and the same scaling.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8) + ((int)m_RecData[4] << 16);
                                            if ((m_RecData[4] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-16777216;
                                            }
                                            m_valDistanceMain = (double)m_valInteger / (double)100.0;
                                            LogUsedPacket("distance in Axial camera mode");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "distance=" + m_valDistanceMain.ToString());
                                            }

                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    // distance
                                    case 0x467A32:
                                        {
                                            // 32-bit signed layout like the first distance
                                            // decoder, scaled by 1/100.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8) + ((int)m_RecData[4] << 16) + ((int)m_RecData[5] << 24);
                                            m_valDistanceMain = (double)m_valInteger / (double)100.0;
                                            LogUsedPacket("distance");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "distance=" + m_valDistanceMain.ToString());
                                            }

                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    // distance
                                    case 0x3E1A35:
                                    // Two keys share one branch. Both are accepted and ignored.
                                    case 0xFF01FF:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    // distance
                                    case 0x3E7E35:
                                        {
                                            // 24-bit signed distance. An earlier distance from
                                            // another key is overwritten.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8) + ((int)m_RecData[4] << 16);
                                            if ((m_RecData[4] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-16777216;
                                            }
                                            m_valDistanceMain = (double)m_valInteger / (double)100.0;
                                            LogUsedPacket("distance");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "distance=" + m_valDistanceMain.ToString());
                                            }

                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    // distance
                                    case 0x3E1A34:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    // distance
                                    case 0x3E7E34:
                                        {
                                            // 24-bit signed distance, decoded the same way as the
                                            // keys above.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8) + ((int)m_RecData[4] << 16);
                                            if ((m_RecData[4] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-16777216;
                                            }
                                            m_valDistanceMain = (double)m_valInteger / (double)100.0;
                                            LogUsedPacket("distance");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "distance=" + m_valDistanceMain.ToString());
                                            }

                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    // pan-position, dreh-position
                                    case 0x191B32:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    // pan-position, dreh-position
                                    case 0x197F32:
                                        {
                                            // Unlike the other pan frame, pan and rotation here
                                            // are both in tenths, and the rotation gets no +90
                                            // shift or wrap.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8);
                                            if ((m_RecData[3] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            m_valPan = (double)m_valInteger / (double)10.0;
                                            m_valInteger = (int)m_RecData[4] + ((int)m_RecData[5] << 8);
                                            if ((m_RecData[5] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            m_valRotate = (double)m_valInteger / (double)10.0;
                                            LogUsedPacket("pan, rotate");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "pan=" + m_valPan.ToString());
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "rotate=" + m_valRotate.ToString());
                                            }
                                            break;
                                        }
                                    // inklination,pressure
                                    case 0x6E1432:
                                        {
                                            LogNotUsedPacket();
                                            break;
                                        }
                                    // inklination,pressure
                                    case 0x6E7832:
                                        {
                                            // Inclination decoding matches the other inclination
                                            // frame: tenths of a degree converted to tan × 100.
                                            // Pressure from data[6] goes to m_valPressure1.
                                            m_valInteger = (int)m_RecData[2] + ((int)m_RecData[3] << 8);
                                            if ((m_RecData[3] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            m_valInclinationL = (double)m_valInteger / (double)10.0;
                                            m_valInclinationL = System.Math.Tan(m_valInclinationL * (System.Math.PI / 180.0)) * 100.0;
                                            m_valInteger = (int)m_RecData[4] + ((int)m_RecData[5] << 8);
                                            if ((m_RecData[5] & 0x80) != 0)
                                            {
                                                m_valInteger = m_valInteger | (int)-65536;
                                            }
                                            m_valInclinationT = (double)m_valInteger / (double)10.0;
                                            m_valInclinationT = System.Math.Tan(m_valInclinationT * (System.Math.PI / 180.0)) * 100.0;
                                            m_valPressure1 = (double)m_RecData[6] / (double)100.0;
                                            LogUsedPacket("inclination L, inclination T");

                                            if (m_LoggingBK1)
                                            {
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "incL=" + m_valInclinationL.ToString());
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", "incT=" + m_valInclinationT.ToString());
                                            }
                                            break;
                                        }

                                    default:
                                        {
                                            // Keys not matched above are sorted by address alone.
                                            // Three addresses are quietly ignored and everything
                                            // else is logged as unknown.
                                            switch (m_RecAdr)
                                            {
                                                case 0x0A:
                                                case 0x82:
                                                case 0xDC:
                                                    {
                                                        LogNotUsedPacket();
                                                        break;
                                                    }

                                                default:
                                                    {
                                                        LogUnknownPacket();
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                }
                            }
                        }
                        else
                        {
                            // error
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_NAME, "evByteArrived", "invalid end byte: " + bin.ToString());
                        }

                        // Restarted after every frame that reaches the end-byte stage, valid or
                        // not, so only complete frames keep the watchdog quiet.
                        m_ResponseTimer.Restart();
                        break;
                    }
                default:
                    {
                        // Recovers from any unexpected state value by returning to the start-byte
                        // search.
                        m_RecState = 0;
                        break;
                    }
            }
        }


        /// <summary>
        /// Always written at Error level, unlike the used and not-used logs, which need the BK
        /// logging flag. An unexpected device therefore always leaves a trace.
        /// </summary>
        private void LogUnknownPacket()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_NAME, "evByteArrived", string.Format("Unknown packet 0x{0:X} ({1} {2} {3}) from {4}", m_RecCmd, m_RecAdr, m_RecData[0], m_RecData[1], Adr2DevName(m_RecAdr)));
        }


        /// <summary>
        /// Packet summary line with the key, the three header bytes, the sender label and the list
        /// of values decoded.
        /// </summary>
        private void LogUsedPacket(string values)
        {
            if (m_LoggingBK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", string.Format("packet 0x{0:X} ({1} {2} {3}) from {4}. values: {5}", m_RecCmd, m_RecAdr, m_RecData[0], m_RecData[1], Adr2DevName(m_RecAdr), values));
            }
        }


        /// <summary>
        /// Same summary for frames that are recognised but deliberately ignored.
        /// </summary>
        private void LogNotUsedPacket()
        {
            if (m_LoggingBK)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, CLASS_NAME, "evByteArrived", string.Format("packet 0x{0:X} ({1} {2} {3}) from {4}. not used", m_RecCmd, m_RecAdr, m_RecData[0], m_RecData[1], Adr2DevName(m_RecAdr)));
            }
        }


        /// <summary>
        /// Turns a bus address into a readable sender label for the log lines above. Addresses not
        /// listed produce "unknown address N", for example "unknown address 7".
        /// </summary>
        private string Adr2DevName(int address)
        {
            switch (address)
            {
                case 0:
                    return "Master";
                case 5:
                    return "ValvaRia";
                case 6:
                    return "DigiCan";
                case 9:
                    return "SDREC";
                case 10:
                    return "KEYBAR";
                case 20:
                    return "KZ75CB";
                case 25:
                    return "KZ60";
                case 30:
                    return "KZ90";
                case 40:
                    return "reserved,40";
                case 60:
                    return "NAVI300";
                case 61:
                    return "PKREEL";
                case 62:
                    return "NAVI200";
                case 70:
                    return "MN200";
                case 80:
                    return "reserved,80";
                case 100:
                    return "BOSS150 III";
                case 101:
                    return "BOSS150";
                case 110:
                    return "BOSS100";
                case 120:
                    return "GNTR200A";
                case 130:
                    return "AXLT100";
                case 140:
                    return "Ovality module";
                case 160:
                    return "reserved,160";
                case 180:
                    return "PKPRESS";
                case 200:
                    return "Satellite camera";
                case 220:
                    return "HandControl";
                case 250:
                    return "broadcast";
                case 255:
                    return "CamBoss Control unit broadcast";
                default:
                    return string.Format("unknown address {0}", address);

            }
        }

    }
}
