/*
 * Drives an on-screen-display and measuring device over a serial line: the class turns application
 * calls for text, overlay toggles, distances and counters into framed byte telegrams queued on a
 * clsSerial instance, and decodes the device's replies one byte at a time. Outgoing frames are
 * STX, two command bytes, a two-byte length (low byte first), the data and ETX, and the receive
 * parser expects the same layout. BackgroundTask_Instance polls distance, total distance,
 * inclination and the ID string on separate timers, and pushes video and photo counter changes to
 * the device. cs_evTelegramSent records which telegram went out last, and cs_evByteArrived uses
 * that ID to decide where a completed reply is stored. m_locker guards the decoded values and the
 * connection flag, which the reply handler writes and GetValue_Instance reads.
 */
using System.Diagnostics;

using System;
using System.IO.Ports;
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
#pragma warning disable 1591

namespace TORLATIX.MiraRio
    {
    /// <summary>
    /// Device layer over DeviceBase. Init_Instance must succeed before any method that sends,
    /// because every telegram goes through the cs serial object it creates.
    /// </summary>
    class Device_PSSVC1 : DeviceBase
        {
        /// <summary>
        /// Held while a completed reply is decoded and while GetValue_Instance reads, so a read
        /// does not interleave with a decode.
        /// </summary>
        private readonly object m_locker = new object();

        // Constants
        private const string CLASS_NAME = "Device_PSSVC1";
        /// <summary>
        /// Text grid size reported by QueryFeature_Instance; WriteOSDStatusLine also uses the width
        /// to cut and pad lines.
        /// </summary>
        private const int cScreenWidth = 40;
        private const int cScreenHeight = 22;
        /// <summary>
        /// Added to caller coordinates in WriteTextXY, so caller position 1 is sent as device
        /// position 0.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;
        /// <summary>
        /// Passed to the serial queue with every telegram. Polling queries also pass
        /// cTimeoutResponse, while write commands pass 0 in that place.
        /// </summary>
        private const int cTimeoutACK = 400;
        private const int cTimeoutResponse = 500;
        /// <summary>
        /// Handed to clsSerial.Init as its retry count.
        /// </summary>
        private const int cRetryCnt = 1;
        /// <summary>
        /// Polling intervals for BackgroundTask_Instance, in the unit of its TickCount argument.
        /// Each query is re-armed this far ahead when it fires.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cDistTotQueryTime = 500;
        private const int cInclinationQueryTime = 230;
        private const int cVersionInfoQueryTime = 1000;
        /// <summary>
        /// In the idle receive state, ACK and NACK are reported to the serial object and STX starts
        /// a reply frame.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        // Private variables
        private int m_TelNo;
        /// <summary>
        /// Receive parser state: 0 idle, 1 and 2 command bytes, 3 and 4 length bytes, 5 data, 6
        /// waiting for ETX.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecLen;
        private int m_RecCnt;
        /// <summary>
        /// Set by cs_evTelegramSent. The reply decoder matches a finished frame to this ID, not to
        /// the command word it received.
        /// </summary>
        private int m_LastTelIDSent;
        private int m_LastTelUniqueIDSent;
        /// <summary>
        /// Receive buffer. State 4 drops replies whose declared length is larger than these 100
        /// bytes.
        /// </summary>
        private byte[] m_RecData = new byte[100];
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Empty until the device answers query 0x200; while it is empty the background task keeps
        /// asking for it.
        /// </summary>
        private string m_VersionInfo = "";
        private double m_valDistanceMain;
        private double m_valDistanceTotalMain;
        private double m_valDistanceSat;
        private double m_valInclination;
        private double m_valInclination_dev;
        private bool m_bSatOperation;      // S.A.T. on/off
        private bool m_bSatOpStateKnown;   // true after first SATOpOnOff state change, query autonomous process until then
        /// <summary>
        /// Start value that a real counter reading differs from in practice, so the first connected
        /// background pass sends both counters.
        /// </summary>
        private double m_LastVCRCounter = -9999999;
        private double m_LastPhotoCounter = -9999999;
        /// <summary>
        /// Tick at which each query is next due. All start at 0, so each query fires on the first
        /// pass whose TickCount is positive.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetDistTotalMainTimer;
        private int m_GetInclinationTimer;
        private int m_GetVersionInfoTimer;
        private bool m_HasLatDistance;     // true => lattr. distance measuring is supported, multi-transducer device
        private bool m_HasHas3StatusLines; // true => output of status lines 3-5, pipe photo layout

        internal override ReturnCodes PreInit_Instance()
            {
            // Codepage 850 is used for every text-to-byte conversion in this class, including the
            // byte count of status lines.
            m_encoding = System.Text.Encoding.GetEncoding(850); // we need the true ANSI codepage for this function
            
            // additional startup settings
            m_HasLatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef1, m_DeviceInfo.InternalName, 0);
            // The two flags gate the lateral (S.A.T.) distance features and the extra status-line
            // and inspection objects in the Check, Execute and Get methods.
            m_HasHas3StatusLines = Settings.GetDeviceSettingBool(Settings.DevSettings.Has3StatusLines, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Shuts down any earlier instance, then opens the port at 19200 baud, 8 data bits, no
        /// parity, two stop bits and no handshake. If the port cannot be set up it returns eCOM,
        /// leaving cs created but with no handlers attached.
        /// </summary>
        internal override ReturnCodes Init_Instance()
            {
            if (cs != null)
                Shutdown();

            cs = new clsSerial();
            if (!cs.Init(m_DeviceInfo.Port, 19200, Parity.None, 8, StopBits.Two, Handshake.None, "SVC1", cRetryCnt))
                return ReturnCodes.eCOM;

            // Handlers are attached only after a successful Init, so a failed open never calls
            // into the parser.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // DEInit returns Ok without sending anything, so Init_Instance returns Ok whenever the
            // port opened.
            DEInit();   // Has to be done, as the device gets asynchronous by.

            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Closes the port and drops the reference; a later Init_Instance creates a fresh
        /// clsSerial.
        /// </summary>
        internal override void Shutdown_Instance()
            {
            if (cs != null)
                cs.Close();
            cs = null;
            }

        /// <summary>
        /// Reports which functions ExecuteFunction_Instance handles. The list matches the cases
        /// there, and OSDLatSwitch is offered only when lateral distance measuring is enabled.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
            {
            switch (functionID)
                {
                case Functions.PrintXY:
                case Functions.DeleteXY:
                case Functions.WriteTextYTime:
                case Functions.WriteMask:

                case Functions.PSCharsetDo:
                case Functions.OSDAttrColor:
                case Functions.OSDAttrEdit:
                case Functions.OSDAttrStatus:
                case Functions.PSClearScreen:
                case Functions.PSIDText:
                case Functions.PSStatusText:
                case Functions.DEInit:

                case Functions.OSDToggleObject:
                case Functions.OSDToggleObjectIndex:

                case Functions.CompSetDateTime:
                case Functions.SetAppDistanceUnit:
                    return ReturnCodes.Ok;

                case Functions.OSDLatSwitch:
                    if (!m_HasLatDistance)
                        return ReturnCodes.Unsupported;

                    return ReturnCodes.Ok;

                default:
                    return ReturnCodes.Unsupported;
                }
            }

        /// <summary>
        /// Routes an application function to its telegram builder. i1, i2, i3 and s carry
        /// per-function arguments: PrintXY passes column, row, colour mix and text, and
        /// OSDLatSwitch treats any non-zero i1 as on.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
            {
            switch (functionID)
                {
                case Functions.PSClearScreen:
                    // A positive i3 uses the parameterless ClearScreen that queues the clear
                    // command; any other value takes the overload with false.
                    if (i3 > 0)
                        return ClearScreen();
                    return ClearScreen(false);

                case Functions.DeleteXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.WriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.PrintXY:
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.PSCharsetDo:
                    WriteCharset();
                    return ReturnCodes.Ok;

                case Functions.PSStatusText:
                    return WriteOSDStatusLine(s, i1);

                case Functions.PSIDText:
                    return ShowIDText();

                case Functions.DEInit:
                    return DEInit();

                case Functions.OSDToggleObject:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.OSDToggleObjectIndex:
                    return ObjectIndexToggle((OSDObjects)i1);

                case Functions.CompSetDateTime:
                    return SetDateAndTime();

                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                case Functions.OSDAttrColor:
                    return ToggleColorMode();

                case Functions.OSDAttrEdit:
                    return ToggleEditAttribute();

                case Functions.OSDAttrStatus:
                    return ToggleStatusAttribute();

                case Functions.OSDLatSwitch:
                    if (!m_HasLatDistance)
                        return ReturnCodes.Unsupported;

                    return SatOpOnOff(i1 != 0);

                default:
                    return ReturnCodes.Unsupported;
                }
            }

        /// <summary>
        /// Lists the values readable through GetValue_Instance. SatDistance additionally needs the
        /// lateral distance setting.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
            {
            switch (valueID)
                {
                case Values.Distance:   // Distancemeter measurement
                case Values.TotalDist:  // Total Distancemeter
                case Values.Skew:       // tangents
                case Values.Slope:      // straight
                    return ReturnCodes.Ok;

                case Values.SatDistance:
                    if (!m_HasLatDistance)
                        return ReturnCodes.Unsupported;

                    return ReturnCodes.Ok;

                default:
                    return ReturnCodes.Unsupported;
                }
            }

        /// <summary>
        /// Only the distance values can be written; Skew and Slope are read-only.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
            {
            switch (valueID)
                {
                case Values.Distance:   // Distance measuring wheel
                case Values.TotalDist:  // Total Distance measuring wheel
                    return ReturnCodes.Ok;

                case Values.SatDistance:
                    if (!m_HasLatDistance)
                        return ReturnCodes.Unsupported;

                    return ReturnCodes.Ok;

                default:
                    return ReturnCodes.Unsupported;
                }
            }

        /// <summary>
        /// Returns the last decoded reply values under the lock. IsValid mirrors the connection
        /// flag, so after a timeout the values stay readable but are flagged invalid until the next
        /// ACK or reply.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
            {
            lock (m_locker)
                {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                    {
                    case Values.Distance:   // Distance measurerment
                        return m_valDistanceMain;

                    case Values.TotalDist:  // Total Distance measurerment
                        return m_valDistanceTotalMain;

                    case Values.SatDistance: // Distance measurerment
                        if (!m_HasLatDistance)
                            {
                            IsValid = false;
                            return 0;
                            }

                        return m_valDistanceSat;

                    case Values.Skew:       // Geneigtheit
                        return m_valInclination;

                    case Values.Slope:      // steigung
                        return m_valInclination_dev;

                    // Unknown IDs return the sentinel -999999 with IsValid false.
                    default:
                        IsValid = false;
                        return -999999;
                    }
                }
            }

        /// <summary>
        /// Slope is the device's own inclination value in degrees. Every other value, including the
        /// percent-based Skew, reports the application-dependent unit.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
            {
            if (valueID == Values.Slope) // here we have a user choice
                return MeasuringUnits.Degree;

            return MeasuringUnits.OverlayJMeterAppValvaRiaDep;
            }

        /// <summary>
        /// While lateral operation is on, Distance writes are accepted but not sent, and
        /// SatDistance writes are sent instead. Both use the same frame built by SetDistance.
        /// TotalDist is always sent.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
            {
            switch (valueID)
                {
                case Values.Distance:		// Distance measurerment
                    if (!m_bSatOperation)
                        return SetDistance(value);
                    else
                        return ReturnCodes.Ok;

                case Values.SatDistance:    // lattr. distance measurerment
                    if (m_HasLatDistance && m_bSatOperation)
                        return SetDistance(value, true);
                    else
                        return ReturnCodes.Ok;

                case Values.TotalDist:      // Total distance measurerment
                    return SetTotalDistance(value);

                default:
                    return ReturnCodes.Unsupported;
                }
            }

        /// <summary>
        /// Describes each supported overlay object for the UI. All supported objects can toggle;
        /// none can be switched on or off, positioned or formatted; only the inspection text fields
        /// can toggle content. Objects not listed keep the defaults of a new ObjectTableEntry.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
            {
            ObjectTableEntry o = new ObjectTableEntry(objectID);

            switch (objectID)
                {
                case OSDObjects.OSDLogo:        // Logo
                case OSDObjects.OSDPicType:     // Pipe Type / Manhole
                case OSDObjects.OSDTimeCoding:  // Time coding
                case OSDObjects.OSDPhotoLayout: // PSS V1 SW 1.11 or >= 1.21 with 3 Status lines: Toggle used as trigger for "pipe photo mode"
                case OSDObjects.OSDPhotoNumber: // Photonumber
                    o.Supported = true;
                    o.CanToggle = true;
                    o.CanOnOff = false;
                    o.CanPosition = false;
                    o.CanToggleContent = false;
                    o.CanFormat = false;
                    break;

                case OSDObjects.OSDLine13Status: // Statuszeile 3 bis 5
                    if (m_HasHas3StatusLines)
                        {
                        o.Supported = true;
                        o.CanToggle = true;
                        o.CanOnOff = false;
                        o.CanPosition = false;
                        o.CanToggleContent = false;
                        o.CanFormat = false;
                        }
                    break;

                case OSDObjects.OSDInspStreet:      // Inspection street
                case OSDObjects.OSDInspOrderer:     // Orderer
                case OSDObjects.OSDInspNumber:      // OSD7
                    o.Supported = true;
                    o.CanToggle = true;
                    o.CanOnOff = false;
                    o.CanPosition = false;
                    o.CanToggleContent = true;
                    o.CanFormat = false;
                    break;

                case OSDObjects.OSDInspMISC1:      // Inspection No
                case OSDObjects.OSDInspMISC2:      // Pipebottom
                case OSDObjects.OSDInspDate:       // Inspection date
                    if (m_HasHas3StatusLines)
                        {
                        o.Supported = true;
                        o.CanToggle = true;
                        o.CanOnOff = false;
                        o.CanPosition = false;
                        o.CanToggleContent = true;
                        o.CanFormat = false;
                        }
                    break;
                }

            return o;
            }

        /// <summary>
        /// Screen size is 40 by 22 characters; GetDevHighResMode answers 1 and any other query
        /// answers 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
            {
            switch (functionID)
                {
                case Functions.ScreenWidth:
                    return cScreenWidth;

                case Functions.ScreenHeight:
                    return cScreenHeight;

                case Functions.GetDevHighResMode:
                    return 1;
                }
            return 0;
            }

        /// <summary>
        /// Returns the ID string from the last 0x200 reply, or an empty string before one arrives.
        /// </summary>
        internal override string GetDeviceID()
            {
            return m_VersionInfo;
            }

        /// <summary>
        /// Returns Ok without queuing a telegram; both Init_Instance and Functions.DEInit go
        /// through it.
        /// </summary>
        private ReturnCodes DEInit()
            {
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Clears the screen and writes the ID string at caller position (1, 2). Before the ID
        /// reply arrives, this writes an empty text.
        /// </summary>
        private ReturnCodes ShowIDText()
            {
            ClearScreen();
            WriteTextXY(1, 2, 0, m_VersionInfo, false);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Command bytes are 0x18, 0x00 with zero length. The queue ID 0x18 is the two command
        /// bytes read low byte first, a pattern most telegrams here follow: for example, 0x40, 0x02
        /// gives 0x240.
        /// </summary>
        private ReturnCodes ClearScreen()
            {
            byte[] Data = { STX, 0x18, 0x00, 0x00, 0x00, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x18, m_TelNo++);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Positions the cursor with one frame carrying X and Y as its two data bytes, then queues
        /// the encoded text as a bare, unframed item with zero ACK timeout. The two items are
        /// queued back to back in that order.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
            {
            // For example, caller (1, 2) goes out as device column 0, row 1; each value is cast to
            // a single byte.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            byte[] Data = { STX, 0x1c, 0x00, 0x02, 0x00, (byte)X, (byte)Y, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x1c, m_TelNo++);

            byte[] TxtBytes = m_encoding.GetBytes(Text);
            cs.AddTelegramToQueue(TxtBytes, 0, 0, 0x9999, m_TelNo++);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Overwrites Length characters with spaces at the given position. A Length of 0 sends only
        /// the position frame and an empty text item.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
            {
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
            }

        /// <summary>
        /// Fits the text into one status line, pads it for alignment and sends it with command
        /// 0x43, 0x02. The length field counts the text bytes plus the trailing 0x00 that comes
        /// before ETX.
        /// </summary>
        private ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
            {
            // Cuts the text to cScreenWidth (40) characters, so the padding below never goes
            // negative.
            if (Text.Length > cScreenWidth)
                Text = Text.Substring(0, 40);

            // Alignment 1 pads on the left to full width, 2 pads with half the free space, and any
            // other value leaves the text as it is. For example, "ABCD" gets 36 leading spaces
            // when right-aligned and 18 when centred.
            if (Alignment == 1) // right
                Text = new string(' ', cScreenWidth - Text.Length) + Text;
            else if (Alignment == 2) // center
                Text = new string(' ', (cScreenWidth - Text.Length) / 2) + Text;

            // Codepage 850 uses one byte per character, so sl equals the character count, at most
            // 40. sl + 1 therefore fits the low length byte, and the high byte stays 0.
            int sl = m_encoding.GetByteCount(Text);
            byte[] Head = { STX, 0x43, 0x02, (byte)(sl + 1), 0 };
            byte[] Body = m_encoding.GetBytes(Text);
            byte[] Tail = { 0x00, ETX };
            byte[] FullArray = new byte[Head.Length + Body.Length + Tail.Length];
            System.Buffer.BlockCopy(Head, 0, FullArray, 0, Head.Length);
            System.Buffer.BlockCopy(Body, 0, FullArray, Head.Length, Body.Length);
            System.Buffer.BlockCopy(Tail, 0, FullArray, Head.Length + Body.Length, Tail.Length);

            cs.AddTelegramToQueue(FullArray, cTimeoutACK, 0, 0x243, m_TelNo++);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// These toggles carry no data; they differ only in the first command byte (0x05, 0x06,
        /// 0x07), with second byte 0x01.
        /// </summary>
        private ReturnCodes ToggleColorMode()
            {
            byte[] Data = { STX, 0x05, 0x01, 0x00, 0x00, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x105, m_TelNo++);
            return ReturnCodes.Ok;
            }

        private ReturnCodes ToggleStatusAttribute()
            {
            byte[] Data = { STX, 0x06, 0x01, 0x00, 0x00, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x106, m_TelNo++);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Unlike the other attribute toggles, this frame carries one data byte (0x01), and it then
        /// writes a fixed sample text at caller position (10, 10).
        /// </summary>
        private ReturnCodes ToggleEditAttribute()
            {
            byte[] Data = { STX, 0x07, 0x01, 0x01, 0x00, 0x01, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x107, m_TelNo++);
            WriteTextXY(10, 10, 0, "12345 ", false);
            return ReturnCodes.Ok;
            }

        private ReturnCodes ObjectToggle(OSDObjects obj)
            {
            byte[] Data;
            int tel = 0;

            switch (obj)
                {
                case OSDObjects.OSDLogo: // Logo
                    Data = new byte[] { STX, 0x01, 0x01, 0x00, 0x00, ETX };
                    tel = 0x101;
                    break;
                    
                case OSDObjects.OSDPicType: // Pipe Type / Manhole
                    Data = new byte[] { STX, 0x08, 0x01, 0x00, 0x00, ETX };
                    tel = 0x108;
                    break;

                case OSDObjects.OSDTimeCoding: // Time coding
                    Data = new byte[] { STX, 0x09, 0x01, 0x00, 0x00, ETX };
                    tel = 0x109;
                    break;

                case OSDObjects.OSDPhotoLayout: // PSS V1 SW 1.11 or >= 1.21 with 3 Status lines: Toggle used as trigger for "pipe photo mode"
                    Data = new byte[] { STX, 0x02, 0x01, 0x01, 0x00, 0x00, ETX };
                    tel = 0x1000;
                    break;

                case OSDObjects.OSDPhotoNumber:
                    Data = new byte[] { STX, 0x02, 0x01, 0x01, 0x00, 0x01, ETX };
                    tel = 0x1001;
                    break;

                case OSDObjects.OSDLine13Status: // Line 3-5 Status
                    Data = new byte[] { STX, 0x02, 0x01, 0x01, 0x00, 0x02, ETX };
                    tel = 0x1002;
                    break;

                case OSDObjects.OSDInspStreet:      // Inspection street
                    Data = new byte[] { STX, 0x0C, 0x01, 0x01, 0x00, 0x03, ETX };
                    tel = 0x10C3;
                    break;

                case OSDObjects.OSDInspOrderer:     // Orderer
                    Data = new byte[] { STX, 0x0C, 0x01, 0x01, 0x00, 0x04, ETX };
                    tel = 0x10C4;
                    break;

                case OSDObjects.OSDInspNumber:      // OSD7
                    Data = new byte[] { STX, 0x0C, 0x01, 0x01, 0x00, 0x05, ETX };
                    tel = 0x10C5;
                    break;

                case OSDObjects.OSDInspMISC1:      // Inspection No
                    Data = new byte[] { STX, 0x0C, 0x01, 0x01, 0x00, 0x06, ETX };
                    tel = 0x10C6;
                    break;

                case OSDObjects.OSDInspMISC2:      // Pipebottom
                    Data = new byte[] { STX, 0x0C, 0x01, 0x01, 0x00, 0x07, ETX };
                    tel = 0x10C7;
                    break;

                case OSDObjects.OSDInspDate:       // Inspection date
                    Data = new byte[] { STX, 0x0C, 0x01, 0x01, 0x00, 0x08, ETX };
                    tel = 0x10C8;
                    break;

                default:
                    Data = new byte[] { 0 };
                    return ReturnCodes.BadParameter;
                }

            if (tel != 0)
                cs.AddTelegramToQueue(Data, cTimeoutACK, 0x00, tel, m_TelNo++);

            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Maps each inspection field to its index 3 to 8 and sends it with command 0x0C, 0x00,
        /// where ObjectToggle sends 0x0C, 0x01 for the same index. Any other object returns
        /// BadParameter.
        /// </summary>
        private ReturnCodes ObjectIndexToggle(OSDObjects field)
            {
            byte field2 = 0;

            switch (field)
                {
                case OSDObjects.OSDInspStreet:      // Inspection street
                    field2 = 3;
                    break;

                case OSDObjects.OSDInspOrderer:     // Orderer
                    field2 = 4; 
                    break;

                case OSDObjects.OSDInspNumber:      // OSD7
                    field2 = 5;
                    break;

                case OSDObjects.OSDInspMISC1:       // Inspection No
                    field2 = 6;
                    break;

                case OSDObjects.OSDInspMISC2:       // Pipebottom
                    field2 = 7;
                    break;

                case OSDObjects.OSDInspDate:        // Inspection date
                    field2 = 8;
                    break;

                default:
                    return ReturnCodes.BadParameter;
                }

            if (field2 != 0)
                {
                byte[] Data = { STX, 0x0C, 0x00, 0x01, 0x00, field2, ETX };
                cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0xc, m_TelNo++);
                }
            return ReturnCodes.Ok;
            }


        /// <summary>
        /// Converts the value from the application unit, scales it to hundredths and sends it as a
        /// 4-byte integer in BitConverter's byte order. For example, 12.34 after conversion becomes
        /// 1234, sent as 0xD2, 0x04, 0x00, 0x00 on a little-endian machine. The reply decoder
        /// divides by 100 the same way.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance = false)
            {
            AdjustDistanceFromAppUnit(ref newDistance);
            byte[] l = BitConverter.GetBytes((int)Math.Round((newDistance * 100.0)));
            byte[] Data = { STX, 0x40, 0x02, 0x04, 0x00, l[0], l[1], l[2], l[3], ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x240, m_TelNo++);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Same scaling and layout as SetDistance, but with command 0x41, 0x02 for the total
        /// distance.
        /// </summary>
        private ReturnCodes SetTotalDistance(double newDistance)
            {
            AdjustDistanceFromAppUnit(ref newDistance);
            byte[] l = BitConverter.GetBytes((int)Math.Round((newDistance * 100.0)));
            byte[] Data = { STX, 0x41, 0x02, 0x04, 0x00, l[0], l[1], l[2], l[3], ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x241, m_TelNo++);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// switch lattr. distance measurement on/off
        /// </summary>
        private ReturnCodes SatOpOnOff(bool isOn)
            {
            // if change is allowed
            if ((m_bSatOperation && !isOn) || (!m_bSatOperation && isOn) || !m_bSatOpStateKnown)
                {
                // A frame is sent only when the requested state differs from the stored one or no
                // state has been set yet, so the first call always sends. For example, with the
                // state known to be on, a second ON request is only logged as ignored. The command
                // byte is 0x95 for on and 0x96 for off.
                var Data = new byte[] { STX, 0x00, 0x02, 0x00, 0x00, ETX };
                Data[1] = (byte)(isOn ? 0x95 : 0x96);
                cs.AddTelegramToQueue(Data, cTimeoutACK, 0, isOn ? 0x0295 : 0x0296, m_TelNo++);

                // The stored state decides where 0x201 replies go and which SetValue_Instance
                // writes are sent. It switches as soon as the command is queued, not when the
                // command is acknowledged.
                m_bSatOperation = isOn;
                if (!m_bSatOpStateKnown)
                    m_bSatOpStateKnown = true;

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "SatOpOnOff", isOn ? "ON" : "OFF");
                }
            else
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "SatOpOnOff", "Command ignored");

            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Splits the seconds into hour, minute and second parts of one byte each. TimeSpan.Hours
        /// excludes whole days, so 3725 s is sent as 1, 2, 5, and 90000 s (one day and one hour) as
        /// 1, 0, 0.
        /// </summary>
        private ReturnCodes SetVideoCounter(double seconds)
            {
            TimeSpan ts = TimeSpan.FromSeconds(seconds); // Formt in h/m/s korrekt aus!

            byte[] Data = { STX, 0x42, 0x02, 0x04, 0x00, (byte)ts.Hours, (byte)ts.Minutes, (byte)ts.Seconds, 0x00, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x242, m_TelNo++);
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// Sends the current local time and then the date as two frames (commands 0x04 and 0x05,
        /// second byte 0x00). The year is cut to its last two digits by % 100.
        /// </summary>
        private ReturnCodes SetDateAndTime()
            {
            DateTime dat = DateTime.Now;

            byte[] Data = { STX, 0x04, 0x00, 0x04, 0x00, (byte)dat.Hour, (byte)dat.Minute, (byte)dat.Second, 0x00, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x04, m_TelNo++);

            byte[] Data2 = { STX, 0x05, 0x00, 0x04, 0x00, (byte)dat.Day, (byte)dat.Month, (byte)(dat.Year % 100), 0x00, ETX };
            cs.AddTelegramToQueue(Data2, cTimeoutACK, 0, 0x05, m_TelNo++);
            // Toggling the same object twice leaves its displayed state as it was.
            ObjectToggle(OSDObjects.OSDPhotoNumber); // switch off
            ObjectToggle(OSDObjects.OSDPhotoNumber); // switch back on
            return ReturnCodes.Ok;
            }

        /// <summary>
        /// The photo count goes in the first data byte, cast from double to byte, followed by a
        /// zero second byte.
        /// </summary>
        private ReturnCodes SetPhotoCounter(double cnt)
            {
            byte[] Data = { STX, 0x48, 0x02, 0x02, 0x00, (byte)cnt, 0, ETX };
            cs.AddTelegramToQueue(Data, cTimeoutACK, 0, 0x248, m_TelNo++);
            return ReturnCodes.Ok;
            }



        /// <summary>
        /// this single system background task continously retrieves all relevant
        /// DataValues from the PSSV1 device, all other instances need not query the device
        /// any more.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
            {
            // Each query runs once its due tick has passed and is then re-armed one interval
            // ahead. The unchecked subtraction keeps this comparison correct when the tick count
            // wraps: due at int.MaxValue - 10 with now at int.MinValue + 5 gives 16, so the query
            // fires. Exceptions are logged, so one failing pass does not stop later ones.
            try
                {
                // retrieve main data periodically
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                    {
                    // Distance and total distance are polled even while disconnected, so their
                    // ACKs and replies are what set m_ConnectionFlag again after a timeout. The
                    // inclination and ID queries wait for that flag.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] Data1 = { STX, 0x01, 0x02, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(Data1, cTimeoutACK, cTimeoutResponse, 0x201, m_TelNo++);
                    }

                if (unchecked(TickCount - m_GetDistTotalMainTimer) > 0)
                    {
                    m_GetDistTotalMainTimer = TickCount + cDistTotQueryTime;
                    byte[] Data1 = { STX, 0x02, 0x02, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(Data1, cTimeoutACK, cTimeoutResponse, 0x202, m_TelNo++);
                    }


                if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ConnectionFlag)
                    {
                    m_GetInclinationTimer = TickCount + cInclinationQueryTime;
                    byte[] Data1 = { STX, 0x03, 0x02, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(Data1, cTimeoutACK, cTimeoutResponse, 0x203, m_TelNo++);
                    }


                // retrieve device ID string once, by then; also use to check whether PSS device is present
                if (m_VersionInfo.Length == 0 && unchecked(TickCount - m_GetVersionInfoTimer) > 0 && m_ConnectionFlag)
                    {
                    // The ID query repeats every cVersionInfoQueryTime until a reply fills
                    // m_VersionInfo; the empty check stops it after that.
                    m_GetVersionInfoTimer = TickCount + cVersionInfoQueryTime;
                    byte[] Data1 = { STX, 0x00, 0x02, 0x00, 0x00, ETX };
                    cs.AddTelegramToQueue(Data1, cTimeoutACK, cTimeoutResponse, 0x200, m_TelNo++);
                    }

                bool valid;

                if (m_ConnectionFlag)
                    {
                    // Counters are read from m_ValvaRiaCOMM and pushed only when they change. The
                    // validity flag from the read is not checked.
                    double v = m_ValvaRiaCOMM.GetValue(Values.VCRCounter, out valid);
                    if (m_LastVCRCounter != v)
                        {
                        SetVideoCounter(v);
                        m_LastVCRCounter = v;
                        }
                    }
                
                if (m_ConnectionFlag)
                    {
                    double v = m_ValvaRiaCOMM.GetValue(Values.PhotoCounter, out valid);
                    if (m_LastPhotoCounter != v)
                        {
                        SetPhotoCounter(v);
                        m_LastPhotoCounter = v;
                        }
                    }
                
                }
            catch (Exception ex)
                {
                clsLogging.WriteException(clsCore.enmClassTypes.MiraRio, CLASS_NAME, "BackgrundTask", "", ex);
                }
            }

        /// <summary>
        /// A timeout marks the link as down under the lock and drops any half-read frame, so the
        /// next byte is parsed from the idle state.
        /// </summary>
        private void cs_evTimeout()
            {
            m_Timeouts++;
            lock (m_locker)
                m_ConnectionFlag = false;
            m_RecState = 0;
            }

        /// <summary>
        /// Records the telegram ID and unique ID of the telegram just sent; a reply that completes
        /// afterwards is decoded according to this ID.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
            {
            m_LastTelIDSent = TelegramID;
            m_LastTelUniqueIDSent = UniqueID;
            m_ResponseTimer.Restart();
            }

        /// <summary>
        /// State machine for device replies, fed one byte per call. Outside a frame it reports ACK
        /// and NACK to the serial object. A frame is STX, two command bytes (first low, second
        /// high), length low and high, data, then ETX.
        /// </summary>
        private void cs_evByteArrived(byte bin)
            {
            switch (m_RecState)
                {
                case 0:
                    switch (bin)
                        {
                        case ACK:
                            cs.ACKFound = true;
                            // An ACK alone also marks the connection as up, so acknowledged
                            // write-only telegrams keep the link flagged as good.
                            m_ConnectionFlag = true;
                            break;

                        case NACK:
                            cs.NACKFound = true;
                            break;

                        case STX:
                            m_RecState = 1;
                            break;
                        }
                    break;

                case 1: // command HiByte
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;

                case 2: // + Lowbyte
                    m_RecCmd |= bin << 8;
                    m_RecState = 3;
                    break;

                case 3: // Length Low
                    m_RecLen = bin;
                    m_RecState = 4;
                    break;

                case 4: // Length High
                    m_RecLen |= bin << 8;
                    m_RecCnt = 0;
                    // Oversized frames are dropped, and their remaining bytes are then read in the
                    // idle state, where only ACK, NACK and STX have any effect.
                    if (m_RecLen > m_RecData.Length)
                        m_RecState = 0;     // frame does not fit into receive buffer, discard
                    else if (m_RecLen == 0)
                        m_RecState = 6;     // no data, expect tail
                    else
                        m_RecState = 5;
                    break;

                case 5:     // Data
                    // m_RecCnt stays below m_RecLen, which state 4 limited to the buffer size, so
                    // the write stays inside m_RecData.
                    m_RecData[m_RecCnt++] = bin;
                    if (m_RecCnt == m_RecLen)
                        m_RecState = 6;
                    break;

                case 6:     // Tail
                    // A frame counts only when the byte after the data is ETX; any other byte
                    // discards the frame and returns the parser to its idle state.
                    if (bin != ETX)
                        m_RecState = 0;
                    else
                        {
                        lock (m_locker)
                            {
                            // A complete frame is acknowledged and flagged as the expected
                            // response before it is decoded.
                            cs.SendACKNACK(ACK);
                            cs.ResponseFound = true;
                            m_ConnectionFlag = true;
                            m_RecState = 0;

                            switch (m_LastTelIDSent)
                                {
                                case 0x200:     // device ID string
                                    // The last data byte is left out of the string; Math.Max keeps
                                    // a zero-length reply from giving a negative count.
                                    m_VersionInfo = m_encoding.GetString(m_RecData, 0, Math.Max(0, m_RecLen - 1));
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "cs_evByteArrived", "id string: " + m_VersionInfo);
                                    break;

                                case 0x201:     // Sondenlaenge (meter)
                                    // In lateral mode this reply is stored as the lateral distance
                                    // instead of the main one. The raw integer is in hundredths:
                                    // 1234 becomes 12.34 before unit conversion.
                                    if (m_bSatOperation)
                                        {
                                        m_valDistanceSat = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                        AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                        }
                                    else
                                        {
                                        m_valDistanceMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        }
                                    break;

                                case 0x202:     // Summe totale Sondenlaenge in Meter
                                    m_valDistanceTotalMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceTotalMain);
                                    break;

                                case 0x203:     // Inkilnation Steigung in Grad
                                    m_valInclination_dev = BitConverter.ToInt32(m_RecData, 0) / 100.0; // value is ° or # ( dependent on hostsoftw setting)
                                    // Converts the device angle in degrees to a percent grade. For
                                    // example, raw 4500 gives 45.00 degrees, and tan(45°) * 100 =
                                    // 100 percent. Skew returns this value, while Slope returns
                                    // the angle.
                                    m_valInclination = Math.Tan(m_valInclination_dev / 360.0 * 2 * Math.PI) * 100.0;     // calculate %
                                    break;

                                // Replies decoded against any ID other than the four queries are
                                // only logged.
                                default:
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "cs_evByteArrived", "unknown data: cmd: 0x" + m_LastTelIDSent.ToString("X"));
                                    break;
                                }
                            }
                        }
                    break;

                // Any state outside 0 to 6 resets the parser to idle.
                default:
                    m_RecState = 0;
                    break;
                }
            }
        }
    }
