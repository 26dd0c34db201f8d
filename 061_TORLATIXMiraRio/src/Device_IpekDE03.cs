/*
 * Drives an on-screen-display device over a serial link by queuing binary frames on a clsSerial
 * instance and parsing the replies one byte at a time. Init_Instance opens the port, attaches the
 * serial events and calls DEInit. DEInit queries the software ID and waits until the receive
 * handler has decoded it, then either switches the cursor off or shows the ID and rejects the
 * device. After that, BackgroundTask_Instance polls distance, inclination and view direction on
 * tick timers. cs_evByteArrived stores each decoded reply in the measured-value fields under
 * m_locker, and GetValue_Instance reads them from there. Text, colour and object commands are
 * queued as fire-and-forget telegrams that only wait for an ACK.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Diagnostics;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Communication plugin for IPEK DE03 OSD devices.
    /// Only DE03SW devices are accepted; DE08 and DCX/VisionControl devices are reported as wrong device.
    /// Uses binary frame protocol: STX (0x02), CMD (1 byte), GROUP (1 byte), LEN (2 bytes LE), DATA, ETX (0x03).
    /// </summary>
    internal class Device_IpekDE03 : DeviceBase
    {
        /// <summary>
        /// Source name passed to every clsLogging call in this class.
        /// </summary>
        const string CLASS_NAME = "Device_IpekDE03";

        // Constants
        private const int cScreenWidth = 44;
        /// <summary>
        /// Screen size in characters; QueryFeature_Instance reports it, and WriteOSDStatusLine uses
        /// the width to truncate and pad status lines.
        /// </summary>
        private const int cScreenHeight = 24;
        /// <summary>
        /// Callers pass 1-based positions, and these offsets turn them into the device's 0-based
        /// positions, so column 1 row 4 is sent as 0,3.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;
        /// <summary>
        /// Commands that expect only an ACK pass this value as the second argument of
        /// AddTelegramToQueue, while queries that expect a data frame pass cTimeoutResponse as the
        /// third argument instead.
        /// </summary>
        private const int cTimeoutACK = 500;
        private const int cTimeoutResponse = 500;
        /// <summary>
        /// Handed to clsSerial.Init as its retry count.
        /// </summary>
        private const int cRetryCnt = 3;
        /// <summary>
        /// Minimum pause in milliseconds after a raw text telegram (ID 0xEEEE) has been sent;
        /// cs_evTelegramSent enforces it.
        /// </summary>
        private const int cWaitAfterSend = 300;

        // Protocol constants
        private const byte STX = 0x02;
        /// <summary>
        /// Every frame ends with ETX. ACK and NACK arrive as single bytes outside any frame and are
        /// only recognised while the receiver waits for STX.
        /// </summary>
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Holds the data part of the frame being received. A frame that declares more than 120
        /// data bytes is dropped in receiver state 4.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Running number passed with every queued telegram and incremented each time.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Guards the measured values and m_ConnectionFlag between cs_evByteArrived, cs_evTimeout
        /// and GetValue_Instance.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Restarted whenever a telegram has been sent. Its elapsed time is logged as the response
        /// time when a frame completes and m_LoggingBK is set.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        // Receiver state machine
        private int m_RecState;
        /// <summary>
        /// Parsed frame header. m_RecState steps 0 wait for STX, 1 command, 2 group, 3 length low,
        /// 4 length high, 5 data, 6 ETX; m_RecIndex counts data bytes stored so far.
        /// </summary>
        private int m_RecCmd;
        private int m_RecGrp;
        private int m_RecDataLen;
        private int m_RecIndex;

        // What is connected?
        private Version m_DevVersion = new Version(0, 0, 0, 0);

        // Polling timers
        private const int cDistMainQueryTime = 250;
        /// <summary>
        /// Poll intervals in TickCount units, used by BackgroundTask_Instance.
        /// </summary>
        private const int cInclinationQueryTime = 250;
        private const int cViewDirectionQueryTime = 350;
        private const int cVersionQueryTime = 500;
        /// <summary>
        /// Each timer holds the tick at which its query is next due, and a query fires once
        /// TickCount has passed that value.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetInclinationLTimer;
        private int m_GetViewDirectionTimer;
        private int m_GetVersionTimer;

        // captured/measured values
        private double m_valDistanceMain;
        /// <summary>
        /// Inclination as reported to the application: the analog reply is stored as received,
        /// while the digital reply is converted from degrees to percent.
        /// </summary>
        private double m_valInclination;
        /// <summary>
        /// Raw digital inclination in degrees, as received in a 0xFB reply.
        /// </summary>
        private double m_valInclination_dev;
        /// <summary>
        /// Both hold -999999 while GetIncLScale or GetIncLOffset wait for a reply, and the receive
        /// handler overwrites them when the reply arrives.
        /// </summary>
        private double m_valInclinationLScale;
        private int m_valInclinationLOffset;
        /// <summary>
        /// Raw view direction from the 0xB1 channel-1 reply, before the reset offset is applied.
        /// </summary>
        private double m_valViewDirection;

        // States
        private bool m_StateScreen = true;
        /// <summary>
        /// Last on/off state sent for each OSD object. ObjectToggle inverts these flags. Only the
        /// screen starts as on.
        /// </summary>
        private bool m_StateDistMain;
        private bool m_StateInclination;
        private bool m_StateDate;
        private bool m_StateTime;
        private bool m_StateStatusline1;
        private bool m_StateStatusline2;
        private bool m_StateStatusline3;
        private bool m_StateStatusline4;
        private bool m_StateVideoCounter;
        private bool m_StateViewDirection;
        /// <summary>
        /// Raw view direction captured at the last reset; it is subtracted modulo 12 before the
        /// value is reported or sent.
        /// </summary>
        private double m_ViewDirectionOffset;
        /// <summary>
        /// Last raw view direction pushed to the display. A reset sets it to -99999 so the next
        /// background tick sends the new value.
        /// </summary>
        private double m_ViewDirectionOldVal;
        /// <summary>
        /// Last video counter sent; the start value differs from any real counter, so the first
        /// comparison sends it.
        /// </summary>
        private double m_LastVCRCounter = -9999999;

        // plugin settings
        private bool m_HasMHViewDirection;
        /// <summary>
        /// Chosen per device in PreInit_Instance. It decides between the 0xFB/0xFC/0xFD inclination
        /// commands and the 0xB1/0xB2/0xC0/0xC1 ones, and whether scale and offset are available.
        /// </summary>
        private bool m_IsDigitalInclination;
        private bool m_bPermanentStatLines;
        /// <summary>
        /// Set by EvaluateVersion from the software ID; TryReadDeviceIdWithTimeout resets it and
        /// waits for it to change.
        /// </summary>
        private Utils.IpekOSDDevices m_DevType;

        // colors for display
        private int m_TextColor;
        private int m_StatusColor;
        private int m_ObjectColor;

        /// <summary>
        /// When set, each completed frame logs its response time and command byte.
        /// </summary>
        private bool m_LoggingBK;

        /// <summary>
        /// Scratch buffer for turning the device's most-significant-byte-first floats into
        /// BitConverter order; it is only written inside the m_locker block of cs_evByteArrived.
        /// </summary>
        private byte[] bb = new byte[4];

        /// <summary>
        /// dictionary for command message handling
        /// </summary>
        private Dictionary<int, string> commandNames = new Dictionary<int, string>()
        {
            {0x88, "ClearScreen"},
            {0x262, "SetCursorPos"},
            {0x61, "CursorOff"},
            {0x270, "SetVideoCounter"},
            {0x130, "query main distance"},
            {0x1fb, "query inclination digital"},
            {0x1b10, "query inclination analog"},
            {0x1b11, "query view direction"},
            {0x1ff, "query firmware id"},
        };

        #region Instance Commands

        /// <summary>
        /// Runs before Init_Instance and reads the per-device settings that later decide which
        /// commands are sent and which values are offered. Text is encoded with code page 850 and
        /// the device distance unit is set to meters.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.GetEncoding(850);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_HasMHViewDirection = Settings.GetDeviceSettingBool(Settings.DevSettings.HasMHViewDirection, m_DeviceInfo.InternalName, 0);
            m_IsDigitalInclination = Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationDigitalDef0, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Opens the port at 9600 baud, 8 data bits, no parity, one stop bit and no handshake. It
        /// attaches the serial events before DEInit, because DEInit waits for a reply that only
        /// cs_evByteArrived can decode. On any DEInit failure the port is closed again and the
        /// failure code is returned.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                // A repeated initialisation first shuts down the existing connection before a new
                // clsSerial is created.
                Shutdown();
            }
            cs = new clsSerial();
            if (!cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, "DE03", cRetryCnt))
            {
                return ReturnCodes.E_PORT_OPEN;
            }
            // Caps the number of telegrams clsSerial keeps waiting in its queue.
            cs.MaxQueuedTelegrams = 100;
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;
            cs.evGetTelIDName += cs_evGetTelIDName;

            ReturnCodes returnCode = DEInit();

            if (returnCode != ReturnCodes.OK)
            {
                Shutdown_Instance();
                return returnCode;
            }

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Closes the port and drops the instance; the null check makes a second call harmless.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null) { cs.Close(); }
            cs = null;
        }

        /// <summary>
        /// Lists the functions ExecuteFunction_Instance handles; both switches must be changed
        /// together.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.IPEKClearScreen:
                case Functions.IPEKWriteText:
                case Functions.IPEKDeleteText:
                case Functions.IPEKWriteTextYT:
                case Functions.IPEKUploadFont:
                case Functions.TextAttribSet:
                case Functions.ObjectAttribSet:
                case Functions.IPEKDisplayIdent:
                case Functions.IPEKInit:
                case Functions.StatAttribSet:
                case Functions.IPEKWriteStatusText:
                case Functions.MaskWrite:
                case Functions.AllToBW:
                case Functions.AllToInvertBW:
                case Functions.AllToBWTexts:
                case Functions.AllToInvertBWTexts:
                case Functions.ObjectToggle:
                case Functions.ObjectOnOff:
                case Functions.ObjectSetPosition:
                case Functions.AppDistanceUnitSet:
                case Functions.DateTimeSet:
                case Functions.ViewdirectionReset:
                    return ReturnCodes.OK;
                default:
                    return ReturnCodes.FUNCTION_NOT_SUPPORTED;
            }
        }

        /// <summary>
        /// Dispatches a function call; the meaning of i1, i2, i3 and s depends on the function, for
        /// example column, row and colour mix for text output, or object and state for the object
        /// functions.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes returnCode;
            switch (functionID)
            {
                case Functions.IPEKClearScreen:
                    if (i3 > 0)
                    {
                        returnCode = ClearScreen();
                    }
                    else
                    {
                        returnCode = ClearScreen(false);
                    }
                    break;
                case Functions.IPEKWriteText:
                    returnCode = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.IPEKDeleteText:
                    returnCode = DeleteTextXY(i1, i2, i3);
                    break;
                case Functions.IPEKWriteTextYT:
                    returnCode = WriteTextYTime(i1, i2, s);
                    break;
                case Functions.MaskWrite:
                    returnCode = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                case Functions.IPEKWriteStatusText:
                    returnCode = WriteOSDStatusLine(s, i1, 4); // i1: 1 right, 2 centered
                    break;
                case Functions.IPEKUploadFont:
                    // Reports OK whatever the upload did.
                    WriteCharset();
                    returnCode = ReturnCodes.OK;
                    break;
                case Functions.TextAttribSet:
                    returnCode = ToggleTextColor();
                    break;
                case Functions.StatAttribSet:
                    returnCode = ToggleStatusColor();
                    break;
                case Functions.ObjectAttribSet:
                    returnCode = ObjectToggleColor();
                    break;
                case Functions.AllToBW:
                    returnCode = ToggleTextAllBW(true);
                    break;
                case Functions.AllToInvertBW:
                    returnCode = ToggleTextAllBgOnOff(true);
                    break;
                case Functions.AllToBWTexts:
                    returnCode = ToggleTextAllBW(false);
                    break;
                case Functions.AllToInvertBWTexts:
                    returnCode = ToggleTextAllBgOnOff(false);
                    break;
                case Functions.IPEKDisplayIdent:
                    returnCode = ShowIDText();
                    break;
                case Functions.IPEKInit:
                    returnCode = DEInit();
                    break;
                case Functions.ObjectToggle:
                    returnCode = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.ObjectOnOff:
                    returnCode = ObjectOnOff((OSDObjects)i1, i2 != 0);
                    break;
                case Functions.ObjectSetPosition:
                    returnCode = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;
                case Functions.AppDistanceUnitSet:
                    returnCode = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                case Functions.DateTimeSet:
                    returnCode = SetDateAndTime();
                    break;
                case Functions.ViewdirectionReset:
                    // Takes the current raw direction as the new zero. For example, a raw value of
                    // 5 gives (12 + 5 - 5) % 12 = 0, and the -99999 forces UpdateMHViewDirection
                    // on the next background tick.
                    m_ViewDirectionOffset = m_valViewDirection;
                    m_ViewDirectionOldVal = -99999;
                    returnCode = ReturnCodes.OK;
                    break;
                default:
                    returnCode = ReturnCodes.FUNCTION_NOT_SUPPORTED;
                    break;
            }
            return returnCode;
        }

        /// <summary>
        /// Scale and offset exist only with analog inclination, and view direction only when the
        /// device setting enables it.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                case Values.Inclination:
                    return ReturnCodes.OK;
                case Values.InclinationLScale:
                case Values.InclinationLOffset:
                    if (!m_IsDigitalInclination) { return ReturnCodes.OK; }
                    else { return ReturnCodes.E_NOT_SUPPORTED; }
                case Values.ViewDirection:
                    if (m_HasMHViewDirection) { return ReturnCodes.OK; }
                    else { return ReturnCodes.E_NOT_SUPPORTED; }
                default:
                    return ReturnCodes.E_NOT_SUPPORTED;
            }
        }

        /// <summary>
        /// Only main distance and, for analog inclination, the inclination offset can be written.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    return ReturnCodes.OK;
                case Values.InclinationLOffset:
                    if (!m_IsDigitalInclination) { return ReturnCodes.OK; }
                    else { return ReturnCodes.E_NOT_SUPPORTED; }
                default:
                    return ReturnCodes.E_NOT_SUPPORTED;
            }
        }

        /// <summary>
        /// Validity follows m_ConnectionFlag, so stored values are reported invalid after a timeout
        /// until a new ACK or frame arrives.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DistanceMain:
                        return m_valDistanceMain;
                    case Values.Inclination:
                        return m_valInclination;
                    case Values.ViewDirection:
                        if (m_HasMHViewDirection)
                        {
                            // The sum is truncated to int before the modulo. For example, raw 3.7
                            // with offset 5 gives 12 + 3.7 - 5 = 10.7, then 10 % 12 = 10, and raw
                            // 8 with offset 2 gives 18 % 12 = 6.
                            return (int)(12 + m_valViewDirection - m_ViewDirectionOffset) % 12;
                        }
                        else
                        {
                            IsValid = false;
                            return -999999;
                        }
                }
            }
            // Scale and offset are read outside the lock because these calls block for up to 2 s,
            // and the receive handler must take m_locker to store the reply they wait for.
            switch (valueID)
            {
                case Values.InclinationLScale:
                    return GetIncLScale(out IsValid);
                case Values.InclinationLOffset:
                    return GetIncLOffset(out IsValid);
            }
            // Any other value ID reports -999999 and invalid.
            IsValid = false;
            return -999999;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // View direction is given in 12-hour clock positions; all other values carry no unit.
            if (valueID == Values.ViewDirection) { return MeasuringUnits.hour_12; }
            return MeasuringUnits.w_o_Unit;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    return SetDistance(value, false);
                case Values.InclinationLOffset:
                    return SetIncLOffset(value);
                default:
                    return ReturnCodes.E_NOT_SUPPORTED;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry objectTableEntry = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case OSDObjects.screen:
                case OSDObjects.statline4:
                    objectTableEntry.Supported = true;
                    objectTableEntry.CanToggle = true;
                    objectTableEntry.CanOnOff = true;
                    objectTableEntry.CanPosition = false;
                    objectTableEntry.CanToggleContent = false;
                    objectTableEntry.CanFormat = false;
                    break;
                case OSDObjects.distmain:
                case OSDObjects.inclination:
                case OSDObjects.DateObject:
                case OSDObjects.TimeObject:
                case OSDObjects.VCRCounter:
                    objectTableEntry.Supported = true;
                    objectTableEntry.CanToggle = true;
                    objectTableEntry.CanOnOff = true;
                    objectTableEntry.CanPosition = true;
                    objectTableEntry.CanToggleContent = false;
                    objectTableEntry.CanFormat = false;
                    break;
                case OSDObjects.VrCompassbaseFull:
                    // The compass is supported only when the device setting enables view
                    // direction.
                    if (m_HasMHViewDirection)
                    {
                        objectTableEntry.Supported = true;
                        objectTableEntry.CanToggle = true;
                        objectTableEntry.CanOnOff = true;
                        objectTableEntry.CanPosition = true;
                        objectTableEntry.CanToggleContent = false;
                        objectTableEntry.CanFormat = false;
                    }
                    break;
            }
            return objectTableEntry;
        }

        /// <summary>
        /// Any other query returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.Get_ScreenWidth:
                    return cScreenWidth;
                case Functions.Get_ScreenHeight:
                    return cScreenHeight;
            }
            return 0;
        }

        /// <summary>
        /// Empty until the first 0xFF reply has been decoded; after a wrong-device detection it
        /// includes the appended hint line.
        /// </summary>
        internal override string GetDeviceID() { return m_DeviceID; }

        #endregion

        #region Private Functions

        /// <summary>
        /// TryReadDeviceIdWithTimeout fails with E_TIMEOUT when no ID arrives within 2 s. A device
        /// type other than the accepted one leads to E_DEVICE_TYPE_ERROR, after the ID text,
        /// including the hint added by EvaluateVersion, has been queued.
        /// </summary>
        private ReturnCodes DEInit()
        {
            ReturnCodes returnCode = TryReadDeviceIdWithTimeout();
            if (returnCode != ReturnCodes.OK) { return returnCode; }

            // reject other device types
            if (m_DevType != Utils.IpekOSDDevices.DE03SW)
            {
                Stopwatch sw = Stopwatch.StartNew();
                // The flag is raised before the ID text is queued. The loop polls the queue every
                // 10 ms until it is empty or 2 s have passed, so the text can go out before
                // Init_Instance closes the port.
                m_DisableBackgroundTask = true;
                ShowIDText();
                while (cs.TelegramsInQueue > 0 && sw.ElapsedMilliseconds < 2000)
                {
                    System.Threading.Thread.Sleep(10);
                }
                return ReturnCodes.E_DEVICE_TYPE_ERROR;
            }

            if (m_DevType == Utils.IpekOSDDevices.DE03SW) { CursorOff(); }

            return ReturnCodes.OK;
        }

        private ReturnCodes ShowIDText()
        {
            // Tabs become spaces, and each newline-separated part of the ID gets its own row,
            // starting at row 1.
            string[] lines = m_DeviceID.Replace('\t', ' ').Split('\n');
            int lineCnt = 1;

            ClearScreen();
            foreach (string s in lines)
            {
                WriteTextXY(1, lineCnt++, 0, s, false);
            }
            WriteTextXY(1, lineCnt++, 0, "device type: " + m_DevType.ToString(), false);
            WriteTextXY(1, lineCnt, 0, "device version: V" + m_DevVersion.ToString(), false);

            return ReturnCodes.OK;
        }

        private ReturnCodes ClearScreen()
        {
            // switch off status lines temporary
            if (!m_bPermanentStatLines)
            {
                ObjectOnOff(OSDObjects.statline1, false);
                ObjectOnOff(OSDObjects.statline2, false);
                ObjectOnOff(OSDObjects.statline3, false);
            }

            // remove all status lines
            WriteOSDStatusLine("", 0, 1);
            // Empty text is padded to a full line of spaces by WriteOSDStatusLine.
            WriteOSDStatusLine("", 0, 2);
            WriteOSDStatusLine("", 0, 3);

            // clear screen
            byte[] tel = new byte[] { STX, 0x88, 0, 0, 0, ETX };
            // A frame with group 0 and no data; the telegram ID 0x88 matches the ClearScreen entry
            // in commandNames.
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x88, m_TelNo++);
            return ReturnCodes.OK;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            X += cScreenXOffset;
            Y += cScreenYOffset;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }

            if (Y >= 3)
            {
                // Frame 0x62 in group 2 with length 2, low byte first, carrying column and row;
                // its telegram ID is group times 0x100 plus command, here 0x262.
                byte[] tel = new byte[] { STX, 0x62, 2, 2, 0, (byte)X, (byte)Y, ETX };
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x262, m_TelNo++);
                byte[] data = m_encoding.GetBytes(Text);
                // The text is sent as unframed bytes with no ACK timeout. Its ID 0xEEEE makes
                // cs_evTelegramSent pause afterwards.
                cs.AddTelegramToQueue(data, 0, 0, 0xEEEE, m_TelNo++);
            }
            else
            {
                // temporarily enable status lines
                if (!m_bPermanentStatLines)
                {
                    // Turns on the status line that is about to receive the text.
                    switch (Y)
                    {
                        case 0:
                            ObjectOnOff(OSDObjects.statline1, true);
                            break;
                        case 1:
                            ObjectOnOff(OSDObjects.statline2, true);
                            break;
                        case 2:
                            ObjectOnOff(OSDObjects.statline3, true);
                            break;
                    }
                }
                // Leading spaces stand in for the column. Text reaching past 44 characters is cut
                // by WriteOSDStatusLine.
                WriteOSDStatusLine(new string(' ', X) + Text, 0, Y + 1);
            }

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Erases by writing Length spaces at the same position.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        /// <summary>
        /// Truncates to 44 characters, aligns, then pads to 45. For example, "ABC" centred gets (44
        /// - 3) / 2 = 20 leading spaces, giving 23 characters, and is then padded to 45.
        /// </summary>
        private ReturnCodes WriteOSDStatusLine(string Text, int Alignment, int Y)
        {
            if (Text.Length > cScreenWidth) { Text = Text.Substring(0, cScreenWidth); }
            if (Alignment == 1) // right
            {
                Text = new string(' ', cScreenWidth - Text.Length) + Text;
            }
            else if (Alignment == 2) // centered
            {
                // Integer division puts the extra space on the right when the remainder is odd.
                Text = new string(' ', (cScreenWidth - Text.Length) / 2) + Text;
            }
            if (Text.Length < cScreenWidth + 1)
            {
                // Every line frame therefore carries 45 characters.
                Text += new string(' ', cScreenWidth + 1 - Text.Length);
            }
            // With code page 850 each character is one byte, so this is 45. The length field adds
            // one byte for the line number Y, giving 46, which fits in the low byte.
            int DataLen = m_encoding.GetByteCount(Text);

            byte[] tel1 = new byte[] { STX, 0x90, 2, (byte)(DataLen + 1), 0, (byte)Y };
            byte[] tel2 = new byte[] { ETX };
            byte[] tel = Utils.ToByteArray(tel1, Text, tel2, m_encoding);

            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x290, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Cycles the colour index 0, 1, 2, 3, 4 and back to 0.
        /// </summary>
        private ReturnCodes ToggleTextColor()
        {
            return SetTextAttrib((m_TextColor + 1) % 5);
        }

        private ReturnCodes ToggleStatusColor()
        {
            return SetStatusAttrib((m_StatusColor + 1) % 5);
        }

        private ReturnCodes ObjectToggleColor()
        {
            return SetObjectAttrib((m_ObjectColor + 1) % 5);
        }

        /// <summary>
        /// Swaps 0 with 2 and 1 with 3, and maps 4 to 3, then applies the result to texts, status
        /// lines and optionally objects. Starting at 4, two calls give 3 and then 1.
        /// </summary>
        private ReturnCodes ToggleTextAllBW(bool toggleObjects)
        {
            switch (m_TextColor)
            {
                case 0: m_TextColor = 2; break;
                case 1: case 4: m_TextColor = 3; break;
                case 2: m_TextColor = 0; break;
                case 3: m_TextColor = 1; break;
            }
            SetTextAttrib(m_TextColor);
            SetStatusAttrib(m_TextColor);
            if (toggleObjects) { SetObjectAttrib(m_TextColor); }
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Swaps 0 with 1 and 2 with 3, and maps 4 to 1, then applies the result like
        /// ToggleTextAllBW.
        /// </summary>
        private ReturnCodes ToggleTextAllBgOnOff(bool toggleObjects)
        {
            switch (m_TextColor)
            {
                case 0: m_TextColor = 1; break;
                case 1: m_TextColor = 0; break;
                case 2: m_TextColor = 3; break;
                case 3: m_TextColor = 2; break;
                case 4: m_TextColor = 1; break;
            }
            SetTextAttrib(m_TextColor);
            SetStatusAttrib(m_TextColor);
            if (toggleObjects) { SetObjectAttrib(m_TextColor); }
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Stores the index and sends it with command 0x91 in group 2.
        /// </summary>
        private ReturnCodes SetTextAttrib(int index)
        {
            m_TextColor = index;
            byte[] tel = new byte[] { STX, 0x91, 2, 1, 0, (byte)m_TextColor, ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x291, m_TelNo++);
            WriteTextXY(10, 10, 0, "12345", false);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Sends the colour for object numbers 0 to 16, skipping 5, 8, 9 and 13, which makes 13
        /// telegrams with ID 0x2E5.
        /// </summary>
        private ReturnCodes SetObjectAttrib(int index)
        {
            m_ObjectColor = index;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "ObjectToggleColor", "color: " + m_ObjectColor.ToString());
            byte[] tel = new byte[] { STX, 0xE5, 2, 2, 0, 0, (byte)m_ObjectColor, ETX };
            for (int i = 0; i <= 16; i++)
            {
                tel[5] = (byte)i;
                if (i != 5 && i != 8 && i != 9 && i != 13)
                {
                    cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x2E5, m_TelNo++);
                }
            }
            return ReturnCodes.OK;
        }

        private ReturnCodes SetStatusAttrib(int index)
        {
            m_StatusColor = index;
            byte[] tel = new byte[] { STX, 0x99, 2, 2, 0, 0, (byte)m_StatusColor, ETX };
            for (int i = 1; i <= 4; i++)
            {
                tel[5] = (byte)i;
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x299, m_TelNo++);
            }
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Inverts the stored state. Objects without a flag get false, and ObjectOnOff then returns
        /// E_VALUE_NOT_SUPPORTED for any it does not know.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool state;
            switch (obj)
            {
                case OSDObjects.screen: state = !m_StateScreen; break;
                case OSDObjects.distmain: state = !m_StateDistMain; break;
                case OSDObjects.inclination: state = !m_StateInclination; break;
                case OSDObjects.DateObject: state = !m_StateDate; break;
                case OSDObjects.TimeObject: state = !m_StateTime; break;
                case OSDObjects.statline1: state = !m_StateStatusline1; break;
                case OSDObjects.statline2: state = !m_StateStatusline2; break;
                case OSDObjects.statline3: state = !m_StateStatusline3; break;
                case OSDObjects.statline4: state = !m_StateStatusline4; break;
                case OSDObjects.VCRCounter: state = !m_StateVideoCounter; break;
                case OSDObjects.VrCompassbaseFull: state = !m_StateViewDirection; break;
                default: state = false; break;
            }
            return ObjectOnOff(obj, state);
        }

        /// <summary>
        /// Each object has an on/off command pair, on = n and off = n + 1, sent as a group-0 frame
        /// without data. The state flag is stored before the command is checked, so the compass
        /// flag changes even when E_VALUE_NOT_SUPPORTED is returned without a view-direction
        /// setting.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte cmd = 0, cmd2 = 0;
            switch (obj)
            {
                case OSDObjects.screen:
                    cmd = bState ? (byte)0x80 : (byte)0x81;
                    m_StateScreen = bState;
                    break;
                case OSDObjects.distmain:
                    cmd = bState ? (byte)0x30 : (byte)0x31;
                    m_StateDistMain = bState;
                    break;
                case OSDObjects.inclination:
                    // Switching one inclination display on also sends the off command of the other
                    // one, so analog and digital never show together; switching off sends only one
                    // command.
                    if (!m_IsDigitalInclination)
                    {
                        cmd = bState ? (byte)0xC0 : (byte)0xC1;
                        if (bState) { cmd2 = 0xFD; }
                    }
                    else
                    {
                        cmd = bState ? (byte)0xFC : (byte)0xFD;
                        if (bState) { cmd2 = 0xC1; }
                    }
                    m_StateInclination = bState;
                    break;
                case OSDObjects.DateObject:
                    cmd = bState ? (byte)0x40 : (byte)0x41;
                    m_StateDate = bState;
                    break;
                case OSDObjects.TimeObject:
                    cmd = bState ? (byte)0x50 : (byte)0x51;
                    m_StateTime = bState;
                    break;
                case OSDObjects.statline1:
                    cmd = bState ? (byte)0x90 : (byte)0x91;
                    m_StateStatusline1 = bState;
                    break;
                case OSDObjects.statline2:
                    cmd = bState ? (byte)0x93 : (byte)0x94;
                    m_StateStatusline2 = bState;
                    break;
                case OSDObjects.statline3:
                    cmd = bState ? (byte)0x96 : (byte)0x97;
                    m_StateStatusline3 = bState;
                    break;
                case OSDObjects.statline4:
                    cmd = bState ? (byte)0x99 : (byte)0x9A;
                    m_StateStatusline4 = bState;
                    break;
                case OSDObjects.VCRCounter:
                    cmd = bState ? (byte)0x70 : (byte)0x71;
                    m_StateVideoCounter = bState;
                    break;
                case OSDObjects.VrCompassbaseFull:
                    if (m_HasMHViewDirection)
                    {
                        cmd = bState ? (byte)0xB0 : (byte)0xB1;
                    }
                    m_StateViewDirection = bState;
                    break;
                default:
                    return ReturnCodes.E_VALUE_NOT_SUPPORTED;
            }
            // The telegram ID equals the command byte because the group is 0.
            byte[] tel = new byte[] { STX, cmd, 0, 0, 0, ETX };
            if (cmd != 0)
            {
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, cmd, m_TelNo++);
            }
            else
            {
                return ReturnCodes.E_VALUE_NOT_SUPPORTED;
            }

            if (cmd2 != 0)
            {
                // The same frame is reused with only the command byte replaced.
                tel[1] = cmd2;
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, cmd2, m_TelNo++);
            }

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Positions are shifted to 0-based and sent in group 2 with telegram ID command plus
        /// 0x200. Analog inclination uses command 0xB2 with three data bytes, a leading 0 and then
        /// X and Y; all other objects send X and Y only.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            byte cmd = 0;
            X += cScreenXOffset; Y += cScreenYOffset;
            switch (obj)
            {
                case OSDObjects.distmain:
                    cmd = 0x32;
                    break;
                case OSDObjects.inclination:
                    cmd = m_IsDigitalInclination ? (byte)0xFC : (byte)0xB2;
                    break;
                case OSDObjects.DateObject:
                    cmd = 0x42;
                    break;
                case OSDObjects.TimeObject:
                    cmd = 0x52;
                    break;
                case OSDObjects.VCRCounter:
                    cmd = 0x72;
                    break;
                case OSDObjects.VrCompassbaseFull:
                    // Without view direction the command stays 0, and the check below returns
                    // E_VALUE_NOT_SUPPORTED.
                    cmd = m_HasMHViewDirection ? (byte)0xA2 : (byte)0;
                    break;
                default:
                    return ReturnCodes.E_VALUE_NOT_SUPPORTED;
            }
            if (!(obj == OSDObjects.inclination && !m_IsDigitalInclination))
            {
                byte[] tel = new byte[] { STX, cmd, 2, 2, 0, (byte)X, (byte)Y, ETX };
                if (cmd != 0)
                {
                    cs.AddTelegramToQueue(tel, cTimeoutACK, 0, cmd + 0x200, m_TelNo++);
                }
                else
                {
                    return ReturnCodes.E_VALUE_NOT_SUPPORTED;
                }
            }
            else
            {
                byte[] tel = new byte[] { STX, cmd, 2, 3, 0, 0, (byte)X, (byte)Y, ETX };
                cs.AddTelegramToQueue(tel, cTimeoutACK, 0, cmd + 0x200, m_TelNo++);
            }
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Only the main distance can be set. The value is converted from the application unit to
        /// the device unit before sending.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance) { return ReturnCodes.E_NOT_SUPPORTED; }
            AdjustDistanceFromAppUnit(ref newDistance);
            byte[] data = BitConverter.GetBytes((float)newDistance);
            byte cmd = 0x30;
            // The float goes out most significant byte first: on a little-endian host BitConverter
            // gives the lowest byte first, hence the order 3, 2, 1, 0. For example, 1.5f
            // (0x3FC00000) is sent as 3F C0 00 00.
            byte[] tel = new byte[] { STX, cmd, 2, 4, 0, data[3], data[2], data[1], data[0], ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, cmd + 0x200, m_TelNo++);
            return ReturnCodes.OK;
        }

        private ReturnCodes SetVideoCounter(double seconds)
        {
            TimeSpan Ts = TimeSpan.FromSeconds(seconds);
            // Only the Hours, Minutes and Seconds components are sent; for example, 3725 s gives
            // 1, 2, 5. Whole days are dropped, so 90000 s is sent as 1 h 0 min 0 s.
            byte[] tel = new byte[] { STX, 0x70, 2, 4, 0, (byte)Ts.Hours, (byte)Ts.Minutes, (byte)Ts.Seconds, 0, ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x270, m_TelNo++);
            return ReturnCodes.OK;
        }

        private ReturnCodes SetDateAndTime()
        {
            DateTime D = DateTime.Now;
            // The time goes out with command 0x50 in group 2, then the date with 0x40, both from
            // the PC clock.
            byte[] tel = new byte[] { STX, 0x50, 2, 4, 0, (byte)D.Hour, (byte)D.Minute, (byte)D.Second, (byte)D.Second, ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x250, m_TelNo++);
            // The year is split into Year / 100 and Year % 100 so that each part fits into one
            // byte.
            tel = new byte[] { STX, 0x40, 2, 4, 0, (byte)D.Day, (byte)D.Month, (byte)(D.Year / 100), (byte)(D.Year % 100), ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x240, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Called by DEInit once the device type has been accepted.
        /// </summary>
        private ReturnCodes CursorOff()
        {
            byte[] tel = new byte[] { STX, 0x61, 0, 0, 0, ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x0061, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Resets the sentinel, queries the scale with command 0xB3, group 1 and channel 0, then
        /// polls every 10 ms for up to 2 s until cs_evByteArrived overwrites the sentinel. On
        /// timeout it returns 0 as invalid; with digital inclination it returns -999999 as invalid
        /// without asking the device.
        /// </summary>
        private double GetIncLScale(out bool IsValid)
        {
            m_valInclinationLScale = -999999;
            if (m_IsDigitalInclination)
            {
                IsValid = false;
                return m_valInclinationLScale;
            }

            byte[] tel = new byte[] { STX, 0xB3, 1, 1, 0, 0, ETX };
            cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1B3, m_TelNo++);
            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (m_valInclinationLScale == -999999 && sw.ElapsedMilliseconds < 2000)
            {
                System.Threading.Thread.Sleep(10);
            }
            if (m_valInclinationLScale == -999999)
            {
                IsValid = false;
                return 0;
            }

            IsValid = true;
            return m_valInclinationLScale;
        }

        /// <summary>
        /// Works like GetIncLScale with command 0xB5. The reply is a 16-bit value from 0 to 65535,
        /// so it can never equal the -999999 sentinel and the loop ends only on a reply or a
        /// timeout.
        /// </summary>
        private double GetIncLOffset(out bool IsValid)
        {
            m_valInclinationLOffset = -999999;
            if (m_IsDigitalInclination)
            {
                IsValid = false;
                return m_valInclinationLOffset;
            }
            byte[] tel = new byte[] { STX, 0xB5, 1, 1, 0, 0, ETX };
            cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1B5, m_TelNo++);
            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (m_valInclinationLOffset == -999999 && sw.ElapsedMilliseconds < 2000)
            {
                System.Threading.Thread.Sleep(10);
            }
            if (m_valInclinationLOffset == -999999)
            {
                IsValid = false;
                return 0;
            }
            IsValid = true;
            return m_valInclinationLOffset;
        }

        /// <summary>
        /// Truncates to int and sends the two low bytes, low byte first, after a leading 0. For
        /// example, 300 (0x012C) is sent as 2C 01, and -1 as FF FF; higher bits are dropped.
        /// </summary>
        private ReturnCodes SetIncLOffset(double newOffset)
        {
            byte[] data = BitConverter.GetBytes((int)newOffset);
            byte[] tel = new byte[] { STX, 0xB5, 2, 3, 0, 0, data[0], data[1], ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x2B5, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Sends the offset-corrected direction, computed as in GetValue_Instance, as a
        /// most-significant-byte-first float with command 0xA0 in group 2.
        /// </summary>
        private ReturnCodes UpdateMHViewDirection()
        {
            byte[] data = BitConverter.GetBytes((float)((int)(12 + m_valViewDirection - m_ViewDirectionOffset) % 12));
            byte[] tel = new byte[] { STX, 0xA0, 2, 4, 0, data[3], data[2], data[1], data[0], ETX };
            cs.AddTelegramToQueue(tel, cTimeoutACK, 0, 0x2A0, m_TelNo++);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Resets the device type and queries the software ID (0xFF, group 1, no data). It then
        /// waits in 10 ms steps while the type's numeric value is 0, until EvaluateVersion, called
        /// from the receive handler, sets it, or 2 s pass.
        /// </summary>
        private ReturnCodes TryReadDeviceIdWithTimeout()
        {
            m_DevType = Utils.IpekOSDDevices.unknown;
            byte[] tel = new byte[] { STX, 0xFF, 1, 0, 0, ETX };
            cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1FF, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "ReadVersion", "Query version information");

            Stopwatch sw = Stopwatch.StartNew();
            while ((int)m_DevType == 0 && sw.ElapsedMilliseconds < 2000)
            {
                System.Threading.Thread.Sleep(10);
            }
            if ((int)m_DevType == 0) { return ReturnCodes.E_TIMEOUT; }

            return ReturnCodes.OK;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Polling loop driven by TickCount. Until an ID is known it only re-queries the ID every
        /// 500 ticks and returns. After that it polls distance every 250 ticks, inclination every
        /// 250 and view direction every 350; the last two are polled only while connected. Changed
        /// view direction and video counter values are then pushed to the display. Exceptions are
        /// logged and not rethrown.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                bool valid;
                // query version
                if (m_DeviceID.Length == 0 && unchecked(TickCount - m_GetVersionTimer) > 0)
                {
                    m_GetVersionTimer = TickCount + cVersionQueryTime;
                    byte[] tel = new byte[] { STX, 0xFF, 1, 0, 0, ETX };
                    cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1FF, m_TelNo++);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "BackgrundTask", "Query version information");
                }
                if (m_DeviceID.Length == 0) { return; }

                // get main distance
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] tel = new byte[] { STX, 0x30, 1, 0, 0, ETX };
                    // The distance query is the one poll not gated on m_ConnectionFlag, so after a
                    // timeout has cleared the flag, its ACK or reply sets it again.
                    cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x130, m_TelNo++);
                }

                // get inclination
                if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetInclinationLTimer = TickCount + cInclinationQueryTime;
                    if (m_IsDigitalInclination)
                    {
                        byte[] tel = new byte[] { STX, 0xFB, 1, 0, 0, ETX };
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1FB, m_TelNo++);
                    }
                    else
                    {
                        byte[] tel = new byte[] { STX, 0xB1, 1, 1, 0, 0, ETX };
                        // Analog inclination and view direction share command 0xB1; the data byte
                        // selects channel 0 or 1, the reply is told apart by its first data byte,
                        // and the log IDs 0x1B10 and 0x1B11 keep them apart.
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1B10, m_TelNo++);
                    }
                }

                // get viewport direction
                if (unchecked(TickCount - m_GetViewDirectionTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetViewDirectionTimer = TickCount + cViewDirectionQueryTime;
                    if (m_HasMHViewDirection)
                    {
                        byte[] tel = new byte[] { STX, 0xB1, 1, 1, 0, 1, ETX };
                        cs.AddTelegramToQueue(tel, 0, cTimeoutResponse, 0x1B11, m_TelNo++);
                    }
                }

                // Runs every tick. The direction is resent only when the raw value differs from
                // the one last sent or after a reset.
                if (m_ViewDirectionOldVal != m_valViewDirection)
                {
                    UpdateMHViewDirection();
                    m_ViewDirectionOldVal = m_valViewDirection;
                }

                if (m_StateVideoCounter && m_ConnectionFlag)
                {
                    // The counter is resent only when the application's value changes.
                    double seconds = m_ValvaRiaCOMM.GetValue(Values.VideoCounter, out valid);
                    if (m_LastVCRCounter != seconds)
                    {
                        SetVideoCounter(seconds);
                        m_LastVCRCounter = seconds;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "BackgrundTask", "", ex);
            }
        }

        /// <summary>
        /// Gives clsSerial a readable name for a telegram ID, or "- n.a. -" for IDs without an
        /// entry, such as the 0x2xx command IDs.
        /// </summary>
        private string cs_evGetTelIDName(int TelegramID)
        {
            if (!commandNames.ContainsKey(TelegramID)) { return "- n.a. -"; }
            return commandNames[TelegramID];
        }

        /// <summary>
        /// Counts the timeout, marks the link as disconnected and resets the receiver to wait for
        /// STX, so a partly received frame is dropped.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
            m_RecState = 0;
        }

        /// <summary>
        /// After a raw text telegram, blocks for 12 ms per byte, but at least 300 ms. For example,
        /// 10 bytes give 120, raised to 300, and 40 bytes give 480. The response timer then starts
        /// for the reply timing log.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            if (TelegramID == 0xEEEE) // data to be written
            {
                int waittime = cs.LastDataOutLength * 12;
                if (waittime < cWaitAfterSend) { waittime = cWaitAfterSend; }
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.StateInfo, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "cs_evTelegramSent", "Sleeping: " + waittime.ToString());
                System.Threading.Thread.Sleep(waittime);
            }
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Assembles frames one byte at a time using the states listed at the receiver fields.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0: // wait for start byte
                    switch (bin)
                    {
                        // An ACK marks the pending command as acknowledged and the link as
                        // connected. NACK is passed on to clsSerial, and any other byte is ignored
                        // until STX.
                        case ACK:
                            cs.ACKFound = true;
                            m_ConnectionFlag = true;
                            break;
                        case NACK: cs.NACKFound = true; break;
                        case STX: m_RecState = 1; break;
                    }
                    break;
                case 1: // receive COMMAND
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2: // receive GROUP
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;
                case 3: // receive LENGTH low
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;
                case 4: // receive LENGTH high
                    // The length arrives low byte first; for example, 0x05 then 0x00 gives 5.
                    m_RecDataLen |= (bin << 8);
                    m_RecIndex = 0;
                    if (m_RecDataLen > m_RecData.Length)
                    {
                        // Too long for m_RecData: the frame is abandoned and the remaining bytes
                        // are scanned for a new STX.
                        m_RecState = 0;
                    }
                    else if (m_RecDataLen == 0)
                    {
                        // A frame without data goes straight to waiting for ETX.
                        m_RecState = 6;
                    }
                    else
                    {
                        m_RecState = 5;
                    }
                    break;
                case 5: // receive DATA
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;
                    if (m_RecIndex == m_RecDataLen) { m_RecState = 6; }
                    break;
                case 6: // receive end character
                    // Data is used only when the closing byte is ETX. ResponseFound is set and the
                    // receiver reset either way.
                    if (bin == ETX)
                    {
                        m_ConnectionFlag = true;
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                        }
                        lock (m_locker)
                        {
                            switch (m_RecCmd)
                            {
                                case 0x30: // distmain
                                    // Distance is a float sent most significant byte first in data
                                    // bytes 0 to 3, reversed into bb for BitConverter.
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valDistanceMain = BitConverter.ToSingle(bb, 0);
                                    // Converts from the device unit, meters, to the application
                                    // unit.
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;
                                case 0xB1:
                                    if (m_RecData[0] == 0) // inclination
                                    {
                                        // In 0xB1 replies, data byte 0 is the channel, so the
                                        // float sits in bytes 1 to 4.
                                        bb[0] = m_RecData[4];
                                        bb[1] = m_RecData[3];
                                        bb[2] = m_RecData[2];
                                        bb[3] = m_RecData[1];
                                        m_valInclination = BitConverter.ToSingle(bb, 0);
                                    }
                                    else if (m_RecData[0] == 1) // view direction
                                    {
                                        bb[0] = m_RecData[4];
                                        bb[1] = m_RecData[3];
                                        bb[2] = m_RecData[2];
                                        bb[3] = m_RecData[1];
                                        m_valViewDirection = BitConverter.ToSingle(bb, 0);
                                    }
                                    break;
                                case 0xB3:
                                    if (m_RecData[0] == 0) // m_InclinationAdjFactor
                                    {
                                        bb[0] = m_RecData[4];
                                        bb[1] = m_RecData[3];
                                        bb[2] = m_RecData[2];
                                        bb[3] = m_RecData[1];
                                        m_valInclinationLScale = BitConverter.ToSingle(bb, 0);
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "cs_evByteArrived", "inc scale: " + m_valInclinationLScale.ToString());
                                    }
                                    break;
                                case 0xB5:
                                    // The offset is a 16-bit value, low byte first, after the
                                    // channel byte.
                                    m_valInclinationLOffset = m_RecData[1] + (m_RecData[2] << 8);
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "cs_evByteArrived", "inc offset: " + m_valInclinationLOffset.ToString());
                                    break;
                                case 0xFB: // digital inclination
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    m_valInclination_dev = BitConverter.ToSingle(bb, 0);
                                    // Converts degrees to percent slope: 45° gives tan(45°) × 100
                                    // = 100, and about 5.71° gives 10.
                                    m_valInclination = Math.Tan(m_valInclination_dev * Math.PI / 180) * 100;
                                    break;
                                case 0xFF: // Software ID
                                    // The last data byte is not part of the ID, so a length of 20
                                    // yields 19 characters; Math.Max keeps a zero length from
                                    // giving -1.
                                    m_DeviceID = m_encoding.GetString(m_RecData, 0, Math.Max(0, (int)m_RecDataLen - 1));
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "cs_evByteArrived", "Software ID: " + m_DeviceID);
                                    // Once the ID is set, BackgroundTask_Instance stops asking for
                                    // it and moves on to measured values.
                                    EvaluateVersion();
                                    break;
                                default:
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "cs_evByteArrived", "Unknown data arrived: " + string.Format("{0,2:X}", m_RecCmd));
                                    break;
                            }
                        }
                    }
                    cs.ResponseFound = true;
                    m_RecState = 0;
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }

        /// <summary>
        /// Derives type and version from the ID text. For any type other than the accepted one, a
        /// newline and a hint are appended, which ShowIDText then prints as an extra row.
        /// </summary>
        private void EvaluateVersion()
        {
            Utils.EvaluateIpekOSDDevice(m_DeviceID, out m_DevType, out m_DevVersion);
            switch (m_DevType)
            {
                case Utils.IpekOSDDevices.DE08:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "EvaluateVersion", "Device is DE08. Change device setting");
                    m_DeviceID += "\nWrong device! Change to DE08CO/CVO";
                    break;
                case Utils.IpekOSDDevices.DE03SW:
                    break;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DeviceCommPlugin, CLASS_NAME, "EvaluateVersion", "Device is DCX/VisionControl. Change device setting");
                    m_DeviceID += "\nWrong device! Change to DCX/VisionControl";
                    break;
            }
        }
        #endregion
    }
}
