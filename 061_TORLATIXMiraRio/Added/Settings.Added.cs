// TORLATIX.MiraRio: the names of the Ipek camera controllers' tuning parameters in the COMM's configuration
// parameters (ValvaRiaCOMM reads them by these names from the IpekVC500, IpekDCX and IpekVC sections), and the
// reads of a device setting with a caller's default that the drivers make.
namespace TORLATIX.MiraRio
{
    internal partial class Settings
    {
        internal enum CfgParamsIpekVC500 { DistMainQueryTime, PanPositionQueryTime }
        internal enum CfgParamsIpekDCX { DistMainQueryTime, PanPositionQueryTime }
        internal enum CfgParamsIpekVC { BaudRate }

        /// <summary>A device setting with the default the caller gives for a missing key (as GetDeviceSettingInt takes it).</summary>
        internal static object GetDeviceSetting(DevSettings Setting, string Section, object defValue)
        {
            return GetSetDeviceSetting(Setting, false, null, Section, 0, defValue);
        }

        internal static bool GetDeviceSettingBool(DevSettings Setting, string Section, int Par1, object defValue)
        {
            return (bool)GetSetDeviceSetting(Setting, false, null, Section, Par1, defValue);
        }
    }
}
