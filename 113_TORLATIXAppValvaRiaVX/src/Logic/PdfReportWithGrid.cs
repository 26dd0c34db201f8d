/*
 * Builds a PDF from an UltraGrid: the constructor exports the grid into a report section, the
 * header and footer methods decorate that section, and Publish writes the section's parent report
 * to a file. Publish should be called after the header and footer are added, since it writes
 * whatever the section holds at that moment.
 */
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Text;
using ISection = Infragistics.Documents.Reports.Report.Section.ISection;
using PageNumbering = Infragistics.Documents.Reports.Report.Section.PageNumbering;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class PdfReportWithGrid
    {
        private readonly ISection m_gridSection;

        private const string FONT_NAME = "Microsoft Sans Serif";

        /// <summary>
        /// The exporter's AutoSize and paper size are set before Export, so the grid comes out with
        /// columns sized to their content on A4 pages.
        /// </summary>
        public PdfReportWithGrid(UltraGrid grid, UltraGridDocumentExporter ultraGridDocumentExporter)
        {
            ultraGridDocumentExporter.AutoSize = AutoSize.SizeColumnsToContent;
            ultraGridDocumentExporter.TargetPaperSize = PageSizes.A4;

            this.m_gridSection = ultraGridDocumentExporter.Export(grid);
        }

        public void AddHeader(string text, float fontSize = 10f)
        {
            var header = m_gridSection.AddHeader();
            // Repeat puts the header on every page, not only the first; its text fills the 50-unit
            // height and is centred vertically.
            header.Repeat = true;
            header.Height = 50f;

            var headerText = header.AddText(0f, 0f);
            headerText.Style = new Style(new Font(FONT_NAME, fontSize), new SolidColorBrush(Colors.Black));
            headerText.Paddings.All = 0;
            headerText.Alignment = new TextAlignment(Alignment.Left, Alignment.Middle);
            headerText.Height = new RelativeHeight(100f);
            headerText.AddContent(text);
        }

        public void AddFooter(string text, bool withPageNumbering = false, float fontSize = 10f)
        {
            // Each call replaces the previous page numbering. For example, ("Report", true) gives
            // the template "Report // Page: [Page #]", and ("Report") gives just "Report".
            m_gridSection.PageNumbering = new PageNumbering()
            {
                Style = new Style(new Font(FONT_NAME, fontSize), new SolidColorBrush(Colors.Black)),
                Template = text + (withPageNumbering ? " // Page: [Page #]" : string.Empty),
                Continue = true,
                SkipFirst = false,
                Alignment = PageNumberAlignment.Center,
                OffsetY = -15
            };
        }

        public void Publish(string fileName)
        {
            // Publishes the whole parent report, not only the grid section, in PDF format.
            m_gridSection.Parent.Publish(fileName, FileFormat.PDF);
        }
    }
}
