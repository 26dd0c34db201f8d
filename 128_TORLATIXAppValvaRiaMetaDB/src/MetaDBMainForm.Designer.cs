namespace TORLATIX.App.ValvaRia.MetaDB
{
	partial class MetaDBMainForm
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
			this.menuMain = new System.Windows.Forms.MenuStrip();
			this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFileRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileSetDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditIndexEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemEditDeleteIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemEditReIndexAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemViewStatistics = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsCreateFromDB = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsCreateFromDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsCreateFromServer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsCreateFromFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemToolsTransferIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemToolsPrintReport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsDesignReport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsPrintOperatorSummaryReport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemToolsDesignOperatorSummaryReport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMain = new System.Windows.Forms.ToolStrip();
			this.toolStripNew = new System.Windows.Forms.ToolStripButton();
			this.toolStripOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripProperties = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSetDefault = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripExit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripIndexEditor = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripDeleteIndex = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripCreateFromDB = new System.Windows.Forms.ToolStripButton();
			this.toolStripCreateFromDirectory = new System.Windows.Forms.ToolStripButton();
			this.toolStripCreateFromServer = new System.Windows.Forms.ToolStripButton();
			this.toolStripCreateFromFolder = new System.Windows.Forms.ToolStripButton();
			this.statusMain = new System.Windows.Forms.StatusStrip();
			this.statusMainLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.splittMain = new TORLATIX.Core.UI.AdvancedSplitter();
			this.ultraGridIndex = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
			this.labelLoading = new System.Windows.Forms.Label();
			this.splitFilter = new TORLATIX.Core.UI.AdvancedSplitter();
			this.tabFilter = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.labelInfo = new System.Windows.Forms.Label();
			this.buttonGo = new System.Windows.Forms.Button();
			this.textFullText = new System.Windows.Forms.TextBox();
			this.labelFullTextSearch = new System.Windows.Forms.Label();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.listSavedFilters = new System.Windows.Forms.ListBox();
			this.labelSavedFilters = new System.Windows.Forms.Label();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.ultraDataSourceIndex = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.contextMenuTab = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuTabRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.timerMQ = new System.Windows.Forms.Timer(this.components);
			this.timerLock = new System.Windows.Forms.Timer(this.components);
			this.menuMain.SuspendLayout();
			this.toolMain.SuspendLayout();
			this.statusMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splittMain)).BeginInit();
			this.splittMain.Panel1.SuspendLayout();
			this.splittMain.Panel2.SuspendLayout();
			this.splittMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitFilter)).BeginInit();
			this.splitFilter.Panel1.SuspendLayout();
			this.splitFilter.Panel2.SuspendLayout();
			this.splitFilter.SuspendLayout();
			this.tabFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceIndex)).BeginInit();
			this.contextMenuTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemFile,
			this.menuItemEdit,
			this.menuItemView,
			this.menuItemTools,
			this.menuItemHelp});
			this.menuMain.Location = new System.Drawing.Point(0, 0);
			this.menuMain.Name = "menuMain";
			this.menuMain.Size = new System.Drawing.Size(1400, 24);
			this.menuMain.TabIndex = 0;
			this.menuMain.Text = "menuMain";
			// 
			// menuItemFile
			// 
			this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemFileNew,
			this.menuItemFileOpen,
			this.menuItemFileRefresh,
			this.toolStripSeparator1,
			this.menuItemFileSetDefault,
			this.toolStripSeparator9,
			this.menuItemFileProperties,
			this.toolStripSeparator2,
			this.menuItemFileExit});
			this.menuItemFile.Name = "menuItemFile";
			this.menuItemFile.Size = new System.Drawing.Size(37, 20);
			this.menuItemFile.Text = "File";
			// 
			// menuItemFileNew
			// 
			this.menuItemFileNew.Name = "menuItemFileNew";
			this.menuItemFileNew.Size = new System.Drawing.Size(271, 22);
			this.menuItemFileNew.Text = "New Index Database...";
			this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.Name = "menuItemFileOpen";
			this.menuItemFileOpen.Size = new System.Drawing.Size(271, 22);
			this.menuItemFileOpen.Text = "Open Index Database...";
			this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// menuItemFileRefresh
			// 
			this.menuItemFileRefresh.Name = "menuItemFileRefresh";
			this.menuItemFileRefresh.Size = new System.Drawing.Size(271, 22);
			this.menuItemFileRefresh.Text = "Reload Index Database";
			this.menuItemFileRefresh.Click += new System.EventHandler(this.menuItemFileRefresh_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(268, 6);
			// 
			// menuItemFileSetDefault
			// 
			this.menuItemFileSetDefault.Name = "menuItemFileSetDefault";
			this.menuItemFileSetDefault.Size = new System.Drawing.Size(271, 22);
			this.menuItemFileSetDefault.Text = "Set Current Index Database as Default";
			this.menuItemFileSetDefault.Click += new System.EventHandler(this.menuItemFileSetDefault_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(268, 6);
			// 
			// menuItemFileProperties
			// 
			this.menuItemFileProperties.Name = "menuItemFileProperties";
			this.menuItemFileProperties.Size = new System.Drawing.Size(271, 22);
			this.menuItemFileProperties.Text = "Properties...";
			this.menuItemFileProperties.Click += new System.EventHandler(this.menuItemFileProperties_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(268, 6);
			// 
			// menuItemFileExit
			// 
			this.menuItemFileExit.Name = "menuItemFileExit";
			this.menuItemFileExit.Size = new System.Drawing.Size(271, 22);
			this.menuItemFileExit.Text = "Program Exit";
			this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemEditIndexEditor,
			this.toolStripSeparator6,
			this.menuItemEditDeleteIndex,
			this.toolStripSeparator12,
			this.menuItemEditReIndexAll});
			this.menuItemEdit.Name = "menuItemEdit";
			this.menuItemEdit.Size = new System.Drawing.Size(39, 20);
			this.menuItemEdit.Text = "Edit";
			// 
			// menuItemEditIndexEditor
			// 
			this.menuItemEditIndexEditor.Name = "menuItemEditIndexEditor";
			this.menuItemEditIndexEditor.Size = new System.Drawing.Size(146, 22);
			this.menuItemEditIndexEditor.Text = "Index Editor...";
			this.menuItemEditIndexEditor.Click += new System.EventHandler(this.menuItemEditIndexEditor_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(143, 6);
			// 
			// menuItemEditDeleteIndex
			// 
			this.menuItemEditDeleteIndex.Name = "menuItemEditDeleteIndex";
			this.menuItemEditDeleteIndex.Size = new System.Drawing.Size(146, 22);
			this.menuItemEditDeleteIndex.Text = "Delete Index";
			this.menuItemEditDeleteIndex.Click += new System.EventHandler(this.menuItemEditDeleteIndex_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(143, 6);
			// 
			// menuItemEditReIndexAll
			// 
			this.menuItemEditReIndexAll.Name = "menuItemEditReIndexAll";
			this.menuItemEditReIndexAll.Size = new System.Drawing.Size(146, 22);
			this.menuItemEditReIndexAll.Text = "Re-Index all";
			this.menuItemEditReIndexAll.Click += new System.EventHandler(this.menuItemEditReIndexAll_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemViewStatistics});
			this.menuItemView.Name = "menuItemView";
			this.menuItemView.Size = new System.Drawing.Size(44, 20);
			this.menuItemView.Text = "View";
			// 
			// menuItemViewStatistics
			// 
			this.menuItemViewStatistics.Name = "menuItemViewStatistics";
			this.menuItemViewStatistics.Size = new System.Drawing.Size(129, 22);
			this.menuItemViewStatistics.Text = "Statistics...";
			this.menuItemViewStatistics.Click += new System.EventHandler(this.menuItemViewStatistics_Click);
			// 
			// menuItemTools
			// 
			this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemToolsCreateFromDB,
			this.menuItemToolsCreateFromDirectory,
			this.menuItemToolsCreateFromServer,
			this.menuItemToolsCreateFromFolder,
			this.toolStripSeparator11,
			this.menuItemToolsTransferIndex,
			this.toolStripSeparator13,
			this.menuItemToolsPrintReport,
			this.menuItemToolsDesignReport,
			this.menuItemToolsPrintOperatorSummaryReport,
			this.menuItemToolsDesignOperatorSummaryReport});
			this.menuItemTools.Name = "menuItemTools";
			this.menuItemTools.Size = new System.Drawing.Size(46, 20);
			this.menuItemTools.Text = "Tools";
			// 
			// menuItemToolsCreateFromDB
			// 
			this.menuItemToolsCreateFromDB.Name = "menuItemToolsCreateFromDB";
			this.menuItemToolsCreateFromDB.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsCreateFromDB.Text = "Create Index from Database...";
			this.menuItemToolsCreateFromDB.Click += new System.EventHandler(this.menuItemToolsCreateFromDB_Click);
			// 
			// menuItemToolsCreateFromDirectory
			// 
			this.menuItemToolsCreateFromDirectory.Name = "menuItemToolsCreateFromDirectory";
			this.menuItemToolsCreateFromDirectory.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsCreateFromDirectory.Text = "Create Index from Directory...";
			this.menuItemToolsCreateFromDirectory.Click += new System.EventHandler(this.menuItemToolsCreateFromDirectory_Click);
			// 
			// menuItemToolsCreateFromServer
			// 
			this.menuItemToolsCreateFromServer.Name = "menuItemToolsCreateFromServer";
			this.menuItemToolsCreateFromServer.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsCreateFromServer.Text = "Create Index from Server...";
			this.menuItemToolsCreateFromServer.Click += new System.EventHandler(this.menuItemToolsCreateFromServer_Click);
			// 
			// menuItemToolsCreateFromFolder
			// 
			this.menuItemToolsCreateFromFolder.Name = "menuItemToolsCreateFromFolder";
			this.menuItemToolsCreateFromFolder.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsCreateFromFolder.Text = "Create Index from Folder...";
			this.menuItemToolsCreateFromFolder.Click += new System.EventHandler(this.menuItemToolsCreateFromFolder_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(249, 6);
			// 
			// menuItemToolsTransferIndex
			// 
			this.menuItemToolsTransferIndex.Name = "menuItemToolsTransferIndex";
			this.menuItemToolsTransferIndex.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsTransferIndex.Text = "Transfer Index... (Experimental)";
			this.menuItemToolsTransferIndex.Click += new System.EventHandler(this.menuItemToolsTransferIndex_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(249, 6);
			// 
			// menuItemToolsPrintReport
			// 
			this.menuItemToolsPrintReport.Name = "menuItemToolsPrintReport";
			this.menuItemToolsPrintReport.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsPrintReport.Text = "Print report";
			this.menuItemToolsPrintReport.Click += new System.EventHandler(this.menuItemToolsPrintReport_Click);
			// 
			// menuItemToolsDesignReport
			// 
			this.menuItemToolsDesignReport.Name = "menuItemToolsDesignReport";
			this.menuItemToolsDesignReport.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsDesignReport.Text = "Design report";
			this.menuItemToolsDesignReport.Click += new System.EventHandler(this.menuItemToolsDesignReport_Click);
			// 
			// menuItemToolsPrintOperatorSummaryReport
			// 
			this.menuItemToolsPrintOperatorSummaryReport.Name = "menuItemToolsPrintOperatorSummaryReport";
			this.menuItemToolsPrintOperatorSummaryReport.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsPrintOperatorSummaryReport.Text = "Print Operator Summary Report";
			this.menuItemToolsPrintOperatorSummaryReport.Click += new System.EventHandler(this.printWorkOrderReportToolStripMenuItem_Click);
			// 
			// menuItemToolsDesignOperatorSummaryReport
			// 
			this.menuItemToolsDesignOperatorSummaryReport.Name = "menuItemToolsDesignOperatorSummaryReport";
			this.menuItemToolsDesignOperatorSummaryReport.Size = new System.Drawing.Size(252, 22);
			this.menuItemToolsDesignOperatorSummaryReport.Text = "Desing Operator Summary Report";
			this.menuItemToolsDesignOperatorSummaryReport.Click += new System.EventHandler(this.desingWorkOrderReportToolStripMenuItem_Click);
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
			this.menuItemHelpAbout.Size = new System.Drawing.Size(116, 22);
			this.menuItemHelpAbout.Text = "About...";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// toolMain
			// 
			this.toolMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolMain.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripNew,
			this.toolStripOpen,
			this.toolStripRefresh,
			this.toolStripSeparator3,
			this.toolStripProperties,
			this.toolStripSeparator10,
			this.toolStripSetDefault,
			this.toolStripSeparator4,
			this.toolStripExit,
			this.toolStripSeparator5,
			this.toolStripIndexEditor,
			this.toolStripSeparator7,
			this.toolStripDeleteIndex,
			this.toolStripSeparator8,
			this.toolStripCreateFromDB,
			this.toolStripCreateFromDirectory,
			this.toolStripCreateFromServer,
			this.toolStripCreateFromFolder});
			this.toolMain.Location = new System.Drawing.Point(0, 24);
			this.toolMain.Name = "toolMain";
			this.toolMain.Size = new System.Drawing.Size(1400, 39);
			this.toolMain.TabIndex = 1;
			// 
			// toolStripNew
			// 
			this.toolStripNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripNew.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gear_new;
			this.toolStripNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripNew.Name = "toolStripNew";
			this.toolStripNew.Size = new System.Drawing.Size(36, 36);
			this.toolStripNew.Text = "New Index Database";
			this.toolStripNew.Click += new System.EventHandler(this.toolStripNew_Click);
			// 
			// toolStripOpen
			// 
			this.toolStripOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripOpen.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.folder_gear;
			this.toolStripOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripOpen.Name = "toolStripOpen";
			this.toolStripOpen.Size = new System.Drawing.Size(36, 36);
			this.toolStripOpen.Text = "Open Index Database";
			this.toolStripOpen.Click += new System.EventHandler(this.toolStripOpen_Click);
			// 
			// toolStripRefresh
			// 
			this.toolStripRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripRefresh.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gear_refresh1;
			this.toolStripRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripRefresh.Name = "toolStripRefresh";
			this.toolStripRefresh.Size = new System.Drawing.Size(36, 36);
			this.toolStripRefresh.Text = "Reload/Refresh Index Database";
			this.toolStripRefresh.Click += new System.EventHandler(this.toolStripRefresh_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.AutoSize = false;
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(40, 39);
			// 
			// toolStripProperties
			// 
			this.toolStripProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripProperties.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.preferences;
			this.toolStripProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripProperties.Name = "toolStripProperties";
			this.toolStripProperties.Size = new System.Drawing.Size(36, 36);
			this.toolStripProperties.Text = "Properties";
			this.toolStripProperties.Click += new System.EventHandler(this.toolStripProperties_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 39);
			// 
			// toolStripSetDefault
			// 
			this.toolStripSetDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSetDefault.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gears_preferences;
			this.toolStripSetDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSetDefault.Name = "toolStripSetDefault";
			this.toolStripSetDefault.Size = new System.Drawing.Size(36, 36);
			this.toolStripSetDefault.Text = "Set Current Index Database as Default";
			this.toolStripSetDefault.Click += new System.EventHandler(this.toolStripSetDefault_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.AutoSize = false;
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(40, 39);
			// 
			// toolStripExit
			// 
			this.toolStripExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripExit.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.Exit_Door_Red_2_32_h_p;
			this.toolStripExit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripExit.Name = "toolStripExit";
			this.toolStripExit.Size = new System.Drawing.Size(36, 36);
			this.toolStripExit.Text = "Program Exit";
			this.toolStripExit.Click += new System.EventHandler(this.toolStripExit_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.AutoSize = false;
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(40, 39);
			// 
			// toolStripIndexEditor
			// 
			this.toolStripIndexEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripIndexEditor.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.form_green;
			this.toolStripIndexEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripIndexEditor.Name = "toolStripIndexEditor";
			this.toolStripIndexEditor.Size = new System.Drawing.Size(36, 36);
			this.toolStripIndexEditor.Text = "Index Editor...";
			this.toolStripIndexEditor.Click += new System.EventHandler(this.toolStripIndexEditor_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.AutoSize = false;
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(40, 39);
			// 
			// toolStripDeleteIndex
			// 
			this.toolStripDeleteIndex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDeleteIndex.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gear_delete;
			this.toolStripDeleteIndex.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDeleteIndex.Name = "toolStripDeleteIndex";
			this.toolStripDeleteIndex.Size = new System.Drawing.Size(36, 36);
			this.toolStripDeleteIndex.Text = "Delete Index";
			this.toolStripDeleteIndex.Click += new System.EventHandler(this.toolStripDeleteIndex_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.AutoSize = false;
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(40, 39);
			// 
			// toolStripCreateFromDB
			// 
			this.toolStripCreateFromDB.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gear_run;
			this.toolStripCreateFromDB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCreateFromDB.Name = "toolStripCreateFromDB";
			this.toolStripCreateFromDB.Size = new System.Drawing.Size(189, 36);
			this.toolStripCreateFromDB.Text = "Create Index from Database";
			this.toolStripCreateFromDB.Click += new System.EventHandler(this.toolStripCreateFromDB_Click);
			// 
			// toolStripCreateFromDirectory
			// 
			this.toolStripCreateFromDirectory.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gear_run;
			this.toolStripCreateFromDirectory.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCreateFromDirectory.Name = "toolStripCreateFromDirectory";
			this.toolStripCreateFromDirectory.Size = new System.Drawing.Size(202, 36);
			this.toolStripCreateFromDirectory.Text = "Create Index from Directrory...";
			this.toolStripCreateFromDirectory.Click += new System.EventHandler(this.toolStripCreateFromDirectory_Click);
			// 
			// toolStripCreateFromServer
			// 
			this.toolStripCreateFromServer.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gear_run;
			this.toolStripCreateFromServer.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCreateFromServer.Name = "toolStripCreateFromServer";
			this.toolStripCreateFromServer.Size = new System.Drawing.Size(182, 36);
			this.toolStripCreateFromServer.Text = "Create Index from Server...";
			this.toolStripCreateFromServer.Click += new System.EventHandler(this.toolStripCreateFromServer_Click);
			// 
			// toolStripCreateFromFolder
			// 
			this.toolStripCreateFromFolder.Image = global::TORLATIX.App.ValvaRia.MetaDB.Properties.Resources.gear_run;
			this.toolStripCreateFromFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCreateFromFolder.Name = "toolStripCreateFromFolder";
			this.toolStripCreateFromFolder.Size = new System.Drawing.Size(183, 36);
			this.toolStripCreateFromFolder.Text = "Create Index from Folder...";
			this.toolStripCreateFromFolder.Click += new System.EventHandler(this.toolStripCreateFromFolder_Click);
			// 
			// statusMain
			// 
			this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusMainLabel});
			this.statusMain.Location = new System.Drawing.Point(0, 648);
			this.statusMain.Name = "statusMain";
			this.statusMain.Size = new System.Drawing.Size(1400, 22);
			this.statusMain.TabIndex = 2;
			// 
			// statusMainLabel
			// 
			this.statusMainLabel.AutoSize = false;
			this.statusMainLabel.Name = "statusMainLabel";
			this.statusMainLabel.Size = new System.Drawing.Size(800, 17);
			this.statusMainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splittMain
			// 
			this.splittMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splittMain.Location = new System.Drawing.Point(0, 63);
			this.splittMain.Name = "splittMain";
			this.splittMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splittMain.Panel1
			// 
			this.splittMain.Panel1.Controls.Add(this.ultraGridIndex);
			this.splittMain.Panel1.Controls.Add(this.labelLoading);
			// 
			// splittMain.Panel2
			// 
			this.splittMain.Panel2.Controls.Add(this.splitFilter);
			this.splittMain.Size = new System.Drawing.Size(1400, 585);
			this.splittMain.SplitterColor = System.Drawing.SystemColors.ActiveCaption;
			this.splittMain.SplitterDistance = 374;
			this.splittMain.TabIndex = 3;
			// 
			// ultraGridIndex
			// 
			this.ultraGridIndex.CatalogDatabase = null;
			this.ultraGridIndex.ColumnPrefixes = new string[0];
			this.ultraGridIndex.DateFormat = "yyyy-MM-dd";
			this.ultraGridIndex.DecimalFormat = "0.00";
			this.ultraGridIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridIndex.Filter = null;
			this.ultraGridIndex.GridDataSource = null;
			this.ultraGridIndex.LayoutProfile = null;
			this.ultraGridIndex.Location = new System.Drawing.Point(0, 0);
			this.ultraGridIndex.MetaDatabase = null;
			this.ultraGridIndex.Name = "ultraGridIndex";
			this.ultraGridIndex.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
			this.ultraGridIndex.Size = new System.Drawing.Size(1400, 374);
			this.ultraGridIndex.Sort = null;
			this.ultraGridIndex.SystemDatabase = null;
			this.ultraGridIndex.TabIndex = 0;
			this.ultraGridIndex.Title = "";
			this.ultraGridIndex.UserDatabase = null;
			this.ultraGridIndex.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridIndex_ClickCellButton);
			// 
			// labelLoading
			// 
			this.labelLoading.BackColor = System.Drawing.SystemColors.Info;
			this.labelLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLoading.Location = new System.Drawing.Point(512, 165);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new System.Drawing.Size(279, 77);
			this.labelLoading.TabIndex = 1;
			this.labelLoading.Text = "...";
			this.labelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelLoading.Visible = false;
			// 
			// splitFilter
			// 
			this.splitFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitFilter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitFilter.Location = new System.Drawing.Point(0, 0);
			this.splitFilter.Name = "splitFilter";
			// 
			// splitFilter.Panel1
			// 
			this.splitFilter.Panel1.Controls.Add(this.tabFilter);
			// 
			// splitFilter.Panel2
			// 
			this.splitFilter.Panel2.Controls.Add(this.labelInfo);
			this.splitFilter.Panel2.Controls.Add(this.buttonGo);
			this.splitFilter.Panel2.Controls.Add(this.textFullText);
			this.splitFilter.Panel2.Controls.Add(this.labelFullTextSearch);
			this.splitFilter.Panel2.Controls.Add(this.buttonClear);
			this.splitFilter.Panel2.Controls.Add(this.buttonDelete);
			this.splitFilter.Panel2.Controls.Add(this.listSavedFilters);
			this.splitFilter.Panel2.Controls.Add(this.labelSavedFilters);
			this.splitFilter.Panel2.Controls.Add(this.buttonApply);
			this.splitFilter.Panel2.Controls.Add(this.buttonLoad);
			this.splitFilter.Panel2.Controls.Add(this.buttonSave);
			this.splitFilter.Size = new System.Drawing.Size(1400, 207);
			this.splitFilter.SplitterColor = System.Drawing.Color.LightGray;
			this.splitFilter.SplitterDistance = 585;
			this.splitFilter.TabIndex = 0;
			// 
			// tabFilter
			// 
			this.tabFilter.Controls.Add(this.tabPage1);
			this.tabFilter.Controls.Add(this.tabPage2);
			this.tabFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabFilter.Location = new System.Drawing.Point(0, 0);
			this.tabFilter.Name = "tabFilter";
			this.tabFilter.SelectedIndex = 0;
			this.tabFilter.Size = new System.Drawing.Size(585, 207);
			this.tabFilter.TabIndex = 0;
			this.tabFilter.SelectedIndexChanged += new System.EventHandler(this.tabFilter_SelectedIndexChanged);
			this.tabFilter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabFilter_MouseDown);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(577, 181);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Filter 1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(577, 181);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "New...";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.ForeColor = System.Drawing.SystemColors.Highlight;
			this.labelInfo.Location = new System.Drawing.Point(3, 297);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(0, 13);
			this.labelInfo.TabIndex = 11;
			// 
			// buttonGo
			// 
			this.buttonGo.Location = new System.Drawing.Point(263, 245);
			this.buttonGo.Name = "buttonGo";
			this.buttonGo.Size = new System.Drawing.Size(124, 36);
			this.buttonGo.TabIndex = 10;
			this.buttonGo.Text = "Go";
			this.buttonGo.UseVisualStyleBackColor = true;
			this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
			// 
			// textFullText
			// 
			this.textFullText.Location = new System.Drawing.Point(3, 254);
			this.textFullText.Name = "textFullText";
			this.textFullText.Size = new System.Drawing.Size(254, 20);
			this.textFullText.TabIndex = 9;
			// 
			// labelFullTextSearch
			// 
			this.labelFullTextSearch.AutoSize = true;
			this.labelFullTextSearch.Location = new System.Drawing.Point(3, 238);
			this.labelFullTextSearch.Name = "labelFullTextSearch";
			this.labelFullTextSearch.Size = new System.Drawing.Size(87, 13);
			this.labelFullTextSearch.TabIndex = 8;
			this.labelFullTextSearch.Text = "Full-Text-Search:";
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(133, 177);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(124, 36);
			this.buttonClear.TabIndex = 3;
			this.buttonClear.Text = "Clear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(523, 177);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(124, 36);
			this.buttonDelete.TabIndex = 6;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// listSavedFilters
			// 
			this.listSavedFilters.Dock = System.Windows.Forms.DockStyle.Top;
			this.listSavedFilters.FormattingEnabled = true;
			this.listSavedFilters.Location = new System.Drawing.Point(0, 22);
			this.listSavedFilters.Name = "listSavedFilters";
			this.listSavedFilters.Size = new System.Drawing.Size(811, 147);
			this.listSavedFilters.TabIndex = 1;
			// 
			// labelSavedFilters
			// 
			this.labelSavedFilters.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSavedFilters.Location = new System.Drawing.Point(0, 0);
			this.labelSavedFilters.Name = "labelSavedFilters";
			this.labelSavedFilters.Size = new System.Drawing.Size(811, 22);
			this.labelSavedFilters.TabIndex = 0;
			this.labelSavedFilters.Text = "Saved Filters...";
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(3, 177);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(124, 36);
			this.buttonApply.TabIndex = 2;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(263, 177);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(124, 36);
			this.buttonLoad.TabIndex = 4;
			this.buttonLoad.Text = "Load";
			this.buttonLoad.UseVisualStyleBackColor = true;
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(393, 177);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(124, 36);
			this.buttonSave.TabIndex = 5;
			this.buttonSave.Text = "Save...";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// ultraDataSourceIndex
			// 
			this.ultraDataSourceIndex.CellDataRequested += new Infragistics.Win.UltraWinDataSource.CellDataRequestedEventHandler(this.ultraDataSourceIndex_CellDataRequested);
			// 
			// contextMenuTab
			// 
			this.contextMenuTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contextMenuTabRemove});
			this.contextMenuTab.Name = "contextMenuTab";
			this.contextMenuTab.Size = new System.Drawing.Size(118, 26);
			// 
			// contextMenuTabRemove
			// 
			this.contextMenuTabRemove.Name = "contextMenuTabRemove";
			this.contextMenuTabRemove.Size = new System.Drawing.Size(117, 22);
			this.contextMenuTabRemove.Text = "Remove";
			this.contextMenuTabRemove.Click += new System.EventHandler(this.contextMenuTabRemove_Click);
			// 
			// timerMQ
			// 
			this.timerMQ.Tick += new System.EventHandler(this.timerMQ_Tick);
			// 
			// timerLock
			// 
			this.timerLock.Interval = 5000;
			this.timerLock.Tick += new System.EventHandler(this.timerLock_Tick);
			// 
			// MetaDBMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1400, 670);
			this.Controls.Add(this.splittMain);
			this.Controls.Add(this.statusMain);
			this.Controls.Add(this.toolMain);
			this.Controls.Add(this.menuMain);
			this.MainMenuStrip = this.menuMain;
			this.Name = "MetaDBMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Meta-DB (Indexer)";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MetaDBMainForm_FormClosing);
			this.Load += new System.EventHandler(this.MetaDBMainForm_Load);
			this.Shown += new System.EventHandler(this.MetaDBMainForm_Shown);
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.toolMain.ResumeLayout(false);
			this.toolMain.PerformLayout();
			this.statusMain.ResumeLayout(false);
			this.statusMain.PerformLayout();
			this.splittMain.Panel1.ResumeLayout(false);
			this.splittMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splittMain)).EndInit();
			this.splittMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridIndex)).EndInit();
			this.splitFilter.Panel1.ResumeLayout(false);
			this.splitFilter.Panel2.ResumeLayout(false);
			this.splitFilter.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitFilter)).EndInit();
			this.splitFilter.ResumeLayout(false);
			this.tabFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceIndex)).EndInit();
			this.contextMenuTab.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem menuItemFile;
		private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem menuItemView;
		private System.Windows.Forms.ToolStripMenuItem menuItemTools;
		private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
		private System.Windows.Forms.ToolStrip toolMain;
		private System.Windows.Forms.StatusStrip statusMain;
		private TORLATIX.Core.UI.AdvancedSplitter splittMain;
		private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridIndex;
		private System.Windows.Forms.ToolStripButton toolStripNew;
		private System.Windows.Forms.ToolStripButton toolStripOpen;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileNew;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileProperties;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileExit;
		private System.Windows.Forms.ToolStripMenuItem menuItemHelpAbout;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripProperties;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton toolStripExit;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditIndexEditor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton toolStripIndexEditor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditDeleteIndex;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsCreateFromDB;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsCreateFromDirectory;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsCreateFromServer;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsCreateFromFolder;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton toolStripDeleteIndex;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton toolStripCreateFromDB;
		private System.Windows.Forms.ToolStripButton toolStripCreateFromDirectory;
		private System.Windows.Forms.ToolStripButton toolStripCreateFromServer;
		private System.Windows.Forms.ToolStripButton toolStripCreateFromFolder;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileSetDefault;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton toolStripSetDefault;
		private TORLATIX.Core.UI.AdvancedSplitter splitFilter;
		private System.Windows.Forms.TabControl tabFilter;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.ListBox listSavedFilters;
		private System.Windows.Forms.Label labelSavedFilters;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonGo;
		private System.Windows.Forms.TextBox textFullText;
		private System.Windows.Forms.Label labelFullTextSearch;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.ToolStripStatusLabel statusMainLabel;
		private System.Windows.Forms.ToolStripMenuItem menuItemFileRefresh;
		private System.Windows.Forms.ToolStripButton toolStripRefresh;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceIndex;
		private System.Windows.Forms.Label labelLoading;
		private System.Windows.Forms.ContextMenuStrip contextMenuTab;
		private System.Windows.Forms.ToolStripMenuItem contextMenuTabRemove;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Timer timerMQ;
		private System.Windows.Forms.Timer timerLock;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsTransferIndex;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsPrintReport;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsDesignReport;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditReIndexAll;
		private System.Windows.Forms.ToolStripMenuItem menuItemViewStatistics;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsPrintOperatorSummaryReport;
		private System.Windows.Forms.ToolStripMenuItem menuItemToolsDesignOperatorSummaryReport;
	}
}
