/*
 * Reads NMEA sentences from a GPS receiver on a serial port and exposes satellite fix, quality,
 * satellites in view, position, altitude, time of day, speed, heading and horizontal dilution as
 * readable values. Init_Instance opens the port and wires three serial events. cs_evByteArrived
 * collects the characters between a '$' and a carriage return and hands each sentence to
 * DecodeData. DecodeData parses GPGGA and GPRMC fields into the m_v fields under m_locker, and
 * GetValue_Instance reads them under the same lock. BackgroundTask_Instance clears the connection
 * flag when no GPGGA sentence has been decoded for more than 3000 ms.
 */
using System;
using System.Threading;
using System.Text;
using System.IO.Ports;
using ValvaRia.VideoInterfaces;

using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
	/// <summary>
	/// Summary description for Device_GPSUniversal.
	/// </summary>
	internal class Device_GPSUniversal : DeviceBase
	{
		private const string CLASS_NAME = "Device_GPSUniversal";
		
		#region | declaration internal |
		
		internal override global::ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
		{
			return global::ValvaRia.VideoInterfaces.ReturnCodes.RET_OK;
		}
		
		internal override global::ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
		{
			// An existing serial object is passed to Shutdown before a fresh clsSerial replaces
			// it, so calling Init_Instance again does not leave the old object in cs.
			if(cs != null)
			{
				// Close Port if open
				Shutdown();
			}

			cs = new clsSerial();
			
			// The receiver is read at 4800 baud, no parity, 8 data bits, one stop bit and no
			// handshake. If Init fails, the method returns before any event is subscribed or the
			// connection flag is set.
			if( !cs.Init(m_DeviceInfo.Port, 4800, Parity.None, 8, StopBits.One, Handshake.None, "GPS receiver", 2) )
			{
				return ReturnCodes.RET_PORTINITERROR;
			}

			// The byte handler drives the receive state machine, the sent handler releases the
			// short wait in state 0, and the timeout handler drops a half-received sentence.
			cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
			cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
			cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

			// Initiale Connection Flag
			m_ConnectionFlag = true;

			// Setzen auf Systemzeit wegen Timeout....
			m_lastGPGGAsentence = ValvaRiaCOMM.msTimer;
			
			// m_lastGPGGAsentence was stamped with msTimer just above, so BackgroundTask_Instance
			// gives a freshly opened receiver a full 3000 ms before marking it disconnected.
			return ReturnCodes.RET_OK;
		}


		internal override void Shutdown_Instance()
		{
			if(cs != null)
			{
				// Close Port if open
				cs.Close();
			}
			// cs is nulled even when it was already null, so the next Init_Instance finds no
			// serial object to shut down.
			cs = null;
		}


		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}

		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s )
		{
			switch(functionID)
			{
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
			// 151 = SatFix
			// 152 = GPS Quality
			// 153 = Sats in View
			// 154 = Longitude
			// 155 = Latitude
			// 156 = Altitude
			// 157 = Time
			// 158 = GPS Speed
			// 159 = GPS Direction
			// 160 = GPS Horizontal Diletation

			if(valueID >= Values.VAL_SATFIX &&
				valueID <=  Values.VAL_GPSHORIZDILUT)
			{
				// The range test works only because the ten GPS value IDs are contiguous in Values
				// from VAL_SATFIX to VAL_GPSHORIZDILUT; a GPS value outside that span would need
				// its own check here.
				return ReturnCodes.RET_OK;
			}
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="valueID"></param>
		/// <returns></returns>
		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}


		/// <summary>
		/// Get Values
		/// </summary>
		/// <param name="valueID"></param>
		/// <param name="IsValid"></param>
		/// <returns></returns>
		internal override double GetValue_Instance( Values valueID, out bool IsValid )
		{
			// Validity is taken from m_ConnectionFlag before the lock. After a timeout, the last
			// decoded numbers are still returned but flagged invalid.
			IsValid = m_ConnectionFlag;

			lock(m_locker)
			{
				switch(valueID)
				{
					case Values.VAL_SATFIX:
						return m_vSatFix;

					case Values.VAL_GPSQUALITY:
						return m_vGPSQuality;

					case Values.VAL_SATSINVIEW:
						return m_vSatsInView;

					case Values.VAL_LONGITUDE:
						return m_vLongitude;

					case Values.VAL_LATITUDE:
						return m_vLatitude;

					case Values.VAL_ALTITUDE:
						return m_vAltitude;

					case Values.VAL_TIME:
						return m_vTime;

					case Values.VAL_GPSSPEED:
						return m_vSpeed;

					case Values.VAL_GPSDIRECTION:
						return m_vDirection;

					case Values.VAL_GPSHORIZDILUT:
						return m_vHorizontalDilution;

					default :
						IsValid = false;
						// Unknown IDs return the sentinel -999999.0 and override IsValid to false.
						return -999999.0;
				}
			}
		}


		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			// The same unit is reported for every value ID.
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
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}

		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			return new ObjectTableEntry(objectID);
		}


		#endregion
		
		#region | methods private |


		#endregion
		
		#region | methods internal |
		/// <summary>
		/// 
		/// </summary>
		/// <param name="TickCount"></param>
		internal override void BackgroundTask_Instance(int TickCount)
		{
			if(m_DisableBackgroundTask)
				return;

			// Jede Sekunde kommt ein GPGGA-Telegram
			// Aber: im Gebiet Neufeldhöhe (HN) kam nur alle 5-9 Sekunden ein Telegram
			// daher ist ein Timeout von 3000 ms
			if( TickCount - m_lastGPGGAsentence > 3000 )
			{
				// The flag returns to true in DecodeData on the next GPGGA or GPRMC sentence.
				m_ConnectionFlag = false;
			}


		}

		#endregion


		/// <summary>
		/// 
		/// </summary>
		private void cs_evTimeout()
		{
			// A serial timeout is counted and resets to state 0, so the next byte is only used if
			// it is a '$'.
			m_Timeouts++;
			m_RecState = 0;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="TelegramID"></param>
		/// <param name="UniqueID"></param>
		private void cs_evTelegramSent(int TelegramID, int UniqueID)
		{
			// Releases the WaitOne in cs_evByteArrived once the placeholder telegram queued there
			// has been sent.
			m_SigTelSent.Set();
		}


		private readonly object m_locker = new object();
		/// <summary>
		/// Holds the characters after '$' up to, but not including, the carriage return; 120 bytes
		/// is the longest sentence accepted.
		/// </summary>
		private byte[] m_RecData = new byte[120];
		private System.Threading.EventWaitHandle m_SigTelSent = new AutoResetEvent(false);

		/// <summary>
		/// Increments with each queued telegram and serves as its unique number.
		/// </summary>
		int m_TelNo; 
		
		/// <summary>
		/// 0 means waiting for '$', 1 means collecting sentence characters; any other value is
		/// reset to 0 on the next byte.
		/// </summary>
		int m_RecState;
		int m_RecIndex;

		/// <summary>
		/// msTimer value of the last decoded GPGGA sentence, compared against TickCount in
		/// BackgroundTask_Instance.
		/// </summary>
		int m_lastGPGGAsentence;

		double m_vLongitude;
		double m_vLatitude;
		int m_vGPSQuality;
		int m_vSatFix;
		int m_vSatsInView;
		double m_vAltitude;
		double m_vTime;
		double m_vHorizontalDilution;
		int m_vStatus;
		double m_vSpeed;
		double m_vDirection;

		/// <summary>
		/// Converts knots to km/h: 10 knots gives 18.52.
		/// </summary>
		private const double KnodsToKmH = 1.852;


		/// <summary>
		/// 
		/// </summary>
		/// <param name="bin"></param>
		private void cs_evByteArrived(byte bin)
		{
			// Telegrams already disabled -> exit 
			if(m_DisableBackgroundTask)
				return;

			string sRec;

			switch(m_RecState)
			{
				case 0 :
				{
					if(bin == '$' )
					{
						// ACK kommt vom eigenen Device
						m_SigTelSent.Reset();
						// Each sentence start queues an empty telegram with ID 0x9999 and a new
						// m_TelNo. The event is reset first, so the WaitOne below waits for this
						// telegram's sent event and not an older one.
						cs.AddTelegramToQueue(null, 0,0,0x9999, m_TelNo++ );
						m_RecState = 1;
						m_RecIndex = 0;

						// The result of the 10 ms wait is ignored, so collection proceeds in state
						// 1 whether or not the sent event came.
						m_SigTelSent.WaitOne(10);
					}
					break;
				}
				
				case 1:
				{
					if(bin == 13 ) // CR
					{
						// Tells the serial object that a response arrived before the sentence is
						// decoded.
						cs.ResponseFound = true;
						m_RecState = 0;

						// Since '$' is never stored, sRec starts with the sentence name, such as
						// "GPGGA,…". A trailing "*hh" checksum stays attached to the last field,
						// which no case parses.
						sRec = m_encoding.GetString(m_RecData).Substring(0,m_RecIndex);

						DecodeData(sRec);
					}
					else
					{
						m_RecData[m_RecIndex++] = bin;
						if(m_RecIndex >= m_RecData.Length)
						{
							// A sentence that fills all 120 bytes without a carriage return is
							// logged and dropped by returning to state 0.
							clsLogging.WriteMsg(clsLogging.enmMsgTypes.DERR, clsCore.enmClassTypes.OUT_GPS, CLASS_NAME, "cs_evByteArrived", "Buffer overflow");
							m_RecState = 0;
						}
					}
					break;
				}
				default:
				{
					m_RecState = 0;
					break;
				}
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="Data"></param>
		private void DecodeData(string Data)
		{
			try
			{
				// Sentences other than GPGGA and GPRMC are dropped here before any splitting.
				if(Data.StartsWith("GPGGA") == false && Data.StartsWith("GPRMC") == false)
				{
					return;
				}

				// Split keeps empty fields, so ",," still holds its position and field indexes
				// stay fixed.
				string[] vals = Data.Split(new char[]{','});
				
				switch(vals[0])
				{
					case "GPRMC":
					{
						// $GPRMC,092238,A,5114.0088,N,00658.2909,E,000.0,357.4,170306,001.2,W*64\r
						if( vals.Length < 11 )
						{
							// Short sentences are logged and ignored, leaving every previous value
							// unchanged.
							clsLogging.WriteMsg(clsLogging.enmMsgTypes.DERR, clsCore.enmClassTypes.OUT_GPS, CLASS_NAME, "DecodeData", "Too less words in GPRMC sentence: " + Data);
							return;
						}

						lock(m_locker)
						{
							m_vStatus = vals[2] == "A" ? 1 : 0;
							// Field 7 is speed in knots, field 8 the course; "005.0" becomes 9.26
							// km/h.
							m_vSpeed = double.Parse(clsGbz.ReplaceDecSep(vals[7])) * KnodsToKmH;
							m_vDirection = double.Parse(clsGbz.ReplaceDecSep(vals[8]));
							
							// GPRMC also restores the connection flag but does not update
							// m_lastGPGGAsentence, so only GPGGA sentences hold off the 3000 ms
							// timeout.
							m_ConnectionFlag = true;

						}

						break;
					}

					case "GPGGA":
					{
						// $GPGGA,094750,4652.8455,N,01142.9550,E,0,05,06,0001,00348,M,46,M,00,0000*60\r
						if(vals.Length < 11 )
						{
							clsLogging.WriteMsg(clsLogging.enmMsgTypes.DERR, clsCore.enmClassTypes.OUT_GPS, CLASS_NAME, "DecodeData", "Too less words in GPGGA sentence: " + Data);
							return;
						}

						lock(m_locker)
						{
							// Field 6 is the fix quality and field 7 the satellite count. A
							// quality of 0, as in the sample above, gives SatFix 0.
							m_vGPSQuality = int.Parse(vals[6]);
							m_vSatFix = m_vGPSQuality > 0 ? 1 : 0;
							m_vSatsInView = int.Parse(vals[7]);

							// Without a fix, position, altitude, time and dilution keep their
							// previous values.
							if(m_vGPSQuality > 0)
							{
								m_vLatitude = clsNMEAUtils.GPSKoordToDouble(double.Parse(clsGbz.ReplaceDecSep(vals[2]) ));
								// Southern latitudes and western longitudes become negative.
								m_vLatitude *= (vals[3] == "N" ? 1 : -1);
								m_vLongitude = clsNMEAUtils.GPSKoordToDouble(double.Parse(clsGbz.ReplaceDecSep(vals[4]) ));
								m_vLongitude *= (vals[5] == "E" ? 1 : -1);

								m_vAltitude = double.Parse(clsGbz.ReplaceDecSep(vals[9]));
								// Time is seconds since midnight from hhmmss. For example, 094750
								// gives 9*3600 + 47*60 + 50 = 35270.
								m_vTime = int.Parse(vals[1].Substring(0,2)) * 3600 + int.Parse(vals[1].Substring(2,2)) * 60 + int.Parse(vals[1].Substring(4,2));
								m_vHorizontalDilution = double.Parse(clsGbz.ReplaceDecSep(vals[8]));
							}

							// The timestamp is refreshed for every well-formed GPGGA sentence,
							// with or without a fix.
							m_lastGPGGAsentence = ValvaRiaCOMM.msTimer;

							m_ConnectionFlag = true;

						}
						break;
					}

					case "GPGSA":
					case "GPGSV":
						break;

					default:
					{
						clsLogging.WriteMsg(clsLogging.enmMsgTypes.D1, clsCore.enmClassTypes.OUT_GPS, CLASS_NAME, "DecodeData", "unhandled sentence: " + vals[0]);
						break;
					}
				}
			}
			catch(Exception ex)
			{
				// Any parse error is logged with the raw sentence. Fields assigned before the
				// failing one keep their new values.
				clsLogging.WriteException(clsCore.enmClassTypes.OUT_GPS, CLASS_NAME, "DecodeData", Data, ex);
			}

		}
	}
}
