/*
 * Drives a remote inspection device (reel, crawler and camera) over a serial port with a framed
 * binary protocol, and exposes its readings through the DeviceBase value interface and the
 * IRenvenoUI command interface. Outgoing requests are built by the SendCommand overloads and
 * queued on the serial object. A periodic background task polls the readings on separate
 * intervals, and cs_evByteArrived decodes reply frames byte by byte into cached fields that
 * GetValue_Instance reads back. The receive handler, the getters and WaitForResponse share those
 * fields and the last reply code under m_locker. The Command* getters that need an answer right
 * away block in WaitForResponse until the matching reply code appears or the timeout passes.
 */
using System;
using System.Windows.Forms;
using System.Text;

using TORLATIX.Core;

using ValvaRia.VideoInterfaces;


using System.Diagnostics;
using System.IO.Ports;

using TORLATIX.MiraRio.DevUI;
using static TORLATIX.MiraRio.ValvaRiaCOMM;





namespace TORLATIX.MiraRio
{
    class Device_RenvenoRemote : DeviceBase, IRenvenoUI
    {
        #region constants

        private const string CLASS_NAME = "Device_RenvenoRemote";
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Comm;

        /// <summary>
        /// Both timeouts are handed to the serial queue with each telegram; cTimeoutResponse is
        /// also the wait in WaitForResponse, which measures it in milliseconds with a Stopwatch.
        /// </summary>
        private const int cTimeoutACK = 500;   //500
        private const int cTimeoutResponse = 500;   //500

        /// <summary>
        /// Passed to clsSerial.Init as its retry count.
        /// </summary>
        private const int cRetryCnt = 3;


        /// <summary>
        /// Polling intervals, in the units of the TickCount that BackgroundTask_Instance receives.
        /// Each reading has its own interval: reel position is asked for most often (120) and
        /// battery least often (10000), so one background tick sends only the requests that are
        /// due.
        /// </summary>
        private const int cDistMainQueryTime = 120;
        private const int cDistTotalQueryTime = 400;
        private const int cInclinationLQueryTime = 150;
        private const int cInclinationTQueryTime = 150;
        private const int cPressureQueryTime = 5000;
        private const int cPanQueryTime = 500;
        private const int cTiltQueryTime = 500;
        private const int cBatteryQueryTime = 10000;
        private const int cMainSpeedQueryTime = 700;


        private const int cCamFocusQueryTime = 700;
        private const int cCamZoomQueryTime = 700;
        private const int cCamLightQueryTime = 700;
        private const int cVersionQueryTime = 200;
        #endregion
        #region communication constants
        /// <summary>
        /// Framing bytes. ACK and NACK are single-byte replies that are only recognised while the
        /// receiver waits for a new frame (state 0). So NACK sharing the value 0x15 with
        /// CMD_GET_CAMERA_NUMBER causes no confusion, because command bytes are only read in state
        /// 1.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Request codes sent as the second byte of a telegram. Getters ask the device for a
        /// reading; setters carry a payload or nothing.
        /// </summary>
        private const byte CMD_OPEN = 0x10;                                        
        private const byte CMD_CLOSE = 0x11;                                        
        private const byte CMD_SET_DEVICE_POWER = 0x12;                                        
        private const byte CMD_GET_DEVICE_BATTERY_CAPACITY_PERCENTAGE = 0x13;                                        
        private const byte CMD_SET_DEVICE_SHUTDOWN = 0x14;                                        
        private const byte CMD_GET_CAMERA_NUMBER = 0x15;                                        
        private const byte CMD_SET_CAMERA_ZOOM = 0x16;                                        
        private const byte CMD_GET_CAMERA_ZOOM = 0x17;                                        
        private const byte CMD_SET_CAMERA_LIGHT = 0x18;                                        
        private const byte CMD_GET_CAMERA_LIGHT = 0x19;                                        
        private const byte CMD_SET_CAMERA_FOCUS = 0x1A;                                        
        private const byte CMD_GET_CAMERA_FOCUS = 0x1B;                                        
        private const byte CMD_GET_CAMERA_SLOPE = 0x1C;                                        
        private const byte CMD_GET_CAMERA_INTERNAL_PRESSURE_PERCENTAGE = 0x1D;                                        
        private const byte CMD_GET_CAMERA_ANGLE_OF_ROTATION = 0x1E;                                        
        private const byte CMD_GET_CAMERA_PIVOTING_ANGLE = 0x1F;                                        
        private const byte CMD_SET_CAMERA_BRIGHT_LIGHTS = 0x20;                                        
        private const byte CMD_SET_CAMERA_SCAN_JOINT = 0x21;                                        
        private const byte CMD_SET_CAMERA_ALIGN = 0x22;                                        
        private const byte CMD_SET_CAMERA_PAN = 0x23;                                        
        private const byte CMD_SET_CRAWLER_LIFTARM_CENTER = 0x24;                                        
        private const byte CMD_SET_CRAWLER_FREQUENCY_LOCATION = 0x25;                                        
        private const byte CMD_SET_CRAWLER_MAX_SPEED = 0x26;                                        
        private const byte CMD_GET_CRAWLER_SLOPE = 0x27;                                        
        private const byte CMD_SET_CRAWLER_POSITIONING = 0x28;                                        
        private const byte CMD_SET_CRAWLER_WHEEL_DIAMETER = 0x29;                                        
        private const byte CMD_GET_CRAWLER_NUMBER = 0x2A;                                        
        private const byte CMD_GET_CRAWLER_SPEED = 0x2B;                                        
        private const byte CMD_GET_REEL_NUMBER = 0x2C;                                        
        private const byte CMD_GET_REEL_POSITIONING = 0x2D;                                        
        private const byte CMD_SET_REEL_POSITIONING = 0x2E;                                        
        private const byte CMD_GET_REEL_TOTAL_DISTANCE = 0x2F;

