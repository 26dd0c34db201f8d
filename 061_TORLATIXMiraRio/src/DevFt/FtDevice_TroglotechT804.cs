/*
 * A settings page for a device type with one option, "has inclination (L)". It is read from the
 * settings store when the page loads and written back by SaveSettings, both under the entry's
 * InternalName and index 0. InitializeComponent places the checkbox on the inherited offline tab
 * and wires Load to LoadSettings.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.DevFt
{
    internal class FtDevice_TroglotechT804 : FtDevice_Base
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stored under the HasInclinationLDef0 key.
        /// </summary>
        private System.Windows.Forms.CheckBox chkHasInclination;

        /// <summary>
        /// Only the offline tab receives a control in InitializeComponent, so only that flag is set
        /// to true.
        /// </summary>
        public FtDevice_TroglotechT804(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            this.InitializeComponent();
            this.m_HasOfflineSettings = true;
            this.m_HasOtherSettings = false;
            this.m_HasOnlineSettings = false;
            this.m_HasInternalSettings = false;
        }

        private void FtDevice_TroglotechT804_Load(object sender, EventArgs e)
        {
            this.LoadSettings();
        }

        /// <summary>
        /// loads the deivce No. 1 settings
        /// </summary>
        private void LoadSettings()
        {
            // The translated name replaces the designer caption.
            this.chkHasInclination.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasInclinationLDef0); 
            this.chkHasInclination.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationLDef0, m_dte.InternalName, 0);
        }

        /// <summary>
        /// save the settings
        /// </summary>
        /// <returns>true if sucessfull</returns>
        public override bool SaveSettings()
        {
            // Same key and index as LoadSettings. This method always returns true.
            Settings.SetDeviceSetting(Settings.DevSettings.HasInclinationLDef0, this.chkHasInclination.Checked, m_dte.InternalName, 0);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Adds the single checkbox at (8, 8) on the offline tab, with layout suspended during the
        /// change.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkHasInclination = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.chkHasInclination);
            // 
            // tabOnlineSettings
            // 
            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // chkHasInclination
            // 
            this.chkHasInclination.AutoSize = true;
            this.chkHasInclination.BackColor = System.Drawing.Color.Transparent;
            this.chkHasInclination.Location = new System.Drawing.Point(8, 8);
            this.chkHasInclination.Name = "chkHasInclination";
            this.chkHasInclination.Size = new System.Drawing.Size(108, 17);
            this.chkHasInclination.TabIndex = 11;
            this.chkHasInclination.Text = "has inclination (L)";
            this.chkHasInclination.UseVisualStyleBackColor = false;
            // 
            // FtDevice_TroglotechT804
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_TroglotechT804";
            this.Load += new System.EventHandler(this.FtDevice_TroglotechT804_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
