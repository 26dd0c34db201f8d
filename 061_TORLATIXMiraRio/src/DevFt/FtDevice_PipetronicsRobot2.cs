/*
 * Settings page for a networked device that edits an IP address, a port and two logging flags.
 * When the page loads, GetSettings reads the stored values into the text boxes and labels,
 * substituting the default address or port when the stored one is unset. It also returns a list of
 * configuration entries, each with its current value and a default. SaveSettings parses the boxes
 * and writes them back through SaveASetting, which stores only these four settings. The Default
 * buttons only change the text, so nothing is stored until SaveSettings runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using static TORLATIX.MiraRio.ValvaRiaCOMM;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevFt
{
	partial class FtDevice_PipetronicsRobot2: FtDevice_Base
	{
        private const string cDefIP = "192.168.0.100";
        private const int cDefPort = 12001;

		public FtDevice_PipetronicsRobot2(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Of the four page flags, only the offline page is set.
			m_HasOfflineSettings = true;
			m_HasOtherSettings = false;
			m_HasOnlineSettings = false;
			m_HasInternalSettings = false;
		}

		private void FtDevice_PipetronicsRobot2_Load(object sender, EventArgs e)
		{
			LoadSettings();
		}

		private void LoadSettings()
		{
			GetSettings();
		}

		public override bool SaveSettings()
		{
			IPAddress ipnr;

			// Address text that does not parse is skipped, so the stored address stays as it was.
			if (IPAddress.TryParse(txtIPAddress.Text, out ipnr))
			{
				SaveASetting(Settings.DevSettings.IPAddress, ipnr, 0);
			}

			// ushort keeps saved ports within 0..65535, the range given to XchgDataTypeInt in
			// GetSettings. Text that does not parse leaves the stored port unchanged, and true is
			// still returned.
			if (ushort.TryParse(txtNetworkPort.Text, out ushort port))
			{
				SaveASetting(Settings.DevSettings.NetworkPort, (object)port, 0);
			}

			// Both logging flags are written on every save, whatever happened to the address and
			// port.
			SaveASetting(Settings.DevSettings.EnableLogging, (object)chkEnableLogging.Checked, 0);
			SaveASetting(Settings.DevSettings.EnableLoggingBK, (object)chkEnableLoggingBK.Checked, 0);


			return true;
		}

        private void btnDefaultIP_Click(object sender, EventArgs e)
        {
            txtIPAddress.Text = cDefIP;
        }

        private void btnDefaultPort_Click(object sender, EventArgs e)
        {
            txtNetworkPort.Text = cDefPort.ToString();
        }


        /// <summary>
        /// Besides building the returned list, this overwrites the labels and text boxes, so
        /// calling it discards any unsaved edits in them.
        /// </summary>
        public override List<XchgDeviceConfiguration> GetSettings()
		{
			List<XchgDeviceConfiguration> lst = new List<XchgDeviceConfiguration>();

			XchgDataTypeIPAddress ipAddress;
			XchgDataTypeIPAddress dfDev;

			XchgDataTypeInt port;
			XchgDataTypeInt dfPort;
			XchgDataTypeBool writeLog;
			Settings.DevSettings setting;
			string name;

			setting = Settings.DevSettings.IPAddress;
			name = OSDSettingTranslations.DeviceSettingName(setting);

			IPAddress devIP = (System.Net.IPAddress)Settings.GetDeviceSetting(setting, m_dte.InternalName);
            if (IPAddress.Any.Equals(devIP))
            {
                devIP = IPAddress.Parse(cDefIP);
            }
			ipAddress = new XchgDataTypeIPAddress(devIP.ToString());			
			dfDev = new XchgDataTypeIPAddress(cDefIP);
			lst.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tIPAddress, (int)setting, 0, ipAddress, dfDev, name, -1, 0));
			lblIPAddress.Text = name;			
			txtIPAddress.Text = devIP.ToString();			


			setting = Settings.DevSettings.NetworkPort;
			name = OSDSettingTranslations.DeviceSettingName(setting);
			int devPort = Settings.GetDeviceSettingInt(setting, m_dte.InternalName); 
            // A stored port of 0 or below becomes the default, so 0 is shown as 12001.
            if (devPort <= 0)
            {
                devPort = cDefPort;
            }
			port = new XchgDataTypeInt(devPort, 0, 65535);
			dfPort = new XchgDataTypeInt(cDefPort, 0, 65535);
			lst.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tInt, (int)setting, 0, port, dfPort, name, -1, 0));
			lblNetworkPort.Text = name;			
			txtNetworkPort.Text = devPort.ToString();			

			setting = Settings.DevSettings.EnableLogging;
			// The id returned by LoadCheckbox, not the one passed in, is the one placed in the
			// entry.
			setting = LoadCheckbox(setting, chkEnableLogging, null, 0, out writeLog);				
			// Logging entries carry no default value, take the checkbox caption as their name and
			// are filed under the internal page.
			lst.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)setting, 0, writeLog, null, chkEnableLogging.Text, -1, 0));

			setting = Settings.DevSettings.EnableLoggingBK;
			setting = LoadCheckbox(setting, chkEnableLoggingBK, null, 0, out writeLog);				
			lst.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)setting, 0, writeLog, null, chkEnableLoggingBK.Text, -1, 0));
			
			return lst;
		}

        /// <summary> implements the function used to store a special device setting </summary>
        public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
        {
            // Any other id is not stored; it logs a warning and returns eErrBadParam, a result
            // SaveSettings ignores.
            switch (CfgId)
            {
                case Settings.DevSettings.IPAddress:
                case Settings.DevSettings.NetworkPort:
                case Settings.DevSettings.EnableLogging:
                case Settings.DevSettings.EnableLoggingBK:
                    Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
					break;
				default:
					clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Warning, TORLATIX.Core.clsCore.enmClassTypes.Driver, m_dte.InternalName, "SaveASetting", string.Format("Device deos not have setting {0}", CfgId));
					return ReturnCodes.eErrBadParam;
            }

            return ReturnCodes.nOK;

        }
	}
}
