// TORLATIX.MiraRio: what the added extended configuration dialog (dlgDeviceConfigEx) reads of the COMM.
namespace TORLATIX.MiraRio
{
    public partial class ValvaRiaCOMM
    {
        /// <summary>The overlay layout stored in the active configuration set for the device at this index ("" when none).</summary>
        internal string StoredOSDObjects(int deviceIndex)
        {
            if (deviceIndex >= m_DeviceInstances.Count)
                return "";
            return (string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, m_ActiveConfigSetName,
                (int)m_DeviceInstances[deviceIndex].m_DeviceInfo.DeviceID);
        }
    }
}
