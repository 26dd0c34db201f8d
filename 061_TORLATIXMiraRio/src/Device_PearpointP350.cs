/*
 * Controls a networked inspection camera over two connections. The main connection `cn` carries
 * framed text telegrams for on-screen text, colours, overlay objects, distance and date, plus the
 * periodic distance, inclination and type queries. The second connection `cnHeartbeat` carries the
 * control-token, remote-control, drive-mode and heartbeat telegrams. The host calls
 * PreInit_Instance to load settings and the code page, then Init_Instance to open both connections
 * and send the initial screen setup; after that, ExecuteFunction_Instance and the device UI form's
 * commands turn requests into telegrams. BackgroundTask_Instance polls on tick-based schedules,
 * cn_evBytesArrived parses replies into the measured-value fields that GetValue_Instance reads
 * under m_locker, and every telegram takes its unique ID from the shared counter m_TelNo.
 */
using TORLATIX.Core;
using TORLATIX.MiraRio.DevUI;
using System;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;
using static TORLATIX.Core.clsWinAPI;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// ValvaRia COMM Video Device Plugin V4
    /// 
    /// device class derived from interface class
    /// </summary>
    internal class Device_PearpointP350 : DeviceBase, UIDevice_PearpointP350.IPearpointP350UI
    {
        /// <summary>
        /// Passed as the class name in every log call from this device, so log entries can be
        /// traced back to it.
        /// </summary>
        private const string CLASS_NAME = "Device_PearpointP350";

        // set to '34' for P550. older cameras need '44'
        private const int cScreenWidth = 34;    // screen size available for user applications
        private const int cScreenHeight = 13;
        /// <summary>
        /// Alternative text area of 44 by 21 characters, used instead of 34 by 13 when the
        /// AlternativeOSDSize setting is true. QueryFeature_Instance reports whichever pair is
        /// active, and WriteTextXY ignores rows past the active height.
        /// </summary>
        private const int cScreenWidthAlt = 44; // screen size available for user applications
        private const int cScreenHeightAlt = 21;
        /// <summary>
        /// cScreenXOffset is applied only to overlay object positions in ObjectSetPos. Text uses
        /// cScreenXOffsetText, which is 0, so a text column is sent unchanged.
        /// </summary>
        private const int cScreenXOffset = -1;  // screen offset to border
        private const int cScreenXOffsetText = 0;  // screen offset to border for user text
        /// <summary>
        /// Applied to both text rows and object positions, so the caller's row 1 becomes device row
        /// 0.
        /// </summary>
        private const int cScreenYOffset = -1;  // screen offset to border
        /// <summary>
        /// Passed as the response wait time for each background query telegram on the main
        /// connection.
        /// </summary>
        private const int cTimeoutResponse = 500;
        private const int cRetryCnt = 3;
        /// <summary>
        /// These intervals are added to the current tick in BackgroundTask_Instance to schedule
        /// when each kind of telegram is next due.
        /// </summary>
        private const int cHeartBeatTime = 200; // times in msec
        private const int cDistMainQueryTime = 250;
        private const int cInclinationQueryTime = 250;

        // control characters
        private const string NUL = "\x00";
        /// <summary>
        /// The string forms are interpolated into telegrams built directly for the second
        /// connection. The byte forms fill the first and last byte of the buffer in SendTelegram.
        /// </summary>
        private const string STX = "\x02";
        private const byte bNUL = 0;
        private const byte bSTX = 2;

        // on/off
        private const string ON = "ON";
        private const string OFF = "OFF";

        // commands for remote control
        private const string CMD_MOVE_FORWARD = "W";
        /// <summary>
        /// Each code is a single character placed after the C of a type-68 remote-control telegram
        /// built by ExecuteRemoteControlCommand.
        /// </summary>
        private const string CMD_MOVE_BACKWARD = "X";
        private const string CMD_MOVE_LEFT = "A";
        private const string CMD_MOVE_RIGHT = "S";
        private const string CMD_MOVE_STOP = " ";
        /// <summary>
        /// The light codes go through ExecuteRemoteControlLightCommand, which puts the current
        /// light mode into the A field instead of 0.
        /// </summary>
        private const string CMD_LIGHTS_UP = "7";
        private const string CMD_LIGHTS_DOWN = "8";
        private const string CMD_LIGHTS_RESET = "D";
        private const string CMD_FOCUS_IN = "T";
        private const string CMD_FOCUS_OUT = "Y";
        private const string CMD_FOCUS_STOP = "Z";
        private const string CMD_IRIS_OPEN = "N";
        private const string CMD_IRIS_CLOSE = "B";
        private const string CMD_IRIS_RESET = "M";
        private const string CMD_ZOOM_IN = "L";
        private const string CMD_ZOOM_OUT = "K";
        private const string CMD_ZOOM_STOP = "J";
        private const string CMD_ZOOM_RESET = "V";
        private const string CMD_PAN_LEFT = "H";
        private const string CMD_PAN_RIGHT = "G";
        private const string CMD_PAN_STOP = "F";
        private const string CMD_PAN_CENTRE = "E";
        private const string CMD_PAN_SCAN = "C";
        private const string CMD_ROLL_CW = "I";
        private const string CMD_ROLL_COUNTER_CW = "O";
        private const string CMD_ROLL_STOP = "U";
        private const string CMD_WBAL_PREV = "P";
        private const string CMD_WBAL_NEXT = "Q";
        private const string CMD_WBAL_RESET = "R";


        // device
        private clsNetwork cn; // communication interface
        private clsNetwork cnHeartbeat; // separate communication interface for heartbeat. to always have heartbeat even after an answer is missing in the main interface

        /// <summary>
        /// Held while GetValue_Instance reads the measured values and the connection flag, and
        /// while a timeout clears that flag.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Restarted each time the main connection reports a sent telegram, so its elapsed time
        /// counts from the latest send.
        /// </summary>
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Only the device UI form's HeartbeatOn and HeartbeatOff commands change this, and closing
        /// the form clears it. BackgroundTask_Instance sends heartbeats only while it is true.
        /// </summary>
        private bool m_isHeartbeatOn = false;
        /// <summary>
        /// Empty means the type query has not been sent yet. BackgroundTask_Instance stores a
        /// placeholder when it sends the query, and the type-28 reply replaces it; GetDeviceID and
        /// ShowIDText use whatever value it holds.
        /// </summary>
        private string m_VersionInfo = "";
        /// <summary>
        /// One counter shared by both connections: each telegram takes the next value as its unique
        /// ID.
        /// </summary>
        private int m_TelNo = 0;
        /// <summary>
        /// Value of ValvaRiaCOMM.msTimer after the last SendTelegram call, used to enforce the 300
        /// ms spacing between telegrams.
        /// </summary>
        private int m_LastDataSentTime;

        /// <summary>
        /// The open UI form, or null; StartCrawlerControl keeps at most one form open at a time.
        /// </summary>
        UIDevice_PearpointP350 m_UserInterface = null;

        /// <summary>
        /// When true, WriteTextXY indents text with spaces instead of character 14, and
        /// SendTelegram skips the 300 ms spacing.
        /// </summary>
        public bool IsP550 = false;

        // measured values
        private double m_valDistanceMain;
        /// <summary>
        /// m_valInclinationL is always kept in percent. m_valInclinationLDev keeps the device's raw
        /// value, in the unit recorded in m_DevInclinationUnit.
        /// </summary>
        private double m_valInclinationL;
        private double m_valInclinationLDev;
        private double m_valInclinationT;
        /// <summary>
        /// Cable speed, cable counter and inclination T are updated only by heartbeat replies, so
        /// they keep their last values (initially 0) while the heartbeat is off.
        /// </summary>
        private double m_valCableSpeed;
        private double m_valCableCount;
        /// <summary>
        /// This stays 0 until the first inclination reply arrives; GetValueUnit_Instance reports 0
        /// as no unit.
        /// </summary>
        private int m_DevInclinationUnit = 0; // 1=°, 2=%

        // timer
        private int m_GetDistMainTimer; // next time for query
        /// <summary>
        /// Each timer holds the tick at which its next query is due. All of them start at zero, so
        /// the first due check passes as soon as the tick count is positive.
        /// </summary>
        private int m_InclinationTimer; // next time for query
        private int m_HeartbeatTimer;
        private int m_LightMode;
        /// <summary>
        /// m_Logging covers commands and text, m_LoggingBK covers heartbeat replies, and
        /// m_LoggingBK1 covers heartbeat sends.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;
        private bool m_LoggingBK1;
        /// <summary>
        /// Tracks whether user text is shown. ObjectToggle flips it, ObjectOnOff sets it, and
        /// writing or clearing text sets it to true.
        /// </summary>
        private bool m_bStateScreen = true; // true = on

        private bool m_bAltScreenSize = false;

        /// <summary>
        /// When true, the UI form's pan-left command sends the pan-right code and pan-right sends
        /// pan-left.
        /// </summary>
        private bool m_ReversePanDirection = false;
        /// <summary>
        /// m_lAttrText holds a ConsoleColor index as the host supplies it and is translated only
        /// when sent. m_lAttrBackground is an intensity sent unchanged.
        /// </summary>
        private int m_lAttrText;
        private int m_lAttrBackground;

        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 encodes one byte per character, so the character count equals the
            // byte count; SendTelegram relies on this when it sizes its buffer. This method must
            // run before any telegram is built.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_LoggingBK1 = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 1);
            m_lAttrText = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);
            m_lAttrBackground = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackIntensity, m_DeviceInfo.InternalName);
            m_bAltScreenSize = Settings.GetDeviceSettingBool(Settings.DevSettings.AlternativeOSDSize, m_DeviceInfo.InternalName);
            // This goes through the LightMode property, so a stored value outside 0..3 is ignored
            // and the mode stays 0; an accepted value is written back to the settings.
            LightMode = Settings.GetDeviceSettingInt(Settings.DevSettings.LightMode, m_DeviceInfo.InternalName);
            m_ReversePanDirection = Settings.GetDeviceSettingBool(Settings.DevSettings.ReversePanDirection, m_DeviceInfo.InternalName);

            return ReturnCodes.rcOK;
        }

        internal override ReturnCodes Init_Instance()
        {
            // An existing connection means this is a re-initialisation, so the old state is shut
            // down first.
            if (cn != null) Shutdown();

            cn = new clsNetwork();
            cnHeartbeat = new clsNetwork();
            m_VersionInfo = "";

            System.Net.IPAddress address;
            address = (System.Net.IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_DeviceInfo.InternalName);

            // Both connections target the same address and port pair but get different numeric
            // arguments and flags. The main connection is opened first, and if either connection
            // fails the method returns rcDeviceNotFound.
            if (cn.Init(address, 9990, 9991, "Pearpoint P350", 3, true))
            {
                if (!cnHeartbeat.Init(address, 9990, 9991, "Pearpoint P350", 1, false))
                    return ReturnCodes.rcDeviceNotFound;

                // Only the main connection's arrival, sent and timeout events are wired to
                // handlers here.
                cn.evBytesArrived += new clsNetwork.BytesArrivedEvent(cn_evBytesArrived);
                cn.evTelegramSent += new clsNetwork.TelegramSentEvent(cn_evTelegramSent);
                cn.evTimeout += new clsNetwork.TimeoutEvent(cn_evTimeout);
            }
            else
            {
                return ReturnCodes.rcDeviceNotFound;
            }
            // The initial screen setup is sent only after both connections have been created and
            // the handlers attached.
            DEInit();

            return ReturnCodes.rcOK;
        }

        internal override void Shutdown_Instance()
        {
            // Closing the form raises FormClosed, whose handler turns the heartbeat off and clears
            // m_UserInterface.
            if (m_UserInterface != null)
                m_UserInterface.Close();
            if (cn != null)
                cn.Close();
            if (cnHeartbeat != null)
                cnHeartbeat.Close();

            // With cnHeartbeat null, the UI command dispatcher rejects every command, and a later
            // Init_Instance skips the shutdown step.
            cn = null;
            cnHeartbeat = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Lists exactly the functions ExecuteFunction_Instance handles; any other function is
            // reported as unsupported.
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextXY:
                case Functions.DeleteTextXY:
                case Functions.WriteTextYTime:
                case Functions.WriteCharset1:
                case Functions.WriteCharset2:
                case Functions.SetTextForeColor:
                case Functions.SetTextBackColor:
                case Functions.TglTextColor:
                case Functions.TglBackColor:
                case Functions.WriteMask:
                case Functions.TglTextBW:
                case Functions.TglBackOnOff:
                case Functions.ShowIDText:
                case Functions.DEInit:
                case Functions.ObjectToggle:
                case Functions.ObjectOnOff:
                case Functions.ObjectSetPos:
                    return ReturnCodes.rcOK;
                case Functions.SetAppDistanceUnit:
                case Functions.SetDateTime:
                    return ReturnCodes.rcOK;
                case Functions.OpenHardwareUI:
                    return ReturnCodes.rcOK;
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes rc;
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // A positive i3 calls the parameterless ClearScreen in this class; zero or a
                    // negative value calls the overload with false.
                    if (i3 > 0)
                    {
                        rc = ClearScreen();
                    }
                    else
                    {
                        rc = ClearScreen(false);
                    }
                    break;
                case Functions.WriteTextXY:
                    // Text writes always pass true for ConvertCharset, but WriteTextXY does not
                    // read that flag.
                    rc = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.DeleteTextXY:
                    rc = DeleteTextXY(i1, i2, i3);
                    break;
                case Functions.WriteTextYTime:
                    rc = WriteTextYTime(i1, i2, s);
                    break;
                case Functions.WriteMask:
                    // i1 is cast to a mask type, and s, i2 and i3 are passed through unchanged.
                    rc = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                case Functions.WriteCharset1:
                    WriteCharset1();
                    rc = ReturnCodes.rcOK;
                    break;
                case Functions.WriteCharset2:
                    WriteCharset2();
                    rc = ReturnCodes.rcOK;
                    break;
                case Functions.SetTextForeColor:
                    rc = SetTextForeColor(i1);
                    break;
                case Functions.SetTextBackColor:
                    rc = SetTextBackColor(i1);
                    break;
                case Functions.TglTextBW:
                    rc = ToggleTextBW();
                    break;
                case Functions.TglBackOnOff:
                    rc = ToggleTextBgOnOff();
                    break;
                case Functions.TglBackColor:
                    rc = ToggleTextBackColor();
                    break;
                case Functions.TglTextColor:
                    rc = ToggleTextColor();
                    break;
                case Functions.ShowIDText:
                    rc = ShowIDText();
                    break;
                case Functions.DEInit:
                    // Re-sends the full startup setup, including the stored colours.
                    rc = DEInit();
                    break;
                case Functions.ObjectToggle:
                    rc = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.ObjectOnOff:
                    // i1 is cast to OSDObjects, and any nonzero i2 means on.
                    rc = ObjectOnOff((OSDObjects)i1, (i2 != 0));
                    break;
                case Functions.ObjectSetPos:
                    rc = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;
                case Functions.SetDateTime:
                    rc = SetDateAndTime();
                    break;
                case Functions.SetAppDistanceUnit:
                    rc = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                case Functions.OpenHardwareUI:
                    // Opens the UI form, or brings it forward if it is already open.
                    rc = StartCrawlerControl();
                    break;
                default:
                    rc = ReturnCodes.rcFunctionNotSupported;
                    break;
            }
            return rc;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // Only the values listed here are advertised as readable; GetValue_Instance also
            // returns some others.
            switch (valueID)
            {
                case Values.PanDistance:
                case Values.PanInclinationL:
                case Values.PanInclinationLDev:
                    return ReturnCodes.rcOK;
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.PanDistance:
                case Values.SatDistance:
                case Values.SatCableCounter:
                    return ReturnCodes.rcOK;
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        /// <summary>
        /// Reads under m_locker. IsValid reflects the connection flag at the time of the call, and
        /// an unknown ID returns -999999 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double lRC;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.PanDistance:
                        // The raw distance is stored in the device's unit and converted to the
                        // application unit on each read.
                        lRC = this.GetDistance();
                        break;
                    case Values.PanInclinationLDev:
                        lRC = m_valInclinationLDev;
                        break;
                    case Values.PanInclinationL:
                        lRC = m_valInclinationL;
                        break;
                    case Values.PanInclinationT:
                        lRC = m_valInclinationT;
                        break;
                    case Values.PanCableSpeed:
                        lRC = m_valCableSpeed;
                        break;
                    case Values.PanCableCounter:
                        lRC = m_valCableCount;
                        break;
                    default:
                        lRC = -999999;
                        IsValid = false;
                        break;
                }
            }
            return lRC;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.PanInclinationL:
                    // Always percent, because cn_evBytesArrived converts a degree reading to
                    // percent before storing it.
                    return MeasuringUnits.GradPercent;
                case Values.PanInclinationLDev:
                    // Follows the unit of the most recent inclination reply.
                    if (m_DevInclinationUnit == 1) return MeasuringUnits.GradDeg;
                    else if (m_DevInclinationUnit == 2) return MeasuringUnits.GradPercent;
                    else return MeasuringUnits.GradunitNA;
                default:
                    return MeasuringUnits.GradunitNA;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            if (valueID == Values.PanDistance)
            {
                // Only the main distance can be set; SetDistance's satellite branch is never
                // reached from here.
                return SetDistance(value, false);
            }
            else
                return ReturnCodes.rcFunctionNotSupported;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Objects not listed in the switch come back with the ObjectTableEntry defaults.
            ObjectTableEntry ot = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.SetText:
                    ot.Supported = true;
                    ot.CanToggle = true;
                    ot.CanOnOff = true;
                    ot.CanPosition = false;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;
                case OSDObjects.Distance:
                    ot.Supported = true;
                    ot.CanToggle = false;
                    ot.CanOnOff = false;
                    ot.CanPosition = true;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;
                case OSDObjects.PanInclinationL:
                case OSDObjects.PanCableCounter:
                case OSDObjects.PanCableSpeed:
                    ot.Supported = true;
                    ot.CanToggle = true;
                    ot.CanOnOff = true;
                    ot.CanPosition = true;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;
                case OSDObjects.PanSmallMenu:
                    ot.Supported = true;
                    ot.CanToggle = true;
                    ot.CanOnOff = true;
                    ot.CanPosition = false;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;
            }
            return ot;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            int lRC;
            switch (functionID)
            {
                case Functions.QueryMaxX:
                    // Width and height follow the same AlternativeOSDSize switch that WriteTextXY
                    // uses for its row limit.
                    if (m_bAltScreenSize) lRC = cScreenWidthAlt;
                    else lRC = cScreenWidth;
                    break;
                case Functions.QueryMaxY:
                    if (m_bAltScreenSize) lRC = cScreenHeightAlt;
                    else lRC = cScreenHeight;
                    break;
                case Functions.TestTextColor:
                    lRC = TestTextColor(i1);
                    break;
                case Functions.TestBackColor:
                    lRC = TestBackColor(i1);
                    break;
                default:
                    // Any feature not handled here returns 0.
                    lRC = 0;
                    break;
            }
            return lRC;
        }

        internal override string GetDeviceID()
        {
            // Returns an empty string before the type query has been sent, the placeholder while
            // the reply is pending, and the device's type text afterwards.
            return (m_VersionInfo);
        }

        #region Pearpoint
        public void ExecutePearpointUIFunction(UIDevice_PearpointP350.PearpointUICommands cmd)
        {
            // Every command needs the second connection, including the heartbeat flags, so before
            // Init_Instance or after Shutdown_Instance the call only logs an error.
            if (cnHeartbeat == null)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "ExecutePearpointUIFunction", "not initialised");
                return;
            }

            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "ExecutePearpointUIFunction", "Execute " + cmd.ToString());
            switch (cmd)
            {
                case UIDevice_PearpointP350.PearpointUICommands.RequestToken:
                    this.RequestControlToken();
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.ReleaseToken:
                    this.ReleaseControlToken();
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.ZoomIn:
                    this.ExecuteRemoteControlCommand(CMD_ZOOM_IN);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.ZoomOut:
                    this.ExecuteRemoteControlCommand(CMD_ZOOM_OUT);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.ZoomStop:
                    this.ExecuteRemoteControlCommand(CMD_ZOOM_STOP);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.ZoomReset:
                    this.ExecuteRemoteControlCommand(CMD_ZOOM_RESET);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.PanLeft:
                    // The m_ReversePanDirection setting swaps the two pan codes for both
                    // directions.
                    if (!m_ReversePanDirection)
                        this.ExecuteRemoteControlCommand(CMD_PAN_LEFT);
                    else
                        this.ExecuteRemoteControlCommand(CMD_PAN_RIGHT);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.PanRight:
                    if (!m_ReversePanDirection)
                        this.ExecuteRemoteControlCommand(CMD_PAN_RIGHT);
                    else
                        this.ExecuteRemoteControlCommand(CMD_PAN_LEFT);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.PanCentre:
                    this.ExecuteRemoteControlCommand(CMD_PAN_CENTRE);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.PanStop:
                    this.ExecuteRemoteControlCommand(CMD_PAN_STOP);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.PanScan:
                    this.ExecuteRemoteControlCommand(CMD_PAN_SCAN);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.FocusIn:
                    this.ExecuteRemoteControlCommand(CMD_FOCUS_IN);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.FocusOut:
                    this.ExecuteRemoteControlCommand(CMD_FOCUS_OUT);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.FocusStop:
                    this.ExecuteRemoteControlCommand(CMD_FOCUS_STOP);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.IrisOpen:
                    this.ExecuteRemoteControlCommand(CMD_IRIS_OPEN);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.IrisClose:
                    this.ExecuteRemoteControlCommand(CMD_IRIS_CLOSE);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.IrisReset:
                    this.ExecuteRemoteControlCommand(CMD_IRIS_RESET);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.LightsUp:
                    // Light commands go through a separate builder so the current light mode is
                    // sent with them.
                    this.ExecuteRemoteControlLightCommand(CMD_LIGHTS_UP);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.LightsDown:
                    this.ExecuteRemoteControlLightCommand(CMD_LIGHTS_DOWN);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.LightsReset:
                    this.ExecuteRemoteControlLightCommand(CMD_LIGHTS_RESET);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.CamRollCW:
                    this.ExecuteRemoteControlCommand(CMD_ROLL_CW);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.CamRollCCW:
                    this.ExecuteRemoteControlCommand(CMD_ROLL_COUNTER_CW);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.CamRollStop:
                    this.ExecuteRemoteControlCommand(CMD_ROLL_STOP);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.MoveLeft:
                    this.ExecuteRemoteControlCommand(CMD_MOVE_LEFT);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.MoveRight:
                    this.ExecuteRemoteControlCommand(CMD_MOVE_RIGHT);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.MoveForward:
                    this.ExecuteRemoteControlCommand(CMD_MOVE_FORWARD);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.MoveBackward:
                    this.ExecuteRemoteControlCommand(CMD_MOVE_BACKWARD);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.MoveStop:
                    this.ExecuteRemoteControlCommand(CMD_MOVE_STOP);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.WBalNext:
                    this.ExecuteRemoteControlCommand(CMD_WBAL_NEXT);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.WBalPrev:
                    this.ExecuteRemoteControlCommand(CMD_WBAL_PREV);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.WBalReset:
                    this.ExecuteRemoteControlCommand(CMD_WBAL_RESET);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.HeartbeatOn:
                    // Only sets the flag; BackgroundTask_Instance sends the heartbeat telegrams.
                    m_isHeartbeatOn = true;
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.HeartbeatOff:
                    m_isHeartbeatOn = false;
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.DriveModeAuto:
                    // Auto is sent as mode 2 and manual as mode 1.
                    this.DriveMode(true);
                    break;
                case UIDevice_PearpointP350.PearpointUICommands.DriveModeManual:
                    this.DriveMode(false);
                    break;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "ExecutePearpointUIFunction", "Command not handeled");
                    break;
            }
        }

        public int LightMode
        {
            get { return m_LightMode; }
            set
            {
                // Values outside 0..3 are silently ignored. An accepted value is persisted at
                // once, and later light commands send it in the A field.
                if (value >= 0 && value <= 3)
                {
                    m_LightMode = value;
                    Settings.SetDeviceSetting(Settings.DevSettings.LightMode, m_LightMode, m_DeviceInfo.InternalName);
                    if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "LightMode", "Light mode set to " + m_LightMode);
                }
            }
        }


        #endregion

        #region Device UI support
        private ReturnCodes StartCrawlerControl()
        {
            // Reuses the open form instead of creating a second one.
            if (m_UserInterface != null)
            {
                m_UserInterface.BringToFront();
                return ReturnCodes.rcOK;
            }

            m_UserInterface = new UIDevice_PearpointP350();
            m_UserInterface.DeviceInterface = this;
            m_UserInterface.FormClosed += M_UserInterface_FormClosed;
            // The currently active Win32 window becomes the owner, so the form stays above it.
            IntPtr handle = GetActiveWindow();
            m_UserInterface.Show(new clsIWin32Window(handle));

            return ReturnCodes.rcOK;
        }

        private void M_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form stops the heartbeat, disposes the form and clears the field, so the
            // next StartCrawlerControl creates a fresh form.
            m_isHeartbeatOn = false;
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }
        #endregion

        #region Device commands going out

        private ReturnCodes DEInit()
        {
            // Sends two setup telegrams and then reapplies the stored text colour and background
            // intensity. Every step goes through SendTelegram with delay true, so when IsP550 is
            // false each step can sleep for 300 ms.
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTrace, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "DEInit", "");
            SendTelegram($"4:_0", 0, 0, 4, m_TelNo++, true);    // turn on up/down OSD arrows
            SendTelegram($"17:_CUSTOM", 0, 0, 23, m_TelNo++, true);    // API compatible mode
            SetTextForeColor(m_lAttrText);
            SetTextBackIntensity(m_lAttrBackground);
            return ReturnCodes.rcOK;
        }

        private ReturnCodes ShowIDText()
        {
            // The screen is cleared before the type text is written, so the text appears alone.
            // Column 1, row 2 becomes device row 1 after the row offset.
            ClearScreen();
            WriteTextXY(1, 2, 0, m_VersionInfo, false);
            return ReturnCodes.rcOK;
        }

        private ReturnCodes ClearScreen()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTrace, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "ClearScreen", "");
            // Marks the screen as shown, so a following SetText toggle hides it.
            SendTelegram($"7:_P0", 0, 0, 1, m_TelNo++, true);
            m_bStateScreen = true;
            return ReturnCodes.rcOK;
        }

        /// <summary>
        /// Send Text to Camera
        /// </summary>
        /// <param name="X">in screen size (0=left)</param>
        /// <param name="Y">in screen size (0=top)</param>
        /// <param name="colormix">useless in this case</param>
        /// <param name="Text">text to write</param>
        /// <param name="ConvertCharset">Not useful in this case</param>
        /// <returns></returns>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // A row above the active height returns rcOK without sending anything.
            if (Y > (m_bAltScreenSize ? cScreenHeightAlt : cScreenHeight)) return ReturnCodes.rcOK;
            // Example: X=3, Y=2, Text "A_B" with IsP550 set sends "5:_P0L1_   A B", with three
            // spaces of indent and the underscore replaced by a space.
            X = X + cScreenXOffsetText;
            Y = Y + cScreenYOffset;

            Text = Text.Replace("_", " "); // '_' is used as place holder for ' ' in telegrams
            // X is used as a repeat count for the indent, so it must not be negative.
            if (IsP550)
                SendTelegram($"5:_P0L{Y}_{new string(' ', X)}{Text}", 0, 0, 1, m_TelNo++, true);
            else
                SendTelegram($"5:_P0L{Y}_{new string((char)14, X)}{Text}", 0, 0, 1, m_TelNo++, true); // use of blue-box (charater 14)

            m_bStateScreen = true;
            return ReturnCodes.rcOK;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Overwrites the area with Length spaces at the same position. The underscore
            // replacement in WriteTextXY does not affect spaces; Length must not be negative.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        private ReturnCodes SetTextBackIntensity(int backIntensity)
        {
            // Stores the intensity, sends it as "10:_n" and persists it, so later toggles start
            // from this value.
            m_lAttrBackground = backIntensity;
            SendTelegram($"10:_{backIntensity}", 0, 0, 1, m_TelNo++, true);
            Settings.SetDeviceSetting(Settings.DevSettings.TextBackIntensity, m_lAttrBackground, m_DeviceInfo.InternalName);
            return ReturnCodes.rcOK;
        }

        private ReturnCodes SetTextForeColor(int colorIndex)
        {
            // The untranslated host index is persisted, but the device receives the translated
            // code; for example, ConsoleColor.Yellow (14) is sent as "9:_5".
            m_lAttrText = colorIndex;
            Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, m_lAttrText, m_DeviceInfo.InternalName);

            SendTelegram($"9:_{TranslateColor(colorIndex)}", 0, 0, 1, m_TelNo++, true);
            return ReturnCodes.rcOK;
        }

        private ReturnCodes SetTextBackColor(int colorIndex)
        {
            // Index 0 sets intensity 128, index 16 sets 0, and 17 or any other index sets 80.
            switch (colorIndex)
            {
                case 0: //black background
                    SetTextBackIntensity(128);
                    break;
                case 16: //no background
                    SetTextBackIntensity(0);
                    break;
                case 17: //grey background
                default:
                    SetTextBackIntensity(80);
                    break;
            }

            return ReturnCodes.rcOK;
        }


        private ReturnCodes ToggleTextBW()
        {
            // Black (0) toggles to 15 (White, sent as device code 1), and any other colour toggles
            // to black.
            SetTextForeColor((m_lAttrText == 0) ? 15 : 0);
            // Reads the already updated text colour, so the background cap of 64 applies only
            // after switching to black text.
            if (m_lAttrText == 0 && m_lAttrBackground > 64)
                SetTextBackIntensity(64);
            return ReturnCodes.rcOK;
        }

        private ReturnCodes ToggleTextBgOnOff()
        {
            // Switches between 0 and 64, whatever the text colour is.
            if (m_lAttrBackground == 0)
            {
                if (m_lAttrText == 0)
                    m_lAttrBackground = 64;
                else
                    m_lAttrBackground = 64;
            }
            else
                m_lAttrBackground = 0;
            SetTextBackIntensity(m_lAttrBackground);
            return ReturnCodes.rcOK;
        }


        private ReturnCodes ToggleTextColor()
        {
            // Cycles through indices 0 to 7 and wraps back to 0. Index 7 (Gray) has no case in
            // TranslateColor, so it is sent as code 0.
            m_lAttrText++;
            if (m_lAttrText > 7)
                m_lAttrText = 0;
            SetTextForeColor(m_lAttrText);
            return ReturnCodes.rcOK;
        }


        private ReturnCodes ToggleTextBackColor()
        {
            // Steps by 16 through 0, 16, ... 128; the next step would give 144, which wraps to 0.
            // From 80, for example, the sequence is 96, 112, 128, 0.
            m_lAttrBackground += 16;
            if (m_lAttrBackground > 128)
                m_lAttrBackground = 0;
            SetTextBackIntensity(m_lAttrBackground);
            return ReturnCodes.rcOK;
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            switch (obj)
            {
                case OSDObjects.SetText:
                    // When the screen is shown, "3:" hides it. Otherwise the same "4:_0" telegram
                    // that DEInit sends shows it again.
                    if (m_bStateScreen)
                        SendTelegram($"3:", 0, 0, 1, m_TelNo++, true); // screen on/off
                    else
                        SendTelegram($"4:_0", 0, 0, 1, m_TelNo++, true); // screen on/off
                    m_bStateScreen = !m_bStateScreen;
                    break;
                case OSDObjects.PanCableCounter:
                    // The telegrams without a state argument leave the toggling to the device, so
                    // no local state is kept for these objects.
                    SendTelegram($"20:", 0, 0, 1, m_TelNo++, true); // cable counter toogle on/off
                    break;
                case OSDObjects.PanInclinationL:
                    SendTelegram($"19:", 0, 0, 1, m_TelNo++, true); // inclination L toogle on/off
                    break;
                case OSDObjects.PanCableSpeed:
                    SendTelegram($"18:", 0, 0, 1, m_TelNo++, true); // cable speed toogle on/off
                    break;
                case OSDObjects.PanSmallMenu:
                    SendTelegram($"27:", 0, 0, 1, m_TelNo++, true); // dont show distance and drive mode during low light mode
                    break;
                default:
                    return ReturnCodes.rcObjectNotSupported;
            }
            return ReturnCodes.rcOK;
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.SetText:
                    // Same telegrams as ObjectToggle for SetText, but the state comes from the
                    // caller instead of m_bStateScreen.
                    if (!bState)
                        SendTelegram($"3:", 0, 0, 1, m_TelNo++, true); // screen on/off
                    else
                        SendTelegram($"4:_0", 0, 0, 1, m_TelNo++, true); // screen on/off
                    m_bStateScreen = bState;
                    break;
                case OSDObjects.PanCableCounter:
                    // The explicit state is appended as ON or OFF, for example "20:_ON".
                    SendTelegram($"20:_" + (bState ? ON : OFF), 0, 0, 1, m_TelNo++, true); // cable counter 
                    break;
                case OSDObjects.PanInclinationL:
                    SendTelegram($"19:_" + (bState ? ON : OFF), 0, 0, 1, m_TelNo++, true); // inclination L
                    break;
                case OSDObjects.PanCableSpeed:
                    SendTelegram($"18:_" + (bState ? ON : OFF), 0, 0, 1, m_TelNo++, true); // cable speed
                    break;
                case OSDObjects.PanSmallMenu:
                    SendTelegram($"27:_" + (bState ? ON : OFF), 0, 0, 1, m_TelNo++, true); // dont show distance and drive mode during low light mode
                    break;
                default:
                    return ReturnCodes.rcObjectNotSupported;
            }
            return ReturnCodes.rcOK;
        }

        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            switch (obj)
            {
                case OSDObjects.Distance:
                    // Example: a Distance object at X=5, Y=3 sends "23:_4|2" after both offsets of
                    // -1.
                    SendTelegram("23:_" + (X + cScreenXOffset) + "|" + (Y + cScreenYOffset), 0, 0, 1, m_TelNo++, true); // set position on OSD
                    break;
                case OSDObjects.PanCableCounter:
                    SendTelegram("24:_" + (X + cScreenXOffset) + "|" + (Y + cScreenYOffset), 0, 0, 1, m_TelNo++, true); // set position on OSD
                    break;
                case OSDObjects.PanInclinationL:
                    SendTelegram("22:_" + (X + cScreenXOffset) + "|" + (Y + cScreenYOffset), 0, 0, 1, m_TelNo++, true); // set position on OSD
                    break;
                case OSDObjects.PanCableSpeed:
                    SendTelegram("21:_" + (X + cScreenXOffset) + "|" + (Y + cScreenYOffset), 0, 0, 1, m_TelNo++, true); // set position on OSD
                    break;
                default:
                    // not supported
                    break;
            }
            // Unsupported objects still return rcOK here, unlike ObjectToggle and ObjectOnOff.
            return ReturnCodes.rcOK;
        }

        #endregion

        #region Device commands coming in

        private double GetDistance()
        {
            // Copies the field so the unit conversion does not change the stored device value.
            double dist = m_valDistanceMain;
            AdjustDistanceToAppUnit(ref dist);
            return dist;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
                return ReturnCodes.rcFunctionNotSupported;

            // Converts from the application unit to the device unit before formatting.
            AdjustDistanceFromAppUnit(ref newDistance);
            // The culture-dependent decimal separator is normalised to a dot; for example, 12.34
            // becomes "012.3", and values of 1000 or more keep all their integer digits.
            string dist = newDistance.ToString("000.0").Replace(",", ".");
            SendTelegram($"11:_{dist}", 0, 0, 1, m_TelNo++, true); // set distance
            return ReturnCodes.rcOK;
        }


        private ReturnCodes SetDateAndTime()
        {
            string szMonth, szDay, szYear, szDate, szTime;
            // Builds the date as a two-digit day, a lower-case three-letter English month and the
            // year modulo 100 as two digits.
            switch (System.DateTime.Now.Month)
            {
                case 1: szMonth = "Jan"; break;
                case 2: szMonth = "Feb"; break;
                case 3: szMonth = "Mar"; break;
                case 4: szMonth = "Apr"; break;
                case 5: szMonth = "May"; break;
                case 6: szMonth = "Jun"; break;
                case 7: szMonth = "Jul"; break;
                case 8: szMonth = "Aug"; break;
                case 9: szMonth = "Sep"; break;
                case 10: szMonth = "Oct"; break;
                case 11: szMonth = "Nov"; break;
                case 12: szMonth = "Dec"; break;
                default: szMonth = ""; break;
            }
            szDay = System.DateTime.Now.Day.ToString("00");
            szYear = (System.DateTime.Now.Year % 100).ToString("00");
            szDate = szDay + szMonth + szYear;
            szDate = szDate.ToLower();
            SendTelegram($"15:_{szDate}", 0, 0, 1, m_TelNo++, true);

            // Time is sent in 24-hour "HH:mm" form in a separate telegram after the date.
            szTime = System.DateTime.Now.ToString("HH:mm");
            SendTelegram($"14:_{szTime}", 0, 0, 1, m_TelNo++, true);
            return ReturnCodes.rcOK;
        }

        private void RequestControlToken()
        {
            // The control-token request goes to the second connection as telegram 64; a "64" reply
            // with value 3 is logged in cn_evBytesArrived.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "RequestControlToken", "requesting control token");
            var bOut = m_encoding.GetBytes($"{STX}{64}:{NUL}");
            cnHeartbeat.AddTelegramToQueue(bOut, 0, 0, 1, m_TelNo++);
        }
        private void ReleaseControlToken()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "ReleaseControlToken", "releasing control token");
            var bOut = m_encoding.GetBytes($"{STX}{66}:{NUL}");
            cnHeartbeat.AddTelegramToQueue(bOut, 0, 0, 1, m_TelNo++);
        }
        private void ExecuteRemoteControlCommand(string command)
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "ExecuteRemoteControlCommand", $"Sending {$"{68}:_A0S0C{command}"}");
            // Example: ZoomIn builds STX + "68:_A0S0CL" + NUL. The A field is always 0 here,
            // unlike for light commands.
            var bOut = m_encoding.GetBytes($"{STX}{68}:_A0S0C{command}{NUL}");
            cnHeartbeat.AddTelegramToQueue(bOut, 0, 0, 1, m_TelNo++);
        }
        private void ExecuteRemoteControlLightCommand(string command)
        {
            // Example: with light mode 2, LightsUp builds "68:_A2S0C7".
            string telegram = $"{68}:_A{m_LightMode}S0C{command}";
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "ExecuteRemoteControlLightCommand", $"Sending {telegram}");
            var bOut = m_encoding.GetBytes($"{STX}{telegram}{NUL}");
            cnHeartbeat.AddTelegramToQueue(bOut, 0, 0, 1, m_TelNo++);
        }
        private void Heartbeat()
        {
            if (m_LoggingBK1) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "Heartbeat", "heartbeat");
            var bOut = m_encoding.GetBytes($"{STX}{65}:{NUL}"); // get heartbeat data
            // Heartbeats are queued with TelegramID 101, while the other remote telegrams use 1.
            cnHeartbeat.AddTelegramToQueue(bOut, 0, 0, 101, m_TelNo++);
        }
        private void DriveMode(bool isAuto)
        {
            // The byte is interpolated as its number, so the telegram reads "67:_1" or "67:_2".
            byte mode = (byte)(isAuto ? 2 : 1);
            var bOut = m_encoding.GetBytes($"{STX}{67}:_{mode}{NUL}"); // manual=1, auto=2
            cnHeartbeat.AddTelegramToQueue(bOut, 0, 0, 1, m_TelNo++);
        }
        #endregion

        #region Color tables

        private int TestTextColor(int ColorIndex)
        {
            // Returns 1 for the eight ConsoleColor values listed and 0 for any other index.
            switch ((ConsoleColor)ColorIndex)
            {
                case ConsoleColor.Black:
                case ConsoleColor.DarkRed:
                case ConsoleColor.DarkGreen:
                case ConsoleColor.DarkBlue:
                case ConsoleColor.Cyan:
                case ConsoleColor.Magenta:
                case ConsoleColor.Yellow:
                case ConsoleColor.White:
                    return 1;
                default:
                    return 0;
            }
        }

        private int TestBackColor(int ColorIndex)
        {
            // Accepts exactly the three indices that SetTextBackColor maps explicitly.
            if (ColorIndex == 0) //black background
                return 1;
            if (ColorIndex == 16 || ColorIndex == 17) //no or grey background
                return 1;

            return 0;  // all returned FALSE
        }

        private int TranslateColor(int ColorIndex)
        {
            // Light and dark variants share a device code. Gray, DarkGray and any out-of-range
            // index fall through to 0, like Black.
            switch ((ConsoleColor)ColorIndex)
            {
                case ConsoleColor.Black:
                    return 0;
                case ConsoleColor.Blue:
                case ConsoleColor.DarkBlue:
                    return 4;
                case ConsoleColor.Green:
                case ConsoleColor.DarkGreen:
                    return 3;
                case ConsoleColor.Red:
                case ConsoleColor.DarkRed:
                    return 2;
                case ConsoleColor.Yellow:
                case ConsoleColor.DarkYellow:
                    return 5;
                case ConsoleColor.Cyan:
                case ConsoleColor.DarkCyan:
                    return 6;
                case ConsoleColor.Magenta:
                case ConsoleColor.DarkMagenta:
                    return 7;
                case ConsoleColor.White:
                    return 1;
                default:
                    return 0;
            }
        }
        #endregion

        private void SendTelegram(string data, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID, bool delay)
        {
            // Example: with the last send at 1000 and msTimer now at 1200, IsP550 false and delay
            // true, the call sleeps a full 300 ms rather than the remaining 100. Background
            // queries pass false and never sleep.
            if (!IsP550 && m_LastDataSentTime + 300 > ValvaRiaCOMM.msTimer && delay)
            {
                if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "SendTelegram", "delaying 300ms");
                System.Threading.Thread.Sleep(300); // 300 ms delay needed between telegrams or the camera will not be able to distinguish them
            }
            // The frame is STX, the data bytes and NUL; the single-byte code page keeps
            // data.Length equal to the number of encoded bytes.
            var bOut = new byte[data.Length + 2]; // one for STX and one for NUL
            bOut[0] = bSTX;
            bOut[bOut.Length - 1] = bNUL;
            m_encoding.GetBytes(data, 0, data.Length, bOut, 1);
            cn.AddTelegramToQueue(bOut, WaitForACKTime, WaitForResponseTime, TelegramID, UniqueID);
            // Recorded even for undelayed sends, so a background query can make the next
            // foreground telegram sleep.
            m_LastDataSentTime = ValvaRiaCOMM.msTimer;
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference keeps the due test correct when the tick count wraps.
                // Example: with the timer at 1200, tick 1200 gives 0 and is not due, tick 1201
                // gives 1 and is due, and the next due tick becomes 1401.
                if (m_isHeartbeatOn && unchecked(TickCount - m_HeartbeatTimer) > 0)
                {
                    m_HeartbeatTimer = TickCount + cHeartBeatTime;
                    Heartbeat();
                }
                // The distance query is sent whether or not the device is connected, so its
                // replies are what set the connection flag again.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // The next due time is set before sending, so if a send throws, the schedule
                    // still waits a full interval.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    SendTelegram($"1:", 0, cTimeoutResponse, 1, m_TelNo++, false); // get distance data
                }
                // Inclination queries, and with them the type query, are sent only while
                // connected.
                if (unchecked(TickCount - m_InclinationTimer) > 0 && m_ConnectionFlag)
                {
                    m_InclinationTimer = TickCount + cInclinationQueryTime;
                    SendTelegram($"2:", 0, cTimeoutResponse, 1, m_TelNo++, false); // get inclination sensor data
                    // The placeholder makes the length test fail afterwards, so the type query is
                    // sent at most once per initialisation, even if no reply arrives.
                    if (m_VersionInfo.Length == 0 && m_ConnectionFlag)
                    {
                        m_VersionInfo = "??????";
                        SendTelegram($"28:", 0, cTimeoutResponse, 40, m_TelNo++, false); // query only once
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so later ticks keep running.
                clsLogging.WriteException(clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }


        private void cn_evTimeout()
        {
            // Counts the timeout and marks the connection lost under the lock; the next reply of
            // any kind sets the connection flag again.
            m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
        }

        private void cn_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart(); // this is used to calculate a telegram response time

        }

        private void cn_evBytesArrived(byte[] bin)
        {
            // Any reply at all marks the connection as live and tells the main connection that a
            // response was found.
            m_ConnectionFlag = true;
            cn.ResponseFound = true;
            // Strips the leading STX and the trailing NUL. Example: a reply framed around
            // "1:_12.3m" gives sKey "1" and sVal "12.3m", which stores 12.3 in meters.
            string s1 = m_encoding.GetString(bin, 1, (bin.Length - 2));
            string[] sa = s1.Split(':');
            // A reply needs at least one colon and one character after it. sVal drops the first
            // character after the colon.
            string sKey = sa[0], sVal = sa[1].Substring(1);
            switch (sKey)
            {
                case "1": //query distance
                    // "m" is tested before "ft". A reply with neither suffix leaves the previous
                    // distance and unit unchanged.
                    if (sVal.Contains("m"))
                    {
                        m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                        m_valDistanceMain = Double.Parse(clsGbz.ReplaceDecSep(sVal.Replace("m", "")));
                    }
                    else if (sVal.Contains("ft"))
                    {
                        m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                        m_valDistanceMain = Double.Parse(clsGbz.ReplaceDecSep(sVal.Replace("ft", "")));
                    }
                    break;
                case "2": //query inclination data
                    if (sVal.Contains("°"))
                    {
                        m_DevInclinationUnit = 1;
                        m_valInclinationLDev = Double.Parse(clsGbz.ReplaceDecSep(sVal.Replace("°", "")));
                        // Converts degrees to percent through the tangent; for example, 45° gives
                        // 100.
                        m_valInclinationL = Math.Tan(m_valInclinationLDev * Math.PI / 180) * 100; // returned value is always in % unit! // Math.PI / 180 ... = 0.017453292519943295
                    }
                    else if (sVal.Contains("%"))
                    {
                        m_DevInclinationUnit = 2;
                        m_valInclinationLDev = Double.Parse(clsGbz.ReplaceDecSep(sVal.Replace("%", "")));
                        // A percent reading is stored unchanged in both fields.
                        m_valInclinationL = m_valInclinationLDev;
                    }
                    break;
                case "28": //query camera type
                    // Skips the first four characters, which are the key "28", the colon and the
                    // one separator character.
                    m_VersionInfo = s1.Substring(4);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTrace, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "cn_evByteArrived", "VersionInfo: " + m_VersionInfo);
                    break;
                case "64": //request control
                    if (sVal == "3")
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTrace, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "cn_evByteArrived", "control token " + $"{sVal}");
                    break;
                case "65":
                    if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTrace, clsCore.enmClassTypes.ctDeviceInterface, CLASS_NAME, "cn_evByteArrived", "heartbeat data " + $"{sVal}");
                    // Expects at least four comma-separated fields. Field 0 is ignored, and fields
                    // 1, 2 and 3 are the cable speed, cable counter and inclination T; for
                    // example, "x,1.5,42,3.1" gives speed 1.5, count 42 and T 3.1.
                    string[] sa1 = sVal.Split(',');
                    m_valCableCount = Double.Parse(clsGbz.ReplaceDecSep(sa1[2]));
                    m_valCableSpeed = Double.Parse(clsGbz.ReplaceDecSep(sa1[1]));
                    m_valInclinationT = Double.Parse(clsGbz.ReplaceDecSep(sa1[3]));
                    break;
            }
        }
    }
}
