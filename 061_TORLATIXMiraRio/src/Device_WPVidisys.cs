/*
 * Drives a serial on-screen text overlay unit through the DeviceBase hooks. PreInit_Instance reads
 * the device settings, and Init_Instance opens the port at 9600 baud, wires the receive, sent and
 * timeout events and then sends the start-up state. Each command becomes an ASCII telegram framed
 * by STX and LF and is queued on the serial object with a running telegram number.
 * BackgroundTask_Instance polls the main distance every 250 ms and, while connected, rewrites the
 * date, time and distance line every 500 ms. cs_evByteArrived parses replies in a small state
 * machine and stores the distance under m_locker, where GetValue_Instance reads it.
 */
using System;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using System.IO.Ports;
using System.Diagnostics;
using System.Text;

namespace TORLATIX.MiraRio
{
    //*****************************************************************************
    // Klasse für den VideoDrucker von VIDISYS
    internal class Device_WPVidisys : DeviceBase
    {
        // === Definitionen ===

        private const string CLASS_NAME = "Device_Vidisys";

        // Screenabmessungen
        private const int cScreenWidth = 40;
        /// <summary>
        /// Text grid size in characters, reported to callers by QueryFeature_Instance.
        /// </summary>
        private const int cScreenHeight = 18;

        // Screen-Koord.: Ab Firm.1.09 w. hier die Koord (1,1) angezeigt, davor (0,0) 
        // Folgende Konstante kompensiert diese Differenz, es wurde bewusst nicht die Firmwareversion auswertet
        private const int cScreenXOffset = -1;
        /// <summary>
        /// WriteTextXY adds these to both coordinates, so a caller's (1,1) is sent as column 0 and
        /// row 0.
        /// </summary>
        private const int cScreenYOffset = -1;

        // Telegramm-Timeouts
        private const int cTimeoutACK = 600;
        private const int cTimeoutResponse = 600;
        /// <summary>
        /// cRetryCnt is handed to clsSerial.Init, and cTimeoutResponse is the wait given to the
        /// distance poll telegram.
        /// </summary>
        private const int cRetryCnt = 3;

        // Empfangstelegramme
        private const byte STX = 0x02;		// Start Of Text
        private const byte LF = 0x0A;		// Line Feed

        // Sendenachricht
        private const string STX_STR = "\x02";
        private const string LF_STR = "\x0A";

        /// <summary>
        /// Guards the two distance values and m_ConnectionFlag, which the serial receive handler
        /// writes while GetValue_Instance and SetDistance run on other calls.
        /// </summary>
        private readonly object m_locker = new object();				// synchronization object
        /// <summary>
        /// Holds the data bytes of one reply, between the skipped length byte and LF; a reply with
        /// more than 120 data bytes is thrown away.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Running number handed to the serial queue with each telegram and raised after use.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Receive state: 0 waits for STX, 1 reads the command byte, 2 skips one byte, and 3
        /// collects data until LF.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecDataLen;
        private int m_RecChkSum;
        private int m_RecDataIndex;

        /// <summary>
        /// Both distances are kept in the device unit set in PreInit_Instance and converted to the
        /// application unit only when read.
        /// </summary>
        private double m_valDistanceMain = 0;
        private double m_valDistanceFixed = 0;
        /// <summary>
        /// OSD positions in caller coordinates; only the date position is used when the status line
        /// is drawn.
        /// </summary>
        private int m_ObjPosDistance1X = 0;
        private int m_ObjPosDistance1Y = 0;
        private int m_ObjPosDateX = 0;
        private int m_ObjPosDateY = 0;
        private int m_ObjPosTimeX = 0;
        private int m_ObjPosTimeY = 0;
        /// <summary>
        /// Text and background attributes, each toggling between 0 and 1 and sent together in one
        /// telegram.
        /// </summary>
        private int m_AttrText = 0;
        private int m_AttrBg = 0;

        /// <summary>
        /// Visibility flags. UpdateOSDObjects draws or blanks the date, time and main distance
        /// fields from the first three, and ObjectToggle inverts them.
        /// </summary>
        private bool m_StateDistMain;
        private bool m_StateDate;
        private bool m_StateTime;
        private bool m_StateDist2;

