/*
 * Drives the data exchange wizard's navigation: it registers the export panel sequence, hides and
 * shows panels, and on each Next click validates the current panel before advancing. It also works
 * out m_wizardWorkflowType from m_action, the current panel and the selected format. State shared
 * across the methods includes m_currentPanel, m_action, m_wizardWorkflowType, m_fileName,
 * m_configInfo and m_dbConnectionProperties. LoadConfig fills m_configInfo and
 * m_dbConnectionProperties, which FinalizeWorkflow and SetPanFileProperties later read. Once the
 * summary panel has loaded, Next no longer navigates: FinalizeWorkflow validates the import
 * settings and calls RunWorkflow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.DbToXml;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.DataExchange.UI.Properties;
using TORLATIX.ValvaRia.DataExchange.Base.Config;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.Core.UI.MessageDialogs;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using ConfigInfo = TORLATIX.ValvaRia.Database.Model.ConfigInfo;
using DbConnectionProperties = TORLATIX.ValvaRia.Database.Model.DbConnectionProperties;
using FileName = TORLATIX.ValvaRia.Database.Model.FileName;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : WizardUI
    {
        /// <summary>
        /// Registers the export panels in visiting order, from source to summary. Each call gets an
        /// increasing level, a number, a translated title with an English fallback, the control
        /// name, and a flag that is true only for the first two panels.
        /// </summary>
        private void LoadExportPanelOrder()
        {
            // The level is pre-incremented before every later call, so the six panels get levels 0
            // through 5 in the order listed.
            var level = 0;
            AddPanel(level, 1, Translation.Txt(CLASS_NAME, "panDatabase", "Source"), nameof(panDatabase), true);
            AddPanel(++level, 2, Translation.Txt(CLASS_NAME, "panExportType", "Export Type"), nameof(panExportType), true);
            AddPanel(++level, 6, Translation.Txt(CLASS_NAME, "panFile", "Target"), nameof(panFile), false);
            AddPanel(++level, 3, Translation.Txt(CLASS_NAME, "panJobList", "Choose workorders to export"), nameof(panJobList), false);
            AddPanel(++level, 4, Translation.Txt(CLASS_NAME, "panSections", "Choose sections to export"), nameof(panSections), false);
            AddPanel(++level, 1, Translation.Txt(CLASS_NAME, "panSummary", "Summary"), nameof(panSummary), false);            
        }

        /// <summary>
        /// Hides and disables each panel this part of the wizard owns, after the base class has
        /// hidden its own. ShowPanel can then switch on only the panel it needs.
        /// </summary>
        protected override void HideAllPanels()
        {
            base.HideAllPanels();
            panFile.Visible = false;
            panFile.Enabled = false;
            panDatabase.Visible = false;
            panDatabase.Enabled = false;
            panExportType.Visible = false;
            panExportType.Enabled = false;
            panTarget.Visible = false;
            panTarget.Enabled = false;
            panJobList.Visible = false;
            panJobList.Enabled = false;
            panSections.Visible = false;
            panSections.Enabled = false;
        }

        /// <summary>
        /// Back is first set with (true, false). Past the first step (m_step &gt; 0) it is set
        /// again, with the second argument true on every panel except panSummary; on the summary
        /// panel the second call repeats the first.
        /// </summary>
        protected override void SetPropertiesNextBack()
        {
            base.SetPropertiesBtnBack(true, false);
            if (m_step > 0)
            {
                var isLastStep = m_currentPanel != "panSummary";
                base.SetPropertiesBtnBack(true, isLastStep);
            }
        }

        /// <summary>
        /// Runs per-panel checks first, and any failed check returns early so the wizard stays
        /// where it is. Then one if/else chain picks m_wizardWorkflowType, and finally the wizard
        /// either moves on through the base class or, once the summary has loaded, calls
        /// FinalizeWorkflow.
        /// </summary>
        protected override void btnNext_Click(object sender, EventArgs e)
        {
            if (m_currentPanel == "panFile")
            {
                // On the file panel both validators must pass. Each may change the visible control
                // or the selected tab itself before returning false.
                if (!ValidateCityExportSettings())
                    return;

                if (!ValidateExportToShapeSettings())
                    return;

                // For imports other than CityDbImport, the default panel set is restored before
                // the base class advances.
                if (m_action.Equals(IMPORT) && m_wizardWorkflowType != WizardWorkflowType.CityDbImport)
                {
                    ShowDefaultPanels();
                }
            }

            if (m_currentPanel == "panSections")
            {
                // GetSelectedSections fills m_selectedSectionsForTheExport; an empty selection
                // blocks the step without any message.
                GetSelectedSections();
                if (!m_selectedSectionsForTheExport.Any())
                    return;
            }

            if (m_currentPanel == "panJobList")
            {
                // For CityDbImport, leaving the job list runs the import and then puts a fixed
                // label into the database name field.
                if (m_wizardWorkflowType == WizardWorkflowType.CityDbImport)
                {
                    ImportFromDatabase();
                    txtDbName.Text = "CityWorks";
                }
                else if (m_wizardWorkflowType == WizardWorkflowType.DbToCityDbExport)
                {
                    // For DbToCityDbExport the chosen jobs are collected and an empty choice
                    // blocks the step. Otherwise only the level 1, 3 and 4 panels stay in the
                    // flow, and the sections of those jobs are loaded for the sections panel.
                    GetSelectedJobs();
                    if (!m_selectedJobForTheExport.Any())
                        return;

                    ShowPanelsWithLevel(new List<int> { 1, 3, 4 });
                    LoadSectionFromDatabaseToExport(m_selectedJobForTheExport);
                }
            }

            // In export mode, leaving the source panel with this format value needs an entity geo
            // type from GeoDatabaseHelper. A null, empty or whitespace value shows an error and
            // keeps the wizard on the source panel.
            if (m_action.Equals(EXPORT) && m_currentPanel == "panDatabase" &&
                cmbFormatType.SelectedValue.ToString() == "CityWorks") // CityWorks Database - Create new
            {
                if (string.IsNullOrWhiteSpace(GeoDatabaseHelper.GetEntityGeoTypeForExport()))
                {
                    VXMessageBox.Show(Translation.Txt(CLASS_NAME, "FeatureClassEmptyErrorHeader",
                        "Feature class cannot be empty. Please go to CityWorks section in Settings."),
                        Translation.Txt(CLASS_NAME, "FeatureClassEmptyError", "Feature class cannot be empty!"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                // Job selection is offered only when both checks pass. Otherwise the job list is
                // skipped, and sections are loaded with no job filter.
                if (DoesProjectHaveJobsWithForeignIds() && DoesProjectComeFromCityWorksImport())
                {
                    // If job is connected to CW we will ask what wanted to export
                    m_wizardWorkflowType = WizardWorkflowType.DbToCityDbExport;
                    ShowPanelsWithLevel(new List<int> { 1, 3, 4 });
                    LoadFromDatabaseToExport();
                }
                else
                {
                    // selectedJobForTheExport should be null because we don't have jobs and sections available we dont need to catch them for later import. We can export whole project.
                    ShowPanelsWithLevel(new List<int> { 1, 4 });
                    LoadSectionFromDatabaseToExport(null);
                    m_wizardWorkflowType = WizardWorkflowType.CityDbExportCreateNew;
                }
                // Runs in both branches, so the file panel's export name and options are set up
                // with the workflow type just chosen.
                SetPanFileProperties();
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panDatabase" &&
                cmbFormatType.SelectedValue.ToString() == "Hansen") // Hansen Export - Create new
            {
                // Selecting this format on the source panel only records HansenExport here; the
                // file panel then skips this whole chain because the format value is checked again
                // at each step.
                m_wizardWorkflowType = WizardWorkflowType.HansenExport;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" && cmbFormatType.SelectedValue.ToString() == ISYBAU2006 ) // IsyBau Xml
            {
                // From here to the end of the chain the branches apply only when leaving the file
                // panel. The first match wins, so order matters: a value starting with "IsyBau
                // 0601" becomes IsyBauZip, but only if it did not already equal one of the exact
                // ISYBAU constants above.
                m_wizardWorkflowType = WizardWorkflowType.IsyBauXml;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" && cmbFormatType.SelectedValue.ToString() == ISYBAU2013) // IsyBau Xml
            {
                m_wizardWorkflowType = WizardWorkflowType.IsyBau2013Xml;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" && cmbFormatType.SelectedValue.ToString() == ISYBAU2017)
            {
                m_wizardWorkflowType = WizardWorkflowType.IsyBau2017Xml;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" && cmbFormatType.SelectedValue.ToString().StartsWith(DWAM150)) // DwaM150 Xml
            {
                // DWAM150 is matched as a prefix, so any format value that begins with it selects
                // DwaM150Xml.
                m_wizardWorkflowType = WizardWorkflowType.DwaM150Xml;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" && cmbFormatType.SelectedValue.ToString().StartsWith("PACP")) // PACP Xml
            {
                m_wizardWorkflowType = WizardWorkflowType.PacpXml;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" && cmbFormatType.SelectedValue.ToString().StartsWith("IsyBau 0601")) // IsyBau Zip
            {
                m_wizardWorkflowType = WizardWorkflowType.IsyBauZip;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" && cmbFormatType.SelectedValue.ToString().StartsWith("IsyBau 0196")) // IsyBau 0196 Zip
            {
                m_wizardWorkflowType = WizardWorkflowType.IsyBauZip_0196;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" &&
                 cmbFormatType.SelectedValue.ToString().StartsWith("GIS Export")) // GIS
            {
                m_wizardWorkflowType = WizardWorkflowType.Gis;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" &&
               cmbFormatType.SelectedValue.ToString().StartsWith("DDMS", StringComparison.InvariantCultureIgnoreCase)) // DDMS
            {
                m_wizardWorkflowType = WizardWorkflowType.DdmsExport;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" &&
               cmbFormatType.SelectedValue.ToString().StartsWith("Daltarel")) // Daltarel
            {
                m_wizardWorkflowType = WizardWorkflowType.DaltarelCsv;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" &&
              cmbFormatType.SelectedValue.ToString().StartsWith("WRc 3")) // WRc 3 XML
            {
                m_wizardWorkflowType = WizardWorkflowType.WRc3;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" &&
             cmbFormatType.SelectedValue.ToString().StartsWith("WRc 4")) // WRc 4 XML
            {
                m_wizardWorkflowType = WizardWorkflowType.WRc4;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" &&
            cmbFormatType.SelectedValue.ToString().StartsWith("WRc 5")) // WRc 5 XML
            {
                m_wizardWorkflowType = WizardWorkflowType.WRc5;
            }
            else if (m_action.Equals(EXPORT) && m_currentPanel == "panFile" &&
               cmbFormatType.SelectedValue.ToString() != "CityWorks") // Landing Export
            {
                m_wizardWorkflowType = WizardWorkflowType.DatabaseExport;
            }

            // The file-type chooser is refilled on every Next from the source panel in export
            // mode. The value is upper-cased before comparing, so "befdss v2.0" picks the same
            // list as "BEFDSS V2.0".
            if (m_action.Equals(EXPORT) && m_currentPanel == "panDatabase")
            {
                if(cmbFormatType.SelectedValue.ToString().ToUpper() == "BEFDSS V2.0")
                {
                    chooseBefdssExportFileType.FillWithBEFDSSv2_S();
                } 
                else
                {
                    chooseBefdssExportFileType.FillWithOutBEFDSSv2_S();
                }
            }

            // m_panSummaryOnLoaded turns Next from navigation into execution. After the base class
            // navigates, the step list is rebuilt for the two city export workflows, because they
            // use a reduced panel set.
            if (!m_panSummaryOnLoaded)
            {
                base.btnNext_Click(sender, e);
                if (m_wizardWorkflowType == WizardWorkflowType.DbToCityDbExport)
                {
                    FillStepsList(new List<int> { 1, 3, 4 });
                }
                else if (m_wizardWorkflowType == WizardWorkflowType.CityDbExportCreateNew)
                {
                    FillStepsList(new List<int> { 1, 4 });
                }

                // m_buttonOverride equal to "Override" is a one-shot request. Pending Next or Back
                // flags are applied after the base navigation, then each flag and the marker are
                // cleared, so the next click is not affected.
                if (m_buttonOverride.Equals("Override"))
                {
                    if (m_setNextButton)
                    {
                        SetPropertiesBtnNext(true, false);
                        m_setNextButton = false;
                    }

                    if (m_setBackButton)
                    {
                        SetPropertiesBtnBack(true, false);
                        m_setBackButton = false;
                    }

                    m_buttonOverride = string.Empty;
                }
            }
            else
            {
                FinalizeWorkflow();
            }
        }

        /// <summary>
        /// Only imports are validated, and the first failing branch decides. Failures are an
        /// invalid database name; when merging, a missing target project; otherwise a missing user
        /// key or project path, a project path that already exists as a directory, or one equal to
        /// ProjectPathSuperior. On failure Next is reset, an error is shown and RunWorkflow is not
        /// reached.
        /// </summary>
        private void FinalizeWorkflow()
        {
            // Validate import configuration
            if (m_action.Equals(IMPORT))
            {
                var isValidImportConfiguration = true;

                if (!IsValidDatabaseName(m_fileName.DatabaseName))
                {
                    isValidImportConfiguration = false;
                }
                else if (MergeProjects)
                {
                    // Validate mergeProject selected if MergeProjects true
                    if (String.IsNullOrWhiteSpace(m_targetProjectToMergeName))
                    {
                        isValidImportConfiguration = false;
                    }
                }
                else if (
                    // Validate wcuserKey, project name and project path
                    String.IsNullOrWhiteSpace(m_dbConnectionProperties.WcuserKey) 
                    || String.IsNullOrWhiteSpace(m_configInfo.ProjectPath) 
                    || Directory.Exists(m_configInfo.ProjectPath)
                    || System.IO.Path.GetFullPath(m_configInfo.ProjectPath).EqualsCaseLess(System.IO.Path.GetFullPath(m_configInfo.ProjectPathSuperior)) // Validate projectPath is not the same as the project folder (overriding project)
                    )
                {
                    isValidImportConfiguration = false;
                }

                if (!isValidImportConfiguration)
                {
                    SetPropertiesBtnNext(true, false);
                    VXMessageBox.Show(
                        Translation.Txt(CLASS_NAME, "InvalidImportProjectNameOrPath", "Project name or project path is not valid. Please check import settings."),
                        Translation.Txt(CLASS_NAME, "ProjectPathOrNameError", "Invalid Project Name or Path!"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Before RunWorkflow, SetAllButtonEnable sets the buttons and every panel loses its
            // load permission.
            SetAllButtonEnable();
            SetAllPanelLoadPermissionToFalse();
            RunWorkflow();
        }

        /// <summary>
        /// Returns false only when the active control's exact type is TextBox: a class derived from
        /// TextBox gives true. A null ActiveControl yields null through ?., which differs from
        /// typeof(TextBox), so the result is true.
        /// </summary>
        protected override bool CanFocusOnNavigationButton()
        {
            return (ActiveControl?.GetType() != typeof(TextBox));
        }

        /// <summary>
        /// Applies only when a sub-workflow exists and the type is CityDbImport or
        /// DatabaseTo2020Export; every other case returns true. Inside the sub-workflow, Next must
        /// be allowed, and steps before the last are advanced within this panel while returning
        /// false so the wizard stays put. Only at the last step does the import run.
        /// </summary>
        private bool ValidateCityExportSettings()
        {
            if (m_workflow == null || (m_wizardWorkflowType != WizardWorkflowType.CityDbImport && m_wizardWorkflowType != WizardWorkflowType.DatabaseTo2020Export))
                return true;

            // The early return above means m_workflow is never null here, so this block always
            // runs.
            if (m_workflow != null)
            {
                if (!m_workflow.CanGoNext())
                    return false;

                if (!m_workflow.IsLastStep())
                {
                    SetCurrentVisibleControl(m_workflow.Next());
                    return false;
                }

                // When no single importer is set but queued importers exist, the first one is
                // taken and removed from the list, so a later pass would take the next one.
                if (TransferObject.DatabaseToXMLImporter == null && TransferObject.MultiDatabaseToXMLImporters != null && TransferObject.MultiDatabaseToXMLImporters.Count > 0)
                {
                    TransferObject.DatabaseToXMLImporter = TransferObject.MultiDatabaseToXMLImporters[0];
                    TransferObject.MultiDatabaseToXMLImporters.RemoveAt(0);
                }
                
                // The imported data is copied into m_dataImportedFromDatabase before
                // ImportFromDatabase runs; the name field then shows TransferObject.Name.
                m_dataImportedFromDatabase = TransferObject.DataImportedToProcess;

                ImportFromDatabase();
                txtDbName.Text = TransferObject.Name;            
            }

            return true;
        }

        /// <summary>
        /// Checks the shape export control only for GIS or DDMS exports. They are detected either
        /// from the current format value or from a workflow type already set. A failed check
        /// selects the shape export tab and blocks Next.
        /// </summary>
        private bool ValidateExportToShapeSettings()
        {
            //only shape actions should use this
            var isShapeFormat = m_action.Equals(EXPORT) &&
                (cmbFormatType.SelectedValue.ToString().StartsWith("GIS Export") ||
                 cmbFormatType.SelectedValue.ToString().StartsWith("DDMS", StringComparison.InvariantCultureIgnoreCase));
            if (!isShapeFormat && m_wizardWorkflowType != WizardWorkflowType.DdmsExport && m_wizardWorkflowType != WizardWorkflowType.Gis)
                return true;

            if (!stepExportShapeControl.ValidateModel())
            {
                tabControl.SelectedTab = tabExportShape;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Sets m_onDatabases before stepping back: for imports it follows whether the file's
        /// database name is valid, for exports it is always true. After the base step, the reduced
        /// step list is rebuilt for the two city export workflows, and for the sub-workflow types
        /// the current control reloads its data.
        /// </summary>
        protected override void btnBack_Click(object sender, EventArgs e)
        {
            if (m_action.Equals(IMPORT))
            {
                m_onDatabases = IsValidDatabaseName(m_fileName.DatabaseName);
            }
            else
            {
                m_onDatabases = true;
            }

            base.btnBack_Click(sender, e);

            if (m_action.Equals(EXPORT) && m_wizardWorkflowType == WizardWorkflowType.DbToCityDbExport)
            {
                FillStepsList(new List<int> { 1, 3, 4 });
            }
            else if (m_action.Equals(EXPORT) && m_wizardWorkflowType == WizardWorkflowType.CityDbExportCreateNew)
            {
                FillStepsList(new List<int> { 1, 4 });
            }

            if (m_wizardWorkflowType == WizardWorkflowType.CityDbImport || m_wizardWorkflowType == WizardWorkflowType.DatabaseTo2020Export)
            {
                m_currentControl.RefreshData();
            }
        }

        /// <summary>
        /// Sets up and shows the panel named by m_currentPanel. Finish is set with (true, false) in
        /// every case except panSections and panCatalogsAndTemplates, which leave it unchanged;
        /// unknown names fall back to the base class.
        /// </summary>
        protected override void ShowPanel()
        {
            var title = (Controls["panTitle"] as Panel).Height;

            switch (m_currentPanel)
            {
                case "panFile":
                    SetPropertiesBtnFinish(true, false);
                    SetPanFileProperties();
                    panFile.AutoSize = true;
                    panFile.Visible = true;
                    panFile.Enabled = true;
                    // The export path length is checked once the file panel is visible and its
                    // text fields are filled.
                    ValidateExportPathLength(true);
                    break;
                case "panDatabase":
                    // For the two city export workflow types the source panel is not shown again:
                    // the method returns before any property or visibility is set.
                    if(m_wizardWorkflowType == WizardWorkflowType.CityDbExportCreateNew || m_wizardWorkflowType == WizardWorkflowType.DbToCityDbExport)
                        return;

                    SetPropertiesBtnFinish(true, false);
                    SetPanDatabaseProperties();
                    panDatabase.Visible = true;
                    panDatabase.Enabled = true;
                    break;
                case "panExportType":
                    SetPropertiesBtnFinish(true, false);
                    SetPanExportProperties();
                    panExportType.Visible = true;
                    panExportType.Enabled = true;
                    break;
                case "panTarget":
                    SetPropertiesBtnFinish(true, false);
                    LoadLoginProperties();
                    // The database name field is locked here, after LoadLoginProperties has run.
                    loginProperties.textDatabaseName.Enabled = false;
                    SetFinalTarget(1);
                    panTarget.Visible = true;
                    panTarget.Enabled = true;
                    break;
                case "panSummary":
                    base.ShowPanel();
                    SetPanSummaryProperties();
                    SetPropertiesBtnFinish(true, false);
                    // The summary panel first lets the base class show it, then fills its
                    // properties and sets Next through the three-argument overload.
                    SetPropertiesBtnNext(true, true, false);
                    break;
                case "panJobList":
                    SetPropertiesBtnFinish(true, false);
                    panJobList.Visible = true;
                    panJobList.Enabled = true;
                    break;
                case "panSections":
                    SetPanSectionsProperties();
                    panSections.Visible = true;
                    panSections.Enabled = true;
                    break;
                case "panCatalogsAndTemplates":
                    break;
                default:
                    SetPropertiesBtnFinish(true, false);
                    base.ShowPanel();
                    break;
            }
        }

        /// <summary>
        /// Prepares the login control with a null connection info, the project path from m_fileName
        /// and the CambioDatos mode. Each handler is removed before being added, so repeated calls
        /// leave a single subscription instead of duplicates.
        /// </summary>
        void LoadLoginProperties()
        {
            loginProperties.BeforePreset(m_mainTitle, 1);
            loginProperties.Preset((TORLATIX.Data.ConnectionInfo)null);
            loginProperties.ProjectsPath = m_fileName.ProjectPath;
            loginProperties.AfterPreset(PresetMode.CambioDatos);

            loginProperties.OnServerOrPathChanged -= ServerOrPathChanged;
            loginProperties.OnServerOrPathChanged += ServerOrPathChanged;
            loginProperties.OnDatabaseTypeChanged -= DatabaseTypeChanged;
            loginProperties.OnDatabaseTypeChanged += DatabaseTypeChanged;
        }

        /// <summary>
        /// Builds a new ConfigInfo from the UI config and the application environment, then loads
        /// the config file and application settings into it and into a new DbConnectionProperties.
        /// A failure shows m_configInfo.ErrorMessage as a warning, and execution continues with
        /// whatever was loaded.
        /// </summary>
        void LoadConfig()
        {
            m_configInfo = new ConfigInfo();
            m_configInfo.ConfigPath =
                System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot,
                    DATAEXCHANGEDIRECTORY);
            m_configInfo.ConfigFile = _uiConfig.DataExchangeConfig;
            m_configInfo.Validation = _uiConfig.Validation;
            m_configInfo.ImportInspections = _uiConfig.ImportInspections;
            m_configInfo.CalculateImportConnectorZ = ExchangeUiSettings.Instance.CalculateImportConnectorNodeZ;
            m_configInfo.WorkstationId = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.WorkstationID.ToString();
            m_configInfo.MiraculixImportInvertNodesWhenAgainstTheFlow = _uiConfig.MiraculixImportInvertPCDStartEndWhenFlowAgainst;
            m_configInfo.InterlisJoinSections = _uiConfig.InterlisJoinSections;

            m_dbConnectionProperties = new DbConnectionProperties();
            try
            {
                new LoadConfigFile().LoadFromDataExchangeConfigFile(m_configInfo);
                new LoadApplicationValues()
                    .LoadApplicationSettings(m_configInfo, m_dbConnectionProperties);
            }
            catch (Exception ex)
            {
                VXMessageBox.Show(m_configInfo.ErrorMessage,
                    Translation.Txt(CLASS_NAME, "ConfigAlert", "Alert Configuration"),
                    MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
            }

            // The template catalogues, catalogues and SysCtx are read with m_configInfo and
            // m_fileName, so m_fileName must already be set when LoadConfig runs.
            CreateDatabase createDatabase = new CreateDatabase();
            createDatabase.GetTemplateCatalogues(m_configInfo, m_fileName);
            createDatabase.GetCatalogues(m_configInfo, m_fileName);
            createDatabase.GetSysCtx(m_configInfo, m_fileName);
            cbxCreateMultipleInspections.Checked = _uiConfig.CreateMultipleInspections;
        }

        /// <summary>
        /// Sets up the file panel. The second argument to Next is true only when
        /// OriginalImportFileList is not null; otherwise the file message is cleared and its
        /// picture, label and type list are hidden.
        /// </summary>
        void SetPanFileProperties()
        {
            if (!(m_fileName.OriginalImportFileList == null))
            {
                SetPropertiesBtnNext(true, true, false);
                pictureMessage.Visible = true;
                lblExportTypelist.Visible = true;
            }
            else
            {
                SetPropertiesBtnNext(true, false, false);
                lblFileMessage.Text = "";
                pictureMessage.Visible = false;
                lblExportTypelist.Visible = false;
                clbType.Visible = false;
            }


            // Import mode hides the presets, sets the import wording and hands the rest to
            // SetDbImportProperties.
            if (m_action.Equals(IMPORT))
            {
                groupBoxPredefinedPresets.Visible = false;

                lblFileDescription.Font = new System.Drawing.Font(lblFileDescription.Font, System.Drawing.FontStyle.Bold);
                lblFileDescription.Text = Translation.Txt(CLASS_NAME, "lblImportFileDes", "Step 1: Choose the import file.");
                radioExcludeMediaFiles.Text = Translation.Txt(CLASS_NAME, "radioExcludeMediaFiles_import", "Don't import media files(only data)");
                radioImportExportMedia.Text = Translation.Txt(CLASS_NAME, "radioImportExportMedia_import", "Import media files");

                SetDbImportProperties();
            }
            else if (m_action.Equals(EXPORT))
            {
                SetRenamingSelectionControl();
                // Presets can be changed only when StartedFrom is Unknown, and are shown only when
                // media renaming is enabled in the UI config.
                groupBoxPredefinedPresets.Enabled = m_startedFrom == StartedFrom.Unknown;
                groupBoxPredefinedPresets.Visible = _uiConfig.ExecuteMediaRenaming;
                groupBoxPredefinedPresets.Text = Translation.Txt(CLASS_NAME, "GroupMediaRenamingPatterns", "Media renaming patterns");

                lblFileDescription.Font = new System.Drawing.Font(lblFileDescription.Font, System.Drawing.FontStyle.Bold);
                lblFileDescription.MaximumSize = new System.Drawing.Size(0, 0);
                lblFileDescription.AutoSize = true;
                var lbltext = Translation.Txt(
                  CLASS_NAME, "lblExportFileDes",
                  "Step 2: Choose the export filename. {0}{0}From the database '{1}'.",
                  System.Environment.NewLine, m_fileName.DatabaseName);
                // The regex replaces only the first "\r\n" (count 1). On Windows, where NewLine is
                // "\r\n", "filename. {0}{0}From" becomes "filename. \r\n\r\nFrom" and then
                // "filename. \r\nFrom", leaving one line break.
                var newtext = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape("\r\n"));
                lblFileDescription.Text = newtext.Replace(lbltext, "", 1);

                //change placement for default since not used 
                var point = groupBoxMediaFilesOptions.Location;
                var fileLoc = txtFileImp.Location;
                point.Y = fileLoc.Y + txtFileImp.Height + 10;
                groupBoxMediaFilesOptions.Location = point;

                point = groupBoxPredefinedPresets.Location;
                fileLoc = groupBoxMediaFilesOptions.Location;
                point.Y = fileLoc.Y + groupBoxMediaFilesOptions.Height + 10;
                groupBoxPredefinedPresets.Location = point;

                groupBoxVideoMediaOptions.Text = Translation.Txt(CLASS_NAME, "groupBoxVideoMediaOptions", "Video Media Summary");
                cbxExportVideoMediaSummary.Text =
                    Translation.Txt(CLASS_NAME, "cbxExportVideoMediaSummary",
                        "Create Video Media Summary File");

                point = groupBoxVideoMediaOptions.Location;
                fileLoc = groupBoxPredefinedPresets.Location;
                point.Y = fileLoc.Y + groupBoxPredefinedPresets.Height + 10;
                groupBoxVideoMediaOptions.Location = point;

                // ToUpper makes the check case-insensitive, so "DanDas 2.6" also adds the custom
                // file name group.
                if (cmbFormatType.SelectedValue.ToString().ToUpper().In(new[] { "DANDAS 2.4.6", "DANDAS 2.5.2", "DANDAS 2.6" }))
                {
                    AddDanDasCustomFileNameGroupBox();
                }

                // The "file per inspection day" and encoding options apply only to WELLATOR; the
                // checkbox is always reset to checked here.
                groupExportOptions.Visible = m_fileName.SchemaType.EqualsCaseLess("WELLATOR");
                checkExportToMultipleFiles.Text = Translation.Txt(CLASS_NAME, "checkExportToMultipleFiles", "Create export file per inspection day");
                checkExportToMultipleFiles.Checked = true;

                comboExportFileEncoding.Text = Translation.Txt(CLASS_NAME, "comboExportFileEncoding", "Export file type (encoding):");
                // The encoding list is bound only while the combo is empty, so later calls reuse
                // the existing binding.
                if (comboExportFileEncoding.Items.Count == 0)
                {
                    comboExportFileEncoding.DisplayMember = "Key";
                    comboExportFileEncoding.ValueMember = "Value";
                    comboExportFileEncoding.DataSource = DataExchangeExportConfigWellator.ExportFileEncodingsAvailable.ToList();
                }

                // FindString does a case-insensitive prefix search and returns -1 when nothing
                // matches; SelectedIndex -1 leaves no encoding selected.
                comboExportFileEncoding.SelectedIndex = comboExportFileEncoding.FindString(this._uiConfig.ExportFileEncoding);

                radioExcludeMediaFiles.Text = Translation.Txt(CLASS_NAME, "radioExcludeMediaFiles_export", "Don't export media files(only data)");

                // The four schema types below are compared in upper case and hide the "exclude
                // media" option; every other schema shows it.
                var schemaType = m_fileName.SchemaType.ToUpperInvariant();
                if (schemaType == "WRC 4" || schemaType == "WRC 5" || schemaType == "TV_31" || schemaType == "TV_40")
                {
                    radioExcludeMediaFiles.Visible = false;
                }
                else
                {
                    radioExcludeMediaFiles.Visible = true;
                }

                radioImportExportMedia.Text = Translation.Txt(CLASS_NAME, "radioExportMedia_export", "Export media files");
                toolTipControl.SetToolTip(radioExcludeMediaFiles, Translation.Txt(CLASS_NAME, "radioExcludeMediaFiles_exportTooltip", "Media files (videos, pictures) will not be exported and database will not have information about them"));
                toolTipControl.SetToolTip(radioSkipMediaFilesCopy, Translation.Txt(CLASS_NAME, "radioSkipMediaFilesCopyTooltip", "Media files (videos, pictures) will not be exported but database will have information about them"));
                toolTipControl.SetToolTip(radioImportExportMedia, Translation.Txt(CLASS_NAME, "radioExportMedia_exportTooltip", "Everything is exported, including media files (videos, pictures)"));

                // EN13508 standard exports offer a file extension choice in the place of the WELLATOR
                // options, with XML preselected.
                if(m_fileName.SchemaType.EqualsCaseLess("EN13508_STANDARD"))
                {
                    groupBoxFileExtension.Visible = true;
                    // This group takes the exact location of groupExportOptions, which is hidden
                    // for this schema because it is visible only for WELLATOR.
                    groupBoxFileExtension.Location = groupExportOptions.Location;
                    rbtnXml.Checked = true;
                }
                else
                {
                    groupBoxFileExtension.Visible = false;
                }

                // The DWA options appear whenever the schema type starts with DWAM150, using the
                // default case-sensitive comparison.
                groupExportOptionsDwa.Visible = m_fileName.SchemaType.StartsWith(DWAM150);

                // The default folder is the user path plus "\Misc\Exchange", or the Personal
                // folder if that does not exist. Inside it goes a subfolder named after the
                // database, with "/" replaced by "_", plus a yyyyMMdd_HHmmss timestamp.
                var userDirectory = m_dbConnectionProperties.WcuserPath;
                var exportDate = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                var importFileName = m_fileName.DatabaseName.Replace("/", "_");
                var exportDir = userDirectory + @"\Misc\Exchange";
                if (!Directory.Exists(exportDir)) exportDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                exportDir = Path.Combine(exportDir, importFileName + "_" + exportDate);
                // If the timestamped folder exists, a counter suffix is tried: "A_<stamp>_1", then
                // "_2", until a free name is found. GetParent strips the last segment on each
                // pass, so the suffixes never nest.
                if (Directory.Exists(exportDir))
                {
                    var count = 0;
                    do
                    {
                        exportDir = Directory.GetParent(exportDir).FullName;
                        exportDir = Path.Combine(exportDir,
                            string.Format("{0}_{1}_{2}", importFileName, exportDate, ++count));
                    } while (Directory.Exists(exportDir));
                }

                var ext = GetExtensionName();
                // The name joins the database name, the schema type and the extension, with "/"
                // replaced in both names. Database "A/B", schema "X/Y" and extension "xml" give
                // "A_B_X_Y.xml". The same full path is written to txtFileImp and
                // m_fileName.ExportFilename.
                var initFileName = importFileName + "_" + m_fileName.SchemaType.Replace("/", "_") + "." + ext;
                txtFileImp.Text = m_fileName.ExportFilename = Path.Combine(exportDir, initFileName);
                
                HandleShapeExportFileType();
                HandleBefdssExportFileType(exportDir);


                // The summary panel is marked loadable once an export file name exists, and the
                // return ends the export branch.
                UpdatePermissionToLoad("panSummary", true);
                return;
            }
        }

        // Renaming selection control base function
        void SetRenamingSelectionControl()
        {
            // The handler is removed before being added, so repeated calls leave one subscription;
            // DefaultPattern then applies the default pattern.
            renamingSelectionControl.PatternsCombo.SelectedIndexChanged -= OnPatternsComboSelectedChanged;
            renamingSelectionControl.PatternsCombo.SelectedIndexChanged += OnPatternsComboSelectedChanged;
            DefaultPattern();
        }

        /// <summary>
        /// Shows the file name group with default names for the section, lateral and node files.
        /// The group keeps its X position and is placed 10 pixels below the bottom of the presets
        /// group.
        /// </summary>
        void AddDanDasCustomFileNameGroupBox()
        {
            groupBoxDanDasFilePaths.Visible = true;
            groupBoxDanDasFilePaths.Text = Translation.Txt(CLASS_NAME, "groupBoxDanDasFilePathsText", "Export file names:");
            labelDanDasSectionFileName.Text = Translation.Txt(CLASS_NAME, "labelDanDasSectionFileNameText", "Section file name:");
            labelDanDasLateralFileName.Text = Translation.Txt(CLASS_NAME, "labelDanDasLateralFileNameText", "Lateral file name:");
            labelDanDasNodeFileName.Text = Translation.Txt(CLASS_NAME, "labelDanDasNodeFileNameText", "Node file name:");
            txtDanDasSectionFileName.Text = "Stik.xml";
            txtDanDasLateralFileName.Text = "Ledning.xml";
            txtDanDasNodeFileName.Text = "Broend.xml";

            var point = groupBoxPredefinedPresets.Location;
            point.Y = point.Y + groupBoxPredefinedPresets.Height + 10;
            groupBoxDanDasFilePaths.Location = point;
        }

        /// <summary>
        /// Stores the name of the renaming pattern selected in the patterns list
        /// </summary>
        void OnPatternsComboSelectedChanged(object sender, EventArgs e)
        {
            // A null selection stores null through the ?. operator instead of throwing.
            _uiConfig.RenamingPatternName = renamingSelectionControl.PatternsCombo.SelectedValue?.ToString();
        }
    }
}
