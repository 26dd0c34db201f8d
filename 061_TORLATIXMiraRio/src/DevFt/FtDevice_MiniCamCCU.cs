/*
 * Provides the per-device settings form for this device type, showing offline checkboxes and a
 * distance display unit combo, plus two logging checkboxes on the internal page. When the form
 * loads, GetSettings passes each control to the base LoadCheckbox or LoadCombobox helpers.
 * SaveSettings sends every value through SaveASetting, which stores it under this device's
 * InternalName. The logging settings are read and written only when m_EnableInternalSettings is
 * true, so both paths show and save the same set.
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
    internal class FtDevice_MiniCamCCU : FtDevice_Base
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkHasInclinationObject;
        private System.Windows.Forms.Label lblDistanceDisplayUnit;
        private System.Windows.Forms.CheckBox chkHasDistanceDisplayUnit;
        private System.Windows.Forms.ComboBox cboDistanceDisplayUnit;
        private System.Windows.Forms.CheckBox chkEnableLoggingBK;
        private System.Windows.Forms.CheckBox chkEnableLogging;
        private System.Windows.Forms.CheckBox chkHasLateralObject;

        /// <summary>
        /// Marks only the offline and internal settings pages as used; the online and other pages
        /// are flagged absent.
        /// </summary>
        public FtDevice_MiniCamCCU( DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings ) : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = true;
        }

        private void FtDevice_MiniCamCCU_Load( object sender, EventArgs e )
        {
            LoadSettings();
        }

        /// <summary>
        /// Keeps the unit combo usable only while its checkbox is ticked; unticking leaves the
        /// selection in place, so SaveSettings still writes it.
        /// </summary>
        private void chkHasDistanceDisplayUnit_CheckedChanged( object sender, EventArgs e )
        {
            cboDistanceDisplayUnit.Enabled = chkHasDistanceDisplayUnit.Checked;
        }
        
        /// <summary>
        /// The configuration list that GetSettings returns is discarded here; only its work on the
        /// controls it hands to the base helpers is used.
        /// </summary>
        private void LoadSettings()
        {
            GetSettings();
        }

        /// <summary>
        /// Each value passes through SaveASetting with Par1 0, which turns the unit combo's index
        /// into a MeasuringUnits code.
        /// </summary>
        public override bool SaveSettings()
        {
            SaveASetting( Settings.DevSettings.HasInclinationLObjectDef0, chkHasInclinationObject.Checked, 0);
            SaveASetting( Settings.DevSettings.HasLatDistanceDef0, chkHasLateralObject.Checked, 0);
            SaveASetting( Settings.DevSettings.HasDistanceDisplayUnit, chkHasDistanceDisplayUnit.Checked, 0);
            SaveASetting( Settings.DevSettings.DistanceDisplayUnit, cboDistanceDisplayUnit.SelectedIndex, 0);

            if (m_EnableInternalSettings == true)
            {
                SaveASetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, 0);
                SaveASetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, 0);
            }

            return true;
        }

        /// <summary>
        /// Builds one XchgDeviceConfiguration per setting, in control order: three booleans and the
        /// unit list on the offline page, then two logging booleans on the internal page when
        /// enabled. This gives four or six entries.
        /// </summary>
        public override List<XchgDeviceConfiguration> GetSettings()
        {
            var list = new List<XchgDeviceConfiguration>();

            XchgDataTypeBool xchgDataTypeBool;
            Settings.DevSettings num = LoadCheckbox( Settings.DevSettings.HasInclinationLObjectDef0, this.chkHasInclinationObject, null, 0, out xchgDataTypeBool);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int) num, 0, xchgDataTypeBool, null, this.chkHasInclinationObject.Text));

            num = LoadCheckbox( Settings.DevSettings.HasLatDistanceDef0, this.chkHasLateralObject, null, 0, out xchgDataTypeBool);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)num, 0, xchgDataTypeBool, null, this.chkHasLateralObject.Text));

            num = LoadCheckbox( Settings.DevSettings.HasDistanceDisplayUnit, this.chkHasDistanceDisplayUnit, null, 0, out xchgDataTypeBool);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int) num, 0, xchgDataTypeBool, null, this.chkHasDistanceDisplayUnit.Text));

            XchgDataTypeList list2;
            // Display strings and integer codes are passed as parallel lists, both ordered m then
            // ft, matching the combo items and the index mapping in SaveASetting.
            num = LoadCombobox( Settings.DevSettings.DistanceDisplayUnit, this.cboDistanceDisplayUnit, lblDistanceDisplayUnit, null, 
                new List<string> {MeasuringUnits.m.ToString() , MeasuringUnits.ft.ToString() }, 
                new List<int> {(int)MeasuringUnits.m , (int)MeasuringUnits.ft }, 
                0, 0, out list2);
            list.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tList, (int)num, 59, list2, null, this.lblDistanceDisplayUnit.Text));
            
            if (m_EnableInternalSettings == true)
            {
                num = LoadCheckbox(Settings.DevSettings.EnableLogging, chkEnableLogging, null, 0, out xchgDataTypeBool);
                list.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)num, 0, xchgDataTypeBool, null, this.chkEnableLogging.Text));

                num = LoadCheckbox(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK, null, 0, out xchgDataTypeBool);
                list.Add(new XchgDeviceConfiguration(CfgDataPages.Internal, CfgDataTypes.tBool, (int)num, 0, xchgDataTypeBool, null, this.chkEnableLoggingBK.Text));
            }

            return list;
        }

        /// <summary>
        /// Unhandled IDs are logged as a forced error and return ReturnCodes.Error without storing
        /// anything.
        /// </summary>
        public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
        {
            switch (CfgId)
            {
                case Settings.DevSettings.HasInclinationLObjectDef0:
                case Settings.DevSettings.HasLatDistanceDef0:
                case Settings.DevSettings.HasDistanceDisplayUnit:
                case Settings.DevSettings.EnableLogging:
                case Settings.DevSettings.EnableLoggingBK:
                    Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
                    break;

                case Settings.DevSettings.DistanceDisplayUnit:
                    // Maps the combo index to a unit code: 0 gives m and 1 gives ft. Any other
                    // value, such as -1 when nothing is selected, falls back to m. value must be a
                    // boxed int or the cast throws.
                    MeasuringUnits mu = MeasuringUnits.m;
                    switch ((int)value)
                    {
                        case 0: mu = MeasuringUnits.m; break;
                        case 1: mu = MeasuringUnits.ft; break;
                        default: break;
                    }
                    Settings.SetDeviceSetting(CfgId, (int)mu, m_dte.InternalName, Par1);
                    break;

                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, clsCore.enmClassTypes.Communication, m_dte.InternalName, 
                        "SaveASetting", String.Format("Device deos not have setting {0}", CfgId));
                    return ReturnCodes.Error;
            }

            return ReturnCodes.Ok; // no error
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
        /// Places the controls on the base class's offline and internal tab pages, sizes the unused
        /// pages, and wires the checkbox and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkHasInclinationObject = new System.Windows.Forms.CheckBox();
            this.chkHasDistanceDisplayUnit = new System.Windows.Forms.CheckBox();
            this.lblDistanceDisplayUnit = new System.Windows.Forms.Label();
            this.cboDistanceDisplayUnit = new System.Windows.Forms.ComboBox();
            this.chkEnableLoggingBK = new System.Windows.Forms.CheckBox();
            this.chkEnableLogging = new System.Windows.Forms.CheckBox();
            this.chkHasLateralObject = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabInternalSettings.SuspendLayout();
            this.SuspendLayout();

            this.tabOfflineSettings.Controls.Add(this.chkHasLateralObject);
            this.tabOfflineSettings.Controls.Add(this.cboDistanceDisplayUnit);
            this.tabOfflineSettings.Controls.Add(this.lblDistanceDisplayUnit);
            this.tabOfflineSettings.Controls.Add(this.chkHasDistanceDisplayUnit);
            this.tabOfflineSettings.Controls.Add(this.chkHasInclinationObject);

            this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);

            this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);

            this.tabInternalSettings.Controls.Add(this.chkEnableLoggingBK);
            this.tabInternalSettings.Controls.Add(this.chkEnableLogging);
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);

            this.chkHasInclinationObject.AutoSize = true;
            this.chkHasInclinationObject.Location = new System.Drawing.Point(8, 8);
            this.chkHasInclinationObject.Name = "chkHasInclinationObject";
            this.chkHasInclinationObject.Size = new System.Drawing.Size(125, 17);
            this.chkHasInclinationObject.TabIndex = 3;
            this.chkHasInclinationObject.Text = "has inclination object";
            this.chkHasInclinationObject.UseVisualStyleBackColor = true;

            this.chkHasDistanceDisplayUnit.AutoSize = true;
            this.chkHasDistanceDisplayUnit.Location = new System.Drawing.Point(8, 48);
            this.chkHasDistanceDisplayUnit.Name = "chkHasDistanceDisplayUnit";
            this.chkHasDistanceDisplayUnit.Size = new System.Drawing.Size(141, 17);
            this.chkHasDistanceDisplayUnit.TabIndex = 5;
            this.chkHasDistanceDisplayUnit.Text = "has distance display unit";
            this.chkHasDistanceDisplayUnit.UseVisualStyleBackColor = true;
            this.chkHasDistanceDisplayUnit.CheckedChanged += new System.EventHandler(this.chkHasDistanceDisplayUnit_CheckedChanged);

            this.lblDistanceDisplayUnit.AutoSize = true;
            this.lblDistanceDisplayUnit.Location = new System.Drawing.Point(80, 72);
            this.lblDistanceDisplayUnit.Name = "lblDistanceDisplayUnit";
            this.lblDistanceDisplayUnit.Size = new System.Drawing.Size(102, 13);
            this.lblDistanceDisplayUnit.TabIndex = 5;
            this.lblDistanceDisplayUnit.Text = "distance display unit";

            this.cboDistanceDisplayUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDistanceDisplayUnit.FormattingEnabled = true;
            this.cboDistanceDisplayUnit.Items.AddRange(new object[] {
            "m",
            "ft, in"});
            this.cboDistanceDisplayUnit.Location = new System.Drawing.Point(24, 64);
            this.cboDistanceDisplayUnit.Name = "cboDistanceDisplayUnit";
            this.cboDistanceDisplayUnit.Size = new System.Drawing.Size(48, 21);
            this.cboDistanceDisplayUnit.TabIndex = 21;

            this.chkEnableLoggingBK.AutoSize = true;
            this.chkEnableLoggingBK.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableLoggingBK.Location = new System.Drawing.Point(8, 24);
            this.chkEnableLoggingBK.Name = "chkEnableLoggingBK";
            this.chkEnableLoggingBK.Size = new System.Drawing.Size(155, 17);
            this.chkEnableLoggingBK.TabIndex = 10;
            this.chkEnableLoggingBK.Text = "enable background logging";
            this.chkEnableLoggingBK.UseVisualStyleBackColor = false;

            this.chkEnableLogging.AutoSize = true;
            this.chkEnableLogging.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableLogging.Location = new System.Drawing.Point(8, 8);
            this.chkEnableLogging.Name = "chkEnableLogging";
            this.chkEnableLogging.Size = new System.Drawing.Size(95, 17);
            this.chkEnableLogging.TabIndex = 9;
            this.chkEnableLogging.Text = "enable logging";
            this.chkEnableLogging.UseVisualStyleBackColor = false;

            this.chkHasLateralObject.AutoSize = true;
            this.chkHasLateralObject.Location = new System.Drawing.Point(8, 28);
            this.chkHasLateralObject.Name = "chkHasLateralObject";
            this.chkHasLateralObject.Size = new System.Drawing.Size(242, 17);
            this.chkHasLateralObject.TabIndex = 4;
            this.chkHasLateralObject.Text = "has lateral object (version 3.3 and higher only)";
            this.chkHasLateralObject.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_MiniCamCCU";
            this.Load += new System.EventHandler(this.FtDevice_MiniCamCCU_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabInternalSettings.ResumeLayout(false);
            this.tabInternalSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
