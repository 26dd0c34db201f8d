namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    partial class MiraculixEditorView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MappingField", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TemplateFieldDisplay");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CatalogFieldDisplay");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AdvancedMapping", 0);
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MetaRecord", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UserTable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UserTableName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MetaTable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MetaTableName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MetaType");
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
            this.tabPageUserDbMapping = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gridMapping = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bindingSourceViewModel = new System.Windows.Forms.BindingSource(this.components);
            this.tabPageMetaDbMapping = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel3 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.btnMetaEdit = new Infragistics.Win.Misc.UltraButton();
            this.btnMetaDelete = new Infragistics.Win.Misc.UltraButton();
            this.btnMetaAdd = new Infragistics.Win.Misc.UltraButton();
            this.gridMetaMapping = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.metaRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lbCatalog = new Infragistics.Win.Misc.UltraLabel();
            this.lbTemplate = new Infragistics.Win.Misc.UltraLabel();
            this.comboSectionCatalog = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.comboSectionTemplate = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.editorCatalogField = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btnSave = new Infragistics.Win.Misc.UltraButton();
            this.comboFilter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblFilter = new Infragistics.Win.Misc.UltraLabel();
            this.checkShowAllCatalogFields = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnAddCustomFields = new Infragistics.Win.Misc.UltraButton();
            this.btnAssignDefault = new System.Windows.Forms.Button();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.checkInvertPCD = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.groupBoxFileInformation = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtCnamePrefix = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblCnamePrefix = new Infragistics.Win.Misc.UltraLabel();
            this.txtCatalogBase = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbCatalogBase = new Infragistics.Win.Misc.UltraLabel();
            this.lbCAtalogCustom = new Infragistics.Win.Misc.UltraLabel();
            this.txtCatalogCustom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.groupBoxLatherals = new Infragistics.Win.Misc.UltraGroupBox();
            this.lbLatheralTEmplate = new Infragistics.Win.Misc.UltraLabel();
            this.lbLatheralCatalog = new Infragistics.Win.Misc.UltraLabel();
            this.comboLatheralTemplates = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.comboLatheralCatalogs = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.groupBoxNode = new Infragistics.Win.Misc.UltraGroupBox();
            this.lbNodeTemplate = new Infragistics.Win.Misc.UltraLabel();
            this.lbNodeCatalog = new Infragistics.Win.Misc.UltraLabel();
            this.comboNodeTemplates = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.comboNodeCatalogs = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.groupBoxSection = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkShowAllTemplateFields = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnLoadMapping = new Infragistics.Win.Misc.UltraButton();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.btnSaveMapping = new Infragistics.Win.Misc.UltraButton();
            this.ultraGridBagLayoutManager2 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.mappingFieldBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabPageUserDbMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMapping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).BeginInit();
            this.tabPageMetaDbMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).BeginInit();
            this.ultraGridBagLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMetaMapping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metaRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSectionCatalog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSectionTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorCatalogField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowAllCatalogFields)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkInvertPCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFileInformation)).BeginInit();
            this.groupBoxFileInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnamePrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCatalogBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCatalogCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxLatherals)).BeginInit();
            this.groupBoxLatherals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboLatheralTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLatheralCatalogs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxNode)).BeginInit();
            this.groupBoxNode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboNodeTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboNodeCatalogs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSection)).BeginInit();
            this.groupBoxSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowAllTemplateFields)).BeginInit();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingFieldBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPageUserDbMapping
            // 
            this.tabPageUserDbMapping.Controls.Add(this.gridMapping);
            this.tabPageUserDbMapping.Location = new System.Drawing.Point(1, 23);
            this.tabPageUserDbMapping.Name = "tabPageUserDbMapping";
            this.tabPageUserDbMapping.Size = new System.Drawing.Size(699, 596);
            // 
            // gridMapping
            // 
            this.gridMapping.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bindingSourceViewModel, "SelectedField", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 299;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 275;
            ultraGridColumn3.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn3.Header.Caption = "";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn3.Width = 20;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.gridMapping.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridMapping.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.gridMapping.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.gridMapping.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMapping.Location = new System.Drawing.Point(0, 0);
            this.gridMapping.Name = "gridMapping";
            this.gridMapping.Size = new System.Drawing.Size(699, 596);
            this.gridMapping.TabIndex = 11;
            this.gridMapping.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridMapping_InitializeLayout);
            this.gridMapping.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridMapping_InitializeRow);
            this.gridMapping.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridMapping_ClickCellButton);
            this.gridMapping.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.gridMapping_BeforeRowsDeleted);
            // 
            // bindingSourceViewModel
            // 
            this.bindingSourceViewModel.DataSource = typeof(TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorViewModel);
            // 
            // tabPageMetaDbMapping
            // 
            this.tabPageMetaDbMapping.Controls.Add(this.ultraGridBagLayoutPanel3);
            this.tabPageMetaDbMapping.Controls.Add(this.gridMetaMapping);
            this.tabPageMetaDbMapping.Location = new System.Drawing.Point(-7500, -8125);
            this.tabPageMetaDbMapping.Name = "tabPageMetaDbMapping";
            this.tabPageMetaDbMapping.Size = new System.Drawing.Size(699, 596);
            // 
            // ultraGridBagLayoutPanel3
            // 
            this.ultraGridBagLayoutPanel3.Controls.Add(this.btnMetaEdit);
            this.ultraGridBagLayoutPanel3.Controls.Add(this.btnMetaDelete);
            this.ultraGridBagLayoutPanel3.Controls.Add(this.btnMetaAdd);
            this.ultraGridBagLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGridBagLayoutPanel3.Location = new System.Drawing.Point(0, 488);
            this.ultraGridBagLayoutPanel3.Name = "ultraGridBagLayoutPanel3";
            this.ultraGridBagLayoutPanel3.Size = new System.Drawing.Size(699, 50);
            this.ultraGridBagLayoutPanel3.TabIndex = 4;
            // 
            // btnMetaEdit
            // 
            this.btnMetaEdit.Dock = System.Windows.Forms.DockStyle.Right;
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.btnMetaEdit, gridBagConstraint1);
            this.btnMetaEdit.Location = new System.Drawing.Point(373, 0);
            this.btnMetaEdit.Name = "btnMetaEdit";
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.btnMetaEdit, new System.Drawing.Size(693, 351));
            this.btnMetaEdit.Size = new System.Drawing.Size(104, 50);
            this.btnMetaEdit.TabIndex = 3;
            this.btnMetaEdit.Text = "Edit";
            this.btnMetaEdit.Click += new System.EventHandler(this.btnMetaEdit_Click);
            // 
            // btnMetaDelete
            // 
            this.btnMetaDelete.Dock = System.Windows.Forms.DockStyle.Right;
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.btnMetaDelete, gridBagConstraint2);
            this.btnMetaDelete.Location = new System.Drawing.Point(477, 0);
            this.btnMetaDelete.Name = "btnMetaDelete";
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.btnMetaDelete, new System.Drawing.Size(693, 351));
            this.btnMetaDelete.Size = new System.Drawing.Size(92, 50);
            this.btnMetaDelete.TabIndex = 2;
            this.btnMetaDelete.Text = "Delete";
            this.btnMetaDelete.Click += new System.EventHandler(this.btnMetaDelete_Click);
            // 
            // btnMetaAdd
            // 
            this.btnMetaAdd.Dock = System.Windows.Forms.DockStyle.Right;
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.btnMetaAdd, gridBagConstraint3);
            this.btnMetaAdd.Location = new System.Drawing.Point(569, 0);
            this.btnMetaAdd.Name = "btnMetaAdd";
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.btnMetaAdd, new System.Drawing.Size(693, 351));
            this.btnMetaAdd.Size = new System.Drawing.Size(130, 50);
            this.btnMetaAdd.TabIndex = 1;
            this.btnMetaAdd.Text = "Add";
            this.btnMetaAdd.Click += new System.EventHandler(this.btnMetaAdd_Click);
            // 
            // gridMetaMapping
            // 
            this.gridMetaMapping.DataSource = this.metaRecordBindingSource;
            ultraGridColumn4.Header.VisiblePosition = 0;
            ultraGridColumn5.Header.VisiblePosition = 1;
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridColumn7.Header.VisiblePosition = 3;
            ultraGridColumn8.Header.VisiblePosition = 4;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            this.gridMetaMapping.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.gridMetaMapping.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridMetaMapping.Location = new System.Drawing.Point(0, 0);
            this.gridMetaMapping.Name = "gridMetaMapping";
            this.gridMetaMapping.Size = new System.Drawing.Size(699, 488);
            this.gridMetaMapping.TabIndex = 0;
            // 
            // metaRecordBindingSource
            // 
            this.metaRecordBindingSource.DataSource = typeof(TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping.MetaRecord);
            // 
            // lbCatalog
            // 
            this.lbCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCatalog.Location = new System.Drawing.Point(6, 20);
            this.lbCatalog.Name = "lbCatalog";
            this.lbCatalog.Size = new System.Drawing.Size(263, 17);
            this.lbCatalog.TabIndex = 2;
            this.lbCatalog.Text = "Catalog:";
            // 
            // lbTemplate
            // 
            this.lbTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTemplate.Location = new System.Drawing.Point(6, 62);
            this.lbTemplate.Name = "lbTemplate";
            this.lbTemplate.Size = new System.Drawing.Size(289, 20);
            this.lbTemplate.TabIndex = 3;
            this.lbTemplate.Text = "Template:";
            // 
            // comboSectionCatalog
            // 
            this.comboSectionCatalog.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.comboSectionCatalog.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SelectedSectionCatalog", true));
            this.comboSectionCatalog.DisplayMember = "Name";
            this.comboSectionCatalog.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboSectionCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSectionCatalog.Location = new System.Drawing.Point(6, 38);
            this.comboSectionCatalog.Name = "comboSectionCatalog";
            this.comboSectionCatalog.Size = new System.Drawing.Size(289, 21);
            this.comboSectionCatalog.TabIndex = 4;
            this.comboSectionCatalog.ValueMember = "Pk";
            // 
            // comboSectionTemplate
            // 
            this.comboSectionTemplate.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.comboSectionTemplate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SelectedSectionTemplate", true));
            this.comboSectionTemplate.DisplayMember = "Name";
            this.comboSectionTemplate.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboSectionTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSectionTemplate.Location = new System.Drawing.Point(6, 83);
            this.comboSectionTemplate.Name = "comboSectionTemplate";
            this.comboSectionTemplate.Size = new System.Drawing.Size(289, 21);
            this.comboSectionTemplate.TabIndex = 5;
            this.comboSectionTemplate.ValueMember = "Pk";
            // 
            // editorCatalogField
            // 
            this.editorCatalogField.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.editorCatalogField.Location = new System.Drawing.Point(592, 7);
            this.editorCatalogField.Name = "editorCatalogField";
            this.editorCatalogField.Size = new System.Drawing.Size(264, 21);
            this.editorCatalogField.TabIndex = 9;
            this.editorCatalogField.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Left;
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.btnSave, gridBagConstraint4);
            this.btnSave.Location = new System.Drawing.Point(330, 0);
            this.btnSave.Name = "btnSave";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.btnSave, new System.Drawing.Size(1038, 41));
            this.btnSave.Size = new System.Drawing.Size(124, 61);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // comboFilter
            // 
            this.comboFilter.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.comboFilter.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "SelectedFilter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboFilter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboFilter.Location = new System.Drawing.Point(108, 8);
            this.comboFilter.Name = "comboFilter";
            this.comboFilter.Size = new System.Drawing.Size(222, 21);
            this.comboFilter.TabIndex = 14;
            // 
            // lblFilter
            // 
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.lblFilter.Appearance = appearance1;
            this.lblFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilter.Location = new System.Drawing.Point(6, 9);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFilter.Size = new System.Drawing.Size(92, 21);
            this.lblFilter.TabIndex = 15;
            this.lblFilter.Text = "Filter";
            // 
            // checkShowAllCatalogFields
            // 
            this.checkShowAllCatalogFields.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceViewModel, "ShowAllMiraculixFields", true));
            appearance2.TextHAlignAsString = "Right";
            appearance2.TextVAlignAsString = "Middle";
            this.checkShowAllCatalogFields.IndeterminateAppearance = appearance2;
            this.checkShowAllCatalogFields.Location = new System.Drawing.Point(7, 48);
            this.checkShowAllCatalogFields.Name = "checkShowAllCatalogFields";
            this.checkShowAllCatalogFields.Size = new System.Drawing.Size(294, 20);
            this.checkShowAllCatalogFields.TabIndex = 16;
            this.checkShowAllCatalogFields.Text = "ShowAllMiraculixFields";
            // 
            // btnAddCustomFields
            // 
            this.btnAddCustomFields.Dock = System.Windows.Forms.DockStyle.Left;
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.btnAddCustomFields, gridBagConstraint5);
            this.btnAddCustomFields.Location = new System.Drawing.Point(0, 0);
            this.btnAddCustomFields.Name = "btnAddCustomFields";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.btnAddCustomFields, new System.Drawing.Size(1038, 39));
            this.btnAddCustomFields.Size = new System.Drawing.Size(149, 61);
            this.btnAddCustomFields.TabIndex = 17;
            this.btnAddCustomFields.Text = "Add custome fields";
            this.btnAddCustomFields.Click += new System.EventHandler(this.btnAddCustomFields_Click);
            // 
            // btnAssignDefault
            // 
            this.btnAssignDefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAssignDefault.Location = new System.Drawing.Point(498, 3);
            this.btnAssignDefault.Name = "btnAssignDefault";
            this.btnAssignDefault.Size = new System.Drawing.Size(202, 44);
            this.btnAssignDefault.TabIndex = 18;
            this.btnAssignDefault.Text = "Assign default mapping";
            this.btnAssignDefault.UseVisualStyleBackColor = true;
            this.btnAssignDefault.Click += new System.EventHandler(this.btnAssignDefault_Click_1);
            // 
            // ultraPanel1
            // 
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ultraPanel1.Appearance = appearance3;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.checkInvertPCD);
            this.ultraPanel1.ClientArea.Controls.Add(this.groupBoxFileInformation);
            this.ultraPanel1.ClientArea.Controls.Add(this.groupBoxLatherals);
            this.ultraPanel1.ClientArea.Controls.Add(this.groupBoxNode);
            this.ultraPanel1.ClientArea.Controls.Add(this.groupBoxSection);
            this.ultraPanel1.ClientArea.Controls.Add(this.editorCatalogField);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(335, 713);
            this.ultraPanel1.TabIndex = 19;
            // 
            // checkInvertPCD
            // 
            this.checkInvertPCD.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceViewModel, "InvertPcdStartEnd", true));
            this.checkInvertPCD.Location = new System.Drawing.Point(15, 560);
            this.checkInvertPCD.Name = "checkInvertPCD";
            this.checkInvertPCD.Size = new System.Drawing.Size(317, 45);
            this.checkInvertPCD.TabIndex = 31;
            this.checkInvertPCD.Text = "Invert <PCDStartNode> and <PCDEndNode> if inspection is against the flow.";
            // 
            // groupBoxFileInformation
            // 
            this.groupBoxFileInformation.Controls.Add(this.txtCnamePrefix);
            this.groupBoxFileInformation.Controls.Add(this.lblCnamePrefix);
            this.groupBoxFileInformation.Controls.Add(this.txtCatalogBase);
            this.groupBoxFileInformation.Controls.Add(this.lbCatalogBase);
            this.groupBoxFileInformation.Controls.Add(this.lbCAtalogCustom);
            this.groupBoxFileInformation.Controls.Add(this.txtCatalogCustom);
            this.groupBoxFileInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxFileInformation.Location = new System.Drawing.Point(15, 132);
            this.groupBoxFileInformation.Name = "groupBoxFileInformation";
            this.groupBoxFileInformation.Size = new System.Drawing.Size(301, 159);
            this.groupBoxFileInformation.TabIndex = 30;
            this.groupBoxFileInformation.Text = "File information";
            // 
            // txtCnamePrefix
            // 
            this.txtCnamePrefix.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "CnamePrefix", true));
            this.txtCnamePrefix.Location = new System.Drawing.Point(5, 128);
            this.txtCnamePrefix.Name = "txtCnamePrefix";
            this.txtCnamePrefix.Size = new System.Drawing.Size(290, 24);
            this.txtCnamePrefix.TabIndex = 28;
            // 
            // lblCnamePrefix
            // 
            this.lblCnamePrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCnamePrefix.Location = new System.Drawing.Point(5, 111);
            this.lblCnamePrefix.Name = "lblCnamePrefix";
            this.lblCnamePrefix.Size = new System.Drawing.Size(211, 21);
            this.lblCnamePrefix.TabIndex = 27;
            this.lblCnamePrefix.Text = "cnameprefix (optional)";
            // 
            // txtCatalogBase
            // 
            this.txtCatalogBase.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "CatalogBase", true));
            this.txtCatalogBase.Location = new System.Drawing.Point(5, 37);
            this.txtCatalogBase.Name = "txtCatalogBase";
            this.txtCatalogBase.Size = new System.Drawing.Size(290, 24);
            this.txtCatalogBase.TabIndex = 25;
            // 
            // lbCatalogBase
            // 
            this.lbCatalogBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCatalogBase.Location = new System.Drawing.Point(5, 21);
            this.lbCatalogBase.Name = "lbCatalogBase";
            this.lbCatalogBase.Size = new System.Drawing.Size(211, 17);
            this.lbCatalogBase.TabIndex = 23;
            this.lbCatalogBase.Text = "catalogbase";
            // 
            // lbCAtalogCustom
            // 
            this.lbCAtalogCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCAtalogCustom.Location = new System.Drawing.Point(5, 64);
            this.lbCAtalogCustom.Name = "lbCAtalogCustom";
            this.lbCAtalogCustom.Size = new System.Drawing.Size(211, 21);
            this.lbCAtalogCustom.TabIndex = 24;
            this.lbCAtalogCustom.Text = "catalogcustom";
            // 
            // txtCatalogCustom
            // 
            this.txtCatalogCustom.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "CatalogCustom", true));
            this.txtCatalogCustom.Location = new System.Drawing.Point(5, 85);
            this.txtCatalogCustom.Name = "txtCatalogCustom";
            this.txtCatalogCustom.Size = new System.Drawing.Size(290, 24);
            this.txtCatalogCustom.TabIndex = 26;
            // 
            // groupBoxLatherals
            // 
            this.groupBoxLatherals.Controls.Add(this.lbLatheralTEmplate);
            this.groupBoxLatherals.Controls.Add(this.lbLatheralCatalog);
            this.groupBoxLatherals.Controls.Add(this.comboLatheralTemplates);
            this.groupBoxLatherals.Controls.Add(this.comboLatheralCatalogs);
            this.groupBoxLatherals.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLatherals.Location = new System.Drawing.Point(15, 431);
            this.groupBoxLatherals.Name = "groupBoxLatherals";
            this.groupBoxLatherals.Size = new System.Drawing.Size(301, 123);
            this.groupBoxLatherals.TabIndex = 29;
            this.groupBoxLatherals.Text = "Latherals";
            // 
            // lbLatheralTEmplate
            // 
            this.lbLatheralTEmplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lbLatheralTEmplate.Location = new System.Drawing.Point(6, 73);
            this.lbLatheralTEmplate.Name = "lbLatheralTEmplate";
            this.lbLatheralTEmplate.Size = new System.Drawing.Size(100, 23);
            this.lbLatheralTEmplate.TabIndex = 3;
            this.lbLatheralTEmplate.Text = "Template";
            // 
            // lbLatheralCatalog
            // 
            this.lbLatheralCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lbLatheralCatalog.Location = new System.Drawing.Point(5, 18);
            this.lbLatheralCatalog.Name = "lbLatheralCatalog";
            this.lbLatheralCatalog.Size = new System.Drawing.Size(100, 23);
            this.lbLatheralCatalog.TabIndex = 2;
            this.lbLatheralCatalog.Text = "Catalog";
            // 
            // comboLatheralTemplates
            // 
            this.comboLatheralTemplates.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "LatheralTemplate", true));
            this.comboLatheralTemplates.DisplayMember = "Name";
            this.comboLatheralTemplates.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboLatheralTemplates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboLatheralTemplates.Location = new System.Drawing.Point(6, 97);
            this.comboLatheralTemplates.Name = "comboLatheralTemplates";
            this.comboLatheralTemplates.Size = new System.Drawing.Size(289, 21);
            this.comboLatheralTemplates.TabIndex = 1;
            this.comboLatheralTemplates.ValueMember = "Pk";
            // 
            // comboLatheralCatalogs
            // 
            this.comboLatheralCatalogs.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "LatheralCatalog", true));
            this.comboLatheralCatalogs.DisplayMember = "Name";
            this.comboLatheralCatalogs.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboLatheralCatalogs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboLatheralCatalogs.Location = new System.Drawing.Point(6, 42);
            this.comboLatheralCatalogs.Name = "comboLatheralCatalogs";
            this.comboLatheralCatalogs.Size = new System.Drawing.Size(289, 21);
            this.comboLatheralCatalogs.TabIndex = 0;
            this.comboLatheralCatalogs.ValueMember = "Pk";
            // 
            // groupBoxNode
            // 
            this.groupBoxNode.Controls.Add(this.lbNodeTemplate);
            this.groupBoxNode.Controls.Add(this.lbNodeCatalog);
            this.groupBoxNode.Controls.Add(this.comboNodeTemplates);
            this.groupBoxNode.Controls.Add(this.comboNodeCatalogs);
            this.groupBoxNode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxNode.Location = new System.Drawing.Point(15, 292);
            this.groupBoxNode.Name = "groupBoxNode";
            this.groupBoxNode.Size = new System.Drawing.Size(301, 123);
            this.groupBoxNode.TabIndex = 28;
            this.groupBoxNode.Text = "Node";
            // 
            // lbNodeTemplate
            // 
            this.lbNodeTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lbNodeTemplate.Location = new System.Drawing.Point(6, 71);
            this.lbNodeTemplate.Name = "lbNodeTemplate";
            this.lbNodeTemplate.Size = new System.Drawing.Size(100, 23);
            this.lbNodeTemplate.TabIndex = 3;
            this.lbNodeTemplate.Text = "Template";
            // 
            // lbNodeCatalog
            // 
            this.lbNodeCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lbNodeCatalog.Location = new System.Drawing.Point(7, 22);
            this.lbNodeCatalog.Name = "lbNodeCatalog";
            this.lbNodeCatalog.Size = new System.Drawing.Size(145, 20);
            this.lbNodeCatalog.TabIndex = 2;
            this.lbNodeCatalog.Text = "Catalog";
            // 
            // comboNodeTemplates
            // 
            this.comboNodeTemplates.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "NodeTemplate", true));
            this.comboNodeTemplates.DisplayMember = "Name";
            this.comboNodeTemplates.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboNodeTemplates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboNodeTemplates.Location = new System.Drawing.Point(6, 95);
            this.comboNodeTemplates.Name = "comboNodeTemplates";
            this.comboNodeTemplates.Size = new System.Drawing.Size(289, 21);
            this.comboNodeTemplates.TabIndex = 1;
            this.comboNodeTemplates.ValueMember = "Pk";
            // 
            // comboNodeCatalogs
            // 
            this.comboNodeCatalogs.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceViewModel, "NodeCatalog", true));
            this.comboNodeCatalogs.DisplayMember = "Name";
            this.comboNodeCatalogs.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboNodeCatalogs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboNodeCatalogs.Location = new System.Drawing.Point(6, 44);
            this.comboNodeCatalogs.Name = "comboNodeCatalogs";
            this.comboNodeCatalogs.Size = new System.Drawing.Size(289, 21);
            this.comboNodeCatalogs.TabIndex = 0;
            this.comboNodeCatalogs.ValueMember = "Pk";
            // 
            // groupBoxSection
            // 
            this.groupBoxSection.Controls.Add(this.lbCatalog);
            this.groupBoxSection.Controls.Add(this.comboSectionCatalog);
            this.groupBoxSection.Controls.Add(this.lbTemplate);
            this.groupBoxSection.Controls.Add(this.comboSectionTemplate);
            this.groupBoxSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSection.Location = new System.Drawing.Point(15, 9);
            this.groupBoxSection.Name = "groupBoxSection";
            this.groupBoxSection.Size = new System.Drawing.Size(301, 117);
            this.groupBoxSection.TabIndex = 27;
            this.groupBoxSection.Text = "Section";
            // 
            // checkShowAllTemplateFields
            // 
            this.checkShowAllTemplateFields.Checked = true;
            this.checkShowAllTemplateFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowAllTemplateFields.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceViewModel, "ShowAllTemplateFields", true));
            this.checkShowAllTemplateFields.Location = new System.Drawing.Point(7, 30);
            this.checkShowAllTemplateFields.Name = "checkShowAllTemplateFields";
            this.checkShowAllTemplateFields.Size = new System.Drawing.Size(283, 20);
            this.checkShowAllTemplateFields.TabIndex = 20;
            this.checkShowAllTemplateFields.Text = "ShowAllTemplateFields";
            this.checkShowAllTemplateFields.CheckedChanged += new System.EventHandler(this.checkShowAllTemplateFields_CheckedChanged);
            // 
            // btnLoadMapping
            // 
            this.btnLoadMapping.Dock = System.Windows.Forms.DockStyle.Left;
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.btnLoadMapping, gridBagConstraint6);
            this.btnLoadMapping.Location = new System.Drawing.Point(149, 0);
            this.btnLoadMapping.Name = "btnLoadMapping";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.btnLoadMapping, new System.Drawing.Size(702, 41));
            this.btnLoadMapping.Size = new System.Drawing.Size(181, 61);
            this.btnLoadMapping.TabIndex = 20;
            this.btnLoadMapping.Text = "Load fields from file";
            this.btnLoadMapping.Click += new System.EventHandler(this.btnLoadMapping_Click);
            // 
            // ultraPanel2
            // 
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this.checkShowAllTemplateFields);
            this.ultraPanel2.ClientArea.Controls.Add(this.btnAssignDefault);
            this.ultraPanel2.ClientArea.Controls.Add(this.checkShowAllCatalogFields);
            this.ultraPanel2.ClientArea.Controls.Add(this.lblFilter);
            this.ultraPanel2.ClientArea.Controls.Add(this.comboFilter);
            this.ultraPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanel2.Location = new System.Drawing.Point(335, 0);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(703, 91);
            this.ultraPanel2.TabIndex = 21;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.tabPageUserDbMapping);
            this.ultraTabControl1.Controls.Add(this.tabPageMetaDbMapping);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(335, 91);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(703, 622);
            this.ultraTabControl1.TabIndex = 22;
            ultraTab1.TabPage = this.tabPageUserDbMapping;
            ultraTab1.Text = "tab1";
            ultraTab2.TabPage = this.tabPageMetaDbMapping;
            ultraTab2.Text = "tab2";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(699, 596);
            // 
            // ultraGridBagLayoutManager1
            // 
            this.ultraGridBagLayoutManager1.ContainerControl = this;
            // 
            // ultraGridBagLayoutPanel1
            // 
            this.ultraGridBagLayoutPanel1.Controls.Add(this.btnSaveMapping);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.btnSave);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.btnLoadMapping);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.btnAddCustomFields);
            this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(335, 652);
            this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(703, 61);
            this.ultraGridBagLayoutPanel1.TabIndex = 23;
            // 
            // btnSaveMapping
            // 
            this.btnSaveMapping.Dock = System.Windows.Forms.DockStyle.Right;
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.OriginX = 0;
            gridBagConstraint7.OriginY = 0;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.btnSaveMapping, gridBagConstraint7);
            this.btnSaveMapping.Location = new System.Drawing.Point(570, 0);
            this.btnSaveMapping.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnSaveMapping.Name = "btnSaveMapping";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.btnSaveMapping, new System.Drawing.Size(56, 18));
            this.btnSaveMapping.Size = new System.Drawing.Size(133, 61);
            this.btnSaveMapping.TabIndex = 21;
            this.btnSaveMapping.Text = "Save mapping to CSV";
            this.btnSaveMapping.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraGridBagLayoutManager2
            // 
            this.ultraGridBagLayoutManager2.ContainerControl = this.tabPageMetaDbMapping;
            // 
            // mappingFieldBindingSource
            // 
            this.mappingFieldBindingSource.DataSource = typeof(TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities.MappingField);
            // 
            // MiraculixEditorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1038, 713);
            this.Controls.Add(this.ultraGridBagLayoutPanel1);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.ultraPanel2);
            this.Controls.Add(this.ultraPanel1);
            this.Name = "MiraculixEditorView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Miraculix Editor";
            this.tabPageUserDbMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMapping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceViewModel)).EndInit();
            this.tabPageMetaDbMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).EndInit();
            this.ultraGridBagLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMetaMapping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metaRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSectionCatalog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSectionTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorCatalogField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowAllCatalogFields)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ClientArea.PerformLayout();
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkInvertPCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFileInformation)).EndInit();
            this.groupBoxFileInformation.ResumeLayout(false);
            this.groupBoxFileInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnamePrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCatalogBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCatalogCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxLatherals)).EndInit();
            this.groupBoxLatherals.ResumeLayout(false);
            this.groupBoxLatherals.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboLatheralTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLatheralCatalogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxNode)).EndInit();
            this.groupBoxNode.ResumeLayout(false);
            this.groupBoxNode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboNodeTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboNodeCatalogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSection)).EndInit();
            this.groupBoxSection.ResumeLayout(false);
            this.groupBoxSection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowAllTemplateFields)).EndInit();
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ClientArea.PerformLayout();
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingFieldBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel lbCatalog;
        private Infragistics.Win.Misc.UltraLabel lbTemplate;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboSectionCatalog;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboSectionTemplate;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor editorCatalogField;
        private Infragistics.Win.Misc.UltraButton btnSave;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridMapping;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboFilter;
        private System.Windows.Forms.BindingSource bindingSourceViewModel;
        private Infragistics.Win.Misc.UltraLabel lblFilter;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkShowAllCatalogFields;
        private Infragistics.Win.Misc.UltraButton btnAddCustomFields;
        private System.Windows.Forms.BindingSource mappingFieldBindingSource;
        private System.Windows.Forms.Button btnAssignDefault;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkShowAllTemplateFields;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCatalogCustom;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCatalogBase;
        private Infragistics.Win.Misc.UltraLabel lbCAtalogCustom;
        private Infragistics.Win.Misc.UltraLabel lbCatalogBase;
        private Infragistics.Win.Misc.UltraButton btnLoadMapping;
        private Infragistics.Win.Misc.UltraGroupBox groupBoxLatherals;
        private Infragistics.Win.Misc.UltraGroupBox groupBoxNode;
        private Infragistics.Win.Misc.UltraGroupBox groupBoxSection;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboLatheralTemplates;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboLatheralCatalogs;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboNodeTemplates;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboNodeCatalogs;
        private Infragistics.Win.Misc.UltraGroupBox groupBoxFileInformation;
        private Infragistics.Win.Misc.UltraLabel lbLatheralTEmplate;
        private Infragistics.Win.Misc.UltraLabel lbLatheralCatalog;
        private Infragistics.Win.Misc.UltraLabel lbNodeTemplate;
        private Infragistics.Win.Misc.UltraLabel lbNodeCatalog;
        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageUserDbMapping;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageMetaDbMapping;
        private Infragistics.Win.Misc.UltraButton btnMetaEdit;
        private Infragistics.Win.Misc.UltraButton btnMetaDelete;
        private Infragistics.Win.Misc.UltraButton btnMetaAdd;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridMetaMapping;
        private System.Windows.Forms.BindingSource metaRecordBindingSource;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCnamePrefix;
        private Infragistics.Win.Misc.UltraLabel lblCnamePrefix;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel3;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkInvertPCD;
        private Infragistics.Win.Misc.UltraButton btnSaveMapping;
    }
}
