/*
 * Lets the user assign a device, and a serial port where the device needs one, to each of five
 * slots, and shows the live status of the running devices. On load, each slot's device combo is
 * filled with every enabled, licensed and subscription-cleared entry, the current configuration is
 * preselected, and a 500 ms timer starts copying each instance's connection flag, init result and
 * timeout count into the status grid. Slot i ties together row i of the combo table, label i, info
 * button i, change flag i, grid row i and entry i of m_devList, so all of these must stay in the
 * same order. Save and Test both turn the selections into ConfiguredDevices through SaveConfig.
 * Save then closes with OK, while Test raises Reinit so the owner can rebuild the devices, then
 * reloads the instances and shows their status.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using TORLATIX.ValvaRia.ResourcesPool;

namespace TORLATIX.MiraRio.UI
{
    public partial class dlgSelectDevices : Form
    {
        // ----------------------------------------------------------------------------------------------------------- public delegates

        public delegate void ReinitEvent(dlgSelectDevices f); // event, if the class needs to be newly initialized (by clicking "Test")

        // ----------------------------------------------------------------------------------------------------------- public events
        public event ReinitEvent Reinit;

        // ----------------------------------------------------------------------------------------------------------- private constants
        private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgSelectDevices"; // class name to search in the language files
        /// <summary>
        /// Name written into every clsLogging entry from this form; it is separate from
        /// CLASS_NAME_LNG, which is the key for translation lookups.
        /// </summary>
        private const string CLASSNAME_LOG = "ValvaRiaCOMM.dlgSelectDevices";   // name of the class to display in a log messages
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ValvaRiaCOMM;

        // ----------------------------------------------------------------------------------------------------------- private fields
        private ValvaRiaCOMM m_ValvaRiaCOMM;

        /// <summary>
        /// Slot table built by SetupConfiguredDevicesGUI: the first index is the slot (0 to 4), the
        /// second is 0 for the device combo and 1 for its port combo; GetLength(0) gives the slot
        /// count used by the loops.
        /// </summary>
        protected ComboBox[,] m_cboArrConfiguredDevices;
        /// <summary>
        /// Per-slot label, indexed like the combo table; the timer tints it to show whether the
        /// device is connected.
        /// </summary>
        protected Label[] m_lblArrConfiguredDevices;
        /// <summary>
        /// Per-slot info button; the timer enables it only while the slot holds a running,
        /// unchanged device.
        /// </summary>
        private Button[] m_btnArrInfoConfiguredDevices;

        private ToolTip m_ToolTips = new ToolTip();

        /// <summary>
        /// Configuration read during load; it is used only to preselect the combos.
        /// </summary>
        private DeviceTableEntry[] m_configuredDevices;
        /// <summary>
        /// Running device instances in slot order; replaced after Test so that the timer, Setup and
        /// Info buttons see the newly built devices.
        /// </summary>
        private List<DeviceBase> m_devList;
        /// <summary>
        /// One flag per slot, set once the user picks another device after load. A changed slot no
        /// longer matches its running instance, so the timer blanks its row and Setup opens without
        /// an instance.
        /// </summary>
        private bool[] m_DeviceChanged;

        /// <summary>
        /// Alpha 80 out of 255 makes the red and green tints translucent over the label.
        /// </summary>
        protected Color m_ColorOffline = Color.FromArgb(80, Color.Red);
        protected Color m_ColorOnline = Color.FromArgb(80, Color.Green);

        /// <summary>
        /// Translated texts filled by InitLanguage and reused by the timer and the status message
        /// boxes.
        /// </summary>
        private string m_Yes;
        private string m_No;
        private string m_NoDevSettings;
        private string m_Connected;
        private string m_InitResult;    // internal result
        private string m_Timeouts;      // internal result
        private string m_Encoding;          // Encoding
        private string m_DevDistanceUnit;   // Distance unit from the device;
        private string m_AppDistanceUnit;   // Distance unit for the application
        private string m_DevID;
        private string m_ConnectionStatus;  // Translation for the title of the connection messagebox

        /// <summary>
        /// True while the form loads, so SelectedIndexChanged events raised by preselecting the
        /// combos are not counted as user changes.
        /// </summary>
        private bool m_Initialising;
        /// <summary>
        /// Read once during load and passed to every dlgDeviceFeaturesSetup this form creates.
        /// </summary>
        private bool m_ShowInternalDevSettings;

        // ----------------------------------------------------------------------------------------------------------- internal fields
        internal DeviceTableEntry[] ConfiguredDevices;

        // ----------------------------------------------------------------------------------------------------------- public methods
        #region constructors and destructors

        public dlgSelectDevices(ValvaRiaCOMM WCCOMM)
        {
            // Must run first: InitLanguage writes texts and tooltips onto the controls that this
            // call creates.
            InitializeComponent();

            // Load throws if this is null, so the form cannot be loaded without a communication
            // object.
            m_ValvaRiaCOMM = WCCOMM;

            // --- lngAll ---
            InitLanguage();
        }

        #endregion constructors and destructors

        // ----------------------------------------------------------------------------------------------------------- private methods

        private void dlgSelectDevices_Load(object sender, EventArgs e)
        {
            // Any exception is shown in a message box when a debugger is attached; otherwise it is
            // rethrown to the code that loads the form.
            try
            {
                if (m_ValvaRiaCOMM == null)
                    throw new ArgumentNullException("ValvaRiaCOMM", "The field must be set before the form is loaded.");

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.IntroExit, CLASS_TYPE, CLASSNAME_LOG, clsCore.ExFuncName(), "");

                // get images from my ResourcesPool
                btnSaveConfig.Image = ImageResources.ButtonIcon32x32("Ok");
                // The caption is cleared so that the image alone labels the button; the same is
                // done for Cancel.
                btnSaveConfig.Text = "";
                btnCancel.Image = ImageResources.ButtonIcon32x32("Cancel");
                btnCancel.Text = "";

                // The settings icon replaces the "S" caption on every Setup button, and the help
                // icon below replaces "?" on every Info button.
                btnSetupDevice1.Image = MiraRio.Properties.Resources.icoSettings;
                btnSetupDevice1.Text = "";
                btnSetupDevice2.Image = MiraRio.Properties.Resources.icoSettings;
                btnSetupDevice2.Text = "";
                btnSetupDevice3.Image = MiraRio.Properties.Resources.icoSettings;
                btnSetupDevice3.Text = "";
                btnSetupDevice4.Image = MiraRio.Properties.Resources.icoSettings;
                btnSetupDevice4.Text = "";
                btnSetupDevice5.Image = MiraRio.Properties.Resources.icoSettings;
                btnSetupDevice5.Text = "";

                btnInfoDevice1.Image = MiraRio.Properties.Resources.icoHelp;
                btnInfoDevice1.Text = "";
                btnInfoDevice2.Image = MiraRio.Properties.Resources.icoHelp;
                btnInfoDevice2.Text = "";
                btnInfoDevice3.Image = MiraRio.Properties.Resources.icoHelp;
                btnInfoDevice3.Text = "";
                btnInfoDevice4.Image = MiraRio.Properties.Resources.icoHelp;
                btnInfoDevice4.Text = "";
                btnInfoDevice5.Image = MiraRio.Properties.Resources.icoHelp;
                btnInfoDevice5.Text = "";

                // The delays are in milliseconds.
                m_ToolTips.AutomaticDelay = 5000;
                m_ToolTips.InitialDelay = 1000;
                m_ToolTips.ReshowDelay = 500;
                m_ToolTips.Active = true;
                m_ToolTips.ShowAlways = true;

                // set the GUI elements...
                m_Initialising = true;
                // Decides whether setup dialogs also show internal device settings.
                m_ShowInternalDevSettings = (bool)Settings.GetDeviceSetting(Settings.DevSettings.ShowInternalDevSettings, null, 0);
                // Must run before anything that indexes the slot arrays, including the sizing of
                // m_DeviceChanged.
                SetupConfiguredDevicesGUI();
                // Allocated before the combos are preselected because the SelectedIndexChanged
                // handler indexes it.
                m_DeviceChanged = new bool[m_cboArrConfiguredDevices.GetLength(0)];

                // add all available devices which are licensed
                DeviceTableEntry[] allDevices = GetAvailableDevices();
                // An entry is listed when it is enabled, licensed or always licensed, and either
                // needs no subscription (0) or passes the subscription check. Each accepted entry
                // goes into all five device combos, so every slot offers the same list in the same
                // order.
                foreach (DeviceTableEntry entry in allDevices)
                {
                    if (entry.Enabled && (entry.Licensed || entry.AlwaysLicensed) &&
                            (entry.SubscriptionRequired == 0 || m_ValvaRiaCOMM.CheckSubscription(entry.SubscriptionRequired)))
                    {
                        for (int j = 0; j < m_cboArrConfiguredDevices.GetLength(0); j++)
                        {
                            m_cboArrConfiguredDevices[j, 0].Items.Add(entry);
                        }
                    }
                }

                // configure the device combobox with the configured device for the ith channel
                m_configuredDevices = GetConfiguredDevices();

                // Slots beyond the length of the configured array get null, which leaves the first
                // list entry selected for that slot.
                for (int j = 0; j < m_cboArrConfiguredDevices.GetLength(0); j++)
                {
                    if (m_configuredDevices.Length > j)
                        SelectConfiguredDevice(m_configuredDevices[j], m_cboArrConfiguredDevices[j, 0], m_cboArrConfiguredDevices[j, 1]);
                    else
                        SelectConfiguredDevice(null, m_cboArrConfiguredDevices[j, 0], m_cboArrConfiguredDevices[j, 1]);   // no device selected
                }

                // One grid row per slot. Each row's height equals the spacing of the device
                // combos, 61 - 19 = 42 pixels, so that row i sits beside slot i.
                grdStatus.Rows.Add(m_cboArrConfiguredDevices.GetLength(0));
                foreach (DataGridViewRow row in grdStatus.Rows)
                    row.Height = cboDevice2.Top - cboDevice1.Top;

                // Without service features the form is cut to 3 + 557 + 10 = 570 pixels, just past
                // the group box, which pushes the status grid (at x = 568) out of view.
                if ((bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.EnableServiceFeatures, null, 0) == false)
                    Width = grpDevices.Left + grpDevices.Width + 10;

                // Fetched after the combos are set; index i must be the instance for slot i.
                m_devList = GetDeviceInstances();

                // From here on, a selection change is a user edit and marks its slot as changed.
                m_Initialising = false;

                // Starts the status timer; derived forms can override this to pass false or add
                // their own setup.
                FormLoad_FinalSetup(true);

                // Centered again because the width may have just changed.
                CenterToParent();       // now our center is set
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached == true)
                {
                    MessageBox.Show(ex.ToString(), "Exception in dlgSelectDevices_Load()",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// Virtual so that a derived form can bind the slot tables to other controls; every loop
        /// over GetLength(0) depends on these arrays.
        /// </summary>
        protected virtual void SetupConfiguredDevicesGUI()
        {
            m_cboArrConfiguredDevices = new ComboBox[,] { { cboDevice1, cboPortDevice1 }, 
                                                                                    { cboDevice2, cboPortDevice2 }, 
                                                                                    { cboDevice3, cboPortDevice3 }, 
                                                                                    { cboDevice4, cboPortDevice4 }, 
                                                                                    { cboDevice5, cboPortDevice5 } };
            m_lblArrConfiguredDevices = new Label[] { lblDevice1, lblDevice2, lblDevice3, lblDevice4, lblDevice5 };
            m_btnArrInfoConfiguredDevices = new Button[] { btnInfoDevice1, btnInfoDevice2, btnInfoDevice3, btnInfoDevice4, btnInfoDevice5 };
        }

        /// <summary>
        /// Virtual pass-through so that a derived form can supply the device lists and instances
        /// from another source; the next two methods work the same way.
        /// </summary>
        internal virtual DeviceTableEntry[] GetAvailableDevices()
        {
            return m_ValvaRiaCOMM.GetAvailableDevices();
        }

        internal virtual DeviceTableEntry[] GetConfiguredDevices()
        {
            return m_ValvaRiaCOMM.GetConfiguredDevices();
        }

        internal virtual System.Collections.Generic.List<DeviceBase> GetDeviceInstances()
        {
            return m_ValvaRiaCOMM.GetDeviceInstances();
        }


        /// <summary>
        /// A value of false leaves the status grid unrefreshed, because only the timer fills it.
        /// </summary>
        protected virtual void FormLoad_FinalSetup(bool enableTimer)
        {
            timer1.Enabled = enableTimer;
        }

        /// <summary>
        /// Runs for both user edits and the preselection done during load. It locates the sender's
        /// slot, marks the slot as changed only after load, enables that slot's Setup button when
        /// the new device has settings, and shows the port combo only for the three serial
        /// interface types.
        /// </summary>
        private void cboDeviceN_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on Load adding only DeviceTableEntry items to the device combos.
            DeviceTableEntry selectedDev = (DeviceTableEntry)(((ComboBox)sender).SelectedItem);

            // find the ComboBox with the serial port list
            ComboBox cboPort = null;
            for (int j = 0; j < m_cboArrConfiguredDevices.GetLength(0); j++)
            {
                if (sender == m_cboArrConfiguredDevices[j, 0])
                {
                    cboPort = m_cboArrConfiguredDevices[j, 1];

                    if (m_Initialising == false)
                        m_DeviceChanged[j] = true;

                    // A throwaway setup dialog, built without an instance, exists only to read
                    // HasSettings for the newly selected entry; it is disposed right after.
                    dlgDeviceFeaturesSetup f = new dlgDeviceFeaturesSetup(null, selectedDev, m_ShowInternalDevSettings);
                    if (j == 0)
                        btnSetupDevice1.Enabled = f.HasSettings;
                    if (j == 1)
                        btnSetupDevice2.Enabled = f.HasSettings;
                    if (j == 2)
                        btnSetupDevice3.Enabled = f.HasSettings;
                    if (j == 3)
                        btnSetupDevice4.Enabled = f.HasSettings;
                    if (j == 4)
                        btnSetupDevice5.Enabled = f.HasSettings;
                    f.Dispose();
                }
            }
            // set the visible state of the appropriate port combo
            if (selectedDev.Interface == ValvaRiaCOMM.Interfaces.SerialFixedParam ||
                    selectedDev.Interface == ValvaRiaCOMM.Interfaces.SerialVarBaud ||
                    selectedDev.Interface == ValvaRiaCOMM.Interfaces.SerialVarParam)
                cboPort.Visible = true;
            else
                cboPort.Visible = false;
        }

        /// <summary>
        /// Maps the button to its slot. A changed slot passes a null instance, because m_devList
        /// still holds the device that ran before the change.
        /// </summary>
        private void btnSetupDeviceN_Click(object sender, EventArgs e)
        {
            // find, which device on which combo!
            DeviceBase deviceInstance;
            DeviceTableEntry selectedDev;

            if (sender == btnSetupDevice1)
            {
                deviceInstance = m_DeviceChanged[0] ? null : m_devList[0];
                selectedDev = (DeviceTableEntry)cboDevice1.SelectedItem;
            }
            else if (sender == btnSetupDevice2)
            {
                deviceInstance = m_DeviceChanged[1] ? null : m_devList[1];
                selectedDev = (DeviceTableEntry)cboDevice2.SelectedItem;
            }
            else if (sender == btnSetupDevice3)
            {
                deviceInstance = m_DeviceChanged[2] ? null : m_devList[2];
                selectedDev = (DeviceTableEntry)cboDevice3.SelectedItem;
            }
            else if (sender == btnSetupDevice4)
            {
                deviceInstance = m_DeviceChanged[3] ? null : m_devList[3];
                selectedDev = (DeviceTableEntry)cboDevice4.SelectedItem;
            }
            else if (sender == btnSetupDevice5)
            {
                deviceInstance = m_DeviceChanged[4] ? null : m_devList[4];
                selectedDev = (DeviceTableEntry)cboDevice5.SelectedItem;
            }
            else
                return;

            // An entry without settings gets the m_NoDevSettings message, and the dialog is
            // disposed without being shown.
            dlgDeviceFeaturesSetup dlg = new dlgDeviceFeaturesSetup(deviceInstance, selectedDev, m_ShowInternalDevSettings);
            if (dlg.HasSettings == false)
            {
                MessageBox.Show(m_NoDevSettings, Text);
                dlg.Dispose();
                return;
            }

            // show dialog
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Once the setup changes are accepted with OK, Cancel is disabled.
                btnCancel.Enabled = false;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Shows the status box for the running instance of the clicked slot. The designer starts
        /// these buttons disabled, and only the timer enables them for slots that hold a device.
        /// </summary>
        private void btnInfoDeviceN_Click(object sender, EventArgs e)
        {
            DeviceBase deviceInstance = null;

            if (sender == btnInfoDevice1)
                deviceInstance = m_devList[0];
            else if (sender == btnInfoDevice2)
                deviceInstance = m_devList[1];
            else if (sender == btnInfoDevice3)
                deviceInstance = m_devList[2];
            else if (sender == btnInfoDevice4)
                deviceInstance = m_devList[3];
            else if (sender == btnInfoDevice5)
                deviceInstance = m_devList[4];


            // show status
            if (deviceInstance != null)
                ShowDeviceConnectionStatus(deviceInstance);
        }

        /// <summary>
        /// ConfiguredDevices is filled before the dialog closes with OK, so the caller can read it
        /// afterwards.
        /// </summary>
        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            SaveConfig();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Test first stores the selections, so the Reinit handler, which receives this form, can
        /// read them from ConfiguredDevices.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            SaveConfig();

            if (Reinit != null)
            {
                // The configuration has now been applied to the running devices, so Cancel is
                // disabled.
                Reinit(this);       // send this to create the new devices and initialize them
                btnCancel.Enabled = false;
                // Reloaded so that the timer and the Info buttons track the rebuilt instances.
                m_devList = GetDeviceInstances();    // read the devices
                // A fresh array resets every slot to unchanged, because the new instances match
                // the current selections.
                m_DeviceChanged = new bool[m_cboArrConfiguredDevices.GetLength(0)];
            }

            // show status
            foreach (DeviceBase dev in m_devList)
                if (dev != null)
                {
                    // A status box opens only for devices whose init returned INITIALIZED, one
                    // after another in slot order. Without a Reinit handler this runs over the old
                    // instances.
                    if (dev.m_DeviceInfo.InitResult == ReturnCodes.INITIALIZED)
                        ShowDeviceConnectionStatus(dev);
                }
        }

        /// <summary>
        /// Selects index 0 first, then scans for an entry with the same DeviceID. The last match
        /// wins, and a device that is no longer listed (for example, unlicensed) leaves index 0
        /// selected.
        /// </summary>
        private void SelectConfiguredDevice(DeviceTableEntry toSearch, ComboBox cboDevice, ComboBox cboPort)
        {
            cboDevice.SelectedIndex = 0;    // no device

            if (toSearch != null)
            {
                for (int j = 0; j < cboDevice.Items.Count; j++)
                if (toSearch.DeviceID == ((DeviceTableEntry)cboDevice.Items[j]).DeviceID)
                    cboDevice.SelectedItem = cboDevice.Items[j];

                // Fills the port combo with the configured port passed in; the null branch passes
                // port 0 and false.
                clsSerial.FillComboWithComPorts(cboPort, toSearch.Port, true);
            }
            else
                clsSerial.FillComboWithComPorts(cboPort, 0, false);
        }

        // save configuration
        private void SaveConfig()
        {
            // Built fresh on every call, one entry per slot, from the Clone() of each selected
            // entry, so setting Port and ConfigParams does not touch the items in the combos.
            ConfiguredDevices = new DeviceTableEntry[m_cboArrConfiguredDevices.GetLength(0)];
            for (int j = 0; j < ConfiguredDevices.Length; j++)
            {
                // cloning!
                ConfiguredDevices[j] = ((DeviceTableEntry)m_cboArrConfiguredDevices[j, 0].SelectedItem).Clone();

                // set the port!
                try
                {
                    // The port combo's item is expected to be a DictionaryEntry whose Value is an
                    // int. Any failure, such as no selection or another item type, sets port 0.
                    ConfiguredDevices[j].Port = (int)((System.Collections.DictionaryEntry)m_cboArrConfiguredDevices[j, 1].SelectedItem).Value;
                }
                catch
                { ConfiguredDevices[j].Port = 0; }

                // generate a config string
                ConfiguredDevices[j].ConfigParams = "";
            }
        }

        // init all labels 
        private void InitLanguage()
        {
            // Each lookup passes the class key, an entry name and an English text; the results
            // replace the designer captions.
            Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "Select Devices");
            grpDevices.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grpDevices", "Devices");

            btnTest.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnTest", "Test");

            grdStatusColConnected.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdStatusColConnected", "Connected");
            grdStatusColInitResult.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdStatusColResult", "Init Result");
            grdStatusColTimeouts.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdStatusColTimeouts", "TO");


            // tooltips!
            string comboBox_Tip = IFaceVXTranslation.Tip(CLASS_NAME_LNG, "cboDevices", "Select a device or --- - --- for no device");
            // One shared tooltip text per group of five controls.
            m_ToolTips.SetToolTip(cboDevice1, comboBox_Tip);
            m_ToolTips.SetToolTip(cboDevice2, comboBox_Tip);
            m_ToolTips.SetToolTip(cboDevice3, comboBox_Tip);
            m_ToolTips.SetToolTip(cboDevice4, comboBox_Tip);
            m_ToolTips.SetToolTip(cboDevice5, comboBox_Tip);

            comboBox_Tip = IFaceVXTranslation.Tip(CLASS_NAME_LNG, "cboCOMPorts", "Select the port, where the device is connected");
            m_ToolTips.SetToolTip(cboPortDevice1, comboBox_Tip);
            m_ToolTips.SetToolTip(cboPortDevice2, comboBox_Tip);
            m_ToolTips.SetToolTip(cboPortDevice3, comboBox_Tip);
            m_ToolTips.SetToolTip(cboPortDevice4, comboBox_Tip);
            m_ToolTips.SetToolTip(cboPortDevice5, comboBox_Tip);

            string button_Tip = IFaceVXTranslation.Tip(CLASS_NAME_LNG, "btnSetupDevices", "Configure the device");
            m_ToolTips.SetToolTip(btnSetupDevice1, button_Tip);
            m_ToolTips.SetToolTip(btnSetupDevice2, button_Tip);
            m_ToolTips.SetToolTip(btnSetupDevice3, button_Tip);
            m_ToolTips.SetToolTip(btnSetupDevice4, button_Tip);
            m_ToolTips.SetToolTip(btnSetupDevice5, button_Tip);

            grdStatusColConnected.ToolTipText = IFaceVXTranslation.Tip(CLASS_NAME_LNG, "grdStatusColConnected",
                                                                       "Shows, whether the device is connected (responding) or not");
            grdStatusColInitResult.ToolTipText = IFaceVXTranslation.Tip(CLASS_NAME_LNG, "grdStatusColInitResult",
                                                                        "Shows the result of the device or port initialisation.");
            grdStatusColTimeouts.ToolTipText = IFaceVXTranslation.Tip(CLASS_NAME_LNG, "grdStatusColTimeouts",
                                                                      "Shows number of timeouts, which have occurred for the device");

            // Fragments used to build the status grid cells and the connection status message box.
            m_Yes = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "Yes", "Yes");
            m_No = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "No", "No");
            m_NoDevSettings = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "NoDevSettings", "This device has no settings");
            m_Connected = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "Connected", "Connected:");
            m_InitResult = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "InitResult", "Init result:");
            m_Timeouts = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "Timeouts", "Timeouts:");
            m_Encoding = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "Encoding", "Encoding:");
            m_DevDistanceUnit = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "DevDistanceUnit", "Device distance unit:");
            m_AppDistanceUnit = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "AppDistanceUnit", "Application distance unit:");
            m_DevID = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "DevID", "Device ID:");
            m_ConnectionStatus = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "ConnectionStatus", "OSD connection status for device");
        }

        // show a messagebox with the device status
        //   Device status: Connected / nonconnected, init result, timeouts
        //   Encoding
        //   Device distance unit:
        //   App distance unit:
        //   Device ID:

        private void ShowDeviceConnectionStatus(DeviceBase dev)
        {
            // Builds one line per item, with tabs to line up the values, for example
            // "Connected:\tYes". The timeouts line is followed by a blank line that separates the
            // status part from the encoding, distance units and device ID.
            string msg =
                m_Connected + "\t" + (dev.m_ConnectionFlag ? m_Yes : m_No) + "\n" +
                m_InitResult + "\t\t" + OSDTranslations.ReturnCodeText(dev.m_DeviceInfo.InitResult) + "\n" +
                m_Timeouts + "\t" + dev.m_Timeouts.ToString() + "\n\n" +
                String.Format("{0}\t{1}, {2}, {3}\n", m_Encoding, dev.m_encoding.EncodingName, dev.m_encoding.BodyName, dev.m_encoding.CodePage) +
                String.Format("{0}\t{1}\n", m_DevDistanceUnit, dev.m_DevDistanceUnit) +
                String.Format("{0}\t{1}\n", m_AppDistanceUnit, dev.m_AppDistanceUnit) +
                m_DevID + "\t" + dev.GetDeviceID();

            // The title combines the translated heading with the string form of the device's
            // m_DeviceInfo, in quotes.
            MessageBox.Show(this, msg, string.Format("{0} '{1}'", m_ConnectionStatus, dev.m_DeviceInfo),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Every 500 ms (designer interval), refreshes grid row i, label i and info button i from
        /// m_devList[i], but only once the communication object reports that it is initialized.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // A breadcrumb holding the last step reached, written to the log if an exception
            // occurs.
            int pos = 0;

            try
            {
                pos = 10;
                if (m_ValvaRiaCOMM.IsInitialized)
                {
                    pos = 20;
                    for (int i = 0; i < m_devList.Count; i++)
                    {
                        // A slot with no device, or one the user changed since the last load or
                        // Test, has its cells blanked, its label reset to the control colour and
                        // its Info button disabled.
                        if (m_devList[i].m_DeviceInfo.DeviceID == ValvaRiaCOMM.Devices.NoDevice || m_DeviceChanged[i])
                        {
                            pos = 30;
                            grdStatus.Rows[i].Cells[0].Value = "";
                            grdStatus.Rows[i].Cells[1].Value = "";
                            grdStatus.Rows[i].Cells[2].Value = "";

                            m_lblArrConfiguredDevices[i].BackColor = SystemColors.Control;
                            m_btnArrInfoConfiguredDevices[i].Enabled = false;
                        }
                        else
                        {
                            // A live slot shows Yes or No, the translated init result and the
                            // timeout count.
                            pos = 40;
                            grdStatus.Rows[i].Cells[0].Value = m_devList[i].m_ConnectionFlag ? m_Yes : m_No;
                            grdStatus.Rows[i].Cells[1].Value = OSDTranslations.ReturnCodeText(m_devList[i].m_DeviceInfo.InitResult);
                            grdStatus.Rows[i].Cells[2].Value = m_devList[i].m_Timeouts.ToString();

                            // Green when connected, red otherwise.
                            m_lblArrConfiguredDevices[i].BackColor = m_devList[i].m_ConnectionFlag ? m_ColorOnline : m_ColorOffline;
                            m_btnArrInfoConfiguredDevices[i].Enabled = true;
                        }
                    }

                }

                pos = 999;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the breadcrumb rather than thrown, so the timer keeps
                // running; a missing communication object is logged separately.
                clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, clsCore.ExFuncName(), string.Format("pos = {0}", pos), ex);
                if (m_ValvaRiaCOMM == null)    // e.g. MainUI closed the form?
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ImportantInfo, CLASS_TYPE, CLASSNAME_LOG, clsCore.ExFuncName(), "m_ValvaRiaCOMM == null");
            }
        }

        /// <summary>
        /// Enables or disables every per-slot control at once; the status grid and the Save, Cancel
        /// and Test buttons are left as they are.
        /// </summary>
        protected void EnableAllGuiControls(bool enable = true)
        {
            cboDevice1.Enabled = enable;
            cboDevice2.Enabled = enable;
            cboDevice3.Enabled = enable;
            cboDevice4.Enabled = enable;
            cboDevice5.Enabled = enable;

            cboPortDevice1.Enabled = enable;
            cboPortDevice2.Enabled = enable;
            cboPortDevice3.Enabled = enable;
            cboPortDevice4.Enabled = enable;
            cboPortDevice5.Enabled = enable;

            btnSetupDevice1.Enabled = enable;
            btnSetupDevice2.Enabled = enable;
            btnSetupDevice3.Enabled = enable;
            btnSetupDevice4.Enabled = enable;
            btnSetupDevice5.Enabled = enable;

            btnInfoDevice1.Enabled = enable;
            btnInfoDevice2.Enabled = enable;
            btnInfoDevice3.Enabled = enable;
            btnInfoDevice4.Enabled = enable;
            btnInfoDevice5.Enabled = enable;
        }
    }
}
