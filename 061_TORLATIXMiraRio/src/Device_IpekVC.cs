/*
 * Drives an on-screen display device over TCP or a serial port, using framed telegrams laid out as
 * STX, command byte, group byte, low and high length bytes, data and ETX. Init_Instance opens the
 * chosen transport and hooks its byte, sent and timeout events. It then runs DEInit, which reads
 * the device ID, derives type, version and feature flags, and queues encoding, colour and
 * clear-screen telegrams. Caller functions only build telegrams and queue them, while
 * BackgroundTask_Instance polls measured values on per-value intervals. Replies arrive one byte at
 * a time in cs_evByteArrived, whose state machine decodes whole frames into fields guarded by
 * m_locker, and the getters read those fields.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>A device driver for the Ipek DE03, DE08, VC and DCX on-screen displays.</summary>
    public class Device_IpekVC : DeviceBase
    {
        // Name of this class
        private const string CLASS_NAME = "Device_IpekVC";

        // Config sections for request times
        private const string IpekVC500SectionName = "IpekVC500";
        /// <summary>
        /// AutoCheckFeatures passes these section names to ReadRequestTimesFromConfig. Every DCX
        /// reads its poll intervals from the DCX section, whatever its version. A VC500 reads the
        /// VC500 section only from version 1.1.4 on.
        /// </summary>
        private const string IpekDcxSectionName = "IpekDCX";

        // internal telegramm data
        private readonly object m_locker = new object();
        /// <summary>
        /// Holds the payload of the frame being received. It starts at 200 bytes and is replaced by
        /// a larger array only when a header announces more, so a 300-byte length gives a new
        /// 300-byte array. It never shrinks, and decoders index into it by fixed offsets.
        /// </summary>
        private byte[] m_RecData = new byte[200];

        // Communication
        private clsNetworkTCP m_TCPComm;
        /// <summary>
        /// Chooses the transport: true uses m_TCPComm, false the clsSerial path.
        /// AddTelegramToQueue, SendSyncData, TelegramsInQueue and the ACK, NACK and response flag
        /// setters all branch on it. It has to be set before Init_Instance and must match the
        /// object that was created, or those helpers reach a null connection.
        /// </summary>
        internal bool TCPConnection;
        /// <summary>
        /// Running unique ID for queued telegrams. Every call site passes m_TelNo++, so each
        /// telegram gets the current value and the counter then moves on by one. test1 logs the
        /// value after the increment.
        /// </summary>
        private int m_TelNo;

        // Receiver state
        private int m_RecState;
        /// <summary>
        /// m_RecState selects the receiver step: 0 idle, 1 to 4 header bytes, 5 payload, 6 waiting
        /// for ETX. These fields hold the current frame's command byte, group byte, payload length
        /// (assembled from the low byte plus the high byte shifted by 8) and the write index into
        /// m_RecData.
        /// </summary>
        private int m_RecCmd;
        private int m_RecGrp;
        private int m_RecDataLen;
        private int m_RecIndex;

        // OSD screen width in characters
        private const int cScreenWidth = 53;

        // OSD screen height in characters
        private const int cScreenHeight = 25;
        /// <summary>
        /// VC500 devices from 1.1.4 report 26 rows instead of 25 through QCanvasResolutionY. Their
        /// width becomes the 53-column default minus the one-column VC500 offset.
        /// </summary>
        private const int cScreenHeight_VC500 = 26;

        /// <summary>
        /// Bytes per ToF point in an 0xe2 reply: one ID byte, a four-byte float and two two-byte
        /// integers, so 1 + 4 + 2 + 2 = 9. The receiver uses it to cap the point count by the
        /// payload length.
        /// </summary>
        private const int cToFDataPointLength = 9;

        // Screen offsets (or more exactly the distance to the origin of the cursor screen coordinate system (which is 0 based)
        private const int cScreenXOffset = -1;
        /// <summary>
        /// Callers give 1-based columns and rows. Adding -1 moves them to the device's 0-based
        /// cursor grid, so (1,1) becomes (0,0). WriteTextXY and ObjectSetPos both apply it together
        /// with m_ScreenXOffsetVC500.
        /// </summary>
        private const int cScreenYOffset = -1;

        // Response timeouts
        private const int cTimeoutACK = 500; // terminal desribes 250ms typically, 500 to be save
        /// <summary>
        /// Start3DMain and Start3DLateral wait 800 ms for the ACK instead of the 500 ms used for
        /// other commands.
        /// </summary>
        private const int cTimeoutACKStart3D = 800;
        private const int cTimeoutACKSSetPos3D = 500;
        /// <summary>
        /// Passed as the response wait for query telegrams (group 1). These are queued with an ACK
        /// wait of 0 and wait for a data frame instead.
        /// </summary>
        private const int cTimeoutResponse = 500;

        // Number of repeats if no ACK arrives
        private const int cRetryCnt = 3;

        // Default baudrate
        private const int cBaudrate = 9600;

        /// <summary>
        /// Holds the detected device type. PreInit_Instance seeds it from the last known setting,
        /// TryReadDeviceIdWithTimeout resets it to unknown, and EvaluateVersion sets it from the ID
        /// reply. The wait loop in TryReadDeviceIdWithTimeout polls this field to notice that the
        /// reply arrived.
        /// </summary>
        private Utils.IpekOSDDevices m_DevType;

        /// <summary>
        /// Every framed telegram built here starts with STX and ends with ETX. The receiver opens a
        /// frame only on STX while idle, and accepts a frame only if ETX follows the announced
        /// payload.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        /// <summary>
        /// These single-byte replies are recognised only while the receiver is idle (state 0).
        /// Inside a frame the same values count as ordinary header or payload bytes.
        /// </summary>
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Version parsed from the device ID. AutoCheckFeatures compares it with thresholds such as
        /// 1.8, 1.9, 1.10 and 1.13 for DCX, or 1.1.4 and 1.3.2 for VC500, to switch features on.
        /// DEInit compares it with 1.9 to decide whether an encoding telegram is sent.
        /// </summary>
        private System.Version m_DevVersion = new System.Version(0, 0, 0, 0);

        /// <summary>
        /// cs_evTelegramSent restarts it on each sent telegram, and it is read when a frame
        /// completes. The logged response time is therefore measured from the most recent send, not
        /// from the request that the frame answers.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        // Query times
        private const int cDistMainQueryTime = 250;
        /// <summary>
        /// These are the default poll intervals in milliseconds for BackgroundTask_Instance. Each
        /// one is copied into a matching m_c field below, and configuration or the public
        /// properties may change those copies without touching these defaults.
        /// </summary>
        private const int cDistSatQueryTime = 300;
        private const int cDistTotalQueryTime = 400;
        private const int cInclinationLQueryTime = 250;
        private const int cInclinationTQueryTime = 250;
        private const int cViewDirectionQueryTime = 250;
        private const int cPanPositionQueryTime = 250;
        private const int cTemperatureQueryTime = 3456;
        private const int cPressureQueryTime = 1111;
        private const int cSpeedQueryTime = 500;
        private const int cVersionQueryTime = 500;
        /// <summary>
        /// int.MaxValue makes the calibration request one-shot in practice. BackgroundTask_Instance
        /// clamps the next due tick to int.MaxValue, and the request is also gated by
        /// m_receivedLaserCalibrationValues.
        /// </summary>
        private const int cLaserCalibrationTime = int.MaxValue;
        private const int cToFQueryTime = 500;

        /// <summary>
        /// Both start as NaN, and an 0xfd reply replaces the slope (type 1) or the intercept (type
        /// 2). Until then GetValue_Instance returns NaN for them, with IsValid still taken from the
        /// connection flag.
        /// </summary>
        private double m_laserCalibrationSlope = double.NaN;
        private double m_laserCalibrationIntercept = double.NaN;

        /// <summary>
        /// Working poll intervals, initialised from the constants above. ReadRequestTimesFromConfig
        /// overwrites them for DCX and VC500 devices, and DistMainQueryTime and
        /// PanPositionQueryTime set two of them directly. A new value takes effect when the task
        /// next reschedules that query.
        /// </summary>
        private int m_cDistMainQueryTime = cDistMainQueryTime;
        private int m_cDistSatQueryTime = cDistSatQueryTime;
        private int m_cDistTotalQueryTime = cDistTotalQueryTime;
        private int m_cInclinationLQueryTime = cInclinationLQueryTime;
        private int m_cInclinationTQueryTime = cInclinationTQueryTime;
        private int m_cViewDirectionQueryTime = cViewDirectionQueryTime;
        private int m_cPanPositionQueryTime = cPanPositionQueryTime;
        private int m_cTemperatureQueryTime = cTemperatureQueryTime;
        private int m_cPressureQueryTime = cPressureQueryTime;
        private int m_cSpeedQueryTime = cSpeedQueryTime;
        private int m_cLaserCalibrationTime = cLaserCalibrationTime;
        private int m_cVersionQueryTime = cVersionQueryTime;
        private int m_cToFQueryTime = cToFQueryTime;

        // Query timers
        private int m_GetDistMainTimer;
        /// <summary>
        /// Next due tick for each background query, compared with the tick passed to
        /// BackgroundTask_Instance by wrap-safe subtraction. They all start at 0, so each query is
        /// first sent on a pass whose tick is positive.
        /// </summary>
        private int m_GetDistSatTimer;
        private int m_GetDistTotalTimer;
        private int m_GetInclinationLTimer;
        private int m_GetInclinationTTimer;
        private int m_GetViewDirectionTimer;
        private int m_GetPanPositionTimer;
        private int m_GetTemperatureTimer;
        private int m_GetPressureTimer;
        private int m_GetSpeedTimer;
        private int m_GetVersionTimer;
        private int m_GetLaserCalibrationTimer;
        private int m_GetToFTimer;

        // Current states
        private bool m_StateDistMain;
        /// <summary>
        /// On/off state of each OSD object as last sent by ObjectOnOff. ObjectToggle inverts these
        /// to pick the new state. All start false except m_StateScreen, which starts true, so the
        /// first toggle of any other object switches it on.
        /// </summary>
        private bool m_StateDistSat;
        private bool m_StateDist3;
        private bool m_StateInclinationL;
        private bool m_StateInclinationT;
        private bool m_StateDate;
        private bool m_StateTime;
        private bool m_StateStatusline1;
        private bool m_StateStatusline2;
        private bool m_StateStatusline3;
        private bool m_StateStatusline4;
        private bool m_StateVideoCounter;
        private bool m_StateViewDirection;
        private bool m_StatePanAngle;
        private bool m_StateTemperature;
        private bool m_StateTemperature2;
        private bool m_StateTemperature3;
        private bool m_StateCamPressure;
        private bool m_StatePressure2;
        private bool m_StateSpeed;

        // ValueGetters
        private double m_valDistanceMain;
        /// <summary>
        /// Latest decoded measurements. cs_evByteArrived writes them under m_locker and
        /// GetValue_Instance reads them under the same lock. Distances are converted to the
        /// application unit as they arrive, so they are stored in that unit.
        /// </summary>
        private double m_valDistanceSat;
        private double m_valDistanceTotal;
        private double m_valInclinationL;
        /// <summary>
        /// For both inclinations the receiver stores the same decoded float in the device-unit
        /// field and in the plain field.
        /// </summary>
        private double m_valInclinationL_dev;
        private double m_valInclinationT;
        private double m_valInclinationT_dev;
        private double m_valViewDirection;
        private double m_valPanPosition;
        private double m_valTemperature;
        private double m_valPressure;
        private double m_valSpeed;
        /// <summary>
        /// Number of points taken from the last 0xe2 reply accepted while ToF reading was on. Right
        /// after that reply it equals m_valTofDataPoints.Count.
        /// </summary>
        private int m_valTofNumberOfDataPoints;

        /// <summary>
        /// Cleared and refilled by each accepted 0xe2 reply. GetValuesList_Instance hands out
        /// copies of it.
        /// </summary>
        private List<TofDataPoint> m_valTofDataPoints = new List<TofDataPoint>();

        // Capabilities
        private bool m_Initialising;
        /// <summary>
        /// Feature flags set by AutoCheckFeatures from device type and version. DEInit may override
        /// the text and Unicode flags from configuration. They gate CheckValue_Instance,
        /// CheckObject_Instance, ObjectOnOff, ObjectSetPos and several background queries.
        /// m_Initialising, just above, is true only during DEInit's colour setup and suppresses the
        /// sample text that the colour setters write.
        /// </summary>
        private bool m_HasSatDistance;
        private bool m_HasInclinationObject;
        private bool m_HasSpeed;
        private bool m_HasInclinationT;
        private bool m_HasVideoCounter;
        private bool m_HasDistTotal;
        private bool m_HasWriteTextCmd;
        private bool m_HasUnicode;
        private bool m_HasTempExt;
        private bool m_Has3D;
        private bool m_HasLaserCalibration;
        /// <summary>
        /// Start3DMain and Start3DLateral set it as soon as their telegram is queued, and Stop3D
        /// clears it. Get3Ddata refuses to query while it is false.
        /// </summary>
        private bool m_3Drunning;
        private bool m_HasTempCrawler;
        private bool m_HasTempCamera;
        private bool m_HasPressureCrawler;

        // Data from 3D functions and results
        private double m_val3DX;
        /// <summary>
        /// m_val3DX, Y, Z and m_val3Ddist are filled from 0xd4 replies. The Startpos and Direction
        /// fields are written only through SetValue_Instance, and only Send3DStartPosition and
        /// Send3DDirection send them to the device.
        /// </summary>
        private double m_val3DY;
        private double m_val3DZ;
        private double m_val3Ddist;
        private double m_val3DXStartpos;
        private double m_val3DYStartpos;
        private double m_val3DZStartpos;
        private double m_val3DXYDirection;
        private double m_val3DZDirection;
        private double m_val3DSensorXY;
        private double m_val3DSensorZ;
        /// <summary>
        /// Cleared before each synchronous 3D request and set by the receiver when the matching
        /// reply is decoded. Get3Ddata and Get3DSensorOrientation test them after the wait to log
        /// whether fresh data arrived.
        /// </summary>
        private bool m_3DDataValid;
        private bool m_3DSensorOrientationValid;
        /// <summary>
        /// Set by any 0xfd reply, slope or intercept. Once true, BackgroundTask_Instance stops
        /// requesting calibration.
        /// </summary>
        private bool m_receivedLaserCalibrationValues;

        // Screen counters
        private int m_ScreenResX = cScreenWidth;
        /// <summary>
        /// Canvas size reported by QueryFeature_Instance. The default is 53 x 25, PreInit_Instance
        /// can replace it from configuration, and AutoCheckFeatures replaces it for VC500 from
        /// 1.1.4. The width also sets the length of every status line.
        /// </summary>
        private int m_ScreenResY = cScreenHeight;
        /// <summary>
        /// Holds the last counter value sent to the device. Its far-off start value makes the first
        /// comparison in BackgroundTask_Instance differ, so the counter is sent on the first pass
        /// after the video counter object is switched on.
        /// </summary>
        private double m_LastVCRCounter = -9999999;

        // Text Saving
        private int m_Charset2Start = 16;

        // Screen offsets (or more exactly the distance to the origin of the cursor screen coordinate system (which is 0 based)
        private int m_ScreenXOffsetVC500;
        /// <summary>
        /// Serial speed used by Init_Instance. A configured 0 and a property set to 0 both fall
        /// back to 9600. m_ScreenXOffsetVC500, above, is 0 except on VC500 from 1.1.4, where it is
        /// 1 and shifts every written column one place to the right.
        /// </summary>
        private int m_Baudrate;

        // Screen status
        private bool m_StateScreen = true;

        // OSD colors
        private bool m_bPermanentStatLines;
        /// <summary>
        /// Packed colour bytes as sent to the device: the high nibble is the translated foreground
        /// code and the low nibble the translated background code. For example, fore 15 (code 1) on
        /// back 0 (code 15) gives 0x1F. m_TextColor also restores the normal colour after a
        /// per-text colour in WriteTextXY.
        /// </summary>
        private int m_TextColor;
        private int m_StatusColor;
        private int m_ObjectColor;
        /// <summary>
        /// Untranslated colour indexes as last set: 0 to 15 for foregrounds, and 16 also possible
        /// for backgrounds, meaning transparent. Toggles step these values, and the black-and-white
        /// logic compares them with 0, 15 and 16.
        /// </summary>
        private int m_TextForeColor;
        private int m_TextBackColor;
        private int m_ObjectForeColor;
        private int m_ObjectBackColor;
        private int m_StatusForeColor;
        private int m_StatusBackColor;
        /// <summary>
        /// The black-and-white toggles set these and SetDefaultColors clears them. While one is
        /// set, switching the background back on picks black or white, opposite to the foreground,
        /// instead of the saved setting.
        /// </summary>
        private bool m_textIsBW;
        private bool m_objectIsBW;

        // ToF data reading active
        private bool m_ReadTofData;

        // Debug options
        private bool m_LoggingBK;
        /// <summary>
        /// m_LoggingBK, above, logs each background query and every frame's response time, and
        /// m_Logging3D logs 3D requests and results. QIsOSDAdvancedSupported reports
        /// m_EnableManualOSDObjects, and m_EnableMultiTextColor lets WriteTextXY switch colour for
        /// a single text.
        /// </summary>
        private bool m_Logging3D;
        private bool m_EnableManualOSDObjects;
        private bool m_EnableMultiTextColor;

        /// <summary>
        /// Telegram ID to name table used by cs_evGetTelIDName, which only the serial branch
        /// subscribes. The decimal keys 304 and 310 equal 0x130 and 0x136, the IDs with which the
        /// main and lateral distance queries are queued. An ID missing from the table is named "-
        /// n.a. -".
        /// </summary>
        private Dictionary<int, string> commandNames = new Dictionary<int, string>()
        {
            {0x88, "ClearScreen" },
            {0x262, "SetCursorPos" },
            {0x270, "SetVideoCounter" },
            {304, "query main distance" },
            {310, "query lateral distance" },
            {312, "query 3. distance" },
            {0x1fb, "query inclination (L)" },
            {0x1ff, "query firmware id" },
            {0x1f3, "query tilt angle" },
            {0x1f0, "query pan angle" },
            {0x1f9, "query pressure" },
            {0x15a, "query lift position" },
            {0x1f5, "query temperature" },
            {0x1c6, "query speed" },
            {0x1c4, "query inclination (T)" },
        };

        /// <summary>Initialise instance variables</summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // Read device settings
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0); //device settings - general
            // The two logging flags come from different setting indexes: 0 is the general device
            // setting, 1 the display-specific one.
            m_Logging3D = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 1);  //device settings - OSD specific

            // Get the configured color values
            m_TextColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName, default)) << 4;
            // Builds the packed colour byte: the foreground code is shifted into the high nibble
            // and the background code is OR-ed into the low nibble. TranslateColor returns values
            // from 0 to 15, so the two nibbles never overlap.
            m_TextColor |= TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName, default));

            m_StatusColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.StatusForeColor, m_DeviceInfo.InternalName, default)) << 4;
            m_StatusColor |= TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName, default));

            m_ObjectColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName, default)) << 4;
            m_ObjectColor |= TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName, default));

            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName, default);
            // A missing or zero baud rate setting falls back to 9600, the same rule the Baudrate
            // property uses.
            if (m_Baudrate == 0)
            {
                m_Baudrate = cBaudrate;
            }

            // lastknow device resolution for debugging of OSD devices which do not support version or device info (0 means do not overwrite hardcoded value)
            var tempResX = Settings.GetDeviceSettingInt(Settings.DevSettings.ScreenResX, m_DeviceInfo.InternalName, default);
            // Only positive configured sizes replace the built-in 53 x 25. AutoCheckFeatures,
            // which runs after these assignments, can still overwrite them for a VC500.
            if (tempResX > 0) m_ScreenResX = tempResX;
            var tempResY = Settings.GetDeviceSettingInt(Settings.DevSettings.ScreenResY, m_DeviceInfo.InternalName, default);
            if (tempResY > 0) m_ScreenResY = tempResY;

            // lastknow device version for debugging of OSD devices which do not support version or device info (-1 means no device version set yet)
            m_DevType = (Utils.IpekOSDDevices)Settings.GetDeviceSettingInt(Settings.DevSettings.LastKnownDevType, m_DeviceInfo.InternalName, default);
            // The stored type and version let AutoCheckFeatures set feature flags before the
            // device has answered. DEInit later repeats detection from the live ID and writes the
            // result back to these settings.
            m_DevVersion = (System.Version)Settings.GetDeviceSetting(Settings.DevSettings.LastKnownDevVersionV, m_DeviceInfo.InternalName, default);

            m_EnableManualOSDObjects = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableManualOSDObjects, m_DeviceInfo.InternalName, default);
            m_EnableMultiTextColor = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableMultiTextColor, m_DeviceInfo.InternalName, default);

            // Runs with the stored type and version. EvaluateVersion runs it again once an ID
            // reply is decoded.
            AutoCheckFeatures();

            return ReturnCodes.OK;
        }

        /// <summary>Initialise instance variables</summary>
        internal override ReturnCodes Init_Instance()
        {
            ReturnCodes retCode;
            // Both branches hook the same three transport events into the receiver, the sent
            // handler and the timeout handler. Only the serial branch also supplies telegram names
            // through evGetTelIDName.
            if (TCPConnection)
            {
                // Use TCP connection
                if (m_TCPComm != null)
                {
                    Shutdown();
                }
                // Create new TCP connection
                m_TCPComm = new clsNetworkTCP();
                // Get custom setting
                var ipAddress = (System.Net.IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_DeviceInfo.InternalName, 0);
                // A port setting of zero or less falls back to 32000.
                var port = Settings.GetDeviceSettingInt(Settings.DevSettings.NetworkPort, m_DeviceInfo.InternalName, default);
                // Set default ports if there is no config
                if (port <= 0) port = 32000;
                // Log ip address and port
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Init_Instance), $"Using IP address {ipAddress.ToString()}");

                // If the TCP link cannot be opened, the method returns DeviceNotConnected before
                // any event is hooked or DEInit runs.
                if (!m_TCPComm.Init(ipAddress, port, "VC500 TCP"))
                {
                    return ReturnCodes.DeviceNotConnected;
                }
                // The transport may hold up to 150 queued telegrams. BackgroundTask_Instance skips
                // a whole pass once more than 15 are waiting, so its polls never fill this.
                m_TCPComm.MaxQueuedTelegrams = 150;
                m_TCPComm.evByteArrived += cs_evByteArrived;
                m_TCPComm.evTelegramSent += cs_evTelegramSent;
                m_TCPComm.evTimeout += cs_evTimeout;
            }
            else
            {
                // Use Serial COM Port connection

                if (cs != null)
                {
                    Shutdown();
                }

                cs = new clsSerial();

                // Opens the port as 8 data bits, no parity, one stop bit and no handshake, at
                // m_Baudrate. On failure CommunicationError is returned before any event is
                // hooked.
                if (!cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, Handshake.None, "VisionControl", 3))
                {
                    return ReturnCodes.CommunicationError;
                }
                cs.MaxQueuedTelegrams = 150;
                cs.RTSenable = true;
                cs.DTRenable = true;
                cs.evByteArrived += cs_evByteArrived;
                cs.evTelegramSent += cs_evTelegramSent;
                cs.evTimeout += cs_evTimeout;
                cs.evGetTelIDName += cs_evGetTelIDName;
            }


            // DEInit depends on the events hooked above, because it waits for the ID reply that
            // cs_evByteArrived decodes. If it fails, the transport is shut down again and DEInit's
            // code (Timeout, NDEUserAbort or another) is passed on.
            retCode = DEInit();
            if (retCode != ReturnCodes.OK)
            {
                Shutdown_Instance();
                return retCode;
            }

            return ReturnCodes.OK;
        }


        // End protocol and close port
        internal override void Shutdown_Instance()
        {
            // Indicates wether driver is initialised and the physical connection to the ValvaRiaDevice is available
            m_ConnectionFlag = false;

            // Both transports are closed and set to null whichever one is active, so a following
            // Init_Instance starts without an open connection. m_ConnectionFlag is cleared first,
            // so getters report invalid values from then on.
            if (m_TCPComm != null)
            {
                m_TCPComm.Close();
            }
            m_TCPComm = null;
            if (cs != null)
            {
                cs.Close();
            }
            cs = null;
        }

        /// <summary>Check if a function is available</summary>
        /// <param name="functionID">The function id to check</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  function is available
        /// <br><c>ReturnCodes.FALSE (1)</c>  function is not supported
        /// <br><c>ReturnCodes.EQUIPMENT_NOT_CONNECTED (9)</c>  device not connected
        /// </returns>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // The plain display functions are reported as available on every device type. The 3D
            // group depends on m_Has3D, which AutoCheckFeatures sets for DCX from 1.13 and for
            // VC500 from 1.3.2.
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteXY:
                case Functions.DeleteTextXY:
                case Functions.WriteTimeXY:
                case Functions.SetTextColor:
                case Functions.SetTextBackColor:
                case Functions.SetObjectColor:
                case Functions.SetObjectBackColor:
                case Functions.ToggleObjectFgColorCustom:
                case Functions.ToggleObjectBgColorCustom:
                case Functions.ToggleStatusFgColorCustom:
                case Functions.ToggleStatusBgColorCustom:
                case Functions.ShowIDText:
                case Functions.DEInit:
                case Functions.SetStatusColor:
                case Functions.SetStatusBackColor:
                case Functions.DebugTest1:
                case Functions.ToggleObjectOnOff:
                case Functions.SetObjectOnOff:
                case Functions.SetObjectPosition:
                case Functions.SetOSDWriteMask:
                case Functions.SetAppDistanceUnit:
                case Functions.SetDateAndTime:
                case Functions.SetEncoding1252:
                case Functions.SetEncodingUTF16:
                case Functions.SetStatusLine:
                case Functions.ToggleTextAllBW:
                case Functions.ToggleTextAllBgOnOff:
                case Functions.ToggeTextFgColor:
                case Functions.ToggeTextBgColor:
                case Functions.ToggleTextBW:
                case Functions.ToggleTextBgOnOff:
                case Functions.SetDefaultOSDColors:
                case Functions.StartSpiralloMeasurement:
                case Functions.StopSpiralloMeasurement:
                case Functions.PauseSpiralloMeasurement:
                case Functions.ResumeSpiralloMeasurement:
                    return ReturnCodes.OK;

                // 3D commands
                case Functions.Start3DMain:
                case Functions.Start3DLateral:
                case Functions.Get3Ddata:
                case Functions.Send3DDirection:
                case Functions.Send3DStartposition:
                case Functions.Get3DSensorOrientation:
                case Functions.Stop3D:
                    if (m_Has3D) return ReturnCodes.OK;
                    return ReturnCodes.FALSE;
                default:
                    return ReturnCodes.FALSE;
            }
        }

        /// <summary>Executes an OSD function</summary>
        /// <param name="functionID">ID of the function to execute</param>
        /// <param name="i1">int parameter 1</param>
        /// <param name="i2">int parameter 2</param>
        /// <param name="i3">int parameter 3</param>
        /// <param name="s">string parameter</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  function executed
        /// <br><c>ReturnCodes.FALSE (1)</c>  function or one of its parameters are not supported
        /// <br><c>ReturnCodes.EQUIPMENT_NOT_CONNECTED (9)</c>  device not connected
        /// <br><c>ReturnCodes.FUNCTION_NOT_SUPPORTED (11)</c>  function not supported
        /// </returns>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            // Every call is logged with its function name before dispatch, so even unsupported IDs
            // appear in the log.
            TORLATIX.Core.clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, "ExecuteFunction", functionID.ToString());

            ReturnCodes retCode;

            switch (functionID)
            {
                case Functions.ClearScreen:
                    // An i3 greater than 0 selects the parameterless ClearScreen. Zero or a
                    // negative value selects the ClearScreen(false) overload.
                    if (i3 > 0) retCode = ClearScreen();
                    else retCode = ClearScreen(false);
                    break;
                case Functions.WriteXY:
                    // i1 and i2 are the 1-based column and row. i3 is the colour mix, used only
                    // when multi-colour text is enabled. The last argument is passed as true.
                    retCode = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.DeleteTextXY:
                    retCode = DeleteTextXY(i1, i2, i3);
                    break;
                case Functions.WriteTimeXY:
                    retCode = WriteTextYTime(i1, i2, s);
                    break;
                case Functions.SetOSDWriteMask:
                    retCode = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                case Functions.SetStatusLine:
                    // i1 is the alignment (0 left, 1 right, 2 centre), and the fixed 4 selects the
                    // line that WriteOSDStatusLine documents as the common status line.
                    retCode = WriteOSDStatusLine(s, i1, 4);
                    break;
                case Functions.SetEncoding1252:
                    WriteCharset();
                    retCode = ReturnCodes.OK;
                    break;
                case Functions.SetEncodingUTF16:
                    // Each UTF-16 call passes the current start and then advances it by 8, so the
                    // first call uses 16, the second 24 and the third 32. The value is never reset
                    // by this class.
                    WriteCharset(m_Charset2Start, 8);
                    m_Charset2Start += 8;
                    retCode = ReturnCodes.OK;
                    break;
                case Functions.SetTextColor:
                    retCode = SetTextColor(i1, true);
                    break;
                case Functions.SetTextBackColor:
                    retCode = SetTextBackColor(i1, true);
                    break;
                case Functions.SetStatusColor:
                    retCode = SetStatusColor(i1, true);
                    break;
                case Functions.SetStatusBackColor:
                    retCode = SetStatusBackColor(i1, true);
                    break;
                case Functions.SetObjectColor:
                    retCode = ObjectSetColor(i1, true);
                    break;
                case Functions.SetObjectBackColor:
                    retCode = ObjectSetBackColor(i1, true);
                    break;
                case Functions.ToggeTextFgColor:
                    retCode = ToggleTextFgColor();
                    break;
                case Functions.ToggeTextBgColor:
                    retCode = ToggleTextBgColor();
                    break;
                case Functions.ToggleObjectFgColorCustom:
                    retCode = ToggleObjectFgColor();
                    break;
                case Functions.ToggleObjectBgColorCustom:
                    retCode = ToggleObjectBgColor();
                    break;
                case Functions.ToggleStatusFgColorCustom:
                    retCode = ToggleStatusFgColor();
                    break;
                case Functions.ToggleStatusBgColorCustom:
                    retCode = ToggleStatusBgColor();
                    break;
                case Functions.ToggleTextAllBW:
                    retCode = ToggleTextAllBW();
                    break;
                case Functions.ToggleTextAllBgOnOff:
                    retCode = ToggleTextAllBgOnOff();
                    break;
                case Functions.ToggleTextBW:
                    retCode = ToggleTextBW();
                    break;
                case Functions.ToggleTextBgOnOff:
                    retCode = ToggleTextBgOnOff();
                    break;
                case Functions.SetDefaultOSDColors:
                    retCode = SetDefaultColors();
                    break;
                case Functions.ShowIDText:
                    retCode = ShowIDText();
                    break;
                case Functions.DEInit:
                    retCode = DEInit();
                    break;
                case Functions.ToggleObjectOnOff:
                    // i1 is cast straight to OSDObjects. An object that ObjectToggle does not list
                    // ends in ObjectOnOff's ERROR without a telegram being sent.
                    retCode = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.SetObjectOnOff:
                    // Any non-zero i2 switches the object on.
                    retCode = ObjectOnOff((OSDObjects)i1, i2 != 0);
                    break;
                case Functions.SetObjectPosition:
                    retCode = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;
                case Functions.SetAppDistanceUnit:
                    retCode = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                case Functions.SetDateAndTime:
                    retCode = SetDateAndTime();
                    break;
                case Functions.DebugTest1:
                    retCode = test1();
                    break;

                // 3D commands
                case Functions.Start3DMain:
                    // The 3D cases repeat the m_Has3D test from CheckFunction_Instance, so a
                    // caller that skips that check still gets FALSE and no 3D telegram is queued.
                    if (m_Has3D) retCode = Start3DMain();
                    else retCode = ReturnCodes.FALSE;
                    break;
                case Functions.Start3DLateral:
                    if (m_Has3D) retCode = Start3DLateral();
                    else retCode = ReturnCodes.FALSE;
                    break;
                case Functions.Stop3D:
                    if (m_Has3D) retCode = Stop3D();
                    else retCode = ReturnCodes.FALSE;
                    break;
                case Functions.Get3Ddata:
                    if (m_Has3D) retCode = Get3Ddata();
                    else retCode = ReturnCodes.FALSE;
                    break;
                case Functions.Send3DDirection:
                    if (m_Has3D) retCode = Send3DDirection();
                    else retCode = ReturnCodes.FALSE;
                    break;
                case Functions.Send3DStartposition:
                    if (m_Has3D) retCode = Send3DStartPosition();
                    else retCode = ReturnCodes.FALSE;
                    break;
                case Functions.Get3DSensorOrientation:
                    if (m_Has3D) retCode = Get3DSensorOrientation();
                    else retCode = ReturnCodes.FALSE;
                    break;

                // The spiral measurement calls are not gated by a feature flag. Each one only
                // switches ToF decoding and queues its telegram.
                case Functions.StartSpiralloMeasurement:
                    retCode = startSpiralloMeasurement();
                    break;
                case Functions.StopSpiralloMeasurement:
                    retCode = stopSpiralloMeasurement();
                    break;
                case Functions.PauseSpiralloMeasurement:
                    retCode = pauseSpiralloMeasurement();
                    break;
                case Functions.ResumeSpiralloMeasurement:
                    retCode = resumeSpiralloMeasurement();
                    break;

                default:
                    retCode = ReturnCodes.FALSE;
                    break;
            }

            return retCode;
        }

        /// <summary>Checks values for their presence</summary>
        /// <param name="valueID">ID of the requested value</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  value available
        /// <br><c>ReturnCodes.FALSE (1)</c>  function not supported
        /// </returns>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // Main distance, inclination L, pan, view direction and pressure are reported on every
            // device type. The other listed values follow their feature flags, and any ID not
            // listed falls out of the switch to FALSE.
            switch (valueID)
            {
                case Values.DistanceMain:
                case Values.InclinationL:
                case Values.InclinationLDeviceUnit:
                case Values.Pan:
                case Values.PanDeviceUnit:
                case Values.ViewDirectionSetting:
                case Values.Pressure:
                    return ReturnCodes.OK;
                case Values.DistanceSat:
                    if (m_HasSatDistance) return ReturnCodes.OK;
                    break;
                case Values.TemperatureExt:
                    if (m_HasTempExt) return ReturnCodes.OK;
                    break;
                case Values.DistanceTotal:
                case Values.DistanceTotal2:
                    if (m_HasDistTotal) return ReturnCodes.OK;
                    break;
                case Values.Speed:
                    if (m_HasSpeed) return ReturnCodes.OK;
                    break;
                case Values.InclinationTDeviceUnit:
                case Values.InclinationT:
                    if (m_HasInclinationT) return ReturnCodes.OK;
                    break;
                case Values._3Dmeasurement_X:
                case Values._3Dmeasurement_Y:
                case Values._3Dmeasurement_Z:
                case Values._3Dmeasurement_Dist:
                case Values._3Dmeasurement_SensorXY:
                case Values._3Dmeasurement_SensorZ:
                    if (m_Has3D) return ReturnCodes.OK;
                    break;
                case Values.LaserCalibrationSlope:
                case Values.LaserCalibrationIntercept:
                    if (m_HasLaserCalibration) return ReturnCodes.OK;
                    break;
            }

            return ReturnCodes.FALSE;
        }

        /// <summary>Checks settable values for their presence</summary>
        /// <param name="valueID">ID of the value to set</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  value is settable
        /// <br><c>ReturnCodes.FALSE (1)</c>  value is not settable
        /// </returns>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // Only the three distance IDs are reported as settable; these are the cases in
            // SetValue_Instance that send a telegram.
            switch (valueID)
            {
                case Values.DistanceMain:
                    return ReturnCodes.OK;
                case Values.DistanceSat:
                    if (m_HasSatDistance) return ReturnCodes.OK;
                    break;
                case Values.DistanceTotal:
                case Values.DistanceTotal2:
                    if (m_HasDistTotal) return ReturnCodes.OK;
                    break;
            }

            return ReturnCodes.FALSE;
        }

        internal override List<T> GetValuesList_Instance<T>(Values valueID, out bool IsValid)
        {
            List<T> result = new List<T>();
            // The copy is taken under m_locker, so it cannot interleave with the receiver clearing
            // and refilling the list.
            lock (m_locker)
            {
                // IsValid reflects only the connection flag, not whether any ToF reply has been
                // decoded.
                IsValid = m_ConnectionFlag;
                // This returns a copy of the list, not the live list. The `as` cast gives null
                // unless T is TofDataPoint.
                result = new List<TofDataPoint>(m_valTofDataPoints) as List<T>;
            }
            return result;
        }

        /// <summary>Get a value</summary>
        /// <param name="valueID">ID of the value to get</param>
        /// <param name="IsValid">Indicates if the requested value is valid (or not available)</param>
        /// <returns>Returns -999999 if not available</returns>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double valueToReturn;
            // Uses the same lock cs_evByteArrived holds while decoding, so the returned value
            // comes from a finished decode.
            lock (m_locker)
            {
                // IsValid starts as the connection flag. A known ID is therefore reported valid
                // while the link is up, even if its poll has not answered recently; only an
                // unknown ID forces false.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DistanceMain:
                        valueToReturn = m_valDistanceMain;
                        break;
                    case Values.DistanceSat:
                        valueToReturn = m_valDistanceSat;
                        break;
                    case Values.DistanceTotal:
                    case Values.DistanceTotal2:
                        valueToReturn = m_valDistanceTotal;
                        break;
                    case Values.InclinationL:
                        valueToReturn = m_valInclinationL;
                        break;
                    case Values.InclinationT:
                        valueToReturn = m_valInclinationT;
                        break;
                    case Values.InclinationLDeviceUnit:
                        valueToReturn = m_valInclinationL_dev;
                        break;
                    case Values.InclinationTDeviceUnit:
                        valueToReturn = m_valInclinationT_dev;
                        break;
                    case Values.ViewDirectionSetting:
                        valueToReturn = m_valViewDirection;
                        break;
                    case Values.Pan:
                    case Values.PanDeviceUnit:
                        valueToReturn = m_valPanPosition;
                        break;
                    case Values.TemperatureExt:
                        valueToReturn = m_valTemperature;
                        break;
                    case Values.Pressure:
                        valueToReturn = m_valPressure;
                        break;
                    case Values.Speed:
                        valueToReturn = m_valSpeed;
                        break;
                    case Values._3Dmeasurement_X:
                        valueToReturn = m_val3DX;
                        break;
                    case Values._3Dmeasurement_Y:
                        valueToReturn = m_val3DY;
                        break;
                    case Values._3Dmeasurement_Z:
                        valueToReturn = m_val3DZ;
                        break;
                    case Values._3Dmeasurement_Dist:
                        valueToReturn = m_val3Ddist;
                        break;
                    case Values._3Dmeasurement_SensorXY:
                        valueToReturn = m_val3DSensorXY;
                        break;
                    case Values._3Dmeasurement_SensorZ:
                        valueToReturn = m_val3DSensorZ;
                        break;
                    case Values.LaserCalibrationSlope:
                        valueToReturn = m_laserCalibrationSlope;
                        break;
                    case Values.LaserCalibrationIntercept:
                        valueToReturn = m_laserCalibrationIntercept;
                        break;
                    case Values.TofNumberOfDataPoints:
                        valueToReturn = m_valTofNumberOfDataPoints;
                        break;
                    default:
                        // Unknown IDs return -999999 with IsValid false.
                        valueToReturn = -999999;
                        IsValid = false;
                        break;
                }
            }
            return valueToReturn;
        }

        /// <summary>Get the unit of measurement for a device value</summary>
        /// <param name="valueID">ID of the value</param>
        /// <returns>
        /// <br><c>MeasuringUnits.Meter (0)</c>  value is the speed
        /// <br><c>MeasuringUnits.Degree (21)</c>  value is in degree
        /// <br><c>MeasuringUnits.ErrorNumber</c>  no unit for this value
        /// </returns>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Only angles, pressure, temperature and speed have a unit here. Distances, 3D
            // results, calibration values and the ToF count fall through to ErrorNumber.
            switch (valueID)
            {
                case Values.InclinationLDeviceUnit:
                case Values.InclinationTDeviceUnit:
                case Values.ViewDirectionSetting:
                case Values.Pan:
                case Values.PanDeviceUnit:
                    return MeasuringUnits.Degree;
                case Values.Pressure:
                    return MeasuringUnits.@bar;
                case Values.TemperatureExt:
                    return MeasuringUnits.Celcius;
                case Values.Speed:
                    return MeasuringUnits.Meter;
            }
            return MeasuringUnits.ErrorNumber;
        }

        /// <summary>Sets a ValvaRia device value</summary>
        /// <param name="valueID">ID of the value to set</param>
        /// <param name="value">The value to set</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  value was set
        /// <br><c>ReturnCodes.FALSE (1)</c>  value could not be set because it is not supported
        /// </returns>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // The distances are converted and sent at once. The 3D position and direction cases
            // only store the value for a later Send3DStartPosition or Send3DDirection. Those
            // cases, like the 3D distance case, leave the switch and return FALSE.
            switch (valueID)
            {
                case Values.DistanceMain:
                    return SetDistance(value, false);
                case Values.DistanceSat:
                    return SetDistance(value, true);
                case Values.DistanceTotal:
                case Values.DistanceTotal2:
                    return SetDistanceTotal(value);
                case Values._3Dmeasurement_X:
                    m_val3DXStartpos = value;
                    break;
                case Values._3Dmeasurement_Y:
                    m_val3DYStartpos = value;
                    break;
                case Values._3Dmeasurement_Z:
                    m_val3DZStartpos = value;
                    break;
                case Values._3DDirectionXY:
                    m_val3DXYDirection = value;
                    break;
                case Values._3DDirectionZ:
                    m_val3DZDirection = value;
                    break;
                case Values._3Dmeasurement_Dist:
                    break;
            }
            return ReturnCodes.FALSE;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // The entry starts with its constructor defaults. An object that is not listed, or
            // whose feature flag is false, is returned that way.
            var toReturn = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                // Full support, save to device, send with every change
                case OSDObjects.ObjectScreen:
                // The screen and the gain status line can be toggled and switched, but cannot be
                // positioned.
                case OSDObjects.ObjectStatusGain:
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = false;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectDistMain:
                case OSDObjects.ObjectPressureExt:
                case OSDObjects.ObjectPanAngle:
                case OSDObjects.ObjectViewDirection:
                case OSDObjects.ObjectDateTime:
                case OSDObjects.ObjectTime:
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectDistSat:
                    // Each feature-dependent object breaks out early when its flag is false,
                    // leaving the entry at its defaults. The same flags block the matching
                    // commands in ObjectOnOff and ObjectSetPos.
                    if (!m_HasSatDistance) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectTempExt:
                    if (!m_HasTempExt) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectInclinationL:
                    if (!m_HasInclinationObject) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectVideoCounter:
                    if (!m_HasVideoCounter) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectDistTotal:
                    if (!m_HasDistTotal) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectSpeed:
                    if (!m_HasSpeed) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectInclinationT:
                    if (!m_HasInclinationT) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectTempCrawler:
                    if (!m_HasTempCrawler) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectTempCamera:
                    if (!m_HasTempCamera) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
                case OSDObjects.ObjectPressureCrawler:
                    if (!m_HasPressureCrawler) break;
                    // Full support, save to device, send with every change -- positionable
                    toReturn.Supported = true;
                    toReturn.CanToggle = true;
                    toReturn.CanOnOff = true;
                    toReturn.CanPosition = true;
                    toReturn.CanToggleContent = false;
                    toReturn.CanFormat = false;
                    break;
            }
            return toReturn;
        }

        /// <summary>Queries feature information about functionID</summary>
        /// <param name="functionID">The function ID to query</param>
        /// <param name="i1">An int parameter of the function</param>
        /// <returns>Type and meaning of the return value depends on the functionID and parameters used for the query</returns>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                // Positions
                case Functions.QCanvasResolutionX:
                    // The resolution reflects any VC500 or configured adjustment made before the
                    // query, for example 52 x 26 on a VC500 from 1.1.4.
                    return m_ScreenResX;
                case Functions.QCanvasResolutionY:
                    return m_ScreenResY;
                // Colors
                case Functions.QIsTextFgColorAvailable:
                    return TestTextColor(i1);
                case Functions.QIsTextBgColorAvailable:
                    return TestTextBackColor(i1);
                case Functions.QIsObjectFgColorAvailable:
                    // Object and status colours use the same availability tests as text colours:
                    // foregrounds reject index 6 and anything from 16 up, backgrounds accept 16 as
                    // well.
                    return TestTextColor(i1);
                case Functions.QIsObjectBgColorAvailable:
                    return TestTextBackColor(i1);
                case Functions.QIsStatusFgColorAvailable:
                    return TestTextColor(i1);
                case Functions.QIsStatusBgColorAvailable:
                    return TestTextBackColor(i1);

                case Functions.QIsOSDAdvancedSupported:
                    if (m_EnableManualOSDObjects) return 1;
                    return 0;
                case Functions.QOSDObjectModel:
                    // A fixed object model number is returned, and toggling all text backgrounds
                    // is reported as unsupported.
                    return 2;
                case Functions.QAllTextsBgOnOffSupported:
                    return 0;
                case Functions.QColorModelTest:
                    return -1;
                case Functions.QIsTextFgMultiColorEnabled:
                    return m_EnableMultiTextColor ? 1 : 0;
                case Functions.QIsTextBgMultiColorEnabled:
                    return m_EnableMultiTextColor ? 1 : 0;
                default:
                    return 0;
            }
        }

        internal override string GetDeviceID()
        {
            // Returns the ID text as last decoded, including any hint that EvaluateVersion
            // appended. BackgroundTask_Instance treats an empty value as not yet received.
            return m_DeviceID;
        }

        /// <summary>Gets the OSD type</summary>
        public Utils.IpekOSDDevices DeviceType
        {
            get
            {
                return m_DevType;
            }
        }

        /// <summary>Sets/Gets the interval for pan position update in milliseconds (down to 250ms allowed)</summary>
        public int PanPositionQueryTime
        {
            get
            {
                return m_cPanPositionQueryTime;
            }
            set
            {
                // Zero restores the 250 ms default, and any other value is stored unchanged. The
                // new interval is used the next time the background task reschedules the pan
                // query.
                if (value != 0)
                {
                    m_cPanPositionQueryTime = value;
                }
                else
                {
                    m_cPanPositionQueryTime = cPanPositionQueryTime;
                }
            }
        }

        /// <summary>Sets/Gets the interval for distance (main) update in milliseconds (down to 250ms allowed)</summary>
        public int DistMainQueryTime
        {
            get
            {
                return m_cDistMainQueryTime;
            }
            set
            {
                // Zero restores the 250 ms default, and any other value is stored unchanged. The
                // new interval is used from the next main distance poll.
                if (value != 0)
                {
                    m_cDistMainQueryTime = value;
                }
                else
                {
                    m_cDistMainQueryTime = cDistMainQueryTime;
                }
            }
        }

        /// <summary>Sets/Gets the baudrate for COM port communication</summary>
        public int Baudrate
        {
            get
            {
                return m_Baudrate;
            }
            set
            {
                // Zero restores 9600. The value only takes effect when Init_Instance next opens
                // the serial port.
                if (value != 0)
                {
                    m_Baudrate = value;
                }
                else
                {
                    m_Baudrate = cBaudrate;
                }
            }
        }

        /// <summary>Reads the osd software id and sets the osd default colors</summary>
        private ReturnCodes DEInit()
        {
            // Read device id with timeout
            ReturnCodes rc = TryReadDeviceIdWithTimeout();
            // exit if device is not connected
            if (ReturnCodes.OK != rc)
            {
                // A timeout while waiting for the ID reply is returned unchanged. Init_Instance
                // then shuts the transport down again.
                return rc;
            }

            // if invalid or a wrong device: show the id text and abort
            if (Utils.IpekOSDDevices.invalid == m_DevType || Utils.IpekOSDDevices.DE08 == m_DevType || Utils.IpekOSDDevices.DE03SW == m_DevType)
            {
                // For an unrecognised or wrong device, background polling is disabled and the ID
                // text is queued, including the hint EvaluateVersion appends for DE08 and DE03SW.
                // The loop then gives the queue up to 2 s to send before returning NDEUserAbort.
                var waitTimer = Stopwatch.StartNew();
                // wait for up to 2 seconds for remaining messages in the queue, then return with error code
                m_DisableBackgroundTask = true;
                ShowIDText();
                while (0 < TelegramsInQueue && waitTimer.ElapsedMilliseconds < 2000)
                {
                    Thread.Sleep(10);
                }
                return ReturnCodes.NDEUserAbort;
            }
            // remember last known device version and type in user settings
            Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevVersionV, m_DevVersion, m_DeviceInfo.InternalName);
            // Stored so PreInit_Instance can seed type, version and feature flags next time,
            // before the device answers.
            Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevType, (int)m_DevType, m_DeviceInfo.InternalName);

            // Set for the colour and clear-screen steps below, so the colour setters do not write
            // their sample text during initialisation. It is cleared again at the end.
            m_Initialising = true;

            // if overwrite feature enabled, disable detected features by configuration
            bool useUtf16 = false;
            // With OverwriteDetectedFeatures set, configuration replaces the detected text flags.
            // Unicode is read only for DCX and VC500. When Unicode is on, the text command is
            // forced on and the UTF-16 choice is read; otherwise the text command flag is read
            // directly.
            if (Settings.GetDeviceSettingBool(Settings.DevSettings.OverwriteDetectedFeatures, m_DeviceInfo.InternalName))
            {
                // for DCX and VC (from 1.9.x) we do collect unicode and 1252 usage from config
                if ((m_DevType == Utils.IpekOSDDevices.DCX) || (m_DevType == Utils.IpekOSDDevices.VC500))
                {
                    m_HasUnicode = Settings.GetDeviceSettingBool(Settings.DevSettings.UseUnicode, m_DeviceInfo.InternalName);
                }
                if (m_HasUnicode)
                {
                    m_HasWriteTextCmd = true;
                    useUtf16 = Settings.GetDeviceSettingBool(Settings.DevSettings.UseUTF16, m_DeviceInfo.InternalName);
                }
                else
                {
                    m_HasWriteTextCmd = Settings.GetDeviceSettingBool(Settings.DevSettings.UseWriteTextCommand, m_DeviceInfo.InternalName);
                }
            }

            // Set encoding to requested mode if the device is DCX above version 1.9 (where they implemented the command) or a VC500
            if (((m_DevType == Utils.IpekOSDDevices.DCX) && (m_DevVersion >= new Version(1, 9))) || (m_DevType == Utils.IpekOSDDevices.VC500))
            {
                // Mode 0 keeps the current encoding, 1 switches to UTF-8 and 2 to UTF-16. For
                // example, Unicode on with UTF16 off gives mode 1. DCX below 1.9 and all other
                // types get no encoding telegram.
                SetUnicode(m_HasUnicode ? (useUtf16 ? 2 : 1) : 0);
            }

            // The colours come from the saved settings, not from toggles made in this session.
            SetDefaultColors();

            // Remove possible text / garbage from screen
            ClearScreen();

            m_Initialising = false;

            return ReturnCodes.OK;
        }

        /// <summary>Clearing the OSD screen and write some state information about the device</summary>
        private ReturnCodes ShowIDText()
        {
            // clear the device screen
            ClearScreen();

            // remove tabs and split
            string[] lines = m_DeviceID.Replace('\t', ' ').Split('\n');
            int line = 1;
            // write the software id texts to the device screen
            foreach (string outputtext in lines)
            {
                WriteTextXY(1, line++, 0, outputtext, false);
            }

            // write driver specific information
            WriteTextXY(1, line++, 0, $"device type: {m_DevType.ToString()}", false);
            WriteTextXY(1, line, 0, $"device version: V{m_DevVersion.ToString()}", false);
            return ReturnCodes.OK;
        }

        /// <summary>Clears the complete OSD screen (with statuslines)</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ClearScreen()
        {
            Byte[] tmp;
            if (!m_bPermanentStatLines)
            {
                ObjectOnOff(OSDObjects.ObjectStatus1, false);
                ObjectOnOff(OSDObjects.ObjectStatus2, false);
                ObjectOnOff(OSDObjects.ObjectStatus3, false);
            }
            WriteOSDStatusLine("", 0, 1);
            WriteOSDStatusLine("", 0, 2);
            WriteOSDStatusLine("", 0, 3);
            // This is a group 0 telegram without data, so its telegram ID is the bare command
            // byte.
            tmp = new Byte[] { STX, 0x88, 0, 0, 0, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x88, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>Writes a text to a specific position on the device screen</summary>
        /// <param name="X">X position</param>
        /// <param name="Y">Y position</param>
        /// <param name="colormix">Color code of the text</param>
        /// <param name="Text">The text to write</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            Byte[] tmp;
            // For example, (1,1) becomes (0,0) on most types and (1,0) on a VC500 from 1.1.4,
            // whose column offset is 1. Negative results are clamped to 0.
            X = X + cScreenXOffset + m_ScreenXOffsetVC500;                           // move to 0 based
            Y = Y + cScreenYOffset;
            if (X < 0) X = 0;
            if (Y < 0) Y = 0;

            // After conversion, rows 0 to 2 (caller rows 1 to 3) are status lines and are written
            // through WriteOSDStatusLine. Row 3 and below go to the text area by cursor
            // positioning.
            if (Y >= 3)
            {
                // The cursor telegram is group 2 with two data bytes, column then row. Its ID
                // 0x262 is the group times 0x100 plus the command, the pattern used for all group
                // 2 telegrams here.
                tmp = new Byte[] { STX, 0x62, 2, 2, 0, (byte)(X), (byte)(Y), ETX };
                AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x262, m_TelNo++);
                // A per-text colour applies only when multi-colour text is enabled and the mix is
                // non-zero. The bits from 8 up give the foreground index and the low nibble the
                // background index. For example, 0x0C01 maps fore 12 to code 10 and back 1 to code
                // 5, giving 0xA5.
                if (m_EnableMultiTextColor & (colormix != 0))
                {
                    int col;
                    col = ((TranslateColor(colormix >> 8) << 4) + TranslateColor(colormix & 0x0f));
                    tmp = new Byte[] { STX, 0x92, 2, 1, 0, (byte)col, ETX };
                    AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
                }
                // send with command for transparent text supported

                if ((m_HasWriteTextCmd) || (m_HasUnicode))
                {
                    // Command 0x95 carries the encoded byte count in the low length byte and 0 in
                    // the high byte. Count and payload both come from m_encoding, so under UTF-16
                    // a 5-character text gives 10. Devices without the text command get the raw
                    // encoded bytes instead, with no frame, no ACK wait and the ID 0xEEEE.
                    var countchar = m_encoding.GetByteCount(Text);
                    var msgstart = new Byte[] { STX, 0x95, 2, (byte)countchar, 0 };
                    var textmessage = m_encoding.GetBytes(Text);
                    var msgend = new Byte[] { ETX };
                    var sendmessage = new Byte[msgstart.Length + textmessage.Length + msgend.Length];
                    System.Buffer.BlockCopy(msgstart, 0, sendmessage, 0, msgstart.Length);
                    System.Buffer.BlockCopy(textmessage, 0, sendmessage, msgstart.Length, textmessage.Length);
                    System.Buffer.BlockCopy(msgend, 0, sendmessage, msgstart.Length + textmessage.Length, msgend.Length);
                    AddTelegramToQueue(sendmessage, cTimeoutACK, 0, 0x295, m_TelNo++);
                }
                else
                {
                    // send the plain text for old devices without transparent text support
                    tmp = m_encoding.GetBytes(Text);
                    // old non paremetrized mode must not overwrite non-text symbols
                    AddTelegramToQueue(tmp, 0, 0, 0xEEEE, m_TelNo++);
                }

                // After a per-text colour, the session text colour is sent again, so later writes
                // without a mix keep the normal colour.
                if (m_EnableMultiTextColor & (colormix != 0))
                {
                    tmp = new Byte[] { STX, 0x92, 2, 1, 0, (byte)m_TextColor, ETX };
                    AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
                }
            }
            else
            {
                // Hide statuslines if in points mode
                if (!m_bPermanentStatLines)
                {
                    // Switches on the status line about to be written. Converted rows 0, 1 and 2
                    // map to ObjectStatus1, 2 and 3.
                    switch (Y)
                    {
                        case 0:
                            ObjectOnOff(OSDObjects.ObjectStatus1, true);
                            break;
                        case 1:
                            ObjectOnOff(OSDObjects.ObjectStatus2, true);
                            break;
                        case 2:
                            ObjectOnOff(OSDObjects.ObjectStatus3, true);
                            break;
                    }
                }
                WriteOSDStatusLine(new string(' ', X) + Text, 0, Y + 1);
            }

            return ReturnCodes.OK;
        }

        /// <summary>Deletes some text on a specific position</summary>
        /// <param name="X">X position</param>
        /// <param name="Y">Y position</param>
        /// <param name="Length">Amount of characters to delete</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Writes Length spaces at the position. Its colour mix 0x10 is non-zero, so with
            // multi-colour text on, both colours come from index 0 and the colour byte is 0xFF.
            WriteTextXY(X, Y, 0x10, new String(' ', Length), false);
            return ReturnCodes.OK;
        }

        /// <summary>Writes (overwrites) a statusline</summary>
        /// <param name="Text">The text to set in the statusline</param>
        /// <param name="Alignment">0=left, 1=right, 2=center</param>
        /// <param name="Y">Number of statusline (1..3) or 4 = statusline common -- yes this is a bug because it should be 0, but it was fixed late</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes WriteOSDStatusLine(String Text, int Alignment, int Y)
        {
            // The width includes the VC500 column offset: 52 + 1 = 53 there and 53 + 0 elsewhere
            // unless ScreenResX is configured. Every status line is sent at exactly this many
            // characters.
            int realWidth = m_ScreenResX + m_ScreenXOffsetVC500;

            // Overlength
            if (Text.Length > realWidth) Text = Text.Substring(0, realWidth);

            // Alignment
            switch (Alignment)
            {
                // Right alignment: "ABC" in width 53 gets 50 leading spaces.
                case 1:
                    Text = new String(' ', realWidth - Text.Length) + Text;
                    break;
                case 2:
                    // Centring rounds down: "ABC" gets 25 leading spaces, and the padding below
                    // adds 25 trailing ones.
                    Text = new String(' ', (realWidth - Text.Length) / 2) + Text;
                    break;
            }

            // Padding to the full width makes each write replace the whole line.
            if (Text.Length < realWidth)
            {
                Text += new String(' ', realWidth - Text.Length);
            }

            // send with command for transparent text supported

            var count = m_encoding.GetByteCount(Text);

            // The length byte counts the encoded text plus the status line number byte in front of
            // it. For example, 53 characters in a one-byte encoding give 54.
            var tmpb = new Byte[] { STX, 0x90, 2, (byte)(count + 1), 0, (byte)(Y) };
            var tmpe = new Byte[] { ETX };
            var combined = Utils.ToByteArray(tmpb, Text, tmpe, m_encoding);

            AddTelegramToQueue(combined, cTimeoutACK, 0, 0x290, m_TelNo++);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Turns ToF decoding on and queues command 0xe0. The receiver parses 0xe2 replies only
        /// while m_ReadTofData is true.
        /// </summary>
        private ReturnCodes startSpiralloMeasurement()
        {
            Byte[] tmp;
            m_ReadTofData = true;
            tmp = new Byte[] { STX, 0xe0, 0, 1, 0, 0, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Turns ToF decoding off, so 0xe2 replies still in flight are ignored by the receiver.
        /// </summary>
        private ReturnCodes stopSpiralloMeasurement()
        {
            Byte[] tmp;
            m_ReadTofData = false;
            tmp = new Byte[] { STX, 0xe1, 0, 1, 0, 0, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Has the same effect on decoding as stop, but sends command 0xe3.
        /// </summary>
        private ReturnCodes pauseSpiralloMeasurement()
        {
            Byte[] tmp;
            m_ReadTofData = false;
            tmp = new Byte[] { STX, 0xe3, 0, 1, 0, 0, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Turns decoding back on and sends 0xe2 in group 0 with a data byte of 1. The background
        /// ToF poll uses the same command byte in group 1.
        /// </summary>
        private ReturnCodes resumeSpiralloMeasurement()
        {
            Byte[] tmp;
            m_ReadTofData = true;
            tmp = new Byte[] { STX, 0xe2, 0, 1, 0, 1, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>Sets the text color with direct hardware color code</summary>
        /// <param name="colorIndex">Directly the color code the hardware OSD supports</param>
        /// <param name="saveInSettings">Saves the color in the user registry settings</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes SetTextColor(int colorIndex, bool saveInSettings)
        {
            Byte[] tmp;

            // The untranslated index is stored first, so toggles and the black-and-white checks
            // keep working on values 0 to 15.
            m_TextForeColor = colorIndex;
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName);
            }
            colorIndex = TranslateColor(colorIndex);
            // Only the high nibble is replaced. For example, with m_TextColor at 0x1F, index 12
            // (code 10) gives 0xAF.
            m_TextColor = (m_TextColor & 0x0f) + (colorIndex << 4);
            tmp = new Byte[] { STX, 0x92, 2, 1, 0, (byte)m_TextColor, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
            if (!m_Initialising)
            {
                // Outside DEInit, a sample "12345" is written at column 10, row 10 after the
                // colour telegram, so it appears in the new colour.
                WriteTextXY(10, 10, 0, "12345", false);
            }

            return ReturnCodes.OK;
        }

        /// <summary>Sets the text background color with direct hardware color code</summary>
        /// <param name="colorIndex">Directly the color code the hardware OSD supports</param>
        /// <param name="saveInSettings">Saves the color in the user registry settings</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes SetTextBackColor(int colorIndex, bool saveInSettings)
        {
            Byte[] tmp;

            m_TextBackColor = colorIndex;
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, colorIndex, m_DeviceInfo.InternalName);
            }

            colorIndex = TranslateColor(colorIndex);
            // Only the low nibble is replaced. For example, 0x1F with background 16 (transparent,
            // code 0) becomes 0x10.
            m_TextColor = (m_TextColor & 0xf0) + colorIndex;
            tmp = new Byte[] { STX, 0x92, 2, 1, 0, (byte)m_TextColor, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x292, m_TelNo++);
            if (!m_Initialising)
            {
                WriteTextXY(10, 10, 0, "12345", false);
            }

            return ReturnCodes.OK;
        }

        /// <summary>Sets the statusline color with direct hardware color code</summary>
        /// <param name="colorIndex">Directly the color code the hardware OSD supports</param>
        /// <param name="saveInSettings">Saves the color in the user registry settings</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes SetStatusColor(int colorIndex, bool saveInSettings)
        {
            Byte[] tmp;

            m_StatusForeColor = colorIndex;
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.StatusForeColor, colorIndex, m_DeviceInfo.InternalName);
            }
            colorIndex = TranslateColor(colorIndex);
            // Same nibble packing as for text, kept separately in m_StatusColor.
            m_StatusColor = (m_StatusColor & 0x0f) + (colorIndex << 4);
            tmp = new Byte[] { STX, 0x99, 2, 2, 0, 0, (byte)m_StatusColor, ETX };
            // The same colour byte is sent with data indexes 0 to 4, five telegrams, the index
            // going into the first data byte.
            for (int i = 0; i <= 4; i++)
            {
                tmp[5] = (byte)i;
                AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x299, m_TelNo++);
            }
            if (!m_Initialising)
            {
                WriteTextXY(10, 1, 0, "12345", false);
            }

            return ReturnCodes.OK;
        }

        /// <summary>Sets the statusline background color with direct hardware color code</summary>
        /// <param name="colorIndex">Directly the color code the hardware OSD supports</param>
        /// <param name="saveInSettings">Saves the color in the user registry settings</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes SetStatusBackColor(int colorIndex, bool saveInSettings)
        {
            Byte[] tmp;

            m_StatusBackColor = colorIndex;
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.StatusBackColor, colorIndex, m_DeviceInfo.InternalName);
            }
            colorIndex = TranslateColor(colorIndex);
            m_StatusColor = (m_StatusColor & 0xf0) + colorIndex;
            tmp = new Byte[] { STX, 0x99, 2, 2, 0, 0, (byte)m_StatusColor, ETX };
            for (int i = 0; i <= 4; i++)
            {
                tmp[5] = (byte)i;
                AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x299, m_TelNo++);
            }
            if (!m_Initialising)
            {
                WriteTextXY(10, 1, 0, "12345", false);
            }

            return ReturnCodes.OK;
        }

        /// <summary>Toggles the text foreground color</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleTextFgColor()
        {
            // Cycles through 0 to 15, so 15 wraps to 0. The new value is also saved to settings.
            m_TextForeColor = (m_TextForeColor + 1) % 16;

            return SetTextColor(m_TextForeColor, true);
        }

        /// <summary>Toggles the text background color</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleTextBgColor()
        {
            // The background cycles through 17 values, 16 being transparent, so 16 wraps to 0.
            m_TextBackColor = (m_TextBackColor + 1) % 17;

            return SetTextBackColor(m_TextBackColor, true);
        }

        /// <summary>Toggles the object foreground color</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleObjectFgColor()
        {
            // Cycles through 0 to 15 like the text foreground, and saves the result.
            m_ObjectForeColor = (m_ObjectForeColor + 1) % 16;

            return ObjectSetColor(m_ObjectForeColor, true);
        }

        /// <summary>Toggles the object background color</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleObjectBgColor()
        {
            // Cycles through 0 to 16 including transparent, and saves the result.
            m_ObjectBackColor = (m_ObjectBackColor + 1) % 17;

            return ObjectSetBackColor(m_ObjectBackColor, true);
        }

        /// <summary>Toggles the statusline foreground color</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleStatusFgColor()
        {
            // Cycles through 0 to 15 and saves the result. Each step queues five status colour
            // telegrams.
            m_StatusForeColor = (m_StatusForeColor + 1) % 16;

            return SetStatusColor(m_StatusForeColor, true);
        }

        /// <summary>Toggles the statusline background color</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleStatusBgColor()
        {
            // Cycles through 0 to 16 and saves the result.
            m_StatusBackColor = (m_StatusBackColor + 1) % 17;

            return SetStatusBackColor(m_StatusBackColor, true);
        }

        /// <summary>Changes all texts (not objects) to a inverted black and white color design</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleTextAllBW()
        {
            int c1, c2;

            // A black foreground (0) switches to white on black, any other foreground to black on
            // white. For example, fore 4 gives c1 = 0 and c2 = 15.
            c1 = (m_TextForeColor == 0) ? 15 : 0;
            c2 = (m_TextForeColor == 0) ? 0 : 15;

            // Both black-and-white flags are set, so a later background toggle picks black or
            // white instead of the saved colours.
            m_textIsBW = true;
            m_objectIsBW = true;

            // Colours are sent unsaved, so SetDefaultColors can restore the saved scheme.
            SetTextColor(c1, false);
            SetStatusColor(c1, false);
            ObjectSetColor(c1, false);

            // A transparent background (16) stays transparent. Only a visible background is
            // changed.
            if (m_TextBackColor <= 15) SetTextBackColor(c2, false);
            if (m_StatusBackColor <= 15) SetStatusBackColor(c2, false);
            if (m_ObjectBackColor <= 15) ObjectSetBackColor(c2, false);

            return ReturnCodes.OK;
        }

        /// <summary>Sets all texts to use background or not</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ToggleTextAllBgOnOff()
        {
            // Any visible text background switches all three backgrounds to transparent. A
            // transparent one makes all three visible again.
            if (m_TextBackColor != 16)
            {
                m_TextBackColor = 16;
                m_StatusBackColor = 16;
                m_ObjectBackColor = 16;
            }
            else
            {
                // In black-and-white mode the background is the opposite of the foreground: a
                // foreground of 0 gives 15, anything else gives 0.
                if (m_textIsBW)
                {
                    m_TextBackColor = (byte)((m_TextForeColor == 0) ? 15 : 0);
                    m_StatusBackColor = (byte)((m_StatusForeColor == 0) ? 15 : 0);
                }
                else
                {
                    m_TextBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                    m_StatusBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
                }
                if (m_objectIsBW)
                {
                    m_ObjectBackColor = (byte)((m_ObjectForeColor == 0) ? 15 : 0);
                }
                else
                {
                    m_ObjectBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
                }

                // If the restored setting is itself transparent, white goes behind a dark
                // foreground (brightness below 0.5) and black otherwise.
                if (m_TextBackColor == 16)
                {
                    // Find suitable based on color intensity
                    m_TextBackColor = (byte)((Utils.ConsoleColor2Color(m_TextForeColor).GetBrightness() < 0.5) ? 15 : 0);
                }

                if (m_StatusBackColor == 16)
                {
                    // Find suitable based on color intensity
                    m_StatusBackColor = (byte)((Utils.ConsoleColor2Color(m_StatusForeColor).GetBrightness() < 0.5) ? 15 : 0);
                }

                if (m_ObjectBackColor == 16)
                {
                    // Find suitable based on color intensity
                    m_ObjectBackColor = (byte)((Utils.ConsoleColor2Color(m_ObjectForeColor).GetBrightness() < 0.5) ? 15 : 0);
                }
            }

            // All three backgrounds are sent unsaved, so the settings keep the user's chosen
            // colours.
            SetTextBackColor(m_TextBackColor, false);
            SetStatusBackColor(m_StatusBackColor, false);
            ObjectSetBackColor(m_ObjectBackColor, false);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Works like ToggleTextAllBW but leaves the object colours and m_objectIsBW untouched.
        /// </summary>
        private ReturnCodes ToggleTextBW()
        {
            int c1, c2;

            c1 = (m_TextForeColor == 0) ? 15 : 0;
            c2 = (m_TextForeColor == 0) ? 0 : 15;

            m_textIsBW = true;

            SetTextColor(c1, false);
            SetStatusColor(c1, false);

            if (m_TextBackColor <= 15) SetTextBackColor(c2, false);
            if (m_StatusBackColor <= 15) SetStatusBackColor(c2, false);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Text and status part of ToggleTextAllBgOnOff. The object background is left as it is.
        /// </summary>
        private ReturnCodes ToggleTextBgOnOff()
        {
            if (m_TextBackColor != 16)
            {
                m_TextBackColor = 16;
                m_StatusBackColor = 16;
            }
            else
            {
                if (m_textIsBW)
                {
                    m_TextBackColor = (byte)((m_TextForeColor == 0) ? 15 : 0);
                    m_StatusBackColor = (byte)((m_StatusForeColor == 0) ? 15 : 0);
                }
                else
                {
                    m_TextBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                    m_StatusBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
                }


                if (m_TextBackColor == 16)
                {
                    // Find suitable based on color intensity
                    m_TextBackColor = (byte)((Utils.ConsoleColor2Color(m_TextForeColor).GetBrightness() < 0.5) ? 15 : 0);
                }

                if (m_StatusBackColor == 16)
                {
                    // Find suitable based on color intensity
                    m_StatusBackColor = (byte)((Utils.ConsoleColor2Color(m_StatusForeColor).GetBrightness() < 0.5) ? 15 : 0);
                }
            }

            SetTextBackColor(m_TextBackColor, false);
            SetStatusBackColor(m_StatusBackColor, false);

            return ReturnCodes.OK;
        }

        /// <summary>Resets the device OSD colors to default</summary>
        private ReturnCodes SetDefaultColors()
        {
            // Clears both black-and-white flags and sends all six colours again from settings,
            // without saving them a second time.
            m_textIsBW = false;
            m_objectIsBW = false;

            var color = Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);
            SetTextColor(color, false);
            color = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            SetTextBackColor(color, false);
            color = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusForeColor, m_DeviceInfo.InternalName);
            SetStatusColor(color, false);
            color = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
            SetStatusBackColor(color, false);
            color = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName);
            ObjectSetColor(color, false);
            color = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            ObjectSetBackColor(color, false);

            return ReturnCodes.OK;
        }

        /// <summary>Toggles the OSD elements</summary>
        /// <param name="obj">The element to change</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool newState;
            // Each object maps to its own state field. An unlisted object gets false, and
            // ObjectOnOff then returns ERROR without sending.
            switch (obj)
            {
                case OSDObjects.ObjectScreen:
                    newState = !m_StateScreen;
                    break;
                case OSDObjects.ObjectDistMain:
                    newState = !m_StateDistMain;
                    break;
                case OSDObjects.ObjectDistSat:
                    newState = !m_StateDistSat;
                    break;
                case OSDObjects.ObjectDistTotal:
                    newState = !m_StateDist3;
                    break;
                case OSDObjects.ObjectInclinationL:
                    newState = !m_StateInclinationL;
                    break;
                case OSDObjects.ObjectDateTime:
                    newState = !m_StateDate;
                    break;
                case OSDObjects.ObjectTime:
                    newState = !m_StateTime;
                    break;
                case OSDObjects.ObjectStatus1:
                    newState = !m_StateStatusline1;
                    break;
                case OSDObjects.ObjectStatus2:
                    newState = !m_StateStatusline2;
                    break;
                case OSDObjects.ObjectStatus3:
                    newState = !m_StateStatusline3;
                    break;
                case OSDObjects.ObjectStatusGain:
                    newState = !m_StateStatusline4;
                    break;
                case OSDObjects.ObjectVideoCounter:
                    newState = !m_StateVideoCounter;
                    break;
                case OSDObjects.ObjectViewDirection:
                    newState = !m_StateViewDirection;
                    break;
                case OSDObjects.ObjectPanAngle:
                    newState = !m_StatePanAngle;
                    break;
                case OSDObjects.ObjectTempExt:
                    newState = !m_StateTemperature;
                    break;
                case OSDObjects.ObjectPressureExt:
                    newState = !m_StateCamPressure;
                    break;
                case OSDObjects.ObjectSpeed:
                    newState = !m_StateSpeed;
                    break;
                case OSDObjects.ObjectInclinationT:
                    newState = !m_StateInclinationT;
                    break;
                case OSDObjects.ObjectTempCrawler:
                    newState = !m_StateTemperature2;
                    break;
                case OSDObjects.ObjectTempCamera:
                    newState = !m_StateTemperature3;
                    break;
                case OSDObjects.ObjectPressureCrawler:
                    newState = !m_StatePressure2;
                    break;
                default:
                    newState = false;
                    break;
            }
            return ObjectOnOff(obj, newState);
        }

        /// <summary>Switches the OSD elements on or off</summary>
        /// <param name="obj">The element to switch</param>
        /// <param name="bState">true = on, false = off</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  success
        /// <br><c>ReturnCodes.ERROR (6)</c>  operation failed
        /// </returns>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            // Each listed object has an on/off command pair whose off code is the on code plus
            // one, for example 0x30 and 0x31 for main distance. A feature-gated object whose flag
            // is false breaks with the command still 0 and its state field unchanged, and the test
            // below turns that into ERROR.
            byte command = 0;

            switch (obj)
            {
                case OSDObjects.ObjectScreen:
                    command = (byte)(bState ? 0x80 : 0x81);
                    m_StateScreen = bState;
                    break;
                case OSDObjects.ObjectDistMain:
                    command = (byte)(bState ? 0x30 : 0x31);
                    m_StateDistMain = bState;
                    break;
                case OSDObjects.ObjectDistSat:
                    if (!m_HasSatDistance) break;
                    command = (byte)(bState ? 0x36 : 0x37);
                    m_StateDistSat = bState;
                    break;
                case OSDObjects.ObjectDistTotal:
                    if (!m_HasDistTotal) break;
                    command = (byte)(bState ? 0x39 : 0x3a);
                    m_StateDist3 = bState;
                    break;
                case OSDObjects.ObjectInclinationL:
                    if (!m_HasInclinationObject) break;
                    command = (byte)(bState ? 0xfc : 0xfd);
                    m_StateInclinationL = bState;
                    break;
                case OSDObjects.ObjectDateTime:
                    command = (byte)(bState ? 0x40 : 0x41);
                    m_StateDate = bState;
                    break;
                case OSDObjects.ObjectTime:
                    command = (byte)(bState ? 0x50 : 0x51);
                    m_StateTime = bState;
                    break;
                case OSDObjects.ObjectStatus1:
                    command = (byte)(bState ? 0x90 : 0x91);
                    m_StateStatusline1 = bState;
                    break;
                case OSDObjects.ObjectStatus2:
                    command = (byte)(bState ? 0x93 : 0x94);
                    m_StateStatusline2 = bState;
                    break;
                case OSDObjects.ObjectStatus3:
                    command = (byte)(bState ? 0x96 : 0x97);
                    m_StateStatusline3 = bState;
                    break;
                case OSDObjects.ObjectStatusGain:
                    command = (byte)(bState ? 0x99 : 0x9a);
                    m_StateStatusline4 = bState;
                    break;
                case OSDObjects.ObjectVideoCounter:
                    command = (byte)(bState ? 0x70 : 0x71);
                    m_StateVideoCounter = bState;
                    break;
                case OSDObjects.ObjectViewDirection:
                    command = (byte)(bState ? 0xf3 : 0xf4);
                    m_StateViewDirection = bState;
                    break;
                case OSDObjects.ObjectPanAngle:
                    command = (byte)(bState ? 0xf0 : 0xf1);
                    m_StatePanAngle = bState;
                    break;
                case OSDObjects.ObjectTempExt:
                    if (!m_HasTempExt) break;
                    command = (byte)(bState ? 0xda : 0xdb);
                    m_StateTemperature = bState;
                    break;
                case OSDObjects.ObjectPressureExt:
                    command = (byte)(bState ? 0xf9 : 0xfa);
                    m_StateCamPressure = bState;
                    break;
                case OSDObjects.ObjectSpeed:
                    if (!m_HasSpeed) break;
                    command = (byte)(bState ? 0xcc : 0xcd);
                    m_StateSpeed = bState;
                    break;
                case OSDObjects.ObjectInclinationT:
                    if (!m_HasInclinationT) break;
                    command = (byte)(bState ? 0xdd : 0xde);
                    m_StateInclinationT = bState;
                    break;
                case OSDObjects.ObjectTempCrawler:
                    if (!m_HasTempCrawler) break;
                    command = (byte)(bState ? 0xb8 : 0xb9);
                    m_StateTemperature2 = bState;
                    break;
                case OSDObjects.ObjectTempCamera:
                    if (!m_HasTempCamera) break;
                    command = (byte)(bState ? 0xf6 : 0xf7);
                    m_StateTemperature3 = bState;
                    break;
                case OSDObjects.ObjectPressureCrawler:
                    if (!m_HasPressureCrawler) break;
                    command = (byte)(bState ? 0xbb : 0xbc);
                    m_StatePressure2 = bState;
                    break;
                default:
                    return ReturnCodes.ERROR;
            }
            // Group 0 telegram without data. The command byte also serves as the telegram ID.
            Byte[] tmp = new Byte[] { STX, command, 0, 0, 0, ETX };
            if (command != 0)
            {
                AddTelegramToQueue(tmp, cTimeoutACK, 0, command, m_TelNo++);
            }
            else
            {
                return ReturnCodes.ERROR;
            }

            return ReturnCodes.OK;
        }

        /// <summary>Sets the position of an OSD element</summary>
        /// <param name="obj">The OSD element</param>
        /// <param name="X">X position</param>
        /// <param name="Y">Y position</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  success
        /// <br><c>ReturnCodes.ERROR (6)</c>  failed
        /// <br><c>ReturnCodes.POSITION_NOT_SUPPORTED (11)</c>  device does not support positions of this element
        /// </returns>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            byte command = 0;
            // Positions are 1-based. Zero or a negative value is logged and rejected before any
            // conversion.
            if (X <= 0 || Y <= 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.warning, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(ObjectSetPos), "Zero position! not executed.");
                return ReturnCodes.POSITION_NOT_SUPPORTED;
            }

            // Same conversion as in WriteTextXY but without clamping. The check above keeps both
            // results at 0 or more, plus the VC500 column offset.
            X = X + cScreenXOffset + m_ScreenXOffsetVC500;                           // move to 0 based
            Y = Y + cScreenYOffset;


            switch (obj)
            {
                case OSDObjects.ObjectDistMain:
                    command = 0x32;
                    break;
                case OSDObjects.ObjectDistSat:
                    if (!m_HasSatDistance) break;
                    command = 0x38;
                    break;
                case OSDObjects.ObjectDistTotal:
                    if (!m_HasDistTotal) break;
                    command = 0x3e;
                    break;
                case OSDObjects.ObjectInclinationL:
                    if (!m_HasInclinationObject) break;
                    command = 0xfc;
                    break;
                case OSDObjects.ObjectDateTime:
                    command = 0x42;
                    break;
                case OSDObjects.ObjectTime:
                    command = 0x52;
                    break;
                case OSDObjects.ObjectVideoCounter:
                    if (!m_HasVideoCounter) break;
                    command = 0x72;
                    break;
                case OSDObjects.ObjectViewDirection:
                    command = 0xf3;
                    break;
                case OSDObjects.ObjectPanAngle:
                    command = 0xf0;
                    break;
                case OSDObjects.ObjectTempExt:
                    if (!m_HasTempExt) break;
                    command = 0xfb;
                    break;
                case OSDObjects.ObjectPressureExt:
                    command = 0xf9;
                    break;
                case OSDObjects.ObjectSpeed:
                    if (!m_HasSpeed) break;
                    command = 0xc6;
                    break;
                case OSDObjects.ObjectInclinationT:
                    if (!m_HasInclinationT) break;
                    command = 0xc4;
                    break;
                case OSDObjects.ObjectTempCrawler:
                    if (!m_HasTempCrawler) break;
                    command = 0xc0;
                    break;
                case OSDObjects.ObjectTempCamera:
                    if (!m_HasTempCamera) break;
                    command = 0xf6;
                    break;
                case OSDObjects.ObjectPressureCrawler:
                    if (!m_HasPressureCrawler) break;
                    command = 0xc2;
                    break;
                default:
                    return ReturnCodes.ERROR;
            }
            // Column, then row, each as a single data byte.
            Byte[] tmp = new Byte[] { STX, command, 2, 2, 0, (byte)(X), (byte)(Y), ETX };
            if (command != 0)
            {
                // Group 2 command, so the ID is the command plus 0x200. For example, 0x32 for main
                // distance gives 0x232.
                AddTelegramToQueue(tmp, cTimeoutACK, 0, command + 0x200, m_TelNo++);
            }
            else
            {
                return ReturnCodes.ERROR;
            }

            return ReturnCodes.OK;
        }

        /// <summary>Sets the default object foreground color with direct hardware color code</summary>
        /// <param name="colorIndex">Directly the color code the hardware OSD supports</param>
        /// <param name="saveInSettings">Saves the color in the user registry settings</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ObjectSetColor(int colorIndex, bool saveInSettings)
        {
            Byte[] tmp;

            m_ObjectForeColor = colorIndex;
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectForeColor, colorIndex, m_DeviceInfo.InternalName);
            }
            colorIndex = TranslateColor(colorIndex);
            // Same nibble packing as the text colours, kept in m_ObjectColor.
            m_ObjectColor = (m_ObjectColor & 0x0f) + (colorIndex << 4);
            tmp = new Byte[] { STX, 0xe5, 2, 2, 0, 0, (byte)m_ObjectColor, ETX };
            // Sent once per object index from 0 to 21, so every object colour change queues 22
            // telegrams.
            for (int i = 0; i <= 21; i++)
            {
                tmp[5] = (byte)i;
                AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x2e5, m_TelNo++);
            }

            return ReturnCodes.OK;
        }

        /// <summary>Sets the default object background color with direct hardware color code</summary>
        /// <param name="colorIndex">Directly the color code the hardware OSD supports</param>
        /// <param name="saveInSettings">Saves the color in the user registry settings</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes ObjectSetBackColor(int colorIndex, bool saveInSettings)
        {
            Byte[] tmp;

            m_ObjectBackColor = colorIndex;
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, colorIndex, m_DeviceInfo.InternalName);
            }
            colorIndex = TranslateColor(colorIndex);
            m_ObjectColor = (m_ObjectColor & 0xf0) + colorIndex;
            tmp = new Byte[] { STX, 0xe5, 2, 2, 0, 0, (byte)m_ObjectColor, ETX };
            for (int i = 0; i <= 21; i++)
            {
                tmp[5] = (byte)i;
                AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x2e5, m_TelNo++);
            }

            return ReturnCodes.OK;
        }

        /// <summary>Sets a distance value</summary>
        /// <param name="NewDistance">Distance in meter</param>
        /// <param name="isSatDistance">Satellite distance (lateral distance) or main distance</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  success
        /// <br><c>ReturnCodes.FALSE (1)</c>  failed (device does not support satellite distance)
        /// </returns>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            byte command;
            byte[] temp;

            // A lateral distance on a device without that feature returns FALSE before anything is
            // sent.
            if (isSatDistance && !m_HasSatDistance) return ReturnCodes.FALSE;

            // The value passes through AdjustDistanceFromAppUnit before encoding. The receiver
            // applies AdjustDistanceToAppUnit to the replies.
            AdjustDistanceFromAppUnit(ref newDistance);

            // 54 and 48 are 0x36 and 0x30, the same command bytes the background task uses to
            // query lateral and main distance.
            command = (isSatDistance) ? (byte)54 : (byte)48;

            temp = BitConverter.GetBytes((float)newDistance);

            // BitConverter gives the float in host order, and the bytes are sent in reverse, which
            // puts the most significant byte first on a little-endian host. For example, 2.5
            // (0x40200000) goes out as 40 20 00 00.
            var tmp = new Byte[] { STX, command, 2, 4, 0, temp[3], temp[2], temp[1], temp[0], ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, command + 0x200, m_TelNo++);

            return ReturnCodes.OK;
        }

        /// <summary>Sets the total distance value</summary>
        /// <param name="NewDistance">Distance in meter</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  success
        /// <br><c>ReturnCodes.FALSE (1)</c>  failed (device does not support total distance)
        /// </returns>
        private ReturnCodes SetDistanceTotal(double newDistance)
        {
            byte command;
            byte[] temp;

            if (!m_HasDistTotal) return ReturnCodes.FALSE;

            AdjustDistanceFromAppUnit(ref newDistance);

            // 60 is 0x3C. The background task queries the total distance with 0x3B.
            command = 60;

            temp = BitConverter.GetBytes((float)newDistance);

            var tmp = new Byte[] { STX, command, 2, 4, 0, temp[3], temp[2], temp[1], temp[0], ETX };
            // Same big-endian float layout as SetDistance, with ID 0x23C.
            AddTelegramToQueue(tmp, cTimeoutACK, 0, command + 0x200, m_TelNo++);

            return ReturnCodes.OK;
        }

        /// <summary>Sets the VCR counter of the OSD (VCRCounter has to be used in the device config first)</summary>
        /// <param name="seconds">Counter value in seconds</param>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  success
        /// </returns>
        private ReturnCodes SetVideoCounter(double seconds)
        {
            // Only the hour, minute and second components are sent, and the fourth data byte is 0.
            // For example, 3725 s gives 1, 2, 5, 0. Whole days are not part of the Hours
            // component, so 90000 s sends 1, 0, 0.
            TimeSpan tmp = TimeSpan.FromSeconds(seconds);

            var outbuf = new Byte[] { STX, 0x70, 2, 4, 0, (byte)(tmp.Hours), (byte)(tmp.Minutes), (byte)(tmp.Seconds), 0, Convert.ToByte(ETX) };
            AddTelegramToQueue(outbuf, cTimeoutACK, 0, 0x270, m_TelNo++);

            return ReturnCodes.OK;
        }

        /// <summary>Sets the OSD time and date</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes SetDateAndTime()
        {
            // The local clock is read once, so the time and date telegrams come from the same
            // instant.
            DateTime tmp = DateTime.Now;

            var outbuf = new Byte[] { STX, 0x50, 2, 4, 0, (byte)(tmp.Hour), (byte)(tmp.Minute), (byte)(tmp.Second), (byte)(tmp.Second), ETX };
            AddTelegramToQueue(outbuf, cTimeoutACK, 0, 0x250, m_TelNo++);

            // Date data: day, month, then the year divided by 100 and the year modulo 100.
            outbuf = new Byte[] { STX, 0x40, 2, 4, 0, (byte)(tmp.Day), (byte)(tmp.Month), (byte)(tmp.Year / 100), (byte)(tmp.Year % 100), ETX };
            AddTelegramToQueue(outbuf, cTimeoutACK, 0, 0x240, m_TelNo++);

            return ReturnCodes.OK;
        }

        /// <summary>Sets the cursor on the OSD off</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes CursorOff()
        {
            // Group 0 telegram with no data. No code in this class calls it.
            var tmp = new Byte[] { STX, 0x61, 0, 0, 0, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x61, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>Sets the OSD{s text mode to the default of inserting something in the middle of a line or overwritting characters</summary>
        /// <returns>
        /// <br><c>ReturnCodes.OK (0)</c>  always
        /// </returns>
        private ReturnCodes InsertModeOff()
        {
            // Group 0 telegram with no data, queued with the standard ACK timeout.
            var tmp = new Byte[] { STX, 0x64, 0, 0, 0, ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x64, m_TelNo++);
            return ReturnCodes.OK;
        }

        private int TestTextColor(int i1)
        {
            // Returns 0 for index 6, which TranslateColor has no case for, and for 16 and up,
            // since foregrounds have no transparent option.
            if ((i1 == 6) || (i1 >= 16))
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        private int TestTextBackColor(int i1)
        {
            // Backgrounds also accept 16 (transparent), so only 6 and anything from 17 up are
            // rejected.
            if ((i1 == 6) || (i1 >= 17)) return 0;
            return 1;
        }

        /// <summary>Translates a .NET console color to a driver color code</summary>
        /// <param name="ColorIndex">0 (black) to 16 (transparent)</param>
        /// <returns>The translated driver color code</returns>
        private int TranslateColor(int ColorIndex)
        {
            // Maps a console colour index to the device colour code that goes into the nibbles.
            // Index 6 and anything above 16 reach the default branch, which returns 15 just as
            // index 0 does. Only 16 returns 0.
            switch (ColorIndex)
            {
                case 0:
                    return 15; // black
                case 1:
                    return 5; // dark blue
                case 2:
                    return 3; // dark green
                case 3:
                    return 4; // dark cyan
                case 4:
                    return 2; // dark red
                case 5:
                    return 6; // dark magenta
                case 7:
                    return 9; // gray
                case 8:
                    return 8; // dark gray
                case 9:
                    return 13; // blue
                case 10:
                    return 11; // green
                case 11:
                    return 7; // cyan
                case 12:
                    return 10; // red
                case 13:
                    return 14; // magenta
                case 14:
                    return 12; // yellow
                case 15:
                    return 1; // white
                default:
                    if (ColorIndex == 16) return 0; // special (osd transparent)
                    return 15; // error = black
            }
        }

        private void SetUnicode(int mode)
        {
            // Group 2 telegram with one data byte giving the mode. m_encoding is switched before
            // queuing, so every text built after this call uses the new encoding. Mode 0 leaves
            // m_encoding as it was.
            var tmp = new Byte[] { STX, 0x01, 2, 1, 0, 0, ETX };
            switch (mode)
            {
                case 0:
                    // ASCII (ANSI)
                    tmp[5] = 0;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(SetUnicode), "Set encoding to ASCII (ansi)");
                    break;

                case 1:
                    tmp[5] = 1;
                    // UNICODE UTF8
                    this.m_encoding = System.Text.Encoding.UTF8;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(SetUnicode), "Set encoding to UTF-8");
                    break;

                case 2:
                    tmp[5] = 2;
                    // UNICODE UTF16  LE
                    this.m_encoding = System.Text.Encoding.Unicode;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(SetUnicode), "Set encoding to UTF-16 (unicode)");
                    break;
            }

            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x201, m_TelNo++);
        }

        private ReturnCodes TryReadDeviceIdWithTimeout()
        {
            // Resetting to unknown first lets the loop below notice the reply: EvaluateVersion,
            // called from the receive handler, replaces the value.
            m_DevType = Utils.IpekOSDDevices.unknown;
            // Query telegram in group 1, queued with an ACK wait of 0 and cTimeoutResponse as the
            // response wait.
            var tmp = new Byte[] { STX, 0xff, 1, 0, 0, ETX };
            // device software ID is received in event handler cs_evByteArrived
            AddTelegramToQueue(tmp, 0, cTimeoutResponse, 0x1ff, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "ReadVersion", "Query version information");

            // Wait for result info with timeout
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            // Polls every 10 ms for up to 2 s, independently of the transport's own response
            // timeout.
            while (m_DevType == Utils.IpekOSDDevices.unknown && sw.ElapsedMilliseconds < 2000)
            {
                Thread.Sleep(10);
            }
            if (m_DevType == Utils.IpekOSDDevices.unknown)
            {
                return ReturnCodes.Timeout;
            }

            return ReturnCodes.OK;
        }

        private ReturnCodes Start3DMain()
        {
            Byte[] tmp;

            // Start 3d mode
            tmp = new Byte[] { STX, 0xd4, 0, 0, 0, ETX };
            // Uses the longer 800 ms ACK timeout. m_3Drunning is set as soon as the telegram is
            // queued, before any ACK arrives.
            AddTelegramToQueue(tmp, cTimeoutACKStart3D, 0, 0xd4, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Start3DMain), "Sending 3D main pipe start.");
            m_3Drunning = true;

            return ReturnCodes.OK;
        }

        private ReturnCodes Start3DLateral()
        {
            Byte[] tmp;

            // Start 3d mode
            tmp = new Byte[] { STX, 0xd5, 0, 0, 0, ETX };
            // Same as Start3DMain with command 0xd5, which also sets m_3Drunning.
            AddTelegramToQueue(tmp, cTimeoutACKStart3D, 0, 0xd5, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Start3DLateral), "Sending 3D lateral pipe start.");

            m_3Drunning = true;

            return ReturnCodes.OK;
        }

        private ReturnCodes Stop3D()
        {
            Byte[] tmp;

            // Stop 3d mode
            tmp = new Byte[] { STX, 0xd6, 0, 0, 0, ETX };
            // m_3Drunning is cleared right after queuing, so Get3Ddata refuses further requests
            // from then on.
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0xd6, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Stop3D), "Sending 3D stop.");
            m_3Drunning = false;

            return ReturnCodes.OK;
        }

        private ReturnCodes Get3Ddata()
        {
            Byte[] tmp;
            // Queries only while 3D is running. Otherwise it logs an error and returns
            // FUNCTION_NOT_SUPPORTED.
            if (m_3Drunning)
            {
                // Send 3d get data
                tmp = new Byte[] { STX, 0xd4, 1, 0, 0, ETX };
                // Cleared before the request, so only a reply decoded during this call can set it
                // again.
                m_3DDataValid = false;
                if (m_Logging3D)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Get3Ddata), "Requesting 3D data.");
                }
                // Blocks for up to 1000 ms while the 0xd4 reply is decoded in cs_evByteArrived.
                // Missing data is only logged: the method still returns OK, and the previous X, Y
                // and Z stay readable.
                SendSyncData(tmp, 0, cTimeoutResponse, 0x1d4, m_TelNo++, 1000);

                if (!m_3DDataValid)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.warning, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Get3Ddata), "no new 3D data arrived");
                }
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.error, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Get3Ddata), "3D is not started.");
                return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
            return ReturnCodes.OK;
        }

        private ReturnCodes Get3DSensorOrientation()
        {
            Byte[] tmp;
            // Send 3d get sensor orientation
            tmp = new Byte[] { STX, 0xd3, 1, 0, 0, ETX };
            // Cleared before the request so the test after the synchronous call shows whether the
            // 0xd3 reply arrived.
            m_3DSensorOrientationValid = false;
            if (m_Logging3D)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Get3DSensorOrientation), "Requesting 3D sensor orientation.");
            }
            // Blocks for up to 1000 ms. The method returns OK whether or not an orientation
            // arrived.
            SendSyncData(tmp, 0, cTimeoutResponse, 0x1d3, m_TelNo++, 1000);
            if (!m_3DSensorOrientationValid)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.warning, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Get3DSensorOrientation), "no new 3D sensor orientation arrived");
            }
            return ReturnCodes.OK;
        }

        private ReturnCodes Send3DDirection()
        {
            Byte[] tmp;

            byte[] XYDir = BitConverter.GetBytes((float)m_val3DXYDirection);
            byte[] ZDir = BitConverter.GetBytes((float)m_val3DZDirection);

            // Two floats, each with its most significant byte first, 8 data bytes in all.
            tmp = new Byte[] { STX, 0xd5, 2, 8, 0, XYDir[3], XYDir[2], XYDir[1], XYDir[0], ZDir[3], ZDir[2], ZDir[1], ZDir[0], ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x2d5, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Send3DDirection), "Sending 3D direction as float.");

            return ReturnCodes.OK;
        }

        private ReturnCodes Send3DStartPosition()
        {
            Byte[] tmp;

            byte[] XPos = BitConverter.GetBytes((Double)m_val3DXStartpos);
            byte[] YPos = BitConverter.GetBytes((Double)m_val3DYStartpos);
            byte[] ZPos = BitConverter.GetBytes((Double)m_val3DZStartpos);

            // Three doubles, each with its eight bytes reversed, 24 data bytes. The receiver reads
            // 0xd4 replies in the same byte order.
            tmp = new Byte[] { STX, 0xd4, 2, 24, 0, XPos[7], XPos[6], XPos[5], XPos[4], XPos[3], XPos[2], XPos[1], XPos[0], YPos[7], YPos[6], YPos[5], YPos[4], YPos[3],
                YPos[2], YPos[1], YPos[0], ZPos[7], ZPos[6], ZPos[5], ZPos[4], ZPos[3], ZPos[2], ZPos[1], ZPos[0], ETX };
            AddTelegramToQueue(tmp, cTimeoutACK, 0, 0x2d4, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(Send3DStartPosition), "Sending 3D start position as double.");
            return ReturnCodes.OK;
        }

        private ReturnCodes test1()
        {
            Byte[] tmp;

            tmp = new Byte[] { STX, 0x30, 1, 0, 0, ETX };
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(test1), "sending sync telegram");
            // Sends a main distance query synchronously with a 1000 ms limit and logs the result
            // together with the next telegram number.
            var result = SendSyncData(tmp, 0, cTimeoutResponse, 0x130, m_TelNo++, 1000);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(SendSyncData), $"sync telegram sent: {result}, {m_TelNo}");
            return ReturnCodes.OK;
        }

        private bool ACKFound
        {
            set
            {
                // The receiver flags are forwarded to whichever transport TCPConnection selects.
                // cs_evByteArrived writes them as ACK, NACK and frame endings arrive.
                if (TCPConnection) m_TCPComm.ACKFound = value;
                else cs.ACKFound = value;
            }
        }

        private bool NACKFound
        {
            set
            {
                if (TCPConnection) m_TCPComm.NACKFound = value;
                else cs.NACKFound = value;
            }
        }

        private bool ResponseFound
        {
            set
            {
                if (TCPConnection) m_TCPComm.ResponseFound = value;
                else cs.ResponseFound = value;
            }
        }

        private int TelegramsInQueue
        {
            get
            {
                // Backlog of the active transport. BackgroundTask_Instance and DEInit's wait loop
                // read it.
                if (TCPConnection) return m_TCPComm.TelegramsInQueue;
                else return cs.TelegramsInQueue;
            }
        }

        private bool AddTelegramToQueue(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID)
        {
            // Every telegram in this class goes through here. The ACK wait, response wait,
            // telegram ID and unique ID are handed unchanged to the chosen transport.
            if (TCPConnection) return m_TCPComm.AddTelegramToQueue(ba, WaitForACKTime, WaitForResponseTime, TelegramID, UniqueID);
            else return cs.AddTelegramToQueue(ba, WaitForACKTime, WaitForResponseTime, TelegramID, UniqueID);
        }

        private bool SendSyncData(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID, int Timeout)
        {
            // Same routing as AddTelegramToQueue, with an extra overall timeout for the blocking
            // send.
            if (TCPConnection) return m_TCPComm.SendSyncData(ba, WaitForACKTime, WaitForResponseTime, TelegramID, UniqueID, Timeout);
            else return cs.SendSyncData(ba, WaitForACKTime, WaitForResponseTime, TelegramID, UniqueID, Timeout);
        }

        /// <summary>Executes regular jobs on the lifetime of the ValvaRia instance that are independent of the work load of the duty of work</summary>
        /// <param name="tickCount">A counter (ideally the System.Enviroment.TickCount) to estimate which tasks should be run</param>
        internal override void BackgroundTask_Instance(int TickCount)
        {

            try
            {
                // More than 15 waiting telegrams skips the whole pass. On VC500, six query timers
                // are also moved 1000 ms ahead, so distance, inclination and ToF polls wait at
                // least a second.
                if (TelegramsInQueue > 15)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Skipped sending background data");

                    if (m_DevType == Utils.IpekOSDDevices.VC500)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "delaying requests");
                        m_GetDistMainTimer = TickCount + 1000;
                        m_GetDistSatTimer = TickCount + 1000;
                        m_GetDistTotalTimer = TickCount + 1000;
                        m_GetInclinationLTimer = TickCount + 1000;
                        m_GetInclinationTTimer = TickCount + 1000;
                        m_GetToFTimer = TickCount + 1000;
                    }
                    return;
                }

                // Until an ID arrives, the version query repeats every m_cVersionQueryTime, 500 ms
                // by default. The unchecked difference keeps the due test correct across the tick
                // wrap: a due tick of int.MaxValue - 10 and a tick of int.MinValue + 5 give 16 >
                // 0.
                if ((m_DeviceID.Length == 0) && (unchecked(TickCount - m_GetVersionTimer) > 0))
                {
                    // Get software version
                    m_GetVersionTimer = TickCount + m_cVersionQueryTime;
                    var outbuf = new Byte[] { STX, 0xff, 1, 0, 0, ETX };
                    AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1ff, m_TelNo++);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query version information");
                }

                // Without a device id no further background queries are sent
                if (m_DeviceID.Length == 0) return;

                if (m_HasLaserCalibration)
                {
                    // Calibration is requested until any 0xfd reply sets
                    // m_receivedLaserCalibrationValues. Both requests go out together, data byte 1
                    // for the slope and 2 for the intercept, matching the receiver's calibration
                    // types.
                    if (!m_receivedLaserCalibrationValues && (unchecked(TickCount - m_GetLaserCalibrationTimer) > 0))
                    {
                        // Get laser calibration data
                        m_GetLaserCalibrationTimer = (int)Math.Min((long)TickCount + m_cLaserCalibrationTime, int.MaxValue);
                        var outbuf1 = new Byte[] { STX, 0xfd, 1, 1, 0, 0x01, ETX };
                        var outbuf2 = new Byte[] { STX, 0xfd, 1, 1, 0, 0x02, ETX };
                        AddTelegramToQueue(outbuf1, 0, cTimeoutResponse, 0x1ff, m_TelNo++);
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query laser calibration slope information");
                        AddTelegramToQueue(outbuf2, 0, cTimeoutResponse, 0x1ff, m_TelNo++);
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query laser calibration intercept information");
                    }
                }

                // ToF points are polled only on VC500 and, unlike most queries here, without
                // testing m_ConnectionFlag. Replies are decoded only while m_ReadTofData is true.
                if (unchecked(TickCount - m_GetToFTimer) > 0 && m_DevType == Utils.IpekOSDDevices.VC500)
                {
                    // Get ToF data points
                    m_GetToFTimer = TickCount + m_cToFQueryTime;
                    var outbuf = new Byte[] { STX, 0xe2, 1, 0, 0, ETX };
                    AddTelegramToQueue(outbuf, cTimeoutACK, 0, 0x292, m_TelNo++);
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query ToF");
                    }
                }

                // Main distance is polled without the connection test. Any ACK or complete frame
                // sets m_ConnectionFlag again, so this poll is what restores the flag after
                // cs_evTimeout cleared it, and with it the gated queries below.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // Get the distance value
                    m_GetDistMainTimer = TickCount + m_cDistMainQueryTime;
                    var outbuf = new Byte[] { STX, 0x30, 1, 0, 0, ETX };
                    AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x130, m_TelNo++);
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query main dist");
                    }
                }

                // The timer is rescheduled whether or not the device has lateral distance; only
                // sending the telegram depends on the flag.
                if (unchecked(TickCount - m_GetDistSatTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the distance value
                    m_GetDistSatTimer = TickCount + m_cDistSatQueryTime;
                    if (m_HasSatDistance)
                    {
                        var outbuf = new Byte[] { STX, 0x36, 1, 0, 0, ETX };
                        AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x136, m_TelNo++);
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query lateral dist");
                        }
                    }
                }

                // Total distance uses command 0x3B, with the 400 ms default interval.
                if (unchecked(TickCount - m_GetDistTotalTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the distance value
                    m_GetDistTotalTimer = TickCount + m_cDistTotalQueryTime;
                    if (m_HasDistTotal)
                    {
                        var outbuf = new Byte[] { STX, 0x3b, 1, 0, 0, ETX };
                        AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x13b, m_TelNo++);
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query total dist");
                        }
                    }
                }

                // Inclination L, view direction, pan and pressure are polled on every device type
                // while connected, with no feature flag.
                if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the inclination
                    m_GetInclinationLTimer = TickCount + m_cInclinationLQueryTime;
                    var outbuf = new Byte[] { STX, 0xfb, 1, 0, 0, ETX };
                    AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1fb, m_TelNo++);
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query inclination L");
                    }
                }

                if (unchecked(TickCount - m_GetViewDirectionTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the required lift position (tilt angle)
                    m_GetViewDirectionTimer = TickCount + m_cViewDirectionQueryTime;
                    var outbuf = new Byte[] { STX, 0xf3, 1, 0, 0, ETX };
                    AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1f3, m_TelNo++);
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query view direction tilt");
                    }
                }

                if (unchecked(TickCount - m_GetPanPositionTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the pan angle
                    m_GetPanPositionTimer = TickCount + m_cPanPositionQueryTime;
                    var outbuf = new Byte[] { STX, 0xf0, 1, 0, 0, ETX };
                    AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1f0, m_TelNo++);
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query pan angle");
                    }
                }

                if (unchecked(TickCount - m_GetPressureTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the pressure value
                    m_GetPressureTimer = TickCount + m_cPressureQueryTime;
                    var outbuf = new Byte[] { STX, 0xf9, 1, 0, 0, ETX };
                    AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1f9, m_TelNo++);
                    if (m_LoggingBK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query pressure");
                    }
                }

                // Temperature uses the longest default interval, 3456 ms, and is sent only when
                // external temperature is supported.
                if (unchecked(TickCount - m_GetTemperatureTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the temperature value
                    m_GetTemperatureTimer = TickCount + m_cTemperatureQueryTime;
                    if (m_HasTempExt)
                    {
                        var outbuf = new Byte[] { STX, 0xf5, 1, 0, 0, ETX };
                        AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1f5, m_TelNo++);
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query ext. temperature");
                        }
                    }
                }

                // The speed timer advances on every due pass, and the query is sent only with
                // m_HasSpeed.
                if (unchecked(TickCount - m_GetSpeedTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the speed value
                    m_GetSpeedTimer = TickCount + m_cSpeedQueryTime;
                    if (m_HasSpeed)
                    {
                        var outbuf = new Byte[] { STX, 0xc6, 1, 0, 0, ETX };
                        AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1c6, m_TelNo++);
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query speed");
                        }
                    }
                }

                // Inclination T is queried with 0xC4 only when the device has it. Its reply fills
                // both inclination T fields.
                if (unchecked(TickCount - m_GetInclinationTTimer) > 0 && m_ConnectionFlag)
                {
                    // Get the inclination sensor
                    m_GetInclinationTTimer = TickCount + m_cInclinationTQueryTime;
                    if (m_HasInclinationT)
                    {
                        var outbuf = new Byte[] { STX, 0xc4, 1, 0, 0, ETX };
                        AddTelegramToQueue(outbuf, 0, cTimeoutResponse, 0x1c4, m_TelNo++);
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Query inclination T");
                        }
                    }
                }

                // While the video counter object is on, the application counter is read on each
                // pass and sent only if it changed since the last send.
                if (m_StateVideoCounter && m_ConnectionFlag)
                {
                    // Video counter
                    // On change update the device
                    bool isvalid;
                    var count = m_ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.VRCCounter, out isvalid);
                    if (m_LastVCRCounter != count)
                    {
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgroundTask", "Updating VCRCounter: " + count.ToString());
                        }
                        SetVideoCounter(count);
                        m_LastVCRCounter = count;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in a pass is logged and not rethrown, so the next call runs the
                // schedule again.
                clsLogging.WriteException(clsCore.enmClassTypes.proggie, CLASS_NAME, "BackgrundTask", "", ex);
            }
        }

        private string cs_evGetTelIDName(int TelegramID)
        {
            // Only IDs listed in commandNames get a name. Any other ID gets the fixed placeholder.
            if (!commandNames.ContainsKey(TelegramID))
            {
                return "- n.a. -";
            }
            return commandNames[TelegramID];
        }

        /// <summary>Reset receiver layer on a timeout</summary>
        private void cs_evTimeout()
        {
            // Counts the timeout and marks the connection lost under the lock. It also resets the
            // receiver to idle, so a partly received frame is dropped and the next STX starts a
            // new one.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        /// <summary>Reset response timer on a successfully transmitted telegram</summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarting here makes the response time logged in state 6 measure from the last
            // completed send.
            m_ResponseTimer.Restart();
        }

        // Receiver layer

        private byte[] bbshort = new byte[2];

        // helper variables for reading float values out of four bytes
        private byte[] bb = new byte[4];
        /// <summary>
        /// Scratch arrays reused for every decode. Only cs_evByteArrived fills and reads them.
        /// </summary>
        private byte[] bbdouble = new byte[8];

        /// <summary>Receives and parses received bytes</summary>
        /// <param name="bin">The received byte</param>
        private void cs_evByteArrived(byte bin)
        {
            // Byte-wise state machine: 0 idle, 1 command, 2 group, 3 length low, 4 length high, 5
            // payload, 6 expecting ETX. For example, frame 02 30 01 04 00 a b c d 03 runs 0, 1, 2,
            // 3, 4, stays in 5 for four bytes, moves to 6, and then decodes command 0x30.
            switch (m_RecState)
            {
                case 0:
                    // A lone ACK also confirms a live connection, while NACK only raises the
                    // transport flag. Any other byte outside a frame is ignored.
                    if (bin == ACK)
                    {
                        ACKFound = true;
                        m_ConnectionFlag = true;
                    }
                    else if (bin == NACK)
                    {
                        NACKFound = true;
                    }
                    else if (bin == STX)
                    {
                        m_RecState = 1;
                    }
                    break;
                case 1:
                    // first received byte: command code or command return code
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2:
                    // second received byte: command group or command return code
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;
                case 3:
                    // third received byte: low byte of the length of the data which will follow
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;
                case 4:
                    // fourth received byte: high byte of the length of the data which will follow
                    m_RecDataLen += bin << 8;
                    m_RecIndex = 0;
                    // The buffer grows only when the announced length exceeds it. Two length bytes
                    // allow up to 65535.
                    if (m_RecDataLen > m_RecData.Length)
                    {
                        m_RecData = new byte[m_RecDataLen];
                    }
                    // A zero-length frame skips the payload state and waits for ETX directly.
                    m_RecState = (m_RecDataLen == 0) ? 6 : 5;
                    break;
                case 5:
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;
                    if (m_RecIndex == m_RecDataLen)
                    {
                        m_RecState = 6;
                    }
                    break;
                case 6:
                    // Only an ETX in this position commits the frame. With any other byte the
                    // payload is not decoded, yet ResponseFound is still set and the state returns
                    // to 0 below.
                    if (bin == ETX)
                    {
                        m_ConnectionFlag = true;
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                        }
                        lock (m_locker)
                        {
                            // All decoding runs under m_locker. Four-byte floats arrive most
                            // significant byte first and are reversed into bb before
                            // BitConverter.ToSingle; for example, 3F 80 00 00 becomes 1.0.
                            switch (m_RecCmd)
                            {
                                case 0x30:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valDistanceMain = System.BitConverter.ToSingle(bb, 0);
                                    // Converted to the application unit here, so the stored and
                                    // returned distances are already in that unit.
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;
                                case 0x36:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valDistanceSat = System.BitConverter.ToSingle(bb, 0);
                                    AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                    break;
                                case 0x3b:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valDistanceTotal = System.BitConverter.ToSingle(bb, 0);
                                    AdjustDistanceToAppUnit(ref m_valDistanceTotal);
                                    break;
                                case 0xe2: // Tof data points
                                    // Dropped while decoding is off, after stop or pause.
                                    if (!m_ReadTofData) break;
                                    // The count byte is capped by what the payload can hold. For
                                    // example, length 28 with a count of 5 gives min(5, 27 / 9) =
                                    // 3 points.
                                    m_valTofNumberOfDataPoints = Math.Min(m_RecData[0], (m_RecDataLen - 1) / cToFDataPointLength);
                                    // The list is rebuilt in place. GetValuesList_Instance
                                    // hands out copies of it, so callers keep the points they
                                    // received.
                                    m_valTofDataPoints.Clear();
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), $"Tof numberOfPoints: {m_valTofNumberOfDataPoints}");
                                    for (int i = 0; i < m_valTofNumberOfDataPoints; i++)
                                    {
                                        // Point i starts at byte 1 + 9i: an ID byte, a float in
                                        // the next four bytes with the most significant first,
                                        // then two 16-bit values copied in wire order.
                                        // BitConverter reads those two in host byte order.
                                        byte id = m_RecData[1 + 9 * i];

                                        bb[0] = m_RecData[5 + 9 * i];
                                        bb[1] = m_RecData[4 + 9 * i];
                                        bb[2] = m_RecData[3 + 9 * i];
                                        bb[3] = m_RecData[2 + 9 * i];
                                        double tmpmeter = System.BitConverter.ToSingle(bb, 0);

                                        bbshort[0] = m_RecData[6 + 9 * i];
                                        bbshort[1] = m_RecData[7 + 9 * i];
                                        short tmpangle = System.BitConverter.ToInt16(bbshort, 0);

                                        bbshort[0] = m_RecData[8 + 9 * i];
                                        bbshort[1] = m_RecData[9 + 9 * i];
                                        short tmpdistance = System.BitConverter.ToInt16(bbshort, 0);
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), $"Tof data:{id} {tmpdistance} {tmpmeter} {tmpangle}");
                                        // The second 16-bit value of each point is stored as
                                        // Distance and the first as PanAngle.
                                        m_valTofDataPoints.Add(new TofDataPoint()
                                        {
                                            SensorID = id,
                                            Distance = tmpdistance,
                                            MeterCounter = tmpmeter,
                                            PanAngle = tmpangle,
                                        });
                                    }
                                    break;

                                case 0xc6:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valSpeed = System.BitConverter.ToSingle(bb, 0);
                                    break;
                                case 0xc4:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valInclinationT_dev = System.BitConverter.ToSingle(bb, 0);
                                    // The device-unit and plain inclination T fields receive the
                                    // same float.
                                    m_valInclinationT = m_valInclinationT_dev;
                                    break;
                                case 0xd3:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_val3DSensorXY = System.BitConverter.ToSingle(bb, 0);
                                    bb[0] = m_RecData[7];
                                    bb[1] = m_RecData[6];
                                    bb[2] = m_RecData[5];
                                    bb[3] = m_RecData[4];
                                    m_val3DSensorZ = System.BitConverter.ToSingle(bb, 0);
                                    // Set here and read by Get3DSensorOrientation after its
                                    // synchronous wait. XY comes from bytes 0 to 3, Z from bytes 4
                                    // to 7.
                                    m_3DSensorOrientationValid = true;
                                    if (m_Logging3D)
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "3D sensor orientation XY=" + m_val3DSensorXY.ToString("0.0") + "  Z=" + m_val3DSensorZ.ToString("0.0"));
                                    }
                                    break;
                                // A 0xd4 reply holds three doubles X, Y and Z in bytes 0 to 23,
                                // each most significant byte first, then the distance float in
                                // bytes 24 to 27, 28 bytes in all.
                                case 0xd4:
                                    bbdouble[0] = m_RecData[7];
                                    bbdouble[1] = m_RecData[6];
                                    bbdouble[2] = m_RecData[5];
                                    bbdouble[3] = m_RecData[4];
                                    bbdouble[4] = m_RecData[3];
                                    bbdouble[5] = m_RecData[2];
                                    bbdouble[6] = m_RecData[1];
                                    bbdouble[7] = m_RecData[0];
                                    m_val3DX = System.BitConverter.ToDouble(bbdouble, 0);

                                    bbdouble[0] = m_RecData[15];
                                    bbdouble[1] = m_RecData[14];
                                    bbdouble[2] = m_RecData[13];
                                    bbdouble[3] = m_RecData[12];
                                    bbdouble[4] = m_RecData[11];
                                    bbdouble[5] = m_RecData[10];
                                    bbdouble[6] = m_RecData[9];
                                    bbdouble[7] = m_RecData[8];
                                    m_val3DY = System.BitConverter.ToDouble(bbdouble, 0);

                                    bbdouble[0] = m_RecData[23];
                                    bbdouble[1] = m_RecData[22];
                                    bbdouble[2] = m_RecData[21];
                                    bbdouble[3] = m_RecData[20];
                                    bbdouble[4] = m_RecData[19];
                                    bbdouble[5] = m_RecData[18];
                                    bbdouble[6] = m_RecData[17];
                                    bbdouble[7] = m_RecData[16];
                                    m_val3DZ = System.BitConverter.ToDouble(bbdouble, 0);

                                    bb[0] = m_RecData[27];
                                    bb[1] = m_RecData[26];
                                    bb[2] = m_RecData[25];
                                    bb[3] = m_RecData[24];
                                    m_val3Ddist = System.BitConverter.ToSingle(bb, 0);

                                    // Only the distance is converted to the application unit. X, Y
                                    // and Z are stored as received.
                                    AdjustDistanceToAppUnit(ref m_val3Ddist);

                                    m_3DDataValid = true;
                                    if (m_Logging3D)
                                    {
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "3D data X=" + m_val3DX.ToString("0.000") + "  Y=" + m_val3DY.ToString("0.000") + "  Z=" + m_val3DZ.ToString("0.000"));
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.forced, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "3D data dist=" + m_val3Ddist.ToString("0.000"));
                                    }

                                    break;
                                case 0xfb:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valInclinationL_dev = System.BitConverter.ToSingle(bb, 0);
                                    m_valInclinationL = m_valInclinationL_dev;
                                    break;
                                case 0xf5:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valTemperature = System.BitConverter.ToSingle(bb, 0);
                                    break;
                                case 0xf0:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valPanPosition = System.BitConverter.ToSingle(bb, 0);
                                    break;
                                case 0xf3:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valViewDirection = System.BitConverter.ToSingle(bb, 0);
                                    break;
                                case 0xf9:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valPressure = System.BitConverter.ToSingle(bb, 0);
                                    break;
                                case 0xfd://laser calibration
                                    // Any 0xfd reply ends the background calibration requests,
                                    // whichever type it carries.
                                    m_receivedLaserCalibrationValues = true;
                                    // Byte 0 selects slope (1) or intercept (2), and bytes 1 to 8
                                    // hold a double with its most significant byte first. Any
                                    // other type leaves both values unchanged.
                                    byte calibrationType = m_RecData[0];
                                    bbdouble[0] = m_RecData[8];
                                    bbdouble[1] = m_RecData[7];
                                    bbdouble[2] = m_RecData[6];
                                    bbdouble[3] = m_RecData[5];
                                    bbdouble[4] = m_RecData[4];
                                    bbdouble[5] = m_RecData[3];
                                    bbdouble[6] = m_RecData[2];
                                    bbdouble[7] = m_RecData[1];
                                    switch (calibrationType)
                                    {
                                        case 1: // slope
                                            m_laserCalibrationSlope = System.BitConverter.ToDouble(bbdouble, 0);
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), $"Laser Calibration Slope: {m_laserCalibrationSlope}");
                                            break;
                                        case 2: // intercept
                                            m_laserCalibrationIntercept = System.BitConverter.ToDouble(bbdouble, 0);
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), $"Laser Calibration Intercept: {m_laserCalibrationIntercept}");
                                            break;
                                    }
                                    break;
                                case 0xff: // Version info string returned
                                    // A payload starting with FF FE is decoded as UTF-16
                                    // little-endian over the whole announced length. Anything else
                                    // is decoded as ASCII with NUL padding trimmed.
                                    if (m_RecData[0] == 0xff && m_RecData[1] == 0xfe)
                                    {
                                        m_DeviceID = System.Text.Encoding.Unicode.GetString(m_RecData, 0, m_RecDataLen);
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "Unicode Software ID: " + m_DeviceID);
                                    }
                                    else
                                    {
                                        m_DeviceID = System.Text.Encoding.ASCII.GetString(m_RecData, 0, m_RecDataLen).Trim('\0');
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "ASCII Software ID: " + m_DeviceID);
                                    }
                                    // Type, version and feature flags are updated from the new ID.
                                    // TryReadDeviceIdWithTimeout waits for exactly this change of
                                    // m_DevType.
                                    EvaluateVersion();
                                    break;
                                case 0x95: // Response in case the text has been sent without a fixed length
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "response for sent text with command 0x95");
                                    break;
                                default:
                                    // Unknown commands are logged, and the frame still counts as a
                                    // response below.
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.warning, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(cs_evByteArrived), "Unknown data arrived: cmd 0x" + string.Format("{0,2:X}", m_RecCmd));
                                    break;
                            }
                        }
                    }
                    ResponseFound = true;
                    m_RecState = 0;
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }

        private void EvaluateVersion()
        {
            // Parses the ID string into the type and version fields that DEInit and
            // AutoCheckFeatures use.
            Utils.EvaluateIpekOSDDevice(m_DeviceID, out m_DevType, out m_DevVersion);
            switch (m_DevType)
            {
                // DE08 and DE03SW get a hint line appended to the ID and keep their previous
                // feature flags. DEInit then shows this text and aborts.
                case Utils.IpekOSDDevices.DE08:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.error, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(EvaluateVersion), "Device is DE08. Change device setting");
                    m_DeviceID += "\nWrong device! Change to DE08CO/CVO";
                    break;
                case Utils.IpekOSDDevices.DE03SW:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.error, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(EvaluateVersion), "Device is DE03SW. Change device setting");
                    m_DeviceID += "\nWrong device! Change to DE03SW";
                    break;
                default:
                    // Every other type, including invalid, runs feature detection with the new
                    // version.
                    AutoCheckFeatures();
                    break;
            }
        }

        private void AutoCheckFeatures()
        {
            // The core flags are cleared before being set from type and version. m_HasTempCrawler,
            // m_HasTempCamera, m_HasPressureCrawler, m_Has3D and m_HasLaserCalibration are not
            // cleared here and keep any earlier true value.
            m_HasSatDistance = false;
            m_HasInclinationObject = false;
            m_HasSpeed = false;
            m_HasInclinationT = false;
            m_HasVideoCounter = false;
            m_HasDistTotal = false;
            m_HasWriteTextCmd = false;
            m_HasUnicode = false;
            m_HasTempExt = false;

            // Lateral distance is enabled for every type, including unknown ones.
            m_HasSatDistance = true;
            if (m_DevType == Utils.IpekOSDDevices.VC)
            {
                // The version thresholds add up: a VC at 1.10 gets the 1.8, 1.9 and 1.10 features
                // together.
                if (m_DevVersion >= new Version(1, 8))
                {
                    m_HasInclinationObject = true;
                    m_HasSpeed = true;
                    m_HasInclinationT = true;
                }
                if (m_DevVersion >= new Version(1, 9))
                {
                    m_HasDistTotal = true;
                    m_HasVideoCounter = true;
                    m_HasWriteTextCmd = true;
                    m_HasTempCrawler = true;
                    m_HasTempCamera = true;
                    m_HasPressureCrawler = true;
                }
                if (m_DevVersion >= new Version(1, 10))
                {
                    m_HasTempExt = true;
                }
            }
            if (m_DevType == Utils.IpekOSDDevices.DCX)
            {
                if (m_DevVersion >= new Version(1, 8))
                {
                    m_HasInclinationObject = true;
                    m_HasSpeed = true;
                    m_HasInclinationT = true;
                }
                if (m_DevVersion >= new Version(1, 9))
                {
                    m_HasDistTotal = true;
                    m_HasVideoCounter = true;
                    m_HasUnicode = true;
                    m_HasWriteTextCmd = true;
                    m_HasTempCrawler = true;
                    m_HasTempCamera = true;
                    m_HasPressureCrawler = true;
                }
                if (m_DevVersion >= new Version(1, 10))
                {
                    m_HasTempExt = true;
                }
                // DCX gains 3D from 1.13 and laser calibration from 1.16.
                if (m_DevVersion >= new Version(1, 13))
                {
                    m_Has3D = true;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(AutoCheckFeatures), "3D enabled");
                }
                if (m_DevVersion >= new Version(1, 16))
                {
                    m_HasLaserCalibration = true;
                }
                // DCX always reads its poll intervals from configuration, whatever the version.
                ReadRequestTimesFromConfig(IpekDcxSectionName);
            }
            if (m_DevType == Utils.IpekOSDDevices.VC500)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(AutoCheckFeatures), "Setting features for VC500");
                // The VC500 checks are independent of each other. 3D and manual OSD objects come
                // from 1.3.2, the full feature set with meter as device unit and the 52 x 26 grid
                // with a one-column offset from 1.1.4, and calibration from 3.4.0.
                if (m_DevVersion >= new Version(1, 3, 2))
                {
                    m_EnableManualOSDObjects = true;
                    m_Has3D = true;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(AutoCheckFeatures), "3D enabled");
                }
                if (m_DevVersion >= new Version(1, 1, 4))
                {
                    m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                    m_HasInclinationObject = true;
                    m_HasSpeed = true;
                    m_HasInclinationT = true;
                    m_HasDistTotal = true;
                    m_HasVideoCounter = true;
                    m_HasUnicode = true;
                    m_HasWriteTextCmd = true;
                    m_HasTempCrawler = true;
                    m_HasTempCamera = true;
                    m_HasPressureCrawler = true;
                    m_HasTempExt = true;
                    m_ScreenXOffsetVC500 = 1;
                    // 53 - 1 = 52 usable columns. WriteOSDStatusLine adds the offset back, so its
                    // lines are 53 characters wide.
                    m_ScreenResX = cScreenWidth - m_ScreenXOffsetVC500;
                    m_ScreenResY = cScreenHeight_VC500;
                    // Config File Overwrite
                    ReadRequestTimesFromConfig(IpekVC500SectionName);
                }
                if (m_DevVersion >= new Version(3, 4, 0))
                {
                    m_HasLaserCalibration = true;
                }
            }
            // The resulting flags are logged each time detection runs, whether from
            // PreInit_Instance or EvaluateVersion.
            PrintEnabledFeatures();
        }

        private void ReadRequestTimesFromConfig(string deviceName)
        {
            // The current value is passed as the fallback, so an entry missing from the section
            // keeps the interval already in place.
            m_cDistMainQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.DistMainQueryTime, deviceName, default, m_cDistMainQueryTime);
            m_cDistSatQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.DistSatQueryTime, deviceName, default, m_cDistSatQueryTime);
            m_cDistTotalQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.DistTotalQueryTime, deviceName, default, m_cDistTotalQueryTime);
            m_cInclinationLQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.InclinationLQueryTime, deviceName, default, m_cInclinationLQueryTime);
            m_cInclinationTQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.InclinationTQueryTime, deviceName, default, m_cInclinationTQueryTime);
            m_cViewDirectionQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.ViewDirectionQueryTime, deviceName, default, m_cViewDirectionQueryTime);
            m_cPanPositionQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.PanPositionQueryTime, deviceName, default, m_cPanPositionQueryTime);
            m_cTemperatureQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.TemperatureQueryTime, deviceName, default, m_cTemperatureQueryTime);
            m_cPressureQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.PressureQueryTime, deviceName, default, m_cPressureQueryTime);
            m_cSpeedQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.SpeedQueryTime, deviceName, default, m_cSpeedQueryTime);
            m_cLaserCalibrationTime = Settings.GetDeviceSettingInt(Settings.DevSettings.LaserCalibrationTime, deviceName, default, m_cLaserCalibrationTime);
            m_cVersionQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.VersionQueryTime, deviceName, default, m_cVersionQueryTime);
            m_cToFQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.ToFQueryTime, deviceName, default, m_cToFQueryTime);
        }

        public void PrintEnabledFeatures()
        {
            // Writes one log line per capability flag, name and value, fourteen in all.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_Has3D: {m_Has3D}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasDistTotal: {m_HasDistTotal}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasInclinationObject: {m_HasInclinationObject}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasInclinationT: {m_HasInclinationT}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasPressureCrawler: {m_HasPressureCrawler}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasSatDistance: {m_HasSatDistance}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasSpeed: {m_HasSpeed}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasTempCamera: {m_HasTempCamera}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasTempCrawler: {m_HasTempCrawler}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasTempExt: {m_HasTempExt}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasUnicode: {m_HasUnicode}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasVideoCounter: {m_HasVideoCounter}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasWriteTextCmd: {m_HasWriteTextCmd}");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.proggie, CLASS_NAME, nameof(PrintEnabledFeatures), $"m_HasLaserCalibration: {m_HasLaserCalibration}");
        }
    }
}
