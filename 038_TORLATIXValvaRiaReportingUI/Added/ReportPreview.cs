using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using combit.Reporting;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Reporting.Base;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    /// <summary>
    /// Shows a merged report preview (PrintSettings.MergePreviewFiles' file, VX's work log, the
    /// planned methods and the temperature reports): the file, its pages as the List &amp; Label
    /// preview file counts them, and saving it as PDF into the report folder of the print settings.
    /// </summary>
    public class ReportPreview : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.ReportPreview";
        private readonly string m_previewFile;
        private readonly PrintSettings m_printSettings;
        private readonly Label lblFile = new Label { Dock = DockStyle.Top, Height = 40, AutoEllipsis = true };
        private readonly Label lblPages = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button cmdClose = new Button { AutoSize = true, DialogResult = DialogResult.Cancel };
        private readonly Button cmdSavePdf = new Button { AutoSize = true };

        public ReportPreview(string previewFile, PrintSettings printSettings)
        {
            m_previewFile = previewFile;
            m_printSettings = printSettings;
            Text = Translation.Txt(CLASS_NAME, "Caption", "Report preview");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 160);
            cmdClose.Text = Translation.Txt(CLASS_NAME, "Close", "Close");
            cmdSavePdf.Text = Translation.Txt(CLASS_NAME, "SavePdf", "Save as PDF");
            cmdSavePdf.Click += (s, e) => SaveAsPdf();
            pnlButtons.Controls.Add(cmdClose);
            pnlButtons.Controls.Add(cmdSavePdf);
            Controls.Add(lblPages);
            Controls.Add(lblFile);
            Controls.Add(pnlButtons);
            CancelButton = cmdClose;

            lblFile.Text = previewFile;
            using (var preview = new PreviewFile(previewFile, true))
                lblPages.Text = string.Format(Translation.Txt(CLASS_NAME, "Pages", "{0} page(s)"), preview.Count);
        }

        /// <summary>Writes the preview as a PDF of the same name into the print settings' report folder (or beside the preview) and opens it.</summary>
        private void SaveAsPdf()
        {
            string folder = !string.IsNullOrEmpty(m_printSettings?.OutputReportPath) ? m_printSettings.OutputReportPath : Path.GetDirectoryName(m_previewFile);
            using (var dlg = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", InitialDirectory = folder, FileName = Path.GetFileNameWithoutExtension(m_previewFile) + ".pdf" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                using (var preview = new PreviewFile(m_previewFile, true))
                    preview.ConvertTo(dlg.FileName, "PDF");
                Process.Start(dlg.FileName);
            }
        }
    }
}
