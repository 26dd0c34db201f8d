/*
 * Base for reports whose page numbers carry a "P-" prefix and whose preview files are gathered
 * into the print settings' cover file list.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Models;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public abstract class BaseReportPrefix : BaseReport
    {
        protected BaseReportPrefix()
        {
        }
        protected BaseReportPrefix(string reportFile, ReportObjectAndInspection objectAndInspection = null)
            : base(reportFile, objectAndInspection)
        {
        }
        public override string PageNrPrefix()
        {
            return "P-";
        }


        /// <summary>
        /// Adds the preview's page count to the shared preview page number before listing its file;
        /// e.g. a counter of 3 and a 5-page preview leave 8.
        /// </summary>
        protected override void AddToPreviewFileList(combit.Reporting.PreviewFile currentPreview)
        {
            m_printSettings.OptGeneral.PreviewPageNumber += currentPreview.Count;
            m_printSettings.CoverFilesList.Add(currentPreview.Filename);

        }
    }

}
