/*
 * Drives an on-screen-display device over a serial port at 38400 baud using framed binary
 * telegrams: STX, command byte, group byte, a 16-bit little-endian data length, the data, then
 * ETX. Host requests arrive through the base-class override methods, which build telegrams and
 * queue them on the clsSerial object created in Init_Instance. BackgroundTask_Instance queues
 * periodic polls for two distances and the inclination, and polls for the version string until it
 * arrives. Replies come back one byte at a time in cs_evByteArrived, a state machine that stores
 * decoded values under m_locker for GetValue_Instance to read. An ACK byte or a complete frame
 * sets the connection flag and a serial timeout clears it; that flag marks read values valid and
 * gates the satellite-distance and inclination polls.
 */
using System;
using System.IO.Ports;

using TORLATIX.Core;
using WCVI = ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Holds the last values decoded from the device, a cache of which OSD objects were last
    /// switched on or off, and the receive parser's state. All device traffic goes through the
    /// inherited cs serial object, which Init_Instance must create before any command or background
    /// call uses it.
    /// </summary>
    class Device_KWHDC_01 : DeviceBase
    {
        //--------------------------------------------------------------------------------------------------------------------
        #region -- constants ---
        //--------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// |ClassName
        /// </summary>
        const string CLASS_NAME = "Device_KWHDC_01";

        //Zeichensatz

        /// <summary>
        /// |screen width
        /// </summary>
        const int cScreenWidth = 27;
        
        /// <summary>
        /// |screen height
        /// </summary>
        const int cScreenHeight = 15;

        /// <summary>
        /// |X offset for text position
        /// </summary>
        const int cScreenXOffset = -1;

        /// <summary>
        /// |Y offset for text position
        /// </summary>
        const int cScreenYOffset = -1;

        //--------------------------------------------------------------------------------------------------------------------
        const int cTimeoutACK = 500;
        /// <summary>
        /// Both timeouts are passed to the serial queue. Command telegrams pass cTimeoutACK
        /// followed by zero, and polls pass zero followed by cTimeoutResponse, so each telegram
        /// carries only one of the two timeouts.
        /// </summary>
        const int cTimeoutResponse = 500;
        const int cRetryCnt = 3;
        //--------------------------------------------------------------------------------------------------------------------
        const byte STX = 0x02;
        /// <summary>
        /// Every framed telegram built here opens with STX and closes with ETX; the parser treats a
        /// lone ACK or NACK byte between frames as the device's answer to a command.
        /// </summary>
        const byte ETX = 0x03;
        const byte ACK = 0x06;
        const byte NACK = 0x15;
        //--------------------------------------------------------------------------------------------------------------------
        const int cDistMainQueryTime = 250;
        /// <summary>
        /// Poll intervals, added to the current tick count to get the next due tick in
        /// BackgroundTask_Instance. The version poll repeats only while no version string has been
        /// received.
        /// </summary>
        const int cDistSatQueryTime = 250;
        const int cInclinationQueryTime = 250;
        const int cVersionQueryTime = 500;
        #endregion
        //--------------------------------------------------------------------------------------------------------------------
        #region -- variables ---
        //--------------------------------------------------------------------------------------------------------------------
        readonly object m_locker = new object();
        //--------------------------------------------------------------------------------------------------------------------
        int m_TelNo = 0;

        //Response
        byte[] m_RecData = new byte[120];
        /// <summary>
        /// State of the byte parser in cs_evByteArrived: 0 waits for STX, states 1 to 4 read the
        /// command, the group and the two length bytes, 5 fills m_RecData, and 6 expects ETX. The
        /// 120 bytes of m_RecData are the largest data length accepted.
        /// </summary>
        int m_RecState = 0;
        int m_RecCmd = 0;
        int m_RecGrp = 0;
        int m_RecDataLen = 0;
        int m_RecIndex = 0;
        /// <summary>
        /// Restarted each time a telegram has been sent, so the optional debug log in parser state
        /// 6 shows the milliseconds between the last send and the end of a reply.
        /// </summary>
        System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();

        //Data
        double m_valDistanceMain = 0;
        /// <summary>
        /// Distances are kept already converted to the application unit; the inclination is kept
        /// both in percent and as the raw degrees the device sends.
        /// </summary>
        double m_valDistanceSat = 0;
        double m_valInclination = 0;
        double m_valInclination_dev = 0;
        //Versions Info
        string m_VersionInfo = "";

        //Timer
        int m_GetDistMainTimer = 0;
        /// <summary>
        /// Each timer holds the tick at which its poll is next due; all of them start at zero.
        /// </summary>
        int m_GetDistSatTimer = 0;
        int m_GetInclinationLTimer = 0;
        int m_GetVersionTimer = 0;

        //Status
        bool m_StateScreen = true;
        /// <summary>
        /// Last on/off state sent for each OSD object, used by ObjectToggle to pick the opposite.
        /// It reflects only telegrams queued by this class, not a state read back from the device.
        /// The screen starts as on and every other object as off.
        /// </summary>
        bool m_StateDistMain = false;
        bool m_StateDistSat = false;
        bool m_StateInclination = false;
        bool m_StateDate = false;
        bool m_StateTime = false;
        bool m_StateStatusline1 = false;
        bool m_StateViewDirection = false;
        bool m_StatePanAngle = false;
        //--------------------------------------------------------------------------------------------------------------------
        bool m_LoggingBK = false;
        //--------------------------------------------------------------------------------------------------------------------
        int m_TextColor = 0;
        /// <summary>
        /// Flags for the two background-colour toggles; each call flips its flag and picks the byte
        /// that goes with the new value.
        /// </summary>
        int m_StatusColor = 0;
        //--------------------------------------------------------------------------------------------------------------------
        byte[] bb = new byte[4];
        #endregion
        //--------------------------------------------------------------------------------------------------------------------
        #region -- Base class functions ---
        //--------------------------------------------------------------------------------------------------------------------
        //Pre init the instance
        internal override WCVI.ReturnCodes PreInit_Instance()
        {
            //DebugFlag
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            //Distance unit
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            // Only the logging flag and the device distance unit are set here; the serial port is
            // opened later, in Init_Instance.
            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Init the instance
        internal override WCVI.ReturnCodes Init_Instance()
        {
            //Clean up
            if (cs != null)
            {
                // An existing port is shut down first, so a repeated Init starts from a fresh
                // clsSerial object.
                Shutdown();
            }

            //Create serial port whis COM and 38400 baud
            cs = new clsSerial();

            // 38400 baud, 8 data bits, no parity, one stop bit, no handshake. On failure the
            // method returns before any handler is attached, leaving cs set but without event
            // handlers.
            if (cs.Init(m_DeviceInfo.Port, 38400, Parity.None, 8, StopBits.One, Handshake.None, CLASS_NAME, 3) == false)
            {
                return WCVI.ReturnCodes.DeviceNotReady;
            }
            // Queue limit for the serial object. Each background cycle adds up to four polls, and
            // each command adds one or two telegrams.
            cs.MaxQueuedTelegrams = 100;

            //Register callback functions
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            // These three handlers form the receive side: received bytes feed the parser, a sent
            // telegram restarts the response stopwatch, and a timeout clears the connection flag
            // and resets the parser.
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            //DeInit
            DEInit();

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Shutdown the instance
        internal override void Shutdown_Instance()
        {
            if(cs != null)
            {
                // With the port closed and the reference dropped, Init_Instance must run again
                // before any command or background call uses cs.
                cs.Close();
            }

            cs = null;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //checks if the functionID is supported. Must return "OK" when supported, otherwise "not supported".
        internal override WCVI.ReturnCodes CheckFunction_Instance(WCVI.Functions functionID)
        {
            // Lists the same fifteen functions that ExecuteFunction_Instance dispatches, so the
            // two switches have to be kept in step.
            switch (functionID)
            {
                case WCVI.Functions.ClearScreen:
                case WCVI.Functions.WriteText:
                case WCVI.Functions.DeleteTextXY:
                case WCVI.Functions.WriteTextYTime:
                case WCVI.Functions.WriteOSDStatusLineText:
                case WCVI.Functions.Mask:
                case WCVI.Functions.ToggleTextbgColor:
                case WCVI.Functions.ToggleStatusbgColor:
                case WCVI.Functions.ShowIDText:
                case WCVI.Functions.Deinit:
                case WCVI.Functions.OSDObjectOnOff:
                case WCVI.Functions.OSDObjectToggle:
                case WCVI.Functions.OSDObjectSetPos:
                case WCVI.Functions.SetDistanceUnit:
                case WCVI.Functions.SetDateAndTime:
                    return WCVI.ReturnCodes.OK;
            }

            return WCVI.ReturnCodes.NotSupported;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //executes the specific function
        internal override WCVI.ReturnCodes ExecuteFunction_Instance(WCVI.Functions functionID, int i1, int i2, int i3, string s)
        {
            // The three ints and the string carry different arguments for each function. For
            // example, WriteText passes column, row and i3 as colour, and OSDObjectOnOff treats
            // any nonzero i2 as on.
            switch (functionID)
            {
                case WCVI.Functions.ClearScreen:
                    // A positive i3 sends the clear telegram directly through the parameterless
                    // overload; zero or a negative value goes through ClearScreen(false) instead.
                    if (i3 > 0)
                    {
                        return ClearScreen();
                    }
                    return ClearScreen(false);

                case WCVI.Functions.WriteText:
                    return WriteTextXY(i1, i2, i3, s, true);

                case WCVI.Functions.DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case WCVI.Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case WCVI.Functions.Mask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case WCVI.Functions.WriteOSDStatusLineText:
                    // The status line gets s as its text, i1 as its alignment (-1 left, 1 right, 2
                    // centred) and i2 as its row byte.
                    return WriteOSDStatusLine(s, i1, i2);

                case WCVI.Functions.ToggleStatusbgColor:
                    return ToggleStatusBgColor();

                case WCVI.Functions.ToggleTextbgColor:
                    return ToggleTextBgColor();

                case WCVI.Functions.ShowIDText:
                    return ShowIDText();

                case WCVI.Functions.Deinit:
                    return DEInit();

                case WCVI.Functions.OSDObjectToggle:
                    return ObjectToggle((WCVI.OSDObjects)i1);

                case WCVI.Functions.OSDObjectOnOff:
                    return ObjectOnOff((WCVI.OSDObjects)i1, i2 != 0);

                case WCVI.Functions.OSDObjectSetPos:
                    return ObjectSetPos((WCVI.OSDObjects)i1, i2, i3);

                case WCVI.Functions.SetDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                case WCVI.Functions.SetDateAndTime:
                    return SetDateAndTime();
            }

            return WCVI.ReturnCodes.NotSupported;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //checks if the valueID is supported. Must return "OK" when supported, otherwise "not supported".
        internal override WCVI.ReturnCodes CheckValue_Instance(WCVI.Values valueID)
        {
            // Inclination and InclinationRAW both come from the same 0xfb reply: one in percent,
            // the other in degrees.
            switch (valueID)
            {
                case WCVI.Values.DistanceMain:
                case WCVI.Values.DistanceSat:
                case WCVI.Values.Inclination:
                case WCVI.Values.InclinationRAW:
                    return WCVI.ReturnCodes.OK;
            }

            return WCVI.ReturnCodes.NotSupported;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //checks if the valueID(for set) is supported. Must return "OK" when supported, otherwise "not supported".
        internal override WCVI.ReturnCodes CheckValueSet_Instance(WCVI.Values valueID)
        {
            // Only the two distances can be written; the inclination is read-only.
            switch (valueID)
            {
                case WCVI.Values.DistanceMain:
                case WCVI.Values.DistanceSat:
                    return WCVI.ReturnCodes.OK;
            }

            return WCVI.ReturnCodes.NotSupported;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //get a value
        internal override double GetValue_Instance(WCVI.Values valueID, out bool IsValid)
        {
            double d;

            // Reading under m_locker keeps the value and the validity flag consistent with a reply
            // that the serial event may be decoding concurrently.
            lock (m_locker)
            {
                // Validity reflects the connection state, not the age of the value. After a
                // timeout every known value reads as invalid, and after the next ACK or complete
                // frame the last stored numbers count as valid again.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case WCVI.Values.DistanceMain:
                        d = m_valDistanceMain;
                        break;

                    case WCVI.Values.DistanceSat:
                        d = m_valDistanceSat;
                        break;

                    case WCVI.Values.Inclination:
                        d = m_valInclination;
                        break;

                    case WCVI.Values.InclinationRAW:
                        d = m_valInclination_dev;
                        break;

                    default:
                        // Unknown ids return -999999 and force IsValid to false regardless of the
                        // connection.
                        d = -999999d;
                        IsValid = false;
                        break;
                }
            }
            return d;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //get a value unit
        internal override WCVI.MeasuringUnits GetValueUnit_Instance(WCVI.Values valueID)
        {
            switch (valueID)
            {
                // Only the raw inclination declares a unit (degrees); the percent inclination and
                // the distances report NotSet.
                case WCVI.Values.InclinationRAW:
                    return WCVI.MeasuringUnits.degree;

                default:
                    return WCVI.MeasuringUnits.NotSet;
            }
        }
        //--------------------------------------------------------------------------------------------------------------------
        //set a value
        internal override WCVI.ReturnCodes SetValue_Instance(WCVI.Values valueID, double value)
        {
            switch (valueID)
            {
                case WCVI.Values.DistanceMain:
                    // The bool selects the satellite distance; SetDistance turns it into command
                    // byte 0x30 or 0x36.
                    return SetDistance(value, false);

                case WCVI.Values.DistanceSat:
                    return SetDistance(value, true);

                default:
                    return WCVI.ReturnCodes.NotSupported;
            }
        }
        //--------------------------------------------------------------------------------------------------------------------
        //check if object is supported. Returns a object table entry defining the OSD object base properties
        internal override WCVI.ObjectTableEntry CheckObject_Instance(WCVI.OSDObjects objectID)
        {
            // Objects not named below keep the defaults of the ObjectTableEntry constructor.
            WCVI.ObjectTableEntry ote = new WCVI.ObjectTableEntry(objectID);

            switch (objectID)
            {
                // Instrument and Statusline1 can be switched but not moved, which matches
                // ObjectSetPos rejecting both with OSDCannotMove.
                case WCVI.OSDObjects.Instrument:
                case WCVI.OSDObjects.Statusline1:
                    ote.Supported = true;
                    ote.CanToggle = true;
                    ote.CanOnOff = true;
                    ote.CanPosition = false;
                    ote.CanToggleContent = false;
                    ote.CanFormat = false;
                    break;

                case WCVI.OSDObjects.DistanceX:
                case WCVI.OSDObjects.DistanceRefX:
                case WCVI.OSDObjects.Inclination:
                case WCVI.OSDObjects.Date:
                case WCVI.OSDObjects.Time:
                case WCVI.OSDObjects.ViewDirection:
                case WCVI.OSDObjects.PanAngle:
                    ote.Supported = true;
                    ote.CanToggle = true;
                    ote.CanOnOff = true;
                    ote.CanPosition = true;
                    ote.CanToggleContent = false;
                    ote.CanFormat = false;
                    break;
            }
            return ote;
        }
        //--------------------------------------------------------------------------------------------------------------------
        // queryies specific feature
        internal override int QueryFeature_Instance(WCVI.Functions functionID, int i1)
        {
            // Reports the 27 by 15 character grid that WriteOSDStatusLine also uses for its
            // padding; every other feature id returns 0.
            switch (functionID)
            {
                case WCVI.Functions.ScreenWidth:
                    return cScreenWidth;

                case WCVI.Functions.ScreenHeight:
                    return cScreenHeight;

                case WCVI.Functions.MaxVertMeasBlockSize:
                    return 1;
            }
            return 0;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //query the device version
        internal override string GetDeviceID()
        {
            // Empty until the device answers the version poll; BackgroundTask_Instance keeps
            // polling while the string is empty.
            return m_VersionInfo;
        }
        #endregion
        //--------------------------------------------------------------------------------------------------------------------
        #region -- command functions ---
        //--------------------------------------------------------------------------------------------------------------------
        private WCVI.ReturnCodes DEInit()
        {
            // Has nothing to undo on this device and only reports OK; Init_Instance also calls it
            // at the end of setup.
            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        private WCVI.ReturnCodes ShowIDText()
        {
            // Clears the screen, then writes the version string at column 1, row 2, which the
            // offsets turn into device position 0,1. If the version reply has not arrived yet,
            // this writes an empty text.
            ClearScreen();
            WriteTextXY(1, 2, 0, m_VersionInfo, false);
            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //clear osd screen
        private WCVI.ReturnCodes ClearScreen()
        {
            // Six-byte telegram with no data: STX, command, group 0x00, length 0 as two bytes,
            // ETX. The telegram id 0x88 equals group times 256 plus command, the pattern that
            // every framed telegram in this class follows.
            byte[] d = new byte[6] { STX, 0x88, 0x00, 0, 0, ETX };

            // m_TelNo is post-incremented for every queued telegram, giving each one a running
            // number.
            cs.AddTelegramToQueue(d, cTimeoutACK, 0, 0x88, m_TelNo++);

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //write the text to the position x,y
        private WCVI.ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            //Coordinate correction

            X += cScreenXOffset;
            // The host counts from 1 and the device from 0. With offsets of -1, X=1, Y=2 becomes
            // 0,1, and negative results are clamped to 0, so X=0 also lands on column 0.
            Y += cScreenYOffset;

            if (X < 0) X = 0;
            if (Y < 0) Y = 0;

            // Cursor telegram with a two-byte payload (length bytes 0x02, 0x00) holding X and Y;
            // the byte casts keep only the low eight bits. The text follows as a separate raw
            // telegram without STX/ETX framing, with both timeouts zero and id 0xeeee. The two are
            // queued back to back so the text lands at the cursor just set.
            byte[] b = new byte[8] { STX, 0x62, 0x02, 0x02, 0, (byte)X, (byte)Y, ETX };

            //Set Cursorposistion
            cs.AddTelegramToQueue(b, cTimeoutACK, 0, 0x262, m_TelNo++);

            //Text
            byte[] m = m_encoding.GetBytes(Text);

            //Print Text, no ACK
            cs.AddTelegramToQueue(m, 0, 0, 0xeeee, m_TelNo++);

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //delete the specified area
        private WCVI.ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Overwrites Length characters with spaces at X,Y through the same path as
            // WriteTextXY. A Length of 0 sends an empty text after the cursor telegram, and a
            // negative Length makes new string throw.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Schreibt die Statuszeile am unteren Bildschirmrand
        private WCVI.ReturnCodes WriteOSDStatusLine(string Text, int Alignment, int Y)
        {
            //Cut the text to amount of characters of the OSD screen
            if (Text.Length > cScreenWidth) Text = Text.Substring(0, cScreenWidth);

            //Align the text
            switch (Alignment)
            {
                // Text longer than 27 characters was cut above, so the padding counts below are
                // never negative. Alignment -1, and any value without a case, leaves the text
                // left-aligned. Centring puts the odd space at the end: "ABC" gets (27-3)/2 = 12
                // leading spaces and, after padding, 12 trailing ones.
                case -1:
                    //left aligned text
                    break;

                // Right alignment pads on the left up to 27 characters, so "ABC" gets 24 leading
                // spaces.
                case 1:
                    //right aligned text
                    Text = new string(' ', (cScreenWidth - Text.Length)) + Text;
                    break;

                //Center
                case 2:
                    //center aligned
                    Text = new string(' ', (cScreenWidth - Text.Length) / 2) + Text;
                    break;
            }
            //Fill the text until the max  amount of characters
            if (Text.Length < cScreenWidth) Text += new string(' ', (cScreenWidth - Text.Length));

            // The length byte counts the row byte plus the encoded text, so a 27-byte text gives a
            // length of 28. The byte count is used rather than the character count because the
            // encoding decides how many bytes each character takes.
            int i = m_encoding.GetByteCount(Text);

            // Header of STX, 0x90, group 0x02, length low byte and a high byte of 0, then Y as the
            // first data byte; Utils.ToByteArray appends the encoded text and the closing ETX.
            byte[] pkt2 = new byte[] { STX, 0x90, 0x02, (byte)(i + 1), 0, (byte)Y };
            byte[] pkt6 = new byte[] { ETX };
            byte[] m = Utils.ToByteArray(pkt2, Text, pkt6, m_encoding);

            //Set Statusline
            cs.AddTelegramToQueue(m, cTimeoutACK, 0, 0x290, m_TelNo++);

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //switch between white and dark textbackground, the letter color is inverting as well
        private WCVI.ReturnCodes ToggleTextBgColor()
        {
            //toggle
            byte w;
            // The first call sends 0x10 and sets the flag to 1; later calls alternate between 0x11
            // and 0x10. The value travels as the single data byte of a one-byte payload under
            // command 0x92.
            if (m_TextColor == 0)
            {   //0=weiß
                m_TextColor = 1;
                w = 0x10;
            }
            else
            {   //1=dunkel
                m_TextColor = 0;
                w = 0x11;
            }

            byte[] d = new byte[7] { STX, 0x92, 0x02, 0x01, 0, w, ETX };

            //Command
            cs.AddTelegramToQueue(d, cTimeoutACK, 0, 0x292, m_TelNo++);

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //switch between white and dark textbackground, the letter color is inverting as well
        private WCVI.ReturnCodes ToggleStatusBgColor()
        {
            //toggle
            byte w;
            // Here the toggled value is the command byte itself (0xa0 first, then 0xa1) with no
            // payload. The telegram id is that same byte because the group is 0x00.
            if (m_StatusColor == 0)
            {   //0=weiß
                m_StatusColor = 1;
                w = 0xa0;
            }
            else
            {   //1=dunkel
                m_StatusColor = 0;
                w = 0xa1;
            }

            byte[] d = new byte[6] { STX, w, 0x00, 0, 0, ETX };

            //Command
            cs.AddTelegramToQueue(d, cTimeoutACK, 0, w, m_TelNo++);

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Toggle state for the specified object
        private WCVI.ReturnCodes ObjectToggle(WCVI.OSDObjects obj)
        {
            bool bState;
            switch (obj)
            {
                // Each case negates the cached state. Because the cache starts with the screen on,
                // the first toggle of Instrument switches it off, while the first toggle of any
                // other object switches it on.
                case WCVI.OSDObjects.Instrument: bState = !m_StateScreen; break;
                case WCVI.OSDObjects.DistanceX: bState = !m_StateDistMain; break;
                case WCVI.OSDObjects.DistanceRefX: bState = !m_StateDistSat; break;
                case WCVI.OSDObjects.Inclination: bState = !m_StateInclination; break;
                case WCVI.OSDObjects.Date: bState = !m_StateDate; break;
                case WCVI.OSDObjects.Time: bState = !m_StateTime; break;
                case WCVI.OSDObjects.Statusline1: bState = !m_StateStatusline1; break;
                case WCVI.OSDObjects.ViewDirection: bState = !m_StateViewDirection; break;
                case WCVI.OSDObjects.PanAngle: bState = !m_StatePanAngle; break;
                // Unlisted objects fall through to ObjectOnOff, which rejects them with
                // OSDCannotToggle.
                default: bState = false; break;
            }

            return ObjectOnOff(obj, bState);
        }
        //--------------------------------------------------------------------------------------------------------------------
        //On/Off the specified object/layer
        private WCVI.ReturnCodes ObjectOnOff(WCVI.OSDObjects obj, bool bState)
        {
            byte b = 0;
            // Each object has a pair of command bytes, the first for on and the second for off.
            // The cache is updated before the telegram is queued, so it follows what was
            // requested, not what the device confirmed.
            switch (obj)
            {
                case WCVI.OSDObjects.Instrument: b = (bState) ? (byte)0x80 : (byte)0x81; m_StateScreen = bState; break;
                case WCVI.OSDObjects.DistanceX: b = (bState) ? (byte)0x30 : (byte)0x31; m_StateDistMain = bState; break;
                case WCVI.OSDObjects.DistanceRefX: b = (bState) ? (byte)0x36 : (byte)0x37; m_StateDistSat = bState; break;
                case WCVI.OSDObjects.Inclination: b = (bState) ? (byte)0xfc : (byte)0xfd; m_StateInclination = bState; break;
                case WCVI.OSDObjects.Date: b = (bState) ? (byte)0x40 : (byte)0x41; m_StateDate = bState; break;
                case WCVI.OSDObjects.Time: b = (bState) ? (byte)0x50 : (byte)0x51; m_StateTime = bState; break;
                case WCVI.OSDObjects.Statusline1: b = (bState) ? (byte)0x90 : (byte)0x91; m_StateStatusline1 = bState; break;
                case WCVI.OSDObjects.ViewDirection: b = (bState) ? (byte)0xf3 : (byte)0xf4; m_StateViewDirection = bState; break;
                case WCVI.OSDObjects.PanAngle: b = (bState) ? (byte)0xf0 : (byte)0xf1; m_StatePanAngle = bState; break;
                default: return WCVI.ReturnCodes.OSDCannotToggle;
            }

            //Paket
            byte[] d = new byte[6] { STX, b, 0x00, 0, 0, ETX };

            //Command senden
            if (b != 0)
            {
                // Framed like ClearScreen: no payload, group 0x00, and a telegram id equal to the
                // command byte.
                cs.AddTelegramToQueue(d, cTimeoutACK, 0, b, m_TelNo++);
            }
            else
            {
                return WCVI.ReturnCodes.OSDCannotToggle;
            }

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Set the object position
        private WCVI.ReturnCodes ObjectSetPos(WCVI.OSDObjects obj, int X, int Y)
        {
            byte b = 0;

            //Coordinate correction
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Instrument and Statusline1 have no position command and fall through to
            // OSDCannotMove, as CheckObject_Instance declares.
            switch (obj)
            {
                case WCVI.OSDObjects.DistanceX: b = 0x32; break;
                case WCVI.OSDObjects.DistanceRefX: b = 0x38; break;
                case WCVI.OSDObjects.Inclination: b = 0xfc; break;
                case WCVI.OSDObjects.Date: b = 0x42; break;
                case WCVI.OSDObjects.Time: b = 0x52; break;
                case WCVI.OSDObjects.ViewDirection: b = 0xf3; break;
                case WCVI.OSDObjects.PanAngle: b = 0xf0; break;
                default: return WCVI.ReturnCodes.OSDCannotMove;
            }
            {
                // Same layout as the cursor telegram: group 0x02, a two-byte length of 2, then X
                // and Y. Inclination, ViewDirection and PanAngle share their command byte with the
                // on command in ObjectOnOff; the group byte 0x02 and the payload are what differ.
                byte[] m = new byte[8] { STX, b, 0x02, 0x02, 0, (byte)X, (byte)Y, ETX };

                //Set Position
                if (b != 0)
                {
                    // Adding 512 puts group 0x02 into the high byte of the id, so Date's 0x42
                    // gives id 0x242.
                    cs.AddTelegramToQueue(m, cTimeoutACK, 0, (b + 512), m_TelNo++);
                }
                else
                {
                    return WCVI.ReturnCodes.OSDCannotMove;
                }
            }
            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //set distance
        private WCVI.ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // The value is passed through AdjustDistanceFromAppUnit, the counterpart of the
            // conversion applied to received distances, with the device unit fixed to meter in
            // PreInit_Instance.
            AdjustDistanceFromAppUnit(ref newDistance);

            // The double is narrowed to a 32-bit float, and its bytes are sent in the reverse of
            // BitConverter's order, matching the reversal done when replies are decoded. On a
            // little-endian machine this sends the float most significant byte first.
            byte[] bt = BitConverter.GetBytes((float)newDistance);

            // 0x30 and 0x36 are also the poll command bytes for the main and satellite distances.
            // Group 0x02 with a four-byte payload marks this telegram as a write, and its id is
            // the command plus 512.
            byte ob = (isSatDistance ? (byte)0x36 : (byte)0x30);

            byte[] d = new byte[10] { STX, ob, 0x02, 0x04, 0x00, bt[3], bt[2], bt[1], bt[0], ETX };

            cs.AddTelegramToQueue(d, cTimeoutACK, 0, (ob + 512), m_TelNo++);

            return WCVI.ReturnCodes.OK;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Set date and time
        private WCVI.ReturnCodes SetDateAndTime()
        {
            // Uses the host's local clock at the moment of the call.
            DateTime dn = DateTime.Now;

            byte[] dt, dd;

            //LTC - Zeit seteten
            dt = new byte[10] { STX, 0x50, 0x02, 0x04, 0x00, (byte)dn.Hour, (byte)dn.Minute, (byte)dn.Second, (byte)dn.Second, ETX };
            //LTC - Datum seteten
            dd = new byte[10] { STX, 0x40, 0x02, 0x04, 0x00, (byte)dn.Day, (byte)dn.Month, (byte)(dn.Year / 100), (byte)(dn.Year % 100), ETX };

            // Both telegrams carry four data bytes under group 0x02. The time telegram starts with
            // hour, minute and second bytes. The date telegram sends day, month, then the year
            // split into Year / 100 and Year % 100, because one byte cannot hold the full year.
            cs.AddTelegramToQueue(dt, cTimeoutACK, 0, 0x250, m_TelNo++);
            cs.AddTelegramToQueue(dd, cTimeoutACK, 0, 0x240, m_TelNo++);

            return WCVI.ReturnCodes.OK;
        }
        #endregion
        //--------------------------------------------------------------------------------------------------------------------
        #region -- processing ---
        //--------------------------------------------------------------------------------------------------------------------
        //Background Task
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Comparing the difference rather than the two ticks keeps the schedule working
                // when the int tick count wraps around. Because all timers start at zero, the
                // first pass sends each poll as soon as the tick count is positive.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // The main distance poll runs even without a connection, so its reply is one
                    // way m_ConnectionFlag gets set again after a timeout.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    //Hauptlaenge abfragen
                    byte[] pDistMain = new byte[6] { STX, 0x30, 0x01, 0x00, 0x00, ETX };
                    // Poll telegrams use group 0x01 with no payload and pass only the response
                    // timeout; their ids are 0x100 plus the command byte.
                    cs.AddTelegramToQueue(pDistMain, 0, cTimeoutResponse, 0x130, m_TelNo++);
                }

                // Satellite distance and inclination are polled only while connected, so after a
                // timeout only the main distance and version polls keep running.
                if ((unchecked(TickCount - m_GetDistSatTimer) > 0) && m_ConnectionFlag)
                {
                    m_GetDistSatTimer = TickCount + cDistSatQueryTime;

                    //Satellitenlaenge abfragen
                    byte[] pDistSat = new byte[6] { STX, 0x36, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(pDistSat, 0, cTimeoutResponse, 0x136, m_TelNo++);
                }

                if ((unchecked(TickCount - m_GetInclinationLTimer) > 0) && m_ConnectionFlag)
                {
                    m_GetInclinationLTimer = TickCount + cInclinationQueryTime;

                    //Neigungen abfragen
                    byte[] pInclination = new byte[6] { STX, 0xfb, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(pInclination, 0, cTimeoutResponse, 0x1fb, m_TelNo++);
                }

                // The version is queried every cVersionQueryTime ticks until a 0xff reply fills
                // m_VersionInfo. A reply with a single data byte leaves the string empty, so
                // polling continues.
                if ((m_VersionInfo.Length == 0) && (unchecked(TickCount - m_GetVersionTimer) > 0))
                {
                    m_GetVersionTimer = TickCount + cVersionQueryTime;

                    //Version info
                    byte[] pDeviceID = new byte[6] { STX, 0xff, 0x01, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(pDeviceID, 0, cTimeoutResponse, 0x1ff, m_TelNo++);

                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device_KWHDC_01, CLASS_NAME, "BackgrundTask", "Query version information");
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or queuing telegrams is logged and swallowed, so it
                // does not propagate to the caller of the background task.
                clsLogging.WriteException(clsCore.enmClassTypes.Device_KWHDC_01, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Processing of timeout
        void cs_evTimeout()
        {
            m_Timeouts++;

            lock (m_locker)
            {
                // Clearing the flag makes GetValue report values as invalid and stops the sat
                // distance and inclination polls until the next ACK or valid response.
                m_ConnectionFlag = false;
            }

            // Resetting to state 0 discards any half-received frame, so the leftover bytes of a
            // late reply are only checked for ACK, NACK or STX.
            m_RecState = 0;
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Processing of the sent event
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Timing starts when the serial object reports a telegram as sent. With several
            // telegrams queued, the logged response time refers to the last one sent before the
            // reply ended.
            m_ResponseTimer.Restart();
        }
        //--------------------------------------------------------------------------------------------------------------------
        //Processing of the arrived data
        void cs_evByteArrived(byte bin)
        {
            // Runs once per received byte from the serial event. Frames are read as STX, command,
            // group, length low, length high, data, ETX; bytes outside a frame matter only if they
            // are ACK, NACK or STX.
            switch (m_RecState)
            {
                case 0:
                    switch (bin)
                    {
                        //ACK
                        case ACK:
                            // The acknowledgement is reported to the serial object through
                            // ACKFound; a NACK is reported through NACKFound but leaves the
                            // connection flag unchanged.
                            cs.ACKFound = true;
                            // An ACK or a valid response sets the connection flag; sat distance
                            // and inclination polls only run while it is set.
                            m_ConnectionFlag = true;
                            break;

                        //NACK
                        case NACK:
                            cs.NACKFound = true;
                            break;

                        case STX:
                            m_RecState = 1;
                            break;
                    }
                    break;

                case 1:
                    // Replies are told apart in state 6 by this command byte alone.
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;

                case 2:
                    m_RecGrp = bin;
                    m_RecState = 3;
                    break;

                case 3:
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    break;

                case 4:
                    // The length is little-endian, low byte first: bytes 0x04, 0x00 give 4, and
                    // 0x78, 0x00 give 120, the largest length accepted.
                    m_RecDataLen = m_RecDataLen | (bin<<8);
                    m_RecIndex = 0;

                    // A zero length, or one larger than the 120-byte buffer, drops the frame here
                    // without setting ResponseFound. The parser goes back to waiting for STX, and
                    // the rest of the frame is treated as bytes between frames.
                    if ((m_RecDataLen == 0) || (m_RecDataLen > m_RecData.Length))
                    {
                        m_RecState = 0;
                    }
                    else
                    {
                        m_RecState = 5;
                    }
                    break;

                case 5:
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;

                    // m_RecIndex never passes m_RecDataLen, which state 4 limited to the buffer
                    // size, so the write above stays in bounds.
                    if(m_RecIndex == m_RecDataLen)
                    {
                        m_RecState = 6;
                    }
                    break;

                case 6:
                    // Values are stored only when the frame ends with ETX; ResponseFound is still
                    // set below either way, and the parser returns to state 0.
                    if(bin == ETX)
                    {
                        if(m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Device_KWHDC_01, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" +m_RecCmd.ToString("X"));
                        }

                        lock (m_locker)
                        {
                            // Any complete frame counts as a sign of connection, whatever its
                            // command byte.
                            m_ConnectionFlag = true;
                            switch(m_RecCmd)
                            {
                                case 0x30:
                                    // The four data bytes are reversed into bb before
                                    // BitConverter.ToSingle, the inverse of the reversal in
                                    // SetDistance; on a little-endian host this reads a float sent
                                    // most significant byte first. bb is shared and only touched
                                    // inside this lock.
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];

                                    m_valDistanceMain = BitConverter.ToSingle(bb, 0);
                                    // Stored in the application unit, so GetValue_Instance returns
                                    // it unchanged.
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;

                                case 0x36:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    
                                    m_valDistanceSat = BitConverter.ToSingle(bb, 0);
                                    AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                    break;

                                // The device sends degrees, and the percent value is tan(angle)
                                // times 100: 45 degrees gives 100, and 5.71 degrees gives about
                                // 10. InclinationRAW returns the degrees unchanged.
                                case 0xfb:
                                    bb[0] = m_RecData[3];
                                    bb[1] = m_RecData[2];
                                    bb[2] = m_RecData[1];
                                    bb[3] = m_RecData[0];
                                    
                                    //Neigungswinkel in GRAD
                                    m_valInclination_dev = BitConverter.ToSingle(bb, 0);
                                    //convert the tilt angle in degree to percent
                                    m_valInclination = Math.Tan(m_valInclination_dev * (Math.PI / 180)) * 100;
                                    break;

                                case 0xff:
                                    // Decodes every data byte except the last with m_encoding, so
                                    // a 10-byte payload yields a string from 9 bytes.
                                    m_VersionInfo = m_encoding.GetString(m_RecData, 0, m_RecDataLen-1);

                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Status, clsCore.enmClassTypes.Device_KWHDC_01, CLASS_NAME, "cs_evByteArrived", "Software ID: " + m_VersionInfo);
                                    break;

                                default:
                                    // Unknown commands are logged as a warning with the command
                                    // byte in hex; they still set the connection flag above and
                                    // ResponseFound below.
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Device_KWHDC_01, CLASS_NAME, "cs_evByteArrived", "Unknown data arrived: " + string.Format("{0,2:X}", m_RecCmd));
                                    break;
                            }
                        }
                    }

                    // Tells the serial object that a framed reply has ended, whether or not the
                    // ETX check passed.
                    cs.ResponseFound = true;

                    m_RecState = 0;
                    break;

                default:
                    // Any unexpected state value falls back to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
        //--------------------------------------------------------------------------------------------------------------------
        #endregion
    }
}
