/*
 * Shows and stores one device entry's network address, port and two logging switches through a
 * settings form built on the shared device form base. When the form loads, GetSettings reads the
 * stored values, fills the text boxes and check boxes, and returns the same values as exchange
 * configuration entries with their defaults. SaveSettings goes the other way, parsing the controls
 * and writing each value through SaveASetting, which accepts only these four settings. The two
 * default constants feed the reset buttons, the fallbacks for unset values and the default half of
 * each exchange entry.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace TORLATIX.MiraRio.DevFt
{
    class FtDevice_SaphiLRCCTV : TORLATIX.MiraRio.DevFt.FtDevice_Base
    {
        /// <summary>
        /// Used by the reset button, as the fallback when the stored address is IPAddress.Any, and
        /// as the default value in the address exchange entry.
        /// </summary>
        const string cDefIP = "192.168.0.99";
        const int cDefPort = 20000;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only the offline and other pages are switched on; the online and internal pages stay
        /// hidden even though GetSettings publishes the logging entries under the Internal data
        /// page.
        /// </summary>
        public FtDevice_SaphiLRCCTV(TORLATIX.MiraRio.DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            this.InitializeComponent();
            base.m_HasOfflineSettings = true;
            base.m_HasOtherSettings = true;
            base.m_HasOnlineSettings = false;
            base.m_HasInternalSettings = false;
        }

        /// <summary>
        /// Loading fills the controls from storage, and the list GetSettings returns is dropped
        /// here.
        /// </summary>
        private void DeviceFt_SaphiLRCCTV_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }
        private void LoadSettings()
        {
            GetSettings();
        }

        /// <summary>
        /// Text that does not parse as an address or as a 0–65535 port is skipped without a
        /// message, so the stored value stays as it was. The check boxes are always written, and
        /// the result is true whatever was skipped.
        /// </summary>
        public override bool SaveSettings()
        {
            IPAddress ipa;
            if (IPAddress.TryParse(txtIPAddress.Text, out ipa))
                SaveASetting(Settings.DevSettings.IPAddress, ipa, 0);
            ushort p;
            if (ushort.TryParse(txtNetworkPort.Text, out p))
                SaveASetting(Settings.DevSettings.NetworkPort, p, 0);
            SaveASetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, 0);
            SaveASetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, 0);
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
        /// Each entry pairs the current value with its default, and enStp and strName are
        /// reassigned inline so each entry carries its own setting id and translated name. The same
        /// name also becomes the label text.
        /// </summary>
        public override List<ValvaRiaCOMM.XchgDeviceConfiguration> GetSettings()
        {
            List<ValvaRiaCOMM.XchgDeviceConfiguration> addlConfigs = new List<ValvaRiaCOMM.XchgDeviceConfiguration>();

            Settings.DevSettings enStp;
            string strName;
            var strIP = (IPAddress)TORLATIX.MiraRio.Settings.GetDeviceSetting(enStp = Settings.DevSettings.IPAddress, this.m_dte.InternalName, 0);
            // IPAddress.Any counts as unset and is replaced by the default address before it is
            // shown or published.
            if (IPAddress.Any.Equals(strIP)) strIP = IPAddress.Parse(cDefIP);
            var    int1 = new ValvaRiaCOMM.XchgDataTypeIPAddress(strIP.ToString());
            var    int2 = new ValvaRiaCOMM.XchgDataTypeIPAddress(cDefIP);
            addlConfigs.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tIPAddress, (int)(enStp), 0, int1, int2, strName = OSDSettingTranslations.DeviceSettingName(enStp), -1, 0));
            this.lblIPAddress.Text = strName;
            this.txtIPAddress.Text = strIP.ToString();
            // A stored port of zero or below counts as unset and falls back to 20000; the exchange
            // range allows 0 to 65535, the range SaveSettings accepts.
            int intIP = TORLATIX.MiraRio.Settings.GetDeviceSettingInt(enStp = Settings.DevSettings.NetworkPort, this.m_dte.InternalName, 0, null);
            if (intIP <= 0) intIP = cDefPort;
            var    int11 = new ValvaRiaCOMM.XchgDataTypeInt(intIP, 0, 65535);
            var    int12 = new ValvaRiaCOMM.XchgDataTypeInt(cDefPort, 0, 65535);
            addlConfigs.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tInt, (int)(enStp), 0, int11, int12, strName = OSDSettingTranslations.DeviceSettingName(enStp), -1, 0));
            this.lblNetworkPort.Text = strName;
            this.txtNetworkPort.Text = intIP.ToString();
            // LoadCheckbox sets the check box and hands back the setting id and its value. These
            // entries carry no default and use the check box text as their name.
            ValvaRiaCOMM.XchgDataTypeBool bool1, bool2;
            addlConfigs.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Internal, ValvaRiaCOMM.CfgDataTypes.tBool, (int)(enStp = LoadCheckbox(Settings.DevSettings.EnableLogging, this.chkEnableLogging, null, 0, out bool1)), 0, bool1, null, this.chkEnableLogging.Text, -1, 0));
            addlConfigs.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Internal, ValvaRiaCOMM.CfgDataTypes.tBool, (int)(enStp = LoadCheckbox(Settings.DevSettings.EnableLoggingBK, this.chkEnableLoggingBK, null, 0, out bool2)), 0, bool2, null, this.chkEnableLoggingBK.Text, -1, 0));
            return addlConfigs;
        }

        /// <summary>
        /// All four accepted ids go to storage with the caller's Par1 unchanged. Any other id is
        /// logged, nothing is written, and DEVICE_SETTING_UNKNOWN is returned.
        /// </summary>
        public override global::ValvaRia.VideoInterfaces.ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
        {
            switch (CfgId)
            {
                case Settings.DevSettings.IPAddress:
                case Settings.DevSettings.NetworkPort:
                case Settings.DevSettings.EnableLogging:
                case Settings.DevSettings.EnableLoggingBK:
                    TORLATIX.MiraRio.Settings.SetDeviceSetting(CfgId, value, this.m_dte.InternalName, Par1);
                    break;
                default:
                    Core.clsLogging.WriteForcedMsg(Core.clsLogging.enmMsgTypes.FUNCTIONRESULT, Core.clsCore.enmClassTypes.DEVICE, this.m_dte.InternalName, "SaveASetting", string.Format("Device deos not have setting {0}", CfgId));
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.DEVICE_SETTING_UNKNOWN;
            }
            return global::ValvaRia.VideoInterfaces.ReturnCodes.OK;
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true and it exists, and the
        /// base form is always disposed after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDefaultPort = new System.Windows.Forms.Button();
            this.lblNetworkPort = new System.Windows.Forms.Label();
            this.txtNetworkPort = new System.Windows.Forms.TextBox();
            this.btnDefaultIP = new System.Windows.Forms.Button();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.chkEnableLoggingBK = new System.Windows.Forms.CheckBox();
            this.chkEnableLogging = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabOtherSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.btnDefaultPort);
            this.tabOfflineSettings.Controls.Add(this.lblNetworkPort);
            this.tabOfflineSettings.Controls.Add(this.txtNetworkPort);
            this.tabOfflineSettings.Controls.Add(this.btnDefaultIP);
            this.tabOfflineSettings.Controls.Add(this.lblIPAddress);
            this.tabOfflineSettings.Controls.Add(this.txtIPAddress);
            // 
            // tabOnlineSettings
            // 
            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Controls.Add(this.chkEnableLoggingBK);
            this.tabOtherSettings.Controls.Add(this.chkEnableLogging);
            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // btnDefaultPort
            // 
            this.btnDefaultPort.Location = new System.Drawing.Point(248, 48);
            this.btnDefaultPort.Name = "btnDefaultPort";
            this.btnDefaultPort.Size = new System.Drawing.Size(72, 20);
            this.btnDefaultPort.TabIndex = 25;
            this.btnDefaultPort.Text = "Default Port";
            this.btnDefaultPort.UseVisualStyleBackColor = true;
            this.btnDefaultPort.Click += new System.EventHandler(this.btnDefaultPort_Click);
            // 
            // lblNetworkPort
            // 
            this.lblNetworkPort.AutoSize = true;
            this.lblNetworkPort.Location = new System.Drawing.Point(8, 50);
            this.lblNetworkPort.Name = "lblNetworkPort";
            this.lblNetworkPort.Size = new System.Drawing.Size(26, 13);
            this.lblNetworkPort.TabIndex = 24;
            this.lblNetworkPort.Text = "Port";
            // 
            // txtNetworkPort
            // 
            this.txtNetworkPort.Location = new System.Drawing.Point(145, 48);
            this.txtNetworkPort.Name = "txtNetworkPort";
            this.txtNetworkPort.Size = new System.Drawing.Size(95, 20);
            this.txtNetworkPort.TabIndex = 23;
            // 
            // btnDefaultIP
            // 
            this.btnDefaultIP.Location = new System.Drawing.Point(248, 24);
            this.btnDefaultIP.Name = "btnDefaultIP";
            this.btnDefaultIP.Size = new System.Drawing.Size(72, 20);
            this.btnDefaultIP.TabIndex = 22;
            this.btnDefaultIP.Text = "Default IP";
            this.btnDefaultIP.UseVisualStyleBackColor = true;
            this.btnDefaultIP.Click += new System.EventHandler(this.btnDefaultIP_Click);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(8, 26);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(57, 13);
            this.lblIPAddress.TabIndex = 21;
            this.lblIPAddress.Text = "IP address";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(145, 24);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(95, 20);
            this.txtIPAddress.TabIndex = 20;
            // 
            // chkEnableLoggingBK
            // 
            this.chkEnableLoggingBK.AutoSize = true;
            this.chkEnableLoggingBK.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableLoggingBK.Location = new System.Drawing.Point(8, 40);
            this.chkEnableLoggingBK.Name = "chkEnableLoggingBK";
            this.chkEnableLoggingBK.Size = new System.Drawing.Size(155, 17);
            this.chkEnableLoggingBK.TabIndex = 12;
            this.chkEnableLoggingBK.Text = "enable background logging";
            this.chkEnableLoggingBK.UseVisualStyleBackColor = false;
            // 
            // chkEnableLogging
            // 
            this.chkEnableLogging.AutoSize = true;
            this.chkEnableLogging.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableLogging.Location = new System.Drawing.Point(8, 24);
            this.chkEnableLogging.Name = "chkEnableLogging";
            this.chkEnableLogging.Size = new System.Drawing.Size(95, 17);
            this.chkEnableLogging.TabIndex = 11;
            this.chkEnableLogging.Text = "enable logging";
            this.chkEnableLogging.UseVisualStyleBackColor = false;
            // 
            // DeviceFt_SaphiLRCCTV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DeviceFt_SaphiLRCCTV";
            this.Load += new System.EventHandler(this.DeviceFt_SaphiLRCCTV_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabOtherSettings.ResumeLayout(false);
            this.tabOtherSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The port and address controls sit on the offline tab and the two check boxes on the
        /// other tab. GetSettings fills them and SaveSettings reads them.
        /// </summary>
        private System.Windows.Forms.Button btnDefaultPort;
        private System.Windows.Forms.Label lblNetworkPort;
        private System.Windows.Forms.TextBox txtNetworkPort;
        private System.Windows.Forms.Button btnDefaultIP;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.CheckBox chkEnableLoggingBK;
        private System.Windows.Forms.CheckBox chkEnableLogging;
    }
}
