/*
 * Drives a serial-attached device's on-screen display and reads its main distance and inclination
 * values. Every command is three ASCII letters plus optional text, framed by STX and ETX and
 * queued with AddTelegramToQueue along with a telegram ID and a running telegram number.
 * BackgroundTask_Instance polls distance, inclinations and the switch word on tick timers. Replies
 * arrive one byte at a time in cs_evByteArrived, a state machine that collects the three-letter
 * reply code and payload, then stores parsed values, the connection flag, the detected protocol
 * version and the switch status under m_locker. OSD object flags are kept locally and written to
 * the device by SendSwitchStatus, which only sends once a switch word has been read and a protocol
 * version detected.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
  /// <summary>
  /// Maps the framework's functions, values and OSD objects onto the device's text commands, and
  /// keeps the last values parsed from its replies.
  /// </summary>
  class Device_InuktunVT150 : DeviceBase
  {
    private const string CLASS_NAME	= "InuktunVT150";


		/// <summary>
		/// Guards the values read by GetValue_Instance, the connection flag and the switch-status
		/// validity, all of which are also written from the receive handler.
		/// </summary>
		private readonly object m_locker = new object();
	

    /// <summary>
    /// Reported through QueryFeature_Instance; WriteTextXY ignores rows above cScreenHeight.
    /// </summary>
    private const int cScreenWidth = 24;
    private const int cScreenHeight = 5;

    /// <summary>
    /// Subtracted from the caller's coordinates before sending, so position (1,2) goes out as
    /// column 00, row 01.
    /// </summary>
    private const int cScreenXOffset = -1;
    private const int cScreenYOffset = -1;

    /// <summary>
    /// Timeout passed with every queued telegram; the retry count is passed once to the clsSerial
    /// Init.
    /// </summary>
    private const int cTimeoutResponse	= 500;
    private const int cRetryCnt = 3;

    /// <summary>
    /// Poll intervals in the same units as the TickCount given to BackgroundTask_Instance.
    /// </summary>
    private const int cDistMainQueryTime = 250;
    private const int cInclinationQueryTime = 250;
    private const int cFixDataQueryTime = 250;

    private const byte STX = 0x02;				// start of text (data without header)
    private const byte ETX = 0x03;				// end of text (data without header)

    /// <summary>
    /// Running number handed to each queued telegram and incremented after every use.
    /// </summary>
    private int m_TelNo;

    /// <summary>
    /// Payload bytes between the three-letter code and ETX; the receiver drops a frame once more
    /// than 50 bytes are collected, so at most 51 entries are ever written.
    /// </summary>
    private byte[] m_RecData = new byte[120];
    /// <summary>
    /// Receiver state: 0 waits for STX, 1 to 3 collect the code letters, 4 collects payload until
    /// ETX.
    /// </summary>
    private int m_RecState;
    /// <summary>
    /// The three code letters packed into one int, first letter in bits 16 to 23, so it can be
    /// matched against constants such as ('F' &lt;&lt; 16) | ('D' &lt;&lt; 8) | 'S'.
    /// </summary>
    private int m_RecCmd;
    private int m_RecDataIndex;

    /// <summary>
    /// Stays 0 until the first distance reply is parsed; 1 or 2 then selects the date format and
    /// the date/time bits in the switch word.
    /// </summary>
    private int m_ProtocolVersion;

    /// <summary>
    /// Restarted whenever a telegram is sent; its elapsed time is logged when a reply completes.
    /// </summary>
    private Stopwatch m_ResponseTimer = new Stopwatch();

    private double m_valDistanceMain;
    private double m_valInclinationL;
    private double m_valInclinationT;

    /// <summary>
    /// Local on/off state of each OSD object, written to the device by SendSwitchStatus; the screen
    /// starts on.
    /// </summary>
    private bool m_bStateDate;
    private bool m_bStateTime;
    private bool m_bStateScreen = true;
    private bool m_bStateDistMain;
    private bool m_bStateInclinationL;

    /// <summary>
    /// Tick at which each poll is next due; starting at 0, each poll fires on the first background
    /// tick where TickCount is above 0.
    /// </summary>
    private int m_GetDistMainTimer;
    private int m_GetInclinationTimer;
    private int m_GetFixDataTimer;

    /// <summary>
    /// Set by a parsed FSW reply and cleared by DEInit or a failed parse; while false the
    /// background task keeps requesting the switch word and SendSwitchStatus refuses to send.
    /// </summary>
    private bool m_CrawlerSwitchStatusValid;
    private int m_CrawlerSwitchStatus;

    /// <summary>
    /// Read once in PreInit_Instance; m_LoggingBK adds per-reply detail such as raw values and
    /// response times.
    /// </summary>
    private bool	m_Logging;
    private bool	m_LoggingBK;



    //----------------------------
    //----------------------------
    internal override ReturnCodes PreInit_Instance()
    {
      // ASCII is used both to build commands and to decode reply payloads.
      m_encoding = System.Text.Encoding.ASCII;

      // Assumed until a switch word arrives, whose bit 0x4000 then chooses feet or meters.
      m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;

      // Settings come back as object and are cast to bool.
      m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
      m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

      return	ReturnCodes.Ok;
    }

    internal override ReturnCodes Init_Instance()
    {
      // Calls Shutdown if a connection object already exists, so Init_Instance can be called
      // again.
      if (cs != null)
        Shutdown();

      cs = new clsSerial();

      // Opens the port at 38400 baud, 8 data bits, no parity, one stop bit, no handshake; on
      // failure the method returns ConnectionLost before any handler is attached.
      if (cs.Init(m_DeviceInfo.Port, 38400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "VT150", cRetryCnt) == false)
        return	ReturnCodes.ConnectionLost;

      cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
      cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
      cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

      // Clears the switch-status validity so the background task requests the switch word again
      // for the new connection.
      DEInit();

      return	ReturnCodes.Ok;
    }

    internal override void Shutdown_Instance()
    {
      // After this the connection object is null, so the send paths need Init_Instance to run
      // again before use.
      if (cs != null)
        cs.Close();

      cs = null;
    }

    //----------------------------
    //----------------------------
    internal override ReturnCodes CheckFunction_Instance(Functions functionID)
    {
      // Must list the same functions that ExecuteFunction_Instance handles; anything else reports
      // FunctionNA.
      switch (functionID)
      {
        case Functions.ScreenClear:
        case Functions.ShowIDText:
        case Functions.DEInit:
        case Functions.WriteTextXY:
        case Functions.DeleteTextXY:
        case Functions.WriteTextYTime:
        case Functions.Dodis_WriteMask:
        case Functions.Dodis_WriteCharset:

        case Functions.ObjectOnOff:
        case Functions.ObjectToggle:
        case Functions.SetDateAndTime:
        case Functions.SetAppDistanceUnit:
          return	ReturnCodes.Ok;

        default:
          return	ReturnCodes.FunctionNA;
      }
    }

    internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
    {
      switch (functionID)
      {
        case Functions.ScreenClear:
          if (i3 > 0)
            return ClearScreen();
          else
            return ClearScreen(false);
        case Functions.WriteTextXY:
          return WriteTextXY(i1, i2, i3, s, true);
        case Functions.DeleteTextXY:
          return DeleteTextXY(i1, i2, i3);
        case Functions.WriteTextYTime:
          return WriteTextYTime(i1, i2, s);
        case Functions.Dodis_WriteMask:
          return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
        case Functions.Dodis_WriteCharset:
          WriteCharset();
          return ReturnCodes.Ok;

        case Functions.ShowIDText:
          return ShowIDText();

        case Functions.DEInit:
          return DEInit();

        case Functions.ObjectToggle:
          return ObjectToggle((OSDObjects)i1);
        case Functions.ObjectOnOff:
          // Any nonzero i2 means on.
          return ObjectOnOff((OSDObjects)i1, i2 != 0);

        case Functions.SetDateAndTime:
          return SetDateAndTime();
        case Functions.SetAppDistanceUnit:
          SetAppDistanceUnitInteral((ValvaRiaCOMM.DistanceUnits)i1);
          return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

        default:
          return	ReturnCodes.FunctionNA;
      }
    }

    //----------------------------
    //----------------------------
    internal override ReturnCodes CheckValue_Instance(Values valueID)
    {
      // Only the left inclination is offered; the transverse value is parsed in the receive
      // handler but not exposed here.
      if (valueID == Values.Distance_Main || valueID == Values.Inclination_Left)
        return ReturnCodes.Ok;

      return ReturnCodes.ValueNA;
    }

    internal override ReturnCodes CheckValueSet_Instance(Values valueID)
    {
      // Only the main distance can be written, through the SDS command in SetDistance.
      if (valueID == Values.Distance_Main)
        return ReturnCodes.Ok;

      return ReturnCodes.ValueNA;
    }

    internal override double GetValue_Instance(Values valueID, out bool IsValid)
    {
      double v;

      lock (m_locker)
      {
        // Validity follows the connection flag and is read under the same lock as the value, so
        // the pair always comes from one moment.
        IsValid = m_ConnectionFlag;

        switch (valueID)
        {
          case Values.Distance_Main:
            v = m_valDistanceMain;
            break;
          case Values.Inclination_Left:
            v = m_valInclinationL;
            break;
          default:
            // Unsupported IDs return -999999 with IsValid false.
            v = -999999;
            IsValid = false;
            break;
        }
      }

      return v;
    }

    internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
    {
      // Every value is reported in the app unit: the distance is converted as each reply is
      // parsed, and inclinations are turned into percent there.
      return MeasuringUnits.AppUnit;
    }

    internal override ReturnCodes SetValue_Instance(Values valueID, double value)
    {
      // Passes false for the sat-distance flag, so the SDS command is always built.
      if (valueID == Values.Distance_Main)
        return SetDistance(value, false);

      return ReturnCodes.ValueNA;
    }

    //--------------------------------------------
    //--------------------------------------------
    internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
    {
      ObjectTableEntry	io = new ObjectTableEntry(objectID);

      // These five objects are supported alike: they can be toggled and switched but not
      // positioned, reformatted or given other content; any other object keeps the entry's
      // constructor defaults.
      if (objectID == OSDObjects.OSD_Screen
        || objectID == OSDObjects.OSD_Distance
        || objectID == OSDObjects.OSD_Inclination
        || objectID == OSDObjects.OSD_Date
        || objectID == OSDObjects.OSD_Time
      )
      {
        io.Supported = true;
        io.CanToggle = true;
        io.CanOnOff = true;
        io.CanPosition = false;
        io.CanToggleContent = false;
        io.CanFormat = false;
      }

      return io;
    }

    internal override int QueryFeature_Instance(Functions functionID, int i1)
    {
      switch (functionID)
      {
        case Functions.OSD_ScreenWidth:
          return cScreenWidth;

        case Functions.OSD_ScreenHeight:
          return cScreenHeight;

        case Functions.QueryOSDFeatures:
          // Returns 1 for QueryOSDFeatures; unlisted features return 0.
          return	1;

        default:
          return 0;
      }
    }

    internal override String GetDeviceID()
    {
      // Reports version 0 until a distance reply has been parsed.
      return "protocol version: " + m_ProtocolVersion.ToString();
    }

    //----------------------------
    //----------------------------
    private ReturnCodes DEInit()
    {
      if (m_Logging)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                              CLASS_NAME, "DEInit", "");

      lock (m_locker)
      {
        // Makes the background task read the switch word again; until it arrives SendSwitchStatus
        // returns SwitchNA.
        m_CrawlerSwitchStatusValid = false;
      }

      return ReturnCodes.Ok;
    }

    //-----------------------------
    private ReturnCodes ShowIDText()
    {
      // Position (1,2) becomes column 00, row 01 after the screen offsets are applied.
      ClearScreen();
      WriteTextXY(1, 2, 0, "protocol version: " + m_ProtocolVersion.ToString(), false);
      return ReturnCodes.Ok;
    }

    //-----------------------------
    private ReturnCodes ClearScreen()
    {
      if (m_Logging)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                              CLASS_NAME, "ClearScreen", "");

      // Fixed CLS frame, queued with telegram ID 1.
      byte[] buf = { 0x02, (byte)'C', (byte)'L', (byte)'S', 0x03 };

      cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 1, m_TelNo++);

      return ReturnCodes.Ok;
    }

    //-----------------------------
    private ReturnCodes WriteTextXY(int X, int Y, int colormix, String Text, bool ConvertCharset)
    {
      // Rows past the bottom are skipped but still report Ok; X and low Y values are not checked.
      if (Y > cScreenHeight)
        return ReturnCodes.Ok;

      X += cScreenXOffset;
      Y += cScreenYOffset;

      // Example: X = 3, Y = 2, Text "AB" gives "WTX01;02;AB".
      Text = "WTX" + Y.ToString("00") + ";" + X.ToString("00") + ";" + Text;

      // Two extra bytes for STX and ETX; ASCII turns each char into one byte, so the text exactly
      // fills positions 1 to Length.
      byte[] buf = new byte[Text.Length + 2];

      m_encoding.GetBytes(Text, 0, Text.Length, buf, 1);

      buf[0] = STX;
      buf[buf.Length - 1] = ETX;

      cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 2, m_TelNo++);

      return ReturnCodes.Ok;
    }

    //-----------------------------
    private ReturnCodes DeleteTextXY(int X, int Y, int Length)
    {
      // Deletes by writing Length spaces at the same position; Length 0 sends only the position
      // prefix.
      return	WriteTextXY(X, Y, 0, new String(' ', Length), false);
    }


    //------------------------------------------
    private ReturnCodes ObjectToggle(OSDObjects obj)
    {
      // Flips the current local flag; an unknown object gets false, and ObjectOnOff then returns
      // ObjectNA.
      bool	b;

      switch (obj)
      {
        case OSDObjects.OSD_Screen:		b = !m_bStateScreen;		break;
        case OSDObjects.OSD_Date:			b = !m_bStateDate;			break;
        case OSDObjects.OSD_Time:			b = !m_bStateTime;			break;
        case OSDObjects.OSD_Distance:			b = !m_bStateDistMain;		break;
        case OSDObjects.OSD_Inclination:		b = !m_bStateInclinationL;	break;
        default:			b = false;					break;
      }

      return ObjectOnOff(obj, b);
    }

    //------------------------------------------
    //------------------------------------------
    private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
    {
      switch (obj)
      {
        case OSDObjects.OSD_Screen:
          // The flag is stored before sending, so if SendSwitchStatus returns SwitchNA the new
          // state is still sent later, when a switch word arrives.
          m_bStateScreen = bState;
          break;

        case OSDObjects.OSD_Date:
          m_bStateDate = bState;
          break;
        case OSDObjects.OSD_Time:
          m_bStateTime = bState;
          break;

        case OSDObjects.OSD_Distance:
          m_bStateDistMain = bState;
          break;

        case OSDObjects.OSD_Inclination:
          m_bStateInclinationL = bState;
          break;

        default:
          return ReturnCodes.ObjectNA;
      }

      return SendSwitchStatus();
    }


    //-----------------------------
    private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
    {
      // The sat distance is not supported.
      if (isSatDistance)
        return ReturnCodes.FunctionNA;

      if (m_Logging)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                              CLASS_NAME, "SetDistance", "");

      // Converts from the app unit into the device's unit, which the switch word may have changed
      // to meters.
      AdjustDistanceFromAppUnit(ref newDistance);

      // Example: 12.34 gives "SDS+0012.3" and -5 gives "SDS-0005.0"; the plus sign is added by
      // hand for zero and positive values.
      String	cmd = "SDS" + ((newDistance >= 0) ? "+" : "") + newDistance.ToString("0000.0");

      // ToString follows the current culture, so a comma decimal separator is replaced by the
      // point that is sent.
      cmd = cmd.Replace(',', '.');

      // Builds STX, ASCII command, ETX into one buffer; the later command senders repeat this same
      // layout.
      byte[] packetData = { STX };
      byte[] encodedData = m_encoding.GetBytes(cmd);
      byte[] endData = { ETX };

      byte[] buf = new byte[packetData.Length + encodedData.Length + endData.Length];

      System.Buffer.BlockCopy(packetData, 0, buf, 0, packetData.Length);
      System.Buffer.BlockCopy(encodedData, 0, buf, packetData.Length, encodedData.Length);
      System.Buffer.BlockCopy(endData, 0, buf, packetData.Length + encodedData.Length, endData.Length);

      cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 3, m_TelNo++);

      return ReturnCodes.Ok;
    }

    //-----------------------------
    private ReturnCodes SetDateAndTime()
    {
      String	cmd;
      // One DateTime.Now feeds both commands so the date and time come from the same moment.
      DateTime dt = DateTime.Now;

      //-------------------------
      // set date
      if (m_ProtocolVersion == 1)
        cmd = "SCD" + dt.Month.ToString("00") + ";" + dt.Day.ToString("00") + ";" + ((int)(dt.Year % 100)).ToString("00");
      else if (m_ProtocolVersion > 1)
        cmd = "SCD" + dt.Month.ToString("00") + ";" + dt.Day.ToString("00") + ";" + ((int)dt.Year).ToString("0000");
      else
        cmd = "";

      // The date is only sent once a protocol version is known: version 1 gets the year modulo 100
      // as two digits, later versions four digits, month first in both.
      if (m_ProtocolVersion >= 1)
      {
        byte[] packetData = { STX };
        byte[] encodedData = m_encoding.GetBytes(cmd);
        byte[] endData = { ETX };

        byte[] buf = new byte[packetData.Length + encodedData.Length + endData.Length];

        System.Buffer.BlockCopy(packetData, 0, buf, 0, packetData.Length);
        System.Buffer.BlockCopy(encodedData, 0, buf, packetData.Length, encodedData.Length);
        System.Buffer.BlockCopy(endData, 0, buf, packetData.Length + encodedData.Length, endData.Length);

        cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 4, m_TelNo++);
      }

      //-------------------------
      // set time
      cmd = "SCT" + dt.Hour.ToString("00") + ";" + dt.Minute.ToString("00") + ";" + dt.Second.ToString("00");
      // The time command is queued at any protocol version, including 0, with telegram ID 5.
      byte[] packetData2 = { STX };
      byte[] encodedData2 = m_encoding.GetBytes(cmd);
      byte[] endData2 = { ETX };

      byte[] buf2 = new byte[packetData2.Length + encodedData2.Length + endData2.Length];

      System.Buffer.BlockCopy(packetData2, 0, buf2, 0, packetData2.Length);
      System.Buffer.BlockCopy(encodedData2, 0, buf2, packetData2.Length, encodedData2.Length);
      System.Buffer.BlockCopy(endData2, 0, buf2, packetData2.Length + encodedData2.Length, endData2.Length);

      cs.AddTelegramToQueue(buf2, 0, cTimeoutResponse, 5, m_TelNo++);

      return	ReturnCodes.Ok;
    }


    /// <summary>
    /// Builds the SSW switch word from the local OSD flags plus bits kept from the last word the
    /// device reported, and queues it with telegram ID 6.
    /// </summary>
    private ReturnCodes SendSwitchStatus()
    {
      int	SWValue = 0;

      // Needs both a parsed switch word and a known protocol version; otherwise nothing is sent.
      if (m_CrawlerSwitchStatusValid == false || m_ProtocolVersion == 0)
        return ReturnCodes.SwitchNA;

      // Keeps the device's own 0x4000 bit, the one the receive handler reads as the distance unit,
      // so sending flags never changes the unit.
      SWValue |= (m_CrawlerSwitchStatus & 0x4000);

      if (m_bStateScreen)
        SWValue |= 0x2000;		// Inform

      if (m_bStateInclinationL)
        SWValue |= 0x1000;		// inclination laser A

      if (m_bStateDistMain)
        SWValue |= 0x0100;		// distance W180

      // Version 1 has separate date and time bits; later versions encode the pair as one value:
      // both gives 0x0004, date only 0x0003, time only 0x0001, neither sets nothing.
      if (m_ProtocolVersion == 1)
      {
        if (m_bStateDate)
          SWValue |= 0x0004;		// date

        if (m_bStateTime)
          SWValue |= 0x0001;		// time
      }
      else if (m_ProtocolVersion > 1)
      {
        if (m_bStateDate && m_bStateTime)
          SWValue |= 0x0004;		// date and time
        else if (m_bStateDate)
          SWValue |= 0x0003;		// date
        else if (m_bStateTime)
          SWValue |= 0x0001;		// time
      }

      // all data not changed regards to the received value
      SWValue |= m_CrawlerSwitchStatus & 585464 & ~0x2000;

      // Four uppercase hex digits; e.g. screen and distance on, everything else off and no bits
      // carried over gives 0x2000 | 0x0100 = "SSW2100".
      String	cmd = "SSW" + SWValue.ToString("X4");

      byte[] packetData = { STX };
      byte[] encodedData = m_encoding.GetBytes(cmd);
      byte[] endData = { ETX };

      byte[] buf = new byte[packetData.Length + encodedData.Length + endData.Length];

      System.Buffer.BlockCopy(packetData, 0, buf, 0, packetData.Length);
      System.Buffer.BlockCopy(encodedData, 0, buf, packetData.Length, encodedData.Length);
      System.Buffer.BlockCopy(endData, 0, buf, packetData.Length + encodedData.Length, endData.Length);

      cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 6, m_TelNo++);

      return ReturnCodes.Ok;
    }

    //----------------------------
    private void	SetAppDistanceUnitInteral(ValvaRiaCOMM.DistanceUnits unit)
    {
    }

    //-----------------------------
    //-----------------------------
    internal override void BackgroundTask_Instance(int TickCount)
    {
      // Any exception is logged here instead of leaving the background task.
      try
      {
        //--------------
        // dist main
        if (unchecked(TickCount - m_GetDistMainTimer) > 0)
        {
          // A poll is due when the unchecked difference TickCount minus due tick is positive,
          // which also holds across int wraparound; e.g. due tick 1000 and TickCount 1001 fires
          // and sets the next due tick to 1251.
          m_GetDistMainTimer = TickCount + cDistMainQueryTime;

          byte[] buf = { 0x02, (byte)'G', (byte)'D', (byte)'S', 0x03 };

          // Distance is polled even while disconnected, so its reply restores the connection flag
          // and, on first arrival, detects the protocol version.
          cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 256, m_TelNo++);
        }

        //--------------
        // inclinations
        if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ConnectionFlag)
        {
          // Inclinations are only requested while connected.
          m_GetInclinationTimer = TickCount + cInclinationQueryTime;

          byte[] buf = { 0x02, (byte)'G', (byte)'P', (byte)'R', 0x03 };

          cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 257, m_TelNo++);
        }

        //--------------
        // fix data
        if (unchecked(TickCount - m_GetFixDataTimer) > 0 && m_ConnectionFlag && m_CrawlerSwitchStatusValid == false)
        {
          // The switch word is requested only while connected and not yet valid; a parsed reply
          // stops this poll until DEInit clears validity.
          m_GetFixDataTimer = TickCount + cFixDataQueryTime;

          byte[] buf = { 0x02, (byte)'G', (byte)'S', (byte)'W', 0x03 };

          cs.AddTelegramToQueue(buf, 0, cTimeoutResponse, 258, m_TelNo++);
        }
      }
      catch(System.Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.DEVICE, CLASS_NAME, "BackgroundTask", "", ex);
      }
    }

    void cs_evTimeout()
    {
      // A timeout clears the connection flag, which stops the inclination and switch polls, and
      // drops any half-received reply by resetting the receiver.
      m_Timeouts++;

      lock (m_locker)
      {
        m_ConnectionFlag = false;
      }

      m_RecState = 0;
    }

    void cs_evTelegramSent(int TelegramID, int UniqueID)
    {
      // Measures from the latest send to the next complete reply, for the response-time log.
      m_ResponseTimer.Restart();
    }

    /// <summary>
    /// Parses one byte per call; e.g. STX 'F' 'D' 'S' '1' '2' '.' '5' ETX stores the code FDS,
    /// collects "12.5" as payload and handles it when ETX arrives.
    /// </summary>
    void cs_evByteArrived(byte bin)
    {
      switch (m_RecState)
      {
        //--------------
        case 0:
          if (bin == STX)
            m_RecState = 1;
          break;

        //--------------
        case 1:
          // The first code letter goes to bits 16 to 23, replacing any earlier code.
          m_RecCmd = (int)bin << 16;
          m_RecState = 2;
          break;

        //--------------
        case 2:
          m_RecCmd |= (int)bin << 8;
          m_RecState = 3;
          break;

        //--------------
        case 3:
          m_RecCmd |= (int)bin;
          // Payload collection always starts at index 0 for a new frame.
          m_RecDataIndex = 0;
          m_RecState = 4;
          break;

        //--------------
        case 4:
          if (bin == ETX)
          {
            lock (m_locker)
            {
              // Any complete frame, known code or not, marks the device as connected.
              m_ConnectionFlag = true;
              cs.ResponseFound = true;

              // Reset before the reply is handled so the next byte starts a fresh frame.
              m_RecState = 0;

              switch (m_RecCmd)
              {
                //------------------------------
                case ('F' << 16) | ('D' << 8) | 'S':
                  // The version is detected once from the last payload char of a distance reply: a
                  // digit gives 1, M/F in either case gives 2; anything else leaves 0, so the next
                  // distance reply tries again.
                  if (m_ProtocolVersion == 0)
                  {
                    if (m_RecData[m_RecDataIndex - 1] >= '0' && m_RecData[m_RecDataIndex - 1] <= '9')
                    {
                      m_ProtocolVersion = 1;
                      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                        CLASS_NAME, "cs_evByteArrived", "protocol version 1 detected"); 
                    }
                    else if (m_RecData[m_RecDataIndex - 1] == 'M' || m_RecData[m_RecDataIndex - 1] == 'F' ||
                             m_RecData[m_RecDataIndex - 1] == 'm' || m_RecData[m_RecDataIndex - 1] == 'f')
                    {
                      m_ProtocolVersion = 2;
                      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                        CLASS_NAME, "cs_evByteArrived", "protocol version 2 detected"); 
                    }
                    else
                      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Fault, clsCore.enmClassTypes.DEVICE,
                        CLASS_NAME, "cs_evByteArrived", "UNKNOWN protocol version detected"); 
                  }

                  // Version 2 payloads end in that letter, which is cut off before parsing, e.g.
                  // "0012.5F" becomes "0012.5".
                  if (m_ProtocolVersion > 1)
                    m_RecDataIndex--;

                  String s = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);

                  if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                                          CLASS_NAME, "cs_evByteArrived", "distance:" + s); 

                  // On failure TryParse sets m_valDistanceMain to 0, and that 0 is then converted
                  // and stored.
                  if (double.TryParse(clsGbz.ReplaceDecSep(s), out m_valDistanceMain) == false)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Fault, clsCore.enmClassTypes.DEVICE,
                                          CLASS_NAME, "cs_evByteArrived", "can't parse distance string"); 

                  AdjustDistanceToAppUnit(ref m_valDistanceMain);
                  break;

                //------------------------------
                case ('F' << 16) | ('P' << 8) | 'R':
                  // The payload is left then transverse inclination in degrees, separated by ';'.
                  string[] v = clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, m_RecDataIndex)).Split(';');

                  if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                                          CLASS_NAME, "cs_evByteArrived", "inclinations:" + v[0] + ";" + v[1]); 

                  if (double.TryParse(v[0], out m_valInclinationL) == false
                    || double.TryParse(v[1], out m_valInclinationT) == false)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Fault, clsCore.enmClassTypes.DEVICE,
                                          CLASS_NAME, "cs_evByteArrived", "can't parse inclination string"); 

                  // deg in percent umrechnen
                  m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180.0)) * 100.0;
                  // Example: 45 degrees gives tan 1 times 100 = 100 percent; 10 degrees gives
                  // about 17.6 percent.
                  m_valInclinationT = Math.Tan(m_valInclinationT * (Math.PI / 180.0)) * 100.0;
                  break;

                //------------------------------
                case ('F' << 16) | ('S' << 8) | 'W':
                  // Switch words are ignored until the version is known; validity stays false, so
                  // the background task keeps asking.
                  if (m_ProtocolVersion == 0)
                    break;

                  String switchValue = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);

                  // The payload is read as invariant hex, e.g. "6100" gives 0x6100.
                  if (int.TryParse(switchValue, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out m_CrawlerSwitchStatus) == false)
                  {
                    m_CrawlerSwitchStatusValid = false;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Fault, clsCore.enmClassTypes.DEVICE,
                                          CLASS_NAME, "cs_evByteArrived", "can't parse switch status string"); 
                    break;
                  }
                  else
                    m_CrawlerSwitchStatusValid = true;

                  // Bit 0x4000 clear means feet, set means meters; later distance conversions use
                  // this unit.
                  m_DevDistanceUnit = ((m_CrawlerSwitchStatus & 0x4000) == 0) ? ValvaRiaCOMM.DistanceUnits.feet : ValvaRiaCOMM.DistanceUnits.meters;

                  if (m_Logging)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                                          CLASS_NAME, "cs_evByteArrived", "switch status: 0x" + m_CrawlerSwitchStatus.ToString("X"));

                  // Pushes the local OSD flags to the device at once, so flags changed before the
                  // switch word was known take effect now.
                  SendSwitchStatus();
                  break;

                //------------------------------
                case ('A' << 16) | ('C' << 8) | 'T':
                  // ACT replies need no handling beyond the connection flag set above.
                  break;

                //------------------------------
                default:
                  // The packed code is logged in hex, e.g. "ABC" becomes 414243.
                  clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                                        CLASS_NAME, "cs_evByteArrived", "unknown command: " + m_RecCmd.ToString("X"));
                  break;
              }
            }

            if (m_LoggingBK)
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Customer, clsCore.enmClassTypes.DEVICE,
                                    CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString()
                                    + ", cmd: 0x" + m_RecCmd.ToString("X"));

          }
          else
          {
            // A payload longer than 50 bytes drops the frame and waits for the next STX.
            m_RecData[m_RecDataIndex++] = bin;
            if (m_RecDataIndex > 50)
              m_RecState = 0;
          }
          break;

        //--------------
        default:
          // Any unexpected state returns the receiver to waiting for STX.
          m_RecState = 0;
          break;
      }
    }
  }
}
