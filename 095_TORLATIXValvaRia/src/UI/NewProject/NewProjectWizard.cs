/*
 * Guides the user through creating a new project. The first panel collects project settings, the
 * second collects the target database, and a summary panel follows. Pressing Next on the loaded
 * summary runs NewProject instead of moving on. NewProject builds the connection details, prepares
 * the folders, creates the user and meta databases and initializes the project over RPC. It then
 * inserts a default job, registers both directories in the system database and loads the
 * templates. Both settings controls edit one shared model instance, and it is wired up only after
 * InitComponent, InitControls and the first activation have run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Data.Interfaces;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Serialization;
using TORLATIX.ValvaRia.Data.SpecialModules;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.SharedValueLists;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using TORLATIX.ValvaRia.Template.Services;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using ValvaRia.Backup;

namespace TORLATIX.ValvaRia.UI.NewProject
{
    public partial class NewProjectWizard : WizardUI
    {
        #region Constants
        /// <summary>
        /// Used as the scope for every Translation lookup in this class, so the text keys below are
        /// looked up under this name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.NewProject.NewProjectWizard";
        #endregion

        #region Properties
        /// <summary>
        /// Assigned only on the successful path of NewProject, so it stays null when creation fails
        /// or is never started.
        /// </summary>
        public ProjectDir NewProjectDir { get; private set; }
        #endregion

        #region Fields
        /// <summary>
        /// Owned by newProjectSettingsControl and handed to targetDatabaseSettings in InitControls,
        /// so both panels read and write this same instance.
        /// </summary>
        private NewProjectModelViewModel _model;
        private readonly ILogger _logger = Logger.Get<NewProjectWizard>(VXComponent.ValvaRia);
        /// <summary>
        /// Divisor applied to the running record count in ShowProgress option 2; with the value 1.0
        /// the bar value equals the summed count.
        /// </summary>
        private double _cntDivider = 1.0;
        /// <summary>
        /// Guards Dispose so the unsubscribe and child disposal run at most once.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Running total of counts parsed from progress texts; it is never reset in this class.
        /// </summary>
        private double _cntRecords;
        #endregion

        #region Constructor
        public NewProjectWizard()
        {
            InitializeComponent();

            // On screens shorter than 900 pixels the form is shrunk to 650 pixels high, which
            // stays above the 500 pixel MinimumSize.
            if (Screen.PrimaryScreen.Bounds.Height < 900)
                Height = 650;

            SuspendLayout();

            // The titles are assigned before base.Init so they are already in place when it runs.
            m_mainTitle = Translation.Txt (CLASS_NAME, "txtFormTitleNew", "Create new project ({0})", TORLATIXCommon.Application.Version);
            m_wizardTitle = Translation.Txt (CLASS_NAME, "txtTopTitle", "ValvaRia VX Project creation wizard");
            m_wizardSubtitle = Translation.Txt (CLASS_NAME, "txtTopRemarks", "This wizard guides You through the project creation.");

            base.Init();

            // Runs after base.Init, so the button setters and model wiring act on an initialized
            // wizard.
            InitControls();

            ResumeLayout(false);
        }
        #endregion

        #region Wizard Methods
        protected override void FillStepsTable()
        {
            base.FillStepsTable();

            // Registers the panels by the names that ShowPanel and UpdateNextButton switch on; the
            // summary uses step index 3, not 2.
            AddPanel (0, 1, Translation.Txt (CLASS_NAME, "panProject", "Project settings"), "panProject");
            AddPanel (1, 1, Translation.Txt (CLASS_NAME, "panTarget", "Target"), "panTarget");
            AddPanel (3, 1, Translation.Txt (CLASS_NAME, "panSummary", "Summary"), "panSummary", false);
        }

        protected override void HideAllPanels()
        {
            base.HideAllPanels();

            // Each panel is both hidden and disabled so controls on an inactive step cannot take
            // focus or input.
            panProject.Visible = false;
            panProject.Enabled = false;

            panTarget.Visible = false;
            panTarget.Enabled = false;
        }

        protected override void ShowPanel()
        {
            switch (m_currentPanel)
            {
                case "panProject":
                    // Undoes the date suffix added by UpdateProjectNameForDate when the user
                    // returns to this panel, so going back and forth does not stack dates. The
                    // suffix is a space plus six digits, seven characters in all; for example
                    // "Main 120324" becomes "Main".
                    if (UISettings.Current.GeneralSettings_AddCurrDateToProjName && _model?.ProjectName?.EndsWith(DateTime.Today.ToString("ddMMyy")) == true)
                        _model.ProjectName = _model.ProjectName.Substring(0, _model.ProjectName.Length - 7);

                    panProject.Visible = true;
                    panProject.Enabled = true;
                    // On this step Finish is shown but disabled; whether Next is enabled depends
                    // on the step validation.
                    SetPropertiesBtnFinish (true, false);
                    UpdateNextButton();
                    break;

                case "panTarget":
                    // Restores the server fields last saved for the currently selected database
                    // type before the target panel reads the model.
                    ReadLastUsed();
                    // Stores the chosen catalogs and templates for this standard and country in
                    // the user configuration as the user leaves the project step.
                    _model.TemplateModel.SaveToUserConfig(_model.Standard, _model.Country);
                    var data = newProjectSettingsControl.GetNewProjectDataFromUser();
                    // The date is appended to the data object first, and only then are the names
                    // copied into the model, so the target panel sees the dated name.
                    UpdateProjectNameForDate(data);
                    _model.ProjectName = data.CurrentProjectName;
                    _model.LongProjectName = data.CurrentProjectNameLong;
                    // Called each time the panel opens, so the controls reflect the model values
                    // just restored and renamed.
                    targetDatabaseSettings.PrepareControls();
                    panTarget.Enabled = true;
                    panTarget.Visible = true;
                    UpdateNextButton();
                    break;

                case "panSummary":
                    base.ShowPanel();
                    panTarget.Visible = false;
                    panProject.Visible = false;
                    // The summary is filled before SaveLastUsed, so it shows exactly the values
                    // that are then persisted.
                    SetSummary();
                    SaveLastUsed();
                    break;

                default:
                base.ShowPanel();
                    break;
            }
        }

        private void UpdateProjectNameForDate(TORLATIX.ValvaRia.Plugin.PluginModelNewProjectWizard.NewProjectData newProjectData)
        {
            var addition = DateTime.Today.ToString("ddMMyy");
            // Adds the date only when the setting is on and the name does not already end with it.
            // For example, "Main" on 12 March 2024 becomes "Main 120324" and the long name gets
            // the same suffix; a name already ending in "120324" is left alone.
            if (UISettings.Current.GeneralSettings_AddCurrDateToProjName
                && newProjectData.CurrentProjectName.EndsWith(addition) == false)
            {
                newProjectData.CurrentProjectName += $" {addition}";
                newProjectData.CurrentProjectNameLong += $" {addition}";
            }
        }

        private void UpdateNextButton()
        {
            var valid = false;
            switch (m_currentPanel)
            {
                case "panProject":
                    // Each step asks its own control whether the entered data is complete; any
                    // other panel leaves valid as false.
                    valid = newProjectSettingsControl.ValidateStep();
                    break;
                case "panTarget":
                    // Writes the projection system chosen on the project step into the settings
                    // before the target step is validated.
                    newProjectSettingsControl.WriteProjectionSystemToSettings();
                    valid = targetDatabaseSettings.ValidateStep();
                    break;
                default:
                    break;
            }
            // Next stays visible in every case, and only its enabled state changes.
            SetPropertiesBtnNext (true, valid);
        }

        /// <summary>
        /// Attached to the model's PropertyChanged in OnFirstActivation, so any model edit
        /// re-checks whether Next may be pressed.
        /// </summary>
        private void UpdateNextButtonHandler(object sender, PropertyChangedEventArgs args)
        {
            UpdateNextButton();
        }

        private void SetSummary()        
        {
            // Clears the rows first, so reopening the summary does not append a second copy of the
            // rows.
            m_summary.Rows.Clear();

            AddInfoToSummaryTable (Translation.Txt (CLASS_NAME, "txtSummary01", "Project name"), _model.ProjectName);
            AddInfoToSummaryTable (Translation.Txt (CLASS_NAME, "txtSummary02", "Project path"), _model.ProjectPath);

            if (_model.DatabaseType == DatabaseType.SqlCe)
            {
                // File-based types list only the type, because no server, user or password applies
                // to them.
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary03", "Project type"), "SQL Server Compact (CE)");
            }
            else if (_model.DatabaseType == DatabaseType.SQLite)
            {
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary18", "Project type"), "SQLite Database File");
            }
            else
            {
                // Every other type is shown as either Oracle or MS SQL Server, along with its
                // server, instance or SID, and user.
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary04", "Project type"), _model.DatabaseType == DatabaseType.Oracle ? "ORACLE SQL Server" : "MS SQL Server");
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary05", "Server name"), _model.ServerName + "\\" + _model.ServiceNameOrSid);
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary06", "User name"), _model.ServerUserName);
                // Any non-empty password is shown as nine asterisks whatever its real length, and
                // an empty one as an empty cell.
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary07", "Password"), string.IsNullOrEmpty(_model.UserPassword) ? "" : new string('*', 9));
            }
            AddInfoToSummaryTable (Translation.Txt (CLASS_NAME, "txtSummary11", "Base standard"), _model.Standard);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary12", "Section catalog"), _model.TemplateModel.SectionCatalog);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary13", "Section template"), _model.TemplateModel.SectionTemplate);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary14", "Lateral catalog"), _model.TemplateModel.LateralCatalog);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary15", "Lateral template"), _model.TemplateModel.LateralTemplate);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary16", "Manhole catalog"), _model.TemplateModel.NodeCatalog);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary17", "Manhole template"), _model.TemplateModel.NodeTemplate);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary19", "Coordinate system"), _model.CoordinateSystem.Caption);
        }
        #endregion

        #region Control helpers

        private void InitControls()
        {
            // Next starts enabled until the first activation runs UpdateNextButton, which sets its
            // real state.
            SetPropertiesBtnNext (true, true);
            SetPropertiesBtnFinish (true, false);

            newProjectSettingsControl.ExpertMode = false;
            // Takes the model from the settings control and hands the same instance to the target
            // control, which keeps both panels in sync.
            _model = newProjectSettingsControl.Model;
            targetDatabaseSettings.Model = _model;

            // Subscription to model changes waits until the form is first activated, and the
            // handler removes itself there.
            this.Activated += OnFirstActivation;
        }

        private void OnFirstActivation(object s, System.EventArgs e)
        {
            // Unsubscribes at once, so this setup runs only on the first activation.
            this.Activated -= OnFirstActivation;
            _model.PropertyChanged += UpdateNextButtonHandler;

            // Sets the initial state of Next for the current panel as soon as the form is active.
            UpdateNextButton();
        }

        private void SaveLastUsed()
        {
            if (TORLATIXCommon.Application.Configuration != null)
            {
                // Saves the values under the wizard name and the database type, so each type keeps
                // its own last server settings. The order (server, instance or SID, authentication
                // as int, user name) matches the indexes ReadLastUsed reads, and the password is
                // not saved.
                TORLATIXCommon.Application.Configuration.Set("ProjectNewWizard", _model.DatabaseType.ToString(), ConfigControl.CONFIG_USER, _model.ServerName, _model.ServiceNameOrSid, (int)_model.Authentication, _model.ServerUserName);
                TORLATIXCommon.Application.Configuration.Save();
            }
        }

        private void ReadLastUsed()
        {
            if (TORLATIXCommon.Application.Configuration != null)
            {
                // Reads the values stored by SaveLastUsed for the currently selected database
                // type.
                var values = TORLATIXCommon.Application.Configuration.Get("ProjectNewWizard", _model.DatabaseType.ToString(), null, true, true);
                if (values != null && values.Length > 0)
                {
                    // Each index is checked against the length, so a shorter stored array sets
                    // only the fields it contains.
                    if (values.Length > 0) _model.ServerName = values[0] as string;
                    if (values.Length > 1) _model.ServiceNameOrSid = values[1] as string;
                    // The authentication value is stored as an int and cast back to the enum here.
                    if (values.Length > 2) _model.Authentication = (AuthenticationType)CoreLib.ToInt(values[2]);
                    if (values.Length > 3) _model.ServerUserName = values[3] as string;
                }
            }
        }
        #endregion

        #region Event handler
        protected override void btnNext_Click (object sender, EventArgs e)
        {
            // Until the summary has been loaded, Next simply advances to the following step.
            if (m_panSummaryOnLoaded == false)
            {
                // Go next
                base.btnNext_Click (sender, e);
                return;
            }

            // From here the summary is active, so Next starts project creation instead of
            // navigating.
            SetAllButtonEnable();
            SetAllPanelLoadPermissionToFalse();
            SetProgressBarValues (null);
            NewProject();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Start the new project creation.
        /// </summary>
        /// <returns>1 on success, otherwise 0.</returns>
        private int NewProject()
        {
            // The catalog and template GUIDs are read up front; they are needed for the RPC
            // request and for the default job.
            ConnectionInfo targetServer = GetTargetConnection();
            var catalogTemplate = newProjectSettingsControl.GetCatalogTemplate();
            // Without a target connection nothing can be created, so the error finish is shown.
            if (targetServer == null)
            {
                // This is reached for database types other than SQLite and MS SQL Server, or when
                // required names are empty (see GetTargetConnection).
                m_finishText = Translation.Txt (CLASS_NAME, "txtFinishErrors", "Project not created!");  // PROJECT NOT CREATED
                LinkFilePath = null;
                m_projectLogFile = null;
                SetErrorsMessage();
                return 0;
            }

            UpdateProgressBar (100);
            ShowProgress (this, Translation.Txt(CLASS_NAME, "txtStartCreation", "Starting project creation...")); // OK, STARTING PROCESS

            // structure
            string path = _model.ProjectPath.Trim();
            string name = _model.ProjectName.Trim();

            V9FileStructure fs = new V9FileStructure(path);
            fs.Create();

            // Database files go into a DB subfolder of the project path unless the path already
            // ends with "\DB" (case-insensitive). For example, "D:\Projects\Main" gives
            // "D:\Projects\Main\DB", and "D:\Projects\Main\DB" is used as it is.
            string dbPath = !path.EndsWith("\\DB", StringComparison.OrdinalIgnoreCase) ? Path.Combine(path, "DB") : path;
            string databaseName = _model.DatabaseName;
            if (targetServer.DatabaseType == DatabaseType.SQLite)
                targetServer.DataSource = dbPath;
            targetServer.ServerDataFolder = dbPath;
            targetServer.DatabaseName = databaseName;
            // Ensures the SQLite file name carries the .db3 extension, so "Main" becomes
            // "Main.db3" and "Main.db3" is left unchanged.
            if (targetServer.DatabaseType == DatabaseType.SQLite && !targetServer.DatabaseName.EndsWith(".db3", StringComparison.OrdinalIgnoreCase))
                targetServer.DatabaseName += ".db3";

            // The meta connection starts as a copy of the user connection and differs only in
            // folder and name.
            ConnectionInfo metaInfo = new ConnectionInfo(targetServer);
            if (metaInfo.DatabaseType == DatabaseType.SQLite)
                metaInfo.DataSource = dbPath;
            metaInfo.ServerDataFolder = dbPath;
            // The meta name comes from the model name without its extension plus "_Meta". For
            // example, "Main.db3" or "Main" gives "Main_Meta", and for SQLite it becomes
            // "Main_Meta.db3".
            metaInfo.DatabaseName = Path.GetFileNameWithoutExtension(databaseName) + "_Meta";
            if (metaInfo.DatabaseType == DatabaseType.SQLite)
                metaInfo.DatabaseName += ".db3";

            UserDatabase userDatabase = null;

            // Creation proceeds only when the user database does not exist or the user agreed to
            // drop it and the drop succeeded; otherwise the method falls through to the error
            // finish.
            if (CheckDatabase (targetServer, targetServer.DatabaseName, true))
            {
                fs.Create();
                UpdateProgressBar (200);
                ShowProgress (this, Translation.Txt (CLASS_NAME, "txtCreateUserDB", "Creating user project database..."));   // CREATE A USER DATABASE

                try
                {
                    object message;

                    // The password is captured before Create and written back after it succeeds,
                    // so the later steps use the value the user entered.
                    var orgPassword = targetServer.Password;

                    // Create returns null on success; any other value is turned into an exception,
                    // which the catch below reports.
                    if ((message = UserDatabase.Create (20, targetServer, dbPath)) != null)
                        throw new Exception (Translation.Msg(CLASS_NAME, "MsgCantCreateUserDb", "Cannot create user/project database [$ERR: {0}], check error log for more information!", message));
                    else
                        targetServer.Password = orgPassword;

                    // If the meta database exists and is not dropped, this step is skipped without
                    // an error and creation continues.
                    if (CheckDatabase (metaInfo, metaInfo.DatabaseName, true))
                    {
                        UpdateProgressBar (300);
                        ShowProgress (this, Translation.Txt (CLASS_NAME, "txtCreateMetaDB", "Creating meta project database...")); // CREATE A META DATABASE

                        if ((message = MetaDatabase.Create (20, metaInfo, dbPath)) != null)
                            throw new Exception (Translation.Msg (CLASS_NAME, "MsgCantCreateMetab", "Cannot create meta database [$ERR: {0}], check error log for more information!", message));
                    }

                    Guid? systemId = TORLATIXCommon.Application.Environment.SystemDatabase.OriginGUID();

                    // A missing origin GUID in the system database aborts creation through the
                    // catch.
                    if (systemId == null)
                        throw new Exception(Translation.Msg(CLASS_NAME, "MsgSystemOriginGuidEmpty", "System database origin guid must not be null!"));

                    UpdateProgressBar (400);
                    ShowProgress (this, Translation.Txt (CLASS_NAME, "txtSetUpProject", "Setting-up project directory and job...")); // REGISTER USER DB ......

                    var globalMetaDataConnector = ValvaRiaCommon.Application.GetGlobalMetaDataConnector();
                    var globalMetaConInfos = globalMetaDataConnector.InformationEx;

                    // The RPC call receives the user, meta and global meta connections together
                    // with the selected standard and GUIDs. It returns the origin IDs that are
                    // used when the project and meta directories are registered below.
                    var projectedInitializeRequest = CreateProjectInitializeRequest(targetServer, metaInfo, globalMetaConInfos, catalogTemplate);
                    var rpcFeatures = new RpcFeatures();
                    var projectInitializeResponse = rpcFeatures.InitializeProject(projectedInitializeRequest);

                    Guid createdProjectOriginId = projectInitializeResponse.ProjectOriginId;
                    Guid createdMetaProjectOriginId = projectInitializeResponse.MetaOriginId;

                    // The default job is inserted and committed before CurrentProject is read, and
                    // the project returned is the one registered as the project directory.
                    userDatabase = new UserDatabase (new DataConnector (new DataConnector (targetServer), "WCUSER"));
                    userDatabase.Insert (CreateDefaultJob (userDatabase, catalogTemplate));
                    userDatabase.Commit();
                    Project cProject = userDatabase.CurrentProject();

                    UpdateProgressBar(500);
                    var isPublic = ValvaRiaCommon.Application.PresetProjectIsPublic();

                    NewProjectDir = TORLATIXCommon.Application.Environment.SystemDatabase.SetProjectDir(cProject, isPublic, true, targetServer, createdProjectOriginId, Translation.Txt(CLASS_NAME, "TxtCreateDatabase", "Create database"));

                    UpdateProgressBar(600);
                    ShowProgress(this, Translation.Txt(CLASS_NAME, "txtSetUpMeta", "Setting-up meta directory...")); // SET META DIR
                    // The meta path joins the data source and the database name with a backslash;
                    // for SQLite this is the DB folder plus the .db3 file name.
                    var metaPath = metaInfo.DataSource + "\\" + metaInfo.DatabaseName;
                    TORLATIXCommon.Application.Environment.SystemDatabase.SetMetaDir(metaPath, true, true, metaInfo, createdMetaProjectOriginId, Translation.Txt(CLASS_NAME, "MsgCreateUpdataDatabase", "Create/update database"));

                    UpdateProgressBar (700);
                    ShowProgress (this, Translation.Txt (CLASS_NAME, "txtSetUpTemplates", "Setting-up project templates...")); // LOAD PROJECT TEMPLATE

                    UserDatabase.LoadTemplate(targetServer);

                    UpdateProgressBar (800);
                    ProgressMaximum();

                    // The success text is set before the VX file is written and the standard is
                    // applied; if either throws, the catch runs and the text is replaced by the
                    // error finish below.
                    m_finishText = Translation.Txt (CLASS_NAME, "txtFinishSuccess", "Project successfully created!");
                    LinkFilePath = null;
                    m_projectLogFile = null;
                    SetSuccessfulMessage();

                    WCProject.CreateProjectVxFile (userDatabase, newProjectSettingsControl.AutoNamingControl.Model);
                    MonitoringConnector.UseStandard(_model.Standard);
                    return 1;
                }
                catch(Exception exc)
                {
                    // The error is logged and shown together with its inner message, and execution
                    // then continues to the error finish after the finally block.
                    _logger.Exception(exc, "Error during project creation");

                    var text = Translation.Txt(CLASS_NAME, "ErrorOnProjectCreation", "During project creation, the following error has occured: ");
                    text += exc.Message;
                    if (exc.InnerException != null)
                        text += $", Inner: {exc.InnerException.Message}";
                    VXMessageBox.Show(this, text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Disposes the user database on every path once it has been opened, whether
                    // creation succeeded or failed.
                    userDatabase?.Dispose();
                }
            }

            // The shared failure exit for a failed database check or a caught exception.
            m_finishText = Translation.Txt (CLASS_NAME, "txtFinishErrors", "Project not created!");  // PROJECT NOT CREATED
            LinkFilePath = null;
            m_projectLogFile = null;
            SetErrorsMessage();
            return 0;
        }

        private ProjectInitializeRequest CreateProjectInitializeRequest(ConnectionInfo userInfo, ConnectionInfo metaInfo, ConnectionInfo globalMetaInfo, CatalogTemplateModelGuids catalogCatalogIds)
        {
            // Converts each connection to its API form and copies the standard, the names, the
            // projection system and the six catalog and template GUIDs from the model. The EPSG
            // number is sent as a string, and the logo source is the Common\Logo folder under the
            // data root.
            return new ProjectInitializeRequest()
            {
                DbConnectionInfo = userInfo.ToApiConnectionInfo(),
                MetaDbConnectionInfo = metaInfo.ToApiConnectionInfo(),
                GlobalMetaDbConnectionInfo = globalMetaInfo.ToApiConnectionInfo(),
                Standard = new InspectionStandard()
                {
                    Name = _model.Standard,
                    Country = _model.Country,
                    Language = _model.Language,
                    SectionCatalogId = catalogCatalogIds.SectionCatalogGuid,
                    SectionTemplateId = catalogCatalogIds.SectionTemplateGuid,
                    LateralCatalogId = catalogCatalogIds.LateralCatalogGuid,
                    LateralTemplateId = catalogCatalogIds.LateralTemplateGuid,
                    NodeCatalogId = catalogCatalogIds.NodeCatalogGuid,
                    NodeTemplateId = catalogCatalogIds.NodeTemplateGuid,
                },
                ProjectName = _model.ProjectName,
                ProjectPath = _model.ProjectPath,
                ProjectionSystemWkt = _model.CoordinateSystem.WktString,
                ProjectionSystemEpsg = _model.CoordinateSystem.EpsgNumber.ToString(),
                OwnerUserName = TORLATIXCommon.Application.CurrentUser.UserName,
                LogoSourcePath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\Logo")
            };
        }
        #endregion
        #region Private methods
        public Job CreateDefaultJob(UserDatabase userDatabase, CatalogTemplateModelGuids catalogCatalogIds)
        {
            // Creates the job in memory; the caller inserts and commits it.
            Job cJob = userDatabase.NewJob (string.Empty, "TVI", false);

            // Conversion is initialized before the merged template is requested.
            TemplateConversionEx.InitConversionOnUpgrade();

            // The section template GUID must have a value, because Value on an empty nullable
            // throws, and that exception would end up in NewProject's catch.
            var templage = TemplateConverter.GetMergedWcTemplate(userDatabase.Connector.Connector.Connection, catalogCatalogIds.SectionTemplateGuid.Value);
            if (templage != null)
            {
                // Applies only the template defaults in the JOB scope whose view is "detail_job".
                // A null at any level of the chain yields an empty sequence, so no defaults are
                // applied.
                foreach (var item in templage.DefaultValues?.Scopes?.FirstOrDefault(scope => scope.ObjectName == nameof(JOB))?.Items?.Where(item => item.View == "detail_job") ?? Enumerable.Empty<TemplateDefaultValueItem>())
                {
                    DefaultValueSetter.TrySetValue(cJob.Data, item, templage, null, _logger, typeof(JOB));
                }
            }
            // These fixed values are set after the template defaults, so they override any default
            // given for the same fields.
            cJob.Data.JOB_Key = "01";
            cJob.Data.JOB_Date = DateTime.Today;
            cJob.Data.JOB_IsDefault = true;
            cJob.Data.JOB_DefInspName = Translation.Txt (CLASS_NAME, "txtInspection1", "Inspection.1");
            cJob.Data.JOB_DefSectionCat_REF = catalogCatalogIds.SectionCatalogGuid;
            cJob.Data.JOB_DefSectionTpl_REF = catalogCatalogIds.SectionTemplateGuid;
            cJob.Data.JOB_DefLateralCat_REF = catalogCatalogIds.LateralCatalogGuid;
            cJob.Data.JOB_DefLateralTpl_REF = catalogCatalogIds.LateralTemplateGuid;
            cJob.Data.JOB_DefNodeCat_REF = catalogCatalogIds.NodeCatalogGuid;
            cJob.Data.JOB_DefNodeTpl_REF = catalogCatalogIds.NodeTemplateGuid;

            return cJob;
        }
        #endregion
        #region Private methods

        private void UpdateProjectData (UserDatabase userDatabase)
        {
            WrcAndDmsFeatures.SetDefaultProjectCoordinateSystem(_model.TemplateModel.SectionTemplate, NewProjectSettingsControl.DmsTypes, userDatabase.Entity.PROJECT.First(), true);
        }

        /// <summary>
        /// Get the connection info of the targeted database.
        /// </summary>
        /// <returns>Instance or null.</returns>
        private ConnectionInfo GetTargetConnection()
        {
            ConnectionInfo result = null;

            // For SQLite only a database name is required; the project path is used as the server
            // or path and no credentials are set.
            if (_model.DatabaseType == DatabaseType.SQLite)
            {
                if (string.IsNullOrEmpty (_model.DatabaseName) == false)
                {
                    result = new ConnectionInfo (DatabaseType.SQLite)
                    {
                        ServerOrPath = _model.ProjectPath,
                        DatabaseName = null,
                        Authentication = AuthenticationType.SqlServer,
                        UserName = null,
                        Password = null
                    };
                }
            }
            else if (_model.DatabaseType == DatabaseType.MsSqlServer)
            {
                // MS SQL Server requires both a server name and a database name; any other
                // database type leaves the result null.
                if (string.IsNullOrEmpty (_model.ServerName) == false && string.IsNullOrEmpty (_model.DatabaseName) == false)
                {
                    result = new ConnectionInfo (_model.DatabaseType);

                    if (string.IsNullOrEmpty (_model.ServiceNameOrSid) == false)
                    {
                        // A non-empty instance name is appended after a backslash. For example,
                        // server "SRV" with instance "SQLEXPRESS" gives "SRV\SQLEXPRESS".
                        result.ServerOrPath = _model.ServerName.Trim() + "\\" + _model.ServiceNameOrSid.Trim();
                    }
                    else
                    {
                        result.ServerOrPath = _model.ServerName.Trim();
                    }
                    // The database name is left empty here and filled in later by NewProject.
                    result.DatabaseName = null;

                    result.Authentication = _model.Authentication;
                    result.UserName = _model.ServerUserName;
                    result.Password = _model.UserPassword;
                }
            }
            return result;
        }

        /// <summary>
        /// Check whether the given database exists or not.
        /// </summary>
        /// <param name="serverInfo">Information about the target server.</param>
        /// <param name="databaseName">Database to check.</param>
        /// <param name="message">True to show error or confirm message.</param>
        /// <returns>True when not exist and/or otherwise false.</returns>
        private bool CheckDatabase (ConnectionInfo serverInfo, string databaseName, bool message)
        {
            ShowProgress (this, Translation.Txt(CLASS_NAME, "txtCheckServer", "Checking server for existing project..."));

            // Invalid connection details count as "cannot create" and return false, with a warning
            // only when message is true.
            if (ConnectionInfo.IsValid (serverInfo) == false)
            {
                if (message)
                {
                    VXMessageBox.Show(this, Translation.Msg (CLASS_NAME, "MsgIllegalConnInfo", "Illegal server connection parameters!"),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            // The check runs on a copy with no database name, which leaves serverInfo unchanged
            // for the caller.
            ConnectionInfo dbParams = new ConnectionInfo (serverInfo);

            dbParams.DatabaseName = null;

            DataConnectorUI client = new DataConnectorUI (dbParams);
            // An existing database returns false unless the user agrees to drop it and the drop
            // succeeds. With message false, an existing database always returns false without
            // prompting.
            if (client.Exists (databaseName))
            {
                if (message)
                {
                    if (serverInfo.DatabaseType == DatabaseType.Oracle)
                    {
                        // An existing Oracle database is only reported and never dropped, so the
                        // method returns false.
                        TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgCannotDropOracle", "The database [{0}] exists already! Cannot drop ORACLE database?", databaseName),
                            Text, MessageBoxButtons.OK);
                    }
                    else
                    {
                        if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgDbExistsAlready", "The database [{0}] exists already! Do you want to drop the database?", databaseName),
                            Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The file location is read before the drop, while the database still
                            // exists, so the leftover files can be found afterwards.
                            string localPath = client.FileLocation (databaseName, out Exception error);
                            if (DataConnector.DropDatabase(dbParams.DatabaseType, dbParams.DataSource, databaseName, dbParams.UserName, dbParams.Password, ref error))
                            {
                                if (string.IsNullOrEmpty (localPath) == false)
                                {
                                    string directory = Path.GetDirectoryName (localPath);
                                    string @base = Path.GetFileNameWithoutExtension(localPath);

                                    // After a successful drop, the .mdf file and the _log.ldf file
                                    // that share the base name are deleted from the same folder.
                                    CoreLib.DeleteFile(Path.Combine (directory, @base) + ".mdf");
                                    CoreLib.DeleteFile(Path.Combine (directory, @base) + "_log.ldf");
                                }
                                return true;
                            }
                            else
                            {
                                // The drop error is shown, and the method then returns false
                                // below.
                                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgCannotDropDb", "Cannot drop the database! [$ERR: {0}]", error.Message),
                                    Text, MessageBoxButtons.OK);
                            }
                        }
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Show process indicator or the message.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="text">Message to be shown.</param>
        /// <param name="foreColor">Color for text.</param>
        /// <param name="style">Style for text.</param>
        /// <param name="option">Mode of indicator.</param>
        private void ShowProgress (object sender, string text, Color? foreColor = null, FontStyle style = FontStyle.Regular, int option = 0)
        {
            // Option 2 treats the text as a count, adds it to the running total and sets the bar
            // to total divided by _cntDivider. For example, texts "50" and then "30" move the bar
            // to 80. Calls that leave option at its default only update the status label.
            if (option == 2)    // PRSRT_COUNTPERCENT
            {
                _cntRecords += CoreLib.ToInt (text, 0);
                UpdateProgressBar (sender, (int)(_cntRecords / _cntDivider));
            }
            else
            {
                UpdateStatusLabel (text);
            }
        }

        #endregion

        protected override void btnFinish_Click (object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            // A second call returns at once, so the handler is not removed twice and the children
            // are not disposed twice.
            if (_isDisposed)
                return;

            _isDisposed = true;

            if (disposing)
            {
                // Removes the handler added in OnFirstActivation, so the model no longer holds a
                // reference to this form.
                _model.PropertyChanged -= UpdateNextButtonHandler;
                newProjectSettingsControl.Dispose();
                targetDatabaseSettings.Dispose();

                // The designer container is disposed last, after the two child controls.
                components?.Dispose();
            }

            base.Dispose (disposing);
        }
        #endregion

    }
}
