/*
 * Controls a camera crawler system over four channels. Two TCP links carry short checksummed
 * binary command frames to a crawler unit and a cable reel, and return status frames from each.
 * HTTP requests set the camera's text overlay, clock, zoom and focus. A serial link receives panel
 * state frames. The framework calls PreInit_Instance and Init_Instance to read settings and open
 * the links, then routes its Functions and Values through ExecuteFunction_Instance and
 * GetValue_Instance. Per-link byte parsers decode complete frames under m_locker, and
 * BackgroundTask_Instance detects silent links and refreshes the distance text.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// One instance owns the two TCP links, the serial panel link and all overlay state. Each
    /// command method builds its frame from scratch and queues it, so commands depend on each other
    /// only through the overlay fields and the distance offset.
    /// </summary>
    class Device_Easysight_robot : DeviceBase
    {
        private const string CLASS_NAME = "Device_Easysight_robot";

        /// <summary>
        /// QueryFeature_Instance reports these to callers as the text grid size: 65 columns by 30
        /// lines.
        /// </summary>
        private const int cScreenWidth = 65;
        private const int cScreenHeight = 30;
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = -1;

        private const int cTimeoutACK = 500;
        /// <summary>
        /// BackgroundTask_Instance treats a link as timed out once it has delivered no complete
        /// status frame for longer than this many milliseconds.
        /// </summary>
        private const int cTimeoutResponse = 2000;

        /// <summary>
        /// Guards the decoded readings and m_ConnectionFlag, and is held while a whole frame is
        /// decoded, so GetValue_Instance never returns values mixed from two frames.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Serializes SendHTTPRequest so overlay, clock and lens requests reach the camera one at a
        /// time.
        /// </summary>
        private readonly object m_lockerHTTP = new object();

        /// <summary>
        /// The single control window, or null when none is open; m_UserInterface_FormClosed resets
        /// it.
        /// </summary>
        private DevUI.UIDevice_Easysight m_UserInterface = null;

        /// <summary>
        /// Link to the reel unit, whose status frames carry 13 payload bytes after the two start
        /// bytes. Reel move, reel speed and wheel selection commands are sent here.
        /// </summary>
        private clsNetworkTCP m_TCPCommReel = null;
        /// <summary>
        /// Holds one reel frame's payload; index 0 is the first byte after the 0x55 0xAA start
        /// pair.
        /// </summary>
        private byte[] m_RecDataReel = new byte[120];
        /// <summary>
        /// Receiver state: 0 waits for 0x55, 1 waits for 0xAA, 2 collects payload bytes.
        /// </summary>
        private int m_RecStateReel;
        private int m_RecDataLenReel;
        private int m_RecChkSumReel;
        private int m_RecDataIndexReel;
        /// <summary>
        /// Restarted on every complete reel frame and on every timeout, so its elapsed time is the
        /// silence since the last of these.
        /// </summary>
        private Stopwatch m_ResponseTimerReel = new Stopwatch();

        /// <summary>
        /// Link to the crawler unit, whose status frames carry 38 payload bytes. Camera, light,
        /// movement, laser, wiper and heater commands are sent here.
        /// </summary>
        private clsNetworkTCP m_TCPCommCrawler = null;
        private byte[] m_RecDataCrawler = new byte[120];
        private int m_RecStateCrawler;
        private int m_RecDataLenCrawler;
        private int m_RecChkSumCrawler;
        private int m_RecDataIndexCrawler;
        private Stopwatch m_ResponseTimerCrawler = new Stopwatch();

        //
        // car positions
        // m_RecDataReel[@] values
        //
        private double m_valDistanceMain = 0;
        /// <summary>
        /// Set by SetDistance and added to m_valDistanceMain in GetValue_Instance. The device's own
        /// count keeps running while callers see a rebased distance.
        /// </summary>
        private double m_valDistanceMainOffset = 0;
        /// <summary>
        /// A percent slope, derived from the degree value in the crawler frame as tan × 100.
        /// </summary>
        private double m_valInclinationL = 0;
        private double m_valInclinationT = 0;
        private double m_valPressure = 0;

        private double m_valLiftPosition = 0;
        private double m_valTiltPosition = 0;
        /// <summary>
        /// RotateAdjust180 keeps this within -180 to +180 degrees.
        /// </summary>
        private double m_valRotatePosition = 0;      // used to report rotation to Base

        private int m_valBatteryCapacity = 0;
        private UInt32 m_valOperatingTime = 0;

        private int m_CableReelType = 0;            // [?] expecting 1

        private bool m_WheelSelected = false;       // [5] is non-zero when wheels are selected

        //
        // crawler data infos
        // m_RecDataCrawler[@] values

        private byte m_CrawlerType = 0;

        // lift
        private int m_LiftType = 0;
        private double m_LiftPressure = 0;

        // lens
        private int m_LensType = 0;
        private double m_LensPressure = 0;

        private double m_LeftPressure = 0;
        private double m_RightPressure = 0;
        /// <summary>
        /// Bytes 23 to 26 of the crawler frame, read as a big-endian value.
        /// </summary>
        private UInt32 m_LaserData = 0;

        //
        private int m_ReelRawDistance = 0;
        /// <summary>
        /// The unscaled bytes 21 and 22 of the crawler frame, exposed as values so callers can see
        /// the raw tilt and rotation counts.
        /// </summary>
        private int m_TiltRawData = 0;
        private int m_RotateRawData = 0;

        //
        struct OSDElement
        {
            /// <summary>
            /// An element is shown only while its Enabled flag and the Screen state m_bStateScreen
            /// are both true.
            /// </summary>
            public bool Enabled;
            public int Size;
            public int X;
            public int Y;
            public string Text;

            public OSDElement( string text, int x, int y, int size )
            {
                Enabled = true;
                Size = size;
                X = x;
                Y = y;
                Text = text;
            }
        }

        /// <summary>
        /// Tick count at or after which BackgroundTask_Instance may next refresh the distance text.
        /// Each refresh moves it 1000 ticks ahead.
        /// </summary>
        private int m_DistMainUpdateTime = 0;
        private const int cDistMainUpdateTime = 1000;
        /// <summary>
        /// The distance last written to the overlay. The value -999888 does not match a normal
        /// reading, so assigning it forces a rewrite on the next refresh.
        /// </summary>
        private double m_valDistanceMainOSD = -999888;

        /// <summary>
        /// Indexed by the cObjID constants. Slots 0 to 3 are text slots at rows 0, 5, 10 and 15;
        /// slot 4 is the distance slot at row 20. OSDElement is a struct, so fields must be changed
        /// through the array index, because a copy held in a local would leave the array untouched.
        /// </summary>
        private OSDElement[] m_OSDElements = { new OSDElement("",0,0,1),
                                               new OSDElement("",0,5,1),
                                               new OSDElement("",0,10,1),
                                               new OSDElement("",0,15,1),
                                               new OSDElement("Distance",0,20,1),
                                             };

        /// <summary>
        /// Overlay position of the camera's date/time field. ObjectSetPos sets it, and every
        /// UpdateOSD call sends it.
        /// </summary>
        private int m_TimeDateY = 20;
        /// <summary>
        /// The Screen state gates every element and the date/time field. It starts false, so
        /// nothing is shown until the Screen object is switched on.
        /// </summary>
        private bool m_bStateScreen = false;
        private bool m_bStateDateTime = false;
        private int m_TimeDateX = 0;

	    /// <summary>
	    /// Host prefix that SendHTTPRequest joins to each request path.
	    /// </summary>
	    const string http = "http://localhost";

        private const int cNumScreenObjects = 5;

        /// <summary>
        /// WriteTextXY fills slots 0 to 3 and ClearScreen empties them. Slot 4 is written only by
        /// BackgroundTask_Instance and positioned by ObjectSetPos.
        /// </summary>
        private const int cObjIDProjectBar1 = 0;
        private const int cObjIDProjectBar2 = 1;
        private const int cObjIDObservation1 = 2;
        private const int cObjIDObservation2 = 3;
        private const int cObjIDDistMain = 4;

        /// <summary>
        /// GetDeviceID returns this unchanged.
        /// </summary>
        private string m_VersionInfo = "";

        
        /// <summary>
        /// Serial port number for the panel link, read from settings in PreInit_Instance with 0 as
        /// the default.
        /// </summary>
        private int m_ComPort;
        
        /// <summary>
        /// m_Logging gates one info message per command. m_LoggingBK gates the per-frame and
        /// per-telegram messages.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;

        /// <summary>
        /// When set, each reel frame adds 0.01 to the distance instead of decoding it, so the
        /// distance changes on every frame whatever the reel's count is.
        /// </summary>
        private bool m_TestFlag1;

        // Constructor
        public Device_Easysight_robot()
        {
        }

        //
        internal override ReturnCodes PreInit_Instance()
        {
            
            // Reads the per-device settings before Init_Instance opens any link. Fixes text
            // encoding to code page 1252 and declares distances from the device to be in meters.
            m_encoding = Encoding.GetEncoding(1252);

            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_ComPort = Settings.GetDeviceSettingInt(Settings.DevSettings.USBorCOMPort, m_DeviceInfo.InternalName, 0);
            
            m_Logging = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            m_TestFlag1 = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 1);

            return ReturnCodes.NoError;
        }

        //
        internal override ReturnCodes Init_Instance()
        {
            // Any existing link is shut down first, so a repeated Init_Instance never leaves old
            // links with handlers still attached.
            if (m_TCPCommReel != null || m_TCPCommCrawler != null || cs != null)
            {
                Shutdown();
            }

            // Both TCP links use the same port and differ only in address and name.
            m_TCPCommReel = new clsNetworkTCP();
            m_TCPCommCrawler = new clsNetworkTCP();

            cs = new clsSerial();

            ToggleAllowUnsafeHeaderParsing(true);

            IPAddress address;
            int port = 8080;
            
            // Application configuration variables (should be set by manufacturing application installer as device properties)
            if (port < 1)
                port = 8080;

            // The reel address is fixed in code. It is logged unconditionally so the log shows
            // which unit each link targets.
            IPAddress.TryParse("192.168.1.252", out address);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "Using IP address (Cable reeel) " + address.ToString());
            m_TCPCommReel.Init(address, port, "Easysight_robot_Reel");
            // Byte events feed the reel frame parser. Timeout events reset that parser and clear
            // the connection flag.
            m_TCPCommReel.evByteArrived += tcpReel_evByteArrived;
            m_TCPCommReel.evTelegramSent += tcpReel_evTelegramSent;
            m_TCPCommReel.evTimeout += tcpReel_evTimeout;


            IPAddress.TryParse("192.168.1.254", out address);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "Using IP address (Crawler) " + address.ToString());
            m_TCPCommCrawler.Init(address, port, "Easysight_robot_Crawler");
            m_TCPCommCrawler.evByteArrived += tcpCrawler_evByteArrived;
            m_TCPCommCrawler.evTelegramSent += tcpCrawler_evTelegramSent;
            m_TCPCommCrawler.evTimeout += tcpCrawler_evTimeout;

            // reopen for Rev.B panel
            cs.Init(m_ComPort, 19200, Parity.None, 8, StopBits.One, Handshake.None, "easysight panel");
            // Panel frames arrive at 19200 baud, 8 data bits, no parity and one stop bit, and
            // cs_evByteArrived parses them.
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            // Restarting all three timers here makes the two-second silence check count from
            // initialization, not from construction.
            m_csResponseTimer.Restart();

            m_ResponseTimerReel.Restart();
            m_ResponseTimerCrawler.Restart();

            return ReturnCodes.NoError;
        }

        //
        internal override void Shutdown_Instance()
        {
            if (m_TCPCommReel != null)
                m_TCPCommReel.Close();
            m_TCPCommReel = null;
            if (m_TCPCommCrawler != null)
                m_TCPCommCrawler.Close();
            m_TCPCommCrawler = null;

            if (cs != null)
                cs.Close();
            cs = null;
        }

        //
        //
        //
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Lists the functions the device reports as available. Only these return NoError here.
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextXY:
                case Functions.WriteTextYTime:
                case Functions.WriteMask:


                case Functions.ObjectOnOff:
                case Functions.ObjectToggle:
                case Functions.ObjectSetPos:

                case Functions.SetDateAndTime:
                case Functions.SetAppDistanceUnit:

                case Functions.CrawlerControl:

                    return ReturnCodes.NoError;
            }

            return ReturnCodes.InvalidFunction;
        }

        //
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            // Maps each framework function to one private builder. i1, i2, i3 and s carry
            // direction, speed, position or text as each builder expects. Unlisted functions
            // return InvalidFunction.
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // An i3 of zero or less calls the ClearScreen overload with false. A positive
                    // i3 calls the parameterless overload, which empties the four text slots.
                    if (i3 <= 0)
                        return ClearScreen(false);
                    return ClearScreen();
                case Functions.WriteTextXY:
                    return WriteTextXY(i1, i2, i3, s);
                case Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);
                case Functions.WriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);



                case Functions.ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);
                case Functions.ObjectOnOff:
                    // Any non-zero i2 switches the object on.
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));
                case Functions.ObjectSetPos:
                    return ObjectSetPos((OSDObjects)i1, i2, i3);

                case Functions.SetDateAndTime:
                    return SetDateAndTime();
                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                case Functions.CrawlerControl:
                    return StartCrawlerControl();

                // Tilt and rotate receive a direction flag plus i1 as speed. A speed of 0 changes
                // the frame to the stop content.
                case Functions.CameraMoveHome:
                    return CameraMoveHome();

                case Functions.CameraTilt:
                    return CameraTilt(false, i1);
                case Functions.CameraTiltDown:
                    return CameraTilt(true, i1);
                case Functions.CameraRotate:
                    return CameraRotate(false, i1);
                case Functions.CameraRotateCCW:
                    return CameraRotate(true, i1);
                case Functions.CameraSetLightIntensity:
                    return CameraSetLightIntensity(i1);
                case Functions.CameraSetAuxLightIntensity:
                    return CameraSetAuxLightIntensity(i1);
                case Functions.CameraSetLightSource:
                    return CameraSetLightSource(i1);


                case Functions.CrawlerElevatorUpDn:
                    return CrawlerElevatorUpDn(i1, i2);
                case Functions.CrawlerLaserOnOff:
                    return CrawlerLaserOnOff(i1);
                case Functions.CrawlerClutchOnOff:
                    return CrawlerClutchOnOff(i1);
                case Functions.CrawlerWiperOnOff:
                    return WiperOnOff(i1);
                case Functions.CrawlerHeaterOnOff:
                    return HeaterOnOff(i1);

                case Functions.CrawlerMove:
                    return CrawlerMove(i1);
                case Functions.CrawlerTurn:
                    return CrawlerTurn(i1);
                case Functions.CrawlerSetSpeed:
                    return CrawlerSetSpeed(i1);

                case Functions.CrawlerReelMove:
                    return CrawlerReelMove(i1);
                case Functions.CrawlerReelSetSpeed:
                    return CrawlerReelSetSpeed(i1);
                case Functions.CrawlerSetWheelType:
                    return CrawlerSetWheelType(i1);

                //
                case Functions.CameraZoom:
                    return CameraZoom(i1);
                case Functions.CameraFocus:
                    return CameraFocus(i1);
                    
                case Functions.Test1:
                    return Test(1);
                case Functions.Test2:
                    return Test(2);
            }

            return ReturnCodes.InvalidFunction;
        }

        //
        //
        //
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // The values that GetValue_Instance can read; this list matches its cases apart from
            // the default.
            switch (valueID)
            {
                case Values.m_distanceMain:
                case Values.m_inclinationL:
                case Values.m_inclinationT:
                case Values.m_liftPosition:
                case Values.m_tiltPosition:
                case Values.m_rotatePosition:
                case Values.m_battery:
                case Values.m_operatingTime:
                case Values.m_pressure:
                case Values.m_LensPressure:
                case Values.m_LiftPressure:
                case Values.m_TiltRawData:
                case Values.m_RotateRawData:
                    return ReturnCodes.NoError;
            }

            return ReturnCodes.InvalidFunction;
        }

        //
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // Only the main distance can be written. For the satellite distance, SetValue_Instance
            // goes through SetDistance, which returns InvalidFunction.
            if (valueID == Values.m_distanceMain)
                return ReturnCodes.NoError;
            return ReturnCodes.InvalidFunction;
        }

        //
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // Holds m_locker so the value and IsValid both come from the state after the last
            // decoded frame.
            double Value;
            
            lock(m_locker)
            {
                // IsValid is the shared flag that the last frame from either TCP link sets and any
                // TCP timeout clears.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.m_distanceMain:
                        // Example: a raw distance of 12.5 with an offset of -2.5 returns 10.0.
                        Value = m_valDistanceMain + m_valDistanceMainOffset;
                        break;
                    case Values.m_inclinationL: 
                        Value = m_valInclinationL;                        
                        break;
                    case Values.m_inclinationT: 
                        Value = m_valInclinationT;                
                        break;
                    case Values.m_pressure: 
                        Value = m_valPressure;                 
                        break;
                    case Values.m_liftPosition: 
                        Value = m_valLiftPosition;               
                        break;
                    case Values.m_tiltPosition: 
                        Value = m_valTiltPosition;                 
                        break;
                    case Values.m_rotatePosition: 
                        Value = m_valRotatePosition;                
                        break;
                    case Values.m_battery: 
                        Value = m_valBatteryCapacity;               
                        break;
                    case Values.m_operatingTime: 
                        Value = m_valOperatingTime;                
                        break;
                    
                    case Values.m_LensPressure:
                        Value = m_LensPressure;
                        break;
                    case Values.m_LiftPressure:
                        Value = m_LiftPressure;
                        break;
                    //
                    case Values.m_TiltRawData:
                        Value = m_TiltRawData;
                        break;
                    case Values.m_RotateRawData:
                        Value = m_RotateRawData;
                        break;
                    //                    
                    default:
                        // Unknown value IDs return -999999 with IsValid false, even while
                        // connected.
                        Value = -999999;
                        IsValid = false;
                        break;
                }
            }

            return Value;
        }

        //
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Inclinations, distance and the raw tilt and rotate counts fall to the default and
            // report Unknown.
            switch (valueID)
            {
                case Values.m_pressure:
                case Values.m_LensPressure:
                case Values.m_LiftPressure:
                    return MeasuringUnits.bar;

                case Values.m_tiltPosition:
                case Values.m_rotatePosition:
                    return MeasuringUnits.degree;

                case Values.m_battery:
                    return MeasuringUnits.percent;

                case Values.m_liftPosition:
                    return MeasuringUnits.mm;

                case Values.m_operatingTime:
                    return MeasuringUnits.NUM;
                default:
                    return MeasuringUnits.Unknown;
            }
        }

        //
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.m_distanceMain:
                    return SetDistance(value, false);
                case Values.m_distanceSat:
                    return SetDistance(value, true);
            }
            return ReturnCodes.InvalidFunction;
        }

        //
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Objects not handled below are returned as the constructor built them.
            ObjectTableEntry entry = new ObjectTableEntry(objectID);

            switch ( objectID )
            {
                case OSDObjects.Screen:
                    entry.Supported = true;    // 'Screen' is a virtual object to allow the device to implement blanking the entire screen
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = false;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;

                    break;
                case OSDObjects.DistMain:
                case OSDObjects.DateTime:
                    entry.Supported = true;    // this object is supported, because the OSD is on/off and formattted via the info bar!
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = true;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;

                    break;
            }

            return entry;
        }

        //
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Unhandled queries return 0.
            switch ( functionID )
            {
                case Functions.QueryScreenWidth:
                    return (cScreenWidth);
                case Functions.QueryScreenHeight:
                    return (cScreenHeight);
                case Functions.QueryMaxObjects:
                    return (2);
            }
            
            return 0;
        }

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }

        /// <summary>
        /// Only one control window exists at a time. A second call brings the open window forward
        /// instead of creating another.
        /// </summary>
        private ReturnCodes StartCrawlerControl()
        {
            if (m_UserInterface != null)
            {
                m_UserInterface.BringToFront();
                return ReturnCodes.NoError;
            }

            m_UserInterface = new DevUI.UIDevice_Easysight(this);
            m_UserInterface.FormClosed += m_UserInterface_FormClosed;

            // The active window becomes the owner of the new window.
            IntPtr handle = clsWinAPI.GetActiveWindow();
            m_UserInterface.Show(new clsIWin32Window(handle));

            return ReturnCodes.NoError;
        }

        private void m_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing the window and clearing the field lets the next StartCrawlerControl build
            // a fresh one.
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }

        /// <summary>
        /// Empties slots 0 to 3 but keeps the distance slot, then resends the whole overlay.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            for (int i = 0; i <= cObjIDObservation2; i++)
            {
                m_OSDElements[i].Text = "";
            }
            UpdateOSD();

            return ReturnCodes.NoError;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset = true)
        {
            // Maps the caller's line to one of the four text slots using
            // m_DisplayLineForProjectBar and m_DisplayLineForObs. Text on any other line is
            // dropped, and the method still returns NoError.
            int ID = -1;

            if (Y == m_DisplayLineForProjectBar)
                ID = cObjIDProjectBar1;
            else if (Y == m_DisplayLineForProjectBar + 1)
                ID = cObjIDProjectBar2;
            else if (Y == m_DisplayLineForObs)
                ID = cObjIDObservation1;
            else if (Y == m_DisplayLineForObs + 1)
                ID = cObjIDObservation2;
            else
                return ReturnCodes.NoError;  // ignore other texts

            if (ID >= 0)
            {

                X = X + cScreenXOffset;
                Y = Y + cScreenYOffset;

                Y *= 5;

                m_OSDElements[ID].X = X;
                m_OSDElements[ID].Y = Y;
                m_OSDElements[ID].Text = Text;

                UpdateOSD();
            }

            return ReturnCodes.NoError;
        }

        /// <summary>
        /// Inverts the object's current state and passes it to ObjectOnOff. For an unsupported
        /// object the state is false, and ObjectOnOff returns ObjectNotSupported.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool state;

            switch (obj)
            {
                case OSDObjects.Screen:
                    state = !m_bStateScreen;
                    break;
                case OSDObjects.DistMain:
                    state = !m_OSDElements[cObjIDDistMain].Enabled;
                    break;
                case OSDObjects.DateTime:
                    state = !m_bStateDateTime;
                    break;
                default:
                    state = false;
                    break;
            }

            return ObjectOnOff(obj, state);
        }

        /// <summary>
        /// Records the state and resends the overlay. The Screen state gates every element in
        /// UpdateOSD, so switching it off hides all text without losing it.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.Screen:
                    m_bStateScreen = bState;
                    break;
                case OSDObjects.DistMain:
                    m_OSDElements[cObjIDDistMain].Enabled = bState;
                    break;
                case OSDObjects.DateTime:
                    m_bStateDateTime = bState;
                    break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }
            
            UpdateOSD();
            return ReturnCodes.NoError;
        }

        /// <summary>
        /// Applies the same offset and ×5 row scaling as WriteTextXY. Only DistMain and DateTime
        /// can be moved.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
			X = X + cScreenXOffset;
			Y = Y + cScreenYOffset;
			
            Y *= 5;

            switch (obj)
            {
                case OSDObjects.DistMain:

                    m_OSDElements[cObjIDDistMain].X = X;
                    m_OSDElements[cObjIDDistMain].Y = Y;

                    break;
                case OSDObjects.DateTime:
                    
                    m_TimeDateX = X;
                    m_TimeDateY = Y;

                	break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }

            UpdateOSD();

            return ReturnCodes.NoError;
        }

        private ReturnCodes SetDateAndTime()
        {
            // Whole seconds since the Unix epoch in UTC. The request sends TimeZone=0 alongside.
            long TimeStamp = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;

            string req = String.Format("/cgi/sys_set?Group=TimeInfo&TimeMethod=0&CameraTime={0}&TimeZone=0", TimeStamp);

            SendHTTPRequest(req);

            return ReturnCodes.NoError;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
                return ReturnCodes.InvalidFunction;

            // Example: the device reports 12.5 and the caller sets 10, giving an offset of -2.5,
            // which later readings keep.
            m_valDistanceMainOffset = newDistance - m_valDistanceMain;
            // Forces BackgroundTask_Instance to redraw. It compares the raw distance, which the
            // new offset leaves unchanged.
            m_valDistanceMainOSD = -999888;

            return ReturnCodes.NoError;
        }

        //--------------------------------------------------------------
        // OSD functions
        //--------------------------------------------------------------
        private void UpdateOSD()
        {
            // Sends the complete overlay state on every call, not only the changed element. It
            // writes five numbered text blocks, Text1 to Text5 from array index + 1, followed by
            // the date/time block.
            string req = "/form/OSDSet?";
            for (int i = 0; i < m_OSDElements.Length; i++)
            {
                int index = i + 1;
                // An element is enabled only when both its own flag and the Screen state are true.
                req += String.Format("Text{0}OSDEnable=", index) + ((m_OSDElements[i].Enabled && m_bStateScreen) ? "1" : "0");
                // The text is URL encoded before it goes into the query string, so spaces, '&'
                // or '=' in it do not change the request the camera receives.
                req += String.Format("&OSD{0}Size={1}&OSD{2}Str={3}&Text{4}OSDX={5}&Text{6}OSDY={7}&",
                    index, m_OSDElements[i].Size, index, Uri.EscapeDataString(m_OSDElements[i].Text ?? ""), index, m_OSDElements[i].X, index, m_OSDElements[i].Y);
            }
            req += String.Format("DTimeOSDX={0}&DTimeOSDY={1}&DTimeOSDSize=1&DTimeOSDEnable=", m_TimeDateX, m_TimeDateY) +
                 ((m_bStateDateTime && m_bStateScreen) ? "1" : "0");
            
            SendHTTPRequest(req);
        }

        /// <summary>
        /// Failures, including HTTP error statuses that GetResponse raises as WebException, are
        /// logged and swallowed. Overlay and lens functions therefore still return NoError.
        /// </summary>
        private void SendHTTPRequest(string url)
        {
            Stopwatch timer = new Stopwatch();
            lock (m_lockerHTTP)
            {
                timer.Start();

                HttpWebResponse response = null;

                
                try
                {
                    string uri = http + url;

                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
                    // Credentials are set both as a NetworkCredential and as an explicit Basic
                    // Authorization header, so the first request carries them without waiting for
                    // a challenge.
                    request.PreAuthenticate = true;
                    request.AuthenticationLevel = System.Net.Security.AuthenticationLevel.MutualAuthRequired;
                    request.Credentials = new System.Net.NetworkCredential("admin", "<password>");

                    log("SendHTTPRequest", "sending: " + uri);

                	string username = "admin";
					string password = "<password>";
					string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
						
					request.ProtocolVersion = HttpVersion.Version11;
					request.KeepAlive = true;
					request.Headers.Add("Authorization", "Basic " + credentials);


                    response = (HttpWebResponse) request.GetResponse();
                    log("SendHTTPRequest", "received ContentType: " + response.ContentType);
                    
                    System.IO.Stream receiveStream = response.GetResponseStream();
                    // The timer starts after the lock is taken, so the logged time excludes any
                    // wait for a previous request.
                    var responseTime = timer.ElapsedMilliseconds;
                    Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                    response.Close();
                    log("SendHTTPRequest", $"response time: {responseTime} ms");
                }
                catch (Exception ex)
                {
                    logException("SendHTTPRequest", ex, "");
                }
            }
        }

        public static bool ToggleAllowUnsafeHeaderParsing(bool enable)
        {
            var assembly = ((Assembly)null);

            if (assembly != null)
            {
                //Use the assembly in order to get the internal type for the internal class
                var type = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (type != null)
                {
                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created allready the property will create it for us.
                    var instance = type.InvokeMember("Section",
                        BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[] { });

                    if (instance != null)
                    {
                        FieldInfo field = type.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (field != (FieldInfo)null)
                        {
                            field.SetValue(instance, enable);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes an Info message every time, whatever m_Logging says.
        /// </summary>
        private void log(string procName, string text)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, procName, text);
        }

        private void logException(string procName, Exception ex, string text)
        {
            clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, procName, text, ex);
        }

        #region Camera Movements
        private ReturnCodes CameraMoveHome()
        {
            // Every command frame is seven bytes: 0x55 0xAA, two selector bytes, a content byte, a
            // zero byte and the checksum that InsertChecksum fills in.
            byte[] data = { 0x55, 0xAA, 0x04, 0x01, 6, 0x00, 0x00 };

            InsertChecksum(data);

            // Checksum here: 0x04 + 0x01 + 6 + 0 = 0x0B goes into the last byte.
            m_TCPCommCrawler.AddTelegramToQueue(data, 0, 0, 6, 0);

            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CameraMoveHome", "");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CameraTilt(bool down, int speed)
        {
            // Content starts at 1 and becomes 2 when down is set. Whenever speed is 0 it becomes
            // 5, overriding the direction; no non-zero speed value is placed in the frame.
            byte[] data = { 0x55, 0xAA, 0x04, 0x01, 1, 0x00, 0x00 };

            if (down)
                data[4] = 0x02;

            if (speed == 0)
                data[4] = 0x05;

            InsertChecksum(data);

            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CameraTilt", $"down: {down}, speed: {speed}%");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CameraRotate(bool ccw, int speed)
        {
            // Content starts at 4 and becomes 3 for ccw; a speed of 0 overrides both with 5.
            byte[] data = { 0x55, 0xAA, 0x04, 0x01, 4, 0x00, 0x00 };

            if (ccw)
                data[4] = 0x03;

            if (speed == 0)
                data[4] = 0x05;

            InsertChecksum(data);

            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CameraRotate", $"ccw: {ccw}, speed: {speed}%");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CameraSetLightIntensity(int intensity)
        {
            byte[] data = { 0x55, 0xAA, 0x03, 0x03, 0x00, 0x00, 0x00 };

            // Scales a percent value to a byte: 100 gives 250 and 40 gives 100. A zero result is
            // raised to 1 below.
            data[4] = (byte)((double)intensity * 2.5d);

            if (data[4] == 0)
                data[4] = 1;

            // Example: intensity 100 gives 0x03 + 0x03 + 250 + 0 = 256, which wraps to a checksum
            // of 0x00.
            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CameraSetLightIntensity", $"intesity: {intensity}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CameraSetAuxLightIntensity(int intensity)
        {
            byte[] data = { 0x55, 0xAA, 0x02, 0x04, 0x00, 0x00, 0x00 };

            // Uses the same ×2.5 scaling as the main light, but a zero intensity is sent as 0.
            data[4] = (byte)((double)intensity * 2.5d);

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CameraSetAuxLightIntensity", $"intesity: {intensity}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CameraSetLightSource(int source)
        {
            byte[] data = { 0x55, 0xAA, 0x03, 0x02, 0x00, 0x00, 0x00 };

            // Source 0 selects content 1; any other source selects content 2.
            data[4] = (byte)((source == 0) ? 0x01 : 0x02);

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CameraSetLightSource", $"source: {source}");

            return ReturnCodes.NoError;
        }

        /// <summary>
        /// Direction 0 sends Stop, 1 sends Zoom=1 and -1 sends Zoom=0. Any other value returns
        /// InvalidValue without sending a request.
        /// </summary>
        private ReturnCodes CameraZoom(int direction)
        {
            string req;
            switch (direction)
            {
                case 0:
                    req = "/cgi/ptz_set?Channel=1&Group=PTZCtrlInfo&Stop=0";
                    break;
                case 1:
                    req = "/cgi/ptz_set?Channel=1&Group=PTZCtrlInfo&Zoom=1";
                    break;
                case -1:
                    req = "/cgi/ptz_set?Channel=1&Group=PTZCtrlInfo&Zoom=0";
                    break;
                default:
                    return ReturnCodes.InvalidValue;
            }
            SendHTTPRequest(req);

            return ReturnCodes.NoError;
        }

        /// <summary>
        /// The mapping runs opposite to the zoom one: 1 sends Focus=0 and -1 sends Focus=1.
        /// Direction 0 sends the same stop request as CameraZoom.
        /// </summary>
        private ReturnCodes CameraFocus(int direction)
        {
            string req;
            switch (direction)
            {
                case 0:
                    req = "/cgi/ptz_set?Channel=1&Group=PTZCtrlInfo&Stop=0";
                    break;
                case 1:
                    req = "/cgi/ptz_set?Channel=1&Group=PTZCtrlInfo&Focus=0";
                    break;
                case -1:
                    req = "/cgi/ptz_set?Channel=1&Group=PTZCtrlInfo&Focus=1";
                    break;
                default:
                    return ReturnCodes.InvalidValue;
            }
            SendHTTPRequest(req);

            return ReturnCodes.NoError;
        }
        #endregion

        #region Control Crawler
        private ReturnCodes CrawlerElevatorUpDn(int UpDn, int speed)
        {
            //0x55, 0xAA, length=0x03, eType=0x01, content=0x01 or 0x02 - Up/Down, content=0x03 speed off

            byte[] data = { 0x55, 0xAA, 0x03, 0x01, 0x01, 0x00, 0x00 };

            // Any non-zero UpDn selects content 2. A speed of 0 then selects 3 whatever the
            // direction is.
            if (UpDn != 0)
                data[4] = 0x02;

            if (speed == 0)
                data[4] = 0x03;

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerElevatorUpDn", $"UpDn: {UpDn}, speed: {speed}%");
            
            return ReturnCodes.NoError;
        }

        private ReturnCodes CrawlerLaserOnOff(int OnOff)
        {
            //0x55, 0xAA, length=0x04, eType=0x02, content=0x01 (on) or 0x02 (off) - Laser ON/OFF

            byte[] data = { 0x55, 0xAA, 0x04, 0x02, 0x01, 0x00, 0x00 };


            // Only exactly 0 sends content 2; any other value sends content 1.
            if (OnOff == 0)
                data[4] = 0x02;

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerLaserOnOff", $"OnOff: {OnOff}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CrawlerClutchOnOff(int OnOff)
        {
            byte[] data = { 0x55, 0xAA, 0x02, 0x02, 0x01, 0x00, 0x00 };


            // Uses the same on/off rule as the laser, with a different selector pair.
            if (OnOff == 0)
                data[4] = 0x02;

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerClutchOnOff", $"OnOff: {OnOff}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CrawlerMove(int direction)
        {
            byte[] data = { 0x55, 0xAA, 0x02, 0x01, 0x01, 0x00, 0x00 };

            // Directions 1 and 2 give contents 1 and 2. Direction 0 and any other value give 5, so
            // CrawlerMove(0) and CrawlerTurn(0) send identical frames.
            switch (direction)
            {
                case 0:
                default:
                    data[4] = 0x05;
                    break;
                case 1:
                    data[4] = 0x01;
                    break;
                case 2:
                    data[4] = 0x02;
                    break;
            }

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerMove", $"direction: {direction}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CrawlerTurn(int direction)
        {
            byte[] data = { 0x55, 0xAA, 0x02, 0x01, 0x01, 0x00, 0x00 };

            // Uses the same frame as CrawlerMove; turning uses contents 3 and 4.
            switch (direction)
            {
                case 0:
                default:
                    data[4] = 0x05;
                    break;
                case 1:
                    data[4] = 0x03;
                    break;
                case 2:
                    data[4] = 0x04;
                    break;
            }

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerTurn", $"direction: {direction}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CrawlerSetSpeed(int speed)
        {
            byte[] data = { 0x55, 0xAA, 0x02, 0x03, 0x00, 0x00, 0x00 };

            // Scales 0 to 100 percent by 2.5 like the light intensity, but a zero result is not
            // raised.
            data[4] = (byte)((double)speed * 2.5d);

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerSetSpeed", $"speed: {speed}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes ScanningUpDown()            // currently not used, but maybe implemented
        {
            // Sends content 7 on the selector pair that CameraMoveHome uses with content 6.
            byte[] data = { 0x55, 0xAA, 0x04, 0x01, 0x07, 0x00, 0x00 };

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "ScanningUpDown", "");

            return ReturnCodes.NoError;
        }

        private ReturnCodes ScanningLeftRight()         // currently not used, but maybe implemented
        {
            byte[] data = { 0x55, 0xAA, 0x04, 0x01, 0x08, 0x00, 0x00 };

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "ScanningLeftRight", "");

            return ReturnCodes.NoError;
        }

        private ReturnCodes WiperOnOff(int OnOff)
        {
            byte[] data = new byte[] { 0x55, 0xAA, 0x04, 0x03, 0x01, 0x00, 0x00 };


            // Only 0 switches off. HeaterOnOff follows the same pattern with a different type
            // byte.
            if (OnOff == 0)
                data[4] = 0x02;

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "WiperOnOff", $"onoff: {OnOff}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes HeaterOnOff(int OnOff)
        {
            byte[] data = { 0x55, 0xAA, 0x04, 0x04, 0x01, 0x00, 0x00 };

            if (OnOff == 0)
                data[4] = 0x02;

            InsertChecksum(data);
            m_TCPCommCrawler.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "HeaterOnOff", $"onoff: {OnOff}");

            return ReturnCodes.NoError;
        }
        #endregion

        #region Control Cable Reel
        private ReturnCodes CrawlerReelMove(int direction)
        {
            // Goes to the reel link. Direction 1 gives content 1, direction 2 gives content 3, and
            // 0 or any other value gives content 2.
            byte[] data = { 0x55, 0xAA, 0x01, 0x01, 0x01, 0x00, 0x00 };

            switch (direction)
            {
                case 0:
                default:
                    data[4] = 0x02;
                    break;
                case 1:
                    data[4] = 0x01;
                    break;
                case 2:
                    data[4] = 0x03;
                    break;
            }

            InsertChecksum(data);
            m_TCPCommReel.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerReelMove", $"direction: {direction}");

            return ReturnCodes.NoError;
        }


        private ReturnCodes CrawlerReelStopBack()
        {
            // Reached only through Test(1). Sends content 4 on the reel movement selector.
            byte[] data = { 0x55, 0xAA, 0x01, 0x01, 0x04, 0x00, 0x00 };

            InsertChecksum(data);
            m_TCPCommReel.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerReelStopBack", "");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CrawlerReelSetSpeed(int speed)
        {
            byte[] data = { 0x55, 0xAA, 0x01, 0x02, 0x00, 0x00, 0x00 };

            // Uses the same ×2.5 percent scaling and sends to the reel link.
            data[4] = (byte)((double)speed * 2.5d);

            InsertChecksum(data);
            m_TCPCommReel.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerReelSetSpeed", $"speed: {speed}");

            return ReturnCodes.NoError;
        }

        private ReturnCodes CrawlerSetWheelType(int wheelType)
        {
            //0x55 0xAA len = 0x01 type= 0x03, content: 
            //  unselect 0x05, 
            //  front wheel 0x01,
            //  back wheel 0x02,
            //  up flipper 0x03,
            //  bottom flipper 0x04

            byte[] data = { 0x55, 0xAA, 0x01, 0x03, 0x00, 0x00, 0x00 };

            // Only 0 to 4 are accepted: 0 maps to content 5 and 1 to 4 pass through unchanged.
            // Anything else returns InvalidParameter without sending. The frame goes to the reel
            // link, whose status byte 5 reports whether a wheel is selected.
            switch (wheelType)
            {
                case 0:
                    data[4] = 0x05;
                    break;
                case 1:
                    data[4] = 0x01;
                    break;
                case 2:
                    data[4] = 0x02;
                    break;
                case 3:
                    data[4] = 0x03;
                    break;
                case 4:
                    data[4] = 0x04;
                    break;
                default:
                    return ReturnCodes.InvalidParameter;

            }

            InsertChecksum(data);
            m_TCPCommReel.AddTelegramToQueue(data);
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "CrawlerSetWheelType", $"wheel type: {wheelType}");

            return ReturnCodes.NoError;
        }
        #endregion


        private ReturnCodes Test(int iTest)
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "Test", $"iTest: {iTest}");

            // Test 1 sends the reel stop-back frame; test 2 only logs.
            switch (iTest)
            {
                case 1:
                    CrawlerReelStopBack();
                    break;
                case 2:
                    break;
            }

            return ReturnCodes.NoError;
        }

        #region Utilities
        /// <summary>
        /// Sums the bytes from index 2 up to the one before the checksum, which skips the 0x55 0xAA
        /// prefix. The byte sum wraps modulo 256 and overwrites the last element, so each frame
        /// array needs a slot reserved for it.
        /// </summary>
        private void InsertChecksum(byte[] data)
        {
            byte chksum = 0x00;
            for (int i = 2; i < (data.Length - 1); i++)
                chksum += data[i];
            data[data.Length - 1] = chksum;

        }
        #endregion

        /// <summary>
        /// Runs with the caller's tick count. Any exception is logged and swallowed here, so it
        /// never reaches the caller.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Check receive timeout
                if (m_ResponseTimerReel.ElapsedMilliseconds > cTimeoutResponse)
                {
                    // The timeout handler restarts the timer, so during a long silence this
                    // repeats about every two seconds and m_Timeouts keeps growing.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "Receiver timeout reel");
                    tcpReel_evTimeout();
                }

                if (m_ResponseTimerCrawler.ElapsedMilliseconds > cTimeoutResponse)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "Receiver timeout crawler");
                    tcpCrawler_evTimeout();
                }
                
                var time = m_csResponseTimer.ElapsedMilliseconds;

                // write distance-value to OSD

                if (unchecked(TickCount - m_DistMainUpdateTime) > 0)
                {
                    // Reaching this point means TickCount has passed m_DistMainUpdateTime. The
                    // unchecked difference keeps that test correct when the tick counter wraps
                    // past int.MaxValue. A refresh waits for a connection, and the next one is
                    // scheduled 1000 ticks later.
                    if (m_ConnectionFlag == true)
                    {
                        m_DistMainUpdateTime = TickCount + cDistMainUpdateTime;
                        // Because the last written raw distance is compared first, an unchanged
                        // reading costs no HTTP request.
                        if (m_valDistanceMain != m_valDistanceMainOSD)
                        {
                            m_valDistanceMainOSD = m_valDistanceMain;
                            // Shows the offset distance with two decimals, so 10 becomes "10.00".
                            m_OSDElements[cObjIDDistMain].Text = GetValue(Values.m_distanceMain, out bool dummy).ToString("0.00");
                            UpdateOSD();
                        }
                    }
                }




            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        #region Events TCP Reel
        /// <summary>
        /// Clears the shared connection flag and restarts the reel timer. Resetting the receive
        /// state discards any half-received frame, and the parser waits for a new 0x55.
        /// </summary>
        private void tcpReel_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
                m_ResponseTimerReel.Restart();
            }
            m_RecStateReel = 0;
        }

        private void tcpReel_evTelegramSent(int TelegramID, int UniqueID)
        {
            if (m_LoggingBK)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpReel_evTelegramSent", "telegram sent: 0x" + TelegramID.ToString("X") + ", 0x" + UniqueID.ToString("X") + ", " + UniqueID.ToString());
        }

        /// <summary>
        /// Called once per received byte. The state machine locks onto 0x55, then 0xAA, then takes
        /// exactly 13 bytes. A wrong second start byte returns to state 0, so a 0x55 arriving there
        /// is not taken as a new start.
        /// </summary>
        private void tcpReel_evByteArrived(byte bin)
        {
            switch (m_RecStateReel)
            {
                case 0:
                    if (bin == 0x55)
                        m_RecStateReel = 1;
                    else
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpReel_evByteArrived", "Invalid startbyte 1: 0x" + bin.ToString("X"));
                    break;

                case 1:
                    if (bin == 0xAA)
                    {
                        m_RecDataIndexReel = 0;
                        m_RecStateReel = 2;
                        // Reel frames have a fixed length, which fits in the 120-byte buffer with
                        // room to spare.
                        m_RecDataLenReel = 13;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpReel_evByteArrived", "Invalid startbyte 2: 0x" + bin.ToString("X"));
                        m_RecStateReel = 0;
                    }
                    break;

                case 2:
                    m_RecDataReel[m_RecDataIndexReel++] = bin;

                    if (m_RecDataIndexReel == m_RecDataLenReel)
                    {
                        lock (m_locker)
                        {
                            m_RecStateReel = 0;
                            m_ConnectionFlag = true;
                            m_TCPCommReel.ResponseFound = true;

                            int val;

                            m_CableReelType = m_RecDataReel[0];

                            // Bytes 1 to 4 are read in machine order and then swapped by
                            // HostToNetworkOrder, so on a little-endian host they are taken as
                            // big-endian. m_ReelRawDistance keeps the unswapped value.
                            val = BitConverter.ToInt32(m_RecDataReel, 1);

                            m_ReelRawDistance = val;

                            val = IPAddress.HostToNetworkOrder(val);
                            if (m_TestFlag1)
                                m_valDistanceMain += 0.01;
                            else
                            {
                                // Uses 2000 counts per unit: a swapped value of 25000 gives 12.5
                                // before the unit adjustment.
                                m_valDistanceMain = (double)(val / 2000.0);
                                // Only the distance taken from the frame is converted to the
                                // application unit.
                                AdjustDistanceToAppUnit(ref m_valDistanceMain);
                            }

                            m_WheelSelected = m_RecDataReel[5] != 0;
                            
                            m_RecChkSumReel = m_RecDataReel[12];
                        }

                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DeepLog, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpReel_evByteArrived", $"response time reel: {m_ResponseTimerReel.ElapsedMilliseconds}");
                        // Restarted after the lock is released, so BackgroundTask_Instance
                        // measures silence from this frame.
                        m_ResponseTimerReel.Restart();
                    }
                    break;

                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpReel_evByteArrived", "Inavid state");
                    m_RecStateReel = 0;
                    break;
            }
        }
        #endregion

        #region Events TCP Crawler
        private void tcpCrawler_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
                m_ResponseTimerCrawler.Restart();
            }
            m_RecStateCrawler = 0;
        }

        private void tcpCrawler_evTelegramSent(int TelegramID, int UniqueID)
        {
            if (m_LoggingBK)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpCrawler_evTelegramSent", "telegram sent: 0x" + TelegramID.ToString("X") + ", 0x" + UniqueID.ToString("X") + ", " + UniqueID.ToString());
        }

        /// <summary>
        /// Uses the same start-byte state machine as the reel link but expects 38 payload bytes.
        /// </summary>
        private void tcpCrawler_evByteArrived(byte bin)
        {
            switch (m_RecStateCrawler)
            {
                case 0:
                    if (bin == 0x55)
                        m_RecStateCrawler = 1;
                    else
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpCrawler_evByteArrived", "Invalid startbyte 1: 0x" + bin.ToString("X"));
                    break;

                case 1:
                    if (bin == 0xAA)
                    {
                        m_RecDataIndexCrawler = 0;
                        m_RecStateCrawler = 2;
                        m_RecDataLenCrawler = 38;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpCrawler_evByteArrived", "Invalid startbyte 2: 0x" + bin.ToString("X"));
                        m_RecStateCrawler = 0;
                    }
                    break;

                case 2:
                    m_RecDataCrawler[m_RecDataIndexCrawler++] = bin;

                    if (m_RecDataIndexCrawler == m_RecDataLenCrawler)
                    {
                        lock (m_locker)
                        {
                            m_RecStateCrawler = 0;
                            m_ConnectionFlag = true;
                            m_TCPCommCrawler.ResponseFound = true;

                            int val;

                            m_CrawlerType = m_RecDataCrawler[0];

                            // pressure
                            val = m_RecDataCrawler[1] * 10 + m_RecDataCrawler[2];
                            // Byte 1 holds whole units and byte 2 tenths: bytes 2 and 5 give 25 /
                            // 10 = 2.5, reported in bar.
                            m_valPressure = val / 10.0d;

                            // Inclination left in [%], 
                            // value given in degree, convert to % using (tan() x 100)
                            val = m_RecDataCrawler[4] * 100 + m_RecDataCrawler[5] * 10 + m_RecDataCrawler[6];
                            // Byte 3 is the sign and bytes 4 to 6 are three decimal digits in
                            // tenths of a degree. Bytes 0, 0, 4, 5 give 4.5 degrees, and tan(4.5°)
                            // × 100 is about 7.87 percent.
                            if (m_RecDataCrawler[3] != 0)
                                val *= -1;
                            m_valInclinationL = val / 10.0d;
                            // convert degree to percent:
                            m_valInclinationL = Math.Tan((m_valInclinationL) * Math.PI / 180.0) * 100.0;


                            // Inclination top in [%], 
                            // value given in degree, convert to % using (tan() x 100)
                            val = m_RecDataCrawler[8] * 100 + m_RecDataCrawler[9] * 10 + m_RecDataCrawler[10];
                            if (m_RecDataCrawler[7] != 0)
                                val *= -1;
                            m_valInclinationT = val / 10.0d;
                            // convert degree to percent:
                            m_valInclinationT = Math.Tan((m_valInclinationT) * Math.PI / 180.0) * 100.0;

                            //
                            m_valBatteryCapacity = m_RecDataCrawler[13];  // no reading here [!?]
                            // Bytes 14 and 15 form a big-endian 16-bit count: 0x01 and 0x2C give
                            // 300.
                            m_valOperatingTime = (uint)(m_RecDataCrawler[14] << 8 | m_RecDataCrawler[15]);

                            //
                            m_LiftType = m_RecDataCrawler[16];  // always '1'
                            m_valLiftPosition = m_RecDataCrawler[17]; // from 0 to 110 mm
                            val = m_RecDataCrawler[18] * 10 + m_RecDataCrawler[19];
                            // Lift pressure uses the same whole-plus-tenth byte pair as the main
                            // pressure.
                            m_LiftPressure = val / 10d;

                            m_LensType = m_RecDataCrawler[20];   // always '1'
                            
                            // rotation is reported in degree, so convert:
                            m_valRotatePosition = (m_RecDataCrawler[22] - 122) * 360.0 / 255.0;
                            // The byte is centered at 122, and 255 steps span 360 degrees. A byte
                            // of 122 gives 0; 250 gives 128 × 360 / 255 ≈ 180.7, which
                            // RotateAdjust180 turns into about -179.3.
                            m_valRotatePosition = RotateAdjust180(m_valRotatePosition);

                            // Tilt is centered at 128, with 160 steps spanning 204 degrees: 208
                            // gives 80 / 160 × 204 = 102 degrees.
                            m_valTiltPosition = ((m_RecDataCrawler[21] - 128.0) / 160.0) * 204.0;

                            m_TiltRawData = m_RecDataCrawler[21];
                            m_RotateRawData = m_RecDataCrawler[22];

                            val = BitConverter.ToInt32(m_RecDataCrawler, 23);
                            // Swaps the bytes the same way as the reel distance.
                            m_LaserData = (UInt32)IPAddress.HostToNetworkOrder(val);

                            val = m_RecDataCrawler[27] * 10 + m_RecDataCrawler[28];
                            // Lens, left and right pressures all use the whole-plus-tenth byte
                            // pair.
                            m_LensPressure = val / 10d;
                            
                            val = m_RecDataCrawler[29] * 10 + m_RecDataCrawler[30];
                            m_LeftPressure = val / 10d;

                            val = m_RecDataCrawler[31] * 10 + m_RecDataCrawler[32];
                            m_RightPressure = val / 10d;

                            m_RecChkSumCrawler = m_RecDataCrawler[37];
                        }

                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DeepLog, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpCrawler_evByteArrived", $"response time crawler: {m_ResponseTimerCrawler.ElapsedMilliseconds}");
                        m_ResponseTimerCrawler.Restart();
                    }
                    break;

                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.Device, CLASS_NAME, "tcpCrawler_evByteArrived", "Inavid state");
                    m_RecStateCrawler = 0;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Wraps any angle into the range from 0 up to, but not including, 360 by whole turns: 370
        /// becomes 10 and -30 becomes 330.
        /// </summary>
        double RotateAdjust360(double rotate)
        {
            // to 0...359,xyz degree

            while (rotate >= 360)
                rotate -= 360;

            while (rotate < 0)
                rotate += 360;

            return rotate;
        }


        /// <summary>
        /// Wraps any angle into the range above -180 up to +180: 190 becomes -170, and exactly -180
        /// becomes +180.
        /// </summary>
        double RotateAdjust180(double rotate)
        {
            // to -180...+179,xyz degree

            while (rotate > 180)
                rotate -= 360;

            while (rotate <= -180)
                rotate += 360;

            return rotate;
        }

        /// <summary>
        /// Builds an angle from a sign byte and three digit bytes for tens, units and tenths.
        /// Digits 1, 2, 5 give 12.5, negated when the sign byte is non-zero.
        /// </summary>
        private static float GetAngle(byte inSymbol, byte inTenNum, byte inSingleNum, byte inDecNum)
        {
            Int16 tensValue = Convert.ToInt16(inTenNum);
            Int16 singleValue = Convert.ToInt16((int)inSingleNum);
            decimal dotValue = Convert.ToDecimal(inDecNum);

            float temp = (float)((tensValue * 10 + singleValue) + (dotValue / 10));
            if (inSymbol == 0)
            {
                return temp;
            }
            else
            {
                return -1.0f * (float)temp;
            }
        }

        #region Events Serial (Rev.B)

        /// <summary>
        /// Receive state for the panel, separate from the TCP links. m_csConnectionFlag tracks the
        /// panel alone and does not affect IsValid.
        /// </summary>
        private bool m_csConnectionFlag = false;
        private int m_csRecState = 0;
        private int m_csRecDataLen;
        byte[] m_csRecData = new byte[200];
        Stopwatch m_csResponseTimer = new Stopwatch();
        int m_csRecDataIndex = 0;


        /// <summary>
        /// A decoded panel frame. Each boolean field is true only when its byte equals 0xAA.
        /// </summary>
        internal struct EasysightPanelData
        {
            public bool clutch;
            public byte motorState;
            public bool camerSelected;
            public byte zoom;
            public bool cameraCentered;
            public byte lensRotation;
            public byte elevator;                       // not used
            public byte lightIntesity;
            public byte speed;                          // not used
        }
        /// <summary>
        /// Overwritten field by field on each complete panel frame. It is internal, so other types
        /// in the assembly can read it.
        /// </summary>
        internal EasysightPanelData m_PanelData;


        /// <summary>
        /// Like the TCP timeouts, this increments the shared m_Timeouts counter, but it clears only
        /// the panel flag.
        /// </summary>
        private void cs_evTimeout() 
	    {
		    m_Timeouts++;
		    lock (m_locker)
		    {
			    m_csConnectionFlag = false;
			    m_csResponseTimer.Restart();
		    }
	
		    m_csRecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }
        

        /// <summary>
        /// One start byte 0xEB is followed by 12 data bytes, of which only bytes 0 to 8 are
        /// decoded. Each complete frame is logged in hex at Info level, whatever the logging
        /// settings are.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_csRecState)
            {
                //
                case 0:
                    if (bin == 0xeb)
                    {
                        m_csRecState = 1;
                        m_csRecDataLen = 12;
                        m_csRecDataIndex = 0;
                    }
                    else
                    {
                        m_csRecState = 0;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "invalid startbyte 1: 0x" + bin.ToString("X"));
                    }

                    break;

                // Receive data 
                case 1:
                    m_csRecData[m_csRecDataIndex++] = bin;

                    if (m_csRecDataIndex == m_csRecDataLen)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", $"Package data: {BitConverter.ToString(m_csRecData, 0, m_csRecDataLen)}");
                        m_csConnectionFlag = true;

                        m_csRecState = 0;

                        m_PanelData.clutch = (m_csRecData[0] == 0xAA);
                        m_PanelData.motorState = m_csRecData[1];
                        m_PanelData.camerSelected = (m_csRecData[2] == 0xAA);
                        m_PanelData.zoom = m_csRecData[3];
                        m_PanelData.cameraCentered = (m_csRecData[4] == 0xAA);
                        m_PanelData.lensRotation = m_csRecData[5];
                        m_PanelData.elevator = m_csRecData[6];                          // currently not used by panel
                        m_PanelData.lightIntesity = m_csRecData[7];
                        m_PanelData.speed = m_csRecData[8];                             // currently not used by panel

                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DeepLog, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived",$"response time: {m_csResponseTimer.ElapsedMilliseconds}" );
                        }

                        
                        cs.TelReceived = true;
                        m_csResponseTimer.Restart();
                    }
                    break;

                default:
                    // Unknown states reset silently, whereas the TCP parsers log them.
                    m_csRecState = 0;
                    break;
            }
        }
        #endregion
    }
}
