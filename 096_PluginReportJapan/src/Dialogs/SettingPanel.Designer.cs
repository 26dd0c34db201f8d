namespace PluginReportJapan.Dialogs
{
    partial class SettingPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CheckItem");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("CheckItem");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Check list");
            this.ugCheckList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource2 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.cbShowDialogWhenSaveSection = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ugCheckList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // ugCheckList
            // 
            this.ugCheckList.DataSource = this.ultraDataSource2;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 300;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1});
            this.ugCheckList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugCheckList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugCheckList.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugCheckList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugCheckList.Location = new System.Drawing.Point(0, 0);
            this.ugCheckList.Name = "ugCheckList";
            this.ugCheckList.Size = new System.Drawing.Size(395, 183);
            this.ugCheckList.TabIndex = 1;
            this.ugCheckList.Text = "CheckList";
            this.ugCheckList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugCheckList_InitializeLayout);
            this.ugCheckList.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugCheckList_CellChange);
            // 
            // ultraDataSource2
            // 
            this.ultraDataSource2.Band.Columns.AddRange(new object[] {
            ultraDataColumn1});
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(3, 212);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ultraDataSource1
            // 
            this.ultraDataSource1.Band.Columns.AddRange(new object[] {
            ultraDataColumn2});
            // 
            // cbShowDialogWhenSaveSection
            // 
            this.cbShowDialogWhenSaveSection.AutoSize = true;
            this.cbShowDialogWhenSaveSection.Location = new System.Drawing.Point(3, 189);
            this.cbShowDialogWhenSaveSection.Name = "cbShowDialogWhenSaveSection";
            this.cbShowDialogWhenSaveSection.Size = new System.Drawing.Size(339, 17);
            this.cbShowDialogWhenSaveSection.TabIndex = 3;
            this.cbShowDialogWhenSaveSection.Text = "Show dialog with the comments and check list after saving section";
            this.cbShowDialogWhenSaveSection.UseVisualStyleBackColor = true;
            this.cbShowDialogWhenSaveSection.CheckedChanged += new System.EventHandler(this.cbShowDialogWhenSaveSection_CheckedChanged);
            // 
            // SettingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbShowDialogWhenSaveSection);
            this.Controls.Add(this.ugCheckList);
            this.Controls.Add(this.btnSave);
            this.Name = "SettingPanel";
            this.Size = new System.Drawing.Size(395, 340);
            ((System.ComponentModel.ISupportInitialize)(this.ugCheckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid ugCheckList;
        private System.Windows.Forms.Button btnSave;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource2;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
        private System.Windows.Forms.CheckBox cbShowDialogWhenSaveSection;
    }
}
