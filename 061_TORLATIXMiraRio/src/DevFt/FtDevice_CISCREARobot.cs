/*
 * Settings page for a networked device that shows and stores an IP address, a port and two logging
 * flags. When the page loads, GetSettings reads the stored values, swaps unset ones for the
 * built-in defaults, fills the text boxes and check boxes, and returns the same values as a list
 * of exchange configuration entries. SaveSettings reads the controls back and passes each value to
 * SaveASetting, which writes only the four settings this device knows. The default buttons only
 * change the text boxes, so nothing is stored until SaveSettings runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;

namespace TORLATIX.MiraRio.DevFt
{
	internal partial class FtDevice_CISCREARobot : FtDevice_Base
	{
        /// <summary>
        /// Fallbacks used when a stored value counts as unset, and also reported as the default
        /// value in each exchange entry.
        /// </summary>
        private const string cDefIP = "192.168.0.99";
        private const int cDefPort = 20000;

		public FtDevice_CISCREARobot(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
			: base(dev, dte, showInternalSettings)
		{
			InitializeComponent();
			// Only the offline and other tabs carry controls for this device; the online and
			// internal tabs are switched off.
			m_HasOfflineSettings = true;
			m_HasOtherSettings = true;
            m_HasOnlineSettings = false;
			m_HasInternalSettings = false;
		}

		private void FtDevice_CISCREARobot_Load(object sender, EventArgs e)
		{
			LoadSettings();
		}

		private void LoadSettings()
		{
            // GetSettings fills the controls as a side effect, so its returned list is not needed
            // here and is dropped.
            GetSettings();
        }
		public override bool SaveSettings()
		{
            // An address that fails to parse is skipped without notice, so the stored value stays
            // as it was; the method still returns true.
            if (System.Net.IPAddress.TryParse(txtIPAddress.Text, out System.Net.IPAddress result))
                SaveASetting(Settings.DevSettings.IPAddress, result, 0);

            // UInt16 parsing rejects negative numbers and anything above 65535, such as "70000",
            // and that port is then left unsaved.
            if (UInt16.TryParse(txtNetworkPort.Text, out UInt16 port))
                SaveASetting(Settings.DevSettings.NetworkPort, port, 0);

            SaveASetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, 0);
            SaveASetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, 0);

            return true;
		}
        /// <summary>
        /// Only the text box changes here; the default becomes the stored value once SaveSettings
        /// runs.
        /// </summary>
        private void btnDefaultIP_Click(object sender, EventArgs e)
        {
            txtIPAddress.Text = cDefIP;
        }
        private void btnDefaultPort_Click(object sender, EventArgs e)
        {
            txtNetworkPort.Text = cDefPort.ToString();
        }

        public override List<ValvaRiaCOMM.XchgDeviceConfiguration> GetSettings()
        {
            // get all the settings
            List<ValvaRiaCOMM.XchgDeviceConfiguration> l_Settings = new List<ValvaRiaCOMM.XchgDeviceConfiguration>();

            Settings.DevSettings p_cfgId = Settings.DevSettings.IPAddress;
            string p_cfgName = OSDSettingTranslations.DeviceSettingName(p_cfgId);

            #region IP-Address
            System.Net.IPAddress ipAddress = (System.Net.IPAddress)Settings.GetDeviceSetting(p_cfgId, m_dte.InternalName, 0);
            if (System.Net.IPAddress.Any.Equals(ipAddress))
                ipAddress = System.Net.IPAddress.Parse(cDefIP);

            ValvaRiaCOMM.XchgDataTypeIPAddress xdtIPAddress = new ValvaRiaCOMM.XchgDataTypeIPAddress(ipAddress.ToString());
            ValvaRiaCOMM.XchgDataTypeIPAddress xdtIPAddressDef = new ValvaRiaCOMM.XchgDataTypeIPAddress(cDefIP);

            // The entry pairs the current address with the default and the translated name, filed
            // on the offline page.
            l_Settings.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline,
                                                                  ValvaRiaCOMM.CfgDataTypes.tIPAddress,
                                                                  (int)p_cfgId, 0, xdtIPAddress, xdtIPAddressDef, p_cfgName));

            lblIPAddress.Text = p_cfgName;
            txtIPAddress.Text = ipAddress.ToString();
            #endregion

            #region Network Port
            p_cfgId = Settings.DevSettings.NetworkPort;
            p_cfgName = OSDSettingTranslations.DeviceSettingName(p_cfgId);

            int port = Settings.GetDeviceSettingInt(p_cfgId, m_dte.InternalName, 0);
            // Zero or negative counts as unset, so a stored 0 is shown and exchanged as 20000.
            if (port <= 0)
                port = cDefPort;

            // The exchanged range of 0 to 65535 matches the UInt16 check in SaveSettings.
            ValvaRiaCOMM.XchgDataTypeInt xdtNetworkPort = new ValvaRiaCOMM.XchgDataTypeInt(port, 0, 65535);
            ValvaRiaCOMM.XchgDataTypeInt xdtNetworkPortDef = new ValvaRiaCOMM.XchgDataTypeInt(cDefPort, 0, 65535);

            l_Settings.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tInt,
                                                                (int)p_cfgId, 0, xdtNetworkPort, xdtNetworkPortDef, p_cfgName));

            lblNetworkPort.Text = p_cfgName;
            txtNetworkPort.Text = port.ToString();
            #endregion

            #region LogtoFile
            // LoadCheckbox sets the check box and yields the setting id and the boolean value used
            // for the entry; both logging entries are filed on the Internal page with no default
            // value and take the check box caption as their name.
            p_cfgId = LoadCheckbox(Settings.DevSettings.EnableLogging, chkEnableLogging, null, 0, out ValvaRiaCOMM.XchgDataTypeBool xdtEnableLogging);

            l_Settings.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Internal, 
                                                                   ValvaRiaCOMM.CfgDataTypes.tBool, (int)p_cfgId, 0, 
                                                                   xdtEnableLogging, null, chkEnableLogging.Text));
            #endregion

            #region LogtoFileBK
            p_cfgId = LoadCheckbox(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK, null, 0, out ValvaRiaCOMM.XchgDataTypeBool xdtEnableLoggingBK);

            l_Settings.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Internal, 
                                                                   ValvaRiaCOMM.CfgDataTypes.tBool, (int)p_cfgId, 0, 
                                                                   xdtEnableLoggingBK, null, chkEnableLoggingBK.Text));
            #endregion
            return l_Settings;
        }

        public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
        {
            // NetworkPort falls through to the IPAddress case, so all four known settings are
            // written the same way.
            switch (CfgId)
            {
                case Settings.DevSettings.NetworkPort:

                case Settings.DevSettings.IPAddress:
                case Settings.DevSettings.EnableLoggingBK:
                case Settings.DevSettings.EnableLogging:
                    Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
                    break;
                // Any other setting id is logged as an error and returns e_NoSetting, and nothing
                // is stored.
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, m_dte.InternalName, "SaveASetting", String.Format("Device does not have setting {0}", CfgId));
                    return ReturnCodes.e_NoSetting;
            }
            return ReturnCodes.e_OK;
        }
    }
}
