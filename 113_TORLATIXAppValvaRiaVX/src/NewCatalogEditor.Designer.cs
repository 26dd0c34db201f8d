namespace TORLATIX.App.ValvaRia.VX
{
    partial class NewCatalogEditor
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCatalogEditor));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileRecent1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileRecent2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileRecent3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileRecent4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileRecent5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditAddProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditDeleteProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditCopyComponent = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditAddComponentScoring = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditAddComponentParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditDeleteLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditDeleteTrash = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditRemoveScoreClass = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsCheckCatalog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsCheckColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolsExcelImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsExcelExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolsUndoDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsDeleteFinal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolsTextSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolsJoinCatalogs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolsMeta = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsMetaLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsMetaSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonNewCatalog = new System.Windows.Forms.ToolStripButton();
            this.buttonCopyCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonOpenCatalog = new System.Windows.Forms.ToolStripButton();
            this.buttonCloseCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonSaveCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonImportCatalog = new System.Windows.Forms.ToolStripButton();
            this.buttonExportCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRecentCatalogs = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripRecent1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRecent2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRecent3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRecent4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRecent5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonDeleteCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonExitProgram = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonAddProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonDeleteProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonCheckCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonExcelImport = new System.Windows.Forms.ToolStripButton();
            this.buttonExcelExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonTextSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripL = new System.Windows.Forms.ToolStripLabel();
            this.labelSaved = new System.Windows.Forms.ToolStripLabel();
            this.buttonLockCatalog = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusText1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.catalogEditor = new TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.ObservationCatalogEditor();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemView,
            this.menuItemTools,
            this.menuItemHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1174, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNew,
            this.menuItemFileCopy,
            this.toolStripSeparator6,
            this.menuItemFileOpen,
            this.menuItemFileClose,
            this.toolStripSeparator7,
            this.menuItemFileSave,
            this.toolStripSeparator8,
            this.menuItemFileImport,
            this.menuItemFileExport,
            this.toolStripSeparator30,
            this.menuItemFileRecent,
            this.toolStripSeparator9,
            this.menuItemFileDelete,
            this.toolStripSeparator11,
            this.menuItemFileProperties,
            this.toolStripSeparator10,
            this.menuItemFileExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuItemFileNew
            // 
            this.menuItemFileNew.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.New_Text_Document_24_h_p;
            this.menuItemFileNew.Name = "menuItemFileNew";
            this.menuItemFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.menuItemFileNew.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileNew.Text = "New...";
            this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
            // 
            // menuItemFileCopy
            // 
            this.menuItemFileCopy.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Copy_32_h_p;
            this.menuItemFileCopy.Name = "menuItemFileCopy";
            this.menuItemFileCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.menuItemFileCopy.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileCopy.Text = "Copy/Clone...";
            this.menuItemFileCopy.Click += new System.EventHandler(this.menuItemFileCopy_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItemFileOpen
            // 
            this.menuItemFileOpen.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Open_File_or_Folder_32_h_p;
            this.menuItemFileOpen.Name = "menuItemFileOpen";
            this.menuItemFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuItemFileOpen.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileOpen.Text = "Open...";
            this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
            // 
            // menuItemFileClose
            // 
            this.menuItemFileClose.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Close_File_or_Folder_32_h_p;
            this.menuItemFileClose.Name = "menuItemFileClose";
            this.menuItemFileClose.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileClose.Text = "Close";
            this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItemFileSave
            // 
            this.menuItemFileSave.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Save_As_32_h_p;
            this.menuItemFileSave.Name = "menuItemFileSave";
            this.menuItemFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuItemFileSave.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileSave.Text = "Save";
            this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItemFileImport
            // 
            this.menuItemFileImport.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Import_to_Database_32_h_p;
            this.menuItemFileImport.Name = "menuItemFileImport";
            this.menuItemFileImport.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileImport.Text = "Import...";
            this.menuItemFileImport.Click += new System.EventHandler(this.menuItemFileImport_Click);
            // 
            // menuItemFileExport
            // 
            this.menuItemFileExport.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Export_from_Database_32_h_p;
            this.menuItemFileExport.Name = "menuItemFileExport";
            this.menuItemFileExport.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileExport.Text = "Export...";
            this.menuItemFileExport.Click += new System.EventHandler(this.menuItemFileExport_Click);
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            this.toolStripSeparator30.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItemFileRecent
            // 
            this.menuItemFileRecent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileRecent1,
            this.menuItemFileRecent2,
            this.menuItemFileRecent3,
            this.menuItemFileRecent4,
            this.menuItemFileRecent5});
            this.menuItemFileRecent.Name = "menuItemFileRecent";
            this.menuItemFileRecent.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileRecent.Text = "Recent Catalogs";
            // 
            // menuItemFileRecent1
            // 
            this.menuItemFileRecent1.Name = "menuItemFileRecent1";
            this.menuItemFileRecent1.Size = new System.Drawing.Size(67, 22);
            this.menuItemFileRecent1.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // menuItemFileRecent2
            // 
            this.menuItemFileRecent2.Name = "menuItemFileRecent2";
            this.menuItemFileRecent2.Size = new System.Drawing.Size(67, 22);
            this.menuItemFileRecent2.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // menuItemFileRecent3
            // 
            this.menuItemFileRecent3.Name = "menuItemFileRecent3";
            this.menuItemFileRecent3.Size = new System.Drawing.Size(67, 22);
            this.menuItemFileRecent3.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // menuItemFileRecent4
            // 
            this.menuItemFileRecent4.Name = "menuItemFileRecent4";
            this.menuItemFileRecent4.Size = new System.Drawing.Size(67, 22);
            this.menuItemFileRecent4.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // menuItemFileRecent5
            // 
            this.menuItemFileRecent5.Name = "menuItemFileRecent5";
            this.menuItemFileRecent5.Size = new System.Drawing.Size(67, 22);
            this.menuItemFileRecent5.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItemFileDelete
            // 
            this.menuItemFileDelete.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Delete_Document_4_32_h_p;
            this.menuItemFileDelete.Name = "menuItemFileDelete";
            this.menuItemFileDelete.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileDelete.Text = "Delete";
            this.menuItemFileDelete.Click += new System.EventHandler(this.menuItemFileDelete_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItemFileProperties
            // 
            this.menuItemFileProperties.Name = "menuItemFileProperties";
            this.menuItemFileProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            this.menuItemFileProperties.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileProperties.Text = "Properties...";
            this.menuItemFileProperties.Click += new System.EventHandler(this.menuItemFileProperties_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Exit_Door_Red_2_32_h_p;
            this.menuItemFileExit.Name = "menuItemFileExit";
            this.menuItemFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.menuItemFileExit.Size = new System.Drawing.Size(185, 22);
            this.menuItemFileExit.Text = "Exit Editor";
            this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditAddProfile,
            this.menuItemEditDeleteProfile,
            this.toolStripSeparator19,
            this.menuItemEditCopyComponent,
            this.toolStripSeparator26,
            this.menuItemEditDeleteLog,
            this.menuItemEditDeleteTrash,
            this.toolStripSeparator25,
            this.menuItemEditRemoveScoreClass});
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new System.Drawing.Size(39, 20);
            this.menuItemEdit.Text = "Edit";
            // 
            // menuItemEditAddProfile
            // 
            this.menuItemEditAddProfile.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.window_add1;
            this.menuItemEditAddProfile.Name = "menuItemEditAddProfile";
            this.menuItemEditAddProfile.Size = new System.Drawing.Size(269, 22);
            this.menuItemEditAddProfile.Text = "Add Profile from Server...";
            this.menuItemEditAddProfile.Click += new System.EventHandler(this.menuItemEditAddProfile_Click);
            // 
            // menuItemEditDeleteProfile
            // 
            this.menuItemEditDeleteProfile.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.window_delete1;
            this.menuItemEditDeleteProfile.Name = "menuItemEditDeleteProfile";
            this.menuItemEditDeleteProfile.Size = new System.Drawing.Size(269, 22);
            this.menuItemEditDeleteProfile.Text = "Delete Profile from Server...";
            this.menuItemEditDeleteProfile.Click += new System.EventHandler(this.menuItemEditDeleteProfile_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(266, 6);
            // 
            // menuItemEditCopyComponent
            // 
            this.menuItemEditCopyComponent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditAddComponentScoring,
            this.menuItemEditAddComponentParameter});
            this.menuItemEditCopyComponent.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.table_add;
            this.menuItemEditCopyComponent.Name = "menuItemEditCopyComponent";
            this.menuItemEditCopyComponent.Size = new System.Drawing.Size(269, 22);
            this.menuItemEditCopyComponent.Text = "Copy/Clone Component from Server";
            // 
            // menuItemEditAddComponentScoring
            // 
            this.menuItemEditAddComponentScoring.Name = "menuItemEditAddComponentScoring";
            this.menuItemEditAddComponentScoring.Size = new System.Drawing.Size(137, 22);
            this.menuItemEditAddComponentScoring.Text = "Scoring...";
            this.menuItemEditAddComponentScoring.Click += new System.EventHandler(this.menuItemEditCopyComponentScoring_Click);
            // 
            // menuItemEditAddComponentParameter
            // 
            this.menuItemEditAddComponentParameter.Name = "menuItemEditAddComponentParameter";
            this.menuItemEditAddComponentParameter.Size = new System.Drawing.Size(137, 22);
            this.menuItemEditAddComponentParameter.Text = "Parameter...";
            this.menuItemEditAddComponentParameter.Click += new System.EventHandler(this.menuItemEditCopyComponentParameter_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(266, 6);
            // 
            // menuItemEditDeleteLog
            // 
            this.menuItemEditDeleteLog.Name = "menuItemEditDeleteLog";
            this.menuItemEditDeleteLog.Size = new System.Drawing.Size(269, 22);
            this.menuItemEditDeleteLog.Text = "Delete Log";
            this.menuItemEditDeleteLog.Click += new System.EventHandler(this.menuItemEditDeleteLog_Click);
            // 
            // menuItemEditDeleteTrash
            // 
            this.menuItemEditDeleteTrash.Name = "menuItemEditDeleteTrash";
            this.menuItemEditDeleteTrash.Size = new System.Drawing.Size(269, 22);
            this.menuItemEditDeleteTrash.Text = "Delete Trash";
            this.menuItemEditDeleteTrash.Click += new System.EventHandler(this.menuItemEditDeleteTrash_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(266, 6);
            // 
            // menuItemEditRemoveScoreClass
            // 
            this.menuItemEditRemoveScoreClass.Name = "menuItemEditRemoveScoreClass";
            this.menuItemEditRemoveScoreClass.Size = new System.Drawing.Size(269, 22);
            this.menuItemEditRemoveScoreClass.Text = "Remove Score Class";
            this.menuItemEditRemoveScoreClass.Click += new System.EventHandler(this.menuItemEditRemoveScoreClass_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemViewCheck});
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.Size = new System.Drawing.Size(44, 20);
            this.menuItemView.Text = "View";
            // 
            // menuItemViewCheck
            // 
            this.menuItemViewCheck.Name = "menuItemViewCheck";
            this.menuItemViewCheck.Size = new System.Drawing.Size(170, 22);
            this.menuItemViewCheck.Text = "Last check result...";
            this.menuItemViewCheck.Click += new System.EventHandler(this.menuItemViewCheck_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsCheckCatalog,
            this.menuItemToolsCheckColumns,
            this.toolStripSeparator18,
            this.menuItemToolsExcelImport,
            this.menuItemToolsExcelExport,
            this.toolStripSeparator20,
            this.menuItemToolsUndoDelete,
            this.menuItemToolsDeleteFinal,
            this.toolStripSeparator21,
            this.menuItemToolsTextSearch,
            this.toolStripSeparator27,
            this.menuItemToolsJoinCatalogs,
            this.toolStripSeparator28,
            this.menuItemToolsMeta});
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Size = new System.Drawing.Size(46, 20);
            this.menuItemTools.Text = "Tools";
            // 
            // menuItemToolsCheckCatalog
            // 
            this.menuItemToolsCheckCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Red_Checkmark_32_h_p;
            this.menuItemToolsCheckCatalog.Name = "menuItemToolsCheckCatalog";
            this.menuItemToolsCheckCatalog.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsCheckCatalog.Text = "Check Catalog...";
            this.menuItemToolsCheckCatalog.Click += new System.EventHandler(this.menuItemToolsCheckCatalog_Click);
            // 
            // menuItemToolsCheckColumns
            // 
            this.menuItemToolsCheckColumns.Name = "menuItemToolsCheckColumns";
            this.menuItemToolsCheckColumns.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsCheckColumns.Text = "Check Columns...";
            this.menuItemToolsCheckColumns.Click += new System.EventHandler(this.menuItemToolsCheckColumns_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(207, 6);
            // 
            // menuItemToolsExcelImport
            // 
            this.menuItemToolsExcelImport.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.excel_reader;
            this.menuItemToolsExcelImport.Name = "menuItemToolsExcelImport";
            this.menuItemToolsExcelImport.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsExcelImport.Text = "Excel Import...";
            this.menuItemToolsExcelImport.Click += new System.EventHandler(this.menuItemToolsExcelImport_Click);
            // 
            // menuItemToolsExcelExport
            // 
            this.menuItemToolsExcelExport.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.excel_writer;
            this.menuItemToolsExcelExport.Name = "menuItemToolsExcelExport";
            this.menuItemToolsExcelExport.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsExcelExport.Text = "Excel Export...";
            this.menuItemToolsExcelExport.Click += new System.EventHandler(this.menuItemToolsExport_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(207, 6);
            // 
            // menuItemToolsUndoDelete
            // 
            this.menuItemToolsUndoDelete.Name = "menuItemToolsUndoDelete";
            this.menuItemToolsUndoDelete.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsUndoDelete.Text = "Undo delete from server...";
            this.menuItemToolsUndoDelete.Click += new System.EventHandler(this.menuItemToolsUndoDelete_Click);
            // 
            // menuItemToolsDeleteFinal
            // 
            this.menuItemToolsDeleteFinal.Name = "menuItemToolsDeleteFinal";
            this.menuItemToolsDeleteFinal.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsDeleteFinal.Text = "Delete final from server...";
            this.menuItemToolsDeleteFinal.Click += new System.EventHandler(this.menuItemToolsDeleteFinal_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(207, 6);
            // 
            // menuItemToolsTextSearch
            // 
            this.menuItemToolsTextSearch.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Find_Document_24_h_p;
            this.menuItemToolsTextSearch.Name = "menuItemToolsTextSearch";
            this.menuItemToolsTextSearch.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsTextSearch.Text = "Full Text Search...";
            this.menuItemToolsTextSearch.Click += new System.EventHandler(this.menuItemToolsTextSearch_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(207, 6);
            // 
            // menuItemToolsJoinCatalogs
            // 
            this.menuItemToolsJoinCatalogs.Name = "menuItemToolsJoinCatalogs";
            this.menuItemToolsJoinCatalogs.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsJoinCatalogs.Text = "Join catalogs...";
            this.menuItemToolsJoinCatalogs.Click += new System.EventHandler(this.menuItemToolsJoinCatalogs_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(207, 6);
            // 
            // menuItemToolsMeta
            // 
            this.menuItemToolsMeta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsMetaLoad,
            this.menuItemToolsMetaSave});
            this.menuItemToolsMeta.Enabled = false;
            this.menuItemToolsMeta.Name = "menuItemToolsMeta";
            this.menuItemToolsMeta.Size = new System.Drawing.Size(210, 22);
            this.menuItemToolsMeta.Text = "Meta";
            this.menuItemToolsMeta.Visible = false;
            // 
            // menuItemToolsMetaLoad
            // 
            this.menuItemToolsMetaLoad.Name = "menuItemToolsMetaLoad";
            this.menuItemToolsMetaLoad.Size = new System.Drawing.Size(100, 22);
            this.menuItemToolsMetaLoad.Text = "Load";
            this.menuItemToolsMetaLoad.Click += new System.EventHandler(this.menuItemToolsMetaLoad_Click);
            // 
            // menuItemToolsMetaSave
            // 
            this.menuItemToolsMetaSave.Name = "menuItemToolsMetaSave";
            this.menuItemToolsMetaSave.Size = new System.Drawing.Size(100, 22);
            this.menuItemToolsMetaSave.Text = "Save";
            this.menuItemToolsMetaSave.Click += new System.EventHandler(this.menuItemToolsMetaSave_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Name = "menuItemHelpAbout";
            this.menuItemHelpAbout.Size = new System.Drawing.Size(201, 22);
            this.menuItemHelpAbout.Text = "Abount Catalog Editor...";
            this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNewCatalog,
            this.buttonCopyCatalog,
            this.toolStripSeparator1,
            this.buttonOpenCatalog,
            this.buttonCloseCatalog,
            this.toolStripSeparator2,
            this.buttonSaveCatalog,
            this.toolStripSeparator3,
            this.buttonImportCatalog,
            this.buttonExportCatalog,
            this.toolStripSeparator29,
            this.buttonRecentCatalogs,
            this.toolStripSeparator4,
            this.buttonDeleteCatalog,
            this.toolStripSeparator5,
            this.buttonExitProgram,
            this.toolStripSeparator12,
            this.toolStripLabel1,
            this.toolStripSeparator13,
            this.buttonAddProfile,
            this.toolStripSeparator14,
            this.buttonDeleteProfile,
            this.toolStripSeparator15,
            this.toolStripLabel2,
            this.toolStripSeparator16,
            this.buttonCheckCatalog,
            this.toolStripSeparator17,
            this.buttonExcelImport,
            this.buttonExcelExport,
            this.toolStripSeparator22,
            this.toolStripLabel3,
            this.toolStripSeparator23,
            this.buttonTextSearch,
            this.toolStripSeparator24,
            this.toolStripLabel4,
            this.toolStripL,
            this.labelSaved,
            this.buttonLockCatalog});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1174, 39);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip";
            // 
            // buttonNewCatalog
            // 
            this.buttonNewCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonNewCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Add_Document_4_32_h_p;
            this.buttonNewCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNewCatalog.Name = "buttonNewCatalog";
            this.buttonNewCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonNewCatalog.Text = "New Catalog...";
            this.buttonNewCatalog.Click += new System.EventHandler(this.buttonNewCatalog_Click);
            // 
            // buttonCopyCatalog
            // 
            this.buttonCopyCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonCopyCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Copy_32_h_p;
            this.buttonCopyCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonCopyCatalog.Name = "buttonCopyCatalog";
            this.buttonCopyCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonCopyCatalog.Text = "Copy/Clone Catalog...";
            this.buttonCopyCatalog.Click += new System.EventHandler(this.buttonCopyCatalog_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonOpenCatalog
            // 
            this.buttonOpenCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonOpenCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Open_File_or_Folder_32_h_p;
            this.buttonOpenCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpenCatalog.Name = "buttonOpenCatalog";
            this.buttonOpenCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonOpenCatalog.Text = "Open Catalog...";
            this.buttonOpenCatalog.Click += new System.EventHandler(this.buttonOpenCatalog_Click);
            // 
            // buttonCloseCatalog
            // 
            this.buttonCloseCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonCloseCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Close_File_or_Folder_32_h_p;
            this.buttonCloseCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonCloseCatalog.Name = "buttonCloseCatalog";
            this.buttonCloseCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonCloseCatalog.Text = "Close Catalog ";
            this.buttonCloseCatalog.Click += new System.EventHandler(this.buttonCloseCatalog_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonSaveCatalog
            // 
            this.buttonSaveCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Save_As_32_h_p;
            this.buttonSaveCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSaveCatalog.Name = "buttonSaveCatalog";
            this.buttonSaveCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonSaveCatalog.Text = "Save Catalog";
            this.buttonSaveCatalog.Click += new System.EventHandler(this.buttonSaveCatalog_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonImportCatalog
            // 
            this.buttonImportCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonImportCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Import_to_Database_32_h_p;
            this.buttonImportCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonImportCatalog.Name = "buttonImportCatalog";
            this.buttonImportCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonImportCatalog.Text = "Import Catalog...";
            this.buttonImportCatalog.Click += new System.EventHandler(this.buttonImportCatalog_Click);
            // 
            // buttonExportCatalog
            // 
            this.buttonExportCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonExportCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Export_from_Database_32_h_p;
            this.buttonExportCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExportCatalog.Name = "buttonExportCatalog";
            this.buttonExportCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonExportCatalog.Text = "Export Catalog...";
            this.buttonExportCatalog.Click += new System.EventHandler(this.buttonExportCatalog_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonRecentCatalogs
            // 
            this.buttonRecentCatalogs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonRecentCatalogs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripRecent1,
            this.toolStripRecent2,
            this.toolStripRecent3,
            this.toolStripRecent4,
            this.toolStripRecent5});
            this.buttonRecentCatalogs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRecentCatalogs.Name = "buttonRecentCatalogs";
            this.buttonRecentCatalogs.Size = new System.Drawing.Size(105, 36);
            this.buttonRecentCatalogs.Text = "Recent Catalogs";
            // 
            // toolStripRecent1
            // 
            this.toolStripRecent1.Name = "toolStripRecent1";
            this.toolStripRecent1.Size = new System.Drawing.Size(67, 22);
            this.toolStripRecent1.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // toolStripRecent2
            // 
            this.toolStripRecent2.Name = "toolStripRecent2";
            this.toolStripRecent2.Size = new System.Drawing.Size(67, 22);
            this.toolStripRecent2.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // toolStripRecent3
            // 
            this.toolStripRecent3.Name = "toolStripRecent3";
            this.toolStripRecent3.Size = new System.Drawing.Size(67, 22);
            this.toolStripRecent3.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // toolStripRecent4
            // 
            this.toolStripRecent4.Name = "toolStripRecent4";
            this.toolStripRecent4.Size = new System.Drawing.Size(67, 22);
            this.toolStripRecent4.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // toolStripRecent5
            // 
            this.toolStripRecent5.Name = "toolStripRecent5";
            this.toolStripRecent5.Size = new System.Drawing.Size(67, 22);
            this.toolStripRecent5.Click += new System.EventHandler(this.toolStripRecent_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonDeleteCatalog
            // 
            this.buttonDeleteCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonDeleteCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Delete_Document_4_32_h_p;
            this.buttonDeleteCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDeleteCatalog.Name = "buttonDeleteCatalog";
            this.buttonDeleteCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonDeleteCatalog.Text = "Delete Catalog";
            this.buttonDeleteCatalog.Click += new System.EventHandler(this.buttonDeleteCatalog_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonExitProgram
            // 
            this.buttonExitProgram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonExitProgram.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Exit_Door_Red_2_32_h_p;
            this.buttonExitProgram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExitProgram.Name = "buttonExitProgram";
            this.buttonExitProgram.Size = new System.Drawing.Size(36, 36);
            this.buttonExitProgram.Text = "Exit Program";
            this.buttonExitProgram.Click += new System.EventHandler(this.buttonExitProgram_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.AutoSize = false;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(50, 36);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonAddProfile
            // 
            this.buttonAddProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAddProfile.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.window_add;
            this.buttonAddProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAddProfile.Name = "buttonAddProfile";
            this.buttonAddProfile.Size = new System.Drawing.Size(36, 36);
            this.buttonAddProfile.Text = "Add Profile from Server...";
            this.buttonAddProfile.Click += new System.EventHandler(this.buttonAddProfile_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonDeleteProfile
            // 
            this.buttonDeleteProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonDeleteProfile.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.window_delete;
            this.buttonDeleteProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDeleteProfile.Name = "buttonDeleteProfile";
            this.buttonDeleteProfile.Size = new System.Drawing.Size(36, 36);
            this.buttonDeleteProfile.Text = "Delete Profile from Server...";
            this.buttonDeleteProfile.Click += new System.EventHandler(this.buttonDeleteProfile_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(50, 36);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonCheckCatalog
            // 
            this.buttonCheckCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonCheckCatalog.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Red_Checkmark_32_h_p;
            this.buttonCheckCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonCheckCatalog.Name = "buttonCheckCatalog";
            this.buttonCheckCatalog.Size = new System.Drawing.Size(36, 36);
            this.buttonCheckCatalog.Text = "Check Catalog...";
            this.buttonCheckCatalog.Click += new System.EventHandler(this.buttonCheckCatalog_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonExcelImport
            // 
            this.buttonExcelImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonExcelImport.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.excel_reader;
            this.buttonExcelImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExcelImport.Name = "buttonExcelImport";
            this.buttonExcelImport.Size = new System.Drawing.Size(36, 36);
            this.buttonExcelImport.Text = "Excel Import";
            this.buttonExcelImport.Click += new System.EventHandler(this.buttonExcelImport_Click);
            // 
            // buttonExcelExport
            // 
            this.buttonExcelExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonExcelExport.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.excel_writer;
            this.buttonExcelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonExcelExport.Name = "buttonExcelExport";
            this.buttonExcelExport.Size = new System.Drawing.Size(36, 36);
            this.buttonExcelExport.Text = "Excel Export...";
            this.buttonExcelExport.Click += new System.EventHandler(this.buttonExcelExport_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.AutoSize = false;
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.AutoSize = false;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(50, 36);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(6, 39);
            // 
            // buttonTextSearch
            // 
            this.buttonTextSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonTextSearch.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Find_Document_32_h_p;
            this.buttonTextSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonTextSearch.Name = "buttonTextSearch";
            this.buttonTextSearch.Size = new System.Drawing.Size(36, 36);
            this.buttonTextSearch.Text = "Full Text Search...";
            this.buttonTextSearch.Click += new System.EventHandler(this.buttonTextSearch_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(50, 36);
            // 
            // toolStripL
            // 
            this.toolStripL.Name = "toolStripL";
            this.toolStripL.Size = new System.Drawing.Size(0, 36);
            // 
            // labelSaved
            // 
            this.labelSaved.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaved.ForeColor = System.Drawing.Color.ForestGreen;
            this.labelSaved.Name = "labelSaved";
            this.labelSaved.Size = new System.Drawing.Size(0, 36);
            // 
            // buttonLockCatalog
            // 
            this.buttonLockCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonLockCatalog.Image = ((System.Drawing.Image)(resources.GetObject("buttonLockCatalog.Image")));
            this.buttonLockCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLockCatalog.Name = "buttonLockCatalog";
            this.buttonLockCatalog.Size = new System.Drawing.Size(23, 36);
            this.buttonLockCatalog.Click += new System.EventHandler(this.buttonLogCatalog_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusText1,
            this.toolStripStatusLabel1,
            this.statusProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 735);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1174, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip";
            // 
            // statusText1
            // 
            this.statusText1.AutoSize = false;
            this.statusText1.Name = "statusText1";
            this.statusText1.Size = new System.Drawing.Size(200, 17);
            this.statusText1.Text = "?";
            this.statusText1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel1.Text = ":";
            // 
            // statusProgress
            // 
            this.statusProgress.Name = "statusProgress";
            this.statusProgress.Size = new System.Drawing.Size(500, 16);
            this.statusProgress.Step = 1;
            this.statusProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.statusProgress.Visible = false;
            // 
            // catalogEditor
            // 
            this.catalogEditor.CatalogBase = null;
            this.catalogEditor.CatalogLoaded = false;
            this.catalogEditor.CatalogPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Catalogs";
            this.catalogEditor.DefaultCatalogInfo = null;
            this.catalogEditor.DefaultSchema = "WCCAT.xsd";
            this.catalogEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catalogEditor.GlobalMetaInfo = null;
            this.catalogEditor.LoadedCatalogInfo = null;
            this.catalogEditor.LoadedMetaInfo = null;
            this.catalogEditor.LoadFromXML = false;
            this.catalogEditor.Location = new System.Drawing.Point(0, 63);
            this.catalogEditor.Margin = new System.Windows.Forms.Padding(0);
            this.catalogEditor.MemoPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Memos";
            this.catalogEditor.MetaBase = null;
            this.catalogEditor.MetaLoaded = false;
            this.catalogEditor.MetaPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Metas";
            this.catalogEditor.Name = "catalogEditor";
            this.catalogEditor.OnError = null;
            this.catalogEditor.OnLoadedStatus = null;
            this.catalogEditor.OnUpdateProgress = null;
            this.catalogEditor.ProgramConfig = null;
            this.catalogEditor.ProtocolFilePath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Protocols\\CatalogEditor_check.txt";
            this.catalogEditor.RemoveScoreClassMenuItem = null;
            this.catalogEditor.SchemaPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Schemas";
            this.catalogEditor.Size = new System.Drawing.Size(1174, 672);
            this.catalogEditor.SystemDatabase = null;
            this.catalogEditor.TabIndex = 3;
            this.catalogEditor.UserName = null;
            this.catalogEditor.WorkstationName = null;
            this.catalogEditor.OnDirty += new global::TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.catalogEditor_OnDirty);
            // 
            // NewCatalogEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1174, 757);
            this.Controls.Add(this.catalogEditor);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "NewCatalogEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Catalog Editor - [Version 2.0.0.0]";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewCatalogEditor_FormClosing);
            this.Shown += new System.EventHandler(this.NewCatalogEditor_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem menuItemView;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripButton buttonNewCatalog;
        private System.Windows.Forms.ToolStripButton buttonCopyCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton buttonOpenCatalog;
        private System.Windows.Forms.ToolStripButton buttonCloseCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton buttonSaveCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton buttonImportCatalog;
        private System.Windows.Forms.ToolStripButton buttonExportCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton buttonDeleteCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton buttonExitProgram;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileImport;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileProperties;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditAddProfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton buttonAddProfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripButton buttonDeleteProfile;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditDeleteProfile;
        private System.Windows.Forms.ToolStripStatusLabel statusText1;
        private System.Windows.Forms.ToolStripProgressBar statusProgress;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsCheckCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripButton buttonCheckCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsExcelImport;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsExcelExport;
        private System.Windows.Forms.ToolStripButton buttonExcelImport;
        private System.Windows.Forms.ToolStripButton buttonExcelExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditDeleteLog;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditDeleteTrash;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewCheck;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsUndoDelete;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsDeleteFinal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsTextSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton buttonTextSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel toolStripL;
        private System.Windows.Forms.ToolStripLabel labelSaved;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditRemoveScoreClass;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditCopyComponent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditAddComponentScoring;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditAddComponentParameter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsJoinCatalogs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsMeta;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsMetaLoad;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsMetaSave;
        private System.Windows.Forms.ToolStripDropDownButton buttonRecentCatalogs;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent1;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent2;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent3;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent4;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent5;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent1;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent2;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent3;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent4;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        public TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.ObservationCatalogEditor catalogEditor;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsCheckColumns;
        private System.Windows.Forms.ToolStripButton buttonLockCatalog;
    }
}
