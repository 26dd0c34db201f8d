/*
 * Builds the cover page report on top of CoverPageBase. After the base fills the project and
 * participant tables, it adds a PDFFile table that lists the cover PDF files in the shared
 * reporting folder, each linked to the project row. This report's preview is put at the front of
 * the cover file list, and its page numbers carry a C- prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Template;
using combit.Reporting;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    /// <inheritdoc />
    public class CoverPage : CoverPageBase
    {
        /// <inheritdoc />
        public CoverPage(string reportFile) : base(reportFile)
        {
        }

        protected override void PrepareDataSet()
        {
            // The base call must come first, because it creates m_tblProject, whose PRJ_PK column
            // the relation below needs.
            base.PrepareDataSet();

            var pdfFileList = new List<PDFFileName>();
            var commonDataRoot = Path.Combine(m_printSettings.CommonDataRoot, "ValvaRiaVX", "Reporting");
            if (Directory.Exists(commonDataRoot))
            {
                // Only files matching coverpage-pdf-*.pdf directly in that folder are taken, and
                // each row gets the current project ID. If the folder is missing, the list stays
                // empty and an empty PDFFile table is still added.
                pdfFileList = Directory.GetFiles(commonDataRoot, "coverpage-pdf-*.pdf")
                    .Select(f => new PDFFileName { FileName = f, P_Project_FK = m_printSettings.ProjectID })
                    .ToList();
                // Sort uses PDFFileName.CompareTo, so rows follow full path string order:
                // coverpage-pdf-a.pdf comes before coverpage-pdf-b.pdf.
                pdfFileList.Sort();
            }

            var tblPDFFiles = pdfFileList.CopyEntityObjectToDataTable("PDFFile", default(ValvaRiaExtensions.ExportContext), "File", "P_");
            m_dataset.Tables.Add(tblPDFFiles);
            m_dataset.Relations.Add(new DataRelation("PROJECT2PDFFILE", m_tblProject.Columns["PRJ_PK"],
                tblPDFFiles.Columns["P_Project_FK"], false));
        }

        protected override void AddToPreviewFileList(PreviewFile currentPreview)
        {
            // Inserting at index 0 puts this cover page ahead of every file already in the list.
            m_printSettings.CoverFilesList.Insert(0, currentPreview.Filename);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewCoverPage";
        }

        public override string PageNrPrefix()
        {
            return "C-";
        }

        protected class PDFFileName : IComparable<PDFFileName>
        {
            public string FileName { get; set; }

            public int CompareTo(PDFFileName other)
            {
                return FileName.CompareTo(other.FileName);
            }

            public Guid P_Project_FK { get; set; }
        }
    }
}
