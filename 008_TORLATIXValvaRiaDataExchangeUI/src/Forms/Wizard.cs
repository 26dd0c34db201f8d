/*
 * A WinForms wizard runs a data import, export or transformation, chosen by the action string
 * passed to the second constructor and kept in m_action. That action decides three things: which
 * tab page SetBaseText removes, which subtitle is shown, and which panel order FillStepsTable
 * appends after the base steps. Captions come from Txt lookups scoped by CLASS_NAME, mostly in
 * field initializers and SetBaseText. Designer controls exist only after InitializeComponent, so
 * both constructors call it first. The action constructor then loads settings before base.Init,
 * switches on advance mode and logging, and either prepares the export filter panel or compacts
 * the media options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.DbToXml;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.DataExchange.UI.Controls;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.GISExport;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using static TORLATIX.Core.Translation;
using ConfigInfo = TORLATIX.ValvaRia.Database.Model.ConfigInfo;
using DbConnectionProperties = TORLATIX.ValvaRia.Database.Model.DbConnectionProperties;
using FileName = TORLATIX.ValvaRia.Database.Model.FileName;
using ButtonSupport = TORLATIX.Core.UI.ButtonSupport;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>
    /// Wizard
    /// </summary>
    /// <seealso cref="TORLATIX.Core.UI.WizardUI" />
    public partial class Wizard : WizardUI
    {
        #region Fields

        /// <summary>
        /// Scope passed as the first argument of every Txt call here, next to a key and an English
        /// text; renaming it or any key changes the lookup for every caption that uses it.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Forms.Wizard";

        private readonly ILogger _logger = Logger.Get<Wizard>(VXComponent.ExchangeGui);
        private readonly ErrorLogger m_errorLogger = new ErrorLogger();
        private readonly ErrorLogger m_processLogger = new ErrorLogger();
        /// <summary>
        /// Readonly and assigned only by the action constructor. The parameterless constructor
        /// leaves it empty, so SetBaseText is never called there and FillStepsTable would match
        /// none of its cases, adding only the base steps.
        /// </summary>
        private readonly string m_action = string.Empty;
        private string m_moduleLogFile = null;
        private bool m_setNextButton;
        private bool m_setBackButton;
        private string m_validatetMessage = string.Empty;
        private string m_buttonOverride = string.Empty;
        /// <summary>
        /// Starts false; LoadImportPanelOrder sets it to true when it adds no target-database
        /// panel, because then there is no target connection to test.
        /// </summary>
        private bool m_targetConnOk;
        private bool m_onDatabases;
        private readonly ValidateMessage m_validationMessage = new ValidateMessage();
        private Task m_activeExportImportTask = null;
        /// <summary>
        /// Field initializer, so this Txt lookup runs when the form is constructed, before either
        /// constructor body and before InitializeComponent.
        /// </summary>
        private readonly string m_exportTypelistText = Txt(CLASS_NAME, "txtExportType", "Export Typelist");
        private FileName m_fileName;
        private string m_photoPath = string.Empty;
        private string m_videoPath = string.Empty;
        private string m_standardCountry = string.Empty;
        private string m_standardChoiceBaseType = string.Empty;
        private string m_baseType = string.Empty;
        private string m_customType = string.Empty;
        private ReadWrite m_readWrite;

        #region Generating variables

        private const string DATAEXCHANGEDIRECTORY = @"Common\DataExchange";
        /// <summary>
        /// Compared with m_action by the constructor and by the switches in SetBaseText and
        /// FillStepsTable; C# string switches and == compare exactly, so "export" in lower case
        /// would match none of them.
        /// </summary>
        private const string EXPORT = "Export";
        private const string IMPORT = "Import";
        private const string TRANSFORMATION = "Transformation";
        private List<string> temporaryFiles;
        private const string ERROR = "ERROR";
        private const string WARNINGS = "WARNINGS";
        private const string INFO = "INFO";
        private const string ISYBAU2006 = "IsyBau 2006";
        private const string ISYBAU2013 = "IsyBau 2013";
        private const string ISYBAU2017 = "IsyBau 2017";
        private const string EN13508 = "EN13508";
        private const string INTERLIS = "INTERLIS";
        private const string DWAM150 = "DWA M-150";

        #endregion

        private ConfigInfo m_configInfo;

        private DbConnectionProperties m_dbConnectionProperties;

        private bool m_isDisposed;

        private DataImportedToProcess m_dataImportedFromDatabase;
        private bool m_jobListSelectionFlag;
        private bool m_sectionListSelectionFlag = true;
        /// <summary>
        /// Derived from m_action only in the action constructor; the parameterless constructor
        /// leaves it at the enum's default value.
        /// </summary>
        private WizardWorkflowType m_wizardWorkflowType;

        private const string CHECK_COLUMN = "check";
        private System.Data.DataTable m_jobListForTheExport;
        private System.Data.DataRow[] m_selectedJobForTheExport;
        private System.Data.DataTable m_sectionListForTheExport;
        private System.Data.DataRow[] m_selectedSectionsForTheExport;
        private IImportWorkflow m_workflow;

        #region Captions

        /// <summary>
        /// Translated once in field initializers, so these captions keep the language that was
        /// active when the form was constructed.
        /// </summary>
        private readonly string PanelJobListWhenExport = Txt(CLASS_NAME, "titleJobListPanelWhenExport", "Job list");
        /// <summary>
        /// Fixed text that is not passed through Txt, so it is the same in every language; it also
        /// differs in case from CHECK_COLUMN.
        /// </summary>
        private readonly string CheckColumnName = "Check";
        private readonly string CloseColumnName = Txt(CLASS_NAME, "txtCloseColumnName", "Close WorkOrder");
        private readonly string JOB_JobId = Txt(CLASS_NAME, "txtExportWorkOrderGrid_JOB_JobId", "Id");
        private readonly string JOB_Number = Txt(CLASS_NAME, "txtExportWorkOrderGrid_JOB_Number", "Number");
        private readonly string JOB_Description = Txt(CLASS_NAME, "txtExportWorkOrderGrid_JOB_Description", "Description");
        private readonly string JOB_Date = Txt(CLASS_NAME, "txtExportWorkOrderGrid_JOB_Date", "Date");

        /// <summary>
        /// CancelImportTitle and CancelImportMessage use separate keys, so each has its own
        /// translation; the same holds for the export pair.
        /// </summary>
        private readonly string CancelImportTitle = Txt(CLASS_NAME, "txtCancelImport", "Import operation is active");
        private readonly string CancelImportMessage = Txt(CLASS_NAME, "txtCancelImportMessage", "Please wait to the end of the process before closing dialog");

        private readonly string CancelExportTitle = Txt(CLASS_NAME, "txtCancelExport", "Export operation is active");
        private readonly string CancelExportMessage = Txt(CLASS_NAME, "txtCancelExportMessage", "Please wait to the end of the process before closing dialog");

        /// <summary>
        /// Each element type (sections, laterals, manholes) has its own key and English text, and a
        /// fourth message reports the fall back to 'Export All'.
        /// </summary>
        private readonly string MsgExportOnlySectionsAvaliableForSectionFilter = Txt(CLASS_NAME, "msg_ExportOnlySectionsAvaliableForSectionFilter", "'Export only Sections' can be marked only for section filter");
        private readonly string MsgExportOnlyLateralsAvaliableForLateralFilter = Txt(CLASS_NAME, "msg_ExportOnlyLateralsAvaliableForLateralFilter", "'Export only Laterlas' can be marked only for lateral filter");
        private readonly string MsgExportOnlyManholesAvaliableForManholeFilter = Txt(CLASS_NAME, "msg_ExportOnlyManholesAvaliableForManholeFilter", "'Export only Manholes' can be marked only for manhole filter");
        private readonly string MsgExportLimitationChanges = Txt(CLASS_NAME, "msg_ExportLimitationChanges", "Export limitation has been changed to 'Export All'");

        private bool m_ImportFinishedSuccessfullyWithErrors;
        #endregion

        /// <summary>
        /// Dictionary that contains pairs of Wizard workflow type and license for that workflow type.
        /// </summary>
        private Dictionary<WizardWorkflowType, Imports> m_licenseCheckDictionary = new Dictionary<WizardWorkflowType, Imports>()
        {
            {WizardWorkflowType.Export, Imports.Exports },
            {WizardWorkflowType.Import, Imports.Imports }
        };

        #endregion

        #region Members

        private const string schemaEndingPartNameWithDefaultValues = "_WithDefaultValues";

        /// <summary>
        /// Gets or sets my workflow.
        /// </summary>
        /// <value>
        /// My workflow.
        /// </value>
        public WorkflowTransferObject TransferObject { get; set; }

        private WorkflowControl m_currentControl;

        /// <summary>
        /// Set only by the action constructor, whose startedFrom argument defaults to
        /// StartedFrom.DataPorter; the parameterless constructor leaves the enum's default value.
        /// </summary>
        private StartedFrom m_startedFrom;

        /// <summary>
        /// Always true after the parameterless constructor; the action constructor copies its
        /// licenseCheckRequired argument, which also defaults to true.
        /// </summary>
        public bool LicenseCheckRequired { get; set; }
        public bool OpenProjectDespiteOfErrors { get; set; }

        /// <summary>
        /// Local projects are used only in Wizard and are requested only for import to existing projects
        /// </summary>
        private PROJDIR[] m_localProjects;
        /// <summary>
        /// contains name of project to which merging/importing will be done.
        /// We will import files into caller project
        /// </summary>
        private string m_targetProjectToMergeName = "";

        public bool DeleteProjectFromWCSYS { get; set; }
        /// <summary>
        /// Private setters, so only code inside Wizard can change these two values.
        /// </summary>
        public bool MergeProjects { get; private set; }
        public Guid TargetProjectToMergeGuid { get; private set; }

        #endregion

        #region Designer controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panFile;
        protected System.Windows.Forms.TextBox txtFileImp;
        protected System.Windows.Forms.LinkLabel linkValidateMessage;
        protected System.Windows.Forms.Label lblFileMessage;
        protected System.Windows.Forms.PictureBox pictureMessage;
        protected System.Windows.Forms.Label lblFileDescription;
        protected System.Windows.Forms.Button btnOpenDataFileAndValidate;
        private System.Windows.Forms.FlowLayoutPanel panDatabase;
        private System.Windows.Forms.Label lblFormatType;
        private System.Windows.Forms.ComboBox cmbFormatType;
        private System.Windows.Forms.ComboBox cmbProjectDatabase;
        private System.Windows.Forms.PictureBox pictureDatabaseException;
        private System.Windows.Forms.Label lblDatabaseInfo;
        private System.Windows.Forms.Label lblDatabaseDescription;
        private System.Windows.Forms.TextBox txtDbName;
        private System.Windows.Forms.Panel panExportType;
        private System.Windows.Forms.Label lblExportTypelist;
        private System.Windows.Forms.CheckedListBox clbType;
        private System.Windows.Forms.Panel panTarget;
        private TORLATIX.Data.UI.LoginProperties loginProperties;
        private System.Windows.Forms.Panel panJobList;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridJobList;
        private System.Windows.Forms.Label lblPanJobListTitle;
        private Infragistics.Win.Misc.UltraLabel lblJobListDataFilter;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateJobListDataFilter;
        private Infragistics.Win.Misc.UltraButton btnJobListSelectAll;
        private System.Windows.Forms.Panel panSections;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridSections;
        private System.Windows.Forms.Label lblSections;
        private Infragistics.Win.Misc.UltraButton btnSectionListSelectAll;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabFileExport;
        private System.Windows.Forms.TabPage tabImportSource;
        private Infragistics.Win.Misc.UltraLabel lbDatabaseLabel;
        private System.Windows.Forms.FlowLayoutPanel layoutPanelWorklow;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboImports;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private System.Windows.Forms.Panel panelImportToExistingProject;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboTargetImportProject;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkImportToExistingProject;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkConvertToFeet;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkExportOnlyCompletedInspections;
        private Infragistics.Win.Misc.UltraButton btnSectionListSelectAllCompleted;
        private System.Windows.Forms.CheckBox checkExportToMultipleFiles;
        private System.Windows.Forms.Label lblMhOffset;
        private TORLATIX.ValvaRia.WinFormsControls.TextBoxValidate txtMhOffset;
        private System.Windows.Forms.CheckBox chbExportPipeStart;
        private System.Windows.Forms.CheckBox chbNodeXmlExportWithoutConversion;
        private System.Windows.Forms.FlowLayoutPanel panExportTypeSettings;
        private System.Windows.Forms.Panel panPipeStartSettings;
        private System.Windows.Forms.Panel panUseFilter;
        private System.Windows.Forms.RadioButton rbtnUseNodeFilter;
        private System.Windows.Forms.RadioButton rbtnUseLateralFilter;
        private System.Windows.Forms.RadioButton rbtnUseSectionFilter;
        private System.Windows.Forms.CheckBox chbUseFilter;
        private System.Windows.Forms.Panel panDatabaseError;
        private System.Windows.Forms.Panel panInterlisExportSettings;
        private System.Windows.Forms.Panel panNewIsyBauExportSettings;
        private System.Windows.Forms.Label lblLimitExportedDataTo;
        private System.Windows.Forms.RadioButton rbtnExportOnlySections;
        private System.Windows.Forms.RadioButton rbtnExportOnlyLaterals;
        private System.Windows.Forms.RadioButton rbtnExportAllByFilter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxMediaFilesOptions;
        private System.Windows.Forms.RadioButton radioExcludeMediaFiles;
        private System.Windows.Forms.RadioButton radioSkipMediaFilesCopy;
        private System.Windows.Forms.RadioButton radioImportExportMedia;
        private System.Windows.Forms.GroupBox groupBoxVideoMediaOptions;
        private System.Windows.Forms.CheckBox cbxExportVideoMediaSummary;
        private System.Windows.Forms.CheckBox cbxExportOnlyInspectedSecAndLat;
        private System.Windows.Forms.CheckBox cbxExportOnlySections;
        private System.Windows.Forms.CheckBox cbxExportOnlySectionsIntoSeparateData;
        private System.Windows.Forms.CheckBox cbxExportOnlyLaterals;
        private System.Windows.Forms.CheckBox cbxExportOnlyLateralsIntoSeparateData;
        private System.Windows.Forms.CheckBox cbxExportOnlyNodes;
        private System.Windows.Forms.CheckBox cbxExportOnlyNodesIntoSeparateData;
        private System.Windows.Forms.GroupBox groupExportOptions;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutExportOptions;
        private System.Windows.Forms.Label labelExportFileEncoding;
        private System.Windows.Forms.ComboBox comboExportFileEncoding;
        private System.Windows.Forms.RadioButton rbtnExportOnlyManholes;
        private System.Windows.Forms.GroupBox groupBoxFileExtension;
        private System.Windows.Forms.RadioButton rbtnXml;
        private System.Windows.Forms.RadioButton rbtnTxt;
        private System.Windows.Forms.GroupBox groupBoxPredefinedPresets;
        private System.Windows.Forms.GroupBox groupBoxDanDasFilePaths;
        private System.Windows.Forms.Label labelDanDasSectionFileName;
        private System.Windows.Forms.Label labelDanDasLateralFileName;
        private System.Windows.Forms.Label labelDanDasNodeFileName;
        private System.Windows.Forms.TextBox txtDanDasSectionFileName;
        private System.Windows.Forms.TextBox txtDanDasLateralFileName;
        private System.Windows.Forms.TextBox txtDanDasNodeFileName;
        private TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI.RenamingSelectionControl renamingSelectionControl;
        private Infragistics.Win.Misc.UltraPanel panelMiraculix;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboMiraculixAutonaming;
        private Infragistics.Win.Misc.UltraLabel lblMiraculixAutonaming;
        private System.Windows.Forms.CheckBox cbxExportWithoutCoordinates;
        private System.Windows.Forms.CheckBox cbxCreateMultipleInspections;
        private System.Windows.Forms.FlowLayoutPanel optionsPanel;
        private TORLATIX.ValvaRia.DataExchange.UI.Controls.BEFDSS.ChooseBefdssExportFileTypeControl chooseBefdssExportFileType;
        private System.Windows.Forms.GroupBox groupBoxInterlisOptions;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.CheckBox checkBoxInterlisSeparateSecNode;
        private System.Windows.Forms.CheckBox checkBoxInterlisValvaRiaExtensions;
        private System.Windows.Forms.ToolTip toolTipControl;
        private TORLATIX.ValvaRia.DataExchange.UI.Controls.GISExport.StepExportShapeControl stepExportShapeControl;
        private System.Windows.Forms.GroupBox groupBoxExportSectionsOnly;
        private System.Windows.Forms.GroupBox groupBoxExportLateralsOnly;
        private System.Windows.Forms.GroupBox groupBoxExportNodesOnly;
        private System.Windows.Forms.GroupBox groupExportOptionsDwa;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.CheckBox cbxExportWithoutRtLists;
        private System.Windows.Forms.CheckBox checkBoxInterlisObservationText;
        private System.Windows.Forms.CheckBox checkBoxInterlisAgainstFlow;
        private System.Windows.Forms.TabPage tabExportShape;
        private System.Windows.Forms.Panel pnlSkipMediaOptions;
        private System.Windows.Forms.RadioButton radioSkipMediaAbsolutePath;
        private System.Windows.Forms.RadioButton radioSkipMediaRelativePath;
        private System.Windows.Forms.FlowLayoutPanel panelMiraculixTemplate;
        private Infragistics.Win.Misc.UltraLabel lblMiraculixTemplate;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboMiraculixTemplate;

        #endregion

        /// <summary>
        /// Read from the shared Instance in a field initializer, so the reference is taken before
        /// either constructor body runs.
        /// </summary>
        private ExchangeUiSettings _uiConfig = ExchangeUiSettings.Instance;
        /// <summary>
        /// Builds a new FileName on every call and replaces m_fileName. Both constructors call it
        /// after InitializeComponent and before LoadConfig.
        /// </summary>
        private void InitDatabaseFilename()
        {
           // The current project's key (its project directory's primary key, as the database
           // helpers read CurrentProject). With no current project, CurrentProject stays null
           // instead of throwing.
           m_fileName = new FileName
            {
                CurrentProject = WCProject.CurrentProject?.ThisProject.PRJ_PK.ToString()
            };
        }

        /// <summary>
        /// Used when the form is created without an action. m_action stays empty and SetBaseText is
        /// not called. base.Init runs before InitDatabaseFilename and LoadConfig, whereas the
        /// action constructor calls base.Init after both.
        /// </summary>
        public Wizard()
        {
            // Set before InitializeComponent, so the value holds even when the design-mode check
            // below returns early.
            LicenseCheckRequired = true;

            InitializeComponent();

            // If we are in design mode, there is nothing that should be done. We just would like to design nice window
            if (DesignMode) { return; }

            base.Init();

            InitDatabaseFilename();

            #region Settings

            LoadConfig();

            #endregion
        }

        /// <summary>
        /// Any action other than EXPORT yields WizardWorkflowType.Import, TRANSFORMATION included.
        /// An unknown action still builds the form, but SetBaseText then sets no subtitle and
        /// removes no tab page, and FillStepsTable adds no action-specific steps.
        /// </summary>
        public Wizard(string action, bool licenseCheckRequired = true, StartedFrom startedFrom = StartedFrom.DataPorter)
        {
            m_action = action;
            // The workflow starts as the plain import or export (its licence slot in
            // m_licenseCheckDictionary); the chosen standard narrows it on the steps.
            m_wizardWorkflowType = action == EXPORT ? WizardWorkflowType.Export : WizardWorkflowType.Import;
            m_startedFrom = startedFrom;
            LicenseCheckRequired = licenseCheckRequired;
            // Must precede SetBaseText, which writes Text on designer controls and removes tab
            // pages; before InitializeComponent those fields are still null.
            InitializeComponent();

            SetBaseText();
            InitDatabaseFilename();

            #region Settings

            // Loaded before base.Init here, so whatever LoadConfig sets is already in place when
            // the base initialisation runs.
            LoadConfig();

            #endregion
            base.Init();

            SetPropertiesBtnWizardSettings();

            SetWizardAdvanceMode(true);
            StartLogging();

            // Only the exact EXPORT action prepares the filter panel. Import, transformation and
            // any other action take the else branch and get the compacted media options.
            if (action == EXPORT)
            {
                SetFilterExportPanel();
            }
            else
            {
                HideAdditionalMediaOptions();
            }
        }

        /// <summary>
        /// Compacts the media options group for non-export wizards. radioExcludeMediaFiles moves to
        /// (6, 65) within its parent, and the panel holding the relative and absolute path choices
        /// is hidden, so those choices appear only in the export wizard.
        /// </summary>
        private void HideAdditionalMediaOptions()
        {
            radioExcludeMediaFiles.Location = new System.Drawing.Point(6, 65);
            pnlSkipMediaOptions.Visible = false;
        }

        /// <summary>
        /// Both path radios are enabled exactly while the skip-copy radio is checked. Because
        /// sender is cast to RadioButton, this handler must stay attached only to a RadioButton's
        /// CheckedChanged; any other sender makes the cast throw InvalidCastException.
        /// </summary>
        private void RadioSkipMediaFilesCopy_CheckedChanged(object sender, EventArgs e)
        {
            radioSkipMediaRelativePath.Enabled = radioSkipMediaAbsolutePath.Enabled = ((RadioButton)sender).Checked;
        }

        #region SetBaseText

        /// <summary>
        /// Sets the main title to the translated prefix followed by the executing assembly's
        /// version, then the wizard title, subtitle and all captions. The action switch also
        /// removes the tab page that does not belong to the action, so this must run after
        /// InitializeComponent.
        /// </summary>
        private void SetBaseText()
        {
            // title and subtitle text
            m_mainTitle = Txt(CLASS_NAME, "TxtMainTitle", "DataExchange, Version ") + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            m_wizardTitle = Txt(CLASS_NAME, "TxtTopTile", "ValvaRia VX DataExchange");

            switch (m_action)
            {
                // Import keeps the file and database source tabs and drops the mappings tab.
                case IMPORT:
                    m_wizardSubtitle = Txt(CLASS_NAME, "TxtTopRemarksImport", "This wizard guides you through the import process");

                    // set tabpage text
                    tabFileExport.Text = Txt(CLASS_NAME, "tabImportFile", "Import from file");
                    tabImportSource.Text = Txt(CLASS_NAME, "tabImportDb", "Import from database");

                    // Remove only takes the page out of tabControl; the tabExportShape field still
                    // refers to it and its controls.
                    tabControl.TabPages.Remove(tabExportShape);
                    break;
                // Export relabels the file and mappings tabs, sets the inspected-only caption, and
                // drops the database source tab.
                case EXPORT:
                    // set tabpage text
                    tabFileExport.Text = Txt(CLASS_NAME, "tabExportFile", EXPORT);
                    tabExportShape.Text = Txt(CLASS_NAME, "tabExportShape", "Mappings");
                    cbxExportOnlyInspectedSecAndLat.Text = Txt(CLASS_NAME, "cbxExportOnlyInspectedSecAndLat", "Export only inspected sections and laterals.");

                    tabControl.TabPages.Remove(tabImportSource);
                    m_wizardSubtitle = Txt(CLASS_NAME, "TxtTopRemarksExport", "This wizard guides you through the export process");

                    break;
                // Transformation only changes the subtitle; it keeps every tab page and relabels
                // none.
                case TRANSFORMATION:
                    m_wizardSubtitle = Txt(CLASS_NAME, "TxtTopRemarksTransformation", "This wizard guides you through the transformation process");
                    break;
            }

            // the rest of texts
            chbUseFilter.Text = Txt(CLASS_NAME, "TxtUseFilterForExport", "Use filter during export");
            // Filter captions are set for every action, although the constructor prepares the
            // filter panel only for export.
            rbtnUseSectionFilter.Text = Txt(CLASS_NAME, "TxtUseSectionFilter", "Apply section filter");
            rbtnUseLateralFilter.Text = Txt(CLASS_NAME, "TxtUseLateralFilter", "Apply lateral filter");
            rbtnUseNodeFilter.Text = Txt(CLASS_NAME, "TxtUseNodeFilter", "Apply manhole filter");
            lblLimitExportedDataTo.Text = Txt(CLASS_NAME, "lblLimitExportedDataTo", "Limit exported data to: ");
            rbtnExportAllByFilter.Text = Txt(CLASS_NAME, "rbtnExportAllByFilter", "Export all");
            rbtnExportOnlySections.Text = Txt(CLASS_NAME, "rbtnExportOnlySections", "Export only sections");
            rbtnExportOnlyLaterals.Text = Txt(CLASS_NAME, "rbtnExportOnlyLaterals", "Export only laterals");
            rbtnExportOnlyManholes.Text = Txt(CLASS_NAME, "rbtnExportOnlyManholes", "Export only manholes");

            checkBoxInterlisValvaRiaExtensions.Text = Txt(CLASS_NAME, "checkBoxInterlisValvaRiaExtensions", "ValvaRia Extensions");
            checkBoxInterlisObservationText.Text = Txt(CLASS_NAME, "checkBoxInterlisObservationText", "Export observation text as remark");

            string optionExport = Txt(CLASS_NAME, "TextOptionExport", EXPORT);
            string optionSeparateFile = Txt(CLASS_NAME, "TextOptionSeparateFile", "Separate file");

            cbxExportOnlySections.Text = optionExport;
            cbxExportOnlyLaterals.Text = optionExport;
            cbxExportOnlyNodes.Text = optionExport;
            cbxExportOnlySectionsIntoSeparateData.Text = optionSeparateFile;
            cbxExportOnlyLateralsIntoSeparateData.Text = optionSeparateFile;
            cbxExportOnlyNodesIntoSeparateData.Text = optionSeparateFile;
            groupBoxExportSectionsOnly.Text = Txt(CLASS_NAME, "groupBoxExportSectionsOnly", "Sections");
            groupBoxExportLateralsOnly.Text = Txt(CLASS_NAME, "groupBoxExportLateralsOnly", "Laterals");
            groupBoxExportNodesOnly.Text = Txt(CLASS_NAME, "groupBoxExportNodesOnly", "Nodes");


            chbExportPipeStart.Text = Txt(CLASS_NAME, "chbExportPipeStart", "Export pipe start");
            chbNodeXmlExportWithoutConversion.Text = Txt(CLASS_NAME, "chbNodeXmlExportWithoutConversion", "Do not invert distances");
            lblMhOffset.Text = Txt(CLASS_NAME, "lblMhOffset", "Manhole offset");

            cbxExportWithoutCoordinates.Text = Txt(CLASS_NAME, "cbxExportWithoutCoordinates", "Export without coordinates");

            groupBoxMediaFilesOptions.Text = Txt(CLASS_NAME, "groupBoxMediaFilesOptions", "Media files options");
            radioSkipMediaFilesCopy.Text = Txt(CLASS_NAME, "radioSkipMediaFilesCopy", "Don't copy media files");
            checkConvertToFeet.Text = Txt(CLASS_NAME, "checkConvertToFeet", "Convert from meters to feet");
            lblMiraculixAutonaming.Text = Txt(CLASS_NAME, "lblMiraculixAutonaming", "Section autonaming");
            lblMiraculixTemplate.Text = Txt(CLASS_NAME, "lblMiraculixTemplate", "Mapping (more then one available)");
            cbxCreateMultipleInspections.Text = Txt(CLASS_NAME, "CreateMultipleInspections", "Create multiple inspections");
            checkImportToExistingProject.Text = Txt(CLASS_NAME, "chkToExisting", "Import to existing project:");

            checkBoxInterlisSeparateSecNode.Text = Txt(CLASS_NAME, "checkBoxInterlisSeparateSecNode", "Create separate files for sections and manholes");

            checkBoxInterlisAgainstFlow.Text = Txt(CLASS_NAME, "checkBoxInterlisAgainstFlow", "Swap start and end nodes for inspections against the flow");
            // The tooltip uses its own key, separate from the check box caption above, so each can
            // be translated independently.
            toolTipControl.SetToolTip(checkBoxInterlisAgainstFlow, Txt(CLASS_NAME, "checkBoxInterlisAgainstFlowTooltip", "If active, start and end nodes will be swapped if inspection has been made against the flow"));
            cbxExportWithoutRtLists.Text = Txt(CLASS_NAME, "cbxExportWithoutRtLists", "Export without RT lists");
            cbxExportOnlySections.Text = Txt(CLASS_NAME, "cbxExportOnlySections", "Export sections");
            cbxExportOnlyLaterals.Text = Txt(CLASS_NAME, "cbxExportOnlyLaterals", "Export laterals");
            cbxExportOnlyNodes.Text = Txt(CLASS_NAME, "cbxExportOnlyNodes", "Export manholes");

            // Captions for the two path choices that HideAdditionalMediaOptions hides outside
            // export.
            radioSkipMediaRelativePath.Text = Txt(CLASS_NAME, "radioSkipMediaRelativePath", "Export folder Path");
            radioSkipMediaAbsolutePath.Text = Txt(CLASS_NAME, "radioSkipMediaAbsolutePath", "Valvaria Project Path");
        }
        #endregion

        #region panels

        /// <summary>
        /// Runs the base step setup first, then appends the panels for the current action. An empty
        /// or unknown m_action appends nothing, so the wizard then has only the base steps.
        /// </summary>
        protected override void FillStepsTable()
        {
            // call base function
            base.FillStepsTable();


            // additionally fill steps table
            switch (m_action)
            {
                case IMPORT:
                    // load the import panel order
                    LoadImportPanelOrder();
                    break;
                case EXPORT:
                    // load the export panel order
                    LoadExportPanelOrder();
                    break;
                case TRANSFORMATION:
                    // load the transformation panel order
                    LoadTransformationPanelOrder();
                    break;
            }
        }

        /// <summary>
        /// Builds the import steps in order: source file, element selection, import target, an
        /// optional target-database step, and summary. index is pre-incremented, so positions stay
        /// contiguous whether or not the database step is added. With an MSSQL or MSSQL_CE preset
        /// the summary lands at 4; otherwise it lands at 3.
        /// </summary>
        private void LoadImportPanelOrder()
        {
            int index = 0;

            // add panel and step
            base.AddPanel(index, 1, Txt(CLASS_NAME, "panFileImport", "Source"), "panFile", true);
            base.AddPanel(++index, 3, Txt(CLASS_NAME, "panJobList", "Element selection"), "panJobList");
            base.AddPanel(++index, 1, Txt(CLASS_NAME, "panDatabaseImport", "Target"), "panDatabase");

            // add test connection panel only of needed
            if ((UISettings.Current.Presets_Database == DatabaseType.MSSQL.ToString()) || (UISettings.Current.Presets_Database == DatabaseType.MSSQL_CE.ToString()))
            {
                base.AddPanel(++index, 1, Txt(CLASS_NAME, "panTarget", "Target database"), "panTarget");
            }
            else
            {
                // if test connection is not needed, there isn't a target connection issue
                m_targetConnOk = true;
            }

            // Added after every other import panel, so the summary is always the last import step.
            base.AddPanel(++index, 1, Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary");
        }

        #endregion
    }

}
