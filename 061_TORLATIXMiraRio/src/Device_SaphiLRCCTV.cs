/*
 * Reads a distance from a device over a TCP link and exposes it as MeasDistance, with an offset
 * that the user can set. Init_Instance takes the IP address and port from the device settings,
 * opens the link and attaches the event handlers. m_TCPComm_evByteArrived runs a small state
 * machine that waits for "$d", collects bytes up to a line feed, parses them as a number and
 * converts it to the application unit. SetDistance stores the offset as the requested value minus
 * the current raw value, and GetValue_Instance returns the sum of the two. Changing the
 * application unit rescales both values, and m_locker guards them together with m_ConnectionFlag.
 */
using System.IO.Ports;
using System.Net;
using TORLATIX.Core;
using System.Text;
using System;
using ValvaRia.VideoInterfaces;
using System.Diagnostics;


//******************************************************************************
//Device
//

//CISCREA Robot
//Version 2.7
//******************************************************************************


namespace TORLATIX.MiraRio
{
    class Device_SaphiLRCCTV : DeviceBase
    {
        private const string CLASS_NAME = "Device_SaphiLRCCTV";

        // Instance specific constants - DON'T copy constants from Inou_Extan (static polymorphism is not supported)
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;
        private const int cTimeoutACK = 500;            // default: 500ms
        private const int cTimeoutResponse = 500;       // default: 500ms
        private const int cRetryCnt = 3;                // default: 3
        /// <summary>
        /// Guards the raw distance, the offset and m_ConnectionFlag where the receive handler, the
        /// unit change and GetValue_Instance touch them.
        /// </summary>
        private object m_locker = new object();

        private const int cDistMainQueryTime = 180;         // [ms] Distance query interval - difference to the minimum update time of 160 ms bacause of wait state after each download

        private clsNetworkTCP m_TCPComm;
        /// <summary>
        /// Holds the payload between "$d" and the line feed; a frame of 50 or more payload bytes is
        /// dropped.
        /// </summary>
        private byte[] m_RecData = new byte[50];
        private int m_RecState = 0; 
        /// <summary>
        /// Number of payload bytes collected so far in the current frame.
        /// </summary>
        private int m_RecDataIndex;
        private string m_sRecData;
        Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Set by the connection-lost event and cleared only by Init_Instance; while set, the
        /// background task skips its timer.
        /// </summary>
        private bool m_ConnectionLost = false;

        private double m_valDistanceMain = 0.0;
        /// <summary>
        /// Because it is static, one offset is shared by every instance of this class.
        /// </summary>
        private static double m_valDistanceMainOffset = 0.0;
        /// <summary>
        /// Tick count at which the next background cycle is due.
        /// </summary>
        private int m_GetDistMainTimer;
        private bool m_Logging;
        private bool m_LoggingBK;

        
        public Device_SaphiLRCCTV()
        { }

        #region interface functions
        //---------------------------------------------------------------------------
        // PreInitialisation
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used to decode the received payload bytes.
            m_encoding = Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
        }

        //---------------------------------------------------------------------------
        // Initialisation
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
        {
            if (m_TCPComm != null)
                Shutdown();

            m_TCPComm = new clsNetworkTCP();

            // The setting must hold an IPAddress object, or the cast throws.
            IPAddress IPAdr = (IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_DeviceInfo.InternalName);
            int port = Settings.GetDeviceSettingInt(Settings.DevSettings.NetworkPort, m_DeviceInfo.InternalName);
            // A missing, zero or negative port setting falls back to 20000.
            if (port <= 0) port = 20000;

            // On failure the method returns COMM_PORT_NOT_AVAILABLE before any handler is
            // attached.
            if(m_TCPComm.Init(IPAdr, port, "CISCREA Robot" ) == false)
                return global::ValvaRia.VideoInterfaces.ReturnCodes.COMM_PORT_NOT_AVAILABLE;    // init error

            // Clearing this lets the background task run again after a reconnect.
            m_ConnectionLost = false;

            m_TCPComm.evByteArrived += new clsNetworkTCP.ByteArrivedEvent(m_TCPComm_evByteArrived);
            m_TCPComm.evTelegramSent += new clsNetworkTCP.TelegramSentEvent(m_TCPComm_evTelegramSent);
            m_TCPComm.evTimeout += new clsNetworkTCP.TimeoutEvent(m_TCPComm_evTimeout);
            // The connection-lost event takes no arguments, so it uses the same delegate type as
            // the timeout event.
            m_TCPComm.evConnectionLost += new clsNetworkTCP.TimeoutEvent(m_TCPComm_evConnectionLost);

            // DEInit here only writes an info message when logging is enabled.
            DEInit();

            return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
        }

