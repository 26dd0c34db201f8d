/*
 * Drives a camera control unit's on-screen display and distance readout over a 19200-baud serial
 * link, implementing the DeviceBase hooks. Commands are built as byte telegrams and queued on a
 * clsSerial instance. Replies arrive one byte at a time in cs_evByteArrived, whose state machine
 * fills shared fields (distances, inclination, screen size, version) under m_locker for
 * GetValue_Instance to read. BackgroundTask_Instance polls the version and screen size until they
 * are known, and the distance every 500 ms. Colours and object positions are kept locally and
 * resent as a batch by DEInit, and the detected firmware version switches optional features on
 * through UpdateDevVersionDependentFlags.
 */
using System;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using System.IO.Ports;
using ValvaRia.VideoInterfaces;
using System.Diagnostics;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Serial OSD device whose behaviour branches on m_DevVersion, the firmware version times ten:
    /// most colour features need 20 or more, lateral distance needs 33 and outline-from-foreground
    /// needs 50.
    /// </summary>
    class Device_MiniCamCCU : DeviceBase
    {
        private const string CLASS_NAME = nameof(Device_MiniCamCCU);

        /// <summary>
        /// One past the last ConsoleColor value (White is 15), so console-side indices 0 to 15 stay
        /// distinct from this transparent marker; TranslateColor maps it to
        /// DEVICECOLOR_TRANSPARENT.
        /// </summary>
        const byte CONSOLECOLOR_TRANSPARENT = 16;
        /// <summary>
        /// Device-side transparent colour byte; because it is above 15, the checks against 15 in
        /// the black/white toggles leave a transparent background alone.
        /// </summary>
        const byte DEVICECOLOR_TRANSPARENT = 0xFF;

        /// <summary>
        /// The GET values are also the command bytes that cs_evByteArrived finds in a reply, and it
        /// switches on them to decide how to decode the data bytes.
        /// </summary>
        const byte CMD_SCREENDIM_GET = 48;  // Header 0x30
        const byte CMD_IFVERSION_GET = 64;  // Header 0x40
        const byte CMD_DISTMAIN_GET = 80;   // Header 0x50
        const byte CMD_DISTMAIN_SET = 81;   // Header 0x51
        const byte CMD_DISTSAT_GET = 90;    // Header 0x5A
        const byte CMD_DISTSAT_SET = 91;    // Header 0x5B

        #region ObjectCodes
        /// <summary>
        /// Bit masks combined into the single mask byte of the object on/off telegrams; for example
        /// main distance plus time gives 0x04 | 0x01 = 0x05.
        /// </summary>
        const byte UDTEXTOBJECT_FLAG_TIME = 0x01;
        const byte UDTEXTOBJECT_FLAG_DATE = 0x02;
        const byte UDTEXTOBJECT_FLAG_DISTMAIN = 0x04;
        const byte UDTEXTOBJECT_FLAG_INCLINATIONL = 0x08;
        const byte UDTEXTOBJECT_FLAG_DISTSAT = 0x10;

        /// <summary>
        /// Object slot indices written into the definition telegrams; each index equals the bit
        /// number of the flag with the same suffix.
        /// </summary>
        const byte UDTEXTOBJECT_IDX_TIME = 0x00;
        const byte UDTEXTOBJECT_IDX_DATE = 0x01;
        const byte UDTEXTOBJECT_IDX_DISTMAIN = 0x02;
        const byte UDTEXTOBJECT_IDX_INCLINATIONL = 0x03;
        const byte UDTEXTOBJECT_IDX_DISTSAT = 0x04;
        #endregion

        #region Fields
        /// <summary>
        /// Guards the measured values and m_ConnectionFlag between the serial receive callback,
        /// which writes them, and GetValue_Instance, which reads them; the receive state fields are
        /// used without it.
        /// </summary>
        readonly Object m_locker = new Object();

        /// <summary>
        /// Data bytes of one reply; the parser only accepts declared lengths below 20, and indices
        /// 10 to 13 are reused as scratch space when bytes are reordered for BitConverter.
        /// </summary>
        byte[] m_RecData = new byte[120];

        const int cScreenWidth = 20;
        const int cScreenHeight = 10;
        /// <summary>
        /// Subtracted from incoming X and Y in WriteTextXY and ObjectSetPos; at zero they leave
        /// coordinates unchanged.
        /// </summary>
        const int cScreenXOffset = 0;
        const int cScreenYOffset = 0;

        const int cTimeoutACK = 500;   // ACK, NACK for commands with return value
        const int cTimeoutACKText = 1000;   // ACK, NACK for write text commands
        const int cTimeoutResponse = 500;   // binary response for commands
        /// <summary>
        /// Passed to clsSerial.Init as its retry count.
        /// </summary>
        const int cRetryCnt = 3;

        const int cDistMainQueryTime = 500;   // Query distance all 500 msec
        const int cScreenDimQueryTime = 2000;   // Query screen dimensions all 2 seconds
        const int cIfVersionQueryTime = 2000;   // Query device version all 2 seconds
        #endregion

        #region Private static members
        // Acknowledgements
        private const Byte ACK = 0x06;
        /// <summary>
        /// Both acknowledgement bytes are matched only in the command position of a reply, in
        /// receive state 2.
        /// </summary>
        private const Byte NACK = 0x15;
        #endregion

        #region Device individual fields

        /// <summary>
        /// Restarted whenever clsSerial reports a telegram sent, so its elapsed time at the end of
        /// a reply is the response time written to the background log.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Raw text of the interface-version reply; while it is empty BackgroundTask_Instance keeps
        /// querying, and GetDeviceID returns it as is.
        /// </summary>
        private String m_VersionInfo = "";
        /// <summary>
        /// Running telegram number, post-incremented for every telegram queued.
        /// </summary>
        private Int32 m_TelNo = 0;

        /// <summary>
        /// Receive state: 0 waits for a length byte, 1 for the checksum, 2 for the command byte, 3
        /// collects m_RecDataLen data bytes.
        /// </summary>
        private Int32 m_RecState = 0;
        private Int32 m_RecCmd = 0;
        private Int32 m_RecDataLen = 0;
        private Int32 m_RecChkSum = 0;
        private Int32 m_RecDataIndex = 0;
        /// <summary>
        /// Latest decoded values, distances already converted to the application unit; written
        /// under m_locker.
        /// </summary>
        private double m_valDistanceMain = 0d;
        private double m_valDistanceSat = 0d;
        private double m_valInclinationL = 0d;
        private double m_valInclinationLSat = 0d;

        private Int32 m_DevVersion = 0;    // V2.3 => 23
        private Int32 m_ScreenWidth = 0;   // 0 until the value is read
        private Int32 m_ScreenHeight = 0;  // 0 until the value is read

        /// <summary>
        /// Local copies of what is switched on in the OSD; only the screen starts on. ObjectOnOff
        /// updates them, and the screen switch replays the object states from them.
        /// </summary>
        private Boolean m_bStateScreen = true;
        private Boolean m_bStateDistMain = false;
        private Boolean m_bStateDistSat = false;
        private Boolean m_bStateInclinationL = false;
        private Boolean m_bStateDate = false;
        private Boolean m_bStateTime = false;

        /// <summary>
        /// Object positions as last sent; telegrams carry the row before the column. ObjectSetPos
        /// updates them so every later DEInit resends the current positions.
        /// </summary>
        private byte m_PosXDistMain = 7;
        private byte m_PosYDistMain = 7;

        private byte m_PosXDistSat = 9;
        private byte m_PosYDistSat = 9;

        private byte m_PosXInclination = 8;
        private byte m_PosYInclination = 8;

        private byte m_PosXDate = 6;
        private byte m_PosYDate = 6;

        private byte m_PosXTime = 5;
        private byte m_PosYTime = 5;

        /// <summary>
        /// Font and colour bytes for free text, in the device palette (0x00 to 0x07, 0xFF
        /// transparent), not ConsoleColor indices.
        /// </summary>
        private byte m_TextFont = 5;
        private byte m_TextForeColor = 0x07;
        private byte m_TextBackColor = 0x00;
        private byte m_TextOutlineColor = 15;

        /// <summary>
        /// Same for the OSD objects; these go into every object definition telegram.
        /// </summary>
        private byte m_ObjectFont = 5;
        private byte m_ObjectForeColor = 0x07;
        private byte m_ObjectBackColor = 0x00;
        private byte m_ObjectOutlineColor = 15;

        /// <summary>
        /// Set by the black/white toggles and cleared by SetDefaultColors; they change how the
        /// background-on toggles pick a colour.
        /// </summary>
        private Boolean m_textIsBW = false;
        private Boolean m_objectIsBW = false;

        /// <summary>
        /// Tick value at which each periodic query is next due; zero makes the first check fire as
        /// soon as the tick count is positive.
        /// </summary>
        private Int32 m_GetDistMainTimer = 0;
        private Int32 m_GetScreenDimTimer = 0;
        private Int32 m_GetIfVersionTimer = 0;

        /// <summary>
        /// m_Logging enables the screen-size log line, m_LoggingBK the per-reply distance,
        /// inclination and response-time lines.
        /// </summary>
        private Boolean m_Logging = false;
        private Boolean m_LoggingBK = false;
        private Boolean m_HasInclinationObject = false;   // appears in firmware V2.0

        /// <summary>
        /// Type bytes sent with the main and secondary distance objects in DEInit; PreInit_Instance
        /// picks the pair by display unit.
        /// </summary>
        private byte m_DistanceType;
        private byte m_DistanceTypeSat;
        private Boolean m_HasLatDistance = false;         // appears in firmware V2.3

        private Boolean m_SimV2_0 = false;                // Simulates version "2.0" in function cs_evByteArrived

        private Boolean m_OutlineColorIsForeColor = false;        // Outline color is font color only from version "5.0" / 50

        #endregion

        #region protected instance methods

        /// <summary>
        /// Loads settings before the port is opened: text encoding, logging switches, the last
        /// known firmware version (so feature flags are right before the device answers), the
        /// distance type bytes and, for version 20 or newer, the stored colours. Stored colours are
        /// ConsoleColor indices translated to device bytes; if foreground and background end up
        /// equal, the pair falls back to fixed values so text stays visible. Outline colours then
        /// follow foreground or background according to m_OutlineColorIsForeColor.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // Windows-1252 single-byte code page; WriteTextXY and the version decoding both rely
            // on one byte per character.
            m_encoding = Encoding.GetEncoding(1252);

            m_DevDistanceUnit = DistanceUnits.meter;

            m_Logging = (Boolean)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (Boolean)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            // Any simulated version of 20 or more turns the simulation on; cs_evByteArrived then
            // reports V2.0 and a 37x16 screen.
            m_SimV2_0 = Settings.GetDeviceSettingInt(Settings.DevSettings.SimulateDevVersion, m_DeviceInfo.InternalName, 0) >= 20;

            m_DevVersion = Settings.GetDeviceSettingInt(Settings.DevSettings.LastKnownDevVersion, m_DeviceInfo.InternalName);
            // Must run after m_DevVersion is loaded, since every flag it sets is derived from it.
            UpdateDevVersionDependentFlags();

            // Without a configured display unit the metric pair is used; an unknown unit also
            // reaches the metric pair through default.
            if (Settings.GetDeviceSettingBool(Settings.DevSettings.HasDistanceDisplayUnit, m_DeviceInfo.InternalName))
            {
                switch ((MeasuringUnits)Settings.GetDeviceSettingInt(Settings.DevSettings.DistanceDisplayUnit, m_DeviceInfo.InternalName))
                {
                    case MeasuringUnits.Feet:
                        m_DistanceType = 0x12;
                        m_DistanceTypeSat = 0x15;
                        break;

                    case MeasuringUnits.Meter:
                    default:
                        m_DistanceType = 0x10;
                        m_DistanceTypeSat = 0x13;
                        break;
                }
            }
            else
            {
                m_DistanceType = 0x10;
                m_DistanceTypeSat = 0x13;
            }

            // Older firmware keeps the initial field values, foreground 0x07 on background 0x00.
            if (m_DevVersion >= 20)
            {
                m_TextForeColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName));
                m_TextBackColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName));
                m_ObjectForeColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName));
                m_ObjectBackColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName));

                if (m_TextForeColor == m_TextBackColor)
                {
                    // The enum values are stored directly: Gray is 7 and Black is 0, the same
                    // bytes as the last and first entries of the device palette.
                    m_TextForeColor = (byte)ConsoleColor.Gray;
                    m_TextBackColor = (byte)ConsoleColor.Black;
                }
                if (m_ObjectForeColor == m_ObjectBackColor)
                {
                    m_ObjectForeColor = (byte)ConsoleColor.Gray;
                    m_ObjectBackColor = (byte)ConsoleColor.Black;
                }
            }
            // Set after the equal-colour fallback so the outline matches the final colours.
            if (m_OutlineColorIsForeColor)
            {
                m_TextOutlineColor = m_TextForeColor;
                m_ObjectOutlineColor = m_ObjectForeColor;
            }
            else
            {
                m_TextOutlineColor = m_TextBackColor;
                m_ObjectOutlineColor = m_ObjectBackColor;
            }

            return 0;
        }

        /// <summary>
        /// Replaces any open link, opens the port at 19200 baud, 8 data bits, no parity, one stop
        /// bit and no handshake, hooks the three serial events and queues the object setup. The
        /// objects sent depend on flags derived from the stored version; when the real version
        /// arrives and changes those flags, cs_evByteArrived queues DEInit again.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                // Re-initialising tears the existing link down first.
                Shutdown();
            }

            cs = new clsSerial();
            if (!cs.Init(m_DeviceInfo.Port, 19200, Parity.None, 8, StopBits.One, Handshake.None, "MiniCamCCU", cRetryCnt))
            {
                // When the port fails to open, no events are hooked and nothing is queued.
                return ReturnCodes.DevErr_NotOpen;
            }

            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // Sends the object definitions with the colours and positions loaded in
            // PreInit_Instance.
            DEInit();

            return 0;
        }

        /// <summary>
        /// Closes the port and stores the current version so the next PreInit_Instance starts with
        /// the right feature flags.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;

            Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevVersion, m_DevVersion, m_DeviceInfo.InternalName);
        }

        /// <summary>
        /// The colour-setting and black/white functions depend on firmware version 20 or newer;
        /// every other function listed is accepted regardless of version.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.ShowText:
                case Functions.DeleteText:
                case Functions.ShowTimeAndDate:
                case Functions.UploadCharSheet:
                case Functions.ToggleTextColor:
                case Functions.ToggleTextBackColor:
                case Functions.ToggleObjectColor:
                case Functions.ToggleObjectBackColor:
                case Functions.ValvaRiaShowID:
                case Functions.DeInit:
                case Functions.ShowMask:
                    return ReturnCodes.Success;

                case Functions.SetTextColor:
                case Functions.SetTextBackColor:
                case Functions.SetObjectColor:
                case Functions.SetObjectBackColor:
                case Functions.ToggleTextAllBW:
                case Functions.ToggleTextAllBgOnOff:
                case Functions.ToggleTextBW:
                case Functions.ToggleTextBgOnOff:
                case Functions.SetDefaultColors:
                    if (m_DevVersion >= 20)
                    {
                        return ReturnCodes.Success;
                    }
                    else
                    {
                        return ReturnCodes.NotSupported;
                    }

                case Functions.ObjectToggle:
                case Functions.ObjectOnOff:
                case Functions.ObjectSetPos:
                case Functions.SetDateAndTime:
                case Functions.SetAppDistanceUnit:
                    return ReturnCodes.Success;
            }

            return ReturnCodes.NotSupported;
        }

        /// <summary>
        /// Dispatches a generic call to the local helpers; i1, i2, i3 and s carry function-specific
        /// arguments, for example column, row, colour mix and text for ShowText, or object, X and Y
        /// for ObjectSetPos.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, Int32 i1, Int32 i2, Int32 i3, String s)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // A positive i3 selects the parameterless clear below; otherwise the overload
                    // taking a flag is called.
                    if (i3 > 0)
                        return ClearScreen();

                    return ClearScreen(false);

                case Functions.ShowText:
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.DeleteText:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.ShowTimeAndDate:
                    return WriteTextYTime(i1, i2, s);
                   
                case Functions.ShowMask:
                    return WriteMask((MaskTypes)i1, s, i2, i3);

                case Functions.UploadCharSheet:
                    WriteCharset();
                    return ReturnCodes.Success;

                case Functions.ToggleTextColor:
                    return ToggleTextColor();

                case Functions.ToggleTextBackColor:
                    return ToggleTextBackColor();

                case Functions.ToggleObjectColor:
                    return ToggleObjectColor();

                case Functions.ToggleObjectBackColor:
                    return ToggleObjectBackColor();

                case Functions.SetTextColor:
                    // Calls from the application persist the colour in the settings; the internal
                    // black/white toggles pass false instead.
                    return SetTextColor(i1, true);

                case Functions.SetTextBackColor:
                    return SetTextBackColor(i1, true, false);

                case Functions.SetObjectColor:
                    return SetObjectColor(i1, true, true);

                case Functions.SetObjectBackColor:
                    return SetObjectBackColor(i1, true, true);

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

                case Functions.ValvaRiaShowID:
                    return ShowIDText();

                case Functions.DeInit:
                    return DEInit();

                case Functions.ObjectToggle:
                    // i1 is cast to OSDObjects; for ObjectOnOff any non-zero i2 means on.
                    return ObjectToggle((OSDObjects)i1);

                case Functions.ObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, i2 != 0);

                case Functions.ObjectSetPos:
                    return ObjectSetPos((OSDObjects)i1, i2, i3);

                case Functions.SetDateAndTime:
                    return SetDateAndTime();

                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((DistanceUnits)i1);
            }

            return ReturnCodes.NotSupported;
        }

        /// <summary>
        /// Distance and both inclination axes are always offered; the secondary distance only when
        /// m_HasLatDistance is set.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.Distance:
                case Values.InclinationX:
                case Values.InclinationY:
                    return ReturnCodes.Success;
                case Values.DistanceSat:
                    if (m_HasLatDistance)
                    {
                        return ReturnCodes.Success;
                    }
                    break;
            }
            return ReturnCodes.NotSupported;
        }

        /// <summary>
        /// Only distances can be written to the device; SetValue_Instance applies the same
        /// conditions.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.Distance)
            {
                return ReturnCodes.Success;
            }
            else
            if (valueID == Values.DistanceSat && m_HasLatDistance)
            {
                return ReturnCodes.Success;
            }
            return ReturnCodes.NotSupported;
        }

        /// <summary>
        /// Reads under m_locker, so a value and its validity are taken consistently with respect to
        /// the receive callback. Unsupported values return -999999 and are marked invalid.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out Boolean IsValid)
        {
            double result;
            lock (m_locker)
            {
                // Valid only while the last exchange succeeded; after a timeout the old number is
                // still returned but flagged invalid.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.Distance:
                        result = m_valDistanceMain;
                        break;

                    case Values.DistanceSat:
                        if (m_HasLatDistance)
                        {
                            result = m_valDistanceSat;
                        }
                        else
                        {
                            result = -999999d;
                            IsValid = false;
                        }
                        break;

                    case Values.InclinationX:
                    case Values.InclinationY:
                        // Both axes report the one inclination value the device sends.
                        result = m_valInclinationL;
                        break;

                    default:
                        result = -999999d;
                        IsValid = false;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Only InclinationY reports gon; every other value ID returns DegreeDecimal.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            if (valueID == Values.InclinationY)
            {
                return MeasuringUnits.Gon;
            }
            return MeasuringUnits.DegreeDecimal;
        }

        /// <summary>
        /// Main distance is always writable, the secondary distance only with lateral-distance
        /// support; SetDistance checks the version again.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            if (valueID == Values.Distance)
            {
                return SetDistance(value);
            }
            else if(valueID == Values.DistanceSat && m_HasLatDistance)
            {
                return SetDistance(value, true);
            }

            return ReturnCodes.NotSupported;
        }

        /// <summary>
        /// Screen can only be switched, positionable objects are the distances, date and time, and
        /// the inclination object only when m_HasInclinationObject is set; anything else comes back
        /// as constructed, unsupported unless ObjectTableEntry defaults otherwise.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            var oTE = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.Screen:
                    oTE.Supported = true;
                    oTE.CanToggle = true;
                    oTE.CanOnOff = true;
                    oTE.CanPosition = false;
                    oTE.CanToggleContent = false;
                    oTE.CanFormat = false;
                    break;

                case OSDObjects.DistanceMain:
                case OSDObjects.DistanceSat:
                case OSDObjects.Date:
                case OSDObjects.Time:
                    oTE.Supported = true;
                    oTE.CanToggle = true;
                    oTE.CanOnOff = true;
                    oTE.CanPosition = true;
                    oTE.CanToggleContent = false;
                    oTE.CanFormat = false;
                    break;

                case OSDObjects.Inclination_L:
                    if (m_HasInclinationObject)  // appears in firmware V2.0
                    {
                        oTE.Supported = true;
                        oTE.CanToggle = true;
                        oTE.CanOnOff = true;
                        oTE.CanPosition = true;
                        oTE.CanToggleContent = false;
                        oTE.CanFormat = false;
                    }
                    break;

                default:
                    break;
            }

            return oTE;
        }

        /// <summary>
        /// Screen size is 0 until the device reply arrives. Object colour tests use the same
        /// palette check as text colours; before version 20 every colour test answers 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                // PRIMARY
                case Functions.ScreenWidth:
                    return m_ScreenWidth;

                case Functions.ScreenHeight:
                    return m_ScreenHeight;

                //EXTENDED
                case Functions.TestTextColor:
                    if (m_DevVersion >= 20)
                    {
                        return TestTextColor(i1);
                    }
                    else
                    {
                        return 0;
                    }

                case Functions.TestTextBackColor:
                    if (m_DevVersion >= 20)
                    {
                        return TestTextBackColor(i1);
                    }
                    return 0;

                case Functions.TestObjectColor:
                    if (m_DevVersion >= 20)
                    {
                        return TestTextColor(i1);
                    }
                    return 0;

                case Functions.TestObjectBackColor:
                    if (m_DevVersion >= 20)
                    {
                        return TestTextBackColor(i1);
                    }
                    return 0;

                case Functions.CanSetBothBackColors:
                    return 1;
            }

            return 0;
        }

        /// <summary>
        /// Empty until the version reply arrives.
        /// </summary>
        internal override string GetDeviceID()
        {
            return this.m_VersionInfo;
        }
        #endregion

        #region CCU functions
        /// <summary>
        /// Queues the full object setup. For each object it sends a definition telegram (command
        /// byte 0x20 with slot, row, column, font and colours), then a 0x23 telegram carrying its
        /// flag and trailing bytes. Time, date and main distance are always sent; inclination and
        /// secondary distance only when their feature flags are set. On/off states are not touched.
        /// In every telegram built in this class the first byte equals the array length minus two,
        /// for example 0x09 for these 11-byte definitions.
        /// </summary>
        private ReturnCodes DEInit()
        {
            // Reset CCU front-end to default values
            byte[] DistanceObjText = { 0x09, 0x00, 0x20, 0x00, 0x00, m_PosYTime, m_PosXTime, m_ObjectFont, m_ObjectForeColor, m_ObjectBackColor, m_ObjectOutlineColor };
            // The definition above uses slot 0x00, the time slot, with the time position.
            cs.AddTelegramToQueue(DistanceObjText, cTimeoutResponse, 0, 0x20, m_TelNo++);
            byte[] DistanceMainText = { 0x08, 0x00, 0x23, 0x00, UDTEXTOBJECT_FLAG_TIME, 0x0B, 0x08, 0x00, 0x00, 0x3A };
            cs.AddTelegramToQueue(DistanceMainText, cTimeoutResponse, 0, 0x23, m_TelNo++);

            byte[] DateObjText = { 0x09, 0x00, 0x20, 0x00, UDTEXTOBJECT_IDX_DATE, m_PosYDate, m_PosXDate, m_ObjectFont, m_ObjectForeColor, m_ObjectBackColor, m_ObjectOutlineColor };
            cs.AddTelegramToQueue(DateObjText, cTimeoutResponse, 0, 0x20, m_TelNo++);
            byte[] DateText = { 0x08, 0x00, 0x23, 0x00, UDTEXTOBJECT_FLAG_DATE, 0x04, 0x08, 0x00, 0x00, 0x2E };
            cs.AddTelegramToQueue(DateText, cTimeoutResponse, 0, 0x23, m_TelNo++);

            byte[] DistanceObjText1 = { 0x09, 0x00, 0x20, 0x00, UDTEXTOBJECT_IDX_DISTMAIN, m_PosYDistMain, m_PosXDistMain, m_ObjectFont, m_ObjectForeColor, m_ObjectBackColor, m_ObjectOutlineColor };
            cs.AddTelegramToQueue(DistanceObjText1, cTimeoutResponse, 0, 0x20, m_TelNo++);
            // The unit-dependent type byte from PreInit_Instance goes in the sixth position.
            byte[] DistanceMainText1 = { 0x08, 0x00, 0x23, 0x00, UDTEXTOBJECT_FLAG_DISTMAIN, m_DistanceType, 0x08, 0x00, 0x02, 0x2E };
            cs.AddTelegramToQueue(DistanceMainText1, cTimeoutResponse, 0, 0x23, m_TelNo++);

            if (m_HasInclinationObject)  // appears in firmware V2.0
            {
                byte[] DistanceObjText2 = { 0x09, 0x00, 0x20, 0x00, UDTEXTOBJECT_IDX_INCLINATIONL, m_PosYInclination, m_PosXInclination, m_ObjectFont, m_ObjectForeColor, m_ObjectBackColor, m_ObjectOutlineColor };
                cs.AddTelegramToQueue(DistanceObjText2, cTimeoutResponse, 0, 0x20, m_TelNo++);
                byte[] DistanceMainText2 = { 0x08, 0x00, 0x23, 0x00, UDTEXTOBJECT_FLAG_INCLINATIONL, 0x1A, 0x08, 0x00, 0x01, 0x2E };
                cs.AddTelegramToQueue(DistanceMainText2, cTimeoutResponse, 0, 0x23, m_TelNo++);
            }

            // Only with lateral distance, which needs version 33 and the setting.
            if (m_HasLatDistance)
            {
                byte[] DistanceObjText3 = { 0x09, 0x00, 0x20, 0x00, UDTEXTOBJECT_IDX_DISTSAT, m_PosYDistSat, m_PosXDistSat, m_ObjectFont, m_ObjectForeColor, m_ObjectBackColor, m_ObjectOutlineColor };
                cs.AddTelegramToQueue(DistanceObjText3, cTimeoutResponse, 0, 0x20, m_TelNo++);
                byte[] DistanceMainText3 = { 0x08, 0x00, 0x23, 0x00, UDTEXTOBJECT_FLAG_DISTSAT, m_DistanceTypeSat, 0x08, 0x00, 0x02, 0x2E };
                cs.AddTelegramToQueue(DistanceMainText3, cTimeoutResponse, 0, 0x23, m_TelNo++);
            }

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Derives the feature flags from m_DevVersion: inclination from a setting or version 20,
        /// lateral distance only with version 33 and the setting, outline-from-foreground from
        /// version 50. For example version 23 gives inclination but no lateral distance unless the
        /// version reaches 33.
        /// </summary>
        private void UpdateDevVersionDependentFlags()
        {
            m_HasInclinationObject = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationLObjectDef0, m_DeviceInfo.InternalName) || m_DevVersion >= 20;  // appears in firmware V2.0
            m_HasLatDistance = m_DevVersion >= 33 && Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0, m_DeviceInfo.InternalName);  // appears in firmware V2.3
            m_OutlineColorIsForeColor = m_DevVersion >= 50;
        }

        /// <summary>
        /// Clears the OSD and prints the raw version text at column 1, row 2; while the screen size
        /// is still 0, WriteTextXY rejects that position and the text is not sent.
        /// </summary>
        private ReturnCodes ShowIDText()
        {
            ClearScreen();
            
            WriteTextXY(1, 2, 0, m_VersionInfo, false);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Queues the four-byte clear command, acknowledged within cTimeoutACK.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            byte[] cmdClearScreen = { 0x02, 0x00, 0x18, 0x00 };
            cs.AddTelegramToQueue(cmdClearScreen, cTimeoutACK, 0, 0x18, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Encodes the text in code page 1252, blanks bytes the firmware cannot show and queues one
        /// text telegram: header (length, command, row, column, font, colours), text, then a
        /// trailing zero. Coordinates outside 0 to width and 0 to height, both inclusive, are
        /// dropped silently with Success, so while the screen size is still 0 only position (0,0)
        /// gets through.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            X = X - cScreenXOffset;
            Y = Y - cScreenYOffset;

            byte[] mesg = m_encoding.GetBytes(Text);

            // From version 20 only bytes 0x80 to 0x9F become spaces; older firmware gets 7-bit
            // text only. For example 'ü' (0xFC) is kept on version 20 but becomes a space on
            // version 10.
            if (m_DevVersion >= 20)
            {
                for (int i = 0; i < mesg.Length; i++)
                {
                    if (mesg[i] > 0x7F && mesg[i] < 0xA0)
                        mesg[i] = (byte)' ';
                }
            }
            else
            {
                for (int i = 0; i < mesg.Length; i++)
                {
                    if (mesg[i] > 0x7F)
                        mesg[i] = (byte)' ';
                }
            }

            // 0x09 plus the text length equals the telegram length minus two: header 10, text n
            // and footer 1 give 11 + n bytes. The byte cast wraps for texts longer than 246 bytes.
            byte[] mesgheader = { (byte)(0x09 + mesg.Length), 0x00, 0x12, 0x00, (byte)Y, (byte)X, m_TextFont, m_TextForeColor, m_TextBackColor, m_TextOutlineColor};
            byte[] mesgfooter = { 0x00 };

            // Checked after encoding; out-of-range texts are simply not queued.
            if (Y < 0 || X < 0 || Y > m_ScreenHeight || X > m_ScreenWidth)
                return ReturnCodes.Success;

            // create a new array and copy
            byte[] command = new byte[mesgheader.Length + mesg.Length + mesgfooter.Length];

            // copy mesgheader
            System.Buffer.BlockCopy(mesgheader, 0, command, 0, mesgheader.Length);
            // copy mesg
            System.Buffer.BlockCopy(mesg, 0, command, mesgheader.Length, mesg.Length);
            // copy mesgfooter
            System.Buffer.BlockCopy(mesgfooter, 0, command, mesgheader.Length + mesg.Length, mesgfooter.Length);
            cs.AddTelegramToQueue(command, cTimeoutACKText, 0, 0x13, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Overwrites Length cells with spaces on a transparent background, then restores the
        /// previous background. The current device byte is turned back into a console index first,
        /// because SetTextBackColor translates its argument. Both colour changes are neither saved
        /// nor previewed. Before version 20 SetTextBackColor refuses, so the spaces use the current
        /// background.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            var mesg = new String(' ', Length);

            var backTextColor = DeviceColor2ConsoleColor(m_TextBackColor);

            SetTextBackColor((byte)CONSOLECOLOR_TRANSPARENT, false, true);

            WriteTextXY(X, Y, 0, mesg, false);

            SetTextBackColor(backTextColor, false, true);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Steps the text colour and previews it with "123" near the bottom-right corner, a preview
        /// WriteTextXY drops while the screen size is unknown. From version 20 it cycles 0x00 to
        /// 0x07, then transparent, then back to 0x00; older firmware flips between 0x00 and 0x07
        /// and gives a non-transparent background the opposite value.
        /// </summary>
        private ReturnCodes ToggleTextColor()
        {
            if (m_DevVersion >= 20)
            {
                switch (m_TextForeColor)
                {
                    case 0x00:
                        m_TextForeColor = 0x01;
                        break;

                    case 0x01:
                        m_TextForeColor = 0x02;
                        break;

                    case 0x02:
                        m_TextForeColor = 0x03;
                        break;

                    case 0x03:
                        m_TextForeColor = 0x04;
                        break;

                    case 0x04:
                        m_TextForeColor = 0x05;
                        break;

                    case 0x05:
                        m_TextForeColor = 0x06;
                        break;

                    case 0x06:
                        m_TextForeColor = 0x07;
                        break;

                    case 0x07:
                        m_TextForeColor = DEVICECOLOR_TRANSPARENT;
                        break;

                    default:
                        m_TextForeColor = 0x00;
                        break;
                }
            }
            else
            {
                if (m_TextForeColor == 0x00)
                {
                    m_TextForeColor = 0x07;
                    if (m_TextBackColor != DEVICECOLOR_TRANSPARENT)
                    {
                        m_TextBackColor = 0x00;
                    }
                }
                else
                {
                    m_TextForeColor = 0x00;
                    if (m_TextBackColor != DEVICECOLOR_TRANSPARENT)
                    {
                        m_TextBackColor = 0x07;
                    }
                }
            }

            // The outline follows whichever colour the firmware outlines with.
            m_TextOutlineColor = m_OutlineColorIsForeColor ? m_TextForeColor : m_TextBackColor;

            // PreView
            WriteTextXY(m_ScreenWidth - 4, m_ScreenHeight - 4, 0, "123", true);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Same cycle for the background from version 20. Older firmware alternates between
        /// transparent and the opposite of the foreground, so foreground 0x00 gives background
        /// 0x07.
        /// </summary>
        private ReturnCodes ToggleTextBackColor()
        {
            if (m_DevVersion >= 20)
            {
                switch (m_TextBackColor)
                {
                    case 0x00:
                        m_TextBackColor = 0x01;
                        break;

                    case 0x01:
                        m_TextBackColor = 0x02;
                        break;

                    case 0x02:
                        m_TextBackColor = 0x03;
                        break;

                    case 0x03:
                        m_TextBackColor = 0x04;
                        break;

                    case 0x04:
                        m_TextBackColor = 0x05;
                        break;

                    case 0x05:
                        m_TextBackColor = 0x06;
                        break;

                    case 0x06:
                        m_TextBackColor = 0x07;
                        break;

                    case 0x07:
                        m_TextBackColor = DEVICECOLOR_TRANSPARENT;
                        break;

                    default:
                        m_TextBackColor = 0x00;
                        break;
                }
            }
            else
            {
                if (m_TextBackColor == DEVICECOLOR_TRANSPARENT)
                {
                    if (m_TextForeColor == 0x00)
                    {
                        m_TextBackColor = 0x07;
                    }
                    else
                    {
                        m_TextBackColor = 0x00;
                    }
                }
                else
                {
                    m_TextBackColor = DEVICECOLOR_TRANSPARENT;
                }
            }

            m_TextOutlineColor = m_OutlineColorIsForeColor ? m_TextForeColor : m_TextBackColor;

            // PreView
            WriteTextXY(m_ScreenWidth - 4, m_ScreenHeight - 4, 0, "123", true);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Object colours cycle like text colours, but the result is applied by resending the whole
        /// object setup through DEInit rather than by a preview.
        /// </summary>
        private ReturnCodes ToggleObjectColor()
        {
            if (m_DevVersion >= 20)
            {
                switch (m_ObjectForeColor)
                {
                    case 0x00:
                        m_ObjectForeColor = 0x01;
                        break;

                    case 0x01:
                        m_ObjectForeColor = 0x02;
                        break;

                    case 0x02:
                        m_ObjectForeColor = 0x03;
                        break;

                    case 0x03:
                        m_ObjectForeColor = 0x04;
                        break;

                    case 0x04:
                        m_ObjectForeColor = 0x05;
                        break;

                    case 0x05:
                        m_ObjectForeColor = 0x06;
                        break;

                    case 0x06:
                        m_ObjectForeColor = 0x07;
                        break;

                    case 0x07:
                        m_ObjectForeColor = DEVICECOLOR_TRANSPARENT;
                        break;

                    default:
                        m_ObjectForeColor = 0x00;
                        break;
                }
            }
            else
            {
                if (m_ObjectForeColor == 0x00)
                {
                    m_ObjectForeColor = 0x07;
                    if (m_ObjectBackColor != DEVICECOLOR_TRANSPARENT)
                    {
                        m_ObjectBackColor = 0x00;
                    }
                }
                else
                {
                    m_ObjectForeColor = 0x00;
                    if (m_ObjectBackColor != DEVICECOLOR_TRANSPARENT)
                    {
                        m_ObjectBackColor = 0x07;
                    }
                }
            }

            m_ObjectOutlineColor = m_OutlineColorIsForeColor ? m_ObjectForeColor : m_ObjectBackColor;

            DEInit();

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Background counterpart of ToggleObjectColor, also applied through DEInit.
        /// </summary>
        private ReturnCodes ToggleObjectBackColor()
        {
            if (m_DevVersion >= 20)
            {
                switch (m_ObjectBackColor)
                {
                    case 0x00:
                        m_ObjectBackColor = 0x01;
                        break;

                    case 0x01:
                        m_ObjectBackColor = 0x02;
                        break;

                    case 0x02:
                        m_ObjectBackColor = 0x03;
                        break;

                    case 0x03:
                        m_ObjectBackColor = 0x04;
                        break;

                    case 0x04:
                        m_ObjectBackColor = 0x05;
                        break;

                    case 0x05:
                        m_ObjectBackColor = 0x06;
                        break;

                    case 0x06:
                        m_ObjectBackColor = 0x07;
                        break;

                    case 0x07:
                        m_ObjectBackColor = DEVICECOLOR_TRANSPARENT;
                        break;

                    default:
                        m_ObjectBackColor = 0x00;
                        break;
                }
            }
            else
            {
                if (m_ObjectBackColor == DEVICECOLOR_TRANSPARENT)
                {
                    if (m_ObjectForeColor == 0x00)
                    {
                        m_ObjectBackColor = 0x07;
                    }
                    else
                    {
                        m_ObjectBackColor = 0x00;
                    }
                }
                else
                {
                    m_ObjectBackColor = DEVICECOLOR_TRANSPARENT;
                }
            }

            m_ObjectOutlineColor = m_OutlineColorIsForeColor ? m_ObjectForeColor : m_ObjectBackColor;

            DEInit();

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Takes a ConsoleColor index, optionally persists it, translates it to a device byte and
        /// previews. The outline follows only when the firmware outlines with the foreground;
        /// otherwise the existing outline is kept.
        /// </summary>
        private ReturnCodes SetTextColor(int colorIndex, bool saveInSettings)
        {
            if (m_DevVersion < 20)
            {
                return ReturnCodes.NotSupported;
            }
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName);
            }
            m_TextForeColor = TranslateColor(colorIndex);

            m_TextOutlineColor = m_OutlineColorIsForeColor ? m_TextForeColor : m_TextOutlineColor;

            // PreView
            WriteTextXY(m_ScreenWidth - 4, m_ScreenHeight - 4, 0, "123", true);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// isTemporary skips the preview, so DeleteTextXY writes only its spaces.
        /// </summary>
        private ReturnCodes SetTextBackColor(int colorIndex, bool saveInSettings, bool isTemporary)
        {
            if (m_DevVersion < 20)
            {
                return ReturnCodes.NotSupported;
            }
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, colorIndex, m_DeviceInfo.InternalName);
            }
            m_TextBackColor = TranslateColor(colorIndex);

            m_TextOutlineColor = m_OutlineColorIsForeColor ? m_TextOutlineColor : m_TextBackColor;

            if(!isTemporary)
            {
                // PreView
                WriteTextXY(m_ScreenWidth - 4, m_ScreenHeight - 4, 0, "123", true);
            }
             
            return ReturnCodes.Success;
        }

        /// <summary>
        /// sendToOSD false lets callers change several colours and push them with one DEInit.
        /// </summary>
        private ReturnCodes SetObjectColor(int colorIndex, bool saveInSettings, bool sendToOSD)
        {
            if (m_DevVersion < 20)
            {
                return ReturnCodes.NotSupported;
            }
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectForeColor, colorIndex, m_DeviceInfo.InternalName);
            }
            m_ObjectForeColor = TranslateColor(colorIndex);

            if (m_OutlineColorIsForeColor)
            {
                m_ObjectOutlineColor = m_ObjectForeColor;
            }
            if (sendToOSD)
            {
                DEInit();
            }

            return ReturnCodes.Success;
        }

        /// <summary>
        /// The outline follows the background only when the firmware does not outline with the
        /// foreground.
        /// </summary>
        private ReturnCodes SetObjectBackColor(int colorIndex, bool saveInSettings, bool sendToOSD)
        {
            if (m_DevVersion < 20)
            {
                return ReturnCodes.NotSupported;
            }
            if (saveInSettings)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, colorIndex, m_DeviceInfo.InternalName);
            }
            m_ObjectBackColor = TranslateColor(colorIndex);

            if (!m_OutlineColorIsForeColor)
            {
                m_ObjectOutlineColor = m_ObjectBackColor;
            }
            if (sendToOSD)
            {
                DEInit();
            }

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Switches text and objects to black/white. A black foreground becomes white on black; any
        /// other becomes black on white. Backgrounds that are transparent (0xFF, above 15) stay
        /// transparent. Colours are not persisted, and the objects are pushed once at the end
        /// through DEInit.
        /// </summary>
        private ReturnCodes ToggleTextAllBW()
        {
            // Compares console indices, so the device byte is converted first.
            var bwColor = (DeviceColor2ConsoleColor(m_TextForeColor) == (byte)ConsoleColor.Black) ? (byte)ConsoleColor.White : (byte)ConsoleColor.Black;
            var bwInvertedColor = (DeviceColor2ConsoleColor(m_TextForeColor) == (byte)ConsoleColor.Black) ? (byte)ConsoleColor.Black : (byte)ConsoleColor.White;

            m_textIsBW = true;
            m_objectIsBW = true;

            SetTextColor(bwColor, false);
            SetObjectColor(bwColor, false, false);
            if (m_TextBackColor <= 15)
                SetTextBackColor(bwInvertedColor, false, false);
            if (m_ObjectBackColor <= 15)
                SetObjectBackColor(bwInvertedColor, false, false);

            DEInit();

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Turns text and object backgrounds off together when the text background is visible, and
        /// on otherwise. When switching on, black/white mode uses black unless the foreground is
        /// black; otherwise the stored settings are used. A result that is still transparent
        /// becomes white for dark foregrounds (brightness below 0.5) and black for light ones. For
        /// example a black foreground in black/white mode first gives transparent, then white.
        /// </summary>
        private ReturnCodes ToggleTextAllBgOnOff()
        {
            byte newTextBackColor;
            byte newObjectBackColor;

            if (DeviceColor2ConsoleColor(m_TextBackColor) != CONSOLECOLOR_TRANSPARENT)
            {
                newTextBackColor = CONSOLECOLOR_TRANSPARENT;
                newObjectBackColor = newTextBackColor;
            }
            else
            {
                if (m_textIsBW)
                {
                    // m_TextForeColor is a device byte, but 0 means black in both palettes, so
                    // comparing it with ConsoleColor.Black works.
                    newTextBackColor = (m_TextForeColor == (byte)ConsoleColor.Black) ? CONSOLECOLOR_TRANSPARENT : (byte)ConsoleColor.Black;
                }
                else
                {
                    newTextBackColor = (byte)Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                }
                if (m_objectIsBW)
                {
                    newObjectBackColor = (m_ObjectForeColor == (byte)ConsoleColor.Black) ? CONSOLECOLOR_TRANSPARENT : (byte)ConsoleColor.Black;
                }
                else
                {
                    newObjectBackColor = (byte)Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
                }

                // A transparent back color would not switch the background on, so a contrasting color is used instead
                if (newTextBackColor == CONSOLECOLOR_TRANSPARENT)
                {
                    newTextBackColor = Utils.ConsoleColor2Color(DeviceColor2ConsoleColor(m_TextForeColor)).GetBrightness() < 0.5 ? (byte)ConsoleColor.White : (byte)ConsoleColor.Black;
                }
                if (newObjectBackColor == CONSOLECOLOR_TRANSPARENT)
                {
                    newObjectBackColor = Utils.ConsoleColor2Color(DeviceColor2ConsoleColor(m_ObjectForeColor)).GetBrightness() < 0.5 ? (byte)ConsoleColor.White : (byte)ConsoleColor.Black;
                }
            }

            SetTextBackColor(newTextBackColor, false, false);
            // Only the object call resends to the OSD, after both backgrounds are set.
            SetObjectBackColor(newObjectBackColor, false, true);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Text-only variant of ToggleTextAllBW; objects keep their colours and nothing is resent
        /// through DEInit.
        /// </summary>
        private ReturnCodes ToggleTextBW()
        {
            var bwColor = (DeviceColor2ConsoleColor(m_TextForeColor) == (byte)ConsoleColor.Black) ? (byte)ConsoleColor.White : (byte)ConsoleColor.Black;
            var bwInvertedColor = (DeviceColor2ConsoleColor(m_TextForeColor) == (byte)ConsoleColor.Black) ? (byte)ConsoleColor.Black : (byte)ConsoleColor.White;

            m_textIsBW = true;

            SetTextColor(bwColor, false);
            if (m_TextBackColor <= 15)
                SetTextBackColor(bwInvertedColor, false, false);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Text-only variant of ToggleTextAllBgOnOff, with the same contrast fallback.
        /// </summary>
        private ReturnCodes ToggleTextBgOnOff()
        {
            byte newTextBackColor;

            if (DeviceColor2ConsoleColor(m_TextBackColor) != CONSOLECOLOR_TRANSPARENT)
            {
                newTextBackColor = CONSOLECOLOR_TRANSPARENT;
            }
            else
            {
                if (m_textIsBW)
                {
                    newTextBackColor = (m_TextForeColor == (byte)ConsoleColor.Black) ? CONSOLECOLOR_TRANSPARENT : (byte)ConsoleColor.Black;
                }
                else
                {
                    newTextBackColor = (byte)Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
                }

                // A transparent back color would not switch the background on, so a contrasting color is used instead
                if (newTextBackColor == CONSOLECOLOR_TRANSPARENT)
                {
                    newTextBackColor = Utils.ConsoleColor2Color(DeviceColor2ConsoleColor(m_TextForeColor)).GetBrightness() < 0.5 ? (byte)ConsoleColor.White : (byte)ConsoleColor.Black;
                }
            }

            SetTextBackColor(newTextBackColor, false, false);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Leaves black/white mode and reloads the four stored colours with the same equal-colour
        /// fallback and outline rule as PreInit_Instance, then previews the text and resends the
        /// objects.
        /// </summary>
        private ReturnCodes SetDefaultColors()
        {
            if (m_DevVersion < 20)
            {
                return ReturnCodes.NotSupported;
            }

            m_textIsBW = false;
            m_objectIsBW = false;

            m_TextForeColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName));
            m_TextBackColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName));
            m_ObjectForeColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName));
            m_ObjectBackColor = TranslateColor(Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName));

            if (m_TextForeColor == m_TextBackColor)
            {
                m_TextForeColor = (byte)ConsoleColor.Gray;
                m_TextBackColor = (byte)ConsoleColor.Black;
            }
            if (m_ObjectForeColor == m_ObjectBackColor)
            {
                m_ObjectForeColor = (byte)ConsoleColor.Gray;
                m_ObjectBackColor = (byte)ConsoleColor.Black;
            }

            if (m_OutlineColorIsForeColor)
            {
                m_TextOutlineColor = m_TextForeColor;
                m_ObjectOutlineColor = m_ObjectForeColor;
            }
            else
            {
                m_TextOutlineColor = m_TextBackColor;
                m_ObjectOutlineColor = m_ObjectBackColor;
            }

            // PreView
            WriteTextXY(m_ScreenWidth - 4, m_ScreenHeight - 4, 0, "123", true);

            DEInit();

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Returns 1 for console colours the device palette can show: indices 0 to 5, Yellow, White
        /// and the transparent marker 16, the same entries TranslateColor maps. Gray (7), for
        /// example, returns 0.
        /// </summary>
        private int TestTextColor(int i1)
        {
            var newColor = (ConsoleColor)i1;
            if ((newColor >= ConsoleColor.Black && newColor < ConsoleColor.DarkYellow) || newColor == ConsoleColor.Yellow || newColor == ConsoleColor.White)
            {
                return 1;
            }

            if (newColor == (ConsoleColor)CONSOLECOLOR_TRANSPARENT)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Backgrounds accept the same set as foreground colours.
        /// </summary>
        private int TestTextBackColor(int i1)
        {
            var newColor = (ConsoleColor)i1;
            if ((newColor >= ConsoleColor.Black && newColor < ConsoleColor.DarkYellow) || newColor == ConsoleColor.Yellow || newColor == ConsoleColor.White)
            {
                return 1;
            }

            if (newColor == (ConsoleColor)CONSOLECOLOR_TRANSPARENT)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Maps a ConsoleColor index to the device palette; 16 becomes 0xFF, and an index without
        /// an entry, such as Gray, falls back to 0x00.
        /// </summary>
        private byte TranslateColor(int ColorIndex)
        {
            switch ((ConsoleColor)ColorIndex)
            {
                case ConsoleColor.Black:
                    return 0x00;

                case ConsoleColor.DarkBlue:
                    return 0x01;

                case ConsoleColor.DarkGreen:
                    return 0x02;

                case ConsoleColor.DarkCyan:
                    return 0x03;

                case ConsoleColor.DarkRed:
                    return 0x04;

                case ConsoleColor.DarkMagenta:
                    return 0x05;

                case ConsoleColor.Yellow:
                    return 0x06;

                case ConsoleColor.White:
                    return 0x07;

                default:
                    if (ColorIndex == CONSOLECOLOR_TRANSPARENT)
                    {
                        return DEVICECOLOR_TRANSPARENT;
                    }
                    return 0x00;
            }
        }

        /// <summary>
        /// Inverse of TranslateColor; unknown device bytes read as black, so a round trip of an
        /// unmapped console colour yields Black.
        /// </summary>
        private byte DeviceColor2ConsoleColor(int deviceColor)
        {
            switch (deviceColor)
            {
                case 0x00:
                    return (byte)ConsoleColor.Black;

                case 0x01:
                    return (byte)ConsoleColor.DarkBlue;

                case 0x02:
                    return (byte)ConsoleColor.DarkGreen;

                case 0x03:
                    return (byte)ConsoleColor.DarkCyan;

                case 0x04:
                    return (byte)ConsoleColor.DarkRed;

                case 0x05:
                    return (byte)ConsoleColor.DarkMagenta;

                case 0x06:
                    return (byte)ConsoleColor.Yellow;

                case 0x07:
                    return (byte)ConsoleColor.White;

                case DEVICECOLOR_TRANSPARENT:
                    return CONSOLECOLOR_TRANSPARENT;

                default:
                    return (byte)ConsoleColor.Black;
            }
        }

        /// <summary>
        /// Computes the opposite of the stored state and applies it through ObjectOnOff.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool newState;
            switch (obj)
            {
                case OSDObjects.Screen: newState = !m_bStateScreen; break;
                case OSDObjects.DistanceMain: newState = !m_bStateDistMain; break;
                // Without lateral distance the new state is always off, and ObjectOnOff then
                // reports NotAvailable.
                case OSDObjects.DistanceSat: newState = m_HasLatDistance && !m_bStateDistSat; break;
                case OSDObjects.Date: newState = !m_bStateDate; break;
                case OSDObjects.Time: newState = !m_bStateTime; break;
                case OSDObjects.Inclination_L: newState = !m_bStateInclinationL; break;
                default: newState = false; break;
            }

            return ObjectOnOff(obj, newState);
        }

        /// <summary>
        /// Updates the stored state and queues the matching command. The screen case sends the OSD
        /// on/off command, then one on/off telegram whose mask holds every object currently marked
        /// on. Those objects follow the screen while their own flags stay as they were. For
        /// example, main distance and time on give mask 0x05.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            int flag = 0;
            switch (obj)
            {
                case OSDObjects.Screen:
                    m_bStateScreen = bState;
                    // screen on / off ~ Turning all texts and objects on / off
                    if (m_HasLatDistance)
                    {
                        // Features the firmware lacks are left out of the mask even if their state
                        // flag is set.
                        flag += m_bStateDistSat ? UDTEXTOBJECT_FLAG_DISTSAT : 0;
                    }
                    if (m_HasInclinationObject)
                    {
                        flag += m_bStateInclinationL ? UDTEXTOBJECT_FLAG_INCLINATIONL : 0;
                    }
                    flag += m_bStateDistMain ? UDTEXTOBJECT_FLAG_DISTMAIN : 0;
                    flag += m_bStateDate ? UDTEXTOBJECT_FLAG_DATE : 0x00;
                    flag += m_bStateTime ? UDTEXTOBJECT_FLAG_TIME : 0x00;
                    // The OSD command is queued before the object mask telegram.
                    if (bState)
                    {
                        byte[] cmdOSDOn = { 0x02, 0x00, 0x15, 0x00 };
                        cs.AddTelegramToQueue(cmdOSDOn, cTimeoutACK, 0, 0x15, m_TelNo++);
                    }
                    else
                    {
                        byte[] cmdOSDOff = { 0x02, 0x00, 0x14, 0x00 };
                        cs.AddTelegramToQueue(cmdOSDOff, cTimeoutACK, 0, 0x14, m_TelNo++);
                    }
                    break;

                case OSDObjects.Inclination_L:
                    if (m_HasInclinationObject)  // Inclination appears in firmware V2.0
                    {
                        flag = UDTEXTOBJECT_FLAG_INCLINATIONL;
                        m_bStateInclinationL = bState;
                    }
                    else
                    {
                        return ReturnCodes.NotAvailable;
                    }
                    break;

                case OSDObjects.DistanceMain:
                    flag = UDTEXTOBJECT_FLAG_DISTMAIN;
                    m_bStateDistMain = bState;
                    break;

                case OSDObjects.DistanceSat:
                    if (!m_HasLatDistance)
                    {
                        return ReturnCodes.NotAvailable;
                    }
                    flag = UDTEXTOBJECT_FLAG_DISTSAT;
                    m_bStateDistSat = bState;
                    break;

                case OSDObjects.Date:
                    flag = UDTEXTOBJECT_FLAG_DATE;
                    m_bStateDate = bState;
                    break;

                case OSDObjects.Time:
                    flag = UDTEXTOBJECT_FLAG_TIME;
                    m_bStateTime = bState;
                    break;

                default:
                    return ReturnCodes.NotAvailable;
            }

            // Flag 0 occurs only for the screen with every object off, and then only the OSD
            // command is sent.
            if (flag != 0)
            {
                if (bState)
                {
                    byte[] cmdObjectOn = { 0x03, 0x00, 0x27, 0x00, (byte)flag };
                    cs.AddTelegramToQueue(cmdObjectOn, cTimeoutACK, 0, 0x27, m_TelNo++);
                }
                else
                {
                    byte[] cmdObjectOff = { 0x03, 0x00, 0x26, 0x00, (byte)flag };
                    cs.AddTelegramToQueue(cmdObjectOff, cTimeoutACK, 0, 0x26, m_TelNo++);
                }
            }

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Stores the new position for later DEInit calls and sends the definition telegram for
        /// that slot with the current object font and colours. Values outside 0 to 255 wrap in the
        /// byte cast.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            X = X - cScreenXOffset;
            Y = Y - cScreenYOffset;

            byte objIdx;
            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    objIdx = UDTEXTOBJECT_IDX_DISTMAIN;
                    m_PosXDistMain = (byte) X;
                    m_PosYDistMain = (byte) Y;
                    break;
                
                case OSDObjects.DistanceSat:
                    if (!m_HasLatDistance)
                    {
                        return ReturnCodes.NotAvailable;
                    }
                    objIdx = UDTEXTOBJECT_IDX_DISTSAT;
                    m_PosXDistSat = (byte)X;
                    m_PosYDistSat = (byte)Y;
                    break;

                case OSDObjects.Inclination_L:
                    if (m_HasInclinationObject)  // Inclination appears in firmware V2.0
                    {
                        objIdx = UDTEXTOBJECT_IDX_INCLINATIONL;
                        m_PosXInclination = (byte) X;
                        m_PosYInclination = (byte) Y;
                    }
                    else
                    {
                        return ReturnCodes.NotAvailable;
                    }
                    break;

                case OSDObjects.Date:
                    objIdx = UDTEXTOBJECT_IDX_DATE;
                    m_PosXDate = (byte) X;
                    m_PosYDate = (byte) Y;
                    break;

                case OSDObjects.Time:
                    objIdx = UDTEXTOBJECT_IDX_TIME;
                    m_PosXTime = (byte) X;
                    m_PosYTime = (byte) Y;
                    break;

                default:
                    return ReturnCodes.NotAvailable;
            }

            byte[] cmdObjectPos = { 0x09, 0x00, 0x20, 0x00, objIdx, (byte)Y, (byte)X, m_ObjectFont, m_ObjectForeColor, m_ObjectBackColor, m_ObjectOutlineColor };
            // Only this slot's definition is sent; its 0x23 telegram is not repeated.
            cs.AddTelegramToQueue(cmdObjectPos, cTimeoutACK, 0, 0x20, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Converts the value from the application unit to the device unit, scales it to hundredths
        /// and sends it as a big-endian 32-bit integer. On a little-endian host 12.34 becomes 1234,
        /// GetBytes gives D2 04 00 00, and the telegram carries 00 00 04 D2.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance = false)
        {
            if (isSatDistance)
            {
                if (m_DevVersion < 33 || !m_HasLatDistance)  // appears in firmware V2.3
                {
                    return ReturnCodes.NotSupported;
                }
            }

            byte cmdDist = isSatDistance ? CMD_DISTSAT_SET : CMD_DISTMAIN_SET;
            // AdjustDistanceFromAppUnit changes newDistance in place before scaling.
            AdjustDistanceFromAppUnit(ref newDistance);
            // Math.Round uses banker's rounding by default, so exact halves go to the even
            // hundredth.
            byte[] distBytes = BitConverter.GetBytes((int)Math.Round(newDistance * 100));
            byte[] cmdSetDistance = { 0x05, 0x00, (byte)cmdDist, distBytes[3], distBytes[2], distBytes[1], distBytes[0] };
            cs.AddTelegramToQueue(cmdSetDistance, cTimeoutACK, 0, (Byte)cmdDist, m_TelNo++);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Sets the device clock from local time with two telegrams: time as hour, minute and
        /// second, and date as day, month and year modulo 1000. The byte cast keeps that year value
        /// only while it stays below 256.
        /// </summary>
        private ReturnCodes SetDateAndTime()
        {
            DateTime dat = DateTime.Now;

            byte[] cmdTime = { 0x04, 0x00, 0x61, (byte)dat.Hour, (byte)dat.Minute, (byte)dat.Second };
            cs.AddTelegramToQueue(cmdTime, cTimeoutACK, 0, (Byte) 0x61, m_TelNo++);
            byte[] cmdDate = { 0x04, 0x00, 0x69, (byte)dat.Day, (byte)dat.Month, (byte)(dat.Year % 1000) };
            cs.AddTelegramToQueue(cmdDate, cTimeoutACK, 0, (Byte) 0x69, m_TelNo++);

            return ReturnCodes.Success;
        }
        #endregion

        #region Communication
        /// <summary>
        /// Called with the current tick count. It queues the version query every 2 s until a
        /// version string has arrived, the screen-size query every 2 s until a height is known, and
        /// the distance query every 500 ms, plus the secondary distance when supported. The due
        /// checks subtract in unchecked arithmetic, so they keep working when the tick count wraps
        /// past Int32.MaxValue. Exceptions are logged and not rethrown, so later polls still run.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // m_GetIfVersionTimer starts at 0, so the first call with a positive tick count
                // asks at once.
                if (m_VersionInfo.Length == 0 && unchecked(TickCount - m_GetIfVersionTimer) > 0)
                {
                    m_GetIfVersionTimer = TickCount + cIfVersionQueryTime;
                    byte[] cmdGetIfVersion = { 0x02, 0x00, 0x40, 0x00 };
                    // Queries pass 0 for the acknowledgement timeout and a response timeout
                    // instead, the reverse of plain commands.
                    cs.AddTelegramToQueue(cmdGetIfVersion, 0, cTimeoutResponse, (Byte)CMD_IFVERSION_GET, m_TelNo++);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "BackgrundTask", "Query interface version");
                }

                if (m_ScreenHeight == 0 && unchecked(TickCount - m_GetScreenDimTimer) > 0)
                {
                    m_GetScreenDimTimer = TickCount + cScreenDimQueryTime;
                    byte[] cmdGetScreenDim = { 0x02, 0x00, 0x30, 0x00 };
                    cs.AddTelegramToQueue(cmdGetScreenDim, 0, cTimeoutResponse, (Byte)CMD_SCREENDIM_GET, m_TelNo++);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "BackgrundTask", "Query screen dimensions");
                }

                // The distance poll never stops; each reply refreshes m_valDistanceMain.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] cmdGetDist = { 0x01, 0x00, 0x50 };
                    // The reply timeout equals the poll period.
                    cs.AddTelegramToQueue(cmdGetDist, 0, cDistMainQueryTime, (Byte) 0x50, m_TelNo++);
                    if (m_HasLatDistance)
                    {
                        byte[] cmdGetDist2 = { 0x01, 0x00, 0x5A };
                        cs.AddTelegramToQueue(cmdGetDist2, 0, cDistMainQueryTime, (Byte)0x5A, m_TelNo++);
                    }
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "BackgrundTask", "", e);
            }
        }

        /// <summary>
        /// A timeout marks the connection invalid for GetValue_Instance and drops any partly
        /// received reply, so the next byte is read as a length.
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

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Timing starts at transmission, not at queueing.
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Parses replies byte by byte: length, checksum, command byte, then data. ACK and NACK end
        /// after the command byte and set the matching clsSerial flag. Other commands collect their
        /// data, which is decoded under m_locker once complete.
        /// </summary>
        private void cs_evByteArrived(Byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    // A bare 0x50 in the length position starts a main distance reply of six data
                    // bytes with no checksum or command byte.
                    if (bin == CMD_DISTMAIN_GET)    // special device response for automatically repeated distance cmd
                    {
                        m_RecCmd = CMD_DISTMAIN_GET;
                        m_RecDataLen = 6;
                        m_RecDataIndex = 0;
                        m_RecState = 3;
                    }
                    else
                    {
                        m_RecDataLen = bin - 1;  //Datenlänge ohne Length und Checksum
                        // Length bytes declaring 20 or more data bytes are ignored and the state
                        // stays 0, so the next byte is tried as a length.
                        if (m_RecDataLen < 20)
                        {
                            m_RecState = 1;
                        }
                    }
                    break;

                case 1:
                    m_RecChkSum = bin;
                    m_RecState = 2;
                    break;

                case 2:
                    m_RecCmd = bin;
                    switch (m_RecCmd)
                    {
                        case ACK:
                            m_ConnectionFlag = true;
                            // An ACK counts as proof of connection, like a complete reply.
                            cs.ACKFound = true;
                            m_RecState = 0;
                            break;

                        case NACK:
                            cs.NACKFound = true;
                            m_RecState = 0;
                            break;

                        default:
                            m_RecDataIndex = 0;
                            m_RecState = 3; //Empfangsdaten erwarten
                            break;
                    }
                    break;

                case 3: //Alle Datenbytes (ohne Checksumme) im Buffer puffern
                    {
                        m_RecData[m_RecDataIndex] = bin;
                        m_RecDataIndex++;
                        // The frame ends when the declared length is reached; the next byte starts
                        // a new one.
                        if (m_RecDataIndex == m_RecDataLen) //Alle Daten angekommen?
                        {
                            m_ConnectionFlag = true;
                            cs.ResponseFound = true;

                            m_RecState = 0;

                            lock (m_locker)
                            {
                                switch (m_RecCmd)
                                {
                                    case CMD_DISTMAIN_GET:  // Disatance to reflector primary laser
                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "RecDataLen: " + m_RecDataLen.ToString());
                                        // Data bytes 0 to 3 are big-endian; copying them reversed
                                        // into 10 to 13 lets BitConverter read them on a
                                        // little-endian host. For example 00 00 04 D2 gives 1234,
                                        // that is 12.34 before unit conversion.
                                        m_RecData[10] = m_RecData[3];
                                        m_RecData[11] = m_RecData[2];
                                        m_RecData[12] = m_RecData[1];
                                        m_RecData[13] = m_RecData[0];
                                        m_valDistanceMain = BitConverter.ToInt32(m_RecData, 10) / 100d;
                                        // Converts the field in place to the application unit.
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "Main dist: " + BitConverter.ToInt32(m_RecData, 10));
                                        // Bytes 4 and 5 hold a big-endian 16-bit inclination in
                                        // tenths; FF 9C gives -100, that is -10.0. The unprompted
                                        // 0x50 path sets the length to 6, so it always reaches
                                        // this branch.
                                        if (m_RecDataLen >= 6)  // appears in firmware V2.0
                                        {
                                            // Inclination
                                            m_RecData[10] = m_RecData[5];
                                            m_RecData[11] = m_RecData[4];
                                            m_valInclinationL = BitConverter.ToInt16(m_RecData, 10) / 10d;
                                            if (m_LoggingBK)
                                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "Inclination: " + m_valInclinationL.ToString());
                                        }
                                        break;

                                    case CMD_SCREENDIM_GET: // Screen use
                                        // Width is data byte 2 and height data byte 1; a non-zero
                                        // height stops the periodic screen-size query.
                                        m_ScreenWidth  = m_RecData[2];
                                        m_ScreenHeight = m_RecData[1];
                                        if (m_SimV2_0) // for testing
                                        {
                                            m_ScreenWidth = 37;
                                            m_ScreenHeight = 16;
                                        }
                                        if (m_Logging)
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "Screen: " + m_ScreenWidth + "x" + m_ScreenHeight);
                                        break;

                                    case CMD_IFVERSION_GET: // Version 1.2.4 
                                        // The whole data part is taken as the version text.
                                        m_VersionInfo = m_encoding.GetString(m_RecData, 0, m_RecDataLen);
                                        if (m_SimV2_0)  // Simulate device version 2.0
                                        {
                                            m_VersionInfo = "V2.0";
                                        }
                                        try
                                        {
                                            // The first character is dropped and the rest, passed
                                            // through ReplaceDecSep, is parsed and scaled: "V2.0"
                                            // gives 2.0 × 10 = 20. Any parse failure leaves
                                            // version 0.
                                            m_DevVersion = (int)Math.Round(float.Parse(m_VersionInfo.Substring(1).ReplaceDecSep()) * 10);
                                        }
                                        catch
                                        {
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "m_IfVersionInfo is not parsable");
                                            m_DevVersion = 0;
                                        }
                                        // Flags are compared before and after, so the object setup
                                        // is resent only when the set of available objects
                                        // changes.
                                        var oldHasInclinationObject = m_HasInclinationObject;
                                        var oldHasLatDistance        = m_HasLatDistance;
                                        UpdateDevVersionDependentFlags();
                                        Settings.SetDeviceSetting(Settings.DevSettings.LastKnownDevVersion, m_DevVersion, m_DeviceInfo.InternalName);

                                        if (m_HasInclinationObject != oldHasInclinationObject || m_HasLatDistance != oldHasLatDistance)
                                        {
                                            // Queued from inside the receive callback while
                                            // m_locker is held.
                                            DEInit();
                                        }

                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "VersionInfo: " + m_VersionInfo);
                                        break;

                                    case CMD_DISTSAT_GET:  // Distance to reflector secondary laser (secondary LASER needed as reference on moving camera carriers)
                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "RecDataLen: " + m_RecDataLen.ToString());
                                        // Same byte layout as the main distance, without an
                                        // inclination part.
                                        m_RecData[10] = m_RecData[3];
                                        m_RecData[11] = m_RecData[2];
                                        m_RecData[12] = m_RecData[1];
                                        m_RecData[13] = m_RecData[0];
                                        m_valDistanceSat = BitConverter.ToInt32(m_RecData, 10) / 100d;
                                        AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                        if (m_LoggingBK)
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived", "Sat dist: " + BitConverter.ToInt32(m_RecData, 10));
                                        break;
                                    default:
                                        break;
                                }
                            }

                            if (m_LoggingBK)
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MachineInterface, CLASS_NAME, "cs_evByteArrived",
                                    "response time: " + m_ResponseTimer.ElapsedMilliseconds + ", cmd: 0x" + m_RecCmd.ToString("X"));

                        }
                    }
                    break;
                default:
                    // Unknown states reset to waiting for a length byte.
                    m_RecState = 0;
                    break;
            }
        }

        #endregion
    }
}
