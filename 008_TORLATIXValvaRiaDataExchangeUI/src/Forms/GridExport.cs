/*
 * Shows Section, Lateral and Node tables from SeLaNoLinq.LinqQueryTest in three grids and exports
 * them to Excel or PDF under the current project's Database\Export folder. The constructor stores
 * the configuration, file name and logger, which the checkbox handler and both exports reuse
 * later. Toggling the observation checkbox reruns all three queries and refills the grids. Both
 * exports return at once when no project is open. Export errors go only to the error logger, which
 * is flushed straight away.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class GridExport : Form
    {
        #region Fields

        private readonly string m_section;
        private readonly string m_lateral;
        private readonly string m_node;
        private readonly string m_btnExcelExportTxt;
        private readonly string m_btnCancelTxt;
        private readonly string m_btnPdfExportTxt;
        private readonly string m_chbObsTxt;
        private readonly ConfigInfo m_ci;
        private readonly FileName m_fn;
        private readonly ErrorLogger m_el;
        #endregion

        /// <summary>
        /// Translated texts are read before InitializeComponent and applied by SetText afterwards,
        /// once the controls exist.
        /// </summary>
        public GridExport(ConfigInfo configInfo, FileName fileName, ErrorLogger el)
        {
            // translations
            m_section = Translation.Txt(typeof(GridExport).FullName, "Section", "Section");
            m_lateral = Translation.Txt(typeof(GridExport).FullName, "Lateral", "Lateral");
            m_node = Translation.Txt(typeof(GridExport).FullName, "Node", "Node");

            m_btnExcelExportTxt = Translation.Txt(typeof(GridExport).FullName, "BtnExcelExport", "Excel Export");
            m_btnCancelTxt = Translation.Txt(typeof(GridExport).FullName, "BtnCancel", "Cancel");
            m_btnPdfExportTxt = Translation.Txt(typeof(GridExport).FullName, "BtnPdfExport", "PDF Export");
            m_chbObsTxt = Translation.Txt(typeof(GridExport).FullName, "ChbObs", "Include Observations");

            // SetText writes to controls created here, so it must follow this call; it replaces
            // the designer's placeholder texts.
            InitializeComponent();
            SetText();
            m_ci = configInfo;
            m_fn = fileName;
            m_el = el;
            // The designer never sets Checked, so this is the checkbox default and the first load
            // runs without observations.
            bool includObs = chbObservation.Checked; 
            DataCollectorSecLatNod( fileName, configInfo, includObs );
        }

        /// <summary>
        /// The three queries share all inputs except the table name string, which picks Section,
        /// Lateral or Node.
        /// </summary>
        private void DataCollectorSecLatNod(FileName fileName, ConfigInfo configInfo, bool includObs)
        {
            SeLaNoLinq work = new SeLaNoLinq();
            DataTable sec = work.LinqQueryTest(fileName, configInfo, includObs, "Section");
            DataTable lat = work.LinqQueryTest(fileName, configInfo, includObs, "Lateral");
            DataTable node = work.LinqQueryTest(fileName, configInfo, includObs, "Node");

            // A null result leaves that grid's previous DataSource in place; an empty result
            // clears the grid.
            if (sec != null)
            {
                ugvSection.DataSource = sec;
            }
            if (lat != null)
            {
                ugvLateral.DataSource = lat;
            }
            if (node != null)
            {
                ugvNode.DataSource = node;
            }
        }


        /// <summary>
        /// The path link starts hidden, and only the Excel export shows it.
        /// </summary>
        private void SetText()
        {
            ultraTabSection.Tab.Text = m_section;
            ultraTabLateral.Tab.Text = m_lateral;
            ultraTabNode.Tab.Text = m_node;
            btnCancel.Text = m_btnCancelTxt;
            btnExcelExport.Text = m_btnExcelExportTxt;
            btnPdfExport.Text = m_btnPdfExportTxt;
            chbObservation.Text = m_chbObsTxt;
            llbPath.Visible = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reloads with the file name and configuration kept from the constructor, so only the
        /// observation flag changes.
        /// </summary>
        private void chbObservation_CheckedChanged(object sender, EventArgs e)
        {
            bool includObs = chbObservation.Checked;
            DataCollectorSecLatNod(m_fn, m_ci, includObs);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Without a current project there is nowhere to write, so the click does nothing and
            // shows no message.
            if (WCProject.CurrentProject == null)
            {
                return;
            }

            string projectPath = string.Format(@"{0}\Database\Export", WCProject.CurrentProject.ProjectPath);
            // The timestamp has one-second resolution, so two exports in the same second give the
            // same path; for database name Db the file is Db_Section_<timestamp>.xlsx even though
            // it holds all three sheets.
            string filePathXlsxW = string.Format(@"{0}\{1}_Section_{2}.xlsx", projectPath, m_fn.DatabaseName, DateTime.Now.ToString(@"yyyyMMdd_HHmmss"));
            

            // Shown before saving and hidden again in the catch if anything below throws.
            llbPath.Visible = true;

            try
            {
                // Sheets are added in Section, Lateral, Node order, and each is filled from the
                // grid's current rows.
                Workbook wb = new Workbook();
                Worksheet worksheet1 = wb.Worksheets.Add("Section");
                
                ultraGridExcelExporter.Export(ugvSection, worksheet1);

                Worksheet worksheet2 = wb.Worksheets.Add("Lateral");

                ultraGridExcelExporter.Export(ugvLateral, worksheet2);

                Worksheet worksheet3 = wb.Worksheets.Add("Node");

                ultraGridExcelExporter.Export(ugvNode, worksheet3);

                wb.Save(filePathXlsxW);

               
                // Passes the saved file to explorer.exe, which opens it with its associated
                // program.
                Process.Start("explorer.exe", filePathXlsxW);
            }
            catch (Exception ex)
            {
                // error reporting
                m_el.WriteTextLine(String.Format(@"[{0}] Im Gridexport ist ein Fehler aufgetreten. {1} - {2}", DateTime.Now.ToString("G"), filePathXlsxW,  ex.Message));
                // write output
                m_el.Flush();
                llbPath.Visible = false;
            }
            // This runs after the catch as well, but the label is hidden when saving failed.
            llbPath.Text = filePathXlsxW;
        }

        /// <summary>
        /// Two forms count as equal when their ConfigInfo values are equal under object.Equals;
        /// every other field is ignored.
        /// </summary>
        protected bool Equals(GridExport other)
        {
            return Equals(m_ci, other.m_ci);
        }

        private void btnPdfExport_Click(object sender, EventArgs e)
        {
            if (WCProject.CurrentProject == null)
                return;

            string projectPath = string.Format(@"{0}\Database\Export", WCProject.CurrentProject.ProjectPath);
            // Each path calls DateTime.Now on its own, so the three timestamps can differ if a
            // second boundary passes between them.
            string filePathRtfSec = string.Format(@"{0}\{1}_{2}_{3}.pdf", projectPath, m_fn.DatabaseName, "Section", DateTime.Now.ToString(@"yyyyMMdd_HHmmss"));
            string filePathRtfLat = string.Format(@"{0}\{1}_{2}_{3}.pdf", projectPath, m_fn.DatabaseName, "Lateral", DateTime.Now.ToString(@"yyyyMMdd_HHmmss"));
            string filePathRtfNod = string.Format(@"{0}\{1}_{2}_{3}.pdf", projectPath, m_fn.DatabaseName, "Node", DateTime.Now.ToString(@"yyyyMMdd_HHmmss"));


            // One try covers all three exports, so a failure stops the rest; files already written
            // stay on disk and have already been opened.
            try
            {
                ultraGridDocumentExporter1.TargetPaperOrientation = Infragistics.Documents.Reports.Report.PageOrientation.Landscape;
                ultraGridDocumentExporter1.Export(ugvSection, filePathRtfSec, Infragistics.Win.UltraWinGrid.DocumentExport.GridExportFileFormat.PDF);
                Process.Start("explorer.exe", filePathRtfSec);

                ultraGridDocumentExporter1.TargetPaperOrientation = Infragistics.Documents.Reports.Report.PageOrientation.Landscape;
                ultraGridDocumentExporter1.Export(ugvLateral, filePathRtfLat, Infragistics.Win.UltraWinGrid.DocumentExport.GridExportFileFormat.PDF);
                Process.Start("explorer.exe", filePathRtfLat);

                ultraGridDocumentExporter1.TargetPaperOrientation = Infragistics.Documents.Reports.Report.PageOrientation.Landscape;
                ultraGridDocumentExporter1.Export(ugvNode, filePathRtfNod, Infragistics.Win.UltraWinGrid.DocumentExport.GridExportFileFormat.PDF);
                Process.Start("explorer.exe", filePathRtfNod);
            }
            catch (Exception ex)
            {
                // Unlike the Excel handler, this log line does not include the target path, and
                // the path link is left as it was.
                m_el.WriteTextLine(String.Format(@"[{0}] Im Gridexport ist ein Fehler aufgetreten! {1}", DateTime.Now.ToString("G"), ex.Message));
                // write output
                m_el.Flush();
            }
        }
    }
}
