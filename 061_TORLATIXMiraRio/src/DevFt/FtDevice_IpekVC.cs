/*
 * Shows and stores one device entry's settings on a settings page. GetSettings reads each stored
 * value, puts it into the matching control and also returns it as a list of
 * XchgDeviceConfiguration entries. SaveSettings reads the controls back and hands each value to
 * SaveASetting, which writes it under the device's internal name. Combobox settings are passed as
 * indexes, and SaveASetting turns the encoding and baud rate indexes into the numbers that are
 * stored. The detected device type and version are shown read-only, and the detected type decides
 * whether the distance unit is offered at all. Internal settings are loaded and saved only when
 * m_EnableInternalSettings is set.
 */
namespace TORLATIX.MiraRio.DevFt
{
  using TORLATIX.Core;
  using System;
  using System.Collections.Generic;
  using global::ValvaRia.VideoInterfaces;
  using static TORLATIX.MiraRio.ValvaRiaCOMM;

  //============================================================================================================================================
  internal partial class FtDevice_IpekVC : FtDevice_Base
  {
    //************************************************************************
    public FtDevice_IpekVC(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
    {
      // The designer controls are created before the page flags are set; the offline and internal
      // pages are marked as present, the online and other pages as absent.
      InitializeComponent();
      m_HasOfflineSettings = true;
      m_HasOtherSettings = false;
      m_HasOnlineSettings = false;
      m_HasInternalSettings = true;
    } // End FtDevice_IpekVC()


    //************************************************************************
    private void FtDevice_IpekVC_Load(object sender, EventArgs e)
    {
      LoadSettings();
    }


    //************************************************************************
    private void LoadSettings()
    {
      // GetSettings is called here only to fill the controls; the list it returns is dropped.
      GetSettings();
    } // End LoadSettings()


    //************************************************************************
    public override bool SaveSettings()
    {
      // Indexes, not code pages, are passed; SaveASetting maps them, so the order of the
      // cboEncoding items must match its switch.
      SaveASetting(Settings.DevSettings.EncodingCodePage, cboEncoding.SelectedIndex, 0);
      // For a detected VC500, GetSettings forces this box to index 0, so index 0 is what gets
      // stored.
      SaveASetting(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit.SelectedIndex, 0);
      // This uses the same gate as GetSettings, so internal values are only written when their
      // controls were loaded.
      if (m_EnableInternalSettings)
      {
        SaveASetting(Settings.DevSettings.OverwriteDetectedFeatures, chkOverwriteFeatures.Checked, 0);
        SaveASetting(Settings.DevSettings.UseUnicode, chkUseUnicode.Checked, 0);
        SaveASetting(Settings.DevSettings.UseUTF16, chkUseUTF16.Checked, 0);
        SaveASetting(Settings.DevSettings.UseWriteTextCommand, chkUseTextWriteCommand.Checked, 0);
        SaveASetting(Settings.DevSettings.Baudrate, cboBaudrate.SelectedIndex, 0);
      }
      // SaveASetting's return codes are not checked; the result is true even if one setting
      // returned Failed.
      return true;
    } // End SaveSettings()


    //************************************************************************
    public override List<XchgDeviceConfiguration> GetSettings()
    {
      List<XchgDeviceConfiguration> ReturnList;
      XchgDeviceConfiguration Configuration;
      XchgDataTypeBool CfgBool;
      XchgDataTypeList CfgList;
      XchgDataTypeString CfgString;
      Settings.DevSettings Ident;
      string strOption, strCaption;

      ReturnList = new List<XchgDeviceConfiguration>();

      // This defaults to 0 when nothing is stored, and 0 is shown as "unknown" below.
      int detectedDeviceType = Settings.GetDeviceSettingInt(Settings.DevSettings.LastKnownDevType, m_dte.InternalName, 0);

      //=== encoding list
      Ident = LoadCombobox(Settings.DevSettings.EncodingCodePage, cboEncoding, lblEncoding, null,
        ["West Europe (iso-8859-15)", "South East Europe (iso-8859-16)", "Central Europe (iso-8859-2)", "Cyrillic (iso-8859-5)", "--------"],
        [28605, 28606, 28592, 28595, 0],
        4, 0, out CfgList);
      // The caption list and value list passed above are parallel; the values are the code pages
      // that SaveASetting writes, with "--------" paired with 0.
      ReturnList.Add(new XchgDeviceConfiguration
        (CfgDataPages.Offline, CfgDataTypes.tList, (int)Ident, 0, CfgList, null, lblEncoding.Text));

      //=== distance unit
      Ident = LoadCombobox(Settings.DevSettings.DevDistanceUnit, cboDistanceUnit, lblDistanceUnit, null,
        ["----", "m", "ft"],
        [0, 1, 2],
        0, 0, out CfgList);

      // For type 7 the distance unit is reset and disabled and no entry is added, so callers of
      // GetSettings get no distance unit setting for this device.
      if (detectedDeviceType == 7) // VC500
      {
        cboDistanceUnit.SelectedIndex = 0; // VC500 has no distance unit
        cboDistanceUnit.Enabled = false;  // VC500 has no distance unit
      }
      else
      {
        ReturnList.Add(new XchgDeviceConfiguration
        (CfgDataPages.Offline, CfgDataTypes.tList, (int)Ident, 0, CfgList, null, lblDistanceUnit.Text));
      }

      //=== show detected features
      Ident = Settings.DevSettings.LastKnownDevType;
      strCaption = "detected device:";
      // Any type outside 0 to 7 falls through to "unknown"; for example, 9 is shown as unknown.
      strOption = detectedDeviceType switch
      {
        0 => "unknown",
        1 => "invalid",
        2 => "old VC or DCX",
        3 => "VC",
        4 => "DCX",
        5 => "DE08",
        6 => "DE03SW",
        7 => "VC500",
        _ => "unknown",
      };

      label1.Text = strCaption;
      lblDetectedDevice.Text = strOption;

      CfgString = new XchgDataTypeString(strOption);
      // Both detected values are added as tLabel entries; SaveASetting has no case for
      // LastKnownDevType or LastKnownDevVersionV and would return Failed for them.
      ReturnList.Add(new XchgDeviceConfiguration
      (CfgDataPages.Offline, CfgDataTypes.tLabel, (int)Ident, 0, CfgString, null, strCaption, -1, 1));
      
      //==========
      Ident = Settings.DevSettings.LastKnownDevVersionV;
      strCaption = "detected version:";
      // The value is read as an object and turned into text, so whatever type is stored is shown
      // through its ToString.
      strOption = Settings.GetDeviceSetting(Settings.DevSettings.LastKnownDevVersionV, m_dte.InternalName, 0).ToString();
      label2.Text = strCaption;
      lblDetectedVersion.Text = strOption;

      CfgString = new XchgDataTypeString(strOption);
      Configuration = new XchgDeviceConfiguration
        (CfgDataPages.Offline, CfgDataTypes.tLabel, (int)Ident, 0, CfgString, null, strCaption, -1, 1);
      ReturnList.Add(Configuration);

      //=== internal settings
      if (m_EnableInternalSettings)
      {
        //=== overwrite detected settings
        Ident = LoadCheckbox(Settings.DevSettings.OverwriteDetectedFeatures, chkOverwriteFeatures, "overwrite detected features", 0, out CfgBool);
        ReturnList.Add(new XchgDeviceConfiguration
              (CfgDataPages.Internal, CfgDataTypes.tBool, (int)Ident, 0, CfgBool, null, chkOverwriteFeatures.Text));

        //=== use unicode
        Ident = LoadCheckbox(Settings.DevSettings.UseUnicode, chkUseUnicode, "use unicode (DCX)", 0, out CfgBool);
        ReturnList.Add(new XchgDeviceConfiguration
              (CfgDataPages.Internal, CfgDataTypes.tBool, (int)Ident, 133, CfgBool, null, chkUseUnicode.Text));

        //=== use utf16
        Ident = LoadCheckbox(Settings.DevSettings.UseUTF16, chkUseUTF16, "UTF-16 (DCX)", 0, out CfgBool);
        ReturnList.Add(new XchgDeviceConfiguration
              (CfgDataPages.Internal, CfgDataTypes.tBool, (int)Ident, 134, CfgBool, null, chkUseUTF16.Text));

        //=== use unicode write command
        Ident = LoadCheckbox(Settings.DevSettings.UseWriteTextCommand, chkUseTextWriteCommand, "use text write command", 0, out CfgBool);
        ReturnList.Add(new XchgDeviceConfiguration
              (CfgDataPages.Internal, CfgDataTypes.tBool, (int)Ident, 133, CfgBool, null, chkUseTextWriteCommand.Text));

        // Baudrate
        Ident = LoadCombobox(Settings.DevSettings.Baudrate, cboBaudrate, label3, null,
          ["9600", "19200", "38400", "57600", "115200"],
          [9600, 19200, 38400, 57600, 115200],
          0, 0, out CfgList);
        ReturnList.Add(new XchgDeviceConfiguration
          (CfgDataPages.Internal, CfgDataTypes.tList, (int)Ident, 0, CfgList, null, label3.Text));
      }

      return ReturnList;
    } // End GetSettings()


    //************************************************************************
    public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
    {
      int Baudrate;

      switch (CfgId)
      {
        case Settings.DevSettings.EncodingCodePage:
          // The combobox index is mapped back to a code page: index 2 gives 28592, while 4
          // ("--------"), -1 (no selection) or any other index gives 0. The cast requires value to
          // be a boxed int.
          Baudrate = ((int)value) switch
          {
            0 => 28605,
            1 => 28606,
            2 => 28592,
            3 => 28595,
            _ => 0,
          };
          Settings.SetDeviceSetting(CfgId, Baudrate, m_dte.InternalName, Par1);
          break;

        case Settings.DevSettings.DevDistanceUnit:
          Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
          break;

        case Settings.DevSettings.OverwriteDetectedFeatures:
        case Settings.DevSettings.UseUnicode:
        case Settings.DevSettings.UseUTF16:
        case Settings.DevSettings.UseWriteTextCommand:
          Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
          break;

        case Settings.DevSettings.Baudrate:
          // Index 3 gives 57600; any index outside 0 to 4, including -1, falls back to 9600. Par1
          // is not passed on here, and 0 is stored with the value instead.
          Baudrate = ((int)value) switch
          {
            0 => 9600,
            1 => 19200,
            2 => 38400,
            3 => 57600,
            4 => 115200,
            _ => 9600,
          };
          Settings.SetDeviceSetting(CfgId, Baudrate, m_dte.InternalName, 0);
          break;

        default:
          // Unknown ids are logged and reported as Failed without anything being written.
          clsLogging.WriteForcedMsg(
            clsLogging.enmMsgTypes.Debug,
            clsCore.enmClassTypes.DynamicDLL,
            m_dte.InternalName,
            "SaveASetting",
            $"Device deos not have setting {CfgId}");
          return ReturnCodes.Failed;
      }

      return ReturnCodes.Ok;
    } // End SaveASetting()

  } // End FtDevice_IpekVC
} // End DevFt
