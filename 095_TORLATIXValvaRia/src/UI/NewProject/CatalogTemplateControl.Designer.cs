namespace TORLATIX.ValvaRia.UI.NewProject
{
    partial class CatalogTemplateControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboLateralTemplate = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboLateralCatalog = new TORLATIX.Core.UI.AdvancedCombo();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboNodeTemplate = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboNodeCatalog = new TORLATIX.Core.UI.AdvancedCombo();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboSectionTemplate = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboSectionCatalog = new TORLATIX.Core.UI.AdvancedCombo();
            this.textNewProjectStandardName = new System.Windows.Forms.TextBox();
            this.labelNewProjectStandardName = new System.Windows.Forms.Label();
            this.btnCancelNewProjectStandard = new System.Windows.Forms.Button();
            this.btnSaveNewProjectStandard = new System.Windows.Forms.Button();
            this.pnlAddStandardTitle = new System.Windows.Forms.Panel();
            this.pnlTemplates = new System.Windows.Forms.Panel();
            this.pnlImportExport = new System.Windows.Forms.Panel();
            this.btnImportUserProjectStandard = new System.Windows.Forms.Button();
            this.btnExportUserProjectStandard = new System.Windows.Forms.Button();
            this.pnlAddStandardButtons = new System.Windows.Forms.Panel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.catalogTemplateModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlAddStandardTitle.SuspendLayout();
            this.pnlTemplates.SuspendLayout();
            this.pnlImportExport.SuspendLayout();
            this.pnlAddStandardButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.catalogTemplateModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboLateralTemplate);
            this.groupBox1.Controls.Add(this.comboLateralCatalog);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(22, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(651, 72);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Lateral Catalog";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Catalog:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(24, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Template:";
            // 
            // comboLateralTemplate
            // 
            this.comboLateralTemplate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.catalogTemplateModelBindingSource, "LateralTemplate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboLateralTemplate.DisplayMember = "Display";
            this.comboLateralTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboLateralTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLateralTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboLateralTemplate.FormattingEnabled = true;
            this.comboLateralTemplate.ImageList = null;
            this.comboLateralTemplate.Location = new System.Drawing.Point(192, 40);
            this.comboLateralTemplate.Name = "comboLateralTemplate";
            this.comboLateralTemplate.SelectedDisplay = "";
            this.comboLateralTemplate.Size = new System.Drawing.Size(449, 21);
            this.comboLateralTemplate.TabIndex = 3;
            this.comboLateralTemplate.ValueMember = "Value";
            this.comboLateralTemplate.SelectedIndexChanged += new System.EventHandler(this.ComboLateralTemplate_SelectedIndexChanged);
            // 
            // comboLateralCatalog
            // 
            this.comboLateralCatalog.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.catalogTemplateModelBindingSource, "LateralCatalog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboLateralCatalog.DisplayMember = "Display";
            this.comboLateralCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboLateralCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLateralCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboLateralCatalog.FormattingEnabled = true;
            this.comboLateralCatalog.ImageList = null;
            this.comboLateralCatalog.Location = new System.Drawing.Point(192, 16);
            this.comboLateralCatalog.Name = "comboLateralCatalog";
            this.comboLateralCatalog.SelectedDisplay = "";
            this.comboLateralCatalog.Size = new System.Drawing.Size(449, 21);
            this.comboLateralCatalog.TabIndex = 1;
            this.comboLateralCatalog.ValueMember = "Value";
            this.comboLateralCatalog.SelectedIndexChanged += new System.EventHandler(this.ComboLateralCatalog_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.comboNodeTemplate);
            this.groupBox2.Controls.Add(this.comboNodeCatalog);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(22, 169);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(651, 72);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Node Catalog";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(24, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Catalog:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(24, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Template:";
            // 
            // comboNodeTemplate
            // 
            this.comboNodeTemplate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.catalogTemplateModelBindingSource, "NodeTemplate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboNodeTemplate.DisplayMember = "Display";
            this.comboNodeTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNodeTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNodeTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNodeTemplate.FormattingEnabled = true;
            this.comboNodeTemplate.ImageList = null;
            this.comboNodeTemplate.Location = new System.Drawing.Point(192, 40);
            this.comboNodeTemplate.Name = "comboNodeTemplate";
            this.comboNodeTemplate.SelectedDisplay = "";
            this.comboNodeTemplate.Size = new System.Drawing.Size(449, 21);
            this.comboNodeTemplate.TabIndex = 3;
            this.comboNodeTemplate.ValueMember = "Value";
            this.comboNodeTemplate.SelectedIndexChanged += new System.EventHandler(this.ComboNodeTemplate_SelectedIndexChanged);
            // 
            // comboNodeCatalog
            // 
            this.comboNodeCatalog.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.catalogTemplateModelBindingSource, "NodeCatalog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboNodeCatalog.DisplayMember = "Display";
            this.comboNodeCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNodeCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNodeCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNodeCatalog.FormattingEnabled = true;
            this.comboNodeCatalog.ImageList = null;
            this.comboNodeCatalog.Location = new System.Drawing.Point(192, 16);
            this.comboNodeCatalog.Name = "comboNodeCatalog";
            this.comboNodeCatalog.SelectedDisplay = "";
            this.comboNodeCatalog.Size = new System.Drawing.Size(449, 21);
            this.comboNodeCatalog.TabIndex = 1;
            this.comboNodeCatalog.ValueMember = "Value";
            this.comboNodeCatalog.SelectedIndexChanged += new System.EventHandler(this.ComboNodeCatalog_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.comboSectionTemplate);
            this.groupBox3.Controls.Add(this.comboSectionCatalog);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox3.Location = new System.Drawing.Point(22, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(651, 72);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Section Catalog";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(24, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Catalog:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(24, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Template:";
            // 
            // comboSectionTemplate
            // 
            this.comboSectionTemplate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.catalogTemplateModelBindingSource, "SectionTemplate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboSectionTemplate.DisplayMember = "Display";
            this.comboSectionTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSectionTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSectionTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSectionTemplate.FormattingEnabled = true;
            this.comboSectionTemplate.ImageList = null;
            this.comboSectionTemplate.Location = new System.Drawing.Point(192, 40);
            this.comboSectionTemplate.Name = "comboSectionTemplate";
            this.comboSectionTemplate.SelectedDisplay = "";
            this.comboSectionTemplate.Size = new System.Drawing.Size(449, 21);
            this.comboSectionTemplate.TabIndex = 3;
            this.comboSectionTemplate.ValueMember = "Value";
            this.comboSectionTemplate.SelectedIndexChanged += new System.EventHandler(this.ComboSectionTemplate_SelectedIndexChanged);
            // 
            // comboSectionCatalog
            // 
            this.comboSectionCatalog.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.catalogTemplateModelBindingSource, "SectionCatalog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboSectionCatalog.DisplayMember = "Display";
            this.comboSectionCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSectionCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSectionCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSectionCatalog.FormattingEnabled = true;
            this.comboSectionCatalog.ImageList = null;
            this.comboSectionCatalog.Location = new System.Drawing.Point(192, 16);
            this.comboSectionCatalog.Name = "comboSectionCatalog";
            this.comboSectionCatalog.SelectedDisplay = "";
            this.comboSectionCatalog.Size = new System.Drawing.Size(449, 21);
            this.comboSectionCatalog.TabIndex = 1;
            this.comboSectionCatalog.ValueMember = "Value";
            this.comboSectionCatalog.SelectedIndexChanged += new System.EventHandler(this.ComboSectionCatalog_SelectedIndexChanged);
            // 
            // textNewProjectStandardName
            // 
            this.textNewProjectStandardName.Location = new System.Drawing.Point(214, 3);
            this.textNewProjectStandardName.Name = "textNewProjectStandardName";
            this.textNewProjectStandardName.Size = new System.Drawing.Size(449, 20);
            this.textNewProjectStandardName.TabIndex = 17;
            // 
            // labelNewProjectStandardName
            // 
            this.labelNewProjectStandardName.AutoSize = true;
            this.labelNewProjectStandardName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewProjectStandardName.Location = new System.Drawing.Point(46, 6);
            this.labelNewProjectStandardName.Name = "labelNewProjectStandardName";
            this.labelNewProjectStandardName.Size = new System.Drawing.Size(43, 13);
            this.labelNewProjectStandardName.TabIndex = 16;
            this.labelNewProjectStandardName.Text = "Name:";
            // 
            // btnCancelNewProjectStandard
            // 
            this.btnCancelNewProjectStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelNewProjectStandard.Image = global::TORLATIX.ValvaRia.Properties.Resources.icon_2_abbrechen;
            this.btnCancelNewProjectStandard.Location = new System.Drawing.Point(14, 105);
            this.btnCancelNewProjectStandard.Name = "btnCancelNewProjectStandard";
            this.btnCancelNewProjectStandard.Size = new System.Drawing.Size(83, 50);
            this.btnCancelNewProjectStandard.TabIndex = 22;
            this.btnCancelNewProjectStandard.UseVisualStyleBackColor = true;
            this.btnCancelNewProjectStandard.Click += new System.EventHandler(this.BtnCancelNewProjectStandard_Click);
            // 
            // btnSaveNewProjectStandard
            // 
            this.btnSaveNewProjectStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveNewProjectStandard.Image = global::TORLATIX.ValvaRia.Properties.Resources.Save_32x32;
            this.btnSaveNewProjectStandard.Location = new System.Drawing.Point(14, 46);
            this.btnSaveNewProjectStandard.Name = "btnSaveNewProjectStandard";
            this.btnSaveNewProjectStandard.Size = new System.Drawing.Size(83, 50);
            this.btnSaveNewProjectStandard.TabIndex = 21;
            this.btnSaveNewProjectStandard.UseVisualStyleBackColor = true;
            this.btnSaveNewProjectStandard.Click += new System.EventHandler(this.BtnSaveNewProjectStandard_Click);
            // 
            // pnlAddStandardTitle
            // 
            this.pnlAddStandardTitle.Controls.Add(this.textNewProjectStandardName);
            this.pnlAddStandardTitle.Controls.Add(this.labelNewProjectStandardName);
            this.pnlAddStandardTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddStandardTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlAddStandardTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAddStandardTitle.Name = "pnlAddStandardTitle";
            this.pnlAddStandardTitle.Size = new System.Drawing.Size(820, 29);
            this.pnlAddStandardTitle.TabIndex = 23;
            // 
            // pnlTemplates
            // 
            this.pnlTemplates.Controls.Add(this.groupBox3);
            this.pnlTemplates.Controls.Add(this.groupBox2);
            this.pnlTemplates.Controls.Add(this.groupBox1);
            this.pnlTemplates.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlTemplates.Location = new System.Drawing.Point(0, 29);
            this.pnlTemplates.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTemplates.Name = "pnlTemplates";
            this.pnlTemplates.Size = new System.Drawing.Size(714, 244);
            this.pnlTemplates.TabIndex = 25;
            // 
            // pnlImportExport
            // 
            this.pnlImportExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlImportExport.Controls.Add(this.btnImportUserProjectStandard);
            this.pnlImportExport.Controls.Add(this.btnExportUserProjectStandard);
            this.pnlImportExport.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlImportExport.Location = new System.Drawing.Point(0, 273);
            this.pnlImportExport.Name = "pnlImportExport";
            this.pnlImportExport.Size = new System.Drawing.Size(820, 25);
            this.pnlImportExport.TabIndex = 26;
            // 
            // btnImportUserProjectStandard
            // 
            this.btnImportUserProjectStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportUserProjectStandard.Location = new System.Drawing.Point(170, 1);
            this.btnImportUserProjectStandard.Name = "btnImportUserProjectStandard";
            this.btnImportUserProjectStandard.Size = new System.Drawing.Size(92, 23);
            this.btnImportUserProjectStandard.TabIndex = 23;
            this.btnImportUserProjectStandard.Text = "Import";
            this.btnImportUserProjectStandard.UseVisualStyleBackColor = true;
            this.btnImportUserProjectStandard.Click += new System.EventHandler(this.BtnImportUserProjectStandard_Click);
            // 
            // btnExportUserProjectStandard
            // 
            this.btnExportUserProjectStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportUserProjectStandard.Location = new System.Drawing.Point(72, 1);
            this.btnExportUserProjectStandard.Name = "btnExportUserProjectStandard";
            this.btnExportUserProjectStandard.Size = new System.Drawing.Size(92, 23);
            this.btnExportUserProjectStandard.TabIndex = 22;
            this.btnExportUserProjectStandard.Text = "Export";
            this.btnExportUserProjectStandard.UseVisualStyleBackColor = true;
            this.btnExportUserProjectStandard.Click += new System.EventHandler(this.BtnExportUserProjectStandard_Click);
            // 
            // pnlAddStandardButtons
            // 
            this.pnlAddStandardButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAddStandardButtons.Controls.Add(this.btnSaveNewProjectStandard);
            this.pnlAddStandardButtons.Controls.Add(this.btnCancelNewProjectStandard);
            this.pnlAddStandardButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAddStandardButtons.Location = new System.Drawing.Point(714, 29);
            this.pnlAddStandardButtons.Name = "pnlAddStandardButtons";
            this.pnlAddStandardButtons.Size = new System.Drawing.Size(106, 244);
            this.pnlAddStandardButtons.TabIndex = 27;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Project Standards  | *.psf";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Project Standards  | *.psf";
            // 
            // catalogTemplateModelBindingSource
            // 
            this.catalogTemplateModelBindingSource.DataSource = typeof(CatalogTemplateModelViewModel);
            // 
            // CatalogTemplateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTemplates);
            this.Controls.Add(this.pnlAddStandardButtons);
            this.Controls.Add(this.pnlAddStandardTitle);
            this.Controls.Add(this.pnlImportExport);
            this.Name = "CatalogTemplateControl";
            this.Size = new System.Drawing.Size(820, 298);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnlAddStandardTitle.ResumeLayout(false);
            this.pnlAddStandardTitle.PerformLayout();
            this.pnlTemplates.ResumeLayout(false);
            this.pnlImportExport.ResumeLayout(false);
            this.pnlAddStandardButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.catalogTemplateModelBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancelNewProjectStandard;
        private System.Windows.Forms.Button btnSaveNewProjectStandard;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public TORLATIX.Core.UI.AdvancedCombo comboLateralTemplate;
        public TORLATIX.Core.UI.AdvancedCombo comboLateralCatalog;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public TORLATIX.Core.UI.AdvancedCombo comboNodeTemplate;
        public TORLATIX.Core.UI.AdvancedCombo comboNodeCatalog;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public TORLATIX.Core.UI.AdvancedCombo comboSectionTemplate;
        public TORLATIX.Core.UI.AdvancedCombo comboSectionCatalog;
        private System.Windows.Forms.TextBox textNewProjectStandardName;
        private System.Windows.Forms.Label labelNewProjectStandardName;
        private System.Windows.Forms.Panel pnlAddStandardTitle;
        private System.Windows.Forms.Panel pnlTemplates;
        private System.Windows.Forms.Panel pnlImportExport;
        private System.Windows.Forms.Button btnExportUserProjectStandard;
        private System.Windows.Forms.Button btnImportUserProjectStandard;
        private System.Windows.Forms.Panel pnlAddStandardButtons;
        private System.Windows.Forms.BindingSource catalogTemplateModelBindingSource;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
