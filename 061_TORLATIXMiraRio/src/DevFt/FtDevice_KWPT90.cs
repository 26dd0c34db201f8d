using System;
using System.Windows.Forms;

using System.Net;

using static TORLATIX.MiraRio.ValvaRiaCOMM;
using ValvaRia.VideoInterfaces;

using TORLATIX.Core;
using TORLATIX.MiraRio.Properties;

namespace TORLATIX.MiraRio.DevFt
{
    internal partial class FtDevice_KWPT90 : FtDevice_Base
    {
        /// <summary>
        /// Both the offline and the other tabs are flagged as used, matching where the designer
        /// places the controls.
        /// </summary>
        public FtDevice_KWPT90(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            m_HasOfflineSettings = true;
            m_HasOtherSettings = true;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }


        private void FtDevice_KWPT90_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }


        private void LoadSettings()
        {
            lblIPAddress.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.IPAddress);
            lblNetworkPort.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.NetworkPort);
            chkHasMainDistance.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasMainDistanceDef0);
            chkEnableLogging.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.EnableLogging);
            chkEnableLoggingBK.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.EnableLoggingBK);


            IPAddress ip = (IPAddress)Settings.GetDeviceSetting(Settings.DevSettings.IPAddress, m_dte.InternalName);
            if (IPAddress.Any.Equals(ip))
                ip = IPAddress.Parse("192.168.16.1");
            txtIPAddress.Text = ip.ToString();

            // A stored port of zero or below is treated as unset, so 0 is shown as 32000.
            int networkPort = Settings.GetDeviceSettingInt(Settings.DevSettings.NetworkPort, m_dte.InternalName);
            if (networkPort <= 0)
                networkPort = 32000;
            txtNetworkPort.Text = networkPort.ToString();

            chkHasMainDistance.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasMainDistanceDef0, m_dte.InternalName);


            chkEnableLogging.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_dte.InternalName);
            chkEnableLoggingBK.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_dte.InternalName);
        }



        public override bool SaveSettings()
        {
            // If the address is invalid, nothing is written before returning false.
            if (!IPAddress.TryParse(txtIPAddress.Text, out var ip))
            {
                System.Windows.Forms.MessageBox.Show(FindForm(), string.Format(m_ErrorInvalidData, lblIPAddress.Text), FindForm().Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            // The address is stored before the port is checked, so an invalid port returns false
            // with the new address already saved.
            Settings.SetDeviceSetting(Settings.DevSettings.IPAddress, ip, m_dte.InternalName);

            // ushort.TryParse accepts only 0 to 65535, so "70000" or "-1" fails. "0" passes and is
            // stored, but the next load shows 32000.
            if (!ushort.TryParse(txtNetworkPort.Text, out var networkPort))
            {
                System.Windows.Forms.MessageBox.Show(FindForm(), string.Format(m_ErrorInvalidData, lblNetworkPort.Text), FindForm().Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            Settings.SetDeviceSetting(Settings.DevSettings.NetworkPort, networkPort, m_dte.InternalName);


            Settings.SetDeviceSetting(Settings.DevSettings.HasMainDistanceDef0, chkHasMainDistance.Checked, m_dte.InternalName);

            Settings.SetDeviceSetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, m_dte.InternalName);
            Settings.SetDeviceSetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, m_dte.InternalName);

            return true;
        }


        /// <summary>
        /// This uses the same default that LoadSettings substitutes for IPAddress.Any. It changes
        /// only the text box, and nothing is stored until SaveSettings runs.
        /// </summary>
        private void btnDefaultIP_Click(object sender, EventArgs e)
        {
            txtIPAddress.Text = "192.168.16.1";
        }

        /// <summary>
        /// This uses the same default that LoadSettings substitutes for a port of zero or below,
        /// and it is stored only by SaveSettings.
        /// </summary>
        private void btnDefaultPort_Click(object sender, EventArgs e)
        {
            txtNetworkPort.Text = "32000";
        }

    }
}
