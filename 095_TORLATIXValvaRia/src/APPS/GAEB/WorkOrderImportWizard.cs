/*
 * Imports a GAEB bill-of-quantities file into a ValvaRia project as a new or existing
 * rehabilitation job, using a three-step wizard (jobs, catalog & template, summary). The first
 * panel chooses between creating a fresh SQL CE project and adding to an existing project, and
 * between a new job and a job picked from the grid. The second panel chooses section, node and
 * lateral catalogs and templates from the system database's catalog directories. On the summary
 * step, Next saves the choices to the configuration and runs Import. Import prepares the databases
 * and job, writes a method catalog XML built from the GAEB lots, LVs and positions with
 * CreateOrUpdateCatalogFromGAEB, and then hands the job to GAEB_VX. The m_onLoad flag is shared by
 * most handlers and suppresses their work while controls are being filled programmatically.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.GAEB;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.UI;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.XML;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.ValvaRia.APPS.GAEB
{
	/// <summary>
	/// Wizard form whose three panels are switched by name through m_currentPanel; results are
	/// exposed through ImportedJob and ImportedVariant after the import ran.
	/// </summary>
	public class WorkOrderImportWizard : WizardUI
	{
		private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard";

		/// <summary>
		/// Guards Dispose so that handler removal and control disposal run once even if Dispose is
		/// called again.
		/// </summary>
		private bool m_isDisposed;

		/// <summary>
		/// When true, the project, base-standard and catalog combo handlers return at once, so
		/// programmatic filling of controls does not connect to databases or show warnings.
		/// </summary>
		private bool m_onLoad;

		/// <summary>
		/// Fixed catalog directory key set in ShowDialog; its base and custom type form
		/// m_baseStandard.
		/// </summary>
		private Guid? m_defStandard;

		private Guid? m_defTemplate;

		/// <summary>
		/// Country and language codes used both as the CATDIRS filter and as the new project's and
		/// catalog's locale.
		/// </summary>
		private string m_baseCountry;

		private string m_baseLanguage;

		/// <summary>
		/// Preferred base standard in the same "BaseType~CustomType" form as the comboBaseStandard
		/// values, so GotoValueOrFirst can preselect it.
		/// </summary>
		private string m_baseStandard;

		/// <summary>
		/// Catalog directories last loaded by LoadCatalogAndTemplate;
		/// comboBaseStandard_SelectedIndexChanged filters this array instead of querying again.
		/// </summary>
		private CATDIR[] m_catDirs;

		/// <summary>
		/// Source meta database whose equipment, operators and participants are copied into a newly
		/// created project's meta database.
		/// </summary>
		private MetaDatabase m_globalMeta;

		/// <summary>
		/// Last job chosen in the grid; kept across project reloads so the same job is reselected
		/// when its project's jobs are shown again.
		/// </summary>
		private JOB m_currentJob;

		/// <summary>
		/// Stored catalog and template choice read from the configuration by GetDefaults.
		/// </summary>
		private object[] m_catAndTpl;

		/// <summary>
		/// Column layout of the job grid; entries 1 to 5 get translated captions in the
		/// constructor, so their order must stay in step with those indexes.
		/// </summary>
		private List<CatalogColumn> m_jobCols = new List<CatalogColumn>
		{
			new CatalogColumn("JOB_PK", "PrimaryKey", 0, 0, 0, 0, 50),
			new CatalogColumn("JOB_Key", "Job Name", 1, 0, 0, 250, 100),
			new CatalogColumn("JOB_Number", "Job#", 1, 0, 0, 150, 50),
			new CatalogColumn("JOB_Date", "Job Date", 1, 0, 0, 100, 50),
			new CatalogColumn("JOB_DefStandard", "Basic Standard", 1, 0, 0, 150, 50),
			new CatalogColumn("JOB_DefGAEBStandard", "GAEB File", 1, 0, 0, -1, 50),
			new CatalogColumn("JOB_DefSectionCat_REF", "Section Cat.", 0, 0, 0, 0, 50),
			new CatalogColumn("JOB_DefSectionTpl_REF", "Section Tpl", 0, 0, 0, 0, 50),
			new CatalogColumn("JOB_DefNodeCat_REF", "Node Cat.", 0, 0, 0, 0, 50),
			new CatalogColumn("JOB_DefNodeTpl_REF", "Node Tpl.", 0, 0, 0, 0, 50),
			new CatalogColumn("JOB_DefLateralCat_REF", "Lateral Cat.", 0, 0, 0, 0, 50),
			new CatalogColumn("JOB_DefLateralTpl_REF", "Lateral Tpl.", 0, 0, 0, 0, 50),
			new CatalogColumn("JOB_SortOrder", "Sort Order", 18, 0, 1, 100, 50)
		};

		/// <summary>
		/// User database of the project selected in the first panel; reset when that panel is shown
		/// and reconnected by the project handler.
		/// </summary>
		private UserDatabase m_userDatabase;

		/// <summary>
		/// True only when the selected project could be opened and has at least one job.
		/// </summary>
		private bool m_projectOK;

		/// <summary>
		/// Progress scale: each progress callback adds one to m_cntRecords and the bar shows
		/// m_cntRecords divided by this value.
		/// </summary>
		private double m_cntDivider = 1.0;

		private double m_cntRecords;

		/// <summary>
		/// Maps GAEB OZ prefixes such as "01" or "01.02" to the method group key created for them,
		/// so deeper OZ levels can find their parent group.
		/// </summary>
		private Dictionary<string, Guid> m_ozList;

		private IContainer components;

		private Panel panJobs;

		private Label labelStep1;

		private CheckBox checkToExistingProject;

		private AdvancedCombo comboExistingProjects;

		private CheckBox checkCreateNewJob;

		private AdvancedUltraGrid ultraGridJobs;

		private CheckBox checkAddCatalog;

		private Panel panCatalog;

		private Label labelStep2;

		private Label labelBaseStandard;

		private CheckBox btnMoreOptions;

		public AdvancedCombo comboBaseStandard;

		public AdvancedCombo comboNewLatTemplate;

		private Label labelNewLatTemplate;

		public AdvancedCombo comboNewLatCatalog;

		private Label labelNewLatCatalog;

		public AdvancedCombo comboNewNodTemplate;

		private Label labelNewNodTemplate;

		public AdvancedCombo comboNewNodCatalog;

		private Label labelNewNodCatalog;

		public AdvancedCombo comboNewSecTemplate;

		private Label labelNewSecTemplate;

		public AdvancedCombo comboNewSecCatalog;

		private Label labelNewSecCatalog;

		/// <summary>
		/// Defaults to the application configuration when still null at ShowDialog; the import
		/// options are saved here.
		/// </summary>
		public ProgramConfig Configuration { get; set; }

		public SystemDatabase SystemDatabase { get; set; }

		/// <summary>
		/// Must be set by the caller before a new-project import, because ShowDialog copies it into
		/// m_globalMeta, which Import reads from.
		/// </summary>
		public MetaDatabase GlobalMetaDatabase { get; set; }

		public WCProject CurrentProject { get; set; }

		/// <summary>
		/// Full path of the GAEB file; its name without extension names the new project, job,
		/// catalog and the "add to existing catalog" caption.
		/// </summary>
		public string GAEBFile { get; set; }

		/// <summary>
		/// Parser for the GAEB file; supplies the lots, LVs and positions, the element count for
		/// progress, and the error log.
		/// </summary>
		public GAEB90 Gaeb90 { get; set; }

		public Job ImportedJob { get; private set; }

		public JobVariant ImportedVariant { get; private set; }

		/// <summary>
		/// m_onLoad starts true so that events raised while InitializeComponent and Init build the
		/// form are ignored; ShowDialog clears it.
		/// </summary>
		public WorkOrderImportWizard()
		{
			m_onLoad = true;
			InitializeComponent();
			// Layout is suspended while all captions are replaced with translated texts and
			// resumed at the end of the constructor.
			base.SuspendLayout();
			m_mainTitle = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtFormTitle", "ValvaRia GAEB Import, Version ") + TORLATIXCommon.Application.Version;
			m_wizardTitle = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtTopTitle", "ValvaRia VX GAEB import wizard");
			m_wizardSubtitle = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtTopRemarks", "This wizard guides you through the import process.");
			Init();
			labelStep1.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblStep1", "Step 1: Choose Target Options");
			checkToExistingProject.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "chkToExistingProject", "Import to existing project:");
			checkCreateNewJob.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "chkNewJob", "Create a new job for the import (or choose an existing from the list below)");
			// Index 0 is the hidden primary key column, so translation starts at index 1.
			m_jobCols[1].Caption = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblJobName", "Job name");
			m_jobCols[2].Caption = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblJobNumber", "Job#");
			m_jobCols[3].Caption = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblJobDate", "Job date");
			m_jobCols[4].Caption = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblJobStandard", "Job Standard");
			m_jobCols[5].Caption = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblGAEBFile", "GAEB File");
			labelStep2.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblStep2", "Step 2: Chosse Catalog and Template Mapping");
			labelBaseStandard.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblBaseStandard", "Base standard:");
			btnMoreOptions.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "btnMoreOptions", "More Options >>");
			labelNewSecCatalog.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblSecCatalog", "New Section Catalog:");
			labelNewSecTemplate.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblSecTemplate", "New Section Template:");
			labelNewNodCatalog.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblNodCatalog", "New Node Catalog:");
			labelNewNodTemplate.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblNodTemplate", "New Node Template:");
			labelNewLatCatalog.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblLatCatalog", "New Lateral Catalog:");
			labelNewLatTemplate.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "lblLatTemplate", "New Lateral Template:");
			base.ResumeLayout(performLayout: false);
		}

		/// <summary>
		/// Setup that needs the caller's properties runs here; it hides Form.ShowDialog rather than
		/// overriding it, so it only runs when called through a WorkOrderImportWizard reference.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			// The caption is built here because GAEBFile is only known after construction.
			checkAddCatalog.Text = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "chkToExistingCatalog", "Add methods to existing catalog ") + "[" + Path.GetFileNameWithoutExtension(GAEBFile) + "]";
			if (Configuration == null)
			{
				Configuration = TORLATIXCommon.Application.Configuration;
			}
			if (SystemDatabase == null)
			{
				SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
			}
			m_globalMeta = GlobalMetaDatabase;
			// Each registered project directory becomes one combo item with its key as text and
			// its primary key as value.
			List<AdvancedItem> dataSource = (from r in SystemDatabase.PROJDIRS("", "", 0, 0)
				select new AdvancedItem(new string[1] { r.PDIR_Key }, r.PDIR_PK)).ToList();
			comboExistingProjects.DataSource = dataSource;
			ultraGridJobs.MakeSimpleGrid();
			ultraGridJobs.CreateColumns(m_jobCols);
			m_baseCountry = "D";
			m_baseLanguage = "DEU";
			m_defStandard = new Guid("C0386B9E-B768-4686-A9E5-ADFAFA77AA40");
			m_defTemplate = new Guid("31BAF53F-E7BB-4BA7-95BA-B11EC81597DB");
			// The base standard string is only set when the fixed catalog directory is found and
			// valid; otherwise the base standard combo falls back to its first entry.
			if (m_defStandard.HasValue)
			{
				CatalogDir catalogDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(m_defStandard.Value);
				if (BaseObjects.IsValid(catalogDir))
				{
					m_baseStandard = catalogDir.Data.CDIR_BaseType + "~" + catalogDir.Data.CDIR_CustomType;
				}
			}
			// Handlers must be active for GetDefaults, which does nothing while m_onLoad is true.
			m_onLoad = false;
			// Sets the first-panel checkboxes, reads the stored catalog and template choice and
			// fills the catalog combos.
			GetDefaults(31);
			checkAddCatalog.Checked = true;
			checkToExistingProject.Checked = false;
			// Called directly so the enabled state of the project controls matches the checkbox
			// even if Checked did not change.
			checkToExistingProject_CheckedChanged(checkToExistingProject, new EventArgs());
			// Restricts catalog directories to the base country and language, for example
			// "(T0.CDIR_Country = 'D') AND (T0.CDIR_Language = 'DEU')".
			string criteria = "(T0.CDIR_Country = '" + m_baseCountry + "') AND (T0.CDIR_Language = '" + m_baseLanguage + "')";
			LoadCatalogAndTemplate(criteria);
			// With m_onLoad true, checking the box runs its handler, which enables the project
			// controls, but the project handler returns early, so no project is opened and no
			// warning appears while the form opens.
			m_onLoad = true;
			checkToExistingProject.Checked = true;
			m_onLoad = false;
			SetPropertiesBtnNext(visible: false, enabled: true);
			SetPropertiesBtnFinish(value: true);
			// Preselects the project the caller is working in; m_onLoad is already false here, so
			// a resulting selection change is handled normally.
			if (CurrentProject != null && CurrentProject.ThisProject != null)
			{
				comboExistingProjects.GotoValueOrFirst(CurrentProject.ThisProject.PRJ_PK);
			}
			ShowPanel();
			m_panSummaryOnLoaded = true;
			return base.ShowDialog();
		}

		/// <summary>
		/// Routes through the overload above so that the setup always runs.
		/// </summary>
		public DialogResult ShowDialog()
		{
			return ShowDialog(this);
		}

		/// <summary>
		/// Registers the three steps; the names given here are the m_currentPanel values that
		/// ShowPanel and ButtonHandler switch on.
		/// </summary>
		protected override void FillStepsTable()
		{
			base.FillStepsTable();
			AddPanel(0, 2, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "panJobs", "Jobs"), "panJobs");
			AddPanel(1, 2, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "panCatalog", "Catalog & Template"), "panCatalog");
			AddPanel(2, 1, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "panSummary", "Summary"), "panSummary");
		}

		protected override void SetDefaultTitles()
		{
			base.SetDefaultTitles();
		}

		protected override void HideAllPanels()
		{
			base.HideAllPanels();
			panJobs.Visible = false;
			panJobs.Enabled = false;
			panCatalog.Visible = false;
			panCatalog.Enabled = false;
		}

		/// <summary>
		/// Each panel is prepared before it becomes visible, and ButtonHandler then recomputes the
		/// Next button for it.
		/// </summary>
		protected override void ShowPanel()
		{
			switch (m_currentPanel)
			{
			case "panJobs":
				// Dropping the user database forces the handler below to reconnect to the selected
				// project when the first panel is shown again.
				m_userDatabase = null;
				checkToExistingProject_CheckedChanged(checkToExistingProject, new EventArgs());
				panJobs.Visible = true;
				panJobs.Enabled = true;
				break;
			case "panCatalog":
			{
				// The catalog lists are reloaded every time this panel is shown, so the combos
				// reflect the current catalog directories.
				string criteria = "(T0.CDIR_Country = '" + m_baseCountry + "') AND (T0.CDIR_Language = '" + m_baseLanguage + "')";
				LoadCatalogAndTemplate(criteria);
				panCatalog.Visible = true;
				panCatalog.Enabled = true;
				break;
			}
			case "panSummary":
				SetPropertiesBtnNext(visible: true, enabled: true);
				base.ShowPanel();
				SetSummary();
				break;
			default:
				base.ShowPanel();
				break;
			}
			ButtonHandler();
		}

		/// <summary>
		/// Invokes the handler directly because CheckedChanged is only raised when the value
		/// actually changes.
		/// </summary>
		private void ToggleExpertMode(bool advanced)
		{
			btnMoreOptions.Checked = advanced;
			btnMoreOptions_CheckedChanged(btnMoreOptions, new EventArgs());
		}

		/// <summary>
		/// Next is shown only when the current panel's choice is complete; Finish stays enabled in
		/// every case.
		/// </summary>
		private void ButtonHandler()
		{
			if (m_currentPanel == "panJobs")
			{
				// A new project always qualifies; an existing project needs either "create new
				// job" or a selected job row.
				if (!checkToExistingProject.Checked || (checkToExistingProject.Checked && (checkCreateNewJob.Checked || ultraGridJobs.Selected.Rows.Count > 0)))
				{
					SetPropertiesBtnNext(visible: true, enabled: true);
					SetPropertiesBtnFinish(value: true);
				}
				else
				{
					SetPropertiesBtnNext(visible: false, enabled: true);
					SetPropertiesBtnFinish(value: true);
				}
			}
			else if (m_currentPanel == "panCatalog")
			{
				// All six catalog and template combos need a selection before Next is shown.
				if (comboNewSecCatalog.SelectedValue != null && comboNewSecTemplate.SelectedValue != null && comboNewNodCatalog.SelectedValue != null && comboNewNodTemplate.SelectedValue != null && comboNewLatCatalog.SelectedValue != null && comboNewLatTemplate.SelectedValue != null)
				{
					SetPropertiesBtnNext(visible: true, enabled: true);
					SetPropertiesBtnFinish(value: true);
				}
				else
				{
					SetPropertiesBtnNext(visible: false, enabled: true);
					SetPropertiesBtnFinish(value: true);
				}
			}
		}

		/// <summary>
		/// Unchecking forces "create new job", because a new project has no jobs to choose from.
		/// </summary>
		private void checkToExistingProject_CheckedChanged(object sender, EventArgs e)
		{
			if (checkToExistingProject.Checked)
			{
				comboExistingProjects.Enabled = true;
				checkCreateNewJob.Enabled = true;
				ultraGridJobs.Enabled = true;
				// Reloads the job grid for the project currently in the combo.
				comboExistingProjects_SelectedIndexChanged(comboExistingProjects, new EventArgs());
			}
			else
			{
				comboExistingProjects.Enabled = false;
				checkCreateNewJob.Enabled = false;
				checkCreateNewJob.Checked = true;
				ultraGridJobs.Enabled = false;
			}
			ButtonHandler();
		}

		/// <summary>
		/// Opens the selected project's user database and fills the job grid from it; every failure
		/// path leaves an empty grid and m_projectOK false.
		/// </summary>
		private void comboExistingProjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_onLoad)
			{
				m_projectOK = false;
				if (comboExistingProjects.SelectedValue != null)
				{
					// The combo value is the project directory primary key, converted back from
					// its string form.
					ProjectDir projectDir = SystemDatabase.FindProjectDirByPK(new Guid(comboExistingProjects.SelectedValue?.ToString() ?? ""));
					if (BaseObjects.IsFound(projectDir))
					{
						DataConnector dataConnector = new DataConnector(projectDir.GetConnection());
						if (dataConnector.TryConnect() == CheckStateType.SUCCESS)
						{
							// The user database works through the "WCUSER" schema of the project's
							// connection.
							m_userDatabase = new UserDatabase(new DataConnector(dataConnector, "WCUSER"));
							JOB[] jobs = m_userDatabase.JOBS();
							// A project whose user database has no jobs is treated like an
							// inaccessible one.
							if (jobs != null && jobs.Length != 0)
							{
								m_projectOK = true;
								ultraGridJobs.DataSource = jobs;
								// Columns are rebuilt after each data source change because the
								// grid is rebound to a new job array.
								ultraGridJobs.Sort = "JOB_SortOrder";
								ultraGridJobs.ColumnPrefixes = new string[1] { "JOB_" };
								ultraGridJobs.HideColumns();
								ultraGridJobs.MakeSimpleGrid();
								ultraGridJobs.CreateColumns(m_jobCols);
								ultraGridJobs.ResetCurrent();
								// Restores the last chosen job when it exists in this project;
								// GridFind makes it the active row, which is then also selected.
								if (m_currentJob != null)
								{
									ultraGridJobs.GridFind(m_currentJob.JOB_PK, "JOB_PK");
									if (ultraGridJobs.ActiveRow != null)
									{
										ultraGridJobs.Selected.Rows.Add(ultraGridJobs.ActiveRow);
									}
								}
							}
							else
							{
								ultraGridJobs.DataSource = new JOB[0];
							}
						}
						else
						{
							ultraGridJobs.DataSource = new JOB[0];
						}
					}
					else
					{
						ultraGridJobs.DataSource = new JOB[0];
					}
				}
				// Applies the "create new job" state to the freshly loaded grid and recomputes the
				// buttons.
				checkCreateNewJob_CheckedChanged(checkCreateNewJob, new EventArgs());
				// The warning is only shown when importing into an existing project; an empty or
				// unreachable project is harmless for a new-project import.
				if (checkToExistingProject.Checked && !m_projectOK)
				{
					TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "msgInvalidProject", "This project is not valid or not accessible!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void checkCreateNewJob_CheckedChanged(object sender, EventArgs e)
		{
			if (checkCreateNewJob.Checked)
			{
				ultraGridJobs.Enabled = false;
			}
			else
			{
				ultraGridJobs.Enabled = true;
			}
			ButtonHandler();
		}

		/// <summary>
		/// Only a non-null row object replaces m_currentJob, so the last real choice survives when
		/// the selection is cleared.
		/// </summary>
		private void ultraGridJobs_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			if (ultraGridJobs.ActiveRow != null)
			{
				JOB job = (JOB)ultraGridJobs.ActiveRow.ListObject;
				if (job != null)
				{
					m_currentJob = job;
				}
			}
			ButtonHandler();
		}

		/// <summary>
		/// Builds the base standard list from distinct (BaseType, CustomType) pairs, then fills the
		/// catalog combos once for the chosen standard.
		/// </summary>
		private void LoadCatalogAndTemplate(string criteria)
		{
			// m_onLoad stays true while binding so the base standard handler does not run on
			// intermediate selections; it is called once explicitly at the end and leaves m_onLoad
			// false whatever it was before.
			m_onLoad = true;
			m_catDirs = TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS(criteria);
			var source = from r in m_catDirs
				orderby r.CDIR_BaseType, r.CDIR_CustomType
				select new { BaseType = r.CDIR_BaseType, CustomType = r.CDIR_CustomType } into r
				select new { BaseType = r.BaseType, CustomType = r.CustomType };
			BindingList<AdvancedItem> bindingList = new BindingList<AdvancedItem>();
			foreach (var item in source.Distinct())
			{
				// Displayed as "Base_Custom" but stored as "Base~Custom", the form compared
				// against catalog directories in the base standard handler.
				bindingList.Add(new AdvancedItem(new string[1] { item.BaseType + "_" + item.CustomType }, item.BaseType + "~" + item.CustomType));
			}
			comboBaseStandard.DataSource = bindingList;
			comboBaseStandard.GotoValueOrFirst(m_baseStandard);
			m_onLoad = false;
			comboBaseStandard_SelectedIndexChanged(comboBaseStandard, new EventArgs());
		}

		/// <summary>
		/// Shows or hides all six catalog and template rows together and swaps the button caption
		/// between more and less options.
		/// </summary>
		private void btnMoreOptions_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is CheckBox checkBox)
			{
				checkBox.Text = ((!checkBox.Checked) ? Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MoreOptionsButton", "More Options >>") : Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "LessOptionsButton", "<< Less Options"));
				labelNewSecCatalog.Visible = (labelNewSecTemplate.Visible = checkBox.Checked);
				comboNewSecCatalog.Visible = (comboNewSecTemplate.Visible = checkBox.Checked);
				labelNewLatCatalog.Visible = (labelNewLatTemplate.Visible = checkBox.Checked);
				comboNewLatCatalog.Visible = (comboNewLatTemplate.Visible = checkBox.Checked);
				labelNewNodCatalog.Visible = (labelNewNodTemplate.Visible = checkBox.Checked);
				comboNewNodCatalog.Visible = (comboNewNodTemplate.Visible = checkBox.Checked);
			}
		}

		/// <summary>
		/// Fills the section, node and lateral catalog combos with the catalog directories of the
		/// selected base standard and preselects the last match of each kind.
		/// </summary>
		private void comboBaseStandard_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_onLoad || m_catDirs == null)
			{
				return;
			}
			List<AdvancedItem> secCatalogs = new List<AdvancedItem>();
			object secPK = null;
			// Section catalogs are the directories of object type "SEC" whose "Base~Custom"
			// matches the selected standard.
			foreach (CATDIR secDir in from r in m_catDirs
				where r.CDIR_ObjectType == "SEC"
				select r)
			{
				if (secDir.CDIR_BaseType + "~" + secDir.CDIR_CustomType == (comboBaseStandard.SelectedValue?.ToString() ?? ""))
				{
					secCatalogs.Add(new AdvancedItem(new string[1] { secDir.CDIR_Key }, secDir.CDIR_PK));
					// Overwritten on every match, so when two section catalogs match, the second
					// one in m_catDirs order is preselected.
					secPK = secDir.CDIR_PK;
				}
			}
			comboNewSecCatalog.DataSource = secCatalogs;
			comboNewSecCatalog.GotoValueOrFirst(secPK);
			List<AdvancedItem> nodCatalogs = new List<AdvancedItem>();
			object nodPK = null;
			foreach (CATDIR nodDir in from r in m_catDirs
				where r.CDIR_ObjectType == "NOD"
				select r)
			{
				if (nodDir.CDIR_BaseType + "~" + nodDir.CDIR_CustomType == (comboBaseStandard.SelectedValue?.ToString() ?? ""))
				{
					nodCatalogs.Add(new AdvancedItem(new string[1] { nodDir.CDIR_Key }, nodDir.CDIR_PK));
					nodPK = nodDir.CDIR_PK;
				}
			}
			comboNewNodCatalog.DataSource = nodCatalogs;
			comboNewNodCatalog.GotoValueOrFirst(nodPK);
			List<AdvancedItem> latCatalogs = new List<AdvancedItem>();
			object latPK = null;
			// Lateral catalogs include both "LAT" and "SEC" directories, so section catalogs are
			// also offered for laterals.
			foreach (CATDIR latDir in from r in m_catDirs
				where r.CDIR_ObjectType == "SEC" || r.CDIR_ObjectType == "LAT"
				select r)
			{
				if (latDir.CDIR_BaseType + "~" + latDir.CDIR_CustomType == (comboBaseStandard.SelectedValue?.ToString() ?? ""))
				{
					latCatalogs.Add(new AdvancedItem(new string[1] { latDir.CDIR_Key }, latDir.CDIR_PK));
					latPK = latDir.CDIR_PK;
				}
			}
			comboNewLatCatalog.DataSource = latCatalogs;
			comboNewLatCatalog.GotoValueOrFirst(latPK);
		}

		/// <summary>
		/// Shared by the three catalog combos; the sender decides which template combo is refilled
		/// with the templates of the chosen catalog directory.
		/// </summary>
		private void comboNewCatalog_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_onLoad)
			{
				return;
			}
			if (sender == comboNewSecCatalog && comboNewSecCatalog.SelectedValue != null)
			{
				// The catalog combo values are the CDIR_PK values set in the base standard
				// handler, so they unbox as Guid.
				CatalogDir secCatalogDir = SystemDatabase.FindCatalogDirByPK((Guid)comboNewSecCatalog.SelectedValue);
				if (BaseObjects.IsValid(secCatalogDir))
				{
					SYSTPL[] secTemplates = secCatalogDir.SYSTPLS();
					comboNewSecTemplate.DataSource = secTemplates;
				}
			}
			else if (sender == comboNewNodCatalog && comboNewNodCatalog.SelectedValue != null)
			{
				CatalogDir nodCatalogDir = SystemDatabase.FindCatalogDirByPK((Guid)comboNewNodCatalog.SelectedValue);
				if (BaseObjects.IsValid(nodCatalogDir))
				{
					SYSTPL[] nodTemplates = nodCatalogDir.SYSTPLS();
					comboNewNodTemplate.DataSource = nodTemplates;
				}
			}
			else if (sender == comboNewLatCatalog && comboNewLatCatalog.SelectedValue != null)
			{
				CatalogDir latCatalogDir = SystemDatabase.FindCatalogDirByPK((Guid)comboNewLatCatalog.SelectedValue);
				if (BaseObjects.IsValid(latCatalogDir))
				{
					SYSTPL[] latTemplates = latCatalogDir.SYSTPLS();
					comboNewLatTemplate.DataSource = latTemplates;
				}
			}
		}

		/// <summary>
		/// Template changes only affect whether Next may be shown.
		/// </summary>
		private void comboNewTemplate_SelectedIndexChanged(object sender, EventArgs e)
		{
			ButtonHandler();
		}

		/// <summary>
		/// Rebuilds the summary table from the current control states; booleans are shown through
		/// the "Y/N" ToString form.
		/// </summary>
		private void SetSummary()
		{
			m_summary.Rows.Clear();
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary01", "GAEB source project"), GAEBFile);
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary011", "Add to existing catalog"), checkAddCatalog.Checked.ToString("Y/N"));
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary02", "Create new project"), (!checkToExistingProject.Checked).ToString("Y/N"));
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary03", "Existing project"), checkToExistingProject.Checked ? comboExistingProjects.Text : "<none>");
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary04", "Create new job"), checkCreateNewJob.Checked.ToString("Y/N"));
			// An existing job is listed only when importing into an existing project, without a
			// new job, and with an active grid row.
			if (!checkToExistingProject.Checked || checkCreateNewJob.Checked || ultraGridJobs.ActiveRow == null)
			{
				AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary052", "Existing job"), "<none>");
			}
			else
			{
				JOB job = (JOB)ultraGridJobs.ActiveRow.ListObject;
				AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary051", "Existing job"), job.Display);
			}
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary06", "Section Catalog"), comboNewSecCatalog.Text);
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary07", "Section Template"), comboNewSecTemplate.Text);
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary08", "Node Catalog"), comboNewNodCatalog.Text);
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary09", "Node Template"), comboNewNodTemplate.Text);
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary10", "Lateral Catalog"), comboNewLatCatalog.Text);
			AddInfoToSummaryTable(Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtSummary11", "Lateral Template"), comboNewLatTemplate.Text);
		}

		/// <summary>
		/// Resets the first panel to "new project, new job", reads the stored catalog and template
		/// choice, and reloads the catalog combos; it does nothing while m_onLoad is true or
		/// without a configuration.
		/// </summary>
		private void GetDefaults(int panelMask)
		{
			if (!m_onLoad && Configuration != null)
			{
				checkToExistingProject.Checked = false;
				checkCreateNewJob.Checked = true;
				m_catAndTpl = Configuration.Get("[GAEBImport]", "Catalog&Template");
				string criteria = "(T0.CDIR_Country = '" + m_baseCountry + "') AND (T0.CDIR_Language = '" + m_baseLanguage + "')";
				LoadCatalogAndTemplate(criteria);
			}
		}

		/// <summary>
		/// Stores the wizard choices under the "[GAEBImport]" section and saves the configuration
		/// file.
		/// </summary>
		private void SaveOptions()
		{
			Configuration.Set("[GAEBImport]", "ToExistingProject", ConfigControl.String, checkToExistingProject.Checked);
			if (comboExistingProjects.SelectedValue != null)
			{
				ProjectDir projectDir = SystemDatabase.FindProjectDirByPK(new Guid(comboExistingProjects.SelectedValue?.ToString() ?? ""));
				if (BaseObjects.IsFound(projectDir))
				{
					// The project is stored only when its directory entry still exists.
					Configuration.Set("[GAEBImport]", "ExistingProject", ConfigControl.String, projectDir.PrimaryKey);
				}
			}
			Configuration.Set("[GAEBImport]", "CreateNewJob", ConfigControl.String, checkCreateNewJob.Checked);
			if (ultraGridJobs.ActiveRow != null)
			{
				JOB job = (JOB)ultraGridJobs.ActiveRow.ListObject;
				Configuration.Set("[GAEBImport]", "ExistingJob", ConfigControl.String, job.JOB_PK);
			}
			// Values are stored in the order section, node, lateral catalog, then section, node,
			// lateral template; this is the key GetDefaults reads back.
			Configuration.Set("[GAEBImport]", "Catalog&Template", ConfigControl.String, comboNewSecCatalog.SelectedValue, comboNewNodCatalog.SelectedValue, comboNewLatCatalog.SelectedValue, comboNewSecTemplate.SelectedValue, comboNewNodTemplate.SelectedValue, comboNewLatTemplate.SelectedValue);
			Configuration.Save();
		}

		protected override void btnBack_Click(object sender, EventArgs e)
		{
			base.btnBack_Click(sender, e);
		}

		/// <summary>
		/// While m_panSummaryOnLoaded is false, Next only moves between panels; otherwise it starts
		/// the import.
		/// </summary>
		protected override void btnNext_Click(object sender, EventArgs e)
		{
			if (!m_panSummaryOnLoaded)
			{
				base.btnNext_Click(sender, e);
				return;
			}
			// Buttons and panels are locked and options saved before the import, so the choices
			// are kept even when the import throws.
			SetAllButtonEnable();
			SetAllPanelLoadPermissionToFalse();
			SaveOptions();
			SetProgressBarValues();
			// Import returns true when errors occurred, so the failure message is shown in that
			// case.
			if (Import())
			{
				TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(this, Translation.Msg("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MsgImportFails", "Import of GAEB file fails, see error logfile for more information!"), m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		protected override void btnFinish_Click(object sender, EventArgs e)
		{
			IsFinished = true;
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Matches the Core_ShowProgress delegate so it can be attached to the importers; option 0
		/// shows a status text, any other option advances the progress bar by one record.
		/// </summary>
		private void ShowProgress(object sender, string text, System.Drawing.Color foreColor, System.Drawing.FontStyle style, int option)
		{
			if (option == 0)
			{
				UpdateStatusLabel(text);
				return;
			}
			m_cntRecords += 1.0;
			// Example: with m_cntDivider 4, the twelfth callback sets the bar to 12 / 4 = 3.
			UpdateProgressBar(sender, (int)(m_cntRecords / m_cntDivider));
		}

		/// <summary>
		/// Returns true when the import failed or produced errors and false on success; hasErrors
		/// starts true so every early exit counts as failure.
		/// </summary>
		private bool Import()
		{
			// Fixed progress values from 100 to 900 mark the preparation steps before the
			// record-based progress of the GAEB import.
			UpdateProgressBar(100);
			ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtStartImport", "Starting Import..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
			bool hasErrors = true;
			string gaebFile = GAEBFile;
			bool toExistingProject = checkToExistingProject.Checked;
			// A project directory is only looked up for an existing project; a new project is
			// created below instead.
			ProjectDir projectDir = (toExistingProject ? SystemDatabase.FindProjectDirByPK(new Guid(comboExistingProjects.SelectedValue?.ToString() ?? "")) : null);
			bool createNewJob = checkCreateNewJob.Checked;
			// An existing job is taken from the active grid row only when "create new job" is
			// unchecked.
			JOB existingJob = (createNewJob ? null : ((JOB)ultraGridJobs.ActiveRow.ListObject));
			object secCatalog = comboNewSecCatalog.SelectedValue;
			object nodCatalog = comboNewNodCatalog.SelectedValue;
			object latCatalog = comboNewLatCatalog.SelectedValue;
			object secTemplate = comboNewSecTemplate.SelectedValue;
			object nodTemplate = comboNewNodTemplate.SelectedValue;
			object latTemplate = comboNewLatTemplate.SelectedValue;
			string baseName = Path.GetFileNameWithoutExtension(gaebFile);
			// The new project folder is named after the GAEB file, passed through
			// V9FileStructure.GetValidFolderAndFilename.
			string projectPath = Path.Combine(TORLATIXCommon.Application.Environment.ProjectRoot, V9FileStructure.GetValidFolderAndFilename(baseName));
			// This path is only used for a new project. For an existing project it is
			// replaced by that project's own path.
			string rehabPath = Path.Combine(projectPath, "Module", "Rehab");
			DataConnector metaConnector;
			UserDatabase userDatabase = null;
			MetaDatabase metaDatabase = null;
			Job job = null;
			// New project: create the folder structure, a SQL CE user database and meta database,
			// register both, create the job and copy shared meta data.
			if (!toExistingProject)
			{
				V9FileStructure v9FileStructure = new V9FileStructure(projectPath);
				v9FileStructure.Create();
				ConnectionInfo connectionInfo = new ConnectionInfo();
				connectionInfo.DatabaseType = DatabaseType.SqlCe;
				connectionInfo.ServerOrPath = v9FileStructure.DatabasePath;
				connectionInfo.DatabaseName = baseName + ".sdf";
				connectionInfo.Authentication = AuthenticationType.Windows;
				UpdateProgressBar(200);
				ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtCreateUserDb", "Creating User Database..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
				// Any non-null result is an error description and aborts the import with an
				// exception.
				object error = UserDatabase.Create(20, connectionInfo, v9FileStructure.DatabasePath);
				if (error == null)
				{
					userDatabase = new UserDatabase(new DataConnector(new DataConnector(connectionInfo), "WCUSER"));
				}
				else
				{
					throw new Exception(Translation.Msg("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MsgCantCreateUserDb", "Cannot create user/project database [$ERR: {0}], check error log for more information!", error));
				}
				// The meta database uses a copy of the user database's connection with its own
				// file name, "<name>_Meta.sdf".
				ConnectionInfo ci = new ConnectionInfo(connectionInfo);
				ci.DatabaseName = baseName + "_Meta.sdf";
				UpdateProgressBar(300);
				ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtCreatingMetaDb", "Creating Meta Database..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
				error = MetaDatabase.Create(20, ci, v9FileStructure.DatabasePath);
				if (error == null)
				{
					metaConnector = new DataConnector(ci);
					metaDatabase = new MetaDatabase(new DataConnector(metaConnector, "WCMETA"));
				}
				else
				{
					throw new Exception(Translation.Msg("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MsgCantCreateMetab", "Cannot create meta database [$ERR: {0}], check error log for more information!", error));
				}
				// The system, user and meta origin GUIDs are all required by SetProject and by the
				// directory registration below, so a missing one aborts.
				Guid? systemOriginGuid = TORLATIXCommon.Application.Environment.SystemDatabase.OriginGUID();
				if (!systemOriginGuid.HasValue)
				{
					throw new Exception(Translation.Msg("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MsgSystemOriginGuidEmpty", "System database origin guid must not be null!"));
				}
				Guid? userOriginGuid = userDatabase.OriginGUID();
				if (!userOriginGuid.HasValue)
				{
					throw new Exception(Translation.Msg("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MsgUserOriginGuidEmpty", "User database origin guid must not be null!"));
				}
				Guid? metaOriginGuid = metaDatabase.OriginGUID();
				if (!metaOriginGuid.HasValue)
				{
					throw new Exception(Translation.Msg("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MsgMetaOriginGuidEmpty", "Meta database origin guid must not be null!"));
				}
				// The job is only created when SetProject returns a project record; otherwise job
				// stays null.
				if (userDatabase.SetProject(userOriginGuid.Value, baseName, "PUB", m_baseCountry, m_baseLanguage, 0, 0, projectPath, null, "1.0.0.0", TORLATIXCommon.Application.CurrentUser.UserName, systemOriginGuid.Value, metaOriginGuid.Value, (Guid?)secTemplate) != null)
				{
					UpdateProgressBar(500);
					ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtCreatingJob", "Creating Job..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
					userDatabase.SetMetaDbInfo(metaConnector, TORLATIXCommon.Application.WorkstationID);
					userDatabase.Commit();
					// Clears the default flag on every rehabilitation job so that the new job is
					// the only default one after the next commit.
					userDatabase.Entity.JOB.Where((JOB t) => t.JOB_Type == "REH").ForEach(delegate(JOB t)
					{
						t.JOB_IsDefault = false;
					});
					job = userDatabase.NewJob(baseName, "REH");
					job.Data.JOB_Date = DateTime.Today;
					job.Data.JOB_IsDefault = true;
					job.Data.JOB_DefInspName = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtInspection1", "Inspection.1");
					job.Data.JOB_DefGAEBStandard = Path.GetFileNameWithoutExtension(gaebFile);
					job.Data.JOB_DefSectionCat_REF = (Guid?)secCatalog;
					job.Data.JOB_DefSectionTpl_REF = (Guid?)secTemplate;
					job.Data.JOB_DefNodeCat_REF = (Guid?)nodCatalog;
					job.Data.JOB_DefNodeTpl_REF = (Guid?)nodTemplate;
					job.Data.JOB_DefLateralCat_REF = (Guid?)latCatalog;
					job.Data.JOB_DefLateralTpl_REF = (Guid?)latTemplate;
					userDatabase.Insert(job);
					userDatabase.Commit();
					Project project = userDatabase.CurrentProject();
					bool isPublic = ValvaRiaCommon.Application.PresetProjectIsPublic();
					UpdateProgressBar(600);
					ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtCreatingDir", "Creating Directory..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
					// Registers the new user and meta databases in the system database so the
					// project appears among the registered projects.
					TORLATIXCommon.Application.Environment.SystemDatabase.SetProjectDir(project, isPublic, true, connectionInfo, userOriginGuid, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "TxtCreateDatabase", "Create database"));
					TORLATIXCommon.Application.Environment.SystemDatabase.SetMetaDir(ci.FullName, true, true, ci, metaOriginGuid, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "MsgCreateUpdataDatabase", "Create/update database"));
					UserDatabase.LoadTemplate(connectionInfo);
					UpdateProgressBar(800);
					ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtCopyMetaInfo", "Copy Meta Info..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
					if (metaDatabase != null)
					{
						// Copies equipment, operators and participants that are not marked deleted
						// and whose keys are not yet present; each entity is detached from the
						// global context before it is added to the new one.
						List<Guid> existingPks = metaDatabase.Entity.EQUIPMENT.Select((EQUIPMENT t) => t.EQ_PK).ToList();
						foreach (EQUIPMENT equipment in m_globalMeta.Entity.EQUIPMENT.Where((EQUIPMENT t) => t.EQ_Deleted == null && !existingPks.Contains(t.EQ_PK)))
						{
							m_globalMeta.Entity.Detach(equipment);
							metaDatabase.Entity.EQUIPMENT.AddObject(equipment);
						}
						existingPks = metaDatabase.Entity.OPERATOR.Select((OPERATOR t) => t.OP_PK).ToList();
						foreach (OPERATOR operatorItem in m_globalMeta.Entity.OPERATOR.Where((OPERATOR t) => t.OP_Deleted == null && !existingPks.Contains(t.OP_PK)))
						{
							m_globalMeta.Entity.Detach(operatorItem);
							metaDatabase.Entity.OPERATOR.AddObject(operatorItem);
						}
						existingPks = metaDatabase.Entity.PARTICIPANT.Select((PARTICIPANT t) => t.P_PK).ToList();
						foreach (PARTICIPANT participant in m_globalMeta.Entity.PARTICIPANT.Where((PARTICIPANT t) => t.P_Deleted == null && !existingPks.Contains(t.P_PK)))
						{
							m_globalMeta.Entity.Detach(participant);
							metaDatabase.Entity.PARTICIPANT.AddObject(participant);
						}
						metaDatabase.Entity.SaveChanges();
						UpdateProgressBar(900);
						ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtCopyParticipants", "Copy Participants..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
						// Copies participant logos into the new project's logo folder and clears
						// every participant's default flag.
						new ParticipantLogo(metaDatabase).CopyLocalParticipantsLogosToMiscLogoFolder(v9FileStructure.MiscLogoPath);
						new ParticipantDefault(metaDatabase).ClearDefaultForAllParticipants();
					}
				}
			}
			else
			{
				// Existing project: the catalog folder lives under that project's own path.
				userDatabase = new UserDatabase(new DataConnector(new DataConnector(projectDir.GetConnection()), "WCUSER"));
				rehabPath = Path.Combine(userDatabase.FirstProject().Data.PRJ_Path, "Module", "Rehab");
				if (createNewJob)
				{
					UpdateProgressBar(500);
					ShowProgress(this, Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtCreatingJob2", "Creating Job..."), System.Drawing.Color.Black, System.Drawing.FontStyle.Regular, 0);
					// Finds a free job key by appending "~1", "~2" and so on; for example, if
					// "Canal" and "Canal~1" exist, the new job is named "Canal~2".
					string jobKey = baseName;
					int suffix = 0;
					job = userDatabase.FindJobByKey(jobKey);
					while (BaseObjects.IsFound(job))
					{
						suffix++;
						jobKey = baseName + "~" + suffix;
						job = userDatabase.FindJobByKey(jobKey);
					}
					baseName = jobKey;
					userDatabase.Entity.JOB.Where((JOB t) => t.JOB_Type == "REH").ForEach(delegate(JOB t)
					{
						t.JOB_IsDefault = false;
					});
					job = userDatabase.NewJob(baseName, "REH");
					job.Data.JOB_Date = DateTime.Today;
					job.Data.JOB_IsDefault = true;
					job.Data.JOB_DefInspName = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtInspection1", "Inspection.1");
					job.Data.JOB_DefGAEBStandard = Path.GetFileNameWithoutExtension(gaebFile);
					job.Data.JOB_DefSectionCat_REF = (Guid?)secCatalog;
					job.Data.JOB_DefSectionTpl_REF = (Guid?)secTemplate;
					job.Data.JOB_DefNodeCat_REF = (Guid?)nodCatalog;
					job.Data.JOB_DefNodeTpl_REF = (Guid?)nodTemplate;
					job.Data.JOB_DefLateralCat_REF = (Guid?)latCatalog;
					job.Data.JOB_DefLateralTpl_REF = (Guid?)latTemplate;
					userDatabase.Insert(job);
					userDatabase.Commit();
				}
				else
				{
					// Wraps the chosen existing job record without creating a new one.
					job = userDatabase.NewJob(existingJob);
				}
			}
			// Set before the import so callers can see the target job even when the import fails.
			ImportedJob = job;
			using (GAEB_VX gaebImporter = new GAEB_VX())
			{
				gaebImporter.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
				// Both importers report through ShowProgress during the import; the finally block
				// detaches the handler again even when an exception occurs.
				gaebImporter.ShowProgress = (Core_ShowProgress)Delegate.Combine(gaebImporter.ShowProgress, new Core_ShowProgress(ShowProgress));
				Gaeb90.ShowProgress = (Core_ShowProgress)Delegate.Combine(Gaeb90.ShowProgress, new Core_ShowProgress(ShowProgress));
				try
				{
					// The first progress scale comes from the parser and is used while the catalog
					// is written.
					m_cntDivider = Gaeb90.Divider(gaebFile);
					CoreLib.CreateDirectory(rehabPath);
					// A null catalog name means the catalog could not be written; the parser's
					// error log is then offered and the import stops as failed.
					if (CreateOrUpdateCatalogFromGAEB(Gaeb90, gaebFile, job.Data.JOB_DefGAEBStandard, rehabPath, checkAddCatalog.Checked) == null)
					{
						m_finishText = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtFinishErrors2", "Process has been finished with erros. Please check the ");
						LinkFilePath = Gaeb90.ErrorLogFile;
						m_projectLogFile = Gaeb90.ErrorLogFile;
						SetErrorsMessage();
						return true;
					}
					m_cntRecords = 0.0;
					// Rescales progress for the job import to one step per 750 elements, rounded
					// up above 1. Example: 1600 elements give 2.13, rounded to 3; 300 elements
					// give 0.4, which stays unrounded.
					m_cntDivider = (double)Gaeb90.NumOfElements / 750.0;
					if (m_cntDivider > 1.0)
					{
						m_cntDivider = Math.Ceiling(m_cntDivider);
					}
					// GAEB_Import returns true when errors occurred; the result decides which log
					// file the finish page links to.
					hasErrors = gaebImporter.GAEB_Import(Gaeb90, userDatabase, job, gaebFile);
					ImportedVariant = gaebImporter.JobVariant;
					if (!hasErrors)
					{
						ProgressMaximum();
						m_finishText = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtFinishSuccess", "Process has been successfully finished.");
						LinkFilePath = gaebImporter.ProcessLogFile;
						m_projectLogFile = gaebImporter.ProcessLogFile;
						SetSuccessfulMessage();
					}
					else
					{
						m_finishText = Translation.Txt("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderImportWizard", "txtFinishErrors2", "Process has been finished with erros. Please check the ");
						LinkFilePath = gaebImporter.ErrorLogFile;
						m_projectLogFile = gaebImporter.ErrorLogFile;
						SetErrorsMessage();
					}
				}
				finally
				{
					// Delegate.Remove removes the entry with the same target and method, so a new
					// delegate instance is enough to detach the handler.
					Gaeb90.ShowProgress = (Core_ShowProgress)Delegate.Remove(Gaeb90.ShowProgress, new Core_ShowProgress(ShowProgress));
					gaebImporter.ShowProgress = (Core_ShowProgress)Delegate.Remove(gaebImporter.ShowProgress, new Core_ShowProgress(ShowProgress));
				}
			}
			return hasErrors;
		}

		/// <summary>
		/// Writes the GAEB lots, LVs and positions as method groups and single methods into a
		/// catalog XML in rehabPath and returns its file name without extension, or null when
		/// gaeb90 is null or writing failed.
		/// </summary>
		public string CreateOrUpdateCatalogFromGAEB(GAEB90 gaeb90, string newGaebFile, string oldGaebFile, string rehabPath, bool toExistingCatalog)
		{
			string result = null;
			if (gaeb90 != null)
			{
				try
				{
					string catalogName = Path.GetFileNameWithoutExtension(newGaebFile);
					string newCatalogFile = Path.Combine(rehabPath, "Rehab_" + catalogName + ".xml");
					// oldGaebFile is the job's stored GAEB name; for a new job it equals the new
					// file's name, so both paths match and the catalog is written fresh.
					string catalogFile = Path.Combine(rehabPath, "Rehab_" + oldGaebFile + ".xml");
					// Example: importing "Canal.x83" into a new job gives "Rehab_Canal.xml" for
					// both paths, so no existing catalog is read and any file of that name is
					// replaced.
					if (newCatalogFile == catalogFile)
					{
						catalogFile = null;
					}
					MetaBase metaBase = new MetaBase();
					metaBase.CatalogPath = Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath, "MethodCatalogs");
					metaBase.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
					metaBase.DefaultSchema = "WCMETA.xsd";
					metaBase.DisableEmptyRows = true;
					metaBase.LoadSchema();
					Guid rehabPK = Guid.Empty;
					// Appending happens only when the job's previous catalog exists and the
					// checkbox asks for it; the existing rehabilitation key is then reused.
					if (!string.IsNullOrEmpty(catalogFile) && File.Exists(catalogFile) && toExistingCatalog)
					{
						try
						{
							metaBase.ReadXml(catalogFile);
							rehabPK = (Guid)metaBase.Tables["REHABILITATION"].Rows[0]["REHA_PK"];
						}
						catch (Exception exception)
						{
							// A failed read leaves rehabPK empty, which falls through to creating
							// a new catalog.
							Gaeb90.WriteErrorText("Cannot load existing catalog!", exception);
						}
					}
					// A new catalog needs one rehabilitation row and one meta version row before
					// groups and methods can refer to it.
					if (rehabPK == Guid.Empty)
					{
						catalogFile = newCatalogFile;
						rehabPK = Guid.NewGuid();
						DataRow rehabRow = metaBase.Tables["REHABILITATION"].NewRow();
						rehabRow["REHA_PK"] = rehabPK;
						rehabRow["REHA_Ordinal"] = 1;
						rehabRow["REHA_Country"] = m_baseCountry;
						rehabRow["REHA_Language"] = m_baseLanguage;
						rehabRow["REHA_BaseType"] = "Rehab";
						rehabRow["REHA_CustomType"] = CoreLib.ToString(catalogName, 50);
						rehabRow["REHA_Version"] = "1.0.0.0";
						rehabRow["REHA_Created"] = DateTime.Now;
						rehabRow["REHA_Updated"] = DateTime.Now;
						rehabRow["REHA_Description"] = catalogName;
						rehabRow["REHA_Style"] = 0;
						rehabRow["REHA_DefaultCurrency"] = "EUR";
						rehabRow["REHA_DefaultLengthUnit"] = "m";
						rehabRow["REHA_SortOrder"] = 1;
						rehabRow["REHA_SysData"] = 0;
						rehabRow["REHA_TimeStamp"] = DateTime.Now;
						metaBase.Tables["REHABILITATION"].Rows.Add(rehabRow);
						metaBase.Tables["REHABILITATION"].AcceptChanges();
						// The meta version row copies the "WCMETA" schema entry from the built-in
						// schema list.
						SYSVER metaVersion = ValvaRiaData.SCHEMAS.SCHEMAList.Where((SYSVER r) => r.VER_Type == "WCMETA").FirstOrDefault();
						DataRow versionRow = metaBase.Tables["METAVER"].NewRow();
						versionRow["VER_PK"] = metaVersion.VER_PK;
						versionRow["VER_Version"] = metaVersion.VER_Version;
						versionRow["VER_Date"] = metaVersion.VER_Date;
						versionRow["VER_Type"] = metaVersion.VER_Type;
						versionRow["VER_Creator"] = metaVersion.VER_Creator;
						versionRow["VER_Update"] = 0;
						versionRow["VER_Memo"] = DBNull.Value;
						versionRow["VER_GUID"] = Guid.NewGuid();
						versionRow["VER_TimeStamp"] = DateTime.Now;
						metaBase.Tables["METAVER"].Rows.Add(versionRow);
						metaBase.Tables["METAVER"].AcceptChanges();
					}
					// OZ lookups start empty for each call, so parents are only found among LVs of
					// this import.
					m_ozList = new Dictionary<string, Guid>();
					int groupSortOrder = 1;
					int linkSortOrder = 1;
					int methodSortOrder = 1;
					// Every call adds a new level-1 root group named after the project info, also
					// when appending to an existing catalog.
					Guid rootGroupPK = Guid.NewGuid();
					DataRow rootGroupRow = metaBase.Tables["METHODGROUP"].NewRow();
					rootGroupRow["MG_PK"] = rootGroupPK;
					rootGroupRow["MG_Rehab_FK"] = rehabPK;
					rootGroupRow["MG_Key"] = gaeb90.ProjectInfo;
					rootGroupRow["MG_Type"] = "MG1";
					rootGroupRow["MG_Position"] = DBNull.Value;
					rootGroupRow["MG_Text1"] = gaeb90.ProjectInfo;
					rootGroupRow["MG_Level"] = 1;
					rootGroupRow["MG_SortOrder"] = groupSortOrder++;
					rootGroupRow["MG_SysData"] = 0;
					rootGroupRow["MG_TimeStamp"] = DateTime.Now;
					metaBase.Tables["METHODGROUP"].Rows.Add(rootGroupRow);
					metaBase.Tables["METHODGROUP"].AcceptChanges();
					// Each LV becomes a method group linked through an MGMGX row to its parent
					// group; group, link and method sort orders run on across the whole file.
					foreach (GAEB90.Los los in gaeb90.LosList)
					{
						foreach (GAEB90.LV lv in los.LvList)
						{
							Guid groupPK = Guid.NewGuid();
							DataRow linkRow = metaBase.Tables["MGMGX"].NewRow();
							linkRow["MMX_PK"] = Guid.NewGuid();
							linkRow["MMX_SortOrder"] = linkSortOrder++;
							linkRow["MMX_TimeStamp"] = DateTime.Now;
							// The dot-separated OZ decides the level: one part is level 2 under
							// the root, two parts level 3 under the group of the first part, three
							// parts level 4 under the group of the first two. Example: "01.02"
							// records key "01.02" and links to the group stored for "01".
							string[] ozParts = lv.OZ.Split('.');
							int level;
							if (ozParts.Length == 1)
							{
								// A repeated OZ, for example from a later lot, replaces the
								// earlier entry, so deeper levels link to the latest group.
								m_ozList[ozParts[0]] = groupPK;
								level = 2;
								linkRow["MMX_Parent_FK"] = rootGroupPK;
								linkRow["MMX_Child_FK"] = groupPK;
							}
							else if (ozParts.Length == 2)
							{
								m_ozList[ozParts[0] + "." + ozParts[1]] = groupPK;
								level = 3;
								if (m_ozList.ContainsKey(ozParts[0]))
								{
									linkRow["MMX_Parent_FK"] = m_ozList[ozParts[0]];
									linkRow["MMX_Child_FK"] = groupPK;
								}
							}
							else if (ozParts.Length == 3)
							{
								m_ozList[ozParts[0] + "." + ozParts[1] + "." + ozParts[2]] = groupPK;
								level = 4;
								if (m_ozList.ContainsKey(ozParts[0] + "." + ozParts[1]))
								{
									linkRow["MMX_Parent_FK"] = m_ozList[ozParts[0] + "." + ozParts[1]];
									linkRow["MMX_Child_FK"] = groupPK;
								}
							}
							else
							{
								// With four or more parts, or when the parent prefix was not
								// recorded, the link row is added without parent and child keys.
								level = 5;
							}
							DataRow groupRow = metaBase.Tables["METHODGROUP"].NewRow();
							groupRow["MG_PK"] = groupPK;
							groupRow["MG_Rehab_FK"] = rehabPK;
							groupRow["MG_Key"] = CoreLib.ToString(lv.Title, 100);
							groupRow["MG_Type"] = "MGX";
							groupRow["MG_Color"] = lv.Color.ToArgb();
							groupRow["MG_Position"] = lv.OZ;
							groupRow["MG_Text1"] = CoreLib.ToString(lv.Title, 255);
							groupRow["MG_Level"] = level;
							groupRow["MG_Memo"] = CoreLib.ToString(lv.Remarks, 2000);
							groupRow["MG_SortOrder"] = groupSortOrder++;
							groupRow["MG_SysData"] = 0;
							groupRow["MG_TimeStamp"] = DateTime.Now;
							metaBase.Tables["METHODGROUP"].Rows.Add(groupRow);
							metaBase.Tables["METHODGROUP"].AcceptChanges();
							metaBase.Tables["MGMGX"].Rows.Add(linkRow);
							metaBase.Tables["MGMGX"].AcceptChanges();
							// LVs without positions produce a group only.
							if (lv.PosList == null)
							{
								continue;
							}
							foreach (GAEB90.Position pos in lv.PosList)
							{
								Guid methodPK = Guid.NewGuid();
								DataRow methodRow = metaBase.Tables["SINGLEMETHOD"].NewRow();
								methodRow["SM_PK"] = methodPK;
								methodRow["SM_Rehab_FK"] = rehabPK;
								// Line breaks in the short text become spaces for the method key.
								methodRow["SM_Key"] = CoreLib.ToString(pos.ShortText.Replace("\n", " "), 100);
								methodRow["SM_Type"] = "SM1";
								methodRow["SM_WorkProc"] = pos.Process;
								methodRow["SM_Color"] = pos.Color.ToArgb();
								methodRow["SM_Position"] = pos.OZ;
								string longText = CoreLib.ToString(pos.LongText, 255);
								// The long text is preferred for the first text; an empty long
								// text falls back to the short text.
								if (string.IsNullOrEmpty(longText))
								{
									methodRow["SM_Text1"] = CoreLib.ToString(pos.ShortText, 255);
								}
								else
								{
									methodRow["SM_Text1"] = longText;
								}
								methodRow["SM_Text2"] = CoreLib.ToString(pos.ShortText, 255);
								methodRow["SM_Memo"] = CoreLib.ToString(pos.Remarks, 2000);
								methodRow["SM_Unit"] = pos.Unit;
								methodRow["SM_GoverningPosition"] = pos.WorkReport;
								if (pos.Price.HasValue)
								{
									methodRow["SM_Price1"] = pos.Price;
								}
								// The first subset entry supplies the position when the OZ is
								// empty or "--" and the unit when none is given; its quantity is
								// always used.
								if (pos.SubsetList != null && pos.SubsetList.Count > 0)
								{
									if (string.IsNullOrEmpty(pos.OZ) || pos.OZ == "--")
									{
										methodRow["SM_Position"] = pos.SubsetList[0].OZ;
									}
									if (string.IsNullOrEmpty(pos.Unit))
									{
										methodRow["SM_Unit"] = pos.SubsetList[0].Unit;
									}
									methodRow["SM_Quantity1"] = pos.SubsetList[0].Quantity;
								}
								// The listed length codes are stored as a length type; any other
								// value is converted with CoreLib.ToDecimal and stored as the
								// default length. Example: "sl" becomes length type "SL".
								switch ((pos.Length ?? "").ToUpper())
								{
								case "PL":
								case "SL":
								case "WL":
								case "SR":
								case "JR":
									methodRow["SM_WholeLength"] = false;
									methodRow["SM_LengthType"] = pos.Length.ToUpper();
									methodRow["SM_DefaultLength"] = DBNull.Value;
									break;
								default:
									methodRow["SM_WholeLength"] = false;
									methodRow["SM_LengthType"] = DBNull.Value;
									methodRow["SM_DefaultLength"] = CoreLib.ToDecimal(pos.Length, 4, 0m);
									break;
								}
								metaBase.Tables["SINGLEMETHOD"].Rows.Add(methodRow);
								metaBase.Tables["SINGLEMETHOD"].AcceptChanges();
								DataRow methodLinkRow = metaBase.Tables["MGSMX"].NewRow();
								methodLinkRow["MSX_PK"] = Guid.NewGuid();
								methodLinkRow["MSX_MethodGroup_FK"] = groupPK;
								methodLinkRow["MSX_SingleMethod_FK"] = methodPK;
								methodLinkRow["MSX_SortOrder"] = methodSortOrder++;
								methodLinkRow["MSX_TimeStamp"] = DateTime.Now;
								metaBase.Tables["MGSMX"].Rows.Add(methodLinkRow);
								metaBase.Tables["MGSMX"].AcceptChanges();
							}
						}
					}
					// Writes to the existing catalog file when one was loaded, otherwise to the
					// new "Rehab_<name>.xml" path.
					metaBase.WriteXml(catalogFile);
					result = Path.GetFileNameWithoutExtension(catalogFile);
				}
				catch (Exception ex)
				{
					// Any failure is logged to the parser's error log and leaves the result null,
					// which Import treats as a failed catalog step.
					Gaeb90.WriteErrorText("Error while creating GAEB catalog file!", ex);
				}
			}
			return result;
		}

		/// <summary>
		/// Removes the event handlers attached in InitializeComponent before the controls are
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (m_isDisposed)
			{
				return;
			}
			m_isDisposed = true;
			if (disposing)
			{
				checkToExistingProject.CheckedChanged -= checkToExistingProject_CheckedChanged;
				comboExistingProjects.SelectedIndexChanged -= comboExistingProjects_SelectedIndexChanged;
				checkCreateNewJob.CheckedChanged -= checkCreateNewJob_CheckedChanged;
				btnMoreOptions.CheckedChanged -= btnMoreOptions_CheckedChanged;
				comboBaseStandard.SelectedIndexChanged -= comboBaseStandard_SelectedIndexChanged;
				comboNewLatTemplate.SelectedIndexChanged -= comboNewTemplate_SelectedIndexChanged;
				comboNewLatCatalog.SelectedIndexChanged -= comboNewCatalog_SelectedIndexChanged;
				comboNewNodTemplate.SelectedIndexChanged -= comboNewTemplate_SelectedIndexChanged;
				comboNewNodCatalog.SelectedIndexChanged -= comboNewCatalog_SelectedIndexChanged;
				comboNewSecTemplate.SelectedIndexChanged -= comboNewTemplate_SelectedIndexChanged;
				comboNewSecCatalog.SelectedIndexChanged -= comboNewCatalog_SelectedIndexChanged;
				ultraGridJobs.Dispose();
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: both step panels share the same location and size inside panContent,
		/// and HideAllPanels and ShowPanel decide which one is visible; the catalog and template
		/// rows start hidden until More Options is checked.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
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
			panJobs = new Panel();
			labelStep1 = new Label();
			checkToExistingProject = new CheckBox();
			comboExistingProjects = new AdvancedCombo();
			checkCreateNewJob = new CheckBox();
			ultraGridJobs = new AdvancedUltraGrid();
			checkAddCatalog = new CheckBox();
			panCatalog = new Panel();
			labelBaseStandard = new Label();
			btnMoreOptions = new CheckBox();
			comboBaseStandard = new AdvancedCombo();
			comboNewLatTemplate = new AdvancedCombo();
			labelNewLatTemplate = new Label();
			comboNewLatCatalog = new AdvancedCombo();
			labelNewLatCatalog = new Label();
			comboNewNodTemplate = new AdvancedCombo();
			labelNewNodTemplate = new Label();
			comboNewNodCatalog = new AdvancedCombo();
			labelNewNodCatalog = new Label();
			comboNewSecTemplate = new AdvancedCombo();
			labelNewSecTemplate = new Label();
			comboNewSecCatalog = new AdvancedCombo();
			labelNewSecCatalog = new Label();
			labelStep2 = new Label();
			panJobs.SuspendLayout();
			((ISupportInitialize)ultraGridJobs).BeginInit();
			panCatalog.SuspendLayout();
			base.SuspendLayout();
			panJobs.Controls.Add(labelStep1);
			panJobs.Controls.Add(checkAddCatalog);
			panJobs.Controls.Add(checkToExistingProject);
			panJobs.Controls.Add(comboExistingProjects);
			panJobs.Controls.Add(checkCreateNewJob);
			panJobs.Controls.Add(ultraGridJobs);
			panJobs.Location = new System.Drawing.Point(0, 0);
			panJobs.Name = "panJobs";
			panJobs.Size = new System.Drawing.Size(781, 475);
			panJobs.TabIndex = 13;
			labelStep1.AutoSize = true;
			labelStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelStep1.Location = new System.Drawing.Point(10, 6);
			labelStep1.Name = "labelStep1";
			labelStep1.Size = new System.Drawing.Size(220, 16);
			labelStep1.TabIndex = 0;
			labelStep1.Text = "Step 1: Choose Target Options";
			checkToExistingProject.AutoSize = true;
			checkToExistingProject.Location = new System.Drawing.Point(4, 79);
			checkToExistingProject.Name = "checkToExistingProject";
			checkToExistingProject.Size = new System.Drawing.Size(143, 17);
			checkToExistingProject.TabIndex = 1;
			checkToExistingProject.Text = "Import to existing project:";
			checkToExistingProject.UseVisualStyleBackColor = true;
			checkToExistingProject.CheckedChanged += checkToExistingProject_CheckedChanged;
			comboExistingProjects.DisplayMember = "Display";
			comboExistingProjects.DrawMode = DrawMode.OwnerDrawFixed;
			comboExistingProjects.DropDownStyle = ComboBoxStyle.DropDownList;
			comboExistingProjects.FormattingEnabled = true;
			comboExistingProjects.ImageList = null;
			comboExistingProjects.Location = new System.Drawing.Point(184, 79);
			comboExistingProjects.Name = "comboExistingProjects";
			comboExistingProjects.SelectedDisplay = "";
			comboExistingProjects.Size = new System.Drawing.Size(594, 21);
			comboExistingProjects.TabIndex = 2;
			comboExistingProjects.ValueMember = "Value";
			comboExistingProjects.SelectedIndexChanged += comboExistingProjects_SelectedIndexChanged;
			checkCreateNewJob.AutoSize = true;
			checkCreateNewJob.Location = new System.Drawing.Point(4, 110);
			checkCreateNewJob.Name = "checkCreateNewJob";
			checkCreateNewJob.Size = new System.Drawing.Size(377, 17);
			checkCreateNewJob.TabIndex = 3;
			checkCreateNewJob.Text = "Create a new job for the import or choose an existing job from the list below";
			checkCreateNewJob.UseVisualStyleBackColor = true;
			checkCreateNewJob.CheckedChanged += checkCreateNewJob_CheckedChanged;
			ultraGridJobs.CatalogDatabase = null;
			ultraGridJobs.ColumnPrefixes = new string[0];
			ultraGridJobs.DateFormat = "yyyy-MM-dd";
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			ultraGridJobs.DisplayLayout.Appearance = appearance1;
			ultraGridJobs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			ultraGridJobs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			ultraGridJobs.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			ultraGridJobs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			ultraGridJobs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			ultraGridJobs.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			ultraGridJobs.DisplayLayout.MaxColScrollRegions = 1;
			ultraGridJobs.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			ultraGridJobs.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			ultraGridJobs.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			ultraGridJobs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			ultraGridJobs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			ultraGridJobs.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			ultraGridJobs.DisplayLayout.Override.CellAppearance = appearance8;
			ultraGridJobs.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			ultraGridJobs.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			ultraGridJobs.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			ultraGridJobs.DisplayLayout.Override.HeaderAppearance = appearance10;
			ultraGridJobs.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			ultraGridJobs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			ultraGridJobs.DisplayLayout.Override.RowAppearance = appearance11;
			ultraGridJobs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			ultraGridJobs.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			ultraGridJobs.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			ultraGridJobs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			ultraGridJobs.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			ultraGridJobs.Filter = null;
			ultraGridJobs.GridDataSource = null;
			ultraGridJobs.LayoutProfile = null;
			ultraGridJobs.Location = new System.Drawing.Point(4, 133);
			ultraGridJobs.MetaDatabase = null;
			ultraGridJobs.Name = "ultraGridJobs";
			ultraGridJobs.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
			ultraGridJobs.Size = new System.Drawing.Size(774, 338);
			ultraGridJobs.Sort = null;
			ultraGridJobs.SystemDatabase = null;
			ultraGridJobs.TabIndex = 4;
			ultraGridJobs.Text = "advancedUltraGrid1";
			ultraGridJobs.Title = "advancedUltraGrid1";
			ultraGridJobs.UserDatabase = null;
			checkAddCatalog.AutoSize = true;
			checkAddCatalog.Location = new System.Drawing.Point(4, 47);
			checkAddCatalog.Name = "checkAddCatalog";
			checkAddCatalog.Size = new System.Drawing.Size(133, 17);
			checkAddCatalog.TabIndex = 5;
			checkAddCatalog.Text = "Add catalog to existing";
			checkAddCatalog.UseVisualStyleBackColor = true;
			panCatalog.Controls.Add(labelStep2);
			panCatalog.Controls.Add(labelBaseStandard);
			panCatalog.Controls.Add(btnMoreOptions);
			panCatalog.Controls.Add(comboBaseStandard);
			panCatalog.Controls.Add(comboNewLatTemplate);
			panCatalog.Controls.Add(labelNewLatTemplate);
			panCatalog.Controls.Add(comboNewLatCatalog);
			panCatalog.Controls.Add(labelNewLatCatalog);
			panCatalog.Controls.Add(comboNewNodTemplate);
			panCatalog.Controls.Add(labelNewNodTemplate);
			panCatalog.Controls.Add(comboNewNodCatalog);
			panCatalog.Controls.Add(labelNewNodCatalog);
			panCatalog.Controls.Add(comboNewSecTemplate);
			panCatalog.Controls.Add(labelNewSecTemplate);
			panCatalog.Controls.Add(comboNewSecCatalog);
			panCatalog.Controls.Add(labelNewSecCatalog);
			panCatalog.Location = new System.Drawing.Point(0, 0);
			panCatalog.Name = "panCatalog";
			panCatalog.Size = new System.Drawing.Size(781, 475);
			panCatalog.TabIndex = 14;
			labelBaseStandard.AutoSize = true;
			labelBaseStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelBaseStandard.Location = new System.Drawing.Point(13, 104);
			labelBaseStandard.Name = "labelBaseStandard";
			labelBaseStandard.Size = new System.Drawing.Size(78, 13);
			labelBaseStandard.TabIndex = 19;
			labelBaseStandard.Text = "Base standard:";
			btnMoreOptions.Appearance = System.Windows.Forms.Appearance.Button;
			btnMoreOptions.Location = new System.Drawing.Point(16, 175);
			btnMoreOptions.Name = "btnMoreOptions";
			btnMoreOptions.Size = new System.Drawing.Size(104, 27);
			btnMoreOptions.TabIndex = 33;
			btnMoreOptions.Text = "More Options";
			btnMoreOptions.UseVisualStyleBackColor = true;
			btnMoreOptions.CheckedChanged += btnMoreOptions_CheckedChanged;
			comboBaseStandard.DisplayMember = "Display";
			comboBaseStandard.DrawMode = DrawMode.OwnerDrawFixed;
			comboBaseStandard.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBaseStandard.FormattingEnabled = true;
			comboBaseStandard.ImageList = null;
			comboBaseStandard.Location = new System.Drawing.Point(16, 120);
			comboBaseStandard.Name = "comboBaseStandard";
			comboBaseStandard.SelectedDisplay = "";
			comboBaseStandard.Size = new System.Drawing.Size(351, 21);
			comboBaseStandard.TabIndex = 20;
			comboBaseStandard.ValueMember = "Value";
			comboBaseStandard.SelectedIndexChanged += comboBaseStandard_SelectedIndexChanged;
			comboNewLatTemplate.DisplayMember = "Display";
			comboNewLatTemplate.DrawMode = DrawMode.OwnerDrawFixed;
			comboNewLatTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			comboNewLatTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			comboNewLatTemplate.FormattingEnabled = true;
			comboNewLatTemplate.ImageList = null;
			comboNewLatTemplate.Location = new System.Drawing.Point(389, 348);
			comboNewLatTemplate.Name = "comboNewLatTemplate";
			comboNewLatTemplate.SelectedDisplay = "";
			comboNewLatTemplate.Size = new System.Drawing.Size(352, 21);
			comboNewLatTemplate.TabIndex = 32;
			comboNewLatTemplate.ValueMember = "Value";
			comboNewLatTemplate.Visible = false;
			comboNewLatTemplate.SelectedIndexChanged += comboNewTemplate_SelectedIndexChanged;
			labelNewLatTemplate.AutoSize = true;
			labelNewLatTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelNewLatTemplate.Location = new System.Drawing.Point(389, 332);
			labelNewLatTemplate.Name = "labelNewLatTemplate";
			labelNewLatTemplate.Size = new System.Drawing.Size(114, 13);
			labelNewLatTemplate.TabIndex = 31;
			labelNewLatTemplate.Text = "New Lateral Template:";
			labelNewLatTemplate.Visible = false;
			comboNewLatCatalog.DisplayMember = "Display";
			comboNewLatCatalog.DrawMode = DrawMode.OwnerDrawFixed;
			comboNewLatCatalog.DropDownStyle = ComboBoxStyle.DropDownList;
			comboNewLatCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			comboNewLatCatalog.FormattingEnabled = true;
			comboNewLatCatalog.ImageList = null;
			comboNewLatCatalog.Location = new System.Drawing.Point(13, 348);
			comboNewLatCatalog.Name = "comboNewLatCatalog";
			comboNewLatCatalog.SelectedDisplay = "";
			comboNewLatCatalog.Size = new System.Drawing.Size(352, 23);
			comboNewLatCatalog.TabIndex = 30;
			comboNewLatCatalog.ValueMember = "Value";
			comboNewLatCatalog.Visible = false;
			comboNewLatCatalog.SelectedIndexChanged += comboNewCatalog_SelectedIndexChanged;
			labelNewLatCatalog.AutoSize = true;
			labelNewLatCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelNewLatCatalog.Location = new System.Drawing.Point(13, 332);
			labelNewLatCatalog.Name = "labelNewLatCatalog";
			labelNewLatCatalog.Size = new System.Drawing.Size(106, 13);
			labelNewLatCatalog.TabIndex = 29;
			labelNewLatCatalog.Text = "New Lateral Catalog:";
			labelNewLatCatalog.Visible = false;
			comboNewNodTemplate.DisplayMember = "Display";
			comboNewNodTemplate.DrawMode = DrawMode.OwnerDrawFixed;
			comboNewNodTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			comboNewNodTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			comboNewNodTemplate.FormattingEnabled = true;
			comboNewNodTemplate.ImageList = null;
			comboNewNodTemplate.Location = new System.Drawing.Point(389, 295);
			comboNewNodTemplate.Name = "comboNewNodTemplate";
			comboNewNodTemplate.SelectedDisplay = "";
			comboNewNodTemplate.Size = new System.Drawing.Size(352, 21);
			comboNewNodTemplate.TabIndex = 28;
			comboNewNodTemplate.ValueMember = "Value";
			comboNewNodTemplate.Visible = false;
			comboNewNodTemplate.SelectedIndexChanged += comboNewTemplate_SelectedIndexChanged;
			labelNewNodTemplate.AutoSize = true;
			labelNewNodTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelNewNodTemplate.Location = new System.Drawing.Point(389, 279);
			labelNewNodTemplate.Name = "labelNewNodTemplate";
			labelNewNodTemplate.Size = new System.Drawing.Size(108, 13);
			labelNewNodTemplate.TabIndex = 27;
			labelNewNodTemplate.Text = "New Node Template:";
			labelNewNodTemplate.Visible = false;
			comboNewNodCatalog.DisplayMember = "Display";
			comboNewNodCatalog.DrawMode = DrawMode.OwnerDrawFixed;
			comboNewNodCatalog.DropDownStyle = ComboBoxStyle.DropDownList;
			comboNewNodCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			comboNewNodCatalog.FormattingEnabled = true;
			comboNewNodCatalog.ImageList = null;
			comboNewNodCatalog.Location = new System.Drawing.Point(13, 295);
			comboNewNodCatalog.Name = "comboNewNodCatalog";
			comboNewNodCatalog.SelectedDisplay = "";
			comboNewNodCatalog.Size = new System.Drawing.Size(352, 23);
			comboNewNodCatalog.TabIndex = 26;
			comboNewNodCatalog.ValueMember = "Value";
			comboNewNodCatalog.Visible = false;
			comboNewNodCatalog.SelectedIndexChanged += comboNewCatalog_SelectedIndexChanged;
			labelNewNodCatalog.AutoSize = true;
			labelNewNodCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelNewNodCatalog.Location = new System.Drawing.Point(13, 279);
			labelNewNodCatalog.Name = "labelNewNodCatalog";
			labelNewNodCatalog.Size = new System.Drawing.Size(100, 13);
			labelNewNodCatalog.TabIndex = 25;
			labelNewNodCatalog.Text = "New Node Catalog:";
			labelNewNodCatalog.Visible = false;
			comboNewSecTemplate.DisplayMember = "Display";
			comboNewSecTemplate.DrawMode = DrawMode.OwnerDrawFixed;
			comboNewSecTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			comboNewSecTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			comboNewSecTemplate.FormattingEnabled = true;
			comboNewSecTemplate.ImageList = null;
			comboNewSecTemplate.Location = new System.Drawing.Point(389, 245);
			comboNewSecTemplate.Name = "comboNewSecTemplate";
			comboNewSecTemplate.SelectedDisplay = "";
			comboNewSecTemplate.Size = new System.Drawing.Size(352, 21);
			comboNewSecTemplate.TabIndex = 24;
			comboNewSecTemplate.ValueMember = "Value";
			comboNewSecTemplate.Visible = false;
			comboNewSecTemplate.SelectedIndexChanged += comboNewTemplate_SelectedIndexChanged;
			labelNewSecTemplate.AutoSize = true;
			labelNewSecTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelNewSecTemplate.Location = new System.Drawing.Point(389, 229);
			labelNewSecTemplate.Name = "labelNewSecTemplate";
			labelNewSecTemplate.Size = new System.Drawing.Size(118, 13);
			labelNewSecTemplate.TabIndex = 23;
			labelNewSecTemplate.Text = "New Section Template:";
			labelNewSecTemplate.Visible = false;
			comboNewSecCatalog.DisplayMember = "Display";
			comboNewSecCatalog.DrawMode = DrawMode.OwnerDrawFixed;
			comboNewSecCatalog.DropDownStyle = ComboBoxStyle.DropDownList;
			comboNewSecCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			comboNewSecCatalog.FormattingEnabled = true;
			comboNewSecCatalog.ImageList = null;
			comboNewSecCatalog.Location = new System.Drawing.Point(13, 245);
			comboNewSecCatalog.Name = "comboNewSecCatalog";
			comboNewSecCatalog.SelectedDisplay = "";
			comboNewSecCatalog.Size = new System.Drawing.Size(352, 23);
			comboNewSecCatalog.TabIndex = 22;
			comboNewSecCatalog.ValueMember = "Value";
			comboNewSecCatalog.Visible = false;
			comboNewSecCatalog.SelectedIndexChanged += comboNewCatalog_SelectedIndexChanged;
			labelNewSecCatalog.AutoSize = true;
			labelNewSecCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelNewSecCatalog.Location = new System.Drawing.Point(13, 229);
			labelNewSecCatalog.Name = "labelNewSecCatalog";
			labelNewSecCatalog.Size = new System.Drawing.Size(110, 13);
			labelNewSecCatalog.TabIndex = 21;
			labelNewSecCatalog.Text = "New Section Catalog:";
			labelNewSecCatalog.Visible = false;
			labelStep2.AutoSize = true;
			labelStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelStep2.Location = new System.Drawing.Point(10, 6);
			labelStep2.Name = "labelStep2";
			labelStep2.Size = new System.Drawing.Size(236, 16);
			labelStep2.TabIndex = 34;
			labelStep2.Text = "Step 2: Chosse Standard Options";
			panContent.Controls.Add(panJobs);
			panContent.Controls.Add(panCatalog);
			panContent.Controls.SetChildIndex(panCatalog, 0);
			panContent.Controls.SetChildIndex(panJobs, 0);
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(984, 686);
			Name = "WorkOrderImportWizard";
			Text = "WorkOrderImportWizard";
			panJobs.ResumeLayout(false);
			panJobs.PerformLayout();
			((ISupportInitialize)ultraGridJobs).EndInit();
			panCatalog.ResumeLayout(false);
			panCatalog.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
