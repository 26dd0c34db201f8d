/*
 * Project information cover page: it adds draw-picture flags as report variables and a table of
 * draw pages to the data set. PrepareDataSet runs the base preparation first and then adds the
 * pictures table and its relation to the project table's PRJ_PK column. The standard name is the
 * project's default section inspection standard.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.Core.Models.ValvaRiaDraw;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class ProjectInformation : CoverPageBase
    {
        #region Public Constructors

        /// <summary>
        /// Uses a reportFile and a project to initialize the project information report process.
        /// </summary>
        public ProjectInformation(string reportFile) : base(reportFile)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewProjInfo";
        }

        protected override void AddVariablesReport()
        {
            m_LL.Variables.Add("CustomisedVariables.PrintPictureFromDraw", m_printSettings.IsValvaRiaDrawImagePresent());
            m_LL.Variables.Add("CustomisedVariables.PrintDrawSymbolsLegend", m_printSettings.OptProjectInformation.PrintDrawSymbolsLegend);

            base.AddVariablesReport();
        }

        protected override void PrepareDataSet()
        {
            base.PrepareDataSet();
            PrepareDrawPictures();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Prepare images for reports
        /// </summary>
        private void PrepareDrawPictures()
        {
            // Without draw settings the list stays empty. An empty DrawPictures table is still
            // added so the relation can be created.
            List<DrawPicture> drawPictures = new List<DrawPicture>();
            string drawFolder = ValvaRiaDrawHelper.GetDrawImageFolder(m_printSettings.ProjectRootFolder);
            DrawProjectSettings drawProjectSettings = ValvaRiaDrawHelper.GetDrawSettings(drawFolder);
            if (drawProjectSettings != null)
            {
                // Creates one DrawPicture for each page in the draw settings, each tied to the
                // draw folder.
                drawPictures = drawProjectSettings.Pages.Select(x => new DrawPicture(drawFolder, x)).ToList();

            }
            DataTable drawPicturesTable = drawPictures.CopyEntityObjectToDataTable("DrawPictures");
            // Every row gets the current project ID, so the relation attaches all draw pages to
            // that project.
            drawPicturesTable.Columns.Add("P_Project_FK", typeof(Guid));
            foreach (DataRow row in drawPicturesTable.Rows)
            {
                row["P_Project_FK"] = m_printSettings.ProjectID;
            }
            m_dataset.Tables.Add(drawPicturesTable);
            // Passing false for constraints means the relation adds no key constraints to the
            // tables.
            m_dataset.Relations.Add(new System.Data.DataRelation("PROJECT2DRAWPICTURES", m_tblProject.Columns["PRJ_PK"], drawPicturesTable.Columns["P_Project_FK"], false));
        }

        protected override void ClearDates()
        {
            base.ClearDates();
        }

        #endregion Private Methods
    }
}
