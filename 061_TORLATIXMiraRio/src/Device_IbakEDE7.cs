/*
 * Drives a serial-attached on-screen display and measuring unit. Client commands arrive through
 * the DeviceBase overrides, are encoded into byte telegrams framed by STX and CR, and are queued
 * on a clsSerial instance with either an ACK timeout or a response timeout. Init_Instance must run
 * first, because it opens the port, limits the queue and hooks the serial events that every other
 * method depends on. BackgroundTask_Instance queues query telegrams on separate timers and pushes
 * changed video and photo counters to the display. Replies are parsed byte by byte in
 * cs_evByteArrived and cached under m_locker, so GetValue_Instance answers without touching the
 * port.
 */
namespace TORLATIX.MiraRio
{
   using TORLATIX.Core;
   using global::ValvaRia.VideoInterfaces;
   using System;
   using System.Diagnostics;
   using System.Collections.Generic;
   using static TORLATIX.MiraRio.ValvaRiaCOMM;
   using static TORLATIX.Core.clsLogging;
   using static TORLATIX.Core.clsCore;

   /// <summary>
   /// Display state such as object visibility, colours and the status line lives only in this
   /// class's fields. None of it is read back from the device, so it reflects what was last sent.
   /// </summary>
   internal class Device_IbakEDE7 : DeviceBase
   {
      //======================================================================
      #region --- Private const ---
      //======================================================================

      private const string CLASS_NAME = "Device_IbakEDE7";

      // screen metrics
      private const int cScreenWidth = 50;
      /// <summary>
      /// QueryFeature_Instance reports both sizes to the client. The width also caps and pads the
      /// status line, and the height bounds the row loop in SetTextBackColor.
      /// </summary>
      private const int cScreenHeight = 17;
      private const int cScreenXOffset = -1;    // !! Fix: OXU doesn't start with column #0
      private const int cScreenYOffset = 0;     // !! Fix: OSU doesn't start with line #0

      // faktor between valvaria client application and OXU graphic coordinates
      // width of OXU screen is 760. Resolution of OSD-Screen is 106 pixel per character --> 7,169811320754717 pixel per valvaria client unit
      private const double cObjectXFaktor = 7.169811320754717;

      // height of OXU screen is 272 --> 15 pixel per valvaria client unit
      private const double cObjectYFaktor = 15.0;

      // serial data parameter
      private const int cTimeoutACK = 200;		   //Character ACK inside
      private const int cTimeoutDnACK = 500;	   //Character ACK not inside
      /// <summary>
      /// Default reply wait for queries. PreInit_Instance may replace it in m_TimeoutResponse for
      /// the periodic queries, but the version query always uses this constant.
      /// </summary>
      private const int cTimeoutResponse = 300;	//Depends on usage
      private const int cRetryCnt = 6;          // >6, because sight distance takes up to 2 Sec.

      // Telegram control characters
      private const byte STX = 0x02;
      /// <summary>
      /// The receiver recognises ACK and NACK only while it is idle between reply frames. Inside a
      /// frame the same byte values are stored as ordinary data.
      /// </summary>
      private const byte CR = (byte)0x0D;
      private const byte ACK = 0x06;
      private const byte NACK = 0x15;

      // query times ms
      private const int cDistMainQueryTime = 200;
      /// <summary>
      /// Each query time is added to the tick count when its query is queued, giving the due tick
      /// for the next one. For example, a main-distance query sent at tick 1000 is sent again once
      /// the tick count passes 1200.
      /// </summary>
      private const int cDistSatQueryTime = 300;
      private const int cInclinationQueryTime = 220;
      private const int cTemperatureQueryTime = 3000;
      private const int cDistUnitQueryTime = 200;
      private const int cPanAngleQueryTime = 400;
      private const int cRotAngleQueryTime = 400;
      private const int cLiftQueryTime = 800;
      private const int cVersionQueryTime = 2000;

      #endregion

      //======================================================================
      #region --- Private vars ---
      //======================================================================

      private int m_TelNo;

      /// <summary>
      /// Receive state machine. State 0 is idle, 1 expects the command byte, 2 and 3 read the low
      /// and high length bytes, 4 reads data and 5 expects the closing CR. m_RecCmd, m_RecDataLen
      /// and m_RecIndex describe the frame being read.
      /// </summary>
      private int m_RecState;
      private int m_RecCmd;
      private int m_RecDataLen;
      private int m_RecIndex;
      /// <summary>
      /// Holds at most 120 data bytes. Longer replies are still counted up to their declared
      /// length, but bytes past the buffer are not stored.
      /// </summary>
      private byte[] m_RecData = new byte[120];

      // cached values from OSD device
      private double m_valDistanceMain;
      /// <summary>
      /// Written only by cs_evByteArrived while it holds m_locker, and read by GetValue_Instance
      /// under the same lock. Distances have already been passed through AdjustDistanceToAppUnit
      /// when they are stored.
      /// </summary>
      private double m_valDistanceSat;
      private double m_valInclination;
      private double m_valTemperature;
      private double m_valPanAngle;
      private double m_valRotAngle;
      private double m_valLiftHeight;

      /// <summary>
      /// Filled from one 0x3B reply as three signed 16-bit values read at data offsets 0, 2 and 4.
      /// </summary>
      private int m_CameraConst1;
      private int m_CameraConst2;
      private int m_CameraConst3;

      /// <summary>
      /// Restarted whenever clsSerial reports a telegram as sent.
      /// </summary>
      private Stopwatch m_ResponseTimer = new Stopwatch();

      /// <summary>
      /// Tick counts after which each periodic query is due again. They start at zero, so every
      /// query fires on the first background call whose TickCount is positive.
      /// </summary>
      private int m_GetDistMainTimeTimer;
      private int m_GetDistSatTimeTimer;
      private int m_GetInclinationLTimeTimer;
      private int m_GetTemperatureTimeTimer;
      private int m_GetDistUnitTimeTimer;
      private int m_GetPanAngleTimeTimer;
      private int m_GetRotAngleTimeTimer;
      private int m_GetLiftTimeTimer;
      private int m_GetVersionTimer;

      /// <summary>
      /// Empty means the version is not known yet, and the background task keeps querying while it
      /// stays empty. GetDeviceID returns whatever text is here.
      /// </summary>
      private string m_VersionInfo = "";

      /// <summary>
      /// Set once in PreInit_Instance, either from the setting clamped to 150..600 ms or from
      /// cTimeoutResponse.
      /// </summary>
      private int m_TimeoutResponse = cTimeoutResponse;

      // settings
      private bool m_StateScreen = true;
      /// <summary>
      /// Visibility as last commanded through ObjectOnOff, and only the screen starts as on.
      /// ObjectToggle inverts these flags. The video and photo counter flags also decide whether
      /// BackgroundTask_Instance pushes counter updates.
      /// </summary>
      private bool m_StateDistMain;
      private bool m_StateDistSat;
      private bool m_StateInclination;
      private bool m_StateDate;
      private bool m_StateTime;
      private bool m_StateStatusline1;
      private bool m_StateVideoCounter;
      private bool m_StatePhotoCounter;
      private bool m_StateSpeed;
      private bool m_StateSpeedBar;
      private bool m_StateViewDirection;
      private bool m_StateLogo;
      private bool m_StateTemperature;

      /// <summary>
      /// Input last chosen with SetDevVideoType, which ToggleVideoType uses to pick the other
      /// input.
      /// </summary>
      private int m_ActiveVideoInput;

      private string m_LastStatusLine;
      private int m_LastStatusLineAlignment;

      /// <summary>
      /// m_Logging gates the messages in SetDistance, and m_LoggingBK gates the per-reply distance
      /// messages in cs_evByteArrived.
      /// </summary>
      private bool m_Logging;
      private bool m_LoggingBK;

      /// <summary>
      /// Capabilities read from the device settings in PreInit_Instance. They choose between
      /// command variants and decide which values and queries exist.
      /// </summary>
      private bool m_IsDigitalInclination;
      private bool m_HasTemperature;
      private bool m_HasDistanceUnit;
      private bool m_HasDeviceId;
      private bool m_HasLaserMeasurement;
      private bool m_HasTwoDecimalPlacesInDistance;
      /// <summary>
      /// Scale between device integers and distances: 10 for one decimal place, 100 for two.
      /// </summary>
      private int m_DistanceFactor;

      /// <summary>
      /// Impossible start values, so the first background pass always sends both counters once.
      /// </summary>
      private double m_LastVCRCounter = -9999999.0;
      private double m_LastPhotoCounter = -9999999.0;

