using System;
using System.IO.Ports;
using System.Diagnostics;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Serial driver for the TinyPC counter: it reads and sets the main distance and switches a
    /// laser scan on or off. Telegrams go out through the clsSerial queue, and replies are parsed
    /// byte by byte in cs_evByteArrived.
    /// </summary>
    internal class Device_RicoTinyPC : DeviceBase
    {
        const string CLASS_NAME = "Device_RicoTinyPC";

        const int cScreenWidth = 0;
        const int cScreenHeight = 0;
        const int cScreenXOffset = -1;       // force automatic measurement
        const int cScreenYOffset = -1;       // force automatic measurement
        /// <summary>
        /// The ACK timeout applies to commands that expect only an ACK (set distance, laser). The
        /// response timeout applies to the periodic distance query, which expects a full reply
        /// telegram.
        /// </summary>
        const int cTimeoutACK = 200;
        const int cTimeoutResponse = 200;
        const int cRetryCnt = 3;

        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte ACK = 0x06;
        const byte NACK = 0x15;

        #region private fields

        /// <summary>
        /// This lock guards the values and m_ConnectionFlag shared between the serial receive
        /// handler and the Core's GetValue calls.
        /// </summary>
        readonly object m_locker = new object();

        /// <summary>
        /// The receive buffer holds the six bytes that follow STX, with the ETX in the last slot.
        /// The buffer is larger than any telegram this parser reads.
        /// </summary>
        byte[] m_RecData = new byte[20];
        int m_TelNo;
        int m_RecState;
        int m_RecCmd;
        int m_RecIndex;
        double m_valDistanceMain;

        Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// The distance is queried at most once every 120 ticks. With the Core calling about every
        /// 50 ms, a query goes out roughly every third call.
        /// </summary>
        const int cDistMainQueryTime = 120;
        int m_GetDistMainTimer;

        #endregion

        #region Called by Core only (for Init/Shutdown)

        /// <summary>
        /// Called by the "Core" directly after the device has been instantiated.
        /// The main entry point for the driver. 
        /// It will be called by the "Core" as first step,  right after the driver instance has been created. 
        /// Use this function to initialize any variables within your driver code.
        /// Settings from the devices configuration file are also made available at this point.
        /// </summary>
        /// <returns>TRUE if successful, else returns FALSE</returns>
        internal override ReturnCodes PreInit_Instance()
        {
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            return ReturnCodes.ccOk;
        }


        /// <summary>
        /// Called by the "Core" after "PreInit()", "Init()" and "Shutdown()".
        /// Use this function for initializing the external device and open the communication port.
        /// </summary>
        /// <returns>Can return 
        ///     ccOk                in case of success
        ///     ccCommonError       in case of error
        ///     ccCommonOpenError   in case of open error
        ///  </returns>
        internal override ReturnCodes Init_Instance()
        {
            // On re-initialization the old port is closed first, so its event handlers do not stay
            // attached next to the new ones.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();
            // The baud rate and framing are fixed for this device. There is no setting to override
            // them, unlike the RiVision driver.
            if (cs.Init(m_DeviceInfo.Port, 115200, Parity.None, 8, StopBits.One, Handshake.None, "TinyPC", cRetryCnt) == false)
                return ReturnCodes.ccCommonOpenError;

            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            DEInit();

            return ReturnCodes.ccOk;
        }

        /// <summary>
        /// Called by the "Core" before "Init(..)" in case of a re-initialization.
        /// When this function is finished, "Init(..)" will be called again immediately. 
        /// This function can be used to FORCE a restart of an incorrect working device. 
        /// Normally this function can remain EMPTY.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();

            cs = null;
        }

        #endregion

        #region Called by Core (Hardware specific)


        /// <summary>
        /// Called by the "Core" to check if a specified function is available in the hardware and software level.
        /// This is used for the "function command validation" process e.g. as part of the pre-recording sequence.
        /// </summary>
        /// <param name="functionID">
        /// The ID of the requested function from
        /// the ValvaRia.VideoInterfaces.Functions enumeration.
        /// </param>
        /// <returns>
        /// Returns "ccOk" if the requested function is available on your device and supported by the driver module.
        /// </returns>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.UserFunction6:
                case Functions.LaserScanOnOff:
                    return ReturnCodes.ccOk;

                default:
                    return ReturnCodes.ccNotSupported;
            }

        }

        /// <summary>
        /// Called by the "Core" to activate a specified function.
        /// </summary>
        /// <param name="functionID">
        /// The ID of the function you want to run from
        /// the ValvaRia.VideoInterfaces.Functions enumeration.
        /// </param>
        /// <param name="i1">Paramet1er 1 (depending on functionID).</param>
        /// <param name="i2">Paramet2er 2 (depending on functionID).</param>
        /// <param name="i3">Paramet3er 3 (depending on functionID).</param>
        /// <param name="s">String parameter (depending on functionID).</param>
        /// <returns>Returns ccOk in case of success</returns>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes RetVal;
            switch (functionID)
            {
                case Functions.UserFunction6:
                    // i1 carries the requested application distance unit. Only the unit is
                    // switched here, and stored distances are not rescaled.
                    RetVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;

                case Functions.LaserScanOnOff:
                    // Any non-zero i1 starts the laser scan; zero stops it.
                    RetVal = LaserScanStartStop(i1 != 0);
                    break;

                default:
                    RetVal = ReturnCodes.ccNotSupported;
                    break;
            }

            return RetVal;
        }

        /// <summary>
        /// Called by the "Core" to check if a specified value is available in the hardware.
        /// </summary>
        /// <param name="valueID">The ID of the requested function from the 
        /// ValvaRia.VideoInterfaces.Functions enumeration.
        /// </param>
        /// <returns>
        /// Returns "ccOk" if the requested function is available on your device and supported by the driver module. 
        /// </returns>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MeterCounterMain:
                    return ReturnCodes.ccOk;

                default:
                    return ReturnCodes.ccNotSupported;
            }
        }

        /// <summary>
        /// Called by the "Core" to check if the value given for "valueID" 
        /// can be changed via the "SetValue()" function.
        /// </summary>
        /// <param name="valueID">The ID of the value you want to check from
        /// the ValvaRia.VideoInterfaces.Values enumeration.</param>
        /// <returns>Returns ccOk if the value can be set.</returns>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MeterCounterMain:
                    return ReturnCodes.ccOk;

                default:
                    return ReturnCodes.ccNotSupported;
            }
        }

        /// <summary>
        /// Called by the "Core" or your "Devices.OscilloscopeData.UserControl" 
        /// to retrieve the current value for "valueID".
        /// </summary>
        /// <param name="valueID">The ID of the value you want to read 
        /// from the ValvaRia.VideoInterfaces.Values enumeration.</param>
        /// <param name="IsValid">Returns TRUE if the value is valid.*</param>
        /// <returns>Returns the current "valueID" cast to a double value.</returns>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double RetVal;
            lock (m_locker)
            {
                // Values count as valid only while the link is up. A timeout clears the flag, and
                // an ACK or a complete reply sets it again.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.MeterCounterMain:           RetVal = m_valDistanceMain; break;
                    // Unsupported IDs return a sentinel marked invalid, so callers must check
                    // IsValid.
                    default:                                RetVal = -999999.0; IsValid = false; break;
                }
            }

            return RetVal;
        }

        /// <summary>
        /// Called by the "Core" or your "Devices.OscilloscopeData.UserControl" to 
        /// retrieve the measuring unit for "valueID".
        /// </summary>
        /// <param name="valueID">The ID of the value from the ValvaRia.VideoInterfaces.Values enumeration.
        /// </param>
        /// <returns>Returns the measuring unit you want to check from the ValvaRia.VideoInterfaces.
        /// MeasuringUnits enumeration.</returns>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Every value is reported in meters. Unit handling happens inside the adjust helpers
            // when the distance is sent or received.
            return MeasuringUnits.Meter;
        }

        /// <summary>
        /// Called by the "Core" to change a requested value (Range must be checked by the driver). 
        /// </summary>
        /// <param name="valueID">The ID of the requested value from the ValvaRia.VideoInterfaces.Values enumeration.</param>
        /// <param name="value">The new value (use only if "valueID" does not 
        /// contain  Values.StringValue or Values.Flags).</param>
        /// <returns>ccOk in case of success</returns>
        internal override ReturnCodes SetValue_Instance( Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.MeterCounterMain:
                    return SetDistance(value, false);

                default: 
                    return ReturnCodes.ccNotSupported;
            }
        }

        /// <summary>
        /// Called by the "Core" or your "Devices.OscilloscopeData.UserControl" to 
        /// retrieve the size and current position of a specified object. 
        /// All values given are relative to the overlay size as defined in the internal driver constants 
        /// cScreenWidth and cSreenHeight as set in the constructor of the driver.
        /// </summary>
        /// <param name="objectID">The object to check.</param>
        /// <returns>An ObjectTableEntry structure containing size and position in pixels
        /// of the object on the screen.</returns>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ObjEntry = new ObjectTableEntry(objectID);

            return ObjEntry;
        }

        /// <summary>
        /// Called by the "Core" to get the state of a specified feature (i.e. WaterOn).
        /// </summary>
        /// <param name="functionID">The ID of the value you want to check from the ValvaRia.
        /// VideoInterfaces.Functions enumeration.
        /// </param>
        /// <param name="i1">Used for extended features.</param>
        /// <returns>
        /// Returns the feature value directly, not the Value object (use GetValue for this). </returns>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.UsePanCam:           return 0;
                case Functions.UseLightService:     return 0;
                default:                            return 0;
            }
        }

        #endregion

        #region Device Specific

        ReturnCodes DEInit()
        {
            return ReturnCodes.ccOk;
        }

        /// <summary>
        /// The distance is sent to the device in hundredths of the device unit. For example, 12.34
        /// becomes 1234 (0x04D2), sent as high byte 0x04 and low byte 0xD2. Only the low 16 bits
        /// are sent, so values outside the 16-bit range wrap.
        /// </summary>
        ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            byte[] Tmp;
            byte Cs;

            if (isSatDistance)
                return ReturnCodes.ccNotSupported;

            AdjustDistanceFromAppUnit(ref newDistance);
            // The value is converted from the application unit to the device unit before scaling.
            int distance = (int)Math.Round(newDistance * 100.0);
            Tmp = BitConverter.GetBytes(distance);
            // The checksum is the byte-wise sum of the command byte and both data bytes, truncated
            // to 8 bits. With the 12.34 example: 0x18 + 0x04 + 0xD2 = 0xEE.
            Cs = (byte)(0x18 + Tmp[1] + Tmp[0]);

            // Frame layout is STX, address/flag, command, data high, data low, checksum, ETX.
            byte[] Out = new byte[7]{ 0x02,
                                      0x00,
                                      0x18,
                                      Tmp[1],
                                      Tmp[0],
                                      Cs,
                                      0x03 };

            // This command expects an ACK only, so the response timeout is zero. The queue ID 0x18
            // matches the command byte.
            cs.AddTelegramToQueue(Out, cTimeoutACK, 0, 0x18, m_TelNo++);
   
            return ReturnCodes.ccOk;
        }

        ReturnCodes LaserScanStartStop(bool StartStop)
        {
            if (StartStop == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "LaserScanOnOff", "On");
                
                // The checksum byte equals 0x9a + 0x02 + 0x01 = 0x9d, which follows the same sum
                // rule as SetDistance.
                byte[] Out = new byte[7]{ 0x02,
                                            0x00,
                                            0x9a,
                                            0x02,
                                            0x01,
                                            0x9d,
                                            0x03 };
                 cs.AddTelegramToQueue(Out, cTimeoutACK, 0, 0x9a, m_TelNo++);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "LaserScanOnOff", "Off" );
            
                // The checksum byte is 0x9a + 0x02 + 0x00 = 0x9c.
                byte[] Out = new byte[7]{ 0x02,
                                            0x00,
                                            0x9a,
                                            0x02,
                                            0x00,
                                            0x9c,
                                            0x03 };

                cs.AddTelegramToQueue(Out, cTimeoutACK, 0, 0x9a, m_TelNo++);
            }

            return ReturnCodes.ccOk;
        }

        /// <summary>
        /// Called by the "Core" in regular intervals (every 50 ms or so).
        /// For devices that need to periodically resend command strings. There is no need to limit the number 
        /// of  executions by using a "TickCount" etc, this is already handled automatically by the Core. 
        /// Most drivers will NOT use this function - use 'SetValue' instead.
        /// </summary>
        /// <param name="TickCount">Current tick count reference.</param>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The comparison uses the signed difference of the tick counts, so a wrap of
                // TickCount to a negative value does not hold the query back.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = unchecked(TickCount + cDistMainQueryTime);

                    // Distance query frame: flag byte 0x80, command 0x10, no data, and checksum
                    // 0x80 + 0x10 = 0x90.
                    byte[] Out = new byte[7]{ 0x02,
                                            0x80,
                                            0x10,
                                            0x00,
                                            0x00,
                                            0x90,
                                            0x03 };

                    // The query expects a data reply rather than an ACK, so the ACK timeout is
                    // zero. The queue ID combines the flag and command bytes.
                    cs.AddTelegramToQueue(Out, 0, cTimeoutResponse, 0x8010, m_TelNo++);
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "BackgrundTask", "", e);
            }
        }


        #endregion

        #region Events

        /// <summary>
        /// On a timeout the link is marked down, and any partly received telegram is dropped so
        /// parsing restarts at the next STX.
        /// </summary>
        void cs_evTimeout()
        {
            m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            m_RecState = 0;
        }

        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();
        }

        void cs_evByteArrived(byte bin)
        {
            // State 0 waits for ACK, NACK or STX. State 1 collects the six bytes after STX.
            switch (m_RecState)
            {
                case 0:
                    switch (bin)
                    {
                        case 0x06:                      // ACK received
                            cs.ACKFound = true;
                            // This write happens outside m_locker, unlike the other places that
                            // set the flag.
                            m_ConnectionFlag = true;
                            break;

                        case 0x15:                      // NACK received
                            cs.NACKFound = true;
                            break;

                        case 0x02:                      // Telegram
                            m_RecIndex = 0;
                            m_RecState = 1;
                            break;
                    }
                    break;

                case 1:
                    m_RecData[m_RecIndex] = bin;
                    // Stored bytes are address, command, data high, data low, checksum and ETX.
                    // The checksum byte is not verified.
                    if (++m_RecIndex == 6)
                    {
                        lock (m_locker)
                        {
                            // A frame without ETX in the last slot is discarded silently, and the
                            // receiver goes back to waiting for STX.
                            if (m_RecData[5] == 0x03)
                            {
                                cs.ResponseFound = true;
                                m_ConnectionFlag = true;

                                // Only replies to the distance query (command 0x10) update the
                                // counter. Other valid frames still count as a response.
                                if ((m_RecData[0] == 0x00) && (m_RecData[1] == 0x10))
                                {
                                    m_RecCmd = m_RecData[1];
                                    // The high byte is signed, so negative distances decode
                                    // correctly. For example, bytes 0xFF, 0x9C give -1 * 256 + 156
                                    // = -100, which is -1.00.
                                    m_valDistanceMain = (((SByte)m_RecData[2] * 0x100) + m_RecData[3]) / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                }

                            }

                            m_RecState = 0;
                        }
                    }

                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }

        #endregion
    }
}
