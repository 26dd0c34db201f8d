/*
 * Drives a serial on-screen display unit with framed telegrams, each built from STX, a command
 * letter, payload bytes and ETX. The DeviceManager entry points (the *_Instance overrides) turn
 * function and value requests into text, screen, status-line and distance telegrams, and queue
 * them on the clsSerial object that Init_Instance creates. BackgroundTask_Instance repeats an 'I'
 * identification query until a reply arrives, then sends an 'R' poll at a fixed interval. The
 * cs_evByteArrived state machine assembles incoming bytes and, while holding m_locker, parses each
 * reply into the distance, inclination and pressure fields that GetValue_Instance reads. The
 * version in the ID reply sets the distance telegram format and the pause after each telegram.
 */
using TORLATIX.Core;
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Holds the protocol state for one connection. IsBoreholeCamera and IsVoyager are plain public
    /// fields, and PreInit_Instance and Init_Instance read them, so they have to be set before
    /// those calls.
    /// </summary>
    class Device_AriesVL5000 : DeviceBase
    {
        private const string CLASS_NAME = "Device_AriesVL5000";

        /// <summary>
        /// Screen size in character cells, returned by QueryFeature_Instance; WriteTextXY cuts text
        /// at cScreenWidth columns and ignores rows beyond cScreenHeight.
        /// </summary>
        private const int cScreenWidth = 34;
        private const int cScreenHeight = 16;
        /// <summary>
        /// Callers pass 1-based positions; these offsets turn them into the 0-based numbers written
        /// into the cursor sequences, so column 1, row 1 goes out as 00;00.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        private const int cTimeoutResponse = 1000;      // [ms]
        private const int cRetryCnt = 1;                // don't retry (default = 3 times)
        private const int cDistMainQueryTime = 400;     // [ms]
        private const int cIdQueryTime = 1500;          // [ms]

        /// <summary>
        /// Every telegram in either direction starts with STX and ends with ETX; ESC opens the
        /// terminal-style sequences carried inside 'V' telegrams.
        /// </summary>
        private const byte STX = 2;
        private const byte ETX = 3;
        private const byte ESC = 27;

        /// <summary>
        /// Unique id passed with each queued telegram, post-incremented on every send.
        /// </summary>
        private int m_TelNo;

        /// <summary>
        /// Guards the parsed measurement fields, their valid flags and m_ConnectionFlag, which the
        /// serial receive callback writes and GetValue_Instance reads.
        /// </summary>
        private readonly object m_locker = new object();       // to lock access to received data
        /// <summary>
        /// Payload of the frame being received, without STX, command byte and ETX; a frame that
        /// reaches 120 payload bytes is abandoned.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Restarted in cs_evTelegramSent and read only for the response-time debug message.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        private int m_LastTelIDSent;
        /// <summary>
        /// Receive state: 0 waits for STX, 1 expects the command byte, 2 collects payload until
        /// ETX.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecDataIndex;
        /// <summary>
        /// Decoded text of the last complete reply, with NUL characters turned into spaces.
        /// </summary>
        private string m_sRecData;
        /// <summary>
        /// Text of the last ID reply; empty until the first 'I' reply arrives, which is what
        /// GetDeviceID and ShowIDText return until then.
        /// </summary>
        private string m_VersionInfo = "";

        /// <summary>
        /// Distances are held in application units and inclinations as percent slope; each 'R'
        /// reply overwrites them.
        /// </summary>
        private double m_valDistanceMain;
        private double m_valDistanceSat;
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valPressure;

        /// <summary>
        /// Set when the ID reply reports version 2.7 or higher and never cleared in this class; it
        /// selects the six-digit distance format and the shorter pause after telegrams.
        /// </summary>
        private bool m_IsV2_7;
        /// <summary>
        /// Each valid flag is cleared at the start of every 'R' reply and set again only for fields
        /// that parse.
        /// </summary>
        private bool m_DistMainValid;
        private bool m_DistSatValid;
        private bool m_InclinationLValid;
        private bool m_InclinationTValid;
        private bool m_PressureValid;
        /// <summary>
        /// Last requested on/off states of the status line and of the whole screen; ObjectToggle
        /// sends the opposite of these.
        /// </summary>
        private bool m_bStateStatusLine;
        private bool m_bStateScreen = true;

        /// <summary>
        /// Attribute number written into the ESC[nnm part of every text telegram; ToggleTextColor
        /// cycles it through six values.
        /// </summary>
        private int m_AttrText;
        /// <summary>
        /// Content selectors for the two status-line fields, persisted in settings;
        /// SetStatusLineContent maps them to flag bits.
        /// </summary>
        private int m_FieldIndex3;  // field types for object 1C_
        private int m_FieldIndex4;  // field types for object 1D_

        /// <summary>
        /// Absolute millisecond deadlines compared against the tick count in
        /// BackgroundTask_Instance; the distance timer starts at 0, so the first poll goes out on
        /// the first tick after the ID reply.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetIdTimer;
        /// <summary>
        /// Set by any 'I' reply; it gates both polling and SetDistance.
        /// </summary>
        private bool m_HaveIdString;

        private bool m_LoggingBK;    // enable logging of byte traffic for background task

        /// <summary>
        /// Per-instance poll interval and response timeout; only Voyager devices load them from
        /// settings, all others keep the constants.
        /// </summary>
        private int DistMainQueryTime = cDistMainQueryTime;     // [ms/query]
        private int TimeoutResponse = cTimeoutResponse;      // [ms]

        /// <summary>
        /// Variant switches set from outside. The borehole camera changes telegram layouts,
        /// supported values and pause lengths; Voyager enables configurable timing and extra debug
        /// logging.
        /// </summary>
        public bool IsBoreholeCamera;
        public bool IsVoyager;

        #region point of access from DeviceManager
        /// <summary>
        /// Reads per-device settings before the port is opened and selects code page 1252 for all
        /// text-to-byte conversion. A stored text attribute of 0 counts as unset and is replaced by
        /// 64.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            this.m_encoding = Encoding.GetEncoding(1252);

            m_AttrText = Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor,
                                                      m_DeviceInfo.InternalName);
            if (m_AttrText == 0)
            {
                m_AttrText = 64;
            }

            m_FieldIndex3 = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectContentIndex_n,
                                                         m_DeviceInfo.InternalName, 3);
            m_FieldIndex4 = Settings.GetDeviceSettingInt(Settings.DevSettings.ObjectContentIndex_n,
                                                         m_DeviceInfo.InternalName, 4);
            this.m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK,
                                                             this.m_DeviceInfo.InternalName);

            // For Voyager, any stored value below 200 ms falls back to the constant; for example,
            // a stored poll time of 150 gives 400 ms polling.
            if (IsVoyager)
            {
                this.DistMainQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.QueryTimeMainDist,
                                                                      m_DeviceInfo.InternalName);
                if (this.DistMainQueryTime < 200)
                {
                    this.DistMainQueryTime = cDistMainQueryTime;
                }
                this.TimeoutResponse = Settings.GetDeviceSettingInt(Settings.DevSettings.TimeoutResponse,
                                                                    m_DeviceInfo.InternalName);
                if (this.TimeoutResponse < 200)
                {
                    this.TimeoutResponse = cTimeoutResponse;
                }
            }
            

            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Opens the port at 9600 baud, 8 data bits, no parity, one stop bit, no handshake and a
        /// retry count of 1. An existing clsSerial is passed to Shutdown before a new one is
        /// created, so repeated calls replace the connection.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                this.Shutdown();
            }

            cs = new clsSerial();

            if (!cs.Init(this.m_DeviceInfo.Port, 9600, System.IO.Ports.Parity.None,
                         8, System.IO.Ports.StopBits.One,
                         System.IO.Ports.Handshake.None,
                         "VL5000",
                         cRetryCnt))
            {
                return ReturnCodes.eDeviceInitFailed;
            }

            // Handlers are attached only after Init succeeds; on failure the method returns before
            // any telegram is queued.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(this.cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(this.cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(this.cs_evTimeout);

            // Queues the ID query and the initial 'C' telegram at once, so identification starts
            // before the first background tick.
            this.DEInit();

            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Closes and drops the serial object. The telegram methods use cs without a null check, so
        /// they must not run after this until Init_Instance has run again.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (cs != null)
            {
                cs.Close();
            }
            cs = null;
        }

        /// <summary>
        /// Lists the functions ExecuteFunction_Instance accepts; object positioning is offered only
        /// for the borehole camera, the same check ExecuteFunction_Instance repeats.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.eClearScreen:
                case Functions.eWriteTextXY:
                case Functions.eDeleteTextXY:
                case Functions.eWriteTextYTime:
                case Functions.eWriteCharsetHZ:
                case Functions.eObjectSetOnOff:
                case Functions.eObjectToggle:
                case Functions.eDEInit:
                case Functions.eShowIDText:
                case Functions.eWriteMask:
                case Functions.eToggleTextColor:
                case Functions.eObjectIndexToggle:
                case Functions.eSetAppDistanceUnit:
                case Functions.TESTFUNCTION_1:
                case Functions.TESTFUNCTION_2:
                    return ReturnCodes.eOK;

                case Functions.eObjectSetPosition:
                    if (this.IsBoreholeCamera) return ReturnCodes.eOK;
                    else return ReturnCodes.eFunctionNotSupported;

                default:
                    return ReturnCodes.eFunctionNotSupported;
            }
        }

        /// <summary>
        /// Dispatches a function with generic arguments whose meaning depends on the function. For
        /// example, eWriteTextXY takes them as column, row, colour mix and text, and the object
        /// functions cast i1 to an OSDObjects value.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes retVal;

            switch (functionID)
            {
                case Functions.eClearScreen:
                    if (i3 > 0) // non-zero column count -> no further action required
                    {
                        retVal = this.ClearScreen();
                    }
                    else        // clear whole screen
                    {
                        retVal = this.ClearScreen(false);
                    }
                    break;

                case Functions.eWriteTextXY:
                    retVal = this.WriteTextXY(i1, i2, i3, s, true);
                    break;

                case Functions.eDeleteTextXY:
                    retVal = this.DeleteTextXY(i1, i2, i3);
                    break;

                case Functions.eWriteTextYTime:
                    retVal = this.WriteTextYTime(i1, i2, s);
                    break;

                case Functions.eWriteMask:
                    retVal = this.WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;

                case Functions.eWriteCharsetHZ:
                    this.WriteCharset();
                    retVal = ReturnCodes.eOK;
                    break;

                case Functions.eToggleTextColor:
                    retVal = this.ToggleTextColor();
                    break;

                case Functions.eShowIDText:
                    retVal = this.ShowIDText();
                    break;

                case Functions.eDEInit:
                    retVal = this.DEInit();
                    break;

                case Functions.eObjectToggle:
                    retVal = this.ObjectToggle((OSDObjects)i1);
                    break;
                case Functions.eObjectSetOnOff:
                    // Any non-zero i2 switches the object on.
                    retVal = this.ObjectOnOff((OSDObjects)i1, i2 != 0);
                    break;
                case Functions.eObjectIndexToggle:
                    retVal = this.ObjectIndexToggle((OSDObjects)i1);
                    break;
                case Functions.eObjectSetPosition:
                    if (this.IsBoreholeCamera)
                    {
                        retVal = this.ObjectSetPosition((OSDObjects)i1, i2, i3);
                    }
                    else retVal = ReturnCodes.eFunctionNotSupported;
                    break;

                case Functions.eSetAppDistanceUnit:
                    retVal = this.SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;

                case Functions.TESTFUNCTION_1:
                    retVal = this.test1();
                    break;
                case Functions.TESTFUNCTION_2:
                    retVal = this.test2();
                    break;

                default:
                    retVal = ReturnCodes.eFunctionNotSupported;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Main distance is readable on every variant; the other four measurements are offered only
        /// when the device is not a borehole camera.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.eValue_DistanceMain:
                    return ReturnCodes.eOK;

                case Values.eValue_DistanceSat:
                case Values.eValue_InclinationL:
                case Values.eValue_InclinationT:
                case Values.eValue_Pressure:
                    if (this.IsBoreholeCamera) return ReturnCodes.eValueNotSupported;
                    else return ReturnCodes.eOK;

                default:
                    return ReturnCodes.eValueNotSupported;
            }
        }

        /// <summary>
        /// Only distances can be written: the main distance always, the satellite distance only
        /// when the device is not a borehole camera.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.eValue_DistanceMain:
                    return ReturnCodes.eOK;

                case Values.eValue_DistanceSat:
                    if (!this.IsBoreholeCamera) return ReturnCodes.eOK;
                    break;
            }

            return ReturnCodes.eValueNotSupported;
        }

        /// <summary>
        /// Copies the requested value and its valid flag under m_locker, so both come from the same
        /// reply. An unknown id yields -999999 and invalid. A lost connection overrides the flag,
        /// so after a timeout the values left from the last good reply are reported as invalid.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retVal;
            lock (this.m_locker)
            {
                switch (valueID)
                {
                    case Values.eValue_DistanceMain:
                        retVal = this.m_valDistanceMain;
                        IsValid = this.m_DistMainValid;
                        break;
                    case Values.eValue_DistanceSat:
                        retVal = this.m_valDistanceSat;
                        IsValid = this.m_DistSatValid;
                        break;
                    case Values.eValue_InclinationL:
                        retVal = this.m_valInclinationL;
                        IsValid = this.m_InclinationLValid;
                        break;
                    case Values.eValue_InclinationT:
                        retVal = this.m_valInclinationT;
                        IsValid = this.m_InclinationTValid;
                        break;
                    case Values.eValue_Pressure:
                        retVal = this.m_valPressure;
                        IsValid = this.m_PressureValid;
                        break;
                    default:
                        retVal = -999999;
                        IsValid = false;
                        break;
                }
            }

            if (!this.m_ConnectionFlag)
            {
                IsValid = false;
            }

            return retVal;
        }

        /// <summary>
        /// Pressure is reported in bar; every other value returns cNoUnit, including distances,
        /// which are already converted to the application unit.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            if (valueID == Values.eValue_Pressure)
            {
                return MeasuringUnits.cBar;
            }

            return MeasuringUnits.cNoUnit;
        }

        /// <summary>
        /// Distances are written through SetDistance as 'C' telegrams; any other value is rejected.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.eValue_DistanceMain:
                    return this.SetDistance(value, false);

                case Values.eValue_DistanceSat:
                    return this.SetDistance(value, true);
            }

            return ReturnCodes.eValueNotSupported;
        }

        /// <summary>
        /// Describes what the screen, the status line and the two status-line fields can do; any
        /// other object gets the entry exactly as the ObjectTableEntry constructor left it.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry retVal = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.O00_OSDOBJECT_SCREEN:
                    retVal.Supported = true;
                    retVal.CanToggle = true;
                    retVal.CanOnOff = true;
                    retVal.CanPosition = false;
                    retVal.CanToggleContent = false;
                    retVal.CanFormat = false;

                    break;
                case OSDObjects.O06_OBJECT_STATUS_LINE:
                    retVal.Supported = true;
                    retVal.CanToggle = true;
                    retVal.CanOnOff = true;
                    // The status line can be moved only on the borehole camera, the one case where
                    // ObjectSetPosition sends a position telegram.
                    if (this.IsBoreholeCamera)
                    {
                        retVal.CanPosition = true;
                    }
                    else
                    {
                        retVal.CanPosition = false;
                    }
                    retVal.CanToggleContent = false;
                    retVal.CanFormat = false;

                    break;

                case OSDObjects.O13_OBJECT_DATETIME_1:
                case OSDObjects.O14_OBJECT_DATETIME_2:
                    retVal.Supported = true;
                    retVal.CanToggle = false;
                    retVal.CanOnOff = false;
                    retVal.CanPosition = false;
                    retVal.CanToggleContent = true;
                    retVal.CanFormat = false;

                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the screen size in character cells for the two size queries and 0 for anything
        /// else.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.eQueryLocDeviceXCount:
                    return cScreenWidth;

                case Functions.eQueryLocDeviceYCount:
                    return cScreenHeight;

                default:
                    break;
            }

            return 0;
        }

        internal override string GetDeviceID()
        {
            return this.m_VersionInfo;
        }

        /// <summary>
        /// Queues the ID query and pushes the ID timer 1500 ms ahead so BackgroundTask_Instance
        /// does not repeat the query at once, then queues a 'C' telegram padded with '~' bytes. The
        /// borehole camera variant has the byte 9 in third position followed by seven tildes; the
        /// other variant has 'W' followed by six.
        /// </summary>
        private ReturnCodes DEInit()
        {
            // query version info
            byte[] b = { STX, (byte)'I', ETX };
            this.m_GetIdTimer = ValvaRiaCOMM.msTimer + cIdQueryTime;
            // Only the 'I' and 'R' queries pass a response timeout and their command letter as
            // telegram id; all other telegrams pass zeros, and cs_evTelegramSent uses the id to
            // choose the pause.
            cs.AddTelegramToQueue(b, 0, cTimeoutResponse, (int)'I', m_TelNo++);

            byte[] d;
            if (this.IsBoreholeCamera)
            {
                d = new byte[] { STX, (byte)'C', 9,
                                 (byte)'~', (byte)'~', (byte)'~', (byte)'~',
                                 (byte)'~', (byte)'~', (byte)'~',
                                 ETX
                               };
            }
            else
            {
                d = new byte[] { STX, (byte)'C', (byte)'W',
                                 (byte)'~', (byte)'~', (byte)'~',
                                 (byte)'~', (byte)'~', (byte)'~',
                                 ETX
                               };
            }
            // Its telegram id is 0, not 'R', so cs_evTelegramSent pauses after sending it.
            cs.AddTelegramToQueue(d, 0, 0, 0, m_TelNo++);

            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Clears the screen and writes the ID text at column 1, row 2; before any ID reply the
        /// text is empty, so only the cursor and attribute sequences are sent.
        /// </summary>
        private ReturnCodes ShowIDText()
        {
            this.ClearScreen();
            this.WriteTextXY(1, 2, 0, this.m_VersionInfo, false);
            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Sends ESC [ 2 J inside a 'V' telegram, the command that carries terminal-style escape
        /// sequences to the display.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            byte[] b = new byte[] { STX, (byte)'V',
                                    ESC, (byte)'[', (byte)'2', (byte)'J',
                                    ETX
                                  };
            cs.AddTelegramToQueue(b, 0, 0, 0, m_TelNo++);

            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Builds one or two 'V' telegrams, each holding a cursor sequence ESC[row;colH, an
        /// attribute sequence ESC[nnm and the text. Rows beyond cScreenHeight are skipped but still
        /// return eOK. Example: X=1, Y=2 with 30 characters becomes column 00, row 01; the first 25
        /// characters go out first, then the last 5 at column 25.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset=false)
        {
            string Text2 = null;

            if (Y > cScreenHeight)
            {
                return ReturnCodes.eOK;
            }
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Example: column 30 becomes 29 after the offset, so a 10-character text keeps 34-29=5
            // characters; Math.Max keeps the length from going negative when X is already past the
            // width.
            if (Text.Length + X > cScreenWidth)
            {
                Text = Text.Substring(0, Math.Max(0, cScreenWidth - X));
            }

            // Text longer than 25 characters is sent as two telegrams, and the second part carries
            // its own cursor sequence.
            if (Text.Length > 25)
            {
                Text2 = Text.Substring(25);
                Text = Text.Substring(0, 25);
            }

            byte[] bCommand = new byte[] { STX, (byte)'V', ESC };
            // The bytes start at '['; the ESC in front comes from bCommand, so the frame reads STX
            // V ESC[YY;XXH ESC[AAm text ETX.
            byte[] bText = m_encoding.GetBytes("[" + Y.ToString("00")
                                              + ";" + X.ToString("00")
                                              + "H" + (char)ESC + "[" + m_AttrText.ToString("00")
                                              + "m" + Text);

            // With two-digit row and column the '[YY;XXH' part is exactly 7 bytes, so the loop
            // starts after it. From there every byte above 127 becomes a space, and the attribute
            // digits are covered as well.
            for(int i = 7; i < bText.Length; i++)
            {
                if (bText[i] > 127)
                {
                    bText[i] = 32;
                }
            }
            byte[] bEnd = new byte[] { ETX };
            // Concatenates STX 'V' ESC, the sequence bytes and ETX into one frame.
            byte[] sendfinal = new byte[bCommand.Length + bText.Length + bEnd.Length];
            System.Buffer.BlockCopy(bCommand, 0, sendfinal, 0, bCommand.Length);
            System.Buffer.BlockCopy(bText, 0, sendfinal, bCommand.Length, bText.Length);
            System.Buffer.BlockCopy(bEnd, 0, sendfinal, bCommand.Length + bText.Length, bEnd.Length);

            cs.AddTelegramToQueue(sendfinal, 0, 0, 0, m_TelNo++);

            if (Text2 != null)
            {
                // The second part continues right after the first; for example, column 0 plus 25
                // characters gives column 25.
                X += Text.Length;
                bText = m_encoding.GetBytes("[" + Y.ToString("00")
                                                  + ";" + X.ToString("00")
                                                  + "H" + (char)ESC + "[" + m_AttrText.ToString("00")
                                                  + "m" + Text2);

                for (int i = 7; i < bText.Length; i++)
                {
                    if (bText[i] > 127)
                    {
                        bText[i] = 32;

                    }
                }
                sendfinal = new byte[bCommand.Length + bText.Length + bEnd.Length];
                System.Buffer.BlockCopy(bCommand, 0, sendfinal, 0, bCommand.Length);
                System.Buffer.BlockCopy(bText, 0, sendfinal, bCommand.Length, bText.Length);
                System.Buffer.BlockCopy(bEnd, 0, sendfinal, bCommand.Length + bText.Length, bEnd.Length);

                cs.AddTelegramToQueue(sendfinal, 0, 0, 0, m_TelNo++);
            }

            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Overwrites Length cells with spaces at the given 1-based position, with the same cut-off
        /// and split rules as WriteTextXY.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            return this.WriteTextXY(X, Y, 0, new string(' ', Length));
        }

        /// <summary>
        /// Sends the opposite of the stored state of the screen or status line. Any other object
        /// reaches ObjectOnOff with false and returns eObjectNotSupported.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bNewState;

            switch (obj)
            {
                case OSDObjects.O00_OSDOBJECT_SCREEN:
                    bNewState = !this.m_bStateScreen;
                    break;

                case OSDObjects.O06_OBJECT_STATUS_LINE:
                    bNewState = !this.m_bStateStatusLine;
                    break;

                default:
                    bNewState = false;
                    break;
            }

            return this.ObjectOnOff(obj, bNewState);
        }

        /// <summary>
        /// Stores the requested state before sending it. The screen uses ESC[28;1v or ESC[28;0v in
        /// a 'V' telegram; the status line is rebuilt as a whole through SetStatusLineContent.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.O00_OSDOBJECT_SCREEN:
                    this.m_bStateScreen = bState;

                    byte[] b;
                    string s;

                    if (bState)
                    {
                        s = "" + (char)STX + "V"
                        + (char)ESC + "[28;1" + 'v'
                        + (char)ETX;
                    }
                    else
                    {
                        s = "" + (char)STX + "V"
                        + (char)ESC + "[28;0" + 'v'
                        + (char)ETX;
                    }

                    b = m_encoding.GetBytes(s);
                    cs.AddTelegramToQueue(b, 0, 0, 0, m_TelNo++);
                    break;

                case OSDObjects.O06_OBJECT_STATUS_LINE:
                    this.m_bStateStatusLine = bState;
                    this.SetStatusLineContent();
                    break;

                default:
                    return ReturnCodes.eObjectNotSupported;
            }
            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Advances the content selector of one status-line field, persists it and resends the
        /// status line. Field 3 cycles 0,1,2 and field 4 cycles 0,1,2,3; for example, field 4 at 3
        /// goes back to 0. The status line is resent for other objects too, with the selectors
        /// unchanged.
        /// </summary>
        private ReturnCodes ObjectIndexToggle(OSDObjects obj)
        {
            switch (obj)
            {
                case OSDObjects.O13_OBJECT_DATETIME_1:
                    this.m_FieldIndex3 = (this.m_FieldIndex3 + 1) % 3;
                    Settings.SetDeviceSetting(Settings.DevSettings.ObjectContentIndex_n, this.m_FieldIndex3,
                                              this.m_DeviceInfo.InternalName, 3);
                    break;
                case OSDObjects.O14_OBJECT_DATETIME_2:
                    this.m_FieldIndex4 = (this.m_FieldIndex4 + 1) % 4;
                    Settings.SetDeviceSetting(Settings.DevSettings.ObjectContentIndex_n, this.m_FieldIndex4,
                                              this.m_DeviceInfo.InternalName, 4);
                    break;
            }

            return this.SetStatusLineContent();       // apply new setting
        }

        /// <summary>
        /// Sends the status-line position as two two-digit numbers after 'C' and seven tildes; on
        /// devices other than the borehole camera it returns eOK without sending. Example: x=1,
        /// y=16 become 00 and 15, so the payload is C~~~~~~~0015.
        /// </summary>
        private ReturnCodes ObjectSetPosition(OSDObjects obj, int x, int y)
        {
            if (obj != OSDObjects.O06_OBJECT_STATUS_LINE) return ReturnCodes.eObjectNotSupported;

            if (this.IsBoreholeCamera)
            {
                x += cScreenXOffset;
                y += cScreenYOffset;

                string ss = x.ToString("00");
                string sy = y.ToString("00");
                string s = $"C~~~~~~~{ss}{sy}";

                // The two extra bytes leave room for STX in front and ETX at the end; the text is
                // encoded starting at index 1.
                byte[] b = new byte[s.Length + 2];
                m_encoding.GetBytes(s, 0, s.Length, b, 1);
                b[0] = STX;
                b[b.Length - 1] = ETX;

                cs.AddTelegramToQueue(b, 0, 0, 0, m_TelNo++);
            }

            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Builds two flag bytes that start from '@' (0x40), ORs in the bits for the selected
        /// content and the line state, and sends them after 'C~~'. Example, not a borehole camera,
        /// field 3 = 0, field 4 = 2, line on: 0x40|0x01|0x08 = 0x49 'I' and 0x40|0x04 = 0x44 'D'.
        /// Turning the line off adds 0x20, giving 0x69. A selector outside its range adds no
        /// content bit.
        /// </summary>
        private ReturnCodes SetStatusLineContent()
        {
            byte[] bMainDistInclVal = new byte[] { (byte)'@' };   // all tags off
            byte[] bSatDistTempL_T  = new byte[] { (byte)'@' };   // all tags off
            string sStatCmd;
            byte[] bStatCmd;

            switch (this.m_FieldIndex3)     // m_MainDistInclPress
            {
                case 0:     // Main distance
                    if (!this.IsBoreholeCamera)
                    {
                        bMainDistInclVal[0] |= 0x01;    // main dist
                    }
                    break;
                case 1:     // Sat distance
                    if (this.IsBoreholeCamera)
                    {
                        bMainDistInclVal[0] |= 0x01;    // Sat dist is displayed instead of main dist
                    }
                    else
                    {
                        bMainDistInclVal[0] |= 0x02;    // Sat dist
                    }
                    break;
                case 2:     // Inclinationen L
                    if (!this.IsBoreholeCamera)
                    {
                        bMainDistInclVal[0] |= 0x04;    // Inclinationen L
                    }
                    break;
            }

            if (!this.IsBoreholeCamera)
            {
                bMainDistInclVal[0] |= 0x08;            // on/off Vorhaldistanz
            }
            if (!this.m_bStateStatusLine)
            {
                bMainDistInclVal[0] |= 0x20;            // off Zeile
            }

            switch (this.m_FieldIndex4)
            {
                case 0:     // Main distance
                    if (!this.IsBoreholeCamera)
                    {
                        bSatDistTempL_T[0] |= 0x01;    // main dist
                    }
                    break;
                case 1:     // Sat distance
                    if (this.IsBoreholeCamera)
                    {
                        bSatDistTempL_T[0] |= 0x01;
                    }
                    else
                    {
                        bSatDistTempL_T[0] |= 0x02;
                    }
                    break;
                case 2:     // Temperatur
                    if (this.IsBoreholeCamera)
                    {
                        bSatDistTempL_T[0] |= 0x02;
                    }
                    else
                    {
                        bSatDistTempL_T[0] |= 0x04;
                    }
                    break;
                case 3:     // Inclinationen T
                    if (!this.IsBoreholeCamera)
                    {
                        bSatDistTempL_T[0] |= 0x08;
                    }
                    break;
            }

            // Both branches build the same frame: STX, 'C', two tildes, the two flag bytes, five
            // tildes, ETX.
            sStatCmd = this.IsBoreholeCamera ?
                        "" + (char)STX + "C~~"
                        + this.m_encoding.GetString(bMainDistInclVal)
                        + this.m_encoding.GetString(bSatDistTempL_T)+ "~~~~~" + (char)ETX
                       : "" + (char)STX + "C~~"
                        + this.m_encoding.GetString(bMainDistInclVal)
                        + this.m_encoding.GetString(bSatDistTempL_T) + "~~~~~" + (char)ETX
                ;

            bStatCmd = this.m_encoding.GetBytes(sStatCmd);

            cs.AddTelegramToQueue(bStatCmd, 0, 0, 0, m_TelNo++);

            return ReturnCodes.eOK;
        }

        /// <summary>
        /// Steps the text attribute through a fixed cycle of six values that starts and ends at 64;
        /// any other stored value restarts the cycle at 64. The new value is saved in settings and
        /// shown by writing a sample text at column 1 of the bottom row.
        /// </summary>
        private ReturnCodes ToggleTextColor()
        {
            switch (this.m_AttrText)
            {
                case 64:  // grün
                    this.m_AttrText = 72;  // türkis
                    break;
                case 72:  // türkis
                    this.m_AttrText = 66;  // blau
                    break;
                case 66:  // blau
                    this.m_AttrText = 74;  // lila
                    break;
                case 74:  // lila
                    this.m_AttrText = 68;  // rot
                    break;
                case 68:  // rot
                    this.m_AttrText = 76;  // gelb
                    break;
                case 76:  // gelb
                    this.m_AttrText = 64;  // grün
                    break;
                default:
                    this.m_AttrText = 64;
                    break;
            }

            Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, this.m_AttrText,
                                      this.m_DeviceInfo.InternalName);

            return this.WriteTextXY(1, Device_AriesVL5000.cScreenHeight, 0, "1234", false);
        }

        /// <summary>
        /// Converts a distance from application units to the device unit and sends it as hundredths
        /// in a 'C' telegram. It needs the ID reply first, because the version decides the digit
        /// count. Borehole camera: 0..3200 when the device unit is metres, else 0..9999.99, six
        /// digits. Other devices: four digits for 0..99.99 before version 2.7, six digits for
        /// 0..9999.99 from 2.7. The main distance follows three tildes, the satellite distance
        /// four.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (this.IsBoreholeCamera && isSatDistance)
            {
                return ReturnCodes.eValueNotSupported;
            }

            if (!this.m_HaveIdString)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cWarning, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "SetDistance", "No ID string available; don't know how to send distance");
                return ReturnCodes.eValueRangeError;
            }

            // m_DevDistanceUnit is set in this class only when an 'R' reply is parsed, so the
            // conversion uses the unit reported by the latest poll.
            this.AdjustDistanceFromAppUnit(ref newDistance);

            string sDist;
            byte[] bCmd;

            if (this.IsBoreholeCamera)
            {
                double maxDist = (this.m_DevDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter) ?
                                        3200 : 9999.99;
                if ((newDistance > maxDist) || (newDistance < 0))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cWarning, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "SetDistance", "Borehole camera: distance invalid");
                    return ReturnCodes.eValueRangeError;
                }

                // The value is rounded to whole hundredths, so 12.34 is sent as
                // "001234".
                int newDist = (int)Math.Round(newDistance * 100);
                sDist = newDist.ToString("000000");
                string sCmd = "C~~~" + sDist + "~~~~";
                bCmd = new byte[sCmd.Length + 2];
                m_encoding.GetBytes(sCmd, 0, sCmd.Length, bCmd, 1);
                bCmd[0] = STX;
                bCmd[bCmd.Length - 1] = ETX;

                cs.AddTelegramToQueue(bCmd, 0, 0, 0, m_TelNo++);

                return ReturnCodes.eOK;
            }
            else        // no borehole camera
            {
                if (!this.m_IsV2_7)
                    // 00.00 - 99.99
                {
                    if (newDistance > 99.99 || newDistance < 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cWarning, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "SetDistance", "Versions before 2.7 support 0.0 .. 99.99 only");
                        return ReturnCodes.eValueRangeError;
                    }

                    // Example: 5.5 becomes 550 and goes out as 0550; at an exact half, Math.Round
                    // rounds to even, so 0.125 gives 12.5 and then 12.
                    int newDist = (int)Math.Round(newDistance * 100);
                    sDist = newDist.ToString("0000");
                }
                else
                    // 000000.00 - 9999.99
                {
                    if ((newDistance > 9999.99) || (newDistance < 0))
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cWarning, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "SetDistance", "Versions from 2.7 support 0.0 .. 9999.99 only");
                        return ReturnCodes.eValueRangeError;
                    }

                    // Example: 1234.5 becomes 123450 and goes out unchanged as six digits.
                    int newDist = (int)Math.Round(newDistance * 100);
                    sDist = newDist.ToString("000000");
                }

                string sCmd;
                if (isSatDistance)
                {
                    // The satellite distance sits one position further right than the main
                    // distance; the padding keeps both frames the same length for a given digit
                    // count.
                    sCmd = "C~~~~" + sDist  + "~~";
                }
                else
                {
                    sCmd = "C~~~" + sDist + "~~~";
                }

                bCmd = new byte[sCmd.Length + 2];
                m_encoding.GetBytes(sCmd, 0, sCmd.Length, bCmd, 1);
                bCmd[0] = STX;
                bCmd[bCmd.Length - 1] = ETX;

                cs.AddTelegramToQueue(bCmd, 0, 0, 0, m_TelNo++);

                return ReturnCodes.eOK;
            }
        }

        private ReturnCodes test1()
        {
            return ReturnCodes.eOK;
        }

        private ReturnCodes test2()
        {
            return ReturnCodes.eOK;
        }
        #endregion

        #region internal functions
        /// <summary>
        /// Called with the current millisecond count. Any exception thrown while queueing is logged
        /// and not rethrown, so later ticks still run.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // Until the ID reply has set m_HaveIdString, the ID query is repeated each time
                // its timer runs out. After that, distance polling starts.
                if (!this.m_HaveIdString)
                {
                    if (TickCount > this.m_GetIdTimer)
                    {
                        this.m_GetIdTimer = TickCount + Device_AriesVL5000.cIdQueryTime;
                        // query version info
                        byte[] b = { STX, (byte)'I', ETX };
                        cs.AddTelegramToQueue(b, 0, cTimeoutResponse, (int)'I', m_TelNo++);

                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cDebug, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "BackgrundTask", "Query id string");
                    }
                    return;
                }

                // After identification, an 'R' poll is queued each time the deadline passes. The
                // next deadline is counted from the tick that sent the poll, so a late tick
                // stretches the interval instead of queueing a burst of polls.
                if (TickCount > this.m_GetDistMainTimer)
                {
                    this.m_GetDistMainTimer = TickCount + this.DistMainQueryTime;
                    // Anfordern der Hauptdistanz
                    byte[] b = { STX, (byte)'R', ETX };
                    cs.AddTelegramToQueue(b, 0, this.TimeoutResponse, (int)'R', m_TelNo++);
                    if (this.m_LoggingBK || this.IsVoyager)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cDebug, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "BackgrundTask", "Query data");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "BackgroundTask", "", ex);
            }
        }
        #endregion

        #region events from serial
        /// <summary>
        /// Raised by the serial layer. It counts the timeout, marks the connection lost so
        /// GetValue_Instance reports every value as invalid, and resets the receiver so a
        /// half-received frame is thrown away.
        /// </summary>
        private void cs_evTimeout()
        {
            this.m_Timeouts++;

            lock (this.m_locker)
            {
                this.m_ConnectionFlag = false;
            }
            this.m_RecState = 0;
        }

        /// <summary>
        /// Called after each telegram has been sent. Every telegram except the 'R' poll is followed
        /// by a blocking pause: 250 ms on the borehole camera, 300 ms before version 2.7, 100 ms
        /// otherwise. The response timer is restarted after the pause.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            this.m_LastTelIDSent = TelegramID;

            // I couldn't figure out why the VL5000 needs a pause between telegrams
            // tried 200 ms with bad results
            if (TelegramID != (int)'R')
            {
                if (this.IsBoreholeCamera)
                {
                    Thread.Sleep(250);
                }
                else if (!this.m_IsV2_7)
                {
                    Thread.Sleep(300);
                }
                else
                {
                    Thread.Sleep(100);
                }
            }

            this.m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Assembles one reply per STX..ETX frame, byte by byte. Bytes outside a frame are ignored,
        /// the first byte after STX is the command letter, and the frame ends at the next ETX, so a
        /// payload cannot contain ETX. On ETX the connection is marked alive and the payload is
        /// decoded and parsed under m_locker, so GetValue_Instance never reads a half-updated
        /// reply.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (this.m_RecState)
            {
                case 0:
                    if (bin == STX)
                    {
                        this.m_RecState = 1;
                        this.m_RecDataIndex = 0;
                    }
                    break;

                case 1:
                    this.m_RecCmd = bin;
                    this.m_RecState = 2;
                    break;

                case 2:
                    if (bin != ETX)      // at the moment: data without STX/ETX
                    {
                        this.m_RecData[this.m_RecDataIndex++] = bin;
                        // Once 120 payload bytes are stored the frame is abandoned, and its
                        // remaining bytes are ignored until the next STX.
                        if (this.m_RecDataIndex >= this.m_RecData.Length)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cDebug, 
                                                      clsCore.enmClassTypes.cDevice_Serial, 
                                                      Device_AriesVL5000.CLASS_NAME, 
                                                      "cs_evByteArrived", 
                                                      "buffer overflow");
                            this.m_RecState = 0;
                        }
                    }
                    else
                    {
                        lock (m_locker)
                        {
                            this.m_ConnectionFlag = true;
                            // Tells the serial layer that the reply to the telegram it is waiting
                            // on has arrived.
                            this.cs.ResponseFound = true;
                            this.m_RecState = 0;

                            try
                            {
                                // get ASCII string out of incoming data and set undefined chars to zero bytes
                                this.m_sRecData = m_encoding.GetString(this.m_RecData, 0, this.m_RecDataIndex).Replace('\0', ' ');

                                if (this.m_LoggingBK)
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cDebug, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "cs_evByteArrived", "data received: #" + this.m_sRecData + "#");
                                }

                                switch (this.m_RecCmd)
                                {
                                    case 'I':
                                        this.m_VersionInfo = this.m_sRecData;
                                        this.m_HaveIdString = true;
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cInfo, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "cs_evByteArrived", "id string: " + this.m_VersionInfo);
                                        // A version is looked for only when the ID contains the
                                        // checked marker text. The text after 'v.' goes through
                                        // clsGbz.ReplaceDecSep and is parsed as a number; for
                                        // example, 'v.2.8' gives 2.8 and sets m_IsV2_7. Any other
                                        // text after the number makes double.Parse throw; the
                                        // catch below logs it, and m_HaveIdString is already set
                                        // by then.
                                        if (this.m_sRecData.Contains("ARIES"))
                                        {
                                            int v2_7Pos = this.m_sRecData.IndexOf("v.");
                                            if (v2_7Pos >= 0)
                                            {
                                                this.m_sRecData = clsGbz.ReplaceDecSep(this.m_sRecData.Substring(v2_7Pos + 2));
                                                if (double.Parse(this.m_sRecData) >= 2.7)
                                                {
                                                    this.m_IsV2_7 = true;
                                                }
                                            }
                                        }
                                        if (!this.m_HaveIdString)
                                        {
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cDebug, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "cs_evByteArrived", "invalid id string");
                                        }
                                        break;

                                    // Poll reply layout by character position: 0-6 main distance,
                                    // 7 unit letter ('F' means feet, anything else metres). With
                                    // 31 or more bytes it also holds 8-12 and 14-18 two
                                    // inclinations in degrees, 19-23 pressure and 24-29 satellite
                                    // distance in hundredths. All flags are cleared first, so a
                                    // short or unparsable reply leaves the missing values invalid.
                                    case 'R':
                                        this.m_DistMainValid = false;
                                        this.m_DistSatValid = false;
                                        this.m_InclinationLValid = false;
                                        this.m_InclinationTValid = false;
                                        this.m_PressureValid = false;
                                        // Fewer than 8 bytes cannot hold the distance and unit.
                                        // The return still releases the lock but skips the
                                        // response-time log.
                                        if (this.m_RecDataIndex < 8)
                                        {
                                            return;
                                        }
                                        //Get MainDistance
                                        string s;
                                        int distUnitIndex = 0;
                                        if (this.IsBoreholeCamera)
                                        {
                                            // The borehole camera distance is 6 or 7 characters
                                            // long: if position 6 is a digit, the number runs
                                            // through it and the unit is at 7; otherwise the unit
                                            // is at 6.
                                            distUnitIndex = char.IsDigit(this.m_sRecData[6]) ? 7 : 6;
                                            s = clsGbz.ReplaceDecSep(this.m_sRecData.Substring(0, distUnitIndex));
                                        }
                                        else
                                        {
                                            s = clsGbz.ReplaceDecSep(this.m_sRecData.Substring(0, 7));
                                        }
                                        // A failed parse stores -9999 and returns, so
                                        // inclinations, pressure and satellite distance also stay
                                        // invalid.
                                        if (!double.TryParse(s, out this.m_valDistanceMain))
                                        {
                                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cError, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "cs_evByteArrived", "can't parse distance string: " + s);
                                            this.m_valDistanceMain = -9999;
                                            this.m_DistMainValid = false;
                                            return;
                                        }
                                        else
                                        {
                                            if (this.IsBoreholeCamera)
                                            {
                                                s = this.m_sRecData.Substring(distUnitIndex, 1);
                                            }
                                            else
                                            {
                                                s = this.m_sRecData.Substring(7, 1);
                                            }
                                            if (s == "F")
                                            {
                                                this.m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                                            }
                                            else
                                            {
                                                this.m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                                            }
                                            // This reply also sets the device unit that
                                            // SetDistance later converts into.
                                            this.AdjustDistanceToAppUnit(ref this.m_valDistanceMain);
                                            this.m_DistMainValid = true;
                                        }

                                        if (this.m_RecDataIndex < 31)
                                        {
                                            return;
                                        }

                                        // Get Inclinations
                                        s = clsGbz.ReplaceDecSep(this.m_sRecData.Substring(8, 5));
                                        if (double.TryParse(s, out this.m_valInclinationL))
                                        {
                                            // Converts degrees to percent slope: 45 degrees gives
                                            // tan(45°)*100 = 100; the second inclination is
                                            // converted the same way.
                                            this.m_valInclinationL = System.Math.Tan(this.m_valInclinationL * (System.Math.PI / 180.0)) * 100;
                                            this.m_InclinationLValid = true;
                                        }

                                        s = clsGbz.ReplaceDecSep(this.m_sRecData.Substring(14, 5));
                                        if (double.TryParse(s, out this.m_valInclinationT))
                                        {
                                            // The two inclinations are swapped only when this
                                            // second value parses; if it fails, the first value
                                            // stays in L.
                                            this.m_valInclinationT = System.Math.Tan(this.m_valInclinationT * (System.Math.PI / 180.0)) * 100;
                                            this.m_InclinationTValid = true;
                                            // exchange L and T inclination
                                            double tmp = this.m_valInclinationT;
                                            this.m_valInclinationT = this.m_valInclinationL;
                                            this.m_valInclinationL = tmp;
                                        }

                                        // Get Pressure
                                        s = clsGbz.ReplaceDecSep(this.m_sRecData.Substring(19, 5));
                                        if (double.TryParse(s, out this.m_valPressure))
                                        {
                                            this.m_PressureValid = true;
                                        }

                                        // Get SatDistance
                                        s = clsGbz.ReplaceDecSep(this.m_sRecData.Substring(24, 6));
                                        if (double.TryParse(s, out this.m_valDistanceSat))
                                        {
                                            // Six digits in hundredths: 001234 becomes 12.34
                                            // before the unit conversion.
                                            this.m_valDistanceSat /= 100;
                                            this.AdjustDistanceToAppUnit(ref this.m_valDistanceSat);
                                            this.m_DistSatValid = true;
                                        }
                                       break;
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogging.WriteException(clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "cs_evByteArrived", "", ex);
                            }
                        }

                        // Logged after the lock is released; the early returns in the 'R' branch
                        // skip it.
                        if (this.m_LoggingBK || this.IsVoyager)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cDebug, clsCore.enmClassTypes.cDevice_Serial, Device_AriesVL5000.CLASS_NAME, "cs_evByteArrived", "response time: " + this.m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + this.m_RecCmd.ToString("X"));
                        }
                    }
                    break;

                // Only states 0 to 2 are ever assigned, but any other value would restart the
                // search for STX.
                default:
                    this.m_RecState = 0;
                    break;
            }
        }
        #endregion
    }  // class
}  // ns
