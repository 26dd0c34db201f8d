/*
 * Polls a serial-attached device at 115200 baud for distances, inclinations, pan, rotation,
 * pressure, temperature, crawler height and a version number, and sends it distance values, the
 * time and a screen on/off flag. BackgroundTask_Instance queues query telegrams on per-value
 * intervals, and cs_evByteArrived parses the reply bytes one at a time through a state machine
 * into decoded fields. Those fields are shared with GetValue_Instance under m_locker. A complete
 * reply sets m_ConnectionFlag and a serial timeout clears it; while it is false, only the
 * main-distance query is sent. Init_Instance must create the serial object before any command or
 * background tick uses it.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Windows.Forms;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Each outgoing frame starts with STX and a command byte and ends with 0x00, 0xFF and ETX. A
    /// reply is STX, command, length, that many data bytes, one check byte, then ETX.
    /// </summary>
    class Device_itv_HD_DE : DeviceBase
    {
        #region constants
        private const string CLASS_NAME = "Device_itv_HD_DE";
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;
        private const int cTimeoutACK = 0;
        /// <summary>
        /// Response timeout passed with every background query; one-shot commands pass zero here
        /// instead.
        /// </summary>
        private const int cTimeoutResponse = 300;
        private const int cRetryCnt = 3;
        private const int cDistMainQueryTime = 120;     // query distance every ... ms
        private const int cDistLatQueryTime = 200;     // query distance every ... ms
        private const int cIncLQueryTime = 210;       // query inclination every ... ms
        private const int cIncTQueryTime = 250;       // query inclination every ... ms
        private const int cPanRotQueryTime = 300;     // query pan/rotation every ... ms
        private const int cPresTempQueryTime = 3000;     // query pressure and temperature every ... ms
        private const int cCrHeightQueryTime = 600;     // query crawler height every ... ms
        private const int cFixDataQueryTime = 300;     // query fix data every ... ms
        #endregion
        #region variables
        /// <summary>
        /// Receive buffer for a reply's data bytes; a length byte above 120 is rejected in state 2
        /// of the parser.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        /// <summary>
        /// Running unique ID handed to the serial queue, incremented once per queued telegram.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Parser state: 0 waits for STX, 1 reads the command, 2 the length, 3 the data bytes, 4
        /// the check byte and 5 the closing ETX.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecDataLen;
        private int m_RecChkSum;
        private int m_RecDataIndex;
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private object m_locker = new object();
        // Values
        private string m_VersionInfo = "";
        private Version m_IFVersion = new Version(0, 0);
        private double m_valDistanceMain;
        /// <summary>
        /// Counts consecutive zero main-distance readings dropped after a nonzero one; see case 1
        /// of the parser.
        /// </summary>
        int m_cntDistanceMainIgnored;
        private double m_valDistanceSat;
        int m_cntDistanceSatIgnored;
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valPan;
        private double m_valRotation;
        private double m_valPressure;
        private double m_valTemperature;
        private double m_valCrawlerHeight;
        /// <summary>
        /// Last requested on/off state of the DateTime object, starting as on, so the first toggle
        /// sends off.
        /// </summary>
        private bool m_bStateScreen = true;
        // queries
        private int m_GetDistMainTimer;
        private int m_GetDistLatTimer;
        private int m_GetIncLTimer;
        private int m_GetIncTTimer;
        private int m_GetPanRotTimer;
        private int m_GetPresTempTimer;
        private int m_GetCrHeightTimer;
        private int m_FixDataQueryTime;

        private bool m_Logging = false;
        /// <summary>
        /// Index 0 of EnableLoggingBK, which gates logging of received values and response times.
        /// </summary>
        private bool m_LoggingBK = false;
        /// <summary>
        /// Index 1 of EnableLoggingBK, which gates logging of each background query as it is
        /// queued.
        /// </summary>
        private bool m_LoggingBK1 = false;
        #endregion
        #region interface implementation
        internal override ReturnCodes PreInit_Instance()
        {
            // Windows-1252 code page is set as this device's text encoding; the device's distance
            // unit is meters.
            m_encoding = System.Text.Encoding.GetEncoding("Windows-1252");
            this.m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            // Each logging flag is read and written straight back under the same key and index, so
            // the stored setting holds the value now in use.
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, this.m_DeviceInfo.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.EnableLogging, m_Logging, this.m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, this.m_DeviceInfo.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_LoggingBK, this.m_DeviceInfo.InternalName, 0);
            m_LoggingBK1 = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, this.m_DeviceInfo.InternalName, 1);
            Settings.SetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_LoggingBK1, this.m_DeviceInfo.InternalName, 1);
            return ReturnCodes.Success;
        }
        /// <summary>
        /// Replaces any open serial object, opens the port at 115200 baud, 8 data bits, no parity,
        /// one stop bit and no handshake, then hooks the byte, sent and timeout events.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            // close if initialized
            if (cs != null)
            {
                this.Shutdown();
            }
            // instantiate
            cs = new clsSerial();
            // Connect
            if (!cs.Init(m_DeviceInfo.Port, 115200, Parity.None,
                8, StopBits.One, Handshake.None, "itv_HD-DE", 3))
            {
                // The event handlers are only registered after a successful open; on failure the
                // new serial object stays assigned without them.
                return ReturnCodes.ComError;
            }
            // register event routines
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            return DEInit();
        }
        internal override void Shutdown_Instance()
        {
            if (cs != null)
            {
                cs.Close();
            }
            cs = null;
        }
        /// <summary>
        /// Lists the functions ExecuteFunction_Instance handles, except INIT_OBJECT, which is
        /// accepted there too.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.INIT_OBJECT:
                case Functions.OBJECT_ON:
                case Functions.OBJECT_TOGGLE:
                case Functions.SET_DATE:
                case Functions.SET_DISTANCE_UNIT:
                case Functions.OBJECT_TOGGLE_CONTENT:
                    return ReturnCodes.Success;
                default:
                    return ReturnCodes.NotSupported;
            }
        }
        /// <summary>
        /// Maps generic function IDs onto this device's commands: i1 carries the object or unit,
        /// and i2 is nonzero for on.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes ret;
            switch (functionID)
            {
                case Functions.INIT_OBJECT:
                    return DEInit();
                case Functions.OBJECT_TOGGLE:
                    ret = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.OBJECT_ON:
                    ret = ObjectOnOff((OSDObjects)i1, i2 == 0 ? false : true);
                    break;
                case Functions.SET_DATE:
                    ret = SetDateAndTime();
                    break;
                case Functions.OBJECT_TOGGLE_CONTENT:
                    // Content toggle ignores i1 and always toggles the DateTime object.
                    ret = ObjectToggle(OSDObjects.DateTime);
                    break;
                case Functions.SET_DISTANCE_UNIT:
                    ret = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                default:
                    ret = ReturnCodes.NotSupported;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Values that GetValue_Instance returns with a decoded reading.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DISTANCE_MAIN:
                case Values.DISTANCE_SAT:
                case Values.INCLINATION_AZIMUTH:
                case Values.INCLINATION_HEIGHT:
                case Values.PAN:
                case Values.ROTATION:
                case Values.PRESSURE:
                case Values.TEMPERATURE:
                case Values.CRAWLER_HEIGHT:
                    return ReturnCodes.Success;
                default:
                    return ReturnCodes.NotSupported;
            }
        }
        /// <summary>
        /// Only the two distances can be written to the device; see SetDistance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DISTANCE_MAIN:
                case Values.DISTANCE_SAT:
                    return ReturnCodes.Success;
                default:
                    return ReturnCodes.NotSupported;
            }
        }
        /// <summary>
        /// Returns the last decoded reading; IsValid mirrors the connection flag, so values stay
        /// readable but are marked invalid after a timeout.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double val;
            // The lock keeps the read from interleaving with cs_evByteArrived, which writes these
            // fields under the same lock.
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DISTANCE_MAIN:
                        val = m_valDistanceMain;
                        break;
                    case Values.DISTANCE_SAT:
                        val = m_valDistanceSat;
                        break;
                    case Values.INCLINATION_AZIMUTH:
                        val = m_valInclinationL;
                        break;
                    case Values.INCLINATION_HEIGHT:
                        val = m_valInclinationT;
                        break;
                    case Values.PAN:
                        val = m_valPan;
                        break;
                    case Values.ROTATION:
                        val = m_valRotation;
                        break;
                    case Values.PRESSURE:
                        val = m_valPressure;
                        break;
                    case Values.TEMPERATURE:
                        val = m_valTemperature;
                        break;
                    case Values.CRAWLER_HEIGHT:
                        val = m_valCrawlerHeight;
                        break;
                    default:
                        // Unknown IDs return this fixed marker together with IsValid false.
                        val = -999999.0;
                        IsValid = false;
                        break;
                }
            }
            return val;
        }
        /// <summary>
        /// Distances and inclinations fall through to NONE.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.PRESSURE:
                    return MeasuringUnits.mbar;
                case Values.TEMPERATURE:
                    return MeasuringUnits.Celsius;
                case Values.CRAWLER_HEIGHT:
                    return MeasuringUnits.cm;
                case Values.PAN:
                case Values.ROTATION:
                    return MeasuringUnits.degree;
                default:
                    return MeasuringUnits.NONE;
            }
        }
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DISTANCE_MAIN:
                    return SetDistance(value, false);
                case Values.DISTANCE_SAT:
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.NotSupported;
            }
        }
        /// <summary>
        /// Only the DateTime object is supported; it can be toggled and switched but not positioned
        /// or formatted, and any other object comes back as a default entry.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ote = new ObjectTableEntry(objectID);
            if (objectID == OSDObjects.DateTime)
            {
                ote.Supported = true;
                ote.CanToggle = true;
                ote.CanOnOff = true;
                ote.CanPosition = false;
                ote.CanToggleContent = false;
                ote.CanFormat = false;
            }
            return ote;
        }
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QUERY_CHECK_SUM_TYPE:
                    return 0;
                case Functions.QUERY_METADATA_TYPE:
                    return 0;
                // Reports type 1 for distance fixing and 0 for every other query.
                case Functions.QUERY_DISTANCE_FIX_TYPE:
                    return 1;
                default:
                    return 0;
            }
        }
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }
        #endregion
        #region class functions
        private ReturnCodes DEInit()
        {
            return ReturnCodes.Success;
        }
        /// <summary>
        /// For DateTime this inverts the stored screen state; any other object is passed false and
        /// then rejected by ObjectOnOff with InvalidParam.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                "ObjectToggle", "Object: " + obj.ToString());
            }
            return ObjectOnOff(obj, obj == OSDObjects.DateTime ? !m_bStateScreen : false);
        }
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                "ObjectOnOff", string.Format("Object: {0}, {1}", obj, bState ? "ON" : "OFF"));
            }
            // Only DateTime sends a telegram; other objects change nothing and return
            // InvalidParam.
            if (obj == OSDObjects.DateTime)
            {
                m_bStateScreen = bState;
                // Command 0x00 carries one payload byte, 1 for on and 0 for off, so the length
                // byte is 0x01.
                byte[] t = { STX, 0x00, 0x01, 0x01, (byte)(m_bStateScreen ? 1 : 0), 0x00, 0xFF, ETX };
                // Queued with zero response timeout, so no reply is waited for.
                cs.AddTelegramToQueue(t, cTimeoutACK, 0, 0, m_TelNo++);
            }
            else
            {
                return ReturnCodes.InvalidParam;
            }
            return ReturnCodes.Success;
        }
        /// <summary>
        /// Encodes a main or lateral distance into a four-byte telegram. The value first goes
        /// through AdjustDistanceFromAppUnit, the counterpart of the AdjustDistanceToAppUnit step
        /// applied to received distances.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            AdjustDistanceFromAppUnit(ref newDistance);
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                "SetDistance",
                                string.Format("{0}: {1}", isSatDistance ? "Lateral" : "Main", newDistance));
            }

            // The distance is sent as hundredths of a meter in a 32-bit integer. For example,
            // 12.34 m becomes 1234, rounded to whole hundredths. The bytes come in BitConverter
            // order, which is little-endian on Windows, so 1234 goes out as D2 04 00 00.
            byte[] p = BitConverter.GetBytes((int)Math.Round(newDistance * 100));
            byte cmd;
            if (isSatDistance)
            {
                // Lateral distance
                cmd = 0x02;
            }
            else
            {
                // Main distance
                cmd = 0x01;
            }
            // Frame: STX, command 1 (main) or 2 (lateral), 0x01, length 4, the four distance
            // bytes, 0x00, 0xFF, ETX.
            byte[] t = { STX, cmd, 0x01, 0x04, p[0], p[1], p[2], p[3], 0x00, 0xFF, ETX };
            // The command byte doubles as the telegram ID, and no reply is waited for.
            cs.AddTelegramToQueue(t, cTimeoutACK, 0, cmd, m_TelNo++);

            return ReturnCodes.Success;
        }
        /// <summary>
        /// Sends the local clock as hour, minute and second bytes in a command 0x0F frame with
        /// payload length 3.
        /// </summary>
        private ReturnCodes SetDateAndTime()
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME, "SetDateAndTime", "");
            }
            // commit time
            DateTime now = DateTime.Now;
            // At 14:05:09 the payload is 0E 05 09.
            byte[] time = { STX, 0x0F, 0x01, 0x03, (byte)now.Hour, (byte)now.Minute, (byte)now.Second, 0x00, 0xFF, ETX };
            cs.AddTelegramToQueue(time, cTimeoutACK, 0, 0x0F, m_TelNo++);
            // commit date
            byte[] date = { STX, 0x10, 0x01, 0x03, (byte)now.Day, (byte)now.Month, (byte)(now.Year % 100), 0x00, 0xFF, ETX };
            cs.AddTelegramToQueue(time, cTimeoutACK, 0, 0x10, m_TelNo++); // don't call date, it doesn't work on the itv

            return ReturnCodes.Success;
        }
        /// <summary>
        /// Called with a millisecond tick count. Each due query is queued with a response timeout
        /// and its command as the telegram ID, and its next due tick is moved forward. The
        /// command-1 reply is what sets m_ConnectionFlag, so the main distance is polled
        /// unconditionally and the other queries wait for the link.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Any exception is logged and swallowed, so one failing tick does not stop later ones.
            try
            {
                // Main distance
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    // Query frames carry no payload: STX, command, 0x00, length 0x00, 0x00, 0xFF,
                    // ETX.
                    byte[] t = { STX, 0x01, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 1, m_TelNo++);
                    if (m_LoggingBK1)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "BackgroundTask", "Query main dist");
                }
                // Lateral distance
                if (unchecked(TickCount - m_GetDistLatTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetDistLatTimer = TickCount + cDistLatQueryTime;
                    byte[] t = { STX, 0x02, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 2, m_TelNo++);
                    if (m_LoggingBK1)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "BackgroundTask", "Query lateral dist");
                }
                // Inclination L
                if (unchecked(TickCount - m_GetIncLTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetIncLTimer = TickCount + cIncLQueryTime;
                    byte[] t = { STX, 0x05, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 5, m_TelNo++);
                    if (m_LoggingBK1)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "BackgroundTask", "Query inclination L");
                }
                // Inclination T
                if (unchecked(TickCount - m_GetIncTTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetIncTTimer = TickCount + cIncTQueryTime;
                    byte[] t = { STX, 0x06, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 6, m_TelNo++);
                    if (m_LoggingBK1)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "BackgroundTask", "Query inclination T");
                }

                // Pan and Rotation
                if (unchecked(TickCount - m_GetPanRotTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetPanRotTimer = TickCount + cPanRotQueryTime;
                    // Command 7 returns rotation and command 8 returns pan; both are queued in the
                    // same tick.
                    byte[] t = { STX, 0x07, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 7, m_TelNo++);
                    t = new byte[] { STX, 0x08, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 8, m_TelNo++);
                    if (m_LoggingBK1)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "BackgroundTask", "Query pan/rotation");
                }
                // Pressure and temperature
                if (unchecked(TickCount - m_GetPresTempTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetPresTempTimer = TickCount + cPresTempQueryTime;
                    // Command 0x0A is pressure and 0x0C is temperature, with telegram IDs 10 and
                    // 12.
                    byte[] t = { STX, 0x0A, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 10, m_TelNo++);
                    t = new byte[] { STX, 0x0C, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 12, m_TelNo++);
                    if (m_LoggingBK1)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "BackgroundTask", "Query pressure/temperature");
                }
                // Crawler height
                if (unchecked(TickCount - m_GetCrHeightTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetCrHeightTimer = TickCount + cCrHeightQueryTime;
                    byte[] t = { STX, 0x0E, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 14, m_TelNo++);
                    if (m_LoggingBK1)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "BackgroundTask", "Query crawler height");
                }
                // FirmwareVersion
                if (m_VersionInfo.Length == 0 && unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                    byte[] t = { STX, 0x11, 0x00, 0x00, 0x00, 0xFF, ETX };
                    cs.AddTelegramToQueue(t, cTimeoutACK, cTimeoutResponse, 17, m_TelNo++);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                        "BackgroundTask", "Query version number");
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DLL, CLASS_NAME, "BackgroundTask", "", ex);
            }

        }

        #region serial routines
        /// <summary>
        /// communication lost
        /// </summary>
        void cs_evTimeout()
        {
            // A timeout marks the link down and resets the parser, so a half-received frame is
            // discarded and the next STX starts a new one.
            this.m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        /// <summary>
        /// telegram sent
        /// </summary>
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarts the stopwatch so the response time logged after the next complete reply is
            // measured from this send.
            m_ResponseTimer.Restart();
        }
        /// <summary>
        /// Response arrived
        /// </summary>
        void cs_evByteArrived(byte bin)
        {
            // Parser state lives in fields between calls because bytes arrive one event at a time.
            // A reply 02 01 04 D2 04 00 00 xx 03 passes states 0 to 5 and yields command 1 with
            // data 1234.
            switch (m_RecState)
            {
                case 0:
                    // Bytes before STX are dropped, which resynchronises the parser after noise.
                    if (bin == STX)
                    {
                        m_RecState = 1;
                    }
                    break;
                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2:
                    m_RecDataLen = bin;
                    m_RecDataIndex = 0;
                    // A length larger than the buffer aborts the frame rather than overrunning
                    // m_RecData.
                    if (m_RecDataLen > m_RecData.Length)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                        "cs_evByteArrived", "invalid data length: " + m_RecDataLen.ToString());
                        m_RecState = 0;
                        break;
                    }
                    // A zero-length reply skips the data state and goes straight to the check
                    // byte.
                    m_RecState = m_RecDataLen == 0 ? 4 : 3;
                    break;
                case 3:
                    // If the index is already out of range, the frame is abandoned.
                    if (m_RecDataIndex >= m_RecDataLen || m_RecDataIndex >= m_RecData.Length)
                    {
                        m_RecState = 0;
                        break;
                    }
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        m_RecState = 4;
                    }
                    break;
                case 4:
                    // The check byte is stored; the frame is accepted once the next byte is ETX.
                    m_RecChkSum = bin;
                    m_RecState = 5;
                    break;
                case 5:
                    // Anything other than ETX (3) in the last position drops the frame without
                    // touching the decoded values.
                    if (bin != 3)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                        "cs_evByteArrived", "invalid EOF: " + bin.ToString("X"));
                        m_RecState = 0;
                        break;
                    }

                    lock (m_locker)
                    {
                        switch (m_RecCmd)
                        {
                            case 1: // Main distance                              
                                // Signed little-endian hundredths: 1234 gives 12.34.
                                double vMainNew = BitConverter.ToInt32(m_RecData, 0) / 100.0;

                                // Up to two consecutive zero readings after a nonzero one are
                                // ignored. With a stored 5.00 and readings 0, 0, 0, the first two
                                // raise the counter to 1 and 2, and the third is stored and resets
                                // the counter.
                                if (m_valDistanceMain != 0 && vMainNew == 0 && m_cntDistanceMainIgnored < 2)
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                        "cs_evByteArrived", "main distance 0 ignored");
                                    m_cntDistanceMainIgnored++;
                                }
                                else
                                {
                                    m_cntDistanceMainIgnored = 0;
                                    m_valDistanceMain = vMainNew;
                                    // The stored distance is converted to the application's unit,
                                    // so GetValue_Instance returns it without further scaling.
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    if (m_LoggingBK)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                        "cs_evByteArrived", "main distance: " + m_valDistanceMain.ToString("0.00") +
                                        (m_valDistanceMain <= 0 ? "  <= 0 !!!!" : ""));
                                }
                                break;
                            case 2: // Lateral distance
                                 double vLatNew = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                // Same zero filter as the main distance, with its own counter.
                                if (m_valDistanceSat != 0 && vLatNew == 0 && m_cntDistanceSatIgnored < 2)
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                        "cs_evByteArrived", "lateral distance 0 ignored");
                                    m_cntDistanceSatIgnored++;
                                }
                                else
                                {
                                    m_cntDistanceSatIgnored = 0;
                                    m_valDistanceSat = vLatNew;
                                    AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                }
                                break;
                            case 5:
                                // inclination azimuth
                                m_valInclinationL = BitConverter.ToInt16(m_RecData, 0) / 10.0;
                                // convert from degree to cm/m
                                m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180.0)) * 100.0;
                                if (m_LoggingBK)
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "cs_evByteArrived", "inclination (L): " + m_valInclinationL.ToString("0.00"));

                                break;
                            case 6:
                                // inclination height
                                m_valInclinationT = BitConverter.ToInt16(m_RecData, 0) / 10.0;
                                // convert from degree to cm/m
                                m_valInclinationT = Math.Tan(m_valInclinationT * (Math.PI / 180.0)) * 100.0;
                                break;
                            case 7:
                                // rotation
                                m_valRotation = (int)BitConverter.ToInt16(m_RecData, 0);
                                break;
                            case 8:
                                // pan
                                m_valPan = (int)BitConverter.ToInt16(m_RecData, 0);
                                break;
                            case 10:
                                // pressure
                                m_valPressure = BitConverter.ToInt16(m_RecData, 0) / 10.0;
                                break;
                            case 12:
                                // temperature
                                m_valTemperature = BitConverter.ToInt16(m_RecData, 0) / 10.0;
                                break;
                            case 14:
                                // crawler height
                                m_valCrawlerHeight = (int)BitConverter.ToInt16(m_RecData, 0);
                                break;
                            case 17:
                                // interface version
                                m_IFVersion = new Version(m_RecData[0], m_RecData[1], m_RecData[2]);
                                m_VersionInfo = "Version: " + m_IFVersion.ToString();
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.DLL, CLASS_NAME, "cs_evByteArrived", "interface version received: " + m_IFVersion.ToString());
                                break;

                            default:
                                // Unknown commands are only logged; the frame still counts as a
                                // valid reply below.
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLL, CLASS_NAME,
                                    "cs_evByteArrived", "invalid command received: " + m_RecCmd.ToString("X"));
                                break;
                        }
                    }
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DLL, CLASS_NAME,
                            "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    // Any well-formed frame, known command or not, resets the parser, marks the
                    // link connected and sets the serial object's ResponseFound flag.
                    m_RecState = 0;
                    m_ConnectionFlag = true;
                    cs.ResponseFound = true;
                    break;
                default:
                    // Any unexpected state falls back to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
        #endregion serial routines
        #endregion class functions
    }
}
