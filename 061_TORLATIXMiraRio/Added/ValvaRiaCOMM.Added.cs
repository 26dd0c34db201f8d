// TORLATIX.MiraRio: what the added extended configuration dialog (dlgDeviceConfigEx) reads of the COMM, and the
// device connection change it reports (Event_DeviceActiveChanged, which the Spirallo scan service listens to).
namespace TORLATIX.MiraRio
{
    public partial class ValvaRiaCOMM
    {
        private bool? m_DevicesActive;

        /// <summary>Raises Event_DeviceActiveChanged (value 1: all devices connected, 0: not) when the devices' connection changed since the last check.</summary>
        private void ReportDevicesActiveChange()
        {
            bool active = GetDeviceConnectionStatusCombined();
            if (m_DevicesActive == active) return;
            bool first = m_DevicesActive == null;
            m_DevicesActive = active;
            if (!first) SomethingHappened?.Invoke(EventTypes.Event_DeviceActiveChanged, active ? 1 : 0);
        }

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
