namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.SectionLateral
{
    partial class LateralSelectionDialog
    {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label connectedLabel;
        private System.Windows.Forms.Label disconnectedLabel;
        private System.Windows.Forms.Panel connectedPanel;
        private System.Windows.Forms.Panel disconnectedPanel;
        private Infragistics.Win.Misc.UltraButton cmdCancel;
        private Infragistics.Win.Misc.UltraButton cmdOk;
        private Infragistics.Win.Misc.UltraButton cmdNew;
        private Infragistics.Win.UltraWinGrid.UltraGrid ConnectedLateralsGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid DisConnectedLateralsGrid;
        private System.Windows.Forms.CheckBox chkFilterLikeSectionName;
        private System.Windows.Forms.ToolTip toolTip1;
        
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
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.connectedPanel = new System.Windows.Forms.Panel();
            this.ConnectedLateralsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.connectedLabel = new System.Windows.Forms.Label();
            this.disconnectedPanel = new System.Windows.Forms.Panel();
            this.DisConnectedLateralsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.disconnectedLabel = new System.Windows.Forms.Label();
            this.chkFilterLikeSectionName = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.cmdOk = new Infragistics.Win.Misc.UltraButton();
            this.cmdNew = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.connectedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectedLateralsGrid)).BeginInit();
            this.disconnectedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisConnectedLateralsGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(10);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chkFilterLikeSectionName);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(1264, 570);
            this.splitContainer1.SplitterDistance = 525;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.connectedPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.disconnectedPanel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1244, 505);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // connectedPanel
            // 
            this.connectedPanel.AutoSize = true;
            this.connectedPanel.Controls.Add(this.ConnectedLateralsGrid);
            this.connectedPanel.Controls.Add(this.connectedLabel);
            this.connectedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectedPanel.Location = new System.Drawing.Point(3, 3);
            this.connectedPanel.Name = "connectedPanel";
            this.connectedPanel.Size = new System.Drawing.Size(1238, 1);
            this.connectedPanel.TabIndex = 0;
            // 
            // ConnectedLateralsGrid
            // 
            this.ConnectedLateralsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ConnectedLateralsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ConnectedLateralsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConnectedLateralsGrid.Location = new System.Drawing.Point(0, 17);
            this.ConnectedLateralsGrid.Name = "ConnectedLateralsGrid";
            this.ConnectedLateralsGrid.Size = new System.Drawing.Size(1238, 0);
            this.ConnectedLateralsGrid.TabIndex = 1;
            this.ConnectedLateralsGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.LateralsGrid_DoubleClickRow);
            // 
            // connectedLabel
            // 
            this.connectedLabel.AutoSize = true;
            this.connectedLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.connectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectedLabel.Location = new System.Drawing.Point(0, 0);
            this.connectedLabel.Name = "connectedLabel";
            this.connectedLabel.Size = new System.Drawing.Size(109, 17);
            this.connectedLabel.TabIndex = 2;
            this.connectedLabel.Text = "connectedLabel";
            // 
            // disconnectedPanel
            // 
            this.disconnectedPanel.AutoSize = true;
            this.disconnectedPanel.Controls.Add(this.DisConnectedLateralsGrid);
            this.disconnectedPanel.Controls.Add(this.disconnectedLabel);
            this.disconnectedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.disconnectedPanel.Location = new System.Drawing.Point(3, 3);
            this.disconnectedPanel.Name = "disconnectedPanel";
            this.disconnectedPanel.Size = new System.Drawing.Size(1238, 499);
            this.disconnectedPanel.TabIndex = 1;
            // 
            // DisConnectedLateralsGrid
            // 
            this.DisConnectedLateralsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.DisConnectedLateralsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.DisConnectedLateralsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DisConnectedLateralsGrid.Location = new System.Drawing.Point(0, 17);
            this.DisConnectedLateralsGrid.Name = "DisConnectedLateralsGrid";
            this.DisConnectedLateralsGrid.Size = new System.Drawing.Size(1238, 482);
            this.DisConnectedLateralsGrid.TabIndex = 2;
            this.DisConnectedLateralsGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.LateralsGrid_DoubleClickRow);
            // 
            // disconnectedLabel
            // 
            this.disconnectedLabel.AutoSize = true;
            this.disconnectedLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.disconnectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.disconnectedLabel.Location = new System.Drawing.Point(0, 0);
            this.disconnectedLabel.Name = "disconnectedLabel";
            this.disconnectedLabel.Size = new System.Drawing.Size(127, 17);
            this.disconnectedLabel.TabIndex = 3;
            this.disconnectedLabel.Text = "disconnectedLabel";
            // 
            // chkFilterLikeSectionName
            // 
            this.chkFilterLikeSectionName.AutoSize = true;
            this.chkFilterLikeSectionName.Location = new System.Drawing.Point(12, 6);
            this.chkFilterLikeSectionName.Name = "chkFilterLikeSectionName";
            this.chkFilterLikeSectionName.Padding = new System.Windows.Forms.Padding(4);
            this.chkFilterLikeSectionName.Size = new System.Drawing.Size(141, 25);
            this.chkFilterLikeSectionName.TabIndex = 1;
            this.chkFilterLikeSectionName.Text = "Filter like section name";
            this.chkFilterLikeSectionName.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdCancel);
            this.panel1.Controls.Add(this.cmdOk);
            this.panel1.Controls.Add(this.cmdNew);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(1029, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(235, 41);
            this.panel1.TabIndex = 0;
            // 
            // cmdCancel
            // 
            this.cmdCancel.AcceptsFocus = false;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(196, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(30, 30);
            this.cmdCancel.TabIndex = 17;
            // 
            // cmdOk
            // 
            this.cmdOk.AcceptsFocus = false;
            this.cmdOk.Location = new System.Drawing.Point(164, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(30, 30);
            this.cmdOk.TabIndex = 16;
            // 
            // cmdNew
            // 
            this.cmdNew.AcceptsFocus = false;
            this.cmdNew.Location = new System.Drawing.Point(132, 4);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(30, 30);
            this.cmdNew.TabIndex = 15;
            // 
            // LateralSelectionDialog
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(1264, 570);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LateralSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LateralSelectionDialog";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.connectedPanel.ResumeLayout(false);
            this.connectedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectedLateralsGrid)).EndInit();
            this.disconnectedPanel.ResumeLayout(false);
            this.disconnectedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisConnectedLateralsGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
