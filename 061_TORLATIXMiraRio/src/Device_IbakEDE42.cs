/*
 * Drives a serial on-screen text display for a camera, and reads distance and inclination values
 * back from it. The host calls the *_Instance overrides, which turn function, value and object
 * requests into short telegrams framed as STX, DEV, command byte, payload and CR, and queue them
 * on the clsSerial instance. BackgroundTask_Instance queues a measurement query every 500 ms or
 * more. cs_evTelegramSent records which command went out last, and cs_evByteArrived parses the
 * reply bytes into m_valDistanceMain and m_valInclinationL under m_locker. GetValue_Instance reads
 * those values under the same lock. Init_Instance must run before any method that uses cs.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
	class Device_IbakEDE42 : DeviceBase
	{
		private const string CLASS_NAME = "Device_IbakEDE42";

		//constants
		private const int cScreenWidth = 30;
		/// <summary>
		/// The text grid is 30 columns by 16 rows; QueryFeature_Instance reports these sizes and
		/// SetDateTimeDistFoto pads its status line to the width.
		/// </summary>
		private const int cScreenHeight = 16;
		/// <summary>
		/// Added to every coordinate in WriteTextXY, so column 1 and row 1 become position 0.
		/// </summary>
		private const int cScreenXOffset = -1;
		private const int cScreenYOffset = -1;

		//constants for serial communication
		private const int cTimeoutACK = 1000;
		private const int cTimeoutResponse = 1000;
		private const int cRetryCnt = 1;
        private const int cDistMainQueryTime = 500;

		//serial port protocol definds
		private const byte STX = 2;
		private const byte CR = 13;
		/// <summary>
		/// Second byte of every outgoing telegram, right after STX.
		/// </summary>
		private const byte DEV = 64;
		private const byte ACK = 6;
		private const byte NACK = 21;

		// private variables
		private readonly object m_locker = new object();
		/// <summary>
		/// Unique id handed to the queue for each telegram, incremented after every use.
		/// </summary>
		private int m_TelNo = 0;
		/// <summary>
		/// Receive state: 0 waits for STX, 1 collects bytes until CR. Any other value falls back to
		/// 0.
		/// </summary>
		private int m_RecState = 0;
		private int m_RecDataIndex = 0;
		/// <summary>
		/// Holds the bytes between STX and CR; if a reply has more than 120 bytes, the reply is
		/// dropped.
		/// </summary>
		private byte[] m_RecData = new byte[120];
		private Stopwatch m_ResponseTimer = new Stopwatch();

        //state control variable
		private int m_lLastTelegramSent = 0;
		private string m_VersionInfo = "";
        /// <summary>
        /// Set when the last measurement reply held a '%' sign. It gates the inclination value and
        /// changes the start of the status line.
        /// </summary>
        private bool m_bInclinationValid = false;

        private bool m_bStateScreen = true;

        // user info data
        private int m_photoNum = 0;


        // data to show
        private double m_valDistanceMain = 0;
        private double m_valInclinationL = 0;
        /// <summary>
        /// Tick count after which the next measurement query may be queued; 0 makes the first
        /// background call send one.
        /// </summary>
        private int m_GetDistMainTimer = 0;

        private bool m_Logging = false;
        private bool m_LoggingBK = false;

		// //--------------------------------------------------------------------
		//                INTERFACE IMPLEMENTATIONS
		// //--------------------------------------------------------------------

		// //--------------------------------------------------------------------
		internal override ReturnCodes PreInit_Instance()
		{
            // Code page 850 encodes outgoing text and decodes replies, so any character outside
            // that page cannot be sent as written.
            m_encoding = System.Text.Encoding.GetEncoding(850);

            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            // check for logging enabled
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            // Both flags are read once here. m_Logging controls the info messages from DEInit and
            // ClearScreen; m_LoggingBK controls response-time and reply-text logging in the
            // receive handler.
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
			return ReturnCodes.Ok;
		}

		// //--------------------------------------------------------------------
		internal override ReturnCodes Init_Instance()
		{
			// close open instances
			if (cs != null)
				Shutdown();
			// Any earlier port is closed first, so a second Init does not leave two handlers
			// feeding the same state.
			cs = new clsSerial();

			//Open serial port
			if (cs.Init(m_DeviceInfo.Port, 4800, Parity.Odd, 8, StopBits.One, Handshake.RequestToSend, "EDE42", cRetryCnt) == false)
				return ReturnCodes.DeviceIsNotConnected;

			// evTelegramSent im serial handler beim Senden
			cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
			// Handlers are attached only after the port opened, so a failed open returns with no
			// events wired.
			cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
			cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            DEInit();
            return ReturnCodes.Ok;
		}

		// //--------------------------------------------------------------------
		internal override void Shutdown_Instance()
		{
			if (cs != null)
				cs.Close();
			cs = null;
		}


		// //--------------------------------------------------------------------
		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			// Lists the functions that ExecuteFunction_Instance handles; every other function,
			// including the size queries, reports NotImplemented here.
			switch (functionID)
			{
				case Functions.show: //2
				case Functions.show_window: //3
				case Functions.hide_window: //4
				case Functions.writeline: //5 
				case Functions.init:	//22
				case Functions.active:
				case Functions.undo_format:
				case Functions.mask:
				case Functions.toggle:
				case Functions.onoff:
				case Functions.datetime:
				case Functions.distanceunit:
				case Functions.test:
					return ReturnCodes.Ok;
				default:
					return ReturnCodes.NotImplemented;
			}
		}
		

		// //--------------------------------------------------------------------
		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
		{
			switch (functionID)
			{
				// A positive i3 calls the parameterless ClearScreen; zero or negative passes false
				// to an overload.
				case Functions.show: 
					// clear all as defined in (i3)
					if (i3 > 0)
						return ClearScreen();
					else
						return ClearScreen(false);

				case Functions.show_window: 
					return WriteTextXY(i1, i2, i3, s, true);

				case Functions.hide_window: 
					return DeleteTextXY(i1, i2, i3);

				case Functions.writeline: 
					return WriteTextYTime(i1, i2, s);

				case Functions.mask:  
					return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

				case Functions.undo_format:
					WriteCharset();
					return ReturnCodes.Ok;

				case Functions.active:
					return ShowIDText();

				case Functions.init:
					return DEInit();


                case Functions.toggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.onoff:
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));

                case Functions.datetime:
                    return SetDateAndTime();

                case Functions.distanceunit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

				case Functions.test:
					return test();
				default:
					return ReturnCodes.NotImplemented;
			}
		}

		// //--------------------------------------------------------------------
		internal override ReturnCodes CheckValue_Instance(Values valueID)
		{
			// Both measured values can be read, but CheckValueSet_Instance reports only valposmain
			// as settable.
			if (valueID == Values.valposmain || valueID == Values.valinclination )
				return ReturnCodes.Ok;
			else
				return ReturnCodes.NotImplemented;
		}

		// //--------------------------------------------------------------------
		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			if(valueID == Values.valposmain)
				return ReturnCodes.Ok;
            else
            	return ReturnCodes.NotImplemented;
		}

		// //--------------------------------------------------------------------
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
		{
            double retVal;
            lock(m_locker)
            {
                // Validity starts from the connection flag. Inclination must also have been
                // present in the last reply, and unknown ids return -999999 with IsValid false.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.valposmain:
                        retVal = m_valDistanceMain;
                        break;
                    case Values.valinclination:
                        if(!m_bInclinationValid)
                            IsValid = false;
                        retVal = m_valInclinationL;
                        break;
                    default:
                        retVal = -999999;
                        IsValid = false;
                        break;
                }
            } // lock

			return retVal;
		}

		// //--------------------------------------------------------------------
		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			return MeasuringUnits.unknown;
		}

		// //--------------------------------------------------------------------
		internal override ReturnCodes SetValue_Instance(Values valueID, double value)
		{
            // valpossat reaches SetDistance but returns NotImplemented there, which matches
            // CheckValueSet_Instance not offering it.
            switch (valueID)
            {
                case Values.valposmain:
                    // set new distance without set camera distance
                    return SetDistance(value, false);

                case Values.valpossat:
                    // set new distance with set camera distance
                    return SetDistance(value, true);

                default:
                    return ReturnCodes.NotImplemented;
            }
		}

		// //--------------------------------------------------------------------
		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			// Objects other than screen and buzzer come back in their freshly constructed state.
			ObjectTableEntry retVal = new ObjectTableEntry(objectID);

			switch (objectID)
			{
				case OSDObjects.screen:
					retVal.Supported = true;
					retVal.CanToggle = true;
					retVal.CanOnOff = true;
					retVal.CanPosition = false;
					retVal.CanToggleContent = false;
					retVal.CanFormat = false;
					break;

                case OSDObjects.buzzer:
                    retVal.Supported = true;
                    retVal.CanToggle = true;
                    retVal.CanOnOff = false;
                    retVal.CanPosition = false;
                    retVal.CanToggleContent = false;
                    retVal.CanFormat = false;
                    break;

			}
			return retVal;
		}

		// //--------------------------------------------------------------------
		internal override int QueryFeature_Instance(Functions functionID, int i1)
		{
			switch(functionID)
			{
				case Functions.screenwidth: // 1000
					return cScreenWidth;
				case Functions.screenheight: // 1001
					return cScreenHeight;

				default:
					return 0;
			}
		}

		// //--------------------------------------------------------------------
		internal override String GetDeviceID()
		{
			return m_VersionInfo;
		}
		// //--------------------------------------------------------------------

		// //--------------------------------------------------------------------
		//                INTERFACE IMPLEMENTATIONS END
		// //--------------------------------------------------------------------


		// //--------------------------------------------------------------------
		// Helper functions
		// //--------------------------------------------------------------------

		// //--------------------------------------------------------------------
		private ReturnCodes DEInit()
		{
			// Sends nothing to the device. Init_Instance and the init function both end here, so
			// they only log.
			if (m_Logging)
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.OSD_MELOG, CLASS_NAME, "DEInit", "");

			return ReturnCodes.Ok;
		}

		// //--------------------------------------------------------------------
		private ReturnCodes ShowIDText()
		{

			// Queues a clear, then the version string at column 1, row 2, which becomes position
			// 0,1 after the offsets.
			ClearScreen();
			WriteTextXY(1, 2, 0, m_VersionInfo, false);

			return ReturnCodes.Ok;
		}


		// //--------------------------------------------------------------------
		private ReturnCodes ClearScreen()
		{
			if (m_Logging)
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.OSD_MELOG, CLASS_NAME, "ClearScreen", "");

			// The command byte also serves as the telegram id given to the queue.
			byte[] clearScreen = new byte[] { STX, DEV, 0x4b, CR };

			cs.AddTelegramToQueue(clearScreen, 0, 0, 0x4b, m_TelNo++);
			return ReturnCodes.Ok;
		}

		// //--------------------------------------------------------------------
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
		{
			X += cScreenXOffset;
			Y += cScreenYOffset;
			// Coordinates are sent with 0x80 added. For example, X=1 and Y=2 become 0 and 1 after
			// the offsets, then 0x80 and 0x81. Writing "AB" there gives an 8-byte telegram: STX,
			// DEV, 0x49, 0x80, 0x81, 'A', 'B', CR.
			byte[] textXY =  new byte[] { STX, DEV, 0x49, (byte)(X + 0x80), (byte)(Y + 0x80)};
			byte[] text = m_encoding.GetBytes(Text);
			byte[] end = new byte[] { CR };

			// The three parts are copied back to back into one buffer, so the payload sits between
			// the 5-byte header and the closing CR.
			byte[] tele = new byte[textXY.Length + text.Length + end.Length];
			Buffer.BlockCopy(textXY, 0,			tele, 0,							textXY.Length);
			Buffer.BlockCopy(text,   0,			tele, textXY.Length,				text.Length);
			Buffer.BlockCopy(end,    0,			tele, textXY.Length + text.Length,  end.Length);

			cs.AddTelegramToQueue(tele, 0, 0, 0x49, m_TelNo++);

			return ReturnCodes.Ok;

		}

		// //--------------------------------------------------------------------
		private ReturnCodes DeleteTextXY(int X, int Y, int Length)
		{
			// Erases by writing Length spaces at the same position; a Length of 0 sends a header
			// with no text.
			return WriteTextXY(X, Y, 0, new string(' ', Length), false);
		}



		// //--------------------------------------------------------------------
		private ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
		{
			return ReturnCodes.Ok;
		}


		// //--------------------------------------------------------------------
		private ReturnCodes ObjectToggle(OSDObjects obj)
		{
            // screen flips the stored on/off state. buzzer queues a single 0x5a telegram with no
            // state. Every other object goes to ObjectOnOff, which answers NotSupported.
            switch (obj)
            {
                case OSDObjects.screen: return ObjectOnOff(obj, !m_bStateScreen);

                case OSDObjects.buzzer:
                    byte[] msgOsdPar = new byte[] { STX, DEV, 0x5a, CR };
                    cs.AddTelegramToQueue(msgOsdPar, 0, 0, 0x5a, m_TelNo++);
                    return ReturnCodes.Ok;
            }
            return ObjectOnOff(obj, false);
		}


		// //--------------------------------------------------------------------
		private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
		{
            if (obj == OSDObjects.screen)
            {
                // The state is stored before the telegram is queued, so the next toggle inverts
                // the last requested state even if the device never confirmed it.
                m_bStateScreen = bState;
                byte[] msgOsdOnOff;
                if (m_bStateScreen)
                {
                    msgOsdOnOff = new byte[] { STX, DEV, 0x4A, CR };
                }
                else
                {
                    msgOsdOnOff = new byte[] { STX, DEV, 0x41, CR };
                }
                cs.AddTelegramToQueue(msgOsdOnOff, 0, 0, 0x4a, m_TelNo++);
            }
            else
			    return ReturnCodes.NotSupported;
            return ReturnCodes.Ok;
		}

        // update distance on camera
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {

            // invalid parameters
            if (isSatDistance == true)
            {
                // No telegram is sent in this case.
                return ReturnCodes.NotImplemented;
            }

            // normal operation
            AdjustDistanceFromAppUnit(ref newDistance);
            SetDateTimeDistFoto(newDistance, true);
            return ReturnCodes.Ok;
        }

        private ReturnCodes SetDateAndTime()
        {
            // Passing false makes the status line reuse the last measured distance.
            SetDateTimeDistFoto(0, false);
            return ReturnCodes.Ok;
        }

        // connected with the main app for user info ...
        private ReturnCodes SetPhotoCounter(double cnt)
        {
            // The fraction is cut off, and the whole status line is rewritten so the counter shows
            // at once.
            m_photoNum = (int)cnt;
            SetDateTimeDistFoto(0, false);
            return ReturnCodes.Ok;
        }

        // sets all information togther 
        private void SetDateTimeDistFoto(double newDistance, bool setDistance)
        {
            string stOsdText = "";

            DateTime ti = DateTime.Now;
            if(!setDistance)
                newDistance = m_valDistanceMain;

            // The first field is either the date as dd.mm.yy plus a space (9 characters) or a
            // fixed 9-character inclination text, so the later fields stay in the same columns.
            if(!m_bInclinationValid)
                stOsdText =  string.Format("{0:00}.{1:00}.{2:00} ", ti.Day, ti.Month, ti.Year%100);
            else
                stOsdText =  "+00,00 % ";
            stOsdText +=  string.Format("{0:00}:{1:00} ", ti.Hour, ti.Minute);

            // distance length
            stOsdText += "L:";
            // Both formats give five characters for typical values. 83.2 becomes "083,2", and -5.2
            // becomes "-05,2" because the minus sign takes the place of the third digit. Replace
            // turns a '.' decimal separator into ','.
            if (newDistance >= 0)
                stOsdText += newDistance.ToString("000.0").Replace('.', ',');
            else
                stOsdText += newDistance.ToString("00.0").Replace('.', ',');

            // With distance 83.2 and photo number 7, the tail reads "L:083,2m Nr:007". Together
            // with the 9-character date and the 6-character time, that is exactly 30 characters,
            // so no padding is added.
            stOsdText += "m Nr:";

            // anzahl dateien im user ordner
            stOsdText += m_photoNum.ToString("000");

            // display is always 30 digits long, rest filled with blanks
            if(stOsdText.Length < cScreenWidth)
                stOsdText += new string(' ', cScreenWidth - stOsdText.Length);

            // This debug message is written even when m_Logging is off.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.debug, clsCore.enmClassTypes.OSD_MELOG, CLASS_NAME, "SetDateTimeDistFoto", string.Format("'{0}' , len: {1}", stOsdText, stOsdText.Length));

            // The two zero bytes follow the command byte where WriteTextXY puts its coordinates. A
            // line longer than 30 characters is sent as it is, without cutting.
            byte[] msgDistMain = new byte[] { STX, DEV, 0x54, 0, 0 };
            byte[] text = m_encoding.GetBytes(stOsdText);
            byte[] end = new byte[] { CR };

            byte[] tele = new byte[msgDistMain.Length + text.Length + end.Length];
            Buffer.BlockCopy(msgDistMain, 0, tele, 0, msgDistMain.Length);
            Buffer.BlockCopy(text, 0, tele, msgDistMain.Length, text.Length);
            Buffer.BlockCopy(end, 0, tele, msgDistMain.Length + text.Length, end.Length);

            cs.AddTelegramToQueue(tele, 0, 0, 0x54, m_TelNo++);
        }

		private ReturnCodes test()
		{
			return ReturnCodes.Ok;
		}

		// //--------------------------------------------------------------------
		// Background task, called by plugin worker thread in regular intervals
		// //--------------------------------------------------------------------
		internal override void BackgroundTask_Instance(int TickCount)
		{
			// Any exception from queuing is logged, so the worker thread keeps calling.
			try
			{
                // request measurement results from sensor
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // The unchecked difference keeps the comparison right when the tick count
                    // wraps past int.MaxValue. For example, a call at tick 1000 queues a query and
                    // sets the timer to 1500, so the next query goes out on the first call after
                    // tick 1500.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] msgMainPos = new byte[] { STX, DEV, 0x53, CR };
                    // Only this telegram gets a response timeout; the others pass 0 there.
                    cs.AddTelegramToQueue(msgMainPos, 0, cTimeoutResponse, 0x53, m_TelNo++);
                }
			}
			catch (Exception x)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.OSD_MELOG, CLASS_NAME, "BackgroundTask", "", x);
			}
		}

		// //--------------------------------------------------------------------
		// Serial port communication
		// //--------------------------------------------------------------------

		// //--------------------------------------------------------------------
		private void cs_evTimeout()
		{
			// Marks the link as lost. Resetting the receive state drops any half-read reply, so
			// the next STX starts fresh.
			m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
			m_RecState = 0;
		}

		// //--------------------------------------------------------------------
		private void cs_evTelegramSent(int TelegramID, int UniqueID)
		{
			// The id stored here lets the receive handler tell a measurement reply from a reply to
			// a display command.
			m_lLastTelegramSent = TelegramID;

			// Every display command is followed by a 100 ms pause on the event thread; the
			// measurement query is not delayed.
			if (TelegramID != 0x53)
				// otherwise distance gets invalid
				System.Threading.Thread.Sleep(100);
			


			// Response Timer starts just after the telegram has been sent so we have to restart it 
			// to calculate the correct response time!
			m_ResponseTimer.Restart();
		}

		// //--------------------------------------------------------------------
		private void cs_evByteArrived(byte bin)
		{
			switch (m_RecState)
			{
				case 0: // waiting for <STX>
					if (bin == STX)
					{
						// Only STX starts a reply; bytes before it are ignored, and STX itself is
						// not stored.
						m_RecDataIndex = 0;
						m_RecState = 1;
					}
					break;

				case 1: // receiving until <CR>
                    if (bin == CR)
                    {
                        try
                        {
                            m_RecState = 0;
                            // Any complete STX…CR frame counts as proof of connection, whatever
                            // telegram it answers.
                            m_ConnectionFlag = true;
                            if(m_LoggingBK)
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.OSD_MELOG, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString());
                            // Thread safety!
                            lock (m_locker)
                            {
                                // successfully sent measurement query
                                if (m_lLastTelegramSent == 0x53)
                                {
                                    // 10.01.000 14:01 m 111,1 % L:083,0
                                    // 10.01.000 14:01          L:0083,2 
                                    // 10.01.000 14:01          L:0083,3 
                                    
                                    string allText = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
                                    if (m_LoggingBK)
                                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.info, clsCore.enmClassTypes.OSD_MELOG, CLASS_NAME, "cs_evByteArrived", "resultString: " + allText);

                                    // Distance values
                                    int n = allText.IndexOf("L:");
                                    if (n != -1)
                                    {
                                        string tmp = allText.Substring(n + 2, 5);
                                        m_valDistanceMain = Double.Parse(clsGbz.ReplaceDecSep(tmp));
                                    }

                                    // Inclination values
                                    n = allText.IndexOf("%");
                                    if (n != -1)	// v1.27TS only if % is postion
                                    {
                                        string tmp = allText.Substring(0, 6);
                                        m_valInclinationL = Double.Parse(clsGbz.ReplaceDecSep(tmp));
                                        m_bInclinationValid = true;
                                    }
                                    else
                                        m_bInclinationValid = false;

                                }
                            } // lock

                        }
                        catch (Exception x)
                        {
                            clsLogging.WriteException(clsCore.enmClassTypes.OSD_MELOG, CLASS_NAME, "cs_evByteArrived", "", x);
                        }

                        // ResponseFound hier immer setzen
                        cs.ResponseFound = true;
                    }
                    else if (m_RecDataIndex < m_RecData.Length)
                    {
                        // Each byte is stored in order until the buffer is full; the CR itself is
                        // never stored.
                        m_RecData[m_RecDataIndex] = bin;
                        m_RecDataIndex++;
                    }
                    else
                    {
                        // telegram longer than receive buffer, discard and wait for next <STX>
                        m_RecState = 0;
                    }
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }

       
	
	}

	
}
