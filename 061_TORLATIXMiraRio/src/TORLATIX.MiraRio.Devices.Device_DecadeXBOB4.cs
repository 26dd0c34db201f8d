/*
 * Drives a serial on-screen-display text overlay through ASCII escape sequences, and presents it
 * to the framework as a DeviceBase with a 34×19 character screen and one distance value. Each
 * screen action (attributes, cursor moves, text, object show or hide) becomes telegrams queued on
 * the clsSerial instance that Init_Instance creates, so Init_Instance must run before any drawing
 * or value call. The overlay objects are distance, date, clock and VCR time; each keeps its own
 * on/off flag and stored position, DrawObject paints it, RemoveObject blanks it, and text writes
 * redraw any objects on the same row. BackgroundTask_Instance queues a distance query every 300 ms
 * and refreshes the distance, clock and VCR time. cs_evByteArrived assembles reply lines, parses
 * the distance and marks the link alive; cs_evTimeout marks it lost.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// One instance serves either the main defect distance or the lateral distance, never both;
    /// m_IsLateralDevice decides which Values, OSD objects and SetDistance calls are accepted.
    /// </summary>
    internal class Device_DecadeXBOB4 : DeviceBase
    {
        private const string CLASS_NAME = "Device_DecadeXBOB4";

        /// <summary>
        /// Reported through QueryFeature_Instance; no method here clips coordinates against these
        /// bounds.
        /// </summary>
        private const int cScreenWidth = 34;        // BOB4 = 34, BOB16 = 48
        private const int cScreenHeight = 19;
        /// <summary>
        /// Added to every caller X and Y in WriteTextXY and ObjectSetPos, so caller position (1,1)
        /// is sent as cursor 0;0, and the stored object positions already include this shift.
        /// </summary>
        private const int cScreenXOffset = -1;      // +1 for most of the devices
        private const int cScreenYOffset = -1;      // +1 for most of the devices

        //----------- timer timoeuts and retry count definitions ------------
        private const int cTimeoutACK = 500;        //[ms]
        /// <summary>
        /// Passed only with the periodic distance query; every other telegram is queued with 0 in
        /// that argument.
        /// </summary>
        private const int cTimeoutResponse = 500;   //[ms]
        private const int cRetryCnt = 3;            //at least on retry
        /// <summary>
        /// Interval in milliseconds between distance queries and distance redraws in
        /// BackgroundTask_Instance.
        /// </summary>
        private const int cDistMainQueryTime = 300; //[ms]


        //------------ escape sequences ------------
        private const byte ESC = 27;

        //-------------- global variables for comm --------------------
        private int m_TelNo = 0;
        /// <summary>
        /// Write position in m_RecData; it is reset to 0 after each line feed, on timeout, and when
        /// it passes 40, so at most 41 characters of a reply are kept.
        /// </summary>
        private int m_RecDataIndex = 0;
        /// <summary>
        /// Receive buffer for one reply line; because of the wrap in cs_evByteArrived only its
        /// first 41 bytes are ever written.
        /// </summary>
        private byte[] m_RecData = new byte[120];

        /// <summary>
        /// Guards m_ConnectionFlag and m_valDistance, which the serial event handlers write and
        /// GetValue_Instance reads.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Held while an attribute, cursor and text group is queued, so groups from concurrent
        /// callers stay contiguous and each text keeps the attribute sent just before it.
        /// </summary>
        private readonly object m_lockerScreen = new object();
        /// <summary>
        /// Telegram ID last reported by cs_evTelegramSent; cs_evByteArrived parses a reply line as
        /// a distance only when this equals 0x7c.
        /// </summary>
        private int m_LastTelIDSent = 0;

        /// <summary>
        /// Starts at -99999 so the first counter reading normally differs from it and triggers a
        /// VCR time draw.
        /// </summary>
        private double m_LastVCRCounter = -99999;
        /// <summary>
        /// Restarted on every sent telegram; its elapsed time at the next line feed is logged as
        /// the response time when m_LoggingBK is set.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Last distance in application units, written by cs_evByteArrived under m_locker and read
        /// by GetValue_Instance and DrawObject.
        /// </summary>
        private double m_valDistance = 0;

        /// <summary>
        /// Last TickCount divided by 1000; the clock is redrawn at most once each time this value
        /// changes.
        /// </summary>
        private int m_LastTimeTick = 0;             //used for time stamp
        private int m_LastTimeSecond = -99999;      //used for time stamp
        /// <summary>
        /// Screen on/off state; ObjectOnOff stores it and sends the matching switch sequence.
        /// </summary>
        private bool m_bStateScreen = true;        // Bildschirm ein-/aus
        /// <summary>
        /// Visibility flags for the overlay objects; all start off, so nothing is drawn until
        /// OSD_ONOFF or OSD_TOGGLE enables an object.
        /// </summary>
        private bool m_bStateDistMain = false;
        private bool m_bStateDistSat = false;
        private bool m_bStateDate = false;
        private bool m_bStateTime = false;
        private bool m_bStateVCR = false;
        /// <summary>
        /// Object positions in device coordinates, already shifted by the screen offsets;
        /// ObjectSetPos replaces them.
        /// </summary>
        private int m_DistMainX = 3;
        private int m_DistMainY = 4;
        private int m_DistSatX = 12;
        private int m_DistSatY = 4;
        private int m_DateX = 3;
        private int m_DateY = 5;
        private int m_TimeX = 3;
        private int m_TimeY = 6;
        private int m_VCRX = 3;
        private int m_VCRY = 7;
        /// <summary>
        /// Attribute for overlay objects; PreInit_Instance replaces it from settings and raises
        /// anything below 0x40 to 0x40.
        /// </summary>
        private int m_AttribObj = 0x40;             // black white, no flash
        private int m_AttribTxt = 0x48;             // white on black, no flash            
        /// <summary>
        /// Attribute last sent by SetScreenAttrib; it starts at 0, which no attribute passed in
        /// this class equals, so the first attribute is always sent.
        /// </summary>
        private int m_LastAttrib = 0;               // last send Attrib

        /// <summary>
        /// TickCount at which the next distance query is due.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private bool m_TimeHasSeconds = false;
        private bool m_HasDistance = true;
        /// <summary>
        /// These four are filled from device settings in PreInit_Instance, which also applies their
        /// fallbacks.
        /// </summary>
        private bool m_LoggingBK;
        private int m_Baudrate;
        private double m_DivisorMainDistance;
        private int m_DelayAfterSentData;
        private bool m_IsLateralDevice = false;
        internal bool IsLateralDevice
        {
            // Any assignment, whatever its value, switches this instance to lateral mode; no
            // member here switches it back.
            set { m_IsLateralDevice = true; }
        }

        /// <summary>
        /// Reads the per-device settings into fields and applies fallbacks without opening
        /// anything. A stored baud rate of 0 becomes 9600, and a divisor of 0 becomes 1 so the
        /// later scaling and division stay defined. A negative delay becomes 10 ms, while 0 keeps
        /// the sleep after sending disabled.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // Encoding.ASCII replaces characters outside 0–127 with '?', so every string sent to
            // the device is reduced to plain ASCII.
            m_encoding = Encoding.ASCII;

            m_AttribTxt = Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            if (m_AttribTxt < 0x40) m_AttribTxt = 0x40;
            m_AttribObj = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName);
            if (m_AttribObj < 0x40) m_AttribObj = 0x40;
            m_TimeHasSeconds = Settings.GetDeviceSettingBool(Settings.DevSettings.TimeHasSeconds, m_DeviceInfo.InternalName);
            m_HasDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasMainDistanceDef1, m_DeviceInfo.InternalName);
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);
            if (m_Baudrate == 0) m_Baudrate = 9600;
            m_DivisorMainDistance = (double)Settings.GetDeviceSetting(Settings.DevSettings.MainDistDivisor, m_DeviceInfo.InternalName);
            if (m_DivisorMainDistance == 0)
                m_DivisorMainDistance = 1;
            m_DelayAfterSentData = Settings.GetDeviceSettingInt(Settings.DevSettings.DelayAfterSentData, m_DeviceInfo.InternalName);
            if (m_DelayAfterSentData < 0) m_DelayAfterSentData = 10;

            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Recreates the serial link: an existing one is shut down first, then the port is opened
        /// at 8 data bits, no parity, one stop bit and no handshake. A failed open returns
        /// RET_HWINIT before any event handler is attached.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null) Shutdown();

            //----------------initialize the Serial Port----------------
            cs = new clsSerial();
            if (!cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, Handshake.None, "XBOB4", cRetryCnt))
                return ReturnCodes.RET_HWINIT;

            cs.MaxQueuedTelegrams = 150;    // this interface can have a huge amount of data: e.g. 426km Dist --> 8 km/h --> 533 msgs 

            // All replies, send notifications and timeouts reach this class only through these
            // three handlers.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // DEInit returns RET_OK without queuing anything.
            DEInit();

            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Closes the port and drops the reference; the drawing and query methods use cs directly,
        /// so Init_Instance must run again before they are called.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            //----------------close serial port--------------------
            if (cs != null)
                cs.Close();
            cs = null;
        }

        /// <summary>
        /// Lists exactly the functions ExecuteFunction_Instance handles; every other function is
        /// reported as RET_FUNCUNKOWN.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.CLEARSCREEN:
                case Functions.WRITETEXTXY:
                case Functions.DELETETEXTXY:
                case Functions.WRITETEXTYTIME:
                case Functions.WRITECHARSET:
                case Functions.DEINIT:
                case Functions.SET_TEXTBG_COLOR:
                case Functions.SET_OBJBG_COLOR:
                case Functions.OSD_TOGGLE:
                case Functions.OSD_ONOFF:
                case Functions.OSD_SETPOS:
                case Functions.TOGGLE_ALL_TEXT_BW:
                case Functions.TOGGLE_ALL_TEXT_BGONOFF:
                case Functions.TOGGLE_ALL_TEXT_WB:
                case Functions.TOGGLE_ALL_TEXT_BGOFFON:
                case Functions.SET_APP_DISTANCE_UNIT:
                case Functions.WRITEMASK:
                    return ReturnCodes.RET_OK;
            }
            return ReturnCodes.RET_FUNCUNKOWN;
        }

        /// <summary>
        /// Dispatches a framework function to the private helpers and maps the generic arguments
        /// per function: for WRITETEXTXY i1 and i2 are X and Y, for the OSD functions i1 is the
        /// OSDObjects value, and for OSD_ONOFF any nonzero i2 means on.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.CLEARSCREEN:
                    // A positive i3 selects this class's parameterless ClearScreen, which also
                    // redraws objects; otherwise the ClearScreen(bool) overload is called with
                    // false.
                    if (i3 > 0) return ClearScreen();
                    else return ClearScreen(false);
                case Functions.WRITETEXTXY:
                    return WriteTextXY(i1, i2, i3, s, true);
                case Functions.DELETETEXTXY:
                    return DeleteTextXY(i1, i2, i3);
                case Functions.WRITETEXTYTIME:
                    return WriteTextYTime(i1, i2, s);
                case Functions.WRITEMASK:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                case Functions.WRITECHARSET:
                    // WriteCharset returns nothing, so this case always reports RET_OK.
                    WriteCharset();
                    return ReturnCodes.RET_OK;
                case Functions.DEINIT:
                    return DEInit();
                case Functions.OSD_TOGGLE:
                    return ObjectToggle((OSDObjects)i1);
                case Functions.OSD_ONOFF:
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));
                case Functions.OSD_SETPOS:
                    return ObjectSetPos((OSDObjects)i1, i2, i3);
                case Functions.SET_TEXTBG_COLOR:
                    return ToggleTextBackColor();
                case Functions.SET_OBJBG_COLOR:
                    return ToggleObjectBackColor();
                case Functions.TOGGLE_ALL_TEXT_BW:
                    return ToggleTextAllBW(true);
                case Functions.TOGGLE_ALL_TEXT_BGONOFF:
                    return ToggleTextAllBgOnOff(true);
                case Functions.TOGGLE_ALL_TEXT_WB:
                    return ToggleTextAllBW(false);
                case Functions.TOGGLE_ALL_TEXT_BGOFFON:
                    return ToggleTextAllBgOnOff(false);
                case Functions.SET_APP_DISTANCE_UNIT:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
            }
            return ReturnCodes.RET_FUNCUNKOWN;
        }

        /// <summary>
        /// The value offered depends on the mode: a main-distance instance accepts only
        /// VAL_DEFECTDISTANCE1 and a lateral one only VAL_LATERALDISTANCE. The other member of the
        /// pair gives RET_VALUEUNKOWN and any other value gives RET_FUNCUNKOWN.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.VAL_DEFECTDISTANCE1:
                    if (!m_IsLateralDevice) return ReturnCodes.RET_OK;
                    return ReturnCodes.RET_VALUEUNKOWN;
                case Values.VAL_LATERALDISTANCE:
                    if (m_IsLateralDevice) return ReturnCodes.RET_OK;
                    return ReturnCodes.RET_VALUEUNKOWN;
            }
            return ReturnCodes.RET_FUNCUNKOWN;
        }

        /// <summary>
        /// Same mode rule as CheckValue_Instance, applied to values written through
        /// SetValue_Instance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.VAL_DEFECTDISTANCE1:
                    if (!m_IsLateralDevice) return ReturnCodes.RET_OK;
                    return ReturnCodes.RET_VALUEUNKOWN;
                case Values.VAL_LATERALDISTANCE:
                    if (m_IsLateralDevice) return ReturnCodes.RET_OK;
                    return ReturnCodes.RET_VALUEUNKOWN;
            }
            return ReturnCodes.RET_FUNCUNKOWN;
        }

        /// <summary>
        /// Returns the one distance this instance holds. It is read under m_locker, so the value
        /// and its validity come from the same moment, and IsValid mirrors the connection flag. The
        /// non-matching distance kind and any other value return -999999 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.VAL_DEFECTDISTANCE1:
                        if (m_IsLateralDevice)
                        {
                            IsValid = false;
                            return -999999;
                        }
                        return m_valDistance;
                    case Values.VAL_LATERALDISTANCE:
                        if (!m_IsLateralDevice)
                        {
                            IsValid = false;
                            return -999999;
                        }
                        return m_valDistance;
                }
            }
            IsValid = false;
            return -999999;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Reports METER for every valueID.
            return MeasuringUnits.METER;
        }

        /// <summary>
        /// Forwards to SetDistance, which itself rejects the distance kind that does not match the
        /// instance mode.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.VAL_DEFECTDISTANCE1:
                    return SetDistance(value, false);
                case Values.VAL_LATERALDISTANCE:
                    return SetDistance(value, true);
            }
            return ReturnCodes.RET_FUNCUNKOWN;
        }

        /// <summary>
        /// SCREEN can only be switched or toggled, not positioned. Each distance object is
        /// supported only in its matching mode, and date, clock and VCR time are always supported.
        /// Objects not listed keep the defaults of a fresh ObjectTableEntry.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry entry = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case OSDObjects.SCREEN:
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = false;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;
                case OSDObjects.DEFECT_DIST_1_M:
                    if (m_IsLateralDevice)
                        break;
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = true;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;
                case OSDObjects.DATE:
                case OSDObjects.CLOCK:
                case OSDObjects.VCR_TIME:
                    entry.Supported = true;
                    entry.CanToggle = true;
                    entry.CanOnOff = true;
                    entry.CanPosition = true;
                    entry.CanToggleContent = false;
                    entry.CanFormat = false;
                    break;
                case OSDObjects.LATERAL_DIST_M:
                    if (m_IsLateralDevice)
                    {
                        entry.Supported = true;
                        entry.CanToggle = true;
                        entry.CanOnOff = true;
                        entry.CanPosition = true;
                        entry.CanToggleContent = false;
                        entry.CanFormat = false;
                    }
                    break;
            }
            return entry;
        }

        /// <summary>
        /// Width and height come from the constants and GET_SPECIAL_FEATURES returns 1; any other
        /// query returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.GETSWIDTH:
                    return cScreenWidth;
                case Functions.GETSHEIGHT:
                    return cScreenHeight;
                case Functions.GET_SPECIAL_FEATURES:
                    return 1;
            }
            return 0;
        }

        //---- atomic function: select font ----
        private void SelectFont(int FontNo)
        {
            // Font numbers outside 0 to 8 are ignored without sending anything; 3, for example,
            // queues ESC[3z.
            if ((FontNo >= 0) && (FontNo <= 8))
            {
                string txt = (char)ESC + "[" + FontNo.ToString() + "z";
                byte[] sendBytes = m_encoding.GetBytes(txt);
                cs.AddTelegramToQueue(sendBytes, 0, 0, 0, m_TelNo++);
            }
        }

        //---- atomic function: setting attributes ----
        void SetScreenAttrib(int attrib)
        {
            // Skipping repeated attributes keeps the queue short, but this only holds while every
            // attribute change goes through this method. Every caller holds m_lockerScreen, so the
            // attribute stays paired with the text queued after it.
            if (m_LastAttrib != attrib) // only change attribute if different than before
            {
                // The attribute is sent in decimal; 0x48, for example, goes out as ESC[72m.
                string txt = (char)ESC + "[" + attrib.ToString() + "m";
                byte[] sendBytes = m_encoding.GetBytes(txt);
                cs.AddTelegramToQueue(sendBytes, 0, 0, 0, m_TelNo++);
                m_LastAttrib = attrib; // store last attribute sent
            }
        }

        /// <summary>
        /// Redraws every enabled object; with a row number only the objects stored on that row are
        /// redrawn, and -1 means all rows. DrawObject itself skips disabled objects.
        /// </summary>
        void UpdateObjects(int line)
        {
            DrawObject(OSDObjects.DEFECT_DIST_1_M, line);
            DrawObject(OSDObjects.LATERAL_DIST_M, line);
            DrawObject(OSDObjects.DATE, line);
            DrawObject(OSDObjects.CLOCK, line);
            DrawObject(OSDObjects.VCR_TIME, line);
        }



        private ReturnCodes DEInit()
        {
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Both telegrams are queued under m_lockerScreen, so no drawing group from another thread
        /// lands between them.
        /// </summary>
        private ReturnCodes DEReset()
        {
            lock (m_lockerScreen)
            {
                string txt = (char)ESC + "[58;1v";    // wenn man ? am Ende des Textes schickt, dann geht der Datenabfluss nicht zurück auf das Interface.Der ABC - Auslöser kommt auch nicht mehr.
                byte[] sendBytes = m_encoding.GetBytes(txt);
                cs.AddTelegramToQueue(sendBytes, 0, 0, 0, m_TelNo++);
                txt = (char)ESC + "[1v";
                sendBytes = m_encoding.GetBytes(txt);
                cs.AddTelegramToQueue(sendBytes, 0, 0, 0, m_TelNo++);
            }

            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Queues the fixed clear sequence, then redraws all enabled objects so they reappear on
        /// the cleared screen; m_LastAttrib is left unchanged.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            byte[] sendBytes = { 27, 91, 50, 74 }; // Hex Code für Zeichen wird ins Byte Array geschrieben
            cs.AddTelegramToQueue(sendBytes, 0, 0, 74, m_TelNo++);
            UpdateObjects(-1);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Writes Text at the caller position as three consecutive telegrams (attribute, cursor,
        /// text) under m_lockerScreen, then redraws objects on the same row so they are repainted
        /// after the text. Example: X=5, Y=3 becomes cursor ESC[2;4H, with the row before the
        /// column.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            X = X + cScreenXOffset;
            Y = Y + cScreenYOffset;

            lock (m_lockerScreen) // lock is for sending all concurrent commands to this device at once
            {
                SetScreenAttrib(m_AttribTxt);

                string txt = (char)ESC + "[" + Y.ToString() + ";" + X.ToString() + "H";
                byte[] sendBytes = m_encoding.GetBytes(txt);
                cs.AddTelegramToQueue(sendBytes, 0, 0, 72, m_TelNo++);

                sendBytes = m_encoding.GetBytes(Text);
                cs.AddTelegramToQueue(sendBytes, 0, 0, 0, m_TelNo++);
            }

            // Y is already shifted here, like the rows stored for objects, so the row comparison
            // in DrawObject uses the same coordinates.
            UpdateObjects(Y);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Blanks Length characters by writing spaces with attribute 0x40, then restores the text
        /// attribute so later writes keep the configured one. Length 0 queues an empty text after
        /// the cursor move, and a negative Length makes the string constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            int oldAttribTxt = m_AttribTxt;
            m_AttribTxt = 0x40;
            WriteTextXY(X, Y, 0, new string(' ', Length), false); // this is for removing a single object, e.g. DistSat/DistMain
            m_AttribTxt = oldAttribTxt;

            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Inverts the object's current flag and lets ObjectOnOff apply it; an unknown object
        /// reaches ObjectOnOff with false and gets RET_INVVALUE.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bState;
            switch (obj)
            {
                case OSDObjects.SCREEN:
                    bState = !m_bStateScreen;
                    break;
                case OSDObjects.DEFECT_DIST_1_M:
                    bState = !m_bStateDistMain;
                    break;
                case OSDObjects.LATERAL_DIST_M:
                    bState = !m_bStateDistSat;
                    break;
                case OSDObjects.DATE:
                    bState = !m_bStateDate;
                    break;
                case OSDObjects.CLOCK:
                    bState = !m_bStateTime;
                    break;
                case OSDObjects.VCR_TIME:
                    bState = !m_bStateVCR;
                    break;
                default:
                    bState = false;
                    break;
            }
            return ObjectOnOff(obj, bState);
        }

        /// <summary>
        /// The flag is stored before drawing because DrawObject paints only enabled objects; the
        /// object is then drawn or blanked. SCREEN instead sends a switch sequence, ESC[28;1v for
        /// on and ESC[28;0v for off.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.SCREEN:
                    m_bStateScreen = bState;
                    string txt;
                    if (bState == false)
                        txt = (char)ESC + "[28;0v";
                    else
                        txt = (char)ESC + "[28;1v";
                    byte[] sendBytes = m_encoding.GetBytes(txt);
                    cs.AddTelegramToQueue(sendBytes, 0, 0, 0, m_TelNo++);
                    break;
                case OSDObjects.DEFECT_DIST_1_M:
                    m_bStateDistMain = bState;
                    if (bState) DrawObject(OSDObjects.DEFECT_DIST_1_M, -1);
                    else RemoveObject(OSDObjects.DEFECT_DIST_1_M);
                    break;
                case OSDObjects.LATERAL_DIST_M:
                    m_bStateDistSat = bState;
                    if (bState) DrawObject(OSDObjects.LATERAL_DIST_M, -1);
                    else RemoveObject(OSDObjects.LATERAL_DIST_M);
                    break;
                case OSDObjects.DATE:
                    m_bStateDate = bState;
                    if (bState) DrawObject(OSDObjects.DATE, -1);
                    else RemoveObject(OSDObjects.DATE);
                    break;
                case OSDObjects.CLOCK:
                    m_bStateTime = bState;
                    if (bState) DrawObject(OSDObjects.CLOCK, -1);
                    else RemoveObject(OSDObjects.CLOCK);
                    break;
                case OSDObjects.VCR_TIME:
                    m_bStateVCR = bState;
                    if (bState) DrawObject(OSDObjects.VCR_TIME, -1);
                    else RemoveObject(OSDObjects.VCR_TIME);
                    break;
                default:
                    return ReturnCodes.RET_INVVALUE;
            }
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Moves an object: it is blanked at its old position, the shifted position is stored, and
        /// DrawObject repaints it only if the object is enabled. Example: X=10, Y=2 is stored as
        /// column 9, row 1. SCREEN and unknown objects are ignored but still return RET_OK.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            X = X + cScreenXOffset;
            Y = Y + cScreenYOffset;

            switch (obj)
            {
                case OSDObjects.DEFECT_DIST_1_M:
                    RemoveObject(OSDObjects.DEFECT_DIST_1_M);
                    m_DistMainX = X;
                    m_DistMainY = Y;
                    DrawObject(OSDObjects.DEFECT_DIST_1_M, -1);
                    break;
                case OSDObjects.LATERAL_DIST_M:
                    RemoveObject(OSDObjects.LATERAL_DIST_M);
                    m_DistSatX = X;
                    m_DistSatY = Y;
                    DrawObject(OSDObjects.LATERAL_DIST_M, -1);
                    break;
                case OSDObjects.DATE:
                    RemoveObject(OSDObjects.DATE);
                    m_DateX = X;
                    m_DateY = Y;
                    DrawObject(OSDObjects.DATE, -1);
                    break;
                case OSDObjects.CLOCK:
                    RemoveObject(OSDObjects.CLOCK);
                    m_TimeX = X;
                    m_TimeY = Y;
                    DrawObject(OSDObjects.CLOCK, -1);
                    break;
                case OSDObjects.VCR_TIME:
                    RemoveObject(OSDObjects.VCR_TIME);
                    m_VCRX = X;
                    m_VCRY = Y;
                    DrawObject(OSDObjects.VCR_TIME, -1);
                    break;
            }

            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Steps the text attribute through the cycle 0x40, 0x48, 0x42, 0x4A, 0x44, 0x4C and back
        /// to 0x40; any other value restarts at 0x40. The result is saved to settings, and "12345"
        /// is written at position 1,1 with the new attribute.
        /// </summary>
        private ReturnCodes ToggleTextBackColor()
        {
            switch (m_AttribTxt)
            {
                case 0x40: m_AttribTxt = 0x48; break;
                case 0x48: m_AttribTxt = 0x42; break; //blue on black
                case 0x42: m_AttribTxt = 0x4A; break;
                case 0x4A: m_AttribTxt = 0x44; break; //red on black
                case 0x44: m_AttribTxt = 0x4C; break;
                case 0x4C: m_AttribTxt = 0x40; break; //black on white
                default: m_AttribTxt = 0x40; break;
            }
            Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_AttribTxt, m_DeviceInfo.InternalName);
            WriteTextXY(1, 1, 0, "12345", false);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Uses the same six-step cycle for the object attribute, saves it and redraws all enabled
        /// objects with it; text already on screen is not rewritten.
        /// </summary>
        private ReturnCodes ToggleObjectBackColor()
        {
            switch (m_AttribObj)
            {
                case 0x40: m_AttribObj = 0x48; break;
                case 0x48: m_AttribObj = 0x42; break;
                case 0x42: m_AttribObj = 0x4A; break;
                case 0x4A: m_AttribObj = 0x44; break;
                case 0x44: m_AttribObj = 0x4C; break;
                case 0x4C: m_AttribObj = 0x40; break;
                default: m_AttribObj = 0x40; break;
            }
            Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_AttribObj, m_DeviceInfo.InternalName);
            UpdateObjects(-1);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Alternates 0x40 and 0x48, and also 0x42 and 0x4A; 0x44 joins the second pair as 0x4A and
        /// 0x4C as 0x42. Example: 0x44 becomes 0x4A, and toggling again gives 0x42. With
        /// toggleObjects the object attribute is set equal to the text attribute and objects are
        /// redrawn.
        /// </summary>
        private ReturnCodes ToggleTextAllBW(bool toggleObjects)
        {
            switch (m_AttribTxt)
            {
                case 0x40: m_AttribTxt = 0x48; break;
                case 0x48: m_AttribTxt = 0x40; break;
                case 0x42: case 0x44: m_AttribTxt = 0x4A; break;
                case 0x4A: case 0x4C: m_AttribTxt = 0x42; break;
                default: m_AttribTxt = 0x40; break;
            }
            Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_AttribTxt, m_DeviceInfo.InternalName);

            if (toggleObjects)
            {
                m_AttribObj = m_AttribTxt;
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_AttribObj, m_DeviceInfo.InternalName);
                UpdateObjects(-1);
            }
            WriteTextXY(1, 1, 0, "12345", false);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Pairs 0x40 with 0x42 and 0x48 with 0x4A, while 0x44 maps to 0x40 and 0x4C to 0x48. The
        /// rest works as in ToggleTextAllBW, including the optional object update and the sample
        /// text at 1,1.
        /// </summary>
        private ReturnCodes ToggleTextAllBgOnOff(bool toggleObjects)
        {
            switch (m_AttribTxt)
            {
                case 0x40: m_AttribTxt = 0x42; break;
                case 0x48: m_AttribTxt = 0x4A; break;
                case 0x42: case 0x44: m_AttribTxt = 0x40; break;
                case 0x4A: case 0x4C: m_AttribTxt = 0x48; break;
                default: m_AttribTxt = 0x40; break;
            }
            Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_AttribTxt, m_DeviceInfo.InternalName);

            if (toggleObjects)
            {
                m_AttribObj = m_AttribTxt;
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_AttribObj, m_DeviceInfo.InternalName);
                UpdateObjects(-1);
            }
            WriteTextXY(1, 1, 0, "12345", false);
            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Sends a distance preset: the value is converted from application units, scaled by 10 and
        /// the divisor, truncated toward zero and sent with '&lt;' in place of a minus sign.
        /// Example: 12.345 with divisor 1 gives 123.45, which becomes 123 and is sent as
        /// ESC[101;123|; -5.5 gives -55, sent as &lt;55.
        /// </summary>
        private ReturnCodes SetDistance(Double newDistance, bool isSatDistance)
        {
            if (!m_HasDistance)
                return ReturnCodes.RET_FUNCUNKOWN;
            // && binds tighter than ||, so this rejects exactly the distance kind that does not
            // match the instance mode.
            if (isSatDistance && !m_IsLateralDevice || !isSatDistance && m_IsLateralDevice)
                return ReturnCodes.RET_FUNCUNKOWN;

            AdjustDistanceFromAppUnit(ref newDistance);
            int dist10 = (int)(newDistance * 10 * m_DivisorMainDistance); // prepare new Distance

            string strDist10 = dist10.ToString().Replace('-', '<');
            string cmd = (char)ESC + "[101;" + strDist10 + "|";
            byte[] sendbytes = m_encoding.GetBytes(cmd);
            cs.AddTelegramToQueue(sendbytes, 0, 0, 0, m_TelNo++);

            return ReturnCodes.RET_OK;
        }

        /// <summary>
        /// Paints one object at its stored position when its flag is set. Unless checkLine is -1,
        /// it does so only when the object's row equals checkLine; otherwise nothing is queued. The
        /// object attribute, cursor and text are queued together under m_lockerScreen.
        /// </summary>
        private void DrawObject(OSDObjects obj, int checkLine)
        {
            string escape = "";
            string txt = "";
            switch (obj)
            {
                case OSDObjects.DEFECT_DIST_1_M:
                    if (m_bStateDistMain)
                    {
                        if ((checkLine == -1) || (checkLine == m_DistMainY))
                        {
                            escape = (char)ESC + "[" + m_DistMainY.ToString() + ";" + m_DistMainX.ToString() + "H";
                            // The text is right-aligned in 6 characters with two decimals in the
                            // current culture, e.g. 3.5 becomes "  3.50"; an instance in lateral
                            // mode shows 0 here.
                            txt = string.Format("{0,6:0.00}", m_IsLateralDevice ? 0 : m_valDistance);
                        }
                    }
                    break;
                case OSDObjects.LATERAL_DIST_M:
                    if (m_bStateDistSat)
                    {
                        if ((checkLine == -1) || (checkLine == m_DistSatY))
                        {
                            escape = (char)ESC + "[" + m_DistSatY.ToString() + ";" + m_DistSatX.ToString() + "H";
                            txt = string.Format("{0,6:0.00}", m_IsLateralDevice ? m_valDistance : 0);
                        }
                    }
                    break;
                case OSDObjects.DATE:
                    if (m_bStateDate)
                    {
                        if ((checkLine == -1) || (checkLine == m_DateY))
                        {
                            escape = (char)ESC + "[" + m_DateY.ToString() + ";" + m_DateX.ToString() + "H";
                            // Date and clock texts follow the current culture's short date and
                            // time formats, so their length depends on the culture.
                            txt = DateTime.Now.ToShortDateString();
                        }
                    }
                    break;
                case OSDObjects.CLOCK:
                    if (m_bStateTime)
                    {
                        if ((checkLine == -1) || (checkLine == m_TimeY))
                        {
                            escape = (char)ESC + "[" + m_TimeY.ToString() + ";" + m_TimeX.ToString() + "H";
                            if (m_TimeHasSeconds)
                                txt = DateTime.Now.ToLongTimeString();
                            else
                                txt = DateTime.Now.ToShortTimeString();
                        }
                    }
                    break;
                case OSDObjects.VCR_TIME:
                    if (m_bStateVCR)
                    {
                        if ((checkLine == -1) || (checkLine == m_VCRY))
                        {
                            escape = (char)ESC + "[" + m_VCRY.ToString() + ";" + m_VCRX.ToString() + "H";
                            // The counter is taken as seconds, so 3725 becomes 01:02:05; hh shows
                            // only the hours component, so a counter of a day or more drops the
                            // days.
                            txt = TimeSpan.FromSeconds(m_LastVCRCounter).ToString(@"hh\:mm\:ss");
                        }
                    }
                    break;
            }
            if (escape.Length > 0)
            {
                lock (m_lockerScreen) // lock is for sending all concurrent commands to this device at once
                {
                    SetScreenAttrib(m_AttribObj);

                    byte[] sendbytes = m_encoding.GetBytes(escape);
                    cs.AddTelegramToQueue(sendbytes, 0, 0, 0, m_TelNo++);

                    sendbytes = m_encoding.GetBytes(txt);
                    cs.AddTelegramToQueue(sendbytes, 0, 0, 0, m_TelNo++);
                }
            }
        }

        /// <summary>
        /// Deletes the text space reserved for the specified object by writing spaces.
        /// </summary>
        /// <param name="obj">Object ID (eg. DATE, TIME, DIST_MAIN ...)</param>
        private void RemoveObject(OSDObjects obj)
        {
            // Blanks the object whatever its on/off flag, using a run of spaces as long as the
            // text DrawObject would write now; for the distances this is at least 6 characters and
            // grows with the value.
            string escape = "";
            string txt = "";
            switch (obj)
            {
                case OSDObjects.DEFECT_DIST_1_M:
                    escape = (char)ESC + "[" + m_DistMainY.ToString() + ";" + m_DistMainX.ToString() + "H";
                    txt = new string(' ', string.Format("{0,6:0.00}", m_valDistance).Length);
                    break;
                case OSDObjects.LATERAL_DIST_M:
                    escape = (char)ESC + "[" + m_DistSatY.ToString() + ";" + m_DistSatX.ToString() + "H";
                    txt = new string(' ', string.Format("{0,6:0.00}", m_valDistance).Length);
                    break;
                case OSDObjects.DATE:
                    escape = (char)ESC + "[" + m_DateY.ToString() + ";" + m_DateX.ToString() + "H";
                    txt = new string(' ', DateTime.Now.ToShortDateString().Length);
                    break;
                case OSDObjects.CLOCK:
                    escape = (char)ESC + "[" + m_TimeY.ToString() + ";" + m_TimeX.ToString() + "H";
                    if (m_TimeHasSeconds)
                        txt = new string(' ', DateTime.Now.ToLongTimeString().Length);
                    else
                        txt = new string(' ', DateTime.Now.ToShortTimeString().Length);
                    break;
                case OSDObjects.VCR_TIME:
                    escape = (char)ESC + "[" + m_VCRY.ToString() + ";" + m_VCRX.ToString() + "H";
                    // The blank width comes from formatting 99 seconds, which always gives 8
                    // characters in hh:mm:ss.
                    txt = new string(' ', TimeSpan.FromSeconds((double)99).ToString(@"hh\:mm\:ss").Length);
                    break;
            }
            if (escape.Length > 0)
            {
                lock (m_lockerScreen) // lock is for sending all concurrent commands to this device at once
                {
                    // This also updates m_LastAttrib, so the next text or object write sends its
                    // own attribute again.
                    SetScreenAttrib(0x40); // set black background!

                    byte[] sendbytes = m_encoding.GetBytes(escape);
                    cs.AddTelegramToQueue(sendbytes, 0, 0, 0, m_TelNo++);

                    sendbytes = m_encoding.GetBytes(txt);
                    cs.AddTelegramToQueue(sendbytes, 0, 0, 0, m_TelNo++);
                }
            }
        }



        /// <summary>
        /// Called repeatedly with the current tick count; each call may queue a distance query,
        /// redraw the clock and redraw the VCR time. Exceptions are logged and swallowed, so one
        /// failing pass does not stop later calls.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Comparing the difference rather than the raw values keeps the 300 ms schedule
                // working when TickCount wraps from int.MaxValue to negative values.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // The redraw shows the last parsed distance; the reply to the query queued
                    // below updates m_valDistance and appears at the next redraw, 300 ms later.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    if (!m_IsLateralDevice)
                        DrawObject(OSDObjects.DEFECT_DIST_1_M, -1);
                    else
                        DrawObject(OSDObjects.LATERAL_DIST_M, -1);
                    if (m_HasDistance)
                    {
                        string cmd = (char)ESC + "[100|"; //Distance
                        byte[] sendbytes = m_encoding.GetBytes(cmd);
                        // cs_evByteArrived parses a reply as a distance only when m_LastTelIDSent
                        // equals 0x7c, the value queued here.
                        cs.AddTelegramToQueue(sendbytes, 0, cTimeoutResponse, 0x7c, m_TelNo++);
                    }
                    else
                    {
                        // Without distance support no query is sent, so no reply would ever set
                        // the flag; the instance is declared connected here instead.
                        m_ConnectionFlag = true;
                    }
                }

                //--------- handle clock task ---------
                int CurrentTimeSec = TickCount / 1000;
                // TickCount / 1000 changes once per second, which limits clock redraws to one per
                // second.
                if (m_LastTimeTick != CurrentTimeSec)
                {
                    DateTime ActTime = DateTime.Now;
                    if (m_LastTimeSecond != ActTime.Second)
                    {
                        DrawObject(OSDObjects.CLOCK, -1);
                    }
                    m_LastTimeTick = CurrentTimeSec; //next check in 1s
                }

                bool boolVCRIsPlaying;
                // The counter is read from the shared communication object on every pass, but it
                // is drawn only when it changed, and DrawObject still skips it while VCR time is
                // off.
                double valVCRCounter = m_ValvaRiaCOMM.GetValue(Values.VAL_VCR_COUNTER, out boolVCRIsPlaying);
                if (m_LastVCRCounter != valVCRCounter)
                {
                    m_LastVCRCounter = valVCRCounter;
                    DrawObject(OSDObjects.VCR_TIME, -1);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.COM, CLASS_NAME, "BackgroundTask", "", ex);
            }

        }


        /// <summary>
        /// Counts the timeout, marks the link lost under m_locker so GetValue_Instance reports
        /// IsValid false, and drops any partly received line.
        /// </summary>
        void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecDataIndex = 0;
        }




        /// <summary>
        /// Records which telegram went out last, so the next reply line can be matched to it, and
        /// restarts the response timer. A configured delay sleeps inside this handler, holding up
        /// the thread that raised the event.
        /// </summary>
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_LastTelIDSent = TelegramID;
            m_ResponseTimer.Restart();
            if (m_DelayAfterSentData > 0) Thread.Sleep(m_DelayAfterSentData);
        }

        /// <summary>
        /// Builds reply lines byte by byte: printable bytes 0x20–0x7F are stored, line feed 0x0A
        /// ends the line, and all other bytes are dropped. Any complete line counts as a response
        /// and sets the connection flag and cs.ResponseFound, but only a line after the 0x7c query
        /// is parsed.
        /// </summary>
        void cs_evByteArrived(byte bin)
        {
            if (bin == 0x0a)
            {
                lock (m_locker)
                {
                    switch (m_LastTelIDSent)
                    {
                        case 0x7c:
                            string sRec = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
                            // Double.TryParse uses the current culture, so any decimal separator
                            // in the device text must match it. Example: "1234" with divisor 1
                            // gives 1234 / 10 = 123.4 before conversion to application units.
                            if (Double.TryParse(sRec, out m_valDistance))
                            {
                                // Dividing by 10 × divisor undoes the scaling that SetDistance
                                // applies when sending.
                                m_valDistance /= 10 * m_DivisorMainDistance;
                                AdjustDistanceToAppUnit(ref m_valDistance);
                            }
                            else
                            {
                                // On a parse failure the distance drops to 0 and the raw text is
                                // logged, but the line still counts as a response below.
                                m_valDistance = 0;
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.RETCODE, clsCore.enmClassTypes.COM, CLASS_NAME, "DecodeData", "Distance string is not parsable: " + sRec);
                            }
                            break;
                    }
                    m_ConnectionFlag = true;
                    cs.ResponseFound = true;
                    m_RecDataIndex = 0; //prepare buffer for next data
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VIDEO, clsCore.enmClassTypes.COM, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_LastTelIDSent.ToString("X"));
                }
                if (m_DelayAfterSentData > 0) Thread.Sleep(m_DelayAfterSentData);
            }
            else
            {
                if ((bin >= 0x20) && (bin <= 0x7f))
                    m_RecData[m_RecDataIndex++] = bin;
                // After the 41st stored character the index wraps to 0, so a longer line keeps
                // only the characters received after the last wrap.
                if (m_RecDataIndex > 40) m_RecDataIndex = 0;
            }
        }

    }
}
