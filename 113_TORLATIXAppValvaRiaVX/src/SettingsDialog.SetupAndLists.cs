/*
 * Wires up the settings dialog's controls and fills its lists and grids once it is shown.
 * InitializeEventHandlers attaches handlers to buttons, combo boxes and the global message bus.
 * Form_Shown then loads the settings and runs two ordered groups of fill-up routines through
 * RunActions. Each routine is wrapped by SafeRunAction, so a failing section is reported without
 * stopping the ones after it. The fast group runs before the dialog is enabled and m_IsLoading is
 * cleared, and the slow group runs after that. The routines share fields such as m_VCR, the
 * thematic map table and the two OSD overlay tables, which are created on first use and reused on
 * later calls.
 */
using static TORLATIX.App.ValvaRia.VX.Logic.Analytics.GroupByHandling;
using TORLATIX.Core;
using TORLATIX.Net.Enums;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Speech.Synthesis;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TORLATIX.App.ValvaRia.VX;

public partial class SettingsDialog : DialogBase
{
	/// <summary>
	/// The title joins the grandparent container's Text with the label, for example "Section -
	/// Label", so the control must sit two levels below a named container.
	/// </summary>
	private void SetToolTip(Control control, string controlLabel, string toolTipText)
	{
		string title = control.Parent.Parent.Text + " - " + controlLabel;
		UltraToolTipInfo toolTipInfo = new UltraToolTipInfo(toolTipText, ToolTipImage.None, title, DefaultableBoolean.True);
		m_ToolTip.SetUltraToolTip(control, toolTipInfo);
	}

	/// <summary>
	/// Group buttons are found by a case-insensitive "CMDGROUP" name prefix and kept in
	/// m_MainGroupButtons, which MainGroup_Click uses to reset their appearance. A button without
	/// that prefix is neither highlighted nor tracked.
	/// </summary>
	private void InitializeEventHandlers()
	{
		foreach (Control control in panelContainerGroupButtons.Controls)
		{
			if (control.Name.ToUpperInvariant().StartsWith("CMDGROUP"))
			{
				control.Click += MainGroup_Click;
				m_MainGroupButtons.Add((UltraButton)control);
			}
		}
		base.Shown += Form_Shown;
		base.FormClosing += Form_FormClosing;
		setSpeech_UseVoice.Click += lstVoices_Speech_Click;
		setLiveVideo_UseDevice.SelectedIndexChanged += setLiveVideo_UseDevice_SelectedIndexChanged;
		setOSDOverlaySettings_ActiveConfig.SelectedIndexChanged += setOSDOverlaySettings_ActiveConfig_SelectedIndexChanged;
		setDatabaseConnectionsCityWorks_Integrated.CheckedChanged += setDatabaseConnectionsCityWorks_Integrated_CheckedChanged;
		cmdDatabaseConnectionsCityWorks_Test.Click += cmdDatabaseConnectionsCityWorks_Test_Click;
		cmdDatabaseConnectionsCityWorks_GeoDatabase.Click += cmdDatabaseConnectionsCityWorks_GeoDatabase_Click;
		cmdDatabaseConnectionsCityWorks_FeatureClass.Click += cmdDatabaseConnectionsCityWorks_FeatureClass_Click;
		cmdDatabaseConnectionsCiti_Test.Click += cmdDatabaseConnectionsCiti_Test_Click;
		cmdDatabaseConnectionsCiti_DataPath.Click += cmdDatabaseConnectionsCiti_DataPath_Click;
		cmdDatabaseConnectionsCityWorks_MediaCatalog.Click += cmdDatabaseConnectionsCityWorks_MediaCatalog_Click;
		cmdGeneralSettings_ReportGeneratorDataPath.Click += cmdGeneralSettings_ReportGeneratorDataPath_Click;
		cmdGeneralSettings_AutoBackupDataPath.Click += cmdGeneralSettings_AutoBackupDataPath_Click;
		setGeneralSettings_AutoBackup.CheckedChanged += setGeneralSettings_AutoBackupCheckedChanged;
		// This handler is attached to Enter rather than Click, so moving into the path box by
		// mouse or keyboard opens the folder browser.
		setGeneralSettings_AutoBackupFolderPath.Enter += FolderSelectionDialog;
		Messaging.NewMessage += Messaging_NewMessage;
	}

