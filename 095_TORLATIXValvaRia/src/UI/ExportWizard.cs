/*
 * Runs a five-step export wizard that copies the current project's databases for the chosen jobs
 * into new intermediate SQLite files and uploads them to a network share or drive root, with the
 * project folder and bookkeeping files. ShowDialog loads saved options and the job grid. The Next
 * button walks the jobs, groups and processes, options and target panels, and on the summary step
 * calls UploadProject. UploadProject first calls ExportProject to build the intermediate project
 * and meta files. It then copies files through a ServiceHostTransfer, rewrites the uploaded
 * project record and maintains per-work-group list files. Every step reports to one shared
 * ErrorLogger, whose error flag decides the final success or failure text.
 */
namespace TORLATIX.ValvaRia.UI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinGrid;

	using TORLATIX.Data;

	using TORLATIX.Core;
	using TORLATIX.Core.UI;
	using TORLATIX.Core.UI.MessageDialogs;
	using TORLATIX.Core.LOGIC;

	using TORLATIX.ServiceHost;

	using TORLATIX.ValvaRia.Business;
	using TORLATIX.ValvaRia.Database;
	using TORLATIX.ValvaRia.APPS.Transfer;
	using TORLATIX.ValvaRia.CONTENT_EDITORS;
	using TORLATIX.ValvaRia.Data.Descriptor;
	using TORLATIX.ValvaRia.Data.EF;

	/// <summary>
	/// Wizard form built on WizardUI. Callers must set CurrentProject, SourcePath and SourceName
	/// before ShowDialog, because loading jobs, naming the target file and picking intermediate
	/// file names all read them. Configuration and SystemDatabase fall back to the application
	/// defaults when left null.
	/// </summary>
	public class ExportWizard : WizardUI
	{
		#region Members

		/// <summary>
		/// Scope key passed to every Translation.Txt and Translation.Msg call in this class, so the
		/// translated texts are looked up under this one name.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Transfer.ExportWizard";
		/// <summary>
		/// Name of the transfer description XML expected in the chosen target folder. SetSummary
		/// reads it, btnNext_Click checks it exists and UploadProject copies it into the remote
		/// Misc\Transfer folder.
		/// </summary>
		private const string TRANSFER_FILE = "Transfer.xml";
		/// <summary>
		/// Sub-folder of the target folder that holds the global directory list and receives the
		/// extra global uploads.
		/// </summary>
		private const string TRANSFER_GLOBAL = "Global";
		/// <summary>
		/// File inside the Global folder whose lines, in the form path|subdir, name local
		/// directories to upload under Global on the remote side.
		/// </summary>
		private const string TRANSFER_DIR = "Global.dir";

		/// <summary>
		/// Guards Dispose so the event unsubscriptions and grid disposal run once, even when
		/// Dispose is called repeatedly.
		/// </summary>
		private bool m_isDisposed = false;

		/// <summary>
		/// Rows shown in the groups and processes grid, rebuilt by TransformGP each time that panel
		/// is shown; one entry per work group per selected job that has links to it.
		/// </summary>
		private List<GroupProcessRelation> m_groupProcRel = null;
		/// <summary>
		/// One entry per folder of the V9 folder template, holding whether that folder is uploaded
		/// and its include masks; filled by GetDefaults from configuration and handed to UploadPlan
		/// unless a full data export is chosen.
		/// </summary>
		private List<ServiceHostTransfer.Plan> m_exportPlan = null;

		private string m_targetProject = null;
		/// <summary>
		/// Target folder as loaded from configuration; textTarget_Validated puts it back when the
		/// user enters an empty or missing folder.
		/// </summary>
		private string m_targetFolder = null;
		/// <summary>
		/// Generated default target file name from ShowDialog; textTargetFile_Validated puts it
		/// back when the text box is left empty.
		/// </summary>
		private string m_targetFile = null;
		/// <summary>
		/// Read from the [Setting] section in GetDefaults; when true every transferred file name is
		/// also written to the log.
		/// </summary>
		private bool m_verboseLogging = false;

		/// <summary>
		/// Number of files found under the local project folder before upload, used only to derive
		/// m_cntDivider.
		/// </summary>
		private double m_maxRecords = 0;
		/// <summary>
		/// Counts every ShowProgress call, which includes the status steps written by ExportProject
		/// and UploadProject as well as the progress events of the copy and transfer objects.
		/// </summary>
		private double m_cntRecords = 0;
		/// <summary>
		/// Accumulates one line per transferred file, relative path|time|size, written after the
		/// count header into the base name's .dir file in the target folder.
		/// </summary>
		private string m_fileList = null;
		private long m_fileCount = 0;
		private long m_fileSize = 0;
		/// <summary>
		/// Set by WriteErrorText whenever an exception is logged. Since the field is private and
		/// only set to true here, it stays true for the rest of the form's life once set.
		/// </summary>
		private bool m_errorHappens = false;

		private DateTime m_startTime;
		private DateTime m_endTime;

		/// <summary>
		/// The single open logger shared by all Write* helpers; null before OpenErrorLogger and
		/// after CloseErrorLogger, in which case the helpers write nothing.
		/// </summary>
		private ErrorLogger m_errorLogger = null;
		/// <summary>
		/// Path of the last logger opened, exposed through ErrorLogFile and used as the link target
		/// when the export ends with errors.
		/// </summary>
		private string m_errorLoggerFile = null;

		// Session-spezifische Parameter der eigenen UI (VX-Paradigma)
		private ProgramConfig m_configuration = null;
		/// <summary>
		/// Session database handed to both DatabaseTransfer objects in ExportProject.
		/// </summary>
		private TORLATIX.ValvaRia.Database.SystemDatabase m_systemDatabase = null;
		private WCProject m_currentProject = null;

		/// <summary>
		/// Filled at the end of job collection in ExportProject and exposed as SelectedJobPk.
		/// </summary>
		private Guid? m_selectedJobPk = null;

		private string m_sourcePath = null;
		private string m_sourceName = null;

		/// <summary>
		/// Column layout for the jobs grid. The constructor replaces the captions by list index, 1,
		/// 3, 4 and 5, so reordering or inserting entries changes which column receives which
		/// caption.
		/// </summary>
		private List<CatalogColumn> m_jobCols = new List<CatalogColumn>
            {
                new CatalogColumn("JOB_PK", "PrimaryKey", 0, 0, 0, 0, 50),
                new CatalogColumn("JOB_Key", "Job Name", 1, 0, 0, 400, 100),
                new CatalogColumn("JOB_Type", "Job Type", 0, 0, 0, 400, 100),
                new CatalogColumn("JOB_Number", "Job#", 0, 0, 0, 150, 50),
                new CatalogColumn("JOB_Date", "Job Date", 1, 0, 0, 100, 50),
                new CatalogColumn("JOB_DefStandard", "Basic Standard", 1, 0, 0, -1, 50),
                new CatalogColumn("JOB_DefSectionCat_REF", "Section Cat.", 0, 0, 0, 0, 50),
                new CatalogColumn("JOB_DefSectionTpl_REF", "Section Tpl", 0, 0, 0, 0, 50),
                new CatalogColumn("JOB_DefNodeCat_REF", "Node Cat.", 0, 0, 0, 0, 50),
                new CatalogColumn("JOB_DefNodeTpl_REF", "Node Tpl.", 0, 0, 0, 0, 50),
                new CatalogColumn("JOB_DefLateralCat_REF", "Lateral Cat.", 0, 0, 0, 0, 50),
                new CatalogColumn("JOB_DefLateralTpl_REF", "Lateral Tpl.", 0, 0, 0, 0, 50),
                new CatalogColumn("JOB_SortOrder", "Sort Order", 18, 0, 1, 100, 50),
            };

		/// <summary>
		/// Column layout for the groups and processes grid; entries 0 to 10 get translated captions
		/// by index in the constructor, in the same order as the GP_ properties that TransformGP
		/// fills.
		/// </summary>
		private List<CatalogColumn> m_groupProcCols = new List<CatalogColumn>
            {
                new CatalogColumn("GP_GroupName", "Group", 1, 0, 0, 100, 100),
	            new CatalogColumn("GP_Process1", "Process 1", 1, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process2", "Process 2", 1, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process3", "Process 3", 1, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process4", "Process 4", 1, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process5", "Process 5", 1, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process6", "Process 6", 1, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process7", "Process 7", 0, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process8", "Process 8", 0, 0, 0, 100, 50),
	            new CatalogColumn("GP_Process9", "Process 9", 0, 0, 0, 100, 50),
	            new CatalogColumn("GP_Target", "Target Host", 0, 0, 0, 200, 50),
            };

        /// <summary>
        /// True until ShowDialog has finished its setup; TransformGP does nothing while it is set,
        /// so showing panels during construction or setup does not query the databases.
        /// </summary>
        private bool m_onLoad = true;

        /// <summary>
        /// Divisor applied to m_cntRecords before updating the progress bar, worked out in
        /// UploadProject from the local file count so that the bar value stays near 750 at most for
        /// large folders.
        /// </summary>
        private double m_cntDivider = 1;

        /// <summary>
        /// Full path of the intermediate project database written by ExportProject, exposed as
        /// CreatedDataFilePath; empty until an export has started.
        /// </summary>
        private string m_createdDataFilePath = "";

        #endregion Members

        #region Constructors and Destructors

        /// <summary>
        /// Builds the designer controls, sets the wizard titles and replaces the default texts of
        /// labels, grid column captions, check boxes and buttons with translated ones. Layout is
        /// suspended so these changes apply in one pass when ResumeLayout runs at the end.
        /// </summary>
        public ExportWizard()
        {
            this.InitializeComponent();
            SuspendLayout();

            // The form title combines the translated text with the application version.
            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitleNew", "Export project, Version ") + TORLATIXCommon.Application.Version;

            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX Project export wizard");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard guides you through the export process.");

            // Base wizard setup; it must run after the titles above are assigned and before the
            // panel texts are set below.
            Init();

            // Job overview
            labelJobOverview.Text = Translation.Txt(CLASS_NAME, "lblJobOverview", "Step 1: Job overview");
            
            // Indexes refer to positions in m_jobCols: 1 is JOB_Key, 3 JOB_Number, 4 JOB_Date, 5
            // JOB_DefStandard.
            m_jobCols[1].Caption = Translation.Txt(CLASS_NAME, "lblJobName", "Job name");
            m_jobCols[3].Caption = Translation.Txt(CLASS_NAME, "lblJobNumber", "Job#");
            m_jobCols[4].Caption = Translation.Txt(CLASS_NAME, "lblJobDate", "Job date");
            m_jobCols[5].Caption = Translation.Txt(CLASS_NAME, "lblJobStandard", "Job Standard");

            // Group && Process overview
            labelGPOverview.Text = Translation.Txt(CLASS_NAME, "lblGPOverview", "Step 2: Group && Process overview");
            
            // Indexes 0 to 10 follow the order of m_groupProcCols: group name, the nine process
            // columns, then the target host.
            m_groupProcCols[0].Caption = Translation.Txt(CLASS_NAME, "lblGroupName", "Group name");
            m_groupProcCols[1].Caption = Translation.Txt(CLASS_NAME, "lblProcess1", "Process 1");
            m_groupProcCols[2].Caption = Translation.Txt(CLASS_NAME, "lblProcess2", "Process 2");
            m_groupProcCols[3].Caption = Translation.Txt(CLASS_NAME, "lblProcess3", "Process 3");
            m_groupProcCols[4].Caption = Translation.Txt(CLASS_NAME, "lblProcess4", "Process 4");
            m_groupProcCols[5].Caption = Translation.Txt(CLASS_NAME, "lblProcess5", "Process 5");
            m_groupProcCols[6].Caption = Translation.Txt(CLASS_NAME, "lblProcess6", "Process 6");
	        m_groupProcCols[7].Caption = Translation.Txt(CLASS_NAME, "lblProcess7", "Process 7");
	        m_groupProcCols[8].Caption = Translation.Txt(CLASS_NAME, "lblProcess8", "Process 8");
	        m_groupProcCols[9].Caption = Translation.Txt(CLASS_NAME, "lblProcess9", "Process 9");
	        m_groupProcCols[10].Caption = Translation.Txt(CLASS_NAME, "lblTargetHost", "Target Host");

            // Export options
            labelExportOptions.Text = Translation.Txt(CLASS_NAME, "lblExportOptions", "Step 3: Export Options");

            checkBoQIncludingPrice.Text = Translation.Txt(CLASS_NAME, "chkBoQInclPrice", "Bill of quantities including prices");
            checkOnlyNewerBoQ.Text = Translation.Txt(CLASS_NAME, "chkOnlyNewerBoQ", "Only newer bill of quantities");
	        checkAllPlanNumbers.Text = Translation.Txt(CLASS_NAME, "chkAllPlanNumbers", "Including all plan numbers");
            checkIncludingEstimQuant.Text = Translation.Txt(CLASS_NAME, "chkBoQInclQuant", "Including estimated quantities");
	        checkStreetNameAsSubDir.Text = Translation.Txt(CLASS_NAME, "chkStreetSubDir", "Street name as sub-directory");
	        checkSectionNameAsSubDir.Text = Translation.Txt(CLASS_NAME, "chkSectionSubDir", "Section name as sub-directory");
			checkObjectsWithNoObservations.Text = Translation.Txt(CLASS_NAME, "chkNoObservations", "Export objects without observations");

            // Target overview
            labelTargetOverview.Text = Translation.Txt(CLASS_NAME, "lblTargetOverviews", "Step 4: Target overview");
            labelTargetFolder.Text = Translation.Txt(CLASS_NAME, "lblTargetFolder", "Target export folder (FTP):");
			labelTargetFile.Text = Translation.Txt(CLASS_NAME, "lblTargetFile", "Target export file name:");
			checkDeleteTransfer.Text = Translation.Txt(CLASS_NAME, "checkDeleteTransfer", "Delete existing transfer files");
			checkFullDataExport.Text = Translation.Txt(CLASS_NAME, "checkFullExport", "Full Data Exports (Ignore Settings)");
            buttonEditTransfer.Text = Translation.Txt(CLASS_NAME, "btnEditTransfer", "Edit Transfer File...");

            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Prepares the wizard and shows it modally. The order matters: configuration and database
        /// defaults first, then stored options, then the target name, then the jobs grid, and only
        /// after m_onLoad is cleared is the first panel shown. CurrentProject must be set, because
        /// its UserDatabase is read without a null check.
        /// </summary>
        public DialogResult ShowDialog()
        {
            // Ggf. Defaults
            if (m_configuration == null)
            {
                m_configuration = TORLATIXCommon.Application.Configuration;
            }

            if (m_systemDatabase == null)
            {
                m_systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            }

            // 31 is the value GetDefaults treats as load everything, both the option check boxes
            // and the folder plan.
            GetDefaults(31);

            // Default target name is SourceName, an underscore, and the current time formatted as
            // day, month, four-digit year, underscore, then hour (12-hour hh), minutes and
            // seconds. The same value is stored in m_targetFile for later restores.
            textTargetFile.Text = m_targetFile = m_sourceName + "_" + DateTime.Now.ToString("ddMMyyyy_hhmmss");

            ValvaRiaCommon.Application.PresetLanguage();

            // Jobs laden
            JOB[] jobs = CurrentProject.UserDatabase.JOBS();

            // Jobs are sorted by JOB_SortOrder and only columns with the JOB_ prefix are
            // candidates; CreateColumns then applies the m_jobCols layout.
            ultraGridJobs.DataSource = jobs;
            ultraGridJobs.Sort = "JOB_SortOrder";
            ultraGridJobs.ColumnPrefixes = new string[] { "JOB_" };
            ultraGridJobs.HideColumns();
            ultraGridJobs.MakeSimpleGrid();
            ultraGridJobs.CreateColumns(m_jobCols, 0);
            ultraGridJobs.SelectType = SelectType.Extended;
            ultraGridJobs.ResetCurrent();

            // All jobs start selected, which also drives ButtonHandler through the selection
            // change event and enables Next.
            btnSelectAllJobs_Click(btnSelectAllJobs, new EventArgs());

            // VX: Environment.DataRoot verwenden statt ValvaRiaCommon.Application.DataRoot
            ServiceHostHelper.DataRoot = TORLATIXCommon.Application.Environment.DataRoot;

            // From here on TransformGP will build the group grid whenever its panel is shown.
            m_onLoad = false;

            // Shows whatever panel m_currentPanel names, the first registered step at this point.
            this.ShowPanel();

            // Returns the result of the base modal dialog; btnFinish_Click sets it to OK.
            return base.ShowDialog();
        }

        /// <summary>
        /// Registers the five steps by index and panel name. The names passed here are the strings
        /// ShowPanel and ButtonHandler switch on, so they must match exactly.
        /// </summary>
        protected override void FillStepsTable()
        {
            base.FillStepsTable();

            // Jobs and Sections
            this.AddPanel(0, 2, Translation.Txt(CLASS_NAME, "panJobs", "Jobs"), "panJobs", true);
            this.AddPanel(1, 1, Translation.Txt(CLASS_NAME, "panGroupProcess", "Groups & Processes"), "panGroupProcess", true);
            this.AddPanel(2, 2, Translation.Txt(CLASS_NAME, "panOptions", "Options"), "panOptions", true);
            this.AddPanel(3, 1, Translation.Txt(CLASS_NAME, "panTarget", "Target"), "panTarget", true);
            this.AddPanel(4, 1, Translation.Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary", false);

        }

        protected override void SetDefaultTitles()
        {
            base.SetDefaultTitles();

        }

        /// <summary>
        /// Hides and disables the four panels owned by this wizard in addition to what the base
        /// hides, so only the panel chosen by ShowPanel receives input.
        /// </summary>
        protected override void HideAllPanels()
        {
            base.HideAllPanels();

            panJobs.Visible = false;
            panJobs.Enabled = false;

            panGroupProcess.Visible = false;
            panGroupProcess.Enabled = false;

            panOptions.Visible = false;
            panOptions.Enabled = false;

            panTarget.Visible = false;
            panTarget.Enabled = false;
        }

        /// <summary>
        /// Shows the panel named in m_currentPanel and refreshes the navigation buttons. The group
        /// panel is rebuilt from the current job selection each time it is entered. The summary and
        /// any unknown name fall back to the base implementation, and the summary then adds this
        /// wizard's rows.
        /// </summary>
        protected override void ShowPanel()
        {
            switch (m_currentPanel)
            {
                case "panJobs":
                    panJobs.Visible = true;
                    panJobs.Enabled = true;

                    ButtonHandler();

                    break;

                case "panGroupProcess":

                    // Runs before the panel becomes visible so the grid already reflects jobs
                    // selected or deselected on step 1.
                    TransformGP();

                    panGroupProcess.Visible = true;
                    panGroupProcess.Enabled = true;

                    ButtonHandler();

                    break;

                case "panOptions":
                    panOptions.Visible = true;
                    panOptions.Enabled = true;

                    ButtonHandler();

	                break;

                case "panTarget":
                    panTarget.Visible = true;
                    panTarget.Enabled = true;

                    break;

                case "panSummary":
                    // The base shows its summary panel first; SetSummary then clears and refills
                    // m_summary.
                    base.ShowPanel();
                    SetSummary();

                    break;

                default:
                    base.ShowPanel();

                    break;
            }
        }

	    /// <summary>
	    /// Shows or hides the advanced target controls together: the file name label and box, the
	    /// delete and full-export check boxes and the transfer edit button, all of which the
	    /// designer creates hidden.
	    /// </summary>
	    private void ToggleExpertMode(bool advanced)
	    {
			labelTargetFile.Visible = textTargetFile.Visible = advanced;
			checkDeleteTransfer.Visible = advanced;
			checkFullDataExport.Visible = advanced;
		    buttonEditTransfer.Visible = advanced;
		}

        /// <summary>
        /// Enables Next on the jobs and groups steps only while their grid has a selection; the
        /// second argument of SetPropertiesBtnNext follows HasSelected. The options step always
        /// allows Next, and on the target step Back and Next are both set with true arguments.
        /// Unknown panels leave the buttons untouched.
        /// </summary>
        private void ButtonHandler()
        {
            switch (m_currentPanel)
            {
                case "panJobs":

                    if (ultraGridJobs.HasSelected)
                    {
                        this.SetPropertiesBtnNext(true, true, false);
                    }
                    else
                    {
                        this.SetPropertiesBtnNext(true, false, false);
                    }

                    this.SetPropertiesBtnFinish(true, false);

                    break;

                case "panGroupProcess":

                    if (ultraGridGroupProcs.HasSelected)
                    {
                        this.SetPropertiesBtnNext(true, true, false);
                    }
                    else
                    {
                        this.SetPropertiesBtnNext(true, false, false);
                    }

                    this.SetPropertiesBtnFinish(true, false);

                    break;

                case "panOptions":
		            this.SetPropertiesBtnNext(true, true, false);
		            this.SetPropertiesBtnFinish(true, false);

		            break;

				case "panTarget":
					this.SetPropertiesBtnBack(true, true);
                    this.SetPropertiesBtnNext(true, true, false);

                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Selects every job row; ShowDialog also calls this directly to preselect all jobs.
        /// </summary>
        private void btnSelectAllJobs_Click(object sender, EventArgs e)
        {
            ultraGridJobs.SelectAll();
        }

        private void btnDeSelectAllJobs_Click(object sender, EventArgs e)
        {
            ultraGridJobs.UnSelectAll();
        }

        /// <summary>
        /// Re-evaluates Next whenever the job selection changes, so clearing all rows disables it.
        /// </summary>
        private void ultraGridJobs_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            ButtonHandler();
        }

        /// <summary>
        /// Rebuilds the groups and processes grid from the selected jobs. For each job it loads its
        /// JOBGPX links, then for each work group that appears in them adds a row carrying the
        /// group's FTP credentials and folder and up to nine distinct process keys. A work group
        /// linked to two selected jobs gives two rows. Nothing happens while m_onLoad is true.
        /// </summary>
        private void TransformGP()
        {
            // Groups & Processes ermitteln
            if (!m_onLoad)
            {
                // A fresh list each time, so rows from an earlier selection never linger in the
                // grid.
                m_groupProcRel = new List<GroupProcessRelation>();

                UserDatabase userDb = m_currentProject.UserDatabase;
                MetaDatabase metaDb = m_currentProject.UserDatabase.MetaDatabase;

                // All work groups ordered by WG_Key, and all processes, are read once and reused
                // for every selected job.
                WORKGROUP[] wgs = metaDb.WORKGROUPS(null, "T0.WG_Key");
                WORKPROC[] wps = metaDb.WORKPROCS();

                foreach (UltraGridRow row in ultraGridJobs.Selected.Rows)
                {
                    JOB job = (JOB)row.ListObject;

                    // Restricts the links to the current job by its primary key in the filter
                    // text.
                    string filter = "T0.JGPX_Job_FK = GUID'" + job.JOB_PK.ToString() + "'";
                    JOBGPX[] jgpxs = userDb.JOBGPXS(filter);

                    if (jgpxs != null && jgpxs.Length > 0)
                    {
                        foreach (WORKGROUP wg in wgs)
                        {
                            try
                            {
                                // Only work groups that this job actually links to produce a row;
                                // groups without links are skipped.
                                var query = jgpxs.Where(r => r.JGPX_WorkGroup_REF == wg.WG_PK);

                                if (query != null && query.Count() > 0)
                                {
                                    GroupProcessRelation grProc = new GroupProcessRelation();
                                    grProc.GP_GroupName = wg.WG_Key;

                                    grProc.Type = ServiceHostTransferType.FTPTransfer;
                                    grProc.UserName = wg.WG_ExportUser;
                                    grProc.Password = wg.WG_ExportPassword;
                                    grProc.RemoteDir = wg.WG_ExportFolder;

                                    m_groupProcRel.Add(grProc);

                                    // Position of the next process column, 1 to 9, filled in the
                                    // order the links come back.
                                    int procCounter = 1;

                                    // Process keys already placed for this group, so a process
                                    // linked more than once appears in one column only.
                                    List<Guid> processed = new List<Guid>();

                                    foreach (JOBGPX jgpx in query)
                                    {
                                        // A link whose process reference is null throws here. The
                                        // catch below swallows it and moves on to the next work
                                        // group, and the row already added for this group stays in
                                        // the list with the columns filled so far.
                                        if (!processed.Contains(jgpx.JGPX_WorkProc_REF.Value))
                                        {
                                            processed.Add(jgpx.JGPX_WorkProc_REF.Value);

                                            // Looks up the process key for the link; a reference
                                            // that matches no process yields null and leaves an
                                            // empty column.
                                            string wpKey = wps.Where(r => r.WP_PK == jgpx.JGPX_WorkProc_REF).Select(r => r.WP_Key).FirstOrDefault();

                                            switch (procCounter)
                                            {
                                                case 1:
	                                                grProc.GP_Process1 = wpKey;
	                                                break;

                                                case 2:
	                                                grProc.GP_Process2 = wpKey;
	                                                break;

                                                case 3:
	                                                grProc.GP_Process3 = wpKey;
	                                                break;

                                                case 4:
	                                                grProc.GP_Process4 = wpKey;
	                                                break;

                                                case 5:
	                                                grProc.GP_Process5 = wpKey;
	                                                break;

                                                case 6:
	                                                grProc.GP_Process6 = wpKey;
	                                                break;

                                                case 7:
                                                    grProc.GP_Process7 = wpKey;
                                                    break;

                                                case 8:
                                                    grProc.GP_Process8 = wpKey;
                                                    break;

                                                case 9:
                                                    grProc.GP_Process9 = wpKey;
                                                    break;

                                            }

                                            procCounter++;

                                            // After the ninth distinct process the loop stops, so
                                            // further processes of the group are not shown.
                                            if (procCounter > 9)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // nothing
                            }
                        }
                    }
                }

                // Binding and layout follow the same pattern as the jobs grid, here with the GP_
                // prefix and m_groupProcCols.
                this.ultraGridGroupProcs.DataSource = this.m_groupProcRel;
                this.ultraGridGroupProcs.ColumnPrefixes = new string[] { "GP_" };
                this.ultraGridGroupProcs.HideColumns();
                this.ultraGridGroupProcs.MakeSimpleGrid();
                this.ultraGridGroupProcs.CreateColumns(m_groupProcCols, 0);

                this.ultraGridGroupProcs.SelectType = SelectType.Extended;
                this.ultraGridGroupProcs.ResetCurrent();

                // Every group starts selected, which also enables Next through the selection
                // change handler.
                btnSelectAllGP_Click(btnSelectAllGP, new EventArgs());
            }
        }

        private void btnSelectAllGP_Click(object sender, EventArgs e)
        {
            ultraGridGroupProcs.SelectAll();
        }

        private void btnDeSelectAllGP_Click(object sender, EventArgs e)
        {
            ultraGridGroupProcs.UnSelectAll();
        }

        private void ultraGridGroupProcs_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            ButtonHandler();
        }

        /// <summary>
        /// Works out the intermediate file names for the export copy and the originals in
        /// SourcePath. Each intermediate name inserts ~$ and a number before .db3, and the number
        /// is raised until no file of that name exists. SetSummary and ExportProject both call
        /// this, so the names shown are recomputed against the disk each time.
        /// </summary>
        private void Target(out string targetProject, out string targetMeta, out string origProject, out string origMeta)
        {
            targetProject = targetMeta = origProject = origMeta = null;

            // With SourcePath and SourceName set, the originals are SourceName.db3 and
            // SourceName_Meta.db3 in that folder.
            string projectFile = Path.Combine(this.SourcePath, this.SourceName);
            string metaFile = projectFile + "_Meta";

            string ext = ".db3";
            origProject = projectFile + ext;
            origMeta = metaFile + ext;

            // Shared by both loops below, so the meta number starts where the project number
            // ended.
            int counter = 0;

            // Destination Project DB
            do
            {
                // Example: if Proj~$1.db3 exists and Proj~$2.db3 does not, the loop ends with
                // Proj~$2.db3 and counter 2.
                counter++;
                targetProject = projectFile + "~$" + counter.ToString() + ext;
            } while (File.Exists(targetProject));

            // Destination Meta DB
            do
            {
                // Continuing that example, the first candidate is Proj_Meta~$2.db3; the counter
                // only goes up after the name is formed, so the meta number is never lower than
                // the project's.
                targetMeta = metaFile + "~$" + counter.ToString() + ext;
                counter++;
            } while (File.Exists(targetMeta));
        }

        /// <summary>
        /// Lets the user browse for the target folder, starting from the current text or C:\ when
        /// it is empty, then validates and stores the choice.
        /// </summary>
        private void buttonTarget_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = Translation.Msg(CLASS_NAME, "msgChooseExportLocation", "Choose the location for the export (FTP location).");
            folderBrowserDialog.SelectedPath = (string.IsNullOrEmpty(textTargetFolder.Text)) ? @"C:\" : textTargetFolder.Text;
            folderBrowserDialog.ShowNewFolderButton = true;

            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                textTargetFolder.Text = folderBrowserDialog.SelectedPath;
                // Calls the validation handler directly, since setting Text from code does not
                // raise Validated; this saves a valid folder to configuration immediately.
                textTarget_Validated(textTargetFolder, new EventArgs());
            }
        }

        /// <summary>
        /// Accepts a non-empty folder that exists on disk and saves it as RemoteFolder in the
        /// [ProjectExportSettings] section. Anything else shows an error and restores
        /// m_targetFolder, the value loaded in GetDefaults rather than the last valid entry.
        /// </summary>
        private void textTarget_Validated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textTargetFolder.Text) && Directory.Exists(textTargetFolder.Text))
            {
                // Save in Configuration
                if (m_configuration != null)
                {
                    // Saved with Set followed by Save so the folder is on disk at once,
                    // independent of SaveOptions.
                    m_configuration.Set(@"[ProjectExportSettings]", "RemoteFolder", ConfigControl.Writeable, textTargetFolder.Text);
                    m_configuration.Save();
                }
            }
            else
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgIllegalFolder", "The target folder must not be empty or does not exist!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                textTargetFolder.Text = m_targetFolder;
            }
        }

        /// <summary>
        /// An empty target file name is rejected and replaced by the name generated in ShowDialog;
        /// any non-empty text is accepted as it stands.
        /// </summary>
        private void textTargetFile_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textTargetFile.Text))
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgIllegalFile", "The target file (project name) must not be empty!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                textTargetFile.Text = m_targetFile;
            }
        }

        private void comboServiceHost_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the transfer description editor for the target folder, using the folder for both
        /// name and path. Nothing happens while the folder box is empty.
        /// </summary>
        private void buttonEditTransfer_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textTargetFolder.Text))
            {
                TransferInfo transfer = new TransferInfo();
                transfer.TransferName = textTargetFolder.Text;
                transfer.TransferPath = textTargetFolder.Text;
                transfer.TransferPlanName = null;

                transfer.ShowDialog(this, 2);
            }
        }

	    /// <summary>
	    /// Refills the summary table shown on the last step: job and group selection, the option
	    /// check boxes, the intermediate file names from Target, the FTP target, the transfer file
	    /// found in the target folder and the enabled state of each plan folder.
	    /// </summary>
	    private void SetSummary()
        {
			// Cleared first because the summary panel can be entered several times during one
			// wizard run.
			m_summary.Rows.Clear();

			string projectTargetFile;
            string metaTargetFile;
            string origProject;
            string origMeta;

            string target = Translation.Txt(CLASS_NAME, "txtMultipleJobs", "<multiple jobs...>");
            string group = Translation.Txt(CLASS_NAME, "txtNultipleGroups", "<multiple groups...>");

            // Only the two intermediate names are shown; the original paths returned here are not
            // used in the summary.
            Target(out projectTargetFile, out metaTargetFile, out origProject, out origMeta);

            // With exactly one job selected its JOB_Key is shown; with more or none the translated
            // multiple jobs text stays.
            if (ultraGridJobs.NoOfSelected() == 1)
            {
                target = ultraGridJobs.Selected.Rows[0].Cells["JOB_Key"].Value?.ToString() ?? "";
            }

            // Each selected group is appended with a leading comma and space; the Substring(2) in
            // the table row below drops the first separator, so groups A and B show as A, B.
            if (ultraGridGroupProcs.NoOfSelected() > 0)
            {
                group = "";

                foreach (UltraGridRow grProc in ultraGridGroupProcs.Selected.Rows)
                {
                    // Group names are read from the grid cells of the selected rows, so sorting or
                    // grouping in the grid does not change which rows are listed.
                    group += ", "  + grProc.Cells["GP_GroupName"].Value?.ToString();
                }
            }

			this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary01", "Job(s)"), target);
	        this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary02", "Group(s)"), group.Substring(2));
	        this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary03", "All plan numbers"), checkAllPlanNumbers.Checked.ToString("Y/N"));
            this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary04", "Including price"), checkBoQIncludingPrice.Checked.ToString("Y/N"));
            this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary05", "Including estimated quantities"), checkIncludingEstimQuant.Checked.ToString("Y/N"));
            this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary06", "Only newer BoQ"), checkOnlyNewerBoQ.Checked.ToString("Y/N"));
		    this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary07", "Database Format"), "SQLITE (*.db3)");
            this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary08", "Target project (intermediate)"), projectTargetFile);
            this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary09", "Target meta (intermediate)"), metaTargetFile);
	        this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary12", "Target folder (FTP)"), textTargetFolder.Text);
			this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary14", "Target file name (FTP)"), textTargetFile.Text);
			this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary13", "Delete existing transfer file"), checkDeleteTransfer.Checked.ToString("Y/N"));
		    this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary11", "Full Data Export"), checkFullDataExport.Checked.ToString("Y/N"));
	        this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary15", "Verbose Logging"), m_verboseLogging.ToString("Y/N"));

			// The transfer file is looked for directly in the target folder, the same place
			// btnNext_Click checks and UploadProject copies it from.
			string transferFile = Path.Combine(textTargetFolder.Text, TRANSFER_FILE);

             if (File.Exists(transferFile))
            {
                TransferInfoFile transfer = new TransferInfoFile();
                transfer.ReadXml(transferFile);

                // Shows the file name and the T_Name value of the first row of the Transfer table.
                string transferInfo = TRANSFER_FILE + ";" + transfer.Tables["Transfer"].Rows[0]["T_Name"]?.ToString();

                this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary21", "Transfer file"), transferInfo);
            }
            else
            {
                this.AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary22", "Transfer file"), "No transfer file found!");
            }

            // One row per template folder, taken from the plan loaded by GetDefaults or refreshed
            // after the settings dialog.
            if (m_exportPlan != null)
            {
                foreach (ServiceHostTransfer.Plan plan in m_exportPlan)
                {
                    this.AddInfoToSummaryTable("Folder: " + plan.Directory, plan.Enabled.ToString("Y/N"));
                }
            }
        }

        /// <summary>
        /// Loads stored settings into the controls and the export plan. panelMask is compared by
        /// equality: 31 loads the option check boxes, target folder and plan, 4 reloads only the
        /// plan and the verbose flag, and any other value changes nothing. Nothing is loaded
        /// without a configuration.
        /// </summary>
        private void GetDefaults(int panelMask)
        {
			// General
			if (m_configuration != null)
			{
				object[] values;

				// The third argument of each Get is the default used when the key is missing, for
				// example true for AllPlanNumbers and false for OnlyNewerBoQ.
				if (panelMask == 31) // all
	            {
                    values = m_configuration.Get(@"[ProjectExportSettings]", "AllPlanNumbers", true);
                    checkAllPlanNumbers.Checked = BaseConfig.Scalar<bool>(values, 0);

                    values = m_configuration.Get(@"[ProjectExportSettings]", "BoQIncludingPrice", true);
		            checkBoQIncludingPrice.Checked = BaseConfig.Scalar<bool>(values, 0);

		            values = m_configuration.Get(@"[ProjectExportSettings]", "BoQIncludingEstimQuant", true);
		            checkIncludingEstimQuant.Checked = BaseConfig.Scalar<bool>(values, 0);
		            
		            values = m_configuration.Get(@"[ProjectExportSettings]", "OnlyNewerBoQ", false);
		            checkOnlyNewerBoQ.Checked = BaseConfig.Scalar<bool>(values, 0);

					values = m_configuration.Get(@"[ProjectExportSettings]", "ExportWithoutObservations", false);
					checkObjectsWithNoObservations.Checked = BaseConfig.Scalar<bool>(values, 0);
					
		            values = m_configuration.Get(@"[ProjectExportSettings]", "RemoteFolder", @"C:\");
		            // Also stored in m_targetFolder so that later invalid entries fall back to
		            // this loaded value.
		            textTargetFolder.Text = m_targetFolder = BaseConfig.Scalar<string>(values, 0);

		            values = m_configuration.Get(@"[ProjectExportSettings]", "DeleteTransferFiles", false);
		            checkDeleteTransfer.Checked = BaseConfig.Scalar<bool>(values, 0);

					var items = (new List<AdvancedItem>());
					items.Add(new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "txtExportOnly", "Export only (no upload)") }, "<none>", "None"));
					items.Add(new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "txtImmUpload", "Upload immediately") }, "<immediate>", "Immediate"));
					items.Add(new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "txtLocalHost", "To local service host") }, "<local>", "Local"));

					values = m_configuration.Get(@"[ProjectExportSettings]", "FullDataExport", false);
		            checkFullDataExport.Checked = BaseConfig.Scalar<bool>(values, 0);
				}

                // Rebuilds the plan from scratch each time, so settings changed in the settings
                // dialog replace the old list.
                if (panelMask == 4 || panelMask == 31) // plan
                {
                    m_exportPlan = new List<ServiceHostTransfer.Plan>();

                    // The template supplies the list of folder names the plan covers; each folder
                    // gets Folder_ and Mask_ keys of its own in configuration.
                    V9FileStructure templ = new V9FileStructure("");

                    foreach (string folder in templ.FolderList)
                    {
                        ServiceHostTransfer.Plan plan = new ServiceHostTransfer.Plan();

                        // A folder with no stored Folder_ entry counts as enabled, because the
                        // default here is true.
                        values = m_configuration.Get(@"[ProjectExportSettings]", "Folder_" + folder, true);
                        plan.Directory = folder;
                        plan.Enabled = BaseConfig.Scalar<bool>(values, 0);

                        // A missing mask entry gives a null IncludeMasks for that folder.
                        values = m_configuration.Get(@"[ProjectExportSettings]", "Mask_" + folder, null);
                        plan.IncludeMasks = BaseConfig.Scalar<string>(values, 0);

                        plan.Successful = false;

                        m_exportPlan.Add(plan);
                    }
                    
                    // Verbose logging is read from the [Setting] section, not from the export
                    // settings section.
                    values = m_configuration.Get(@"[Setting]", "ProjectExportVerboseLogging", false);
                    m_verboseLogging = BaseConfig.Scalar<bool>(values, 0);
                }
            }
        }

        /// <summary>
        /// Writes the option and target check boxes back to the [ProjectExportSettings] section and
        /// saves the file. RemoteFolder is not written here; textTarget_Validated saves it
        /// separately.
        /// </summary>
        private void SaveOptions()
        {
            // Save in Configuration
            if (m_configuration != null)
            {
                m_configuration.Set(@"[ProjectExportSettings]", "AllPlanNumbers", ConfigControl.Writeable, checkAllPlanNumbers.Checked);
                m_configuration.Set(@"[ProjectExportSettings]", "BoQIncludingPrice", ConfigControl.Writeable, checkBoQIncludingPrice.Checked);
                m_configuration.Set(@"[ProjectExportSettings]", "BoQIncludingEstimQuant", ConfigControl.Writeable, checkIncludingEstimQuant.Checked);
                m_configuration.Set(@"[ProjectExportSettings]", "OnlyNewerBoQ", ConfigControl.Writeable, checkOnlyNewerBoQ.Checked);
                m_configuration.Set(@"[ProjectExportSettings]", "ExportWithoutObservations", ConfigControl.Writeable, checkObjectsWithNoObservations.Checked);
                m_configuration.Set(@"[ProjectExportSettings]", "DeleteTransferFiles", ConfigControl.Writeable, checkDeleteTransfer.Checked);
                m_configuration.Set(@"[ProjectExportSettings]", "FullDataExport", ConfigControl.Writeable, checkFullDataExport.Checked);

				m_configuration.Save();
            }
        }

	    /// <summary>
	    /// Opens the export settings dialog; when it closes with OK the folder plan is reloaded
	    /// from configuration so the next upload uses the new choices.
	    /// </summary>
	    protected override void wizardSettingsButton_Click(object sender, EventArgs e)
	    {
			ExportSettings sf = new ExportSettings();
			if (sf.ShowDialog() == DialogResult.OK)
			{
				// Mask 4 refreshes only the plan and the verbose flag, leaving the user's current
				// check box choices alone.
				GetDefaults(4);
			}
		}

        /// <summary>
        /// On steps before the summary, Next just advances through the base. On the summary step,
        /// marked by the base flag m_panSummaryOnLoaded, it locks the wizard, saves the options,
        /// prepares the progress bar and runs the whole export and upload.
        /// </summary>
        protected override void btnNext_Click(object sender, EventArgs e)
        {
            if (!m_panSummaryOnLoaded)
            {
                base.btnNext_Click(sender, e);
            }
            else
            {
                // Buttons and panel loading are switched off before the long export starts, so the
                // wizard cannot be navigated while it runs.
                this.SetAllButtonEnable();
                this.SetAllPanelLoadPermissionToFalse();

                SaveOptions();

                this.SetProgressBarValues();

                // A missing transfer file only produces a warning and opens the editor; the upload
                // below runs whether or not the user creates it.
                if (!File.Exists(Path.Combine(textTargetFolder.Text, TRANSFER_FILE)))
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgTransferNotExist", "VX Transfer File does not exist!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.buttonEditTransfer_Click(buttonEditTransfer, new EventArgs());
                }

                // Runs synchronously on the UI thread; progress is reported through ShowProgress.
                UploadProject();
            }
        }

        /// <summary>
        /// Marks the wizard finished and closes it with OK, the value ShowDialog returns.
        /// </summary>
        protected override void btnFinish_Click(object sender, EventArgs e)
        {
            IsFinished = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Progress callback shared by this class and the transfer objects. Each call counts one
        /// step and moves the bar to the step count divided by m_cntDivider, then shows the text;
        /// the colour, style and option arguments are ignored.
        /// </summary>
        private void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option)
        {
            m_cntRecords++;

            // Example: with 3000 local files the divider is 4, so 1200 calls put the bar at 300.
            // With 500 files the divider is about 0.667 and each call moves the bar by 1.5.
            UpdateProgressBar(sender, (int)(m_cntRecords/m_cntDivider));

            UpdateStatusLabel(text);
        }

        /// <summary>
        /// Runs the whole export: opens a log under the protocol path, builds the intermediate
        /// databases through ExportProject, uploads the project folder and the two database files
        /// under the target file name, writes origin and transfer files, uploads global folders,
        /// rewrites the project record in the uploaded database, updates the work group list files,
        /// then closes the log and sets the finish message. Failures are logged and set the error
        /// flag rather than stopping the run.
        /// </summary>
        private void UploadProject()
        {
            // Create Error Logger
            m_startTime = DateTime.Now;
            // The log file name is built from the target file name and the fixed tag passed here;
            // OpenErrorLogger also closes any logger still open.
            ErrorLogger errLogger = OpenErrorLogger(Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, ErrorLogger.CreateFileName(textTargetFile.Text, "Work_Group_Export")));
            errLogger.WriteProcessInfo("TORLATIX.ValvaRia[.APPS.Transfer.ExportWizard]", ValvaRiaLib.AssemblyInfo[1], ValvaRiaLib.AssemblyInfo[2], "UploadProject(ExportProject())");

            errLogger.SourceInfo[1] = "Source folder      = ";
            errLogger.DestinationInfo[1] = "Destination folder = ";

            // The source line shows the parent folder of SourcePath; the destination is target
            // folder plus target file name.
            errLogger.WriteSourceInfo(Path.GetDirectoryName(this.SourcePath), null, null);
            errLogger.WriteDestinationInfo(Path.Combine(textTargetFolder.Text, textTargetFile.Text));

            errLogger.WriteLine();

            errLogger.WriteTextLine("Process starts at " + m_startTime.ToString());
            errLogger.WriteNewLine();

            // Do the job
            string dstProject;
            string dstMeta;
            string sourceProject;
            string sourceMeta;
            List<string> originLines;
            string catalog;
            // Returns the number of copied records, 0 when a database could not be created or
            // opened, in which case nothing is uploaded and only an error is logged.
            int no = ExportProject(out dstProject, out dstMeta, out sourceProject, out sourceMeta, out originLines, out catalog);

            if (no > 0)
            {
                // The local folder to upload is the one holding the intermediate project database,
                // or its parent when that folder is named DB.
                string srcPath = Path.GetDirectoryName(dstProject);

                // Example: a project at D:\Projects\P\DB\P~$1.db3 gives D:\Projects\P as the
                // folder to upload.
                if (srcPath.EndsWith(Path.DirectorySeparatorChar + "DB"))
                {
                    srcPath = Path.GetDirectoryName(srcPath);
                }

                string baseName;

                string ext = ".db3";

                // The remote project name is the target file name; only when it is empty does the
                // local folder name serve instead.
                if (!string.IsNullOrEmpty(textTargetFile.Text))
                {
                    baseName = textTargetFile.Text;
                }
                else
                {
                    baseName = Path.GetFileName(srcPath);
                }

                string metaName = baseName + "_Meta";

                // Count
                m_maxRecords = Directory.GetFiles(srcPath, "*", SearchOption.AllDirectories).Length;
                // Example: 1000 files give 1.333, raised to 2 by Math.Ceiling below; values of 1
                // or less are kept as they are.
                m_cntDivider = (m_maxRecords / 750);

                if (m_cntDivider > 1)
                {
                    m_cntDivider = Math.Ceiling(m_cntDivider);
                }

                string remDir = textTargetFolder.Text;
                string remHost;
                ServiceHostTransferType type;

                // A UNC target uses a network copy, anything else FTP. For \\server\share\dir the
                // search starting at index 3 finds the backslash after the server name, so the
                // host is \\server.
                if (remDir.StartsWith(@"\\"))
                {
                    remHost = remDir.Substring(0, remDir.IndexOf(@"\", 3));
                    type = ServiceHostTransferType.NetTransfer;
                }
                else
                {
                    // For a drive path such as D:\Export the root D:\ loses its backslash and D:
                    // becomes the host.
                    remHost = Path.GetPathRoot(remDir).Replace(@"\", "");
                    type = ServiceHostTransferType.FTPTransfer;
                }

                this.UpdateProgressBar(0);
                ShowProgress(this, Translation.Txt(CLASS_NAME, "txtStartExport", "Starting export to remote directory [{0}]...", remDir), Color.Black, FontStyle.Regular, 0);
                WriteErrorText("Starting export to remote directory [" + remDir + "]...\n");

                // The transfer object is disposed in the finally block whatever happens below.
                ServiceHostTransfer transfer = new ServiceHostTransfer(type);
                try
                {
                    // Progress and per-file events feed ShowProgress and Transfer_FileTransfered;
                    // they are detached again after the work and before disposal.
                    transfer.ProgressHandler += ShowProgress;
                    transfer.FileTransferedHandler += Transfer_FileTransfered;

                    // Reset per run so the .dir file only describes this upload.
                    m_fileList = "";
                    m_fileCount = 0;
                    m_fileSize = 0;
                
                    WriteErrorText("Open (host or directory): " + remDir + "...\n\n");

                    // When the host cannot be opened nothing is copied; the else branch logs the
                    // error and shows the last response and Win32 details.
                    if (transfer.Open(remHost))
                    {
                        // The remote path drops the host part of the target folder and adds the
                        // base name; for \\server\share\dir and base P this gives \share\dir\P.
                        string dstPath = Path.Combine(remDir.Replace(remHost, ""), baseName);

                        WriteErrorText("Copying files...\n");

                        bool result;

                        // Full data export uploads the whole local folder; otherwise only the
                        // folders and masks enabled in m_exportPlan are uploaded.
                        if (checkFullDataExport.Checked)
                        {
                            result = transfer.UploadDirectory(srcPath, dstPath, true);
                        }
                        else
                        {
                            result = transfer.UploadPlan(srcPath, dstPath, m_exportPlan);
                        }

                        // A failed folder upload is logged, and the database and bookkeeping
                        // uploads below still run.
                        if (!result)
                        {
                            WriteErrorText(null, new Exception("Cannot export directory [" + srcPath + "] to remote directory [" + dstPath + "]!"));
                        }

                        // The intermediate file is uploaded under the final name, base name plus
                        // .db3 inside the remote DB folder, dropping the ~$ number.
                        string remoteProjectFile = Path.Combine(dstPath, "DB", baseName + ext);
                        if (!transfer.UploadFile(dstProject, remoteProjectFile))
                        {
                            WriteErrorText(null, new Exception("Cannot export project file [" + dstProject + "] to remote file [" + remoteProjectFile + "]!"));
                        }

                        // The meta database is renamed the same way to base name plus _Meta.db3.
                        string remoteMetaFile = Path.Combine(dstPath, "DB", metaName + ext);
                        if (!transfer.UploadFile(dstMeta, remoteMetaFile))
                        {
                            WriteErrorText(null, new Exception("Cannot export meta project file [" + dstMeta + "] to remote file [" + remoteMetaFile + "]!"));
                        }


                        // Write origin to a file
                        string remoteFileOrigin = Path.Combine(dstPath, @"Misc\Transfer\Origin.txt");

						// The origin lines, starting with 0 and followed by the connection details
						// gathered in ExportProject, are written locally into the project folder
						// and then uploaded to the same relative place.
						string originFile = Path.Combine(srcPath, @"Misc\Transfer\Origin.txt");
                        File.WriteAllLines(originFile, originLines, Encoding.UTF8);

                        if (!transfer.UploadFile(originFile, remoteFileOrigin))
                        {
                            WriteErrorText(null, new Exception("Cannot export origin file [" + originFile + "] to remote file [" + remoteFileOrigin + "]!"));
                        }

                        // The transfer description from the target folder is copied into the
                        // project's Misc\Transfer folder on the remote side.
                        string remoteFileInfo = Path.Combine(dstPath, "Misc", "Transfer", TRANSFER_FILE);
                        string originFileInfo = Path.Combine(textTargetFolder.Text, TRANSFER_FILE);

                        if (!transfer.UploadFile(originFileInfo, remoteFileInfo))
                        {
                            WriteErrorText(null, new Exception("Cannot export transfer info file [" + originFileInfo + "] to remote file [" + remoteFileInfo + "]!"));
                        }

                        // Global
                        List<string> lines = new List<string>();
                        try
                        {
                            // The global list is read from the target folder path as typed, not
                            // through the transfer object. Any exception in this block is
                            // swallowed, so a malformed list only skips the global uploads.
                            string globalFile = Path.Combine(remDir, TRANSFER_GLOBAL, TRANSFER_DIR);
                            if (File.Exists(globalFile))
                            {
                                lines = File.ReadAllLines(globalFile, Encoding.UTF8).ToList();

                                foreach (string line in lines)
                                {
                                    if (!string.IsNullOrEmpty(line))
                                    {
                                        // path|subdir
                                        string[] terms = line.Split('|');

                                        // Lines without a | separator are ignored; extra fields
                                        // after the second are not used.
                                        if (terms.Length > 1)
                                        {
                                            // Example: the line C:\Data|Maps uploads C:\Data to
                                            // the Maps folder under Global in the remote target
                                            // path.
                                            transfer.UploadDirectory(terms[0], Path.Combine(remDir.Replace(remHost, ""), TRANSFER_GLOBAL, terms[1]), true);
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // All suppressed
                        }

                        WriteErrorText("End copying files...\n");

                        this.ProgressMaximum();

                        // The uploaded project database is opened again through host and remote
                        // path to fix the project record it contains.
                        FileInfo remoteProject = new FileInfo(remHost + @"\" + remoteProjectFile);
                        DataConnector tarConn = new DataConnector(DatabaseType.SQLite, remoteProject.DirectoryName, remoteProject.Name);
                        // The connection attempt uses the same arguments as the other TryConnect
                        // calls in this class; on failure the record is left as copied and an
                        // error is logged.
                        if (tarConn.TryConnect(false, 5, false) == CheckStateType.Success)
                        {
                            WriteErrorText("Reconnecting meta project [" + tarConn.InformationEx.FullName + "] ...\n");

                            // Update target project
                            UserDatabase tarDb = new UserDatabase(new DataConnector(tarConn, "WCUSER", true));

                            // Reads the project record of the uploaded copy; an invalid or missing
                            // record is logged as an error.
                            Project project = tarDb.CurrentProject();

                            if (BaseObjects.IsValid(project))
                            {
                                // The record is pointed at a folder named after the base name
                                // under the application's project root, with its meta database as
                                // base name _Meta.db3 in that folder's DB sub-folder, matching the
                                // names used for the uploads above.
                                string projectPath = Path.Combine(TORLATIXCommon.Application.Environment.ProjectRoot, baseName);

                                project.Data.PRJ_Key = baseName;
                                project.Data.PRJ_Path = projectPath;
                                project.Data.PRJ_MetaDatabaseType = "SQLITE";
                                project.Data.PRJ_MetaServerOrPath = Path.Combine(projectPath, "DB");
                                project.Data.PRJ_MetaDatabase = metaName + ext; 

                                tarDb.Update(project);
                                tarDb.Commit();

                                // The commit result is checked through CurrentState; a failed
                                // update is logged with the stored exception.
                                if (!tarDb.CurrentState.Executed)
                                {
                                    WriteErrorText("Cannot update database file [" + tarConn.InformationEx.FullName + "]!", new Exception(tarDb.CurrentState.Exception));
                                }
                            }
                            else
                            {
                                WriteErrorText(null, new Exception("No or invalid project in database!"));
                            }
                        }
                        else
                        {
                            WriteErrorText(null, new Exception("Cannot access database file [" + tarConn.InformationEx.FullName + "]!"));
                        }

                        WriteErrorText("End reconnecting meta project...\n");

                        WriteErrorText("Creating/updating work group files...\n");

                        // Each selected group gets a text file in the target folder listing
                        // exported project names, one per line.
                        foreach (UltraGridRow row in ultraGridGroupProcs.Selected.Rows)
                        {
                            GroupProcessRelation grProc = (GroupProcessRelation)row.ListObject;
                            // The group name is made into a valid file name before .txt is added,
                            // so groups with characters not allowed in paths still get a file.
                            string grFile = Path.Combine(remDir, V9FileStructure.GetValidFolderAndFilename(grProc.GP_GroupName) + ".txt").Trim();

	                        lines = new List<string>();

                            // With Delete existing transfer files checked, an existing list is
                            // replaced by a new one holding only this project; otherwise its lines
                            // are read so the name is appended.
                            if (File.Exists(grFile))
                            {
                                if (checkDeleteTransfer.Checked)
                                {
                                    // Neue Datei
                                }
                                else
                                {
                                    // Einfügen mit Dublettenprüfung
                                    lines = File.ReadAllLines(grFile, Encoding.UTF8).ToList();
                                }
                            }

                            try
                            {
                                // Avoids a duplicate entry when the same project is exported again
                                // into the same group.
                                if (!lines.Contains(baseName))
                                {
                                    lines.Add(baseName);
                                }

                                // Each group's file write is in its own try, so one failing file
                                // is logged and the other groups are still processed.
                                File.WriteAllLines(grFile, lines,	Encoding.UTF8);
                                // The .dir file for the project is written on each pass through
                                // the loop with the same content: a count|size header line, then
                                // the file list collected during transfer.
                                File.WriteAllText(Path.Combine(remDir, baseName + ".dir"), m_fileCount.ToString() + "|" + m_fileSize.ToString() + "\r\n" + m_fileList, Encoding.UTF8);
                            }
                            catch (Exception innerEx)
                            {
                                WriteErrorText(null, innerEx);
                            }
                        }

                        WriteErrorText("End creating/updating work group files...\n");
                    }
                    else
                    {
                        // Logging the exception also sets the error flag, so the run ends with the
                        // error message and log link.
                        WriteErrorText(null, new Exception("Cannot open (host or directory): " + remDir));

                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgHost2", "Host: ") + remHost + Translation.Msg(CLASS_NAME, "msgNotAvailable3", " not available! ") + transfer.LastResponse + " / " + transfer.LastWin32Error + " / " + transfer.LastWin32Detail, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Handlers are removed only on this path; an exception above skips these lines
                    // and goes straight to the finally block.
                    transfer.ProgressHandler -= ShowProgress;
                    transfer.FileTransferedHandler -= Transfer_FileTransfered;
                }
                finally
                {
                    transfer?.Dispose();
                }
            }
            else
            {
                // Reached when ExportProject returned 0 records; sourceProject is the original
                // project file from Target.
                WriteErrorText(null, new Exception("Cannot export project: " + sourceProject));
            }

            if (m_errorHappens)
            {
                WriteErrorText("Work Group project exported with errors!");
            }
            else
            {
                // The count written is m_cntRecords, the number of progress calls during the run.
                WriteErrorText(m_cntRecords + " files copied/exported.");
                WriteErrorText("Work Group project successfully exported!");
            }

            WriteErrorText("");

            m_endTime = DateTime.Now;

            WriteErrorText("");
            WriteErrorLine("Process ends at " + m_endTime.ToString());
            WriteErrorLine("Duration " + (m_endTime - m_startTime).ToString());
            WriteErrorText("");

            CloseErrorLogger();

            // With errors the finish text links to this run's log file; success clears the link.
            // The error path returns before the final ProgressMaximum.
            if (m_errorHappens)
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinishErrors", "Project exported with errors!");

                this.LinkFilePath = this.ErrorLogFile;

                m_projectLogFile = this.ErrorLogFile;

                this.SetErrorsMessage();

                return;
            }
            else
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinishSuccess", "Project successfully exported!");

                this.LinkFilePath = null;

                m_projectLogFile = null;

                this.SetSuccessfulMessage();
            }

            ProgressMaximum();
        }

        /// <summary>
        /// Records each file the transfer reports. The target folder text is removed from the path
        /// and leading slashes or backslashes are trimmed, so a file at D:\Export\P\DB\P.db3 with
        /// target D:\Export is listed as P\DB\P.db3, followed by its time and size. Counts and
        /// total size feed the header of the .dir file.
        /// </summary>
        private void Transfer_FileTransfered(object sender, string file, DateTime fileTime, long fileSize)
        {
            string line = file.Replace(textTargetFolder.Text, "").TrimStart('/', '\\') + "|" + fileTime.ToString() + "|" + fileSize.ToString() + "\r\n";
            m_fileList += line;
            m_fileCount++;
            m_fileSize += fileSize;

            if (m_verboseLogging)
            {
                WriteErrorText(file);
            }
        }

		/// <summary>
		/// Creates the intermediate project and meta SQLite databases next to the original and
		/// copies the chosen data into them. It returns the sum of both CopyFast results, or 0 when
		/// the project database cannot be created or the original cannot be opened. The out
		/// parameters carry the file names from Target, the origin lines for Origin.txt and the key
		/// of the last job of type REH found.
		/// </summary>
		private int ExportProject(out string targetProject, out string targetMeta, out string origProject, out string origMeta, out List<string> originLines, out string catalog)
        {
            int cntProcessed = 0;

            Cursor.Current = Cursors.WaitCursor;

            ShowProgress(this, Translation.Txt(CLASS_NAME, "txtStartExporting", "Starting project export..."), Color.Black, FontStyle.Regular, 0);

            Target(out targetProject, out targetMeta, out origProject, out origMeta);

            originLines = new List<string>(){"0"}; // Local project as default
            catalog = null;

            // Source
            ConnectionInfo srcInfo = new ConnectionInfo();
            // Despite its name srcInfo describes the new intermediate project file, the
            // destination of the copy.
            srcInfo.DatabaseType = DatabaseType.SQLite;
            srcInfo.ServerOrPath = Path.GetDirectoryName(targetProject);
            srcInfo.DatabaseName = Path.GetFileName(targetProject);
            srcInfo.Authentication = AuthenticationType.FileAccess;

            // Any leftover file of that name is deleted before the database is created.
            CoreLib.DeleteFile(srcInfo.FullName);

            // Recorded before creation, so CreatedDataFilePath names the file even if a later step
            // fails.
            m_createdDataFilePath = Path.Combine(srcInfo.ServerOrPath, srcInfo.DatabaseName);

            this.UpdateProgressBar(100);
            ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCreateProject", "Creating project database..."), Color.Black, FontStyle.Regular, 0);

            // Create Project SQLite file
			if (UserDatabase.Create(4096, srcInfo, "") == null)
			{
                // The copy only proceeds when Create returns null; the original project's
                // connection details are then added to the origin lines.
                ConnectionInfo origConn = CurrentProject.UserDatabase.Connector.InformationEx;

                origConn.ToTextLines(originLines);

                // Origin
                DataConnector origin = new DataConnector(origConn);
                // The record count of the original is read once and used to size the progress
                // steps of the copy.
                if (origin.TryConnect(false, 5, false) == CheckStateType.Success)
                {
                    origin.Open();
                    long origCnt = origin.CountRecords();
                    origin.Close();

                    DataConnector tarDataConn = new DataConnector(srcInfo);

                    // The copy runs under the WCUSER scheme, with the record keys in
                    // PrimaryKeyList choosing which jobs, sections and nodes go across.
                    DatabaseTransfer transf = new DatabaseTransfer(this.SystemDatabase, "WCUSER");
                    transf.ProgressHandler += ShowProgress;

	                transf.PrimaryKeyList = new Dictionary<string, List<Guid>>();

	                transf.SrcConnector = origin;
                    transf.DstConnector = tarDataConn;

                    // A second connection to the original, used to read job links and to update
                    // passport positions before copying.
                    UserDatabase srcUserDb = new UserDatabase(new DataConnector(origin, "WCUSER", true));

	                List<Guid> selectedJobs = new List<Guid>();
	                List<Guid> selectedSections = new List<Guid>();
	                List<Guid> selectedNodes = new List<Guid>();

                    // The job grid decides the scope unless the VX filter box is checked and
                    // FilterActive is set, in which case the filtered sections, laterals and nodes
                    // decide it.
                    if (!checkUseVXFilter.Checked || !FilterActive)
                    {
                        if (ultraGridJobs.Selected.Rows.Count > 0)
                        {
                            foreach (UltraGridRow row in ultraGridJobs.Selected.Rows)
                            {
                                Guid jobPk = (Guid)row.Cells["JOB_PK"].Value;
                                // A job of type REH sets the catalog out value; with several such
                                // jobs the last one read wins.
                                if ((string)row.Cells["JOB_Type"].Value == "REH")
                                {
                                    catalog = (string)row.Cells["JOB_Key"].Value;
                                }

                                selectedJobs.Add(jobPk);

                                // Object links of the job with a non-null object reference: SEC
                                // and LAT entries are gathered as sections, NOD entries as nodes,
                                // and other types are ignored.
                                JOBOBJX[] objx = srcUserDb.JOBOBJXS($"(T0.JOX_Job_REF = GUID'{jobPk}') AND (T0.JOX_Object_REF Is Not Null)");

                                if (objx != null)
                                {
                                    foreach (JOBOBJX subObj in objx)
                                    {
                                        switch (subObj.JOX_Type)
                                        {
                                            case "SEC":
                                            case "LAT":
                                                selectedSections.Add(subObj.JOX_Object_REF.Value);
                                                break;

                                            case "NOD":
                                                selectedNodes.Add(subObj.JOX_Object_REF.Value);
                                                break;
                                        }
                                    }
                                }

                                // Passports!!!!
                                JOBPOS[] posn = srcUserDb.JOBPOSS($"T0.POS_Job_FK = GUID'{jobPk}'"); // All passports

                                if (posn != null && posn.Length > 0)
                                {
                                    foreach (JOBPOS p in posn)
                                    {
                                        if (!string.IsNullOrEmpty(p.POS_Text1)) // Rahmentext
                                        {
                                            // Passport positions with a text and a status of 0 or
                                            // empty are set to status 1 and saved in the original
                                            // database, so this changes the source project before
                                            // it is copied.
                                            if (p.POS_GAEBStatus == "0" || string.IsNullOrEmpty(p.POS_GAEBStatus))
                                            {
                                                p.POS_GAEBStatus = "1"; // Verrechnungsposition

                                                srcUserDb.Update(p);
                                            }
                                        }
                                    }

                                    // Committed once per job that has positions, after all its
                                    // positions are updated.
                                    srcUserDb.Commit();
                                }
                            }

                            // Jobs are only added as a key list when at least one was selected.
                            if (selectedJobs.Count > 0)
                            {
                                transf.PrimaryKeyList.Add("JOB", selectedJobs);
                            }

                            // When either list has entries both SECTION and NODE lists are added,
                            // so one of them may be an empty list.
                            if (selectedSections.Count > 0 || selectedNodes.Count > 0) // ein Zweig haut rein
                            {
                                transf.PrimaryKeyList.Add("SECTION", selectedSections);
                                transf.PrimaryKeyList.Add("NODE", selectedNodes);
                            }
                        }
                    }
                    else
                    {
                        // Sections & Laterals

						// Defaults
						if (FilteredSections != null && FilteredSections.Count() > 0)
						{
							// SECINSP --> SECTIONS
							foreach (Guid objPk in FilteredSections)
							{
								// For each filtered section, finds the jobs that have an
								// inspection of it by joining section, inspections and jobs;
								// SECINSPS and JOBS are read in full for each section.
								var query = from r1 in srcUserDb.SECTIONS($"T0.OBJ_PK = GUID'{objPk}'") join r2 in srcUserDb.SECINSPS() on r1.OBJ_PK equals r2.INS_Section_FK  join r3 in srcUserDb.JOBS() on r2.INS_Job_FK equals (Guid?)r3.JOB_PK select r3;

								// Distinct keeps each job once per section; the Contains check
								// below keeps it once across sections.
								foreach (JOB job in query.Distinct())
								{
									Guid jobPk = job.JOB_PK;

									if (job.JOB_Type == "REH")
									{
										catalog = job.JOB_Key;
									}

									if (!selectedJobs.Contains(jobPk))
									{
										selectedJobs.Add(jobPk);
									}
								}
							}

							// The filtered sections are added as given, independent of whether any
							// job was found for them.
							transf.PrimaryKeyList.Add("SECTION", FilteredSections.ToList());
						}

			            if (FilteredLaterals != null && FilteredLaterals.Count() > 0)
			            {
				            // Laterals share the SECTION list: appended when sections were already
				            // added, otherwise they become the list.
				            if (transf.PrimaryKeyList.ContainsKey("SECTION"))
				            {
					            transf.PrimaryKeyList["SECTION"].AddRange(FilteredLaterals.ToList());
				            }
				            else
				            {
					            transf.PrimaryKeyList.Add("SECTION", FilteredLaterals.ToList());
				            }
			            }

                        // Nodes are taken from the node filter only; no jobs are derived from
                        // them.
                        if (FilteredNodes != null && FilteredNodes.Count() > 0)
                        {
                            transf.PrimaryKeyList.Add("NODE", FilteredNodes.ToList());
                        }

                        if (selectedJobs.Count > 0)
                        {
                            transf.PrimaryKeyList.Add("JOB", selectedJobs);
                        }

						// Passport
						foreach (Guid jobPk in selectedJobs)
						{
							// Passports!!!!
							JOBPOS[] posn = srcUserDb.JOBPOSS($"T0.POS_Job_FK = GUID'{jobPk}'"); // All passports

							// Same passport update as in the job-grid branch, here for the jobs
							// found through the section filter.
							if (posn != null && posn.Length > 0)
							{
								foreach (JOBPOS p in posn)
								{
									if (!string.IsNullOrEmpty(p.POS_Text1)) // Rahmentext
									{
										if (p.POS_GAEBStatus == "0" || string.IsNullOrEmpty(p.POS_GAEBStatus))
										{
											p.POS_GAEBStatus = "1"; // Verrechnungsposition

											srcUserDb.Update(p);
										}
									}
								}

								srcUserDb.Commit();
							}
						}
					}

                    // Set project
                    m_selectedJobPk = selectedJobs.FirstOrDefault();

                    // Exclude Tables
                    if (checkObjectsWithNoObservations.Checked)
                    {
                        // With the check box set these four observation tables are left out of the
                        // copy.
                        transf.ExcludeTables = new List<string>(){"SECOBS", "SECOBSMM", "NODOBS", "NODOBSMM"};
                    }

                    this.UpdateProgressBar(300);
                    ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCopyProject", "Copying project database..."), Color.Black, FontStyle.Regular, 0);
                    // The original's record count divided by 200 is passed to CopyFast; its result
                    // is added to the processed count.
                    cntProcessed = cntProcessed + transf.CopyFast((int)(origCnt/200));

					// Target
					ConnectionInfo tarMetaInfo = new ConnectionInfo();
					tarMetaInfo.DatabaseType = DatabaseType.SQLite;
					tarMetaInfo.ServerOrPath = Path.GetDirectoryName(targetMeta);
					tarMetaInfo.DatabaseName = Path.GetFileName(targetMeta);
					tarMetaInfo.Authentication = AuthenticationType.FileAccess;

					// Any earlier meta file of the intermediate name is removed before the meta
					// database is created.
					CoreLib.DeleteFile(tarMetaInfo.FullName);

                    this.UpdateProgressBar(500);
                    ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCreateMeta", "Creating meta database..."), Color.Black, FontStyle.Regular, 0);

                    // Create Meta-Project SQLite file
					if (MetaDatabase.Create(4096, tarMetaInfo, "") == null)
					{
                        // Only reached when MetaDatabase.Create returns null; the original meta
                        // connection's details are appended to the origin lines after the
                        // project's.
                        ConnectionInfo origMetaConn = CurrentProject.UserDatabase.MetaDatabase.Connector.InformationEx;
                        
                        // The origin lines thus hold 0, then the project connection, then the meta
                        // connection, in that order.
                        origMetaConn.ToTextLines(originLines);

                        DataConnector origMetaConnector = new DataConnector(origMetaConn);
                        if (origMetaConnector.TryConnect(false, 5, false) == CheckStateType.Success)
                        {
                            origMetaConnector.Open();
                            origCnt = origMetaConnector.CountRecords();
                            origMetaConnector.Close();

                            DataConnector tarMetaDataConn = new DataConnector(tarMetaInfo);

                            DatabaseTransfer transfMeta = new DatabaseTransfer(this.SystemDatabase, "WCMETA");
                            transfMeta.ProgressHandler += ShowProgress;

                            transfMeta.SrcConnector = origMetaConnector;
                            transfMeta.DstConnector = tarMetaDataConn;

                            this.UpdateProgressBar(600);
                            ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCopyMeta", "Copying meta database..."), Color.Black, FontStyle.Regular, 0);
                            // The meta copy runs under WCMETA with no key list, so the meta
                            // database is not restricted by the job selection; here the record
                            // count divided by 300 is passed.
                            cntProcessed = cntProcessed + transfMeta.CopyFast((int)(origCnt/300));

                            // Reopens the freshly copied project database to adjust its project
                            // record.
                            UserDatabase tarDb = new UserDatabase(new DataConnector(tarDataConn, "WCUSER", true));
                            Project project = tarDb.CurrentProject();

                            // When the intermediate file sits in a DB folder the project path
                            // becomes its parent, matching the folder UploadProject uploads.
                            if(srcInfo.ServerOrPath.EndsWith("\\DB", StringComparison.OrdinalIgnoreCase))
                            {
                                project.Data.PRJ_Path = Path.GetDirectoryName(srcInfo.ServerOrPath);
                            }
                            else
                            {
                                project.Data.PRJ_Path = srcInfo.ServerOrPath;
                            }

                            // The meta connection stored in the project uses the original meta
                            // file name, without the ~$ number that the intermediate meta file
                            // carries.
                            tarMetaInfo.DatabaseName = Path.GetFileName(origMeta);
                            project.SetMetaConnection(tarMetaInfo, TORLATIXCommon.Application.WorkstationID);

                            tarDb.Update(project);
                            tarDb.Commit();

                            // Runs after the record update is committed, so the new key is applied
                            // to the stored record.
                            UpdateProjectPrimaryKeyAndReferences(project, tarDb.Entity);

                            transfMeta.ProgressHandler -= ShowProgress;

                            tarMetaDataConn.Close();
                            origMetaConnector.Close();
                        }
                    }

                    // Handlers and connections are released only on this path; when the meta steps
                    // are skipped the meta objects are never created.
                    transf.ProgressHandler -= ShowProgress;

                    tarDataConn.Close();
                    origin.Close();
				}
            }

            Cursor.Current = Cursors.Default;

            // The returned count decides in UploadProject whether anything is uploaded.
            return cntProcessed;
        }

        /// <summary>
        /// Gives the copied project a new primary key and points its dependent rows at it, in one
        /// batch of SQL statements run through the entity context.
        /// </summary>
        private void UpdateProjectPrimaryKeyAndReferences(Project project, WCUSEREntities entity)
        {
            // A new key for each export run, so two exports of the same project also differ from
            // each other.
            Guid newProjId = Guid.NewGuid();
            // Id of the PROJECT table in the data descriptor, used to select DOCU and USRTRASH
            // rows that belong to the project record.
            Guid docuTableId = DataDescriptor.Instance.GetTableId("PROJECT");

            // The copied project gets a fresh primary key so it cannot collide with the source
            // project when both exist side by side. Every table that points at the project is
            // re-pointed in the same batch, so the copy stays consistent.
            // (the copy is SQLite, its foreign keys enforced: they are checked when the batch's changes are committed, after
            // the rows that point at the project point at its new key)
            StringBuilder queriesForTables = new StringBuilder("PRAGMA defer_foreign_keys = ON; " + string.Format(@"UPDATE PROJECT SET PRJ_PK = '{0}' WHERE PRJ_PK = '{1}';", newProjId, project.Data.PRJ_PK));
            // Tables SECTION, NODE, PROJHIST and PROJECTPX are re-pointed through their Project_FK
            // column.
            queriesForTables.Append(GetUpdateForTable("SECTION", project.Data.PRJ_PK, newProjId));
            queriesForTables.Append(GetUpdateForTable("NODE", project.Data.PRJ_PK, newProjId));
            queriesForTables.Append(GetUpdateForTable("PROJHIST", project.Data.PRJ_PK, newProjId));
            queriesForTables.Append(GetUpdateForTable("PROJECTPX", project.Data.PRJ_PK, newProjId));
            // DOCU and USRTRASH rows are matched through Record_REF together with the PROJECT
            // table id, so rows attached to other tables keep their references.
            queriesForTables.Append(GetUpdateForTable("DOCU", project.Data.PRJ_PK, newProjId, docuTableId));
            queriesForTables.Append(GetUpdateForTable("USRTRASH", project.Data.PRJ_PK, newProjId, docuTableId));

            // The whole batch goes to the database as one command string.
            entity.ExecuteStoreCommand(queriesForTables.ToString());
        }

		/// <summary>
		/// Builds one UPDATE statement for a table found in the data descriptor, or an empty string
		/// when the table is unknown, which simply leaves it out of the batch. Without a table id
		/// the column is the table's prefix plus Project_FK; with one it is the prefix plus
		/// Record_REF, with an extra condition on the prefix plus TableDir_REF.
		/// </summary>
		private string GetUpdateForTable(string tableName, Guid currentProjId, Guid newProjId, Guid? tableDirId = null)
		{
		    var table = DataDescriptor.Instance.EntityObjects.FirstOrDefault(obj => obj.Name == tableName);
		    if (table == null)
		    {
		        return "";
		    }

		    // The column name is built from the descriptor's PropertyNamePrefix, so the descriptor
		    // must match the database schema.
		    var projRefField = table.PropertyNamePrefix + (tableDirId == null ? "Project_FK" : "Record_REF");

		    // Example: for NODE it yields UPDATE NODE SET <prefix>Project_FK = '<new key>' WHERE
		    // <prefix>Project_FK = '<old key>'; ending in a semicolon and a space so statements
		    // can be appended.
		    return $"UPDATE {tableName} SET {projRefField} = '{newProjId}' WHERE {projRefField} = '{currentProjId}'" + (tableDirId != null ? $" AND {table.PropertyNamePrefix}TableDir_REF = '{tableDirId}'; " : "; ");
		}

        private void Transfer_OnCallBackTables(object sender, string table, string field, ref object value)
        {
        }

        #region Error Logger

        /// <summary>
        /// Path of the most recently opened log file; it stays set after the logger is closed so
        /// the finish page can link to it.
        /// </summary>
        public string ErrorLogFile
        {
            get { return m_errorLoggerFile; }
        }

        /// <summary>
        /// Closes any open logger, opens a new one at the given path and writes its content and
        /// program headers. It returns the logger, or null when opening fails, in which case
        /// m_errorLogger may still hold the instance whose writer failed.
        /// </summary>
        protected ErrorLogger OpenErrorLogger(string filePath)
        {
            ErrorLogger temp = null;

            // Closing first means at most one log file is held open by this form.
            this.CloseErrorLogger();

            try
            {
                m_errorLogger = new ErrorLogger();
                m_errorLogger.OpenWriter(filePath);

                m_errorLogger.WriteContentInfo();
                m_errorLogger.WriteProgramInfo();

                m_errorLoggerFile = filePath;

                return m_errorLogger;
            }
            catch
            {
                // All suppressed
            }

            // Only reached after an exception in the try block.
            return temp;
        }

        /// <summary>
        /// Writes a separator line with the optional header, then an empty line; does nothing when
        /// no logger is open and swallows logging exceptions.
        /// </summary>
        protected void WriteErrorLine(string header = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    m_errorLogger.WriteLine(header);
                    m_errorLogger.WriteNewLine();
                }
            }
            catch
            {
                // All suppressed
            }
        }

        /// <summary>
        /// Writes optional text and an optional exception, each followed by a new line, and
        /// flushes. Passing an exception is what sets the error flag that decides the finish
        /// message; with no logger open neither is written and the flag stays unchanged.
        /// </summary>
        protected void WriteErrorText(string text, Exception err = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    if (text != null)
                    {
                        m_errorLogger.WriteText(text);
                        m_errorLogger.WriteNewLine();
                    }

                    if (err != null)
                    {
                        m_errorLogger.WriteError(err);
                        m_errorLogger.WriteNewLine();

                        m_errorHappens = true;
                    }

                    // Flushing after each entry keeps the log readable if the export stops part
                    // way through.
                    m_errorLogger.Flush();
                }
            }
            catch
            {
                // Nichts
            }
        }

        /// <summary>
        /// Logs the state of a business object. Only when WriteObjectState reports that something
        /// was written is the log flushed, the given database rolled back and the error flag set.
        /// </summary>
        protected void WriteErrorText(string text, BaseObjects obj, ObjectState os, Exception err = null, Database database = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    if (m_errorLogger.WriteObjectState(obj, os, err))
                    {
                        m_errorLogger.Flush();

                        if (database != null)
                        {
                            // The rollback only happens when a database is passed.
                            database.Rollback();
                        }

                        m_errorHappens = true;
                    }
                }
            }
            catch
            {
                // Nichts
            }
        }

        /// <summary>
        /// Disposes the current logger and clears the field, so the Write* helpers become no-ops
        /// until a new logger is opened.
        /// </summary>
        protected void CloseErrorLogger()
        {
            m_errorLogger?.Dispose();

            m_errorLogger = null;
        }

        #endregion
		
		#region --- Session-spezifische Parameter der eigenen UI -----

		/// <summary>
		/// Session-spezifische Konfiguration
		/// </summary>
		public ProgramConfig Configuration
		{
			get
			{
				return this.m_configuration;
			}
			set
			{
				this.m_configuration = value;
			}
		}
		
		/// <summary>
		/// Session-spezifische Systemdatenbank
		/// </summary>
		public TORLATIX.ValvaRia.Database.SystemDatabase SystemDatabase
		{
			get
			{
				return this.m_systemDatabase;
			}
			set
			{
				this.m_systemDatabase = value;
			}
		}
		
		/// <summary>
		/// Session-spezifisches Projekt
		/// </summary>
		public WCProject CurrentProject
		{
			get
			{
				return this.m_currentProject;
			}
			set
			{
				this.m_currentProject = value;
			}
		}

        /// <summary>
        /// Entstandene Datenbankdatei
        /// </summary>
        public string CreatedDataFilePath => m_createdDataFilePath;

        /// <summary>
        /// Null before ExportProject has collected jobs; afterwards it holds the first collected
        /// job, or Guid.Empty when none was collected.
        /// </summary>
        public Guid? SelectedJobPk => m_selectedJobPk;

        /// <summary>
        /// Folder of the original project files; Target combines it with SourceName to find the
        /// originals and place the intermediate files.
        /// </summary>
        public string SourcePath
		{
            get
            {
                return this.m_sourcePath;
            }
            set
            {
                this.m_sourcePath = value;
            }
		}

        /// <summary>
        /// Base name of the original project files, also the start of the default target file name.
        /// </summary>
        public string SourceName
		{
            get
            {
                return this.m_sourceName;
            }
            set
            {
                this.m_sourceName = value;
            }
		}

		/// <summary>
		/// Session-spezifische Sektions-ID-Filter
		/// </summary>
		public IEnumerable<Guid> FilteredSections { get; set; }

		/// <summary>
		/// Session-spezifische Lateral-ID-Filter
		/// </summary>
		public IEnumerable<Guid> FilteredLaterals { get; set; }

		/// <summary>
		/// Session-spezifische Schachts-ID-Filter
		/// </summary>
		public IEnumerable<Guid> FilteredNodes { get; set; }

		/// <summary>
		/// Session-spezifische Filteraktivierung
		/// </summary>
		public bool FilterActive { get; set; }

		#endregion
		
		#region --- IDisposable ----------------------------------
		
		/// <summary>
		/// Runs once; the flag is set before any cleanup so a second call returns at once.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (m_isDisposed)
				return;

			m_isDisposed = true;

			// Detaches the handlers wired in InitializeComponent, disposes both grids and the
			// component container, then lets the base release the rest.
			if (disposing)
			{
				// Eventsubscription off
				btnDeSelectAllJobs.Click -= btnDeSelectAllJobs_Click;
				btnSelectAllJobs.Click -= btnSelectAllJobs_Click;
				ultraGridJobs.AfterSelectChange -= ultraGridJobs_AfterSelectChange;
				textTargetFile.Validated -= textTargetFile_Validated;
				buttonEditTransfer.Click -= buttonEditTransfer_Click;
				buttonTarget.Click -= buttonTarget_Click;
				textTargetFolder.Validated -= textTarget_Validated;
				btnDeSelectAllGP.Click -= btnDeSelectAllGP_Click;
				btnSelectAllGP.Click -= btnSelectAllGP_Click;
				ultraGridGroupProcs.AfterSelectChange -= ultraGridGroupProcs_AfterSelectChange;
				
				// Ressourcen
				this.ultraGridGroupProcs.Dispose();
				this.ultraGridJobs.Dispose();
				components?.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		#endregion
		
		#region --- Windows Forms-Designer -----------------------

		/// <summary>
		/// Container for designer-created components, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panJobs;
		private System.Windows.Forms.Panel panOptions;
		private System.Windows.Forms.Panel panTarget;
		private System.Windows.Forms.Button btnDeSelectAllJobs;
		private System.Windows.Forms.Button btnSelectAllJobs;
		private System.Windows.Forms.Label labelJobOverview;
		private AdvancedUltraGrid ultraGridJobs;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Panel panGroupProcess;
		private AdvancedUltraGrid ultraGridGroupProcs;
		private System.Windows.Forms.Label labelGPOverview;
		private System.Windows.Forms.Button btnDeSelectAllGP;
		private System.Windows.Forms.Button btnSelectAllGP;
		private System.Windows.Forms.CheckBox checkSectionNameAsSubDir;
		private System.Windows.Forms.CheckBox checkStreetNameAsSubDir;
		private System.Windows.Forms.CheckBox checkIncludingEstimQuant;
		private System.Windows.Forms.CheckBox checkAllPlanNumbers;
		private System.Windows.Forms.CheckBox checkOnlyNewerBoQ;
		private System.Windows.Forms.CheckBox checkBoQIncludingPrice;
		private System.Windows.Forms.Label labelExportOptions;
		private System.Windows.Forms.Label labelTargetFolder;
		private System.Windows.Forms.Button buttonTarget;
		private System.Windows.Forms.TextBox textTargetFolder;
		private System.Windows.Forms.Label labelTargetOverview;
		private System.Windows.Forms.Button buttonEditTransfer;
		private System.Windows.Forms.CheckBox checkFullDataExport;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.CheckBox checkDeleteTransfer;
		private System.Windows.Forms.Label labelTargetFile;
		private System.Windows.Forms.TextBox textTargetFile;
		private System.Windows.Forms.CheckBox checkObjectsWithNoObservations;
		private System.Windows.Forms.CheckBox checkUseVXFilter;
		
		/// <summary>
		/// Designer-generated layout. The four step panels share position 0,0 inside panContent and
		/// are shown one at a time by ShowPanel. Event handlers for the buttons, grids and text
		/// boxes are attached here and removed again in Dispose. The advanced target controls start
		/// hidden and the VX filter box starts checked.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.panJobs = new System.Windows.Forms.Panel();
            this.btnDeSelectAllJobs = new System.Windows.Forms.Button();
            this.btnSelectAllJobs = new System.Windows.Forms.Button();
            this.labelJobOverview = new System.Windows.Forms.Label();
            this.ultraGridJobs = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.panOptions = new System.Windows.Forms.Panel();
            this.checkUseVXFilter = new System.Windows.Forms.CheckBox();
            this.checkObjectsWithNoObservations = new System.Windows.Forms.CheckBox();
            this.checkSectionNameAsSubDir = new System.Windows.Forms.CheckBox();
            this.checkStreetNameAsSubDir = new System.Windows.Forms.CheckBox();
            this.checkIncludingEstimQuant = new System.Windows.Forms.CheckBox();
            this.checkAllPlanNumbers = new System.Windows.Forms.CheckBox();
            this.checkOnlyNewerBoQ = new System.Windows.Forms.CheckBox();
            this.checkBoQIncludingPrice = new System.Windows.Forms.CheckBox();
            this.labelExportOptions = new System.Windows.Forms.Label();
            this.panTarget = new System.Windows.Forms.Panel();
            this.labelTargetFile = new System.Windows.Forms.Label();
            this.textTargetFile = new System.Windows.Forms.TextBox();
            this.checkDeleteTransfer = new System.Windows.Forms.CheckBox();
            this.checkFullDataExport = new System.Windows.Forms.CheckBox();
            this.buttonEditTransfer = new System.Windows.Forms.Button();
            this.labelTargetOverview = new System.Windows.Forms.Label();
            this.labelTargetFolder = new System.Windows.Forms.Label();
            this.buttonTarget = new System.Windows.Forms.Button();
            this.textTargetFolder = new System.Windows.Forms.TextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panGroupProcess = new System.Windows.Forms.Panel();
            this.btnDeSelectAllGP = new System.Windows.Forms.Button();
            this.btnSelectAllGP = new System.Windows.Forms.Button();
            this.ultraGridGroupProcs = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.labelGPOverview = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridJobs)).BeginInit();
            this.panOptions.SuspendLayout();
            this.panTarget.SuspendLayout();
            this.panGroupProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridGroupProcs)).BeginInit();
            this.SuspendLayout();
            // 
            // panJobs
            // 
            this.panJobs.Controls.Add(this.btnDeSelectAllJobs);
            this.panJobs.Controls.Add(this.btnSelectAllJobs);
            this.panJobs.Controls.Add(this.labelJobOverview);
            this.panJobs.Controls.Add(this.ultraGridJobs);
            this.panJobs.Location = new System.Drawing.Point(0, 0);
            this.panJobs.Name = "panJobs";
            this.panJobs.Size = new System.Drawing.Size(784, 477);
            this.panJobs.TabIndex = 4;
            // 
            // btnDeSelectAllJobs
            // 
            this.btnDeSelectAllJobs.Image = global::TORLATIX.ValvaRia.Properties.Resources.UnselectAll32;
            this.btnDeSelectAllJobs.Location = new System.Drawing.Point(113, 427);
            this.btnDeSelectAllJobs.Name = "btnDeSelectAllJobs";
            this.btnDeSelectAllJobs.Size = new System.Drawing.Size(100, 44);
            this.btnDeSelectAllJobs.TabIndex = 3;
            this.btnDeSelectAllJobs.UseVisualStyleBackColor = true;
            this.btnDeSelectAllJobs.Click += new System.EventHandler(this.btnDeSelectAllJobs_Click);
            // 
            // btnSelectAllJobs
            // 
            this.btnSelectAllJobs.Image = global::TORLATIX.ValvaRia.Properties.Resources.SelectAll32;
            this.btnSelectAllJobs.Location = new System.Drawing.Point(6, 427);
            this.btnSelectAllJobs.Name = "btnSelectAllJobs";
            this.btnSelectAllJobs.Size = new System.Drawing.Size(100, 44);
            this.btnSelectAllJobs.TabIndex = 2;
            this.btnSelectAllJobs.UseVisualStyleBackColor = true;
            this.btnSelectAllJobs.Click += new System.EventHandler(this.btnSelectAllJobs_Click);
            // 
            // labelJobOverview
            // 
            this.labelJobOverview.AutoSize = true;
            this.labelJobOverview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelJobOverview.Location = new System.Drawing.Point(7, 8);
            this.labelJobOverview.Name = "labelJobOverview";
            this.labelJobOverview.Size = new System.Drawing.Size(152, 16);
            this.labelJobOverview.TabIndex = 0;
            this.labelJobOverview.Text = "Step 1: Job overview";
            // 
            // ultraGridJobs
            // 
            this.ultraGridJobs.CatalogDatabase = null;
            this.ultraGridJobs.ColumnPrefixes = new string[0];
            this.ultraGridJobs.DateFormat = "yyyy-MM-dd";
            this.ultraGridJobs.DecimalFormat = "0.00";
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridJobs.DisplayLayout.Appearance = appearance1;
            this.ultraGridJobs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridJobs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridJobs.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridJobs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGridJobs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridJobs.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGridJobs.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridJobs.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridJobs.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridJobs.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGridJobs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridJobs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridJobs.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridJobs.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGridJobs.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ultraGridJobs.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridJobs.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGridJobs.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGridJobs.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridJobs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridJobs.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGridJobs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridJobs.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGridJobs.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridJobs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridJobs.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridJobs.Filter = null;
            this.ultraGridJobs.GridDataSource = null;
            this.ultraGridJobs.LayoutProfile = null;
            this.ultraGridJobs.Location = new System.Drawing.Point(10, 32);
            this.ultraGridJobs.MetaDatabase = null;
            this.ultraGridJobs.Name = "ultraGridJobs";
            this.ultraGridJobs.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridJobs.Size = new System.Drawing.Size(762, 389);
            this.ultraGridJobs.Sort = null;
            this.ultraGridJobs.SystemDatabase = null;
            this.ultraGridJobs.TabIndex = 1;
            this.ultraGridJobs.Text = "advancedUltraGrid1";
            this.ultraGridJobs.Title = "advancedUltraGrid1";
            this.ultraGridJobs.UserDatabase = null;
            this.ultraGridJobs.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridJobs_AfterSelectChange);
            // 
            // panOptions
            // 
            this.panOptions.Controls.Add(this.checkUseVXFilter);
            this.panOptions.Controls.Add(this.checkObjectsWithNoObservations);
            this.panOptions.Controls.Add(this.checkSectionNameAsSubDir);
            this.panOptions.Controls.Add(this.checkStreetNameAsSubDir);
            this.panOptions.Controls.Add(this.checkIncludingEstimQuant);
            this.panOptions.Controls.Add(this.checkAllPlanNumbers);
            this.panOptions.Controls.Add(this.checkOnlyNewerBoQ);
            this.panOptions.Controls.Add(this.checkBoQIncludingPrice);
            this.panOptions.Controls.Add(this.labelExportOptions);
            this.panOptions.Location = new System.Drawing.Point(0, 0);
            this.panOptions.Name = "panOptions";
            this.panOptions.Size = new System.Drawing.Size(784, 477);
            this.panOptions.TabIndex = 5;
            // 
            // checkUseVXFilter
            // 
            this.checkUseVXFilter.AutoSize = true;
            this.checkUseVXFilter.Checked = true;
            this.checkUseVXFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkUseVXFilter.Location = new System.Drawing.Point(10, 336);
            this.checkUseVXFilter.Name = "checkUseVXFilter";
            this.checkUseVXFilter.Size = new System.Drawing.Size(87, 17);
            this.checkUseVXFilter.TabIndex = 8;
            this.checkUseVXFilter.Text = "Use VX Filter";
            this.checkUseVXFilter.UseVisualStyleBackColor = true;
            // 
            // checkObjectsWithNoObservations
            // 
            this.checkObjectsWithNoObservations.AutoSize = true;
            this.checkObjectsWithNoObservations.Location = new System.Drawing.Point(10, 287);
            this.checkObjectsWithNoObservations.Name = "checkObjectsWithNoObservations";
            this.checkObjectsWithNoObservations.Size = new System.Drawing.Size(156, 17);
            this.checkObjectsWithNoObservations.TabIndex = 7;
            this.checkObjectsWithNoObservations.Text = "Export with no observations";
            this.checkObjectsWithNoObservations.UseVisualStyleBackColor = true;
            // 
            // checkSectionNameAsSubDir
            // 
            this.checkSectionNameAsSubDir.AutoSize = true;
            this.checkSectionNameAsSubDir.Location = new System.Drawing.Point(10, 248);
            this.checkSectionNameAsSubDir.Name = "checkSectionNameAsSubDir";
            this.checkSectionNameAsSubDir.Size = new System.Drawing.Size(171, 17);
            this.checkSectionNameAsSubDir.TabIndex = 6;
            this.checkSectionNameAsSubDir.Text = "Section name as sub-directorie";
            this.checkSectionNameAsSubDir.UseVisualStyleBackColor = true;
            this.checkSectionNameAsSubDir.Visible = false;
            // 
            // checkStreetNameAsSubDir
            // 
            this.checkStreetNameAsSubDir.AutoSize = true;
            this.checkStreetNameAsSubDir.Location = new System.Drawing.Point(10, 203);
            this.checkStreetNameAsSubDir.Name = "checkStreetNameAsSubDir";
            this.checkStreetNameAsSubDir.Size = new System.Drawing.Size(163, 17);
            this.checkStreetNameAsSubDir.TabIndex = 5;
            this.checkStreetNameAsSubDir.Text = "Street name as sub-directorie";
            this.checkStreetNameAsSubDir.UseVisualStyleBackColor = true;
            this.checkStreetNameAsSubDir.Visible = false;
            // 
            // checkIncludingEstimQuant
            // 
            this.checkIncludingEstimQuant.AutoSize = true;
            this.checkIncludingEstimQuant.Location = new System.Drawing.Point(10, 161);
            this.checkIncludingEstimQuant.Name = "checkIncludingEstimQuant";
            this.checkIncludingEstimQuant.Size = new System.Drawing.Size(232, 17);
            this.checkIncludingEstimQuant.TabIndex = 4;
            this.checkIncludingEstimQuant.Text = "Bill of quantities including estimated quantity";
            this.checkIncludingEstimQuant.UseVisualStyleBackColor = true;
            // 
            // checkAllPlanNumbers
            // 
            this.checkAllPlanNumbers.AutoSize = true;
            this.checkAllPlanNumbers.Location = new System.Drawing.Point(10, 123);
            this.checkAllPlanNumbers.Name = "checkAllPlanNumbers";
            this.checkAllPlanNumbers.Size = new System.Drawing.Size(103, 17);
            this.checkAllPlanNumbers.TabIndex = 3;
            this.checkAllPlanNumbers.Text = "All plan numbers";
            this.checkAllPlanNumbers.UseVisualStyleBackColor = true;
            // 
            // checkOnlyNewerBoQ
            // 
            this.checkOnlyNewerBoQ.AutoSize = true;
            this.checkOnlyNewerBoQ.Location = new System.Drawing.Point(10, 83);
            this.checkOnlyNewerBoQ.Name = "checkOnlyNewerBoQ";
            this.checkOnlyNewerBoQ.Size = new System.Drawing.Size(154, 17);
            this.checkOnlyNewerBoQ.TabIndex = 2;
            this.checkOnlyNewerBoQ.Text = "Only newer bill of quantities";
            this.checkOnlyNewerBoQ.UseVisualStyleBackColor = true;
            // 
            // checkBoQIncludingPrice
            // 
            this.checkBoQIncludingPrice.AutoSize = true;
            this.checkBoQIncludingPrice.Location = new System.Drawing.Point(10, 45);
            this.checkBoQIncludingPrice.Name = "checkBoQIncludingPrice";
            this.checkBoQIncludingPrice.Size = new System.Drawing.Size(175, 17);
            this.checkBoQIncludingPrice.TabIndex = 1;
            this.checkBoQIncludingPrice.Text = "Bill of quantities including prices";
            this.checkBoQIncludingPrice.UseVisualStyleBackColor = true;
            // 
            // labelExportOptions
            // 
            this.labelExportOptions.AutoSize = true;
            this.labelExportOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExportOptions.Location = new System.Drawing.Point(7, 8);
            this.labelExportOptions.Name = "labelExportOptions";
            this.labelExportOptions.Size = new System.Drawing.Size(161, 16);
            this.labelExportOptions.TabIndex = 0;
            this.labelExportOptions.Text = "Step 3: Export Options";
            // 
            // panTarget
            // 
            this.panTarget.Controls.Add(this.labelTargetFile);
            this.panTarget.Controls.Add(this.textTargetFile);
            this.panTarget.Controls.Add(this.checkDeleteTransfer);
            this.panTarget.Controls.Add(this.checkFullDataExport);
            this.panTarget.Controls.Add(this.buttonEditTransfer);
            this.panTarget.Controls.Add(this.labelTargetOverview);
            this.panTarget.Controls.Add(this.labelTargetFolder);
            this.panTarget.Controls.Add(this.buttonTarget);
            this.panTarget.Controls.Add(this.textTargetFolder);
            this.panTarget.Location = new System.Drawing.Point(0, 0);
            this.panTarget.Name = "panTarget";
            this.panTarget.Size = new System.Drawing.Size(784, 477);
            this.panTarget.TabIndex = 6;
            // 
            // labelTargetFile
            // 
            this.labelTargetFile.AutoSize = true;
            this.labelTargetFile.Location = new System.Drawing.Point(18, 96);
            this.labelTargetFile.Name = "labelTargetFile";
            this.labelTargetFile.Size = new System.Drawing.Size(105, 13);
            this.labelTargetFile.TabIndex = 5;
            this.labelTargetFile.Text = "Target project name:";
            this.labelTargetFile.Visible = false;
            // 
            // textTargetFile
            // 
            this.textTargetFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTargetFile.Location = new System.Drawing.Point(21, 121);
            this.textTargetFile.Name = "textTargetFile";
            this.textTargetFile.Size = new System.Drawing.Size(493, 20);
            this.textTargetFile.TabIndex = 6;
            this.textTargetFile.Visible = false;
            this.textTargetFile.Validated += new System.EventHandler(this.textTargetFile_Validated);
            // 
            // checkDeleteTransfer
            // 
            this.checkDeleteTransfer.AutoSize = true;
            this.checkDeleteTransfer.Location = new System.Drawing.Point(234, 174);
            this.checkDeleteTransfer.Name = "checkDeleteTransfer";
            this.checkDeleteTransfer.Size = new System.Drawing.Size(154, 17);
            this.checkDeleteTransfer.TabIndex = 7;
            this.checkDeleteTransfer.Text = "Delete existing transfer files";
            this.checkDeleteTransfer.UseVisualStyleBackColor = true;
            this.checkDeleteTransfer.Visible = false;
            // 
            // checkFullDataExport
            // 
            this.checkFullDataExport.AutoSize = true;
            this.checkFullDataExport.Location = new System.Drawing.Point(233, 212);
            this.checkFullDataExport.Name = "checkFullDataExport";
            this.checkFullDataExport.Size = new System.Drawing.Size(180, 17);
            this.checkFullDataExport.TabIndex = 8;
            this.checkFullDataExport.Text = "Full Data Export (ignore Settings)";
            this.checkFullDataExport.UseVisualStyleBackColor = true;
            this.checkFullDataExport.Visible = false;
            // 
            // buttonEditTransfer
            // 
            this.buttonEditTransfer.Location = new System.Drawing.Point(219, 240);
            this.buttonEditTransfer.Name = "buttonEditTransfer";
            this.buttonEditTransfer.Size = new System.Drawing.Size(295, 48);
            this.buttonEditTransfer.TabIndex = 9;
            this.buttonEditTransfer.Text = "Edit transfer file...";
            this.buttonEditTransfer.UseVisualStyleBackColor = true;
            this.buttonEditTransfer.Visible = false;
            this.buttonEditTransfer.Click += new System.EventHandler(this.buttonEditTransfer_Click);
            // 
            // labelTargetOverview
            // 
            this.labelTargetOverview.AutoSize = true;
            this.labelTargetOverview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTargetOverview.Location = new System.Drawing.Point(7, 8);
            this.labelTargetOverview.Name = "labelTargetOverview";
            this.labelTargetOverview.Size = new System.Drawing.Size(172, 16);
            this.labelTargetOverview.TabIndex = 0;
            this.labelTargetOverview.Text = "Step 4: Target overview";
            // 
            // labelTargetFolder
            // 
            this.labelTargetFolder.AutoSize = true;
            this.labelTargetFolder.Location = new System.Drawing.Point(18, 35);
            this.labelTargetFolder.Name = "labelTargetFolder";
            this.labelTargetFolder.Size = new System.Drawing.Size(102, 13);
            this.labelTargetFolder.TabIndex = 2;
            this.labelTargetFolder.Text = "Target export folder:";
            // 
            // buttonTarget
            // 
            this.buttonTarget.Image = global::TORLATIX.ValvaRia.Properties.Resources.SaveDocumentAs32;
            this.buttonTarget.Location = new System.Drawing.Point(719, 46);
            this.buttonTarget.Name = "buttonTarget";
            this.buttonTarget.Size = new System.Drawing.Size(48, 47);
            this.buttonTarget.TabIndex = 4;
            this.buttonTarget.UseVisualStyleBackColor = true;
            this.buttonTarget.Click += new System.EventHandler(this.buttonTarget_Click);
            // 
            // textTargetFolder
            // 
            this.textTargetFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTargetFolder.Location = new System.Drawing.Point(21, 60);
            this.textTargetFolder.Name = "textTargetFolder";
            this.textTargetFolder.Size = new System.Drawing.Size(691, 20);
            this.textTargetFolder.TabIndex = 3;
            this.textTargetFolder.Validated += new System.EventHandler(this.textTarget_Validated);
            // 
            // panGroupProcess
            // 
            this.panGroupProcess.Controls.Add(this.btnDeSelectAllGP);
            this.panGroupProcess.Controls.Add(this.btnSelectAllGP);
            this.panGroupProcess.Controls.Add(this.ultraGridGroupProcs);
            this.panGroupProcess.Controls.Add(this.labelGPOverview);
            this.panGroupProcess.Location = new System.Drawing.Point(0, 0);
            this.panGroupProcess.Name = "panGroupProcess";
            this.panGroupProcess.Size = new System.Drawing.Size(781, 477);
            this.panGroupProcess.TabIndex = 11;
            // 
            // btnDeSelectAllGP
            // 
            this.btnDeSelectAllGP.Image = global::TORLATIX.ValvaRia.Properties.Resources.UnselectAll32;
            this.btnDeSelectAllGP.Location = new System.Drawing.Point(112, 431);
            this.btnDeSelectAllGP.Name = "btnDeSelectAllGP";
            this.btnDeSelectAllGP.Size = new System.Drawing.Size(100, 44);
            this.btnDeSelectAllGP.TabIndex = 3;
            this.btnDeSelectAllGP.UseVisualStyleBackColor = true;
            this.btnDeSelectAllGP.Click += new System.EventHandler(this.btnDeSelectAllGP_Click);
            // 
            // btnSelectAllGP
            // 
            this.btnSelectAllGP.Image = global::TORLATIX.ValvaRia.Properties.Resources.SelectAll32;
            this.btnSelectAllGP.Location = new System.Drawing.Point(10, 431);
            this.btnSelectAllGP.Name = "btnSelectAllGP";
            this.btnSelectAllGP.Size = new System.Drawing.Size(100, 44);
            this.btnSelectAllGP.TabIndex = 2;
            this.btnSelectAllGP.UseVisualStyleBackColor = true;
            this.btnSelectAllGP.Click += new System.EventHandler(this.btnSelectAllGP_Click);
            // 
            // ultraGridGroupProcs
            // 
            this.ultraGridGroupProcs.CatalogDatabase = null;
            this.ultraGridGroupProcs.ColumnPrefixes = new string[0];
            this.ultraGridGroupProcs.DateFormat = "yyyy-MM-dd";
            this.ultraGridGroupProcs.DecimalFormat = "0.00";
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridGroupProcs.DisplayLayout.Appearance = appearance13;
            this.ultraGridGroupProcs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridGroupProcs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridGroupProcs.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridGroupProcs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ultraGridGroupProcs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridGroupProcs.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ultraGridGroupProcs.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridGroupProcs.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridGroupProcs.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridGroupProcs.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ultraGridGroupProcs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridGroupProcs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridGroupProcs.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridGroupProcs.DisplayLayout.Override.CellAppearance = appearance20;
            this.ultraGridGroupProcs.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ultraGridGroupProcs.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridGroupProcs.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ultraGridGroupProcs.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ultraGridGroupProcs.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridGroupProcs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridGroupProcs.DisplayLayout.Override.RowAppearance = appearance23;
            this.ultraGridGroupProcs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridGroupProcs.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ultraGridGroupProcs.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridGroupProcs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridGroupProcs.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridGroupProcs.Filter = null;
            this.ultraGridGroupProcs.GridDataSource = null;
            this.ultraGridGroupProcs.LayoutProfile = null;
            this.ultraGridGroupProcs.Location = new System.Drawing.Point(10, 32);
            this.ultraGridGroupProcs.MetaDatabase = null;
            this.ultraGridGroupProcs.Name = "ultraGridGroupProcs";
            this.ultraGridGroupProcs.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridGroupProcs.Size = new System.Drawing.Size(762, 389);
            this.ultraGridGroupProcs.Sort = null;
            this.ultraGridGroupProcs.SystemDatabase = null;
            this.ultraGridGroupProcs.TabIndex = 1;
            this.ultraGridGroupProcs.Text = "advancedUltraGrid1";
            this.ultraGridGroupProcs.Title = "advancedUltraGrid1";
            this.ultraGridGroupProcs.UserDatabase = null;
            this.ultraGridGroupProcs.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridGroupProcs_AfterSelectChange);
            // 
            // labelGPOverview
            // 
            this.labelGPOverview.AutoSize = true;
            this.labelGPOverview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGPOverview.Location = new System.Drawing.Point(7, 8);
            this.labelGPOverview.Name = "labelGPOverview";
            this.labelGPOverview.Size = new System.Drawing.Size(268, 16);
            this.labelGPOverview.TabIndex = 0;
            this.labelGPOverview.Text = "Step 2: Groups && Processes overview";
            // 
            // ExportWizard
            // 
            this.panContent.Controls.Add(this.panGroupProcess);
            this.panContent.Controls.Add(this.panJobs);
            this.panContent.Controls.Add(this.panOptions);
            this.panContent.Controls.Add(this.panTarget);
            this.panContent.Controls.SetChildIndex(this.panTarget, 0);
            this.panContent.Controls.SetChildIndex(this.panOptions, 0);
            this.panContent.Controls.SetChildIndex(this.panJobs, 0);
            this.panContent.Controls.SetChildIndex(this.panGroupProcess, 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 686);
            this.Name = "ExportWizard";
            this.Text = "ProjectExportWizard";
            this.panJobs.ResumeLayout(false);
            this.panJobs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridJobs)).EndInit();
            this.panOptions.ResumeLayout(false);
            this.panOptions.PerformLayout();
            this.panTarget.ResumeLayout(false);
            this.panTarget.PerformLayout();
            this.panGroupProcess.ResumeLayout(false);
            this.panGroupProcess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridGroupProcs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		#endregion
	}
}
