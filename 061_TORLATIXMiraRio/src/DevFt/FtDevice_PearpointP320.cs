/*
 * Provides the settings form for this device type with a single distance unit combo on the offline
 * page. The stored DevDistanceUnit value is used directly as the combo index when loading and
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ValvaRia.VideoInterfaces;

using static TORLATIX.MiraRio.ValvaRiaCOMM;
using Settings = TORLATIX.MiraRio.Settings;

using TORLATIX.Core;

namespace TORLATIX.MiraRio.DevFt
{
    internal class FtDevice_PearpointP320 : FtDevice_Base
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblDistanceUnit;
        private System.Windows.Forms.ComboBox cboDistanceUnit;

        public FtDevice_PearpointP320( DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings ) : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }

        private void FtDevice_PearpointP320_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// Stored values outside 0 to 2, such as 7, are replaced by DistanceUnits.unknown. The
        /// result is used directly as the combo index, so unknown must itself be a valid index.
        /// </summary>
        private void LoadSettings()
        {
            lblDistanceUnit.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.DevDistanceUnit);
            var val = (DistanceUnits)Settings.GetDeviceSettingInt(Settings.DevSettings.DevDistanceUnit, m_dte.InternalName);
            if ((int)val < 0 || (int) val > 2)
            {
                val = DistanceUnits.unknown;
            }

            cboDistanceUnit.SelectedIndex = (int)val;
        }

        /// <summary>
        /// The combo index is stored as it is, so the item order "----", "m", "ft" has to stay
        /// aligned with the DistanceUnits values read back in LoadSettings.
        /// </summary>
        public override bool SaveSettings()
        {
            Settings.SetDeviceSetting( Settings.DevSettings.DevDistanceUnit, cboDistanceUnit.SelectedIndex, m_dte.InternalName);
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

        private void InitializeComponent()
        {
            this.lblDistanceUnit = new System.Windows.Forms.Label();
            this.cboDistanceUnit = new System.Windows.Forms.ComboBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            this.tabOfflineSettings.Controls.Add(this.lblDistanceUnit);
            this.tabOfflineSettings.Controls.Add(this.cboDistanceUnit);

            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);

            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);

            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);

            this.lblDistanceUnit.AutoSize = true;
            this.lblDistanceUnit.Location = new System.Drawing.Point(48, 12);
            this.lblDistanceUnit.Name = "lblDistanceUnit";
            this.lblDistanceUnit.Size = new System.Drawing.Size(67, 13);
            this.lblDistanceUnit.TabIndex = 23;
            this.lblDistanceUnit.Text = "distance unit";

            this.cboDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDistanceUnit.FormattingEnabled = true;
            this.cboDistanceUnit.Items.AddRange(new object[] {
            "----",
            "m",
            "ft"});
            this.cboDistanceUnit.Location = new System.Drawing.Point(8, 8);
            this.cboDistanceUnit.Name = "cboDistanceUnit";
            this.cboDistanceUnit.Size = new System.Drawing.Size(32, 21);
            this.cboDistanceUnit.TabIndex = 22;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_PearpointP320";
            this.Load += new System.EventHandler(this.FtDevice_PearpointP320_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
