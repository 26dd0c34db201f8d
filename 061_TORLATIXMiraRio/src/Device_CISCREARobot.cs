/*
 * Talks to the robot over a TCP connection and keeps its distance and view direction for the rest
 * of the program to read. Init_Instance reads the IP address and port from the device settings,
 * opens the connection and hooks the byte-arrived, telegram-sent, timeout and connection-lost
 * events. BackgroundTask_Instance queues a query telegram at a fixed tick interval while the
 * connection is up. The byte handler assembles each reply between start byte 35 and end byte 36,
 * splits it on ';', and stores distance and view direction under m_locker. GetValue_Instance
 * reports the device distance plus an offset that SetDistance sets, and ExecuteFunction_Instance
 * rescales both when the application distance unit changes.
 */
using System;
using System.IO.Ports;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Net;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using System.Diagnostics;

namespace TORLATIX.MiraRio
{
    internal class Device_CISCREARobot : DeviceBase
    {
        private const string CLASS_NAME = "Device_CISCREARobot";

        // textual output on screen configuration
        private const int cScreenWidth = 0;     // width of screen in characters
        private const int cScreenHeight = 0;    // height of screen in lines

        // default values
        private const int cScreenXOffset = -1;  // left upper corner of text output form
        private const int cScreenYOffset = -1;  // left upper corner of text output form

        // queue configuration
        private const int cTimeoutACK = 500;
        /// <summary>
        /// Passed as the third argument of AddTelegramToQueue for each background query.
        /// </summary>
        private const int cTimeoutResponse = 500;
        private const int cRetryCnt = 3;
        /// <summary>
        /// The next query is scheduled this many TickCount units after the tick that sent the
        /// current one.
        /// </summary>
        private const int cDistMainQueryTime = 180;     // update rate of distance from device

        private clsNetworkTCP m_TCPComm;

        // device internal state and data
        private int m_TelNo = 0;
        /// <summary>
        /// Receive state: 0 waits for the start byte 35, 1 collects payload until the end byte 36;
        /// it returns to 0 after each frame, on a full buffer and on a timeout.
        /// </summary>
        private int m_RecState;
        private int m_RecDataIndex;
        /// <summary>
        /// Payload bytes of the frame being received, without its start and end markers.
        /// </summary>
        private byte[] m_RecData = new byte[50];
        private string m_sRecData;
        private string[] m_saRecData;
        /// <summary>
        /// Guards the distance, view direction and connection flag shared by the byte handler, the
        /// unit switch and GetValue_Instance.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Set by the connection-lost event and checked by BackgroundTask_Instance, which then
        /// stops queuing queries; only Init_Instance clears it.
        /// </summary>
        private bool m_ConnectionLost;

        // device status
        /*----------------------*/
        private double m_valDistanceMain;
        /// <summary>
        /// Static, so one offset is shared by every instance of this class; it holds the user-set
        /// distance minus the device distance, in the application unit.
        /// </summary>
        private static double m_valDistanceMainOffset = 0;
        private int m_valViewdirection;

        // timer for background data queries
        private int m_GetDistMainTimer = 0;


        /// <summary>
        /// Restarted when a telegram is sent and read at the end of each reply frame to log the
        /// response time.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private bool m_Logging = false;
        private bool m_LoggingBK = false;
        ///////////////////////////////////////////////////////////////////////////////////////////////


        //*********************************************************
        // Device specific hardware functions
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 decodes each received byte to one character before the reply is split
            // on ';'.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            // Start in meters; each "LH" reply sets the device unit again.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);

            return ReturnCodes.NoError;
        }

        internal override ReturnCodes Init_Instance()
        {
            // A repeated Init closes the existing connection through Shutdown before a new one is
            // created.
            if (m_TCPComm != null) Shutdown();
            m_TCPComm = new clsNetworkTCP();

            IPAddress ip = (IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_DeviceInfo.InternalName, 0);
            int port = Settings.GetDeviceSettingInt(Settings.DevSettings.NetworkPort, m_DeviceInfo.InternalName, 0);
            // A port setting of zero or below falls back to port 20000.
            if (port <= 0) port = 20000;

            if (m_TCPComm.Init(ip, port, "CISCREA Robot") == false)
                return ReturnCodes.InitError;

            // Cleared so background queries resume after a re-init that follows a lost connection.
            m_ConnectionLost = false;
            m_TCPComm.evByteArrived += new clsNetworkTCP.ByteArrivedEvent(m_TCPComm_evByteArrived);
            m_TCPComm.evTelegramSent += new clsNetworkTCP.TelegramSentEvent(m_TCPComm_evTelegramSent);
            m_TCPComm.evTimeout += new clsNetworkTCP.TimeoutEvent(m_TCPComm_evTimeout);
            m_TCPComm.evConnectionLost += new clsNetworkTCP.TimeoutEvent(m_TCPComm_evConnectionLost);
            // DEInit sends nothing to the device; it only writes a trace entry when logging is
            // enabled.
            DEInit();
            return ReturnCodes.NoError;
        }

