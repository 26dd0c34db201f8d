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
  internal class FtDevice_ShenzhenSinga : FtDevice_Base
  {
    private System.ComponentModel.IContainer components = null;

    private Label lblDistanceUnit;
    private ComboBox cboDistanceUnit;
   
    /// <summary>
    /// constructor for the device settings form
    /// </summary>
    public FtDevice_ShenzhenSinga(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
      : base(dev, dte, showInternalSettings)
    {
      InitializeComponent();
      // Only the offline page is flagged, because the distance unit label and combo box are placed
      // on tabOfflineSettings.
      m_HasOfflineSettings = true;
      m_HasOtherSettings = false;
      m_HasOnlineSettings = false;
      m_HasInternalSettings = false;
    }


    private void FtDevice_ShenzhenSinga_Load(object sender, EventArgs e)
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
      // The index is stored, not the item text. If no item is selected, SelectedIndex is -1 and
      // that is the value saved.
      SaveASetting(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit.SelectedIndex, 0);
      return true;
    }

    /// <summary>
    /// Get the device's own settings
    /// </summary>
    /// <returns></returns>
    public override List<XchgDeviceConfiguration> GetSettings()
    {
      List<XchgDeviceConfiguration> settings = new List<XchgDeviceConfiguration>();

      XchgDataTypeList xDataList;
      // The texts and values must stay in the same order as the designer's Items, because
      // SaveSettings stores SelectedIndex. For example, "m" at index 1 is saved as 1 and must load
      // back from value 1.
      Settings.DevSettings cfgId = LoadCombobox(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit, lblDistanceUnit, null, new List<string>() { "----", "m", "ft" }, new List<int>() { 0, 1, 2 }, 0, 0, out xDataList);
      settings.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tList, (int)cfgId, 0, xDataList, null, lblDistanceUnit.Text, -1));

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
        // This is the only ID the device stores. Others are logged as a warning and answered with
        // UnexpectedError.
        case Settings.DevSettings.DevDistanceUnit:
          Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
          break;
        default:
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
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblDistanceUnit = new System.Windows.Forms.Label();
      this.cboDistanceUnit = new System.Windows.Forms.ComboBox();
      this.tabOfflineSettings.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabOfflineSettings
      // 
      this.tabOfflineSettings.Controls.Add(this.lblDistanceUnit);
      this.tabOfflineSettings.Controls.Add(this.cboDistanceUnit);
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
      // lblDistanceUnit
      // 
      this.lblDistanceUnit.AutoSize = true;
      this.lblDistanceUnit.Location = new System.Drawing.Point(48, 20);
      this.lblDistanceUnit.Name = "lblDistanceUnit";
      this.lblDistanceUnit.Size = new System.Drawing.Size(67, 13);
      this.lblDistanceUnit.TabIndex = 23;
      this.lblDistanceUnit.Text = "distance unit";
      // 
      // cboDistanceUnit
      // 
      this.cboDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDistanceUnit.FormattingEnabled = true;
      this.cboDistanceUnit.Items.AddRange(new object[] {
            "----",
            "m",
            "ft"});
      this.cboDistanceUnit.Location = new System.Drawing.Point(8, 16);
      this.cboDistanceUnit.Name = "cboDistanceUnit";
      this.cboDistanceUnit.Size = new System.Drawing.Size(32, 21);
      this.cboDistanceUnit.TabIndex = 22;
      // 
      // FtDevice_ShenzhenSinga
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "FtDevice_ShenzhenSinga";
      this.Load += new System.EventHandler(this.FtDevice_ShenzhenSinga_Load);
      this.tabOfflineSettings.ResumeLayout(false);
      this.tabOfflineSettings.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #endregion
  }
}
