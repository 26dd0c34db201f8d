/*
 * Polls a serial-attached device for four one-byte readings (temperature, longitudinal and
 * transverse inclination, voltage) and serves them through the DeviceBase value interface.
 * BackgroundTask_Instance queues a one-character request whenever that reading's interval timer
 * expires. evTelegramSent records which request went out, and the next byte that arrives is scaled
 * according to that request in cs_evByteArrived. The readings and m_ConnectionFlag are shared
 * between the serial event handlers and GetValue_Instance under m_locker. The background task uses
 * the port object that Init_Instance creates. After a timeout only the temperature request keeps
 * being sent, until a byte arrives and the connection flag is set again.
 */
using System.IO.Ports;
using TORLATIX.Core;
using System.Text;
using System;
using ValvaRia.VideoInterfaces;
using System.Diagnostics;


//******************************************************************************
//Device
//******************************************************************************
namespace TORLATIX.MiraRio
{
    class Device_RobocanaRobot : DeviceBase
    {
        private const string CLASS_NAME = "Device_RobocanaRobot";

        // Instance specific constants - DON'T copy constants from Inou_Extan (static polymorphism is not supported)
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        




        /// <summary>
        /// Passed to every AddTelegramToQueue call as the response wait; cRetryCnt is handed to
        /// cs.Init.
        /// </summary>
        private const int cTimeoutResponse = 500;                               // [ms] wait for response from device
        private const int cRetryCnt = 3;                                        // retry attempts if response not found
        /// <summary>
        /// Guards the readings and m_ConnectionFlag, which the serial event handlers write and
        /// GetValue_Instance reads.
        /// </summary>
        private object m_locker = new object();


        // TempSensor intervals
        private const int cTemperatureQueryTime = 2000;                         // [ms] TempSensor query interval      
        /// <summary>
        /// The inclination and voltage intervals apply only while m_ConnectionFlag is set; the
        /// temperature interval applies at all times.
        /// </summary>
        private const int cInclinationLQueryTime = 500;                         // [ms] Inclination L query interval      
        private const int cInclinationTQueryTime = 500;                         // [ms] Inclination T query interval      
        private const int cVoltageQueryTime = 2000;                             // [ms] Voltage query interval 


         

        /// <summary>
        /// Running number passed as the last argument of every queued telegram; it is incremented
        /// once per request.
        /// </summary>
        int m_TelNo = 0;
        /// <summary>
        /// Holds the TelegramID from evTelegramSent. Requests are queued with the character codes
        /// '1' to '4' as their IDs, so the char case labels in cs_evByteArrived match directly. It
        /// is reset to 0 after each handled byte.
        /// </summary>
        int m_LastTelIDSent = 0;

        /// <summary>
        /// Cleared on timeout; cs_evByteArrived interprets a byte only while this is 0.
        /// </summary>
        private int m_RecState = 0; 

        /// <summary>
        /// The plain fields hold the slope in percent (tangent of the angle × 100); the _DEV fields
        /// hold the angle in degrees computed from the raw byte.
        /// </summary>
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valInclinationL_DEV;
        private double m_valInclinationT_DEV;
        private double m_valTemperature;
        private double m_valVoltage;

        /// <summary>
        /// Each timer holds the tick count at which its next request is due. They start at 0, so
        /// the first background call with a positive TickCount queues each query whose conditions
        /// are met.
        /// </summary>
        private int m_GetTemperatureTimer;
        private int m_GetInclinationLTimer;
        private int m_GetInclinationTTimer;
        private int m_GetVoltageTimer;

        /// <summary>
        /// Read once in PreInit_Instance: m_Logging enables the DEInit message, and m_LoggingBK
        /// enables the per-response timing message.
        /// </summary>
        private bool m_Logging;
        private bool m_LoggingBK;

        /// <summary>
        /// Restarted when a telegram is sent and read when its answer byte arrives, giving the
        /// response time in the BK log.
        /// </summary>
        Stopwatch m_ResponseTimer = new Stopwatch();

        public Device_RobocanaRobot()
        { }

        //---------------------------------------------------------------------------
        // PreInitialisation
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.GetEncoding(1252);                        // ANSI -> we use the extended 255 char ascii table so we cant use UTF-8
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            // The casts unbox the setting values, so the settings store must return a boxed bool
            // here or an InvalidCastException is thrown.
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
        }

        //---------------------------------------------------------------------------
        // Initialisation
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
        {
            // If a port object already exists, Shutdown is called before a new clsSerial replaces
            // it.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();

            // The port runs at 4800 baud with 8 data bits, no parity, one stop bit and no
            // handshake. On failure the method returns ZERO_RESULT_ERROR before any handler is
            // attached.
            if (cs.Init(m_DeviceInfo.Port, 4800, Parity.None, 8, StopBits.One, Handshake.None, "RobocanaRobot", cRetryCnt) == false)
                return global::ValvaRia.VideoInterfaces.ReturnCodes.ZERO_RESULT_ERROR;    // init error

            // The handlers are attached only after a successful Init, so no events reach this
            // class from a port that failed to open.
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);