        internal override void Shutdown_Instance()
        {
            if (m_TCPComm != null) m_TCPComm.Close();
            m_TCPComm = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.DEInit:
                case Functions.SetAppDistanceUnit:
                    {
                        return ReturnCodes.NoError;
                    }
                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.DEInit:
                    return DEInit();

                case Functions.SetAppDistanceUnit:
                    {
                        // The old unit is kept so both stored distances can be rescaled once the
                        // new unit is set.
                        var oldUnit = m_AppDistanceUnit ;
                        var ret = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                        // Skipped when the unit did not change or when no unit was set before
                        // (value 0), so the first setting rescales nothing.
                        if( oldUnit != m_AppDistanceUnit && oldUnit != 0 )
                        {
                            // Switching to meter multiplies by cFtToM; switching to any other unit
                            // divides by it, so GetValue_Instance keeps returning the same
                            // physical distance.
                            double factor = m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter ? cFtToM : 1 / cFtToM;
                            lock (m_locker)
                            {
                                m_valDistanceMainOffset *= factor;
                                m_valDistanceMain       *= factor;
                            }
                        }
                        return ret;
                    }

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values ValueID)
        {
            switch (ValueID)
            {
                case Values.Distance:
                // Rotation and pan both report the single view direction value taken from the
                // reply.
                case Values.VideoHeadPositionRotation:
                case Values.VideoHeadPositionPan:
                    return ReturnCodes.NoError;
                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values ValueID)
        {
            switch (ValueID)
            {
                case Values.Distance:
                    return ReturnCodes.NoError;
                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }

        internal override double GetValue_Instance(Values ValueID, out bool IsValid)
        {
            double val;
            lock (m_locker)
            {
                // Validity follows the connection flag: true after a complete reply frame, false
                // after a timeout or a lost connection.
                IsValid = m_ConnectionFlag;
                switch (ValueID)
                {
                    case Values.Distance:
                        // For example, a device distance of 12.0 and an offset of 3.5 are reported
                        // as 15.5.
                        val = m_valDistanceMain + m_valDistanceMainOffset;
                        break;
                    case Values.VideoHeadPositionRotation:
                    case Values.VideoHeadPositionPan:
                        val = m_valViewdirection;
                        break;
                    default:
                        // Unsupported IDs return -999999 and are always marked invalid.
                        val = -999999;
                        IsValid = false;
                        break;
                }
            }
            return val;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values ValueID)
        {
            switch (ValueID)
            {
                case Values.Distance:
                    return MeasuringUnits.ValvaRiaDistanceUnit;
                case Values.VideoHeadPositionRotation:
                case Values.VideoHeadPositionPan:
                    return MeasuringUnits.Angle;
                default:
                    return MeasuringUnits.ValvaRiaDistanceUnit;
            }
        }


        internal override ReturnCodes SetValue_Instance(Values ValueID, double value)
        {
            switch (ValueID)
            {
                case Values.Distance:
                    return SetDistance(value, false);
                // SatDistance reaches SetDistance, which rejects it with ValueNotSupported.
                case Values.SatDistance:
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }


        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // No OSD objects are supported; the default table entry is returned for every ID.
            ObjectTableEntry ot = new ObjectTableEntry(objectID);
            return ot;
        }

        // QueryFeature wird einmal für jeden im ValvaRia konfigurierten Device aufgerufen...
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryScreenCharWidth:
                    // The robot has no text screen, so both screen sizes report 0.
                    return 0;

                case Functions.QueryScreenCharHeight:
                    return 0;

                default:
                    return 0;
            }
        }

        // classes provide GetDeviceID for internal and offline functionality - do not change anything below
        // currently only used for IBAKGeo old parameter settings
        internal override string GetDeviceID()
        {
            return "n.a.";
        }


        //********** local functions ***************

