using System;
using System.ComponentModel;
using System.Windows.Forms;

using TORLATIX.ValvaRia.Data;
using TORLATIX.Core.UI;
using TORLATIX.Core;
using Microsoft.Win32;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.ValvaRia.DataExchange.Base;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using TORLATIX.ValvaRia.Business;
using TextBox = Infragistics.Win.UltraWinEditors.UltraTextEditor;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class SettingsDialog : TORLATIX.Core.UI.DialogBase
    {
        #region Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel15 = new System.Windows.Forms.Panel();
            this.setOSDOverlaySettings_SecUseSeparator = new System.Windows.Forms.CheckBox();
            this.btnDeleteProjectbarSecRow = new System.Windows.Forms.Button();
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode = new System.Windows.Forms.CheckBox();
            this.cbSecObsField = new System.Windows.Forms.ComboBox();
            this.lblAdditionalSecObsField = new System.Windows.Forms.Label();
            this.grdOSDOverlayProjectbarSEC = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel16 = new System.Windows.Forms.Panel();
            this.setOSDOverlaySettings_LatUseSeparator = new System.Windows.Forms.CheckBox();
            this.btnDeleteProjectbarLatRow = new System.Windows.Forms.Button();
            this.cbLatObsField = new System.Windows.Forms.ComboBox();
            this.lblAdditionalLatObsField = new System.Windows.Forms.Label();
            this.grdOSDOverlayProjectbarLAT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel17 = new System.Windows.Forms.Panel();
            this.setOSDOverlaySettings_NodUseSeparator = new System.Windows.Forms.CheckBox();
            this.btnDeleteProjectbarNodRow = new System.Windows.Forms.Button();
            this.cbNodObsField = new System.Windows.Forms.ComboBox();
            this.lblAdditionalNodObsField = new System.Windows.Forms.Label();
            this.grdOSDOverlayProjectbarNOD = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.btnDeleteObjectdataSecRow = new System.Windows.Forms.Button();
            this.grdOSDOverlayObjectdataSEC = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl16 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this.btnDeleteObjectdataLatRow = new System.Windows.Forms.Button();
            this.grdOSDOverlayObjectdataLAT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl17 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraPanel3 = new Infragistics.Win.Misc.UltraPanel();
            this.btnDeleteObjectdataNodRow = new System.Windows.Forms.Button();
            this.grdOSDOverlayObjectdataNOD = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.generalTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.colorsTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.setGeneralColors_ActiveFilterInformation = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_ActiveFilterInformation = new System.Windows.Forms.Label();
            this.setGeneralColors_NotInspectedSections = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_NotInspectedSections = new System.Windows.Forms.Label();
            this.setGeneralColors_InspectedManholes = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_InspectedManholes = new System.Windows.Forms.Label();
            this.setGeneralColors_DefaultRecord = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_DefaultRecord = new System.Windows.Forms.Label();
            this.setGeneralColors_SelectedRecord = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_SelectedRecord = new System.Windows.Forms.Label();
            this.setGeneralColors_OpenContDefect = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_OpenContDefect = new System.Windows.Forms.Label();
            this.setGeneralColors_Observations = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Observations = new System.Windows.Forms.Label();
            this.setGeneralColors_Nodes = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Nodes = new System.Windows.Forms.Label();
            this.setGeneralColors_Laterals = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Laterals = new System.Windows.Forms.Label();
            this.setGeneralColors_Sections = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_Sections = new System.Windows.Forms.Label();
            this.setGeneralColors_RequiredFields = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.lblGeneralColors_RequiredFields = new System.Windows.Forms.Label();
            this.themesTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.autoNamingTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.autoNamingFormatPanel = new TORLATIX.Core.AutoNamingFormatControl();
            this.themeControlPanel = new TORLATIX.App.ValvaRia.VX.UI.ThemeControl();
            this.dataExchangeTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.setGeneralSettings_IgnoreReadOnlyAssets = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_AttachPrintedPdf = new System.Windows.Forms.CheckBox();
            this.cmdGeneralSettings_ReportGeneratorDataPath = new System.Windows.Forms.Button();
            this.setGeneralSettings_ReportGeneratorDataPath = new System.Windows.Forms.TextBox();
            this.lblReportGeneratorDataPath = new System.Windows.Forms.Label();
            this.setGeneralSettings_ImportIncompliteProjects = new System.Windows.Forms.CheckBox();
            this.groupBoxDisclaimer = new System.Windows.Forms.GroupBox();
            this.btnRemoveDisclaimer = new System.Windows.Forms.Button();
            this.btnEditDisclaimer = new System.Windows.Forms.Button();
            this.cbxDisclaimerFile = new System.Windows.Forms.ComboBox();
            this.lblBackPageTemplate = new System.Windows.Forms.Label();
            this.autoBackupTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.setGeneralSettings_AutoBackup = new System.Windows.Forms.CheckBox();
            this.groupBoxAutoBackup = new System.Windows.Forms.GroupBox();
            this.cmdGeneralSettings_AutoBackupDataPath = new System.Windows.Forms.Button();
            this.setGeneralSettings_AutoBackupFolderPath = new System.Windows.Forms.TextBox();
            this.lblGeneralSettings_AutoBackupDataPath = new System.Windows.Forms.Label();
            this.lblGeneralBackup_Interval = new System.Windows.Forms.Label();
            this.setGeneralSettings_AutoBackupIntervalType = new System.Windows.Forms.ComboBox();
            this.lblGeneralSettings_AutoBackupFilesCount = new System.Windows.Forms.Label();
            this.lblGeneralSettings_AutoBackupFiles = new System.Windows.Forms.Label();
            this.setGeneralSettings_AutoBackupFilesCount = new System.Windows.Forms.NumericUpDown();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelOSDOverlaySettingsSaveCancel = new System.Windows.Forms.Panel();
            this.cmdOSDOverlaySettingsCancel = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsSave = new System.Windows.Forms.Button();
            this.setOSDOverlaySettings_ActiveConfig = new System.Windows.Forms.ComboBox();
            this.lblOSDOverlaySettings_ActiveConfig = new System.Windows.Forms.Label();
            this.cmdOSDOverlaySettingsDelete = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsImport = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsCopy = new System.Windows.Forms.Button();
            this.cmdOSDOverlaySettingsNew = new System.Windows.Forms.Button();
            this.lstOSDOverlaySettingFiles = new System.Windows.Forms.ListBox();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabOSDOverlayProjectbar = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabOSDOverlayObjectdata = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.generalSettingsTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage5 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0201 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.setGeneralSettings_VideoFollowTime = new System.Windows.Forms.NumericUpDown();
            this.lblVideoFollowTime = new System.Windows.Forms.Label();
            this.setLiveVideo_ShowVideoPrompts = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_PauseRec2PointLaser = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_AutoAddCsPhotosForStartEndObservations = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ObsSaveOSDFirst = new System.Windows.Forms.CheckBox();
            this.setLiveVideo_LiveAudioMeter = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_PauseRecObsEntry = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_DontAskToStartRecordingOnInspectionStart = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_DontAskToEndRecordingOnInspectionEnd = new System.Windows.Forms.CheckBox();
            this.cmdLiveVideo_ResetSettings = new System.Windows.Forms.Button();
            this.setLiveVideo_ActivateOCR = new System.Windows.Forms.CheckBox();
            this.configureOCRBtn = new System.Windows.Forms.Button();
            this.cmdLiveVideo_SelectVideoPlayer = new System.Windows.Forms.Button();
            this.setLiveVideo_Autostart = new System.Windows.Forms.CheckBox();
            this.cmdLiveVideo_ConfigDevice = new System.Windows.Forms.Button();

            this.setLiveVideo_UseDevice = new System.Windows.Forms.ListBox();
            this.lblLiveVideo_UseDevice = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0302 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tabOSDOverlaySettings = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.group0301 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cmdOSD_Settings = new System.Windows.Forms.Button();
            this.cmdOSD_ConfigDeviceEx = new System.Windows.Forms.Button();
            this.cmdOSD_ConfigDevice = new System.Windows.Forms.Button();
            this.cmdOSD_SelectDevice = new System.Windows.Forms.Button();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0401 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.setSpeech_Activate = new System.Windows.Forms.CheckBox();
            this.setSpeech_UseVoice = new System.Windows.Forms.ListBox();
            this.lblSpeech_UseVoice = new System.Windows.Forms.Label();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0601 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.setApplyThematicMapsOnAnalysQueries = new System.Windows.Forms.CheckBox();
            this.gridThematicMapsMapping = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl18 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0801 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.groupDatabaseConnectionCityWorks_ImportSettings = new System.Windows.Forms.GroupBox();
            this.lblDatabaseConnectionCityWorks_ImportSubmitTo = new Infragistics.Win.Misc.UltraLabel();
            this.setDatabaseConnectionCityWorks_SubmitTo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.groupDatabaseConnectionCityWorks_ExportSettings = new System.Windows.Forms.GroupBox();
            this.cmdDatabaseConnectionsCityWorks_MediaCatalog = new Infragistics.Win.Misc.UltraButton();
            this.setDatabaseConnectionCityWorks_MediaCatalog = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblDatabaseConnectionCityWorks_MediaExportCatalog = new Infragistics.Win.Misc.UltraLabel();
            this.lblDatabaseConnectionCityWorks_ExportTemplate = new Infragistics.Win.Misc.UltraLabel();
            this.lblDatabaseConnectionCityWorks_ExportOperator = new Infragistics.Win.Misc.UltraLabel();
            this.setDatabaseConnectionCityWorks_ExportTemplate = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.setDatabaseConnectionCityWorks_ExportOperator = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.groupDatabaseConnectionCityWorks_GeoDatabase = new System.Windows.Forms.GroupBox();
            this.lblDatabaseConnectionCityWorks_FeatureClass = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCityWorks_GeoDatabase = new System.Windows.Forms.Label();
            this.cmdDatabaseConnectionsCityWorks_FeatureClass = new System.Windows.Forms.Button();
            this.setDatabaseConnectionCityWorks_GeoDatabase = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCityWorks_FeatureClass = new System.Windows.Forms.TextBox();
            this.cmdDatabaseConnectionsCityWorks_GeoDatabase = new System.Windows.Forms.Button();
            this.cmdDatabaseConnectionsCityWorks_Test = new System.Windows.Forms.Button();
            this.lblDatabaseConnectionCityWorks_Database = new System.Windows.Forms.Label();
            this.setDatabaseConnectionCityWorks_Database = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionsCityWorks_Integrated = new System.Windows.Forms.CheckBox();
            this.DatabaseConnectionCityWorks_Password = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCityWorks_User = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCityWorks_Server = new System.Windows.Forms.TextBox();
            this.lblDatabaseConnectionCityWorks_Password = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCityWorks_User = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCityWorks_Address = new System.Windows.Forms.Label();
            this.ultraTabPageControl19 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group0901 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.cmdDatabaseConnectionsCiti_DataPath = new System.Windows.Forms.Button();
            this.cmdDatabaseConnectionsCiti_Test = new System.Windows.Forms.Button();
            this.setDatabaseConnectionCiti_Dat = new System.Windows.Forms.TextBox();
            this.DatabaseConnectionCiti_Password = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCiti_User = new System.Windows.Forms.TextBox();
            this.setDatabaseConnectionCiti_Server = new System.Windows.Forms.TextBox();
            this.lblDatabaseConnectionCiti_DataPath = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCiti_Password = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCiti_User = new System.Windows.Forms.Label();
            this.lblDatabaseConnectionCiti_Server = new System.Windows.Forms.Label();
            this.ultraTabPageControl20 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group1001 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTabPageControl21 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group2103 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.listNCProject = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCSection = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCLateral = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCNode = new TORLATIX.Core.UI.AdvancedCheckList();
            this.listNCMeta = new TORLATIX.Core.UI.AdvancedCheckList();
            this.buttonNCObjectAdd = new System.Windows.Forms.Button();
            this.buttonNCObjectDelete = new System.Windows.Forms.Button();
            this.buttonNCObjectFormat = new System.Windows.Forms.Button();
            this.textExample = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControlNC = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.group2102 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.labelNCClass = new System.Windows.Forms.Label();
            this.comboNCClass = new TORLATIX.Core.UI.AdvancedCombo();
            this.contextMenuNCCombo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemNCNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemNCCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemNCDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.group2101 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.comboNCAlias = new TORLATIX.Core.UI.AdvancedCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.labeNCConfig = new System.Windows.Forms.Label();
            this.comboNCConfig = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonNCSetDefault = new System.Windows.Forms.Button();
            this.ultraTabPageControl22 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group1201 = new Infragistics.Win.Misc.UltraGroupBox();
            this.pluginManagerControl1 = new TORLATIX.ValvaRia.Plugin.UI.PluginManagerControl();
            this.ultraTabPageControl23 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group1301 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel19 = new System.Windows.Forms.Panel();
            this.cmdIBAK3DGS_SelectDevice = new System.Windows.Forms.Button();
            this.set3DSettings_ShowLateralNearbyPopup = new System.Windows.Forms.CheckBox();
            this.set3DSettings_SmoothPipeShapeAfterMeasurement = new System.Windows.Forms.CheckBox();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.group1401 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.cmdAddNetworkDevice = new System.Windows.Forms.Button();
            this.lstDrives = new System.Windows.Forms.CheckedListBox();
            this.imagesDrive = new System.Windows.Forms.ImageList(this.components);
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.groupMain = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelContainerGroupButtons = new System.Windows.Forms.Panel();
            this.cmdGroup14 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup8 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup9 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup12 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup6 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup10 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup13 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup3 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup2 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup5 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup4 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup1 = new Infragistics.Win.Misc.UltraButton();
            this.cmdGroup7 = new Infragistics.Win.Misc.UltraButton();
            this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmdGroup11 = new Infragistics.Win.Misc.UltraButton();

            webIntegrationControl1 = new TORLATIX.ValvaRia.WebIntegration.UI.WebIntegrationControl();
            generalSettingsControl = new DIALOGS.Settings.GeneralSettingsControl();
            shortKeysControl1 = new TORLATIX.App.ValvaRia.VX.DIALOGS.Settings.ShortKeysControl();
            presetControl = new TORLATIX.App.ValvaRia.VX.DIALOGS.Settings.PresetControl();

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.ultraTabPageControl12.SuspendLayout();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarSEC)).BeginInit();
            this.ultraTabPageControl13.SuspendLayout();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarLAT)).BeginInit();
            this.ultraTabPageControl14.SuspendLayout();
            this.panel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarNOD)).BeginInit();
            this.ultraTabPageControl15.SuspendLayout();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataSEC)).BeginInit();
            this.ultraTabPageControl16.SuspendLayout();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataLAT)).BeginInit();
            this.ultraTabPageControl17.SuspendLayout();
            this.ultraPanel3.ClientArea.SuspendLayout();
            this.ultraPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataNOD)).BeginInit();
            this.generalTabPageControl.SuspendLayout();
            this.colorsTabPageControl.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_ActiveFilterInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_NotInspectedSections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_InspectedManholes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_DefaultRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_SelectedRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_OpenContDefect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Observations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Nodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Laterals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Sections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_RequiredFields)).BeginInit();
            this.autoNamingTabPageControl.SuspendLayout();
            this.dataExchangeTabPageControl.SuspendLayout();
            this.groupBoxDisclaimer.SuspendLayout();
            this.autoBackupTabPageControl.SuspendLayout();
            this.groupBoxAutoBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralSettings_AutoBackupFilesCount)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            this.panelOSDOverlaySettingsSaveCancel.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlayProjectbar)).BeginInit();
            this.tabOSDOverlayProjectbar.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlayObjectdata)).BeginInit();
            this.tabOSDOverlayObjectdata.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.generalSettingsTabControl)).BeginInit();
            this.generalSettingsTabControl.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0201)).BeginInit();
            this.group0201.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralSettings_VideoFollowTime)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0302)).BeginInit();
            this.group0302.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlaySettings)).BeginInit();
            this.tabOSDOverlaySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0301)).BeginInit();
            this.group0301.SuspendLayout();
            this.panel6.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0401)).BeginInit();
            this.group0401.SuspendLayout();
            this.panel4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0601)).BeginInit();
            this.group0601.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridThematicMapsMapping)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.ultraTabPageControl18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0801)).BeginInit();
            this.group0801.SuspendLayout();
            this.panel10.SuspendLayout();
            this.groupDatabaseConnectionCityWorks_ImportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_SubmitTo)).BeginInit();
            this.groupDatabaseConnectionCityWorks_ExportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_MediaCatalog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_ExportTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_ExportOperator)).BeginInit();
            this.groupDatabaseConnectionCityWorks_GeoDatabase.SuspendLayout();
            this.ultraTabPageControl19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group0901)).BeginInit();
            this.group0901.SuspendLayout();
            this.panel11.SuspendLayout();
            this.ultraTabPageControl20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group1001)).BeginInit();
            this.group1001.SuspendLayout();
            this.ultraTabPageControl21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group2103)).BeginInit();
            this.group2103.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tabControlNC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group2102)).BeginInit();
            this.group2102.SuspendLayout();
            this.panel14.SuspendLayout();
            this.contextMenuNCCombo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group2101)).BeginInit();
            this.group2101.SuspendLayout();
            this.panel12.SuspendLayout();
            this.ultraTabPageControl22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group1201)).BeginInit();
            this.group1201.SuspendLayout();
            this.ultraTabPageControl23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group1301)).BeginInit();
            this.group1301.SuspendLayout();
            this.panel19.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group1401)).BeginInit();
            this.group1401.SuspendLayout();
            this.panel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupMain)).BeginInit();
            this.groupMain.SuspendLayout();
            this.panelContainerGroupButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();

            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(765, 4);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(561, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(663, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 641);
            this.panelBottom.Size = new System.Drawing.Size(869, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.splitMain);
            this.panelContent.Size = new System.Drawing.Size(869, 641);
            // 
            // ultraTabPageControl12
            // 
            this.ultraTabPageControl12.AutoScroll = true;
            this.ultraTabPageControl12.Controls.Add(this.panel15);
            this.ultraTabPageControl12.Controls.Add(this.grdOSDOverlayProjectbarSEC);
            this.ultraTabPageControl12.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl12.Name = "ultraTabPageControl12";
            this.ultraTabPageControl12.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl12.Size = new System.Drawing.Size(613, 476);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.setOSDOverlaySettings_SecUseSeparator);
            this.panel15.Controls.Add(this.btnDeleteProjectbarSecRow);
            this.panel15.Controls.Add(this.setOSDOverlaySettings_ProjectBarShowStartEndNode);
            this.panel15.Controls.Add(this.cbSecObsField);
            this.panel15.Controls.Add(this.lblAdditionalSecObsField);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel15.Location = new System.Drawing.Point(5, 413);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(603, 58);
            this.panel15.TabIndex = 4;
            // 
            // setOSDOverlaySettings_SecUseSeparator
            // 
            this.setOSDOverlaySettings_SecUseSeparator.AutoSize = true;
            this.setOSDOverlaySettings_SecUseSeparator.Checked = true;
            this.setOSDOverlaySettings_SecUseSeparator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.setOSDOverlaySettings_SecUseSeparator.Location = new System.Drawing.Point(307, 3);
            this.setOSDOverlaySettings_SecUseSeparator.Name = "setOSDOverlaySettings_SecUseSeparator";
            this.setOSDOverlaySettings_SecUseSeparator.Size = new System.Drawing.Size(114, 17);
            this.setOSDOverlaySettings_SecUseSeparator.TabIndex = 5;
            this.setOSDOverlaySettings_SecUseSeparator.Text = "Use field separator";
            this.setOSDOverlaySettings_SecUseSeparator.UseVisualStyleBackColor = true;
            // 
            // btnDeleteProjectbarSecRow
            // 
            this.btnDeleteProjectbarSecRow.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_delete_rubbish_x16;
            this.btnDeleteProjectbarSecRow.Location = new System.Drawing.Point(571, 3);
            this.btnDeleteProjectbarSecRow.Name = "btnDeleteProjectbarSecRow";
            this.btnDeleteProjectbarSecRow.Size = new System.Drawing.Size(24, 24);
            this.btnDeleteProjectbarSecRow.TabIndex = 4;
            this.btnDeleteProjectbarSecRow.UseVisualStyleBackColor = true;
            // 
            // setOSDOverlaySettings_ProjectBarShowStartEndNode
            // 
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode.AutoSize = true;
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode.Location = new System.Drawing.Point(6, 3);
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode.Name = "setOSDOverlaySettings_ProjectBarShowStartEndNode";
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode.Size = new System.Drawing.Size(157, 17);
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode.TabIndex = 3;
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode.Text = "Show start node->end node";
            this.setOSDOverlaySettings_ProjectBarShowStartEndNode.UseVisualStyleBackColor = true;
            // 
            // cbSecObsField
            // 
            this.cbSecObsField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSecObsField.FormattingEnabled = true;
            this.cbSecObsField.Location = new System.Drawing.Point(148, 32);
            this.cbSecObsField.Name = "cbSecObsField";
            this.cbSecObsField.Size = new System.Drawing.Size(447, 21);
            this.cbSecObsField.TabIndex = 1;
            // 
            // lblAdditionalSecObsField
            // 
            this.lblAdditionalSecObsField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAdditionalSecObsField.AutoSize = true;
            this.lblAdditionalSecObsField.Location = new System.Drawing.Point(3, 35);
            this.lblAdditionalSecObsField.Name = "lblAdditionalSecObsField";
            this.lblAdditionalSecObsField.Size = new System.Drawing.Size(139, 13);
            this.lblAdditionalSecObsField.TabIndex = 0;
            this.lblAdditionalSecObsField.Text = "_Additional observation field";
            // 
            // grdOSDOverlayProjectbarSEC
            // 
            this.grdOSDOverlayProjectbarSEC.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayProjectbarSEC.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdOSDOverlayProjectbarSEC.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayProjectbarSEC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayProjectbarSEC.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayProjectbarSEC.Name = "grdOSDOverlayProjectbarSEC";
            this.grdOSDOverlayProjectbarSEC.Size = new System.Drawing.Size(603, 466);
            this.grdOSDOverlayProjectbarSEC.TabIndex = 3;
            // 
            // ultraTabPageControl13
            // 
            this.ultraTabPageControl13.AutoScroll = true;
            this.ultraTabPageControl13.Controls.Add(this.panel16);
            this.ultraTabPageControl13.Controls.Add(this.grdOSDOverlayProjectbarLAT);
            this.ultraTabPageControl13.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl13.Name = "ultraTabPageControl13";
            this.ultraTabPageControl13.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl13.Size = new System.Drawing.Size(613, 476);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.setOSDOverlaySettings_LatUseSeparator);
            this.panel16.Controls.Add(this.btnDeleteProjectbarLatRow);
            this.panel16.Controls.Add(this.cbLatObsField);
            this.panel16.Controls.Add(this.lblAdditionalLatObsField);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel16.Location = new System.Drawing.Point(5, 413);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(603, 58);
            this.panel16.TabIndex = 5;
            // 
            // setOSDOverlaySettings_LatUseSeparator
            // 
            this.setOSDOverlaySettings_LatUseSeparator.AutoSize = true;
            this.setOSDOverlaySettings_LatUseSeparator.Checked = true;
            this.setOSDOverlaySettings_LatUseSeparator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.setOSDOverlaySettings_LatUseSeparator.Location = new System.Drawing.Point(3, 10);
            this.setOSDOverlaySettings_LatUseSeparator.Name = "setOSDOverlaySettings_LatUseSeparator";
            this.setOSDOverlaySettings_LatUseSeparator.Size = new System.Drawing.Size(114, 17);
            this.setOSDOverlaySettings_LatUseSeparator.TabIndex = 6;
            this.setOSDOverlaySettings_LatUseSeparator.Text = "Use field separator";
            this.setOSDOverlaySettings_LatUseSeparator.UseVisualStyleBackColor = true;
            // 
            // btnDeleteProjectbarLatRow
            // 
            this.btnDeleteProjectbarLatRow.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_delete_rubbish_x16;
            this.btnDeleteProjectbarLatRow.Location = new System.Drawing.Point(571, 3);
            this.btnDeleteProjectbarLatRow.Name = "btnDeleteProjectbarLatRow";
            this.btnDeleteProjectbarLatRow.Size = new System.Drawing.Size(24, 24);
            this.btnDeleteProjectbarLatRow.TabIndex = 5;
            this.btnDeleteProjectbarLatRow.UseVisualStyleBackColor = true;
            // 
            // cbLatObsField
            // 
            this.cbLatObsField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbLatObsField.FormattingEnabled = true;
            this.cbLatObsField.Location = new System.Drawing.Point(148, 32);
            this.cbLatObsField.Name = "cbLatObsField";
            this.cbLatObsField.Size = new System.Drawing.Size(447, 21);
            this.cbLatObsField.TabIndex = 1;
            // 
            // lblAdditionalLatObsField
            // 
            this.lblAdditionalLatObsField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAdditionalLatObsField.AutoSize = true;
            this.lblAdditionalLatObsField.Location = new System.Drawing.Point(3, 35);
            this.lblAdditionalLatObsField.Name = "lblAdditionalLatObsField";
            this.lblAdditionalLatObsField.Size = new System.Drawing.Size(139, 13);
            this.lblAdditionalLatObsField.TabIndex = 0;
            this.lblAdditionalLatObsField.Text = "_Additional observation field";
            // 
            // grdOSDOverlayProjectbarLAT
            // 
            this.grdOSDOverlayProjectbarLAT.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayProjectbarLAT.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdOSDOverlayProjectbarLAT.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayProjectbarLAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayProjectbarLAT.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayProjectbarLAT.Name = "grdOSDOverlayProjectbarLAT";
            this.grdOSDOverlayProjectbarLAT.Size = new System.Drawing.Size(603, 466);
            this.grdOSDOverlayProjectbarLAT.TabIndex = 4;
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.AutoScroll = true;
            this.ultraTabPageControl14.Controls.Add(this.panel17);
            this.ultraTabPageControl14.Controls.Add(this.grdOSDOverlayProjectbarNOD);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl14.Size = new System.Drawing.Size(613, 476);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.setOSDOverlaySettings_NodUseSeparator);
            this.panel17.Controls.Add(this.btnDeleteProjectbarNodRow);
            this.panel17.Controls.Add(this.cbNodObsField);
            this.panel17.Controls.Add(this.lblAdditionalNodObsField);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel17.Location = new System.Drawing.Point(5, 413);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(603, 58);
            this.panel17.TabIndex = 6;
            // 
            // setOSDOverlaySettings_NodUseSeparator
            // 
            this.setOSDOverlaySettings_NodUseSeparator.AutoSize = true;
            this.setOSDOverlaySettings_NodUseSeparator.Checked = true;
            this.setOSDOverlaySettings_NodUseSeparator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.setOSDOverlaySettings_NodUseSeparator.Location = new System.Drawing.Point(6, 8);
            this.setOSDOverlaySettings_NodUseSeparator.Name = "setOSDOverlaySettings_NodUseSeparator";
            this.setOSDOverlaySettings_NodUseSeparator.Size = new System.Drawing.Size(114, 17);
            this.setOSDOverlaySettings_NodUseSeparator.TabIndex = 7;
            this.setOSDOverlaySettings_NodUseSeparator.Text = "Use field separator";
            this.setOSDOverlaySettings_NodUseSeparator.UseVisualStyleBackColor = true;
            // 
            // btnDeleteProjectbarNodRow
            // 
            this.btnDeleteProjectbarNodRow.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_delete_rubbish_x16;
            this.btnDeleteProjectbarNodRow.Location = new System.Drawing.Point(571, 3);
            this.btnDeleteProjectbarNodRow.Name = "btnDeleteProjectbarNodRow";
            this.btnDeleteProjectbarNodRow.Size = new System.Drawing.Size(24, 24);
            this.btnDeleteProjectbarNodRow.TabIndex = 6;
            this.btnDeleteProjectbarNodRow.UseVisualStyleBackColor = true;
            // 
            // cbNodObsField
            // 
            this.cbNodObsField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbNodObsField.FormattingEnabled = true;
            this.cbNodObsField.Location = new System.Drawing.Point(148, 32);
            this.cbNodObsField.Name = "cbNodObsField";
            this.cbNodObsField.Size = new System.Drawing.Size(447, 21);
            this.cbNodObsField.TabIndex = 1;
            // 
            // lblAdditionalNodObsField
            // 
            this.lblAdditionalNodObsField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAdditionalNodObsField.AutoSize = true;
            this.lblAdditionalNodObsField.Location = new System.Drawing.Point(3, 35);
            this.lblAdditionalNodObsField.Name = "lblAdditionalNodObsField";
            this.lblAdditionalNodObsField.Size = new System.Drawing.Size(139, 13);
            this.lblAdditionalNodObsField.TabIndex = 0;
            this.lblAdditionalNodObsField.Text = "_Additional observation field";
            // 
            // grdOSDOverlayProjectbarNOD
            // 
            this.grdOSDOverlayProjectbarNOD.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayProjectbarNOD.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdOSDOverlayProjectbarNOD.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayProjectbarNOD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayProjectbarNOD.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayProjectbarNOD.Name = "grdOSDOverlayProjectbarNOD";
            this.grdOSDOverlayProjectbarNOD.Size = new System.Drawing.Size(603, 466);
            this.grdOSDOverlayProjectbarNOD.TabIndex = 5;
            // 
            // ultraTabPageControl15
            // 
            this.ultraTabPageControl15.AutoScroll = true;
            this.ultraTabPageControl15.Controls.Add(this.ultraPanel1);
            this.ultraTabPageControl15.Controls.Add(this.grdOSDOverlayObjectdataSEC);
            this.ultraTabPageControl15.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl15.Name = "ultraTabPageControl15";
            this.ultraTabPageControl15.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl15.Size = new System.Drawing.Size(613, 476);
            // 
            // ultraPanel1
            // 
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.btnDeleteObjectdataSecRow);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel1.Location = new System.Drawing.Point(5, 440);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(603, 31);
            this.ultraPanel1.TabIndex = 2;
            // 
            // btnDeleteObjectdataSecRow
            // 
            this.btnDeleteObjectdataSecRow.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_delete_rubbish_x16;
            this.btnDeleteObjectdataSecRow.Location = new System.Drawing.Point(571, 3);
            this.btnDeleteObjectdataSecRow.Name = "btnDeleteObjectdataSecRow";
            this.btnDeleteObjectdataSecRow.Size = new System.Drawing.Size(24, 24);
            this.btnDeleteObjectdataSecRow.TabIndex = 7;
            this.btnDeleteObjectdataSecRow.UseVisualStyleBackColor = true;
            // 
            // grdOSDOverlayObjectdataSEC
            // 
            this.grdOSDOverlayObjectdataSEC.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayObjectdataSEC.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdOSDOverlayObjectdataSEC.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayObjectdataSEC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayObjectdataSEC.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayObjectdataSEC.Name = "grdOSDOverlayObjectdataSEC";
            this.grdOSDOverlayObjectdataSEC.Size = new System.Drawing.Size(603, 466);
            this.grdOSDOverlayObjectdataSEC.TabIndex = 1;
            // 
            // ultraTabPageControl16
            // 
            this.ultraTabPageControl16.AutoScroll = true;
            this.ultraTabPageControl16.Controls.Add(this.ultraPanel2);
            this.ultraTabPageControl16.Controls.Add(this.grdOSDOverlayObjectdataLAT);
            this.ultraTabPageControl16.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl16.Name = "ultraTabPageControl16";
            this.ultraTabPageControl16.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl16.Size = new System.Drawing.Size(613, 476);
            // 
            // ultraPanel2
            // 
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this.btnDeleteObjectdataLatRow);
            this.ultraPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel2.Location = new System.Drawing.Point(5, 440);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(603, 31);
            this.ultraPanel2.TabIndex = 3;
            // 
            // btnDeleteObjectdataLatRow
            // 
            this.btnDeleteObjectdataLatRow.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_delete_rubbish_x16;
            this.btnDeleteObjectdataLatRow.Location = new System.Drawing.Point(571, 3);
            this.btnDeleteObjectdataLatRow.Name = "btnDeleteObjectdataLatRow";
            this.btnDeleteObjectdataLatRow.Size = new System.Drawing.Size(24, 24);
            this.btnDeleteObjectdataLatRow.TabIndex = 7;
            this.btnDeleteObjectdataLatRow.UseVisualStyleBackColor = true;
            // 
            // grdOSDOverlayObjectdataLAT
            // 
            this.grdOSDOverlayObjectdataLAT.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayObjectdataLAT.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdOSDOverlayObjectdataLAT.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayObjectdataLAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayObjectdataLAT.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayObjectdataLAT.Name = "grdOSDOverlayObjectdataLAT";
            this.grdOSDOverlayObjectdataLAT.Size = new System.Drawing.Size(603, 466);
            this.grdOSDOverlayObjectdataLAT.TabIndex = 2;
            // 
            // ultraTabPageControl17
            // 
            this.ultraTabPageControl17.AutoScroll = true;
            this.ultraTabPageControl17.Controls.Add(this.ultraPanel3);
            this.ultraTabPageControl17.Controls.Add(this.grdOSDOverlayObjectdataNOD);
            this.ultraTabPageControl17.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl17.Name = "ultraTabPageControl17";
            this.ultraTabPageControl17.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl17.Size = new System.Drawing.Size(613, 476);
            // 
            // ultraPanel3
            // 
            // 
            // ultraPanel3.ClientArea
            // 
            this.ultraPanel3.ClientArea.Controls.Add(this.btnDeleteObjectdataNodRow);
            this.ultraPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel3.Location = new System.Drawing.Point(5, 440);
            this.ultraPanel3.Name = "ultraPanel3";
            this.ultraPanel3.Size = new System.Drawing.Size(603, 31);
            this.ultraPanel3.TabIndex = 3;
            // 
            // btnDeleteObjectdataNodRow
            // 
            this.btnDeleteObjectdataNodRow.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_delete_rubbish_x16;
            this.btnDeleteObjectdataNodRow.Location = new System.Drawing.Point(571, 3);
            this.btnDeleteObjectdataNodRow.Name = "btnDeleteObjectdataNodRow";
            this.btnDeleteObjectdataNodRow.Size = new System.Drawing.Size(24, 24);
            this.btnDeleteObjectdataNodRow.TabIndex = 7;
            this.btnDeleteObjectdataNodRow.UseVisualStyleBackColor = true;
            // 
            // grdOSDOverlayObjectdataNOD
            // 
            this.grdOSDOverlayObjectdataNOD.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOSDOverlayObjectdataNOD.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.grdOSDOverlayObjectdataNOD.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOSDOverlayObjectdataNOD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOSDOverlayObjectdataNOD.Location = new System.Drawing.Point(5, 5);
            this.grdOSDOverlayObjectdataNOD.Name = "grdOSDOverlayObjectdataNOD";
            this.grdOSDOverlayObjectdataNOD.Size = new System.Drawing.Size(603, 466);
            this.grdOSDOverlayObjectdataNOD.TabIndex = 2;
            // 
            // generalTabPageControl
            // 
            this.generalTabPageControl.Controls.Add(this.generalSettingsControl);
            this.generalTabPageControl.Location = new System.Drawing.Point(1, 22);
            this.generalTabPageControl.Name = "generalTabPageControl";
            this.generalTabPageControl.Size = new System.Drawing.Size(641, 610);
            // 
            // colorsTabPageControl
            // 
            this.colorsTabPageControl.Controls.Add(this.panel2);
            this.colorsTabPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.colorsTabPageControl.Name = "colorsTabPageControl";
            this.colorsTabPageControl.Size = new System.Drawing.Size(641, 610);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.setGeneralColors_ActiveFilterInformation);
			this.panel2.Controls.Add(this.lblGeneralColors_ActiveFilterInformation);
            this.panel2.Controls.Add(this.setGeneralColors_NotInspectedSections);
			this.panel2.Controls.Add(this.lblGeneralColors_NotInspectedSections);
            this.panel2.Controls.Add(this.setGeneralColors_InspectedManholes);
			this.panel2.Controls.Add(this.lblGeneralColors_InspectedManholes);
            this.panel2.Controls.Add(this.setGeneralColors_DefaultRecord);
            this.panel2.Controls.Add(this.lblGeneralColors_DefaultRecord);
            this.panel2.Controls.Add(this.setGeneralColors_SelectedRecord);
            this.panel2.Controls.Add(this.lblGeneralColors_SelectedRecord);
            this.panel2.Controls.Add(this.setGeneralColors_OpenContDefect);
            this.panel2.Controls.Add(this.lblGeneralColors_OpenContDefect);
            this.panel2.Controls.Add(this.setGeneralColors_Observations);
            this.panel2.Controls.Add(this.lblGeneralColors_Observations);
            this.panel2.Controls.Add(this.setGeneralColors_Nodes);
            this.panel2.Controls.Add(this.lblGeneralColors_Nodes);
            this.panel2.Controls.Add(this.setGeneralColors_Laterals);
            this.panel2.Controls.Add(this.lblGeneralColors_Laterals);
            this.panel2.Controls.Add(this.setGeneralColors_Sections);
            this.panel2.Controls.Add(this.lblGeneralColors_Sections);
            this.panel2.Controls.Add(this.setGeneralColors_RequiredFields);
            this.panel2.Controls.Add(this.lblGeneralColors_RequiredFields);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(641, 610);
            this.panel2.TabIndex = 0;
            // 
            // setGeneralColors_ActiveFilterInformation
            // 
            this.setGeneralColors_ActiveFilterInformation.Location = new System.Drawing.Point(220, 285);
            this.setGeneralColors_ActiveFilterInformation.Name = "setGeneralColors_ActiveFilterInformation";
            this.setGeneralColors_ActiveFilterInformation.Size = new System.Drawing.Size(200, 21);
            this.setGeneralColors_ActiveFilterInformation.TabIndex = 21;
            this.setGeneralColors_ActiveFilterInformation.Text = "Control";

            // 
            // lblGeneralColors_ActiveFilterInformation
            // 
            this.lblGeneralColors_ActiveFilterInformation.AutoSize = true;
            this.lblGeneralColors_ActiveFilterInformation.Location = new System.Drawing.Point(12, 289);
            this.lblGeneralColors_ActiveFilterInformation.Name = "lblGeneralColors_ActiveFilterInformation";
            this.lblGeneralColors_ActiveFilterInformation.Size = new System.Drawing.Size(113, 13);
            this.lblGeneralColors_ActiveFilterInformation.TabIndex = 20;
            this.lblGeneralColors_ActiveFilterInformation.Text = "Active filter information";

			// 
			// setGeneralColors_NotInspectedSections
			// 
			this.setGeneralColors_NotInspectedSections.Location = new System.Drawing.Point(220, 258);
			this.setGeneralColors_NotInspectedSections.Name = "setGeneralColors_NotInspectedSections";
			this.setGeneralColors_NotInspectedSections.Size = new System.Drawing.Size(200, 21);
			this.setGeneralColors_NotInspectedSections.TabIndex = 19;

			this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
        #endregion
    }

    /// <summary>
    /// The part of the settings dialog's layout that InitializeComponent calls between parts 2 and 4
    /// and no file holds: it puts into their pages the controls the other parts create but place
    /// nowhere (the order of EndInit/ResumeLayout in part 5 gives the nesting): the OSD device
    /// buttons, the voice page, the map theme page, the Cityworks and Citi connection pages, the web
    /// page, the naming convention page with its object lists and event handlers, the eleventh group
    /// button, and the tooltip of the naming convention's default button.
    /// </summary>
    public partial class SettingsDialog
    {
        private ToolTip toolTip;

        private const int RowHeight = 28;

        /// <summary>A label at the left and its field at x 220 in one row of a panel; the next row is below.</summary>
        private static void PlaceRow(Control parent, Control label, Control field, ref int y, Control button = null)
        {
            if (label != null)
            {
                label.Location = new System.Drawing.Point(8, y + 3);
                label.AutoSize = true;
                parent.Controls.Add(label);
            }
            if (field != null)
            {
                field.Location = new System.Drawing.Point(220, y);
                if (field.Width < 200)
                    field.Width = 200;
                parent.Controls.Add(field);
            }
            if (button != null)
            {
                button.Location = new System.Drawing.Point(field != null ? field.Right + 6 : 220, y - 1);
                parent.Controls.Add(button);
            }
            y += RowHeight;
        }

        private static void FillGroup(Control tabPage, Control group, Panel panel, DockStyle dock = DockStyle.Top, int height = 200)
        {
            panel.Dock = DockStyle.Fill;
            group.Controls.Add(panel);
            group.Dock = dock;
            if (dock == DockStyle.Top)
                group.Height = height;
            tabPage.Controls.Add(group);
        }

        private void InitializeComponentPart3()
        {
            toolTip = new ToolTip(components);

            // the eleventh group button (naming convention) beside the others
            panelContainerGroupButtons.Controls.Add(cmdGroup11);

            // OSD device (page 3, first group)
            int y = 8;
            PlaceRow(panel6, null, cmdOSD_SelectDevice, ref y, cmdOSD_ConfigDevice);
            PlaceRow(panel6, null, cmdOSD_ConfigDeviceEx, ref y, cmdOSD_Settings);
            cmdOSD_SelectDevice.Click += cmdOSD_SelectDevice_Click;
            cmdOSD_ConfigDevice.Click += cmdOSD_ConfigDevice_Click;
            cmdOSD_ConfigDeviceEx.Click += cmdOSD_ConfigDeviceEx_Click;
            cmdOSD_Settings.Click += cmdOSD_Settings_Click;

            // voice (page 4)
            y = 8;
            PlaceRow(panel4, null, setSpeech_Activate, ref y);
            setSpeech_UseVoice.Height = 120;
            PlaceRow(panel4, lblSpeech_UseVoice, setSpeech_UseVoice, ref y);
            FillGroup(ultraTabPageControl4, group0401, panel4, DockStyle.Top, 220);

            // map themes of the VX queries (page 6)
            setApplyThematicMapsOnAnalysQueries.Dock = DockStyle.Top;
            gridThematicMapsMapping.Dock = DockStyle.Fill;
            panel7.Controls.Add(gridThematicMapsMapping);
            panel7.Controls.Add(setApplyThematicMapsOnAnalysQueries);
            FillGroup(ultraTabPageControl6, group0601, panel7, DockStyle.Fill);

            // Cityworks connection (page 8)
            y = 8;
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_Address, setDatabaseConnectionCityWorks_Server, ref y);
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_Database, setDatabaseConnectionCityWorks_Database, ref y);
            PlaceRow(panel10, null, setDatabaseConnectionsCityWorks_Integrated, ref y);
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_User, setDatabaseConnectionCityWorks_User, ref y);
            DatabaseConnectionCityWorks_Password.UseSystemPasswordChar = true;
            PlaceRow(panel10, lblDatabaseConnectionCityWorks_Password, DatabaseConnectionCityWorks_Password, ref y, cmdDatabaseConnectionsCityWorks_Test);
            int gy = 20;
            PlaceRow(groupDatabaseConnectionCityWorks_GeoDatabase, lblDatabaseConnectionCityWorks_GeoDatabase, setDatabaseConnectionCityWorks_GeoDatabase, ref gy, cmdDatabaseConnectionsCityWorks_GeoDatabase);
            PlaceRow(groupDatabaseConnectionCityWorks_GeoDatabase, lblDatabaseConnectionCityWorks_FeatureClass, setDatabaseConnectionCityWorks_FeatureClass, ref gy, cmdDatabaseConnectionsCityWorks_FeatureClass);
            groupDatabaseConnectionCityWorks_GeoDatabase.SetBounds(4, y, 600, gy + 4);
            y += gy + 8;
            gy = 20;
            PlaceRow(groupDatabaseConnectionCityWorks_ImportSettings, lblDatabaseConnectionCityWorks_ImportSubmitTo, setDatabaseConnectionCityWorks_SubmitTo, ref gy);
            groupDatabaseConnectionCityWorks_ImportSettings.SetBounds(4, y, 600, gy + 4);
            y += gy + 8;
            gy = 20;
            PlaceRow(groupDatabaseConnectionCityWorks_ExportSettings, lblDatabaseConnectionCityWorks_ExportOperator, setDatabaseConnectionCityWorks_ExportOperator, ref gy);
            PlaceRow(groupDatabaseConnectionCityWorks_ExportSettings, lblDatabaseConnectionCityWorks_ExportTemplate, setDatabaseConnectionCityWorks_ExportTemplate, ref gy);
            PlaceRow(groupDatabaseConnectionCityWorks_ExportSettings, lblDatabaseConnectionCityWorks_MediaExportCatalog, setDatabaseConnectionCityWorks_MediaCatalog, ref gy, cmdDatabaseConnectionsCityWorks_MediaCatalog);
            groupDatabaseConnectionCityWorks_ExportSettings.SetBounds(4, y, 600, gy + 4);
            panel10.Controls.Add(groupDatabaseConnectionCityWorks_GeoDatabase);
            panel10.Controls.Add(groupDatabaseConnectionCityWorks_ImportSettings);
            panel10.Controls.Add(groupDatabaseConnectionCityWorks_ExportSettings);
            panel10.AutoScroll = true;
            FillGroup(ultraTabPageControl18, group0801, panel10, DockStyle.Fill);

            // Citi connection (page 9)
            y = 8;
            PlaceRow(panel11, lblDatabaseConnectionCiti_Server, setDatabaseConnectionCiti_Server, ref y);
            PlaceRow(panel11, lblDatabaseConnectionCiti_User, setDatabaseConnectionCiti_User, ref y);
            DatabaseConnectionCiti_Password.UseSystemPasswordChar = true;
            PlaceRow(panel11, lblDatabaseConnectionCiti_Password, DatabaseConnectionCiti_Password, ref y);
            PlaceRow(panel11, lblDatabaseConnectionCiti_DataPath, setDatabaseConnectionCiti_Dat, ref y, cmdDatabaseConnectionsCiti_DataPath);
            PlaceRow(panel11, null, cmdDatabaseConnectionsCiti_Test, ref y);
            FillGroup(ultraTabPageControl19, group0901, panel11, DockStyle.Top, y + 24);

            // ValvaRia Web (page 10)
            group1001.Dock = DockStyle.Fill;
            ultraTabPageControl20.Controls.Add(group1001);

            // naming convention (page 11): configuration (group2101, part 4), objects and their fields
            y = 8;
            PlaceRow(panel14, labelNCClass, comboNCClass, ref y, buttonNCObjectAdd);
            buttonNCObjectDelete.Location = new System.Drawing.Point(buttonNCObjectAdd.Right + 6, buttonNCObjectAdd.Top);
            buttonNCObjectFormat.Location = new System.Drawing.Point(buttonNCObjectDelete.Right + 6, buttonNCObjectAdd.Top);
            panel14.Controls.Add(buttonNCObjectDelete);
            panel14.Controls.Add(buttonNCObjectFormat);
            textExample.ReadOnly = true;
            PlaceRow(panel14, label3, textExample, ref y);
            FillGroup(ultraTabPageControl21, group2102, panel14, DockStyle.Top, y + 24);
            tabControlNC.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5 });
            tabControlNC.Dock = DockStyle.Top;
            tabControlNC.Height = 24;
            foreach (var list in new Control[] { listNCProject, listNCSection, listNCLateral, listNCNode, listNCMeta })
            {
                list.Dock = DockStyle.Fill;
                panel13.Controls.Add(list);
            }
            panel13.Controls.Add(tabControlNC);
            FillGroup(ultraTabPageControl21, group2103, panel13, DockStyle.Fill);
            group2103.BringToFront();
            ultraTabPageControl21.Controls.Add(group2101);
            group2101.SendToBack();

            listNCProject.AfterItemCheck += listNC_AfterItemCheck;
            listNCProject.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCSection.AfterItemCheck += listNC_AfterItemCheck;
            listNCSection.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCLateral.AfterItemCheck += listNC_AfterItemCheck;
            listNCLateral.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCNode.AfterItemCheck += listNC_AfterItemCheck;
            listNCNode.SelectedIndexChanged += listNC_SelectedIndexChanged;
            listNCMeta.AfterItemCheck += listNC_AfterItemCheck;
            listNCMeta.SelectedIndexChanged += listNC_SelectedIndexChanged;
            buttonNCObjectAdd.Click += buttonNCObjectAdd_Click;
            buttonNCObjectDelete.Click += buttonNCObjectDelete_Click;
            buttonNCObjectFormat.Click += buttonNCObjectFormat_Click;
            tabControlNC.SelectedIndexChanged += tabControlNC_SelectedIndexChanged;
        }
    }
}
