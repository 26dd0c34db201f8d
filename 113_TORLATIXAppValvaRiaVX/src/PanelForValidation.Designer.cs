namespace TORLATIX.App.ValvaRia.VX
{
    partial class PanelForValidation
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Rules", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FailureCount");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FailureText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsError");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsWarning");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PropertyName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Rules_Failures");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Rules_Failures", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RuleId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsError");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsWarning");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecLatNodId");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(459002226);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MainObjects", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecLatNodId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FailureCount");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WarningsCount");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ErrorsCount");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjects_SubObjects");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjects_Failures");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MainObjects_SubObjects", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FailureCount");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WarningsCount");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ErrorsCount");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjects_Failures");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SubObjects_Failures", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RuleId", -1, 459002226);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsError");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsWarning");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecLatNodId");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MainObjects_Failures", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RuleId", -1, 459002226);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsError");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsWarning");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecLatNodId");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(459002226);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.datasetResultBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.validationFilesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkToggleExpandAll = new System.Windows.Forms.CheckBox();
            this.chkUseFilter = new System.Windows.Forms.CheckBox();
            this.chkErrors = new System.Windows.Forms.CheckBox();
            this.chkWarnings = new System.Windows.Forms.CheckBox();
            this.btnToggleValidationFilesFilter = new System.Windows.Forms.Button();
            this.cmdWebValidation = new System.Windows.Forms.Button();
            this.cmdChangeView = new System.Windows.Forms.Button();
            this.cmdLog = new System.Windows.Forms.Button();
            this.cmdSettings = new System.Windows.Forms.Button();
            this.cboValidationFile = new System.Windows.Forms.ComboBox();
            this.cmdRefreshValidation = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datasetResultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid2);
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(4);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnToggleValidationFilesFilter);
            this.splitContainer1.Panel2.Controls.Add(this.cmdWebValidation);
            this.splitContainer1.Panel2.Controls.Add(this.cmdChangeView);
            this.splitContainer1.Panel2.Controls.Add(this.cmdLog);
            this.splitContainer1.Panel2.Controls.Add(this.cmdSettings);
            this.splitContainer1.Panel2.Controls.Add(this.cboValidationFile);
            this.splitContainer1.Panel2.Controls.Add(this.cmdRefreshValidation);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Size = new System.Drawing.Size(472, 346);
            this.splitContainer1.SplitterDistance = 274;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 2;
            // 
            // ultraGrid2
            // 
            this.ultraGrid2.DataMember = "Rules";
            this.ultraGrid2.DataSource = this.datasetResultBindingSource;
            this.ultraGrid2.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 22;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.Width = 94;
            appearance2.TextHAlignAsString = "Right";
            ultraGridColumn3.CellAppearance = appearance2;
            ultraGridColumn3.Format = "#,##0\" Fehler gefunden\"";
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Width = 50;
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.Width = 68;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Width = 28;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Width = 37;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Width = 55;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn9.Header.VisiblePosition = 0;
            ultraGridColumn9.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn9.Width = 241;
            ultraGridColumn10.Header.VisiblePosition = 1;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn10.Width = 122;
            ultraGridColumn11.Header.VisiblePosition = 2;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Width = 26;
            ultraGridColumn12.Header.VisiblePosition = 3;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn12.Width = 34;
            ultraGridColumn13.Header.VisiblePosition = 4;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn13.Width = 53;
            ultraGridColumn14.Header.VisiblePosition = 5;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn14.Width = 122;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14});
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGrid2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid2.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid2.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid2.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid2.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid2.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.ultraGrid2.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid2.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid2.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            valueList1.Key = "VLRules";
            this.ultraGrid2.DisplayLayout.ValueLists.Add(valueList1);
            this.ultraGrid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ultraGrid2.Location = new System.Drawing.Point(120, 48);
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid2.Size = new System.Drawing.Size(300, 220);
            this.ultraGrid2.TabIndex = 2;
            this.ultraGrid2.Text = "ultraGrid2";
            // 
            // datasetResultBindingSource
            // 
            this.datasetResultBindingSource.AllowNew = false;
            this.datasetResultBindingSource.DataSource = typeof(TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult);
            this.datasetResultBindingSource.Position = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DataMember = "MainObjects";
            this.ultraGrid1.DataSource = this.datasetResultBindingSource;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridColumn16.Header.VisiblePosition = 0;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn17.Header.VisiblePosition = 1;
            ultraGridColumn17.Width = 121;
            ultraGridColumn18.Header.VisiblePosition = 2;
            ultraGridColumn18.Hidden = true;
            appearance4.TextHAlignAsString = "Right";
            ultraGridColumn19.CellAppearance = appearance4;
            ultraGridColumn19.Format = "#,##0\" Fehler gefunden\"";
            ultraGridColumn19.Header.VisiblePosition = 4;
            ultraGridColumn19.Hidden = true;
            ultraGridColumn19.Width = 41;
            appearance6.TextHAlignAsString = "Right";
            ultraGridColumn21.CellAppearance = appearance6;
            ultraGridColumn21.Format = "#,##0\" Warnings\"";
            ultraGridColumn21.Header.VisiblePosition = 3;
            ultraGridColumn21.Width = 68;
            appearance7.TextHAlignAsString = "Right";
            ultraGridColumn22.CellAppearance = appearance7;
            ultraGridColumn22.Format = "#,##0\" Errors\"";
            ultraGridColumn22.Header.VisiblePosition = 5;
            ultraGridColumn22.Width = 71;
            ultraGridColumn23.Header.VisiblePosition = 6;
            ultraGridColumn24.Header.VisiblePosition = 7;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24});
            ultraGridBand4.ColHeadersVisible = false;
            ultraGridColumn25.Header.VisiblePosition = 0;
            ultraGridColumn25.Hidden = true;
            ultraGridColumn26.Header.VisiblePosition = 1;
            ultraGridColumn26.Hidden = true;
            ultraGridColumn27.Header.VisiblePosition = 2;
            ultraGridColumn27.Width = 125;
            appearance8.TextHAlignAsString = "Right";
            ultraGridColumn28.CellAppearance = appearance8;
            ultraGridColumn28.Header.VisiblePosition = 3;
            ultraGridColumn28.Hidden = true;
            ultraGridColumn28.Width = 32;
            appearance9.TextHAlignAsString = "Right";
            ultraGridColumn29.CellAppearance = appearance9;
            ultraGridColumn29.Header.VisiblePosition = 4;
            ultraGridColumn29.Width = 65;
            appearance10.TextHAlignAsString = "Right";
            ultraGridColumn30.CellAppearance = appearance10;
            ultraGridColumn30.Header.VisiblePosition = 5;
            ultraGridColumn30.Width = 51;
            ultraGridColumn31.Header.VisiblePosition = 6;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31});
            ultraGridBand4.VisiblePosition = 1;
            ultraGridBand5.ColHeadersVisible = false;
            ultraGridColumn32.Header.VisiblePosition = 0;
            ultraGridColumn32.Hidden = true;
            ultraGridColumn33.Header.VisiblePosition = 1;
            ultraGridColumn33.Hidden = true;
            ultraGridColumn34.Header.VisiblePosition = 2;
            ultraGridColumn34.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn34.Width = 222;
            ultraGridColumn35.Header.VisiblePosition = 3;
            ultraGridColumn35.Hidden = true;
            ultraGridColumn35.Width = 23;
            ultraGridColumn36.Header.VisiblePosition = 4;
            ultraGridColumn36.Hidden = true;
            ultraGridColumn36.Width = 46;
            ultraGridColumn37.Header.VisiblePosition = 5;
            ultraGridColumn37.Hidden = true;
            ultraGridColumn37.Width = 117;
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn32,
            ultraGridColumn33,
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37});
            appearance11.BackColor = System.Drawing.Color.MistyRose;
            ultraGridBand5.Override.RowAppearance = appearance11;
            ultraGridBand6.ColHeadersVisible = false;
            ultraGridColumn38.Header.VisiblePosition = 0;
            ultraGridColumn38.Hidden = true;
            ultraGridColumn38.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn39.Header.VisiblePosition = 1;
            ultraGridColumn39.Hidden = true;
            ultraGridColumn40.Header.VisiblePosition = 2;
            ultraGridColumn40.Width = 241;
            ultraGridColumn41.Header.VisiblePosition = 3;
            ultraGridColumn41.Hidden = true;
            ultraGridColumn41.Width = 34;
            ultraGridColumn42.Header.VisiblePosition = 4;
            ultraGridColumn42.Hidden = true;
            ultraGridColumn42.Width = 54;
            ultraGridColumn43.Header.VisiblePosition = 5;
            ultraGridColumn43.Hidden = true;
            ultraGridColumn43.Width = 122;
            ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43});
            appearance12.BackColor = System.Drawing.Color.MistyRose;
            ultraGridBand6.Override.RowAppearance = appearance12;
            ultraGridBand6.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            ultraGridBand6.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            valueList2.Key = "VLRules";
            this.ultraGrid1.DisplayLayout.ValueLists.Add(valueList2);
            this.ultraGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ultraGrid1.Location = new System.Drawing.Point(20, 30);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(300, 220);
            this.ultraGrid1.TabIndex = 1;
            this.ultraGrid1.Text = "ultraGrid1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.chkToggleExpandAll);
            this.flowLayoutPanel1.Controls.Add(this.chkUseFilter);
            this.flowLayoutPanel1.Controls.Add(this.chkErrors);
            this.flowLayoutPanel1.Controls.Add(this.chkWarnings);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(4, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(464, 22);
            this.flowLayoutPanel1.TabIndex = 4;
            this.flowLayoutPanel1.Visible = false;
            // 
            // chkToggleExpandAll
            // 
            this.chkToggleExpandAll.AutoSize = true;
            this.chkToggleExpandAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkToggleExpandAll.Location = new System.Drawing.Point(3, 3);
            this.chkToggleExpandAll.Name = "chkToggleExpandAll";
            this.chkToggleExpandAll.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chkToggleExpandAll.Size = new System.Drawing.Size(125, 17);
            this.chkToggleExpandAll.TabIndex = 4;
            this.chkToggleExpandAll.Text = "Expand/Collapse All";
            this.chkToggleExpandAll.UseVisualStyleBackColor = true;
            this.chkToggleExpandAll.CheckedChanged += new System.EventHandler(this.chkToggleExpandAll_CheckedChanged);
            // 
            // chkUseFilter
            // 
            this.chkUseFilter.AutoSize = true;
            this.chkUseFilter.Checked = true;
            this.chkUseFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkUseFilter.Location = new System.Drawing.Point(134, 3);
            this.chkUseFilter.Name = "chkUseFilter";
            this.chkUseFilter.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chkUseFilter.Size = new System.Drawing.Size(71, 17);
            this.chkUseFilter.TabIndex = 5;
            this.chkUseFilter.Text = "Use filter";
            this.chkUseFilter.UseVisualStyleBackColor = true;
            this.chkUseFilter.CheckedChanged += new System.EventHandler(this.chkUseFilter_CheckedChanged);
            // 
            // chkErrors
            // 
            this.chkErrors.AutoSize = true;
            this.chkErrors.Checked = true;
            this.chkErrors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkErrors.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkErrors.Location = new System.Drawing.Point(211, 3);
            this.chkErrors.Name = "chkErrors";
            this.chkErrors.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chkErrors.Size = new System.Drawing.Size(57, 17);
            this.chkErrors.TabIndex = 6;
            this.chkErrors.Text = "Errors";
            this.chkErrors.UseVisualStyleBackColor = true;
            this.chkErrors.CheckedChanged += new System.EventHandler(this.ChkErrors_CheckedChange);
            // 
            // chkWarnings
            // 
            this.chkWarnings.AutoSize = true;
            this.chkWarnings.Checked = true;
            this.chkWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWarnings.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkWarnings.Location = new System.Drawing.Point(274, 3);
            this.chkWarnings.Name = "chkWarnings";
            this.chkWarnings.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chkWarnings.Size = new System.Drawing.Size(75, 17);
            this.chkWarnings.TabIndex = 7;
            this.chkWarnings.Text = "Warnings";
            this.chkWarnings.UseVisualStyleBackColor = true;
            this.chkWarnings.CheckedChanged += new System.EventHandler(this.ChkWarnings_CheckedChanged);
            // 
            // btnToggleValidationFilesFilter
            // 
            this.btnToggleValidationFilesFilter.AutoSize = true;
            this.btnToggleValidationFilesFilter.Location = new System.Drawing.Point(335, 28);
            this.btnToggleValidationFilesFilter.MinimumSize = new System.Drawing.Size(107, 39);
            this.btnToggleValidationFilesFilter.Name = "btnToggleValidationFilesFilter";
            this.btnToggleValidationFilesFilter.Size = new System.Drawing.Size(107, 39);
            this.btnToggleValidationFilesFilter.TabIndex = 7;
            this.btnToggleValidationFilesFilter.Text = "Show all";
            this.btnToggleValidationFilesFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToggleValidationFilesFilter.UseVisualStyleBackColor = true;
            this.btnToggleValidationFilesFilter.Click += new System.EventHandler(this.OnToggleValidationFilesFilterClicked);
            // 
            // cmdWebValidation
            // 
            this.cmdWebValidation.Location = new System.Drawing.Point(290, 28);
            this.cmdWebValidation.Name = "cmdWebValidation";
            this.cmdWebValidation.Size = new System.Drawing.Size(39, 39);
            this.cmdWebValidation.TabIndex = 6;
            this.cmdWebValidation.Text = "Web Validation";
            this.cmdWebValidation.UseVisualStyleBackColor = true;
            this.cmdWebValidation.Click += new System.EventHandler(this.CmdWebValidation_Click);
            // 
            // cmdChangeView
            // 
            this.cmdChangeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cmdChangeView.Location = new System.Drawing.Point(84, 28);
            this.cmdChangeView.Name = "cmdChangeView";
            this.cmdChangeView.Size = new System.Drawing.Size(120, 39);
            this.cmdChangeView.TabIndex = 5;
            this.cmdChangeView.Text = "Change view";
            this.cmdChangeView.UseVisualStyleBackColor = true;
            this.cmdChangeView.Click += new System.EventHandler(this.cmdChangeView_Click);
            // 
            // cmdLog
            // 
            this.cmdLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cmdLog.Location = new System.Drawing.Point(204, 28);
            this.cmdLog.Name = "cmdLog";
            this.cmdLog.Size = new System.Drawing.Size(80, 39);
            this.cmdLog.TabIndex = 4;
            this.cmdLog.Text = "Log";
            this.cmdLog.UseVisualStyleBackColor = true;
            // 
            // cmdSettings
            // 
            this.cmdSettings.Location = new System.Drawing.Point(44, 28);
            this.cmdSettings.Name = "cmdSettings";
            this.cmdSettings.Size = new System.Drawing.Size(39, 39);
            this.cmdSettings.TabIndex = 3;
            this.cmdSettings.Text = "settings";
            this.cmdSettings.UseVisualStyleBackColor = true;
            this.cmdSettings.Click += new System.EventHandler(this.cmdSettings_Click);
            // 
            // cboValidationFile
            // 
            this.cboValidationFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboValidationFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValidationFile.FormattingEnabled = true;
            this.cboValidationFile.Location = new System.Drawing.Point(4, 4);
            this.cboValidationFile.Name = "cboValidationFile";
            this.cboValidationFile.DataSource = this.validationFilesBindingSource;
            this.cboValidationFile.DisplayMember = "Name";
            this.cboValidationFile.Size = new System.Drawing.Size(464, 21);
            this.cboValidationFile.TabIndex = 2;
            // 
            // cmdRefreshValidation
            // 
            this.cmdRefreshValidation.Location = new System.Drawing.Point(4, 28);
            this.cmdRefreshValidation.Name = "cmdRefreshValidation";
            this.cmdRefreshValidation.Size = new System.Drawing.Size(39, 39);
            this.cmdRefreshValidation.TabIndex = 1;
            this.cmdRefreshValidation.Text = "refresh";
            this.cmdRefreshValidation.UseVisualStyleBackColor = true;
            // 
            // PanelForValidation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(285, 0);
            this.Name = "PanelForValidation";
            this.Size = new System.Drawing.Size(472, 346);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datasetResultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.Button cmdRefreshValidation;
        private System.Windows.Forms.ComboBox cboValidationFile;
        private System.Windows.Forms.Button cmdSettings;
        private System.Windows.Forms.Button cmdLog;
        private System.Windows.Forms.Button cmdChangeView;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox chkToggleExpandAll;
        private System.Windows.Forms.CheckBox chkUseFilter;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button cmdWebValidation;
        private System.Windows.Forms.CheckBox chkErrors;
        private System.Windows.Forms.CheckBox chkWarnings;
        private System.Windows.Forms.Button btnToggleValidationFilesFilter;
        private System.Windows.Forms.BindingSource datasetResultBindingSource;
        private System.Windows.Forms.BindingSource validationFilesBindingSource;
    }
}
