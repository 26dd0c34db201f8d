/*
 * Talks to a device over a serial port using text telegrams framed as ESC [ three-character
 * command, optional values, and a closing '|'. BackgroundTask_Instance is called with a tick count
 * and queues periodic queries: the version until one is known, the distance always, and, when the
 * protocol is 3 or higher and the device is connected, pan/tilt/lift and inclination. ObjectOnOff,
 * SetDistance and SetBaudrate queue command telegrams on demand. Replies arrive one byte at a time
 * in cs_evByteArrived, whose state machine decodes the command name and payload and stores the
 * results under m_locker, where GetValue_Instance reads them. Any complete reply sets the
 * connection flag and cs_evTimeout clears it. PreInit_Instance must run before Init_Instance so
 * the baud rate and last known protocol version are loaded.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.IO.Ports;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// DT340.2 RS232/RS485 Rundsichtsystem
    /// asynchrone Kommunikation
    /// vollduplex
    /// asynchrone Schnittstellen:
    /// 1 RS422-/RS232-/RS485-Schnittstelle
    /// 1 RS-232-Schnittstelle (nur TX)
    /// 
    /// 
    /// dataformat:
    /// 115200/8N1
    /// tx/rx
    /// 
    /// DTserial2 command structure:
    /// ESC [ name [ ; value1[ ; value2[ ; value3[ ; value4[ ; value5 | reply
    /// </summary>
    partial class Device_PipeTrekkerDT340v2 : DeviceBase
    {
        /// <summary>
        /// Guards the decoded readings, the presence flags and m_ConnectionFlag, which the
        /// byte-arrival handler writes and GetValue_Instance and cs_evTimeout read or clear.
        /// </summary>
        private readonly object m_locker = new object();
        const string CLASS_NAME = "Device_DeepTrekkerDT340";
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 0;
        /// <summary>
        /// Response timeout passed with each polling query and OSD command; SetDistance and
        /// SetBaudrate pass 0 instead.
        /// </summary>
        private const int cTimeoutResponse = 250;
        private const int cRetryCnt = 1;


        /// <summary>
        /// Poll periods in tick units for the scheduler in BackgroundTask_Instance; each timer
        /// field below holds the next tick at which its query is due.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cPanQueryTime = 300;
        private const int cInclinationQueryTime = 270;
        private const int cFixDataQueryTime = 400;

        /// <summary>
        /// Running telegram number, post-incremented for every telegram passed to
        /// cs.AddTelegramToQueue.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Receive parser state: 0 waits for ESC, 1 expects '[', 2 to 4 read the three command-name
        /// bytes, 5 collects payload until '|'.
        /// </summary>
        private int m_RecState;
        /// <summary>
        /// Command name packed as three bytes with the first byte highest, so the name "100"
        /// becomes 0x313030.
        /// </summary>
        private int m_RecCmd;
        private byte[] m_RecData = new byte[40];
        private int m_RecDataIndex;


        /// <summary>
        /// Latest decoded readings, written by the receiver while holding m_locker.
        /// </summary>
        private double m_valDistanceMain;
        private double m_valRotate;
        private double m_valTilt;
        private double m_valLiftHeight;
        private double m_valInclinationL;
        private double m_valInclinationT;

        /// <summary>
        /// Set from each pan reply; while false, GetValue_Instance reports pan and tilt, or lift
        /// height, as invalid.
        /// </summary>
        private bool m_HasRotatePan;
        private bool m_HasLift;

        /// <summary>
        /// Shadow of the on/off state last sent for each OSD object, which ObjectToggle inverts;
        /// the screen starts on and the distance display starts off.
        /// </summary>
        private bool m_bStateDistMain = false;
        private bool m_bStateScreen = true;

        /// <summary>
        /// Deadlines start at 0, so each query fires on the first tick whose difference to 0 is
        /// positive.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetPanTimer;
        private int m_GetInclinationTimer;
        /// <summary>
        /// Holds the next due tick of the version query, not a period.
        /// </summary>
        private int m_FixDataQueryTime;

        /// <summary>
        /// Restarted whenever a telegram is sent, so the receiver can log the time to the reply
        /// when m_LoggingBK is set.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Empty until a version reply arrives; BackgroundTask_Instance keeps asking for the
        /// version while it is empty, and GetDeviceID returns it.
        /// </summary>
        private string m_VersionInfo = "";
        /// <summary>
        /// Decides whether pan/tilt/lift and inclination are polled and reported; overwritten from
        /// settings in PreInit_Instance and by the version reply.
        /// </summary>
        private int m_ProtocolVersion = 2;

        private bool m_Logging;
        private bool m_LoggingBK;

        private int m_Baudrate;

        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used both to encode outgoing telegrams and to turn received
            // payload bytes back into strings.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);
            // A stored baud rate of 0 falls back to 115200, and Init_Instance opens the port with
            // whatever ends up here.
            if (m_Baudrate == 0)
            {
                m_Baudrate = 115200;
            }
            // Loading the last known version lets CheckValue_Instance answer for the
            // version-dependent values before the device has replied to the version query.
            m_ProtocolVersion = Settings.GetDeviceSettingInt(Settings.DevSettings.LastKnownDevVersion, m_DeviceInfo.InternalName);
            return ReturnCodes.Success;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Re-initialisation goes through Shutdown before a new clsSerial is created.
            if (cs != null)
            {
                Shutdown();
            }
            cs = new clsSerial();

            // Opens with 8 data bits, no parity, one stop bit and no handshake; on failure the
            // method returns before any event handler is attached.
            if (cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, Handshake.None, "DT340_v2", 1) == false)
            {
                return ReturnCodes.PortError;
            }
            // The three handlers feed the receive parser, the response timer and the connection
            // flag.
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            DEInit();

            return ReturnCodes.Success;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
            {
                cs.Close();
            }
            cs = null;

            // Persists the protocol version so the next PreInit_Instance can read it back.
            Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevVersion, m_ProtocolVersion, m_DeviceInfo.InternalName);
        }


        /// <summary>
        /// Only these functions report Success; ExecuteFunction_Instance routes the two EEPROM
        /// upload IDs to SetBaudrate.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.Main_Init:
                case Functions.Object_Toggle:
                case Functions.Object_OnOff:
                case Functions.SetAppDistanceUnit:
                case Functions.UploadDevEEPROM_38400:
                case Functions.UploadDevEEPROM_115200:
                    return ReturnCodes.Success;
                default:
                    return ReturnCodes.Unsupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                // Main_Init only logs through DEInit and sends nothing.
                case Functions.Main_Init: return DEInit();
                // i1 is cast to the object; for Object_OnOff any nonzero i2 means on.
                case Functions.Object_Toggle: return ObjectToggle((OSDObjects)i1);
                case Functions.Object_OnOff: return ObjectOnOff((OSDObjects)i1, i2 != 0);
                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                case Functions.UploadDevEEPROM_38400:
                    return SetBaudrate(38400);
                case Functions.UploadDevEEPROM_115200:
                    return SetBaudrate(115200);
                default: return ReturnCodes.Unsupported;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.Distance_Value:
                    return ReturnCodes.Success;

                case Values.Camera_Tilt:
                case Values.Camera_Pan:
                case Values.Camera_Lift_Height:
                case Values.Inclination_Left:
                case Values.Inclination_Top:
                    // Pan, tilt, lift and inclination need protocol version 3 or higher, the same
                    // threshold BackgroundTask_Instance uses to poll them.
                    if (m_ProtocolVersion >= 3)
                    {
                        return ReturnCodes.Success;
                    }
                    else
                    {
                        return ReturnCodes.Unsupported;
                    }

                default:
                    return ReturnCodes.Unsupported;
            }
        }

        /// <summary>
        /// Only the main distance can be written; SetValue_Instance routes it to SetDistance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.Distance_Value)
            {
                return ReturnCodes.Success;
            }
            return ReturnCodes.Unsupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                // Every value is valid only while the connection flag is set; absent hardware or
                // an unknown ID overrides it to false and returns -999999.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.Distance_Value:
                        return m_valDistanceMain;

                    case Values.Camera_Pan:
                        if (m_HasRotatePan)
                        {
                            return m_valRotate;
                        }
                        else
                        {
                            IsValid = false;
                            return -999999;
                        }

                    case Values.Camera_Tilt:
                        if (m_HasRotatePan)
                        {
                            return m_valTilt;
                        }
                        else
                        {
                            IsValid = false;
                            return -999999;
                        }

                    case Values.Camera_Lift_Height:
                        if (m_HasLift)
                        {
                            return m_valLiftHeight;
                        }
                        else
                        {
                            IsValid = false;
                            return -999999;
                        }

                    // Inclination is returned without a presence check, as the percentage computed
                    // by the receiver.
                    case Values.Inclination_Left:
                        return m_valInclinationL;

                    case Values.Inclination_Top:
                        return m_valInclinationT;

                    default:
                        IsValid = false;
                        return -999999;
                }
            }
        }

        /// <summary>
        /// Pan, rotation and tilt are labelled gon and lift height Mmm; the numbers themselves are
        /// returned as the device sent them.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.Camera_Pan:
                case Values.Camera_Rotation:
                case Values.Camera_Tilt:
                    return MeasuringUnits.Gon;

                case Values.Camera_Lift_Height:
                    return MeasuringUnits.Mmm;

                default:
                    return MeasuringUnits.None;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            if (valueID == Values.Distance_Value)
            {
                return SetDistance(value, false);
            }
            return ReturnCodes.Unsupported;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry oe = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                // Only the screen and the main distance display are flagged as supported; any
                // other ID returns the entry as its constructor left it.
                case OSDObjects.Screen:
                case OSDObjects.Distance_Main:
                    oe.Supported = true;
                    oe.CanToggle = true;
                    oe.CanOnOff = true;
                    oe.CanPosition = false;
                    oe.CanToggleContent = false;
                    oe.CanFormat = false;
                    break;
            }
            return oe;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryUploadDev_DevID:
                    return 0;

                case Functions.QueryUploadDev_ModeID:
                    return 0;

                // Every other feature query, including the upload IDs, answers 0.
                case Functions.QueryFunctionConfigurable:
                    return (int)QueryFunctionConfigurableReturnCodes.MayBeConfigured;

                default:
                    return 0;
            }
        }

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }

        private ReturnCodes DEInit()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "DEInit");

            return ReturnCodes.Success;
        }


        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // For objects other than Screen and Distance_Main the toggle resolves to false, and
            // ObjectOnOff then rejects the object with UncorrectInputParameter.
            bool bNewState;
            switch (obj)
            {
                case OSDObjects.Screen:
                    bNewState = !m_bStateScreen;
                    break;

                case OSDObjects.Distance_Main:
                    bNewState = !m_bStateDistMain;
                    break;

                default:
                    bNewState = false;
                    break;
            }
            return ObjectOnOff(obj, bNewState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte bID;
            // The state is sent as the ASCII digit '1' or '0'.
            byte cState = (byte)(bState ? '1' : '0');


            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "ObjectOnOff", "object: " + obj.ToString() + ": " + bState.ToString());

            switch (obj)
            {
                case OSDObjects.Screen:
                    // The shadow state is updated before the telegram is queued, so it reflects
                    // what was requested, not what the device acknowledged.
                    m_bStateScreen = bState;
                    bID = (byte)'3';
                    break;

                case OSDObjects.Distance_Main:
                    m_bStateDistMain = bState;
                    bID = (byte)'2';
                    break;

                default:
                    return ReturnCodes.UncorrectInputParameter;
            }

            //DTserial.2 command structure:
            //ESC [ name [ ; value1[ ; value2[ ; value3[ ; value4[ ; value5 | reply
            //ESC[10<id>;<state>|
            //10=Main command, 2=distance, 3=screen

            byte[] buffer = { 27, (byte)'[', (byte)'1', (byte)'0', bID, (byte)';', cState, (byte)'|' };

            // For example, switching the screen on builds ESC [ 1 0 3 ; 1 |, and the reply to it
            // decodes to 0x313033, which the receiver treats as an acknowledgment.
            cs.AddTelegramToQueue(buffer, 0, cTimeoutResponse, 109, m_TelNo++);

            return ReturnCodes.Success;
        }


        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Only the main distance can be set; a satellite distance request is refused before
            // anything is logged or sent.
            if (isSatDistance)
            {
                return ReturnCodes.Unsupported;
            }
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "SetDistance", newDistance.ToString());
            
            // Converts from the application's unit to the device unit, which PreInit_Instance sets
            // to meters.
            AdjustDistanceFromAppUnit(ref newDistance);

            // The value is rounded to one decimal and formatted with the current culture, so 12.34
            // becomes "12.3", or "12,3" where comma is the decimal separator, which the next line
            // turns into '.'; the frame is then ESC [ 101 ; 12.3 |.
            string setDistString = string.Format("{0}{1}101;{2}{3}", (char)27, (char)'[', Math.Round(newDistance, 1), (char)124);
            setDistString = setDistString.Replace(',', '.');//change dec sep to '.'
            byte[] buffer = m_encoding.GetBytes(setDistString);


            // Sent with timeout 0; the device's reply to command 101 lands in the acknowledgment
            // branch of cs_evByteArrived.
            cs.AddTelegramToQueue(buffer, 0, 0, 0x313031, m_TelNo++);
            return ReturnCodes.Success;
        }

        private ReturnCodes SetBaudrate(int baudrate)
        {
            // Logged unconditionally, while the other commands log only when m_Logging is set.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "SetBaudrate", $"Setting baudrate to {baudrate}");
            // For example, 38400 produces ESC [ 104 ; 38400 |.
            string setBrString = string.Format("{0}{1}104;{2}{3}", (char)27, (char)'[', baudrate, (char)124);
            byte[] buffer = m_encoding.GetBytes(setBrString);

            cs.AddTelegramToQueue(buffer, 0, 0, 0x313031, m_TelNo++);
            // This method does not reinitialise the port; the stored rate takes effect when
            // PreInit_Instance and Init_Instance next run.
            m_Baudrate = baudrate;
            Settings.SetDeviceSetting(Settings.DevSettings.Baudrate, m_Baudrate, m_DeviceInfo.InternalName);

            return ReturnCodes.Success;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference keeps deadlines working when the tick counter wraps:
                // with a deadline of int.MaxValue-100 and a tick of int.MinValue+50 the difference
                // is 151, so the query still fires.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0)
                {
                    // Once any version reply arrives, valid or not, m_VersionInfo is non-empty and
                    // the query stops; until then it repeats every cFixDataQueryTime.
                    if (m_VersionInfo.Length == 0)
                    {
                        m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                        //PS val
                        byte[] pVal = { 27, (byte)'[', (byte)'9', (byte)'9', (byte)'9', (byte)'|' };
                        cs.AddTelegramToQueue(pVal, 0, cTimeoutResponse, 999, m_TelNo++);
                    }
                }

                // The distance query runs whatever the protocol version or connection state, so
                // its reply is what raises the connection flag again after a timeout.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    //PS val
                    byte[] pVal = { 27, (byte)'[', (byte)'1', (byte)'0', (byte)'0', (byte)'|' };
                    cs.AddTelegramToQueue(pVal, 0, cTimeoutResponse, 100, m_TelNo++);
                }

                // Pan/tilt/lift and inclination are polled only with protocol 3 or higher and
                // while connected, so after a timeout they pause until another reply sets the
                // flag.
                if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ProtocolVersion >= 3 && m_ConnectionFlag)
                {
                    m_GetPanTimer = TickCount + cPanQueryTime;
                    //PS val
                    byte[] pVal = { 27, (byte)'[', (byte)'1', (byte)'0', (byte)'5', (byte)'|' };
                    cs.AddTelegramToQueue(pVal, 0, cTimeoutResponse, 105, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ProtocolVersion >= 3 && m_ConnectionFlag)
                {
                    m_GetInclinationTimer = TickCount + cInclinationQueryTime;
                    //PS val
                    byte[] pVal = { 27, (byte)'[', (byte)'1', (byte)'0', (byte)'6', (byte)'|' };
                    cs.AddTelegramToQueue(pVal, 0, cTimeoutResponse, 106, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the next tick still runs the
                // scheduler.
                clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                // A timeout marks the device disconnected, which invalidates every value and
                // pauses the version-3 polls.
                m_ConnectionFlag = false;
            }
            // Dropping the parser state discards any partly received frame, so the next byte must
            // be a fresh ESC.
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
                case 0:
                    // Bytes before an ESC (27) are discarded.
                    if (bin == 27)
                    {
                        m_RecState = 1;
                    }
                    break;

                case 1:
                    if (bin == 91)
                    {
                        // The stored '[' is overwritten in the next state, which starts packing
                        // the command name.
                        m_RecCmd = bin;
                        m_RecState = 2;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "[ expected");
                        m_RecState = 0;
                    }
                    break;

                case 2:
                    // For example, the bytes '1','0','0' leave m_RecCmd = 0x31<<16 | 0x30<<8 |
                    // 0x30 = 0x313030, the distance case below.
                    m_RecCmd = bin << 16;
                    m_RecState = 3;
                    break;

                case 3:
                    m_RecCmd |= bin << 8;
                    m_RecState = 4;
                    break;

                case 4:
                    m_RecCmd |= bin;
                    // The payload index restarts for every frame; the value parsers below skip the
                    // payload's first byte, which the distance case requires to be ';'.
                    m_RecDataIndex = 0;
                    m_RecState = 5;
                    break;

                case 5:
                    if (bin != 124)
                    {
                        m_RecData[m_RecDataIndex++] = bin;
                        // The buffer holds 40 bytes, and a frame is dropped once its payload
                        // fills it. Because the check runs after each write, no write can go
                        // past the buffer. A telegram whose payload is longer than 39 bytes is
                        // discarded, and scanning waits for the next ESC.
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "too many data bytes");
                            m_RecState = 0;
                        }
                    }
                    else
                    {
                        lock (m_locker)
                        {
                            switch (m_RecCmd)
                            {
                                case 0x313030://distance main
                                    // The value is the payload after the leading ';', so payload
                                    // ";3.5" with index 4 yields "3.5".
                                    if (m_RecData[0] != ';')
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                    }
                                    else
                                    {
                                        //Distance
                                        string valString = clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1));
                                        // A parsed value is converted to the app unit; an
                                        // unparsable one resets the distance to 0 rather than
                                        // keeping the previous reading.
                                        if (double.TryParse(valString, out m_valDistanceMain))
                                        {
                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        }
                                        else
                                        {
                                            m_valDistanceMain = 0;
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "Distance string is not parsable: " + valString);
                                        }
                                    }
                                    break;

                                case 0x313035://pan
                                    // A pan reply must carry at least three comma-separated
                                    // fields: rotate, tilt and lift height. If it carries fewer,
                                    // it is logged and ignored. A field that fails to parse
                                    // leaves 0 in its value.
                                    string[] panData = m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1).Split(',');
                                    if (panData.Length < 3)
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                        break;
                                    }
                                    double.TryParse(clsGbz.ReplaceDecSep(panData[0]), out m_valRotate);
                                    double.TryParse(clsGbz.ReplaceDecSep(panData[1]), out m_valTilt);
                                    double.TryParse(clsGbz.ReplaceDecSep(panData[2]), out m_valLiftHeight);
                                    // Presence is re-evaluated on every pan reply, so both flags
                                    // follow the latest reply.
                                    if (m_valRotate == -10 && m_valTilt == -150)//device not present
                                    {
                                        m_HasRotatePan = false;
                                    }
                                    else
                                    {
                                        m_HasRotatePan = true;
                                    }
                                    if (m_valLiftHeight == -20)//device not present
                                    {
                                        m_HasLift = false;
                                    }
                                    else
                                    {
                                        m_HasLift = true;
                                    }
                                    break;

                                case 0x313036://inclination
                                    string[] inclData = m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1).Split(',');
                                    // The first field goes to the top inclination and the second
                                    // to the left one.
                                    double.TryParse(clsGbz.ReplaceDecSep(inclData[0]), out m_valInclinationT);
                                    // Each angle is treated as degrees and turned into a slope in
                                    // percent: 45 gives tan(45°)*100 = 100, and 5.71 gives about
                                    // 10.
                                    m_valInclinationT = Math.Tan(m_valInclinationT * Math.PI / 180) * 100;
                                    double.TryParse(clsGbz.ReplaceDecSep(inclData[1]), out m_valInclinationL);
                                    m_valInclinationL = Math.Tan(m_valInclinationL * Math.PI / 180) * 100;
                                    break;

                                case 0x393939://Version
                                    // On a parse failure int.TryParse leaves m_ProtocolVersion at
                                    // 0, which disables the version-3 values and polls; since
                                    // m_VersionInfo is then non-empty the version is not asked
                                    // again, and Shutdown_Instance persists the 0.
                                    if (int.TryParse(m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1), out m_ProtocolVersion))
                                    {
                                        m_VersionInfo = "protocol version: " + m_ProtocolVersion.ToString();
                                    }
                                    else
                                    {
                                        m_VersionInfo = "protocol version: invalid";
                                    }
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "version received: " + m_VersionInfo);
                                    break;


                                case 0x313031://distance    target value set, ack
                                case 0x313032://distance display on/off, ack
                                case 0x313033://screen on/off, ack
                                    // Acknowledgments carry nothing to store and are only logged
                                    // when m_LoggingBK is set.
                                    if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "response received for cmd 0x" + m_RecCmd.ToString("X"));
                                    break;


                                default:
                                    // An unknown command still counts as a complete reply in the
                                    // steps after this switch.
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "unknown command: " + m_RecCmd.ToString("X"));
                                    break;
                            }
                            //telegram received
                            m_ConnectionFlag = true;
                            // Every complete frame, including malformed or unknown ones, marks the
                            // device connected and sets cs.ResponseFound, and the parser returns
                            // to waiting for ESC.
                            cs.ResponseFound = true;
                            m_RecState = 0;
                        }

                        // Logged after the lock is released; m_RecCmd still holds this frame's
                        // command because nothing changes it until the next frame's name bytes
                        // arrive.
                        if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds + ", cmd: 0x" + m_RecCmd.ToString("X"));

                    }
                    break;

                default:
                    // Any other state value resets the parser to wait for ESC.
                    m_RecState = 0;
                    break;
            }
        }

    }
}
