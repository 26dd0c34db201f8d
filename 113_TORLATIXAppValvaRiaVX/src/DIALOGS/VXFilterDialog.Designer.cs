namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    partial class VXFilterDialog
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridConditions;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ultraDateTimeEditor1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboUserFilters;
        private Infragistics.Win.Misc.UltraLabel lblLoadFilter;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private System.Windows.Forms.BindingSource vXFilterGridItemBindingSource;
        private System.Windows.Forms.Label lblMatchRecordsMessage;
        private TORLATIX.Core.UI.ButtonBase btnAddCondition;
        private Infragistics.Win.Misc.UltraButton btnNewQuery;
        private Infragistics.Win.Misc.UltraButton btnDelete;
        private Infragistics.Win.Misc.UltraButton btnSave;
        private TORLATIX.Core.UI.ButtonBase btnShowMathRecordsCount;
        private TORLATIX.Core.UI.ButtonBase btnApplyFilter;
        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private System.Windows.Forms.Label lblFilterBasedOn;
        private System.Windows.Forms.Label lblOfTheFollowingConditions;
        private Infragistics.Win.Misc.UltraFlowLayoutManager uflnAllAnyCondition;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboAllAny;
        private System.Windows.Forms.CheckBox cbxFilterEmptyValues;
        private System.Windows.Forms.CheckBox cbxIncludeConnected;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("VxFilterGridItem", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilterField");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CompareOperator");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilterValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SearchFieldColumn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Actions", 0);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VXFilterDialog));
            this.gridConditions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDateTimeEditor1 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.comboUserFilters = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblLoadFilter = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.lblMatchRecordsMessage = new System.Windows.Forms.Label();
            this.btnShowMathRecordsCount = new TORLATIX.Core.UI.ButtonBase();
            this.btnAddCondition = new TORLATIX.Core.UI.ButtonBase();
            this.btnNewQuery = new Infragistics.Win.Misc.UltraButton();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.btnSave = new Infragistics.Win.Misc.UltraButton();
            this.btnApplyFilter = new TORLATIX.Core.UI.ButtonBase();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this.cbxFilterEmptyValues = new System.Windows.Forms.CheckBox();
            this.lblFilterBasedOn = new System.Windows.Forms.Label();
            this.comboAllAny = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblOfTheFollowingConditions = new System.Windows.Forms.Label();
            this.cbxIncludeConnected = new System.Windows.Forms.CheckBox();
            this.uflnAllAnyCondition = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.vXFilterGridItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboUserFilters)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboAllAny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uflnAllAnyCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vXFilterGridItemBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(613, 35);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 35);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(104, 35);
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(409, 35);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(511, 35);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnApplyFilter);
            this.panelBottom.Controls.Add(this.btnAddCondition);
            this.panelBottom.Controls.Add(this.btnShowMathRecordsCount);
            this.panelBottom.Controls.Add(this.cbxIncludeConnected);
            this.panelBottom.Location = new System.Drawing.Point(0, 356);
            this.panelBottom.Size = new System.Drawing.Size(717, 82);
            this.panelBottom.Controls.SetChildIndex(this.cbxIncludeConnected, 0);
            this.panelBottom.Controls.SetChildIndex(this.lblDsc, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.btnShowMathRecordsCount, 0);
            this.panelBottom.Controls.SetChildIndex(this.btnAddCondition, 0);
            this.panelBottom.Controls.SetChildIndex(this.btnApplyFilter, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.btnDelete);
            this.panelContent.Controls.Add(this.btnSave);
            this.panelContent.Controls.Add(this.btnNewQuery);
            this.panelContent.Controls.Add(this.ultraPanel2);
            this.panelContent.Controls.Add(this.ultraPanel1);
            this.panelContent.Controls.Add(this.lblLoadFilter);
            this.panelContent.Controls.Add(this.comboUserFilters);
            this.panelContent.Controls.Add(this.gridConditions);
            this.panelContent.Controls.Add(this.ultraDateTimeEditor1);
            this.panelContent.Size = new System.Drawing.Size(717, 356);
            // 
            // gridConditions
            // 
            this.gridConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridConditions.DataSource = this.vXFilterGridItemBindingSource;
            this.gridConditions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 400;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 168;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
            ultraGridColumn3.Width = 117;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.Width = 231;
            ultraGridColumn5.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.MaxWidth = 20;
            ultraGridColumn5.MinLength = 20;
            ultraGridColumn5.MinWidth = 20;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn5.Width = 20;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            this.gridConditions.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance2.BackColor = System.Drawing.Color.LemonChiffon;
            this.gridConditions.DisplayLayout.Override.ActiveRowAppearance = appearance2;
            this.gridConditions.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gridConditions.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
            this.gridConditions.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.gridConditions.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.gridConditions.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.gridConditions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridConditions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridConditions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridConditions.Location = new System.Drawing.Point(5, 72);
            this.gridConditions.Name = "gridConditions";
            this.gridConditions.Size = new System.Drawing.Size(707, 238);
            this.gridConditions.TabIndex = 0;
            this.gridConditions.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridConditions_AfterCellUpdate);
            this.gridConditions.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridConditions_InitializeLayout);
            this.gridConditions.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridConditions_InitializeRow);
            this.gridConditions.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.gridConditions_BeforeRowActivate);
            this.gridConditions.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridConditions_CellChange);
            this.gridConditions.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridConditions_ClickCellButton);
            this.gridConditions.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridConditions_AfterCellListCloseUp);
            this.gridConditions.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.gridConditions_BeforeCellUpdate);
            // 
            // ultraDateTimeEditor1
            // 
            this.ultraDateTimeEditor1.DateTime = new System.DateTime(2014, 8, 20, 0, 0, 0, 0);
            this.ultraDateTimeEditor1.Location = new System.Drawing.Point(331, 109);
            this.ultraDateTimeEditor1.Name = "ultraDateTimeEditor1";
            this.ultraDateTimeEditor1.Size = new System.Drawing.Size(144, 21);
            this.ultraDateTimeEditor1.TabIndex = 6;
            this.ultraDateTimeEditor1.Value = new System.DateTime(2014, 8, 20, 0, 0, 0, 0);
            // 
            // comboUserFilters
            // 
            this.comboUserFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboUserFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboUserFilters.Location = new System.Drawing.Point(112, 12);
            this.comboUserFilters.MaximumSize = new System.Drawing.Size(504, 24);
            this.comboUserFilters.MinimumSize = new System.Drawing.Size(180, 24);
            this.comboUserFilters.Name = "comboUserFilters";
            this.comboUserFilters.Size = new System.Drawing.Size(304, 24);
            this.comboUserFilters.TabIndex = 8;
            this.comboUserFilters.ValueChanged += new System.EventHandler(this.comboUserFilters_ValueChanged);
            // 
            // lblLoadFilter
            // 
            appearance3.TextHAlignAsString = "Left";
            this.lblLoadFilter.Appearance = appearance3;
            this.lblLoadFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadFilter.Location = new System.Drawing.Point(5, 16);
            this.lblLoadFilter.Name = "lblLoadFilter";
            this.lblLoadFilter.Size = new System.Drawing.Size(100, 21);
            this.lblLoadFilter.TabIndex = 11;
            this.lblLoadFilter.Text = "Load filter";
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.lblMatchRecordsMessage);
            this.ultraPanel1.Location = new System.Drawing.Point(2, 316);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(713, 34);
            this.ultraPanel1.TabIndex = 12;
            // 
            // lblMatchRecordsMessage
            // 
            this.lblMatchRecordsMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMatchRecordsMessage.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblMatchRecordsMessage.Location = new System.Drawing.Point(6, 8);
            this.lblMatchRecordsMessage.Name = "lblMatchRecordsMessage";
            this.lblMatchRecordsMessage.Size = new System.Drawing.Size(582, 18);
            this.lblMatchRecordsMessage.TabIndex = 0;
            this.lblMatchRecordsMessage.Text = "lblMatchRecordsMessage";
            this.lblMatchRecordsMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnShowMathRecordsCount
            // 
            this.btnShowMathRecordsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance4.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_15_filter_info;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnShowMathRecordsCount.Appearance = appearance4;
            this.btnShowMathRecordsCount.ImageSize = new System.Drawing.Size(32, 32);
            this.btnShowMathRecordsCount.Location = new System.Drawing.Point(262, 35);
            this.btnShowMathRecordsCount.Name = "btnShowMathRecordsCount";
            this.btnShowMathRecordsCount.Size = new System.Drawing.Size(100, 44);
            this.btnShowMathRecordsCount.TabIndex = 8;
            this.btnShowMathRecordsCount.TooltipText = "";
            this.btnShowMathRecordsCount.TooltipTitle = "";
            this.btnShowMathRecordsCount.Click += new System.EventHandler(this.btnShowMathRecordsCount_Click);
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_add_new3;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAddCondition.Appearance = appearance5;
            this.btnAddCondition.ImageSize = new System.Drawing.Size(32, 32);
            this.btnAddCondition.Location = new System.Drawing.Point(345, 35);
            this.btnAddCondition.Name = "btnAddCondition";
            this.btnAddCondition.Size = new System.Drawing.Size(100, 44);
            this.btnAddCondition.TabIndex = 6;
            this.btnAddCondition.TooltipText = "";
            this.btnAddCondition.TooltipTitle = "";
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // btnNewQuery
            // 
            this.btnNewQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance6.Image = resources.GetObject("appearance6.Image");
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNewQuery.Appearance = appearance6;
            this.btnNewQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewQuery.Location = new System.Drawing.Point(429, 11);
            this.btnNewQuery.Name = "btnNewQuery";
            this.btnNewQuery.Size = new System.Drawing.Size(41, 26);
            this.btnNewQuery.TabIndex = 13;
            this.btnNewQuery.Click += new System.EventHandler(this.btnNewQuery_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Delete_32x32;
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDelete.Appearance = appearance7;
            this.btnDelete.Location = new System.Drawing.Point(523, 11);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(41, 26);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Save_32x32;
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnSave.Appearance = appearance8;
            this.btnSave.Location = new System.Drawing.Point(476, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(41, 26);
            this.btnSave.TabIndex = 15;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnApplyFilter
            // 
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnApplyFilter.Appearance = appearance1;
            this.btnApplyFilter.ImageSize = new System.Drawing.Size(32, 32);
            this.btnApplyFilter.Location = new System.Drawing.Point(156, 35);
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Size = new System.Drawing.Size(100, 44);
            this.btnApplyFilter.TabIndex = 13;
            this.btnApplyFilter.TooltipText = "";
            this.btnApplyFilter.TooltipTitle = "";
            this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this.cbxFilterEmptyValues);
            this.ultraPanel2.ClientArea.Controls.Add(this.lblFilterBasedOn);
            this.ultraPanel2.ClientArea.Controls.Add(this.comboAllAny);
            this.ultraPanel2.ClientArea.Controls.Add(this.lblOfTheFollowingConditions);
            // 
            // ultraPanel2
            // 
            this.ultraPanel2.Location = new System.Drawing.Point(0, 37);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(713, 34);
            this.ultraPanel2.TabIndex = 13;
            this.ultraPanel2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cbxFilterEmptyValues
            // 
            this.cbxFilterEmptyValues.AutoSize = true;
            this.cbxFilterEmptyValues.Location = new System.Drawing.Point(5, 8);
            this.cbxFilterEmptyValues.Name = "cbxFilterEmptyValues";
            this.cbxFilterEmptyValues.Size = new System.Drawing.Size(126, 17);
            this.cbxFilterEmptyValues.TabIndex = 16;
            this.cbxFilterEmptyValues.Text = "cbxFilterEmptyValues";
            this.cbxFilterEmptyValues.UseVisualStyleBackColor = true;
            // 
            // lblFilterBasedOn
            // 
            this.lblFilterBasedOn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilterBasedOn.AutoSize = true;
            this.lblFilterBasedOn.Location = new System.Drawing.Point(136, 10);
            this.lblFilterBasedOn.Name = "lblFilterBasedOn";
            this.lblFilterBasedOn.Size = new System.Drawing.Size(76, 13);
            this.lblFilterBasedOn.TabIndex = 0;
            this.lblFilterBasedOn.Text = "Filter based on";
            this.lblFilterBasedOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboAllAny
            // 
            this.comboAllAny.Location = new System.Drawing.Point(217, 6);
            this.comboAllAny.Name = "comboAllAny";
            this.comboAllAny.Size = new System.Drawing.Size(118, 21);
            this.comboAllAny.TabIndex = 2;
            // 
            // lblOfTheFollowingConditions
            // 
            this.lblOfTheFollowingConditions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOfTheFollowingConditions.AutoSize = true;
            this.lblOfTheFollowingConditions.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOfTheFollowingConditions.Location = new System.Drawing.Point(340, 10);
            this.lblOfTheFollowingConditions.Name = "lblOfTheFollowingConditions";
            this.lblOfTheFollowingConditions.Size = new System.Drawing.Size(132, 13);
            this.lblOfTheFollowingConditions.TabIndex = 1;
            this.lblOfTheFollowingConditions.Text = "of the following conditions:";
            this.lblOfTheFollowingConditions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxIncludeConnected
            // 
            this.cbxIncludeConnected.AutoSize = true;
            this.cbxIncludeConnected.Location = new System.Drawing.Point(5, 5);
            this.cbxIncludeConnected.Name = "cbxIncludeConnected";
            this.cbxIncludeConnected.Size = new System.Drawing.Size(130, 17);
            this.cbxIncludeConnected.TabIndex = 16;
            this.cbxIncludeConnected.Text = "cbxIncludeConnected";
            this.cbxIncludeConnected.UseVisualStyleBackColor = true;
            // 
            // uflnAllAnyCondition
            // 
            this.uflnAllAnyCondition.ContainerControl = this.ultraPanel2.ClientArea;
            this.uflnAllAnyCondition.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // vXFilterGridItemBindingSource
            // 
            this.vXFilterGridItemBindingSource.DataSource = typeof(TORLATIX.App.ValvaRia.VX.Models.VxFilterGridItem);
            // 
            // VXFilterDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 438);
            this.MinimumSize = new System.Drawing.Size(600, 440);
            this.Name = "VXFilterDialog";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.VXFilterDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboUserFilters)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ClientArea.PerformLayout();
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboAllAny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uflnAllAnyCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vXFilterGridItemBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
