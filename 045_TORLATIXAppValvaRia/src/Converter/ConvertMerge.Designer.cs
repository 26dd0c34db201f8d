namespace TORLATIX.App.ValvaRia.Converter
{
    internal partial class ConvertMerge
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertMerge));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddV8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEditV8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteV8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonConverterConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMergerConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExecute = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonReset = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuStripMainFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStripMainFileProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStripMainFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainEditAddV8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainEditEditV8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainEditDeleteV8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainEditFolderV8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainViewConverterConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainViewMergerConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainToolsExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStripMainToolsConvertAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMainHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextMain = new System.Windows.Forms.RichTextBox();
            this.dataGridMain = new System.Windows.Forms.DataGridView();
            this.CM_PK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_V8_SourceDB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_Convert = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CM_Merge = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CM_MappingFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_Country = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_Language = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_SectionCatalog_REF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_SectionTemplate_REF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_NodeCatalog_REF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_NodeTemplate_REF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_LateralCatalog_REF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_LateralTemplate_REF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_VX_Target = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_BestStrategy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_UseUpDownStream = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CM_MergeTargetDB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM_Info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.progressBarMain = new System.Windows.Forms.ProgressBar();
            this.bindingSourceMain = new System.Windows.Forms.BindingSource(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator3,
            this.toolStripButtonProperties,
            this.toolStripSeparator4,
            this.toolStripButtonExit,
            this.toolStripSeparator5,
            this.toolStripLabel1,
            this.toolStripSeparator6,
            this.toolStripButtonAddV8,
            this.toolStripButtonEditV8,
            this.toolStripButtonDeleteV8,
            this.toolStripButtonAddFolder,
            this.toolStripSeparator7,
            this.toolStripLabel2,
            this.toolStripSeparator8,
            this.toolStripButtonConverterConfig,
            this.toolStripSeparator11,
            this.toolStripButtonMergerConfig,
            this.toolStripSeparator9,
            this.toolStripLabel3,
            this.toolStripSeparator10,
            this.toolStripButtonExecute,
            this.toolStripSeparator13,
            this.toolStripButtonStop,
            this.toolStripSeparator14,
            this.toolStripButtonReset});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1152, 39);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNew.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.document_new;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonNew.Text = "New..";
            this.toolStripButtonNew.Click += new System.EventHandler(this.menuStripMainFileNew_Click);
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder_document;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonOpen.Text = "Open...";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.menuStripMainFileOpen_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.disk_blue;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.Click += new System.EventHandler(this.menuStripMainFileSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonProperties
            // 
            this.toolStripButtonProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonProperties.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.preferences;
            this.toolStripButtonProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonProperties.Name = "toolStripButtonProperties";
            this.toolStripButtonProperties.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonProperties.Text = "Properties";
            this.toolStripButtonProperties.Click += new System.EventHandler(this.menuStripMainFileProperties_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExit.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.exit32x32;
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonExit.Text = "Exit Program";
            this.toolStripButtonExit.Click += new System.EventHandler(this.menuStripMainFileExit_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(86, 36);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonAddV8
            // 
            this.toolStripButtonAddV8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddV8.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.AddProject32x32;
            this.toolStripButtonAddV8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddV8.Name = "toolStripButtonAddV8";
            this.toolStripButtonAddV8.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonAddV8.Text = "Add V8 Database";
            this.toolStripButtonAddV8.Click += new System.EventHandler(this.menuStripMainEditAddV8_Click);
            // 
            // toolStripButtonEditV8
            // 
            this.toolStripButtonEditV8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEditV8.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.Database_Check_Out_32_h_p8;
            this.toolStripButtonEditV8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEditV8.Name = "toolStripButtonEditV8";
            this.toolStripButtonEditV8.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonEditV8.Text = "Edit V8 Database";
            this.toolStripButtonEditV8.Click += new System.EventHandler(this.menuStripMainEditEditV8_Click);
            // 
            // toolStripButtonDeleteV8
            // 
            this.toolStripButtonDeleteV8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteV8.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.RemoveProject32x32;
            this.toolStripButtonDeleteV8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteV8.Name = "toolStripButtonDeleteV8";
            this.toolStripButtonDeleteV8.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonDeleteV8.Text = "Delete V8 Database";
            this.toolStripButtonDeleteV8.Click += new System.EventHandler(this.menuStripMainEditDeleteV8_Click);
            // 
            // toolStripButtonAddFolder
            // 
            this.toolStripButtonAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddFolder.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.folder_add32x32;
            this.toolStripButtonAddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddFolder.Name = "toolStripButtonAddFolder";
            this.toolStripButtonAddFolder.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonAddFolder.Text = "Add databases from folder...";
            this.toolStripButtonAddFolder.Click += new System.EventHandler(this.menuStripMainEditFolderV8_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(86, 36);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonConverterConfig
            // 
            this.toolStripButtonConverterConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonConverterConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConverterConfig.Image")));
            this.toolStripButtonConverterConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConverterConfig.Name = "toolStripButtonConverterConfig";
            this.toolStripButtonConverterConfig.Size = new System.Drawing.Size(149, 36);
            this.toolStripButtonConverterConfig.Text = "Converter Configuration...";
            this.toolStripButtonConverterConfig.Click += new System.EventHandler(this.menuStripMainViewConverterConfig_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonMergerConfig
            // 
            this.toolStripButtonMergerConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonMergerConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMergerConfig.Image")));
            this.toolStripButtonMergerConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMergerConfig.Name = "toolStripButtonMergerConfig";
            this.toolStripButtonMergerConfig.Size = new System.Drawing.Size(135, 36);
            this.toolStripButtonMergerConfig.Text = "Merger Configuration...";
            this.toolStripButtonMergerConfig.Click += new System.EventHandler(this.menuStripMainViewMergerConfig_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.AutoSize = false;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(86, 36);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonExecute
            // 
            this.toolStripButtonExecute.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.gear_run32x32;
            this.toolStripButtonExecute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExecute.Name = "toolStripButtonExecute";
            this.toolStripButtonExecute.Size = new System.Drawing.Size(83, 36);
            this.toolStripButtonExecute.Text = "Execute";
            this.toolStripButtonExecute.Click += new System.EventHandler(this.menuStripMainToolsExecute_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.gear_stop;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(67, 36);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonReset
            // 
            this.toolStripButtonReset.Image = global::TORLATIX.App.ValvaRia.Converter.Properties.Resources.gear_refresh;
            this.toolStripButtonReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReset.Name = "toolStripButtonReset";
            this.toolStripButtonReset.Size = new System.Drawing.Size(71, 36);
            this.toolStripButtonReset.Text = "Reset";
            this.toolStripButtonReset.Click += new System.EventHandler(this.toolStripButtonReset_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripMainFile,
            this.menuStripMainEdit,
            this.menuStripMainView,
            this.menuStripMainTools,
            this.menuStripMainHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1152, 24);
            this.menuStripMain.TabIndex = 1;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // menuStripMainFile
            // 
            this.menuStripMainFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripMainFileNew,
            this.menuStripMainFileOpen,
            this.menuStripMainFileSave,
            this.toolStripSeparator1,
            this.menuStripMainFileProperties,
            this.toolStripSeparator2,
            this.menuStripMainFileExit});
            this.menuStripMainFile.Name = "menuStripMainFile";
            this.menuStripMainFile.Size = new System.Drawing.Size(37, 20);
            this.menuStripMainFile.Text = "File";
            // 
            // menuStripMainFileNew
            // 
            this.menuStripMainFileNew.Name = "menuStripMainFileNew";
            this.menuStripMainFileNew.Size = new System.Drawing.Size(136, 22);
            this.menuStripMainFileNew.Text = "New...";
            this.menuStripMainFileNew.Click += new System.EventHandler(this.menuStripMainFileNew_Click);
            // 
            // menuStripMainFileOpen
            // 
            this.menuStripMainFileOpen.Name = "menuStripMainFileOpen";
            this.menuStripMainFileOpen.Size = new System.Drawing.Size(136, 22);
            this.menuStripMainFileOpen.Text = "Open...";
            this.menuStripMainFileOpen.Click += new System.EventHandler(this.menuStripMainFileOpen_Click);
            // 
            // menuStripMainFileSave
            // 
            this.menuStripMainFileSave.Name = "menuStripMainFileSave";
            this.menuStripMainFileSave.Size = new System.Drawing.Size(136, 22);
            this.menuStripMainFileSave.Text = "Save...";
            this.menuStripMainFileSave.Click += new System.EventHandler(this.menuStripMainFileSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // menuStripMainFileProperties
            // 
            this.menuStripMainFileProperties.Name = "menuStripMainFileProperties";
            this.menuStripMainFileProperties.Size = new System.Drawing.Size(136, 22);
            this.menuStripMainFileProperties.Text = "Properties...";
            this.menuStripMainFileProperties.Click += new System.EventHandler(this.menuStripMainFileProperties_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // menuStripMainFileExit
            // 
            this.menuStripMainFileExit.Name = "menuStripMainFileExit";
            this.menuStripMainFileExit.Size = new System.Drawing.Size(136, 22);
            this.menuStripMainFileExit.Text = "Exit";
            this.menuStripMainFileExit.Click += new System.EventHandler(this.menuStripMainFileExit_Click);
            // 
            // menuStripMainEdit
            // 
            this.menuStripMainEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripMainEditAddV8,
            this.menuStripMainEditEditV8,
            this.menuStripMainEditDeleteV8,
            this.menuStripMainEditFolderV8});
            this.menuStripMainEdit.Name = "menuStripMainEdit";
            this.menuStripMainEdit.Size = new System.Drawing.Size(39, 20);
            this.menuStripMainEdit.Text = "Edit";
            // 
            // menuStripMainEditAddV8
            // 
            this.menuStripMainEditAddV8.Name = "menuStripMainEditAddV8";
            this.menuStripMainEditAddV8.Size = new System.Drawing.Size(174, 22);
            this.menuStripMainEditAddV8.Text = "Add V8 Database...";
            this.menuStripMainEditAddV8.Click += new System.EventHandler(this.menuStripMainEditAddV8_Click);
            // 
            // menuStripMainEditEditV8
            // 
            this.menuStripMainEditEditV8.Name = "menuStripMainEditEditV8";
            this.menuStripMainEditEditV8.Size = new System.Drawing.Size(174, 22);
            this.menuStripMainEditEditV8.Text = "Edit V8 Database...";
            this.menuStripMainEditEditV8.Click += new System.EventHandler(this.menuStripMainEditEditV8_Click);
            // 
            // menuStripMainEditDeleteV8
            // 
            this.menuStripMainEditDeleteV8.Name = "menuStripMainEditDeleteV8";
            this.menuStripMainEditDeleteV8.Size = new System.Drawing.Size(174, 22);
            this.menuStripMainEditDeleteV8.Text = "Delete V8 Database";
            this.menuStripMainEditDeleteV8.Click += new System.EventHandler(this.menuStripMainEditDeleteV8_Click);
            // 
            // menuStripMainEditFolderV8
            // 
            this.menuStripMainEditFolderV8.Name = "menuStripMainEditFolderV8";
            this.menuStripMainEditFolderV8.Size = new System.Drawing.Size(174, 22);
            this.menuStripMainEditFolderV8.Text = "Add V8 Folder...";
            this.menuStripMainEditFolderV8.Click += new System.EventHandler(this.menuStripMainEditFolderV8_Click);
            // 
            // menuStripMainView
            // 
            this.menuStripMainView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripMainViewConverterConfig,
            this.menuStripMainViewMergerConfig});
            this.menuStripMainView.Name = "menuStripMainView";
            this.menuStripMainView.Size = new System.Drawing.Size(44, 20);
            this.menuStripMainView.Text = "View";
            // 
            // menuStripMainViewConverterConfig
            // 
            this.menuStripMainViewConverterConfig.Name = "menuStripMainViewConverterConfig";
            this.menuStripMainViewConverterConfig.Size = new System.Drawing.Size(212, 22);
            this.menuStripMainViewConverterConfig.Text = "Converter Configuration...";
            this.menuStripMainViewConverterConfig.Click += new System.EventHandler(this.menuStripMainViewConverterConfig_Click);
            // 
            // menuStripMainViewMergerConfig
            // 
            this.menuStripMainViewMergerConfig.Name = "menuStripMainViewMergerConfig";
            this.menuStripMainViewMergerConfig.Size = new System.Drawing.Size(212, 22);
            this.menuStripMainViewMergerConfig.Text = "Merger Configuration...";
            this.menuStripMainViewMergerConfig.Click += new System.EventHandler(this.menuStripMainViewMergerConfig_Click);
            // 
            // menuStripMainTools
            // 
            this.menuStripMainTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripMainToolsExecute,
            this.toolStripSeparator12,
            this.menuStripMainToolsConvertAddress});
            this.menuStripMainTools.Name = "menuStripMainTools";
            this.menuStripMainTools.Size = new System.Drawing.Size(47, 20);
            this.menuStripMainTools.Text = "Tools";
            // 
            // menuStripMainToolsExecute
            // 
            this.menuStripMainToolsExecute.Name = "menuStripMainToolsExecute";
            this.menuStripMainToolsExecute.Size = new System.Drawing.Size(187, 22);
            this.menuStripMainToolsExecute.Text = "Execute";
            this.menuStripMainToolsExecute.Click += new System.EventHandler(this.menuStripMainToolsExecute_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(184, 6);
            // 
            // menuStripMainToolsConvertAddress
            // 
            this.menuStripMainToolsConvertAddress.Name = "menuStripMainToolsConvertAddress";
            this.menuStripMainToolsConvertAddress.Size = new System.Drawing.Size(187, 22);
            this.menuStripMainToolsConvertAddress.Text = "Convert address.mdb";
            this.menuStripMainToolsConvertAddress.Click += new System.EventHandler(this.menuStripMainToolsConvertAddress_Click);
            // 
            // menuStripMainHelp
            // 
            this.menuStripMainHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripMainHelpAbout});
            this.menuStripMainHelp.Name = "menuStripMainHelp";
            this.menuStripMainHelp.Size = new System.Drawing.Size(44, 20);
            this.menuStripMainHelp.Text = "Help";
            // 
            // menuStripMainHelpAbout
            // 
            this.menuStripMainHelpAbout.Name = "menuStripMainHelpAbout";
            this.menuStripMainHelpAbout.Size = new System.Drawing.Size(116, 22);
            this.menuStripMainHelpAbout.Text = "About...";
            this.menuStripMainHelpAbout.Click += new System.EventHandler(this.menuStripMainHelpAbout_Click);
            // 
            // richTextMain
            // 
            this.richTextMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextMain.Location = new System.Drawing.Point(0, 0);
            this.richTextMain.Name = "richTextMain";
            this.richTextMain.ReadOnly = true;
            this.richTextMain.Size = new System.Drawing.Size(250, 534);
            this.richTextMain.TabIndex = 3;
            this.richTextMain.Text = "";
            // 
            // dataGridMain
            // 
            this.dataGridMain.AllowUserToAddRows = false;
            this.dataGridMain.AllowUserToDeleteRows = false;
            this.dataGridMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CM_PK,
            this.CM_V8_SourceDB,
            this.CM_Convert,
            this.CM_Merge,
            this.CM_MappingFile,
            this.CM_Country,
            this.CM_Language,
            this.CM_SectionCatalog_REF,
            this.CM_SectionTemplate_REF,
            this.CM_NodeCatalog_REF,
            this.CM_NodeTemplate_REF,
            this.CM_LateralCatalog_REF,
            this.CM_LateralTemplate_REF,
            this.CM_VX_Target,
            this.CM_BestStrategy,
            this.CM_UseUpDownStream,
            this.CM_MergeTargetDB,
            this.CM_Status,
            this.CM_Info});
            this.dataGridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridMain.Location = new System.Drawing.Point(0, 0);
            this.dataGridMain.MultiSelect = false;
            this.dataGridMain.Name = "dataGridMain";
            this.dataGridMain.ReadOnly = true;
            this.dataGridMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridMain.Size = new System.Drawing.Size(898, 557);
            this.dataGridMain.TabIndex = 4;
            this.dataGridMain.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridMain_RowEnter);
            // 
            // CM_PK
            // 
            this.CM_PK.DataPropertyName = "CM_PK";
            this.CM_PK.HeaderText = "PK";
            this.CM_PK.Name = "CM_PK";
            this.CM_PK.ReadOnly = true;
            this.CM_PK.Visible = false;
            // 
            // CM_V8_SourceDB
            // 
            this.CM_V8_SourceDB.DataPropertyName = "CM_V8_SourceDB";
            this.CM_V8_SourceDB.HeaderText = "V8 Source DB";
            this.CM_V8_SourceDB.Name = "CM_V8_SourceDB";
            this.CM_V8_SourceDB.ReadOnly = true;
            this.CM_V8_SourceDB.Width = 400;
            // 
            // CM_Convert
            // 
            this.CM_Convert.DataPropertyName = "CM_Convert";
            this.CM_Convert.HeaderText = "Convert?";
            this.CM_Convert.Name = "CM_Convert";
            this.CM_Convert.ReadOnly = true;
            this.CM_Convert.Width = 75;
            // 
            // CM_Merge
            // 
            this.CM_Merge.DataPropertyName = "CM_Merge";
            this.CM_Merge.HeaderText = "Merge?";
            this.CM_Merge.Name = "CM_Merge";
            this.CM_Merge.ReadOnly = true;
            this.CM_Merge.Width = 75;
            // 
            // CM_MappingFile
            // 
            this.CM_MappingFile.DataPropertyName = "CM_MappingFile";
            this.CM_MappingFile.HeaderText = "Mapping File";
            this.CM_MappingFile.Name = "CM_MappingFile";
            this.CM_MappingFile.ReadOnly = true;
            this.CM_MappingFile.Width = 400;
            // 
            // CM_Country
            // 
            this.CM_Country.DataPropertyName = "CM_Country";
            this.CM_Country.HeaderText = "Country";
            this.CM_Country.Name = "CM_Country";
            this.CM_Country.ReadOnly = true;
            this.CM_Country.Visible = false;
            // 
            // CM_Language
            // 
            this.CM_Language.DataPropertyName = "CM_Language";
            this.CM_Language.HeaderText = "Language";
            this.CM_Language.Name = "CM_Language";
            this.CM_Language.ReadOnly = true;
            this.CM_Language.Visible = false;
            // 
            // CM_SectionCatalog_REF
            // 
            this.CM_SectionCatalog_REF.DataPropertyName = "CM_SectionCatalog_REF";
            this.CM_SectionCatalog_REF.HeaderText = "Section Catalog";
            this.CM_SectionCatalog_REF.Name = "CM_SectionCatalog_REF";
            this.CM_SectionCatalog_REF.ReadOnly = true;
            this.CM_SectionCatalog_REF.Visible = false;
            // 
            // CM_SectionTemplate_REF
            // 
            this.CM_SectionTemplate_REF.DataPropertyName = "CM_SectionTemplate_REF";
            this.CM_SectionTemplate_REF.HeaderText = "Section Template";
            this.CM_SectionTemplate_REF.Name = "CM_SectionTemplate_REF";
            this.CM_SectionTemplate_REF.ReadOnly = true;
            this.CM_SectionTemplate_REF.Visible = false;
            // 
            // CM_NodeCatalog_REF
            // 
            this.CM_NodeCatalog_REF.DataPropertyName = "CM_NodeCatalog_REF";
            this.CM_NodeCatalog_REF.HeaderText = "Node Catalog";
            this.CM_NodeCatalog_REF.Name = "CM_NodeCatalog_REF";
            this.CM_NodeCatalog_REF.ReadOnly = true;
            this.CM_NodeCatalog_REF.Visible = false;
            // 
            // CM_NodeTemplate_REF
            // 
            this.CM_NodeTemplate_REF.DataPropertyName = "CM_NodeTemplate_REF";
            this.CM_NodeTemplate_REF.HeaderText = "Node Template";
            this.CM_NodeTemplate_REF.Name = "CM_NodeTemplate_REF";
            this.CM_NodeTemplate_REF.ReadOnly = true;
            this.CM_NodeTemplate_REF.Visible = false;
            // 
            // CM_LateralCatalog_REF
            // 
            this.CM_LateralCatalog_REF.DataPropertyName = "CM_LateralCatalog_REF";
            this.CM_LateralCatalog_REF.HeaderText = "Lateral Catalog";
            this.CM_LateralCatalog_REF.Name = "CM_LateralCatalog_REF";
            this.CM_LateralCatalog_REF.ReadOnly = true;
            this.CM_LateralCatalog_REF.Visible = false;
            // 
            // CM_LateralTemplate_REF
            // 
            this.CM_LateralTemplate_REF.DataPropertyName = "CM_LateralTemplate_REF";
            this.CM_LateralTemplate_REF.HeaderText = "Lateral Template";
            this.CM_LateralTemplate_REF.Name = "CM_LateralTemplate_REF";
            this.CM_LateralTemplate_REF.ReadOnly = true;
            this.CM_LateralTemplate_REF.Visible = false;
            // 
            // CM_VX_Target
            // 
            this.CM_VX_Target.DataPropertyName = "CM_VX_Target";
            this.CM_VX_Target.HeaderText = "VX Target";
            this.CM_VX_Target.Name = "CM_VX_Target";
            this.CM_VX_Target.ReadOnly = true;
            this.CM_VX_Target.Visible = false;
            // 
            // CM_BestStrategy
            // 
            this.CM_BestStrategy.DataPropertyName = "CM_BestStrategy";
            this.CM_BestStrategy.HeaderText = "Best Strategy";
            this.CM_BestStrategy.Name = "CM_BestStrategy";
            this.CM_BestStrategy.ReadOnly = true;
            this.CM_BestStrategy.Visible = false;
            // 
            // CM_UseUpDownStream
            // 
            this.CM_UseUpDownStream.DataPropertyName = "CM_UseUpDownStream";
            this.CM_UseUpDownStream.HeaderText = "Use Up/Down";
            this.CM_UseUpDownStream.Name = "CM_UseUpDownStream";
            this.CM_UseUpDownStream.ReadOnly = true;
            this.CM_UseUpDownStream.Visible = false;
            // 
            // CM_MergeTargetDB
            // 
            this.CM_MergeTargetDB.DataPropertyName = "CM_MergeTargetDB";
            this.CM_MergeTargetDB.HeaderText = "Merge Target DB";
            this.CM_MergeTargetDB.Name = "CM_MergeTargetDB";
            this.CM_MergeTargetDB.ReadOnly = true;
            this.CM_MergeTargetDB.Visible = false;
            // 
            // CM_Status
            // 
            this.CM_Status.DataPropertyName = "CM_Status";
            this.CM_Status.HeaderText = "Status";
            this.CM_Status.Name = "CM_Status";
            this.CM_Status.ReadOnly = true;
            // 
            // CM_Info
            // 
            this.CM_Info.DataPropertyName = "CM_Info";
            this.CM_Info.HeaderText = "Info";
            this.CM_Info.Name = "CM_Info";
            this.CM_Info.ReadOnly = true;
            this.CM_Info.Width = 200;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 63);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.richTextMain);
            this.splitContainer.Panel1.Controls.Add(this.progressBarMain);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.dataGridMain);
            this.splitContainer.Size = new System.Drawing.Size(1152, 557);
            this.splitContainer.SplitterDistance = 250;
            this.splitContainer.TabIndex = 5;
            // 
            // progressBarMain
            // 
            this.progressBarMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarMain.Location = new System.Drawing.Point(0, 534);
            this.progressBarMain.Maximum = 1000;
            this.progressBarMain.Name = "progressBarMain";
            this.progressBarMain.Size = new System.Drawing.Size(250, 23);
            this.progressBarMain.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarMain.TabIndex = 4;
            this.progressBarMain.Visible = false;
            // 
            // ConvertMerge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1152, 620);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "ConvertMerge";
            this.Text = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainFile;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainEdit;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainView;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainTools;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainHelp;
        private System.Windows.Forms.RichTextBox richTextMain;
        private System.Windows.Forms.DataGridView dataGridMain;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainFileSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainFileProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainEditAddV8;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainEditEditV8;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainHelpAbout;
        private System.Windows.Forms.BindingSource bindingSourceMain;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButtonConverterConfig;
        private System.Windows.Forms.ToolStripButton toolStripButtonMergerConfig;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainEditDeleteV8;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainViewConverterConfig;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainViewMergerConfig;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddV8;
        private System.Windows.Forms.ToolStripButton toolStripButtonEditV8;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteV8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainToolsExecute;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton toolStripButtonExecute;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ProgressBar progressBarMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_PK;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_V8_SourceDB;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CM_Convert;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CM_Merge;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_MappingFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_Country;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_Language;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_SectionCatalog_REF;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_SectionTemplate_REF;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_NodeCatalog_REF;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_NodeTemplate_REF;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_LateralCatalog_REF;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_LateralTemplate_REF;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_VX_Target;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_BestStrategy;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CM_UseUpDownStream;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_MergeTargetDB;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn CM_Info;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainToolsConvertAddress;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripButton toolStripButtonReset;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddFolder;
        private System.Windows.Forms.ToolStripMenuItem menuStripMainEditFolderV8;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
