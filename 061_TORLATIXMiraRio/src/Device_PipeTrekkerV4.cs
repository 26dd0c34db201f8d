/*
 * Talks to a serial device with telegrams framed as ESC, '[', a three-digit command, optional
 * ';'-led data and a closing '|'. PreInit_Instance reads settings, Init_Instance opens the port
 * and hooks its events, and BackgroundTask_Instance, called with a tick count, queues periodic
 * queries for version, distance, rotate/tilt/lift and inclination. Replies arrive one byte at a
 * time in cs_evByteArrived, whose state machine rebuilds the command code and payload and stores
 * parsed values under m_locker. GetValue_Instance reads them under the same lock, reporting
 * validity from m_ConnectionFlag, which each complete reply sets and a serial timeout clears. The
 * protocol version learned from the device gates the newer queries and is saved at shutdown for
 * the next PreInit_Instance.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.Linq;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// PipeTrekker Version: 4
    /// </summary>
    class Device_PipeTrekkerV4 : DeviceBase
    {
        /// <summary>
        /// Each member's value is the bit rate itself, so a cast to int gives the number sent in
        /// the 104 telegram and stored in the Baudrate setting.
        /// </summary>
        public enum BaudRate
        {
            Baud9600 = 9600,
            Baud38400 = 38400,
            Baud115200 = 115200,
        }

        /// <summary>
        /// Whitelist checked by SetBaudrate; any rate not listed here is rejected before anything
        /// is sent.
        /// </summary>
        private static readonly BaudRate[] AllowedBaudrates = new BaudRate[]
            {
                BaudRate.Baud9600,
                BaudRate.Baud38400,
                BaudRate.Baud115200
            };

        /// <summary>
        /// Guards the measured values and m_ConnectionFlag, which the serial byte callback writes
        /// and GetValue_Instance reads.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// Payload buffer for one reply, holding the bytes between the command digits and the '|'
        /// terminator; 40 bytes is the longest payload the parser accepts.
        /// </summary>
        private byte[] m_RecData = new byte[40];
        /// <summary>
        /// Restarted when a telegram goes out and read when a reply frame ends, giving the logged
        /// response time.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        #region GLOBAL VARIABLES

        /// <summary>
        /// Each value is the three ASCII command digits packed big-endian into 24 bits, matching
        /// how cs_evByteArrived assembles m_RecCmd; for example "100" is 0x31, 0x30, 0x30, which
        /// gives 0x313030 = 3223600.
        /// </summary>
        private enum CommandCode
        {
            Distance = 3223600,         // "100"
            PanTiltElevate = 3223605,   // "105"
            RollIncline = 3223606,      // "106"
            Version = 3750201,          // "999"
            SetDistance = 3223601,      // "101"
            DistanceOnOff = 3223602,    // "102"
            ScreenOnOff = 3223603,      // "103"
        }

        /// <summary>
        /// Parser states in frame order: ESC, '[', three command digits, then data up to '|'.
        /// </summary>
        private enum ReceiveState { Idle, WaitForBracket, CommandByte1, CommandByte2, CommandByte3, CollectData }

        /// <summary>
        /// Running telegram number, incremented by each queued telegram.
        /// </summary>
        private int m_TelNo;
        private ReceiveState m_RecState;

        private CommandCode m_RecCmd;
        private int m_RecDataIndex;
        /// <summary>
        /// Stays empty until a version reply arrives; while empty, BackgroundTask_Instance keeps
        /// sending the 999 query and GetDeviceID returns an empty string.
        /// </summary>
        private string m_VersionInfo = "";
        /// <summary>
        /// Overwritten in PreInit_Instance by the last saved value and later by the device's
        /// version reply; values of 3 or more enable the rotate/tilt/lift and inclination features.
        /// </summary>
        private int m_ProtocolVersion = 4;

        private double m_valDistanceMain;
        private double m_valRotate;
        private double m_valTilt;
        private double m_valLiftHeight;
        private double m_valInclinationL;
        private double m_valInclinationT;

        /// <summary>
        /// Set from each 105 reply; when false, GetValue_Instance reports rotate and tilt as
        /// invalid.
        /// </summary>
        private bool m_HasRotatePan;
        private bool m_HasLift;

        /// <summary>
        /// Cached overlay states as last sent by ObjectOnOff, not read back from the device;
        /// ObjectToggle inverts them.
        /// </summary>
        private bool m_bStateScreen = true;
        private bool m_bStateDistMain;

        /// <summary>
        /// Next tick at which each periodic query is due; all start at 0, so the first background
        /// call with a positive tick count sends every query at once.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetPanTimer;
        private int m_GetInclinationTimer;
        private int m_FixDataQueryTime;

        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 0;
        /// <summary>
        /// Response timeout in milliseconds passed with each query that expects a reply.
        /// </summary>
        private const int cTimeoutResponse = 250;
        private const int cRetryCnt = 1;
        /// <summary>
        /// Query periods in milliseconds for distance, pan/tilt/lift, inclination and the version
        /// query.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cPanQueryTime = 300;
        private const int cInclinationQueryTime = 270;
        private const int cFixDataQueryTime = 400;
        /// <summary>
        /// Source name used in every log entry from this class.
        /// </summary>
        private const string CLASS_NAME = "Device_PipeTrekkerDT340v4";

        /// <summary>
        /// Both flags come from the device settings in PreInit_Instance; m_LoggingBK controls the
        /// per-reply and response-time messages.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;
        private int m_Baudrate;

        #endregion GLOBAL VARIABLES

        #region DEVICE FUNCTIONS

        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used both to build outgoing text telegrams and to decode reply
            // payloads.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            // The device works in meters; AdjustDistanceFromAppUnit and AdjustDistanceToAppUnit
            // convert between this and the application unit.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);

            // A stored baud rate of 0 falls back to 115200.
            if (m_Baudrate == 0)
            {
                m_Baudrate = (int)BaudRate.Baud115200;
            }

            // The version saved by Shutdown_Instance decides, before any reply arrives, whether
            // the version-3 queries run; a value below 3 keeps them off until a version reply
            // raises it.
            m_ProtocolVersion = Settings.GetDeviceSettingInt(Settings.DevSettings.LastKnownDevVersion, m_DeviceInfo.InternalName);

            return ReturnCodes.DeviceFunctional;
        }

        internal override ReturnCodes Init_Instance()
        {
            // An existing port is shut down first so that re-initialising never leaves two open
            // instances.
            if (cs != null)
            {
                Shutdown();
            }

            cs = new clsSerial();

            // Opens the port at m_Baudrate with 8 data bits, no parity, one stop bit and no
            // handshake; if this fails, no event handlers are attached and NoConnection is
            // returned.
            if (!cs.Init(m_DeviceInfo.Port, m_Baudrate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, m_DeviceInfo.DeviceName, 1))
            {
                return ReturnCodes.NoConnection;
            }

            // All replies and timeouts reach this class only through these handlers, so they must
            // be attached before any telegram is queued.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // DEInit only writes a debug log entry, so Init_Instance sends nothing to the device.
            DEInit();

            return ReturnCodes.OK;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
            {
                cs.Close();
            }

            cs = null;

            // Saves the protocol version so the next PreInit_Instance can enable the
            // version-dependent features before the device answers.
            Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevVersion, m_ProtocolVersion, m_DeviceInfo.InternalName);
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Lists the functions that ExecuteFunction_Instance handles; 9600 baud has no function
            // here even though SetBaudrate would accept it.
            switch (functionID)
            {
                case Functions.FunctionDeviceInit:
                case Functions.OSDObjectOn:
                case Functions.OSDObjectOnOff:

                case Functions.CfgSetOverlayUnit:
                case Functions.CommSetBaud38400:
                case Functions.CommSetBaud115200:
                    return ReturnCodes.OK;

                default:
                    return ReturnCodes.NotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.FunctionDeviceInit:
                    return DEInit();

                case Functions.OSDObjectOn:
                    // i1 carries the OSDObjects value; for OSDObjectOnOff any nonzero i2 means on.
                    return ObjectToggle((OSDObjects)i1);

                case Functions.OSDObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));

                case Functions.CfgSetOverlayUnit:    // set App Unit
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                case Functions.CommSetBaud38400:
                    return SetBaudrate((int)BaudRate.Baud38400);

                case Functions.CommSetBaud115200:
                    return SetBaudrate((int)BaudRate.Baud115200);
            }
            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // DistanceMain is always offered; the other values depend on the protocol version
            // known at the time of the call.
            switch (valueID)
            {
                case Values.DistanceMain:
                    return ReturnCodes.OK;

                // since 4.0
                case Values.Rotate:
                case Values.Tilt:
                case Values.LiftHeight:
                case Values.InclinationL:
                case Values.InclinationT:
                    if (m_ProtocolVersion >= 3)
                    {
                        return ReturnCodes.OK;
                    }
                    break;
            }
            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    return ReturnCodes.OK;

                default:
                    return ReturnCodes.NotSupported;
            }
        }

        /// <summary>
        /// value out: app distance unit
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double ret = 0;

            // Reads all values under the same lock the receive handler uses to write them, so a
            // value is never read while a reply is being stored.
            lock (m_locker)
            {
                // Validity starts from the link state: a timeout clears it and every complete
                // reply sets it again.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DistanceMain:
                        ret = m_valDistanceMain;
                        break;

                    case Values.Rotate:
                        // When the last 105 reply carried the unsupported defaults, rotate and
                        // tilt return the marker -999999 and are flagged invalid.
                        if (m_HasRotatePan)
                        {
                            ret = m_valRotate;
                        }
                        else
                        {
                            ret = -999999;
                            IsValid = false;
                        }
                        break;

                    case Values.Tilt:
                        if (m_HasRotatePan)
                        {
                            ret = m_valTilt;
                        }
                        else
                        {
                            ret = -999999;
                            IsValid = false;
                        }
                        break;

                    // Lift height follows the same rule, driven by m_HasLift.
                    case Values.LiftHeight:
                        if (m_HasLift)
                        {
                            ret = m_valLiftHeight;
                        }
                        else
                        {
                            ret = -999999;
                            IsValid = false;
                        }
                        break;

                    // Inclination values carry no support flag and are returned as last parsed, as
                    // percent slope.
                    case Values.InclinationL:
                        ret = m_valInclinationL;
                        break;

                    case Values.InclinationT:
                        ret = m_valInclinationT;
                        break;

                    default:
                        ret = -999999;
                        IsValid = false;
                        break;
                }
            }

            return ret;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Rotate, tilt and pan are in degrees and lift height in feet; every other value,
            // including distance, reports no unit here.
            switch (valueID)
            {
                case Values.Rotate:
                case Values.Tilt:
                case Values.Pan:
                    return MeasuringUnits.sexagesimal_degree;

                case Values.LiftHeight:
                    return MeasuringUnits.foot;

                default:
                    return MeasuringUnits.none;
            }
        }

        /// <summary>
        /// value in: app distance unit
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                // Only the main distance can be written, and it is passed on as a non-satellite
                // distance.
                case Values.DistanceMain:
                    return SetDistance(value, false);

                default:
                    return ReturnCodes.NotSupported;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ote = new ObjectTableEntry(objectID);

            // Only Screen and DistanceMain are filled in; they can be switched on, off and toggled
            // but not positioned, formatted or changed in content.
            switch (objectID)
            {
                case OSDObjects.Screen:
                case OSDObjects.DistanceMain:
                    ote.Supported = true;
                    ote.CanToggle = true;
                    ote.CanOnOff = true;
                    ote.CanPosition = false;
                    ote.CanToggleContent = false;
                    ote.CanFormat = false;
                    break;
            }

            return ote;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // The screen offsets are the zero constants and the screen unit is pixels; any other
            // query returns 0.
            switch (functionID)
            {
                case Functions.QueryOSDSettingX:
                    return cScreenXOffset;

                case Functions.QueryOSDSettingY:
                    return cScreenYOffset;

                case Functions.QueryScreenUnit:
                    return (int)MeasuringUnits.pixel;
            }

            return 0;
        }

        internal override string GetDeviceID()
        {
            // Holds "protocol version: N" or "protocol version: invalid" after a version reply and
            // is empty before one.
            return m_VersionInfo;
        }

        /// <summary>
        /// Takes a lambda so the log message is built only when logging is enabled.
        /// </summary>
        private void Log(Action logAction)
        {
            if (m_Logging)
            {
                logAction();
            }
        }

        private void LogBk(Action logAction)
        {
            if (m_LoggingBK)
            {
                logAction();
            }
        }

        private ReturnCodes DEInit()
        {
            Log(() => clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "DEInit", ""));

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Inverts the cached state of the object and sends it; for any other object the state is
        /// irrelevant because ObjectOnOff returns OptionNotExisting.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool state;
            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    state = !this.m_bStateDistMain;
                    break;

                case OSDObjects.Screen:
                    state = !this.m_bStateScreen;
                    break;

                default:
                    state = false;
                    break;
            }

            return ObjectOnOff(obj, state);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte objCode;
            // The on/off state travels as the ASCII digit '1' or '0'.
            byte state = (byte)(bState ? '1' : '0');
            Log(() => clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "ObjectOnOff", "object: " + obj.ToString() + ": " + bState.ToString()));

            // The cached state is updated before the telegram is queued, whatever the device
            // replies.
            switch (obj)
            {
                case OSDObjects.Screen:
                    this.m_bStateScreen = bState;
                    // Screen uses command "103" and DistanceMain "102", matching the ScreenOnOff
                    // and DistanceOnOff codes the receiver handles.
                    objCode = (byte)'3';
                    break;

                case OSDObjects.DistanceMain:
                    this.m_bStateDistMain = bState;
                    objCode = (byte)'2';
                    break;

                default:
                    return ReturnCodes.OptionNotExisting;
            }

            // Builds ESC "[10" + object digit + ";" + state + "|"; switching DistanceMain off, for
            // example, sends ESC "[102;0|".
            byte[] t = new byte[] { 0x1b, (byte)'[', (byte)'1', (byte)'0', objCode, (byte)';', state, (byte)'|' };

            cs.AddTelegramToQueue(t, 0, cTimeoutResponse, 109, m_TelNo++);

            return ReturnCodes.OK;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // This device has no satellite distance, so such a request is refused before anything
            // is sent.
            if (isSatDistance)
            {
                return ReturnCodes.NotSupported; // no sat distance
            }

            Log(() => clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "SetDistance", newDistance.ToString()));

            // Converts from the application unit to meters before formatting.
            AdjustDistanceFromAppUnit(ref newDistance);
            // Rounds to two decimals and swaps any comma decimal separator for a dot, since
            // interpolation uses the current culture; 3.456 becomes ESC "[101;3.46|" under any
            // culture.
            string sDist = $"\x1b[101;{Math.Round(newDistance, 2)}|".Replace(',', '.');
            byte[] t = this.m_encoding.GetBytes(sDist);

            // Queued with a zero response timeout, marked as no answer.
            cs.AddTelegramToQueue(t, 0, 0/*no answer*/, (int)CommandCode.SetDistance, m_TelNo++);

            return ReturnCodes.OK;
        }

        private ReturnCodes SetBaudrate(int baudrate)
        {
            // Casting an unknown int to BaudRate does not fail, so this lookup is what rejects it;
            // 57600, for example, is logged with the allowed list and returns NotSupported.
            if (Array.IndexOf(AllowedBaudrates, (BaudRate)baudrate) < 0)
            {
                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "SetBaudrate",
                    $"Invalid baudrate: {baudrate}. Allowed: {string.Join(", ", AllowedBaudrates.Select(b => (int)b))}");
                return ReturnCodes.NotSupported;
            }

            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "SetBaudrate",
                $"Setting baudrate to {baudrate}");

            // For 38400 this sends ESC "[104;38400|".
            string sBaudRate = $"\x1b[104;{baudrate}|";
            byte[] t = this.m_encoding.GetBytes(sBaudRate);

            cs.AddTelegramToQueue(t, 0, 0/*no answer*/, (int)CommandCode.SetDistance, m_TelNo++);

            // The port opened in Init_Instance is not reconfigured here; the stored and saved rate
            // is used by the next Init_Instance.
            m_Baudrate = baudrate;
            Settings.SetDeviceSetting(Settings.DevSettings.Baudrate, m_Baudrate, m_DeviceInfo.InternalName);

            return ReturnCodes.OK;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Each timer compares with an unchecked subtraction, so the check still works when
                // the tick count wraps: a due time of int.MaxValue - 50 against a tick of
                // int.MinValue + 10 gives 61, which is positive, so the query fires.
                if ((unchecked(TickCount - m_FixDataQueryTime) > 0) && (this.m_VersionInfo.Length == 0))
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                    byte[] t = new byte[] { 0x1b, (byte)'[', (byte)'9', (byte)'9', (byte)'9', (byte)'|' };
                    cs.AddTelegramToQueue(t, 0, cTimeoutResponse, 999, m_TelNo++);
                }

                // The distance query runs every 250 ms regardless of link state, so it also serves
                // to detect the device coming back after a timeout.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] t = new byte[] { 0x1b, (byte)'[', (byte)'1', (byte)'0', (byte)'0', (byte)'|' };
                    cs.AddTelegramToQueue(t, 0, cTimeoutResponse, 100, m_TelNo++);
                }

                // Pan/tilt/lift and inclination are polled only for protocol version 3 or later
                // and only while the link is up.
                if ((unchecked(TickCount - m_GetPanTimer) > 0) && (m_ProtocolVersion >= 3) && m_ConnectionFlag)   // since 4.0
                {
                    m_GetPanTimer = TickCount + cPanQueryTime;
                    byte[] t = new byte[] { 0x1b, (byte)'[', (byte)'1', (byte)'0', (byte)'5', (byte)'|' };
                    cs.AddTelegramToQueue(t, 0, cTimeoutResponse, 105, m_TelNo++);
                }

                if ((unchecked(TickCount - m_GetInclinationTimer) > 0) && (m_ProtocolVersion >= 3) && m_ConnectionFlag)  // since 4.0
                {
                    m_GetInclinationTimer = TickCount + cInclinationQueryTime;
                    byte[] t = new byte[] { 0x1b, (byte)'[', (byte)'1', (byte)'0', (byte)'6', (byte)'|' };
                    cs.AddTelegramToQueue(t, 0, cTimeoutResponse, 106, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        #endregion DEVICE FUNCTIONS

        #region RECEIVE

        /// <summary>
        /// A serial timeout marks the link down and drops any partly received frame, so the next
        /// ESC starts a clean parse.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = ReceiveState.Idle;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Starts timing from the moment a telegram leaves, for the response time logged when
            // the reply ends.
            m_ResponseTimer.Restart();
        }

        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case ReceiveState.Idle:
                    // Bytes before an ESC are ignored, which resynchronises the parser after
                    // noise.
                    if (bin == 0x1b)
                    {
                        m_RecState = ReceiveState.WaitForBracket;
                    }
                    break;

                case ReceiveState.WaitForBracket:
                    // Anything other than '[' after ESC is logged and parsing returns to Idle.
                    if (bin == '[')
                    {
                        m_RecCmd = (CommandCode)bin;
                        m_RecState = ReceiveState.CommandByte1;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "[ expected");
                        m_RecState = ReceiveState.Idle;
                    }
                    break;

                case ReceiveState.CommandByte1:
                    // The three command digits are shifted in as the high, middle and low bytes,
                    // rebuilding the CommandCode values.
                    m_RecCmd = (CommandCode)(bin << 16);
                    m_RecState = ReceiveState.CommandByte2;
                    break;

                case ReceiveState.CommandByte2:
                    m_RecCmd = (CommandCode)((int)m_RecCmd | (bin << 8));
                    m_RecState = ReceiveState.CommandByte3;
                    break;

                case ReceiveState.CommandByte3:
                    m_RecCmd = (CommandCode)((int)m_RecCmd | bin);
                    // Resets the payload index for the new frame; the buffer itself is not
                    // cleared, so only the first m_RecDataIndex bytes belong to this frame.
                    m_RecDataIndex = 0;
                    m_RecState = ReceiveState.CollectData;
                    break;

                case ReceiveState.CollectData:
                    // 124 is '|', the frame terminator; every other byte is payload.
                    if (bin != 124)
                    {
                        m_RecData[m_RecDataIndex++] = (byte)bin;
                        // Payload is capped at the size of m_RecData. Longer frames are logged and
                        // abandoned, which keeps the index inside m_RecData.
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "too many data bytes");
                            m_RecState = ReceiveState.Idle;
                        }
                        break;
                    }

                    // A complete frame is parsed under the lock so GetValue_Instance never sees
                    // half-updated values.
                    lock (m_locker)
                    {
                        switch (m_RecCmd)
                        {
                            case CommandCode.Distance:
                                // A distance payload must start with ';'; the text after it is the
                                // value, so ";12.5" gives 12.5 meters.
                                if (m_RecData[0] != ';')
                                {
                                    clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                }
                                else
                                {
                                    // Decodes the whole buffer but keeps only the characters after
                                    // the leading byte and within this frame's length.
                                    string sDist = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1));
                                    if (double.TryParse(sDist, out m_valDistanceMain))
                                    {
                                        // The value is converted to the application unit and
                                        // rounded to two decimals; an unparsable string gives 0
                                        // and an error entry.
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        m_valDistanceMain = Math.Round(m_valDistanceMain, 2);
                                    }
                                    else
                                    {
                                        m_valDistanceMain = 0;
                                        clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "Distance string is not parsable: " + sDist);
                                    }
                                }
                                break;

                            case CommandCode.PanTiltElevate:
                                // Expects the leading byte followed by three comma-separated
                                // fields: rotate, tilt, lift height.
                                string[] pte = this.m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1).Split(',');
                                if (pte.Length < 3)
                                {
                                    clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                    break;
                                }
                                // A field that does not parse becomes 0, which counts as a real
                                // reading in the support checks below.
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(pte[0]), out m_valRotate);
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(pte[1]), out m_valTilt);
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(pte[2]), out m_valLiftHeight);
                                // Rotate/tilt count as present unless both equal the defaults -10
                                // and -150; lift height counts as present unless it equals -20.
                                m_HasRotatePan = (m_valRotate != -10) || (m_valTilt != -150);   // defaults if Rotate/Tilt not supported
                                m_HasLift = m_valLiftHeight != -20;                             // default if LiftHeight not supported
                                break;

                            case CommandCode.RollIncline:
                                // The first field goes to m_valInclinationT and the second to
                                // m_valInclinationL, both received in degrees.
                                string[] ri = this.m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1).Split(',');
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(ri[0]), out this.m_valInclinationT);
                                // Converts degrees to percent slope: 45 degrees gives tan(pi/4) *
                                // 100 = 100, and 5 degrees gives about 8.75.
                                m_valInclinationT = Math.Tan(this.m_valInclinationT * Math.PI / 180) * 100;
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(ri[1]), out this.m_valInclinationL);
                                m_valInclinationL = Math.Tan(this.m_valInclinationL * Math.PI / 180) * 100;
                                break;

                            case CommandCode.Version:
                                // A failed parse leaves m_ProtocolVersion at 0, which turns off
                                // the version-3 queries; either way m_VersionInfo becomes
                                // non-empty and the version polling stops.
                                if (int.TryParse(this.m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1), out m_ProtocolVersion))
                                {
                                    m_VersionInfo = "protocol version: " + m_ProtocolVersion.ToString();
                                }
                                else
                                {
                                    m_VersionInfo = "protocol version: invalid";
                                }
                                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Inf, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "version received: " + this.m_VersionInfo); // Do not remove it, since it will help the debugging later on
                                break;

                            case CommandCode.SetDistance:
                                // A payload starting with ";nsp" is logged as an unsupported
                                // feature; any other reply to this code is only logged when
                                // m_LoggingBK is on.
                                if(this.m_encoding.GetString(m_RecData, 0, m_RecDataIndex).StartsWith(";nsp" ))
                                {
                                    clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "Feature not supported: <CSI>104;nsp|");
                                }
                                else
                                {

                                    LogBk(() => clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "response received for cmd 0x" + ((int)m_RecCmd).ToString("X")));
                                }
                                break;

                            case CommandCode.DistanceOnOff:
                                // Same handling as the 101 reply, for the distance overlay on/off
                                // command.
                                if (this.m_encoding.GetString(m_RecData, 0, m_RecDataIndex).StartsWith(";nsp"))
                                {
                                    clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "Feature not supported: <CSI>102;nsp|");
                                }
                                else
                                {

                                    LogBk(() => clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "response received for cmd 0x" + ((int)m_RecCmd).ToString("X")));
                                }
                                break;

                            case CommandCode.ScreenOnOff:
                                LogBk(() => clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "response received for cmd 0x" + ((int)m_RecCmd).ToString("X")));
                                break;

                            default:
                                // Unknown codes are logged but still count as a complete reply
                                // below.
                                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Err, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "unknown command: " + ((int)m_RecCmd).ToString("X"));
                                break;
                        }
                        // Any finished frame, even a malformed or unknown one, marks the link as
                        // up, tells the serial layer that the awaited response arrived, and
                        // returns the parser to Idle.
                        m_ConnectionFlag = true;
                        cs.ResponseFound = true;
                        m_RecState = ReceiveState.Idle;
                    }

                    // Log response time
                    LogBk(() => clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Dbg, TORLATIX.Core.clsCore.enmClassTypes.Hardware, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + ((int)m_RecCmd).ToString("X")));
                    break;

                default:
                    m_RecState = ReceiveState.Idle;
                    break;
            }
        }


        #endregion RECEIVE
    }
}