        /// <summary>
        /// Reply codes that the device puts in the command byte of its answer frames. Each is the
        /// request code plus 0x71: for example 0x2F + 0x71 = 0xA0 pairs GET_REEL_TOTAL_DISTANCE
        /// with its reply. CMD_RESPONSE_NONE has no request; WaitForResponse writes it back as the
        /// "no reply pending" marker after a match.
        /// </summary>
        private const byte CMD_RESPONSE_NONE = 0x80;                                        
        private const byte CMD_RESPONSE_OPEN = 0x81;                                        
        private const byte CMD_RESPONSE_CLOSE = 0x82;                                        
        private const byte CMD_RESPONSE_SET_DEVICE_POWER = 0x83;                                        
        private const byte CMD_RESPONSE_GET_DEVICE_BATTERY_CAPACITY_PERCENTAGE = 0x84;                                        
        private const byte CMD_RESPONSE_SET_DEVICE_SHUTDOWN = 0x85;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_NUMBER = 0x86;                                        
        private const byte CMD_RESPONSE_SET_CAMERA_ZOOM = 0x87;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_ZOOM = 0x88;                                        
        private const byte CMD_RESPONSE_SET_CAMERA_LIGHT = 0x89;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_LIGHT = 0x8A;                                        
        private const byte CMD_RESPONSE_SET_CAMERA_FOCUS = 0x8B;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_FOCUS = 0x8C;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_SLOPE = 0x8D;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_INTERNAL_PRESSURE_PERCENTAGE = 0x8E;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_ANGLE_OF_ROTATION = 0x8F;                                        
        private const byte CMD_RESPONSE_GET_CAMERA_PIVOTING_ANGLE = 0x90;                                        
        private const byte CMD_RESPONSE_SET_CAMERA_BRIGHT_LIGHTS = 0x91;                                        
        private const byte CMD_RESPONSE_SET_CAMERA_SCAN_JOINT = 0x92;                                        
        private const byte CMD_RESPONSE_SET_CAMERA_ALIGN = 0x93;                                        
        private const byte CMD_RESPONSE_SET_CAMERA_PAN = 0x94;                                        
        private const byte CMD_RESPONSE_SET_CRAWLER_LIFTARM_CENTER = 0x95;                                        
        private const byte CMD_RESPONSE_SET_CRAWLER_FREQUENCY_LOCATION = 0x96;                                        
        private const byte CMD_RESPONSE_SET_CRAWLER_MAX_SPEED = 0x97;                                        
        private const byte CMD_RESPONSE_GET_CRAWLER_SLOPE = 0x98;                                        
        private const byte CMD_RESPONSE_SET_CRAWLER_POSITIONING = 0x99;                                        
        private const byte CMD_RESPONSE_SET_CRAWLER_WHEEL_DIAMETER = 0x9A;                                        
        private const byte CMD_RESPONSE_GET_CRAWLER_NUMBER = 0x9B;                                        
        private const byte CMD_RESPONSE_GET_CRAWLER_SPEED = 0x9C;                                        
        private const byte CMD_RESPONSE_GET_REEL_NUMBER = 0x9D;                                        
        private const byte CMD_RESPONSE_GET_REEL_POSITIONING = 0x9E;                                        
        private const byte CMD_RESPONSE_SET_REEL_POSITIONING = 0x9F;                                        
        private const byte CMD_RESPONSE_GET_REEL_TOTAL_DISTANCE = 0xA0;                                        
        /// <summary>
        /// The version request uses the same code in both directions, so the receiver matches 0xFF
        /// as a reply code.
        /// </summary>
        private const byte CMD_REQUEST_VERSION = 0xFF;                                        
        #endregion

        #region local variables

        /// <summary>
        /// Guards the cached readings, m_ConnectionFlag and m_requestResultType. The serial receive
        /// handler writes them while GetValue_Instance and WaitForResponse read them from other
        /// threads.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Payload buffer for one received frame. Its 120-byte size limits how much data the
        /// receive state machine can store before it resets.
        /// </summary>
        private byte[] m_RecData = new byte[120];

        /// <summary>
        /// Running telegram number, incremented for every queued telegram and passed to the serial
        /// queue as the unique ID.
        /// </summary>
        private int m_TelNo = 0;
        /// <summary>
        /// Receive state machine: 0 waits for ACK/NACK/STX, 1 reads the command byte, 2 the group
        /// byte, 3 and 4 the 16-bit data length, 5 the payload and 6 the closing byte.
        /// </summary>
        private int m_RecState = 0;
        private int m_RecCmd = 0;
        private int m_RecDataLen = 0;
        private int m_RecIndex = 0;
        private int m_RecGrp = 0;
        /// <summary>
        /// Reply code of the last complete frame, written in receive state 6. WaitForResponse
        /// compares it with the code it expects, then sets it back to CMD_RESPONSE_NONE so the same
        /// reply is not matched twice.
        /// </summary>
        byte m_requestResultType;       // stores response type of request
        /// <summary>
        /// Restarted each time the serial object reports a telegram as sent.
        /// </summary>
        Stopwatch m_ResponseTimer = new Stopwatch();
        double m_ValReelPositioning = 0.0;
        double m_ValReelTotalDistance = 0.0;
        /// <summary>
        /// The _dev fields hold the slope in degrees as the device reports it; the fields without
        /// the suffix hold the same slope turned into percent by the receive handler.
        /// </summary>
        double m_ValCrawlerSlope_dev = 0.0;
        double m_ValCrawlerSlope = 0.0;
        double m_ValCameraSlope = 0.0;
        double m_ValCameraSlope_dev = 0.0;
        double m_ValCameraInternalPressurePercentage = 0.0;
        double m_ValCameraAngleOfRotation = 0.0;
        double m_ValCameraPivotingAngle = 0.0;
        double m_ValDeviceBatteryCapacityPercentage = 0.0;
        double m_ValCrawlerSpeed = 0.0;
        double m_ValCameraZoom = 0.0;
        double m_ValCameraLight = 0.0;
        double m_ValCameraFocus = 0.0;
        /// <summary>
        /// Set from ExecuteRenvenoUIFunction before the frequency command is queued, so
        /// LocatingFrequency reports the last requested value whether or not the device accepted
        /// it.
        /// </summary>
        int m_LocatingFrequency = 0;

        int m_openReturnVal = 0;
        int m_ValCameraNumber = 0;
        int m_ValCrawlerNumber = 0;
        int m_ValReelNumber = 0;


        /// <summary>
        /// Next-due tick for each polled reading. All start at 0, so the first background tick
        /// after the version is known finds every reading due and sends one request of each kind.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private int m_GetDistTotalTimer = 0;
        private int m_GetInclinationLTimer = 0;
        private int m_GetInclinationTTimer = 0;
        private int m_GetPressureTimer = 0;
        private int m_GetPanTimer = 0;
        private int m_GetTiltTimer = 0;
        private int m_GetBatteryTimer = 0;
        private int m_GetMainSpeedTimer = 0;
        private int m_GetCamFocusTimer = 0;
        private int m_GetCamZoomTimer = 0;
        private int m_GetCamLightTimer = 0;
        private int m_GetVersionTimer = 0;
        /// <summary>
        /// Stays empty until a version reply arrives. While it is empty the background task sends
        /// only version requests and no other polls.
        /// </summary>
        private string m_VersionInfo = "";
        /// <summary>
        /// m_Logging adds a log line to SetDistance; m_LoggingBK logs every decoded reading in the
        /// receive handler, which runs for every polled reply.
        /// </summary>
        private bool m_Logging = false;
        private bool m_LoggingBK = false;

        /// <summary>
        /// The crawler control window opened by StartCrawlerControl. It is kept here so
        /// Shutdown_Instance can close it.
        /// </summary>
        UIDevice_RenvenoRemote m_UserInterface = null;

        #endregion

        #region Public functions

        /// <summary>
        /// Needed init parts
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            //we have string data and not ASCII encoded byte data, we need therefore unicode
            //comm-lib default encoding is ASCII, so switch to unicode
            m_encoding = Encoding.Unicode;

            //Set the internal measured line unit to meters
            m_DevDistanceUnit = DistanceUnits.meter; 

            // read settings
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            // Both flags are read once here, so changing the settings later has no effect until
            // PreInit_Instance runs again.
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);


