/*
 * Drives an on-screen-display unit over a 4800-baud serial line through clsSerial, turning screen,
 * overlay, toggle and distance requests into byte telegrams. Each request is first put into a
 * local queue under m_locker, and SendData later passes one telegram at a time to the serial
 * layer. SendData is called from one of two places. The background task calls it when the unit
 * sends no value requests. Otherwise the byte-arrived handler calls it right after the unit's
 * inclination or temperature request, whichever a 500 ms detection window found. Idle cycles poll
 * the distance counter, and the reply fills the value returned by GetValue_Instance.
 * PreInit_Instance must run before Init_Instance, because it sets the encoding and the flags that
 * the other methods read.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Diagnostics;
using System.Text;
using System.Collections;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    class Device_RobocanaOSD : DeviceBase
    {		
        #region Local Device Constants 
		public Device_RobocanaOSD()  
        { 
        }

        /// <summary>
        /// Reads the per-device logging switches and three test flags by index: 0 turns off
        /// distance polling, 1 turns on request-gap timing, 2 keeps timeouts from clearing the
        /// connection flag.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.ASCII;

            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_DontQueryDistance = (bool)Settings.GetDeviceSetting(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 0);
            m_CheckGapTime = (bool)Settings.GetDeviceSetting(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 1);
            // The gap stopwatch only runs when gap timing is enabled, so the gap checks in
            // BackgroundTask_Instance and CheckGapAfterRequest stay inactive otherwise.
            if (m_CheckGapTime)
                m_GapWatch.Start();
            m_IgnoreTimeouts = (bool)Settings.GetDeviceSetting(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 2);

            return ReturnCodes.SuccessfullyProcessed;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Closes any earlier port object first, so a repeated Init does not leave two handlers
            // attached to the same port.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();

            // Opens the port at 4800 baud, 8 data bits, no parity, one stop bit and no handshake.
            // A failure returns before any handlers are attached.
            if (cs.Init(m_DeviceInfo.Port, 
                4800,
                Parity.None, 8, StopBits.One, Handshake.None, "RobocanaOSD", 0) == false)
            {
                return ReturnCodes.CommunicationInitError;
            }

            cs.WaitForSndBufEmpty = true;
            // The three handlers carry all receive traffic, send completions and timeouts. They
            // must be attached before DEInit starts request-mode detection, because the detection
            // depends on received bytes.
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            // Starts request-mode detection, so the first 500 ms after opening decide which path
            // sends the queued telegrams.
            DEInit();

            return ReturnCodes.SuccessfullyProcessed;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();
			cs = null;
        }

        /// <summary>
        /// Reports only the display functions as supported. The test functions are dispatched by
        /// ExecuteFunction_Instance but are not listed here.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.clearscreen:
                case Functions.writextext:
                case Functions.writextime:
                case Functions.writemask:
                case Functions.decodercommand_write:
                case Functions.darkeroverlay:
                case Functions.brighteroverlay:
                case Functions.decodercommand_get:
                case Functions.objectonoff:
                case Functions.setappdistanceunit:
                    return ReturnCodes.SuccessfullyProcessed;

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.clearscreen:
                    // An i3 above zero selects this class's parameterless ClearScreen. Zero or a
                    // negative value calls the overload that takes false.
                    if (i3 > 0)
                        return (ClearScreen());
                    else
                        return (ClearScreen(false));

                case Functions.writextext:
                    return (WriteTextXY(i1, i2, i3, s));

				case Functions.writextime:
					return (WriteTextYTime(i1, i2, s));

				case Functions.writemask:
					return (WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3));

				case Functions.decodercommand_write:
                    WriteCharset();
                    return ReturnCodes.SuccessfullyProcessed;  

				case Functions.decodercommand_get:
					// Reading decoder data here only restarts request-mode detection and returns
					// success.
					return (DEInit());

                case Functions.objectonoff:
                    // i1 carries the OSDObjects value. Objects without a toggle command come back
                    // as ObjectNotSupported.
                    return (ObjectToggle((OSDObjects)i1));
        
                case Functions.brighteroverlay:
                    return OverlayBrighter();

                case Functions.darkeroverlay:
                    return OverlayDarker();       

                case Functions.setappdistanceunit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                // The test functions write straight to the serial layer or restart detection. They
                // bypass the local queue and its display delay.
                case Functions.testfunction1: 
                    return test1();
                case Functions.testfunction2:
                    return test2();
                case Functions.testfunction3:
                    return test3();
                case Functions.testfunction4:
                    return test4();
                case Functions.testfunction5:
                    return test5();
            }
            return ReturnCodes.FunctionNotSupported;
        }

        /// <summary>
        /// Only the main odometer distance can be read. Both this check and CheckValueSet_Instance
        /// accept nothing else.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch(valueID)
            {
                case Values.FreeWheelOdometerMain:
                    return ReturnCodes.SuccessfullyProcessed;
            }
            return ReturnCodes.FunctionNotSupported;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.FreeWheelOdometerMain:
                    return ReturnCodes.SuccessfullyProcessed;

            }
            return ReturnCodes.FunctionNotSupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // Reads under m_locker because the receive handler writes m_valDistanceMain and
            // m_ConnectionFlag under the same lock. The distance counts as valid only while the
            // connection flag is set.
            lock(m_locker)
            {
                IsValid = m_ConnectionFlag;
                if (valueID == Values.FreeWheelOdometerMain)
                    return m_valDistanceMain;
                else
                {
                    // Any other value ID returns the sentinel -999999.0 with IsValid false.
                    IsValid = false;
                    return -999999.0;
                }
            }
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.Meter;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.FreeWheelOdometerMain:
                    // Both odometer IDs are routed to SetDistance, which rejects the satellite one
                    // with FunctionNotSupported.
                    return SetDistance(value, false);

                case Values.FreeWheelOdometerSat:
                    return SetDistance(value, true);

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // The six listed objects can only be toggled, not switched, positioned or formatted.
            // Any other ID returns the entry as its constructor built it.
            ObjectTableEntry oi = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case OSDObjects.mainscreen:
                case OSDObjects.cursorpos:
                case OSDObjects.inclination:
                case OSDObjects.temperature:
                case OSDObjects.date:
                case OSDObjects.time:
                    oi.Supported = true;
                    oi.CanToggle = true;
                    oi.CanOnOff = false;
                    oi.CanPosition = false;
                    oi.CanToggleContent = false;
                    oi.CanFormat = false;
                    break;
            }
            return oi;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                // Text masks are sized to the 31 by 22 character screen. Any other feature query
                // returns 0.
                case Functions.FST_MaskWidth:
                    return (cScreenWidth);
                case Functions.FST_MaskHeight:
                    return (cScreenHeight);
            }

            return 0;
        }

		#endregion

        #region Device Functions
        ReturnCodes DEInit()
        {
            // Logs, then restarts request-mode detection. No bytes are queued.
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "DEInit", "");

            StartRequestModeCheck();

            return (ReturnCodes.SuccessfullyProcessed);
        }

        ReturnCodes ClearScreen()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "ClearScreen", "");

            // Like the other display commands, the command byte is framed between the start and
            // end keyboard-mode bytes.
            byte[] ba = new byte[3];
            ba[0] = (byte)Commands.startKeyboardMode;
            ba[1] = (byte)Commands.cls;
            ba[2] = (byte)Commands.endKeyboardMode;
            // The cls telegram ID makes SendData hold back the next telegram until the unit has
            // had time to clear.
            this.AddTelegramToQueue(ba, 0, 0, (int)Commands.cls, m_TelNo++);
            m_ScreenLine = 0;

            return ReturnCodes.SuccessfullyProcessed;
        }

        /// <summary>
        /// The unit is positioned only by leading spaces for the column and carriage returns for
        /// the row. It therefore cannot move back to an earlier line without a clear. Example after
        /// a clear: (5, 2, "AB") gives X 4, Y 3, text "    AB", then "\r\r\r    AB". The 12-byte
        /// telegram is 251, those 9 bytes, '\r', 252. m_ScreenLine ends at 4.
        /// </summary>
        ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset = true)
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "WriteTextXY", Text);
            // The -1 offset means column 0 and column 1 both get no padding, because Math.Max
            // clamps the negative count to zero.
            X += cScreenXOffset;
            Y++;

            Text = new string(' ', Math.Max(0, X)) + Text;
            // Truncation to 31 happens before the row carriage returns are added, so they do not
            // count against the line width.
            if (Text.Length > cScreenWidth)
                Text = Text.Substring(0, cScreenWidth);
            // When Y is not below the current line, no carriage returns are added and the text
            // goes on the line the unit is already on.
            if (Y > m_ScreenLine)
            {
                Text = new string('\r', Y - m_ScreenLine) + Text;
                m_ScreenLine = Y;
            }

            byte[] ba = new byte[Text.Length + 3];
            // ASCII gives one byte per character, so the text fills bytes 1 to Length exactly.
            // Characters outside ASCII become '?'. Byte 0 and the last two bytes are left free for
            // the framing.
            m_encoding.GetBytes(Text, 0, Text.Length, ba, 1);
            ba[0] = (byte)Commands.startKeyboardMode;
            ba[ba.Length - 2] = (byte)'\r';
            ba[ba.Length - 1] = (byte)Commands.endKeyboardMode;
            this.AddTelegramToQueue(ba, 0, 0, (int)Commands.writeText, m_TelNo++);
            // The trailing carriage return moves the unit down one line, and the counter follows
            // it.
            ++m_ScreenLine;

            return ReturnCodes.SuccessfullyProcessed;
        }

        ReturnCodes ObjectToggle(OSDObjects obj)
        {
            byte cmd = 0;
            switch (obj)
            {
                case OSDObjects.mainscreen: cmd = (byte)Commands.toggleScreen; break;
                case OSDObjects.inclination: cmd = (byte)Commands.toggleInclination; break;
                case OSDObjects.temperature: cmd = (byte)Commands.toggleTemperature; break;
                case OSDObjects.date: cmd = (byte)Commands.toggleDate; break;
                case OSDObjects.time: cmd = (byte)Commands.toggleTime; break;
                case OSDObjects.cursorpos: cmd = (byte)Commands.toggleCursor; break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }

            // The telegram ID is the raw command byte. SendData's display delay applies only to
            // cls and writeText, so toggles are sent without a pause.
            if (cmd != 0)
            {
                if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "ObjectToggle", "obj=" + obj.ToString());
                byte[] ba = new byte[3];
                ba[0] = (byte)Commands.startKeyboardMode;
                ba[1] = cmd;
                ba[2] = (byte)Commands.endKeyboardMode;
                this.AddTelegramToQueue(ba, 0, 0, (int)cmd, m_TelNo++);
            }
            return ReturnCodes.SuccessfullyProcessed;
        }

        /// <summary>
        /// Converts from the application unit to the unit's meters, then sends hundredths of a
        /// meter as four BitConverter bytes after a bare setDistance byte, with no keyboard-mode
        /// framing. Example: 12.345 m gives 1234.5, which Convert.ToInt32 rounds to the even 1234,
        /// sent as D2 04 00 00 on a little-endian machine.
        /// </summary>
        ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance) return ReturnCodes.FunctionNotSupported;
            AdjustDistanceFromAppUnit(ref newDistance);

            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "SetDistance", "distance=" + newDistance.ToString());
            // Convert.ToInt32 throws OverflowException when the scaled distance goes beyond the
            // Int32 range.
            int dist = Convert.ToInt32(newDistance * 100);
            byte[] length = BitConverter.GetBytes(dist);
            byte[] ba = new byte[5];
            ba[0] = (byte)Commands.setDistance;
            ba[1] = length[0];
            ba[2] = length[1];
            ba[3] = length[2];
            ba[4] = length[3];
            this.AddTelegramToQueue(ba, 0, 0, (int)Commands.setDistance, m_TelNo++);

            return ReturnCodes.SuccessfullyProcessed;
        }

        /// <summary>
        /// Each call queues one darkening step. OverlayBrighter is the counterpart with the other
        /// command byte.
        /// </summary>
        ReturnCodes OverlayDarker()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "OverlayDarker", "");

            byte[] ba = new byte[3];
            ba[0] = (byte)Commands.startKeyboardMode;
            ba[1] = (byte)Commands.overlayDark;
            ba[2] = (byte)Commands.endKeyboardMode;
            this.AddTelegramToQueue(ba, 0, 0, (int)Commands.overlayDark, m_TelNo++);

            return ReturnCodes.SuccessfullyProcessed;
        }

        ReturnCodes OverlayBrighter()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "OverlayBrighter", "");

            byte[] ba = new byte[3];
            ba[0] = (byte)Commands.startKeyboardMode;
            ba[1] = (byte)Commands.overlayBright;
            ba[2] = (byte)Commands.endKeyboardMode;
            this.AddTelegramToQueue(ba, 0, 0, (int)Commands.overlayBright, m_TelNo++);

            return ReturnCodes.SuccessfullyProcessed;
        }
        #endregion;

        #region Test Functions
        /// <summary>
        /// Resets the detected mode to noRequests and opens the detection window. While the flag is
        /// set, neither BackgroundTask_Instance nor the receive handler calls SendData, so nothing
        /// queued is sent during the window. The window closes after m_CheckRequestModeTime in
        /// BackgroundTask_Instance.
        /// </summary>
        void StartRequestModeCheck()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "StartRequestModeCheck", "starting request mode check");

            lock (m_lockerCheckRequest)
            {
                m_DeviceRequestMode = enmDeviceRequestMode.noRequests;
                m_RequestModeTimer.Restart();
                m_CheckingRequestMode = true;                
            }
        }

        ReturnCodes test1()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "test1", "");

            // send start keyboard mode char, which will terminate pending requests in the OSD
            byte[] ba = new byte[1];
            ba[0] = (byte)Commands.startKeyboardMode;
            // Telegram ID 153 matches no Commands member, so the SendData log shows the number if
            // this ID ever reaches it.
            cs.AddTelegramToQueue(ba, 0, 0, 153, m_TelNo++);

            return ReturnCodes.SuccessfullyProcessed;
        }

        ReturnCodes test2()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "test2", "");

            // send end keyboard mode char
            byte[] ba = new byte[1];
            ba[0] = (byte)Commands.endKeyboardMode;
            cs.AddTelegramToQueue(ba, 0, 0, 153, m_TelNo++);

            return ReturnCodes.SuccessfullyProcessed;
        }

        ReturnCodes test3()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "test3", "");
            // Sends the same byte as Commands.getDistance (240) straight to the serial layer, with
            // a 500 ms response wait.
            byte[] ba = new byte[] { 0xf0 };
            cs.AddTelegramToQueue(ba, 0, 500, 0xf0, m_TelNo++);

            return ReturnCodes.SuccessfullyProcessed;
        }

        ReturnCodes test4()
        {
            StartRequestModeCheck();

            return ReturnCodes.SuccessfullyProcessed;
        }

        ReturnCodes test5()
        {
            return ReturnCodes.SuccessfullyProcessed;
        }
        #endregion

        #region Communication
        /// <summary>
        /// Copies the byte array, so callers may reuse their buffer after queuing. Always returns
        /// true. The queue has no size limit beyond memory.
        /// </summary>
        bool AddTelegramToQueue(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID)
        {
            TelegramData td = new TelegramData();
            td.ba = (ba != null) ? (byte[])ba.Clone() : null;
            td.WaitForACKTime = WaitForACKTime;
            td.WaitForResponseTime = WaitForResponseTime;
            td.TelegramID = TelegramID;
            td.UniqueTelegramID = UniqueID;

            lock (m_locker)
            {
                m_TelegramQueue.Enqueue(td);
            }
            return true;
        }

        void SendData(int callLocation)
        {
            // callLocation is only written to the log: 0 means the background task, 1 the
            // inclination request path, 2 the temperature request path.
            int now = ValvaRiaCOMM.msTimer;

            // wait until the OSD has processed the last screen command
            if (m_DelayTimer > 0)
            {
                // When the delay has passed, this call only clears the timer and still returns.
                // The telegram goes out on the next call.
                if (now > m_DelayTimer)
                    m_DelayTimer = 0;
                return;
            }

            // Queued display telegrams take priority. The distance poll only runs when the queue
            // is empty.
            if (m_TelegramQueue.Count > 0)
            {
                TelegramData td;
                lock (m_locker)
                {
                    td = m_TelegramQueue.Dequeue();
                }
                // The serial layer receives the cloned bytes with the wait times that were stored
                // when the telegram was queued.
                cs.AddTelegramToQueue(td.ba, td.WaitForACKTime, td.WaitForResponseTime, td.TelegramID, td.UniqueTelegramID);
                if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "SendData", "sending cmd: " + ((Commands)td.TelegramID).ToString() + ", callLocation: " + callLocation.ToString());

                if (td.TelegramID == (int)Commands.cls || td.TelegramID == (int)Commands.writeText)
                {
                    // The delay is 10 ms per byte of the last output, with a floor of 150 ms. The
                    // 12-byte text example gives 120, raised to 150. A 40-byte telegram gives 400
                    // ms.
                    int delay = Math.Max(150, cs.LastDataOutLength * 10);
                    m_DelayTimer = now + delay;
                    if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "SendData", "delay " + delay.ToString());
                }
            }
            else if (now > m_GetDistMainTimer && !m_DontQueryDistance)
            {
                // Polls at most every 330 ms and waits up to 500 ms for the reply that
                // cs_evByteArrived parses.
                m_GetDistMainTimer = now + cDistMainQueryTime;
                byte[] ba = new byte[] { (byte)Commands.getDistance };
                cs.AddTelegramToQueue(ba, 0, cTimeoutResponse, (int)Commands.getDistance, m_TelNo++);
                if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "SendData", "Query main dist, callLocation: " + callLocation.ToString());
            }
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Closes the detection window once more than 500 ms have passed. From then on
                // m_DeviceRequestMode decides which path sends telegrams.
                if (m_CheckingRequestMode)
                {
                    lock (m_lockerCheckRequest)
                    {
                        if (m_RequestModeTimer.ElapsedMilliseconds > m_CheckRequestModeTime)
                        {
                            m_CheckingRequestMode = false;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "BackgroundTask", "Request mode checked: " + m_DeviceRequestMode.ToString() + ",  time=" + m_RequestModeTimer.ElapsedMilliseconds.ToString());
                        }
                    }
                }

                // without requests from the OSD, telegrams are sent from here
                if (!m_CheckingRequestMode && m_DeviceRequestMode == enmDeviceRequestMode.noRequests)
                    SendData(0);

                lock (m_locker)
                {
                    // Marks the connection lost after more than 10000 between TickCount and the
                    // time of the last received byte.
                    if (TickCount - m_LastDateRecTime > 10000)
                        m_ConnectionFlag = false;
                }

                // Reset also stops the stopwatch, so this warning appears only once per gap, until
                // CheckGapAfterRequest restarts the watch.
                if (m_CheckGapTime && m_GapWatch.ElapsedMilliseconds > 1000)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.WARNING, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "BackgroundTask", "gap too big: " + m_GapWatch.ElapsedMilliseconds.ToString());
                    m_GapWatch.Reset();
                }

                // The subtraction in an unchecked context keeps this comparison working when the
                // tick counter wraps. Values are refreshed every 200 ticks.
                if (unchecked(TickCount - m_GetDataTimer) > 0)
                {
                    m_GetDataTimer = TickCount + cDataQueryTime;
                    lock (m_locker)
                    {
                        bool valid;
                        // Scales each reading into the integer the unit expects. For example, 25.0
                        // °C gives (25 - 5.28) / 0.78 = 25.28, so 25. Inclination L 0 gives 127,
                        // inclination T 0 gives 181, and voltage 12 gives 250. SendRequestedValue
                        // sends only one byte, so only 0 to 255 fit. An invalid reading keeps the
                        // previous value.
                        double val = m_ValvaRiaCOMM.GetValue(Values.InclinationL, out valid);
                        if (valid)
                            m_valInclinationLToOSD = Convert.ToInt32((val + 23.662) / 0.186);

                        val = m_ValvaRiaCOMM.GetValue(Values.InclinationT, out valid);
                        if (valid)
                            m_valInclinationTToOSD = Convert.ToInt32((val + 199.1) / 1.1);

                        val = m_ValvaRiaCOMM.GetValue(Values.Temperature, out valid);
                        if (valid)
                            m_valTemperatureToOSD = Convert.ToInt32((val - 5.28) / 0.78);

                        val = m_ValvaRiaCOMM.GetValue(Values.Voltage, out valid);
                        if (valid)
                            m_valVoltageToOSD = Convert.ToInt32(val / 0.048);
                    }
                }
            }
            catch (Exception ex)
            {
                // The whole body is in one try block, so an exception skips the rest of this tick.
                // It is logged, and the next call runs normally.
                clsLogging.WriteException(clsCore.enmClassTypes.DEVICE, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        /// <summary>
        /// Resets the parser to state 0, so a partly received distance reply is discarded.
        /// </summary>
        void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                if (!m_IgnoreTimeouts)
                    m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Switching the inclination or temperature display changes which values the unit
            // requests, so detection is run again after either toggle is sent.
            if (TelegramID == (int)Commands.toggleInclination || TelegramID == (int)Commands.toggleTemperature)
                StartRequestModeCheck();

            // Starts timing the next reply. The receive handler logs this time when a distance
            // reply completes.
            m_ResponseTimer.Restart();
        }

        void SendRequestedValue(int value)
        {
            // Answers a value request with one byte, using the shared one-byte buffer under
            // m_locker.
            cs.TelReceived = true;
            lock (m_locker)
            {
                m_SendData[0] = (byte)value;
            }
            cs.SendData(m_SendData);
        }

        void CheckGapAfterRequest(int callLocation)
        {
            // Sends the next telegram right after the unit's own request has been answered, then
            // optionally times the spacing between requests: under 250 ms is logged as too small.
            SendData(callLocation);
            if (m_CheckGapTime)
            {
                if (m_GapWatch.ElapsedMilliseconds < 250)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.WARNING, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "cs_evByteArrived", "gap too small: " + m_GapWatch.ElapsedMilliseconds.ToString());
                m_GapWatch.Restart();
            }
        }

        /// <summary>
        /// A byte-by-byte parser. State 0 handles request bytes '1' to '4' and the start of a
        /// distance reply. State 1 expects 'D'. State 2 collects four payload bytes. A byte that
        /// does not match returns the parser to state 0.
        /// </summary>
        void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    lock (m_locker)
                    {
                        // Any byte received in state 0 counts as a sign of life for the 10000
                        // timeout in BackgroundTask_Instance.
                        m_LastDateRecTime = ValvaRiaCOMM.msTimer;
                    }

                    switch (bin)
                    {
                        case (byte)'1':
                            if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "cs_evByteArrived", "temp request ('1')");
                            SendRequestedValue(m_valTemperatureToOSD);
                            break;

                        case (byte)'2':
                            if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "cs_evByteArrived", "pent request ('2')");
                            SendRequestedValue(m_valInclinationLToOSD);
                            break;

                        case (byte)'3':
                            if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "cs_evByteArrived", "roul request ('3')");
                            SendRequestedValue(m_valInclinationTToOSD);
                            // During detection, an inclination request marks inclination mode.
                            // Once detection is over, each '3' triggers one send cycle in that
                            // mode.
                            if (m_CheckingRequestMode)
                            {
                                lock (m_lockerCheckRequest)
                                {
                                    m_DeviceRequestMode = enmDeviceRequestMode.requestInclination;
                                }
                            }
                            if (!m_CheckingRequestMode && m_DeviceRequestMode == enmDeviceRequestMode.requestInclination)
                                CheckGapAfterRequest(1);
                            break;

                        case (byte)'4':
                            if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "cs_evByteArrived", "tens request ('4')");
                            SendRequestedValue(m_valVoltageToOSD);
                            if (m_CheckingRequestMode)
                            {
                                lock (m_lockerCheckRequest)
                                {
                                    // Inclination mode takes precedence: a '4' sets temperature
                                    // mode only when no '3' was seen in the same window.
                                    if (m_DeviceRequestMode != enmDeviceRequestMode.requestInclination)
                                        m_DeviceRequestMode = enmDeviceRequestMode.requestTemperature;
                                }
                            }
                            if (!m_CheckingRequestMode && m_DeviceRequestMode == enmDeviceRequestMode.requestTemperature)
                                CheckGapAfterRequest(2);
                            break;

                        // The byte 240 starts a distance reply. The expected sequence is 240, 'D',
                        // then four data bytes.
                        case (byte)Commands.getDistance:
                            m_RecState = 1;
                            break;
                    }
                    break;

                case 1:
                    if (bin == (byte)'D')
                    {
                        m_RecDataIndex = 0;
                        m_RecState = 2;
                    }
                    else
                        m_RecState = 0;
                    break;

                case 2:
                    m_RecData[m_RecDataIndex++] = bin;
                    // Example: D2 04 00 00 decodes to 1234, which becomes 12.34 m before
                    // conversion to the application unit. Only four bytes of m_RecData are ever
                    // used, because the index is reset here.
                    if (m_RecDataIndex == 4)
                    {
                        lock (m_locker)
                        {
                            m_ConnectionFlag = true;
                            // Tells the serial layer that the awaited response has arrived, and
                            // sets the connection flag in the same locked step as the new
                            // distance.
                            cs.ResponseFound = true;
                            m_valDistanceMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                            m_RecState = 0;
                            m_RecDataIndex = 0;
                        }
                        if (m_LoggingBK) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.DEVICE, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString());
                    }
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }
        #endregion

		#region Feld-Member
        const int cScreenWidth = 31;
        const int cScreenHeight = 22;
        const int cScreenXOffset = -1;
        const int cScreenYOffset = 1;
        const int cTimeoutResponse = 500;
        const int cRetryCnt = 0;
        const int cDistMainQueryTime = 330;
        const int cDataQueryTime = 200;

        /// <summary>
        /// Incremented for every telegram and passed on as its unique ID.
        /// </summary>
        int m_TelNo;
        /// <summary>
        /// Parser state: 0 idle, 1 after 240, 2 reading payload bytes into m_RecData.
        /// </summary>
        int m_RecState;
        int m_RecDataIndex;
        double m_valDistanceMain;
        int m_valInclinationLToOSD;
        int m_valInclinationTToOSD;
        int m_valTemperatureToOSD;
        int m_valVoltageToOSD;
        /// <summary>
        /// The line the unit's cursor is on after the last text write. It is reset to 0 by
        /// ClearScreen.
        /// </summary>
        int m_ScreenLine;
        int m_GetDistMainTimer;
        int m_GetDataTimer;
        enmDeviceRequestMode m_DeviceRequestMode;
        bool m_CheckingRequestMode;
        /// <summary>
        /// Zero means no delay is pending. Otherwise it holds the msTimer value before which
        /// SendData sends nothing.
        /// </summary>
        int m_DelayTimer;
        /// <summary>
        /// Written by the receive handler and read by the background task, both under m_locker.
        /// </summary>
        int m_LastDateRecTime;
        bool m_Logging;
        bool m_LoggingBK;
        bool m_DontQueryDistance;
        bool m_CheckGapTime;
        bool m_IgnoreTimeouts;

		/// <summary>
		/// Guards the telegram queue, the distance value, the connection flag, the OSD value bytes
		/// and the send buffer across the serial and background threads.
		/// </summary>
		private readonly Object m_locker = new Object();
		private byte[] m_RecData = new byte[20];
		private byte[] m_SendData = new byte[1];
        private Stopwatch m_ResponseTimer = new Stopwatch();

        // request mode check
        int m_CheckRequestModeTime = 500;
        Stopwatch m_RequestModeTimer = new Stopwatch();
        private readonly object m_lockerCheckRequest = new Object();

        //OSD Command Codes
        enum Commands : int
        {
            cls = 209,                  //Clear Screen: Synchronous Command - Ack only
            toggleCursor = 211,         //Cursor 'on' 'off' - Asynchronous Command
            toggleScreen = 219,         //Toggle Film Source Data
            toggleInclination = 214,    //Toggle Camera Tilt - Pent
            toggleTemperature = 215,    //Toggle Internal Temperature
            toggleDate = 216,           //Toggle Date
            toggleTime = 217,           //Toggle Time
            overlayDark = 212,          //OSD Darker
            overlayBright = 213,        //OSD Brighter
            getDistance = 240,          //Get actual SAT encoder value
            setDistance = 248,          //Set Shot resolution
            startKeyboardMode = 251,
            endKeyboardMode = 252,
            /// <summary>
            /// 273 does not fit in a byte. It is only used as a telegram ID for SendData's delay
            /// and its log, never as a byte sent to the unit.
            /// </summary>
            writeText = 273,            //Write Text XY - Synchronous - Ack only up to maxlength
        }

        /// <summary>
        /// Which request byte the unit sends each cycle, and so which path calls SendData.
        /// noRequests leaves sending to the background task.
        /// </summary>
        enum enmDeviceRequestMode
        {
            noRequests,
            requestTemperature,
            requestInclination,
        }

        /// <summary>
        /// One queued telegram: its bytes and the arguments that are later passed unchanged to
        /// clsSerial.AddTelegramToQueue.
        /// </summary>
        class TelegramData
        {
            public byte[] ba;
            public int WaitForACKTime;
            public int WaitForResponseTime;
            public int TelegramID;
            public int UniqueTelegramID;
        }

        /// <summary>
        /// 30 is only the initial capacity, and the queue grows as needed.
        /// </summary>
        Queue<TelegramData> m_TelegramQueue = new Queue<TelegramData>(30);
        /// <summary>
        /// Measures the time between request-driven send cycles when test flag 1 is set.
        /// </summary>
        private Stopwatch m_GapWatch = new Stopwatch();
		#endregion
        /// <summary>
        /// The class name written into every log entry from this device.
        /// </summary>
        const string CLASS_NAME = "Device_RobocanaOSD";
    }
}
