using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using ValvaRia.VideoInterfaces;
using System.IO.Ports;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
  /// <summary>
  /// interface for the OPTIMESS OSD-Modul
  /// </summary>
  class Device_Optimess : DeviceBase
  {
    #region Constants

    const string CLASS_NAME = "Device_Optimess";

    const int cScreenWidth = 40;
    const int cScreenHeight = 25;
    const int cScreenXOffset = -1;
    const int cScreenYOffset = -1;

    const int cTimeoutResponse = 1000;
    const int cRetryCnt = 3;

    const int cDistMainQueryTime = 400;

    const int cFixDataQueryTime = 1000;

    #endregion

    #region Fields

    // ring buffer for telegram number
    private int m_TelNo;

    // receive state variable for decoding the incoming telegrams
    private int m_RecState;  // 0=wait for cmd, 1=wait data length, 2=read data
    private int m_RecCmd;
    private int m_RecDataLen;
    private int m_RecDataIndex;
    private byte[] m_RecData = new byte[120];

    // measured value variables
    private double m_valDistanceMain;
    private double m_valDistanceSat;
    private double m_valInclinationL;  // longitudinal
    private double m_valInclinationT;  // transversal
    private double m_valPanAngle;
    private double m_valTiltAngle;
    
    // control state variables
    private bool m_bStateScreen = true;  // on/off the screen output
    private bool m_bStateDistMain;  // on/off the main distance
    private bool m_bStateDate;  // on/off the Date
    private bool m_bStateTime;  // on/off the time
    private bool m_bStateInclinationL;  // on/off the longitudinal inclination
    private bool m_bStateInclinationT;  // on/off the transversal inclination
    private bool m_bStatePanAngle;
    private bool m_bStateTiltAngle;
    private bool m_bStateVideoCounter;
    private bool m_bStatePanRotDiagram;
    
    // coordinates
    private int m_DateX;
    private int m_DateY = 15;  // in addition for the station name
    private int m_TimeX = 15;
    private int m_TimeY = 15;  // in addition for the station name
    private int m_DistMainX;
    private int m_DistMainY = 16;
    private int m_InclinationLX;
    private int m_InclinationLY = 17;
    private int m_InclinationTX = 15;
    private int m_InclinationTY = 17;
    private int m_PanAngleX;
    private int m_PanAngleY = 18;
    private int m_TiltAngleX = 15;
    private int m_TiltAngleY = 18;
    private int m_VideoCounterX;
    private int m_VideoCounterY = 19;
    private int m_ViewDirectionX = 25;
    private int m_ViewDirectionY = 7;

    // other private variables
    private bool m_ObjectBackColor;
    private Stopwatch m_ResponseTimer = new Stopwatch();
    private int m_GetDistMainTimer;
    private int m_FixDataQueryTime;
    private string m_VersionInfo = "";  // received from module
    private double m_LastVCRCounter = -9999999;

    private int m_Baudrate;

    private bool m_HasPanTilt;

    private bool m_Logging;
    private bool m_LoggingBK;

    private readonly object m_locker = new object();

    #endregion Fields

    #region DeviceBase abstract methods

    /// <summary>
    /// Instance specific PreInit method; is called once from the DeviceBase implementation
    /// </summary>
    /// <returns></returns>
    internal override ReturnCodes PreInit_Instance()
    {
      // device specific encoding: Code Page 850
      m_encoding = Encoding.GetEncoding(850);

      m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

      m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging,
                                                       m_DeviceInfo.InternalName);
      m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK,
                                                        m_DeviceInfo.InternalName);

      m_HasPanTilt = (bool)Settings.GetDeviceSetting(Settings.DevSettings.HasPanDef0,
                                                         m_DeviceInfo.InternalName);

      m_Baudrate = (int)Settings.GetDeviceSetting(Settings.DevSettings.Baudrate,
                                                      m_DeviceInfo.InternalName);
      // A stored 0 means no baud rate is configured, so it falls back to 19200.
      if (m_Baudrate == 0)  // 0 means not set
        m_Baudrate = 19200;

      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// Instance specific Init method
    /// </summary>
    /// <returns></returns>
    internal override ReturnCodes Init_Instance()
    {
      // shutdown a serial port from a previous initilisation
      if (this.cs != null)
        Shutdown();

      // init a serial port
      this.cs = new clsSerial();
      if (!cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, Handshake.None,
                   "Optimess", cRetryCnt))
        return ReturnCodes.cReturnCode_ErrorInitInterface;

      cs.evByteArrived += cs_evByteArrived;
      cs.evTelegramSent += cs_evTelegramSent;
      cs.evTimeout += cs_evTimeout;
      
      // initiate device
      DEInit();

      return ReturnCodes.cReturnCode_Ok;
    }
    
    /// <summary>
    /// Instance specific Shutdown method
    /// </summary>
    internal override void Shutdown_Instance()
    {
      if (cs != null)
        cs.Close();
      this.cs = null;
    }

    /// <summary>
    /// Instance specific CheckFunction method
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    internal override ReturnCodes CheckFunction_Instance(Functions functionID)
    {
      switch (functionID)
      {
        case Functions.cFunctionClearScreen:
        case Functions.cFunctionDELineWrite:
        case Functions.cFunctionDELineDelete:
        case Functions.cFunctionWriteTextYTime:
        case Functions.cFunctionLoadCharset:
        case Functions.cFunctionWriteMask:
        case Functions.cFunctionSetAppDistanceUnit:
        case Functions.cFunctionSetDateAndTime:
        case Functions.cFunctionShowIDText:
        case Functions.cFunctionDEInit:
        case Functions.cFunctionObjectToggleBackgroundColor:
        case Functions.cFunctionObjectToggle:
        case Functions.cFunctionObjectOnOff:
        case Functions.cFunctionObjectSetPosition:
          return ReturnCodes.cReturnCode_Ok;
      }
      return ReturnCodes.cReturnCode_FunctionNotSupported;
    }

    /// <summary>
    /// Instance specific ExecuteFunction method
    /// </summary>
    /// <param name="functionID"></param>
    /// <param name="i1"></param>
    /// <param name="i2"></param>
    /// <param name="i3"></param>
    /// <param name="s"></param>
    /// <returns></returns>
    internal override ReturnCodes ExecuteFunction_Instance(Functions functionID,
                                           int i1, int i2, int i3, string s)
    {
      ReturnCodes rCode;

      switch (functionID)
      {
        case Functions.cFunctionClearScreen:
          // A positive i3 means waiting for the clear to be acknowledged.
          if (i3 > 0)
            rCode = ClearScreen();
          else  // don't wait till command is finished
            rCode = ClearScreen(false);
          break;

        case Functions.cFunctionDELineWrite:
          rCode = WriteTextXY(i1, i2, i3, s, true); // i1: X; i2: Y; i3: Color
          break;

        case Functions.cFunctionDELineDelete:
          rCode = DeleteTextXY(i1, i2, i3);  // i1: X; i2: Y; i3: Length
          break;

        case Functions.cFunctionWriteTextYTime:
          rCode = WriteTextYTime(i1, i2, s);  // i1: Y; i2: length; s: message
          break;

        case Functions.cFunctionWriteMask:
          rCode = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);  // i1: 1
          break;

        case Functions.cFunctionLoadCharset:
          WriteCharset();
          rCode = ReturnCodes.cReturnCode_Ok;
          break;

        case Functions.cFunctionShowIDText:
          rCode = ShowIDText();
          break;

        case Functions.cFunctionDEInit:
          rCode = DEInit();
          break;

        case Functions.cFunctionObjectToggle:
          rCode = ObjectToggle((OSDObjects)i1);  // i1: OSDObject
          break;

        case Functions.cFunctionObjectOnOff:
          rCode = ObjectOnOff((OSDObjects)i1, i2!=0);  // i1: OSDObject; i2: 0: off, x: on
          break;

        case Functions.cFunctionObjectSetPosition:
          rCode = ObjectSetPos((OSDObjects)i1, i2, i3);
          break;

        case Functions.cFunctionObjectToggleBackgroundColor:
          rCode = ObjectToggleBackColor();
          break;

        case Functions.cFunctionSetDateAndTime:
          rCode = SetDateAndTime();
          break;

        case Functions.cFunctionSetAppDistanceUnit:
          rCode = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
          break;

        default:
          rCode = ReturnCodes.cReturnCode_FunctionNotSupported;
          break;
      }
      return rCode;
    }

    /// <summary>
    /// Instance specific CheckValue method
    /// </summary>
    /// <param name="valueID"></param>
    /// <returns></returns>
    internal override ReturnCodes CheckValue_Instance(Values valueID)
    {
      switch (valueID)
      {
        case Values.cValueDistanceMain:
        case Values.cValueDistanceSat:
        case Values.cValueInclinationLongitudinal:
        case Values.cValueInclinationTransversal:
        case Values.cValuePanAngle:
        case Values.cValueTiltAngle:
          return ReturnCodes.cReturnCode_Ok;
      }
      return ReturnCodes.cReturnCode_ValueNotSupported;
    }

    /// <summary>
    /// Instance specific CheckValueSet method
    /// </summary>
    /// <param name="valueID"></param>
    /// <returns></returns>
    internal override ReturnCodes CheckValueSet_Instance(Values valueID)
    {
      switch (valueID)
      {
        case Values.cValueDistanceMain:
          return ReturnCodes.cReturnCode_Ok;
      }
      return ReturnCodes.cReturnCode_ValueNotSupported;
    }

    /// <summary>
    /// Instance specific GetValue method
    /// </summary>
    /// <param name="valueID"></param>
    /// <param name="IsValid"></param>
    /// <returns></returns>
    internal override double GetValue_Instance(Values valueID, out bool IsValid)
    {
      double val;

      lock (m_locker) // lock the whole code
      {
        IsValid = m_ConnectionFlag;

        switch (valueID)
        {
          case Values.cValueDistanceMain:
            val = m_valDistanceMain;
            break;

          case Values.cValueDistanceSat:
            val = m_valDistanceSat;
            break;

          case Values.cValueInclinationLongitudinal:
            val = m_valInclinationL;
            break;

          case Values.cValueInclinationTransversal:
            val = m_valInclinationT;
            break;

          case Values.cValuePanAngle:
            val = m_valPanAngle;
            break;

          case Values.cValueTiltAngle:
            val = m_valTiltAngle;
            break;

          default:
            // For an unknown value ID the result is marked invalid and a -999999 sentinel is
            // returned.
            val = -999999.0;
            IsValid = false;
            break;
        }
      }

      return val;
    }

    /// <summary>
    /// Instance specific GetValueUnit method
    /// </summary>
    /// <param name="valueID"></param>
    /// <returns></returns>
    internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
    {
      switch (valueID)
      {
        case Values.cValuePanAngle:
        case Values.cValueTiltAngle:
          return MeasuringUnits.cDegree;
      }
      // Everything except pan and tilt is reported in meters, including the inclinations, which
      // are really percent.
      return MeasuringUnits.cMeter;
    }

    /// <summary>
    /// Instance specific SetValue method
    /// </summary>
    /// <param name="valueID"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    internal override ReturnCodes SetValue_Instance(Values valueID, double value)
    {
      switch (valueID)
      {
        case Values.cValueDistanceMain:
          return SetDistance(value, false);

        case Values.cValueDistanceSat:
          return SetDistance(value, true);  // not supported

        default:
          return ReturnCodes.cReturnCode_ValueNotSupported;
      }
    }

    /// <summary>
    /// Instance specific CheckObject method
    /// </summary>
    /// <param name="objectID"></param>
    /// <returns></returns>
    internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
    {
      ObjectTableEntry OTE = new ObjectTableEntry(objectID);

      switch (objectID)
      {
        case OSDObjects.cObjectScreen:
          OTE.Supported = true;
          OTE.CanToggle = true;
          OTE.CanOnOff = true;
          OTE.CanPosition = false;
          OTE.CanToggleContent = false;
          OTE.CanFormat = false;
          break;

        case OSDObjects.cObjectDate:
          OTE.Supported = true;
          OTE.CanToggle = true;
          OTE.CanOnOff = true;
          OTE.CanPosition = true;
          OTE.CanToggleContent = false;
          OTE.CanFormat = false;
          break;

        case OSDObjects.cObjectTime:
          OTE.Supported = true;
          OTE.CanToggle = true;
          OTE.CanOnOff = true;
          OTE.CanPosition = true;
          OTE.CanToggleContent = false;
          OTE.CanFormat = false;
          break;

        case OSDObjects.cObjectMainDistance:
          OTE.Supported = true;
          OTE.CanToggle = true;
          OTE.CanOnOff = true;
          OTE.CanPosition = true;
          OTE.CanToggleContent = false;
          OTE.CanFormat = false;
          break;

        case OSDObjects.cObjectInclinationLong1:
          OTE.Supported = true;
          OTE.CanToggle = true;
          OTE.CanOnOff = true;
          OTE.CanPosition = true;
          OTE.CanToggleContent = false;
          OTE.CanFormat = false;
          break;

        case OSDObjects.cObjectInclinationTrans1:
          OTE.Supported = true;
          OTE.CanToggle = true;
          OTE.CanOnOff = true;
          OTE.CanPosition = true;
          OTE.CanToggleContent = false;
          OTE.CanFormat = false;
          break;

        case OSDObjects.cObjectPanAngle:
        case OSDObjects.cObjectTiltAngle:
          if (m_HasPanTilt)
          {
            OTE.Supported = true;
            OTE.CanToggle = true;
            OTE.CanOnOff = true;
            OTE.CanPosition = true;
            OTE.CanToggleContent = false;
            OTE.CanFormat = false;
          }
          break;

        case OSDObjects.cObjectVideoCounter:
          OTE.Supported = true;
          OTE.CanToggle = true;
          OTE.CanOnOff = true;
          OTE.CanPosition = true;
          OTE.CanToggleContent = false;
          OTE.CanFormat = false;
          break;

        case OSDObjects.cObjectPanRotDiagram:
          if (m_HasPanTilt)
          {
            OTE.Supported = true;
            OTE.CanToggle = true;
            OTE.CanOnOff = true;
            OTE.CanPosition = true;
            OTE.CanToggleContent = false;
            OTE.CanFormat = false;
          }
          break;
      }
      return OTE;
    }

    /// <summary>
    /// Interface version; Instance specific; If not supported by the instance the device class,
    /// then the value is only requested from the DLL
    /// </summary>
    /// <param name="functionID"></param>
    /// <param name="i1"></param>
    /// <returns></returns>
    internal override int QueryFeature_Instance(Functions functionID, int i1)
    {
      switch (functionID)
      {
        case Functions.cFunctionGetTextmatrixWidth:
          return cScreenWidth;

        case Functions.cFunctionGetTextmatrixHeight:
          return cScreenHeight;

        case Functions.cFunctionModuleGetInterfaceVersion:
          return 1;

        default:
          return 0;
      }
    }

    /// <summary>
    /// return the version as a string, e.g. "1.12.6"
    /// If the device doesn't support this feature, then an empty string must be returned
    /// </summary>
    /// <returns></returns>
    internal override string GetDeviceID()
    {
      return m_VersionInfo;
    }

    #endregion

    #region Device functions

    /// <summary>
    /// init the OSD hardware
    /// </summary>
    /// <returns></returns>
    private ReturnCodes DEInit()
    {
      if (m_Logging)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Diagnose, clsCore.enmClassTypes.ValvaRiaCOMMLib,
                                  CLASS_NAME, "DEInit", "");

      // A ping with command 0 is the first exchange; its reply sets the connection flag that the
      // background version query waits for.
      Ping(0);

      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// shows the module version and counter-cycles
    /// </summary>
    /// <returns></returns>
    private ReturnCodes ShowIDText()
    {
      ClearScreen();

      WriteTextXY(1, 2, 0, m_VersionInfo, false);
      
      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// Clear screen
    /// </summary>
    /// <returns></returns>
    private ReturnCodes ClearScreen()
    {
      if (m_Logging)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Diagnose, clsCore.enmClassTypes.ValvaRiaCOMMLib,
                                  CLASS_NAME, "ClearScreen", "");

      Byte[] byData = { 6, 2, 0xFF, 0xFF };
      // The reply ID is the command byte itself; the ping that follows is what waits for the
      // answer.
      cs.AddTelegramToQueue(byData, 0, 0, byData[0], m_TelNo++);  // add telegram to queue, wait till command is finished

      Ping(6);

      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// write a string on a certain position
    /// </summary>
    /// <param name="X"></param>
    /// <param name="Y"></param>
    /// <param name="colormix"></param>
    /// <param name="Text"></param>
    /// <param name="convertCharset"></param>
    /// <returns></returns>
    private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool convertCharset)
    {
      // Callers use 1-based coordinates; the module expects 0-based ones, so both axes are shifted
      // down by one.
      X += cScreenXOffset;
      Y += cScreenYOffset;

      Byte[] byPreData  = { 10, 0, (Byte)X, (Byte)Y };  // cmd, length, coordinates
      Byte[] byText     = m_encoding.GetBytes(Text);
      if (convertCharset)
        ConvertText(byText);

      Byte[] byPostData = { 0 };

      // The length byte counts the two coordinate bytes, the text and the trailing zero
      // terminator.
      byPreData[1] = (Byte)(byText.Length + 3);  // 2 data bytes + 1-up length

      Byte[] byData = new Byte[byPreData.Length + byText.Length + byPostData.Length];
      Buffer.BlockCopy(byPreData, 0, byData, 0, byPreData.Length);
      Buffer.BlockCopy(byText, 0, byData, byPreData.Length, byText.Length);
      Buffer.BlockCopy(byPostData, 0, byData, byPreData.Length+byText.Length, byPostData.Length);

      // 52 is passed as the expected reply ID here instead of the command code.
      cs.AddTelegramToQueue(byData, 0, 0, 52, m_TelNo++);  // add telegram to queue

      Ping(byPreData[0]);

      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// deletes a text on a certain position
    /// </summary>
    /// <param name="X"></param>
    /// <param name="Y"></param>
    /// <param name="Length"></param>
    /// <returns></returns>
    private ReturnCodes DeleteTextXY(int X, int Y, int Length)
    {
      return WriteTextXY(X, Y, 0, new string(' ', Length), false);
    }

    /// <summary>
    /// Toggle the OSD-Object on or off according to the current state.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private ReturnCodes ObjectToggle(OSDObjects obj)
    {
      bool OnOff;

      switch (obj)
      {
        case OSDObjects.cObjectScreen:
          OnOff = !m_bStateScreen;
          break;

        case OSDObjects.cObjectDate:
          OnOff = !m_bStateDate;
          break;

        case OSDObjects.cObjectTime:
          OnOff = !m_bStateTime;
          break;

        case OSDObjects.cObjectMainDistance:
          OnOff = !m_bStateDistMain;
          break;

        case OSDObjects.cObjectInclinationLong1:
          OnOff = !m_bStateInclinationL;
          break;

        case OSDObjects.cObjectInclinationTrans1:
          OnOff = !m_bStateInclinationT;
          break;

        case OSDObjects.cObjectPanAngle:
          OnOff = !m_bStatePanAngle;
          break;

        case OSDObjects.cObjectTiltAngle:
          OnOff = !m_bStateTiltAngle;
          break;

        case OSDObjects.cObjectVideoCounter:
          OnOff = !m_bStateVideoCounter;
          break;

        case OSDObjects.cObjectPanRotDiagram:
          OnOff = !m_bStatePanRotDiagram;
          break;

        default:
          OnOff = false;  // off
          break;
      }

      return ObjectOnOff(obj, OnOff);
    }

    /// <summary>
    /// Switch the OSD-Object on or off.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="bState"></param>
    /// <returns></returns>
    private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
    {
      byte[] byData = null;

      switch (obj)
      {
        case OSDObjects.cObjectScreen:
          byData = new byte[] { 3, 1, (byte)(bState ? 1 : 0) };
          // The state flags mirror what was last sent, and ObjectToggle inverts them. They are
          // updated as soon as the telegram is queued, whether or not it is acknowledged.
          m_bStateScreen = bState;
          break;

        case OSDObjects.cObjectDate:
          // The command 11 telegram carries four X/Y pairs: distance, time, date and longitudinal
          // inclination. A pair of 0x80 leaves that object unchanged, and 255,255 switches it off
          // unless a position is written in its place.
          byData = new byte[] { 11, 10, 0x80, 0x80, 0x80, 0x80, 255, 255, 0x80, 0x80, 0x80, 0x80 };
          if (bState) // refresh position in case we've received new position from an SD Card file
          {
            byData[6] = (byte)(m_DateX);
            byData[7] = (byte)(m_DateY);
          }
          m_bStateDate = bState;
          break;

        case OSDObjects.cObjectTime:
          byData = new byte[] { 11, 10, 0x80, 0x80, 255, 255, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 };
          if (bState) // refresh position in case we've received new position from an SD Card file
          {
            byData[4] = (byte)(m_TimeX);
            byData[5] = (byte)(m_TimeY);
          }
          m_bStateTime = bState;
          break;

        case OSDObjects.cObjectMainDistance:
          byData = new byte[] { 11, 10, 255, 255, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 };
          if (bState) // refresh position in case we've received new position from an SD Card file
          {
            byData[2] = (byte)(m_DistMainX);
            byData[3] = (byte)(m_DistMainY);
          }
          m_bStateDistMain = bState;
          break;

        case OSDObjects.cObjectInclinationLong1:
          byData = new byte[] { 11, 10, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 255, 255 };
          if (bState) // refresh position in case we've received new position from an SD Card file
          {
            byData[10] = (byte)(m_InclinationLX);
            byData[11] = (byte)(m_InclinationLY);
          }
          m_bStateInclinationL = bState;
          break;

        case OSDObjects.cObjectInclinationTrans1:
          byData = new byte[] { 11, 10, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 255, 255, 0x80, 0x80 };
          if (bState) // refresh position in case we've received new position from an SD Card file
          {
            byData[8] = (byte)(m_InclinationTX);
            byData[9] = (byte)(m_InclinationTY);
          }
          m_bStateInclinationT = bState;
          break;

        case OSDObjects.cObjectPanAngle:
          // Without pan/tilt hardware no telegram is built, so the method falls through to
          // FunctionFailed and the state flag stays unchanged.
          if (m_HasPanTilt)
          {
            // The command 23 telegram carries three pairs: pan, tilt and the pan/rotation diagram,
            // using the same 0x80 and 255 conventions as command 11.
            byData = new byte[] { 23, 6, 255, 255, 0x80, 0x80, 0x80, 0x80 };
            if (bState) // refresh position in case we've received new position from an SD Card file
            {
              byData[2] = (byte)(m_PanAngleX);
              byData[3] = (byte)(m_PanAngleY);
            }
            m_bStatePanAngle = bState;
          }
          break;

        case OSDObjects.cObjectTiltAngle:
          if (m_HasPanTilt)
          {
            byData = new byte[] { 23, 6, 0x80, 0x80, 255, 255, 0x80, 0x80 };
            if (bState) // refresh position in case we've received new position from an SD Card file
            {
              byData[4] = (byte)(m_TiltAngleX);
              byData[5] = (byte)(m_TiltAngleY);
            }
            m_bStateTiltAngle = bState;
          }
          break;

        case OSDObjects.cObjectVideoCounter:
          // The video counter has its own command, 20, with a single X/Y pair; 255,255 hides it.
          byData = new byte[] { 20, 2, 255, 255 };
          if (bState) // refresh position in case we've received new position from an SD Card file
          {
            byData[2] = (byte)(m_VideoCounterX);
            byData[3] = (byte)(m_VideoCounterY);
          }
          m_bStateVideoCounter = bState;
          break;

        case OSDObjects.cObjectPanRotDiagram:
          if (m_HasPanTilt)
          {
            byData = new byte[] { 23, 6, 0x80, 0x80, 0x80, 0x80, 255, 255 };
            if (bState) // refresh position in case we've received new position from an SD Card file
            {
              byData[6] = (byte)(m_ViewDirectionX);
              byData[7] = (byte)(m_ViewDirectionY);
            }
            m_bStatePanRotDiagram = bState;
          }
          break;

        default:
          return ReturnCodes.cReturnCode_FunctionFailed;
      }

      if (byData != null)
      {
        cs.AddTelegramToQueue(byData, 0, 0, (int)byData[0], m_TelNo++);  // add telegram to queue
        return ReturnCodes.cReturnCode_Ok;
      }

      return ReturnCodes.cReturnCode_FunctionFailed;
    }

    /// <summary>
    /// Sets the object position
    /// </summary>
    /// <param name="obj">OSD Object</param>
    /// <param name="X">X position</param>
    /// <param name="Y">Y position</param>
    /// <returns></returns>
    private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
    {
      byte[] byData = null;

      // The same 1-based to 0-based shift as in WriteTextXY. The stored positions are kept in
      // module coordinates, which is what ObjectOnOff later resends.
      X += cScreenXOffset;
      Y += cScreenYOffset;

      switch (obj)
      {
        case OSDObjects.cObjectDate:
          m_DateX = X;
          m_DateY = Y;
          byData = new byte[] { 11, 10, 0x80, 0x80, 0x80, 0x80, 255, 255, 0x80, 0x80, 0x80, 0x80 };
          byData[6]  = (byte)m_DateX;
          byData[7] = (byte)m_DateY;
          m_bStateDate = true;
          break;

        case OSDObjects.cObjectTime:
          m_TimeX = X;
          m_TimeY = Y;
          byData = new byte[] { 11, 10, 0x80, 0x80, 255, 255, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 };
          byData[4] = (byte)m_TimeX;
          byData[5] = (byte)m_TimeY;
          m_bStateTime = true;
          break;

        case OSDObjects.cObjectMainDistance:
          m_DistMainX = X;
          m_DistMainY = Y;
          byData = new byte[] { 11, 10, 255, 255, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 };
          byData[2] = (byte)m_DistMainX;
          byData[3] = (byte)m_DistMainY;
          m_bStateDistMain = true;
          break;

        case OSDObjects.cObjectInclinationLong1:
          m_InclinationLX = X;
          m_InclinationLY = Y;
          byData = new byte[] { 11, 10, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 255, 255 };
          byData[10] = (byte)m_InclinationLX;
          byData[11] = (byte)m_InclinationLY;
          m_bStateInclinationL = true;
          break;

        case OSDObjects.cObjectInclinationTrans1:
          m_InclinationTX = X;
          m_InclinationTY = Y;
          byData = new byte[] { 11, 10, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 255, 255, 0x80, 0x80 };
          byData[8] = (byte)m_InclinationTX;
          byData[9] = (byte)m_InclinationTY;
          m_bStateInclinationT = true;
          break;

        case OSDObjects.cObjectPanAngle:
          if (m_HasPanTilt)
          {
            m_PanAngleX = X;
            m_PanAngleY = Y;
            byData = new byte[] { 23, 6, 255, 255, 0x80, 0x80, 0x80, 0x80 };
            byData[2] = (byte)m_PanAngleX;
            byData[3] = (byte)m_PanAngleY;
            m_bStatePanAngle = true;
          }
          break;

        case OSDObjects.cObjectTiltAngle:
          if (m_HasPanTilt)
          {
            m_TiltAngleX = X;
            m_TiltAngleY = Y;
            byData = new byte[] { 23, 6, 0x80, 0x80, 255, 255, 0x80, 0x80 };
            byData[4] = (byte)m_TiltAngleX;
            byData[5] = (byte)m_TiltAngleY;
            m_bStateTiltAngle = true;
          }
          break;

        case OSDObjects.cObjectVideoCounter:
          m_VideoCounterX = X;
          m_VideoCounterY = Y;
          byData = new byte[] { 20, 2, 255, 255 };
          byData[2] = (byte)m_VideoCounterX;
          byData[3] = (byte)m_VideoCounterY;
          m_bStateVideoCounter = true;
          break;

        case OSDObjects.cObjectPanRotDiagram:
          if (m_HasPanTilt)
          {
            m_ViewDirectionX = X;
            m_ViewDirectionY = Y;
            byData = new byte[] { 23, 6, 0x80, 0x80, 0x80, 0x80, 255, 255 };
            byData[6] = (byte)m_ViewDirectionX;
            byData[7] = (byte)m_ViewDirectionY;
            m_bStatePanRotDiagram = true;
          }
          break;

        default:
          return ReturnCodes.cReturnCode_FunctionFailed;
      }

      if (byData != null)
      {
        cs.AddTelegramToQueue(byData, 0, 0, (int)byData[0], m_TelNo++);  // add telegram to queue
        return ReturnCodes.cReturnCode_Ok;
      }

      return ReturnCodes.cReturnCode_FunctionFailed;
    }

    private ReturnCodes ObjectToggleBackColor()
    {
      if (m_Logging)
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Diagnose, clsCore.enmClassTypes.ValvaRiaCOMMLib,
                                  CLASS_NAME, "ClearScreen", "");

      // The background flag flips before sending; 255 selects the alternate background and 0 the
      // normal one.
      m_ObjectBackColor = !m_ObjectBackColor;
      Byte[] byData = { 9, 1, (byte)(m_ObjectBackColor ? 255 : 0) };
      cs.AddTelegramToQueue(byData, 0, 0, byData[0], m_TelNo++);  // add telegram to queue

      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// Set the distance for the main distance
    /// </summary>
    /// <param name="newDistance"></param>
    /// <param name="isSatDistance"> ignored</param>
    /// <returns></returns>
    private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
    {
      // The display has no satellite-distance field, so nothing is queued.
      if (isSatDistance) // Sat distance not supported by the display
        return ReturnCodes.cReturnCode_ValueNotSupported;

      AdjustDistanceFromAppUnit(ref newDistance);

      byte[] byData;

      // The distance is sent in centimetres, as the low three bytes of a little-endian int; e.g.
      // 12.34 m gives 1234, which is 0xD2 0x04 0x00. The value is rounded to whole centimetres, and
      // values beyond the 24-bit range lose their high byte.
      byte[] byValue = BitConverter.GetBytes((int)Math.Round(newDistance * 100));
      byData = new Byte[] { 5, 3, byValue[0], byValue[1], byValue[2] };

      cs.AddTelegramToQueue(byData, 0, 0, byData[0], m_TelNo++);  // add telegram to queue

      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// Sets the time-difference from Video Start to the particular observation point
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    private ReturnCodes SetVideoCounter(double seconds)
    {
      byte[] byData;
      TimeSpan tspan = TimeSpan.FromSeconds(seconds);

      byData = new byte[] { 21, 3, 0, 0, 0 };

      int val = tspan.Seconds;
      // Packed BCD: tens go in the high nibble and units in the low nibble; e.g. 45 s becomes
      // 0x45. Whole days are dropped, so only the hour, minute and second fields are sent.
      byData[2] = (Byte)(((val / 10) << 4) + (val % 10));
      val = tspan.Minutes;
      byData[3] = (Byte)(((val / 10) << 4) + (val % 10));
      val = tspan.Hours;
      byData[4] = (Byte)(((val / 10) << 4) + (val % 10));

      cs.AddTelegramToQueue(byData, 0, 0, byData[0], m_TelNo++);  // add telegram to queue

      return ReturnCodes.cReturnCode_Ok;
    }

    /// <summary>
    /// sends the date and time to the goniometer
    /// </summary>
    /// <returns></returns>
    private ReturnCodes SetDateAndTime()
    {
      byte[] byData = null;

      // set the date
      DateTime dt = DateTime.Now;

      // Byte 2 of the date telegram is left at 0; the day, month and two-digit year go into bytes
      // 3..5 in BCD.
      byData = new Byte[] { 7, 4, 0, 0, 0, 0 };

      int val = dt.Day;
      byData[3] = (Byte)(((val / 10) << 4) + (val % 10));
      val = dt.Month;
      byData[4] = (Byte)(((val / 10) << 4) + (val % 10));
      // Only the last two digits of the year are sent; e.g. a year ending in 24 becomes 0x24.
      val = dt.Year % 100;
      byData[5] = (Byte)(((val / 10) << 4) + (val % 10));

      cs.AddTelegramToQueue(byData, 0, 0, byData[0], m_TelNo++);  // add telegram to queue

      // set the time
      byData = new Byte[] { 8, 4, 0, 0, 0, 0x88 };

      val = dt.Second;
      byData[2] = (Byte)(((val / 10) << 4) + (val % 10));
      val = dt.Minute;
      byData[3] = (Byte)(((val / 10) << 4) + (val % 10));
      val = dt.Hour;
      byData[4] = (Byte)(((val / 10) << 4) + (val % 10));

      cs.AddTelegramToQueue(byData, 0, 0, byData[0], m_TelNo++);  // add telegram to queue

      return ReturnCodes.cReturnCode_Ok;
    }

    private ReturnCodes Ping(int cmd)
    {
      // modules sends errorcode if the same cmd-code is repeatedly sent
      Byte[] byData = { 1, 1, 0xFF };  // cmd, length

      cs.AddTelegramToQueue(byData, 0, cTimeoutResponse, cmd, m_TelNo++);  // add telegram to queue

      return ReturnCodes.cReturnCode_Ok;
    }

    #endregion Device functions

    #region Character convertion

    /// <summary>
    /// Converts the character table 850 to the device specific charset
    /// </summary>
    /// <param name="arr"></param>
    private void ConvertText(Byte[] arr)
    {
      for (int i = 0; i < arr.Length; i++)
      {
        switch(arr[i])
        {
          case 0x84:  // ä
            arr[i] = 0x7B;
            break;

          case 0x94:  // ö
            arr[i] = 0x7C;
            break;

          case 0x81:  // ü
            arr[i] = 0x7D;
            break;

          case 0xE1:  // ß
            arr[i] = 0x7E;
            break;

          case 0x8E:  // Ä
            arr[i] = 0x5B;
            break;

          case 0x99:  // Ö
            arr[i] = 0x5C;
            break;

          case 0x9A:  // Ü
            arr[i] = 0x5D;
            break;
        }
      }
    }

    
    #endregion Character convertion
    /// <summary>
    /// Background routine - called every 300ms
    /// </summary>
    /// <param name="TickCount"></param>
    internal override void BackgroundTask_Instance(int TickCount)
    {
      // Any exception is logged and swallowed so that a background cycle never propagates a
      // failure.
      try
      {
        // query distances all 400ms
        if (unchecked(TickCount - m_GetDistMainTimer) > 0)
        {
          // Distances are polled on a tick deadline. TickCount comes from the caller, and a wrap
          // to a negative value would stall the comparison until the deadline is passed again.
          m_GetDistMainTimer = TickCount + cDistMainQueryTime;
          Byte[] byData = { 22, 0 };
          cs.AddTelegramToQueue(byData, 0, cTimeoutResponse, byData[0], m_TelNo++);  // add telegram to queue
        }

        // The version is requested at most once per second, only while the link is up, and only
        // until a non-empty reply has been stored.
        if (m_VersionInfo.Length == 0 && unchecked(TickCount - m_FixDataQueryTime) > 0
          && m_ConnectionFlag)
        {
          m_FixDataQueryTime = TickCount + cFixDataQueryTime;
          Byte[] byData = { 2, 0 };  // get version info: CPU-ID, Scan-Frequency
          // The reply ID is 22, not the command code 2.
          cs.AddTelegramToQueue(byData, 0, cTimeoutResponse, 22, m_TelNo++);  // add telegram to queue
        }

        if (m_bStateVideoCounter && m_ConnectionFlag)
        {
          bool IsValid;
          double val = m_ValvaRiaCOMM.GetValue(Values.cValueVideoPosPoint, out IsValid);
          // The video counter is resent only when the application value changes. The -9999999
          // start value forces the first send. IsValid is not checked.
          if (m_LastVCRCounter != val)
          {
            SetVideoCounter(val);
            m_LastVCRCounter = val;
          }
        }
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMMLib, CLASS_NAME,
                                  "BackgroundTask", "", ex);
      }
    }

    #region Serial communication

    /// <summary>
    /// evTimeout callback function
    /// </summary>
    private void cs_evTimeout()
    {
      // The timeout counter is incremented outside the lock.
      m_Timeouts++;
      lock(m_locker) { m_ConnectionFlag = false; }
      // A timeout drops any partly received telegram, so the next byte is read as a new command.
      m_RecState = 0;
    }

    /// <summary>
    /// evTelegramSent callback function
    /// </summary>
    private void cs_evTelegramSent(int TelegramID, int UniqueID)
    {
      m_ResponseTimer.Restart();
    }

    /// <summary>
    /// evByteArrived callback function - state machine
    /// </summary>
    /// <param name="bin"></param>
    private void cs_evByteArrived(byte bin)
    {
      switch (m_RecState)
      {
        // Receive states: 0 expects the command byte, 1 expects the length byte, and 2 collects
        // that many data bytes.
        case 0: // wait for cmd
          m_RecCmd = bin;
          m_RecState = 1;
          break;

        case 1: // wait for length
          // Any length above 80 is taken as a framing error, and the machine goes back to waiting
          // for a command byte. This also keeps writes inside the 120-byte receive buffer.
          if (bin > 80)
          {
            m_RecState = 0;
            break;
          }
          if (bin == 0)  // reply without data is complete
          {
            lock(m_locker)
            {
              m_ConnectionFlag = true;
              cs.ResponseFound = true;
            }
            m_RecState = 0;
            break;
          }
          m_RecDataLen = bin;
          m_RecDataIndex = 0;
          m_RecState = 2;
          break;

        case 2: // read in the data bytes
          // The index is compared only after it has been incremented; a declared length of 0 is
          // completed in state 1 and never reaches this state.
          m_RecData[m_RecDataIndex++] = bin;
          if (m_RecDataIndex == m_RecDataLen)
          {
            lock(m_locker)
            {
              // Completing any whole reply marks the link as up. The connection flag, the parsed
              // values and ResponseFound are set under the same lock that GetValue_Instance takes,
              // so a reader never sees a half-updated set.
              m_ConnectionFlag = true;  // at least once the connection to the module made
              cs.ResponseFound = true;
              m_RecState = 0;
              switch (m_RecCmd)
              {
                case 2: // version info
                  // The version string skips the first data byte and the last one, so a reply of
                  // length n yields n-2 characters.
                  m_VersionInfo = m_encoding.GetString(m_RecData, 1, m_RecDataLen - 2);
                  clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info,
                           clsCore.enmClassTypes.ValvaRiaCOMMLib, CLASS_NAME, "cs_evByteArrived",
                           "id string: " + m_VersionInfo);
                  break;

                case 22: // Distance
                  // cycle count - not needed

                  // MAIN-Distance
                  int dist = (m_RecData[2] << 16) + (m_RecData[1] <<  8) + m_RecData[0];
                  // If bit 23 is set, the upper byte of the int is filled with ones to sign-extend
                  // the 24-bit value; -16777216 is 0xFF000000.
                  if ((m_RecData[2] & 0x80) != 0)
                    dist |= -16777216;
                  m_valDistanceMain = dist / 100.0;
                  AdjustDistanceToAppUnit(ref m_valDistanceMain);

                  // Inclination Long
                  m_valInclinationL = BitConverter.ToInt16(m_RecData, 3) / 100.0;
                  // Converts degrees to a slope in percent, tan(angle) * 100, using pi/180 as the
                  // factor; e.g. 1.50 degrees gives about 2.62 %.
                  m_valInclinationL = Math.Tan(m_valInclinationL * .0174532925199433) * 100.0;

                  // Inclination Trans1
                  m_valInclinationT = BitConverter.ToInt16(m_RecData, 5) / 100.0;
                  m_valInclinationT = Math.Tan(m_valInclinationT * .0174532925199433) * 100.0;

                  // Pan, Tilt
                  m_valPanAngle  = BitConverter.ToInt16(m_RecData, 7) / 10.0;
                  m_valTiltAngle = BitConverter.ToInt16(m_RecData, 9) / 10.0;

                  // Sat-Distance
                  dist = (m_RecData[13] << 16) + (m_RecData[12] <<  8) + m_RecData[11];
                  if ((m_RecData[13] & 0x80) != 0)
                    dist |= -16777216;
                  m_valDistanceSat = dist / 100.0;
                  AdjustDistanceToAppUnit(ref m_valDistanceSat);

                  break;
              } // switch (_RecCmd)
            } // lock

            // output in logfile
            if (m_LoggingBK)
              clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Diagnose,
                         clsCore.enmClassTypes.ValvaRiaCOMMLib, CLASS_NAME, "cs_evByteArrived",
                         "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" +
                         m_RecCmd.ToString("X"));
          }
          break;

        default:
          m_RecState = 0;
          break;
      } // switch (m_RecState)
    }
    #endregion Serial communication
  }
}