        // Deinit overlay device
        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "DEInit", "");
            return ReturnCodes.NoError;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance) return ReturnCodes.ValueNotSupported;

            // The offset makes device distance plus offset equal the new distance: device 12.0 and
            // new distance 20.0 give an offset of 8.0, so a later device reading of 13.0 is
            // reported as 21.0.
            m_valDistanceMainOffset = newDistance - m_valDistanceMain;

            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "SetDistance",
                    "new distance : " + newDistance.ToString() + "  , device distance : " + m_valDistanceMain.ToString() + "  , Offset: " + m_valDistanceMainOffset.ToString());
            return ReturnCodes.NoError;
        }



        //*********************************************************
        // Main timer function
        // called every 50ms
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference keeps the comparison correct when TickCount wraps past
                // int.MaxValue, as long as the interval is far below half the int range.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0 && !m_ConnectionLost)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    // The frame starts with 35 and ends with 36, the same markers the byte handler
                    // looks for in replies.
                    byte[] telBuf2 = new byte[] { 35, 76, 72, 36 };
                    // m_TelNo++ gives every queued telegram a running number.
                    m_TCPComm.AddTelegramToQueue(telBuf2, 0, cTimeoutResponse, 19528, m_TelNo++);
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "BackgroundTask", "Query main distance");
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }




        private void m_TCPComm_evConnectionLost()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "m_TCPComm_evConnectionLost", "Connection to server lost");
            // Marks values invalid and stops background queries until Init_Instance runs again.
            m_ConnectionFlag = false;
            m_ConnectionLost = true;
        }

        private void m_TCPComm_evTimeout()
        {
            // Counts the timeout, marks values invalid and resets the receiver so any partial
            // frame is dropped and the next start byte begins a new one.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        private void m_TCPComm_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Response time in the log is measured from the moment the queue reports the telegram
            // as sent.
            m_ResponseTimer.Restart();
        }

        private void m_TCPComm_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    if (bin == 35)   // Telegram Start
                    {
                        m_RecDataIndex = 0;
                        m_RecState = 1;
                    }
                    break;
                case 1:
                    if (bin != 36)       // Telegram End
                    {
                        // The start marker is not stored, so index 0 holds the first payload byte.
                        m_RecData[m_RecDataIndex++] = bin;
                        // When 50 payload bytes arrive without an end marker, the frame is dropped
                        // and the receiver waits for a new start byte.
                        if (m_RecDataIndex >= m_RecData.Length)
                        {
                            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "m_TCPComm_evByteArrived", "Buffer overflow");
                            m_RecState = 0;
                        }
                    }
                    else
                    {
                        // A complete frame marks the connection alive and tells the queue that the
                        // awaited response arrived.
                        m_ConnectionFlag = true;
                        m_TCPComm.ResponseFound = true;

                        // The whole buffer is decoded and cut to the received length; with code
                        // page 1252 one byte is one character, so the byte count equals the
                        // character count.
                        m_sRecData = m_encoding.GetString(m_RecData).Substring(0, m_RecDataIndex);
                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "m_TCPComm_evByteArrived", "Data:" + m_sRecData);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "m_TCPComm_evByteArrived", "Response time:" + m_ResponseTimer.ElapsedMilliseconds);
                        }
                        m_saRecData = m_sRecData.Split(';');

                        lock (m_locker)
                        {
                            // Replies with "LH" in the first field carry the distance in
                            // thousandths, an optional unit letter and the view direction:
                            // "LH;12345;M;90" gives 12.345 m and 90, while "LH;12345;90" gives
                            // 12.345 m and 90 with the view taken from field 2.
                            if (m_saRecData[0] == "LH")
                            {
                                int offset;
                                if (m_saRecData.Length >= 4) // FW 4i11 and up send unit in addition to Lx value
                                {
                                    // A unit letter other than "M" or "F" leaves the previous
                                    // device unit unchanged.
                                    if (m_saRecData[2] == "M") m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                                    else if (m_saRecData[2] == "F") m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                                    offset = 3;
                                }
                                else // FW 4i10 and down send only meter
                                {
                                    m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                                    offset = 2;
                                }

                                // The thousandths are divided by 1000 in the device unit, then
                                // converted into the application unit before they are stored.
                                m_valDistanceMain = int.Parse(m_saRecData[1]) / 1000.0;
                                AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                m_valViewdirection = int.Parse(m_saRecData[offset]);
                            }
                            else
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "m_TCPComm_evByteArrived", "unknown data");
                            }
                        }
                        // Ready for the next start byte, whichever reply type arrived.
                        m_RecState = 0;
                    }
                    break;
                default:
                    // Any unexpected state falls back to waiting for a start byte.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
