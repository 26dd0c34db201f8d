/*
 * Drives a pan/tilt camera head over TCP for the host device framework, turning host calls for
 * on-screen text, values and crawler commands into framed telegrams (STX, command, group, two
 * length bytes, payload, ETX) sent through clsNetworkTCP. Most senders then busy-wait for a single
 * ACK byte. Incoming bytes pass through the state machine in m_TCPComm_evByteArrived, which raises
 * the ACK flag and, for group 0x01 replies, stores decoded readings in fields under m_locker.
 * BackgroundTask_Instance polls distance, inclinations, compass, pressure, pan, tilt and version
 * info on separate timers, and GetValue_Instance only reads the stored fields. On-demand crawler
 * reads use queryData, which waits until a reply with the same command clears m_WaitCmd.
 * Init_Instance must run before anything is sent, since it creates the connection and subscribes
 * the receive handler.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Windows.Forms;


using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

using TORLATIX.MiraRio.DevUI;
using TORLATIX.MiraRio;


using TORLATIX.PhotoAssistant.Core;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.MiraRio
{
    class Device_KWPT90 : DeviceBase
    {
        private const string CLASS_NAME = "Device_KWPT90";

        //Screen
        private const int cScreenWidth = 20;
        /// <summary>
        /// The text screen is 20 columns by 11 rows. WriteTextXY drops rows above cScreenHeight,
        /// and SetTextColor sends one color command per row.
        /// </summary>
        private const int cScreenHeight = 11;
        /// <summary>
        /// Host coordinates start at 1 and the device's at 0, so WriteTextXY adds -1 to both X and
        /// Y before padding the row and choosing the row byte.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        //Timeouts & Query Times
        private const int cTimeoutACK = 500;
        /// <summary>
        /// Both timeouts are in ValvaRiaCOMM.msTimer milliseconds. waitForACK uses the ACK one, and
        /// queryData callers pass the response one to waitForData.
        /// </summary>
        private const int cTimeoutResponse = 500;
        private const int cRetryCnt = 3;
        /// <summary>
        /// Poll intervals, in the units of the TickCount passed to BackgroundTask_Instance. Each
        /// one is added to the tick count to give that query's next due time.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cInclinationsQueryTime = 250;
        private const int cBatteryQueryTime = 15000; //query each 15 seconds
        private const int cPressureQueryTime = 5000;
        private const int cCompassQueryTime = 250;
        private const int cPanQueryTime = 300;
        private const int cTiltQueryTime = 300;
        private const int cFixDataQueryTime = 1000;

        //Communications The Protocol

        //Messages are surrounded by start- and Stop-Character.
        //As Stop-Character the value 3 is used.

        //Format of a Client Write:
        //STX       Start-Character
        //CMD
        //Grp
        //Len LSB
        //Len MSB
        //Text
        //ETX      Stop-Character

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        /// <summary>
        /// In receive state 0 an ACK byte marks the last telegram as acknowledged, and an STX byte
        /// starts a reply frame.
        /// </summary>
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;


        /// <summary>
        /// Created in Init_Instance and set to null in Shutdown_Instance. SendDataToServer calls
        /// into it without a null check, so no command may be sent before Init or after Shutdown.
        /// </summary>
        private clsNetworkTCP m_TCPComm;
        /// <summary>
        /// Incremented after every send and passed to SendDataToServer; the frame built there does
        /// not include it.
        /// </summary>
        private int m_TelNo;        //Transmit Counter
        /// <summary>
        /// Receive parser state: 0 = waiting for ACK or STX, 1 = command, 2 = group, 3 = length
        /// LSB, 4 = length MSB, 5 = payload bytes.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        /// <summary>
        /// Command whose reply queryData is waiting for; 0 means no wait is pending. The receive
        /// handler sets it back to 0 when a group 0x01 frame with this command completes.
        /// </summary>
        private int m_WaitCmd; //wait for reception of a defined command
        private int m_RecGrp;
        private int m_RecDataLen;
        private int m_RecChkSum;
        private int m_RecDataIndex;
        /// <summary>
        /// Fixed payload buffer. Frames that announce more than 120 bytes are dropped at the length
        /// stage, so index writes in state 5 stay within bounds.
        /// </summary>
        private byte[] m_RecData = new byte[120];   //receive data buffer

        //UI
        DevUI.UIDevice_KWPT90 m_UserInterface;

        //Console / Screen
        private readonly object m_locker = new object();
        /// <summary>
        /// Whether the text overlay is shown. ClearScreen re-sends the show command only while this
        /// is true, and ObjectToggle flips it.
        /// </summary>
        private bool m_bStateScreen = true;

        //Device Status
        private double m_valDistanceMain;
        private double m_valDistanceSat;
        private double m_valInclinationL;
        private double m_valInclinationT;
        private int m_valPan;
        private int m_valTilt;
        private int m_valCompass;
        private int m_valPressure;
        private int m_valLightIntensity;
        private int m_valExposureMode;
        private int m_valDigitalZoom;
        private int m_valPictureEnhancement;
        private int m_valPictureFlip;
        private int m_valLaserPower;

        /// <summary>
        /// Next due tick for each background query. They start at 0, so each query fires on the
        /// first BackgroundTask_Instance call with a positive tick count.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetInclinationsTimer;
        private int m_GetPressureTimer;
        private int m_GetCompasssTimer;
        private int m_GetPanTimer;
        private int m_GetTiltTimer;
        private int m_FixDataQueryTime;

        /// <summary>
        /// From settings. When false, the main distance is neither polled, readable through
        /// CheckValue nor settable.
        /// </summary>
        private bool m_HasMainDistance;

        /// <summary>
        /// ConsoleColor index of the overlay text. TranslateColor maps it to the device's color
        /// code, and ClearScreen re-applies it after a clear.
        /// </summary>
        private int m_TextColor;
        private bool m_Logging;
        private bool m_LoggingBK;

        /// <summary>
        /// Filled from the 0xfe and 0xff replies. BackgroundTask_Instance keeps querying both while
        /// either is empty, and GetDeviceID and ShowIDText show them.
        /// </summary>
        private string m_VersionInfoHW = "";
        private string m_VersionInfoSW = "";

        /// <summary>
        /// Scratch buffer for swapping received bytes into the order BitConverter reads. It is only
        /// touched inside the m_locker block of the receive handler.
        /// </summary>
        private byte[] bb = new byte[4]; //buffer for conversion of double data to Single

        /// <summary>
        /// Cleared by SendDataToServer just before each send and set by the receive handler when an
        /// ACK byte arrives in state 0. waitForACK polls it.
        /// </summary>
        private bool m_ResponseFound;

        /// <summary>
        /// cs_evTelegramSent restarts it and cs_evByteArrived logs its elapsed time, when
        /// m_LoggingBK is set.
        /// </summary>
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();

        /// DeviceBase

        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is the Windows Western European single-byte encoding. It decodes the
            // hardware and software version strings.
            m_encoding = Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter; //default unit is meter

            // These settings are read once here, so changes take effect only on the next PreInit.
            // SetTextColor writes the color back when asked to.
            m_HasMainDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasMainDistanceDef0, m_DeviceInfo.InternalName);

            m_TextColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            return ReturnCodes.rcSuccess;
        }

        internal override ReturnCodes Init_Instance()
        {
            // A second Init first shuts down the existing connection, so a re-init never leaves
            // two sockets open.
            if (m_TCPComm != null)
            { 
                Shutdown(); //force Shutdown
            }

            m_TCPComm = new clsNetworkTCP();

            IPAddress ipAdr = (IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_DeviceInfo.InternalName);
            int port = Settings.GetDeviceSettingInt(Settings.DevSettings.NetworkPort, m_DeviceInfo.InternalName);
            // A port of zero or less in settings falls back to 32000.
            if (port <= 0)
            {
                port = 32000; //for prerelease sample, default port
            }
            // If the connection cannot be set up, no handlers are subscribed and the error is
            // returned to the caller.
            if (!m_TCPComm.Init(ipAdr, port, "KW PT90"))
            {
                return ReturnCodes.rcErrorInternal;
            }
            // The byte handler is the only source of ACKs and reply data. Without it, every
            // waitForACK times out and clears m_ConnectionFlag.
            m_TCPComm.evByteArrived += new clsNetworkTCP.ByteArrivedEvent(m_TCPComm_evByteArrived);
            m_TCPComm.evTelegramSent += m_TCPComm_evTelegramSent;
            m_TCPComm.evTimeout += m_TCPComm_evTimeout;


            DEInit();

            return ReturnCodes.rcSuccess;
        }

        internal override void Shutdown_Instance()
        {
            // The dialog is closed before the connection, so it cannot send crawler commands over
            // a closed socket.
            if (m_UserInterface != null)
            {
                m_UserInterface.Close();
            }
            if (m_TCPComm != null)
            {
                m_TCPComm.Close();
            }
            // Setting the field to null lets Init_Instance tell later that no connection is open.
            m_TCPComm = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // This list matches the cases handled in ExecuteFunction_Instance; every other
            // function is reported as not supported.
            switch (functionID)
            {
                case Functions.fcClearScreen:
                case Functions.fcTextXY:
                case Functions.fcDeleteTextXY:
                case Functions.fcTextYTime:
                case Functions.fcSetForeColor:
                case Functions.fcCharset:
                case Functions.fcCharset2:
                case Functions.fcShowIDText:
                case Functions.fcDEInit:
                case Functions.fcOSDObjectToggle:
                case Functions.fcOSDObjectOnOff:
                case Functions.fcStartCrawlerControl:
                case Functions.fcSetAppDistanceUnit:
                case Functions.fcMask:
                case Functions.fcToggleColorBW:
                    return ReturnCodes.rcSuccess;
            }
            return ReturnCodes.rcErrorNotSupported;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes rc;
            switch (functionID)
            {
                case Functions.fcClearScreen:
                    // When i3 is positive, the parameterless ClearScreen below runs; it also
                    // re-sends the show command and the text color. Otherwise the overload taking
                    // a bool is called.
                    if (i3 > 0)
                    {
                        rc = ClearScreen();
                    }
                    else
                    {
                        rc = ClearScreen(false);
                    }
                    break;
                case Functions.fcTextXY:
                    // i1 and i2 are the 1-based column and row. i3 is passed as the color mix.
                    rc = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.fcDeleteTextXY:
                    rc = DeleteTextXY(i1, i2, i3);
                    break;
                case Functions.fcTextYTime:
                    rc = WriteTextYTime(i1, i2, s);
                    break;
                case Functions.fcMask:
                    rc = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                case Functions.fcCharset:
                    WriteCharset();
                    rc = ReturnCodes.rcSuccess;
                    break;
                case Functions.fcCharset2:
                    WriteCharset2();
                    rc = ReturnCodes.rcSuccess;
                    break;
                case Functions.fcSetForeColor:
                    rc = SetTextColor(i1, true);
                    break;
                case Functions.fcToggleColorBW:
                    rc = ToggleTextAllBW();
                    break;
                case Functions.fcShowIDText:
                    rc = ShowIDText();
                    break;
                case Functions.fcDEInit:
                    rc = DEInit();
                    break;
                case Functions.fcOSDObjectToggle:
                    // i1 carries the OSDObjects value. Only obTextScreen is acted on; other
                    // objects return rcErrorParameter from ObjectOnOff.
                    rc = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.fcOSDObjectOnOff:
                    rc = ObjectOnOff((OSDObjects)i1, i2 != 0);
                    break;
                case Functions.fcSetAppDistanceUnit:
                    rc = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                case Functions.fcStartCrawlerControl:
                    rc = StartCrawlerControl();
                    break;
                default:
                    rc = ReturnCodes.rcErrorNotSupported;
                    break;
            }
            return rc;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    // The main distance counts as supported only when the HasMainDistance setting
                    // is on, the same condition that BackgroundTask_Instance uses to poll it.
                    if (m_HasMainDistance)
                    {
                        return ReturnCodes.rcSuccess;
                    }
                    return ReturnCodes.rcErrorNotSupported;
                case Values.vlInclinationLongitudinal:
                case Values.vlInclinationTransversal:
                case Values.vlPan:
                case Values.vlTilt:
                case Values.vlPressure:
                case Values.vlCompass:
                    return ReturnCodes.rcSuccess;
            }
            return ReturnCodes.rcErrorNotSupported;
        }

        /// <summary>
        /// Only the main distance can be written, and only when the device is set up to have one.
        /// SetValue_Instance also routes vlDistanceSat, but SetDistance rejects it.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    if (m_HasMainDistance)
                    {
                        return ReturnCodes.rcSuccess;
                    }
                    return ReturnCodes.rcErrorNotSupported;
                default:
                    return ReturnCodes.rcErrorNotSupported;
            }
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double val;
            // The lock keeps the read consistent with the receive handler, which updates these
            // fields under the same lock.
            lock (m_locker)
            {
                // Validity reflects the outcome of the last ACK or data wait, not how old the
                // stored value is. A reading can stay stale while the flag is still true.
                IsValid = (m_ConnectionFlag);
                switch (valueID)
                {
                    case Values.vlDistanceMain:
                        val = m_valDistanceMain;
                        break;
                    case Values.vlDistanceSat:
                        val = m_valDistanceSat;
                        break;
                    case Values.vlInclinationLongitudinal:
                        val = m_valInclinationL;
                        break;
                    case Values.vlInclinationTransversal:
                        val = m_valInclinationT;
                        break;
                    case Values.vlPan:
                        // Pan and tilt are whole degrees decoded from signed 16-bit replies, so
                        // the returned double has no fraction.
                        val = (int)m_valPan;
                        break;
                    case Values.vlTilt:
                        val = (int)m_valTilt;
                        break;
                    case Values.vlPressure:
                        val = m_valPressure;
                        break;
                    case Values.vlCompass:
                        val = m_valCompass;
                        break;
                    default:
                        // Unknown value IDs return the marker -999999 and are always reported as
                        // invalid.
                        val = -999999;
                        IsValid = false;
                        break;
                }
            }
            return val;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Pan and tilt are in degrees and pressure in millibar. Distances and inclinations
            // fall through to "other".
            switch (valueID)
            {
                case Values.vlPan:
                case Values.vlTilt:
                    return MeasuringUnits.degree;
                case Values.vlPressure:
                    return MeasuringUnits.mbar;
            }
            return MeasuringUnits.other;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    return SetDistance(value, false);
                case Values.vlDistanceSat:
                    return SetDistance(value, true);
            }
            return ReturnCodes.rcErrorNotSupported;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Only the text screen is supported. It can be switched and toggled but not positioned
            // or reformatted, and every other object returns the defaults of a new
            // ObjectTableEntry.
            ObjectTableEntry ote = new ObjectTableEntry(objectID);
            if (objectID == OSDObjects.obTextScreen)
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
                // Width and height are the 20 by 11 screen constants. Color support is checked per
                // color through TestTextColor, which returns 1 or 0.
                case Functions.fcQueryFeatureMaxTextWidth:
                    return cScreenWidth;
                case Functions.fcQueryFeatureMaxTextHeight:
                    return cScreenHeight;
                case Functions.fcQueryFeatureForeColorSupported:
                    return TestTextColor(i1);
                case Functions.fcQueryFeatureAppCrawlerSupported:
                    return 1;
            }
            return 0;
        }

        internal override string GetDeviceID()
        {
            // Both version parts are empty until the background task has received the 0xfe and
            // 0xff replies.
            return "HW: " + m_VersionInfoHW + ", SW: " + m_VersionInfoSW;
        }


        /// <summary>
        /// Each case sends one or two telegrams and waits for each ACK in turn. The wait result is
        /// not checked: a timeout clears m_ConnectionFlag and is logged, and the method still
        /// returns rcSuccess.
        /// </summary>
        internal override ReturnCodes ExecuteCrawlerCommand(ValvaRiaCOMM.CrawlerUICommands cmd, int i1, int i2, object o1, object o2)
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "ExecuteCrawlerCommand", "cmd: " + cmd.ToString());
            }
            byte[] data;
            switch (cmd)
            {
                case ValvaRiaCOMM.CrawlerUICommands.CamRotateACW:
                    // Command 0x23 takes one speed byte. A low value turns one way and 0xff minus
                    // the speed turns the other way, so i1 = 50 sends 50 for ACW and 205 for CW.
                    data = new byte[] { (byte)i1 };
                    SendDataToServer(0x23, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamRotateCW:
                    data = new byte[] { (byte)(0xff - i1) };
                    SendDataToServer(0x23, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamRotateStop:
                    data = new byte[] { 0x00 };
                    SendDataToServer(0x23, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamRotateHome:
                    // Group 2 on command 0x22 sets an absolute pan position. Two zero bytes give
                    // position 0.
                    data = new byte[] { 0, 0 };
                    SendDataToServer(0x22, 2, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamTiltUp:
                    data = new byte[] { (byte)(0 + i1) };
                    SendDataToServer(0x25, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamTiltDown:
                    data = new byte[] { (byte)(0xff - i1) };
                    SendDataToServer(0x25, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamTiltStop:
                    data = new byte[] { 0x00 };
                    SendDataToServer(0x25, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamTiltHome:
                    data = new byte[] { 0, 0 };
                    SendDataToServer(0x24, 2, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamMoveHome:
                    data = new byte[] { 0, 0 };
                    // Pan home is sent and acknowledged before tilt home, so the two telegrams
                    // never overlap on the single ACK flag.
                    SendDataToServer(0x22, 2, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    data = new byte[] { 0, 0 };
                    SendDataToServer(0x24, 2, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.CamMoveRectangularClock:
                    byte[] tiltBytes, panBytes;
                    // i1 is a clock position: 0, 3, 6 and 9 pick preset pan and tilt pairs of 0 or
                    // ±90, and any other value moves to 0 and 0.
                    switch (i1)
                    {
                        case 0:
                            tiltBytes = BitConverter.GetBytes((Int16)(90));
                            panBytes = BitConverter.GetBytes((Int16)(0));
                            break;
                        case 3:
                            tiltBytes = BitConverter.GetBytes((Int16)(90));
                            panBytes = BitConverter.GetBytes((Int16)(-90));
                            break;
                        case 6:
                            tiltBytes = BitConverter.GetBytes((Int16)(-90));
                            panBytes = BitConverter.GetBytes((Int16)(0));
                            break;
                        case 9:
                            tiltBytes = BitConverter.GetBytes((Int16)(90));
                            panBytes = BitConverter.GetBytes((Int16)(90));
                            break;
                        default:
                            tiltBytes = BitConverter.GetBytes((Int16)(0));
                            panBytes = BitConverter.GetBytes((Int16)(0));
                            break;
                    }
                    // BitConverter gives the low byte first on a little-endian host, so [1] then
                    // [0] sends the high byte first. For example, pan -90 (0xFFA6) goes out as
                    // 0xFF, 0xA6.
                    data = new byte[] { panBytes[1], panBytes[0] };
                    SendDataToServer(0x22, 2, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    data = new byte[] { tiltBytes[1], tiltBytes[0] };
                    SendDataToServer(0x24, 2, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.ZoomIn:
                    // Zoom command 0x11 uses 100 for in, 155 (0xff - 100) for out and 0 for stop,
                    // the same direction scheme as pan and tilt.
                    data = new byte[] { 100 };
                    SendDataToServer(0x11, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.ZoomOut:
                    data = new byte[] { 155 };
                    SendDataToServer(0x11, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.ZoomStop:
                    data = new byte[] { 0 };
                    SendDataToServer(0x11, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.Iris:
                    // i1 is cast to byte, so only its low 8 bits are sent; 300 would go out as 44.
                    data = new byte[] { (byte)i1 };
                    SendDataToServer(0x1c, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.Shutter:
                    data = new byte[] { (byte)i1 };
                    SendDataToServer(0x18, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;

                case ValvaRiaCOMM.CrawlerUICommands.Focus:
                    // Focus has no speed: any positive i1 sends 0x64, any negative one 0x9b, and
                    // zero stops.
                    data = new byte[] { (i1 == 0) ? (byte)0 : (i1 > 0) ? (byte)0x64 : (byte)0x9b };
                    SendDataToServer(0x13, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUICommands.FocusAutoOneShot:
                    data = new byte[] { 1 };
                    // Command 20 is decimal, that is 0x14.
                    SendDataToServer(20, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                default:
                    // Unsupported commands are logged as warnings and return without sending
                    // anything.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "ExecuteCrawlerCommand", "command not supported: " + cmd.ToString());
                    return ReturnCodes.rcErrorNotSupported;
            }
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// Fixed limits: pan/tilt speed 10 to 100 with default 50, and main light 0 to 100 with
        /// default 0. Other values report -1 for all three.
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
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "GetCrawlerValueRange", "value not supported: " + val.ToString());
                    return ReturnCodes.rcErrorNotSupported;
            }
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// Each read sends a query and blocks for up to about 1 s (500 ms ACK plus 500 ms data).
        /// The value comes from the field the receive handler filled in.
        /// </summary>
        internal override double GetCrawlerValue(ValvaRiaCOMM.CrawlerUIValues val, out bool isValid)
        {
            double value = 0;
            switch (val)
            {
                case ValvaRiaCOMM.CrawlerUIValues.MainLight:
                    // If the reply does not arrive in time, isValid is false and the value
                    // returned is whatever was stored before.
                    isValid = queryData(0x26, cTimeoutResponse);
                    value = m_valLightIntensity;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.ExposureMode:
                    isValid = queryData(0x17, cTimeoutResponse);
                    value = m_valExposureMode;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.DigitalZoom:
                    isValid = queryData(0x12, cTimeoutResponse);
                    value = m_valDigitalZoom;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureEnhancement:
                    isValid = queryData(0x2b, cTimeoutResponse);
                    value = m_valPictureEnhancement;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureFlip:
                    isValid = queryData(0x1a, cTimeoutResponse);
                    value = m_valPictureFlip;
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.LaserPower:
                    isValid = queryData(0x2c, cTimeoutResponse);
                    value = m_valLaserPower;
                    break;

                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "GetCrawlerValue", "value not supported: " + val.ToString());
                    isValid = false;
                    return 0;
            }
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "GetCrawlerValue", "val: " + val.ToString() + ", " + value.ToString());
            }
            return value;
        }

        /// <summary>
        /// Each write sends one telegram and waits for its ACK. As with crawler commands, a timeout
        /// does not change the rcSuccess result.
        /// </summary>
        internal override ReturnCodes SetCrawlerValue(ValvaRiaCOMM.CrawlerUIValues val, double value)
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Information, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "SetCrawlerValue", "val: " + val.ToString() + ", " + value.ToString());
            }
            byte[] data;
            switch (val)
            {
                case ValvaRiaCOMM.CrawlerUIValues.MainLight:
                    data = new byte[1];
                    // The light level is cast to byte, so the 0 to 100 range from
                    // GetCrawlerValueRange passes unchanged.
                    data[0] = (byte)value;
                    SendDataToServer(0x26, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.ExposureMode:
                    data = new byte[1];
                    data[0] = (byte)value;
                    // These settings use group 0x02, while MainLight and LaserPower use group 0.
                    SendDataToServer(0x17, 0x02, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.DigitalZoom:
                    data = new byte[1];
                    // Any nonzero value switches the feature on (1) and zero switches it off.
                    data[0] = (byte)((value == 0) ? 0x00 : 0x01);
                    SendDataToServer(0x12, 0x02, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureEnhancement:
                    data = new byte[1];
                    data[0] = (byte)((value == 0) ? 0x00 : 0x01);
                    SendDataToServer(0x2b, 0x02, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.PictureFlip:
                    data = new byte[1];
                    // Only exactly 1 turns the flip on; any other value, such as 2 or 0.5, sends
                    // 0.
                    data[0] = (byte)((value == 1) ? 0x01 : 0x00);
                    SendDataToServer(0x1a, 0x02, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                case ValvaRiaCOMM.CrawlerUIValues.LaserPower:
                    data = new byte[1];
                    // The level is bucketed into four steps: above 80 sends 3, above 70 sends 2,
                    // above 40 sends 1, and otherwise 0. For example, 75 sends 2 and 80 also sends
                    // 2.
                    if (value > 80) { data[0] = 0x03; }
                    else { if (value > 70) { data[0] = 0x02; } else { if (value > 40) { data[0] = 0x01; } else { data[0] = 0x00; } } };
                    SendDataToServer(0x2c, 0, data, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                    break;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "SetCrawlerValue", "value not supported: " + val.ToString());
                    return ReturnCodes.rcErrorNotSupported;
            }
            return ReturnCodes.rcSuccess;
        }



        /// <summary>
        /// Only one dialog exists at a time. A second call brings the open dialog to the front
        /// instead of creating another.
        /// </summary>
        private ReturnCodes StartCrawlerControl() //this function is called when the video dialog is started
        {
            if (m_UserInterface != null)
            {
                m_UserInterface.BringToFront();
                return ReturnCodes.rcSuccess;
            }
            
            m_UserInterface = new UIDevice_KWPT90(this);
            m_UserInterface.FormClosed += m_UserInterface_FormClosed;
            // The window that is active at this moment becomes the dialog's owner.
            IntPtr iptMainWindow = clsWinAPI.GetActiveWindow();
            m_UserInterface.Show(new clsIWin32Window(iptMainWindow));
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// Disposing the dialog and clearing the field lets the next StartCrawlerControl call
        /// create a new one.
        /// </summary>
        void m_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }


        /// <summary>
        /// Only writes a log entry when logging is on; nothing is sent to the device.
        /// </summary>
        private ReturnCodes DEInit()
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.InformationChamber, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "DEInit", "");
            }
            return ReturnCodes.rcSuccess;
        }


        /// <summary>
        /// Clears the screen, then writes the version strings at column 1 on rows 2 and 3. Both are
        /// empty if the version replies have not arrived yet.
        /// </summary>
        private ReturnCodes ShowIDText()
        {
            ClearScreen();
            WriteTextXY(1, 2, 0, "HW: " + m_VersionInfoHW, false);
            WriteTextXY(1, 3, 0, "SW: " + m_VersionInfoSW, false);
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// Sends clear (0x88), then the show command (0x80) if the overlay is on, then re-applies
        /// the stored text color to all rows without saving it, so a clear keeps the visible state
        /// and color.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.InformationChamber, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "ClearScreen", "");
            }
            SendDataToServer(0x88, 0, null, m_TelNo); m_TelNo++;
            waitForACK(cTimeoutACK);
            if (m_bStateScreen)
            {
                SendDataToServer(0x80, 0, null, m_TelNo); m_TelNo++;
                waitForACK(cTimeoutACK);
            }
            SetTextColor(m_TextColor, false);
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// The device writes whole rows from column 0, so X becomes leading spaces and the row
        /// number goes in the first payload byte. X must be at least 1, because X = 0 becomes -1
        /// and new string(' ', -1) throws.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // Rows above 11 are ignored and still report success.
            if (Y > cScreenHeight)
                return ReturnCodes.rcSuccess;
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Example: X = 3, Y = 2, "AB" becomes X = 2, Y = 1 and the text "  AB". Anything past
            // 20 characters, including the padding, is cut off.
            Text = new string(' ', X) + Text;
            if (Text.Length > cScreenWidth)
            {
                Text = Text.Substring(0, cScreenWidth);
            }

            // The payload is the row byte, the encoded text and a trailing zero byte. For "  AB"
            // that is 6 bytes: 1, ' ', ' ', 'A', 'B', 0.
            byte[] dataArr = new byte[Encoding.Default.GetByteCount(Text) + 2];
            Encoding.Default.GetBytes(Text, 0, Text.Length, dataArr, 1);
            dataArr[0] = (byte)(Y);
            dataArr[dataArr.Length - 1] = (byte)0x00;
            SendDataToServer(0x98, 0x2, dataArr, m_TelNo); m_TelNo++;
            waitForACK(cTimeoutACK);

            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// Deleting writes Length spaces at the same position. Because rows are written whole from
        /// column 0, this also blanks everything to the left on that row.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }


        /// <summary>
        /// Sends command 0x92 once per row with payload [row, 0, color code, 0]. Each send waits
        /// for its ACK, so a silent device can block here about 11 × 500 ms.
        /// </summary>
        private ReturnCodes SetTextColor(int colorIndex, bool saveInSettings)
        {
            byte[] dataArr = new byte[4];
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.InformationChamber, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "SetTextColor", "");
            }
            m_TextColor = colorIndex;
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName);
            }
            // Example: ConsoleColor.Blue becomes code 6, and rows 0 to 10 each receive [row, 0, 6,
            // 0].
            for (int i = 0; i < cScreenHeight; i++)
            {//set color for all rows
                dataArr[0] = (byte)i;
                dataArr[2] = (byte)TranslateColor(colorIndex); 
                SendDataToServer(0x92, 0x2, dataArr, m_TelNo); m_TelNo++;
                waitForACK(cTimeoutACK);
            }
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// White switches to Blue and any other color switches to White. The change is not saved in
        /// settings.
        /// </summary>
        private ReturnCodes ToggleTextAllBW()
        {
            return SetTextColor((m_TextColor == (int)ConsoleColor.White) ? (int)ConsoleColor.Blue : (int)ConsoleColor.White, false);
        }

        /// <summary>
        /// For objects other than the text screen the state is set to false, but ObjectOnOff then
        /// rejects them with rcErrorParameter.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool newState;
            if (obj == OSDObjects.obTextScreen)
            {
                newState = !m_bStateScreen;
            }
            else
            {
                newState = false; 
            }
            return ObjectOnOff(obj, newState);
        }

        /// <summary>
        /// Stores the new state before sending 0x80 (show) or 0x81 (hide), so ClearScreen follows
        /// it even if the ACK times out.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            if (obj == OSDObjects.obTextScreen)
            {
                m_bStateScreen = bState;
                if (bState)
                {
                    SendDataToServer(0x80, 0x0, null, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                }
                else
                {
                    SendDataToServer(0x81, 0x0, null, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                }
            }
            else
            {
                return ReturnCodes.rcErrorParameter;
            }
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// Satellite distance is never supported, and the main distance only when configured. The
        /// value is converted from the app unit to the device unit before sending.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
            {
                return ReturnCodes.rcErrorNotSupported;
            }
            if (!m_HasMainDistance)
            {
                return ReturnCodes.rcErrorNotSupported;
            }

            AdjustDistanceFromAppUnit(ref newDistance);

            // The distance is sent as a 4-byte float. Reversing the BitConverter bytes puts the
            // most significant byte first on a little-endian host, the same order the 0x34 reply
            // is decoded in.
            byte[] dataArr = BitConverter.GetBytes((Single)newDistance);
            Array.Reverse(dataArr);


            byte cmd = 0x34;
            // The value goes out without waiting for an ACK, so m_ConnectionFlag is not updated by
            // this call.
            SendDataToServer(cmd, 0x1, dataArr, m_TelNo); m_TelNo++;
            return ReturnCodes.rcSuccess;
        }

        /// <summary>
        /// Accepts the seven ConsoleColor values that TranslateColor maps to their own codes,
        /// returning 1 for those and 0 for anything else.
        /// </summary>
        private int TestTextColor(int i1)
        {
            ConsoleColor cC = (ConsoleColor)i1;

            switch (cC)
            {
                case ConsoleColor.White:
                case ConsoleColor.Blue:
                case ConsoleColor.Green:
                case ConsoleColor.Cyan:
                case ConsoleColor.Red:
                case ConsoleColor.Magenta:
                case ConsoleColor.Yellow:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps ConsoleColor to the device codes 0 to 6, from White (0) to Blue (6). Unknown colors
        /// fall back to 0, the same code as White.
        /// </summary>
        private int TranslateColor(int ColorIndex)
        {
            switch ((ConsoleColor)ColorIndex)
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
        /// Builds one frame and hands it to the TCP layer. telNo is not written into the frame.
        /// </summary>
        void SendDataToServer(byte cmd, byte group, byte[] data, int telNo)
        {
            byte[] SendData;
            if ((data != null) && (data.Length > 0))
            {
                // The length MSB is always sent as 0, and only the low 8 bits of the payload
                // length go into the LSB.
                byte[] header = { STX, cmd, group, (byte)(data.Length & 0xff) /*LSB*/, 0 /*MSB*/ };
                SendData = new byte[header.Length + data.Length + 1/*ETX*/];
                Buffer.BlockCopy(header, 0, SendData, 0, header.Length);
                Buffer.BlockCopy(data, 0, SendData, header.Length, data.Length);
                SendData[SendData.Length - 1] = 0x03; //ETX
            }
            else
            {
                // With no payload the frame is six bytes: STX, command, group, zero length and
                // ETX. Queries and screen commands use this form.
                SendData = new byte[] { STX, cmd, group, 0, 0, ETX };
            }
            // The ACK flag is cleared before sending, so an ACK that arrives before waitForACK
            // starts polling is still counted for this telegram.
            m_ResponseFound = false;
            m_TCPComm.SendDataToServer(SendData);
        }


        private void m_TCPComm_evTimeout()
        {
        }

        /// <summary>
        /// Each query is sent only when its due tick has passed, and its next due time is set
        /// before sending, so a failed query is not retried until its interval has run out again.
        /// Replies are decoded later by the receive handler; only the ACK is awaited here.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                if (m_HasMainDistance)
                {
                    // The subtraction is unchecked, so the due test also holds across tick count
                    // wraparound. Example: a due time of 1250 gives -150 at tick 1100, which is
                    // not due, and 1 at tick 1251, which is due.
                    if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                    {
                        m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                        SendDataToServer(0x34, 0x01, null, m_TelNo); m_TelNo++;
                        waitForACK(cTimeoutACK);
                    }
                }
                // Distance and inclination queries run even while m_ConnectionFlag is false. An
                // ACK to either sets the flag again, which re-enables the gated queries on the
                // next call. While the device is silent, each call can block about 1 s.
                if (unchecked(TickCount - m_GetInclinationsTimer) > 0)
                {
                    m_GetInclinationsTimer = TickCount + cInclinationsQueryTime;
                    SendDataToServer(0xfb, 0x01, null, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                }
                if (unchecked(TickCount - m_GetCompasssTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetCompasssTimer = TickCount + cCompassQueryTime;
                    SendDataToServer(0x30, 0x01, null, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                }
                if (unchecked(TickCount - m_GetPressureTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetPressureTimer = TickCount + cPressureQueryTime;
                    SendDataToServer(0x29, 0x01, null, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                }
                if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetPanTimer = TickCount + cPanQueryTime;
                    SendDataToServer(0x22, 0x01, null, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                }
                if (unchecked(TickCount - m_GetTiltTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetTiltTimer = TickCount + cTiltQueryTime;
                    SendDataToServer(0x24, 0x01, null, m_TelNo); m_TelNo++;
                    waitForACK(cTimeoutACK);
                }
                // Version info is queried once per second until both strings are non-empty, and
                // not again after that.
                if (m_VersionInfoHW.Length == 0 || m_VersionInfoSW.Length == 0)
                {
                    if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag)
                    {
                        m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                        SendDataToServer(0xfe, 0x01, null, m_TelNo); m_TelNo++;
                        waitForACK(cTimeoutACK);
                        SendDataToServer(0xff, 0x01, null, m_TelNo); m_TelNo++;
                        waitForACK(cTimeoutACK);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from sending are logged and swallowed, so one failing call does not
                // stop later background calls.
                clsLogging.WriteException(enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        private void m_TCPComm_evTelegramSent(int TelegramID, int UniqueID)
        {
        }


        /// <summary>
        /// Busy-waits in 4 ms steps until the receive handler sees an ACK byte, or until the
        /// timeout (in ValvaRiaCOMM.msTimer milliseconds) passes. The result also drives
        /// m_ConnectionFlag, which GetValue reports as validity. The flag is reset in
        /// SendDataToServer before the telegram goes out, so an early ACK is still seen here.
        /// </summary>
        private bool waitForACK(int WaitForACKTime)
        {
            // Example: if msTimer is 10000 and the wait is 500 ms, the loop gives up once msTimer
            // passes 10500.
            int timeout = ValvaRiaCOMM.msTimer + WaitForACKTime;
            while (!m_ResponseFound)
            {
                if (ValvaRiaCOMM.msTimer > timeout)
                {
                    // error timeout
                    m_ConnectionFlag = false;
                    m_Timeouts++;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "waitForACK", "timeout");
                    return false;
                }
                System.Threading.Thread.Sleep(4);
            }
            m_ConnectionFlag = true;
            return true;
        }

        /// <summary>
        /// Sends a group 0x01 query for cmd and waits for its reply. m_WaitCmd is set before the
        /// query goes out, so a reply that arrives before the wait starts is still seen. cmd must
        /// not be 0, because 0 means "not waiting".
        /// </summary>
        private bool queryData(byte cmd, int responseTimeout)
        {
            m_WaitCmd = cmd;
            SendDataToServer(cmd, 0x01, null, m_TelNo); m_TelNo++;
            return waitForData(responseTimeout);
        }

        /// <summary>
        /// Waits first for the ACK and then for the group 0x01 frame whose command equals
        /// m_WaitCmd. The ACK wait sets the flag, but only the data wait decides the return value.
        /// </summary>
        private bool waitForData(int responseTimeout)
        {
            // The ACK wait result is ignored. Only the data wait decides the return value and the
            // final state of m_ConnectionFlag.
            waitForACK(cTimeoutACK);
            // The data timeout starts after the ACK wait ends, so the total wait can reach the ACK
            // time plus the response time.
            int timeout = ValvaRiaCOMM.msTimer + responseTimeout;
            while (m_WaitCmd != 0)
            {
                if (ValvaRiaCOMM.msTimer > timeout)
                {
                    // error timeout
                    m_WaitCmd = 0;
                    m_ConnectionFlag = false;
                    m_Timeouts++;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "waitForData", "timeout");
                    return false;
                }
                System.Threading.Thread.Sleep(4);
            }
            m_ConnectionFlag = true;
            return true;
        }

        /// <summary>
        /// Called once per received byte. Parsing state is kept in fields, so a frame split across
        /// several network reads is still put back together correctly.
        /// </summary>
        private void m_TCPComm_evByteArrived(byte bin)
        {
            int recState = m_RecState;
            switch (recState)
            {
                case 0:
                    // An ACK only counts while no frame is being parsed. ACK-valued bytes inside a
                    // frame's header or payload are taken as data.
                    if (bin == ACK)
                    {
                        m_ResponseFound = true;
                    }
                    else
                    {
                        if (bin == STX)
                        {
                            m_RecState = 1;
                        }
                    }
                    break;
                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2:
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;
                case 3:
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;
                case 4:
                    m_RecDataLen |= (bin << 8);
                    m_RecDataIndex = 0;
                    // Example: length bytes 0x08 and 0x00 give 8, which fits and starts payload
                    // collection. A length of 0, or above 120 such as 0x79 (121), returns to state
                    // 0, and the following payload bytes are then scanned as if between frames.
                    if (m_RecDataLen == 0 || m_RecDataLen > m_RecData.Length)
                    {
                        m_RecState = 0; //frame does not fit the receive buffer, look again for STX
                    }
                    else
                    {
                        m_RecState = 5;
                    }
                    break;
                case 5:
                    // The frame is complete once the declared number of payload bytes is in. The
                    // ETX after it is not checked here.
                    m_RecData[m_RecDataIndex++] = bin;
                    if (m_RecDataIndex == m_RecDataLen)
                    {
                        // Only group 0x01 frames, the replies to queries, update values. Frames of
                        // other groups are read and discarded.
                        if (m_RecGrp == 0x01)
                        {
                            lock (m_locker)
                            {
                                switch (m_RecCmd)
                                {
                                    case 0x12:
                                        m_valDigitalZoom = m_RecData[0];
                                        break;
                                    case 0x17:
                                        m_valExposureMode = m_RecData[0];
                                        break;
                                    case 0x1a:
                                        m_valPictureFlip = m_RecData[0];
                                        break;
                                    case 0x22:
                                        // 16-bit values arrive high byte first. For example,
                                        // payload 0xFF, 0xA6 becomes bb = 0xA6, 0xFF, which reads
                                        // as -90 on a little-endian host.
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
                                    case 0x34:
                                        // Four payload bytes are reversed into a float, then
                                        // converted from the device unit to the app's distance
                                        // unit.
                                        bb[0] = m_RecData[3];
                                        bb[1] = m_RecData[2];
                                        bb[2] = m_RecData[1];
                                        bb[3] = m_RecData[0];
                                        m_valDistanceMain = BitConverter.ToSingle(bb, 0);
                                        //adjust units from meter to app default unit
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        break;
                                    case 0xfb://get inclinations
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
                                    case 0xfe://get hardware info
                                        // The last payload byte is left out of the string, so a
                                        // 5-byte payload gives 4 characters.
                                        m_VersionInfoHW = m_encoding.GetString(m_RecData, 0, (int)m_RecDataLen - 1);
                                        break;
                                    case 0xff://get software info
                                        m_VersionInfoSW = m_encoding.GetString(m_RecData, 0, (int)m_RecDataLen - 1);
                                        break;
                                    case 0x2a:
                                        break;
                                    default:
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.InformationChamber, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "m_TCPComm_evByteArrived", "Unknown group1 data: cmd 0x" + m_RecCmd.ToString("X"));
                                        break;
                                }
                                // This is done inside the lock after the value is stored, so
                                // waitForData returns only once the new value can be read.
                                if (m_RecCmd == m_WaitCmd)
                                {
                                    m_WaitCmd = 0;
                                }
                            }
                        }
                        // Returning to state 0 leaves the trailing ETX to be seen as a plain byte,
                        // which state 0 ignores because it is neither ACK nor STX.
                        m_RecState = 0;
                    }
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }

        /// <summary>
        /// Counts a timeout, marks the connection lost under the lock and resets the parser, so the
        /// next byte is looked at as a possible frame start.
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
        /// Restarts the stopwatch whose elapsed time cs_evByteArrived logs as the response time.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();
        }



        /// <summary>
        /// When the state matches the ACK value, this handler marks the response under the lock,
        /// resets the counters and returns to state 0; any other non-zero state also goes back to
        /// 0.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    break;
                case ACK:
                    lock (m_locker)
                    {
                        m_ConnectionFlag = true;
                        m_RecCmd = bin;
                        cs.ResponseFound = true;
                        m_RecState = 0; //start looking again for STX
                        m_RecDataIndex = 0;
                        m_RecDataIndex++; //inc because of STX
                        m_RecChkSum = 0;
                        m_RecChkSum++; //inc because of STX
                        m_RecDataLen = 0;
                        m_RecDataLen++; //inc because of STX
                    }
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.InformationChamber, enmClassTypes.ctFrameGrabberDevice, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    }
                    break;
                default:
                    m_RecState = 0; //start looking again for STX
                    break;
            }
        }
    }
}
