/*
 * Drives a distance-measuring camera module over a serial port, polls it for its main distance and
 * software ID, and exposes that distance as a value. Init_Instance opens the port on cs and
 * attaches the byte, sent and timeout handlers. BackgroundTask_Instance then queues query
 * telegrams on a timer, and cs_evByteArrived assembles the reply frames byte by byte and decodes
 * them into fields under m_locker. GetValue_Instance reads those fields under the same lock.
 * m_ConnectionFlag is shared state: an ACK or a complete frame sets it, and a timeout clears it.
 */
using System;
using System.Text;
using ValvaRia.VideoInterfaces;
using System.IO.Ports;
using System.Diagnostics;
using TORLATIX.Core;

#pragma warning disable 660,661 // missing operators ==, != and Compare
#pragma warning disable 419 // refers to DocID in comments

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Device implementation for Optronic JetCam - JetCam JSS02030xxA
    /// 
    /// </summary>

    class Device_OptronicJetCam : DeviceBase
    {
        #region Constants and Types

        private const string CLASS_NAME = "Device_OptronicJetCam";
        // Physical resolution of the video device. If the devicecannot delive video, set both to 0.
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        // Relative position of the virtual info screen
        // For calibration, use multiple of 64 to not change the initial values.
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        /// <summary>
        /// Write telegrams (on/off and set distance) wait this long for an ACK. Query telegrams
        /// wait cTimeoutResponse for a data frame instead.
        /// </summary>
        private const int cTimeoutACK = 500;
        private const int cTimeoutResponse = 500;
        private const int cRetryCnt = 3;

        /// <summary>
        /// Telegrams in both directions are framed as STX, command, group, length low, length high,
        /// data, ETX. A lone ACK or NACK byte outside a frame answers a write.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Polling intervals in milliseconds, added to the TickCount passed to
        /// BackgroundTask_Instance.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cVersionQueryTime = 500;


        #endregion

        #region Local vars

        private readonly Object m_locker = new Object();

        /// <summary>
        /// Counter passed as the unique id of each queued telegram and incremented after every use.
        /// </summary>
        private Int32 m_TelNo = 0;

        // Receive state machine
        // 0 = waiting for start byte
        // 1 = waiting for command
        // 2 = waiting for data group id
        // 3 = waiting for data length low
        // 4 = waiting for data length high
        // 5 = waiting for data bytes
        // 6 = waiting for etx
        private int m_RecState = 0;
        /// <summary>
        /// Parser scratch state, valid only while m_RecState walks through one frame. m_RecData
        /// caps the payload at 120 bytes, and longer frames are dropped in state 4.
        /// </summary>
        private int m_RecCmd = 0;
        private int m_RecGrp = 0;
        private int m_RecDataLen = 0;
        private int m_RecIndex = 0;
        private byte[] m_RecData = new Byte[120];

        //Output
        private double m_valDistanceMain = 0;
        private double m_valDistanceSat = 0;
        private double m_valInclination = 0;
        private double m_valInclination_dev = 0;

        /// <summary>
        /// Each timer holds the tick at which the next query is due. The starting value of 0 makes
        /// the first tick with a positive count send a query at once.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private int m_GetVersionTimer = 0;
        /// <summary>
        /// Restarted whenever cs reports a telegram as sent, and read at ETX so the response time
        /// can be logged.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        private String m_VersionInfo = "";

        /// <summary>
        /// Last on/off state that was sent for the distance display, not a state confirmed by the
        /// device. ObjectToggle inverts it.
        /// </summary>
        private bool m_StateDistMain = false;

        #endregion

        #region Overrides

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
        {
            // Reads whether each complete reply should log its response time and command. It also
            // fixes the device side of distance conversions to meters.
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            return ReturnCodes.retOK;
        }


        private bool m_LoggingBK = false;
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
        {
            // A repeated init closes the previous port first, so two serial objects never hold the
            // port.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();                
            // Opens the port at 9600 baud, 8N1, with no handshake. On failure the handlers are not
            // attached and cs stays assigned but unusable.
            if (!cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, CLASS_NAME))
            {
                return ReturnCodes.retNotConnected;
            }

            // add byte arrived handler
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            // add telegram sent handler to capture sent telegram ids
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            // add timeout handler
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

           DEInit();
            return ReturnCodes.retOK;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();
            cs = null;
        }

        /// <summary>
        /// The supported set here matches the cases that ExecuteFunction_Instance handles.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.fncInitOSD:
                case Functions.fncToggleOSDElement:
                case Functions.fncSetOSDElement:
                case Functions.fncSetAppDistanceUnit:
                    return ReturnCodes.retOK;
                default:
                    return ReturnCodes.retFunctionNotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.fncInitOSD:
                    return DEInit();
                case Functions.fncToggleOSDElement:
                    return ObjectToggle((OSDObjects)i1);
                case Functions.fncSetOSDElement:
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));
                case Functions.fncSetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                default:
                    return ReturnCodes.retFunctionNotSupported;
            }
        }

        /// <summary>
        /// Only the satellite distance value is reported as supported. GetValue_Instance answers it
        /// with the main-module distance.
        /// </summary>
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            if (valueID == Values.valSatelliteDistance)
                return ReturnCodes.retOK;

            return ReturnCodes.retFunctionNotSupported;
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckValueSet_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            if (valueID == Values.valSatelliteDistance)
                return ReturnCodes.retOK;

            return ReturnCodes.retFunctionNotSupported;
        }

        internal override double GetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {
           
            double retVal = 0.0;
            lock (m_locker)
            {
                // Validity follows the connection flag. A value read before the first ACK or
                // data response is reported as not valid.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.valSatelliteDistance:
                        retVal = m_valDistanceMain;
                        break;
                    default:
                        // Sentinel for any unsupported value, always paired with IsValid false.
                        retVal = -999999;
                        IsValid = false;
                        break;
                }
            }
            return retVal;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // The default distance unit is returned for every valueID.
            return MeasuringUnits.defaultDistanceUnit;
        }


        internal override global::ValvaRia.VideoInterfaces.ReturnCodes SetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            // The false flag makes SetDistance write the main-module distance (command 0x30), so
            // this value id sets the main distance on the device.
            if (valueID == Values.valSatelliteDistance)
                return SetDistance(value, false); // satellite distance not supported

            return ReturnCodes.retFunctionNotSupported;
        }

        internal override global::ValvaRia.VideoInterfaces.ObjectTableEntry CheckObject_Instance(global::ValvaRia.VideoInterfaces.OSDObjects objectID)
        {
            // Only the observed-distance object is filled in; any other object returns the entry
            // as its constructor leaves it.
            ObjectTableEntry objectTabEntry = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case global::ValvaRia.VideoInterfaces.OSDObjects.dsObservedDistance_OD:
                    objectTabEntry.Supported = true;
                    objectTabEntry.CanToggle = true;
                    objectTabEntry.CanOnOff = true;
                    objectTabEntry.CanPosition = false;
                    objectTabEntry.CanToggleContent = false;
                    objectTabEntry.CanFormat = false;
                    break;
            }
            return objectTabEntry;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryOSD: return 0;
                case Functions.QueryVideoSizeDistortion: return 0;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Stays empty until the device answers the software-ID query, and BackgroundTask_Instance
        /// keeps querying while it is empty.
        /// </summary>
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }

        #endregion Overrides

        #region Basic functions
        private ReturnCodes DEInit()
        {
            // Dummy.
            return ReturnCodes.retOK;
        }

        /// <summary>
        /// The toggle works from m_StateDistMain, so it flips the last state that was sent rather
        /// than one read back from the device.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bState;
            switch (obj)
            {
                case OSDObjects.dsObservedDistance_OD:
                    bState = !m_StateDistMain;
                    break;

                default:
                    return ReturnCodes.retParameterOutOfRange;
            }

            return ObjectOnOff(obj, bState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte dataID=0x00;
            switch (obj)
            {
                case OSDObjects.dsObservedDistance_OD:
                    // Command 0x30 switches the display on and 0x31 switches it off.
                    // m_StateDistMain is updated before the telegram is queued.
                    dataID = (byte)(bState ? 0x30 : 0x31);
                    m_StateDistMain = bState;
                    break;

                default:
                    return ReturnCodes.retParameterOutOfRange;
            }

            // Group 0x00 with zero data length. Queries use group 0x01, and SetDistance uses group
            // 0x02 with four data bytes.
            byte[] telegram = new byte[6] { STX, dataID, 0x00, 0x00, 0x00, ETX };

            if (dataID != 0x00)
            {
                // The command byte doubles as the telegram id. The zero response timeout means
                // only the ACK, which the parser flags in state 0, completes this telegram.
                cs.AddTelegramToQueue(telegram, cTimeoutACK, 0, dataID, m_TelNo++);
            }
            else
                return ReturnCodes.retParameterOutOfRange;
            return ReturnCodes.retOK;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {

            if (isSatDistance)
            {
                return ReturnCodes.retValueNotSupported;
            }


            // The value is converted to the device's meters, rounded to one decimal and narrowed
            // to float. For example, 12.34 becomes 12.3 before encoding.
            AdjustDistanceFromAppUnit(ref newDistance);

            //JetCam handhabung der double (float32) hinweise "wird float2double"
            float flDistance = (float)Math.Round(newDistance, 1, MidpointRounding.AwayFromZero);

            // BitConverter uses host byte order, and the telegram places bytes 3 down to 0. On a
            // little-endian host this sends the float most significant byte first, the order the
            // receive path reverses.
            byte[] valByteStr = BitConverter.GetBytes(flDistance);

            byte bDataID = isSatDistance ? (byte)0x36 : (byte)0x30;
            byte[] telegram = new byte[10] { STX, bDataID, 0x02, 0x04, 0x00, valByteStr[3], valByteStr[2], valByteStr[1], valByteStr[0], ETX };

            // An offset of 0x200 keeps the id of a write apart from a query id such as 0x130 that
            // uses the same command.
            cs.AddTelegramToQueue(telegram, cTimeoutACK, 0, bDataID + 0x200, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.dbg, clsCore.enmClassTypes.DeviceEC, CLASS_NAME, "SetDistance", "Updating : " + flDistance.ToString());

            return ReturnCodes.retOK;
        }

        #endregion Basic functions


        #region BackgroundTask
        internal override void BackgroundTask_Instance(Int32 TickCount)
        {
            try
            {
                // The signed difference keeps working across TickCount wraparound. With the timer
                // at 1250, tick 1200 gives -50 and sends nothing, while tick 1260 gives 10 and
                // sends a query.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    // Query the distance of the main module
                    byte[] telegram = new byte[6] { STX, 0x30, 0x01, 0x00, 0x00, ETX };

                    // No ACK wait; the query completes when a frame arrives within
                    // cTimeoutResponse and the parser sets ResponseFound.
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x130, m_TelNo++);                    
                }

                // The version is queried every 500 ms only while no software ID has been received.
                if (m_VersionInfo.Length == 0 && unchecked(TickCount - m_GetVersionTimer) > 0)
                {
                    m_GetVersionTimer = TickCount + cVersionQueryTime;
                    // Query software ID
                    byte[] telegram = new byte[6] { STX, 0xff, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x1ff, m_TelNo++);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.traceN, clsCore.enmClassTypes.DeviceEC, CLASS_NAME, "BackgrundTask", "Query version information");
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DeviceEC, CLASS_NAME, "BackgroundTask", "", ex);
            }

        }
        #endregion BackgroundTask

        #region Event handlers
        /// <summary>
        /// Any partial frame is discarded so the next byte is examined as a possible ACK, NACK or
        /// STX.
        /// </summary>
        void cs_evTimeout()
        {
            m_Timeouts++;

            lock (m_locker)
                m_ConnectionFlag = false;
            // The flag is cleared before the parser reset, so a reader holding the lock sees the
            // value as invalid from here on.
            m_RecState = 0;
        }

        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Remember the time we sent the telegram.
            // This is used to compute the response time.
            m_ResponseTimer.Restart();
        }

        private byte[] bb = new byte[4];
        public Device_OptronicJetCam()
        {
        }

        /// <summary>
        /// Called once per received byte, so a frame is assembled across many calls. In state 0,
        /// bytes other than ACK, NACK and STX are skipped, which resynchronises the parser after a
        /// dropped frame.
        /// </summary>
        void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                // start
                case 0:
                    if (bin == ACK)
                    {
                        cs.ACKFound = true;
                        // An ACK or a complete data response sets the connection flag, while a
                        // timeout clears it under the lock.
                        m_ConnectionFlag = true;
                    }
                    else if (bin == NACK)
                        cs.NACKFound = true;
                    else if (bin == STX)
                        m_RecState = 1;

                    break;

                // command
                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;

                // data group id
                case 2:
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;

                // data length low
                case 3:
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;

                // data length high
                case 4:
                    // The length arrives low byte first: a low byte of 0x04 and a high byte of
                    // 0x00 give 4.
                    m_RecDataLen |= (bin << 8);
                    m_RecIndex = 0;
                    // An oversized length abandons the frame, so its data bytes are then read in
                    // state 0. A zero length goes straight to waiting for ETX.
                    if (m_RecDataLen > m_RecData.Length)
                        m_RecState = 0;
                    else if (m_RecDataLen == 0)
                        m_RecState = 6;
                    else
                        m_RecState = 5;
                    break;

                // data
                case 5:
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;
                    if (m_RecIndex == m_RecDataLen)
                        m_RecState = 6;
                    break;

                // end
                case 6:
                    // Only a frame closed by ETX is decoded; otherwise its data is discarded.
                    if (bin == ETX)
                    {

                        if (m_LoggingBK)
                           clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.traceN, clsCore.enmClassTypes.DeviceEC, CLASS_NAME, "cs_evByteArrived",
                              "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));

                        lock (m_locker)
                        {
                            m_ConnectionFlag = true;
                            switch (m_RecCmd)
                            {
                                case 0x30:
                                    // answer to query distance main module
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];

                                    m_valDistanceMain = Math.Round(BitConverter.ToSingle(bb, 0), 1, MidpointRounding.AwayFromZero);
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;

                                case 0x36:
                                    // answer to query distance sat module

                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];

                                    // The satellite distance is stored unrounded, and
                                    // GetValue_Instance does not return it.
                                    m_valDistanceSat = BitConverter.ToSingle(bb, 0);
                                    AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                    break;

                                case 0xFB:  // value enquiry for inclination

                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];

                                    m_valInclination_dev = BitConverter.ToSingle(bb, 0);
                                    // Converts degrees to percent slope: 45 degrees gives tan(45°)
                                    // × 100 = 100.
                                    m_valInclination = Math.Tan(m_valInclination_dev * Math.PI / 180) * 100;

                                    break;

                                case 0xFF:  // get software ID
                                            // answer to query software ID                              

                                    m_VersionInfo = m_encoding.GetString(m_RecData, 0, Math.Max(m_RecDataLen - 1, 0));
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.dbg, clsCore.enmClassTypes.DeviceEC, CLASS_NAME,
                                         "cs_evByteArrived", "Software ID: " + m_VersionInfo);
                                    break;

                                default:
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.DeviceEC, CLASS_NAME,
                                        "cs_evByteArrived", "Unknown data arrived: " + string.Format("{0,2:X}", m_RecCmd));
                                    break;
                            }
                        }
                    }
                    // Set whether or not the closing byte was ETX, so even a malformed frame
                    // completes the pending query before the parser returns to state 0.
                    cs.ResponseFound = true;
                    m_RecState = 0;
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }
        #endregion
    }
}
