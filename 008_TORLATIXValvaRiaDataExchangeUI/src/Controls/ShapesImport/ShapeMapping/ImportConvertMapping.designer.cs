namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    partial class ImportConvertMapping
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand band1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("From");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("To");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Delete");
            this.grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 20);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(104, 20);
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(2, 33);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(104, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Click += new System.EventHandler(this.AddRow);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 352);
            this.panelBottom.Size = new System.Drawing.Size(310, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.grid);
            this.panelContent.Size = new System.Drawing.Size(310, 352);
            // 
            // grid
            // 
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Edit;
            ultraGridColumn1.Width = 128;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 124;
            ultraGridColumn3.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            ultraGridColumn3.Header.Caption = "";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.MaxWidth = 20;
            ultraGridColumn3.MinWidth = 20;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn3.Width = 20;
            band1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.grid.DisplayLayout.BandsSerializer.Add(band1);
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(310, 352);
            this.grid.TabIndex = 0;
            this.grid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grid_InitializeLayout);
            this.grid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grid_ClickCellButton);
            // 
            // ImportConvertMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 402);
            this.Name = "ImportConvertMapping";
            this.Text = "ImportConvertMapping";
            this.Title = "ImportConvertMapping";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        private Infragistics.Win.UltraWinGrid.UltraGrid grid;


        #endregion
    }
}
