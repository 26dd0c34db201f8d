// Stand-in for Infragistics.Win.UltraWinGrid.DocumentExport (not served by any registry): puts
// what a grid shows (visible columns in header order, shown rows as text) into a report
// section, and publishes it as a PDF file.
using System.ComponentModel;
using System.Linq;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;

namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    public enum GridExportFileFormat { PDF, XPS }

    public enum AutoSize { None, SizeColumnsToContent, SizeColumnsAndRowsToContent }

    public partial class UltraGridDocumentExporter : Component
    {
        public UltraGridDocumentExporter() { }

        public UltraGridDocumentExporter(IContainer container) { container?.Add(this); }

        public AutoSize AutoSize { get; set; }

        public PageSize TargetPaperSize { get; set; } = PageSizes.A4;

        public PageOrientation TargetPaperOrientation { get; set; }

        /// <summary>A new report with one section holding the grid's table.</summary>
        public ISection Export(UltraGrid grid) => Export(grid, new Report().AddSection());

        public ISection Export(UltraGrid grid, ISection section)
        {
            section.PageSize = TargetPaperSize;
            section.PageOrientation = TargetPaperOrientation;
            var columns = grid.DisplayLayout.Bands[0].Columns.Where(c => !c.Hidden)
                .OrderBy(c => c.Header.VisiblePosition).ThenBy(c => c.Index).ToList();
            section.AddRow(columns.Select(c => c.Header.Caption).ToArray());
            foreach (var row in grid.Rows.Where(r => !r.Hidden && !r.IsFilteredOut))
                section.AddRow(columns.Select(c => row.Cells[c].Text).ToArray());
            return section;
        }

        public void Export(UltraGrid grid, string fileName, GridExportFileFormat format) =>
            Export(grid).Parent.Publish(fileName, format == GridExportFileFormat.XPS ? FileFormat.XPS : FileFormat.PDF);
    }
}
