/*
 * Polls a measuring device through R160Dll and offers its readings as application values.
 * PreInit_Instance reads the logging settings. Init_Instance then requires RequestData to return
 * 0. After that, BackgroundTask_Instance polls at most once per 200 ticks. Each poll stores the
 * raw readings in ref fields and converts them into the m_val* fields under m_locker.
 * GetValue_Instance reads those converted fields under the same lock, and validity comes from the
 * connection flag that each poll sets. Writing MainDistance sends a new distance to the device in
 * meters.
 */
using System;
using System.Text;
using System.Security;
using System.Diagnostics;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using IDTEC_DemoDll;

namespace TORLATIX.MiraRio
{
    class Device_IDtec : DeviceBase
    {
        const string CLASS_NAME = "Device_IDtec";
        private readonly object m_locker = new object();
        /// <summary>
        /// Times the RequestData and ReadData pair for the background log; it is restarted only
        /// when m_LoggingBK is set.
        /// </summary>
        Stopwatch m_swReadData = new Stopwatch();

        const int cScreenWidth = 0;
        const int cScreenHeight = 0;

        /// <summary>
        /// Minimum number of ticks between two polls in BackgroundTask_Instance.
        /// </summary>
        const int cDataQueryTime = 200;

        /// <summary>
        /// Converted values handed out by GetValue_Instance; they are written and read only under
        /// m_locker.
        /// </summary>
        private double m_valDistanceMain;
        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valPressure;
        private double m_valPanPositionAsClock;

        /// <summary>
        /// Tick count of the last poll attempt. Starting at 0, the first poll happens once
        /// TickCount, taken as an unsigned difference from 0, reaches 200.
        /// </summary>
        private int m_GetDataTimer = 0;
        private bool m_Logging;
        private bool m_LoggingBK;
        /// <summary>
        /// Raw readings filled through ref parameters by ReadData on each poll; m_Messages starts
        /// as an empty array and is passed by ref as well.
        /// </summary>
        private byte[] m_Messages = new byte[0];
        private float m_HeadPosition;
        private float m_AnglePitch;
        private float m_AngleRoll;
        private float m_CableLengthMetric;
        private float m_CableLengthImperial;
        private float m_PressureBar;
        private float m_PressurePsi;
        private byte m_LEDPercentage;


        internal override ReturnCodes PreInit_Instance()
        {
            // Device distances are in meters, which the AdjustDistance calls use as the device
            // unit.
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            // Both flags are unboxed from device settings keyed by the internal device name;
            // m_Logging covers init and set calls, m_LoggingBK the background poll.
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            return ReturnCodes.Ok;
        }

