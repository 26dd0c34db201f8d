/*
 * Reads a serial measuring device at 9600 baud with 8 data bits, no parity and one stop bit.
 * Incoming bytes are assembled into fixed-length comma-separated text frames and parsed into
 * distance, speed, two inclinations, a pan angle and a lift height, which are kept under a lock
 * for GetValue_Instance to read. Init_Instance opens the port and hooks the handlers.
 * BackgroundTask_Instance watches a stopwatch that each finished frame restarts, so one second of
 * silence clears the connection flag. Distances pass through the base class unit conversion both
 * ways, and SetDistance sends a new main distance as a seven-byte telegram with an XOR check byte.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.Text;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    class Device_ShenzhenSinga : DeviceBase
    {
        private const string CLASS_NAME = "Device_ShenzhenSinga";

        #region Constants
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        /// <summary>
        /// Milliseconds without a finished frame before BackgroundTask_Instance reports a receiver
        /// timeout.
        /// </summary>
        private const int cTimeoutResponse = 1000;
        private const int cRetryCnt = 3;
        #endregion

        #region Variables
        /// <summary>
        /// Guards the parsed values and m_ConnectionFlag as one set, so GetValue_Instance reads
        /// them together with the flag that says whether they count.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Receive buffer; frames of this device use only the first 47 bytes, start byte included.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Telegram number passed with each queued telegram; SetDistance increments it after each
        /// use.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Receiver state: 0 waits for the start byte and 1 collects frame bytes; any other value
        /// falls back to 0.
        /// </summary>
        private int m_RecState;
        /// <summary>
        /// Next free position in m_RecData while the state is 1.
        /// </summary>
        private int m_RecDataIndex;
        /// <summary>
        /// Restarted on init, after each finished frame and on each timeout, so it measures the
        /// time since the last of these.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private double m_valDistanceMain;
        private double m_valDistanceMainSpeed;
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valPanAngle;
        private double m_valLiftHeight;
        private bool m_Logging;
        private bool m_LoggingBK;
        #endregion

        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 maps each received byte to exactly one character, so the decoded text
            // keeps the frame's byte positions.
            m_encoding = System.Text.Encoding.GetEncoding(1252);

            // Both flags are read once here; m_LoggingBK adds a log line for each received frame
            // with the time since the last frame or timeout.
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

            // The port settings are fixed; if Init fails, the port error is returned before any
            // handler is attached.
            if (false == cs.Init(m_DeviceInfo.Port, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None,
                "Shenzhen_Singa", cRetryCnt))
                return ReturnCodes.RET_COMMUNICATION_ERROR_PORT;

            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            // Starts the timeout window at init, so a device that never sends is reported after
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
                case Values.VAL_PAN_ANGLE:
                case Values.VAL_MAIN_DISTANCE_SPEED:
                case Values.VAL_LIFT_HEIGHT:
                    return ReturnCodes.RET_OK;
            }
            return ReturnCodes.RET_FAILED;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // Only the main distance is writable; the satellite distance that SetValue_Instance
            // routes on is refused inside SetDistance.
            if (valueID == Values.VAL_MAIN_DISTANCE)
                return ReturnCodes.RET_OK;
            return ReturnCodes.RET_FAILED;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double res;

            lock (m_locker){
                // Values count as valid only while readable frames keep arriving; a timeout or an
                // unreadable frame clears the flag, but the last parsed numbers are kept.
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
                    case Values.VAL_PAN_ANGLE:
                        res = m_valPanAngle;
                        break;
                    case Values.VAL_LIFT_HEIGHT:
                        res = m_valLiftHeight;
                        break;
                    default:
                        // Unknown IDs give -999999 and are flagged invalid whatever the connection
                        // state.
                        res = -999999;
                        IsValid = false;
                        break;
                }
            }
            return res;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.VAL_PAN_ANGLE:
                    return MeasuringUnits.MU_DEGREE;
                case Values.VAL_LIFT_HEIGHT:
                    return MeasuringUnits.MU_METRE;
                default:
                    // Distance, speed and both inclinations report MU_SCALE; the inclinations are
                    // the percent values computed in cs_evByteArrived.
                    return MeasuringUnits.MU_SCALE;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.VAL_MAIN_DISTANCE:
                    return SetDistance(value, false);
                case Values.VAL_SAT_DISTANCE:
                    // Passed on only to be refused, so callers get RET_FAILED for the satellite
                    // distance.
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
                    // Every feature query returns 0, the two listed timeout queries included.
                    return 0;
                case Functions.FUNC_QUERY_SUPPORTTIMEOUT:
                    return 0;
                default: return 0;
            }
        }

        /// <summary>
        /// Builds a telegram: bytes 0 to 2 are a fixed header, byte 3 is the sign flag, bytes 4 and
        /// 5 hold the value and byte 6 is the check byte. RET_OK means queued, not confirmed by the
        /// device.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            byte[] data = new byte[7] { 0x82, 0xda, 0x02, 0, 0, 0, 0 };

            if (isSatDistance)
                return ReturnCodes.RET_FAILED;
            // The value arrives in the app's distance unit and is converted to the device unit
            // before encoding.
            AdjustDistanceFromAppUnit(ref newDistance);

            // The sign goes into byte 3 and only the magnitude is encoded; for example, -1.5 gives
            // byte 3 = 1, byte 4 = 1 and byte 5 = 50.
            if (newDistance < 0)
            {
                newDistance *= -1;
                data[3] = 1;
            }
            // The value is split into whole units and hundredths, e.g. 12.34 gives val 1234, so
            // byte 4 is 12 and byte 5 is 34. The value is rounded to hundredths, and whole values
            // above 255 do not fit in the byte and are refused.
            int val = (int)Math.Round(newDistance * 100);
            if (val / 100 > 255)
                return ReturnCodes.RET_FAILED;
            data[4] = (byte)((val / 100));
            data[5] = (byte)((val % 100));
            // The check byte comes last because it covers bytes 0 to 5, which must already be set.
            CalcBCC(data);
            // cs is used directly, so a successful Init_Instance must come first.
            cs.AddTelegramToQueue(data, 0, 0, 0xda, m_TelNo++);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// XORs every byte except the last and stores the result in the last; for +12.34 the bytes
        /// 82 DA 02 00 0C 22 give 0x74.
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
            // Checked on each background tick. Because the timeout restarts the timer, a silent
            // device yields one timeout per second rather than one per tick.
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.PriInfo, clsCore.enmClassTypes.ActiveListener, CLASS_NAME, "BackgroundTask", "Receiver timeout");
                cs_evTimeout();
            }
        }

        /// <summary>
        /// Also called from the background check. It counts the timeout, clears the connection flag
        /// and resets the parser, so the next start byte begins a fresh frame.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
                m_ConnectionFlag = false;
            m_RecState = 0;
            m_ResponseTimer.Restart();
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        private void cs_evByteArrived(byte bin)
        {
            string[] ResultArray;
            string StrData;
            switch (m_RecState)
            {
                case 0:
                    // Bytes before the start byte 0x53 are dropped, so the receiver resynchronises
                    // on the next frame after noise or a timeout.
                    if (bin == 0x53)
                    {
                        m_RecDataIndex = 1;
                        m_RecData[0] = bin;
                        m_RecState = 1;
                    }
                    break;
                case 1:
                    // Bytes are stored without checks while collecting; the frame ends by its
                    // length, not by its content.
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    if (m_RecDataIndex == 47)
                    {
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
                                // comma, and is ignored; fields 1 to 6 are distance, speed, two
                                // inclinations, pan and lift.
                                StrData = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
                                ResultArray = StrData.Split(',');
                                m_valDistanceMain = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[1]));
                                AdjustDistanceToAppUnit(ref m_valDistanceMain);

                                m_valDistanceMainSpeed = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[2]));
                                m_valInclinationL = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[3]));
                                m_valInclinationT = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[4]));

                                // Inclinations arrive in degrees and become percent gradients as
                                // tan(deg)*100; for example, 45 gives 100 and 5 gives about 8.75.
                                m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180)) * 100;
                                m_valInclinationT = Math.Tan(m_valInclinationT * (Math.PI / 180)) * 100;

                                // Pan and lift are parsed with the same decimal separator
                                // replacement used for the earlier fields.
                                m_valPanAngle = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[5]));
                                m_valLiftHeight = Double.Parse(clsGbz.ReplaceDecSep(ResultArray[6]));

                            }
                            catch (Exception e)
                            {
                                // Any parse error clears the flag, including a frame with fewer
                                // than seven fields; fields parsed before the failing one keep
                                // their new values.
                                m_ConnectionFlag = false;
                                clsLogging.WriteException(clsCore.enmClassTypes.ActiveListener, CLASS_NAME, "cs_evByteArrived",
                                    "Can't parse data: " + StrData, e);
                            }
                            cs.TelReceived = true;
                            // The timer restarts for parsed and unparsable frames alike, so a
                            // device sending unreadable frames is not reported as timed out.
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