      /// <summary>
      /// m_bkIntensity is compared in SetTextBackIntensity and persisted there. m_txColor and
      /// m_bkColor hold the client-side colour indices that the toggle functions test against 0.
      /// </summary>
      private int m_bkIntensity;
      private int m_txColor;
      private int m_bkColor;

      // synchronize access to current values
      private readonly object m_locker = new object();

      // Device query state
      private bool m_GotDistanceUnit;
      /// <summary>
      /// Each is set when its reply arrives and stops the repeated distance-unit or camera-constant
      /// query. Nothing in this class resets them.
      /// </summary>
      private bool m_GotCameraConstants;

      // debug only
      private Dictionary<int, string> commandNames = new Dictionary<int, string>()
      {
         { 0x5B, "ClearScreen" },
         { 0xA0, "SetCursorPos" },
         { 0xA1, "WriteText" },
         { 0x24, "SetVideoCounter" },
         { 0x21, "SetPhotoCounter" },

         // OSD control
         { 0x26, "obj main distance on" },
         { 0x27, "obj main distance off" },
         { 0x50, "obj screen on" },
         { 0x51, "obj screen off" },

         // queries
         { 0x2B, "query main distance" },
         { 0x2C, "query lateral distance" },
         { 0x2E, "query inclination analog" },
         { 0x2D, "query inclination digital" },
         { 0x40, "query temperature" },
         { 0x32, "query firmware id" },
         { 0x3A, "query distance unit" },
         { 0x3B, "query camera constants" },
         { 0x3C, "query pan angle" },
         { 0x3F, "query rotation angle" },
         { 0x3E, "query lift height" }
      };

      #endregion

      //======================================================================
      #region --- DeviceBase implementation ---
      //======================================================================

