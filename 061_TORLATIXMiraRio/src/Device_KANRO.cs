/*
 * Reads a continuous two-byte stream from a 9600-baud serial port and decodes it into an
 * inclination in percent plus two distance counters that step in 5 cm increments. Init_Instance
 * opens the port and attaches the handlers, and cs_evByteArrived decodes each incoming byte.
 * Decoding waits for a sync phase that needs a quiet gap before it pairs bytes.
 * BackgroundTask_Instance watches for silence and calls cs_evTimeout, which clears the connection
 * and the sync so decoding must resync. Callers read the values through GetValue_Instance and can
 * overwrite the tractor distance through SetValue_Instance, with m_locker guarding values shared
 * with the byte handler.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Diagnostics;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    class Device_KANRO : DeviceBase
    {
        private const string CLASS_NAME = "Device_KANRO";

        // App defaults
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        /// <summary>
        /// Timing in milliseconds: cTimeoutACK is the quiet gap the sync phase requires, and
        /// cTimeoutResponse is the longest allowed silence between complete pairs before a timeout
        /// is raised.
        /// </summary>
        private const int cTimeoutACK = 500;
        private const int cTimeoutResponse = 2000;
        private const int cRetryCnt = 3;
        /// <summary>
        /// Interval added to TickCount when BackgroundTask_Instance reschedules m_FixDataQueryTime.
        /// </summary>
        private const int cFixDataQueryTime = 400;

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Guards the decoded values and the connection and sync flags shared between the byte
        /// handler, the timeout path and the getters and setters.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// cs_evByteArrived decodes only while this is 0; any other value makes it drop one byte
        /// and reset to 0.
        /// </summary>
        private int m_RecState;
        /// <summary>
        /// Position within a pair: 0 expects the low byte, 1 expects the byte carrying the high
        /// bits and flags.
        /// </summary>
        private int m_RecCmd;
        private byte[] m_RecData = new byte[120];
        private int m_RecDataLen;
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Clock restarted by Init_Instance; m_RecLastDataTime and m_RecSyncTime hold readings of
        /// its ElapsedMilliseconds.
        /// </summary>
        private Stopwatch m_RecDataInTimer = new Stopwatch();
        private long m_RecLastDataTime;
        private bool m_RecInSync;
        /// <summary>
        /// A value of 0 means no byte has been timed yet in the current sync attempt.
        /// </summary>
        private long m_RecSyncTime;

        private int m_valDistanceDrumCM;
        private int m_valDistanceTractorCM;
        private double m_valInclinationL;
        /// <summary>
        /// Holds the 10-bit raw inclination while it is assembled from the two bytes.
        /// </summary>
        private Int32 m_valInclinationLTemp;

        private int m_FixDataQueryTime;
        private bool m_Logging;
        private bool m_LoggingBK;

        #region overrides


        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used as the text encoding for this device.
            m_encoding = Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            // m_Logging traces DEInit, and m_LoggingBK logs every received byte of a pair.
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, this.m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, this.m_DeviceInfo.InternalName);

            m_RecDataLen = Settings.GetDeviceSettingInt(Settings.DevSettings.TestInt, this.m_DeviceInfo.InternalName, 0);

            return ReturnCodes.DEVICE_OK;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Re-initialising closes any open port first, so only one set of handlers stays
            // attached.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();
            // Opens the port at 8N1 with no handshake; on failure it returns before any handler is
            // attached.
            if (cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, "KANRO", 3) == false)
            {
                return ReturnCodes.DEVICE_PORT_ERROR;
            }

            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            // Clearing sync forces the first bytes after opening through the gap-based sync phase.
            m_RecInSync = false;
            m_RecSyncTime = 0;

            m_RecDataInTimer.Restart();
            // Init device
            DEInit();

            return ReturnCodes.DEVICE_OK;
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
                // Only these two functions are reported as supported, matching
                // ExecuteFunction_Instance.
                case Functions.SCREEN_INIT:                  // Halbbild
                case Functions.SCREEN_SETDISTANCEUNIT:       // Distanceunit
                    return ReturnCodes.DEVICE_OK;

                default:
                    return ReturnCodes.ERROR;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes rc;

            switch (functionID)
            {
                case Functions.SCREEN_INIT:                 // Halbbild
                    rc = DEInit();
                    break;

                case Functions.SCREEN_SETDISTANCEUNIT:     // Distanceunit
                    // The integer argument is cast directly to a distance unit.
                    rc = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;

                default:
                    rc = ReturnCodes.ERROR;
                    break;
            }

            return rc;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Three values can be read, but only DISTANCE can be written (see
                // CheckValueSet_Instance).
                case Values.DISTANCE:
                case Values.DISTANCE_MARKER:
                case Values.INCLINATION:
                    return ReturnCodes.DEVICE_OK;

                default:
                    return ReturnCodes.ERROR;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DISTANCE:
                    return ReturnCodes.DEVICE_OK;

                default:
                    return ReturnCodes.ERROR;
            }
        }


        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double res;
            lock(m_locker)
            {
                // Validity is the connection state, read under the same lock as the values so the
                // two agree.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.DISTANCE:
                        // Stored centimetres become metres, for example 250 becomes 2.5; DISTANCE
                        // maps to the tractor counter and DISTANCE_MARKER to the drum counter.
                        res = (double)m_valDistanceTractorCM/100d;
                        break;

                    case Values.DISTANCE_MARKER:
                        res = (double)m_valDistanceDrumCM/100d;
                        break;

                    case Values.INCLINATION:
                        res = m_valInclinationL;
                        break;
                    default:
                        // Unknown IDs return this sentinel with IsValid false.
                        res = -999999d;
                        IsValid = false;
                        break;
                }
            }
            return res;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Every value ID reports PERCENT, the distances included.
            return MeasuringUnits.PERCENT;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DISTANCE:
                    // Passing false means this path always reaches the store in SetDistance.
                    return SetDistance(value, false);

                default:
                    return ReturnCodes.ERROR;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ote = new ObjectTableEntry(objectID);
            return ote;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Every branch returns 0, so no optional feature is advertised.
            switch(functionID)
            {
                case Functions.QUERY_FEATURE_GEOMETRIC_OSD_SUPPORT:
                    return 0;

                case Functions.QUERY_FEATURE_STRING_SET_CHARS_MOST_RIGHT:
                    return 0;

                default:
                    return 0;
            }
        }

        #endregion

        #region private Methods

        private ReturnCodes DEInit()
        {
            // Nothing is sent to the device here; the call only logs when m_Logging is set.
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.PhotoCOMM, CLASS_NAME, "DEInit", "");
            return ReturnCodes.DEVICE_OK;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // A true flag returns ERROR and leaves the counter unchanged.
            if (isSatDistance)
                return ReturnCodes.ERROR;

            lock (m_locker)
            {
                // Metres to centimetres rounded to an integer, for example 1.234 becomes 123.4 and
                // then 123; the byte handler then keeps counting from this value.
                m_valDistanceTractorCM = Convert.ToInt32(newDistance * 100);
            }
            // This log is written whether or not logging is enabled.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.PhotoCOMM, CLASS_NAME, "SetDistance", "New distance: " + newDistance);

            return ReturnCodes.DEVICE_OK;
        }

        #endregion

        #region Background Task


        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Check measurment
            if (m_RecDataInTimer.ElapsedMilliseconds - m_RecLastDataTime > cTimeoutResponse)
            {
                // More than cTimeoutResponse ms without a complete pair is handled like a serial
                // timeout, and this repeats on every tick while the line stays silent, raising
                // m_Timeouts each time.
                cs_evTimeout();
            }

            try
            {
                // The unchecked difference keeps the comparison correct when TickCount wraps. For
                // example, a TickCount of 1000 against a stored 900 gives 100 > 0, so the next
                // time becomes 1400.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.PhotoCOMM, CLASS_NAME, "BackgroundTask", "", e);
            }
        }

        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
                // Leaving sync also clears the gap timer, so the next byte starts a fresh gap
                // measurement.
                if (m_RecInSync)
                {
                    m_RecSyncTime = 0;
                    m_RecInSync = false;
                }
            }
            // Resetting the state means the next byte is decoded instead of being dropped.
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        // Empfangene Bytes vom Kopf auswerten
        private void cs_evByteArrived(byte bin)
        {
            if (m_RecState == 0)
            {
                if (m_RecInSync)
                {
                    switch (m_RecCmd)
                    {
                        case 0:
                            // The first byte of a pair supplies the low 8 bits of the raw
                            // inclination.
                            m_valInclinationLTemp = bin;
                            m_RecCmd = 1;
                            if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.PhotoCOMM, CLASS_NAME, "cs_evByteArrived", "Byte 1: 0x" + bin.ToString("X2"));
                            break;

                        case 1:
                            lock(m_locker)
                            {
                                // Bits 0–1 become raw bits 8–9, and each raw unit is 10/992 of a
                                // degree. For example, raw 0x1F0 = 496 gives 5.0 degrees, bit 2
                                // sets the sign, and tan(5°)·100 ≈ 8.75 percent.
                                m_valInclinationLTemp |= (bin & 0x03) << 8;
                                m_valInclinationL = m_valInclinationLTemp * 10.0 / 992d;
                                if ((bin & 0x04) != 0)
                                    m_valInclinationL *= -1;

                                // GRAD IN PROZENT UMRECHNEN
                                m_valInclinationL = Math.Tan(m_valInclinationL * Math.PI / 180.0) * 100.0;

                                // Bit 7 adds 5 cm to the drum counter and bit 6 subtracts 5; if
                                // both are set, only bit 7 counts. Bits 5 and 4 do the same for
                                // the tractor counter.
                                if ((bin & 0x80) != 0)
                                    m_valDistanceDrumCM += 5;
                                else if ((bin & 0x40) != 0)
                                    m_valDistanceDrumCM -= 5;

                                if ((bin & 0x20) != 0)
                                    m_valDistanceTractorCM += 5;
                                else if ((bin & 0x10) != 0)
                                    m_valDistanceTractorCM -= 5;
                            }
                            m_RecCmd = 0;

                            if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.PhotoCOMM, CLASS_NAME, "cs_evByteArrived", "Byte 2: 0x" + bin.ToString("X2"));

                            // A complete pair marks the telegram as received, stamps the time
                            // checked by the background timeout, and sets the connection valid.
                            cs.TelReceived = true;
                            m_RecLastDataTime = m_RecDataInTimer.ElapsedMilliseconds;
                            m_ConnectionFlag = true;
                            m_RecState = 0;
                            break;
                    }
                }
                else // NOT IN SYNC
                {
                    // ADJUST IN SYNC
                    if (m_RecSyncTime == 0)
                    {
                        // The first byte seen out of sync only starts the gap timer and is
                        // discarded.
                        m_RecSyncTime = m_RecDataInTimer.ElapsedMilliseconds;
                    }
                    else
                    {
                        // A byte arriving more than cTimeoutACK ms after the previous one is taken
                        // as the first byte of a pair, so the next byte completes it.
                        if (m_RecDataInTimer.ElapsedMilliseconds - m_RecSyncTime > cTimeoutACK)
                        {
                            m_RecInSync = true;
                            m_valInclinationLTemp = bin;
                            m_RecCmd = 1;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.PhotoCOMM, CLASS_NAME, "cs_evByteArrived", "Communication is in sync now");
                        }
                        else
                        {
                            // Bytes closer together than the gap restart the measurement, so sync
                            // needs a real silence before it is declared.
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.PhotoCOMM, CLASS_NAME, "cs_evByteArrived", "Not yet in sync. Received: 0x" + bin.ToString("X2"));
                            m_RecSyncTime = m_RecDataInTimer.ElapsedMilliseconds;
                        }
                    }
                }
            }
            else
            {
                // In any non-zero state the byte is dropped and decoding resumes on the next byte.
                m_RecState = 0;
            }
        }

        #endregion

    }
}
