/*
 * Talks to a networked camera unit over TCP using binary telegrams framed by STX and ETX. Every
 * outgoing command goes through SendDataToServer, and most callers then block in waitForACK or
 * waitForData, which poll flags set by the byte-by-byte receive handler m_TCPComm_evByteArrived.
 * That handler parses replies with a small state machine. For group-1 frames it stores decoded
 * readings (distance, pan, tilt, compass, pressure, inclinations, camera settings, version strings
 * and feature bits) in fields under m_locker, and the framework-facing getters read those fields.
 * BackgroundTask_Instance polls the main distance on a schedule and, until both version strings
 * have arrived, the version and feature data. Init_Instance must run before any send, because it
 * creates the connection and attaches the receive handler.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;

using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    partial class Device_KWWCU100 : DeviceBase
    {
        const String CLASS_NAME = "Device_KWWCU100";
        /// <summary>
        /// Guards the cached readings and the receive decoding, so a getter never sees a value
        /// while the receive handler is writing it.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Receive payload buffer. A frame that declares more than 120 data bytes is dropped before
        /// any byte is stored here.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Restarted by cs_evTelegramSent and read by cs_evByteArrived, which logs the time between
        /// a sent telegram and its response byte.
        /// </summary>
        Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Filled from the 0xfe and 0xff replies. While either string is empty,
        /// BackgroundTask_Instance keeps re-requesting them, and GetDeviceID returns them as they
        /// stand.
        /// </summary>
        private string m_VersionInfoHW = "";
        private string m_VersionInfoSW = "";
        /// <summary>
        /// Eight feature bytes copied from the 0x03 reply. ShowDeviceFeatures only logs them.
        /// </summary>
        private byte[] m_deviceFeatures = new byte[8];

        // Display
        const int cScreenWidth = 20;
        /// <summary>
        /// The overlay is 20 columns by 11 rows. WriteTextXY clips text to the width and ignores
        /// rows beyond the height.
        /// </summary>
        const int cScreenHeight = 11;
        /// <summary>
        /// Callers pass 1-based positions, and these offsets turn them into the 0-based row and
        /// column the device uses, so X=1, Y=2 becomes column 0, row 1.
        /// </summary>
        const int cScreenXOffset = -1;
        const int cScreenYOffset = -1;

        // TCP/IP-Comm
        const int cTimeoutACK = 500;         // Maximum waiting time for an acknowledge in msec
        /// <summary>
        /// Deadline in ms for the data reply in waitForData, and for the ACK wait of the overlay
        /// commands.
        /// </summary>
        const int cTimeoutResponse = 500;
        const int cRetryCnt = 3;             // Maximum number of retries if an error occurs

        // Device function
        const int cDistMainQueryTime = 250;
        const int cInclinationsQueryTime = 250;
        const int cBatteryQueryTime = 15000;
        const int cPressureQueryTime = 5000;
        const int cCompassQueryTime = 250;
        const int cPanQueryTime = 300;
        const int cTiltQueryTime = 300;
        /// <summary>
        /// Interval in ms between re-requests of version and feature data while either version
        /// string is still empty.
        /// </summary>
        const int cFixDataQueryTime = 1000;

        /// <summary>
        /// Frame delimiters and handshake bytes. The receive state machine acts on a lone ACK byte
        /// between frames; SendDataToServer wraps every outgoing telegram in STX and ETX.
        /// </summary>
        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte ACK = 0x06;
        const byte NACK = 0x15;

        /// <summary>
        /// Created in Init_Instance and cleared in Shutdown_Instance. Every send goes through it,
        /// so it must exist before any command is issued.
        /// </summary>
        clsNetworkTCP m_TCPComm;

        /// <summary>
        /// Incremented after every send and passed along with each telegram.
        /// </summary>
        int m_TelNo;

        /// <summary>
        /// Position in the receive state machine: 0 waits for ACK or STX, 1 to 4 read command,
        /// group and the two length bytes, 5 collects the payload.
        /// </summary>
        int m_RecState;
        int m_RecCmd;
        /// <summary>
        /// Command code waitForData is waiting for, with 0 meaning nothing pending. queryData sets
        /// it, and the receive handler or a timeout clears it.
        /// </summary>
        int m_WaitCmd;
        int m_RecGrp;
        /// <summary>
        /// 16-bit payload length assembled from two bytes, low byte first, and compared against
        /// m_RecDataIndex to detect the end of the payload.
        /// </summary>
        int m_RecDataLen;
        int m_RecChkSum;
        int m_RecDataIndex;

        // Parameter
        private bool m_bStateScreen = true;

        // UserInterface
        private DevUI.UIDevice_KWPT90 m_UserInterface = null;

        // Device Values
        private double m_valDistanceMain = 0;
        /// <summary>
        /// Cached device readings. The receive handler writes them under m_locker, and
        /// GetValue_Instance and GetCrawlerValue return whatever they last held.
        /// </summary>
        private double m_valDistanceSat = 0;
        private double m_valInclinationL = 0;
        private double m_valInclinationT = 0;
        private int m_valPan = 0;
        private int m_valTilt = 0;
        private int m_valCompass = 0;
        private int m_valPressure = 0;
        private int m_valLightIntensity = 0;
        private int m_valExposureMode = 0;
        private int m_valDigitalZoom = 0;
        private int m_valPictureEnhancement = 0;
        private int m_valPictureFlip = 0;
        private int m_valLaserPower = 0;

        /// <summary>
        /// Tick counts at which the next distance poll and the next version/feature poll are due.
        /// Both start at 0, so each poll runs on the first background tick that is later than that.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private int m_FixDataQueryTime = 0;
        private bool m_HasMainDistance = false;
        private int m_TextColor = 0;
        private bool m_Logging = false;
        private bool m_LoggingBK = false;
        /// <summary>
        /// Four-byte scratch buffer the receive handler uses to reverse the big-endian device
        /// values before BitConverter reads them. It is only touched inside m_locker.
        /// </summary>
        private byte[] bb = new byte[4];

        /// <summary>
        /// Set by the receive handler when a lone ACK byte arrives and cleared by SendDataToServer
        /// before each send, so waitForACK only sees ACKs received after its own telegram went out.
        /// </summary>
        bool m_ResponseFound = false;

        #region init

        /// <summary>
        /// Runs before Init_Instance. It sets the text encoding and device distance unit, marks the
        /// main distance as available, and loads the text color and the two logging switches from
        /// the device settings.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used to decode the version strings received in 0xfe and 0xff
            // replies. Overlay text is encoded separately with Encoding.Default.
            m_encoding = Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_HasMainDistance = true;

            m_TextColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName, 0);
            m_Logging = (Boolean)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (Boolean)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Opens the TCP connection. An existing connection is shut down first, so calling this
        /// again reconnects instead of opening a second channel.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (m_TCPComm != null)
            {
                Shutdown();
            }

            m_TCPComm = new clsNetworkTCP();

            // Verwende die Werte, die aus den Einstellungen gelesen wurden oder falls Initialisierung fehlschlug aus default Werte.
            // Falls Werte ungültig sind, benutze default Werte: 192.168.16.254, Port 5000

            IPAddress IP_Addr = (IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_DeviceInfo.InternalName, 0);
            if (IPAddress.Any.Equals(IP_Addr))
            {
                IP_Addr = IP_Addr = IPAddress.Parse("192.168.16.254");
            }

            // port no can be overwrite in Device-settings
            Int32 NetworkPort = Settings.GetDeviceSettingInt(Settings.DevSettings.NetworkPort, m_DeviceInfo.InternalName, 0);
            // A port of zero or less is treated as unset, so the default 5000 is used.
            if (NetworkPort <= 0)
            {
                NetworkPort = 5000;
            }

            clsLogging.WriteForcedMsg(
                        clsLogging.enmMsgTypes.Default,
                            clsCore.enmClassTypes.PipeInspectionDevice,
                            CLASS_NAME,
                                "Init_Instance",
                                    String.Format("Using IP address {0}, port {1}", IP_Addr, NetworkPort));

            // When Init fails, the method returns before attaching any handler, so no bytes are
            // ever processed and every later wait times out.
            if (m_TCPComm.Init(IP_Addr, NetworkPort, "KW WCU100") == false)
            {
                return ReturnCodes.rcNoIFHardware;
            }
            // The byte handler must be attached before anything is sent, because ACKs and replies
            // are only recognised through it.
            m_TCPComm.evByteArrived += new clsNetworkTCP.ByteArrivedEvent(m_TCPComm_evByteArrived);
            m_TCPComm.evTelegramSent += new clsNetworkTCP.TelegramSentEvent(m_TCPComm_evTelegramSent);
            m_TCPComm.evTimeout += new clsNetworkTCP.TimeoutEvent(m_TCPComm_evTimeout);

            // Currently only writes a log line when logging is enabled.
            DEInit();

            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Closes the user interface window and the TCP connection, then clears the reference, so a
        /// later Init_Instance starts from scratch.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (m_UserInterface != null)
            {
                m_UserInterface.Close();
            }

            if (m_TCPComm != null)
            {
                m_TCPComm.Close();
            }

            m_TCPComm = null;
        }
        #endregion


        /// <summary>
        /// Only the application distance unit is reported as supported, even though
        /// ExecuteFunction_Instance handles further functions.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.ftAppDistanceUnit:
                    return ReturnCodes.rcDone;

                default:
                    return ReturnCodes.rcNoFeature;
            }
        }

        /// <summary>
        /// Dispatches framework functions to the overlay and OSD helpers. The meaning of i1, i2, i3
        /// and s depends on the function, for example X, Y, color and text for ftWriteTextXY.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, String s)
        {
            switch (functionID)
            {
                case Functions.ftClearScreen:
                    // A positive i3 selects the parameterless ClearScreen, which also resends the
                    // state-screen command and reapplies the text color; otherwise
                    // ClearScreen(false) is used.
                    if (i3 > 0)
                    {
                        return ClearScreen();
                    }
                    else
                    {
                        return ClearScreen(false);
                    }

                case Functions.ftWriteTextXY:
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.ftDeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.ftWriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.ftWriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.ftWriteCharset:
                    WriteCharset();
                    return ReturnCodes.rcDone;

                case Functions.ftWriteCharset2:
                    WriteCharset2();
                    return ReturnCodes.rcDone;

                case Functions.ftSetTextColor:
                    return SetTextColor(i1, true);

                case Functions.ftToggleTextBW:
                    return ToggleTextAllBW();

                // The ID-text request arrives as a numeric value constant cast to Functions, not
                // as a named enum member.
                case (Functions)ValueConstants.idShowIDText:
                    return ShowIDText();

                case Functions.ftDeInit:
                    return DEInit();

                case Functions.ftOSDObjectToggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.ftOSDObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));

                case Functions.ftAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                default:
                    return ReturnCodes.rcNoFeature;
            }
        }

        /// <summary>
        /// Only the main distance is reported as a readable value, and only after PreInit_Instance
        /// has set m_HasMainDistance.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    if (m_HasMainDistance)
                    {
                        return ReturnCodes.rcDone;
                    }
                    else
                    {
                        return ReturnCodes.rcNoFeature;
                    }

                default:
                    return ReturnCodes.rcNoFeature;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    if (m_HasMainDistance)
                    {
                        return ReturnCodes.rcDone;
                    }
                    else
                    {
                        return ReturnCodes.rcNoFeature;
                    }

                default:
                    return ReturnCodes.rcNoFeature;
            }
        }

        /// <summary>
        /// Returns cached values without querying the device. IsValid reflects the connection flag
        /// from the most recent ACK or data wait, not the age of the value.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out Boolean IsValid)
        {
            lock (m_locker)
            {                
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.vlDistanceMain:
                        return m_valDistanceMain;

                    case Values.vlDistanceSat:
                        return m_valDistanceSat;

                    case Values.vlInclinationLength:
                        return m_valInclinationL;

                    case Values.vlInclinationTransversal:
                        return m_valInclinationT;

                    case Values.vlPan:
                        return m_valPan;

                    case Values.vlTilt:
                        return m_valTilt;

                    case Values.vlPressure:
                        return m_valPressure;

                    case Values.vlCompass:
                        return m_valCompass;

                    // Unknown IDs return the framework error value and force IsValid to false,
                    // regardless of the connection state.
                    default:
                        IsValid = false;
                        return ValvaRiaCOMM.ERR_RETVALUE;
                }
            }
        }
        /// <summary>
        /// Pan and tilt are reported in unGrad and pressure in unPsi. Every other value, including
        /// distance, reports unknown.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlPan:
                case Values.vlTilt:
                    return MeasuringUnits.unGrad;

                case Values.vlPressure:
                    return MeasuringUnits.unPsi;

                default:
                    return MeasuringUnits.unknown;
            }
        }
        /// <summary>
        /// Only the main distance can be written. SetDistance refuses the satellite distance with
        /// rcNoFeature.
        /// </summary>
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    return SetDistance(value, false);

                case Values.vlDistanceSat:
                    return SetDistance(value, true);

                default:
                    return ReturnCodes.rcNoFeature;
            }
        }
        #region OSD

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        /// <summary>
        /// Returns the overlay size (20 by 11) and whether a color index is one of the seven
        /// supported colors. Every other query, including ftQueryParameter, returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.ftQueryScreenSizeX:
                    return cScreenWidth;

                case Functions.ftQueryScreenSizeY:
                    return cScreenHeight;

                case Functions.ftQueryTextColorIsValid:
                    return TestTextColor(i1);

                case Functions.ftQueryParameter:
                    return 0;

                default:
                    return 0;
            }
        }
        #endregion


        /// <summary>
        /// The two version strings stay empty until the device answers the background 0xfe and 0xff
        /// queries.
        /// </summary>
        internal override String GetDeviceID()
        {
            return "HW: " + m_VersionInfoHW + ", SW: " + m_VersionInfoSW;
        }

        /// <summary>
        /// Maps crawler UI commands to device telegrams and waits for each ACK. A missed ACK only
        /// marks the connection lost; the method still returns rcDone.
        /// </summary>
        internal override ReturnCodes ExecuteCrawlerCommand(ValvaRiaCOMM.CrawlerUICommands cmd, int i1, int i2, object o1, object o2)
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Default, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME, 
                "ExecuteCrawlerCommand", "cmd: " + cmd.ToString());

            byte[] data;
            switch(cmd)
            {
                case ValvaRiaCOMM.CrawlerUICommands.CamRotateACW:
                    // Motion speed is one byte: i1 as sent for one direction and 255 - i1 for the
                    // other, with 0 stopping. For example, i1 = 50 rotates anticlockwise with 50
                    // and clockwise with 205.
                    data = new byte[1] { (byte)i1 };
                    SendDataToServer(0x23, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.CamRotateCW:
                    data = new byte[1] { (byte)(255 - i1) };
                    SendDataToServer(0x23, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.CamRotateStop:
                    data = new byte[1] { (byte)(0) };
                    SendDataToServer(0x23, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.CamRotateHome:
                     // Home sends a two-byte absolute position of 0 in group 2 on the same command
                     // code used for positioning by CamMoveRectangularClock.
                     data = new byte[2] { 0, 0 };
                     SendDataToServer(0x22, 2, data, m_TelNo++);
                     waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.CamTiltUp:
                    data = new byte[1] { (byte)i1 };
                    SendDataToServer(0x25, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.CamTiltDown:
                    data = new byte[1] { (byte)(255 - i1) };
                    SendDataToServer(0x25, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.CamTiltStop:
                    data = new byte[1] { (byte)(0) };
                    SendDataToServer(0x25, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.CamTiltHome:
                    data = new byte[2] { 0, 0 };
                    SendDataToServer(0x24, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                // Pan goes home first, then tilt, and each step waits for its own ACK, so the two
                // telegrams are never sent back to back.
                case ValvaRiaCOMM.CrawlerUICommands.CamMoveHome:
                    data = new byte[2] { 0, 0 };
                    SendDataToServer(0x22, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    data = new byte[2] { 0, 0 };
                    SendDataToServer(0x24, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                // i1 is a clock position: 0, 3, 6 and 9 choose fixed pan/tilt targets of ±90, and
                // any other value centres both axes at 0.
                case ValvaRiaCOMM.CrawlerUICommands.CamMoveRectangularClock:
                    byte[] bufferTilt;
                    byte[] bufferPan;

                    switch (i1)
                    {
                        case 0: // up
                            bufferTilt = BitConverter.GetBytes((short)90);
                            bufferPan = BitConverter.GetBytes((short)(0));
                            break;
                        case 3: // right
                            bufferTilt = BitConverter.GetBytes((short)90);
                            bufferPan = BitConverter.GetBytes((short)(-90));
                            break;
                        case 6: // down
                            bufferTilt = BitConverter.GetBytes((short)(-90));
                            bufferPan = BitConverter.GetBytes((short)0);
                            break;
                        case 9: // left
                            bufferTilt = BitConverter.GetBytes((short)90);
                            bufferPan = BitConverter.GetBytes((short)90);
                            break;
                        default:
                            bufferTilt = BitConverter.GetBytes((short)0);
                            bufferPan = BitConverter.GetBytes((short)0);
                            break;
                    }
                    // BitConverter gives little-endian bytes on the host, and they are swapped so
                    // the device gets big-endian. Pan -90 gives {0xA6, 0xFF} and is sent as {0xFF,
                    // 0xA6}.
                    data = new byte[2] { bufferPan[1], bufferPan[0] };
                    SendDataToServer(0x22, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);

                    data = new byte[2] { bufferTilt[1], bufferTilt[0] };
                    SendDataToServer(0x24, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                // Zoom uses the same one-byte speed code as rotation: 100 in one direction, 155
                // (255 - 100) in the other, and 0 to stop.
                case ValvaRiaCOMM.CrawlerUICommands.ZoomIn:
                    data = new byte[1] { (byte)(100) };
                    SendDataToServer(0x11, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.ZoomOut:
                    data = new byte[1] { (byte)(155) };
                    SendDataToServer(0x11, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.ZoomStop:
                    data = new byte[1] { (byte)(0) };
                    SendDataToServer(0x11, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.Iris:
                    data = new byte[1] { (byte)i1 };
                    SendDataToServer(0x1c, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.Shutter:
                    data = new byte[1] { (byte)i1 };
                    SendDataToServer(0x18, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                // Only the sign of i1 counts: positive sends 100, negative sends 155, and zero
                // stops focus.
                case ValvaRiaCOMM.CrawlerUICommands.Focus:
                    if(i1 == 0)
                    {
                        data = new byte[1] { (byte)0 };
                    }
                    else
                    {
                        data = new byte[1] { (byte)((i1 > 0) ? 100 : 155) };
                    }
                    SendDataToServer(0x13, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                // Sends 1 to command 0x14 to trigger a single autofocus run.
                case ValvaRiaCOMM.CrawlerUICommands.FocusAutoOneShot:
                    data = new byte[1] { (byte)(1) };
                    SendDataToServer(0x14, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;

                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                            "ExecuteCrawlerCommand", "command not supported: " + cmd.ToString());
                    return ReturnCodes.rcNoFeature;
            }
            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Pan/tilt speed is limited to 10..100 with a default of 50, and main light to 0..100 with
        /// a default of 0. Any other value reports -1 for all three and rcNoFeature.
        /// </summary>
        internal override ReturnCodes GetCrawlerValueRange(ValvaRiaCOMM.CrawlerUIValues val, out double min, out double max, out double def)
        {
            switch (val)
            {
                case ValvaRiaCOMM.CrawlerUIValues.PanTiltSpeed:
                    min = 10;
                    max = 100;
                    def = 50;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.MainLight:
                    min = 0;
                    max = 100;
                    def = 0;
                    break;
                default:
                    min = -1;
                    max = -1;
                    def = -1;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                            "GetCrawlerValueRange", "value not supported: " + val.ToString());
                    return ReturnCodes.rcNoFeature;
            }

            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Each supported value is requested with queryData and then read from the field the
        /// receive handler fills for that command. After a timeout, the previous cached value is
        /// returned with isValid false.
        /// </summary>
        internal override double GetCrawlerValue(ValvaRiaCOMM.CrawlerUIValues val, out bool isValid)
        {
            double retVal;

            switch (val)
            {
                case ValvaRiaCOMM.CrawlerUIValues.MainLight:
                    // The reply to 0x26 is stored in m_valLightIntensity before m_WaitCmd is
                    // cleared, so the read on the next line sees the new value.
                    isValid = queryData(0x26, cTimeoutResponse);
                    retVal = m_valLightIntensity;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.ExposureMode:
                    isValid = queryData(0x17, cTimeoutResponse);
                    retVal = m_valExposureMode;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.DigitalZoom:
                    isValid = queryData(0x12, cTimeoutResponse);
                    retVal = m_valDigitalZoom;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureEnhancement:
                    isValid = queryData(0x2b, cTimeoutResponse);
                    retVal = m_valPictureEnhancement;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureFlip:
                    isValid = queryData(0x1a, cTimeoutResponse);
                    retVal = m_valPictureFlip;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.LaserPower:
                    isValid = queryData(0x2c, cTimeoutResponse);
                    retVal = m_valLaserPower;
                    break;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                            "GetCrawlerValue", "value not supported: " + val.ToString());       
                    isValid = false;
                    return 0;
            }
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Default, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
            "GetCrawlerValue", "val: " + val.ToString() + ", " + retVal.ToString());
            return retVal;
        }

        /// <summary>
        /// Converts a UI value to the one-byte parameter of the matching device command and waits
        /// for the ACK. Unknown values are logged and return rcNoFeature without sending.
        /// </summary>
        internal override ReturnCodes SetCrawlerValue(ValvaRiaCOMM.CrawlerUIValues val, double value)
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Default, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
            "SetCrawlerValue", "val: " + val.ToString() + ", " + value.ToString());

            byte[] data;
            switch (val)
            {
                case ValvaRiaCOMM.CrawlerUIValues.MainLight:
                    // The double is cast straight to a byte, so the value is expected to be within
                    // the 0..100 range GetCrawlerValueRange reports.
                    data = new byte[1] { (byte)value };
                    SendDataToServer(0x26, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.ExposureMode:
                    data = new byte[1] { (byte)value };
                    SendDataToServer(0x17, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.DigitalZoom:
                    // Any nonzero value switches digital zoom on (1), and only exactly 0 switches
                    // it off.
                    data = new byte[1] { (byte)((value == 0) ? 0 : 1) };
                    SendDataToServer(0x12, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureEnhancement:
                    data = new byte[1] { (byte)((value == 0) ? 0 : 1) };
                    SendDataToServer(0x2b, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureFlip:
                    // Flip is set only for exactly 1.0; every other value, including 2, sends 0.
                    data = new byte[1] { (byte)((value == 1.0) ? 1 : 0) };
                    SendDataToServer(0x1a, 2, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;
                // Percent is reduced to four levels: above 80 gives 3, above 70 gives 2, above 40
                // gives 1, otherwise 0. For example 75 gives 2, and 40 itself gives 0.
                case ValvaRiaCOMM.CrawlerUIValues.LaserPower:
                    data = new byte[1];
                    if(value > 80.0)
                    {
                        data[0] = (byte)3;
                    }
                    else if (value > 70.0)
                    {
                        data[0] = (byte)2;
                    }
                    else if (value > 40.0)
                    {
                        data[0] = (byte)1;
                    }
                    else
                    {
                        data[0] = (byte)0;
                    }
                    
                    // Laser power is sent in group 0, unlike the other settings above it that use
                    // group 2.
                    SendDataToServer(0x2c, 0, data, m_TelNo++);
                    waitForACK(cTimeoutACK);
                    break;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                            "SetCrawlerValue", "value not supported: " + val.ToString());
                    return ReturnCodes.rcNoFeature;
            }
            
            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Always refuses with rcNoPrivilege and sends nothing.
        /// </summary>
        private ReturnCodes StartCrawlerControl()
        {
            return ReturnCodes.rcNoPrivilege;
        }

        /// <summary>
        /// Disposes the form and clears the reference, so Shutdown_Instance will not call Close on
        /// a form that has already been closed.
        /// </summary>
        private void m_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }

        #region OSD-Functions
        /// <summary>
        /// Sends nothing to the device and only logs when logging is enabled.
        /// </summary>
        private ReturnCodes DEInit()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME, "DEInit",
                "");

            return ReturnCodes.rcDone;
        }

       /// <summary>
       /// Clears the overlay, then writes the hardware and software version strings on the second
       /// and third rows.
       /// </summary>
       private ReturnCodes ShowIDText()
        {
            ClearScreen();

            WriteTextXY(1, 2, (int)ValvaRiaCOMM.TextColorMix.tmText1, "HW: " + m_VersionInfoHW, false);
            WriteTextXY(1, 3, (int)ValvaRiaCOMM.TextColorMix.tmText1, "SW: " + m_VersionInfoSW, false);

            return ReturnCodes.rcDone;
        }

       /// <summary>
       /// Clears the overlay, resends the state-screen command if that screen is on, and reapplies
       /// the current text color to every row without saving it.
       /// </summary>
       private ReturnCodes ClearScreen()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME, "ClearScreen",
                "");


            // Each overlay command waits up to cTimeoutResponse for its ACK before the next one
            // goes out.
            SendDataToServer(0x88, 0x00, null, m_TelNo++);
            waitForACK(cTimeoutResponse);

            // Turning on the state screen again is done with the same 0x80 telegram that
            // ObjectOnOff sends for on.
            if (m_bStateScreen)
            {
                SendDataToServer(0x80, 0x00, null, m_TelNo++);
                waitForACK(cTimeoutResponse);
            }

            // Passing false keeps the color out of the settings, because this only restores the
            // color that is already current.
            SetTextColor(m_TextColor, false);

            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Sends one full row of text. The text is placed on the row by padding it with X spaces,
        /// so the device receives the row index and the padded string, not a column.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, String Text, bool ConvertCharset)
        {
            // Rows beyond the 11-row screen are silently skipped and still report rcDone.
            if (Y > cScreenHeight)
            {
                return ReturnCodes.rcDone;
            }
            
            // Both coordinates become 0-based here, so the padding below equals the 0-based
            // column.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // For example, X = 5 and Text "AB" give four spaces followed by "AB" on the row.
            Text = new String(' ', X) + Text;
            if (Text.Length > cScreenWidth)
            {
                Text = Text.Substring(0, cScreenWidth);
            }
            // Payload layout is [row][encoded text][0x00]. The two extra bytes hold the row in
            // front and the terminating zero at the end.
            byte[] TextData = new byte[System.Text.Encoding.Default.GetByteCount(Text) + 2];
            System.Text.Encoding.Default.GetBytes(Text, 0, Text.Length, TextData, 1);
            TextData[0] = ((byte)Y);
            TextData[TextData.Length - 1] = 0x00;
            // Row text goes out as command 0x98 in group 2.
            SendDataToServer(0x98, 0x02, TextData, m_TelNo++);
            waitForACK(cTimeoutResponse);

            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Blanks Length characters by writing spaces at the same position.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            return WriteTextXY(X, Y, (int)ValvaRiaCOMM.TextColorMix.tmText1, new String(' ', Length), false);
        }


        /// <summary>
        /// Sets the text color on all 11 rows and optionally saves it as the device's text color
        /// setting.
        /// </summary>
        private ReturnCodes SetTextColor(int colorIndex, bool saveInSettings)
        {
            byte[] data = new byte[4];
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME, 
                "SetTextColor","");

            m_TextColor = colorIndex;
            
            if(saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName, 0);
            }
          
            // One telegram per row, each waiting for its own ACK, so a full color change costs up
            // to 11 ACK timeouts on an unresponsive link.
            for (int i = 0; i < cScreenHeight; i++)
            {
                // Payload is [row, 0, device color code, 0]. Bytes 1 and 3 are never written and
                // stay 0.
                data[0] = (byte)(i);
                data[2] = (byte)(TranslateColor(colorIndex));
                SendDataToServer(0x92, 0x02, data, m_TelNo++);
                waitForACK(cTimeoutResponse);
            }

            return ReturnCodes.rcDone;
        }

       /// <summary>
       /// White switches to blue and any other color switches to white. The choice is not saved to
       /// the settings.
       /// </summary>
       private ReturnCodes ToggleTextAllBW()
        {
            return SetTextColor( (m_TextColor == (int)System.ConsoleColor.White ? (int)System.ConsoleColor.Blue : (int)System.ConsoleColor.White), false);
        }
        /// <summary>
        /// Only the state screen can be toggled. Any other object is forwarded with false and then
        /// rejected by ObjectOnOff as an invalid parameter.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            Boolean bNewState;

            switch (obj)
            {
                case OSDObjects.ftState:
                    bNewState = !m_bStateScreen;
                    break;
                // Other objects are passed on only to get the rcInvalidParam result from
                // ObjectOnOff.
                default:
                    bNewState = false;
                    break;
            }

            return ObjectOnOff(obj, bNewState);
        }
        /// <summary>
        /// Stores the new state-screen flag before sending 0x80 (on) or 0x81 (off), so ClearScreen
        /// follows the requested state even if the ACK is missed.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.ftState:
                    m_bStateScreen = bState;
                    if (bState)
                    {
                        SendDataToServer(0x80, 0x00, null, m_TelNo++);
                    }
                    else
                    {
                        SendDataToServer(0x81, 0x00, null, m_TelNo++);
                    }
                    waitForACK(cTimeoutResponse);
                    break;
                default:
                    return ReturnCodes.rcInvalidParam;
            }

            return ReturnCodes.rcDone;
        }
        #endregion

        /// <summary>
        /// Writes a new main distance to the device, converted from the application unit and
        /// encoded as a big-endian float. Unlike the other commands, it does not wait for an ACK.
        /// </summary>
        ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
            {
                return ReturnCodes.rcNoFeature;
            }

            if(!m_HasMainDistance)
            {
                return ReturnCodes.rcNoFeature;
            }

            // Converts from the application unit to the device unit, which PreInit_Instance set to
            // meters.
            AdjustDistanceFromAppUnit(ref newDistance);

            // set new distance
            byte[] buffer = BitConverter.GetBytes((float)newDistance);
            // Makes the host's little-endian float big-endian. For example, 1.5f is {00, 00, C0,
            // 3F} from BitConverter and is sent as {3F, C0, 00, 00}.
            Array.Reverse(buffer);

            // Uses the same command and group as the background distance poll, but here the
            // telegram carries the four-byte value.
            byte cmd = 0x34;
            SendDataToServer(cmd, 0x01, buffer, m_TelNo++);
            return ReturnCodes.rcDone;
        }

        /// <summary>
        /// Writes to the log whether each known feature bit is set in the eight bytes from the 0x03
        /// reply. Bits without a name are not reported.
        /// </summary>
        void ShowDeviceFeatures()
        {
            byte data = m_deviceFeatures[0];
            ShowDeviceFeature("Focus", (data & 0x01));
            ShowDeviceFeature("Auto Focus", (data & 0x02));
            ShowDeviceFeature("One push AF", (data & 0x04));
            ShowDeviceFeature("Optical Zoom", (data & 0x08));
            ShowDeviceFeature("Digital Zoom", (data & 0x10));
            ShowDeviceFeature("Shutter", (data & 0x20));
            ShowDeviceFeature("Defog", (data & 0x40));
            ShowDeviceFeature("Exposure", (data & 0x80));

            data = m_deviceFeatures[1];
            ShowDeviceFeature("Picture flip", (data & 0x01));
            ShowDeviceFeature("Stabilizer", (data & 0x02));
            ShowDeviceFeature("Iris", (data & 0x04));
            ShowDeviceFeature("OSD", (data & 0x08));
            ShowDeviceFeature("Inclination Pitch", (data & 0x10));
            ShowDeviceFeature("Inclination Roll", (data & 0x20));
            ShowDeviceFeature("Compass", (data & 0x40));
            ShowDeviceFeature("Pressure", (data & 0x80));

            data = m_deviceFeatures[2];
            ShowDeviceFeature("Pan", (data & 0x01));
            ShowDeviceFeature("Tilt", (data & 0x02));
            ShowDeviceFeature("Pan Position", (data & 0x04));
            ShowDeviceFeature("Tilt Position", (data & 0x08));
            ShowDeviceFeature("Gyros", (data & 0x20));
            ShowDeviceFeature("Acc", (data & 0x40));
            ShowDeviceFeature("Temp", (data & 0x80));

            data = m_deviceFeatures[3];
            ShowDeviceFeature("Light", (data & 0x01));
            ShowDeviceFeature("Extra Light", (data & 0x02));
            ShowDeviceFeature("Light Boost", (data & 0x04));
            ShowDeviceFeature("Parallel Laser", (data & 0x40));
            ShowDeviceFeature("Laser Distance", (data & 0x80));

            data = m_deviceFeatures[4];
            ShowDeviceFeature("Speed", (data & 0x01));
            ShowDeviceFeature("Left/Right", (data & 0x02));
            ShowDeviceFeature("Clutch", (data & 0x04));
            ShowDeviceFeature("Lift", (data & 0x08));
            ShowDeviceFeature("Backeye", (data & 0x10));

            data = m_deviceFeatures[5];
            ShowDeviceFeature("Inclination Pitch", (data & 0x01));
            ShowDeviceFeature("Inclination Roll", (data & 0x02));
            ShowDeviceFeature("Prseeure", (data & 0x04));
            ShowDeviceFeature("Temp", (data & 0x08));

            data = m_deviceFeatures[6];
            ShowDeviceFeature("meter Counter 1", (data & 0x01));
            ShowDeviceFeature("meterCounter 2", (data & 0x02));
            ShowDeviceFeature("Reel Speed", (data & 0x04));
            ShowDeviceFeature("Reel Power", (data & 0x08));
            ShowDeviceFeature("Auto Mode", (data & 0x10));

            data = m_deviceFeatures[7];
            ShowDeviceFeature("Waterpressure", (data & 0x04));
        }

        /// <summary>
        /// Any nonzero masked value counts as available, so the caller can pass the masked bit
        /// without shifting it.
        /// </summary>
        void ShowDeviceFeature(String feature, int available)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                            "ShowDeviceFeature", feature + " available: " + (available != 0 ? "yes" : "no"));
        }

        /// <summary>
        /// Returns 1 only for the seven colors TranslateColor maps to a device code, and 0
        /// otherwise.
        /// </summary>
        private int TestTextColor(int i1)
        {
            ConsoleColor col = (ConsoleColor)i1;
            switch(col)
            {
                case ConsoleColor.Blue:
                case ConsoleColor.Green:
                case ConsoleColor.Cyan:
                case ConsoleColor.Red:
                case ConsoleColor.Magenta:
                case ConsoleColor.Yellow:
                case ConsoleColor.White:
                    return 1;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Maps a ConsoleColor index to the device color code, from White as 0 up to Blue as 6. For
        /// example, Red (12) gives 3, and unsupported indices also give 0, which is white.
        /// </summary>
        private int TranslateColor(int ColorIndex)
        {
            ConsoleColor TextColor = (ConsoleColor)ColorIndex;

            switch (TextColor)
            {
                case ConsoleColor.Blue:
                    return 6;
                case ConsoleColor.Green:
                    return 5;
                case ConsoleColor.Cyan:
                    return 4;
                case ConsoleColor.Red:
                    return 3;
                case ConsoleColor.Magenta:
                    return 2;
                case ConsoleColor.Yellow:
                    return 1;

                case ConsoleColor.White:
                    return 0;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Builds a frame as [STX, cmd, group, length low, length high, data..., ETX] and sends it.
        /// </summary>
        void SendDataToServer(byte cmd, byte group, byte[] data, int telNo)
        {         
            byte[] buffer;
            // A null or empty payload gives the six-byte frame with length 0, as used for the
            // query telegrams.
            if(data != null && data.Length > 0)
            {
                // The length fits in one byte and the high byte stays 0. For example, command 0x23
                // with payload {0x32} gives 02 23 00 01 00 32 03.
                byte[] temp = new byte[5] { STX, cmd, group, (byte)data.Length, 0x00 };
                buffer = new byte[temp.Length + data.Length + 1];
                
                // copy message head
                System.Buffer.BlockCopy(temp, 0, buffer, 0, temp.Length);
                // copy data
                System.Buffer.BlockCopy(data, 0, buffer, temp.Length, data.Length);
                // append message tail
                buffer[buffer.Length - 1] = ETX;
            }
            else
            {
                // Frame with no payload: both length bytes are 0 and ETX directly follows them.
                buffer = new byte[6] { STX, cmd, group, 0x00, 0x00, ETX };
            }

            // Clearing the flag before sending lets the waiter that follows detect an ACK that
            // arrives even before it starts polling.
            m_ResponseFound = false;
            m_TCPComm.SendDataToServer(buffer);
        }

        #region BackgroundTask

        /// <summary>
        /// Called with the current tick count. It polls the main distance every 250 ms and, while
        /// either version string is empty and the link is up, requests the hardware ID, software ID
        /// and feature bits once per second.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked subtraction keeps the comparison correct when the tick count
                // wraps. With the timer at 1250, tick 1100 gives -150 (not due) and tick 1300
                // gives 50 (due).
                if (m_HasMainDistance && (unchecked(TickCount - m_GetDistMainTimer) > 0))
                {
                    // The next deadline is taken from now, not from the previous deadline, so a
                    // slow ACK delays the following poll rather than causing polls to pile up.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    SendDataToServer(0x34, 0x01, null, m_TelNo++);
                    waitForACK(cTimeoutACK);
                }

                // read slow data if not valid
                if(m_VersionInfoHW.Length == 0 || m_VersionInfoSW.Length == 0)
                {
                    // m_ConnectionFlag only becomes true after a successful wait, so these slow
                    // queries start once the distance poll has been acknowledged.
                    if ((unchecked(TickCount - m_FixDataQueryTime) > 0) && m_ConnectionFlag)
                    {
                        m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                        // The replies are decoded asynchronously by the receive handler. These
                        // waits only pace the three requests and can block this task for up to 1.5
                        // s.
                        SendDataToServer(0xfe, 0x01, null, m_TelNo++);
                        waitForACK(cTimeoutACK);
                        SendDataToServer(0xff, 0x01, null, m_TelNo++);
                        waitForACK(cTimeoutACK);
                        SendDataToServer(3, 0x01, null, m_TelNo++);
                        waitForACK(cTimeoutACK);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the next background tick runs
                // normally.
                clsLogging.WriteException(clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                    "BackgroundTask", "", ex);
            }
        }
        #endregion

        /// <summary>
        /// Takes no action, so lost connections are detected only through the deadlines in
        /// waitForACK and waitForData.
        /// </summary>
        private void m_TCPComm_evTimeout()
        {
        }

        /// <summary>
        /// Takes no action when a telegram has been sent.
        /// </summary>
        private void m_TCPComm_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        /// <summary>
        /// Polls every 4 ms until the receive handler reports any ACK or the deadline passes. The
        /// ACK is not matched to a particular telegram, and the result also sets m_ConnectionFlag
        /// and counts timeouts. This only works because the byte handler runs on another thread,
        /// since this loop never reads the socket itself.
        /// </summary>
        private bool waitForACK(int WaitForACKTime)
        {
            // The flag is reset in SendDataToServer before the telegram goes out, so an early ACK
            // is still seen here.
            int timeout = ValvaRiaCOMM.msTimer + WaitForACKTime;
            while(!m_ResponseFound)
            {
                if (ValvaRiaCOMM.msTimer > timeout)
                {
                    // A single missed ACK marks the connection lost, which GetValue_Instance then
                    // reports as invalid for every value.
                    m_ConnectionFlag = false;
                    m_Timeouts += 1;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warn, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                            "waitForACK", "timeout");
                    return false;
                }
                // Sleeping 4 ms keeps the loop from spinning, and it also sets how finely the wait
                // can react.
                Thread.Sleep(4);
            }
            m_ConnectionFlag = true;
            return true;
        }

        /// <summary>
        /// Sends a group-1 query for cmd and waits for its reply. m_WaitCmd is set before the
        /// query goes out, so a reply that arrives before the wait starts is still seen.
        /// </summary>
        private bool queryData(byte cmd, int responseTimeout)
        {
            m_WaitCmd = cmd;
            SendDataToServer(cmd, 1, null, m_TelNo++);
            return waitForData(responseTimeout);
        }

        /// <summary>
        /// The query must already have been sent (see queryData); this waits first for the ACK and
        /// then for a group-1 frame with the command byte in m_WaitCmd. The result of the ACK wait
        /// is ignored, so a missed ACK still lets the data wait run. Worst case is about 500 ms for
        /// the ACK plus responseTimeout.
        /// </summary>
        private bool waitForData(int responseTimeout)
        {
            // Command 0 is used as "nothing pending"; queryData sets the command before sending
            // the query, and the receive handler sets it back to 0 when the reply arrives.

            waitForACK(cTimeoutACK);

            // The deadline starts only after the ACK wait, so the data wait is measured from then
            // on.
            int timeout = ValvaRiaCOMM.msTimer + responseTimeout;
            while(m_WaitCmd != 0)
            {
                if (ValvaRiaCOMM.msTimer > timeout)
                {
                    // Clearing the pending command on timeout means a late reply is still decoded
                    // but no longer counts as the awaited one.
                    m_WaitCmd = 0;
                    m_ConnectionFlag = false;
                    m_Timeouts += 1;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warn, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                            "waitForData", "timeout");
                    return false;
                }
                Thread.Sleep(4);
            }
            m_ConnectionFlag = true;
            return true;
        }

        /// <summary>
        /// Handles one received byte at a time. Between frames it reacts to ACK and STX; inside a
        /// frame it collects command, group, two length bytes and the payload, then decodes group-1
        /// payloads into the cached fields.
        /// </summary>
        private void m_TCPComm_evByteArrived(byte bin)
        {
            switch(m_RecState)
            {
                // Every byte other than ACK or STX is ignored here. That includes the ETX after
                // each payload, because state 5 returns to 0 as soon as the declared length has
                // been stored.
                case 0:
                    if (bin == ACK)
                    {
                        m_ResponseFound = true;
                        return;
                    }
                    else if(bin == STX)
                    {
                        // An ACK byte inside a frame is taken as frame content, not as an
                        // acknowledgement, because only state 0 checks for it.
                        m_RecState = 1;
                        return;
                    }
                    break;
                case 1:                    
                    m_RecCmd = bin;
                    m_RecState = 2;
                    return;
                case 2:
                    m_RecGrp = bin;
                    m_RecState = 3;
                    return;
                case 3:
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    return;
                case 4:
                    // The length is 16-bit, low byte first, the same order SendDataToServer uses.
                    // For example, bytes 08 00 give 8.
                    m_RecDataLen |= (bin << 8);
                    m_RecDataIndex = 0;
                    // A frame longer than the 120-byte buffer is abandoned, and the bytes that
                    // follow are scanned as if they were between frames.
                    if (m_RecDataLen > m_RecData.Length)
                    {
                        m_RecState = 0;
                        return;
                    }
                    m_RecState = 5;
                    return;
                case 5:
                    // Guards the buffer index in case the payload is never terminated by reaching
                    // the declared length.
                    if (m_RecDataIndex >= m_RecData.Length)
                    {
                        m_RecState = 0;
                        return;
                    }
                    m_RecData[m_RecDataIndex++] = bin;
                    // The frame is complete when the declared number of payload bytes has been
                    // stored. Frames of any group other than 1 are then discarded without
                    // decoding.
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        // eval received data
                        if(m_RecGrp == 1)
                        {
                            // The lock keeps GetValue_Instance from reading a value while it is
                            // being decoded and also protects the shared bb scratch buffer.
                            lock (m_locker)
                            {
                                switch (m_RecCmd)
                                {
                                    // Copies eight bytes into the feature table and logs them.
                                    case 0x03:
                                        Buffer.BlockCopy(m_RecData, 0, m_deviceFeatures, 0, m_deviceFeatures.Length);
                                        ShowDeviceFeatures();
                                        break;
                                    case 0x12:
                                        m_valDigitalZoom = m_RecData[0];
                                        break;
                                    case 0x17:
                                        m_valExposureMode = m_RecData[0];
                                        break;
                                    case 0x1A:
                                        m_valPictureFlip = m_RecData[0];
                                        break;
                                    // Two-byte values arrive high byte first and are swapped in bb
                                    // before reading. Payload FF A6 becomes {A6, FF}, which
                                    // ToInt16 reads as -90 on a little-endian host.
                                    case 0x22:
                                        bb[0] = m_RecData[1];
                                        bb[1] = m_RecData[0];
                                        m_valPan = BitConverter.ToInt16(bb, 0);
                                        break;
                                    case 0x24:
                                        bb[0] = m_RecData[1];
                                        bb[1] = m_RecData[0];
                                        m_valTilt = BitConverter.ToInt16(bb, 0);
                                        break;
                                    case 0x26:
                                        m_valLightIntensity = m_RecData[0];
                                        break;
                                    case 0x29:
                                        bb[0] = m_RecData[1];
                                        bb[1] = m_RecData[0];
                                        m_valPressure = BitConverter.ToInt16(bb, 0);
                                        break;
                                    case 0x2b:
                                        m_valPictureEnhancement = m_RecData[0];
                                        break;
                                    case 0x2c:
                                        m_valLaserPower = m_RecData[0];
                                        break;
                                    case 0x30:
                                        bb[0] = m_RecData[1];
                                        bb[1] = m_RecData[0];
                                        m_valCompass = BitConverter.ToInt16(bb, 0);
                                        break;
                                    // The four big-endian bytes are reversed to read the float.
                                    // For example, 3F C0 00 00 gives 1.5 m, which is then
                                    // converted to the application unit.
                                    case 0x34:
                                        bb[0] = m_RecData[3];
                                        bb[1] = m_RecData[2];
                                        bb[2] = m_RecData[1];
                                        bb[3] = m_RecData[0];
                                        m_valDistanceMain = BitConverter.ToSingle(bb, 0);
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        break;
                                    // Carries two big-endian floats: bytes 0-3 go into the length
                                    // inclination and bytes 4-7 into the transversal inclination.
                                    case 0xfb:
                                        bb[0] = m_RecData[3];
                                        bb[1] = m_RecData[2];
                                        bb[2] = m_RecData[1];
                                        bb[3] = m_RecData[0];
                                        m_valInclinationL = BitConverter.ToSingle(bb, 0);
                                        bb[0] = m_RecData[7];
                                        bb[1] = m_RecData[6];
                                        bb[2] = m_RecData[5];
                                        bb[3] = m_RecData[4];
                                        m_valInclinationT = BitConverter.ToSingle(bb, 0);
                                        break;
                                    // The last payload byte is left out, and the rest is decoded
                                    // with code page 1252.
                                    case 0xfe:
                                        m_VersionInfoHW = m_encoding.GetString(m_RecData, 0, m_RecDataLen - 1);
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Default, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                                                "m_TCPComm_evByteArrived", "Device Hardware ID: " + m_VersionInfoHW);

                                        break;
                                    case 0xff:
                                        m_VersionInfoSW = m_encoding.GetString(m_RecData, 0, m_RecDataLen - 1);
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Default, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                                                "m_TCPComm_evByteArrived", "Device Software ID: " + m_VersionInfoSW);

                                        break;
                                    // Command 0x2a is accepted without storing anything, which
                                    // keeps it out of the unknown-data log.
                                    case 0x2a:
                                        break;
                                    default:
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                                            "m_TCPComm_evByteArrived", "Unknown group1 data: cmd 0x" + m_RecCmd.ToString("X"));
                                        break;
                                }
                                // The pending command is cleared only after the value has been
                                // stored, so when waitForData sees 0 the field already holds the
                                // reply.
                                if (m_RecCmd == m_WaitCmd)
                                {
                                    m_WaitCmd = 0;
                                }
                            }
                        }
                        // Returning to state 0 makes the next byte, normally ETX, be ignored until
                        // the next STX or ACK.
                        m_RecState = 0;
                        return;
                    }                    
                    break;
                default:
                    m_RecState = 0;
                    break;
                }
        }

        /// <summary>
        /// Counts the timeout, marks the connection lost under the lock, and resets the receive
        /// state so the next frame is parsed from its first byte.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        /// <summary>
        /// Starts timing from the moment a telegram has been sent, for the response-time log in
        /// cs_evByteArrived.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Only receive state 6 does anything. There the byte is taken as the response command, the
        /// connection is marked live, the response flag on cs is set and the state goes back to 0.
        /// Any other nonzero state is simply reset.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    break;
                // The counters are set to 1 inside the lock along with the connection flag, so a
                // reader never sees the flag set while they still hold their old values.
                case 6:
                    lock (m_locker)
                    {
                        m_ConnectionFlag = true;
                        m_RecCmd = (int)bin;
                        cs.ResponseFound = true;
                        m_RecState = 0;
                        m_RecDataIndex = 1;
                        m_RecChkSum = 1;
                        m_RecDataLen = 1;
                    }
                    if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.PipeInspectionDevice, CLASS_NAME,
                        "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }
    }
}
