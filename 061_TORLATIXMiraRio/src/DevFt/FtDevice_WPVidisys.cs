/*
 * Provides a device settings page whose only content is a combo box on the offline tab for the
 * distance counter mode, stored under the device's internal name. On Load the label gets the
 * translated setting name, seven fixed choices are added and the stored code is selected;
 * SaveSettings writes the selected choice's code back.
 */
using System;
using TORLATIX.MiraRio;



namespace TORLATIX.MiraRio.DevFt
{

    partial class FtDevice_WPVidisys: FtDevice_Base
    {

        /// <summary>
        /// Pairs display text with a stored code; because ToString returns DisplayName, the combo
        /// box shows that text.
        /// </summary>
        class ComboBoxCounterTypeItem
        {
            public string DisplayName
            {
                get;
                set;
            }

            /// <summary>
            /// The stored code, listed in display order rather than numeric order; for example
            /// "Input 1, Default" stores 10.
            /// </summary>
            public int Type
            {
                get;
                set;
            }
            public override string ToString()
            {
                return DisplayName;
            }
        }

        public FtDevice_WPVidisys(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
            : base(dev, dte, showInternalSettings)
        {
            InitializeComponent();

            // Only the offline settings tab is marked as present.
            m_HasOfflineSettings = true;
            m_HasOtherSettings = false;
            m_HasOnlineSettings = false;
            m_HasInternalSettings = false;
        }

        private void FtDevice_WPVidisys_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }
        private void LoadSettings()
        {
            this.labelCounter.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.DistanceCounterMode);

            cbxDistanceCounterType.Items.Add(new ComboBoxCounterTypeItem() { DisplayName = "Input 0, Default", Type = 0 });
            cbxDistanceCounterType.Items.Add(new ComboBoxCounterTypeItem() { DisplayName = "Input 1, Default", Type = 10 });
            cbxDistanceCounterType.Items.Add(new ComboBoxCounterTypeItem() { DisplayName = "Input 0, Ibak", Type = 1 });
            cbxDistanceCounterType.Items.Add(new ComboBoxCounterTypeItem() { DisplayName = "Input 1, Ibak", Type = 11 });
            cbxDistanceCounterType.Items.Add(new ComboBoxCounterTypeItem() { DisplayName = "Input 0, Pierpoint", Type = 2 });
            cbxDistanceCounterType.Items.Add(new ComboBoxCounterTypeItem() { DisplayName = "Input 1, Pierpoint", Type = 12 });
            cbxDistanceCounterType.Items.Add(new ComboBoxCounterTypeItem() { DisplayName = "Input 2, Ibak lateral", Type = 23 });

            int val = Settings.GetDeviceSettingInt(Settings.DevSettings.DistanceCounterMode, m_dte.InternalName, 0, null);
            // Selects the first item whose Type equals the stored value; with no match, nothing is
            // selected.
            for (int i = 0; i < cbxDistanceCounterType.Items.Count; i++)
            {
                var item = (ComboBoxCounterTypeItem)cbxDistanceCounterType.Items[i];
                if (val == item.Type)
                {
                    cbxDistanceCounterType.SelectedItem = item;
                    break;
                }
            }
        }
        public override bool SaveSettings()
        {
            // Expects a selection: with none, SelectedItem is null and reading Type throws. It
            // always returns true.
            Settings.SetDeviceSetting(Settings.DevSettings.DistanceCounterMode, ((ComboBoxCounterTypeItem)cbxDistanceCounterType.SelectedItem).Type, m_dte.InternalName, 0);
            return true;
        }
    }
}
