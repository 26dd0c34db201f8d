/*
 * Drives a serial on-screen display device: it turns the host's generic function, value and
 * OSD-object requests into short byte telegrams queued on the serial object cs, and decodes
 * replies one byte at a time. Every sender builds its telegrams under m_lockerSend and numbers
 * each with m_TelNo. The serial layer reports each sent telegram ID, and cs_evByteArrived uses the
 * last one to pick the reply length and parser. Decoded values, status and field configuration are
 * kept in fields guarded by m_locker. BackgroundTask_Instance polls measurements on per-value
 * intervals and stops polling while communication is blocked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Threading;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using TORLATIX.Tech;
using System.Diagnostics;
using System.Windows.Forms;


namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Implements the DeviceBase *_Instance hooks and the OSD keyboard control interface.
    /// OSDKeyboardControl passes this instance to a dialog as my_Device. Setup runs in order:
    /// PreInit_Instance loads settings, then Init_Instance opens the port and runs DEInit.
    /// </summary>
    class Device_SperingUCDE : DeviceBase, UI.IOSDKeyboardControlInterface
    {
        /// <summary>
        /// Guards the decoded measurement fields, m_ConnectionFlag and m_CommunicationBlocked. The
        /// receive handler writes them under this lock, and GetValue_Instance and cs_evTimeout take
        /// it too, so a reader never sees a value and its validity flag from different moments.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Keeps each multi-telegram sequence (prefix byte, command byte, payload) contiguous in
        /// the serial queue and keeps m_TelNo++ consistent across threads. C# locks are re-entrant
        /// on one thread, so DEInit can call RequestStatus and ReadObjectConfig while it already
        /// holds this lock.
        /// </summary>
        private readonly object m_lockerSend = new object();
        private const string CLASS_NAME = "Device_SperingUCDE";
        #region Spering constants
        /// <summary>
        /// The device text grid is 40 columns by 25 rows, reported through QueryFeature_Instance.
        /// </summary>
        private const int cScreenWidth = 40;
        private const int cScreenHeight = 25;
        /// <summary>
        /// Converts the host's 1-based coordinates to the device's 0-based ones, so a host X of 1
        /// becomes column 0. WriteTextXY and ObjectSetPos both apply these offsets.
        /// </summary>
        private const int cScreenXOffset = -1;//(because field "-" can not be written)
        private const int cScreenYOffset = -1;//(because field "-" can not be written)

        /// <summary>
        /// Timeouts in milliseconds. The acknowledge timeouts go in the second argument of
        /// AddTelegramToQueue, for telegrams that expect only an acknowledge byte; cTimeoutResponse
        /// goes in the third, for telegrams whose reply carries data. License transfers use the
        /// longer cTimeoutACKlic of 3000 ms.
        /// </summary>
        private const int cTimeoutACK = 1000;
        private const int cTimeoutACKlic = 3000;
        private const int cTimeoutResponse = 1500;
        private const int cRetryCnt = 0;
        /// <summary>
        /// Field-configuration reads pass these larger values. The polling loop in ReadObjectConfig
        /// waits about 10 s in total, the same as their 5000 + 5000 sum.
        /// </summary>
        private const int cTimeoutACKReadObjectConfig = 5000;
        private const int cTimeoutResponseReadObjectConfig = 5000;
        private const int cTimeoutReadObjectConfig = cTimeoutACKReadObjectConfig + cTimeoutResponseReadObjectConfig;

        /// <summary>
        /// Polling intervals in milliseconds. After each query BackgroundTask_Instance sets the
        /// matching timer to TickCount plus the interval. For example, main distance is asked every
        /// 250 ms. The 2000 ms pressure interval also paces the recovery attempts while
        /// communication is blocked.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cDistSatQueryTime = 350;
        private const int cInclinationLQueryTime = 300;
        private const int cInclinationTQueryTime = 400;
        private const int cTemperatureQueryTime = 1000;
        private const int cPressureQueryTime = 2000;
        private const int cFixDataQueryTime = 1000;
        private const int cPanQueryTime = 600;
        /// <summary>
        /// Number of device field slots. DEInit, ObjectSetColor, ObjectSetBackColor and
        /// TestingOSDObjects loop over indices 0 to 15. The status decoder also uses this constant
        /// as a byte index (16) into the reply.
        /// </summary>
        private const int cDeviceOSDObjectCnt = 16;
        /// <summary>
        /// Carriage return. cs_evByteArrived checks for the same byte value, written there as a
        /// literal, and treats it as the acknowledge mark.
        /// </summary>
        private const byte CR = 0x0D;

        /// <summary>
        /// Receive buffer filled by cs_evByteArrived from index 0. The longest reply length the
        /// handler sets is 30 bytes, for status, so 120 bytes leaves room.
        /// </summary>
        private byte[] m_RecData = new byte[120];

        /// <summary>
        /// Running unique number passed as the last argument of every queued telegram. It is
        /// incremented inside m_lockerSend blocks, so numbers follow queue order.
        /// </summary>
        private int m_TelNo = 0;
        /// <summary>
        /// Receiver state: 0 waits for the first byte of an acknowledge or a reply, and 1 collects
        /// reply bytes until m_RecDataLen is reached.
        /// </summary>
        private int m_RecState = 0;
        private int m_RecDataLen = 0;
        private int m_RecDataIndex = 0;
        /// <summary>
        /// ID of the most recently sent telegram, as reported by cs_evTelegramSent. The receiver
        /// chooses reply length and parser from this value alone, so a reply is read as belonging
        /// to whatever telegram went out last.
        /// </summary>
        private int m_LastTelIDSent = 0;
        /// <summary>
        /// Restarted on every sent telegram.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Latest decoded values in application units, written by the receive handler under
        /// m_locker. A reply that cannot be parsed sets the matching value to 0.0.
        /// </summary>
        private double m_valDistanceMain;
        private double m_valDistanceSat;
        private double m_valInclinationL;
        private double m_valTemperature;
        private double m_valPan;
        private double m_valRotate;
        private double m_valPressure;
        /// <summary>
        /// Identification string built from the status reply (version, serial number, license bits)
        /// and returned by GetDeviceID. While it is empty, the background task keeps asking for
        /// status once per cFixDataQueryTime.
        /// </summary>
        private String m_VersionInfo = "";

        /// <summary>
        /// Per-read handshake flag. ReadObjectConfig clears it and then polls it, and the receive
        /// handler sets it once the 8 bytes of a field configuration have been copied into
        /// m_StatusFieldConfig.
        /// </summary>
        private bool m_StatusFieldConfigValid = false;
        /// <summary>
        /// Working copy of one field's 8-byte configuration, shared by the read, modify and write
        /// methods. The logging code reads it as follows: byte 0 bit 7 is active and bits 0-4 the
        /// field number; byte 1 bits 0-5 the line; byte 2 the column; byte 3 the length; byte 4 the
        /// colors; bits 3-7 of byte 5 the status lines.
        /// </summary>
        private byte[] m_StatusFieldConfig = new byte[8];
        /// <summary>
        /// Snapshot of every slot's configuration taken by DEInit. OSDObject2FieldIdx searches it
        /// to find which slot holds a given field.
        /// </summary>
        private byte[][] m_AllStatusFieldConfig = new byte[cDeviceOSDObjectCnt][];
        /// <summary>
        /// Whole-table flag, unlike m_StatusFieldConfigValid, which covers one read. DEInit sets it
        /// true before reading the 16 slots and false at the first timeout, and OSDObject2FieldIdx
        /// refuses lookups while it is false.
        /// </summary>
        private bool StatusFieldConfigValid = false;

        /// <summary>
        /// Tick value at which each poll is next due. All start at 0, so the first background tick
        /// finds every enabled query overdue and sends it.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private int m_GetDistSatTimer = 0;
        private int m_GetInclinationTimer = 0;
        private int m_GetTemperatureTimer = 0;
        private int m_GetPressureTimer = 0;
        private int m_FixDataQueryTime = 0;
        private int m_GetPanTimer = 0;

        /// <summary>
        /// While true, BackgroundTask_Instance skips all measurement polling and only sends a
        /// recovery telegram plus a status request every 2000 ms. A serial timeout, a license
        /// transfer or a zero license byte sets it, and decoding a status reply clears it.
        /// </summary>
        private bool m_CommunicationBlocked = false;
        /// <summary>
        /// License byte from the last status reply. Zero makes the background task clear the
        /// connection flag and block communication. It starts at 0, so polling begins only after a
        /// status reply with license bits has been decoded.
        /// </summary>
        private int m_ValidLicenses = 0;
        /// <summary>
        /// Cached on/off state of each OSD object, all false at start and written only by
        /// ObjectOnOff. ObjectToggleNew sends the inverse of the cached value, so the first toggle
        /// of an object always sends "on".
        /// </summary>
        private bool m_StateDistMain;
        private bool m_StateDistSat;
        private bool m_StateInclinationL;
        private bool m_StateInclinationT;
        private bool m_StateDate;
        private bool m_StateTime;
        private bool m_StatePan;
        private bool m_StateTilt;
        private bool m_StatePressure;
        private bool m_StateVideoCounter;
        private bool m_StatePhotoCounter;
        private bool m_StateLogo;
        private bool m_StateStatusline1;
        private bool m_StateStatusline2;
        private bool m_StateStatusline3;
        private bool m_StateStatusline4;
        #endregion

        #region Program Variables
        /// <summary>
        /// Feature flags read from device settings in PreInit_Instance. They decide which values
        /// CheckValue_Instance and GetValue_Instance report, which objects CheckObject_Instance
        /// lists, and which queries the background task sends.
        /// </summary>
        private bool m_HasLatDistance = false;
        private bool m_HasInclinationL = false;
        /// <summary>
        /// Selects the inclination query form and the reply length (5 bytes when true, 7 when
        /// false). CheckObject_Instance also requires it before it offers AppInclinationLon.
        /// </summary>
        private bool m_AlternateInclination = false;
        /// <summary>
        /// When true, the decoded inclination is converted from degrees to percent slope in the
        /// receive handler.
        /// </summary>
        private bool m_InclinationUnitIsDegree = false;
        private bool m_HasInclinationT = false;
        private bool m_HasTemperature = false;
        private bool m_HasPan = false;
        private bool m_HasTilt = false;
        private bool m_HasPressure = false;
        private bool m_HasVideoCounter = false;
        private bool m_HasPhotoCounter = false;
        private bool m_HasLogo = false;
        /// <summary>
        /// Read from the TestFlag setting. Together with m_HasPan it enables pan and rotate polling
        /// and the Pan and Rotate values.
        /// </summary>
        private bool m_ReadOtherData = false;
        private bool m_Logging = false;
        private bool m_LoggingBK = false;
        /// <summary>
        /// Chooses between the two object-control paths: true uses ObjectToggleNew and ObjectOnOff,
        /// false uses the one-byte ObjectToggle and refuses ObjectOnOff.
        /// </summary>
        private bool m_NewObjectHandling = true;
        /// <summary>
        /// Gates object positioning and object colors: ObjectSetPos, ObjectSetColor and
        /// ObjectSetBackColor return E_func_not_supp while it is false.
        /// </summary>
        private bool m_ExtendedObjectControl = false;
        /// <summary>
        /// Color fields hold ConsoleColor numbers, plus 16 and 17, which TranslateColor maps to
        /// device codes 8 and 9. The background toggles use 16 as their "background off" value.
        /// </summary>
        private int m_TextForeColor;
        private int m_TextBackColor;
        /// <summary>
        /// Set by the black/white toggles and cleared by SetDefaultColors. While set, turning a
        /// background back on picks black or white opposite the foreground instead of reloading the
        /// saved setting.
        /// </summary>
        private bool m_textIsBW = false;
        private bool m_objectIsBW = false;
        private int m_ObjectBackColor;
        private int m_ObjectForeColor;
        private int m_StatusBackColor;
        #endregion

        #region DeviceBase Overrides
        /// <summary>
        /// Loads all per-device settings before Init_Instance opens the port. Code page 850 becomes
        /// the encoding for all text sent and all numeric replies decoded. The last three settings
        /// are unboxed with (bool), so each stored value must be a bool or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.GetEncoding(850);

            m_TextForeColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);
            m_TextBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            m_ObjectForeColor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName);
            m_ObjectBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            m_StatusBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
            m_HasLatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0, m_DeviceInfo.InternalName);
            m_HasInclinationL = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationLDef0, m_DeviceInfo.InternalName);
            m_InclinationUnitIsDegree = Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationUnitIsDegreeDef0, m_DeviceInfo.InternalName);
            m_AlternateInclination = Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationDigitalDef0, m_DeviceInfo.InternalName);
            m_HasInclinationT = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationTDef0, m_DeviceInfo.InternalName);
            m_HasTemperature = Settings.GetDeviceSettingBool(Settings.DevSettings.HasTemperatureDef0, m_DeviceInfo.InternalName);
            m_HasPan = Settings.GetDeviceSettingBool(Settings.DevSettings.HasPanDef0, m_DeviceInfo.InternalName);
            m_HasTilt = Settings.GetDeviceSettingBool(Settings.DevSettings.HasTiltDef0, m_DeviceInfo.InternalName);
            m_HasPressure = Settings.GetDeviceSettingBool(Settings.DevSettings.HasPressureDef0, m_DeviceInfo.InternalName);
            m_HasVideoCounter = Settings.GetDeviceSettingBool(Settings.DevSettings.HasVideoCounterDef0, m_DeviceInfo.InternalName);
            m_HasPhotoCounter = Settings.GetDeviceSettingBool(Settings.DevSettings.HasPhotoCounterDef0, m_DeviceInfo.InternalName);
            m_HasLogo = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLogoDef0, m_DeviceInfo.InternalName);

            m_ExtendedObjectControl = Settings.GetDeviceSettingBool(Settings.DevSettings.ExtendedOSDObjectControl, m_DeviceInfo.InternalName);

            m_ReadOtherData = (bool)Settings.GetDeviceSetting(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName);
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Reopens the port: an existing serial object is shut down first, so a second Init does
        /// not leave two objects on the port. The handlers are attached before DEInit because
        /// DEInit blocks waiting for field-configuration replies that only cs_evByteArrived can
        /// deliver. If the port cannot be opened, the result is E_no_resource.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
                Shutdown();

            cs = new clsSerial();
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Vrb, clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "last change: 2018-10-25");
            // 19200 baud, 8 data bits, no parity, one stop bit, with RTS/CTS handshake.
            bool retVal = cs.Init(m_DeviceInfo.Port, 19200, Parity.None, 8, StopBits.One, Handshake.RequestToSend, "SperingUCDE", 0);
            if (retVal == false)
                return ReturnCodes.E_no_resource;

            // Caps the serial queue at 150 telegrams. One poll round can queue many telegrams,
            // since most queries take three.
            cs.MaxQueuedTelegrams = 150;

            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // DEInit runs the reset and reads the field table on the calling thread. Its result is
            // not checked, so Init_Instance returns S_ok once the port is open.
            DEInit();
            return ReturnCodes.S_ok;
        }
        /// <summary>
        /// Closes the port and drops the reference. Init_Instance creates a new serial object, so
        /// closing here is final for this one.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();

            cs = null;
        }

        /// <summary>
        /// Answers only from the function ID and the two flags, without talking to the device. The
        /// object position and object color functions depend on m_ExtendedObjectControl, and
        /// ObjectOnOff depends on m_NewObjectHandling.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.Confirm:
                case Functions.ClearScreen:
                case Functions.WriteMask:
                case Functions.TextOutXY:
                case Functions.TextOutX:
                case Functions.DeleteTextXY:
                case Functions.CharsetAdjust:
                case Functions.SetTextColor:
                case Functions.SetTextBackColor:
                case Functions.SetBackColor:
                case Functions.TestPatternToggle:
                case Functions.ToggleAllBW:
                case Functions.ToggleAllBgOnOff:
                case Functions.ToggleTextBW:
                case Functions.ToggleTextBgOnOff:
                case Functions.SetColorsToDefault:
                case Functions.OSDKeyboardControl:
                case Functions.ObjectToggle:
                case Functions.SendLicenseCode:
                case Functions.Reserved1:
                case Functions.SetAppDistanceUnit:
                case Functions.Test1:
                case Functions.Test2:
                    {
                        return ReturnCodes.S_ok;
                    }
                case Functions.ObjectSetPos:
                case Functions.ObjectSetColor:
                case Functions.ObjectSetBackColor:
                    {
                        if (m_ExtendedObjectControl)//not supported for older devices (no downward compatibility)
                            return ReturnCodes.S_ok;
                        else
                            return ReturnCodes.E_func_not_supp;
                    }
                case Functions.ObjectOnOff:
                    {
                        if (m_NewObjectHandling)
                            return ReturnCodes.S_ok;
                        else
                            return ReturnCodes.E_func_not_supp;
                    }
                case Functions.SetDateTime:
                    {
                        return ReturnCodes.S_ok;
                    }
                default:
                    {
                        return ReturnCodes.E_func_not_supp;
                    }
            }
        }

        /// <summary>
        /// Dispatches a host function to a private method. The meaning of i1, i2, i3 and s depends
        /// on the function: TextOutXY uses X, Y, colormix and the text; ObjectToggle and
        /// ObjectOnOff cast i1 to OSDObjects; the color setters take i1 as a color index. Unknown
        /// IDs return E_func_not_supp.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes retVal = ReturnCodes.E_func_not_supp;

            switch (functionID)
            {
                case Functions.ClearScreen:
                {
                    // A positive i3 selects the parameterless ClearScreen, which queues the single
                    // clear byte. Zero or a negative value calls the one-argument overload with
                    // false.
                    if (i3 > 0)
                        retVal = ClearScreen();
                    else
                        retVal = ClearScreen(false);
                    break;
                }
                case Functions.TextOutXY:
                {
                    retVal = WriteTextXY(i1, i2, i3, s, true);
                    break;
                }
                case Functions.DeleteTextXY:
                {
                    retVal = DeleteTextXY(i1, i2, i3);
                    break;
                }
                case Functions.TextOutX:
                {
                    retVal = WriteTextYTime(i1, i2, s);
                    break;
                }
                case Functions.WriteMask:
                {
                    retVal = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                }
                case Functions.CharsetAdjust:
                {
                    WriteCharset();
                    retVal = ReturnCodes.S_ok;
                    break;
                }
                case Functions.SetTextColor:
                {
                    retVal = SetTextColor(i1, true);
                    break;
                }
                case Functions.SetTextBackColor:
                {
                    retVal = SetTextBackColor(i1, true, true);
                    break;
                }
                case Functions.SetBackColor:
                {
                    retVal = SetStatusBackColor(i1, true);
                    break;
                }
                case Functions.ToggleAllBW:
                {
                    retVal = ToggleTextAllBW();
                    break;
                }
                case Functions.ToggleAllBgOnOff:
                {
                    retVal = ToggleTextAllBgOnOff();
                    break;
                }
                case Functions.ToggleTextBW:
                {
                    retVal = ToggleTextBW();
                    break;
                }
                case Functions.ToggleTextBgOnOff:
                {
                    retVal = ToggleTextBgOnOff();
                    break;
                }
                case Functions.SetColorsToDefault:
                {
                    retVal = SetDefaultColors();
                    break;
                }
                case Functions.TestPatternToggle:
                {
                    retVal = ShowIDText();
                    break;
                }
                case Functions.Confirm:
                {
                    retVal = ConfirmMessage();
                    break;
                }
                case Functions.ObjectToggle:
                {
                    // The same host function goes through either the cached-state path or the
                    // older one-byte toggle, depending on m_NewObjectHandling.
                    if (m_NewObjectHandling)
                        retVal = ObjectToggleNew((OSDObjects)i1);
                    else
                        retVal = ObjectToggle((OSDObjects)i1);
                    break;
                }
                case Functions.ObjectOnOff:
                {
                    // Any nonzero i2 means "on". Without the new object handling the request is
                    // refused, matching CheckFunction_Instance.
                    if (m_NewObjectHandling)
                        retVal = ObjectOnOff((OSDObjects)i1, i2 != 0);
                    else
                        retVal = ReturnCodes.E_func_not_supp;
                    break;
                }
                case Functions.ObjectSetPos:
                {
                    retVal = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;
                }
                case Functions.ObjectSetColor:
                {
                    retVal = ObjectSetColor(i1, true);
                    break;
                }
                case Functions.ObjectSetBackColor:
                {
                    retVal = ObjectSetBackColor(i1, true);
                    break;
                }
                case Functions.SetDateTime:
                {
                    retVal = SetDateAndTime();
                    break;
                }
                case Functions.OSDKeyboardControl:
                {
                    retVal = OSDKeyboardControl();
                    break;
                }
                case Functions.Reserved1:
                {
                    // Reserved1 reruns the whole DEInit sequence: device reset, status request and
                    // a fresh read of all 16 field configurations.
                    retVal = DEInit();
                    break;
                }
                case Functions.SendLicenseCode:
                {
                    retVal = SendLicenseCodes();
                    break;
                }
                case Functions.SetAppDistanceUnit:
                {
                    retVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                }
                case Functions.Test1:
                {
                    retVal = Test1();
                    break;
                }
                case Functions.Test2:
                {
                    retVal = Test2();
                    break;
                }
                default:
                {
                    retVal = ReturnCodes.E_func_not_supp;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// DistanceMain is reported supported unconditionally. The others depend on the feature
        /// flags, and Pan and Rotate need both TestFlag and HasPan. Each unmet case breaks out to
        /// the shared E_func_not_supp return.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    {
                        return ReturnCodes.S_ok;
                    }
                case Values.DistanceSat:
                    {
                        if (m_HasLatDistance)
                            return ReturnCodes.S_ok;
                        else
                            break;
                    }
                case Values.Inclination:
                    {
                        if (m_HasInclinationL)
                            return ReturnCodes.S_ok;
                        else
                            break;
                    }
                case Values.Temperature:
                    {
                        if (m_HasTemperature)
                            return ReturnCodes.S_ok;
                        else
                            break;
                    }
                case Values.Pressure:
                    {
                        if (m_HasPressure)
                            return ReturnCodes.S_ok;
                        else
                            break;
                    }
                case Values.Pan:
                case Values.Rotate:
                    {
                        if (m_ReadOtherData && m_HasPan)
                            return ReturnCodes.S_ok;
                        else
                            break;
                    }
            }

            return ReturnCodes.E_func_not_supp;
        }

        /// <summary>
        /// Only the two distances can be written to the device. Lateral distance additionally needs
        /// m_HasLatDistance, as in SetDistance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    {
                        return ReturnCodes.S_ok;
                    }
                case Values.DistanceSat:
                    {
                        if (m_HasLatDistance)
                            return ReturnCodes.S_ok;
                        else
                            break;
                    }
            }

            return ReturnCodes.E_func_not_supp;
        }

        /// <summary>
        /// Returns the cached value only; it never queries the device. IsValid starts as the
        /// connection flag at the moment of the call. Unsupported or disabled values return -999999
        /// with IsValid false, and the lock keeps the receive handler from changing a value in the
        /// middle of the read.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retVal;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DistanceMain:
                        {
                            retVal = m_valDistanceMain;
                            break;
                        }
                    case Values.DistanceSat:
                        {
                            if (m_HasLatDistance)
                                retVal = m_valDistanceSat;
                            else
                            {
                                retVal = -999999;
                                IsValid = false;
                            }
                            break;
                        }
                    case Values.Inclination:
                        {
                            if (m_HasInclinationL)
                                retVal = m_valInclinationL;
                            else
                            {
                                retVal = -999999;
                                IsValid = false;
                            }
                            break;
                        }
                    case Values.Temperature:
                        {
                            if (m_HasTemperature)
                                retVal = m_valTemperature;
                            else
                            {
                                retVal = -999999;
                                IsValid = false;
                            }
                            break;
                        }
                    case Values.Pressure:
                        {
                            if (m_HasPressure)
                                retVal = m_valPressure;
                            else
                            {
                                retVal = -999999;
                                IsValid = false;
                            }
                            break;
                        }
                    case Values.Pan:
                        {
                            if (m_ReadOtherData && m_HasPan)
                                retVal = m_valPan;
                            else
                            {
                                retVal = -999999;
                                IsValid = false;
                            }
                            break;
                        }
                    case Values.Rotate:
                        {
                            if (m_ReadOtherData && m_HasPan)
                                retVal = m_valRotate;
                            else
                            {
                                retVal = -999999;
                                IsValid = false;
                            }
                            break;
                        }
                    default:
                        {
                            retVal = -999999;
                            IsValid = false;
                            break;
                        }
                }
            }

            return retVal;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Every value is reported in the custom unit, whatever valueID asks for.
            return MeasuringUnits.UI_CUSTOM;
        }

        /// <summary>
        /// Routes DistanceMain and DistanceSat to SetDistance, which converts the value from the
        /// application unit and queues it. Any other value is refused.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    {
                        return SetDistance(value, false);
                    }
                case Values.DistanceSat:
                    {
                        return SetDistance(value, true);
                    }
                default:
                    {
                        break;
                    }
            }

            return ReturnCodes.E_func_not_supp;
        }

        /// <summary>
        /// Builds the capability entry for one OSD object. Objects not matched here keep whatever
        /// the ObjectTableEntry constructor sets. Under the old handling the eight listed objects
        /// can only be toggled. Under the new handling status lines and data fields can also be
        /// switched on and off, data fields can be positioned when extended control is on, and
        /// optional fields need their feature flag.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry retVal = new ObjectTableEntry(objectID);

            if (m_NewObjectHandling == false)
            {
                switch (objectID)
                {
                    case OSDObjects.OSDsoftOn:
                    case OSDObjects.AppDistanceMain:
                    case OSDObjects.AppDate:
                    case OSDObjects.AppTime:
                    case OSDObjects.AppStatusline1:
                    case OSDObjects.AppStatusline2:
                    case OSDObjects.AppStatusline3:
                    case OSDObjects.AppStatusline4:
                        {
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = false;
                            retVal.CanPosition = false;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                }
            }
            else
            {
                switch (objectID)
                {
                    case OSDObjects.OSDsoftOn:
                        {
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = false;
                            retVal.CanPosition = false;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppStatusline1:
                    case OSDObjects.AppStatusline2:
                    case OSDObjects.AppStatusline3:
                    case OSDObjects.AppStatusline4:
                        {
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = false;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppDistanceMain:
                    case OSDObjects.AppDate:
                    case OSDObjects.AppTime:
                        {
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppDistanceLat:
                        {
                            if (m_HasLatDistance == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppInclinationLon:
                        {
                            // Longitudinal inclination is offered only when both the inclination
                            // sensor flag and the alternate inclination form are set.
                            if (m_HasInclinationL == false || m_AlternateInclination == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppInclinationLat:
                        {
                            if (m_HasInclinationT == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppPan:
                        {
                            if (m_HasPan == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppTilt:
                        {
                            if (m_HasTilt == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppPressure:
                        {
                            if (m_HasPressure == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppVideoCounter:
                        {
                            if (m_HasVideoCounter == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppPhotoCounter:
                        {
                            if (m_HasPhotoCounter == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                    case OSDObjects.AppLogo:
                        {
                            if (m_HasLogo == false)
                                break;
                            retVal.Supported = true;
                            retVal.CanToggle = true;
                            retVal.CanOnOff = true;
                            retVal.CanPosition = m_ExtendedObjectControl;
                            retVal.CanToggleContent = false;
                            retVal.CanFormat = false;
                            break;
                        }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The screen size comes from the constants. Color queries return 1 or 0 from the test
        /// methods. QueryCanBackColor and QueryCanObjectBack share the background test, so 16 and
        /// 17 count as valid there. Unknown queries return 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            int retVal = 0;

            switch (functionID)
            {
                case Functions.QueryScreenWidth:
                {
                    return cScreenWidth;
                }
                case Functions.QueryScreenHeight:
                {
                    return cScreenHeight;
                }
                case Functions.QueryCanTextFore:
                {
                    retVal = TestTextForeColor(i1);
                    break;
                }
                case Functions.QueryCanTextBack:
                {
                    retVal = TestTextBackColor(i1);
                    break;
                }
                case Functions.QueryCanBackColor:
                {
                    retVal = TestTextBackColor(i1);
                    break;
                }
                case Functions.QueryCanObjectFore:
                {
                    retVal = TestTextForeColor(i1);
                    break;
                }
                case Functions.QueryCanObjectBack:
                {
                    retVal = TestTextBackColor(i1);
                    break;
                }
                case Functions.QueryCanObjectPos:
                {
                    retVal = m_ExtendedObjectControl ? 1 : 0;
                    break;
                }
                case Functions.QueryHasLicense:
                {
                    retVal = 1;
                    break;
                }
            }

            return retVal;
        }

        internal override string GetDeviceID()
        {
            // Empty until the first status reply has been decoded.
            return m_VersionInfo;
        }

        #endregion

        #region private methods
        /// <summary>
        /// Resets the device and reads its OSD field table, all on the calling thread. The
        /// background task is paused so its polls do not mix into this sequence, and afterwards the
        /// previous setting is restored rather than forced on. m_lockerSend is held throughout, so
        /// other senders wait until the loop ends; each slot read can take about 10 s before it
        /// times out.
        /// </summary>
        private ReturnCodes DEInit()
        {
            bool disableBGT = m_DisableBackgroundTask;
            m_DisableBackgroundTask = true;

            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];

                sendTelegram[0] = 0xCB; //reset command reset all device communication
                cs.AddTelegramToQueue(sendTelegram, 0, 0, 0xCB, m_TelNo++);
                // Queues a status request. Its reply, decoded under ID 0x1001, fills
                // m_VersionInfo, m_ValidLicenses and the device distance unit.
                RequestStatus(cTimeoutACK);

                sendTelegram[0] = 0x03; //ETX - set show mode
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);

                sendTelegram[0] = 0x60; //NAK - clear infield error notice
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);

                sendTelegram[0] = 0x01; //SOH - Status request
                cs.AddTelegramToQueue(sendTelegram, 0, 0, 0x6001, m_TelNo++);

                // Set before the loop so that a full run leaves it true. The first failed read
                // below clears it.
                StatusFieldConfigValid = true;
                for (byte i = 0; i < cDeviceOSDObjectCnt; i++)
                {
                    // ReadObjectConfig blocks until the receiver has copied the slot's 8 bytes
                    // into m_StatusFieldConfig. The two log lines then decode the active bit,
                    // line, column, length, colors, status-line bits and byte 7 of that slot.
                    if (ReadObjectConfig(i))
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", 
                            string.Format("Index: {0}, Field: {1} ({2})", i, FieldfNo2String((int)m_StatusFieldConfig[0] & 0x1F), (int)m_StatusFieldConfig[0] & 0x1F));
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit",
                            string.Format("   active: {0}, line: {1}, column: {2}, len: {3}, colors: 0x{4}, st. lines: 0x{5}, layer: 0x{6}",
                                (int)(m_StatusFieldConfig[0] & 0x80) >> 7,
                                (int)(m_StatusFieldConfig[1] & 0x3F),
                                (int)m_StatusFieldConfig[2],
                                (int)m_StatusFieldConfig[3],
                                ((int)(m_StatusFieldConfig[4])).ToString("X"),
                                ((int)(m_StatusFieldConfig[5] & 0xF8) >> 3).ToString("X"),
                                ((int)(m_StatusFieldConfig[7])).ToString("X")));
                        // A copy is needed because the next ReadObjectConfig overwrites
                        // m_StatusFieldConfig. Without it every entry would end up showing the
                        // last slot read.
                        m_AllStatusFieldConfig[i] = new byte[m_StatusFieldConfig.Length];
                        Buffer.BlockCopy(m_StatusFieldConfig, 0, m_AllStatusFieldConfig[i], 0, m_StatusFieldConfig.Length);
                        continue;
                    }
                    //timeout
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", "timeout reading field configuration " + i.ToString());
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Device, CLASS_NAME, "DEInit", "--> reading field configuration cancelled.");
                    // After a timeout the remaining slots are not read. Clearing the table flag
                    // makes OSDObject2FieldIdx refuse lookups, so the partly filled
                    // m_AllStatusFieldConfig is never searched.
                    StatusFieldConfigValid = false;
                    break;
                }
            }

            m_DisableBackgroundTask = disableBGT;
            return ReturnCodes.S_ok;
        }       

        /// <summary>
        /// Queues the single reset byte with no acknowledge or response timeout.
        /// </summary>
        private ReturnCodes DEReset()
        {
            byte[] sendTelegram = new byte[1];

            sendTelegram[0] = 0x12; //DC2 - Reset
            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(sendTelegram, 0, 0, (int)sendTelegram[0], m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Clears the screen first, then asks the device to show its identification message. Both
        /// telegrams go out in queue order.
        /// </summary>
        private ReturnCodes ShowIDText()
        {
            ClearScreen();

            byte[] sendTelegram = new byte[1];
            sendTelegram[0] = 0xD9; //ID-Message

            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(sendTelegram, 0, 0, (int)sendTelegram[0], m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sends 0xCB, the same byte DEInit uses for its reset and SendSpecialKeyToOSD sends for
        /// Escape.
        /// </summary>
        private ReturnCodes ConfirmMessage()
        {
            byte[] sendTelegram = new byte[1];

            sendTelegram[0] = 0xCB; //confirm message

            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(sendTelegram, 0, 0, (int)sendTelegram[0], m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        private ReturnCodes ClearScreen()
        {
            byte[] sendTelegram = new byte[1];

            sendTelegram[0] = 0x0C;

            lock (m_lockerSend)
            {
                cs.AddTelegramToQueue(sendTelegram, 0, 0, (int)sendTelegram[0], m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Writes text at a 1-based host position as three telegrams: the 0x16 prefix with an
        /// acknowledge timeout, then 'S' followed by the row and then the column, then the text.
        /// For example, X=5 and Y=3 become the bytes 53 02 04. A host coordinate of 0 becomes -1,
        /// and the byte cast turns that into 0xFF.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            X += cScreenXOffset;
            Y += cScreenYOffset;

            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x16;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);

                sendTelegram = new byte[3];
                sendTelegram[0] = 0x53; //'S'
                sendTelegram[1] = (byte)Y;
                sendTelegram[2] = (byte)X;
                cs.AddTelegramToQueue(sendTelegram, 0, 0, 0x1653, m_TelNo++);

                // The text is encoded with code page 850. Any control byte below 0x20 and any byte
                // from 0xC0 to 0xDF becomes a space, so "A\tB" goes out as 41 20 42.
                byte[] sendText = m_encoding.GetBytes(Text);
                for (int i = 0; i < sendText.Length; i++)
                {
                    if (sendText[i] < 0x20 || (sendText[i] >= 0xC0 && sendText[i] <= 0xDF))
                        sendText[i] = 0x20;
                }

                cs.AddTelegramToQueue(sendText, 0, 0, 0x9999, m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Blanks Length cells by writing spaces with background 16, then restores the previous
        /// text background. Both SetTextBackColor calls pass false twice, so nothing is saved and
        /// no sample text is written. A Length of 0 writes an empty string, and a negative Length
        /// makes new string throw ArgumentOutOfRangeException.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            int backTextColor = m_TextBackColor;
            SetTextBackColor(16, false, false);
            WriteTextXY(X, Y, 0, new string(' ', Length), false);
            SetTextBackColor(backTextColor, false, false);
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sends the foreground and background together: show mode, then 0x1D, then the pair [new
        /// fore, current back] as device codes. It then writes the sample "12345" at host position
        /// (10,10) so the change is visible. The field is updated only after the telegrams are
        /// queued, and is persisted when saveInSettings is true.
        /// </summary>
        private ReturnCodes SetTextColor(int colorIndex, bool saveInSettings)
        {
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x03;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                sendTelegram[0] = 0x1D;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);

                byte[] telegram = new byte[2];
                telegram[0] = TranslateColor(colorIndex);
                telegram[1] = TranslateColor(m_TextBackColor);
                cs.AddTelegramToQueue(telegram, 0, 0, 0x1D, m_TelNo++);
            }
            WriteTextXY(10, 10, 0, "12345", false);
            m_TextForeColor = colorIndex;
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, m_TextForeColor, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Mirrors SetTextColor with the pair [current fore, new back]. DeleteTextXY calls it with
        /// showChangedColor false so that blanking does not also print the sample text.
        /// </summary>
        private ReturnCodes SetTextBackColor(int colorIndex, bool saveInSettings, bool showChangedColor)
        {
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x03;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                sendTelegram[0] = 0x1D;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);

                byte[] telegram = new byte[2];
                telegram[0] = TranslateColor(m_TextForeColor);
                telegram[1] = TranslateColor(colorIndex);
                cs.AddTelegramToQueue(telegram, 0, 0, 0x1D, m_TelNo++);
            }
            m_TextBackColor = colorIndex;
            if (showChangedColor)
                WriteTextXY(10, 10, 0, "12345", false);
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_TextBackColor, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sets the status background with the 0x16 prefix and then 0xAD followed by four copies of
        /// the device color. For example, Blue (device code 4) gives AD 04 04 04 04. The telegram
        /// ID is 0xAD shifted up one byte, 0xAD00.
        /// </summary>
        private ReturnCodes SetStatusBackColor(int colorIndex, bool saveInSettings)
        {
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                byte[] telegram = new byte[] {0xAD, 0x00, 0x00, 0x00, 0x00 };
                sendTelegram[0] = 0x16;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, sendTelegram[0], m_TelNo++);
                telegram[1] = telegram[2] = telegram[3] = telegram[4] = TranslateColor(colorIndex);                
                cs.AddTelegramToQueue(telegram, 0, 0, (int)((int)telegram[0] * 0x100), m_TelNo++);
            }
            m_StatusBackColor = colorIndex;
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.StatusBackColor, colorIndex, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Switches text and objects to pure black and white, based on the current text foreground:
        /// a Black (0) foreground becomes White (15) on Black, and anything else becomes Black on
        /// White. Both BW flags are set so later background toggles keep black and white.
        /// </summary>
        private ReturnCodes ToggleTextAllBW()
        {
            int newTextForeColor = (m_TextForeColor == 0) ? 15 : 0;
            int newTextBackColor = (m_TextForeColor == 0) ? 0 : 15;

            m_textIsBW = true;
            m_objectIsBW = true;

            SetTextColor(newTextForeColor, false);
            ObjectSetColor(newTextForeColor, false);

            // Only backgrounds at 15 or below are changed, so a background that is switched off
            // (16) or at 17 stays as it is.
            if (m_TextBackColor <= 15)
                SetTextBackColor(newTextBackColor, false, true);
            if (m_StatusBackColor <= 15)
                SetStatusBackColor(newTextBackColor, false);
            if (m_ObjectBackColor <= 15)
                ObjectSetBackColor(newTextBackColor, false);

            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Turns all three backgrounds off together, or restores them. The decision looks only at
        /// the text background: any value other than 16 turns all three off. Restoring uses
        /// black/white when the BW flags are set, and otherwise reloads the saved settings.
        /// </summary>
        private ReturnCodes ToggleTextAllBgOnOff()
        {
            if (m_TextBackColor != 16)
            {
                m_TextBackColor = 16;
                m_StatusBackColor = 16;
                m_ObjectBackColor = 16;
            }
            else
            {
                if (m_textIsBW)
                    m_TextBackColor = (m_TextForeColor == 0) ? 15 : 0;
                else
                {
                    m_TextBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                    m_StatusBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
                }

                if (m_objectIsBW)
                    m_ObjectBackColor = (m_ObjectForeColor == 0) ? 15 : 0;
                else
                    m_ObjectBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);

                // If the restored value is still "off", a contrasting background is chosen from
                // the foreground's brightness. A White foreground (brightness 1.0) gets Black (0);
                // a Black one (brightness 0) gets White (15).
                if (m_TextBackColor == 16)
                    m_TextBackColor = (byte)((Utils.ConsoleColor2Color(m_TextForeColor).GetBrightness() < 0.5) ? 15 : 0);

                if (m_StatusBackColor == 16)
                    m_StatusBackColor = (byte)((Utils.ConsoleColor2Color(m_ObjectForeColor).GetBrightness() < 0.5) ? 15 : 0);

                if (m_ObjectBackColor == 16)
                    m_ObjectBackColor = (byte)((Utils.ConsoleColor2Color(m_ObjectForeColor).GetBrightness() < 0.5) ? 15 : 0);
            }
            // All three are sent even when the object background was not changed.
            // ObjectSetBackColor returns early without extended object control, but
            // m_ObjectBackColor has already been updated above.
            SetTextBackColor(m_TextBackColor, false, true);
            SetStatusBackColor(m_StatusBackColor, false);
            ObjectSetBackColor(m_ObjectBackColor, false);

            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Text-only version of ToggleTextAllBW: the same black/white rule and the same skip for a
        /// background that is off. Objects and status lines are left untouched.
        /// </summary>
        private ReturnCodes ToggleTextBW()
        {
            int foreColor = (m_TextForeColor == 0) ? 15 : 0;
            int backColor = (m_TextForeColor == 0) ? 0 : 15;

            m_textIsBW = true;

            SetTextColor(foreColor, false);
            if (m_TextBackColor <= 15)
                SetTextBackColor(backColor, false, true);

            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Text-only version of ToggleTextAllBgOnOff: any background other than 16 is turned off,
        /// and 16 is restored from the BW rule or settings, with the brightness fallback.
        /// </summary>
        private ReturnCodes ToggleTextBgOnOff()
        {
            if (m_TextBackColor != 16)
            {
                m_TextBackColor = 16;
            }
            else
            {
                if (m_textIsBW)
                    m_TextBackColor = (m_TextForeColor == 0) ? 15 : 0;
                else
                    m_TextBackColor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                if (m_TextBackColor == 16)
                    m_TextBackColor = (byte)((Utils.ConsoleColor2Color(m_TextForeColor).GetBrightness() < 0.5) ? 15 : 0);
            }
            SetTextBackColor(m_TextBackColor, false, true);

            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Clears both BW flags and resends all five colors from the saved settings. Each setter is
        /// called with saveInSettings false, so the stored values are not rewritten. The object
        /// colors take effect only with extended object control.
        /// </summary>
        private ReturnCodes SetDefaultColors()
        {
            int defaultForecolor;
            int defaultBackcolor;

            m_textIsBW = false;
            m_objectIsBW = false;

            defaultForecolor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);
            SetTextColor(defaultForecolor, false);

            defaultBackcolor = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            SetTextBackColor(defaultBackcolor, false, true);

            defaultBackcolor = Settings.GetDeviceSettingInt(Settings.DevSettings.StatusBackColor, m_DeviceInfo.InternalName);
            SetStatusBackColor(defaultBackcolor, false);

            defaultForecolor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName);
            ObjectSetColor(defaultForecolor, false);
            
            defaultBackcolor = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            ObjectSetBackColor(defaultBackcolor, false);

            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Older toggle path: each object maps to an optional prefix byte and one command byte, and
        /// a zero byte means that telegram is not sent. OSDsoftOn and AppStatusline1 send only
        /// their command byte, with no 0x16 prefix.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            byte[] telegram2Status = new byte[1];
            byte[] telegram3Status = new byte[1];

            switch (obj)
            {
                case OSDObjects.OSDsoftOn:
                    {
                        telegram3Status[0] = 0x0E; //ON
                        break;
                    }
                case OSDObjects.AppStatusline1:
                    {
                        telegram3Status[0] = 0x15;
                        break;
                    }
                case OSDObjects.AppStatusline2:
                    {
                        telegram2Status[0] = 0x16; //Status Zeilen ein-/ausblenden
                        telegram3Status[0] = 0x50; //Zeile 1
                        break;
                    }
                case OSDObjects.AppStatusline3:
                    {
                        telegram2Status[0] = 0x16; //Status Zeilen ein-/ausblenden
                        telegram3Status[0] = 0x51; //Zeile 2
                        break;
                    }
                case OSDObjects.AppStatusline4:
                    {
                        telegram2Status[0] = 0x16; //Status Zeilen ein-/ausblenden
                        telegram3Status[0] = 0x54; //Zeile 3
                        break;
                    }
                case OSDObjects.AppDate:
                    {
                        telegram2Status[0] = 0x16; //Status Zeilen ein-/ausblenden
                        telegram3Status[0] = 0x56; //Datum
                        break;
                    }
                case OSDObjects.AppTime:
                    {
                        telegram2Status[0] = 0x16; //Status Zeilen ein-/ausblenden
                        telegram3Status[0] = 0x57;
                        break;
                    }
                case OSDObjects.AppDistanceMain:
                    {
                        telegram2Status[0] = 0x16; //Status Zeilen ein-/ausblenden
                        telegram3Status[0] = 0x59; //Meter 1 (FAZ)
                        break;
                    }
                default:
                    {
                        return ReturnCodes.E_not_defined;
                    }
            }

            lock (m_lockerSend)
            {
                // The prefix waits for an acknowledge and the command waits for nothing, the same
                // pattern as the other prefixed commands.
                if (telegram2Status[0] != 0x00)
                    cs.AddTelegramToQueue(telegram2Status, cTimeoutACK, 0, (int)telegram2Status[0], m_TelNo++);
                if (telegram3Status[0] != 0x00)
                    cs.AddTelegramToQueue(telegram3Status, 0, 0, (int)telegram3Status[0], m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Newer toggle path. OSDsoftOn sends 0x0E directly under the send lock. Every other object
        /// is switched to the inverse of its cached state through ObjectOnOff, which also updates
        /// the cache.
        /// </summary>
        private ReturnCodes ObjectToggleNew(OSDObjects obj)
        {
            byte[] Command = new byte[1];

            switch (obj)
            {
                case OSDObjects.OSDsoftOn:
                {
                        Command[0] = 0x0E; //ON
                    lock (m_lockerSend)
                    {
                        cs.AddTelegramToQueue(Command, 0, 0, (int)Command[0], m_TelNo++);
                    }
                    return ReturnCodes.S_ok;
                }
                case OSDObjects.AppStatusline1:
                {
                    return ObjectOnOff(obj, !m_StateStatusline1);
                }
                case OSDObjects.AppStatusline2:
                {
                    return ObjectOnOff(obj, !m_StateStatusline2);
                }
                case OSDObjects.AppStatusline3:
                {
                    return ObjectOnOff(obj, !m_StateStatusline3);
                }
                case OSDObjects.AppStatusline4:
                {
                    return ObjectOnOff(obj, !m_StateStatusline4);
                }
                case OSDObjects.AppDate:
                {
                    return ObjectOnOff(obj, !m_StateDate);
                }
                case OSDObjects.AppTime:
                {
                    return ObjectOnOff(obj, !m_StateTime);
                }
                case OSDObjects.AppDistanceMain:
                {
                    return ObjectOnOff(obj, !m_StateDistMain);
                }
                case OSDObjects.AppDistanceLat:
                {
                    return ObjectOnOff(obj, !m_StateDistSat);
                }
                case OSDObjects.AppInclinationLon:
                {
                    return ObjectOnOff(obj, !m_StateInclinationL);
                }
                case OSDObjects.AppInclinationLat:
                {
                    return ObjectOnOff(obj, !m_StateInclinationT);
                }
                case OSDObjects.AppPan:
                {
                    return ObjectOnOff(obj, !m_StatePan); 
                }
                case OSDObjects.AppTilt:
                {
                    return ObjectOnOff(obj, !m_StateTilt);
                }
                case OSDObjects.AppPressure:
                {
                    return ObjectOnOff(obj, !m_StatePressure);
                }
                case OSDObjects.AppVideoCounter:
                {
                    return ObjectOnOff(obj, !m_StateVideoCounter);
                }
                case OSDObjects.AppPhotoCounter:
                {
                    return ObjectOnOff(obj, !m_StatePhotoCounter);
                }
                case OSDObjects.AppLogo:
                {
                    return ObjectOnOff(obj, !m_StateLogo);
                }
                default:
                {
                    return ReturnCodes.E_not_defined;
                }
            }
        }

        /// <summary>
        /// Switches one object on or off and records the state. Status lines set telegramCodeS and
        /// data fields set telegramCodeE, which is the device field number. The field numbers match
        /// FieldfNo2String; for example, AppPressure is 12, "Pressure 1". OSDsoftOn and unknown
        /// objects return E_not_defined before anything is sent.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte[] telegramCode = new byte[1];
            byte[] telegramData = new byte[2];
            int telegramCodeE = -1;
            int telegramCodeS = -1;

            switch (obj)
            {
                case OSDObjects.OSDsoftOn:
                {
                    return ReturnCodes.E_not_defined;
                }
                case OSDObjects.AppStatusline1:
                {
                    // The status-line number only decides which branch runs below. The telegram
                    // carries the cached state of all four lines.
                    m_StateStatusline1 = bState;
                    telegramCodeS = 1;
                    break;
                }
                case OSDObjects.AppStatusline2:
                {
                    m_StateStatusline2 = bState;
                    telegramCodeS = 2;
                    break;
                }
                case OSDObjects.AppStatusline3:
                {
                    m_StateStatusline3 = bState;
                    telegramCodeS = 3;
                    break;
                }
                case OSDObjects.AppStatusline4:
                {
                    m_StateStatusline4 = bState;
                    telegramCodeS = 4;
                    break;
                }
                case OSDObjects.AppDate:
                {
                    m_StateDate = bState;
                    telegramCodeE = 1;
                    break;
                }
                case OSDObjects.AppTime:
                {
                    m_StateTime = bState;
                    telegramCodeE = 0;                   
                    break;
                }
                case OSDObjects.AppDistanceMain:
                {
                    m_StateDistMain = bState;
                    telegramCodeE = 2;
                    break;
                }
                case OSDObjects.AppDistanceLat:
                {
                    m_StateDistSat = bState;
                    telegramCodeE = 15;
                    break;
                }
                case OSDObjects.AppInclinationLon:
                {
                    m_StateInclinationL = bState;
                    telegramCodeE = 8;
                    break;
                }
                case OSDObjects.AppInclinationLat:
                {
                    m_StateInclinationT = bState;
                    telegramCodeE = 9;
                    break;
                }
                case OSDObjects.AppPan:
                {
                    m_StatePan = bState; 
                    telegramCodeE = 10;
                    break;
                }
                case OSDObjects.AppTilt:
                {
                    m_StateTilt = bState;
                    telegramCodeE = 11;
                    break;
                }
                case OSDObjects.AppPressure:
                {
                    m_StatePressure = bState;
                    telegramCodeE = 12;
                    break;
                }
                case OSDObjects.AppVideoCounter:
                {
                    m_StateVideoCounter = bState;
                    telegramCodeE = 6;
                    break;
                }
                case OSDObjects.AppPhotoCounter:
                {
                    m_StatePhotoCounter = bState;
                    telegramCodeE = 4;
                    break;
                }
                case OSDObjects.AppLogo:
                {
                    m_StateLogo = bState;
                    telegramCodeE = 5;
                    break;
                }
                default:
                {
                    return ReturnCodes.E_not_defined;
                }
            }

            if (telegramCodeS != -1)
            {
                //schalte Statuszeile ein
                lock (m_lockerSend)
                {
                    telegramCode[0] = 0x16;
                    cs.AddTelegramToQueue(telegramCode, cTimeoutACK, 0, (int)telegramCode[0], m_TelNo++);

                    telegramData[0] = 0xAB;
                    telegramData[1] = 0;
                    telegramData[1] |= (byte)(m_StateStatusline1 ? 0x01 : 0x00);
                    telegramData[1] |= (byte)(m_StateStatusline2 ? 0x02 : 0x00);
                    telegramData[1] |= (byte)(m_StateStatusline3 ? 0x04 : 0x00);
                    telegramData[1] |= (byte)(m_StateStatusline4 ? 0x08 : 0x00);
                    cs.AddTelegramToQueue(telegramData, 0, 0, 0xAB00, m_TelNo++);
                }
            }
            if (telegramCodeE != -1)
            {
                //schalte Datenfeld ein
                lock (m_lockerSend)
                {
                    // Bit 7 marks "on". Turning AppPressure on gives 12 | 0x80 = 0x8C, so the
                    // telegram is A7 8C with ID 0xA78C; turning it off sends A7 0C.
                    if (bState)
                        telegramCodeE |= 0x80;
                    telegramCode[0] = 0x16;
                    cs.AddTelegramToQueue(telegramCode, cTimeoutACK, 0, (int)telegramCode[0], m_TelNo++);
                    telegramData[0] = 0xA7;
                    telegramData[1] = (byte)telegramCodeE;
                    cs.AddTelegramToQueue(telegramData, 0, 0, 0xA700 + telegramCodeE, m_TelNo++);
                }
            }


            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Moves a data field: it looks up the field's slot in the table that DEInit read, reads
        /// that slot's current configuration, patches line, column and layer, and writes it back.
        /// DEInit must have read the whole table first, or OSDObject2FieldIdx returns -1 and the
        /// result is E_not_defined.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            if (m_ExtendedObjectControl == false)
                return ReturnCodes.E_func_not_supp;

            // OSD-Sollwerte laden
            X += cScreenXOffset;
            Y += cScreenYOffset;

            int fieldIdx = OSDObject2FieldIdx(obj);
            if (fieldIdx == -1)
            {
                return ReturnCodes.E_not_defined;
            }

            // Read-modify-write on the shared m_StatusFieldConfig, so the bits that are not
            // patched keep the device's current values.
            if (ReadObjectConfig((byte)fieldIdx))
            {
                // The top two bits of the line byte and the top bit of the column byte are kept. A
                // host Y of 25 becomes row 24, so byte 1 becomes (old & 0xC0) | 24.
                m_StatusFieldConfig[1] = (byte)((m_StatusFieldConfig[1] & 0xC0) | Y);
                m_StatusFieldConfig[2] = (byte)((m_StatusFieldConfig[2] & 0x80) | X);
                byte layer;
                // The 0-based row chooses the layer bits: row 0 gives 0x08, row 1 gives 0x10, row
                // 23 gives 0x20, row 24 gives 0x40, and any other row falls back to 0x08.
                switch (Y)
                {
                    case 0:
                        layer = 0x08;
                        break;
                    case 1:
                        layer = 0x10;
                        break;
                    case 23:
                        layer = 0x20;
                        break;
                    case 24:
                        layer = 0x40;
                        break;
                    default:
                        layer = 0x08;
                        break;
                }
                // Keeps bits 0-2 of byte 5 and replaces the layer bits above them.
                m_StatusFieldConfig[5] = (byte)((m_StatusFieldConfig[5] & 0x07) | layer);
                WriteObjectConfig((byte)fieldIdx);

            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "ObjectSetPos", "timeout reading field configuration. Object: " + obj.ToString());
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "ObjectSetPos", "Device object id: " + fieldIdx.ToString());
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sets the foreground of every active field. Each of the 16 slots is read and, if needed,
        /// written back on the calling thread, so a slot that does not answer costs about 10 s
        /// before the loop moves on. The color is still stored, and saved if requested, even when
        /// some reads time out.
        /// </summary>
        private ReturnCodes ObjectSetColor(int colorIndex, bool saveInSettings)
        {
            if (m_ExtendedObjectControl == false)
                return ReturnCodes.E_func_not_supp;

            byte sColor = TranslateColor(colorIndex);

            for (byte i = 0; i < cDeviceOSDObjectCnt; i++)
            {
                if (ReadObjectConfig(i))
                {
                    // Only fields with bit 7 set are changed; inactive slots keep their
                    // configuration.
                    if ((m_StatusFieldConfig[0] & 0x80) != 0)   //nur planbare Felder ändern
                    {
                        // The foreground goes in the high nibble of byte 4. For example, 0x79 with
                        // Red (device code 1) becomes 0x19.
                        m_StatusFieldConfig[4] = (byte)((m_StatusFieldConfig[4] & 0x0F) | (sColor << 4));
                        WriteObjectConfig(i);
                    }
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "ObjectSetColor", "timeout reading field configuration");
                }
            }
            m_ObjectForeColor = colorIndex;
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectForeColor, colorIndex, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Same loop as ObjectSetColor, but it writes the background nibble.
        /// </summary>
        private ReturnCodes ObjectSetBackColor(int colorIndex, bool saveInSettings)
        {
            if (m_ExtendedObjectControl == false)
                return ReturnCodes.E_func_not_supp;

            byte sColor = TranslateColor(colorIndex);

            for (byte i = 0; i < cDeviceOSDObjectCnt; i++)
            {
                if (ReadObjectConfig(i))
                {
                    if ((m_StatusFieldConfig[0] & 0x80) != 0)   //nur planbare Felder ändern
                    {
                        // The background goes in the low nibble: 0x79 with Red (device code 1)
                        // becomes 0x71.
                        m_StatusFieldConfig[4] = (byte)((m_StatusFieldConfig[4] & 0xF0) | sColor);
                        WriteObjectConfig(i);
                    }
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "ObjectSetBackColor", "timeout reading field configuration");
                }
            }
            m_ObjectBackColor = colorIndex;
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, colorIndex, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sends a distance preset. The value is converted from the application unit, formatted as
        /// a sign plus "0000.000" (9 characters), and queued after the show-mode and command bytes.
        /// For example, 12.3456 becomes "+0012.346" and -5 becomes "-0005.000", the same 9-byte
        /// shape the receive handler parses.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance && !m_HasLatDistance)
                return ReturnCodes.E_func_not_supp;

            AdjustDistanceFromAppUnit(ref newDistance);

            // ToString uses the current culture, so a comma decimal separator is replaced with the
            // point the device expects.
            String sDistance = (newDistance >= 0.0 ? "+" : "") + newDistance.ToString("0000.000").Replace(',', '.');
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x03;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                if (isSatDistance)
                    sendTelegram[0] = 0xB2;
                else
                    sendTelegram[0] = 0xB1;
                // The command byte is 0xB2 for the lateral (Sat) distance and 0xB1 for the main
                // distance. It waits for an acknowledge, and the value telegram reuses the command
                // byte as its ID.
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                byte[] telegram = m_encoding.GetBytes(sDistance);
                cs.AddTelegramToQueue(telegram, 0, 0, (int)sendTelegram[0], m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sends a counter value as "HH:MM:SS,00" after the show-mode and 0xBB bytes, for example
        /// 3725 s becomes "01:02:05,00". Only the Hours component of the TimeSpan is used, so 90000
        /// s (25 h) is sent as "01:00:00,00".
        /// </summary>
        private ReturnCodes SetVideoCounter(double seconds)
        {
            TimeSpan span = TimeSpan.FromSeconds(seconds);
            lock (m_lockerSend)
            {
                byte[] telegram;
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x03;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                sendTelegram[0] = 0xBB;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);

                String counter = span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00") + ",00";
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "SetVideoCounter", "video time: " + counter);
                telegram = m_encoding.GetBytes(counter);
                cs.AddTelegramToQueue(telegram, 0, 0, 0xBA, m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Shows the keyboard control dialog modally, with this device as its target, and disposes
        /// it when it closes. The call blocks until the user closes the dialog.
        /// </summary>
        private ReturnCodes OSDKeyboardControl()
        {
            UI.dlgOSDControl dlg = new UI.dlgOSDControl();
            dlg.my_Device = this;
            dlg.ShowDialog();
            dlg.Dispose();
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sends the PC clock's current time and date as two show-mode, command and payload
        /// sequences: 0xB5 with "HH:MM:SS" and 0xB6 with "DD.MM.YY". Each payload is an 8-byte
        /// template whose separators are already in place, 0x3A ':' and 0x2E '.'. Only the digit
        /// positions are filled, so 9:05:03 becomes the characters 09:05:03.
        /// </summary>
        private ReturnCodes SetDateAndTime()
        {
            DateTime time = DateTime.Now;
            lock (m_lockerSend)
            {
                byte[] telegram;
                   byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x03;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                sendTelegram[0] = 0xB5;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                telegram = new byte[] { 0x00, 0x00, 0x3A, 0x00, 0x00, 0x3A, 0x00, 0x00 };
                byte[] hex = m_encoding.GetBytes(time.Hour.ToString("00"));
                telegram[0] = hex[0];
                telegram[1] = hex[1];
                hex = m_encoding.GetBytes(time.Minute.ToString("00"));
                telegram[3] = hex[0];
                telegram[4] = hex[1];
                hex = m_encoding.GetBytes(time.Second.ToString("00"));
                telegram[6] = hex[0];
                telegram[7] = hex[1];
                cs.AddTelegramToQueue(telegram, 0, 0, (int)sendTelegram[0], m_TelNo++);

                sendTelegram[0] = 0x03;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                sendTelegram[0] = 0xB6;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, (int)sendTelegram[0], m_TelNo++);
                telegram = new byte[] { 0x00, 0x00, 0x2E, 0x00, 0x00, 0x2E, 0x00, 0x00 };
                hex = m_encoding.GetBytes(time.Day.ToString("00"));
                telegram[0] = hex[0];
                telegram[1] = hex[1];
                hex = m_encoding.GetBytes(time.Month.ToString("00"));
                telegram[3] = hex[0];
                telegram[4] = hex[1];
                // The year is reduced to two digits with % 100 to fit the same 8-byte template.
                hex = m_encoding.GetBytes((time.Year % 100).ToString("00"));
                telegram[6] = hex[0];
                telegram[7] = hex[1];
                cs.AddTelegramToQueue(telegram, 0, 0, (int)sendTelegram[0], m_TelNo++);
            }
            return ReturnCodes.S_ok;
        }

        /// <summary>
        /// Sends a fixed semicolon-separated code list through the same SendLicCodes path used by
        /// SendLicenseCodes, which blocks polling until the next status reply is decoded.
        /// </summary>
        private ReturnCodes Test1()
        {
            String[] sCodeArray = "xxxxxxxxxxxxxxxx".Split(new char[] { ';' });
            SendLicCodes(sCodeArray);
            return ReturnCodes.S_ok;
        }

        private ReturnCodes Test2()
        {
            // Writes the fixed 15-digit test string through SetTextfeld15.
            SetTextfeld15();
            return ReturnCodes.S_ok;
        }
        /// <summary>
        /// Reads the LicenseCode setting, trims it and splits it on ';'. "A;B;" gives "A", "B" and
        /// an empty entry, and SendLicCodes skips the empty one.
        /// </summary>
        private ReturnCodes SendLicenseCodes()
        {
            string licCode = Settings.GetDeviceSetting(Settings.DevSettings.LicenseCode, m_DeviceInfo.InternalName).ToString().Trim();
            String[] sCodeArray = licCode.Split(new char[] { ';' });
            SendLicCodes(sCodeArray);
            return ReturnCodes.S_ok;
        }
        #endregion

        #region private supporting methods
        /// <summary>
        /// Queues show mode and one SOH, both with the given acknowledge timeout and ID 0x1000,
        /// then a second SOH with a response timeout and ID 0x1001. That last ID makes the receive
        /// handler collect a 30-byte status reply. Callers pass cTimeoutACKlic after license
        /// transfers for a longer acknowledge wait.
        /// </summary>
        private void RequestStatus(int timeoutACK)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "RequestStatus", "");
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x03; //ETX
                cs.AddTelegramToQueue(sendTelegram, timeoutACK, 0, 0x1000, m_TelNo++);
                sendTelegram[0] = 0x01; //SOH
                cs.AddTelegramToQueue(sendTelegram, timeoutACK, 0, 0x1000, m_TelNo++);
                sendTelegram[0] = 0x01; //SOH
                cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x1001, m_TelNo++);
            }
        }

        /// <summary>
        /// Accepts the eight ConsoleColor values that TranslateColor maps to device codes 0 to 7:
        /// Black 0, Blue 9, Green 10, Cyan 11, Red 12, Magenta 13, Yellow 14 and White 15. The
        /// darker ConsoleColor shades and Gray return 0.
        /// </summary>
        private int TestTextForeColor(int i1)
        {
            ConsoleColor color = (ConsoleColor)i1;
            switch (color)
            {
                case ConsoleColor.Black:
                case ConsoleColor.Red:
                case ConsoleColor.Green:
                case ConsoleColor.Yellow:
                case ConsoleColor.Blue:
                case ConsoleColor.Magenta:
                case ConsoleColor.Cyan:
                case ConsoleColor.White:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Same set as the foreground test, plus 16 and 17, the two extra background codes.
        /// </summary>
        private int TestTextBackColor(int i1)
        {
            ConsoleColor color = (ConsoleColor)i1;
            switch (color)
            {
                case ConsoleColor.Black:
                case ConsoleColor.Red:
                case ConsoleColor.Green:
                case ConsoleColor.Yellow:
                case ConsoleColor.Blue:
                case ConsoleColor.Magenta:
                case ConsoleColor.Cyan:
                case ConsoleColor.White:
                    return 1;
                default:
                    if (i1 == 16 || i1 == 17)
                        return 1;
                    return 0;
            }
        }

        /// <summary>
        /// Maps a ConsoleColor number to the device's 0-9 code. Any unlisted value, such as DarkRed
        /// (4), returns 0x00, the same as Black.
        /// </summary>
        private byte TranslateColor(int i1)
        {
            switch ((ConsoleColor)i1)
            {
                case ConsoleColor.Black: return 0x00;
                case ConsoleColor.Red: return 0x01;
                case ConsoleColor.Green: return 0x02;
                case ConsoleColor.Yellow: return 0x03;
                case ConsoleColor.Blue: return 0x04;
                case ConsoleColor.Magenta: return 0x05;
                case ConsoleColor.Cyan: return 0x06;
                case ConsoleColor.White: return 0x07;
                default:
                    if (i1 == 16)
                        return 0x08;
                    else if (i1 == 17)
                        return 0x09;
                    else
                        return 0x00;
            }
        }

        /// <summary>
        /// Used only to time reads so that slow ones (over 500 ms) can be logged.
        /// </summary>
        private Stopwatch m_swReadObjectConfig = new Stopwatch();
        /// <summary>
        /// Reads one slot's 8-byte configuration synchronously. It queues the 0x16 prefix and 0xAA
        /// plus the slot index, then polls the flag that the receive handler sets once the reply
        /// has been copied into m_StatusFieldConfig. On success the caller must read
        /// m_StatusFieldConfig before another read overwrites it.
        /// </summary>
        private bool ReadObjectConfig(byte obj)
        {
            m_StatusFieldConfigValid = false;
            byte[] telegram1 = new byte[1];
            byte[] telegram2 = new byte[2];

            lock (m_lockerSend)
            {
                //load menu
                telegram1[0] = 0x16;
                cs.AddTelegramToQueue(telegram1, cTimeoutACKReadObjectConfig, 0, (int)telegram1[0], m_TelNo++);
                // Stammdaten laden
                telegram2[0] = 0xAA;//express readout
                telegram2[1] = obj;
                cs.AddTelegramToQueue(telegram2, 0, cTimeoutResponseReadObjectConfig, 0xAA00, m_TelNo++);
            }
            m_swReadObjectConfig.Restart();
            // 1000 polls of 10 ms give a wait of about 10 s. Returning false leaves
            // m_StatusFieldConfig holding whatever it held before.
            for (int i = 0; i < 1000; i++)
            {
                Thread.Sleep(10);
                if (m_StatusFieldConfigValid)
                {
                    m_swReadObjectConfig.Stop();
                    if (m_swReadObjectConfig.ElapsedMilliseconds > 500)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "ReadObjectConfig", "ReadConfig() needed [ms]: " + m_swReadObjectConfig.ElapsedMilliseconds.ToString() + ", Object: " + obj.ToString());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one slot: the 0x16 prefix, then 0xA9 plus the slot index, then the 8 bytes of
        /// m_StatusFieldConfig. It sends whatever the shared buffer holds, so callers patch or fill
        /// the buffer immediately before calling. It does not wait for any reply.
        /// </summary>
        private void WriteObjectConfig(byte obj)
        {
            byte[] telegram1 = new byte[1];
            byte[] telegram2 = new byte[2];

            lock (m_lockerSend)
            {
                //load menu
                telegram1[0] = 0x16;
                cs.AddTelegramToQueue(telegram1, cTimeoutACK, 0, (int)telegram1[0], m_TelNo++);
                // Stammdaten laden
                telegram2[0] = 0xA9;//express save config
                telegram2[1] = obj;
                cs.AddTelegramToQueue(telegram2, 0, 0, 0xA900, m_TelNo++);
                cs.AddTelegramToQueue(m_StatusFieldConfig, 0, 0, 0xAA00, m_TelNo++);
            }
        }

        /// <summary>
        /// Names a field number for log lines. The numbers match the codes ObjectOnOff sends and
        /// the mapping in OSDObject2FieldIdx; anything outside 0-15 returns "unknown".
        /// </summary>
        private string FieldfNo2String(int fieldNo)
        {
            switch (fieldNo)
            {
                case 0: return "Time";
                case 1: return "Date";
                case 2: return "Meter1";
                case 3: return "Space";
                case 4: return "Photo";
                case 5: return "Rolltext";
                case 6: return "VCR";
                case 7: return "Textfield 15";
                case 8: return "Inclination (L)";
                case 9: return "Inclination (T)";
                case 10: return "Pan";
                case 11: return "Tilt";
                case 12: return "Pressure 1";
                case 13: return "Pressure 2";
                case 14: return "Temperature";
                case 15: return "Meter 2";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Finds which device slot holds an object's field. It maps the object to a field number,
        /// then scans the DEInit snapshot for a slot whose first byte equals that number with bit 7
        /// set. For example, AppPan is 0x0A, so the scan looks for 0x8A. An inactive field, an
        /// object with no field number, or a table flagged as not read gives -1.
        /// </summary>
        private int OSDObject2FieldIdx(OSDObjects obj)
        {
            if (StatusFieldConfigValid == false)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Device, CLASS_NAME, "OSDObject2FieldNo", "StatusFieldConfig is not read");
                return -1;
            }

            byte fieldNo;
            switch (obj)
            {
                case OSDObjects.AppTime:
                    fieldNo = 0;
                    break;
                case OSDObjects.AppDate:
                    fieldNo = 1;
                    break;
                case OSDObjects.AppDistanceMain:
                    fieldNo = 2;
                    break;
                case OSDObjects.AppPhotoCounter:
                    fieldNo = 4;
                    break;
                case OSDObjects.AppLogo:
                    fieldNo = 5;
                    break;
                case OSDObjects.AppVideoCounter:
                    fieldNo = 6;
                    break;
                case OSDObjects.AppInclinationLon:
                    fieldNo = 8;
                    break;
                case OSDObjects.AppInclinationLat:
                    fieldNo = 9;
                    break;
                case OSDObjects.AppPan:
                    fieldNo = 0x0A;
                    break;
                case OSDObjects.AppTilt:
                    fieldNo = 0x0B;
                    break;
                case OSDObjects.AppPressure:
                    fieldNo = 0x0C;
                    break;
                case OSDObjects.AppDistanceLat:
                    fieldNo = 0x0F;
                    break;
                default:
                    return -1;
            }

            for (int i = 0; i < m_AllStatusFieldConfig.Length; i++)
            {
                if (m_AllStatusFieldConfig[i][0] == (fieldNo | 0x80))
                    return i;
            }
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Device, CLASS_NAME, "OSDObject2FieldNo", "Requested object not found: " + obj.ToString());
            return -1;
        }

        /// <summary>
        /// Diagnostic dump: reads each of the 16 slots and logs every bit group of its
        /// configuration, or logs a timeout for that slot. It changes nothing on the device.
        /// </summary>
        private void TestingOSDObjects()
        {
            for (byte index = 0; index < cDeviceOSDObjectCnt; index++)
            {
                if (ReadObjectConfig(index))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "--------------------");
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "   Index: " + index.ToString());
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "   Field: " + FieldfNo2String((int)m_StatusFieldConfig[0] & 0x1F) + ", " + ((int)m_StatusFieldConfig[0] & 0x1F).ToString());
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Visible: " + ((m_StatusFieldConfig[0] & 0x80) != 0 ? "yes" : "no"));
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "leading blank: " + ((m_StatusFieldConfig[1] & 0x80) != 0 ? "yes" : "no"));
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "following blank: " + ((m_StatusFieldConfig[1] & 0x40) != 0 ? "yes" : "no"));
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Line: " + ((int)m_StatusFieldConfig[1] & 0x3F).ToString());
                    // X-Koordinate
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Colummn: " + ((int)m_StatusFieldConfig[2] & 0x7F).ToString());
                    // Feldlänge
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Len: " + ((int)m_StatusFieldConfig[3] & 0x7F).ToString());
                    // Zeichenfarbe
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Colors: 0x" + ((int)m_StatusFieldConfig[4]).ToString("X"));
                    // wird in Statuszeilen angezeigt
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Statuslines: 0x" + ((int)m_StatusFieldConfig[5]).ToString("X"));
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Reserved: 0x" + ((int)m_StatusFieldConfig[6]).ToString("X"));
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "", "Byte 7: 0x" + ((int)m_StatusFieldConfig[7]).ToString("X"));
                }
                else
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "TestingOSDObjects", "timeout reading field configuration " + index.ToString());
            }
        }

        /// <summary>
        /// Writes a fixed 16-row table into device slots 0 to 15 without reading them first,
        /// overwriting whatever configuration the device held.
        /// </summary>
        private void ResetOSDObjects()
        {
            // Each row is one 8-byte field configuration in the same layout as
            // m_StatusFieldConfig.
            byte[][] objectFields20 = new byte[][]
                {
                //  Index xC0, field x00, column x80, length x80, color x00, layer x00
                    new byte[]{ 0x80, 0xC0, 0x0A, 0x00, 0x02, 0x08, 0x00, 0x00},    //uhrzeit wird in Statuszeile 1 angezeigt
                    new byte[]{ 0x81, 0xC0, 0x00, 0x00, 0x02, 0x08, 0x00, 0x00},    //Datum wird in Statuszeile 1 angezeigt
                    new byte[]{ 0x82, 0xC0, 0x1D, 0x00, 0x02, 0x08, 0x05, 0x00},    //Meter 1 wird in Statuszeile 1 angezeigt

                    new byte[]{ 0x84, 0xC0, 0x14, 0x09, 0x02, 0x08, 0x00, 0x00},    //videozähler wird nicht in Statuszeile 1 angezeigt
                    new byte[]{ 0x85, 0xD7, 0x00, 0x26, 0x02, 0x20, 0x00, 0x00},    //Zeile 1 wird in Statuszeile 3 angezeigt
                    new byte[]{ 0x86, 0xC1, 0x17, 0x03, 0x02, 0x10, 0x00, 0x00},    //Zeile 2 wird in Statuszeile 4 angezeigt

                    new byte[]{ 0x88, 0xD8, 0x00, 0x08, 0x02, 0x40, 0x00, 0x00},    //Zeile 4 wird in Statuszeile 6 angezeigt
                    new byte[]{ 0x89, 0xD8, 0x0A, 0x08, 0x02, 0x40, 0x00, 0x00},    //Zeile 5 wird in Statuszeile 6 angezeigt
                    new byte[]{ 0x8A, 0xD8, 0x14, 0x07, 0x02, 0x40, 0x00, 0x00},    //Zeile 6 wird in Statuszeile 6 angezeigt
                    new byte[]{ 0x8B, 0xD8, 0x1D, 0x06, 0x02, 0x40, 0x00, 0x00},    //Zeile 7 wird in Statuszeile 6 angezeigt

                    new byte[]{ 0x8C, 0xC1, 0x00, 0x08, 0x02, 0x10, 0x00, 0x00},    //Logo wird in Statuszeile 4 angezeigt

                    new byte[]{ 0x00, 0x00, 0x00, 0x0A, 0x02, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x0A, 0x02, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x0A, 0x02, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x0A, 0x02, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x0A, 0x02, 0x08, 0x00, 0x00}     //vorhanden aber nicht programmiert
            };

            byte[][] objectFields21 = new byte[][]
                {
                //  Index,  field,  column, length, color,  layer
                    new byte[]{ 0x80, 0xD8, 0x0A, 0x00, 0x79, 0x40, 0x00, 0x00},    //uhrzeit wird in Statuszeile 2 angezeigt
                    new byte[]{ 0x81, 0xD8, 0x00, 0x00, 0x79, 0x40, 0x00, 0x00},    //Datum wird in Statuszeile 2 angezeigt
                    new byte[]{ 0x82, 0xD8, 0x1C, 0x00, 0x79, 0x40, 0x06, 0x00},    //Meter 1 wird in Statuszeile 2 angezeigt

                    new byte[]{ 0x98, 0xD8, 0x13, 0x08, 0x79, 0x40, 0x00, 0x00},    //videozähler wird in Statuszeile 2 angezeigt
                    new byte[]{ 0x85, 0xC0, 0x00, 0x26, 0x00, 0x08, 0x00, 0x00},    //Zeile 1 wird nicht in Statuszeile 3 angezeigt
                    new byte[]{ 0x86, 0xC1, 0x1A, 0x03, 0x79, 0x10, 0x00, 0x00},    //Zeile 2 wird in Statuszeile 4 angezeigt
                    new byte[]{ 0x87, 0xC1, 0x00, 0x10, 0x79, 0x10, 0x00, 0x00},    //Zeile 3 wird in Statuszeile 4 angezeigt

                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00},    //vorhanden aber nicht programmiert
                    new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00}     //vorhanden aber nicht programmiert
            };

            // The loop writes whichever table is assigned here; its row count sets how many slots
            // are written.
            byte[][] objectFields = objectFields20;
            int max = objectFields.GetLength(0);
            for (byte i = 0; i < max; i++)
            {
                // Each row goes through the shared buffer, because WriteObjectConfig always sends
                // m_StatusFieldConfig.
                Buffer.BlockCopy(objectFields[i], 0, m_StatusFieldConfig, 0, 8);
                WriteObjectConfig(i);
            }
        }

        /// <summary>
        /// Transfers license codes: for each non-blank code it sends show mode, STX and the trimmed
        /// code, all with the long license acknowledge timeout, then requests status. The whole
        /// transfer is queued under one send lock so that no other sequence falls in between.
        /// </summary>
        private void SendLicCodes(String[] codes)
        {
            if (codes.Length == 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Device, CLASS_NAME, "SendLicCodes", "No licenses configured.");
                return;
            }
            lock (m_lockerSend)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "SendLicCodes", "Send license codes. License count: " + codes.Length.ToString());
                // Blocking first stops the background task from queuing polls. The status reply
                // requested at the end clears the block and reports the new license bits.
                m_CommunicationBlocked = true;
                byte[] sendTelegram = new byte[1];
                for (int i = 0; i < codes.Length; i++)
                {
                    // Codes that are empty after trimming are skipped, so a trailing ';' in the
                    // setting sends nothing extra.
                    if (codes[i].Trim().Length > 0)
                    {
                        sendTelegram[0] = 0x03; //ETX - show mode
                        cs.AddTelegramToQueue(sendTelegram, cTimeoutACKlic, 0, 0x0302FF, m_TelNo++);
                        sendTelegram[0] = 0x02; //STX 
                        cs.AddTelegramToQueue(sendTelegram, cTimeoutACKlic, 0, 0x010302FF, m_TelNo++);
                        byte[] telegram = m_encoding.GetBytes(codes[i].Trim());
                        cs.AddTelegramToQueue(telegram, 0, 0, 0, m_TelNo++);
                    }
                }
                RequestStatus(cTimeoutACKlic);
            }
        }

        /// <summary>
        /// Writes the fixed 15-digit string into the text field addressed by 0xA2, after the 0x16
        /// prefix.
        /// </summary>
        private void SetTextfeld15()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "SetTextfeld15", "");
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x16;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x01, m_TelNo++);
                sendTelegram[0] = 0xA2;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x02, m_TelNo++);
                byte[] telegram = m_encoding.GetBytes("123456789012345");
                cs.AddTelegramToQueue(telegram, 0, 0, 0x1001, m_TelNo++);
            }
        }

        /// <summary>
        /// Same sequence as SetTextfeld15, with 0xA4 and a 38-character digit string.
        /// </summary>
        private void SetTextfeld38()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "SetTextfeld38", "");
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x16;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x01, m_TelNo++);
                sendTelegram[0] = 0xA4;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x02, m_TelNo++);
                byte[] telegram = m_encoding.GetBytes("12345678901234567890123456789012345678");
                cs.AddTelegramToQueue(telegram, 0, 0, 0x1001, m_TelNo++);
            }
        }

        /// <summary>
        /// Sends 0xA0, a fixed 4-byte block and then 38 asterisks as the scrolling text content,
        /// all after the 0x16 prefix.
        /// </summary>
        private void SetRolltext()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "SetRolltext", "");
            lock (m_lockerSend)
            {
                byte[] sendTelegram = new byte[1];
                sendTelegram[0] = 0x16;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x01, m_TelNo++);
                sendTelegram[0] = 0xA0;
                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x02, m_TelNo++);
                byte[] telegram = new byte[] { 0x00, 0x35, 0x00, 0x0A };
                cs.AddTelegramToQueue(telegram, 0, 0, 0x1001, m_TelNo++);
                telegram = m_encoding.GetBytes(new String('*', 38));
                cs.AddTelegramToQueue(telegram, 0, 0, 0x1001, m_TelNo++);
            }
        }

        /// <summary>
        /// Forwards a typed character only if its byte is between 0x20 and 0x80, for example 'a'
        /// (0x61). Other bytes, such as 0x0D, are dropped here; Return goes through
        /// SendSpecialKeyToOSD instead.
        /// </summary>
        public void SendASCIIKeyToOSD(byte ch)
        {
            lock (m_lockerSend)
            {
                byte[] telegram = new byte[] { ch };
                if (telegram[0] >= 0x20 && telegram[0] <= 0x80)
                    cs.AddTelegramToQueue(telegram, 0, 0, telegram[0], m_TelNo++);
            }
        }

        /// <summary>
        /// Maps navigation and function keys to device key bytes. Only unmodified keys and
        /// Shift+Tab are handled; any other key or modifier combination leaves the sentinel 0xFF
        /// and sends nothing.
        /// </summary>
        public void SendSpecialKeyToOSD(Keys key, Keys modifiers)
        {
            bool softMode = false;
            byte[] telegram = new byte[] { 0xFF };
            if (modifiers == Keys.None)
            {
                switch (key)
                {
                    case Keys.Escape:
                        telegram[0] = 0xCB;
                        break;
                    case Keys.Return:
                        telegram[0] = 0x0D;
                        break;
                    case Keys.Tab:
                        telegram[0] = 0xCC;
                        break;
                    case Keys.Delete:
                        telegram[0] = 0xD6;
                        break;
                    case Keys.Back:
                        telegram[0] = 0xD7;
                        break;
                    case Keys.F1:
                        telegram[0] = 0xDA;
                        break;
                    case Keys.F2:
                        // F2 and F10 need the 0x16 prefix, sent first with an acknowledge timeout.
                        softMode = true;
                        telegram[0] = 0xB0; //ON
                        break;
                    case Keys.F10:
                        softMode = true;
                        telegram[0] = 0xB1; //OFF
                        break;
                    case Keys.Up:
                        telegram[0] = 0x06;
                        break;
                    case Keys.Down:
                        telegram[0] = 0x07;
                        break;
                    case Keys.Left:
                        telegram[0] = 0x08;
                        break;
                    case Keys.Right:
                        telegram[0] = 0x09;
                        break;
                    case Keys.PageUp:
                        telegram[0] = 0x04; //page up
                        break;
                    case Keys.PageDown:
                        telegram[0] = 0x05;
                        break;
                }
            }
            else if (modifiers == Keys.Shift)
            {
                switch (key)
                {
                    case Keys.Tab:
                        telegram[0] = 0xCD;
                        break;
                }
            }

            // 0xFF means "no mapping", so unmapped keys never reach the device.
            if (telegram[0] != 0xFF)
            {
                lock (m_lockerSend)
                {
                    if (softMode)
                    {
                        byte[] softSetting = new byte[] { 0x16 };
                        cs.AddTelegramToQueue(softSetting, cTimeoutACK, 0, telegram[0], m_TelNo++);
                    }
                    cs.AddTelegramToQueue(telegram, 0, 0, telegram[0], m_TelNo++);
                }
            }
        }
        #endregion

        #region Background task and communication stuff (Spering related)
        /// <summary>
        /// Called periodically with a millisecond tick count. Each query fires when the unchecked
        /// difference TickCount - timer turns positive, which stays correct when the int tick count
        /// wraps. All queries only enqueue telegrams; results arrive later through
        /// cs_evByteArrived.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                if (m_CommunicationBlocked)
                {
                    //fake query for board reset if telegram sequence accidently got out of sync
                    if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                    {
                        m_GetDistMainTimer = TickCount + cPressureQueryTime;
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0xCB; //fake telegram
                            cs.AddTelegramToQueue(sendTelegram, 0, 0, 0x00, m_TelNo++);
                        }
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Vrb, clsCore.enmClassTypes.Device, CLASS_NAME, "BackgrundTask", "Communication blocked.");
                        RequestStatus(cTimeoutACK);   
                    }
                    return;
                }
                // Licenses checken. Wenn diese nicht gültig sind, jegliche Kommunikation abschalten und ConnectionFlag auf Rot setzen.
                if (m_ValidLicenses == 0)
                {
                    m_ConnectionFlag = false;
                    m_CommunicationBlocked = true;
                    return;
                }

                // Main distance is polled without checking the connection flag, so it also
                // restores the connection: any complete reply sets m_ConnectionFlag true. The
                // other queries wait for that flag.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    lock (m_lockerSend)
                    {
                        byte[] sendTelegram = new byte[1];
                        sendTelegram[0] = 0x03; //ETX
                        cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                        sendTelegram[0] = 0x30; //"0"
                        cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                        sendTelegram[0] = 0x01; //SOH
                        cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x3001, m_TelNo++);
                    }
                }

                if (m_HasLatDistance)
                {
                    if (unchecked(TickCount - m_GetDistSatTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetDistSatTimer = TickCount + cDistSatQueryTime;
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0x03; //ETX
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x30; //"0"
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x16; //DC6
                            cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x3016, m_TelNo++);
                        }
                    }
                }

                if (m_HasInclinationL)
                {
                    if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetInclinationTimer = TickCount + cInclinationLQueryTime;
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0x03; //ETX
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            // The alternate form sends "0" and BEL and expects a 5-byte reply; the
                            // other sends "1" and a zero byte and expects 7 bytes. Both tag the
                            // final telegram 0x3100, which is the ID the receive handler parses.
                            if (m_AlternateInclination)
                            {
                                sendTelegram[0] = 0x30; //"0"
                                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                                sendTelegram[0] = 0x07; //BEL
                            }
                            else
                            {
                                sendTelegram[0] = 0x31; //"1"
                                cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                                sendTelegram[0] = 0x00;
                            }
                            cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x3100, m_TelNo++);
                        }
                    }
                }

                // Queued with ID 0x300e.
                if (m_HasTemperature)
                {
                    if (unchecked(TickCount - m_GetTemperatureTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetTemperatureTimer = TickCount + cTemperatureQueryTime;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Vrb, clsCore.enmClassTypes.Device, CLASS_NAME, "BackgrundTask", "Query temperature");
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0x03; //ETX
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x30; //"0"
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x0E; //SO
                            cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x300e, m_TelNo++);
                        }
                    }
                }

                if (m_HasPressure)
                {
                    if (unchecked(TickCount - m_GetPressureTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetPressureTimer = TickCount + cPressureQueryTime;
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0x03; //ETX
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x30; //"0"
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x0B; //Vertical Tab
                            cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x300b, m_TelNo++);
                        }
                    }
                }

                // Pan and rotate are queued as two three-telegram sequences in one tick, tagged
                // 0x3009 and 0x300a; the receive handler expects 4 and 3 bytes for them.
                if (m_ReadOtherData && m_HasPan)
                {
                    if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ConnectionFlag == true)
                    {
                        m_GetPanTimer = TickCount + cPanQueryTime;
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0x03; //ETX
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x30; //"0"
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x09; //HT
                            cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x3009, m_TelNo++);
                        }
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0x03; //ETX
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x30; //"0"
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x3000, m_TelNo++);
                            sendTelegram[0] = 0x0A; //LF
                            cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x300a, m_TelNo++);
                        }
                    }
                }

                // Once a second while connected, the status query is repeated only while
                // m_VersionInfo is still empty, so normal operation does not request status again.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag == true)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                    if (m_VersionInfo.Length == 0)
                    {
                        lock (m_lockerSend)
                        {
                            byte[] sendTelegram = new byte[1];
                            sendTelegram[0] = 0x03; //ETX - show mode
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x1000, m_TelNo++);
                            sendTelegram[0] = 0x01; //SOH - start heading
                            cs.AddTelegramToQueue(sendTelegram, cTimeoutACK, 0, 0x1000, m_TelNo++);
                            sendTelegram[0] = 0x01; //SOH - start heading
                            cs.AddTelegramToQueue(sendTelegram, 0, cTimeoutResponse, 0x1001, m_TelNo++);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        /// <summary>
        /// Runs when the serial layer reports a timeout. It counts the timeout, blocks polling,
        /// marks the connection down and resets the receiver, so the next byte is treated as the
        /// start of a new reply or acknowledge.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_CommunicationBlocked = true;
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
            return;
        }

        /// <summary>
        /// Records which telegram is now on the wire; the receive handler uses this to read the
        /// next reply.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_LastTelIDSent = TelegramID;
            m_ResponseTimer.Restart();
            return;
        }

        /// <summary>
        /// Byte-level receiver. In state 0 a 0x0D byte is an acknowledge; any other byte starts a
        /// reply whose length is chosen from m_LastTelIDSent. State 1 collects bytes until that
        /// length is reached, then decodes the reply under m_locker and reports the response to the
        /// serial layer.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                #region case 0: search
                case 0:
                    {
                        //search
                        if (bin == 0x0D)
                        {
                            // The serial layer uses this to release the telegram that was waiting
                            // for an acknowledge.
                            cs.ACKFound = true;
                            break;
                        }

                        m_RecDataIndex = 0;
                        // The first reply byte is stored at index 0, so the lengths below include
                        // it.
                        m_RecData[m_RecDataIndex++] = bin;
                        // If the last ID is not listed, the state stays 0 and this byte is
                        // discarded when the next one arrives.
                        switch (m_LastTelIDSent)
                        {                                                                
                            case 0x3001: //Entfernungsmesser: Hauptmessstrecke                            
                            case 0x3016: //Entfernungsmesser: zweite Messstrecke                            
                                {
                                    m_RecState = 1;
                                    // Distance replies are 9 characters, such as "+0012.345".
                                    m_RecDataLen = 9;
                                    break;
                                }
                            case 0x3100: //Inklinator
                                {
                                    m_RecState = 1;
                                    if (m_AlternateInclination)
                                        m_RecDataLen = 5;
                                    else
                                        m_RecDataLen = 7;
                                    break;
                                }
                            case 0x3009: //Schwenkkopf Pan 
                                {
                                    m_RecState = 1;
                                    m_RecDataLen = 4;
                                    break;
                                }
                            case 0x300A: //Schwenkkopf Rotation
                                {
                                    m_RecState = 1;
                                    m_RecDataLen = 3;
                                    break;
                                }
                            case 0x300B: //Drucksensor
                                {
                                    m_RecState = 1;
                                    m_RecDataLen = 3;
                                    break;
                                }
                            case 0x1001: //Status
                                {
                                    m_RecState = 1;
                                    // A status reply is 30 bytes; the decoder uses bytes 0 to 19.
                                    m_RecDataLen = 30;
                                    break;
                                }
                            case 0xAA00: //Field configuration
                                {
                                    m_RecState = 1;
                                    m_RecDataLen = 8;
                                    break;
                                }
                        }
                        break;
                    }
                #endregion

                #region case 1: data
                case 1:
                    {
                        //data
                        m_RecData[m_RecDataIndex++] = bin;
                        // The reply is complete once the index reaches the chosen length. Every
                        // completed reply marks the connection as up, whatever its content.
                        if (m_RecDataIndex == m_RecDataLen)
                        {
                            lock (m_locker)
                            {
                                m_ConnectionFlag = true;
                                switch (m_LastTelIDSent)
                                {
                                    case 0x3001: //Entfernungsmesser: Hauptmessstrecke
                                        {
                                            // The 9 characters pass through ReplaceDecSep and are
                                            // parsed with double.TryParse. "+0012.345" gives
                                            // 12.345, which is then converted to the application
                                            // unit. If parsing fails, the value becomes 0.0 and a
                                            // warning is logged.
                                            string sVal = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, 9));
                                            if (double.TryParse(sVal, out m_valDistanceMain))
                                            {
                                                AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                            }
                                            else
                                            {
                                                m_valDistanceMain = 0.0;
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Wrn, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "Main distance string is not parsable: " + sVal);
                                            }
                                            break;
                                        }
                                    case 0x3016: //Entfernungsmesser: zweite Messstrecke
                                        {
                                            string sVal = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, 9));
                                            if (double.TryParse(sVal, out m_valDistanceSat))
                                            {
                                                AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                            }
                                            else
                                            {
                                                m_valDistanceSat = 0.0;
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Wrn, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "Lateral distance string is not parsable: " + sVal);
                                            }
                                            break;
                                        }
                                    case 0x3100: //Inklination l
                                        {
                                            string sVal;
                                            // The 5-byte alternate reply is parsed whole. The
                                            // 7-byte reply is parsed from byte 1 for 5 characters,
                                            // so the first byte and the last byte are left out.
                                            if (m_AlternateInclination)
                                                sVal = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, 5));
                                            else
                                                sVal = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 1, 5));

                                            if (double.TryParse(sVal, out m_valInclinationL))
                                            {
                                                // Degrees are converted to percent slope as
                                                // tan(angle) * 100, for example 45° gives 100 and
                                                // 10° about 17.63.
                                                if (m_InclinationUnitIsDegree)
                                                    m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180.0)) * 100.0;
                                            }
                                            else
                                            {
                                                m_valInclinationL = 0.0;
                                                if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Wrn, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "Inclination string is not parsable: " + sVal);
                                            }
                                            break;
                                        }
                                    case 0x3009: //SchwenkkopfPan
                                        {
                                            string sVal = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, 4));
                                            if (!double.TryParse(sVal, out m_valPan))
                                            {
                                                m_valPan = 0.0;
                                                if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Wrn, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "Pan string is not parsable: " + sVal);
                                            }
                                            break;
                                        }
                                    case 0x300A: //SchwenkkopfRotation
                                        {
                                            string sVal = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, 3));
                                            if (!double.TryParse(sVal, out m_valRotate))
                                            {
                                                m_valRotate = 0.0;
                                                if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Wrn, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "Rotate string is not parsable: " + sVal);
                                            }
                                            break;
                                        }
                                    case 0x300B: //Drucksensor
                                        {
                                            string sVal = TORLATIX.Core.clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, 3));
                                            if (!double.TryParse(sVal, out m_valPressure))
                                            {
                                                m_valPressure = 0.0;
                                                if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Wrn, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "Pressure string is not parsable: " + sVal);
                                            }
                                            break;
                                        }
                                    case 0x1001: //List version
                                        {
                                            // Status layout: bytes 8-15 hold the version and bytes
                                            // 0-7 the serial number, combined as "version, SN
                                            // serial".
                                            m_VersionInfo = m_encoding.GetString(m_RecData, 8, 8);
                                            m_VersionInfo = m_VersionInfo + ", SN " + m_encoding.GetString(m_RecData, 0, 8);

                                            // Byte 16 holds the license bits, shown in binary, so
                                            // 0x05 is logged as "101". Zero appends "NO license"
                                            // instead.
                                            if (m_RecData[cDeviceOSDObjectCnt] != 0x00)
                                                m_VersionInfo = m_VersionInfo + ", license: " + Convert.ToString(m_RecData[cDeviceOSDObjectCnt], 2);
                                            else
                                                m_VersionInfo += ", NO license";
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "id string: " + m_VersionInfo);

                                            // Stored so the background task can check for a zero
                                            // license on its next tick.
                                            m_ValidLicenses = m_RecData[cDeviceOSDObjectCnt];
                                            // Statuszeilen
                                            int Statusstate = m_RecData[17];
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "status lines: " + Convert.ToString(Statusstate, 2));

                                            // anzahl zeilen
                                            Statusstate = m_RecData[18];
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "display rows: " + Statusstate.ToString());

                                            // Bit 0x02 of byte 19 selects feet; when it is clear
                                            // the device unit is meters. Distance conversions to
                                            // and from the application unit depend on this value.
                                            Statusstate = m_RecData[19];
                                            if ((Statusstate & 0x02) == 0x00)
                                                m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                                            else
                                                m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "device distance unit is: " + m_DevDistanceUnit.ToString());                                            
                                            // Any decoded status reply lifts the block; the
                                            // license check in the background task may then block
                                            // again.
                                            m_CommunicationBlocked = false;
                                            break;
                                        }
                                    case 0xAA00: //OSD object configuration
                                        {
                                            // Copies the 8 bytes into the shared buffer before
                                            // setting the flag, so ReadObjectConfig never returns
                                            // before the data is in place.
                                            Buffer.BlockCopy(m_RecData, 0, m_StatusFieldConfig, 0, m_StatusFieldConfig.Length);
                                            m_StatusFieldConfigValid = true;
                                            break;
                                        }

                                    default:
                                        {
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trc, clsCore.enmClassTypes.Device, CLASS_NAME, "DecodeData", "Response for command: 0x" + m_LastTelIDSent.ToString("X"));
                                            break;
                                        }
                                }
                            }
                            // Tells the serial layer that the expected response has arrived, then
                            // rearms the receiver for the next reply.
                            cs.ResponseFound = true;
                            m_RecState = 0;
                            break;
                        }
                        break;
                    }
                #endregion
                default:
                    {
                        // Unknown states fall back to searching.
                        m_RecState = 0;
                        break;
                    }
            }
            return;
        }
        #endregion
    }
}
