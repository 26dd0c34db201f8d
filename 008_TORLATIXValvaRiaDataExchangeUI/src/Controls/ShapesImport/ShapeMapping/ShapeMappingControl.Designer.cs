namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    partial class ShapeMappingControl
    {
        private System.ComponentModel.IContainer components;
        private TORLATIX.Core.UI.ButtonBase btnRemove;
        private TORLATIX.Core.UI.ButtonBase btnAdd;
        private System.Windows.Forms.GroupBox gbAvailableFields;
        private System.Windows.Forms.Label lbType;
        private System.Windows.Forms.Label lblLayerFields;
        private System.Windows.Forms.Label lblValvaRiaFields;
        private System.Windows.Forms.ListBox lbLayerFields;
        private System.Windows.Forms.ListBox lbValvaRiaFields;
        private System.Windows.Forms.GroupBox gbFieldMapping;
        private TORLATIX.Core.UI.ButtonBase btnClear;
        private TORLATIX.Core.UI.ButtonBase btnSave;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Label lblMappingFile;
        private System.Windows.Forms.Label lblInputFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbxInputFile;
        private System.Windows.Forms.BindingSource bindingSourceViewModel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbMappingType;
        private TORLATIX.Core.UI.ButtonBase btnNewMappingFile;
        private TORLATIX.Core.UI.ButtonBase btnCloneMappingFile;
        private Infragistics.Win.UltraWinGrid.UltraGrid mappedGridView;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbxMappingFile;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbxMappingContext;
        private System.Windows.Forms.Label lblMappingContext;
        private System.Windows.Forms.CheckBox cbShowMappedFields;
        private System.Windows.Forms.TextBox tbValvaRiaFieldsFilter;
        private System.Windows.Forms.TextBox tbLayerFieldsFilter;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MapColumnName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VxColumnName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SelectedType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DefaultValue", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConvertButton", 1);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.btnRemove = new TORLATIX.Core.UI.ButtonBase();
            this.btnAdd = new TORLATIX.Core.UI.ButtonBase();
            this.gbAvailableFields = new System.Windows.Forms.GroupBox();
            this.cbShowMappedFields = new System.Windows.Forms.CheckBox();
            this.tbValvaRiaFieldsFilter = new System.Windows.Forms.TextBox();
            this.tbLayerFieldsFilter = new System.Windows.Forms.TextBox();
            this.cbMappingType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cbxInputFile = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblInputFile = new System.Windows.Forms.Label();
            this.lbType = new System.Windows.Forms.Label();
            this.lblLayerFields = new System.Windows.Forms.Label();
            this.lblValvaRiaFields = new System.Windows.Forms.Label();
            this.lbLayerFields = new System.Windows.Forms.ListBox();
            this.lbValvaRiaFields = new System.Windows.Forms.ListBox();
            this.gbFieldMapping = new System.Windows.Forms.GroupBox();
            this.cbxMappingContext = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblMappingContext = new System.Windows.Forms.Label();
            this.cbxMappingFile = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.mappedGridView = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblMappingFile = new System.Windows.Forms.Label();
            this.btnClear = new TORLATIX.Core.UI.ButtonBase();
            this.btnSave = new TORLATIX.Core.UI.ButtonBase();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.btnCloneMappingFile = new TORLATIX.Core.UI.ButtonBase();
            this.btnNewMappingFile = new TORLATIX.Core.UI.ButtonBase();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceViewModel = new System.Windows.Forms.BindingSource(this.components);
            this.gbAvailableFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMappingType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInputFile)).BeginInit();
            this.gbFieldMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxMappingContext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxMappingFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnRemove.Appearance = appearance1;
            this.btnRemove.Enabled = false;
            this.btnRemove.ImageSize = new System.Drawing.Size(32, 32);
            this.btnRemove.Location = new System.Drawing.Point(6, 78);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(81, 44);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "< Remove";
            this.btnRemove.TooltipText = null;
            this.btnRemove.TooltipTitle = null;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // btnAdd
            // 
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAdd.Appearance = appearance2;
            this.btnAdd.Enabled = false;
            this.btnAdd.ImageSize = new System.Drawing.Size(32, 32);
            this.btnAdd.Location = new System.Drawing.Point(6, 28);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(81, 44);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add >";
            this.btnAdd.TooltipText = null;
            this.btnAdd.TooltipTitle = null;
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // gbAvailableFields
            // 
            this.gbAvailableFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAvailableFields.Controls.Add(this.cbShowMappedFields);
            this.gbAvailableFields.Controls.Add(this.tbValvaRiaFieldsFilter);
            this.gbAvailableFields.Controls.Add(this.tbLayerFieldsFilter);
            this.gbAvailableFields.Controls.Add(this.cbMappingType);
            this.gbAvailableFields.Controls.Add(this.cbxInputFile);
            this.gbAvailableFields.Controls.Add(this.lblInputFile);
            this.gbAvailableFields.Controls.Add(this.lbType);
            this.gbAvailableFields.Controls.Add(this.lblLayerFields);
            this.gbAvailableFields.Controls.Add(this.lblValvaRiaFields);
            this.gbAvailableFields.Controls.Add(this.lbLayerFields);
            this.gbAvailableFields.Controls.Add(this.lbValvaRiaFields);
            this.gbAvailableFields.Location = new System.Drawing.Point(3, 12);
            this.gbAvailableFields.Name = "gbAvailableFields";
            this.gbAvailableFields.Size = new System.Drawing.Size(480, 553);
            this.gbAvailableFields.TabIndex = 8;
            this.gbAvailableFields.TabStop = false;
            this.gbAvailableFields.Text = "Available Fields";
            // 
            // cbShowMappedFields
            // 
            this.cbShowMappedFields.AutoSize = true;
            this.cbShowMappedFields.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceViewModel, "ShowMappedFields", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbShowMappedFields.Location = new System.Drawing.Point(9, 43);
            this.cbShowMappedFields.Name = "cbShowMappedFields";
            this.cbShowMappedFields.Size = new System.Drawing.Size(119, 17);
            this.cbShowMappedFields.TabIndex = 8;
            this.cbShowMappedFields.Text = "ShowMappedFields";
            this.cbShowMappedFields.UseVisualStyleBackColor = true;
            // 
            // tbValvaRiaFieldsFilter
            // 
            this.tbValvaRiaFieldsFilter.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceViewModel, "VxFieldsFilter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbValvaRiaFieldsFilter.Location = new System.Drawing.Point(201, 66);
            this.tbValvaRiaFieldsFilter.Name = "tbValvaRiaFieldsFilter";
            this.tbValvaRiaFieldsFilter.Size = new System.Drawing.Size(253, 20);
            this.tbValvaRiaFieldsFilter.TabIndex = 7;
            // 
            // tbLayerFieldsFilter
            // 
            this.tbLayerFieldsFilter.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceViewModel, "ShapeFieldsFilter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLayerFieldsFilter.Location = new System.Drawing.Point(9, 66);
            this.tbLayerFieldsFilter.Name = "tbLayerFieldsFilter";
            this.tbLayerFieldsFilter.Size = new System.Drawing.Size(171, 20);
            this.tbLayerFieldsFilter.TabIndex = 6;
            // 
            // cbMappingType
            // 
            this.cbMappingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMappingType.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cbMappingType.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SelectedMappingType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbMappingType.DisplayMember = "Text";
            this.cbMappingType.DropDownListWidth = -1;
            this.cbMappingType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cbMappingType.Location = new System.Drawing.Point(244, 20);
            this.cbMappingType.Name = "cbMappingType";
            this.cbMappingType.Size = new System.Drawing.Size(207, 21);
            this.cbMappingType.TabIndex = 1;
            this.cbMappingType.ValueMember = "Item";
            // 
            // cbxInputFile
            // 
            this.cbxInputFile.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SelectedShapeFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxInputFile.DisplayMember = "Key";
            this.cbxInputFile.DropDownListWidth = -1;
            this.cbxInputFile.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cbxInputFile.Location = new System.Drawing.Point(62, 20);
            this.cbxInputFile.Name = "cbxInputFile";
            this.cbxInputFile.Size = new System.Drawing.Size(118, 21);
            this.cbxInputFile.TabIndex = 0;
            this.cbxInputFile.ValueMember = "Value";
            // 
            // lblInputFile
            // 
            this.lblInputFile.AutoSize = true;
            this.lblInputFile.Location = new System.Drawing.Point(6, 24);
            this.lblInputFile.Name = "lblInputFile";
            this.lblInputFile.Size = new System.Drawing.Size(50, 13);
            this.lblInputFile.TabIndex = 5;
            this.lblInputFile.Text = "Input file:";
            // 
            // lbType
            // 
            this.lbType.AutoSize = true;
            this.lbType.Location = new System.Drawing.Point(198, 24);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(40, 13);
            this.lbType.TabIndex = 1;
            this.lbType.Text = "Type : ";
            // 
            // lblLayerFields
            // 
            this.lblLayerFields.AutoSize = true;
            this.lblLayerFields.Location = new System.Drawing.Point(6, 88);
            this.lblLayerFields.Name = "lblLayerFields";
            this.lblLayerFields.Size = new System.Drawing.Size(63, 13);
            this.lblLayerFields.TabIndex = 4;
            this.lblLayerFields.Text = "Layer Fields";
            // 
            // lblValvaRiaFields
            // 
            this.lblValvaRiaFields.AutoSize = true;
            this.lblValvaRiaFields.Location = new System.Drawing.Point(198, 88);
            this.lblValvaRiaFields.Name = "lblValvaRiaFields";
            this.lblValvaRiaFields.Size = new System.Drawing.Size(75, 13);
            this.lblValvaRiaFields.TabIndex = 3;
            this.lblValvaRiaFields.Text = "ValvaRia Fields";
            // 
            // lbLayerFields
            // 
            this.lbLayerFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbLayerFields.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bindingSourceViewModel, "SelectedShapeField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lbLayerFields.FormattingEnabled = true;
            this.lbLayerFields.Location = new System.Drawing.Point(9, 105);
            this.lbLayerFields.Name = "lbLayerFields";
            this.lbLayerFields.Size = new System.Drawing.Size(171, 433);
            this.lbLayerFields.TabIndex = 2;
            this.lbLayerFields.SelectedIndexChanged += new System.EventHandler(this.LbLayerFields_SelectedIndexChanged);
            // 
            // lbValvaRiaFields
            // 
            this.lbValvaRiaFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbValvaRiaFields.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bindingSourceViewModel, "SelectedVxField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lbValvaRiaFields.DisplayMember = "Value";
            this.lbValvaRiaFields.Location = new System.Drawing.Point(201, 105);
            this.lbValvaRiaFields.Name = "lbValvaRiaFields";
            this.lbValvaRiaFields.Size = new System.Drawing.Size(251, 433);
            this.lbValvaRiaFields.TabIndex = 3;
            this.lbValvaRiaFields.ValueMember = "Key";
            this.lbValvaRiaFields.SelectedIndexChanged += new System.EventHandler(this.LbValvaRiaFields_SelectedIndexChanged);
            // 
            // gbFieldMapping
            // 
            this.gbFieldMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFieldMapping.Controls.Add(this.cbxMappingContext);
            this.gbFieldMapping.Controls.Add(this.lblMappingContext);
            this.gbFieldMapping.Controls.Add(this.cbxMappingFile);
            this.gbFieldMapping.Controls.Add(this.mappedGridView);
            this.gbFieldMapping.Controls.Add(this.lblMappingFile);
            this.gbFieldMapping.Location = new System.Drawing.Point(93, 12);
            this.gbFieldMapping.Name = "gbFieldMapping";
            this.gbFieldMapping.Size = new System.Drawing.Size(430, 553);
            this.gbFieldMapping.TabIndex = 7;
            this.gbFieldMapping.TabStop = false;
            this.gbFieldMapping.Text = "Field Mapping";
            // 
            // cbxMappingContext
            // 
            this.cbxMappingContext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxMappingContext.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SelectedMappingContext", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxMappingContext.DropDownListWidth = -1;
            this.cbxMappingContext.Location = new System.Drawing.Point(86, 42);
            this.cbxMappingContext.Name = "cbxMappingContext";
            this.cbxMappingContext.Size = new System.Drawing.Size(339, 21);
            this.cbxMappingContext.TabIndex = 1;
            // 
            // lblMappingContext
            // 
            this.lblMappingContext.AutoSize = true;
            this.lblMappingContext.Location = new System.Drawing.Point(13, 46);
            this.lblMappingContext.Name = "lblMappingContext";
            this.lblMappingContext.Size = new System.Drawing.Size(72, 13);
            this.lblMappingContext.TabIndex = 8;
            this.lblMappingContext.Text = "Base context:";
            // 
            // cbxMappingFile
            // 
            this.cbxMappingFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxMappingFile.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cbxMappingFile.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SelectedMappingFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxMappingFile.DisplayMember = "Key";
            this.cbxMappingFile.DropDownListWidth = -1;
            this.cbxMappingFile.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cbxMappingFile.Location = new System.Drawing.Point(86, 20);
            this.cbxMappingFile.Name = "cbxMappingFile";
            this.cbxMappingFile.Size = new System.Drawing.Size(339, 21);
            this.cbxMappingFile.TabIndex = 0;
            this.cbxMappingFile.ValueMember = "Value";
            this.cbxMappingFile.SelectionChanged += new System.EventHandler(this.CbxMappingFile_SelectionChanged);
            // 
            // mappedGridView
            // 
            this.mappedGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mappedGridView.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 85;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 91;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn3.Width = 107;
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.Width = 96;
            ultraGridColumn5.AutoEditMode = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn5.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn5.Header.Caption = "";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn5.Width = 18;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.mappedGridView.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.mappedGridView.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.mappedGridView.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.mappedGridView.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.mappedGridView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mappedGridView.Location = new System.Drawing.Point(6, 66);
            this.mappedGridView.Name = "mappedGridView";
            this.mappedGridView.Size = new System.Drawing.Size(418, 480);
            this.mappedGridView.TabIndex = 2;
            this.mappedGridView.Text = "ultraGrid1";
            this.mappedGridView.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.MappedGridView_AfterCellUpdate);
            this.mappedGridView.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.MappedGridView_InitializeRow);
            this.mappedGridView.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.mappedGridView_ClickCellButton);
            this.mappedGridView.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.MappedGridView_AfterCellListCloseUp);
            this.mappedGridView.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.MappedGridView_AfterSelectChange);
            // 
            // lblMappingFile
            // 
            this.lblMappingFile.AutoSize = true;
            this.lblMappingFile.Location = new System.Drawing.Point(13, 24);
            this.lblMappingFile.Name = "lblMappingFile";
            this.lblMappingFile.Size = new System.Drawing.Size(67, 13);
            this.lblMappingFile.TabIndex = 5;
            this.lblMappingFile.Text = "Mapping file:";
            // 
            // btnClear
            // 
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnClear.Appearance = appearance3;
            this.btnClear.ImageSize = new System.Drawing.Size(32, 32);
            this.btnClear.Location = new System.Drawing.Point(6, 128);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(81, 44);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.TooltipText = null;
            this.btnClear.TooltipTitle = null;
            this.btnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnSave.Appearance = appearance4;
            this.btnSave.ImageSize = new System.Drawing.Size(32, 32);
            this.btnSave.Location = new System.Drawing.Point(6, 502);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 44);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.TooltipText = null;
            this.btnSave.TooltipTitle = null;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Mapping File|*.xml";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Mapping File|*.xml";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.gbAvailableFields);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.btnCloneMappingFile);
            this.splitContainer.Panel2.Controls.Add(this.btnNewMappingFile);
            this.splitContainer.Panel2.Controls.Add(this.gbFieldMapping);
            this.splitContainer.Panel2.Controls.Add(this.btnSave);
            this.splitContainer.Panel2.Controls.Add(this.btnAdd);
            this.splitContainer.Panel2.Controls.Add(this.btnRemove);
            this.splitContainer.Panel2.Controls.Add(this.btnClear);
            this.splitContainer.Size = new System.Drawing.Size(1029, 567);
            this.splitContainer.SplitterDistance = 486;
            this.splitContainer.TabIndex = 15;
            // 
            // btnCloneMappingFile
            // 
            this.btnCloneMappingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnCloneMappingFile.Appearance = appearance5;
            this.btnCloneMappingFile.Enabled = false;
            this.btnCloneMappingFile.ImageSize = new System.Drawing.Size(32, 32);
            this.btnCloneMappingFile.Location = new System.Drawing.Point(6, 402);
            this.btnCloneMappingFile.Name = "btnCloneMappingFile";
            this.btnCloneMappingFile.Size = new System.Drawing.Size(81, 44);
            this.btnCloneMappingFile.TabIndex = 3;
            this.btnCloneMappingFile.Text = "Clone";
            this.btnCloneMappingFile.TooltipText = null;
            this.btnCloneMappingFile.TooltipTitle = null;
            this.btnCloneMappingFile.Click += new System.EventHandler(this.btnCloneMappingFile_Click);
            // 
            // btnNewMappingFile
            // 
            this.btnNewMappingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNewMappingFile.Appearance = appearance6;
            this.btnNewMappingFile.ImageSize = new System.Drawing.Size(32, 32);
            this.btnNewMappingFile.Location = new System.Drawing.Point(6, 452);
            this.btnNewMappingFile.Name = "btnNewMappingFile";
            this.btnNewMappingFile.Size = new System.Drawing.Size(81, 44);
            this.btnNewMappingFile.TabIndex = 4;
            this.btnNewMappingFile.Text = "New";
            this.btnNewMappingFile.TooltipText = null;
            this.btnNewMappingFile.TooltipTitle = null;
            this.btnNewMappingFile.Click += new System.EventHandler(this.btnNewMappingFile_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "MapColumnName";
            this.dataGridViewTextBoxColumn1.HeaderText = "Map";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "VxColumnName";
            this.dataGridViewTextBoxColumn2.HeaderText = "ValvaRia";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 149;
            // 
            // bindingSourceViewModel
            // 
            this.bindingSourceViewModel.AllowNew = false;
            this.bindingSourceViewModel.DataSource = typeof(ShapeMappingViewModel);
            // 
            // ShapeMappingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "ShapeMappingControl";
            this.Size = new System.Drawing.Size(1029, 567);
            this.Load += new System.EventHandler(this.ShapeMappingControl_Load);
            this.gbAvailableFields.ResumeLayout(false);
            this.gbAvailableFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMappingType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInputFile)).EndInit();
            this.gbFieldMapping.ResumeLayout(false);
            this.gbFieldMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxMappingContext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxMappingFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappedGridView)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
