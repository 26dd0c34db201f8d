namespace TORLATIX.ServiceHost
{
    public partial class ServiceHostJobEditor : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileNewSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileNewTimed = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileNewAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileNewInternal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileLoadLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileSaveLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileLoadFromServer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileSaveToServer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolButtonNew = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripNewSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripNewTimed = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripNewAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripNewInternal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonOpenLocal = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSaveLocal = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonOpenServer = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSaveServer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.splittMain = new TORLATIX.Core.UI.AdvancedSplitter();
            this.splittHeader = new TORLATIX.Core.UI.AdvancedSplitter();
            this.splittToolbox = new TORLATIX.Core.UI.AdvancedSplitter();
            this.panelAssignedCommands = new System.Windows.Forms.Panel();
            this.buttonAssignedDn = new System.Windows.Forms.Button();
            this.buttonAssignedDelete = new System.Windows.Forms.Button();
            this.buttonAssignedUp = new System.Windows.Forms.Button();
            this.listAssignedJobTypes = new TORLATIX.Core.UI.AdvancedList();
            this.labelAssignedJobTypes = new System.Windows.Forms.Label();
            this.listAvailableJobTypes = new TORLATIX.Core.UI.AdvancedList();
            this.labelAvailableJobTypes = new System.Windows.Forms.Label();
            this.dateTimeStartTime = new System.Windows.Forms.DateTimePicker();
            this.labelLocalIP = new System.Windows.Forms.Label();
            this.textResult = new System.Windows.Forms.TextBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.comboIntervall = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboType = new TORLATIX.Core.UI.AdvancedCombo();
            this.groupFTPServer = new System.Windows.Forms.GroupBox();
            this.textFTPDirectory = new System.Windows.Forms.TextBox();
            this.labelFTPDirectory = new System.Windows.Forms.Label();
            this.textFTPPassword = new System.Windows.Forms.TextBox();
            this.labelFTPPassword = new System.Windows.Forms.Label();
            this.textFTPUser = new System.Windows.Forms.TextBox();
            this.labelFTPUser = new System.Windows.Forms.Label();
            this.textFTPHost = new System.Windows.Forms.TextBox();
            this.labelFTPHost = new System.Windows.Forms.Label();
            this.buttonTrigger = new System.Windows.Forms.Button();
            this.textTrigger = new System.Windows.Forms.TextBox();
            this.labelTrigger = new System.Windows.Forms.Label();
            this.textSender = new System.Windows.Forms.TextBox();
            this.labelSender = new System.Windows.Forms.Label();
            this.labelIntervall = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.textPriority = new System.Windows.Forms.TextBox();
            this.labelPriority = new System.Windows.Forms.Label();
            this.textCreated = new System.Windows.Forms.TextBox();
            this.labelCreated = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelJobHeader = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.textParamResult = new System.Windows.Forms.TextBox();
            this.labelParamResult = new System.Windows.Forms.Label();
            this.comboParamType = new TORLATIX.Core.UI.AdvancedCombo();
            this.checkParamStopOnError = new System.Windows.Forms.CheckBox();
            this.textParamEntry = new System.Windows.Forms.TextBox();
            this.labelParamEntry = new System.Windows.Forms.Label();
            this.textParamName = new System.Windows.Forms.TextBox();
            this.textParamDLL = new System.Windows.Forms.TextBox();
            this.labelParamName = new System.Windows.Forms.Label();
            this.labelParamDLL = new System.Windows.Forms.Label();
            this.labelParamType = new System.Windows.Forms.Label();
            this.panelMerger = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupSrcMetaDB = new System.Windows.Forms.GroupBox();
            this.comboSrcMetaAuthentication = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboSrcMetaDBType = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonSrcMetaServer = new System.Windows.Forms.Button();
            this.labelSrcMetaAuth = new System.Windows.Forms.Label();
            this.textSrcMetaPassword = new System.Windows.Forms.TextBox();
            this.labelSrcMetaPassword = new System.Windows.Forms.Label();
            this.textSrcMetaName = new System.Windows.Forms.TextBox();
            this.labelSecMetaName = new System.Windows.Forms.Label();
            this.textSrcMetaDatabase = new System.Windows.Forms.TextBox();
            this.labelSrcMetaDatabase = new System.Windows.Forms.Label();
            this.textSrcMetaService = new System.Windows.Forms.TextBox();
            this.labelSrcMetaService = new System.Windows.Forms.Label();
            this.textSrcMetaServerOrPath = new System.Windows.Forms.TextBox();
            this.labelSrcMetaServer = new System.Windows.Forms.Label();
            this.labelSrcMetaDBType = new System.Windows.Forms.Label();
            this.groupSrcUserDB = new System.Windows.Forms.GroupBox();
            this.comboSrcUserAuthentication = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboSrcUserDBType = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonSrcUserServer = new System.Windows.Forms.Button();
            this.labelSrcUserAuth = new System.Windows.Forms.Label();
            this.textSrcUserPassword = new System.Windows.Forms.TextBox();
            this.labelSrcUserPassword = new System.Windows.Forms.Label();
            this.textSrcUserName = new System.Windows.Forms.TextBox();
            this.labelSrcUserName = new System.Windows.Forms.Label();
            this.textSrcUserDatabase = new System.Windows.Forms.TextBox();
            this.labelSrcUserDatabase = new System.Windows.Forms.Label();
            this.textSrcUserService = new System.Windows.Forms.TextBox();
            this.labelSrcUserService = new System.Windows.Forms.Label();
            this.textSrcUserServerOrPath = new System.Windows.Forms.TextBox();
            this.labelSrcUserServer = new System.Windows.Forms.Label();
            this.labelSrcUserDBType = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkAcceptMultiTargets = new System.Windows.Forms.CheckBox();
            this.groupDstMetaDBType = new System.Windows.Forms.GroupBox();
            this.comboDstMetaAuthentication = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboDstMetaDBType = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonDstMetaServer = new System.Windows.Forms.Button();
            this.labelDstMetaAuth = new System.Windows.Forms.Label();
            this.textDstMetaPassword = new System.Windows.Forms.TextBox();
            this.labelDstMetaPassword = new System.Windows.Forms.Label();
            this.textDstMetaName = new System.Windows.Forms.TextBox();
            this.labelDstMetaName = new System.Windows.Forms.Label();
            this.textDstMetaDatabase = new System.Windows.Forms.TextBox();
            this.labelDstMetaDatabase = new System.Windows.Forms.Label();
            this.textDstMetaService = new System.Windows.Forms.TextBox();
            this.labelDstMetaService = new System.Windows.Forms.Label();
            this.textDstMetaServerOrPath = new System.Windows.Forms.TextBox();
            this.labelDstMetaServer = new System.Windows.Forms.Label();
            this.labelDstMetaDBType = new System.Windows.Forms.Label();
            this.groupDstUserDBType = new System.Windows.Forms.GroupBox();
            this.comboDstUserAuthentication = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboDstUserDBType = new TORLATIX.Core.UI.AdvancedCombo();
            this.buttonDstUserServer = new System.Windows.Forms.Button();
            this.labelDstUserAuth = new System.Windows.Forms.Label();
            this.textDstUserPassword = new System.Windows.Forms.TextBox();
            this.labelDstUserPassword = new System.Windows.Forms.Label();
            this.textDstUserName = new System.Windows.Forms.TextBox();
            this.labelDstUserName = new System.Windows.Forms.Label();
            this.textDstUserDatabase = new System.Windows.Forms.TextBox();
            this.labelDstUserDatabase = new System.Windows.Forms.Label();
            this.textDstUserService = new System.Windows.Forms.TextBox();
            this.labelDstUserService = new System.Windows.Forms.Label();
            this.textDstUserServerOrPath = new System.Windows.Forms.TextBox();
            this.labelDstUserServer = new System.Windows.Forms.Label();
            this.labelDstUserDBType = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.checkImportCleverScans = new System.Windows.Forms.CheckBox();
            this.checkProtectObjects = new System.Windows.Forms.CheckBox();
            this.groupStatusMerge = new System.Windows.Forms.GroupBox();
            this.radioGAEBTypeMerge = new System.Windows.Forms.RadioButton();
            this.checkEnableStatusMerge = new System.Windows.Forms.CheckBox();
            this.checkMergeForObjects = new System.Windows.Forms.CheckBox();
            this.radioMergeforMethods = new System.Windows.Forms.RadioButton();
            this.buttonMergerOptions = new System.Windows.Forms.Button();
            this.textMetaOptions = new System.Windows.Forms.TextBox();
            this.textUserOptions = new System.Windows.Forms.TextBox();
            this.textSrcMedia = new System.Windows.Forms.TextBox();
            this.labelMetaoptions = new System.Windows.Forms.Label();
            this.labelUserOptions = new System.Windows.Forms.Label();
            this.checkImportDrawings = new System.Windows.Forms.CheckBox();
            this.checkUseUpDown = new System.Windows.Forms.CheckBox();
            this.checkLogDuplicates = new System.Windows.Forms.CheckBox();
            this.checkFullCopy = new System.Windows.Forms.CheckBox();
            this.checkSimulation = new System.Windows.Forms.CheckBox();
            this.checkUseTimestamps = new System.Windows.Forms.CheckBox();
            this.checkObjectHistory = new System.Windows.Forms.CheckBox();
            this.buttonMediaPath = new System.Windows.Forms.Button();
            this.labelMediaPath = new System.Windows.Forms.Label();
            this.panelUploadMediaFiles = new System.Windows.Forms.Panel();
            this.tabUpload = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.buttonLocalDirectory = new System.Windows.Forms.Button();
            this.textLocalDirectory = new System.Windows.Forms.TextBox();
            this.labelLocalDirectory = new System.Windows.Forms.Label();
            this.textUploadTimeout = new System.Windows.Forms.TextBox();
            this.labelUploadTimeout = new System.Windows.Forms.Label();
            this.labelUploadDirection = new System.Windows.Forms.Label();
            this.comboUploadDirection = new System.Windows.Forms.ComboBox();
            this.groupUploadHost = new System.Windows.Forms.GroupBox();
            this.comboUploadType = new System.Windows.Forms.ComboBox();
            this.labelUploadType = new System.Windows.Forms.Label();
            this.textUploadDirectory = new System.Windows.Forms.TextBox();
            this.labelUploadDirectory = new System.Windows.Forms.Label();
            this.textUploadPassword = new System.Windows.Forms.TextBox();
            this.labelUploadPassword = new System.Windows.Forms.Label();
            this.textUploadUser = new System.Windows.Forms.TextBox();
            this.labelUploadUser = new System.Windows.Forms.Label();
            this.textUploadHost = new System.Windows.Forms.TextBox();
            this.labelUploadHost = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.textUploadFileMasks = new System.Windows.Forms.TextBox();
            this.labelUploadFileMasks = new System.Windows.Forms.Label();
            this.textUploadFolderList = new System.Windows.Forms.TextBox();
            this.labelUploadFolderList = new System.Windows.Forms.Label();
            this.panelTransfer = new System.Windows.Forms.Panel();
            this.textTimeout = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.labelDirection = new System.Windows.Forms.Label();
            this.comboDirection = new System.Windows.Forms.ComboBox();
            this.groupHost2 = new System.Windows.Forms.GroupBox();
            this.combo2Type = new System.Windows.Forms.ComboBox();
            this.label2Type = new System.Windows.Forms.Label();
            this.text2Directory = new System.Windows.Forms.TextBox();
            this.label2Directory = new System.Windows.Forms.Label();
            this.text2Password = new System.Windows.Forms.TextBox();
            this.label2Password = new System.Windows.Forms.Label();
            this.text2User = new System.Windows.Forms.TextBox();
            this.label2User = new System.Windows.Forms.Label();
            this.text2Host = new System.Windows.Forms.TextBox();
            this.label2Host = new System.Windows.Forms.Label();
            this.groupHost1 = new System.Windows.Forms.GroupBox();
            this.combo1Type = new System.Windows.Forms.ComboBox();
            this.label1Type = new System.Windows.Forms.Label();
            this.text1Directory = new System.Windows.Forms.TextBox();
            this.label1Directory = new System.Windows.Forms.Label();
            this.text1Password = new System.Windows.Forms.TextBox();
            this.label1Password = new System.Windows.Forms.Label();
            this.text1User = new System.Windows.Forms.TextBox();
            this.label1User = new System.Windows.Forms.Label();
            this.text1Host = new System.Windows.Forms.TextBox();
            this.label1Host = new System.Windows.Forms.Label();
            this.panelConverter = new System.Windows.Forms.Panel();
            this.label53 = new System.Windows.Forms.Label();
            this.panelDistribution = new System.Windows.Forms.Panel();
            this.label54 = new System.Windows.Forms.Label();
            this.panelImport = new System.Windows.Forms.Panel();
            this.label55 = new System.Windows.Forms.Label();
            this.panelExport = new System.Windows.Forms.Panel();
            this.label56 = new System.Windows.Forms.Label();
            this.panelMaintenance = new System.Windows.Forms.Panel();
            this.buttonParam9 = new System.Windows.Forms.Button();
            this.textParam9 = new System.Windows.Forms.TextBox();
            this.labelParam9 = new System.Windows.Forms.Label();
            this.buttonParam8 = new System.Windows.Forms.Button();
            this.textParam8 = new System.Windows.Forms.TextBox();
            this.labelParam8 = new System.Windows.Forms.Label();
            this.buttonParam7 = new System.Windows.Forms.Button();
            this.textParam7 = new System.Windows.Forms.TextBox();
            this.labelParam7 = new System.Windows.Forms.Label();
            this.buttonParam6 = new System.Windows.Forms.Button();
            this.textParam6 = new System.Windows.Forms.TextBox();
            this.labelParam6 = new System.Windows.Forms.Label();
            this.buttonParam5 = new System.Windows.Forms.Button();
            this.textParam5 = new System.Windows.Forms.TextBox();
            this.labelParam5 = new System.Windows.Forms.Label();
            this.buttonParam4 = new System.Windows.Forms.Button();
            this.textParam4 = new System.Windows.Forms.TextBox();
            this.labelParam4 = new System.Windows.Forms.Label();
            this.buttonParam3 = new System.Windows.Forms.Button();
            this.textParam3 = new System.Windows.Forms.TextBox();
            this.labelParam3 = new System.Windows.Forms.Label();
            this.buttonParam2 = new System.Windows.Forms.Button();
            this.textParam2 = new System.Windows.Forms.TextBox();
            this.labelParam2 = new System.Windows.Forms.Label();
            this.buttonParam1 = new System.Windows.Forms.Button();
            this.textParam1 = new System.Windows.Forms.TextBox();
            this.labelParam1 = new System.Windows.Forms.Label();
            this.buttonParam0 = new System.Windows.Forms.Button();
            this.textParam0 = new System.Windows.Forms.TextBox();
            this.labelParam0 = new System.Windows.Forms.Label();
            this.comboMaintType = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelMaintType = new System.Windows.Forms.Label();
            this.panelCityworksExport = new CityworksExportPanel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittMain)).BeginInit();
            this.splittMain.Panel1.SuspendLayout();
            this.splittMain.Panel2.SuspendLayout();
            this.splittMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittHeader)).BeginInit();
            this.splittHeader.Panel1.SuspendLayout();
            this.splittHeader.Panel2.SuspendLayout();
            this.splittHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittToolbox)).BeginInit();
            this.splittToolbox.Panel1.SuspendLayout();
            this.splittToolbox.Panel2.SuspendLayout();
            this.splittToolbox.SuspendLayout();
            this.panelAssignedCommands.SuspendLayout();
            this.groupFTPServer.SuspendLayout();
            this.panelMerger.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupSrcMetaDB.SuspendLayout();
            this.groupSrcUserDB.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupDstMetaDBType.SuspendLayout();
            this.groupDstUserDBType.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupStatusMerge.SuspendLayout();
            this.panelUploadMediaFiles.SuspendLayout();
            this.tabUpload.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupUploadHost.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panelTransfer.SuspendLayout();
            this.groupHost2.SuspendLayout();
            this.groupHost1.SuspendLayout();
            this.panelConverter.SuspendLayout();
            this.panelDistribution.SuspendLayout();
            this.panelImport.SuspendLayout();
            this.panelExport.SuspendLayout();
            this.panelMaintenance.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(984, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStripMain";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNew,
            this.toolStripSeparator3,
            this.menuItemFileLoadLocal,
            this.menuItemFileSaveLocal,
            this.toolStripSeparator4,
            this.menuItemFileLoadFromServer,
            this.menuItemFileSaveToServer,
            this.toolStripSeparator6,
            this.menuItemFileExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuItemFileNew
            // 
            this.menuItemFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNewSingle,
            this.menuItemFileNewTimed,
            this.menuItemFileNewAuto,
            this.menuItemFileNewInternal});
            this.menuItemFileNew.Name = "menuItemFileNew";
            this.menuItemFileNew.Size = new System.Drawing.Size(172, 22);
            this.menuItemFileNew.Text = "New";
            // 
            // menuItemFileNewSingle
            // 
            this.menuItemFileNewSingle.Name = "menuItemFileNewSingle";
            this.menuItemFileNewSingle.Size = new System.Drawing.Size(114, 22);
            this.menuItemFileNewSingle.Text = "Single";
            this.menuItemFileNewSingle.Click += new System.EventHandler(this.toolStripNewSingle_Click);
            // 
            // menuItemFileNewTimed
            // 
            this.menuItemFileNewTimed.Name = "menuItemFileNewTimed";
            this.menuItemFileNewTimed.Size = new System.Drawing.Size(114, 22);
            this.menuItemFileNewTimed.Text = "Timed";
            this.menuItemFileNewTimed.Click += new System.EventHandler(this.toolStripNewTimed_Click);
            // 
            // menuItemFileNewAuto
            // 
            this.menuItemFileNewAuto.Name = "menuItemFileNewAuto";
            this.menuItemFileNewAuto.Size = new System.Drawing.Size(114, 22);
            this.menuItemFileNewAuto.Text = "Auto";
            this.menuItemFileNewAuto.Click += new System.EventHandler(this.toolStripNewAuto_Click);
            // 
            // menuItemFileNewInternal
            // 
            this.menuItemFileNewInternal.Name = "menuItemFileNewInternal";
            this.menuItemFileNewInternal.Size = new System.Drawing.Size(114, 22);
            this.menuItemFileNewInternal.Text = "Internal";
            this.menuItemFileNewInternal.Click += new System.EventHandler(this.toolStripNewInternal_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
            // 
            // menuItemFileLoadLocal
            // 
            this.menuItemFileLoadLocal.Name = "menuItemFileLoadLocal";
            this.menuItemFileLoadLocal.Size = new System.Drawing.Size(172, 22);
            this.menuItemFileLoadLocal.Text = "Load local...";
            this.menuItemFileLoadLocal.Click += new System.EventHandler(this.toolButtonOpenLocal_Click);
            // 
            // menuItemFileSaveLocal
            // 
            this.menuItemFileSaveLocal.Name = "menuItemFileSaveLocal";
            this.menuItemFileSaveLocal.Size = new System.Drawing.Size(172, 22);
            this.menuItemFileSaveLocal.Text = "Save local...";
            this.menuItemFileSaveLocal.Click += new System.EventHandler(this.toolButtonSaveLocal_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(169, 6);
            // 
            // menuItemFileLoadFromServer
            // 
            this.menuItemFileLoadFromServer.Name = "menuItemFileLoadFromServer";
            this.menuItemFileLoadFromServer.Size = new System.Drawing.Size(172, 22);
            this.menuItemFileLoadFromServer.Text = "Load from server...";
            this.menuItemFileLoadFromServer.Click += new System.EventHandler(this.toolButtonOpenServer_Click);
            // 
            // menuItemFileSaveToServer
            // 
            this.menuItemFileSaveToServer.Name = "menuItemFileSaveToServer";
            this.menuItemFileSaveToServer.Size = new System.Drawing.Size(172, 22);
            this.menuItemFileSaveToServer.Text = "Save to server...";
            this.menuItemFileSaveToServer.Click += new System.EventHandler(this.toolButtonSaveServer_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(169, 6);
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Name = "menuItemFileExit";
            this.menuItemFileExit.Size = new System.Drawing.Size(172, 22);
            this.menuItemFileExit.Text = "Exit";
            this.menuItemFileExit.Click += new System.EventHandler(this.toolStipButtonExit_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.menuItemHelp.Text = "Help";
            this.menuItemHelp.Click += new System.EventHandler(this.buttonMergerOptions_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonNew,
            this.toolStripSeparator1,
            this.toolButtonOpenLocal,
            this.toolButtonSaveLocal,
            this.toolStripSeparator2,
            this.toolButtonOpenServer,
            this.toolButtonSaveServer,
            this.toolStripSeparator5,
            this.toolStripButtonExit});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(984, 39);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "toolStripMain";
            // 
            // toolButtonNew
            // 
            this.toolButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNewSingle,
            this.toolStripNewTimed,
            this.toolStripNewAuto,
            this.toolStripNewInternal});
            this.toolButtonNew.Image = ((System.Drawing.Image)(Properties.Resources.document_new));
            this.toolButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonNew.Name = "toolButtonNew";
            this.toolButtonNew.Size = new System.Drawing.Size(45, 36);
            this.toolButtonNew.Text = "New job";
            // 
            // toolStripNewSingle
            // 
            this.toolStripNewSingle.Name = "toolStripNewSingle";
            this.toolStripNewSingle.Size = new System.Drawing.Size(143, 22);
            this.toolStripNewSingle.Text = "Single job...";
            this.toolStripNewSingle.Click += new System.EventHandler(this.toolStripNewSingle_Click);
            // 
            // toolStripNewTimed
            // 
            this.toolStripNewTimed.Name = "toolStripNewTimed";
            this.toolStripNewTimed.Size = new System.Drawing.Size(143, 22);
            this.toolStripNewTimed.Text = "Timed job...";
            this.toolStripNewTimed.Click += new System.EventHandler(this.toolStripNewTimed_Click);
            // 
            // toolStripNewAuto
            // 
            this.toolStripNewAuto.Name = "toolStripNewAuto";
            this.toolStripNewAuto.Size = new System.Drawing.Size(143, 22);
            this.toolStripNewAuto.Text = "Auto job...";
            this.toolStripNewAuto.Click += new System.EventHandler(this.toolStripNewAuto_Click);
            // 
            // toolStripNewInternal
            // 
            this.toolStripNewInternal.Name = "toolStripNewInternal";
            this.toolStripNewInternal.Size = new System.Drawing.Size(143, 22);
            this.toolStripNewInternal.Text = "Internal job...";
            this.toolStripNewInternal.Click += new System.EventHandler(this.toolStripNewInternal_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonOpenLocal
            // 
            this.toolButtonOpenLocal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonOpenLocal.Image = ((System.Drawing.Image)(Properties.Resources.folder));
            this.toolButtonOpenLocal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonOpenLocal.Name = "toolButtonOpenLocal";
            this.toolButtonOpenLocal.Size = new System.Drawing.Size(36, 36);
            this.toolButtonOpenLocal.Text = "Open job local";
            this.toolButtonOpenLocal.Click += new System.EventHandler(this.toolButtonOpenLocal_Click);
            // 
            // toolButtonSaveLocal
            // 
            this.toolButtonSaveLocal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonSaveLocal.Image = ((System.Drawing.Image)(Properties.Resources.disk_blue));
            this.toolButtonSaveLocal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSaveLocal.Name = "toolButtonSaveLocal";
            this.toolButtonSaveLocal.Size = new System.Drawing.Size(36, 36);
            this.toolButtonSaveLocal.Text = "Save job local";
            this.toolButtonSaveLocal.Click += new System.EventHandler(this.toolButtonSaveLocal_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonOpenServer
            // 
            this.toolButtonOpenServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonOpenServer.Image = ((System.Drawing.Image)(Properties.Resources.data_connection));
            this.toolButtonOpenServer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonOpenServer.Name = "toolButtonOpenServer";
            this.toolButtonOpenServer.Size = new System.Drawing.Size(36, 36);
            this.toolButtonOpenServer.Text = "Load job from server";
            this.toolButtonOpenServer.Click += new System.EventHandler(this.toolButtonOpenServer_Click);
            // 
            // toolButtonSaveServer
            // 
            this.toolButtonSaveServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonSaveServer.Image = ((System.Drawing.Image)(Properties.Resources.data_disk));
            this.toolButtonSaveServer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSaveServer.Name = "toolButtonSaveServer";
            this.toolButtonSaveServer.Size = new System.Drawing.Size(36, 36);
            this.toolButtonSaveServer.Text = "Save job on server";
            this.toolButtonSaveServer.Click += new System.EventHandler(this.toolButtonSaveServer_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExit.Image = ((System.Drawing.Image)(Properties.Resources.exit32x32));
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonExit.Text = "Exit";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStipButtonExit_Click);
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
            this.splittMain.Panel1.Controls.Add(this.splittHeader);
            // 
            // splittMain.Panel2
            // 
            this.splittMain.Panel2.Controls.Add(this.buttonClear);
            this.splittMain.Panel2.Controls.Add(this.textParamResult);
            this.splittMain.Panel2.Controls.Add(this.labelParamResult);
            this.splittMain.Panel2.Controls.Add(this.comboParamType);
            this.splittMain.Panel2.Controls.Add(this.checkParamStopOnError);
            this.splittMain.Panel2.Controls.Add(this.textParamEntry);
            this.splittMain.Panel2.Controls.Add(this.labelParamEntry);
            this.splittMain.Panel2.Controls.Add(this.textParamName);
            this.splittMain.Panel2.Controls.Add(this.textParamDLL);
            this.splittMain.Panel2.Controls.Add(this.labelParamName);
            this.splittMain.Panel2.Controls.Add(this.labelParamDLL);
            this.splittMain.Panel2.Controls.Add(this.labelParamType);
            this.splittMain.Panel2.Controls.Add(this.panelMerger);
            this.splittMain.Panel2.Controls.Add(this.panelUploadMediaFiles);
            this.splittMain.Panel2.Controls.Add(this.panelTransfer);
            this.splittMain.Panel2.Controls.Add(this.panelConverter);
            this.splittMain.Panel2.Controls.Add(this.panelDistribution);
            this.splittMain.Panel2.Controls.Add(this.panelImport);
            this.splittMain.Panel2.Controls.Add(this.panelExport);
            this.splittMain.Panel2.Controls.Add(this.panelMaintenance);
            this.splittMain.Panel2.Controls.Add(this.panelCityworksExport);
            this.splittMain.Size = new System.Drawing.Size(984, 639);
            this.splittMain.SplitterColor = System.Drawing.SystemColors.ScrollBar;
            this.splittMain.SplitterDistance = 336;
            this.splittMain.TabIndex = 2;
            // 
            // splittHeader
            // 
            this.splittHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittHeader.Location = new System.Drawing.Point(0, 0);
            this.splittHeader.Name = "splittHeader";
            // 
            // splittHeader.Panel1
            // 
            this.splittHeader.Panel1.Controls.Add(this.splittToolbox);
            // 
            // splittHeader.Panel2
            // 
            this.splittHeader.Panel2.Controls.Add(this.dateTimeStartTime);
            this.splittHeader.Panel2.Controls.Add(this.labelLocalIP);
            this.splittHeader.Panel2.Controls.Add(this.textResult);
            this.splittHeader.Panel2.Controls.Add(this.labelResult);
            this.splittHeader.Panel2.Controls.Add(this.comboIntervall);
            this.splittHeader.Panel2.Controls.Add(this.comboType);
            this.splittHeader.Panel2.Controls.Add(this.groupFTPServer);
            this.splittHeader.Panel2.Controls.Add(this.buttonTrigger);
            this.splittHeader.Panel2.Controls.Add(this.textTrigger);
            this.splittHeader.Panel2.Controls.Add(this.labelTrigger);
            this.splittHeader.Panel2.Controls.Add(this.textSender);
            this.splittHeader.Panel2.Controls.Add(this.labelSender);
            this.splittHeader.Panel2.Controls.Add(this.labelIntervall);
            this.splittHeader.Panel2.Controls.Add(this.labelStartTime);
            this.splittHeader.Panel2.Controls.Add(this.textPriority);
            this.splittHeader.Panel2.Controls.Add(this.labelPriority);
            this.splittHeader.Panel2.Controls.Add(this.textCreated);
            this.splittHeader.Panel2.Controls.Add(this.labelCreated);
            this.splittHeader.Panel2.Controls.Add(this.labelType);
            this.splittHeader.Panel2.Controls.Add(this.textDescription);
            this.splittHeader.Panel2.Controls.Add(this.labelDescription);
            this.splittHeader.Panel2.Controls.Add(this.textName);
            this.splittHeader.Panel2.Controls.Add(this.labelName);
            this.splittHeader.Panel2.Controls.Add(this.labelJobHeader);
            this.splittHeader.Size = new System.Drawing.Size(984, 336);
            this.splittHeader.SplitterColor = System.Drawing.SystemColors.ScrollBar;
            this.splittHeader.SplitterDistance = 219;
            this.splittHeader.TabIndex = 0;
            // 
            // splittToolbox
            // 
            this.splittToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittToolbox.Location = new System.Drawing.Point(0, 0);
            this.splittToolbox.Name = "splittToolbox";
            this.splittToolbox.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splittToolbox.Panel1
            // 
            this.splittToolbox.Panel1.Controls.Add(this.panelAssignedCommands);
            this.splittToolbox.Panel1.Controls.Add(this.listAssignedJobTypes);
            this.splittToolbox.Panel1.Controls.Add(this.labelAssignedJobTypes);
            // 
            // splittToolbox.Panel2
            // 
            this.splittToolbox.Panel2.Controls.Add(this.listAvailableJobTypes);
            this.splittToolbox.Panel2.Controls.Add(this.labelAvailableJobTypes);
            this.splittToolbox.Size = new System.Drawing.Size(219, 336);
            this.splittToolbox.SplitterColor = System.Drawing.SystemColors.ScrollBar;
            this.splittToolbox.SplitterDistance = 154;
            this.splittToolbox.TabIndex = 0;
            // 
            // panelAssignedCommands
            // 
            this.panelAssignedCommands.Controls.Add(this.buttonAssignedDn);
            this.panelAssignedCommands.Controls.Add(this.buttonAssignedDelete);
            this.panelAssignedCommands.Controls.Add(this.buttonAssignedUp);
            this.panelAssignedCommands.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAssignedCommands.Location = new System.Drawing.Point(187, 25);
            this.panelAssignedCommands.Name = "panelAssignedCommands";
            this.panelAssignedCommands.Size = new System.Drawing.Size(32, 129);
            this.panelAssignedCommands.TabIndex = 2;
            // 
            // buttonAssignedDn
            // 
            this.buttonAssignedDn.Enabled = false;
            this.buttonAssignedDn.Image = ((System.Drawing.Image)(Properties.Resources.arrow_down_blue));
            this.buttonAssignedDn.Location = new System.Drawing.Point(0, 93);
            this.buttonAssignedDn.Name = "buttonAssignedDn";
            this.buttonAssignedDn.Size = new System.Drawing.Size(32, 32);
            this.buttonAssignedDn.TabIndex = 3;
            this.buttonAssignedDn.UseVisualStyleBackColor = true;
            this.buttonAssignedDn.Click += new System.EventHandler(this.buttonAssignedDn_Click);
            // 
            // buttonAssignedDelete
            // 
            this.buttonAssignedDelete.Enabled = false;
            this.buttonAssignedDelete.Image = ((System.Drawing.Image)(Properties.Resources.delete2));
            this.buttonAssignedDelete.Location = new System.Drawing.Point(0, 47);
            this.buttonAssignedDelete.Name = "buttonAssignedDelete";
            this.buttonAssignedDelete.Size = new System.Drawing.Size(32, 32);
            this.buttonAssignedDelete.TabIndex = 1;
            this.buttonAssignedDelete.UseVisualStyleBackColor = true;
            this.buttonAssignedDelete.Click += new System.EventHandler(this.buttonAssignedDelete_Click);
            // 
            // buttonAssignedUp
            // 
            this.buttonAssignedUp.Enabled = false;
            this.buttonAssignedUp.Image = ((System.Drawing.Image)(Properties.Resources.arrow_up_blue));
            this.buttonAssignedUp.Location = new System.Drawing.Point(0, 0);
            this.buttonAssignedUp.Name = "buttonAssignedUp";
            this.buttonAssignedUp.Size = new System.Drawing.Size(32, 32);
            this.buttonAssignedUp.TabIndex = 0;
            this.buttonAssignedUp.UseVisualStyleBackColor = true;
            this.buttonAssignedUp.Click += new System.EventHandler(this.buttonAssignedUp_Click);
            // 
            // listAssignedJobTypes
            // 
            this.listAssignedJobTypes.Columns = 1;
            this.listAssignedJobTypes.ColumnWidths = null;
            this.listAssignedJobTypes.DisplayMember = "Display";
            this.listAssignedJobTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listAssignedJobTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listAssignedJobTypes.FormattingEnabled = true;
            this.listAssignedJobTypes.ImageList = null;
            this.listAssignedJobTypes.IntegralHeight = false;
            this.listAssignedJobTypes.Location = new System.Drawing.Point(0, 25);
            this.listAssignedJobTypes.Name = "listAssignedJobTypes";
            this.listAssignedJobTypes.SelectedDisplay = null;
            this.listAssignedJobTypes.SelectedText = null;
            this.listAssignedJobTypes.Size = new System.Drawing.Size(219, 129);
            this.listAssignedJobTypes.TabIndex = 1;
            this.listAssignedJobTypes.ValueMember = "Value";
            this.listAssignedJobTypes.SelectedIndexChanged += new System.EventHandler(this.listItem_SelectedIndexChanged);
            // 
            // labelAssignedJobTypes
            // 
            this.labelAssignedJobTypes.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelAssignedJobTypes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAssignedJobTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAssignedJobTypes.Location = new System.Drawing.Point(0, 0);
            this.labelAssignedJobTypes.Name = "labelAssignedJobTypes";
            this.labelAssignedJobTypes.Size = new System.Drawing.Size(219, 25);
            this.labelAssignedJobTypes.TabIndex = 0;
            this.labelAssignedJobTypes.Text = "Assigned Job Types";
            // 
            // listAvailableJobTypes
            // 
            this.listAvailableJobTypes.Columns = 1;
            this.listAvailableJobTypes.ColumnWidths = null;
            this.listAvailableJobTypes.DisplayMember = "Display";
            this.listAvailableJobTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listAvailableJobTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listAvailableJobTypes.Enabled = false;
            this.listAvailableJobTypes.FormattingEnabled = true;
            this.listAvailableJobTypes.ImageList = null;
            this.listAvailableJobTypes.IntegralHeight = false;
            this.listAvailableJobTypes.Location = new System.Drawing.Point(0, 25);
            this.listAvailableJobTypes.Name = "listAvailableJobTypes";
            this.listAvailableJobTypes.SelectedDisplay = null;
            this.listAvailableJobTypes.SelectedText = null;
            this.listAvailableJobTypes.Size = new System.Drawing.Size(219, 153);
            this.listAvailableJobTypes.TabIndex = 1;
            this.listAvailableJobTypes.ValueMember = "Value";
            this.listAvailableJobTypes.DoubleClick += new System.EventHandler(this.listTools_DoubleClick);
            // 
            // labelAvailableJobTypes
            // 
            this.labelAvailableJobTypes.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelAvailableJobTypes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAvailableJobTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAvailableJobTypes.Location = new System.Drawing.Point(0, 0);
            this.labelAvailableJobTypes.Name = "labelAvailableJobTypes";
            this.labelAvailableJobTypes.Size = new System.Drawing.Size(219, 25);
            this.labelAvailableJobTypes.TabIndex = 0;
            this.labelAvailableJobTypes.Text = "Available Job Types";
            // 
            // dateTimeStartTime
            // 
            this.dateTimeStartTime.CustomFormat = "HH:mm";
            this.dateTimeStartTime.Enabled = false;
            this.dateTimeStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeStartTime.Location = new System.Drawing.Point(89, 204);
            this.dateTimeStartTime.Name = "dateTimeStartTime";
            this.dateTimeStartTime.ShowUpDown = true;
            this.dateTimeStartTime.Size = new System.Drawing.Size(120, 20);
            this.dateTimeStartTime.TabIndex = 11;
            // 
            // labelLocalIP
            // 
            this.labelLocalIP.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelLocalIP.Location = new System.Drawing.Point(450, 207);
            this.labelLocalIP.Name = "labelLocalIP";
            this.labelLocalIP.Size = new System.Drawing.Size(274, 23);
            this.labelLocalIP.TabIndex = 31;
            this.labelLocalIP.Text = "Local IP:";
            this.labelLocalIP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textResult
            // 
            this.textResult.Enabled = false;
            this.textResult.Location = new System.Drawing.Point(89, 289);
            this.textResult.Name = "textResult";
            this.textResult.Size = new System.Drawing.Size(635, 20);
            this.textResult.TabIndex = 21;
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new System.Drawing.Point(13, 292);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(40, 13);
            this.labelResult.TabIndex = 20;
            this.labelResult.Text = "Result:";
            // 
            // comboIntervall
            // 
            this.comboIntervall.DisplayMember = "Display";
            this.comboIntervall.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboIntervall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIntervall.Enabled = false;
            this.comboIntervall.FormattingEnabled = true;
            this.comboIntervall.ImageList = null;
            this.comboIntervall.Location = new System.Drawing.Point(277, 204);
            this.comboIntervall.Name = "comboIntervall";
            this.comboIntervall.SelectedDisplay = "";
            this.comboIntervall.Size = new System.Drawing.Size(115, 21);
            this.comboIntervall.TabIndex = 13;
            this.comboIntervall.TextSyncInProgress = false;
            this.comboIntervall.ValueMember = "Value";
            // 
            // comboType
            // 
            this.comboType.DisplayMember = "Display";
            this.comboType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.Enabled = false;
            this.comboType.FormattingEnabled = true;
            this.comboType.ImageList = null;
            this.comboType.Location = new System.Drawing.Point(89, 125);
            this.comboType.Name = "comboType";
            this.comboType.SelectedDisplay = "";
            this.comboType.Size = new System.Drawing.Size(302, 21);
            this.comboType.TabIndex = 5;
            this.comboType.TextSyncInProgress = false;
            this.comboType.ValueMember = "Value";
            // 
            // groupFTPServer
            // 
            this.groupFTPServer.BackColor = System.Drawing.SystemColors.Control;
            this.groupFTPServer.Controls.Add(this.textFTPDirectory);
            this.groupFTPServer.Controls.Add(this.labelFTPDirectory);
            this.groupFTPServer.Controls.Add(this.textFTPPassword);
            this.groupFTPServer.Controls.Add(this.labelFTPPassword);
            this.groupFTPServer.Controls.Add(this.textFTPUser);
            this.groupFTPServer.Controls.Add(this.labelFTPUser);
            this.groupFTPServer.Controls.Add(this.textFTPHost);
            this.groupFTPServer.Controls.Add(this.labelFTPHost);
            this.groupFTPServer.Location = new System.Drawing.Point(427, 61);
            this.groupFTPServer.Name = "groupFTPServer";
            this.groupFTPServer.Size = new System.Drawing.Size(311, 162);
            this.groupFTPServer.TabIndex = 19;
            this.groupFTPServer.TabStop = false;
            this.groupFTPServer.Text = "FTP-Server configuration:";
            // 
            // textFTPDirectory
            // 
            this.textFTPDirectory.Location = new System.Drawing.Point(96, 115);
            this.textFTPDirectory.Name = "textFTPDirectory";
            this.textFTPDirectory.Size = new System.Drawing.Size(201, 20);
            this.textFTPDirectory.TabIndex = 7;
            // 
            // labelFTPDirectory
            // 
            this.labelFTPDirectory.AutoSize = true;
            this.labelFTPDirectory.Location = new System.Drawing.Point(20, 118);
            this.labelFTPDirectory.Name = "labelFTPDirectory";
            this.labelFTPDirectory.Size = new System.Drawing.Size(52, 13);
            this.labelFTPDirectory.TabIndex = 6;
            this.labelFTPDirectory.Text = "Directory:";
            // 
            // textFTPPassword
            // 
            this.textFTPPassword.Location = new System.Drawing.Point(96, 88);
            this.textFTPPassword.Name = "textFTPPassword";
            this.textFTPPassword.PasswordChar = '*';
            this.textFTPPassword.Size = new System.Drawing.Size(201, 20);
            this.textFTPPassword.TabIndex = 5;
            // 
            // labelFTPPassword
            // 
            this.labelFTPPassword.AutoSize = true;
            this.labelFTPPassword.Location = new System.Drawing.Point(20, 90);
            this.labelFTPPassword.Name = "labelFTPPassword";
            this.labelFTPPassword.Size = new System.Drawing.Size(56, 13);
            this.labelFTPPassword.TabIndex = 4;
            this.labelFTPPassword.Text = "Password:";
            // 
            // textFTPUser
            // 
            this.textFTPUser.Location = new System.Drawing.Point(96, 61);
            this.textFTPUser.Name = "textFTPUser";
            this.textFTPUser.Size = new System.Drawing.Size(201, 20);
            this.textFTPUser.TabIndex = 3;
            // 
            // labelFTPUser
            // 
            this.labelFTPUser.AutoSize = true;
            this.labelFTPUser.Location = new System.Drawing.Point(20, 64);
            this.labelFTPUser.Name = "labelFTPUser";
            this.labelFTPUser.Size = new System.Drawing.Size(32, 13);
            this.labelFTPUser.TabIndex = 2;
            this.labelFTPUser.Text = "User:";
            // 
            // textFTPHost
            // 
            this.textFTPHost.Location = new System.Drawing.Point(96, 36);
            this.textFTPHost.Name = "textFTPHost";
            this.textFTPHost.Size = new System.Drawing.Size(201, 20);
            this.textFTPHost.TabIndex = 1;
            // 
            // labelFTPHost
            // 
            this.labelFTPHost.AutoSize = true;
            this.labelFTPHost.Location = new System.Drawing.Point(20, 39);
            this.labelFTPHost.Name = "labelFTPHost";
            this.labelFTPHost.Size = new System.Drawing.Size(45, 13);
            this.labelFTPHost.TabIndex = 0;
            this.labelFTPHost.Text = "Host-IP:";
            // 
            // buttonTrigger
            // 
            this.buttonTrigger.Enabled = false;
            this.buttonTrigger.Location = new System.Drawing.Point(398, 254);
            this.buttonTrigger.Name = "buttonTrigger";
            this.buttonTrigger.Size = new System.Drawing.Size(29, 23);
            this.buttonTrigger.TabIndex = 18;
            this.buttonTrigger.Text = "...";
            this.buttonTrigger.UseVisualStyleBackColor = true;
            this.buttonTrigger.Click += new System.EventHandler(this.buttonTrigger_Click);
            // 
            // textTrigger
            // 
            this.textTrigger.Enabled = false;
            this.textTrigger.Location = new System.Drawing.Point(89, 257);
            this.textTrigger.Name = "textTrigger";
            this.textTrigger.Size = new System.Drawing.Size(303, 20);
            this.textTrigger.TabIndex = 17;
            // 
            // labelTrigger
            // 
            this.labelTrigger.AutoSize = true;
            this.labelTrigger.Location = new System.Drawing.Point(13, 260);
            this.labelTrigger.Name = "labelTrigger";
            this.labelTrigger.Size = new System.Drawing.Size(43, 13);
            this.labelTrigger.TabIndex = 16;
            this.labelTrigger.Text = "Trigger:";
            // 
            // textSender
            // 
            this.textSender.Location = new System.Drawing.Point(89, 231);
            this.textSender.Name = "textSender";
            this.textSender.Size = new System.Drawing.Size(303, 20);
            this.textSender.TabIndex = 15;
            // 
            // labelSender
            // 
            this.labelSender.AutoSize = true;
            this.labelSender.Location = new System.Drawing.Point(13, 234);
            this.labelSender.Name = "labelSender";
            this.labelSender.Size = new System.Drawing.Size(44, 13);
            this.labelSender.TabIndex = 14;
            this.labelSender.Text = "Sender:";
            // 
            // labelIntervall
            // 
            this.labelIntervall.AutoSize = true;
            this.labelIntervall.Location = new System.Drawing.Point(224, 207);
            this.labelIntervall.Name = "labelIntervall";
            this.labelIntervall.Size = new System.Drawing.Size(47, 13);
            this.labelIntervall.TabIndex = 12;
            this.labelIntervall.Text = "Intervall:";
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(13, 207);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(58, 13);
            this.labelStartTime.TabIndex = 10;
            this.labelStartTime.Text = "Start-Time:";
            // 
            // textPriority
            // 
            this.textPriority.Enabled = false;
            this.textPriority.Location = new System.Drawing.Point(89, 178);
            this.textPriority.Name = "textPriority";
            this.textPriority.Size = new System.Drawing.Size(120, 20);
            this.textPriority.TabIndex = 9;
            // 
            // labelPriority
            // 
            this.labelPriority.AutoSize = true;
            this.labelPriority.Location = new System.Drawing.Point(13, 181);
            this.labelPriority.Name = "labelPriority";
            this.labelPriority.Size = new System.Drawing.Size(41, 13);
            this.labelPriority.TabIndex = 8;
            this.labelPriority.Text = "Priority:";
            // 
            // textCreated
            // 
            this.textCreated.Location = new System.Drawing.Point(89, 152);
            this.textCreated.Name = "textCreated";
            this.textCreated.ReadOnly = true;
            this.textCreated.Size = new System.Drawing.Size(302, 20);
            this.textCreated.TabIndex = 7;
            // 
            // labelCreated
            // 
            this.labelCreated.AutoSize = true;
            this.labelCreated.Location = new System.Drawing.Point(13, 155);
            this.labelCreated.Name = "labelCreated";
            this.labelCreated.Size = new System.Drawing.Size(47, 13);
            this.labelCreated.TabIndex = 6;
            this.labelCreated.Text = "Created:";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(13, 128);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(34, 13);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type:";
            // 
            // textDescription
            // 
            this.textDescription.Location = new System.Drawing.Point(89, 61);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.Size = new System.Drawing.Size(302, 55);
            this.textDescription.TabIndex = 3;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(13, 61);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(63, 13);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "Description:";
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(89, 32);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(635, 20);
            this.textName.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(13, 35);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            // 
            // labelJobHeader
            // 
            this.labelJobHeader.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelJobHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelJobHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelJobHeader.Location = new System.Drawing.Point(0, 0);
            this.labelJobHeader.Name = "labelJobHeader";
            this.labelJobHeader.Size = new System.Drawing.Size(761, 25);
            this.labelJobHeader.TabIndex = 0;
            this.labelJobHeader.Text = "Job Header";
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(185, 247);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(120, 29);
            this.buttonClear.TabIndex = 12;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // textParamResult
            // 
            this.textParamResult.Enabled = false;
            this.textParamResult.Location = new System.Drawing.Point(93, 141);
            this.textParamResult.Multiline = true;
            this.textParamResult.Name = "textParamResult";
            this.textParamResult.Size = new System.Drawing.Size(212, 93);
            this.textParamResult.TabIndex = 11;
            // 
            // labelParamResult
            // 
            this.labelParamResult.AutoSize = true;
            this.labelParamResult.Location = new System.Drawing.Point(17, 146);
            this.labelParamResult.Name = "labelParamResult";
            this.labelParamResult.Size = new System.Drawing.Size(40, 13);
            this.labelParamResult.TabIndex = 10;
            this.labelParamResult.Text = "Result:";
            // 
            // comboParamType
            // 
            this.comboParamType.DisplayMember = "Display";
            this.comboParamType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboParamType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboParamType.Enabled = false;
            this.comboParamType.FormattingEnabled = true;
            this.comboParamType.ImageList = null;
            this.comboParamType.Location = new System.Drawing.Point(93, 39);
            this.comboParamType.Name = "comboParamType";
            this.comboParamType.SelectedDisplay = "";
            this.comboParamType.Size = new System.Drawing.Size(212, 21);
            this.comboParamType.TabIndex = 3;
            this.comboParamType.TextSyncInProgress = false;
            this.comboParamType.ValueMember = "Value";
            // 
            // checkParamStopOnError
            // 
            this.checkParamStopOnError.AutoSize = true;
            this.checkParamStopOnError.Location = new System.Drawing.Point(93, 118);
            this.checkParamStopOnError.Name = "checkParamStopOnError";
            this.checkParamStopOnError.Size = new System.Drawing.Size(93, 17);
            this.checkParamStopOnError.TabIndex = 8;
            this.checkParamStopOnError.Text = "Stop on error?";
            this.checkParamStopOnError.UseVisualStyleBackColor = true;
            // 
            // textParamEntry
            // 
            this.textParamEntry.Location = new System.Drawing.Point(93, 92);
            this.textParamEntry.Name = "textParamEntry";
            this.textParamEntry.Size = new System.Drawing.Size(212, 20);
            this.textParamEntry.TabIndex = 7;
            // 
            // labelParamEntry
            // 
            this.labelParamEntry.AutoSize = true;
            this.labelParamEntry.Location = new System.Drawing.Point(17, 95);
            this.labelParamEntry.Name = "labelParamEntry";
            this.labelParamEntry.Size = new System.Drawing.Size(34, 13);
            this.labelParamEntry.TabIndex = 6;
            this.labelParamEntry.Text = "Entry:";
            // 
            // textParamName
            // 
            this.textParamName.Location = new System.Drawing.Point(93, 13);
            this.textParamName.Name = "textParamName";
            this.textParamName.Size = new System.Drawing.Size(212, 20);
            this.textParamName.TabIndex = 1;
            // 
            // textParamDLL
            // 
            this.textParamDLL.Location = new System.Drawing.Point(93, 66);
            this.textParamDLL.Name = "textParamDLL";
            this.textParamDLL.Size = new System.Drawing.Size(212, 20);
            this.textParamDLL.TabIndex = 5;
            // 
            // labelParamName
            // 
            this.labelParamName.AutoSize = true;
            this.labelParamName.Location = new System.Drawing.Point(17, 16);
            this.labelParamName.Name = "labelParamName";
            this.labelParamName.Size = new System.Drawing.Size(38, 13);
            this.labelParamName.TabIndex = 0;
            this.labelParamName.Text = "Name:";
            // 
            // labelParamDLL
            // 
            this.labelParamDLL.AutoSize = true;
            this.labelParamDLL.Location = new System.Drawing.Point(17, 69);
            this.labelParamDLL.Name = "labelParamDLL";
            this.labelParamDLL.Size = new System.Drawing.Size(64, 13);
            this.labelParamDLL.TabIndex = 4;
            this.labelParamDLL.Text = "Library-DLL:";
            // 
            // labelParamType
            // 
            this.labelParamType.AutoSize = true;
            this.labelParamType.Location = new System.Drawing.Point(17, 39);
            this.labelParamType.Name = "labelParamType";
            this.labelParamType.Size = new System.Drawing.Size(34, 13);
            this.labelParamType.TabIndex = 2;
            this.labelParamType.Text = "Type:";
            // 
            // panelMerger
            // 
            this.panelMerger.Controls.Add(this.tabControl1);
            this.panelMerger.Location = new System.Drawing.Point(329, 0);
            this.panelMerger.Name = "panelMerger";
            this.panelMerger.Size = new System.Drawing.Size(655, 299);
            this.panelMerger.TabIndex = 0;
            this.panelMerger.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(655, 299);
            this.tabControl1.TabIndex = 13;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupSrcMetaDB);
            this.tabPage1.Controls.Add(this.groupSrcUserDB);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(647, 273);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Source Databases";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupSrcMetaDB
            // 
            this.groupSrcMetaDB.Controls.Add(this.comboSrcMetaAuthentication);
            this.groupSrcMetaDB.Controls.Add(this.comboSrcMetaDBType);
            this.groupSrcMetaDB.Controls.Add(this.buttonSrcMetaServer);
            this.groupSrcMetaDB.Controls.Add(this.labelSrcMetaAuth);
            this.groupSrcMetaDB.Controls.Add(this.textSrcMetaPassword);
            this.groupSrcMetaDB.Controls.Add(this.labelSrcMetaPassword);
            this.groupSrcMetaDB.Controls.Add(this.textSrcMetaName);
            this.groupSrcMetaDB.Controls.Add(this.labelSecMetaName);
            this.groupSrcMetaDB.Controls.Add(this.textSrcMetaDatabase);
            this.groupSrcMetaDB.Controls.Add(this.labelSrcMetaDatabase);
            this.groupSrcMetaDB.Controls.Add(this.textSrcMetaService);
            this.groupSrcMetaDB.Controls.Add(this.labelSrcMetaService);
            this.groupSrcMetaDB.Controls.Add(this.textSrcMetaServerOrPath);
            this.groupSrcMetaDB.Controls.Add(this.labelSrcMetaServer);
            this.groupSrcMetaDB.Controls.Add(this.labelSrcMetaDBType);
            this.groupSrcMetaDB.Location = new System.Drawing.Point(301, 16);
            this.groupSrcMetaDB.Name = "groupSrcMetaDB";
            this.groupSrcMetaDB.Size = new System.Drawing.Size(288, 234);
            this.groupSrcMetaDB.TabIndex = 1;
            this.groupSrcMetaDB.TabStop = false;
            this.groupSrcMetaDB.Text = "Meta-DB:";
            // 
            // comboSrcMetaAuthentication
            // 
            this.comboSrcMetaAuthentication.DisplayMember = "Display";
            this.comboSrcMetaAuthentication.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSrcMetaAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSrcMetaAuthentication.FormattingEnabled = true;
            this.comboSrcMetaAuthentication.ImageList = null;
            this.comboSrcMetaAuthentication.Location = new System.Drawing.Point(106, 140);
            this.comboSrcMetaAuthentication.Name = "comboSrcMetaAuthentication";
            this.comboSrcMetaAuthentication.SelectedDisplay = "";
            this.comboSrcMetaAuthentication.Size = new System.Drawing.Size(170, 21);
            this.comboSrcMetaAuthentication.TabIndex = 10;
            this.comboSrcMetaAuthentication.TextSyncInProgress = false;
            this.comboSrcMetaAuthentication.ValueMember = "Value";
            // 
            // comboSrcMetaDBType
            // 
            this.comboSrcMetaDBType.DisplayMember = "Display";
            this.comboSrcMetaDBType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSrcMetaDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSrcMetaDBType.FormattingEnabled = true;
            this.comboSrcMetaDBType.ImageList = null;
            this.comboSrcMetaDBType.Location = new System.Drawing.Point(106, 32);
            this.comboSrcMetaDBType.Name = "comboSrcMetaDBType";
            this.comboSrcMetaDBType.SelectedDisplay = "";
            this.comboSrcMetaDBType.Size = new System.Drawing.Size(170, 21);
            this.comboSrcMetaDBType.TabIndex = 1;
            this.comboSrcMetaDBType.TextSyncInProgress = false;
            this.comboSrcMetaDBType.ValueMember = "Value";
            // 
            // buttonSrcMetaServer
            // 
            this.buttonSrcMetaServer.Enabled = false;
            this.buttonSrcMetaServer.Location = new System.Drawing.Point(248, 60);
            this.buttonSrcMetaServer.Name = "buttonSrcMetaServer";
            this.buttonSrcMetaServer.Size = new System.Drawing.Size(29, 23);
            this.buttonSrcMetaServer.TabIndex = 4;
            this.buttonSrcMetaServer.Text = "...";
            this.buttonSrcMetaServer.UseVisualStyleBackColor = true;
            this.buttonSrcMetaServer.Click += new System.EventHandler(this.buttonMergerOptions_Click);
            // 
            // labelSrcMetaAuth
            // 
            this.labelSrcMetaAuth.AutoSize = true;
            this.labelSrcMetaAuth.Location = new System.Drawing.Point(13, 143);
            this.labelSrcMetaAuth.Name = "labelSrcMetaAuth";
            this.labelSrcMetaAuth.Size = new System.Drawing.Size(78, 13);
            this.labelSrcMetaAuth.TabIndex = 9;
            this.labelSrcMetaAuth.Text = "Authentication:";
            // 
            // textSrcMetaPassword
            // 
            this.textSrcMetaPassword.Location = new System.Drawing.Point(106, 193);
            this.textSrcMetaPassword.Name = "textSrcMetaPassword";
            this.textSrcMetaPassword.PasswordChar = '*';
            this.textSrcMetaPassword.Size = new System.Drawing.Size(170, 20);
            this.textSrcMetaPassword.TabIndex = 14;
            // 
            // labelSrcMetaPassword
            // 
            this.labelSrcMetaPassword.AutoSize = true;
            this.labelSrcMetaPassword.Location = new System.Drawing.Point(14, 196);
            this.labelSrcMetaPassword.Name = "labelSrcMetaPassword";
            this.labelSrcMetaPassword.Size = new System.Drawing.Size(56, 13);
            this.labelSrcMetaPassword.TabIndex = 13;
            this.labelSrcMetaPassword.Text = "Password:";
            // 
            // textSrcMetaName
            // 
            this.textSrcMetaName.Location = new System.Drawing.Point(106, 167);
            this.textSrcMetaName.Name = "textSrcMetaName";
            this.textSrcMetaName.Size = new System.Drawing.Size(170, 20);
            this.textSrcMetaName.TabIndex = 12;
            // 
            // labelSecMetaName
            // 
            this.labelSecMetaName.AutoSize = true;
            this.labelSecMetaName.Location = new System.Drawing.Point(14, 170);
            this.labelSecMetaName.Name = "labelSecMetaName";
            this.labelSecMetaName.Size = new System.Drawing.Size(61, 13);
            this.labelSecMetaName.TabIndex = 11;
            this.labelSecMetaName.Text = "User name:";
            // 
            // textSrcMetaDatabase
            // 
            this.textSrcMetaDatabase.Location = new System.Drawing.Point(106, 114);
            this.textSrcMetaDatabase.Name = "textSrcMetaDatabase";
            this.textSrcMetaDatabase.Size = new System.Drawing.Size(170, 20);
            this.textSrcMetaDatabase.TabIndex = 8;
            // 
            // labelSrcMetaDatabase
            // 
            this.labelSrcMetaDatabase.AutoSize = true;
            this.labelSrcMetaDatabase.Location = new System.Drawing.Point(14, 117);
            this.labelSrcMetaDatabase.Name = "labelSrcMetaDatabase";
            this.labelSrcMetaDatabase.Size = new System.Drawing.Size(56, 13);
            this.labelSrcMetaDatabase.TabIndex = 7;
            this.labelSrcMetaDatabase.Text = "Database:";
            // 
            // textSrcMetaService
            // 
            this.textSrcMetaService.Location = new System.Drawing.Point(106, 88);
            this.textSrcMetaService.Name = "textSrcMetaService";
            this.textSrcMetaService.Size = new System.Drawing.Size(170, 20);
            this.textSrcMetaService.TabIndex = 6;
            // 
            // labelSrcMetaService
            // 
            this.labelSrcMetaService.AutoSize = true;
            this.labelSrcMetaService.Location = new System.Drawing.Point(14, 91);
            this.labelSrcMetaService.Name = "labelSrcMetaService";
            this.labelSrcMetaService.Size = new System.Drawing.Size(46, 13);
            this.labelSrcMetaService.TabIndex = 5;
            this.labelSrcMetaService.Text = "Service:";
            // 
            // textSrcMetaServerOrPath
            // 
            this.textSrcMetaServerOrPath.Location = new System.Drawing.Point(106, 62);
            this.textSrcMetaServerOrPath.Name = "textSrcMetaServerOrPath";
            this.textSrcMetaServerOrPath.Size = new System.Drawing.Size(136, 20);
            this.textSrcMetaServerOrPath.TabIndex = 3;
            // 
            // labelSrcMetaServer
            // 
            this.labelSrcMetaServer.AutoSize = true;
            this.labelSrcMetaServer.Location = new System.Drawing.Point(14, 65);
            this.labelSrcMetaServer.Name = "labelSrcMetaServer";
            this.labelSrcMetaServer.Size = new System.Drawing.Size(77, 13);
            this.labelSrcMetaServer.TabIndex = 2;
            this.labelSrcMetaServer.Text = "Server or path:";
            // 
            // labelSrcMetaDBType
            // 
            this.labelSrcMetaDBType.AutoSize = true;
            this.labelSrcMetaDBType.Location = new System.Drawing.Point(14, 35);
            this.labelSrcMetaDBType.Name = "labelSrcMetaDBType";
            this.labelSrcMetaDBType.Size = new System.Drawing.Size(76, 13);
            this.labelSrcMetaDBType.TabIndex = 0;
            this.labelSrcMetaDBType.Text = "Databasetype:";
            // 
            // groupSrcUserDB
            // 
            this.groupSrcUserDB.Controls.Add(this.comboSrcUserAuthentication);
            this.groupSrcUserDB.Controls.Add(this.comboSrcUserDBType);
            this.groupSrcUserDB.Controls.Add(this.buttonSrcUserServer);
            this.groupSrcUserDB.Controls.Add(this.labelSrcUserAuth);
            this.groupSrcUserDB.Controls.Add(this.textSrcUserPassword);
            this.groupSrcUserDB.Controls.Add(this.labelSrcUserPassword);
            this.groupSrcUserDB.Controls.Add(this.textSrcUserName);
            this.groupSrcUserDB.Controls.Add(this.labelSrcUserName);
            this.groupSrcUserDB.Controls.Add(this.textSrcUserDatabase);
            this.groupSrcUserDB.Controls.Add(this.labelSrcUserDatabase);
            this.groupSrcUserDB.Controls.Add(this.textSrcUserService);
            this.groupSrcUserDB.Controls.Add(this.labelSrcUserService);
            this.groupSrcUserDB.Controls.Add(this.textSrcUserServerOrPath);
            this.groupSrcUserDB.Controls.Add(this.labelSrcUserServer);
            this.groupSrcUserDB.Controls.Add(this.labelSrcUserDBType);
            this.groupSrcUserDB.Location = new System.Drawing.Point(6, 16);
            this.groupSrcUserDB.Name = "groupSrcUserDB";
            this.groupSrcUserDB.Size = new System.Drawing.Size(289, 234);
            this.groupSrcUserDB.TabIndex = 0;
            this.groupSrcUserDB.TabStop = false;
            this.groupSrcUserDB.Text = "User-DB:";
            // 
            // comboSrcUserAuthentication
            // 
            this.comboSrcUserAuthentication.DisplayMember = "Display";
            this.comboSrcUserAuthentication.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSrcUserAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSrcUserAuthentication.FormattingEnabled = true;
            this.comboSrcUserAuthentication.ImageList = null;
            this.comboSrcUserAuthentication.Location = new System.Drawing.Point(106, 140);
            this.comboSrcUserAuthentication.Name = "comboSrcUserAuthentication";
            this.comboSrcUserAuthentication.SelectedDisplay = "";
            this.comboSrcUserAuthentication.Size = new System.Drawing.Size(170, 21);
            this.comboSrcUserAuthentication.TabIndex = 10;
            this.comboSrcUserAuthentication.TextSyncInProgress = false;
            this.comboSrcUserAuthentication.ValueMember = "Value";
            // 
            // comboSrcUserDBType
            // 
            this.comboSrcUserDBType.DisplayMember = "Display";
            this.comboSrcUserDBType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSrcUserDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSrcUserDBType.FormattingEnabled = true;
            this.comboSrcUserDBType.ImageList = null;
            this.comboSrcUserDBType.Location = new System.Drawing.Point(106, 32);
            this.comboSrcUserDBType.Name = "comboSrcUserDBType";
            this.comboSrcUserDBType.SelectedDisplay = "";
            this.comboSrcUserDBType.Size = new System.Drawing.Size(170, 21);
            this.comboSrcUserDBType.TabIndex = 1;
            this.comboSrcUserDBType.TextSyncInProgress = false;
            this.comboSrcUserDBType.ValueMember = "Value";
            // 
            // buttonSrcUserServer
            // 
            this.buttonSrcUserServer.Enabled = false;
            this.buttonSrcUserServer.Location = new System.Drawing.Point(247, 60);
            this.buttonSrcUserServer.Name = "buttonSrcUserServer";
            this.buttonSrcUserServer.Size = new System.Drawing.Size(29, 23);
            this.buttonSrcUserServer.TabIndex = 4;
            this.buttonSrcUserServer.Text = "...";
            this.buttonSrcUserServer.UseVisualStyleBackColor = true;
            this.buttonSrcUserServer.Click += new System.EventHandler(this.buttonMergerOptions_Click);
            // 
            // labelSrcUserAuth
            // 
            this.labelSrcUserAuth.AutoSize = true;
            this.labelSrcUserAuth.Location = new System.Drawing.Point(13, 143);
            this.labelSrcUserAuth.Name = "labelSrcUserAuth";
            this.labelSrcUserAuth.Size = new System.Drawing.Size(78, 13);
            this.labelSrcUserAuth.TabIndex = 8;
            this.labelSrcUserAuth.Text = "Authentication:";
            // 
            // textSrcUserPassword
            // 
            this.textSrcUserPassword.Location = new System.Drawing.Point(106, 193);
            this.textSrcUserPassword.Name = "textSrcUserPassword";
            this.textSrcUserPassword.PasswordChar = '*';
            this.textSrcUserPassword.Size = new System.Drawing.Size(170, 20);
            this.textSrcUserPassword.TabIndex = 14;
            // 
            // labelSrcUserPassword
            // 
            this.labelSrcUserPassword.AutoSize = true;
            this.labelSrcUserPassword.Location = new System.Drawing.Point(14, 196);
            this.labelSrcUserPassword.Name = "labelSrcUserPassword";
            this.labelSrcUserPassword.Size = new System.Drawing.Size(56, 13);
            this.labelSrcUserPassword.TabIndex = 13;
            this.labelSrcUserPassword.Text = "Password:";
            // 
            // textSrcUserName
            // 
            this.textSrcUserName.Location = new System.Drawing.Point(106, 167);
            this.textSrcUserName.Name = "textSrcUserName";
            this.textSrcUserName.Size = new System.Drawing.Size(170, 20);
            this.textSrcUserName.TabIndex = 12;
            // 
            // labelSrcUserName
            // 
            this.labelSrcUserName.AutoSize = true;
            this.labelSrcUserName.Location = new System.Drawing.Point(14, 170);
            this.labelSrcUserName.Name = "labelSrcUserName";
            this.labelSrcUserName.Size = new System.Drawing.Size(61, 13);
            this.labelSrcUserName.TabIndex = 11;
            this.labelSrcUserName.Text = "User name:";
            // 
            // textSrcUserDatabase
            // 
            this.textSrcUserDatabase.Location = new System.Drawing.Point(106, 114);
            this.textSrcUserDatabase.Name = "textSrcUserDatabase";
            this.textSrcUserDatabase.Size = new System.Drawing.Size(170, 20);
            this.textSrcUserDatabase.TabIndex = 8;
            // 
            // labelSrcUserDatabase
            // 
            this.labelSrcUserDatabase.AutoSize = true;
            this.labelSrcUserDatabase.Location = new System.Drawing.Point(14, 117);
            this.labelSrcUserDatabase.Name = "labelSrcUserDatabase";
            this.labelSrcUserDatabase.Size = new System.Drawing.Size(56, 13);
            this.labelSrcUserDatabase.TabIndex = 7;
            this.labelSrcUserDatabase.Text = "Database:";
            // 
            // textSrcUserService
            // 
            this.textSrcUserService.Location = new System.Drawing.Point(106, 88);
            this.textSrcUserService.Name = "textSrcUserService";
            this.textSrcUserService.Size = new System.Drawing.Size(170, 20);
            this.textSrcUserService.TabIndex = 6;
            // 
            // labelSrcUserService
            // 
            this.labelSrcUserService.AutoSize = true;
            this.labelSrcUserService.Location = new System.Drawing.Point(14, 91);
            this.labelSrcUserService.Name = "labelSrcUserService";
            this.labelSrcUserService.Size = new System.Drawing.Size(46, 13);
            this.labelSrcUserService.TabIndex = 5;
            this.labelSrcUserService.Text = "Service:";
            // 
            // textSrcUserServerOrPath
            // 
            this.textSrcUserServerOrPath.Location = new System.Drawing.Point(106, 62);
            this.textSrcUserServerOrPath.Name = "textSrcUserServerOrPath";
            this.textSrcUserServerOrPath.Size = new System.Drawing.Size(136, 20);
            this.textSrcUserServerOrPath.TabIndex = 3;
            // 
            // labelSrcUserServer
            // 
            this.labelSrcUserServer.AutoSize = true;
            this.labelSrcUserServer.Location = new System.Drawing.Point(14, 65);
            this.labelSrcUserServer.Name = "labelSrcUserServer";
            this.labelSrcUserServer.Size = new System.Drawing.Size(77, 13);
            this.labelSrcUserServer.TabIndex = 2;
            this.labelSrcUserServer.Text = "Server or path:";
            // 
            // labelSrcUserDBType
            // 
            this.labelSrcUserDBType.AutoSize = true;
            this.labelSrcUserDBType.Location = new System.Drawing.Point(14, 35);
            this.labelSrcUserDBType.Name = "labelSrcUserDBType";
            this.labelSrcUserDBType.Size = new System.Drawing.Size(76, 13);
            this.labelSrcUserDBType.TabIndex = 0;
            this.labelSrcUserDBType.Text = "Databasetype:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkAcceptMultiTargets);
            this.tabPage2.Controls.Add(this.groupDstMetaDBType);
            this.tabPage2.Controls.Add(this.groupDstUserDBType);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(647, 273);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Target Databases";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkAcceptMultiTargets
            // 
            this.checkAcceptMultiTargets.AutoSize = true;
            this.checkAcceptMultiTargets.Location = new System.Drawing.Point(112, 14);
            this.checkAcceptMultiTargets.Name = "checkAcceptMultiTargets";
            this.checkAcceptMultiTargets.Size = new System.Drawing.Size(133, 17);
            this.checkAcceptMultiTargets.TabIndex = 17;
            this.checkAcceptMultiTargets.Text = "Accept multiple targets";
            this.checkAcceptMultiTargets.UseVisualStyleBackColor = true;
            // 
            // groupDstMetaDBType
            // 
            this.groupDstMetaDBType.Controls.Add(this.comboDstMetaAuthentication);
            this.groupDstMetaDBType.Controls.Add(this.comboDstMetaDBType);
            this.groupDstMetaDBType.Controls.Add(this.buttonDstMetaServer);
            this.groupDstMetaDBType.Controls.Add(this.labelDstMetaAuth);
            this.groupDstMetaDBType.Controls.Add(this.textDstMetaPassword);
            this.groupDstMetaDBType.Controls.Add(this.labelDstMetaPassword);
            this.groupDstMetaDBType.Controls.Add(this.textDstMetaName);
            this.groupDstMetaDBType.Controls.Add(this.labelDstMetaName);
            this.groupDstMetaDBType.Controls.Add(this.textDstMetaDatabase);
            this.groupDstMetaDBType.Controls.Add(this.labelDstMetaDatabase);
            this.groupDstMetaDBType.Controls.Add(this.textDstMetaService);
            this.groupDstMetaDBType.Controls.Add(this.labelDstMetaService);
            this.groupDstMetaDBType.Controls.Add(this.textDstMetaServerOrPath);
            this.groupDstMetaDBType.Controls.Add(this.labelDstMetaServer);
            this.groupDstMetaDBType.Controls.Add(this.labelDstMetaDBType);
            this.groupDstMetaDBType.Location = new System.Drawing.Point(301, 16);
            this.groupDstMetaDBType.Name = "groupDstMetaDBType";
            this.groupDstMetaDBType.Size = new System.Drawing.Size(380, 234);
            this.groupDstMetaDBType.TabIndex = 0;
            this.groupDstMetaDBType.TabStop = false;
            this.groupDstMetaDBType.Text = "Meta-DB:";
            // 
            // comboDstMetaAuthentication
            // 
            this.comboDstMetaAuthentication.DisplayMember = "Display";
            this.comboDstMetaAuthentication.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDstMetaAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDstMetaAuthentication.FormattingEnabled = true;
            this.comboDstMetaAuthentication.ImageList = null;
            this.comboDstMetaAuthentication.Location = new System.Drawing.Point(106, 140);
            this.comboDstMetaAuthentication.Name = "comboDstMetaAuthentication";
            this.comboDstMetaAuthentication.SelectedDisplay = "";
            this.comboDstMetaAuthentication.Size = new System.Drawing.Size(170, 21);
            this.comboDstMetaAuthentication.TabIndex = 10;
            this.comboDstMetaAuthentication.TextSyncInProgress = false;
            this.comboDstMetaAuthentication.ValueMember = "Value";
            // 
            // comboDstMetaDBType
            // 
            this.comboDstMetaDBType.DisplayMember = "Display";
            this.comboDstMetaDBType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDstMetaDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDstMetaDBType.FormattingEnabled = true;
            this.comboDstMetaDBType.ImageList = null;
            this.comboDstMetaDBType.Location = new System.Drawing.Point(106, 32);
            this.comboDstMetaDBType.Name = "comboDstMetaDBType";
            this.comboDstMetaDBType.SelectedDisplay = "";
            this.comboDstMetaDBType.Size = new System.Drawing.Size(170, 21);
            this.comboDstMetaDBType.TabIndex = 1;
            this.comboDstMetaDBType.TextSyncInProgress = false;
            this.comboDstMetaDBType.ValueMember = "Value";
            // 
            // buttonDstMetaServer
            // 
            this.buttonDstMetaServer.Enabled = false;
            this.buttonDstMetaServer.Location = new System.Drawing.Point(248, 60);
            this.buttonDstMetaServer.Name = "buttonDstMetaServer";
            this.buttonDstMetaServer.Size = new System.Drawing.Size(29, 23);
            this.buttonDstMetaServer.TabIndex = 4;
            this.buttonDstMetaServer.Text = "...";
            this.buttonDstMetaServer.UseVisualStyleBackColor = true;
            this.buttonDstMetaServer.Click += new System.EventHandler(this.buttonMergerOptions_Click);
            // 
            // labelDstMetaAuth
            // 
            this.labelDstMetaAuth.AutoSize = true;
            this.labelDstMetaAuth.Location = new System.Drawing.Point(13, 143);
            this.labelDstMetaAuth.Name = "labelDstMetaAuth";
            this.labelDstMetaAuth.Size = new System.Drawing.Size(78, 13);
            this.labelDstMetaAuth.TabIndex = 9;
            this.labelDstMetaAuth.Text = "Authentication:";
            // 
            // textDstMetaPassword
            // 
            this.textDstMetaPassword.Location = new System.Drawing.Point(106, 193);
            this.textDstMetaPassword.Name = "textDstMetaPassword";
            this.textDstMetaPassword.PasswordChar = '*';
            this.textDstMetaPassword.Size = new System.Drawing.Size(170, 20);
            this.textDstMetaPassword.TabIndex = 14;
            // 
            // labelDstMetaPassword
            // 
            this.labelDstMetaPassword.AutoSize = true;
            this.labelDstMetaPassword.Location = new System.Drawing.Point(14, 196);
            this.labelDstMetaPassword.Name = "labelDstMetaPassword";
            this.labelDstMetaPassword.Size = new System.Drawing.Size(56, 13);
            this.labelDstMetaPassword.TabIndex = 13;
            this.labelDstMetaPassword.Text = "Password:";
            // 
            // textDstMetaName
            // 
            this.textDstMetaName.Location = new System.Drawing.Point(106, 167);
            this.textDstMetaName.Name = "textDstMetaName";
            this.textDstMetaName.Size = new System.Drawing.Size(170, 20);
            this.textDstMetaName.TabIndex = 12;
            // 
            // labelDstMetaName
            // 
            this.labelDstMetaName.AutoSize = true;
            this.labelDstMetaName.Location = new System.Drawing.Point(14, 170);
            this.labelDstMetaName.Name = "labelDstMetaName";
            this.labelDstMetaName.Size = new System.Drawing.Size(61, 13);
            this.labelDstMetaName.TabIndex = 11;
            this.labelDstMetaName.Text = "User name:";
            // 
            // textDstMetaDatabase
            // 
            this.textDstMetaDatabase.Location = new System.Drawing.Point(106, 114);
            this.textDstMetaDatabase.Name = "textDstMetaDatabase";
            this.textDstMetaDatabase.Size = new System.Drawing.Size(170, 20);
            this.textDstMetaDatabase.TabIndex = 8;
            // 
            // labelDstMetaDatabase
            // 
            this.labelDstMetaDatabase.AutoSize = true;
            this.labelDstMetaDatabase.Location = new System.Drawing.Point(14, 117);
            this.labelDstMetaDatabase.Name = "labelDstMetaDatabase";
            this.labelDstMetaDatabase.Size = new System.Drawing.Size(56, 13);
            this.labelDstMetaDatabase.TabIndex = 7;
            this.labelDstMetaDatabase.Text = "Database:";
            // 
            // textDstMetaService
            // 
            this.textDstMetaService.Location = new System.Drawing.Point(106, 88);
            this.textDstMetaService.Name = "textDstMetaService";
            this.textDstMetaService.Size = new System.Drawing.Size(170, 20);
            this.textDstMetaService.TabIndex = 6;
            // 
            // labelDstMetaService
            // 
            this.labelDstMetaService.AutoSize = true;
            this.labelDstMetaService.Location = new System.Drawing.Point(14, 91);
            this.labelDstMetaService.Name = "labelDstMetaService";
            this.labelDstMetaService.Size = new System.Drawing.Size(46, 13);
            this.labelDstMetaService.TabIndex = 5;
            this.labelDstMetaService.Text = "Service:";
            // 
            // textDstMetaServerOrPath
            // 
            this.textDstMetaServerOrPath.Location = new System.Drawing.Point(106, 62);
            this.textDstMetaServerOrPath.Name = "textDstMetaServerOrPath";
            this.textDstMetaServerOrPath.Size = new System.Drawing.Size(136, 20);
            this.textDstMetaServerOrPath.TabIndex = 3;
            // 
            // labelDstMetaServer
            // 
            this.labelDstMetaServer.AutoSize = true;
            this.labelDstMetaServer.Location = new System.Drawing.Point(14, 65);
            this.labelDstMetaServer.Name = "labelDstMetaServer";
            this.labelDstMetaServer.Size = new System.Drawing.Size(77, 13);
            this.labelDstMetaServer.TabIndex = 2;
            this.labelDstMetaServer.Text = "Server or path:";
            // 
            // labelDstMetaDBType
            // 
            this.labelDstMetaDBType.AutoSize = true;
            this.labelDstMetaDBType.Location = new System.Drawing.Point(14, 35);
            this.labelDstMetaDBType.Name = "labelDstMetaDBType";
            this.labelDstMetaDBType.Size = new System.Drawing.Size(76, 13);
            this.labelDstMetaDBType.TabIndex = 0;
            this.labelDstMetaDBType.Text = "Databasetype:";
            // 
            // groupDstUserDBType
            // 
            this.groupDstUserDBType.Controls.Add(this.comboDstUserAuthentication);
            this.groupDstUserDBType.Controls.Add(this.comboDstUserDBType);
            this.groupDstUserDBType.Controls.Add(this.buttonDstUserServer);
            this.groupDstUserDBType.Controls.Add(this.labelDstUserAuth);
            this.groupDstUserDBType.Controls.Add(this.textDstUserPassword);
            this.groupDstUserDBType.Controls.Add(this.labelDstUserPassword);
            this.groupDstUserDBType.Controls.Add(this.textDstUserName);
            this.groupDstUserDBType.Controls.Add(this.labelDstUserName);
            this.groupDstUserDBType.Controls.Add(this.textDstUserDatabase);
            this.groupDstUserDBType.Controls.Add(this.labelDstUserDatabase);
            this.groupDstUserDBType.Controls.Add(this.textDstUserService);
            this.groupDstUserDBType.Controls.Add(this.labelDstUserService);
            this.groupDstUserDBType.Controls.Add(this.textDstUserServerOrPath);
            this.groupDstUserDBType.Controls.Add(this.labelDstUserServer);
            this.groupDstUserDBType.Controls.Add(this.labelDstUserDBType);
            this.groupDstUserDBType.Location = new System.Drawing.Point(6, 16);
            this.groupDstUserDBType.Name = "groupDstUserDBType";
            this.groupDstUserDBType.Size = new System.Drawing.Size(289, 234);
            this.groupDstUserDBType.TabIndex = 0;
            this.groupDstUserDBType.TabStop = false;
            this.groupDstUserDBType.Text = "User-DB:";
            // 
            // comboDstUserAuthentication
            // 
            this.comboDstUserAuthentication.DisplayMember = "Display";
            this.comboDstUserAuthentication.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDstUserAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDstUserAuthentication.FormattingEnabled = true;
            this.comboDstUserAuthentication.ImageList = null;
            this.comboDstUserAuthentication.Location = new System.Drawing.Point(106, 140);
            this.comboDstUserAuthentication.Name = "comboDstUserAuthentication";
            this.comboDstUserAuthentication.SelectedDisplay = "";
            this.comboDstUserAuthentication.Size = new System.Drawing.Size(170, 21);
            this.comboDstUserAuthentication.TabIndex = 10;
            this.comboDstUserAuthentication.TextSyncInProgress = false;
            this.comboDstUserAuthentication.ValueMember = "Value";
            // 
            // comboDstUserDBType
            // 
            this.comboDstUserDBType.DisplayMember = "Display";
            this.comboDstUserDBType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDstUserDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDstUserDBType.FormattingEnabled = true;
            this.comboDstUserDBType.ImageList = null;
            this.comboDstUserDBType.Location = new System.Drawing.Point(106, 32);
            this.comboDstUserDBType.Name = "comboDstUserDBType";
            this.comboDstUserDBType.SelectedDisplay = "";
            this.comboDstUserDBType.Size = new System.Drawing.Size(170, 21);
            this.comboDstUserDBType.TabIndex = 1;
            this.comboDstUserDBType.TextSyncInProgress = false;
            this.comboDstUserDBType.ValueMember = "Value";
            // 
            // buttonDstUserServer
            // 
            this.buttonDstUserServer.Enabled = false;
            this.buttonDstUserServer.Location = new System.Drawing.Point(248, 60);
            this.buttonDstUserServer.Name = "buttonDstUserServer";
            this.buttonDstUserServer.Size = new System.Drawing.Size(29, 23);
            this.buttonDstUserServer.TabIndex = 4;
            this.buttonDstUserServer.Text = "...";
            this.buttonDstUserServer.UseVisualStyleBackColor = true;
            this.buttonDstUserServer.Click += new System.EventHandler(this.buttonMergerOptions_Click);
            // 
            // labelDstUserAuth
            // 
            this.labelDstUserAuth.AutoSize = true;
            this.labelDstUserAuth.Location = new System.Drawing.Point(13, 143);
            this.labelDstUserAuth.Name = "labelDstUserAuth";
            this.labelDstUserAuth.Size = new System.Drawing.Size(78, 13);
            this.labelDstUserAuth.TabIndex = 9;
            this.labelDstUserAuth.Text = "Authentication:";
            // 
            // textDstUserPassword
            // 
            this.textDstUserPassword.Location = new System.Drawing.Point(106, 193);
            this.textDstUserPassword.Name = "textDstUserPassword";
            this.textDstUserPassword.PasswordChar = '*';
            this.textDstUserPassword.Size = new System.Drawing.Size(170, 20);
            this.textDstUserPassword.TabIndex = 14;
            // 
            // labelDstUserPassword
            // 
            this.labelDstUserPassword.AutoSize = true;
            this.labelDstUserPassword.Location = new System.Drawing.Point(14, 196);
            this.labelDstUserPassword.Name = "labelDstUserPassword";
            this.labelDstUserPassword.Size = new System.Drawing.Size(56, 13);
            this.labelDstUserPassword.TabIndex = 13;
            this.labelDstUserPassword.Text = "Password:";
            // 
            // textDstUserName
            // 
            this.textDstUserName.Location = new System.Drawing.Point(106, 167);
            this.textDstUserName.Name = "textDstUserName";
            this.textDstUserName.Size = new System.Drawing.Size(170, 20);
            this.textDstUserName.TabIndex = 12;
            // 
            // labelDstUserName
            // 
            this.labelDstUserName.AutoSize = true;
            this.labelDstUserName.Location = new System.Drawing.Point(14, 170);
            this.labelDstUserName.Name = "labelDstUserName";
            this.labelDstUserName.Size = new System.Drawing.Size(61, 13);
            this.labelDstUserName.TabIndex = 11;
            this.labelDstUserName.Text = "User name:";
            // 
            // textDstUserDatabase
            // 
            this.textDstUserDatabase.Location = new System.Drawing.Point(106, 114);
            this.textDstUserDatabase.Name = "textDstUserDatabase";
            this.textDstUserDatabase.Size = new System.Drawing.Size(170, 20);
            this.textDstUserDatabase.TabIndex = 8;
            // 
            // labelDstUserDatabase
            // 
            this.labelDstUserDatabase.AutoSize = true;
            this.labelDstUserDatabase.Location = new System.Drawing.Point(14, 117);
            this.labelDstUserDatabase.Name = "labelDstUserDatabase";
            this.labelDstUserDatabase.Size = new System.Drawing.Size(56, 13);
            this.labelDstUserDatabase.TabIndex = 7;
            this.labelDstUserDatabase.Text = "Database:";
            // 
            // textDstUserService
            // 
            this.textDstUserService.Location = new System.Drawing.Point(106, 88);
            this.textDstUserService.Name = "textDstUserService";
            this.textDstUserService.Size = new System.Drawing.Size(170, 20);
            this.textDstUserService.TabIndex = 6;
            // 
            // labelDstUserService
            // 
            this.labelDstUserService.AutoSize = true;
            this.labelDstUserService.Location = new System.Drawing.Point(14, 91);
            this.labelDstUserService.Name = "labelDstUserService";
            this.labelDstUserService.Size = new System.Drawing.Size(46, 13);
            this.labelDstUserService.TabIndex = 5;
            this.labelDstUserService.Text = "Service:";
            // 
            // textDstUserServerOrPath
            // 
            this.textDstUserServerOrPath.Location = new System.Drawing.Point(106, 62);
            this.textDstUserServerOrPath.Name = "textDstUserServerOrPath";
            this.textDstUserServerOrPath.Size = new System.Drawing.Size(136, 20);
            this.textDstUserServerOrPath.TabIndex = 3;
            // 
            // labelDstUserServer
            // 
            this.labelDstUserServer.AutoSize = true;
            this.labelDstUserServer.Location = new System.Drawing.Point(14, 65);
            this.labelDstUserServer.Name = "labelDstUserServer";
            this.labelDstUserServer.Size = new System.Drawing.Size(77, 13);
            this.labelDstUserServer.TabIndex = 2;
            this.labelDstUserServer.Text = "Server or path:";
            // 
            // labelDstUserDBType
            // 
            this.labelDstUserDBType.AutoSize = true;
            this.labelDstUserDBType.Location = new System.Drawing.Point(14, 35);
            this.labelDstUserDBType.Name = "labelDstUserDBType";
            this.labelDstUserDBType.Size = new System.Drawing.Size(76, 13);
            this.labelDstUserDBType.TabIndex = 0;
            this.labelDstUserDBType.Text = "Databasetype:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.checkImportCleverScans);
            this.tabPage3.Controls.Add(this.checkProtectObjects);
            this.tabPage3.Controls.Add(this.groupStatusMerge);
            this.tabPage3.Controls.Add(this.buttonMergerOptions);
            this.tabPage3.Controls.Add(this.textMetaOptions);
            this.tabPage3.Controls.Add(this.textUserOptions);
            this.tabPage3.Controls.Add(this.textSrcMedia);
            this.tabPage3.Controls.Add(this.labelMetaoptions);
            this.tabPage3.Controls.Add(this.labelUserOptions);
            this.tabPage3.Controls.Add(this.checkImportDrawings);
            this.tabPage3.Controls.Add(this.checkUseUpDown);
            this.tabPage3.Controls.Add(this.checkLogDuplicates);
            this.tabPage3.Controls.Add(this.checkFullCopy);
            this.tabPage3.Controls.Add(this.checkSimulation);
            this.tabPage3.Controls.Add(this.checkUseTimestamps);
            this.tabPage3.Controls.Add(this.checkObjectHistory);
            this.tabPage3.Controls.Add(this.buttonMediaPath);
            this.tabPage3.Controls.Add(this.labelMediaPath);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(647, 273);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Merger Options";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkImportCleverScans
            // 
            this.checkImportCleverScans.AutoSize = true;
            this.checkImportCleverScans.Location = new System.Drawing.Point(463, 47);
            this.checkImportCleverScans.Name = "checkImportCleverScans";
            this.checkImportCleverScans.Size = new System.Drawing.Size(124, 17);
            this.checkImportCleverScans.TabIndex = 18;
            this.checkImportCleverScans.Text = "Import clever scans?";
            this.checkImportCleverScans.UseVisualStyleBackColor = true;
            // 
            // checkProtectObjects
            // 
            this.checkProtectObjects.AutoSize = true;
            this.checkProtectObjects.Location = new System.Drawing.Point(274, 118);
            this.checkProtectObjects.Name = "checkProtectObjects";
            this.checkProtectObjects.Size = new System.Drawing.Size(103, 17);
            this.checkProtectObjects.TabIndex = 17;
            this.checkProtectObjects.Text = "Protect objects?";
            this.checkProtectObjects.UseVisualStyleBackColor = true;
            // 
            // groupStatusMerge
            // 
            this.groupStatusMerge.Controls.Add(this.radioGAEBTypeMerge);
            this.groupStatusMerge.Controls.Add(this.checkEnableStatusMerge);
            this.groupStatusMerge.Controls.Add(this.checkMergeForObjects);
            this.groupStatusMerge.Controls.Add(this.radioMergeforMethods);
            this.groupStatusMerge.Location = new System.Drawing.Point(73, 205);
            this.groupStatusMerge.Name = "groupStatusMerge";
            this.groupStatusMerge.Size = new System.Drawing.Size(541, 59);
            this.groupStatusMerge.TabIndex = 16;
            this.groupStatusMerge.TabStop = false;
            // 
            // radioGAEBTypeMerge
            // 
            this.radioGAEBTypeMerge.AutoSize = true;
            this.radioGAEBTypeMerge.Location = new System.Drawing.Point(363, 27);
            this.radioGAEBTypeMerge.Name = "radioGAEBTypeMerge";
            this.radioGAEBTypeMerge.Size = new System.Drawing.Size(109, 17);
            this.radioGAEBTypeMerge.TabIndex = 2;
            this.radioGAEBTypeMerge.Text = "GAEB type merge";
            this.radioGAEBTypeMerge.UseVisualStyleBackColor = true;
            // 
            // checkEnableStatusMerge
            // 
            this.checkEnableStatusMerge.AutoSize = true;
            this.checkEnableStatusMerge.Location = new System.Drawing.Point(14, 0);
            this.checkEnableStatusMerge.Name = "checkEnableStatusMerge";
            this.checkEnableStatusMerge.Size = new System.Drawing.Size(147, 17);
            this.checkEnableStatusMerge.TabIndex = 15;
            this.checkEnableStatusMerge.Text = "Enable status level merge";
            this.checkEnableStatusMerge.UseVisualStyleBackColor = true;
            this.checkEnableStatusMerge.CheckedChanged += new System.EventHandler(this.checkEnableStatusMerge_CheckedChanged);
            // 
            // checkMergeForObjects
            // 
            this.checkMergeForObjects.AutoSize = true;
            this.checkMergeForObjects.Location = new System.Drawing.Point(14, 27);
            this.checkMergeForObjects.Name = "checkMergeForObjects";
            this.checkMergeForObjects.Size = new System.Drawing.Size(140, 17);
            this.checkMergeForObjects.TabIndex = 0;
            this.checkMergeForObjects.Text = "Status merge for objects";
            this.checkMergeForObjects.UseVisualStyleBackColor = true;
            // 
            // radioMergeforMethods
            // 
            this.radioMergeforMethods.AutoSize = true;
            this.radioMergeforMethods.Checked = true;
            this.radioMergeforMethods.Location = new System.Drawing.Point(201, 26);
            this.radioMergeforMethods.Name = "radioMergeforMethods";
            this.radioMergeforMethods.Size = new System.Drawing.Size(145, 17);
            this.radioMergeforMethods.TabIndex = 1;
            this.radioMergeforMethods.TabStop = true;
            this.radioMergeforMethods.Text = "Status merge for methods";
            this.radioMergeforMethods.UseVisualStyleBackColor = true;
            // 
            // buttonMergerOptions
            // 
            this.buttonMergerOptions.Location = new System.Drawing.Point(379, 148);
            this.buttonMergerOptions.Name = "buttonMergerOptions";
            this.buttonMergerOptions.Size = new System.Drawing.Size(237, 49);
            this.buttonMergerOptions.TabIndex = 14;
            this.buttonMergerOptions.Text = "Configure options...";
            this.buttonMergerOptions.UseVisualStyleBackColor = true;
            this.buttonMergerOptions.Click += new System.EventHandler(this.buttonMergerOptions_Click);
            // 
            // textMetaOptions
            // 
            this.textMetaOptions.Location = new System.Drawing.Point(86, 177);
            this.textMetaOptions.Name = "textMetaOptions";
            this.textMetaOptions.ReadOnly = true;
            this.textMetaOptions.Size = new System.Drawing.Size(283, 20);
            this.textMetaOptions.TabIndex = 13;
            // 
            // textUserOptions
            // 
            this.textUserOptions.Location = new System.Drawing.Point(86, 148);
            this.textUserOptions.Name = "textUserOptions";
            this.textUserOptions.ReadOnly = true;
            this.textUserOptions.Size = new System.Drawing.Size(285, 20);
            this.textUserOptions.TabIndex = 11;
            // 
            // textSrcMedia
            // 
            this.textSrcMedia.Location = new System.Drawing.Point(87, 15);
            this.textSrcMedia.Name = "textSrcMedia";
            this.textSrcMedia.Size = new System.Drawing.Size(527, 20);
            this.textSrcMedia.TabIndex = 1;
            // 
            // labelMetaoptions
            // 
            this.labelMetaoptions.AutoSize = true;
            this.labelMetaoptions.Location = new System.Drawing.Point(9, 180);
            this.labelMetaoptions.Name = "labelMetaoptions";
            this.labelMetaoptions.Size = new System.Drawing.Size(73, 13);
            this.labelMetaoptions.TabIndex = 12;
            this.labelMetaoptions.Text = "Meta-Options:";
            // 
            // labelUserOptions
            // 
            this.labelUserOptions.AutoSize = true;
            this.labelUserOptions.Location = new System.Drawing.Point(9, 151);
            this.labelUserOptions.Name = "labelUserOptions";
            this.labelUserOptions.Size = new System.Drawing.Size(71, 13);
            this.labelUserOptions.TabIndex = 10;
            this.labelUserOptions.Text = "User-Options:";
            // 
            // checkImportDrawings
            // 
            this.checkImportDrawings.AutoSize = true;
            this.checkImportDrawings.Location = new System.Drawing.Point(87, 117);
            this.checkImportDrawings.Name = "checkImportDrawings";
            this.checkImportDrawings.Size = new System.Drawing.Size(106, 17);
            this.checkImportDrawings.TabIndex = 5;
            this.checkImportDrawings.Text = "Import drawings?";
            this.checkImportDrawings.UseVisualStyleBackColor = true;
            // 
            // checkUseUpDown
            // 
            this.checkUseUpDown.AutoSize = true;
            this.checkUseUpDown.Location = new System.Drawing.Point(274, 92);
            this.checkUseUpDown.Name = "checkUseUpDown";
            this.checkUseUpDown.Size = new System.Drawing.Size(135, 17);
            this.checkUseUpDown.TabIndex = 9;
            this.checkUseUpDown.Text = "Use Up/Down stream?";
            this.checkUseUpDown.UseVisualStyleBackColor = true;
            // 
            // checkLogDuplicates
            // 
            this.checkLogDuplicates.AutoSize = true;
            this.checkLogDuplicates.Location = new System.Drawing.Point(275, 68);
            this.checkLogDuplicates.Name = "checkLogDuplicates";
            this.checkLogDuplicates.Size = new System.Drawing.Size(101, 17);
            this.checkLogDuplicates.TabIndex = 7;
            this.checkLogDuplicates.Text = "Log duplicates?";
            this.checkLogDuplicates.UseVisualStyleBackColor = true;
            // 
            // checkFullCopy
            // 
            this.checkFullCopy.AutoSize = true;
            this.checkFullCopy.Location = new System.Drawing.Point(275, 44);
            this.checkFullCopy.Name = "checkFullCopy";
            this.checkFullCopy.Size = new System.Drawing.Size(103, 17);
            this.checkFullCopy.TabIndex = 4;
            this.checkFullCopy.Text = "Full copy mode?";
            this.checkFullCopy.UseVisualStyleBackColor = true;
            // 
            // checkSimulation
            // 
            this.checkSimulation.AutoSize = true;
            this.checkSimulation.Location = new System.Drawing.Point(87, 95);
            this.checkSimulation.Name = "checkSimulation";
            this.checkSimulation.Size = new System.Drawing.Size(109, 17);
            this.checkSimulation.TabIndex = 8;
            this.checkSimulation.Text = "Simulation mode?";
            this.checkSimulation.UseVisualStyleBackColor = true;
            // 
            // checkUseTimestamps
            // 
            this.checkUseTimestamps.AutoSize = true;
            this.checkUseTimestamps.Location = new System.Drawing.Point(87, 71);
            this.checkUseTimestamps.Name = "checkUseTimestamps";
            this.checkUseTimestamps.Size = new System.Drawing.Size(106, 17);
            this.checkUseTimestamps.TabIndex = 6;
            this.checkUseTimestamps.Text = "Use timestamps?";
            this.checkUseTimestamps.UseVisualStyleBackColor = true;
            // 
            // checkObjectHistory
            // 
            this.checkObjectHistory.AutoSize = true;
            this.checkObjectHistory.Location = new System.Drawing.Point(87, 47);
            this.checkObjectHistory.Name = "checkObjectHistory";
            this.checkObjectHistory.Size = new System.Drawing.Size(98, 17);
            this.checkObjectHistory.TabIndex = 3;
            this.checkObjectHistory.Text = "Object History?";
            this.checkObjectHistory.UseVisualStyleBackColor = true;
            // 
            // buttonMediaPath
            // 
            this.buttonMediaPath.Enabled = false;
            this.buttonMediaPath.Location = new System.Drawing.Point(740, 12);
            this.buttonMediaPath.Name = "buttonMediaPath";
            this.buttonMediaPath.Size = new System.Drawing.Size(29, 23);
            this.buttonMediaPath.TabIndex = 2;
            this.buttonMediaPath.Text = "...";
            this.buttonMediaPath.UseVisualStyleBackColor = true;
            this.buttonMediaPath.Click += new System.EventHandler(this.buttonMergerOptions_Click);
            // 
            // labelMediaPath
            // 
            this.labelMediaPath.AutoSize = true;
            this.labelMediaPath.Location = new System.Drawing.Point(11, 18);
            this.labelMediaPath.Name = "labelMediaPath";
            this.labelMediaPath.Size = new System.Drawing.Size(64, 13);
            this.labelMediaPath.TabIndex = 0;
            this.labelMediaPath.Text = "Media-Path:";
            // 
            // panelUploadMediaFiles
            // 
            this.panelUploadMediaFiles.Controls.Add(this.tabUpload);
            this.panelUploadMediaFiles.Location = new System.Drawing.Point(326, 0);
            this.panelUploadMediaFiles.Name = "panelUploadMediaFiles";
            this.panelUploadMediaFiles.Size = new System.Drawing.Size(655, 299);
            this.panelUploadMediaFiles.TabIndex = 16;
            this.panelUploadMediaFiles.Visible = false;
            // 
            // tabUpload
            // 
            this.tabUpload.Controls.Add(this.tabPage4);
            this.tabUpload.Controls.Add(this.tabPage5);
            this.tabUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUpload.Location = new System.Drawing.Point(0, 0);
            this.tabUpload.Name = "tabUpload";
            this.tabUpload.SelectedIndex = 0;
            this.tabUpload.Size = new System.Drawing.Size(655, 299);
            this.tabUpload.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.buttonLocalDirectory);
            this.tabPage4.Controls.Add(this.textLocalDirectory);
            this.tabPage4.Controls.Add(this.labelLocalDirectory);
            this.tabPage4.Controls.Add(this.textUploadTimeout);
            this.tabPage4.Controls.Add(this.labelUploadTimeout);
            this.tabPage4.Controls.Add(this.labelUploadDirection);
            this.tabPage4.Controls.Add(this.comboUploadDirection);
            this.tabPage4.Controls.Add(this.groupUploadHost);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(647, 273);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "Upload";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // buttonLocalDirectory
            // 
            this.buttonLocalDirectory.Location = new System.Drawing.Point(585, 218);
            this.buttonLocalDirectory.Name = "buttonLocalDirectory";
            this.buttonLocalDirectory.Size = new System.Drawing.Size(40, 25);
            this.buttonLocalDirectory.TabIndex = 7;
            this.buttonLocalDirectory.Text = "...";
            this.buttonLocalDirectory.UseVisualStyleBackColor = true;
            this.buttonLocalDirectory.Visible = false;
            // 
            // textLocalDirectory
            // 
            this.textLocalDirectory.Location = new System.Drawing.Point(146, 218);
            this.textLocalDirectory.Name = "textLocalDirectory";
            this.textLocalDirectory.Size = new System.Drawing.Size(435, 20);
            this.textLocalDirectory.TabIndex = 6;
            // 
            // labelLocalDirectory
            // 
            this.labelLocalDirectory.AutoSize = true;
            this.labelLocalDirectory.Location = new System.Drawing.Point(18, 221);
            this.labelLocalDirectory.Name = "labelLocalDirectory";
            this.labelLocalDirectory.Size = new System.Drawing.Size(81, 13);
            this.labelLocalDirectory.TabIndex = 5;
            this.labelLocalDirectory.Text = "Local Directory:";
            // 
            // textUploadTimeout
            // 
            this.textUploadTimeout.Location = new System.Drawing.Point(472, 8);
            this.textUploadTimeout.Name = "textUploadTimeout";
            this.textUploadTimeout.Size = new System.Drawing.Size(100, 20);
            this.textUploadTimeout.TabIndex = 3;
            // 
            // labelUploadTimeout
            // 
            this.labelUploadTimeout.AutoSize = true;
            this.labelUploadTimeout.Location = new System.Drawing.Point(379, 10);
            this.labelUploadTimeout.Name = "labelUploadTimeout";
            this.labelUploadTimeout.Size = new System.Drawing.Size(70, 13);
            this.labelUploadTimeout.TabIndex = 2;
            this.labelUploadTimeout.Text = "Timeout (ms):";
            // 
            // labelUploadDirection
            // 
            this.labelUploadDirection.AutoSize = true;
            this.labelUploadDirection.Location = new System.Drawing.Point(17, 10);
            this.labelUploadDirection.Name = "labelUploadDirection";
            this.labelUploadDirection.Size = new System.Drawing.Size(94, 13);
            this.labelUploadDirection.TabIndex = 0;
            this.labelUploadDirection.Text = "Transfer Direction:";
            // 
            // comboUploadDirection
            // 
            this.comboUploadDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUploadDirection.FormattingEnabled = true;
            this.comboUploadDirection.Items.AddRange(new object[] {
            "Host --> Local directory",
            "Host <-- Local directory"});
            this.comboUploadDirection.Location = new System.Drawing.Point(145, 7);
            this.comboUploadDirection.Name = "comboUploadDirection";
            this.comboUploadDirection.Size = new System.Drawing.Size(201, 21);
            this.comboUploadDirection.TabIndex = 1;
            // 
            // groupUploadHost
            // 
            this.groupUploadHost.BackColor = System.Drawing.SystemColors.Control;
            this.groupUploadHost.Controls.Add(this.comboUploadType);
            this.groupUploadHost.Controls.Add(this.labelUploadType);
            this.groupUploadHost.Controls.Add(this.textUploadDirectory);
            this.groupUploadHost.Controls.Add(this.labelUploadDirectory);
            this.groupUploadHost.Controls.Add(this.textUploadPassword);
            this.groupUploadHost.Controls.Add(this.labelUploadPassword);
            this.groupUploadHost.Controls.Add(this.textUploadUser);
            this.groupUploadHost.Controls.Add(this.labelUploadUser);
            this.groupUploadHost.Controls.Add(this.textUploadHost);
            this.groupUploadHost.Controls.Add(this.labelUploadHost);
            this.groupUploadHost.Location = new System.Drawing.Point(15, 40);
            this.groupUploadHost.Name = "groupUploadHost";
            this.groupUploadHost.Size = new System.Drawing.Size(610, 163);
            this.groupUploadHost.TabIndex = 4;
            this.groupUploadHost.TabStop = false;
            this.groupUploadHost.Text = "Host (Server):";
            // 
            // comboUploadType
            // 
            this.comboUploadType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUploadType.FormattingEnabled = true;
            this.comboUploadType.Items.AddRange(new object[] {
            "File transfer",
            "Network transfer (UNC)",
            "FTP transfer"});
            this.comboUploadType.Location = new System.Drawing.Point(130, 23);
            this.comboUploadType.Name = "comboUploadType";
            this.comboUploadType.Size = new System.Drawing.Size(201, 21);
            this.comboUploadType.TabIndex = 1;
            // 
            // labelUploadType
            // 
            this.labelUploadType.AutoSize = true;
            this.labelUploadType.Location = new System.Drawing.Point(13, 26);
            this.labelUploadType.Name = "labelUploadType";
            this.labelUploadType.Size = new System.Drawing.Size(34, 13);
            this.labelUploadType.TabIndex = 0;
            this.labelUploadType.Text = "Type:";
            // 
            // textUploadDirectory
            // 
            this.textUploadDirectory.Location = new System.Drawing.Point(130, 132);
            this.textUploadDirectory.Name = "textUploadDirectory";
            this.textUploadDirectory.Size = new System.Drawing.Size(436, 20);
            this.textUploadDirectory.TabIndex = 9;
            // 
            // labelUploadDirectory
            // 
            this.labelUploadDirectory.AutoSize = true;
            this.labelUploadDirectory.Location = new System.Drawing.Point(13, 137);
            this.labelUploadDirectory.Name = "labelUploadDirectory";
            this.labelUploadDirectory.Size = new System.Drawing.Size(90, 13);
            this.labelUploadDirectory.TabIndex = 8;
            this.labelUploadDirectory.Text = "Remote directory:";
            // 
            // textUploadPassword
            // 
            this.textUploadPassword.Location = new System.Drawing.Point(130, 105);
            this.textUploadPassword.Name = "textUploadPassword";
            this.textUploadPassword.PasswordChar = '*';
            this.textUploadPassword.Size = new System.Drawing.Size(201, 20);
            this.textUploadPassword.TabIndex = 7;
            // 
            // labelUploadPassword
            // 
            this.labelUploadPassword.AutoSize = true;
            this.labelUploadPassword.Location = new System.Drawing.Point(13, 109);
            this.labelUploadPassword.Name = "labelUploadPassword";
            this.labelUploadPassword.Size = new System.Drawing.Size(56, 13);
            this.labelUploadPassword.TabIndex = 6;
            this.labelUploadPassword.Text = "Password:";
            // 
            // textUploadUser
            // 
            this.textUploadUser.Location = new System.Drawing.Point(130, 78);
            this.textUploadUser.Name = "textUploadUser";
            this.textUploadUser.Size = new System.Drawing.Size(201, 20);
            this.textUploadUser.TabIndex = 5;
            // 
            // labelUploadUser
            // 
            this.labelUploadUser.AutoSize = true;
            this.labelUploadUser.Location = new System.Drawing.Point(13, 83);
            this.labelUploadUser.Name = "labelUploadUser";
            this.labelUploadUser.Size = new System.Drawing.Size(32, 13);
            this.labelUploadUser.TabIndex = 4;
            this.labelUploadUser.Text = "User:";
            // 
            // textUploadHost
            // 
            this.textUploadHost.Location = new System.Drawing.Point(130, 53);
            this.textUploadHost.Name = "textUploadHost";
            this.textUploadHost.Size = new System.Drawing.Size(201, 20);
            this.textUploadHost.TabIndex = 3;
            // 
            // labelUploadHost
            // 
            this.labelUploadHost.AutoSize = true;
            this.labelUploadHost.Location = new System.Drawing.Point(13, 58);
            this.labelUploadHost.Name = "labelUploadHost";
            this.labelUploadHost.Size = new System.Drawing.Size(32, 13);
            this.labelUploadHost.TabIndex = 2;
            this.labelUploadHost.Text = "Host:";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.textUploadFileMasks);
            this.tabPage5.Controls.Add(this.labelUploadFileMasks);
            this.tabPage5.Controls.Add(this.textUploadFolderList);
            this.tabPage5.Controls.Add(this.labelUploadFolderList);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(647, 273);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "File options";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // textUploadFileMasks
            // 
            this.textUploadFileMasks.Location = new System.Drawing.Point(151, 44);
            this.textUploadFileMasks.Name = "textUploadFileMasks";
            this.textUploadFileMasks.Size = new System.Drawing.Size(435, 20);
            this.textUploadFileMasks.TabIndex = 21;
            this.textUploadFileMasks.Visible = false;
            // 
            // labelUploadFileMasks
            // 
            this.labelUploadFileMasks.AutoSize = true;
            this.labelUploadFileMasks.Location = new System.Drawing.Point(23, 47);
            this.labelUploadFileMasks.Name = "labelUploadFileMasks";
            this.labelUploadFileMasks.Size = new System.Drawing.Size(59, 13);
            this.labelUploadFileMasks.TabIndex = 20;
            this.labelUploadFileMasks.Text = "File masks:";
            this.labelUploadFileMasks.Visible = false;
            // 
            // textUploadFolderList
            // 
            this.textUploadFolderList.Location = new System.Drawing.Point(151, 17);
            this.textUploadFolderList.Name = "textUploadFolderList";
            this.textUploadFolderList.Size = new System.Drawing.Size(435, 20);
            this.textUploadFolderList.TabIndex = 19;
            // 
            // labelUploadFolderList
            // 
            this.labelUploadFolderList.AutoSize = true;
            this.labelUploadFolderList.Location = new System.Drawing.Point(23, 20);
            this.labelUploadFolderList.Name = "labelUploadFolderList";
            this.labelUploadFolderList.Size = new System.Drawing.Size(54, 13);
            this.labelUploadFolderList.TabIndex = 18;
            this.labelUploadFolderList.Text = "Folder list:";
            // 
            // panelTransfer
            // 
            this.panelTransfer.Controls.Add(this.textTimeout);
            this.panelTransfer.Controls.Add(this.labelTimeout);
            this.panelTransfer.Controls.Add(this.labelDirection);
            this.panelTransfer.Controls.Add(this.comboDirection);
            this.panelTransfer.Controls.Add(this.groupHost2);
            this.panelTransfer.Controls.Add(this.groupHost1);
            this.panelTransfer.Location = new System.Drawing.Point(326, 0);
            this.panelTransfer.Name = "panelTransfer";
            this.panelTransfer.Size = new System.Drawing.Size(655, 299);
            this.panelTransfer.TabIndex = 10;
            this.panelTransfer.Visible = false;
            // 
            // textTimeout
            // 
            this.textTimeout.Location = new System.Drawing.Point(233, 50);
            this.textTimeout.Name = "textTimeout";
            this.textTimeout.Size = new System.Drawing.Size(100, 20);
            this.textTimeout.TabIndex = 3;
            // 
            // labelTimeout
            // 
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Location = new System.Drawing.Point(100, 53);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(70, 13);
            this.labelTimeout.TabIndex = 2;
            this.labelTimeout.Text = "Timeout (ms):";
            // 
            // labelDirection
            // 
            this.labelDirection.AutoSize = true;
            this.labelDirection.Location = new System.Drawing.Point(100, 13);
            this.labelDirection.Name = "labelDirection";
            this.labelDirection.Size = new System.Drawing.Size(94, 13);
            this.labelDirection.TabIndex = 0;
            this.labelDirection.Text = "Transfer Direction:";
            // 
            // comboDirection
            // 
            this.comboDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDirection.FormattingEnabled = true;
            this.comboDirection.Items.AddRange(new object[] {
            "Host 1 --> Host 2",
            "Host 2 --> Host 1"});
            this.comboDirection.Location = new System.Drawing.Point(233, 13);
            this.comboDirection.Name = "comboDirection";
            this.comboDirection.Size = new System.Drawing.Size(281, 21);
            this.comboDirection.TabIndex = 1;
            // 
            // groupHost2
            // 
            this.groupHost2.BackColor = System.Drawing.SystemColors.Control;
            this.groupHost2.Controls.Add(this.combo2Type);
            this.groupHost2.Controls.Add(this.label2Type);
            this.groupHost2.Controls.Add(this.text2Directory);
            this.groupHost2.Controls.Add(this.label2Directory);
            this.groupHost2.Controls.Add(this.text2Password);
            this.groupHost2.Controls.Add(this.label2Password);
            this.groupHost2.Controls.Add(this.text2User);
            this.groupHost2.Controls.Add(this.label2User);
            this.groupHost2.Controls.Add(this.text2Host);
            this.groupHost2.Controls.Add(this.label2Host);
            this.groupHost2.Location = new System.Drawing.Point(330, 85);
            this.groupHost2.Name = "groupHost2";
            this.groupHost2.Size = new System.Drawing.Size(305, 195);
            this.groupHost2.TabIndex = 5;
            this.groupHost2.TabStop = false;
            this.groupHost2.Text = "Host 2:";
            // 
            // combo2Type
            // 
            this.combo2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo2Type.FormattingEnabled = true;
            this.combo2Type.Items.AddRange(new object[] {
            "File transfer",
            "Network transfer (UNC)",
            "FTP transfer"});
            this.combo2Type.Location = new System.Drawing.Point(90, 33);
            this.combo2Type.Name = "combo2Type";
            this.combo2Type.Size = new System.Drawing.Size(201, 21);
            this.combo2Type.TabIndex = 1;
            // 
            // label2Type
            // 
            this.label2Type.AutoSize = true;
            this.label2Type.Location = new System.Drawing.Point(14, 34);
            this.label2Type.Name = "label2Type";
            this.label2Type.Size = new System.Drawing.Size(34, 13);
            this.label2Type.TabIndex = 0;
            this.label2Type.Text = "Type:";
            // 
            // text2Directory
            // 
            this.text2Directory.Location = new System.Drawing.Point(90, 142);
            this.text2Directory.Name = "text2Directory";
            this.text2Directory.Size = new System.Drawing.Size(201, 20);
            this.text2Directory.TabIndex = 9;
            // 
            // label2Directory
            // 
            this.label2Directory.AutoSize = true;
            this.label2Directory.Location = new System.Drawing.Point(14, 145);
            this.label2Directory.Name = "label2Directory";
            this.label2Directory.Size = new System.Drawing.Size(52, 13);
            this.label2Directory.TabIndex = 8;
            this.label2Directory.Text = "Directory:";
            // 
            // text2Password
            // 
            this.text2Password.Location = new System.Drawing.Point(90, 115);
            this.text2Password.Name = "text2Password";
            this.text2Password.PasswordChar = '*';
            this.text2Password.Size = new System.Drawing.Size(201, 20);
            this.text2Password.TabIndex = 7;
            // 
            // label2Password
            // 
            this.label2Password.AutoSize = true;
            this.label2Password.Location = new System.Drawing.Point(14, 117);
            this.label2Password.Name = "label2Password";
            this.label2Password.Size = new System.Drawing.Size(56, 13);
            this.label2Password.TabIndex = 6;
            this.label2Password.Text = "Password:";
            // 
            // text2User
            // 
            this.text2User.Location = new System.Drawing.Point(90, 88);
            this.text2User.Name = "text2User";
            this.text2User.Size = new System.Drawing.Size(201, 20);
            this.text2User.TabIndex = 5;
            // 
            // label2User
            // 
            this.label2User.AutoSize = true;
            this.label2User.Location = new System.Drawing.Point(14, 91);
            this.label2User.Name = "label2User";
            this.label2User.Size = new System.Drawing.Size(32, 13);
            this.label2User.TabIndex = 4;
            this.label2User.Text = "User:";
            // 
            // text2Host
            // 
            this.text2Host.Location = new System.Drawing.Point(90, 63);
            this.text2Host.Name = "text2Host";
            this.text2Host.Size = new System.Drawing.Size(201, 20);
            this.text2Host.TabIndex = 3;
            // 
            // label2Host
            // 
            this.label2Host.AutoSize = true;
            this.label2Host.Location = new System.Drawing.Point(14, 66);
            this.label2Host.Name = "label2Host";
            this.label2Host.Size = new System.Drawing.Size(32, 13);
            this.label2Host.TabIndex = 2;
            this.label2Host.Text = "Host:";
            // 
            // groupHost1
            // 
            this.groupHost1.BackColor = System.Drawing.SystemColors.Control;
            this.groupHost1.Controls.Add(this.combo1Type);
            this.groupHost1.Controls.Add(this.label1Type);
            this.groupHost1.Controls.Add(this.text1Directory);
            this.groupHost1.Controls.Add(this.label1Directory);
            this.groupHost1.Controls.Add(this.text1Password);
            this.groupHost1.Controls.Add(this.label1Password);
            this.groupHost1.Controls.Add(this.text1User);
            this.groupHost1.Controls.Add(this.label1User);
            this.groupHost1.Controls.Add(this.text1Host);
            this.groupHost1.Controls.Add(this.label1Host);
            this.groupHost1.Location = new System.Drawing.Point(19, 85);
            this.groupHost1.Name = "groupHost1";
            this.groupHost1.Size = new System.Drawing.Size(305, 195);
            this.groupHost1.TabIndex = 4;
            this.groupHost1.TabStop = false;
            this.groupHost1.Text = "Host 1:";
            // 
            // combo1Type
            // 
            this.combo1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo1Type.FormattingEnabled = true;
            this.combo1Type.Items.AddRange(new object[] {
            "File transfer",
            "Network transfer (UNC)",
            "FTP transfer"});
            this.combo1Type.Location = new System.Drawing.Point(89, 33);
            this.combo1Type.Name = "combo1Type";
            this.combo1Type.Size = new System.Drawing.Size(201, 21);
            this.combo1Type.TabIndex = 1;
            // 
            // label1Type
            // 
            this.label1Type.AutoSize = true;
            this.label1Type.Location = new System.Drawing.Point(13, 34);
            this.label1Type.Name = "label1Type";
            this.label1Type.Size = new System.Drawing.Size(34, 13);
            this.label1Type.TabIndex = 0;
            this.label1Type.Text = "Type:";
            // 
            // text1Directory
            // 
            this.text1Directory.Location = new System.Drawing.Point(89, 142);
            this.text1Directory.Name = "text1Directory";
            this.text1Directory.Size = new System.Drawing.Size(201, 20);
            this.text1Directory.TabIndex = 9;
            // 
            // label1Directory
            // 
            this.label1Directory.AutoSize = true;
            this.label1Directory.Location = new System.Drawing.Point(13, 145);
            this.label1Directory.Name = "label1Directory";
            this.label1Directory.Size = new System.Drawing.Size(52, 13);
            this.label1Directory.TabIndex = 8;
            this.label1Directory.Text = "Directory:";
            // 
            // text1Password
            // 
            this.text1Password.Location = new System.Drawing.Point(89, 115);
            this.text1Password.Name = "text1Password";
            this.text1Password.PasswordChar = '*';
            this.text1Password.Size = new System.Drawing.Size(201, 20);
            this.text1Password.TabIndex = 7;
            // 
            // label1Password
            // 
            this.label1Password.AutoSize = true;
            this.label1Password.Location = new System.Drawing.Point(13, 117);
            this.label1Password.Name = "label1Password";
            this.label1Password.Size = new System.Drawing.Size(56, 13);
            this.label1Password.TabIndex = 6;
            this.label1Password.Text = "Password:";
            // 
            // text1User
            // 
            this.text1User.Location = new System.Drawing.Point(89, 88);
            this.text1User.Name = "text1User";
            this.text1User.Size = new System.Drawing.Size(201, 20);
            this.text1User.TabIndex = 5;
            // 
            // label1User
            // 
            this.label1User.AutoSize = true;
            this.label1User.Location = new System.Drawing.Point(13, 91);
            this.label1User.Name = "label1User";
            this.label1User.Size = new System.Drawing.Size(32, 13);
            this.label1User.TabIndex = 4;
            this.label1User.Text = "User:";
            // 
            // text1Host
            // 
            this.text1Host.Location = new System.Drawing.Point(89, 63);
            this.text1Host.Name = "text1Host";
            this.text1Host.Size = new System.Drawing.Size(201, 20);
            this.text1Host.TabIndex = 3;
            // 
            // label1Host
            // 
            this.label1Host.AutoSize = true;
            this.label1Host.Location = new System.Drawing.Point(13, 66);
            this.label1Host.Name = "label1Host";
            this.label1Host.Size = new System.Drawing.Size(32, 13);
            this.label1Host.TabIndex = 2;
            this.label1Host.Text = "Host:";
            // 
            // panelConverter
            // 
            this.panelConverter.Controls.Add(this.label53);
            this.panelConverter.Location = new System.Drawing.Point(326, 0);
            this.panelConverter.Name = "panelConverter";
            this.panelConverter.Size = new System.Drawing.Size(655, 299);
            this.panelConverter.TabIndex = 11;
            this.panelConverter.Visible = false;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(509, 139);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(182, 20);
            this.label53.TabIndex = 0;
            this.label53.Text = "Not Yet implemented!";
            // 
            // panelDistribution
            // 
            this.panelDistribution.Controls.Add(this.label54);
            this.panelDistribution.Location = new System.Drawing.Point(329, 0);
            this.panelDistribution.Name = "panelDistribution";
            this.panelDistribution.Size = new System.Drawing.Size(655, 299);
            this.panelDistribution.TabIndex = 12;
            this.panelDistribution.Visible = false;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(509, 139);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(182, 20);
            this.label54.TabIndex = 0;
            this.label54.Text = "Not Yet implemented!";
            // 
            // panelImport
            // 
            this.panelImport.Controls.Add(this.label55);
            this.panelImport.Location = new System.Drawing.Point(326, 0);
            this.panelImport.Name = "panelImport";
            this.panelImport.Size = new System.Drawing.Size(655, 299);
            this.panelImport.TabIndex = 13;
            this.panelImport.Visible = false;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(509, 139);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(182, 20);
            this.label55.TabIndex = 0;
            this.label55.Text = "Not Yet implemented!";
            // 
            // panelExport
            // 
            this.panelExport.Controls.Add(this.label56);
            this.panelExport.Location = new System.Drawing.Point(326, 0);
            this.panelExport.Name = "panelExport";
            this.panelExport.Size = new System.Drawing.Size(655, 299);
            this.panelExport.TabIndex = 14;
            this.panelExport.Visible = false;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(509, 139);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(182, 20);
            this.label56.TabIndex = 0;
            this.label56.Text = "Not Yet implemented!";
            // 
            // panelMaintenance
            // 
            this.panelMaintenance.Controls.Add(this.buttonParam9);
            this.panelMaintenance.Controls.Add(this.textParam9);
            this.panelMaintenance.Controls.Add(this.labelParam9);
            this.panelMaintenance.Controls.Add(this.buttonParam8);
            this.panelMaintenance.Controls.Add(this.textParam8);
            this.panelMaintenance.Controls.Add(this.labelParam8);
            this.panelMaintenance.Controls.Add(this.buttonParam7);
            this.panelMaintenance.Controls.Add(this.textParam7);
            this.panelMaintenance.Controls.Add(this.labelParam7);
            this.panelMaintenance.Controls.Add(this.buttonParam6);
            this.panelMaintenance.Controls.Add(this.textParam6);
            this.panelMaintenance.Controls.Add(this.labelParam6);
            this.panelMaintenance.Controls.Add(this.buttonParam5);
            this.panelMaintenance.Controls.Add(this.textParam5);
            this.panelMaintenance.Controls.Add(this.labelParam5);
            this.panelMaintenance.Controls.Add(this.buttonParam4);
            this.panelMaintenance.Controls.Add(this.textParam4);
            this.panelMaintenance.Controls.Add(this.labelParam4);
            this.panelMaintenance.Controls.Add(this.buttonParam3);
            this.panelMaintenance.Controls.Add(this.textParam3);
            this.panelMaintenance.Controls.Add(this.labelParam3);
            this.panelMaintenance.Controls.Add(this.buttonParam2);
            this.panelMaintenance.Controls.Add(this.textParam2);
            this.panelMaintenance.Controls.Add(this.labelParam2);
            this.panelMaintenance.Controls.Add(this.buttonParam1);
            this.panelMaintenance.Controls.Add(this.textParam1);
            this.panelMaintenance.Controls.Add(this.labelParam1);
            this.panelMaintenance.Controls.Add(this.buttonParam0);
            this.panelMaintenance.Controls.Add(this.textParam0);
            this.panelMaintenance.Controls.Add(this.labelParam0);
            this.panelMaintenance.Controls.Add(this.comboMaintType);
            this.panelMaintenance.Controls.Add(this.labelMaintType);
            this.panelMaintenance.Location = new System.Drawing.Point(326, 0);
            this.panelMaintenance.Name = "panelMaintenance";
            this.panelMaintenance.Size = new System.Drawing.Size(655, 299);
            this.panelMaintenance.TabIndex = 15;
            this.panelMaintenance.Visible = false;
            // 
            // buttonParam9
            // 
            this.buttonParam9.Location = new System.Drawing.Point(553, 267);
            this.buttonParam9.Name = "buttonParam9";
            this.buttonParam9.Size = new System.Drawing.Size(29, 23);
            this.buttonParam9.TabIndex = 46;
            this.buttonParam9.Text = "...";
            this.buttonParam9.UseVisualStyleBackColor = true;
            this.buttonParam9.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam9
            // 
            this.textParam9.Location = new System.Drawing.Point(140, 270);
            this.textParam9.Name = "textParam9";
            this.textParam9.Size = new System.Drawing.Size(407, 20);
            this.textParam9.TabIndex = 45;
            // 
            // labelParam9
            // 
            this.labelParam9.AutoSize = true;
            this.labelParam9.Location = new System.Drawing.Point(35, 273);
            this.labelParam9.Name = "labelParam9";
            this.labelParam9.Size = new System.Drawing.Size(67, 13);
            this.labelParam9.TabIndex = 44;
            this.labelParam9.Text = "Parameter 9:";
            // 
            // buttonParam8
            // 
            this.buttonParam8.Location = new System.Drawing.Point(553, 241);
            this.buttonParam8.Name = "buttonParam8";
            this.buttonParam8.Size = new System.Drawing.Size(29, 23);
            this.buttonParam8.TabIndex = 43;
            this.buttonParam8.Text = "...";
            this.buttonParam8.UseVisualStyleBackColor = true;
            this.buttonParam8.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam8
            // 
            this.textParam8.Location = new System.Drawing.Point(140, 244);
            this.textParam8.Name = "textParam8";
            this.textParam8.Size = new System.Drawing.Size(407, 20);
            this.textParam8.TabIndex = 42;
            // 
            // labelParam8
            // 
            this.labelParam8.AutoSize = true;
            this.labelParam8.Location = new System.Drawing.Point(35, 247);
            this.labelParam8.Name = "labelParam8";
            this.labelParam8.Size = new System.Drawing.Size(67, 13);
            this.labelParam8.TabIndex = 41;
            this.labelParam8.Text = "Parameter 8:";
            // 
            // buttonParam7
            // 
            this.buttonParam7.Location = new System.Drawing.Point(553, 216);
            this.buttonParam7.Name = "buttonParam7";
            this.buttonParam7.Size = new System.Drawing.Size(29, 23);
            this.buttonParam7.TabIndex = 40;
            this.buttonParam7.Text = "...";
            this.buttonParam7.UseVisualStyleBackColor = true;
            this.buttonParam7.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam7
            // 
            this.textParam7.Location = new System.Drawing.Point(140, 218);
            this.textParam7.Name = "textParam7";
            this.textParam7.Size = new System.Drawing.Size(407, 20);
            this.textParam7.TabIndex = 39;
            // 
            // labelParam7
            // 
            this.labelParam7.AutoSize = true;
            this.labelParam7.Location = new System.Drawing.Point(35, 221);
            this.labelParam7.Name = "labelParam7";
            this.labelParam7.Size = new System.Drawing.Size(67, 13);
            this.labelParam7.TabIndex = 38;
            this.labelParam7.Text = "Parameter 7:";
            // 
            // buttonParam6
            // 
            this.buttonParam6.Location = new System.Drawing.Point(553, 190);
            this.buttonParam6.Name = "buttonParam6";
            this.buttonParam6.Size = new System.Drawing.Size(29, 23);
            this.buttonParam6.TabIndex = 37;
            this.buttonParam6.Text = "...";
            this.buttonParam6.UseVisualStyleBackColor = true;
            this.buttonParam6.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam6
            // 
            this.textParam6.Location = new System.Drawing.Point(140, 192);
            this.textParam6.Name = "textParam6";
            this.textParam6.Size = new System.Drawing.Size(407, 20);
            this.textParam6.TabIndex = 36;
            // 
            // labelParam6
            // 
            this.labelParam6.AutoSize = true;
            this.labelParam6.Location = new System.Drawing.Point(35, 195);
            this.labelParam6.Name = "labelParam6";
            this.labelParam6.Size = new System.Drawing.Size(67, 13);
            this.labelParam6.TabIndex = 35;
            this.labelParam6.Text = "Parameter 6:";
            // 
            // buttonParam5
            // 
            this.buttonParam5.Location = new System.Drawing.Point(553, 166);
            this.buttonParam5.Name = "buttonParam5";
            this.buttonParam5.Size = new System.Drawing.Size(29, 23);
            this.buttonParam5.TabIndex = 34;
            this.buttonParam5.Text = "...";
            this.buttonParam5.UseVisualStyleBackColor = true;
            this.buttonParam5.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam5
            // 
            this.textParam5.Location = new System.Drawing.Point(140, 168);
            this.textParam5.Name = "textParam5";
            this.textParam5.Size = new System.Drawing.Size(407, 20);
            this.textParam5.TabIndex = 33;
            // 
            // labelParam5
            // 
            this.labelParam5.AutoSize = true;
            this.labelParam5.Location = new System.Drawing.Point(35, 171);
            this.labelParam5.Name = "labelParam5";
            this.labelParam5.Size = new System.Drawing.Size(67, 13);
            this.labelParam5.TabIndex = 32;
            this.labelParam5.Text = "Parameter 5:";
            // 
            // buttonParam4
            // 
            this.buttonParam4.Location = new System.Drawing.Point(553, 139);
            this.buttonParam4.Name = "buttonParam4";
            this.buttonParam4.Size = new System.Drawing.Size(29, 23);
            this.buttonParam4.TabIndex = 31;
            this.buttonParam4.Text = "...";
            this.buttonParam4.UseVisualStyleBackColor = true;
            this.buttonParam4.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam4
            // 
            this.textParam4.Location = new System.Drawing.Point(140, 143);
            this.textParam4.Name = "textParam4";
            this.textParam4.Size = new System.Drawing.Size(407, 20);
            this.textParam4.TabIndex = 30;
            // 
            // labelParam4
            // 
            this.labelParam4.AutoSize = true;
            this.labelParam4.Location = new System.Drawing.Point(35, 146);
            this.labelParam4.Name = "labelParam4";
            this.labelParam4.Size = new System.Drawing.Size(67, 13);
            this.labelParam4.TabIndex = 29;
            this.labelParam4.Text = "Parameter 4:";
            // 
            // buttonParam3
            // 
            this.buttonParam3.Location = new System.Drawing.Point(553, 114);
            this.buttonParam3.Name = "buttonParam3";
            this.buttonParam3.Size = new System.Drawing.Size(29, 23);
            this.buttonParam3.TabIndex = 28;
            this.buttonParam3.Text = "...";
            this.buttonParam3.UseVisualStyleBackColor = true;
            this.buttonParam3.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam3
            // 
            this.textParam3.Location = new System.Drawing.Point(140, 118);
            this.textParam3.Name = "textParam3";
            this.textParam3.Size = new System.Drawing.Size(407, 20);
            this.textParam3.TabIndex = 27;
            // 
            // labelParam3
            // 
            this.labelParam3.AutoSize = true;
            this.labelParam3.Location = new System.Drawing.Point(35, 121);
            this.labelParam3.Name = "labelParam3";
            this.labelParam3.Size = new System.Drawing.Size(67, 13);
            this.labelParam3.TabIndex = 26;
            this.labelParam3.Text = "Parameter 3:";
            // 
            // buttonParam2
            // 
            this.buttonParam2.Location = new System.Drawing.Point(553, 89);
            this.buttonParam2.Name = "buttonParam2";
            this.buttonParam2.Size = new System.Drawing.Size(29, 23);
            this.buttonParam2.TabIndex = 25;
            this.buttonParam2.Text = "...";
            this.buttonParam2.UseVisualStyleBackColor = true;
            this.buttonParam2.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam2
            // 
            this.textParam2.Location = new System.Drawing.Point(140, 92);
            this.textParam2.Name = "textParam2";
            this.textParam2.Size = new System.Drawing.Size(407, 20);
            this.textParam2.TabIndex = 24;
            // 
            // labelParam2
            // 
            this.labelParam2.AutoSize = true;
            this.labelParam2.Location = new System.Drawing.Point(35, 95);
            this.labelParam2.Name = "labelParam2";
            this.labelParam2.Size = new System.Drawing.Size(67, 13);
            this.labelParam2.TabIndex = 23;
            this.labelParam2.Text = "Parameter 2:";
            // 
            // buttonParam1
            // 
            this.buttonParam1.Location = new System.Drawing.Point(553, 63);
            this.buttonParam1.Name = "buttonParam1";
            this.buttonParam1.Size = new System.Drawing.Size(29, 23);
            this.buttonParam1.TabIndex = 22;
            this.buttonParam1.Text = "...";
            this.buttonParam1.UseVisualStyleBackColor = true;
            this.buttonParam1.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam1
            // 
            this.textParam1.Location = new System.Drawing.Point(140, 66);
            this.textParam1.Name = "textParam1";
            this.textParam1.Size = new System.Drawing.Size(407, 20);
            this.textParam1.TabIndex = 21;
            // 
            // labelParam1
            // 
            this.labelParam1.AutoSize = true;
            this.labelParam1.Location = new System.Drawing.Point(35, 69);
            this.labelParam1.Name = "labelParam1";
            this.labelParam1.Size = new System.Drawing.Size(67, 13);
            this.labelParam1.TabIndex = 20;
            this.labelParam1.Text = "Parameter 1:";
            // 
            // buttonParam0
            // 
            this.buttonParam0.Location = new System.Drawing.Point(553, 36);
            this.buttonParam0.Name = "buttonParam0";
            this.buttonParam0.Size = new System.Drawing.Size(29, 23);
            this.buttonParam0.TabIndex = 19;
            this.buttonParam0.Text = "...";
            this.buttonParam0.UseVisualStyleBackColor = true;
            this.buttonParam0.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // textParam0
            // 
            this.textParam0.Location = new System.Drawing.Point(140, 39);
            this.textParam0.Name = "textParam0";
            this.textParam0.Size = new System.Drawing.Size(407, 20);
            this.textParam0.TabIndex = 7;
            // 
            // labelParam0
            // 
            this.labelParam0.AutoSize = true;
            this.labelParam0.Location = new System.Drawing.Point(35, 42);
            this.labelParam0.Name = "labelParam0";
            this.labelParam0.Size = new System.Drawing.Size(67, 13);
            this.labelParam0.TabIndex = 6;
            this.labelParam0.Text = "Parameter 0:";
            // 
            // comboMaintType
            // 
            this.comboMaintType.DisplayMember = "Display";
            this.comboMaintType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboMaintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMaintType.FormattingEnabled = true;
            this.comboMaintType.ImageList = null;
            this.comboMaintType.Location = new System.Drawing.Point(140, 13);
            this.comboMaintType.Name = "comboMaintType";
            this.comboMaintType.SelectedDisplay = "";
            this.comboMaintType.Size = new System.Drawing.Size(407, 21);
            this.comboMaintType.TabIndex = 5;
            this.comboMaintType.TextSyncInProgress = false;
            this.comboMaintType.ValueMember = "Value";
            // 
            // labelMaintType
            // 
            this.labelMaintType.AutoSize = true;
            this.labelMaintType.Location = new System.Drawing.Point(32, 13);
            this.labelMaintType.Name = "labelMaintType";
            this.labelMaintType.Size = new System.Drawing.Size(99, 13);
            this.labelMaintType.TabIndex = 4;
            this.labelMaintType.Text = "Maintenance-Type:";
            // 
            // panelCityworksExport
            // 
            this.panelCityworksExport.CitiworksMediaPath = "";
            this.panelCityworksExport.CitiworksPassword = "";
            this.panelCityworksExport.CitiworksServerURL = "";
            this.panelCityworksExport.CityworksUser = "";
            this.panelCityworksExport.EntityType = "";
            this.panelCityworksExport.Location = new System.Drawing.Point(328, 0);
            this.panelCityworksExport.Name = "panelCityworksExport";
            this.panelCityworksExport.Size = new System.Drawing.Size(655, 299);
            this.panelCityworksExport.SrcMetaDatabase = "";
            this.panelCityworksExport.SrcMetaName = "";
            this.panelCityworksExport.SrcMetaPassword = "";
            this.panelCityworksExport.SrcMetaServerOrPath = "";
            this.panelCityworksExport.SrcMetaService = "";
            this.panelCityworksExport.SrcUserDatabase = "";
            this.panelCityworksExport.SrcUserName = "";
            this.panelCityworksExport.SrcUserPassword = "";
            this.panelCityworksExport.SrcUserServerOrPath = "";
            this.panelCityworksExport.SrcUserService = "";
            this.panelCityworksExport.TabIndex = 17;
            this.panelCityworksExport.WorkOrderTemplate = "";
            // 
            // ServiceHostJobEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 702);
            this.Controls.Add(this.splittMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "ServiceHostJobEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ServiceHostJobEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServiceHostNew_FormClosing);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splittMain.Panel1.ResumeLayout(false);
            this.splittMain.Panel2.ResumeLayout(false);
            this.splittMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittMain)).EndInit();
            this.splittMain.ResumeLayout(false);
            this.splittHeader.Panel1.ResumeLayout(false);
            this.splittHeader.Panel2.ResumeLayout(false);
            this.splittHeader.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittHeader)).EndInit();
            this.splittHeader.ResumeLayout(false);
            this.splittToolbox.Panel1.ResumeLayout(false);
            this.splittToolbox.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittToolbox)).EndInit();
            this.splittToolbox.ResumeLayout(false);
            this.panelAssignedCommands.ResumeLayout(false);
            this.groupFTPServer.ResumeLayout(false);
            this.groupFTPServer.PerformLayout();
            this.panelMerger.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupSrcMetaDB.ResumeLayout(false);
            this.groupSrcMetaDB.PerformLayout();
            this.groupSrcUserDB.ResumeLayout(false);
            this.groupSrcUserDB.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupDstMetaDBType.ResumeLayout(false);
            this.groupDstMetaDBType.PerformLayout();
            this.groupDstUserDBType.ResumeLayout(false);
            this.groupDstUserDBType.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupStatusMerge.ResumeLayout(false);
            this.groupStatusMerge.PerformLayout();
            this.panelUploadMediaFiles.ResumeLayout(false);
            this.tabUpload.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupUploadHost.ResumeLayout(false);
            this.groupUploadHost.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.panelTransfer.ResumeLayout(false);
            this.panelTransfer.PerformLayout();
            this.groupHost2.ResumeLayout(false);
            this.groupHost2.PerformLayout();
            this.groupHost1.ResumeLayout(false);
            this.groupHost1.PerformLayout();
            this.panelConverter.ResumeLayout(false);
            this.panelConverter.PerformLayout();
            this.panelDistribution.ResumeLayout(false);
            this.panelDistribution.PerformLayout();
            this.panelImport.ResumeLayout(false);
            this.panelImport.PerformLayout();
            this.panelExport.ResumeLayout(false);
            this.panelExport.PerformLayout();
            this.panelMaintenance.ResumeLayout(false);
            this.panelMaintenance.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