      internal override ReturnCodes PreInit_Instance()
      {
         // UTF-16 encoding, so every character becomes two bytes. The byte counts in WriteTextXY
         // and WriteOSDStatusLine are taken from this encoding.
         m_encoding = System.Text.Encoding.Unicode;

         // Every setting is looked up by the device's internal name with index 0.
         m_IsDigitalInclination = Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationDigitalDef0, m_DeviceInfo.InternalName, 0);
         m_HasTemperature = Settings.GetDeviceSettingBool(Settings.DevSettings.HasTemperatureDef0, m_DeviceInfo.InternalName, 0);
         m_HasDistanceUnit = Settings.GetDeviceSettingBool(Settings.DevSettings.HasDistanceUnit, m_DeviceInfo.InternalName, 0);
         m_HasLaserMeasurement = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLaserMeasurement, m_DeviceInfo.InternalName, 0);
         m_bkIntensity = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackIntensity, m_DeviceInfo.InternalName, 0);
         m_HasTwoDecimalPlacesInDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasTwoDecimalPlacesInDistance, m_DeviceInfo.InternalName, 0);
         // For example, with two decimal places a device value of 1234 reads as 12.34, and with
         // one it reads as 123.4.
         m_DistanceFactor = m_HasTwoDecimalPlacesInDistance ? 100 : 10;
         m_HasDeviceId = Settings.GetDeviceSettingBool(Settings.DevSettings.HasDeviceId, m_DeviceInfo.InternalName, 0);

         // A value of 0 keeps the default. Any other value is clamped, so 1000 becomes 600 and 100
         // becomes 150.
         int reqTimeoutReponse = Settings.GetDeviceSettingInt(Settings.DevSettings.TimeoutResponse, m_DeviceInfo.InternalName, 0);
         if (reqTimeoutReponse != 0)
         {
            m_TimeoutResponse = (int)clsMath.Clamp(reqTimeoutReponse, 150, 600);
            clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.__Device_common, CLASS_NAME, "BackgrundTask", "TimeoutResponse is overwritten by setting: " + m_TimeoutResponse);
         }

         // The settings are unboxed with a direct cast, so each stored value has to be a bool.
         m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
         m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

         return ReturnCodes.Success;
      }

      /// <summary>
      /// Init device.
      /// </summary>
      internal override ReturnCodes Init_Instance()
      {
         // Calling Init again first shuts down the previous port, so only one clsSerial instance
         // is kept in cs.
         if (cs != null)
            Shutdown();

         cs = new clsSerial();

         // 19200 baud, 8 data bits, odd parity, one stop bit and no handshake, with cRetryCnt
         // passed as the retry count.
         if (cs.Init(m_DeviceInfo.Port, 19200, System.IO.Ports.Parity.Odd, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "EDE7", cRetryCnt) == false)
            return ReturnCodes.ErrorCannotOpenPort;
         // Room for many telegrams, because SetTextBackColor alone queues two per screen row and
         // BackgroundTask_Instance stops querying once more than 10 are waiting.
         cs.MaxQueuedTelegrams = 100;

         // These handlers run on the serial port's event thread, not on the caller's thread.
         cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
         cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
         cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
         cs.evGetTelIDName += new clsSerial.GetTelIDName(cs_evGetTelIDName);

         // Values are reported valid from here on, before any reply has been received. A later
         // timeout clears the flag.
         m_ConnectionFlag = true;

         return ReturnCodes.Success;
      }

      /// <summary>
      /// Shutdown device.
      /// </summary>
      internal override void Shutdown_Instance()						// Valvaria client shall never read invalid values after shutdown
      {
         // Closing the port comes before dropping the reference, so the port is released before cs
         // becomes null.
         if (cs != null)
            cs.Close();

         cs = null;
      }

      /// <summary>
      /// Check if the device has a specific function.
      /// </summary>
      internal override ReturnCodes CheckFunction_Instance(Functions functionID)
      {
         // Every function accepted here has a matching case in ExecuteFunction_Instance.
         switch (functionID)
         {
            case Functions.ClearScreen: // ok
            case Functions.WriteText:
            case Functions.DeleteText:
            case Functions.WriteTextYTime:
            case Functions.SetCharSet:
            case Functions.SetTextColor:
            case Functions.SetTextBackColor:
            case Functions.SetTextBackIntensity:
            case Functions.SetTextAllBW:
            case Functions.SetTextAllBgOnOff:
            case Functions.SetTextBgOnOff:
            case Functions.ObjectsSetBackColor:
            case Functions.ObjectToggle:
            case Functions.ObjectOnOff:
            case Functions.ObjectSetPos:
            case Functions.CrosshairOnOff:
            case Functions.WriteMask:
            case Functions.WriteOSDStatusLine:
            case Functions.SetAppDistanceUnit:
            case Functions.SetDateAndTime:
            case Functions.ConfirmEexMessage:
            case Functions.InclinationAdjustZero:
            case Functions.SetDevVideoType:
            case Functions.ToggleVideoType:
            case Functions.SetTwoDecimalPlacesInDistCounters:
               return ReturnCodes.Success;

            // Device-level settings are also accepted. They form their own group but get the same
            // result.
            case Functions.SetTVNorm:  // ok
            case Functions.SetDevVideoSource:
            case Functions.SetDevDistUnit:
            case Functions.SetDevLanguage:
            case Functions.SetDevDateFormat:

            case Functions.Test1:
               return ReturnCodes.Success;
         }
         // Anything not listed is reported as unsupported.
         return ReturnCodes.Error;
      }

      /// <summary>
      /// Execute a device function.
      /// </summary>
      internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
      {
         ReturnCodes retval;

         // The meaning of i1, i2, i3 and s depends on the function, as each call below shows.
         // Unknown IDs give Error without sending anything.
         switch (functionID)
         {
            case Functions.ClearScreen:
               // A positive i3 selects the parameterless ClearScreen. Zero or a negative value
               // selects the overload that takes false.
               if (i3 > 0)
                  retval = ClearScreen();
               else
                  retval = ClearScreen(false);
               break;

            case Functions.WriteText:
               // i1 and i2 are the 1-based column and row, and i3 is passed on as the colour mix.
               retval = WriteTextXY(i1, i2, i3, s, true);
               break;
            case Functions.DeleteText:
               retval = DeleteTextXY(i1, i2, i3);
               break;
            case Functions.WriteTextYTime:
               retval = WriteTextYTime(i1, i2, s);
               break;

            case Functions.WriteMask:
               // i1 is cast to a MaskTypes value, and i2 and i3 are forwarded unchanged.
               retval = WriteMask((MaskTypes)i1, s, i2, i3);
               break;
            case Functions.WriteOSDStatusLine:
               retval = WriteOSDStatusLine(s, i1);
               break;

            case Functions.SetCharSet:
               // Always reported as successful; the result of WriteCharset is not inspected.
               WriteCharset();
               retval = ReturnCodes.Success;
               break;
            case Functions.SetTextColor: // ok
               retval = SetTextColor(i1);
               break;
            case Functions.SetTextBackColor: // ok
               retval = SetTextBackColor(i1);
               break;
            case Functions.ObjectsSetBackColor: // ok
               retval = ObjectsSetBackColor(i1);
               break;
            case Functions.SetTextBackIntensity:
               retval = SetTextBackIntensity(i1);
               break;
            case Functions.SetTextAllBW: // ok
               retval = ToggleTextAllBW();
               break;
            case Functions.SetTextAllBgOnOff: // ok
               retval = ToggleTextAllBgOnOff();
               break;
            case Functions.SetTextBgOnOff: // ok
               retval = ToggleTextBgOnOff();
               break;

            case Functions.ObjectToggle: // OSD.SetMode
               retval = ObjectToggle((OSDObjects)i1);
               break;
            case Functions.ObjectOnOff: // ok
               // Any non-zero i2 means on.
               retval = ObjectOnOff((OSDObjects)i1, i2 != 0);
               break;
            case Functions.ObjectSetPos: // ok
               // i2 and i3 are the 1-based column and row, scaled to display pixels in
               // ObjectSetPos.
               retval = ObjectSetPos((OSDObjects)i1, i2, i3);
               break;

            case Functions.CrosshairOnOff:
               retval = CrosshairOnOff(i1 != 0);
               break;

            case Functions.SetAppDistanceUnit:
               retval = SetAppDistanceUnit((DistanceUnits)i1);
               break;
            case Functions.SetDateAndTime: // ok
               retval = SetDateAndTime();
               break;
            case Functions.ConfirmEexMessage:
               retval = ConfirmEexMessage();
               break;
            case Functions.InclinationAdjustZero: // ok
               retval = InclinationAdjustZero();
               break;
            case Functions.SetDevVideoType:  // ok
               retval = SetDevVideoType(i1);
               break;
            case Functions.ToggleVideoType:
               retval = ToggleVideoType();
               break;
            case Functions.SetTwoDecimalPlacesInDistCounters:  // ok
               // Takes effect immediately for replies that are still to be decoded and for
               // SetDistance. It is not written back to the settings.
               m_HasTwoDecimalPlacesInDistance = i1 != 0;
               m_DistanceFactor = m_HasTwoDecimalPlacesInDistance ? 100 : 10;
               retval = ReturnCodes.Success;
               break;

            case Functions.SetTVNorm: // ok
               retval = SetVideoNorm(i1);
               break;
            case Functions.SetDevVideoSource: // ok
               // The video source and the video type both go through SetDevVideoType, so both
               // update m_ActiveVideoInput.
               retval = SetDevVideoType(i1);
               break;
            case Functions.SetDevDistUnit: // ok
               retval = SetDevDistanceUnit((DistanceUnits)i1);
               break;
            case Functions.SetDevLanguage: // ok
               retval = SetDevLanguage(i1);
               break;
            case Functions.SetDevDateFormat: // ok
               retval = SetDevDateFormat(i1);
               break;

            case Functions.Test1:
               retval = Test1();
               break;

            default:
               retval = ReturnCodes.Error;
               break;
         }
         return retval;
      }

      /// <summary>
      /// Check if device has a specific value.
      /// </summary>
      internal override ReturnCodes CheckValue_Instance(Values valueID)
      {
         // This reports availability only; the values come from the cached fields filled by
         // cs_evByteArrived.
         switch (valueID)
         {
            // always supported
            case  Values.DistanceMain:
            case Values.DistanceSat:
            case Values.Inclination:
               return ReturnCodes.Success;

            // optionolal
            case Values.Temperature:
               // Temperature depends on the HasTemperature setting, which also decides whether the
               // background task queries it.
               if (m_HasTemperature)
                  return ReturnCodes.Success;
               break;

            // only suppoted if laser measurement is supported
            case Values.PanAngle:
            case Values.RotAngle:
            case Values.LiftHeight:
            case Values.CameraConst1:
            case Values.CameraConst2:
            case Values.CameraConst3:
               // The angle, lift and camera values are only queried when laser measurement is
               // enabled.
               if (m_HasLaserMeasurement)
                  return ReturnCodes.Success;
               break;
         }
         // if function is not supported by the device it do not have to be implemented here, because DeviceControl also checks support on capability level
         return ReturnCodes.Error;
      }

      /// <summary>
      /// Check if a device value can be set.
      /// </summary>
      internal override ReturnCodes CheckValueSet_Instance(Values valueID)
      {
         // Only the two distances can be written, matching SetValue_Instance.
         switch (valueID)
         {
            case Values.DistanceMain:
            case Values.DistanceSat:
               return ReturnCodes.Success;
         }
         return ReturnCodes.Error;
      }

      /// <summary>
      /// Get device value.
      /// </summary>
      internal override double GetValue_Instance(Values valueID, out bool IsValid)
      {
         // return values from cached data which is updated by the background task every now and then
         double result;
         // The lock keeps a value from being read while cs_evByteArrived is replacing it.
         lock (m_locker)
         {
            // Validity starts as the connection state, so every value reads invalid after a
            // timeout until the next ACK or reply.
            IsValid = m_ConnectionFlag;
            switch (valueID)
            {
               case Values.DistanceMain:
                  result = m_valDistanceMain;
                  break;
               case Values.DistanceSat:
                  result = m_valDistanceSat;
                  break;
               case Values.Inclination:
                  result = m_valInclination;
                  break;
               // Returned whatever m_HasTemperature says. CheckValue_Instance is where that
               // setting is checked.
               case Values.Temperature:
                  result = m_valTemperature;
                  break;
               case Values.LiftHeight:
                  result = m_valLiftHeight;
                  // Laser values are valid only while connected and with laser measurement
                  // enabled.
                  IsValid &= m_HasLaserMeasurement;
                  break;
               case Values.PanAngle:
                  result = m_valPanAngle;
                  IsValid &= m_HasLaserMeasurement;
                  break;
               case Values.RotAngle:
                  result = m_valRotAngle;
                  IsValid &= m_HasLaserMeasurement;
                  break;
               case Values.CameraConst1:
                  result = m_CameraConst1;
                  IsValid &= m_HasLaserMeasurement;
                  break;
               case Values.CameraConst2:
                  result = m_CameraConst2;
                  IsValid &= m_HasLaserMeasurement;
                  break;
               case Values.CameraConst3:
                  result = m_CameraConst3;
                  IsValid &= m_HasLaserMeasurement;
                  break;
               default:
                  // Unknown values get a sentinel and are always marked invalid.
                  result = -999999.0;
                  IsValid = false;
                  break;
            }
         }
         return result;
      }

      /// <summary>
      /// Unit for returned value. Valvaria client application will NOT use this unit, but the Device instance has to return unit information.
      /// ignored by IBAK EDE7, because values are returned in application selected unit
      /// </summary>
      internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
      {
         // Always Unknown, whatever value is asked for.
         return MeasuringUnits.Unknown;
      }

      /// <summary>
      /// Set device value.
      /// </summary>
      internal override ReturnCodes SetValue_Instance(Values valueID, double value)
      {
         // The main distance goes out with command 0x23 and the lateral distance with 0x27.
         switch (valueID)
         {
            case Values.DistanceMain: // Height dim
               return SetDistance(value, false);
            case Values.DistanceSat: // Length dim
               return SetDistance(value, true);
            default:
               return ReturnCodes.Error;
         }
      }

      /// <summary>
      /// Check if device has a specific OSD object.
      /// </summary>
      internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
      {
         // Starts from a default entry, so objects not listed below are returned with no
         // capability flags set.
         ObjectTableEntry oe = new ObjectTableEntry(objectID);

         switch (objectID)
         {
            // All of these objects can be switched and toggled but cannot change content or
            // format.
            case OSDObjects.ScreenOverall: // m_StateScreen 0x50,0x51                         // OXUN.ShowAllObjects
            case OSDObjects.DistMain: // m_StateDistMain 0x26,0x27
            case OSDObjects.DistSat: // m_StateDistSat 0x28,0x29
            case OSDObjects.Inclination: // m_StateInclination 0x2A,0x2B
            case OSDObjects.VideoCounter: // m_StateVideoCounter 0x34,0x35           // note: api
            case OSDObjects.PhotoCounter: // m_StatePhotoCounter 0x32,0x33               // note: api
            case OSDObjects.Speed: // m_StateSpeed 0x38,0x39
            case OSDObjects.SpeedBar: // m_StateSpeedBar 0x36,0x37
            case OSDObjects.ViewDirection: // m_StateViewDirection 0x3C,0x3D        // note: api
            case OSDObjects.Date: // m_StateDate 0x22,0x23                         // note: api
            case OSDObjects.Time: // m_StateTime 0x20,0x21                         // note: api
            case OSDObjects.Logo: // m_StateLogo 0x7D,0x7E
            case OSDObjects.Statusline1: // m_StateStatusline1 0x3A,0x3B
               oe.Supported = true;
               oe.CanToggle = true;
               oe.CanOnOff = true;
               switch (objectID)
               {
                  // UVR050: Screen & timestamp do not support positioning
                  case OSDObjects.ScreenOverall:
                  case OSDObjects.Statusline1:
                     break;
                  default:
                     oe.CanPosition = true;
                     break;
               }
               oe.CanToggleContent = false;
               oe.CanFormat = false;
               break;

            case OSDObjects.Temperature:
               // Temperature gets the same capabilities, but only when HasTemperature is set.
               if (m_HasTemperature)
               {
                  oe.Supported = true;
                  oe.CanToggle = true;
                  oe.CanOnOff = true;
                  // UVR050: Screen & timestamp do not support positioning
                  if (objectID != OSDObjects.ScreenOverall)
                     oe.CanPosition = true;
                  oe.CanToggleContent = false;
                  oe.CanFormat = false;
               }
               break;
         }
         return oe;
      }

      /// <summary>
      /// Check if device has specific feature.
      /// </summary>
      internal override int QueryFeature_Instance(Functions functionID, int i1)
      {
         // Unknown queries return 0.
         switch (functionID)
         {
            case Functions.QueryOSDWidth:
               return cScreenWidth;

            case Functions.QueryOSDHeight:
               return cScreenHeight;

            case Functions.QueryTextColor: // Exception: i1 = Color
               // Returns 1 if TestTextColor accepts the colour index in i1, otherwise 0.
               return TestTextColor(i1);
            case Functions.QueryTextBackColor: // Exception: i1 = Mode
               return TestTextBackColor(i1);
            case Functions.QueryObjectBackColor: // Exception: i1 = Mode
               return TestObjectBackColor(i1);
            case Functions.QueryTextBackIntensity:
               return m_bkIntensity;
            case Functions.QueryHardwareID:
               // A fixed hardware ID of 1.
               return 1;
            case Functions.QueryTwoDecimalPlacesInDistCounters:
               // Reports the current decimal setting, including a change made through
               // SetTwoDecimalPlacesInDistCounters.
               return m_HasTwoDecimalPlacesInDistance ? 1 : 0;

            default:
               return 0;
         }
      }

      /// <summary>
      /// Get device id.
      /// </summary>
      internal override string GetDeviceID()
      {
         // Contains the text built from the 0x32 reply, or the fallback text when HasDeviceId is
         // not set, or an empty string while still unknown.
         return m_VersionInfo;
      }
      #endregion

      //======================================================================
      #region --- Member function ---
      //======================================================================
      private ReturnCodes ClearScreen()
      {
         // Telegram layout: STX, a little-endian data length in two bytes, a byte that this class
         // sets to 0x00 without data, 0x02 with data and 0x01 on queries, then the command, the
         // data and CR. Commands wait cTimeoutACK for an ACK, use no response timeout, and carry
         // the command byte as ID and m_TelNo as a running number.
         byte[] cmd = { STX, 0x00, 0x00, 0x00, 0x5B, CR };
         cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, cmd[4], m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
      {
         // all values in IBAK commands are 0 based, but client applications use 1 based coordinated
         X = X + cScreenXOffset;
         Y = Y + cScreenYOffset;
         // For example, client column 1 becomes 0 after the offset. A column of 0 or less ends up
         // at 0, and a row below 1 is raised to 1.
         if (X < 0)
            X = 0;
         if (Y < 1)
            Y = 1;

         // set cursor position
         byte[] cmd1 = { STX, 0x01, 0x00, 0x02, 0xA0, (byte)(Y), CR };
         // Positions the cursor at the start of the row. The column is produced by padding the
         // text instead.
         cs.AddTelegramToQueue(cmd1, cTimeoutACK, 0, cmd1[4], m_TelNo++);

         // write text 

         // add extra characters at the beginning to realize X offset
         Text = new string(' ', X * 2) + Text;

         // Two spaces are added per column. For X = 3, the column becomes 2, so "AB" is sent as
         // four spaces plus "AB", which is 6 characters and 12 bytes.
         int n = m_encoding.GetByteCount(Text);
         // The length goes into a single byte with the high length byte fixed at zero, so only the
         // low 8 bits of n are sent.
         byte[] cmd2 = { STX, (byte)(n), 0x00, 0x02, 0xA1 };
         byte[] pre = cmd2;
         byte[] txt = m_encoding.GetBytes(Text);               // Unicode conversion, uses m_encoding
         byte[] post = { CR };
         // Builds header, text bytes and CR into one array, so the whole write is queued as one
         // telegram.
         byte[] testarr = new byte[pre.Length + txt.Length + post.Length];
         System.Buffer.BlockCopy(pre, 0, testarr, 0, pre.Length);
         System.Buffer.BlockCopy(txt, 0, testarr, pre.Length, txt.Length);
         System.Buffer.BlockCopy(post, 0, testarr, pre.Length + txt.Length, post.Length);

         cs.AddTelegramToQueue(testarr, cTimeoutACK, 0, cmd2[4], m_TelNo++);

         return ReturnCodes.Success;
      }

      private ReturnCodes DeleteTextXY(int X, int Y, int Length)
      {
         // Clears the row by placing the cursor on row Y and writing a zero-length text at column
         // 1.
         return WriteTextXY(1, Y, 0, "", false);
      }

      private ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
      {
         // convert alignment into whitespaces
         if (Text.Length > cScreenWidth)
            Text = Text.Substring(0, cScreenWidth);

         // Stores the truncated text before padding, so a later rewrite from ObjectOnOff pads it
         // again the same way.
         m_LastStatusLine = Text;
         m_LastStatusLineAlignment = Alignment;

         // For 20 characters, alignment 1 adds (50 - 20) / 2 = 15 spaces and alignment 2 adds 30.
         // Any other alignment leaves the text as it is.
         switch (Alignment)
         {
            case 1: // centered
               Text = new string(' ', (cScreenWidth - Text.Length) / 2) + Text;
               break;
            case 2: // right
               Text = new string(' ', cScreenWidth - Text.Length) + Text;
               break;
         }
         // set cursor position 01 S 02 A2 01 0D
         byte[] cmd1 = { STX, 0x01, 0x00, 0x02, 0xA2, 0x01, CR };
         cs.AddTelegramToQueue(cmd1, cTimeoutACK, 0, cmd1[4], m_TelNo++);

         // write text
         int n = m_encoding.GetByteCount(Text);
         // The padded line can be up to 50 characters, which is 100 bytes in UTF-16, so it fits
         // the one-byte length.
         byte[] cmd2 = { STX, (byte)(n), 0x00, 0x02, 0xA1 };
         byte[] pre = cmd2;
         byte[] txt = m_encoding.GetBytes(Text);               // Unicode conversion, uses m_encoding
         byte[] post = { CR };
         byte[] testarr = new byte[pre.Length + txt.Length + post.Length];
         System.Buffer.BlockCopy(pre, 0, testarr, 0, pre.Length);
         System.Buffer.BlockCopy(txt, 0, testarr, pre.Length, txt.Length);
         System.Buffer.BlockCopy(post, 0, testarr, pre.Length + txt.Length, post.Length);
         cs.AddTelegramToQueue(testarr, cTimeoutACK, 0, cmd2[4], m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetTextColor(int textColorIndex)
      {
         // Stores the client index before translation, because ToggleTextAllBW tests it against
         // the client value 0.
         m_txColor = textColorIndex;
         // Converts the client's console colour index into the device's own colour numbering.
         textColorIndex = TranslateColor(textColorIndex);
         byte[] cmd = { STX, 0x01, 0x00, 0x02, 0x3F, (byte)textColorIndex, CR }; // 01 S 02 3F D9_B6_HEX CR
         cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, cmd[4], m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetTextBackColor(int NewColorIndex)
      {
         // special values for NULL (OFF) defined by Valvaria client app:
         // 15 Grayscale compatible textbox
         // 16 Colour compatible textbox

         m_bkColor = NewColorIndex;
         // 15 and 16 select command 0x57, and every other index selects 0x56. No colour value is
         // sent, only the choice between the two.
         byte ignore = (NewColorIndex == 15) || (NewColorIndex == 16) ? (byte)0x57 : (byte)0x56;

         byte[] arr1 = { STX, 0x01, 0x00, 0x02, 0xA0, 0xFF, CR };
         byte[] arr2 = { STX, 0x00, 0x00, 0x00, ignore, CR };

         // Repeats for rows 1 to 17: it moves the cursor to the row and then sends the background
         // command, which queues 34 telegrams in total.
         for (byte i = 1; i <= cScreenHeight; i++)
         {
            arr1[5] = i;
            cs.AddTelegramToQueue(arr1, cTimeoutACK, 0, 0x02A0, m_TelNo++);
            cs.AddTelegramToQueue(arr2, cTimeoutACK, 0, ignore, m_TelNo++);
         }
         return ReturnCodes.Success;
      }

      private ReturnCodes SetTextBackIntensity(int Intensity)
      {
         byte BS_STATIC = 0x48;					//72
         // Maps 0..255 onto 0..32 and truncates. For example, 128 gives 16.06, which is sent as
         // 16, and 255 gives 32.
         byte BS_22 = (byte)(Intensity / 255.0 * 32); 		//16

         // When the scaled value equals that of the stored intensity, the method returns without
         // sending or saving.
         if ((byte)(m_bkIntensity / 255.0 * 32) == BS_22)
            return ReturnCodes.Success;

         byte[] cmd = { STX, 0x01, 0x00, 0x02, BS_STATIC, BS_22, CR };		// 01 S 02 48 10 0D
         cs.AddTelegramToQueue(cmd, cTimeoutACK, 0, cmd[4], m_TelNo++);

         // The new intensity is saved in the settings, so PreInit_Instance reads it back next
         // time.
         m_bkIntensity = Intensity;
         Settings.SetDeviceSetting(Settings.DevSettings.TextBackIntensity, Intensity, m_DeviceInfo.InternalName, 0);

         return ReturnCodes.Success;
      }


      private ReturnCodes ToggleTextAllBW()
      {
         // Switches between console Black (0) and White (15), which TranslateColor maps to device
         // colours 15 and 10.
         if (m_txColor == 0)
            SetTextColor(15);
         else
            SetTextColor(0);

         return ReturnCodes.Success;
      }

      private ReturnCodes ToggleTextAllBgOnOff()
      {
         // Object backgrounds follow the text background here, but only the text setter updates
         // m_bkColor.
         if (m_bkColor == 0)
         {
            SetTextBackColor(16);
            ObjectsSetBackColor(16);
         }
         else
         {
            SetTextBackColor(0);
            ObjectsSetBackColor(0);
         }
         return ReturnCodes.Success;
      }

      private ReturnCodes ToggleTextBgOnOff()
      {
         // Switches between 0 and 16, where 16 is one of the two indices that SetTextBackColor
         // treats as a special case.
         if (m_bkColor == 0)
            SetTextBackColor(16);
         else
            SetTextBackColor(0);

         return ReturnCodes.Success;
      }

      private ReturnCodes ObjectToggle(OSDObjects obj)
      {
         bool bState;
         // Inverts the cached state rather than asking the device for it.
         switch (obj)
         {
            case OSDObjects.ScreenOverall: bState = !m_StateScreen; break;
            case OSDObjects.DistMain: bState = !m_StateDistMain; break;
            case OSDObjects.DistSat: bState = !m_StateDistSat; break;
            case OSDObjects.Inclination: bState = !m_StateInclination; break;
            case OSDObjects.Date: bState = !m_StateDate; break;
            case OSDObjects.Time: bState = !m_StateTime; break;
            case OSDObjects.Statusline1: bState = !m_StateStatusline1; break;
            case OSDObjects.VideoCounter: bState = !m_StateVideoCounter; break;
            case OSDObjects.PhotoCounter: bState = !m_StatePhotoCounter; break;
            case OSDObjects.Speed: bState = !m_StateSpeed; break;
            case OSDObjects.SpeedBar: bState = !m_StateSpeedBar; break;
            case OSDObjects.ViewDirection: bState = !m_StateViewDirection; break;
            case OSDObjects.Logo: bState = !m_StateLogo; break;
            case OSDObjects.Temperature: bState = !m_StateTemperature; break;

            // Unknown objects give false here, and ObjectOnOff then returns ErrorNoCapability for
            // them.
            default: bState = false; break;
         }

         return ObjectOnOff(obj, bState);
      }

      private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
      {
         byte cmd;
         switch (obj)
         {
            case OSDObjects.ScreenOverall:
               cmd = bState ? (byte)0x50 : (byte)0x51;
               m_StateScreen = bState;
               break;
            case OSDObjects.DistMain:
               cmd = bState ? (byte)0x26 : (byte)0x27;
               m_StateDistMain = bState;
               break;
            case OSDObjects.DistSat:
               cmd = bState ? (byte)0x28 : (byte)0x29;
               m_StateDistSat = bState;
               break;
            case OSDObjects.Inclination:
               // The inclination command pair depends on whether the digital or analog inclination
               // is set up.
               if (m_IsDigitalInclination)
                  cmd = bState ? (byte)0x24 : (byte)0x25;
               else
                  cmd = bState ? (byte)0x2A : (byte)0x2B;
               m_StateInclination = bState;
               break;
            case OSDObjects.Date:
               cmd = bState ? (byte)0x22 : (byte)0x23;
               m_StateDate = bState;
               break;
            case OSDObjects.Time:
               cmd = bState ? (byte)0x20 : (byte)0x21;
               m_StateTime = bState;
               break;
            case OSDObjects.Statusline1:
               cmd = bState ? (byte)0x3A : (byte)0x3B;
               m_StateStatusline1 = bState;
               break;
            case OSDObjects.VideoCounter:
               cmd = bState ? (byte)0x34 : (byte)0x35;
               m_StateVideoCounter = bState;
               break;
            case OSDObjects.PhotoCounter:
               cmd = bState ? (byte)0x32 : (byte)0x33;
               m_StatePhotoCounter = bState;
               break;
            case OSDObjects.Speed:
               cmd = bState ? (byte)0x38 : (byte)0x39;
               m_StateSpeed = bState;
               break;
            case OSDObjects.SpeedBar:
               cmd = bState ? (byte)0x36 : (byte)0x37;
               m_StateSpeedBar = bState;
               break;
            case OSDObjects.ViewDirection:
               cmd = bState ? (byte)0x3C : (byte)0x3D;
               m_StateViewDirection = bState;
               break;
            case OSDObjects.Logo:
               cmd = bState ? (byte)0x7D : (byte)0x7E;
               m_StateLogo = bState;
               break;
            case OSDObjects.Temperature:
               cmd = bState ? (byte)0x96 : (byte)0x97;
               m_StateTemperature = bState;
               break;

            default:
               // Nothing is sent and no state changes for objects without a command pair.
               return ReturnCodes.ErrorNoCapability;
         }

         // These are data-less telegrams, with the on/off command as the telegram ID.
         byte[] arr = { STX, 0x00, 0x00, 0x00, cmd, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, cmd, m_TelNo++);

         // the status line text is rewritten when status line 1 is turned on

         if (cmd == 0x3A && m_LastStatusLine != null)
            WriteOSDStatusLine(m_LastStatusLine, m_LastStatusLineAlignment);

         return ReturnCodes.Success;
      }

      private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
      {
         // all values in IBAK commands are 0 based, but client applications use 1 based coordinated
         X = (int)((X - 1) * cObjectXFaktor);
         // Converts 1-based client cells into pixels and truncates. For example, column 11 gives
         // 10 × 7.1698 = 71 and row 5 gives 4 × 15 = 60.
         Y = (int)((Y - 1) * cObjectYFaktor);

         // uses absolute coordinates
         byte cmd;
         byte[] values1 = BitConverter.GetBytes(X);  // convert integer into bytes (2 bytes used)
         byte[] values2 = BitConverter.GetBytes(Y);

         switch (obj)
         {
            case OSDObjects.DistMain:
               cmd = 0x66;
               break;
            case OSDObjects.DistSat:
               cmd = 0x67;
               break;
            case OSDObjects.Inclination:
               // Like switching, positioning of inclination uses a different command for digital
               // and analog.
               cmd = m_IsDigitalInclination ? (byte)0x68 : (byte)0x62;
               break;
            case OSDObjects.Date:
               cmd = 0x61;
               break;
            case OSDObjects.Time:
               cmd = 0x60;
               break;
            case OSDObjects.Statusline1:
               cmd = 0x84;
               break;
            case OSDObjects.VideoCounter:
               cmd = 0x6A;
               break;
            case OSDObjects.PhotoCounter:
               cmd = 0x69;
               break;
            case OSDObjects.Speed:
               cmd = 0x83;
               break;
            case OSDObjects.SpeedBar:
               cmd = 0x82;
               break;
            case OSDObjects.ViewDirection:
               cmd = 0x86;
               break;
            case OSDObjects.Logo:
               cmd = 0x85;
               break;
            case OSDObjects.Temperature:
               cmd = 0x8E;
               break;

            default:
               return ReturnCodes.ErrorNoCapability;
         }

         // Only the two low bytes of each coordinate are sent. They are in BitConverter's byte
         // order, which is little-endian on the usual platforms.
         byte[] arr = { STX, 0x04, 0x00, 0x02, cmd, values1[0], values1[1], values2[0], values2[1], CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, cmd, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes ObjectsSetBackColor(int NewColorIndex)
      {
         // special values for NULL (OFF) defined by Valvaria client app:
         // 15 Grayscale compatible textbox
         // 16 Colour compatible textbox
         byte ignore = (NewColorIndex == 15) || (NewColorIndex == 16) ? (byte)0x55 : (byte)0x54;

         // Unlike SetTextBackColor, this is a single telegram and m_bkColor is not changed.
         byte[] arr = { STX, 0x00, 0x00, 0x00, ignore, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, ignore, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes CrosshairOnOff(bool bState)
      {
         // A single data-less telegram; the crosshair state is not cached.
         byte cmd = bState ? (byte)0x82 : (byte)0x83;
         byte[] arr = { STX, 0x00, 0x00, 0x00, cmd, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, cmd, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
      {
         if (m_Logging)
            clsLogging.WriteForcedMsg(enmMsgTypes.FuncCall, enmClassTypes.__Device_common, CLASS_NAME, "SetDistance", "new distance : " + newDistance);

         // The distance is first converted from the application unit, and then scaled by the
         // decimal factor.
         AdjustDistanceFromAppUnit(ref newDistance);
         // For example, 12.34 with two decimal places gives 1234, and with one decimal place gives
         // 123.
         int i = (int)Math.Round(newDistance * m_DistanceFactor);
         byte[] values = BitConverter.GetBytes(i);

         byte cmd = isSatDistance ? (byte)0x27 : (byte)0x23;                // 01 S 02 23 am_GemOxy_Hi am_GemOxy_Lo 0D
         // All four bytes of the integer are sent, in BitConverter's byte order.
         byte[] arr = { STX, 0x04, 0x00, 0x02, cmd, values[0], values[1], values[2], values[3], CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, cmd, m_TelNo++);

         if (m_Logging)
            clsLogging.WriteForcedMsg(enmMsgTypes.FuncCall, enmClassTypes.__Device_common, CLASS_NAME, "SetDistance", "--> " + i);

         return ReturnCodes.Success;
      }

      private ReturnCodes SetVideoCounter(double seconds)
      {
         // For example, 3725 seconds is sent as the bytes 5, 2, 1 for seconds, minutes and hours.
         // Whole days are not sent, because only the Hours component is used.
         TimeSpan ts = TimeSpan.FromSeconds(seconds);

         byte[] arr = { STX, 0x03, 0x00, 0x02, 0x24, (byte)ts.Seconds, (byte)ts.Minutes, (byte)ts.Hours, CR };

         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x24, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetPhotoCounter(double cnt)
      {
         // Only one data byte carries the count; the second data byte is always 0.
         byte[] arr = { STX, 0x02, 0x00, 0x02, 0x21, (byte)cnt, 0, CR };

         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x21, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetDateAndTime()
      {
         DateTime now = DateTime.Now;
         // Uses local time and sends minute, hour, day, month and the year modulo 100, in that
         // order.
         byte[] arr = { STX, 0x05, 0x00, 0x02, 0x20, (byte)now.Minute, (byte)now.Hour, (byte)now.Day, (byte)now.Month, (byte)(now.Year % 100), CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x20, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes ConfirmEexMessage()
      {
         byte[] arr = { STX, 0x00, 0x00, 0x00, 0x7F, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x7F, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes InclinationAdjustZero()
      {
         // 0xFF is only a placeholder that is replaced before queueing; the command depends on the
         // inclination type.
         byte[] arr = { STX, 0x00, 0x00, 0x00, 0xFF, CR };

         if (m_IsDigitalInclination)
            arr[4] = 0x72;
         else
            arr[4] = 0x7C;

         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, arr[4], m_TelNo++);
         return ReturnCodes.Success;
      }

      private int TestTextColor(int i1)
      {
         // Accepts 14 of the 16 console colours; DarkGreen and DarkMagenta report 0.
         switch ((ConsoleColor)i1)
         {
            case ConsoleColor.Black:
            case ConsoleColor.DarkBlue:
            case ConsoleColor.DarkCyan:
            case ConsoleColor.DarkRed:
            case ConsoleColor.DarkYellow:
            case ConsoleColor.Gray:
            case ConsoleColor.DarkGray:
            case ConsoleColor.Blue:
            case ConsoleColor.Green:
            case ConsoleColor.Cyan:
            case ConsoleColor.Red:
            case ConsoleColor.Magenta:
            case ConsoleColor.Yellow:
            case ConsoleColor.White:
               return 1;
            default:
               return 0;
         }
      }

      private int TestTextBackColor(int i1)
      {
         // The same two indices are accepted for both text and object backgrounds.
         if (i1 == 11) //EVideoBackColors.Black
            return 1;
         if (i1 == 16) //EVideoBackColors.Off
            return 1;
         return 0;
      }

      private int TestObjectBackColor(int i1)
      {
         if (i1 == 11) //EVideoBackColors.Black
            return 1;
         if (i1 == 16) //EVideoBackColors.Off
            return 1;
         return 0;
      }

      // note: IBAK EDE7 IndexColors are different from ConsoleColors
      private int TranslateColor(int ColorIndex)
      {
         // Several console colours share one device colour: DarkGreen and Green both give 12, and
         // DarkMagenta and Magenta both give 16.
         switch ((ConsoleColor)ColorIndex)
         {
            case ConsoleColor.Black: return 15;
            case ConsoleColor.DarkBlue: return 9;
            case ConsoleColor.Blue: return 13;

            case ConsoleColor.DarkGreen:
            case ConsoleColor.Green: return 12;

            case ConsoleColor.DarkCyan: return 2;
            case ConsoleColor.Cyan: return 3;

            case ConsoleColor.DarkRed: return 11;
            case ConsoleColor.Red: return 14;

            case ConsoleColor.DarkMagenta:
            case ConsoleColor.Magenta: return 16;

            case ConsoleColor.DarkYellow: return 4;
            case ConsoleColor.Yellow: return 1;

            case ConsoleColor.Gray: return 8;
            case ConsoleColor.DarkGray: return 7;

            case ConsoleColor.White: return 10;
         }

         // Indices outside the console colour range fall back to 15, the same device colour as
         // Black.
         return 15;
      }

      private ReturnCodes Test1()
      {
         // Sends nothing and always reports success.
         return ReturnCodes.Success;
      }

      private ReturnCodes ResetOSD()
      {
         // Queued after a video norm change.
         byte[] arr = { STX, 0x00, 0x00, 0x00, 0x5A, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x5A, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetVideoNorm(int norm)
      {
         // UVR50
         int n = (norm == 0) ? 2 : 1;
         // Norm 0 is sent as 2 and any other norm as 1.
         byte[] arr = { STX, 0x01, 0x00, 0x02, 0x4B, (byte)n, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x4B, m_TelNo++);
         // The reset is queued right after the norm command, so the device receives it second.
         ResetOSD();
         return ReturnCodes.Success;
      }

      private ReturnCodes SetDevVideoType(int input)
      {
         // UVR50
         m_ActiveVideoInput = input;
         // Any non-zero input is sent as 1, so toggling from a recorded input of 3 sends 0.
         int n = input == 0 ? 0 : 1;
         byte[] arr = { STX, 0x01, 0x00, 0x02, 0x40, (byte)n, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x40, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes ToggleVideoType()
      {
         // Chooses the other input from the value recorded by SetDevVideoType.
         SetDevVideoType(m_ActiveVideoInput == 0 ? 1 : 0);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetDevDistanceUnit(ValvaRiaCOMM.DistanceUnits unit)
      {
         // Feet are sent as 3 and any other unit as 4, the same codes that the 0x3A reply is
         // decoded with.
         int val = (unit == DistanceUnits.feet) ? 3 : 4;
         byte[] arr = { STX, 0x01, 0x00, 0x02, 0x25, (byte)val, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x25, m_TelNo++);

         // The same unit value is sent a second time under command 0x26.
         arr[4] = 0x26;
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x26, m_TelNo++);
         // The device unit is recorded without waiting for any reply.
         m_DevDistanceUnit = unit;
         return ReturnCodes.Success;
      }

      private ReturnCodes SetDevLanguage(int language)
      {
         // EDE7 supports max 13 languages
         if (language < 1 || language > 13)
            language = 1;

         // Language numbers outside 1..13 have already been replaced by 1 at this point.
         byte[] arr = { STX, 0x01, 0x00, 0x02, 0x4A, (byte)language, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x4A, m_TelNo++);
         return ReturnCodes.Success;
      }

      private ReturnCodes SetDevDateFormat(int format)
      {
         // The format byte is passed on without a range check.
         byte[] arr = { STX, 0x01, 0x00, 0x02, 0x49, (byte)format, CR };
         cs.AddTelegramToQueue(arr, cTimeoutACK, 0, 0x49, m_TelNo++);
         return ReturnCodes.Success;
      }
      #endregion

      //======================================================================
      #region --- Background task ---
      //======================================================================
      /// <summary>
      /// Do housekeeping in a multi threading environment.
      /// </summary>
      internal override void BackgroundTask_Instance(int TickCount)
      {
         // Exceptions are logged rather than passed to the caller, so one failing pass does not
         // stop later calls.
         try
         {
            // only query if input buffer is almost empty
            if (cs.TelegramsInQueue > 10)
            {
               // With more than 10 telegrams waiting, the whole pass is skipped, including the
               // counter updates.
               clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.__Device_common, CLASS_NAME, "BackgrundTask", "Skipped sending background data");
               return;  // no query while busy
            }

            // query actual version information since device can only pass limited size textblock
            if (m_VersionInfo.Length == 0)
               if (unchecked(TickCount - m_GetVersionTimer) > 0)
               {
                  // Without a device ID the fallback text is set once, which leaves the string
                  // non-empty and ends the version queries.
                  if (m_HasDeviceId == false)
                     m_VersionInfo = "no version info availabe";
                  else
                  {
                     // Retried every 2 seconds until a reply fills m_VersionInfo.
                     m_GetVersionTimer = TickCount + cVersionQueryTime;
                     byte[] a50 = { STX, 0x00, 0x00, 0x01, 0x32, CR };	    // read Infotext0
                     // Queries wait for a reply rather than an ACK, so the ACK timeout is 0 and a
                     // response timeout is given.
                     cs.AddTelegramToQueue(a50, 0, cTimeoutResponse, 0x32, m_TelNo++);

                     clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.__Device_common, CLASS_NAME, "BackgrundTask", "Query version information");
                  }
               }

            // cluster over time
            if (unchecked(TickCount - m_GetDistMainTimeTimer) > 0)
            {
               // This query and the version query are the only ones sent while disconnected. A
               // reply to either sets m_ConnectionFlag again and lets the other queries resume.
               m_GetDistMainTimeTimer = TickCount + cDistMainQueryTime;
               byte[] a1 = { STX, 0x00, 0x00, 0x01, 0x2B, CR };		// read DistanceMain 
               cs.AddTelegramToQueue(a1, 0, m_TimeoutResponse, 0x2B, m_TelNo++);
            }

            // cluster over time
            if ((unchecked(TickCount - m_GetDistSatTimeTimer) > 0) && (m_ConnectionFlag))
            {
               m_GetDistSatTimeTimer = TickCount + cDistSatQueryTime;
               byte[] a2 = { STX, 0x00, 0x00, 0x01, 0x2C, CR };		// read DistanceSat 
               cs.AddTelegramToQueue(a2, 0, m_TimeoutResponse, 0x2C, m_TelNo++);
            }

            // cluster over time
            if ((m_HasDistanceUnit) && (!m_GotDistanceUnit) && (unchecked(TickCount - m_GetDistUnitTimeTimer) > 0) && (m_ConnectionFlag))
            {
               // Polled every 200 ms until the unit reply arrives and sets m_GotDistanceUnit.
               m_GetDistUnitTimeTimer = TickCount + cDistUnitQueryTime;
               byte[] a30 = { STX, 0x00, 0x00, 0x01, 0x3A, CR };	                              // queried until the distance unit is known
               cs.AddTelegramToQueue(a30, 0, m_TimeoutResponse, 0x3A, m_TelNo++);
            }

            if (unchecked(TickCount - m_GetInclinationLTimeTimer) > 0 && m_ConnectionFlag)
            {
               m_GetInclinationLTimeTimer = TickCount + cInclinationQueryTime;
               // The query command has to match the inclination type from the settings.
               if (m_IsDigitalInclination)
               {
                  byte[] a4 = { STX, 0x00, 0x00, 0x01, 0x2D, CR };		   // read Inklination digital
                  cs.AddTelegramToQueue(a4, 0, m_TimeoutResponse, 0x2D, m_TelNo++);
               }
               else
               {
                  byte[] a5 = { STX, 0x00, 0x00, 0x01, 0x2E, CR };		   // read Inklination analog
                  cs.AddTelegramToQueue(a5, 0, m_TimeoutResponse, 0x2E, m_TelNo++);
               }
            }

            // To reduce traffic temperature only queried every 3 sec.
            if (m_HasTemperature && (unchecked(TickCount - m_GetTemperatureTimeTimer) > 0) && (m_ConnectionFlag))
            {
               m_GetTemperatureTimeTimer = TickCount + cTemperatureQueryTime;
               byte[] a21 = { STX, 0x00, 0x00, 0x01, 0x40, CR };		// read Temperature
               cs.AddTelegramToQueue(a21, 0, m_TimeoutResponse, 0x40, m_TelNo++);
            }

            if (m_HasLaserMeasurement)
            {
               // This query has no timer, so it is queued on every pass until the camera constants
               // arrive.
               if (!m_GotCameraConstants && m_ConnectionFlag)
               {
                  byte[] a31 = { STX, 0x00, 0x00, 0x01, 0x3B, CR };		// read Camera consts.
                  cs.AddTelegramToQueue(a31, 0, m_TimeoutResponse, 0x3B, m_TelNo++);
                  clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.__Device_common, CLASS_NAME, "BackgrundTask", "Query Camera constants");
               }

               // Pan, rotation and lift are polled every 400, 400 and 800 ms.
               if (unchecked(TickCount - m_GetPanAngleTimeTimer) > 0 && m_ConnectionFlag)
               {
                  m_GetPanAngleTimeTimer = TickCount + cPanAngleQueryTime;
                  byte[] a32 = { STX, 0x00, 0x00, 0x01, 0x3C, CR };		// read Pan angle
                  cs.AddTelegramToQueue(a32, 0, m_TimeoutResponse, 0x3C, m_TelNo++);
               }

               if (unchecked(TickCount - m_GetRotAngleTimeTimer) > 0 && m_ConnectionFlag)
               {
                  m_GetRotAngleTimeTimer = TickCount + cRotAngleQueryTime;
                  byte[] a35 = { STX, 0x00, 0x00, 0x01, 0x3F, CR };		// read Rot angle
                  cs.AddTelegramToQueue(a35, 0, m_TimeoutResponse, 0x3F, m_TelNo++);
               }

               if (unchecked(TickCount - m_GetLiftTimeTimer) > 0 && m_ConnectionFlag)
               {
                  m_GetLiftTimeTimer = TickCount + cLiftQueryTime;
                  byte[] a34 = { STX, 0x00, 0x00, 0x01, 0x3E, CR };		// read Lift height
                  cs.AddTelegramToQueue(a34, 0, m_TimeoutResponse, 0x3E, m_TelNo++);
               }
            }

            if (m_StateVideoCounter && m_ConnectionFlag)
            {
               bool IsValid;
               double vcr = m_ValvaRiaCOMM.GetValue(Values.VCRPosition, out IsValid);
               // Sent only when the value has changed, so a steady counter causes no traffic.
               if (m_LastVCRCounter != vcr)
               {
                  SetVideoCounter(vcr);
                  m_LastVCRCounter = vcr;
               }
            }

            if (m_StatePhotoCounter && m_ConnectionFlag)
            {
               bool IsValid;
               double pcr = m_ValvaRiaCOMM.GetValue(Values.PhotosNumber, out IsValid);
               // The same rule applies to the photo count, with the sentinel forcing the first
               // send.
               if (m_LastPhotoCounter != pcr)
               {
                  SetPhotoCounter(pcr);
                  m_LastPhotoCounter = pcr;
               }
            }
         }
         catch (Exception ex)
         {
            clsLogging.WriteException(enmClassTypes.__Device_common, CLASS_NAME, "BackgrundTask", "", ex);
         }
      }
      #endregion

      //======================================================================
      #region --- communication delegates ---
      //======================================================================
      private string cs_evGetTelIDName(int TelegramID)
      {
         // IDs without an entry in commandNames are named "n.a.".
         return (commandNames.ContainsKey(TelegramID) == false) ? "n.a." : commandNames[TelegramID];
      }

      private void cs_evTimeout()
      {
         // Clearing the flag under the lock makes GetValue_Instance report every value invalid.
         m_Timeouts++;
         lock (m_locker)
         {
            m_ConnectionFlag = false;
         }
         // Resets the receiver, so a partly read frame is dropped and the next byte is taken from
         // the idle state.
         m_RecState = 0;
      }

      private void cs_evTelegramSent(int TelegramID, int UniqueID)
      {
         // Restarted on each sent telegram, so it measures time since the last send.
         m_ResponseTimer.Restart();
      }

      private void cs_evByteArrived(byte bin)
      {
         // Reply frames are STX, command, length low, length high, data and CR. This differs from
         // sent telegrams, which carry the command after the length.
         switch (m_RecState)
         {
            // *** idle ***
            case 0:
               switch (bin)
               {
                  case (ACK):
                     cs.ACKFound = true;
                     // An ACK also restores the connection flag after a timeout.
                     m_ConnectionFlag = true;
                     break;
                  case (NACK):
                     cs.NACKFound = true;
                     break;
                  case (STX):
                     // Any other byte while idle is ignored until an STX arrives.
                     m_RecState = 1;
                     break;
               }
               break;

            case 1:
               m_RecCmd = bin;
               m_RecState = 2;
               break;
            // *** read response data len ***
            case 2:
               m_RecDataLen = bin;
               m_RecState = 3;
               break;
            case 3:
               // For example, a low byte of 0x06 and a high byte of 0x00 give 6 data bytes.
               m_RecDataLen |= (bin << 8);
               m_RecIndex = 0;
               // A frame without data goes straight to waiting for CR.
               m_RecState = (m_RecDataLen == 0) ? 5 : 4;
               break;
            // *** read response ***
            case 4:
               // Bytes past the 120-byte buffer are counted but not stored, so the frame still
               // ends at its declared length.
               if (m_RecIndex < m_RecData.Length)
                  m_RecData[m_RecIndex] = bin;
               m_RecIndex++;
               if (m_RecIndex == m_RecDataLen)
                  m_RecState = 5;
               break;
            // *** end of data ***
            case 5:
               // Only a closing CR leads to decoding. Any other byte here drops the frame's data.
               if (bin == CR)       // 0x0D
               {
                  // the DeviceControl level will be notified asynchroneous, because serial port has its own event thread
                  lock (m_locker)
                  {
                     // Each reply overwrites its cached field. Commands without a case here are
                     // accepted and ignored.
                     switch (m_RecCmd)
                     {
                        case 0x2B:  // abs. Distanz
                           // A signed 16-bit raw value divided by the decimal factor. For example,
                           // 1234 becomes 12.34 with two decimal places, and the largest value,
                           // 32767, becomes 327.67.
                           m_valDistanceMain = (double)BitConverter.ToInt16(m_RecData, 0) / m_DistanceFactor;
                           AdjustDistanceToAppUnit(ref m_valDistanceMain);

                           if (m_LoggingBK)
                              clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.__Device_common, CLASS_NAME, "cs_evByteArrived", "Main dist: " + BitConverter.ToInt16(m_RecData, 0) + " --> " + m_valDistanceMain.ToString("0.00"));
                           break;

                        case 0x2C:  // schraege Distanz
                           m_valDistanceSat = (double)BitConverter.ToInt16(m_RecData, 0) / m_DistanceFactor;
                           AdjustDistanceToAppUnit(ref m_valDistanceSat);

                           if (m_LoggingBK)
                              clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.__Device_common, CLASS_NAME, "cs_evByteArrived", "Lat dist: " + BitConverter.ToInt16(m_RecData, 0) + " --> " + m_valDistanceSat.ToString("0.00"));
                           break;
                        case 0x2D:
                           // Both inclination replies are in hundredths, so a raw value of -250
                           // becomes -2.5.
                           m_valInclination = (double)BitConverter.ToInt16(m_RecData, 0) / 100;
                           break;
                        case 0x2E:
                           m_valInclination = (double)BitConverter.ToInt16(m_RecData, 0) / 100;
                           break;
                        case 0x32: // Infotext0                                         
                           // The placeholder is set first, so if the DateTime constructor throws
                           // on an invalid day or month the field is still non-empty and the
                           // version query stops.
                           m_VersionInfo = "?????";
                           m_VersionInfo = "Rev. " + m_RecData[0] + ", " + new DateTime(2000 + m_RecData[3], m_RecData[2], m_RecData[1]).ToShortDateString();
                           clsLogging.WriteForcedMsg(enmMsgTypes.FuncCall, enmClassTypes.__Device_common, CLASS_NAME, "cs_evByteArrived", "Device ID: " + m_VersionInfo);
                           break;
                        case 0x3A:
                           // Code 3 means feet and 4 means meter, the same codes
                           // SetDevDistanceUnit sends. Any other code is treated as meter and
                           // logged.
                           switch (m_RecData[0])
                           {
                              case 3: m_DevDistanceUnit = DistanceUnits.feet; break;
                              case 4: m_DevDistanceUnit = DistanceUnits.meter; break;
                              default:
                                 m_DevDistanceUnit = DistanceUnits.meter;
                                 clsLogging.WriteForcedMsg(enmMsgTypes.Warning, enmClassTypes.__Device_common, CLASS_NAME, "cs_evByteArrived", "unknown distance unit: " + m_RecData[0] + " --> assuming meter");
                                 break;
                           }
                           // Set after any reply, including an unknown unit code, so the unit
                           // query stops either way.
                           m_GotDistanceUnit = true;
                           clsLogging.WriteForcedMsg(enmMsgTypes.FuncCall, enmClassTypes.__Device_common, CLASS_NAME, "cs_evByteArrived", "device distance unit: " + m_DevDistanceUnit);
                           break;
                        case 0x3B:  // camera constants
                           // Only the first 6 data bytes are used.
                           m_CameraConst1 = BitConverter.ToInt16(m_RecData, 0);
                           m_CameraConst2 = BitConverter.ToInt16(m_RecData, 2);
                           m_CameraConst3 = BitConverter.ToInt16(m_RecData, 4);
                           m_GotCameraConstants = true;
                           break;
                        case 0x3C:  // pan angle
                           // Pan and rotation come in tenths of a unit, so a raw value of 455
                           // becomes 45.5.
                           m_valPanAngle = BitConverter.ToInt16(m_RecData, 0) / 10.0;
                           break;
                        case 0x3E:  // lift height
                           // Lift height is a single unsigned data byte.
                           m_valLiftHeight = m_RecData[0];
                           break;
                        case 0x3F:  // rotation angle
                           m_valRotAngle = BitConverter.ToInt16(m_RecData, 0) / 10.0;
                           break;
                        case 0x40:
                           // Divides the raw value by 9.367. For example, a raw value of 187 gives
                           // about 19.96.
                           m_valTemperature = BitConverter.ToInt16(m_RecData, 0) / 9.367;  // factor calculated per experiment
                           break;
                        case 0x47: break;
                        case 0x48: break;
                        case 0x49: break;
                        case 0x3D: break; // Vertical overlay mode MAIN
                        default:
                           break;
                     }
                  }
               }

               // After any fifth-state byte, whether CR or not, the reply counts as found, the
               // connection is marked as up and the receiver returns to idle.
               cs.ResponseFound = true;
               m_ConnectionFlag = true;
               m_RecState = 0;
               break;

            default:
               // An unexpected state is treated as idle again.
               m_RecState = 0;
               break;
         }
      }
      #endregion
   }
}
