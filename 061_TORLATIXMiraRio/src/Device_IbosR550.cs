/*
 * Reads measurement telegrams from a serial device byte by byte and turns them into distance,
 * inclination, temperature, pressure, tilt and rotation values. Init_Instance opens the port and
 * hooks cs_evByteArrived, which runs a two-state receiver. A command byte with the high bit set
 * starts a frame, payload bytes fill m_RecData from offset 2, and a 0xFF byte ends the frame and
 * triggers decoding under m_locker. GetValue_Instance reads the decoded fields under the same lock
 * and adds a user offset to the distance. BackgroundTask_Instance watches a stopwatch that each
 * complete frame restarts; more than 2000 ms without a frame clears the connection flag through
 * cs_evTimeout.
 */
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Core;
using System;
using System.Diagnostics;
using System.IO.Ports;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Only the main distance can be written, and only as an offset applied on top of the device
    /// reading; writes of a satellite distance are refused.
    /// </summary>
    internal class Device_IbosR550 : DeviceBase
    {
        // const
        private const string CLASS_NAME = "Device_IbosR550";

        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;

        /// <summary>
        /// Longest gap, in milliseconds, between complete frames before BackgroundTask_Instance
        /// reports a receiver timeout and marks the device disconnected.
        /// </summary>
        private const int cTimeoutResponse = 2000; // ms
        /// <summary>
        /// Passed to cs.Init as its retry count.
        /// </summary>
        private const int cRetryCnt = 3; //Anzahl an Versuchen

        // state
        private readonly object m_locker = new object();

        /// <summary>
        /// Receiver state: 0 waits for a command byte and 1 collects payload until 0xFF. Any other
        /// value is reset to 0 on the next byte.
        /// </summary>
        private int m_RecState = 0;
        /// <summary>
        /// Command byte of the frame being collected; it selects the decoder once the 0xFF
        /// terminator arrives.
        /// </summary>
        private int m_RecCmd = 0;
        /// <summary>
        /// Next write position in m_RecData. It starts at 2 for each frame, so the first payload
        /// byte sits at index 2 and the decoders read fixed offsets 2 to 7. A frame that reaches
        /// index 18 without a terminator is dropped, so at most 16 bytes are stored per frame and
        /// the 25-byte buffer is never overrun.
        /// </summary>
        private int m_RecDataIndex = 0;
        private byte[] m_RecData = new byte[25];

        /* device values */
        private double m_valDistanceMain = 0;
        /// <summary>
        /// Difference between the distance the user set and the distance the device reported, added
        /// on every read of vlDistanceMain. Because it is static, it is shared by every instance of
        /// this class.
        /// </summary>
        private static double m_valDistanceMainOffset = 0;
        private double m_valInclinationL = 0;
        private double m_valInclinationT = 0;
        private double m_valTemperature = 0;
        private double m_valPressure = 0;
        private double m_valTilt = 0;
        private double m_valRotate = 0;

        /// <summary>
        /// Scratch value that assembles 7-bit payload groups into one integer before sign handling.
        /// </summary>
        private int m_valInteger;
        private bool m_Logging;
        private bool m_LoggingBK;
        /// <summary>
        /// Selects the alternative decoding formulas in cs_evByteArrived; it is loaded from the
        /// TestFlag device setting.
        /// </summary>
        private bool m_DelphiValueCalculation;

        /// <summary>
        /// Restarted by Init_Instance, by each complete frame and by cs_evTimeout, so its elapsed
        /// time is the time since the most recent of these.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Runs before Init_Instance: reads the per-device logging flags and the decoder choice,
        /// and sets the device distance unit to meters and the text encoding to code page 1252.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()

        {
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_DevDistanceUnit = DistanceUnits.meter;
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName ,0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            m_DelphiValueCalculation = (bool)Settings.GetDeviceSetting(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.RetSuccess;
        }

        /// <summary>
        /// Any existing port is shut down first, so calling this twice replaces the connection
        /// instead of leaving a second port open.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                Shutdown();
            }

            this.cs = new clsSerial();
            int baudRate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName, 0, null);
            // A missing or non-positive baud rate setting falls back to 9600 baud.
            if (baudRate <= 0) baudRate = 9600;

            /* initial serial port */
            if (cs.Init(m_DeviceInfo.Port, baudRate, Parity.None, 8, StopBits.One, Handshake.None,
                "Ibos R550", cRetryCnt) == false)
            {
                // Returns before any handler is attached, so a failed open leaves no receiver
                // running.
                return ReturnCodes.RetDeviceInitFail;
            }

            // add event handler
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            
            /* set control line before device polling starts */
            cs.DTRenable = true;
            cs.RTSenable = true;

            // Starts the timeout window at init, so a device that never sends a frame is reported
            // by BackgroundTask_Instance after about 2000 ms.
            m_ResponseTimer.Restart();

            return ReturnCodes.RetSuccess;
        }

        /// <summary>
        /// Closes the port and clears cs, which Init_Instance checks to decide whether an earlier
        /// connection must be shut down.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        /// <summary>
        /// Only the distance unit change is offered; every other function is reported as
        /// unsupported.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.fcSetViewDistanceUnit:
                    return ReturnCodes.RetSuccess;
                default:
                    return ReturnCodes.RetError;
            }
        }

        /// <summary>
        /// fcSetViewDistanceUnit is the only executable function, and besides setting the unit it
        /// rescales the stored distance and offset.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.fcSetViewDistanceUnit:
                    {
                        ReturnCodes ret;
                        lock (m_locker)
                        {
                            var prevDisplayUnit = this.m_AppDistanceUnit;
                            ret = SetAppDistanceUnit((DistanceUnits)i1);
                            // Rescaling runs only when the unit really changed and a unit had been
                            // set before, so the first assignment from undefined leaves the values
                            // alone. Holding the lock keeps GetValue_Instance from seeing the
                            // distance in one unit and the offset in the other.
                            if (prevDisplayUnit != m_AppDistanceUnit && prevDisplayUnit != DistanceUnits.undefined)
                            {
                                // The factor is cFtToM when switching to meters and the literal
                                // otherwise. Both the device distance and the offset get the same
                                // factor, so their sum still describes the same length in the new
                                // unit.
                                var ratio = (m_AppDistanceUnit == DistanceUnits.meter) ? cFtToM : 3.2808333333333337;
                                m_valDistanceMainOffset *= ratio;
                                m_valDistanceMain *= ratio;
                            }
                        }
                        return ret;
                    }
                default:
                    return ReturnCodes.RetError;
            }
        }

        /// <summary>
        /// Seven values can be read; of these, only vlDistanceMain can also be written (see
        /// CheckValueSet_Instance).
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                case Values.vlInclinationL:
                case Values.vlInclinationT:
                case Values.vlTemperature:
                case Values.vlPressure:
                case Values.vlRotatePosition:
                case Values.vlTiltPosition:
                    return ReturnCodes.RetSuccess;
                default:
                    return ReturnCodes.RetError;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    return ReturnCodes.RetSuccess;
                default:
                    return ReturnCodes.RetError;
            }
        }

        /// <summary>
        /// IsValid mirrors the connection flag, so values read after a timeout come back with
        /// IsValid false but still hold the last decoded numbers. An unrecognised ID returns
        /// -999999 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double val;
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.vlDistanceMain: //Distance from CC to object
                        // Example: a device distance of 2.50 and an offset of 0.50 give 3.00.
                        val = m_valDistanceMain + m_valDistanceMainOffset; break;
                    case Values.vlInclinationL: //Laser inclination
                        val = m_valInclinationL; break;
                    case Values.vlInclinationT: //Device Inclination
                        val = m_valInclinationT; break;
                    case Values.vlTemperature: //Temperature
                        val = m_valTemperature; break;
                    case Values.vlPressure: //Pressure
                        val = m_valPressure; break;
                    case Values.vlRotatePosition: //Rotation angle
                        val = m_valRotate; break;
                    case Values.vlTiltPosition:  //Tilt angle
                        val = m_valTilt; break;
                    default:
                        val = -999999; IsValid = false; break; //Return -999999 if value is not recognised
                }
            }
            return val;
        }

        /// <summary>
        /// Distances and inclinations report MeasuringUnits.unknown.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlTemperature:
                    return MeasuringUnits.Celsius;
                case Values.vlPressure:
                    return MeasuringUnits.Hectopascal;
                case Values.vlTiltPosition:
                case Values.vlRotatePosition:
                    return MeasuringUnits.Degree;
                default:
                    return MeasuringUnits.unknown;
            }
        }

        /// <summary>
        /// Writing the main distance sends nothing to the device; SetDistance only recalculates the
        /// offset.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    return SetDistance(value, false);
                default:
                    return ReturnCodes.RetError;
            }
        }

        /// <summary>
        /// Returns a fresh entry for any object ID without consulting the device.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            var e = new ObjectTableEntry(objectID);
            return e;
        }

        /// <summary>
        /// Every function ID, including both distance-unit features, yields 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.fcSetDistanceInMillimeter:
                    return 0;
                case Functions.fcSetDistanceInInch:
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Sets the offset so that the reported distance equals newDistance at the current device
        /// reading. Example: a device reading of 2.50 and a newDistance of 3.00 give an offset of
        /// 0.50, and when the device later reports 2.70, vlDistanceMain reads 3.20. Satellite
        /// distances return RetError.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if(isSatDistance == true)
            {
                return ReturnCodes.RetError;
            }
            m_valDistanceMainOffset = newDistance - m_valDistanceMain;
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.Dev_COMM, CLASS_NAME, "SetDistance", "new distance : " + newDistance.ToString() + "  , device distance : " + m_valDistanceMain.ToString() + "  , Offset: " + m_valDistanceMainOffset.ToString());
            }
            return ReturnCodes.RetSuccess;
        }

        /// <summary>
        /// TickCount is not used; timing comes from m_ResponseTimer. Because cs_evTimeout restarts
        /// the timer, a silent device produces one warning and one timeout count roughly every 2000
        /// ms rather than one on every tick.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // check consistency of data collection
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgWarn, clsCore.enmClassTypes.Dev_COMM, CLASS_NAME, "BackgroundTask", "Receiver timeout");
                cs_evTimeout();
            }
        }


        /// <summary>
        /// Counts the timeout, clears the connection flag under the lock, drops any partly received
        /// frame and restarts the response timer. It is called both from BackgroundTask_Instance
        /// and from the port's timeout event.
        /// </summary>
        private void cs_evTimeout() //Event handler when serial port timed out
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0; // set receiver idle
            m_ResponseTimer.Restart(); // data is not collected -> responseTimer must restart
        }


        /// <summary>
        /// Subscribed in Init_Instance; it takes no action when a telegram is sent.
        /// </summary>
        void cs_evTelegramSent(int TelegramID, int UniqueID) //Event handler when serial port sent telegram
        {
        }


        /// <summary>
        /// Frame layout as parsed: one command byte with bit 7 set (0xFF excluded), then payload
        /// bytes, then 0xFF. Values spanning several bytes are built from 7-bit groups, low group
        /// first, starting at offset 2.
        /// </summary>
        private void cs_evByteArrived(byte bin) //Event handler for byte received from serial port
        {
            switch (m_RecState)
            {
                case 0:
                    // receiver idle
                    if ((bin & 0x80) > 0 && bin != 0xFF)
                    {
                        m_RecCmd = bin;
                        m_RecDataIndex = 2;
                        m_RecState = 1;
                    }
                    break;
                case 1:
                    // receiver running
                    m_RecData[m_RecDataIndex] = bin; m_RecDataIndex++;
                    // Index 18 means 16 payload bytes arrived without a terminator, so the frame
                    // is abandoned and the receiver waits for the next command byte.
                    if (m_RecDataIndex >= 18) { m_RecState = 0; }
                    else
                    {
                        // The terminator has already been stored in m_RecData at this point, one
                        // slot past the last payload byte.
                        if (bin == 0xFF)  // bin = 255
                        {
                            lock (m_locker)
                            {
                                // Any terminated frame, even one with an unknown command, marks
                                // the device as connected.
                                m_ConnectionFlag = true; // device is active
                                if (m_LoggingBK == true)
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.Dev_COMM, CLASS_NAME, "evByteArrived", "Data arrived. cmd = " + m_RecCmd.ToString() + ", time (ms) = " + m_ResponseTimer.ElapsedMilliseconds.ToString());
                                }
                                switch (m_RecCmd)
                                {
                                    case 0xe0:  // CMD 224, distance + stage (default)
                                        {
                                            if (m_DelphiValueCalculation == true)
                                            {
                                                // On this path a high byte above 64 marks a negative
                                                // value, rebuilt from each group's distance to its
                                                // maximum. Example: bytes 2 to 4 = 0x7F, 0x7F, 0x7F
                                                // give 0 + 0 + 1 = 1, so -0.01.
                                                if ((int)(m_RecData[4]) > 64)
                                                {
                                                    m_valDistanceMain = -1 * ((Math.Abs(((int)(m_RecData[4]) - 127)) * 128 * 128 + Math.Abs((((int)(m_RecData[3]) - 127) * 128)) + Math.Abs((int)(m_RecData[2] - 128))) / 100.0);
                                                }
                                                else
                                                {
                                                    m_valDistanceMain = ((int)m_RecData[4] * 128 * 128 + (int)m_RecData[3] * 128 + (int)m_RecData[2]) / 100.0;
                                                }
                                            }
                                            else
                                            {
                                                // Three 7-bit groups form a 21-bit value whose sign
                                                // is bit 0x100000. Example: bytes 2 to 4 = 16, 1, 0
                                                // give 16 + 128 = 144, so 1.44. Bytes 0x7F, 0x7F,
                                                // 0x7F give 0x1FFFFF, which sign-extends to -1, so
                                                // -0.01.
                                                m_valInteger = (int)(m_RecData[4] << 14) + (int)(m_RecData[3] << 7) + (int)m_RecData[2];
                                                if ((m_valInteger & 0x100000) > 0)
                                                {
                                                    // Setting every bit above bit 20 turns the value
                                                    // into a negative two's-complement int.
                                                    m_valDistanceMain = (m_valInteger | unchecked((int)0xFFF00000)) / 100.0;
                                                }
                                                else
                                                {
                                                    m_valDistanceMain = (m_valInteger) / 100.0;
                                                }
                                            }
                                            // The decoded value is in the device unit (meters, set
                                            // in PreInit_Instance) and is converted in place to
                                            // the application unit, which the rescaling in
                                            // ExecuteFunction_Instance assumes.
                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            break;
                                        }
                                    case 0xd0:   // CMD 208, inclinaton sensor (also dual inclination sensor) (I-R10)
                                        {
                                            if (m_DelphiValueCalculation == true)
                                            {
                                                if ((int)(m_RecData[3]) > 64)
                                                {
                                                    // On this path a high byte above 64 marks a negative
                                                    // reading, corrected by subtracting 0x4000, the
                                                    // range of two 7-bit groups.
                                                    m_valInclinationL = ((int)m_RecData[2] + ((int)m_RecData[3] * 128) - 0x4000) / 10.0;
                                                }
                                                else
                                                {
                                                    m_valInclinationL = ((int)m_RecData[2] + ((int)m_RecData[3] * 128)) / 10.0;
                                                }

                                                // The decoded value is treated as degrees and turned
                                                // into a percent slope: 45.0 degrees gives tan(45°)
                                                // * 100 = 100.
                                                m_valInclinationL = Math.Tan((m_valInclinationL * Math.PI / 180)) * 100;

                                                if ((int)(m_RecData[5]) > 64)
                                                {
                                                    m_valInclinationT = ((int)m_RecData[4] + ((int)m_RecData[5] * 128) - 0x4000) / 10.0;
                                                }
                                                else
                                                {
                                                    m_valInclinationT = ((int)m_RecData[4] + ((int)m_RecData[5] * 128)) / 10.0;
                                                }

                                                m_valInclinationT = Math.Tan((m_valInclinationT * Math.PI / 180)) * 100;

                                                // Temperature gets no sign handling on either path
                                                // and is divided by 10.
                                                m_valTemperature = ((int)m_RecData[6] + ((int)m_RecData[7] * 128)) / 10.0;
                                            }
                                            else
                                            {
                                                // Two 7-bit groups are combined, sign-extended from
                                                // bit 0x1000 and divided by 10. Example: byte 3 = 3
                                                // and byte 2 = 66 give 3 * 128 + 66 = 450, so 45.0
                                                // degrees and an inclination of 100.
                                                m_valInteger = ((int)m_RecData[3] << 7) + (int)m_RecData[2];
                                                if ((m_valInteger & 0x1000) > 0)
                                                {
                                                    m_valInclinationL = (m_valInteger | unchecked((int)0xFFFFF000)) / 10.0;
                                                }
                                                else
                                                {
                                                    m_valInclinationL = (m_valInteger) / 10.0;
                                                }
                                                m_valInclinationL = Math.Tan(m_valInclinationL * Math.PI / 180) * 100;
                                                // The second inclination is decoded the same way
                                                // from bytes 4 and 5.
                                                m_valInteger = ((int)m_RecData[5] << 7) + (int)m_RecData[4];
                                                if ((m_valInteger & 0x1000) > 0)
                                                {
                                                    m_valInclinationT = (m_valInteger | unchecked((int)0xFFFFF000)) / 10.0;
                                                }
                                                else
                                                {
                                                    m_valInclinationT = (m_valInteger) / 10.0;
                                                }
                                                m_valInclinationT = Math.Tan(m_valInclinationT * Math.PI / 180) * 100;
                                                m_valInteger = ((int)m_RecData[7] << 7) + (int)m_RecData[6];
                                                m_valTemperature = (m_valInteger) / 10.0;
                                            }
                                            break;
                                        }
                                    case 0xb0:  // CMD 176, auxiliary values (rotation, tilt, pressure)
                                        {
                                            if (m_DelphiValueCalculation == true)
                                            {
                                                // Pressure keeps only the low 7 bits of byte 3 and
                                                // is divided by 100.
                                                m_valPressure = ((((int)m_RecData[3] & 127) * 128 + (int)m_RecData[2]) / 100.0);
                                                if ((int)(m_RecData[5]) > 64)
                                                {
                                                    m_valTilt = -1 * ((Math.Abs(((int)(m_RecData[5]) - 127)) * 128 + Math.Abs((int)(m_RecData[4] - 128))) / 10.0);
                                                }
                                                else
                                                {
                                                    m_valTilt = ((int)m_RecData[5] * 128 + (int)m_RecData[4]) / 10.0;
                                                }

                                                if ((int)(m_RecData[7]) > 64)
                                                {
                                                    // Rotation is shifted by -90 after scaling, on both
                                                    // paths.
                                                    m_valRotate = -1 * ((Math.Abs(((int)(m_RecData[7]) - 127)) * 128 + Math.Abs((int)(m_RecData[6] - 128))) / 10.0) - 90;
                                                }
                                                else
                                                {
                                                    m_valRotate = ((int)m_RecData[7] * 128 + (int)m_RecData[6]) / 10.0 - 90;
                                                }
                                            }
                                            else
                                            {
                                                // Pressure is unsigned here, so bytes 3 and 2 = 10
                                                // and 0 give 1280, so 12.80.
                                                m_valInteger = ((int)m_RecData[3] << 7) + (int)m_RecData[2];
                                                m_valPressure = m_valInteger / 100.0;
                                                m_valInteger = ((int)m_RecData[5] << 7) + (int)m_RecData[4];
                                                if ((m_valInteger & 0x1000) > 0)
                                                {
                                                    m_valTilt = (m_valInteger | unchecked((int)0xFFFFF000)) / 10.0;
                                                }
                                                else
                                                {
                                                    m_valTilt = (m_valInteger) / 10.0;
                                                }

                                                // Example: byte 7 = 7 and byte 6 = 4 give 7 * 128 +
                                                // 4 = 900, so 90.0 - 90 = 0 degrees.
                                                m_valInteger = ((int)m_RecData[7] << 7) + (int)m_RecData[6];
                                                if ((m_valInteger & 0x1000) > 0)
                                                {
                                                    m_valRotate = (m_valInteger | unchecked((int)0xFFFFF000)) / 10.0 - 90;
                                                }
                                                else
                                                {
                                                    m_valRotate = (m_valInteger) / 10.0 - 90;
                                                }
                                            }
                                            break;
                                        }
                                    // A USB-ID frame is accepted and still marks the connection,
                                    // but nothing is decoded from it.
                                    case 0x82:  // CMD 130, USB-ID
                                        break;
                                    default:
                                        // Unknown commands are logged as errors, but the frame
                                        // still counts as a response in the steps below.
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, clsCore.enmClassTypes.Dev_COMM, CLASS_NAME, "evByteArrived", "Unknown data arrived. cmd = " + m_RecCmd.ToString());
                                        break;
                                }
                            }
                            // This is set after every terminated frame, whatever its command.
                            cs.TelReceived = true; // accept more bytes from serial port
                            m_ResponseTimer.Restart(); // data collection consistent 
                            m_RecState = 0; // set receiver idle
                        } // end 0xFF received
                    } // end complete data are read
                    break;
                default:
                    m_RecState = 0; // set receiver idle
                    break;
            } // end switch(m_RecState)
        }

    }
}
