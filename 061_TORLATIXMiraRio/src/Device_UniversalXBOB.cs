/*
 * Drives a character on-screen display over a serial link by queuing ANSI-style escape sequences
 * and text through cs. ExecuteFunction_Instance sends caller commands to the text, clear, colour
 * and object routines. The object routines keep a visibility flag and a position for each object
 * and paint through DrawObject and RemoveObject. BackgroundTask_Instance runs periodically: it
 * queues a distance query and redraws date, time, distance and inclination when they change.
 * SetSerial must run before anything queues output. A timeout event clears the connection flag
 * under m_locker, and GetValue_Instance reads that flag to mark values valid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using System.Diagnostics;

namespace TORLATIX.MiraRio
{
    /// <summary>Device_UniversalXBOB - Implementierung des Interfaces IValvaRiaDevice für XBOB Systeme</summary>
    internal class Device_UniversalXBOB : DeviceBase
    {
        #region Global definitions und Variablen... 
        /// <summary>
        /// GetValue_Instance and cs_evTimeout both take this lock, so reading the connection flag
        /// and clearing it after a timeout cannot interleave. None of the routines that queue
        /// telegrams take it.
        /// </summary>
        private readonly object m_locker = new object();           // object to lock read/write of function ProcessByte, allow only one read or write at one time

        #region Interne Variablen 
        private byte[] m_RecData = new byte[120];															// Daten die vom CBM-Alt empfangen wurden
        /// <summary>
        /// cs_evTelegramSent restarts this each time the serial layer reports a telegram as sent,
        /// so it measures the time since the most recent transmission.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();
        #endregion
        #endregion

        #region Konstanten ...
        const string CLASS_NAME = "Device_UniversalXBOB";
        /// <summary>
        /// QueryFeature_Instance hands the width and height to callers unchanged. Nothing here
        /// clips writes to them.
        /// </summary>
        const int cScreenWidth = 34;                        // Breite des Bildschirms in Zeichen
        const int cScreenHeight = 19;                       // Höhe des Bildschirms in Zeichen

        /// <summary>
        /// The default positions are device coordinates. DrawObject puts them straight into the
        /// cursor sequence without the screen offsets, unlike positions that callers pass in.
        /// </summary>
        const int cDistMainX = 1;                           // X-Position hauptentfernung (wird per default nie angezeigt)
        const int cDistMainY = 18;                          // Y-Position hauptentfernung

        const int cDateX = 1;                               // X-Position des Datums
        const int cDateY = 17;                              // Y-Position des Datums

        const int cTimeX = 1;                               // X-Position der Uhrzeit
        const int cTimeY = 16;                              // Y-Position der Uhrzeit
        const int cInclinationLX = 1;                       // X-Position der lateralen Neigung
        const int cInclinationLY = 15;                      // Y-Position der lateralen Neigung

        /// <summary>
        /// Added to every caller-supplied X and Y before they go into a cursor sequence. A caller's
        /// (5, 3) becomes ESC[2;4H, with the row first and then the column.
        /// </summary>
        const int cScreenXOffset = -1;                      // X-Versatz Anfang linke Ecke
        const int cScreenYOffset = -1;                      // Y-Versatz Anfang obere Ecke

        const int cTimeoutACK = 500;                        // Timeout für Antwortmeldung
        const int cTimeoutResponse = 500;                   // Timeout für Antwortmeldung
        const int cRetryCnt = 3;                            // Anzahl Wiederholungen (falls XBOB ein NACK liefert)

        const int cDistMainQueryTime = 300;                 // Abfrageinterval für die Hauptentfernung.
        const int cFixDataQueryTime = 400;

        const byte STX = 0x02;					            // Datenanfang
        const byte ETX = 0x03;					            // Datenende
        const byte ESC = 0x1B;                              // 'escape'
        const byte EOT = 0x04;					            // Fehler
        const byte ACK = 0x06;
        const byte NACK = 0x15;
        /// <summary>
        /// Each command is built as a string starting with this escape character and then turned
        /// into bytes with m_encoding.
        /// </summary>
        const string ESC_STR = "\x1B";						// 'escape' als String
        #endregion

        #region Internal Variable...
        /// <summary>
        /// Each queued telegram takes the current number, which is then advanced. The first
        /// telegram gets 0, and the count rises by one per telegram across every routine in the
        /// class.
        /// </summary>
        private int m_TelNo = 0;                            // Telegrammnummer für Eindeutigkeit in Queue
        #endregion 

        #region Variablen ...
        private double m_valDistanceMain = 0;               // Hauptentfernung
        private double m_valDistanceSat = 0;                // Satellitenentfernung
        private double m_valInclinationL = 0;               // Lateraler Neigungswinkel
        /// <summary>
        /// Starts as DateTime.MinValue, so the first BackgroundTask_Instance pass always sees a new
        /// date and draws it.
        /// </summary>
        private DateTime m_LastDate;                        // Zuletzt erfasstes Datum
        private TimeSpan m_LastTime;                        // Zuletzt erfasstes Zeit
        /// <summary>
        /// Compared with m_valDistanceMain in BackgroundTask_Instance. Both start at 0, so the
        /// distance is not redrawn there until the value moves away from 0.
        /// </summary>
        private double m_LastDistanceMain = 0;              // Zuletzt erfasste Hauptentfernung
        private double m_LastInclinationL = 0;              // Zuletzt erfasster lateraler Neigungswinkel

        private int m_AttribObj = 0;                        // Einstellung Object-Darstellung (64=weiß/schwarz, 65=..rot.., 66=..grün.., 68=..gelb..,72 invers, 66 unterstrichen ... )
        /// <summary>
        /// One cache serves text writes (m_AttribTxt) and object draws and removals (m_AttribObj).
        /// An attribute sequence goes out only when the wanted attribute differs from this value.
        /// The cache starts at 0, and PreInit_Instance never leaves an attribute at 0, so the first
        /// write after init always sends its attribute.
        /// </summary>
        private int m_LastAttrib = 0;                       // Letzte Einstellung der Darstellung
        private int m_AttribTxt = 0;                        // Einstellung Text-Darstellung      (80=weiß/schwarz, 81=..rot.., 82=..grün.., 84=..gelb..,88=invers, 82 unterstrichen ...)

        /// <summary>
        /// These visibility flags start as false, so no object is drawn until ObjectOnOff or
        /// ObjectToggle switches it on.
        /// </summary>
        private bool m_StateDate;                           // Datum anzeigen?
        private bool m_StateTime;                           // Zeit anzeigen?
        private bool m_StateDistMain;                       // Hauptentfernung anzeigen?
        private bool m_StateInclinationL;                   // lateralen Neigungswinkel anzeigen?
        private bool m_StateScreen = true;                  // Screen eingeschaltet?

        /// <summary>
        /// BackgroundTask_Instance stores here the tick at which the next distance query becomes
        /// due. Because it starts at 0, the first pass with a positive TickCount queries at once.
        /// </summary>
        private int m_GetDistMainTimer = 0;                 // Tick-Count des letzen Lesebefehls für Hauptentfernung

        private bool m_Logging;                             // Logging an/aus
        private bool m_LoggingBK = false;                   // Logging von Broadcasts an/aus.
        private bool m_HasLatDistance = false;              // CBM has lateral distance measurement (for CBM and CBM-ALT)
        /// <summary>
        /// These are device coordinates. ObjectSetPos stores positions here after applying the
        /// screen offsets, and DrawObject and RemoveObject use them without any further shift.
        /// </summary>
        private int m_DistMainX = cDistMainX;               // Position der Hauptentfernung (wird per default nie angezeigt)
        private int m_DistMainY = cDistMainY;               // Position der Hauptentfernung
        private int m_DateX = cDateX;                       // Position der Datum
        private int m_DateY = cDateY;                       // Position der Datum
        private int m_TimeX = cTimeX;                       // Position der Uhrzeit
        private int m_TimeY = cTimeY;                       // Position der Uhrzeit
        private int m_InclinationLX = cInclinationLX;       // Position der lateralen Neigung.
        private int m_InclinationLY = cInclinationLY;       // Position der lateralen Neigung.
        #endregion

        /// <summary>Indicates the availability of the lateral inclination sensor</summary>
        public bool HasInclinationL { get; set; }

        /// <summary>Indicates the availability of the main distance measurement (forward measurement)</summary>
        public bool HasMainDistance { get; set; }

        /// <summary>Get main distance (forward distance)</summary>
        public double DistMain { get { return m_valDistanceMain; } set { m_valDistanceMain = value; } }               // Hauptentfernung

        /// <summary>Get lateral inclination angle</summary>
        public double InclinationL { get { return m_valInclinationL; } set { m_valInclinationL = value; } }             // Lateraler Neigungswinkel

        #region ***** Funktionen *****

        /// <summary>Initialisierung</summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // Every command string and text goes through this encoder. ASCII characters become one
            // byte each; other characters become multi-byte UTF-8 sequences.
            m_encoding = Encoding.UTF8;                 // create TextEncoder

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            // Initialize positions from constants...
            m_DateX = cDateX;
            // Resetting here means that re-initialising drops any positions moved earlier through
            // ObjectSetPos.
            m_DateY = cDateY;
            m_TimeX = cTimeX;
            m_TimeY = cTimeY;
            m_DistMainX = cDistMainX;
            m_DistMainY = cDistMainY;
            m_InclinationLX = cInclinationLX;
            m_InclinationLY = cInclinationLY;

            // Default: WeiBschwarz
            m_AttribObj = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName, 0);
            // A stored or defaulted 0 counts as not configured and is replaced by 64, so an
            // attribute of 0 cannot be kept.
            if (m_AttribObj == 0)
                m_AttribObj = 64;

            // Uses the same rule, 0 means unset and falls back to 64. With nothing configured,
            // text and objects share attribute 64, so after the first write no attribute sequence
            // is re-sent when switching between them.
            m_AttribTxt = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName, 0);
            if (m_AttribTxt == 0)
                m_AttribTxt = 64;

            // Decides whether CheckValue_Instance and CheckValueSet_Instance report
            // VAL_DistanceSat as available.
            m_HasLatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0, m_DeviceInfo.InternalName);
            return ReturnCodes.RC_Ok;
        }

        /// <summary>The unique initial command to the XBOB</summary>
        internal override ReturnCodes Init_Instance()
        {
            // DEInit only logs, and only when logging is on, before returning RC_Ok.
            // Initialisation therefore sends nothing to the device.
            DEInit();
            return ReturnCodes.RC_Ok;
        }

        /// <summary>setup serial interface</summary>
        public void SetSerial(clsSerial serial)
        {
            // Must run before any routine that queues telegrams, since they all use cs without a
            // null check. The handlers are attached with +=, so passing the same serial object
            // twice attaches each handler twice.
            cs = serial;
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
        }

        /// <summary>Close the serial interface</summary>
        internal override void Shutdown_Instance()
        {
            // cs is null afterwards. Queuing output again requires a new SetSerial call.
            if (cs != null)
                cs.Close();
            cs = null;
        }

        /// <summary>TRUE if a function is available on this device.</summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // The answer depends only on this list. Listed IDs return RC_Ok regardless of settings
            // such as HasMainDistance.
            switch (functionID)
            {
                case Functions.FCT_ClearScreen:
                case Functions.FCT_WriteTextXY:
                case Functions.FCT_WriteTextAbsTime:
                case Functions.FCT_CharSet:
                case Functions.FCT_ToggleStatusLine:
                case Functions.FCT_ToggleStatusLineAlignment:
                case Functions.FCT_DeInitOSD:
                case Functions.FCT_WriteMask:
                case Functions.FCT_ObjectToggle:
                case Functions.FCT_ObjectOnOff:
                case Functions.FCT_ObjectSetPos:
                case Functions.FCT_DeleteTextXY:
                case Functions.FCT_SetDistUnit:
                case Functions.FCT_GetDistUnit:
                    return ReturnCodes.RC_Ok;
                default: return ReturnCodes.RC_UnknownFunction;
            }
        }

        /// <summary>Execute Function on the XBOB</summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes result;

            switch (functionID)
            {
                case Functions.FCT_ClearScreen:
                    // When i3 > 0 the parameterless ClearScreen runs, which erases the display and
                    // then redraws every visible object.
                    if (i3 > 0)   // clear and forget all done...
                        result = ClearScreen();
                    else
                        result = ClearScreen(false);
                    break;
                case Functions.FCT_WriteTextXY:
                    // i1 and i2 are caller coordinates, which WriteTextXY shifts by the screen
                    // offsets. i3 is passed on as colormix.
                    result = WriteTextXY(i1, i2, i3, s, true);
                    break;
                case Functions.FCT_DeleteTextXY:
                    result = DeleteTextXY(i1, i2, i3);
                    break;
                case Functions.FCT_WriteTextAbsTime:
                    result = WriteTextYTime(i1, i2, s);
                    break;
                case Functions.FCT_WriteMask:       // Ein Maske zeichnen 
                    result = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;
                case Functions.FCT_CharSet:         // Tabelle aller definierten Zeichen senden
                    WriteCharset();
                    result = ReturnCodes.RC_Ok;
                    break;
                case Functions.FCT_ToggleTextBgColor:
                    result = ToggleTextBgColor();
                    break;
                case Functions.FCT_ObjectToggleTextBgColor:
                    result = ToggleObjectTextBgColor();
                    break;
                case Functions.FCT_DeInitOSD:
                    result = DEInit();
                    break;

                case Functions.FCT_ObjectToggle:
                    // i1 is cast to OSDObjects without a range check. An unknown value ends in
                    // ObjectOnOff's default branch and returns RC_OSDObjUnknown.
                    result = ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.FCT_ObjectOnOff:
                    // Any nonzero i2 switches the object on; 0 switches it off.
                    result = ObjectOnOff((OSDObjects)i1, i2 != 0);
                    break;
                case Functions.FCT_ObjectSetPos:
                    result = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;
                case Functions.FCT_SetDistUnit:
                    result = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;

                default: result = ReturnCodes.RC_UnknownFunction; break;
            }

            // This log entry is written after every dispatch, whatever the m_Logging setting.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device_UniversalXBOB, CLASS_NAME, "WriteTextXYByteArray", "end");

            return result;
        }

        /// <summary>TRUE if a value is available on this device.</summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // VAL_DistanceSat is available only when the lateral-distance setting was true at
            // PreInit_Instance. Otherwise it falls through to RC_UnknownFunction, like any
            // unlisted ID.
            switch (valueID)
            {
                case Values.VAL_DistanceMain:
                    return ReturnCodes.RC_Ok;
                case Values.VAL_DistanceSat:
                    if (m_HasLatDistance)   // Ja, Galaxie hat laterale Entfernungsmessung!
                        return ReturnCodes.RC_Ok;
                    break;
                case Values.VAL_InclinationL:
                    return ReturnCodes.RC_Ok;
            }
            return ReturnCodes.RC_UnknownFunction;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                // This list omits VAL_InclinationL, which CheckValue_Instance accepts.
                // SetValue_Instance returns RC_UnknownFunction for every ID regardless.
                case Values.VAL_DistanceMain:
                    return ReturnCodes.RC_Ok;
                case Values.VAL_DistanceSat:
                    if (m_HasLatDistance)
                        return ReturnCodes.RC_Ok;
                    break;
            }
            return ReturnCodes.RC_UnknownFunction;
        }

        /// <summary>Get a distance value from the device. If "IsValid" is true then the value was successfully read from device</summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // IsValid reports the connection flag at the time of the read, not how fresh the
            // returned value is. The value fields are read under the same lock.
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;                 // after timeout the connection flag is set to false...
                switch (valueID)
                {
                    case Values.VAL_DistanceMain:
                        return m_valDistanceMain;
                    case Values.VAL_DistanceSat:
                        return m_valDistanceSat;
                    case Values.VAL_InclinationL:
                        return m_valInclinationL;
                    default:
                        // For an unlisted ID, IsValid becomes false and the sentinel -999999 is
                        // returned in place of a reading.
                        IsValid = false;
                        return -999999; // ERROR CODE, does not exist anyway
                }
            }
        }

        /// <summary>Get the unit of the distance value</summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Centimetres are reported regardless of valueID.
            return MeasuringUnits.MU_Centimeter;
        }

        /// <summary>Write a distance value to the device (applicable for IP cameras only!)</summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // Every value ID is refused here, whatever the arguments.
            return ReturnCodes.RC_UnknownFunction;
        }
        
        /// <summary>Check an OSD Object if it's supported on the XBOB</summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Any flag not set in a branch keeps what the ObjectTableEntry constructor gave it.
            // Unlisted objects, and distance or inclination without their sensor, are returned
            // that way.
            ObjectTableEntry oe = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                // The screen can be switched on and off but not positioned. ObjectSetPos likewise
                // returns RC_OSDObjUnknown for Def_Screen.
                case OSDObjects.Def_Screen:
                    oe.Supported = true;
                    oe.CanToggle = true;
                    oe.CanOnOff = true;
                    oe.CanPosition = false;
                    oe.CanToggleContent = false;
                    oe.CanFormat = false;
                    break;
                case OSDObjects.OSD_DateTimeDate:
                case OSDObjects.OSD_DateTimeTime:
                    oe.Supported = true;
                    oe.CanToggle = true;
                    oe.CanOnOff = true;
                    oe.CanPosition = true;
                    oe.CanToggleContent = false;
                    oe.CanFormat = false;
                    break;
                case OSDObjects.OSD_DistanceMain:
                    // Depends on the public HasMainDistance property, which callers set.
                    // PreInit_Instance does not load it from settings.
                    if (this.HasMainDistance)
                    {
                        oe.Supported = true;
                        oe.CanToggle = true;
                        oe.CanOnOff = true;
                        oe.CanPosition = true;
                        oe.CanToggleContent = false;
                        oe.CanFormat = false;
                    }
                    break;
                case OSDObjects.OSD_LateralInclination:
                    if (this.HasInclinationL)
                    {
                        oe.Supported = true;
                        oe.CanToggle = true;
                        oe.CanOnOff = true;
                        oe.CanPosition = true;
                        oe.CanToggleContent = false;
                        oe.CanFormat = false;
                    }
                    break;
                default:  // all others are invalid
                          // do nothing - leave as is...
                    break;
            }
            return oe;
        }

        /// <summary>Query features of the device</summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.FT_MaxScreenWidth: return cScreenWidth;         // X...
                case Functions.FT_MaxScreenHeight: return cScreenHeight;       // Y...
            }
            // Any feature other than the two screen sizes yields 0.
            return 0;
        }
        #endregion 

        #region *** Interne Funktionen ***
        /// <summary>Set Cursor to the given position</summary>
        /// <param name="x">The X point position</param>
        /// <param name="y">The X line position</param>
        internal void SetCursor(int x, int y)
        {
            // With both offsets at -1, SetCursor(1, 1) queues ESC[0;0H, and SetCursor(10, 5)
            // queues ESC[4;9H.
            y += cScreenYOffset;  // write into to velocity line
            x += cScreenXOffset;

            // ANSI cursor-position form: the row comes before the column, and the string ends with
            // H.
            byte[] data = m_encoding.GetBytes(ESC_STR + "[" + y.ToString() + ";" + x.ToString() + "H");
            cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
        }


        /// <summary>Verabschiedung vom Gerät</summary>
        private ReturnCodes DEInit()
        {
            // Nothing is sent to the device. The method only logs when logging is enabled and
            // always returns RC_Ok.
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Fkt, clsCore.enmClassTypes.Device_UniversalXBOB, CLASS_NAME, "DEInit", "");

            return ReturnCodes.RC_Ok;
        }

        /// <summary>Send command to delete screen</summary>
        private ReturnCodes ClearScreen()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Fkt, clsCore.enmClassTypes.Device_UniversalXBOB, CLASS_NAME, "ClearScreen", "begin");

            // ESC[2J is the ANSI erase-display sequence. It is queued with cTimeoutACK and a
            // telegram number of 136, whereas most telegrams here pass 0 and -1.
            byte[] data = m_encoding.GetBytes(ESC_STR + "[2J");
            cs.AddTelegramToQueue(data, cTimeoutACK, 0, 136, m_TelNo++);

            // Erasing the display also wipes the objects, so each is redrawn. The -1 disables the
            // row filter, and DrawObject still skips any object whose flag is off.
            DrawObject(OSDObjects.OSD_DistanceMain, -1);
            DrawObject(OSDObjects.OSD_LateralInclination, -1);
            DrawObject(OSDObjects.OSD_DateTimeDate, -1);   // whatever, redraw only on request
            DrawObject(OSDObjects.OSD_DateTimeTime, -1);   // whatever, redraw only on request
            return ReturnCodes.RC_Ok;
        }

        /// <summary>Writes text to the given position into X-BOB-Display</summary>
        /// <param name="X">X position</param>
        /// <param name="Y">Line</param>
        /// <param name="Text">text to write</param>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // Shifted once here. The shifted Y is later compared with the object rows, which are
            // also device coordinates.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Sends the text attribute only if the last attribute sent differs. If m_AttribTxt is
            // 64 and an object was just drawn with 72, ESC[64m goes out first; if both are 64,
            // nothing is sent.
            if (m_LastAttrib != m_AttribTxt)
            {
                byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_AttribTxt.ToString() + "m");
                cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                m_LastAttrib = m_AttribTxt;
            }

            // Cursor sequence in row;column order, using the shifted coordinates.
            byte[] data2 = m_encoding.GetBytes(ESC_STR + "[" + Y.ToString() + ";" + X.ToString() + "H");
            cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);

            // A null Text throws NullReferenceException here, after the attribute and cursor
            // telegrams have already been queued.
            byte[] data3 = m_encoding.GetBytes(Text.ToString());
            cs.AddTelegramToQueue(data3, 0, 0, -1, m_TelNo++);

            // END - Es wurde auf eine Textzeile geschrieben, daher alle Objekt ggf.neu schreiben...
            DrawObject(OSDObjects.OSD_DateTimeDate, Y);
            DrawObject(OSDObjects.OSD_DateTimeTime, Y);
            DrawObject(OSDObjects.OSD_DistanceMain, Y);
            DrawObject(OSDObjects.OSD_LateralInclination, Y);
            return ReturnCodes.RC_Ok;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Clears by writing Length spaces in the text attribute. A negative Length makes the
            // string constructor throw ArgumentOutOfRangeException. Length 0 writes nothing but
            // still moves the cursor and repaints the objects on that row.
            return WriteTextXY(X, Y, 0,new string (' ', Length), false);
        }
        /// <summary>Schreibt eine Statuszeile in den Bilschirm</summary>
        private ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
        {
            return ReturnCodes.RC_Ok;
        }


        private ReturnCodes ToggleObjectTextBgColor()
        {
            // WeiBschwarz..RotSchwarz..GrünSchwarz..GelbSchwarz..SchwarzInvers
            switch (m_AttribObj)
            {
                // Each toggle steps to the next value in the cycle 64, 72, 66, 74, 68, 76 and back
                // to 64. Any other value, such as a configured 80, restarts the cycle at 64.
                case 64: m_AttribObj = 72; break;
                case 72: m_AttribObj = 66; break;
                case 66: m_AttribObj = 74; break;
                case 74: m_AttribObj = 68; break;
                case 68: m_AttribObj = 76; break;
                case 76: m_AttribObj = 64; break;
                default: m_AttribObj = 64; break;
            }
            // Stored under ObjectBackColor, the same key PreInit_Instance loads m_AttribObj from.
            Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_AttribObj, m_DeviceInfo.InternalName);
            // After the change, m_AttribObj differs from m_LastAttrib, so the first DrawObject
            // sends the new attribute before repainting. Only visible objects are repainted.
            DrawObject(OSDObjects.OSD_DateTimeDate, -1);
            DrawObject(OSDObjects.OSD_DateTimeTime, -1);
            DrawObject(OSDObjects.OSD_DistanceMain, -1);
            DrawObject(OSDObjects.OSD_LateralInclination, -1);
            return ReturnCodes.RC_Ok;
        }


        private ReturnCodes ToggleTextBgColor()
        {
            // WeiBschwarz..RotSchwarz..GrünSchwarz..GelbSchwarz..SchwarzInvers
            switch (m_AttribTxt)
            {
                // Same cycle as the object attribute, and values outside it also restart at 64.
                case 64: m_AttribTxt = 72; break;
                case 72: m_AttribTxt = 66; break;
                case 66: m_AttribTxt = 74; break;
                case 74: m_AttribTxt = 68; break;
                case 68: m_AttribTxt = 76; break;
                case 76: m_AttribTxt = 64; break;
                default: m_AttribTxt = 64; break;
            }
            // Stored under ObjectForeColor, which PreInit_Instance reads into m_AttribTxt.
            Settings.SetDeviceSetting(Settings.DevSettings.ObjectForeColor, m_AttribTxt, m_DeviceInfo.InternalName);
            // No repaint happens here. The new text attribute takes effect at the next
            // WriteTextXY, when it no longer matches m_LastAttrib.
            return ReturnCodes.RC_Ok;
        }
        #endregion

        #region *** Object-Funktionen *** 
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // For an object not listed, state stays false, and ObjectOnOff then returns
            // RC_OSDObjUnknown.
            bool state = false;
            switch (obj)
            {
                case OSDObjects.Def_Screen: state = !m_StateScreen; break;
                case OSDObjects.OSD_DistanceMain: state = !m_StateDistMain; break;
                case OSDObjects.OSD_LateralInclination: state = !m_StateInclinationL; break;
                case OSDObjects.OSD_DateTimeTime: state = !m_StateTime; break;
                case OSDObjects.OSD_DateTimeDate: state = !m_StateDate; break;
            }
            return ObjectOnOff(obj, state);
        }


        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.Def_Screen:
                    // The screen flag picks one of two device commands. Objects are not redrawn
                    // here.
                    m_StateScreen = bState;
                    if (m_StateScreen)  //XBOB-PwrOn
                    {
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[28;0v");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                    }
                    else    //XBOB-PwrOff
                    {
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[28;1v");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                    }
                    break;
                case OSDObjects.OSD_DistanceMain:
                    // The flag is stored before drawing because DrawObject checks it; storing it
                    // afterwards would make DrawObject skip the object. RemoveObject blanks the
                    // object without checking the flag.
                    m_StateDistMain = bState;
                    if (m_StateDistMain)
                        DrawObject(obj, -1);
                    else
                        RemoveObject(obj);
                    break;
                case OSDObjects.OSD_LateralInclination:
                    m_StateInclinationL = bState;
                    if(m_StateInclinationL)
                        DrawObject(obj, -1);
                    else
                        RemoveObject(obj);
                    break;
                case OSDObjects.OSD_DateTimeTime:
                    m_StateTime = bState;
                    if (m_StateTime)
                        DrawObject(obj, -1);
                    else
                        RemoveObject(obj);
                    break;
                case OSDObjects.OSD_DateTimeDate:
                    m_StateDate = bState;
                    if (m_StateDate)
                        DrawObject(obj, -1);
                    else
                        RemoveObject(obj);
                    break;
                default:
                    return ReturnCodes.RC_OSDObjUnknown;
            }
            return ReturnCodes.RC_Ok;
        }

        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            // X and Y in real coordinates start with 0 - here we need them with 1 to n...
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Clamping means caller positions 0 and 1 both land on device column or row 0. Caller
            // position 5 becomes 4.
            if (X < 0) X = 0; // Don't allow negative values...
            if (Y < 0) Y = 0;
            
            switch (obj)
            {
                case OSDObjects.OSD_DistanceMain:
                    // The object is blanked at its old stored position before the new one is
                    // saved, because RemoveObject reads the stored fields. DrawObject then paints
                    // at the new spot, but only if the object is visible.
                    RemoveObject(obj);
                    m_DistMainX = X;
                    m_DistMainY = Y;
                    DrawObject(obj, -1);
                    break;
                case OSDObjects.OSD_DateTimeDate:
                    RemoveObject(obj);
                    m_DateX = X;
                    m_DateY = Y;
                    DrawObject(obj, -1);
                    break;
                case OSDObjects.OSD_DateTimeTime:
                    RemoveObject(obj);
                    m_TimeX = X;
                    m_TimeY = Y;
                    DrawObject(obj, -1);
                    break;
                case OSDObjects.OSD_LateralInclination:
                    RemoveObject(obj);
                    m_InclinationLX = X;
                    m_InclinationLY = Y;
                    DrawObject(obj, -1);
                    break;
                default:
                    return ReturnCodes.RC_OSDObjUnknown;
            }
            return ReturnCodes.RC_Ok;
        }

        #endregion

        #region *** Interne Funktionen ***

        /// <summary>
        /// Paints one object at its stored position when its flag is on and checkLine is -1 or
        /// equals the object's row. The attribute sequence can be sent even when nothing is
        /// painted.
        /// </summary>
        private void DrawObject(OSDObjects objectId, int checkLine)
        {
            // Switches to the object attribute only when the cached last attribute differs. This
            // shares the cache with WriteTextXY.
            if (m_LastAttrib != m_AttribObj)
            {
                byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_AttribObj.ToString() + "m");
                cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                m_LastAttrib = m_AttribObj;
            }

            switch (objectId)
            {
                case OSDObjects.OSD_DateTimeDate:
                    if (m_StateDate && (checkLine == -1 || checkLine == m_DateY))
                    {
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_DateY.ToString() + ";" + m_DateX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        // Takes the date from the system clock at draw time, formatted as 10
                        // characters such as 05-03-2024.
                        byte[] data2 = m_encoding.GetBytes(System.DateTime.Now.ToString("dd-MM-yyyy"));
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;
                case OSDObjects.OSD_DateTimeTime:
                    if (m_StateTime && (checkLine == -1 || checkLine == m_TimeY))
                    {
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_TimeY.ToString() + ";" + m_TimeX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        // 24-hour hours and minutes, always 5 characters, read from the clock at
                        // draw time.
                        byte[] data2 = m_encoding.GetBytes(System.DateTime.Now.ToString("HH:mm"));
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;
                case OSDObjects.OSD_DistanceMain:
                    if (m_StateDistMain && (checkLine == -1 || checkLine == m_DistMainY))
                    {
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_DistMainY.ToString() + ";" + m_DistMainX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        // Formatted with the current culture and no fixed width. The decimal
                        // separator and the number of characters follow the value and culture; for
                        // example, 123.5 may show as "123.5" or "123,5".
                        byte[] data2 = m_encoding.GetBytes(m_valDistanceMain.ToString());
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;

                case OSDObjects.OSD_LateralInclination:
                    if (m_StateInclinationL && (checkLine == -1 || checkLine == m_InclinationLY))
                    {
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_InclinationLY.ToString() + ";" + m_InclinationLX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        byte[] data2 = m_encoding.GetBytes(m_valInclinationL.ToString());
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;
            }
        }


        /// <summary>
        /// Overwrites an object with spaces at its stored position. It sends the object attribute
        /// first and does not check whether the object is visible.
        /// </summary>
        private void RemoveObject(OSDObjects objectId)
        {
            if (m_LastAttrib != m_AttribObj)
            {
                byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_AttribObj.ToString() + "m");
                cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                m_LastAttrib = m_AttribObj;
            }

            switch (objectId)
            {
                case OSDObjects.OSD_DateTimeDate:
                    {
                        // remove original object data by spaces...
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_DateY.ToString() + ";" + m_DateX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        // The width comes from formatting today's date, always 10 characters,
                        // which matches the drawn date.
                        byte[] data2 = m_encoding.GetBytes(new string(' ', System.DateTime.Now.ToString("dd-MM-yyyy").Length));
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;
                case OSDObjects.OSD_DateTimeTime:
                    {
                        // remove original object data by spaces...
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_TimeY.ToString() + ";" + m_TimeX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        // The 12-hour hh:mm format has the same 5-character width as the HH:mm
                        // that DrawObject writes.
                        byte[] data2 = m_encoding.GetBytes(new string(' ', System.DateTime.Now.ToString("hh:mm").Length));
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;
                case OSDObjects.OSD_DistanceMain:
                    {
                        // remove original object data by spaces...
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_DistMainY.ToString() + ";" + m_DistMainX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        // The width comes from the current value's text. For example, 12.5 gives
                        // four spaces in a culture that uses a point.
                        byte[] data2 = m_encoding.GetBytes(new string(' ', m_valDistanceMain.ToString().Length));
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;
                case OSDObjects.OSD_LateralInclination:
                    {
                        // remove original object data by spaces...
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[" + m_InclinationLY.ToString() + ";" + m_InclinationLX.ToString() + "H");
                        cs.AddTelegramToQueue(data, 0, 0, -1, m_TelNo++);
                        byte[] data2 = m_encoding.GetBytes(new string(' ', m_valInclinationL.ToString().Length));
                        cs.AddTelegramToQueue(data2, 0, 0, -1, m_TelNo++);
                    }
                    break;
            }
        }

        #endregion 

        #region *** Statusänderungsfunktionen ***
        /// <summary>Query the main distance and update OSD...</summary>
        /// <param name="TickCount">gibt akktuellen Zeit an</param>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Any exception is logged and swallowed, so the periodic caller keeps running.
            // Telegrams queued before the failure stay queued.
            try
            {
                if (HasMainDistance)
                {
                    // The next query is due cDistMainQueryTime (300) ticks after the last one;
                    // with TickCount 1000 the next query goes out once TickCount passes 1300. The
                    // compare uses the tick difference, so a wrapping tick counter keeps working.
                    if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                    {
                        m_GetDistMainTimer = unchecked(TickCount + cDistMainQueryTime);
                        byte[] data = m_encoding.GetBytes(ESC_STR + "[100|");
                        cs.AddTelegramToQueue(data, 0, 0, 100, m_TelNo++);
                    }
                }
                // Only the date part is compared. The date is redrawn on the first pass and then
                // once each time the day changes.
                if (DateTime.Now.Date != m_LastDate)
                {
                    DrawObject(OSDObjects.OSD_DateTimeDate, -1);
                    m_LastDate = DateTime.Now.Date;
                }
                // TimeOfDay includes fractions of a second, so this branch is taken on nearly
                // every pass. DrawObject queues the time only while time display is on.
                if (DateTime.Now.TimeOfDay != m_LastTime)
                {
                    DrawObject(OSDObjects.OSD_DateTimeTime, -1);
                    m_LastTime = DateTime.Now.TimeOfDay;
                }
                // Exact comparison: any change made through DistMain, however small, triggers a
                // redraw on the next pass.
                if (m_valDistanceMain != m_LastDistanceMain)
                {
                    DrawObject(OSDObjects.OSD_DistanceMain, -1);
                    m_LastDistanceMain = m_valDistanceMain;
                }
                // Same rule for inclination. Values set through InclinationL are painted on the
                // next pass if they differ from the last one seen.
                if (m_valInclinationL != m_LastInclinationL)
                {
                    DrawObject(OSDObjects.OSD_LateralInclination, -1);
                    m_LastInclinationL = m_valInclinationL;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Device_UniversalXBOB, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }
        #endregion

        #region *** Verwaltung der empfangenen Telegramme ***
        /// <summary>Behandelt eine Zeitüberschreitung bei einem empfangenen Telegramm vom Gerät</summary>
        private void cs_evTimeout()
        {
            // The timeout counter is incremented outside the lock. Only the connection flag is
            // guarded.
            m_Timeouts++;

            lock (m_locker)
            {
                // GetValue_Instance reports IsValid as false from now on, since no routine here
                // sets the flag back to true.
                m_ConnectionFlag = false;     // Timeout! --> ConnectionFlag auf false setzen
            }
        }

        /// <summary>Verarbeitet ein Datentelegramm, dass an das Device gesendet wurde</summary>
        /// <param name="TelegramID">the Telegram ID sent</param>
        /// <param name="UniqueID">the unique command number sent...</param>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarted on every send notification, whatever the telegram or unique ID, so only
            // the latest send counts.
            m_ResponseTimer.Restart();
        }

        /// <summary>Verarbeitet ein empfangenes Zeichen</summary>
        /// <param name="bin">empfangenes Zeichen</param>
        private void cs_evByteArrived(byte bin)
        {
        }
        #endregion
    }
}
