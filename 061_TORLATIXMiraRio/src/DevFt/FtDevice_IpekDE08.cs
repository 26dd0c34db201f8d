/*
 * Provides the settings page for another device type: a character-set combo box and seven boolean
 * options on the offline tab. On Load, GetSettings reads the stored values through the base class
 * helpers and builds them into offline exchange entries. The two CheckedChanged handlers then run
 * so that each dependent check box is enabled only while its parent is checked. SaveSettings sends
 * every control through SaveASetting, which stores booleans directly and maps the combo box index
 * to a code page number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;



namespace TORLATIX.MiraRio.DevFt {
    // 10.08.2023   original implementation
    // 15.08.2023   added permanent lift position
    // 04.11.2025   added character set encoding
    class FtDevice_IpekDE08 : FtDevice_Base {
        #region Local variables
        private IContainer components;
        private CheckBox chkHasLateralDistance;
        private CheckBox chkFastSerialMode;
        private CheckBox chkUseDigitalInclination;
        private CheckBox chkHasTemperature;
        private CheckBox chkHasLift;
        private CheckBox chkPermanentLiftPos;
        private CheckBox chkInvertClockValue;
        private CheckBox chkPanAngleAsClock;
        private CheckBox chkSimRunningPanPos;
        private CheckBox chkSimRunningTiltPos;
        private ComboBox cboEncoding;
        private Label lblEncoding;
        #endregion

        #region Internal methods and functions
        // call the constructor of the base class DeviceBase and then read device specific
        // setting configuration files and set local variables
        public FtDevice_IpekDE08(DeviceBase dev, 
                                 DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings) {
            InitializeComponent();
            // Only the offline page flag is set, although InitializeComponent also places three
            // check boxes on the internal tab.
            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }
        #endregion

        #region Event handling
        /// <summary>
        /// The handlers ignore both arguments, so they are called with nulls. They must run after
        /// LoadSettings so that the enabled state follows the loaded values; run earlier, they
        /// would use the designer state, where every box is unchecked.
        /// </summary>
        private void FtDevice_IpekDE08_Load(object sender, EventArgs e) {
            LoadSettings();
            chkHasLift_CheckedChanged(null, null);
            chkPanAngleAsClock_CheckedChanged(null, null);
        }
        /// <summary>
        /// The dependent box is only disabled, not cleared, so SaveSettings still stores its
        /// checked value when there is no lift.
        /// </summary>
        private void chkHasLift_CheckedChanged(object sender, EventArgs e) {
            chkPermanentLiftPos.Enabled = chkHasLift.Checked;
        }

        /// <summary>
        /// As with the lift pair, disabling keeps the invert value, and SaveSettings saves it even
        /// when clock conversion is off.
        /// </summary>
        private void chkPanAngleAsClock_CheckedChanged(object sender, EventArgs e) {
            chkInvertClockValue.Enabled = chkPanAngleAsClock.Checked;
        }
        #endregion

        #region Helper functions
        private void LoadSettings() {
            // The returned list is discarded; the call is made for what the Load helpers do with
            // the controls passed to them.
            GetSettings();
        }
        #endregion

        #region Overridden methods
        /// <summary>
        /// Builds one entry per control, each with the offline page, its data type, the setting id
        /// cast to int, the loaded value and the control caption.
        /// </summary>
        public override List<XchgDeviceConfiguration> GetSettings() {
            // The lists are parallel by index: "ISO8859-15" pairs with 28605, "Windows-1250" with
            // 1250 and "ibm850" with 850. The switch in SaveASetting uses the same order, so
            // reordering one requires reordering the other.
            var cfg = new List<XchgDeviceConfiguration>();
            // character encoding
            Settings.DevSettings SettingType = LoadCombobox(Settings.DevSettings.EncodingCodePage, cboEncoding, lblEncoding, null,
                new List<string>() { "ISO8859-15", "Windows-1250", "ibm850" },
                new List<int>() { 28605, 1250, 850 },
                0,
                0,
                out ValvaRiaCOMM.XchgDataTypeList XchgVal);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tList, (int)SettingType, 0, XchgVal, null, lblEncoding.Text));
            // has lateral distance
            SettingType = LoadCheckbox(Settings.DevSettings.HasLatDistanceDef1, chkHasLateralDistance, null, 0, out ValvaRiaCOMM.XchgDataTypeBool XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 0, XchgBool, null, chkHasLateralDistance.Text));
            // use digital inclination
            SettingType = LoadCheckbox(Settings.DevSettings.InclinationDigitalDef1, chkUseDigitalInclination, null, 0, out XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 0, XchgBool, null, chkUseDigitalInclination.Text));
            // has temperature
            SettingType = LoadCheckbox(Settings.DevSettings.HasTemperatureDef0, chkHasTemperature, null, 0, out XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 0, XchgBool, null, chkHasTemperature.Text));
            // pan angle to clock
            SettingType = LoadCheckbox(Settings.DevSettings.PanAngleToClock, chkPanAngleAsClock, null, 0, out XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 0, XchgBool, null, chkPanAngleAsClock.Text));
            // invert pan clock value
            SettingType = LoadCheckbox(Settings.DevSettings.InvertPanClockValue, chkInvertClockValue, null, 0, out XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 24, XchgBool, null, chkInvertClockValue.Text));  // 04.11.2025 bug: this setting was saved but noteverloaded as value
            // has lift
            SettingType = LoadCheckbox(Settings.DevSettings.HasLift, chkHasLift, null, 0, out XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 0, XchgBool, null, chkHasLift.Text));
            // permanent lift position
            SettingType = LoadCheckbox(Settings.DevSettings.LiftPosPermanent, chkPermanentLiftPos, null, 0, out XchgBool);
            cfg.Add(new XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)SettingType, 14, XchgBool, null, chkPermanentLiftPos.Text));
            return cfg;
        }

        /// <summary>
        /// Each call writes its own setting id, so the order of the calls does not matter. Their
        /// return codes are ignored and the method always reports true.
        /// </summary>
        public override bool SaveSettings() {
            SaveASetting(Settings.DevSettings.HasLatDistanceDef1, chkHasLateralDistance.Checked);
            SaveASetting(Settings.DevSettings.InclinationDigitalDef1, chkUseDigitalInclination.Checked);
            SaveASetting(Settings.DevSettings.HasTemperatureDef0, chkHasTemperature.Checked);
            SaveASetting(Settings.DevSettings.PanAngleToClock, chkPanAngleAsClock.Checked);
            SaveASetting(Settings.DevSettings.InvertPanClockValue, chkInvertClockValue.Checked);
            SaveASetting(Settings.DevSettings.HasLift, chkHasLift.Checked);
            SaveASetting(Settings.DevSettings.LiftPosPermanent, chkPermanentLiftPos.Checked);
            SaveASetting(Settings.DevSettings.EncodingCodePage, cboEncoding.SelectedIndex);
            return true;
        }

        /// <summary>
        /// Boolean ids pass value through unchanged. EncodingCodePage casts value to int, so
        /// callers must pass a boxed index. An unknown id logs a forced warning and returns
        /// errUnknownRequest without storing anything.
        /// </summary>
        public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1 = 0) {
            switch (CfgId) {
                case Settings.DevSettings.HasLatDistanceDef1:
                case Settings.DevSettings.HasTemperatureDef0:
                case Settings.DevSettings.HasLift:
                case Settings.DevSettings.LiftPosPermanent:
                case Settings.DevSettings.PanAngleToClock:
                case Settings.DevSettings.InvertPanClockValue:
                case Settings.DevSettings.InclinationDigitalDef1:
                    Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
                    break;
                case Settings.DevSettings.EncodingCodePage:
                    int codepage;
                    // Index 0 stores 28605 and index 2 stores 850. Index 1 and any other value,
                    // for example -1 when nothing is selected, reach the shared body and store
                    // 1250. C# matches labels by value, not by position, so case 2 after default
                    // is still reached.
                    switch ((int)value) {
                        case 0:
                            codepage = 28605;
                            break;
                        case 1:
                        default:
                            codepage = 1250;
                            break;
                        case 2:
                            codepage = 850;
                            break;
                    }
                    Settings.SetDeviceSetting(CfgId, codepage, m_dte.InternalName, Par1);
                    break;
                default:
                    TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Warning, TORLATIX.Core.clsCore.enmClassTypes.ExecEngine, m_dte.InternalName, "SaveASetting", $"Device does not have setting {CfgId}");
                    return ReturnCodes.errUnknownRequest;
            }
            return ReturnCodes.eOk;
        }

        protected override void Dispose(bool disposing) {
            // Releases the designer container only when disposing from code, before the base class
            // disposes its own resources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Creates the controls and places nine on the offline tab and three on the internal tab.
        /// It indents the two dependent check boxes to x 24 under their parents and wires the Load
        /// handler and both CheckedChanged handlers, with layout suspended until the end.
        /// </summary>
        private void InitializeComponent() {
            this.chkHasLateralDistance = new CheckBox();
            this.chkFastSerialMode = new CheckBox();
            this.chkUseDigitalInclination = new CheckBox();
            this.chkHasTemperature = new CheckBox();
            this.chkHasLift = new CheckBox();
            this.chkPermanentLiftPos = new CheckBox();
            this.chkPanAngleAsClock = new CheckBox();
            this.chkInvertClockValue = new CheckBox();
            this.chkSimRunningPanPos = new CheckBox();
            this.chkSimRunningTiltPos = new CheckBox();
            this.cboEncoding = new ComboBox();
            this.lblEncoding = new Label();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabInternalSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.lblEncoding);
            this.tabOfflineSettings.Controls.Add(this.cboEncoding);
            this.tabOfflineSettings.Controls.Add(this.chkInvertClockValue);
            this.tabOfflineSettings.Controls.Add(this.chkPanAngleAsClock);
            this.tabOfflineSettings.Controls.Add(this.chkPermanentLiftPos);
            this.tabOfflineSettings.Controls.Add(this.chkHasLift);
            this.tabOfflineSettings.Controls.Add(this.chkHasTemperature);
            this.tabOfflineSettings.Controls.Add(this.chkUseDigitalInclination);
            this.tabOfflineSettings.Controls.Add(this.chkHasLateralDistance);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Controls.Add(this.chkSimRunningTiltPos);
            this.tabInternalSettings.Controls.Add(this.chkSimRunningPanPos);
            this.tabInternalSettings.Controls.Add(this.chkFastSerialMode);
            // 
            // chkHasLateralDistance
            // 
            this.chkHasLateralDistance.AutoSize = true;
            this.chkHasLateralDistance.Location = new Point(8, 8);
            this.chkHasLateralDistance.Name = "chkHasLateralDistance";
            this.chkHasLateralDistance.Size = new Size(117, 17);
            this.chkHasLateralDistance.TabIndex = 0;
            this.chkHasLateralDistance.Text = "has lateral distance";
            this.chkHasLateralDistance.UseVisualStyleBackColor = true;
            // 
            // chkFastSerialMode
            // 
            this.chkFastSerialMode.AutoSize = true;
            this.chkFastSerialMode.Location = new Point(8, 8);
            this.chkFastSerialMode.Name = "chkFastSerialMode";
            this.chkFastSerialMode.Size = new Size(99, 17);
            this.chkFastSerialMode.TabIndex = 3;
            this.chkFastSerialMode.Text = "fast serial mode";
            this.chkFastSerialMode.UseVisualStyleBackColor = true;
            // 
            // chkUseDigitalInclination
            // 
            this.chkUseDigitalInclination.AutoSize = true;
            this.chkUseDigitalInclination.BackColor = Color.Transparent;
            this.chkUseDigitalInclination.Location = new Point(8, 24);
            this.chkUseDigitalInclination.Name = "chkUseDigitalInclination";
            this.chkUseDigitalInclination.Size = new Size(123, 17);
            this.chkUseDigitalInclination.TabIndex = 10;
            this.chkUseDigitalInclination.Text = "use digital inclination";
            this.chkUseDigitalInclination.UseVisualStyleBackColor = false;
            // 
            // chkHasTemperature
            // 
            this.chkHasTemperature.AutoSize = true;
            this.chkHasTemperature.BackColor = Color.Transparent;
            this.chkHasTemperature.Location = new Point(8, 40);
            this.chkHasTemperature.Name = "chkHasTemperature";
            this.chkHasTemperature.Size = new Size(102, 17);
            this.chkHasTemperature.TabIndex = 11;
            this.chkHasTemperature.Text = "has temperature";
            this.chkHasTemperature.UseVisualStyleBackColor = false;
            // 
            // chkHasLift
            // 
            this.chkHasLift.AutoSize = true;
            this.chkHasLift.BackColor = Color.Transparent;
            this.chkHasLift.Location = new Point(8, 56);
            this.chkHasLift.Name = "chkHasLift";
            this.chkHasLift.Size = new Size(56, 17);
            this.chkHasLift.TabIndex = 12;
            this.chkHasLift.Text = "has lift";
            this.chkHasLift.UseVisualStyleBackColor = false;
            this.chkHasLift.CheckedChanged += new EventHandler(this.chkHasLift_CheckedChanged);
            // 
            // chkPermanentLiftPos
            // 
            this.chkPermanentLiftPos.AutoSize = true;
            this.chkPermanentLiftPos.BackColor = Color.Transparent;
            this.chkPermanentLiftPos.Location = new Point(24, 72);
            this.chkPermanentLiftPos.Name = "chkPermanentLiftPos";
            this.chkPermanentLiftPos.Size = new Size(128, 17);
            this.chkPermanentLiftPos.TabIndex = 13;
            this.chkPermanentLiftPos.Text = "permanent lift position";
            this.chkPermanentLiftPos.UseVisualStyleBackColor = false;
            // 
            // chkPanAngleAsClock
            // 
            this.chkPanAngleAsClock.AutoSize = true;
            this.chkPanAngleAsClock.Location = new Point(8, 88);
            this.chkPanAngleAsClock.Name = "chkPanAngleAsClock";
            this.chkPanAngleAsClock.Size = new Size(182, 17);
            this.chkPanAngleAsClock.TabIndex = 14;
            this.chkPanAngleAsClock.Text = "convert pan angle to clock value";
            this.chkPanAngleAsClock.UseVisualStyleBackColor = true;
            this.chkPanAngleAsClock.CheckedChanged += new EventHandler(this.chkPanAngleAsClock_CheckedChanged);
            // 
            // chkInvertClockValue
            // 
            this.chkInvertClockValue.AutoSize = true;
            this.chkInvertClockValue.Location = new Point(24, 104);
            this.chkInvertClockValue.Name = "chkInvertClockValue";
            this.chkInvertClockValue.Size = new Size(110, 17);
            this.chkInvertClockValue.TabIndex = 15;
            this.chkInvertClockValue.Text = "invert clock value";
            this.chkInvertClockValue.UseVisualStyleBackColor = true;
            // 
            // chkSimRunningPanPos
            // 
            this.chkSimRunningPanPos.AutoSize = true;
            this.chkSimRunningPanPos.Location = new Point(8, 40);
            this.chkSimRunningPanPos.Name = "chkSimRunningPanPos";
            this.chkSimRunningPanPos.Size = new Size(162, 17);
            this.chkSimRunningPanPos.TabIndex = 4;
            this.chkSimRunningPanPos.Text = "simulate running pan position";
            this.chkSimRunningPanPos.UseVisualStyleBackColor = true;
            // 
            // chkSimRunningTiltPos
            // 
            this.chkSimRunningTiltPos.AutoSize = true;
            this.chkSimRunningTiltPos.Location = new Point(8, 56);
            this.chkSimRunningTiltPos.Name = "chkSimRunningTiltPos";
            this.chkSimRunningTiltPos.Size = new Size(154, 17);
            this.chkSimRunningTiltPos.TabIndex = 5;
            this.chkSimRunningTiltPos.Text = "simulate running tilt position";
            this.chkSimRunningTiltPos.UseVisualStyleBackColor = true;
            // 
            // cboEncoding
            // 
            this.cboEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboEncoding.FormattingEnabled = true;
            this.cboEncoding.Items.AddRange(new object[] {
            "ISO8859-15",
            "Windows-1250"});
            this.cboEncoding.Location = new Point(8, 128);
            this.cboEncoding.Name = "cboEncoding";
            this.cboEncoding.Size = new Size(112, 21);
            this.cboEncoding.TabIndex = 16;
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Location = new Point(128, 128);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new Size(69, 13);
            this.lblEncoding.TabIndex = 17;
            this.lblEncoding.Text = "character set";
            // 
            // FtDevice_IpekDE08
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "FtDevice_IpekDE08";
            this.Load += new EventHandler(this.FtDevice_IpekDE08_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabInternalSettings.ResumeLayout(false);
            this.tabInternalSettings.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
