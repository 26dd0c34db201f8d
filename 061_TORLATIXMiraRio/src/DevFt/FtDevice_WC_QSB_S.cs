/*
 * Edits the settings of a single-channel QSB encoder device through a Windows Forms page. The
 * offline page holds one pulses-per-unit value, a reverse flag and a distance unit, and the
 * internal page holds two logging switches. On Load, GetSettings reads each value from Settings,
 * writes it into its control and also returns the values as XchgDeviceConfiguration entries.
 * SaveSettings reads the controls back and hands each value to SaveASetting, which stores only the
 * five ids it accepts; every call in this class uses index 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio.DevFt
{
    /// <summary>
    /// This function pool provides administration of an ValvaRia QSB encoder
    /// </summary>
    internal class FtDevice_WC_QSB_S : FtDevice_Base
    {
        private System.ComponentModel.IContainer components;
        private Label lblPulsesPerUnit;
        private TextBox txtPulsesPerUnit;
        private Label lblDistanceUnit;
        private ComboBox cboDistanceUnit;
        private CheckBox chkReverseCounter;
        private CheckBox chkEnableLoggingBK;
        private CheckBox chkEnableLogging;

        /// <summary>
        /// The base constructor runs first; the flags then mark only the offline and internal pages
        /// as carrying settings.
        /// </summary>
        public FtDevice_WC_QSB_S(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
        : base(dev, dte, showInternalSettings)
        {
            this.InitializeComponent();
            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = true;
        }

        //***************************************************************
        //*********************  Control handling  **********************
        //***************************************************************
        private void FtDevice_WC_QSB_S_Load(object sender, EventArgs e)
        {
            // The controls are filled on Load, which InitializeComponent wires up.
            LoadSettings();
        }

        // Setting controls up with settings
        private void LoadSettings()
        {
            // The returned list is discarded; only the filling of the controls done by GetSettings
            // matters here.
            GetSettings();

        }

        // save settings from the controls on the offline page
        public override bool SaveSettings()
        {
            double val;
            // If the text does not parse, for example when it is empty, no pulse value is written
            // and the stored one stays unchanged.
            if (Double.TryParse(Core.clsGbz.ReplaceDecSep(txtPulsesPerUnit.Text), out val))
                SaveASetting(Settings.DevSettings.PulsesPerUnit, val, 0);
            // The checkbox and unit index are always written, and results of SaveASetting are not
            // checked.
            SaveASetting(Settings.DevSettings.ReverseCounter, chkReverseCounter.Checked, 0);
            // The index doubles as the unit value because GetSettings pairs options 0, 1, 2 with
            // values 0, 1, 2; it is -1 if nothing is selected.
            SaveASetting(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit.SelectedIndex, 0);
            // Internal values are saved only under the same condition GetSettings uses to load
            // them.
            if (m_EnableInternalSettings)
            {
                SaveASetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, 0);
                SaveASetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, 0);
            }
            // Returns true even when the pulse text was rejected.
            return true;
        }

        // Collect settings on the controls on the different pages
        public override List<XchgDeviceConfiguration> GetSettings()
        {
            List<XchgDeviceConfiguration> DevCfg = new List<XchgDeviceConfiguration>();
            XchgDataTypeDouble val1;
            XchgDataTypeBool val3;
            XchgDataTypeList val4;

            Settings.DevSettings id = Settings.DevSettings.PulsesPerUnit;
            string txt = OSDSettingTranslations.DeviceSettingName(id);
            // Zero or negative stored values are shown as 1, for example -2 displays as 1; the
            // store keeps the old value until a save writes the text back.
            double val = (double)Settings.GetDeviceSetting(id, m_dte.InternalName, 0);
            if (val <= 0)
                val = 1;
            val1 = new XchgDataTypeDouble(val, 1, 99999);
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tDouble, (int)id, 0, val1, null, txt, -1, 0));
            // Filling the label and text box here is what LoadSettings depends on.
            lblPulsesPerUnit.Text = txt;
            txtPulsesPerUnit.Text = val.ToString();
            id = LoadCheckbox(Settings.DevSettings.ReverseCounter, chkReverseCounter, null, 0, out val3); 
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)id, 0, val3, null, chkReverseCounter.Text, -1, 0));

            // The display strings repeat the designer's combo items, and the two lists are paired
            // by position.
            var distanceUnitOptions = new List<string>() { "----", "m", "ft" };
            var distanceUnits = new List<int>() { 0, 1, 2 };
            id = LoadCombobox(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit, lblDistanceUnit, null, distanceUnitOptions, distanceUnits, 0, 0, out val4);
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tList, (int)id, 0, val4, null, lblDistanceUnit.Text, -1, 0));

            // Internal entries are added only when enabled, so the list has 3 entries, or 5 with
            // internal settings.
            if (m_EnableInternalSettings)
            {
                id = LoadCheckbox(Settings.DevSettings.EnableLogging, chkEnableLogging, null, 0, out val3);
                DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)id, 0, val3, null, chkEnableLogging.Text, -1, 0));                
                id = LoadCheckbox(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK, null, 0, out val3);
                DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)id, 0, val3, null, chkEnableLoggingBK.Text, -1, 0));
            }
            return DevCfg;
        }

        /// <summary>saves individual setting in Ft_Device.xml</summary>
        /// <param name="CfgId">settings parameter (predefined strings - see remarks in Ft_Device_WC.xml)</param>
        /// <param name="value">new setting value</param>
        /// <param name="Par1">additional param CfgId specific</param>
        public override ReturnCodes SaveASetting(TORLATIX.MiraRio.Settings.DevSettings CfgId, object value, int Par1)
        {
            // Accepted ids are stored with Par1 as the index; any other id is logged as a warning
            // and returns Error_ParameterInvalid without storing anything.
            switch (CfgId)
            {
                // Offline
                case Settings.DevSettings.PulsesPerUnit:
                case Settings.DevSettings.ReverseCounter:
                case Settings.DevSettings.EnableLogging:
                case Settings.DevSettings.EnableLoggingBK:
                case Settings.DevSettings.DevDistanceUnit:
                    Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
                    break;
                default:
                    Core.clsLogging.WriteForcedMsg(Core.clsLogging.enmMsgTypes.Warning, Core.clsCore.enmClassTypes.FtManager, m_dte.InternalName, "SaveASetting", string.Format("Device does not have setting {0}", CfgId));
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.Error_ParameterInvalid;
            }
            return ReturnCodes.NoError;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal, before the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblPulsesPerUnit = new Label();
            txtPulsesPerUnit = new TextBox();
            lblDistanceUnit = new Label();
            cboDistanceUnit = new ComboBox();
            chkReverseCounter = new CheckBox();
            chkEnableLoggingBK = new CheckBox();
            chkEnableLogging = new CheckBox();
            tabOfflineSettings.SuspendLayout();
            tabControl1.SuspendLayout();
            tabInternalSettings.SuspendLayout();
            SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            tabOfflineSettings.Controls.Add(chkReverseCounter);
            tabOfflineSettings.Controls.Add(lblDistanceUnit);
            tabOfflineSettings.Controls.Add(cboDistanceUnit);
            tabOfflineSettings.Controls.Add(lblPulsesPerUnit);
            tabOfflineSettings.Controls.Add(txtPulsesPerUnit);
            // 
            // tabOnlineSettings
            // 
            tabOnlineSettings.Size = new Size(564, 303);
            // 
            // tabOtherSettings
            // 
            tabOtherSettings.Size = new Size(564, 303);
            // 
            // tabInternalSettings
            // 
            tabInternalSettings.Controls.Add(chkEnableLoggingBK);
            tabInternalSettings.Controls.Add(chkEnableLogging);
            tabInternalSettings.Size = new Size(564, 303);
            // 
            // lblPulsesPerUnit
            // 
            lblPulsesPerUnit.AutoSize = true;
            lblPulsesPerUnit.Location = new Point(8, 24);
            lblPulsesPerUnit.Name = "lblPulsesPerUnit";
            lblPulsesPerUnit.Size = new Size(76, 13);
            lblPulsesPerUnit.TabIndex = 10;
            lblPulsesPerUnit.Text = "Pulses per unit";
            // 
            // txtPulsesPerUnit
            // 
            txtPulsesPerUnit.Location = new Point(128, 16);
            txtPulsesPerUnit.Name = "txtPulsesPerUnit";
            txtPulsesPerUnit.Size = new Size(48, 20);
            txtPulsesPerUnit.TabIndex = 9;
            // 
            // lblDistanceUnit
            // 
            lblDistanceUnit.AutoSize = true;
            lblDistanceUnit.Location = new Point(8, 72);
            lblDistanceUnit.Name = "lblDistanceUnit";
            lblDistanceUnit.Size = new Size(67, 13);
            lblDistanceUnit.TabIndex = 23;
            lblDistanceUnit.Text = "distance unit";
            // 
            // cboDistanceUnit
            // 
            cboDistanceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDistanceUnit.FormattingEnabled = true;
            cboDistanceUnit.Items.AddRange(new object[] { "----", "m", "ft" });
            cboDistanceUnit.Location = new Point(128, 64);
            cboDistanceUnit.Name = "cboDistanceUnit";
            cboDistanceUnit.Size = new Size(32, 21);
            cboDistanceUnit.TabIndex = 22;
            // 
            // chkReverseCounter
            // 
            chkReverseCounter.CheckAlign = ContentAlignment.MiddleRight;
            chkReverseCounter.Location = new Point(8, 40);
            chkReverseCounter.Name = "chkReverseCounter";
            chkReverseCounter.Size = new Size(136, 24);
            chkReverseCounter.TabIndex = 24;
            chkReverseCounter.Text = "Reverse counter";
            chkReverseCounter.UseVisualStyleBackColor = true;
            // 
            // chkEnableLoggingBK
            // 
            chkEnableLoggingBK.AutoSize = true;
            chkEnableLoggingBK.BackColor = Color.Transparent;
            chkEnableLoggingBK.Location = new Point(8, 32);
            chkEnableLoggingBK.Name = "chkEnableLoggingBK";
            chkEnableLoggingBK.Size = new Size(155, 17);
            chkEnableLoggingBK.TabIndex = 12;
            chkEnableLoggingBK.Text = "enable background logging";
            chkEnableLoggingBK.UseVisualStyleBackColor = false;
            // 
            // chkEnableLogging
            // 
            chkEnableLogging.AutoSize = true;
            chkEnableLogging.BackColor = Color.Transparent;
            chkEnableLogging.Location = new Point(8, 16);
            chkEnableLogging.Name = "chkEnableLogging";
            chkEnableLogging.Size = new Size(95, 17);
            chkEnableLogging.TabIndex = 11;
            chkEnableLogging.Text = "enable logging";
            chkEnableLogging.UseVisualStyleBackColor = false;
            // 
            // FtDevice_WC_QSB_S
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FtDevice_WC_QSB_S";
            Load += FtDevice_WC_QSB_S_Load;
            tabOfflineSettings.ResumeLayout(false);
            tabOfflineSettings.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabInternalSettings.ResumeLayout(false);
            tabInternalSettings.PerformLayout();
            ResumeLayout(false);
        }



        #endregion
    }
}
