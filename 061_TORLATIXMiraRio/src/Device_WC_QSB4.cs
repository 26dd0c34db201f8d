/*
 * Reads two quadrature counter channels from a USB4 board and exposes them as a main and a
 * satellite distance. It also lets callers preset either counter from a distance. PreInit_Instance
 * loads the per-channel pulses-per-unit factors, which the polling path divides by and the preset
 * path multiplies by. BackgroundTask_Instance polls channels 0 and 1 on a tick timer, turns the
 * 24-bit counts into distances and stores them under m_locker. GetValue_Instance returns those
 * stored values under the same lock rather than querying the board, and SetDistance runs the
 * conversion backwards to write a raw count to the board.
 */
using System;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

using Newtonsoft.Json;

using USB4Wrapper;

using TORLATIX.Core;





namespace TORLATIX.MiraRio
{
    class Device_WC_QSB4 : DeviceBase
    {
        private const string CLASS_NAME = "Device_WC_QSB4";

        /// <summary>
        /// Guards the two distance fields and the connection flag, so GetValue_Instance never sees
        /// a pair only half updated by the background poll.
        /// </summary>
        private object m_locker = new object();

        private string m_VersionInfo = "";




        #region CONFIGURATION VALUES

        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;
        #endregion

        /// <summary>
        /// Board handle created in Init_Instance and released in Shutdown_Instance; the poll and
        /// SetDistance call it directly.
        /// </summary>
        private USB4 m_USB4;

        private double m_valDistanceMain;
        private double m_valDistanceSat;
        /// <summary>
        /// Tick at which the board is next polled; BackgroundTask_Instance compares it by signed
        /// difference.
        /// </summary>
        private int m_GetDistMainTimer;
        private const int cDistMainQueryTime = 120;

        private int m_FixDataQueryTime;
        private const int cFixDataQueryTime = 400;

        private bool m_Logging;
        private bool m_LoggingBK;


        /// <summary>
        /// Pulses per distance unit for channel 0 and channel 1, read from device setting indexes 0
        /// and 1. A reversed counter is stored as a negative factor, so reading and presetting flip
        /// direction together.
        /// </summary>
        private double m_PulsesPerUnitMain;
        private double m_PulsesPerUnitSat;

        #region CALLBACK INTERFACE

        //-------------------------------------------------------------------------
        // device init
        //-------------------------------------------------------------------------
        internal override ReturnCodes PreInit_Instance()
        { m_encoding = System.Text.Encoding.GetEncoding(1252);

            // The device side works in meters; the Adjust calls convert between this unit and the
            // application's unit.
            m_DevDistanceUnit = DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            // Example: PulsesPerUnit 1000 with ReverseCounter set for index 0 gives -1000, so a
            // raw count of +500 reads as -0.5.
            m_PulsesPerUnitMain = (double)Settings.GetDeviceSetting(Settings.DevSettings.PulsesPerUnit, m_DeviceInfo.InternalName, 0);
            if (Settings.GetDeviceSettingBool(Settings.DevSettings.ReverseCounter, m_DeviceInfo.InternalName, 0)) m_PulsesPerUnitMain = -1 * m_PulsesPerUnitMain;

            m_PulsesPerUnitSat = (double)Settings.GetDeviceSetting(Settings.DevSettings.PulsesPerUnit, m_DeviceInfo.InternalName, 1);
            if (Settings.GetDeviceSettingBool(Settings.DevSettings.ReverseCounter, m_DeviceInfo.InternalName, 1)) m_PulsesPerUnitSat = -1 * m_PulsesPerUnitSat;

            return ReturnCodes.RET_SUCCESS;
        }

        /// <summary>
        /// When a board handle already exists, Shutdown runs first so the old handle is not left
        /// open. Initialize returning false gives RET_DEVICE_NOT_FOUND, and any exception gives
        /// RET_CONNECTION_FAILED.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            if (m_USB4 != null)
            {
                Shutdown();
            }

