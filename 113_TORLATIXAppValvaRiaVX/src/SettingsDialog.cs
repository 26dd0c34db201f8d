/*
 * Builds the application's settings dialog. The constructor makes one setup pass: it lays out the
 * designer controls and sets the window icon. Outside the designer it also gates the OSD overlay
 * group by user permission, wires language, handlers, OSD grids and the disclaimer, adds
 * license-dependent custom panels and labels the five general-settings tabs. Custom panels come
 * from factory delegates; each is kept in a list and attached to the tab control as soon as it is
 * made. A separate routine switches the live audio meter option by license, covering it with a
 * tooltip label when it is unavailable. The fields hold grid tables, OSD overlay file state,
 * button appearances and stored delegates used by the dialog's handlers.
 */
using TORLATIX.App.ValvaRia.VX.DialogHelpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using System.Data;
using System.Data.OleDb;
using TORLATIX.ValvaRia.LOGIC.Exchange;
using System.Drawing;
using System.Runtime.InteropServices;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.Tech.Multimedia;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.ValvaRia.LOGIC.Export;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.DataExchange.Transfer.UI;
using ValvaRia._DataExchangeUI.Acculog;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.App.ValvaRia.VX.DIALOGS.Settings;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.ValvaRia.GIS.UI;
using TORLATIX.ValvaRia.DataExchange.AM.UI.Infotools;
using TORLATIX.ValvaRia.DataExchange.UI.NetworkFileCheck.NetworkFileCheckTypeSelector;
using TORLATIX.ValvaRia.DataExchange.UI.NetworkFileCheck.WCFTypeSelector;
using TORLATIX.ValvaRia.Database.Models;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI;
using TORLATIX.ValvaRia.DataExchange.ACI.Azteq_CAISY;
using ValvaRiaVX.ObservationAutoFill;
using TORLATIX.ValvaRia.DIALOGS;
using TORLATIX.ValvaRia.DataExchange.BanDami.UI;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI;

namespace TORLATIX.App.ValvaRia.VX
{
  public partial class SettingsDialog : TORLATIX.Core.UI.DialogBase
  {

    #region DEFINES

    /// <summary>
    /// Passed as the first argument to every Core.Translation call in this class, so renaming it
    /// changes what every tab caption and tooltip lookup here is asked for.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SettingsDialog";

    #endregion
    #region PRIVATE MEMBERS

    private TORLATIX.Core.CryptoCoder m_cryptoLib = new TORLATIX.Core.CryptoCoder();
    private List<Infragistics.Win.Misc.UltraButton> m_MainGroupButtons = new List<Infragistics.Win.Misc.UltraButton>();
    private DataTable m_TableThematicMapsMapping = null;
    /// <summary>
    /// One tooltip manager serves the whole dialog. SetAudioMeterCheckboxState relies on it to
    /// clear the placeholder label's tooltip before that label is removed, so the manager is left
    /// holding no tooltip for a removed control.
    /// </summary>
    private Infragistics.Win.UltraWinToolTip.UltraToolTipManager m_ToolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager();
    private TORLATIX.Tech.Multimedia.clsVCR m_VCR = null;
    private DataTable m_DT_OSDOverlayProjectbar = null;
    private DataTable m_DT_OSDOverlayObjectdata = null;
    private TORLATIX.ValvaRia.SimpleXmlConfig m_CurrentOSDOverlaySettingFile = null;
    private bool m_IsLoading;
    private string m_CurrentOSDOverlaySettingName = "";
    private Dictionary<string, string> m_OSDOverlaySettingFiles = new Dictionary<string, string>();
    /// <summary>
    /// Both appearances stay null until the very end of Initialize, after ResumeLayout. Any code
    /// reached from InitializeComponent or the Initialize* steps must not read them yet.
    /// </summary>
    private Infragistics.Win.Appearance m_NormalButtonAppearance;
    private Infragistics.Win.Appearance m_ActiveButtonAppearance;
    /// <summary>
    /// Filled only by AddCustomSettingsControl, in the order the panels are created. It never holds
    /// a panel whose factory threw, nor one whose license check failed.
    /// </summary>
    private List<ISettingsControl> _customSettingsControls = new List<ISettingsControl>();
    private bool m_onFill = true;

    #endregion
    #region PRIVATE METHODS
    

