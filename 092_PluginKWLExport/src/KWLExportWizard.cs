/*
 * A Windows Forms wizard that exports inspection data from the current project to the DWA M-150
 * exchange format, writing one XML file per inspection video. The constructor loads the
 * data-exchange configuration, suggests a default target folder and opens a log file. The main
 * panel collects the target folder and a sections/laterals choice, and the summary panel lists
 * them. Pressing Next on the summary starts a background task. For each matching video, the task
 * sets a shared filter and runs a chain of exchange handlers. A continuation on the UI thread then
 * reports the outcome and closes both loggers, which are shared by every step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Config;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export;
using TORLATIX.ValvaRia.Plugin;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;

namespace PluginKWLExport
{
    public class KWLExportWizard : WizardUI
    {
        private const string CLASS_NAME = "PluginKWLExport.KWLExportWizard";
        /// <summary>
        /// Receives errors, status lines and the final outcome, and is the file shown to the user
        /// as the log link; the process logger gets the handler chain's process output and the end
        /// marker.
        /// </summary>
        private readonly ErrorLogger m_errorLogger = new ErrorLogger();
        private readonly ErrorLogger m_processLogger = new ErrorLogger();
        private const string DATAEXCHANGEDIRECTORY = "Common\\DataExchange";
        /// <summary>
        /// Root folder under which each export run creates its own timestamped subfolder; set from
        /// the default exchange folder or from the folder picker.
        /// </summary>
        private string m_selectedPath;
        private FileName m_fileName;
        private ConfigInfo m_configInfo;
        private DbConnectionProperties m_dbConnectionProperties;
        private PluginModelInitializeMainMenu m_model;
        private Task m_activeExportTask;
        private string m_standard = "DWA M-150";
        private System.ComponentModel.IContainer components;
        private Panel panMain;
        protected Button btnChooseFolder;
        protected Label lblFileDescription;
        protected TextBox txtFolder;
        private GroupBox groupBoxData;
        private RadioButton radioButtonLateral;
        private RadioButton radioButtonSection;
        private RadioButton radioButtonAll;

        /// <summary>
        /// Order matters: LoadConfig fills m_dbConnectionProperties, which SetInitialExportPath
        /// needs for the user path, and the "Export all" radio button is selected last so
        /// CheckFilter and GetDataLimit start with no restriction.
        /// </summary>
        public KWLExportWizard(PluginModelInitializeMainMenu model)
        {
            this.InitializeComponent();
            this.m_mainTitle = Translation.Txt(KWLExportWizard.CLASS_NAME, "Initialize_MainTitle", "KWL Export");
            this.m_wizardTitle = Translation.Txt(KWLExportWizard.CLASS_NAME, "Initialize_WizardName", "ValvaRia VX Export wizard for KWL");
            this.m_wizardSubtitle = Translation.Txt(KWLExportWizard.CLASS_NAME, "Initialize_WizardDescription", "Guides you through export process for KWL");
            this.lblFileDescription.Text = Translation.Txt(KWLExportWizard.CLASS_NAME, "lblFileDescription", "Destination to export project:");
            this.groupBoxData.Text = Translation.Txt(KWLExportWizard.CLASS_NAME, "lblExport", "Export");
            this.radioButtonAll.Text = Translation.Txt(KWLExportWizard.CLASS_NAME, "Export_all", "Export all");
            this.radioButtonSection.Text = Translation.Txt(KWLExportWizard.CLASS_NAME, "Export_SectionsOnly", "Export sections only");
            this.radioButtonLateral.Text = Translation.Txt(KWLExportWizard.CLASS_NAME, "Export_LateralsOnly", "Export laterals only");
            this.m_model = model;
            this.LoadConfig();
            this.Init();
            this.SetInitialExportPath();
            this.StartLogging();
            this.radioButtonAll.Select();
        }

        private void SetInitialExportPath()
        {
            // The default target is the Misc\Exchange folder below the user path; if it does not
            // exist, the text box stays empty and ShowPanel disables Next until a folder is
            // picked.
            string path2 = this.m_dbConnectionProperties.WcuserPath + "\\Misc\\Exchange";
            if (Directory.Exists(path2))
            {
                this.m_selectedPath = this.txtFolder.Text = path2;
                this.SetPropertiesBtnNext(true, true, false);
            }
        }

        private void LoadConfig()
        {
            this.m_configInfo = new ConfigInfo()
            {
                ConfigPath = Path.Combine(Application.Environment.DataRoot, "Common\\DataExchange"),
                ConfigFile = "config\\ConfigDataExchange.xml",
                Validation = true,
                ImportInspections = true,
                WorkstationId = Application.WorkstationID.ToString()
            };
            // Created before the try so later code has a properties object even when loading the
            // configuration throws.
            this.m_dbConnectionProperties = new DbConnectionProperties();
            try
            {
                new LoadConfigFile().LoadFromDataExchangeConfigFile(this.m_configInfo);
                new LoadApplicationValues().LoadApplicationSettings(this.m_configInfo, this.m_dbConnectionProperties);
            }
            catch (Exception ex)
            {
                // The dialog result is not evaluated, so construction always continues after this
                // message.
                MessageBox.Show(this.m_configInfo.ErrorMessage, Translation.Txt(KWLExportWizard.CLASS_NAME, "ConfigAlert", "Alert Configuration"), MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation);
            }
            this.m_fileName = new FileName();
            // Without a user database the current project key is left unset.
            if (Application.Environment.UserDatabase != null)
                this.m_fileName.CurrentProject = Application.Environment.UserDatabase.CurrentProject().PrimaryKey.ToString();
            CreateDatabase createDatabase = new CreateDatabase();
            createDatabase.GetTemplateCatalogues(this.m_configInfo, this.m_fileName);
            createDatabase.GetCatalogues(this.m_configInfo, this.m_fileName);
            createDatabase.GetSysCtx(this.m_configInfo, this.m_fileName);
        }

        /// <summary>
        /// The two panel names must match the cases in ShowPanel, which shows panMain itself and
        /// leaves the summary panel to the base class.
        /// </summary>
        private void LoadExportPanelOrder()
        {
            int order = 0;
            this.AddPanel(order, 1, Translation.Txt(KWLExportWizard.CLASS_NAME, "panMain", "Export"), "panMain");
            this.AddPanel(++order, 1, Translation.Txt(KWLExportWizard.CLASS_NAME, "panSummary", "Summary"), "panSummary");
        }

        /// <summary>
        /// Runs on every display of the main panel; when no project databases are found,
        /// DatabaseName is left unchanged, and StartExport later reads it to name the run folder.
        /// </summary>
        private void SetDbProperties()
        {
            new CreateDatabase().ReadAllProjectDatabase(this.m_configInfo, this.m_fileName, this.m_errorLogger);
            if (this.m_fileName.ExistingDatabases == null || this.m_fileName.ExistingDatabases.Rows.Count <= 0)
                return;
            // The null-conditional gives a null key when the model has no user database context.
            string currentProjectKey = this.m_model.GetUserDatabaseContext()?.CurrentProject().PrimaryKey.ToString();
            this.m_fileName.DatabaseName = new BaseDatabaseHelper().SetDatabaseProperties(currentProjectKey, this.m_dbConnectionProperties, this.m_fileName, (ErrorLogger)this.m_errorLogger);
        }

        private void StartLogging()
        {
            string str1 = Path.Combine(Application.Environment.DataRoot, "Common\\Protocols");
            Type type = typeof(KWLExportWizard);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // One fixed log file name per data root, so each run replaces the previous log unless
            // another process still holds that file open.
            this.m_projectLogFile = Path.Combine(str1, "KWLExport_logfile.log");
            if (File.Exists(this.m_projectLogFile) && !KWLExportWizard.IsFileLocked(this.m_projectLogFile))
                File.Delete(this.m_projectLogFile);
            // If the writer cannot be opened, the header lines are skipped; later writes still go
            // through the same logger.
            if (!((TORLATIX.Core.BaseReaderWriter)this.m_errorLogger).OpenWriter(this.m_projectLogFile, true))
                return;
            this.m_errorLogger.WriteContentInfo();
            this.m_errorLogger.WriteProgramInfo((string)null);
            this.m_errorLogger.WriteProcessInfo(type.Namespace, type.Module.ToString(), version.ToString(), "KWLExport", (string)null);
        }

        /// <summary>
        /// Tries an exclusive read open: any IOException, including the FileNotFoundException of a
        /// missing file, counts as locked, which is why StartLogging checks File.Exists first.
        /// Other exception types are not caught and reach the caller.
        /// </summary>
        public static bool IsFileLocked(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            FileStream fileStream = (FileStream)null;
            try
            {
                fileStream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException ex)
            {
                return true;
            }
            finally
            {
                fileStream?.Close();
            }
            return false;
        }

        /// <summary>
        /// Each line is prefixed with a local timestamp carrying seven fractional-second digits and
        /// the given type, for example INFO or ERROR, and is flushed at once so the log is complete
        /// even if the process stops.
        /// </summary>
        private static void WriteTextLineInErrorLogger(ErrorLogger logger, string type, string message)
        {
            ((TORLATIX.Core.BaseReaderWriter)logger).WriteTextLine(string.Format("{0} {1} {2}", (object)DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), (object)type, (object)message));
            ((TORLATIX.Core.BaseReaderWriter)logger).Flush();
        }

        /// <summary>
        /// Called from btnNext_Click on the UI thread, which is what lets the continuation use the
        /// current synchronization context to run FinalizeExport on the UI thread.
        /// </summary>
        private void StartExport()
        {
            this.SetProgressBarValues(new ProgressBarOptions()
            {
                Style = ProgressBarStyle.Marquee,
                Visible = true,
                MarqueeAnimationSpeed = 25
            });
            this.m_activeExportTask = Task.Factory.StartNew((Action)(() =>
            {
                // The configuration always asks for sections and laterals; the actual choice is
                // carried by the local dataLimit and by the ExportDataFilter item type that
                // BuildDataExchangeExportContext sets for each video.
                this.m_configInfo.LimitExportedData = LimitExportedData.ExportSectionsAndLaterals;
                LimitExportedData dataLimit = this.GetDataLimit();
                string str1 = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                string str2 = this.m_fileName.DatabaseName.Replace("/", "_");
                // Run folder: the database name with slashes replaced by underscores, plus the
                // start timestamp, so a database named A/B gives a folder A_B_ followed by the
                // timestamp below the selected path.
                string str3 = Path.Combine(this.m_selectedPath, str2 + "_" + str1);
                // Joins inspections to their sections, keeps rows passing CheckFilter and reduces
                // them to distinct (video reference, object type) pairs, so several inspections
                // sharing one video and type are exported once. The lambdas are typed as Func, so
                // the query binds to the in-memory LINQ operators, and it runs lazily when the
                // foreach below enumerates it.
                IEnumerable<(string INS_VideoRef, string OBJ_Type)> tuples = this.m_model.GetUserDatabaseContext().SECINSPS().Join(this.m_model.GetUserDatabaseContext().SECTIONS(), (Func<SECINSP, Guid>)(insp => insp.INS_Section_FK), (Func<SECTION, Guid>)(sec => sec.OBJ_PK), (Func<SECINSP, SECTION, (SECINSP insp, SECTION sec)>)((insp, sec) => (insp, sec))).Where<(SECINSP insp, SECTION sec)>((Func<(SECINSP insp, SECTION sec), bool>)(e => this.CheckFilter(e.insp))).Select(e => (e.insp.INS_VideoRef, e.sec.OBJ_Type)).Distinct<(string, string)>();
                Cursor.Current = Cursors.WaitCursor;
                foreach ((string INS_VideoRef, string OBJ_Type) in tuples)
                {
                    // Only the type "SEC", in any case, is a section; every other object type is
                    // treated as a lateral.
                    SewerItemType itemType = OBJ_Type.EqualsCaseLess("SEC") ? SewerItemType.Section : SewerItemType.Lateral;
                    // Repeats the radio-button restriction with the case-insensitive type:
                    // laterals-only skips sections, and sections-only skips laterals.
                    if (dataLimit != LimitExportedData.OnlyLaterals || itemType != SewerItemType.Section)
                    {
                        if (dataLimit != LimitExportedData.OnlySections || itemType != SewerItemType.Lateral)
                        {
                            string INS_VideoRef1 = INS_VideoRef;
                            // File and folder stem is the current year followed by the video
                            // reference, so reference 07 produces the four year digits followed by
                            // 07.
                            string str4 = string.Format("{0}{1}", (object)DateTime.Now.Year, (object)INS_VideoRef1);
                            // Sections go below a "Haltungen" subfolder and laterals below
                            // "Anschlussleitungen".
                            string index = itemType == SewerItemType.Section ? "Haltungen" : "Anschlussleitungen";
                            VXFilterQueryDefinition filter = new VXFilterQueryDefinition()
                            {
                                Name = "",
                                Predefined = false,
                                NodeQuery = new bool?(false),
                                Conditions = new List<VXFilterQueryCondition>()
                            };
                            filter.Conditions.Add(new VXFilterQueryCondition()
                            {
                                TableName = "SECINSP",
                                Column = "INS_VideoRef",
                                ColumnType = "TXT",
                                LogicOperator = "",
                                Operator = "=",
                                Value = INS_VideoRef1
                            });
                            // The filter has a single condition, INS_VideoRef equal to this video,
                            // and is stored in the shared filter provider for the item type. It
                            // must be set before the workflow runs so that the handler chain loads
                            // only this video's data.
                            VxFilterProvider.VxFilter.SetTabFilter(itemType, filter);
                            string str5 = str4 + ".xml";
                            // Resulting path: run folder, then the year-plus-reference stem, then
                            // the type subfolder, then stem.xml. RunDataExchangeExportWorkflow
                            // creates the containing directory from this value.
                            this.m_fileName.ExportFilename = Path.Combine(str3, str4, index, str5);
                            try
                            {
                                // Failures inside the workflow are caught there and do not reach
                                // this catch, so the loop goes on with the next video and the
                                // stored error message stays set.
                                this.RunDataExchangeExportWorkflow(itemType);
                            }
                            catch (Exception ex)
                            {
                                Cursor.Current = this.DefaultCursor;
                                this.m_configInfo.ErrorMessage = "Export unsuccessful: " + ex.Message;
                                // Leaves the whole task on the first failing video; the
                                // continuation still runs FinalizeExport, which reports this
                                // message as the final one.
                                return;
                            }
                        }
                    }
                }
                // A trailing backslash makes Path.GetDirectoryName in SetFinalMessage return the
                // run folder itself, so the folder shown is the run root rather than the last
                // video's subfolder.
                this.m_fileName.ExportFilename = str3 + "\\";
            })).ContinueWith((Action<Task>)(x =>
            {
                // An exception escaping the task body overrides any earlier message with its
                // innermost exception's message.
                if (x.IsFaulted)
                    this.m_configInfo.ErrorMessage = x.Exception.GetBaseException().Message;
                this.FinalizeExport();
            }), TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Runs on the UI thread after the export task ends, whether it succeeded, returned early
        /// or faulted.
        /// </summary>
        public void FinalizeExport()
        {
            this.LinkFilePath = this.m_projectLogFile;
            Cursor.Current = this.DefaultCursor;
            this.SetPropertiesBtnFinish(true, true);
            this.m_configInfo.IsRunning = false;
            // Written before SetFinalMessage, which may close both loggers.
            KWLExportWizard.WriteTextLineInErrorLogger(this.m_processLogger, "INFO", " !-- End process -----------------------------------------------");
            this.SetFinalMessage(this.m_configInfo.ErrorMessage, this.m_configInfo.Warnings);
            this.m_processLogger.Close();
            this.m_errorLogger.Close();
        }

        /// <summary>
        /// Compares exactly, so only "SEC" or "LAT" in that case pass a restricted filter; with
        /// "Export all" selected every inspection passes.
        /// </summary>
        private bool CheckFilter(SECINSP secinsp)
        {
            if (this.radioButtonSection.Checked)
                return secinsp.SECTION.OBJ_Type.Equals("SEC");
            return !this.radioButtonLateral.Checked || secinsp.SECTION.OBJ_Type.Equals("LAT");
        }

        /// <summary>
        /// Maps the radio buttons to a limit; when neither restricting button is checked the result
        /// is sections and laterals.
        /// </summary>
        private LimitExportedData GetDataLimit()
        {
            if (this.radioButtonSection.Checked)
                return LimitExportedData.OnlySections;
            return this.radioButtonLateral.Checked ? LimitExportedData.OnlyLaterals : LimitExportedData.ExportSectionsAndLaterals;
        }

        private void RunDataExchangeExportWorkflow(SewerItemType itemType)
        {
            // The project path is set for each video, before the context is built from m_fileName.
            this.m_fileName.ProjectPath = this.m_dbConnectionProperties.WcuserPath;
            string directoryName = Path.GetDirectoryName(this.m_fileName.ExportFilename);
            if (!Directory.Exists(directoryName))
                Directory.CreateDirectory(directoryName);
            DataExchangeContext context = (DataExchangeContext)null;
            try
            {
                context = this.BuildDataExchangeExportContext(itemType);
                IDataExchangeHandler exportHandler = this.GetExportHandler();
                // The estimate runs before the progress handler and loggers are attached, so the
                // status text and the logs reflect only HandleRequest.
                exportHandler.EstimateRequest(context);
                context.ProgressInfo.ProgressUpdated += new Action<DataExchangeProgressInfo>(this.OnDataExchangeWorkflowProgressUpdated);
                context.Logger = (IExchangeLogger)new DataExchangeLogger(this.m_errorLogger);
                context.ProcessLogger = (IExchangeLogger)new DataExchangeLogger(this.m_processLogger);
                exportHandler.HandleRequest(context);
                // Warnings accumulate with OR across videos: one video with warnings makes the
                // whole run end with the warning message.
                this.m_configInfo.Warnings = this.m_configInfo.Warnings || context.AreWarnings;
                KWLExportWizard.WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", this.m_configInfo.Status);
            }
            catch (Exception ex)
            {
                // The error is recorded and shown but not rethrown, so the calling loop continues;
                // because ErrorMessage is never cleared, the run ends in the error state.
                this.m_configInfo.ErrorMessage = ex.Message;
                int num = (int)MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.SetPropertiesBtnFinish(true, true);
            }
            finally
            {
                // A new delegate built from the same method compares equal, so this removes the
                // subscription added above; the check covers a failure in
                // BuildDataExchangeExportContext before context was assigned.
                if (context != null)
                    context.ProgressInfo.ProgressUpdated -= 
                    new Action<DataExchangeProgressInfo>(this.OnDataExchangeWorkflowProgressUpdated);
            }
        }

        /// <summary>
        /// Builds a fresh handler chain on each call, so every video gets new handler instances.
        /// Each factory receives the successor it forwards to, and the handlers are added in this
        /// order: model loading, model data caching, geometry shape update, standard model
        /// creation, media model creation, model differences, file export, media export and
        /// resource cleanup.
        /// </summary>
        private IDataExchangeHandler GetExportHandler()
        {
            return (IDataExchangeHandler)new DataExchangeHandlersChain().Add((Func<DataExchangeHandler, DataExchangeHandler>)(successor => (DataExchangeHandler)new VxModelLoadingHandler(
                successor,
                (IExportDatabaseProvider)new ExportDatabaseProvider()))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new CacheValvariaModelDataHandler(successor))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new DWAM150UpdateComplexGeometryShapesHandler(successor))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new DwaM150StandardModelCreatingHandler(successor))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new DwaM150KwlMediaModelCreatingHandler(successor))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new DwaM150ModelDifferencesApplyingHandler(successor))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new DwaM150ExportingHandler(successor, (IFileStreamProvider)new FileStreamProvider()))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new MediaExportingHandler(successor))).Add((Func<DataExchangeHandler, DataExchangeHandler>) (successor => (DataExchangeHandler)new CleaningResourcesHandler(successor))).Build();
        }

        /// <summary>
        /// Fixes the schema type on both fields of m_fileName and builds the context under the
        /// upper-cased standard name, with media renaming on, the item type as data filter and no
        /// cancellation token.
        /// </summary>
        private DataExchangeContext BuildDataExchangeExportContext(SewerItemType itemType)
        {
            this.m_fileName.SchemaType = this.m_fileName.NewSchemaType = "DWA M-150 04-2010 B";
            return new DataExchangeContext(this.m_standard.ToUpperInvariant(), (object)new DataExchangeExportConfig(this.m_fileName, this.m_configInfo, this.m_dbConnectionProperties, false, false)
            {
                ExecuteMediaRenaming = true,
                ExportDataFilter = itemType
            }, (string)null, new CancellationToken?());
        }

        private void SetSummary()
        {
            this.AddInfoToSummaryTable(Translation.Txt(KWLExportWizard.CLASS_NAME, "txtSummary1", "Selected Path"), this.txtFolder.Text);
            this.AddInfoToSummaryTable(Translation.Txt(KWLExportWizard.CLASS_NAME, "txtSummary2", "Standard"), this.m_standard);
        }

        /// <summary>
        /// When called off the UI thread, the call is re-run through Invoke. There are three
        /// outcomes: no message and no warnings gives success, no message with warnings gives a
        /// warning, and any message gives an error. The first two also show the folder taken from
        /// ExportFilename.
        /// </summary>
        private void SetFinalMessage(string message, bool warnings)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Delegate)new MethodInvoker(() => this.SetFinalMessage(message, warnings)));
            }
            else
            {
                if (string.IsNullOrEmpty(message) && !warnings)
                {
                    string message1 = Translation.Txt(KWLExportWizard.CLASS_NAME, "FinalSuccessfulMsg", "Project was successfully exported");
                    KWLExportWizard.WriteTextLineInErrorLogger(this.m_errorLogger, "INFO", message1);
                    this.SetSuccessfulMessage();
                    this.DisplayFolder = Path.GetDirectoryName(this.m_fileName.ExportFilename);
                    this.ShowDisplayFolder();
                }
                else if (string.IsNullOrEmpty(message) & warnings)
                {
                    string message1 = Translation.Txt(KWLExportWizard.CLASS_NAME, "FinalSuccessfulWarnMsg", "Project was successfully exported, with warnings!");
                    KWLExportWizard.WriteTextLineInErrorLogger(this.m_errorLogger, "WARNINGS", message1);
                    // This branch and the error branch close both loggers here as well, after
                    // their final line is written.
                    this.m_errorLogger.Close();
                    this.m_processLogger.Close();
                    this.SetWarningMessage();
                    this.DisplayFolder = Path.GetDirectoryName(this.m_fileName.ExportFilename);
                    this.ShowDisplayFolder();
                }
                else
                {
                    KWLExportWizard.WriteTextLineInErrorLogger(this.m_errorLogger, "ERROR", message);
                    this.m_errorLogger.Close();
                    this.m_processLogger.Close();
                    this.SetErrorsMessage();
                }
            }
        }

        protected override void FillStepsTable()
        {
            base.FillStepsTable();
            this.LoadExportPanelOrder();
        }

        /// <summary>
        /// Showing the main panel enables it, disables Next when no folder is set yet, and reloads
        /// the database properties; the summary panel is shown by the base class before the
        /// selected path and standard are added.
        /// </summary>
        protected override void ShowPanel()
        {
            switch (this.m_currentPanel)
            {
                case "panMain":
                    this.panMain.Visible = true;
                    this.panMain.Enabled = true;
                    this.SetPropertiesBtnFinish(true, false);
                    if (string.IsNullOrEmpty(this.txtFolder.Text))
                        this.SetPropertiesBtnNext(true, false, false);
                    this.SetDbProperties();
                    break;
                case "panSummary":
                    base.ShowPanel();
                    this.SetSummary();
                    break;
                default:
                    base.ShowPanel();
                    break;
            }
        }

        protected override void HideAllPanels()
        {
            base.HideAllPanels();
            this.panMain.Visible = false;
            this.panMain.Enabled = false;
        }

        private void OnDataExchangeWorkflowProgressUpdated(DataExchangeProgressInfo info)
        {
            this.UpdateStatusText(info.CurrentStatusText);
        }

        /// <summary>
        /// A save dialog serves as a folder picker: only the directory of the chosen file name is
        /// kept, so choosing C:\Out\x.xml selects C:\Out.
        /// </summary>
        private void btnChooseFolder_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.FileName = this.txtFolder.Text;
                if (!(((CommonDialog)saveFileDialog).ShowDialog() == DialogResult.OK) || string.IsNullOrEmpty(saveFileDialog.FileName))
                    return;
                string directoryName = Path.GetDirectoryName(saveFileDialog.FileName);
                this.m_selectedPath = directoryName;
                this.txtFolder.Text = directoryName;
                this.SetPropertiesBtnNext(true, true, true);
            }
        }

        /// <summary>
        /// Once the summary panel has loaded, Next no longer navigates. It locks the panels and
        /// buttons and starts the export.
        /// </summary>
        protected override void btnNext_Click(object sender, EventArgs e)
        {
            if (!this.m_panSummaryOnLoaded)
            {
                base.btnNext_Click(sender, e);
            }
            else
            {
                this.SetAllButtonEnable();
                this.SetAllPanelLoadPermissionToFalse();
                this.StartExport();
            }
        }

        /// <summary>
        /// Also closes both loggers, so a wizard closed without finishing an export still releases
        /// the log file.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            if (disposing)
            {
                this.m_errorLogger.Close();
                this.m_processLogger.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the main panel with the folder row and the three export radio buttons; the
        /// constructor then replaces the designer texts with translated ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.panMain = new Panel();
            this.groupBoxData = new GroupBox();
            this.radioButtonLateral = new RadioButton();
            this.radioButtonSection = new RadioButton();
            this.radioButtonAll = new RadioButton();
            this.btnChooseFolder = new Button();
            this.lblFileDescription = new Label();
            this.txtFolder = new TextBox();
            this.panMain.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.SuspendLayout();
            // panMain
            this.panMain.Controls.Add(this.groupBoxData);
            this.panMain.Controls.Add(this.btnChooseFolder);
            this.panMain.Controls.Add(this.lblFileDescription);
            this.panMain.Controls.Add(this.txtFolder);
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(784, 467);
            this.panMain.TabIndex = 5;
            // groupBoxData
            this.groupBoxData.Controls.Add(this.radioButtonLateral);
            this.groupBoxData.Controls.Add(this.radioButtonSection);
            this.groupBoxData.Controls.Add(this.radioButtonAll);
            this.groupBoxData.Location = new System.Drawing.Point(6, 101);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Size = new System.Drawing.Size(194, 93);
            this.groupBoxData.TabIndex = 19;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Text = "Export";
            // radioButtonLateral
            this.radioButtonLateral.AutoSize = true;
            this.radioButtonLateral.Location = new System.Drawing.Point(7, 66);
            this.radioButtonLateral.Name = "radioButtonLateral";
            this.radioButtonLateral.Size = new System.Drawing.Size(113, 17);
            this.radioButtonLateral.TabIndex = 0;
            this.radioButtonLateral.TabStop = true;
            this.radioButtonLateral.Text = "Export laterals only";
            this.radioButtonLateral.UseVisualStyleBackColor = true;
            // radioButtonSection
            this.radioButtonSection.AutoSize = true;
            this.radioButtonSection.Location = new System.Drawing.Point(7, 43);
            this.radioButtonSection.Name = "radioButtonSection";
            this.radioButtonSection.Size = new System.Drawing.Size(119, 17);
            this.radioButtonSection.TabIndex = 0;
            this.radioButtonSection.TabStop = true;
            this.radioButtonSection.Text = "Export sections only";
            this.radioButtonSection.UseVisualStyleBackColor = true;
            // radioButtonAll
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new System.Drawing.Point(7, 20);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(68, 17);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "Export all";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // btnChooseFolder
            this.btnChooseFolder.Image = global::PluginKWLExport.Properties.Resources.icon_220_Open_document;
            this.btnChooseFolder.Location = new System.Drawing.Point(697, 67);
            this.btnChooseFolder.Name = "btnChooseFolder";
            this.btnChooseFolder.Size = new System.Drawing.Size(75, 32);
            this.btnChooseFolder.TabIndex = 18;
            this.btnChooseFolder.UseVisualStyleBackColor = true;
            this.btnChooseFolder.Click += new EventHandler(this.btnChooseFolder_Click);
            // lblFileDescription
            this.lblFileDescription.Location = new System.Drawing.Point(7, 23);
            this.lblFileDescription.Name = "lblFileDescription";
            this.lblFileDescription.Size = new System.Drawing.Size(602, 43);
            this.lblFileDescription.TabIndex = 17;
            this.lblFileDescription.Text = "import Description";
            // txtFolder
            this.txtFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFolder.BackColor = System.Drawing.SystemColors.Window;
            this.txtFolder.Location = new System.Drawing.Point(6, 74);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(685, 20);
            this.txtFolder.TabIndex = 16;
            // KWLExportWizard
            this.panContent.Controls.Add(this.panMain);
            this.panContent.Controls.SetChildIndex(this.panMain, 0);
            this.ClientSize = new System.Drawing.Size(984, 686);
            this.Name = "KWLExportWizard";
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
