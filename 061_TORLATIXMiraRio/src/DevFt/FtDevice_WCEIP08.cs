/*
 * Settings panel for one device type that shows stored per-device settings and sends commands to
 * the connected device. On Load, LoadSettings copies stored values into the controls. SaveSettings
 * writes back only the three offline checkboxes. The online buttons call m_Device.ExecuteFunction
 * directly, and the two counter Set buttons also persist what they sent. Stored values are keyed
 * by m_dte.InternalName plus an index: 0 for device-wide values, 1 and 2 for the two counters. The
 * counter 1 and counter 2 handlers are mirror images that differ only in their indices.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.DevFt
{
    internal partial class FtDevice_WCEIP08 : FtDevice_Base
    {
        /// <summary>
        /// InitializeComponent has to run before anything touches the controls, because it creates
        /// them. The four flags then record that this panel has offline and online settings but no
        /// other or internal ones.
        /// </summary>
        public FtDevice_WCEIP08(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
           : base(dev, dte, showInternalSettings)
        {
            this.InitializeComponent();

            this.m_HasOfflineSettings = true;
            this.m_HasOtherSettings = false;
            this.m_HasOnlineSettings = true;
            this.m_HasInternalSettings = false;
        }

        /// <summary>
        /// All control filling happens in LoadSettings, so the stored values are read each time
        /// this Load event fires.
        /// </summary>
        private void FtDevice_WCEIP08_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// The three offline checkbox captions are replaced with translated setting names,
        /// overriding the designer text.
        /// </summary>
        private void LoadSettings()
        {
            chkHasInclination.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.HasInclinationLDef0);
            chkChangeVidInputInLatMode.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.ChVideoInputInLatMode);
            chkChangeDistCountInLatMode.Text = OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.ChDistCounterInLatMode);

            // The stored HasInclinationLDef0 value is not read here, so this checkbox always
            // starts unchecked, and the designer keeps it hidden.
            chkHasInclination.Checked = false;
            chkChangeVidInputInLatMode.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.ChVideoInputInLatMode, m_dte.InternalName, 0);
            chkChangeDistCountInLatMode.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.ChDistCounterInLatMode, m_dte.InternalName, 0);

            // Index 1 selects counter 1's stored values; the text boxes show the integers as plain
            // decimal text.
            txtCounter1Circumference.Text = ((int)Settings.GetDeviceSettingInt(Settings.DevSettings.WheelCircumference, m_dte.InternalName, 1, null)).ToString();
            txtCounter1PPRev.Text = ((int)Settings.GetDeviceSettingInt(Settings.DevSettings.PulsesPerRevolution, m_dte.InternalName, 1, null)).ToString();
            txtCounter1Caption.Text = (string)Settings.GetDeviceSetting(Settings.DevSettings.DistanceCaption, m_dte.InternalName, 1);
            chkCounter1CaptionVisible.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.DistanceCaptionVisible, m_dte.InternalName, 1);
            chkCounter1LastDigit.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.DistanceLastDigitVisible, m_dte.InternalName, 1);

            txtCounter2Circumference.Text = ((int)Settings.GetDeviceSettingInt(Settings.DevSettings.WheelCircumference, m_dte.InternalName, 2, null)).ToString();
            txtCounter2PPRev.Text = ((int)Settings.GetDeviceSettingInt(Settings.DevSettings.PulsesPerRevolution, m_dte.InternalName, 2, null)).ToString();
            txtCounter2Caption.Text = (string)Settings.GetDeviceSetting(Settings.DevSettings.DistanceCaption, m_dte.InternalName, 2);
            chkCounter2CaptionVisible.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.DistanceCaptionVisible, m_dte.InternalName, 2);
            chkCounter2LastDigit.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.DistanceLastDigitVisible, m_dte.InternalName, 2);

            // With no device, or with a unit that is neither meter nor feet, both distance radios
            // stay unchecked. radFeet is disabled in the designer, but it can still be checked
            // from code here.
            if (m_Device != null)
            {
                if (m_Device.m_DevDistanceUnit == ValvaRiaCOMM.DistanceUnits.meter)
                {
                    radMeter.Checked = true;
                }
                else if (m_Device.m_DevDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet)
                {
                    radFeet.Checked = true;
                }
            }
            // chkHasInclination was set to false above, so this branch always runs and the
            // inclination group is disabled as well as hidden.
            if (!chkHasInclination.Checked)
            {
                grpInclinationUnit.Enabled = false;
            }

            // The inclination unit is a device-wide value read with index 0. When it is false,
            // Percent is checked.
            if (Settings.GetDeviceSettingBool(Settings.DevSettings.InclinationUnitIsDegreeDef0, m_dte.InternalName, 0))
            {
                radDegree.Checked = true;
            }
            else
            {
                radPercent.Checked = true;
            }
        }

        /// <summary>
        /// Only the offline tab is persisted here; counter values are saved by their Set buttons
        /// instead. The method returns true without checking anything.
        /// </summary>
        public override bool SaveSettings()
        {
            Settings.SetDeviceSetting(Settings.DevSettings.HasInclinationLDef0, chkHasInclination.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.ChVideoInputInLatMode, chkChangeVidInputInLatMode.Checked, m_dte.InternalName, 0);
            Settings.SetDeviceSetting(Settings.DevSettings.ChDistCounterInLatMode, chkChangeDistCountInLatMode.Checked, m_dte.InternalName, 0);

            return true;
        }

        /// <summary>
        /// Sends ClearScreen with every numeric argument set to zero.
        /// </summary>
        private void btnCLS_Click(object sender, EventArgs e)
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ClearScreen, 0, 0, 0);
        }

        /// <summary>
        /// Meter is sent as 1 and feet as 2. If neither radio is checked, no command is sent.
        /// </summary>
        private void btnSetDistanceUnit_Click(object sender, EventArgs e)
        {
            if (radMeter.Checked)
            {
                m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.DistanceUnit, 1, 0, 0);
            }
            else if (radFeet.Checked)
            {
                m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.DistanceUnit, 2, 0, 0);
            }
        }

        /// <summary>
        /// The caption is limited to four characters, and any failed uint.Parse (empty text,
        /// letters, "-5") leaves the handler through the catch. In that case nothing is sent to the
        /// device and nothing is saved.
        /// </summary>
        private void btnCounter1SetValues_Click(object sender, EventArgs e)
        {
            // set caption, wheel circumference and pulses per revolution
            string caption;
            uint wheelCircumference, pulsesPerRevolution;
            try
            {
                caption = txtCounter1Caption.Text;
                // Longer captions are cut to their first four characters, for example "DIST1"
                // becomes "DIST".
                if (caption.Length > 4)
                {
                    caption = caption.Substring(0, 4);
                }
                wheelCircumference = uint.Parse(txtCounter1Circumference.Text);
                pulsesPerRevolution = uint.Parse(txtCounter1PPRev.Text);
            }
            catch
            {
                return;
            }

            // Counter 1's caption, visibility and last-digit commands address index 2, while
            // DistanceCounterSetup below addresses counter 1. The last digit is sent as 2 when
            // checked and as 1 when unchecked.
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.SetDistanceCaption, 2, 0, 0, caption);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ShowDistanceCaption, 2, chkCounter1CaptionVisible.Checked ? 1 : 0, 0);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.LastVisibleDistanceDigit, 2, chkCounter1LastDigit.Checked ? 2 : 1, 0);
            // The uint values are cast to int in an unchecked context, so an entry above
            // int.MaxValue wraps around; 3000000000 is sent as -1294967296.
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.DistanceCounterSetup, 1, (int)wheelCircumference, (int)pulsesPerRevolution);

            // ShowObjects runs after all four counter commands, and it ends with a screen clear.
            ShowObjects();

            // Settings are written only after the device commands, and they use counter index 1.
            // They are stored as uint, while LoadSettings reads them back as int.
            Settings.SetDeviceSetting(Settings.DevSettings.WheelCircumference, wheelCircumference, m_dte.InternalName, 1);
            Settings.SetDeviceSetting(Settings.DevSettings.PulsesPerRevolution, pulsesPerRevolution, m_dte.InternalName, 1);
            Settings.SetDeviceSetting(Settings.DevSettings.DistanceCaption, caption, m_dte.InternalName, 1);
            Settings.SetDeviceSetting(Settings.DevSettings.DistanceCaptionVisible, chkCounter1CaptionVisible.Checked, m_dte.InternalName, 1);
            Settings.SetDeviceSetting(Settings.DevSettings.DistanceLastDigitVisible, chkCounter1LastDigit.Checked, m_dte.InternalName, 1);
        }

        /// <summary>
        /// Mirrors the counter 1 handler, using index 3 for the caption commands, counter 2 for
        /// setup and index 2 for the stored settings.
        /// </summary>
        private void btnCounter2SetValues_Click(object sender, EventArgs e)
        {
            // set caption, wheel circumference and pulses per revolution
            string caption;
            uint wheelCircumference, pulsesPerRevolution;
            try
            {
                caption = txtCounter2Caption.Text;
                if (caption.Length > 4)
                {
                    caption = caption.Substring(0, 4);
                }
                wheelCircumference = uint.Parse(txtCounter2Circumference.Text);
                pulsesPerRevolution = uint.Parse(txtCounter2PPRev.Text);
            }
            catch
            {
                return;
            }

            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.SetDistanceCaption, 3, 0, 0, caption);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ShowDistanceCaption, 3, chkCounter2CaptionVisible.Checked ? 1 : 0, 0);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.LastVisibleDistanceDigit, 3, chkCounter2LastDigit.Checked ? 2 : 1, 0);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.DistanceCounterSetup, 2, (int)wheelCircumference, (int)pulsesPerRevolution);

            ShowObjects();

            Settings.SetDeviceSetting(Settings.DevSettings.WheelCircumference, wheelCircumference, m_dte.InternalName, 2);
            Settings.SetDeviceSetting(Settings.DevSettings.PulsesPerRevolution, pulsesPerRevolution, m_dte.InternalName, 2);
            Settings.SetDeviceSetting(Settings.DevSettings.DistanceCaption, caption, m_dte.InternalName, 2);
            Settings.SetDeviceSetting(Settings.DevSettings.DistanceCaptionVisible, chkCounter2CaptionVisible.Checked, m_dte.InternalName, 2);
            Settings.SetDeviceSetting(Settings.DevSettings.DistanceLastDigitVisible, chkCounter2LastDigit.Checked, m_dte.InternalName, 2);
        }

        /// <summary>
        /// Sends only a direction command for counter 1. Nothing is stored locally, so each click
        /// issues another command.
        /// </summary>
        private void btnCounter1ChangeDirection_Click(object sender, EventArgs e)
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.CounterDirection, 1, 0, 0);
        }

        private void btnCounter2ChangeDirection_Click(object sender, EventArgs e)
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.CounterDirection, 2, 0, 0);
        }

        /// <summary>
        /// If neither radio is checked, no command is sent, and the chosen unit is not saved by
        /// this handler.
        /// </summary>
        private void btnSetInclinationUnit_Click(object sender, EventArgs e)
        {
            if (radDegree.Checked)
            {
                m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.InclinationUnit, 2, 0, 0); // 2-using degrees, 1-using percents
            }
            else if (radPercent.Checked)
            {
                m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.InclinationUnit, 1, 0, 0); // 2-using degrees, 1-using percents
            }
        }

        /// <summary>
        /// For objects 2 and 3, the caption indices used by counters 1 and 2, a TranslucentBox
        /// command is sent and then ObjectVisible with 1. The screen is cleared after both objects
        /// are set.
        /// </summary>
        private void ShowObjects()
        {
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.TranslucentBox, 2, 5, 5, null);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ObjectVisible, 2, 1, 0, null);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.TranslucentBox, 3, 5, 6, null);
            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ObjectVisible, 3, 1, 0, null);

            m_Device.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ClearScreen, 0, 0, 0);
        }
    }
}
