using System;
using System.IO.Ports;
using System.Text;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    class Device_IbakEDE69 : DeviceBase
    {
        const string CLASS_NAME = "Device_IbakEDE69";

        //  OSD characters and messages
        //  Screen size 40*22 only
        const int cScreenWidth = 40;
        const int cScreenHeight = 22;
        const int cScreenXOffset = -1;
        const int cScreenYOffset = -1;

        //  Timeout times and retry counters
        const int cTimeoutResponse = 400;
        const int cRetryCnt = 3;
        const int cDistMainQueryTime = 250;

        // telegram characters
        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte CR = 0x0D;
        const byte ACK = 0x06;
        const byte NACK = 0x15;
        const byte DEV = 0x41; // 65 = 0x41 means external operator A

        const string cSatPathlenFormat = "000.00 ";
        //  telegrams
        /*
           Power OSD ON
           STX DEV K P CR
           Power OSD OFF
           STX DEV A CR  
           00 02 41 41 0D   =>   characters displayed on OSD off

           Power OSD ON
           STX DEV J CR
           00 02 41 4A 0D   =>   characters displayed on OSD on

           Power OSD ON
           STX DEV K CR
           00 02 41 4B 0D   =>   characters displayed on OSD on

           AC Power Line Frequency              /50Hz is standard
           STX DEV < CR
           00 02 41 3C 0D   =>   characters displayed Hz=60
           STX DEV = CR
           00 02 41 3D 0D   =>   characters displayed Hz=50

           Battery Voltage warning              /12.5V is standard
           STX DEV N CR
           00 02 41 4E 0D   =>   characters displayed 12V/25V
           STX DEV O CR
           00 02 41 4F 0D   =>   characters displayed 12.5V/25V
           STX DEV P CR
           00 02 41 50 0D   =>   characters displayed 12/24V

           Power OSD Menü ON
           STX DEV r CR
           00 02 41 72 0D   =>   characters displayed
           Power OSD Menü OFF
           STX DEV s CR
           00 02 41 73 0D   =>   characters displayed

           Save Menü
           STX DEV w CR
           00 02 41 77 0D   =>   characters displayed

           Power OSD Battery voltage warning
           STX DEV u CR
           00 02 41 75 0D   =>   characters displayed
           STX DEV v CR
           00 02 41 76 0D   =>   characters displayed

           Light Control
           STX DEV x xx yy zz CR
                            xx = Intensity level 00...07
                            yy = pretended from light control on                       
           00 02 41 78 xx yy 0D   =>   characters displayed

           Auto White Balance setting
           STX DEV z Block s CR
                            s = pretended from start
           00 02 41 7A xx 0D   =>   characters displayed

           Colour night mode
           STX DEV ] s CR
                            s = start
           00 02 41 7D xx 0D   =>   characters displayed

           ?????????
           STX DEV h xx CR
                            xx = Last command non-volatile
           00 02 41 68 xx 0D   =>   characters displayed

           ?????????
           STX DEV i xx CR
                            xx = Known parameters non-volatile
           00 02 41 69 xx 0D   =>   characters displayed

           Load Factory Setting
           STX DEV b CR
           00 02 41 62 0D   =>   characters displayed

           Word Process X1
           STX DEV k bbcccccc CR
                        bb word position, 1...5
                        cccccc remaining in same status
           00 02 41 6B bb cccccc 0D   =>   characters displayed

           Power OSD Day/Night mode ON
           STX DEV : CR
           00 02 41 3A 0D   =>   characters displayed

           Power OSD Day mode	
           STX DEV A CR
           00 02 41 41 0D   =>   characters displayed	

           Power OSD Night mode
           STX DEV C CR
           00 02 41 43 0D   =>   characters displayed	

           Clear Menu screen
           STX DEV D CR
           00 02 41 44 0D  => Send at every new line written. Ready

           Power OSD Auto Day/Night mode ON
           STX DEV ] CR
           00 02 41 5D 0D  => Send at ON

           Power OSD Auto Day/Night mode OFF
           STX DEV \ CR
           00 02 41 5C 0D  => Send at OFF

           Power OSD Close Title Line
           STX DEV c xx yy CR
           00 02 41 63 xx yy 0D  => Send at OFF

           Display line on screen
           STX DEV Ixy <string> CR
           00 02 41 49 Y X 54 65 78 74 0D => Characters displayed
           00 02 41 49 89 89 54 65 78 74 0D     => sent for first line

           Write top status line
           STX DEV Qab n CR
                       n = text length, max 40 chars
                       a = 0 left aligned, 1 = right aligned, 2 = centered
           00 02 41 51 00 00 67 67 67 67 67 67 67 67 67 67 67 67 67 67 67 67 67
           67 67 67 67 67 67 67 67 67 67 67 67 67 67 67 67 0D 

           Clear further lines at top
           STX DEV Txys CR
           s = text length
           00 02 41 54 32 32 09 09 09 09 09 09 09 09 09 09 09 0D => Clear 1st line
           Clear characters at same position
           STX DEV i ed ac CR
                     ed = e (ASCII $65) is the HEX coding for the number of
           following characters in the next line minus 128 ; ac is HEX coding
           for the aks... /0.5 60-128=28

           Background Highlighting
           STX DEV ¢aayxss CR
              a0 = 1st status line
              a1 = 2nd status line
              a2 = status message / Bereichsfehler
 
           HIGHLIGHTED COLOUR DEFINITION:
           DEFINES THE HIGHLIGHTED COLOUR OF THE STATUS MESSAGE. AATTENTION: Inverted! 0x00-0x0f rainbow (data 0x30-0x
           39, 0x41-0x46), 0xff: not highlighted 

           Status Packet Request (sent from internal Operator to OSD)  INQUIRE
           STX DEV Q ACK ( ACK = 06 hex)

           Response of OSD country standard	PAL
           STX DEV Q CR
           I = STX DEV ) CR for PAL
           I= STX DEV ( CR for NTSC
           H = STX DEV ACK               // OSD confirmed
           I = STX DEV P CR for OSD ON
           I= STX DEV O CR for OSD OFF
           H = STX DEV ACK             // OSD confirmed
           I = NACK                           // OSD not in setup mode
        */
        private bool m_bStateScreen = true;
        private bool m_bStateStatline1 = false;
        private bool m_bStateStatline2 = false;
        private bool m_bStateStatline3 = false;
        private bool m_bStateSpeed = false;
        private bool m_bOnOffToggleTextBackColor = false;
 
        private int m_TelNo = 0;
        private byte[] m_RecData = new byte[500];
        private int m_RecState = 0;
        private int m_lLastTelegramSent = 0;
        private int m_RecDataIndex = 0;

        readonly object m_locker = new object();
        double m_valDistanceMain = 0.0;
        long m_photoNum = 0;
        double m_valInclinationL = 0.0;

        bool m_bInclinationValid = false;
      
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        private int m_GetDistMainTimer = 0;
        private int m_lStatusBgColor = 0x35;
        private byte[] m_chartable = new byte[256];

        private bool m_Logging = false;
        private bool m_LoggingBK = false;


        internal override ReturnCodes PreInit_Instance()
        {
            //  Initialize character encoding behavior
            m_encoding = Encoding.GetEncoding(850);
            //  Set app distance units to meter for this device
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
           
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            return 0;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Closes a previous connection first so re-initialising never leaves two serial
            // objects on the port.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();
            // 4800 baud, odd parity, 8 data bits, one stop bit and no handshake; unanswered
            // telegrams are retried up to cRetryCnt times.
            if (!cs.Init(m_DeviceInfo.Port, 4800, Parity.Odd, 8, StopBits.One, Handshake.None, "EDE69", cRetryCnt))
            {
                return ReturnCodes.ConnectionError;
            }
            cs.MaxQueuedTelegrams = 100;
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // DEInit runs after the event handlers are attached, so replies to its telegrams are
            // already handled by this instance.
            DEInit();
            m_ConnectionFlag = true;

            return ReturnCodes.OK;
        }


        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();
            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.OSD_ClearScreen:
                case Functions.OSD_WriteTextXY:
                case Functions.OSD_DeleteTextXY:
                case Functions.OSD_WriteTextYTime:

                case Functions.OSD_WriteMask:

                case Functions.OSD_CharsetDefine:

                case Functions.OSD_WriteOSDStatusLine:
                case Functions.OSD_ToggleStatusBackCol:
                case Functions.OSD_ToggleTextBackCol:

                case Functions.D_Shutdown:
                case Functions.OSD_ObjectToggle:
                case Functions.OSD_ObjectOnOff:

                case Functions.APP_DistanceUnit:
                case Functions.APP_SetDateAndTime:
                    return ReturnCodes.OK;

                default:
                    return ReturnCodes.Unsupported;
            }
        }


        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.OSD_ClearScreen:
                    // i3 > 0 selects the parameterless overload.
                    if (i3 > 0)
                        return ClearScreen();
                    else
                        return ClearScreen(false);

                case Functions.OSD_WriteTextXY:
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.OSD_DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.OSD_WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.OSD_WriteMask:
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.OSD_CharsetDefine:
                    WriteCharset();
                    return ReturnCodes.OK;

                case Functions.OSD_WriteOSDStatusLine:
                    return WriteOSDStatusLine(s, i1);

                case Functions.OSD_ToggleStatusBackCol:{
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.COMM, CLASS_NAME, "ExecuteFunction_Instance", "toggle Status back color");
                            ReturnCodes retCode = ToggleStatusBackColor();
                            return retCode;
                        }

                case Functions.OSD_ToggleTextBackCol: {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.COMM, CLASS_NAME, "ExecuteFunction_Instance", "toggle text back color");
                            ReturnCodes retCode = ToggleTextBackColor();
                            return retCode;
                        }

                case Functions.D_Shutdown:
                    return DEInit();

                case Functions.OSD_ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.OSD_ObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));

                case Functions.APP_SetDateAndTime:
                    return SetDateAndTime();

                case Functions.APP_DistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                default:
                    return ReturnCodes.Unsupported;
            }
        }


        internal override ReturnCodes CheckValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.D_Distance:
                case global::ValvaRia.VideoInterfaces.Values.D_Inclination:
                case global::ValvaRia.VideoInterfaces.Values.OSD_PhotoCounter:
                    return ReturnCodes.OK;
                default:
                    return ReturnCodes.Unsupported;
            }
        }


        internal override ReturnCodes CheckValueSet_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.D_Distance:
                case global::ValvaRia.VideoInterfaces.Values.OSD_PhotoCounter:
                    return ReturnCodes.OK;
                default:
                    return ReturnCodes.Unsupported;
            }
        }


        internal override double GetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                // Distance and photo counter are reported valid only while the link is marked
                // connected; inclination uses its own flag.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case global::ValvaRia.VideoInterfaces.Values.D_Distance:
                        return GetDistance();

                    case global::ValvaRia.VideoInterfaces.Values.D_Inclination:
                        IsValid = m_bInclinationValid;
                        return m_valInclinationL;

                    case global::ValvaRia.VideoInterfaces.Values.OSD_PhotoCounter:
                        return m_photoNum;

                    default:
                        IsValid = false;
                        // Unsupported values return a fixed sentinel together with IsValid false.
                        return -999999.0;
                }
            }
        }


        internal override MeasuringUnits GetValueUnit_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            // Every value is reported in percent, including distance and photo counter.
            return MeasuringUnits.percent;
        }


        internal override ReturnCodes SetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.D_Distance:
                    return SetDistance(value);

                case global::ValvaRia.VideoInterfaces.Values.OSD_PhotoCounter:
                    // Only stored; the OSD line shows the new number at the next date or distance
                    // update.
                    m_photoNum = (long)value;
                    return ReturnCodes.OK;

                default:
                    return ReturnCodes.Unsupported;
            }
        }


        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry result = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.OSD:
                    result.Supported = true;
                    result.CanToggle = true;
                    result.CanOnOff = true;
                    result.CanPosition = false;
                    result.CanToggleContent = false;
                    result.CanFormat = false;
                    break;

                case OSDObjects.Date:    // => OSD_OSD_DateTimePathlen / FOTONO
                    result.Supported = true;
                    result.CanToggle = true;
                    result.CanOnOff = false;
                    result.CanPosition = false;
                    result.CanToggleContent = false;
                    result.CanFormat = false;
                    break;

                case OSDObjects.Speed:
                    result.Supported = true;
                    result.CanToggle = true;
                    result.CanOnOff = true;
                    result.CanPosition = false;
                    result.CanToggleContent = false;
                    result.CanFormat = false;
                    break;

                case OSDObjects.TitleLine1:
                case OSDObjects.TitleLine2:
                case OSDObjects.TitleLine3:
                    result.Supported = true;
                    result.CanToggle = true;
                    result.CanOnOff = true;
                    result.CanPosition = false;
                    result.CanToggleContent = false;
                    result.CanFormat = false;
                    break;

                default:
                    break;
            }

            return result;
        }


        //  Queries device characteristics
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.D_Width:
                    return cScreenWidth;
                case Functions.D_Height:
                    return cScreenHeight;
                case Functions.OSD_IsOsdMask:
                    return 1;
                default:
                    return 0;

            }
        }


        //  Global device functions
        ReturnCodes DEInit()
        {
            if (m_Logging) 
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Notice, clsCore.enmClassTypes.COMM, CLASS_NAME, "DEInit", "");

            // Marks status lines 1 and 2 as on, so the OSD-on call below switches them on with the
            // default color 0x35.
            m_bStateStatline1 = true;
            m_bStateStatline2 = true ;
            m_lStatusBgColor = 0x35;
            return ObjectOnOff(OSDObjects.OSD, true);
        }

        ReturnCodes ClearScreen()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Notice, clsCore.enmClassTypes.COMM, CLASS_NAME, "ClearScreen", "");

            byte[] telegram = { STX, DEV, (byte)'K', CR };
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, telegram[2], m_TelNo++);
            return ReturnCodes.OK;
        }

        ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // Application coordinates are 1-based and the OSD expects 0-based, so both are shifted
            // by -1.
            X += cScreenXOffset;
            Y += cScreenYOffset;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Notice, clsCore.enmClassTypes.COMM, CLASS_NAME, "WriteTextXY", Text);
           
            // Positions are sent with the high bit set, e.g. column 1 becomes 0 and is sent as
            // 0x80; for a column or row of 0 or less the byte wraps.
            byte[] telegram = { STX, DEV, (byte)'I', (byte)(X + 128), (byte)(Y + 128) };
            byte[] TextBytes = m_encoding.GetBytes(Text);
            byte[] Tail = { CR };

            byte[] TeleWithText = new byte[telegram.Length + TextBytes.Length + Tail.Length];
            Buffer.BlockCopy(telegram, 0, TeleWithText, 0, telegram.Length);
            Buffer.BlockCopy(TextBytes, 0, TeleWithText, telegram.Length, TextBytes.Length);
            Buffer.BlockCopy(Tail, 0, TeleWithText, (telegram.Length + TextBytes.Length), Tail.Length);

            cs.AddTelegramToQueue(TeleWithText, 0, cTimeoutResponse, TeleWithText[2], m_TelNo++);
            return ReturnCodes.OK;
        }

        ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Deletion writes blanks of the requested length; the colormix and ConvertCharset
            // arguments have no effect in WriteTextXY.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
        {
            // The status line is always sent as exactly 40 characters: truncated here, aligned
            // below and padded with blanks.
            if (Text.Length > cScreenWidth)
                Text = Text.Substring(0, cScreenWidth);

            // Alignment values other than 0, 1 and 2 are treated as left aligned.
            switch (Alignment)
            {
                case 0: // links bündig
                    break;

                case 1: // rechtsbündig
                    Text = new string(' ', cScreenWidth - Text.Length) + Text;
                    break;

                case 2: // zentriert
                    // Centering rounds the left margin down, e.g. a 7-character text gets 16
                    // leading blanks and 17 trailing ones.
                    Text = new string(' ', (cScreenWidth - Text.Length) / 2) + Text;
                    break;
            }
            Text += new string(' ', cScreenWidth - Text.Length);

            byte[] telegram = { STX, DEV, (byte)'Q', 0, 0 };   
            byte[] TextBytes = m_encoding.GetBytes(Text);
            byte[] Tail = { CR };

            byte[] TeleWithText = new byte[telegram.Length + TextBytes.Length + Tail.Length];
            Buffer.BlockCopy(telegram, 0, TeleWithText, 0, telegram.Length);
            Buffer.BlockCopy(TextBytes, 0, TeleWithText, telegram.Length, TextBytes.Length); ;
            Buffer.BlockCopy(Tail, 0, TeleWithText, (telegram.Length + TextBytes.Length), Tail.Length);

            cs.AddTelegramToQueue(TeleWithText, 0, cTimeoutResponse, TeleWithText[2], m_TelNo++);
            return ReturnCodes.OK;
        }

        ReturnCodes ToggleTextBackColor()
        {
            // The two telegrams differ only in one data byte, 0x30 versus 0x38; the flag flips
            // after each call, so calls alternate between them.
            if (m_bOnOffToggleTextBackColor) {
                byte[] telegram = { STX, DEV, 0xA2, 0x30, 0x30, 0x30, 0x30, 0x38, 0x30, CR };  // Status line 1
                cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, telegram[2], m_TelNo++);
            }
            else {
                byte[] telegram = { STX, DEV, 0xA2, 0x30, 0x30, 0x30, 0x38, 0x38, 0x30, CR };  // Status line 1
                cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, telegram[2], m_TelNo++);
            }
            m_bOnOffToggleTextBackColor = !m_bOnOffToggleTextBackColor;
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Maps selected single-byte character codes to display codes; index 245 is set twice and
        /// the later assignment wins.
        /// </summary>
        private void InitChartableLatin2()
        {
            m_chartable[196] = 0x8E;
            m_chartable[228] = 0x84;
            m_chartable[214] = 0x99;
            m_chartable[246] = 0x94;
            m_chartable[220] = 0x9A;
            m_chartable[252] = 0x81;
            m_chartable[223] = 0xE1;
            m_chartable[209] = 0xE3;
            m_chartable[241] = 0xE4;
            m_chartable[172] = 0x8D;
            m_chartable[188] = 0xAB;
            m_chartable[175] = 0xBD;
            m_chartable[191] = 0xBE;
            m_chartable[163] = 0x9D;
            m_chartable[179] = 0x88;
            m_chartable[211] = 0xE0;
            m_chartable[243] = 0xA2;
            m_chartable[166] = 0x97;
            m_chartable[182] = 0x98;
            m_chartable[207] = 0x8F;
            m_chartable[230] = 0x86;
            m_chartable[161] = 0xA4;
            m_chartable[177] = 0xA5;
            m_chartable[202] = 0xA8;
            m_chartable[234] = 0xA9;
            m_chartable[203] = 0xD3;
            m_chartable[137] = 0xA9;
            m_chartable[208] = 0xD1;
            m_chartable[240] = 0xD0;
            m_chartable[200] = 0xAC;
            m_chartable[232] = 0x9F;
            m_chartable[169] = 0xE6;
            m_chartable[185] = 0xE7;
            m_chartable[174] = 0xA6;
            m_chartable[190] = 0xA7;
            m_chartable[213] = 0x8A;
            m_chartable[245] = 0x8B;
            m_chartable[219] = 0x20;
            m_chartable[251] = 0xFB;
            m_chartable[204] = 0xB7;
            m_chartable[236] = 0x20;
            m_chartable[216] = 0xFC;
            m_chartable[248] = 0x20;
            m_chartable[217] = 0x20;
            m_chartable[245] = 0x85;
        }

        ReturnCodes ToggleStatusBackColor()
        {
            // Only switches between 0x35 and 0x31; any other stored value goes to 0x35 on the next
            // call.
            if(m_lStatusBgColor == 0x35)
                m_lStatusBgColor = 0x31;
            else
                m_lStatusBgColor = 0x35;

            //  If status lines are on, update it with new color
            if (m_bStateStatline1)
                ObjectOnOff(OSDObjects.TitleLine1, true);
            if (m_bStateStatline2)
                ObjectOnOff(OSDObjects.TitleLine2, true);
            if (m_bStateStatline3)
                ObjectOnOff(OSDObjects.TitleLine3, true);
         
            return ReturnCodes.OK;
        }

        ReturnCodes ObjectToggle(OSDObjects obj)
        {
            switch (obj)
            {
                // Sends a single toggle command to the unit without tracking any on/off state on
                // this side.
                case OSDObjects.Date:   // is UpdateDistanceValue / STRUNSCHRIFT
                    byte[] telegram = { STX, DEV, 0x5A, CR };
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, telegram[2], m_TelNo++);
                    return ReturnCodes.OK;

                case OSDObjects.OSD:
                    return ObjectOnOff(obj, !m_bStateScreen);

                case OSDObjects.Speed:
                    return ObjectOnOff(obj, !m_bStateSpeed);

                case OSDObjects.TitleLine1:
                    return ObjectOnOff(obj, !m_bStateStatline1);

                case OSDObjects.TitleLine2:
                    return ObjectOnOff(obj, !m_bStateStatline2);

                case OSDObjects.TitleLine3:
                    return ObjectOnOff(obj, !m_bStateStatline3);

            }
            // Objects without their own case, including unsupported ones, fall through to
            // ObjectOnOff, which returns OutOfRange for them.
            return ObjectOnOff(obj, false);
        }

        ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte[] telegram;
            byte command;

            switch (obj)
            {
                case OSDObjects.OSD:
                    if (bState == false)
                    {
                        command = 0x41; // Fernsehbildschirm + alle Bereiche aus
                        telegram = new byte[] { STX, DEV, command, CR };
                    }
                    else
                    {
                        command = 0x4A; // Fernsehbildschirm + Textbereich 0 ein
                        telegram = new byte[] { STX, DEV, command, CR };
                    }
                    // The state is recorded before the telegram is queued, so toggling works from
                    // the requested state and not from a confirmed one.
                    m_bStateScreen = bState;
                    break;

                case OSDObjects.Speed:
                    if (bState == false)
                    {
                        command = 0x3C; // inhibit Clock Display Mode 1
                        telegram = new byte[] { STX, DEV, command, CR };
                    }
                    else
                    {
                        // 0x98 is above 0x7F, like the 0xA0 and 0xA2 commands, so it is only sent
                        // as-is through the raw byte array.
                        command = 0x98; //  InhibitClock / Speed Display
                        telegram = new byte[] { STX, DEV, command, CR };
                    }
                    m_bStateSpeed = bState;
                    break;

                case OSDObjects.TitleLine1:
                    if (bState == false)
                    {
                        command = 0xA0; // Markierung Benutzerführung Reset
                        telegram = new byte[] { STX, DEV, command, 0x30, 0x30, CR };
                    }
                    else
                    {
                        command = 0xA0; // Markierung Benutzerführung set
                        
                        // The second data byte carries the current status background color, so
                        // switching on also re-applies a color changed by ToggleStatusBackColor.
                        telegram = new byte[] { STX, DEV, command, 0x30, (byte)m_lStatusBgColor, CR };
                   }
                
                    m_bStateStatline1 = bState;
                    break;


                case OSDObjects.TitleLine2:
                    if (bState == false)
                    {
                        command = 0xA0; // Markierung Benutzerführung Reset
                        telegram = new byte[] { STX, DEV, command, 0x31, 0x30, CR };
                    }
                    else
                    {
                        command = 0xA0; // Markierung Benutzerführung set
                        telegram = new byte[] { STX, DEV, command, 0x31, (byte)m_lStatusBgColor, CR };
                    }
                    m_bStateStatline2 = bState;
                    break;

                case OSDObjects.TitleLine3:
                    if (bState == false)
                    {
                        command = 0xA0; // Markierung Benutzerführung Reset
                        telegram = new byte[] { STX, DEV, command, 0x32, 0x30, CR };
                    }
                    else
                    {
                        command = 0xA0; // Markierung Benutzerführung set
                        telegram = new byte[] { STX, DEV, command, 0x32, (byte)m_lStatusBgColor, CR };
                    }
                    m_bStateStatline3 = bState;
                    break;

                default:
                    return ReturnCodes.OutOfRange;

            }

            // The command byte, not the telegram number, is passed as the telegram ID and comes
            // back in evTelegramSent.
            cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, command, m_TelNo++);
            // Curser off
            if(obj == OSDObjects.OSD)
            {
                if( m_bStateScreen)
                {
                    CurserOnOff(false);
                    ObjectOnOff(OSDObjects.TitleLine1, m_bStateStatline1);
                    ObjectOnOff(OSDObjects.TitleLine2, m_bStateStatline2);
                }
            }
            return ReturnCodes.OK;
        }


        ReturnCodes CurserOnOff(bool val)
        {
            if (val)
            {
                byte[] telegram = { STX, DEV, 0x66, CR };  // Cursor On
                cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, telegram[2], m_TelNo++);
            }
            else
            {
                byte[] telegram = { STX, DEV, 0x65, CR };  // Cursor OFF
                cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, telegram[2], m_TelNo++);
            }
            return ReturnCodes.OK;
        }

        ReturnCodes SetDateTimePathlenFotoNo(double mainDistance, bool setNewDistance)
        {
            double distance = mainDistance;

            // When false, the passed value is ignored and the distance last received from the unit
            // is shown again.
            if (!setNewDistance)
                distance = m_valDistanceMain;

            //  Format: DD:MM:YY HH:MM L:+000,00m Nr:000
            string strDate = DateTime.Now.ToString("dd:MM:yy HH:mm") + " ";

            strDate += "L:";

            //  Append distance
            if ( distance >= 0.0) 
                strDate += "+";

            string str2 = distance.ToString("000.00");
            // The OSD shows a comma as decimal separator, independent of the current culture.
            str2 = str2.Replace(".", ",");

            strDate = strDate + str2 + "m Nr:";

            //  Append Photoo number
            strDate = strDate + m_photoNum.ToString("000") + " ";
         
            //  Inklination auswerten
            if (m_bInclinationValid)
            { 
                // Only a fixed placeholder is shown here, not the measured inclination.
                strDate += "+00,00%";
            }

            //  Fill rest of line with blanks, limited to screen width
            strDate = strDate.PadRight(cScreenWidth).Substring(0, cScreenWidth);
            clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Notice, clsCore.enmClassTypes.COMM, CLASS_NAME, "SetDateTimePathlenFotoNo",  strDate );
          
            //  Send new date text and distance to OSD 
            byte[] telegram = { STX, DEV, 0x54, 0x00, 0x00 };   // Example: Text an 00,00 symbole 54,00,00
            byte[] TextBytes = m_encoding.GetBytes(strDate);
            byte[] Tail = { CR };

            byte[] TeleWithText = new byte[telegram.Length + TextBytes.Length + Tail.Length];
            Buffer.BlockCopy(telegram, 0, TeleWithText, 0, telegram.Length);
            Buffer.BlockCopy(TextBytes, 0, TeleWithText, telegram.Length, TextBytes.Length);
            Buffer.BlockCopy(Tail, 0, TeleWithText, telegram.Length + TextBytes.Length, Tail.Length);

            cs.AddTelegramToQueue(TeleWithText, 0, cTimeoutResponse, TeleWithText[2], m_TelNo++);
            return ReturnCodes.OK;
        }


        //  Retrieve and update distance
        double GetDistance()
        {
            double val = m_valDistanceMain;
            AdjustDistanceToAppUnit(ref val);
            return val;
        }

        ReturnCodes SetDistance(double newDistance)
        {
            // The OSD and m_valDistanceMain work in meters; values from the application are
            // converted first.
            AdjustDistanceFromAppUnit(ref newDistance);

            //  Send new distance text to OSD
            return SetDateTimePathlenFotoNo(newDistance, true);
        }


        ReturnCodes SetDateAndTime()
        {
            return SetDateTimePathlenFotoNo(0.0, false); // Change date-time and don't change distance
        }

        ReturnCodes SetPhotoCounter(double cnt)
        {
            m_photoNum = (long)cnt;
            //  Send new distance text to OSD
            return SetDateTimePathlenFotoNo(0.0, false);  // Change date-time and don't change distance
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            // Skips polling while more than 10 telegrams are waiting, so distance queries cannot
            // crowd out pending display commands in the queue limited to 100.
            if (cs.TelegramsInQueue > 10)
                return;

            try
            {
                // Queries the distance at most once per 250 ticks; the next due time is set before
                // sending, so a failing send does not cause a burst of queries.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] telegram = { STX, DEV, 0x53, CR };
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, telegram[2], m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.COMM, CLASS_NAME, "BackgroundTask", "", ex );
                return;
            }
        }


        //  Event handlers for data receipt and timeouts

        void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            // Resetting to state 0 discards a partly received reply so its tail is not glued onto
            // the next response.
            m_RecState = 0;      
        }

        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // The command byte of the sent telegram, used by the receive handler to decide how to
            // interpret the reply.
            m_lLastTelegramSent = TelegramID;
            m_ResponseTimer.Restart();
        }

        void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                // Receive state machine: state 0 discards everything until STX, state 1 collects
                // bytes until CR; STX and CR themselves are never stored.
                case 0: // wait for alignment char STX
                    if (bin == STX)
                    {
                        m_RecDataIndex = 0;
                        m_RecState = 1;
                    }
                    break;

                case 1: // wait for alignment char CR
                    if (bin == CR)
                    {
                        try
                        {
                            m_RecState = 0;
                            // Written outside the lock, while the timeout handler and
                            // GetValue_Instance access the flag under m_locker.
                            m_ConnectionFlag = true;

                            lock (m_locker)
                            {
                                //  Convert response depending on telegram type
                                if (m_lLastTelegramSent == (int)'S')
                                {
                                    string str = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
                                    string[] strdummy = str.Split('m');
                                    // The distance is taken as the last 7 characters before the
                                    // first 'm', e.g. "L:+012,34m" gives "+012,34"; a reply with
                                    // fewer than 7 characters there throws and is logged below,
                                    // leaving the previous distance unchanged.
                                    m_valDistanceMain = double.Parse(clsGbz.ReplaceDecSep(strdummy[0].Substring(strdummy[0].Length - 7, 7)));

                                    m_bInclinationValid = false;
                                    m_valInclinationL = 0.0;
                                    if (str.Contains("%"))
                                    {
                                        string[] strdummy2 = str.Split('%');
                                        // Inclination is the last 6 characters before the first
                                        // '%'; it is only marked valid when the reply contains a
                                        // '%', otherwise it stays reset to 0 and invalid.
                                        m_valInclinationL = double.Parse(clsGbz.ReplaceDecSep(strdummy2[0].Substring(strdummy2[0].Length - 6, 6)));
                                        m_bInclinationValid = true;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            clsLogging.WriteException(clsCore.enmClassTypes.COMM, CLASS_NAME, "cs_evByteArrived", "", ex);
                        }
                        // Set even when parsing failed, so the queue stops waiting for this reply
                        // and does not retry the telegram.
                        cs.ResponseFound = true;
                    }
                    else
                    {
                        // save receive data in "receive buffer"
                        if (m_RecDataIndex < m_RecData.Length)
                        {
                            m_RecData[m_RecDataIndex] = bin;
                            m_RecDataIndex++;
                        }
                    }
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }
    }
}
