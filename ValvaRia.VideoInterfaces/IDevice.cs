// ValvaRia.VideoInterfaces: the interface an external device implements; TORLATIX.MiraRio wraps it (DeviceBaseAdapter).
namespace ValvaRia.VideoInterfaces
{
    public interface IDevice
    {
        ReturnCodes PreInit();
        ReturnCodes Init();
        void Shutdown();
        /// <summary>
        /// Every function ID is called through the same fixed arguments, three integers and a
        /// string, so a function that needs fewer simply leaves some of them unused.
        /// </summary>
        ReturnCodes ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s);
        ReturnCodes CheckFunction(Functions functionID);
        /// <summary>
        /// The number comes back together with a separate out flag, IsValid, so callers can tell a
        /// real reading from a placeholder.
        /// </summary>
        double GetValue(Values valueID, out bool IsValid);
        ReturnCodes SetValue(Values valueID, double value);
        ReturnCodes CheckValue(Values valueID);
        ReturnCodes CheckValueSet(Values valueID);
        MeasuringUnits GetValueUnit(Values valueID);
        ObjectTableEntry CheckObject(OSDObjects objectID);
        void BackgroundTask(int TickCount);
    }
}
