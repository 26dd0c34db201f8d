/*
 * Drives an on-screen display unit that also measures values, over a serial line. The overrides
 * map application functions, objects and values onto framed byte telegrams queued on a clsSerial
 * instance, and a byte-by-byte state machine parses the device's replies. BackgroundTask_Instance
 * polls distance, inclination, temperature, watchdog, radial-scan and firmware-ID queries on
 * separate intervals, and pushes the video and photo counters whenever they change. Each reply is
 * decoded by the ID of the telegram last reported as sent, and the decoded values are stored under
 * m_locker, where GetValue_Instance reads them. Init_Instance must run before any sending method,
 * because they all use cs. PreInit_Instance sets the encoding and the flags that switch the
 * optional features.
 */
using System;
using ValvaRia.VideoInterfaces;
using System.Text;
using System.Collections.Generic;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Device driver built on DeviceBase. Outgoing frames share one layout: SOH, a two-byte header
    /// (0x00 0xC0 for commands, 0x01 0xC0 for queries), a 16-bit payload length sent LSB first, a
    /// command byte, any data bytes, and then EOT. Raw text written by WriteTextXY is the one
    /// exception and is sent unframed.
    /// </summary>
    internal class Device_PSSVC2 : DeviceBase
    {
        /// <summary>
        /// Class name passed to clsLogging so that log entries show where they came from.
        /// </summary>
        private const string CLASS_NAME = "Device_PSSVC2";

        //screen size
        private const int cScreenWidth = 40;
        /// <summary>
        /// Visible text area in characters. WriteOSDStatusLine pads and truncates to cScreenWidth,
        /// and QueryFeature_Instance reports both sizes.
        /// </summary>
        private const int cScreenHeight = 22;

        //screen offsets
        private const int cScreenXOffset = -1;
        /// <summary>
        /// Added to caller coordinates in WriteTextXY before they are sent, so a caller's column 1
        /// goes out as 0.
        /// </summary>
        private const int cScreenYOffset = -1;

        //timeouts
        private const int cTimeoutACK = 1000;       //1000ms
        /// <summary>
        /// Response timeout, passed only with the polling queries; plain commands pass 0 for it.
        /// </summary>
        private const int cTimeoutResponse = 1500;  //1500ms
        /// <summary>
        /// Not referenced anywhere in this class.
        /// </summary>
        private const int cRetryCnt = 1;            //1 retry

        //queries updates
        private const int cDistMainQueryTime = 250;        //250ms
        /// <summary>
        /// Each query period below is added to the current tick to give the next due tick for its
        /// poll in BackgroundTask_Instance.
        /// </summary>
        private const int cDistTotQueryTime = 500;          //500ms
        private const int cInclinationQueryTime = 230;      //230ms
        private const int cTemperatureQueryTime = 1500;     //1500ms
        private const int cWDStatusQueryTime = 3000;        //3000ms
        private const int cRadScanStatusQueryTime = 800;    //800ms
        /// <summary>
        /// Retry period for the firmware-ID query, which is repeated only while m_VersionInfo is
        /// still empty.
        /// </summary>
        private const int cVersionInfoQueryTime = 1000;     //1000ms

        //protocol bytes
        private const byte SOH = 1;
        private const byte EOT = 4;
        private const byte ACK = 6;
        /// <summary>
        /// Single-byte replies seen in receive state 0; the parser also sends ACK back after every
        /// complete response.
        /// </summary>
        private const byte NACK = 21;
        /// <summary>
        /// Guards the measured values and m_ConnectionFlag shared by the serial receive handler and
        /// GetValue_Instance.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// Running counter passed as the unique ID of every queued telegram; it is post-incremented
        /// once per AddTelegramToQueue call.
        /// </summary>
        private int m_TelNo;

        /// <summary>
        //command list see: "zusatz_serial_protokoll_svc2.pdf"
        //0x00 - 0x1F reserved
        //0x20 - 0xFF
        /// </summary>

        //reception handling

        private int m_RecState;
        /// <summary>
        /// Receive-parser state: 0 idle, 1 and 2 command bytes, 3 and 4 length bytes, 5 payload, 6
        /// waiting for EOT. The received command is assembled but never used for dispatch.
        /// </summary>
        private int m_RecCmd;
        private int m_RecLen;
        /// <summary>
        /// Count of payload bytes stored so far; it is reset when the length MSB arrives and
        /// compared with m_RecLen to detect the end of the payload.
        /// </summary>
        private int m_RecCnt;
        /// <summary>
        /// Payload buffer. Its 100-byte size is the largest length the parser accepts; a longer
        /// frame is dropped.
        /// </summary>
        private byte[] m_RecData = new byte[100];
        /// <summary>
        /// Set by the sent event and used in state 6 to decide how a response payload is decoded,
        /// so a reply is always read as the answer to the most recently sent telegram.
        /// </summary>
        private int m_LastTelIDSent;
        private int m_LastTelUniqueIDSent;

        //timers
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();

        //measure values
        private double m_valDistanceMain;
        /// <summary>
        /// Millisecond stamp taken from ValvaRiaCOMM.msTimer when a main distance is stored;
        /// GetValueTimestamp_Instance returns it.
        /// </summary>
        private int m_valDistanceMainTS;
        private double m_valDistanceTotalMain;
        private double m_valDistanceSat;
        private int m_valDistanceSatTS;
        private double m_valInclination;
        /// <summary>
        /// Raw inclination in degrees as reported. m_valInclination holds the value derived from it
        /// as tangent × 100.
        /// </summary>
        private double m_valInclination_dev;
        private double m_valTemperature;
        /// <summary>
        /// Single status byte from the watchdog query, stored without interpretation.
        /// </summary>
        private int m_valWatchdogStatus;
        private int m_valRadialScanStatus;

        //housekeeping variables
        private string m_VersionInfo = "";
        /// <summary>
        /// When true, main-distance replies go into the satellite distance fields instead of the
        /// main ones, and SetValue_Instance accepts only the satellite distance.
        /// </summary>
        private bool m_bSatOperation;
        /// <summary>
        /// False until the first SatOpOnOff call, which forces the first on/off telegram to be sent
        /// whatever m_bSatOperation holds.
        /// </summary>
        private bool m_bSatOpStateKnown;
        /// <summary>
        /// Next-due tick values for each periodic query. They start at 0, so the first background
        /// pass with a positive tick count sends every query at once.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_GetDistTotalMainTimer;
        private int m_GetInclinationTimer;
        private int m_GetTemperatureTimer;
        private int m_GetWatchdogTimer;
        private int m_GetRadScanTimer;
        private int m_GetVersionInfoTimer;

        /// <summary>
        /// Feature flags read in PreInit_Instance. They gate the satellite distance and radial scan
        /// in the check, execute and value methods, and gate the radial-scan polling.
        /// </summary>
        private bool m_HasLatDistance;
        private bool m_HasRadialScan;

        /// <summary>
        /// Last counter values sent to the device. The start value differs from any ordinary
        /// counter, so the first connected background pass sends both counters.
        /// </summary>
        private double m_LastVCRCounter = -9999999;
        private double m_LastPhotoCounter = -9999999;

        /// <summary>
        /// Maps the telegram IDs handed to AddTelegramToQueue to names for cs_evGetTelIDName.
        /// Queries use 0x100 plus their query byte and raw text uses 0x9999; IDs missing here
        /// resolve to "n.a.".
        /// </summary>
        private Dictionary<int, string> commandNames = new Dictionary<int, string>() {
            {0x10, "ClearScreen" },
            {0x13, "SetCursorPos" },
            {0x9999, "WriteText" },
            {0x02, "SetVideoCounter" },
            {0x03, "SetPhotoCounter" },
            {0x101, "query main distance" },
            {0x102, "query total distance" },
            {0x103, "query inclination" },
            {0x106, "query temperature" },
            {0x105, "query watchdog" },
            {0x107, "query radial scan" },
            {0x100, "query firmware id" },

        };



        /// <BOSDI>
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 850 encoding, used for all outgoing text and for decoding the firmware ID
            // string.
            m_encoding = Encoding.GetEncoding(850);
            // Both flags are read by the device's internal name with index 0; they must be set
            // before Init_Instance so that polling and feature checks see them.
            m_HasLatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef1, m_DeviceInfo.InternalName, 0);
            m_HasRadialScan = Settings.GetDeviceSettingBool(Settings.DevSettings.HasRadialScan, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.OK;
        }
        /// <summary>
        /// Replaces any existing serial connection, opens the port at 38400 baud with 8 data bits,
        /// no parity, two stop bits and no handshake, then hooks the four clsSerial events. It
        /// returns IOERROR if the port does not open.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                //if a connection already exists close it
                Shutdown();
            }

            // A fresh clsSerial is created on every call; handlers are attached only after Init
            // succeeds.
            cs = new clsSerial();
            
            if (!cs.Init(m_DeviceInfo.Port, 38400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.Two, System.IO.Ports.Handshake.None, "SVC2", 1))
                return ReturnCodes.IOERROR;

            // The byte handler feeds the receive state machine, the sent handler records which
            // telegram a reply belongs to, and the timeout handler clears the connection state.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            cs.evGetTelIDName += new clsSerial.GetTelIDName(cs_evGetTelIDName);

            // DEInit only returns OK, so this call has no effect on the device.
            DEInit();

            return ReturnCodes.OK;
        }
        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();
            // Clearing cs lets the next Init_Instance skip its Shutdown call.
            cs = null;
            return;
        }
        /// <summary>
        /// Lists the functions this device accepts. It matches the cases handled in
        /// ExecuteFunction_Instance, with SatOpOnOff and RadialScanOnOff reported only when their
        /// feature flags are set.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextXY:
                case Functions.WriteTextYTime:
                case Functions.DeleteTextXY:
                case Functions.WriteCharSet:
                case Functions.ShowNetworkID:
                case Functions.ShowString:
                case Functions.OSDObjectToggle:
                case Functions.OSDObjectIndexToggle:
                case Functions.ChangeColorMode:
                case Functions.ToggleEditAttribute:
                case Functions.ToggleStatusAttribute:
                case Functions.WriteMask:
                case Functions.WriteOSDStatusLine:
                case Functions.SyncDateTimeWithIF:
                case Functions.SetAppDistanceUnit:
                    return ReturnCodes.OK;
                case Functions.SatOpOnOff:
                    if (m_HasLatDistance)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.NOTIMPLEMENTED;
                case Functions.RadialScanOnOff:
                    if (m_HasRadialScan)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.NOTIMPLEMENTED;
                default:
                    return ReturnCodes.NOTIMPLEMENTED;
            }
        }
        /// <summary>
        /// Dispatches an application function to a protocol method. The generic arguments i1, i2,
        /// i3 and s mean different things per function, for example X, Y, colour mix and text for
        /// WriteTextXY, or object ID in i1 for the toggles.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // A positive i3 selects the parameterless ClearScreen; otherwise the overload
                    // taking false is called.
                    if (i3 > 0)
                        return ClearScreen();
                    else
                        return ClearScreen(false);
                case Functions.WriteTextXY:
                    return WriteTextXY(i1, i2, i3, s);
                case Functions.DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);
                case Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);
                case Functions.WriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                case Functions.WriteCharSet:
                    WriteCharset();
                    return ReturnCodes.OK;
                case Functions.WriteOSDStatusLine:
                    return WriteOSDStatusLine(s, i1);
                case Functions.ShowNetworkID:
                    return ShowIDText();
                case Functions.ShowString:
                    // ShowString is routed to DEInit, which sends nothing and returns OK.
                    return DEInit();
                case Functions.OSDObjectToggle:
                    return ObjectToggle((OSDObjects)i1);
                case Functions.OSDObjectIndexToggle:
                    return ObjectIndexToggle((OSDObjects)i1);
                case Functions.SyncDateTimeWithIF:
                    return SetDateAndTime();
                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                case Functions.ChangeColorMode:
                    return ToggleColorMode();
                case Functions.ToggleEditAttribute:
                    return ToggleEditAttribute();
                case Functions.ToggleStatusAttribute:
                    return ToggleStatusAttribute();
                case Functions.SatOpOnOff:
                    if (m_HasLatDistance)
                        return SatOpOnOff(i1 != 0);
                    else
                        return ReturnCodes.NOTIMPLEMENTED;
                case Functions.RadialScanOnOff:
                    if (m_HasRadialScan)
                        return RadialScanOnOff(i1 != 0);
                    else
                        return ReturnCodes.NOTIMPLEMENTED;
                default:
                    return ReturnCodes.NOTIMPLEMENTED;
            }
        }        
        /// <summary>
        /// Values the device can deliver; the satellite distance and radial-scan status fall
        /// through to NOTIMPLEMENTED when their feature flag is off.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMainDev1:
                case Values.DistanceTotalMainDev1:
                case Values.InclinationDev1:
                case Values.InclinationDev1_Angle:
                case Values.Temperature:
                case Values.WatchdogStatus:
                    return ReturnCodes.OK;
                case Values.DistanceSatDev1:
                    if (m_HasLatDistance)
                        return ReturnCodes.OK;
                    break;
                case Values.RadialScanStatus:
                    if (m_HasRadialScan)
                        return ReturnCodes.OK;
                    break;
            }
            return ReturnCodes.NOTIMPLEMENTED;
        }
        /// <summary>
        /// Values the application may write: only the distances, which SetValue_Instance turns into
        /// set telegrams.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMainDev1:
                case Values.DistanceTotalMainDev1:
                    return ReturnCodes.OK;
                case Values.DistanceSatDev1:
                    if (m_HasLatDistance)
                        return ReturnCodes.OK;
                    break;
            }
            return ReturnCodes.NOTIMPLEMENTED;
        }
        /// <summary>
        /// Returns the last decoded value under m_locker so it cannot interleave with an update
        /// from the receive handler. Validity is the current connection flag, not the age of the
        /// value.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double dRet;
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DistanceMainDev1:
                        dRet = m_valDistanceMain;
                        break;
                    case Values.DistanceTotalMainDev1:
                        dRet = m_valDistanceTotalMain;
                        break;
                    case Values.DistanceSatDev1:
                        if (m_HasLatDistance)
                            dRet = m_valDistanceSat;
                        else
                        {
                            // Without the lateral-distance feature the satellite distance is
                            // reported as 0 and invalid, whatever was stored.
                            IsValid = false;
                            dRet = 0;
                        }
                        break;
                    case Values.InclinationDev1:
                        dRet = m_valInclination;
                        break;
                    case Values.InclinationDev1_Angle:
                        dRet = m_valInclination_dev;
                        break;
                    case Values.Temperature:
                        dRet = m_valTemperature;
                        break;
                    case Values.WatchdogStatus:
                        dRet = m_valWatchdogStatus;
                        break;
                    case Values.RadialScanStatus:
                        dRet = m_valRadialScanStatus;
                        break;
                    default:
                        // Unknown value IDs return -999999 with IsValid false.
                        dRet = -999999;
                        IsValid = false;
                        break;
                }
            }
            return dRet;
        }
        /// <summary>
        /// Adds a timestamp to GetValue_Instance. Only the main and satellite distances carry one,
        /// and any invalid or other value reports -1.
        /// </summary>
        internal override double GetValueTimestamp_Instance(Values valueID, out int timestamp, out bool IsValid)
        {
            var ret = GetValue_Instance(valueID, out IsValid);
            if (!IsValid)
            {
                timestamp = -1;
                return ret;
            }
            switch (valueID)
            {
                case Values.DistanceMainDev1:
                    timestamp = m_valDistanceMainTS;
                    break;
                case Values.DistanceSatDev1:
                    timestamp = m_valDistanceSatTS;
                    break;
                default:
                    timestamp = -1;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Only angle, temperature and the two status values have a declared unit; everything else,
        /// including the distances, reports unknown.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.InclinationDev1_Angle:
                    return MeasuringUnits.Degree;
                case Values.Temperature:
                    return MeasuringUnits.DegreeCelsius;
                case Values.WatchdogStatus:
                    return MeasuringUnits.notypenounit;
                case Values.RadialScanStatus:
                    return MeasuringUnits.notypenounit;
                default:
                    return MeasuringUnits.unknown;
            }
        }

        //Set Values if desired value set command - this will be handled by ValvaRiaCOMM class otherwise via Execute Function:
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // Writes a distance to the device. A main distance is sent only outside satellite
            // operation and a satellite distance only inside it with the feature on; in the other
            // cases the method sends nothing and still returns OK.
            switch (valueID)
            {
                case Values.DistanceMainDev1:
                    if (!m_bSatOperation)
                        return SetDistance(value, false);
                    break;
                case Values.DistanceSatDev1:
                    if (m_HasLatDistance && m_bSatOperation)
                        return SetDistance(value, true);
                    break;
                case Values.DistanceTotalMainDev1:
                    // Total distance is sent regardless of satellite mode.
                    return SetTotalDistance(value);
                default:
                    return ReturnCodes.NOTIMPLEMENTED;
            }
            return ReturnCodes.OK;
        }


        /// <EOSDI>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Builds the capability entry for an OSD object; the toggle-only fields and the free
            // fields, which can also change content, are marked supported.
            ObjectTableEntry ote = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.ShellFrame:
                case OSDObjects.VideoCounterField:
                case OSDObjects.ColorStatusField:
                case OSDObjects.EditStatusField:
                case OSDObjects.DateField:
                case OSDObjects.RecPlayStatusField:
                    ote.Supported = true;
                    ote.CanToggle = true;
                    ote.CanOnOff = false;
                    ote.CanPosition = false;
                    ote.CanToggleContent = false;
                    ote.CanFormat = false;
                    break;
                case OSDObjects.FreeAssignableField1:
                case OSDObjects.FreeAssignableField2:
                case OSDObjects.FreeAssignableField3:
                case OSDObjects.FreeAssignableField4:
                case OSDObjects.FreeAssignableField5:
                case OSDObjects.FreeAssignableField6:
                    ote.Supported = true;
                    ote.CanToggle = true;
                    ote.CanOnOff = false;
                    ote.CanPosition = false;
                    ote.CanToggleContent = true;
                    ote.CanFormat = false;
                    break;
                // Mode bars, status lines and the cross keep the entry as constructed, with no
                // capability set here.
                case OSDObjects.ModeBar1:
                    break;
                case OSDObjects.ModeBar2:
                    break;
                case OSDObjects.StatusLine1:
                    break;
                case OSDObjects.StatusLine2:
                    break;
                case OSDObjects.Cross:
                    break;
            }
            return ote;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                // The screen size comes from the constants; every other feature query returns 0.
                case Functions.QueryScreenWidth:
                    return cScreenWidth;
                case Functions.QueryScreenHeight:
                    return cScreenHeight;
                case Functions.QueryAppDistanceUnit:
                    // Constant reply for the application distance unit query.
                    return 1;
                default:
                    return 0;
            }
        }

        internal override string GetDeviceID()
        {
            // Empty until the firmware ID reply has been decoded in cs_evByteArrived.
            return m_VersionInfo;
        }

        //protocol specific functions:

        private ReturnCodes DEInit()
        {
            // Does nothing and returns OK; Init_Instance and the ShowString function both call it.
            return ReturnCodes.OK;
        }
        /// <summary>
        /// Clears the screen, then writes the firmware ID at column 1, row 2 without charset
        /// conversion; before the ID reply it writes an empty string.
        /// </summary>
        private ReturnCodes ShowIDText()
        {
            ClearScreen();
            WriteTextXY(1, 2, 0, m_VersionInfo, false);
            return ReturnCodes.OK;
        }
        private ReturnCodes ClearScreen()
        {
            // Single-command frame: length 1 covers only the command byte 0x10.
            byte[] cmd = {
                SOH, 0x00, 0xC0,
                0x01, 0x00, //data len: cmd only
                0x10,
                EOT};
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x10, m_TelNo++);
            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends two telegrams in order: a framed cursor-position command (0x13) carrying X and Y
        /// as one byte each, then the raw encoded text with no frame. colormix and ConvertCharset
        /// do not affect what is sent.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, String Text, bool ConvertCharset = true)
        {
            //Handle screen and valvaria text coordinates:
            X += cScreenXOffset;
            // Example: X=1, Y=2 become 0 and 1 here, so the cursor frame carries data bytes 0x00
            // 0x01.
            Y += cScreenYOffset;

            //set cursor pos:
            byte[] cmd = {
                SOH, 0x00, 0xC0,
                0x03, 0x00, //data len: cmd, x and y are transfered 1byte per each parameter
                0x13,
                (byte)(X), (byte)(Y),
                EOT};
            // The cursor telegram must be queued before the text so that the text lands at the new
            // position.
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x13, m_TelNo++);

            //put text into buffer
            //client takes string and converts characters directly to desired text format
            //OEM: CP850 (ValvaRia implementation)
            byte[] ctext = m_encoding.GetBytes(Text);
            // The raw text is queued with 0 as ACK timeout and the 0x9999 ID, unlike every framed
            // command in this class.
            cs.AddTelegramToQueue(ctext, 0, 0, 0x9999, m_TelNo++);


            return ReturnCodes.OK;
        }
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Erases by writing Length spaces at the same position; a Length of 0 sends an empty
            // text telegram.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        /// <summary>
        /// Sends command 0x06 with the text padded for alignment and followed by a 0x00 byte. The
        /// length field counts the command byte and that 0x00, so it is the text byte count plus 2.
        /// </summary>
        private ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
        {
            //maxlen = cScreenWidth
            //Alignment: 0=left, 1=right, 2=center
            if (Text.Length > cScreenWidth)
                Text = Text.Substring(0, cScreenWidth);

            switch (Alignment)
            {
                case 1://right
                    // Right alignment pads to exactly cScreenWidth: "ABC" gets 37 leading spaces.
                    Text = new string(' ', cScreenWidth - Text.Length) + Text;
                    break;
                case 2: //center
                    // Centre uses integer halving: for "ABC", (40-3)/2 = 18 leading spaces and no
                    // trailing padding.
                    Text = new string(' ', (cScreenWidth - Text.Length) / 2) + Text;
                    break;
                default:
                    break;
            }
            // The text is at most 40 characters and code page 850 uses one byte per character, so
            // len + 2 stays within one byte and the MSB can stay 0.
            byte len = (byte)m_encoding.GetByteCount(Text);
            byte[] cmd = {
                SOH, 0x00, 0xC0,
                //telegram length = 0x02 + string length
                (byte)( len + 2 ), 0x00, //Command with more than 255 bytes not possible => MSB = 0
                0x06,
            };
            //convert string to byte Array in correct charset
            byte[] ctext = m_encoding.GetBytes(Text);
            byte[] cmd2 = { 0x00, EOT };
            // The frame is joined from header, text and the 0x00/EOT tail with three block copies.
            byte[] all = new byte[cmd.Length + ctext.Length + cmd2.Length];
            System.Buffer.BlockCopy(cmd, 0, all, 0, cmd.Length);
            System.Buffer.BlockCopy(ctext, 0, all, cmd.Length, ctext.Length);
            System.Buffer.BlockCopy(cmd2, 0, all, cmd.Length + ctext.Length, cmd2.Length);

            cs.AddTelegramToQueue(all, cTimeoutACK, 0, 0x06, m_TelNo++);

            return ReturnCodes.OK;
        }
        private ReturnCodes ToggleColorMode()
        {
            byte[] cmd = {
                SOH, 0x00, 0xC0,
                0x01, 0x00, //data len: cmd only
                0x19,
                EOT};
            // Toggles the colour mode with the single command 0x19; 0x1A and 0x1B below follow the
            // same form.
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x19, m_TelNo++);
            return ReturnCodes.OK;
        }
        private ReturnCodes ToggleStatusAttribute()
        {
            byte[] cmd = {
                SOH, 0x00, 0xC0,
                0x01, 0x00, //data len: cmd only
                0x1A,
                EOT};
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x1A, m_TelNo++);
            return ReturnCodes.OK;
        }
        private ReturnCodes ToggleEditAttribute()
        {
            byte[] cmd = {
                SOH, 0x00, 0xC0,
                0x01, 0x00, //data len: cmd only
                0x1B,
                EOT};
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x1B, m_TelNo++);

            // After the toggle telegram, the fixed text "12345 " is queued at column 10, row 10.
            WriteTextXY(10, 10, 0, "12345 ", false);

            return ReturnCodes.OK;
        }
        /// <summary>
        /// Toggles an OSD object. ShellFrame, the video counter and the colour status use single
        /// commands; the edit, date and rec/play fields use command 0x16 with an index byte, and
        /// the free fields use 0x1F with indices 0x03 to 0x08.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            byte[] cmd;
            // Used as the telegram ID for the queue. Every handled case sets it non-zero, so the
            // check below only stops the default path, which has already returned.
            int iAns = 0;
            switch (obj)
            {
                case OSDObjects.ShellFrame:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0,
                        0x01, 0x00,
                        0x15,
                        EOT};
                    iAns = 0x15;
                    break;
                case OSDObjects.VideoCounterField:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0,
                        0x01, 0x00,
                        0x1C,
                        EOT};
                    iAns = 0x1C;
                    break;
                case OSDObjects.ColorStatusField:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0,
                        0x01, 0x00,
                        0x1D,
                        EOT};
                    iAns = 0x1D;
                    break;
                case OSDObjects.EditStatusField:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x16,
                        0x00,
                        EOT};
                    // Two-byte IDs put the command in the high byte and the index in the low byte,
                    // for example 0x1601 for the date field.
                    iAns = 0x1600;
                    break;
                case OSDObjects.DateField:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x16,
                        0x01,
                        EOT};
                    iAns = 0x1601;
                    break;
                case OSDObjects.RecPlayStatusField:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x16,
                        0x02,
                        EOT};
                    iAns = 0x1F03;
                    break;
                case OSDObjects.FreeAssignableField1:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x1F,
                        0x03,
                        EOT};
                    iAns = 0x1F03;
                    break;
                case OSDObjects.FreeAssignableField2:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x1F,
                        0x04,
                        EOT};
                    iAns = 0x1F04;
                    break;
                case OSDObjects.FreeAssignableField3:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x1F,
                        0x05,
                        EOT};
                    iAns = 0x1F05;
                    break;
                case OSDObjects.FreeAssignableField4:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x1F,
                        0x06,
                        EOT};
                    iAns = 0x1F06;
                    break;
                case OSDObjects.FreeAssignableField5:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x1F,
                        0x07,
                        EOT};
                    iAns = 0x1F07;
                    break;
                case OSDObjects.FreeAssignableField6:
                    cmd = new byte[] {
                        SOH, 0x00, 0xC0, 0x02, 0x00,
                        0x1F,
                        0x08,
                        EOT};
                    iAns = 0x1F08;
                    break;
                default:
                    cmd = new byte[1];
                    // Unsupported objects return NOINDEX before anything is queued.
                    return ReturnCodes.NOINDEX;
            }

            if (iAns != 0)
                cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, iAns, m_TelNo++);

            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends command 0x1E with the free field's index byte 0x03 to 0x08; any other object
        /// returns NOINDEX without sending.
        /// </summary>
        private ReturnCodes ObjectIndexToggle(OSDObjects field)
        {
            byte fieldNum = 0;
            switch (field)
            {
                case OSDObjects.FreeAssignableField1: fieldNum = 0x03; break;
                case OSDObjects.FreeAssignableField2: fieldNum = 0x04; break;
                case OSDObjects.FreeAssignableField3: fieldNum = 0x05; break;
                case OSDObjects.FreeAssignableField4: fieldNum = 0x06; break;
                case OSDObjects.FreeAssignableField5: fieldNum = 0x07; break;
                case OSDObjects.FreeAssignableField6: fieldNum = 0x08; break;
                default: return ReturnCodes.NOINDEX;
            }
            if (fieldNum != 0)
            {
                // Length 2 covers the command and the field number; the trailing 0x04 is the EOT
                // value.
                byte[] cmd = {
                    SOH,
                    0x00, 0xC0,
                    0x02,
                    0x00,
                    0x1E,
                    fieldNum,
                     0x04 };
                cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x1E, m_TelNo++);
            }
            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends command 0x00 carrying the distance in hundredths as a 4-byte integer.
        /// isSatDistance does not change the frame.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            AdjustDistanceFromAppUnit(ref newDistance);
            // BitConverter uses machine byte order (little-endian on x86/x64). Example: 12.34
            // becomes 1234 = 0x04D2, sent as D2 04 00 00.
            byte[] bDist = BitConverter.GetBytes((int)Math.Round(newDistance * 100));
            byte[] cmd = {
                    SOH,
                    0x00, 0xC0,
                    0x05,   //lsb
                    0x00,   //msb
                    0x00,   // function
                    bDist[0],
                    bDist[1],
                    bDist[2],
                    bDist[3],
                     0x04 };
            // Telegram ID 0 matches the command byte; it has no entry in commandNames.
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0, m_TelNo++);

            return ReturnCodes.OK;
        }
        /// <summary>
        /// Same encoding as SetDistance but with command byte 0x01, and the value is sent as total
        /// distance.
        /// </summary>
        private ReturnCodes SetTotalDistance(double newDistance)
        {
            AdjustDistanceFromAppUnit(ref newDistance);
            byte[] bDist = BitConverter.GetBytes((int)Math.Round(newDistance * 100));
            byte[] cmd = {
                    SOH,
                    0x00, 0xC0,
                    0x05,   //lsb
                    0x00,   //msb
                    0x01,   // function
                    bDist[0],
                    bDist[1],
                    bDist[2],
                    bDist[3],
                     0x04 };
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 1, m_TelNo++);

            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends command 0x20 only when the requested state differs from m_bSatOperation or the
        /// state is not yet known; otherwise it logs "Command ignored" and still returns OK.
        /// </summary>
        private ReturnCodes SatOpOnOff(bool isOn)
        {
            if (m_bSatOperation && !isOn || !m_bSatOperation && isOn || !m_bSatOpStateKnown)
            {
                byte[] cmd = {
                    SOH,
                    0x00, 0xC0,
                    0x02,   //lsb
                    0x00,   //msb
                    0x20,
                    (byte)(isOn ? 0x01 : 0x00),
                     0x04 };
                cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x20, m_TelNo++);
                // Updated as soon as the telegram is queued, without waiting for the ACK, so later
                // distance replies are routed by the new mode at once.
                m_bSatOperation = isOn;
                if(!m_bSatOpStateKnown)
                {
                    m_bSatOpStateKnown = true;
                    // On the first call only, a zero main distance is also queued after the mode
                    // telegram.
                    SetDistance(0, false);
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Devices, CLASS_NAME, "SatOpOnOff", isOn ? "ON" : "OFF");

            }
            else
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Devices, CLASS_NAME, "SatOpOnOff", "Command ignored");

            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends command 0x02 with hours, minutes and seconds of the counter. Example: 3725 s gives
        /// 1, 2, 5. TimeSpan.Hours excludes whole days, so the day part is not sent.
        /// </summary>
        private ReturnCodes SetVideoCounter(double seconds)
        {
            TimeSpan span = TimeSpan.FromSeconds(seconds);
            byte[] cmd = {
                    SOH,
                    0x00, 0xC0,
                    0x05,   //lsb
                    0x00,   //msb
                    0x02,
                    (byte)span.Hours,
                    (byte)span.Minutes,
                    (byte)span.Seconds,
                    0x00,
                     0x04 };
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x02, m_TelNo++);
            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends time (command 0x04: hour, minute, second) and then date (command 0x05: day, month,
        /// two-digit year), each padded with a 0x00 byte, both taken from the same DateTime.Now
        /// reading.
        /// </summary>
        private ReturnCodes SetDateAndTime()
        {
            DateTime now = DateTime.Now;
            byte[] cmdTime = {
                    SOH,
                    0x00, 0xC0,
                    0x05, 0x00, 0x04,
                    (byte)now.Hour, (byte)now.Minute, (byte)now.Second,
                    0x00, 0x04 };
            cs.AddTelegramToQueue(cmdTime, cTimeoutACK, 0, 0x04, m_TelNo++);
            // Year % 100 keeps only the last two digits.
            byte[] cmdDate = {
                    SOH,
                    0x00, 0xC0,
                    0x05, 0x00, 0x05,
                    (byte)now.Day, (byte)now.Month, (byte)(now.Year%100),
                    0x00, 0x04 };
            cs.AddTelegramToQueue(cmdDate, cTimeoutACK, 0, 0x05, m_TelNo++);

            //Datumsfeld permanent anzeigen
            ObjectToggle(OSDObjects.DateField);
            ObjectToggle(OSDObjects.DateField);

            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends command 0x03 with the count narrowed to a single byte followed by 0x00.
        /// </summary>
        private ReturnCodes SetPhotoCounter(double cnt)
        {
            byte[] cmd = {
                    SOH,
                    0x00, 0xC0,
                    0x03,   //lsb
                    0x00,   //msb
                    0x03, //SetPhotoCounter
                    (byte)cnt,
                    0x00,
                    EOT };
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x03, m_TelNo++);
            return ReturnCodes.OK;
        }
        /// <summary>
        /// Sends command 0x22 with 1 or 0 as the data byte; the queue ID passed is 0x20.
        /// </summary>
        private ReturnCodes RadialScanOnOff(bool isOn)
        {
            byte[] cmd = {
                    SOH,
                    0x00, 0xC0,
                    0x02,   //lsb
                    0x00,   //msb
                    0x22,
                    (byte)(isOn ? 0x01 : 0x00),
                     0x04 };
            cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, 0x20, m_TelNo++);
            return ReturnCodes.OK;
        }



        //called every second from app / Device_Handler:
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Each block compares the tick with its next-due value using wrap-safe subtraction:
            // the block fires once TickCount passes that value, even across an int overflow, then
            // schedules itself one period later.
            try
            {
                // The main and total distance queries are sent even while disconnected; an ACK or
                // a full response is what sets m_ConnectionFlag, so these two also serve to detect
                // the device.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] cmdQ1 = {
                        SOH,
                        0x01, 0xC0,
                        0x01, 0x00, 0x01, //data len 1, query cmd
                        EOT};
                    // Queries pass the response timeout as well as the ACK timeout; the reply is
                    // decoded by ID 0x101 in cs_evByteArrived.
                    cs.AddTelegramToQueue(cmdQ1, cTimeoutACK, cTimeoutResponse, 0x101, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetDistTotalMainTimer) > 0)
                {
                    m_GetDistTotalMainTimer = TickCount + cDistTotQueryTime;
                    byte[] cmdQ2 = {
                        SOH,
                        0x01, 0xC0,
                        0x01, 0x00, 0x02, //data len 1, query cmd
                        EOT};
                    cs.AddTelegramToQueue(cmdQ2, cTimeoutACK, cTimeoutResponse, 0x102, m_TelNo++);
                }

                // The remaining queries run only while connected, so a silent device is probed by
                // the two distance queries alone.
                if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetInclinationTimer = TickCount + cInclinationQueryTime;
                    byte[] cmdQ3 = {
                        SOH,
                        0x01, 0xC0,
                        0x01, 0x00, 0x03, //data len 1, query cmd
                        EOT};
                    cs.AddTelegramToQueue(cmdQ3, cTimeoutACK, cTimeoutResponse, 0x103, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetTemperatureTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetTemperatureTimer = TickCount + cTemperatureQueryTime;
                    byte[] cmdQ6 = {
                        SOH,
                        0x01, 0xC0,
                        0x01, 0x00, 0x06, //data len 1, query cmd
                        EOT};
                    cs.AddTelegramToQueue(cmdQ6, cTimeoutACK, cTimeoutResponse, 0x106, m_TelNo++);
                }

                if (unchecked(TickCount - m_GetWatchdogTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetWatchdogTimer = TickCount + cWDStatusQueryTime;
                    byte[] cmdQ5 = {
                        SOH,
                        0x01, 0xC0,
                        0x01, 0x00, 0x05, //data len 1, query cmd
                        EOT};
                    cs.AddTelegramToQueue(cmdQ5, cTimeoutACK, cTimeoutResponse, 0x105, m_TelNo++);
                }

                // The radial-scan status is polled only when the feature flag is set.
                if (m_HasRadialScan && unchecked(TickCount - m_GetRadScanTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetRadScanTimer = TickCount + cRadScanStatusQueryTime;
                    byte[] cmdQ7 = {
                        SOH,
                        0x01, 0xC0,
                        0x01, 0x00, 0x07, //data len 1, query cmd
                        EOT};
                    cs.AddTelegramToQueue(cmdQ7, cTimeoutACK, cTimeoutResponse, 0x107, m_TelNo++);
                }


                //do housekeeping
                if (m_VersionInfo.Length==0 && unchecked(TickCount - m_GetVersionInfoTimer) > 0 && m_ConnectionFlag)
                {
                    // The firmware ID is queried every second until a reply fills m_VersionInfo;
                    // after that this block never fires again.
                    m_GetVersionInfoTimer = TickCount + cVersionInfoQueryTime;
                    byte[] cmdId = {SOH,
                        0x01, 0xC0,
                        0x01, 0x00, 0x00, //data len 1, query cmd
                        EOT};
                    cs.AddTelegramToQueue(cmdId, cTimeoutACK, cTimeoutResponse, 0x100, m_TelNo++);
                }

                if (m_ConnectionFlag)
                {
                    //video timecounter
                    bool IsValid;
                    // The counters come from the application through m_ValvaRiaCOMM and are sent
                    // only when they differ from the last value sent; IsValid is not checked.
                    double val = m_ValvaRiaCOMM.GetValue(Values.VideoCounter, out IsValid);
                    if (m_LastVCRCounter != val)
                    {
                        SetVideoCounter(val);
                        m_LastVCRCounter = val;
                    }
                }
                if (m_ConnectionFlag)
                {
                    //photo counter
                    bool IsValid;
                    double val = m_ValvaRiaCOMM.GetValue(Values.PhotoCounter, out IsValid);
                    if (m_LastPhotoCounter != val)
                    {
                        SetPhotoCounter(val);
                        m_LastPhotoCounter = val;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in a pass is logged and swallowed, so one failing step also skips
                // the steps after it until the next call.
                clsLogging.WriteException(clsCore.enmClassTypes.Devices, CLASS_NAME, "BackgrundTask", "", ex);
            }
            return;
        }

        ///////////////// *** Event handling *************
        private string cs_evGetTelIDName(int TelegramID)
        {
            // Gives clsSerial a readable name for a telegram ID.
            if (!commandNames.ContainsKey(TelegramID))
                return "n.a.";
            return commandNames[TelegramID];
        }
        /// <summary>
        /// A timeout marks the device disconnected and returns the parser to idle, discarding any
        /// partly received frame.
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
        /// <summary>
        /// Records which telegram was just sent; state 6 of the parser uses this to interpret the
        /// next complete response.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_LastTelIDSent = TelegramID;
            m_LastTelUniqueIDSent = UniqueID;
            m_ResponseTimer.Restart();
        }
        /// <summary>
        /// Parses the incoming stream one byte at a time. ACK and NACK are flagged to clsSerial; a
        /// frame starting with SOH is collected through the states, and after its EOT the payload
        /// is decoded by m_LastTelIDSent.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0: //SOH or ACK response:
                    switch (bin)
                    {
                        // A bare ACK also counts as proof of connection.
                        case ACK:
                            cs.ACKFound = true;
                            m_ConnectionFlag = true;
                            break;
                        case NACK:
                            cs.NACKFound = true;
                            break;
                        case SOH:
                            m_RecState = 1;
                            break;
                        // Bytes outside a frame other than ACK, NACK or SOH are dropped.
                        default:
                            //just ignore nothing
                            break;
                    }
                    break;
                //start of filling the recieve buffer
                case 1: //CMD_LSB
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2: //CMD_MSB7
                    // The command word is assembled LSB first but not used afterwards.
                    m_RecCmd = m_RecCmd | (bin << 8);
                    m_RecState = 3;
                    break;
                case 3: //LEN_LSB
                    m_RecLen = bin;
                    m_RecState = 4;
                    break;
                case 4: //LEN_MSB, next byte will be first data byte
                    m_RecLen = m_RecLen | (bin << 8);
                    m_RecCnt = 0;
                    // A zero length or one larger than the 100-byte buffer returns to idle, so the
                    // payload bytes that follow are read in state 0 and ignored unless they match
                    // ACK, NACK or SOH.
                    if (m_RecLen <= 0 || m_RecLen > m_RecData.Length)
                    {
                        //length does not fit the receive buffer, drop telegram
                        m_RecState = 0;
                        break;
                    }
                    m_RecState = 5;
                    break;
                case 5: //DATA_1..DATA_k
                    //put data in buffer
                    m_RecData[m_RecCnt] = bin;
                    m_RecCnt++;
                    // Example: a length of 4 moves to state 6 after the fourth payload byte.
                    if (m_RecCnt == m_RecLen) //message done
                    {
                        m_RecState = 6;
                    }
                    break;
                case 6: //EOT
                    // Any byte other than EOT leaves the state at 6, so bytes are skipped until an
                    // EOT arrives or a timeout resets the parser.
                    if (bin == EOT) //telegram complete and same:
                    {
                        lock (m_locker)
                        {
                            // The ACK goes back to the device and the response flag is set before
                            // the payload is decoded, all under m_locker together with the value
                            // updates.
                            cs.SendACKNACK(ACK);
                            cs.ResponseFound = true;
                            m_ConnectionFlag = true;
                            m_RecState = 0;

                            switch (m_LastTelIDSent)
                            {
                                case 0x100: //query firmware id
                                    // Decodes the payload as code page 850 text, dropping its last
                                    // byte.
                                    m_VersionInfo = m_encoding.GetString(m_RecData, 0, m_RecLen - 1);

                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Devices, CLASS_NAME, "cs_evByteArrived", "id string: " + m_VersionInfo);

                                    break;
                                case 0x101: //query main distance
                                    // The same main-distance reply is stored as satellite or main
                                    // distance according to the current satellite mode, with a
                                    // timestamp; payloads are little-endian 4-byte integers in
                                    // hundredths.
                                    if (m_bSatOperation)
                                    {
                                        // Example: payload D2 04 00 00 gives 1234 / 100.0 = 12.34
                                        // before the unit conversion.
                                        m_valDistanceSat = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                        m_valDistanceSatTS = ValvaRiaCOMM.msTimer;
                                        AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                    }
                                    else
                                    {
                                        m_valDistanceMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                        m_valDistanceMainTS = ValvaRiaCOMM.msTimer;
                                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    }
                                    break;
                                case 0x102: //query total distance
                                    m_valDistanceTotalMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                    AdjustDistanceToAppUnit(ref m_valDistanceTotalMain);
                                    break;
                                case 0x103: //query inclination
                                    m_valInclination_dev = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                    // The angle in degrees becomes tangent × 100: a reply of 4500
                                    // gives 45.00°, tan 45° = 1, stored as about 100.
                                    m_valInclination = Math.Tan(m_valInclination_dev * Math.PI / 180) * 100;
                                    break;
                                case 0x105: //query watchdog
                                    // Watchdog and radial-scan status take only the first payload
                                    // byte.
                                    m_valWatchdogStatus = m_RecData[0];
                                    break;
                                case 0x106: //query temperature
                                    m_valTemperature = BitConverter.ToInt32(m_RecData, 0) / 100.0;
                                    break;
                                case 0x107: //query radial scan
                                    m_valRadialScanStatus = m_RecData[0];
                                    break;
                                default:
                                    // A reply to any other telegram ID is acknowledged but only
                                    // logged.
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Devices, CLASS_NAME, "cs_evByteArrived", "unknown data: cmd: 0x" + m_LastTelIDSent.ToString("X"));
                                    break;
                            }
                        }
                    }
                    break;
                // Any state outside 0 to 6 returns the parser to idle.
                default: //unknown state, reenter normal mode
                    m_RecState = 0;
                    break;
            }
            return;
        }
        //////////////////// *** Event handling END ***
    }
}
