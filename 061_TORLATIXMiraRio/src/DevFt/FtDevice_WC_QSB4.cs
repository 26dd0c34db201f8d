/*
 * Edits the settings of a QSB4 encoder device through a Windows Forms page. The offline page holds
 * two counting channels, main and lateral, each with its own pulses-per-unit value and reverse
 * flag, plus one shared distance unit. The internal page holds two logging switches. When the form
 * loads, GetSettings reads the stored values through Settings.GetDeviceSetting, writes them into
 * the controls and also returns them as XchgDeviceConfiguration entries. SaveSettings reads the
 * controls back and hands each value to SaveASetting, which stores only the five setting ids it
 * accepts; index 0 addresses the main channel and index 1 the lateral one.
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
    /// This function pool provides administration of an ValvaRia QSB4 encoder
    /// </summary>
    internal class FtDevice_WC_QSB4 : FtDevice_Base
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main-channel controls sit in grpMainDistance and use index 0; the controls with the
        /// Lateral suffix sit in grpLateralDistance and use index 1.
        /// </summary>
        private CheckBox chkReverseCounter;
        private Label lblDistanceUnit;
        private ComboBox cboDistanceUnit;
        private Label lblPulsesPerUnit;
        private TextBox txtPulsesPerUnit;
        private CheckBox chkEnableLoggingBK;
        private CheckBox chkEnableLogging;
        private GroupBox grpLateralDistance;
        private Label lblPulsesPerUnitLateral;
        private CheckBox chkReverseCounterLateral;
        private TextBox txtPulsesPerUnitLateral;
        private GroupBox grpMainDistance;

        /// <summary>
        /// The base constructor runs first; the flags then mark the offline and internal pages as
        /// carrying settings and the online and other pages as not.
        /// </summary>
        public FtDevice_WC_QSB4(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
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
            // The controls are filled on Load, which InitializeComponent wires up, not in the
            // constructor.
            LoadSettings();
        }

        // Setting controls up with settings
        private void LoadSettings()
        {
            // The returned list is discarded; only the side effect of GetSettings filling the
            // labels, text boxes and checkboxes is used here.
            GetSettings();

        }

        // save settings from the controls on the offline page
        public override bool SaveSettings()
        {
            // Pulse text that does not parse, for example empty or "abc", is skipped, so the
            // stored value for that channel stays as it was.
            double val;
            if (Double.TryParse(Core.clsGbz.ReplaceDecSep(txtPulsesPerUnit.Text), out val))
                SaveASetting(Settings.DevSettings.PulsesPerUnit, val, 0);
            if (Double.TryParse(Core.clsGbz.ReplaceDecSep(txtPulsesPerUnitLateral.Text), out val))
                SaveASetting(Settings.DevSettings.PulsesPerUnit, val, 1);
            // Unlike the pulse values, the checkboxes and the unit index are always written, and
            // the results of SaveASetting are not checked.
            SaveASetting(Settings.DevSettings.ReverseCounter, chkReverseCounter.Checked, 0);
            SaveASetting(Settings.DevSettings.ReverseCounter, chkReverseCounterLateral.Checked, 1);
            // SelectedIndex is stored as the unit value; this works because GetSettings pairs
            // options 0, 1, 2 with values 0, 1, 2, and with no selection it stores -1.
            SaveASetting(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit.SelectedIndex, 0);
            // Internal values are saved only under the same condition GetSettings uses to load
            // them.
            if (m_EnableInternalSettings)
            {
                SaveASetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, 0);
                SaveASetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, 0);
            }
            // Reports success even when a pulse text was rejected.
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
            // A stored value of zero or below is shown as 1, so 0 or -3 both display as 1; storage
            // keeps the old value until the next save writes the text back.
            double val = (double)Settings.GetDeviceSetting(id, m_dte.InternalName, 0);
            if (val <= 0)
                val = 1;
            val1 = new XchgDataTypeDouble(val, 1, 99999);
            // The trailing arguments differ per entry: 0,0 for the main channel, 1,1 for the
            // lateral channel and -1,0 for the shared and internal entries.
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tDouble, (int)id, 0, val1, null, txt, 0, 0));
            // Besides building the list, each block writes its label and text box, which
            // LoadSettings relies on.
            lblPulsesPerUnit.Text = txt;
            txtPulsesPerUnit.Text = val.ToString();
            id = LoadCheckbox(Settings.DevSettings.ReverseCounter, chkReverseCounter, null, 0, out val3);
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)id, 0, val3, null, chkReverseCounter.Text, 0, 0));

            id = Settings.DevSettings.PulsesPerUnit;
            txt = OSDSettingTranslations.DeviceSettingName(id);
            // Same steps as the main channel, but reading index 1, the lateral channel.
            val = (double)Settings.GetDeviceSetting(id, m_dte.InternalName, 1);
            if (val <= 0)
                val = 1;
            val1 = new XchgDataTypeDouble(val, 1, 99999);
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tDouble, (int)id, 0, val1, null, txt, 1, 1));
            lblPulsesPerUnitLateral.Text = txt;
            txtPulsesPerUnitLateral.Text = val.ToString();
            id = LoadCheckbox(Settings.DevSettings.ReverseCounter, chkReverseCounterLateral, null, 1, out val3);
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)id, 0, val3, null, chkReverseCounterLateral.Text, 1, 1));

            // The display strings repeat the items the designer puts into cboDistanceUnit, and the
            // two lists are paired by position.
            var distanceUnitOptions = new List<string>() { "----", "m", "ft" };
            var distanceUnits = new List<int>() { 0, 1, 2 };
            id = LoadCombobox(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit, lblDistanceUnit, null, distanceUnitOptions, distanceUnits, 0, 0, out val4);
            DevCfg.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tList, (int)id, 0, val4, null, lblDistanceUnit.Text, -1, 0));

            // Internal entries are added only when enabled, so the list holds 5 entries, or 7 with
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
            // Every accepted id goes to the same store call with Par1 as the channel index; any
            // other id is logged as a warning and returns Error_ParameterInvalid without storing
            // anything.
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
            chkReverseCounter = new CheckBox();
            lblDistanceUnit = new Label();
            cboDistanceUnit = new ComboBox();
            lblPulsesPerUnit = new Label();
            txtPulsesPerUnit = new TextBox();
            chkEnableLoggingBK = new CheckBox();
            chkEnableLogging = new CheckBox();
            grpMainDistance = new GroupBox();
            grpLateralDistance = new GroupBox();
            lblPulsesPerUnitLateral = new Label();
            chkReverseCounterLateral = new CheckBox();
            txtPulsesPerUnitLateral = new TextBox();
            tabOfflineSettings.SuspendLayout();
            tabControl1.SuspendLayout();
            tabInternalSettings.SuspendLayout();
            grpMainDistance.SuspendLayout();
            grpLateralDistance.SuspendLayout();
            SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            tabOfflineSettings.Controls.Add(grpLateralDistance);
            tabOfflineSettings.Controls.Add(grpMainDistance);
            tabOfflineSettings.Controls.Add(lblDistanceUnit);
            tabOfflineSettings.Controls.Add(cboDistanceUnit);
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
            // chkReverseCounter
            // 
            chkReverseCounter.CheckAlign = ContentAlignment.MiddleRight;
            chkReverseCounter.Location = new Point(8, 40);
            chkReverseCounter.Name = "chkReverseCounter";
            chkReverseCounter.Size = new Size(136, 24);
            chkReverseCounter.TabIndex = 29;
            chkReverseCounter.Text = "Reverse counter";
            chkReverseCounter.UseVisualStyleBackColor = true;
            // 
            // lblDistanceUnit
            // 
            lblDistanceUnit.AutoSize = true;
            lblDistanceUnit.Location = new Point(8, 96);
            lblDistanceUnit.Name = "lblDistanceUnit";
            lblDistanceUnit.Size = new Size(67, 13);
            lblDistanceUnit.TabIndex = 28;
            lblDistanceUnit.Text = "distance unit";
            // 
            // cboDistanceUnit
            // 
            cboDistanceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDistanceUnit.FormattingEnabled = true;
            cboDistanceUnit.Items.AddRange(new object[] { "----", "m", "ft" });
            cboDistanceUnit.Location = new Point(128, 88);
            cboDistanceUnit.Name = "cboDistanceUnit";
            cboDistanceUnit.Size = new Size(32, 21);
            cboDistanceUnit.TabIndex = 27;
            // 
            // lblPulsesPerUnit
            // 
            lblPulsesPerUnit.AutoSize = true;
            lblPulsesPerUnit.Location = new Point(8, 24);
            lblPulsesPerUnit.Name = "lblPulsesPerUnit";
            lblPulsesPerUnit.Size = new Size(76, 13);
            lblPulsesPerUnit.TabIndex = 26;
            lblPulsesPerUnit.Text = "Pulses per unit";
            // 
            // txtPulsesPerUnit
            // 
            txtPulsesPerUnit.Location = new Point(128, 16);
            txtPulsesPerUnit.Name = "txtPulsesPerUnit";
            txtPulsesPerUnit.Size = new Size(48, 20);
            txtPulsesPerUnit.TabIndex = 25;
            // 
            // chkEnableLoggingBK
            // 
            chkEnableLoggingBK.AutoSize = true;
            chkEnableLoggingBK.BackColor = Color.Transparent;
            chkEnableLoggingBK.Location = new Point(8, 32);
            chkEnableLoggingBK.Name = "chkEnableLoggingBK";
            chkEnableLoggingBK.Size = new Size(155, 17);
            chkEnableLoggingBK.TabIndex = 14;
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
            chkEnableLogging.TabIndex = 13;
            chkEnableLogging.Text = "enable logging";
            chkEnableLogging.UseVisualStyleBackColor = false;
            // 
            // grpMainDistance
            // 
            grpMainDistance.Controls.Add(lblPulsesPerUnit);
            grpMainDistance.Controls.Add(chkReverseCounter);
            grpMainDistance.Controls.Add(txtPulsesPerUnit);
            grpMainDistance.Location = new Point(8, 8);
            grpMainDistance.Name = "grpMainDistance";
            grpMainDistance.Size = new Size(192, 72);
            grpMainDistance.TabIndex = 30;
            grpMainDistance.TabStop = false;
            grpMainDistance.Text = "Main distance";
            // 
            // grpLateralDistance
            // 
            grpLateralDistance.Controls.Add(lblPulsesPerUnitLateral);
            grpLateralDistance.Controls.Add(chkReverseCounterLateral);
            grpLateralDistance.Controls.Add(txtPulsesPerUnitLateral);
            grpLateralDistance.Location = new Point(208, 8);
            grpLateralDistance.Name = "grpLateralDistance";
            grpLateralDistance.Size = new Size(192, 72);
            grpLateralDistance.TabIndex = 31;
            grpLateralDistance.TabStop = false;
            grpLateralDistance.Text = "Lateral distance";
            // 
            // lblPulsesPerUnitLateral
            // 
            lblPulsesPerUnitLateral.AutoSize = true;
            lblPulsesPerUnitLateral.Location = new Point(8, 24);
            lblPulsesPerUnitLateral.Name = "lblPulsesPerUnitLateral";
            lblPulsesPerUnitLateral.Size = new Size(76, 13);
            lblPulsesPerUnitLateral.TabIndex = 26;
            lblPulsesPerUnitLateral.Text = "Pulses per unit";
            // 
            // chkReverseCounterLateral
            // 
            chkReverseCounterLateral.CheckAlign = ContentAlignment.MiddleRight;
            chkReverseCounterLateral.Location = new Point(8, 40);
            chkReverseCounterLateral.Name = "chkReverseCounterLateral";
            chkReverseCounterLateral.Size = new Size(136, 24);
            chkReverseCounterLateral.TabIndex = 29;
            chkReverseCounterLateral.Text = "Reverse counter";
            chkReverseCounterLateral.UseVisualStyleBackColor = true;
            // 
            // txtPulsesPerUnitLateral
            // 
            txtPulsesPerUnitLateral.Location = new Point(128, 16);
            txtPulsesPerUnitLateral.Name = "txtPulsesPerUnitLateral";
            txtPulsesPerUnitLateral.Size = new Size(48, 20);
            txtPulsesPerUnitLateral.TabIndex = 25;
            // 
            // FtDevice_WC_QSB4
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FtDevice_WC_QSB4";
            Load += FtDevice_WC_QSB_S_Load;
            tabOfflineSettings.ResumeLayout(false);
            tabOfflineSettings.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabInternalSettings.ResumeLayout(false);
            tabInternalSettings.PerformLayout();
            grpMainDistance.ResumeLayout(false);
            grpMainDistance.PerformLayout();
            grpLateralDistance.ResumeLayout(false);
            grpLateralDistance.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
