namespace TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter
{
    partial class GridDataViewer
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.topPanel = new System.Windows.Forms.Panel();
            this.lblFilterData = new System.Windows.Forms.Label();
            this.lblSelectLayer = new System.Windows.Forms.Label();
            this._filterCombo = new System.Windows.Forms.ComboBox();
            this._selectedLayerCombo = new System.Windows.Forms.ComboBox();
            this._actionButtonsControl = new ActionButtonsControl();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.True;
            this.grid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 37);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(724, 296);
            this.grid.TabIndex = 0;
            this.grid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.Grid_InitializeRow);
            this.grid.AfterRowActivate += new System.EventHandler(this.Grid_AfterRowActivate);
            this.grid.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.Grid_BeforeRowUpdate);
            this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDown);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.lblFilterData);
            this.topPanel.Controls.Add(this.lblSelectLayer);
            this.topPanel.Controls.Add(this._filterCombo);
            this.topPanel.Controls.Add(this._selectedLayerCombo);
            this.topPanel.Controls.Add(this._actionButtonsControl);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(724, 37);
            this.topPanel.TabIndex = 1;
            // 
            // lblFilterData
            // 
            this.lblFilterData.Location = new System.Drawing.Point(281, 10);
            this.lblFilterData.Name = "lblFilterData";
            this.lblFilterData.Size = new System.Drawing.Size(89, 13);
            this.lblFilterData.TabIndex = 4;
            this.lblFilterData.Text = "Show";
            this.lblFilterData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSelectLayer
            // 
            this.lblSelectLayer.Location = new System.Drawing.Point(3, 10);
            this.lblSelectLayer.Name = "lblSelectLayer";
            this.lblSelectLayer.Size = new System.Drawing.Size(75, 13);
            this.lblSelectLayer.TabIndex = 3;
            this.lblSelectLayer.Text = "Layer";
            this.lblSelectLayer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _filterCombo
            // 
            this._filterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._filterCombo.Location = new System.Drawing.Point(376, 7);
            this._filterCombo.Name = "_filterCombo";
            this._filterCombo.Size = new System.Drawing.Size(148, 21);
            this._filterCombo.TabIndex = 2;
            this._filterCombo.SelectedValueChanged += new System.EventHandler(this.FilterCombo_SelectedValueChanged);
            // 
            // _selectedLayerCombo
            // 
            this._selectedLayerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._selectedLayerCombo.Location = new System.Drawing.Point(85, 7);
            this._selectedLayerCombo.Name = "_selectedLayerCombo";
            this._selectedLayerCombo.Size = new System.Drawing.Size(190, 21);
            this._selectedLayerCombo.TabIndex = 1;
            this._selectedLayerCombo.SelectedValueChanged += new System.EventHandler(this.SelectedLayerCombo_ValueChanged);
            // 
            // _actionButtonsControl
            // 
            this._actionButtonsControl.AutoSize = true;
            this._actionButtonsControl.Location = new System.Drawing.Point(530, 3);
            this._actionButtonsControl.MaximumSize = new System.Drawing.Size(0, 30);
            this._actionButtonsControl.MinimumSize = new System.Drawing.Size(60, 30);
            this._actionButtonsControl.Name = "_actionButtonsControl";
            this._actionButtonsControl.Size = new System.Drawing.Size(112, 30);
            this._actionButtonsControl.TabIndex = 0;
            // 
            // GridDataViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.topPanel);
            this.Name = "GridDataViewer";
            this.Size = new System.Drawing.Size(724, 333);
            this.Load += new System.EventHandler(this.GridDataViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Infragistics.Win.UltraWinGrid.UltraGrid grid;
        private System.Windows.Forms.Panel topPanel;
        private ActionButtonsControl _actionButtonsControl;
        private System.Windows.Forms.ComboBox _selectedLayerCombo;
        private System.Windows.Forms.Label lblFilterData;
        private System.Windows.Forms.Label lblSelectLayer;
        private System.Windows.Forms.ComboBox _filterCombo;
    }
}
