/*
 * Edits the stored per-device settings of one device table entry through a panel of check boxes
 * and a character set list. The constructor builds the controls and marks only the offline and
 * internal tabs as used, which are the two tabs the designer fills with controls. When the panel
 * loads, LoadSettings first sets each caption from its translated setting name, then reads each
 * value by setting key, the entry's internal name and an index. SaveSettings writes the same keys
 * and indexes back from the controls, so a value read under one key and index pair must be written
 * under that same pair.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.DevFt
{
    internal partial class FtDevice_VisatecWKI : FtDevice_Base
    {
        public FtDevice_VisatecWKI(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            // InitializeComponent must run first, because it creates the controls and hooks the
            // Load handler that later fills them.
            InitializeComponent();
            // Only the offline and internal tabs hold controls of this panel, so the online and
            // other tabs are marked unused.
            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = true;
        }

        private void FtDevice_VisatecWKI_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// Sets all captions before any values. The two boxes stored under TestFlag get no
        /// translated caption and keep their designer texts.
        /// </summary>
        private void LoadSettings()
        {
            // set texts
            chkHasLateralDistance.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasLatDistanceDef0);
            // The three analog input boxes share one translated name and differ only by the
            // appended number. That number matches the index used to read and write each box: 2, 3
            // and 4.
            chkHasAnalogInput2.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasAnalogInpN) + " 2";
            chkHasAnalogInput3.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasAnalogInpN) + " 3";
            chkHasAnalogInput4.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasAnalogInpN) + " 4";
            chkHas2VideoInputs.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.Has2VideoInputs);
            chkHasDistanceInversion.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasDistanceInversion);
            chkOneDecimalPlaceDist.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.OneDecimalPlaceDist);
            chkDecimalSeparatorIsDot.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.DecSeparatorIsDot);
            chkChVideoInpInLatMode.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.ChVideoInputInLatMode);
            chkValvaRia7Mode.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.ValvaRia7Mode);
            chkHas35CharsPerLine.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.Has35CharsPerLine);
            chkEnableLoggingBK.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.EnableLoggingBK);
            chkEnableLogging.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.EnableLogging);
            lblCharset.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.Charset);
            // load settings
            chkHasLateralDistance.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef0, m_dte.InternalName, 0);
            // The index here is the input number, so input 2 is read as HasAnalogInpN with index
            // 2. SaveSettings writes it back under the same pair.
            chkHasAnalogInput2.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasAnalogInpN, m_dte.InternalName, 2);
            chkHasAnalogInput3.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasAnalogInpN, m_dte.InternalName, 3);
            chkHasAnalogInput4.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasAnalogInpN, m_dte.InternalName, 4);
            chkHas2VideoInputs.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.Has2VideoInputs, m_dte.InternalName, 0);
            chkHasDistanceInversion.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.HasDistanceInversion, m_dte.InternalName, 0);
            chkOneDecimalPlaceDist.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.OneDecimalPlaceDist, m_dte.InternalName, 0);
            chkDecimalSeparatorIsDot.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.DecSeparatorIsDot, m_dte.InternalName, 0);
            chkChVideoInpInLatMode.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.ChVideoInputInLatMode, m_dte.InternalName, 0);
            chkValvaRia7Mode.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.ValvaRia7Mode, m_dte.InternalName, 0);
            chkHas35CharsPerLine.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.Has35CharsPerLine, m_dte.InternalName, 0);
            // Two different options share the TestFlag key and are told apart only by index: 0 for
            // the current distance counter and 1 for overwriting objects.
            chkCurrentDistanceCounter.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_dte.InternalName, 0);
            chkOverwriteObjects.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_dte.InternalName, 1);
            // The value is cast to string, so anything stored under Charset must be a string for
            // this line to succeed.
            string charset = (string)Settings.GetDeviceSetting(Settings.DevSettings.Charset, m_dte.InternalName, 0);
            // Selecting "--" first gives a default for stored values that are not list items. For
            // example, a stored "EN" then selects that item, while any value not in the list
            // leaves "--" shown.
            cboCharset.SelectedIndex = 0; // --
            if (cboCharset.Items.Contains(charset)) cboCharset.Text = charset;
            chkEnableLoggingBK.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_dte.InternalName, 0);
            chkEnableLogging.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLogging, m_dte.InternalName, 0);
        }

        /// <summary>
        /// Save settings.
        /// </summary>
        public override bool SaveSettings()
        {
            // save settings
            Settings.SetDeviceSetting(Settings.DevSettings.HasLatDistanceDef0, chkHasLateralDistance.Checked, m_dte.InternalName, 0);
            // Each value goes back under the same key, internal name and index it was read from.
            // The method ends by returning true without checking any of the writes.
            Settings.SetDeviceSetting(Settings.DevSettings.HasAnalogInpN, chkHasAnalogInput2.Checked, m_dte.InternalName, 2);
            Settings.SetDeviceSetting(Settings.DevSettings.HasAnalogInpN, chkHasAnalogInput3.Checked, m_dte.InternalName, 3);
            Settings.SetDeviceSetting(Settings.DevSettings.HasAnalogInpN, chkHasAnalogInput4.Checked, m_dte.InternalName, 4);
            Settings.SetDeviceSetting(Settings.DevSettings.Has2VideoInputs, chkHas2VideoInputs.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.HasDistanceInversion, chkHasDistanceInversion.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.OneDecimalPlaceDist, chkOneDecimalPlaceDist.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.DecSeparatorIsDot, chkDecimalSeparatorIsDot.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.ChVideoInputInLatMode, chkChVideoInpInLatMode.Checked, m_dte.InternalName, 0);
            // These writes use the same TestFlag indexes, 0 and 1, as LoadSettings. Swapping the
            // indexes would exchange the two options.
            Settings.SetDeviceSetting(Settings.DevSettings.TestFlag, chkCurrentDistanceCounter.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.TestFlag, chkOverwriteObjects.Checked, m_dte.InternalName, 1);
            Settings.SetDeviceSetting(Settings.DevSettings.ValvaRia7Mode, chkValvaRia7Mode.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.Has35CharsPerLine, chkHas35CharsPerLine.Checked, m_dte.InternalName, 0);
            // The list text is saved as shown, so when no stored charset matched at load, "--" is
            // written back.
            Settings.SetDeviceSetting(Settings.DevSettings.Charset, cboCharset.Text, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.EnableLoggingBK, chkEnableLoggingBK.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.EnableLogging, chkEnableLogging.Checked, m_dte.InternalName, 0);
            // return true for success
            return true;
        }
    }
}
