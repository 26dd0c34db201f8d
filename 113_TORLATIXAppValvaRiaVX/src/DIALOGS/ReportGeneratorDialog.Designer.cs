using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    partial class ReportGeneratorDialog
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGeneratorDialog));
            this.sectionTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvSection = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inspectionTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvInspection = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.observationTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvObservation = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statisticsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvStatistics = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvNode = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeInspectionTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvNodeInspection = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeObservationTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvNodeObservation = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeStatisticsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvNodeStatistics = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn46 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn47 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn48 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodePartTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvNodeParts = new System.Windows.Forms.DataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeEntryTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgvNodeEntries = new System.Windows.Forms.DataGridView();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sectionsTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.sectionsPanel = new System.Windows.Forms.Panel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.manholesTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.manholesPanel = new System.Windows.Forms.Panel();
            this.ultraTabControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.DataGridViewTextBoxColumn63 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn64 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn67 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn68 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn53 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn54 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn57 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn58 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupPrintingFields = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.fieldControl1 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.fieldControl2 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.fieldControl3 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.fieldControl4 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.fieldControl5 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.fieldControl6 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.fieldControl7 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.fieldControl8 = new TORLATIX.App.ValvaRia.VX.UI.FieldControl();
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.btnAddField = new TORLATIX.Core.UI.ButtonBase();
            this.btnRemoveField = new TORLATIX.Core.UI.ButtonBase();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.cmdOpen = new Infragistics.Win.Misc.UltraButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveReportTemplateDialog = new System.Windows.Forms.SaveFileDialog();
            this.cmdExportToPdf = new Infragistics.Win.Misc.UltraButton();
            this.cmdExportToExcel = new Infragistics.Win.Misc.UltraButton();
            this.pdfUltraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mainObjectsTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.rbManholes = new System.Windows.Forms.RadioButton();
            this.rbSections = new System.Windows.Forms.RadioButton();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClearAllFields = new TORLATIX.Core.UI.ButtonBase();
            this.cmdSave = new TORLATIX.Core.UI.ButtonBase();
            this.groupSortCriteria = new System.Windows.Forms.GroupBox();
            this.flowPanelSortingFields = new System.Windows.Forms.FlowLayoutPanel();
            this.groupSortingSettings = new System.Windows.Forms.GroupBox();
            this.lblSortOrder = new System.Windows.Forms.Label();
            this.rbDescendingOrder = new System.Windows.Forms.RadioButton();
            this.rbAscendingOrder = new System.Windows.Forms.RadioButton();
            this.comboUserFilters = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chbActiveFilter = new System.Windows.Forms.CheckBox();
            this.cmdSettings = new TORLATIX.Core.UI.ButtonBase();
            this.cmdPreview = new Infragistics.Win.Misc.UltraButton();
            this.groupQuickFilter = new System.Windows.Forms.GroupBox();
            this.chbQuickFilterCombined = new System.Windows.Forms.CheckBox();
            this.chbQuickFilterAbandoned = new System.Windows.Forms.CheckBox();
            this.chbQuickFilterCompleted = new System.Windows.Forms.CheckBox();
            this.chbQuickFilterLastInsp = new System.Windows.Forms.CheckBox();
            this.pRemovePanel = new System.Windows.Forms.Panel();
            this.sectionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSection)).BeginInit();
            this.inspectionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInspection)).BeginInit();
            this.observationTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObservation)).BeginInit();
            this.statisticsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatistics)).BeginInit();
            this.nodeTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNode)).BeginInit();
            this.nodeInspectionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeInspection)).BeginInit();
            this.nodeObservationTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeObservation)).BeginInit();
            this.nodeStatisticsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeStatistics)).BeginInit();
            this.nodePartTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeParts)).BeginInit();
            this.nodeEntryTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeEntries)).BeginInit();
            this.sectionsTabPageControl.SuspendLayout();
            this.sectionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.manholesTabPageControl.SuspendLayout();
            this.manholesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl3)).BeginInit();
            this.ultraTabControl3.SuspendLayout();
            this.groupPrintingFields.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdfUltraGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainObjectsTabControl)).BeginInit();
            this.mainObjectsTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupSortCriteria.SuspendLayout();
            this.groupSortingSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboUserFilters)).BeginInit();
            this.groupQuickFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // sectionTabPage
            // 
            this.sectionTabPage.Controls.Add(this.dgvSection);
            this.sectionTabPage.Location = new System.Drawing.Point(1, 23);
            this.sectionTabPage.Name = "sectionTabPage";
            this.sectionTabPage.Size = new System.Drawing.Size(1027, 240);
            // 
            // dgvSection
            // 
            this.dgvSection.AllowDrop = true;
            this.dgvSection.AllowUserToAddRows = false;
            this.dgvSection.AllowUserToDeleteRows = false;
            this.dgvSection.AllowUserToResizeColumns = false;
            this.dgvSection.AllowUserToResizeRows = false;
            this.dgvSection.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSection.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSection.ColumnHeadersVisible = false;
            this.dgvSection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.dgvSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSection.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvSection.Location = new System.Drawing.Point(0, 0);
            this.dgvSection.MultiSelect = false;
            this.dgvSection.Name = "dgvSection";
            this.dgvSection.ReadOnly = true;
            this.dgvSection.RowHeadersVisible = false;
            this.dgvSection.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvSection.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvSection.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvSection.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvSection.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(147)))), ((int)(((byte)(193)))));
            this.dgvSection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSection.ShowEditingIcon = false;
            this.dgvSection.ShowRowErrors = false;
            this.dgvSection.Size = new System.Drawing.Size(1027, 240);
            this.dgvSection.TabIndex = 2;
            this.dgvSection.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Column6";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // inspectionTabPage
            // 
            this.inspectionTabPage.Controls.Add(this.dgvInspection);
            this.inspectionTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.inspectionTabPage.Name = "inspectionTabPage";
            this.inspectionTabPage.Size = new System.Drawing.Size(1027, 240);
            // 
            // dgvInspection
            // 
            this.dgvInspection.AllowDrop = true;
            this.dgvInspection.AllowUserToAddRows = false;
            this.dgvInspection.AllowUserToDeleteRows = false;
            this.dgvInspection.AllowUserToResizeColumns = false;
            this.dgvInspection.AllowUserToResizeRows = false;
            this.dgvInspection.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvInspection.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvInspection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInspection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInspection.ColumnHeadersVisible = false;
            this.dgvInspection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.dgvInspection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInspection.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvInspection.Location = new System.Drawing.Point(0, 0);
            this.dgvInspection.MultiSelect = false;
            this.dgvInspection.Name = "dgvInspection";
            this.dgvInspection.ReadOnly = true;
            this.dgvInspection.RowHeadersVisible = false;
            this.dgvInspection.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvInspection.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvInspection.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvInspection.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvInspection.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvInspection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvInspection.ShowEditingIcon = false;
            this.dgvInspection.ShowRowErrors = false;
            this.dgvInspection.Size = new System.Drawing.Size(1027, 240);
            this.dgvInspection.TabIndex = 3;
            this.dgvInspection.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // observationTabPage
            // 
            this.observationTabPage.Controls.Add(this.dgvObservation);
            this.observationTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.observationTabPage.Name = "observationTabPage";
            this.observationTabPage.Size = new System.Drawing.Size(1027, 240);
            // 
            // dgvObservation
            // 
            this.dgvObservation.AllowDrop = true;
            this.dgvObservation.AllowUserToAddRows = false;
            this.dgvObservation.AllowUserToDeleteRows = false;
            this.dgvObservation.AllowUserToResizeColumns = false;
            this.dgvObservation.AllowUserToResizeRows = false;
            this.dgvObservation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvObservation.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvObservation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvObservation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvObservation.ColumnHeadersVisible = false;
            this.dgvObservation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12});
            this.dgvObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvObservation.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvObservation.Location = new System.Drawing.Point(0, 0);
            this.dgvObservation.MultiSelect = false;
            this.dgvObservation.Name = "dgvObservation";
            this.dgvObservation.ReadOnly = true;
            this.dgvObservation.RowHeadersVisible = false;
            this.dgvObservation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvObservation.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvObservation.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvObservation.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvObservation.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(27)))), ((int)(((byte)(20)))));
            this.dgvObservation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvObservation.ShowEditingIcon = false;
            this.dgvObservation.ShowRowErrors = false;
            this.dgvObservation.Size = new System.Drawing.Size(1027, 240);
            this.dgvObservation.TabIndex = 4;
            this.dgvObservation.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // statisticsTabPage
            // 
            this.statisticsTabPage.Controls.Add(this.dgvStatistics);
            this.statisticsTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.statisticsTabPage.Name = "statisticsTabPage";
            this.statisticsTabPage.Size = new System.Drawing.Size(1027, 240);
            // 
            // dgvStatistics
            // 
            this.dgvStatistics.AllowDrop = true;
            this.dgvStatistics.AllowUserToAddRows = false;
            this.dgvStatistics.AllowUserToDeleteRows = false;
            this.dgvStatistics.AllowUserToResizeColumns = false;
            this.dgvStatistics.AllowUserToResizeRows = false;
            this.dgvStatistics.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvStatistics.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvStatistics.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvStatistics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStatistics.ColumnHeadersVisible = false;
            this.dgvStatistics.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn37,
            this.dataGridViewTextBoxColumn38,
            this.dataGridViewTextBoxColumn39,
            this.dataGridViewTextBoxColumn40,
            this.dataGridViewTextBoxColumn41,
            this.dataGridViewTextBoxColumn42});
            this.dgvStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStatistics.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvStatistics.Location = new System.Drawing.Point(0, 0);
            this.dgvStatistics.MultiSelect = false;
            this.dgvStatistics.Name = "dgvStatistics";
            this.dgvStatistics.ReadOnly = true;
            this.dgvStatistics.RowHeadersVisible = false;
            this.dgvStatistics.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvStatistics.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvStatistics.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvStatistics.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvStatistics.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
            this.dgvStatistics.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvStatistics.ShowEditingIcon = false;
            this.dgvStatistics.ShowRowErrors = false;
            this.dgvStatistics.Size = new System.Drawing.Size(1027, 240);
            this.dgvStatistics.TabIndex = 5;
            this.dgvStatistics.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // dataGridViewTextBoxColumn37
            // 
            this.dataGridViewTextBoxColumn37.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn37.Name = "dataGridViewTextBoxColumn37";
            this.dataGridViewTextBoxColumn37.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn38
            // 
            this.dataGridViewTextBoxColumn38.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn38.Name = "dataGridViewTextBoxColumn38";
            this.dataGridViewTextBoxColumn38.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn39
            // 
            this.dataGridViewTextBoxColumn39.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn39.Name = "dataGridViewTextBoxColumn39";
            this.dataGridViewTextBoxColumn39.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn40
            // 
            this.dataGridViewTextBoxColumn40.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn41
            // 
            this.dataGridViewTextBoxColumn41.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            this.dataGridViewTextBoxColumn41.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn42
            // 
            this.dataGridViewTextBoxColumn42.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn42.Name = "dataGridViewTextBoxColumn42";
            this.dataGridViewTextBoxColumn42.ReadOnly = true;
            // 
            // nodeTabPage
            // 
            this.nodeTabPage.Controls.Add(this.dgvNode);
            this.nodeTabPage.Location = new System.Drawing.Point(1, 23);
            this.nodeTabPage.Name = "nodeTabPage";
            this.nodeTabPage.Size = new System.Drawing.Size(1027, 243);
            // 
            // dgvNode
            // 
            this.dgvNode.AllowDrop = true;
            this.dgvNode.AllowUserToAddRows = false;
            this.dgvNode.AllowUserToDeleteRows = false;
            this.dgvNode.AllowUserToResizeColumns = false;
            this.dgvNode.AllowUserToResizeRows = false;
            this.dgvNode.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNode.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNode.ColumnHeadersVisible = false;
            this.dgvNode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn24});
            this.dgvNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNode.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNode.Location = new System.Drawing.Point(0, 0);
            this.dgvNode.MultiSelect = false;
            this.dgvNode.Name = "dgvNode";
            this.dgvNode.ReadOnly = true;
            this.dgvNode.RowHeadersVisible = false;
            this.dgvNode.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvNode.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvNode.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvNode.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvNode.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(147)))), ((int)(((byte)(193)))));
            this.dgvNode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNode.ShowEditingIcon = false;
            this.dgvNode.ShowRowErrors = false;
            this.dgvNode.Size = new System.Drawing.Size(1027, 243);
            this.dgvNode.TabIndex = 2;
            this.dgvNode.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            // 
            // nodeInspectionTabPage
            // 
            this.nodeInspectionTabPage.Controls.Add(this.dgvNodeInspection);
            this.nodeInspectionTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.nodeInspectionTabPage.Name = "nodeInspectionTabPage";
            this.nodeInspectionTabPage.Size = new System.Drawing.Size(1027, 243);
            // 
            // dgvNodeInspection
            // 
            this.dgvNodeInspection.AllowDrop = true;
            this.dgvNodeInspection.AllowUserToAddRows = false;
            this.dgvNodeInspection.AllowUserToDeleteRows = false;
            this.dgvNodeInspection.AllowUserToResizeColumns = false;
            this.dgvNodeInspection.AllowUserToResizeRows = false;
            this.dgvNodeInspection.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNodeInspection.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNodeInspection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNodeInspection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodeInspection.ColumnHeadersVisible = false;
            this.dgvNodeInspection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewTextBoxColumn30});
            this.dgvNodeInspection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNodeInspection.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNodeInspection.Location = new System.Drawing.Point(0, 0);
            this.dgvNodeInspection.MultiSelect = false;
            this.dgvNodeInspection.Name = "dgvNodeInspection";
            this.dgvNodeInspection.ReadOnly = true;
            this.dgvNodeInspection.RowHeadersVisible = false;
            this.dgvNodeInspection.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvNodeInspection.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvNodeInspection.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvNodeInspection.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvNodeInspection.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvNodeInspection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNodeInspection.ShowEditingIcon = false;
            this.dgvNodeInspection.ShowRowErrors = false;
            this.dgvNodeInspection.Size = new System.Drawing.Size(1027, 243);
            this.dgvNodeInspection.TabIndex = 3;
            this.dgvNodeInspection.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn29
            // 
            this.dataGridViewTextBoxColumn29.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            this.dataGridViewTextBoxColumn29.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            this.dataGridViewTextBoxColumn30.ReadOnly = true;
            // 
            // nodeObservationTabPage
            // 
            this.nodeObservationTabPage.Controls.Add(this.dgvNodeObservation);
            this.nodeObservationTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.nodeObservationTabPage.Name = "nodeObservationTabPage";
            this.nodeObservationTabPage.Size = new System.Drawing.Size(1027, 243);
            // 
            // dgvNodeObservation
            // 
            this.dgvNodeObservation.AllowDrop = true;
            this.dgvNodeObservation.AllowUserToAddRows = false;
            this.dgvNodeObservation.AllowUserToDeleteRows = false;
            this.dgvNodeObservation.AllowUserToResizeColumns = false;
            this.dgvNodeObservation.AllowUserToResizeRows = false;
            this.dgvNodeObservation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNodeObservation.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNodeObservation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNodeObservation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodeObservation.ColumnHeadersVisible = false;
            this.dgvNodeObservation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn31,
            this.dataGridViewTextBoxColumn32,
            this.dataGridViewTextBoxColumn33,
            this.dataGridViewTextBoxColumn34,
            this.dataGridViewTextBoxColumn35,
            this.dataGridViewTextBoxColumn36});
            this.dgvNodeObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNodeObservation.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNodeObservation.Location = new System.Drawing.Point(0, 0);
            this.dgvNodeObservation.MultiSelect = false;
            this.dgvNodeObservation.Name = "dgvNodeObservation";
            this.dgvNodeObservation.ReadOnly = true;
            this.dgvNodeObservation.RowHeadersVisible = false;
            this.dgvNodeObservation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvNodeObservation.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvNodeObservation.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvNodeObservation.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvNodeObservation.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(27)))), ((int)(((byte)(20)))));
            this.dgvNodeObservation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNodeObservation.ShowEditingIcon = false;
            this.dgvNodeObservation.ShowRowErrors = false;
            this.dgvNodeObservation.Size = new System.Drawing.Size(1027, 243);
            this.dgvNodeObservation.TabIndex = 4;
            this.dgvNodeObservation.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // dataGridViewTextBoxColumn31
            // 
            this.dataGridViewTextBoxColumn31.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn32
            // 
            this.dataGridViewTextBoxColumn32.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            this.dataGridViewTextBoxColumn32.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            this.dataGridViewTextBoxColumn33.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn34
            // 
            this.dataGridViewTextBoxColumn34.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            this.dataGridViewTextBoxColumn34.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn35
            // 
            this.dataGridViewTextBoxColumn35.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            this.dataGridViewTextBoxColumn35.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn36
            // 
            this.dataGridViewTextBoxColumn36.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            this.dataGridViewTextBoxColumn36.ReadOnly = true;
            // 
            // nodeStatisticsTabPage
            // 
            this.nodeStatisticsTabPage.Controls.Add(this.dgvNodeStatistics);
            this.nodeStatisticsTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.nodeStatisticsTabPage.Name = "nodeStatisticsTabPage";
            this.nodeStatisticsTabPage.Size = new System.Drawing.Size(1027, 243);
            // 
            // dgvNodeStatistics
            // 
            this.dgvNodeStatistics.AllowDrop = true;
            this.dgvNodeStatistics.AllowUserToAddRows = false;
            this.dgvNodeStatistics.AllowUserToDeleteRows = false;
            this.dgvNodeStatistics.AllowUserToResizeColumns = false;
            this.dgvNodeStatistics.AllowUserToResizeRows = false;
            this.dgvNodeStatistics.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNodeStatistics.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNodeStatistics.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNodeStatistics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodeStatistics.ColumnHeadersVisible = false;
            this.dgvNodeStatistics.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn43,
            this.dataGridViewTextBoxColumn44,
            this.dataGridViewTextBoxColumn45,
            this.dataGridViewTextBoxColumn46,
            this.dataGridViewTextBoxColumn47,
            this.dataGridViewTextBoxColumn48});
            this.dgvNodeStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNodeStatistics.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNodeStatistics.Location = new System.Drawing.Point(0, 0);
            this.dgvNodeStatistics.MultiSelect = false;
            this.dgvNodeStatistics.Name = "dgvNodeStatistics";
            this.dgvNodeStatistics.ReadOnly = true;
            this.dgvNodeStatistics.RowHeadersVisible = false;
            this.dgvNodeStatistics.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvNodeStatistics.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvNodeStatistics.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvNodeStatistics.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvNodeStatistics.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
            this.dgvNodeStatistics.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNodeStatistics.ShowEditingIcon = false;
            this.dgvNodeStatistics.ShowRowErrors = false;
            this.dgvNodeStatistics.Size = new System.Drawing.Size(1027, 243);
            this.dgvNodeStatistics.TabIndex = 6;
            this.dgvNodeStatistics.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // dataGridViewTextBoxColumn43
            // 
            this.dataGridViewTextBoxColumn43.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn43.Name = "dataGridViewTextBoxColumn43";
            this.dataGridViewTextBoxColumn43.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn44
            // 
            this.dataGridViewTextBoxColumn44.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn44.Name = "dataGridViewTextBoxColumn44";
            this.dataGridViewTextBoxColumn44.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn45
            // 
            this.dataGridViewTextBoxColumn45.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn45.Name = "dataGridViewTextBoxColumn45";
            this.dataGridViewTextBoxColumn45.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn46
            // 
            this.dataGridViewTextBoxColumn46.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn46.Name = "dataGridViewTextBoxColumn46";
            this.dataGridViewTextBoxColumn46.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn47
            // 
            this.dataGridViewTextBoxColumn47.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn47.Name = "dataGridViewTextBoxColumn47";
            this.dataGridViewTextBoxColumn47.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn48
            // 
            this.dataGridViewTextBoxColumn48.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn48.Name = "dataGridViewTextBoxColumn48";
            this.dataGridViewTextBoxColumn48.ReadOnly = true;
            // 
            // nodePartTabPage
            // 
            this.nodePartTabPage.Controls.Add(this.dgvNodeParts);
            this.nodePartTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.nodePartTabPage.Name = "nodePartTabPage";
            this.nodePartTabPage.Size = new System.Drawing.Size(1027, 243);
            // 
            // dgvNodeParts
            // 
            this.dgvNodeParts.AllowDrop = true;
            this.dgvNodeParts.AllowUserToAddRows = false;
            this.dgvNodeParts.AllowUserToDeleteRows = false;
            this.dgvNodeParts.AllowUserToResizeColumns = false;
            this.dgvNodeParts.AllowUserToResizeRows = false;
            this.dgvNodeParts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNodeParts.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNodeParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNodeParts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodeParts.ColumnHeadersVisible = false;
            this.dgvNodeParts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12});
            this.dgvNodeParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNodeParts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNodeParts.Location = new System.Drawing.Point(0, 0);
            this.dgvNodeParts.MultiSelect = false;
            this.dgvNodeParts.Name = "dgvNodeParts";
            this.dgvNodeParts.ReadOnly = true;
            this.dgvNodeParts.RowHeadersVisible = false;
            this.dgvNodeParts.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvNodeParts.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvNodeParts.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvNodeParts.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvNodeParts.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
            this.dgvNodeParts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNodeParts.ShowEditingIcon = false;
            this.dgvNodeParts.ShowRowErrors = false;
            this.dgvNodeParts.Size = new System.Drawing.Size(1027, 243);
            this.dgvNodeParts.TabIndex = 6;
            this.dgvNodeParts.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Column7";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Column8";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Column9";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Column10";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Column11";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "Column12";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // nodeEntryTabPage
            // 
            this.nodeEntryTabPage.Controls.Add(this.dgvNodeEntries);
            this.nodeEntryTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.nodeEntryTabPage.Name = "nodeEntryTabPage";
            this.nodeEntryTabPage.Size = new System.Drawing.Size(1027, 243);
            // 
            // dgvNodeEntries
            // 
            this.dgvNodeEntries.AllowDrop = true;
            this.dgvNodeEntries.AllowUserToAddRows = false;
            this.dgvNodeEntries.AllowUserToDeleteRows = false;
            this.dgvNodeEntries.AllowUserToResizeColumns = false;
            this.dgvNodeEntries.AllowUserToResizeRows = false;
            this.dgvNodeEntries.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNodeEntries.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNodeEntries.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNodeEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodeEntries.ColumnHeadersVisible = false;
            this.dgvNodeEntries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column18});
            this.dgvNodeEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNodeEntries.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNodeEntries.Location = new System.Drawing.Point(0, 0);
            this.dgvNodeEntries.MultiSelect = false;
            this.dgvNodeEntries.Name = "dgvNodeEntries";
            this.dgvNodeEntries.ReadOnly = true;
            this.dgvNodeEntries.RowHeadersVisible = false;
            this.dgvNodeEntries.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvNodeEntries.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvNodeEntries.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvNodeEntries.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dgvNodeEntries.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
            this.dgvNodeEntries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNodeEntries.ShowEditingIcon = false;
            this.dgvNodeEntries.ShowRowErrors = false;
            this.dgvNodeEntries.Size = new System.Drawing.Size(1027, 243);
            this.dgvNodeEntries.TabIndex = 6;
            this.dgvNodeEntries.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // Column13
            // 
            this.Column13.HeaderText = "Column13";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "Column14";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "Column15";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "Column16";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "Column17";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "Column18";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // sectionsTabPageControl
            // 
            this.sectionsTabPageControl.Controls.Add(this.sectionsPanel);
            this.sectionsTabPageControl.Location = new System.Drawing.Point(0, 0);
            this.sectionsTabPageControl.Name = "sectionsTabPageControl";
            this.sectionsTabPageControl.Size = new System.Drawing.Size(1029, 267);
            // 
            // sectionsPanel
            // 
            this.sectionsPanel.Controls.Add(this.ultraTabControl1);
            this.sectionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionsPanel.Location = new System.Drawing.Point(0, 0);
            this.sectionsPanel.Name = "sectionsPanel";
            this.sectionsPanel.Size = new System.Drawing.Size(1029, 264);
            this.sectionsPanel.TabIndex = 4;
            // 
            // ultraTabControl1
            // 
            appearance1.FontData.BoldAsString = "True";
            this.ultraTabControl1.ActiveTabAppearance = appearance1;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(96)))), ((int)(((byte)(159)))));
            this.ultraTabControl1.Appearance = appearance2;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.sectionTabPage);
            this.ultraTabControl1.Controls.Add(this.inspectionTabPage);
            this.ultraTabControl1.Controls.Add(this.observationTabPage);
            this.ultraTabControl1.Controls.Add(this.statisticsTabPage);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.MinTabWidth = 150;
            this.ultraTabControl1.Name = "ultraTabControl1";
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            this.ultraTabControl1.SelectedTabAppearance = appearance3;
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(1029, 264);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            appearance4.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance4;
            this.ultraTabControl1.TabIndex = 1;
            this.ultraTabControl1.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            this.ultraTabControl1.TabPadding = new System.Drawing.Size(10, 1);
            ultraTab1.TabPage = this.sectionTabPage;
            ultraTab1.Text = "Section";
            ultraTab2.TabPage = this.inspectionTabPage;
            ultraTab2.Text = "Section Inspection";
            ultraTab3.TabPage = this.observationTabPage;
            ultraTab3.Text = "Section Observation";
            ultraTab4.TabPage = this.statisticsTabPage;
            ultraTab4.Text = "Ratings";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1027, 240);
            // 
            // manholesTabPageControl
            // 
            this.manholesTabPageControl.Controls.Add(this.manholesPanel);
            this.manholesTabPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.manholesTabPageControl.Name = "manholesTabPageControl";
            this.manholesTabPageControl.Size = new System.Drawing.Size(1029, 267);
            // 
            // manholesPanel
            // 
            this.manholesPanel.Controls.Add(this.ultraTabControl3);
            this.manholesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manholesPanel.Location = new System.Drawing.Point(0, 0);
            this.manholesPanel.Name = "manholesPanel";
            this.manholesPanel.Size = new System.Drawing.Size(1029, 267);
            this.manholesPanel.TabIndex = 5;
            // 
            // ultraTabControl3
            // 
            appearance5.FontData.BoldAsString = "True";
            this.ultraTabControl3.ActiveTabAppearance = appearance5;
            this.ultraTabControl3.Controls.Add(this.ultraTabSharedControlsPage3);
            this.ultraTabControl3.Controls.Add(this.nodeTabPage);
            this.ultraTabControl3.Controls.Add(this.nodeInspectionTabPage);
            this.ultraTabControl3.Controls.Add(this.nodeObservationTabPage);
            this.ultraTabControl3.Controls.Add(this.nodeStatisticsTabPage);
            this.ultraTabControl3.Controls.Add(this.nodePartTabPage);
            this.ultraTabControl3.Controls.Add(this.nodeEntryTabPage);
            this.ultraTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl3.MinTabWidth = 150;
            this.ultraTabControl3.Name = "ultraTabControl3";
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            this.ultraTabControl3.SelectedTabAppearance = appearance6;
            this.ultraTabControl3.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.ultraTabControl3.Size = new System.Drawing.Size(1029, 267);
            this.ultraTabControl3.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            appearance7.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            this.ultraTabControl3.TabHeaderAreaAppearance = appearance7;
            this.ultraTabControl3.TabIndex = 1;
            this.ultraTabControl3.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            this.ultraTabControl3.TabPadding = new System.Drawing.Size(5, 1);
            ultraTab5.TabPage = this.nodeTabPage;
            ultraTab5.Text = "Manhole";
            ultraTab6.TabPage = this.nodeInspectionTabPage;
            ultraTab6.Text = "Manhole Inspection";
            ultraTab7.TabPage = this.nodeObservationTabPage;
            ultraTab7.Text = "Manhole Observation";
            ultraTab8.TabPage = this.nodeStatisticsTabPage;
            ultraTab8.Text = "Manhole Statistics";
            ultraTab9.TabPage = this.nodePartTabPage;
            ultraTab9.Text = "Manhole Parts";
            ultraTab10.TabPage = this.nodeEntryTabPage;
            ultraTab10.Text = "Manhole Entries";
            this.ultraTabControl3.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10});
            this.ultraTabControl3.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(1027, 243);
            // 
            // DataGridViewTextBoxColumn63
            // 
            this.DataGridViewTextBoxColumn63.HeaderText = "Column1";
            this.DataGridViewTextBoxColumn63.Name = "DataGridViewTextBoxColumn63";
            this.DataGridViewTextBoxColumn63.ReadOnly = true;
            // 
            // DataGridViewTextBoxColumn64
            // 
            this.DataGridViewTextBoxColumn64.HeaderText = "Column2";
            this.DataGridViewTextBoxColumn64.Name = "DataGridViewTextBoxColumn64";
            this.DataGridViewTextBoxColumn64.ReadOnly = true;
            // 
            // DataGridViewTextBoxColumn67
            // 
            this.DataGridViewTextBoxColumn67.HeaderText = "Column5";
            this.DataGridViewTextBoxColumn67.Name = "DataGridViewTextBoxColumn67";
            this.DataGridViewTextBoxColumn67.ReadOnly = true;
            // 
            // DataGridViewTextBoxColumn68
            // 
            this.DataGridViewTextBoxColumn68.HeaderText = "Column6";
            this.DataGridViewTextBoxColumn68.Name = "DataGridViewTextBoxColumn68";
            this.DataGridViewTextBoxColumn68.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn53
            // 
            this.dataGridViewTextBoxColumn53.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn53.Name = "dataGridViewTextBoxColumn53";
            this.dataGridViewTextBoxColumn53.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn54
            // 
            this.dataGridViewTextBoxColumn54.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn54.Name = "dataGridViewTextBoxColumn54";
            this.dataGridViewTextBoxColumn54.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn57
            // 
            this.dataGridViewTextBoxColumn57.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn57.Name = "dataGridViewTextBoxColumn57";
            this.dataGridViewTextBoxColumn57.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn58
            // 
            this.dataGridViewTextBoxColumn58.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn58.Name = "dataGridViewTextBoxColumn58";
            this.dataGridViewTextBoxColumn58.ReadOnly = true;
            // 
            // groupPrintingFields
            // 
            this.groupPrintingFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPrintingFields.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupPrintingFields.Controls.Add(this.flowLayoutPanel);
            this.groupPrintingFields.Location = new System.Drawing.Point(72, 297);
            this.groupPrintingFields.MinimumSize = new System.Drawing.Size(936, 94);
            this.groupPrintingFields.Name = "groupPrintingFields";
            this.groupPrintingFields.Size = new System.Drawing.Size(961, 162);
            this.groupPrintingFields.TabIndex = 2;
            this.groupPrintingFields.TabStop = false;
            this.groupPrintingFields.Text = "Printing Fields";
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Controls.Add(this.fieldControl1);
            this.flowLayoutPanel.Controls.Add(this.fieldControl2);
            this.flowLayoutPanel.Controls.Add(this.fieldControl3);
            this.flowLayoutPanel.Controls.Add(this.fieldControl4);
            this.flowLayoutPanel.Controls.Add(this.fieldControl5);
            this.flowLayoutPanel.Controls.Add(this.fieldControl6);
            this.flowLayoutPanel.Controls.Add(this.fieldControl7);
            this.flowLayoutPanel.Controls.Add(this.fieldControl8);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel.MinimumSize = new System.Drawing.Size(930, 75);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(955, 143);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // fieldControl1
            // 
            this.fieldControl1.AllowDrop = true;
            this.fieldControl1.Checked = false;
            this.fieldControl1.DataType = default(TemplateColumnDataType);
            this.fieldControl1.FieldType = FieldType.Section;
            this.fieldControl1.Index = 0;
            this.fieldControl1.Location = new System.Drawing.Point(3, 3);
            this.fieldControl1.Name = "fieldControl1";
            this.fieldControl1.Size = new System.Drawing.Size(110, 63);
            this.fieldControl1.StoredObject = null;
            this.fieldControl1.TabIndex = 0;
            // 
            // fieldControl2
            // 
            this.fieldControl2.Checked = false;
            this.fieldControl2.DataType = default(TemplateColumnDataType);
            this.fieldControl2.FieldType = FieldType.Section;
            this.fieldControl2.Index = 0;
            this.fieldControl2.Location = new System.Drawing.Point(119, 3);
            this.fieldControl2.Name = "fieldControl2";
            this.fieldControl2.Size = new System.Drawing.Size(110, 63);
            this.fieldControl2.StoredObject = null;
            this.fieldControl2.TabIndex = 1;
            // 
            // fieldControl3
            // 
            this.fieldControl3.Checked = false;
            this.fieldControl3.DataType = default(TemplateColumnDataType);
            this.fieldControl3.FieldType = FieldType.Section;
            this.fieldControl3.Index = 0;
            this.fieldControl3.Location = new System.Drawing.Point(235, 3);
            this.fieldControl3.Name = "fieldControl3";
            this.fieldControl3.Size = new System.Drawing.Size(110, 63);
            this.fieldControl3.StoredObject = null;
            this.fieldControl3.TabIndex = 2;
            // 
            // fieldControl4
            // 
            this.fieldControl4.Checked = false;
            this.fieldControl4.DataType = default(TemplateColumnDataType);
            this.fieldControl4.FieldType = FieldType.Section;
            this.fieldControl4.Index = 0;
            this.fieldControl4.Location = new System.Drawing.Point(351, 3);
            this.fieldControl4.Name = "fieldControl4";
            this.fieldControl4.Size = new System.Drawing.Size(110, 63);
            this.fieldControl4.StoredObject = null;
            this.fieldControl4.TabIndex = 3;
            // 
            // fieldControl5
            // 
            this.fieldControl5.Checked = false;
            this.fieldControl5.DataType = default(TemplateColumnDataType);
            this.fieldControl5.FieldType = FieldType.Section;
            this.fieldControl5.Index = 0;
            this.fieldControl5.Location = new System.Drawing.Point(467, 3);
            this.fieldControl5.Name = "fieldControl5";
            this.fieldControl5.Size = new System.Drawing.Size(110, 63);
            this.fieldControl5.StoredObject = null;
            this.fieldControl5.TabIndex = 4;
            // 
            // fieldControl6
            // 
            this.fieldControl6.Checked = false;
            this.fieldControl6.DataType = default(TemplateColumnDataType);
            this.fieldControl6.FieldType = FieldType.Section;
            this.fieldControl6.Index = 0;
            this.fieldControl6.Location = new System.Drawing.Point(583, 3);
            this.fieldControl6.Name = "fieldControl6";
            this.fieldControl6.Size = new System.Drawing.Size(110, 63);
            this.fieldControl6.StoredObject = null;
            this.fieldControl6.TabIndex = 5;
            // 
            // fieldControl7
            // 
            this.fieldControl7.Checked = false;
            this.fieldControl7.DataType = default(TemplateColumnDataType);
            this.fieldControl7.FieldType = FieldType.Section;
            this.fieldControl7.Index = 0;
            this.fieldControl7.Location = new System.Drawing.Point(699, 3);
            this.fieldControl7.Name = "fieldControl7";
            this.fieldControl7.Size = new System.Drawing.Size(110, 63);
            this.fieldControl7.StoredObject = null;
            this.fieldControl7.TabIndex = 6;
            // 
            // fieldControl8
            // 
            this.fieldControl8.Checked = false;
            this.fieldControl8.DataType = default(TemplateColumnDataType);
            this.fieldControl8.FieldType = FieldType.Section;
            this.fieldControl8.Index = 0;
            this.fieldControl8.Location = new System.Drawing.Point(815, 3);
            this.fieldControl8.Name = "fieldControl8";
            this.fieldControl8.Size = new System.Drawing.Size(110, 63);
            this.fieldControl8.StoredObject = null;
            this.fieldControl8.TabIndex = 7;
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraProgressBar1.Appearance = appearance8;
            this.ultraProgressBar1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(147)))), ((int)(((byte)(193)))));
            this.ultraProgressBar1.FillAppearance = appearance9;
            this.ultraProgressBar1.Location = new System.Drawing.Point(127, 271);
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.Size = new System.Drawing.Size(785, 17);
            this.ultraProgressBar1.TabIndex = 3;
            this.ultraProgressBar1.Text = "[Formatted]";
            this.ultraProgressBar1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnAddField
            // 
            appearance10.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_3_layer_new;
            this.btnAddField.Appearance = appearance10;
            this.btnAddField.AutoSize = true;
            this.btnAddField.ImageAlign = Infragistics.Win.HAlign.Default;
            this.btnAddField.ImageSize = new System.Drawing.Size(32, 32);
            this.btnAddField.Location = new System.Drawing.Point(13, 316);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(42, 42);
            this.btnAddField.TabIndex = 5;
            this.btnAddField.TooltipText = "";
            this.btnAddField.TooltipTitle = "";
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            // 
            // btnRemoveField
            // 
            appearance11.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_4_layer_remove;
            this.btnRemoveField.Appearance = appearance11;
            this.btnRemoveField.AutoSize = true;
            this.btnRemoveField.Enabled = false;
            this.btnRemoveField.ImageAlign = Infragistics.Win.HAlign.Default;
            this.btnRemoveField.ImageSize = new System.Drawing.Size(32, 32);
            this.btnRemoveField.Location = new System.Drawing.Point(13, 383);
            this.btnRemoveField.Name = "btnRemoveField";
            this.btnRemoveField.Size = new System.Drawing.Size(42, 42);
            this.btnRemoveField.TabIndex = 6;
            this.btnRemoveField.TooltipText = "";
            this.btnRemoveField.TooltipTitle = "";
            this.btnRemoveField.Click += new System.EventHandler(this.btnRemoveField_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance12.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_2_abbrechen;
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdCancel.Appearance = appearance12;
            this.cmdCancel.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdCancel.Location = new System.Drawing.Point(931, 567);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 44);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance13.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_317_Open_File_32x32;
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdOpen.Appearance = appearance13;
            this.cmdOpen.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdOpen.Location = new System.Drawing.Point(10, 568);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(100, 44);
            this.cmdOpen.TabIndex = 10;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Report Generator File (*.rgf) | *.rgf";
            // 
            // saveReportTemplateDialog
            // 
            this.saveReportTemplateDialog.Filter = "Report Generator File (*.rgf) | *.rgf";
            // 
            // cmdExportToPdf
            // 
            this.cmdExportToPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance14.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_1_pdf_save;
            appearance14.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance14.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdExportToPdf.Appearance = appearance14;
            this.cmdExportToPdf.Enabled = false;
            this.cmdExportToPdf.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdExportToPdf.Location = new System.Drawing.Point(825, 567);
            this.cmdExportToPdf.Name = "cmdExportToPdf";
            this.cmdExportToPdf.Size = new System.Drawing.Size(100, 44);
            this.cmdExportToPdf.TabIndex = 12;
            this.cmdExportToPdf.Click += new System.EventHandler(this.cmdExportToPdf_Click);
            // 
            // cmdExportToExcel
            // 
            this.cmdExportToExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance15.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_3_excel_save;
            appearance15.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance15.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdExportToExcel.Appearance = appearance15;
            this.cmdExportToExcel.Enabled = false;
            this.cmdExportToExcel.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdExportToExcel.Location = new System.Drawing.Point(719, 567);
            this.cmdExportToExcel.Name = "cmdExportToExcel";
            this.cmdExportToExcel.Size = new System.Drawing.Size(100, 44);
            this.cmdExportToExcel.TabIndex = 13;
            this.cmdExportToExcel.Click += new System.EventHandler(this.cmdExportToExcel_Click);
            // 
            // pdfUltraGrid
            // 
            this.pdfUltraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.pdfUltraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.pdfUltraGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.pdfUltraGrid.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.pdfUltraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.pdfUltraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.pdfUltraGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.pdfUltraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.pdfUltraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.pdfUltraGrid.Location = new System.Drawing.Point(239, 502);
            this.pdfUltraGrid.Name = "pdfUltraGrid";
            this.pdfUltraGrid.Size = new System.Drawing.Size(94, 58);
            this.pdfUltraGrid.TabIndex = 14;
            this.pdfUltraGrid.Text = "pdfUltraGrid";
            this.pdfUltraGrid.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(579, 228);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(579, 228);
            // 
            // mainObjectsTabControl
            // 
            this.mainObjectsTabControl.Controls.Add(this.ultraTabSharedControlsPage2);
            this.mainObjectsTabControl.Controls.Add(this.sectionsTabPageControl);
            this.mainObjectsTabControl.Controls.Add(this.manholesTabPageControl);
            this.mainObjectsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainObjectsTabControl.Location = new System.Drawing.Point(5, 0);
            this.mainObjectsTabControl.Name = "mainObjectsTabControl";
            this.mainObjectsTabControl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.mainObjectsTabControl.Size = new System.Drawing.Size(1029, 267);
            this.mainObjectsTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.mainObjectsTabControl.TabIndex = 17;
            ultraTab11.TabPage = this.sectionsTabPageControl;
            ultraTab11.Text = "SECTIONS";
            ultraTab12.TabPage = this.manholesTabPageControl;
            ultraTab12.Text = "MANHOLES";
            this.mainObjectsTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab11,
            ultraTab12});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1029, 267);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mainObjectsTabControl);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rbManholes);
            this.splitContainer1.Panel2.Controls.Add(this.rbSections);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(1039, 267);
            this.splitContainer1.SplitterDistance = 884;
            this.splitContainer1.TabIndex = 18;
            // 
            // rbManholes
            // 
            this.rbManholes.AutoSize = true;
            this.rbManholes.Enabled = false;
            this.rbManholes.Location = new System.Drawing.Point(24, 43);
            this.rbManholes.Name = "rbManholes";
            this.rbManholes.Size = new System.Drawing.Size(71, 17);
            this.rbManholes.TabIndex = 1;
            this.rbManholes.Text = "Manholes";
            this.rbManholes.UseVisualStyleBackColor = true;
            // 
            // rbSections
            // 
            this.rbSections.AutoSize = true;
            this.rbSections.Checked = true;
            this.rbSections.Enabled = false;
            this.rbSections.Location = new System.Drawing.Point(24, 20);
            this.rbSections.Name = "rbSections";
            this.rbSections.Size = new System.Drawing.Size(66, 17);
            this.rbSections.TabIndex = 0;
            this.rbSections.TabStop = true;
            this.rbSections.Text = "Sections";
            this.rbSections.UseVisualStyleBackColor = true;
            this.rbSections.CheckedChanged += new System.EventHandler(this.rbSections_CheckedChanged);
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Width = 168;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Width = 167;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Width = 168;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.HeaderText = "Column4";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Width = 167;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "Column5";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 168;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.HeaderText = "Column6";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.Width = 167;
            // 
            // btnClearAllFields
            // 
            appearance16.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Delete_32x32;
            this.btnClearAllFields.Appearance = appearance16;
            this.btnClearAllFields.AutoSize = true;
            this.btnClearAllFields.ImageAlign = Infragistics.Win.HAlign.Default;
            this.btnClearAllFields.ImageSize = new System.Drawing.Size(32, 32);
            this.btnClearAllFields.Location = new System.Drawing.Point(13, 450);
            this.btnClearAllFields.Name = "btnClearAllFields";
            this.btnClearAllFields.Size = new System.Drawing.Size(42, 42);
            this.btnClearAllFields.TabIndex = 9;
            this.btnClearAllFields.TooltipText = "";
            this.btnClearAllFields.TooltipTitle = "";
            this.btnClearAllFields.Click += new System.EventHandler(this.btnClearAllFields_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance17.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_318_Save_32x32;
            appearance17.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance17.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdSave.Appearance = appearance17;
            this.cmdSave.Enabled = false;
            this.cmdSave.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdSave.Location = new System.Drawing.Point(116, 568);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(100, 44);
            this.cmdSave.TabIndex = 3;
            this.cmdSave.TooltipText = "";
            this.cmdSave.TooltipTitle = "";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // groupSortCriteria
            // 
            this.groupSortCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupSortCriteria.Controls.Add(this.flowPanelSortingFields);
            this.groupSortCriteria.Location = new System.Drawing.Point(72, 472);
            this.groupSortCriteria.Name = "groupSortCriteria";
            this.groupSortCriteria.Size = new System.Drawing.Size(379, 84);
            this.groupSortCriteria.TabIndex = 20;
            this.groupSortCriteria.TabStop = false;
            this.groupSortCriteria.Text = "Sort";
            // 
            // flowPanelSortingFields
            // 
            this.flowPanelSortingFields.AllowDrop = true;
            this.flowPanelSortingFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanelSortingFields.Location = new System.Drawing.Point(3, 16);
            this.flowPanelSortingFields.Name = "flowPanelSortingFields";
            this.flowPanelSortingFields.Size = new System.Drawing.Size(373, 65);
            this.flowPanelSortingFields.TabIndex = 0;
            this.flowPanelSortingFields.DragDrop += new System.Windows.Forms.DragEventHandler(this.flowPanelSortingFields_DragDrop);
            this.flowPanelSortingFields.DragEnter += new System.Windows.Forms.DragEventHandler(this.pRemovePanel_DragEnter);
            // 
            // groupSortingSettings
            // 
            this.groupSortingSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSortingSettings.Controls.Add(this.lblSortOrder);
            this.groupSortingSettings.Controls.Add(this.rbDescendingOrder);
            this.groupSortingSettings.Controls.Add(this.rbAscendingOrder);
            this.groupSortingSettings.Location = new System.Drawing.Point(583, 472);
            this.groupSortingSettings.Name = "groupSortingSettings";
            this.groupSortingSettings.Size = new System.Drawing.Size(269, 84);
            this.groupSortingSettings.TabIndex = 23;
            this.groupSortingSettings.TabStop = false;
            this.groupSortingSettings.Text = "Sorting settings";
            // 
            // lblSortOrder
            // 
            this.lblSortOrder.AutoSize = true;
            this.lblSortOrder.Location = new System.Drawing.Point(29, 35);
            this.lblSortOrder.Name = "lblSortOrder";
            this.lblSortOrder.Size = new System.Drawing.Size(56, 13);
            this.lblSortOrder.TabIndex = 23;
            this.lblSortOrder.Text = "Sort order:";
            // 
            // rbDescendingOrder
            // 
            this.rbDescendingOrder.AutoSize = true;
            this.rbDescendingOrder.Location = new System.Drawing.Point(188, 34);
            this.rbDescendingOrder.Name = "rbDescendingOrder";
            this.rbDescendingOrder.Size = new System.Drawing.Size(68, 17);
            this.rbDescendingOrder.TabIndex = 22;
            this.rbDescendingOrder.Text = "Z-A / 9-0";
            this.rbDescendingOrder.UseVisualStyleBackColor = true;
            // 
            // rbAscendingOrder
            // 
            this.rbAscendingOrder.AutoSize = true;
            this.rbAscendingOrder.Checked = true;
            this.rbAscendingOrder.Location = new System.Drawing.Point(104, 34);
            this.rbAscendingOrder.Name = "rbAscendingOrder";
            this.rbAscendingOrder.Size = new System.Drawing.Size(68, 17);
            this.rbAscendingOrder.TabIndex = 21;
            this.rbAscendingOrder.TabStop = true;
            this.rbAscendingOrder.Text = "A-Z / 0-9";
            this.rbAscendingOrder.UseVisualStyleBackColor = true;
            // 
            // comboUserFilters
            // 
            this.comboUserFilters.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.comboUserFilters.Enabled = false;
            this.comboUserFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboUserFilters.Location = new System.Drawing.Point(328, 587);
            this.comboUserFilters.MaximumSize = new System.Drawing.Size(504, 24);
            this.comboUserFilters.MinimumSize = new System.Drawing.Size(180, 24);
            this.comboUserFilters.Name = "comboUserFilters";
            this.comboUserFilters.Size = new System.Drawing.Size(279, 24);
            this.comboUserFilters.TabIndex = 24;
            this.comboUserFilters.ValueChanged += new System.EventHandler(this.comboUserFilters_ValueChanged);
            // 
            // chbActiveFilter
            // 
            this.chbActiveFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chbActiveFilter.Location = new System.Drawing.Point(328, 568);
            this.chbActiveFilter.Name = "chbActiveFilter";
            this.chbActiveFilter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chbActiveFilter.Size = new System.Drawing.Size(279, 17);
            this.chbActiveFilter.TabIndex = 25;
            this.chbActiveFilter.Text = "Apply filter";
            this.chbActiveFilter.UseVisualStyleBackColor = true;
            this.chbActiveFilter.CheckedChanged += new System.EventHandler(this.chbActiveFilter_CheckedChanged);
            // 
            // cmdSettings
            // 
            this.cmdSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance18.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_315_Settings_32x32;
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdSettings.Appearance = appearance18;
            this.cmdSettings.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdSettings.Location = new System.Drawing.Point(222, 568);
            this.cmdSettings.Name = "cmdSettings";
            this.cmdSettings.Size = new System.Drawing.Size(100, 44);
            this.cmdSettings.TabIndex = 26;
            this.cmdSettings.TooltipText = "";
            this.cmdSettings.TooltipTitle = "";
            this.cmdSettings.Click += new System.EventHandler(this.cmdSettings_Click);
            // 
            // cmdPreview
            // 
            this.cmdPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance19.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_316_Preview_32x32;
            appearance19.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance19.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdPreview.Appearance = appearance19;
            this.cmdPreview.Enabled = false;
            this.cmdPreview.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdPreview.Location = new System.Drawing.Point(613, 567);
            this.cmdPreview.Name = "cmdPreview";
            this.cmdPreview.Size = new System.Drawing.Size(100, 44);
            this.cmdPreview.TabIndex = 27;
            this.cmdPreview.Click += new System.EventHandler(this.cmdPreview_Click);
            // 
            // groupQuickFilter
            // 
            this.groupQuickFilter.Controls.Add(this.chbQuickFilterCombined);
            this.groupQuickFilter.Controls.Add(this.chbQuickFilterAbandoned);
            this.groupQuickFilter.Controls.Add(this.chbQuickFilterCompleted);
            this.groupQuickFilter.Controls.Add(this.chbQuickFilterLastInsp);
            this.groupQuickFilter.Location = new System.Drawing.Point(858, 472);
            this.groupQuickFilter.Name = "groupQuickFilter";
            this.groupQuickFilter.Size = new System.Drawing.Size(175, 84);
            this.groupQuickFilter.TabIndex = 28;
            this.groupQuickFilter.TabStop = false;
            this.groupQuickFilter.Text = "Quick Filter";
            // 
            // chbQuickFilterCombined
            // 
            this.chbQuickFilterCombined.AutoSize = true;
            this.chbQuickFilterCombined.Location = new System.Drawing.Point(7, 48);
            this.chbQuickFilterCombined.Name = "chbQuickFilterCombined";
            this.chbQuickFilterCombined.Size = new System.Drawing.Size(130, 17);
            this.chbQuickFilterCombined.TabIndex = 0;
            this.chbQuickFilterCombined.Text = "Combined Inspections";
            this.chbQuickFilterCombined.UseVisualStyleBackColor = true;
            this.chbQuickFilterCombined.CheckedChanged += new System.EventHandler(this.chbQuickFilterCombined_CheckedChanged);
            // 
            // chbQuickFilterAbandoned
            // 
            this.chbQuickFilterAbandoned.AutoSize = true;
            this.chbQuickFilterAbandoned.Location = new System.Drawing.Point(7, 30);
            this.chbQuickFilterAbandoned.Name = "chbQuickFilterAbandoned";
            this.chbQuickFilterAbandoned.Size = new System.Drawing.Size(138, 17);
            this.chbQuickFilterAbandoned.TabIndex = 0;
            this.chbQuickFilterAbandoned.Text = "Abandoned Inspections";
            this.chbQuickFilterAbandoned.UseVisualStyleBackColor = true;
            this.chbQuickFilterAbandoned.CheckedChanged += new System.EventHandler(this.chbQuickFilterAbandoned_CheckedChanged);
            // 
            // chbQuickFilterCompleted
            // 
            this.chbQuickFilterCompleted.AutoSize = true;
            this.chbQuickFilterCompleted.Location = new System.Drawing.Point(7, 12);
            this.chbQuickFilterCompleted.Name = "chbQuickFilterCompleted";
            this.chbQuickFilterCompleted.Size = new System.Drawing.Size(127, 17);
            this.chbQuickFilterCompleted.TabIndex = 0;
            this.chbQuickFilterCompleted.Text = "Complete Inspections";
            this.chbQuickFilterCompleted.UseVisualStyleBackColor = true;
            this.chbQuickFilterCompleted.CheckedChanged += new System.EventHandler(this.chbQuickFilterComplete_CheckedChanged);
            // 
            // chbQuickFilterLastInsp
            // 
            this.chbQuickFilterLastInsp.AutoSize = true;
            this.chbQuickFilterLastInsp.Location = new System.Drawing.Point(7, 66);
            this.chbQuickFilterLastInsp.Name = "chbQuickFilterLastInsp";
            this.chbQuickFilterLastInsp.Size = new System.Drawing.Size(127, 17);
            this.chbQuickFilterLastInsp.TabIndex = 0;
            this.chbQuickFilterLastInsp.Text = "Last Inspection Only";
            this.chbQuickFilterLastInsp.UseVisualStyleBackColor = true;
            this.chbQuickFilterLastInsp.CheckedChanged += new System.EventHandler(this.chbQuickFilterLastInsp_CheckedChanged);
            // 
            // pRemovePanel
            // 
            this.pRemovePanel.AllowDrop = true;
            this.pRemovePanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pRemovePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pRemovePanel.BackgroundImage")));
            this.pRemovePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pRemovePanel.Location = new System.Drawing.Point(481, 493);
            this.pRemovePanel.Name = "pRemovePanel";
            this.pRemovePanel.Size = new System.Drawing.Size(71, 45);
            this.pRemovePanel.TabIndex = 8;
            this.pRemovePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.pRemovePanel_DragDrop);
            this.pRemovePanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.pRemovePanel_DragEnter);
            // 
            // ReportGeneratorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1039, 618);
            this.Controls.Add(this.groupQuickFilter);
            this.Controls.Add(this.cmdPreview);
            this.Controls.Add(this.cmdSettings);
            this.Controls.Add(this.chbActiveFilter);
            this.Controls.Add(this.comboUserFilters);
            this.Controls.Add(this.groupSortingSettings);
            this.Controls.Add(this.groupSortCriteria);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ultraProgressBar1);
            this.Controls.Add(this.cmdExportToExcel);
            this.Controls.Add(this.pdfUltraGrid);
            this.Controls.Add(this.cmdExportToPdf);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.btnClearAllFields);
            this.Controls.Add(this.pRemovePanel);
            this.Controls.Add(this.btnRemoveField);
            this.Controls.Add(this.btnAddField);
            this.Controls.Add(this.groupPrintingFields);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1030, 589);
            this.Name = "ReportGeneratorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Generator";
            this.sectionTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSection)).EndInit();
            this.inspectionTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInspection)).EndInit();
            this.observationTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvObservation)).EndInit();
            this.statisticsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatistics)).EndInit();
            this.nodeTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNode)).EndInit();
            this.nodeInspectionTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeInspection)).EndInit();
            this.nodeObservationTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeObservation)).EndInit();
            this.nodeStatisticsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeStatistics)).EndInit();
            this.nodePartTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeParts)).EndInit();
            this.nodeEntryTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeEntries)).EndInit();
            this.sectionsTabPageControl.ResumeLayout(false);
            this.sectionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.manholesTabPageControl.ResumeLayout(false);
            this.manholesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl3)).EndInit();
            this.ultraTabControl3.ResumeLayout(false);
            this.groupPrintingFields.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdfUltraGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainObjectsTabControl)).EndInit();
            this.mainObjectsTabControl.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupSortCriteria.ResumeLayout(false);
            this.groupSortingSettings.ResumeLayout(false);
            this.groupSortingSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboUserFilters)).EndInit();
            this.groupQuickFilter.ResumeLayout(false);
            this.groupQuickFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl sectionTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl inspectionTabPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl observationTabPage;
        private System.Windows.Forms.GroupBox groupPrintingFields;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
        private System.Windows.Forms.Panel sectionsPanel;
        private TORLATIX.Core.UI.ButtonBase btnAddField;
        private TORLATIX.Core.UI.ButtonBase btnRemoveField;
        private System.Windows.Forms.Panel pRemovePanel;
        private Infragistics.Win.Misc.UltraButton cmdCancel;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl1;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl2;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl3;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl4;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl5;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl6;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl7;
        private TORLATIX.App.ValvaRia.VX.UI.FieldControl fieldControl8;
        private System.Windows.Forms.DataGridView dgvSection;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridView dgvObservation;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridView dgvInspection;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Infragistics.Win.Misc.UltraButton cmdOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveReportTemplateDialog;
        private TORLATIX.Core.UI.ButtonBase cmdSave;
        private TORLATIX.Core.UI.ButtonBase btnClearAllFields;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private Infragistics.Win.Misc.UltraButton cmdExportToPdf;
        private Infragistics.Win.Misc.UltraButton cmdExportToExcel;
        private Infragistics.Win.UltraWinGrid.UltraGrid pdfUltraGrid;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl mainObjectsTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl sectionsTabPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl manholesTabPageControl;
        private System.Windows.Forms.Panel manholesPanel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl nodeTabPage;
        private System.Windows.Forms.DataGridView dgvNode;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl nodeInspectionTabPage;
        private System.Windows.Forms.DataGridView dgvNodeInspection;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl nodeObservationTabPage;
        private System.Windows.Forms.DataGridView dgvNodeObservation;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RadioButton rbManholes;
        private System.Windows.Forms.RadioButton rbSections;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl statisticsTabPage;
        private System.Windows.Forms.DataGridView dgvStatistics;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl nodeStatisticsTabPage;
        private System.Windows.Forms.DataGridView dgvNodeStatistics;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn47;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn48;
        private System.Windows.Forms.GroupBox groupSortCriteria;
        private System.Windows.Forms.FlowLayoutPanel flowPanelSortingFields;
        private System.Windows.Forms.RadioButton rbDescendingOrder;
        private System.Windows.Forms.RadioButton rbAscendingOrder;
        private System.Windows.Forms.GroupBox groupSortingSettings;
        private System.Windows.Forms.Label lblSortOrder;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboUserFilters;
        private System.Windows.Forms.CheckBox chbActiveFilter;
        private TORLATIX.Core.UI.ButtonBase cmdSettings;
        private Infragistics.Win.Misc.UltraButton cmdPreview;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl nodePartTabPage;
        private System.Windows.Forms.DataGridView dgvNodeParts;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn51;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn52;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn53;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn54;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn55;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn56;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl nodeEntryTabPage;
        private System.Windows.Forms.DataGridView dgvNodeEntries;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn61;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn62;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn63;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn64;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn65;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn66;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn63;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn64;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn67;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn68;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn57;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn58;
        private System.Windows.Forms.GroupBox groupQuickFilter;
        private System.Windows.Forms.CheckBox chbQuickFilterCombined;
        private System.Windows.Forms.CheckBox chbQuickFilterAbandoned;
        private System.Windows.Forms.CheckBox chbQuickFilterCompleted;
        private System.Windows.Forms.CheckBox chbQuickFilterLastInsp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
    }
}
