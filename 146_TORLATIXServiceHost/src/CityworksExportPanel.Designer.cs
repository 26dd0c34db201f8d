namespace TORLATIX.ServiceHost
{
    partial class CityworksExportPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tbServerMediaPath = new System.Windows.Forms.TextBox();
            this.lblServerMediaPath = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.tbServerUrl = new System.Windows.Forms.TextBox();
            this.lblServerUrl = new System.Windows.Forms.Label();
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbWorkOrderTemplate = new System.Windows.Forms.TextBox();
            this.lblWorkOrderTemplate = new System.Windows.Forms.Label();
            this.tbEntityType = new System.Windows.Forms.TextBox();
            this.lblEntityType = new System.Windows.Forms.Label();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupSrcMetaDB.SuspendLayout();
            this.groupSrcUserDB.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tbEntityType);
            this.tabPage2.Controls.Add(this.lblEntityType);
            this.tabPage2.Controls.Add(this.tbWorkOrderTemplate);
            this.tabPage2.Controls.Add(this.lblWorkOrderTemplate);
            this.tabPage2.Controls.Add(this.tbServerMediaPath);
            this.tabPage2.Controls.Add(this.lblServerMediaPath);
            this.tabPage2.Controls.Add(this.tbPassword);
            this.tabPage2.Controls.Add(this.lblPassword);
            this.tabPage2.Controls.Add(this.tbUser);
            this.tabPage2.Controls.Add(this.lblUser);
            this.tabPage2.Controls.Add(this.tbServerUrl);
            this.tabPage2.Controls.Add(this.lblServerUrl);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(647, 273);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Cityworks Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tbServerMediaPath
            // 
            this.tbServerMediaPath.Location = new System.Drawing.Point(151, 87);
            this.tbServerMediaPath.Name = "tbServerMediaPath";
            this.tbServerMediaPath.Size = new System.Drawing.Size(170, 20);
            this.tbServerMediaPath.TabIndex = 14;
            // 
            // lblServerMediaPath
            // 
            this.lblServerMediaPath.AutoSize = true;
            this.lblServerMediaPath.Location = new System.Drawing.Point(3, 90);
            this.lblServerMediaPath.Name = "lblServerMediaPath";
            this.lblServerMediaPath.Size = new System.Drawing.Size(96, 13);
            this.lblServerMediaPath.TabIndex = 13;
            this.lblServerMediaPath.Text = "Server media path:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(151, 61);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(170, 20);
            this.tbPassword.TabIndex = 12;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(3, 64);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 11;
            this.lblPassword.Text = "Password:";
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(151, 35);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(170, 20);
            this.tbUser.TabIndex = 10;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(3, 38);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(32, 13);
            this.lblUser.TabIndex = 9;
            this.lblUser.Text = "User:";
            // 
            // tbServerUrl
            // 
            this.tbServerUrl.Location = new System.Drawing.Point(151, 9);
            this.tbServerUrl.Name = "tbServerUrl";
            this.tbServerUrl.Size = new System.Drawing.Size(170, 20);
            this.tbServerUrl.TabIndex = 8;
            // 
            // lblServerUrl
            // 
            this.lblServerUrl.AutoSize = true;
            this.lblServerUrl.Location = new System.Drawing.Point(3, 12);
            this.lblServerUrl.Name = "lblServerUrl";
            this.lblServerUrl.Size = new System.Drawing.Size(66, 13);
            this.lblServerUrl.TabIndex = 7;
            this.lblServerUrl.Text = "Server URL:";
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(655, 299);
            this.tabControl1.TabIndex = 14;
            // 
            // tbWorkOrderTemplate
            // 
            this.tbWorkOrderTemplate.Location = new System.Drawing.Point(151, 139);
            this.tbWorkOrderTemplate.Name = "tbWorkOrderTemplate";
            this.tbWorkOrderTemplate.Size = new System.Drawing.Size(170, 20);
            this.tbWorkOrderTemplate.TabIndex = 16;
            // 
            // lblWorkOrderTemplate
            // 
            this.lblWorkOrderTemplate.AutoSize = true;
            this.lblWorkOrderTemplate.Location = new System.Drawing.Point(3, 142);
            this.lblWorkOrderTemplate.Name = "lblWorkOrderTemplate";
            this.lblWorkOrderTemplate.Size = new System.Drawing.Size(103, 13);
            this.lblWorkOrderTemplate.TabIndex = 15;
            this.lblWorkOrderTemplate.Text = "Workorder template:";
            // 
            // tbEntityType
            // 
            this.tbEntityType.Location = new System.Drawing.Point(151, 113);
            this.tbEntityType.Name = "tbEntityType";
            this.tbEntityType.Size = new System.Drawing.Size(170, 20);
            this.tbEntityType.TabIndex = 18;
            // 
            // lblEntityType
            // 
            this.lblEntityType.AutoSize = true;
            this.lblEntityType.Location = new System.Drawing.Point(3, 116);
            this.lblEntityType.Name = "lblEntityType";
            this.lblEntityType.Size = new System.Drawing.Size(59, 13);
            this.lblEntityType.TabIndex = 17;
            this.lblEntityType.Text = "Entity type:";
            // 
            // CityworksExportPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "CityworksExportPanel";
            this.Size = new System.Drawing.Size(655, 299);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupSrcMetaDB.ResumeLayout(false);
            this.groupSrcMetaDB.PerformLayout();
            this.groupSrcUserDB.ResumeLayout(false);
            this.groupSrcUserDB.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox tbServerMediaPath;
        private System.Windows.Forms.Label lblServerMediaPath;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox tbServerUrl;
        private System.Windows.Forms.Label lblServerUrl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupSrcMetaDB;
        private TORLATIX.Core.UI.AdvancedCombo comboSrcMetaAuthentication;
        private TORLATIX.Core.UI.AdvancedCombo comboSrcMetaDBType;
        private System.Windows.Forms.Button buttonSrcMetaServer;
        private System.Windows.Forms.Label labelSrcMetaAuth;
        private System.Windows.Forms.TextBox textSrcMetaPassword;
        private System.Windows.Forms.Label labelSrcMetaPassword;
        private System.Windows.Forms.TextBox textSrcMetaName;
        private System.Windows.Forms.Label labelSecMetaName;
        private System.Windows.Forms.TextBox textSrcMetaDatabase;
        private System.Windows.Forms.Label labelSrcMetaDatabase;
        private System.Windows.Forms.TextBox textSrcMetaService;
        private System.Windows.Forms.Label labelSrcMetaService;
        private System.Windows.Forms.TextBox textSrcMetaServerOrPath;
        private System.Windows.Forms.Label labelSrcMetaServer;
        private System.Windows.Forms.Label labelSrcMetaDBType;
        private System.Windows.Forms.GroupBox groupSrcUserDB;
        private TORLATIX.Core.UI.AdvancedCombo comboSrcUserAuthentication;
        private TORLATIX.Core.UI.AdvancedCombo comboSrcUserDBType;
        private System.Windows.Forms.Button buttonSrcUserServer;
        private System.Windows.Forms.Label labelSrcUserAuth;
        private System.Windows.Forms.TextBox textSrcUserPassword;
        private System.Windows.Forms.Label labelSrcUserPassword;
        private System.Windows.Forms.TextBox textSrcUserName;
        private System.Windows.Forms.Label labelSrcUserName;
        private System.Windows.Forms.TextBox textSrcUserDatabase;
        private System.Windows.Forms.Label labelSrcUserDatabase;
        private System.Windows.Forms.TextBox textSrcUserService;
        private System.Windows.Forms.Label labelSrcUserService;
        private System.Windows.Forms.TextBox textSrcUserServerOrPath;
        private System.Windows.Forms.Label labelSrcUserServer;
        private System.Windows.Forms.Label labelSrcUserDBType;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TextBox tbEntityType;
        private System.Windows.Forms.Label lblEntityType;
        private System.Windows.Forms.TextBox tbWorkOrderTemplate;
        private System.Windows.Forms.Label lblWorkOrderTemplate;
    }
}