            return ReturnCodes.DONE;
        }

        /// <summary>
        /// Init the device
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            ///make sure, we have a clean init
            if (cs != null)
                Shutdown();

            // The port runs at 57600 baud, 8 data bits, no parity, one stop bit and no handshake.
            // If Init fails, the method returns before any event is attached and the new object
            // stays in cs.
            cs = new clsSerial();
            if (cs.Init(m_DeviceInfo.Port, 57600, Parity.None, 8, StopBits.One, Handshake.None, "RenvenoInterface", cRetryCnt) == false)
            {
                return ReturnCodes.errOpenInterface;
            }

            // These three handlers carry all incoming traffic: bytes go to the frame parser, a
            // sent telegram restarts the response timer, and a timeout marks the connection as
            // lost.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            return ReturnCodes.DONE;
        }

        /// <summary>
        /// shutdown the device
        /// </summary>
        internal override void Shutdown_Instance()
        {
            // The window is closed before the port so it cannot issue commands through a closed
            // serial object.
            if (m_UserInterface != null)
            {
                m_UserInterface.Close();
            }

            m_UserInterface = null;

            if (cs != null)
                cs.Close();

            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Only the distance-unit function and the on-screen crawler control are supported;
            // every other function ID reports errNotSupported.
            if (functionID == Functions.ez_DeviceUnit || functionID == Functions.ez_EnableDisableCrawlerOnScreenControl)
            {
                return ReturnCodes.DONE;
            }
            else
            {
                return ReturnCodes.errNotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ez_DeviceUnit:
                    // The integer argument is cast directly to DistanceUnits;
                    // AdjustDistanceToAppUnit and AdjustDistanceFromAppUnit use this unit when
                    // converting reel distances.
                    return SetAppDistanceUnit((DistanceUnits)i1);

                case Functions.ez_EnableDisableCrawlerOnScreenControl:
                    return StartCrawlerControl();

                default:
                    return ReturnCodes.errNotSupported;
            }
        }



        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                // These value IDs are exactly the ones GetValue_Instance has a case for; a value
                // added in one switch needs to be added in the other.
                case Values.ez_ReelPositioning:
                    return ReturnCodes.DONE;

                case Values.ez_ReelTotalDistance:
                    return ReturnCodes.DONE;

                case Values.ez_CrawlerSlope:
                    return ReturnCodes.DONE;

                case Values.ez_CrawlerSlopeX:
                    return ReturnCodes.DONE;

                case Values.ez_CameraSlope:
                    return ReturnCodes.DONE;

                case Values.ez_CameraSlopeX:
                    return ReturnCodes.DONE;

                case Values.ez_CameraInternalPressure:
                    return ReturnCodes.DONE;

                case Values.ez_CameraPivotingAngle:
                    return ReturnCodes.DONE;

                case Values.ez_CameraRotationAngle:
                    return ReturnCodes.DONE;

                case Values.ez_InternalBatteryStatus:
                    return ReturnCodes.DONE;

                case Values.ez_CrawlerMainSpeed:
                    return ReturnCodes.DONE;

                case Values.ez_CameraZoom:
                case Values.ez_CameraFocus:
                case Values.ez_CameraLights:
                    return ReturnCodes.DONE;

                default:
                    return ReturnCodes.errNotSupported;
            }
        }


        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            //Allow setting track counter
            if (valueID == Values.ez_ReelPositioning)
            {
                return ReturnCodes.DONE;
            }
                
            return ReturnCodes.errNotSupported;
        }


        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retval;
            
            // Reading under the lock keeps the returned value and its validity from the same
            // moment, since the receive handler writes both under this lock.
            lock (m_locker)
            {
                // Every reading is marked valid only while the connection flag is set. An ACK or a
                // complete reply frame sets it, and a serial timeout clears it, so a cached value
                // stays readable but is flagged invalid after a timeout.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.ez_ReelPositioning:
                        retval = m_ValReelPositioning;
                        break;

                    case Values.ez_ReelTotalDistance:
                        retval = m_ValReelTotalDistance;
                        break;

                    case Values.ez_CrawlerSlope:
                        retval = m_ValCrawlerSlope;
                        break;

                    case Values.ez_CrawlerSlopeX:
                        retval = m_ValCrawlerSlope_dev;
                        break;

                    case Values.ez_CameraSlope:
                        retval = m_ValCameraSlope;
                        break;

                    case Values.ez_CameraSlopeX:
                        retval = m_ValCameraSlope_dev;
                        break;

                    case Values.ez_CameraInternalPressure:
                        retval = m_ValCameraInternalPressurePercentage;
                        break;

                    case Values.ez_CameraPivotingAngle:
                        retval = m_ValCameraPivotingAngle;
                        break;

                    case Values.ez_CameraRotationAngle:
                        retval = m_ValCameraAngleOfRotation;
                        break;

                    case Values.ez_InternalBatteryStatus:
                        retval = m_ValDeviceBatteryCapacityPercentage;
                        break;

                    case Values.ez_CrawlerMainSpeed:
                        retval = m_ValCrawlerSpeed;
                        break;

                    case Values.ez_CameraFocus:
                        retval = m_ValCameraFocus;
                        break;

                    case Values.ez_CameraLights:
                        retval = m_ValCameraLight;
                        break;

                    case Values.ez_CameraZoom:
                        retval = m_ValCameraZoom;
                        break;

                    default:
                        // Unknown IDs return the same -999999 marker that invalid readings use.
                        retval = -999999.0;
                        IsValid = false;
                        break;
                } // switch
            } // lock

            // Adjust value for invalid readings
            if (retval == Int32.MaxValue)
            {
                // The device reports Int32.MaxValue (2147483647) for a reading it cannot make. The
                // slope conversion passes that value through unchanged, so here it becomes -999999
                // with IsValid false, whatever the connection state.
                retval = -999999.0;
                IsValid = false;
            }

            return retval;
        }


        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Both slope "X" values are the raw degree readings. The percent slopes, reel
            // distances and every other ID fall to Default.
            switch (valueID)
            {
                case Values.ez_CrawlerSlopeX:
                case Values.ez_CameraSlopeX:
                    return MeasuringUnits.Degrees;
                    
                case Values.ez_CameraInternalPressure:
                    return MeasuringUnits.Percentage;

                case Values.ez_CameraPivotingAngle:
                case Values.ez_CameraRotationAngle:
                    return MeasuringUnits.Degrees;

                case Values.ez_InternalBatteryStatus:
                    return MeasuringUnits.Percentage;

                case Values.ez_CrawlerMainSpeed:
                    return MeasuringUnits.No_Unit;

                case Values.ez_CameraZoom:
                case Values.ez_CameraFocus:
                    return MeasuringUnits.No_Unit;

                case Values.ez_CameraLights:
                    return MeasuringUnits.Percentage;

                default:
                    return MeasuringUnits.Default;
            }
        }


        /// <summary>
        /// Sets a distance value.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // Only the reel position can be written; SetDistance converts the value from the
            // application unit to meters before sending it.
            if (valueID == Values.ez_ReelPositioning)
            {
                return SetDistance(value, false);
            }
            else
            {
                return ReturnCodes.errNotSupported;
            }
        }


        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }


        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // No feature is reported for any function ID.
            return 0;
        }

