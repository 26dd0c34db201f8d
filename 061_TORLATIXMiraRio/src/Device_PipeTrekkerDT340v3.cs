/*
 * Drives a serial device by sending short ASCII telegrams of the form ESC [ three-digit code,
 * optional data, '|' and parsing replies of the same shape one byte at a time. A periodic
 * background task queues a version query and distance queries. It also queues pan/tilt/lift and
 * inclination queries, but only when the protocol version is 3 or more and the link is up. Replies
 * update cached fields under m_locker, and GetValue_Instance reads them under the same lock. Host
 * calls through the base-class hooks queue command telegrams to switch on-screen objects, set the
 * distance or change the baud rate. A timeout clears the connection flag and resets the parser,
 * and the protocol version and baud rate are kept in device settings between sessions.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using ValvaRia.VideoInterfaces;
using static TORLATIX.Core.clsLogging;
using static TORLATIX.MiraRio.ValvaRiaCOMM;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.MiraRio
{
    class Device_PipeTrekkerDT340v3 : DeviceBase
    {
        private const string CLASS_NAME = "Device_PipeTrekkerDT340v3";
        /// <summary>
        /// Screen size and offsets are zero; QueryFeature_Instance reports the width and height
        /// from here.
        /// </summary>
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 0;
        /// <summary>
        /// Response timeout in milliseconds, passed with every query and on/off telegram queued to
        /// clsSerial.
        /// </summary>
        private const int cTimeoutResponse = 250;
        private const int cRetryCnt = 1;
        /// <summary>
        /// Query intervals in milliseconds for the background task; each timer field below holds
        /// the next tick at which its query is due.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cPanQueryTime = 300;
        private const int cInclinationQueryTime = 270;
        private const int cFixDataQueryTime = 400;

        // Status variables
        private readonly object m_locker = new object();
        /// <summary>
        /// Incremented after each telegram queued, so every queued telegram gets its own number.
        /// </summary>
        private int m_TelNo = 0;              // telegram number/counter
        /// <summary>
        /// Parser state for cs_evByteArrived: 0 looks for ESC, 1 expects '[', 2 to 4 collect the
        /// three command characters, and 5 collects data up to '|'.
        /// </summary>
        private int m_RecState = 0;           // receiving data: current state
        /// <summary>
        /// Holds the three command characters packed into one int; for example "100" becomes 0x31
        /// &lt;&lt; 16 | 0x30 &lt;&lt; 8 | 0x30 = 0x313030.
        /// </summary>
        private int m_RecCmd = 0;             // received command
        /// <summary>
        /// Capacity for reply data between the command and '|'; a longer reply is dropped by the
        /// parser.
        /// </summary>
        private byte[] m_RecData = new byte[40]; // received data
        private int m_RecDataIndex = 0;       // received data: current position in data array
        Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Stays empty until a reply to the 999 query arrives, and the background task keeps
        /// repeating that query while it is empty.
        /// </summary>
        string m_VersionInfo = "";
        /// <summary>
        /// Overwritten in PreInit_Instance from the stored setting and later by the 999 reply;
        /// values below 3 disable the pan/tilt/lift and inclination values and queries.
        /// </summary>
        int m_ProtocolVersion = 3;

        // settings
        private bool m_Logging = false;
        /// <summary>
        /// m_Logging gates the Log helper and m_LoggingBK gates LogBk, which is used for per-reply
        /// messages from the receive path.
        /// </summary>
        private bool m_LoggingBK = false;
        private int m_Baudrate = 0;

        // video data
        private double m_valDistanceMain = 0.0;
        private double m_valRotate = 0.0;
        private double m_valTilt = 0.0;
        private double m_valLiftHeight = 0.0;
        private double m_valInclinationL = 0.0;
        private double m_valInclinationT = 0.0;

        /// <summary>
        /// Set from each pan/tilt/lift reply; while false, GetValue_Instance reports the matching
        /// values as invalid.
        /// </summary>
        private bool m_HasRotatePan = false;
        private bool m_HasLift = false;

        // on-screen display
        private bool m_bStateScreen = true;
        /// <summary>
        /// Last state sent for each on-screen object; ObjectToggle inverts these values.
        /// </summary>
        private bool m_bStateDistMain = false;

        // background activity timer
        private int m_GetDistMainTimer = 0;
        private int m_GetPanTimer = 0;
        private int m_GetInclinationTimer = 0;
        private int m_FixDataQueryTime = 0;

        /// <summary>
        /// Reads the logging flags, baud rate and last known protocol version from the device
        /// settings before the port is opened. A stored baud rate of 0 falls back to 115200.
        /// Distances from the device are taken to be in meters for the app-unit conversions.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName, 0);
            if (m_Baudrate == 0)
            {
                m_Baudrate = 115200;
            }
            // Restores the value saved by Shutdown_Instance, so the version-3 values are offered
            // before the device has answered the version query in this session.
            m_ProtocolVersion = Settings.GetDeviceSettingInt(Settings.DevSettings.LastKnownDevVersion, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.RC_Ok;
        }

        /// <summary>
        /// Opens the serial port with m_Baudrate, 8 data bits, no parity, one stop bit and no
        /// handshake, and then attaches the three event handlers that drive the parser and
        /// connection state. If the port fails to open, the handlers are not attached.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            // An earlier clsSerial instance is shut down first, so re-initialising does not leave
            // two ports open.
            if (cs != null)
            {
                Shutdown();
            }
            cs = new clsSerial();

            if (cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, Handshake.None, m_DeviceInfo.DeviceName, cRetryCnt) == false)
            {
                // init port failed
                return ReturnCodes.RC_InitPortFailed;
            }
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // send something and see if it is responding
            DEInit();

            // DEInit only writes a log entry; link state comes from the replies to the background
            // queries.
            return ReturnCodes.RC_Ok;
        }

        /// <summary>
        /// Closes the port and stores the protocol version so that the next PreInit_Instance starts
        /// with it.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            cs?.Close();
            cs = null;
            Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevVersion, m_ProtocolVersion, m_DeviceInfo.InternalName, 0);
        }

        /// <summary>
        /// Must stay in step with ExecuteFunction_Instance: every ID accepted here has a case
        /// there.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.Init:
                case Functions.ObjectToggle:
                case Functions.ObjectOnOff:
                // The function ID whose numeric value equals cPanQueryTime (300) is accepted here
                // and routed to SetAppDistanceUnit in ExecuteFunction_Instance.
                case (Functions)cPanQueryTime:
                // Function IDs intended for testing purposes only
                case (Functions)5000:
                case (Functions)5001:
                    return ReturnCodes.RC_Ok; // commands supported
                default:
                    return ReturnCodes.RC_Failed;
            }
        }

        /// <summary>
        /// Dispatches host calls: i1 carries the object or unit, i2 is nonzero for on, and i3 and s
        /// are not used.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.Init:
                    return DEInit();
                case Functions.ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);
                case Functions.ObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, i2 != 0);
                case (Functions)cPanQueryTime:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                // Function IDs intended for testing purposes only
                case (Functions)5000:
                    return SetBaudrate(38400);
                case (Functions)5001:
                    return SetBaudrate(115200);
                default:
                    return ReturnCodes.RC_Failed;
            }
        }

        /// <summary>
        /// The main distance is always offered. The other values depend on the protocol version
        /// known at the time of the call, so the answer can change after the 999 reply arrives.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.Distance:
                    return ReturnCodes.RC_Ok; // values supported
                case Values.RotateAngle:
                case Values.TiltAngle:
                case Values.InclinationLength:
                case Values.InclinationTop:
                case Values.LiftHeight:
                    return m_ProtocolVersion >= 3 ? ReturnCodes.RC_Ok : ReturnCodes.RC_Failed;
                default:
                    return ReturnCodes.RC_Failed;
            }
        }

        /// <summary>
        /// Only the main distance can be written; SetValue_Instance sends it with the 101 command.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.Distance:
                    return ReturnCodes.RC_Ok; // values supported
                default:
                    return ReturnCodes.RC_Failed;
            }
        }

        /// <summary>
        /// Returns the cached value under the lock. IsValid starts as the connection flag and is
        /// cleared for rotate, tilt or lift when the last reply marked that hardware as absent. In
        /// that case, and for unsupported IDs, ERR_RETVALUE is returned. Inclinations are returned
        /// as computed in the receive handler, with no presence check.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double ret;
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.Distance:
                        ret = m_valDistanceMain;
                        break;
                    case Values.RotateAngle:
                        if (m_HasRotatePan)
                        {
                            ret = m_valRotate;
                        }
                        else
                        {
                            ret = ValvaRiaCOMM.ERR_RETVALUE;
                            IsValid = false;
                        }
                        break;
                    case Values.TiltAngle:
                        if (m_HasRotatePan)
                        {
                            ret = m_valTilt;
                        }
                        else
                        {
                            ret = ValvaRiaCOMM.ERR_RETVALUE;
                            IsValid = false;
                        }
                        break;
                    case Values.LiftHeight:
                        if (m_HasLift)
                        {
                            ret = m_valLiftHeight;
                        }
                        else
                        {
                            ret = ValvaRiaCOMM.ERR_RETVALUE;
                            IsValid = false;
                        }
                        break;
                    case Values.InclinationLength:
                        ret = m_valInclinationL;
                        break;
                    case Values.InclinationTop:
                        ret = m_valInclinationT;
                        break;
                    default:
                        ret = ValvaRiaCOMM.ERR_RETVALUE;
                        IsValid = false;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Units as stored by the receive handler: angles in degrees and lift in centimeters. The
        /// distance falls to Undefined here because it is already converted to the app's distance
        /// unit.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.TiltAngle:
                case Values.RotateAngle:
                case (Values)12:
                    return MeasuringUnits.Degree;
                case Values.LiftHeight:
                    return MeasuringUnits.Centimeter;
                default:
                    return MeasuringUnits.Undefined;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.Distance:
                    return SetDistance(value, false);
                default:
                    return ReturnCodes.RC_Failed;
            }
        }

        /// <summary>
        /// Only the Screen and DistanceMain objects are marked supported; other IDs get a default
        /// entry from the ObjectTableEntry constructor.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ote = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case OSDObjects.Screen:
                case OSDObjects.DistanceMain:
                    // object is supported
                    ote.Supported = true;
                    // ... can be toggled
                    ote.CanToggle = true;
                    // ... can be turned on or off (at least in a sense of transmitting telegram)
                    ote.CanOnOff = true;
                    // ... cannot be postioned
                    ote.CanPosition = false;
                    // ... is not capable of toggeling its content (e.g. measuring unit)
                    ote.CanToggleContent = false;
                    // ... is not capable of handling formats
                    ote.CanFormat = false;
                    break;
                default:
                    break;
            }
            return ote;
        }

        /// <summary>
        /// Reports zero screen size and a border of 2; any other feature query returns 0.
        /// </summary>
        internal override Int32 QueryFeature_Instance(Functions functionID, Int32 i1)
        {
            switch (functionID)
            {
                case Functions.Device_GetScreenWidth:
                    return cScreenWidth;
                case Functions.Device_GetScreenHeight:
                    return cScreenHeight;
                case Functions.Device_GetScreenImageBorder:
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// Returns the version text built from the 999 reply, or an empty string before that reply
        /// arrives.
        /// </summary>
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }

        /// <summary>
        /// Logging is passed as a delegate, so the message string is only built when device logging
        /// is enabled.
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

        // received data without the leading separator character
        private string GetRecPayload()
        {
            // For a distance reply "ESC[100;1.23|" the data buffer holds ";1.23", and this returns
            // "1.23". The first byte is dropped for every reply type, and a buffer of one byte or
            // less gives an empty string.
            return m_RecDataIndex > 1 ? m_encoding.GetString(m_RecData, 1, m_RecDataIndex - 1) : "";
        }

        private ReturnCodes DEInit()
        {
            Log(() => WriteForcedMsg(enmMsgTypes.Instr, enmClassTypes.CL_Device, CLASS_NAME, "DEInit", ""));

            return ReturnCodes.RC_Ok;
        }

        /// <summary>
        /// Inverts the stored state of a supported object and sends it; an unsupported object goes
        /// to ObjectOnOff with false and is rejected there.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool newState;
            switch (obj)
            {
                case OSDObjects.Screen:
                    newState = !m_bStateScreen;
                    break;
                case OSDObjects.DistanceMain:
                    newState = !m_bStateDistMain;
                    break;
                default:
                    newState = false;
                    break;
            }
            return ObjectOnOff(obj, newState);
        }

        /// <summary>
        /// Stores the new state before queuing, so the flag changes even if the device never
        /// answers. For example, Screen on becomes the bytes ESC [ 1 0 3 ; 1 |, and DistanceMain
        /// uses code 102. An unsupported object returns code 6 without sending anything.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte b1 = (byte)(bState ? '1' : '0');  // send '0' for OFF, '1' for ON
            Log(() => WriteForcedMsg(enmMsgTypes.Instr, enmClassTypes.CL_Device, CLASS_NAME, "ObjectOnOff", "object: " + obj.ToString() + ": " + bState.ToString()));
            byte b2;
            switch (obj)
            {
                case OSDObjects.Screen:
                    m_bStateScreen = bState;
                    b2 = (byte)'3';
                    break;
                case OSDObjects.DistanceMain:
                    m_bStateDistMain = bState;
                    b2 = (byte)'2';
                    break;
                default:
                    return (ReturnCodes)6;
            }
            byte[] data = new byte[] { 0x1b, 0x5b, (byte)'1', (byte)'0', b2, (byte)';', b1, (byte)'|' };
            cs.AddTelegramToQueue(data, 0, cTimeoutResponse, (byte)'m', m_TelNo++);
            return ReturnCodes.RC_Ok;
        }

        /// <summary>
        /// Satellite distances are refused. A main distance is converted from the app unit to
        /// meters, rounded to one decimal and sent as code 101 with no response timeout.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
            {
                return ReturnCodes.RC_Failed;
            }
            Log(() => WriteForcedMsg(enmMsgTypes.Instr, enmClassTypes.CL_Device, CLASS_NAME, "SetDistance", newDistance.ToString()));
            AdjustDistanceFromAppUnit(ref newDistance);
            // Math.Round rounds half to even, so 12.25 is sent as "12.2" and 12.36 as "12.4".
            // Replace turns a comma decimal separator from the current culture into the dot the
            // telegram uses.
            string cmdString = string.Format("\x1b[101;{0}|", Math.Round(newDistance, 1)).Replace(',', '.');
            byte[] cmd = m_encoding.GetBytes(cmdString);
            cs.AddTelegramToQueue(cmd, 0, 0, 0x313031, m_TelNo++);

            return ReturnCodes.RC_Ok;
        }

        /// <summary>
        /// Tells the device to switch its rate and saves the new rate to the settings. The open
        /// port keeps its old rate; Init_Instance opens the port at the saved rate on the next
        /// start. The log entry is written even when device logging is off.
        /// </summary>
        private ReturnCodes SetBaudrate(int baudrate)
        {
            WriteForcedMsg(enmMsgTypes.Instr, enmClassTypes.CL_Device, CLASS_NAME, "SetBaudrate", $"Setting baudrate to {baudrate}");
            string cmdString = $"\x1b[104;{baudrate}|";
            byte[] cmd = m_encoding.GetBytes(cmdString);
            cs.AddTelegramToQueue(cmd, 0, 0, 0x313031, m_TelNo++);
            m_Baudrate = baudrate;
            Settings.SetDeviceSetting(Settings.DevSettings.Baudrate, m_Baudrate, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.RC_Ok;
        }

        /// <summary>
        /// Called with a millisecond tick count. Each query runs when its due tick has passed, and
        /// sending it moves the due tick one interval ahead. The unchecked difference keeps this
        /// right when TickCount wraps past int.MaxValue. For example, with the distance timer at
        /// 1250, a tick of 1100 gives -150 and is skipped, while 1300 sends the query and moves the
        /// timer to 1550.
        /// </summary>
        internal override void BackgroundTask_Instance(Int32 TickCount)
        {
            try
            {
                // The version query repeats every 400 ms only until some 999 reply sets
                // m_VersionInfo, including one whose number did not parse.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_VersionInfo.Length == 0)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;

                    byte[] data = new byte[] { 0x1b, 0x5b, 0x39, 0x39, 0x39, 0x7c, }; // \e[999|
                    cs.AddTelegramToQueue(data, 0, cTimeoutResponse, 999, m_TelNo++);
                }

                // The distance query runs even while disconnected; its reply or its timeout is
                // what sets or clears m_ConnectionFlag.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    byte[] data = new byte[] { 0x1b, 0x5b, 0x31, 0x30, 0x30, 0x7c, }; // \e[100|
                    cs.AddTelegramToQueue(data, 0, cTimeoutResponse, 100, m_TelNo++);
                }

                // Pan/tilt/lift and inclination queries are held back while disconnected or below
                // protocol version 3, which keeps timeouts from piling up in the queue.
                if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ProtocolVersion >= 3 && m_ConnectionFlag)
                {
                    m_GetPanTimer = TickCount + cPanQueryTime;

                    byte[] data = new byte[] { 0x1b, 0x5b, 0x31, 0x30, 0x35, 0x7c, }; // \e[105|
                    cs.AddTelegramToQueue(data, 0, cTimeoutResponse, 105, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ProtocolVersion >= 3 && m_ConnectionFlag)
                {
                    m_GetInclinationTimer = TickCount + cInclinationQueryTime;

                    byte[] data = new byte[] { 0x1b, 0x5b, 0x31, 0x30, 0x36, 0x7c, }; // \e[106|
                    cs.AddTelegramToQueue(data, 0, cTimeoutResponse, 106, m_TelNo++);
                }
            }
            catch (Exception exc)
            {
                WriteException(enmClassTypes.CL_Device, CLASS_NAME, "BackgroundTask", "", exc);
            }
        }

        // no answer received from device in time
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        // a command was sent to device
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();
        }

        // ASCII Byte received from device
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0: // search for escape character
                    if (bin == 0x1b) m_RecState = 1;
                    break;
                case 1: // waiting for [ character (might discard here, as it is same for all responses)
                    if (bin == 0x5b)
                    {
                        m_RecCmd = bin;
                        m_RecState = 2;
                    }
                    else
                    {
                        WriteForcedMsg(enmMsgTypes.Err, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "[ expected");
                        m_RecState = 0;
                    }

                    break;
                // The command characters are packed big-end first, so the 0x313030-style case
                // labels below match the ASCII digits "100", "105" and so on.
                case 2: m_RecCmd = bin << 16; m_RecState = 3; break; // 1st character of command is stored multiplied by 65536
                case 3: m_RecCmd |= bin << 8; m_RecState = 4; break; // 2nd character of command is stored multiplied by 256
                case 4:
                    {
                        m_RecCmd |= bin;    // 3rd character of command is added
                        // The data index is reset only here, so each telegram starts filling
                        // m_RecData from position 0.
                        m_RecDataIndex = 0;
                        m_RecState = 5;
                        break;
                    }
                case 5: // receive data until "|" is received
                    if (bin != 0x7c)    // data   
                    {
                        m_RecData[m_RecDataIndex++] = bin;
                        // The check runs after the store, so 40 data bytes fill the buffer exactly
                        // and then the telegram is dropped without writing past the end.
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            WriteForcedMsg(enmMsgTypes.Err, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "too many data bytes");
                            m_RecState = 0;
                        }
                    }
                    else
                    {
                        // after "|" do processing and convert data
                        lock (m_locker)
                        {
                            switch (m_RecCmd)
                            {
                                case 0x313030: // get main distance
                                    // Only the distance reply checks its ';' separator; the other
                                    // replies have their first data byte dropped by GetRecPayload
                                    // without a check.
                                    if (m_RecDataIndex == 0 || m_RecData[0] != 0x3b)   // data must start with ';'
                                    {
                                        WriteForcedMsg(enmMsgTypes.Err, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                    }
                                    else
                                    {
                                        string streDm = GetRecPayload();
                                        // ReplaceDecSep is applied before parsing, and
                                        // Double.TryParse then uses the current culture.
                                        string strdm = clsGbz.ReplaceDecSep(streDm);

                                        if (Double.TryParse(strdm, out m_valDistanceMain))
                                        {
                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        }
                                        else
                                        {
                                            // An unparsable distance is cached as 0.0, but the
                                            // telegram still marks the link as connected.
                                            m_valDistanceMain = 0.0;
                                            WriteForcedMsg(enmMsgTypes.Err, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "Distance string is not parsable: " + strdm);
                                        }
                                    }
                                    break;
                                case 0x313035: // get pan/tilt/lift
                                    // The reply carries three comma-separated numbers: rotate,
                                    // tilt and lift. If any field fails to parse, TryParse leaves
                                    // it as 0.
                                    string[] vals = GetRecPayload().Split(',');
                                    if (vals.Length < 3)
                                    {
                                        WriteForcedMsg(enmMsgTypes.Err, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                        break;
                                    }
                                    Double.TryParse(clsGbz.ReplaceDecSep(vals[0]), out m_valRotate);
                                    Double.TryParse(clsGbz.ReplaceDecSep(vals[1]), out m_valTilt);
                                    Double.TryParse(clsGbz.ReplaceDecSep(vals[2]), out m_valLiftHeight);
                                    // The hardware is treated as absent only for exact matches:
                                    // rotate is -10.0 together with tilt -150.0, or lift is -20.0.
                                    // Any other values, including a field parsed as 0, count as
                                    // present.
                                    m_HasRotatePan = m_valRotate != -10.0 || m_valTilt != -150.0;
                                    m_HasLift = m_valLiftHeight != -20.0;
                                    break;
                                case 0x313036: // get inclinations
                                    vals = GetRecPayload().Split(',');
                                    if (vals.Length < 2)
                                    {
                                        WriteForcedMsg(enmMsgTypes.Err, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                        break;
                                    }
                                    // The first field is the top inclination and the second the
                                    // length inclination, both in degrees. Each is stored as the
                                    // tangent times 100; for example 45 gives 100 and 0.573 gives
                                    // about 1.0.
                                    Double.TryParse(clsGbz.ReplaceDecSep(vals[0]), out m_valInclinationT);
                                    m_valInclinationT = Math.Tan(m_valInclinationT * Math.PI / 180.0) * 100.0;
                                    Double.TryParse(clsGbz.ReplaceDecSep(vals[1]), out m_valInclinationL);
                                    m_valInclinationL = Math.Tan(m_valInclinationL * Math.PI / 180.0) * 100.0;
                                    break;
                                case 0x393939:
                                    // A non-numeric payload makes int.TryParse set the version to
                                    // 0, which turns off the version-3 values until a valid reply
                                    // arrives.
                                    if (int.TryParse(GetRecPayload(), out m_ProtocolVersion))
                                    {
                                        m_VersionInfo = "protocol version: " + m_ProtocolVersion;
                                    }
                                    else
                                    {
                                        m_VersionInfo = "protocol version: invalid";
                                    }
                                    WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "version received: " + m_VersionInfo);
                                    break;
                                // These codes are the replies to the set-distance command (101)
                                // and the on/off commands for DistanceMain (102) and Screen (103).
                                // They carry nothing to store.
                                case 0x313031: // response for set distance command
                                case 0x313032:
                                case 0x313033:
                                    LogBk(() => WriteForcedMsg(enmMsgTypes.Instr, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "response received for cmd 0x" + m_RecCmd.ToString("X")));
                                    break;
                                default:
                                    WriteForcedMsg(enmMsgTypes.Err, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "unknown command: " + m_RecCmd.ToString("X"));
                                    break;
                            }
                            // Every complete telegram, including one with an unknown command or a
                            // bad data structure, marks the link as up. ResponseFound is set on
                            // clsSerial so it can treat the awaited reply as arrived, and the
                            // parser returns to searching for ESC.
                            m_ConnectionFlag = true;
                            cs.ResponseFound = true;
                            m_RecState = 0;
                        }
                        LogBk(() => WriteForcedMsg(enmMsgTypes.Instr, enmClassTypes.CL_Device, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X")));
                    }
                    break;
                default:
                    // An out-of-range state falls back to searching for the next ESC.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
