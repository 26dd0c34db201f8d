namespace TORLATIX.ValvaRia.TallaDor.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.zedGraph = new ZedGraph.ZedGraphControl();
            this.chkShowGridlines = new System.Windows.Forms.CheckBox();
            this.gbNavigation = new System.Windows.Forms.GroupBox();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.dgvDefectInfo = new System.Windows.Forms.DataGridView();
            this.Settings = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Values = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnResetEnd = new System.Windows.Forms.Button();
            this.btnResetStart = new System.Windows.Forms.Button();
            this.lblNavigateTo = new System.Windows.Forms.Label();
            this.cobNavigateTo = new System.Windows.Forms.ComboBox();
            this.txtEndDist = new TORLATIX.Core.UI.TREEVIEW.NumericTextBox();
            this.txtStartDist = new TORLATIX.Core.UI.TREEVIEW.NumericTextBox();
            this.btnNavigation = new System.Windows.Forms.Button();
            this.lblEndDistCaption = new System.Windows.Forms.Label();
            this.lblStartDistCaption = new System.Windows.Forms.Label();
            this.tbLineWidth = new System.Windows.Forms.TrackBar();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.cbTotalCurrent = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.btnInfo = new System.Windows.Forms.Button();
            this.gbNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefectInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLineWidth)).BeginInit();
            this.gbSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // zedGraph
            // 
            this.zedGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zedGraph.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zedGraph.Location = new System.Drawing.Point(12, 162);
            this.zedGraph.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.zedGraph.Name = "zedGraph";
            this.zedGraph.ScrollGrace = 0D;
            this.zedGraph.ScrollMaxX = 0D;
            this.zedGraph.ScrollMaxY = 0D;
            this.zedGraph.ScrollMaxY2 = 0D;
            this.zedGraph.ScrollMinX = 0D;
            this.zedGraph.ScrollMinY = 0D;
            this.zedGraph.ScrollMinY2 = 0D;
            this.zedGraph.Size = new System.Drawing.Size(984, 556);
            this.zedGraph.TabIndex = 1;
            this.zedGraph.UseExtendedPrintDialog = true;
            // 
            // chkShowGridlines
            // 
            this.chkShowGridlines.AutoSize = true;
            this.chkShowGridlines.Location = new System.Drawing.Point(13, 29);
            this.chkShowGridlines.Name = "chkShowGridlines";
            this.chkShowGridlines.Size = new System.Drawing.Size(96, 17);
            this.chkShowGridlines.TabIndex = 57;
            this.chkShowGridlines.Text = "Show Gridlines";
            this.chkShowGridlines.UseVisualStyleBackColor = true;
            // 
            // gbNavigation
            // 
            this.gbNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbNavigation.Controls.Add(this.btnZoomOut);
            this.gbNavigation.Controls.Add(this.dgvDefectInfo);
            this.gbNavigation.Controls.Add(this.btnResetEnd);
            this.gbNavigation.Controls.Add(this.btnResetStart);
            this.gbNavigation.Controls.Add(this.lblNavigateTo);
            this.gbNavigation.Controls.Add(this.cobNavigateTo);
            this.gbNavigation.Controls.Add(this.txtEndDist);
            this.gbNavigation.Controls.Add(this.txtStartDist);
            this.gbNavigation.Controls.Add(this.btnNavigation);
            this.gbNavigation.Controls.Add(this.lblEndDistCaption);
            this.gbNavigation.Controls.Add(this.lblStartDistCaption);
            this.gbNavigation.Location = new System.Drawing.Point(440, 11);
            this.gbNavigation.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbNavigation.Name = "gbNavigation";
            this.gbNavigation.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbNavigation.Size = new System.Drawing.Size(443, 145);
            this.gbNavigation.TabIndex = 58;
            this.gbNavigation.TabStop = false;
            this.gbNavigation.Text = "Navigation";
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomOut.Image")));
            this.btnZoomOut.Location = new System.Drawing.Point(11, 107);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(94, 33);
            this.btnZoomOut.TabIndex = 36;
            this.btnZoomOut.UseVisualStyleBackColor = true;
            // 
            // dgvDefectInfo
            // 
            this.dgvDefectInfo.AllowUserToAddRows = false;
            this.dgvDefectInfo.AllowUserToDeleteRows = false;
            this.dgvDefectInfo.AllowUserToResizeColumns = false;
            this.dgvDefectInfo.AllowUserToResizeRows = false;
            this.dgvDefectInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDefectInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDefectInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvDefectInfo.ColumnHeadersVisible = false;
            this.dgvDefectInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Settings,
            this.Values});
            this.dgvDefectInfo.Location = new System.Drawing.Point(265, 50);
            this.dgvDefectInfo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dgvDefectInfo.MultiSelect = false;
            this.dgvDefectInfo.Name = "dgvDefectInfo";
            this.dgvDefectInfo.ReadOnly = true;
            this.dgvDefectInfo.RowHeadersVisible = false;
            this.dgvDefectInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDefectInfo.RowTemplate.Height = 25;
            this.dgvDefectInfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvDefectInfo.Size = new System.Drawing.Size(166, 89);
            this.dgvDefectInfo.TabIndex = 0;
            this.dgvDefectInfo.Visible = false;
            // 
            // Settings
            // 
            this.Settings.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Settings.FillWeight = 50F;
            this.Settings.HeaderText = "Settings";
            this.Settings.Name = "Settings";
            this.Settings.ReadOnly = true;
            this.Settings.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Values
            // 
            this.Values.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Values.FillWeight = 50F;
            this.Values.HeaderText = "Values";
            this.Values.Name = "Values";
            this.Values.ReadOnly = true;
            this.Values.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // btnResetEnd
            // 
            this.btnResetEnd.Location = new System.Drawing.Point(113, 72);
            this.btnResetEnd.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnResetEnd.Name = "btnResetEnd";
            this.btnResetEnd.Size = new System.Drawing.Size(52, 19);
            this.btnResetEnd.TabIndex = 33;
            this.btnResetEnd.Text = "Reset";
            this.btnResetEnd.UseVisualStyleBackColor = true;
            // 
            // btnResetStart
            // 
            this.btnResetStart.Location = new System.Drawing.Point(113, 32);
            this.btnResetStart.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnResetStart.Name = "btnResetStart";
            this.btnResetStart.Size = new System.Drawing.Size(52, 19);
            this.btnResetStart.TabIndex = 32;
            this.btnResetStart.Text = "Reset";
            this.btnResetStart.UseVisualStyleBackColor = true;
            // 
            // lblNavigateTo
            // 
            this.lblNavigateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNavigateTo.AutoSize = true;
            this.lblNavigateTo.Location = new System.Drawing.Point(262, 11);
            this.lblNavigateTo.Name = "lblNavigateTo";
            this.lblNavigateTo.Size = new System.Drawing.Size(62, 13);
            this.lblNavigateTo.TabIndex = 35;
            this.lblNavigateTo.Text = "Navigate to";
            // 
            // cobNavigateTo
            // 
            this.cobNavigateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cobNavigateTo.FormattingEnabled = true;
            this.cobNavigateTo.Location = new System.Drawing.Point(265, 26);
            this.cobNavigateTo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cobNavigateTo.Name = "cobNavigateTo";
            this.cobNavigateTo.Size = new System.Drawing.Size(167, 21);
            this.cobNavigateTo.TabIndex = 34;
            // 
            // txtEndDist
            // 
            this.txtEndDist.AllowDecimalSeparator = false;
            this.txtEndDist.AllowNegativeSign = false;
            this.txtEndDist.Location = new System.Drawing.Point(12, 72);
            this.txtEndDist.Name = "txtEndDist";
            this.txtEndDist.Size = new System.Drawing.Size(96, 20);
            this.txtEndDist.TabIndex = 31;
            // 
            // txtStartDist
            // 
            this.txtStartDist.AllowDecimalSeparator = false;
            this.txtStartDist.AllowNegativeSign = false;
            this.txtStartDist.Location = new System.Drawing.Point(12, 32);
            this.txtStartDist.Name = "txtStartDist";
            this.txtStartDist.Size = new System.Drawing.Size(96, 20);
            this.txtStartDist.TabIndex = 30;
            // 
            // btnNavigation
            // 
            this.btnNavigation.Image = ((System.Drawing.Image)(resources.GetObject("btnNavigation.Image")));
            this.btnNavigation.Location = new System.Drawing.Point(113, 107);
            this.btnNavigation.Name = "btnNavigation";
            this.btnNavigation.Size = new System.Drawing.Size(52, 33);
            this.btnNavigation.TabIndex = 29;
            this.btnNavigation.UseVisualStyleBackColor = true;
            // 
            // lblEndDistCaption
            // 
            this.lblEndDistCaption.AutoSize = true;
            this.lblEndDistCaption.Location = new System.Drawing.Point(9, 54);
            this.lblEndDistCaption.Name = "lblEndDistCaption";
            this.lblEndDistCaption.Size = new System.Drawing.Size(71, 13);
            this.lblEndDistCaption.TabIndex = 28;
            this.lblEndDistCaption.Text = "End Distance";
            // 
            // lblStartDistCaption
            // 
            this.lblStartDistCaption.AutoSize = true;
            this.lblStartDistCaption.Location = new System.Drawing.Point(9, 15);
            this.lblStartDistCaption.Name = "lblStartDistCaption";
            this.lblStartDistCaption.Size = new System.Drawing.Size(74, 13);
            this.lblStartDistCaption.TabIndex = 27;
            this.lblStartDistCaption.Text = "Start Distance";
            // 
            // tbLineWidth
            // 
            this.tbLineWidth.BackColor = System.Drawing.SystemColors.Control;
            this.tbLineWidth.LargeChange = 3;
            this.tbLineWidth.Location = new System.Drawing.Point(5, 93);
            this.tbLineWidth.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbLineWidth.Maximum = 50;
            this.tbLineWidth.Minimum = 10;
            this.tbLineWidth.Name = "tbLineWidth";
            this.tbLineWidth.Size = new System.Drawing.Size(137, 45);
            this.tbLineWidth.TabIndex = 60;
            this.tbLineWidth.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbLineWidth.Value = 10;
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.AutoSize = true;
            this.lblLineWidth.Location = new System.Drawing.Point(10, 77);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(58, 13);
            this.lblLineWidth.TabIndex = 59;
            this.lblLineWidth.Text = "Line Width";
            // 
            // cbTotalCurrent
            // 
            this.cbTotalCurrent.AutoSize = true;
            this.cbTotalCurrent.Location = new System.Drawing.Point(13, 53);
            this.cbTotalCurrent.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbTotalCurrent.Name = "cbTotalCurrent";
            this.cbTotalCurrent.Size = new System.Drawing.Size(117, 17);
            this.cbTotalCurrent.TabIndex = 62;
            this.cbTotalCurrent.Text = "Show Total Current";
            this.cbTotalCurrent.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Image = global::TORLATIX.ValvaRia.TallaDor.UI.Properties.Resources.Save_32x32;
            this.btnSave.Location = new System.Drawing.Point(897, 115);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(99, 40);
            this.btnSave.TabIndex = 61;
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Image = global::TORLATIX.ValvaRia.TallaDor.UI.Properties.Resources.drucker;
            this.btnPrint.Location = new System.Drawing.Point(897, 22);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(99, 40);
            this.btnPrint.TabIndex = 57;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            // 
            // gbSettings
            // 
            this.gbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSettings.Controls.Add(this.tbLineWidth);
            this.gbSettings.Controls.Add(this.cbTotalCurrent);
            this.gbSettings.Controls.Add(this.lblLineWidth);
            this.gbSettings.Controls.Add(this.chkShowGridlines);
            this.gbSettings.Location = new System.Drawing.Point(12, 11);
            this.gbSettings.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbSettings.Size = new System.Drawing.Size(424, 145);
            this.gbSettings.TabIndex = 66;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Settings";
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnInfo.Image")));
            this.btnInfo.Location = new System.Drawing.Point(897, 69);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(99, 40);
            this.btnInfo.TabIndex = 67;
            this.btnInfo.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbNavigation);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.zedGraph);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MinimumSize = new System.Drawing.Size(866, 766);
            this.Name = "MainForm";
            this.Text = "TallaDor";
            this.gbNavigation.ResumeLayout(false);
            this.gbNavigation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefectInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLineWidth)).EndInit();
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZedGraph.ZedGraphControl zedGraph;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.CheckBox chkShowGridlines;
        private System.Windows.Forms.GroupBox gbNavigation;
        private TORLATIX.Core.UI.TREEVIEW.NumericTextBox txtEndDist;
        private TORLATIX.Core.UI.TREEVIEW.NumericTextBox txtStartDist;
        private System.Windows.Forms.Button btnNavigation;
        private System.Windows.Forms.Label lblEndDistCaption;
        private System.Windows.Forms.Label lblStartDistCaption;
        private System.Windows.Forms.TrackBar tbLineWidth;
        private System.Windows.Forms.Label lblLineWidth;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox cbTotalCurrent;
        private System.Windows.Forms.Button btnResetEnd;
        private System.Windows.Forms.Button btnResetStart;
        private System.Windows.Forms.Label lblNavigateTo;
        private System.Windows.Forms.ComboBox cobNavigateTo;
        private System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.DataGridView dgvDefectInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Settings;
        private System.Windows.Forms.DataGridViewTextBoxColumn Values;
        private System.Windows.Forms.Button btnZoomOut;
        private System.Windows.Forms.Button btnInfo;
    }
}
