/*
 * Shows a modal settings dialog for one device and hosts a device-specific settings panel inside a
 * group box. The constructor stores the device, its table entry and the internal-settings flag.
 * The Load handler sets the button icons and the title, then places the panel that LoadChild picks
 * from the entry's DeviceID. HasSettings and GetDeviceFt also call LoadChild, so callers can query
 * the panel before the dialog is shown, and every path shares the one cached panel in
 * m_devControl. Save asks the panel to store its values and keeps the dialog open if that fails.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.MiraRio.DevFt;
using ValvaRia.VideoInterfaces;
using ResourcesPool = TORLATIX.ValvaRia.ResourcesPool;

namespace TORLATIX.MiraRio.UI
{
	internal class dlgDeviceFeaturesSetup : Form
	{
		private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgOSDDeviceSettings";

		private const string CLASSNAME_LOG = "dlgOSDDeviceSettings";

		private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsOSD;

		private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Output;

		private DeviceBase m_Device;

		private DeviceTableEntry m_dte;

		/// <summary>
		/// Cached settings panel. It stays null until LoadChild matches the DeviceID and stays null
		/// for unlisted IDs, so every user of it checks for null first.
		/// </summary>
		private FtDevice_Base m_devControl;

		/// <summary>
		/// Passed unchanged to every panel constructor, and also decides whether the Device
		/// Features button is visible.
		/// </summary>
		private bool m_ShowInternalSettings;

		private IContainer components;

		private Button btnCancel;

		private Button btnSaveConfig;

		private GroupBox groupBox1;

		private Button btnDeviceFeatures;

		public bool HasSettings
		{
			get
			{
				// This builds the panel on the first read and reuses it afterwards.
				LoadChild();
				if (m_devControl != null)
				{
					return m_devControl.HasSettings;
				}
				return false;
			}
		}

		public FtDevice_Base GetDeviceFt()
		{
			// Returns the same panel on every call, or null for a device ID the switch does not list.
			LoadChild();
			return m_devControl;
		}

		/// <summary>
		/// InitializeComponent runs first so the controls exist. No panel is built here: LoadChild
		/// creates it later and reads m_dte, which must therefore be set before any query.
		/// </summary>
		public dlgDeviceFeaturesSetup(DeviceBase dev, DeviceTableEntry dte, bool showInternalsettings)
		{
			InitializeComponent();
			m_Device = dev;
			m_dte = dte;
			m_ShowInternalSettings = showInternalsettings;
		}

		private void dlgDeviceFeaturesSetup_Load(object sender, EventArgs e)
		{
			try
			{
				btnSaveConfig.Image = ResourcesPool.ImageResources.ButtonIcon32x32("Ok");
				btnSaveConfig.Text = "";
				btnCancel.Image = ResourcesPool.ImageResources.ButtonIcon32x32("Cancel");
				btnCancel.Text = "";
				// The diagnostic button is only offered when internal settings were requested.
				if (!m_ShowInternalSettings)
				{
					btnDeviceFeatures.Visible = false;
				}
				InitLanguage();
				LoadChild();
				if (m_devControl != null)
				{
					// The panel is sized to the group box's client area and then parented to it.
					// Parenting adds it to the box's Controls, so it is shown and later disposed
					// along with the form.
					m_devControl.Location = new Point(groupBox1.ClientRectangle.Left, groupBox1.ClientRectangle.Top);
					m_devControl.Size = groupBox1.ClientSize;
					m_devControl.Parent = groupBox1;
				}
			}
			catch (Exception ex)
			{
				// With a debugger attached, the error is shown and swallowed so the dialog still
				// opens, possibly without its panel. Otherwise it is rethrown unchanged.
				if (Debugger.IsAttached)
				{
					MessageBox.Show(ex.ToString(), "Exception in dlgDeviceFeaturesSetup_Load()", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				throw;
			}
		}

		private void btnSaveConfig_Click(object sender, EventArgs e)
		{
			// Because btnSaveConfig carries DialogResult.OK, the form closes after this click.
			// Resetting the result to None when SaveSettings returns false cancels that close so
			// the user can correct the input. With no panel, the dialog closes with OK and nothing
			// is saved.
			if (m_devControl != null && !m_devControl.SaveSettings())
			{
				base.DialogResult = DialogResult.None;
			}
		}

		private void LoadChild()
		{
			// The guard stops repeated calls from Load, HasSettings and GetDeviceFt from replacing
			// a panel the user may already have edited.
			if (m_devControl != null)
			{
				return;
			}
			// The panel is built on the first call and reused by later calls. An unlisted DeviceID
			// leaves m_devControl null, so the dialog shows an empty group box and Save closes
			// without saving anything.
			switch (m_dte.DeviceID)
			{
			case ValvaRiaCOMM.Devices.DummyDevice:
				m_devControl = new FtDevice_Dummy(m_Device, m_dte, m_ShowInternalSettings);
				break;
			// Several IDs share one panel class. Here both IDs get the same panel, which receives
			// the same three arguments as every other case.
			case ValvaRiaCOMM.Devices.RauschVTG2:
			case ValvaRiaCOMM.Devices.PSVTG2:
				m_devControl = new FtDevice_PSVTG2(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.PSSCV1:
				m_devControl = new FtDevice_PSSVC1(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.PSSCV2:
				m_devControl = new FtDevice_PSSVC2(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.OSDVirtual:
				m_devControl = new FtDevice_WCVirtualOSD(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.IbakEDE7:
				m_devControl = new FtDevice_IbakEDE7(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.MiveZa:
				m_devControl = new FtDevice_MiveZa(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.IpekDE03:
				m_devControl = new FtDevice_IpekDE03(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.IpekDE08:
				m_devControl = new FtDevice_IpekDE08(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.IpekVC:
				m_devControl = new FtDevice_IpekVC(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.IpekVC_TCP:
				m_devControl = new FtDevice_IpekVC_TCP(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.MiniCamCCU:
				m_devControl = new FtDevice_MiniCamCCU(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.TG09:
				m_devControl = new FtDevice_WCTG09(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.VisatecWKI:
				m_devControl = new FtDevice_VisatecWKI(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.Gullyver:
				m_devControl = new FtDevice_Gullyver(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.SperingUCDE:
				m_devControl = new FtDevice_SperingUCDE(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.SperingCCK:
				m_devControl = new FtDevice_SperingCCK(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.DecadeXBOB4:
				m_devControl = new FtDevice_DecadeXBOB4(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.OSDSoftware:
				m_devControl = new FtDevice_SoftwareOSD(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.IST_Robot:
				m_devControl = new FtDevice_ISTRobot(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.PearpointP320:
				m_devControl = new FtDevice_PearpointP320(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.PearpointP350:
				m_devControl = new FtDevice_PearpointP350(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.WPVidisys:
				m_devControl = new FtDevice_WPVidisys(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.HydroHV100:
				m_devControl = new FtDevice_HydroHV100(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.WCEIP08:
				m_devControl = new FtDevice_WCEIP08(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.IbakEDE69:
				m_devControl = new FtDevice_IbakEDE69(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.Optimess:
				m_devControl = new FtDevice_Optimess(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.QI_TKC:
				m_devControl = new FtDevice_QI_TKC(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.KWPT90:
				m_devControl = new FtDevice_KWPT90(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.QSB_S:
				m_devControl = new FtDevice_WC_QSB_S(m_Device, m_dte, m_ShowInternalSettings);
				break;
			// This _lat variant reuses the panel of its base ID, as the QSB_S_lat and
			// PhidgetEnc_lat cases below also do.
			case ValvaRiaCOMM.Devices.DecadeXBOB4_lat:
				m_devControl = new FtDevice_DecadeXBOB4(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.QSB_S_lat:
				m_devControl = new FtDevice_WC_QSB_S(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.PhidgetEnc:
			case ValvaRiaCOMM.Devices.PhidgetEnc_lat:
				m_devControl = new FtDevice_PhidgetEncoder(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.CISCREARobot:
				m_devControl = new FtDevice_CISCREARobot(m_Device, m_dte, m_ShowInternalSettings);
				break;
			// PearpointP550 has no panel class of its own and is served by the P350 panel.
			case ValvaRiaCOMM.Devices.PearpointP550:
				m_devControl = new FtDevice_PearpointP350(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.TroglotechT804:
				m_devControl = new FtDevice_TroglotechT804(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.Sensoray2253:
				m_devControl = new FtDevice_Sensoray2253(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.ShenzhenSinga:
			case ValvaRiaCOMM.Devices.ShenzhenSingaV2:
				m_devControl = new FtDevice_ShenzhenSinga(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.JTKanda:
				m_devControl = new FtDevice_JtKanda(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.PipetronicsRobot2:
				m_devControl = new FtDevice_PipetronicsRobot2(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.QSB4:
				m_devControl = new FtDevice_WC_QSB4(m_Device, m_dte, m_ShowInternalSettings);
				break;
			case ValvaRiaCOMM.Devices.Saphi_LRCCTV:
				m_devControl = new FtDevice_SaphiLRCCTV(m_Device, m_dte, m_ShowInternalSettings);
				break;
			}
		}

		private void InitLanguage()
		{
			// The device label is manufacturer and device name joined by " - ". For example,
			// manufacturer "A" and name "B" give the default title "Settings for device A - B"
			// when no translation overrides it.
			Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgOSDDeviceSettings", "Title", "Settings for device {0}", m_dte.Manufacturer + " - " + m_dte.DeviceName);
		}

		private void btnDeviceFeatures_Click(object sender, EventArgs e)
		{

            // Enum.GetValues returns the members sorted by value. Each one is checked until
            // Functions.end is reached, so any member sorted after end is never checked or logged.
            foreach (Functions value in Enum.GetValues(typeof(Functions)))
            {
                if (value == Functions.end)
                {
                    return;
                }

                // Only ReturnCodes.ok counts as supported. Any other return code is logged as
                // False, giving lines such as "name: True" or "name: False".
                bool flag = m_Device.CheckFunction(value) == ReturnCodes.ok;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Output, clsCore.enmClassTypes.clsOSD, "dlgOSDDeviceSettings", "listDeviceFunctions", value.ToString() + ": " + flag.ToString());
            }
        }

		protected override void Dispose(bool disposing)
		{
			// The base Dispose also disposes child controls, including the panel once it has been
			// parented to groupBox1.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Save and Cancel carry the DialogResult values OK and Cancel, so a click closes the modal
		/// dialog with that result unless a handler resets it. groupBox1 sits at the origin and is
		/// the container that the Load handler fills with the panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSaveConfig = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnDeviceFeatures = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(360, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(50, 50);
			this.btnCancel.TabIndex = 35;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnSaveConfig
			// 
			this.btnSaveConfig.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSaveConfig.Location = new System.Drawing.Point(304, 336);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(50, 50);
			this.btnSaveConfig.TabIndex = 34;
			this.btnSaveConfig.Text = "Save";
			this.btnSaveConfig.UseVisualStyleBackColor = true;
			this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(744, 312);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			// 
			// btnDeviceFeatures
			// 
			this.btnDeviceFeatures.Location = new System.Drawing.Point(424, 336);
			this.btnDeviceFeatures.Name = "btnDeviceFeatures";
			this.btnDeviceFeatures.Size = new System.Drawing.Size(80, 48);
			this.btnDeviceFeatures.TabIndex = 38;
			this.btnDeviceFeatures.Text = "Device Features";
			this.btnDeviceFeatures.UseVisualStyleBackColor = true;
			this.btnDeviceFeatures.Click += new System.EventHandler(this.btnDeviceFeatures_Click);
			// 
			// dlgDeviceFeaturesSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(710, 399);
			this.Controls.Add(this.btnDeviceFeatures);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSaveConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "dlgDeviceFeaturesSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "dlgDeviceFeaturesSetup";
			this.Load += new System.EventHandler(this.dlgDeviceFeaturesSetup_Load);
			this.ResumeLayout(false);

		}
	}
}
