/*
 * Runs a four-step wizard (settings, shape or geodatabase mapping, target database, summary) that
 * creates a new project from GIS data or imports it into an existing one. Each of the first three
 * steps is an IStepPanel that shares one ImportFromShapeViewModel, and the panels are looked up by
 * step key to validate input and drive the Next and Finish buttons. Finish jumps straight to the
 * summary, and a Next click while the summary is loaded builds an import config from the view
 * model and the settings panel. The import then runs on a background task, and a continuation back
 * on the UI thread writes the outcome and marks the wizard complete, so the next Finish click
 * closes the dialog with OK.
 */
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Config;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.UI.NewProject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
    /// <summary>
    /// Step panels are created in code and stacked in panContent; the base wizard tracks the
    /// current step through m_currentPanel, which holds one of the PANEL_* keys.
    /// </summary>
    public class NewProjectFromShapeFilesWizard : WizardUI
    {
        /// <summary>
        /// Set by FinalizeWorkflow once the background import has ended, whatever its result; after
        /// that btnFinish_Click only closes the dialog.
        /// </summary>
        private bool importCompleted = false;

        /// <summary>
        /// Scope string passed to every Translation lookup in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.NewProjectFromShapeFilesWizard";
        /// <summary>
        /// The PANEL_* values are both the step names given to AddPanel and the keys of
        /// _stepPanels; PANEL_SUMMARY has no entry in _stepPanels, because the base class draws the
        /// summary.
        /// </summary>
        private const string PANEL_SETTINGS = "PANEL_SETTINGS";
        private const string PANEL_SHAPES_MAPPING = "PANEL_SHAPES_MAPPING";
        private const string PANEL_TARGET_DB = "PANEL_TARGET_DB";
        private const string PANEL_SUMMARY = "panSummary";

        private IContainer components;

        /// <summary>
        /// True only when an import ended without errors and ImportToGisProjectHelper reports that
        /// the target is the active project, so the caller can reload it.
        /// </summary>
        public bool ActiveProjectModified { get; private set; }

        private readonly ILogger _logger = Logger.Get<NewProjectFromShapeFilesWizard>();

        /// <summary>
        /// Step key to panel, filled by AddStepPanel; a step missing here, such as the summary,
        /// counts as valid in UpdateNextButton.
        /// </summary>
        private readonly Dictionary<string, IStepPanel> _stepPanels = new Dictionary<string, IStepPanel>();
        /// <summary>
        /// Single view model shared by all step panels; its PropertyChanged event re-evaluates the
        /// buttons once the form is first activated.
        /// </summary>
        private readonly ImportFromShapeViewModel _viewModel = new ImportFromShapeViewModel();

        public NewProjectFromShapeFilesWizard() => Initialize();

        /// <summary>
        /// Passing true makes the mapping step use geodatabase tables instead of shape files, which
        /// changes where PrepareImportConfigForNewProject reads MappingRelations from.
        /// </summary>
        public NewProjectFromShapeFilesWizard(bool fromDb)
        {
            Initialize(fromDb);
        }

        private void Initialize(bool fromDb = false)
        {
            InitializeComponent();
            SuspendLayout();

            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitleNew", "Create new project ({0})", TORLATIXCommon.Application.Version);
            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX Project creation wizard");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard guides You through the project creation.");

            // In the designer the step panels are never created, so the rest of the setup is
            // skipped and layout is resumed before returning.
            if (DesignMode)
            {
                ResumeLayout(false);
                return;
            }

            if (fromDb)
            {
                _viewModel.ImportFromGeoDb = true;
            }

            // Panels must exist before Init and before the cast below, which would fail with a
            // KeyNotFoundException if PANEL_SETTINGS had not been added.
            InitControls();
            Init();
            ((GisImportSettingsControl)_stepPanels[PANEL_SETTINGS]).ExpertMode = true;
            SetWizardAdvanceMode(true);
            UpdateNextButton();
            ResumeLayout(false);
        }

        /// <summary>
        /// Registers the four steps in display order; index increments so the first step gets 0 and
        /// the summary gets 3.
        /// </summary>
        protected override void FillStepsTable()
        {
            base.FillStepsTable();
            var index = 0;
            AddPanel(index++, 1, Translation.Txt(CLASS_NAME, "panSettings", "Project settings"), PANEL_SETTINGS);
            AddPanel(index++, 1, Translation.Txt(CLASS_NAME, "panShapes", "Shapes Mapping"), PANEL_SHAPES_MAPPING);
            AddPanel(index++, 1, Translation.Txt(CLASS_NAME, "panTarget", "Target"), PANEL_TARGET_DB);
            AddPanel(index++, 1, Translation.Txt(CLASS_NAME, PANEL_SUMMARY, "Summary"), PANEL_SUMMARY);
        }
        protected override void HideAllPanels()
        {
            //First hide controls
            base.HideAllPanels();

            //Then ensure all panels are hidden
            _stepPanels.Values.ForEach(x =>
            {
                if (x.Visible)
                {
                    x.Visible = false;
                }
            });
        }

        /// <summary>
        /// Template ids are refreshed from the settings panel first, so any panel prepared below
        /// sees the catalog choice made in the first step.
        /// </summary>
        protected override void ShowPanel()
        {
            UpdateTemplatesIds();
            if (_stepPanels.TryGetValue(m_currentPanel, out var panel))
            {
                panel.Location = new Point(0, 0);
                panel.PrepareControls();
                panel.Visible = true;
                // The target step is also prepared while the mapping step is shown, because
                // UpdateNextButton checks its ValidateStep to decide whether Finish may skip
                // straight past it.
                if (m_currentPanel == PANEL_SHAPES_MAPPING)
                {
                    _stepPanels[PANEL_TARGET_DB].PrepareControls();
                }
                UpdateNextButton();
            }
            else if (m_currentPanel == PANEL_SUMMARY)
            {
                HideAllPanels();
                base.ShowPanel();
                SetSummary();
            }
        }

        /// <summary>
        /// Only new projects are checked: importing into an existing project always returns true.
        /// For a new project it returns false only when the project path already contains files and
        /// the user answers anything but Yes; an empty or missing folder passes without a prompt.
        /// </summary>
        private bool CheckAndConfirmDirectoryOverwrite()
        {
            if (!_viewModel.ExistingProjectForImport.HasValue
                    && DirectoryExtensions.HasFiles(_viewModel.ProjectModel.ProjectPath, true)
                    && VXMessageBox.Show(
                            Translation.Msg(
                                CLASS_NAME, 
                                "DirectoryAlreadyExists_ConfirmOverwrite", 
                                "Selected folder already exists. Do you want to overwrite this folder?"
                            ), 
                            TORLATIXCommon.Application.Title, 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Exclamation
                        ) != DialogResult.Yes
                )

            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Two modes: before the summary is loaded this validates and advances one step; once
        /// m_panSummaryOnLoaded is set (by btnFinish_Click) the same click starts the import
        /// instead.
        /// </summary>
        protected override void btnNext_Click(object sender, EventArgs e)
        {
            if (!m_panSummaryOnLoaded)
            {
                // The overwrite prompt runs before the panel validation, so declining it keeps the
                // wizard on the target step without validating.
                if (m_currentPanel == PANEL_TARGET_DB 
                    && !CheckAndConfirmDirectoryOverwrite())
                { return; }

                if (_stepPanels.TryGetValue(m_currentPanel, out var panel)
                    && panel.ValidateOnNextClick())
                { base.btnNext_Click(sender, e); }
            }
            else
            {
                // Button states and panel loading are locked before the background import starts,
                // so the steps cannot change the view model while it is read.
                SetAllButtonEnable();
                SetAllPanelLoadPermissionToFalse();
                SetProgressBarValues(new ProgressBarOptions
                {
                    Style = ProgressBarStyle.Marquee,
                    Visible = true,
                    MarqueeAnimationSpeed = 25
                });

                RunWorkflow();
            }
        }

        /// <summary>
        /// Next is enabled when the current panel validates, or always on the summary; Finish is
        /// enabled only on the mapping step and only if both the mapping and the target panels
        /// validate, e.g. mapping valid but no database name gives Next enabled and Finish
        /// disabled.
        /// </summary>
        private void UpdateNextButton()
        {
            bool canProceed = true;
            if (_stepPanels.TryGetValue(m_currentPanel, out var panel))
            {
                canProceed = panel.ValidateStep();
            }

            SetPropertiesBtnNext(true, canProceed);
            var canFinish = canProceed && m_currentPanel == PANEL_SHAPES_MAPPING && _stepPanels[PANEL_TARGET_DB].ValidateStep();
            SetPropertiesBtnFinish(true, canFinish);
        }

        /// <summary>
        /// Copies the section and node template ids chosen in the settings panel into the view
        /// model, using Guid.Empty when the chosen catalog has none; GetStandard later reads
        /// SectionTemplateId.
        /// </summary>
        private void UpdateTemplatesIds()
        {
            var catalogTemplate = ((GisImportSettingsControl)_stepPanels[PANEL_SETTINGS]).GetCatalogTemplate();
            _viewModel.SectionTemplateId = catalogTemplate.SectionTemplateGuid ?? Guid.Empty;
            _viewModel.NodeTemplateId = catalogTemplate.NodeTemplateGuid ?? Guid.Empty;
        }

        /// <summary>
        /// Creates the three step panels around the shared view model; the settings panel hides its
        /// project name field and gets a fixed 860 by 550 size before AddStepPanel resizes its
        /// width.
        /// </summary>
        private void InitControls()
        {
            SetPropertiesBtnNext(true, true);
            SetPropertiesBtnFinish(true);

            // Add step settings panel
            var settingsPanel = new GisImportSettingsControl(_viewModel);
            settingsPanel.Size = new Size(860, 550);
            settingsPanel.HideProjectName();
            AddStepPanel(PANEL_SETTINGS, settingsPanel);

            // Add step import shapes panel
            AddStepPanel(PANEL_SHAPES_MAPPING, new StepImportShapeControl(_viewModel));

            //add target panel
            AddStepPanel(PANEL_TARGET_DB, new TargetDatabaseSettings(_viewModel.ProjectModel));

            // Event hooks that call UpdateNextButton are deferred until the form is first
            // activated; see OnFirstActivation.
            Activated += OnFirstActivation;
        }

        /// <summary>
        /// Unsubscribes itself first so the view model and mapping panel handlers below are
        /// attached exactly once, even if the form is activated again.
        /// </summary>
        private void OnFirstActivation(object sender, EventArgs args)
        {
            Activated -= OnFirstActivation;

            _viewModel.PropertyChanged += (s, e) =>
            {
                UpdateNextButton();
            };

            ((StepImportShapeControl)_stepPanels[PANEL_SHAPES_MAPPING]).ModelValidationRequired += (s, e) => UpdateNextButton();

            UpdateNextButton();
        }

        /// <summary>
        /// Every panel starts hidden, is fixed to 870 pixels wide and at most 550 high, and is
        /// anchored on all sides inside panContent.
        /// </summary>
        private void AddStepPanel(string step, IStepPanel panel)
        {
            panel.Visible = false;
            var asControl = (Control)panel;
            asControl.Width = 870;
            asControl.MaximumSize = new Size(870, 550);
            asControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            panContent.Controls.Add(asControl);
            // Child index 0 puts the new panel at the front of the z-order of panContent.
            panContent.Controls.SetChildIndex(asControl, 0);
            // Indexer assignment, so adding a key twice replaces the earlier panel rather than
            // throwing.
            _stepPanels[step] = panel;
        }

        /// <summary>
        /// Clears rows from any earlier visit, then chooses the long listing for a new project or
        /// the two-line listing for an import into an existing project.
        /// </summary>
        private void SetSummary()
        {
            m_summary.Rows.Clear();
            if (!_viewModel.ExistingProjectForImport.HasValue)
            {
                SetSummaryForNewProject();
                return;
            }

            SetSummaryForImportToExistingProject();
        }

        private void SetSummaryForNewProject()
        {
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary01", "Project name"), _viewModel.ProjectModel.ProjectName);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary02", "Project path"), _viewModel.ProjectModel.ProjectPath);

            // SQL CE and SQLite are file databases, so only the server databases list server, user
            // and password rows.
            if (_viewModel.ProjectModel.DatabaseType == DatabaseType.SqlCe)
            {
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary03", "Project type"), "SQL Server Compact (CE)");
            }
            else if (_viewModel.ProjectModel.DatabaseType == DatabaseType.SQLite)
            {
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary18", "Project type"), "SQLite Database File");
            }
            else
            {
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary04", "Project type"), _viewModel.ProjectModel.DatabaseType == DatabaseType.Oracle ? "ORACLE SQL Server" : "MS SQL Server");
                // Shown as "server\service"; for a server "db01" and a service "ORCL" the row
                // reads "db01\ORCL", and with an empty service it ends in a bare backslash.
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary05", "Server name"), _viewModel.ProjectModel.ServerName + "\\" + _viewModel.ProjectModel.ServiceNameOrSid);
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary06", "User name"), _viewModel.ProjectModel.ServerUserName);
                // A set password always shows nine asterisks, whatever its length, so the summary
                // does not reveal it.
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary07", "Password"), string.IsNullOrEmpty(_viewModel.ProjectModel.UserPassword) ? "" : new string('*', 9));
            }

            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary11", "Base standard"), _viewModel.ProjectModel.Standard);
            
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary12", "Section catalog"), _viewModel.ProjectModel.TemplateModel.SectionCatalog);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary13", "Section template"), _viewModel.ProjectModel.TemplateModel.SectionTemplate);

            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary14", "Lateral catalog"), _viewModel.ProjectModel.TemplateModel.LateralCatalog);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary15", "Lateral template"), _viewModel.ProjectModel.TemplateModel.LateralTemplate);

            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary16", "Manhole catalog"), _viewModel.ProjectModel.TemplateModel.NodeCatalog);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary17", "Manhole template"), _viewModel.ProjectModel.TemplateModel.NodeTemplate);
        }

        private void SetSummaryForImportToExistingProject()
        {
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary01", "Project name"), _viewModel.ProjectModel.ProjectName);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary02", "Project path"), _viewModel.ProjectModel.ProjectPath);
        }

        /// <summary>
        /// After a completed import this only closes with OK. Otherwise it validates the mapping
        /// step if that is current, moves to the summary after the overwrite check, and forwards to
        /// btnNext_Click, which starts the import when the summary is now loaded.
        /// </summary>
        protected override void btnFinish_Click(object sender, EventArgs e)
        {
            if (importCompleted)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            if (m_currentPanel == PANEL_SHAPES_MAPPING 
                && _stepPanels.TryGetValue(m_currentPanel, out var panel)
                && !panel.ValidateOnNextClick())
            { return; }

            if (m_currentPanel != PANEL_SUMMARY)
            {
                // When Finish is used from the mapping step the target step is skipped, so its
                // panel is prepared here before the overwrite check reads the project path.
                if (m_currentPanel != PANEL_TARGET_DB)
                {
                    _stepPanels[PANEL_TARGET_DB].PrepareControls();
                }

                // If the user refuses to overwrite, the wizard returns to the mapping step and the
                // forwarded Next click below runs the ordinary step handling instead of the
                // import.
                if (!CheckAndConfirmDirectoryOverwrite())
                {
                    m_currentPanel = PANEL_SHAPES_MAPPING;
                }
                else
                {
                    m_currentPanel = PANEL_SUMMARY;
                    ShowPanel();
                }
            }

            // This flag decides which branch btnNext_Click takes: true starts the import, false
            // treats the click as a step change.
            if (m_currentPanel.Equals(PANEL_SUMMARY))
            {
                m_panSummaryOnLoaded = true;
            }
            else
            {
                m_panSummaryOnLoaded = false;
            }

            btnNext_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Creates a timestamped log file, builds the config, runs the exchange handler on a
        /// thread-pool task, and finishes on the UI thread through the synchronization context
        /// captured here.
        /// </summary>
        private void RunWorkflow()
        {
            SetAllButtonEnable();

            var protocolFiles = Path.Combine(V9DataStructure.RootFolder, "Common", "Protocols");
            // The name follows "{ProjectName}_DataExchange_ImportShapeFiels_{yyyyMMdd_HHmmss}.log"
            // in the Common\Protocols folder; an existing file of the same name is deleted first.
            var projectLogFile = $"{_viewModel.ProjectModel.ProjectName}_{"DataExchange_ImportShapeFiels"}_{DateTime.Now:yyyyMMdd_HHmmss}.{"log"}";
            m_projectLogFile = Path.Combine(protocolFiles, projectLogFile);
            if (File.Exists(m_projectLogFile))
            {
                File.Delete(m_projectLogFile);
            }


            ErrorLogger processLogger = new ErrorLogger();
            // If the writer cannot be opened the import still runs; only the program info header
            // is skipped.
            if (processLogger.OpenWriter(m_projectLogFile, true))
            {
                processLogger.WriteProgramInfo();
            }
            UpdateStatusLabel(Translation.Txt(CLASS_NAME, "ImportGISdataSatarted", "GIS data import process started"));

            var exchangeConfig = PrepareImportConfig();
            // Only the existing-project path returns null, after it has already shown an error;
            // the log is closed and the import is not started.
            if (exchangeConfig == null)
            {
                processLogger.Close();
                return;
            }

            // Photos and videos referenced by the GIS data are looked up in the same directory as
            // the source files.
            exchangeConfig.OptionalPhotoPath = exchangeConfig.ImportSourceDirectory;
            exchangeConfig.OptionalVideoPath = exchangeConfig.ImportSourceDirectory;

            var importStandard = GetStandard(_viewModel);
            DataExchangeContext exchangeContext = null;
            // exchangeContext is captured by both lambdas, so the continuation sees whatever the
            // task assigned, or null if creating the context threw.
            Task
                .Factory
                .StartNew(() =>
                {
                    try
                    {
                        var factory = new DataExchangeHandlerFactory();
                        exchangeContext = factory.GetImportContext(importStandard, exchangeConfig);
                        IDataExchangeHandler handler;

                        // An existing-project import gets the update handler, a new project gets
                        // the import handler; both come from the standard chosen by GetStandard.
                        if (exchangeConfig.ImportToExistingProject.HasValue)
                        {
                            handler = factory.GetUpdateProjectHandler(importStandard);
                        }
                        else
                        {
                            handler = factory.GetImportHandler(importStandard);
                        }

                        // The handler may raise this from the worker thread;
                        // ExchangeContext_RaiseMessageToUI marshals itself back to the UI thread.
                        exchangeContext.RaiseMessageToUI += ExchangeContext_RaiseMessageToUI;

                        // EstimateRequest runs before the logger is replaced, so only
                        // HandleRequest writes through the process log file.
                        handler.EstimateRequest(exchangeContext);
                        exchangeContext.Logger = new DataExchangeLogger(processLogger);
                        handler.HandleRequest(exchangeContext);
                    }
                    catch (Exception ex)
                    {
                        _logger.Exception(ex);
                        exchangeContext?.LogError(ex.Message);
                    }
                })
                .ContinueWith(
                    x =>
                    {
                        FinalizeWorkflow(exchangeContext, processLogger, projectLogFile);
                    }, TaskScheduler.FromCurrentSynchronizationContext()
                );
        }

        /// <summary>
        /// Returns null only when loading the existing project fails; the new-project path does not
        /// catch exceptions.
        /// </summary>
        private DataExchangeImportShapeFilesConfig PrepareImportConfig()
        {
            if (!_viewModel.ExistingProjectForImport.HasValue)
            {
                return PrepareImportConfigForNewProject();
            }

            return PrepareConfigForImportIntoExistingProject();
        }

        /// <summary>
        /// Combines the project model, the catalog and template choice, the auto-naming settings
        /// and the data exchange config file into one import config.
        /// </summary>
        private DataExchangeImportShapeFilesConfig PrepareImportConfigForNewProject()
        {
            var settings = (GisImportSettingsControl)_stepPanels[PANEL_SETTINGS];
            var autoNaming = settings.AutoNamingControl.Model;
            var catalogAndTemplate = settings.GetCatalogTemplate();
            ConfigInfo configInfo = GetStandardDataExchangeConfigInfo();

            // The project folder's parent becomes ProjectRootCatalog; for a project path like
            // C:\Projects\Net the root is C:\Projects.
            var dirInfo = new DirectoryInfo(_viewModel.ProjectModel.ProjectPath);

            new CreateDatabase().GetCatalogues(configInfo, null);

            var dataExchangeImportConfig = new DataExchangeImportShapeFilesConfig
            {
                ProjectName = _viewModel.ProjectModel.ProjectName.Trim(),
                ProjectRootCatalog = dirInfo.Parent.FullName,
                DefaultProjectCountry = _viewModel.ProjectModel.Country,
                DefaultProjectLanguage = _viewModel.ProjectModel.Language,
                DefaultSecCatalogId = catalogAndTemplate.SectionCatalogGuid ?? Guid.Empty,
                DefaultSecTemplateId = catalogAndTemplate.SectionTemplateGuid ?? Guid.Empty,
                DefaultLatCatalogId = catalogAndTemplate.LateralCatalogGuid ?? Guid.Empty,
                DefaultLatTemplateId = catalogAndTemplate.LateralTemplateGuid ?? Guid.Empty,
                DefaultNodCatalogId = catalogAndTemplate.NodeCatalogGuid ?? Guid.Empty,
                DefaultNodTemplateId = catalogAndTemplate.NodeTemplateGuid ?? Guid.Empty,
                DefaultProjectType = "PUB",
                WorkstationId = configInfo.WorkstationId,
                DefaultProjectOwner = configInfo.DefaultProjectOwner,
                ImportSchemaFile = configInfo.ImportSchemaFile,
                DatabaseConnection = PrepareDbConnection(),
                OracleNewProjectPassword = _viewModel.ProjectModel.OraclePassword,
                MappingRelations = !_viewModel.ImportFromGeoDb
                                    ? _viewModel.ImportShapeModel.MappingRelations.Where(f => f.IsSelectedToImport).ToDictionary(f => f.FileName, f => f.SelectedMapping)
                                    : _viewModel.ImportShapeModel.GeoTableMappingRelations.Where(f => f.IsSelectedToImport).ToDictionary(f=> f.Name, f=> f.SelectedMapping),
                ImportSourceDirectory = _viewModel.ImportShapeModel.SourceDirectory,
                MappingDirectory = ImportFromShapeViewModel.MappingConfigPath,
                AutoNamingModel = autoNaming,
                Validated = _viewModel.ImportShapeModel.ValidateDataBeforeImport,
                ConvertDataValues = _viewModel.ImportShapeModel.ConvertDataValues,
                CanConvert = ValvaRiaCommon.Application.Environment.CheckSubscriptionValid(TORLATIX.Net.Enums.Modules.IMPORT_ManholesVisualInspect),
                IncludeSubfolders = _viewModel.ImportShapeModel.IncludeSubfolders,
                ImportFromGeoDB = _viewModel.ImportFromGeoDb
            };

            return dataExchangeImportConfig;
        }

        /// <summary>
        /// On failure the error is logged and shown in the finish text, and null stops RunWorkflow.
        /// </summary>
        private DataExchangeImportShapeFilesConfig PrepareConfigForImportIntoExistingProject()
        {
            try
            {
                return ImportToGisProjectHelper.PrepareConfingForImportToPoject(GetStandardDataExchangeConfigInfo(), _viewModel);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
                m_finishText = Translation.Txt(CLASS_NAME, "ImportGisFailedToLoadProjectData", "Failed to load data for project to import. Please check if project exists on disk.");
                SetErrorsMessage();
                return null;
            }
        }

        /// <summary>
        /// For an existing project the section template stored in that project is used instead of
        /// the one selected in the wizard.
        /// </summary>
        private string GetStandard(ImportFromShapeViewModel viewModel)
        {
            var sectionTemplateId = viewModel.SectionTemplateId;
            if (viewModel.ExistingProjectForImport.HasValue)
            {
                sectionTemplateId = ImportToGisProjectHelper.GetDefaultSectionTemplate(viewModel.ExistingProjectForImport.Value);
            }

            // Only this one section template id selects the HADDMS import standard; every other
            // id, including Guid.Empty, selects the plain shape file standard.
            return sectionTemplateId == new Guid("7589C178-7769-468A-BA2D-4DAC2E1AF526")
                ? "HADDAMS FILES"
                : "SHAPE FILES";
        }

        /// <summary>
        /// Starts from the exchange UI settings and the workstation id, then lets LoadConfigFile
        /// fill in the values from the DataExchange config file under the root folder.
        /// </summary>
        private ConfigInfo GetStandardDataExchangeConfigInfo()
        {
            var configInfo = new ConfigInfo();
            configInfo.ConfigPath = Path.Combine(V9DataStructure.RootFolder, "Common\\DataExchange");
            configInfo.ConfigFile = ExchangeUiSettings.Instance.DataExchangeConfig;
            configInfo.Validation = ExchangeUiSettings.Instance.Validation;
            configInfo.ImportInspections = ExchangeUiSettings.Instance.ImportInspections;
            configInfo.CalculateImportConnectorZ = ExchangeUiSettings.Instance.CalculateImportConnectorNodeZ;
            configInfo.WorkstationId = TORLATIXCommon.Application.WorkstationID.ToString();
            new LoadConfigFile().LoadFromDataExchangeConfigFile(configInfo);
            return configInfo;
        }

        /// <summary>
        /// Runs on the UI thread after the task, whatever its outcome; completion is flagged and
        /// the log closed before the null check, so even a failed context lets Finish close the
        /// dialog.
        /// </summary>
        private void FinalizeWorkflow(DataExchangeContext exchangeContext, ErrorLogger processLogger, string projectLogFile)
        {
            importCompleted = true;
            processLogger.Close();
            if (exchangeContext == null)
            { return; }

            LinkFilePath = m_projectLogFile;

            // Errors take priority over warnings; ActiveProjectModified stays false after errors
            // because nothing is assumed to have been written.
            if (exchangeContext.AreErrors)
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinishErrors", "Project not created!");
                SetErrorsMessage();
            }
            else if (exchangeContext.AreWarnings)
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinishWarninigs", "Project created with warnings");
                SetWarningMessage();
                ActiveProjectModified = ImportToGisProjectHelper.IsActiveProject(_viewModel.ExistingProjectForImport);
            }
            else
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinishSuccess", "Project successfully created!");
                SetSuccessfulMessage();
                ActiveProjectModified = ImportToGisProjectHelper.IsActiveProject(_viewModel.ExistingProjectForImport);
            }
        }

        /// <summary>
        /// Builds user and meta database connections from the project model; the meta database
        /// takes the user database name with "_Meta" appended, e.g. "Net" gives "Net_Meta", and the
        /// file and Oracle branches below override that.
        /// </summary>
        private DbConnectionProperties PrepareDbConnection()
        {
            var connectionProps = new DbConnectionProperties
            {
                WcuserAutentication = _viewModel.ProjectModel.Authentication,
                WcuserDatabase = _viewModel.ProjectModel.DatabaseName,
                WcuserDbType = _viewModel.ProjectModel.DatabaseType,
                WcuserServer = _viewModel.ProjectModel.ServerName,
                WcuserUsername = _viewModel.ProjectModel.ServerUserName,
                WcuserPassword = _viewModel.ProjectModel.UserPassword,
                WcuserKey = _viewModel.ProjectModel.ProjectName,
                WcuserPath = _viewModel.ProjectModel.ProjectPath,
                WcmetaAutentication = _viewModel.ProjectModel.Authentication,
                WcmetaDatabase = _viewModel.ProjectModel.DatabaseName + "_Meta",
                WcmetaDbType = _viewModel.ProjectModel.DatabaseType,
                WcmetaKey = _viewModel.ProjectModel.ProjectName + "_Meta",
                WcmetaPath = _viewModel.ProjectModel.ProjectPath,
                WcmetaServer = _viewModel.ProjectModel.ServerName,
                WcmetaUsername = _viewModel.ProjectModel.ServerUserName,
                WcmetaPassword = _viewModel.ProjectModel.UserPassword,
            };

            // For SQL CE both databases live in the project's DB folder and ".sdf" is replaced in
            // the name, so "Net.sdf" gives "Net_Meta.sdf".
            if (connectionProps.WcuserDbType == DatabaseType.SqlCe)
            {
                connectionProps.WcuserServer = Path.Combine(_viewModel.ProjectModel.ProjectPath, "DB");
                connectionProps.WcmetaServer = connectionProps.WcuserServer;
                connectionProps.WcmetaDatabase = connectionProps.WcuserDatabase.Replace(".sdf", "_Meta.sdf");
            }
            // Trace: a typed name "Net" becomes "Net.db3", its server becomes the project's DB
            // folder, and the meta name becomes "Net_Meta.db3"; a name already ending in ".DB3" is
            // kept, and the case-sensitive Replace then leaves the meta name equal to the user
            // name.
            if (connectionProps.WcuserDbType == DatabaseType.SQLite)
            {
                // SQLite files always get the ".db3" extension, as in the new project wizard (the target step takes the name as typed)
                if (!connectionProps.WcuserDatabase.EndsWith(".db3", StringComparison.OrdinalIgnoreCase))
                    connectionProps.WcuserDatabase += ".db3";
                connectionProps.WcuserServer = Path.Combine(_viewModel.ProjectModel.ProjectPath, "DB");
                connectionProps.WcmetaServer = connectionProps.WcuserServer;
                connectionProps.WcmetaDatabase = connectionProps.WcuserDatabase.Replace(".db3", "_Meta.db3");
            }
            // With a service name, both servers become the trimmed "server\service" form and both
            // connections get the MULTIDB option; without one, the plain server name and no
            // options are used.
            if (connectionProps.WcuserDbType == DatabaseType.Oracle && !string.IsNullOrEmpty(_viewModel.ProjectModel.ServiceNameOrSid))
            {
                connectionProps.WcuserServer = _viewModel.ProjectModel.ServerName.Trim() + "\\" + _viewModel.ProjectModel.ServiceNameOrSid.Trim();
                connectionProps.WcmetaServer = _viewModel.ProjectModel.ServerName.Trim() + "\\" + _viewModel.ProjectModel.ServiceNameOrSid.Trim();
                connectionProps.WcuserOptions = "MULTIDB";
                connectionProps.WcmetaOptions = "MULTIDB";
            }

            return connectionProps;
        }

        /// <summary>
        /// Returns true only when the argument is a list of duplicate shape entries, the user
        /// answers Yes in the duplicate dialog and ShowFixShapeMessage also returns true;
        /// ShowFixShapeMessage is not called after any other answer.
        /// </summary>
        private bool ExchangeContext_RaiseMessageToUI(object arg)
        {
            if (InvokeRequired)
            {
                // Called from the import task, so it re-enters itself on the UI thread through
                // Invoke and blocks the worker until the dialog returns its answer.
                return (bool)Invoke(new Func<object, bool>(ExchangeContext_RaiseMessageToUI), new object[1] { arg });
            }

            if (!(arg is IEnumerable<DuplicatedShapeEntryModel> duplicateInfo))
                return false;
            using (var duplicateForm = new DuplicateShapeEntryForm(duplicateInfo))
            {
                return duplicateForm.ShowDialog(this) == DialogResult.Yes && duplicateForm.ShowFixShapeMessage();
            }

        }

        /// <summary>
        /// Standard designer dispose pattern; components is never assigned here, so only the base
        /// class releases resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixes the dialog at 1110 by 755 at most and 1040 by 680 at least, leaving room for the
        /// 870 pixel wide step panels.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            FormBorderStyle = FormBorderStyle.Sizable;
            Size = new Size(1110, 755);
            MaximumSize = new Size(1110, 755);
            MinimumSize = new Size(1040, 680);
            Name = "NewProjectFromShapeFilesWizard";
            Text = "NewProjectFromShapeFilesWizard";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
