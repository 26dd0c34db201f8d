/*
 * Drives an on-screen-display device over a serial port through a clsSerial telegram queue. Each
 * command or query is framed as STX, a command byte, a group byte, a 16-bit low-byte-first length,
 * the data and ETX, and is queued with a running telegram number. Init_Instance opens the port,
 * attaches the clsSerial event handlers and runs DEInit, which blocks until cs_evByteArrived has
 * decoded a device-ID reply. BackgroundTask_Instance then polls sensor values on per-value tick
 * timers, cs_evByteArrived decodes the replies into cached fields under m_locker, and
 * GetValue_Instance hands those cached values out. The OSD functions build text, status-line,
 * colour and object on/off/position telegrams from the current colour and state fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using static System.TimeSpan;
using static TORLATIX.MiraRio.clsSerial;
using static TORLATIX.MiraRio.Utils;
using static System.Convert;
using static System.Diagnostics.Stopwatch;
using static System.Threading.Thread;
using static TORLATIX.Core.clsLogging.enmMsgTypes;
using static TORLATIX.Core.clsCore.enmClassTypes;


namespace TORLATIX.MiraRio
{
    internal partial class Device_IpekDE08 : DeviceBase
    {
        /// <summary>
        /// Class name handed to the clsLogging calls in this class, so their log entries carry this
        /// source name.
        /// </summary>
        private const string CLASS_NAME = "Device_IpekDE08";

        /// <summary>
        /// Guards the process values: cs_evByteArrived writes them under this lock and
        /// GetValue_Instance reads them under it, and cs_evTimeout clears m_ConnectionFlag under it
        /// as well.
        /// </summary>
        private readonly object m_locker = new object();

        #region internal constants

        /// <summary>
        /// Status lines are exactly this many characters wide: WriteOSDStatusLine cuts longer text
        /// and pads shorter text to it, and QueryFeature reports it as the screen width.
        /// </summary>
        private const int cScreenWidth = 50;
        private const int cScreenHeightPAL = 25;
        private const int cScreenHeightNTSC = 21;
        /// <summary>
        /// Callers use 1-based coordinates; WriteTextXY and ObjectSetPos add these offsets to reach
        /// the device's 0-based column and row, e.g. caller 1,1 becomes device 0,0.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        /// <summary>
        /// Write telegrams pass this as the second timeout argument of AddTelegramToQueue; query
        /// telegrams pass 0 there and cTimeoutResponse as the third argument instead.
        /// </summary>
        private const int cTimeoutACK = 500;
        private const int cTimeoutResponse = 500;
        /// <summary>
        /// Retry count handed to clsSerial.Init when the port is opened.
        /// </summary>
        private const int cRetryCnt = 3;

        /// <summary>
        /// Frame and handshake bytes recognised by cs_evByteArrived: STX starts a reply frame, ETX
        /// must follow its data, and a lone ACK or NACK between frames sets cs.ACKFound or
        /// cs.NACKFound.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Polling periods for BackgroundTask_Instance; each is added to the current tick to
        /// schedule the next query of that value, so temperature is asked for about 14 times less
        /// often than main distance.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cDistSatQueryTime = 300;
        private const int cInclinationQueryTime = 250;
        private const int cTiltPositionQueryTime = 250;
        private const int cPanPositionQueryTime = 250;
        private const int cLiftPosQueryTime = 280;
        private const int cTemperatureQueryTime = 3456;
        private const int cPressureQueryTime = 1111;
        private const int cVersionQueryTime = 500;
        #endregion


        #region internal variables

        /// <summary>
        /// Data part of the reply being received; cs_evByteArrived fills it from index 0 up to the
        /// announced length and the decoders read fixed offsets from it.
        /// </summary>
        private byte[] m_RecData = new byte[120];

        /// <summary>
        /// Restarted each time clsSerial reports a telegram as sent; its elapsed time is logged as
        /// the response time when a reply frame completes and m_LoggingBK is on.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Running number passed as the unique ID of each queued telegram; it is post-incremented
        /// at every AddTelegramToQueue call in this class.
        /// </summary>
        private int m_TelNo;

        // receive state machine variables
        private int m_RecState;
        /// <summary>
        /// Receive parser fields: m_RecState is the step from 0 (idle) to 6 (expect ETX), and these
        /// hold the command, group and data length of the frame in progress plus the next write
        /// index into m_RecData.
        /// </summary>
        private int m_RecCmd;
        private int m_RecGrp;
        private int m_RecDataLen;
        private int m_RecIndex;

        // process values
        private double m_valDistanceMain;
        /// <summary>
        /// Last decoded process values, written by cs_evByteArrived under m_locker and returned by
        /// GetValue_Instance; distances are stored already converted to the application unit.
        /// </summary>
        private double m_valDistanceSat;
        private double m_valInclination;
        /// <summary>
        /// Inclination as the device reports it, in m_valInclination_devUnit (percent for the
        /// analog reply, degree for the digital one); m_valInclination holds percent in both
        /// decoders.
        /// </summary>
        private double m_valInclination_dev;
        private MeasuringUnits m_valInclination_devUnit = MeasuringUnits.unknown;
        /// <summary>
        /// Filled by the 0xb3 and 0xb5 replies; GetIncLScale and GetIncLOffset preset them to the
        /// -999999 marker and poll until a reply overwrites it.
        /// </summary>
        private double m_valInclinationLScale;
        private int m_valInclinationLOffset;

        private double m_valTiltPosition;
        /// <summary>
        /// Pan angle in degrees; it feeds the clock conversion for the view-direction overlay and
        /// is compared with m_ViewDirectionOldVal on each background tick.
        /// </summary>
        private float m_valPanPosition;

        private double m_valTemperature;
        private double m_valPressure;
        private int m_valLiftPosition;

        /// <summary>
        /// Device type and version parsed from the device-ID reply in EvaluateVersion;
        /// TryReadDeviceIdWithTimeout resets the type to unknown and waits for it to change.
        /// </summary>
        private IpekOSDDevices m_DevType;
        private Version m_DevVersion = new Version(0, 0, 0, 0);

        // timers for background process
        private int m_GetDistMainTimer;
        /// <summary>
        /// Tick at which each value is next due; BackgroundTask_Instance compares the current tick
        /// with these by unchecked subtraction, so schedules keep working when the tick counter
        /// wraps.
        /// </summary>
        private int m_GetDistSatTimer;
        private int m_GetInclinationLTimer;
        private int m_GetTiltPositionTimer;
        private int m_GetPanPositionTimer;
        private int m_GetTemperatureTimer;
        private int m_GetPressureTimer;
        private int m_GetLiftPositionTimer;
        private int m_GetVersionTimer;

        // object activation states
        private bool m_StateScreen = true;
        /// <summary>
        /// Cached on/off state per OSD object, set by ObjectOnOff when it queues the matching
        /// command and read by ObjectToggle to pick the opposite state; the screen starts as on.
        /// </summary>
        private bool m_StateDistMain;
        private bool m_StateDistSat;
        private bool m_StateInclination;
        private bool m_StateDate;
        private bool m_StateTime;
        private bool m_StateStatusline1;
        private bool m_StateStatusline2;
        private bool m_StateStatusline3;
        private bool m_StateStatusline4;
        /// <summary>
        /// Also gates the video-counter update in BackgroundTask_Instance: the frame counter is
        /// pushed to the device only while this object is on.
        /// </summary>
        private bool m_StateVideoCounter;
        private bool m_StatePanAngleAsClock;
        private bool m_StatePanAngle;
        private bool m_StateTiltAngle;
        private bool m_StateLogo;
        private bool m_StateTemperature;
        private bool m_StatePressure;


        // device wide settings
        private int m_LiftOffsetOut;
        /// <summary>
        /// Lift offset last reported by the device in the 0x5a reply; SetLiftPosition writes a new
        /// offset only when the requested one differs from it, and m_LiftOffsetOut keeps the last
        /// written offset for logging.
        /// </summary>
        private int m_LiftOffsetIn;
        /// <summary>
        /// Pan angle taken as the zero of the view direction when SetViewDirection is executed; the
        /// clock value is computed from pan minus this offset.
        /// </summary>
        private float m_ViewDirectionOffset;
        /// <summary>
        /// Pan value last sent in the view-direction overlay; when it differs from the current pan,
        /// BackgroundTask_Instance sends a new overlay, and SetViewDirection sets it to -99999 to
        /// force one.
        /// </summary>
        private float m_ViewDirectionOldVal;
        /// <summary>
        /// Frame counter last sent to the device; the start value of -9999999 makes the first
        /// counter reading differ from it, so that reading is sent.
        /// </summary>
        private double m_LastVCRCounter = -9999999;


        #endregion


        #region device specific settings 

        /// <summary>
        /// Feature switches read from the device settings in PreInit_Instance; they decide which
        /// values, OSD objects and background queries this instance offers.
        /// </summary>
        private bool m_HasSatDistance;
        /// <summary>
        /// Selects 115200 baud instead of 9600 when Init_Instance opens the port.
        /// </summary>
        private bool m_bFastSerialMode;
        private bool m_IsDigitalInclination;
        private bool m_HasTemperature;
        private bool m_HasLift;
        private bool m_PermanentLiftPos;
        private bool m_PanAngleToClock;
        private bool m_InvertClockPos;
        private bool m_PermanentStatLines;
        /// <summary>
        /// When set, pan replies are ignored and the cached pan is stepped by 3 degrees from -180
        /// to below 180 on each reply; m_SimRunningTiltPos does the same for tilt with steps of 2
        /// between -100 and below 100.
        /// </summary>
        private bool m_SimRunningPanPos;
        private bool m_SimRunningTiltPos;
        /// <summary>
        /// Enables a debug log line with response time and command byte for each reply frame that
        /// ends with ETX.
        /// </summary>
        private bool m_LoggingBK;

        /// <summary>
        /// Packed device colour bytes: translated foreground in the high nibble, translated
        /// background in the low nibble; e.g. foreground ConsoleColor.Red (12) maps to 0xa and
        /// background White (15) to 0x1, giving 0xA1.
        /// </summary>
        private int m_TextColor;
        private int m_StatusColor;
        private int m_ObjectColor;

        /// <summary>
        /// Untranslated colour indices as chosen: 0 to 15 follow ConsoleColor and 16 stands for a
        /// transparent background; the toggle functions step these fields.
        /// </summary>
        private int m_TextForeColor;
        private int m_TextBackColor;
        private int m_ObjectForeColor;
        private int m_ObjectBackColor;
        private int m_StatusForeColor;
        private int m_StatusBackColor;
        /// <summary>
        /// Set by the black/white test toggles and cleared by SetDefaultColors; while set,
        /// restoring a background picks the contrast of the foreground instead of the stored
        /// setting.
        /// </summary>
        private bool m_textIsBW;
        private bool m_objectIsBW;
        #endregion


        #region private variables
        /// <summary>
        /// Scratch buffer for reversing four data bytes before BitConverter.ToSingle; shared by all
        /// float decoders and used only inside the m_locker block of cs_evByteArrived.
        /// </summary>
        private readonly byte[] bb = new byte[4];
        #endregion

        /// <summary>
        /// Telegram IDs mapped to names for clsSerial's logging through cs_evGetTelIDName; an ID is
        /// mostly group * 256 + command, e.g. 0x262 = 610 for SetCursorPos and 0x1ff = 511 for the
        /// firmware-ID query.
        /// </summary>
        private readonly Dictionary<int, string> commandNames = new Dictionary<int, string>()
        {
            {136, "ClearScreen" },
            {610, "SetCursorPos" },
            { 97, "CursorOff" },
            {100, "InsertOff" },
            {624, "SetVideoCounter" },
            {304, "query main distance" },
            {310, "query lateral distance" },
            {507, "query inclination digital" },
            {6928, "query inclination analog" },
            {6929, "query view direction" },
            {511, "query firmware id" },
            { 499, "query tilt angle" },
            { 496, "query pan angle" },
            { 505, "query pressure" },
            { 346, "query lift position" },
            { 501, "query temperature" }
        };

        #region internal methods

        /// <summary>
        /// Reads the per-device settings before the port is opened and builds the packed colour
        /// bytes; nothing is sent to the device here.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page used to encode all outgoing text and to decode the device-ID reply;
            // WriteOSDStatusLine takes its length byte from this encoding's byte count.
            m_encoding = Encoding.GetEncoding(28605);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            m_HasSatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef1, m_DeviceInfo.InternalName);
            m_PanAngleToClock = Settings.GetDeviceSettingBool(Settings.DevSettings.PanAngleToClock, m_DeviceInfo.InternalName);
            m_InvertClockPos = Settings.GetDeviceSettingBool(Settings.DevSettings.InvertPanClockValue, m_DeviceInfo.InternalName);
            m_bFastSerialMode = Settings.GetDeviceSettingBool(Settings.DevSettings.FastSerialMode, m_DeviceInfo.InternalName);
            m_IsDigitalInclination = Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationDigitalDef1, m_DeviceInfo.InternalName);
            m_HasTemperature = Settings.GetDeviceSettingBool(Settings.DevSettings.HasTemperatureDef0, m_DeviceInfo.InternalName);
            m_HasLift = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLift, m_DeviceInfo.InternalName);
            m_PermanentLiftPos = Settings.GetDeviceSettingBool(Settings.DevSettings.LiftPosPermanent, m_DeviceInfo.InternalName);
            m_SimRunningPanPos = Settings.GetDeviceSettingBool(Settings.DevSettings.SimRunningPanPos, m_DeviceInfo.InternalName);
            m_SimRunningTiltPos = Settings.GetDeviceSettingBool(Settings.DevSettings.SimRunningTiltPos, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            // Foreground goes into the high nibble and background is OR-ed into the low nibble;
            // e.g. Yellow (14) on Black (0) translates to 0xc and 0xf, so m_TextColor becomes
            // 0xCF.
            m_TextColor  = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor,   m_DeviceInfo.InternalName)) << 4;
            m_TextColor |= TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor,   m_DeviceInfo.InternalName));
            m_StatusColor  = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.StatusForeColor, m_DeviceInfo.InternalName)) << 4;
            m_StatusColor |= TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName));
            m_ObjectColor  = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName)) << 4;
            m_ObjectColor |= TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName));

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Opens the port, attaches the clsSerial handlers and runs DEInit; the handlers must be
        /// attached first because DEInit waits for a device-ID reply that only cs_evByteArrived can
        /// decode.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            // A re-init closes any existing connection before a new clsSerial is created.
            if (cs != null) Shutdown();

            cs = new clsSerial();

            // A failed port open returns before any handler is attached, so this instance receives
            // no events from that port object.
            if (!cs.Init(m_DeviceInfo.Port, m_bFastSerialMode? 115200 : 9600,
                Parity.None, 8, StopBits.One, Handshake.None, "DE08", cRetryCnt))
            {
                return ReturnCodes.ErrorDeviceInitFailed;
            }
            
            // The colour functions alone can queue 17 object-colour telegrams at once, plus five
            // status-colour ones and samples, so the queue limit must stay well above such bursts.
            cs.MaxQueuedTelegrams = 150;
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;
            cs.evGetTelIDName += cs_evGetTelIDName;

            // On a wrong or silent device the port is closed again and the DEInit error is
            // returned, leaving the instance without a connection.
            ReturnCodes retcode = DEInit();
            if (retcode != ReturnCodes.Success)
            {
                Shutdown_Instance();
                return retcode;
            }

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Closes and releases the serial link; Init_Instance checks cs for null to decide whether
        /// a previous link must be shut down first.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        /// <summary>
        /// Reports which Functions ExecuteFunction_Instance handles; every listed case falls
        /// through to Success and any other function returns ErrorInvalidFunction.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                // OSD
                case Functions.ObjectClear:
                case Functions.TextWrite:
                case Functions.TextErase:
                case Functions.TextWriteTime:
                case Functions.WriteCharset:
                case Functions.TextSetColor:
                case Functions.TextSetBackColor:
                case Functions.StatusLineSetColor:
                case Functions.StatusLineSetBackColor:
                case Functions.ObjectSetColor:
                case Functions.ObjectSetBackColor:
                case Functions.ToggleTextFgColor:
                case Functions.ToggleTextBgColor:
                case Functions.ToggleObjectFgColor:
                case Functions.ToggleObjectBgColor:
                case Functions.ToggleStatusFgColor:
                case Functions.ToggleStatusBgColor:
                case Functions.ToggleTextAllBW:
                case Functions.ToggleTextAllBgOnOff:
                case Functions.ToggleTextBW:
                case Functions.ToggleTextBgOnOff:
                case Functions.SetDefaultColors:
                case Functions.ClrScrShowIDText:
                case Functions.Reinit:
                case Functions.ObjectToggle:
                case Functions.ObjectOnOff:
                case Functions.ObjectSetPos:
                case Functions.MaskWrite:
                case Functions.StatusLineWrite:

                // other commands
                case Functions.SetDistanceUnit:

                case Functions.CorrectDateTime:
                case Functions.SetLiftPosition:
                case Functions.SetViewDirection:

                    return ReturnCodes.Success;
            }
            return ReturnCodes.ErrorInvalidFunction;
        }

        /// <summary>
        /// Dispatches a function call to its handler; i1, i2, i3 and s carry handler-specific
        /// arguments such as 1-based coordinates, colour index, alignment, object ID or text.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(
            Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ObjectClear:
                    return i3 > 0 ? ClearScreen() : ClearScreen(false);
                case Functions.TextWrite:
                    // i1 and i2 are the 1-based column and row; rows 1 to 3 end up on status lines
                    // rather than at a cursor position.
                    return WriteTextXY(i1, i2, i3, s, true);
                case Functions.TextErase:
                    return DeleteTextXY(i1, i2, i3);
                case Functions.TextWriteTime:
                    return WriteTextYTime(i1, i2, s);
                case Functions.MaskWrite:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                case Functions.StatusLineWrite:
                    return WriteOSDStatusLine(s, i1, 4);
                case Functions.WriteCharset:
                    WriteCharset();
                    return ReturnCodes.Success;
                case Functions.TextSetColor:
                    return SetTextColor(i1, true);
                case Functions.TextSetBackColor:
                    return SetTextBackColor(i1, true, false);
                case Functions.StatusLineSetColor:
                    return SetStatusColor(i1, true);
                case Functions.StatusLineSetBackColor:
                    return SetStatusBackColor(i1, true);
                case Functions.ObjectSetColor:
                    return ObjectSetColor(i1, true);
                case Functions.ObjectSetBackColor:
                    return ObjectSetBackColor(i1, true);
                case Functions.ToggleTextFgColor:
                    return ToggleTextFgColor();
                case Functions.ToggleTextBgColor:
                    return ToggleTextBgColor();
                case Functions.ToggleObjectFgColor:
                    return ToggleObjectFgColor();
                case Functions.ToggleObjectBgColor:
                    return ToggleObjectBgColor();
                case Functions.ToggleStatusFgColor:
                    return ToggleStatusFgColor();
                case Functions.ToggleStatusBgColor:
                    return ToggleStatusBgColor();
                case Functions.ToggleTextAllBW:
                    return ToggleTextAllBW();
                case Functions.ToggleTextAllBgOnOff:
                    return ToggleTextAllBgOnOff();
                case Functions.ToggleTextBW:
                    return ToggleTextBW();
                case Functions.ToggleTextBgOnOff:
                    return ToggleTextBgOnOff();
                case Functions.SetDefaultColors:
                    return SetDefaultColors();
                case Functions.ClrScrShowIDText:
                    return ShowIDText();
                case Functions.Reinit:
                    return DEInit();

                // OSD objects
                case Functions.ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);
                case Functions.ObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, i2 != 0);
                case Functions.ObjectSetPos:
                    return ObjectSetPos((OSDObjects)i1, i2, i3);

                // other commands
                case Functions.SetDistanceUnit:
                    // Changes only the application unit; the device side stays in metres as set in
                    // PreInit_Instance.
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                case Functions.CorrectDateTime:
                    return SetDateAndTime();
                case Functions.SetLiftPosition:
                    return SetLiftPosition(i1, i2);
                case Functions.SetViewDirection:
                    // The current pan angle becomes the new zero of the view direction, and
                    // setting the old value to -99999 makes the comparison in
                    // BackgroundTask_Instance see a change and send the overlay on its next tick.
                    m_ViewDirectionOffset = m_valPanPosition;
                    m_ViewDirectionOldVal = -99999;
                    return ReturnCodes.Success;

                default:
                    return ReturnCodes.ErrorInvalidFunction;
            }
        }

        /// <summary>
        /// Reports which values GetValue_Instance can deliver: the common set is always available,
        /// the rest depend on the feature flags read in PreInit_Instance.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                // default values
                case Values.DistanceMain:
                case Values.InclinationValue:
                case Values.InclinationValueDev:
                case Values.ViewDirectionOffset:
                case Values.PanPosition:
                case Values.TiltPosition:
                case Values.PressureValue:
                    return ReturnCodes.Success;
                
                // device specific values
                case Values.CurrentInclinationLScale:
                case Values.CurrentInclinationLOffset:
                    // Scale and offset exist only for the analog inclination sensor, which is read
                    // and written through the 0xb3 and 0xb5 telegrams.
                    return m_IsDigitalInclination ? ReturnCodes.ErrorInvalidFunction : ReturnCodes.Success;
                case Values.ViewDirection:
                    return m_PanAngleToClock ? ReturnCodes.Success : ReturnCodes.ErrorInvalidFunction;
                case Values.DistanceSat:
                    return m_HasSatDistance ? ReturnCodes.Success : ReturnCodes.ErrorInvalidFunction;
                case Values.TemperatureValue:
                    return m_HasTemperature ? ReturnCodes.Success : ReturnCodes.ErrorInvalidFunction;
                case Values.LiftPosition:
                    return m_HasLift ? ReturnCodes.Success : ReturnCodes.ErrorInvalidFunction;
                default:
                    return ReturnCodes.ErrorInvalidFunction;
            }
        }

        /// <summary>
        /// Writable values match the cases in SetValue_Instance: main distance, DistanceSat when
        /// present, and the analog inclination offset.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    return ReturnCodes.Success;
                case Values.CurrentInclinationLOffset:
                    return m_IsDigitalInclination ? ReturnCodes.ErrorInvalidFunction : ReturnCodes.Success;
                case Values.DistanceSat:
                    return m_HasSatDistance ? ReturnCodes.Success : ReturnCodes.ErrorInvalidFunction;
                default:
                    return ReturnCodes.ErrorInvalidFunction;
            }
        }

        /// <summary>
        /// Returns cached values without serial traffic, except for inclination scale and offset,
        /// which are fetched on demand and can block the caller for up to 2 s.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                // Validity of every cached value is just the connection flag: after a timeout the
                // last decoded value is still returned, but flagged invalid.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.DistanceMain:
                        return m_valDistanceMain;
                    case Values.DistanceSat:
                        return m_valDistanceSat;
                    case Values.InclinationValue:
                        return m_valInclination;
                    case Values.InclinationValueDev:
                        return m_valInclination_dev;
                    case Values.TiltPosition:
                        return m_valTiltPosition;
                    case Values.PanPosition:
                        return m_valPanPosition;
                    case Values.ViewDirectionOffset:
                        return m_ViewDirectionOffset;
                    case Values.ViewDirection:
                        // The clock value is computed from the pan angle relative to the offset
                        // stored by SetViewDirection, or 0 when clock mode is off.
                        return m_PanAngleToClock ? AngleToClock(m_valPanPosition - m_ViewDirectionOffset) : 0;
                    case Values.TemperatureValue:
                        return m_valTemperature;
                    case Values.PressureValue:
                        return m_valPressure;
                    case Values.LiftPosition:
                        return m_valLiftPosition;
                }
            }

            // Scale and offset are fetched outside the lock because holding m_locker while waiting
            // would block cs_evByteArrived, which stores the reply under that same lock.
            switch (valueID)
            {
                case Values.CurrentInclinationLScale:
                    return GetIncLScale(out IsValid);
                case Values.CurrentInclinationLOffset:
                    return GetIncLOffset(out IsValid);
                default:
                    // Any other value is reported invalid with the -999999 marker.
                    IsValid = false;
                    return -999999;
            }
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.InclinationValueDev:
                    // Percent after an analog reply, degree after a digital one, and unknown
                    // before the first inclination reply arrives.
                    return m_valInclination_devUnit;
                case Values.PanPosition:
                case Values.TiltPosition:
                case Values.ViewDirectionOffset:
                    return MeasuringUnits.degree;
                case Values.PressureValue:
                    return MeasuringUnits.bar;
                case Values.ViewDirection:
                    return MeasuringUnits.clock;
                case Values.TemperatureValue:
                    return MeasuringUnits.unknown;
                case Values.LiftPosition:
                    return MeasuringUnits.unknown;
                default:
                    return MeasuringUnits.none;
            }
        }

        /// <summary>
        /// Distances go through SetDistance, which converts from the application unit, and the
        /// offset goes through SetIncLOffset; both only queue a telegram.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    return SetDistance(value, false);
                case Values.DistanceSat:
                    return SetDistance(value, true);

                case Values.CurrentInclinationLOffset:
                    return SetIncLOffset(value);

                default:
                    return ReturnCodes.ErrorInvalidFunction;
            }
        }

        /// <summary>
        /// Describes what an OSD object supports; an unlisted object, or one whose feature flag is
        /// off, gets the entry as its constructor left it.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry objEntry = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.Screen:
                case OSDObjects.StatusLine4:
                case OSDObjects.Logo:
                {
                    objEntry.Supported = true;
                    objEntry.CanToggle = true;
                    objEntry.CanOnOff = true;
                    objEntry.CanPosition = false;
                    objEntry.CanToggleContent = false;
                    objEntry.CanFormat = false;
                    break;
                }

                case OSDObjects.DistanceMain:
                case OSDObjects.InclinationValue:
                case OSDObjects.VideoCounter:
                case OSDObjects.PanAngle:
                case OSDObjects.TiltAngle:
                case OSDObjects.Pressure:
                case OSDObjects.Date:
                case OSDObjects.Time:
                {
                    objEntry.Supported = true;
                    objEntry.CanToggle = true;
                    objEntry.CanOnOff = true;
                    objEntry.CanPosition = true;
                    objEntry.CanToggleContent = false;
                    objEntry.CanFormat = false;
                    break;
                }

                case OSDObjects.DistanceSat:
                {
                    // Without DistanceSat support the entry is returned as constructed.
                    if (!m_HasSatDistance)
                        break;

                    objEntry.Supported = true;
                    objEntry.CanToggle = true;
                    objEntry.CanOnOff = true;
                    objEntry.CanPosition = true;
                    objEntry.CanToggleContent = false;
                    objEntry.CanFormat = false;
                    break;
                }

                case OSDObjects.Temperature:
                {
                    if (!m_HasTemperature)
                        break;

                    objEntry.Supported = true;
                    objEntry.CanToggle = true;
                    objEntry.CanOnOff = true;
                    objEntry.CanPosition = true;
                    objEntry.CanToggleContent = false;
                    objEntry.CanFormat = false;
                    break;
                }

                case OSDObjects.PanAngleAsClockValue:
                {
                    if (!m_PanAngleToClock)
                        break;

                    objEntry.Supported = true;
                    objEntry.CanToggle = true;
                    objEntry.CanOnOff = true;
                    objEntry.CanPosition = true;
                    objEntry.CanToggleContent = false;
                    objEntry.CanFormat = false;
                    break;
                }
            }

            return objEntry;
        }

        /// <summary>
        /// Answers capability queries with constants or colour checks; status-line and object
        /// colours use the same tests as text colours, and unknown queries return 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryScreenWidth:
                    return cScreenWidth; // screen width
                case Functions.QueryScreenHeight:
                    return cScreenHeightPAL; // screen height
                case Functions.QueryTextFgColor:
                    // TestTextColor returns 1 for a usable foreground index and 0 otherwise.
                    return TestTextColor(i1);
                case Functions.QueryTextBgColor:
                    return TestTextBackColor(i1);
                case Functions.QueryStatusLineFgColor:
                    return TestTextColor(i1);
                case Functions.QueryStatusLineBgColor:
                    return TestTextBackColor(i1);
                case Functions.QueryObjectFgColor:
                    return TestTextColor(i1);
                case Functions.QueryObjectBgColor:
                    return TestTextBackColor(i1);
                case Functions.QueryDistanceUnits:
                    return 1; // only meters supported = no unit parameter necessary
                case Functions.QueryInclinationType:
                    return 2; // incl in percent
                case Functions.QueryLiftValueType:
                    return 0; // mm
                case Functions.QueryScreenXOffset:
                    return cScreenXOffset; // screen x offset
                default:
                    return 0;
            }
        }

        /// <summary>
        /// BackgroundTask_Instance treats an empty ID as not yet identified; after a wrong-device
        /// reply the ID also carries the note EvaluateVersion appended.
        /// </summary>
        internal override string GetDeviceID()
        {
            return m_DeviceID;
        }

        #endregion

        #region private methods

        // perform device specific init here
        private ReturnCodes DEInit()
        {
            // request device type
            ReturnCodes retrunCode = TryReadDeviceIdWithTimeout();
            // A device that sends no usable ID within 2 s aborts init with ErrorDeviceNotConnected
            // before anything else is queued.
            if (retrunCode != ReturnCodes.Success)
                return retrunCode;
            // A device of another type gets its ID text and the wrong-device note on screen, and
            // init then fails with ErrorWrongDevice.
            if (m_DevType != IpekOSDDevices.DE08)
            {
                Stopwatch sw = StartNew();
                m_DisableBackgroundTask = true;
                ShowIDText();
                // Waits up to 2 s, polling every 10 ms, for the queue to drain so the ID text is
                // sent before Init_Instance closes the port on the returned error.
                while ((cs.TelegramsInQueue > 0) &&
                       (sw.ElapsedMilliseconds < 2000)) Sleep(10);
                return ReturnCodes.ErrorWrongDevice;
            }

            // main initialization
            CursorOff();
            // Init sequence for a matching device: cursor and insert mode off, clock overlay off,
            // then colours from settings; these only queue telegrams, so Success means queued, not
            // acknowledged.
            InsertModeOff();

            // disable clock position overlay
            ObjectOnOff(OSDObjects.PanAngleAsClockValue, false);

            // setup defaults for colors
            SetDefaultColors();

            return ReturnCodes.Success;
        }

        // show device ID info
        private ReturnCodes ShowIDText()
        {
            // Tabs become spaces and each newline-separated part of the device ID goes on its own
            // row from row 1, followed by rows for the parsed type and version.
            string[] lines = m_DeviceID.Replace( '\t', ' ').Split('\n');
            int           i = 1;

            ClearScreen();

            foreach (string line in lines)
                WriteTextXY(1, i++, 0, line, false);

            WriteTextXY(1, i++, 0, "device type: " + m_DevType, false);
            WriteTextXY(1, i, 0, "device version: V" + m_DevVersion, false);

            return ReturnCodes.Success;
        }

        // clear screen
        private ReturnCodes ClearScreen()
        {
            if (!m_PermanentStatLines)
            {
                // disable status lines
                ObjectOnOff(OSDObjects.StatusLine1, false);
                ObjectOnOff(OSDObjects.StatusLine2, false);
                ObjectOnOff(OSDObjects.StatusLine3, false);
            }

            // delete status line 
            WriteOSDStatusLine("", 0, 1);
            WriteOSDStatusLine("", 0, 2);
            WriteOSDStatusLine("", 0, 3);

            // clear screen
            byte[] tel = new byte[] { STX, 0x88, 0x00, 0x00, 0x00, ETX };

            // Telegram ID 0x88 = 136 is the ClearScreen entry in commandNames.
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x88, m_TelNo++);

            return ReturnCodes.Success;
        }

        // write text to screen
        private ReturnCodes WriteTextXY(int X, int Y,
            int colormix, string Text, bool ConvertCharset)
        {
            // Converts 1-based coordinates to device coordinates and clamps negatives to 0, so
            // caller columns 0 and 1 both land in device column 0.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            if (X < 0)
                X = 0;

            if (Y < 0)
                Y = 0;


            // Device rows 0 to 2 are the status lines and are handled separately; from row 3 on,
            // text is placed with a cursor-position telegram followed by the raw text.
            if (Y >= 3)
            {
                // Cursor-position command 0x62 in group 2 with two data bytes X and Y; coordinates
                // above 255 wrap in the byte cast.
                byte[] tel1 = { STX, 0x62, 0x02, 0x02, 0x00, (byte)X, (byte)Y, ETX };

                cs.AddTelegramToQueue(tel1, cTimeoutACK, 0, 0x262, m_TelNo++);

                // The text is sent unframed, without STX or ETX, under ID 0xEEEE with both
                // timeouts 0; commandNames has no such entry, so it logs as "- n.a. -".
                byte[] tel2 = m_encoding.GetBytes(Text);
                cs.AddTelegramToQueue(tel2, 0, 0, 0xEEEE, m_TelNo++);
            }
            else
            {
                if (!m_PermanentStatLines)
                {
                    switch (Y)
                    {
                        case 0:
                            ObjectOnOff(OSDObjects.StatusLine1, true);
                            break;
                        case 1:
                            ObjectOnOff(OSDObjects.StatusLine2, true);
                            break;
                        case 2:
                            ObjectOnOff(OSDObjects.StatusLine3, true);
                            break;
                    }
                }

                // The column is emulated by prefixing X spaces, and the whole line is rewritten,
                // so any other text on that status line is replaced.
                WriteOSDStatusLine(new string(' ', X) + Text, 0, Y + 1);
            }

            return ReturnCodes.Success;
        }

        // delete text
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Erases by writing Length spaces on a transparent background (index 16), then
            // restores the previous background index; neither change is saved, and isTemporary
            // keeps the sample text away.
            int orgTextBgColor = m_TextBackColor;
            SetTextBackColor(16, false, true); // transparent

            WriteTextXY(X, Y, 0, new string(' ', Length), false);
            SetTextBackColor(orgTextBgColor, false, true);

            return ReturnCodes.Success;
        }

        // writes one status line at the bottom of the screen
        private ReturnCodes WriteOSDStatusLine(string Text, int Alignment, int Y)
        {
            // cut overlength strings
            if (Text.Length > cScreenWidth)
                Text = Text.Substring(0, cScreenWidth);

            // align text correctly
            switch (Alignment)
            {
                case 0: // left justified
                    break;
                case 1: // right justified
                    // Right alignment pads on the left up to 50 characters; the text is already
                    // cut to at most 50, so the count is not negative.
                    Text = new string(' ', cScreenWidth - Text.Length) + Text;
                    break;
                case 2: // centered
                    // Centring puts half the free space on the left, rounded down; e.g. 11
                    // characters get 19 leading spaces and the padding below adds 20 trailing
                    // ones.
                    Text = new string(' ', (cScreenWidth - Text.Length) / 2) + Text;
                    break;
            }

            // fill with spaces to erase old content
            if (Text.Length < cScreenWidth)
                Text += new string(' ', cScreenWidth - Text.Length);


            // send status line tel
            int bytelen = m_encoding.GetByteCount(Text);
            byte[] header = new byte[] { STX, 0x90, 0x02, (byte)(bytelen + 1), 0x00, (byte)Y };
            byte[] trailer = { ETX };

            byte[] buf = ToByteArray(header, Text, trailer, m_encoding);

            cs.AddTelegramToQueue(buf, cTimeoutACK, 0, 0x290, m_TelNo++);

            return ReturnCodes.Success;
        }

        // set text foreground color
        private ReturnCodes SetTextColor(int colorIndex, bool saveInSettings)
        {
            // Stores the raw index, optionally persists it, then replaces only the high nibble of
            // m_TextColor so the current background is kept, e.g. 0x1F with Red (0xa) becomes
            // 0xAF.
            m_TextForeColor = colorIndex;

            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName);

            colorIndex = TranslateColor(colorIndex);
            m_TextColor = ((m_TextColor & 0x0f) | (colorIndex << 4));

            // Text-attribute command 0x92 in group 2 with one data byte, the packed colour.
            byte[] tel = { STX, 0x92, 0x02, 1, 0x00, (byte)m_TextColor, ETX };

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x292, m_TelNo++);

            // Writes the sample 12345 at caller position 10,10, a positioned row, each time the
            // text foreground changes.
            WriteTextXY(10, 10, 0, "12345", false);

            return ReturnCodes.Success;
        }

        // set text background color
        private ReturnCodes SetTextBackColor(int colorIndex, bool saveInSettings, bool isTemporary)
        {
            m_TextBackColor = colorIndex;

            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, colorIndex, m_DeviceInfo.InternalName);

            colorIndex = TranslateColor(colorIndex);
            // Keeps the foreground nibble and replaces the low nibble; index 16 translates to 0,
            // e.g. 0xAF becomes 0xA0.
            m_TextColor = (m_TextColor & 0xf0) | colorIndex;

            byte[] tel = { STX, 0x92, 0x02, 1, 0x00, (byte)m_TextColor, ETX };

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x292, m_TelNo++);

            // isTemporary suppresses the sample, which DeleteTextXY relies on so its erase and
            // restore do not write 12345 on screen.
            if (!isTemporary)
                WriteTextXY(10, 10, 0, "12345", false);

            return ReturnCodes.Success;
        }

        // set status line color
        private ReturnCodes SetStatusColor(int colorIndex, bool saveInSettings)
        {
            m_StatusForeColor = colorIndex;

            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.StatusForeColor, colorIndex, m_DeviceInfo.InternalName);

            colorIndex = TranslateColor(colorIndex);
            // Same nibble packing as the text colours, applied to m_StatusColor.
            m_StatusColor = ((m_StatusColor & 0x0f) | (colorIndex << 4));

            // Status-colour command 0x99 in group 2 with two data bytes, the line index at offset
            // 5 and the colour; the loop sends it for indices 0 to 4, five telegrams per change.
            byte[] tel = { STX, 0x99, 0x02, 2, 0x00, 0, (byte)m_StatusColor, ETX };

            for (byte y = 0; y <= 4; y++)
            {
                tel[5] = y;
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x299, m_TelNo++);
            }


            // The sample goes to caller row 1, device row 0, which switches StatusLine1 on and
            // writes nine spaces plus 12345 there.
            WriteTextXY(10, 1, 0, "12345", false);

            return ReturnCodes.Success;
        }

        // set status line background color
        private ReturnCodes SetStatusBackColor(int colorIndex, bool saveInSettings)
        {
            m_StatusBackColor = colorIndex;

            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.StatusBackColor, colorIndex, m_DeviceInfo.InternalName);

            colorIndex = TranslateColor(colorIndex);
            m_StatusColor = (m_StatusColor & 0xf0) | colorIndex;

            byte[] tel = { STX, 0x99, 0x02, 2, 0x00, 0, (byte)m_StatusColor, ETX };

            for (byte y = 0; y <= 4; y++)
            {
                tel[5] = y;
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x299, m_TelNo++);
            }

            WriteTextXY(10, 1, 0, "12345", false);

            return ReturnCodes.Success;
        }

        // increase text fg color index
        private ReturnCodes ToggleTextFgColor()
        {
            // Foreground indices cycle 0 to 15, e.g. 15 wraps to 0, and the new index is saved to
            // settings.
            m_TextForeColor = ++m_TextForeColor % 16;
            return SetTextColor(m_TextForeColor, true);
        }

        // increase text bg color index
        private ReturnCodes ToggleTextBgColor()
        {
            // Background indices cycle 0 to 16, including 16 for transparent, then wrap to 0.
            m_TextBackColor = ++m_TextBackColor % 17;
            return SetTextBackColor(m_TextBackColor, true, false);
        }

        // increase object fg color index
        private ReturnCodes ToggleObjectFgColor()
        {
            m_ObjectForeColor = ++m_ObjectForeColor % 16;
            return ObjectSetColor(m_ObjectForeColor, true);
        }

        // increase object bg color index
        private ReturnCodes ToggleObjectBgColor()
        {
            m_ObjectBackColor = ++m_ObjectBackColor % 17;
            return ObjectSetBackColor(m_ObjectBackColor, true);
        }

        // increase status fg color index
        private ReturnCodes ToggleStatusFgColor()
        {
            m_StatusForeColor = ++m_StatusForeColor % 16;
            return SetStatusColor(m_StatusForeColor, true);
        }

        // increase status bg color index
        private ReturnCodes ToggleStatusBgColor()
        {
            m_StatusBackColor = ++m_StatusBackColor % 17;
            return SetStatusBackColor(m_StatusBackColor, true);
        }

        /// <summary>
        /// Sets text, status and object colours to black and white, chosen from the text foreground
        /// alone: index 0 gives 15 on 0, any other gives 0 on 15. Transparent backgrounds (16) stay
        /// transparent and nothing is saved.
        /// </summary>
        private ReturnCodes ToggleTextAllBW()
        {
            // special test mode: set all to white/black
            int TextColor = m_TextForeColor == 0 ? 15 : 0;
            int BgColor = m_TextForeColor == 0 ? 0 : 15;
            // Marks both text and objects as black/white, so the background on/off toggles restore
            // a contrasting background instead of the stored one.
            m_textIsBW = true;
            m_objectIsBW = true;

            SetTextColor(TextColor, false);
            SetStatusColor(TextColor, false);
            ObjectSetColor(TextColor, false);

            if (m_TextBackColor <= 15)
                SetTextBackColor(BgColor, false, false);

            if (m_StatusBackColor <= 15)
                SetStatusBackColor(BgColor, false);

            if (m_ObjectBackColor <= 15)
                ObjectSetBackColor(BgColor, false);

            return ReturnCodes.Success;
        }

        // toggle between default colors and transparent bg
        private ReturnCodes ToggleTextAllBgOnOff()
        {
            // if text bg is not transparent make all transparent, else set all back to default
            if (m_TextBackColor != 16)
            {
                // Any non-transparent text background switches all three backgrounds to 16, even
                // if status or object backgrounds had other values.
                m_TextBackColor = 16;
                m_StatusBackColor = 16;
                m_ObjectBackColor = 16;
            }
            else
            {
                // On restore, black/white mode gives each background the contrast of its
                // foreground (foreground 0 gives 15, any other gives 0); otherwise the stored
                // settings are used.
                if (m_textIsBW)
                {
                    m_TextBackColor = m_TextForeColor == 0 ? 15 : 0;
                    m_StatusBackColor = m_StatusForeColor == 0 ? 15 : 0;
                }
                else
                {
                    m_TextBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                    m_StatusBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
                }

                if (m_objectIsBW)
                    m_ObjectBackColor = m_ObjectForeColor == 0 ? 15 : 0;
                else
                    m_ObjectBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);

                // A stored setting of 16 would leave the background transparent, so a contrast is
                // picked from the foreground brightness: below 0.5 gives 15, otherwise 0.
                if (m_TextBackColor == 16)
                    m_TextBackColor = (byte)(ConsoleColor2Color(m_TextForeColor).GetBrightness() < 0.5 ? 15 : 0);

                if (m_StatusBackColor == 16)
                    m_StatusBackColor = (byte)(ConsoleColor2Color(m_StatusForeColor).GetBrightness() < 0.5 ? 15 : 0);

                if (m_ObjectBackColor == 16)
                    m_ObjectBackColor = (byte)(ConsoleColor2Color(m_ObjectForeColor).GetBrightness() < 0.5 ? 15 : 0);
            }

            // All three backgrounds are sent without saving, so the stored colours survive the
            // toggle.
            SetTextBackColor(m_TextBackColor, false, false);
            SetStatusBackColor(m_StatusBackColor, false);
            ObjectSetBackColor(m_ObjectBackColor, false);

            return ReturnCodes.Success;
        }

        // toggle between default and mono-colors
        private ReturnCodes ToggleTextBW()
        {
            // special test mode: set all to white/black
           
            int TextColor = m_TextForeColor == 0 ? 15 : 0;
            // Like ToggleTextAllBW but limited to text and status line; object colours and
            // m_objectIsBW are left as they are.
            int BgColor   = m_TextForeColor == 0  ? 0 : 15;
            m_textIsBW = true;

            SetTextColor(TextColor, false);
            SetStatusColor(TextColor, false);

            if (m_TextBackColor <= 15)
                SetTextBackColor(BgColor, false, false);

            if (m_StatusBackColor <= 15)
                SetStatusBackColor(BgColor, false);

            return ReturnCodes.Success;
        }

        // toggle between default colors and transparent bg
        private ReturnCodes ToggleTextBgOnOff()
        {
            // if text bg is not transparent make all transparent, else set all back to default
            if (m_TextBackColor != 16)
            {
                // Like ToggleTextAllBgOnOff but for text and status backgrounds only; the object
                // background keeps its value.
                m_TextBackColor = 16;
                m_StatusBackColor = 16;
            }
            else
            {
                if (m_textIsBW)
                {
                    m_TextBackColor = m_TextForeColor   == 0 ? 15 : 0;
                    m_StatusBackColor = m_StatusForeColor == 0 ? 15 : 0;
                }
                else
                {
                    m_TextBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                    m_StatusBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
                }

                if (m_TextBackColor == 16)
                    m_TextBackColor = (byte)(ConsoleColor2Color(m_TextForeColor).GetBrightness() < 0.5 ? 15 : 0);

                if (m_StatusBackColor == 16)
                    m_StatusBackColor = (byte)(ConsoleColor2Color(m_StatusForeColor).GetBrightness() < 0.5 ? 15 : 0);
            }

            SetTextBackColor(m_TextBackColor, false, false);
            SetStatusBackColor(m_StatusBackColor, false);

            return ReturnCodes.Success;
        }

        // set all color values to default
        private ReturnCodes SetDefaultColors()
        {
            // Leaves the black/white modes and reloads all six colour indices from settings,
            // queuing every colour telegram again; the text and status changes also write their
            // 12345 samples.
            m_textIsBW = false;
            m_objectIsBW = false;
        
            int colorIndex = Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);
            SetTextColor(colorIndex, false);

            colorIndex = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            SetTextBackColor(colorIndex, false, false);

            colorIndex = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusForeColor, m_DeviceInfo.InternalName);
            SetStatusColor(colorIndex, false);

            colorIndex = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
            SetStatusBackColor(colorIndex, false);

            colorIndex = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName);
            ObjectSetColor(colorIndex, false);

            colorIndex = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            ObjectSetBackColor(colorIndex, false);

            return ReturnCodes.Success;
        }

        // toggle osd object
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // Flips the cached state and lets ObjectOnOff send the command and store it; an object
            // without a case gets false, and ObjectOnOff rejects that object with
            // ErrorOSDIsUnsupported.
            bool newState;

            switch (obj)
            {
                case OSDObjects.Screen:
                    newState = !m_StateScreen;
                    break;
                case OSDObjects.DistanceMain:
                    newState = !m_StateDistMain;
                    break;
                case OSDObjects.DistanceSat:
                    newState = !m_StateDistSat;
                    break;

                case OSDObjects.InclinationValue:
                    newState = !m_StateInclination;
                    break;

                case OSDObjects.Date:
                    newState = !m_StateDate;
                    break;
                case OSDObjects.Time:
                    newState = !m_StateTime;
                    break;
                case OSDObjects.StatusLine1:
                    newState = !m_StateStatusline1;
                    break;
                case OSDObjects.StatusLine2:
                    newState = !m_StateStatusline2;
                    break;
                case OSDObjects.StatusLine3:
                    newState = !m_StateStatusline3;
                    break;
                case OSDObjects.StatusLine4:
                    newState = !m_StateStatusline4;
                    break;
                case OSDObjects.VideoCounter:
                    newState = !m_StateVideoCounter;
                    break;

                case OSDObjects.PanAngle:
                    newState = !m_StatePanAngle;
                    break;
                case OSDObjects.PanAngleAsClockValue:
                    newState = !m_StatePanAngleAsClock;
                    break;
                case OSDObjects.TiltAngle:
                    newState = !m_StateTiltAngle;
                    break;
                case OSDObjects.Logo:
                    newState = !m_StateLogo;
                    break;

                case OSDObjects.Temperature:
                    newState = !m_StateTemperature;
                    break;
                case OSDObjects.Pressure:
                    newState = !m_StatePressure;
                    break;

                default:
                    newState = false;
                    break;
            }

            return ObjectOnOff(obj, newState);
        }

        // turn osd object on or off
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            // Each object has one command byte to switch it on and another to switch it off, sent
            // as a zero-length group-0 telegram whose ID is the command byte; close, when set, is
            // a second command sent right after.
            byte open  = 0; // open  Tel/0
            byte close = 0; // close Tel/0

            switch (obj)
            {
                // master switch
                case OSDObjects.Screen:
                    open = bState ? (byte)0x80 : (byte)0x81;
                    m_StateScreen = bState;
                    break;

                case OSDObjects.DistanceMain:
                    open = bState ? (byte)0x30 : (byte)0x31;
                    m_StateDistMain = bState;
                    break;
                case OSDObjects.DistanceSat:
                    // Without DistanceSat support open stays 0, so the method returns
                    // ErrorOSDIsUnsupported below and m_StateDistSat is not changed.
                    if (!m_HasSatDistance)
                        break;
                    open = bState ? (byte)0x36 : (byte)0x37;
                    m_StateDistSat = bState;
                    break;

                case OSDObjects.InclinationValue:
                    // Analog and digital inclination displays have separate commands; switching
                    // one on also queues the off command of the other (0xfd or 0xc1), so only one
                    // of them stays shown.
                    if (!m_IsDigitalInclination)
                    {
                        open = bState ? (byte)0xc0 : (byte)0xc1;
                        if (bState)
                            close = 0xfd;
                    }
                    else
                    {
                        open = bState ? (byte)0xfc : (byte)0xfd;
                        if (bState)
                            close = 0xc1;
                    }
                    m_StateInclination = bState;
                    break;

                case OSDObjects.Date:
                    open = bState ? (byte)0x40 : (byte)0x41;
                    m_StateDate = bState;
                    break;
                case OSDObjects.Time:
                    open = bState ? (byte)0x50 : (byte)0x51;
                    m_StateTime = bState;
                    break;
                case OSDObjects.StatusLine1:
                    open = bState ? (byte)0x90 : (byte)0x91;
                    m_StateStatusline1 = bState;
                    break;
                case OSDObjects.StatusLine2:
                    open = bState ? (byte)0x93 : (byte)0x94;
                    m_StateStatusline2 = bState;
                    break;
                case OSDObjects.StatusLine3:
                    open = bState ? (byte)0x96 : (byte)0x97;
                    m_StateStatusline3 = bState;
                    break;
                case OSDObjects.StatusLine4:
                    open = bState ? (byte)0x99 : (byte)0x9a;
                    m_StateStatusline4 = bState;
                    break;
                case OSDObjects.VideoCounter:
                    open = bState ? (byte)0x70 : (byte)0x71;
                    m_StateVideoCounter = bState;
                    break;

                case OSDObjects.PanAngle:
                    open = bState ? (byte)0xf0 : (byte)0xf1;
                    m_StatePanAngle = bState;
                    break;
                case OSDObjects.PanAngleAsClockValue:
                    open = bState ? (byte)0xb0 : (byte)0xb1;
                    m_StatePanAngleAsClock = bState;
                    break;
                case OSDObjects.TiltAngle:
                    open = bState ? (byte)0xf3 : (byte)0xf4;
                    m_StateTiltAngle = bState;
                    break;
                case OSDObjects.Logo:
                    // For most objects the off code is the on code plus 1; the logo pair is the
                    // other way round.
                    open = bState ? (byte)0x15 : (byte)0x14;
                    m_StateLogo = bState;
                    break;
                case OSDObjects.Temperature:
                    open = bState ? (byte)0xda : (byte)0xdb;
                    m_StateTemperature = bState;
                    break;
                case OSDObjects.Pressure:
                    open = bState ? (byte)0xf9 : (byte)0xfa;
                    m_StatePressure = bState;
                    break;

                default:
                    return ReturnCodes.ErrorOSDIsUnsupported;
            }

            // Zero-length telegram: STX, command, group 0, length bytes 0 and 0, ETX.
            byte[] tel = { STX, open, 0x00, 0x00, 0x00, ETX };

            // open is still 0 only in the DistanceSat case without support; every other case sets
            // a command.
            if (open != 0)
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, open, m_TelNo++);
            else
                return ReturnCodes.ErrorOSDIsUnsupported;

            if (close != 0)
            {
                // The second telegram differs only in the command byte, and its ID is the close
                // code.
                tel[1] = close;
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, close, m_TelNo++);
            }

            return ReturnCodes.Success;
        }

        // set position of an OSD object
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            // Positions an object with its position command in group 2, telegram ID pos + 512;
            // coordinates are shifted to 0-based but not clamped here.
            byte pos = 0; // set Tel
            X += cScreenXOffset;
            Y += cScreenYOffset;


            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    pos = 0x32;
                    break;
                case OSDObjects.DistanceSat:
                    // DistanceSat, like the clock value below, is positioned only when its feature
                    // is on; otherwise pos stays 0 and the call returns ErrorOSDIsUnsupported.
                    if (m_HasSatDistance)
                        pos = 0x38;
                    break;
                case OSDObjects.InclinationValue:
                    // Digital inclination is positioned with 0xfc and analog with 0xb2; the analog
                    // form needs the three-byte frame below.
                    pos = m_IsDigitalInclination ? (byte)0xfc : (byte)0xb2;
                    break;
                case OSDObjects.Date:
                    pos = 0x42;
                    break;
                case OSDObjects.Time:
                    pos = 0x52;
                    break;
                case OSDObjects.VideoCounter:
                    pos = 0x72;
                    break;
                case OSDObjects.PanAngleAsClockValue:
                    if (m_PanAngleToClock)
                        pos = 0xA2;
                    break;
                case OSDObjects.PanAngle:
                    // Pan, tilt, pressure and digital inclination use the same byte as their on
                    // command, but in group 2 with coordinates instead of group 0 without data.
                    pos = 0xF0;
                    break;
                case OSDObjects.TiltAngle:
                    pos = 0xf3;
                    break;

                case OSDObjects.Temperature:
                    pos = 0xfb;
                    break;
                case OSDObjects.Pressure:
                    pos = 0xf9;
                    break;

                default:
                    return ReturnCodes.ErrorOSDIsUnsupported;
            }

            if (obj != OSDObjects.InclinationValue || m_IsDigitalInclination)
            {
                // Two data bytes X and Y, e.g. caller position 5,3 is sent as 4,2.
                byte[] tel = { STX, pos, 0x02, 0x02, 0x00, (byte)X, (byte)Y, ETX };

                if (pos != 0)
                    cs.AddTelegramToQueue(tel, cTimeoutACK, 0, pos + 512, m_TelNo++);
                else
                    return ReturnCodes.ErrorOSDIsUnsupported;
            }
            else
            {
                // Analog inclination takes three data bytes: a leading 0 followed by X and Y.
                byte[] tel = { STX, pos, 0x02, 0x03, 0x00, 0x00, (byte)X, (byte)Y, ETX };

                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, pos + 512, m_TelNo++);
            }
            return ReturnCodes.Success;
        }

        // set color for osd object
        private ReturnCodes ObjectSetColor(int colorIndex, bool saveInSettings)
        {
            // Same nibble packing as the text colours, applied to m_ObjectColor; no sample text is
            // written for objects.
            m_ObjectForeColor = colorIndex;

            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectForeColor, colorIndex, m_DeviceInfo.InternalName);

            colorIndex = TranslateColor(colorIndex);
            m_ObjectColor = ((m_ObjectColor & 0x0f) | (colorIndex << 4));

            // Object-colour command 0xe5 in group 2 with an object index and the colour; the loop
            // sends it for indices 0x00 to 0x10, 17 telegrams per change, logged under ID 0x2e5.
            byte[] tel = { STX, 0xe5, 0x02, 0x02, 0x00, 0x00, (byte)m_ObjectColor, ETX };

            for (byte y = 0x00; y <= 0x10; y++)
            {
                tel[5] = y;
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0xe5 + 512, m_TelNo++);
            }

            return ReturnCodes.Success;
        }

        // set background color for osd object
        private ReturnCodes ObjectSetBackColor(int colorIndex, bool saveInSettings)
        {
            m_ObjectBackColor = colorIndex;

            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, colorIndex, m_DeviceInfo.InternalName);

            colorIndex = TranslateColor(colorIndex);
            m_ObjectColor = (m_ObjectColor & 0xf0) | colorIndex;

            byte[] tel = { STX, 0xe5, 0x02, 0x02, 0x00, 0x00, (byte)m_ObjectColor, ETX };

            for (byte y = 0x00; y <= 0x10; y++)
            {
                tel[5] = y;
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0xe5 + 512, m_TelNo++);
            }

            return ReturnCodes.Success;
        }

        // set distance value
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // DistanceSat on a device without it is rejected before anything is queued.
            if (isSatDistance && !m_HasSatDistance)
                return ReturnCodes.ErrorInvalidFunction;

            AdjustDistanceFromAppUnit(ref newDistance);

            // The distance, converted to the device unit, is sent as a 4-byte float with
            // BitConverter's bytes reversed, matching how replies are reversed before decoding; on
            // a little-endian host 1.5f is 00 00 C0 3F and goes out as 3F C0 00 00.
            byte[] distbytes = BitConverter.GetBytes((float)newDistance);
            // Uses the same command bytes as the on commands of the two distance objects, but in
            // group 2 with data.
            int    open = isSatDistance ? 0x36 : 0x30;

            byte[] tel = { STX, (byte)open, 0x02, 0x04, 0x00, distbytes[3], distbytes[2], distbytes[1], distbytes[0], ETX };

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, open + 512, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Sends a frame-counter value as hours, minutes and seconds plus a 0 byte; TimeSpan.Hours
        /// drops whole days, so 90061 s (1 day 1 h 1 min 1 s) is sent as 1, 1, 1.
        /// </summary>
        private ReturnCodes SetVideoCounter(double seconds)
        {
            TimeSpan timeCnt = FromSeconds(seconds);

            byte[] tel = { STX, 0x70, 0x02, 0x04, 0x00, (byte)timeCnt.Hours,
                (byte)timeCnt.Minutes, (byte)timeCnt.Seconds, 0x00, ETX };
            
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x270, m_TelNo++);

            return ReturnCodes.Success;

        }

        // correct date and time to current
        private ReturnCodes SetDateAndTime()
        {
            // Queues the current local time with command 0x50 and then the date with 0x40, both in
            // group 2 with four data bytes.
            DateTime tm = DateTime.Now;
            
            byte[] tel = { STX, 0x50, 0x02, 0x04, 0x00, 
                (byte)tm.Hour, (byte)tm.Minute, (byte)tm.Second, (byte)tm.Second, ETX };

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x250, m_TelNo++);

            // The date carries day, month, then the year split into century and remainder, e.g.
            // year 1234 is sent as 12 and 34.
            tel = new byte[]  { STX, 0x40, 0x02, 0x04, 0x00, 
                (byte)tm.Day, (byte)tm.Month, (byte)(tm.Year / 100), (byte)(tm.Year % 100), ETX };

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x240, m_TelNo++);

            return ReturnCodes.Success;
        }

        // disable cursor
        private ReturnCodes CursorOff()
        {
            // Zero-length command; its ID 0x61 = 97 is the CursorOff entry in commandNames, as
            // 0x64 = 100 is InsertOff below.
            byte[] txdata = { STX, 0x61, 0x00, 0x00, 0x00, ETX };

            cs.AddTelegramToQueue(txdata, cTimeoutACK, 0, 0x61, m_TelNo++);

            return ReturnCodes.Success;
        }

        // disable insert mode
        private ReturnCodes InsertModeOff()
        {
            byte[] txdata = { STX, 0x64, 0x00, 0x00, 0x00, ETX };

            cs.AddTelegramToQueue(txdata, cTimeoutACK, 0, 0x64, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Writes a lift offset only when it differs from the offset last reported in a 0x5a reply,
        /// then always writes the target position; cs_evTelegramSent pauses 500 ms once the offset
        /// telegram is sent.
        /// </summary>
        private ReturnCodes SetLiftPosition(int liftPos, int liftOffset)
        {
            byte[] ba;
            byte[] tel; 

            // write lift offset
            if (m_LiftOffsetIn != liftOffset)
            {
                m_LiftOffsetOut = liftOffset;
                // Integers go out in BitConverter order, unlike the reversed floats; on a
                // little-endian host 300 is sent as 2C 01 00 00.
                ba = BitConverter.GetBytes(liftOffset);

                tel = new byte[] { STX, 0x5B, 0x02, 0x04, 0x00, ba[0], ba[1], ba[2], ba[3], ETX };
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x25B, m_TelNo++);
            }

            // read lift offset
            ba = BitConverter.GetBytes(liftPos);
            // Position command 0x5A in group 2, the same command byte that BackgroundTask_Instance
            // uses in group 1 to query position and offset.
            tel = new byte[] { STX, 0x5A, 0x02, 0x04, 0x00, ba[0], ba[1], ba[2], ba[3], ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x25A, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Sends the clock value of pan minus the view-direction offset as a reversed-order float
        /// with command 0xA0 in group 2; BackgroundTask_Instance calls it whenever the pan angle
        /// has changed.
        /// </summary>
        private ReturnCodes UpdateViewDirection()
        {
            // 0xA0 - set view direction overlay
            byte[] dirbytes = BitConverter.GetBytes((float)AngleToClock(m_valPanPosition - m_ViewDirectionOffset));
            byte[] tel = { STX, 0xA0, 0x02, 0x04, 0x00, dirbytes[3], dirbytes[2], dirbytes[1], dirbytes[0], ETX };

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x2A0, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Foreground index 6 (ConsoleColor.DarkYellow, which TranslateColor does not map) and
        /// indices of 16 or higher are reported as unusable.
        /// </summary>
        private int TestTextColor(int i1)
        {
            return i1 == 6 || i1 >= 16 ? 0 : 1;
        }

        /// <summary>
        /// Background also allows 16 for transparent; 6 and indices of 17 or higher are unusable.
        /// </summary>
        private int TestTextBackColor(int i1)
        {
            return i1 == 6 || i1 >= 17 ? 0 : 1;
        }

        /// <summary>
        /// Maps a ConsoleColor index to the device's 4-bit colour code; 16 gives 0, used here for a
        /// transparent background, and any unmapped index, including DarkYellow and negatives,
        /// gives 0xf, the same code as Black.
        /// </summary>
        private int TranslateColor(int ColorIndex)
        {
            switch ((ConsoleColor)ColorIndex)
            {
                case ConsoleColor.Black:
                    return 0xf;
                case ConsoleColor.DarkBlue:
                    return 0x5;
                case ConsoleColor.Blue:
                    return 0xd;
                case ConsoleColor.DarkGreen:
                    return 0x3;
                case ConsoleColor.Green:
                    return 0xb;
                case ConsoleColor.DarkCyan:
                    return 0x4;
                case ConsoleColor.Cyan:
                    return 0x7;
                case ConsoleColor.DarkRed:
                    return 0x2;
                case ConsoleColor.Red:
                    return 0xa;
                case ConsoleColor.DarkMagenta:
                    return 0x6;
                case ConsoleColor.Magenta:
                    return 0xe;
                case ConsoleColor.Yellow:
                    return 0xc;
                case ConsoleColor.Gray:
                    return 0x9;
                case ConsoleColor.DarkGray:
                    return 0x8;
                case ConsoleColor.White:
                    return 0x1;
                default:
                    return ColorIndex == 16 ? (byte) 0x0 : (byte) 0xf;
            }
        }

        // retuns a clock value [0..12[ from an angle [-180..180[ with 0deg = down
        private int AngleToClock(float angle)
        {
            // Inversion mirrors the angle and shifts it by 1 degree; one wrap brings it into
            // -180..180. Angles from -190 to -16 use (angle + 375) / 30, others (angle + 15) / 30,
            // truncated toward zero, so each hour spans 30 degrees centred on a multiple of 30: 0
            // gives 15/30 = 0, 90 gives 105/30 = 3, -90 gives 285/30 = 9, -16 gives 359/30 = 11,
            // 180 gives 195/30 = 6. For inputs within ±540 results run 0 to 11.
            if (m_InvertClockPos)
                angle = -angle - 1;

            // avoid overrange
            if (angle < -180)
                angle += 360;
            else if (angle > 180)
                angle -= 360;

            // values between -190 and -16 are -190=0.00 -185=1 ... -17=11.99
            if (angle >= -190 && angle <= -16)
                return (int)((angle + 375) / 30.0);

            // other values are 11.99=-16.999 0=0.000 0.99=+14.9999
            return (int)((angle + 15) / 30);
        }

        // get incl scale
        private double GetIncLScale(out bool IsValid)
        {
            // Presets the scale to the -999999 marker, queries it with 0xb3 in group 1, then polls
            // every 10 ms for up to 2 s until cs_evByteArrived overwrites the marker; digital
            // inclination returns the marker as invalid without a query, a timeout returns 0 as
            // invalid.
            m_valInclinationLScale = -999999;

            if (m_IsDigitalInclination)
            {
                IsValid = false;
                return m_valInclinationLScale;
            }

            // One data byte 0 follows the command; the reply is decoded only when its first data
            // byte is 0.
            byte[] tel = { STX, 0xb3, 0x01, 0x01, 0x00, 0x00, ETX };
            cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1b3, m_TelNo++);

            Stopwatch timeout = new Stopwatch();
            timeout.Start();

            // Busy-waits on the calling thread, so GetValue_Instance blocks for up to 2 s per
            // scale request.
            while ((m_valInclinationLScale == -999999) &&
                     (timeout.ElapsedMilliseconds < 2000))
                Sleep(10);

            if (m_valInclinationLScale == -999999)
            {
                IsValid = false;
                return 0;
            }

            IsValid = true;

            return m_valInclinationLScale;
        }

        // get incl offset
        private double GetIncLOffset(out bool IsValid)
        {
            // Same request-and-wait pattern as GetIncLScale, using 0xb5 in group 1 and the integer
            // offset field.
            m_valInclinationLOffset = -999999;

            if (m_IsDigitalInclination)
            {
                IsValid = false;
                return m_valInclinationLOffset;
            }

            byte[] tel = { STX, 0xb5, 0x01, 0x01, 0x00, 0x00, ETX };
            cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1b5, m_TelNo++);

            Stopwatch timeout = new Stopwatch();
            timeout.Start();

            while ((m_valInclinationLOffset == -999999) &&
                   (timeout.ElapsedMilliseconds < 2000))
                Sleep(10);

            if (m_valInclinationLOffset == -999999)
            {
                IsValid = false;
                return 0;
            }

            IsValid = true;

            return m_valInclinationLOffset;
        }

        // set incl offset
        private ReturnCodes SetIncLOffset(double newOffset)
        {
            // 0xb5 - set inc offset
            byte[] lofs = BitConverter.GetBytes((int)newOffset);
            // 0xb5 in group 2 with three data bytes: 0, then the low and high byte of the offset
            // truncated to int; only 16 bits are sent, so 300.7 becomes 300 (2C 01) and 70000
            // arrives as 4464.
            byte[] tel = { STX, 0xb5, 0x02, 0x03, 0x00, 0x00, lofs[0], lofs[1], ETX };

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x2b5, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Resets the type, asks for the device ID with 0xff in group 1 and waits up to 2 s,
        /// polling every 10 ms, for EvaluateVersion to set a known type; a reply that parses to
        /// unknown also ends in ErrorDeviceNotConnected.
        /// </summary>
        private ReturnCodes TryReadDeviceIdWithTimeout()
        {
            // request device type
            m_DevType = IpekOSDDevices.unknown;
            byte[] tel = { STX, 0xff, 0x01, 0x00, 0x00, ETX };
            cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1ff, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, Category, CLASS_NAME, "ReadVersion", "Query version information");

            // wait until device id is received
            Stopwatch timeout = StartNew();
            while (m_DevType == IpekOSDDevices.unknown &&
                   timeout.ElapsedMilliseconds < 2000) Sleep(10);

            return m_DevType == IpekOSDDevices.unknown ? ReturnCodes.ErrorDeviceNotConnected : ReturnCodes.Success;
        }

        #endregion

        #region internal background task

        /// <summary>
        /// Each value has its own next-due tick, and a query is queued once unchecked(TickCount -
        /// timer) turns positive; with a timer of int.MaxValue - 100 and a wrapped tick of
        /// int.MinValue + 50 the difference is 151, so schedules survive the wrap.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Until a device ID has been decoded, only the ID query is repeated every
                // cVersionQueryTime.
                if (m_DeviceID.Length == 0 && unchecked(TickCount - m_GetVersionTimer) > 0)
                {
                    // 0x01 - request device info & version
                    m_GetVersionTimer = TickCount + cVersionQueryTime;
                    byte[] tel = { STX, 0xff, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1ff, m_TelNo++);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, Category, CLASS_NAME, "BackgrundTask", "Query version information");
                }

                // avoid further processing while device hasn't been initialized yet
                if (m_DeviceID.Length == 0)
                    return;

                // Main distance is the only sensor query not gated on m_ConnectionFlag, so after a
                // timeout has cleared the flag its replies are what set the flag again and
                // re-enable the other queries.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // 0x30 - request distance main
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] tel = { STX, 0x30, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x130, m_TelNo++);
                }

                // The timer is rescheduled whether or not the feature exists, and only the
                // telegram depends on m_HasSatDistance; lift and temperature below follow the same
                // pattern.
                if (unchecked(TickCount - m_GetDistSatTimer) > 0 && m_ConnectionFlag)
                {
                    // 0x36 - request distance sat
                    m_GetDistSatTimer = TickCount + cDistSatQueryTime;
                    if (m_HasSatDistance)
                    {
                        byte[] tel = { STX, 0x36, 0x01, 0x00, 0x00, ETX };
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x136, m_TelNo++);
                    }
                }

                if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetInclinationLTimer = TickCount + cInclinationQueryTime;
                    // Digital sensors are queried with 0xfb; analog ones with 0xb1 and one data
                    // byte 0, logged under 0x1b10 = 6928, the "query inclination analog" entry.
                    if (m_IsDigitalInclination)
                    {
                        byte[] tel = { STX, 0xfb, 0x01, 0x00, 0x00, ETX };
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1fb, m_TelNo++);
                    }
                    else
                    {
                        // inclination angle also available via 0xb1
                        byte[] tel = { STX, 0xb1, 0x01, 0x01, 0x00, 0x00, ETX };
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1b10, m_TelNo++);
                    }
                }

                if (unchecked(TickCount - m_GetTiltPositionTimer) > 0 && m_ConnectionFlag)
                {
                    // 0xf3 - request tilt position
                    m_GetTiltPositionTimer = TickCount + cTiltPositionQueryTime;
                    byte[] tel = { STX, 0xf3, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1f3, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetPanPositionTimer) > 0 && m_ConnectionFlag)
                {
                    // 0xf0 - request pan position
                    m_GetPanPositionTimer = TickCount + cPanPositionQueryTime;
                    byte[] tel = { STX, 0xf0, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1f0, m_TelNo++);
                }

                // update view direction value
                if (m_PanAngleToClock && m_ViewDirectionOldVal != m_valPanPosition)
                {
                    // Not tied to a timer: the overlay is resent on any tick after the pan angle
                    // changed, and only the pan value is remembered, so a new offset is shown only
                    // because SetViewDirection resets m_ViewDirectionOldVal.
                    UpdateViewDirection();
                    m_ViewDirectionOldVal = m_valPanPosition;
                }

                if (unchecked(TickCount - m_GetPressureTimer) > 0 && m_ConnectionFlag)
                {
                    // 0xf9 - request pressure
                    m_GetPressureTimer = TickCount + cPressureQueryTime;
                    byte[] tel = { STX, 0xf9, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1f9, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetLiftPositionTimer) > 0 && m_ConnectionFlag)
                {
                    // 0x5a - request lift position
                    m_GetLiftPositionTimer = TickCount + cLiftPosQueryTime;
                    if (m_HasLift)
                    {
                        byte[] tel = { STX, 0x5a, 0x01, 0x00, 0x00, ETX };
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x15a, m_TelNo++);
                    }
                }

                if (unchecked(TickCount - m_GetTemperatureTimer) > 0 && m_ConnectionFlag)
                {
                    // 0xf5 - request temperature
                    m_GetTemperatureTimer = TickCount + cTemperatureQueryTime;
                    if (m_HasTemperature)
                    {
                        byte[] tel = { STX, 0xf5, 0x01, 0x00, 0x00, ETX };
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1f5, m_TelNo++);
                    }
                }

                // update video counter value
                if (m_StateVideoCounter && m_ConnectionFlag)
                {
                    // Frame counter from the application side; a changed value is sent as a
                    // video-counter time and remembered, so an unchanged value is not resent.
                    double val = m_ValvaRiaCOMM.GetValue(Values.FrameCounter, out bool _);
                    if (m_LastVCRCounter != val)
                    {
                        SetVideoCounter(val);
                        m_LastVCRCounter = val;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from one tick are logged and not passed on to the caller.
                clsLogging.WriteException(Category, CLASS_NAME, "BackgrundTask", "", e);
            }
        }

        #endregion

        
        #region internal event handler

        // return telegramm name for logging
        private string cs_evGetTelIDName(int TelegramID)
        {
            // IDs without an entry, such as the status-line and colour telegrams, log as "- n.a.
            // -".
            return !commandNames.ContainsKey(TelegramID) ? "- n.a. -" : commandNames[TelegramID];
        }

        // time out event
        private void cs_evTimeout()
        {
            // count timeouts
            m_Timeouts++;

            // set connection flag to false
            lock (m_locker) m_ConnectionFlag = false;

            // return to init state
            m_RecState = 0;
        }

        // telegram sent event
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Only the lift-offset write (ID 0x25B) pauses, inside the event handler, delaying the
            // handler's return by 500 ms; SetLiftPosition queues the position telegram after it.
            if (TelegramID == 0x25B)
            {
                // sleep for 500ms to enable offset shift
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.DevNavDebug, Category, CLASS_NAME, "cs_evTelegramSent",
                    "new lift offset sent. Sleeping 500ms; " + m_LiftOffsetOut); 
                Sleep(500);
            }
            // Starts the response-time measurement that is logged when the next reply frame
            // completes.
            m_ResponseTimer.Restart();
        }

        // new telegram received
        private void cs_evByteArrived(byte bin)
        {
            // Byte-wise reply parser: STX, command, group, length low, length high, that many data
            // bytes, ETX; state 0 also takes lone ACK/NACK bytes, and cs_evTimeout resets the
            // state to 0 so a partial frame is dropped.
            switch (m_RecState)
            {
                // wait for new telegram
                case 0:
                    switch (bin)
                    {
                        case ACK:
                            cs.ACKFound = true;
                            // A lone ACK is enough to mark the connection as up again.
                            m_ConnectionFlag = true;
                            break;

                        case NACK:
                            cs.NACKFound = true;
                            break;

                        case STX:
                            m_RecState = 1;
                            break;
                    }

                    break;


                // telegram started
                case 1: // cmd
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;

                case 2: // grp
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;

                case 3: // data len low byte
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;

                case 4: // data len high byte
                    // The length is low byte first, e.g. bytes 05 00 give 5 and 00 01 give 256.
                    m_RecDataLen |= (bin << 8);
                    m_RecIndex = 0;
                    // A zero-length reply skips the data state and goes straight to the ETX check.
                    m_RecState = m_RecDataLen == 0 ? 6 : 5;
                    break;

                case 5: // read data + ETX
                    // Replies must announce at most 120 data bytes, the size of m_RecData.
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;

                    if (m_RecIndex == m_RecDataLen)
                        m_RecState = 6;
                    break;

                // finish
                case 6:
                    // A frame whose last byte is not ETX is discarded without decoding, but still
                    // ends the pending response below.
                    if (bin == ETX)
                    {
                        m_ConnectionFlag = true;

                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, Category, CLASS_NAME, "cs_evByteArrived", 
                                "response time: " + m_ResponseTimer.ElapsedMilliseconds + ", cmd: 0x" + m_RecCmd.ToString("X"));

                        // Decoding runs under m_locker so GetValue_Instance does not read a value
                        // while it is being written; the group byte is not checked, so replies are
                        // matched by command byte alone.
                        lock (m_locker)
                            switch (m_RecCmd)
                            {
                                // distance main
                                case 0x30:
                                    // Four-byte floats arrive in the opposite byte order to what
                                    // BitConverter.ToSingle reads on a little-endian host, so data
                                    // bytes 0..3 are copied into bb as 3..0.
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valDistanceMain = BitConverter.ToSingle(bb, 0);
                                    // Converted in place from the device's metres to the
                                    // application unit, so the cache holds application units.
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;

                                // distance sat
                                case 0x36:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valDistanceSat = BitConverter.ToSingle(bb, 0);
                                    AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                    break;

                                // inclination angle (analog)
                                case 0xb1:
                                    // Analog replies start with a status byte; the float in bytes
                                    // 1..4 is used only when that byte is 0, otherwise the
                                    // previous value stays.
                                    if (m_RecData[0] == 0)
                                    {
                                        bb[0] = m_RecData[4];
                                        bb[1] = m_RecData[3];
                                        bb[2] = m_RecData[2];
                                        bb[3] = m_RecData[1];
                                        m_valInclination_dev = BitConverter.ToSingle(bb, 0);
                                        // The analog value is already percent, so the display
                                        // value and the device value are the same.
                                        m_valInclination = m_valInclination_dev;
                                        m_valInclination_devUnit = MeasuringUnits.percent;
                                    }

                                    break;


                                // inclination angle scale
                                case 0xb3:
                                    if (m_RecData[0] == 0)
                                    {
                                        bb[0] = m_RecData[4];
                                        bb[1] = m_RecData[3];
                                        bb[2] = m_RecData[2];
                                        bb[3] = m_RecData[1];
                                        m_valInclinationLScale = BitConverter.ToSingle(bb, 0);
                                        clsLogging.WriteForcedMsg(Info, Category, CLASS_NAME, "cs_evByteArrived", 
                                            "inc scale: " + m_valInclinationLScale);
                                    }

                                    break;

                                // inclination angle offset
                                case 0xb5:
                                    // The offset is a 16-bit unsigned value after a leading byte,
                                    // so it can never equal the -999999 marker GetIncLOffset waits
                                    // on.
                                    m_valInclinationLOffset = m_RecData[1] + (m_RecData[2] << 8);
                                    clsLogging.WriteForcedMsg(Info, Category, CLASS_NAME, "cs_evByteArrived",
                                        "inc offset: " + m_valInclinationLOffset);
                                    break;
                                
                                // inclination angle
                                case 0xfb:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valInclination_dev = BitConverter.ToSingle(bb, 0);
                                    // The digital sensor reports degrees; the display value is the
                                    // slope in percent, tan(angle) * 100, e.g. 45 degrees gives
                                    // 100 and 5 degrees about 8.75.
                                    m_valInclination = Math.Tan(m_valInclination_dev * (Math.PI / 180.0)) * 100;
                                    m_valInclination_devUnit = MeasuringUnits.degree;
                                    break;

                                case 0x5a:
                                    // Position and offset are each 16-bit values, low byte first;
                                    // the offset is what SetLiftPosition compares against.
                                    m_valLiftPosition = m_RecData[0] + (m_RecData[1] << 8);
                                    m_LiftOffsetIn    = m_RecData[2] + (m_RecData[3] << 8);
                                    break;

                                case 0xf5:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valTemperature = BitConverter.ToSingle(bb, 0);
                                    break;

                                // pan value
                                case 0xf0:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    // In simulation mode the reply only triggers a step of the
                                    // cached pan angle; the received bytes are ignored.
                                    if (m_SimRunningPanPos)
                                    {
                                        m_valPanPosition += 3;
                                        if (m_valPanPosition >= 180)
                                            m_valPanPosition = -180;
                                    }
                                    else
                                    {
                                        m_valPanPosition = BitConverter.ToSingle(bb, 0);

                                        // Values above 32000 are shifted down by 65535, e.g. 65000
                                        // becomes -535.
                                        if (m_valPanPosition > 32000)
                                            m_valPanPosition -= 65535;
                                    }

                                    break;

                                // tilt value
                                case 0xf3:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    if (m_SimRunningTiltPos)
                                    {
                                        m_valTiltPosition += 2;
                                        if (m_valTiltPosition >= 100)
                                            m_valTiltPosition = -100;
                                    }
                                    else
                                    {
                                        m_valTiltPosition = BitConverter.ToSingle(bb, 0);

                                        if (m_valTiltPosition > 32000)
                                            m_valTiltPosition -= 65535;
                                    }

                                    break;

                                case 0xf9:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valPressure = BitConverter.ToSingle(bb, 0);
                                    break;

                                // get software id
                                case 0xff:
                                    // The ID text is decoded from every data byte but the last,
                                    // then parsed into type and version, which ends the wait in
                                    // TryReadDeviceIdWithTimeout.
                                    m_DeviceID = m_encoding.GetString(m_RecData, 0, m_RecDataLen - 1);
                                    clsLogging.WriteForcedMsg(Info, Category, CLASS_NAME, "cs_evByteArrived",
                                        "Software ID: " + m_DeviceID);
                                    EvaluateVersion();
                                    break;


                                default:
                                    clsLogging.WriteForcedMsg( Error, Category, CLASS_NAME, "cs_evByteArrived",
                                        "Unknown data arrived: " + $"{m_RecCmd,2:X}");
                                    break;
                            }
                    }

                    // everytime a new telegram arrived
                    cs.ResponseFound = true;
                    // Each finished frame, decoded or not, marks a response as found and returns
                    // the parser to idle.
                    m_RecState = 0;
                    break;

                // An out-of-range state resets the parser to idle.
                default:
                    m_RecState = 0;
                    break;
            }
        }

        #endregion

        // evaluate version info (empty or !DE08)
        private void EvaluateVersion()
        {
            // Fills m_DevType and m_DevVersion from the ID text.
            EvaluateIpekOSDDevice(m_DeviceID, out m_DevType, out m_DevVersion);
            // A recognised type other than the expected one logs a warning and appends a note to
            // the ID text, which ShowIDText puts on screen before DEInit fails with
            // ErrorWrongDevice; an unknown type also lands in the default branch but leaves
            // TryReadDeviceIdWithTimeout waiting until its timeout.
            switch (m_DevType)
            {
                case IpekOSDDevices.DE08:
                    break;

                case IpekOSDDevices.DE03SW:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, Category, 
                        CLASS_NAME, "EvaluateVersion",
                        "Device is DE03SW. Change device setting");

                    m_DeviceID += "\nWrong device! Change to DE03SW";
                    break;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, Category, 
                        CLASS_NAME, "EvaluateVersion",
                        "Device is DCX/VisionControl. Change device setting");

                    m_DeviceID += "\nWrong device! Change to DCX/VisionControl";
                    break;
            }
        }
    }
}
