namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes
{
    partial class StepImportShapeControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            this.ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            this.ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FileName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SelectedMapping");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsSelectedToImport", 0);
            this.btnSrcFolder = new System.Windows.Forms.Button();
            this.groupBoxSourceDirectory = new System.Windows.Forms.GroupBox();
            this.sourcePathTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.groupBoxFilesToImport = new System.Windows.Forms.GroupBox();
            this.uGridAvailableFiles = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pnlAdvancedFeatures = new System.Windows.Forms.Panel();
            this.cbIncludeSubfolders = new System.Windows.Forms.CheckBox();
            this.cbConvertValues = new System.Windows.Forms.CheckBox();
            this.cbValidateBeforeImport = new System.Windows.Forms.CheckBox();
            this.groupBoxProjectName = new System.Windows.Forms.GroupBox();
            this.tbxProjectName = new System.Windows.Forms.TextBox();
            this.btnEditMappings = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.bindingSourceViewModel = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxSourceDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourcePathTextBox)).BeginInit();
            this.groupBoxFilesToImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGridAvailableFiles)).BeginInit();
            this.pnlAdvancedFeatures.SuspendLayout();
            this.groupBoxProjectName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSrcFolder
            // 
            this.btnSrcFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSrcFolder.Location = new System.Drawing.Point(655, 17);
            this.btnSrcFolder.Name = "btnSrcFolder";
            this.btnSrcFolder.Size = new System.Drawing.Size(29, 23);
            this.btnSrcFolder.TabIndex = 2;
            this.btnSrcFolder.Text = "...";
            this.btnSrcFolder.UseVisualStyleBackColor = true;
            this.btnSrcFolder.Click += new System.EventHandler(this.btnSrcFolder_Click);
            // 
            // groupBoxSourceDirectory
            // 
            this.groupBoxSourceDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSourceDirectory.Controls.Add(this.sourcePathTextBox);
            this.groupBoxSourceDirectory.Controls.Add(this.btnSrcFolder);
            this.groupBoxSourceDirectory.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSourceDirectory.Name = "groupBoxSourceDirectory";
            this.groupBoxSourceDirectory.Size = new System.Drawing.Size(690, 50);
            this.groupBoxSourceDirectory.TabIndex = 21;
            this.groupBoxSourceDirectory.TabStop = false;
            this.groupBoxSourceDirectory.Text = "Source directory";
            // 
            // sourcePathTextBox
            // 
            this.sourcePathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SourceDirectory", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.sourcePathTextBox.Location = new System.Drawing.Point(6, 18);
            this.sourcePathTextBox.Name = "sourcePathTextBox";
            this.sourcePathTextBox.Size = new System.Drawing.Size(643, 21);
            this.sourcePathTextBox.TabIndex = 1;
            // 
            // groupBoxFilesToImport
            // 
            this.groupBoxFilesToImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFilesToImport.Controls.Add(this.uGridAvailableFiles);
            this.groupBoxFilesToImport.Controls.Add(this.pnlAdvancedFeatures);
            this.groupBoxFilesToImport.Location = new System.Drawing.Point(3, 115);
            this.groupBoxFilesToImport.Name = "groupBoxFilesToImport";
            this.groupBoxFilesToImport.Size = new System.Drawing.Size(690, 330);
            this.groupBoxFilesToImport.TabIndex = 22;
            this.groupBoxFilesToImport.TabStop = false;
            this.groupBoxFilesToImport.Text = "Files to import";
            // 
            // uGridAvailableFiles
            // 
            this.ultraGridColumn3.Header.VisiblePosition = 0;
            this.ultraGridColumn3.Width = 295;
            this.ultraGridColumn4.Header.VisiblePosition = 0;
            this.ultraGridColumn4.Width = 295;
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Width = 247;
            ultraGridColumn2.DataType = typeof(bool);
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.MaxWidth = 114;
            ultraGridColumn2.MinWidth = 114;
            ultraGridColumn2.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            this.ultraGridBand1.Columns.AddRange(new object[] {
            this.ultraGridColumn3,
            this.ultraGridColumn4,
            ultraGridColumn1,
            ultraGridColumn2});
            this.uGridAvailableFiles.DisplayLayout.BandsSerializer.Add(this.ultraGridBand1);
            this.uGridAvailableFiles.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.uGridAvailableFiles.DisplayLayout.MaxColScrollRegions = 1;
            this.uGridAvailableFiles.DisplayLayout.MaxRowScrollRegions = 1;
            this.uGridAvailableFiles.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.uGridAvailableFiles.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.uGridAvailableFiles.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.uGridAvailableFiles.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.uGridAvailableFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uGridAvailableFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.uGridAvailableFiles.Location = new System.Drawing.Point(3, 16);
            this.uGridAvailableFiles.Name = "uGridAvailableFiles";
            this.uGridAvailableFiles.Size = new System.Drawing.Size(684, 258);
            this.uGridAvailableFiles.TabIndex = 4;
            this.uGridAvailableFiles.Text = "ultraGrid1";
            this.uGridAvailableFiles.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uGridAvailableFiles_InitializeLayout);
            this.uGridAvailableFiles.AfterExitEditMode += new System.EventHandler(this.uGridAvailableFiles_AfterExitEditMode);
            this.uGridAvailableFiles.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.uGridAvailableFiles_CellListSelect);
            this.uGridAvailableFiles.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.uGridAvailableFiles_ClickCell);
            this.uGridAvailableFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uGridAvailableFiles_KeyUp);
            // 
            // pnlAdvancedFeatures
            // 
            this.pnlAdvancedFeatures.Controls.Add(this.cbIncludeSubfolders);
            this.pnlAdvancedFeatures.Controls.Add(this.cbConvertValues);
            this.pnlAdvancedFeatures.Controls.Add(this.cbValidateBeforeImport);
            this.pnlAdvancedFeatures.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAdvancedFeatures.Location = new System.Drawing.Point(3, 274);
            this.pnlAdvancedFeatures.Name = "pnlAdvancedFeatures";
            this.pnlAdvancedFeatures.Size = new System.Drawing.Size(684, 53);
            this.pnlAdvancedFeatures.TabIndex = 6;
            // 
            // cbIncludeSubfolders
            // 
            this.cbIncludeSubfolders.AutoSize = true;
            this.cbIncludeSubfolders.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceViewModel, "IncludeSubfolders", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbIncludeSubfolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbIncludeSubfolders.Location = new System.Drawing.Point(0, 34);
            this.cbIncludeSubfolders.Name = "cbIncludeSubfolders";
            this.cbIncludeSubfolders.Size = new System.Drawing.Size(684, 17);
            this.cbIncludeSubfolders.TabIndex = 2;
            this.cbIncludeSubfolders.Text = "Include subfolders";
            this.cbIncludeSubfolders.UseVisualStyleBackColor = true;
            // 
            // cbConvertValues
            // 
            this.cbConvertValues.AutoSize = true;
            this.cbConvertValues.Checked = true;
            this.cbConvertValues.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbConvertValues.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceViewModel, "ConvertDataValues", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbConvertValues.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbConvertValues.Location = new System.Drawing.Point(0, 17);
            this.cbConvertValues.Name = "cbConvertValues";
            this.cbConvertValues.Size = new System.Drawing.Size(684, 17);
            this.cbConvertValues.TabIndex = 0;
            this.cbConvertValues.Text = "Convert data values (recomended)";
            this.cbConvertValues.UseVisualStyleBackColor = true;
            this.cbConvertValues.VisibleChanged += new System.EventHandler(this.AdvancedOptionVisibleChanged);
            // 
            // cbValidateBeforeImport
            // 
            this.cbValidateBeforeImport.AutoSize = true;
            this.cbValidateBeforeImport.BackColor = System.Drawing.SystemColors.Control;
            this.cbValidateBeforeImport.Checked = true;
            this.cbValidateBeforeImport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbValidateBeforeImport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceViewModel, "ValidateDataBeforeImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbValidateBeforeImport.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceViewModel, "ValidationPreconditionsMeet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbValidateBeforeImport.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbValidateBeforeImport.Location = new System.Drawing.Point(0, 0);
            this.cbValidateBeforeImport.Name = "cbValidateBeforeImport";
            this.cbValidateBeforeImport.Size = new System.Drawing.Size(684, 17);
            this.cbValidateBeforeImport.TabIndex = 1;
            this.cbValidateBeforeImport.Text = "Validate data before import (recomended)";
            this.cbValidateBeforeImport.UseVisualStyleBackColor = false;
            this.cbValidateBeforeImport.VisibleChanged += new System.EventHandler(this.AdvancedOptionVisibleChanged);
            // 
            // groupBoxProjectName
            // 
            this.groupBoxProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxProjectName.Controls.Add(this.tbxProjectName);
            this.groupBoxProjectName.Location = new System.Drawing.Point(3, 59);
            this.groupBoxProjectName.Name = "groupBoxProjectName";
            this.groupBoxProjectName.Size = new System.Drawing.Size(690, 50);
            this.groupBoxProjectName.TabIndex = 23;
            this.groupBoxProjectName.TabStop = false;
            this.groupBoxProjectName.Text = "Project name";
            // 
            // tbxProjectName
            // 
            this.tbxProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxProjectName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceViewModel, "ProjectName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxProjectName.Location = new System.Drawing.Point(6, 19);
            this.tbxProjectName.Name = "tbxProjectName";
            this.tbxProjectName.Size = new System.Drawing.Size(678, 20);
            this.tbxProjectName.TabIndex = 3;
            // 
            // btnEditMappings
            // 
            this.btnEditMappings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditMappings.Location = new System.Drawing.Point(588, 451);
            this.btnEditMappings.Name = "btnEditMappings";
            this.btnEditMappings.Size = new System.Drawing.Size(105, 30);
            this.btnEditMappings.TabIndex = 24;
            this.btnEditMappings.Text = "Edit mappings";
            this.btnEditMappings.UseVisualStyleBackColor = true;
            this.btnEditMappings.Click += new System.EventHandler(this.btnEditMappings_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(0, 451);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(582, 30);
            this.lblMessage.TabIndex = 25;
            // 
            // bindingSourceViewModel
            // 
            this.bindingSourceViewModel.AllowNew = false;
            this.bindingSourceViewModel.DataSource = typeof(StepImportShapeViewModel);
            // 
            // StepImportShapeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnEditMappings);
            this.Controls.Add(this.groupBoxProjectName);
            this.Controls.Add(this.groupBoxFilesToImport);
            this.Controls.Add(this.groupBoxSourceDirectory);
            this.Name = "StepImportShapeControl";
            this.Size = new System.Drawing.Size(696, 484);
            this.VisibleChanged += new System.EventHandler(this.StepImportShapeControl_VisibleChanged);
            this.groupBoxSourceDirectory.ResumeLayout(false);
            this.groupBoxSourceDirectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourcePathTextBox)).EndInit();
            this.groupBoxFilesToImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uGridAvailableFiles)).EndInit();
            this.pnlAdvancedFeatures.ResumeLayout(false);
            this.pnlAdvancedFeatures.PerformLayout();
            this.groupBoxProjectName.ResumeLayout(false);
            this.groupBoxProjectName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceViewModel;
        private System.Windows.Forms.Button btnSrcFolder;
        private System.Windows.Forms.GroupBox groupBoxSourceDirectory;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor sourcePathTextBox;
        private System.Windows.Forms.GroupBox groupBoxFilesToImport;
        private System.Windows.Forms.GroupBox groupBoxProjectName;
        private System.Windows.Forms.TextBox tbxProjectName;
        private Infragistics.Win.UltraWinGrid.UltraGrid uGridAvailableFiles;
        private System.Windows.Forms.Button btnEditMappings;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox cbValidateBeforeImport;
        private System.Windows.Forms.CheckBox cbConvertValues;
        private System.Windows.Forms.Panel pnlAdvancedFeatures;
        private System.Windows.Forms.CheckBox cbIncludeSubfolders;
        private Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1;
    }
}