	/// <summary>
	/// Only department or user assignment refreshes the mode; every other message is ignored.
	/// </summary>
	private void Messaging_NewMessage(object sender, Messages message, object[] args)
	{
		if (message == Messages.DepartmentAssigned || message == Messages.UserAssigned)
		{
			UpdateMode();
		}
	}

    /// <summary>
    /// Only direct children of the group box are toggled to match the checkbox. Deeper controls
    /// follow their parent's Enabled state.
    /// </summary>
    private void setGeneralSettings_AutoBackupCheckedChanged(object sender, EventArgs e)
    {
        var autoBackupEnabled = setGeneralSettings_AutoBackup.Checked;

        foreach (var control in groupBoxAutoBackup.Controls)
        {
            ((Control)control).Enabled = autoBackupEnabled;
        }
    }

    /// <summary>
    /// If the chosen config is in the file list, it is selected there and the tabs are enabled.
    /// Otherwise the default config is tried, and the tabs are disabled only when that load reports
    /// false. When the load succeeds, the tab state is left as it was.
    /// </summary>
    private void setOSDOverlaySettings_ActiveConfig_SelectedIndexChanged(object sender, EventArgs e)
	{
		object selectedItem = setOSDOverlaySettings_ActiveConfig.SelectedItem;
		if (selectedItem != null && lstOSDOverlaySettingFiles.Items.Contains(selectedItem))
		{
			lstOSDOverlaySettingFiles.SelectedItem = selectedItem;
			SetEnabledForTab(true);
		}
		else if (!DefaultOsdHelper.LoadDefaultConfig(LoadDefaultOsdHandler))
		{
			SetEnabledForTab(false);
		}
	}

	/// <summary>
	/// The keys must match the tab keys defined on tabOSDOverlaySettings, or the indexer lookup
	/// fails.
	/// </summary>
	private void SetEnabledForTab(bool state)
	{
		tabOSDOverlaySettings.Tabs["PROJECTBAR"].Enabled = state;
		tabOSDOverlaySettings.Tabs["OBJECTDATA"].Enabled = state;
	}

