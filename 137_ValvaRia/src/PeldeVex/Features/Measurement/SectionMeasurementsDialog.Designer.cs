namespace PeldeVex.Features.Measurement
{
    partial class SectionMeasurementsDialog
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MeasurementRowViewModel", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Direction");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsSelected");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Measurement");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(COLUMN_ACTIONS, 0);
            this.measurementGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.measurementsGridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.combineMeasurementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ApplyAsSectionShape = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.measurementRowViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.measurementGrid)).BeginInit();
            this.measurementsGridContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measurementRowViewModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // measurementGrid
            // 
            this.measurementGrid.ContextMenuStrip = this.measurementsGridContextMenu;
            this.measurementGrid.DataSource = this.measurementRowViewModelBindingSource;
            this.measurementGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 25;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Width = 55;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Width = 91;
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Width = 44;
            ultraGridColumn5.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn5.Header.Caption = "";
            ultraGridColumn5.Header.VisiblePosition = 1;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn5.Width = 34;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            this.measurementGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.measurementGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.measurementGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.measurementGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.measurementGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.measurementGrid.Location = new System.Drawing.Point(0, 0);
            this.measurementGrid.Name = "measurementGrid";
            this.measurementGrid.Size = new System.Drawing.Size(270, 330);
            this.measurementGrid.TabIndex = 0;
            this.measurementGrid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnUpdate;
            this.measurementGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.measurementGrid_InitializeLayout);
            this.measurementGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.measurementGrid_InitializeRow);
            this.measurementGrid.AfterRowActivate += new System.EventHandler(this.measurementGrid_AfterRowActivate);
            this.measurementGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.measurementGrid_CellChange);
            this.measurementGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.measurementGrid_ClickCellButton);
            // 
            // measurementsGridContextMenu
            // 
            this.measurementsGridContextMenu.AccessibleName = "0c4b3c94-d1ba-4ede-8dd5-6cfbe4717da6";
            this.measurementsGridContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.measurementsGridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.combineMeasurementsToolStripMenuItem});
            this.measurementsGridContextMenu.Name = "measurementsGridContextMenu";
            this.measurementsGridContextMenu.Size = new System.Drawing.Size(239, 28);
            // 
            // combineMeasurementsToolStripMenuItem
            // 
            this.combineMeasurementsToolStripMenuItem.AccessibleName = "78aca54a-b6c2-4bb2-88d0-f70a872e3fbf";
            this.combineMeasurementsToolStripMenuItem.Name = "combineMeasurementsToolStripMenuItem";
            this.combineMeasurementsToolStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.combineMeasurementsToolStripMenuItem.Text = "Combine Measurements";
            this.combineMeasurementsToolStripMenuItem.Click += new System.EventHandler(this.CombineMeasurementsToolStripMenuItem_Click);
            // 
            // ApplyAsSectionShape
            // 
            this.ApplyAsSectionShape.AccessibleName = "f950e4fb-5a0c-4c77-8f81-807de1921bb4";
            this.ApplyAsSectionShape.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ApplyAsSectionShape.Location = new System.Drawing.Point(0, 0);
            this.ApplyAsSectionShape.Name = "ApplyAsSectionShape";
            this.ApplyAsSectionShape.Size = new System.Drawing.Size(270, 53);
            this.ApplyAsSectionShape.TabIndex = 29;
            this.ApplyAsSectionShape.Text = "Apply as section shape";
            this.ApplyAsSectionShape.UseVisualStyleBackColor = true;
            this.ApplyAsSectionShape.Click += new System.EventHandler(this.ApplyAsSectionShape_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(752, 386);
            this.splitContainer1.SplitterDistance = 270;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 30;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.measurementGrid);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.ApplyAsSectionShape);
            this.splitContainer2.Size = new System.Drawing.Size(270, 386);
            this.splitContainer2.SplitterDistance = 330;
            this.splitContainer2.SplitterWidth = 3;
            this.splitContainer2.TabIndex = 0;
            // 
            // measurementRowViewModelBindingSource
            // 
            this.measurementRowViewModelBindingSource.DataSource = typeof(PeldeVex.Features.Measurement.MeasurementRowViewModel);
            // 
            // SectionMeasurementsDialog
            // 
            this.AccessibleName = "9ef3ffeb-519b-4ada-ba59-e6f8cbe1c757";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SectionMeasurementsDialog";
            this.Size = new System.Drawing.Size(752, 386);
            ((System.ComponentModel.ISupportInitialize)(this.measurementGrid)).EndInit();
            this.measurementsGridContextMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.measurementRowViewModelBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid measurementGrid;
        private System.Windows.Forms.BindingSource measurementRowViewModelBindingSource;
        private System.Windows.Forms.Button ApplyAsSectionShape;
        private System.Windows.Forms.ContextMenuStrip measurementsGridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem combineMeasurementsToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
    }
}
