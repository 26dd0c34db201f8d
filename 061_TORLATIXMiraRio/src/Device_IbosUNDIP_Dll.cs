/*
 * Drives a device through a native library rather than a byte parser. Init_Instance opens the COM
 * port with RunCom, and BackgroundTask_Instance polls the library every 150 ms for distances,
 * inclinations and head positions. Each poll copies all values into fields under m_locker and sets
 * the connection flag; an exception during polling clears it. GetValue_Instance reads those fields
 * under the same lock. Writes of the main or satellite distance, and laser start and stop, go
 * straight to the library.
 */
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Core;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;


namespace TORLATIX.MiraRio
{
    internal class Device_IbosUNDIP_Dll : DeviceBase
    {
        private const string CLASS_NAME = "IbosUNDIP_Dll";

        /// <summary>
        /// Minimum interval, in milliseconds, between two polls; it is compared against the
        /// TickCount passed to BackgroundTask_Instance.
        /// </summary>
        private const int cDataQueryTime = 150; //Query devices datarate (ms) 

        /* device state */
        private readonly object m_locker = new object();
        Version v = new Version(1, 1, 1, 1);
        /// <summary>
        /// Returned as is by GetDeviceID.
        /// </summary>
        private string m_VersionInfo = "";


        /* device values */
        private double m_valDistanceMain = 0;
        private double m_valDistanceSat = 0;
        private double m_valInclinationL = 0;
        private double m_valInclinationT = 0;
        private double m_valRotatePosition = 0;
        private double m_valTiltPosition = 0;
        private double m_valSatRotatePosition = 0;
        private double m_valSatTiltPosition = 0;

        /// <summary>
        /// TickCount of the last poll. Starting at 0 means the first poll happens once the unsigned
        /// difference between TickCount and 0 reaches 150.
        /// </summary>
        private int m_GetDataTimer = 0;
        private bool m_Logging;
        private bool m_LoggingBK;


        /// <summary>
        /// Sets meters as the device distance unit; SetDistance converts to that unit before
        /// scaling for the library.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_DevDistanceUnit = DistanceUnits.meter;
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName,0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            return ReturnCodes.RetSuccess;
        }

