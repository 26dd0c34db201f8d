/*
 * Makes an external IDevice usable where a DeviceBase is expected. Each overridden _Instance
 * method passes its arguments unchanged to the IDevice method of the same name and returns that
 * method's result, including the out flag of GetValue. The adapter keeps no state besides the
 * wrapped device. It does not enforce any order of calls such as PreInit before Init or Shutdown
 * last, so any such order is up to the caller.
 */
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio {
    class DeviceBaseAdapter : DeviceBase
    {
        /// <summary>
        /// The one device that every override forwards to. It is assigned once in the constructor
        /// and never replaced. Every method dereferences it directly, so a null given to the
        /// constructor would only fail at the first forwarded call.
        /// </summary>
        private readonly IDevice m_externalDevice;

        internal DeviceBaseAdapter(IDevice externalDevice)
        {
            m_externalDevice = externalDevice;            
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
        {
            return m_externalDevice.PreInit();
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
        {
            return m_externalDevice.Init();
        }

        internal override void Shutdown_Instance()
        {
            m_externalDevice.Shutdown();
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID)
        {
            return m_externalDevice.CheckFunction(functionID);
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes ExecuteFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID, int i1, int i2, int i3, string s)
        {
            return m_externalDevice.ExecuteFunction(functionID, i1, i2, i3, s);
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            return m_externalDevice.CheckValue(valueID);
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes CheckValueSet_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            return m_externalDevice.CheckValueSet(valueID);
        }

        /// <summary>
        /// The wrapped device fills IsValid itself; the adapter neither checks nor changes it. The
        /// returned double should only be used when IsValid is true.
        /// </summary>
        internal override double GetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {
            return m_externalDevice.GetValue(valueID, out IsValid);
        }

        internal override global::ValvaRia.VideoInterfaces.MeasuringUnits GetValueUnit_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            return m_externalDevice.GetValueUnit(valueID);
        }

        internal override global::ValvaRia.VideoInterfaces.ReturnCodes SetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            return m_externalDevice.SetValue(valueID, value);
        }

        internal override global::ValvaRia.VideoInterfaces.ObjectTableEntry CheckObject_Instance(global::ValvaRia.VideoInterfaces.OSDObjects objectID)
        {
            return m_externalDevice.CheckObject(objectID);
        }

        /// <summary>
        /// TickCount reaches the device unchanged; the adapter keeps no timing of its own.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            m_externalDevice.BackgroundTask(TickCount);
        }
    }
}
