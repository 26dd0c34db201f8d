/*
 * Builds the EDE7 device's settings page on top of the inherited tab pages, using two kinds of
 * control. Checkboxes on the offline and other tabs are stored per device. GetSettings pairs each
 * checkbox with its setting ID and a captured bool. SaveSettings pushes every checkbox state
 * through SaveASetting into Settings under the device's internal name. Buttons and the language
 * list on the online tab instead send a command to the connected device as soon as they are used,
 * through m_Device.ExecuteFunction, and store nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio.DevFt
{
    /// <summary>
    /// Settings tabs for the EDE7 device
    /// </summary>
    internal class FtDevice_IbakEDE7 : FtDevice_Base
    {
        /// <summary>
        /// Disposed in Dispose only when non-null; InitializeComponent does not assign it.
        /// </summary>
        private IContainer components;
        private CheckBox chkHasTemperature;
        private CheckBox chkUseDigitalInclination;
        private CheckBox chkHasDistanceUnit;
        private CheckBox chkHasLaserMeasurement;
        private Label lblLanguage;
        private ComboBox cboLanguage;
        private Button btnDateDE;
        private Button btnDateEN;
        private Button btnDistanceFeet;
        private Button btnDistanceMeter;
        private Button btnInputSVideo;
        private Button btnInputComposite;
        private Button btnNormPAL;
        private Button btnNormNTSC;
        private CheckBox chkDistanceWith2DecimalPlaces;
        private CheckBox chkEnableLoggingBK;
        private CheckBox chkEnableLogging;
        private CheckBox chkHasDeviceId;

        public FtDevice_IbakEDE7(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            // Declares which pages this device offers: offline, other and online. The internal
            // page is turned off even when showInternalSettings is passed as true.
            m_HasOfflineSettings = true;
            m_HasOtherSettings = true;
            m_HasOnlineSettings = true;
            m_HasInternalSettings = false;
        }

        private void FtDevice_IbakEDE7_Load(object sender, EventArgs e)
        {
            // Runs on the Load event, after the constructor has built the controls, so every
            // checkbox exists when the settings are read.
            LoadSettings();
        }

        #region Online settings

        private void btnNormNTSC_Click(object sender, EventArgs e)
        {
            // Online commands act on the device at once and are not stored; the first argument
            // selects the option, 0 for NTSC here and 1 for PAL in the next handler.
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_Menu, 0, 0, 0, null);
        }

        private void btnNormPAL_Click(object sender, EventArgs e)
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_Menu, 1, 0, 0, null);
        }

        private void btnInputComposite_Click(object sender, EventArgs e)
        {
            // Input select: 0 picks Composite, 1 picks S-Video.
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_InputSelect, 0, 0, 0, null);
        }

        private void btnInputSVideo_Click(object sender, EventArgs e)
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_InputSelect, 1, 0, 0, null);
        }

        private void btnDistanceFeet_Click(object sender, EventArgs e)
        {
            // The distance-unit command takes 2 for feet and 1 for meters as its first argument,
            // with 1 as the second argument in both cases.
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_DistanceUnit, 2, 1, 0, null);
        }

        private void btnDistanceMeter_Click(object sender, EventArgs e)
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_DistanceUnit, 1, 1, 0, null);
        }

        private void btnDateEN_Click(object sender, EventArgs e)
        {
            // Date format: 0 sends the MM.DD.YY choice, 1 sends DD.MM.YY.
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_DateFormat, 0, 0, 0, null);
        }

        private void btnDateDE_Click(object sender, EventArgs e)
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_DateFormat, 1, 0, 0, null);
        }

        private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list index is shifted by one, so GB at index 0 sends 1 and GR at index 12 sends
            // 13. The item order in InitializeComponent therefore fixes the value each language
            // sends.
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.EDE_CharSet, cboLanguage.SelectedIndex + 1, 0, 0, null);
        }

        #endregion

        private void LoadSettings()
        {
            // The returned list is discarded; only what LoadCheckbox does to each control matters
            // here.
            GetSettings();
        }

        /// <summary>
        /// Returns one entry per stored checkbox: six on the Offline page and the two logging flags
        /// on the Internal page. Each entry carries the ID returned by LoadCheckbox, the bool it
        /// wrote to val1, and the checkbox caption as display text. The same eight IDs appear in
        /// SaveSettings and SaveASetting, so a new checkbox needs an entry in all three.
        /// </summary>
        public override List<XchgDeviceConfiguration> GetSettings()
        {
            List<XchgDeviceConfiguration> list = new List<XchgDeviceConfiguration>();

            Settings.DevSettings CfgId;
            XchgDataTypeBool val1;

            CfgId = LoadCheckbox(Settings.DevSettings.InclinationDigitalDef0, chkUseDigitalInclination, null, 0, out val1);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkUseDigitalInclination.Text));

            CfgId = LoadCheckbox(Settings.DevSettings.HasTemperatureDef0, chkHasTemperature, null, 0, out val1);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkHasTemperature.Text));

            CfgId = LoadCheckbox(Settings.DevSettings.HasDistanceUnit, chkHasDistanceUnit, null, 0, out val1);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkHasDistanceUnit.Text));

            CfgId = LoadCheckbox(Settings.DevSettings.HasDeviceId, chkHasDeviceId, null, 0, out val1);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkHasDeviceId.Text));

            CfgId = LoadCheckbox(Settings.DevSettings.HasLaserMeasurement, chkHasLaserMeasurement, null, 0, out val1);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkHasLaserMeasurement.Text));

            CfgId = LoadCheckbox(Settings.DevSettings.HasTwoDecimalPlacesInDistance, chkDistanceWith2DecimalPlaces, null, 0, out val1);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkDistanceWith2DecimalPlaces.Text));

            CfgId = LoadCheckbox(Settings.DevSettings.EnableLogging, chkEnableLogging, null, 0, out val1);
            // The logging flags are reported under the Internal page, although their checkboxes
            // sit on the other-settings tab.
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkEnableLogging.Text));

            CfgId = LoadCheckbox(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK, null, 0, out val1);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)CfgId, 0, val1, null, chkEnableLoggingBK.Text));

            return list;
        }

        public override bool SaveSettings()
        {
            // Return codes are not checked and the method returns true regardless; every ID passed
            // here is in SaveASetting's accepted list.
            SaveASetting(Settings.DevSettings.InclinationDigitalDef0, chkUseDigitalInclination.Checked, 0);
            SaveASetting(Settings.DevSettings.HasTemperatureDef0, chkHasTemperature.Checked, 0);
            SaveASetting(Settings.DevSettings.HasDistanceUnit, chkHasDistanceUnit.Checked, 0);
            SaveASetting(Settings.DevSettings.HasDeviceId, chkHasDeviceId.Checked, 0);
            SaveASetting(Settings.DevSettings.HasLaserMeasurement, chkHasLaserMeasurement.Checked, 0);
            SaveASetting(Settings.DevSettings.HasTwoDecimalPlacesInDistance, chkDistanceWith2DecimalPlaces.Checked, 0);
            SaveASetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, 0);
            SaveASetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, 0);

            return true;
        }

        /// <summary>
        /// Accepts only the eight settings this page shows and writes value and Par1 into Settings
        /// under the device's internal name. Any other ID is logged as an error and returns
        /// SettingUnknown without writing anything.
        /// </summary>
        public override global::ValvaRia.VideoInterfaces.ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
        {
            switch (CfgId)
            {
                case Settings.DevSettings.HasTemperatureDef0:
                case Settings.DevSettings.InclinationDigitalDef0:
                case Settings.DevSettings.HasDistanceUnit:
                case Settings.DevSettings.HasLaserMeasurement:
                case Settings.DevSettings.HasTwoDecimalPlacesInDistance:
                case Settings.DevSettings.HasDeviceId:
                case Settings.DevSettings.EnableLogging:
                case Settings.DevSettings.EnableLoggingBK:
                    Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.NoError;
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ErMe, clsCore.enmClassTypes.IbakEDE7V2, m_dte.InternalName, "SaveASetting",
                        string.Format("Device does not have setting {0}", CfgId));
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.SettingUnknown;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and adds them to the inherited tab pages while layout is suspended.
        /// Only the online buttons and the language list get event handlers, so checkbox changes
        /// reach Settings only when SaveSettings runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUseDigitalInclination = new CheckBox();
            this.chkHasTemperature = new CheckBox();
            this.chkHasDistanceUnit = new CheckBox();
            this.chkHasLaserMeasurement = new CheckBox();
            this.btnNormNTSC = new Button();
            this.btnNormPAL = new Button();
            this.btnInputComposite = new Button();
            this.btnInputSVideo = new Button();
            this.btnDistanceMeter = new Button();
            this.btnDistanceFeet = new Button();
            this.btnDateEN = new Button();
            this.btnDateDE = new Button();
            this.cboLanguage = new ComboBox();
            this.lblLanguage = new Label();
            this.chkDistanceWith2DecimalPlaces = new CheckBox();
            this.chkEnableLoggingBK = new CheckBox();
            this.chkEnableLogging = new CheckBox();
            this.chkHasDeviceId = new CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabOnlineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabOtherSettings.SuspendLayout();
            this.SuspendLayout();
            //
            // tabOfflineSettings
            //
            this.tabOfflineSettings.Controls.Add(this.chkHasDeviceId);
            this.tabOfflineSettings.Controls.Add(this.chkDistanceWith2DecimalPlaces);
            this.tabOfflineSettings.Controls.Add(this.chkHasLaserMeasurement);
            this.tabOfflineSettings.Controls.Add(this.chkHasDistanceUnit);
            this.tabOfflineSettings.Controls.Add(this.chkHasTemperature);
            this.tabOfflineSettings.Controls.Add(this.chkUseDigitalInclination);
            //
            // tabOnlineSettings
            //
            this.tabOnlineSettings.Controls.Add(this.lblLanguage);
            this.tabOnlineSettings.Controls.Add(this.cboLanguage);
            this.tabOnlineSettings.Controls.Add(this.btnDateDE);
            this.tabOnlineSettings.Controls.Add(this.btnDateEN);
            this.tabOnlineSettings.Controls.Add(this.btnDistanceFeet);
            this.tabOnlineSettings.Controls.Add(this.btnDistanceMeter);
            this.tabOnlineSettings.Controls.Add(this.btnInputSVideo);
            this.tabOnlineSettings.Controls.Add(this.btnInputComposite);
            this.tabOnlineSettings.Controls.Add(this.btnNormPAL);
            this.tabOnlineSettings.Controls.Add(this.btnNormNTSC);
            this.tabOnlineSettings.Size = new Size(564, 303);
            //
            // tabOtherSettings
            //
            this.tabOtherSettings.Controls.Add(this.chkEnableLoggingBK);
            this.tabOtherSettings.Controls.Add(this.chkEnableLogging);
            this.tabOtherSettings.Size = new Size(564, 303);
            //
            // tabInternalSettings
            //
            this.tabInternalSettings.Size = new Size(564, 303);
            //
            // chkUseDigitalInclination
            //
            this.chkUseDigitalInclination.AutoSize = true;
            this.chkUseDigitalInclination.BackColor = Color.Transparent;
            this.chkUseDigitalInclination.Location = new Point(8, 8);
            this.chkUseDigitalInclination.Name = "chkUseDigitalInclination";
            this.chkUseDigitalInclination.Size = new Size(123, 17);
            this.chkUseDigitalInclination.TabIndex = 9;
            this.chkUseDigitalInclination.Text = "use digital inclination";
            this.chkUseDigitalInclination.UseVisualStyleBackColor = false;
            //
            // chkHasTemperature
            //
            this.chkHasTemperature.AutoSize = true;
            this.chkHasTemperature.BackColor = Color.Transparent;
            this.chkHasTemperature.Location = new Point(8, 24);
            this.chkHasTemperature.Name = "chkHasTemperature";
            this.chkHasTemperature.Size = new Size(102, 17);
            this.chkHasTemperature.TabIndex = 10;
            this.chkHasTemperature.Text = "has temperature";
            this.chkHasTemperature.UseVisualStyleBackColor = false;
            //
            // chkHasDistanceUnit
            //
            this.chkHasDistanceUnit.AutoSize = true;
            this.chkHasDistanceUnit.BackColor = Color.Transparent;
            this.chkHasDistanceUnit.Location = new Point(8, 40);
            this.chkHasDistanceUnit.Name = "chkHasDistanceUnit";
            this.chkHasDistanceUnit.Size = new Size(106, 17);
            this.chkHasDistanceUnit.TabIndex = 11;
            this.chkHasDistanceUnit.Text = "has distance unit";
            this.chkHasDistanceUnit.UseVisualStyleBackColor = false;
            //
            // chkHasLaserMeasurement
            //
            this.chkHasLaserMeasurement.AutoSize = true;
            this.chkHasLaserMeasurement.BackColor = Color.Transparent;
            this.chkHasLaserMeasurement.Location = new Point(8, 72);
            this.chkHasLaserMeasurement.Name = "chkHasLaserMeasurement";
            this.chkHasLaserMeasurement.Size = new Size(134, 17);
            this.chkHasLaserMeasurement.TabIndex = 12;
            this.chkHasLaserMeasurement.Text = "has laser measurement";
            this.chkHasLaserMeasurement.UseVisualStyleBackColor = false;
            //
            // btnNormNTSC
            //
            this.btnNormNTSC.Location = new Point(8, 8);
            this.btnNormNTSC.Name = "btnNormNTSC";
            this.btnNormNTSC.Size = new Size(72, 32);
            this.btnNormNTSC.TabIndex = 1;
            this.btnNormNTSC.Text = "NTSC";
            this.btnNormNTSC.UseVisualStyleBackColor = true;
            this.btnNormNTSC.Click += new EventHandler(this.btnNormNTSC_Click);
            //
            // btnNormPAL
            //
            this.btnNormPAL.Location = new Point(80, 8);
            this.btnNormPAL.Name = "btnNormPAL";
            this.btnNormPAL.Size = new Size(72, 32);
            this.btnNormPAL.TabIndex = 2;
            this.btnNormPAL.Text = "PAL";
            this.btnNormPAL.UseVisualStyleBackColor = true;
            this.btnNormPAL.Click += new EventHandler(this.btnNormPAL_Click);
            //
            // btnInputComposite
            //
            this.btnInputComposite.Location = new Point(8, 48);
            this.btnInputComposite.Name = "btnInputComposite";
            this.btnInputComposite.Size = new Size(72, 32);
            this.btnInputComposite.TabIndex = 3;
            this.btnInputComposite.Text = "Composite";
            this.btnInputComposite.UseVisualStyleBackColor = true;
            this.btnInputComposite.Click += new EventHandler(this.btnInputComposite_Click);
            //
            // btnInputSVideo
            //
            this.btnInputSVideo.Location = new Point(80, 48);
            this.btnInputSVideo.Name = "btnInputSVideo";
            this.btnInputSVideo.Size = new Size(72, 32);
            this.btnInputSVideo.TabIndex = 4;
            this.btnInputSVideo.Text = "S-Video";
            this.btnInputSVideo.UseVisualStyleBackColor = true;
            this.btnInputSVideo.Click += new EventHandler(this.btnInputSVideo_Click);
            //
            // btnDistanceMeter
            //
            this.btnDistanceMeter.Location = new Point(80, 88);
            this.btnDistanceMeter.Name = "btnDistanceMeter";
            this.btnDistanceMeter.Size = new Size(72, 32);
            this.btnDistanceMeter.TabIndex = 5;
            this.btnDistanceMeter.Text = "m";
            this.btnDistanceMeter.UseVisualStyleBackColor = true;
            this.btnDistanceMeter.Click += new EventHandler(this.btnDistanceMeter_Click);
            //
            // btnDistanceFeet
            //
            this.btnDistanceFeet.Location = new Point(8, 88);
            this.btnDistanceFeet.Name = "btnDistanceFeet";
            this.btnDistanceFeet.Size = new Size(72, 32);
            this.btnDistanceFeet.TabIndex = 6;
            this.btnDistanceFeet.Text = "ft";
            this.btnDistanceFeet.UseVisualStyleBackColor = true;
            this.btnDistanceFeet.Click += new EventHandler(this.btnDistanceFeet_Click);
            //
            // btnDateEN
            //
            this.btnDateEN.Location = new Point(8, 128);
            this.btnDateEN.Name = "btnDateEN";
            this.btnDateEN.Size = new Size(72, 32);
            this.btnDateEN.TabIndex = 7;
            this.btnDateEN.Text = "MM.DD.YY";
            this.btnDateEN.UseVisualStyleBackColor = true;
            this.btnDateEN.Click += new EventHandler(this.btnDateEN_Click);
            //
            // btnDateDE
            //
            this.btnDateDE.Location = new Point(80, 128);
            this.btnDateDE.Name = "btnDateDE";
            this.btnDateDE.Size = new Size(72, 32);
            this.btnDateDE.TabIndex = 8;
            this.btnDateDE.Text = "DD.MM.YY";
            this.btnDateDE.UseVisualStyleBackColor = true;
            this.btnDateDE.Click += new EventHandler(this.btnDateDE_Click);
            //
            // cboLanguage
            //
            this.cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Items.AddRange(new object[] { "GB", "D", "F", "ES", "I", "LT", "P", "PL", "DK", "FIN", "S", "RUS", "GR" });
            this.cboLanguage.Location = new Point(80, 168);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new Size(72, 21);
            this.cboLanguage.TabIndex = 9;
            this.cboLanguage.SelectedIndexChanged += new EventHandler(this.cboLanguage_SelectedIndexChanged);
            //
            // lblLanguage
            //
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new Point(8, 176);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new Size(55, 13);
            this.lblLanguage.TabIndex = 10;
            this.lblLanguage.Text = "Language";
            //
            // chkDistanceWith2DecimalPlaces
            //
            this.chkDistanceWith2DecimalPlaces.AutoSize = true;
            this.chkDistanceWith2DecimalPlaces.BackColor = Color.Transparent;
            this.chkDistanceWith2DecimalPlaces.Location = new Point(8, 88);
            this.chkDistanceWith2DecimalPlaces.Name = "chkDistanceWith2DecimalPlaces";
            this.chkDistanceWith2DecimalPlaces.Size = new Size(168, 17);
            this.chkDistanceWith2DecimalPlaces.TabIndex = 13;
            this.chkDistanceWith2DecimalPlaces.Text = "distance has 2 decimal places";
            this.chkDistanceWith2DecimalPlaces.UseVisualStyleBackColor = false;
            //
            // chkEnableLoggingBK
            //
            this.chkEnableLoggingBK.AutoSize = true;
            this.chkEnableLoggingBK.BackColor = Color.Transparent;
            this.chkEnableLoggingBK.Location = new Point(8, 24);
            this.chkEnableLoggingBK.Name = "chkEnableLoggingBK";
            this.chkEnableLoggingBK.Size = new Size(155, 17);
            this.chkEnableLoggingBK.TabIndex = 6;
            this.chkEnableLoggingBK.Text = "enable background logging";
            this.chkEnableLoggingBK.UseVisualStyleBackColor = false;
            //
            // chkEnableLogging
            //
            this.chkEnableLogging.AutoSize = true;
            this.chkEnableLogging.BackColor = Color.Transparent;
            this.chkEnableLogging.Location = new Point(8, 8);
            this.chkEnableLogging.Name = "chkEnableLogging";
            this.chkEnableLogging.Size = new Size(95, 17);
            this.chkEnableLogging.TabIndex = 5;
            this.chkEnableLogging.Text = "enable logging";
            this.chkEnableLogging.UseVisualStyleBackColor = false;
            //
            // chkHasDeviceId
            //
            this.chkHasDeviceId.AutoSize = true;
            this.chkHasDeviceId.BackColor = Color.Transparent;
            this.chkHasDeviceId.Location = new Point(8, 56);
            this.chkHasDeviceId.Name = "chkHasDeviceId";
            this.chkHasDeviceId.Size = new Size(89, 17);
            this.chkHasDeviceId.TabIndex = 14;
            this.chkHasDeviceId.Text = "has device id";
            this.chkHasDeviceId.UseVisualStyleBackColor = false;
            //
            // FtDevice_IbakEDE7
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "FtDevice_IbakEDE7";
            this.Load += new EventHandler(this.FtDevice_IbakEDE7_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabOnlineSettings.ResumeLayout(false);
            this.tabOnlineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabOtherSettings.ResumeLayout(false);
            this.tabOtherSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
