/*
 * Drives a serial on-screen display that shows text and exchanges a main distance value with
 * ValvaRia. ValvaRia calls the overridden *_Instance methods, and the command methods build byte
 * telegrams that are queued on a clsSerial port opened in Init_Instance. A background tick queues
 * a distance query every 500 ms, and the byte-arrived handler parses each framed reply into
 * m_valDistanceMain. That value and m_ConnectionFlag are shared with GetValue_Instance under
 * m_locker, and a serial timeout clears the flag again.
 */
using System;
using System.IO.Ports;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using System.Text;

namespace TORLATIX.MiraRio
{
	class Device_RenvenoOSD : DeviceBase
	{
		private const string CLASS_NAME = "Device_RenvenoOSD";

		/// <summary>
		/// The screen size given to ValvaRia in characters. Rows and columns are then shifted by the
		/// offsets below before being sent.
		/// </summary>
		private const int cScreenWidth = 29;
		private const int cScreenHeight = 16;

		private const int cScreenXOffset = -1; // Koordinatenverschiebung des Bildschirms horizontal
		private const int cScreenYOffset = -1; // Koordinatenverschiebung des Bildschirms vertikal

		private const int cTimeoutACK       = 500; // ms
		/// <summary>
		/// Only the background distance query passes this as its timeout to AddTelegramToQueue;
		/// every other telegram in this class is queued with 0.
		/// </summary>
		private const int cTimeoutResponse = 1000; // ms
		private const int cRetryCnt = 2;

		/// <summary>
		/// Period of the background distance query, measured in the same units as the TickCount
		/// passed to BackgroundTask_Instance.
		/// </summary>
		private const int cDistMainQueryTime = 500; // ms


		#region Renveno-Telegramme
		private const byte STX = 2;
		private const byte ETX = 3;
		#endregion Renveno-Telegramme

		/// <summary>
		/// Running telegram number: each queued telegram takes the current value and increments it,
		/// so numbers follow queue order.
		/// </summary>
		int m_TelNo;

		#region Receive-Variablen
		/// <summary>
		/// Guards m_valDistanceMain and m_ConnectionFlag, which the serial receive handler writes
		/// and GetValue_Instance reads.
		/// </summary>
		readonly object m_locker = new object(); // Message to synchronize

		/// <summary>
		/// Holds the bytes between STX and ETX of one reply; a reply that fills all 150 bytes is
		/// abandoned.
		/// </summary>
		private byte[] m_RecData = new byte[150];
		/// <summary>
		/// 0 waits for STX (2), 1 collects payload bytes until ETX (3).
		/// </summary>
		private int m_RecState = 0;
		private int m_RecDataIndex;
		private string m_sRecData;
		private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
		#endregion Receive-Variablen

		#region Sendevariablen
		private double m_valDistanceMain;
		#endregion Sendevariablen

		/// <summary>
		/// Tick at which the next distance query is due; starting at 0 makes the first tick with a
		/// positive count send a query.
		/// </summary>
		private int m_GetDistMainTimer;
		private bool m_Logging = false;
		private bool m_LoggingBK = false; //enable Logging im Background


		#region InterfaceToValvaRia
		/// <summary>
		/// Runs before Init_Instance: sets the Windows-1252 encoding used for all text sent and
		/// received, and reads both logging switches for this device.
		/// </summary>
		internal override ReturnCodes PreInit_Instance()
		{
			m_encoding = Encoding.GetEncoding(1252); // ANSI
			m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
			m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
			m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
			return ReturnCodes.eSuccess;
		}

		internal override ReturnCodes Init_Instance()
		{
			// A second Init closes the previous port first, so only one clsSerial instance is open
			// at a time.
			if (cs != null)
			{
				Shutdown();
			}
			cs = new clsSerial();
			// The port runs at 9600 8N1 with XON/XOFF.
			if (!cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.XOnXOff, "RenvenoOSD"))
			{
				return ReturnCodes.eCommError;
			}

			// Handlers are attached before any telegram is queued, so replies and timeouts from
			// the first telegram are caught.
			cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
			cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
			cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

			DEInit();

			// The flag is set on open, before any reply; a later timeout clears it.
			m_ConnectionFlag = true;
			return ReturnCodes.eSuccess;
		}
	