	/// <summary>
	/// The media catalog text changes only on OK; Cancel leaves the current path in place.
	/// </summary>
	private void cmdDatabaseConnectionsCityWorks_MediaCatalog_Click(object sender, EventArgs e)
	{
		using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
		folderBrowserDialog.Description = Translation.Txt(CLASS_NAME, "formOpenMediaFilesFolder", "Select directory for media files");
		if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
            setDatabaseConnectionCityWorks_MediaCatalog.Text = folderBrowserDialog.SelectedPath;
        }
	}

    /// <summary>
    /// The browser opens at the path already typed in the sender control, and the sender's text is
    /// replaced only on OK.
    /// </summary>
    private void FolderSelectionDialog(object sender, EventArgs e)
    {
		using (var folderDialog = new FolderBrowserDialog())
		{
			var currentPath = ((Control)sender).Text;
			folderDialog.SelectedPath = currentPath;
			if (folderDialog.ShowDialog() == DialogResult.OK)
			{
				((Control)sender).Text = folderDialog.SelectedPath;
			}
		}
    }

    private void cmdDatabaseConnectionsCiti_DataPath_Click(object sender, EventArgs e)
	{
		// FoldeBrowserDialog returns the old path on Cancel, so this assignment then leaves the
		// text unchanged.
		setDatabaseConnectionCiti_Dat.Text = FoldeBrowserDialog(setDatabaseConnectionCiti_Dat.Text);
	}

	/// <summary>
	/// Scans the file for the first line that starts with "Layer=" and shows its value as the
	/// feature class, for example "Layer=Mains;X" gives "Mains". If no such line exists, the text
	/// is set to empty. Errors from opening or reading the file reach the caller.
	/// </summary>
	private void ChangeFeatureClass(string configFilePath)
	{
		string value = string.Empty;
		using (StreamReader streamReader = new StreamReader(configFilePath))
		{
			while (!streamReader.EndOfStream)
			{
				string line = streamReader.ReadLine();
				if (line.StartsWith("Layer="))
				{
					// The split is limited to two parts, so "Layer=a=b" keeps "a=b" as the value.
					string layerValue = line.Split(new char[1] { '=' }, 2)[1];
					// Without a ';' the whole layer value is kept.
					int semicolonIndex = layerValue.IndexOf(";");
					value = semicolonIndex < 0 ? layerValue : layerValue.Substring(0, semicolonIndex);
					break;
				}
			}
		}
		setDatabaseConnectionCityWorks_FeatureClass.Text = value;
	}

	/// <summary>
	/// Seeds the dialog with the old path and returns that path unchanged unless the user confirms
	/// with OK.
	/// </summary>
	private string FoldeBrowserDialog(string oldPath)
	{
		string result = oldPath;
		using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
		{
			folderBrowserDialog.SelectedPath = oldPath;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				result = folderBrowserDialog.SelectedPath;
			}
		}
		return result;
	}

	/// <summary>
	/// Setting SelectedIndex in FillUpLiveVideoDevices raises this handler. With no selection, the
	/// configure button is disabled and m_VCR keeps its previous device name.
	/// </summary>
	private void setLiveVideo_UseDevice_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (setLiveVideo_UseDevice.SelectedIndex < 0)
		{
			cmdLiveVideo_ConfigDevice.Enabled = false;
			return;
		}
		cmdLiveVideo_ConfigDevice.Enabled = true;
		m_VCR.DeviceName = setLiveVideo_UseDevice.Text;
	}

	/// <summary>
	/// Catches any exception from the section's task and wraps it with a description built from the
	/// section name, for example "Error initializing speech settings". It then reports the error
	/// through ProgressNotification instead of rethrowing.
	/// </summary>
	private async Task SafeRunAction(Func<Task> initAction, string settingsSectionName)
	{
		try
		{
			await initAction();
		}
		catch (Exception e)
		{
			string description = "Error initializing " + settingsSectionName + " settings";
			TORLATIXGeneralException generalException = ExceptionHandling.CreateException(CLASS_NAME, "Form_Show", 0, description, e);
			ProgressNotification.ProgressException(this, generalException);
		}
	}
	
	/// <summary>
	/// Sections run one at a time, each awaited before the next begins. Because SafeRunAction
	/// handles failures, a failing section does not skip the later ones.
	/// </summary>
	private async Task RunActions(Dictionary<string, Func<Task>> tasksToRun)
	{
		foreach (var kvp in tasksToRun)
		{
			var actionFunc = kvp.Value;
			var sectionName = kvp.Key;
			await SafeRunAction(actionFunc, sectionName);
		}
	}

	/// <summary>
	/// This is an async void event handler, so exceptions thrown outside SafeRunAction are not
	/// observed by any caller. DoEvents lets pending window messages run before the heavy loading
	/// starts.
	/// </summary>
	private async void Form_Shown(object sender, EventArgs e)
	{
		Application.DoEvents();
		// m_IsLoading stays true through LoadSettings and the fast group and is cleared only
		// before the slow group runs.
		m_IsLoading = true;
		SetAudioMeterCheckboxState();
		SelectDefaultSettingsView();
		LoadSettings();

		var fastActions = new Dictionary<string, Func<Task>>
		{
			{ "disabled modules", FillUpDisabledModules },
			{ "live video", FillUpLiveVideoDevices },
			{ "speech", FillUpSpeechVoices },
			{ "themed map", FillUpThematicMapsMapping }
		};

		var slowActions = new Dictionary<string, Func<Task>>
		{
			{ "osd overlay", FillUpOSDOverlaySettings },
			{ "citi settings", FillUpCitiSettings },
			{ "file lock drive", FillUpFileLockDrives},
			{ "asset management", FormatAssetManagement}
		};

		// The fill-ups shown here do their work synchronously and return a completed task, so each
		// awaited step still runs on the UI thread.
		await RunActions(fastActions);
		Enabled = true;
		SetNormalCursors();
		CheckIfViewerMode();
		m_IsLoading = false;
		// This records the auto-backup checkbox state after loading, as the baseline for that
		// setting.
		_autoBackupSettingsUpdatedFlag = setGeneralSettings_AutoBackup.Checked;
		await RunActions(slowActions);
	}

	private void SetNormalCursors()
	{
		// Resets both the main form's cursor and this dialog's cursor.
		Super.TheMainForm.Cursor = Cursors.Default;
		Cursor = Cursors.Default;
	}

	private void SelectDefaultSettingsView()
	{
		// PerformClick runs MainGroup_Click, which highlights the first group button and selects
		// its tab. The next lines then force the first tab of each tab control.
		cmdGroup1.PerformClick();
		tabMain.SelectedTab = tabMain.Tabs[0];
		generalSettingsTabControl.SelectedTab = generalSettingsTabControl.Tabs[0];
	}

	private Task FillUpDisabledModules()
	{
		string disabledModules = Properties.Settings.Default.DisabledModules;
		// Contains is a substring test on the DisabledModules setting. Either a listed module name
		// or viewer mode hides the button.
		cmdGroup10.Visible = !disabledModules.Contains("ValvaRiaWeb") && !Super.ViewerMode;
		cmdGroup11.Visible = !disabledModules.Contains("Renaming") && !Super.ViewerMode;
		return Task.CompletedTask;
	}

	private void Form_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Clearing m_VCR after closing it makes the next FillUpLiveVideoDevices create a fresh
		// instance.
		if (m_VCR != null)
		{
			m_VCR.Close();
			m_VCR = null;
		}
		if (!setOSDOverlaySettings_ActiveConfig.Enabled)
		{
			HidePanelOSDOverlaySettings();
		}
	}

	/// <summary>
	/// Every group button is reset to the normal appearance before the clicked one is highlighted.
	/// The tab is looked up by the button's name, so each group button needs a tab with a matching
	/// key.
	/// </summary>
	private void MainGroup_Click(object sender, EventArgs e)
	{
		UltraButton ultraButton = (UltraButton)sender;
		foreach (UltraButton mainGroupButton in m_MainGroupButtons)
		{
			mainGroupButton.Appearance = m_NormalButtonAppearance;
		}
		ultraButton.Appearance = m_ActiveButtonAppearance;
		tabMain.SelectedTab = tabMain.Tabs[ultraButton.Name];
		// Focus goes to the first control in the tab that can take it.
		if (tabMain.SelectedTab.TabControl.Controls.Count > 0)
		{
			foreach (Control control in tabMain.SelectedTab.TabControl.Controls)
			{
				if (control.CanFocus)
				{
					control.Focus();
					break;
				}
			}
		}
		// For cmdGroup5, CancelButton is cleared so Esc does not close the dialog; every other
		// group restores cmdCancel.
		if (ultraButton.Name.Equals("cmdGroup5"))
		{
			base.CancelButton = null;
		} else {
            base.CancelButton = cmdCancel;
        }
    }

	/// <summary>
	/// Lists network drives only, pre-checking those that UISettings marks as NAS sync drives. It
	/// then adds the sync entries that are not drive letters.
	/// </summary>
	private Task FillUpFileLockDrives()
	{
		DriveInfo[] drives = DriveInfo.GetDrives();
		lstDrives.Items.Clear();
		foreach (DriveInfo driveInfo in drives)
		{
			if (driveInfo.DriveType != DriveType.Network)
			{
				continue;
			}
			bool isChecked = false;
			int size = 255;
			string driveLetter = driveInfo.RootDirectory.FullName.Substring(0, 2);
			if (UISettings.Current.IsNasSyncNetworkDrive(driveLetter))
			{
				isChecked = true;
			}
			StringBuilder stringBuilder = new StringBuilder(size);
			// WNetGetConnection writes the drive's remote path into a buffer of up to 255
			// characters.
			WNetGetConnection(driveLetter, stringBuilder, ref size);
			string[] pathParts = stringBuilder.ToString().Split(new char[1] { '\\' });
			string caption;
			// A path such as "\\server\share" splits into "", "", "server" and "share", giving the
			// caption "share (\\server) (X:)". Any other shape, including an empty result, falls
			// back to the root directory name.
			if (pathParts.Length == 4)
			{
				caption = $"{pathParts[3]} (\\\\{pathParts[2]}) ({driveLetter})";
			}
			else
			{
				caption = driveInfo.RootDirectory.FullName;
			}
			lstDrives.Items.Add(new NetworkDrive
			{
				Key = driveLetter,
				Caption = caption
			}, isChecked);
		}
		List<string> nasSyncDrives = UISettings.Current.GetNasSyncDrives();
		foreach (string item in nasSyncDrives)
		{
			// Entries whose second character is not ':' are not drive letters, for example UNC
			// paths, and are always added checked. An entry shorter than two characters makes
			// Substring throw, which SafeRunAction reports.
			if (item.Substring(1, 1) != ":")
			{
				lstDrives.Items.Add(new NetworkDrive
				{
					Key = item,
					Caption = item
				}, isChecked: true);
			}
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Creates m_VCR if needed and gives it the licensed video capabilities as flags. It then lists
	/// the device names m_VCR returns once those flags are set.
	/// </summary>
	private Task FillUpLiveVideoDevices()
	{
		if (m_VCR == null)
		{
			m_VCR = new clsVCR();
		}
		setLiveVideo_UseDevice.Items.Clear();
		global::ValvaRia.VideoInterfaces.enmVideoLicenses videoLicenses = 0;
		// Each valid module adds its own flag. For example, valid VideoFile and VideoCamera
		// licences give VIDEO_FILE | VIDEO_CAMERA.
		if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.VideoFile).Value == LicResult.Valid)
		{
			videoLicenses |= global::ValvaRia.VideoInterfaces.enmVideoLicenses.VIDEO_FILE;
		}
		if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.LiveVideo).Value == LicResult.Valid)
		{
			videoLicenses |= global::ValvaRia.VideoInterfaces.enmVideoLicenses.LIVE_VIDEO;
		}
		if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.VideoCamera).Value == LicResult.Valid)
		{
			videoLicenses |= global::ValvaRia.VideoInterfaces.enmVideoLicenses.VIDEO_CAMERA;
		}
		m_VCR.EnabledLicenses = videoLicenses;
		foreach (object item in m_VCR.DeviceNames)
		{
			setLiveVideo_UseDevice.Items.Add(item);
		}
		string firstSettingString = TORLATIXCommon.Application.Configuration.GetFirstSettingString("LiveVideo_UseDevice", "");
		// The saved device is preselected, or the first device if the saved name is not listed. An
		// empty list leaves nothing selected.
		if (setLiveVideo_UseDevice.Items.Count > 0)
		{
			int index = setLiveVideo_UseDevice.Items.IndexOf(firstSettingString);
			if (index < 0)
			{
				index = 0;
			}
			setLiveVideo_UseDevice.SelectedIndex = index;
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Any failure while listing installed voices leaves the voice list empty instead of reaching
	/// SafeRunAction.
	/// </summary>
	private Task FillUpSpeechVoices()
	{
		try
		{
			using SpeechSynthesizer speechSynthesizer = new SpeechSynthesizer();
			List<VoiceInfo> source = speechSynthesizer.GetInstalledVoices().Select((InstalledVoice d) => d.VoiceInfo).ToList();
			setSpeech_UseVoice.Items.Clear();
			foreach (VoiceInfo item in source)
			{
				setSpeech_UseVoice.Items.Add(item.Name);
			}
		}
		catch (Exception)
		{
			setSpeech_UseVoice.Items.Clear();
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// The table is built only once per dialog instance, and later calls do nothing. It holds one
	/// row per GroupByQueries value, each pointing to "&lt;value&gt;.vx" in the ThemedMaps folder.
	/// </summary>
	private Task FillUpThematicMapsMapping()
	{
		if (m_TableThematicMapsMapping == null)
		{
			Dictionary<string, string> themedMapsVXQueryTranslations = MainForm.GetThemedMapsVXQueryTranslations();
			Array values = Enum.GetValues(typeof(GroupByQueries));
			m_TableThematicMapsMapping = new DataTable();
			m_TableThematicMapsMapping.Columns.Add("VXQuery", typeof(string));
			m_TableThematicMapsMapping.Columns.Add("FileMapTheme", typeof(string));
			m_TableThematicMapsMapping.Columns.Add("FileVXQuery", typeof(string));
			m_TableThematicMapsMapping.Columns.Add("QueryType", typeof(string));
			string path = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Modules", "ThemedMaps");
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			foreach (object item in values)
			{
				FileInfo fileInfo = new FileInfo(Path.Combine(path, $"{item}.vx"));
				DataRow dataRow = m_TableThematicMapsMapping.NewRow();
				// The translation dictionary needs an entry for every enum name, or the indexer
				// throws.
				dataRow["VXQuery"] = themedMapsVXQueryTranslations[item.ToString()];
				dataRow["FileVXQuery"] = fileInfo.FullName;
				dataRow["QueryType"] = item.ToString();
				// Only a non-blank themedmap element inside the first wcdataquery element sets a
				// theme. The theme is resolved relative to the query file's folder; otherwise the
				// cell stays empty.
				if (fileInfo.Exists)
				{
					XElement xElement = XElement.Load(fileInfo.FullName).Elements("wcdataquery").FirstOrDefault();
					if (xElement != null && xElement.Element("themedmap") != null && xElement.Element("themedmap").Value.Trim() != "")
					{
						dataRow["FileMapTheme"] = Path.Combine(fileInfo.DirectoryName, xElement.Element("themedmap").Value);
					}
				}
				m_TableThematicMapsMapping.Rows.Add(dataRow);
			}
			gridThematicMapsMapping.DataSource = m_TableThematicMapsMapping;
			gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["VXQuery"].Header.Caption = Translation.Txt(CLASS_NAME, "GridThemedMap_VXQuery", "VX query");
			gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["FileMapTheme"].Header.Caption = Translation.Txt(CLASS_NAME, "GridThemedMap_MapTheme", "Map theme");
			gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["VXQuery"].CellActivation = Activation.NoEdit;
			gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["FileVXQuery"].Hidden = true;
			gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["QueryType"].Hidden = true;
			ValueList valueList = gridThematicMapsMapping.DisplayLayout.ValueLists.Add("ValueList_Map");
			// The empty first item lets a query be mapped to no theme.
			valueList.ValueListItems.Add(string.Empty, string.Empty);
			FileInfo[] files = directoryInfo.GetFiles("*.maptheme");
			foreach (FileInfo mapThemeFile in files)
			{
				using StreamReader streamReader = new StreamReader(mapThemeFile.FullName);
				// The first line of each .maptheme file is used as its display text, while the
				// full path is the stored value.
				string description = streamReader.ReadLine();
				valueList.ValueListItems.Add(mapThemeFile.FullName, description);
			}
			gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["FileMapTheme"].Style = ColumnStyle.DropDownList;
			gridThematicMapsMapping.DisplayLayout.Bands[0].Columns["FileMapTheme"].ValueList = valueList;
			gridThematicMapsMapping.DisplayLayout.Bands[0].PerformAutoResizeColumns(sizeColumnsToFitRowCellContent: false, PerformAutoSizeType.None);
			foreach (UltraGridColumn column in gridThematicMapsMapping.DisplayLayout.Bands[0].Columns)
			{
				column.AllowRowFiltering = DefaultableBoolean.False;
			}
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Places the hidden save/cancel panel over the New button. It then rebuilds both overlay
	/// tables with 3 scopes × 25 lines, giving 75 rows each.
	/// </summary>
	private Task FillUpOSDOverlaySettings()
	{
		panelOSDOverlaySettingsSaveCancel.Location = cmdOSDOverlaySettingsNew.Location;
		panelOSDOverlaySettingsSaveCancel.Visible = false;
		if (m_DT_OSDOverlayProjectbar == null)
		{
			m_DT_OSDOverlayProjectbar = new DataTable();
			m_DT_OSDOverlayProjectbar.Columns.Add("Scope", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Line", typeof(int));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field1", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field2", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field3", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field4", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field5", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field6", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field7", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Field8", typeof(string));
			m_DT_OSDOverlayProjectbar.Columns.Add("Align", typeof(int));
		}
		else
		{
			// On later calls the tables are reused and only their rows are cleared.
			m_DT_OSDOverlayProjectbar.Rows.Clear();
		}
		m_DT_OSDOverlayProjectbar.BeginLoadData();
		string[] scopes = new string[3] { "SEC", "LAT", "NOD" };
		foreach (string scope in scopes)
		{
			for (int line = 1; line <= 25; line++)
			{
				DataRow dataRow = m_DT_OSDOverlayProjectbar.NewRow();
				dataRow.SetField("Scope", scope);
				dataRow.SetField("Line", line);
				dataRow.SetField("Align", 0);
				// Without a current settings file, rows keep their defaults: empty fields, Align 0
				// and ShowKey false.
				if (m_CurrentOSDOverlaySettingFile != null)
				{
					string section = "";
					string key = "";
					string value = "";
					section = "Projectbar" + scope;
					for (int field = 1; field <= 8; field++)
					{
						key = "Line" + line + "Field" + field;
						value = m_CurrentOSDOverlaySettingFile.GetValue(section, key, string.Empty);
						dataRow.SetField("Field" + field, value);
					}
					key = "Line" + line + "Align";
					dataRow.SetField("Align", m_CurrentOSDOverlaySettingFile.GetValue(section, key, 0));
				}
				m_DT_OSDOverlayProjectbar.Rows.Add(dataRow);
			}
		}
		m_DT_OSDOverlayProjectbar.EndLoadData();
		if (m_DT_OSDOverlayObjectdata == null)
		{
			m_DT_OSDOverlayObjectdata = new DataTable();
			m_DT_OSDOverlayObjectdata.Columns.Add("Scope", typeof(string));
			m_DT_OSDOverlayObjectdata.Columns.Add("Line", typeof(int));
			m_DT_OSDOverlayObjectdata.Columns.Add("Label", typeof(string));
			m_DT_OSDOverlayObjectdata.Columns.Add("Field", typeof(string));
			m_DT_OSDOverlayObjectdata.Columns.Add("ShowKey", typeof(bool));
		}
		else
		{
			m_DT_OSDOverlayObjectdata.Rows.Clear();
		}
		m_DT_OSDOverlayObjectdata.BeginLoadData();
		foreach (string scope in scopes)
		{
			for (int line = 1; line <= 25; line++)
			{
				DataRow dataRow2 = m_DT_OSDOverlayObjectdata.NewRow();
				dataRow2.SetField("Scope", scope);
				dataRow2.SetField("Line", line);
				dataRow2.SetField("ShowKey", value: false);
				if (m_CurrentOSDOverlaySettingFile != null)
				{
					string section = "";
					string key = "";
					section = "Objectdata" + scope;
					key = "Line" + line + "Label";
					dataRow2.SetField("Label", m_CurrentOSDOverlaySettingFile.GetValue<string>(section, key, null));
					key = "Line" + line + "Field";
					dataRow2.SetField("Field", m_CurrentOSDOverlaySettingFile.GetValue<string>(section, key, null));
					key = "Line" + line + "ShowKey";
					dataRow2.SetField("ShowKey", m_CurrentOSDOverlaySettingFile.GetValue(section, key, defaultValue: false));
				}
				m_DT_OSDOverlayObjectdata.Rows.Add(dataRow2);
			}
		}
		m_DT_OSDOverlayObjectdata.EndLoadData();
		// Each scope gets its own objectdata and projectbar grid, filled from the shared tables.
		FillupOverlayObjectdataGrid(grdOSDOverlayObjectdataSEC, "SEC");
		FillupOverlayObjectdataGrid(grdOSDOverlayObjectdataLAT, "LAT");
		FillupOverlayObjectdataGrid(grdOSDOverlayObjectdataNOD, "NOD");
		FillupOverlayProjectbarGrid(grdOSDOverlayProjectbarSEC, "SEC");
		FillupOverlayProjectbarGrid(grdOSDOverlayProjectbarLAT, "LAT");
		FillupOverlayProjectbarGrid(grdOSDOverlayProjectbarNOD, "NOD");
		SetObservationComboBoxFields();
		// With no current file, the list's selection handler is attached and the available setting
		// files are shown.
		if (m_CurrentOSDOverlaySettingFile == null)
		{
			lstOSDOverlaySettingFiles.SelectedIndexChanged += lstOSDOverlaySettingFiles_SelectedIndexChanged;
			ShowOSDOverlaySettingFiles();
		}
		return Task.CompletedTask;
	}
}
