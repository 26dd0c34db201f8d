/*
 * Simulates a distance source that depends on an externally supplied m_vcr. Init fails unless
 * m_vcr is set, and on success it marks the device connected. Only MainDistance can be read, and
 * its value grows by 0.01 on every read. Functions, setters and every other value report
 * NotSupported or an invalid result.
 */
using System;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;


namespace TORLATIX.MiraRio
{
    class Device_WCOcr : DeviceBase
    {
        private const String CLASS_NAME = "Device_WCOcr";

        private double m_vMainDistance = 0;

        /// <summary>
        /// Public so the owner can assign it before initialisation; Init_Instance refuses to
        /// connect while it is null.
        /// </summary>
        public IclsVCR m_vcr = null;

        internal override ReturnCodes PreInit_Instance()
        {
            return ReturnCodes.Ok;
        }

        internal override ReturnCodes Init_Instance()
        {
            if (null == m_vcr)
            {
                // Logs and returns UnexpectedError without touching m_ConnectionFlag, so a device
                // that was never initialised stays disconnected.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.LOG_MAX, CLASS_NAME, "Init_Instance", "m_vcr == null");
                return ReturnCodes.UnexpectedError;
            }

            // GetValue_Instance reports this flag as the validity of every MainDistance reading.
            m_ConnectionFlag = true;

            return ReturnCodes.Ok;
        }

        internal override void Shutdown_Instance()
        {
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // MainDistance is the only readable value, and CheckValueSet_Instance makes no value
            // writable.
            if (valueID == Values.MainDistance)
                return ReturnCodes.Ok;

            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            return ReturnCodes.NotSupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // Validity follows the connection flag for MainDistance; unknown IDs override it to
            // false below.
            IsValid = m_ConnectionFlag;

            if (valueID == Values.MainDistance)
            {
                // The stored value grows before it is returned, so reads starting from 0 give
                // 0.01, 0.02, 0.03 and so on. Binary rounding accumulates across many reads.
                m_vMainDistance += 0.01;

                return m_vMainDistance;
            }

            IsValid = false;
            // Sentinel for any value other than MainDistance, paired with IsValid = false.
            return -999999.0;
        }


        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Meters are reported for every valueID, including unsupported ones.
            return MeasuringUnits.DistanceInMeter;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            return ReturnCodes.NotSupported;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // A freshly constructed entry with none of its capability flags set here.
            return new ObjectTableEntry(objectID);
        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
        }

    }
}
