/*
 * Provides the settings form for this device type, with a pan checkbox and a baudrate combo on the
 * offline page. The values are read from Settings when the form loads and written back directly in
 * SaveSettings, keyed by this device's InternalName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;

using ValvaRia.VideoInterfaces;

using static TORLATIX.MiraRio.ValvaRiaCOMM;
using Settings = TORLATIX.MiraRio.Settings;

namespace TORLATIX.MiraRio.DevFt
{
    internal class FtDevice_Optimess : FtDevice_Base
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.ComboBox cboBaudrate;
        private System.Windows.Forms.CheckBox chkHasPanTilt;

        /// <summary>
        /// Flags the offline and other pages as used and the online and internal pages as absent.
        /// </summary>
        public FtDevice_Optimess( DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings ) : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            m_HasOfflineSettings = true;
            m_HasOtherSettings = true;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }

        private void FtDevice_Optimess_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// Captions come from OSDSettingTranslations before the stored values are shown. A stored
        /// baudrate that is not one of the combo's items, such as 9600, falls back to index 0,
        /// which is 19200.
        /// </summary>
        private void LoadSettings()
        {
            chkHasPanTilt.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasPanDef0);
            lblBaudrate.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.Baudrate);

            chkHasPanTilt.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasPanDef0, m_dte.InternalName);
            var sBaudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_dte.InternalName).ToString();
            if (cboBaudrate.Items.Contains(sBaudrate))
            {
                cboBaudrate.Text = sBaudrate;
            }
            else
            {
                cboBaudrate.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// int.Parse needs the combo to hold one of its numeric items; LoadSettings sees to this by
        /// always selecting one.
        /// </summary>
        public override bool SaveSettings()
        {
            Settings.SetDeviceSetting( Settings.DevSettings.HasPanDef0, chkHasPanTilt.Checked, m_dte.InternalName);
            Settings.SetDeviceSetting( Settings.DevSettings.Baudrate, int.Parse(cboBaudrate.Text), m_dte.InternalName);
            return true;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the pan checkbox and the baudrate label and combo to the base class's offline tab,
        /// and hooks the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.chkHasPanTilt = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            this.tabOfflineSettings.Controls.Add(this.chkHasPanTilt);
            this.tabOfflineSettings.Controls.Add(this.lblBaudrate);
            this.tabOfflineSettings.Controls.Add(this.cboBaudrate);

            this.lblBaudrate.AutoSize = true;
            this.lblBaudrate.Location = new System.Drawing.Point(80, 48);
            this.lblBaudrate.Name = "lblBaudrate";
            this.lblBaudrate.Size = new System.Drawing.Size(49, 13);
            this.lblBaudrate.TabIndex = 11;
            this.lblBaudrate.Text = "baudrate";

            this.cboBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudrate.FormattingEnabled = true;
            this.cboBaudrate.Items.AddRange(new object[] {
            "19200",
            "38400"});
            this.cboBaudrate.Location = new System.Drawing.Point(8, 40);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(64, 21);
            this.cboBaudrate.TabIndex = 10;

            this.chkHasPanTilt.AutoSize = true;
            this.chkHasPanTilt.Location = new System.Drawing.Point(8, 16);
            this.chkHasPanTilt.Name = "chkHasPanTilt";
            this.chkHasPanTilt.Size = new System.Drawing.Size(65, 17);
            this.chkHasPanTilt.TabIndex = 12;
            this.chkHasPanTilt.Text = "has Pan";
            this.chkHasPanTilt.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_Optimess";
            this.Load += new System.EventHandler(this.FtDevice_Optimess_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
