/*
 * Reads a serial measuring device at 9600 baud, 8N1, whose text frames start with byte 0x49 and
 * end at byte 0x53. Each frame is split at commas into distance, speed, two inclinations, a rotate
 * angle and, in longer frames, a tilt angle. Parsed values and the connection flag are written
 * under one lock and read by GetValue_Instance. BackgroundTask_Instance clears the flag when no
 * frame has ended within one second. SetDistance sends a new main distance as a seven-byte
 * telegram with an XOR check byte. Whether a tilt angle is offered follows the last frame that
 * parsed as far as the tilt check.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.Text;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    class Device_ShenzhenSingaV2 : DeviceBase
    {
        private const string CLASS_NAME = "Device_ShenzhenSingaV2";

        #region Constants
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        /// <summary>
        /// Milliseconds without a finished frame before a receiver timeout is reported.
        /// </summary>
        private const int cTimeoutResponse = 1000;
        private const int cRetryCnt = 3;
        #endregion

        #region Variables
        /// <summary>
        /// Guards the parsed values, m_HasTilt and m_ConnectionFlag as one set for
        /// GetValue_Instance.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Holds one frame; a frame that fills all 120 bytes without an end byte is dropped.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Telegram number passed with each queued telegram and incremented after each use.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// State 0 waits for 0x49 and state 1 collects until 0x53; any other value resets to 0.
        /// </summary>
        private int m_RecState;
        private int m_RecDataIndex;
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private double m_valDistanceMain;
        private double m_valDistanceMainSpeed;
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valRotateAngle;
        private double m_valTiltAngle;
        /// <summary>
        /// Set per frame, true only when the frame carried a tilt field; CheckValue_Instance offers
        /// VAL_TILT_ANGLE only while it is true.
        /// </summary>
        private bool m_HasTilt;
        private bool m_Logging;
        private bool m_LoggingBK;
        #endregion

        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 gives one character per received byte.
            m_encoding = System.Text.Encoding.GetEncoding(1252);

            // Both flags are read once; m_LoggingBK adds a log line per frame with the time since
            // the last frame or timeout.
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            return ReturnCodes.RET_OK;
        }

        internal override ReturnCodes Init_Instance()
        {
            // An existing port object is passed to Shutdown before a new one is created.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();

            // The port settings are fixed; a failed Init returns the port error with no handlers
            // attached.
            if (false == cs.Init(m_DeviceInfo.Port, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None,
                "Shenzhen_SingaV2", cRetryCnt))
                return ReturnCodes.RET_COMMUNICATION_ERROR_PORT;

            // Only the byte and timeout events are hooked; a sent telegram triggers nothing here.
            cs.evByteArrived += cs_evByteArrived;
            cs.evTimeout += cs_evTimeout;

            // The timeout window starts at init, so a device that never sends is reported after
            // about one second.
            m_ResponseTimer.Restart();

            return ReturnCodes.RET_OK;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();
            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            if (functionID == Functions.FUNC_DISTANCEUNIT)
                return ReturnCodes.RET_OK;
            return ReturnCodes.RET_FAILED;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            //Execute SETTING the distance unit here - INDEPENDENT of defined values
            if (functionID == Functions.FUNC_DISTANCEUNIT)
            {
                // i1 carries the unit as its enum number.
                return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
            }

            return ReturnCodes.RET_FAILED;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.VAL_MAIN_DISTANCE:
                case Values.VAL_INCLINATION_L:
                case Values.VAL_INCLINATION_T:
                case Values.VAL_MAIN_DISTANCE_SPEED:
                case Values.VAL_ROTATE_ANGLE:
                    return ReturnCodes.RET_OK;
                // Tilt is offered only after a frame has carried it, so it is refused before the
                // first such frame.
                case Values.VAL_TILT_ANGLE:
                    if (m_HasTilt)
                        return ReturnCodes.RET_OK;
                    break;
            }
            return ReturnCodes.RET_FAILED;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // Only the main distance is writable.
            if (valueID == Values.VAL_MAIN_DISTANCE)
                return ReturnCodes.RET_OK;
            return ReturnCodes.RET_FAILED;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double res;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.VAL_MAIN_DISTANCE:
                        res = m_valDistanceMain;
                        break;
                    case Values.VAL_MAIN_DISTANCE_SPEED:
                        res = m_valDistanceMainSpeed;
                        break;
                    case Values.VAL_INCLINATION_L:
                        res = m_valInclinationL;
                        break;
                    case Values.VAL_INCLINATION_T:
                        res = m_valInclinationT;
                        break;
                    case Values.VAL_ROTATE_ANGLE:
                        res = m_valRotateAngle;
                        break;
                    case Values.VAL_TILT_ANGLE:
                        // When later frames lack tilt, its last value stays here, and IsValid
                        // still follows only the connection flag.
                        res = m_valTiltAngle;
                        break;
                    default:
                        // Unknown IDs give -999999 and are flagged invalid.
                        res = -999999;
                        IsValid = false;
                        break;
                }
            }
            return res;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Distance, speed and the percent inclinations report MU_SCALE.
            if ((valueID == Values.VAL_TILT_ANGLE) || (valueID == Values.VAL_ROTATE_ANGLE))
                return MeasuringUnits.MU_DEGREE;
            return MeasuringUnits.MU_SCALE;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.VAL_MAIN_DISTANCE:
                    return SetDistance(value, false);
                case Values.VAL_SAT_DISTANCE:
                    // Passed on only to be refused inside SetDistance.
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.RET_FAILED;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Returns an entry built from the ID alone, with nothing device-specific set on it.
            ObjectTableEntry ObjInfo = new ObjectTableEntry(objectID);
            return ObjInfo;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                /******** Generic features ********/
                case Functions.FUNC_QUERY_TYPETIMEOUT:
                    return 0;
                case Functions.FUNC_QUERY_SUPPORTTIMEOUT:
                    return 0;
                // The feature answers are fixed: rotate answers 2, zoom and motor answer 1, and
                // all other queries answer 0.
                case Functions.FUNC_QUERY_SUPPORTSROTATE:
                    return 2;
                case Functions.FUNC_QUERY_SUPPORTZOOM:
                    return 1;
                case Functions.FUNC_QUERY_SUPPORTMOTOR:
                    return 1;
                case Functions.FUNC_QUERY_SUPPORTCANMOSYSTEM:
                    return 0;
                case Functions.FUNC_QUERY_SUPPORTWATERJETSYSTEM:
                    return 0;
                default: return 0;
            }
        }

        /// <summary>
        /// Builds a telegram: bytes 0 to 2 are a fixed header, byte 3 is the sign flag, bytes 4 and
        /// 5 hold the value and byte 6 is the check byte. RET_OK means queued, not confirmed.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            byte[] data = new byte[7] { 0x82, 0xda, 0x02, 0, 0, 0, 0 };

            if (isSatDistance)
                return ReturnCodes.RET_FAILED;
            // Converts from the app's distance unit to the device unit before encoding.
            AdjustDistanceFromAppUnit(ref newDistance);

            // The sign goes into byte 3 and only the magnitude is encoded; for example, -1.5 gives
            // bytes 1, 1 and 50 in positions 3 to 5.
            if (newDistance < 0)
            {
                newDistance *= -1;
                data[3] = 1;
            }
            // The value is split into whole units and hundredths, e.g. 3.5 gives val 350, so byte
            // 4 is 3 and byte 5 is 50. The value is rounded to hundredths, and whole values above
            // 255 do not fit in the byte and are refused.
            int val = (int)Math.Round(newDistance * 100);
            if (val / 100 > 255)
                return ReturnCodes.RET_FAILED;
            data[4] = (byte)((val / 100));
            data[5] = (byte)((val % 100));
            // The check byte is computed after all data bytes are set, since it covers bytes 0 to
            // 5.
            CalcBCC(data);
            // cs is used directly, so a successful Init_Instance must come first.
            cs.AddTelegramToQueue(data, 0, 0, 0xda, m_TelNo++);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// XORs every byte except the last into the last; for +3.5 the bytes 82 DA 02 00 03 32 give
        /// 0x6B.
        /// </summary>
        private void CalcBCC(byte[] data)
        {
            byte sum = 0;
            for (int i = 0; i < data.Length - 1; i++)
            {
                sum ^= data[i];
            }
            data[data.Length - 1] = sum;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            // The timeout restarts the timer, so a silent device yields one timeout per second
            // rather than one per tick.
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PriInfo, clsCore.enmClassTypes.ActiveListener, CLASS_NAME, "BackgroundTask", "Receiver timeout");
                cs_evTimeout();
            }
        }

        /// <summary>
        /// Also called from the background check. It counts the timeout, clears the flag and resets
        /// the parser to wait for a new start byte.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
                m_ConnectionFlag = false;
            m_RecState = 0;
            m_ResponseTimer.Restart();
        }

        private void cs_evByteArrived(byte bin)
        {
            string[] ResultArray;
            string StrData;
            switch (m_RecState)
            {
                case 0:
                    // Bytes before the start byte 0x49 are dropped, so the parser resynchronises
                    // after noise or a timeout.
                    if (bin == 0x49)
                    {
                        m_RecDataIndex = 1;
                        m_RecData[0] = bin;
                        m_RecState = 1;
                    }
                    break;
                case 1:
                    // Once all 120 positions are filled without an end byte, the frame is
                    // abandoned, this byte is dropped and the parser waits for the next 0x49.
                    if (m_RecDataIndex >= m_RecData.Length)
                    {
                        m_RecState = 0;
                        break;
                    }
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    // A 0x53 byte anywhere after the start ends the frame. It is stored, but the
                    // index is stepped back so the decoded text excludes it.
                    if (bin == 0x53)
                    {
                        m_RecDataIndex--;
                        lock (m_locker)
                        {
                            m_ConnectionFlag = true;
                            cs.TelReceived = true;
                            if (m_LoggingBK)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ActiveListener, CLASS_NAME, "evByteArrived", "Data arrived." +
                                    ", time (ms) = " + m_ResponseTimer.ElapsedMilliseconds);
                            }
                            StrData = "";
                            try
                            {
                                // Field 0 holds the start byte and anything before the first
                                // comma, and is ignored; fields 1 to 5 are distance, speed, two
                                // inclinations and the rotate angle.
                                StrData = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
                                ResultArray = StrData.Split(',');
                                m_valDistanceMain = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[1]));
                                AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                m_valDistanceMainSpeed = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[2]));
                                m_valInclinationL = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[3]));
                                m_valInclinationT = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[4]));
                                // Inclinations arrive in degrees and become percent gradients as
                                // tan(deg)*100; for example, 45 gives 100.
                                m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180)) * 100;
                                m_valInclinationT = Math.Tan(m_valInclinationT * (Math.PI / 180)) * 100;
                                m_valRotateAngle = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[5]));
                                //if we have an tilt angle too
                                if (ResultArray.Length > 7)
                                {
                                    m_valTiltAngle = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[6]));
                                    m_HasTilt = true;
                                }
                                else
                                    m_HasTilt = false;
                            }
                            catch (Exception e)
                            {
                                // A parse failure keeps the earlier values and clears the
                                // connection flag, so values from mixed frames count as invalid.
                                m_ConnectionFlag = false;
                                clsLogging.WriteException(clsCore.enmClassTypes.ActiveListener, CLASS_NAME, "cs_evByteArrived",
                                    "Can't parse data: " + StrData, e);
                            }
                            cs.TelReceived = true;
                            // The timer restarts whether or not the frame parsed, so unreadable
                            // frames do not count as a timeout.
                            m_ResponseTimer.Restart();
                            m_RecState = 0;
                        }
                    }
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }
    }
}
