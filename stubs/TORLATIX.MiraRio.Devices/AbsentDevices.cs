// Stand-ins for the camera and crawler drivers that ValvaRiaCOMM's device factory creates and that are not in the
// sources (IST robot, Hytec VSR55/VSR65, Troglotech T804, ITDV robot). A device is not rebuilt: each driver
// reports at Init that no device was found, supports no function, value or OSD object, and the IST robot says
// it detected nothing. Compiled into TORLATIX.MiraRio (the drivers derive from its DeviceBase).
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>A driver whose device is not here: nothing is found at Init, nothing is supported.</summary>
    internal abstract class AbsentDevice : DeviceBase
    {
        internal override ReturnCodes PreInit_Instance() => ReturnCodes.NoError;
        internal override ReturnCodes Init_Instance()
        {
            m_ConnectionFlag = false;
            return ReturnCodes.NotConnected;
        }
        internal override void Shutdown_Instance() { }
        internal override ReturnCodes CheckFunction_Instance(Functions functionID) => ReturnCodes.NotSupported;
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s) => ReturnCodes.NotSupported;
        internal override ReturnCodes CheckValue_Instance(Values valueID) => ReturnCodes.NotSupported;
        internal override ReturnCodes CheckValueSet_Instance(Values valueID) => ReturnCodes.NotSupported;
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            IsValid = false;
            return ValvaRiaCOMM.ERR_RETVALUE;
        }
        internal override ReturnCodes SetValue_Instance(Values valueID, double value) => ReturnCodes.NotSupported;
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID) => MeasuringUnits.Unknown;
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID) => new ObjectTableEntry(objectID);
        internal override void BackgroundTask_Instance(int TickCount) { }
    }

    internal class Device_HytecVSR55 : AbsentDevice { }
    internal class Device_HytecVSR65 : AbsentDevice { }
    internal class Device_TroglotechT804 : AbsentDevice { }
    internal class Device_ITDV_robot : AbsentDevice { }

    /// <summary>The IST rehabilitation robot: not simulated, never detected; its values cannot be exchanged.</summary>
    internal class Device_ISTRobot : AbsentDevice
    {
        internal bool SimulateDevice => false;
        internal bool DeviceDetected => false;

        internal ReturnCodes ISTGetValues(ref double distance, ref double inclinationT, ref double armRotationAngle, ref double armHubAngle, ref double toolAngle)
            => ReturnCodes.ISTDeviceNotConnected;

        internal ReturnCodes ISTSendValues(double distance, double inclinationT, double armRotationAngle, double armHubAngle, double toolAngle)
            => ReturnCodes.ISTDeviceNotConnected;
    }
}