        internal override ReturnCodes Init_Instance()
        {
            try
            {
                if (m_Logging)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "Init", "Before checking IDTEC_DemoDll.dll (RequestData())");

                // RequestData is called once as a probe; any result other than 0 fails with
                // ExternalVersionTooLow, and an exception is logged and reported as GeneralError.
                if (R160Dll.RequestData() != 0)
                    return ReturnCodes.ExternalVersionTooLow;

                if (m_Logging)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "Init", "After checking IDTEC_DemoDll.dll");
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.IntComm, CLASS_NAME, "Init", "", e);
                return ReturnCodes.GeneralError;
            }

            return ReturnCodes.Ok;
        }

        internal override void Shutdown_Instance()
        {
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // SetAppDistanceUnit is the only supported function; ExecuteFunction_Instance passes
            // its first integer argument as the new unit.
            if (functionID == Functions.SetAppDistanceUnit)
                return ReturnCodes.Ok;

            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            if (functionID == Functions.SetAppDistanceUnit)
                return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.MainDistance:
                case Values.MainDistanceInclination:
                case Values.TransversalDistanceInclination:
                case Values.Pressure:
                case Values.PanPositionAsClock:
                    return ReturnCodes.Ok;
            }

            return ReturnCodes.NotSupported;
        }

        /// <summary>
        /// Only MainDistance is reported as writable.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.MainDistance)
                return ReturnCodes.Ok;

            return ReturnCodes.NotSupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                // IsValid follows the result of the last poll; unknown IDs return -999999 with
                // IsValid false.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.MainDistance:
                        return (m_valDistanceMain);
                    case Values.MainDistanceInclination:
                        return (m_valInclinationL);
                    case Values.TransversalDistanceInclination:
                        return (m_valInclinationT);
                    case Values.Pressure:
                        return (m_valPressure);
                    case Values.PanPositionAsClock:
                        return (m_valPanPositionAsClock);
                    default:
                        IsValid = false;
                        return (-999999);
                }
            }
        }

        /// <summary>
        /// Pan position is reported in degrees and pressure in bar; every other ID falls through to
        /// Meters.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.PanPositionAsClock:
                    return (MeasuringUnits.Degrees);
                case Values.Pressure:
                    return (MeasuringUnits.BarPressure);
            }

            return (MeasuringUnits.Meters);
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.MainDistance: return (SetDistance(value, false));
                case Values.SatDistance: return (SetDistance(value, true));
            }

            return (ReturnCodes.NotSupported);
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return (new ObjectTableEntry(objectID));
        }

        /// <summary>
        /// Every function ID, including the two named cases, yields 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case (Functions)1000://ColorFormats.ScreenOffsetX:
                    return (0);
                case (Functions)1001://ColorFormats.ScreenOffsetY:
                    return (0);
            }

            return (0);
        }

        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "DEInit", "");

            return (ReturnCodes.Ok);
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Satellite distance is refused. The main distance is converted by
            // AdjustDistanceFromAppUnit into the device unit and then sent as a float.
            if (isSatDistance)
                return ReturnCodes.NotSupported;

            AdjustDistanceFromAppUnit(ref newDistance);

            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "SetDistance", newDistance.ToString());

            R160Dll.SetDistanceMetric((float)newDistance);
            return ReturnCodes.Ok;

        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The ticks elapsed since the last poll are compared as unsigned, so polling
                // keeps its period when the tick count wraps or starts negative.
                if (unchecked((uint)(TickCount - m_GetDataTimer)) >= cDataQueryTime)
                {
                    // The timer is stored before reading, so a failing or throwing read also waits
                    // a full period before the next attempt.
                    m_GetDataTimer = TickCount;

                    if (m_LoggingBK)
                        m_swReadData.Restart();

                    // RequestData is issued before every ReadData; a ReadData result of 0 counts
                    // as success and marks the connection valid.
                    R160Dll.RequestData();
                    if (R160Dll.ReadData(ref m_HeadPosition, ref m_AnglePitch, ref m_AngleRoll, ref m_CableLengthMetric, ref m_CableLengthImperial, ref m_PressureBar, ref m_PressurePsi, ref m_LEDPercentage, ref m_Messages) == 0)
                    {
                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "BackgroundTask", "time for read data: " + m_swReadData.ElapsedMilliseconds.ToString());

                        m_ConnectionFlag = true;
                        // The converted values are replaced together under the lock, so
                        // GetValue_Instance never sees readings from two different polls.
                        lock (m_locker)
                        {
                            m_valDistanceMain = m_CableLengthMetric;
                            // The metric cable length is converted into the application unit in
                            // place.
                            AdjustDistanceToAppUnit(ref m_valDistanceMain);

                            // Pitch and roll in degrees become percent slopes as tan(angle in
                            // radians) * 100; for example, 45 degrees gives 100, and 5.71 degrees
                            // gives about 10.
                            m_valInclinationL = Math.Tan(m_AnglePitch * (Math.PI / 180)) * 100;
                            m_valInclinationT = Math.Tan((m_AngleRoll * (Math.PI / 180))) * 100;
                            m_valPressure = m_PressureBar;
                            m_valPanPositionAsClock = m_HeadPosition;
                        }

                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "BackgroundTask", "distance: " + m_valDistanceMain.ToString());
                    }
                    else
                    {
                        m_ConnectionFlag = false;

                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "BackgroundTask", "Reading data failed");
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while polling marks the connection invalid and is logged; polling
                // resumes on a later tick.
                m_ConnectionFlag = false;
                clsLogging.WriteException(clsCore.enmClassTypes.IntComm, CLASS_NAME, "BackgroundTask", "", e);
            }
        }
    }
}
