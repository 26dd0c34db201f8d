/*
 * Drives a serial on-screen-display device. It turns the host's generic function, value and
 * OSD-object calls into byte telegrams queued on a clsSerial instance, and it polls the device for
 * distance readings, and for inclination readings when that feature is enabled. Most outgoing
 * telegrams are built as SOS, command bytes, an optional payload, then EOS and EOF, and each is
 * queued with a fresh number from m_TelNo. Replies arrive one byte at a time in cs_evByteArrived.
 * Its state machine skips the header, collects the payload until EOS and decodes it according to
 * the telegram ID last reported by cs_evTelegramSent. BackgroundTask_Instance must be called
 * repeatedly to keep readings fresh, and GetValue_Instance reads them under the same lock the
 * decoder uses.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Diagnostics;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Each override here is reached through DeviceBase. Init_Instance must succeed before any
    /// method that queues telegrams, because all of them dereference cs without a null check.
    /// </summary>
    internal class Device_WCEIP08 : DeviceBase
    {
        const string CLASS_NAME = "Device_WCEIP08";

        /// <summary>
        /// Reported through QueryFeature_Instance as the mask size. Only the height is checked, in
        /// WriteTextXY, where rows above 17 are rejected.
        /// </summary>
        const int cScreenWidth = 40;
        const int cScreenHeight = 17;
        /// <summary>
        /// Caller coordinates are shifted by these offsets before they go on the wire, so a
        /// caller's column 1, row 1 is sent as 0, 0.
        /// </summary>
        const int cScreenXOffset = -1;
        const int cScreenYOffset = -1;
        /// <summary>
        /// Write commands pass cTimeoutACK as the second AddTelegramToQueue argument and 0 as the
        /// third. The polling queries in BackgroundTask_Instance swap this, passing 0 and
        /// cTimeoutResponse.
        /// </summary>
        const int cTimeoutACK = 400;
        const int cTimeoutResponse = 400;
        const int cRetryCnt = 3;
        /// <summary>
        /// Polling intervals are added to the TickCount given to BackgroundTask_Instance, so they
        /// are in the same units as that counter.
        /// </summary>
        const int cDistMainQueryTime = 250;
        const int cDistSatQueryTime = 300;
        const int cInclinationQueryTime = 300;
        const int cFixDataQueryTime = 400;

        /// <summary>
        /// Framing bytes. The receiver treats SOS as the start of a reply and EOS as the end of its
        /// payload, and answers an ACK byte by setting cs.ACKFound.
        /// </summary>
        const byte SOS = 0x02;
        const byte EOS = 0xFE;
        const byte EOF = 0xFF;
        const byte ACK = 0x06;
        const byte NACK = 0x15;

        /// <summary>
        /// Post-incremented on every queued telegram, so each telegram gets its own number.
        /// </summary>
        int m_TelNo;
        /// <summary>
        /// Receiver state: 0 waits for ACK or SOS, states 1 to 3 each consume one header byte, and
        /// state 4 collects payload until EOS.
        /// </summary>
        int m_RecState;
        int m_RecDataLen;
        int m_RecDataIndex;
        double m_valDistanceMain;
        double m_valDistanceSat;
        double m_valInclinationL;
        /// <summary>
        /// The telegram ID from the last evTelegramSent. The receiver uses it to pick both the
        /// header length and how the payload is decoded.
        /// </summary>
        int m_LastTelIDSent;
        double m_valInclinationLDev;
        /// <summary>
        /// 1 when the last inclination reply ended in "D", otherwise 0.
        /// </summary>
        int m_inclinationDevUnit;
        /// <summary>
        /// Visibility flags for the OSD objects, set by ObjectOnOff. ObjectToggle flips them, and
        /// RedrawVisibleOSDObjects re-sends every object whose flag is true.
        /// </summary>
        bool m_bStateDistMain;
        bool m_bStateDate;
        bool m_bStateTime;
        bool m_bStateDistSat;
        bool m_bStateInclination;
        /// <summary>
        /// Last value passed to SetVideoInput, stored even when it is outside 0 and 1.
        /// ToggleVideoInput counts from it.
        /// </summary>
        int m_VideoInput;
        /// <summary>
        /// Next due tick for each poll. All start at 0, so the first BackgroundTask_Instance call
        /// with a positive TickCount sends every enabled query.
        /// </summary>
        int m_GetDistMainTimer;
        int m_GetInclinationTimer;
        int m_GetDistSatTimer;
        bool m_Logging;
        bool m_LoggingBK;
        bool m_HasInclination;
        /// <summary>
        /// Positions already in device coordinates, meaning after the offset has been applied.
        /// ObjectOnOff sends them as row then column.
        /// </summary>
        int m_DateY;
        int m_DateX;
        int m_TimeY;
        int m_TimeX;
        int m_DistMainY;
        int m_DistMainX;
        int m_DistSatY;
        int m_DistSatX;
        int m_InclinationLY;
        int m_InclinationLX;
        /// <summary>
        /// Read from the device settings. SatOpOnOff uses them to decide whether switching
        /// satellite operation also shows or hides the satellite counter and changes the video
        /// input.
        /// </summary>
        bool m_ChDistCountInLatMode;
        bool m_ChVideoInLatMode;

        /// <summary>
        /// Guards the decoded readings and m_ConnectionFlag where they are read by
        /// GetValue_Instance, written by the decoder, or cleared by cs_evTimeout.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Payload buffer for one reply. Bytes beyond its 120 slots make the receiver drop the
        /// frame.
        /// </summary>
        byte[] m_RecData = new byte[120];
        Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// True by default, so the first toggle of OSDObjects.Screen sends the off command.
        /// </summary>
        bool m_bStateScreen = true;

        internal override ReturnCodes PreInit_Instance()
        {
            // Windows-1252 is used for every text sent or decoded. WriteTextXY relies on it to map
            // each character to a single byte it can test against 0x80.
            m_encoding = Encoding.GetEncoding(1252);
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            // With this false, inclination functions, values and the InclinationL object are all
            // reported as unsupported, and BackgroundTask_Instance never polls inclination.
            m_HasInclination = false;
            m_ChDistCountInLatMode = Settings.GetDeviceSettingBool(Settings.DevSettings.ChDistCounterInLatMode, m_DeviceInfo.InternalName, 0);
            m_ChVideoInLatMode = Settings.GetDeviceSettingBool(Settings.DevSettings.ChVideoInputInLatMode, m_DeviceInfo.InternalName, 0);

            // Default layout: date, time, main distance, satellite distance and inclination
            // stacked in rows 1 to 5 of column 1. These are device coordinates, so no offset is
            // applied to them.
            m_DateX = 1;
            m_DateY = 1;
            m_TimeX = 1;
            m_TimeY = 2;
            m_DistMainX = 1;
            m_DistMainY = 3;
            m_DistSatX = 1;
            m_DistSatY = 4;
            m_InclinationLX = 1;
            m_InclinationLY = 5;

            return ReturnCodes.Ok;
        }

        internal override ReturnCodes Init_Instance()
        {
            // An earlier port object is handed to Shutdown() before a new clsSerial replaces cs.
            if (cs != null)
            {
                Shutdown();
            }
            cs = new clsSerial();
            // Port settings are 9600 baud, 8 data bits, no parity, one stop bit and no handshake,
            // with cRetryCnt passed along. On failure the method returns before any handler is
            // attached.
            if (cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, CLASS_NAME, cRetryCnt) == false)
            {
                return ReturnCodes.DeviceCouldNotOpenComPort;
            }
            // Handlers are attached before DEInit queues its first telegrams, so events raised for
            // those telegrams reach this class.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            DEInit();
            return ReturnCodes.Ok;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
            {
                cs.Close();
            }
            cs = null;
        }

        /// <summary>
        /// Answers whether ExecuteFunction_Instance handles a function. Both groups return Ok; only
        /// the inclination unit depends on m_HasInclination.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.DeviceInitDevice:
                case Functions.DeviceSendMask:
                case Functions.DeviceResetMask:
                case Functions.DeviceCleanMask:
                case Functions.DeviceTestMask:
                case Functions.DeviceShowChars:
                case Functions.DeviceSetMaskProfile:
                case Functions.DeviceSetLaserDevType:
                case Functions.DeviceShowOSDObject:
                case Functions.DeviceToggleOSDObject:
                case Functions.DeviceSetOSDObjectPos:
                case Functions.DeviceSetTime:
                case Functions.DeviceSetRangeFinderUnit:
                case Functions.DeviceToggleVideoInputsOnDev:
                case Functions.DeviceSetVideoInputOnDev:
                case Functions.DeviceSatOpOnOff:
                    return ReturnCodes.Ok;

                case Functions.DeviceSetOSDObjectText:
                case Functions.DeviceSetOSDObjectTextVisibility:
                case Functions.DeviceSetOSDObjectValueDigitCount:
                case Functions.DeviceSetDistanceParameters:
                case Functions.DeviceToggleDistanceWheelDirection:
                case Functions.DeviceSetMeasureUnit:
                    return ReturnCodes.Ok;

                case Functions.DeviceSetInclinationUnit:
                    if (m_HasInclination == true)
                    {
                        return ReturnCodes.Ok;
                    }
                    else
                    {
                        return ReturnCodes.FunctionNotSupported;
                    }

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        /// <summary>
        /// Dispatches host functions to the private command builders. i1, i2, i3 and s are
        /// reinterpreted per function, for example as coordinates, an enum value cast from i1, or a
        /// boolean where non-zero means true. Anything not listed returns FunctionNotSupported.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes rc;

            switch (functionID)
            {
                case Functions.DeviceInitDevice:
                    // A positive i3 selects the parameterless ClearScreen, which clears and then
                    // redraws the visible objects. Otherwise ClearScreen(false) is called.
                    if (i3 > 0)
                    {
                        rc = ClearScreen();
                    }
                    else
                    {
                        rc = ClearScreen(false);
                    }
                    break;

                case Functions.DeviceShowChars:
                    rc = WriteTextXY(i1, i2, i3, s, true);
                    break;

                case Functions.DeviceResetMask:
                    rc = DeleteTextXY(i1, i2, i3);
                    break;

                case Functions.DeviceTestMask:
                    rc = WriteTextYTime(i1, i2, s);
                    break;

                case Functions.DeviceSendMask:
                    rc = WriteMask((MaskTypes)i1, s, i2, i3);
                    break;

                case Functions.DeviceSetMaskProfile:
                    // WriteCharset's outcome is not checked; this case always reports Ok.
                    WriteCharset();
                    rc = ReturnCodes.Ok;
                    break;

                case Functions.DeviceSetLaserDevType:
                    rc = ToggleTextColor(i1);
                    break;

                case Functions.DeviceCleanMask:
                    // Re-sends the initial telegram and the current date and time, as
                    // Init_Instance does.
                    rc = DEInit();
                    break;

                case Functions.DeviceToggleOSDObject:
                    rc = ObjectToggle((OSDObjects)i1);
                    break;

                case Functions.DeviceShowOSDObject:
                    rc = ObjectOnOff((OSDObjects)i1, i2 != 0);
                    break;

                case Functions.DeviceSetOSDObjectPos:
                    rc = ObjectSetPos((OSDObjects)i1, i2, i3);
                    break;

                case Functions.DeviceSetTime:
                    rc = SetDateAndTime();
                    break;

                case Functions.DeviceSetRangeFinderUnit:
                    rc = SetAppDistanceUnit((DistanceUnits)i1);
                    break;

                case Functions.DeviceSatOpOnOff:
                    rc = SatOpOnOff((int)i1 != 0);
                    break;

                case Functions.DeviceToggleVideoInputsOnDev:
                    rc = ToggleVideoInput();
                    break;

                case Functions.DeviceSetVideoInputOnDev:
                    rc = SetVideoInput(i1);
                    break;

                case Functions.DeviceSetMeasureUnit:
                    rc = SetDevDistanceUnit((DistanceUnits)i1, (int)i2 != 0);
                    break;

                case Functions.DeviceSetDistanceParameters:
                    rc = SetDistanceParameters((Values)i1, (int)i2, (int)i3);
                    break;

                case Functions.DeviceToggleDistanceWheelDirection:
                    rc = ToggleDistanceWheelDirection((Values)i1);
                    break;

                case Functions.DeviceSetOSDObjectText:
                    rc = SetOSDObjectCaption((OSDObjects)i1, s);
                    break;

                case Functions.DeviceSetOSDObjectTextVisibility:
                    rc = SetOSDObjectCaptionOnOff((OSDObjects)i1, i2 == 0 ? false : true);
                    break;

                case Functions.DeviceSetOSDObjectValueDigitCount:
                    rc = SetOSDObjectDigitCount((OSDObjects)i1, i2);
                    break;

                case Functions.DeviceSetInclinationUnit:
                    // i1 equal to 2 selects degrees; every other value selects the alternative
                    // unit.
                    rc = SetDevInclinationUnit(i1 == 2);
                    break;

                default:
                    rc = ReturnCodes.FunctionNotSupported;
                    break;
            }
            return rc;
        }

        /// <summary>
        /// Lists the values GetValue_Instance can read. Inclination values count only when
        /// m_HasInclination is set.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.ValueDistanceMainRaw:
                case Values.ValueDistanceSatelliteRaw:
                    return ReturnCodes.Ok;
                case Values.ValueInclinationLAbs:
                case Values.ValueInclinationLAngle:
                    if (m_HasInclination == true)
                    {
                        return ReturnCodes.Ok;
                    }
                    else
                    {
                        return ReturnCodes.FunctionNotSupported;
                    }
            }
            return ReturnCodes.FunctionNotSupported;
        }

        /// <summary>
        /// Only the two distance counters can be written, both through SetValue_Instance and
        /// SetDistance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.ValueDistanceMainRaw:
                case Values.ValueDistanceSatelliteRaw:
                    return ReturnCodes.Ok;
            }
            return ReturnCodes.FunctionNotSupported;
        }

        /// <summary>
        /// Reads a reading under m_locker, so the value and the validity flag come from the same
        /// moment relative to the decoder, which writes under the same lock. IsValid follows
        /// m_ConnectionFlag. An unknown valueID returns -999999 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double val;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.ValueDistanceMainRaw:
                        val = m_valDistanceMain;
                        break;
                    case Values.ValueDistanceSatelliteRaw:
                        val = m_valDistanceSat;
                        break;
                    case Values.ValueInclinationLAbs:
                        val = m_valInclinationL;
                        break;
                    case Values.ValueInclinationLAngle:
                        val = m_valInclinationLDev;
                        break;
                    default:
                        val = -999999d;
                        IsValid = false;
                        break;
                }
            }
            return val;
        }

        /// <summary>
        /// All values are reported as Raw, whichever valueID is asked for.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.Raw;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.ValueDistanceMainRaw:
                    return SetDistance(value, false);
                case Values.ValueDistanceSatelliteRaw:
                    return SetDistance(value, true);
            }
            return ReturnCodes.FunctionNotSupported;
        }

        /// <summary>
        /// Describes what each OSD object supports. The screen can only be switched, while the
        /// distances, date and time can also be positioned. InclinationL gets flags only with
        /// m_HasInclination; otherwise, like any other object, it is returned as constructed.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry retVal = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.Screen:
                    retVal.Supported = true;
                    retVal.CanToggle = true;
                    retVal.CanOnOff = true;
                    retVal.CanPosition = false;
                    retVal.CanToggleContent = false;
                    retVal.CanFormat = false;
                    break;

                case OSDObjects.DistanceMain:
                case OSDObjects.DistanceSat:
                case OSDObjects.Date:
                case OSDObjects.Time:
                    retVal.Supported = true;
                    retVal.CanToggle = true;
                    retVal.CanOnOff = true;
                    retVal.CanPosition = true;
                    retVal.CanToggleContent = false;
                    retVal.CanFormat = false;
                    break;
                    
                case OSDObjects.InclinationL:
                    if (m_HasInclination == true)
                    {
                        retVal.Supported = true;
                        retVal.CanToggle = true;
                        retVal.CanOnOff = true;
                        retVal.CanPosition = true;
                        retVal.CanToggleContent = false;
                        retVal.CanFormat = false;
                    }
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Unknown queries return 0. Inclination support is reported as 1 or 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryMaskWidth:
                    return cScreenWidth;

                case Functions.QueryMaskHeight:
                    return cScreenHeight;

                case Functions.QuerySupportsInclination:
                    return m_HasInclination ? 1 : 0;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Queues the initial telegram, then the current date and time through SetDateAndTime, so
        /// both telegrams go out in that order behind anything already queued.
        /// </summary>
        ReturnCodes DEInit()
        {
            byte[] rawBytes;

            rawBytes = new byte[] { SOS, 0x12, 0x00, 0x01, EOS, EOF };
            cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
            SetDateAndTime();
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "DEInit", "");
            }
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// The clear command is queued before the redraw telegrams, so objects whose visibility
        /// flag is set come back after the clear. The screen itself is not part of the redraw.
        /// </summary>
        ReturnCodes ClearScreen()
        {
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "ClearScreen", "");
            }
            byte[] rawBytes = new byte[] { SOS, 0x12, 0x01, EOS, EOF };
            cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
            RedrawVisibleOSDObjects();
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Builds SOS, command, row, column, the text bytes, then EOS and EOF, and queues it tagged
        /// 0x34 instead of -1. Only Y is range-checked, and that happens before the offset, so row
        /// 17 is accepted and sent as 16.
        /// </summary>
        ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            byte[] rawBytes;
            byte[] rawBytes2;

            if (Y > cScreenHeight)
            {
                return ReturnCodes.CoordinatesOutOfRange;
            }
            X += cScreenXOffset;
            Y += cScreenYOffset;
            rawBytes = new byte[] { SOS, 0x12, 0x02, (byte)Y, (byte)X };
            byte[] rawData = m_encoding.GetBytes(Text);
            // After the 1252 encoding, any byte of 0x80 or above becomes a space. For example
            // "Grün" is sent as "Gr n", keeping the text length unchanged.
            for (int i = 0; i < rawData.Length; i++)
            {
                if (rawData[i] >= 0x80)
                {
                    rawData[i] = 0x20;
                }
            }
            rawBytes2 = new byte[] { 0xfe, 0xff };
            byte[] b = new byte[rawBytes.Length + rawData.Length + rawBytes2.Length];
            System.Buffer.BlockCopy(rawBytes, 0, b, 0, rawBytes.Length);
            System.Buffer.BlockCopy(rawData, 0, b, rawBytes.Length, rawData.Length);
            System.Buffer.BlockCopy(rawBytes2, 0, b, rawBytes.Length + rawData.Length, rawBytes2.Length);
            cs.AddTelegramToQueue(b, cTimeoutACK, 0, 0x34, m_TelNo++);
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Overwrites Length characters at the position with spaces. Zero sends an empty text; a
        /// negative Length makes the string constructor throw.
        /// </summary>
        ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        /// <summary>
        /// colorIndex does not reach the telegram. After the command, visible objects are redrawn
        /// the same way ClearScreen does it.
        /// </summary>
        ReturnCodes ToggleTextColor(int colorIndex)
        {
            byte[] rawBytes = new byte[] { SOS, 0x12, 0x03, EOS, EOF };
            cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
            RedrawVisibleOSDObjects();
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Flips the stored flag for the object and passes the result to ObjectOnOff. Objects
        /// without a flag get false, and ObjectOnOff then rejects them with ValueNotSupported.
        /// </summary>
        ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool newState;

            switch (obj)
            {
                case OSDObjects.Screen:
                    newState = !m_bStateScreen;
                    break;
                case OSDObjects.DistanceMain:
                    newState = !m_bStateDistMain;
                    break;
                case OSDObjects.InclinationL:
                    newState = !m_bStateInclination;
                    break;
                case OSDObjects.Date:
                    newState = !m_bStateDate;
                    break;
                case OSDObjects.Time:
                    newState = !m_bStateTime;
                    break;
                case OSDObjects.DistanceSat:
                    newState = !m_bStateDistSat;
                    break;
                default:
                    newState = false;
                    break;
            }
            return ObjectOnOff(obj, newState);
        }

        /// <summary>
        /// Queues the on or off command for one object, then records the new state. The stored
        /// visibility is updated even if the telegram later fails. "On" commands carry the stored
        /// row and column, so an object reappears where ObjectSetPos last put it.
        /// </summary>
        ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            switch (obj)
            {
                case OSDObjects.Screen:
                    if (bState == false)
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x12, 0x04, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    else
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x12, 0x05, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    m_bStateScreen = bState;
                    break;
                case OSDObjects.Date:
                    if (bState == false)
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x13, 0x03, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    else
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x13, 0x01, (byte)m_DateY, (byte)m_DateX, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    m_bStateDate = bState;
                    break;
                case OSDObjects.Time:
                    if (bState == false)
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x13, 0x04, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    else
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x13, 0x02, (byte)m_TimeY, (byte)m_TimeX, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    m_bStateTime = bState;
                    break;
                case OSDObjects.DistanceMain:
                    if (bState == false)
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x10, 0x04, 0x00, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    else
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x10, 0x03, 0x00, (byte)m_DistMainY, (byte)m_DistMainX, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    m_bStateDistMain = bState;
                    break;
                case OSDObjects.DistanceSat:
                    if (bState == false)
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x10, 0x04, 0x01, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    else
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x10, 0x03, 0x01, (byte)m_DistSatY, (byte)m_DistSatX, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    m_bStateDistSat = bState;
                    break;
                case OSDObjects.InclinationL:
                    if (bState == false)
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x15, 0x02, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    else
                    {
                        byte[] rawBytes = new byte[] { SOS, 0x15, 0x01, (byte)m_InclinationLY, (byte)m_InclinationLX, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    }
                    m_bStateInclination = bState;
                    break;

                default:
                    return ReturnCodes.ValueNotSupported;
            }
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Converts caller coordinates to device coordinates and clamps negatives to 0; for example
        /// (5, 3) is sent as column 4, row 2, and (0, 0) as 0, 0. The converted values are stored
        /// so later on commands and redraws reuse them. Casting to byte keeps only the low 8 bits
        /// of larger values.
        /// </summary>
        ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            X += cScreenXOffset;
            Y += cScreenYOffset;
            if (X < 0)
            {
                X = 0;
            }
            if (Y < 0)
            {
                Y = 0;
            }

            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    byte[] rawBytes = new byte[] { SOS, 0x10, 0x03, 0x00, (byte)Y, (byte)X, EOS, EOF };
                    cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    m_DistMainX = X;
                    m_DistMainY = Y;
                    break;
                case OSDObjects.DistanceSat:
                    {
                        byte[] rawBytes2 = new byte[] { SOS, 0x10, 0x03, 0x01, (byte)Y, (byte)X, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes2, cTimeoutACK, 0, -1, m_TelNo++);
                        m_DistSatX = X;
                        m_DistSatY = Y;
                        break;
                    }
                case OSDObjects.Date:
                    {
                        byte[] rawBytes3 = new byte[] { SOS, 0x13, 0x01, (byte)Y, (byte)X, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes3, cTimeoutACK, 0, -1, m_TelNo++);
                        m_DateX = X;
                        m_DateY = Y;
                        break;
                    }
                case OSDObjects.Time:
                    {
                        byte[] rawBytes4 = new byte[] { SOS, 0x13, 0x02, (byte)Y, (byte)X, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes4, cTimeoutACK, 0, -1, m_TelNo++);
                        m_TimeX = X;
                        m_TimeY = Y;
                        break;
                    }
                case OSDObjects.InclinationL:
                    // The telegram is queued and the position stored only when inclination is
                    // enabled; otherwise the call is rejected.
                    if (m_HasInclination == true)
                    {
                        byte[] rawBytes5 = new byte[] { SOS, 0x15, 0x02, (byte)Y, (byte)X, EOS, EOF };
                        cs.AddTelegramToQueue(rawBytes5, cTimeoutACK, 0, -1, m_TelNo++);
                        m_InclinationLX = X;
                        m_InclinationLY = Y;
                    }
                    else
                    {
                        return ReturnCodes.ValueNotSupported;
                    }
                    break;

                default:
                    return ReturnCodes.ValueNotSupported;
            }
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// The distance is converted from the app unit, then sent as a sign followed by the
        /// absolute value with fixed leading zeros. For example, -12.5 in meters becomes "-012.500"
        /// and 3.25 in feet becomes "+0003.25". Values with more integer digits simply grow, so
        /// 1234.5 m gives "+1234.500".
        /// </summary>
        ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            AdjustDistanceFromAppUnit(ref newDistance);
            string value;

            if (newDistance < 0)
            {
                newDistance = -newDistance;
                value = "-";
            }
            else
            {
                value = "+";
            }
            if (m_DevDistanceUnit == DistanceUnits.feet)
            {
                value += newDistance.ToString("0000.00");
            }
            else
            {
                value += newDistance.ToString("000.000");
            }
            // ToString follows the current culture, which may use a comma as the decimal
            // separator. The device text always carries a point.
            value = value.Replace(',', '.');

            // The two branches differ only in the fourth header byte: 0x00 addresses the main
            // counter and 0x01 the satellite counter.
            if (isSatDistance == false)
            {
                byte[] sosData = new byte[] { 0x2, 0x10, 0x06, 0x00 };
                byte[] rData = m_encoding.GetBytes(value);
                byte[] eofData = new byte[] { 0xFE, EOF };
                byte[] data = new byte[sosData.Length + rData.Length + eofData.Length];

                System.Buffer.BlockCopy(sosData, 0, data, 0, sosData.Length);
                System.Buffer.BlockCopy(rData, 0, data, sosData.Length, rData.Length);
                System.Buffer.BlockCopy(eofData, 0, data, sosData.Length + rData.Length, eofData.Length);
                cs.AddTelegramToQueue(data, cTimeoutACK, 0, -1, m_TelNo++);
            }
            else
            {
                byte[] sosData = new byte[] { 0x2, 0x10, 0x06, 0x01 };
                byte[] rData = m_encoding.GetBytes(value);
                byte[] eofData = new byte[] { 0xFE, EOF };
                byte[] data = new byte[sosData.Length + rData.Length + eofData.Length];

                System.Buffer.BlockCopy(sosData, 0, data, 0, sosData.Length);
                System.Buffer.BlockCopy(rData, 0, data, sosData.Length, rData.Length);
                System.Buffer.BlockCopy(eofData, 0, data, sosData.Length + rData.Length, eofData.Length);
                cs.AddTelegramToQueue(data, cTimeoutACK, 0, -1, m_TelNo++);
            }
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Results of the inner calls are not checked, and Ok is returned even when neither setting
        /// is enabled and nothing is sent.
        /// </summary>
        ReturnCodes SatOpOnOff(bool isOn)
        {
            if (m_ChDistCountInLatMode == true)
            {
                ObjectOnOff(OSDObjects.DistanceSat, isOn);
            }

            if (m_ChVideoInLatMode == true)
            {
                if (isOn == true)
                {
                    SetVideoInput(1);
                }
                else
                {
                    SetVideoInput(0);
                }
            }
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Cycles the input 0, 1, 0, ...; the stored input is incremented before SetVideoInput
        /// sends it, and values of 2 or more restart at 0.
        /// </summary>
        ReturnCodes ToggleVideoInput()
        {
            m_VideoInput++;
            if (m_VideoInput >= 2)
            {
                m_VideoInput = 0;
            }
            SetVideoInput(m_VideoInput);
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Inputs 0 and 1 are sent with the select command. Any other number sends the second
        /// command, which carries no input number, yet the number is still stored in m_VideoInput
        /// for ToggleVideoInput.
        /// </summary>
        ReturnCodes SetVideoInput(int camNo)
        {
            if (camNo == 0 || camNo == 1)
            {
                byte[] sosData = new byte[] { 0x2, 0x11, 0x00, (byte)camNo, 0xFE, EOF };
                cs.AddTelegramToQueue(sosData, cTimeoutACK, 0, -1, m_TelNo++);
                m_VideoInput = camNo;
            }
            else
            {
                byte[] sosData = new byte[] { 0x2, 0x11, 0x01, 0xFE, EOF };
                cs.AddTelegramToQueue(sosData, cTimeoutACK, 0, -1, m_TelNo++);
                m_VideoInput = camNo;
            }
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Sends local time as ten digits: day, month, two-digit year, 24-hour hour and minute,
        /// with no seconds. Like WriteTextXY, the telegram is tagged 0x34.
        /// </summary>
        ReturnCodes SetDateAndTime()
        {
            string value;

            value = DateTime.Now.ToString("ddMMyyHHmm");
            byte[] sosData = new byte[] { 0x2, 0x13, 0x00 };
            byte[] rData = m_encoding.GetBytes(value);
            byte[] eofData = new byte[] { 0xFE, EOF };
            byte[] data = new byte[sosData.Length + rData.Length + eofData.Length];

            System.Buffer.BlockCopy(sosData, 0, data, 0, sosData.Length);
            System.Buffer.BlockCopy(rData, 0, data, sosData.Length, rData.Length);
            System.Buffer.BlockCopy(eofData, 0, data, sosData.Length + rData.Length, eofData.Length);
            cs.AddTelegramToQueue(data, cTimeoutACK, 0, 0x34, m_TelNo++);
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Only changes the value when toOSD is set and the device shows feet. A meter value is
        /// first divided by cFtToM. The fractional foot is then rewritten as twelfths placed in the
        /// hundredths, so 10.5 ft becomes 10.06. Negative values keep their sign, because the int
        /// cast truncates toward zero.
        /// </summary>
        void ConvertDistance(ref double distance, bool toOSD)
        {
            // Convert meter to feet if needed
            if (toOSD == true && m_DevDistanceUnit == DistanceUnits.feet)
            {
                if (m_AppDistanceUnit == DistanceUnits.meter)
                {
                    distance = distance / cFtToM;
                }
                double tmpVal1 = (int)distance;

                distance = (distance - tmpVal1) / 100;
                tmpVal1 += distance * 12;

                distance = tmpVal1;
            }
        }

        /// <summary>
        /// The caption is forced to exactly four characters: "AB" becomes "AB  " and "Distance"
        /// becomes "Dist". Only the two distance objects get a telegram, which ends in a single
        /// 0xFF. Other objects are only logged, and Ok is still returned. A null caption throws on
        /// Length.
        /// </summary>
        ReturnCodes SetOSDObjectCaption(OSDObjects objectID, string caption)
        {
            string newCaption;

            if (caption.Length >= 4)
            {
                newCaption = caption.Substring(0, 4);
            }
            else
            {
                newCaption = caption + new string(' ', 4 - caption.Length);
            }

            switch (objectID)
            {
                case OSDObjects.DistanceMain:
                    byte[] sosData = new byte[] { 0x2, 0x10, 0x01, 0x00};
                    byte[] rData = m_encoding.GetBytes(newCaption);
                    byte[] eofData = new byte[] { 0xFF };
                    byte[] data = new byte[sosData.Length + rData.Length + eofData.Length];

                    System.Buffer.BlockCopy(sosData, 0, data, 0, sosData.Length);
                    System.Buffer.BlockCopy(rData, 0, data, sosData.Length, rData.Length);
                    System.Buffer.BlockCopy(eofData, 0, data, sosData.Length + rData.Length, eofData.Length);
                    cs.AddTelegramToQueue(data, cTimeoutACK, 0, -1, m_TelNo++);
                    break;

                case OSDObjects.DistanceSat:
                    {
                        byte[] sosData2 = new byte[] { 0x2, 0x10, 0x01, 0x01 };
                        byte[] rData2 = m_encoding.GetBytes(newCaption);
                        byte[] eofData2 = new byte[] { 0xFF };
                        byte[] data2 = new byte[sosData2.Length + rData2.Length + eofData2.Length];

                        System.Buffer.BlockCopy(sosData2, 0, data2, 0, sosData2.Length);
                        System.Buffer.BlockCopy(rData2, 0, data2, sosData2.Length, rData2.Length);
                        System.Buffer.BlockCopy(eofData2, 0, data2, sosData2.Length + rData2.Length, eofData2.Length);
                        cs.AddTelegramToQueue(data2, cTimeoutACK, 0, -1, m_TelNo++);
                        break;
                    }
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Action, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "SetOSDObjectCaption", "Object: " + objectID.ToString() + ", caption: \"" + newCaption + "\"");
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// The payload byte is inverted: visible (true) is sent as 0 and hidden as 1. Objects other
        /// than the two distances are only logged.
        /// </summary>
        ReturnCodes SetOSDObjectCaptionOnOff(OSDObjects objectID, bool state)
        {
            switch (objectID)
            {
                case OSDObjects.DistanceMain:
                    byte[] rawBytes = new byte[] { 0x2, 0x10, 9, (byte)0, (byte)(state == true ? 0 : 1), 0xFF };
                    cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    break;

                case OSDObjects.DistanceSat:
                    {
                        byte[] rawBytes2 = new byte[] { 0x2, 0x10, 0x09, 0x01, (byte)(state == true ? 0 : 1), 0xFF };
                        cs.AddTelegramToQueue(rawBytes2, cTimeoutACK, 0, -1, m_TelNo++);
                        break;
                    }
            }
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Action, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "SetOSDObjectCaptionOnOff", "Object: " + objectID.ToString() + ", state: " + state.ToString());
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Any count of 1 or less is sent as index 1, and anything larger as 0. So 0 or 1 gives 1,
        /// and 3 gives 0.
        /// </summary>
        ReturnCodes SetOSDObjectDigitCount(OSDObjects objectID, int i2)
        {
            int idx;

            idx = i2 <= 1 ? 1 : 0;
            switch (objectID)
            {
                case OSDObjects.DistanceMain:
                    byte[] rawBytes = new byte[] { 0x2, 0x10, 0x0a, (byte)0, (byte)idx, 0xFF };
                    cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    break;

                case OSDObjects.DistanceSat:
                    {
                        byte[] rawBytes2 = new byte[] { 0x2, 0x10, 0x0a, 0x01, (byte)idx, 0xFF };
                        cs.AddTelegramToQueue(rawBytes2, cTimeoutACK, 0, -1, m_TelNo++);
                        break;
                    }
            }
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Action, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "SetOSDObjectDigitCount", "Object: " + objectID.ToString());
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Only meter and feet are accepted, sent as 0 and 1. The stored unit decides SetDistance's
        /// number format until a distance reply sets it again from the reply length.
        /// </summary>
        ReturnCodes SetDevDistanceUnit(DistanceUnits unit, bool dontSaveInSettings)
        {
            if (unit != DistanceUnits.meter && unit != DistanceUnits.feet)
            {
                return ReturnCodes.InvalidParameters;
            }

            byte[] rawBytes = new byte[] { 0x2, 0x10, 0x00, (byte)(unit == DistanceUnits.meter ? 0 : 1), EOF };
            cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
            m_DevDistanceUnit = unit;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Action, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "SetDevDistanceUnit", "Unit: " + unit.ToString());
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Out-of-range values are replaced, not rejected: anything outside 1 to 999 becomes 100.
        /// Each value is then written as three digits into the zero-filled slots at bytes 4 to 6
        /// and 7 to 9. For example, circumference 50 and PPRev 1200 are sent as "050" and "100".
        /// </summary>
        ReturnCodes SetDistanceParameters(Values counter, int circumference, int PPRev)
        {
            byte idx;

            if (circumference > 999 || circumference < 1)
            {
                circumference = 100;
            }
            if (PPRev > 999 || PPRev < 1)
            {
                PPRev = 100;
            }
            string sCircumference = circumference.ToString("000");
            string sPPRev = PPRev.ToString("000");
            switch (counter)
            {
                case Values.ValueDistanceMainRaw:
                    idx = 0;
                    break;
                case Values.ValueDistanceSatelliteRaw:
                    idx = 1;
                    break;
                default:
                    return ReturnCodes.ValueNotSupported;
            }

            // The six zero bytes are placeholders that the two GetBytes calls overwrite in place,
            // so the array length must stay 11 for the indexes 4 and 7 to land right.
            byte[] rawBytes = new byte[] { 0x2, 0x10, 0x02, idx, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, EOF };
            m_encoding.GetBytes(sCircumference, 0, 3, rawBytes, 4);
            m_encoding.GetBytes(sPPRev, 0, 3, rawBytes, 7);

            cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Action, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "SetDistanceParameters", "Counter: " + counter.ToString() + ", circumference=" + circumference.ToString() + ", PPRev=" + PPRev.ToString());
            return ReturnCodes.Ok;
         }


        /// <summary>
        /// Sends the direction command for one counter, picked by the fourth byte as in the other
        /// counter commands. Other values are rejected before anything is logged.
        /// </summary>
        ReturnCodes ToggleDistanceWheelDirection(Values counter)
        {
            switch (counter)
            {
                case Values.ValueDistanceMainRaw:
                    byte[] rawBytes = new byte[] { 0x2, 0x10, 0x08, 0x00, EOF };
                    cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
                    break;
                case Values.ValueDistanceSatelliteRaw:
                    byte[] rawBytes2 = new byte[] { 0x2, 0x10, 0x08, 0x01, EOF };
                    cs.AddTelegramToQueue(rawBytes2, cTimeoutACK, 0, -1, m_TelNo++);
                    break;
                default:
                    return ReturnCodes.ValueNotSupported;
            }
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Action, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "ToggleDistanceWheelDirection", "Counter: " + counter.ToString());
            return ReturnCodes.Ok;
        }


        /// <summary>
        /// Does nothing without inclination support. Degrees are sent as 0 and the alternative unit
        /// as 1.
        /// </summary>
        ReturnCodes SetDevInclinationUnit(bool IsDegree)
        {
            if (m_HasInclination == false)
            {
                return ReturnCodes.FunctionNotSupported;
            }

            byte[] rawBytes = new byte[] { 0x2, 0x10, 0x00, (byte)(IsDegree == true ? 0 : 1), EOF };
            cs.AddTelegramToQueue(rawBytes, cTimeoutACK, 0, -1, m_TelNo++);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Action, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "SetDevInclinationUnit", "Unit: " + (IsDegree ? "Degree" : "Percent"));
            return ReturnCodes.Ok;
        }

        /// <summary>
        /// Re-sends the on command for every object whose visibility flag is set, in a fixed order,
        /// using the stored positions. Each call sets the flag to true again, so no flag changes.
        /// Inclination also needs m_HasInclination.
        /// </summary>
        ReturnCodes RedrawVisibleOSDObjects()
        {
            if (m_bStateDistMain == true)
            {
                ObjectOnOff(OSDObjects.DistanceMain, true);
            }
            if (m_bStateDistSat == true)
            {
                ObjectOnOff(OSDObjects.DistanceSat, true);
            }
            if (m_bStateInclination == true && m_HasInclination == true)
            {
                ObjectOnOff(OSDObjects.InclinationL, true);
            }
            if (m_bStateDate == true)
            {
                ObjectOnOff(OSDObjects.Date, true);
            }
            if (m_bStateTime == true)
            {
                ObjectOnOff(OSDObjects.Time, true);
            }

            return ReturnCodes.Ok;
        }


        /// <summary>
        /// Queues the poll queries whose intervals have passed. Each query carries its Telegrams
        /// ID, which tells the receiver how to decode the reply. Exceptions are logged, so one
        /// failing tick does not stop later ones.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference keeps the due test right when TickCount wraps. For
                // example, a timer of int.MaxValue - 5 and a tick of int.MinValue + 10 differ by
                // 16, which counts as due. With a tick of 1000 and a timer of 900 the query is
                // sent and the next one falls due after 1250.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    byte[] rawBytes = new byte[] { 0x2, 0x10, 0x07, 0x00, EOS, EOF };
                    cs.AddTelegramToQueue(rawBytes, 0, cTimeoutResponse, (int)ValvaRiaCOMM.Telegrams.TxRxDistMain, m_TelNo++);
                }
                // Satellite and inclination polls run only while connected. The main-distance poll
                // keeps running even when the connection flag is false, so a device that reappears
                // is found again.
                if (unchecked(TickCount - m_GetDistSatTimer) > 0 && m_ConnectionFlag == true)
                {
                    m_GetDistSatTimer = TickCount + cDistSatQueryTime;
                    byte[] rawBytes = new byte[] { 0x2, 0x10, 0x07, 0x01, EOS, EOF };
                    cs.AddTelegramToQueue(rawBytes, 0, cTimeoutResponse, (int)ValvaRiaCOMM.Telegrams.TxRxDistSatelite, m_TelNo++);
                }
                if (m_HasInclination == true && unchecked(TickCount - m_GetInclinationTimer) > 0 && m_ConnectionFlag == true)
                {
                    m_GetInclinationTimer = TickCount + cInclinationQueryTime;
                    byte[] rawBytes = new byte[] { 0x2, 0x15, 0x02, EOS, EOF };
                    cs.AddTelegramToQueue(rawBytes, 0, cTimeoutResponse, (int)ValvaRiaCOMM.Telegrams.TxRxInclination, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        /// <summary>
        /// Marks the link as down under the lock and resets the receiver to state 0, so a partly
        /// received frame is dropped and the next SOS starts a fresh one.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        /// <summary>
        /// Remembers which telegram went out last. The receiver relies on this to choose the header
        /// length and the decoding of the next reply.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_LastTelIDSent = TelegramID;
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Parses replies byte by byte. For most telegrams, SOS is followed by three skipped bytes;
        /// inclination replies skip two. After that, bytes are stored until EOS, and only then is
        /// the payload decoded. The skipped header bytes are not checked.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    // An ACK in idle state confirms a write command and also marks the link as up.
                    if (bin == ACK)
                    {
                        cs.ACKFound = true;
                        m_ConnectionFlag = true;
                    }
                    if (bin == SOS)
                    {
                        m_ConnectionFlag = true;
                        if (m_LastTelIDSent != (int)Telegrams.TxRxInclination)
                        {
                            m_RecState = 1;
                        }
                        else
                        {
                            // Inclination telegram has no length byte
                            m_RecState = 2;
                        }
                        m_RecDataIndex = 0;
                        m_RecDataLen = 0;
                    }
                    break;

                case 1:
                    m_RecState = 2;
                    break;

                case 2:
                    m_RecState = 3;
                    break;

                case 3:
                    m_RecState = 4;
                    break;

                // m_RecDataIndex and m_RecDataLen always move together, so the decoded text is
                // exactly the bytes stored since SOS.
                case 4:
                    if (bin == EOS)
                    {
                        // The decoding happens under m_locker, so GetValue_Instance never sees a
                        // reading halfway through an update.
                        cs.ResponseFound = true;
                        m_RecState = 0;
                        lock (m_locker)
                        {
                            string s = clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, m_RecDataLen));
                            if (m_LoggingBK)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "cs_evByteArrived", s);
                            }

                            switch (m_LastTelIDSent)
                            {
                                case (int)Telegrams.TxRxVersion:
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.ValvaRiaProgram, CLASS_NAME, "cs_evByteArrived", "Version: " + s);
                                    break;

                                case (int)Telegrams.TxRxDistMain:
                                    // The unit comes from the payload length: exactly 8 characters
                                    // means feet, any other length means meters. If parsing fails,
                                    // TryParse leaves 0 as the reading, which is then converted to
                                    // the app unit like any other value.
                                    m_DevDistanceUnit = s.Length == 8 ? DistanceUnits.feet : DistanceUnits.meter;
                                    double.TryParse(clsGbz.ReplaceDecSep(s), out m_valDistanceMain);
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                    break;

                                case (int)Telegrams.TxRxDistSatelite:
                                    m_DevDistanceUnit = s.Length == 8 ? DistanceUnits.feet : DistanceUnits.meter;
                                    double.TryParse(clsGbz.ReplaceDecSep(s), out m_valDistanceSat);
                                    AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                    break;

                                case (int)Telegrams.TxRxInclination:
                                    // A trailing "D" marks the reading as degrees. Degrees are
                                    // turned into a percentage through the tangent, so 45 becomes
                                    // tan(45°) × 100 = 100. Other readings are taken over
                                    // unchanged as the absolute value.
                                    m_inclinationDevUnit = s.Substring(s.Length - 1, 1) == "D" ? 1 : 0;
                                    double.TryParse(s, out m_valInclinationLDev);
                                    if (m_inclinationDevUnit == 1)
                                    {
                                        m_valInclinationL = Math.Tan(m_valInclinationLDev * (Math.PI / 180)) * 100d;
                                    }
                                    else
                                    {
                                        m_valInclinationL = m_valInclinationLDev;
                                    }
                                    break;
                            }
                        }
                    }
                    else if (m_RecDataIndex < m_RecData.Length)
                    {
                        m_RecData[m_RecDataIndex] = bin;
                        m_RecDataIndex++;
                        m_RecDataLen++;
                    }
                    else
                    {
                        // Frame longer than the receive buffer: drop it and wait for the next SOS
                        m_RecState = 0;
                        m_RecDataIndex = 0;
                        m_RecDataLen = 0;
                    }
                    break;

                // Any state outside 0 to 4 falls back to waiting for the next SOS.
                default:
                    m_RecState = 0;
                    break;
            }
        }
    }
}
