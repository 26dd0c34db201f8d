/*
 * A device settings form built on FtDevice_Base edits three integer border widths and one
 * outlined-text flag. When the form loads, GetSettings reads each stored value under the device
 * table entry's internal name and clamps it into its control's range. It also puts the translated
 * setting name on the matching label and collects one Offline-page XchgDeviceConfiguration per
 * setting. SaveSettings writes the control values back through SaveASetting, which stores only
 * these four setting IDs and logs a warning for any other. InitializeComponent must run first,
 * since the other methods read the controls and their Minimum and Maximum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio.DevFt
{
  /// <summary>
  /// Form for device specific settings
  /// </summary>
  internal class FtDevice_Sensoray2253 : FtDevice_Base
  {
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// The three border inputs sit on the internal settings tab, and this checkbox sits on the
    /// offline tab. Top border allows 0 to 5; left and right allow 0 to 10.
    /// </summary>
    private CheckBox chkOutlinedText;
    private NumericUpDown numRightBorder;
    private Label lblRightBorder;
    private NumericUpDown numLeftBorder;
    private Label lblLeftBorder;
    private NumericUpDown numTopBorder;
    private Label lblTopBorder;
 
    /// <summary>
    /// constructor for the device settings form
    /// </summary>
    public FtDevice_Sensoray2253(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
      : base(dev, dte, showInternalSettings)
    {
      InitializeComponent();
      // Only the offline and internal pages are flagged as present, matching the two tabs
      // InitializeComponent fills with controls.
      m_HasOfflineSettings = true;
      m_HasOtherSettings = false;
      m_HasOnlineSettings = false;
      m_HasInternalSettings = true;
    }


    private void FtDevice_Sensoray2253_Load(object sender, EventArgs e)
    {
      LoadSettings();
    }


    /// <summary>
    /// Loading device settings
    /// </summary>
    private void LoadSettings()
    {
      //Get stored settings of the device
      GetSettings();
    }

    /// <summary>
    /// Save the device settings
    /// </summary>
    /// <returns></returns>
    public override bool SaveSettings()
    {
      // The (int) cast drops the decimal part, though the NumericUpDowns use their default of no
      // decimal places. Each setting is written with Par1 0, the same extra parameter GetSettings
      // reads with.
      SaveASetting(Settings.DevSettings.BorderTop, (int)numTopBorder.Value, 0);
      SaveASetting(Settings.DevSettings.BorderLeft, (int)numLeftBorder.Value, 0);
      SaveASetting(Settings.DevSettings.BorderRight, (int)numRightBorder.Value, 0);
      SaveASetting(Settings.DevSettings.TextOutlined, chkOutlinedText.Checked, 0);
      return true;
    }

    /// <summary>
    /// Get the device's own settings
    /// </summary>
    /// <returns></returns>
    public override List<XchgDeviceConfiguration> GetSettings()
    {
      List<XchgDeviceConfiguration> settings = new List<XchgDeviceConfiguration>();

      XchgDataTypeInt xDataInt;
      
      Settings.DevSettings cfgId = Settings.DevSettings.BorderTop;
      String name = OSDSettingTranslations.DeviceSettingName(cfgId);
      // The stored value goes into xDataInt unchanged, together with the control's range. Only the
      // control's Value is clamped, because assigning a NumericUpDown a value outside its range
      // throws. For example, a stored 8 keeps 8 in xDataInt with range 0..5, but the control shows
      // 5.
      int value = Settings.GetDeviceSettingInt(cfgId, m_dte.InternalName, 0);
      xDataInt = new XchgDataTypeInt(value, (int)numTopBorder.Minimum, (int)numTopBorder.Maximum);
      settings.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tInt, (int)cfgId, 0, xDataInt, null, name, -1));
      // The translated name replaces the designer's placeholder label text and also becomes the
      // entry's display name.
      lblTopBorder.Text = name;
      numTopBorder.Value = clsMath.Clamp(value, (int)numTopBorder.Minimum, (int)numTopBorder.Maximum);

      cfgId = Settings.DevSettings.BorderLeft;
      name = OSDSettingTranslations.DeviceSettingName(cfgId);
      value = Settings.GetDeviceSettingInt(cfgId, m_dte.InternalName, 0);
      xDataInt = new XchgDataTypeInt(value, (int)numLeftBorder.Minimum, (int)numLeftBorder.Maximum);
      settings.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tInt, (int)cfgId, 0, xDataInt, null, name, -1));
      lblLeftBorder.Text = name;
      numLeftBorder.Value = clsMath.Clamp(value, (int)numLeftBorder.Minimum, (int)numLeftBorder.Maximum);

      cfgId = Settings.DevSettings.BorderRight;
      name = OSDSettingTranslations.DeviceSettingName(cfgId);
      value = Settings.GetDeviceSettingInt(cfgId, m_dte.InternalName, 0);
      xDataInt = new XchgDataTypeInt(value, (int)numRightBorder.Minimum, (int)numRightBorder.Maximum);
      settings.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tInt, (int)cfgId, 0, xDataInt, null, name, -1));
      lblRightBorder.Text = name;
      numRightBorder.Value = clsMath.Clamp(value, (int)numRightBorder.Minimum, (int)numRightBorder.Maximum);

      XchgDataTypeBool xDataBool;
      // The entry's name is read from the checkbox text after LoadCheckbox returns, so it carries
      // whatever text that call leaves on the control.
      cfgId = LoadCheckbox(Settings.DevSettings.TextOutlined, chkOutlinedText, null, 0, out xDataBool);
      settings.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, (int)cfgId, 0, xDataBool, null, chkOutlinedText.Text, -1));
      
      return settings;
    }




    /// <summary>
    /// Store a single device setting.
    /// </summary>
    /// <param name="CfgId">Config ID of setting</param>
    /// <param name="value">Value to save</param>
    /// <param name="Par1">Additional setting parameter</param>
    /// <returns>Status of the operation</returns>
    public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
    {
      switch (CfgId)
      {
        // Only these four IDs fall through to storage, and they match exactly what SaveSettings
        // and GetSettings handle.
        case Settings.DevSettings.TextOutlined:
        case Settings.DevSettings.BorderTop:
        case Settings.DevSettings.BorderLeft:
        case Settings.DevSettings.BorderRight:
          Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
          break;
        default:
          // For any other ID nothing is stored; the warning is logged and UnexpectedError is
          // returned.
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.FtDevice, m_dte.InternalName, "SaveASetting", string.Format("Device deos not have setting {0}", CfgId));
          return ReturnCodes.UnexpectedError;
      }
      return ReturnCodes.OK;
    }

    #region Form code 
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // base.Dispose runs on both paths, whether disposing is true or false.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.chkOutlinedText = new System.Windows.Forms.CheckBox();
      this.numRightBorder = new System.Windows.Forms.NumericUpDown();
      this.lblRightBorder = new System.Windows.Forms.Label();
      this.numLeftBorder = new System.Windows.Forms.NumericUpDown();
      this.lblLeftBorder = new System.Windows.Forms.Label();
      this.numTopBorder = new System.Windows.Forms.NumericUpDown();
      this.lblTopBorder = new System.Windows.Forms.Label();
      this.tabOfflineSettings.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabInternalSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numRightBorder)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLeftBorder)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numTopBorder)).BeginInit();
      this.SuspendLayout();
      // 
      // tabOfflineSettings
      // 
      this.tabOfflineSettings.Controls.Add(this.chkOutlinedText);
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
      this.tabInternalSettings.Controls.Add(this.numRightBorder);
      this.tabInternalSettings.Controls.Add(this.lblRightBorder);
      this.tabInternalSettings.Controls.Add(this.numLeftBorder);
      this.tabInternalSettings.Controls.Add(this.lblLeftBorder);
      this.tabInternalSettings.Controls.Add(this.numTopBorder);
      this.tabInternalSettings.Controls.Add(this.lblTopBorder);
      this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
      // 
      // chkOutlinedText
      // 
      this.chkOutlinedText.AutoSize = true;
      this.chkOutlinedText.Location = new System.Drawing.Point(8, 24);
      this.chkOutlinedText.Name = "chkOutlinedText";
      this.chkOutlinedText.Size = new System.Drawing.Size(83, 17);
      this.chkOutlinedText.TabIndex = 6;
      this.chkOutlinedText.Text = "outlined text";
      this.chkOutlinedText.UseVisualStyleBackColor = true;
      // 
      // numRightBorder
      // 
      this.numRightBorder.Location = new System.Drawing.Point(8, 72);
      this.numRightBorder.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numRightBorder.Name = "numRightBorder";
      this.numRightBorder.Size = new System.Drawing.Size(40, 20);
      this.numRightBorder.TabIndex = 11;
      // 
      // lblRightBorder
      // 
      this.lblRightBorder.AutoSize = true;
      this.lblRightBorder.Location = new System.Drawing.Point(64, 72);
      this.lblRightBorder.Name = "lblRightBorder";
      this.lblRightBorder.Size = new System.Drawing.Size(60, 13);
      this.lblRightBorder.TabIndex = 10;
      this.lblRightBorder.Text = "right border";
      // 
      // numLeftBorder
      // 
      this.numLeftBorder.Location = new System.Drawing.Point(8, 48);
      this.numLeftBorder.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numLeftBorder.Name = "numLeftBorder";
      this.numLeftBorder.Size = new System.Drawing.Size(40, 20);
      this.numLeftBorder.TabIndex = 9;
      // 
      // lblLeftBorder
      // 
      this.lblLeftBorder.AutoSize = true;
      this.lblLeftBorder.Location = new System.Drawing.Point(64, 48);
      this.lblLeftBorder.Name = "lblLeftBorder";
      this.lblLeftBorder.Size = new System.Drawing.Size(54, 13);
      this.lblLeftBorder.TabIndex = 8;
      this.lblLeftBorder.Text = "left border";
      // 
      // numTopBorder
      // 
      this.numTopBorder.Location = new System.Drawing.Point(8, 24);
      this.numTopBorder.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.numTopBorder.Name = "numTopBorder";
      this.numTopBorder.Size = new System.Drawing.Size(40, 20);
      this.numTopBorder.TabIndex = 7;
      // 
      // lblTopBorder
      // 
      this.lblTopBorder.AutoSize = true;
      this.lblTopBorder.Location = new System.Drawing.Point(64, 24);
      this.lblTopBorder.Name = "lblTopBorder";
      this.lblTopBorder.Size = new System.Drawing.Size(55, 13);
      this.lblTopBorder.TabIndex = 6;
      this.lblTopBorder.Text = "top border";
      // 
      // FtDevice_Sensoray2253
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "FtDevice_Sensoray2253";
      this.Load += new System.EventHandler(this.FtDevice_Sensoray2253_Load);
      this.tabOfflineSettings.ResumeLayout(false);
      this.tabOfflineSettings.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabInternalSettings.ResumeLayout(false);
      this.tabInternalSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numRightBorder)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLeftBorder)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numTopBorder)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    #endregion
  }
}
