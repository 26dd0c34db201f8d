/*
 * A settings page for one device type. It shows fourteen on/off options and a license-code text
 * box, reads their current values from the device settings store when the page loads, and writes
 * them back when SaveSettings is called. InitializeComponent creates the controls and places them
 * on the "offline" and "other" tabs, which are inherited from FtDevice_Base. It also wires the
 * Load event to FtDevice_SperingUCDE_Load, which calls LoadSettings. LoadSettings and SaveSettings
 * use the same setting keys, the entry's InternalName and index 0, so each value saved is the one
 * read back on the next load.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.DevFt
{
    /// <summary>
    /// Uses FtDevice_Base's tab pages and tab control, and m_dte, which provides the InternalName
    /// that keys every setting read and written here.
    /// </summary>
    internal class FtDevice_SperingUCDE : FtDevice_Base
    {
        /// <summary>
        /// Checked for null and disposed in Dispose; InitializeComponent here does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkHasInclinationL;
        private System.Windows.Forms.CheckBox chkInclinationUnitIsDegree;
        private System.Windows.Forms.CheckBox chkUseInclinationDigital;
        private System.Windows.Forms.CheckBox chkHasDistLateral;
        private System.Windows.Forms.CheckBox chkHasInclinationT;
        private System.Windows.Forms.CheckBox chkHasPan;
        private System.Windows.Forms.CheckBox chkHasTilt;
        private System.Windows.Forms.CheckBox chkHasPressure;
        private System.Windows.Forms.CheckBox chkHasVideoCounter;
        private System.Windows.Forms.CheckBox chkHasPhotoCounter;
        private System.Windows.Forms.CheckBox chkHasLogo;
        private System.Windows.Forms.CheckBox chkExtendedOSDObjectControl;
        /// <summary>
        /// Holds the license code as free text. SaveSettings stores the Text exactly as typed.
        /// </summary>
        private System.Windows.Forms.TextBox tbxLicenseCode;
        private System.Windows.Forms.Label lblLicenseCode;
        private System.Windows.Forms.CheckBox chkHasTemperature;

        /// <summary>
        /// InitializeComponent runs first because it adds controls to the base class's tab pages.
        /// The four flags then match that layout: controls exist only on the offline and other
        /// tabs.
        /// </summary>
        public FtDevice_SperingUCDE(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            this.InitializeComponent();
            m_HasOfflineSettings = true;
            m_HasOtherSettings = true;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent. Values are therefore read when the page is first
        /// loaded rather than in the constructor.
        /// </summary>
        private void FtDevice_SperingUCDE_Load(object sender, EventArgs e)
        {
            this.LoadSettings();
        }

        /// <summary>
        /// loads the deivce No. 1 settings
        /// </summary>
        private void LoadSettings()
        {
            // Replaces the designer's fixed captions with translated names looked up by the same
            // setting keys the values use. The designer captions are visible only until Load.
            this.chkHasInclinationL.Text      = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasInclinationLDef0);
            this.chkInclinationUnitIsDegree.Text  = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.InclinationUnitIsDegreeDef0);
            this.chkUseInclinationDigital.Text   = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.InclinationDigitalDef0);
            this.chkHasDistLateral.Text       = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasLatDistanceDef0);
            this.chkHasInclinationT.Text      = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasInclinationTDef0);
            this.chkHasTemperature.Text       = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasTemperatureDef0);
            this.chkHasPan.Text               = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasPanDef0);
            this.chkHasTilt.Text              = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasTiltDef0);
            this.chkHasPressure.Text          = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasPressureDef0);
            this.chkHasVideoCounter.Text      = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasVideoCounterDef0);
            this.chkHasPhotoCounter.Text      = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasPhotoCounterDef0);
            this.chkHasLogo.Text              = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasLogoDef0);
            this.chkExtendedOSDObjectControl.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.ExtendedOSDObjectControl);
            this.lblLicenseCode.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.LicenseCode);
   
            // Every read uses the entry's InternalName and index 0, matching the writes in
            // SaveSettings so that values round-trip.
            this.chkHasInclinationL.Checked     = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationLDef0, m_dte.InternalName, 0);
            this.chkInclinationUnitIsDegree.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationUnitIsDegreeDef0, m_dte.InternalName, 0);
            this.chkUseInclinationDigital.Checked  = Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationDigitalDef0, m_dte.InternalName, 0);
            this.chkHasDistLateral.Checked      = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0, m_dte.InternalName, 0);
            this.chkHasInclinationT.Checked     = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationTDef0, m_dte.InternalName, 0);
            this.chkHasTemperature.Checked      = Settings.GetDeviceSettingBool(Settings.DevSettings.HasTemperatureDef0, m_dte.InternalName, 0);
            this.chkHasPan.Checked              = Settings.GetDeviceSettingBool(Settings.DevSettings.HasPanDef0, m_dte.InternalName, 0);
            this.chkHasTilt.Checked             = Settings.GetDeviceSettingBool(Settings.DevSettings.HasTiltDef0, m_dte.InternalName, 0);
            this.chkHasPressure.Checked         = Settings.GetDeviceSettingBool(Settings.DevSettings.HasPressureDef0, m_dte.InternalName, 0);
            this.chkHasVideoCounter.Checked     = Settings.GetDeviceSettingBool(Settings.DevSettings.HasVideoCounterDef0, m_dte.InternalName, 0);
            this.chkHasPhotoCounter.Checked     = Settings.GetDeviceSettingBool(Settings.DevSettings.HasPhotoCounterDef0, m_dte.InternalName, 0);
            this.chkHasLogo.Checked             = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLogoDef0, m_dte.InternalName, 0);
            this.chkExtendedOSDObjectControl.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.ExtendedOSDObjectControl, m_dte.InternalName, 0);
            // GetDeviceSetting is not the Bool variant. Its result is converted with ToString
            // before being put in the text box.
            this.tbxLicenseCode.Text            = Settings.GetDeviceSetting(Settings.DevSettings.LicenseCode, m_dte.InternalName, 0).ToString();
        }

        /// <summary>
        /// save the settings
        /// </summary>
        /// <returns>true if sucessfull</returns>
        public override bool SaveSettings()
        {
            // Writes each control back under the same key and index it was loaded from. Saving
            // without loading first would store the designer defaults (unchecked, empty text).
            Settings.SetDeviceSetting(Settings.DevSettings.HasInclinationLDef0, this.chkHasInclinationL.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.InclinationUnitIsDegreeDef0, this.chkInclinationUnitIsDegree.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.InclinationDigitalDef0, this.chkUseInclinationDigital.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasLatDistanceDef0, this.chkHasDistLateral.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasInclinationTDef0, this.chkHasInclinationT.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasTemperatureDef0, this.chkHasTemperature.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasPanDef0, this.chkHasPan.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasTiltDef0, this.chkHasTilt.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasPressureDef0, this.chkHasPressure.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasVideoCounterDef0, this.chkHasVideoCounter.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasPhotoCounterDef0, this.chkHasPhotoCounter.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasLogoDef0, this.chkHasLogo.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.ExtendedOSDObjectControl, this.chkExtendedOSDObjectControl.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.LicenseCode, this.tbxLicenseCode.Text, m_dte.InternalName, 0);

            // No step here reports failure, so this method always returns true.
            return true;
        }

        /// <summary>
        /// Disposes components only on an explicit dispose. The base class then disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. The offline checkboxes sit at x=8 on a 16-pixel pitch: lateral distance
        /// at y=8, inclination (L) 24, inclination (T) 40, unit 56, digital 72, then pan at 96
        /// through logo at 192. The license label sits at y=32 and its text box at y=48 on the
        /// other tab. Layout on the inherited tabs is suspended while controls are added and
        /// resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkHasInclinationL = new System.Windows.Forms.CheckBox();
            this.chkInclinationUnitIsDegree = new System.Windows.Forms.CheckBox();
            this.chkUseInclinationDigital = new System.Windows.Forms.CheckBox();
            this.chkHasDistLateral = new System.Windows.Forms.CheckBox();
            this.chkHasInclinationT = new System.Windows.Forms.CheckBox();
            this.chkHasPan = new System.Windows.Forms.CheckBox();
            this.chkHasTilt = new System.Windows.Forms.CheckBox();
            this.chkHasPressure = new System.Windows.Forms.CheckBox();
            this.chkHasVideoCounter = new System.Windows.Forms.CheckBox();
            this.chkHasPhotoCounter = new System.Windows.Forms.CheckBox();
            this.chkHasLogo = new System.Windows.Forms.CheckBox();
            this.chkExtendedOSDObjectControl = new System.Windows.Forms.CheckBox();
            this.tbxLicenseCode = new System.Windows.Forms.TextBox();
            this.lblLicenseCode = new System.Windows.Forms.Label();
            this.chkHasTemperature = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabOtherSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.chkHasTemperature);
            this.tabOfflineSettings.Controls.Add(this.chkHasLogo);
            this.tabOfflineSettings.Controls.Add(this.chkHasPhotoCounter);
            this.tabOfflineSettings.Controls.Add(this.chkHasVideoCounter);
            this.tabOfflineSettings.Controls.Add(this.chkHasPressure);
            this.tabOfflineSettings.Controls.Add(this.chkHasTilt);
            this.tabOfflineSettings.Controls.Add(this.chkHasPan);
            this.tabOfflineSettings.Controls.Add(this.chkHasInclinationT);
            this.tabOfflineSettings.Controls.Add(this.chkHasDistLateral);
            this.tabOfflineSettings.Controls.Add(this.chkUseInclinationDigital);
            this.tabOfflineSettings.Controls.Add(this.chkInclinationUnitIsDegree);
            this.tabOfflineSettings.Controls.Add(this.chkHasInclinationL);
            // 
            // tabOnlineSettings
            // 
            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Controls.Add(this.tbxLicenseCode);
            this.tabOtherSettings.Controls.Add(this.lblLicenseCode);
            this.tabOtherSettings.Controls.Add(this.chkExtendedOSDObjectControl);
            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // chkHasInclinationL
            // 
            this.chkHasInclinationL.AutoSize = true;
            this.chkHasInclinationL.Location = new System.Drawing.Point(8, 24);
            this.chkHasInclinationL.Name = "chkHasInclinationL";
            this.chkHasInclinationL.Size = new System.Drawing.Size(108, 17);
            this.chkHasInclinationL.TabIndex = 2;
            this.chkHasInclinationL.Text = "has inclination (L)";
            this.chkHasInclinationL.UseVisualStyleBackColor = true;
            // 
            // chkInclinationUnitIsDegree
            // 
            this.chkInclinationUnitIsDegree.AutoSize = true;
            this.chkInclinationUnitIsDegree.Location = new System.Drawing.Point(8, 56);
            this.chkInclinationUnitIsDegree.Name = "chkInclinationUnitIsDegree";
            this.chkInclinationUnitIsDegree.Size = new System.Drawing.Size(139, 17);
            this.chkInclinationUnitIsDegree.TabIndex = 3;
            this.chkInclinationUnitIsDegree.Text = "inclination unit is degree";
            this.chkInclinationUnitIsDegree.UseVisualStyleBackColor = true;
            // 
            // chkUseInclinationDigital
            // 
            this.chkUseInclinationDigital.AutoSize = true;
            this.chkUseInclinationDigital.Location = new System.Drawing.Point(8, 72);
            this.chkUseInclinationDigital.Name = "chkUseInclinationDigital";
            this.chkUseInclinationDigital.Size = new System.Drawing.Size(123, 17);
            this.chkUseInclinationDigital.TabIndex = 4;
            this.chkUseInclinationDigital.Text = "use inclination digital";
            this.chkUseInclinationDigital.UseVisualStyleBackColor = true;
            // 
            // chkHasDistLateral
            // 
            this.chkHasDistLateral.AutoSize = true;
            this.chkHasDistLateral.Location = new System.Drawing.Point(8, 8);
            this.chkHasDistLateral.Name = "chkHasDistLateral";
            this.chkHasDistLateral.Size = new System.Drawing.Size(117, 17);
            this.chkHasDistLateral.TabIndex = 5;
            this.chkHasDistLateral.Text = "has lateral distance";
            this.chkHasDistLateral.UseVisualStyleBackColor = true;
            // 
            // chkHasInclinationT
            // 
            this.chkHasInclinationT.AutoSize = true;
            this.chkHasInclinationT.Location = new System.Drawing.Point(8, 40);
            this.chkHasInclinationT.Name = "chkHasInclinationT";
            this.chkHasInclinationT.Size = new System.Drawing.Size(109, 17);
            this.chkHasInclinationT.TabIndex = 6;
            this.chkHasInclinationT.Text = "has inclination (T)";
            this.chkHasInclinationT.UseVisualStyleBackColor = true;
            // 
            // chkHasPan
            // 
            this.chkHasPan.AutoSize = true;
            this.chkHasPan.Location = new System.Drawing.Point(8, 96);
            this.chkHasPan.Name = "chkHasPan";
            this.chkHasPan.Size = new System.Drawing.Size(64, 17);
            this.chkHasPan.TabIndex = 7;
            this.chkHasPan.Text = "has pan";
            this.chkHasPan.UseVisualStyleBackColor = true;
            // 
            // chkHasTilt
            // 
            this.chkHasTilt.AutoSize = true;
            this.chkHasTilt.Location = new System.Drawing.Point(8, 112);
            this.chkHasTilt.Name = "chkHasTilt";
            this.chkHasTilt.Size = new System.Drawing.Size(56, 17);
            this.chkHasTilt.TabIndex = 8;
            this.chkHasTilt.Text = "has tilt";
            this.chkHasTilt.UseVisualStyleBackColor = true;
            // 
            // chkHasPressure
            // 
            this.chkHasPressure.AutoSize = true;
            this.chkHasPressure.Location = new System.Drawing.Point(8, 128);
            this.chkHasPressure.Name = "chkHasPressure";
            this.chkHasPressure.Size = new System.Drawing.Size(86, 17);
            this.chkHasPressure.TabIndex = 9;
            this.chkHasPressure.Text = "has pressure";
            this.chkHasPressure.UseVisualStyleBackColor = true;
            // 
            // chkHasVideoCounter
            // 
            this.chkHasVideoCounter.AutoSize = true;
            this.chkHasVideoCounter.Location = new System.Drawing.Point(8, 160);
            this.chkHasVideoCounter.Name = "chkHasVideoCounter";
            this.chkHasVideoCounter.Size = new System.Drawing.Size(111, 17);
            this.chkHasVideoCounter.TabIndex = 10;
            this.chkHasVideoCounter.Text = "has video counter";
            this.chkHasVideoCounter.UseVisualStyleBackColor = true;
            // 
            // chkHasPhotoCounter
            // 
            this.chkHasPhotoCounter.AutoSize = true;
            this.chkHasPhotoCounter.Location = new System.Drawing.Point(8, 176);
            this.chkHasPhotoCounter.Name = "chkHasPhotoCounter";
            this.chkHasPhotoCounter.Size = new System.Drawing.Size(112, 17);
            this.chkHasPhotoCounter.TabIndex = 11;
            this.chkHasPhotoCounter.Text = "has photo counter";
            this.chkHasPhotoCounter.UseVisualStyleBackColor = true;
            // 
            // chkHasLogo
            // 
            this.chkHasLogo.AutoSize = true;
            this.chkHasLogo.Location = new System.Drawing.Point(8, 192);
            this.chkHasLogo.Name = "chkHasLogo";
            this.chkHasLogo.Size = new System.Drawing.Size(66, 17);
            this.chkHasLogo.TabIndex = 12;
            this.chkHasLogo.Text = "has logo";
            this.chkHasLogo.UseVisualStyleBackColor = true;
            // 
            // chkExtendedOSDObjectControl
            // 
            this.chkExtendedOSDObjectControl.AutoSize = true;
            this.chkExtendedOSDObjectControl.Location = new System.Drawing.Point(8, 8);
            this.chkExtendedOSDObjectControl.Name = "chkExtendedOSDObjectControl";
            this.chkExtendedOSDObjectControl.Size = new System.Drawing.Size(163, 17);
            this.chkExtendedOSDObjectControl.TabIndex = 14;
            this.chkExtendedOSDObjectControl.Text = "extended OSD object control";
            this.chkExtendedOSDObjectControl.UseVisualStyleBackColor = true;
            // 
            // tbxLicenseCode
            // 
            this.tbxLicenseCode.Location = new System.Drawing.Point(8, 48);
            this.tbxLicenseCode.Name = "tbxLicenseCode";
            this.tbxLicenseCode.Size = new System.Drawing.Size(520, 20);
            this.tbxLicenseCode.TabIndex = 16;
            // 
            // lblLicenseCode
            // 
            this.lblLicenseCode.AutoSize = true;
            this.lblLicenseCode.Location = new System.Drawing.Point(8, 32);
            this.lblLicenseCode.Name = "lblLicenseCode";
            this.lblLicenseCode.Size = new System.Drawing.Size(75, 13);
            this.lblLicenseCode.TabIndex = 15;
            this.lblLicenseCode.Text = "License Code:";
            // 
            // chkHasTemperature
            // 
            this.chkHasTemperature.AutoSize = true;
            this.chkHasTemperature.Location = new System.Drawing.Point(8, 144);
            this.chkHasTemperature.Name = "chkHasTemperature";
            this.chkHasTemperature.Size = new System.Drawing.Size(102, 17);
            this.chkHasTemperature.TabIndex = 13;
            this.chkHasTemperature.Text = "has temperature";
            this.chkHasTemperature.UseVisualStyleBackColor = true;
            // 
            // FtDevice_SperingUCDE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_SperingUCDE";
            this.Load += new System.EventHandler(this.FtDevice_SperingUCDE_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabOtherSettings.ResumeLayout(false);
            this.tabOtherSettings.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
