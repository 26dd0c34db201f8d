/*
 * Shows one check box on the internal-settings tab and keeps it in step with the device setting
 * UseMultiUSB, stored per device under the table entry's internal name with parameter 0. The
 * form's Load event fills the box from the stored value, and SaveSettings writes the box's state
 * back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevFt
{
    internal class FtDevice_WCTG09 : FtDevice_Base
    {
        private IContainer components;
        private CheckBox chkUseMultiUSB;

        public FtDevice_WCTG09(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            // Only the internal-settings flag is true, which matches InitializeComponent placing
            // the check box on tabInternalSettings.
            m_HasOfflineSettings = false;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = true;
        }

        private void FtDevice_WCTG09_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void LoadSettings()
        {
            chkUseMultiUSB.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.UseMultiUSB);
            // Both the caption and the checked state come from the settings store, so the designer
            // text "use MultiUSB" is replaced at load.
            chkUseMultiUSB.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.UseMultiUSB, m_dte.InternalName, 0);
        }

        public override bool SaveSettings()
        {
            Settings.SetDeviceSetting(Settings.DevSettings.UseMultiUSB, chkUseMultiUSB.Checked, m_dte.InternalName, 0);
            // The write is not checked, so the method always reports success.
            return true;
        }

        // Die Methode "Dispose" ersetzt die Liste der Komponenten.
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
            this.chkUseMultiUSB = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabInternalSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Controls.Add(this.chkUseMultiUSB);
            // 
            // chkUseMultiUSB
            // 
            this.chkUseMultiUSB.AutoSize = true;
            this.chkUseMultiUSB.BackColor = System.Drawing.Color.Transparent;
            this.chkUseMultiUSB.Location = new System.Drawing.Point(8, 8);
            this.chkUseMultiUSB.Name = "chkUseMultiUSB";
            this.chkUseMultiUSB.Size = new System.Drawing.Size(90, 17);
            this.chkUseMultiUSB.TabIndex = 10;
            this.chkUseMultiUSB.Text = "use MultiUSB";
            this.chkUseMultiUSB.UseVisualStyleBackColor = false;
            // 
            // FtDevice_WCTG09
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_WCTG09";
            this.Load += new System.EventHandler(this.FtDevice_WCTG09_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabInternalSettings.ResumeLayout(false);
            this.tabInternalSettings.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
