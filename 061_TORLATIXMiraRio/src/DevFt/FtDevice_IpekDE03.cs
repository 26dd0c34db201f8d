/*
 * Provides the settings page for one device type: a character-set choice and two boolean options,
 * all on the offline tab. When the control loads, GetSettings reads the stored values through the
 * base class helpers LoadCombobox and LoadCheckbox. It also returns them as a list of offline
 * exchange entries. SaveSettings sends each control back through SaveASetting, which stores
 * booleans as they are and turns the combo box index into a code page number before calling
 * Settings.SetDeviceSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio.DevFt {
    // 10.08.2023   original implementation
    // 17.12.2025   added settings encoding code page, use digital inclination
    class FtDevice_IpekDE03 : FtDevice_Base {
        #region Local variables
        private IContainer components;
        private CheckBox chkHasMHViewDirection;
        private Label lblEncoding;
        private ComboBox cboEncoding;
        private CheckBox chkUseDigitalInclination;
        #endregion

        #region Internal methods and functions
        // call the constructor of the base class DeviceBase and then read device specific
        // setting configuration files and set local variables
        public FtDevice_IpekDE03(DeviceBase dev, 
                                 DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings) {
            InitializeComponent();
            // Of the four page flags only the offline one is set, which matches the only tab that
            // InitializeComponent fills.
            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }
        #endregion

        #region Event handling
        private void FtDevice_IpekDE03_Load(object sender, EventArgs e) {
            LoadSettings();
        }
        #endregion

        #region Helper functions
        private void LoadSettings() {
            // The returned list is discarded; GetSettings is called here only for what the Load
            // helpers do with the controls passed to them.
            GetSettings();
        }
        #endregion

        #region Overridden methods
        /// <summary>
        /// Each entry records the offline page, the data type, the setting id cast to int, the
        /// value from the Load helper and the caption of its control.
        /// </summary>
        public override List<XchgDeviceConfiguration> GetSettings() {
            // The text and code page lists are parallel, so "IBM 850" pairs with 850 and
            // "ISO8859-15" with 28605; this order must agree with the index mapping in
            // SaveASetting.
            var cfg = new List<XchgDeviceConfiguration>();
            // char encoding
            Settings.DevSettings SettingType = LoadCombobox(Settings.DevSettings.EncodingCodePage, cboEncoding, lblEncoding, null, 
                new List<string>() { "IBM 850", "ISO8859-15" },
                new List<int>() { 850, 28605 },
                0,
                0,
                out ValvaRiaCOMM.XchgDataTypeList XchgVal);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tList, (int)SettingType, 0, XchgVal, null, lblEncoding.Text));
            // has manhole view direction
            SettingType = LoadCheckbox(Settings.DevSettings.HasMHViewDirection, chkHasMHViewDirection, null, 0, out ValvaRiaCOMM.XchgDataTypeBool XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 0, XchgBool, null, chkHasMHViewDirection.Text));
            // use digital inclination
            SettingType = LoadCheckbox(Settings.DevSettings.InclinationDigitalDef0, chkUseDigitalInclination, null, 0, out XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 0, XchgBool, null, chkUseDigitalInclination.Text));
            return cfg;
        }

        /// <summary>
        /// The results of SaveASetting are ignored, so this returns true in every case; the
        /// encoding is passed as the combo box index, not as a code page.
        /// </summary>
        public override bool SaveSettings() {
            SaveASetting(Settings.DevSettings.HasMHViewDirection, chkHasMHViewDirection.Checked);
            SaveASetting(Settings.DevSettings.InclinationDigitalDef0, chkUseDigitalInclination.Checked);
            SaveASetting(Settings.DevSettings.EncodingCodePage, cboEncoding.SelectedIndex);
            return true;
        }
        /// <summary>
        /// value must be a boxed bool for the check-box settings and a boxed int for
        /// EncodingCodePage, because it is cast with (int); any other id logs a warning and stores
        /// nothing.
        /// </summary>
        public override global::ValvaRia.VideoInterfaces.ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1 = 0) {
            switch (CfgId) {
                case Settings.DevSettings.HasMHViewDirection:
                case Settings.DevSettings.InclinationDigitalDef0:
                    Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
                    break;
                case Settings.DevSettings.EncodingCodePage:
                    // Index 1 stores 28605; every other index, including -1 when nothing is
                    // selected, stores 850.
                    Settings.SetDeviceSetting(CfgId, (int)value == 1 ? 28605 : 850, m_dte.InternalName, Par1);
                    break;
                default:
                    TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Warning, TORLATIX.Core.clsCore.enmClassTypes.ExecEngine, m_dte.InternalName, "SaveASetting", $"Device does not have setting {CfgId}");
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.errUnknownRequest;
            }
            return global::ValvaRia.VideoInterfaces.ReturnCodes.eOk;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        private void InitializeComponent() {
            this.chkHasMHViewDirection = new CheckBox();
            this.lblEncoding = new Label();
            this.cboEncoding = new ComboBox();
            this.chkUseDigitalInclination = new CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.chkUseDigitalInclination);
            this.tabOfflineSettings.Controls.Add(this.lblEncoding);
            this.tabOfflineSettings.Controls.Add(this.cboEncoding);
            this.tabOfflineSettings.Controls.Add(this.chkHasMHViewDirection);
            // 
            // tabOnlineSettings
            // 
            this.tabOnlineSettings.Size = new Size(564, 303);
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Size = new Size(564, 303);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Size = new Size(564, 303);
            // 
            // chkHasMHViewDirection
            // 
            this.chkHasMHViewDirection.AutoSize = true;
            this.chkHasMHViewDirection.Location = new Point(8, 48);
            this.chkHasMHViewDirection.Name = "chkHasMHViewDirection";
            this.chkHasMHViewDirection.Size = new Size(154, 17);
            this.chkHasMHViewDirection.TabIndex = 1;
            this.chkHasMHViewDirection.Text = "has manhole view direction";
            this.chkHasMHViewDirection.UseVisualStyleBackColor = true;
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Location = new Point(8, 8);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new Size(69, 13);
            this.lblEncoding.TabIndex = 19;
            this.lblEncoding.Text = "character set";
            // 
            // cboEncoding
            // 
            this.cboEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboEncoding.FormattingEnabled = true;
            this.cboEncoding.Items.AddRange(new object[] {
            "IBM 850",
            "ISO8859-15"});
            this.cboEncoding.Location = new Point(8, 24);
            this.cboEncoding.Name = "cboEncoding";
            this.cboEncoding.Size = new Size(112, 21);
            this.cboEncoding.TabIndex = 18;
            // 
            // chkUseDigitalInclination
            // 
            this.chkUseDigitalInclination.AutoSize = true;
            this.chkUseDigitalInclination.BackColor = Color.Transparent;
            this.chkUseDigitalInclination.Location = new Point(8, 64);
            this.chkUseDigitalInclination.Name = "chkUseDigitalInclination";
            this.chkUseDigitalInclination.Size = new Size(123, 17);
            this.chkUseDigitalInclination.TabIndex = 20;
            this.chkUseDigitalInclination.Text = "use digital inclination";
            this.chkUseDigitalInclination.UseVisualStyleBackColor = false;
            // 
            // FtDevice_IpekDE03
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "FtDevice_IpekDE03";
            this.Load += new EventHandler(this.FtDevice_IpekDE03_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