        //---------------------------------------------------------------------------
        // Shutdown
        //---------------------------------------------------------------------------
        internal override void Shutdown_Instance()
        {
            if (m_TCPComm != null)
                m_TCPComm.Close();

            m_TCPComm = null;
        }

        //---------------------------------------------------------------------------
        // CheckFunction - TORLATIX function to check if function is supported
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID)
        {
            // Two functions are reported as supported: resetting the sat distance and changing the
            // distance unit.
            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.functionResetSatDistance:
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
                case global::ValvaRia.VideoInterfaces.Functions.functionResetSatDistance:
                    // The reset is handled by DEInit, which here only logs and returns DEVICE_OK.
                    return DEInit();
                case global::ValvaRia.VideoInterfaces.Functions.functionDeviceDistanceUnit:
                    // change in distance unit requires recalculation or back conversion of offset
                    var tmpAppDistUnit = m_AppDistanceUnit;
                    var retVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    // Values are converted only when the unit actually changed and a previous unit
                    // existed, so the first unit assignment (from none) leaves them unchanged.
                    if (tmpAppDistUnit != m_AppDistanceUnit && tmpAppDistUnit != ValvaRiaCOMM.DistanceUnits.none)
                    {
                        // Switching to meters multiplies by cFtToM; any other target divides by
                        // it. For example, an offset of 10 in feet becomes 10 × cFtToM, and
                        // switching back restores 10.
                        double convFactor = (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter) ? DeviceBase.cFtToM : (1.0 / DeviceBase.cFtToM);
                        lock (m_locker)
                        {
                            m_valDistanceMainOffset *= convFactor;
                            m_valDistanceMain *= convFactor;
                        }
                    }
                    return retVal;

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
                case global::ValvaRia.VideoInterfaces.Values.MeasDistance:
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
            }
            return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        //---------------------------------------------------------------------------
        // Check value set command
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckValueSet_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            switch (valueID)
            {
                // MeasDistance is the only value reported as settable; SetValue_Instance also
                // routes SatMeasDistance, which SetDistance rejects.
                case global::ValvaRia.VideoInterfaces.Values.MeasDistance:
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
            }
            return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
        }

        //---------------------------------------------------------------------------
        // Get value
        //---------------------------------------------------------------------------
        internal override double GetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {

            lock (m_locker)
            {
                // Validity follows the connection flag, which a timeout or connection loss clears
                // and the next complete frame sets.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {

                    case global::ValvaRia.VideoInterfaces.Values.MeasDistance:
                        // Raw reading plus user offset: raw 12.3 with offset 0.7 returns 13.0.
                        return (m_valDistanceMain + m_valDistanceMainOffset);


                    default:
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
            // Every value, including unknown IDs, reports the distance unit.
            return global::ValvaRia.VideoInterfaces.MeasuringUnits.unitDevDistance;
        }

        //---------------------------------------------------------------------------
        // Set value
        //---------------------------------------------------------------------------
        internal override global::ValvaRia.VideoInterfaces.ReturnCodes SetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.MeasDistance:
                    return SetDistance(value, false);
                case global::ValvaRia.VideoInterfaces.Values.SatMeasDistance:
                    return SetDistance(value, true);
            }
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

        internal override string GetDeviceID()
        {
            // This device returns the fixed text "n.a." as its ID.
            return "n.a.";
        }

        #endregion


        #region device specific functions


        //---------------------------------------------------------------------------
        // Devinit
        //---------------------------------------------------------------------------
        private global::ValvaRia.VideoInterfaces.ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeInfo, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "DEInit", "");

            return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
        }

        //---------------------------------------------------------------------------
        // SetDistance
        //---------------------------------------------------------------------------

        private global::ValvaRia.VideoInterfaces.ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // The satellite distance cannot be set on this device.
            if (isSatDistance) return global::ValvaRia.VideoInterfaces.ReturnCodes.FUNCTION_NOT_SUPPORTED;
            // The offset is chosen so that raw plus offset equals the requested value; a raw
            // reading of 12.3 with a request of 15.0 gives an offset of 2.7.
            m_valDistanceMainOffset = newDistance - m_valDistanceMain;
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeInfo, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "SetDistance", "new distance : " + newDistance.ToString() + "  , device distance : " + m_valDistanceMain.ToString() + "  , Offset: " + m_valDistanceMainOffset.ToString());
            return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_OK;
        }

        //---------------------------------------------------------------------------
        // Backgroundtask - continious/background update of device
        //---------------------------------------------------------------------------
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference handles wraparound of the tick counter. The check is
                // skipped entirely after a connection loss until Init_Instance runs again.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0 && m_ConnectionLost == false)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                }
            }
            catch (Exception exc)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "BackgroundTask", "", exc);            
            }

		}
        #endregion

        #region COMM interface      
        /// <summary>
        /// Logs the loss, marks the device disconnected and sets m_ConnectionLost, which only
        /// Init_Instance clears.
        /// </summary>
        void m_TCPComm_evConnectionLost()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeInfo, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "m_TCPComm_evConnectionLost", "Connection to server lost");
            m_ConnectionFlag = false;
            m_ConnectionLost = true;           
        }

        /// <summary>
        /// Counts the timeout, marks the device disconnected and returns the parser to state 0, so
        /// a partly received frame is discarded.
        /// </summary>
        void m_TCPComm_evTimeout()
        {
            m_Timeouts++;
        
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            m_RecState = 0;
        }

        void m_TCPComm_evTelegramSent(int TelegramID, int UniqueID)
        {
            //TelegramID different for LC (data size 2) and CCTV (data size 10)
            m_ResponseTimer.Restart();
        }

        void m_TCPComm_evByteArrived(byte bin)
        {
            // State 0 waits for '$', state 1 expects 'd', and state 2 collects bytes until '\n'.
            // For example, the frame "$d12.34\n" yields the text "12.34".
            switch (m_RecState)
            {
                case 0:
                    if (bin == (byte)'\x24')                            // start 1: '$'
                        m_RecState = 1;
                    break;
                case 1:
                    if (bin == (byte)'\x64')                            // start 2: 'd':CCTV distance (btw. LC is 'h')
                    {
                        // Each new frame starts writing at the front of the buffer.
                        m_RecDataIndex = 0;
                        m_RecState = 2;
                    }
                    else
                        m_RecState = 0;
                    break;
                case 2:
                    if (bin == (byte)'\x0A')                            // end: '\n'
                    {
                        // A complete frame marks the device connected and tells the link object
                        // that the pending telegram was answered.
                        m_ConnectionFlag = true;
                        m_TCPComm.ResponseFound = true;

                        // The whole buffer is decoded and then cut to the current frame's length,
                        // which drops leftover bytes from an earlier, longer frame.
                        m_sRecData = m_encoding.GetString(m_RecData).Substring(0, m_RecDataIndex);
                        m_sRecData = clsGbz.ReplaceDecSep(m_sRecData);
                    
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeInfo, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "m_TCPComm_evByteArrived", "Data:" + m_sRecData);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeInfo, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "m_TCPComm_evByteArrived", "Response time:" + m_ResponseTimer.ElapsedMilliseconds.ToString());
                        }
                        lock (m_locker)
                        {
                            // If parsing fails, TryParse still writes 0 to its out argument, so
                            // the raw distance becomes 0 and a warning is logged.
                            if (Double.TryParse(m_sRecData, out m_valDistanceMain))
                            {
                                // Converts the parsed value from the device unit (meters) to the
                                // application unit.
                                AdjustDistanceToAppUnit(ref m_valDistanceMain);
                            }
                            else
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgTypeWarning, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "m_TCPComm_evByteArrived", "received data can't be parsed");
                        }
                            
                        m_RecState = 0;
                    }
                    else
                    {
                        // Once 50 payload bytes arrive without a line feed, the frame is dropped
                        // and the parser waits for the next '$'.
                        m_RecData[m_RecDataIndex++] = bin;
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            clsLogging.WriteMsg(clsLogging.enmMsgTypes.MsgTypeError, clsCore.enmClassTypes.cgCOMM, CLASS_NAME, "m_TCPComm_evByteArrived", "Buffer overflow");
                            m_RecState = 0;
                        }
                    }
                    break;

                default:
                    // Any state other than 0 to 2 is reset to 0.
                    m_RecState = 0;
                    break;
            }
        }

        #endregion
}
}