		internal override void Shutdown_Instance()
		{
			if (cs != null)
			{
				cs.Close(); // SERIAL_Logging, das muss der aufrufende Dekoder machen!			
			}
			cs = null;
		}

		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			switch (functionID)
			{
				case Functions.eClearScreen:
				case Functions.eWriteText:
				case Functions.eDeleteText:
				case Functions.eWriteTextYTime:
				case Functions.eInitCharset:
				case Functions.eMask:
				case Functions.eDeInit:
				case Functions.eTest:
				case Functions.eSetAppDistanceUnit:
					return ReturnCodes.eSuccess;

				default:
					return ReturnCodes.eNotSupported;
			}
		}

		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
		{
			ReturnCodes retVal;

			switch (functionID)
			{
				case Functions.eClearScreen:
					// The device clears its whole screen, with or without the offset (i3).
					retVal = ClearScreen();
					break;

				case Functions.eWriteText:
					retVal = WriteTextXY(i1, i2, i3, s , true);
					break;

				case Functions.eDeleteText:
					retVal = DeleteTextXY(i1, i2, i3);
					break;

				case Functions.eWriteTextYTime:
					retVal = WriteTextYTime(i1, i2, s);
					break;

				case Functions.eMask:
					retVal = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
					break;

				case Functions.eInitCharset:
					WriteCharset();
					retVal = ReturnCodes.eSuccess;
					break;

				case Functions.eDeInit:
					retVal = DEInit();
					break;

				case Functions.eTest:
					retVal = Test();
					break;

				case Functions.eSetAppDistanceUnit:
					retVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
					break;

				default:
					retVal = ReturnCodes.eNotSupported;
					break;
			}

			return retVal;
		}

		internal override ReturnCodes CheckValue_Instance(Values valueID)
		{
			if (valueID == Values.eDistanceMain)
			{
				return ReturnCodes.eSuccess;
			}
			else
			{
				return ReturnCodes.eNotSupported;
			}
		}

		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			if (valueID == Values.eDistanceMain)
			{
				return ReturnCodes.eSuccess;
			}
			else
			{
				return ReturnCodes.eNotSupported;
			}
		}

		/// <summary>
		/// IsValid reflects the last connection state: true after a parsable reply or a successful
		/// Init, false after a serial timeout. Unsupported values return -999999 with IsValid
		/// false.
		/// </summary>
		internal override double GetValue_Instance(Values valueID, out bool IsValid)
		{
			double retVal;
			lock (m_locker)
			{
				IsValid = m_ConnectionFlag;

				switch (valueID)
				{
					case Values.eDistanceMain:
						retVal = m_valDistanceMain;
						break;

					default:
						retVal = -999999;
						IsValid = false;
						break;
				}
			}
			return retVal;
		}

		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			return MeasuringUnits.meter;
		}



		/// <summary>
		/// eDistanceSatellite is accepted here but SetDistance rejects it, so only eDistanceMain is
		/// sent to the device.
		/// </summary>
		internal override ReturnCodes SetValue_Instance(Values valueID, double value)
		{
			switch (valueID)
			{
				case Values.eDistanceMain:
					return SetDistance(value, false);

				case Values.eDistanceSatellite:
					return SetDistance(value, true);

				default:
					return ReturnCodes.eNotSupported;
			}
		}

		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			ObjectTableEntry result = new ObjectTableEntry(objectID);
			return result;
		}

		internal override int QueryFeature_Instance(Functions functionID, int i1)
		{
			switch (functionID)
			{
				case Functions.eQueryFeatureScreenWidth:
					return cScreenWidth;

				case Functions.eQueryFeatureScreenHeight:
					return cScreenHeight;

				default:
					return 0;
			}
		}
		#endregion InterfaceToValvaRia
		#region Renveno-Befehle

		private ReturnCodes DEInit()
		{
			if (m_Logging)
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Test, clsCore.enmClassTypes.clsOSDDevice, CLASS_NAME, "DEInit", "");

			return ReturnCodes.eSuccess;
		}
		
		private ReturnCodes ClearScreen()
		{
			if (m_Logging)
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Test, clsCore.enmClassTypes.clsOSDDevice, CLASS_NAME, "ClearScreen", "");

			// Fixed four-byte telegram framed by STX and ETX; it is queued with timeouts of 0,
			// unlike the background query.
			byte[] b = new byte[4] { 0x02, 0x21, 0x63, 0x03 };
			cs.AddTelegramToQueue(b, 0, 0, 0x2163, m_TelNo++);
			return ReturnCodes.eSuccess;
		}

		private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
		{
			// Truncation uses the unshifted screen width, so a 35-character string keeps its first
			// 29 characters.
			if (Text.Length > cScreenWidth)
			{
				Text = Text.Substring(0, cScreenWidth);
			}

			// Hier wird die Verschiebung von ValvaRia nachgezogen,
			// beim OSD sind die Zeichenzeilen 0 und cScreenHeight (16) nicht sichtbar, also um eins verschieben
			// ansonsten erwartet Valvaria (0,0) in der linken oberen Ecke
			X += cScreenXOffset;
			Y += cScreenYOffset;

			// The offset has already been applied here. Row 12 as ValvaRia counts it becomes 13 and
			// is skipped, and anything past cScreenHeight is dropped without error and still
			// reports success.
			if ((Y > cScreenHeight) || (Y == 13)) // Bei Y == 13 steht in der Mitte eine Satellitenentfernung, die benutzen wir im Moment nicht!
			{
				return ReturnCodes.eSuccess;
			}

			string Position;
			byte[] Header;
			byte[] sText;
			byte[] Data;

			// Row and column are sent as two digits each. For example, ValvaRia (5,3) becomes "0204"
			// after the -1 offsets. ValvaRia column or row 0 is sent as "00" like 1.
			Position = Math.Max(0, Y).ToString("00") + Math.Max(0, X).ToString("00");
			// The encoded position and text are followed only by the 0x04 byte; this payload
			// carries no STX or ETX bytes.
			Header = m_encoding.GetBytes(Position + Text);
			sText = new byte[1] { 0x04  };
			Data = new byte[Header.Length + sText.Length];

			System.Buffer.BlockCopy(Header, 0, Data, 0, Header.Length);
			System.Buffer.BlockCopy(sText, 0, Data, Header.Length, sText.Length);
	
			cs.AddTelegramToQueue(Data, 0, 0, 0x2177, m_TelNo++);
			return ReturnCodes.eSuccess;
		}

		private ReturnCodes DeleteTextXY(int X, int Y, int Length)
		{
			// Deleting is writing Length spaces at the same position, so it follows the same
			// offset, row-13 and height rules.
			return WriteTextXY(X, Y, 0, new string(' ', Length), false);
		}

		private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
		{
			if (isSatDistance)
			{
				return ReturnCodes.eNotSupported;
			}

			// Converted from the application's unit to the device's metres before formatting.
			AdjustDistanceFromAppUnit(ref newDistance);
			string result;
			// Positive values get three integer digits and negative ones two, so both come out six
			// characters long: 12.5 becomes "012,50" and -3.2 becomes "-03,20". The Replace turns
			// a dot separator from the current culture into the comma the device receives.
			if (newDistance >= 0)
			{
				result = (newDistance.ToString("000.00")).Replace('.', ',');
			}
			else
			{
				result = (newDistance.ToString("00.00")).Replace('.', ',');
			}

			// Telegram is STX, two command bytes, the formatted distance, then ETX.
			byte[] b = new byte[3] { 0x02, 0x21, 0x6d };
			byte[] s = m_encoding.GetBytes(result);
			byte[] stmp = new byte[1] { 0x03 };

			byte[] d = new byte[b.Length + s.Length + stmp.Length];
			System.Buffer.BlockCopy(b, 0, d, 0, b.Length);
			System.Buffer.BlockCopy(s, 0, d, b.Length, s.Length);
			System.Buffer.BlockCopy(stmp, 0, d, b.Length + s.Length, stmp.Length);
			cs.AddTelegramToQueue(d, 0, 0, 0x216d, m_TelNo++);
			return ReturnCodes.eSuccess;
		}


		private ReturnCodes Test()
		{
			// Same bytes as the background distance query, but queued with a timeout of 0.
			byte[] b = new byte[4] { 0x02, 0x3f, 0x6d, 0x03 };
			cs.AddTelegramToQueue(b, 0, 0, 0x3f6d, m_TelNo++);
			return ReturnCodes.eSuccess;
		}
		#endregion Renveno-Befehle

		internal override void BackgroundTask_Instance(int TickCount)
		{
			//OSDDataMatrixDisplay erwartet diese Telegramme im Hintergrund
			try
			{
				// The unchecked difference stays correct when TickCount wraps past int.MaxValue.
				// Example: at tick 1000 with the timer at 0 a query is sent and the timer set to
				// 1500; at 1400 the difference is -100 and nothing is sent; at 1600 the next query
				// goes out.
				if (unchecked(TickCount - m_GetDistMainTimer) > 0)
				{
					m_GetDistMainTimer = TickCount + cDistMainQueryTime;
					byte[] b = { 2, 0x3f, 0x6d, 3 };
					// The exception handler keeps a failed queue call, such as one made before
					// Init creates cs, from escaping the background loop.
					cs.AddTelegramToQueue(b, 0, cTimeoutResponse, 0x3f6d, m_TelNo++);			//mit Response, direkt abfragen
				}
			}
			catch (Exception e)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.clsOSDDevice, CLASS_NAME, "BackgroundTask", "", e);
			}
		}

		#region clsSerial

		/// <summary>
		/// Serial Data Arrived
		/// </summary>
		/// <param name="bin">Byte</param>
		private void cs_evByteArrived(byte bin)
		{
			// Bytes before an STX are ignored. An STX received while collecting is stored as
			// payload, not treated as a new frame start.
			switch (m_RecState)
			{
				case 0:
					if (bin == 2)
					{
						m_RecState = 1;
						m_RecDataIndex = 0;
					}
					break;

				case 1:
					if (bin == 3)
					{
						lock (m_locker)
						{
							// Set under the lock, so clsSerial learns of the reply at the same
							// moment the value is updated.
							cs.ResponseFound = true;
							m_sRecData = m_encoding.GetString(m_RecData, 0, m_RecDataIndex);
							if (m_LoggingBK)
								clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Test, clsCore.enmClassTypes.clsOSDDevice, CLASS_NAME, "cs_evByteArrived", "data received: #" + m_sRecData + "#");
							// The text passes through clsGbz.ReplaceDecSep before double.TryParse,
							// which reads it with the current culture's number format.
							m_sRecData = clsGbz.ReplaceDecSep(m_sRecData);
							double Value;
							// A reply that does not parse keeps the previous distance and the
							// connection flag unchanged.
							if (double.TryParse(m_sRecData, out Value))
							{
								m_valDistanceMain = Value;
								AdjustDistanceToAppUnit(ref m_valDistanceMain);
								m_ConnectionFlag = true;
							}
							else
							{
								clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Test, clsCore.enmClassTypes.clsOSDDevice, CLASS_NAME, "cs_evByteArrived", "distance string is not parsable");
							}
							// Every complete frame, parsable or not, returns the receiver to
							// waiting for the next STX.
							m_RecState = 0;
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Test, clsCore.enmClassTypes.clsOSDDevice, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString());
						}
					}
					else
					{
						m_RecData[m_RecDataIndex++] = bin;
						// When all 150 bytes are filled without an ETX, the frame is dropped and
						// the next STX starts a new one.
						if (m_RecDataIndex >= m_RecData.Length)
						{
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Test, clsCore.enmClassTypes.clsOSDDevice, CLASS_NAME, "cs_evByteArrived", "buffer overflow");
							m_RecState = 0;
						}
					}
					break;

				default:
					m_RecState = 0;
					break;
			}
		}

		void cs_evTimeout()
		{
			// Resetting the receive state throws away any half-received frame, so its bytes cannot
			// be joined to the next reply.
			m_Timeouts++;
			lock (m_locker)
			{
				m_ConnectionFlag = false;
			}
			m_RecState = 0;
		}

		void cs_evTelegramSent(int TelegramID, int UniqueID)
		{
			// Restarting here makes the logged response time the interval from the last sent
			// telegram to the ETX of the reply.
			m_ResponseTimer.Restart();
		}
		#endregion clsSerial

	}
}
