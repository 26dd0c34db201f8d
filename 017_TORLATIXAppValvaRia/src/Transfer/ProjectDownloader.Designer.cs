namespace TORLATIX.App.ValvaRia.Transfer
{
    partial class ProjectDownloader
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectDownloader));
            this.labelWorkGroup = new System.Windows.Forms.Label();
            this.comboWorkGroup = new System.Windows.Forms.ComboBox();
            this.listProjects = new TORLATIX.Core.UI.AdvancedList();
            this.labelProjects = new System.Windows.Forms.Label();
            this.labelTransferFile = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClearTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClearGlobal = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonMore = new System.Windows.Forms.Button();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.labelProgress = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelWorkGroup
            // 
            this.labelWorkGroup.AutoSize = true;
            this.labelWorkGroup.Location = new System.Drawing.Point(35, 49);
            this.labelWorkGroup.Name = "labelWorkGroup";
            this.labelWorkGroup.Size = new System.Drawing.Size(68, 13);
            this.labelWorkGroup.TabIndex = 0;
            this.labelWorkGroup.Text = "Work Group:";
            // 
            // comboWorkGroup
            // 
            this.comboWorkGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWorkGroup.FormattingEnabled = true;
            this.comboWorkGroup.Location = new System.Drawing.Point(207, 49);
            this.comboWorkGroup.Name = "comboWorkGroup";
            this.comboWorkGroup.Size = new System.Drawing.Size(436, 21);
            this.comboWorkGroup.TabIndex = 1;
            this.comboWorkGroup.SelectedIndexChanged += new System.EventHandler(this.comboWorkGroup_SelectedIndexChanged);
            this.comboWorkGroup.Validated += new System.EventHandler(this.comboWorkGroup_Validated);
            // 
            // listProjects
            // 
            this.listProjects.Columns = 2;
            this.listProjects.ColumnWidths = null;
            this.listProjects.DisplayMember = "Display";
            this.listProjects.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listProjects.FormattingEnabled = true;
            this.listProjects.ImageList = null;
            this.listProjects.Location = new System.Drawing.Point(38, 176);
            this.listProjects.Name = "listProjects";
            this.listProjects.SelectedDisplay = null;
            this.listProjects.SelectedText = null;
            this.listProjects.Size = new System.Drawing.Size(605, 264);
            this.listProjects.TabIndex = 5;
            this.listProjects.ValueMember = "Value";
            // 
            // labelProjects
            // 
            this.labelProjects.AutoSize = true;
            this.labelProjects.Location = new System.Drawing.Point(35, 154);
            this.labelProjects.Name = "labelProjects";
            this.labelProjects.Size = new System.Drawing.Size(157, 13);
            this.labelProjects.TabIndex = 4;
            this.labelProjects.Text = "Available projects for download:";
            // 
            // labelTransferFile
            // 
            this.labelTransferFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTransferFile.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelTransferFile.Location = new System.Drawing.Point(38, 84);
            this.labelTransferFile.Name = "labelTransferFile";
            this.labelTransferFile.Size = new System.Drawing.Size(605, 56);
            this.labelTransferFile.TabIndex = 8;
            this.labelTransferFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSettings,
            this.menuItemClearTransfer,
            this.menuItemClearGlobal});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(680, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Name = "menuItemSettings";
            this.menuItemSettings.Size = new System.Drawing.Size(70, 20);
            this.menuItemSettings.Text = "Settings...";
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            // 
            // menuItemClearTransfer
            // 
            this.menuItemClearTransfer.Name = "menuItemClearTransfer";
            this.menuItemClearTransfer.Size = new System.Drawing.Size(117, 20);
            this.menuItemClearTransfer.Text = "Clear tranfer files...";
            this.menuItemClearTransfer.Click += new System.EventHandler(this.menuItemClearTransfer_Click);
            // 
            // menuItemClearGlobal
            // 
            this.menuItemClearGlobal.Name = "menuItemClearGlobal";
            this.menuItemClearGlobal.Size = new System.Drawing.Size(141, 20);
            this.menuItemClearGlobal.Text = "Clear global directory...";
            this.menuItemClearGlobal.Click += new System.EventHandler(this.menuItemClearGlobal_Click);
            // 
            // buttonMore
            // 
            this.buttonMore.Enabled = false;
            this.buttonMore.Image = global::TORLATIX.App.ValvaRia.Transfer.Properties.Resources.hourglass;
            this.buttonMore.Location = new System.Drawing.Point(38, 450);
            this.buttonMore.Name = "buttonMore";
            this.buttonMore.Size = new System.Drawing.Size(111, 60);
            this.buttonMore.TabIndex = 6;
            this.buttonMore.Text = "More Info";
            this.buttonMore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonMore.UseVisualStyleBackColor = true;
            this.buttonMore.Visible = false;
            this.buttonMore.Click += new System.EventHandler(this.buttonMore_Click);
            // 
            // buttonDownload
            // 
            this.buttonDownload.Enabled = false;
            this.buttonDownload.Image = global::TORLATIX.App.ValvaRia.Transfer.Properties.Resources.box_into;
            this.buttonDownload.Location = new System.Drawing.Point(218, 450);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(243, 60);
            this.buttonDownload.TabIndex = 7;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // progressBar
            // 
            this.progressBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
            this.progressBar.Location = new System.Drawing.Point(38, 417);
            this.progressBar.Maximum = 101;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(605, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 12;
            this.progressBar.Text = "[Formatted]";
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(38, 395);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(605, 20);
            this.labelProgress.TabIndex = 11;
            this.labelProgress.Visible = false;
            // 
            // ProjectDownloader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 526);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelTransferFile);
            this.Controls.Add(this.labelProjects);
            this.Controls.Add(this.listProjects);
            this.Controls.Add(this.buttonMore);
            this.Controls.Add(this.comboWorkGroup);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.labelWorkGroup);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "ProjectDownloader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Project downloader for work groups";
            this.Load += new System.EventHandler(this.ProjectDownloader_Load);
            this.Shown += new System.EventHandler(this.ProjectDownloader_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelWorkGroup;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.ComboBox comboWorkGroup;
        private System.Windows.Forms.Button buttonMore;
        private TORLATIX.Core.UI.AdvancedList listProjects;
        private System.Windows.Forms.Label labelProjects;
        private System.Windows.Forms.Label labelTransferFile;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuItemSettings;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ToolStripMenuItem menuItemClearTransfer;
        private System.Windows.Forms.ToolStripMenuItem menuItemClearGlobal;
    }
}
