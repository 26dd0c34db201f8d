using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CatalogLogic;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards.BUSINESS;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class RatingDialog : TORLATIX.Core.UI.WizardUI
    {
		#region constants
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.RatingDialog";
		private bool m_isDisposed = false;
		#endregion constants

		#region privat variables
		private JOB								m_currentJob					= null;
		private string							m_standardAlias					= null;
		private Dictionary<int, string>			m_standardAliases				= new Dictionary<int, string>();
		private double							m_maxRecords					= 0;
		private double							m_cntRecords					= 0;
		private string							m_processLoggerFile				= null;
		private TORLATIX.ValvaRia.Database.ProcessLogger			m_processLogger					= null;
		private ProgramConfig					m_configuration					= null;
		private TORLATIX.ValvaRia.Database.SystemDatabase			m_systemDatabase				= null;
		private string							m_projectRoot					= null;
		private HashSet<Guid>					m_sectionFilter					= null;
		private HashSet<Guid>					m_lateralFilter					= null;
		private HashSet<Guid>					m_nodeFilter					= null;
		private double							m_cntDivider					= 1;
		
		private List<TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn>	m_jobCols =
			new List<TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn>()
			{
				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_PK", "PrimaryKey", 0, 0, 0, 0, 50, null, 999),

				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_Key", "Job Name", 1, 0, 0, 150, 100, null, 999),
				
				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_Number", "Job#", 0, 0, 0, 150, 50, null, 999),

				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_Date", "Job Date", 1, 0, 0, 100, 50, null, 999),

				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_DefStandard", "Basic Standard", 1, 0, 0, -1, 50, null, 999),

				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_DefSectionCat_REF", "Section Cat.", 0, 0, 0, 0, 50, null, 999),

				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_DefSectionTpl_REF", "Section Tpl", 0, 0, 0, 0, 50, null, 999),

				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_DefNodeCat_REF", "Node Cat.", 0, 0, 0, 0, 50, null, 999),
				
				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_DefNodeTpl_REF", "Node Tpl.", 0, 0, 0, 0, 50, null, 999),

				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_DefLateralCat_REF", "Lateral Cat.", 0, 0, 0, 0, 50, null, 999),
				
				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_DefLateralTpl_REF", "Lateral Tpl.", 0, 0, 0, 0, 50, null, 999),
				
				new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogColumn("JOB_SortOrder", "Sort Order", 18, 0, 1, 100, 50, null, 999),
				
			};

		private AutoScoring						m_autoScoring					        = new AutoScoring();
		#endregion privat variables

		#region initializations
		/// <summary>
		/// Constructor of the Rating Dialog.
		/// </summary>
		public RatingDialog()
		{
			InitializeComponent();

			this.SuspendLayout();

			m_mainTitle     = TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtFormTitle", "ValvaRia VX Scoring, Version ") +
							  TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Version;
			m_wizardTitle   = TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX scoring wizard");
			m_wizardSubtitle= TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard guides you through the scoring process.");

            Init();

			m_jobCols[1].Caption								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblJobName",     "Job name");
			m_jobCols[2].Caption								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblJobNumber",   "Job#");
			m_jobCols[3].Caption								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblJobDate",     "Job date");
			m_jobCols[4].Caption								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblJobStandard", "Job Standard");

			this.labelJobOverview.Text							= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblJobOverview", "Job overview:");

			this.listSectionScoring.ImageList					= global::ValvaRia.SharedResources.Resources.PriorityIconsList_16x16;
			this.listLateralScoring.ImageList					= global::ValvaRia.SharedResources.Resources.PriorityIconsList_16x16;
			this.listNodeScoring.ImageList						= global::ValvaRia.SharedResources.Resources.PriorityIconsList_16x16;

			this.groupSections.Text								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "grpSections", "Sections");
            this.labelSectionStandard.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblSectionStandard", "Standard:");
            this.labelSectionMethod.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblSectionMethod", "Scoring Method:");
        
			this.groupManholes.Text								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "grpManholes", "Manholes");
			this.labelManholeStandard.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblManholeStandard", "Standard:");
            this.labelManholeMethod.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblManholeMethod", "Scoring Method:");
        
			this.groupLaterals.Text								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "grpLaterals", "Laterals");
			this.labelLateralStandard.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblLateralStandard", "Standard:");
            this.labelLateralMethod.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblLateralMethod", "Scoring Method:");
        
			this.btnSelectAll.Text								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "cmdSelectAll", "Select all");
			this.btnDelectAll.Text								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "cmdDeSelectAll", "De-Select all");
			this.labelOptions.Text								= TORLATIX.Core.Translation.Txt(CLASS_NAME, "lblOptions", "Options:");
			this.checkRescoreSections.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "chkRescoreSections", "Rescore sections");
			this.checkRescoreManholes.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "chkRescoreManholes", "Rescore manholes");
			this.checkRescoreLaterals.Text						= TORLATIX.Core.Translation.Txt(CLASS_NAME, "chkRescoreLateralss", "Rescore laterals");

            m_autoScoring.OnProgress += OnProgress;
            m_autoScoring.OnLogging += OnLogging;

			this.ResumeLayout(false);
        }
        #endregion initializations

        #region public methods

        #region news and overwrites
		/// <summary>
		/// ShowDialog 
		/// </summary>
		/// <returns>DialogResult</returns>
		public new DialogResult ShowDialog()
		{
			if (m_configuration == null)
			{
				m_configuration = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration;
			}

			if (m_systemDatabase == null)
			{
				m_systemDatabase = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase;
            }

            var query = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                        context.JOB.Where(t => (t.JOB_Deleted == null) && (t.JOB_Type != "REH")).ToArray());
            ultraGridJobs.DataSource = query;
			ultraGridJobs.Sort = "JOB_SortOrder";
			ultraGridJobs.ColumnPrefixes = new string[]{"JOB_"};
			ultraGridJobs.HideColumns();
			ultraGridJobs.MakeSimpleGrid(null);
			ultraGridJobs.CreateColumns(m_jobCols, 0);
			ultraGridJobs.SelectType = SelectType.Extended;

			if ((query?.Count() > 0) && (ultraGridJobs.Rows.Count > 0))
			{
				ultraGridJobs.Rows[0].Selected = true;
			}

			SetPropertiesBtnFinish(true, false);

			return base.ShowDialog();
		}

		/// <summary>
		/// fill the Steps table
		/// </summary>
		protected override void FillStepsTable()
		{
			base.FillStepsTable();
            AddPanel(0, 1, TORLATIX.Core.Translation.Txt(CLASS_NAME, "panStandard", "Select Standard"), "panStandard", true);
            AddPanel(1, 1, TORLATIX.Core.Translation.Txt(CLASS_NAME, "panOptions",  "Scoring Options"), "panOptions", false);
            AddPanel(2, 1, TORLATIX.Core.Translation.Txt(CLASS_NAME, "panSummary",  "Summary"), "panSummary", false);
		}

		protected override void SetDefaultTitles()
		{
			base.SetDefaultTitles();

        }

        /// <summary>
        /// Hide all panels
        /// </summary>
        protected override void HideAllPanels()
		{
			base.HideAllPanels();
			panStandard.Visible						= false;
			panStandard.Enabled						= false;
			panOptions.Visible						= false;
			panOptions.Enabled						= false;
		}

		/// <summary>
		/// shows the panel from the Parameter currentPanel
		/// </summary>
		protected override void ShowPanel()
		{
			switch (m_currentPanel)
			{
				case "panStandard":
					panStandard.Visible				= true;
					panStandard.Enabled				= true;
					break;
				case "panOptions":
					panOptions.Visible				= true;
					panOptions.Enabled				= true;
					break;
				case "panSummary":
					base.ShowPanel();
					SetSummary();
					break;

				default:
					base.ShowPanel();
					break;
			}
		}
        #endregion news and overwrites

        #region private functions

        #region face control handlers
        private void ToggleExpertMode(bool advanced)
        {
            listSectionScoring.Enabled = advanced;
            listNodeScoring.Enabled = advanced;
            listLateralScoring.Enabled = advanced;
        }
        #endregion face control handlers

        #region control event handlers
        private void ultraGridJobs_CurrentChanged(object sender, EventArgs e)
        {
            SetPropertiesBtnNext(true, false, false);

            textSectionStandard.Text = null;
            textLateralStandard.Text = null;
            textNodeStandard.Text = null;

            listSectionScoring.DataSource = null;
            listLateralScoring.DataSource = null;
            listNodeScoring.DataSource = null;

            if (ultraGridJobs.Current != null)
            {
                m_currentJob = (JOB)ultraGridJobs.Current;
                Guid? catalog = null;

                if (m_currentJob.JOB_DefSectionCat_REF == null)
                {
                    catalog = GetFromInspections((int)DataValidator.Constants.CatalogObjectType.Section);
                }
                else
                {
                    catalog = m_currentJob.JOB_DefSectionCat_REF;
                }

                if (catalog != null)
                {
                    ShowScoring((Guid)catalog, (int)DataValidator.Constants.CatalogObjectType.Section);
                }

                if (m_currentJob.JOB_DefNodeCat_REF == null)
                {
                    catalog = GetFromInspections((int)DataValidator.Constants.CatalogObjectType.Node);
                }
                else
                {
                    catalog = m_currentJob.JOB_DefNodeCat_REF;
                }

                if (catalog != null)
                {
                    ShowScoring((Guid)catalog, (int)DataValidator.Constants.CatalogObjectType.Node);
                }

                if (m_currentJob.JOB_DefLateralCat_REF == null)
                {
                    catalog = GetFromInspections((int)DataValidator.Constants.CatalogObjectType.Lateral);
                }
                else
                {
                    catalog = m_currentJob.JOB_DefLateralCat_REF;
                }

                if (catalog != null)
                {
                    ShowScoring((Guid)catalog, (int)DataValidator.Constants.CatalogObjectType.Lateral);
                }
            }
        }

        private Guid? GetFromInspections(int objectType)
        {
            if (m_currentJob != null)
            {
                var job = WCProject.CurrentProject.UserDatabase.Cast(m_currentJob);

                switch (objectType)
                {
                    case (int)DataValidator.Constants.CatalogObjectType.Lateral:
                        break;
                    case (int)DataValidator.Constants.CatalogObjectType.Section:
                        var r0 = job.SECINSPS(null, null).GroupBy(r => r.INS_Catalog_REF)
                                   .Select(g => new { catalog = g.Key, count = g.Count() })
                                   .OrderByDescending(r => r.count).FirstOrDefault();
                        if (r0 != null)
                        {
                            return r0.catalog;
                        }
                        break;
                    case (int)DataValidator.Constants.CatalogObjectType.Node:
                        var r1 = job.NODINSPS(null, null).GroupBy(r => r.INS_Catalog_REF)
                                    .Select(g => new { catalog = g.Key, count = g.Count() })
                                    .OrderByDescending(r => r.count).FirstOrDefault();
                        if (r1 != null)
                        {
                            return r1.catalog;
                        }
                        break;
                }
            }
            return null;
        }

        private void ShowScoring(Guid primaryKey, int objectType)
        {
            var catalog = TORLATIX.ValvaRia.Standards.CatalogHelper.GetCatalogHelper(primaryKey).Catalog;

            if (catalog == null)
            {
                return;
            }

            m_standardAlias = $"{catalog.Country}_{catalog.Language}".ToUpperInvariant();
            m_standardAliases[objectType] = m_standardAlias;

            var strNoneText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtNoScoring", "No scoring capabilities");
            List<TORLATIX.Core.AdvancedItem> scoringList = null;

		    switch (objectType)
		    {
		        case (int)DataValidator.Constants.CatalogObjectType.Section:
		            textSectionStandard.Text = catalog.Name;
		            scoringList = ValidStandards(catalog);
		            if (scoringList == null)
		            {
		                listSectionScoring.DataSource = new List<TORLATIX.Core.AdvancedItem>()
		                {
		                    new TORLATIX.Core.AdvancedItem(new string[]{strNoneText})
		                };
		            }
		            else
		            {
		                listSectionScoring.DataSource = scoringList;
		            }
		            break;
		        case (int)DataValidator.Constants.CatalogObjectType.Node:
		            textNodeStandard.Text = catalog.Name;
		            scoringList = ValidStandards(catalog);
		            if (scoringList == null)
		            {
		                listNodeScoring.DataSource = new List<TORLATIX.Core.AdvancedItem>()
		                {
		                    new TORLATIX.Core.AdvancedItem(new string[]{strNoneText})
		                };
		            }
		            else
		            {
		                listNodeScoring.DataSource = scoringList;
		            }
		            break;
		        case (int)DataValidator.Constants.CatalogObjectType.Lateral:
		            textLateralStandard.Text = catalog.Name;
		            scoringList = ValidStandards(catalog);
		            if (scoringList == null)
		            {
		                listLateralScoring.DataSource = new List<TORLATIX.Core.AdvancedItem>()
		                {
		                    new TORLATIX.Core.AdvancedItem(new string[]{strNoneText})
		                };
		            }
		            else
		            {
		                listLateralScoring.DataSource = scoringList;
		            }
		            break;
		    }

			if (scoringList != null)
			{
				SetPropertiesBtnNext(true, true, false);
			}
		}

		private List<TORLATIX.Core.AdvancedItem> ValidStandards(TORLATIX.ValvaRia.Standards.Catalog catalog)
		{
			if (catalog != null)
			{
				var key = $"{catalog.BaseType}_{catalog.CustomType}_{catalog.ObjectType}".ToUpperInvariant();

				if (m_autoScoring.ScoringMatrix.ContainsKey(key))
				{
					var list = m_autoScoring.ScoringMatrix[key]
							   .Select(r => new TORLATIX.Core.AdvancedItem(r.TextList, r.Value, r.Order))
							   .ToList();
					return list;
				}

				if (m_autoScoring.HasValidScoring(catalog.Key))
				{
					var list = new List<TORLATIX.Core.AdvancedItem>
					{
                        new TORLATIX.Core.AdvancedItem(new[] { $"{catalog.BaseType}_{catalog.CustomType}" }, catalog.Key.ToString(), 1)
                    }; 
					return list;
				}
			}

			return null;
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
        {
            ultraGridJobs.Selected.Rows.AddRange((UltraGridRow[])ultraGridJobs.Rows.All);
        }
        
        private void btnDelectAll_Click(object sender, EventArgs e)
        {
            ultraGridJobs.Selected.Rows.Clear();
        }

		/// <summary>
		/// Set Summary
		/// </summary>
		private void SetSummary()
		{
			m_summary.Rows.Clear();

			if (m_currentJob != null)
			{
				if (ultraGridJobs.Selected.Rows.Count > 1)
				{
					AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary14", "Job#"), "n/a");
                    AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary15", "Job Name"), "Multiple Jobs selected");
                    AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary16", "Job Date"), "n/a");
                    AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary17", "Job Standard"), m_currentJob.JOB_DefStandard);
				}
				else
				{
                    AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary01", "Job#"), m_currentJob.JOB_Number);
                    AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary02", "Job Name"), m_currentJob.JOB_Key);
                    AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary03", "Job Date"), m_currentJob.JOB_Date.ToString());
                    AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary04", "Job Standard"), m_currentJob.JOB_DefStandard);
				}
			}

            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary05", "Section Standard"), textSectionStandard.Text);
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary06", "Section Scoring"), listSectionScoring.Text);
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary07", "Manhole Standard"), textNodeStandard.Text);
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary08", "Manhole Scoring"), listNodeScoring.Text);
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary09", "Lateral Standard"), textLateralStandard.Text);
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary10", "Lateral Scoring"), listLateralScoring.Text);
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary11", "Rescore Sections"), checkRescoreSections.Checked.ToString("Y/N"));
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary12", "Rescore Manholes"), checkRescoreManholes.Checked.ToString("Y/N"));
            AddInfoToSummaryTable(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtSummary13", "Rescore Lateral"), checkRescoreLaterals.Checked.ToString("Y/N"));
		}

        private void OnProgress(object sender, String showWhat, string text, int count)
        {
            switch (showWhat.ToUpperInvariant())
            {
                case "STARTPROGRESS":
                    m_maxRecords = count;
                    m_cntRecords = 0;
                    m_cntDivider = (count / 1000d);
                    if (m_cntDivider > 1)
                    {
                        m_cntDivider = Math.Ceiling(m_cntDivider);
                    }
                    UpdateProgressBar(this, 0);
                    break;

                case "SHOWPROGRESS":
                    m_cntRecords++;
                    UpdateProgressBar(this, (int)(m_cntRecords / m_cntDivider));
                    break;
                    
                case "SHOWPROGRESSTEXT":
                    UpdateStatusText(text);
                    break;

                case "ENDPROGRESS":
                    UpdateProgressBar(this, 999);
                    break;
            }
        }

        private void OpenLogger()
        {
            string filename = m_currentJob.JOB_Key;

            if (m_currentJob.JOB_Date != null)
            {
                filename += "." + $"{m_currentJob.JOB_Date:yyyy-MM-dd}";
            }
            else
            {
                filename += "." + $"{DateTime.Today:yyyy-MM-dd}";
            }

            if (!string.IsNullOrEmpty(m_currentJob.JOB_DefStandard))
            {
                filename += "." + m_currentJob.JOB_DefStandard;
            }

            filename += ".scoring.txt";
            m_processLoggerFile = System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProtocolPath, TORLATIX.Core.LOGIC.V9FileStructure.GetValidFolderAndFilename(filename));

            m_processLogger = new TORLATIX.ValvaRia.Database.ProcessLogger();
            m_processLogger.OpenWriter(m_processLoggerFile, true);
            m_processLogger.WriteContentInfo();
            m_processLogger.WriteProgramInfo();
        }

        private void CloseLogger()
        {
            m_processLogger?.Dispose();
            m_processLogger = null;
        }
        
        private void WriteLogger(string text)
        {
            m_processLogger?.WriteText(text);
            m_processLogger?.WriteNewLine();
        }

        private void OnLogging(object sender, String logWhat, string text)
        {
            switch (logWhat.ToUpperInvariant())
            {
                case "LOG":
                    WriteLogger(text);
                    break;

                case "FLUSH":
                    break;
            }
        }

        /// <summary>
        /// Personalized event handler for the button Next of the wizard
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected override void btnNext_Click(object sender, EventArgs e)
		{
			if (m_panSummaryOnLoaded == false)
			{
				base.btnNext_Click(sender, e);
				return;
			}

			SetAllButtonEnable();
			SetAllPanelLoadPermissionToFalse();
			SetProgressBarValues(null);

			// ----- start the process
			OpenLogger();

			var success = true;
			var strNoneText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtNoScoring", "No scoring capabilities");
            if (ultraGridJobs.Selected.Rows.Count > 0)
            {
                foreach (UltraGridRow row in ultraGridJobs.Selected.Rows)
                {
                    var job = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Cast((JOB)row.ListObject);

					WriteLogger($"Job: [Key: {job.Data.JOB_Key}, Date: {job.Data.JOB_Date.ToString()}]");
                    
                    if (!string.IsNullOrEmpty(listSectionScoring.Text) && listSectionScoring.Text != strNoneText && checkRescoreSections.Checked)
                    {
                        var tagList = $"{listSectionScoring.Text}_SEC";
						m_autoScoring.SectionFilter = m_sectionFilter;

						var sectionAlias = m_standardAliases[(int)DataValidator.Constants.CatalogObjectType.Section];
						if (!m_autoScoring.Evaluate(job.Data, tagList, sectionAlias, $"{listSectionScoring.Text}_{sectionAlias}_SEC"))
                        {
							success = false;
                        }
                    }

                    if (!string.IsNullOrEmpty(listNodeScoring.Text) && listNodeScoring.Text != strNoneText && checkRescoreManholes.Checked)
                    {
                        var tagList = $"{listNodeScoring.Text}_NOD";
						m_autoScoring.NodeFilter = m_nodeFilter;

						var nodeAlias = m_standardAliases[(int)DataValidator.Constants.CatalogObjectType.Node];
						if (!m_autoScoring.Evaluate( job.Data, tagList, nodeAlias, $"{listNodeScoring.Text}_{nodeAlias}_NOD"))
						{
							success = false;
						}
					}

					if (!string.IsNullOrEmpty(listLateralScoring.Text) && listLateralScoring.Text != strNoneText && checkRescoreLaterals.Checked)
					{
						var tagList = $"{listLateralScoring.Text}_LAT";
						m_autoScoring.LateralFilter = m_lateralFilter;

						var lateralAlias = m_standardAliases[(int)DataValidator.Constants.CatalogObjectType.Lateral];
						if (!m_autoScoring.Evaluate(job.Data, tagList, lateralAlias, $"{listLateralScoring.Text}_{lateralAlias}_LAT"))
						{
							success = false;
						}
					}
				}
            }
            
            CloseLogger();

			if (success)
			{
				m_finishText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtFinishSuccess", "Process has been successfully finished.");
				LinkFilePath = m_processLoggerFile;
				m_projectLogFile = m_processLoggerFile;

				SetSuccessfulMessage();
			}
			else
			{
				m_finishText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtFinishFailed", "Process has been finished with errors. Please check the ");
				LinkFilePath = m_processLoggerFile;
				m_projectLogFile = m_processLoggerFile;

				SetErrorsMessage();
			}
		}

		/// <summary>
		/// Personalized event handler for the button Finish of the wizard
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		protected override void btnFinish_Click(object sender, EventArgs e)
		{
			base.btnFinish_Click(sender, e);
		}
		#endregion private functions

		#endregion public methods

		#region public properties
		public ProgramConfig Configuration
		{
			get { return m_configuration; }
			set { m_configuration = value; }
		}

		public TORLATIX.ValvaRia.Database.SystemDatabase SystemDatabase
		{
			get { return m_systemDatabase; }
			set { m_systemDatabase = value; }
		}

		public string ProjectRoot
		{
			get { return m_projectRoot; }
			set { m_projectRoot = value; }
		}

		public HashSet<Guid> SectionFilter
		{
			get { return m_sectionFilter; }
			set { m_sectionFilter = value; }
		}

		public HashSet<Guid> LateralFilter
		{
			get { return m_lateralFilter; }
			set { m_lateralFilter = value; }
		}

		public HashSet<Guid> NodeFilter
		{
			get { return m_nodeFilter; }
			set { m_nodeFilter = value; }
		}
        #endregion public properties

        #region dispose
		protected override void Dispose(bool disposing)
		{
			if (m_isDisposed)
				return;

			m_isDisposed = true;

			if (disposing) 
			{
				btnDelectAll.Click		-= btnDelectAll_Click;
				btnSelectAll.Click		-= btnSelectAll_Click;
                ultraGridJobs.CurrentChanged -= ultraGridJobs_CurrentChanged;

                m_autoScoring.OnProgress -= OnProgress;
                m_autoScoring.OnLogging -= OnLogging;

				ultraGridJobs.Dispose();

				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}
        #endregion dispose
        #endregion public methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			this.panStandard = new System.Windows.Forms.Panel();
            this.btnDelectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.labelJobOverview = new System.Windows.Forms.Label();
            this.ultraGridJobs = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.groupSections = new System.Windows.Forms.GroupBox();
            this.labelSectionStandard = new System.Windows.Forms.Label();
            this.textSectionStandard = new System.Windows.Forms.TextBox();
            this.labelSectionMethod = new System.Windows.Forms.Label();
            this.listSectionScoring = new TORLATIX.Core.UI.AdvancedList();
            this.groupManholes = new System.Windows.Forms.GroupBox();
            this.labelManholeStandard = new System.Windows.Forms.Label();
            this.textNodeStandard = new System.Windows.Forms.TextBox();
            this.labelManholeMethod = new System.Windows.Forms.Label();
            this.listNodeScoring = new TORLATIX.Core.UI.AdvancedList();
            this.groupLaterals = new System.Windows.Forms.GroupBox();
            this.labelLateralStandard = new System.Windows.Forms.Label();
            this.textLateralStandard = new System.Windows.Forms.TextBox();
            this.labelLateralMethod = new System.Windows.Forms.Label();
            this.listLateralScoring = new TORLATIX.Core.UI.AdvancedList();
            this.panOptions = new System.Windows.Forms.Panel();
            this.checkRescoreSections = new System.Windows.Forms.CheckBox();
            this.checkRescoreLaterals = new System.Windows.Forms.CheckBox();
            this.checkRescoreManholes = new System.Windows.Forms.CheckBox();
            this.labelOptions = new System.Windows.Forms.Label();
            this.panStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridJobs)).BeginInit();
            this.groupSections.SuspendLayout();
            this.groupManholes.SuspendLayout();
            this.groupLaterals.SuspendLayout();
            this.panOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panStandard
            // 
            this.panStandard.Controls.Add(this.btnDelectAll);
            this.panStandard.Controls.Add(this.btnSelectAll);
            this.panStandard.Controls.Add(this.labelJobOverview);
            this.panStandard.Controls.Add(this.ultraGridJobs);
            this.panStandard.Controls.Add(this.groupSections);
            this.panStandard.Controls.Add(this.groupManholes);
            this.panStandard.Controls.Add(this.groupLaterals);
            this.panStandard.Location = new System.Drawing.Point(0, 0);
            this.panStandard.Name = "panStandard";
            this.panStandard.Size = new System.Drawing.Size(784, 477);
            this.panStandard.TabIndex = 4;
            // 
            // btnDelectAll
            // 
            this.btnDelectAll.Location = new System.Drawing.Point(200, 440);
            this.btnDelectAll.Name = "btnDelectAll";
            this.btnDelectAll.Size = new System.Drawing.Size(192, 32);
            this.btnDelectAll.TabIndex = 6;
            this.btnDelectAll.Text = "Delect all";
            this.btnDelectAll.UseVisualStyleBackColor = true;
            this.btnDelectAll.Click += new System.EventHandler(this.btnDelectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(0, 440);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(192, 32);
            this.btnSelectAll.TabIndex = 5;
            this.btnSelectAll.Text = "Select all";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // labelJobOverview
            // 
            this.labelJobOverview.AutoSize = true;
            this.labelJobOverview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelJobOverview.Location = new System.Drawing.Point(8, 8);
            this.labelJobOverview.Name = "labelJobOverview";
            this.labelJobOverview.Size = new System.Drawing.Size(104, 16);
            this.labelJobOverview.TabIndex = 0;
            this.labelJobOverview.Text = "Job overview:";
            // 
            // ultraGridJobs
            // 
            this.ultraGridJobs.CatalogDatabase = null;
            this.ultraGridJobs.ColumnPrefixes = new string[0];
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridJobs.DisplayLayout.Appearance = appearance7;
            this.ultraGridJobs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridJobs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance8.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridJobs.DisplayLayout.GroupByBox.Appearance = appearance8;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridJobs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.ultraGridJobs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridJobs.DisplayLayout.GroupByBox.PromptAppearance = appearance2;
            this.ultraGridJobs.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridJobs.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridJobs.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance3.BackColor = System.Drawing.SystemColors.Highlight;
            appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridJobs.DisplayLayout.Override.ActiveRowAppearance = appearance3;
            this.ultraGridJobs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridJobs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridJobs.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance1.BorderColor = System.Drawing.Color.Silver;
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridJobs.DisplayLayout.Override.CellAppearance = appearance1;
            this.ultraGridJobs.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridJobs.DisplayLayout.Override.CellPadding = 0;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridJobs.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGridJobs.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGridJobs.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridJobs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridJobs.DisplayLayout.Override.RowAppearance = appearance13;
            this.ultraGridJobs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridJobs.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.ultraGridJobs.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridJobs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridJobs.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridJobs.Filter = null;
            this.ultraGridJobs.GridDataSource = null;
            this.ultraGridJobs.LayoutProfile = null;
            this.ultraGridJobs.Location = new System.Drawing.Point(0, 32);
            this.ultraGridJobs.MetaDatabase = null;
            this.ultraGridJobs.Name = "ultraGridJobs";
            this.ultraGridJobs.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridJobs.Size = new System.Drawing.Size(392, 408);
            this.ultraGridJobs.Sort = null;
            this.ultraGridJobs.SystemDatabase = null;
            this.ultraGridJobs.TabIndex = 1;
            this.ultraGridJobs.Text = "advancedUltraGrid1";
            this.ultraGridJobs.Title = "advancedUltraGrid1";
            this.ultraGridJobs.UserDatabase = null;
            this.ultraGridJobs.CurrentChanged += new System.EventHandler(this.ultraGridJobs_CurrentChanged);
            // 
            // groupSections
            // 
            this.groupSections.Controls.Add(this.labelSectionStandard);
            this.groupSections.Controls.Add(this.textSectionStandard);
            this.groupSections.Controls.Add(this.labelSectionMethod);
            this.groupSections.Controls.Add(this.listSectionScoring);
            this.groupSections.Location = new System.Drawing.Point(400, 32);
            this.groupSections.Name = "groupSections";
            this.groupSections.Size = new System.Drawing.Size(376, 136);
            this.groupSections.TabIndex = 2;
            this.groupSections.TabStop = false;
            this.groupSections.Text = "Sections";
            // 
            // labelSectionStandard
            // 
            this.labelSectionStandard.AutoSize = true;
            this.labelSectionStandard.Location = new System.Drawing.Point(16, 24);
            this.labelSectionStandard.Name = "labelSectionStandard";
            this.labelSectionStandard.Size = new System.Drawing.Size(53, 13);
            this.labelSectionStandard.TabIndex = 0;
            this.labelSectionStandard.Text = "Standard:";
            // 
            // textSectionStandard
            // 
            this.textSectionStandard.Location = new System.Drawing.Point(160, 24);
            this.textSectionStandard.Name = "textSectionStandard";
            this.textSectionStandard.ReadOnly = true;
            this.textSectionStandard.Size = new System.Drawing.Size(208, 20);
            this.textSectionStandard.TabIndex = 1;
            // 
            // labelSectionMethod
            // 
            this.labelSectionMethod.Location = new System.Drawing.Point(16, 56);
            this.labelSectionMethod.Name = "labelSectionMethod";
            this.labelSectionMethod.Size = new System.Drawing.Size(144, 64);
            this.labelSectionMethod.TabIndex = 2;
            this.labelSectionMethod.Text = "Scoring Method:";
            // 
            // listSectionScoring
            // 
            this.listSectionScoring.Columns = 1;
            this.listSectionScoring.ColumnWidths = null;
            this.listSectionScoring.DisplayMember = "Display";
            this.listSectionScoring.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listSectionScoring.Enabled = false;
            this.listSectionScoring.FormattingEnabled = true;
            this.listSectionScoring.ImageList = null;
            this.listSectionScoring.ItemHeight = 22;
            this.listSectionScoring.Location = new System.Drawing.Point(160, 56);
            this.listSectionScoring.Name = "listSectionScoring";
            this.listSectionScoring.SelectedDisplay = null;
            this.listSectionScoring.SelectedText = null;
            this.listSectionScoring.Size = new System.Drawing.Size(208, 70);
            this.listSectionScoring.TabIndex = 3;
            this.listSectionScoring.ValueMember = "Value";
            // 
            // groupManholes
            // 
            this.groupManholes.Controls.Add(this.labelManholeStandard);
            this.groupManholes.Controls.Add(this.textNodeStandard);
            this.groupManholes.Controls.Add(this.labelManholeMethod);
            this.groupManholes.Controls.Add(this.listNodeScoring);
            this.groupManholes.Location = new System.Drawing.Point(400, 184);
            this.groupManholes.Name = "groupManholes";
            this.groupManholes.Size = new System.Drawing.Size(376, 136);
            this.groupManholes.TabIndex = 3;
            this.groupManholes.TabStop = false;
            this.groupManholes.Text = "Manholes";
            // 
            // labelManholeStandard
            // 
            this.labelManholeStandard.AutoSize = true;
            this.labelManholeStandard.Location = new System.Drawing.Point(16, 24);
            this.labelManholeStandard.Name = "labelManholeStandard";
            this.labelManholeStandard.Size = new System.Drawing.Size(53, 13);
            this.labelManholeStandard.TabIndex = 0;
            this.labelManholeStandard.Text = "Standard:";
            // 
            // textNodeStandard
            // 
            this.textNodeStandard.Location = new System.Drawing.Point(160, 24);
            this.textNodeStandard.Name = "textNodeStandard";
            this.textNodeStandard.ReadOnly = true;
            this.textNodeStandard.Size = new System.Drawing.Size(208, 20);
            this.textNodeStandard.TabIndex = 1;
            // 
            // labelManholeMethod
            // 
            this.labelManholeMethod.Location = new System.Drawing.Point(16, 56);
            this.labelManholeMethod.Name = "labelManholeMethod";
            this.labelManholeMethod.Size = new System.Drawing.Size(144, 72);
            this.labelManholeMethod.TabIndex = 2;
            this.labelManholeMethod.Text = "Scoring Method:";
            // 
            // listNodeScoring
            // 
            this.listNodeScoring.Columns = 1;
            this.listNodeScoring.ColumnWidths = null;
            this.listNodeScoring.DisplayMember = "Display";
            this.listNodeScoring.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listNodeScoring.Enabled = false;
            this.listNodeScoring.FormattingEnabled = true;
            this.listNodeScoring.ImageList = null;
            this.listNodeScoring.ItemHeight = 22;
            this.listNodeScoring.Location = new System.Drawing.Point(160, 56);
            this.listNodeScoring.Name = "listNodeScoring";
            this.listNodeScoring.SelectedDisplay = null;
            this.listNodeScoring.SelectedText = null;
            this.listNodeScoring.Size = new System.Drawing.Size(208, 70);
            this.listNodeScoring.TabIndex = 3;
            this.listNodeScoring.ValueMember = "Value";
            // 
            // groupLaterals
            // 
            this.groupLaterals.Controls.Add(this.labelLateralStandard);
            this.groupLaterals.Controls.Add(this.textLateralStandard);
            this.groupLaterals.Controls.Add(this.labelLateralMethod);
            this.groupLaterals.Controls.Add(this.listLateralScoring);
            this.groupLaterals.Location = new System.Drawing.Point(400, 336);
            this.groupLaterals.Name = "groupLaterals";
            this.groupLaterals.Size = new System.Drawing.Size(376, 136);
            this.groupLaterals.TabIndex = 4;
            this.groupLaterals.TabStop = false;
            this.groupLaterals.Text = "Laterals";
            // 
            // labelLateralStandard
            // 
            this.labelLateralStandard.AutoSize = true;
            this.labelLateralStandard.Location = new System.Drawing.Point(16, 24);
            this.labelLateralStandard.Name = "labelLateralStandard";
            this.labelLateralStandard.Size = new System.Drawing.Size(53, 13);
            this.labelLateralStandard.TabIndex = 0;
            this.labelLateralStandard.Text = "Standard:";
            // 
            // textLateralStandard
            // 
            this.textLateralStandard.Location = new System.Drawing.Point(160, 24);
            this.textLateralStandard.Name = "textLateralStandard";
            this.textLateralStandard.ReadOnly = true;
            this.textLateralStandard.Size = new System.Drawing.Size(208, 20);
            this.textLateralStandard.TabIndex = 1;
            // 
            // labelLateralMethod
            // 
            this.labelLateralMethod.Location = new System.Drawing.Point(16, 56);
            this.labelLateralMethod.Name = "labelLateralMethod";
            this.labelLateralMethod.Size = new System.Drawing.Size(144, 72);
            this.labelLateralMethod.TabIndex = 2;
            this.labelLateralMethod.Text = "Scoring Variants:";
            // 
            // listLateralScoring
            // 
            this.listLateralScoring.Columns = 1;
            this.listLateralScoring.ColumnWidths = null;
            this.listLateralScoring.DisplayMember = "Display";
            this.listLateralScoring.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listLateralScoring.Enabled = false;
            this.listLateralScoring.FormattingEnabled = true;
            this.listLateralScoring.ImageList = null;
            this.listLateralScoring.ItemHeight = 22;
            this.listLateralScoring.Location = new System.Drawing.Point(160, 56);
            this.listLateralScoring.Name = "listLateralScoring";
            this.listLateralScoring.SelectedDisplay = null;
            this.listLateralScoring.SelectedText = null;
            this.listLateralScoring.Size = new System.Drawing.Size(208, 70);
            this.listLateralScoring.TabIndex = 3;
            this.listLateralScoring.ValueMember = "Value";
            // 
            // panOptions
            // 
            this.panOptions.Controls.Add(this.checkRescoreSections);
            this.panOptions.Controls.Add(this.checkRescoreLaterals);
            this.panOptions.Controls.Add(this.checkRescoreManholes);
            this.panOptions.Controls.Add(this.labelOptions);
            this.panOptions.Location = new System.Drawing.Point(0, 0);
            this.panOptions.Name = "panOptions";
            this.panOptions.Size = new System.Drawing.Size(784, 477);
            this.panOptions.TabIndex = 5;
            // 
            // checkRescoreSections
            // 
            this.checkRescoreSections.AutoSize = true;
            this.checkRescoreSections.Checked = true;
            this.checkRescoreSections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRescoreSections.Location = new System.Drawing.Point(16, 40);
            this.checkRescoreSections.Name = "checkRescoreSections";
            this.checkRescoreSections.Size = new System.Drawing.Size(108, 17);
            this.checkRescoreSections.TabIndex = 1;
            this.checkRescoreSections.Text = "Rescore sections";
            this.checkRescoreSections.UseVisualStyleBackColor = true;
            // 
            // checkRescoreLaterals
            // 
            this.checkRescoreLaterals.AutoSize = true;
            this.checkRescoreLaterals.Location = new System.Drawing.Point(16, 104);
            this.checkRescoreLaterals.Name = "checkRescoreLaterals";
            this.checkRescoreLaterals.Size = new System.Drawing.Size(102, 17);
            this.checkRescoreLaterals.TabIndex = 3;
            this.checkRescoreLaterals.Text = "Rescore laterals";
            this.checkRescoreLaterals.UseVisualStyleBackColor = true;
            // 
            // checkRescoreManholes
            // 
            this.checkRescoreManholes.AutoSize = true;
            this.checkRescoreManholes.Location = new System.Drawing.Point(16, 72);
            this.checkRescoreManholes.Name = "checkRescoreManholes";
            this.checkRescoreManholes.Size = new System.Drawing.Size(114, 17);
            this.checkRescoreManholes.TabIndex = 2;
            this.checkRescoreManholes.Text = "Rescore manholes";
            this.checkRescoreManholes.UseVisualStyleBackColor = true;
            // 
            // labelOptions
            // 
            this.labelOptions.AutoSize = true;
            this.labelOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptions.Location = new System.Drawing.Point(8, 8);
            this.labelOptions.Name = "labelOptions";
            this.labelOptions.Size = new System.Drawing.Size(65, 16);
            this.labelOptions.TabIndex = 0;
            this.labelOptions.Text = "Options:";
            // 
            // panContent
            // 
            this.panContent.Controls.Add(this.panStandard);
            this.panContent.Controls.Add(this.panOptions);
            this.panContent.Controls.SetChildIndex(this.panOptions, 0);
            this.panContent.Controls.SetChildIndex(this.panStandard, 0);
            // 
            // RatingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Name = "RatingDialog";
            this.Text = "Rating Dialog";
            this.panStandard.ResumeLayout(false);
            this.panStandard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridJobs)).EndInit();
            this.groupSections.ResumeLayout(false);
            this.groupSections.PerformLayout();
            this.groupManholes.ResumeLayout(false);
            this.groupManholes.PerformLayout();
            this.groupLaterals.ResumeLayout(false);
            this.groupLaterals.PerformLayout();
            this.panOptions.ResumeLayout(false);
            this.panOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region control variables
        private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridJobs;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panStandard;
        private System.Windows.Forms.Panel panOptions;
        private System.Windows.Forms.Label labelJobOverview;
        private System.Windows.Forms.CheckBox checkRescoreSections;
        private System.Windows.Forms.CheckBox checkRescoreLaterals;
        private System.Windows.Forms.CheckBox checkRescoreManholes;
        private System.Windows.Forms.Label labelOptions;
        private System.Windows.Forms.GroupBox groupManholes;
        private TORLATIX.Core.UI.AdvancedList listNodeScoring;
        private System.Windows.Forms.TextBox textNodeStandard;
        private System.Windows.Forms.Label labelManholeStandard;
        private System.Windows.Forms.GroupBox groupLaterals;
        private TORLATIX.Core.UI.AdvancedList listLateralScoring;
        private System.Windows.Forms.TextBox textLateralStandard;
        private System.Windows.Forms.Label labelLateralStandard;
        private System.Windows.Forms.GroupBox groupSections;
        private TORLATIX.Core.UI.AdvancedList listSectionScoring;
        private System.Windows.Forms.TextBox textSectionStandard;
        private System.Windows.Forms.Label labelSectionMethod;
        private System.Windows.Forms.Label labelSectionStandard;
        private System.Windows.Forms.Label labelManholeMethod;
        private System.Windows.Forms.Label labelLateralMethod;
        private System.Windows.Forms.Button btnDelectAll;
        private System.Windows.Forms.Button btnSelectAll;
        #endregion control variables
    }
    #endregion
}
