/*
 * Drives a serial measuring device that sends framed telegrams, each holding a two-byte command
 * code and a decimal integer, and exposes the decoded readings through the DeviceBase value
 * interface. PreInit_Instance reads the baud rate, the lateral counter choice and the logging
 * flags from settings, and Init_Instance then uses them to open the port and hook the serial
 * events. Each incoming byte feeds a state machine in cs_evByteArrived. When a frame ends it
 * parses the payload, scales it and stores it under m_locker, and it marks the connection as live.
 * GetValue_Instance reads those fields under the same lock and adds the offsets set through
 * SetValue_Instance. BackgroundTask_Instance clears the connection flag when no frame has
 * completed for more than a second.
 */
using System;
using System.Text;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO.Ports;


namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Receive-only device: nothing in this class sends a telegram, so every reading comes from
    /// frames the device pushes on its own.
    /// </summary>
    class Device_JtKanda : DeviceBase
    {
        #region "const/enums/interne variablen"
        private const string CLASS_NAME = "Device_JTKanda";
        //Screengröße
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;



        /// <summary>
        /// Milliseconds without a completed frame before BackgroundTask_Instance calls the timeout
        /// handler.
        /// </summary>
        private const int cTimeoutResponse = 1000;
        private const int cRetryCnt = 3;
        private const byte STX = 2;
        private const byte ETX = 3;
        /// <summary>
        /// Receiver state: 0 waits for the start byte, 1 and 2 take the two command bytes, 3 takes
        /// one byte without storing it, and 4 collects payload until ETX.
        /// </summary>
        private int m_RecState;
        /// <summary>
        /// Number of payload bytes stored so far in m_RecData for the current frame; reset to 0
        /// when a start byte is seen.
        /// </summary>
        private int m_RecDataIndex;
        /// <summary>
        /// Payload buffer; the receiver drops a frame once 101 bytes are stored, so the 120-byte
        /// size is never reached.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        private byte[] m_RecCmd = new byte[2];
        /// <summary>
        /// Stopwatch reading, in ms, at the last completed frame; BackgroundTask_Instance compares
        /// it with the current reading to detect silence.
        /// </summary>
        private long m_RecLastDataTime;
        private Stopwatch m_RecDataInTimer = new Stopwatch();
        /// <summary>
        /// Guards the reading fields and m_ConnectionFlag, which the serial byte callback writes
        /// while GetValue_Instance and the unit change read or rescale them.
        /// </summary>
        private readonly object m_locker = new object();
        //Werte
        private double m_valDistanceMain;
        /// <summary>
        /// Static, so this offset is shared by every instance of this class; it is added to
        /// m_valDistanceMain in GetValue_Instance.
        /// </summary>
        private static double m_valDistanceMainOffset;
        private double m_valDistanceSync;
        private double m_valDistanceSKI;
        /// <summary>
        /// Static and shared by all instances like the main offset; it is added to whichever
        /// counter m_lateralDistanceCounterType selects.
        /// </summary>
        private static double m_valDistanceLateralOffset;
        private double m_valDistanceMicro;
        private double m_valDistanceExtern;
        private double m_valInclinationL;
        private double m_valPressure;
        private double m_valPressureRZL;
        private double m_valPressureSchere;
        private double m_valTemperature;
        private double m_valPanPos;
        private double m_valRotatePos;
        /// <summary>
        /// Chooses which of the four distance counters is reported as the lateral distance and is
        /// corrected by the lateral offset.
        /// </summary>
        private JTKandaLateralDistanceCounters m_lateralDistanceCounterType;

        private int m_Baudrate;

        private bool m_Logging;
        private bool m_LoggingBK;

        /// <summary>
        /// Values match the integer stored in the device settings; 0 means no choice and is
        /// replaced by W1_Sync during PreInit_Instance.
        /// </summary>
        internal enum JTKandaLateralDistanceCounters : int
        {
            unknown = 0,
            W1_Sync = 1,
            W2_Micro = 2,
            W3_SKI = 3,
            W4_extern = 4,
        }

        #endregion
        internal override ReturnCodes PreInit_Instance()
        {
            // init encoding and other settings for this device here
            m_encoding = System.Text.Encoding.GetEncoding(1252); // Western European CodePage

            // set our native distance unit and maximum native pan/tilt values
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            // A setting of 0, which is taken to mean not configured, falls back to 230400 baud.
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);
            if (m_Baudrate == 0)
                m_Baudrate = 230400;

            // The stored integer is cast without a range check. A value such as 7 stays out of
            // range, and GetValue_Instance then reports the lateral distance as invalid.
            m_lateralDistanceCounterType = (JTKandaLateralDistanceCounters)Settings.GetDeviceSettingInt(Settings.DevSettings.LateralDistanceCounterType, m_DeviceInfo.InternalName);
            if (m_lateralDistanceCounterType == JTKandaLateralDistanceCounters.unknown)
                m_lateralDistanceCounterType = JTKandaLateralDistanceCounters.W1_Sync;

            // m_Logging controls the DEInit trace. m_LoggingBK controls a log line for every
            // received frame.
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);


            return ReturnCodes.OSDC_SUCCESS;
        }

        internal override ReturnCodes Init_Instance()
        {

            // Closes any port still open from an earlier init, so that a repeated Init_Instance
            // does not leave a second handler set on an old port.
            if (cs != null) Shutdown();
            cs = new clsSerial();
            // Opens 8N1 with no handshake at the configured baud rate; ETX is handed to the serial
            // class along with the port parameters.
            if (!cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, Handshake.None, "JTKanda", ETX))
                return ReturnCodes.OSDC_ERROR;

            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            // Starts the silence timer from the moment the port opens, so a device that never
            // sends anything times out after cTimeoutResponse.
            m_RecDataInTimer.Restart();

            // DEInit only writes a log entry when m_Logging is set; no command is sent to the
            // device.
            DEInit();

            return ReturnCodes.OSDC_SUCCESS;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        /// <summary>
        /// Only reboot and the app distance unit change are accepted; every other function is
        /// reported as unknown.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // check if the used function is available
            if ((functionID == Functions.OSDC_FUNC_REBOOT) || (functionID == Functions.OSDC_FUNC_SET_APP_DISTANCE_UNIT))
                return ReturnCodes.OSDC_SUCCESS;
            else
                return ReturnCodes.OSDC_UNKNOWN;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.OSDC_FUNC_REBOOT:
                    // A reboot does not reset the device; it only runs the DEInit log entry and
                    // reports success.
                    return DEInit();
                case Functions.OSDC_FUNC_SET_APP_DISTANCE_UNIT:
                    ValvaRiaCOMM.DistanceUnits prevUnit = m_AppDistanceUnit;
                    ReturnCodes retVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    // Rescales only on a real change from a known unit. The first unit assignment
                    // after start, when the previous unit is unknown, leaves the stored values as
                    // they are.
                    if ((prevUnit != m_AppDistanceUnit) && (prevUnit != ValvaRiaCOMM.DistanceUnits.unknown))
                    {
                        // Switching to meters multiplies by cFtToM, and any other target divides
                        // by it. The rescale assumes that feet and meters are the only two units
                        // in use.
                        double distanceFactor = (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter) ? Device_JtKanda.cFtToM : (1 / Device_JtKanda.cFtToM);
                        // Raw readings and both offsets are rescaled together under the lock, so a
                        // concurrent GetValue_Instance never mixes old-unit offsets with new-unit
                        // readings. Inclination, pressure and temperature are not touched.
                        lock (m_locker)
                        {
                            m_valDistanceMainOffset = m_valDistanceMainOffset * distanceFactor;
                            m_valDistanceMain = m_valDistanceMain * distanceFactor;
                            m_valDistanceLateralOffset = m_valDistanceLateralOffset * distanceFactor;
                            m_valDistanceSKI = m_valDistanceSKI * distanceFactor;
                            m_valDistanceSync = m_valDistanceSync * distanceFactor;
                            m_valDistanceMicro = m_valDistanceMicro * distanceFactor;
                            m_valDistanceExtern = m_valDistanceExtern * distanceFactor;
                        }
                    }
                    return retVal;
                default:
                    return ReturnCodes.OSDC_UNKNOWN;
            }

        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.OSDC_VAL_DISTANCE_MAIN:
                case Values.OSDC_VAL_DISTANCE_LATERAL:
                case Values.OSDC_VAL_DISTANCE_EXTERN:
                case Values.OSDC_VAL_INCLINATION_X:
                case Values.OSDC_VAL_PRESSURE_COMPENSATION:
                case Values.OSDC_VAL_TEMPERATURE:
                case Values.OSDC_VAL_ANGLE_PAN:
                case Values.OSDC_VAL_ANGLE_ROTATION:
                    return ReturnCodes.OSDC_SUCCESS;
                default:
                    return ReturnCodes.OSDC_UNKNOWN;
            }
        }

        /// <summary>
        /// Only the main and lateral distances can be written, and SetValue_Instance turns those
        /// writes into offsets.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.OSDC_VAL_DISTANCE_MAIN:
                case Values.OSDC_VAL_DISTANCE_LATERAL:
                    return ReturnCodes.OSDC_SUCCESS;
                default:
                    return ReturnCodes.OSDC_UNKNOWN;
            }
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double res;
            lock (m_locker)
            {
                // Every reading is flagged valid only while frames keep arriving, because the
                // receiver sets m_ConnectionFlag and timeouts clear it.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.OSDC_VAL_DISTANCE_MAIN:
                        // Example: a raw reading of 12.34 with an offset of 7.66 returns 20.00.
                        res = m_valDistanceMain + m_valDistanceMainOffset;
                        break;
                    case Values.OSDC_VAL_DISTANCE_LATERAL:
                        switch (m_lateralDistanceCounterType)
                        {
                            case JTKandaLateralDistanceCounters.W1_Sync:
                                res = m_valDistanceSync + m_valDistanceLateralOffset;
                                break;
                            case JTKandaLateralDistanceCounters.W2_Micro:
                                res = m_valDistanceMicro + m_valDistanceLateralOffset;
                                break;
                            case JTKandaLateralDistanceCounters.W3_SKI:
                                res = m_valDistanceSKI + m_valDistanceLateralOffset;
                                break;
                            case JTKandaLateralDistanceCounters.W4_extern:
                                res = m_valDistanceExtern + m_valDistanceLateralOffset;
                                break;
                            // Reached when the settings held a counter number outside 1 to 4.
                            default:
                                IsValid = false;
                                res = 0;
                                break;
                        }
                        break;
                    case Values.OSDC_VAL_DISTANCE_EXTERN:
                        // The extern distance is reported with the lateral offset added, whatever
                        // counter is selected for the lateral value.
                        res = m_valDistanceExtern + m_valDistanceLateralOffset;
                        break;
                    case Values.OSDC_VAL_INCLINATION_X:
                        res = m_valInclinationL;
                        break;
                    case Values.OSDC_VAL_ANGLE_PAN:
                        res = m_valPanPos;
                        break;
                    case Values.OSDC_VAL_ANGLE_ROTATION:
                        res = m_valRotatePos;
                        break;
                    case Values.OSDC_VAL_PRESSURE_COMPENSATION:
                        res = m_valPressure;
                        break;
                    case Values.OSDC_VAL_TEMPERATURE:
                        res = m_valTemperature;
                        break;
                    default:
                        // Values not listed in CheckValue_Instance return this marker together
                        // with IsValid set to false.
                        res = -999999;
                        IsValid = false;
                        break;
                }
            }
            return res;
        }

        /// <summary>
        /// Distances and inclination report no unit here. Distances follow the app distance unit
        /// handled elsewhere.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.OSDC_VAL_PRESSURE_COMPENSATION:
                    return MeasuringUnits.OSDC_UNIT_MBAR;
                case Values.OSDC_VAL_TEMPERATURE:
                    return MeasuringUnits.OSDC_UNIT_CELSIUS;
                case Values.OSDC_VAL_ANGLE_PAN:
                case Values.OSDC_VAL_ANGLE_ROTATION:
                    return MeasuringUnits.OSDC_UNIT_DEGREE;
                default:
                    return MeasuringUnits.OSDC_UNIT_NO_UNIT;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.OSDC_VAL_DISTANCE_MAIN:
                    return SetDistance(value, false);
                case Values.OSDC_VAL_DISTANCE_LATERAL:
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.OSDC_UNKNOWN;
            }

        }
        /// <summary>
        /// Returns a fresh entry for any object ID and does no lookup.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }
        /// <summary>
        /// Only lateral distance setting is advertised. Unit change, tilt reset and video mode
        /// report 0, and so does every other function.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.OSDC_FUNC_SET_APP_DISTANCE_UNIT:
                    return 0; //Einheit im Messgerät fest eingestellt
                case Functions.OSDC_FUNC_RESET_TILT_AXE:
                    return 0; // kein Gyrosensor vorhanden
                case Functions.OSDC_FUNC_SET_VIDEO_MODE:
                    return 0; // keine Videomodus eingestellt werden
                case Functions.OSDC_FUNC_SET_DISTANCE_LATERAL:
                    return 1;
                default:
                    return 0;
            }
        }
        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ForceInformation, clsCore.enmClassTypes.devBase, CLASS_NAME, "DEInit", "");
            return ReturnCodes.OSDC_SUCCESS;
        }
        /// <summary>
        /// Sets an offset so that the reported value equals newDistance right now. Example: raw
        /// sync 12.34 and new value 20 give an offset of 7.66, and a later raw 13.34 then reads
        /// 21.00.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
                switch (m_lateralDistanceCounterType)
                {
                    case JTKandaLateralDistanceCounters.W1_Sync:
                        m_valDistanceLateralOffset = newDistance - m_valDistanceSync;
                        break;
                    case JTKandaLateralDistanceCounters.W2_Micro:
                        m_valDistanceLateralOffset = newDistance - m_valDistanceMicro;
                        break;
                    case JTKandaLateralDistanceCounters.W3_SKI:
                        m_valDistanceLateralOffset = newDistance - m_valDistanceSKI;
                        break;
                    case JTKandaLateralDistanceCounters.W4_extern:
                        m_valDistanceLateralOffset = newDistance - m_valDistanceExtern;
                        break;
                    default:
                        // For a counter type outside 1 to 4 the offset is taken against the SKI
                        // counter.
                        m_valDistanceLateralOffset = newDistance - m_valDistanceSKI;
                        break;
                }
            else
                m_valDistanceMainOffset = newDistance - m_valDistanceMain;

            // This entry is written whether or not logging is enabled in the settings.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ForceInformation, clsCore.enmClassTypes.devBase, CLASS_NAME, "SetDistance", "New distance: " + newDistance.ToString());

            return ReturnCodes.OSDC_SUCCESS;
        }
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Runs on each background tick. After a timeout resets m_RecLastDataTime to 0 and
            // restarts the stopwatch, another 1000 ms of silence is needed before the next call.
            if (m_RecDataInTimer.ElapsedMilliseconds - m_RecLastDataTime > cTimeoutResponse)
            {
                cs_evTimeout();
            }
        }
        #region "Serielle Kommunikation"
        // serielle Kommunikation
        //-----------------------
        private void cs_evTimeout()
        {
            // Called from BackgroundTask_Instance and from the serial class timeout event. It
            // counts the timeout and drops any partly received frame.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
                // Zeroing the last-data time together with restarting the stopwatch keeps their
                // difference at 0, so the silence window starts again.
                m_RecLastDataTime = 0;
                m_RecDataInTimer.Restart();
            }
            // Any half-received frame is discarded, and the next byte must be a start byte.
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        /// <summary>
        /// Runs once per received byte. The frame layout is start byte, two command bytes, one byte
        /// that is skipped, payload digits, then ETX.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0: //Idle
                    // Bytes outside a frame are ignored until a start byte arrives.
                    if (bin == 0x02) //STX
                    {
                        m_RecState = 1;
                        m_RecDataIndex = 0;
                    }
                    break;
                case 1: //erstes Kommandobyte
                    m_RecCmd[0] = bin;
                    m_RecState = 2;
                    break;
                case 2: //zweites Kommandobyte
                    m_RecCmd[1] = bin;
                    m_RecState = 3;
                    break;
                case 3: //erstes Datenbyte
                    // This byte is consumed but not stored, so it never becomes part of the parsed
                    // number.
                    m_RecState = 4;
                    break;
                case 4: //Daten Empfangen
                    if (bin == ETX)
                    {
                        // The two command bytes are combined big-endian. Bytes 0x57 and 0x30 give
                        // 0x5730.
                        int cmd = (m_RecCmd[0] << 8) + m_RecCmd[1];
                        string val = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
                        int intVal;
                        // The payload must be a plain decimal integer in the 1252 code page. On
                        // failure, intVal is 0 for the log line below and no reading changes.
                        if (!int.TryParse(val, out intVal))
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.devBase, CLASS_NAME, "cs_evByteArrived", String.Format("Can't parse {0}, command: {1:X}", val, cmd));
                        }
                        else
                        {
                            lock (m_locker)
                            {
                                if (cmd == 0x5730)//main distance
                                {
                                    // Distances arrive in hundredths of the device's native meter
                                    // unit, so "1234" becomes 12.34. The value is then passed by
                                    // reference to AdjustDistanceToAppUnit.
                                    m_valDistanceMain = intVal / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                }
                                else if (cmd == 0x5731)//Syncro distance
                                {
                                    m_valDistanceSync = intVal / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceSync);
                                }
                                else if (cmd == 0x5732)//micro distance
                                {
                                    m_valDistanceMicro = intVal / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceMicro);
                                }
                                else if (cmd == 0x5733)//SKI distance
                                {
                                    m_valDistanceSKI = intVal / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceSKI);
                                }
                                else if (cmd == 0x5734)//extern distance
                                {
                                    m_valDistanceExtern = intVal / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceExtern);
                                }
                                else if (cmd == 0x4E30 || cmd == 0x4E31)//inclination
                                {
                                    // The payload holds tenths of a degree, and it is stored as a
                                    // percent grade. "50" is 5.0°, tan(5°) ≈ 0.0875, and the
                                    // result is 8.75.
                                    m_valInclinationL = Math.Tan((intVal / 10.0) * (Math.PI / 180.0)) * 100.0;
                                }
                                else if (cmd == 0x4B30)//rotation
                                {
                                    // Rotation, pan and temperature arrive in tenths, so "1235"
                                    // becomes 123.5.
                                    m_valRotatePos = intVal / 10.0;
                                }
                                else if (cmd == 0x5330)//pan
                                {
                                    m_valPanPos = intVal / 10.0;
                                }
                                else if (cmd == 0x4430 || cmd == 0x4431)//pressure
                                {
                                    // Pressure is stored as the raw integer. CheckValue and
                                    // GetValue expose only this field; the RZL and scissors
                                    // pressures are stored but never returned.
                                    m_valPressure = intVal;
                                }
                                else if (cmd == 0x4432)//pressure RZL
                                {
                                    m_valPressureRZL = intVal;
                                }
                                else if (cmd == 0x4433)//pressure scissors
                                {
                                    m_valPressureSchere = intVal;
                                }
                                else if (cmd == 0x5430 || cmd == 0x5431)//temperature
                                {
                                    m_valTemperature = intVal / 10.0;
                                }
                                else
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.devBase, CLASS_NAME, "cs_evByteArrived", string.Format("Unknown command: 0x{0:X}, value: {1}", cmd, intVal));
                            }
                        }
                        if (m_LoggingBK)
                        {
                            // Decodes the two command bytes as text for the trace line.
                            var txt = m_encoding.GetString(m_RecCmd);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.devBase, CLASS_NAME, "cs_evByteArrived", String.Format("command: {0} 0x{1:X}, value: {2}", txt, cmd, intVal));
                        }
                        // Marks the frame as received in the serial class, and this happens even
                        // when the payload failed to parse.
                        cs.TelReceived = true;
                        lock (m_locker)
                        {
                            // Any complete frame, parsed or not, refreshes the silence timer and
                            // marks the device connected.
                            m_RecLastDataTime = m_RecDataInTimer.ElapsedMilliseconds;
                            m_ConnectionFlag = true;
                        }
                        m_RecState = 0;
                        break;
                    }
                    else
                    {
                        m_RecData[m_RecDataIndex] = bin;
                        m_RecDataIndex++;
                        // Drops the frame after 101 stored payload bytes without an ETX, and
                        // resyncs on the next start byte.
                        if (m_RecDataIndex > 100)
                        {
                            m_RecState = 0;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.devBase, CLASS_NAME, "cs_evByteArrived", "rec buffer overflow");
                        }
                        break;
                    }
                default:
                    // A state outside 0 to 4 goes back to idle.
                    m_RecState = 0;
                    break;
            }
        }
        #endregion
    }
}
