// TORLATIX.MiraRio.UI: the extended device configuration that ValvaRiaCOMM.DeviceConfigDlgEx opens and SaveConfig
// stores. It is the settings dialog (dlgSettings) under the name these callers use, with the device tables it
// fills; the overlay layouts it hands back are the stored ones of the first configured device (dlgSettings keeps
// its own layout editing), so saving writes them unchanged and an empty alternate layout leaves that one alone.
namespace TORLATIX.MiraRio.UI
{
    public class dlgDeviceConfigEx : dlgSettings
    {
        internal string OSDObjects;
        internal string OSDObjectsAlt = "";
        internal int OSDObjectsDeviceIndex;
        internal int OSDObjectsAltDeviceIndex;

        public dlgDeviceConfigEx(ValvaRiaCOMM WCCOMM) : base(WCCOMM)
        {
            OSDObjects = WCCOMM.StoredOSDObjects(OSDObjectsDeviceIndex);
        }
    }
}