    private const int PROJECT_BAR_FIELDS_COUNT = 8;

    #endregion
    #region PUBLIC PROPERTIES
    
    /// <summary>
    /// Static, unlike the instance field m_CurrentOSDOverlaySettingFile. It is shared by every
    /// SettingsDialog instance and keeps its value after a dialog is closed.
    /// </summary>
    public static TORLATIX.ValvaRia.SimpleXmlConfig CurrentOSDOverlaySettingFile { get; set; }

    /// <summary>
    /// Pure pass-through with no backing field. Each read returns generalSettingsControl's current
    /// value, so it reflects changes made in the dialog up to the moment it is read.
    /// </summary>
    public bool UpdateActiveFormVisualPipe { get => generalSettingsControl.UpdateActiveFormVisualPipe; }

    #endregion


    #region IDisposable Members

    // To detect redundant calls
    bool m_isDisposed;
    bool _autoBackupSettingsUpdatedFlag = false;

    /// <summary>
    /// If a handler is later detached, the same delegate instance that was attached must be passed
    /// to -=. A freshly written lambda would not match, so these six are held in fields.
    /// </summary>
    private System.EventHandler btnDeleteProjectbarSecRowDelegate;
    private System.EventHandler btnDeleteProjectbarLatRowDelegate;
    private System.EventHandler btnDeleteProjectbarNodRowDelegate;

    private System.EventHandler btnDeleteObjectdataSecRowDelegate;
    private System.EventHandler btnDeleteObjectdataLatRowDelegate;
    private System.EventHandler btnDeleteObjectdataNodRowDelegate;
    private int m_configCount = 0;
    private int m_classCount = 0;
    private System.ComponentModel.IContainer components;
    private Control m_ncControl;

    #endregion

