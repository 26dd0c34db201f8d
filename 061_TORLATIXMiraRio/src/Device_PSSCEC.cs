/*
 * Drives a serial character-display device. Commands are framed as binary telegrams and queued on
 * the clsSerial instance cs: clearing the screen, positioning and writing text, toggling display
 * objects, and setting distance, video counter, date and time. BackgroundTask_Instance uses
 * tick-count timers to poll for distance, inclination and firmware ID, and it pushes changes of
 * the shared video counter to the device. Replies arrive one byte at a time in cs_evByteArrived,
 * whose state machine assembles a frame and decodes it according to the last telegram sent.
 * Decoded values and the connection flag are written under m_locker and read back through
 * GetValue_Instance. Init_Instance must have created cs before any command or background tick uses
 * it.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
	/// <summary>
	/// Framed telegrams share one layout: SOH, a two-byte command, a two-byte little-endian data
	/// length, the data, then EOT. Every framed command here uses command bytes 0x00 0xC0, and its
	/// first data byte is a sub-command that is also the ID handed to the queue. Polling queries
	/// use 0x01 0xC0 instead. For example, {1, 0, 0xC0, 1, 0, 16, 4} carries one data byte, 16.
	/// </summary>
	internal class Device_PSSCEC : DeviceBase
	{
		#region Constructor, Destructor

		private const string CLASS_NAME = "Device_PSSCEC";

		/// <summary>
		/// The screen is 24 columns by 11 rows. QueryFeature_Instance reports these sizes, and
		/// WriteTextXY bounds its row by the height.
		/// </summary>
		private const int cScreenWidth = 24;
		private const int cScreenHeight = 11;
		private const int cScreenXOffset = -1;
		private const int cScreenYOffset = -1;
		/// <summary>
		/// cTimeoutACK is passed with every framed telegram, while raw text gets 0.
		/// cTimeoutResponse is passed only with the polling queries, which expect a data frame
		/// back.
		/// </summary>
		private const int cTimeoutACK = 400; // ms
		private const int cTimeoutResponse = 500; // ms
		private const int cRetryCnt = 1;
		/// <summary>
		/// Polling intervals in milliseconds. BackgroundTask_Instance adds each one to the current
		/// tick count to set that poll's next due time.
		/// </summary>
		private const int cDistMainQueryTime = 250; // ms
		private const int cInclinationQueryTime = 230; // ms
		private const int cTemperatureQueryTime = 1500; // ms
		private const int cFirmwareIDTime = 500; // ms

		/// <summary>
		/// Control bytes that frame telegrams (SOH ... EOT) and acknowledge them (ACK, NACK). The
		/// receive state machine in cs_evByteArrived checks for these same values.
		/// </summary>
		private const byte SOH = 1;
		private const byte EOT = 4;
		private const byte ACK = 6;
		private const byte NACK = 21;

		/// <summary>
		/// Guards the decoded values and m_ConnectionFlag across the byte-arrival handler, the
		/// timeout handler and GetValue_Instance.
		/// </summary>
		private readonly object m_locker = new object();

		/// <summary>
		/// Payload buffer for one received frame. The parser drops any frame that announces more
		/// than 120 data bytes.
		/// </summary>
		private byte[] m_RecData = new byte[120];
		/// <summary>
		/// Incremented for each queued telegram and passed to the queue as that telegram's unique
		/// ID.
		/// </summary>
		private int m_TelNo;
		/// <summary>
		/// Receive parser state, from 0 to 6. m_RecCmd and m_RecDataLen are each assembled
		/// little-endian from two bytes. The state goes back to 0 after EOT, on a length overflow
		/// and on a timeout.
		/// </summary>
		private int m_RecState;
		private int m_RecCmd;
		private int m_RecDataLen, m_RecDataIndex;
		/// <summary>
		/// Set on every send. The parser uses this value, not the received command, to decide how
		/// to decode a reply.
		/// </summary>
		private int m_LastTelIDSent;

		/// <summary>
		/// Restarted on every send, so the time until a complete reply arrives can be logged.
		/// </summary>
		private Stopwatch m_ResponseTimer = new Stopwatch();

		// values
		private double m_valDistanceMain;	// [m]
		/// <summary>
		/// The parser stores a percent grade here: it converts the received angle as tan × 100.
		/// </summary>
		private double m_valInclinationL;	// [deg]
		private double m_valTemperature;  // [°C]
		/// <summary>
		/// The firmware ID keeps being requested until a reply longer than 10 characters sets this
		/// flag.
		/// </summary>
		private bool m_FirmwareIDPresent;
		private string m_FirmwareID;

		/// <summary>
		/// Next due tick counts for the polls. They start at 0, so the first background tick with a
		/// positive TickCount fires each poll at once.
		/// </summary>
		private int m_GetDistMainTimer;
		private int m_GetInclinationTimer;
		private int m_GetTemperatureTimer;
		private int m_GetFirmwareIDTimer;

		/// <summary>
		/// Last video counter value sent. The initial -1 forces a send on the first connected tick
		/// if the shared counter differs from it.
		/// </summary>
		private double m_LastVCRCounter = -1;

		private bool m_Logging;
		private bool m_LoggingBK = false;
		private bool m_LoggingBK1 = false;

		/// <summary>
		/// Pauses in milliseconds after each sent telegram. The text delay applies to telegram ID
		/// 0x99, and the other delay to every other ID.
		/// </summary>
		int m_DelayAfterSendTelegram;
		int m_DelayAfterSendText;

		internal override ReturnCodes PreInit_Instance()
		{
			// FilterText acts only when this encoding's code page is 850.
			m_encoding = Encoding.GetEncoding(850);

			// Setting index 0 enables normal and background logging, and index 1 enables the
			// per-telegram send and receive traces.
			m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
			m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
			m_LoggingBK1 = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 1);

			// A negative setting falls back to 10 ms. A value of 0 turns the pause in
			// cs_evTelegramSent off.
			m_DelayAfterSendTelegram = Settings.GetDeviceSettingInt(Settings.DevSettings.DelayAfterSentData, m_DeviceInfo.InternalName);
			if (m_DelayAfterSendTelegram < 0)
				m_DelayAfterSendTelegram = 10; // default value

			m_DelayAfterSendText = Settings.GetDeviceSettingInt(Settings.DevSettings.DelayAfterSentData, m_DeviceInfo.InternalName, 1);
			if (m_DelayAfterSendText < 0)
				m_DelayAfterSendText = 10; // default value

			return ReturnCodes.rcOK;
		}

		/// <summary>
		/// Initialize an encoder instance.
		/// </summary>
		/// <returns>result of the initialization</returns>
		internal override ReturnCodes Init_Instance()
		{
			// An existing port object is shut down before a new one replaces it.
			if (cs != null)
				Shutdown();

			// The port is opened at 38400 baud with 8 data bits, no parity, two stop bits and no
			// handshake. If opening fails, rcWrongPort is returned before any handler is attached.
			cs = new clsSerial();

			// Port Settings																											
			if (!cs.Init(m_DeviceInfo.Port, 38400, Parity.None, 8, StopBits.Two, Handshake.None, CLASS_NAME, cRetryCnt))
				return ReturnCodes.rcWrongPort;

			// Byte arrival drives the parser and the sent event sets m_LastTelIDSent. The timeout
			// event clears the connection, and the name lookup feeds logging.
			cs.evByteArrived += cs_evByteArrived;
			cs.evTelegramSent += cs_evTelegramSent;
			cs.evTimeout += cs_evTimeout;
			cs.evGetTelIDName += cs_evGetTelIDName;

			// DEInit only writes a log entry when logging is on, so initialization queues nothing.
			DEInit();

			return ReturnCodes.rcOK;
		}

		/// <summary>
		/// Shuts down an encoder instance.
		/// </summary>
		internal override void Shutdown_Instance()
		{
			if (cs != null)
				cs.Close();
			cs = null;
		}
		#endregion


		#region VideoOSD operation

		/// <summary>
		/// Checks a function for availability.
		/// </summary>
		/// <param name="functionID">ID of the function to check.</param>
		/// <returns>TRUE if the function is available, FALSE otherwise.</returns>
		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			// Any function ID not listed here is reported as unavailable.
			switch (functionID)
			{
				case Functions.fnClearScreen:
				case Functions.fnWriteTextXY:
				case Functions.fnDeleteTextXY:
				case Functions.fnWriteTextYTime:
				case Functions.fnSelectCharacterSet1:
				case Functions.fnDeInitialize:
				case Functions.fnWriteMask:
				case Functions.fnSelectCharacterSet2:
				case Functions.fnTestFunction1:
				case Functions.fnTestFild:
				case Functions.fnSetAppDistanceUnit:
				case Functions.fnSetTagDistanceUnit:
				case Functions.fnFieldDisplayIndexToggle:
				case Functions.fnObjectToggle:
					return ReturnCodes.rcOK;
			}
			return ReturnCodes.rcFunctionNotAvailable;
		}

		/// <summary>
		/// Execute the given function.
		/// </summary>
		/// <param name="functionID">ID of the function to execute.</param>
		/// <param name="i1">This parameter depends on the functionID. Check the desription of Functions enumeration, to learn what the parameters are for</param>
		/// <param name="i2">This parameter depends on the functionID. Check the desription of Functions enumeration, to learn what the parameters are for</param>
		/// <param name="i3">This parameter depends on the functionID. Check the desription of Functions enumeration, to learn what the parameters are for</param>
		/// <param name="s">This parameter depends on the functionID. Check the desription of Functions enumeration, to learn what the parameters are for</param>
		/// <returns>The successfullness if the function execution</returns>
		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
		{
			// Parameters are passed through by position. For example, fnWriteTextXY with i1 = 3
			// and i2 = 2 writes s at column 3, row 2 (1-based), and fnDeleteTextXY overwrites i3
			// columns with spaces.
			switch (functionID)
			{
				case Functions.fnClearScreen:
					// A positive i3 selects the parameterless ClearScreen, which queues
					// sub-command 16. Zero or a negative value selects the overload called with
					// false.
					if (i3 > 0)
						return ClearScreen();
					return ClearScreen(false); // clear screen but do not reset objects

				case Functions.fnWriteTextXY:
					return WriteTextXY(i1, i2, i3, s, true);

				case Functions.fnDeleteTextXY:
					return DeleteTextXY(i1, i2, i3);

				case Functions.fnWriteTextYTime:
					return WriteTextYTime(i1, i2, s);

				case Functions.fnWriteMask:
					return WriteMask((MaskTypes)i1, s, i2, i3);

				case Functions.fnSelectCharacterSet1:
					WriteCharset1();
					return ReturnCodes.rcOK;

				case Functions.fnSelectCharacterSet2:
					WriteCharset2();
					return ReturnCodes.rcOK;

				case Functions.fnDeInitialize:
					return DEInit();

				case Functions.fnFieldDisplayIndexToggle:
					// i1 is cast to the object enum. An unsupported object returns
					// rcObjectNotSupported and nothing is sent.
					return FieldDisplayIndexToggle((OSDObjects)i1);

				case Functions.fnObjectToggle:
					return ObjectToggle((OSDObjects)i1);

				case Functions.fnSetTagDistanceUnit:
					return SetDateAndTime(); // used only for testing!

				case Functions.fnSetAppDistanceUnit:
					return SetAppDistanceUnit((DistanceUnits)i1);

				case Functions.fnTestFunction1:
					return test();
			}

			return ReturnCodes.rcFunctionNotAvailable;
		}

		/// <summary>
		/// Check the availability of the given value.
		/// </summary>
		/// <param name="valueID">ID of the value to check.</param>
		/// <returns>The successfullness if the value query</returns>
		internal override ReturnCodes CheckValue_Instance(Values valueID)
		{
			switch (valueID)
			{
				case Values.valCurrentDistanceMain:
				case Values.valCurrentInclination_L:
					return ReturnCodes.rcOK;
			}
			return ReturnCodes.rcValueNotAvailable;
		}

		/// <summary>
		/// Check the availability of the given value to be set.
		/// </summary>
		/// <param name="valueID">ID of the value to check.</param>
		/// <returns></returns>
		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			// Writes to the video counter are accepted, but SetValue_Instance ignores their value.
			// The background task reads the counter from m_ValvaRiaCOMM instead.
			switch (valueID)
			{
				case Values.valCurrentDistanceMain:
				case Values.valVideoCounter:
					return ReturnCodes.rcOK;
			}
			return ReturnCodes.rcValueNotAvailable;
		}

		/// <summary>
		/// Get a value.
		/// </summary>
		/// <param name="valueID">The ID of the value to get.</param>
		/// <param name="IsValid">TRUE if the value could be gotten successfully, FALSE otherwise.</param>
		/// <returns>The current value, or -999999 if the value is not supported.</returns>
		internal override double GetValue_Instance(Values valueID, out bool IsValid)
		{
			double value;
			// The parser writes these fields under the same lock, so each read sees a consistent
			// value and connection flag.
			lock (m_locker)
			{
				// Validity mirrors the connection flag. An unsupported ID forces validity to false
				// and returns -999999.
				IsValid = m_ConnectionFlag;

				switch (valueID)
				{
					case Values.valCurrentDistanceMain:
						value = m_valDistanceMain;
						break;
					case Values.valCurrentInclination_L:
						value = m_valInclinationL;
						break;
					default:
						value = -999999;
						IsValid = false;
						break;
				}
			}
			return value;
		}

		/// <summary>
		/// Get the unit of a value.
		/// </summary>
		/// <param name="valueID">ID of the value to check.</param>
		/// <returns>The unit of the value</returns>
		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			// Every value ID reports the same unit.
			return MeasuringUnits.rmu_fraction;
		}

		/// <summary>
		/// Set a value in the device.
		/// </summary>
		/// <param name="valueID">The ID of the value to set.</param>
		/// <param name="value">The value to set.</param>
		/// <returns>Possible return values:
		/// <para>rcOK if the value could be set successfully.</para>
		/// <para>rcValueNotAvailable - an invalid valueID was specified</para>
		/// </returns>
		internal override ReturnCodes SetValue_Instance(Values valueID, double value)
		{

			switch (valueID)
			{
				case Values.valCurrentDistanceMain:
					// Passing false marks a main distance. SetDistance refuses the other path.
					return SetDistance(value, false);
				case Values.valVideoCounter:
					return ReturnCodes.rcOK;
			}
			return ReturnCodes.rcValueNotAvailable;
		}

		/// <summary>
		/// Check for an OSD Object's availability.
		/// </summary>
		/// <param name="objectID">The ID of the object to check.</param>
		/// <returns>The ObjectTableEntry defining the OSD object's configuration and limitations.</returns>
		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			// Objects not listed keep the entry as constructed. Within the supported groups, file
			// and date/time can only be toggled, and the counters and inspection number can also
			// be positioned. The three distance entries can additionally toggle their content.
			ObjectTableEntry retVal = new ObjectTableEntry(objectID);

			switch (objectID)
			{
				case OSDObjects.objFile:
				case OSDObjects.objDateTime:
					retVal.Supported = true;
					retVal.CanToggle = true;
					retVal.CanOnOff = false;
					retVal.CanPosition = false;
					retVal.CanToggleContent = false;
					retVal.CanFormat = false;
					break;


				case OSDObjects.objInspNo:
				case OSDObjects.objVideoCounter_m:
				case OSDObjects.objVideoCounter_h:
					retVal.Supported = true;
					retVal.CanToggle = true;
					retVal.CanOnOff = false;
					retVal.CanPosition = true;
					retVal.CanToggleContent = false;
					retVal.CanFormat = false;
					break;

				case OSDObjects.objMainDistance_m_yellow:
				case OSDObjects.objMainDistance_m_green:
				case OSDObjects.objMainDistance_m_red:
					retVal.Supported = true;
					retVal.CanToggle = true;
					retVal.CanOnOff = false;
					retVal.CanPosition = true;
					retVal.CanToggleContent = true;
					retVal.CanFormat = false;
					break;
			}

			return retVal;
		}

		/// <summary>
		/// Ask the device for a specific feature.
		/// </summary>
		/// <param name="functionID">ID of the feature to check.</param>
		/// <param name="i1">This parameter depends on the functionID</param>
		/// <returns>Use this method to ask for several features relevant for the video. Typically used feature queries are fnQueryScreenHeight, fnQueryScreenWidth</returns>
		internal override int QueryFeature_Instance(Functions functionID, int i1)
		{
			switch (functionID)
			{
				case Functions.fnQueryScreenWidth:
					return cScreenWidth;

				case Functions.fnQueryScreenHeight:
					return cScreenHeight;
			}
			// Any other feature query returns 0.
			return 0;
		}

		/// <summary>
		/// Get class specific device ID.
		/// </summary>
		/// <returns>The Device ID.</returns>
		internal override string GetDeviceID()
		{
			// Null until the first firmware ID reply is decoded. A reply rejected as too short is
			// still stored here.
			return m_FirmwareID;
		}
		#endregion


		#region methods

		#region commands
		private ReturnCodes DEInit()
		{
			if (m_Logging)
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Performance, clsCore.enmClassTypes.ctDevice, CLASS_NAME, "DEInit", "");
			return ReturnCodes.rcOK;
		}

		private ReturnCodes ClearScreen()
		{
			if (m_Logging)
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Performance, clsCore.enmClassTypes.ctDevice, CLASS_NAME, "ClearScreen", "");

			// One data byte, sub-command 16 (0x10), which commandNames logs as ClearScreen.
			byte[] telegram = { 1, 0, 0xc0, 1, 0, 16, 4 };

			// Commands pass 0 where polls pass cTimeoutResponse. The ID argument repeats the
			// sub-command byte.
			cs.AddTelegramToQueue(telegram, cTimeoutACK, 0, 16, m_TelNo++);

			return ReturnCodes.rcOK;
		}

		private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
		{
			// Rows above 11 are rejected before anything is queued, and the height itself is
			// returned cast to a return code.
			if (Y > cScreenHeight)
				return (ReturnCodes)cScreenHeight;

			// Set pos
			X -= 1;
			Y -= 1;
			// Coordinates arrive 1-based and are sent 0-based. For example, X = 1, Y = 1 queues
			// data bytes 19, 0, 0. Values outside 1–256 wrap in the byte cast; for example, X = 0
			// is sent as 255.
			byte[] telegram1 = { 1, 0, 0xc0, 3, 0, 19, (byte)X, (byte)Y, 4 };
			cs.AddTelegramToQueue(telegram1, cTimeoutACK, 0, 19, m_TelNo++);

			// Write the string text
			byte[] bytes = m_encoding.GetBytes(Text);

			// The text is encoded with the encoding set in PreInit_Instance and then filtered in
			// place before it is queued.
			FilterText(ref bytes);

			// The text bytes go out unframed, with ID 153 (0x99) and no ACK timeout. The cursor
			// telegram queued just before sets where they land, so these two calls must stay in
			// this order.
			cs.AddTelegramToQueue(bytes, 0, 0, 153, m_TelNo++);

			return ReturnCodes.rcOK;
		}

		/// <summary>
		/// One 16-bit mask for each block of 16 byte values, so 16 words cover 0–255. A set bit
		/// marks a byte that FilterText replaces with a space.
		/// </summary>
		readonly ushort[] charFlags = { 0xffff, 0xffff, 0x00fc,
                0x0800, 0x0001, 0xf800, 0x0001, 0xf800,
                0x0000, 0x9100, 0xffc0, 0xff1f,
                0xff3f, 0xfe23, 0xd181, 0xffff };

		private void FilterText(ref byte[] data)
		{
			if (m_encoding.CodePage!=850)
				return;

			int i;

			for (i = 0; i < data.Length; i++)
			{
				byte b = data[i];

				// The high nibble picks the mask word and the low nibble picks the bit. For
				// example, byte 0x41 (65) reads charFlags[4] and tests bit 1.
				ushort bitmask = charFlags[b / 16];

				byte leftshift = (byte)(b % 16);

				// The shift binds tighter than &, so this tests bit leftshift of the mask.
				if ((bitmask >> leftshift & 1) != 0)
					data[i] = (byte)(' ');
			}
		}

		private ReturnCodes DeleteTextXY(int X, int Y, int Length)
		{
			// Deleting writes Length spaces at the position. A Length of 0 still queues the cursor
			// telegram and an empty text.
			return WriteTextXY(X, Y, 0, new string(' ', Length), false);
		}

		private ReturnCodes FieldDisplayIndexToggle(OSDObjects obj)
		{
			byte opcode;

			switch (obj)
			{
				case OSDObjects.objMainDistance_m_yellow:
					opcode = 0;
					break;

				case OSDObjects.objMainDistance_m_green:
					opcode = 1;
					break;

				case OSDObjects.objMainDistance_m_red:
					opcode = 2;
					break;

				default:
					return ReturnCodes.rcObjectNotSupported;
			}

			// Sub-command 30 with a parameter byte of 0, 1 or 2, chosen by which of the three
			// distance objects is given.
			byte[] telegram = { 0x01, 0x00, 0xC0, 0x02, 0x00, 30, opcode, 0x04 };
			cs.AddTelegramToQueue(telegram, cTimeoutACK, 0, 30, m_TelNo++);

			return ReturnCodes.rcOK;
		}

		private ReturnCodes ObjectToggle(OSDObjects obj)
		{
			// Each case queues one telegram. The counter, inspection number and distance objects
			// share sub-command 31 and differ only in the parameter byte, so pairs such as
			// objVideoCounter_m and objMainDistance_m_yellow send identical frames.
			switch (obj)
			{
				case OSDObjects.objFile:
					{
						// The file toggle carries no parameter, so its length field is 1 instead
						// of 2.
						byte[] telegram1 = { 0x01, 0x00, 0xC0, 0x01, 0x00, 21, 0x04 };
						cs.AddTelegramToQueue(telegram1, cTimeoutACK, 0, 21, m_TelNo++);
						break;
					}

				case OSDObjects.objDateTime:
					{
						byte[] telegram2 = { 0x01, 0x00, 0xC0, 0x02, 0x00, 22, 0x00, 0x04 };
						cs.AddTelegramToQueue(telegram2, cTimeoutACK, 0, 22, m_TelNo++);
						break;
					}

				case OSDObjects.objVideoCounter_m:
				case OSDObjects.objMainDistance_m_yellow:
					{
						byte[] telegram3 = { 0x01, 0x00, 0xC0, 0x02, 0x00, 31, 0x00, 0x04 };
						cs.AddTelegramToQueue(telegram3, cTimeoutACK, 0, 31, m_TelNo++);
						break;
					}

				case OSDObjects.objVideoCounter_h:
				case OSDObjects.objMainDistance_m_green:
					{
						byte[] telegram3 = { 0x01, 0x00, 0xC0, 0x02, 0x00, 31, 0x01, 0x04 };
						cs.AddTelegramToQueue(telegram3, cTimeoutACK, 0, 31, m_TelNo++);
						break;
					}

				case OSDObjects.objInspNo:
				case OSDObjects.objMainDistance_m_red:
					{
						byte[] telegram3 = { 0x01, 0x00, 0xC0, 0x02, 0x00, 31, 0x02, 0x04 };
						cs.AddTelegramToQueue(telegram3, cTimeoutACK, 0, 31, m_TelNo++);
						break;
					}

				default:
					return ReturnCodes.rcObjectNotSupported;
			}

			return ReturnCodes.rcOK;
		}

		private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
		{
			if (isSatDistance)
				// new main distance cannot be set 
				return ReturnCodes.rcFunctionNotAvailable;

			// The value passes through AdjustDistanceFromAppUnit before it is scaled to
			// centimeters.
			AdjustDistanceFromAppUnit(ref newDistance);

			//in cm:
			int iDistance = (int)Math.Round(newDistance * 100.0);

			// Centimeters are packed as a 32-bit little-endian integer. For example, 1.5 m gives
			// 150 and bytes 0x96, 0, 0, 0, while -0.01 m gives -1 and four 0xFF bytes.
			byte[] databytes = new byte[4];
			databytes[0] = (byte)iDistance;
			databytes[1] = (byte)(iDistance >> 8);
			databytes[2] = (byte)(iDistance >> 16);
			databytes[3] = (byte)(iDistance >> 24);

			// Length 5: sub-command 0 followed by the four distance bytes.
			byte[] telegram = {0x01, 0x00, 0xC0, 0x05, 0x00, 0,
				databytes[0],databytes[1],databytes[2],databytes[3],
				0x04};

			cs.AddTelegramToQueue(telegram, cTimeoutACK, 0, 0, m_TelNo++);

			return ReturnCodes.rcOK;
		}

		private ReturnCodes SetVideoCounter(double seconds)
		{
			// Hours, minutes and seconds are sent as packed BCD. For example, 3725 s is 1:02:05
			// and gives 0x01, 0x02, 0x05, and a minute value of 45 becomes 0x45.
			byte[] databytes = new byte[3];
			TimeSpan ts = TimeSpan.FromSeconds(seconds);

			int v;
			// TimeSpan.Hours is the hour within a day, so counts of 24 hours or more lose their
			// whole days.
			v = ts.Hours;
			databytes[0] = (byte)((v / 10) * 16 + (v % 10));

			v = ts.Minutes;
			databytes[1] = (byte)((v / 10) * 16 + (v % 10));

			v = ts.Seconds;
			databytes[2] = (byte)((v / 10) * 16 + (v % 10));

			// The fourth data byte is 0, which keeps the length at 5 like the distance telegram.
			byte[] telegram = {0x01, 0x00, 0xC0, 0x05, 0x00, 2,
				databytes[0],databytes[1],databytes[2],0,
				0x04};

			cs.AddTelegramToQueue(telegram, cTimeoutACK, 0, 2, m_TelNo++);

			return ReturnCodes.rcOK;
		}

		private ReturnCodes SetDateAndTime()
		{
			DateTime dt = DateTime.Now;

			// Time (sub-command 4) and date (sub-command 5) are sent as plain binary, not BCD, and
			// the year is sent modulo 100.
			byte[] timeTelegram = {0x01, 0x00, 0xC0, 0x05, 0x00, 4,
				(byte)dt.Hour, (byte)dt.Minute, (byte)dt.Second, 0,
				0x04 };
			cs.AddTelegramToQueue(timeTelegram, cTimeoutACK, 0, 4, m_TelNo++);

			byte[] dataTelegram = {0x01, 0x00, 0xC0, 0x05, 0x00, 5,
				(byte)dt.Day, (byte)dt.Month, (byte)(dt.Year%100), 0,
				0x04 };
			cs.AddTelegramToQueue(dataTelegram, cTimeoutACK, 0, 5, m_TelNo++);

			ObjectToggle(OSDObjects.objDateTime);
			ObjectToggle(OSDObjects.objDateTime);

			return ReturnCodes.rcOK;
		}

		private ReturnCodes test()
		{
            return ReturnCodes.rcOK;
        }
		#endregion

		#region BackgroundTask

		/// <summary>
		/// Used only for log lines, and keyed by the IDs passed to the queue. IDs not listed, such
		/// as 30, 31, 0, 4 and 5, are logged as not available.
		/// </summary>
		private Dictionary<int, string> commandNames = new Dictionary<int, string>(){
			{0x10, "ClearScreen"},
			{0x13, "SetCursorPos"},
			{0x99, "WriteText"},
			{2, "SetVideoCounter"},
			{0x1001, "query main distance"},
			{0x1003, "query inclination"},
			{0x1000, "query firmware id"},
		};

		internal override void BackgroundTask_Instance(int TickCount)
		{
			try
			{
				// Due times are compared by signed difference, which survives tick-count
				// wrap-around. With a timer at int.MaxValue - 10 and TickCount wrapped to
				// int.MinValue + 5, the unchecked difference is 16 and the poll fires.
				if (unchecked(TickCount - m_GetDistMainTimer) > 0)
				{
					m_GetDistMainTimer = TickCount + cDistMainQueryTime;

					if (m_LoggingBK)
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME, "BackgroundTask_Instance", "query distance counter");

					// The distance poll runs even while disconnected. Its ACK or reply is what
					// sets m_ConnectionFlag again, and the other polls wait for that flag.
					byte[] telegram = { 0x01, 0x01, 0xC0, 0x01, 0x00, 0x01, 0x04 };
					// Query IDs are 0x1000 plus the query byte, and cs_evByteArrived switches on
					// these IDs to decode the reply.
					cs.AddTelegramToQueue(telegram, cTimeoutACK, cTimeoutResponse, 0x1001, m_TelNo++);
				}

				if (unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ConnectionFlag)
				{
					m_GetInclinationTimer = TickCount + cInclinationQueryTime;

					if (m_LoggingBK)
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME, "BackgroundTask_Instance", "query inclination");

					byte[] telegram = { 0x01, 0x01, 0xC0, 0x01, 0x00, 0x03, 0x04 };
					cs.AddTelegramToQueue(telegram, cTimeoutACK, cTimeoutResponse, 0x1003, m_TelNo++);
				}

				if (unchecked(TickCount - m_GetTemperatureTimer) > 0 && m_ConnectionFlag)
				{
					m_GetTemperatureTimer = TickCount + cTemperatureQueryTime;
				}

				// While connected, the firmware ID is requested every 500 ms until a valid one has
				// been decoded.
				if (!m_FirmwareIDPresent && unchecked(TickCount - m_GetFirmwareIDTimer) > 0 && m_ConnectionFlag)
				{
					m_GetFirmwareIDTimer = TickCount + cFirmwareIDTime;

					if (m_LoggingBK)
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME, "BackgroundTask_Instance", "query firmware id");

					byte[] telegram = { 0x01, 0x01, 0xC0, 0x01, 0x00, 0x00, 0x04 };
					cs.AddTelegramToQueue(telegram, cTimeoutACK, cTimeoutResponse, 0x1000, m_TelNo++);
				}

				if (m_ConnectionFlag)
				{ // update Video Counter
					bool dummy;
					// The shared counter is sent only when it differs from the last value sent.
					// Its validity flag is not checked.
					double vcr = m_ValvaRiaCOMM.GetValue(Values.valVideoCounter, out dummy);
					if (m_LastVCRCounter != vcr)
					{
						if (m_LoggingBK)
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME, "BackgroundTask", "Updating VCRCounter: " + vcr.ToString());

						SetVideoCounter(vcr);
						m_LastVCRCounter = vcr;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception during a tick is logged and not rethrown.
				clsLogging.WriteException(clsCore.enmClassTypes.ctDevice, CLASS_NAME, "BackgroundTask", "", ex);
			}
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// eventhandler getting the name of a command for logging purpose
		/// </summary>
		/// <param name="TelegramID"></param>
		/// <returns></returns>
		string cs_evGetTelIDName(int TelegramID)
		{
			// Unknown IDs return "n.a." instead of throwing from the dictionary indexer.
			if (!commandNames.ContainsKey(TelegramID))
				return "n.a.";

			return commandNames[TelegramID];
		}

		void cs_evTimeout()
		{
			// A timeout clears the connection flag that GetValue_Instance reports. It also resets
			// the parser, which discards any half-received frame, and sends an ACK byte.
			m_Timeouts++;

			lock (m_locker)
				m_ConnectionFlag = false;

			m_RecState = 0;
			cs.SendACKNACK(ACK);
		}

		void cs_evTelegramSent(int TelegramID, int UniqueID)
		{
			// m_LastTelIDSent is the ID the next reply will be decoded against.
			m_ResponseTimer.Restart();
			m_LastTelIDSent = TelegramID;

			if (m_LoggingBK1)
			{
				string temp = commandNames.ContainsKey(TelegramID) ? commandNames[TelegramID] : "- n.a. -";
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME,
					"cs_evTelegramSent", string.Format("telsent. ID: 0x{0:X}. {1}", m_LastTelIDSent, temp));
			}

			// Text telegrams (0x99) use their own delay. Thread.Sleep here blocks whichever thread
			// raised the event.
			if (m_LastTelIDSent == 0x99)
			{
				if (m_DelayAfterSendText > 0)
					Thread.Sleep(m_DelayAfterSendText);
			}
			else if (m_DelayAfterSendTelegram > 0)
				Thread.Sleep(m_DelayAfterSendTelegram);
		}

		void cs_evByteArrived(byte bin)
		{
			// State 0 waits for ACK, NACK or SOH, states 1–4 read the command and length low byte
			// first, and state 5 fills m_RecData. For example, bytes 1, 1, 0xC0, 4, 0, 0x96, 0, 0,
			// 0, 4 give command 0xC001, length 4 and a payload value of 150.
			switch (m_RecState)
			{
				case 0: // check for ACK or START
					if (bin == ACK)
					{ // ACK
						// An ACK tells cs the pending telegram was accepted and marks the device
						// as connected.
						cs.ACKFound = true;
						m_ConnectionFlag = true;
						break;
					}
					else if (bin == NACK)
					{ //NACK
					  // Error!
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning,
							clsCore.enmClassTypes.ctDevice, CLASS_NAME, "cs_evByteArrived",
							string.Format("NACK found. LastSent cmd: 0x{0:X}", m_LastTelIDSent));
						// A NACK is logged with the last sent ID and reported to cs. The
						// connection flag is left unchanged.
						cs.NACKFound = true;
						break;
					}

					if (bin == SOH)
						m_RecState = 1;
					break;

				case 1:
					m_RecCmd = bin;
					m_RecState = 2;
					break;

				case 2:
					m_RecCmd += bin * 256;
					m_RecState = 3;
					break;

				case 3:
					m_RecDataLen = bin;
					m_RecState = 4;
					break;

				case 4:
					m_RecDataLen += bin * 256;
					m_RecDataIndex = 0;
					// A length above the 120-byte buffer aborts the frame. A zero-length frame
					// goes straight to waiting for EOT.
					if (m_RecDataLen > m_RecData.Length)
						m_RecState = 0; // syntax error
					else if (m_RecDataLen == 0)
						m_RecState = 6;
					else
						m_RecState = 5;
					break;

				case 5:
					m_RecData[m_RecDataIndex] = bin;
					m_RecDataIndex++;
					if (m_RecDataIndex == m_RecDataLen)
						m_RecState = 6;

					break;

				case 6:
					// Bytes other than EOT are ignored in this state, so the parser stays here
					// until EOT arrives or a timeout resets it.
					if (bin == EOT)
					{
						if (m_LoggingBK1)
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME,
								"cs_evByteArrived", string.Format("RecTel. LastSent cmd: 0x{0:X}, RecDataLen: {1}, RecCmd: 0x{2:X}",
								m_LastTelIDSent, m_RecDataLen, m_RecCmd));

						lock (m_locker)
						{
							// The ACK is sent before decoding. Decoding follows the last sent
							// telegram ID, not m_RecCmd.
							cs.SendACKNACK(ACK);
							switch (m_LastTelIDSent)
							{
								case 0x1000: //query firmware id
									// The last payload byte is dropped and surrounding whitespace
									// is trimmed. A zero-length frame yields an empty string.
									m_FirmwareID = m_encoding.GetString(m_RecData, 0, Math.Max(m_RecDataLen - 1, 0)).Trim();
									// An ID of 10 characters or fewer is logged as invalid, and
									// polling continues.
									if (m_FirmwareID.Length > 10)
									{
										m_FirmwareIDPresent = true;
										clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME,
											 "cs_evByteArrived", string.Format("FirmwareID: {0}, RecDataLen: {1}", m_FirmwareID, m_RecDataLen));
									}
									else
										clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ctDevice, CLASS_NAME,
											 "cs_evByteArrived", string.Format("invalid FirmwareID, RecDataLen: {0}", m_RecDataLen));
									break;
								case 0x1001: //query main distance
									// The payload is a signed 32-bit count of centimeters. For
									// example, 150 becomes 1.5 before AdjustDistanceToAppUnit is
									// applied.
									m_valDistanceMain = BitConverter.ToInt32(m_RecData, 0) / 100.0;
									AdjustDistanceToAppUnit(ref m_valDistanceMain);
									break;
								case 0x1003: //query inclination
									// The payload is in hundredths of a degree and is converted to
									// a percent grade. For example, 4500 is 45.00°, tan 45° is 1,
									// and 100 is stored.
									m_valInclinationL = BitConverter.ToInt32(m_RecData, 0) / 100.0;
									m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180)) * 100;
									break;
								case 0x1006: //query temp
									m_valTemperature = BitConverter.ToInt32(m_RecData, 0) / 100.0;
									break;
								default:
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ctDevice, CLASS_NAME,
									"cs_evByteArrived", string.Format("unkown response. LastSent cmd: 0x{0:X}, RecDataLen: {1}", m_LastTelIDSent, m_RecDataLen));
									break;
							}

							// Any complete frame, including an unknown reply, marks the device as
							// connected, resets the parser and tells cs that a response arrived.
							m_ConnectionFlag = true;
							m_RecState = 0;
							cs.ResponseFound = true;
						}

						if (m_LoggingBK1)
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.TEST, clsCore.enmClassTypes.ctDevice, CLASS_NAME,
								"cs_evByteArrived", string.Format("response time: {0}, cmd: 0x{1:X}",  m_ResponseTimer.ElapsedMilliseconds, m_LastTelIDSent));
					}
					break;

				default:
					// syntax error
					m_RecState = 0;
					break;
			}
		}

		#endregion
		#endregion

	}
}
