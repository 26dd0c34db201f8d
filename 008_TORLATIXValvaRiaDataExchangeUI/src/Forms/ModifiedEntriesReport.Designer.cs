namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    partial class ModifiedEntriesReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer _components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel _panBottom;
        private TORLATIX.Core.UI.ButtonBase _btnExport;
        private TORLATIX.Core.UI.ButtonBase _btnCancel;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _tabAll;
        private System.Windows.Forms.TabPage _tabUnmodified;
        private System.Windows.Forms.TabPage _tabModified;
        private System.Windows.Forms.TabPage _tabModifiedGeom;
        private System.Windows.Forms.TabPage _tabNew;
        private System.Windows.Forms.Panel _panSearch;
        private System.Windows.Forms.Label _lblSearch;
        private System.Windows.Forms.TextBox _searchBox;
        private System.Windows.Forms.Label _lblType;
        private System.Windows.Forms.ComboBox _cmbTypeFilter;
        private System.Windows.Forms.Panel _panActions;
        private System.Windows.Forms.CheckBox _cbxSelectAll;
        private System.Windows.Forms.Button _btnMarkUnmodified;
        private System.Windows.Forms.Button _btnReset;
        private System.Windows.Forms.DataGridView _gridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemarks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAction;
        private TORLATIX.Core.UI.ButtonBase _btnCsvExport;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifiedEntriesReport));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this._panBottom = new System.Windows.Forms.Panel();
            this._btnExport = new TORLATIX.Core.UI.ButtonBase();
            this._btnCancel = new TORLATIX.Core.UI.ButtonBase();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabAll = new System.Windows.Forms.TabPage();
            this._tabUnmodified = new System.Windows.Forms.TabPage();
            this._tabModified = new System.Windows.Forms.TabPage();
            this._tabModifiedGeom = new System.Windows.Forms.TabPage();
            this._tabNew = new System.Windows.Forms.TabPage();
            this._panSearch = new System.Windows.Forms.Panel();
            this._lblSearch = new System.Windows.Forms.Label();
            this._searchBox = new System.Windows.Forms.TextBox();
            this._lblType = new System.Windows.Forms.Label();
            this._cmbTypeFilter = new System.Windows.Forms.ComboBox();
            this._panActions = new System.Windows.Forms.Panel();
            this._btnCsvExport = new TORLATIX.Core.UI.ButtonBase();
            this._cbxSelectAll = new System.Windows.Forms.CheckBox();
            this._btnMarkUnmodified = new System.Windows.Forms.Button();
            this._btnReset = new System.Windows.Forms.Button();
            this._gridView = new System.Windows.Forms.DataGridView();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._panBottom.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._panSearch.SuspendLayout();
            this._panActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _panBottom
            // 
            this._panBottom.Controls.Add(this._btnExport);
            this._panBottom.Controls.Add(this._btnCancel);
            this._panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panBottom.Location = new System.Drawing.Point(0, 582);
            this._panBottom.Margin = new System.Windows.Forms.Padding(2);
            this._panBottom.Name = "_panBottom";
            this._panBottom.Padding = new System.Windows.Forms.Padding(10);
            this._panBottom.Size = new System.Drawing.Size(978, 60);
            this._panBottom.TabIndex = 6;
            // 
            // _btnExport
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this._btnExport.Appearance = appearance1;
            this._btnExport.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.Ok;
            this._btnExport.ImageSize = new System.Drawing.Size(32, 32);
            this._btnExport.Location = new System.Drawing.Point(756, 10);
            this._btnExport.Margin = new System.Windows.Forms.Padding(2);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(100, 44);
            this._btnExport.TabIndex = 0;
            this._btnExport.TooltipText = "OK/Yes";
            this._btnExport.TooltipTitle = null;
            // 
            // _btnCancel
            // 
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this._btnCancel.Appearance = appearance2;
            this._btnCancel.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.Cancel;
            this._btnCancel.ImageSize = new System.Drawing.Size(32, 32);
            this._btnCancel.Location = new System.Drawing.Point(864, 10);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(100, 44);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.TooltipText = "Cancel";
            this._btnCancel.TooltipTitle = null;
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._tabAll);
            this._tabControl.Controls.Add(this._tabUnmodified);
            this._tabControl.Controls.Add(this._tabModified);
            this._tabControl.Controls.Add(this._tabModifiedGeom);
            this._tabControl.Controls.Add(this._tabNew);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._tabControl.Location = new System.Drawing.Point(0, 0);
            this._tabControl.Margin = new System.Windows.Forms.Padding(2);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(978, 28);
            this._tabControl.TabIndex = 2;
            // 
            // _tabAll
            // 
            this._tabAll.Location = new System.Drawing.Point(4, 22);
            this._tabAll.Margin = new System.Windows.Forms.Padding(2);
            this._tabAll.Name = "_tabAll";
            this._tabAll.Size = new System.Drawing.Size(970, 2);
            this._tabAll.TabIndex = 0;
            this._tabAll.Text = "All";
            this._tabAll.UseVisualStyleBackColor = true;
            // 
            // _tabUnmodified
            // 
            this._tabUnmodified.Location = new System.Drawing.Point(4, 22);
            this._tabUnmodified.Margin = new System.Windows.Forms.Padding(2);
            this._tabUnmodified.Name = "_tabUnmodified";
            this._tabUnmodified.Size = new System.Drawing.Size(970, 2);
            this._tabUnmodified.TabIndex = 1;
            this._tabUnmodified.Text = "Unmodified";
            this._tabUnmodified.UseVisualStyleBackColor = true;
            // 
            // _tabModified
            // 
            this._tabModified.Location = new System.Drawing.Point(4, 22);
            this._tabModified.Margin = new System.Windows.Forms.Padding(2);
            this._tabModified.Name = "_tabModified";
            this._tabModified.Size = new System.Drawing.Size(970, 2);
            this._tabModified.TabIndex = 2;
            this._tabModified.Text = "Modified";
            this._tabModified.UseVisualStyleBackColor = true;
            // 
            // _tabModifiedGeom
            // 
            this._tabModifiedGeom.Location = new System.Drawing.Point(4, 22);
            this._tabModifiedGeom.Margin = new System.Windows.Forms.Padding(2);
            this._tabModifiedGeom.Name = "_tabModifiedGeom";
            this._tabModifiedGeom.Size = new System.Drawing.Size(970, 2);
            this._tabModifiedGeom.TabIndex = 3;
            this._tabModifiedGeom.Text = "Modified (Geometry preserved)";
            this._tabModifiedGeom.UseVisualStyleBackColor = true;
            // 
            // _tabNew
            // 
            this._tabNew.Location = new System.Drawing.Point(4, 22);
            this._tabNew.Margin = new System.Windows.Forms.Padding(2);
            this._tabNew.Name = "_tabNew";
            this._tabNew.Size = new System.Drawing.Size(970, 2);
            this._tabNew.TabIndex = 4;
            this._tabNew.Text = "New";
            this._tabNew.UseVisualStyleBackColor = true;
            // 
            // _panSearch
            // 
            this._panSearch.Controls.Add(this._lblSearch);
            this._panSearch.Controls.Add(this._searchBox);
            this._panSearch.Controls.Add(this._lblType);
            this._panSearch.Controls.Add(this._cmbTypeFilter);
            this._panSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._panSearch.Location = new System.Drawing.Point(0, 28);
            this._panSearch.Margin = new System.Windows.Forms.Padding(2);
            this._panSearch.Name = "_panSearch";
            this._panSearch.Padding = new System.Windows.Forms.Padding(10);
            this._panSearch.Size = new System.Drawing.Size(978, 37);
            this._panSearch.TabIndex = 3;
            // 
            // _lblSearch
            // 
            this._lblSearch.AutoSize = true;
            this._lblSearch.Location = new System.Drawing.Point(10, 11);
            this._lblSearch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblSearch.Name = "_lblSearch";
            this._lblSearch.Size = new System.Drawing.Size(44, 13);
            this._lblSearch.TabIndex = 0;
            this._lblSearch.Text = "Search:";
            // 
            // _searchBox
            // 
            this._searchBox.Location = new System.Drawing.Point(59, 9);
            this._searchBox.Margin = new System.Windows.Forms.Padding(2);
            this._searchBox.Name = "_searchBox";
            this._searchBox.Size = new System.Drawing.Size(196, 20);
            this._searchBox.TabIndex = 1;
            // 
            // _lblType
            // 
            this._lblType.AutoSize = true;
            this._lblType.Location = new System.Drawing.Point(274, 11);
            this._lblType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblType.Name = "_lblType";
            this._lblType.Size = new System.Drawing.Size(34, 13);
            this._lblType.TabIndex = 2;
            this._lblType.Text = "Type:";
            // 
            // _cmbTypeFilter
            // 
            this._cmbTypeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbTypeFilter.Items.AddRange(new object[] {
            "All Types",
            "Sections",
            "Nodes",
            "Laterals"});
            this._cmbTypeFilter.Location = new System.Drawing.Point(314, 9);
            this._cmbTypeFilter.Margin = new System.Windows.Forms.Padding(2);
            this._cmbTypeFilter.Name = "_cmbTypeFilter";
            this._cmbTypeFilter.Size = new System.Drawing.Size(147, 21);
            this._cmbTypeFilter.TabIndex = 3;
            // 
            // _panActions
            // 
            this._panActions.Controls.Add(this._btnCsvExport);
            this._panActions.Controls.Add(this._cbxSelectAll);
            this._panActions.Controls.Add(this._btnMarkUnmodified);
            this._panActions.Controls.Add(this._btnReset);
            this._panActions.Dock = System.Windows.Forms.DockStyle.Top;
            this._panActions.Location = new System.Drawing.Point(0, 65);
            this._panActions.Margin = new System.Windows.Forms.Padding(2);
            this._panActions.Name = "_panActions";
            this._panActions.Padding = new System.Windows.Forms.Padding(10);
            this._panActions.Size = new System.Drawing.Size(978, 37);
            this._panActions.TabIndex = 4;
            // 
            // _btnCsvExport
            // 
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            this._btnCsvExport.Appearance = appearance3;
            this._btnCsvExport.ImageSize = new System.Drawing.Size(24, 24);
            this._btnCsvExport.Location = new System.Drawing.Point(897, 0);
            this._btnCsvExport.Margin = new System.Windows.Forms.Padding(2);
            this._btnCsvExport.Name = "btnCsvExport";
            this._btnCsvExport.Size = new System.Drawing.Size(69, 35);
            this._btnCsvExport.TabIndex = 2;
            this._btnCsvExport.Click += new System.EventHandler(this.OnBtnCsvExport_Click);
            // 
            // _cbxSelectAll
            // 
            this._cbxSelectAll.AutoSize = true;
            this._cbxSelectAll.Location = new System.Drawing.Point(10, 11);
            this._cbxSelectAll.Margin = new System.Windows.Forms.Padding(2);
            this._cbxSelectAll.Name = "_cbxSelectAll";
            this._cbxSelectAll.Size = new System.Drawing.Size(70, 17);
            this._cbxSelectAll.TabIndex = 0;
            this._cbxSelectAll.Text = "Select All";
            // 
            // _btnMarkUnmodified
            // 
            this._btnMarkUnmodified.Location = new System.Drawing.Point(118, 9);
            this._btnMarkUnmodified.Margin = new System.Windows.Forms.Padding(2);
            this._btnMarkUnmodified.Name = "_btnMarkUnmodified";
            this._btnMarkUnmodified.Size = new System.Drawing.Size(137, 22);
            this._btnMarkUnmodified.TabIndex = 1;
            this._btnMarkUnmodified.Text = "Mark as Unmodified";
            // 
            // _btnReset
            // 
            this._btnReset.Location = new System.Drawing.Point(265, 9);
            this._btnReset.Margin = new System.Windows.Forms.Padding(2);
            this._btnReset.Name = "_btnReset";
            this._btnReset.Size = new System.Drawing.Size(78, 22);
            this._btnReset.TabIndex = 2;
            this._btnReset.Text = "Reset";
            // 
            // _gridView
            // 
            this._gridView.AllowUserToAddRows = false;
            this._gridView.AllowUserToDeleteRows = false;
            this._gridView.AllowUserToResizeRows = false;
            this._gridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this._gridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colName,
            this.colType,
            this.colStatus,
            this.colRemarks,
            this.colAction});
            this._gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridView.Location = new System.Drawing.Point(0, 102);
            this._gridView.Margin = new System.Windows.Forms.Padding(2);
            this._gridView.Name = "_gridView";
            this._gridView.RowHeadersVisible = false;
            this._gridView.RowHeadersWidth = 51;
            this._gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gridView.Size = new System.Drawing.Size(978, 480);
            this._gridView.TabIndex = 5;
            // 
            // colSelected
            // 
            this.colSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSelected.HeaderText = "☑";
            this.colSelected.MinimumWidth = 6;
            this.colSelected.Name = "colSelected";
            this.colSelected.Width = 40;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Name";
            this.colName.MinimumWidth = 150;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colType.HeaderText = "Type";
            this.colType.MinimumWidth = 6;
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 120;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStatus.HeaderText = "Status";
            this.colStatus.MinimumWidth = 6;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 180;
            // 
            // colRemarks
            // 
            this.colRemarks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colRemarks.HeaderText = "Remarks";
            this.colRemarks.MinimumWidth = 6;
            this.colRemarks.Name = "colRemarks";
            this.colRemarks.ReadOnly = true;
            this.colRemarks.Width = 120;
            // 
            // colAction
            // 
            this.colAction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colAction.HeaderText = "Action";
            this.colAction.MinimumWidth = 6;
            this.colAction.Name = "colAction";
            this.colAction.ReadOnly = true;
            this.colAction.Width = 150;
            // 
            // ModifiedEntriesReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(978, 642);
            this.Controls.Add(this._gridView);
            this.Controls.Add(this._panActions);
            this.Controls.Add(this._panSearch);
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._panBottom);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ModifiedEntriesReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Review - Modified Entries Report";
            this._panBottom.ResumeLayout(false);
            this._tabControl.ResumeLayout(false);
            this._panSearch.ResumeLayout(false);
            this._panSearch.PerformLayout();
            this._panActions.ResumeLayout(false);
            this._panActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
