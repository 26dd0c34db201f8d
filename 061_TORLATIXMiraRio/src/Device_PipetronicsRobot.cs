/*
 * Drives a pipe-inspection robot over a byte-framed protocol and exposes one value to the host:
 * the main travel distance in metres. The first class talks over a serial port and the second over
 * TCP, and both follow the same pattern. A periodic background task queues request telegrams of
 * the form STX, command, length, data, ETX. A byte-by-byte state machine rebuilds each reply,
 * stores the result under a lock and marks the connection as alive. Timeouts from the transport
 * clear that flag. GetValue then reports the cached distance together with the flag, and SetValue
 * sends a new distance to the device.
 */
using System;
using System.Net;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using System.IO.Ports;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Serial variant: queries the main distance with command 0x02 and the product id/version with
    /// command 0x01, and sets the distance with command 0x03.
    /// </summary>
    internal class Device_PipetronicsRobot : DeviceBase
    {
        private const string CLASS_NAME = "Device_PipetonicsRobot";
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        private const int cTimeoutACK = 500;        // response time for ACK
        private const int cTimeoutResponse = 500;   // response time from reading after reading request
        private const int cRetryCnt = 3;            // number of retries for requests 
        /// <summary>
        /// Interval in ticks between distance requests, checked against the TickCount passed to
        /// BackgroundTask_Instance.
        /// </summary>
        private const int cDistMainQueryTime = 120;
        /// <summary>
        /// Interval in ticks between version requests; these are only sent while no version is
        /// known yet and the connection flag is set.
        /// </summary>
        private const int cFixDataQueryTime = 400;

        /// <summary>
        /// Framing bytes: every telegram in both directions is STX, command byte, data length byte,
        /// that many data bytes, ETX.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Guards the values that the receive handler writes and GetValue_Instance reads, namely
        /// the distance, the version text and the connection flag when it is cleared on timeout.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// Running telegram number handed to the transport with each queued request; it is
        /// incremented after every use.
        /// </summary>
        private int m_TelNo = 0;
        /// <summary>
        /// Receive parser state: 0 = waiting for STX, 1 = command, 2 = length, 3 = data bytes, 4 =
        /// ETX; any other value resets it to 0.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecDataLen;
        private int m_RecDataIndex;
        /// <summary>
        /// Payload buffer for one reply; a length byte above its 120 bytes drops the frame before
        /// any data is stored.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Last received main distance, already converted to the application's distance unit; it
        /// keeps its old value while no new reply arrives.
        /// </summary>
        private double m_valDistanceMain;
        /// <summary>
        /// Tick at which the next distance request is due; it starts at 0, so the first call with a
        /// positive TickCount sends a request at once.
        /// </summary>
        private int m_GetDistMainTimer;
        /// <summary>
        /// Tick at which the next version request may be sent.
        /// </summary>
        private int m_FixDataQueryTime;
        /// <summary>
        /// Measures the time from the last sent telegram to the end of its reply, for the optional
        /// response-time log.
        /// </summary>
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        private bool m_Logging;
        private bool m_LoggingBK;
        /// <summary>
        /// Empty until a 0x01 reply arrives; the empty value is what keeps the version query
        /// running, and GetDeviceID returns this text.
        /// </summary>
        private string m_VersionInfo = "";

        //********************************************************************
        // PreInit - no communication with device allowed
        //********************************************************************
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = System.Text.Encoding.GetEncoding(1252);   // ANSI-Codepage

            // Same as network: Video Inspection system will always provide data in meters
            m_DevDistanceUnit = DistanceUnits.meter;

            // The unboxing casts require the settings store to return boxed bools; any other type
            // throws InvalidCastException here.
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.NO_ERROR;
        }

        //********************************************************************
        // Init - first time communication with device allowed
        //  this prepares the device driver to be be ready for application start
        //  device driver may not communicate with the device at this time
        //********************************************************************
        internal override ReturnCodes Init_Instance()
        {
            // Init can be called again, so any existing port is shut down before a new one is
            // opened.
            if (cs != null)
            {
                Shutdown();
            }

            cs = new clsSerial();
            // Port settings are 19200 baud, 8 data bits, no parity, one stop bit, no handshake,
            // with cRetryCnt passed to the transport; a failed open returns COM_PORT_ERR before
            // any handler is attached.
            if (cs.Init(m_DeviceInfo.Port, 19200, Parity.None, 8, StopBits.One, Handshake.None, "PipetronicsRobot", cRetryCnt) == false)
            {
                return ReturnCodes.COM_PORT_ERR;
            }
            // Handlers are wired only after a successful Init, so bytes, send notifications and
            // timeouts from this port all reach the parser and timers below.
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            //---------------------------------------------
            DEInit();
            return ReturnCodes.NO_ERROR;
        }

        //********************************************************************
        // Close - device driver has to close all communication
        //********************************************************************
        internal override void Shutdown_Instance()
        {
            // The null check lets Shutdown run before Init or twice in a row; cs is set to null
            // either way.
            if(cs!=null)
            {
                cs.Close();
            }
            cs = null;
        }

        //********************************************************************
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Setting the distance unit is the only function this driver reports as supported.
            if (functionID == Functions.SET_DISTANCE_UNIT)
            {
                return ReturnCodes.NO_ERROR;
            }
            return ReturnCodes.FUNCTION_UNKNOWN;
        }

        //********************************************************************
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes retCode;

            // i1 carries the DistanceUnits value; later distance conversions in both directions
            // use the unit set here.
            if (functionID == Functions.SET_DISTANCE_UNIT)
            {
                retCode = SetAppDistanceUnit((DistanceUnits)i1);
            }
            else
                retCode = ReturnCodes.FUNCTION_UNKNOWN;
            return retCode;
        }

        //********************************************************************
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            if (valueID == Values.ROBOT_DISTANCE_MAIN)
            {
                return ReturnCodes.NO_ERROR;
            }
            return ReturnCodes.VALUE_UNKNOWN;
        }

        //********************************************************************
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.ROBOT_DISTANCE_MAIN)
            {
                return ReturnCodes.NO_ERROR;
            }
            return ReturnCodes.SET_VALUE_UNKNOWN;
        }

        //********************************************************************
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retVal;

            // Locking here pairs with the lock in the receive handler, so a caller never sees a
            // distance that is being written.
            lock (m_locker)
            {
                // Validity follows the connection flag: a complete reply sets it to true, and a
                // transport timeout sets it to false.
                IsValid = m_ConnectionFlag;

                if (valueID == Values.ROBOT_DISTANCE_MAIN)
                {
                    retVal = m_valDistanceMain;
                }
                else
                {
                    // Unknown value ids return the marker -999999 with IsValid false, even when
                    // the connection is up.
                    retVal = -999999;
                    IsValid = false;
                }
            }
            return retVal;
        }

        //********************************************************************
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.meters;
        }

        //********************************************************************
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // Both distance ids are routed to SetDistance; the satellite id always ends with
            // SET_VALUE_UNKNOWN there.
            switch (valueID)
            {
                case Values.ROBOT_DISTANCE_MAIN:
                    return SetDistance(value, false);
                case Values.SAT_ROBOT_DISTANCE_MAIN:
                    return SetDistance(value, true);
                default:
                    break;
            }
            return ReturnCodes.SET_VALUE_UNKNOWN;
        }

        //********************************************************************
        // Check OSD object properties (Coordinates, visible) - used for print commands
        //********************************************************************
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Returns a fresh entry for the requested object id, since this device has no
            // on-screen objects of its own.
            return new ObjectTableEntry(objectID);
        }

        //********************************************************************
        // Query a feature - function can be called before query-function "CheckFunction_Instance"
        //********************************************************************
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Every feature query, known or not, returns 0.
            switch (functionID)
            {
                case Functions.UNKNOWN_FEAT1:
                    return 0;
                case Functions.UNKNOWN_FEAT2:
                    return 0;
                default:
                    break;
            }
            return 0;
        }

        //********************************************************************
        // Query the Device identification - ca be character string or binary value
        internal override string GetDeviceID()
        {
            // Returns an empty string until the first version reply has been parsed.
            return m_VersionInfo;
        }
        //================================================================================================
        //================================================================================================

        private ReturnCodes DEInit()
        {
            // Logs a single Init message only when logging is enabled for this device; it never
            // fails.
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Init, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "DEInit", "");
            }
            return ReturnCodes.NO_ERROR;
        }

        /// <summary>
        /// Converts an application distance to device units and queues a set telegram; it returns
        /// NO_ERROR as soon as the telegram is queued, without waiting for any reply.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Satellite distances are not supported by this device, so nothing is sent.
            if (isSatDistance == true)
            {
                return ReturnCodes.SET_VALUE_UNKNOWN;
            }
            // The value is converted into the device unit, metres, before scaling.
            AdjustDistanceFromAppUnit(ref newDistance);

            // Metres become a whole number of centimetres, and the decimal-to-int cast truncates
            // toward zero: 12.345 m gives 1234.5, then 1234, which is 0x04D2 and yields bytes D2
            // 04 00 00 on a little-endian machine. NaN or values beyond int range throw
            // OverflowException.
            byte[] val = BitConverter.GetBytes((int)((decimal)newDistance * 100m));
            // Frame layout: command 0x03, length 4, four value bytes, then ETX.
            byte[] buf = new byte[] { STX, 0x03, 0x04, val[0], val[1], val[2], val[3], ETX };

            // Queued with a timeout argument of 0, unlike the read requests, which pass
            // cTimeoutResponse.
            cs.AddTelegramToQueue(buf, 0, 0, 0x03, m_TelNo++);
            return ReturnCodes.NO_ERROR;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Plain signed comparison against the due tick; with a 120 interval a request goes
                // out roughly every 120 ticks.
                if (TickCount > (int)m_GetDistMainTimer)
                {
                    // The next due tick is taken from the current tick rather than the previous
                    // due tick, so a late call pushes all later requests back as well.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    // Distance read request: command 0x02 with no data; the 0x02 reply is parsed
                    // in state 4 below.
                    byte[] buf = new byte[] { STX, 0x02, 0x00, ETX };

                    cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 2, m_TelNo++);
                }

                // Version polling starts only once a complete reply has set the connection flag,
                // and stops once m_VersionInfo is filled; the unchecked difference stays correct
                // when TickCount wraps from positive to negative.
                if ((m_VersionInfo.Length == 0) && (unchecked(TickCount - m_FixDataQueryTime) > 0) && (m_ConnectionFlag == true))
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;

                    // Version read request: command 0x01 with no data.
                    byte[] buf = new byte[] { STX, 0x01, 0x00, ETX };

                    cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 1, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        //********************************************************
        private void cs_evTimeout()
        {
            // A transport timeout counts the miss, marks the data as invalid for GetValue_Instance
            // and drops any half-parsed frame so the next STX starts a fresh one.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }
        //********************************************************
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarted on every sent telegram, so the logged response time is measured from the
            // most recent send, not from the request that the reply answers.
            m_ResponseTimer.Restart();
        }

        //========================================================
        private void cs_evByteArrived(byte bin)
        {
            // Called once per received byte; the parser state survives between calls, so one reply
            // may arrive spread over many calls.
            switch (m_RecState)
            {
                case 0:                    // wait for STX
                    // Bytes other than STX are discarded while waiting, which resynchronises the
                    // parser after noise or a broken frame.
                    if (bin == STX)
                    {
                        m_RecState = 1;
                    }
                    break;
                case 1:                    // command
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2:                    // data length
                    m_RecDataLen = bin;
                    // The length byte can be up to 255; anything above the 120-byte buffer is
                    // logged and the frame is dropped, and the remaining bytes are then skipped
                    // until the next STX.
                    if (m_RecDataLen > m_RecData.Length)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", "data length too large: " + m_RecDataLen.ToString());
                        m_RecState = 0;
                    }
                    else if (m_RecDataLen > 0)
                    {
                        // A length of 0 skips the data state and goes straight to the ETX check.
                        m_RecDataIndex = 0;
                        m_RecState = 3;
                    }
                    else  // expect ETX
                    {
                        m_RecState = 4;
                    }                    
                    break;
                case 3:                 // receive data
                    // The index never passes m_RecDataLen, which the length check has limited to
                    // the buffer size.
                    m_RecData[m_RecDataIndex] = bin;
                    ++m_RecDataIndex;
                    // After exactly m_RecDataLen data bytes, the next byte must be ETX.
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        m_RecState = 4;
                    }
                    break;
                case 4:                 // check ETX
                    if (bin == ETX)
                    {
                        // Any frame that ends in ETX counts as a sign of life, including a reply
                        // to an unknown command.
                        m_ConnectionFlag = true;

                        lock (m_locker)
                        {
                            switch (m_RecCmd)
                            {
                                case 0x01:  // Query product- id, -version
                                    m_VersionInfo = "ID: " + m_RecData[0].ToString() + ", Version " +                                        
                                        new System.Version(m_RecData[1], m_RecData[2], m_RecData[3], m_RecData[4]).ToString();
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", m_VersionInfo);
                                    break;
                                case 0x02:    // main distance
                                    // The first four payload bytes are read as an int of
                                    // centimetres: D2 04 00 00 gives 1234, then 12.34 m, which is
                                    // then converted to the application unit.
                                    m_valDistanceMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;
                                // Replies to other commands still set the connection flag but
                                // change no stored value.
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // When a wrong end byte arrives, the frame is logged and its data
                        // discarded, but it still counts as the response below.
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", "ETX expected; got: 0x" + bin.ToString("X"));
                    }
                    // Tells the transport that the pending request has been answered, whether or
                    // not the frame ended correctly.
                    cs.ResponseFound = true;
                    m_RecState = 0;
                    // With background logging on, each reply logs the milliseconds since the last
                    // send and the reply's command byte.
                    if (m_LoggingBK == true)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Init, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                            "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    }
                    break;
                default:
                    // Unknown states fall back to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
    }

    /// <summary>
    /// TCP variant with the same framing: it polls the distance with 0x21, diagnostic data with
    /// 0x31, 0x32, 0x41, 0x42, 0x11 and 0x12, and the version with 0x01, and sets the distance with
    /// 0x22.
    /// </summary>
    internal class Device_PipetronicsRobot2 : DeviceBase
    {
        private const string CLASS_NAME = "Device_PipetronicsRobot2";
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        private const int cTimeoutACK = 500;        // response time for ACK
        private const int cTimeoutResponse = 500;   // response time from reading after reading request
        private const int cRetryCnt = 3;            // number of retries for requests 
        /// <summary>
        /// Distance poll interval in ticks; the diagnostic poll uses cOtherDataQueryTime and the
        /// version poll cFixDataQueryTime.
        /// </summary>
        private const int cDistMainQueryTime = 400;
        private const int cOtherDataQueryTime = 2000;
        private const int cFixDataQueryTime = 500;

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        private const string cDefIP = "192.168.0.100";
        private const int cDefPort = 12001;

        /// <summary>
        /// TCP transport created in Init_Instance and set to null in Shutdown_Instance; it plays
        /// the role that cs plays in the serial variant.
        /// </summary>
        private clsNetworkTCP m_TCPComm;

        private readonly object m_locker = new object();

        private int m_TelNo = 0;
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecDataLen;
        private int m_RecDataIndex;
        private byte[] m_RecData = new byte[120];
        private double m_valDistanceMain; 
        private int m_GetDistMainTimer;
        /// <summary>
        /// Tick at which the next batch of six diagnostic requests is due.
        /// </summary>
        private int m_GetOtherDataTimer;
        private int m_FixDataQueryTime;
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        private bool m_Logging;
        private bool m_LoggingBK; 
        private string m_VersionInfo = "";

        //********************************************************************
        // PreInit - no communication with device allowed
        //********************************************************************
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = System.Text.Encoding.GetEncoding(1252);   // ANSI-Codepage

            // Same as network: TCP device will alway provide data in meters
            m_DevDistanceUnit = DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.NO_ERROR;
        }

        //********************************************************************
        // Init - first time communication with device allowed
        //  this prepares the device driver to be be ready for application start
        //  device driver may not communicate with the device at this time
        //********************************************************************
        internal override ReturnCodes Init_Instance()
        {
            if (m_TCPComm != null)
            {
                Shutdown();
            }

            m_TCPComm = new clsNetworkTCP();
            // The setting is unboxed directly as an IPAddress; IPAddress.Any means that no address
            // is configured.
            IPAddress IP = (IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_DeviceInfo.InternalName, 0);
            // With no configured address, the built-in default address is used.
            if (IPAddress.Any.Equals(IP))
            {
                IP = IPAddress.Parse(cDefIP);
            }
            // A port of zero or below counts as unset and is replaced by the default port.
            int PortNumber = Settings.GetDeviceSettingInt(Settings.DevSettings.NetworkPort, m_DeviceInfo.InternalName, 0);
            if (PortNumber <= 0)
            {
                PortNumber = cDefPort;
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "Init_Instance",
                string.Format("Using IP address {0}, port {1}", IP, PortNumber));

            // A failed connect returns NO_ESTABLISH_COMMUNICATION before any handler is attached.
            if (m_TCPComm.Init(IP, PortNumber, "Pipetronics Robot TCP") == false)
            {

                return ReturnCodes.NO_ESTABLISH_COMMUNICATION;
            }
            // The same three handlers as in the serial variant, now fed by the TCP transport.
            m_TCPComm.evByteArrived += cs_evByteArrived;
            m_TCPComm.evTelegramSent += cs_evTelegramSent;
            m_TCPComm.evTimeout += cs_evTimeout;

            //---------------------------------------------
            DEInit();
            return ReturnCodes.NO_ERROR;
        }

        //********************************************************************
        // Close - device driver has to close all communication
        //********************************************************************
        internal override void Shutdown_Instance()
        {
            // The null check lets Shutdown run before Init or twice in a row; m_TCPComm is set to
            // null either way.
            if (m_TCPComm != null)
            {
                m_TCPComm.Close();
            }
            m_TCPComm = null;
        }

        //********************************************************************
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            if (functionID == Functions.SET_DISTANCE_UNIT)
            {
                return ReturnCodes.NO_ERROR;
            }
            return ReturnCodes.FUNCTION_UNKNOWN;
        }

        //********************************************************************
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes retCode;

            if (functionID == Functions.SET_DISTANCE_UNIT)
            {
                retCode = SetAppDistanceUnit((DistanceUnits)i1);
            }
            else
                retCode = ReturnCodes.FUNCTION_UNKNOWN;
            return retCode;
        }

        //********************************************************************
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            if (valueID == Values.ROBOT_DISTANCE_MAIN)
            {
                return ReturnCodes.NO_ERROR;
            }
            return ReturnCodes.VALUE_UNKNOWN;
        }

        //********************************************************************
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.ROBOT_DISTANCE_MAIN)
            {
                return ReturnCodes.NO_ERROR;
            }
            return ReturnCodes.SET_VALUE_UNKNOWN;
        }

        //********************************************************************
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retVal;

            lock (m_locker)
            {
                // Validity follows the connection flag, which the first complete frame sets and a
                // timeout clears.
                IsValid = m_ConnectionFlag;

                if (valueID == Values.ROBOT_DISTANCE_MAIN)
                {
                    retVal = m_valDistanceMain;
                }
                else
                {
                    retVal = -999999;
                    IsValid = false;
                }
            }
            return retVal;
        }

        //********************************************************************
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.meters;
        }

        //********************************************************************
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.ROBOT_DISTANCE_MAIN:
                    return SetDistance(value, false);
                case Values.SAT_ROBOT_DISTANCE_MAIN:
                    return SetDistance(value, true);
                default:
                    break;
            }
            return ReturnCodes.SET_VALUE_UNKNOWN;
        }

        //********************************************************************
        // Check OSD object properties (Coordinates, visible) - used for print commands
        //********************************************************************
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        //********************************************************************
        // Query a feature - function can be called before query-function "CheckFunction_Instance"
        //********************************************************************
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.UNKNOWN_FEAT1:
                    return 0;
                case Functions.UNKNOWN_FEAT2:
                    return 0;
                default:
                    break;
            }
            return 0;
        }

        //********************************************************************
        // Query the Device identification - ca be character string or binary value
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }
        //================================================================================================
        //================================================================================================

        private ReturnCodes DEInit()
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Init, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "DEInit", "");
            }
            return ReturnCodes.NO_ERROR;
        }

        /// <summary>
        /// Same conversion as the serial variant, but sent with set command 0x22.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance == true)
            {
                return ReturnCodes.SET_VALUE_UNKNOWN;
            }
            AdjustDistanceFromAppUnit(ref newDistance);

            // Metres to whole centimetres, truncated toward zero: 0.999 m gives 99.9, then 99.
            byte[] val = BitConverter.GetBytes((int)((decimal)newDistance * 100m));
            // Frame: command 0x22, length 4, little-endian value bytes on a little-endian machine,
            // ETX.
            byte[] buf = new byte[] { STX, 0x22, 0x04, val[0], val[1], val[2], val[3], ETX };

            // Queued with a timeout argument of 0, unlike the read requests.
            m_TCPComm.AddTelegramToQueue(buf, 0, 0, 0x22, m_TelNo++);
            return ReturnCodes.NO_ERROR;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Plain signed comparison against the due tick; a distance request with command
                // 0x21 goes out roughly every 400 ticks.
                if (TickCount > (int)m_GetDistMainTimer)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] buf = new byte[] { STX, 0x21, 0x00, ETX };

                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x21, m_TelNo++);
                }

                // Diagnostic requests are sent only while the connection flag is set, so nothing
                // extra is queued while the robot is silent.
                if ((TickCount > (int)m_GetOtherDataTimer) && (m_ConnectionFlag == true))
                {
                    m_GetOtherDataTimer = TickCount + cOtherDataQueryTime;

                    // Each diagnostic request has an empty payload; only the command byte changes
                    // between the six requests.
                    byte[] buf = new byte[] { STX, 0x31, 0x00, ETX };
                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x31, m_TelNo++);
                    // The six commands are 0x31, 0x32, 0x41, 0x42, 0x11 and 0x12, matched by the
                    // cases in cs_evByteArrived.
                    buf[1] = 0x32;
                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x32, m_TelNo++);
                    buf[1] = 0x41;
                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x41, m_TelNo++);
                    buf[1] = 0x42;
                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x42, m_TelNo++);
                    buf[1] = 0x11;
                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x11, m_TelNo++);
                    buf[1] = 0x12;
                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x12, m_TelNo++);
                }

                // Unlike the serial variant, the version is polled every 500 ticks regardless of
                // the connection flag and even after a version is known; the unchecked difference
                // handles TickCount wraparound.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                    byte[] buf = new byte[] { STX, 0x01, 0x00, ETX };

                    m_TCPComm.AddTelegramToQueue(buf, 0, cTimeoutResponse, 0x01, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        //========================================================
        private void cs_evTimeout()
        {
            // A timeout counts the miss, invalidates the data for GetValue_Instance and drops any
            // partial frame.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }
        //********************************************************
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarted on each send, so the logged response time is measured from the latest
            // telegram sent.
            m_ResponseTimer.Restart();
        }

        //========================================================
        private void cs_evByteArrived(byte bin)
        {
            double tempD;

            switch (m_RecState)
            {
                case 0:                    // wait for STX
                    // While waiting for a frame, a single ACK or NACK byte is only logged; every
                    // other byte is ignored.
                    switch (bin)
                    {
                        case STX:
                            m_RecState = 1;
                            break;
                        case ACK:
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", "ACK received");
                            break;
                        case NACK:
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", "NACK received");
                            break;
                    }
                    break;
                case 1:                    // command
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2:                    // data length
                    m_RecDataLen = bin;
                    // Length bytes above 120 drop the frame; bytes up to the next STX are then
                    // ignored.
                    if (m_RecDataLen > m_RecData.Length)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", "data length too large: " + m_RecDataLen.ToString());
                        m_RecState = 0;
                    }
                    else if (m_RecDataLen > 0)
                    {
                        m_RecDataIndex = 0;
                        m_RecState = 3;
                    }
                    else  // expect ETX
                    {
                        m_RecState = 4;
                    }
                    break;
                case 3:                 // receive data
                    // Index stays below m_RecDataLen, which the length check has limited to the
                    // buffer size.
                    m_RecData[m_RecDataIndex] = bin;
                    ++m_RecDataIndex;
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        m_RecState = 4;
                    }
                    break;
                case 4:                 // check ETX
                    if (bin == ETX)
                    {
                        m_ConnectionFlag = true;                // only set after receiving a complete telegram

                        lock (m_locker)
                        {
                            switch (m_RecCmd)
                            {
                                case 0x01:  // Query product- id, -version
                                    // The version here is three bytes, major.minor.build: data 01
                                    // 02 03 gives "Version 1.2.3".
                                    m_VersionInfo = "Version " + new System.Version(m_RecData[0], m_RecData[1], m_RecData[2]).ToString();
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", m_VersionInfo);
                                    break;
                                case 0x21:    // main distance
                                    // Four payload bytes as an int in centimetres: E8 03 00 00
                                    // gives 1000, which is 10.00 m before unit conversion.
                                    m_valDistanceMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;
                                case 0x31:    // Robot Angle
                                    // An empty payload means that no robot is connected, which is
                                    // logged instead of a value.
                                    if (m_RecDataLen > 0)
                                    {
                                        // The angle is a signed 16-bit value from the first two
                                        // bytes, used only for logging.
                                        tempD = BitConverter.ToInt16(m_RecData, 0);
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "Winkel Roboter:" + tempD.ToString());
                                    }
                                    else
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "No robot connected. cmd 0x31");
                                    }
                                    break;
                                case 0x32:    // Head rotation Angle
                                    if (m_RecDataLen > 0)
                                    {
                                        tempD = BitConverter.ToInt16(m_RecData, 0);
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "Winkel Kopf:" + tempD.ToString());
                                    }
                                    else
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "No robot connected. cmd 0x32");
                                    }
                                    break;
                                case 0x41:
                                    if (m_RecDataLen > 0)
                                    {
                                        // Each byte is read as signed: 0xFB gives -5, while 0x19
                                        // gives 25; the second byte is read the same way.
                                        tempD = (sbyte)m_RecData[0];
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "Temperatur Roboter:" + tempD.ToString());
                                        tempD = (sbyte)m_RecData[1];
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "Luftfeuchtigkeit Roboter:" + tempD.ToString());
                                    }
                                    else
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "No robot connected. cmd 0x41");
                                    }
                                    break;
                                case 0x42:
                                    if (m_RecDataLen > 0)
                                    {
                                        tempD = (sbyte)m_RecData[0];
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "Temperatur Kopf:" + tempD.ToString());
                                        tempD = (sbyte)m_RecData[1];
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "Luftfeuchtigkeit Kopf:" + tempD.ToString());
                                    }
                                    else
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                            "No robot connected. cmd 0x42");
                                    }
                                    break;
                                case 0x11:
                                    // This case reads two signed bytes without a length check, so
                                    // a shorter reply reuses bytes left in the buffer from earlier
                                    // frames.
                                    tempD = (sbyte)m_RecData[0];
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                        "Modus 1: " + tempD.ToString());
                                    tempD = (sbyte)m_RecData[1];
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                        "Modus 2: " + tempD.ToString());
                                    break;
                                case 0x12:
                                    // The robot name is decoded from exactly m_RecDataLen bytes
                                    // with the code page set in PreInit_Instance; an empty payload
                                    // gives an empty name.
                                    string s = m_encoding.GetString(m_RecData, 0, m_RecDataLen);
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Standard, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                        "Robot name: '" + s + "'");
                                    break;
                                default:
                                    // Unlike the serial variant, complete frames with an
                                    // unexpected command byte are logged as errors.
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                                        "unknown command: 0x" + m_RecCmd.ToString("X"));
                                    break;
                            }
                        }
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived", "ETX expected; got: 0x" + bin.ToString("X"));
                    }
                    // Marks the pending request as answered, even when the ETX check failed.
                    m_TCPComm.ResponseFound = true;
                    m_RecState = 0;
                    if (m_LoggingBK == true)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Init, clsCore.enmClassTypes.ModControlPrint, CLASS_NAME, "cs_evByteArrived",
                            "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    }
                    break;
                default:
                    // Unknown states fall back to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
