using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using DevUI = TORLATIX.MiraRio.DevUI;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Serial driver for the RiVision device. The device streams fixed-length telegrams with
    /// distance, pan, rotation, pressure and two inclinations. The distance is set only in
    /// software, through an offset.
    /// </summary>
    internal class Device_RiezlerRiVision : DeviceBase
    {
        const string CLASS_NAME = "Device_RiezlerRiVision";

        const int cScreenWidth = 0;
        const int cScreenHeight = 0;
        /// <summary>
        /// If no complete telegram arrives within 2 s, BackgroundTask treats the link as lost.
        /// </summary>
        const int cTimeoutResponse = 2000;
        const int cRetryCnt = 3;

        #region Private fields

        DevUI.UIPanTiltRotate m_UserInterface;

        readonly object m_locker = new object();

        /// <summary>
        /// The buffer holds the 32 payload bytes that follow STX. The ETX byte is checked
        /// separately.
        /// </summary>
        byte[] m_RecData = new byte[50];
        int m_RecState;
        int m_RecDataLen;
        int m_RecDataIndex;
        double m_valDistanceMain;
        // ValvaRia 7369565. Once Distance changed in repaly mode
        // Reset has been pushed ... Pipe has been reset to previous Distance Value,
        // While distance measured in value in SIM card will keep on increasing
        static double m_valDistanceMainOffset;
        double m_valInclinationL;
        double m_valInclinationT;
        double m_valPressure;
        double m_valPan;
        double m_valRotate;

        Stopwatch m_ResponseTimer = new Stopwatch();

        bool m_Logging;
        bool m_LoggingBK;


        #endregion

        #region Called by Core only (for Init/Shutdown)

        /// <summary>
        /// Called by the "Core" directly after the device has been instantiated.
        /// The main entry point for the driver. 
        /// It will be called by the "Core" as first step,  right after the driver instance has been created. 
        /// Use this function to initialize any variables within your driver code.
        /// Settings from the devices configuration file are also made available at this point.
        /// </summary>
        /// <returns>TRUE if successful, else returns FALSE</returns>
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used so the degree sign can be encoded in text sent to or shown
            // for the device.
            m_encoding = System.Text.Encoding.GetEncoding(1252);        // CP-1252  (ANSI Latin 1; Western European (Windows)) To display °

            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            
            return ReturnCodes.ccOk;
        }


        /// <summary>
        /// Called by the "Core" after "PreInit()", "Init()" and "Shutdown()".
        /// Use this function for initializing the external device and open the communication port.
        /// </summary>
        /// <returns>Can return 
        ///     ccOk                in case of success
        ///     ccCommonError       in case of error
        ///     ccCommonOpenError   in case of open error
        ///  </returns>
        internal override ReturnCodes Init_Instance()
        {
            if (cs != null)
                Shutdown();

            cs = new clsSerial();

            // A configured baud rate of zero or below falls back to 19200.
            int Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName, 0, 19200);
            if (Baudrate <= 0) Baudrate = 19200;

            if (cs.Init(m_DeviceInfo.Port, Baudrate, Parity.None, 8, StopBits.One, Handshake.None, "Riezler RiVision", cRetryCnt) == false)
                return ReturnCodes.ccCommonOpenError;

            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            // DTR and RTS are asserted after the port is opened. The device sends data without
            // being polled, and no command telegrams are queued.
            cs.DTRenable = true;
            cs.RTSenable = true;

            // The timer starts here so the first 2 s timeout is measured from initialization.
            m_ResponseTimer.Restart();

            return ReturnCodes.ccOk;
        }

        /// <summary>
        /// Called by the "Core" before "Init(..)" in case of a re-initialization.
        /// When this function is finished, "Init(..)" will be called again immediately. 
        /// This function can be used to FORCE a restart of an incorrect working device. 
        /// Normally this function can remain EMPTY.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            // An open pan/tilt window is closed on shutdown. Its FormClosed handler disposes it
            // and clears the reference.
            if (m_UserInterface != null)
                m_UserInterface.Close();

            if (cs != null)
                cs.Close();

            cs = null;
        }

        #endregion

        #region Called by Core (Hardware specific)

        /// <summary>
        /// Called by the "Core" to check if a specified function is available in the hardware and software level.
        /// This is used for the "function command validation" process e.g. as part of the pre-recording sequence.
        /// </summary>
        /// <param name="functionID">
        /// The ID of the requested function from
        /// the ValvaRia.VideoInterfaces.Functions enumeration.
        /// </param>
        /// <returns>
        /// Returns "ccOk" if the requested function is available on your device and supported by the driver module.
        /// </returns>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.UserFunction6:
                case Functions.StartCrawlerControl:
                    return ReturnCodes.ccOk;

                default:
                    return ReturnCodes.ccNotSupported;
            }
        }

        /// <summary>
        /// Called by the "Core" to activate a specified function.
        /// </summary>
        /// <param name="functionID">
        /// The ID of the function you want to run from
        /// the ValvaRia.VideoInterfaces.Functions enumeration.
        /// </param>
        /// <param name="i1">Paramet1er 1 (depending on functionID).</param>
        /// <param name="i2">Paramet2er 2 (depending on functionID).</param>
        /// <param name="i3">Paramet3er 3 (depending on functionID).</param>
        /// <param name="s">String parameter (depending on functionID).</param>
        /// <returns>Returns ccOk in case of success</returns>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            ReturnCodes RetVal;
            switch (functionID)
            {
                case Functions.UserFunction6:
                    ValvaRiaCOMM.DistanceUnits LastUnits = m_AppDistanceUnit;
                    RetVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    // When the unit actually changes, the stored distance and offset are rescaled
                    // so the displayed value keeps the same physical length. No rescale happens
                    // when the previous unit was undefined.
                    if ((LastUnits != m_AppDistanceUnit) && (LastUnits != ValvaRiaCOMM.DistanceUnits.undefined))
                    {
                        // Switching to meters multiplies by cFtToM. Switching to feet multiplies
                        // by about 3.2808 ft per meter. For example, 10 m becomes about 32.81 ft.
                        double Factor = (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter) ? cFtToM : 3.2808333333333337;
                        lock (m_locker)
                        {
                            m_valDistanceMainOffset *= Factor;
                            m_valDistanceMain *= Factor;
                        }
                    }
                    break;

                case Functions.StartCrawlerControl:
                    RetVal = StartCrawlerControl();
                    break;

                default:
                    RetVal = ReturnCodes.ccNotSupported;
                    break;
            }

            return RetVal;
        }

        /// <summary>
        /// Called by the "Core" to check if a specified value is available in the hardware.
        /// </summary>
        /// <param name="valueID">The ID of the requested function from the 
        /// ValvaRia.VideoInterfaces.Functions enumeration.
        /// </param>
        /// <returns>
        /// Returns "ccOk" if the requested function is available on your device and supported by the driver module. 
        /// </returns>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MeterCounterMain:
                case Values.Inclination_Longitudinal:
                case Values.Inclination_Transverse:
                case Values.Pressure:

                case Values.PanCamPan:
                case Values.PanCamRotate:
                    return ReturnCodes.ccOk;

                default:
                    return ReturnCodes.ccNotSupported;
            }
        }

        /// <summary>
        /// Called by the "Core" to check if the value given for "valueID" 
        /// can be changed via the "SetValue()" function.
        /// </summary>
        /// <param name="valueID">The ID of the value you want to check from
        /// the ValvaRia.VideoInterfaces.Values enumeration.</param>
        /// <returns>Returns ccOk if the value can be set.</returns>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MeterCounterMain:
                    return ReturnCodes.ccOk;

                default:
                    return ReturnCodes.ccNotSupported;
            }
        }

        /// <summary>
        /// Called by the "Core" or your "Devices.OscilloscopeData.UserControl" 
        /// to retrieve the current value for "valueID".
        /// </summary>
        /// <param name="valueID">The ID of the value you want to read 
        /// from the ValvaRia.VideoInterfaces.Values enumeration.</param>
        /// <param name="IsValid">Returns TRUE if the value is valid.*</param>
        /// <returns>Returns the current "valueID" cast to a double value.</returns>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double RetVal;
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    // The reported distance is the device reading plus the user-set offset.
                    case Values.MeterCounterMain:       RetVal = m_valDistanceMain + m_valDistanceMainOffset; break;
                    case Values.Inclination_Longitudinal: RetVal = m_valInclinationL; break;
                    case Values.Inclination_Transverse: RetVal = m_valInclinationT; break;

                    case Values.Pressure:               RetVal = m_valPressure; break;

                    case Values.PanCamPan:              RetVal = m_valPan; break;
                    case Values.PanCamRotate:           RetVal = m_valRotate; break;

                    default:                            RetVal = -999999.0; IsValid = false; break;
                }
            }

            return RetVal;
        }

        /// <summary>
        /// Called by the "Core" or your "Devices.OscilloscopeData.UserControl" to 
        /// retrieve the measuring unit for "valueID".
        /// </summary>
        /// <param name="valueID">The ID of the value from the ValvaRia.VideoInterfaces.Values enumeration.
        /// </param>
        /// <returns>Returns the measuring unit you want to check from the ValvaRia.VideoInterfaces.
        /// MeasuringUnits enumeration.</returns>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                // This case matches Values.Inclination and the longitudinal and transverse IDs.
                case Values.Inclination:
                case Values.Inclination_Longitudinal:
                case Values.Inclination_Transverse:     return MeasuringUnits.Percent;

                case Values.Pressure:                   return MeasuringUnits.Millibar;

                case Values.PanCamPan:
                case Values.PanCamRotate:
                case Values.PanCamTilt:                 return MeasuringUnits.Degrees;

                default:                                return MeasuringUnits.Meter;
            }
        }

        /// <summary>
        /// Called by the "Core" to change a requested value (Range must be checked by the driver). 
        /// </summary>
        /// <param name="valueID">The ID of the requested value from the ValvaRia.VideoInterfaces.Values enumeration.</param>
        /// <param name="value">The new value (use only if "valueID" does not 
        /// contain  Values.StringValue or Values.Flags).</param>
        /// <returns>ccOk in case of success</returns>
        internal override ReturnCodes SetValue_Instance( Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.MeterCounterMain:
                    return SetDistance(value, false);

                default: 
                    return ReturnCodes.ccNotSupported;
            }
        }

        /// <summary>
        /// Called by the "Core" or your "Devices.OscilloscopeData.UserControl" to 
        /// retrieve the size and current position of a specified object. 
        /// All values given are relative to the overlay size as defined in the internal driver constants 
        /// cScreenWidth and cSreenHeight as set in the constructor of the driver.
        /// </summary>
        /// <param name="objectID">The object to check.</param>
        /// <returns>An ObjectTableEntry structure containing size and position in pixels
        /// of the object on the screen.</returns>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ObjEntry = new ObjectTableEntry(objectID);

            return ObjEntry;
        }

        /// <summary>
        /// Called by the "Core" to get the state of a specified feature (i.e. WaterOn).
        /// </summary>
        /// <param name="functionID">The ID of the value you want to check from the ValvaRia.
        /// VideoInterfaces.Functions enumeration.
        /// </param>
        /// <param name="i1">Used for extended features.</param>
        /// <returns>
        /// Returns the feature value directly, not the Value object (use GetValue for this). </returns>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.UsePanCam:           return 0;
                case Functions.UseLightService:     return 0;
                case Functions.HasCrawlerControl:   return 1;
                default:                            return 0;
            }
        }
        #endregion

        #region Device Specific

        ReturnCodes StartCrawlerControl()
        {
            // Only one control window exists at a time. A second request just brings the existing
            // window to the front.
            if (m_UserInterface != null)
            {
                m_UserInterface.BringToFront();
                return ReturnCodes.ccOk;
            }

            m_UserInterface = new DevUI.UIPanTiltRotate(this);
            m_UserInterface.FormClosed += m_UserInterface_FormClosed;

            IntPtr hParent = clsWinAPI.GetActiveWindow();
            // The window is owned by whichever window is active at the time of the call, so it
            // stays above that window.
            m_UserInterface.Show(new clsIWin32Window(hParent));

            return ReturnCodes.ccOk;
        }

        void m_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }

        ReturnCodes SetDistance( double newDistance, bool isSatDistance )
        {
            if (isSatDistance)
                return ReturnCodes.ccNotSupported;

            // The device counter is never written. Setting a distance only stores the difference.
            // For example, with a device reading of 5.0 and a requested 12.0, the offset becomes
            // 7.0, and later readings of 6.0 show 13.0.
            m_valDistanceMainOffset = newDistance - m_valDistanceMain;

            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "SetDistance", "new distance : "+newDistance.ToString()+"  , device distance : "+m_valDistanceMain.ToString() + "  , Offset: "+ m_valDistanceMainOffset.ToString());

            return ReturnCodes.ccOk;
        }

        /// <summary>
        /// Called by the "Core" in regular intervals (every 50 ms or so).
        /// For devices that need to periodically resend command strings. There is no need to limit the number 
        /// of  executions by using a "TickCount" etc, this is already handled automatically by the Core. 
        /// Most drivers will NOT use this function - use 'SetValue' instead.
        /// </summary>
        /// <param name="TickCount">Current tick count reference.</param>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            // The device streams data unprompted, so the link watchdog runs here instead of in the
            // serial queue's timeout. cs_evTimeout restarts the timer, so the warning repeats at
            // most once every 2 s while the link stays silent.
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse)
            {
            	clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "BackgroundTask", "Receiver timeout" );
                cs_evTimeout();
            }
        }

        #endregion

        #region Event handling

        void cs_evTimeout()
        {
            m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            m_RecState = 0;
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// No handler logic is needed here because nothing is polled. The receive timer is
        /// restarted only on a complete telegram or a timeout.
        /// </summary>
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    if (bin == 0x02)                    // STX
                    {
                        // Every telegram has a fixed payload of 32 bytes. No length field is read.
                        m_RecDataLen = 32;
                        m_RecDataIndex = 0;
                        m_RecState = 1;
                    }
                    break;

                case 1:
                    m_RecData[m_RecDataIndex] = bin;
                    if (++m_RecDataIndex == m_RecDataLen)
                        m_RecState = 2;
                    break;

                case 2:
                    // A missing ETX is only logged. The payload is still decoded, because the
                    // length, not the ETX, marks the frame end.
                    if (bin != 0x03 )
                        clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "evByteArrived", "ETX missing");
                    
                    cs.TelReceived = true;
                    m_RecState = 0;
                    lock (m_locker)
                    {
                        m_ConnectionFlag = true;
                        if( m_LoggingBK==true)
                            clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "evByteArrived", "Data arrived. time (ms) = "+m_ResponseTimer.ElapsedMilliseconds.ToString());

                        // The distance is sent as unpacked decimal digits, with byte 0 as the sign
                        // flag. For example, digits 0,0,1,2,3,4 give 12.34, and a non-zero sign
                        // byte makes it -12.34.
                        m_valDistanceMain = m_RecData[1] * 1000 + m_RecData[2] * 100 + m_RecData[3] * 10 + m_RecData[4] + m_RecData[5] * 0.1 + m_RecData[6] * 0.01;
                        if (m_RecData[0] != 0)
                            m_valDistanceMain *= -1;

                        AdjustDistanceToAppUnit(ref m_valDistanceMain);
                        if (m_Logging == true)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, clsCore.enmClassTypes.enmClassCOMM, CLASS_NAME, "evByteArrived", "Distance = "+ m_valDistanceMain.ToString() +", Offset = "+ m_valDistanceMainOffset.ToString());

                        // Pan uses a sign byte (7) and three digits (8–10). For example, 1,2,3
                        // gives 123°.
                        m_valPan = m_RecData[8] * 100 + m_RecData[9] * 10 + m_RecData[10];
                        if (m_RecData[7] != 0)
                            m_valPan *= -1;

                        // Rotation and pressure have no sign byte and are always non-negative.
                        m_valRotate = m_RecData[11] * 100 + m_RecData[12] * 10 + m_RecData[13];

                        m_valPressure = m_RecData[14] * 1000 + m_RecData[15] * 100 + m_RecData[16] * 10 + m_RecData[17];

                        // Each inclination uses a sign byte and three integer digits plus one
                        // tenths digit. For example, 0,1,5,3 gives 15.3. Bytes 18–21 are not
                        // decoded.
                        m_valInclinationL = m_RecData[23] * 100 + m_RecData[24] * 10 + m_RecData[25] + m_RecData[26] * 0.1;
                        if (m_RecData[22] != 0)
                            m_valInclinationL *= -1;

                        m_valInclinationT = m_RecData[28] * 100 + m_RecData[29] * 10 + m_RecData[30] + m_RecData[31] * 0.1;
                        if (m_RecData[27] != 0)
                            m_valInclinationT *= -1;
                    }
                    
                    m_ResponseTimer.Restart();
                    break;

                default:
                    m_RecState = 0;
                    break;
            }
        }
        #endregion
    }
}