            try
            {
                m_USB4 = new USB4Wrapper.USB4();

                if (m_USB4.Initialize() == false)        
                    return ReturnCodes.RET_DEVICE_NOT_FOUND;

                ushort version;
                // The firmware version becomes the string GetDeviceID returns, and it is logged in
                // both decimal and hex.
                m_USB4.GetVersion(out version);
                m_VersionInfo = version.ToString();

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comment, clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "", "version: " + version.ToString() + "  0x" + string.Format("{0:X}", version));

            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "Init_Instance", "Open", ex);
                return ReturnCodes.RET_CONNECTION_FAILED;
            }

            return ReturnCodes.RET_SUCCESS;
        }



        internal override void Shutdown_Instance()
        {
            if (m_USB4 != null)
            {
                m_USB4.Shutdown();
            }
            m_USB4 = null;
        }

        //-------------------------------------------------------------------------
        // general info
        //-------------------------------------------------------------------------
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Only de-init and setting the application distance unit are supported, matching the
            // cases ExecuteFunction_Instance handles.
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
                    // i1 carries the DistanceUnits value as an integer.
                    return SetAppDistanceUnit((DistanceUnits)i1);
                default:
                            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Both distances are readable, and CheckValueSet_Instance below allows presetting
                // both.
                case Values.RET_VAL_DISTANCE_MAIN:
                case Values.RET_VAL_DISTANCE_SAT:
                    return ReturnCodes.RET_SUCCESS;
            }

            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.RET_VAL_DISTANCE_MAIN:
                case Values.RET_VAL_DISTANCE_SAT:
                   return ReturnCodes.RET_SUCCESS;
            }

            return ReturnCodes.RET_UNSUPPORTED_FUNCTION;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double ret;
            lock (m_locker)
            {
                // Validity follows the connection flag, which in this class only a successful
                // capture in BackgroundTask_Instance sets. An unknown ID returns ERR_RETVALUE
                // marked invalid whatever the flag says.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.RET_VAL_DISTANCE_MAIN:
                        ret = m_valDistanceMain;
                        break;

                    case Values.RET_VAL_DISTANCE_SAT:
                        ret = m_valDistanceSat;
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
            // Meters for every value ID, unknown ones included.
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

        //-------------------------------------------------------------------------------------------------------
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Every function ID, the speed limits included, reports 0.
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
            
                // Converts from the application unit to meters before scaling to pulses.
                AdjustDistanceFromAppUnit(ref newDistance);

                // Example: 0.5 with a factor of 1000 gives 500 pulses; the cast truncates toward
                // zero, so 0.0019 gives 1.
                int newCount = (int)(newDistance * ((isSatDistance) ? m_PulsesPerUnitSat : m_PulsesPerUnitMain));
                // Keeps the low 24 bits, the width the poll decodes. For example, -500 becomes
                // 0xFFFE0C, and the poll's sign extension turns that back into -500.
                newCount &= 0xFF_FFFF;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Comment, clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "SetDistance", "new value: " + newDistance.ToString() + " --> Counter: " + newCount.ToString());

                // Channel 0 holds the main distance and channel 1 the satellite distance, the same
                // channels the poll reads.
                m_USB4.SetCount((short)((isSatDistance) ? 1 : 0), (uint)newCount);
           
            return ReturnCodes.RET_SUCCESS;
        }


        #endregion


        #region INTERNAL FUNCTIONS

        internal override void BackgroundTask_Instance(int TickCount)
        {       
            try
            {
                // The signed difference stays correct when TickCount wraps past int.MaxValue, so
                // the poll fires once the current tick passes the scheduled one.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {   
                    // Polls at most once every 120 ticks.
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    uint[] counter = new uint[4];
                    uint t;

                    // Only counts 0 and 1 of the four captured counts are used, and the capture
                    // time t is not read. If the capture returns false, the previous distances and
                    // connection flag are kept.
                    if (m_USB4.CaptureTimeAndCounts(counter, out t) == true)
                    {
                        lock (m_locker)
                        {
                            int temp = (int)counter[0];
                            // Sign-extends the 24-bit count. For example, 0xFFFFFE has bit 23 set,
                            // and ORing in -0x1000000 gives -2, which reads as -0.002 with a
                            // factor of 1000.
                            if ((temp & 0x80_0000) != 0) temp |= -0x100_0000;
                            // Division is in double, so a factor of 0 from settings yields
                            // infinity or NaN instead of throwing.
                            m_valDistanceMain = temp / m_PulsesPerUnitMain;
                            AdjustDistanceToAppUnit(ref m_valDistanceMain);

                            temp = (int)counter[1];
                            if ((temp & 0x80_0000) != 0) temp |= -0x100_0000;
                            m_valDistanceSat = temp / m_PulsesPerUnitSat;
                            AdjustDistanceToAppUnit(ref m_valDistanceSat);

                            m_ConnectionFlag = true;
                        }
                    }
                }
                if (unchecked(TickCount - m_FixDataQueryTime) > 0 && m_ConnectionFlag == true)
                {
                    m_FixDataQueryTime = TickCount + cFixDataQueryTime;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failing poll leaves the last distances
                // and the connection flag unchanged.
                clsLogging.WriteException(clsCore.enmClassTypes.InterfaceModule, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        #endregion
    }
}
