/*
 * Reads a single quadrature counter from a QSB_S device on a serial port and serves it as either
 * the main or the satellite distance, chosen by m_IsLateralDevice. Callers can also preset the
 * count from a distance. PreInit_Instance loads the pulses-per-unit factor. Init_Instance then
 * opens the COM port and puts the counter into X4 quadrature mode. BackgroundTask_Instance polls
 * the count on a tick timer, scales it and stores it under m_locker into whichever field the flag
 * selects, and GetValue_Instance reads it under the same lock. The check, read and set paths
 * reject the distance the flag does not select, and a failed poll marks the connection invalid.
 */
using System;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

using Newtonsoft.Json;

using TORLATIX.MiraRio.Properties;

using USDigital;




namespace TORLATIX.MiraRio
{
    class Device_WC_QSB_S : DeviceBase
    {
        private const string CLASS_NAME = "Device_WC_QSB_S";


        /// <summary>
        /// Guards the distance fields, the connection flag and the timeout count, which the poll
        /// writes and GetValue_Instance reads.
        /// </summary>
        private object m_locker = new object();

        private string m_VersionInfo = "";

        /// <summary>
        /// The default of 100 is replaced in PreInit_Instance. The factor scales whichever distance
        /// the device serves, and a reversed counter is stored as a negative factor.
        /// </summary>
        private double m_PulsesPerUnit = 100;


        #region CONFIGURATION VALUES
       
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 0;

        private const int cTimeoutACK = 500;
        private const int cTimeoutResponse = 500;
        private const int cRetryCnt = 3;
        #endregion

        /// <summary>
        /// Serial counter handle; Init_Instance creates and opens it, and Shutdown_Instance closes
        /// and clears it.
        /// </summary>
        private USDigital.QSB_S m_QSB_S;

        private double m_valDistanceMain;
        private double m_valDistanceSat;
        private int m_GetDistMainTimer;
        private const int cDistMainQueryTime = 200;


        private const int ENCODER_COUNT_THRESHOLD = 1;
        private const int OUTPUT_INTERVAL_RATE = 20;     

        private bool m_Logging;
        private bool m_LoggingBK;

        /// <summary>
        /// When false the device serves RET_VAL_DISTANCE_MAIN, and when true it serves
        /// RET_VAL_DISTANCE_SAT. The flag is write-only and is read on every check, get, set and
        /// poll, so changing it switches which field is served and updated.
        /// </summary>
        private bool m_IsLateralDevice = false;
        internal bool IsLateralDevice
        {
            set { m_IsLateralDevice = value; }
        }


        #region CALLBACK INTERFACE

        //-------------------------------------------------------------------------
        // device init
        //-------------------------------------------------------------------------
        internal override ReturnCodes PreInit_Instance()
        {          

            // The device side works in meters; the Adjust calls convert to and from the
            // application unit.
            m_DevDistanceUnit = DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            // Only setting index 0 is read, whether the device serves the main or the satellite
            // distance.
            m_PulsesPerUnit = (double)Settings.GetDeviceSetting(Settings.DevSettings.PulsesPerUnit, m_DeviceInfo.InternalName, 0);
            if (Settings.GetDeviceSettingBool(Settings.DevSettings.ReverseCounter, m_DeviceInfo.InternalName, 0)) m_PulsesPerUnit = -1 * m_PulsesPerUnit;
            

            return ReturnCodes.RET_SUCCESS;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Re-initialising shuts down the existing handle first.
            if (m_QSB_S != null)
            {
                Shutdown();
            }

            try
            {
                // The port name is built from the configured number; port 3, for example, gives
                // "COM3". A failure to create or open the port returns RET_CONNECTION_FAILED.
                m_QSB_S = new QSB_S("COM" + m_DeviceInfo.Port.ToString());
                m_QSB_S.Open("COM" + m_DeviceInfo.Port.ToString());
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "Init_Instance", "Open", ex);             
                return ReturnCodes.RET_CONNECTION_FAILED;
            }

            // A port that opens but then fails configuration or the identity queries returns
            // RET_FUNCTION_FAILED instead. This lets callers tell an unreachable port from a
            // misbehaving device.
            try
            {
                // X4 counts every edge of both phases, four counts per encoder cycle, and the
                // pulses-per-unit setting has to match that.
                m_QSB_S.SetQuadratureMode(QuadratureMode.X4);
                m_QSB_S.SetCounterMode(CounterMode.QUADRATURE);

                // Product, firmware version and serial number form the string GetDeviceID returns.
                m_VersionInfo = m_QSB_S.Product + " V" + m_QSB_S.FirmwareVersion + ", SN " + m_QSB_S.SerialNumber;

            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "Init_Instance", "Configure", ex);
                return ReturnCodes.RET_FUNCTION_FAILED;
            }

