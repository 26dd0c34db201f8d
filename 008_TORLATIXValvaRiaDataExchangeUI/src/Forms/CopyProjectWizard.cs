/*
 * Runs a dialog that copies the open project into a new project folder through the "COPY_PROJECT"
 * data exchange handler. The constructor loads the source connection into the combo box, fills in
 * a default target path and name, and sets the checkbox states; the Load event then sets the
 * filter checkboxes from the filters active in the project views. The radio buttons and filter
 * checkboxes keep _limitExportedData and _filterToApply current, and RunWorkflow reads both when
 * it builds the copy config. The OK button validates the input, runs the copy on a background task
 * that writes to a per-run log file, and hands the result to FinalizeWorkflow on the UI thread.
 * m_currentState controls which buttons work and blocks closing while a copy runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>
    /// Derives from DialogBase, which supplies cmdOk, cmdCancel, panelContent, panelBottom,
    /// errorProvider, Title and HideFunctionButtons; none of these are declared in this class.
    /// </summary>
    public class CopyProjectWizard : DialogBase
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt call in this class, together with a per-text
        /// key and the text used as the default.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Forms.CopyProjectWizard";
        /// <summary>
        /// Id of the project record to copy; FillProjectsList uses it only to select matching
        /// PROJDIR rows.
        /// </summary>
        private readonly Guid _exportProjectId;
        /// <summary>
        /// Shared by the UI thread and the background task: RunWorkflow opens it, the handler
        /// writes through a DataExchangeLogger wrapper, and FinalizeWorkflow closes it before
        /// reading the file back.
        /// </summary>
        private readonly ErrorLogger _processLogger = new ErrorLogger();
        /// <summary>
        /// Written only by the export radio button handlers and copied into the config when
        /// RunWorkflow starts.
        /// </summary>
        private LimitExportedData _limitExportedData;
        /// <summary>
        /// Bit flags combined by the three filter checkbox handlers; it starts with no flags and is
        /// passed to PrepareExportQueries at run time.
        /// </summary>
        private FilterToApply _filterToApply;
        /// <summary>
        /// Full path of the current run's log file, set in RunWorkflow and read again in
        /// FinalizeWorkflow to show warnings and errors.
        /// </summary>
        private string _projectLogFile;
        /// <summary>
        /// Starts as Inactive because that is the enum's zero value; change it only through
        /// ChangeCopyProjectState, which keeps the buttons in step with it.
        /// </summary>
        private CopyProjectState m_currentState;
        public string ActiveView { get; set; }

        private System.ComponentModel.IContainer components;
        private ComboBox cmbProjectDatabase;
        private TextBox tbNewProjectPath;
        private ProgressBar progressBar;
        private Label lblStatus;
        private Panel panUseFilter;
        private Panel panExportSettings;
        private RadioButton rbtnExportOnlyNodes;
        private Label lblLimitExportedDataTo;
        private RadioButton rbtnExportOnlySections;
        private RadioButton rbtnExportOnlyLaterals;
        private RadioButton rbtnExportAllByFilter;
        private Label lblSelectedProject;
        private Label lblNewProjectPath;
        private CheckBox chbCopyInspectionData;
        private CheckBox chbCopyMediaFiles;
        private CheckBox chbAttachToProjectList;
        private CheckBox chbIncludeAllDocuments;
        private CheckBox chbCreateLocalCopy;
        protected Button btnOpenFileSaveDialog;
        private FlowLayoutPanel flwPnlSettings;
        private Label lblNewProjectName;
        private TextBox tbNewProjectName;
        private Panel pnlBaseSettings;
        private TextBox tbActionLog;
        private Button btnOpenProjectFolder;
        private CheckBox cbUseSectionFilter;
        private CheckBox cbUseLateralFilter;
        private CheckBox cbUseNodeFilter;

        #region TranslationText

        /// <summary>
        /// Field initializers run before the constructor body, so each message below is looked up
        /// once per dialog instance and keeps that text for the life of the dialog.
        /// </summary>
        private readonly string msgExportLimitationChanges = Translation.Txt(CLASS_NAME,
            "msg_ExportLimitationChanges",
            "Export limitation has been changed to 'Export All'");

        private readonly string msgPleaseEnterProjectName = Translation.Txt(CLASS_NAME,
            "msgPleaseEnterProjectName",
            "Please enter new project name");

        /// <summary>
        /// IsDataValid shows this only when the selected connection is Oracle and the name is
        /// longer than 25 characters.
        /// </summary>
        private readonly string msgOracleDatabaseNameLengthExceeded = Translation.Txt(CLASS_NAME,
            "msgOracleDatabaseNameLengthExceeded",
            "Project name is to long. It should contain up to 25 characters");

        /// <summary>
        /// IsDataValid shows this only for Oracle connections, and only when the first character of
        /// the name is a digit.
        /// </summary>
        private readonly string msgOracleDatabaseNameCantStartFromNumber = Translation.Txt(CLASS_NAME,
            "msgOracleDatabaseNameCantStartFromNumber",
            "Project name cannot begin with digit");

        private readonly string msgPleaseSpecifyProjectPath = Translation.Txt(CLASS_NAME,
            "msgPleaseSpecifyProjectPath",
            "Please specify new project path");

        private readonly string msgProjectFolderDoesntExist = Translation.Txt(CLASS_NAME,
            "msgProjectFolderDoesntExist",
            "Project folder doesn't exist. Folder for specified path will be created.");

        private readonly string msgPleaseDefineAbsolutPathToProject = Translation.Txt(CLASS_NAME,
            "msgPleaseDefineAbsolutPathToProject",
            "Please define absolute path to project.");

        private readonly string msgCantCreateProjectFolder = Translation.Txt(CLASS_NAME,
            "msgCantCreateProjectFolder",
            "Failed to create folder for project. Please check if path is valid.");

        private readonly string msgSpecifiedProjectFolderIsNotEmpty = Translation.Txt(CLASS_NAME,
            "msgSpecifiedProjectFolderIsNotEmptySelectDifferent",
            "Specified project folder is not empty. Please select different project name.");

        /// <summary>
        /// DefaultNewProjectName puts this before the source key; with the default text, a key
        /// "Main" gives "Copy_Main".
        /// </summary>
        private readonly string newProjectPrefix = Translation.Txt(CLASS_NAME,
            "newProjectPrefix",
            "Copy_");

        private readonly string msgCopyProjectFailed = Translation.Txt(CLASS_NAME,
            "msgCopyProjectFailed",
            "Copy project failed. See error log for details.");

        private readonly string msgCopyProjectSucceed = Translation.Txt(CLASS_NAME,
            "msgCopyProjectSucceed",
            "Project successfully copied.");

        /// <summary>
        /// Shown by the FormClosing handler when the user tries to close the dialog while the state
        /// is Execute.
        /// </summary>
        private readonly string msgCopyProjectInProgress = Translation.Txt(CLASS_NAME,
            "msgCopyProjectInProgress",
            "Please wait for completing copy process");
        #endregion
        /// <summary>
        /// The order matters: InitializeComponent must create the controls before they are used,
        /// and FillProjectsList must run before DefaultNewProjectName and SetLocalCopyCheckbox,
        /// because both read cmbProjectDatabase.SelectedItem and do nothing while it is null.
        /// </summary>
        public CopyProjectWizard(Guid projectId)
        {
            _exportProjectId = projectId;
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
            FillProjectsList();
            // The default target is the environment's project root, which the user can change
            // through the browse button.
            tbNewProjectPath.Text = TORLATIXCommon.Application.Environment.ProjectRoot;
            DefaultNewProjectName();
            SetLocalCopyCheckbox();
            UpdateTranslations();
            HideFunctionButtons(true);
        }
        /// <summary>
        /// Filter setup waits until Load, so it reads the filter and multi-select state of the
        /// project views at the moment the dialog appears.
        /// </summary>
        private void CopyProjectWizard_Load(object sender, EventArgs e)
        {
            SetFilterExportPanel();
        }

        /// <summary>
        /// Replaces the designer's underscore placeholder captions with translated text, and clears
        /// lblStatus so nothing shows until a copy finishes.
        /// </summary>
        private void UpdateTranslations()
        {
            lblNewProjectPath.Text = Translation.Txt(CLASS_NAME, "lblNewProjectName",
                "New project path:");
            lblNewProjectName.Text = Translation.Txt(CLASS_NAME, "lblNewProjectPath",
                "New project name:");
            lblLimitExportedDataTo.Text = Translation.Txt(CLASS_NAME, "lblLimitExportedDataTo",
                "Limit copied data:");
            lblSelectedProject.Text = Translation.Txt(CLASS_NAME, "lblSelectedProject",
                "Project to copy:");
            lblStatus.Text = string.Empty;
            //INSPECTIONS
            chbAttachToProjectList.Text = Translation.Txt(CLASS_NAME, "chbAttachToProjectList",
                "Attach to project list");
            chbCopyInspectionData.Text = Translation.Txt(CLASS_NAME, "chbCopyInspectionData",
                "Copy inspection data");
            chbCopyMediaFiles.Text = Translation.Txt(CLASS_NAME, "chbCopyMediaFiles",
                "Copy media files");
            chbCreateLocalCopy.Text = Translation.Txt(CLASS_NAME, "chbCreateLocalCopy",
                "Create local copy");
            chbIncludeAllDocuments.Text = Translation.Txt(CLASS_NAME, "chbIncludeAllDocuments",
                "Include all documents");
            //EXPORT
            rbtnExportAllByFilter.Text = Translation.Txt(CLASS_NAME, "rbtnExportAllByFilter",
                "Export all");
            rbtnExportOnlyLaterals.Text = Translation.Txt(CLASS_NAME, "rbtnExportOnlyLaterals",
                "Export only laterals");
            rbtnExportOnlyNodes.Text = Translation.Txt(CLASS_NAME, "rbtnExportOnlyNodes",
                "Export only nodes");
            rbtnExportOnlySections.Text = Translation.Txt(CLASS_NAME, "rbtnExportOnlySections",
                "Export only sections");
            cbUseSectionFilter.Text = Translation.Txt(CLASS_NAME, "rbtnUseSectionFilter",
                "Use section filter");
            cbUseLateralFilter.Text = Translation.Txt(CLASS_NAME, "rbtnUseLateralFilter",
                "Use lateral filter");
            cbUseNodeFilter.Text = Translation.Txt(CLASS_NAME, "rbtnUseNodeFilter",
                "Use node filter");
            // Title is the base dialog's caption property.
            Title = Translation.Txt(CLASS_NAME, "titleCopyProject",
                "Copy project");
        }

        /// <summary>
        /// Called only after IsDataValid succeeds. Setting Execute first disables OK and Cancel and
        /// makes FormClosing refuse to close. Both settings panels are then disabled, so nothing
        /// the user sees can change while the captured values are in use. The config is built here
        /// on the UI thread because it reads control values, and the background task must not touch
        /// controls.
        /// </summary>
        private void RunWorkflow()
        {
            ChangeCopyProjectState(CopyProjectState.Execute);
            pnlBaseSettings.Enabled = false;
            flwPnlSettings.Enabled = false;
            // Declared outside the task so the continuation can read it; it stays null if
            // GetImportContext throws, and FinalizeWorkflow reports that as a failure.
            DataExchangeContext exchangeContext = null;
            // The source path comes from WCProject.CurrentProject and the source connection from
            // the combo box. The name and root are trimmed here, and the export queries are built
            // at this moment from the current _filterToApply flags.
            var exchangeConfig = new DataExchangeCopyProjectConfig
            {
                OriginalProjectPath = WCProject.CurrentProject.ProjectPath,
                ProjectName = tbNewProjectName.Text.Trim(),
                ProjectRootCatalog = tbNewProjectPath.Text.Trim(),
                OriginalDatabaseConnection = (DbConnectionProperties)cmbProjectDatabase.SelectedItem,
                CopyMediaFiles = chbCopyMediaFiles.Checked,
                CopyInspectionData = chbCopyInspectionData.Checked,
                LimitExportedData = _limitExportedData,
                ExportQueriesDefinition = ExportQueriesDefinitionProviderBase.Instance.PrepareExportQueries(_filterToApply),
                AttachToProjectList = chbAttachToProjectList.Checked,
                CreateLocalCopy = chbCreateLocalCopy.Checked,
                IncludeAllDocuments = chbIncludeAllDocuments.Checked
            };

            // The log file name has the form
            // <name>_DataExchange_CopyProject_<yyyyMMdd_HHmmss>.log, placed in the
            // Common\Protocols folder under V9DataStructure.RootFolder.
            string logsPath = Path.Combine(V9DataStructure.RootFolder, @"Common\Protocols");
            _projectLogFile = $@"{tbNewProjectName.Text}_{"DataExchange_CopyProject"}_{string.Format("{0:yyyyMMdd_HHmmss}",
                DateTime.Now)}.{"log"}";
            _projectLogFile = Path.Combine(logsPath, _projectLogFile);
            // A file with the same name can only come from a run in the same second; it is deleted
            // so the log holds only this run.
            if (File.Exists(_projectLogFile))
            {
                File.Delete(_projectLogFile);
            }
            // Program info is written only if the writer opened; if it did not, the copy still
            // runs.
            if (_processLogger.OpenWriter(_projectLogFile, true))
            {
                _processLogger.WriteProgramInfo();
            }
            // The handler reports no progress to this bar, so it shows a marquee animation until
            // FinalizeWorkflow switches it back to Continuous.
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 25;
            // The work runs on a thread-pool task to keep the dialog responsive. The continuation
            // is scheduled with FromCurrentSynchronizationContext, which is captured here on the
            // UI thread, so FinalizeWorkflow can update controls.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The context and the handler are both looked up by the same "COPY_PROJECT"
                    // key. The logger is attached after EstimateRequest and before HandleRequest.
                    var handlerFactory = new DataExchangeHandlerFactory();
                    exchangeContext = handlerFactory.GetImportContext("COPY_PROJECT", exchangeConfig);
                    var handler = handlerFactory.GetImportHandler("COPY_PROJECT");
                    handler.EstimateRequest(exchangeContext);
                    exchangeContext.Logger = new DataExchangeLogger(_processLogger);
                    handler.HandleRequest(exchangeContext);
                }
                catch (Exception ex)
                {
                    // Exceptions are caught so the continuation runs normally. If the context was
                    // never created, there is nothing to log to, and the null context alone marks
                    // the failure.
                    if (exchangeContext != null)
                        exchangeContext.LogError(ex.Message);
                }
            }).ContinueWith(x => FinalizeWorkflow(exchangeContext), TaskScheduler.FromCurrentSynchronizationContext());
        }
        /// <summary>
        /// The logger is closed before its file is read back below. The bar is set to 1 of 1 to
        /// show completion, and the Finished state re-enables OK, which now closes the dialog, and
        /// hides Cancel.
        /// </summary>
        private void FinalizeWorkflow(DataExchangeContext exchangeContext)
        {
            _processLogger.Close();
            progressBar.Maximum = 1;
            progressBar.Value = 1;
            progressBar.Style = ProgressBarStyle.Continuous;
            ChangeCopyProjectState(CopyProjectState.Finished);

            if (exchangeContext == null)
            {
                lblStatus.Text = msgCopyProjectFailed;
                return;
            }
            // On warnings or errors, the log text replaces the filter and export panels in
            // tbActionLog. flwPnlSettings is re-enabled because it holds the log box and
            // RunWorkflow disabled it.
            if (exchangeContext.AreWarnings || exchangeContext.AreErrors)
            {
                if (File.Exists(_projectLogFile))
                {
                    tbActionLog.AppendText(File.ReadAllText(_projectLogFile));
                    panUseFilter.Visible = false;
                    panExportSettings.Visible = false;
                    flwPnlSettings.Enabled = true;
                    tbActionLog.Visible = true;
                }
            }
            // On errors the state goes back to Inactive, so OK runs validation and the copy again
            // instead of closing. pnlBaseSettings stays disabled, so a retry uses the same name
            // and path. Warnings alone still count as success.
            if (exchangeContext.AreErrors)
            {
                lblStatus.Text = msgCopyProjectFailed;
                ChangeCopyProjectState(CopyProjectState.Inactive);
                return;
            }
            // After success the state stays Finished, so OK closes the dialog, and the open-folder
            // button appears.
            lblStatus.Text = msgCopyProjectSucceed;
            btnOpenProjectFolder.Visible = true;
        }

        /// <summary>
        /// Reads the system database for PROJDIR rows whose PDIR_PK equals the requested id and
        /// maps each row to a DbConnectionProperties. The designer disables the combo box, so the
        /// user cannot change the selection.
        /// </summary>
        public void FillProjectsList()
        {
            List<DbConnectionProperties> availableConnections =
                (from PROJDIR projectDirectory in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.Where(x => x.PDIR_PK == _exportProjectId).ToList()
                    select
                    new DbConnectionProperties
                    {
                        // ToList runs before the projection, so the mapping, including the
                        // TypeConverter calls, happens in memory and not inside the database
                        // query.
                        WcuserAutentication = TypeConverter.GetAuthenticationType(projectDirectory.PDIR_Authentication.ToString()),
                        WcuserDatabase = projectDirectory.PDIR_Database,
                        WcuserDbType = TypeConverter.SetDbType(projectDirectory.PDIR_DatabaseType),
                        WcuserKey = projectDirectory.PDIR_Key,
                        WcuserPath = "",
                        WcuserServer = projectDirectory.PDIR_ServerOrPath + (String.IsNullOrWhiteSpace(projectDirectory.PDIR_Service) ? String.Empty : ("\\" + projectDirectory.PDIR_Service)),
                        WcuserUsername = projectDirectory.PDIR_User,
                        WcuserPassword = projectDirectory.PDIR_Password,
                        WcuserOptions = projectDirectory.PDIR_DatabaseOption,
                    }).ToList();
            cmbProjectDatabase.DataSource = availableConnections;
            cmbProjectDatabase.DisplayMember = "WcuserKey";
            cmbProjectDatabase.ValueMember = "WcuserDatabase";
            // If no row matched, the list is empty and setting SelectedIndex to 0 throws
            // ArgumentOutOfRangeException, which stops the constructor.
            cmbProjectDatabase.SelectedIndex = 0;
        }
        /// <summary>
        /// Checks run in order and stop at the first failure, after showing its message; false
        /// keeps the dialog open for correction. It may create the target root folder as a side
        /// effect after the user confirms.
        /// </summary>
        private bool IsDataValid()
        {
            if (string.IsNullOrEmpty(tbNewProjectName.Text))
            {
                VXMessageBox.Show(msgPleaseEnterProjectName);
                return false;
            }
            if (((DbConnectionProperties)cmbProjectDatabase.SelectedItem).WcuserDbType == TORLATIX.Data.DatabaseType.Oracle)
            {
                if (Char.IsDigit(tbNewProjectName.Text[0]))
                {
                    VXMessageBox.Show(msgOracleDatabaseNameCantStartFromNumber);
                    return false;
                }
                // For example, "Copy_" followed by a 21-character key gives 26 characters, which
                // is rejected here.
                if (tbNewProjectName.Text.Length > 25)
                {
                    VXMessageBox.Show(msgOracleDatabaseNameLengthExceeded);
                    return false;
                }
            }
            if (string.IsNullOrEmpty(tbNewProjectPath.Text))
            {
                VXMessageBox.Show(msgPleaseSpecifyProjectPath);
                return false;
            }
            var newFolder = new DirectoryInfo(tbNewProjectPath.Text);
            if (!newFolder.Exists)
            {
                // DirectoryInfo resolves a relative path against the process's current directory.
                // When that directory is the application folder, a relative entry such as
                // "Projects" starts with BaseDirectory and is rejected.
                if (newFolder.FullName.StartsWith(AppDomain.CurrentDomain.BaseDirectory))
                {
                    VXMessageBox.Show(msgPleaseDefineAbsolutPathToProject);
                    return false;
                }
                // The root folder is created only if the user confirms with OK. Any exception from
                // Create is turned into a message.
                if (VXMessageBox.Show(msgProjectFolderDoesntExist, string.Empty,
                        MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return false;
                }
                try
                {
                    newFolder.Create();
                }
                catch (Exception)
                {
                    VXMessageBox.Show(msgCantCreateProjectFolder);
                    return false;
                }
            }
            else if (newFolder.EnumerateDirectories().Any(x => x.Name == tbNewProjectName.Text))
            {
                // Reached when the root exists and already has a subfolder with exactly the new
                // project name. The == comparison is ordinal and case-sensitive.
                VXMessageBox.Show(msgSpecifiedProjectFolderIsNotEmpty);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses a null-checked cast, so with no selected connection the name box keeps its current
        /// text.
        /// </summary>
        private void DefaultNewProjectName()
        {
            var selectedDatabase = cmbProjectDatabase.SelectedItem as DbConnectionProperties;
            if (selectedDatabase != null)
            {
                tbNewProjectName.Text = newProjectPrefix + selectedDatabase.WcuserKey;
            }
        }
        /// <summary>
        /// Only Enabled changes: the box is disabled for the two SQLite types and enabled for all
        /// others. Checked keeps its designer value of true, and RunWorkflow reads Checked whether
        /// or not the box is enabled.
        /// </summary>
        private void SetLocalCopyCheckbox()
        {
            var selectedDatabase = cmbProjectDatabase.SelectedItem as DbConnectionProperties;
            if (selectedDatabase != null)
            {
                chbCreateLocalCopy.Enabled = selectedDatabase.WcuserDbType != TORLATIX.Data.DatabaseType.SQLite && selectedDatabase.WcuserDbType != TORLATIX.Data.DatabaseType.SqliteEf6;
            }
        }

        /// <summary>
        /// For each of the three kinds, an active global filter makes the box enabled and checked.
        /// Otherwise the box follows whether that view's form exists and has multi-select active; a
        /// missing form counts as false. Setting Checked raises CheckedChanged only when the value
        /// changes, which keeps _filterToApply matching the boxes. The panel is shown only if at
        /// least one box is checked.
        /// </summary>
        private void SetFilterExportPanel()
        {
            var filter = VxFilterProvider.VxFilter;
            cbUseSectionFilter.Enabled = !filter.IsSectionFilterActive ? WCProject.CurrentProject.SectionForm?.IsMultiSelectActive() ?? false : true;
            cbUseSectionFilter.Checked = !filter.IsSectionFilterActive ? WCProject.CurrentProject.SectionForm?.IsMultiSelectActive() ?? false : true;

            cbUseLateralFilter.Enabled = !filter.IsLateralFilterActive ? WCProject.CurrentProject.LSForm?.IsMultiSelectActive() ?? false : true;
            cbUseLateralFilter.Checked = !filter.IsLateralFilterActive ? WCProject.CurrentProject.LSForm?.IsMultiSelectActive() ?? false : true;

            cbUseNodeFilter.Enabled = !filter.IsNodeFilterActive ? WCProject.CurrentProject.NodeForm?.IsMultiSelectActive() ?? false : true;
            cbUseNodeFilter.Checked = !filter.IsNodeFilterActive ? WCProject.CurrentProject.NodeForm?.IsMultiSelectActive() ?? false : true;

            if (cbUseSectionFilter.Checked || cbUseLateralFilter.Checked || cbUseNodeFilter.Checked)
            {
                panUseFilter.Visible = true;
            }
        }

        #region Export options actions
        /// <summary>
        /// Each radio handler also fires when its button becomes unchecked; the guard lets only the
        /// newly checked button write _limitExportedData.
        /// </summary>
        private void rbtnExportOnlySections_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnExportOnlySections.Checked)
                return;

            _limitExportedData = LimitExportedData.OnlySections;
        }
        private void rbtnExportOnlyLaterals_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnExportOnlyLaterals.Checked)
                return;

            _limitExportedData = LimitExportedData.OnlyLateral;
        }

        private void rbtnExportOnlyNodes_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnExportOnlyNodes.Checked)
                return;

            _limitExportedData = LimitExportedData.OnlyNode;
        }

        /// <summary>
        /// _limitExportedData starts at the enum default; ExportAll (every kind, as the filter gives it) is only set when this event
        /// fires, and the designer sets this button as checked.
        /// </summary>
        private void rbtnExportAllByFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnExportAllByFilter.Checked)
                return;

            _limitExportedData = LimitExportedData.ExportAll;
        }

        /// <summary>
        /// Each filter handler sets or clears its own bit. For example, checking section and node
        /// gives Section|Node, and unchecking section then leaves Node.
        /// </summary>
        private void cbUseSectionFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUseSectionFilter.Checked)
            {
                _filterToApply |= FilterToApply.Section;
            }
            else
            {
                _filterToApply &= ~FilterToApply.Section;
            }
        }
        private void cbUseLateralFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUseLateralFilter.Checked)
            {
                _filterToApply |= FilterToApply.Lateral;
            }
            else
            {
                _filterToApply &= ~FilterToApply.Lateral;
            }
        }

        private void cbUseNodeFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUseNodeFilter.Checked)
            {
                _filterToApply |= FilterToApply.Node;
            }
            else
            {
                _filterToApply &= ~FilterToApply.Node;
            }
        }
        #endregion

        /// <summary>
        /// The folder dialog opens at the current path text; any result other than OK leaves the
        /// text unchanged. The using block disposes the dialog.
        /// </summary>
        private void btnOpenDataFileAndValidate_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDialog = new FolderBrowserDialog { SelectedPath = tbNewProjectPath.Text };
            using (var ofDialog = fbDialog)
            {
                var result = ofDialog.ShowDialog();
                if (result != DialogResult.OK) return;
                var filePath = ofDialog.SelectedPath;
                tbNewProjectPath.Text = filePath;
            }
        }

        /// <summary>
        /// Media copying can be chosen only when inspection data is copied. Disabling the box does
        /// not clear Checked, which RunWorkflow still reads.
        /// </summary>
        private void chbCopyInspectionData_CheckedChanged(object sender, EventArgs e)
        {
            chbCopyMediaFiles.Enabled = chbCopyInspectionData.Checked;
        }

        private void btnOpenProjectFolder_Click(object sender, EventArgs e)
        {
            // Opens root\ndorvolio in the shell, the folder the copy was written to, then closes the
            // dialog.
            Process.Start(Path.Combine(tbNewProjectPath.Text, tbNewProjectName.Text));
            // The button is visible only after a successful copy, when the state is Finished, so
            // FormClosing lets this Close through.
            Close();
        }
        /// <summary>
        /// Cancels every close request while a copy runs, including the window's close box and
        /// Close calls.
        /// </summary>
        private void CopyProjectWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_currentState == CopyProjectState.Execute)
            {
                e.Cancel = true;
                VXMessageBox.Show(msgCopyProjectInProgress);
            }
        }

        #region Public properties

        /// <summary>
        /// Lets the caller preset or read the checkbox values; setting CheckCopyInspectionData
        /// raises CheckedChanged, which also enables or disables the media box.
        /// </summary>
        public bool CheckCopyInspectionData { get => chbCopyInspectionData.Checked; set => chbCopyInspectionData.Checked = value; }

        public bool CheckCopyMedia { get => chbCopyMediaFiles.Checked; set => chbCopyMediaFiles.Checked = value; }

        public bool CheckAddToProjectList { get => chbAttachToProjectList.Checked; set => chbAttachToProjectList.Checked = value; }

        public bool CheckIncludeAllDocuments { get => chbIncludeAllDocuments.Checked; set => chbIncludeAllDocuments.Checked = value; }

        public bool CheckCreateLocalCopy { get => chbCreateLocalCopy.Checked; set => chbCreateLocalCopy.Checked = value; }
        #endregion
        /// <summary>
        /// OK has two roles: before Finished it validates and starts the copy, and after a
        /// successful run it closes the dialog. Failed validation resets the state to Inactive,
        /// showing and enabling both buttons.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (m_currentState != CopyProjectState.Finished)
            {
                if (IsDataValid())
                {
                    RunWorkflow();
                }
                else
                {
                    ChangeCopyProjectState(CopyProjectState.Inactive);
                }
            }
            else
            {
                Close();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Inactive shows and enables both buttons. Execute disables both without hiding them.
        /// Finished enables OK and hides Cancel, leaving OK as the only way out. Any other value
        /// throws.
        /// </summary>
        private void ChangeCopyProjectState(CopyProjectState state)
        {
            m_currentState = state;
            switch (state)
            {
                case CopyProjectState.Inactive:
                    cmdOk.Enabled = true;
                    cmdOk.Visible = true;
                    cmdCancel.Enabled = true;
                    cmdCancel.Visible = true;
                    break;
                case CopyProjectState.Execute:
                    cmdOk.Enabled = false;
                    cmdCancel.Enabled = false;
                    break;
                case CopyProjectState.Finished:
                    cmdOk.Enabled = true;
                    cmdCancel.Visible = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("state", state, null);
            }
        }

        /// <summary>
        /// Runs after the name box loses focus and passes validation. The text is replaced by
        /// V9FileStructure.GetValidFileName's result, trimmed, because the name becomes part of the
        /// target folder path and the log file name.
        /// </summary>
        private void tbNewProjectName_TextValidated(object sender, EventArgs e)
        {
            (sender as TextBox).Text = V9FileStructure.GetValidFileName((sender as TextBox).Text).Trim();
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base dialog cleans
        /// up.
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
        /// Designer layout. Besides placing controls, it wires every event handler above and sets
        /// the starting states the logic relies on: the combo box is disabled, the media box is
        /// disabled, local copy is checked, Export all is checked, and the filter panel, the log
        /// box and the open-folder button are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyProjectWizard));
            this.cmbProjectDatabase = new System.Windows.Forms.ComboBox();
            this.tbNewProjectPath = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.panUseFilter = new System.Windows.Forms.Panel();
            this.cbUseSectionFilter = new System.Windows.Forms.CheckBox();
            this.cbUseLateralFilter = new System.Windows.Forms.CheckBox();
            this.cbUseNodeFilter = new System.Windows.Forms.CheckBox();
            this.panExportSettings = new System.Windows.Forms.Panel();
            this.rbtnExportOnlyNodes = new System.Windows.Forms.RadioButton();
            this.lblLimitExportedDataTo = new System.Windows.Forms.Label();
            this.rbtnExportOnlySections = new System.Windows.Forms.RadioButton();
            this.rbtnExportOnlyLaterals = new System.Windows.Forms.RadioButton();
            this.rbtnExportAllByFilter = new System.Windows.Forms.RadioButton();
            this.lblSelectedProject = new System.Windows.Forms.Label();
            this.lblNewProjectPath = new System.Windows.Forms.Label();
            this.chbCopyInspectionData = new System.Windows.Forms.CheckBox();
            this.chbCopyMediaFiles = new System.Windows.Forms.CheckBox();
            this.chbCreateLocalCopy = new System.Windows.Forms.CheckBox();
            this.chbAttachToProjectList = new System.Windows.Forms.CheckBox();
            this.chbIncludeAllDocuments = new System.Windows.Forms.CheckBox();
            this.btnOpenFileSaveDialog = new System.Windows.Forms.Button();
            this.flwPnlSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.tbActionLog = new System.Windows.Forms.TextBox();
            this.lblNewProjectName = new System.Windows.Forms.Label();
            this.tbNewProjectName = new System.Windows.Forms.TextBox();
            this.pnlBaseSettings = new System.Windows.Forms.Panel();
            this.btnOpenProjectFolder = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panUseFilter.SuspendLayout();
            this.panExportSettings.SuspendLayout();
            this.flwPnlSettings.SuspendLayout();
            this.pnlBaseSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(592, 4);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(388, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(490, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 482);
            this.panelBottom.Size = new System.Drawing.Size(696, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.btnOpenProjectFolder);
            this.panelContent.Controls.Add(this.pnlBaseSettings);
            this.panelContent.Controls.Add(this.flwPnlSettings);
            this.panelContent.Controls.Add(this.lblStatus);
            this.panelContent.Controls.Add(this.progressBar);
            this.panelContent.Size = new System.Drawing.Size(696, 482);
            // 
            // cmbProjectDatabase
            // 
            this.cmbProjectDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProjectDatabase.Enabled = false;
            this.cmbProjectDatabase.FormattingEnabled = true;
            this.cmbProjectDatabase.Location = new System.Drawing.Point(5, 29);
            this.cmbProjectDatabase.Name = "cmbProjectDatabase";
            this.cmbProjectDatabase.Size = new System.Drawing.Size(349, 21);
            this.cmbProjectDatabase.TabIndex = 23;
            // 
            // tbNewProjectPath
            // 
            this.tbNewProjectPath.Location = new System.Drawing.Point(5, 73);
            this.tbNewProjectPath.Name = "tbNewProjectPath";
            this.tbNewProjectPath.Size = new System.Drawing.Size(348, 20);
            this.tbNewProjectPath.TabIndex = 24;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 414);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(679, 23);
            this.progressBar.TabIndex = 26;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(28, 391);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(72, 13);
            this.lblStatus.TabIndex = 27;
            this.lblStatus.Text = "_Label Status";
            // 
            // panUseFilter
            // 
            this.panUseFilter.Controls.Add(this.cbUseSectionFilter);
            this.panUseFilter.Controls.Add(this.cbUseLateralFilter);
            this.panUseFilter.Controls.Add(this.cbUseNodeFilter);
            this.panUseFilter.Location = new System.Drawing.Point(3, 3);
            this.panUseFilter.Name = "panUseFilter";
            this.panUseFilter.Size = new System.Drawing.Size(304, 99);
            this.panUseFilter.TabIndex = 31;
            this.panUseFilter.Visible = false;
            // 
            // cbUseSectionFilter
            // 
            this.cbUseSectionFilter.AutoSize = true;
            this.cbUseSectionFilter.Location = new System.Drawing.Point(14, 26);
            this.cbUseSectionFilter.Name = "cbUseSectionFilter";
            this.cbUseSectionFilter.Size = new System.Drawing.Size(110, 17);
            this.cbUseSectionFilter.TabIndex = 8;
            this.cbUseSectionFilter.Text = "_Use section filter";
            this.cbUseSectionFilter.UseVisualStyleBackColor = true;
            this.cbUseSectionFilter.CheckedChanged += new System.EventHandler(this.cbUseSectionFilter_CheckedChanged);
            // 
            // cbUseLateralFilter
            // 
            this.cbUseLateralFilter.AutoSize = true;
            this.cbUseLateralFilter.Location = new System.Drawing.Point(14, 50);
            this.cbUseLateralFilter.Name = "cbUseLateralFilter";
            this.cbUseLateralFilter.Size = new System.Drawing.Size(104, 17);
            this.cbUseLateralFilter.TabIndex = 7;
            this.cbUseLateralFilter.Text = "_Use lateral filter";
            this.cbUseLateralFilter.UseVisualStyleBackColor = true;
            this.cbUseLateralFilter.CheckedChanged += new System.EventHandler(this.cbUseLateralFilter_CheckedChanged);
            // 
            // cbUseNodeFilter
            // 
            this.cbUseNodeFilter.AutoSize = true;
            this.cbUseNodeFilter.Location = new System.Drawing.Point(14, 74);
            this.cbUseNodeFilter.Name = "cbUseNodeFilter";
            this.cbUseNodeFilter.Size = new System.Drawing.Size(100, 17);
            this.cbUseNodeFilter.TabIndex = 6;
            this.cbUseNodeFilter.Text = "_Use node filter";
            this.cbUseNodeFilter.UseVisualStyleBackColor = true;
            this.cbUseNodeFilter.CheckedChanged += new System.EventHandler(this.cbUseNodeFilter_CheckedChanged);
            // 
            // panExportSettings
            // 
            this.panExportSettings.Controls.Add(this.rbtnExportOnlyNodes);
            this.panExportSettings.Controls.Add(this.lblLimitExportedDataTo);
            this.panExportSettings.Controls.Add(this.rbtnExportOnlySections);
            this.panExportSettings.Controls.Add(this.rbtnExportOnlyLaterals);
            this.panExportSettings.Controls.Add(this.rbtnExportAllByFilter);
            this.panExportSettings.Location = new System.Drawing.Point(313, 3);
            this.panExportSettings.Name = "panExportSettings";
            this.panExportSettings.Size = new System.Drawing.Size(258, 123);
            this.panExportSettings.TabIndex = 32;
            // 
            // rbtnExportOnlyNodes
            // 
            this.rbtnExportOnlyNodes.AutoSize = true;
            this.rbtnExportOnlyNodes.Location = new System.Drawing.Point(6, 97);
            this.rbtnExportOnlyNodes.Name = "rbtnExportOnlyNodes";
            this.rbtnExportOnlyNodes.Size = new System.Drawing.Size(115, 17);
            this.rbtnExportOnlyNodes.TabIndex = 4;
            this.rbtnExportOnlyNodes.Text = "_Export only nodes";
            this.rbtnExportOnlyNodes.UseVisualStyleBackColor = true;
            this.rbtnExportOnlyNodes.CheckedChanged += new System.EventHandler(this.rbtnExportOnlyNodes_CheckedChanged);
            // 
            // lblLimitExportedDataTo
            // 
            this.lblLimitExportedDataTo.AutoSize = true;
            this.lblLimitExportedDataTo.Location = new System.Drawing.Point(6, 5);
            this.lblLimitExportedDataTo.Name = "lblLimitExportedDataTo";
            this.lblLimitExportedDataTo.Size = new System.Drawing.Size(117, 13);
            this.lblLimitExportedDataTo.TabIndex = 3;
            this.lblLimitExportedDataTo.Text = "_Limit exported data to:";
            // 
            // rbtnExportOnlySections
            // 
            this.rbtnExportOnlySections.AutoSize = true;
            this.rbtnExportOnlySections.Location = new System.Drawing.Point(6, 49);
            this.rbtnExportOnlySections.Name = "rbtnExportOnlySections";
            this.rbtnExportOnlySections.Size = new System.Drawing.Size(125, 17);
            this.rbtnExportOnlySections.TabIndex = 2;
            this.rbtnExportOnlySections.Text = "_Export only sections";
            this.rbtnExportOnlySections.UseVisualStyleBackColor = true;
            this.rbtnExportOnlySections.CheckedChanged += new System.EventHandler(this.rbtnExportOnlySections_CheckedChanged);
            // 
            // rbtnExportOnlyLaterals
            // 
            this.rbtnExportOnlyLaterals.AutoSize = true;
            this.rbtnExportOnlyLaterals.Location = new System.Drawing.Point(6, 73);
            this.rbtnExportOnlyLaterals.Name = "rbtnExportOnlyLaterals";
            this.rbtnExportOnlyLaterals.Size = new System.Drawing.Size(119, 17);
            this.rbtnExportOnlyLaterals.TabIndex = 1;
            this.rbtnExportOnlyLaterals.Text = "_Export only laterals";
            this.rbtnExportOnlyLaterals.UseVisualStyleBackColor = true;
            this.rbtnExportOnlyLaterals.CheckedChanged += new System.EventHandler(this.rbtnExportOnlyLaterals_CheckedChanged);
            // 
            // rbtnExportAllByFilter
            // 
            this.rbtnExportAllByFilter.AutoSize = true;
            this.rbtnExportAllByFilter.Checked = true;
            this.rbtnExportAllByFilter.Location = new System.Drawing.Point(6, 25);
            this.rbtnExportAllByFilter.Name = "rbtnExportAllByFilter";
            this.rbtnExportAllByFilter.Size = new System.Drawing.Size(74, 17);
            this.rbtnExportAllByFilter.TabIndex = 0;
            this.rbtnExportAllByFilter.TabStop = true;
            this.rbtnExportAllByFilter.Text = "_Export all";
            this.rbtnExportAllByFilter.UseVisualStyleBackColor = true;
            this.rbtnExportAllByFilter.CheckedChanged += new System.EventHandler(this.rbtnExportAllByFilter_CheckedChanged);
            // 
            // lblSelectedProject
            // 
            this.lblSelectedProject.AutoSize = true;
            this.lblSelectedProject.Location = new System.Drawing.Point(5, 11);
            this.lblSelectedProject.Name = "lblSelectedProject";
            this.lblSelectedProject.Size = new System.Drawing.Size(90, 13);
            this.lblSelectedProject.TabIndex = 33;
            this.lblSelectedProject.Text = "_Selected project";
            // 
            // lblNewProjectPath
            // 
            this.lblNewProjectPath.AutoSize = true;
            this.lblNewProjectPath.Location = new System.Drawing.Point(5, 55);
            this.lblNewProjectPath.Name = "lblNewProjectPath";
            this.lblNewProjectPath.Size = new System.Drawing.Size(94, 13);
            this.lblNewProjectPath.TabIndex = 34;
            this.lblNewProjectPath.Text = "_New project path";
            // 
            // chbCopyInspectionData
            // 
            this.chbCopyInspectionData.AutoSize = true;
            this.chbCopyInspectionData.Location = new System.Drawing.Point(5, 141);
            this.chbCopyInspectionData.Name = "chbCopyInspectionData";
            this.chbCopyInspectionData.Size = new System.Drawing.Size(112, 17);
            this.chbCopyInspectionData.TabIndex = 35;
            this.chbCopyInspectionData.Text = "_Copy inspections";
            this.chbCopyInspectionData.UseVisualStyleBackColor = true;
            this.chbCopyInspectionData.CheckedChanged += new System.EventHandler(this.chbCopyInspectionData_CheckedChanged);
            // 
            // chbCopyMediaFiles
            // 
            this.chbCopyMediaFiles.AutoSize = true;
            this.chbCopyMediaFiles.Enabled = false;
            this.chbCopyMediaFiles.Location = new System.Drawing.Point(5, 163);
            this.chbCopyMediaFiles.Name = "chbCopyMediaFiles";
            this.chbCopyMediaFiles.Size = new System.Drawing.Size(108, 17);
            this.chbCopyMediaFiles.TabIndex = 36;
            this.chbCopyMediaFiles.Text = "_Copy media files";
            this.chbCopyMediaFiles.UseVisualStyleBackColor = true;
            // 
            // chbCreateLocalCopy
            // 
            this.chbCreateLocalCopy.AutoSize = true;
            this.chbCreateLocalCopy.Checked = true;
            this.chbCreateLocalCopy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCreateLocalCopy.Location = new System.Drawing.Point(5, 185);
            this.chbCreateLocalCopy.Name = "chbCreateLocalCopy";
            this.chbCreateLocalCopy.Size = new System.Drawing.Size(114, 17);
            this.chbCreateLocalCopy.TabIndex = 37;
            this.chbCreateLocalCopy.Text = "_Create local copy";
            this.chbCreateLocalCopy.UseVisualStyleBackColor = true;
            // 
            // chbAttachToProjectList
            // 
            this.chbAttachToProjectList.AutoSize = true;
            this.chbAttachToProjectList.Location = new System.Drawing.Point(5, 208);
            this.chbAttachToProjectList.Name = "chbAttachToProjectList";
            this.chbAttachToProjectList.Size = new System.Drawing.Size(125, 17);
            this.chbAttachToProjectList.TabIndex = 38;
            this.chbAttachToProjectList.Text = "_Attach to project list";
            this.chbAttachToProjectList.UseVisualStyleBackColor = true;
            // 
            // chbIncludeAllDocuments
            // 
            this.chbIncludeAllDocuments.AutoSize = true;
            this.chbIncludeAllDocuments.Location = new System.Drawing.Point(206, 141);
            this.chbIncludeAllDocuments.Name = "chbIncludeAllDocuments";
            this.chbIncludeAllDocuments.Size = new System.Drawing.Size(135, 17);
            this.chbIncludeAllDocuments.TabIndex = 38;
            this.chbIncludeAllDocuments.Text = "_Include all documents";
            this.chbIncludeAllDocuments.UseVisualStyleBackColor = true;
            // 
            // btnOpenFileSaveDialog
            // 
            this.btnOpenFileSaveDialog.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenFileSaveDialog.Image")));
            this.btnOpenFileSaveDialog.Location = new System.Drawing.Point(359, 66);
            this.btnOpenFileSaveDialog.Name = "btnOpenFileSaveDialog";
            this.btnOpenFileSaveDialog.Size = new System.Drawing.Size(37, 32);
            this.btnOpenFileSaveDialog.TabIndex = 39;
            this.btnOpenFileSaveDialog.Text = "...";
            this.btnOpenFileSaveDialog.UseVisualStyleBackColor = true;
            this.btnOpenFileSaveDialog.Click += new System.EventHandler(this.btnOpenDataFileAndValidate_Click);
            // 
            // flwPnlSettings
            // 
            this.flwPnlSettings.Controls.Add(this.panUseFilter);
            this.flwPnlSettings.Controls.Add(this.panExportSettings);
            this.flwPnlSettings.Controls.Add(this.tbActionLog);
            this.flwPnlSettings.Location = new System.Drawing.Point(3, 233);
            this.flwPnlSettings.Name = "flwPnlSettings";
            this.flwPnlSettings.Size = new System.Drawing.Size(634, 171);
            this.flwPnlSettings.TabIndex = 40;
            // 
            // tbActionLog
            // 
            this.tbActionLog.Location = new System.Drawing.Point(3, 132);
            this.tbActionLog.Multiline = true;
            this.tbActionLog.Name = "tbActionLog";
            this.tbActionLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbActionLog.Size = new System.Drawing.Size(621, 145);
            this.tbActionLog.TabIndex = 45;
            this.tbActionLog.Visible = false;
            // 
            // lblNewProjectName
            // 
            this.lblNewProjectName.AutoSize = true;
            this.lblNewProjectName.Location = new System.Drawing.Point(5, 98);
            this.lblNewProjectName.Name = "lblNewProjectName";
            this.lblNewProjectName.Size = new System.Drawing.Size(99, 13);
            this.lblNewProjectName.TabIndex = 42;
            this.lblNewProjectName.Text = "_New project name";
            // 
            // tbNewProjectName
            // 
            this.tbNewProjectName.Location = new System.Drawing.Point(5, 116);
            this.tbNewProjectName.Name = "tbNewProjectName";
            this.tbNewProjectName.Size = new System.Drawing.Size(348, 20);
            this.tbNewProjectName.TabIndex = 41;
            this.tbNewProjectName.Validated += new System.EventHandler(this.tbNewProjectName_TextValidated);
            // 
            // pnlBaseSettings
            // 
            this.pnlBaseSettings.Controls.Add(this.lblSelectedProject);
            this.pnlBaseSettings.Controls.Add(this.cmbProjectDatabase);
            this.pnlBaseSettings.Controls.Add(this.lblNewProjectName);
            this.pnlBaseSettings.Controls.Add(this.btnOpenFileSaveDialog);
            this.pnlBaseSettings.Controls.Add(this.tbNewProjectPath);
            this.pnlBaseSettings.Controls.Add(this.tbNewProjectName);
            this.pnlBaseSettings.Controls.Add(this.lblNewProjectPath);
            this.pnlBaseSettings.Controls.Add(this.chbCopyInspectionData);
            this.pnlBaseSettings.Controls.Add(this.chbCopyMediaFiles);
            this.pnlBaseSettings.Controls.Add(this.chbCreateLocalCopy);
            this.pnlBaseSettings.Controls.Add(this.chbAttachToProjectList);
            this.pnlBaseSettings.Controls.Add(this.chbIncludeAllDocuments);
            this.pnlBaseSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlBaseSettings.Name = "pnlBaseSettings";
            this.pnlBaseSettings.Size = new System.Drawing.Size(581, 230);
            this.pnlBaseSettings.TabIndex = 44;
            // 
            // btnOpenProjectFolder
            // 
            this.btnOpenProjectFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenProjectFolder.Image")));
            this.btnOpenProjectFolder.Location = new System.Drawing.Point(643, 324);
            this.btnOpenProjectFolder.Name = "btnOpenProjectFolder";
            this.btnOpenProjectFolder.Size = new System.Drawing.Size(48, 35);
            this.btnOpenProjectFolder.TabIndex = 45;
            this.btnOpenProjectFolder.UseVisualStyleBackColor = true;
            this.btnOpenProjectFolder.Visible = false;
            this.btnOpenProjectFolder.Click += new System.EventHandler(this.btnOpenProjectFolder_Click);
            // 
            // CopyProjectWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 532);
            this.Name = "CopyProjectWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CopyProjectWizard_FormClosing);
            this.Load += new System.EventHandler(this.CopyProjectWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panUseFilter.ResumeLayout(false);
            this.panUseFilter.PerformLayout();
            this.panExportSettings.ResumeLayout(false);
            this.panExportSettings.PerformLayout();
            this.flwPnlSettings.ResumeLayout(false);
            this.flwPnlSettings.PerformLayout();
            this.pnlBaseSettings.ResumeLayout(false);
            this.pnlBaseSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Inactive is 0, so a new dialog starts in it. Execute blocks closing, and Finished turns
        /// OK into a close button.
        /// </summary>
        private enum CopyProjectState
        {
            Inactive = 0,
            Execute = 1,
            Finished = 2
        }
    }
}
