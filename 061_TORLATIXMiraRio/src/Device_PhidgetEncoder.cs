/*
 * Exposes a Phidget22 encoder as a device that reports one absolute position, either
 * POSITION_DRIVE_ABS or POSITION_SAT_ABS depending on the lateral flag. PreInit_Instance reads the
 * scale, direction and IO mode from the device settings, and Init_Instance then opens the encoder
 * and applies that IO mode, so PreInit_Instance has to run first. BackgroundTask_Instance polls
 * the encoder count, converts it to a distance in the application unit and caches it under
 * m_locker. GetValue_Instance reads that cache under the same lock. SetValue_Instance goes the
 * other way: it turns a distance back into a count and writes it to the encoder.
 */
using System;
using System.Text;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    class Device_PhidgetEncoder : DeviceBase
    {
        /// <summary>
        /// Class name written into every log entry from this device.
        /// </summary>
        private const string CLASS_NAME = "Device_PhidgetEncoder";

        /// <summary>
        /// Guards the cached distances, m_ConnectionFlag and m_Timeouts, which the background task
        /// writes and GetValue_Instance reads.
        /// </summary>
        private readonly object m_locker = new object();

        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;

        /// <summary>
        /// Polling interval in TickCount units; the encoder is read at most once per 100 ticks.
        /// </summary>
        private const int cDistMainQueryTime = 100;

        private Phidget22.Encoder m_encoder;
        /// <summary>
        /// Stays empty until Init_Instance reads the device properties; GetDeviceID returns it as
        /// is.
        /// </summary>
        private string m_VersionInfo = "";
        /// <summary>
        /// Last polled distances in the application unit; only the one matching the lateral flag is
        /// ever updated.
        /// </summary>
        private double m_valDistanceMain;
        private double m_valDistanceSat;

        /// <summary>
        /// Encoder counts per meter; PreInit_Instance overwrites it, and a negative value reverses
        /// the direction for both reading and writing.
        /// </summary>
        private double m_PulsesPerUnit = 100;

        /// <summary>
        /// TickCount at which the next poll is due; at 0, the first call with a positive tick count
        /// polls at once.
        /// </summary>
        private int m_GetDistMainTimer;

        private bool m_Logging;
        private bool m_LoggingBK;

        /// <summary>
        /// Raw setting value that is cast to Phidget22.EncoderIOMode; 0 leaves the device's mode
        /// untouched.
        /// </summary>
        private int m_IOMode;

        private bool m_IsLateralDevice;

        /// <summary>
        /// Write-only switch: true makes this device serve POSITION_SAT_ABS instead of
        /// POSITION_DRIVE_ABS.
        /// </summary>
        internal bool IsLateralDevice { set => m_IsLateralDevice = value; }

        #region INIT STUFF

        internal override ReturnCodes PreInit_Instance()
        {
            // The device unit is meter, so count/m_PulsesPerUnit gives meters before conversion to
            // the application unit.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            m_PulsesPerUnit = (double)Settings.GetDeviceSetting(Settings.DevSettings.PulsesPerUnit, m_DeviceInfo.InternalName);
                                    
            // Reversing negates the scale, e.g. 100 becomes -100, so a count of 250 reads as -2.5.
            if (Settings.GetDeviceSettingBool(Settings.DevSettings.ReverseCounter, m_DeviceInfo.InternalName) == true)
            {
                m_PulsesPerUnit = m_PulsesPerUnit * -1;
            }

            // Falls back to 0, meaning no IO mode change, when the setting is absent.
            m_IOMode = Settings.GetDeviceSettingInt(Settings.DevSettings.InputResistors, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.RETURN_OK;
        }

        /// <summary>
        /// Wraps InitHelper so that any exception not handled there becomes INTERNAL_ERROR_EXEPTION
        /// instead of propagating.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            try
            {
                return InitHelper();
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", "Creating object", e);
                return ReturnCodes.INTERNAL_ERROR_EXEPTION;
            }
        }

        private ReturnCodes InitHelper()
        {
            // Re-initialising releases the current encoder through Shutdown before a new one is
            // created.
            if (m_encoder != null) { Shutdown(); }

            try
            {
                // A missing phidget22.dll is fatal unless the TestFlag setting is true, in which
                // case object creation is still attempted.
                if (clsFH.SearchFile("phidget22.dll", "", "", "", clsFH.enmSearchFlags.All, out string path) == false)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_WARNING, clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", "phidget22.dll not found in search path");
                    if (Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName) == false)
                    {
                        return ReturnCodes.INTERNAL_ERROR_EXEPTION;
                    }
                }

                m_encoder = new Phidget22.Encoder();
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", "Creating object", e);
                return ReturnCodes.INTERNAL_ERROR_EXEPTION;
            }

            try
            {
                // Waits up to 500 ms for the channel to attach; on failure m_encoder stays
                // assigned, though unopened.
                m_encoder.Open(500);
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", "Open", e);
                return ReturnCodes.INTERNAL_ERROR_INITIAL_DEVICE_FAILED;
            }

            try
            {
                // Reading these properties needs an attached device; failure returns
                // INTERNAL_ERROR_INVALID_PARAMETER even though Open succeeded.
                m_VersionInfo = string.Format("{0} {1}, V{2}, SN {3}", m_encoder.DeviceName, m_encoder.DeviceFirmwareUpgradeString, m_encoder.DeviceVersion, m_encoder.DeviceSerialNumber);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_INFO, clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", "used device: " + m_VersionInfo);
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", "Configure", e);
                return ReturnCodes.INTERNAL_ERROR_INVALID_PARAMETER;   
            }

            try
            {
                // The IO mode is applied only to firmware string 1057_3 with a positive setting;
                // the channel is disabled while the mode changes and re-enabled afterwards.
                if ((m_encoder.DeviceFirmwareUpgradeString == "1057_3") && (m_IOMode > 0))
                {
                    m_encoder.Enabled = false;
                    m_encoder.IOMode = (Phidget22.EncoderIOMode)m_IOMode;
                    m_encoder.Enabled = true;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_INFO, clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", $"IOMode set to: {(Phidget22.EncoderIOMode)m_IOMode}");
                }
            }
            catch (Exception e)
            {
                // A failure here is only logged, and initialisation still returns RETURN_OK.
                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Init_Instance", "SetIOMode", e);
            }

            // The error handler is attached only on the fully successful path.
            m_encoder.Error += new Phidget22.Events.ErrorEventHandler(m_encoder_Error);
            return ReturnCodes.RETURN_OK;
        }

        /// <summary>
        /// Detaches the error handler, pumps pending Windows messages, closes the channel and
        /// clears the field; exceptions are logged and swallowed.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            try
            {
                if (m_encoder != null)
                {
                    m_encoder.Error -= new Phidget22.Events.ErrorEventHandler(m_encoder_Error);

                    System.Windows.Forms.Application.DoEvents();

                    m_encoder.Close();
                    m_encoder = null;
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "Shutdown_Instance", "", e);
            }
        }
        #endregion
        #region FUNCTIONS

        /// <summary>
        /// SET_DISTANCE_UNIT is the only function this device accepts.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID)
        {
  
            switch (functionID)
            {

                case global::ValvaRia.VideoInterfaces.Functions.SET_DISTANCE_UNIT:
                    return ReturnCodes.RETURN_OK;
            }
            return ReturnCodes.UNKNOWN_CMD;
        }

        internal override ReturnCodes ExecuteFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes ret;

            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.SET_DISTANCE_UNIT:
                    // Only i1 is used, cast to a distance unit; i2, i3 and s are ignored.
                    ret = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    break;
                default:
                    ret = ReturnCodes.UNKNOWN_CMD;
                    break;
            }

            return ret;
        }

        #endregion

        #region VALUES
        
        /// <summary>
        /// The position matching the device's role answers RETURN_OK, the other position
        /// INTERNAL_ERROR_NO_VALUE, and anything else UNKNOWN_CMD.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
   
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.POSITION_DRIVE_ABS:
                    return m_IsLateralDevice ? ReturnCodes.INTERNAL_ERROR_NO_VALUE : ReturnCodes.RETURN_OK;

                case global::ValvaRia.VideoInterfaces.Values.POSITION_SAT_ABS:
                    return m_IsLateralDevice ? ReturnCodes.RETURN_OK : ReturnCodes.INTERNAL_ERROR_NO_VALUE;
            }

            return ReturnCodes.UNKNOWN_CMD;
        }

        /// <summary>
        /// Writable values follow the same role mapping as CheckValue_Instance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {

            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.POSITION_DRIVE_ABS:
                    return m_IsLateralDevice ? ReturnCodes.INTERNAL_ERROR_NO_VALUE : ReturnCodes.RETURN_OK;

                case global::ValvaRia.VideoInterfaces.Values.POSITION_SAT_ABS:
                    return m_IsLateralDevice ? ReturnCodes.RETURN_OK : ReturnCodes.INTERNAL_ERROR_NO_VALUE;
            }

            return ReturnCodes.UNKNOWN_CMD;
        }

        /// <summary>
        /// Returns the cached distance from the last poll, so it can lag by up to one polling
        /// interval; validity starts from m_ConnectionFlag, and a wrong role or an unknown id
        /// yields -999999 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {
            double value;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case global::ValvaRia.VideoInterfaces.Values.POSITION_DRIVE_ABS:
                        value = m_valDistanceMain;

                        if (m_IsLateralDevice)
                        {
                            value = -999999;
                            IsValid = false;
                        }

                        break;
                    case global::ValvaRia.VideoInterfaces.Values.POSITION_SAT_ABS:
                        value = m_valDistanceSat;

                        if (!m_IsLateralDevice)
                        {
                            value = -999999;
                            IsValid = false;
                        }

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
        /// Reports METER for every value id.
        /// </summary>
        internal override global::ValvaRia.VideoInterfaces.MeasuringUnits GetValueUnit_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            return global::ValvaRia.VideoInterfaces.MeasuringUnits.METER;
        }

        /// <summary>
        /// Routes each position id to SetDistance with its role; SetDistance rejects the id that
        /// doesn't match the lateral flag.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.POSITION_DRIVE_ABS:
                    return SetDistance(value, false);
                case global::ValvaRia.VideoInterfaces.Values.POSITION_SAT_ABS:
                    return SetDistance(value, true);

                default:
                    return ReturnCodes.UNKNOWN_CMD;
            }
        }
        #endregion

        #region OSD OBJECTS
        internal override global::ValvaRia.VideoInterfaces.ObjectTableEntry CheckObject_Instance(global::ValvaRia.VideoInterfaces.OSDObjects objectID)
        {
            global::ValvaRia.VideoInterfaces.ObjectTableEntry retVal = new global::ValvaRia.VideoInterfaces.ObjectTableEntry(objectID);
            return retVal;
        }
        #endregion

        #region FEATURES

        /// <summary>
        /// Distance unit selection is reported as available; resetting the distance is not.
        /// </summary>
        internal override int QueryFeature_Instance(global::ValvaRia.VideoInterfaces.Functions functionID, int i1)
        {
            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.QUERY_FEATURE_DISTANCE_UNIT:
                    return (int)global::ValvaRia.VideoInterfaces.FunctionValues.FEATURE_AVAILABLE;
                case global::ValvaRia.VideoInterfaces.Functions.QUERY_FEATURE_RESET_DISTANCE:
                    return (int)global::ValvaRia.VideoInterfaces.FunctionValues.NOT_AVAILABLE;
                default:
                    return (int)global::ValvaRia.VideoInterfaces.FunctionValues.NOT_AVAILABLE;
            }
        }
        #endregion

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // A position that doesn't belong to this device's role is refused without touching the
            // encoder.
            if ((isSatDistance && !m_IsLateralDevice) || (!isSatDistance && m_IsLateralDevice))
            {
                return ReturnCodes.UNKNOWN_CMD;
            }

            // Converts the application-unit distance to meters in place before scaling.
            AdjustDistanceFromAppUnit(ref newDistance);

            // The cast truncates toward zero, e.g. 1.234 m at 100 pulses gives 123.4, stored as
            // 123; at -100 it gives -123.
            long newEncoderCounter = (long)(newDistance * m_PulsesPerUnit);

            try
            {
                // Writing Position presets the hardware count, which the next poll then reads back
                // as the new distance.
                m_encoder.Position = newEncoderCounter;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_INFO, clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "SetDistance", $"new counter: {newEncoderCounter}, m_PulsesPerUnit: {m_PulsesPerUnit}, device: {m_encoder.Position}");
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "SetDistance", "", e);
                return ReturnCodes.INTERNAL_ERROR_EXEPTION;
            }
 
            // Returns OK only when writing the position succeeded.
            return ReturnCodes.RETURN_OK;
        }
 
        /// <summary>
        /// Runs on every background tick; the unchecked difference keeps the due-time check working
        /// when TickCount wraps, e.g. due 1000 and tick 1001 polls and moves the due time to 1101.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;

                    // The hardware read happens outside the lock, so a slow device doesn't block
                    // GetValue_Instance; if m_encoder is null, the exception path below is taken.
                    long newEncoderValue = m_encoder.Position;

                    lock (m_locker)
                    {
                        if (m_IsLateralDevice)
                        {
                            // Example: a count of 250 at 100 pulses per unit gives 2.5 m, which is
                            // then converted to the application unit.
                            m_valDistanceSat = newEncoderValue / m_PulsesPerUnit;
                            AdjustDistanceToAppUnit(ref m_valDistanceSat);
                        }
                        else
                        {
                            m_valDistanceMain = newEncoderValue / m_PulsesPerUnit;
                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                        }

                        // Each successful read marks the connection as valid again.
                        m_ConnectionFlag = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Each failed poll counts one timeout and marks values invalid until a later read
                // succeeds.
                lock (m_locker)
                {
                    m_Timeouts++;
                    m_ConnectionFlag = false;
                }

                clsLogging.WriteException(clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "BackgroundTask", "", e);
            }
        }

        /// <summary>
        /// Logs the reported position change as a warning.
        /// </summary>
        private void m_encoder_PositionChange(object sender, Phidget22.Events.EncoderPositionChangeEventArgs e)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_WARNING, clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "m_encoder_PositionChange", e.PositionChange.ToString());
        }

        /// <summary>
        /// Logs hardware error events as warnings; it leaves m_ConnectionFlag unchanged.
        /// </summary>
        private void m_encoder_Error(object sender, Phidget22.Events.ErrorEventArgs e)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_WARNING, clsCore.enmClassTypes.DEVIF_COUNTER, CLASS_NAME, "m_encoder_Error", "Hardware error: " + e.Description);
        }
    }
}