            return ReturnCodes.RET_SUCCESS;
        }

        internal override void Shutdown_Instance()
        {
            try
            {
                // Close runs only when a handle exists; an exception is logged and not rethrown.
                if (m_QSB_S != null)
                {
                    m_QSB_S.Close();
                    m_QSB_S = null;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "Shutdown_Instance", "", ex);
            }
        }

        //-------------------------------------------------------------------------
        // general info
        //-------------------------------------------------------------------------
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Only de-init and setting the application distance unit are supported, matching
            // ExecuteFunction_Instance.
            switch (functionID)
            {
                case Functions.RET_FUNC_DEINIT:
                            return ReturnCodes.RET_SUCCESS;
                case Functions.RET_FUNC_SET_APP_DIST_UINT:
                            return ReturnCodes.RET_SUCCESS;
            }

           
            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.RET_FUNC_DEINIT:
                            return DEInit();
                case Functions.RET_FUNC_SET_APP_DIST_UINT:
                    return SetAppDistanceUnit((DistanceUnits)i1);
                default:
                            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.RET_VAL_DISTANCE_MAIN:
                    // A non-lateral device offers only the main distance, and asking for the other
                    // distance gives RET_UNSUPPORTED_VALUE. An unrelated ID gives
                    // RET_UNSUPPORTED_FUNCTION instead.
                    if (m_IsLateralDevice) return ReturnCodes.RET_UNSUPPORTED_VALUE;
                    return ReturnCodes.RET_SUCCESS;

                case Values.RET_VAL_DISTANCE_SAT:
                    if (!m_IsLateralDevice) return ReturnCodes.RET_UNSUPPORTED_VALUE;
                    return ReturnCodes.RET_SUCCESS;
            }

            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.RET_VAL_DISTANCE_MAIN:
                    if (m_IsLateralDevice) return ReturnCodes.RET_UNSUPPORTED_VALUE;
                    return ReturnCodes.RET_SUCCESS;

                case Values.RET_VAL_DISTANCE_SAT:
                    if (!m_IsLateralDevice) return ReturnCodes.RET_UNSUPPORTED_VALUE;
                    return ReturnCodes.RET_SUCCESS;
            }

            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double ret;
            lock (m_locker)
            {
                // Validity follows the connection flag, which each successful poll sets true and
                // each failed poll sets false.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.RET_VAL_DISTANCE_MAIN:
                        ret = m_valDistanceMain;
                        // Asking for the cable this device does not serve returns
                        // the error value marked invalid, even while the device is connected.
                        if (m_IsLateralDevice)
                        {
                            ret = ValvaRiaCOMM.ERR_RETVALUE;
                            IsValid = false;
                        }
                        break;

                    case Values.RET_VAL_DISTANCE_SAT:
                        ret = m_valDistanceSat;
                        if (!m_IsLateralDevice)
                        {
                            ret = ValvaRiaCOMM.ERR_RETVALUE;
                            IsValid = false;
                        }
                        break;
                    default:
                        ret = ValvaRiaCOMM.ERR_RETVALUE;
                        IsValid = false;
                        break;
                }
            }

            return ret;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Meters for every value ID.
            return MeasuringUnits.METER;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.RET_VAL_DISTANCE_MAIN:
                    return SetDistance(value, false);

                case Values.RET_VAL_DISTANCE_SAT:
                    return SetDistance(value, true);                    
            }

            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

                
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Every function ID reports 0.
            switch (functionID)
            {
                case Functions.RET_FUNC_GET_SPEED_NUM_OF_MIN:
                    return 0;

                case Functions.RET_FUNC_GET_SPEED_NUM_OF_MAX:
                    return 0;

                default:
                    return 0;
            }
        }

        internal override string GetDeviceID()
        {
            return this.m_VersionInfo;
        }


        #endregion

        #region CALLBACK FUNCTIONS


        //-------------------------------------------------------------------------
        // DEInit
        //-------------------------------------------------------------------------
        private ReturnCodes DEInit()
        {
            if (m_Logging) clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "DEInit", "");
            return ReturnCodes.RET_SUCCESS;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        { 
            // Presetting the distance this device does not serve is refused before any unit
            // conversion or write.
            if ((isSatDistance && !m_IsLateralDevice) || (!isSatDistance && m_IsLateralDevice)) return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
            AdjustDistanceFromAppUnit(ref newDistance);

            // Example: 1.25 with a factor of 100 gives 125 pulses; the cast truncates toward zero,
            // so 0.019 gives 1.
            int newCount = (int)(newDistance * m_PulsesPerUnit);                     
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comment, clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "SetDistance", "new value: " + newDistance.ToString() + " --> Counter: " + newCount.ToString());

            // No bit mask is applied, so a negative count is passed as its 32-bit two's-complement
            // pattern; -125, for example, becomes 4294967171.
            m_QSB_S.SetCount((uint)newCount);
            return ReturnCodes.RET_SUCCESS;
        }


        #endregion


        #region INTERNAL FUNCTIONS

        internal override void BackgroundTask_Instance(int TickCount)
        {
            int dist;
            try
            {
                // The signed tick difference survives TickCount wraparound; the poll runs at most
                // once every 200 ticks.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    // The read happens outside the lock, so GetValue_Instance is not held up by
                    // the serial round trip; only storing the result is locked.
                    dist = (int)m_QSB_S.GetCount();

                    lock (m_locker)
                    {
                        // The single count feeds whichever field the lateral flag selects, and the
                        // other field is never written here.
                        if (m_IsLateralDevice)
                        {
                            // Example: a count of -250 with a factor of 100 gives -2.5 before unit
                            // adjustment.
                            m_valDistanceSat = dist / m_PulsesPerUnit;
                            AdjustDistanceToAppUnit(ref m_valDistanceSat);
                        }
                        else
                        {
                            m_valDistanceMain = dist / m_PulsesPerUnit;
                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                        }
                        
                        m_ConnectionFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception counts as a timeout and clears the connection flag, so
                // GetValue_Instance reports the last distance as invalid. The timer was already
                // advanced, so the next attempt comes 200 ticks later.
                lock (m_locker)
                {
                    m_Timeouts++;
                    m_ConnectionFlag = false;
                }

                clsLogging.WriteException(clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

      


        #endregion
    }
}
