/*
 * Shows DataTables for preview, each as a read-only grid on its own tab, with the tabs along the
 * bottom. Callers call AddNewTabWithGrid once per table and can use the public translated strings
 * as tab captions. The designer hides every bottom button except Cancel, which closes the dialog
 * with DialogResult Cancel. Dispose runs only once and unhooks the Cancel handler.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Data;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public partial class ReportGeneratorPreviewDialog : DialogBase
    {
        /// <summary>
        /// Key prefix for every Translation.Txt call here.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ReportGeneratorPreviewDialog";

        /// <summary>
        /// Makes a second Dispose call return early, so the handler is not unhooked again and
        /// base.Dispose is not repeated.
        /// </summary>
        private bool _isDisposed = false;


        /// <summary>
        /// Translated tab captions, each fetched once when an instance is created.
        /// </summary>
        public string Section = Translation.Txt(CLASS_NAME, "SectionTabPageText", "Section");

        public string Lateral = Translation.Txt(CLASS_NAME, "LateralTabPageText", "Lateral");

        public string Node = Translation.Txt(CLASS_NAME, "NodeTabPageText", "Node");

        public string Surface = Translation.Txt(CLASS_NAME, "SurfaceTabPageText", "Surface");

        public string Regions = Translation.Txt(CLASS_NAME, "RegionTabPageText", "Region");

        public string Connector = Translation.Txt(CLASS_NAME, "ConnectorTabPageText", "Connector");

        public string Project = Translation.Txt(CLASS_NAME, "ProjectTabPageText", "Project Data");

        public string Job = Translation.Txt(CLASS_NAME, "JobTabPageText", "Job Information");

        public ReportGeneratorPreviewDialog()
        {
            InitializeComponent();
            // Title comes from DialogBase.
            Title = Translation.Txt(CLASS_NAME, "Title", "Preview");
        }

        public UltraGrid AddNewTabWithGrid(string name, DataTable source)
        {
            previewTabControl.TabPages.Add(new TabPage(name));

            // The new page is appended last, so Count - 1 finds it; for example, with two pages
            // already present, it sits at index 2.
            TabPage tabPage = previewTabControl.TabPages[previewTabControl.TabPages.Count - 1];

            UltraGrid grid = new UltraGrid
            {
                DataSource = source
            };

            // One scroll region each, and no add, delete, edit, grouping, filtering or summaries,
            // so the grid only displays the table; clicks select cells or columns.
            grid.DisplayLayout.MaxColScrollRegions = 1;
            grid.DisplayLayout.MaxRowScrollRegions = 1;
            grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            grid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            grid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            grid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            grid.DisplayLayout.Override.AllowRowSummaries = AllowRowSummaries.False;
            grid.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
            grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
            grid.DisplayLayout.Override.RowSizing = RowSizing.AutoFree;
            grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            // With Dock set to Fill, the grid fills the tab page, so Location and Size are only
            // starting values.
            grid.Dock = DockStyle.Fill;
            grid.Location = new System.Drawing.Point(3, 3);
            grid.Size = new System.Drawing.Size(838, 241);

            tabPage.Controls.Add(grid);

            // The grid is returned so the caller can adjust it further.
            return grid;
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;
            _isDisposed = true;

            if (disposing)
            {
                // Removes the handler that InitializeComponent attached.
                cmdCancel.Click -= CmdCancel_Click;

                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
