/*
 * Reads a sensor unit over a 9600-baud serial line, and the class queues no telegrams of its own.
 * cs_evByteArrived recognises two fixed-length frame types, a three-byte pulse count and a
 * five-byte angle set, and decodes them into distance, inclination, tilt and rotation under
 * m_locker. GetValue_Instance returns those values with IsValid taken from the connection flag.
 * Each complete frame sets that flag, and it is cleared by a serial timeout or by
 * BackgroundTask_Instance once 2000 ms pass without a frame. PreInit_Instance fixes the
 * pulses-per-revolution factor and the logging switches that decoding reads.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    class Device_QI_TKC : DeviceBase
    {
        const string CLASS_NAME = "Device_QI_TKC";

        const int cScreenWidth = 0x0;
        const int cScreenHeight = 0x0;

        const int cTimeoutACK = 500;
        const int cTimeoutResponse = 500;
        const int cRetryCnt = 3;
        const int cDistMainQueryTime = 400;     //Telegramm-Rate is 10Hz
        const int cInclinationLQueryTime = 400; //Telegramm-Rate is 10Hz
        const int cTiltQueryTime = 400;         //Telegramm-Rate is 10Hz
        const int cRotationQueryTime = 400;     //Telegramm-Rate is 10Hz

        // Serial protocol
        private const byte STX = 2;
        private const byte ETX = 3;
        private const byte ACK = 6;
        private const byte NACK = 21;
        private readonly object m_locker = new object();

        /// <summary>
        /// Holds one frame's payload; frames carry at most five bytes, well inside the 120-byte
        /// buffer.
        /// </summary>
        byte[] m_RecData = new byte[120];
        /// <summary>
        /// Parser state: 0 waits for a group byte 'A' or 'B', 1 checks the command byte, 2 collects
        /// the fixed-size payload.
        /// </summary>
        int m_RecState = 0;
        int m_RecCmd = 0;
        int m_RecGrp = 0;
        int m_RecDataLen = 0;
        int m_RecDataIndex = 0;
        /// <summary>
        /// Stopwatch time of the last complete frame, compared with m_RecDataInTimer in the
        /// background task to detect a silent line.
        /// </summary>
        long m_RecLastDataTime = 0;

        Stopwatch m_ResponseTimer = new Stopwatch();
        Stopwatch m_RecDataInTimer = new Stopwatch();


        double m_valDistanceMain = 0;
        double m_valInclinationL = 0; //percentage
        double m_valTilt = 0;
        double m_valRotation = 0;

        int m_GetDistMainTimer = 0;
        /// <summary>
        /// Pulses per revolution, 100 or 500 after PreInit_Instance; scales the pulse count into
        /// distance.
        /// </summary>
        int m_PPRev = 0;

        bool m_Logging = false;
        bool m_LoggingBK = false;

        internal override ReturnCodes PreInit_Instance()
        {
            // Sets the code page and declares meter as the device's distance unit.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_DevDistanceUnit = DistanceUnits.meter;

            // The setting defaults to 1, which is not accepted, so an unset or unsupported value
            // such as 1 or 1000 falls back to 500.
            m_PPRev = Settings.GetDeviceSettingInt(Settings.DevSettings.PulsesPerRevolution, m_DeviceInfo.InternalName, 1);
            if (m_PPRev != 100 && m_PPRev != 500)
            {
                m_PPRev = 500;
            }

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, false);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, false);

            return ReturnCodes.NO_ERROR;
        }

        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                Shutdown();
            }

            cs = new clsSerial();
            // 9600 baud, 8 data bits, no parity, one stop bit, no handshake, three retries;
            // handlers are attached only after the port opened.
            if (!cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, "QI_TKC", 3))
            {
                return ReturnCodes.COMM_ERROR;
            }

            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // Starts the clock against which m_RecLastDataTime and the 2000 ms silence check are
            // measured.
            m_RecDataInTimer.Start();

            DEInit();

            return ReturnCodes.NO_ERROR;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();

            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.IEID_SETAPPL_DISTANCE_UNIT:
                    return ReturnCodes.NO_ERROR;
                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.IEID_SETAPPL_DISTANCE_UNIT:
                    return SetAppDistanceUnit((DistanceUnits)i1);
                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.IEID_CNTDISTANCE:
                case Values.IEID_INCLINATIONL:
                case Values.IEID_BIRD_ROLL:
                case Values.IEID_BIRD_ANGLE_VERTICAL:
                    return ReturnCodes.NO_ERROR;

                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // No value can be written; SetValue_Instance rejects every ID as well.
            return ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                // IsValid follows the connection flag; unknown IDs override it to false and return
                // -999999.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.IEID_CNTDISTANCE:
                        return m_valDistanceMain;

                    case Values.IEID_INCLINATIONL:
                        return m_valInclinationL;

                    case Values.IEID_BIRD_ROLL:
                        return m_valRotation;

                    case Values.IEID_BIRD_ANGLE_VERTICAL:
                        return m_valTilt;

                    default:
                        IsValid = false;
                        return -999999;
                }
            }
        }


        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Only roll and vertical angle report DEGREES; distance and the percentage inclination
            // report NONE.
            if ((valueID == Values.IEID_BIRD_ROLL) ||
                (valueID == Values.IEID_BIRD_ANGLE_VERTICAL))
            {
                return MeasuringUnits.DEGREES;
            }
            return MeasuringUnits.NONE;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            return ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // dieser Punkt musste hier eingefügt werden, damit isEnabled() direkt von QI erfolgreich abgefragt werden kann.
            switch (functionID)
            {
                case Functions.IEID_IS_DISTANCE_ENABLED:
                    // Every branch, these two included, returns 0.
                    return 0;
                case Functions.IEID_IS_INCLINATIONL_ENABLED:
                    return 0;
                default:
                    break;
            }
            // Ende des Punktes
            return 0;
        }

        private ReturnCodes DEInit()
        {
            if(m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.COMM, CLASS_NAME, "DEInit", "");
            }
            return ReturnCodes.NO_ERROR;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            return ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            // More than 2000 ms of stopwatch time since the last complete frame marks the
            // connection as down; the next complete frame sets it again.
            if ((m_RecDataInTimer.ElapsedMilliseconds - m_RecLastDataTime) > 2000)
            {
                m_ConnectionFlag = false;
            }

            try
            {
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // Only the due tick advances; nothing is queued, so every value comes from
                    // frames arriving on the port.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                }

            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.COMM, CLASS_NAME, "BackgroundTask", "", e);
            }
        }

        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            // Besides clearing the flag, the parser is reset so a partial frame is discarded.
            m_RecState = 0;
        }


        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();
        }

        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0: //wait for dispatcher
                    switch (bin)
                    {
                        case 0x41: //A
                        case 0x42: //B
                            // The group byte is kept so state 1 can check that the command byte
                            // belongs to it.
                            m_RecGrp = bin;
                            m_RecState = 1;
                            break;
                    }
                    break;

                case 1: //command
                    // Only 'A' then 0x05 or 'B' then 0x03 is accepted, giving a payload of 5 or 3
                    // bytes; any other command byte is logged and consumed, and the parser waits
                    // for a new group byte.
                    if ((m_RecGrp == 0x41 && bin == 0x05) ||
                        (m_RecGrp == 0x42 && bin == 0x03))
                    {
                        m_RecCmd = bin;
                        m_RecDataIndex = 0;
                        m_RecDataLen = bin == 0x05 ? 5 : 3;
                        m_RecState = 2;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "unknown command: 0x" + m_RecGrp.ToString("X") + bin.ToString("X"));
                        m_RecState = 0;
                    }
                    break;

                case 2: //message data
                    // There is no terminator or checksum; the frame ends when the fixed count of
                    // payload bytes has arrived.
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        lock (m_locker)
                        {
                            // Decoding runs under m_locker, the lock GetValue_Instance takes, so a
                            // reader never sees a value between its intermediate steps.
                            m_ConnectionFlag = true;
                            try
                            {
                                switch (m_RecCmd)
                                {
                                    // The three payload bytes are a little-endian signed 24-bit
                                    // pulse count; byte 3 is filled with the sign so ToInt32 on a
                                    // little-endian host reads it as 32 bits, e.g. FF FF FF gives
                                    // -1 and 10 27 00 gives 10000.
                                    case 0x03: //count
                                        //SensorValue
                                        if ((m_RecData[2] & 0x80) != 0)
                                        {
                                            m_RecData[3] = 0xFF;
                                        }
                                        else
                                        {
                                            m_RecData[3] = 0x00;
                                        }
                                        int sensorValue = BitConverter.ToInt32(m_RecData, 0);
                                        // sensorValue is number of pulses
                                        m_valDistanceMain = sensorValue * (0.004 / 10.0) * (500.0 / m_PPRev); //QI_TKC-Manual 7.2 p.16

                                        // Each pulse counts 0.0004 scaled by 500 / m_PPRev: 10000
                                        // pulses give 4.0 at 500 pulses per revolution and 20.0 at
                                        // 100, before conversion to the application unit here.
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "distance=" + m_valDistanceMain.ToString() + ", raw=" + sensorValue.ToString());
                                        break;

                                    // Bytes 0 and 1 hold the angle in tenths of a degree as
                                    // digits: the low nibble of byte 0 is the hundreds digit and
                                    // byte 1 the tens and units, so 0x12 0x34 gives 134, i.e. 13.4
                                    // degrees; a zero high nibble in byte 0 makes it negative.
                                    case 0x05: // tilt, angle, (rotation)
                                        //Tilt (inclination sensor), angleL

                                        int anglehour = ((m_RecData[0] & 0xF) * 100);
                                        int anglemin = ((10 * (m_RecData[1] >> 4)) + (m_RecData[1] & 0xF));

                                        m_valInclinationL = anglehour + anglemin;
                                        m_valInclinationL = m_valInclinationL / 10;

                                        if ((m_RecData[0] & 0xF0) == 0x0) //negativ
                                        {
                                            m_valInclinationL = m_valInclinationL * -1;
                                        }

                                        // Converts the angle to a percentage grade: 13.4 degrees
                                        // gives tan(13.4°) × 100 ≈ 23.8.
                                        m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180)) * 100;

                                        //Rotation //counterclockwise is pos.

                                        m_RecData[2] = (byte)(m_RecData[2] ^ 0x80);
                                        // After bit 7 is flipped in the buffer, the byte reads as
                                        // signed: raw 0x85 gives 5 and raw 0x7B gives -5.
                                        m_valTilt = (sbyte)m_RecData[2];

                                        // Bytes 3 and 4 form an unsigned 16-bit rotation, low byte
                                        // first on a little-endian host, ranging 0 to 65535.
                                        m_valRotation = BitConverter.ToUInt16(m_RecData, 3);

                                        if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "inclination, tilt, pan");

                                        break;
                                }
                            }
                            catch (Exception e)
                            {
                                clsLogging.WriteException(clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "Command: 0x" + m_RecCmd.ToString("X"), e);

                            }
                        }
                        // These steps follow the try block, so even a frame whose decode threw
                        // counts as received, refreshes the silence timer and resets the parser.
                        cs.TelReceived = true;
                        m_RecLastDataTime = m_RecDataInTimer.ElapsedMilliseconds;
                        m_RecState = 0;
                    }
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }
    }
}
