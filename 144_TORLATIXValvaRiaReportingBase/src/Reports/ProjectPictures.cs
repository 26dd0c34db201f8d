/*
 * Builds the project picture report from the project's DOCU records of type PRJ_PI, ordered by
 * DOC_SortOrder. InitializeReportSettings must set m_printOptions before PrepareDataSet_Pictures
 * and AddVariablesReport read it. PrepareDataSet_Pictures reorders the rows for 4 or 6 pictures
 * per page, stores the final row count for HasContent, and replaces m_dataset with a new set
 * holding only the pictures and project tables.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using System;
using System.Data;
using System.IO;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
	public class ProjectPictures : CoverPageBase
	{
		#region Protected Fields

		/// <summary>
		/// Set from the row count after any reordering. HasContent treats zero as no report
		/// content.
		/// </summary>
		protected int m_pictureCount;

		protected PrintSettings.OptionProjectPictures m_printOptions;

		#endregion Protected Fields

		#region Public Constructors

		/// <summary>
		/// Uses a reportFile and a project to initialize the project picture report process.
		/// </summary>
		public ProjectPictures(string reportFile) : base(reportFile)
		{
		}

		#endregion Public Constructors

		#region Protected Methods

		protected override void PrepareDataSet()
		{
			base.PrepareDataSet();

			PrepareDataSet_Pictures();
		}

		/// <summary>
		/// Reads all project pictures that are in the database and stores them in the report data set.
		/// </summary>
		protected void PrepareDataSet_Pictures()
		{
			// PRJ_PK:
			Guid prjID = m_printSettings.ProjectID;

			//PROJECT TableDir:
			Guid tdir = m_printSettings.SystemDatabase.FindTableDirByKey("PROJECT").Data.TDIR_PK;

			// Find docu with TDIR_PK and PRJ_PK:
			DOCU[] docs = m_printSettings.ProjectDatabase.DOCUS(
				string.Format("T0.DOC_TableDir_REF = GUID'{0}' " +
							  "AND T0.DOC_Record_REF = GUID'{1}' " +
							  "AND T0.DOC_Type = '{2}'", tdir, prjID, "PRJ_PI"),
				"T0.DOC_SortOrder");

			// A null query result becomes an empty pictures table.
			DataTable tblPictures = (docs ?? new DOCU[0]).CopyEntityObjectToDataTable("Pictures", ValvaRiaExtensions.ExportContext.None, "DOC_");

			DataTable tblProject = GetProject().CopyProjectToDataTable(m_LLDataBindingDataMember, ValvaRiaExtensions.ExportContext.ReportGenerator, "PRJ_", "V_");

			// Only 4 and 6 pictures per page trigger reordering; other values keep the sort order.
			if (m_printOptions.PicturesPerPage == 4)
			{
				tblPictures = ReorderPicturesForReport(tblPictures);
			}
			else if (m_printOptions.PicturesPerPage == 6)
			{
				// Landscape layout is chosen from the report file name, not from the options.
				if (m_reportFile.Contains("_Landscape"))
				{
					tblPictures = Reorder6PicturesForReport_Landscape(tblPictures);
				}
				else
				{
					tblPictures = Reorder6PicturesForReport(tblPictures);
				}
			}

			m_pictureCount = tblPictures.Rows.Count;

			// The new data set discards any tables the base preparation placed in m_dataset.
			m_dataset = new DataSet();
			m_dataset.Tables.AddRange(new DataTable[2] { tblPictures, tblProject });
			// DOC_Record_REF holds the project key from the query filter, so every picture links
			// to the one project row.
			m_dataset.Relations.Add(new System.Data.DataRelation("PROJ2DOC", tblProject.Columns["PRJ_PK"], tblPictures.Columns["DOC_Record_REF"], false));
		}

		protected override void AddEmptyRow(DataTable reorderedPicturesTable, DataTable picturesTable, int row)
		{
			DataRow newRow = reorderedPicturesTable.NewRow();
			// The placeholder copies the key and record reference of the source row at index row,
			// so it still relates to the project. Only its file name is a fixed placeholder.
			newRow["DOC_PK"] = picturesTable.Rows[row]["DOC_PK"];
			newRow["DOC_Record_REF"] = picturesTable.Rows[row]["DOC_Record_REF"];
			newRow["DOC_FileName"] = "__dummy__.xxx";
			reorderedPicturesTable.Rows.Add(newRow);
		}

		protected override void AddVariablesReport()
		{
			base.AddVariablesReport();

			m_LL.Variables.Add("Project.ProjectPicturePath", Path.Combine(m_printSettings.FileStructure.Root, @"Picture\Project"));
			m_LL.Variables.Add("Options.PicturesPerPage", m_printOptions.PicturesPerPage);
		}

		protected override bool HasContent()
		{
			return (m_pictureCount > 0);
		}

		protected override void InitializeReportSettings()
		{
			SetPrintingOptions();
		}

		#endregion Protected Methods

		#region Public Methods

		protected override string GetStandardName()
		{
			return m_printSettings.DefaultSecInspStandard;
		}

		protected override string GetPreviewFileStart()
		{
			return "PreviewProjPictures";
		}

		public void SetPrintingOptions(bool callFromLAT = false)
		{
			// Assigns the project-picture options that the pictures-per-page checks and variables
			// read. The argument has no effect.
			m_printOptions = m_printSettings.OptProjectPictures;
		}

		#endregion Public Methods
	}
}
