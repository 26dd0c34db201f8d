using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The event handlers of the job overview that InitializeComponent and Dispose wire and no file
    /// holds: the tabs load their tables when first shown, a click on an object row shows that object
    /// in VX (when "Show object in VX on select" is checked) and gives the focus back to the overview,
    /// the grids export to Excel and PDF, and the window's place and the overview's columns are kept
    /// in the configuration that Form_Load and ShowData_Overview read.
    /// </summary>
    public partial class WorkOrderJobOverviewDialog
    {
        private const string CONFIG_SECTION = "WorkOrderJobOverviewDialog";

        private static readonly string[] AddOn2PlanColumns = { "LV-Menge", "LV-GP", "VA-Menge", "VA-Prozent", "VA-GP", "RE-Prozent" };

        private UltraGrid ActiveGrid =>
            tabControl1.SelectedTab?.Controls.OfType<UltraGrid>().FirstOrDefault()
            ?? tabControl1.SelectedTab?.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<UltraGrid>()).FirstOrDefault()
            ?? grdMain;

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_overview == null)
                return;
            var tab = tabControl1.SelectedTab;
            if (tab == tabPage2 && m_tblAddOn1 == null)
                ShowData_AddOn1(GetSelectedInvoices());
            else if (tab == tabPage3 && m_tblAddOn2 == null)
                ShowData_AddOn2();
            else if (tab == tabPage4 && m_tblAddOn3 == null)
                ShowData_AddOn3();
            else if (tab == tabPage5 && m_tblAddOn4 == null)
                ShowData_AddOn4();
            else if (tab == tabPage6 && m_tblAddOn5 == null)
                ShowData_AddOn5();
        }

        /// <summary>Shows the object of the row in VX; the echo of that selection (SyncSelectObject) is ignored once.</summary>
        private void SelectObjectInVX(Guid? objectPk)
        {
            if (!chkSync.Checked || objectPk == null || objectPk == Guid.Empty || FormBase.ActiveForm == null)
                return;
            m_lastSyncSelectObjectPk = objectPk.Value;
            m_returnFocusAfterCallSelectObject = true;
            FormBase.ActiveForm.TrySelectMainObjectWithId(objectPk.Value);
        }

        private static Guid? RowObjectPk(UltraGridRow row)
        {
            if (row?.ListObject is WOMJobOverview.JobVariantPosition position)
                return position.ObjectPrimaryKey;
            if (row?.ListObject is DataRowView view && view.Row.Table.Columns.Contains("ObjectPrimaryKey") && !view.Row.IsNull("ObjectPrimaryKey"))
                return (Guid)view.Row["ObjectPrimaryKey"];
            return null;
        }

        private void grdMain_ClickCell(object sender, ClickCellEventArgs e) => SelectObjectInVX(RowObjectPk(e.Cell?.Row));

        private void grdAddOn1_ClickCell(object sender, ClickCellEventArgs e) => SelectObjectInVX(RowObjectPk(e.Cell?.Row));

        private void grdAddOn3_AfterRowActivate(object sender, EventArgs e) => SelectObjectInVX(RowObjectPk(grdAddOn3.ActiveRow));

        private void grdAddOn4_AfterRowActivate(object sender, EventArgs e) => SelectObjectInVX(RowObjectPk(grdAddOn4.ActiveRow));

        private void grdAddOn5_AfterRowActivate(object sender, EventArgs e) => SelectObjectInVX(RowObjectPk(grdAddOn5.ActiveRow));

        /// <summary>Leaving the overview grid ends the wait for the focus to come back.</summary>
        private void grdMain_Leave(object sender, EventArgs e)
        {
            if (!m_returnFocusAfterCallSelectObject)
                timFocusAfterCallSelectObject.Stop();
        }

        /// <summary>When VX took the focus to show the selected object, the overview takes it back shortly after.</summary>
        private void Form_Deactivate(object sender, EventArgs e)
        {
            if (m_returnFocusAfterCallSelectObject)
                timFocusAfterCallSelectObject.Start();
        }

        private void timFocusAfterCallSelectObject_Tick(object sender, EventArgs e)
        {
            timFocusAfterCallSelectObject.Stop();
            m_returnFocusAfterCallSelectObject = false;
            if (!IsDisposed)
                Activate();
        }

        /// <summary>Rows without an object (method heads, sums, overall sum) stand out in bold.</summary>
        private static void BoldRowsWithoutObject(InitializeRowEventArgs e)
        {
            if (e.Row?.ListObject is DataRowView view && view.Row.Table.Columns.Contains("ObjectPrimaryKey"))
                e.Row.Appearance.FontData.Bold = view.Row.IsNull("ObjectPrimaryKey") ? DefaultableBoolean.True : DefaultableBoolean.False;
        }

        private void grdAddOn1_InitializeRow(object sender, InitializeRowEventArgs e) => BoldRowsWithoutObject(e);

        /// <summary>The schedule of services: a row without a number is a head or a sum.</summary>
        private void grdAddOn2_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row?.ListObject is DataRowView view && view.Row.Table.Columns.Contains("Nr"))
                e.Row.Appearance.FontData.Bold = view.Row.IsNull("Nr") ? DefaultableBoolean.True : DefaultableBoolean.False;
        }

        private void grdAddOn3_InitializeRow(object sender, InitializeRowEventArgs e) => BoldRowsWithoutObject(e);

        private void grdAddOn4_InitializeRow(object sender, InitializeRowEventArgs e) => BoldRowsWithoutObject(e);

        private void grdAddOn5_InitializeRow(object sender, InitializeRowEventArgs e) => BoldRowsWithoutObject(e);

        private void chkAddOn2InvoiceOnly_CheckedChanged(object sender, EventArgs e) => SwitchOnOffInvoice_AddOn2(chkAddOn2InvoiceOnly.Checked);

        /// <summary>
        /// Invoices only: the schedule of services shows the invoiced figures and one quantity and
        /// amount per invoice instead of the planned (LV) and variant (VA) figures; off shows them again.
        /// </summary>
        private void SwitchOnOffInvoice_AddOn2(bool invoicesOnly)
        {
            if (m_tblAddOn2 == null || grdAddOn2.DataSource == null)
                return;
            var columns = grdAddOn2.DisplayLayout.Bands[0].Columns;
            foreach (var key in AddOn2PlanColumns.Where(columns.Exists))
                columns[key].Hidden = invoicesOnly;
            for (var i = 0; i < m_AddOn2InvoiceNames.Count; i++)
            {
                columns["MengeInvoice" + i].Hidden = !invoicesOnly;
                columns["MengeInvoice" + i].Header.Caption = m_AddOn2InvoiceNames[i];
                columns["GPInvoice" + i].Hidden = !invoicesOnly;
                columns["GPInvoice" + i].Header.Caption = m_AddOn2InvoiceNames[i];
            }
            grdAddOn2.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
        }

        private void cmdExportToExcel_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = tabControl1.SelectedTab?.Text + ".xlsx" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    ExportToExcel(ActiveGrid, dlg.FileName, true);
            }
        }

        /// <summary>Writes the grid as it shows to an Excel file and opens that file if asked.</summary>
        private void ExportToExcel(UltraGrid grid, string fileName, bool open)
        {
            grdMainExcelExporter.Export(grid, fileName);
            if (open)
                Process.Start(fileName);
        }

        private void cmdExportToPDF_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = tabControl1.SelectedTab?.Text + ".pdf" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                grdMainPDFExporter.Export(ActiveGrid, dlg.FileName, Infragistics.Win.UltraWinGrid.DocumentExport.GridExportFileFormat.PDF);
                Process.Start(dlg.FileName);
            }
        }

        /// <summary>
        /// Keeps the window's state and normal bounds and the overview's column widths for the next
        /// opening (Form_Load, ShowData_Overview), and releases Current.
        /// </summary>
        private void Form_FromClosing(object sender, FormClosingEventArgs e)
        {
            var config = TORLATIXCommon.Application.Configuration;
            var bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            config.Set(CONFIG_SECTION, "WindowState", ConfigControl.None, (int)WindowState);
            config.Set(CONFIG_SECTION, "Top", ConfigControl.None, bounds.Top);
            config.Set(CONFIG_SECTION, "Left", ConfigControl.None, bounds.Left);
            config.Set(CONFIG_SECTION, "Width", ConfigControl.None, bounds.Width);
            config.Set(CONFIG_SECTION, "Height", ConfigControl.None, bounds.Height);
            if (grdMain.DataSource != null && grdMain.DisplayLayout.Bands.Count > 0)
            {
                var cols = grdMain.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>().ToList();
                config.Set(CONFIG_SECTION, "GridFields", ConfigControl.None, string.Join(",", cols.Select(c => c.Key)));
                config.Set(CONFIG_SECTION, "GridFieldsWidth", ConfigControl.None, string.Join(",", cols.Select(c => c.Width)));
                config.Set(CONFIG_SECTION, "GridFieldsHidden", ConfigControl.None, string.Join(",", cols.Select(c => c.Hidden)));
            }
            if (Current == this)
                Current = null;
        }
    }
}