    private System.Windows.Forms.SplitContainer splitMain;
    private Infragistics.Win.Misc.UltraGroupBox groupMain;
    private System.Windows.Forms.Panel panelContainerGroupButtons;
    private Infragistics.Win.Misc.UltraButton cmdGroup6;
    private Infragistics.Win.Misc.UltraButton cmdGroup5;
    private Infragistics.Win.Misc.UltraButton cmdGroup4;
    private Infragistics.Win.Misc.UltraButton cmdGroup3;
    private Infragistics.Win.Misc.UltraButton cmdGroup2;
    private Infragistics.Win.Misc.UltraButton cmdGroup1;
    private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
    private Panel panel2;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
    private Infragistics.Win.Misc.UltraGroupBox group0201;
    private Panel panel3;
    private ListBox setLiveVideo_UseDevice;
    private Label lblLiveVideo_UseDevice;
    private Infragistics.Win.Misc.UltraGroupBox group0401;
    private Panel panel4;
    private ListBox setSpeech_UseVoice;
    private Label lblSpeech_UseVoice;
    private UltraColorPicker setGeneralColors_RequiredFields;
    private Label lblGeneralColors_RequiredFields;
    private Button cmdLiveVideo_ConfigDevice;
    private CheckBox setLiveVideo_Autostart;
    private UltraColorPicker setGeneralColors_Nodes;
    private Label lblGeneralColors_Nodes;
    private UltraColorPicker setGeneralColors_Laterals;
    private Label lblGeneralColors_Laterals;
    private UltraColorPicker setGeneralColors_Sections;
    private Label lblGeneralColors_Sections;
    private UltraColorPicker setGeneralColors_Observations;
    private Label lblGeneralColors_Observations;
    private CheckBox setSpeech_Activate;
    private Infragistics.Win.Misc.UltraGroupBox group0301;
    private Panel panel6;
    private Button cmdOSD_SelectDevice;
    private Button cmdOSD_ConfigDevice;
    private UltraColorPicker setGeneralColors_OpenContDefect;
    private Label lblGeneralColors_OpenContDefect;
    private Infragistics.Win.Misc.UltraGroupBox group0601;
    private Panel panel7;
    private Infragistics.Win.UltraWinGrid.UltraGrid gridThematicMapsMapping;
    private Infragistics.Win.Misc.UltraButton cmdGroup7;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
    private Button cmdOSD_Settings;
    private Button cmdOSD_ConfigDeviceEx;
    private Infragistics.Win.Misc.UltraGroupBox group0302;
    private Panel panel9;
    private UltraTabControl tabOSDOverlaySettings;
    private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
    private UltraTabPageControl ultraTabPageControl8;
    private UltraTabPageControl ultraTabPageControl9;
    private UltraTabControl tabOSDOverlayProjectbar;
    private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
    private UltraTabPageControl ultraTabPageControl12;
    private UltraTabPageControl ultraTabPageControl13;
    private UltraTabPageControl ultraTabPageControl14;
    private UltraTabPageControl ultraTabPageControl10;
    private UltraTabControl tabOSDOverlayObjectdata;
    private UltraTabSharedControlsPage ultraTabSharedControlsPage4;
    private UltraTabPageControl ultraTabPageControl15;
    private UltraTabPageControl ultraTabPageControl16;
    private UltraTabPageControl ultraTabPageControl17;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdOSDOverlayProjectbarSEC;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdOSDOverlayProjectbarLAT;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdOSDOverlayProjectbarNOD;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdOSDOverlayObjectdataSEC;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdOSDOverlayObjectdataLAT;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdOSDOverlayObjectdataNOD;
    private ListBox lstOSDOverlaySettingFiles;
    private Button cmdOSDOverlaySettingsDelete;
    private Button cmdOSDOverlaySettingsImport;
    private Button cmdOSDOverlaySettingsCopy;
    private Button cmdOSDOverlaySettingsNew;
    private ComboBox setOSDOverlaySettings_ActiveConfig;
    private Label lblOSDOverlaySettings_ActiveConfig;
    private Panel panelOSDOverlaySettingsSaveCancel;
    private Button cmdOSDOverlaySettingsCancel;
    private Button cmdOSDOverlaySettingsSave;
    private Infragistics.Win.Misc.UltraButton cmdGroup8;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl18;
    private Infragistics.Win.Misc.UltraGroupBox group0801;
    private Panel panel10;
    private TextBox DatabaseConnectionCityWorks_Password;
    private TextBox setDatabaseConnectionCityWorks_User;
    private TextBox setDatabaseConnectionCityWorks_Server;
    private Label lblDatabaseConnectionCityWorks_Password;
    private Label lblDatabaseConnectionCityWorks_User;
    private Label lblDatabaseConnectionCityWorks_Address;
    private CheckBox setDatabaseConnectionsCityWorks_Integrated;
    private Label lblDatabaseConnectionCityWorks_Database;
    private TextBox setDatabaseConnectionCityWorks_Database;
    private Button cmdDatabaseConnectionsCityWorks_Test;
    private GroupBox groupDatabaseConnectionCityWorks_GeoDatabase;
    private Label lblDatabaseConnectionCityWorks_FeatureClass;
    private Label lblDatabaseConnectionCityWorks_GeoDatabase;
    private Button cmdDatabaseConnectionsCityWorks_FeatureClass;
    private TextBox setDatabaseConnectionCityWorks_GeoDatabase;
    private TextBox setDatabaseConnectionCityWorks_FeatureClass;
    private Button cmdDatabaseConnectionsCityWorks_GeoDatabase;
    private Infragistics.Win.Misc.UltraGroupBox group0901;
    private Panel panel11;
    private Label lblDatabaseConnectionCiti_DataPath;
    private Label lblDatabaseConnectionCiti_Password;
    private Label lblDatabaseConnectionCiti_User;
    private Label lblDatabaseConnectionCiti_Server;
    private Button cmdDatabaseConnectionsCiti_Test;
    private TextBox setDatabaseConnectionCiti_Dat;
    private TextBox DatabaseConnectionCiti_Password;
    private TextBox setDatabaseConnectionCiti_User;
    private TextBox setDatabaseConnectionCiti_Server;
    private Button cmdDatabaseConnectionsCiti_DataPath;
    private GroupBox groupDatabaseConnectionCityWorks_ExportSettings;
    private Infragistics.Win.Misc.UltraLabel lblDatabaseConnectionCityWorks_ExportTemplate;
    private Infragistics.Win.Misc.UltraLabel lblDatabaseConnectionCityWorks_ExportOperator;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor setDatabaseConnectionCityWorks_ExportTemplate;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor setDatabaseConnectionCityWorks_ExportOperator;
    private UltraColorPicker setGeneralColors_SelectedRecord;
    private Label lblGeneralColors_SelectedRecord;
    private Infragistics.Win.Misc.UltraButton cmdGroup9;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl19;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl20;
    private Infragistics.Win.Misc.UltraButton cmdGroup10;
    private Infragistics.Win.Misc.UltraGroupBox group1001;
    private WebIntegrationControl webIntegrationControl1;
    private Infragistics.Win.Misc.UltraButton cmdGroup11;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl21;
    private Infragistics.Win.Misc.UltraGroupBox group2101;
    private Infragistics.Win.Misc.UltraGroupBox group2102;
    private Panel panel12;
    private TORLATIX.Core.UI.AdvancedCombo comboNCConfig;
    private Label labeNCConfig;
    private ContextMenuStrip contextMenuNCCombo;
    private ToolStripMenuItem MenuItemNCNew;
    private ToolStripMenuItem menuItemNCCopy;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem menuItemNCDelete;
    private Button buttonNCSetDefault;
    private Panel panel14;
    private TORLATIX.Core.UI.AdvancedCombo comboNCClass;
    private Label labelNCClass;
    private Infragistics.Win.Misc.UltraGroupBox group2103;
    private TabControl tabControlNC;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private TabPage tabPage3;
    private TabPage tabPage4;
    private TabPage tabPage5;
    private Label label1;
    private TORLATIX.Core.UI.AdvancedCombo comboNCAlias;
    private Panel panel13;
    private TORLATIX.Core.UI.AdvancedCheckList listNCProject;
    private Button buttonNCObjectAdd;
    private Button buttonNCObjectDelete;
    private Button buttonNCObjectFormat;
    private TextBox textExample;
    private Label label3;
    private TORLATIX.Core.UI.AdvancedCheckList listNCSection;
    private TORLATIX.Core.UI.AdvancedCheckList listNCLateral;
    private TORLATIX.Core.UI.AdvancedCheckList listNCNode;
    private TORLATIX.Core.UI.AdvancedCheckList listNCMeta;
    private Panel panel15;
    private ComboBox cbSecObsField;
    private Label lblAdditionalSecObsField;
    private Panel panel16;
    private ComboBox cbLatObsField;
    private Label lblAdditionalLatObsField;
    private Panel panel17;
    private ComboBox cbNodObsField;
    private Label lblAdditionalNodObsField;
    private GroupBox groupDatabaseConnectionCityWorks_ImportSettings;
    private Infragistics.Win.Misc.UltraLabel lblDatabaseConnectionCityWorks_ImportSubmitTo;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor setDatabaseConnectionCityWorks_SubmitTo;
    private CheckBox setOSDOverlaySettings_ProjectBarShowStartEndNode;
    private UltraColorPicker setGeneralColors_DefaultRecord;
    private Label lblGeneralColors_DefaultRecord;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor setDatabaseConnectionCityWorks_MediaCatalog;
    private Infragistics.Win.Misc.UltraLabel lblDatabaseConnectionCityWorks_MediaExportCatalog;
    private Infragistics.Win.Misc.UltraButton cmdDatabaseConnectionsCityWorks_MediaCatalog;
    private Infragistics.Win.Misc.UltraButton cmdGroup12;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl22;
    private Infragistics.Win.Misc.UltraGroupBox group1201;
    private TORLATIX.ValvaRia.Plugin.UI.PluginManagerControl pluginManagerControl1;
    private Button btnDeleteProjectbarSecRow;
    private Button btnDeleteProjectbarLatRow;
    private Button btnDeleteProjectbarNodRow;
    private Infragistics.Win.Misc.UltraPanel ultraPanel1;
    private Button btnDeleteObjectdataSecRow;
    private Infragistics.Win.Misc.UltraPanel ultraPanel2;
    private Button btnDeleteObjectdataLatRow;
    private Infragistics.Win.Misc.UltraPanel ultraPanel3;
    private Button btnDeleteObjectdataNodRow;
    private CheckBox setOSDOverlaySettings_SecUseSeparator;
    private CheckBox setOSDOverlaySettings_LatUseSeparator;
    private CheckBox setOSDOverlaySettings_NodUseSeparator;
    private Infragistics.Win.UltraWinTabControl.UltraTabControl generalSettingsTabControl;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage5;
    private UltraTabPageControl generalTabPageControl;
    private UltraTabPageControl colorsTabPageControl;
    private UltraTabPageControl themesTabPageControl;
    private Button cmdLiveVideo_SelectVideoPlayer;
    private UltraTabPageControl autoNamingTabPageControl;
    private UltraColorPicker setGeneralColors_InspectedManholes;
    private Label lblGeneralColors_InspectedManholes;
    private UltraColorPicker setGeneralColors_NotInspectedSections;
    private Label lblGeneralColors_NotInspectedSections;
    private CheckBox setLiveVideo_ActivateOCR;
    private Button configureOCRBtn;
    private Infragistics.Win.Misc.UltraButton cmdGroup13;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl23;
    private Infragistics.Win.Misc.UltraGroupBox group1301;
    private Panel panel19;
    private Button cmdIBAK3DGS_SelectDevice;
    private Button cmdLiveVideo_ResetSettings;
    private Core.AutoNamingFormatControl autoNamingFormatPanel;
    private UI.ThemeControl themeControlPanel;
    private CheckBox setGeneralSettings_PauseRecObsEntry;
    private UltraTabPageControl dataExchangeTabPageControl;
    private GroupBox groupBoxDisclaimer;
    private Button btnRemoveDisclaimer;
    private Button btnEditDisclaimer;
    private ComboBox cbxDisclaimerFile;
    private Label lblBackPageTemplate;
    private CheckBox setGeneralSettings_ObsSaveOSDFirst;
    private CheckBox setLiveVideo_LiveAudioMeter;
    private CheckBox setGeneralSettings_ImportIncompliteProjects;
    private CheckBox setApplyThematicMapsOnAnalysQueries;
    private Button cmdGeneralSettings_ReportGeneratorDataPath;
    private TextBox setGeneralSettings_ReportGeneratorDataPath;
    private Label lblReportGeneratorDataPath;
    private Infragistics.Win.Misc.UltraButton cmdGroup14;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
    private Infragistics.Win.Misc.UltraGroupBox group1401;
    private Panel panel21;
    private ImageList imagesDrive;
    private CheckedListBox lstDrives;
    private Button cmdAddNetworkDevice;
    private CheckBox set3DSettings_ShowLateralNearbyPopup;
    private CheckBox set3DSettings_SmoothPipeShapeAfterMeasurement;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl autoBackupTabPageControl;
    private CheckBox setGeneralSettings_AutoBackup;
    private Label lblGeneralBackup_Interval;
    private GroupBox groupBoxAutoBackup;
    private TextBox setGeneralSettings_AutoBackupFolderPath;
    private Label lblGeneralSettings_AutoBackupDataPath;
    private Button cmdGeneralSettings_AutoBackupDataPath;
    private NumericUpDown setGeneralSettings_AutoBackupFilesCount;
    private Label lblGeneralSettings_AutoBackupFilesCount;
    private Label lblGeneralSettings_AutoBackupFiles;
    private ComboBox setGeneralSettings_AutoBackupIntervalType;
    private CheckBox setGeneralSettings_AttachPrintedPdf;
    private CheckBox setGeneralSettings_AutoAddCsPhotosForStartEndObservations;
    private CheckBox setGeneralSettings_IgnoreReadOnlyAssets;
    private PresetControl presetControl;
    private ShortKeysControl shortKeysControl1;
    private GeneralSettingsControl generalSettingsControl;
    private CheckBox setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove;
    private CheckBox setGeneralSettings_DontAskToStartRecordingOnInspectionStart;
    private CheckBox setGeneralSettings_DontAskToEndRecordingOnInspectionEnd;
    private CheckBox setGeneralSettings_PauseRec2PointLaser;
    private CheckBox setLiveVideo_ShowVideoPrompts;
    private UltraColorPicker setGeneralColors_ActiveFilterInformation;
    private Label lblGeneralColors_ActiveFilterInformation;
    private NumericUpDown setGeneralSettings_VideoFollowTime;
    private Label lblVideoFollowTime;
    /// <summary>
    /// Win32 call that maps a local drive name such as "Z:" to its remote network path. length is
    /// the buffer size in characters. If the buffer is too small the call returns ERROR_MORE_DATA
    /// and writes the needed size into length. Because SetLastError is true,
    /// Marshal.GetLastWin32Error is meaningful after a failure. With CharSet.Auto the Unicode entry
    /// point is used on NT-based Windows.
    /// </summary>
    [DllImport("mpr.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder remoteName, ref int length);
    
    /// <summary>
    /// All construction work is delegated to Initialize, so the dialog is fully set up when the
    /// constructor returns.
    /// </summary>
    public SettingsDialog ()
    {
      Initialize();
    }

    private void Initialize()
    {
      // Layout stays suspended through InitializeComponent, the setup steps and HideCitiTabs. The
      // many control additions and visibility changes then lead to one layout pass at ResumeLayout
      // instead of one per change.
      SuspendLayout();
      InitializeComponent();

      Icon = Core.UI.VxIconProvider.GetIcon();

      // The permission, license and translation calls below are skipped when DesignMode is true.
      // In the designer the controls keep their InitializeComponent state.
      if (!DesignMode)
      {
        // The wait cursor is set on the dialog before the slower setup steps run. Nothing in
        // Initialize sets it back.
        Cursor = Cursors.WaitCursor;

        // Setting Enabled on the group box disables every child control inside it. A user without
        // the CanConfigureOsd permission can still see the OSD overlay editor but cannot change
        // it.
        group0302.Enabled = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(TORLATIX.ValvaRia.Business.Permissions.PermissionType.CanConfigureOsd);

        // Language, event handlers, OSD grids, disclaimer, then custom panels. UpdateMode comes
        // last, after every other step, so it runs once the custom panels are created and
        // attached.
        InitializeLanguage();
        InitializeEventHandlers();
        InitializeOsdGrids();
        InitializeDisclaimer();
        // Panels whose license check fails are never constructed at all, so they never reach
        // _customSettingsControls or the tab control.
        InitializeCustomSettingsControls();
        UpdateMode();

        // Tabs are addressed by fixed index 0 to 4. Reordering or inserting a tab in the designer
        // would put these captions on the wrong tabs. Each Txt call gives a key and an English
        // fallback.
        generalSettingsTabControl.Tabs[0].Text = Core.Translation.Txt(CLASS_NAME, "generalSettingsTabControl_Tabs_General_settings", "General settings");
        generalSettingsTabControl.Tabs[1].Text = Core.Translation.Txt(CLASS_NAME, "generalSettingsTabControl_Tabs_Colors", "Colors");
        generalSettingsTabControl.Tabs[2].Text = Core.Translation.Txt(CLASS_NAME, "generalSettingsTabControl_Tabs_Themes", "Themes");
        generalSettingsTabControl.Tabs[3].Text = Core.Translation.Txt(CLASS_NAME, "generalSettingsTabControl_Tabs_AutoNaming", "Auto-naming (Section\\Lateral)");
        // The caption joins two separate translations with " / ". With both fallbacks it reads
        // "Data Exchange / Reporting", and each half can be translated on its own.
        generalSettingsTabControl.Tabs[4].Text =  Core.Translation.Txt(CLASS_NAME, "generalSettingsTabControl_Tabs_DataExchange", "Data Exchange")+ " / "+ Core.Translation.Txt(CLASS_NAME, "generalSettingsTabControl_Tabs_Reporting", "Reporting");
      }

      // Called outside the DesignMode check, so it also runs in the designer. It runs before
      // ResumeLayout, so the hidden tabs are already gone when the single layout pass happens.
      HideCitiTabs();

      ResumeLayout();

      // The two appearances differ only in ThemedElementAlpha: Opaque for the active group button,
      // Transparent for the others. Both keep button text left-aligned, so switching between them
      // changes only the themed background.
      m_ActiveButtonAppearance = new Infragistics.Win.Appearance() { ThemedElementAlpha = Infragistics.Win.Alpha.Opaque, TextHAlign = Infragistics.Win.HAlign.Left };
      m_NormalButtonAppearance = new Infragistics.Win.Appearance() { ThemedElementAlpha = Infragistics.Win.Alpha.Transparent, TextHAlign = Infragistics.Win.HAlign.Left };
    }

    /// <summary>
    /// Reads the license module state once and takes one of two branches. When the module is valid,
    /// the checkbox is enabled and any earlier placeholder is taken away. Otherwise the checkbox is
    /// disabled and a label with the same location and size is added to panel3 to carry an
    /// explanatory tooltip. The placeholder is found again by its fixed name "dummyLabel".
    /// </summary>
    void SetAudioMeterCheckboxState()
    {
      // Only an exact LicResult.Valid counts as supported. Any other result, such as expired or
      // missing, takes the disabled branch.
      bool supported = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.LiveVideoAudioProgressPanel).Value == Net.Enums.LicResult.Valid;

      if (supported)
      {
        setLiveVideo_LiveAudioMeter.Enabled = true;
        // IndexOfKey returns -1 when no control has that name. A first call on a valid license
        // therefore just enables the checkbox and returns.
        var existingIndex = panel3.Controls.IndexOfKey("dummyLabel");
        if (existingIndex >= 0)
        {
          // The tooltip is cleared before RemoveAt, while the label is still reachable through the
          // collection.
          m_ToolTip.SetUltraToolTip(panel3.Controls[existingIndex], null);
          panel3.Controls.RemoveAt(existingIndex);
        }
        return;
      }

      setLiveVideo_LiveAudioMeter.Enabled = false;

      // The label copies the checkbox's Location and Size so it covers the same area. Its
      // BackColor is Color.Empty, so it takes its background from panel3. The name "dummyLabel" is
      // what the supported branch searches for.
      var label = new Label
      {
        Location = setLiveVideo_LiveAudioMeter.Location,
        Name = "dummyLabel",
        Size = setLiveVideo_LiveAudioMeter.Size,
        BackColor = Color.Empty,
        Padding = new Padding(0, 1, 0, 0)
      };

      panel3.Controls.Add(label);

      // The checkbox's own text is reused as the tooltip title. The body comes from a translation
      // key with an English fallback.
      SetToolTip(label, 
        setLiveVideo_LiveAudioMeter.Text, 
        Core.Translation.Tip(CLASS_NAME, "setGeneralSettings_LiveAudioMeter_disable", "To activate this option obtain subscription 2025"));
    }

    /// <summary>
    /// Adds the custom settings panels in a fixed order: the proxy panel, the media renaming panel,
    /// then up to three panels that each depend on a license check. That order is the order of
    /// _customSettingsControls and of the AttachToTabControl calls. Only FileNotFoundException from
    /// the proxy panel is absorbed. Any other failure, including one from the media renaming panel,
    /// propagates out of the constructor.
    /// </summary>
    private void InitializeCustomSettingsControls()
    {
      // Each panel is made in a lambda of its own, so that a WPF panel's type is loaded only when that panel is
      // made; where WPF cannot be loaded (Mono) the proxy panel is left out and the dialog goes on without it.
      //ProxySettings
      try
      {
        // The factory runs inside AddCustomSettingsControl before anything is stored or attached.
        // If it throws here, the list and the tab control are left unchanged, with no
        // half-registered proxy panel.
        AddCustomSettingsControl(() => new ProxySettings());
      }
      catch (System.IO.FileNotFoundException)
      {
      }

      //MediaRenamingSettingsPanelView
      AddCustomSettingsControl(() => new MediaRenamingSettingsPanelView());

      // The license object is read once and reused for the checks that follow. Each check compares
      // its result with LicResult.Valid, and a panel is created only on an exact match.
      var net = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense;

      //LucityConnectionSettings
      if (net.CheckModule(Net.Enums.Modules.Lucity).Value == Net.Enums.LicResult.Valid)
        AddCustomSettingsControl(() => new TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucitySettings());

      //Cityworks2 Connection Settings
      if (net.CheckImport(Net.Enums.Imports.Cityworks).Value == Net.Enums.LicResult.Valid)
        AddCustomSettingsControl(() => new TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks.CityworksSettings());

      // The last panel is gated by CheckModule, like the first licensed one. The panel before it
      // is gated by CheckImport, an import license rather than a module license.
      if (net.CheckModule(Net.Enums.Modules.Cartegraph).Value == Net.Enums.LicResult.Valid)
        AddCustomSettingsControl(() => new TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph.CartegraphSettings());
    }

    /// <summary>
    /// Steps run as create, store, attach. If create throws, nothing is stored. If
    /// AttachToTabControl throws, the panel is already in _customSettingsControls even though it
    /// was not attached.
    /// </summary>
    private void AddCustomSettingsControl(Func<ISettingsControl> create)
    {
      ISettingsControl sc = create();
      _customSettingsControls.Add(sc);
      AttachToTabControl(sc);
    }
  }
}
