/*
 * Lists CleverScan scans found at a chosen folder or zip file in a grid, marks each one against
 * the project database, and attaches the checked ones through AttachScanService. Changing the path
 * text reloads the rows from CleverScanFileService and then runs the database check, which fills
 * the hidden ManholeExists and HasScan columns. The two checkboxes turn column filters on those
 * hidden columns on and off, and only rows left visible by the filters are imported. The OK
 * handler walks those scans one at a time behind a progress dialog. That dialog and its closing
 * guard share the two scan counters.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport
{
    public class CleverScanBulkImportForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport.CleverScanBulkImportForm";
        /// <summary>
        /// The logger is obtained with AttachScanService as its type argument, so entries from this
        /// form are recorded under that type.
        /// </summary>
        private readonly ILogger _logger = Logger.Get<Cleverscan.AttachScanService>(VXComponent.NOZZLE);
        private CleverScanFileService _fileService = new CleverScanFileService();
        /// <summary>
        /// The grid is bound to this list in the constructor, so clearing or adding rows here
        /// updates the grid directly.
        /// </summary>
        private BindingList<ImportScansRowViewModel> _importScansList;
        private frmProgressBox _progressDialog;
        /// <summary>
        /// Together with _scansImported, this counter drives the progress percentage and the
        /// closing guard on the progress dialog. It is reset to 0 after the import so that the
        /// dialog can close.
        /// </summary>
        private int _scansToImport;
        private int _scansImported;

        private IContainer components;
        private Label lblScansPath;
        private TextBox tbScansPath;
        private Button btnScanFolder;
        private Button btnScansZip;
        private CheckBox cbCreateNewManholes;
        private CheckBox cbHideAlreadyImportedScans;
        private Label lblAvailableScans;
        private UltraGrid gridScanFiles;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
        private CheckBox cbTakeScanCoordinates;

        public CleverScanBulkImportForm()
        {
            InitializeComponent();
            // When DesignMode is true, the form skips data binding, column captions and restoring
            // settings, and builds only the controls.
            if (DesignMode)
                return;
            InitializeTransations();
            _importScansList = new BindingList<ImportScansRowViewModel>();
            gridScanFiles.DataSource = _importScansList;
            // This runs after the data source is assigned, because it reads the band 0 columns
            // that the binding provides.
            UpdateColumns();
            RestoreSettings();
        }

        private void RestoreSettings()
        {
            tbScansPath.Text = TORLATIXCommon.Application.Configuration.GetFirstSettingString("CleverScanBulkImportForm_LastPath", "");
            cbCreateNewManholes.Checked = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("CleverScanBulkImportForm_CreateNewManholes", true);
            cbHideAlreadyImportedScans.Checked = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("CleverScanBulkImportForm_HideAlreadyImportedScans", true);
            // Assigning Checked raises CheckedChanged only when the value actually changes.
            // Calling both handlers directly applies the restored filter state in every case.
            cbCreateNewManholes_CheckedChanged(this, new EventArgs());
            cbHideAlreadyImportedScans_CheckedChanged(this, new EventArgs());
        }

        private void SaveSettings()
        {
            TORLATIXCommon.Application.Configuration.SetSetting("CleverScanBulkImportForm_LastPath", ConfigControl.Local, tbScansPath.Text);
            TORLATIXCommon.Application.Configuration.SetSetting("CleverScanBulkImportForm_CreateNewManholes", ConfigControl.Local, cbCreateNewManholes.Checked);
            TORLATIXCommon.Application.Configuration.SetSetting("CleverScanBulkImportForm_HideAlreadyImportedScans", ConfigControl.Local, cbHideAlreadyImportedScans.Checked);
            TORLATIXCommon.Application.Configuration.Save();
        }

        private void InitializeTransations()
        {
            Text = Translation.Txt(CLASS_NAME, "FormTitle", "CleverScan Bulk Import");
            lblAvailableScans.Text = Translation.Txt(CLASS_NAME, "lblAvailableScans", "Available scans");
            lblScansPath.Text = Translation.Txt(CLASS_NAME, "lblScansPath", "Scans path");
            cbCreateNewManholes.Text = Translation.Txt(CLASS_NAME, "cbCreateNewManholes", "Create new manholes in ValvaRia VX");
            cbHideAlreadyImportedScans.Text = Translation.Txt(CLASS_NAME, "cbHideAlreadyImportedScans", "Do not show manholes that are already imported");
            cbTakeScanCoordinates.Text = Translation.Txt(CLASS_NAME, "cbTakeScanCoordinates", "Always take the scan coordinates");

            ToolTip tt = new ToolTip();
            tt.SetToolTip(btnScanFolder, Translation.Txt(CLASS_NAME, "btnScanFolder", "Select folder with CleverScan scans"));
            tt.SetToolTip(btnScansZip, Translation.Txt(CLASS_NAME, "btnScansZip", "Select zip file with CleverScan scans"));
        }

        private void UpdateColumns()
        {
            gridScanFiles.UpdateGridLayout();
            gridScanFiles.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            gridScanFiles.DisplayLayout.Override.CellClickAction = CellClickAction.Default;
            gridScanFiles.DisplayLayout.Bands[0].Override.SelectedAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            ColumnsCollection c = gridScanFiles.DisplayLayout.Bands[0].Columns;
            c["ScanName"].Header.Caption = Translation.Txt(CLASS_NAME, "colScanName", "Scan name");
            c["ScanDate"].Header.Caption = Translation.Txt(CLASS_NAME, "colScanDate", "Scan date");
            c["ScanSize"].Header.Caption = Translation.Txt(CLASS_NAME, "colScanSize", "Scan size");
            c["ManholeName"].Header.Caption = Translation.Txt(CLASS_NAME, "colManholeName", "Manhole");
            c["Import"].Header.Caption = Translation.Txt(CLASS_NAME, "colImport", "Import");
        }

        private void btnScanFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = this.tbScansPath.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    this.tbScansPath.Text = fbd.SelectedPath;
                }
            }
        }

        private void btnScansZip_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // The dialog lists only files that match *.zip.
                ofd.Filter = "(zip) | *.zip";
                if (!string.IsNullOrWhiteSpace(tbScansPath.Text))
                {
                    FileInfo fi = new FileInfo(tbScansPath.Text);
                    ofd.FileName = tbScansPath.Text;
                    // The current text is always proposed as the file name. The dialog starts in
                    // that file's folder only when the file exists.
                    if (fi.Exists)
                    {
                        ofd.InitialDirectory = fi.DirectoryName;
                    }
                }

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    this.tbScansPath.Text = ofd.FileName;
                }
            }
        }

        private void tbScansPath_TextChanged(object sender, EventArgs e)
        {
            // This handler runs on every change to the text, including each keystroke and each
            // path picked with the browse buttons. Each run rebuilds the whole row list.
            var scans = _fileService.GetScans(this.tbScansPath.Text);
            // BeginUpdate and EndUpdate suspend grid painting while the list is cleared, refilled
            // and marked from the database.
            gridScanFiles.BeginUpdate();
            _importScansList.Clear();
            scans.ForEach(x => _importScansList.Add(new ImportScansRowViewModel(x)));
            CheckDBForImportedScans(this._importScansList);
            this.gridScanFiles.EndUpdate();
        }

        private void buttonOK1_Click(object sender, EventArgs e)
        {
            bool importFailed = false;
            SaveSettings();
            // Disabling the form blocks further input while scans are attached. Every path that
            // keeps the form open turns it back on.
            this.Enabled = false;

            try
            {
                AttachScanService s = new AttachScanService();
                s.DisplayDialogForAllAttachOperations = false;
                var items = GetItemsToImport();
                if (items.Count == 0)
                {
                    VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "MsgNoScanSelected", "Please select scan to import"));
                    // buttonOK1 has DialogResult.OK, so clicking it would close the form. Setting
                    // None keeps it open so the user can pick scans.
                    this.DialogResult = DialogResult.None;
                    this.Enabled = true;
                    return;
                }

                _scansToImport = items.Count;
                _scansImported = 0;
                PrepareProgressDialog();
                _progressDialog.Progesss = 0;
                _progressDialog.Show();
                foreach (CleverScanScanInfo scan in items)
                {
                    // The bar is updated before each attach, so it shows the share done so far.
                    // With 4 scans it reads 0, 25, 50 and 75.
                    UpdateProgerssBar();
                    var result = s.AttachScan(scan, cbTakeScanCoordinates.Checked);
                    if (result.Type != AttachScanResultType.Success)
                    {
                        importFailed = true;
                        // The first scan that does not return Success stops the loop, and the
                        // remaining scans are not attempted.
                        break;
                    }
                    else
                    {
                        _scansImported++;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "");
                VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "FailedToLoadScans", "Failed to load scan"));
            }

            // The FormClosing handler cancels closing while _scansImported < _scansToImport.
            // Setting this to 0 first lets Close succeed even after the loop stopped early.
            _scansToImport = 0;
            _progressDialog?.Close();
            (TORLATIX.ValvaRia.WCProject.CurrentProject.NodeForm as NodeForm)?.Model.GetNodesAsync(1, false);
            // Only an unsuccessful attach result keeps this form open. After an exception the flag
            // stays false, so the form closes with OK once the message is shown.
            if (importFailed)
            {
                this.Enabled = true;
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Rows hidden by the ManholeExists or HasScan filters are skipped even if their Import box
        /// is checked.
        /// </summary>
        private List<CleverScanScanInfo> GetItemsToImport()
        {
            List<CleverScanScanInfo> items = new List<CleverScanScanInfo>();
            gridScanFiles.Rows.ForEach(row =>
            {
                ImportScansRowViewModel model = (row.ListObject as ImportScansRowViewModel);
                if (!row.HiddenResolved && model.Import)
                {
                    items.Add(model.GetScanInfo());
                }
            });
            return items;
        }

        /// <summary>
        /// Sets ManholeExists on each row whose ManholeName matches the OBJ_Key of a NODE that is
        /// not deleted. HasScan is set from that node's non-deleted inspection whose start date
        /// equals the row's ScanDate. It is true when at least one of that inspection's NODOBS rows
        /// has bit 4096 set in OBS_Control. Rows with no matching node keep their existing values.
        /// </summary>
        private void CheckDBForImportedScans(BindingList<ImportScansRowViewModel> list)
        {
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // ToDictionary needs a distinct ManholeName for every row and throws on a repeated
                // name.
                var msList = list.ToDictionary(x => x.ManholeName, x => x);
                List<string> scanKeys = msList.Keys.ToList();
                var nodesInDbQuery = context.NODE.Where(node => node.OBJ_Deleted == null && (scanKeys).Contains(node.OBJ_Key));
                var zz = nodesInDbQuery.Select(node => new { NodeId = node.OBJ_PK, NodeKey = node.OBJ_Key }).ToList();
                List<Guid> nodeIds = zz.Select(x => x.NodeId).ToList();
                // Groups every non-deleted inspection of the matched nodes by node id, so each
                // node's inspections can be searched by date below.
                var qq = context.NODINSP.Select(ins => new { ins = ins, HasScan = context.NODOBS.Any(x => x.OBS_Inspection_FK == ins.INS_PK && (x.OBS_Control & 4096) == 4096) })
               .Where(x => nodeIds.Contains(x.ins.INS_Node_FK) && x.ins.INS_Deleted == null)
               .Select(x => new { NodeId = x.ins.INS_Node_FK, InspDate = x.ins.INS_StartDate, HasScan = x.HasScan })
               .GroupBy(x => x.NodeId)
               .ToDictionary(x => x.Key, x => x.ToList());
                foreach (var node in zz)
                {
                    msList[node.NodeKey].ManholeExists = true;
                    if (qq.TryGetValue(node.NodeId, out var scans))
                    {
                        var scan = msList[node.NodeKey];
                        // An exact date match is required. Inspections on other dates leave
                        // HasScan false for this node.
                        var inf = scans.FirstOrDefault(x => x.InspDate == scan.ScanDate);
                        msList[node.NodeKey].HasScan = inf?.HasScan == true;
                    }
                }
            }); ;
        }

        /// <summary>
        /// Builds the dialog without a cancel button and places it manually at the center of the
        /// main form. For example, a main form with Left 100 and Width 1000 has its center at x
        /// 600, so the 500-wide dialog gets Left 350.
        /// </summary>
        private void PrepareProgressDialog()
        {
            _progressDialog = new frmProgressBox()
            {
                Owner = Super.TheMainForm,
                ShowTime = false,
                ShowCancelButton = false,
                ShowInTaskbar = true,
                Width = 500,
                Height = 300,
                MaximizeBox = false,
                Message = Translation.Txt(CLASS_NAME, "ProgressDlgParsing", "Bulk import"),
                Caption = Translation.Txt(CLASS_NAME, "ProgressDlgCaption", "Importing scans"),
                Progesss = 0,
                StartPosition = FormStartPosition.Manual,
            };
            _progressDialog.FormClosing += (s, e) =>
            {
                // This blocks the user from closing the dialog until every counted scan is
                // imported.
                e.Cancel = _scansImported < _scansToImport;
            };
            var mainFormCenterX = Super.TheMainForm.Left + Super.TheMainForm.Width / 2;
            var mainFormCenterY = Super.TheMainForm.Top + Super.TheMainForm.Height / 2;
            _progressDialog.Left = mainFormCenterX - _progressDialog.Width / 2;
            _progressDialog.Top = mainFormCenterY - _progressDialog.Height / 2;
        }

        private void UpdateProgerssBar()
        {
            // The double cast avoids integer division. With 3 of 8 done, the value is (int)(0.375
            // * 100) = 37.
            _progressDialog.Progesss = (int)(((double)_scansImported / _scansToImport) * 100);
        }

        private void cbCreateNewManholes_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the ManholeExists filter is removed, so scans without a matching
            // manhole are listed too. When unchecked, only rows whose manhole exists stay visible.
            if (cbCreateNewManholes.Checked)
            {
                gridScanFiles.DisplayLayout.Bands[0].ColumnFilters["ManholeExists"].FilterConditions.Clear();
            }
            else
            {
                gridScanFiles.DisplayLayout.Bands[0].ColumnFilters["ManholeExists"].FilterConditions.Add(FilterComparisionOperator.Equals, true);
            }
        }

        private void cbHideAlreadyImportedScans_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, only rows with HasScan false are shown. Each check adds another
            // condition, and unchecking clears them all.
            if (cbHideAlreadyImportedScans.Checked)
            {
                gridScanFiles.DisplayLayout.Bands[0].ColumnFilters["HasScan"].FilterConditions.Add(FilterComparisionOperator.Equals, false);
            }
            else
            {
                gridScanFiles.DisplayLayout.Bands[0].ColumnFilters["HasScan"].FilterConditions.Clear();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Defines band 0 with the visible ScanName, ScanDate, ScanSize and Import columns and the
        /// hidden ManholeName, ManholeExists and HasScan columns. ScanName is sorted in descending
        /// order. The Import header checkbox is synchronized with the rows. The two hidden flag
        /// columns exist only so that the checkbox filters can act on them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CleverScanBulkImportForm));
            UltraGridBand band0 = new UltraGridBand("Band 0", -1);
            UltraGridColumn colScanName = new UltraGridColumn("ScanName", -1, null, 0, SortIndicator.Descending, false);
            UltraGridColumn colScanDate = new UltraGridColumn("ScanDate");
            UltraGridColumn colScanSize = new UltraGridColumn("ScanSize");
            UltraGridColumn colManholeName = new UltraGridColumn("ManholeName");
            UltraGridColumn colImport = new UltraGridColumn("Import");
            UltraGridColumn colManholeExists = new UltraGridColumn("ManholeExists");
            UltraGridColumn colHasScan = new UltraGridColumn("HasScan");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColScanName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ScanName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColScanDate = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ScanDate");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColScanSize = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ScanSize");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColManholeName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ManholeName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColImport = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Import");
            lblScansPath = new Label();
            tbScansPath = new TextBox();
            btnScanFolder = new Button();
            btnScansZip = new Button();
            cbCreateNewManholes = new CheckBox();
            cbHideAlreadyImportedScans = new CheckBox();
            lblAvailableScans = new Label();
            gridScanFiles = new UltraGrid();
            ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(components);
            buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            cbTakeScanCoordinates = new CheckBox();
            ((ISupportInitialize)gridScanFiles).BeginInit();
            ((ISupportInitialize)ultraDataSource1).BeginInit();
            SuspendLayout();
            // 
            // lblScansPath
            // 
            lblScansPath.AutoSize = true;
            lblScansPath.Location = new Point(13, 10);
            lblScansPath.Name = "lblScansPath";
            lblScansPath.Size = new Size(62, 13);
            lblScansPath.TabIndex = 0;
            lblScansPath.Text = "Scans Path";
            // 
            // tbScansPath
            // 
            tbScansPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbScansPath.Location = new Point(133, 5);
            tbScansPath.Name = "tbScansPath";
            tbScansPath.Size = new Size(467, 20);
            tbScansPath.TabIndex = 1;
            tbScansPath.TextChanged += new EventHandler(tbScansPath_TextChanged);
            // 
            // btnScanFolder
            // 
            btnScanFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnScanFolder.Image = (Image)resources.GetObject("btnScanFolder.Image");
            btnScanFolder.Location = new Point(606, 2);
            btnScanFolder.Name = "btnScanFolder";
            btnScanFolder.Size = new Size(37, 28);
            btnScanFolder.TabIndex = 2;
            btnScanFolder.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnScanFolder.UseVisualStyleBackColor = true;
            btnScanFolder.Click += new EventHandler(btnScanFolder_Click);
            // 
            // btnScansZip
            // 
            btnScansZip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnScansZip.Image = (Image)resources.GetObject("btnScansZip.Image");
            btnScansZip.Location = new Point(649, 2);
            btnScansZip.Name = "btnScansZip";
            btnScansZip.Size = new Size(37, 28);
            btnScansZip.TabIndex = 3;
            btnScansZip.UseVisualStyleBackColor = true;
            btnScansZip.Click += new EventHandler(btnScansZip_Click);
            // 
            // cbCreateNewManholes
            // 
            cbCreateNewManholes.AutoSize = true;
            cbCreateNewManholes.Location = new Point(133, 31);
            cbCreateNewManholes.Name = "cbCreateNewManholes";
            cbCreateNewManholes.Size = new Size(198, 17);
            cbCreateNewManholes.TabIndex = 4;
            cbCreateNewManholes.Text = "Create new Manholes in ValvaRia VX";
            cbCreateNewManholes.UseVisualStyleBackColor = true;
            cbCreateNewManholes.CheckedChanged += new EventHandler(cbCreateNewManholes_CheckedChanged);
            // 
            // cbHideAlreadyImportedScans
            // 
            cbHideAlreadyImportedScans.AutoSize = true;
            cbHideAlreadyImportedScans.Location = new Point(133, 54);
            cbHideAlreadyImportedScans.Name = "cbHideAlreadyImportedScans";
            cbHideAlreadyImportedScans.Size = new Size(323, 17);
            cbHideAlreadyImportedScans.TabIndex = 5;
            cbHideAlreadyImportedScans.Text = "Do not show Manholes that are already imported in ValvaRia VX";
            cbHideAlreadyImportedScans.UseVisualStyleBackColor = true;
            cbHideAlreadyImportedScans.CheckedChanged += new EventHandler(cbHideAlreadyImportedScans_CheckedChanged);
            // 
            // lblAvailableScans
            // 
            lblAvailableScans.AutoSize = true;
            lblAvailableScans.Location = new Point(13, 80);
            lblAvailableScans.Name = "lblAvailableScans";
            lblAvailableScans.Size = new Size(81, 13);
            lblAvailableScans.TabIndex = 6;
            lblAvailableScans.Text = "Available scans";
            // 
            // gridScanFiles
            // 
            gridScanFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridScanFiles.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            colScanName.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            colScanName.Header.VisiblePosition = 0;
            colScanName.Width = 119;
            colScanDate.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            colScanDate.Header.VisiblePosition = 1;
            colScanDate.Width = 129;
            colScanSize.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            colScanSize.Header.VisiblePosition = 2;
            colScanSize.SortIndicator = SortIndicator.Disabled;
            colScanSize.Width = 136;
            colManholeName.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            colManholeName.Header.VisiblePosition = 3;
            colManholeName.Hidden = true;
            colManholeName.Width = 108;
            colImport.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            colImport.Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.RowsCollection;
            colImport.Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Always;
            colImport.Header.VisiblePosition = 4;
            colImport.SortIndicator = SortIndicator.Disabled;
            colImport.Style = ColumnStyle.CheckBox;
            colImport.Width = 131;
            colManholeExists.Header.VisiblePosition = 5;
            colManholeExists.Hidden = true;
            colManholeExists.Width = 70;
            colHasScan.Header.VisiblePosition = 6;
            colHasScan.Hidden = true;
            colHasScan.Width = 56;
            band0.Columns.AddRange(new object[] { colScanName, colScanDate, colScanSize, colManholeName, colImport, colManholeExists, colHasScan });
            gridScanFiles.DisplayLayout.BandsSerializer.Add(band0);
            gridScanFiles.DisplayLayout.MaxRowScrollRegions = 1;
            gridScanFiles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            gridScanFiles.Location = new Point(133, 103);
            gridScanFiles.Name = "gridScanFiles";
            gridScanFiles.Size = new Size(553, 252);
            gridScanFiles.TabIndex = 7;
            // 
            // ultraDataSource1
            // 
            dataColScanName.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            dataColScanDate.DataType = typeof(DateTime);
            dataColScanDate.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataSource1.Band.Columns.AddRange(new object[] { dataColScanName, dataColScanDate, dataColScanSize, dataColManholeName, dataColImport });
            // 
            // buttonOK1
            // 
            buttonOK1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK1.DialogResult = DialogResult.OK;
            buttonOK1.Image = (Image)resources.GetObject("buttonOK1.Image");
            buttonOK1.Location = new Point(468, 361);
            buttonOK1.Name = "buttonOK1";
            buttonOK1.Size = new Size(106, 46);
            buttonOK1.TabIndex = 8;
            buttonOK1.Text = "OK";
            buttonOK1.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonOK1.UseVisualStyleBackColor = true;
            buttonOK1.Click += new EventHandler(buttonOK1_Click);
            // 
            // buttonCancel1
            // 
            buttonCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel1.DialogResult = DialogResult.Cancel;
            buttonCancel1.Image = (Image)resources.GetObject("buttonCancel1.Image");
            buttonCancel1.Location = new Point(580, 361);
            buttonCancel1.Name = "buttonCancel1";
            buttonCancel1.Size = new Size(106, 46);
            buttonCancel1.TabIndex = 9;
            buttonCancel1.Text = "Cancel";
            buttonCancel1.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // cbTakeScanCoordinates
            // 
            cbTakeScanCoordinates.AutoSize = true;
            cbTakeScanCoordinates.Location = new Point(133, 79);
            cbTakeScanCoordinates.Name = "cbOverwritteNodePosition";
            cbTakeScanCoordinates.Size = new Size(185, 17);
            cbTakeScanCoordinates.TabIndex = 10;
            cbTakeScanCoordinates.Text = "Always take the scan coordinates";
            cbTakeScanCoordinates.UseVisualStyleBackColor = true;
            // 
            // CleverScanBulkImportForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(698, 419);
            Controls.Add(cbTakeScanCoordinates);
            Controls.Add(buttonCancel1);
            Controls.Add(buttonOK1);
            Controls.Add(gridScanFiles);
            Controls.Add(lblAvailableScans);
            Controls.Add(cbHideAlreadyImportedScans);
            Controls.Add(cbCreateNewManholes);
            Controls.Add(btnScansZip);
            Controls.Add(btnScanFolder);
            Controls.Add(tbScansPath);
            Controls.Add(lblScansPath);
            MinimumSize = new Size(600, 300);
            Name = "CleverScanBulkImportForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "CleverScanBulkImportForm";
            ((ISupportInitialize)gridScanFiles).EndInit();
            ((ISupportInitialize)ultraDataSource1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