        /// <summary>
        /// Tick values at which the next poll and the next status line rewrite become due.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private int m_FixDataQueryTime = 0;

        private const int cDistMainQueryTime = 250;
        private const int cFixDataQueryTime = 500;

        private bool m_Logging = false;
        private bool m_LoggingBK = false;
        private bool m_HasLatDistance = false;
        /// <summary>
        /// Counter mode read from the settings in DEInit and sent to the unit at start-up.
        /// </summary>
        private int m_TypeDistanceCounter;
        // === Funktionen (isolierter Hardware-Zugriff) ===

        internal override ReturnCodes PreInit_Instance()
        {
            // Every telegram string is turned into bytes with this encoding, and received bytes
            // are turned back with it.
            m_encoding = Encoding.GetEncoding(1252);  // WIN1252

            // Stored distances are in meters; the Adjust helpers convert between this unit and the
            // one the application sets.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging,
                                                            m_DeviceInfo.InternalName, 0);

            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK,
                                                            m_DeviceInfo.InternalName, 0);


            // When this is off, the fixed distance value and the osdDistance2 object are reported
            // unsupported and rejected.
            m_HasLatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0,
                                                            m_DeviceInfo.InternalName, 0);

            return ReturnCodes.rcSuccess;
        }


        internal override ReturnCodes Init_Instance()
        {
            // A second Init shuts the old port down first, so no two serial objects stay open on
            // the same port.
            if(cs != null)
            {
                Shutdown();
            }

            cs = new clsSerial();
            // 9600 baud, 8 data bits, no parity, one stop bit and no handshake; a failed open ends
            // Init with rcInitFailed before any handler is attached.
            if (cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, CLASS_NAME, cRetryCnt) == false) return ReturnCodes.rcInitFailed;

            // The handlers are attached before DEInit queues its first telegram, so that
            // telegram's events and replies are already handled.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            //Start
            DEInit();
            return ReturnCodes.rcSuccess;
        }

        internal override void Shutdown_Instance()
        {
            // Serielle Schnittstelle freigeben
            if (cs != null)
                cs.Close();

            // Dropping the reference lets Init_Instance tell that no port is open.
            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.fnClear:
                case Functions.fnWriteTextXY:
                case Functions.fnDeleteTextXY:
                case Functions.fnWriteTextYTime:
                case Functions.fnWriteMask:
                case Functions.fnWriteCharset:
                case Functions.fnToggleTextColor:
                case Functions.fnToggleTextBgColor:
                case Functions.fnDEInit:
                case Functions.fnObjectToggle:
                case Functions.fnObjectOnOff:
                case Functions.fnObjectSetPos:
                case Functions.fnSetDateAndTime:
                case Functions.fnSetAppDistanceUnit:
                    return ReturnCodes.rcSuccess;

                default:
                    return ReturnCodes.rcNotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.fnClear:
                    // A positive i3 clears and redraws the status line; any other value uses the
                    // overload that takes a flag.
                    if (i3 > 0)
                        return ClearScreen();
                    else
                        return ClearScreen(false);

                case Functions.fnWriteTextXY:
                    // Text from this path is written with the charset flag set; DeleteTextXY
                    // passes it unset.
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.fnDeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.fnWriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.fnWriteMask:
                    // i1 carries the mask type and i2 and i3 the two numbers, so callers must pack
                    // the arguments in that order.
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.fnWriteCharset:
                    WriteCharset();
                    return ReturnCodes.rcSuccess;

                case Functions.fnToggleTextColor:
                    return ToggleTextColor();

                case Functions.fnToggleTextBgColor:
                    return ToggleTextBgColor();

                case Functions.fnDEInit:
                    return DEInit();

                case Functions.fnObjectToggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.fnObjectOnOff:
                    // Any non-zero i2 switches the object on, and zero switches it off.
                    return ObjectOnOff((OSDObjects)i1,i2!=0);

                case Functions.fnObjectSetPos:
                    return ObjectSetPos((OSDObjects)i1, i2, i3);

                case Functions.fnSetDateAndTime:
                    return SetDateAndTime();

                case Functions.fnSetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                default:
                    return ReturnCodes.rcNotSupported;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vDistanceMain:
                    return ReturnCodes.rcSuccess;

                case Values.vDistanceFixed:
                    // The fixed distance can only be read when lateral distance is enabled in the
                    // settings; otherwise the case falls through to rcNotSupported.
                    if (m_HasLatDistance)
                    {
                        return ReturnCodes.rcSuccess;
                    }
                    break;
            }
            return ReturnCodes.rcNotSupported;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vDistanceMain:
                    return ReturnCodes.rcSuccess;

                case Values.vDistanceFixed:
                    if (m_HasLatDistance)
                    {
                        return ReturnCodes.rcSuccess;
                    }
                    break;
            }
            return ReturnCodes.rcNotSupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double result;

            lock (m_locker)
            {
                // Validity follows the connection flag, which turns true on any received STX and
                // false on a send timeout.
                IsValid = m_ConnectionFlag;
                if (valueID == Values.vDistanceMain)
                {
                    result = GetMainDistance();
                }
                else if (valueID == Values.vDistanceFixed && m_HasLatDistance)
                {
                    // The fixed value is only ever set by SetDistance, never by a reply from the
                    // unit.
                    result = m_valDistanceFixed;
                    AdjustDistanceToAppUnit(ref result);
                }
                else
                {
                    // Only the main and fixed distances can be read. Every other value gets this marker and
                    // is flagged invalid.
                    result = -999999;
                    IsValid = false;
                }
            }

            return result;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Meters are reported for every value, whatever unit the application has chosen.
            return MeasuringUnits.mu_meter;
        }


        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.vDistanceMain:
                    return SetDistance(value, false);
                case Values.vDistanceFixed:
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.rcNotSupported;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // A new entry starts with nothing supported; only the cases below set its flags.
            ObjectTableEntry retValue = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.osdDistance1:
                case OSDObjects.osdDateTime:
                case OSDObjects.osdTime:
                    retValue.Supported = true;
                    retValue.CanToggle = true;
                    retValue.CanOnOff = true;
                    retValue.CanPosition = true;
                    retValue.CanToggleContent = false;
                    retValue.CanFormat = false;
                    break;
                case OSDObjects.osdDistance2:
                    // osdDistance2 gets the same abilities as the other objects, but only when
                    // lateral distance is enabled.
                    if (m_HasLatDistance)
                {
                    retValue.Supported = true;
                    retValue.CanToggle = true;
                    retValue.CanOnOff = true;
                    retValue.CanPosition = true;
                    retValue.CanToggleContent = false;
                    retValue.CanFormat = false;
                }
                    break;
                default:
                    break;
            }
            return retValue;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.fnQueryScreenWidth:
                    // Both queries return the fixed grid size; any other feature query returns 0.
                    return cScreenWidth;

                case Functions.fnQueryScreenHeight:
                    return cScreenHeight;

                default:
                    return 0;
            }
        }

        // === Interne Funktionen ===

        // Allgemeine Initialisierung
        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comm, clsCore.enmClassTypes.Comm, CLASS_NAME, "DEInit", "");

            // The counter mode is read again on every DEInit, so a setting change takes effect on
            // the next DEInit call.
            m_TypeDistanceCounter = Settings.GetDeviceSettingInt(Settings.DevSettings.DistanceCounterMode, m_DeviceInfo.InternalName, 0);
            SetDistanceCounterMode(m_TypeDistanceCounter);

            // Default layout puts main distance, date and time on rows 1, 2 and 3 of column 1, and
            // all three are then switched on.
            m_ObjPosDistance1X = 1;
            m_ObjPosDistance1Y = 1;

            m_ObjPosDateX = 1;
            m_ObjPosDateY = 2;

            m_ObjPosTimeX = 1;
            m_ObjPosTimeY = 3;

            m_StateTime = true;
            m_StateDistMain = true;  
            m_StateDate = true;

        return ReturnCodes.rcSuccess;
        }


        // Bildschirmlöschen
        private ReturnCodes ClearScreen()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comm, clsCore.enmClassTypes.Comm, CLASS_NAME, "ClearScreen", "");

            // Queues the clear telegram and then redraws the status line, so the visible objects
            // come back after the clear.
            byte[] cmd_clear = m_encoding.GetBytes(STX_STR + "4:" + "_" + "P0" + "_" + LF_STR);
            cs.AddTelegramToQueue(cmd_clear, 0, 0, 136, m_TelNo++);
            UpdateOSDObjects();

            return ReturnCodes.rcSuccess;
        }

        // Funktion: Text ab Pos. X/Y ausgeben. Beachte: Nullwert relativ zu X gibt Leerzeichen aus

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Underscores are sent as spaces, so a caller cannot put an underscore on screen this
            // way.
            Text = Text.Replace("_", " ");
            // The column is set by padding with X copies of character 127 before the text, not by
            // a column field. After the offset, X = 1 gives no padding, and X = 0 gives none
            // either.
            byte[] writecmd = m_encoding.GetBytes(STX_STR + "2:" + "_" + "P0" + "L" + Y.ToString() + "_" + new string((char)127, Math.Max(0, X)) + Text + LF_STR);
            cs.AddTelegramToQueue(writecmd, 0, 0, 52, m_TelNo++);

            return ReturnCodes.rcSuccess;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Deleting writes Length spaces at the same place, so it is subject to the same offset
            // and padding.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bState;
            switch (obj)
            {
	            case OSDObjects.osdDistance1:
                    // Each known object flips its current flag; for any other object the state is
                    // false, and ObjectOnOff then rejects it.
                    bState = !m_StateDistMain;
                    break;

                case OSDObjects.osdTime:
                    bState = !m_StateTime;
                    break;

                case OSDObjects.osdDateTime:
                    bState = !m_StateDate;
                    break;

                case OSDObjects.osdDistance2:
                    bState = !m_StateDist2;
                    break;

                default:
                    bState = false;
                    break;
            }

            return ObjectOnOff(obj, bState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
			switch(obj)
			{
				case OSDObjects.osdDistance1:
				    m_StateDistMain = bState;
					break;

				case OSDObjects.osdTime:
					m_StateTime= bState;
					break;

				case OSDObjects.osdDateTime:
					m_StateDate = bState;
					break;

				case OSDObjects.osdDistance2:
					// The lateral distance object is accepted only when it is enabled in the
					// settings; its flag does not take part in the check below.
					if (!m_HasLatDistance)
						return ReturnCodes.rcParameterError;
					m_StateDist2 = bState;
					break;

				default:
					return ReturnCodes.rcParameterError;
			}

            // When date, time and main distance are all off, the screen is cleared; the redraw
            // after the clear then finds only blanks and writes nothing.
            if (m_StateDate == false && m_StateDistMain == false && m_StateTime == false)
                ClearScreen();
            return ReturnCodes.rcSuccess;
        }

        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            // Positions are only stored here; the next status line rewrite uses the date position,
            // so a change shows up within one rewrite period.
            switch(obj)
            {
                case OSDObjects.osdDistance1:
                    m_ObjPosDistance1X = X;
		            m_ObjPosDistance1Y = Y;
                    break;

                case OSDObjects.osdDateTime:
                    m_ObjPosDateX = X;
		            m_ObjPosDateY = Y;
                    break;

                case OSDObjects.osdTime:
                    m_ObjPosTimeX = X;
		            m_ObjPosTimeY = Y;
                    break;

                default:
                    break;
            }

            return ReturnCodes.rcSuccess;
        }

        private double GetMainDistance()
        {
            // Read under the caller's lock in GetValue_Instance, since the receive handler writes
            // this field.
            double distance = m_valDistanceMain;
            AdjustDistanceToAppUnit(ref distance);
            return distance;
        }

        /// <summary>
        /// Fixed or satellite distances are not sent to the unit; they are only kept so they can
        /// be read back.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Hinweis: bei Fixdistanzen/Satdistanzen Ausgabe lediglich ignorieren
            if (isSatDistance)
            {
                // Fixed values are stored in the device unit and converted back when
                // GetValue_Instance reads them.
                if (!m_HasLatDistance)
                    return ReturnCodes.rcNotSupported;
                AdjustDistanceFromAppUnit(ref newDistance);
                lock (m_locker)
                {
                    m_valDistanceFixed = newDistance;
                }
                return ReturnCodes.rcSuccess;
            }

            AdjustDistanceFromAppUnit(ref newDistance);
            // Negative distances are sent as zero.
            if (newDistance < 0) newDistance = 0;

            // Example: 12.34 formats as "012.3" and -5 as "000.0"; a comma decimal separator from
            // the current culture is changed into a point before sending.
            byte[] cmd_newdist = m_encoding.GetBytes(STX_STR + "0:" + "_" + newDistance.ToString("000.0").Replace(",",".") + LF_STR);
            cs.AddTelegramToQueue(cmd_newdist, 0, 0, 0, m_TelNo++);
            return ReturnCodes.rcSuccess;
        }


        private ReturnCodes SetDateAndTime()
        {
            // The local time of the PC is sent as fourteen digits, for example year, month, day,
            // hour, minute and second run together.
            byte[] cmd_dateAndTime = m_encoding.GetBytes(STX_STR + "T:" + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + LF_STR);
            cs.AddTelegramToQueue(cmd_dateAndTime, 0, 0, 52, m_TelNo++);
            return ReturnCodes.rcSuccess;
        }

        private ReturnCodes ToggleTextColor()
        {
            // Cycles 0, 1, 0, and then sends both attributes together.
            m_AttrText++;
            if (m_AttrText > 1) 
			    m_AttrText = 0;
            return SetTextAndBgColor();
        }

        private ReturnCodes ToggleTextBgColor()
        {
            m_AttrBg++;
            if (m_AttrBg > 1) 
                m_AttrBg = 0;
            return SetTextAndBgColor();
        }

        private ReturnCodes SetTextAndBgColor()
        {
            // Sends the text and background attribute as two digits, for example "Z:10" after one
            // text toggle from the start.
            byte[] cmd_attributes = m_encoding.GetBytes(STX_STR + "Z:" + m_AttrText.ToString() + m_AttrBg.ToString() + LF_STR);
            cs.AddTelegramToQueue(cmd_attributes, 0, 0, 51, m_TelNo++);
            return ReturnCodes.rcSuccess;
        }

        private void UpdateOSDObjects()
        {
            string sDate;
            if (m_StateDate)
            {
                // Each field is replaced by spaces when switched off, so the fields after it keep
                // their place on the line.
                sDate = "\\D";
            }
            else
            {
                sDate = new string(' ', 10);
            }

            if (m_StateTime)
            {
                sDate += " \\T";
            }
            else
            {
                sDate += new string(' ', 9);
            }

            if (m_StateDistMain)
            {
                sDate += "   \\C ";
            }
            else
            {
                sDate += new string(' ', 9);
            }

            // With all three fields off the line is only spaces and nothing is sent.
            if (sDate.Trim().Length > 0)
            {
                // The whole line is drawn at the date position, so the time and main distance
                // fields follow that position.
                WriteTextXY(m_ObjPosDateX, m_ObjPosDateY, 0, sDate, false);
            }
        }

        private ReturnCodes SetDistanceCounterMode(int mode)
        {
            // Only modes 0 to 2, 10 to 12 and 23 are sent, as two digits (1 becomes "01"); any
            // other mode sends nothing but still returns success.
            if ((mode >= 0 && mode <= 2) ||
                (mode >= 10 && mode <= 12) ||
                mode == 23)
            {
                byte[] cmd_mode = m_encoding.GetBytes(STX_STR + "S:" + "_" + mode.ToString("00") + LF_STR);
                cs.AddTelegramToQueue(cmd_mode, 0, 0, 0, m_TelNo);
            }
            return ReturnCodes.rcSuccess;
        }

        //*** TASK ***//

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked subtraction stays correct across a tick counter wrap. Example: at
                // tick 1000 with a due tick of 0 the poll is queued and the next one falls due at
                // 1250.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // Alle <cDistMainQueryTime> ms holen wir uns die Hauptstrecke
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    byte[] writecmd = m_encoding.GetBytes(STX_STR + "5:"  + LF_STR);
                    // The poll waits cTimeoutResponse for a reply; if none arrives the timeout
                    // event clears the connection flag.
                    cs.AddTelegramToQueue(writecmd, 0, cTimeoutResponse, 53, m_TelNo++);
                }

                // The status line is only rewritten while the connection flag is set, so it stops
                // after a timeout until a reply arrives.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag)
                { 
                    // Alle <cFixDataQueryTime> ms holen wir uns Datetime
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;

                    UpdateOSDObjects();
                }

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed so that one failing tick does not stop the later
                // ones.
                clsLogging.WriteException(clsCore.enmClassTypes.Comm, CLASS_NAME, "BackgroundTask", "", e);
            }
        }

        //
        // EREIGNISSE
        //

        void cs_evTimeout()
        {
            // A timeout also resets the receive state, so a half-read reply is discarded and the
            // parser waits for a new STX.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }


        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // nach dem Senden prüfen wir, ob wir auch wieder eine
            // Antwort bekommen haben...
            // Wir müssen etwas warten, damit wir von uns selbst gesendeten
            // Zeichen nicht als Echo empfangen
            System.Threading.Thread.Sleep(50);
            // The 50 ms sleep runs before the timer restarts, so echoed bytes of the sent telegram
            // arrive before the response time is measured.
            m_ResponseTimer.Restart();
        }

        void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                // warte auf STX
                case 0:
                    // Bytes before STX are ignored; any STX counts as a sign that the unit is
                    // connected.
                    if (bin == STX)
                    {
                        m_ConnectionFlag = true;
                        m_RecState = 1;
                    }
                    break;

                // lese CMD
                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;

                // überspringe DataLen
                case 2:
                    // The byte after the command is skipped, and the data count starts at zero.
                    m_RecState = 3;
                    m_RecDataLen = 0;
                    break;

                // lese Daten
                case 3:
                    if (bin == LF)
                    {
                        // LF ends the reply: the serial queue is told a response came, and the
                        // data are parsed under the lock.
                        cs.ResponseFound = true;
                        m_ConnectionFlag = true;
                        m_RecState = 0;

                        // Empfangene Daten als Zahlenwert auswerten
                        lock (m_locker)
                        {
                            String str = m_encoding.GetString(m_RecData, 0, m_RecDataLen);
                            // Only replies with command byte 0x35, the character '5' used by the
                            // poll, are parsed. The last five characters are taken, so "...012.3"
                            // gives 12.3; text that does not parse leaves the old distance in
                            // place.
                            if (m_RecCmd == 0x35 && str.Length >= 5)
                            {
                                double distance;
                                if (Double.TryParse(clsGbz.ReplaceDecSep(str.Substring(str.Length - 5, 5)), out distance))
                                {
                                    m_valDistanceMain = distance;
                                }
                            }

                            m_RecState = 0;
                            m_RecDataIndex = 0;
                            m_RecDataIndex++;
                            m_RecChkSum = 0;
                            m_RecChkSum++;
                            m_RecDataLen = 0;
                            m_RecDataLen++;
                        }
                    }
                    else if (m_RecDataLen >= 0 && m_RecDataLen < m_RecData.Length)
                    {
                        // Data are stored until the 120-byte buffer is full.
                        m_RecData[m_RecDataLen] = bin;
                        m_RecDataLen++;
                    }
                    else
                    {
                        // Telegramm zu lang: verwerfen und auf nächstes STX warten
                        m_RecState = 0;
                        m_RecDataLen = 0;
                    }
                    break;

                default:
                    // An unknown state resets the parser to wait for STX.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
