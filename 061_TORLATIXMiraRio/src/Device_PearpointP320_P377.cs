/*
 * Drives a serial on-screen display device that overlays text, distance, inclination, date and
 * time on video and sends distance and inclination readings back. Host calls arrive through the
 * *_Instance overrides. Display and setting calls build ASCII telegrams framed as STX, payload, LF
 * and queue them on cs, the clsSerial port created in Init_Instance. BackgroundTask_Instance
 * periodically queues distance, angle and angle-parameter requests. Replies come in byte by byte
 * through cs_evByteArrived, which reassembles each telegram and parses it according to the ID of
 * the last telegram sent. It writes the measurement fields and m_ConnectionFlag under m_locker,
 * and GetValue_Instance reads them under the same lock.
 */
using TORLATIX.Core;
using System;
using System.Linq;
using System.Text;
using ValvaRia.VideoInterfaces;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Driver for PearpointP320 and P377 device
    /// </summary>
    internal class Device_PearpointP320_P377 : DeviceBase
    {
        /// <summary>
        /// Used as the source name in every log call and passed to clsSerial.Init.
        /// </summary>
        const string CLASS_NAME = "Device_PearpointP320_P377";

        /// <summary>
        /// Character grid reported by QueryFeature_Instance; ObjectOnOff also uses the width to
        /// size the run of blanks that erases an object from its column to the end of the row.
        /// </summary>
        const int cScreenWidth = 40;
        const int cScreenHeight = 18;
        /// <summary>
        /// Callers give 1-based positions, and WriteTextXY adds these offsets to get the 0-based
        /// column and row it sends, so (1,1) becomes (0,0).
        /// </summary>
        const int cScreenXOffset = -1;
        const int cScreenYOffset = -1;

        // Parameters of serial communication
        const int cTimeoutACK = 500;
        const int cTimeoutResponse = 500;
        /// <summary>
        /// Passed to clsSerial.Init as the retry count.
        /// </summary>
        const int cRetryCnt = 3;         // number of send trys

        // Query time for measurement values
        const int cDistMainQueryTime = 120;		// alle 120 ms eine neue Entfernung abfragen

		// values read by a timer from device
		const int cFixDataQueryTime = 400;		            // alle 400 ms den Winkel vom Device abfragen

		/// <summary>
		/// Every outgoing telegram is STX, an ASCII payload and LF, and the receive state machine
		/// likewise starts on STX and ends on LF.
		/// </summary>
		private const byte STX = 0x02;
        private const byte LF = 0x0A;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;

        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        /// <summary>
        /// Guards the measurement fields, m_ConnectionFlag and the receive counters, which the
        /// serial event handlers and GetValue_Instance share.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// Holds the payload of one reply, meaning everything after STX, the command byte and one
        /// skipped byte; bytes beyond 240 are dropped until LF arrives.
        /// </summary>
        private byte[] m_RecData = new byte[240];

        /// <summary>
        /// Incremented after each queued telegram and passed to the queue as that telegram's unique
        /// ID.
        /// </summary>
        private int m_TelNo = 0;

        /// <summary>
        /// Receive state: 0 waits for STX, 1 takes the command byte, 2 skips one byte, 3 collects
        /// data until LF.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        /// <summary>
        /// Fill length and write position in m_RecData; both go back to 0 after each complete reply
        /// and on a timeout.
        /// </summary>
        private int m_RecDataLen;
        private int m_RecDataIndex;

        // telegram configurations
        private Point m_lDistanceMain;
        /// <summary>
        /// OSD object positions in 1-based column and row, set in PreInit_Instance and changed by
        /// ObjectSetPos.
        /// </summary>
        private Point m_lInclination;
        private Point m_lDate;
        private Point m_lTime;

        // measurement result from pearpoint
        private double m_valDistanceMain;  //cm
        private double m_valDistanceSat;  //cm

        private double m_valInclinationL;  //%
        private double m_valInclinationLDev;  //%

        // object states
        private bool m_TextColorToggle;

        /// <summary>
        /// Whether each OSD object is shown; ClearScreen redraws the objects whose flag is set, so
        /// they survive a screen clear.
        /// </summary>
        private bool m_bStateDistMain;
        private bool m_bStateDate;
        private bool m_bStateTime;
        private bool m_bStateInclination;

        // background polling timers and variables
        System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Tick values at which the next distance request and the next angle request are due;
        /// starting at 0, both are sent on the first background call with a positive tick count.
        /// </summary>
        private int m_GetDistMainTimer;
        private int m_FixDataQueryTime;
        /// <summary>
        /// Logging flags read in PreInit_Instance; m_LoggingBK logs the response time for every
        /// data byte received.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;
        /// <summary>
        /// When set, CheckValue_Instance reports SatelliteDistance as available.
        /// </summary>
        private bool m_HasLatDistance;

        /// <summary>
        /// ID of the telegram most recently taken from the queue; the receive handler uses it to
        /// choose the parser: 53 for distance, 54 for angle parameters and 55 for angle.
        /// </summary>
        private int m_LastTelIDSent;

        //simulates the original optical inclination sensor: correction of incl by the pull cable
        private bool m_bIncParValid;
        /// <summary>
        /// Two calibration values from the reply to "6:"; their integer mean is added to every raw
        /// angle, and m_bIncParValid stops further "6:" requests once both have been parsed.
        /// </summary>
        private int m_lIncPar1;
        private int m_lIncPar2;

        /// <summary>
        /// Sets ASCII as the encoding for every payload and reply, fills in the default object
        /// positions and reads the per-device flags; nothing is sent from here.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.ASCII;

            // Default layout puts distance, inclination, date and time on rows 1 to 4 at column 1,
            // which after the offsets is column 0 with no filler bytes.
            m_lDistanceMain = new Point(1, 1);
            m_lInclination = new Point(1, 2);
            m_lDate = new Point(1, 3);
            m_lTime = new Point(1, 4);

            // The casts require these settings to come back as boxed bools.
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            m_HasLatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Recreates the port on every call: any open port is shut down first, then a 9600 baud,
        /// 8N1 port without handshake is opened. A failed open returns HardwareError before any
        /// handler is attached or the connection flag is set.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
            {
                Shutdown();
            }

            cs = new clsSerial();

            if (!cs.Init(m_DeviceInfo.Port, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, CLASS_NAME, cRetryCnt))
            {
                return ReturnCodes.HardwareError;
            }

            // Handlers are attached before DEInit queues its telegram, so any reply already goes
            // through the receive state machine.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            DEInit();

            // The link counts as up from here until a timeout clears the flag.
            m_ConnectionFlag = true;

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Every telegram method uses cs, so after this Init_Instance has to run again before any
        /// of them is called.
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
        /// Lists the functions that ExecuteFunction_Instance handles; any other ID gives
        /// NoSuchFunction.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)

        {

            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextXY:
                case Functions.DeleteTextXY:

                case Functions.WriteCharset:
                case Functions.ToggleTextColor:
                case Functions.CameraInit:
                case Functions.WriteMask:
                case Functions.ObjectToggle:
                case Functions.ObjectOnOff:
                case Functions.ObjectSetPos:
                case Functions.Dev_SetAppDistanceUnit:
                case Functions.Dev_SetDateAndTime:
                    return ReturnCodes.Success;
            }

            return ReturnCodes.NoSuchFunction;
        }

        /// <summary>
        /// The meaning of the ints depends on the function: i1 is a mask type, object or unit, and
        /// i2 and i3 are coordinates, a state or a length. Handlers only queue telegrams and return
        /// without waiting for the device.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes retVal;

            switch (functionID)
            {
                case Functions.ClearScreen:
                    // An i3 greater than 0 selects the parameterless ClearScreen, which also
                    // redraws enabled objects; otherwise the overload is called with false.
                    if (i3 > 0)
                        retVal = ClearScreen();
                    else
                        retVal = ClearScreen(false);
                    break;


                case Functions.WriteTextXY:
                    retVal = WriteTextXY(i1, i2, i3, s, true);
                    break;

                case Functions.DeleteTextXY:
                    retVal = DeleteTextXY(i1, i2, i3);
                    break;

                case Functions.WriteMask:
                    retVal = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;

                case Functions.WriteCharset:
                    WriteCharset();
                    retVal = ReturnCodes.Success;
                    break;

                case Functions.ToggleTextColor:
                    retVal = ToggleTextColor(i1);
                    break;

                case Functions.CameraInit:
                    // CameraInit queues the same telegram that Init_Instance sends through DEInit.
                    retVal = DEInit();
                    break;

                case Functions.ObjectToggle:
                    retVal = ObjectToggle((OSDObjects)i1);
                    break;

                case Functions.ObjectOnOff:
                    retVal = ObjectOnOff((OSDObjects)i1, i2 != 0);
                    break;

                case Functions.ObjectSetPos:
                    retVal = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;

                case Functions.Dev_SetDateAndTime:
                    retVal = SetDateAndTime();
                    break;

                case Functions.Dev_SetAppDistanceUnit:
                    retVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;

                default:
                    retVal = ReturnCodes.NoSuchFunction;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// SatelliteDistance is offered only when the per-device HasLatDistance setting is set.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MainDistance:   
                case Values.Inclination_LR:
                case Values.Inclination_LR_Deviation:
                    return ReturnCodes.Success;

                case Values.SatelliteDistance:
                    if (m_HasLatDistance)
                        return ReturnCodes.Success;
                    else
                        return ReturnCodes.NoSuchFunction;

                default:
                    return ReturnCodes.NoSuchFunction;
            }
        }

        /// <summary>
        /// Both date and time IDs lead to SetDateAndTime in SetValue_Instance, which sends date and
        /// time together.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MainDistance:

                case Values.E360_DateDay:
                case Values.E360_TimeHour:
                    return ReturnCodes.Success;

                default:
                    return ReturnCodes.NoSuchFunction;
            }
        }

        /// <summary>
        /// Reads under m_locker so a value is never read while the receive handler is writing it.
        /// IsValid follows the connection flag, which a timeout clears and any complete reply sets;
        /// unknown IDs return -999999 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out Boolean IsValid)
        {
            double retVal = 0;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.MainDistance:             // Entfernung zu main
                        // Only the main distance is converted to the application's unit; the other
                        // values are returned as stored.
                        retVal = GetMainDistance();
                        break;
                    case Values.SatelliteDistance:           // Enfernung zu sat
                        retVal = m_valDistanceSat;
                        break;
                    case Values.Inclination_LR_Deviation:                     // Neigung relativ
                        retVal = m_valInclinationLDev;
                        break;
                    case Values.Inclination_LR:                     // Neigung absolut
                        retVal = m_valInclinationL;
                        break;
                    default:
                        retVal = -999999d;
                        IsValid = false;
                        break;
                }
            }

            return retVal;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.Inclination_LR:
                    return MeasuringUnits.Percent;
                case Values.Inclination_LR_Deviation:
                    return MeasuringUnits.Degree;
                default:
                    return MeasuringUnits.None;
            }
        }

        /// <summary>
        /// Returns whether a telegram was queued, not whether the device accepted it;
        /// SatelliteDistance is routed to SetDistance, which refuses it.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.MainDistance:
                    return SetDistance(value, false);

                case Values.E360_TimeHour:
                    return SetDateAndTime();

                case Values.E360_DateDay:
                    return SetDateAndTime();

                case Values.SatelliteDistance:
                    return SetDistance(value, true);

                default:
                    return ReturnCodes.NoSuchFunction;
            }
        }

        /// <summary>
        /// All four supported objects share the same abilities; any other ID returns the entry
        /// exactly as constructed.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry retVal = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.DistanceMain:
                case OSDObjects.Inclination:
                case OSDObjects.DateTimeDate:
                case OSDObjects.DateTimeTime:
                    retVal.Supported = true;
                    retVal.CanToggle = true;
                    retVal.CanOnOff = true;
                    retVal.CanPosition = true;
                    retVal.CanToggleContent = false;
                    retVal.CanFormat = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Only the two screen-size queries are answered; any other query returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryMaxScreenWidth:
                    return cScreenWidth;

                case Functions.QueryMaxScreenHeight:
                    return cScreenHeight;
            }

            return 0;
        }

        #region ##### device commands/set/get #####
        /// <summary>
        /// camerainit (disables the inverse flag and sets the cursor invisible)
        /// </summary>
        /// <returns></returns>
        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "DEInit", "");


            byte[] stx = { STX };
            byte[] msg = m_encoding.GetBytes("1:_8");
            byte[] lf = { LF };

            // The frame is STX, payload and LF, copied into one buffer in that order.
            byte[] all = new byte[stx.Length + msg.Length + lf.Length];

            System.Buffer.BlockCopy(stx, 0, all, 0, stx.Length);
            System.Buffer.BlockCopy(msg, 0, all, stx.Length, msg.Length);
            System.Buffer.BlockCopy(lf, 0, all, stx.Length + msg.Length, lf.Length);

            // Display telegrams pass 0 as the telegram ID, so m_LastTelIDSent becomes 0 when they
            // go out, and no reply to them is parsed into a value.
            cs.AddTelegramToQueue(all, 0, clsSerial.RESPONSE_WAIT_IMMEDIATE, 0, m_TelNo++);

            return ReturnCodes.Success;
        }
        /// <summary>
        /// cleans the whole screen (all rows and and columns are overwritten with blanks)
        /// restores the display of activated OSD objects (date, time,...)
        /// </summary>
        /// <returns></returns>
        private ReturnCodes ClearScreen()
        {

            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "ClearScreen", "");


            // clear screen
            byte[] stx = { STX };
            byte[] msg = m_encoding.GetBytes("4:_P8");
            byte[] lf = { LF };

            byte[] all = new byte[stx.Length + msg.Length + lf.Length];

            System.Buffer.BlockCopy(stx, 0, all, 0, stx.Length);
            System.Buffer.BlockCopy(msg, 0, all, stx.Length, msg.Length);
            System.Buffer.BlockCopy(lf, 0, all, stx.Length + msg.Length, lf.Length);

            cs.AddTelegramToQueue(all, 0, clsSerial.RESPONSE_WAIT_IMMEDIATE, 0, m_TelNo++);

            #region ##### restore osd objects, which were deleted by clear screen command #####
            // The clear removes every object, so each enabled one is rewritten at its stored
            // position with its field code, in telegrams queued after the clear.
            if (m_bStateDate)
                WriteTextXY(m_lDate.X, m_lDate.Y, 0, "\\D", false);

            if (m_bStateTime)
                WriteTextXY(m_lTime.X, m_lTime.Y, 0, "\\T", false);

            if (m_bStateDistMain)
                WriteTextXY(m_lDistanceMain.X, m_lDistanceMain.Y, 0, "\\C", false);

            if (m_bStateInclination)
                WriteTextXY(m_lInclination.X, m_lInclination.Y, 0, "\\I", false);
            #endregion

            return ReturnCodes.Success;
        }
        /// <summary>
        /// writes free customer text to one of the 4 rows
        /// </summary>
        /// <param name="X">position in row start 0 (Left)</param>
        /// <param name="Y">position in column start 0 (Top)</param>
        /// <param name="colormix">color control value (always 0)</param>
        /// <param name="Text">text to put on display</param>
        /// <param name="ConvertCharset">checks, if non-display characters must be specially handled</param>
        /// <returns></returns>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // Example: X=5 and Y=3 become column 4 and row 2, giving STX, "2:_P8L", "2", the
            // cursor byte, four filler bytes, the text and LF. An X below 1 makes the filler
            // length negative, so callers must pass 1-based columns.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Underscores become spaces and capital X becomes lowercase before encoding, so "AB_X"
            // is sent as "AB x".
            Text = Text.Replace("_", " ");
            Text = Text.Replace("X", "x"); // X can't be send properly

            // send for each row and col a seperate Command

            byte[] stx = { STX };
            byte[] nText = m_encoding.GetBytes("2:_P8L");
            // The row goes out as decimal digits, so row 12 takes two bytes.
            byte[] nLine = m_encoding.GetBytes(Y.ToString());

            byte[] nCursorStart = { (byte)95 };  // 95 is a cursor on pos 1, to begin the text area

            // Each column before X gets one filler byte, which pushes the text to its column.
            byte[] nWhiteFiller = new byte[X];
            for (int i = 0; i < nWhiteFiller.Length; i++)
                nWhiteFiller[i] = (byte)14;

            // Under ASCII encoding, any character outside ASCII is sent as '?'.
            byte[] nMessage = m_encoding.GetBytes(Text);
            byte[] lfeed = { LF };

            byte[] all = new byte[stx.Length + nText.Length + nLine.Length + nCursorStart.Length + nWhiteFiller.Length+ nMessage.Length+ lfeed.Length];
            System.Buffer.BlockCopy(stx, 0, all, 0, stx.Length);
            System.Buffer.BlockCopy(nText, 0, all, stx.Length, nText.Length);
            System.Buffer.BlockCopy(nLine, 0, all, stx.Length + nText.Length, nLine.Length);
            System.Buffer.BlockCopy(nCursorStart, 0, all, stx.Length + nText.Length+ nLine.Length, nCursorStart.Length);
            System.Buffer.BlockCopy(nWhiteFiller, 0, all, stx.Length + nText.Length + nLine.Length + nCursorStart.Length, nWhiteFiller.Length);
            System.Buffer.BlockCopy(nMessage, 0, all, stx.Length + nText.Length + nLine.Length + nCursorStart.Length + nWhiteFiller.Length, nMessage.Length);
            System.Buffer.BlockCopy(lfeed, 0, all, stx.Length + nText.Length + nLine.Length + nCursorStart.Length + nWhiteFiller.Length + nMessage.Length, lfeed.Length);

            cs.AddTelegramToQueue(all, 0, clsSerial.RESPONSE_WAIT_IMMEDIATE, 0, m_TelNo++);


            return ReturnCodes.Success;
        }
        /// <summary>
        /// deletes text on one specific row
        /// </summary>
        /// <param name="X">position in row start 0 (Left)</param>
        /// <param name="Y">position in column start 0 (Top)</param>
        /// <param name="Length">number of characters to delete</param>
        /// <returns></returns>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Writes Length spaces starting at X; a Length of 0 still queues a telegram that
            // carries no text.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }
        /// <summary>
        /// toggle the character color of all characters on display between black and white
        /// </summary>
        /// <returns></returns>
        private ReturnCodes ToggleTextColor(int colorIndex)
        {
            // Flips the stored flag instead of reading the device, so successive calls send
            // "14:_1", "14:_0", and so on, starting with 1.
            m_TextColorToggle = !m_TextColorToggle;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "ToggleTextColor", "14:_" + (m_TextColorToggle ? "1" : "0"));

            byte[] stx = { STX };
            byte[] msg = m_encoding.GetBytes(("14:_" + (m_TextColorToggle ? "1" : "0")).ToString());
            byte[] lf = { LF };

            byte[] all = new byte[stx.Length + msg.Length + lf.Length];

            System.Buffer.BlockCopy(stx, 0, all, 0, stx.Length);
            System.Buffer.BlockCopy(msg, 0, all, stx.Length, msg.Length);
            System.Buffer.BlockCopy(lf, 0, all, stx.Length + msg.Length, lf.Length);
            
            cs.AddTelegramToQueue(all, 0, clsSerial.RESPONSE_WAIT_IMMEDIATE, 0, m_TelNo++);


            return ReturnCodes.Success;
        }
        /// <summary>
        /// toggles the object state (on->off, off->on)
        /// </summary>
        /// <param name="obj">object id</param>
        /// <returns></returns>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // Inverts the stored state of the object; an unknown object falls through to
            // ObjectOnOff, which returns NoSuchObject.
            bool bState;
            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    bState = (!m_bStateDistMain);
                    break;
                case OSDObjects.Inclination:
                    bState = (!m_bStateInclination);
                    break;
                case OSDObjects.DateTimeDate:
                    bState = (!m_bStateDate);
                    break;
                case OSDObjects.DateTimeTime:
                    bState = (!m_bStateTime);
                    break;

                default:
                    bState = false;
                    break;
            }

            return ObjectOnOff(obj, bState);
        }
        /// <summary>
        /// switcheds an object on or off
        /// </summary>
        /// <param name="obj">object id</param>
        /// <param name="bState">object state</param>
        /// <returns></returns>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            // Switching on writes the object's field code at its position. Switching off blanks
            // from its column to the end of the row, so X=1 sends 39 spaces.
            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    m_bStateDistMain = bState;
                    if (m_bStateDistMain)
                        WriteTextXY(m_lDistanceMain.X, m_lDistanceMain.Y, 0, "\\C", false);
                    else
                        DeleteTextXY(m_lDistanceMain.X, m_lDistanceMain.Y, cScreenWidth - m_lDistanceMain.X);
                    break;

                case OSDObjects.Inclination:
                    m_bStateInclination = bState;


                    if (m_bStateInclination)
                        WriteTextXY(m_lInclination.X, m_lInclination.Y, 0, "\\I", false);
                    else
                        DeleteTextXY(m_lInclination.X, m_lInclination.Y, cScreenWidth - m_lInclination.X);
                    break;

                case OSDObjects.DateTimeDate:
                    m_bStateDate = bState;
                    if (m_bStateDate)
                        WriteTextXY(m_lDate.X, m_lDate.Y, 0, "\\D", false);
                    else
                        DeleteTextXY(m_lDate.X, m_lDate.Y, cScreenWidth - m_lDate.X);
                    break;

                case OSDObjects.DateTimeTime:
                    m_bStateTime = bState;
                    if (m_bStateTime)
                        WriteTextXY(m_lTime.X, m_lTime.Y, 0, "\\T", false);
                    else
                        DeleteTextXY(m_lTime.X, m_lTime.Y, cScreenWidth - m_lTime.X);
                    break;

                default:
                    return ReturnCodes.NoSuchObject;
            }

            return ReturnCodes.Success;
        }
        /// <summary>
        /// sets the text position of osd objects
        /// </summary>
        /// <param name="obj">object id</param>
        /// <param name="X">new x position</param>
        /// <param name="Y">new y position</param>
        /// <returns></returns>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            // Positions are stored as given in 1-based form; only distance and inclination moves
            // are logged.
            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    m_lDistanceMain.X = X;
                    m_lDistanceMain.Y = Y;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "ObjectSetPos-MainDist", $"X: {X.ToString()} , Y: {Y.ToString()}");
                    break;

                case OSDObjects.Inclination:
                    m_lInclination.X = X;
                    m_lInclination.Y = Y;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "ObjectSetPos-Incl", $"X: {X.ToString()} , Y: {Y.ToString()}");
                    break;

                case OSDObjects.DateTimeDate:
                    m_lDate.X = X;
                    m_lDate.Y = Y;
                    break;

                case OSDObjects.DateTimeTime:
                    m_lTime.X = X;
                    m_lTime.Y = Y;
                    break;

                default:
                    return ReturnCodes.NoSuchObject;
            }

            // Clearing and redrawing removes the object from its old place and draws every enabled
            // object at its current position.
            ClearScreen();

            return ReturnCodes.Success;
        }
        /// <summary>
        /// returns the main distance value
        /// </summary>
        /// <returns></returns>
        private double GetMainDistance()
        {
            // The stored value is the one parsed from the device reply, converted here on every
            // read.
            double retVal = m_valDistanceMain;
            AdjustDistanceToAppUnit(ref retVal);

            return retVal;
        }
        /// <summary>
        /// sets main or satellite distance value (distance must be given in current user selected distance unit)
        /// </summary>
        /// <param name="newDistance">new distance value</param>
        /// <param name="isSatDistance">if true: sat distance otherwise main distance</param>
        /// <returns></returns>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Satellite distance cannot be set on this device, so nothing is sent.
            if (isSatDistance)
            {
                // not supported 
                return ReturnCodes.NoSuchFunction;
            }

            // convert to cm
            AdjustDistanceFromAppUnit(ref newDistance);

            // Negative values left after unit conversion are sent as zero.
            if (newDistance < 0)
                newDistance = 0;

            // "000.0" pads to three integer digits and one decimal: 12.34 gives "012.3", a clamped
            // value gives "000.0", and 1234.5 gives "1234.5". A decimal comma from the current
            // culture is replaced by a dot.
            string dStr = newDistance.ToString("000.0").Replace(",", ".");
            byte[] stx = { STX };
            byte[] msg = m_encoding.GetBytes("0:_" + dStr);
            byte[] lf = { LF };

            byte[] all = new byte[stx.Length + msg.Length + lf.Length];

            System.Buffer.BlockCopy(stx, 0, all, 0, stx.Length);
            System.Buffer.BlockCopy(msg, 0, all, stx.Length, msg.Length);
            System.Buffer.BlockCopy(lf, 0, all, stx.Length + msg.Length, lf.Length);

            cs.AddTelegramToQueue(all, 0, clsSerial.RESPONSE_WAIT_IMMEDIATE, 0, m_TelNo++);



            return ReturnCodes.Success;
        }
        /// <summary>
        /// sets the device's current date and time 
        /// </summary>
        /// <returns></returns>
        private new ReturnCodes SetDateAndTime()
        {
            // example telegram
            // 12:_09sep2023
            // 13:_1307

            string sStr;
            // Local time of the host.
            DateTime now = DateTime.Now;

            // The month abbreviation comes from the invariant culture and is lowercased, e.g.
            // "09sep2023".
            sStr = now.ToString("ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
            sStr = sStr.ToLower();


            byte[] stxD = { STX };
            byte[] msgD = m_encoding.GetBytes("12:_" +sStr);
            byte[] lfD = { LF };

            byte[] allD = new byte[stxD.Length + msgD.Length + lfD.Length];

            System.Buffer.BlockCopy(stxD, 0, allD, 0, stxD.Length);
            System.Buffer.BlockCopy(msgD, 0, allD, stxD.Length, msgD.Length);
            System.Buffer.BlockCopy(lfD, 0, allD, stxD.Length + msgD.Length, lfD.Length);

            // Date and time go out as two separate telegrams, date first.
            cs.AddTelegramToQueue(allD, 0, clsSerial.RESPONSE_WAIT_IMMEDIATE, 0, m_TelNo++);

            // The clock is read again, so the time reflects the moment after the date telegram was
            // queued; around midnight the two values can fall on different days.
            now = DateTime.Now;
            // "HHmm" gives a zero-padded 24-hour time with no separator.
            sStr = now.ToString("HHmm");

            byte[] stxT = { STX };
            byte[] msgT = m_encoding.GetBytes("13:_" + sStr);
            byte[] lfT = { LF };

            byte[] allT = new byte[stxT.Length + msgT.Length + lfT.Length];

            System.Buffer.BlockCopy(stxT, 0, allT, 0, stxT.Length);
            System.Buffer.BlockCopy(msgT, 0, allT, stxT.Length, msgT.Length);
            System.Buffer.BlockCopy(lfT, 0, allT, stxT.Length + msgT.Length, lfT.Length);

            cs.AddTelegramToQueue(allT, 0, clsSerial.RESPONSE_WAIT_IMMEDIATE, 0, m_TelNo++);

            return ReturnCodes.Success;
        }
        #endregion
        #region ##### polling request: one active, one passiv #####
        /// <summary>
        /// polling the values
        /// </summary>
        /// <param name="TickCount"></param>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Any exception is logged and swallowed, so the caller's polling loop keeps running.
            try
            {
                // Comparing the difference with zero, rather than comparing the two ticks
                // directly, keeps working when the int tick count wraps past its maximum.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // Distance is requested every 120 ms whether or not the link is up, so after a
                    // timeout the next distance reply sets the connection flag again.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    #region ##### meas distance request #####
                    byte[] stx = { STX };
                    byte[] msg = m_encoding.GetBytes("5:");          // distance request (one line get)
                    byte[] lf = { LF };

                    byte[] all = new byte[stx.Length + msg.Length + lf.Length];

                    System.Buffer.BlockCopy(stx, 0, all, 0, stx.Length);
                    System.Buffer.BlockCopy(msg, 0, all, stx.Length, msg.Length);
                    System.Buffer.BlockCopy(lf, 0, all, stx.Length + msg.Length, lf.Length);

                    // Queued with cTimeoutACK as the wait and 53 as the telegram ID that the
                    // receive handler matches on.
                    cs.AddTelegramToQueue(all, 0, cTimeoutACK, 53, m_TelNo++);

                    #endregion

                }

                // Angle requests go out every 400 ms, but only while the link is up.
                if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;


                    #region ##### meas angle request #####

                    byte[] stx = { STX };
                    byte[] msg = m_encoding.GetBytes("7:");          // angle request (one line get)
                    byte[] lf = { LF };

                    byte[] all = new byte[stx.Length + msg.Length + lf.Length];

                    System.Buffer.BlockCopy(stx, 0, all, 0, stx.Length);
                    System.Buffer.BlockCopy(msg, 0, all, stx.Length, msg.Length);
                    System.Buffer.BlockCopy(lf, 0, all, stx.Length + msg.Length, lf.Length);

                    cs.AddTelegramToQueue(all, 0, cTimeoutACK, 55, m_TelNo++);
                    
                    // "6:" is queued with each angle request until a parameter reply parses;
                    // m_bIncParValid is only ever set to true, so the parameters are fetched once
                    // per instance.
                    if (!m_bIncParValid)
                    {
                        if (m_ConnectionFlag)
                        {
                            #region ##### meas angle parameters request #####
                            byte[] stx2 = { STX };
                            byte[] msg2 = m_encoding.GetBytes("6:");          // angle calibration parameter request (one line get)
                            byte[] lf2 = { LF };


                            byte[] all2 = new byte[stx2.Length + msg2.Length + lf2.Length];

                            System.Buffer.BlockCopy(stx2, 0, all2, 0, stx2.Length);
                            System.Buffer.BlockCopy(msg2, 0, all2, stx2.Length, msg2.Length);
                            System.Buffer.BlockCopy(lf2, 0, all2, stx2.Length + msg2.Length, lf2.Length);

                            cs.AddTelegramToQueue(all2, 0, cTimeoutACK, 54, m_TelNo++);                        
                            #endregion
                        }
                    }
                    #endregion
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.MiraRio, CLASS_NAME, "BackgroundTask", "", exc);
            }
        }
        #endregion

        #region ##### receiving chars and check cmd states #####
        /// <summary>
        /// timeout handler
        /// </summary>
        private void cs_evTimeout()
        {
            // A timeout marks the link down and discards any partly received telegram, so the next
            // byte must be STX again.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;

                m_RecState = 0;
                m_RecDataIndex = 0; m_RecDataLen = 0;
            }
        }
        /// <summary>
        /// tham event is called after a telegram gets out of the telegram queue
        /// </summary>
        /// <param name="TelegramID"></param>
        /// <param name="UniqueID"></param>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
           // Records which telegram a following reply belongs to and restarts the timer used for
           // response-time logging.
           m_LastTelIDSent = TelegramID;
           m_ResponseTimer.Restart();
        }
        /// <summary>
        /// receive one byte from serial port 
        /// </summary>
        /// <param name="bin"></param>
        private void cs_evByteArrived(byte bin)
        {
            // Runs for every received byte; only the handling of a complete telegram takes the
            // lock.
            switch (m_RecState)
            {
                case 0: // wait for STX
                    // Bytes before STX are ignored, including the rest of a telegram cut off by a
                    // timeout.
                    if (bin == STX)
                    {
                        m_RecState = 1;
                    }
                break;
                case 1: // r cmd
                    // Kept for the response-time log, where it is printed in hex.
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;
                case 2: // unknown byte
                    // The byte after the command byte is skipped and not stored.
                    m_RecState = 3;
                    break;
                case 3: // data bytes until LF
                     // LF ends the telegram; parsing and the buffer reset both run under the lock.
                     if (bin == LF)
                     {
                        lock (m_locker) // received telegram requires access to measured value memery spcae, get lock 
                        {

                            // Any complete reply marks the link up, including replies to display
                            // telegrams.
                            m_ConnectionFlag = true;

                            m_RecCmd = bin;
                            cs.ResponseFound = true;
                            try
                            {
                            // The parser is chosen by the ID of the last telegram sent, not by the
                            // command byte in the reply.
                            if (m_LastTelIDSent == 53)//Meas distance
                            {
                                string result = m_encoding.GetString(m_RecData, 0, m_RecDataLen);
                                // The reply after STX, command byte and one skipped byte is stored
                                // from here on; the distance is read from characters 2 to 7, so a
                                // reply shorter than 8 stored bytes throws here and the exception
                                // is logged below.
                                m_valDistanceMain = Double.Parse(clsGbz.ReplaceDecSep(result.Substring(2, 6)));

                            }else if (m_LastTelIDSent == 54) //Angle parameters
                            {
                                string result = m_encoding.GetString(m_RecData, 0, m_RecDataLen);

                                var parts = result.Split('_');
                                // The third and fourth '_'-separated fields are the two
                                // calibration parameters; fewer fields throw an index exception
                                // before the valid flag is set, so they are requested again.
                                m_lIncPar1 = int.Parse(parts[2]);
                                m_lIncPar2 = int.Parse(parts[3]);
                                m_bIncParValid = true;


                            }else if (m_LastTelIDSent == 55)
                            {
                                // The third '_'-separated field is the raw angle, and it is
                                // negated before correction.
                                string result = m_encoding.GetString(m_RecData, 0, m_RecDataLen);

                                var parts = result.Split('_');
                                double incl = Double.Parse(parts[2]) * -1;

                                // The calibration sum is halved with integer division. Example:
                                // raw "250", parameters 10 and 20 give incl=-250, then (-250 + 15)
                                // / 100 = -2.35, which the next line uses as degrees.
                                m_valInclinationLDev = ((incl + (m_lIncPar1 + m_lIncPar2)/2)) / 100;
                                // The tangent of the angle in degrees, times 100, gives the slope
                                // in percent: -2.35 degrees becomes about -4.10 percent.
                                m_valInclinationL = Math.Tan(m_valInclinationLDev * (Math.PI / 180)) * 100;     // convert value in percent
                            }
                            }
                            catch (Exception exc)
                            {
                                clsLogging.WriteException(clsCore.enmClassTypes.MiraRio, CLASS_NAME, "cs_evByteArrived", "", exc);
                            }

                            // State and buffer are reset even when parsing threw, so the next
                            // telegram starts clean.
                            m_RecState = 0;

                            // clear rec buffer
                            m_RecDataIndex = 0; m_RecDataLen = 0;

                        }
                    }
                    else
                    {
                        // Data past 240 bytes is dropped without error, and the telegram still
                        // ends at LF.
                        if (m_RecDataIndex < m_RecData.Length) // store recveived data
                        {
                            m_RecData[m_RecDataIndex] = bin;
                            m_RecDataIndex++;

                            m_RecDataLen = m_RecDataIndex;
                        }
                    }

                    // Logged for every byte while in the data state, not once per telegram.
                    if (m_LoggingBK)                               
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DEBUG, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    break;

                default:
                    // An unexpected state returns the machine to waiting for STX.
                    m_RecState = 0;
                    break;
            }
        }
        #endregion
    }
}
