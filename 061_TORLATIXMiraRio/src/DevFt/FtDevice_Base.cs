/*
 * A WinForms base control that shows one device's settings on up to four tab pages (offline,
 * online, other, internal) and passes exchanged configuration values on to the device. Subclasses
 * set the m_Has* flags, fill the tabs with the Load* helpers and override SaveSettings(),
 * GetSettings() and SaveASetting. Each Load* helper reads the stored value from Settings, keyed by
 * m_dte.InternalName, shows it in a control and hands back a matching exchange object.
 * SaveSettings(list) unwraps each XchgDeviceConfiguration by its data type and forwards the plain
 * value to SaveASetting. On Load, every tab whose flag is false is removed.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevFt
{
	internal class FtDevice_Base : UserControl
	{
		/// <summary>
		/// Scope key for every IFaceVXTranslation lookup in this control, so its tab titles and
		/// messages share one translation scope.
		/// </summary>
		private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgOSDDeviceSettings";
		/// <summary>
		/// Class name written into every log entry produced here.
		/// </summary>
		private const string CLASSNAME_LOG = "FtDevice_Base";
		private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsWVDevice;
		private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.MSG_INFO;
		private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.MSG_WARN;
		private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.MSG_ERR;
		private const clsLogging.enmMsgTypes MSG_CODING = clsLogging.enmMsgTypes.MSG_CODING;
		/// <summary>
		/// Null or not connected means the online tab is covered by the offline label and disabled
		/// on Load.
		/// </summary>
		protected DeviceBase m_Device;
		/// <summary>
		/// Supplies InternalName for all Settings lookups and log texts; the parameterless
		/// constructor leaves it null, so the Load* helpers and the base SaveASetting would throw
		/// on such an instance.
		/// </summary>
		protected DeviceTableEntry m_dte;
		/// <summary>
		/// Gates the internal tab in both HasSettings and Load, independent of
		/// m_HasInternalSettings.
		/// </summary>
		protected bool m_EnableInternalSettings;

		/// <summary>
		/// The four tab flags are only read in HasSettings and Load, so they must be set before the
		/// Load event fires.
		/// </summary>
		protected bool m_HasOfflineSettings;
		protected bool m_HasOnlineSettings;
		protected bool m_HasOtherSettings;
		protected bool m_HasInternalSettings;
		/// <summary>
		/// Format string with a {0} placeholder for a field name; it stays null until InitLanguage
		/// runs on Load.
		/// </summary>
		protected string m_ErrorInvalidData;

		private System.ComponentModel.IContainer components = null;
		protected TabPage tabOfflineSettings;
		protected TabPage tabOnlineSettings;
		protected TabControl tabControl1;
		protected TabPage tabOtherSettings;
		protected TabPage tabInternalSettings;

		/// <summary>
		/// The tab flags keep their default false here, so a subclass using this constructor must
		/// set them itself or every tab is removed on Load.
		/// </summary>
		public FtDevice_Base(DeviceBase dev, DeviceTableEntry dte, bool enableInternalSettings)
		{
			InitializeComponent();
			this.m_Device = dev;
			this.m_dte = dte;
			this.m_EnableInternalSettings = enableInternalSettings;
		}

		/// <summary>
		/// With no device and no table entry, all flags are true, so all four tabs stay visible.
		/// </summary>
		public FtDevice_Base()
		{
			InitializeComponent();
			m_EnableInternalSettings = true;
			m_HasOfflineSettings = true;
			m_HasOnlineSettings = true;
			m_HasOtherSettings = true;
			m_HasInternalSettings = true;
		}

		/// <summary>
		/// Internal settings count only when enabled: with only m_HasInternalSettings true and
		/// m_EnableInternalSettings false, this returns false.
		/// </summary>
		public bool HasSettings
		{
			get {
				bool b = m_HasOfflineSettings | m_HasOnlineSettings | m_HasOtherSettings;
				if (m_EnableInternalSettings)
				{
					b |= m_HasInternalSettings;
				}
				return b;
			}
		}

		/// <summary>
		/// Speicherung der OSD config im Device (flash)
		/// </summary>
		public virtual bool SaveSettings()
		{
			// Subclasses are expected to override; the base only shows this message box and still
			// returns true.
			MessageBox.Show("Coding error: This method must be overridden!");
			return true;
		}

		/// <summary>
		/// Holt die Einstellungen aus dem OSD
		/// </summary>
		public virtual List<ValvaRiaCOMM.XchgDeviceConfiguration> GetSettings()
		{
			// The base reports no settings; the list is new on each call.
			List<ValvaRiaCOMM.XchgDeviceConfiguration> il = new List<ValvaRiaCOMM.XchgDeviceConfiguration>();
			return il;
		}

		/// <summary>
		/// Hier ist die Haupf- (board-)Funktions zur Speicherung.
		/// </summary>
		/// <remarks>
		/// Wird von jedem Gerät aufgerufen, durch die write-Anweisung kommt die aktuelle config nach 'innen', je nach
		/// gerät erfolgt die speicherung flash und aktivierung der Einstellung
		/// </remarks>
		public virtual ReturnCodes SaveASetting(Settings.DevSettings CfgId, object value, int Par1 = 0)
		{
			// Fallback for settings a device does not handle: it logs the device name and setting
			// id and reports eUnknownParameter.
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_WARN, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("Method is not implemented for device {0}, {1}", m_dte.InternalName, CfgId));
			return ReturnCodes.eUnknownParameter;
		}

		/// <summary>
		/// Each element is handled on its own and invalid ones are logged and skipped. The
		/// ReturnCodes of SaveASetting are not inspected, so eSuccess only means no exception
		/// escaped. A null list or any thrown exception ends the loop and yields eMethodFailed.
		/// </summary>
		public ReturnCodes SaveSettings(List<ValvaRiaCOMM.XchgDeviceConfiguration> settings)
		{
			try
			{
				foreach (ValvaRiaCOMM.XchgDeviceConfiguration cfgElement in settings)
				{
					// Elements of unknown type are skipped before their value is touched.
					if (cfgElement.DataTypeInt == ValvaRiaCOMM.CfgDataTypes.tUnknown)
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_WARN, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, "data type \"unknown\" found. setting ignored");
						continue;
					}
					if (cfgElement.CurrentValue == null)
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, "cfgElement.CurrentValue is null. setting ignored");
						continue;
					}
					// Runtime type kept only for the mismatch log texts below.
					Type t = cfgElement.CurrentValue.GetType();
					// Non-null only when the value arrived as a JObject; every typed case below
					// then converts it instead of casting.
					Newtonsoft.Json.Linq.JObject jObject = cfgElement.CurrentValue as Newtonsoft.Json.Linq.JObject;
					switch (cfgElement.DataTypeInt)
					{
						case ValvaRiaCOMM.CfgDataTypes.tBool:
							{
								ValvaRiaCOMM.XchgDataTypeBool xdtBool;
								//wenn das json in den OSDWakeupSettings erstellt wird, dann ist der Type ValvaRia.VideoInterfaces.XchgDataTypeBool
								//Wenn das Json in einem anderen Assembly (z.b. OSDCreateStdSettings.cs) erstellt wird, dann ist der Type Newtonsoft.Json.Linq.JObject
								//Das hier ist der Workaround
								if (jObject != null)
								{
									xdtBool = jObject.ToObject<ValvaRiaCOMM.XchgDataTypeBool>();
								}
								else
								{
									xdtBool = cfgElement.CurrentValue as ValvaRiaCOMM.XchgDataTypeBool;
								}
								if (xdtBool == null)
								{
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type. expected bool, found {0}", t));
									continue;
								}
								// The element's Index is forwarded as Par1, so indexed settings
								// reach the right slot.
								SaveASetting((Settings.DevSettings)cfgElement.CfgId, xdtBool.CurrentValue, cfgElement.Index);
							}
							break;
						case ValvaRiaCOMM.CfgDataTypes.tInt:
							{
								ValvaRiaCOMM.XchgDataTypeInt xdtInt;
								if (jObject != null)
								{
									xdtInt = jObject.ToObject<ValvaRiaCOMM.XchgDataTypeInt>();
								}
								else
								{
									xdtInt = cfgElement.CurrentValue as ValvaRiaCOMM.XchgDataTypeInt;
								}

								if (xdtInt == null)
								{
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type. expected int, found {0}", t));
									continue;
								}
								SaveASetting((Settings.DevSettings)cfgElement.CfgId, xdtInt.CurrentValue, cfgElement.Index);
								break;
							}
						case ValvaRiaCOMM.CfgDataTypes.tDouble:
							{
								ValvaRiaCOMM.XchgDataTypeDouble xdtDouble;
								if (jObject != null)
								{
									xdtDouble = jObject.ToObject<ValvaRiaCOMM.XchgDataTypeDouble>();
								}
								else
								{
									xdtDouble = cfgElement.CurrentValue as ValvaRiaCOMM.XchgDataTypeDouble;
								}
								if (xdtDouble == null)
								{
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type. expected double, found {0}", t));
									continue;
								}
								SaveASetting((Settings.DevSettings)cfgElement.CfgId, xdtDouble.CurrentValue, cfgElement.Index);
								break;
							}
						case ValvaRiaCOMM.CfgDataTypes.tString:
							{
								ValvaRiaCOMM.XchgDataTypeString xdtString;
								if (jObject != null)
								{
									xdtString = jObject.ToObject<ValvaRiaCOMM.XchgDataTypeString>();
								}
								else
								{
									xdtString = cfgElement.CurrentValue as ValvaRiaCOMM.XchgDataTypeString;
								}
								if (xdtString == null)
								{
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type. expected string, found {0}", t));
									continue;
								}
								SaveASetting((Settings.DevSettings)cfgElement.CfgId, xdtString.CurrentValue, cfgElement.Index);
								break;
							}
						case ValvaRiaCOMM.CfgDataTypes.tList:
							{
								ValvaRiaCOMM.XchgDataTypeList xdtList;
								if (jObject != null)
								{
									xdtList = jObject.ToObject<ValvaRiaCOMM.XchgDataTypeList>();
								}
								else
								{
									xdtList = cfgElement.CurrentValue as ValvaRiaCOMM.XchgDataTypeList;
								}
								if (xdtList == null)
								{
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type. expected list, found {0}", t));
									continue;
								}
								SaveASetting((Settings.DevSettings)cfgElement.CfgId, xdtList.CurrentValue, cfgElement.Index);
								break;
							}
						case ValvaRiaCOMM.CfgDataTypes.tIPAddress:
							{
								ValvaRiaCOMM.XchgDataTypeIPAddress xdtIP;
								if (jObject != null)
								{
									xdtIP = jObject.ToObject<ValvaRiaCOMM.XchgDataTypeIPAddress>();
								}
								else
								{
									xdtIP = cfgElement.CurrentValue as ValvaRiaCOMM.XchgDataTypeIPAddress;
								}
								if (xdtIP == null)
								{
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type. expected IPAddress, found {0}", t));
									continue;
								}
								IPAddress ip = IPAddress.Any;
								if (!IPAddress.TryParse(xdtIP.CurrentValue, out ip)) ip = IPAddress.Any;
								SaveASetting((Settings.DevSettings)cfgElement.CfgId, ip, cfgElement.Index);
								break;
							}
						case ValvaRiaCOMM.CfgDataTypes.tLabel:
							{
								// Labels are display-only: the value is type-checked but never
								// saved, and unlike the other cases a JObject is not accepted
								// here.
								if (!(cfgElement.CurrentValue is ValvaRiaCOMM.XchgDataTypeString))
								{
									clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type. expected label, found {0}", t));
									continue;
								}
								break;
							}
						default:
							// Unhandled data types are logged and the loop carries on with the
							// next element.
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MSG_CODING, clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, String.Format("invalid data type: {0}", cfgElement.DataTypeInt));
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and the remaining elements are not processed.
				clsLogging.WriteException(clsCore.enmClassTypes.clsWVDevice, CLASSNAME_LOG, MethodBase.GetCurrentMethod().Name, "", ex);
				return ReturnCodes.eMethodFailed;
			}
			return ReturnCodes.eSuccess;
		}

		/// <summary>
		/// Localizes the tab titles first, then either covers the online tab or removes it, then
		/// removes the other tabs whose flags are off.
		/// </summary>
		private void FtDevice_Base_Load(object sender, EventArgs e)
		{
			InitLanguage();
			if (m_HasOnlineSettings)
			{
				// The offline overlay appears only when the online tab is wanted but no connected
				// device exists.
				if (m_Device == null || (m_Device != null && (m_Device.m_ConnectionFlag == false)))
				{
					Label l = new Label();
					l.AutoSize = true;
					l.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblDeviceIsOffline", "Device is offline");
					l.BorderStyle = BorderStyle.FixedSingle;
					l.BackColor = Color.Red;
					l.Font = new Font(FontFamily.GenericSansSerif, 20.0f);
					tabOnlineSettings.Controls.Add(l);
					l.BringToFront();
					// Centering works because the label is added and auto-sized before its
					// position is set: a client width of 500 and a label width of 200 give Left =
					// 150.
					l.Left = (tabOnlineSettings.ClientSize.Width - l.Width) / 2;
					l.Top = (tabOnlineSettings.ClientSize.Height - l.Height) / 2;
					// Disabling the page also disables every control on it, so the online settings
					// cannot be edited while offline.
					tabOnlineSettings.Enabled = false;
				}
			}
			else
			{
				// Pages are removed rather than hidden, so tabControl1.TabPages holds only the
				// tabs in use.
				this.tabControl1.TabPages.Remove(this.tabOnlineSettings);
			}

			if (m_HasOfflineSettings == false)
			{
				this.tabControl1.TabPages.Remove(tabOfflineSettings);
			}
			if (m_HasOtherSettings == false)
			{
				this.tabControl1.TabPages.Remove(tabOtherSettings);
			}
			// The internal tab stays only when both the enable switch and its flag are true.
			if ((m_EnableInternalSettings == false) || (m_HasInternalSettings == false))
			{
				this.tabControl1.TabPages.Remove(this.tabInternalSettings);
			}
		}

		private void InitLanguage()
		{
			// Each lookup carries an English default used when no translation is available.
			tabOfflineSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabOfflineSettings", "Offline");
			tabOnlineSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabOnlineSettings", "Online");
			tabOtherSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabOtherSettings", "Other");
			tabInternalSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabInternalSettings", "Internal");
			m_ErrorInvalidData = IFaceVXTranslation.Msg(CLASS_NAME_LNG, "ErrorInvalidData", "The field '{0}' contains invalid data.");
		}

		/// <summary>
		/// Reads the stored bool for this device and Par1, shows it, and returns cfgId with an
		/// exchange object holding the same value. A null text falls back to the generated setting
		/// name.
		/// </summary>
		protected Settings.DevSettings LoadCheckbox(Settings.DevSettings cfgId, CheckBox chkBox, string text, int Par1, out ValvaRiaCOMM.XchgDataTypeBool cfg)
		{
			bool selectedValue=Settings.GetDeviceSettingBool(cfgId, m_dte.InternalName, Par1);
			if (text == null)
			{
				text = OSDSettingTranslations.DeviceSettingName((Settings.DevSettings)cfgId);
			}
			chkBox.Text = text;
			chkBox.Checked = selectedValue;
			cfg = new ValvaRiaCOMM.XchgDataTypeBool(selectedValue);
			return cfgId;
		}

		/// <summary>
		/// values runs parallel to cboElements: the first index whose value equals the stored int
		/// is selected, otherwise defIndex. For values {0,5,10}, a stored 5 selects index 1 and a
		/// stored 7 selects defIndex. An index beyond the items makes SelectedIndex throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		protected Settings.DevSettings LoadCombobox(Settings.DevSettings cfgId, ComboBox cboBox, Label lblText,string text, List<string> cboElements, List<int> values, int defIndex, int Par1, out ValvaRiaCOMM.XchgDataTypeList cfg)
		{
			int selectedIndex = defIndex;
			int selectedValue = Settings.GetDeviceSettingInt(cfgId, m_dte.InternalName, Par1, null);
			if (text == null)
			{
				text = OSDSettingTranslations.DeviceSettingName((Settings.DevSettings)cfgId);
			}
			lblText.Text = text;
			cboBox.Items.Clear();
			foreach (string el in cboElements)
			{
				cboBox.Items.Add(el);
			}
			for (int i = 0; i < values.Count; i++)
			{
				if (values[i] == selectedValue)
				{
					selectedIndex = i;
					break;
				}
			}
			cboBox.SelectedIndex = selectedIndex;
			cfg = new ValvaRiaCOMM.XchgDataTypeList(cboElements, selectedIndex);
			return cfgId;
		}

		/// <summary>
		/// Same as LoadCombobox but matches stored strings with == (ordinal, case-sensitive), so
		/// "On" does not match "on" and falls back to defIndex.
		/// </summary>
		protected Settings.DevSettings LoadComboboxStringValues(Settings.DevSettings cfgId, ComboBox cboBox, Label lblText, string text, List<string> cboElements, List<string> values, int defIndex, int Par1, out ValvaRiaCOMM.XchgDataTypeList cfg)
		{
			int selectedIndex = defIndex;
			string selectedValue = (string)Settings.GetDeviceSetting(cfgId, m_dte.InternalName, Par1);
			if (text == null)
			{
				text = OSDSettingTranslations.DeviceSettingName((Settings.DevSettings)cfgId);
			}
			lblText.Text = text;
			cboBox.Items.Clear();
			foreach (string el in cboElements)
			{
				cboBox.Items.Add(el);
			}
			for (int i = 0; i < values.Count; i++)
			{
				if (values[i] == selectedValue)
				{
					selectedIndex = i;
					break;
				}
			}
			cboBox.SelectedIndex = selectedIndex;
			cfg = new ValvaRiaCOMM.XchgDataTypeList(cboElements, selectedIndex);
			return cfgId;
		}

		/// <summary>
		/// maxlen goes only into the exchange object; the TextBox itself is given no length limit
		/// here.
		/// </summary>
		protected Settings.DevSettings LoadString(Settings.DevSettings cfgId, TextBox txtValue, Label lblText, string text, int maxlen, int Par1, out ValvaRiaCOMM.XchgDataTypeString cfg)
		{
			string selectedValue = (string)Settings.GetDeviceSetting(cfgId, m_dte.InternalName, Par1);
			if (text == null)
			{
				text = OSDSettingTranslations.DeviceSettingName((Settings.DevSettings)cfgId);
			}
			txtValue.Text = selectedValue;
			lblText.Text = text;
			cfg = new ValvaRiaCOMM.XchgDataTypeString(selectedValue, maxlen);
			return cfgId;
		}

		/// <summary>
		/// Frees the designer container's components before the base control cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout that always creates and adds all four tab pages; FtDevice_Base_Load
		/// later removes the ones not needed.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabOfflineSettings = new System.Windows.Forms.TabPage();
			this.tabOnlineSettings = new System.Windows.Forms.TabPage();
			this.tabOtherSettings = new System.Windows.Forms.TabPage();
			this.tabInternalSettings = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabOfflineSettings);
			this.tabControl1.Controls.Add(this.tabOnlineSettings);
			this.tabControl1.Controls.Add(this.tabOtherSettings);
			this.tabControl1.Controls.Add(this.tabInternalSettings);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(572, 329);
			this.tabControl1.TabIndex = 0;
			// 
			// tabOfflineSettings
			// 
			this.tabOfflineSettings.Location = new System.Drawing.Point(4, 22);
			this.tabOfflineSettings.Name = "tabOfflineSettings";
			this.tabOfflineSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabOfflineSettings.Size = new System.Drawing.Size(564, 303);
			this.tabOfflineSettings.TabIndex = 0;
			this.tabOfflineSettings.Text = "Offline";
			this.tabOfflineSettings.UseVisualStyleBackColor = true;
			// 
			// tabOnlineSettings
			// 
			this.tabOnlineSettings.Location = new System.Drawing.Point(4, 22);
			this.tabOnlineSettings.Name = "tabOnlineSettings";
			this.tabOnlineSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabOnlineSettings.Size = new System.Drawing.Size(530, 245);
			this.tabOnlineSettings.TabIndex = 1;
			this.tabOnlineSettings.Text = "Online";
			this.tabOnlineSettings.UseVisualStyleBackColor = true;
			// 
			// tabOtherSettings
			// 
			this.tabOtherSettings.Location = new System.Drawing.Point(4, 22);
			this.tabOtherSettings.Name = "tabOtherSettings";
			this.tabOtherSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabOtherSettings.Size = new System.Drawing.Size(530, 245);
			this.tabOtherSettings.TabIndex = 2;
			this.tabOtherSettings.Text = "Other";
			this.tabOtherSettings.UseVisualStyleBackColor = true;
			// 
			// tabInternalSettings
			// 
			this.tabInternalSettings.Location = new System.Drawing.Point(4, 22);
			this.tabInternalSettings.Name = "tabInternalSettings";
			this.tabInternalSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabInternalSettings.Size = new System.Drawing.Size(530, 245);
			this.tabInternalSettings.TabIndex = 3;
			this.tabInternalSettings.Text = "Internal";
			this.tabInternalSettings.UseVisualStyleBackColor = true;
			// 
			// FtDevice_Base
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "FtDevice_Base";
			this.Size = new System.Drawing.Size(572, 329);
			this.Load += new System.EventHandler(this.FtDevice_Base_Load);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