        /// <summary>
        /// The COM port number from the device info is passed directly to the library.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            try
            {
                // A false return from RunCom or an exception, such as a missing DLL or entry
                // point, fails initialisation.
                var i = IbosAPI.RunCom(m_DeviceInfo.Port);
                if (!i)
                {
                    return ReturnCodes.RetError;
                }
                // After a successful open, DEInit only writes an optional log line and returns
                // success.
                DEInit();
      
            }
            catch (Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Device, CLASS_NAME, "Init_Instance", "", e);
                return ReturnCodes.RetException;
            }
            
            return ReturnCodes.RetSuccess;
        }

        /// <summary>
        /// Nothing is closed here and no library call is made on shutdown.
        /// </summary>
        internal override void Shutdown_Instance()
        {
        }

        /// <summary>
        /// Supports stopping a scan, starting or stopping laser measurement, and changing the view
        /// distance unit.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.fcStopScan:
                case Functions.fcSetViewDistanceUnit:
                case Functions.fcAsyncLaserScan:
                    return ReturnCodes.RetSuccess;
                default:
                    return ReturnCodes.RetError;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.fcStopScan:
                    // fcStopScan only runs DEInit, which logs and returns success.
                    return DEInit();
                case Functions.fcAsyncLaserScan:
                    {
                        // A nonzero i1 starts laser measurement and zero stops it.
                        return LaserScanStartStop(i1 != 0);
                    }
                case Functions.fcSetViewDistanceUnit:
                    return SetAppDistanceUnit((DistanceUnits)i1);
                default:
                    return ReturnCodes.RetError;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                case Values.vlDistanceSat:
                case Values.vlInclinationL:
                case Values.vlInclinationT:
                case Values.vlRotatePosition:
                case Values.vlSatRotatePosition:
                    return ReturnCodes.RetSuccess;
                default:
                    return ReturnCodes.RetError;
            }
        }

        /// <summary>
        /// Both distances can be written, and each write goes to the device through SetDistance.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                case Values.vlDistanceSat:
                    return ReturnCodes.RetSuccess;
                default:
                    return ReturnCodes.RetError;
            }
        }

        /// <summary>
        /// IsValid mirrors the connection flag set by the last poll, and an unknown ID returns
        /// -999999 with IsValid false. The values are those of the most recent poll, which is at
        /// least 150 ms apart from the one before.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double val;
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.vlDistanceMain: //Distance from CC to object
                        val = m_valDistanceMain; break;
                    case Values.vlDistanceSat: //Distance from SC to object
                        val = m_valDistanceSat; break;
                    case Values.vlInclinationL: //Laser inclination sensor
                        val = m_valInclinationL; break;
                    case Values.vlInclinationT: //Measuring Device Inclination/Tilt 
                        val = m_valInclinationT; break;
                    // The satellite rotation value returns the satellite head rotation field, and the
                    // main rotation value returns the main head rotation field.
                    case Values.vlSatRotatePosition:
                        val = m_valSatRotatePosition; break;
                    case Values.vlRotatePosition:
                        val = m_valRotatePosition; break;
                    default:
                        val = -999999; IsValid = false; break; //Return -999999 if value is not recognised
                }
            }
            return val;
        }

        /// <summary>
        /// Only the two rotation values carry a unit; everything else reports unknown.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.vlRotatePosition:
                case Values.vlSatRotatePosition:
                    return MeasuringUnits.Degree;
                default:
                    return MeasuringUnits.unknown;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.vlDistanceMain:
                    return SetDistance(value, false);
                case Values.vlDistanceSat:
                    return SetDistance(value, true);
                default:
                    return ReturnCodes.RetError;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            var e = new ObjectTableEntry(objectID);
            return e;
        }

        /// <summary>
        /// fcRotationBoundary answers 2, and every other feature query answers 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.fcRotationBoundary:
                    return 2;
                default:
                    return 0;
            }
        }

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }

        /// <summary>
        /// Shared by Init_Instance and fcStopScan. It makes no library call and writes a
        /// device-info log line only when logging is enabled.
        /// </summary>
        private ReturnCodes DEInit()
        {
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgDevInfo, CLASS_NAME, "DEInit", "");
            }
            return ReturnCodes.RetSuccess;
        }

        /// <summary>
        /// Converts the value from the application unit to the device unit (meters), then
        /// multiplies it by 100 for the library. Example: 1.25 m becomes 125 and is passed to
        /// SetMainDistance, or to SetSatCamDistance when isSatDistance is true.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            AdjustDistanceFromAppUnit(ref newDistance);
            if (isSatDistance == true)  //Set distance for SC laser
            {
                IbosAPI.SetSatCamDistance((float)(newDistance * 100));
            }
            else        //Set distance for CC laser
            {
                IbosAPI.SetMainDistance((float)(newDistance * 100));
            }
            return ReturnCodes.RetSuccess;
        }


        /// <summary>
        /// Logs the change whatever the logging setting is, then calls the library.
        /// StartLaserMeasurement is always given a speed of 0.
        /// </summary>
        private ReturnCodes LaserScanStartStop(bool StartStop)
        {
            if (StartStop)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_NAME, "LaserScanStartStop", "On");
                IbosAPI.StartLaserMeasurement(0);
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgInfo, CLASS_NAME, "LaserScanStartStop", "Off");
                IbosAPI.StopLaserMeasurement();
            }

            return ReturnCodes.RetSuccess;
        }

        /// <summary>
        /// An exception from any library call is logged and clears the connection flag, so
        /// GetValue_Instance reports values as invalid until a later poll succeeds.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The last poll time is stored and the elapsed ticks are compared as an unsigned
                // difference, so a TickCount that wraps or is negative keeps polling going.
                if (unchecked((uint)(TickCount - m_GetDataTimer)) >= cDataQueryTime)
                {
                    // The poll time is stored before reading, so after a failing poll the next
                    // attempt still waits a full interval.
                    m_GetDataTimer = TickCount;
                    if (m_LoggingBK == true)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgDevInfo, CLASS_NAME, "BackgroundTask", "Reading data");
                    }
                    lock (m_locker)
                    {
                        m_valDistanceMain = IbosAPI.MainDistance();
                        m_valDistanceSat = IbosAPI.SatCamDistance();
                        // Inclination and device tilt are treated as degrees and turned into a
                        // percent slope by tan * 100, so 45 degrees gives 100.
                        m_valInclinationL = Math.Tan(IbosAPI.Inclination() * Math.PI / 180) * 100;
                        m_valInclinationT = Math.Tan(IbosAPI.Tilt() * Math.PI / 180) * 100;
                        m_valRotatePosition = IbosAPI.MainHeadRotation();
                        m_valTiltPosition = IbosAPI.MainHeadTilt();
                        m_valSatRotatePosition = IbosAPI.SatCamHeadRotation();
                        m_valSatTiltPosition = IbosAPI.SatCamHeadTilt();
                        // A poll that completes without an exception marks the device connected.
                        m_ConnectionFlag = true;
                    }
                }
            }
            catch(Exception e)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.Dev_COMM, CLASS_NAME, "BackgroundTask", "", e);
                m_ConnectionFlag = false;
            }
        }

        /// <summary>
        /// Every entry point is resolved from the DLL named by dllName and uses the StdCall
        /// convention. The library is loaded on the first call, which Init_Instance makes through
        /// RunCom. bool results use the default four-byte Win32 BOOL marshalling.
        /// </summary>
        private static class IbosAPI
        {
            public const string dllName = "IBUniversal_V26.dll";

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern bool RunCom(int comPort);

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double MainDistance();

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double Inclination();

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double Tilt();

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double MainHeadRotation();

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double MainHeadTilt();

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double SatCamDistance();

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double SatCamHeadRotation();

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern double SatCamHeadTilt();

            /// <summary>
            /// The distance setters receive the value scaled by 100 in SetDistance.
            /// </summary>
            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern bool SetMainDistance(double centimeters);

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern bool SetSatCamDistance(double centimeters);

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern bool StartLaserMeasurement(int Speed);

            [DllImport(dllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern bool StopLaserMeasurement();
        }
    }
}
