namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    partial class ScoringControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.scoringGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.scoringGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // scoringGrid
            // 
            this.scoringGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scoringGrid.Location = new System.Drawing.Point(0, 0);
            this.scoringGrid.Name = "scoringGrid";
            this.scoringGrid.Size = new System.Drawing.Size(820, 426);
            this.scoringGrid.TabIndex = 0;
            this.scoringGrid.Tag = "GridSTAT";
            this.scoringGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.scoringGrid.DisplayLayout.MaxRowScrollRegions = 1;
            // 
            // ScoringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scoringGrid);
            this.Name = "ScoringControl";
            this.Size = new System.Drawing.Size(820, 426);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.scoringGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid scoringGrid;
    }
}
