/*
 * Settings page for a device reached over TCP, holding an IP address and port on the offline page
 * plus two logging switches. GetSettings reads the stored values into the text boxes and
 * checkboxes and returns them as XchgDeviceConfiguration entries; the address and port entries
 * also carry their defaults. SaveSettings parses the text boxes and passes each valid value to
 * SaveASetting, which writes it under the device's internal name. A stored address equal to
 * IPAddress.Any, or a port of zero or below, is shown as cDefIP or cDefPort.
 */
namespace TORLATIX.MiraRio.DevFt
{
  using TORLATIX.Core;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Net;
  using global::ValvaRia.VideoInterfaces;
  using static TORLATIX.MiraRio.ValvaRiaCOMM;

  //============================================================================================================================================
  internal partial class FtDevice_IpekVC_TCP : FtDevice_Base
  {
    /// <summary>
    /// This is shown when the stored address equals IPAddress.Any, and it is also what btnDefaultIP
    /// writes into the text box.
    /// </summary>
    private const string cDefIP = "000.000.000.000";
    /// <summary>
    /// This port is used when the stored port is 0 or negative, and it is also what btnDefaultPort
    /// writes.
    /// </summary>
    private const int cDefPort = 32000;

    //************************************************************************
    public FtDevice_IpekVC_TCP(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
    {
      // The offline and other pages are marked as present and the internal page as absent.
      InitializeComponent();
      m_HasOfflineSettings = true;
      m_HasOtherSettings = true;
      m_HasOnlineSettings = false;
      m_HasInternalSettings = false;
    } // End FtDevice_IpekVC_TCP()


    //************************************************************************
    private void FtDevice_IpekVC_TCP_Load(object sender, EventArgs e)
    {
      LoadSettings();
    }


    //************************************************************************
    private void LoadSettings()
    {
      // GetSettings runs here only to fill the controls; its list is discarded.
      GetSettings();
    } // End LoadSettings()


    //************************************************************************
    public override bool SaveSettings()
    {

      // Text that is not a valid address is skipped silently, so the previously stored address
      // stays.
      if (IPAddress.TryParse(txtIPAddress.Text, out IPAddress Address))
      {
        SaveASetting(Settings.DevSettings.IPAddress, Address, 0);
      }

      // Non-numeric text or values above 65535, such as "70000", fail the parse, and the old port
      // is kept.
      if (ushort.TryParse(txtNetworkPort.Text, out ushort Port))
      {
        SaveASetting(Settings.DevSettings.NetworkPort, Port, 0);
      }

      SaveASetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, 0);
      SaveASetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, 0);

      // The result is always true; SaveASetting's results are not checked.
      return true;
    } // End SaveSettings()

    //************************************************************************
    private void btnDefaultIP_Click(object sender, EventArgs e)
    {
      // This only fills the text box; nothing is stored until SaveSettings runs.
      txtIPAddress.Text = cDefIP;
    }

    //************************************************************************
    private void btnDefaultPort_Click(object sender, EventArgs e)
    {
      txtNetworkPort.Text = cDefPort.ToString();
    }

    //************************************************************************
    public override List<XchgDeviceConfiguration> GetSettings()
    {
      List<XchgDeviceConfiguration> ReturnList;
      XchgDataTypeIPAddress CfgIPAddress, CfgIPAddressDef;
      XchgDataTypeInt CfgPort, CfgPortDef;
      XchgDataTypeBool CfgBool;
      Settings.DevSettings Ident;
      string Caption;
      IPAddress IP;
      int Port;

      ReturnList = new List<XchgDeviceConfiguration>();

      Ident = Settings.DevSettings.IPAddress;
      Caption = OSDSettingTranslations.DeviceSettingName(Ident);
      // The stored value is cast straight to IPAddress, so the setting must hold an IPAddress
      // object, which is what SaveSettings stores.
      IP = (IPAddress)Settings.GetDeviceSetting(Ident, m_dte.InternalName, 0);
      if (IPAddress.Any.Equals(IP))
      {
        IP = IPAddress.Parse(cDefIP);
      }

      CfgIPAddress = new XchgDataTypeIPAddress(IP.ToString());
      CfgIPAddressDef = new XchgDataTypeIPAddress(cDefIP);
      ReturnList.Add(new XchgDeviceConfiguration
        (CfgDataPages.Offline, CfgDataTypes.tIPAddress, (int)Ident, 0, CfgIPAddress, CfgIPAddressDef, Caption));
      lblIPAddress.Text = Caption;
      txtIPAddress.Text = IP.ToString();

      Ident = Settings.DevSettings.NetworkPort;
      Caption = OSDSettingTranslations.DeviceSettingName(Ident);
      Port = Settings.GetDeviceSettingInt(Ident, m_dte.InternalName, 0);
      // A stored value of 0 or below, such as 0 when nothing is stored, is shown as 32000.
      if (Port <= 0)
      {
        Port = cDefPort;
      }

      // The range 0 to 65535 matches what SaveSettings accepts, which parses the text as
      // ushort (0 to 65535).
      CfgPort = new XchgDataTypeInt(Port, 0, 65535);
      CfgPortDef = new XchgDataTypeInt(cDefPort, 0, 65535);
      ReturnList.Add(new XchgDeviceConfiguration
        (CfgDataPages.Offline, CfgDataTypes.tInt, (int)Ident, 0, CfgPort, CfgPortDef, Caption));
      lblNetworkPort.Text = Caption;
      txtNetworkPort.Text = Port.ToString();

      Ident = LoadCheckbox(Settings.DevSettings.EnableLogging, chkEnableLogging, null, 0, out CfgBool);
      // The entries for both logging checkboxes use CfgDataPages.Internal, while the controls
      // themselves are placed on tabOtherSettings.
      ReturnList.Add(new XchgDeviceConfiguration
            (CfgDataPages.Internal, CfgDataTypes.tBool, (int)Ident, 0, CfgBool, null, chkEnableLogging.Text));

      Ident = LoadCheckbox(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK, null, 0, out CfgBool);
      ReturnList.Add(new XchgDeviceConfiguration
            (CfgDataPages.Internal, CfgDataTypes.tBool, (int)Ident, 0, CfgBool, null, chkEnableLoggingBK.Text));

      return ReturnList;
    } // End GetSettings()

    //************************************************************************
    public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
    {
      // All four handled ids are written unchanged under the device name with Par1; no conversion
      // happens here.
      switch (CfgId)
      {
        case Settings.DevSettings.IPAddress:
          Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
          break;

        case Settings.DevSettings.NetworkPort:
        case Settings.DevSettings.EnableLogging:
        case Settings.DevSettings.EnableLoggingBK:
          Settings.SetDeviceSetting(CfgId, value, m_dte.InternalName, Par1);
          break;

        default:
          // Any other id is logged at debug level and returns Failed without anything being
          // stored.
          clsLogging.WriteForcedMsg(
            clsLogging.enmMsgTypes.Debug,
            clsCore.enmClassTypes.DynamicDLL,
            m_dte.InternalName,
            "SaveASetting",
            $"Device does not have setting {CfgId}");
          return ReturnCodes.Failed;
      }

      return ReturnCodes.Ok;
    } // End SaveASetting()

  } // End FtDevice_IpekVC_TCP
} // End DevFt
