/*
 * Drives a serial measuring and camera-positioning device. It opens the port at 115200 baud 8N1,
 * sends distance telegrams, and parses incoming frames into distance, two inclinations, lift
 * height, tilt and pan. Each received byte advances a small state machine; a complete frame is
 * 0xFF, a command byte and seven data bytes. Parsed values and m_ConnectionFlag are written under
 * m_locker and read under the same lock by GetValue_Instance. BackgroundTask_Instance compares the
 * time since the last complete frame with cTimeoutResponse and calls cs_evTimeout, which clears
 * the connection flag and resets the parser. Init_Instance must succeed before SetDistance is
 * used, because it creates cs.
 */
using System;
using System.IO.Ports;
using System.Text;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;
using System.Diagnostics;
using TORLATIX.Core;
using TORLATIX.Tech;

namespace TORLATIX.MiraRio
{
    partial class Device_TrioVisionTVS2000 : DeviceBase
    {
        private const string CLASS_NAME = "Device_TrioVisionTVS2000";

        // Device specific constants
        private const int cScreenWidth      = 0;
        private const int cScreenHeight     = 0;
        private const int cScreenXOffset    = -1;
        private const int cScreenYOffset    = -1;
        /// <summary>
        /// Maximum gap in milliseconds between complete frames before BackgroundTask_Instance
        /// treats the link as lost.
        /// </summary>
        private const int cTimeoutResponse   = 500;
        /// <summary>
        /// Passed to cs.Init as its retry count.
        /// </summary>
        private const int cRetryCnt         = 3;

        // Own Variables
        private readonly object m_locker = new object();               //! locker
        /// <summary>
        /// Incremented after each queued telegram and passed as the last argument of
        /// AddTelegramToQueue.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Only indices 0 to 6 are ever written, because a frame is complete after seven data
        /// bytes.
        /// </summary>
        private byte[] m_RecData = new Byte[120];
        /// <summary>
        /// Parser state: 0 waits for 0xFF, 1 reads the command byte, 2 collects data, and any
        /// unknown state falls back to 0.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecDataIndex;
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Started in Init_Instance and never reset, so m_RecLastDataTime holds its elapsed
        /// milliseconds at the last complete frame.
        /// </summary>
        private Stopwatch m_RecDataInTimer = new Stopwatch();
        private long m_RecLastDataTime;

        // values
        private double m_valDistanceMain;
        /// <summary>
        /// Both inclinations are stored as tangent times 100, so a slope of 4.5 degrees is kept as
        /// about 7.87.
        /// </summary>
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valLiftHeight;
        private double m_valTiltAngle;
        private double m_valPanAngle;

        // logging
        private Boolean m_Logging = false;
        /// <summary>
        /// Only gates logging of unknown command bytes, while m_Logging only gates the DEInit
        /// message.
        /// </summary>
        private Boolean m_LoggingBK = false;

        // ########################################################
        // Core device methods, must not be removed
        // ########################################################

        // called after applicationstart
        internal override ReturnCodes PreInit_Instance()
        {
            // set device specific values
            this.m_encoding = Encoding.GetEncoding(1252);
            this.m_DevDistanceUnit = DistanceUnits.meter;

            // Both flags are read per device internal name and default to false when the setting
            // is absent.
            this.m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0, false);
            this.m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0, false);

