using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Diagnostics;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRiaCOMM = TORLATIX.MiraRio;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Device class, which supports the Sibort REMIERE PRO 3 laser profiler or the Sibort HercuSCAN D in its default configuration (laser height sensor).
    /// Also works with inclinometer and temperature sensor.
    /// </summary>
    partial class Device_Sibort_REMIERE_PRO_3 : DeviceBase
    {
        private const string CLASS_NAME = "Device_Sibort_REMIERE_PRO_3";

        // Constants
        private const int cScreenWidth = 0;      // Width of device screen in pixels
        private const int cScreenHeight = 0;      // Height of device screen in pixels
        private const int cScreenXOffset = 0;      // Start of controllable screen area in x
        private const int cScreenYOffset = 0;      // Start of controllable screen area in y

        private const int cTimeoutResponse = 500;           // period between response checks
        private const int cRetryCnt = 3;           // number of retries if not responding

        // Device internal Variables
        private readonly Object m_locker = new Object();
        private byte[] m_RecData = new byte[120];
        private int m_RecState;
        private int m_RecDataLen;
        private int m_RecDataIndex;
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private String m_VersionInfo = "";

        // measured values for TG5 process feature
        private double m_valDistanceMain;
        /// <summary>
        /// Static, so a distance offset set on one instance is shared by every instance of this
        /// device class and survives re-init.
        /// </summary>
        private static double m_valDistanceMainOffset;
        private double m_valInclinationL;
        private double m_valTemperature;
        private double m_valPan;
        private double m_valRotate;

        private bool m_Logging;
        private bool m_LoggingBK;

        // API Definitions START -----------------------------------------------------------------
        // Instance members, called from base device
        //-----------------------------------------------------------------------------------------------------------


        // called during device init after DOFIntChecks
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used for any text on this link.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            // The profiler reports distance in metres; conversion to the application unit starts
            // from this.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.OK; // optional, maintained for compatibility
        }


        //called during device post init from DOF
        internal override ReturnCodes Init_Instance()
        {
            // Re-init closes the old port first so the COM port is free for the new clsSerial.
            if (cs != null)
            {
                Shutdown();
            }
            cs = new clsSerial();
            if (!cs.Init(m_DeviceInfo.Port, // interface Port
                        38400, // Baudarte
                        Parity.None, 8,  // parity
                        StopBits.One,// stop
                        Handshake.None, "REMIERE_PRO_3", cRetryCnt))
            {
                return ReturnCodes.E_NOFREECOMPORT;
            }
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            m_ResponseTimer.Restart();
            return ReturnCodes.OK;
        }


        // called when the device is closed
        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();
            cs = null;
        }


        // Function check
        // called by DOF Interface before CheckFunction
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            if (functionID == Functions.APP_DEVICE_DISTANCE_UNIT)
                return ReturnCodes.OK;
            return ReturnCodes.E_NOTSUPPORTED;
        }


        // called by DOF interface before CheckFunction
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes Ret = ReturnCodes.E_NOTIMPLEMENTED;
            if (functionID == Functions.APP_DEVICE_DISTANCE_UNIT)
            {
                ValvaRiaCOMM.DistanceUnits d = m_AppDistanceUnit;
                Ret = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                if (d != m_AppDistanceUnit)
                {
                    // Coming from no unit there is nothing meaningful to rescale.
                    if (d == ValvaRiaCOMM.DistanceUnits.na)
                        return Ret;
                    // Both measured distance and offset are rescaled so their sum keeps the same
                    // physical length after the unit change; the next frame overwrites the
                    // measured part via AdjustDistanceToAppUnit anyway.
                    double cf = (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter) ? cFtToM : 3.2808333333333337;
                    lock (m_locker)
                    {
                        m_valDistanceMainOffset *= cf;
                        m_valDistanceMain *= cf;
                    }
                }
            }
            else
                Ret = ReturnCodes.E_NOTSUPPORTED;
            return Ret;
        }


        // OSD Value Check
        // called by DOF Interface before CheckValue
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.APP_DISTANCE:
                case Values.PROCESS_INCLINATION:
                case Values.PROCESS_TEMPERATURE_DEVICE:
                case Values.PROCESS_PANNED_ANGLE_DEVICE:
                case Values.PROCESS_ROTATION_DEVICE:
                    return ReturnCodes.OK;
                default:
                    break;
            }
            return ReturnCodes.E_NOTSUPPORTED;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.APP_DISTANCE)
                return ReturnCodes.OK;
            return ReturnCodes.E_NOTSUPPORTED;
        }


        //called by DOF interface after CheckValue
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double ret;
            lock (m_locker)
            {
                // Validity follows the last received frame; a timeout clears the flag until a
                // complete frame arrives again.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.APP_DISTANCE:
                        // Reported distance is the sensor value plus the user offset set through
                        // SetDistance, both in the application unit.
                        ret = m_valDistanceMain + m_valDistanceMainOffset;
                        break;
                    case Values.PROCESS_INCLINATION:
                        ret = m_valInclinationL;
                        break;
                    case Values.PROCESS_TEMPERATURE_DEVICE:
                        ret = m_valTemperature;
                        break;
                    case Values.PROCESS_PANNED_ANGLE_DEVICE:
                        ret = m_valPan;
                        break;
                    case Values.PROCESS_ROTATION_DEVICE:
                        ret = m_valRotate;
                        break;
                    default:
                        ret = -999999;
                        IsValid = false;
                        break;
                }
            }
            return ret;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.PROCESS_TEMPERATURE_DEVICE:
                    return MeasuringUnits.degC;
                case Values.PROCESS_PANNED_ANGLE_DEVICE:
                case Values.PROCESS_ANGLE_L:
                case Values.PROCESS_ROTATION_DEVICE:
                    return MeasuringUnits.degree;
                default:
                    return MeasuringUnits.Other;
            }
        }


        //called by DOF interface from OSD core routine
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.APP_DISTANCE:
                    return SetDistance(value, false);
                case Values.APP_DISTANCE_SAT:
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.E_NOTSUPPORTED;
            }
        }


        // called by DOF interface
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }


        // called by DOF interface
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.SPRINTER_WHEEL_MODE:     // supported Wheel modes
                    return 0; // n/A handled directly
                case Functions.SPRINTER_SHOW_GPS_QUEUE: // number of GPS coordinates to show
                    return 0; // n/A
                default:
                    break;
            }
            return 0;
        }




        // called by DOF interface
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }


        // function for value distance
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Only the main distance can be set; a satellite distance is rejected.
            if (isSatDistance)
                return ReturnCodes.E_NOTSUPPORTED;
            //distance_offset = newDistance + current_value_converterd
            m_valDistanceMainOffset = newDistance - m_valDistanceMain;
            return ReturnCodes.OK;
        }

        // Results in Request. Required if base received data.
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // The device only sends; if no complete frame arrives within cTimeoutResponse ms, the
            // connection is marked lost and the receiver is reset.
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, Los2CS.cpSML_Tech, CLASS_NAME, "BackgroundTask", "Receiver timeout");
                cs_evTimeout();
            }
        }


        private void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            // Drops any partly received frame so the next bytes are searched for start bytes
            // again.
            m_RecState = 0;
            m_ResponseTimer.Restart();
        }


        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }


        /// <summary>
        /// Receive state machine: 0 waits for first 0xF7, 1 for the second 0xF7, 2 collects
        /// m_RecDataLen payload bytes. Any wrong second start byte sends it back to state 0.
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0: // seek for Startbyte 1
                    if (bin == 0xF7)
                    {
                        m_RecState = 1;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, Los2CS.cpSML_Tech, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "invalid startbyte 1: 0x" + bin.ToString("X"));
                    }
                    break;
                case 1: // seek for Startbyte 2
                    if (bin == 0xF7)
                    {
                        m_RecState = 2;
                        // Fixed payload length; m_RecData holds 120 bytes, so this must stay at or
                        // below that.
                        m_RecDataLen = 18;
                        m_RecDataIndex = 0;
                    }
                    else
                    {
                        m_RecState = 0;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, Los2CS.cpSML_Tech, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "invalid startbyte 2: 0x" + bin.ToString("X"));
                    }
                    break;
                case 2: // get data
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    if (m_RecDataIndex == m_RecDataLen)
                    { // data finished
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Reply, Los2CS.cpSML_Tech, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Package data: " + BitConverter.ToString(m_RecData, 0, m_RecDataLen));
                        // Set after EvaluateData, under m_locker, so only values decoded from this
                        // frame are reported as valid.
                        EvaluateData();
                        lock (m_locker)
                        {
                            m_ConnectionFlag = true;
                        }
                        m_RecState = 0;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, Los2CS.cpSML_Tech, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "response time: " + m_ResponseTimer.ElapsedMilliseconds);
                        // Tells the serial layer a telegram came in, and the restart keeps
                        // BackgroundTask_Instance from declaring a timeout while frames keep
                        // coming.
                        cs.TelReceived = true;
                        m_ResponseTimer.Restart();
                    }
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }


        /// <summary>
        /// Decodes one 18-byte frame (start bytes already stripped) into the measured values; runs
        /// under m_locker so GetValue_Instance never sees a half-updated set.
        /// </summary>
        private void EvaluateData()
        {
            lock (m_locker)
            {
                int buffer;
                // distance: uint16_t - divide by 100 - offset 0
                buffer = BitConverter.ToUInt16(m_RecData, 0);
                // Values of 32768 and above are folded to negative by subtracting 65536, e.g. 65436
                // gives -100, i.e. -1.00 m after the /100 below.
                if (buffer >= 32768)
                { // bit 15 is sign byte
                    buffer = buffer - 65536;
                }
                // /100 for distance in meters
                m_valDistanceMain = buffer / 100.0;
                // The frame always carries metres; this converts into the application unit so it
                // matches m_valDistanceMainOffset, which is kept in that unit.
                AdjustDistanceToAppUnit(ref m_valDistanceMain);


                // temperature: int16_t - offset 2
                buffer = BitConverter.ToUInt16(m_RecData, 2);
                if (buffer >= 32768)
                { // bit 15 is sign byte
                    buffer = buffer - 65536;
                }
                m_valTemperature = buffer;

                // axis_x: int16_t - offset 6
                buffer = BitConverter.ToUInt16(m_RecData, 6);
                if (buffer >= 32768)
                { // bit 15 is sign byte
                    buffer = buffer - 65536;
                }
                m_valRotate = buffer;

                // axis_y: int16_t - offset 8
                buffer = BitConverter.ToUInt16(m_RecData, 8);
                if (buffer >= 32768)
                { // bit 15 is sign byte
                    buffer = buffer - 65536;
                }
                // Raw axis_y is shifted by 90 before being reported as pan, e.g. a raw 90 is
                // reported as 0 degrees.
                m_valPan = buffer - 90;

                // leftAngle: uint16_t - divide by 10 - offset 10
                // rightAngle: uint16_t - divide by 10 - offset 12

                // inclination to side - only one possible. Take right if right is not 0
                buffer = BitConverter.ToUInt16(m_RecData, 10);
                if (buffer >= 32768)
                { // bit 15 is sign byte
                    buffer = buffer - 65536;
                }
                int buffer2 = BitConverter.ToUInt16(m_RecData, 12);
                if (buffer2 >= 32768)
                { // bit 15 is sign byte
                    buffer2 = buffer2 - 65536;
                }
                // Right angle wins over left and is negated, so the sign of the result tells the
                // side; when both are zero or negative the inclination is 0.
                if (buffer2 > 0)
                {
                    m_valInclinationL = -buffer2 / 10.0;
                }
                else if (buffer > 0)
                {
                    m_valInclinationL = buffer / 10.0;
                }
                else
                {
                    m_valInclinationL = 0;
                }
                // Turns the angle in degrees into a slope in percent, e.g. 4.5 degrees gives
                // tan(0.0785) * 100 = about 7.87.
                m_valInclinationL = (Math.Tan(m_valInclinationL * (Math.PI / 180.0))) * 100.0;
            }
        }

    }
}
