/*
 * Connects to a device through a Pushspider object and polls its distance, converting centimetres
 * to the application's distance unit. The Pushspider object is static, so all instances of this
 * class share one connection. Init_Instance creates and connects it once, reconnects only when
 * GetID reports that the device is not open, and Shutdown_Instance leaves it connected.
 * BackgroundTask_Instance reads the distance every 400 ms with a direct call and stores it under
 * m_locker for GetValue_Instance. It sets or clears the connection flag depending on whether that
 * call threw. Writes go from SetValue_Instance to SetDistance, which converts the app value back
 * to whole centimetres.
 */
using ONE.Pushspider;
using System;
using System.Diagnostics;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.MiraRio
{
    internal class Device_ONetPushspider : DeviceBase
    {
        // constants ************************************************************
        //
        // class name
        private const string CLASS_NAME = "Device_ONetPushspider";

        // screen resolution in pixels
        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;

        // data query timer
        private const int cDataQueryTime = 400; // ms

        // objects *************************************************************
        //
        // pushspider device
        private static Pushspider ps;

        // has to be synchronized between main thread and bkgrd thread
        private readonly object m_locker = new object();

        // current values
        private double m_valDistanceMain;
        private double m_valPanPosition;
        private double m_valTiltPosition;
        private double m_valTemperaure;

        // for background process
        private int m_GetDataTimer=0;

        // stopwatch to measure the response time
        Stopwatch m_ResponseTimer = new Stopwatch();

        // pushspider firmware version, protocol version...
        string m_VersionInfo="";

        // logging
        bool m_LoggingBK=false;
        /// <summary>
        /// m_Logging gates SetDistance messages and m_LoggingBK gates the per-poll messages and
        /// stopwatch restarts in BackgroundTask_Instance.
        /// </summary>
        bool m_Logging = false;

        // METHODS **************************************************************
        //
        internal override ReturnCodes PreInit_Instance()
        {
            // Device distances are in meters; AdjustDistanceToAppUnit and
            // AdjustDistanceFromAppUnit convert relative to this unit.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;

            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            return ReturnCodes.WCI_NoError;
        }

        //        ********************
        // 
        internal override ReturnCodes Init_Instance() // TCP connection
        {
            clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance", "");

            // Because ps is static, it is created only by the first Init_Instance that finds it
            // null, and every later call of any instance reuses it.
            if (ps is null)
            {
                try
                {
                    clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance", "Creating new instance");

                    // ps is assigned before Connect, so if Connect throws, ps stays non-null and
                    // the next Init_Instance skips creation and goes straight to GetID.
                    ps = new Pushspider();
                    clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance", "before Connect() 1");
                    ps.Connect();
                    clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance", "after Connect() 1");
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(enmClassTypes.Device, CLASS_NAME, "Init", "ps.Connect() 1", ex);
                    return ReturnCodes.WCI_ComInitError;
                }
            }

            try
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance", "before GetID()");
                // GetID serves as the connection check, and its result is kept in m_VersionInfo.
                // The connection flag is not set here but by the first successful background read.
                m_VersionInfo = ps.GetID();
                clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance", "after GetID(): " + m_VersionInfo);
            }
            catch (DeviceNotOpenException)
            {
                try
                {
                    // A DeviceNotOpenException from GetID triggers one reconnect. m_VersionInfo
                    // then keeps its earlier content, because GetID did not return.
                    clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance", "before Connect() 2");
                    ps.Connect();
                    clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Init_Instance","after Connect() 2");

                    DEInit();
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(enmClassTypes.Device, CLASS_NAME, "Init", "ps.Connect() 2", ex);
                    return ReturnCodes.WCI_ComInitError;
                }
            }
            catch (Exception ex)
            {
                // Any other GetID failure ends initialisation with WCI_ComInitError without trying
                // to reconnect.
                clsLogging.WriteException(enmClassTypes.Device, CLASS_NAME, "Init", "ps.GetID()", ex);
                return ReturnCodes.WCI_ComInitError;
            }

            return ReturnCodes.WCI_NoError;
        }

        //        ********************
        // 
        internal override void Shutdown_Instance()
        {
            // The shared Pushspider connection stays open here and is reused by the next
            // Init_Instance.
            clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "Shutdown_Instance", "Pushspider is not disconnected");
        }

        //        ********************
        // 
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // The only supported function is setting the application's distance unit;
            // ExecuteFunction_Instance forwards i1 cast to DistanceUnits.
            if (functionID == Functions.WCI_SetAppDistanceUnit)
                return ReturnCodes.WCI_NoError;

            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            if (functionID == Functions.WCI_SetAppDistanceUnit)
                return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

            return ReturnCodes.WCI_NotSupported;
        }






        //        ********************
        // 
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // Four readings can be read, but only the distance can be written, as
            // CheckValueSet_Instance and SetValue_Instance agree.
            switch (valueID)
            {
                case Values.WCIValue_Distance:
                case Values.WCIValue_Pan:
                case Values.WCIValue_Tilt:
                case Values.WCIValue_Temperature1:
                    return ReturnCodes.WCI_NoError;
            }

            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.WCIValue_Distance)
                return ReturnCodes.WCI_NoError;

            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {

            double retValue;

            lock (m_locker)
            {
                // Validity is the connection flag at read time. The background task sets it after
                // each successful read and clears it on any exception.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.WCIValue_Distance:
                        retValue = m_valDistanceMain;
                        break;

                    case Values.WCIValue_Pan:
                        retValue = m_valPanPosition;
                        break;

                    case Values.WCIValue_Tilt:
                        retValue = m_valTiltPosition;
                        break;

                    case Values.WCIValue_Temperature1:
                        retValue = m_valTemperaure;
                        break;
                    default:
                        // Unsupported IDs return the error value and are marked invalid.
                        retValue = ValvaRiaCOMM.ERR_RETVALUE;
                        IsValid = false;
                        break;
                }
            }

            return retValue;
        }



        //        ********************
        // 
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Pan and tilt are reported in gon and temperature in °C. Distance and any other ID
            // fall through to meter.
            switch (valueID)
            {
                case Values.WCIValue_Pan:
                case Values.WCIValue_Tilt:
                    return MeasuringUnits.WCIUnit_GeneralGon;

                case Values.WCIValue_Temperature1:
                    return MeasuringUnits.WCIUnit_GeneralDegC;
            }

            return MeasuringUnits.WCIUnit_GeneralMeter;
        }



        //        ********************
        // 
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            // Distance writes are passed on with isSatDistance false, so they get past
            // SetDistance's first check.
            if (valueID == Values.WCIValue_Distance)
                return SetDistance(value, false);

            return ReturnCodes.WCI_NotSupported;
        }



        //        ********************
        // 
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }



        //        ********************
        // 
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            // Both queried features, like any other function, return 0.
            switch (functionID)
            {
                //Query, on which ComPort the TCU is running
                case Functions.WCI_GetCOMPort:

                    return 0;//Rückgabe des Kommunikationsports

                //Query, if TCU is an aggregat, and which functions are running from external
                case Functions.WCI_InsideTCU:

                    return 0;//Rückgabe ob externer Pan/Tilt, etc.
            }

            return 0;
        }





        //        ********************
        // 
        private ReturnCodes DEInit()
        {
            return ReturnCodes.WCI_NoError;
        }


        //        ********************
        // 
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Times the whole set call for the log message below.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Calls with isSatDistance true are rejected before any conversion.
            if (isSatDistance)
                return ReturnCodes.WCI_NotSupported;

            AdjustDistanceFromAppUnit(ref newDistance);
            // App value is converted to meters and then to whole centimetres, rounded. Example:
            // 12.34 m gives 1234.
            int newDist = (int)Math.Round(newDistance * 100);

            // There is no catch here, so an exception from ps.SetDistance reaches the caller of
            // SetValue_Instance.
            ps.SetDistance(newDist);
            

            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "SetDistance", "new distance=" + newDist.ToString());
                clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "SetDistance", "response time=" + sw.ElapsedMilliseconds.ToString());
            }
            return ReturnCodes.WCI_NoError;
        }


        //        ********************
        // 
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // A read is due once TickCount has passed the stored deadline. The subtraction is
                // unchecked so the test still works when the tick counter wraps.
                if (unchecked(TickCount - m_GetDataTimer) > 0)
                {
                    //poll data periodically in differing timeslots
                    m_GetDataTimer = TickCount + cDataQueryTime;

                    if (m_LoggingBK)
                        m_ResponseTimer.Restart();

                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "BackgroundTask_Instance", "before GetDistance()");
                    // This call blocks the background pass. If it throws, the rest of the block is
                    // skipped and the catch below clears the connection flag.
                    int newDist = ps.GetDistance();
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "BackgroundTask_Instance", "after GetDistance()");
                    // Example: 1234 from the device gives 12.34 m before conversion to the app
                    // unit.
                    double dist = newDist / 100.0; // cm to m

                    AdjustDistanceToAppUnit(ref dist);

                    lock (m_locker)
                    {
                        m_valDistanceMain = dist;
                    }

                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "BackgroundTask_Instance", "distance=" + newDist.ToString());
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "BackgroundTask_Instance", "response time (distance)="  + m_ResponseTimer.ElapsedMilliseconds.ToString());

                    // Any completed read marks the device connected again.
                    m_ConnectionFlag = true;
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.Device, CLASS_NAME, "BackgroundTask_Instance", "response time (all data)=" + m_ResponseTimer.ElapsedMilliseconds.ToString());
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(enmClassTypes.Device, CLASS_NAME, "BackgroundTask", "", ex);
                // Any failure marks the device disconnected until a later read succeeds.
                // m_GetDataTimer was already advanced, so the next attempt waits a full interval.
                m_ConnectionFlag = false;
            }
        }
    }
}
