namespace TORLATIX.App.ValvaRia.VX
{
    partial class WorkOrderMassplanningDialog
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlBottomRightButtons;
        private global::TORLATIX.Core.UI.ButtonCancel cmdCancel;
        private global::TORLATIX.Core.UI.ButtonOK cmdOk;
        private System.Windows.Forms.Panel pnlTopMethods;
        private System.Windows.Forms.Panel pnlRightMethods;
        private System.Windows.Forms.Panel pnlList;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdMain;
        private System.Windows.Forms.Button cmdViewDetail;
        private System.Windows.Forms.Button cmdViewGroup;
        private System.Windows.Forms.Button cmdAlt3;
        private System.Windows.Forms.Button cmdAlt2;
        private System.Windows.Forms.Button cmdAlt1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox cboJob;
        private System.Windows.Forms.Label lblJobSelection;
        private System.Windows.Forms.ComboBox cboJobVariant;
        private System.Windows.Forms.Label lblJobVariantSelection;
        private System.Windows.Forms.Button cmdViewByServiceGrade;
        private System.Windows.Forms.Button cmdViewByStructuralGrade;
        private System.Windows.Forms.Button cmdViewSectionGeneral;
        private System.Windows.Forms.ProgressBar barProgress;
        private System.Windows.Forms.Button cmdOverview;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdOverview;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderMassplanningDialog));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cboJob = new System.Windows.Forms.ComboBox();
            this.lblJobSelection = new System.Windows.Forms.Label();
            this.cboJobVariant = new System.Windows.Forms.ComboBox();
            this.lblJobVariantSelection = new System.Windows.Forms.Label();
            this.pnlBottomRightButtons = new System.Windows.Forms.Panel();
            this.cmdCancel = new global::TORLATIX.Core.UI.ButtonCancel();
            this.cmdOk = new global::TORLATIX.Core.UI.ButtonOK();
            this.pnlTopMethods = new System.Windows.Forms.Panel();
            this.cmdOverview = new System.Windows.Forms.Button();
            this.cmdViewByServiceGrade = new System.Windows.Forms.Button();
            this.cmdViewByStructuralGrade = new System.Windows.Forms.Button();
            this.cmdViewDetail = new System.Windows.Forms.Button();
            this.cmdViewSectionGeneral = new System.Windows.Forms.Button();
            this.cmdViewGroup = new System.Windows.Forms.Button();
            this.pnlRightMethods = new System.Windows.Forms.Panel();
            this.cmdAlt3 = new System.Windows.Forms.Button();
            this.cmdAlt2 = new System.Windows.Forms.Button();
            this.cmdAlt1 = new System.Windows.Forms.Button();
            this.pnlList = new System.Windows.Forms.Panel();
            this.grdOverview = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.grdMain = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.barProgress = new System.Windows.Forms.ProgressBar();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlBottomRightButtons.SuspendLayout();
            this.pnlTopMethods.SuspendLayout();
            this.pnlRightMethods.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.splitContainer1);
            this.pnlBottom.Controls.Add(this.pnlBottomRightButtons);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 472);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(910, 50);
            this.pnlBottom.TabIndex = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.cboJob);
            this.splitContainer1.Panel1.Controls.Add(this.lblJobSelection);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(10, 4, 4, 4);
            this.splitContainer1.Panel2.Controls.Add(this.cboJobVariant);
            this.splitContainer1.Panel2.Controls.Add(this.lblJobVariantSelection);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Size = new System.Drawing.Size(682, 50);
            this.splitContainer1.SplitterDistance = 329;
            this.splitContainer1.TabIndex = 1;
            // 
            // cboJob
            // 
            this.cboJob.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboJob.FormattingEnabled = true;
            this.cboJob.Location = new System.Drawing.Point(10, 20);
            this.cboJob.MaxLength = 100;
            this.cboJob.Name = "cboJob";
            this.cboJob.Size = new System.Drawing.Size(315, 21);
            this.cboJob.TabIndex = 1;
            this.cboJob.Visible = false;
            // 
            // lblJobSelection
            // 
            this.lblJobSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblJobSelection.Location = new System.Drawing.Point(10, 4);
            this.lblJobSelection.Name = "lblJobSelection";
            this.lblJobSelection.Size = new System.Drawing.Size(315, 16);
            this.lblJobSelection.TabIndex = 0;
            this.lblJobSelection.Text = "Select job or enter a new one";
            this.lblJobSelection.Visible = false;
            // 
            // cboJobVariant
            // 
            this.cboJobVariant.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboJobVariant.FormattingEnabled = true;
            this.cboJobVariant.Location = new System.Drawing.Point(4, 20);
            this.cboJobVariant.MaxLength = 100;
            this.cboJobVariant.Name = "cboJobVariant";
            this.cboJobVariant.Size = new System.Drawing.Size(341, 21);
            this.cboJobVariant.TabIndex = 2;
            this.cboJobVariant.Visible = false;
            // 
            // lblJobVariantSelection
            // 
            this.lblJobVariantSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblJobVariantSelection.Location = new System.Drawing.Point(4, 4);
            this.lblJobVariantSelection.Name = "lblJobVariantSelection";
            this.lblJobVariantSelection.Size = new System.Drawing.Size(341, 16);
            this.lblJobVariantSelection.TabIndex = 1;
            this.lblJobVariantSelection.Text = "Select variant for selected job or enter a new one";
            this.lblJobVariantSelection.Visible = false;
            // 
            // pnlBottomRightButtons
            // 
            this.pnlBottomRightButtons.Controls.Add(this.cmdCancel);
            this.pnlBottomRightButtons.Controls.Add(this.cmdOk);
            this.pnlBottomRightButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBottomRightButtons.Location = new System.Drawing.Point(682, 0);
            this.pnlBottomRightButtons.Name = "pnlBottomRightButtons";
            this.pnlBottomRightButtons.Size = new System.Drawing.Size(228, 50);
            this.pnlBottomRightButtons.TabIndex = 0;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.Location = new System.Drawing.Point(144, 8);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(78, 36);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Image = ((System.Drawing.Image)(resources.GetObject("cmdOk.Image")));
            this.cmdOk.Location = new System.Drawing.Point(66, 8);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 36);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Text = "OK";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOk.UseVisualStyleBackColor = true;
            // 
            // pnlTopMethods
            // 
            this.pnlTopMethods.Controls.Add(this.cmdOverview);
            this.pnlTopMethods.Controls.Add(this.cmdViewByServiceGrade);
            this.pnlTopMethods.Controls.Add(this.cmdViewByStructuralGrade);
            this.pnlTopMethods.Controls.Add(this.cmdViewDetail);
            this.pnlTopMethods.Controls.Add(this.cmdViewGroup);
            this.pnlTopMethods.Controls.Add(this.cmdViewSectionGeneral);
            this.pnlTopMethods.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopMethods.Location = new System.Drawing.Point(0, 0);
            this.pnlTopMethods.Name = "pnlTopMethods";
            this.pnlTopMethods.Padding = new System.Windows.Forms.Padding(8);
            this.pnlTopMethods.Size = new System.Drawing.Size(910, 48);
            this.pnlTopMethods.TabIndex = 6;
            // 
            // cmdOverview
            // 
            this.cmdOverview.AutoSize = true;
            this.cmdOverview.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdOverview.Location = new System.Drawing.Point(548, 8);
            this.cmdOverview.Name = "cmdOverview";
            this.cmdOverview.Size = new System.Drawing.Size(108, 32);
            this.cmdOverview.TabIndex = 12;
            this.cmdOverview.Text = "Overview";
            this.cmdOverview.UseVisualStyleBackColor = true;
            this.cmdOverview.Click += new System.EventHandler(this.cmdOverview_Click);
            // 
            // cmdViewByServiceGrade
            // 
            this.cmdViewByServiceGrade.AutoSize = true;
            this.cmdViewByServiceGrade.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdViewByServiceGrade.Location = new System.Drawing.Point(440, 8);
            this.cmdViewByServiceGrade.Name = "cmdViewByServiceGrade";
            this.cmdViewByServiceGrade.Size = new System.Drawing.Size(108, 32);
            this.cmdViewByServiceGrade.TabIndex = 11;
            this.cmdViewByServiceGrade.Text = "By service grade";
            this.cmdViewByServiceGrade.UseVisualStyleBackColor = true;
            this.cmdViewByServiceGrade.Click += new System.EventHandler(this.cmdViewByServiceGrade_Click);
            // 
            // cmdViewByStructuralGrade
            // 
            this.cmdViewByStructuralGrade.AutoSize = true;
            this.cmdViewByStructuralGrade.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdViewByStructuralGrade.Location = new System.Drawing.Point(332, 8);
            this.cmdViewByStructuralGrade.Name = "cmdViewByStructuralGrade";
            this.cmdViewByStructuralGrade.Size = new System.Drawing.Size(108, 32);
            this.cmdViewByStructuralGrade.TabIndex = 10;
            this.cmdViewByStructuralGrade.Text = "By structural grade";
            this.cmdViewByStructuralGrade.UseVisualStyleBackColor = true;
            this.cmdViewByStructuralGrade.Click += new System.EventHandler(this.cmdViewByStructuralGrade_Click);
            // 
            // cmdViewDetail
            // 
            this.cmdViewDetail.AutoSize = true;
            this.cmdViewDetail.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdViewDetail.Location = new System.Drawing.Point(224, 8);
            this.cmdViewDetail.Name = "cmdViewDetail";
            this.cmdViewDetail.Size = new System.Drawing.Size(108, 32);
            this.cmdViewDetail.TabIndex = 1;
            this.cmdViewDetail.Text = "Detailed view";
            this.cmdViewDetail.UseVisualStyleBackColor = true;
            // 
            // cmdViewSectionGeneral
            // 
            this.cmdViewSectionGeneral.AutoSize = true;
            this.cmdViewSectionGeneral.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdViewSectionGeneral.Location = new System.Drawing.Point(8, 8);
            this.cmdViewSectionGeneral.Name = "cmdViewSectionGeneral";
            this.cmdViewSectionGeneral.Size = new System.Drawing.Size(108, 32);
            this.cmdViewSectionGeneral.TabIndex = 0;
            this.cmdViewSectionGeneral.Text = "Section general";
            this.cmdViewSectionGeneral.UseVisualStyleBackColor = true;
            // 
            // cmdViewGroup
            // 
            this.cmdViewGroup.AutoSize = true;
            this.cmdViewGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdViewGroup.Location = new System.Drawing.Point(116, 8);
            this.cmdViewGroup.Name = "cmdViewGroup";
            this.cmdViewGroup.Size = new System.Drawing.Size(108, 32);
            this.cmdViewGroup.TabIndex = 0;
            this.cmdViewGroup.Text = "Group view";
            this.cmdViewGroup.UseVisualStyleBackColor = true;
            // 
            // pnlRightMethods
            // 
            this.pnlRightMethods.Controls.Add(this.cmdAlt3);
            this.pnlRightMethods.Controls.Add(this.cmdAlt2);
            this.pnlRightMethods.Controls.Add(this.cmdAlt1);
            this.pnlRightMethods.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightMethods.Location = new System.Drawing.Point(824, 48);
            this.pnlRightMethods.Name = "pnlRightMethods";
            this.pnlRightMethods.Padding = new System.Windows.Forms.Padding(4);
            this.pnlRightMethods.Size = new System.Drawing.Size(86, 424);
            this.pnlRightMethods.TabIndex = 7;
            // 
            // cmdAlt3
            // 
            this.cmdAlt3.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdAlt3.Location = new System.Drawing.Point(4, 68);
            this.cmdAlt3.Name = "cmdAlt3";
            this.cmdAlt3.Size = new System.Drawing.Size(78, 32);
            this.cmdAlt3.TabIndex = 4;
            this.cmdAlt3.Text = "Alt 3";
            this.cmdAlt3.UseVisualStyleBackColor = true;
            // 
            // cmdAlt2
            // 
            this.cmdAlt2.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdAlt2.Location = new System.Drawing.Point(4, 36);
            this.cmdAlt2.Name = "cmdAlt2";
            this.cmdAlt2.Size = new System.Drawing.Size(78, 32);
            this.cmdAlt2.TabIndex = 3;
            this.cmdAlt2.Text = "Alt 2";
            this.cmdAlt2.UseVisualStyleBackColor = true;
            // 
            // cmdAlt1
            // 
            this.cmdAlt1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdAlt1.Location = new System.Drawing.Point(4, 4);
            this.cmdAlt1.Name = "cmdAlt1";
            this.cmdAlt1.Size = new System.Drawing.Size(78, 32);
            this.cmdAlt1.TabIndex = 2;
            this.cmdAlt1.Text = "Alt 1";
            this.cmdAlt1.UseVisualStyleBackColor = true;
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.grdOverview);
            this.pnlList.Controls.Add(this.grdMain);
            this.pnlList.Controls.Add(this.barProgress);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 48);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(10, 4, 4, 4);
            this.pnlList.Size = new System.Drawing.Size(824, 424);
            this.pnlList.TabIndex = 8;
            // 
            // grdOverview
            // 
            this.grdOverview.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdOverview.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOverview.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdOverview.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdOverview.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOverview.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdOverview.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.grdOverview.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.grdOverview.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdOverview.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdOverview.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdOverview.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOverview.Location = new System.Drawing.Point(10, 4);
            this.grdOverview.Name = "grdOverview";
            this.grdOverview.Size = new System.Drawing.Size(810, 396);
            this.grdOverview.TabIndex = 2;
            this.grdOverview.Text = "ultraGrid1";
            this.grdOverview.Visible = false;
            this.grdOverview.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.OnGridOverviewClickCellButton);
            // 
            // grdMain
            // 
            this.grdMain.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdMain.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdMain.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdMain.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.grdMain.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.grdMain.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdMain.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdMain.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(10, 4);
            this.grdMain.Name = "grdMain";
            this.grdMain.Size = new System.Drawing.Size(810, 396);
            this.grdMain.TabIndex = 0;
            this.grdMain.Text = "ultraGrid1";
            // 
            // barProgress
            // 
            this.barProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barProgress.Location = new System.Drawing.Point(10, 400);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(810, 20);
            this.barProgress.TabIndex = 1;
            this.barProgress.Visible = false;
            // 
            // WorkOrderMassplanningDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(910, 522);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlRightMethods);
            this.Controls.Add(this.pnlTopMethods);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkOrderMassplanningDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WorkOrderMassplanningDialog";
            this.pnlBottom.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlBottomRightButtons.ResumeLayout(false);
            this.pnlTopMethods.ResumeLayout(false);
            this.pnlTopMethods.PerformLayout();
            this.pnlRightMethods.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
