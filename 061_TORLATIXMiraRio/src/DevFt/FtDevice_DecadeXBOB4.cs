/*
 * Settings page for a device with a distance value and a serial baud rate: it edits whether time
 * has seconds, whether a distance is present, a distance divisor, the baud rate and background
 * logging. LoadSettings runs on the Load event, captions the controls from translated names and
 * fills them from stored settings; SaveSettings writes every control back, putting 1 in place of a
 * divisor that will not parse.
 */
using System;
using System.Windows.Forms;

using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevFt
{
    internal partial class FtDevice_DecadeXBOB4 : FtDevice_Base
    {
        public FtDevice_DecadeXBOB4(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();
            // Controls sit only on the offline and internal tabs.
            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = true;
        }

        private void FtDevice_DecadeXBOB4_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void LoadSettings()
        {
            chkTimeHasSeconds.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.TimeHasSeconds);
            chkEnableLoggingBK.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.EnableLoggingBK);

            lblBaudrate.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.Baudrate);
	
            // setup settings
            chkHasDistance.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasMainDistanceDef1, m_dte.InternalName, 0);
            chkTimeHasSeconds.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.TimeHasSeconds, m_dte.InternalName, 0);
            chkEnableLoggingBK.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_dte.InternalName, 0);


			double divisor = (double)Settings.GetDeviceSetting(Settings.DevSettings.MainDistDivisor, m_dte.InternalName, 0);
			// A stored divisor of 0 is shown as 1.
			if (divisor == 0.0f)
				divisor = 1.0f;
			txtDivisorForDistance.Text = divisor.ToString();
			
			string baud = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_dte.InternalName, 0).ToString();
			// Only rates in the list are selected; a stored 0 or 2400 falls back to index 0, which
			// is 4800.
			if (cboBaudrate.Items.Contains(baud))
				cboBaudrate.Text = baud;
			else
				cboBaudrate.SelectedIndex = 0;
        }

		public override bool SaveSettings()
		{
			Settings.SetDeviceSetting(Settings.DevSettings.HasMainDistanceDef1, chkHasDistance.Checked, m_dte.InternalName, 0);
			Settings.SetDeviceSetting(Settings.DevSettings.TimeHasSeconds, chkTimeHasSeconds.Checked, m_dte.InternalName, 0);
			Settings.SetDeviceSetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, m_dte.InternalName, 0);

            // Text that is not a float, such as an empty box, is saved as divisor 1.
            if (!float.TryParse(clsGbz.ReplaceDecSep(txtDivisorForDistance.Text), out float divisorValue))
                divisorValue = 1f;

            Settings.SetDeviceSetting(Settings.DevSettings.MainDistDivisor, divisorValue, m_dte.InternalName, 0);
            // LoadSettings always selects an entry, and the drop-down list style limits the text
            // to the listed rates that Int32.Parse converts here.
            Settings.SetDeviceSetting(Settings.DevSettings.Baudrate, Int32.Parse(cboBaudrate.Text), m_dte.InternalName, 0);

			return true;
		}
	}
}