#endregion

        #region Additional Functions

        /// <summary>
        /// Returns the last frequency set through ExecuteRenvenoUIFunction, not a value read back
        /// from the device.
        /// </summary>
        public int LocatingFrequency
        {
            // Read without m_locker, so a caller may see a value set on another thread slightly
            // later.
            get { return m_LocatingFrequency; }
        }

        /// <summary>
        /// This function is called by e.g. other peripheral devices to control specific aspects of a peripheral device (additional User-interface).
        /// </summary>
        /// <param name="cmd">Specifies the peripheral device function to execute</param>
        /// <param name="vi">Integer value (default=0)</param>
        /// <param name="vd">Double value (default=0.0)</param>
        /// <returns>Function specific return value</returns>
        /// <remarks>Implements the Functionality of IRenvenoUI</remarks>
        public double ExecuteRenvenoUIFunction(RenvenoUICommands cmd, Int32 vi, double vd)
        {
            // Boolean commands treat any nonzero vi as true. Pan steps and the locating frequency
            // use vi, and analogue settings use vd. Only the three Get*Number commands return a
            // value; every other case returns 0.0.
            switch (cmd)
            {
                case RenvenoUICommands.SetDevicePower:
                    SetDevicePower(vi != 0);
                    break;
                case RenvenoUICommands.SetCameraBrightLights:
                    SetCameraBrightLights(vi != 0);
                    break;
                case RenvenoUICommands.SetCameraScanJoint:
                    SetCameraScanJoint();
                    break;
                case RenvenoUICommands.SetCameraAlign:
                    SetCameraAlign();
                    break;
                case RenvenoUICommands.SetCrawlerLiftarmCenter:
                    SetCrawlerLiftarmCenter(vd);
                    break;
                case RenvenoUICommands.SetCameraZoom:
                    SetCameraZoom(vd);
                    break;
                case RenvenoUICommands.SetCameraLight:
                    SetCameraLight(vd);
                    break;
                case RenvenoUICommands.SetCameraFocus:
                    SetCameraFocus(vd);
                    break;
                case RenvenoUICommands.SetCrawlerPositioning:
                    SetCrawlerPositioning(vd);
                    break;
                case RenvenoUICommands.SetCrawlerWheelDiameter:
                    SetCrawlerWheelDiameter(vd);
                    break;
                case RenvenoUICommands.SetCrawlerMaxSpeed:
                    SetCrawlerMaxSpeed(vd);
                    break;
                case RenvenoUICommands.SetLocatingFrequency:
                    // Stored before sending so the property reflects the request even if the
                    // device does not answer.
                    m_LocatingFrequency = vi;
                    SetCrawlerFrequencyLocation(vi);
                    break;
                case RenvenoUICommands.PanRight:
                    PanRight(vi);
                    break;
                case RenvenoUICommands.PanLeft:
                    PanLeft(vi);
                    break;
                case RenvenoUICommands.PanDown:
                    PanDown(vi);
                    break;
                case RenvenoUICommands.PanUp:
                    PanUp(vi);
                    break;
                case RenvenoUICommands.GetCameraNumber:
                    // This call blocks the caller for up to cTimeoutResponse while waiting for the
                    // device's reply.
                    return GetCameraNumber();
                case RenvenoUICommands.GetCrawlerNumber:
                    return GetCrawlerNumber();
                case RenvenoUICommands.GetReelNumber:
                    return GetReelNumber();
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "ExecuteRenvenoUIFunction", "Function not supported: " + cmd.ToString());
                    break;
            }
            return 0.0;
        } // ExecuteRenvenoUIFunction


        #endregion


        #region Implement command interface of IRenvenoUI


        internal void SetDevicePower(bool val)
        {
            CommandSetDevicePower(val);
        }

        internal void SetDeviceShutdown()
        {
            CommandSetDeviceShutdown();
        }

        internal void SetCameraZoom(double val)
        {
            CommandSetCameraZoom(val);
        }

        internal void SetCameraLight(double val)
        {
            CommandSetCameraLight(val);
        }

        internal void SetCameraFocus(double val)
        {
            CommandSetCameraFocus(val);
        }

        internal void PanUp(Int32 StepSize)
        {
            // Each pan direction builds an absolute target from the last cached angles plus or
            // minus the step. For example, a cached pivoting angle of 10 with PanRight(5) sends 15
            // and leaves rotation unchanged. Up and down change the rotation angle; left and right
            // change the pivoting angle.
            CommandSetCameraPan(m_ValCameraPivotingAngle, m_ValCameraAngleOfRotation + StepSize);
        }

        internal void PanDown(Int32 StepSize)
        {
            CommandSetCameraPan( m_ValCameraPivotingAngle, m_ValCameraAngleOfRotation - StepSize);
        }

        internal void PanLeft(Int32 StepSize)
        {
            CommandSetCameraPan(m_ValCameraPivotingAngle - StepSize, m_ValCameraAngleOfRotation);
        }

        internal void PanRight(Int32 StepSize)
        {
            CommandSetCameraPan(m_ValCameraPivotingAngle + StepSize, m_ValCameraAngleOfRotation);
        }

        internal void SetCameraBrightLights(bool val)
        {
            CommandSetCameraBrightLights(val);
        }

        internal void SetCameraScanJoint()
        {
            CommandSetCameraScanJoint();
        }

        internal void SetCameraAlign()
        {
            CommandSetCameraAlign();
        }
        
        internal void SetCrawlerLiftarmCenter(double val)
        {
            CommandSetCrawlerLiftarmCenter(val);
        }

        internal void SetCrawlerFrequencyLocation(Int32 val)
        {
            CommandSetCrawlerFrequencyLocation(val);
        }

        internal void SetCrawlerMaxSpeed(double val)
        {
            CommandSetCrawlerMaxSpeed(val);
        }

        internal void SetCrawlerPositioning(double val)
        {
            CommandSetCrawlerPositioning(val);
        }

        internal void SetCrawlerWheelDiameter(double val)
        {
            CommandSetCrawlerWheelDiameter(val);
        }

        internal Int32 GetCameraNumber()
        {
          // Waits for the reply, then returns the cached number. If the wait times out without a
          // reply, the previous value (0 before any reply) is returned with no error.
          CommandGetCameraNumber();

          return m_ValCameraNumber;

        }

        internal Int32 GetCrawlerNumber()
        {
            CommandGetCrawlerNumber();

            return m_ValCrawlerNumber;
        }

        internal Int32 GetReelNumber()
        {
            CommandGetReelNumber();

            return m_ValReelNumber;
        }



        #endregion

        #region Command implementation

        #region Command_SetDevicePower
        private void CommandSetDevicePower(bool val)
        {
            // Setters pass the ACK timeout and no response time, and return as soon as the
            // telegram is queued. A NACK is only flagged on the serial object and does not reach
            // the caller.
            SendCommand(CMD_SET_DEVICE_POWER, cTimeoutACK, 0, val);
        } //CommandSetDevicePower
        #endregion

        #region Command_GetDeviceBactteryCapacityPercentage
        private void CommandGetDeviceBatteryCapacityPercentage()
        {
            // Getters queue the request and then poll for the matching reply code. The value
            // itself is stored by the receive handler, so these methods return nothing.
            SendCommand(CMD_GET_DEVICE_BATTERY_CAPACITY_PERCENTAGE, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_DEVICE_BATTERY_CAPACITY_PERCENTAGE);
        } //CommandGetDeviceBatteryCapacityPercentage
        #endregion

        #region Command_SetDeviceShutdown
        private void CommandSetDeviceShutdown()
        {
            SendCommand(CMD_SET_DEVICE_SHUTDOWN, cTimeoutACK, 0);
        } //CommandSetDeviceShutdown
        #endregion

        #region Command_GetCameraNumber
        private void CommandGetCameraNumber()
        {
            SendCommand(CMD_GET_CAMERA_NUMBER, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_NUMBER);
        } //CommandGetCameraNumber
        #endregion

        #region Command_SetCameraZoom
        private void CommandSetCameraZoom(double val)
        {
            SendCommand(CMD_SET_CAMERA_ZOOM, cTimeoutACK, 0, val);
        } //CommandSetCameraZoom
        #endregion

        #region Command_GetCameraZoom
        private void CommandGetCameraZoom()
        {
            SendCommand(CMD_GET_CAMERA_ZOOM, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_ZOOM);
        } //CommandGetCameraZoom
        #endregion

        #region Command_SetCameraLight
        private void CommandSetCameraLight(double val)
        {
            SendCommand(CMD_SET_CAMERA_LIGHT, cTimeoutACK, 0, val);
        } //CommandSetCameraLight
        #endregion

        #region Command_GetCameraLight
        private void CommandGetCameraLight()
        {
            SendCommand(CMD_GET_CAMERA_LIGHT, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_LIGHT);
        } //CommandGetCameraLight
        #endregion

        #region Command_SetCameraFocus
        private void CommandSetCameraFocus(double val)
        {
            SendCommand(CMD_SET_CAMERA_FOCUS, cTimeoutACK, 0, val);
        } //CommandSetCameraFocus
        #endregion

        #region Command_GetCameraFocus
        private void CommandGetCameraFocus()
        {
            SendCommand(CMD_GET_CAMERA_FOCUS, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_FOCUS);
        } //CommandGetCameraFocus
        #endregion

        #region Command_GetCameraSlope
        private void CommandGetCameraSlope()
        {
            SendCommand(CMD_GET_CAMERA_SLOPE, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_SLOPE);
        } //CommandGetCameraSlope
        #endregion

        #region Command_GetCameraInternalPressurePercentage
        private void CommandGetCameraInternalPressurePercentage()
        {
            SendCommand(CMD_GET_CAMERA_INTERNAL_PRESSURE_PERCENTAGE, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_INTERNAL_PRESSURE_PERCENTAGE);
        } //CommandGetCameraInternalPressurePercentage
        #endregion

        #region Command_GetCameraAngleOfRotation
        private void CommandGetCameraAngleOfRotation()
        {
            SendCommand(CMD_GET_CAMERA_ANGLE_OF_ROTATION, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_ANGLE_OF_ROTATION);
        } //CommandGetCameraAngleOfRotation
        #endregion

        #region Command_GetCameraPivotingAngle
        private void CommandGetCameraPivotingAngle()
        {
            SendCommand(CMD_GET_CAMERA_PIVOTING_ANGLE, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CAMERA_PIVOTING_ANGLE);
        } //CommandGetCameraPivotingAngle
        #endregion

        #region Command_SetCameraBrightLights
        private void CommandSetCameraBrightLights(bool val)
        {
            SendCommand(CMD_SET_CAMERA_BRIGHT_LIGHTS, cTimeoutACK, 0, val);
        } //CommandSetCameraBrightLights
        #endregion

        #region Command_SetCameraScanJoint
        private void CommandSetCameraScanJoint()
        {
            SendCommand(CMD_SET_CAMERA_SCAN_JOINT, cTimeoutACK, 0);
        } //CommandSetCameraScanJoint
        #endregion

        #region Command_SetCameraAlign
        private void CommandSetCameraAlign()
        {
            SendCommand(CMD_SET_CAMERA_ALIGN, cTimeoutACK, 0);
        } //CommandSetCameraAlign
        #endregion

        #region Command_SetCameraPan
        private void CommandSetCameraPan(double pivotingAngle, double rotationAngle)
        {
            // The pan targets go out as two doubles, pivoting angle first, in a 16-byte payload.
            SendCommand(CMD_SET_CAMERA_PAN, cTimeoutACK, 0, pivotingAngle, rotationAngle);
            // Both angles are read back right after the pan, each waiting for its reply, so the
            // cached values the next pan step builds on are fresh. This adds up to two response
            // timeouts of blocking.
            CommandGetCameraAngleOfRotation();
            CommandGetCameraPivotingAngle();
        } //CommandSetCameraPan
        #endregion

        #region Command_SetCrawlerLiftarmCenter
        private void CommandSetCrawlerLiftarmCenter(double val)
        {
            SendCommand(CMD_SET_CRAWLER_LIFTARM_CENTER, cTimeoutACK, 0, val);
        } //CommandSetCrawlerLiftarmCenter
        #endregion

        #region Command_SetCrawlerFrequencyLocation
        private void CommandSetCrawlerFrequencyLocation(Int32 val)
        {
            SendCommand(CMD_SET_CRAWLER_FREQUENCY_LOCATION, cTimeoutACK, 0, val);
        } //CommandSetCrawlerFrequencyLocation
        #endregion

        #region Command_SetCrawlerMaxSpeed
        private void CommandSetCrawlerMaxSpeed(double val)
        {
            SendCommand(CMD_SET_CRAWLER_MAX_SPEED, cTimeoutACK, 0, val);
        } //CommandSetCrawlerMaxSpeed
        #endregion

        #region Command_GetCrawlerSlope
        private void CommandGetCrawlerSlope()
        {
            SendCommand(CMD_GET_CRAWLER_SLOPE, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CRAWLER_SLOPE);
        } //CommandGetCrawlerSlope
        #endregion

        #region Command_SetCrawlerPositioning
        private void CommandSetCrawlerPositioning(double val)
        {
            SendCommand(CMD_SET_CRAWLER_POSITIONING, cTimeoutACK, 0, val);
        } //CommandSetCrawlerPositioning
        #endregion

        #region Command_SetCrawlerWheelDiameter
        private void CommandSetCrawlerWheelDiameter(double val)
        {
            SendCommand(CMD_SET_CRAWLER_WHEEL_DIAMETER, cTimeoutACK, 0, val);
        } //CommandSetCrawlerWheelDiameter
        #endregion

        #region Command_GetCrawlerNumber
        private void CommandGetCrawlerNumber()
        {
            SendCommand(CMD_GET_CRAWLER_NUMBER, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CRAWLER_NUMBER);
        } //CommandGetCrawlerNumber
        #endregion

        #region Command_GetCrawlerSpeed
        private void CommandGetCrawlerSpeed()
        {
            SendCommand(CMD_GET_CRAWLER_SPEED, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_CRAWLER_SPEED);
        } //CommandGetCrawlerSpeed
        
        #endregion

        #region Command_GetReelNumber
        private void CommandGetReelNumber()
        {
            SendCommand(CMD_GET_REEL_NUMBER, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_REEL_NUMBER);
        } //CommandGetReelNumber
        #endregion

        #region Command_GetReelPositioning
        private void CommandGetReelPositioning()
        {
            SendCommand(CMD_GET_REEL_POSITIONING, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_REEL_POSITIONING);
        } //CommandGetReelPositioning
        #endregion

        #region Command_SetReelPositioning
        private void CommandSetReelPositioning(double val)
        {
            SendCommand(CMD_SET_REEL_POSITIONING, cTimeoutACK, 0);
        } //CommandSetReelPositioning
        #endregion

        #region Command_GetReelTotalDistance
        private void CommandGetReelTotalDistance()
        {
            SendCommand(CMD_GET_REEL_TOTAL_DISTANCE, 0, cTimeoutResponse);
            WaitForResponse(cTimeoutResponse, CMD_RESPONSE_GET_REEL_TOTAL_DISTANCE);
        } //CommandGetReelTotalDistance
        #endregion

        /// <summary>
        /// Polls every 10 ms instead of using a wait handle; the receive handler only publishes the
        /// reply code under m_locker. On timeout it returns silently with the marker unchanged, so
        /// callers cannot tell a timeout from a reply.
        /// </summary>
        private void WaitForResponse(int timeout, byte responseType)
        {
            //wait until the peripheral responds the request
            Stopwatch st = new Stopwatch();
            st.Start();
            // With a 500 ms timeout this makes about 50 checks before giving up.
            while (st.Elapsed.TotalMilliseconds < timeout)
            {
                System.Threading.Thread.Sleep(10);

                lock (m_locker)
                {
                    // Any complete frame overwrites the marker, so only the latest reply code can
                    // be matched here.
                    if (m_requestResultType == responseType)
                    {
                        m_requestResultType = CMD_RESPONSE_NONE;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the peripheral encoder distance to the provided value.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Only the reel encoder distance is supported; the isSatDistance path is refused
            // before anything is sent.
            if (isSatDistance)
            {
                return ReturnCodes.errNotSupported;
            }

            //Check if a distance unit different from the devices default distance unit has to be 
            //applied (see earlier call of SetDevAppDistance)
            AdjustDistanceFromAppUnit(ref newDistance);
             
                                    
            //send the distance to the distance computer via distance count setter function                
            SendCommand(CMD_SET_REEL_POSITIONING, cTimeoutACK, 0, newDistance);

            // Logs the value after conversion, that is, in the device's unit.
            if (m_Logging == true)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comm, clsCore.enmClassTypes.Device, CLASS_NAME, "SetDistance", "new distance=" + newDistance);

            return ReturnCodes.DONE;
        }

        /// <summary>
        /// Opens the crawler control window unless it is already open.
        /// </summary>
        private ReturnCodes StartCrawlerControl()
        {
            // check if form is already open
            foreach (Form f in Application.OpenForms)
            {
                // The match is by window type, so a crawler control window opened by any instance
                // counts as already open and is brought forward instead of a second one being
                // opened.
                if (f.GetType() == (typeof(UIDevice_RenvenoRemote)))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comm, clsCore.enmClassTypes.Device, CLASS_NAME, "StartCrawlerControl", "The crawler control is already open");
                    f.BringToFront();
                    return ReturnCodes.FunctionAlreadyActive;
                }
            }

            // A new window replaces any earlier reference in m_UserInterface; Shutdown_Instance
            // closes only the window held here.
            m_UserInterface = new UIDevice_RenvenoRemote();
            // The window issues its commands back through this instance via IRenvenoUI.
            m_UserInterface.DeviceInterface = this;
            m_UserInterface.Show();
            return ReturnCodes.DONE;
        }
        #endregion


        #region Communication

        /// <summary>
        /// Telegram layout for all overloads: STX, command, group byte 0x01, 16-bit payload length
        /// with low byte first, payload, ETX. With no payload the length is 0 and the telegram is 6
        /// bytes long.
        /// </summary>
        private void SendCommand(byte cmd, Int32 ackTime, Int32 responseTime)
        { 
            Int32 i = 0;

            // The serial queue gets the command code plus 0x100 as the telegram ID, for example
            // 0x2D becomes 0x12D, along with the running number from m_TelNo.
            byte[] telegram = { STX, cmd, 0x01, (byte)i, 0x00, ETX };

            //send the telegram
            cs.AddTelegramToQueue(telegram, ackTime, responseTime, cmd + 0x100, m_TelNo++);
        } //SendCommand

        /// <summary>
        /// A double payload is its 8 bytes in the machine's byte order as given by BitConverter, so
        /// the telegram is 5 + 8 + 1 = 14 bytes.
        /// </summary>
        private void SendCommand(byte cmd, Int32 ackTime, Int32 responseTime, double val)
        {
            Int32 i = 8;    

            byte[] head = { STX, cmd, 0x01, (byte)i, 0x00 };
            byte[] data = BitConverter.GetBytes(val);
            byte[] tail = { ETX };

            byte[] telegram = new byte[head.Length + data.Length + tail.Length];
            System.Buffer.BlockCopy(head, 0, telegram, 0, head.Length);
            System.Buffer.BlockCopy(data, 0, telegram, head.Length, data.Length);
            System.Buffer.BlockCopy(tail, 0, telegram, head.Length + data.Length, tail.Length);

            //send the telegram
            cs.AddTelegramToQueue(telegram, ackTime, responseTime, cmd + 0x100, m_TelNo++);
        } //SendCommand

        /// <summary>
        /// BitConverter.GetBytes on a bool returns one byte (1 for true, 0 for false), hence the
        /// length 0x01 and a 7-byte telegram.
        /// </summary>
        private void SendCommand(byte cmd, Int32 ackTime, Int32 responseTime, bool val)
        {
            Int32 i = 0x01; 

            byte[] head = { STX, cmd, 0x01, (byte)i, 0x00 };
            byte[] data = BitConverter.GetBytes(val);
            byte[] tail = { ETX };

            byte[] telegram = new byte[head.Length + data.Length + tail.Length];
            System.Buffer.BlockCopy(head, 0, telegram, 0, head.Length);
            System.Buffer.BlockCopy(data, 0, telegram, head.Length, data.Length);
            System.Buffer.BlockCopy(tail, 0, telegram, head.Length + data.Length, tail.Length);

            //send the telegram
            cs.AddTelegramToQueue(telegram, ackTime, responseTime, cmd + 0x100, m_TelNo++);
        } //SendCommand

        /// <summary>
        /// Two doubles make a 16-byte payload and a 22-byte telegram. The first value sits right
        /// after the header and the second follows it.
        /// </summary>
        private void SendCommand(byte cmd, Int32 ackTime, Int32 responseTime, double val1, double val2)
        { 
            Int32 i = 16;       //datalength

            byte[] head = { STX, cmd, 0x01, (byte)i, 0x00 };
            byte[] data1 = BitConverter.GetBytes(val1);
            byte[] data2 = BitConverter.GetBytes(val2);
            byte[] tail = { ETX };

            byte[] telegram = new byte[head.Length + data1.Length + data2.Length + tail.Length];
            System.Buffer.BlockCopy(head, 0, telegram, 0, head.Length);
            System.Buffer.BlockCopy(data1, 0, telegram, head.Length, data1.Length);
            System.Buffer.BlockCopy(data2, 0, telegram, head.Length + data1.Length, data2.Length);
            System.Buffer.BlockCopy(tail, 0, telegram, head.Length + data1.Length + data2.Length, tail.Length);

            //send the telegram
            cs.AddTelegramToQueue(telegram, ackTime, responseTime, cmd + 0x100, m_TelNo++);
        } //SendCommand
            
        /// <summary>
        /// An Int32 payload is 4 bytes, giving a 10-byte telegram; on a little-endian machine 1000
        /// goes out as E8 03 00 00.
        /// </summary>
        private void SendCommand(byte cmd, Int32 ackTime, Int32 responseTime, Int32 val)
        {
            Int32 i = 0x04;     //datalength

            byte[] head = { STX, cmd, 0x01, (byte)i, 0x00 };
            byte[] data = BitConverter.GetBytes(val);
            byte[] tail = { ETX };

            byte[] telegram = new byte[head.Length + data.Length + tail.Length];
            System.Buffer.BlockCopy(head, 0, telegram, 0, head.Length);
            System.Buffer.BlockCopy(data, 0, telegram, head.Length, data.Length);
            System.Buffer.BlockCopy(tail, 0, telegram, head.Length + data.Length, tail.Length);

            //send the telegram
            cs.AddTelegramToQueue(telegram, ackTime, responseTime, cmd + 0x100, m_TelNo++);
        } //SendCommand

        #region Background

        /// <summary>
        /// Called with a tick count from the caller. Each reading is re-requested once its timer
        /// has passed, by queuing a request without waiting for its reply. Replies arrive later
        /// through cs_evByteArrived. Exceptions are logged and swallowed so one bad tick does not
        /// stop polling.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked subtraction keeps the due test correct when the tick counter wraps
                // past Int32.MaxValue. For example, a timer just past the wrap point still
                // compares as "not yet due" because the difference stays negative.
                if (m_VersionInfo.Length == 0 && unchecked(TickCount - m_GetVersionTimer) > 0)
                {
                    // Retried every cVersionQueryTime ticks until a version reply fills
                    // m_VersionInfo. Until then the else branch, and so all other polling, is
                    // skipped.
                    m_GetVersionTimer = TickCount + cVersionQueryTime;
                    SendCommand(CMD_REQUEST_VERSION, 0, cTimeoutResponse);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "BackgrundTask", "Query version information");
                }
                else
                {
                    // The reel position is the one poll sent without checking m_ConnectionFlag.
                    // Its reply sets the flag again after a timeout, which lets the other polls
                    // resume.
                    if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                    {
                        m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                        SendCommand(CMD_GET_REEL_POSITIONING, 0, cTimeoutResponse);
                    }

                    // The remaining polls run only while the connection is marked alive, so a
                    // silent device is not flooded with requests.
                    if (unchecked(TickCount - m_GetDistTotalTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetDistTotalTimer = TickCount + cDistTotalQueryTime;
                        SendCommand(CMD_GET_REEL_TOTAL_DISTANCE, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetInclinationLTimer = TickCount + cInclinationLQueryTime;
                        SendCommand(CMD_GET_CRAWLER_SLOPE, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetInclinationTTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetInclinationTTimer = TickCount + cInclinationTQueryTime;
                        SendCommand(CMD_GET_CAMERA_SLOPE, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetPressureTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetPressureTimer = TickCount + cPressureQueryTime; ;
                        SendCommand(CMD_GET_CAMERA_INTERNAL_PRESSURE_PERCENTAGE, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetPanTimer = TickCount + cPanQueryTime;
                        SendCommand(CMD_GET_CAMERA_PIVOTING_ANGLE, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetTiltTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetTiltTimer = TickCount + cTiltQueryTime;
                        SendCommand(CMD_GET_CAMERA_ANGLE_OF_ROTATION, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetBatteryTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetBatteryTimer = TickCount + cBatteryQueryTime;
                        SendCommand(CMD_GET_DEVICE_BATTERY_CAPACITY_PERCENTAGE, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetMainSpeedTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetMainSpeedTimer = TickCount + cMainSpeedQueryTime;
                        SendCommand(CMD_GET_CRAWLER_SPEED, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetCamFocusTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetCamFocusTimer = TickCount + cCamFocusQueryTime;
                        SendCommand(CMD_GET_CAMERA_FOCUS, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetCamZoomTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetCamZoomTimer = TickCount + cCamZoomQueryTime;
                        SendCommand(CMD_GET_CAMERA_ZOOM, 0, cTimeoutResponse);
                    }

                    if (unchecked(TickCount - m_GetCamLightTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetCamLightTimer = TickCount + cCamLightQueryTime;
                        SendCommand(CMD_GET_CAMERA_LIGHT, 0, cTimeoutResponse);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "BackgrundTask", "", ex);
            }

        } // BackgrundTask

        #endregion

        /// <summary>
        /// A serial timeout marks the link as down, which makes every reading report IsValid false
        /// until the next ACK or complete frame.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            // Resetting the parser drops any partly received frame, so the next byte is read as
            // the start of a new frame.
            m_RecState = 0;
        }


        /// <summary>
        /// Runs when the serial object reports a telegram as sent; the restart sets m_ResponseTimer
        /// back to zero.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // start response timer
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Parses replies one byte at a time with m_RecState. The payload length drives data
        /// capture, so payload bytes equal to STX or ETX are stored as data and are not taken as
        /// framing.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            // Renveno peripheral sends only data if requested by control computer. no need to constantly wait for incoming status messages.
            switch (m_RecState)
            {
                // Only ACK, NACK or STX are expected between frames; any other byte is logged and
                // ignored without leaving state 0.
                case 0:     //waiting for ACK/NACK or STX
                    switch (bin)
                    {
                        // An ACK also counts as a sign of life and sets the connection flag, so
                        // set-commands alone keep the link marked alive.
                        case ACK:
                            cs.ACKFound = true;
                            lock (m_locker)
                            {
                                m_ConnectionFlag = true;
                            }
                            //ACK does not return the command byte. Therefore let the cmd value as it was (last setup command)
                            break;

                        case NACK:
                            cs.NACKFound = true;
                            break;

                        // STX starts a frame; the next byte is taken as the reply code.
                        case STX:
                            m_RecState = 1;
                            break;

                        default:
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "unexpected: " + bin);
                            break;
                    } // switch bin
                    break;

                // The group byte that follows selects the decoding table in state 6; only group
                // 0x01 has replies that are decoded.
                case 1:     // received command byte
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                
                case 2:     // received group byte
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;

                case 3:    //received datalen lowbyte 
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;

                case 4:    //received datalen highbyte
                    // The length is 16 bits with the low byte first, matching what SendCommand
                    // writes: for example bytes 08 00 give 8.
                    m_RecDataLen |= (bin << 8);
                    m_RecIndex = 0;
                    // A zero length skips data capture, so the next byte is treated as the closing
                    // byte.
                    if (m_RecDataLen > 0)
                        m_RecState = 5;
                    else    
                        m_RecState = 6; // we dont have any data bytes - skip data capture and go to waiting for ETX/EOT
                    break;

                // Bytes are stored in order until the announced length is reached, which moves the
                // parser to state 6.
                case 5:     //receiving data bytes
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;

                    // When the index reaches the size of the 120-byte buffer the parser goes back
                    // to state 0 and the frame is dropped, so an over-long payload cannot write
                    // past the buffer.
                    if (m_RecIndex == m_RecDataLen)
                        m_RecState = 6;

                    // We have data bytes left - continue to receive data bytes
                    if (m_RecIndex < m_RecData.Length)
                        break;
                    else
                        m_RecState = 0; // back to state machine start due to data buffer overflow
                    break;

                // Whatever byte arrives in this state ends the frame; its value is not examined.
                case 6: //reveice ETX/EOT - finished
                    lock (m_locker)
                    {
                        // Publishing the reply code here is what releases a WaitForResponse
                        // waiting for this code.
                        m_requestResultType = (byte)m_RecCmd;       // set response type of request
                        m_ConnectionFlag = true;                    // remember connection is alive
                    // All decoded values are written while m_locker is held, so GetValue_Instance
                    // never sees a reading half updated.
                    switch (m_RecGrp)
                    {
                        case 0x01:
                            switch(m_RecCmd)
                            {
                                case CMD_RESPONSE_GET_DEVICE_BATTERY_CAPACITY_PERCENTAGE:
                                    // Readings are decoded from the first bytes of m_RecData:
                                    // doubles from 8 bytes and the device, crawler and reel
                                    // numbers as Int32 from 4 bytes. Bytes left over from a longer
                                    // earlier frame stay in the buffer if a reply carries fewer.
                                    m_ValDeviceBatteryCapacityPercentage = BitConverter.ToDouble(m_RecData, 0);
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_LIGHT:
                                    m_ValCameraLight = BitConverter.ToDouble(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraLight: " + m_ValCameraLight.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_NUMBER:
                                    m_ValCameraNumber = BitConverter.ToInt32(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraNumber: " + m_ValCameraNumber.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_SLOPE:
                                    // The device sends the slope in degrees, which is kept as is
                                    // and also turned into percent as tan(angle) × 100. For
                                    // example, 45° gives 100 % and about 5.71° gives about 10 %.
                                    // The Int32.MaxValue "no reading" value is copied through
                                    // unconverted so GetValue_Instance can flag it.
                                    m_ValCameraSlope_dev = BitConverter.ToDouble(m_RecData, 0);

                                    //calculate percent value (meaning is a fraction of rise to run (rise/run*100)) to store in m_ValCameraSlope
                                    if (m_ValCameraSlope_dev != Int32.MaxValue)
                                        m_ValCameraSlope = Math.Tan((m_ValCameraSlope_dev * (Math.PI / 180.0))) * 100;  // Conversion from degrees to percentage
                                    else
                                        m_ValCameraSlope = m_ValCameraSlope_dev;

                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraSlope_dev: " + m_ValCameraSlope_dev.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_ZOOM:
                                    m_ValCameraZoom = BitConverter.ToDouble(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraZoom: " + m_ValCameraZoom.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_PIVOTING_ANGLE:
                                    m_ValCameraPivotingAngle = BitConverter.ToDouble(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraPivotingAngle: " + m_ValCameraPivotingAngle.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_INTERNAL_PRESSURE_PERCENTAGE:
                                    m_ValCameraInternalPressurePercentage = BitConverter.ToDouble(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraInternalPressurePercentage: " + m_ValCameraInternalPressurePercentage.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_FOCUS:
                                    m_ValCameraFocus = BitConverter.ToDouble(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraFocus: " + m_ValCameraFocus.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CAMERA_ANGLE_OF_ROTATION:
                                    m_ValCameraAngleOfRotation = BitConverter.ToDouble(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCameraAngleOfRotation: " + m_ValCameraAngleOfRotation.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CRAWLER_NUMBER:
                                    m_ValCrawlerNumber = BitConverter.ToInt32(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCrawlerNumber: " + m_ValCrawlerNumber.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CRAWLER_SPEED:
                                    m_ValCrawlerSpeed = BitConverter.ToDouble(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCrawlerSpeed: " + m_ValCrawlerSpeed.ToString());
                                    break;
                                case CMD_RESPONSE_GET_CRAWLER_SLOPE:

                                    // Same degree-to-percent conversion as the camera slope, with
                                    // the same pass-through of Int32.MaxValue.
                                    m_ValCrawlerSlope_dev = BitConverter.ToDouble(m_RecData, 0);

                                    //calculate percent value (meaning is a fraction of rise to run (rise/run*100)) to store in m_ValCrawlerSlope
                                    if (m_ValCrawlerSlope_dev != Int32.MaxValue)
                                        m_ValCrawlerSlope = Math.Tan((m_ValCrawlerSlope_dev * (Math.PI / 180.0))) * 100;
                                    else
                                        m_ValCrawlerSlope = m_ValCrawlerSlope_dev;

                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValCrawlerSlope_dev: " + m_ValCrawlerSlope_dev.ToString());

                                    break;
                                case CMD_RESPONSE_GET_REEL_NUMBER:
                                    m_ValReelNumber = BitConverter.ToInt32(m_RecData, 0);
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValReelNumber: " + m_ValReelNumber.ToString());
                                    break;
                                case CMD_RESPONSE_GET_REEL_POSITIONING:
                                    m_ValReelPositioning = BitConverter.ToDouble(m_RecData, 0);
                                    // Reel distances arrive in meters, the device unit set in
                                    // PreInit_Instance, and are converted to the application's
                                    // unit before being cached, so GetValue_Instance returns them
                                    // already converted.
                                    AdjustDistanceToAppUnit(ref m_ValReelPositioning);  // Adjust to the Photo Assistants distance unit
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValReelPositioning: " + m_ValReelPositioning.ToString());
                                    break;
                                case CMD_RESPONSE_GET_REEL_TOTAL_DISTANCE:
                                    m_ValReelTotalDistance = BitConverter.ToDouble(m_RecData, 0);
                                    AdjustDistanceToAppUnit(ref m_ValReelTotalDistance);  // Adjust to the Photo Assistants distance unit
                                    if (m_LoggingBK == true)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Internal, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "m_ValReelTotalDistance: " + m_ValReelTotalDistance.ToString());
                                    break;
                                case CMD_RESPONSE_OPEN:
                                    // The open reply is decoded as a double and cut to an integer,
                                    // so 1.9 becomes 1.
                                    m_openReturnVal = (Int32)BitConverter.ToDouble(m_RecData, 0);
                                    break;
                                case CMD_REQUEST_VERSION:
                                    // The version text is decoded with the UTF-16 encoding set in
                                    // PreInit_Instance, two bytes per character, so a 10-byte
                                    // payload gives 5 characters. Once it is non-empty, the
                                    // background task switches from version requests to normal
                                    // polling.
                                    m_VersionInfo = m_encoding.GetString(m_RecData, 0, m_RecDataLen);
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comm, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "Software ID: " + m_VersionInfo);
                                    break;
                                default:
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "Unknown cmd arrived (group 1): " + string.Format("{0,2:X}", m_RecCmd));
                                    break;
                            } // switch CMD Group 1
                            break;
                        // Group 0x02 has no decoded replies; every code in it is logged as
                        // unknown, but it still counted as a reply above.
                        case 0x02:
                            switch(m_RecCmd)
                            {

                                default:
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "Unknown cmd arrived (group 2): " + string.Format("{0,2:X}", m_RecCmd));
                                    break;
                            } // switch CMD Group 2
                            break;

                        default:
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device, CLASS_NAME, "cs_evByteArrived", "Unknown goup arrived: " + string.Format("{0,2:X}", m_RecGrp));
                            break;
                    } // switch Group
                    } // lock

                    // Set after the lock is released and for every finished frame, including
                    // unknown codes and groups, so the serial object treats any complete frame as
                    // the response it was waiting for.
                    cs.ResponseFound = true;
                    m_RecState = 0;

                    break;
                default:
                    m_RecState = 0;
                    break;
            } // switch
        } // cs_evByteArrived
        #endregion
    }
}
