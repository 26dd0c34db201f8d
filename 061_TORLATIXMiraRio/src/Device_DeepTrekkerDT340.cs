/*
 * Drives a serial device that exchanges ASCII telegrams framed as ESC '[', a three-digit command,
 * optional data and a closing '|'. PreInit_Instance loads the logging flags, the baud rate and the
 * last known protocol version from settings, and Init_Instance then opens the port and attaches
 * the three serial event handlers. BackgroundTask_Instance queues periodic queries: version,
 * distance, and from protocol version 3 on while connected, pan/tilt/lift and inclination.
 * ObjectOnOff, SetDistance and SetBaudrate queue commands on the same port. cs_evByteArrived
 * rebuilds replies byte by byte and stores parsed values under m_locker, which GetValue_Instance
 * reads under the same lock, while a timeout clears the connection flag.
 */
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.MiraRio
{
    class Device_DeepTrekkerDT340 : DeviceBase
    {
        /// <summary>
        /// Passed as the class name to the log calls of this driver.
        /// </summary>
        const string CLASS_NAME = nameof(Device_DeepTrekkerDT340);

        /// <summary>
        /// Guards the measured values, the availability flags and m_ConnectionFlag, which the
        /// receive handler writes and GetValue_Instance reads; the timeout handler also clears the
        /// connection flag under it.
        /// </summary>
        readonly object m_locker = new object();

        const int cScreenWidth = 0;          //constant screen widt
        const int cScreenHeight = 0;         //constant screen height
        const int cScreenXOffset = 0;        //screen x offset
        const int cScreenYOffset = 0;        //screen y offset

        /// <summary>
        /// Passed as the response timeout for each periodic query and for ObjectOnOff; SetDistance
        /// and SetBaudrate pass 0 instead.
        /// </summary>
        const int cTimeoutResponse = 250;       // timeout of responses
        const int cRetryCnt = 1;               // retries on missing responses. As we poll this device pretty fast, retries are senseless.

        /// <summary>
        /// Poll intervals in TickCount units, added to the current tick in BackgroundTask_Instance
        /// to get each query's next due time; distance is polled most often, the version least.
        /// </summary>
        const int cDistMainQueryTime = 250;     // wait till next polling of Sat/WMS
        const int cPanQueryTime = 300;
        const int cInclinationQueryTime = 270;
        const int cFixDataQueryTime = 400;

        /// <summary>
        /// Running telegram number, post-incremented on each queued telegram, so each telegram gets
        /// the next value.
        /// </summary>
        int         m_TelNo;
        /// <summary>
        /// Receive state: 0 waits for ESC, 1 for '[', 2 to 4 collect the three command digits, 5
        /// collects data until '|'. It returns to 0 after a complete frame, a framing error, an
        /// overflow or a timeout.
        /// </summary>
        int         m_RecState;
        /// <summary>
        /// The three command digits packed big-endian into one int, so a "100" reply becomes
        /// 0x31&lt;&lt;16 | 0x30&lt;&lt;8 | 0x30 = 0x313030, matching the case labels in the
        /// receive handler.
        /// </summary>
        int         m_RecCmd;
        int         m_RecDataIndex;

        /// <summary>
        /// Data bytes between the command digits and '|'; only the first m_RecDataIndex bytes
        /// belong to the current frame, the rest are left over from earlier frames.
        /// </summary>
        byte[]      m_RecData = new byte[40];
        /// <summary>
        /// Restarted when a telegram is sent and read when a frame completes, giving the response
        /// time written to the background log.
        /// </summary>
        Stopwatch   m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Last parsed values: distance is converted into the app unit and inclinations from
        /// degrees into percent on receipt, while rotate, tilt and lift are stored as received.
        /// </summary>
        double      m_valDistanceMain = 0.0;
        double      m_valRotate;
        double      m_valTilt;
        double      m_valLiftHeight;
        double      m_valInclinationL;
        double      m_valInclinationT;

        /// <summary>
        /// Gates the pan and inclination polls and CheckValue_Instance, which need 3 or higher. It
        /// starts from the value saved at the last shutdown and is replaced by the version reply.
        /// </summary>
        int         m_ProtocolVersion = 0;

        /// <summary>
        /// Set from each 105 reply; while false, GetValue_Instance returns -999999 with IsValid
        /// false for the matching values.
        /// </summary>
        bool        m_HasRotatePan = false;
        bool        m_HasLift = false;

        /// <summary>
        /// Stays empty until a version reply arrives, and while empty the background task keeps
        /// asking for the version. Also returned as the device ID.
        /// </summary>
        string      m_VersionInfo = "";

        /// <summary>
        /// Locally tracked shown state of the two OSD objects, used by ObjectToggle to pick the
        /// opposite state; it is never read back from the device. Screen starts shown, distance
        /// hidden.
        /// </summary>
        bool        m_bStateDistMain = false;
        bool        m_bStateScreen = true;

        /// <summary>
        /// Next due TickCount for each periodic query; at 0 a query fires on the first tick whose
        /// value is above 0.
        /// </summary>
        int         m_GetDistMainTimer = 0;
        int         m_GetPanTimer = 0;
        int         m_GetInclinationTimer = 0;
        int         m_FixDataQueryTime = 0;

        /// <summary>
        /// m_Logging traces commands, m_LoggingBK the per-response messages in the receive handler.
        /// </summary>
        bool        m_Logging = false;
        bool        m_LoggingBK = false;

        int         m_Baudrate;


        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is single-byte, so one char per received byte keeps string offsets in
            // the receive handler equal to byte counts.
            m_encoding = Encoding.GetEncoding(1252);

            // Device distances are in metres; received and sent distances are converted between
            // this unit and the app unit.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            // read logging settings 
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            // read baudrate from settings
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);
            // A stored 0 means no rate was configured.
            if (m_Baudrate == 0)
            {
                // default baudrate, if no other value is specified in the settings
                m_Baudrate = 115200;
            }

            // read last known prototype version from settings
            m_ProtocolVersion = Settings.GetDeviceSettingInt(Settings.DevSettings.LastKnownDevVersion, m_DeviceInfo.InternalName);

            // Nothing is opened here; the port is opened by Init_Instance using the rate read
            // above.
            return ReturnCodes.NoError;
        }

        internal override ReturnCodes Init_Instance()
        {

            // before re-initalization, a shutdown is also executed.
            if (cs != null) Shutdown();

            // init serial communcation
            cs = new clsSerial();
            // Opens 8 data bits, no parity, one stop bit and no handshake at m_Baudrate, with
            // cRetryCnt as retry count.
            if (cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, System.IO.Ports.Handshake.None, "DT340", cRetryCnt))
            {
                // Handlers are attached only after a successful open; on failure none are attached
                // and InvalidPort is returned.
                cs.evByteArrived += cs_evByteArrived;
                cs.evTelegramSent += cs_evTelegramSent;
                cs.evTimeout += cs_evTimeout;

                // DEInit only logs, so a successful open yields NoError.
                return DEInit();
            }
            else
            {
                return ReturnCodes.InvalidPort;  // commports.exe error#
            }
        }

        internal override void Shutdown_Instance()
        {
            if (cs!=null) cs.Close();
            // Nulling the port lets the next Init_Instance skip its own shutdown step.
            cs = null;

            // update last known prototype version in settings
            Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevVersion, m_ProtocolVersion, m_DeviceInfo.InternalName);
        }


        /// <summary>
        /// Lists exactly the functions ExecuteFunction_Instance handles; test1 and test2 are the
        /// two baud rate switches.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.OSDInit:
                case Functions.ObjectOnOff:
                case Functions.ObjectToggle:
                case Functions.SetAppDistanceUnit:
                case Functions.test1:   
                case Functions.test2:

                    return ReturnCodes.NoError;

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        /// <summary>
        /// i1 carries the object or the distance unit and i2 the on/off flag, where any nonzero
        /// value means on; i3 and s are not read.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            // execute command
            switch (functionID)
            {
                case Functions.OSDInit:
                    return DEInit();

                case Functions.ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.ObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, i2 != 0);

                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                // These send the new rate to the device and store it; the open port keeps its rate
                // until Init_Instance reopens it with m_Baudrate.
                case Functions.test1:
                    return SetBaudrate(38400);

                case Functions.test2:
                    return SetBaudrate(115200);

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }




        /// <summary>
        /// DistMain is always supported; the five sensor values only when the protocol version is 3
        /// or higher, otherwise they fall through to FunctionNotSupported.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // just listing the supported values
            switch (valueID)
            {
                case Values.DistMain:
                    return ReturnCodes.NoError;

                case Values.InclinationL:
                case Values.InclinationT:
                case Values.TiltPosition:
                case Values.RotatePosition:
                case Values.LiftPosition:
                    if (m_ProtocolVersion >= 3)
                    {
                        return ReturnCodes.NoError;
                    }
                    break;
            }

            return ReturnCodes.FunctionNotSupported;
        }


        /// <summary>
        /// Only DistMain can be written, which SetValue_Instance forwards to SetDistance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {

            switch (valueID)
            {
                case Values.DistMain:
                    return ReturnCodes.NoError;
            }

            return ReturnCodes.FunctionNotSupported;
        }


        /// <summary>
        /// The whole read runs under m_locker so the value and its validity come from the same
        /// received state.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double  b;

            lock (m_locker)
            {
                // IsValid starts as the connection flag, so every value reads invalid after a
                // timeout until the next complete frame arrives.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.DistMain:
                        b = m_valDistanceMain;
                        break;

                    // Rotate, tilt and lift return the sentinel -999999 with IsValid false when
                    // the last 105 reply cleared the matching flag.
                    case Values.RotatePosition:
                        if (m_HasRotatePan)
                        {
                            b = m_valRotate;
                        }
                        else
                        {
                            b = -999999;
                            IsValid = false;
                        }
                        break;
                    case Values.TiltPosition:
                        if (m_HasRotatePan) 
                        {
                            b = m_valTilt;
                        }
                        else
                        {
                            b = -999999;
                            IsValid = false;
                        }
                        break;

                    case Values.LiftPosition:
                        if (m_HasLift)
                        {
                            b = m_valLiftHeight;
                        }
                        else
                        {
                            b = -999999;
                            IsValid = false;
                        }
                        break;

                    // Inclinations have no availability check; before any 106 reply they read 0.
                    case Values.InclinationL:
                        b = m_valInclinationL;
                        break;
                    case Values.InclinationT:
                        b = m_valInclinationT;
                        break;
                    default:
                        b = -999999;
                        IsValid = false;
                        break;
                }
            }

            return b;
        }


        /// <summary>
        /// Only pan, tilt and rotate (degrees) and lift (millimetres) get a unit; distance and
        /// inclinations report notSupported.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.PanPosition:
                case Values.TiltPosition:
                case Values.RotatePosition:
                    return MeasuringUnits.degeree;

                case Values.LiftPosition:
                    return MeasuringUnits.millimeter;

                default:    
                    return MeasuringUnits.notSupported;
            }
        }


        /// <summary>
        /// The value is in the app unit; SetDistance converts it to metres before sending.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DistMain:
                    return SetDistance(value, false);
            }

            return ReturnCodes.FunctionNotSupported;
        }


        /// <summary>
        /// DistMain and Screen can be switched on, off or toggled but not positioned or formatted;
        /// other objects get no flags set here.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry OTE = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.DistMain:
                case OSDObjects.Screen:
                    OTE.Supported = true;
                    OTE.CanToggle = true;
                    OTE.CanOnOff = true;

                    OTE.CanPosition = false;
                    OTE.CanToggleContent = false;
                    OTE.CanFormat = false;
                    break;
            }

            return OTE;
        }


        /// <summary>
        /// Screen size queries return the zero constants, and every feature except the
        /// pan/tilt/rotate mode returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.FTGetScreenWidth:
                    return cScreenWidth;

                case Functions.FTGetScreenHeight:
                    return cScreenHeight;

                case Functions.FtPanTiltRotateMode:
                    return (int)ValvaRiaCOMM.EnumItf.enmPanTiltRotateMode.mountedPanTiltRotate;

                default:
                    return 0;
            }
        }


        /// <summary>
        /// Empty until the version reply has arrived.
        /// </summary>
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }


        /// <summary>
        /// initalize deep trekker DT340
        /// </summary>
        ReturnCodes DEInit()
        {
            // The device needs no init telegram, so this only logs when m_Logging is set.
            if (m_Logging) 
            {
                TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Execution, TORLATIX.Core.clsCore.enmClassTypes.DeviceClass, 
                                                                                                 CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

            // nothing to do for DT340

            return ReturnCodes.NoError;
        }





        /// <summary>
        /// toggles an OSD object
        /// </summary>
        /// <returns>ok/failed</returns>
        ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // For unsupported objects b is false and ObjectOnOff then returns ObjectNotSupported,
            // so nothing is sent.
            bool b;

            switch (obj)
            {
                case OSDObjects.Screen:
                    b = !m_bStateScreen;
                    break;
                case OSDObjects.DistMain:
                    b = !m_bStateDistMain;
                    break;
                default: 
                    b = false;
                    break;
            }

            return ObjectOnOff(obj, b);
        }


        /// <summary>
        /// show/hide an OSD objcet
        /// </summary>
        ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            
            byte b;

            // ASCII '1' for on, '0' for off.
            byte onoff = (byte)(bState ? '1' : '0');

            if (m_Logging)
            {
                TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Execution, TORLATIX.Core.clsCore.enmClassTypes.DeviceClass,
                                                     CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "object: " + obj.ToString() + ": " + bState.ToString());
            }

            // The state is recorded before the telegram is queued, so toggling follows the request
            // even if the device never replies.
            switch (obj)
            {
                case OSDObjects.Screen:
                    m_bStateScreen = bState;
                    b = (byte)'3';
                    break;

                case OSDObjects.DistMain:
                    m_bStateDistMain = bState;
                    b = (byte)'2';
                    break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }

            // Builds ESC "[10", a digit, ';', the flag and '|': DistMain on gives ESC[102;1| and
            // Screen off gives ESC[103;0|, whose replies the receive handler logs as command
            // responses.
            byte[] u8 = new byte[8]; //leeren buffer
            u8[0] = 0x1b;
            u8[1] = (byte)'[';
            u8[2] = (byte)'1';
            u8[3] = (byte)'0';
            u8[4] = b;
            u8[5] = (byte)';';
            u8[6] = onoff;
            u8[7] = 0x7c;

            //Telegram einreihen
            cs.AddTelegramToQueue(u8, 0, cTimeoutResponse, 0x6d, m_TelNo++);

            return ReturnCodes.NoError;
        }


        /// <summary>
        /// change the sat distance and switch to manual mode
        /// </summary>
        /// <param name="newDistance"></param>
        /// <param name="isSatDistance"></param>
        ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            //not supported
            if (isSatDistance)
            {
                // Only the main distance can be set; SetValue_Instance always passes false.
                return ReturnCodes.FunctionNotSupported;
            }

            if (m_Logging)
            {
                TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Execution, TORLATIX.Core.clsCore.enmClassTypes.DeviceClass,
                                                     CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, newDistance.ToString());
            }

            // Converts from the app unit into metres before formatting.
            AdjustDistanceFromAppUnit(ref newDistance);

            // Math.Round uses the default to-even midpoint rule, so 12.25 becomes 12.2.
            // string.Format follows the current culture, so a decimal comma is replaced by a
            // point, giving ESC[101;12.2|.
            var sMaxSendBuffer = string.Format("\x1B[101;{0}|", Math.Round(newDistance, 1)).Replace(',', '.');
            var buffer = m_encoding.GetBytes(sMaxSendBuffer);

            //Telegram einreihen
            cs.AddTelegramToQueue(buffer, 0/*wait time*/, 0/*timeout*/, 0x31 << 16 | 0x30 << 8 | 0x31 /*31 30 31*/ , m_TelNo++);
            // The fourth argument equals 0x313031, the packed code of a 101 reply in the receive
            // handler; wait time and timeout are both 0.
            return ReturnCodes.NoError;
        }

        ReturnCodes SetBaudrate(int baudrate)
        {
            // Logged whether or not m_Logging is set.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Execution, clsCore.enmClassTypes.DeviceClass,
                                                CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, 
                                                string.Format("Setting baudrate to {0}", baudrate));

            // For example 38400 gives ESC[104;38400|; an integer needs no decimal separator fix.
            var sMaxSendBuffer = string.Format("\x1B[104;{0}|", baudrate);
            var buffer = m_encoding.GetBytes(sMaxSendBuffer);

            //Telegram einreihen
            cs.AddTelegramToQueue(buffer, 0/*wait time*/, 0/*timeout*/, 0x31 << 16 | 0x30 << 8 | 0x31 /*31 30 31*/ , m_TelNo++);

            // The stored rate is used by the next PreInit_Instance and Init_Instance; the open
            // port is not changed here.
            m_Baudrate = baudrate;
            Settings.SetDeviceSetting(Settings.DevSettings.Baudrate, m_Baudrate, m_DeviceInfo.InternalName);

            return ReturnCodes.NoError;
        }


        /// <summary>
        /// (do something in the background)
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // An exception while queueing is logged and the remaining queries of this tick are
            // skipped; the next tick tries again.
            try
            {
                // Wrap-safe due check: with due time int.MaxValue-100 and TickCount wrapped to
                // int.MinValue+50, the unchecked difference is 151, so the query still fires.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0)
                {

                    // request version info -to update prototype version-
                    if (m_VersionInfo.Length == 0)
                    {
                        m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                        // ESC[999| asks for the protocol version, answered by the 0x393939 case of
                        // the receive handler.
                        byte[] u8 = new byte[6]; //leeren buffer
                        u8[0] = 0x1b;
                        u8[1] = (byte)'[';
                        u8[2] = (byte)'9';
                        u8[3] = (byte)'9';
                        u8[4] = (byte)'9';
                        u8[5] = 0x7c;

                        //Telegram einreihen
                        cs.AddTelegramToQueue(u8, 0/*wait time*/, cTimeoutResponse/*timeout*/, 999, m_TelNo++);
                    }
                }

                if (unchecked(TickCount - m_GetDistMainTimer) > 0) 
                {
                    // The due time is advanced before queueing, so a failing queue call still
                    // waits a full interval before the next try.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    // ESC[100| polls the distance whether or not the device is connected.
                    byte[] u8 = new byte[6]; //leeren buffer
                    u8[0] = 0x1b;
                    u8[1] = (byte)'[';
                    u8[2] = (byte)'1';
                    u8[3] = (byte)'0';
                    u8[4] = (byte)'0';
                    u8[5] = 0x7c;

                    //Telegram einreihen
                    cs.AddTelegramToQueue(u8, 0/*wait time*/, cTimeoutResponse/*timeout*/, 100, m_TelNo++);
                }

                // Pan and inclination polls need protocol 3 or higher and a live connection, so
                // after a timeout only distance and version queries run until a reply restores the
                // flag.
                if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ProtocolVersion >= 3 && m_ConnectionFlag)
                {
                    m_GetPanTimer = TickCount + cPanQueryTime;
                    // ESC[105| requests rotate, tilt and lift.
                    byte[] u8 = new byte[6]; //leeren buffer
                    u8[0] = 0x1b;
                    u8[1] = (byte)'[';
                    u8[2] = (byte)'1';
                    u8[3] = (byte)'0';
                    u8[4] = (byte)'5';
                    u8[5] = 0x7c;

                    //Telegram einreihen
                    cs.AddTelegramToQueue(u8, 0/*wait time*/, cTimeoutResponse/*timeout*/, 105, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ProtocolVersion >= 3 && m_ConnectionFlag)
                {
                    m_GetInclinationTimer = TickCount + cInclinationQueryTime;
                    // ESC[106| requests both inclinations.
                    byte[] u8 = new byte[6]; //leeren buffer
                    u8[0] = 0x1b;
                    u8[1] = (byte)'[';
                    u8[2] = (byte)'1';
                    u8[3] = (byte)'0';
                    u8[4] = (byte)'6';
                    u8[5] = 0x7c;

                    //Telegram einreihen
                    cs.AddTelegramToQueue(u8, 0/*wait time*/, cTimeoutResponse/*timeout*/, 106, m_TelNo++);
                }

            }
            catch (Exception ex)
            {
                TORLATIX.Core.clsLogging.WriteException(TORLATIX.Core.clsCore.enmClassTypes.DeviceClass, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }




        /// <summary>
        /// serial port: report timeout event
        /// </summary>
        void cs_evTimeout()
        {
            // The connection flag is cleared under the lock so GetValue_Instance reports invalid
            // from its next call.
            m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            // Dropping a partial frame keeps bytes of a lost reply from being joined to the next
            // one.
            m_RecState = 0;
        }




        /// <summary>
        /// serial port: report received char
        /// </summary>
        /// <param name="bin"></param>
        void cs_evByteArrived(byte bin)
        {
            // Called once per received byte; a frame is evaluated only when '|' arrives in state
            // 5.
            switch (m_RecState)
            {
                // Bytes outside a frame are ignored until ESC.
                case 0: // waiting for ESC
                    // start telegram
                    // waiting for ESC
                    if (bin == 0x1b)
                    {
                        m_RecState = 1;
                        return;
                    }
                    break;

                case 1: // waiting for [
                    if (bin == '[')
                    {
                        m_RecCmd = bin;  //telegram fordat um 1 byte
                        m_RecState = 2;
                    }
                    else
                    {
                        // Anything other than '[' after ESC is logged and restarts the search for
                        // ESC.
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceClass, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "[ expected");
                        m_RecState = 0;
                    }
                    return;

                case 2:
                    // The first digit goes into bits 16 to 23, replacing whatever was left from
                    // the last frame.
                    m_RecCmd = (bin << 16);
                    m_RecState = 3;
                    break;

                case 3:
                    m_RecCmd |= (bin << 8);
                    m_RecState = 4;
                    break;

                case 4:
                    m_RecCmd |= bin;
                    m_RecDataIndex = 0;
                    m_RecState = 5;
                    break;

                case 5:
                    // Every byte up to '|' is data; '|' itself is never stored.
                    if (bin != 0x7c)
                    {
                        m_RecData[m_RecDataIndex++] = bin;
                        // The frame is dropped once it fills the 40-byte m_RecData buffer. This
                        // keeps m_RecDataIndex inside it.
                        if (m_RecDataIndex >= m_RecData.Length)    // oversized telegram - something went wrong
                        {
                            TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Warning, TORLATIX.Core.clsCore.enmClassTypes.DeviceClass, CLASS_NAME, "cs_evByteArrived", "too many data bytes");
                            m_RecState = 0;
                        }
                        return;
                    }

                    // All value updates of one frame happen under the lock, so a reader never sees
                    // rotate, tilt and lift mixed from two replies.
                    lock (m_locker)
                    {
                        switch (m_RecCmd)
                        {

                            case 0x313030:   // distance
                                // Distance data must start with ';'; otherwise the bytes are
                                // logged and the old distance stays.
                                if (m_RecData[0] != (byte)';')
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceClass, CLASS_NAME, "cs_evByteArrived", 
                                                                                                                "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                }
                                else
                                {
                                    // Substring(1, m_RecDataIndex - 1) drops the leading ';' and
                                    // the stale bytes past the current frame, e.g. ";3.5" yields
                                    // "3.5".
                                    var sData = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1));

                                    // A parse failure sets the distance to 0 and logs the text.
                                    if (double.TryParse(sData, out m_valDistanceMain))
                                    {
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    }
                                    else
                                    {
                                        m_valDistanceMain = 0;
                                        TORLATIX.Core.clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceClass, CLASS_NAME, "cs_evByteArrived",
                                                                                                    "Distance string is not parsable: " + sData);
                                    }
                                }
                                break;

                            case 0x313035:   // sensor data: rotation, tilt, lift
                                // Expects one leading byte, then at least three comma-separated
                                // fields; fewer are logged and the old values kept.
                                var Data = m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1).Split(new char[] { ',' });
                                if (Data.Length < 3)
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceClass, CLASS_NAME, "cs_evByteArrived",
                                                                                                "wrong data structure: " + BitConverter.ToString(m_RecData, 0, m_RecDataIndex));
                                    break;
                                }
                                // A failed TryParse writes 0 into its field.
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(Data[0]), out m_valRotate);
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(Data[1]), out m_valTilt);
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(Data[2]), out m_valLiftHeight);

                                // Only the exact pair rotate -10 and tilt -150 clears
                                // m_HasRotatePan, and only lift -20 clears m_HasLift; any other
                                // values set them.
                                if (m_valRotate == -10 && m_valTilt == -150)
                                {
                                    m_HasRotatePan = false;
                                }
                                else
                                {
                                    m_HasRotatePan = true;
                                }

                                if (m_valLiftHeight == -20)
                                {
                                    m_HasLift = false;
                                }
                                else
                                {
                                    m_HasLift = true;
                                }

                                break;

                            case 0x313036:   // inclination
                                // The first field goes to InclinationT and the second to
                                // InclinationL; each becomes percent slope via tan, e.g. 45
                                // degrees gives 100 and 5 degrees about 8.75.
                                var dataString = m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1).Split(new char[] { ',' });
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(dataString[0]), out m_valInclinationT);
                                m_valInclinationT = Math.Tan((m_valInclinationT) * Math.PI / 180) * 100; // [deg] => [%]
                                double.TryParse(TORLATIX.Core.clsGbz.ReplaceDecSep(dataString[1]), out m_valInclinationL);
                                m_valInclinationL = Math.Tan((m_valInclinationL) * Math.PI / 180) * 100;// [deg] => [%]
                                break;

                            case 0x393939:   // protocol version
                                // An unparseable version sets m_ProtocolVersion to 0, which
                                // disables the version-3 values, but m_VersionInfo becomes
                                // non-empty so the version query stops.
                                if (int.TryParse(m_encoding.GetString(m_RecData).Substring(1, m_RecDataIndex - 1), out m_ProtocolVersion))
                                {
                                    m_VersionInfo = "protocol version: " + m_ProtocolVersion.ToString();
                                }
                                else
                                {
                                    m_VersionInfo = "protocol version: invalid";
                                }
                                TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Info, TORLATIX.Core.clsCore.enmClassTypes.DeviceClass, CLASS_NAME, "cs_evByteArrived", "version received: " + m_VersionInfo);
                                break;



                            // Replies to the 101, 102 and 103 commands are only logged.
                            case 0x31 << 16 | 0x30 << 8 | 0x31:    //  command responses received  '1' '0' '1' .. '1' '0' '3'
                            case 0x31 << 16 | 0x30 << 8 | 0x32:
                            case 0x31 << 16 | 0x30 << 8 | 0x33:
                                if (m_LoggingBK)
                                {
                                    TORLATIX.Core.clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Execution, TORLATIX.Core.clsCore.enmClassTypes.DeviceClass, CLASS_NAME,
                                         System.Reflection.MethodInfo.GetCurrentMethod().Name, "response received for cmd 0x" + m_RecCmd.ToString("X"));
                                }
                                break;

                            // Unknown codes are logged but still count as a response below.
                            default:
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceClass, CLASS_NAME, "cs_evByteArrived", 
                                                                                            "unknown command: " + m_RecCmd.ToString("X"));
                                break;
                        }


                        // Any complete frame, unknown or malformed ones included, marks the link
                        // as connected and sets ResponseFound.
                        m_ConnectionFlag = true;
                        cs.ResponseFound = true;
                        m_RecState = 0;
                    }


                    // Logs the time since the latest telegram was sent.
                    if (m_LoggingBK) 
                        TORLATIX.Core.clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Execution, TORLATIX.Core.clsCore.enmClassTypes.DeviceClass, CLASS_NAME,
                             System.Reflection.MethodInfo.GetCurrentMethod().Name, "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));


                    break;

                default:
                    // Any other state resets the machine to wait for ESC.
                    m_RecState = 0;
                    break;
            }
        }

        /// <summary>
        /// serial port: report transmitted telegram
        /// </summary>
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarted on each sent telegram, so the logged response time counts from the latest
            // send.
            m_ResponseTimer.Restart();
        }



    }


}
