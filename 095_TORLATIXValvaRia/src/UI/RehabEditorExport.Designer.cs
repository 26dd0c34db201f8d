namespace TORLATIX.ValvaRia.UI
{
    partial class RehabEditorExport
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupExport;
        public System.Windows.Forms.RadioButton radioVersion3;
        public System.Windows.Forms.CheckBox checkIgnoreTimeStamps;
        public System.Windows.Forms.CheckBox checkEncrypt;
        private System.Windows.Forms.Button buttonTargetFolder;
        public System.Windows.Forms.TextBox textTargetFolder;
        private System.Windows.Forms.Label labelToFolder;
        public System.Windows.Forms.RadioButton radioOther;
        public System.Windows.Forms.RadioButton radioWCMETA;
        public System.Windows.Forms.RadioButton radioVersion2;
        public System.Windows.Forms.RadioButton radioVersion1;
        private System.Windows.Forms.TabPage tabPage2;
        private TORLATIX.Data.UI.LoginProperties loginProperties;

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupExport = new System.Windows.Forms.GroupBox();
            this.radioVersion3 = new System.Windows.Forms.RadioButton();
            this.checkIgnoreTimeStamps = new System.Windows.Forms.CheckBox();
            this.checkEncrypt = new System.Windows.Forms.CheckBox();
            this.buttonTargetFolder = new System.Windows.Forms.Button();
            this.textTargetFolder = new System.Windows.Forms.TextBox();
            this.labelToFolder = new System.Windows.Forms.Label();
            this.radioOther = new System.Windows.Forms.RadioButton();
            this.radioWCMETA = new System.Windows.Forms.RadioButton();
            this.radioVersion2 = new System.Windows.Forms.RadioButton();
            this.radioVersion1 = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.loginProperties = new TORLATIX.Data.UI.LoginProperties();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupExport.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(870, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.tabControl);
            this.midPanel.Size = new System.Drawing.Size(870, 496);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 576);
            this.bottomPanel.Size = new System.Drawing.Size(870, 80);
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.ItemSize = new System.Drawing.Size(250, 25);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(870, 496);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupExport);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(862, 463);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Options";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupExport
            // 
            this.groupExport.Controls.Add(this.radioVersion3);
            this.groupExport.Controls.Add(this.checkIgnoreTimeStamps);
            this.groupExport.Controls.Add(this.checkEncrypt);
            this.groupExport.Controls.Add(this.buttonTargetFolder);
            this.groupExport.Controls.Add(this.textTargetFolder);
            this.groupExport.Controls.Add(this.labelToFolder);
            this.groupExport.Controls.Add(this.radioOther);
            this.groupExport.Controls.Add(this.radioWCMETA);
            this.groupExport.Controls.Add(this.radioVersion2);
            this.groupExport.Controls.Add(this.radioVersion1);
            this.groupExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupExport.Location = new System.Drawing.Point(16, 24);
            this.groupExport.Name = "groupExport";
            this.groupExport.Size = new System.Drawing.Size(832, 416);
            this.groupExport.TabIndex = 3;
            this.groupExport.TabStop = false;
            this.groupExport.Text = "Export-Format/Version";
            // 
            // radioVersion3
            // 
            this.radioVersion3.AutoSize = true;
            this.radioVersion3.Enabled = false;
            this.radioVersion3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioVersion3.Location = new System.Drawing.Point(24, 112);
            this.radioVersion3.Name = "radioVersion3";
            this.radioVersion3.Size = new System.Drawing.Size(31, 17);
            this.radioVersion3.TabIndex = 2;
            this.radioVersion3.Text = "?";
            this.radioVersion3.UseVisualStyleBackColor = true;
            this.radioVersion3.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkIgnoreTimeStamps
            // 
            this.checkIgnoreTimeStamps.AutoSize = true;
            this.checkIgnoreTimeStamps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkIgnoreTimeStamps.Location = new System.Drawing.Point(136, 328);
            this.checkIgnoreTimeStamps.Name = "checkIgnoreTimeStamps";
            this.checkIgnoreTimeStamps.Size = new System.Drawing.Size(123, 17);
            this.checkIgnoreTimeStamps.TabIndex = 9;
            this.checkIgnoreTimeStamps.Text = "Ignore Times stamps";
            this.checkIgnoreTimeStamps.UseVisualStyleBackColor = true;
            // 
            // checkEncrypt
            // 
            this.checkEncrypt.AutoSize = true;
            this.checkEncrypt.Enabled = false;
            this.checkEncrypt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkEncrypt.Location = new System.Drawing.Point(136, 232);
            this.checkEncrypt.Name = "checkEncrypt";
            this.checkEncrypt.Size = new System.Drawing.Size(101, 17);
            this.checkEncrypt.TabIndex = 7;
            this.checkEncrypt.Text = "Encrypt Catalog";
            this.checkEncrypt.UseVisualStyleBackColor = true;
            // 
            // buttonTargetFolder
            // 
            this.buttonTargetFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTargetFolder.Location = new System.Drawing.Point(760, 184);
            this.buttonTargetFolder.Name = "buttonTargetFolder";
            this.buttonTargetFolder.Size = new System.Drawing.Size(56, 48);
            this.buttonTargetFolder.TabIndex = 6;
            this.buttonTargetFolder.Text = "---";
            this.buttonTargetFolder.UseVisualStyleBackColor = true;
            this.buttonTargetFolder.Click += new System.EventHandler(this.buttonTargetFolder_Click);
            // 
            // textTargetFolder
            // 
            this.textTargetFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTargetFolder.Location = new System.Drawing.Point(136, 200);
            this.textTargetFolder.Name = "textTargetFolder";
            this.textTargetFolder.Size = new System.Drawing.Size(616, 20);
            this.textTargetFolder.TabIndex = 5;
            // 
            // labelToFolder
            // 
            this.labelToFolder.AutoSize = true;
            this.labelToFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelToFolder.Location = new System.Drawing.Point(24, 200);
            this.labelToFolder.Name = "labelToFolder";
            this.labelToFolder.Size = new System.Drawing.Size(55, 13);
            this.labelToFolder.TabIndex = 4;
            this.labelToFolder.Text = "To Folder:";
            // 
            // radioOther
            // 
            this.radioOther.AutoSize = true;
            this.radioOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioOther.Location = new System.Drawing.Point(24, 296);
            this.radioOther.Name = "radioOther";
            this.radioOther.Size = new System.Drawing.Size(140, 17);
            this.radioOther.TabIndex = 8;
            this.radioOther.Text = "Other (Server Database)";
            this.radioOther.UseVisualStyleBackColor = true;
            this.radioOther.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioWCMETA
            // 
            this.radioWCMETA.AutoSize = true;
            this.radioWCMETA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWCMETA.Location = new System.Drawing.Point(24, 152);
            this.radioWCMETA.Name = "radioWCMETA";
            this.radioWCMETA.Size = new System.Drawing.Size(213, 17);
            this.radioWCMETA.TabIndex = 3;
            this.radioWCMETA.Text = "WCMETA (only ValvaRia VX compatible)";
            this.radioWCMETA.UseVisualStyleBackColor = true;
            this.radioWCMETA.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioVersion2
            // 
            this.radioVersion2.AutoSize = true;
            this.radioVersion2.Enabled = false;
            this.radioVersion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioVersion2.Location = new System.Drawing.Point(24, 72);
            this.radioVersion2.Name = "radioVersion2";
            this.radioVersion2.Size = new System.Drawing.Size(31, 17);
            this.radioVersion2.TabIndex = 1;
            this.radioVersion2.Text = "?";
            this.radioVersion2.UseVisualStyleBackColor = true;
            this.radioVersion2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioVersion1
            // 
            this.radioVersion1.AutoSize = true;
            this.radioVersion1.Checked = true;
            this.radioVersion1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioVersion1.Location = new System.Drawing.Point(24, 32);
            this.radioVersion1.Name = "radioVersion1";
            this.radioVersion1.Size = new System.Drawing.Size(136, 17);
            this.radioVersion1.TabIndex = 0;
            this.radioVersion1.TabStop = true;
            this.radioVersion1.Text = "VX_Rehab, Version 1.0";
            this.radioVersion1.UseVisualStyleBackColor = true;
            this.radioVersion1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.loginProperties);
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(626, 179);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Target";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // loginProperties
            // 
            this.loginProperties.AdvancedList_SelectedIndexChanged = null;
            this.loginProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loginProperties.Location = new System.Drawing.Point(3, 3);
            this.loginProperties.Margin = new System.Windows.Forms.Padding(0);
            this.loginProperties.Name = "loginProperties";
            this.loginProperties.OnDatabaseTypeChanged = null;
            this.loginProperties.OnServerOrPathChanged = null;
            this.loginProperties.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.loginProperties.ProjectsPath = "C:\\";
            this.loginProperties.ServerOrPath = "";
            this.loginProperties.ServerTypeMask = 15;
            this.loginProperties.Size = new System.Drawing.Size(620, 173);
            this.loginProperties.TabIndex = 0;
            // 
            // RehabEditorExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(870, 656);
            this.MidPanelVisible = true;
            this.Name = "RehabEditorExport";
            this.Text = "RehabEditorExport";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupExport.ResumeLayout(false);
            this.groupExport.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
