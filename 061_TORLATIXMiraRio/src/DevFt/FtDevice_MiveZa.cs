/*
 * Offers a single offline page for the device, bound directly to Settings under the device's
 * internal name and sending no commands to the device. LoadSettings runs on the Load event: it
 * sets label texts from OSDSettingTranslations, then fills the OSD column count, the distance unit
 * and the inclination flag. SaveSettings writes those three values back.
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
    /// Settings tabs for the SoftControl device
    /// </summary>
    internal class FtDevice_MiveZa : FtDevice_Base
    {
        private IContainer components;
        private Label lblOSDCols;
        private NumericUpDown numOSDColumns;
        private Label lblDistanceUnit;
        private ComboBox cboDistanceUnit;
        private Label lblLanguage;
        private ComboBox cboLanguage;
        private CheckBox chkHasInclination;

        public FtDevice_MiveZa(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }

        private void FtDevice_MiveZa_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void LoadSettings()
        {
            lblLanguage.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.OSDLanguage);
            lblDistanceUnit.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.DevDistanceUnit);
            chkHasInclination.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasInclinationLDef0);

            int DefCols = (int)Settings.GetDeviceSetting(Settings.DevSettings.ScreenResX, m_dte.InternalName, 0);
            // A stored value above the control's Maximum, left at the default 100 here, is not
            // applied. For example, 120 leaves the field at its initial value instead of raising
            // an error.
            if (DefCols <= numOSDColumns.Maximum)
            {
                numOSDColumns.Value = DefCols;
            }

            DistanceUnits du = (DistanceUnits)Settings.GetDeviceSettingInt(Settings.DevSettings.DevDistanceUnit, m_dte.InternalName);
            // Values outside 0 to 2 fall back to DistanceUnits.unknown. The combo index is the
            // enum's number, so the items "----", "m" and "ft" must stay in the enum's order.
            if ((int)du < 0 || (int)du > 2)
            {
                du = DistanceUnits.unknown;
            }

            cboDistanceUnit.SelectedIndex = (int)du;

            chkHasInclination.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasInclinationLDef0, m_dte.InternalName);
        }

        public override bool SaveSettings()
        {
            // The hidden language combo is neither read nor saved, and the method returns true in
            // every case.
            Settings.SetDeviceSetting(Settings.DevSettings.ScreenResX, numOSDColumns.Value, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit.SelectedIndex, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasInclinationLDef0, chkHasInclination.Checked, m_dte.InternalName, 0);

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.numOSDColumns = new NumericUpDown();
            this.lblOSDCols = new Label();
            this.lblDistanceUnit = new Label();
            this.cboDistanceUnit = new ComboBox();
            this.lblLanguage = new Label();
            this.cboLanguage = new ComboBox();
            this.chkHasInclination = new CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            ((ISupportInitialize)this.numOSDColumns).BeginInit();
            this.SuspendLayout();
            //
            // tabOfflineSettings
            //
            this.tabOfflineSettings.Controls.Add(this.chkHasInclination);
            this.tabOfflineSettings.Controls.Add(this.lblLanguage);
            this.tabOfflineSettings.Controls.Add(this.cboLanguage);
            this.tabOfflineSettings.Controls.Add(this.lblDistanceUnit);
            this.tabOfflineSettings.Controls.Add(this.cboDistanceUnit);
            this.tabOfflineSettings.Controls.Add(this.lblOSDCols);
            this.tabOfflineSettings.Controls.Add(this.numOSDColumns);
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
            // numOSDColumns
            //
            this.numOSDColumns.Location = new Point(8, 56);
            this.numOSDColumns.Name = "numOSDColumns";
            this.numOSDColumns.Size = new Size(48, 20);
            this.numOSDColumns.TabIndex = 0;
            //
            // lblOSDCols
            //
            this.lblOSDCols.AutoSize = true;
            this.lblOSDCols.Location = new Point(64, 64);
            this.lblOSDCols.Name = "lblOSDCols";
            this.lblOSDCols.Size = new Size(72, 13);
            this.lblOSDCols.TabIndex = 1;
            this.lblOSDCols.Text = "OSD columns";
            //
            // lblDistanceUnit
            //
            this.lblDistanceUnit.AutoSize = true;
            this.lblDistanceUnit.Location = new Point(64, 40);
            this.lblDistanceUnit.Name = "lblDistanceUnit";
            this.lblDistanceUnit.Size = new Size(67, 13);
            this.lblDistanceUnit.TabIndex = 25;
            this.lblDistanceUnit.Text = "distance unit";
            //
            // cboDistanceUnit
            //
            this.cboDistanceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDistanceUnit.FormattingEnabled = true;
            this.cboDistanceUnit.Items.AddRange(new object[] { "----", "m", "ft" });
            this.cboDistanceUnit.Location = new Point(8, 32);
            this.cboDistanceUnit.Name = "cboDistanceUnit";
            this.cboDistanceUnit.Size = new Size(48, 21);
            this.cboDistanceUnit.TabIndex = 24;
            //
            // lblLanguage
            //
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new Point(64, 128);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new Size(55, 13);
            this.lblLanguage.TabIndex = 27;
            this.lblLanguage.Text = "Language";
            this.lblLanguage.Visible = false;
            //
            // cboLanguage
            //
            this.cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Items.AddRange(new object[] { "en", "de", "fr", "nl" });
            this.cboLanguage.Location = new Point(8, 120);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new Size(48, 21);
            this.cboLanguage.TabIndex = 26;
            this.cboLanguage.Visible = false;
            //
            // chkHasInclination
            //
            this.chkHasInclination.AutoSize = true;
            this.chkHasInclination.Location = new Point(8, 8);
            this.chkHasInclination.Name = "chkHasInclination";
            this.chkHasInclination.Size = new Size(93, 17);
            this.chkHasInclination.TabIndex = 28;
            this.chkHasInclination.Text = "has inclination";
            this.chkHasInclination.UseVisualStyleBackColor = true;
            //
            // FtDevice_MiveZa
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "FtDevice_MiveZa";
            this.Load += new EventHandler(this.FtDevice_MiveZa_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            ((ISupportInitialize)this.numOSDColumns).EndInit();
            this.ResumeLayout(false);
        }
    }
}