            // DEInit here only writes a debug message when logging is enabled.
            DEInit();
            return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
        }

        //---------------------------------------------------------------------------
        // Shutdown
        //---------------------------------------------------------------------------
        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();

            // Clearing the reference makes the next Init_Instance skip its Shutdown call.
            cs = null;
        }

        //---------------------------------------------------------------------------
        // Check function
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID)
        {
            // Only the distance-unit function is reported; none of this device's values is a
            // distance.
            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.functionDeviceDistanceUnit:
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_SUPPORTED;
            }
            return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        //---------------------------------------------------------------------------
        // Execute function
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes ExecuteFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.functionDeviceDistanceUnit:
                    // i1 carries the new unit as an integer. No stored reading is converted, since
                    // none of them depends on the distance unit.
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                default:
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_NOT_IMPLEMENTED;
            }
        }

        //---------------------------------------------------------------------------
        // Check value
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.IncLGon:
                case global::ValvaRia.VideoInterfaces.Values.IncLGonOrg:
                case global::ValvaRia.VideoInterfaces.Values.IncTGon:
                case global::ValvaRia.VideoInterfaces.Values.IncTGonOrg:
                case global::ValvaRia.VideoInterfaces.Values.devPipeTemperature:
                case global::ValvaRia.VideoInterfaces.Values.devVoltage:

                    return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
            }
            return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        //---------------------------------------------------------------------------
        // Check value set command
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckValueSet_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        //---------------------------------------------------------------------------
        // Get value
        //---------------------------------------------------------------------------
        internal override double GetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {
            // Reading the flag and the value under one lock keeps them consistent with a byte
            // being handled at the same moment.
            lock (m_locker)
            {
                // Validity follows the connection state, so after a timeout every reading is
                // flagged invalid until the next byte arrives.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case global::ValvaRia.VideoInterfaces.Values.IncLGon:
                        return m_valInclinationL;
                    case global::ValvaRia.VideoInterfaces.Values.IncLGonOrg:
                        return m_valInclinationL_DEV;
                    case global::ValvaRia.VideoInterfaces.Values.IncTGon:
                        return m_valInclinationT;
                    case global::ValvaRia.VideoInterfaces.Values.IncTGonOrg:
                        return m_valInclinationT_DEV;
                    case global::ValvaRia.VideoInterfaces.Values.devPipeTemperature:
                        return m_valTemperature;
                    case global::ValvaRia.VideoInterfaces.Values.devVoltage:
                        return m_valVoltage;
                  
                    default:
                        // An unsupported ID yields IsValid false and the sentinel -999999.0.
                        IsValid = false;
                        return -999999.0;
                }
            }
        }

        //---------------------------------------------------------------------------
        // Get value unit
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.MeasuringUnits GetValueUnit_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            // IncLGon and IncTGon are not listed, so they fall through to the default and report
            // unitDevDistance.
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.IncLGonOrg:
                case global::ValvaRia.VideoInterfaces.Values.IncTGonOrg:
                    return global::ValvaRia.VideoInterfaces.MeasuringUnits.unitDev_Degree;

                case global::ValvaRia.VideoInterfaces.Values.devPipeTemperature:
                    return global::ValvaRia.VideoInterfaces.MeasuringUnits.unitDevTemperature;

                case global::ValvaRia.VideoInterfaces.Values.devVoltage:
                    return global::ValvaRia.VideoInterfaces.MeasuringUnits.unitDevVoltage;
                default:
                    return global::ValvaRia.VideoInterfaces.MeasuringUnits.unitDevDistance;
            }
        }




        //---------------------------------------------------------------------------
        // Set value
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes SetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        //---------------------------------------------------------------------------
        //CheckOSDObject
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ObjectTableEntry CheckObject_Instance(global::ValvaRia.VideoInterfaces.OSDObjects objectID)
        {
            return new global::ValvaRia.VideoInterfaces.ObjectTableEntry(objectID);
        }

        //---------------------------------------------------------------------------
        // QueryFeature
        //---------------------------------------------------------------------------
        internal override int QueryFeature_Instance(global::ValvaRia.VideoInterfaces.Functions functionID, int i1)
        {
            // Every key, listed or not, returns DEVICE_OK.
            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.queryKey_SupportsDeviceGeneratedDateTimeAndPrecision:
                    return (int)global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
                case global::ValvaRia.VideoInterfaces.Functions.queryKey_SupportsOsdLoadingDuringPost:
                    return (int)global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
                default:
                    return (int)global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
            }
        }

        
        //---------------------------------------------------------------------------
        // Devinit
        //---------------------------------------------------------------------------
        private global::ValvaRia.VideoInterfaces.ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeDebug, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "DEInit", "");

            return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
        }

        //---------------------------------------------------------------------------
        // SetDistance
        //---------------------------------------------------------------------------

        private global::ValvaRia.VideoInterfaces.ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        //---------------------------------------------------------------------------
        // Backgroundtask - background update of device
        //---------------------------------------------------------------------------
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference stays correct when the tick counter wraps. For example,
                // with a due time of int.MaxValue-100 and a counter now at int.MinValue+50, the
                // difference wraps to 151, which is above 0, so the request is due.
                if (unchecked(TickCount - m_GetTemperatureTimer) > 0)
                {
                    m_GetTemperatureTimer = TickCount + cTemperatureQueryTime;
                    byte[] tmpBuf = new byte[1];
                    tmpBuf[0] = (byte)'1';
                    // The one-byte payload and the telegram ID are the same character. The ID
                    // comes back through evTelegramSent and selects the scaling for the answer
                    // byte.
                    cs.AddTelegramToQueue(tmpBuf, 0, cTimeoutResponse, (int)'1', m_TelNo++);
   
                }

                // Unlike the temperature request, this one and the next two wait for
                // m_ConnectionFlag.
                if (unchecked(TickCount - m_GetInclinationLTimer) > 0 && (m_ConnectionFlag))
                {
                    m_GetInclinationLTimer = TickCount + cInclinationLQueryTime;
                    byte[] tmpBuf = new byte[1];
                    tmpBuf[0] = (byte)'2';
                    cs.AddTelegramToQueue(tmpBuf, 0, cTimeoutResponse, (int)'2', m_TelNo++);
                }

                if (unchecked(TickCount - m_GetInclinationTTimer) > 0 && (m_ConnectionFlag))
                {
                    m_GetInclinationTTimer = TickCount + cInclinationTQueryTime;
                    byte[] tmpBuf = new byte[1];
                    tmpBuf[0] = (byte)'3';
                    cs.AddTelegramToQueue(tmpBuf, 0, cTimeoutResponse, (int)'3', m_TelNo++);
                }
                if (unchecked(TickCount - m_GetVoltageTimer) > 0 && (m_ConnectionFlag))
                {
                    m_GetVoltageTimer = TickCount + cVoltageQueryTime;
                    byte[] tmpBuf = new byte[1];
                    tmpBuf[0] = (byte)'4';
                    cs.AddTelegramToQueue(tmpBuf, 0, cTimeoutResponse, (int)'4', m_TelNo++);
                }
            }
            catch (Exception exc)
            {
                // Any exception is logged and swallowed, so one failed cycle does not stop later
                // background calls.
                clsLogging.WriteException(clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "BackgroundTask", "", exc);
            }
        }

        /// <summary>
        /// Counts the timeout and clears the connection flag under the lock. This makes
        /// GetValue_Instance report invalid and pauses the inclination and voltage requests.
        /// </summary>
        void cs_evTimeout()
        {
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        /// <summary>
        /// Remembers which request is awaiting its answer byte and starts timing the response.
        /// </summary>
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_LastTelIDSent = TelegramID;

            m_ResponseTimer.Restart();
        }

        void cs_evByteArrived(byte bin)
        {
            // Each answer is a single byte, so the first byte after a send completes the exchange.
            if (m_RecState == 0)
            {
                lock (m_locker)
                {
                    // Any byte counts as proof that the device is connected, even one that is not
                    // matched to a request.
                    m_ConnectionFlag = true;
                    switch (m_LastTelIDSent)
                    {
                        case '1':
                            // Linear scale: byte 0 gives 5.28, byte 100 gives 83.28, byte 255
                            // gives 204.18.
                            m_valTemperature = 5.28 + 0.78 * bin;
                            break;
                       
                        case '2':
                            // Byte 0 gives -23.662°, byte 255 gives 23.768°, and byte 127 gives
                            // -0.04°.
                            m_valInclinationL_DEV = -23.662 + 0.186 * bin;
                            // Converts degrees to radians and scales the tangent by 100 to get the
                            // slope in percent; -0.04° gives about -0.07 %, and 45° would give 100
                            // %.
                            m_valInclinationL = Math.Tan(m_valInclinationL_DEV *( Math.PI / 180.0) ) * 100.0000;

                            break;

                        case '3':
                            // Byte 181 gives 0.0° (181 × 1.1 = 199.1). The range runs from -199.1°
                            // at byte 0 to 81.4° at byte 255.
                            m_valInclinationT_DEV = -199.1 + 1.1 * bin;
                            m_valInclinationT = Math.Tan(m_valInclinationT_DEV * (Math.PI / 180.0)) * 100.0000;

                            break;

                        case '4':
                            // 0.048 per count, so byte 255 gives 12.24.
                            m_valVoltage = 0.048 * bin;
                            break;

                        default:
                            // Reached when m_LastTelIDSent is 0, that is, when a byte arrives
                            // after the pending answer was already handled or before any request
                            // was sent.
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeWarning, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "cs_evByteArrived", "unexpected data arrived");
                            break;
                    }
                }

                // Marks the pending telegram as answered on the serial object.
                cs.ResponseFound = true;
                // The reset ensures that a second byte for the same request is logged as
                // unexpected instead of being scaled again.
                m_LastTelIDSent = 0;

                if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeDebug, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString());
                return;

            }
            else
                m_RecState = 0;
        }

    }
}
