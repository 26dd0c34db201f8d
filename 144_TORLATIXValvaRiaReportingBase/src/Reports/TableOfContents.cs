/*
 * Prints a table of contents from a list of ContentPageItem entries. PrepareDataSet copies the
 * project into one table and the entries into a ContentItem table. It stamps every entry row with
 * the print settings' ProjectID and links the two tables through the PROJECT2CONTENT relation. The
 * preview file goes to the front of the cover file list, and page numbers carry the "T-" prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using combit.Reporting;
using static TORLATIX.ValvaRia.Reporting.Base.PrintSettings;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class TableOfContents : BaseReport
    {
        private List<ContentPageItem> m_contentItemList;

        private DataTable m_tblProject;
        private DataTable m_tblContentItem;

        private TableOfContents()
        {
        }

        /// <summary>
        /// The base report gets no ReportObjectAndInspection; each entry carries its own keys
        /// instead.
        /// </summary>
        public TableOfContents(string reportFile, List<ContentPageItem> contentItemList) : base(reportFile, (ReportObjectAndInspection)null)
        {
            this.m_contentItemList = contentItemList;
        }

        protected override void AddToPreviewFileList(PreviewFile currentPreview)
        {
            // Inserting at index 0 places the table-of-contents preview ahead of any cover files
            // already listed.
            this.m_printSettings.CoverFilesList.Insert(0, currentPreview.Filename);
        }

        protected override string GetStandardName()
        {
            return this.m_printSettings.DefaultSecInspStandard;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewTableOfContent";
        }

        public override string PageNrPrefix()
        {
            return "T-";
        }

        protected override void PrepareDataSet()
        {
            m_tblProject = GetProject().CopyProjectToDataTable(m_LLDataBindingDataMember, TORLATIX.ValvaRia.Database.ValvaRiaExtensions.ExportContext.None, new string[]
            {
                "PRJ_",
                "V_"
            });

            m_tblContentItem = m_contentItemList.CopyEntityObjectToDataTable("ContentItem", TORLATIX.ValvaRia.Database.ValvaRiaExtensions.ExportContext.None);
            // Every entry row gets the same ProjectID. All entries therefore become children of
            // the project row whose PRJ_PK equals it.
            m_tblContentItem.Columns.Add("ProjPK", typeof(Guid));
            foreach (DataRow dataRow in m_tblContentItem.Rows)
                dataRow["ProjPK"] = (object)this.m_printSettings.ProjectID;

            m_dataset.Tables.Add(m_tblProject);
            m_dataset.Tables.Add(m_tblContentItem);
            // Passing false creates no constraints, so an entry whose ProjPK matches no PRJ_PK is
            // still allowed in the table.
            m_dataset.Relations.Add(new DataRelation("PROJECT2CONTENT", m_tblProject.Columns["PRJ_PK"], m_tblContentItem.Columns["ProjPK"], false));
            // Needs at least one project row; the project template columns are set only when it
            // has a default template reference.
            if (m_tblProject.Rows[0]["PRJ_DefTemplate_REF"] is Guid guid)
            {
                this.m_printSettings.ProjectTemplateColumns = this.m_printSettings.GetTemplateUSRCOL(guid);
            }
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return this.GetParticipantsJob(cType, tblName);
        }


        /// <summary>
        /// Empty override, so clearing dates does nothing for this report.
        /// </summary>
        protected override void ClearDates()
        {
        }
    }
}