            return ReturnCodes.RC_OK;
        }

        // called in init routine
        internal override ReturnCodes Init_Instance()
        {
            // Re-initialising closes an existing port first, so handlers and the port are not
            // duplicated.
            if (cs != null) Shutdown();

            cs = new clsSerial();
            // On failure the handlers are never subscribed and the timeout timer is not started.
            if (cs.Init(m_DeviceInfo.Port, 115200, Parity.None, 8, StopBits.One, Handshake.None, "TVS2000", cRetryCnt) == false)
            {
                return ReturnCodes.RC_SystemNotAvailable;
            }
            else
            {
                cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
                cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
                cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

                // Starts the clock that BackgroundTask_Instance uses to detect silence on the
                // line.
                m_RecDataInTimer.Start();
            }

            // DEInit only writes a log entry, so initialisation sends nothing to the device.
            DEInit();
            
            return ReturnCodes.RC_OK;
        }

        // called in closing
        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        // check if function is available
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Lists exactly the functions that ExecuteFunction_Instance handles.
            switch (functionID)
            {
                case Functions.FID_DEInit:
                case Functions.FID_SetAppDistanceUnit:
                    return ReturnCodes.RC_OK;
                default:
                    return ReturnCodes.RC_NotSupported;
            }
        }

        // processes function
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.FID_DEInit:
                    return DEInit();
                case Functions.FID_SetAppDistanceUnit:
                    // i1 carries the requested unit as the integer value of DistanceUnits.
                    return SetAppDistanceUnit((DistanceUnits)i1);
                default:
                    return ReturnCodes.RC_NotSupported;
            }
        }

        // checks if value is available
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.VID_Ext_Distance1:
                case Values.VID_Ext_Inclination1:
                case Values.VID_Ext_Inclination2:
                case Values.VID_PowerFeedCameraTiltAngle:
                case Values.VID_PowerFeedCameraPanAngle:
                case Values.VID_PowerFeedCameraLiftHeight:
                    return ReturnCodes.RC_OK;

                default:
                    return ReturnCodes.RC_NotSupported;
            }
        }

        // checks if value is available and can be seét
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Distance is the only value that can be written; it goes to the device through
                // SetDistance.
                case Values.VID_Ext_Distance1:
                    return ReturnCodes.RC_OK;

                default:
                    return ReturnCodes.RC_NotSupported;
            }
        }

        // get current value
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double tVal;

            // A whole frame's values are written in one locked block, so a reader never mixes
            // values from two frames.
            lock (m_locker)
            {
                // Validity reflects the link state and not the age of the individual value;
                // unknown IDs return GlobalVars.Error with IsValid false.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.VID_Ext_Distance1:
                        tVal = m_valDistanceMain; break;
                    case Values.VID_Ext_Inclination1:
                        tVal = m_valInclinationL; break;
                    case Values.VID_Ext_Inclination2:
                        tVal = m_valInclinationT; break;
                    case Values.VID_PowerFeedCameraPanAngle:
                        tVal = m_valPanAngle; break;
                    case Values.VID_PowerFeedCameraTiltAngle:
                        tVal = m_valTiltAngle; break;
                    case Values.VID_PowerFeedCameraLiftHeight:
                        tVal = m_valLiftHeight; break;
                    default:
                        tVal = GlobalVars.Error; IsValid = false; break;
                }
            }

            return tVal;
        }

        // get value unit
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Distance and both inclinations report MeasuringUnits.invalid here, even though
            // GetValue_Instance returns them.
            switch (valueID)
            {
                case Values.VID_PowerFeedCameraPanAngle:
                case Values.VID_PowerFeedCameraTiltAngle:
                    return MeasuringUnits.Inclination1;
                case Values.VID_PowerFeedCameraLiftHeight:
                    return MeasuringUnits.meter;
                default:
                    return MeasuringUnits.invalid;
            }
        }

        // set value, returns RC_OK, if successful
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.VID_Ext_Distance1:
                    return SetDistance(value, false);
                default:
                    return ReturnCodes.RC_NotSupported;
            }

        }

        // checks object availability and return object properties
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        // queries a feature
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                // Every queried feature, including the two named ones, yields 0.
                case Functions.FID_GetAppDefaultDistanceBaselineVisibleRange: return 0;
                case Functions.FID_GetAppDefaultDistanceBaselinePosition: return 0;
                default: return 0;
            }
        }

        // ########################################################
        // device specific methods here
        // ########################################################

        private ReturnCodes DEInit()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Important, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "DEInit", "");
            return ReturnCodes.RC_OK;
        }

        //! set indicated distance
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance = false)
        {
            // A satellite distance is rejected before any telegram is built.
            if (isSatDistance == true) return ReturnCodes.RC_NotSupported;         // not supported

            // The value is converted from the application unit first, so the 0 to 999.99 clamp
            // applies to the device's distance unit.
            AdjustDistanceFromAppUnit(ref newDistance);
            newDistance = clsMath.Clamp(newDistance, 0, 999.99);

            // Scales to hundredths, for example 12.34 becomes 1234; after the clamp the result
            // stays within 0 to 99999.
            int value = Convert.ToInt32(newDistance * 100.0);
            // defaults:   FF 03 00 00 00 00 00 00  00
           
            byte[] tel = { 0xFF, 0x03, 0, 0, 0, 0, 0, 0, 0 };

            // Splits the hundredths into five decimal digits, one per byte: 1234 gives tel[2..6] =
            // 0, 1, 2, 3, 4, each byte 0 to 9.
            int tmp_int;
            tmp_int = value / 10000;
            value = (value - (tmp_int * 10000));
            tel[2] = (byte)tmp_int;

            tmp_int = value / 1000;
            value = (value - (tmp_int * 1000));
            tel[3] = (byte)tmp_int;

            tmp_int = value / 100;
            value = (value - (tmp_int * 100));
            tel[4] = (byte)tmp_int;

            tmp_int = value / 10;
            value = (value - (tmp_int * 10));
            tel[5] = (byte)tmp_int;

            tmp_int = value;
            value = (value - tmp_int);
            tel[6] = (byte)tmp_int;

            // The telegram is logged as hex on every call, whatever m_Logging is set to.
            string ts = BitConverter.ToString(tel, 0, tel.Length);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Important, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "SetDistance", "sending: " + ts);

            // Queues the nine-byte telegram with the current telegram number, which is then
            // incremented.
            cs.AddTelegramToQueue(tel, 0, 0, 3, m_TelNo++);
            return ReturnCodes.RC_OK;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            // The check runs on every background tick, so while the line stays silent cs_evTimeout
            // is called repeatedly and m_Timeouts keeps growing.
            if ((m_RecDataInTimer.ElapsedMilliseconds - m_RecLastDataTime) > cTimeoutResponse)
            {
                cs_evTimeout();            // apply timeout action
            }
        }

        private void cs_evTimeout()
        {
            // The counter is updated outside the lock; only the connection flag is protected.
            m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            // Resetting the parser discards any partial frame, so the next 0xFF starts a fresh
            // frame.
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                // wait for Sync
                case 0:
                    // Any byte other than 0xFF is dropped while waiting for sync.
                    if (bin == 0xff) 
                        m_RecState = 1;
                    break;

                // get command byte
                case 1:
                    // Any byte is accepted as the command, including 0xFF; unknown commands are
                    // only logged once the frame is complete.
                    m_RecCmd = bin;
                    m_RecDataIndex = 0;
                    m_RecState = 2;
                    break;

                // get data
                case 2:
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    // Seven data bytes complete a frame; there is no checksum, and no end marker
                    // is checked.
                    if (m_RecDataIndex == 7)            // data completely received
                    {
                        lock (m_locker)
                        {
                            switch (m_RecCmd)               // command
                            {
                                case 0x01:
                                    // Packed BCD: byte 0 holds hundreds and tens, byte 1 units and
                                    // tenths, and the high nibble of byte 2 holds hundredths. For
                                    // example 0x01 0x23 0x40 gives 10 + 2 + 0.3 + 0.04 = 12.34.
                                    m_valDistanceMain = (m_RecData[0] >> 4) * 100 +
                                                        (m_RecData[0] & 0x0F) * 10 +
                                                        (m_RecData[1] >> 4) +
                                                        (m_RecData[1] & 0x0F) * 0.1 +
                                                        (m_RecData[2] >> 4) * 0.01;

                                    // A nonzero low nibble in byte 2 marks a negative distance.
                                    if ((m_RecData[2] & 0x0F) != 0) 
                                        m_valDistanceMain *= -1;

                                    // Conversion to the application unit happens after the sign is
                                    // applied and inside the lock.
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);

                                    // Degrees in BCD: the low nibble of byte 3 is tens, byte 4 is
                                    // units and tenths, and the high nibble of byte 3 is the sign;
                                    // 0x00 0x45 gives 4.5 degrees.
                                    m_valInclinationL = (m_RecData[3] & 0x0F) * 10 +
                                                        (m_RecData[4] >> 4) +
                                                        (m_RecData[4] & 0x0F) * 0.1;

                                    if ((m_RecData[3] & 0xF0) != 0) 
                                        m_valInclinationL *= -1;

                                    // Converts degrees to rise per 100 units of run: tan(4.5°) ×
                                    // 100 ≈ 7.87.
                                    m_valInclinationL = Math.Tan(m_valInclinationL * GlobalVars.cDegToRad) * 100.0;        // measuring over 100cm

                                    m_valInclinationT = (m_RecData[5] & 0x0F) * 10 +
                                                        (m_RecData[6] >> 4) +
                                                        (m_RecData[6] & 0x0F) * 0.1;

                                    if ((m_RecData[5] & 0xF0) != 0) 
                                        m_valInclinationT *= -1;

                                    m_valInclinationT = Math.Tan(m_valInclinationT * GlobalVars.cDegToRad) * 100.0;

                                    break;

                                case 0x02:
                                    // Integer height from three nibbles, for example 0x01 0x20
                                    // gives 12; the low nibble of byte 1 is not used.
                                    m_valLiftHeight = (m_RecData[0] >> 4) * 100 +
                                                      (m_RecData[0] & 0x0F) * 10 +
                                                      (m_RecData[1] >> 4);

                                    // If the low nibble of byte 2 is a decimal digit, tilt is BCD
                                    // across byte 2 and byte 3; otherwise tilt is 48 minus the raw
                                    // byte 3.
                                    if ((m_RecData[2] & 0x0F) <= 9)
                                    {
                                        m_valTiltAngle = (m_RecData[2] & 0x0F) * 100 +
                                                         (m_RecData[3] >> 4) * 10 +
                                                         (m_RecData[3] & 0x0F);
                                    }
                                    else
                                    {
                                        m_valTiltAngle = 48 - m_RecData[3];
                                    }

                                    // Applies the fixed offset in both cases, so BCD 100 becomes
                                    // 14.
                                    m_valTiltAngle += -86;

                                    // BCD from the low nibble of byte 4 and byte 5; 0x02 0x00
                                    // gives 200, and 200 − 164 = 36.
                                    m_valPanAngle = (m_RecData[4] & 0x0F) * 100 +
                                                    (m_RecData[5] >> 4) * 10 +
                                                    (m_RecData[5] & 0x0F);

                                    m_valPanAngle += -164;

                                    // The sign is applied after the offset, so byte 4 = 0x12 turns
                                    // 36 into −36.
                                    if ((m_RecData[4] & 0xF0) != 0) m_valPanAngle *= -1;

                                    break;

                                default:
                                    if (m_LoggingBK)
                                       clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", " Unknown command: 0x" + m_RecCmd.ToString("X2"));
                                    break;
                            }

                            // Any complete frame marks the link as up, even one with an unknown
                            // command.
                            m_ConnectionFlag = true;
                        }

                        // Tells the serial layer that a telegram came back; this is set outside
                        // m_locker.
                        cs.TelReceived = true;
                        // Records the time of the last complete frame, which resets the silence
                        // check in BackgroundTask_Instance.
                        m_RecLastDataTime = m_RecDataInTimer.ElapsedMilliseconds;
                        m_RecState = 0;				// wait for next data
                    }
                    break;

                // Error state
                case 6:						
                    break;

                default:
                    // Any unexpected state returns the parser to waiting for sync.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
