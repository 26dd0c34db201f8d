/*
 * Edits the settings of one device across two tabs. Three check boxes and three combo boxes sit on
 * the offline tab; two internal check boxes sit on the other tab. GetSettings passes each control
 * to the base helpers LoadCheckbox or LoadCombobox and builds a list of exchange configuration
 * entries from them. LoadSettings calls GetSettings when the form loads and discards that list.
 * SaveSettings sends each control's value through SaveASetting, which stores it under the device's
 * internal name. The encoding index is first turned into a code page, and the two internal
 * settings are handled only when m_EnableInternalSettings is set.
 */
using System.Windows.Forms;
using TORLATIX.Core;
using global::ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevFt
{
    internal class FtDevice_WCVirtualOSD : FtDevice_Base
	{
        private System.ComponentModel.IContainer components;
        private CheckBox chkHasLateralDistance;
        private CheckBox chkUseInSVCMode;
        private CheckBox chkHasAlternateScreenRes;
        private CheckBox chkDistanceHiRes;
        private Label lblDistanceUnit;
        private ComboBox cboDistanceUnit;
        private Label label1;
        private ComboBox cboPanTiltMode;
        private Label lblEncoding;
        private ComboBox cboEncoding;
        private CheckBox chkHas3D;

        public FtDevice_WCVirtualOSD(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
		{
			InitializeComponent();

			// All four flags are set, unlike pages that expose only internal settings.
			m_HasOfflineSettings = true;
			m_HasOtherSettings = true;
			m_HasOnlineSettings = true;
			m_HasInternalSettings = true;
		}

		private void FtDevice_WCVirtualOSD_Load(object sender, System.EventArgs e)
		{
			LoadSettings();
		}

		/// <summary>
		/// Einstellungen des Gerätes laden
		/// </summary>
		private void LoadSettings()
		{
			// Reuses GetSettings so loading and the exported list go through the same helper
			// calls; the returned list is not kept.
			GetSettings();
		}

		/// <summary>
		/// Settings store
		/// </summary>
		/// <returns>saved successfully</returns>
		public override bool SaveSettings()
		{
			SaveASetting(Settings.DevSettings.HasLatDistanceDef1, chkHasLateralDistance.Checked, 0);
			SaveASetting(Settings.DevSettings.SVCMode, chkUseInSVCMode.Checked, 0);
			SaveASetting(Settings.DevSettings.HasAlternateScreesRes, chkHasAlternateScreenRes.Checked, 0);
			// Only the encoding index is translated: SaveASetting maps it to a code page. The
			// distance unit and pan tilt mode indexes are stored as they are, which works because
			// GetSettings pairs their items with the values 0, 1 and 2, so index equals value.
			SaveASetting(Settings.DevSettings.EncodingCodePage, cboEncoding.SelectedIndex, 0);
			SaveASetting(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit.SelectedIndex, 0);
			SaveASetting(Settings.DevSettings.PanTiltMode , cboPanTiltMode.SelectedIndex, 0);

            // Uses the same guard as GetSettings, so the two internal settings are written only
            // when they were also loaded.
            if (m_EnableInternalSettings)
            {
                SaveASetting(Settings.DevSettings.DistanceHiRes, chkDistanceHiRes.Checked, 0);
                SaveASetting(Settings.DevSettings.Has3D, chkHas3D.Checked, 0);
            }
			return true;
		}

		/// <summary>
		/// Gerätekonfiguration laden
		/// </summary>
		public override System.Collections.Generic.List<ValvaRiaCOMM.XchgDeviceConfiguration> GetSettings()
		{
			ValvaRiaCOMM.XchgDataTypeBool boolValue;
			ValvaRiaCOMM.XchgDataTypeList listValue;
			var lstConfig = new System.Collections.Generic.List<ValvaRiaCOMM.XchgDeviceConfiguration>();
			// par1 and par2 stay 0 for every entry, matching the parameter 0 used by SaveSettings.
			int par1 = 0;
			int par2 = 0;

			// Each offline entry follows one pattern: the helper returns the id that goes into the
			// entry, the page is Offline, and the caption is the control's or label's text.
			Settings.DevSettings cfgId = LoadCheckbox(Settings.DevSettings.HasLatDistanceDef1, chkHasLateralDistance, null, par1, out boolValue);
			lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)cfgId, par1, boolValue, null, chkHasLateralDistance.Text, -1, par2));

			cfgId = LoadCheckbox(Settings.DevSettings.SVCMode, chkUseInSVCMode, null, par1, out boolValue);
			lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)cfgId, par1, boolValue, null, chkUseInSVCMode.Text, -1, par2));

			cfgId = LoadCheckbox(Settings.DevSettings.HasAlternateScreesRes, chkHasAlternateScreenRes, null, par1, out boolValue);
			lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)cfgId, par1, boolValue, null, chkHasAlternateScreenRes.Text, -1, par2));

			// The display list and value list pair by position, so "Ansi" stands for 0 and
			// "Unicode" for 1200, the same mapping SaveASetting applies on save.
			cfgId = LoadCombobox(Settings.DevSettings.EncodingCodePage, cboEncoding, lblEncoding, null, new System.Collections.Generic.List<string>() { "Ansi", "Unicode" }, new System.Collections.Generic.List<int>() { 0, 1200 }, par1, par2, out listValue);
			lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tList, (int)cfgId, par1, listValue, null, lblEncoding.Text, -1, par2));

			cfgId = LoadCombobox(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit, lblDistanceUnit, null, new System.Collections.Generic.List<string>() { "----", "m", "ft" }, new System.Collections.Generic.List<int>() { 0, 1, 2 }, par1, par2, out listValue);
			lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tList, (int)cfgId, par1, listValue, null, lblDistanceUnit.Text, -1, par2));

            // Unlike the other combo boxes, this call passes an explicit caption for the generic
            // label1.
            cfgId = LoadCombobox(Settings.DevSettings.PanTiltMode, cboPanTiltMode, label1, "pan tilt mode", new System.Collections.Generic.List<string>() { "legacy", "pan/rotate", "tilt/rotate" }, new System.Collections.Generic.List<int>() { 0, 1, 2 }, par1, par2, out listValue);
			lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tList, (int)cfgId, par1, listValue, null, label1.Text, -1, par2));

            if (m_EnableInternalSettings)
            {
                // Here the id is assigned directly and the helper's return value is ignored; these
                // entries go on the Other page, where the designer places both check boxes.
                cfgId = Settings.DevSettings.DistanceHiRes;
                LoadCheckbox(cfgId, chkDistanceHiRes, "Hight resolution distances", par1, out boolValue);
                lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Other, ValvaRiaCOMM.CfgDataTypes.tBool, (int)cfgId, par1, boolValue, null, chkDistanceHiRes.Text, -1, par2));

                cfgId = Settings.DevSettings.Has3D;
                LoadCheckbox(cfgId, chkHas3D, "has 3D", par1, out boolValue);
                lstConfig.Add(new ValvaRiaCOMM.XchgDeviceConfiguration(ValvaRiaCOMM.CfgDataPages.Other, ValvaRiaCOMM.CfgDataTypes.tBool, (int)cfgId, par1, boolValue, null, chkHas3D.Text, -1, par2));
            }
			return lstConfig;
		}

		/// <summary>
		/// Konfigurationseinstellungen sichern
		/// </summary>
		public override global::ValvaRia.VideoInterfaces.ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
		{
			// Every id that SaveSettings sends is listed here.
			switch (CfgId)
			{
				case Settings.DevSettings.HasLatDistanceDef1:
                case Settings.DevSettings.SVCMode:
                case Settings.DevSettings.HasAlternateScreesRes:
                case Settings.DevSettings.PanTiltMode:
                case Settings.DevSettings.Has3D:
                case Settings.DevSettings.DevDistanceUnit:
                    case Settings.DevSettings.DistanceHiRes:
					// Plain settings are stored unchanged, with the caller's Par1.
					Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
					break;
				case Settings.DevSettings.EncodingCodePage:
					int enc;
					// value must be a boxed int, or the cast throws. Index 0 gives 0. Any other
					// index, including -1 for no selection, gives 1200; for example, index 1 gives
					// 1200.
					switch ((int)value)
					{
						case 0:		// ANSI
							enc = 0;
							break;
						default:	// Unicode
							enc = 1200;
							break;
					}
					// Unlike the other branch, the parameter is fixed at 0 rather than Par1.
					Settings.SetDeviceSetting(CfgId, enc, m_dte.InternalName, 0);
					break;
				default:
					// An id this device does not handle is logged as a warning and rejected.
					// SaveSettings ignores these return codes and still returns true.
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.ValvaRiaDLL_Proxy, m_dte.InternalName, "SaveASetting", string.Format("Device deos not have setting {0}", CfgId));
					return ReturnCodes.ccInvalidParameter;
			}
			return ReturnCodes.ccOK;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkHasLateralDistance = new System.Windows.Forms.CheckBox();
            this.chkUseInSVCMode = new System.Windows.Forms.CheckBox();
            this.chkHasAlternateScreenRes = new System.Windows.Forms.CheckBox();
            this.chkDistanceHiRes = new System.Windows.Forms.CheckBox();
            this.cboDistanceUnit = new System.Windows.Forms.ComboBox();
            this.lblDistanceUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboPanTiltMode = new System.Windows.Forms.ComboBox();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.cboEncoding = new System.Windows.Forms.ComboBox();
            this.chkHas3D = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabOtherSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.lblEncoding);
            this.tabOfflineSettings.Controls.Add(this.cboEncoding);
            this.tabOfflineSettings.Controls.Add(this.label1);
            this.tabOfflineSettings.Controls.Add(this.cboPanTiltMode);
            this.tabOfflineSettings.Controls.Add(this.lblDistanceUnit);
            this.tabOfflineSettings.Controls.Add(this.cboDistanceUnit);
            this.tabOfflineSettings.Controls.Add(this.chkHasAlternateScreenRes);
            this.tabOfflineSettings.Controls.Add(this.chkUseInSVCMode);
            this.tabOfflineSettings.Controls.Add(this.chkHasLateralDistance);
            // 
            // tabOnlineSettings
            // 
            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Controls.Add(this.chkHas3D);
            this.tabOtherSettings.Controls.Add(this.chkDistanceHiRes);
            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // chkHasLateralDistance
            // 
            this.chkHasLateralDistance.AutoSize = true;
            this.chkHasLateralDistance.Location = new System.Drawing.Point(8, 8);
            this.chkHasLateralDistance.Name = "chkHasLateralDistance";
            this.chkHasLateralDistance.Size = new System.Drawing.Size(117, 17);
            this.chkHasLateralDistance.TabIndex = 0;
            this.chkHasLateralDistance.Text = "has lateral distance";
            this.chkHasLateralDistance.UseVisualStyleBackColor = true;
            // 
            // chkUseInSVCMode
            // 
            this.chkUseInSVCMode.AutoSize = true;
            this.chkUseInSVCMode.Location = new System.Drawing.Point(8, 24);
            this.chkUseInSVCMode.Name = "chkUseInSVCMode";
            this.chkUseInSVCMode.Size = new System.Drawing.Size(107, 17);
            this.chkUseInSVCMode.TabIndex = 1;
            this.chkUseInSVCMode.Text = "use in SVC mode";
            this.chkUseInSVCMode.UseVisualStyleBackColor = true;
            // 
            // chkHasAlternateScreenRes
            // 
            this.chkHasAlternateScreenRes.AutoSize = true;
            this.chkHasAlternateScreenRes.Location = new System.Drawing.Point(8, 40);
            this.chkHasAlternateScreenRes.Name = "chkHasAlternateScreenRes";
            this.chkHasAlternateScreenRes.Size = new System.Drawing.Size(170, 17);
            this.chkHasAlternateScreenRes.TabIndex = 2;
            this.chkHasAlternateScreenRes.Text = "has alternate screen resolution";
            this.chkHasAlternateScreenRes.UseVisualStyleBackColor = true;
            // 
            // chkDistanceHiRes
            // 
            this.chkDistanceHiRes.AutoSize = true;
            this.chkDistanceHiRes.Location = new System.Drawing.Point(8, 8);
            this.chkDistanceHiRes.Name = "chkDistanceHiRes";
            this.chkDistanceHiRes.Size = new System.Drawing.Size(147, 17);
            this.chkDistanceHiRes.TabIndex = 4;
            this.chkDistanceHiRes.Text = "Hight resolution distances";
            this.chkDistanceHiRes.UseVisualStyleBackColor = true;
            // 
            // cboDistanceUnit
            // 
            this.cboDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDistanceUnit.FormattingEnabled = true;
            this.cboDistanceUnit.Items.AddRange(new object[] {
            "----",
            "m",
            "ft"});
            this.cboDistanceUnit.Location = new System.Drawing.Point(8, 84);
            this.cboDistanceUnit.Name = "cboDistanceUnit";
            this.cboDistanceUnit.Size = new System.Drawing.Size(80, 21);
            this.cboDistanceUnit.TabIndex = 3;
            // 
            // lblDistanceUnit
            // 
            this.lblDistanceUnit.AutoSize = true;
            this.lblDistanceUnit.Location = new System.Drawing.Point(88, 88);
            this.lblDistanceUnit.Name = "lblDistanceUnit";
            this.lblDistanceUnit.Size = new System.Drawing.Size(67, 13);
            this.lblDistanceUnit.TabIndex = 4;
            this.lblDistanceUnit.Text = "distance unit";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(88, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "pan tilt mode";
            // 
            // cboPanTiltMode
            // 
            this.cboPanTiltMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPanTiltMode.FormattingEnabled = true;
            this.cboPanTiltMode.Items.AddRange(new object[] {
            "legacy",
            "pan/rotate",
            "tilt/rotate"});
            this.cboPanTiltMode.Location = new System.Drawing.Point(8, 116);
            this.cboPanTiltMode.Name = "cboPanTiltMode";
            this.cboPanTiltMode.Size = new System.Drawing.Size(80, 21);
            this.cboPanTiltMode.TabIndex = 6;
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Location = new System.Drawing.Point(88, 152);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(69, 13);
            this.lblEncoding.TabIndex = 21;
            this.lblEncoding.Text = "character set";
            // 
            // cboEncoding
            // 
            this.cboEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEncoding.FormattingEnabled = true;
            this.cboEncoding.Items.AddRange(new object[] {
            "Ansi",
            "Unicode"});
            this.cboEncoding.Location = new System.Drawing.Point(8, 152);
            this.cboEncoding.Name = "cboEncoding";
            this.cboEncoding.Size = new System.Drawing.Size(80, 21);
            this.cboEncoding.TabIndex = 20;
            // 
            // chkHas3D
            // 
            this.chkHas3D.AutoSize = true;
            this.chkHas3D.Location = new System.Drawing.Point(8, 24);
            this.chkHas3D.Name = "chkHas3D";
            this.chkHas3D.Size = new System.Drawing.Size(60, 17);
            this.chkHas3D.TabIndex = 5;
            this.chkHas3D.Text = "has 3D";
            this.chkHas3D.UseVisualStyleBackColor = true;
            // 
            // FtDevice_WCVirtualOSD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_WCVirtualOSD";
            this.Load += new System.EventHandler(this.FtDevice_WCVirtualOSD_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabOtherSettings.ResumeLayout(false);
            this.tabOtherSettings.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
