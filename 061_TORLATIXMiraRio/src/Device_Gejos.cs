/*
 * Drives a device on a 115200 baud serial line through text commands ending in a carriage return,
 * and reads a distance back from it. Init_Instance opens the port, wires the serial events and
 * queues "firm off". Screen text from WriteTextXY and ClearScreen is gathered in m_ScreenData and
 * sent by BackgroundTask_Instance as one "text:" command once 150 ms pass without a change. The
 * background task also queues an "info?" query every 1000 ms. cs_evByteArrived waits for a
 * received line containing "info?", then parses the next line's "L= " number into
 * m_valDistanceMain. GetValue_Instance returns that number under m_locker.
 */
using System;
using System.Text;
using System.IO.Ports;
using ValvaRia.VideoInterfaces;

using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
	/// <summary>
	/// Summary description for Gejos.
	/// </summary>
	internal class Device_Gejos : DeviceBase
	{
		private const string CLASS_NAME = "Device_Gejos";

		/// <summary>
		/// Screen size as reported by QueryFeature_Instance: 29 columns by 11 rows.
		/// </summary>
		private const int cScreenWidth = 29;
		private const int cScreenHeight = 11;

		/// <summary>
		/// Passed as the reply timeout of the "info?" query, the only telegram in this class queued
		/// with a nonzero timeout, so evTimeout follows a missing distance reply.
		/// </summary>
		private const int cTimeoutResponse = 1500; // 1500 mS Telegram timeout
		private const int cRetryCnt = 1; // Telegram retries

		private const int cDistMainQueryTime = 1000; // 1000 mS Distance Query

		/// <summary>
		/// Increments with each queued telegram and serves as its unique number.
		/// </summary>
		private int m_TelNo;

		#region | declaration internal |
		
		internal override global::ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
		{
			// OSDInit, called from Init_Instance, encodes its command with this encoding, as does
			// every later command and reply.
			m_encoding = System.Text.Encoding.UTF8;
			return global::ValvaRia.VideoInterfaces.ReturnCodes.RET_OK;
		}
		
		internal override global::ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
		{
			if(cs != null)
			{
				// Close Port if open
				Shutdown();
			}

			cs = new clsSerial();
			
			// If the port fails to open, the method returns before the events are wired or OSDInit
			// queues anything.
			if( !cs.Init(m_DeviceInfo.Port, 115200, Parity.None, 8, StopBits.One, Handshake.None, "Gejos", 1) )
			{
				return ReturnCodes.RET_PORTINITERROR;
			}

			cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
			cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
			cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

			// Initiale Connection Flag
			m_ConnectionFlag = true;

			OSDInit();

			return ReturnCodes.RET_OK;
		}


		internal override void Shutdown_Instance()
		{
			if(cs != null)
			{
				// Close Port if open
				cs.Close();
			}
			cs = null;
		}


		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			// Any function outside this list is reported unsupported; ExecuteFunction_Instance
			// handles the same seven IDs.
			if(functionID == Functions.FCT_CLEARSCREEN ||
				functionID == Functions.FCT_WRITETEXTASCII ||
				functionID == Functions.FCT_WRITECHARSET ||
				functionID == Functions.FCT_SETAPPDISTUNIT ||
				functionID == Functions.FCT_SETDATEANDTIME ||
				functionID == Functions.FCT_WRITEMASK ||
				functionID == Functions.FCT_WRITETEXTHORI)
			{
				return ReturnCodes.RET_OK;
			}
			else
			{
				return ReturnCodes.RET_FUNCVAL_NSUP;
			}
		}

		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s )
		{
			switch(functionID)
			{
				case Functions.FCT_SETAPPDISTUNIT:
					// i1 carries the distance unit as an integer.
					return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

				case Functions.FCT_SETDATEANDTIME:
					return SetDateAndTime();

				case Functions.FCT_WRITETEXTASCII:
					return WriteTextXY(i1, i2, i3, s, true);

				case Functions.FCT_WRITETEXTHORI:
					return WriteTextYTime(i1, i2, s);

				case Functions.FCT_CLEARSCREEN:
					// An i3 above zero selects the parameterless ClearScreen; zero or a negative
					// value calls the overload with false.
					if(i3 > 0)
						return ClearScreen();
					return ClearScreen(false);

				case Functions.FCT_WRITEMASK:
					// i1 carries the mask type; s, i2 and i3 are passed on unchanged.
					return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

				case Functions.FCT_WRITECHARSET:
					return WriteCharset();

				default:
					return ReturnCodes.RET_FUNCVAL_NSUP;
			}

		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="valueID"></param>
		/// <returns></returns>
		internal override ReturnCodes CheckValue_Instance(Values valueID)
		{
			// VAL_LEFTDISTANCE is the only value this device reads or sets.
			if( valueID == Values.VAL_LEFTDISTANCE)
			{
				return ReturnCodes.RET_OK;
			}
			else
			{
				return ReturnCodes.RET_FUNCVAL_NSUP;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="valueID"></param>
		/// <returns></returns>
		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			if(valueID == Values.VAL_LEFTDISTANCE)
			{
				return ReturnCodes.RET_OK;
			}
			else
			{
				return ReturnCodes.RET_FUNCVAL_NSUP;
			}
		}


		/// <summary>
		/// Get Values
		/// </summary>
		/// <param name="valueID"></param>
		/// <param name="IsValid"></param>
		/// <returns></returns>
		internal override double GetValue_Instance( Values valueID, out bool IsValid )
		{
			// Validity follows m_ConnectionFlag, which evTimeout clears and each parsed reply sets
			// again.
			IsValid = m_ConnectionFlag;

			lock(m_locker)
			{
				switch(valueID)
				{
					case Values.VAL_LEFTDISTANCE:
						// Already converted to the application distance unit when the reply was
						// parsed.
						return m_valDistanceMain;

					default :
						IsValid = false;
						return -999999.0;
				}
			}
		}


		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			return MeasuringUnits.METER;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="valueID"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		internal override ReturnCodes SetValue_Instance(Values valueID, double value)
		{
			switch(valueID)
			{
				case Values.VAL_LEFTDISTANCE:
					// Only the main distance is settable; SetDistance refuses the
					// satellite-distance case.
					return SetDistance(value, false);

				default:
					return ReturnCodes.RET_FUNCVAL_NSUP;
			}
		}

		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			return new ObjectTableEntry(objectID);
		}

		internal override int QueryFeature_Instance(Functions functionID, int i1)
		{
			switch(functionID)
			{
				case Functions.FCT_NUMOFCOLS:
					return cScreenWidth;

				case Functions.FCT_NUMOFROWS:
					return cScreenHeight;

				default:
					break;
			}
			// Feature IDs other than columns and rows report 0.
			return 0;
		}


		#endregion
		
		#region | methods private |

		/// <summary>
		/// Initializing of Display
		/// </summary>
		/// <returns></returns>
		private ReturnCodes OSDInit()
		{
			byte[] data = m_encoding.GetBytes("firm off\r");
			// Queued with telegram ID 5 and no reply timeout, so nothing waits for an answer.
			cs.AddTelegramToQueue(data, 0, 0, 5, m_TelNo++);

			return ReturnCodes.RET_OK;
		}

		
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private ReturnCodes ClearScreen()
		{
			// Nothing is sent here. The pending text is emptied and the delay restarted, so the
			// background task sends an empty "text:\r" about 150 ms later.
			m_ScreenData = "";
			m_ScreenUpdateTime = ValvaRiaCOMM.msTimer;

			return ReturnCodes.RET_OK;
		}
		
		
		/// <summary>
		/// Write text at the specified position
		/// </summary>
		/// <param name="X">X Position (0..29)</param>
		/// <param name="Y">Y Position (0..11)</param>
		/// <param name="Text">Displaytext max 80 characters including 3 control characters</param>
		/// <param name="colormix">not used for this display</param>
		/// <param name="ConvertCharset"></param>
		private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
		{
			// Add Text to screen
			if(m_ScreenData.Length > 0)
			{
				// X, Y, colormix and ConvertCharset are not used; texts are joined with '|', so
				// writing "A" then "B" sends "A|B".
				m_ScreenData += "|" + Text;
			}
			else
			{
				m_ScreenData = Text;
			}
			
			// Each write restarts the 150 ms delay, so a burst of writes goes out as one command.
			m_ScreenUpdateTime = ValvaRiaCOMM.msTimer;

			return ReturnCodes.RET_OK;
		}


		private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
		{
			if(isSatDistance)
				return ReturnCodes.RET_FUNCVAL_NSUP;

			// check DistUnit
			AdjustDistanceFromAppUnit(ref newDistance);

			// The value is first converted from the application unit. ToString follows the current
			// culture, so a decimal comma is replaced; 12.5 is sent as "setmeter 12.50\r".
			string Command = "setmeter " + newDistance.ToString("0.00").Replace(",", ".") + "\r";
			byte[] data = m_encoding.GetBytes(Command);
			cs.AddTelegramToQueue(data, 0, 0, 3, m_TelNo++); // Quick Anzeige

			return ReturnCodes.RET_OK;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private ReturnCodes SetDateAndTime()
		{
			DateTime dt = DateTime.Now;

			// Uses local time with unpadded parts, so a minute of 7 is sent as "7" rather than
			// "07".
			string Command = "setdatetime " + dt.Day + "." + dt.Month + "." + dt.Year + " " + dt.Hour + ":" + dt.Minute + ":" + dt.Second + "\r";
			byte[] data = m_encoding.GetBytes(Command);
			cs.AddTelegramToQueue(data, 0, 0, 4, m_TelNo++); // Quick-Anzeige

			return ReturnCodes.RET_OK;
		}


		private ReturnCodes WriteCharset()
		{
			const int oct1 = 9;
			const int oct2 = 15;
			int i = 2;
			byte[] bytes = new byte[16];
			char[] chars = new char[16];
			string resText = "";

			// Builds seven rows, one for each leading value 0x90 through 0xF0, each covering 16
			// byte values.
			for(int oct = oct1; oct <= oct2; oct++)
			{
				string txt = "0x" + string.Format("{0,4:X4} ", oct * 16);

				for(int j = 0; j < 16; j++)
				{
					txt += ((char)(oct * 16 + j)).ToString();

					bytes[j] = (byte)(oct * 16 + j);
				}

				// The 16 byte values of this row are decoded with m_encoding into the characters
				// shown.
				m_encoding.GetChars(bytes, 0, bytes.Length, chars, 0);

				string line = new string(chars);

				// The row label is the row's first byte value in hex; for oct 9 it is "0x90 ".
				resText += "0x" + string.Format("{0,2:X} ", oct * 16) + line +"|";
				i++;
			}

			string Command = "text:" + resText +"\r";
			byte[] data = m_encoding.GetBytes(Command);
			// All rows go out as one "text:" command, rows separated by '|', with telegram ID 153.
			cs.AddTelegramToQueue(data, 0, 0, 153, m_TelNo++); // Quick Anzeige

			return ReturnCodes.RET_OK;
		}


		#endregion
		
		#region | methods internal |
		/// <summary>
		/// 
		/// </summary>
		/// <param name="TickCount"></param>
		internal override void BackgroundTask_Instance(int TickCount)
		{
			try
			{
				// Delayed Update
				if(m_ScreenUpdateTime != 0 && unchecked(TickCount - m_ScreenUpdateTime) >= 150)
				{
					string Command = "text:" + m_ScreenData + "\r";
					byte[] data = m_encoding.GetBytes(Command);
					cs.AddTelegramToQueue(data, 0, 0, 1, m_TelNo++); // Quick Anzeige

					// Resetting to 0 stops a resend. The sent text is kept in m_ScreenData_old,
					// and the buffer starts empty for the next screen.
					m_ScreenUpdateTime = 0;
					m_ScreenData_old = m_ScreenData;
					m_ScreenData = "";
				}

				// Cyclic Distance Query
				if(unchecked(TickCount - m_GetDistMainTimeTimer) > 0)
				{
					m_GetDistMainTimeTimer = TickCount + cDistMainQueryTime;

					byte[] data = m_encoding.GetBytes("info?\r");
					// The next query is due 1000 ms later, for example at 6000 after a query at
					// 5000.
					cs.AddTelegramToQueue(data, 0, cTimeoutResponse, 2, m_TelNo++);
				}
			}
			catch(Exception ex)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.OUT_GPS, CLASS_NAME, "BackgrundTask", "", ex);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private void cs_evTimeout()
		{
			m_Timeouts++;

			lock (m_locker)
			{
				// Values read after a missing reply are flagged invalid until the next reply is
				// parsed.
				m_ConnectionFlag = false;
			}
			// Drops any half-received reply so the scan starts over at state 0.
			m_RecState = 0;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="TelegramID"></param>
		/// <param name="UniqueID"></param>
		private void cs_evTelegramSent(int TelegramID, int UniqueID)
		{
			m_LastTelIDSent = TelegramID;
		}

		int m_LastTelIDSent;
		int m_RecState;
		/// <summary>
		/// Holds one received line; 80 bytes is the longest line accepted.
		/// </summary>
		byte[] m_RecData = new byte[80];
		int m_RecIndex;
		double m_valDistanceMain;
		
		private readonly object m_locker = new object();
		private string m_ScreenData = "";
		private string m_ScreenData_old = "";

		int m_GetDistMainTimeTimer;


		int m_ScreenUpdateTime;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bin"></param>
		private void cs_evByteArrived(byte bin)
		{
			// State 0 reads lines until one contains "info?". State 1 then parses the next line as
			// the distance reply.
			switch(m_RecState)
			{
				// Scan Telegram start 
				case 0:
				{
					// Line Feed? ...
					if (bin == 10)
					{
						//Convert immer dann wenn das darauf folgende Byte ein Line Feed (10) ist.
						//omit last two because <CR> = 13 und <LF> = 10
						string str = m_encoding.GetString(m_RecData, 0, Math.Max(m_RecIndex - 1, 0));

						m_RecIndex = 0;

						if (str.Contains("info?"))
						{
							m_RecState = 1;
							return;
						}
					}
					else
					{
						// Buchstaben
						if (bin >= 32)
						{
							m_RecData[m_RecIndex] = bin;
						}
						m_RecIndex++;
						
						// Puffer lï¿½uft ï¿½ber
						if (m_RecIndex >= 80)
						{
							// In state 0 an over-long line wraps to the buffer start instead of
							// failing.
							m_RecIndex = 0;
						}
					}
					break;
				}



				case 1:
				{
					// Line Feed? ... jetzt zum zweiten Mal kommt ein Line Feed und who da unten ist der String der uns eigentlich interessiert
					if (bin == 10)
					{
						try
						{
							//Convert immer dann wenn das darauf folgende Byte ein Line Feed (10) ist.
							//omit last two because <CR> = 13 und <LF> = 10
							string sRec = m_encoding.GetString(m_RecData, 0, m_RecIndex - 1);

							m_RecIndex = 0;
							m_RecState = 0;

							lock (m_locker)
							{
								//  Beispiel Values
								// L= 7.900 m   In= O.OOO m   Möglich= 3910.700 m   V= 0.000 m/s   a= 0.000 m/s²   

								int i1 = sRec.IndexOf("L= ") + 3;
								int i2 = sRec.IndexOf(" m");

								// The number runs from just after "L= " to the first " m". In "L=
								// 7.900 m …", i1 is 3 and i2 is 8, giving "7.900", which parses to
								// 7.9.
								string str = sRec.Substring(i1, i2 - i1);

								m_valDistanceMain = double.Parse(clsGbz.ReplaceDecSep(str));
								AdjustDistanceToAppUnit(ref m_valDistanceMain);

								m_ConnectionFlag = true;
								// The connection flag and ResponseFound are only set after a
								// successful parse. A failure is logged, and state is already back
								// at 0.
								cs.ResponseFound = true;
							}
						}
						catch(Exception ex)
						{
							clsLogging.WriteException(clsCore.enmClassTypes.OUT_GPS, CLASS_NAME, "cs_evByteArrived", "", ex);
						}
					}
					else
					{
						// Buchstaben
						if (bin >= 32)
						{
							m_RecData[m_RecIndex] = bin;
						}
						m_RecIndex++;
						
						// Puffer lï¿½uft ï¿½ber
						if (m_RecIndex >= 80)
						{
							// An over-long reply line is discarded and scanning restarts in state
							// 0.
							m_RecState = 0;
							m_RecIndex = 0;
						}
					}
					break;
				}
			}
		}
		#endregion

	}
}
