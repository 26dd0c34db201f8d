/*
 * Settings page for a single device setting: a device-simulation checkbox on the "other settings"
 * tab. The Load event fills the checkbox from the stored value for this device's internal name.
 * SaveSettings writes the checkbox state back under that same name.
 */
using System;
using System.Windows.Forms;

using static TORLATIX.MiraRio.ValvaRiaCOMM;
using ValvaRia.VideoInterfaces;

using TORLATIX.Core;
using TORLATIX.MiraRio.Properties;

namespace TORLATIX.MiraRio.DevFt
{
    internal partial class FtDevice_ISTRobot : FtDevice_Base
    {
        /// <summary>
        /// Only the other-settings tab is flagged as used, which matches the designer placing the
        /// checkbox on tabOtherSettings.
        /// </summary>
        public FtDevice_ISTRobot(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            m_HasOfflineSettings = false;
            m_HasOtherSettings = true;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }


        private void FtDevice_ISTRobot_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }



        private void LoadSettings()
        {
            // The translated setting name replaces the caption set in the designer.
            chkSimulate.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.SimulateDevice);
            chkSimulate.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.SimulateDevice, m_dte.InternalName);
        }



        /// <summary>
        /// There is nothing to validate, so this returns true unconditionally after storing the
        /// checkbox state.
        /// </summary>
        public override bool SaveSettings()
        {
            Settings.SetDeviceSetting(Settings.DevSettings.SimulateDevice, chkSimulate.Checked, m_dte.InternalName);

            return true;
        }

    }
}
