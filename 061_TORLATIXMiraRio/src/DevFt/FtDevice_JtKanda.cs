/*
 * Offline-settings page for a device with two list settings: baudrate and lateral distance counter
 * type. On Load, GetSettings fills both combo boxes through LoadCombobox and also builds a list of
 * XchgDeviceConfiguration entries describing them. SaveSettings passes each combo box's selected
 * index to SaveASetting, which translates the index into the value stored under the device's
 * internal name. The value lists in GetSettings and the index mappings in SaveASetting must stay
 * in the same order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static TORLATIX.MiraRio.ValvaRiaCOMM;
using ValvaRia.VideoInterfaces;

using TORLATIX.Core;
using TORLATIX.MiraRio.Properties;

namespace TORLATIX.MiraRio.DevFt
{
    internal partial class FtDevice_JtKanda : FtDevice_Base
    {
        /// <summary>
        /// Only the offline tab is flagged as used; both combo boxes are placed there by the
        /// designer.
        /// </summary>
        public FtDevice_JtKanda(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }


        private void FtDevice_JtKanda_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }


        /// <summary>
        /// Loading reuses GetSettings for its side effect on the combo boxes and discards the
        /// returned configuration list.
        /// </summary>
        private void LoadSettings()
        {
            GetSettings();
        }

        public override bool SaveSettings()
        {
            // The non-short-circuiting & makes the second setting save even when the first fails;
            // the result is true only if both return eOK.
            return (SaveASetting(Settings.DevSettings.Baudrate, cboBaudrate.SelectedIndex, 0) == ReturnCodes.eOK &
                    SaveASetting(Settings.DevSettings.LateralDistanceCounterType, cboLateralDistanceCounterType.SelectedIndex, 0) == ReturnCodes.eOK);
        }


        public override List<XchgDeviceConfiguration> GetSettings()
        {
            XchgDataTypeList dtl;
            Settings.DevSettings tmpDS;

            List<XchgDeviceConfiguration> DevConfigList = new List<XchgDeviceConfiguration>();



            // Captions and values are parallel lists: index 0 is 230400 and index 1 is 460800, the
            // same mapping SaveASetting applies.
            tmpDS = LoadCombobox(Settings.DevSettings.Baudrate, cboBaudrate, lblBaudrate, null, new List<string>() { "230400", "460800" }, new List<int>() { 230400, 460800 }, 0, 0, out dtl);
            DevConfigList.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tList, (int)tmpDS, 0, dtl, null, lblBaudrate.Text, -1, 0));


            // Indices 0 to 3 correspond to the values 1 to 4, mirrored by the inner switch in
            // SaveASetting.
            tmpDS = LoadCombobox(Settings.DevSettings.LateralDistanceCounterType, cboLateralDistanceCounterType, lblLateralDistanceCounterType, null, new List<string>() { "Sync", "Micro", "SKI", "extern" }, new List<int>() { 1, 2, 3, 4 }, 0, 0, out dtl);
            DevConfigList.Add(new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tList, (int)tmpDS, 0, dtl, null, lblLateralDistanceCounterType.Text, -1, 0));


            return DevConfigList;
        }


        /// <summary>
        /// The value argument is a combo-box index rather than the stored value, and it is cast to
        /// int. Par1 is not read.
        /// </summary>
        public override ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1)
        {
            switch ((CfgId))
            {
                case Settings.DevSettings.Baudrate:
                    // Index 1 stores 460800. Any other index, including -1 when nothing is
                    // selected, stores 230400.
                    Settings.SetDeviceSetting(CfgId, (int)value == 1 ? 460800 : 230400, m_dte.InternalName);
                    break;

                case Settings.DevSettings.LateralDistanceCounterType:
                    // For example, index 2 stores 3. An index outside 0 to 3, such as -1, falls
                    // back to 1.
                    switch ((int) value)
                    {
                        case 0: Settings.SetDeviceSetting(CfgId, 1, m_dte.InternalName); break;
                        case 1: Settings.SetDeviceSetting(CfgId, 2, m_dte.InternalName); break;
                        case 2: Settings.SetDeviceSetting(CfgId, 3, m_dte.InternalName); break;
                        case 3: Settings.SetDeviceSetting(CfgId, 4, m_dte.InternalName); break;
                        default: Settings.SetDeviceSetting(CfgId, 1, m_dte.InternalName); break;
                    }
                    break;

                // Any other setting is logged as an error and rejected without storing anything.
                default:

                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.ValvaRiaCOMM, m_dte.InternalName, "SaveASetting", string.Format("Device deos not have setting {0}", CfgId));
                    return ReturnCodes.eInvalidDesiredValue;
            }

            return ReturnCodes.eOK;
        }

    }
}
