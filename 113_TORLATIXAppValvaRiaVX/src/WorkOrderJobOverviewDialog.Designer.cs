using TORLATIX.Core.UI;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;

namespace TORLATIX.App.ValvaRia.VX
{
    partial class WorkOrderJobOverviewDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderJobOverviewDialog));
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.cmdExportToExcel = new Infragistics.Win.Misc.UltraButton();
            this.chkSync = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdMain = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grdAddOn1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.grdAddOn2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.grdAddOn3 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.grdAddOn5 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.grdAddOn4 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pnlAddOn2Inovices = new System.Windows.Forms.Panel();
            this.treInvoices = new System.Windows.Forms.TreeView();
            this.chkAddOn2Uninvoiced = new System.Windows.Forms.CheckBox();
            this.chkAddOn2InvoiceOnly = new System.Windows.Forms.CheckBox();
            this.grdMainExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.timFocusAfterCallSelectObject = new System.Windows.Forms.Timer(this.components);
            this.cmdExportToPDF = new Infragistics.Win.Misc.UltraButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonExportGAEB = new System.Windows.Forms.Button();
            this.grdMainPDFExporter = new Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter(this.components);
            this.pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn1)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn2)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn3)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn5)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn4)).BeginInit();
            this.pnlAddOn2Inovices.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(811, 8);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.panel2);
            this.pnlBottom.Controls.Add(this.cmdExportToPDF);
            this.pnlBottom.Controls.Add(this.cmdExportToExcel);
            this.pnlBottom.Controls.Add(this.chkSync);
            this.pnlBottom.Controls.Add(this.panel1);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 409);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(811, 56);
            this.pnlBottom.TabIndex = 2;
            // 
            // cmdExportToExcel
            // 
            appearance10.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_3_excel_save;
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdExportToExcel.Appearance = appearance10;
            this.cmdExportToExcel.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdExportToExcel.Location = new System.Drawing.Point(12, 0);
            this.cmdExportToExcel.Name = "cmdExportToExcel";
            this.cmdExportToExcel.Size = new System.Drawing.Size(84, 44);
            this.cmdExportToExcel.TabIndex = 14;
            this.cmdExportToExcel.Click += new System.EventHandler(this.cmdExportToExcel_Click);
            // 
            // chkSync
            // 
            this.chkSync.AutoSize = true;
            this.chkSync.Checked = true;
            this.chkSync.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSync.Location = new System.Drawing.Point(192, 28);
            this.chkSync.Name = "chkSync";
            this.chkSync.Size = new System.Drawing.Size(208, 17);
            this.chkSync.TabIndex = 4;
            this.chkSync.Text = "Objekte beim Anklicken in VX aufrufen";
            this.chkSync.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOK1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(678, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(133, 56);
            this.panel1.TabIndex = 3;
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(2, 0);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(102, 44);
            this.buttonOK1.TabIndex = 3;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.buttonOK1.Click += new System.EventHandler(this.buttonOK1_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.tabControl1);
            this.pnlContent.Controls.Add(this.pnlAddOn2Inovices);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 8);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.pnlContent.Size = new System.Drawing.Size(811, 401);
            this.pnlContent.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(10, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(562, 391);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(554, 365);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "grdMain";
            this.tabPage1.Text = "Overview";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdMain
            // 
            this.grdMain.AllowDrop = true;
            this.grdMain.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdMain.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdMain.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdMain.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.grdMain.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.grdMain.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.grdMain.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.grdMain.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdMain.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdMain.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.Text;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(3, 3);
            this.grdMain.Name = "grdMain";
            this.grdMain.Size = new System.Drawing.Size(548, 359);
            this.grdMain.TabIndex = 1;
            this.grdMain.Text = "ultraGrid1";
            this.grdMain.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.grdMain_ClickCell);
            this.grdMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdMain_DragDrop);
            this.grdMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.grdMain_DragEnter);
            this.grdMain.DragLeave += new System.EventHandler(this.grdMain_Leave);
            this.grdMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMain_KeyDown);
            this.grdMain.Leave += new System.EventHandler(this.grdMain_Leave);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grdAddOn1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(554, 365);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "grdAddOn1";
            this.tabPage2.Text = "Massenverteilung";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grdAddOn1
            // 
            this.grdAddOn1.AllowDrop = true;
            this.grdAddOn1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand2.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdAddOn1.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.grdAddOn1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAddOn1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.grdAddOn1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.grdAddOn1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn1.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn1.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.grdAddOn1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAddOn1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dashed;
            this.grdAddOn1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAddOn1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdAddOn1.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.Text;
            this.grdAddOn1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAddOn1.Location = new System.Drawing.Point(3, 3);
            this.grdAddOn1.Name = "grdAddOn1";
            this.grdAddOn1.Size = new System.Drawing.Size(548, 359);
            this.grdAddOn1.TabIndex = 1;
            this.grdAddOn1.Text = "ultraGrid1";
            this.grdAddOn1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn1_InitializeRow);
            this.grdAddOn1.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.grdAddOn1_ClickCell);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.grdAddOn2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(554, 365);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Tag = "grdAddOn2";
            this.tabPage3.Text = "Leistungsverzeichnis (LV)";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // grdAddOn2
            // 
            this.grdAddOn2.AllowDrop = true;
            this.grdAddOn2.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand3.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdAddOn2.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.grdAddOn2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn2.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAddOn2.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.grdAddOn2.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.grdAddOn2.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn2.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn2.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.grdAddOn2.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn2.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAddOn2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dashed;
            this.grdAddOn2.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAddOn2.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdAddOn2.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.Text;
            this.grdAddOn2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAddOn2.Location = new System.Drawing.Point(3, 3);
            this.grdAddOn2.Name = "grdAddOn2";
            this.grdAddOn2.Size = new System.Drawing.Size(548, 359);
            this.grdAddOn2.TabIndex = 2;
            this.grdAddOn2.Text = "ultraGrid1";
            this.grdAddOn2.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn2_InitializeRow);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.grdAddOn3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(554, 365);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Tag = "grdAddOn3";
            this.tabPage4.Text = "Groups per Object";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // grdAddOn3
            // 
            this.grdAddOn3.AllowDrop = true;
            this.grdAddOn3.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand4.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdAddOn3.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.grdAddOn3.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn3.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAddOn3.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.grdAddOn3.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.grdAddOn3.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn3.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn3.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.grdAddOn3.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.grdAddOn3.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn3.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAddOn3.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdAddOn3.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.Text;
            this.grdAddOn3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAddOn3.Location = new System.Drawing.Point(3, 3);
            this.grdAddOn3.Name = "grdAddOn3";
            this.grdAddOn3.Size = new System.Drawing.Size(548, 359);
            this.grdAddOn3.TabIndex = 2;
            this.grdAddOn3.Text = "ultraGrid1";
            this.grdAddOn3.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn3_InitializeRow);
            this.grdAddOn3.AfterRowActivate += new System.EventHandler(this.grdAddOn3_AfterRowActivate);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.grdAddOn5);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(554, 365);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Tag = "grdAddOn5";
            this.tabPage6.Text = "Processes per Object";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // grdAddOn5
            // 
            this.grdAddOn5.AllowDrop = true;
            this.grdAddOn5.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand5.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdAddOn5.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.grdAddOn5.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn5.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAddOn5.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.grdAddOn5.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.grdAddOn5.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn5.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn5.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.grdAddOn5.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.grdAddOn5.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn5.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAddOn5.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdAddOn5.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.Text;
            this.grdAddOn5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAddOn5.Location = new System.Drawing.Point(3, 3);
            this.grdAddOn5.Name = "grdAddOn5";
            this.grdAddOn5.Size = new System.Drawing.Size(548, 359);
            this.grdAddOn5.TabIndex = 2;
            this.grdAddOn5.Text = "ultraGrid1";
            this.grdAddOn5.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn5_InitializeRow);
            this.grdAddOn5.AfterRowActivate += new System.EventHandler(this.grdAddOn5_AfterRowActivate);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.grdAddOn4);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(554, 365);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Tag = "grdAddOn4";
            this.tabPage5.Text = "Variant comparison";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // grdAddOn4
            // 
            this.grdAddOn4.AllowDrop = true;
            this.grdAddOn4.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand6.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdAddOn4.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
            this.grdAddOn4.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn4.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAddOn4.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.grdAddOn4.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.grdAddOn4.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn4.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn4.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.grdAddOn4.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.grdAddOn4.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAddOn4.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAddOn4.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdAddOn4.DisplayLayout.Override.GroupBySummaryDisplayStyle = Infragistics.Win.UltraWinGrid.GroupBySummaryDisplayStyle.Text;
            this.grdAddOn4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAddOn4.Location = new System.Drawing.Point(3, 3);
            this.grdAddOn4.Name = "grdAddOn4";
            this.grdAddOn4.Size = new System.Drawing.Size(548, 359);
            this.grdAddOn4.TabIndex = 3;
            this.grdAddOn4.Text = "ultraGrid1";
            this.grdAddOn4.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn4_InitializeRow);
            this.grdAddOn4.AfterRowActivate += new System.EventHandler(this.grdAddOn4_AfterRowActivate);
            // 
            // pnlAddOn2Inovices
            // 
            this.pnlAddOn2Inovices.Controls.Add(this.treInvoices);
            this.pnlAddOn2Inovices.Controls.Add(this.chkAddOn2Uninvoiced);
            this.pnlAddOn2Inovices.Controls.Add(this.chkAddOn2InvoiceOnly);
            this.pnlAddOn2Inovices.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAddOn2Inovices.Location = new System.Drawing.Point(572, 0);
            this.pnlAddOn2Inovices.Name = "pnlAddOn2Inovices";
            this.pnlAddOn2Inovices.Padding = new System.Windows.Forms.Padding(8);
            this.pnlAddOn2Inovices.Size = new System.Drawing.Size(229, 391);
            this.pnlAddOn2Inovices.TabIndex = 7;
            // 
            // treInvoices
            // 
            this.treInvoices.CheckBoxes = true;
            this.treInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treInvoices.Location = new System.Drawing.Point(8, 25);
            this.treInvoices.Name = "treInvoices";
            this.treInvoices.Size = new System.Drawing.Size(213, 341);
            this.treInvoices.TabIndex = 6;
            this.treInvoices.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treInvoice_AfterCheck);
            // 
            // chkAddOn2Uninvoiced
            // 
            this.chkAddOn2Uninvoiced.AutoSize = true;
            this.chkAddOn2Uninvoiced.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkAddOn2Uninvoiced.Location = new System.Drawing.Point(8, 366);
            this.chkAddOn2Uninvoiced.Name = "chkAddOn2Uninvoiced";
            this.chkAddOn2Uninvoiced.Size = new System.Drawing.Size(213, 17);
            this.chkAddOn2Uninvoiced.TabIndex = 7;
            this.chkAddOn2Uninvoiced.Text = "Unverrechnet";
            this.chkAddOn2Uninvoiced.UseVisualStyleBackColor = true;
            this.chkAddOn2Uninvoiced.Visible = false;
            this.chkAddOn2Uninvoiced.CheckedChanged += new System.EventHandler(this.chkAddOn2Uninvoiced_CheckedChanged);
            // 
            // chkAddOn2InvoiceOnly
            // 
            this.chkAddOn2InvoiceOnly.AutoSize = true;
            this.chkAddOn2InvoiceOnly.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAddOn2InvoiceOnly.Location = new System.Drawing.Point(8, 8);
            this.chkAddOn2InvoiceOnly.Name = "chkAddOn2InvoiceOnly";
            this.chkAddOn2InvoiceOnly.Size = new System.Drawing.Size(213, 17);
            this.chkAddOn2InvoiceOnly.TabIndex = 5;
            this.chkAddOn2InvoiceOnly.Text = "Nur Rechnung";
            this.chkAddOn2InvoiceOnly.UseVisualStyleBackColor = true;
            this.chkAddOn2InvoiceOnly.CheckedChanged += new System.EventHandler(this.chkAddOn2InvoiceOnly_CheckedChanged);
            // 
            // timFocusAfterCallSelectObject
            // 
            this.timFocusAfterCallSelectObject.Tick += new System.EventHandler(this.timFocusAfterCallSelectObject_Tick);
            // 
            // cmdExportToPDF
            // 
            appearance11.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_1_pdf_save;
            appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance11.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdExportToPDF.Appearance = appearance11;
            this.cmdExportToPDF.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdExportToPDF.Location = new System.Drawing.Point(96, 0);
            this.cmdExportToPDF.Name = "cmdExportToPDF";
            this.cmdExportToPDF.Size = new System.Drawing.Size(84, 44);
            this.cmdExportToPDF.TabIndex = 16;
            this.cmdExportToPDF.Click += new System.EventHandler(this.cmdExportToPDF_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonExportGAEB);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(560, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(118, 56);
            this.panel2.TabIndex = 17;
            // 
            // buttonExportGAEB
            // 
            this.buttonExportGAEB.Location = new System.Drawing.Point(0, 0);
            this.buttonExportGAEB.Name = "buttonExportGAEB";
            this.buttonExportGAEB.Size = new System.Drawing.Size(100, 44);
            this.buttonExportGAEB.TabIndex = 16;
            this.buttonExportGAEB.UseVisualStyleBackColor = true;
            this.buttonExportGAEB.Visible = false;
            this.buttonExportGAEB.Click += new System.EventHandler(this.buttonExportGAEB_Click);
            // 
            // WorkOrderJobOverviewDialog
            // 
            this.AcceptButton = this.buttonOK1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK1;
            this.ClientSize = new System.Drawing.Size(811, 465);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.MinimizeBox = false;
            this.Name = "WorkOrderJobOverviewDialog";
            this.ShowIcon = false;
            this.Text = "WorkOrderJobOverviewDialog";
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FromClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn2)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn3)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn5)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAddOn4)).EndInit();
            this.pnlAddOn2Inovices.ResumeLayout(false);
            this.pnlAddOn2Inovices.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }        

        #endregion        
    }
}
