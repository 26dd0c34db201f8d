namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
	partial class SearchAndReplaceDialog
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridReplacements;
		private System.Windows.Forms.Panel panelTopControls;
		private System.Windows.Forms.Panel panelBottomControl;
		private TORLATIX.Core.UI.ButtonBase btnAddReplacement;
		private System.Windows.Forms.CheckBox chkIncludeAllSectionObjects;
		private TORLATIX.Core.UI.ButtonBase cmdReplace;

		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SearchField");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReplaceAlways");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SearchValue");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReplaceValue");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Actions", 0);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			this.gridReplacements = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.panelTopControls = new System.Windows.Forms.Panel();
			this.panelBottomControl = new System.Windows.Forms.Panel();
			this.btnAddReplacement = new TORLATIX.Core.UI.ButtonBase();
			this.cmdReplace = new TORLATIX.Core.UI.ButtonBase();
			this.chkIncludeAllSectionObjects = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.panelContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridReplacements)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(755, 4);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(206, 4);
			// 
			// cmdHelp
			// 
			this.cmdHelp.Location = new System.Drawing.Point(551, 4);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(653, 4);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdOpenFile
			// 
			this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.cmdReplace);
			this.panelBottom.Controls.Add(this.chkIncludeAllSectionObjects);
			this.panelBottom.Location = new System.Drawing.Point(0, 405);
			this.panelBottom.Size = new System.Drawing.Size(859, 50);
			this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
			this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
			this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
			this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
			this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
			this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
			this.panelBottom.Controls.SetChildIndex(this.cmdReplace, 0);
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.btnAddReplacement);
			this.panelContent.Controls.Add(this.panelBottomControl);
			this.panelContent.Controls.Add(this.panelTopControls);
			this.panelContent.Controls.Add(this.gridReplacements);
			this.panelContent.Location = new System.Drawing.Point(0, 42);
			this.panelContent.Size = new System.Drawing.Size(859, 363);
			// 
			// gridReplacements
			// 
			this.gridReplacements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridReplacements.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			ultraGridColumn1.Width = 282;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
			ultraGridColumn2.Width = 104;
			appearance1.BackColorDisabled = System.Drawing.SystemColors.InactiveCaption;
			ultraGridColumn3.CellAppearance = appearance1;
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
			ultraGridColumn3.NullText = "Empty fields";
			ultraGridColumn3.Width = 214;
			appearance2.BackColorDisabled = System.Drawing.SystemColors.InactiveCaption;
			ultraGridColumn4.CellAppearance = appearance2;
			ultraGridColumn4.Header.VisiblePosition = 3;
			ultraGridColumn4.Width = 211;
			ultraGridColumn5.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
			ultraGridColumn5.Header.VisiblePosition = 4;
			ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
			ultraGridColumn5.Width = 20;
			ultraGridBand1.Columns.AddRange(new object[] {
			ultraGridColumn1,
			ultraGridColumn2,
			ultraGridColumn3,
			ultraGridColumn4,
			ultraGridColumn5});
			this.gridReplacements.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.gridReplacements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.gridReplacements.Location = new System.Drawing.Point(3, 16);
			this.gridReplacements.Name = "gridReplacements";
			this.gridReplacements.Size = new System.Drawing.Size(852, 268);
			this.gridReplacements.TabIndex = 1;
			this.gridReplacements.Text = "gridReplaceConditions";
			this.gridReplacements.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GridReplacements_KeyPress);
			this.gridReplacements.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridReplacements_InitializeLayout);
			this.gridReplacements.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GridReplacementsOnInitializeRow);
			this.gridReplacements.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridReplacements_CellChange);
			this.gridReplacements.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridReplacements_ClickCellButton);
			this.gridReplacements.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.gridReplacements_BeforeCellDeactivate);
			this.gridReplacements.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridReplacements_KeyDown);
			// 
			// panelTopControls
			// 
			this.panelTopControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopControls.Location = new System.Drawing.Point(0, 0);
			this.panelTopControls.Name = "panelTopControls";
			this.panelTopControls.Size = new System.Drawing.Size(859, 10);
			this.panelTopControls.TabIndex = 3;
			this.panelTopControls.Visible = false;
			// 
			// panelBottomControl
			// 
			this.panelBottomControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelBottomControl.Location = new System.Drawing.Point(3, 290);
			this.panelBottomControl.Name = "panelBottomControl";
			this.panelBottomControl.Size = new System.Drawing.Size(799, 47);
			this.panelBottomControl.TabIndex = 4;
			// 
			// btnAddReplacement
			// 
			this.btnAddReplacement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.btnAddReplacement.Appearance = appearance3;
			this.btnAddReplacement.ImageSize = new System.Drawing.Size(32, 32);
			this.btnAddReplacement.Location = new System.Drawing.Point(807, 289);
			this.btnAddReplacement.Name = "btnAddReplacement";
			this.btnAddReplacement.Size = new System.Drawing.Size(48, 48);
			this.btnAddReplacement.TabIndex = 5;
			this.btnAddReplacement.TooltipText = "";
			this.btnAddReplacement.TooltipTitle = "";
			this.btnAddReplacement.Click += new System.EventHandler(this.btnAddReplacement_Click);
			// 
			// chkIncludeAllSectionObjects
			// 
			this.chkIncludeAllSectionObjects.Location = new System.Drawing.Point(110, 20);
			this.chkIncludeAllSectionObjects.Name = "chkIncludeAllSectionObjects";
			this.chkIncludeAllSectionObjects.Size = new System.Drawing.Size(400, 20);
			this.chkIncludeAllSectionObjects.TabIndex = 0;
			this.chkIncludeAllSectionObjects.Text = "Include all Section type objects";
			this.chkIncludeAllSectionObjects.UseVisualStyleBackColor = true;
			// 
			// cmdReplace
			// 
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.cmdReplace.Appearance = appearance4;
			this.cmdReplace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmdReplace.ImageAlign = Infragistics.Win.HAlign.Default;
			this.cmdReplace.ImageSize = new System.Drawing.Size(32, 32);
			this.cmdReplace.Location = new System.Drawing.Point(2, 4);
			this.cmdReplace.Name = "cmdReplace";
			this.cmdReplace.Size = new System.Drawing.Size(100, 44);
			this.cmdReplace.TabIndex = 6;
			this.cmdReplace.Text = "Replace";
			this.cmdReplace.TooltipText = "";
			this.cmdReplace.TooltipTitle = "";
			this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
			// 
			// SearchAndReplaceDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(859, 455);
			this.MinimumSize = new System.Drawing.Size(665, 457);
			this.Name = "SearchAndReplaceDialog";
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridReplacements)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
