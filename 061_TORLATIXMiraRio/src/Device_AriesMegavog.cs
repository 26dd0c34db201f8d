/*
 * Drives a serial on-screen-display and measuring unit: it sends brace-framed telegrams to write
 * text and set colour, distance and direction, and it polls distance and inclination readings
 * back. Callers go through the generic Check/Execute/GetValue/SetValue entry points, which either
 * queue a telegram right away or change the object flags and positions that the background task
 * reads later. BackgroundTask_Instance must be called often with a rising tick count. On each call
 * it queues due queries, erases objects that were switched off, and redraws visible objects at
 * fixed intervals. Replies come in byte by byte through cs_evByteArrived, are framed and then
 * decoded into values kept under m_locker, and a serial timeout marks the link as lost until a
 * reply decodes again.
 */
using System;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    class Device_AriesMegavog : DeviceBase
    {
        private const string CLASS_NAME = "Device_AriesMegavog";

        /// <summary>
        /// Text grid in characters, which QueryFeature_Instance reports; WriteTextXY drops any row
        /// at or beyond cScreenHeight.
        /// </summary>
        private const int cScreenWidth = 24;
        private const int cScreenHeight = 12;

        /// <summary>
        /// Reply timeout in milliseconds, passed with every queued telegram; cRetryCnt is given to
        /// the port object at Init.
        /// </summary>
        private const int cTimeoutResponse = 500;
        private const int cRetryCnt = 2;

        private int m_TelNo;
        /// <summary>
        /// Receive state for cs_evByteArrived: 0 waits for an opening brace, 1 collects payload
        /// bytes into m_RecData at m_RecIndex.
        /// </summary>
        private int m_RecState;
        private int m_RecIndex;
        /// <summary>
        /// TelegramID from the last evTelegramSent, used by DecodeData to tell which query a reply
        /// answers.
        /// </summary>
        private int m_LastTelIDSent;
        /// <summary>
        /// Guards the decoded values and m_ConnectionFlag between the receive path and
        /// GetValue_Instance.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Holds at most 40 payload bytes of one frame; a longer frame is thrown away.
        /// </summary>
        private byte[] m_RecData = new byte[40];

        /// <summary>
        /// Callers use 1-based positions; WriteTextXY adds these offsets to get the device's
        /// 0-based column and row.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        /// <summary>
        /// Default object positions, 1-based, as set later by ObjectSetPos; the *WriteTime and
        /// *QueryTime constants are refresh periods in ticks.
        /// </summary>
        private int m_PosXDate = 1;
        private int m_PosYDate = 11;
        private const int cDateWriteTime = 1000;
        private int m_PosXTime = 12;
        private int m_PosYTime = 11;
        private const int cTimeWriteTime = 1000;
        private int m_PosXDistMain = 1;
        private int m_PosYDistMain = 12;
        private double m_valDistanceMain;
        private const int cDistMainQueryTime = 200;
        private int m_PosXInclination = 11;
        private int m_PosYInclination = 12;
        private double m_valInclination;
        private double m_valInclination_dev;
        private const int cInclinationQueryTime = 220;
        private int m_PosXVideoCounter = 17;
        private int m_PosYVideoCounter = 12;
        private const int cVideoCounterWriteTime = 300;

        /// <summary>
        /// Tick values when the next distance or inclination query is due, compared with wrap-safe
        /// subtraction in BackgroundTask_Instance.
        /// </summary>
        private int m_GetDistMainTimeTimer;
        private int m_GetInclinationLTimeTimer;

        /// <summary>
        /// Visibility of each OSD object; the background task redraws only objects whose flag is
        /// true.
        /// </summary>
        private bool m_StateDistMain = false;
        private bool m_StateInclination = false;
        private bool m_StateDate = false;
        private bool m_StateTime = false;
        private bool m_StateVideoCounter = false;

        /// <summary>
        /// Set when a visible object is switched off, then cleared by the background task once it
        /// has queued the erase.
        /// </summary>
        private bool m_RemoveDistMain = false;
        private bool m_RemoveInclination = false;
        private bool m_RemoveDate = false;
        private bool m_RemoveTime = false;
        private bool m_RemoveVideoCounter = false;

        /// <summary>
        /// Tick values when each object is next redrawn.
        /// </summary>
        private int m_WriteDistMainTimer;
        private int m_WriteInclinationTimer;
        private int m_WriteDateTimer;
        private int m_WriteTimeTimer;
        private int m_WriteVideoCounterTimer;
        private const int cDistMainWriteTime = 300;
        private const int cInclinationWriteTime = 300;

        private ConsoleColor m_CurrentTextColor = ConsoleColor.White;

        /// <summary>
        /// 1 after a downward direction was sent, otherwise 0; ToggleDistMainDirection flips based
        /// on it.
        /// </summary>
        private int m_CurrentDistMainDirection;

        //=============================================================================================

        internal override ReturnCodes PreInit_Instance()
        {
            return ReturnCodes.ok;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Any existing port object is shut down before a new one is opened, so the same port
            // is never opened twice.
            if (cs != null)
            {
                Shutdown();
            }

            cs = new clsSerial();
            // Opens the port at 19200 baud, odd parity, 8 data bits, one stop bit and no
            // handshake.
            if (!cs.Init(m_DeviceInfo.Port, 19200, System.IO.Ports.Parity.Odd, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "Megavog", cRetryCnt))
            {
                return ReturnCodes.e_InitializationFailed;
            }
            // Handlers are hooked only after Init succeeds, so a failed open leaves no
            // subscriptions behind.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            // The link counts as connected before any reply arrives; the first timeout clears
            // this.
            m_ConnectionFlag = true;

            OSDInit();
            return ReturnCodes.ok;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Lists the functions ExecuteFunction_Instance handles; any other ID reports
            // e_UnsupportedFunction.
            switch (functionID)
            {
                case Functions.Video_ClearScreen:
                case Functions.Video_WriteTextXY:
                case Functions.Video_DeleteTextXY:
                case Functions.Video_WriteNextLine:
                case Functions.Video_WriteLogo1:
                case Functions.Video_WriteLogo2:
                case Functions.Video_SetTextColor:
                case Functions.Video_ToggleTextColor:
                case Functions.Video_WriteMask:
                case Functions.OSD_ToggleTextColorBW:

                case Functions.OSD_ObjectToggle:
                case Functions.OSD_ObjectOnOff:
                case Functions.OSD_ObjectSetPos:

                case Functions.MessungRohr_SetDistMainDirection:
                case Functions.MessungRohr_ToggleDistMainDirection:
                case Functions.MessungRohr_SetAppDistanceUnit:
                    return ReturnCodes.ok;
                default:
                    return ReturnCodes.e_UnsupportedFunction;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes RetVal;
            // Maps the generic int and string arguments to each operation, and casts i1 to the
            // enum type that operation expects.
            switch (functionID)
            {
                case Functions.Video_ClearScreen:
                    // A positive i3 picks the parameterless ClearScreen, which queues the clear
                    // telegram; otherwise the overload that takes false is called.
                    if (i3 > 0)
                    {
                        RetVal = ClearScreen();
                    }
                    else
                    {
                        RetVal = ClearScreen(false);
                    }
                    break;
                case Functions.Video_WriteTextXY:
                    RetVal = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.Video_DeleteTextXY:
                    RetVal = DeleteTextXY(i1, i2, i3);
                    break;
                case Functions.Video_WriteNextLine:
                    RetVal = WriteTextYTime(i1, i2, s);
                    break;
                case Functions.Video_WriteMask:
                    RetVal = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                case Functions.Video_WriteLogo1:
                    WriteCharset1();
                    RetVal = ReturnCodes.ok;
                    break;
                case Functions.Video_WriteLogo2:
                    WriteCharset2();
                    RetVal = ReturnCodes.ok;
                    break;
                case Functions.Video_SetTextColor:
                    RetVal = SetTextColor((ConsoleColor)i1);
                    break;
                case Functions.OSD_ToggleTextColorBW:
                case Functions.Video_ToggleTextColor:
                    RetVal = ToggleTextColor();
                    break;
                case Functions.OSD_ObjectToggle:
                    RetVal = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.OSD_ObjectOnOff:
                    RetVal = ObjectOnOff((OSDObjects)i1, (i2 != 0));
                    break;
                case Functions.OSD_ObjectSetPos:
                    RetVal = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;
                case Functions.MessungRohr_SetDistMainDirection:
                    RetVal = SetDistMainDirection(i1);
                    break;
                case Functions.MessungRohr_ToggleDistMainDirection:
                    RetVal = ToggleDistMainDirection();
                    break;
                case Functions.MessungRohr_SetAppDistanceUnit:
                    RetVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                default:
                    RetVal = ReturnCodes.e_UnsupportedFunction;
                    break;
            }
            return RetVal;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Inclination is the slope in percent, and Inclination2 is the raw angle in
                // degrees that the device reports.
                case Values.DistanceMain:
                case Values.Inclination:
                case Values.Inclination2:
                    return ReturnCodes.ok;
            }
            return ReturnCodes.e_UnsupportedFunction;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // Only the main distance can be written to the device; the inclination values are
            // read-only.
            switch (valueID)
            {
                case Values.DistanceMain:
                    return ReturnCodes.ok;
            }
            return ReturnCodes.e_UnsupportedFunction;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // Validity follows the connection state, so values stay readable after a timeout but
            // are flagged invalid.
            IsValid = m_ConnectionFlag;
            lock (m_locker)
            {
                switch (valueID)
                {
                    case Values.DistanceMain: return m_valDistanceMain;
                    case Values.Inclination: return m_valInclination;
                    case Values.Inclination2: return m_valInclination_dev;
                }
            }
            // Reached only for value IDs outside the switch; -999999 is returned as a marker
            // together with IsValid false.
            IsValid = false;
            return -999999d;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Inclination2 holds degrees; Inclination, in percent, and the distance use the
                // default unit.
                case Values.Inclination2:
                    return MeasuringUnits.DEG_INCLINATION;
            }
            return MeasuringUnits.EXT_DEFAULT;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    return SetDistance(value, false);
            }
            return ReturnCodes.e_UnsupportedFunction;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Objects outside the five cases come back as a fresh entry with whatever defaults
            // ObjectTableEntry sets.
            ObjectTableEntry entry = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case OSDObjects.DistanceMain:
                case OSDObjects.Inclination:
                case OSDObjects.Date:
                case OSDObjects.Time:
                case OSDObjects.VideoCounter:
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = true;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;
            }
            return entry;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.Video_GetScreenWidth:
                    return cScreenWidth;
                case Functions.Video_GetScreenHeight:
                    return cScreenHeight;
                case Functions.Video_IsTextColorSupported:
                    // Only black and white are reported as usable, which matches SetTextColor,
                    // where every other colour falls back to white.
                    switch (i1)
                    {
                        case (int)System.ConsoleColor.Black:
                        case (int)System.ConsoleColor.White:
                            return 1;
                        default:
                            return 0;
                    }
                default:
                    return 0;
            }
        }

        //=============================================================================================
        //=============================================================================================

        private ReturnCodes OSDInit()
        {//{[]}
            // The device's init telegram, queued once at the end of Init_Instance; each queued
            // telegram gets the next m_TelNo.
            byte[] telegram = new byte[] { 0x7B, 0x40, 0x7D };
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x40, m_TelNo++);
            return ReturnCodes.ok;
        }

        private ReturnCodes ClearScreen()
        {
            byte[] telegram = new byte[] { 0x7B, 0x41, 0x7D };
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x41, m_TelNo++);
            return ReturnCodes.ok;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            X += cScreenXOffset;
            Y += cScreenYOffset;
            if (X < 0) X = 0;
            if (Y < 0) Y = 0;

            // Rows below the screen are dropped silently but still return ok; columns have no
            // upper bound here.
            if (Y >= cScreenHeight) return ReturnCodes.ok;

            // Positions go out as two-digit decimal numbers; for example X=1, Y=11 becomes column
            // 0, row 10, giving "{B0010}".
            byte[] telegram = m_encoding.GetBytes("{B" + X.ToString("00") + Y.ToString("00") + "}");
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x42, m_TelNo++);

            byte[] textbytes = m_encoding.GetBytes("{C" + Text + "}");
            // Scans only the payload between the "{C" prefix and the closing brace. Every byte
            // above 0x7A, which includes both brace bytes, becomes a space, so the text can never
            // close or open a frame early.
            for (int i = 2; i < textbytes.Length - 1; i++)
            {
                switch (textbytes[i])
                {
                    case 0x7B: break;
                    case 0x7D: break;
                    default:
                        if (textbytes[i] <= 0x7A)
                            continue;
                        break;
                }
                textbytes[i] = (byte)' ';
            }
            cs.AddTelegramToQueue(textbytes, 0, cTimeoutResponse, 0x43, m_TelNo++);

            return ReturnCodes.ok;
        }


        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Erases by writing Length spaces at the same position; a Length of 0 queues an empty
            // text telegram.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        private ReturnCodes SetTextColor(ConsoleColor textColorIndex)
        {
            byte color;
            // Any colour other than Black is sent and stored as White, which keeps
            // m_CurrentTextColor in one of the two states ToggleTextColor expects.
            switch (textColorIndex)
            {
                case System.ConsoleColor.Black:
                    color = (byte)'B';
                    m_CurrentTextColor = ConsoleColor.Black;
                    break;
                default:
                case System.ConsoleColor.White:
                    color = (byte)'W';
                    m_CurrentTextColor = ConsoleColor.White;
                    break;
            }
            byte[] telegram = new byte[] { 0x7B, 0x44, color, 0x7D };
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x44, m_TelNo++);
            return ReturnCodes.ok;
        }

        private ReturnCodes ToggleTextColor()
        {
            if (m_CurrentTextColor == ConsoleColor.Black)
                return SetTextColor(ConsoleColor.White);
            else
                return SetTextColor(ConsoleColor.Black);
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bIsOn;
            // An unknown object gives false here; ObjectOnOff then returns e_UnsupportedObject for
            // it.
            switch (obj)
            {
                case OSDObjects.DistanceMain: bIsOn = !m_StateDistMain; break;
                case OSDObjects.Inclination: bIsOn = !m_StateInclination; break;
                case OSDObjects.Date: bIsOn = !m_StateDate; break;
                case OSDObjects.Time: bIsOn = !m_StateTime; break;
                case OSDObjects.VideoCounter: bIsOn = !m_StateVideoCounter; break;
                default: bIsOn = false; break;
            }
            return ObjectOnOff(obj, bIsOn);
        }
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    // Only an on-to-off change queues an erase; switching off an object that is
                    // already off does nothing on screen.
                    if (m_StateDistMain && (!bState)) m_RemoveDistMain = true;
                    m_StateDistMain = bState;
                    break;
                case OSDObjects.Inclination:
                    if (m_StateInclination && (!bState)) m_RemoveInclination = true;
                    m_StateInclination = bState;
                    break;
                case OSDObjects.Date:
                    if (m_StateDate && (!bState)) m_RemoveDate = true;
                    m_StateDate = bState;
                    break;
                case OSDObjects.Time:
                    if (m_StateTime && (!bState)) m_RemoveTime = true;
                    m_StateTime = bState;
                    break;
                case OSDObjects.VideoCounter:
                    if (m_StateVideoCounter && (!bState)) m_RemoveVideoCounter = true;
                    m_StateVideoCounter = bState;
                    break;
                default: return ReturnCodes.e_UnsupportedObject;
            }
            return ReturnCodes.ok;
        }

        /// <summary>
        /// New positions are used from the next redraw or erase. An object moved while visible
        /// keeps its old text until the screen is cleared, and a later erase happens at the new
        /// position.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            switch (obj)
            {
                case OSDObjects.DistanceMain: m_PosXDistMain = X; m_PosYDistMain = Y; break;
                case OSDObjects.Inclination: m_PosXInclination = X; m_PosYInclination = Y; break;
                case OSDObjects.Date: m_PosXDate = X; m_PosYDate = Y; break;
                case OSDObjects.Time: m_PosXTime = X; m_PosYTime = Y; break;
                case OSDObjects.VideoCounter: m_PosXVideoCounter = X; m_PosYVideoCounter = Y; break;
                default: return ReturnCodes.e_UnsupportedObject;
            }
            return ReturnCodes.ok;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
            {
                return ReturnCodes.e_UnsupportedFunction;
            }

            // The value is converted from the application's unit to the device's unit, then sent
            // in tenths. For example, 12.3 becomes "{G+00123}", and -5 becomes -50, giving
            // "{G-00050}".
            AdjustDistanceFromAppUnit(ref newDistance);

            string buf2 = "{G" + (newDistance >= 0 ? "+" : "") + (newDistance * 10).ToString("00000") + "}";
            byte[] telegram = m_encoding.GetBytes(buf2);
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x47, m_TelNo++);
            return ReturnCodes.ok;
        }

        private ReturnCodes SetDistMainDirection(int direction)
        {
            byte color;
            // 1 selects the downward code; any other value selects the upward one and stores 0.
            if (direction == 1)
            {
                color = (byte)'D';
                m_CurrentDistMainDirection = 1;
            }
            else
            {
                color = (byte)'U';
                m_CurrentDistMainDirection = 0;
            }
            byte[] telegram = new byte[] { 0x7B, 0x48, color, 0x7D };
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x48, m_TelNo++);
            return ReturnCodes.ok;
        }

        private ReturnCodes ToggleDistMainDirection()
        {
            if (m_CurrentDistMainDirection == 0)
                return SetDistMainDirection(1);
            else
                return SetDistMainDirection(0);
        }

        /// <summary>
        /// Called repeatedly with the current tick count. Each block runs when its due tick has
        /// passed, using unchecked subtraction so the test survives the int tick counter wrapping
        /// around. For example, a due tick of int.MaxValue-50 and a tick of int.MinValue+50 differ
        /// by 101, which is still positive.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                //=====Get Data====

                if (unchecked(TickCount - m_GetDistMainTimeTimer) > 0)
                {
                    // The distance query is sent even while disconnected, so its reply is what
                    // sets m_ConnectionFlag back to true after a timeout.
                    m_GetDistMainTimeTimer = TickCount + cDistMainQueryTime;
                    byte[] telegram = new byte[] { 0x7B, 0x49, 0x7D };
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x49, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetInclinationLTimeTimer) > 0)
                {
                    if (m_ConnectionFlag)// Dont read inclination if we have no connection to device. This will cause big horizontal lines in OSD
                    {
                        // While disconnected this timer is not moved forward, so the inclination
                        // query goes out on the first tick after the link returns.
                        m_GetInclinationLTimeTimer = TickCount + cInclinationQueryTime;
                        byte[] telegram = new byte[] { 0x7B, 0x4B, 0x7D };
                        cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x4B, m_TelNo++);
                    }
                }

                //=====Write Data====
                if (m_RemoveDistMain)
                {
                    m_RemoveDistMain = false;
                    // The erase is queued whether or not the link is up, at the object's current
                    // position, with a fixed width of 8 characters.
                    DeleteTextXY(m_PosXDistMain, m_PosYDistMain, 8);
                }
                if (unchecked(TickCount - m_WriteDistMainTimer) > 0)
                {
                    if (m_ConnectionFlag)
                    {
                        // Write timers move forward only while connected, so after a reconnect
                        // every visible object is redrawn at once.
                        m_WriteDistMainTimer = TickCount + cDistMainWriteTime;
                        if (m_StateDistMain)
                        {
                            // Non-negative values get a leading space so their width matches
                            // negative values, whose minus sign fills that column.
                            WriteTextXY(m_PosXDistMain, m_PosYDistMain, 0, m_valDistanceMain.ToString(m_valDistanceMain >= 0 ? " 000.0f" : "000.0f"), false);
                        }

                        // feed OSD back to match value in case it was loaded from file
                        double devDistance = m_valDistanceMain;
                        // Writes the current distance, converted back to device units in tenths,
                        // on every distance redraw period whether or not the object is visible, so
                        // the device keeps the value held here.
                        AdjustDistanceFromAppUnit(ref devDistance);
                        string buf2 = "{J" + (devDistance >= 0 ? "+" : "") + (devDistance * 10).ToString("00000") + "}";
                        byte[] telegram = m_encoding.GetBytes(buf2);
                        cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x47, m_TelNo++);
                    }
                }

                if (m_RemoveInclination)
                {
                    m_RemoveInclination = false;
                    // The inclination text is erased with a width of 7, and the date with 10, the
                    // time with 5 and the video counter with 8 further down.
                    DeleteTextXY(m_PosXInclination, m_PosYInclination, 7);
                }
                if (unchecked(TickCount - m_WriteInclinationTimer) > 0)
                {
                    if (m_ConnectionFlag)
                    {
                        m_WriteInclinationTimer = TickCount + cInclinationWriteTime;
                        if (m_StateInclination)
                        {
                            // Shows the percent slope, not the raw angle in degrees.
                            WriteTextXY(m_PosXInclination, m_PosYInclination, 0, m_valInclination.ToString(m_valInclination >= 0 ? " 00.0" : "00.0"), false);
                        }
                    }
                }

                if (m_RemoveDate)
                {
                    m_RemoveDate = false;
                    DeleteTextXY(m_PosXDate, m_PosYDate, 10);
                }
                if (unchecked(TickCount - m_WriteDateTimer) > 0)
                {
                    if (m_ConnectionFlag)
                    {
                        m_WriteDateTimer = TickCount + cDateWriteTime;
                        if (m_StateDate)
                        {
                            // "d" is the short date pattern of the current culture, so its length
                            // depends on the culture.
                            WriteTextXY(m_PosXDate, m_PosYDate, 0, DateTime.Now.ToString("d"), false);
                        }
                    }
                }

                if (m_RemoveTime)
                {
                    m_RemoveTime = false;
                    DeleteTextXY(m_PosXTime, m_PosYTime, 5);
                }
                if (unchecked(TickCount - m_WriteTimeTimer) > 0)
                {
                    if (m_ConnectionFlag)
                    {
                        m_WriteTimeTimer = TickCount + cTimeWriteTime;
                        if (m_StateTime)
                        {
                            WriteTextXY(m_PosXTime, m_PosYTime, 0, DateTime.Now.ToString("HH:mm"), false);
                        }
                    }
                }

                if (m_RemoveVideoCounter)
                {
                    m_RemoveVideoCounter = false;
                    DeleteTextXY(m_PosXVideoCounter, m_PosYVideoCounter, 8);
                }

                // The connection test is part of the condition here, but the effect is the same as
                // the nested checks above.
                if (unchecked(TickCount - m_WriteVideoCounterTimer) > 0 && (m_ConnectionFlag))
                {
                    m_WriteVideoCounterTimer = TickCount + cVideoCounterWriteTime;
                    if (m_StateVideoCounter)
                    {
                        bool isvaild;
                        // The video counter is read as seconds from the communication object, and
                        // its validity flag is ignored. The "hh" format shows only the hours part,
                        // so 3725 s gives "01:02:05", and whole days are not shown.
                        var tspan = TimeSpan.FromSeconds(m_ValvaRiaCOMM.GetValue(Values.VideoCounter, out isvaild));
                        WriteTextXY(m_PosXVideoCounter, m_PosYVideoCounter, 0, tspan.ToString(@"hh\:mm\:ss"), false);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends this tick's pass and is logged; blocks after the failing one
                // wait for the next call.
                clsLogging.WriteException(clsCore.enmClassTypes.DeviceLibary, CLASS_NAME, "BackgrundTask", "", ex);
            }
        }

        //------
        private void cs_evTimeout()
        {
            // Counts the timeout and marks the link as lost under the lock GetValue_Instance uses.
            // It also resets the receiver so a half-received frame is thrown away.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        //------
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Records which telegram went out last; a reply is decoded according to this ID, not
            // by its own content.
            m_LastTelIDSent = TelegramID;
        }

        //------
        private void cs_evByteArrived(byte bin)
        {
            // Any state other than 0 or 1 resets to 0 and drops the byte.
            switch (m_RecState)
            {
                default:
                    m_RecState = 0;
                    break;
                case 0:
                    // Bytes before an opening brace are ignored; each new frame starts writing at
                    // the front of m_RecData.
                    if (bin == 0x7B)
                    {
                        m_RecState = 1;
                        m_RecIndex = 0;
                    }
                    break;
                case 1:
                    if (bin == 0x7D)
                    {
                        // The closing brace marks the response as found for the serial layer and
                        // returns the receiver to idle before decoding.
                        cs.ResponseFound = true;
                        m_RecState = 0;
                        // The whole 40-byte buffer is decoded and then cut to m_RecIndex, so bytes
                        // left over from a longer earlier frame are ignored.
                        string sStart = m_encoding.GetString(m_RecData);
                        string sData = sStart.Substring(0, m_RecIndex);
                        DecodeData(sData);
                    }
                    else
                    {
                        m_RecData[m_RecIndex++] = bin;
                        // On overflow the receiver goes back to waiting for an opening brace, so
                        // the rest of that frame is ignored until the next one starts.
                        if (m_RecIndex >= m_RecData.Length)
                        {
                            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceLibary, CLASS_NAME, "cs_evByteArrived", "Buffer overflow");
                            m_RecState = 0;
                        }
                    }
                    break;
            }

        }

        private void DecodeData(string Data)
        {
            try
            {
                lock (m_locker)
                {
                    // 73 and 75 are the decimal values of 0x49 and 0x4B, the IDs the distance and
                    // inclination queries are queued with. Replies to any other telegram are
                    // ignored.
                    switch (m_LastTelIDSent)
                    {
                        case 73: // distanceMain
                            // The first payload character is skipped and the rest is parsed with
                            // the current culture. For example, a remainder of "+01234" gives
                            // 1234, which becomes 123.4 in device units before conversion to the
                            // application unit. An empty payload makes Substring throw, and the
                            // catch below logs it.
                            if (double.TryParse(Data.Substring(1), out m_valDistanceMain))
                            {
                                m_valDistanceMain /= 10;
                                AdjustDistanceToAppUnit(ref m_valDistanceMain);
                            }
                            else
                            {
                                m_valDistanceMain = 0;
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DeviceLibary, CLASS_NAME, "DecodeData", "Distance string is not parsable: " + Data);
                            }
                            // Any decoded distance or inclination reply, even one that does not
                            // parse, marks the link as connected again.
                            m_ConnectionFlag = true;
                            break;

                        case 75: // inclination
                            if (double.TryParse(Data.Substring(1), out m_valInclination_dev))
                            {
                                // Converts the angle to a percent grade as tan(angle) × 100; for
                                // example, 45° gives 100 and about 5.71° gives about 10.
                                m_valInclination = Math.Tan(m_valInclination_dev * (Math.PI / 180)) * 100.0;
                            }
                            else
                            {
                                // A reply that does not parse zeroes both inclination values
                                // instead of keeping stale ones.
                                m_valInclination = 0;
                                m_valInclination_dev = 0;
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DeviceLibary, CLASS_NAME, "DecodeData", "Inclination string is not parsable: " + Data);
                            }
                            m_ConnectionFlag = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The raw payload is logged with the exception so the reply that failed can be
                // seen.
                clsLogging.WriteException(clsCore.enmClassTypes.DeviceLibary, CLASS_NAME, "DecodeData", Data, ex);
            }
        }
    }
}
