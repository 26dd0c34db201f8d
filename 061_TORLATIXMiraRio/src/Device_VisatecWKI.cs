using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.IO.Ports;
using System.Threading;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;

using TORLATIX.MiraRio.UI;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
	partial class Device_VisatecWKI : DeviceBase, TORLATIX.MiraRio.UI.IOSDKeyboardControlInterface
	{
		private readonly object m_locker = new object();

		private const string CLASS_NAME = "Device_VisatecWKI";

		//WKI Screen Dimensions
		private const int		cScreenWidth	= 37;		//37 characters in a line, 
		private const int		cScreenWidth35	= 35;		//35 characters in a line, 
		private const int		cScreenHeight	= 24;		//24 lines
		private const int		cScreenXOffset	= 3;		//Left offset in characters
		private const int		cScreenXOffset35= 2;		//Left offset in characters
		private const int		cScreenYOffset	= 0;		//Top offset in lines

		//Telegrams
		private const int		cTimeoutACK		= 3000;
		private const int		cTimeoutResponse= 3000;
		private const int		cRetryCnt		= 1;
		private const int		cDistMainQueryTime		= 400;
		private const int		cDistLateralQueryTime	= 400;
		private const int		cInclinationQueryTime	= 400;
		private const int		cAnalog2QueryTime		= 530;
		private const int		cAnalog3QueryTime		= 530;
		private const int		cAnalog4QueryTime		= 530;

		//Default OSD Position for objects witout Valid Position
		private const int	cDateX		= 30;	//Date X Position
		private const int	cDateY		= 23;	//Date Y Position
		private const int	cTimeX		= 30;	//Time X Position
		private const int	cTimeY		= 24;	//Time Y Position
		private const int	cDistMainX	= 1;	//Distance Main X Position
		private const int	cDistMainY	= 23;	//Distance Main Y Position
		private const int	cDistLatX	= 1;	//Distance Lat X Position
		private const int	cDistLatY	= 24;	//Distance Lat Y Position
		private const int	cInclinationLX	= 1;	//Inclination Distance X Position
		private const int	cInclinationLY	= 22;	//Inclination Distance Y Position
		private const int	cViewdirectionX = 1;	//View Direction X Position
		private const int	cViewdirectionY = 21;	//View Direction Y Position
		private const int	cAnalog2X		= 20;	//Analog Input 2 X Position
		private const int	cAnalog2Y		= 16;	//Analog Input 2 Y Position
		private const int	cAnalog3X		= 20;	//Analog Input 3 X Position
		private const int	cAnalog3Y		= 17;	//Analog Input 3 Y Position
		private const int	cAnalog4X		= 20;	//Analog Input 4 X Position
		private const int	cAnalog4Y		= 18;	//Analog Input 4 Y Position

		//Constants for serial communication <STX,CMD,X,Y,ETX,B0,B1,B2,B3,EOT>
		private const byte STX = 0x02;						//Start Text
		private const byte ETX = 0x03;						//End Text
		private const byte EOT = 0x04;						//End of Transmission

		private const byte ACK = 0x06;						//Ack
		private const byte NACK = 0x15;

		private const byte MISSING = 0x3F;					//Missing Character in Font

		//Variables for internal state
		int m_TelNo = 0;					//TelegramnNo, s.a.
		int m_RecState = 0;					//current State of protocol receive sm
		int	m_RecCmd = 0;					//current command
		int	m_RecIndex;						//current receive buffer position
		String m_sRecData;					//Received Data
		byte[] m_RecData = new byte[120];	//receive buffer

		int m_LastTelIDSent;				//Last Telegram, to made decision whether a timeout was expected or not (124)
		Stopwatch	m_ResponseTimer = new Stopwatch();

		//Valid measuring values
		private String m_VersionInfo = "";
		double m_valDistanceMain;
		double m_valDistanceSat;
		double m_valInclination;
		double m_valAnalog2, m_valAnalog3, m_valAnalog4;

		//Object states
		private byte m_DateX =		cDateX;			//Date X Position
		private byte m_DateY =		cDateY;			//Date Y Position
		private byte m_TimeX =		cTimeX;			//Time X Position
		private byte m_TimeY =		cTimeY;			//Time Y Position
		private byte m_DistMainX =	cDistMainX;		//MainDistance X Position
		private byte m_DistMainY =	cDistMainY;		//MainDistance Y Position
		private byte m_DistLatX =	cDistLatX;		//Distance Lat X Position
		private byte m_DistLatY =	cDistLatY;		//Distance Lat Y Position
		private byte m_InclinationLX = cInclinationLX;	//Inclination Distance X Position
		private byte m_InclinationLY = cInclinationLY;	//Inclination Distance Y Position
		private byte m_ViewdirectionX = cViewdirectionX;//View Direction X Position
		private byte m_ViewdirectionY = cViewdirectionY;//View Direction Y Position
		private byte m_Analog2X =	cAnalog2X;		//Analog Input 2 X Position
		private byte m_Analog2Y =	cAnalog2Y;		//Analog Input 2 Y Position
		private byte m_Analog3X =	cAnalog3X;		//Analog Input 3 X Position
		private byte m_Analog3Y =	cAnalog3Y;		//Analog Input 3 Y Position
		private byte m_Analog4X =	cAnalog4X;		//Analog Input 4 X Position
		private byte m_Analog4Y =	cAnalog4Y;		//Analog Input 4 Y Position

		private bool m_bStateScreen = true;		//Screen
		private bool m_bStateDistMain = false;	//Window Distance Main
		private bool m_bStateDistLat = false;	//Window Distance Lat
		private bool m_bStateDate = false;		//Window Date
		private bool m_bStateTime = false;		//Window Time
		private bool m_bStateInclination = false;	//Window Inclination
		private bool m_bStateViewDirection = false;		//Window View Direction
		private bool m_bStateAnalog2 = false;		//Window Analog Input 2
		private bool m_bStateAnalog3 = false;		//Window Analog Input 3
		private bool m_bStateAnalog4 = false;		//Window Analog Input 4

		private int m_ActiveVideoInput = 0;		//Current video input
		private bool m_InvertDistMainDirection = false;		//DistanceMain pos/neg Display

		byte	m_AttribBg = 48;				//white text color, black background color
		byte	m_AttribTxt = 49;				//white 
		bool[]	m_AttribSetLines = new bool[30];	//Index is set to true when attribute for this line is set
		bool	m_AttribObjBg = false;				//Object Background Color

		private int		m_GetDistMainTimer;			//Timer serial commands
		private int		m_GetDistLateralTimer;
		private int		m_GetInclinationTimer;
		private int		m_GetAnalog2Timer;
		private int		m_GetAnalog3Timer;
		private int		m_GetAnalog4Timer;

		//Features
		private bool	m_UseInValvaRia7Mode = false;			//Use WKIs in ValvaRia 7 Installations, objects are not restored after clear screen
		private bool	m_HasLatDistance = false;			//Has second distance sensor
		private bool	m_HasViewDirection = false;			//Has view direction object
		private bool	m_HasAnalog2 = false;				//Has analog input2
		private bool	m_HasAnalog3 = false;				//Has analog input3
		private bool	m_HasAnalog4 = false;				//Has analog input4
		private bool	m_Has2VideoInputs = false;			//Has two video inputs
		private bool	m_HasDistanceInversion = false;		//Has Inversion Command
		private bool	m_bOneDistDecimalPlace = false;		//Use one digit, standard are two digits
		private bool	m_bDecSeparatorIsDot = false;		//use dot as decimal separator, standard is comma
		private bool	m_bChVideoInputInSatOP = false;		//Change active video input in modes satl op (lat. dist. measurement)
		private bool	m_bCurrentDistanceCounterOnly = false;		//Display only current distance objects
		private bool	m_bOverwriteObjects = false;		//Delete Text in Object BEFORE writing new text in OSD Object
		private int		m_ScreenWidth = cScreenWidth35;		//35 OR 37 character in line on screen
		private int		m_ScreenXOffset = cScreenXOffset35;	//X offset 35 OR 37 character in line on screen
		private bool	m_UseCharTable = false;				//True= use translation table

		//Character Set for OSD, PC Character Set 850 seems to be similar
		private bool	m_LoggingBK	= false;		//Enable verbose logging
		private bool	m_Logging	= false;		//Enable verbose logging
		private byte[]	m_CharTable = new byte[256];

		internal override ReturnCodes PreInit_Instance()
		{
			//- Device specific initializations
			m_encoding = Encoding.GetEncoding(850);
			m_HasLatDistance		= Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0,m_DeviceInfo.InternalName,0);
			m_HasAnalog2			= Settings.GetDeviceSettingBool(Settings.DevSettings.HasAnalogInpN,m_DeviceInfo.InternalName,2);
			m_HasAnalog3			= Settings.GetDeviceSettingBool(Settings.DevSettings.HasAnalogInpN,m_DeviceInfo.InternalName,3);
			m_HasAnalog4			= Settings.GetDeviceSettingBool(Settings.DevSettings.HasAnalogInpN,m_DeviceInfo.InternalName,4);
			m_Has2VideoInputs		= Settings.GetDeviceSettingBool(Settings.DevSettings.Has2VideoInputs,m_DeviceInfo.InternalName,0);
			m_HasDistanceInversion	= Settings.GetDeviceSettingBool(Settings.DevSettings.HasDistanceInversion,m_DeviceInfo.InternalName,0);
			m_bOneDistDecimalPlace	= Settings.GetDeviceSettingBool(Settings.DevSettings.OneDecimalPlaceDist,m_DeviceInfo.InternalName,0);
			m_bDecSeparatorIsDot	= Settings.GetDeviceSettingBool(Settings.DevSettings.DecSeparatorIsDot,m_DeviceInfo.InternalName,0);
			m_bChVideoInputInSatOP	= Settings.GetDeviceSettingBool(Settings.DevSettings.ChVideoInputInLatMode,m_DeviceInfo.InternalName,0);
			m_bChVideoInputInSatOP &= m_Has2VideoInputs;
			m_UseInValvaRia7Mode		= Settings.GetDeviceSettingBool(Settings.DevSettings.ValvaRia7Mode,m_DeviceInfo.InternalName,0);
			// The 35-column layout uses left offset 2 and the 37-column layout uses offset 3. Both
			// values feed into every X position sent.
			if(Settings.GetDeviceSettingBool(Settings.DevSettings.Has35CharsPerLine, m_DeviceInfo.InternalName, 0))
			{
				m_ScreenWidth = cScreenWidth35;
				m_ScreenXOffset = cScreenXOffset35;
			}
			else
			{
				m_ScreenWidth = cScreenWidth;
				m_ScreenXOffset = cScreenXOffset;
			}
			//Test flags
			m_bCurrentDistanceCounterOnly = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag,m_DeviceInfo.InternalName,0);
			m_bOverwriteObjects = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag,m_DeviceInfo.InternalName,1);

			//Setup the character sets for OSD control channel (second channel)
			Utils.InitChartable(ref m_CharTable);
			// Chooses the serial code page and, for most languages, a byte translation into the
			// device font. "DKba", "BA", "DE" and any unknown value send the code-page bytes
			// unchanged.
			switch((string)Settings.GetDeviceSetting(Settings.DevSettings.Charset,m_DeviceInfo.InternalName,0))
			{
				case "DE":
					m_encoding = Encoding.GetEncoding(850);		//DOS-Codepage 850 is only used for message exchange with serial port, ValvaRia itself uses Unicode
					m_UseCharTable = false;
					break;
				case "SK":
					m_encoding = Encoding.GetEncoding(852);
					m_UseCharTable = true;
					InitChartableSK();
					break;
				case "PL":
					m_encoding = Encoding.GetEncoding(852);
					m_UseCharTable = true;
					InitChartablePL();
					break;
				case "SP":
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = true;
					InitChartableSP();
					break;
				case "RU":
					m_encoding = Encoding.GetEncoding(866);
					m_UseCharTable = true;
					InitChartableRU();
					break;
				case "IT":
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = true;
					InitChartableIT();
					break;
				case "ITsp":
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = true;
					InitChartableITsp();
					break;
				case "FR":
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = true;
					InitChartableFR();
					break;
				case "FRsp":
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = true;
					InitChartableFRsp();
					break;
				case "GR":
					m_encoding = Encoding.GetEncoding(737);
					m_UseCharTable = true;
					InitChartableGR();
					break;
				case "DK":
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = true;
					InitChartableDK();
					break;
				case "DKba":
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = false;
					break;
				case "BA":
					m_encoding = Encoding.GetEncoding(775);
					m_UseCharTable = false;
					break;
				default:	//"EN"
					m_encoding = Encoding.GetEncoding(850);
					m_UseCharTable = false;
					break;
			}

			m_LoggingBK		= Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK,m_DeviceInfo.InternalName,0);
			m_Logging		= Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging,m_DeviceInfo.InternalName,0);

			// Because this is always false, the ViewDirection object is reported as unsupported
			// and ObjectOnOff and ObjectSetPos reject it.
			m_HasViewDirection = false;		//Won't be detected automatically, no such function in serial version of the WKI!
			return ReturnCodes.NoError;
		}

		internal override ReturnCodes Init_Instance()
		{
			//Call shutdown, if needed
			if(cs != null)
				Shutdown();

			//Initialize Serial port
			cs = new clsSerial();
			// 9600 baud, 8 data bits, no parity, two stop bits, no handshake.
			if(cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.Two, Handshake.None, "WKI", 1) == false)
				return ReturnCodes.OSDInit_COM_init_failed;
			
			//WKI has only 1 Byte buffer, we are forced to use a queue with confirmation!
			//(flow control at lower level isn't supported)
			cs.MaxQueuedTelegrams = 100;

			//Register Event Handlers
			cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
			cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
			cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

			//Basic Initialization
			DEInit();
			return ReturnCodes.NoError;
		}

		internal override void Shutdown_Instance()
		{
			if(cs != null)
				cs.Close();
			cs = null;
		}

		/// <summary>
		/// Must list the same functions that ExecuteFunction_Instance handles. The inversion
		/// functions depend on the HasDistanceInversion setting in both places.
		/// </summary>
		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			switch (functionID)
			{
				case Functions.OSDClearScreen:
				case Functions.OSDWriteTextXY:
				case Functions.OSDDeleteTextXY:
				case Functions.OSDWriteTextYYYYMMDD:
				case Functions.OSDWriteText:
				case Functions.OSDWriteCharset:
				case Functions.OSDWriteCharsetNative:
				case Functions.OSDShowDeviceID:
				case Functions.OSDDisableDevice:
				case Functions.OSDToggleTextColor:
				case Functions.OSDToggleTextBackColor:
				case Functions.OSDToggleObjectBackColor:
				case Functions.OSDObjectShow:
				case Functions.OSDObjectToggle:
				case Functions.OSDObjectSetPos:
				case Functions.OSDClockSetDateAndTime:
				case Functions.OSDSetAppDistUnit:
				case Functions.OSDSatOp:
				case Functions.OSDVideoInput:
				case Functions.OSDVideoInputToggle:
				case Functions.OSDControlKeyboard:
				case Functions.TestFunction1:
				case Functions.TestFunction2:
					return ReturnCodes.NoError;

				case Functions.OSDDistMainReverse:
					return (m_HasDistanceInversion) ? ReturnCodes.NoError: ReturnCodes.OSDInstr_not_supported;
				case Functions.OSDDistMainToggleDir:
					return (m_HasDistanceInversion) ? ReturnCodes.NoError: ReturnCodes.OSDInstr_not_supported;

				case Functions.OSDWritePixelXY:
				case Functions.OSDSetVideoCounter:
				case Functions.OSDSyncValvaRiaRec:
				default:
					return ReturnCodes.OSDInstr_not_supported;
			}
		}

		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
		{
			switch (functionID)
			{
				case Functions.OSDClearScreen:
					// i3 > 0 forces a full clear. Otherwise the object states are restored after
					// clearing.
					if(i3 > 0)
						return ClearScreen();	//Full initialization of Screen (clear of all eternal objects and text lines)
					else
						return ClearScreen(false);	//With Object Restore

				case Functions.OSDWriteTextXY:
					return WriteTextXY(i1, i2, i3, s, true);
				case Functions.OSDDeleteTextXY:
					return DeleteTextXY(i1, i2, i3);
				case Functions.OSDWriteTextYYYYMMDD:
					return WriteTextYTime(i1,i2,s);

				case Functions.OSDWriteText:
					return WriteMask((MaskTypes)i1,s,i2,i3);		//Write Date, Time, ChannelNo defined in mask

				case Functions.OSDWriteCharset:
					WriteCharset();
					return ReturnCodes.NoError;
				case Functions.OSDWriteCharsetNative:
					WriteCharsetNative();
					return ReturnCodes.NoError;

				case Functions.OSDShowDeviceID:
					return ShowIDText();
				case Functions.OSDDisableDevice:
					return DEInit();
				case Functions.OSDToggleTextColor:
					return ToggleTextColor();
				case Functions.OSDToggleTextBackColor:
					return ToggleTextBackColor();
				case Functions.OSDToggleObjectBackColor:
					return ToggleObjectBackColor();

				case Functions.OSDObjectToggle:
					return ObjectToggle((OSDObjects)i1);
				case Functions.OSDObjectShow:
					return ObjectOnOff((OSDObjects)i1, (i2!=0), false);
				case Functions.OSDObjectSetPos:
					return ObjectSetPos((OSDObjects)i1, i2, i3);

				case Functions.OSDClockSetDateAndTime:
					return SetDateAndTime();

				case Functions.OSDSetAppDistUnit:
					return SetAppDistanceUnit((DistanceUnits)i1);
				case Functions.OSDSatOp:
					return SatOpOnOff((i1!=0));
				case Functions.OSDVideoInput:
					return SelectVideoInput(i1);
				case Functions.OSDVideoInputToggle:
					return ToggleVideoInput();

				//Function combos
				case Functions.OSDDistMainReverse:
					if(m_HasDistanceInversion)
						return SetDistMainDirection(i1 != 0);
					else
						return ReturnCodes.OSDInstr_not_supported;
				case Functions.OSDDistMainToggleDir:
					if(m_HasDistanceInversion)
						return ToggleDistMainDirection();
					else
						return ReturnCodes.OSDInstr_not_supported;

				case Functions.OSDControlKeyboard:
					return OSDKeyboardControl();

				case Functions.TestFunction1:
					return Test1();
				case Functions.TestFunction2:
					return Test2();

				default:
					return ReturnCodes.OSDInstr_not_supported;
			}
		}

		internal override ReturnCodes CheckValue_Instance(Values valueID)
		{
			switch (valueID)
			{
				case Values.DistanceMain:					//DistMain
				case Values.Inclination:					//Inclination (not cylparams old!)
					return ReturnCodes.NoError;
				case Values.DistanceSat:					//DistLat
					return (m_HasLatDistance) ? ReturnCodes.NoError: ReturnCodes.OSDInstr_not_supported;
				default:
					return ReturnCodes.OSDInstr_not_supported;
			}
		}

		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			switch (valueID)
			{
				case Values.DistanceMain:					//DistMain
					return ReturnCodes.NoError;
				case Values.DistanceSat:					//DistLat
					return (m_HasLatDistance) ? ReturnCodes.NoError: ReturnCodes.OSDInstr_not_supported;
				default:
					return ReturnCodes.OSDInstr_not_supported;
			}
		}

		/// <summary>
		/// The connection flag is read under the same lock that the receive handler uses, so the
		/// value and its validity are taken together. Unknown IDs return -999999 with IsValid
		/// false.
		/// </summary>
		internal override double GetValue_Instance(Values valueID, out bool IsValid)
		{
			double ret;
			lock(m_locker)
			{
				IsValid = m_ConnectionFlag;
				switch (valueID)
				{
					case Values.DistanceMain:					//DistMain
						ret = m_valDistanceMain;
						break;
					case Values.DistanceSat:					//DistLat
						ret = m_valDistanceSat;
						break;
					case Values.Inclination:					//Inclination (not cylparams old!)
						ret = m_valInclination;
						break;

					default:
						ret = -999999.0;
						IsValid = false;
						break;
				}
			}
			return ret;
		}

		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			return MeasuringUnits.NONE_defined_in_NOT_used;
		}

		internal override ReturnCodes SetValue_Instance(Values valueID, double value)
		{
			switch (valueID)
			{
				case Values.DistanceMain:					//DistMain
					return SetDistance(value,false);
				case Values.DistanceSat:					//DistLat
					return SetDistance(value,true);

				default:
					return ReturnCodes.OSDInstr_not_supported;
			}
		}

		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			ObjectTableEntry obj = new ObjectTableEntry(objectID);
			switch (objectID)
			{
				case OSDObjects.ScreenAdmin:
					obj.Supported		= true;
					obj.CanToggle		= true;
					obj.CanOnOff		= true;
					obj.CanPosition		= false;
					obj.CanToggleContent= false;
					obj.CanFormat		= false;
					break;
				case OSDObjects.DateTimeDate:
				case OSDObjects.InclinationDrivenTrackDist:
				case OSDObjects.ClockTimeSingle:
					obj.Supported		= true;
					obj.CanToggle		= true;
					obj.CanOnOff		= true;
					obj.CanPosition		= true;
					obj.CanToggleContent= false;
					obj.CanFormat		= false;
					break;
				case OSDObjects.DistMain:
					obj.Supported		= true;
					obj.CanToggle		= true;
					obj.CanOnOff		= true;
					obj.CanPosition		= true;
					obj.CanToggleContent= false;
					obj.CanFormat		= false;
					break;
				case OSDObjects.DistSat:
					if(m_HasLatDistance)
					{
						obj.Supported		= true;
						obj.CanToggle		= true;
						obj.CanOnOff		= true;
						obj.CanPosition		= true;
						obj.CanToggleContent= false;
						obj.CanFormat		= false;
					}
					break;
				case OSDObjects.CurrDistance:
					if(m_bCurrentDistanceCounterOnly)
					{
						obj.Supported		= true;
						obj.CanToggle		= true;
						obj.CanOnOff		= false;
						obj.CanPosition		= false;
						obj.CanToggleContent= false;
						obj.CanFormat		= false;
					}
					break;
				case OSDObjects.ViewDirection:
					if(m_HasViewDirection)
					{
						obj.Supported		= true;
						obj.CanToggle		= true;
						obj.CanOnOff		= true;
						obj.CanPosition		= true;
						obj.CanToggleContent= false;
						obj.CanFormat		= false;
					}
					break;
				case OSDObjects.AnalogInputs2:
					if(m_HasAnalog2)
					{
						obj.Supported		= true;
						obj.CanToggle		= true;
						obj.CanOnOff		= true;
						obj.CanPosition		= true;
						obj.CanToggleContent= false;
						obj.CanFormat		= false;
					}
					break;
				case OSDObjects.AnalogInputs3:
					if(m_HasAnalog3)
					{
						obj.Supported		= true;
						obj.CanToggle		= true;
						obj.CanOnOff		= true;
						obj.CanPosition		= true;
						obj.CanToggleContent= false;
						obj.CanFormat		= false;
					}
					break;
				case OSDObjects.AnalogInputs4:
					if(m_HasAnalog4)
					{
						obj.Supported		= true;
						obj.CanToggle		= true;
						obj.CanOnOff		= true;
						obj.CanPosition		= true;
						obj.CanToggleContent= false;
						obj.CanFormat		= false;
					}
					break;

				case OSDObjects.DateTimeTime:
				case OSDObjects.ClockTimeDouble:
				case OSDObjects.CounterVideo:
				case OSDObjects.CounterVideoTitle:
				case OSDObjects.VerticalVelocity:
				case OSDObjects.AveragedAsc:
				case OSDObjects.AveragedAscTitle:
				case OSDObjects.Version:
				default:
					break;
			}
			return obj;
		}

		internal override int QueryFeature_Instance(Functions functionID, int i1)
		{
			switch (functionID)
			{
				case Functions.QueryOSDScreenWidth:
					return m_ScreenWidth;
				case Functions.QueryOSDScreenHeight:
					return cScreenHeight;
				case Functions.QueryOSDConfigureOnObjectFeature:
					return 1;

				//Function combos
				case Functions.OSDDistMainReverse:
					return (m_InvertDistMainDirection) ? 1 : 0;
				default:
					return 0;
			}
		}

		internal override string GetDeviceID()
		{
			return m_VersionInfo;
		}

		//Disable OSD forever, ececuted at init, and re-activated by any command
		private ReturnCodes DEInit()
		{
			//Disable Window 5
			byte[] data = {STX,(byte)('4'),0x9A,0x80,ETX,0,0,0,0,EOT};	//Attributes in disabled window 5
			AddBCC(ref data);
			// Most command frames are queued with the ACK timeout only and with their own command
			// byte as the expected reply.
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send

			//Cursor off
			CursorOff();

			//Get Device ID
			ReadDeviceID();

			return ReturnCodes.NoError;
		}

		//Threshold based reset (with no C3C0 for setting the area)
		private ReturnCodes DEReset()
		{
			byte[] data = {STX,(byte)('1'),0xE3,0xE3,ETX,0,0,0,0,EOT};	//Reset
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send
			return ReturnCodes.NoError;
		}

		private ReturnCodes CursorOff()
		{
			byte[] data = {STX,(byte)('5'),0x80,0x80,ETX,0,0,0,0,EOT};	//Cursor off
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send
			return ReturnCodes.NoError;
		}

		//Show identification in first line of screen
		private ReturnCodes ShowIDText()
		{
			ClearScreen();
			WriteTextXY(1,2,0,m_VersionInfo,false);	//Write Text
			return ReturnCodes.NoError;
		}

		//Set Attributes for a line
		private ReturnCodes SetAttribInLine(byte line, bool forceSet)
		{
			//Set attribute in current line, this was immediately followed by plain text output ('4')
			if((m_AttribSetLines[line] == false) || (forceSet == true))
			{
				// Line attribute frame: row as 0x80+line, followed by the current line width,
				// background and text attribute bytes. The frame is queued as expecting the '4'
				// response, because plain text output follows it.
				byte[] data = {STX,(byte)('3'),(byte)(0x80+line),(byte)(0x80+m_ScreenWidth),m_AttribBg,m_AttribTxt,(byte)('1'),(byte)('0'),ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('4'),m_TelNo++);	//Send
			}
			return ReturnCodes.NoError;
		}

		//Clear Screen
		private ReturnCodes ClearScreen()
		{
			byte[] data;
			// In ValvaRia 7 or current-distance-only mode, command '6' is sent with 0x80,0x80.
			// Otherwise it is sent with the 0xE3 placeholder address.
			if(m_UseInValvaRia7Mode || m_bCurrentDistanceCounterOnly)
			{
				data = new byte[]{STX,(byte)('6'),0x80,0x80,ETX,0,0,0,0,EOT};	//Delete Windows 0-2
			}
			else
			{
				data = new byte[]{STX,(byte)('6'),0xE3,0xE3,ETX,0,0,0,0,EOT};	//Delete Windows 
			}
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send

			data = new byte[]{STX,(byte)('4'),0x81,0x80,ETX,0,0,0,0,EOT};	//Attributes in activated window 1
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send

			data = new byte[]{STX,(byte)('4'),0x82,0x80,ETX,0,0,0,0,EOT};	//Attributes in activated window 2
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send

			data = new byte[]{STX,(byte)('4'),0x98,0x80,ETX,0,0,0,0,EOT};	//Attributes in disabled window 24
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send

			data = new byte[]{STX,(byte)('4'),0x99,0x80,ETX,0,0,0,0,EOT};	//Attributes in disabled window 25
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,data[1],m_TelNo++);	//Send

			//ValvaRia 7 setup the objects here
			if(m_UseInValvaRia7Mode)
			{
				//ValvaRia7 Objects
				data = new byte[]{STX,(byte)('@'),0x80,0x80,ETX,0,0,0,0,EOT};		//Deactivate Objekt
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('@'),m_TelNo++);

				// The states were not changed by the clear, so each object that was on is sent its
				// on-frame again at its stored position.
				if(m_bStateDistMain == true) ObjectOnOff(OSDObjects.DistMain, true, true);
				if(m_bStateDistLat == true) ObjectOnOff(OSDObjects.DistSat, true, true);
				if(m_bStateDate == true) ObjectOnOff(OSDObjects.DateTimeDate, true, true);
				if(m_bStateTime == true) ObjectOnOff(OSDObjects.ClockTimeSingle, true, true);
			}

			if(m_bCurrentDistanceCounterOnly)
			{
				//swap OFF and ON, to restore the object contents
				bool bRestoreDist	= m_bStateDistMain;
				bool bRestoreSat	= m_bStateDistLat;
				ObjectOnOff(OSDObjects.DistMain, false, true);
				ObjectOnOff(OSDObjects.DistSat, false, true);
				if(bRestoreDist) ObjectOnOff(OSDObjects.DistMain, true, true);
				if(bRestoreSat) ObjectOnOff(OSDObjects.DistSat, true, true);

				//The following code will perform a redraw from "scratch" (not restoring the old text)
				ObjectOnOff(OSDObjects.InclinationDrivenTrackDist, m_bStateInclination, true);
				ObjectOnOff(OSDObjects.DateTimeDate, m_bStateDate, true);
				ObjectOnOff(OSDObjects.ClockTimeSingle, m_bStateTime, true);
			}

			for(int i=0; i<m_AttribSetLines.Length; i++)
				m_AttribSetLines[i] = (m_AttribBg == '1') ? false: true;	//re-activate attribute redefinition!
			return ReturnCodes.NoError;
		}

		//write text line at position
		private ReturnCodes WriteTextXY(int X, int Y, int colormix, String Text, bool ConvertCharset)
		{
			//Skip non visible lines
			if(Y > cScreenHeight)		//NoOp 0
				return ReturnCodes.NoError;

			//Convert Absolute Position to WKI Specific offsets
			X += m_ScreenXOffset;
			Y += cScreenYOffset;

			//first part in line? -> set attribute
			SetAttribInLine((byte)Y, false);

			byte[] data  = {STX,(byte)('4'),(byte)(Y+0x80),(byte)(X+0x80)};
			// The text length is not limited to the screen width. The telegram grows with the
			// string, and so does the checksum sum.
			byte[] text  = m_encoding.GetBytes(Text);
			// The table is applied to bytes already encoded with m_encoding. It maps code-page
			// bytes to font bytes one to one, so it must have all 256 entries. Entries not set by
			// the InitChartable* methods keep whatever Utils.InitChartable put there.
			if(m_UseCharTable)
			{
				//Replace Characters
				for(int i=0; i<text.Length; i++)
					text[i] = m_CharTable[text[i]];	//Table lookup
			}
			byte[] eot   = {ETX,0,0,0,0,EOT};

			byte[] databuffer = new byte[data.Length + text.Length + eot.Length];
			System.Buffer.BlockCopy(data, 0, databuffer, 0			, data.Length);
			System.Buffer.BlockCopy(text, 0, databuffer, data.Length, text.Length);
			System.Buffer.BlockCopy(eot , 0, databuffer, data.Length + text.Length, eot.Length);

			AddBCC(ref databuffer);
			cs.AddTelegramToQueue(databuffer,cTimeoutACK,0,(byte)('4'),m_TelNo++);	//Send
			return ReturnCodes.NoError;
		}

		private ReturnCodes DeleteTextXY(int X, int Y, int Length)
		{
			// Blanks are written with black background 48. The previous background is restored
			// afterwards, so later text keeps its colour. The attribute frame for this line is
			// sent only if the line is not yet marked as set.
			byte	oldAttribBg = m_AttribBg;
			m_AttribBg = 0x30;	//Black background (48)
			WriteTextXY(X, Y, 0, new string(' ', Length), false);
			m_AttribBg = oldAttribBg;
			return ReturnCodes.NoError;
		}

		private ReturnCodes ToggleTextColor()
		{
			// '1' is 49. The two toggle methods switch between 48 and 49 and then force the
			// attribute onto one line so the change shows at once: line 1 here, line 20 in
			// ToggleTextBackColor.
			if(m_AttribTxt == '1')
				m_AttribTxt = 48;	//Black text on white background
			else
				m_AttribTxt = 49;	//White text on black background

			SetAttribInLine(cScreenYOffset + 1, true);
			return ReturnCodes.NoError;
		}

		private ReturnCodes ToggleTextBackColor()
		{
			if(m_AttribBg == '1')
				m_AttribBg = 48;	//Black background
			else
				m_AttribBg = 49;	//White background
			//show color, line 20
			SetAttribInLine(cScreenYOffset + 20, true);
			// Writes a sample word 7 columns from the right edge of line 20, so the new background
			// can be seen.
			WriteTextXY(m_ScreenWidth - 7, 20, 0, "Test", true);
			return ReturnCodes.NoError;
		}

		private ReturnCodes ToggleObjectBackColor()
		{
			byte[] data;
			if(m_AttribObjBg)
			{
				data = new byte[]{STX,(byte)('8'),0x80,0x80,ETX,0,0,0,0,EOT};	//Objekt window bg attrib default
			}
			else
			{
				data = new byte[]{STX,(byte)('8'),0x9A,0xA8,ETX,0,0,0,0,EOT};	//Objekt window bg attrib transparent
			}
			AddBCC(ref data);
			cs.AddTelegramToQueue(data, cTimeoutACK, 0, (byte)('8'), m_TelNo++);

			// The flag is flipped only after the frame is queued. Its first use therefore sends
			// the "transparent" frame.
			m_AttribObjBg = !m_AttribObjBg;
			return ReturnCodes.NoError;
		}

		//Turn individual object on or off, different for each device type
		private ReturnCodes ObjectToggle(OSDObjects obj)
		{
			bool bState;
			switch (obj)
			{
				case OSDObjects.ScreenAdmin:					bState = !m_bStateScreen;	break;
				case OSDObjects.DateTimeDate:					bState = !m_bStateDate;	break;
				case OSDObjects.ClockTimeSingle:				bState = !m_bStateTime;	break;
				case OSDObjects.DistMain:						bState = !m_bStateDistMain;	break;
				case OSDObjects.DistSat:						bState = !m_bStateDistLat;	break;
				// CurrDistance is resolved to whichever distance object m_CurrentDistance selects.
				// Any other value keeps the object and sends it the "off" state.
				case OSDObjects.CurrDistance:					//Special, depends on arbitration value
					bState = false;
					if(m_CurrentDistance == Values.DistanceMain)
					{
						obj = OSDObjects.DistMain;
						bState = !m_bStateDistMain;
					}
					else if(m_CurrentDistance == Values.DistanceSat)
					{
						obj = OSDObjects.DistSat;
						bState = !m_bStateDistLat;
					}
					break;
				case OSDObjects.InclinationDrivenTrackDist:		bState = !m_bStateInclination;break;
				case OSDObjects.ViewDirection:					bState = !m_bStateViewDirection;break;
				case OSDObjects.AnalogInputs2:					bState = !m_bStateAnalog2;break;
				case OSDObjects.AnalogInputs3:					bState = !m_bStateAnalog3;break;
				case OSDObjects.AnalogInputs4:					bState = !m_bStateAnalog4;break;

				default:										bState = false; break;
			}
			return ObjectOnOff(obj, bState, false);
		}

		//Turn individual object on or off, different for each device type
		private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState, bool recursive)
		{
			byte[] data;
			byte x=0, y=0, cmd=0;
			switch (obj)
			{
				case OSDObjects.ScreenAdmin:
					if(!bState)
						data = new byte[]{STX,(byte)('7'),0x80,0x80,ETX,0,0,0,0,EOT};	//Objekt always on!
					else
						data = new byte[]{STX,(byte)('7'),0x9A,0xA8,ETX,0,0,0,0,EOT};	//Objekt window bg attrib transparent
					cmd = (byte)('7');
					m_bStateScreen = bState;
					break;
				case OSDObjects.DateTimeDate:
					if(!bState)
						data = new byte[]{STX,(byte)('B'),0x80,0x80,ETX,0,0,0,0,EOT};		//Deactivate Objekt
					else
						data = new byte[]{STX,(byte)('B'),(byte)(0x80+m_DateY),(byte)(0x80+m_DateX),ETX,0,0,0,0,EOT};
					cmd = (byte)('B');
					m_bStateDate = bState;
					break;
				case OSDObjects.ClockTimeSingle:
					if(!bState)
						data = new byte[]{STX,(byte)('@'),0x80,0x80,ETX,0,0,0,0,EOT};		//Deactivate Objekt
					else
						data = new byte[]{STX,(byte)('@'),(byte)(0x80+m_TimeY),(byte)(0x80+m_TimeX),ETX,0,0,0,0,EOT};
					cmd = (byte)('@');
					m_bStateTime = bState;
					break;
				case OSDObjects.DistMain:	//Distance MaIN
					if(!bState)
						data = new byte[]{STX,(byte)('R'),0x80,0x80,ETX,0,0,0,0,EOT};		//Deactivate Objekt
					else
					{
						//Turn of Sat-Distance
						if(m_bCurrentDistanceCounterOnly)
							ObjectOnOff(OSDObjects.DistSat,false,true);

						data = new byte[]{STX,(byte)('R'),(byte)(0x80 + m_DistMainY),(byte)(0x80 + m_DistMainX),ETX,0,0,0,0,EOT};
					}
					cmd = (byte)('R');
					m_bStateDistMain = bState;
					//Save new position
					x = m_DistMainX;
					y = m_DistMainY;
					break;
				case OSDObjects.DistSat:
					if(m_HasLatDistance)
					{
						if(!bState)
							data = new byte[]{STX,(byte)('S'),0x80,0x80,ETX,0,0,0,0,EOT};	//Deactivate Objekt
						else
						{
							//Turn of Main-Distance
							if(m_bCurrentDistanceCounterOnly)
								ObjectOnOff(OSDObjects.DistMain,false,true);

							data = new byte[]{STX,(byte)('S'),(byte)(0x80 + m_DistLatY),(byte)(0x80 + m_DistLatX),ETX,0,0,0,0,EOT};
						}
						cmd = (byte)('S');
						m_bStateDistLat = bState;
						//Save new position
						x = m_DistLatX;
						y = m_DistLatY;
					}
					else
						return ReturnCodes.OSDObject_not_supported;
					break;
				case OSDObjects.InclinationDrivenTrackDist:
					if(!bState)
						data = new byte[]{STX,(byte)('d'),0x80,0x80,ETX,0,0,0,0,EOT};	//Deactivate Objekt
					else
						data = new byte[]{STX,(byte)('d'),(byte)(0x80 + m_InclinationLY),(byte)(0x80 + m_InclinationLX),ETX,0,0,0,0,EOT};
					cmd = (byte)('d');
					m_bStateInclination = bState;
					//Save new position
					x = m_InclinationLX;
					y = m_InclinationLY;
					break;
				case OSDObjects.ViewDirection:
					if(m_HasViewDirection)
					{
						if(!bState)
							data = new byte[]{STX,(byte)('S'),0x80,0x80,ETX,0,0,0,0,EOT};	//Deactivate Objekt
						else
							data = new byte[]{STX,(byte)('S'),(byte)(0x80 + m_ViewdirectionY),(byte)(0x80 + m_ViewdirectionX),ETX,0,0,0,0,EOT};
						cmd = (byte)('S');
						m_bStateViewDirection = bState;
						//Save new position
						x = m_InclinationLX;
						y = m_InclinationLY;
					}
					else
						return ReturnCodes.OSDObject_not_supported;
					break;
				case OSDObjects.AnalogInputs2:
					if(m_HasAnalog2)
					{
						if(!bState)
							data = new byte[]{STX,(byte)('e'),0x80,0x80,ETX,0,0,0,0,EOT};	//Deactivate Objekt
						else
							data = new byte[]{STX,(byte)('e'),(byte)(0x80 + m_Analog2Y),(byte)(0x80 + m_Analog2X),ETX,0,0,0,0,EOT};
						cmd = (byte)('e');
						m_bStateAnalog2 = bState;
						//Save new position
						x = m_Analog2X;
						y = m_Analog2Y;
					}
					else
						return ReturnCodes.OSDObject_not_supported;
					break;
				case OSDObjects.AnalogInputs3:
					if(m_HasAnalog3)
					{
						if(!bState)
							data = new byte[]{STX,(byte)('f'),0x80,0x80,ETX,0,0,0,0,EOT};	//Deactivate Objekt
						else
							data = new byte[]{STX,(byte)('f'),(byte)(0x80 + m_Analog3Y),(byte)(0x80 + m_Analog3X),ETX,0,0,0,0,EOT};
						cmd = (byte)('f');
						m_bStateAnalog3 = bState;
						//Save new position
						x = m_Analog3X;
						y = m_Analog3Y;
					}
					else
						return ReturnCodes.OSDObject_not_supported;
					break;
				case OSDObjects.AnalogInputs4:
					if(m_HasAnalog4)
					{
						if(!bState)
							data = new byte[]{STX,(byte)('g'),0x80,0x80,ETX,0,0,0,0,EOT};	//Deactivate Objekt
						else
							data = new byte[]{STX,(byte)('g'),(byte)(0x80 + m_Analog4Y),(byte)(0x80 + m_Analog4X),ETX,0,0,0,0,EOT};
						cmd = (byte)('g');
						m_bStateAnalog4 = bState;
						//Save new position
						x = m_Analog4X;
						y = m_Analog4Y;
					}
					else
						return ReturnCodes.OSDObject_not_supported;
					break;
				//Unsupported
				default:
					// A one-byte placeholder. cmd stays 0, so it is never sent and the method
					// returns OSDObject_not_supported.
					data = new byte[1];
					cmd = 0;
					break;
			}

			if(cmd != 0)
			{
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,cmd,m_TelNo++);	//Send

				//Erase old text position
				if((m_bOverwriteObjects) && (x!=0) && (!bState))
					DeleteTextXY(x,y,m_ScreenWidth-x);

				if(m_Logging)
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "ObjectOnOff",
						(bState? "Object on: " : "Object off: ") + obj.ToString() + ((bState) ? ", X="+(data[3]-0x80).ToString()+", Y="+(data[2]-0x80).ToString() : ""));
				return ReturnCodes.NoError;
			}
			return ReturnCodes.OSDObject_not_supported;
		}

		//Set Object Position
		private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
		{
			byte[] data;
			byte cmd=0;
			X += m_ScreenXOffset;
			Y += cScreenYOffset;
			if(X<0)
				X=0;
			if(Y<0)
				Y=0;
			switch (obj)
			{
				case OSDObjects.DateTimeDate:
					cmd = (byte)('B');
					m_DateX = (byte)X;
					m_DateY = (byte)Y;
					break;
				case OSDObjects.ClockTimeSingle:
					cmd = (byte)('@');
					m_TimeX = (byte)X;
					m_TimeY = (byte)Y;
					break;
				case OSDObjects.DistMain:	//Distance Main cmd=R
					cmd = (byte)('R');
					m_DistMainX = (byte)X;
					m_DistMainY = (byte)Y;
					break;
				case OSDObjects.DistSat:
					if(m_HasLatDistance)
					{
						cmd = (byte)('S');
						m_DistLatX = (byte)X;
						m_DistLatY = (byte)Y;
					}
					break;
				case OSDObjects.InclinationDrivenTrackDist:
					cmd = (byte)('d');
					m_InclinationLX = (byte)X;
					m_InclinationLY = (byte)Y;
					break;
				case OSDObjects.ViewDirection:
					if(m_HasViewDirection)
					{
						// The view direction object shares command 'e' with analog input 2 here.
						cmd = (byte)('e');
						m_ViewdirectionX = (byte)X;
						m_ViewdirectionY = (byte)Y;
					}
					break;
				case OSDObjects.AnalogInputs2:
					if(m_HasAnalog2)
					{
						cmd = (byte)('e');
						m_Analog2X = (byte)X;
						m_Analog2Y = (byte)Y;
					}
					break;
				case OSDObjects.AnalogInputs3:
					if(m_HasAnalog3)
					{
						cmd = (byte)('f');
						m_Analog3X = (byte)X;
						m_Analog3Y = (byte)Y;
					}
					break;
				case OSDObjects.AnalogInputs4:
					if(m_HasAnalog4)
					{
						cmd = (byte)('g');
						m_Analog4X = (byte)X;
						m_Analog4Y = (byte)Y;
					}
					break;
				//Unsupported
			}
			if(cmd != 0)
			{
				data = new byte[]{STX,cmd,(byte)(0x80+Y),(byte)(0x80 + X),ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,cmd,m_TelNo++);	//Send
				if(m_Logging)
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "ObjectSetPos",
						"Object pos: " + obj.ToString() + ", X=" + X.ToString() + ", Y=" + Y.ToString());
				return ReturnCodes.NoError;
			}
			return ReturnCodes.OSDObject_not_supported;
		}

		//Set Distance into WKI
		private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
		{
			if(isSatDistance && !m_HasLatDistance)
				return ReturnCodes.OSDInstr_not_supported;

			// Converts the application unit into the device unit before formatting. The display
			// rounds to one or two decimals. Example: 12.345 with two places gives "12.35" in
			// invariant culture.
			AdjustDistanceFromAppUnit(ref newDistance);

			//convert number to string
			String sDist;
			if(m_bOneDistDecimalPlace)
				sDist = newDistance.ToString("0.0");
			else
				sDist = newDistance.ToString("0.00");
			// ToString uses the current culture's separator. Both possible separators are
			// normalised to the configured one, so the device sees the same format whatever the
			// Windows locale is.
			if(m_bDecSeparatorIsDot)
				sDist = sDist.Replace(',', '.');
			else
				sDist = sDist.Replace('.', ',');

			// 'R' addresses main distance and 'S' lateral distance. 0xE3,0xE3 is the placeholder
			// address used by commands that have no position. The frame is queued as expecting the
			// '4' response.
			byte[] dstbuf = {STX,(byte)(isSatDistance ? 'S':'R'),(byte)0xE3,(byte)0xE3};	//Address Distance
			byte[] eot = {ETX,0,0,0,0,EOT};
			byte[] data = Utils.ToByteArray(dstbuf, sDist , eot, m_encoding);

			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('4'),m_TelNo++);	//Send


			return ReturnCodes.NoError;
		}

		//Enable/Disable Sat Operationmode for video input
		private ReturnCodes SatOpOnOff(bool isOn)
		{
			// Satellite mode on selects input 1 and off selects input 0. Nothing is sent unless
			// both features are enabled.
			if(m_bChVideoInputInSatOP && m_Has2VideoInputs)
			{
				if(isOn)
					SelectVideoInput(1);
				else
					SelectVideoInput(0);
			}
			return ReturnCodes.NoError;
		}

		//manipulate videocounter
		private ReturnCodes SetVideoCounter(double seconds)
		{
			//will skip this for now, because no real use-case exists with problem.
			return ReturnCodes.NoError;
		}

		//Set date and time in the clock
		private ReturnCodes SetDateAndTime()
		{
			//get current time and date
			DateTime dt = DateTime.Now;

			// Fixed 8-character template "  :  :  ". The digits go in at indices 4-5, 7-8 and
			// 10-11, and the colons at 6 and 9 stay in place. Example: 9:05:03 becomes "09:05:03".
			// The date frame below uses the same layout with day, month and a two-digit year (Year
			// % 100).
			byte[] data  = {STX,(byte)('@'),0xE3,0xE3,0x20,0x20,0x3A,0x20,0x20,0x3A,0x20,0x20,ETX,0,0,0,0,EOT};
			byte[] bv;
			bv = m_encoding.GetBytes(dt.Hour.ToString("00"));	//..........get date from system and convert to string, for example 01  
			data[4]  = bv[0];
			data[5]  = bv[1];

			bv = m_encoding.GetBytes(dt.Minute.ToString("00"));	//..........get date from system and convert to string, for example 01  
			data[7]  = bv[0];
			data[8]  = bv[1];

			bv = m_encoding.GetBytes(dt.Second.ToString("00"));	//..........get date from system and convert to string, for example 01  
			data[10]  = bv[0];
			data[11]  = bv[1];

			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,0x40,m_TelNo++);	//Send @

			data  = new byte[]{STX,(byte)('B'),0xE3,0xE3,0x20,0x20,0x3A,0x20,0x20,0x3A,0x20,0x20,ETX,0,0,0,0,EOT};
			bv = m_encoding.GetBytes(dt.Day.ToString("00"));	//..........get date from system and convert to string, for example 01  
			data[4]  = bv[0];
			data[5]  = bv[1];

			bv = m_encoding.GetBytes(dt.Month.ToString("00"));	//..........get date from system and convert to string, for example 01  
			data[7]  = bv[0];
			data[8]  = bv[1];

			bv = m_encoding.GetBytes((dt.Year % 100).ToString("00"));	//..........get date from system and convert to string, for example 01  
			data[10]  = bv[0];
			data[11]  = bv[1];

			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,0x42,m_TelNo++);	//Send B

			return ReturnCodes.NoError;
		}

		//Select Active input port
		private ReturnCodes SelectVideoInput(int InpNo)
		{
			byte[] data  = {STX,(byte)('x'),0xE3,0xE3,0,ETX,0,0,0,0,EOT};
			// Any number other than 1 is sent as '0', but m_ActiveVideoInput stores the number
			// exactly as given. ToggleVideoInput treats everything except 0 as "input 1 active".
			data[4]  = (InpNo==1) ? (byte)('1') : (byte)('0');
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,0x78,m_TelNo++);	//Send x

			m_ActiveVideoInput = InpNo;
			return ReturnCodes.NoError;
		}

		private ReturnCodes ToggleVideoInput()
		{
			if(m_ActiveVideoInput == 0)
				return SelectVideoInput(1);
			else
				return SelectVideoInput(0);
		}

		//Set Distance Main Direction into WKI
		private ReturnCodes SetDistMainDirection(bool reverse)
		{
			byte[] data  = {STX,(byte)('y'),0xE3,0xE3,0,ETX,0,0,0,0,EOT};
			data[4]  = (reverse) ? (byte)('1') : (byte)('0');
			AddBCC(ref data);

			cs.AddTelegramToQueue(data,cTimeoutACK,0,0x78,m_TelNo++);	//Send

			// Only the stored direction is kept locally. QueryFeature_Instance reports it back for
			// OSDDistMainReverse.
			m_InvertDistMainDirection = reverse;

			return ReturnCodes.NoError;
		}

		private ReturnCodes ToggleDistMainDirection()
		{
			return SetDistMainDirection(!m_InvertDistMainDirection);
		}

		//Setup char tranlation table for Slovakian version
		void InitChartableSK()
		{
			m_CharTable[0xB5] = 0xE0;	//Czech+Slovak: A Acute
			m_CharTable[0xAC] = 0xEB;	//Czech+Slovak: e Acute
			m_CharTable[0x9F] = 0xEC;	//Czech+Slovak: E Caron
			m_CharTable[0xD2] = 0xED;	//Czech+Slovak: L Acute
			m_CharTable[0xD4] = 0xEE;	//Czech: l Acute
			m_CharTable[0xD6] = 0xE3;
			m_CharTable[0x91] = 0xEF;	//Czech+Slovak: E Acute
			m_CharTable[0x92] = 0x6C;	//Czech: l Caron
			m_CharTable[0x95] = 0xF2;	//Czech: n Caron
			m_CharTable[0x96] = 0xF3;	//Czech+Slovak: o Acute
			m_CharTable[0xD5] = 0xA5;
			m_CharTable[0xE5] = 0xA4;
			m_CharTable[0xE0] = 0xE5;	//Czech+Slovak: a Acute
			m_CharTable[0xE2] = 0xF4;	//Czech: o Circumflex
			m_CharTable[0xE8] = 0x52;	//Czech: R Caron
			m_CharTable[0xEA] = 0xF6;
			m_CharTable[0xE6] = 0xF7;
			m_CharTable[0xE7] = 0xF8;
			m_CharTable[0x9B] = 0xF9;
			m_CharTable[0x9C] = 0xFA;
			m_CharTable[0xE9] = 0xE7;
			m_CharTable[0xED] = 0xFB;
			m_CharTable[0xEC] = 0xFC;
			m_CharTable[0xA6] = 0xFD;
			m_CharTable[0xA7] = 0xFE;
			m_CharTable[0xB7] = 0x3F;
			m_CharTable[0xFC] = 0xF5;
			m_CharTable[0xDE] = 0x3F;
			m_CharTable[0xD8] = 0x3F;
			m_CharTable[0xFD] = 0x3F;
			m_CharTable[0x85] = 0x3F;
			m_CharTable[0xD3] = 0x3F;
			m_CharTable[0x8F] = 0x3F;
			m_CharTable[0x86] = 0x3F;
			m_CharTable[0xD1] = 0x3F;
			m_CharTable[0xD0] = 0x3F;
			m_CharTable[0xB6] = 0x3F;
			m_CharTable[0xC6] = 0x3F;
			m_CharTable[0xC7] = 0x3F;
			m_CharTable[0xD7] = 0x3F;
			m_CharTable[0xB8] = 0x3F;
			m_CharTable[0xAD] = 0x3F;
			m_CharTable[0xDD] = 0x3F;
			m_CharTable[0xEE] = 0x3F;
			m_CharTable[0x8A] = 0x3F;
			m_CharTable[0x8B] = 0x3F;
			m_CharTable[0xEB] = 0x3F;
			m_CharTable[0xFB] = 0x3F;
		}

		void InitChartablePL()
		{
			m_CharTable[0xA4] = 0xE7;
			m_CharTable[0xA5] = 0xE6;
			m_CharTable[0x8F] = 0xEF;
			m_CharTable[0x86] = 0xEE;
			m_CharTable[0xA8] = 0xE8;
			m_CharTable[0xA9] = 0xE9;
			m_CharTable[0x9D] = 0xE5;
			m_CharTable[0x88] = 0xE4;
			m_CharTable[0xE3] = 0xED;
			m_CharTable[0xE4] = 0xEC;
			m_CharTable[0xE0] = 0xFA;
			m_CharTable[0xA2] = 0xF9;
			m_CharTable[0x97] = 0xE3;
			m_CharTable[0x98] = 0xE2;
			m_CharTable[0x8D] = 0xEB;
			m_CharTable[0xAB] = 0xEA;
			m_CharTable[0xBD] = 0xE1;
			m_CharTable[0xBE] = 0xE0;
		}

		void InitChartableSP()
		{
			m_CharTable[0xB5] = 0xE0;
			m_CharTable[0x87] = 0x87;
			m_CharTable[0xD6] = 0xE3;
			m_CharTable[0xE0] = 0xE5;
			m_CharTable[0xE9] = 0xE7;
			m_CharTable[0xAD] = 0xAD;
			m_CharTable[0xA8] = 0xA8;
		}

		void InitChartableRU()
		{
			m_CharTable[0x80] = 0x41;	//A
			m_CharTable[0xA0] = 0x61;	//a
			m_CharTable[0x81] = 0x42;	//B
			m_CharTable[0xA1] = 0x62;	//b
			m_CharTable[0x82] = 0x57;	//W
			m_CharTable[0xA2] = 0x77;	//w
			m_CharTable[0x83] = 0x47;	//G
			m_CharTable[0xA3] = 0x67;	//g
			m_CharTable[0x84] = 0x44;	//D
			m_CharTable[0xA4] = 0x64;	//d
			m_CharTable[0xF1] = 0x89;
			m_CharTable[0xF0] = 0x3F;
			m_CharTable[0x85] = 0x45;	//E
			m_CharTable[0xA5] = 0x65;	//e
			m_CharTable[0x86] = 0x3F;
			m_CharTable[0xA6] = 0x76;	//v
			m_CharTable[0x87] = 0x5A;	//Z
			m_CharTable[0xA7] = 0x7A;	//z
			m_CharTable[0x88] = 0x3F;
			m_CharTable[0xA8] = 0x69;	//i
			m_CharTable[0x89] = 0x4A;	//J
			m_CharTable[0xA9] = 0x6A;	//j
			m_CharTable[0x8A] = 0x4B;	//K
			m_CharTable[0xAA] = 0x6B;	//k
			m_CharTable[0x8B] = 0x4C;	//L
			m_CharTable[0xAB] = 0x6C;	//l
			m_CharTable[0x8C] = 0x4D;	//M
			m_CharTable[0xAC] = 0x6D;	//m
			m_CharTable[0x8D] = 0x3F;
			m_CharTable[0xAD] = 0x6E;	//n
			m_CharTable[0x8E] = 0x4F;	//O
			m_CharTable[0xAE] = 0x6F;	//o
			m_CharTable[0x8F] = 0x50;	//P
			m_CharTable[0xAF] = 0x70;	//p
			m_CharTable[0xE0] = 0x72;	//r
			m_CharTable[0x90] = 0x3F;
			m_CharTable[0xE1] = 0x73;	//s
			m_CharTable[0x91] = 0x3F;
			m_CharTable[0xE2] = 0x74;	//t
			m_CharTable[0x92] = 0x54;	//T
			m_CharTable[0xE3] = 0x75;	//u
			m_CharTable[0x93] = 0x3F;
			m_CharTable[0x94] = 0x66;	//f
			m_CharTable[0xE4] = 0x66;	//f
			m_CharTable[0x95] = 0x48;	//H
			m_CharTable[0xE5] = 0x68;	//h
			m_CharTable[0x96] = 0x43;	//C
			m_CharTable[0xE6] = 0x63;	//c
			m_CharTable[0xE7] = 0x3F;
			m_CharTable[0x97] = 0x3F;
			m_CharTable[0xE8] = 0x3F;
			m_CharTable[0x98] = 0x3F;
			m_CharTable[0xE9] = 0x3F;
			m_CharTable[0x99] = 0x3F;
			m_CharTable[0x9A] = 0x59;	//Y
			m_CharTable[0xEA] = 0x79;	//y
			m_CharTable[0x9B] = 0x3F;
			m_CharTable[0xEB] = 0xD0;
			m_CharTable[0x9C] = 0x58;	//X
			m_CharTable[0xEC] = 0x78;	//x
			m_CharTable[0xED] = 0x3F;
			m_CharTable[0x9D] = 0x3F;
			m_CharTable[0xEE] = 0x3F;
			m_CharTable[0x9E] = 0x3F;
			m_CharTable[0xEF] = 0x71;	//q
			m_CharTable[0x9F] = 0x51;	//Q
		}

		void InitChartableIT()
		{
			m_CharTable[0xB7] = 0x3F;
			m_CharTable[0xD4] = 0x3F;
			m_CharTable[0xDE] = 0x3F;
			m_CharTable[0xD6] = 0x3F;
			m_CharTable[0xA1] = 0x3F;
			m_CharTable[0xD8] = 0x3F;
			m_CharTable[0xE3] = 0x3F;
			m_CharTable[0xE0] = 0x3F;
			m_CharTable[0xEB] = 0x3F;
			m_CharTable[0xE9] = 0x3F;
		}

		void InitChartableITsp()
		{
			m_CharTable[0xB7] = 0xE1;
			m_CharTable[0xD4] = 0xE2;
			m_CharTable[0xDE] = 0xE8;
			m_CharTable[0xD6] = 0xE3;
			m_CharTable[0xD8] = 0xE4;
			m_CharTable[0xE3] = 0xE6;
			m_CharTable[0xE0] = 0xE5;
			m_CharTable[0xEB] = 0xEA;
			m_CharTable[0xE9] = 0xE7;
		}

		void InitChartableFR()
		{
			m_CharTable[0xB7] = 0x3F;
			m_CharTable[0xB6] = 0x3F;
			m_CharTable[0x92] = 0x3F;
			m_CharTable[0x91] = 0x3F;
			m_CharTable[0xD4] = 0x3F;
			m_CharTable[0xD2] = 0x3F;
			m_CharTable[0xD3] = 0x3F;
			m_CharTable[0xD7] = 0x3F;
			m_CharTable[0xD8] = 0x3F;
			m_CharTable[0xE2] = 0x3F;
			m_CharTable[0xEB] = 0x3F;
			m_CharTable[0xEA] = 0x3F;
			m_CharTable[0x59] = 0x3F;
			m_CharTable[0x98] = 0x3F;
			m_CharTable[0xAF] = 0x3F;
			m_CharTable[0xAE] = 0x3F;
		}

		void InitChartableFRsp()
		{
			m_CharTable[0xB7] = 0xE1;
			m_CharTable[0xB6] = 0x3F;
			m_CharTable[0x92] = 0x3F;
			m_CharTable[0x91] = 0x3F;
			m_CharTable[0xD4] = 0xE2;
			m_CharTable[0xD2] = 0x3F;
			m_CharTable[0xD3] = 0x3F;
			m_CharTable[0xD7] = 0x3F;
			m_CharTable[0xD8] = 0xE4;
			m_CharTable[0xE2] = 0x3F;
			m_CharTable[0xEB] = 0xEA;
			m_CharTable[0xEA] = 0x3F;
			m_CharTable[0x59] = 0x3F;
			m_CharTable[0x98] = 0x3F;
			m_CharTable[0xAF] = 0x3F;
			m_CharTable[0xAE] = 0x3F;
		}

		//Setup char tranlation table for Greek-Codepage 737!
		void InitChartableGR()
		{
			m_CharTable[0x80] = 0x41;	//Latin capital letter A = Greek capital letter Alpha
			m_CharTable[0x98] = 0x61;	//Latin small letter a = Greek small letter Alpha
			m_CharTable[0x81] = 0x42;	//Latin capital letter B = Greek capital letter Beta
			m_CharTable[0x99] = 0x62;	//Latin small letter b = Greek small letter Beta
			m_CharTable[0x82] = 0x43;	//Latin capital letter C = Greek capital letter Gamma
			m_CharTable[0x9A] = 0x63;	//Latin small letter c = Greek small letter Gamma
			m_CharTable[0x83] = 0x44;	//Latin capital letter D = Greek capital letter Delta
			m_CharTable[0x9B] = 0x64;	//Latin small letter d = Greek small letter Delta
			m_CharTable[0x84] = 0x45;	//Latin capital letter E = Greek capital letter Epsilon
			m_CharTable[0x9C] = 0x65;	//Latin small letter e = Greek small letter Epsilon
			m_CharTable[0x85] = 0x46;	//Latin capital letter F = Greek capital letter Zeta
			m_CharTable[0x9D] = 0x66;	//Latin small letter f = Greek small letter Zeta
			m_CharTable[0x86] = 0x47;	//Latin capital letter G = Greek capital letter Eta
			m_CharTable[0x9E] = 0x67;	//Latin small letter g = Greek small letter Eta
			m_CharTable[0x87] = 0x48;	//Latin capital letter H = Greek capital letter Theta
			m_CharTable[0x9F] = 0x68;	//Latin small letter h = Greek small letter Theta
			m_CharTable[0x88] = 0x49;	//Latin capital letter I = Greek capital letter Iota
			m_CharTable[0xA0] = 0x69;	//Latin small letter i = Greek small letter Iota
			m_CharTable[0x89] = 0x4A;	//Latin capital letter J = Greek capital letter Kappa
			m_CharTable[0xA1] = 0x6A;	//Latin small letter j = Greek small letter Kappa
			m_CharTable[0x8A] = 0x4B;	//Latin capital letter K = Greek capital letter Lambda
			m_CharTable[0xA2] = 0x6B;	//Latin small letter k = Greek small letter Lambda
			m_CharTable[0x8B] = 0x4C;	//Latin capital letter L = Greek capital letter Mu
			m_CharTable[0xA3] = 0x6C;	//Latin small letter l = Greek small letter Mu
			m_CharTable[0x8C] = 0x4D;	//Latin capital letter M = Greek capital letter Nu
			m_CharTable[0xA4] = 0x6D;	//Latin small letter m = Greek small letter Nu
			m_CharTable[0x8D] = 0x4E;	//Latin capital letter N = Greek capital letter Xi
			m_CharTable[0xA5] = 0x6E;	//Latin small letter n = Greek small letter Xi
			m_CharTable[0x8E] = 0x4F;	//Latin capital letter O = Greek capital letter Omicron
			m_CharTable[0xA6] = 0x6F;	//Latin small letter o = Greek small letter Omicron
			m_CharTable[0x8F] = 0x50;	//Latin capital letter P = Greek capital letter Pi
			m_CharTable[0xA7] = 0x70;	//Latin small letter p = Greek small letter Pi
			m_CharTable[0x90] = 0x51;	//Latin capital letter Q = Greek capital letter Rho
			m_CharTable[0xA8] = 0x71;	//Latin small letter q = Greek small letter Rho
			m_CharTable[0x91] = 0x53;	//Latin capital letter S = Greek capital letter Sigma
			m_CharTable[0xA9] = 0x73;	//Latin small letter s = Greek small letter Sigma
			m_CharTable[0x92] = 0x54;	//Latin capital letter T = Greek capital letter Tau
			m_CharTable[0xAB] = 0x74;	//Latin small letter t = Greek small letter Tau
			m_CharTable[0x93] = 0x55;	//Latin capital letter U = Greek capital letter Upsilon
			m_CharTable[0xAC] = 0x75;	//Latin small letter u = Greek small letter Upsilon
			m_CharTable[0x94] = 0x56;
			m_CharTable[0xAD] = 0x76;
			m_CharTable[0x95] = 0x57;
			m_CharTable[0xAE] = 0x77;
			m_CharTable[0x96] = 0x58;
			m_CharTable[0xAF] = 0x78;
			m_CharTable[0x97] = 0x59;
			m_CharTable[0xE0] = 0x79;
			m_CharTable[0xAA] = 0x72;
			m_CharTable[0xE0] = 0x79;
			m_CharTable[0xE1] = 0x5C;
			m_CharTable[0xE2] = 0x5D;
			m_CharTable[0xE3] = 0x5E;
			m_CharTable[0xE4] = 0x7A;
			m_CharTable[0xE5] = 0x5F;
			m_CharTable[0xE6] = 0x7C;
			m_CharTable[0xE7] = 0x7D;
			m_CharTable[0xE8] = 0x3F;
			m_CharTable[0xE9] = 0x7E;
			m_CharTable[0xEA] = 0x41;
			m_CharTable[0xEB] = 0x45;
			m_CharTable[0xEC] = 0x47;
			m_CharTable[0xED] = 0x49;
			m_CharTable[0xEE] = 0x4F;
			m_CharTable[0xEF] = 0x55;

			m_CharTable[0x41] = 0x41;
			m_CharTable[0x42] = 0x42;
			m_CharTable[0x43] = 0xE1;
			m_CharTable[0x44] = 0xB2;
			m_CharTable[0x45] = 0x45;
			m_CharTable[0x46] = 0xE3;
			m_CharTable[0x47] = 0xB3;
			m_CharTable[0x48] = 0x47;
			m_CharTable[0x49] = 0x49;
			m_CharTable[0x4A] = 0xB5;
			m_CharTable[0x4B] = 0x4A;
			m_CharTable[0x4C] = 0xB6;
			m_CharTable[0x4D] = 0x4C;
			m_CharTable[0x4E] = 0x4D;
			m_CharTable[0x4F] = 0x4F;
			m_CharTable[0x50] = 0x51;
			m_CharTable[0x51] = 0xB0;
			m_CharTable[0x52] = 0xE4;
			m_CharTable[0x53] = 0xE0;
			m_CharTable[0x54] = 0x54;
			m_CharTable[0x55] = 0xE8;
			m_CharTable[0x56] = 0xB7;
			m_CharTable[0x57] = 0xB1;
			m_CharTable[0x58] = 0x57;
			m_CharTable[0x59] = 0x55;
			m_CharTable[0x5A] = 0x46;
			m_CharTable[0x61] = 0xEA;
			m_CharTable[0x62] = 0xBF;
			m_CharTable[0x63] = 0xFC;
			m_CharTable[0x64] = 0xE5;
			m_CharTable[0x65] = 0xE9;
			m_CharTable[0x66] = 0xE2;
			m_CharTable[0x67] = 0xB9;
			m_CharTable[0x68] = 0xE7;
			m_CharTable[0x69] = 0xFE;
			m_CharTable[0x6A] = 0xBA;
			m_CharTable[0x6B] = 0x6A;
			m_CharTable[0x6C] = 0xBB;
			m_CharTable[0x6D] = 0xE6;
			m_CharTable[0x6E] = 0x8A;
			m_CharTable[0x6F] = 0x6F;
			m_CharTable[0x70] = 0xEE;
			m_CharTable[0x71] = 0xB8;
			m_CharTable[0x72] = 0xBC;
			m_CharTable[0x73] = 0xEC;
			m_CharTable[0x74] = 0xEB;
			m_CharTable[0x75] = 0xFD;
			m_CharTable[0x76] = 0x6D;
			m_CharTable[0x77] = 0x79;
			m_CharTable[0x78] = 0x85;
			m_CharTable[0x79] = 0x7F;
			m_CharTable[0x7A] = 0xFB;
			m_CharTable[0x5B] = 0xF4;
			m_CharTable[0x5C] = 0xF3;
			m_CharTable[0x5D] = 0xF6;
			m_CharTable[0x5E] = 0xF8;
			m_CharTable[0x5F] = 0xFA;
			m_CharTable[0x7B] = 0xF5;
			m_CharTable[0x7C] = 0xEF;
			m_CharTable[0x7D] = 0xF7;
			m_CharTable[0x7E] = 0xF9;
			m_CharTable[0x7F] = 0x2E;
		}

		void InitChartableDK()
		{
			m_CharTable[0x92] = 0x3F;
			m_CharTable[0x91] = 0x3F;
			m_CharTable[0x9D] = 0x3F;
			m_CharTable[0x9B] = 0x3F;
		}

		//Request device ID
		private ReturnCodes ReadDeviceID()
		{
			// Frames with a data byte keep one extra byte between the address and ETX; AddBCC
			// still finds the checksum slots from the end.
			byte[] data = {STX, (byte)('!'),0xE3,0xE3,0,ETX,0,0,0,0,EOT};	//Version String
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('4'),m_TelNo++);	//Send
			return ReturnCodes.NoError;
		}


		//Some Onscreendisplay tests, envoked by button in Testform
		private ReturnCodes Test1()
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "Test", "send key F5");

			// Sends the key code "03", the same code that SendSpecialKeyToOSD uses for F5.
			byte[] data  = {STX,(byte)('w'),(byte)0xE3,(byte)0xE3, 0x30, 0x33, ETX,0,0,0,0,EOT};	//0-9
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,0x7C,m_TelNo++);	//Send
			return ReturnCodes.NoError;
		}

		private ReturnCodes Test2()
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "Test", "send restart command");

			byte[] data  = {STX,(byte)('1'),(byte)0xE3,(byte)0xE3, ETX,0,0,0,0,EOT};	//Reset
			AddBCC(ref data);
			cs.AddTelegramToQueue(data,cTimeoutACK,0,0x7C,m_TelNo++);	//Send
			return ReturnCodes.NoError;
		}


		//Send ASCII character as key code
		public void SendASCIIKeyToOSD(byte ch)
		{
			// 0xFF marks an unused code pair. "second" is a modifier code that is sent before the
			// key. After the key, "F0" and the modifier code are sent again, matching the "Up"
			// comment, so the modifier is released after the key.
			byte[] first = {0xFF,0xFF};
			byte[] second = {0xFF,0xFF};

			switch (ch)
			{
				case (byte)'0': first[0]=(byte)'4'; first[1]=(byte)'5';  break;
				case (byte)'1': first[0]=(byte)'1'; first[1]=(byte)'6';  break;
				case (byte)'2': first[0]=(byte)'1'; first[1]=(byte)'E';  break;
				case (byte)'3': first[0]=(byte)'2'; first[1]=(byte)'6';  break;
				case (byte)'4': first[0]=(byte)'2'; first[1]=(byte)'5';  break;
				case (byte)'5': first[0]=(byte)'2'; first[1]=(byte)'E';  break;
				case (byte)'6': first[0]=(byte)'3'; first[1]=(byte)'6';  break;
				case (byte)'7': first[0]=(byte)'3'; first[1]=(byte)'D';  break;
				case (byte)'8': first[0]=(byte)'3'; first[1]=(byte)'E';  break;
				case (byte)'9': first[0]=(byte)'4'; first[1]=(byte)'6';  break;

				// Upper case 'A' is sent as the code of 'a' wrapped in the modifier code 12.
				case (byte)'A': second[0]=(byte)'1'; second[1]=(byte)'2';  first[0]=(byte)'1'; first[1]=(byte)'C';  break;

				case (byte)'a': first[0]=(byte)'1'; first[1]=(byte)'C';  break;	//a
				case (byte)':':break;
				case (byte)';':break;
				// Characters that have no case, or that are listed with an empty case, leave both
				// codes at 0xFF and send nothing.
				case (byte)'<':break;
				case (byte)'=':break;
				case (byte)'>':break;
				case (byte)'?':break;
				case (byte)'@':break;
			}
			if(second[0] != 0xFF)
			{
				byte[] data  = {STX,(byte)('w'),(byte)0xE3,(byte)0xE3, second[0], second[1], ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send
			}

			if(first[0] != 0xFF)
			{
				byte[] data  = {STX,(byte)('w'),(byte)0xE3,(byte)0xE3, first[0], first[1], ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send
			}

			if(second[0] != 0xFF)
			{
				byte[] data  = {STX,(byte)('w'),(byte)0xE3,(byte)0xE3, (byte)'F', (byte)'0', ETX,0,0,0,0,EOT};	//Up
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send

				data  = new byte[]{STX,(byte)('w'),(byte)0xE3,(byte)0xE3, second[0], second[1], ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send
			}
		}

		//Keyboard Control, based on a WinForm
		public void SendSpecialKeyToOSD(System.Windows.Forms.Keys key, System.Windows.Forms.Keys modifiers)
		{
			byte[] first = {0xFF,0xFF};
			byte[] second = {0xFF,0xFF};

			// Only plain keys and Shift+F9 are mapped. Other modifier combinations send nothing.
			if(modifiers == Keys.None)
			{
				switch(key)
				{
					case Keys.Escape:	first[0]=(byte)'7'; first[1]=(byte)'6';  break;//Esc
					case Keys.Return:	first[0]=(byte)'5'; first[1]=(byte)'A';  break;//Enter
					case Keys.Tab:		first[0]=(byte)'0'; first[1]=(byte)'D';  break;
					case Keys.Back:		first[0]=(byte)'6'; first[1]=(byte)'6';  break;//Backspace
					case Keys.F1:		first[0]=(byte)'0'; first[1]=(byte)'5';  break;
					case Keys.F2:		first[0]=(byte)'0'; first[1]=(byte)'6';  break;
					case Keys.F3:		first[0]=(byte)'0'; first[1]=(byte)'4';  break;
					case Keys.F4:		first[0]=(byte)'0'; first[1]=(byte)'C';  break;
					case Keys.F5:		first[0]=(byte)'0'; first[1]=(byte)'3';  break;
					case Keys.F6:		first[0]=(byte)'0'; first[1]=(byte)'B';  break;
					case Keys.F7:		first[0]=(byte)'8'; first[1]=(byte)'3';  break;
					case Keys.F8:		first[0]=(byte)'0'; first[1]=(byte)'A';  break;
					case Keys.F9:		first[0]=(byte)'0'; first[1]=(byte)'1';  break;
					case Keys.F10:		first[0]=(byte)'0'; first[1]=(byte)'9';  break;
				}
			}
			else if(modifiers == Keys.Shift)
			{
				switch(key)
				{
					// Shift+F9 uses the same modifier pair 12 as upper case letters, around the F9
					// code.
					case Keys.F9:		second[0]=(byte)'1'; second[1]=(byte)'2';  first[0]=(byte)'0'; first[1]=(byte)'1';  break;		//shift
				}
			}
			if(second[0] != 0xFF)
			{
				byte[] data  = {STX,(byte)('w'),(byte)0xE3,(byte)0xE3, second[0], second[1], ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send
			}

			if(first[0] != 0xFF)
			{
				byte[] data  = {STX,(byte)('w'),(byte)0xE3,(byte)0xE3, first[0], first[1], ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send
			}

			if(second[0] != 0xFF)
			{
				byte[] data  = {STX,(byte)('w'),(byte)0xE3,(byte)0xE3, (byte)'F', (byte)'0', ETX,0,0,0,0,EOT};	//Up
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send

				data  = new byte[]{STX,(byte)('w'),(byte)0xE3,(byte)0xE3, second[0], second[1], ETX,0,0,0,0,EOT};
				AddBCC(ref data);
				cs.AddTelegramToQueue(data,cTimeoutACK,0,(byte)('w'),m_TelNo++);	//Send
			}
		}

		//Show dialog to route keyboard event through device here
		private ReturnCodes OSDKeyboardControl()
		{
			dlgOSDControl dlg = new dlgOSDControl();
			dlg.my_Device = this;			//Instead of ValvaRia, we pass a reference to ourself to dialogue 
			// Modal dialog: the caller blocks until the keyboard dialog is closed, and it is
			// disposed straight after.
			dlg.ShowDialog();
			dlg.Dispose();

			return ReturnCodes.NoError;
		}

		private void SetDistanceObjects()
		{
			//Reset Main-Distance serial port overwrite isolation
			//Switch both objects off, so that SAT-Distance is moved to 1st line
			//Resitration should be accomplished by using individual protection zones
			bool StateDistMain = m_bStateDistMain;
			bool StateDistLat  = m_bStateDistLat;
			ObjectOnOff(OSDObjects.DistSat,false,true);
			if(StateDistMain)
				ObjectOnOff(OSDObjects.DistMain,StateDistMain,true);
			if(StateDistLat)
				ObjectOnOff(OSDObjects.DistSat,StateDistLat,true);
		}

		//Calculate BlockCheckCharacter
		private void AddBCC(ref byte[] data)
		{
			//Calc checksum
			int BCC=0;
			int i;
			// The loop ends with i at the first placeholder byte, and the writes below continue
			// from that index.
			for(i=0; i<(data.Length-5); i++)	//STX .. ETX
				BCC += data[i];

			// Only the first four characters are copied, so the sum must stay within 0xFFFF for
			// the check digits to cover the whole value. Longer text telegrams add up fastest.
			string ss = BCC.ToString("X4");				//Arbitrary Unicode
			byte[] hexBCC = m_encoding.GetBytes(ss);	//DOS-1252 ASCII
			data[i++] = hexBCC[0];
			data[i++] = hexBCC[1];
			data[i++] = hexBCC[2];
			data[i++] = hexBCC[3];
		}


		/// <summary>
		/// Runs the periodic polling. It first blocks until the serial queue is empty, so polls
		/// never pile up behind OSD commands in the device's 1-byte buffer.
		/// </summary>
		internal override void BackgroundTask_Instance(int TickCount)
		{
			//WKI has only 1 Byte buffer, we are forced to use a queue with confirmation!
			//(flow control at lower level isn't supported)
			//1. Wait for all commands to be processed before adding new ones to queue!
			while(cs.TelegramsInQueue > 0)
			{
				Thread.Sleep(1);
			}

			//2. Now add new commands
			try
			{
				//Add distance requests to queue
				if(unchecked(TickCount - m_GetDistMainTimer) > 0)
				{
					m_GetDistMainTimer = TickCount + cDistMainQueryTime;	//Serial Queue will take care of overflow!
					byte[] data  = {STX,(byte)('T'),0xE3,0xE3,ETX,0,0,0,0,EOT};	//Distance
					AddBCC(ref data);
					// Polls pass an ACK timeout of 0 and a response timeout of 3000 ms, because
					// the device answers them with a data frame rather than an ACK.
					cs.AddTelegramToQueue(data,0,cTimeoutResponse,data[1],m_TelNo++);
				}

				if((m_HasLatDistance == true) && (unchecked(TickCount - m_GetDistLateralTimer) > 0) && (m_ConnectionFlag == true))
				{
					m_GetDistLateralTimer = TickCount + cDistLateralQueryTime;
					byte[] data = {STX,(byte)('U'),(byte)0xE3,(byte)0xE3,ETX,0,0,0,0,EOT};	//Distance
					AddBCC(ref data);
					cs.AddTelegramToQueue(data,0,cTimeoutResponse,data[1],m_TelNo++);
				}

				if((unchecked(TickCount - m_GetInclinationTimer) > 0) && (m_ConnectionFlag == true))
				{
					m_GetInclinationTimer = TickCount + cInclinationQueryTime;
					byte[] data = {STX,(byte)('`'),(byte)0xE3,(byte)0xE3,ETX,0,0,0,0,EOT};	//qAngle
					AddBCC(ref data);
					cs.AddTelegramToQueue(data,0,cTimeoutResponse,data[1],m_TelNo++);
				}

				if((m_HasAnalog2 == true) && (unchecked(TickCount - m_GetAnalog2Timer) > 0) && (m_ConnectionFlag == true))
				{
					m_GetAnalog2Timer = TickCount + cAnalog2QueryTime;
					byte[] data = {STX,(byte)('a'),(byte)0xE3,(byte)0xE3,ETX,0,0,0,0,EOT};	//Analog 2
					AddBCC(ref data);
					cs.AddTelegramToQueue(data,0,cTimeoutResponse,data[1],m_TelNo++);
				}

				if((m_HasAnalog3 == true) && (unchecked(TickCount - m_GetAnalog3Timer) > 0) && (m_ConnectionFlag == true))
				{
					m_GetAnalog3Timer = TickCount + cAnalog3QueryTime;
					byte[] data = {STX,(byte)('b'),(byte)0xE3,(byte)0xE3,ETX,0,0,0,0,EOT};	//Analog 3
					AddBCC(ref data);
					cs.AddTelegramToQueue(data,0,cTimeoutResponse,data[1],m_TelNo++);
				}

				if((m_HasAnalog4 == true) && (unchecked(TickCount - m_GetAnalog4Timer) > 0) && (m_ConnectionFlag == true))
				{
					m_GetAnalog4Timer = TickCount + cAnalog4QueryTime;
					byte[] data = {STX,(byte)('c'),(byte)0xE3,(byte)0xE3,ETX,0,0,0,0,EOT};	//Analog 4
					AddBCC(ref data);
					cs.AddTelegramToQueue(data,0,cTimeoutResponse,data[1],m_TelNo++);
				}

				//Request Device ID at Init. This will make the driver compatible to older serial communication only versions
				if((m_VersionInfo.Length == 0) && (m_ConnectionFlag == true))
				{
					m_VersionInfo = "??????";
					byte[] data = {STX, (byte)('|'),0xE3,0xE3,ETX,0,0,0,0,EOT};	//Version String
					AddBCC(ref data);
					cs.AddTelegramToQueue(data,0,cTimeoutResponse,data[1],m_TelNo++);
				}
			}
			catch(Exception ex)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.MyDevice, CLASS_NAME, "BackgrundTask", "", ex);
			}
			
		}


		//Timeout Handler, Clear Serial Buffer and send next telegram
		private void cs_evTimeout()
		{
			//Re-Initialize OSD on timeout (except when initial version request timed out)
			if(m_LastTelIDSent != 124)		//...was not WKI boot-time VersionString request (VersionString included in OSD Reset Response until v1.06)
			{
				m_Timeouts++;
				lock(m_locker)
				{
					m_ConnectionFlag = false;
				}
			}
			else
			{
				lock(m_locker)
				{
					//No connection flag reset here! v1.07 WKI has no VersionString
					m_VersionInfo = "version not supported";
				}
			}
			// After any timeout the receiver restarts at frame search, so a half-received reply is
			// discarded.
			m_RecState = (int)RecStates.WaitForFrame;
		}

		//Save the last Telegram ID to distinguis the version string response from all other replies
		void cs_evTelegramSent(int TelegramID, int UniqueID)
		{
			// Holds only the most recent telegram, so cs_evTimeout sees the command whose reply
			// was missed.
			m_LastTelIDSent = TelegramID;	//Last Telegram only

			//measure response time and log it
			m_ResponseTimer.Restart();
		}

		//One byte was received from UART, this statemachine processes all the responses
		private void cs_evByteArrived(byte bin)
		{
			// Receive state machine, fed one byte at a time. ACK and NACK are recognised only
			// between frames. A frame runs STX, command byte, data until ETX, then everything up
			// to EOT. The bytes between ETX and EOT are skipped without being compared.
			switch(m_RecState)
			{
				case (int)RecStates.WaitForFrame:
					if((char)bin == ACK)
					{
						cs.ACKFound = true;
						break;
					}
					if((char)bin == NACK)
					{
						cs.NACKFound = true;
						break;
					}
					if((char)bin == STX)	//Soh found?
						m_RecState = (int)RecStates.ReadDataCMD;
					break;

				case (int)RecStates.ReadDataCMD:
					m_RecCmd = (char)bin;
					m_RecIndex = 0;
					m_RecState = (int)RecStates.ReadDataData;
					break;

				case (int)RecStates.ReadDataData:
					//End Of Data in Receive Buffer?
					if((char)bin == ETX)	//End of info Exchange
					{
						m_RecState = (int)RecStates.ReadDataXSUM;
						break;
					}

					//Copy till ETX Telegram
					m_RecData[m_RecIndex++] = bin;
					// The index wraps back to 0 once it passes 100, so an over-long reply
					// overwrites the start of the buffer instead of running past its 120 bytes.
					// Only the bytes received after the last wrap are parsed.
					if(m_RecIndex > 100)
					{
						m_RecIndex = 0;
					}
					break;

				case (int)RecStates.ReadDataXSUM:
					if((char)bin == EOT)	//End of telegram
					{
						//Valid response received, now analyze content and resend delayed commands in queue
						cs.ResponseFound = true;
						cs.SendACKNACK(ACK);
						m_RecState = (int)RecStates.WaitForFrame;

						//measure response time and log it
						if(m_LoggingBK)
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "cs_evByteArrived",
								"response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));

						lock(m_locker)
						{
							m_ConnectionFlag = true;
						}

						// m_RecIndex still holds the data length of this frame here. Each case
						// decodes exactly that many bytes with the same code page used for
						// sending.
						switch(m_RecCmd)
						{
							//First setup m_RecData in all cases, next evaluate current command!

							//Response to (STX, '!', 0xE3, 0xE3, ETX, BCC, EOT)
							case (int)'!':	//Get Device ID
								m_sRecData = m_encoding.GetString(m_RecData,0,m_RecIndex);
								lock(m_locker)
								{
									m_VersionInfo = m_sRecData;
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "cs_evByteArrived", "device id: " + m_VersionInfo);
								}
								break;

							case (int)'T':	//Measurement (of Distance) value - distance Main
								m_sRecData = m_encoding.GetString(m_RecData,0,m_RecIndex);
								lock(m_locker)
								{
									// The reply text is parsed as a number after ReplaceDecSep,
									// and then converted into the application unit under the lock.
									// GetValue_Instance therefore never sees a half-updated value.
									m_valDistanceMain     = Double.Parse(clsGbz.ReplaceDecSep(m_sRecData));
									AdjustDistanceToAppUnit(ref m_valDistanceMain);
								}
								break;

							case (int)'U':	//Measurement of Lat Distance
								m_sRecData = m_encoding.GetString(m_RecData,0,m_RecIndex);
								lock(m_locker)
								{
									m_valDistanceSat = Double.Parse(clsGbz.ReplaceDecSep(m_sRecData));
									AdjustDistanceToAppUnit(ref m_valDistanceSat);
								}
								break;

							case (int)'`':	//Measurement of Inclination
								m_sRecData = m_encoding.GetString(m_RecData,0,m_RecIndex);
								lock(m_locker)
								{
									m_valInclination = Double.Parse(clsGbz.ReplaceDecSep(m_sRecData));
								}
								break;

							case (int)'a':	//Analog 2 input
								m_sRecData = m_encoding.GetString(m_RecData,0,m_RecIndex);
								lock(m_locker)
								{
									m_valAnalog2 = Double.Parse(clsGbz.ReplaceDecSep(m_sRecData));
								}
								break;

							case (int)'b':	//Measurement analog3 input
								m_sRecData = m_encoding.GetString(m_RecData,0,m_RecIndex);
								lock(m_locker)
								{
									m_valAnalog3   = Double.Parse(clsGbz.ReplaceDecSep(m_sRecData));
								}
								break;

							case (int)'c':	//voltage analog4 input
								m_sRecData = m_encoding.GetString(m_RecData,0,m_RecIndex);
								lock(m_locker)
								{
									m_valAnalog4   = Double.Parse(clsGbz.ReplaceDecSep(m_sRecData));
								}
								break;

							//Old WKI serial comm versions return ID-String as reply of a reset command!
							case (int)'|':
								lock(m_locker)
								{
									m_VersionInfo = m_encoding.GetString(m_RecData,0,m_RecIndex);
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "cs_evByteArrived", "id string: " + m_VersionInfo);
								}
							break;

							// Unknown reply commands are logged and otherwise ignored, but they
							// still count as a valid frame for the connection flag.
							default:
								clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.MyDevice, CLASS_NAME, "cs_evByteArrived", "unknown command: 0x" + m_RecCmd.ToString("X"));
								break;
						}
					}
					break;

				default:
					m_RecState = (int)RecStates.WaitForFrame;
					break;
			}
		}
	}
}
