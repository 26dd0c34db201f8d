namespace TORLATIX.ServiceHost
{
    partial class ServiceHostMiniUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Designer
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemMainFile;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private TORLATIX.Core.UI.AdvancedGrid gridJob;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMain;
        public System.Windows.Forms.BindingSource bindingJobs;
        private System.Windows.Forms.ImageList imageJobStatus;
        private System.Windows.Forms.ToolStripButton toolButtonDeleteJob;
        private System.Windows.Forms.CheckBox checkShowJobsFailed;
        private System.Windows.Forms.CheckBox checkShowJobsDone;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButtonPauseJob;
        private System.Windows.Forms.ToolStripButton toolButtonResumeJob;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolButtonRunServiceHost;
        private System.Windows.Forms.ToolStripButton toolButtonStopServiceHost;
        private System.Windows.Forms.ToolStripMenuItem menuItemMainHelp;
        private System.Windows.Forms.GroupBox groupJobFilter;
        private System.Windows.Forms.GroupBox groupServiceHost;
        private System.Windows.Forms.TextBox textMaintenance;
        private System.Windows.Forms.Label labelMaintenance;
        private System.Windows.Forms.Label labelLocalIP;
        private System.Windows.Forms.TextBox textRemoteSubscriber;
        private System.Windows.Forms.Label labelRemoteSubscriber;
        private System.Windows.Forms.TextBox textRemotePublisher;
        private System.Windows.Forms.Label labelRemotePublisher;
        private System.Windows.Forms.CheckBox checkShowAllTypes;
        private System.Windows.Forms.CheckBox checkShowAllSender;
        private System.Windows.Forms.Button buttonSaveConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.CheckBox checkSigStatusChange;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusRunning;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusDone;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusFailed;
        private System.Windows.Forms.ImageList imageHostStatus;

        /// <summary>
        ///  Clean up any resources being used.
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceHostMiniUI));
            menuStripMain = new System.Windows.Forms.MenuStrip();
            menuItemMainFile = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMainHelp = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMain = new System.Windows.Forms.ToolStrip();
            toolButtonDeleteJob = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolButtonResumeJob = new System.Windows.Forms.ToolStripButton();
            toolButtonPauseJob = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolButtonRunServiceHost = new System.Windows.Forms.ToolStripButton();
            toolButtonStopServiceHost = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            statusStripMain = new System.Windows.Forms.StatusStrip();
            toolStripStatusMain = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusRunning = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusDone = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusFailed = new System.Windows.Forms.ToolStripStatusLabel();
            tabControlMain = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            gridJob = new Core.UI.AdvancedGrid();
            tabPage2 = new System.Windows.Forms.TabPage();
            checkSigStatusChange = new System.Windows.Forms.CheckBox();
            buttonSaveConfig = new System.Windows.Forms.Button();
            groupJobFilter = new System.Windows.Forms.GroupBox();
            checkShowAllTypes = new System.Windows.Forms.CheckBox();
            checkShowAllSender = new System.Windows.Forms.CheckBox();
            checkShowJobsDone = new System.Windows.Forms.CheckBox();
            checkShowJobsFailed = new System.Windows.Forms.CheckBox();
            groupServiceHost = new System.Windows.Forms.GroupBox();
            textMaintenance = new System.Windows.Forms.TextBox();
            labelMaintenance = new System.Windows.Forms.Label();
            labelLocalIP = new System.Windows.Forms.Label();
            textRemoteSubscriber = new System.Windows.Forms.TextBox();
            labelRemoteSubscriber = new System.Windows.Forms.Label();
            textRemotePublisher = new System.Windows.Forms.TextBox();
            labelRemotePublisher = new System.Windows.Forms.Label();
            imageJobStatus = new System.Windows.Forms.ImageList(components);
            bindingJobs = new System.Windows.Forms.BindingSource(components);
            imageHostStatus = new System.Windows.Forms.ImageList(components);
            menuStripMain.SuspendLayout();
            toolStripMain.SuspendLayout();
            statusStripMain.SuspendLayout();
            tabControlMain.SuspendLayout();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridJob).BeginInit();
            tabPage2.SuspendLayout();
            groupJobFilter.SuspendLayout();
            groupServiceHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindingJobs).BeginInit();
            SuspendLayout();
            // 
            // menuStripMain
            // 
            menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemMainFile, menuItemMainHelp });
            menuStripMain.Location = new System.Drawing.Point(0, 0);
            menuStripMain.Name = "menuStripMain";
            menuStripMain.Size = new System.Drawing.Size(825, 24);
            menuStripMain.TabIndex = 0;
            menuStripMain.Text = "menuStrip1";
            menuStripMain.Visible = false;
            // 
            // menuItemMainFile
            // 
            menuItemMainFile.Name = "menuItemMainFile";
            menuItemMainFile.Size = new System.Drawing.Size(37, 20);
            menuItemMainFile.Text = "File";
            // 
            // menuItemMainHelp
            // 
            menuItemMainHelp.Name = "menuItemMainHelp";
            menuItemMainHelp.Size = new System.Drawing.Size(44, 20);
            menuItemMainHelp.Text = "Help";
            // 
            // toolStripMain
            // 
            toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolButtonDeleteJob, toolStripSeparator1, toolButtonResumeJob, toolButtonPauseJob, toolStripSeparator2, toolButtonRunServiceHost, toolButtonStopServiceHost, toolStripSeparator3, toolStripSeparator4, toolStripButton1, toolStripButton2 });
            toolStripMain.Location = new System.Drawing.Point(0, 0);
            toolStripMain.Name = "toolStripMain";
            toolStripMain.Size = new System.Drawing.Size(825, 39);
            toolStripMain.TabIndex = 1;
            toolStripMain.Text = "toolStrip1";
            // 
            // toolButtonDeleteJob
            // 
            toolButtonDeleteJob.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolButtonDeleteJob.Enabled = false;
            toolButtonDeleteJob.Image = Properties.Resources.gear_delete;
            toolButtonDeleteJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonDeleteJob.Name = "toolButtonDeleteJob";
            toolButtonDeleteJob.Size = new System.Drawing.Size(36, 36);
            toolButtonDeleteJob.Text = "Delete job";
            toolButtonDeleteJob.Click += toolButtonDeleteJob_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonResumeJob
            // 
            toolButtonResumeJob.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolButtonResumeJob.Enabled = false;
            toolButtonResumeJob.Image = Properties.Resources.gear_run;
            toolButtonResumeJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonResumeJob.Name = "toolButtonResumeJob";
            toolButtonResumeJob.Size = new System.Drawing.Size(36, 36);
            toolButtonResumeJob.Text = "Resume job";
            toolButtonResumeJob.Click += toolButtonResumeJob_Click;
            // 
            // toolButtonPauseJob
            // 
            toolButtonPauseJob.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolButtonPauseJob.Enabled = false;
            toolButtonPauseJob.Image = Properties.Resources.gear_stop;
            toolButtonPauseJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonPauseJob.Name = "toolButtonPauseJob";
            toolButtonPauseJob.Size = new System.Drawing.Size(36, 36);
            toolButtonPauseJob.Text = "Pause job";
            toolButtonPauseJob.Click += toolButtonPauseJob_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonRunServiceHost
            // 
            toolButtonRunServiceHost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolButtonRunServiceHost.Image = Properties.Resources.gears_run;
            toolButtonRunServiceHost.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonRunServiceHost.Name = "toolButtonRunServiceHost";
            toolButtonRunServiceHost.Size = new System.Drawing.Size(36, 36);
            toolButtonRunServiceHost.Text = "Run service host";
            toolButtonRunServiceHost.Click += toolButtonRunServiceHost_Click;
            // 
            // toolButtonStopServiceHost
            // 
            toolButtonStopServiceHost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolButtonStopServiceHost.Enabled = false;
            toolButtonStopServiceHost.Image = Properties.Resources.gears_stop;
            toolButtonStopServiceHost.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonStopServiceHost.Name = "toolButtonStopServiceHost";
            toolButtonStopServiceHost.Size = new System.Drawing.Size(36, 36);
            toolButtonStopServiceHost.Text = "Stop service host";
            toolButtonStopServiceHost.Click += toolButtonStopServiceHost_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.AutoSize = false;
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(500, 39);
            // 
            // toolStripButton1
            // 
            toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripButton1.Enabled = false;
            toolStripButton1.Image = (System.Drawing.Image)resources.GetObject("toolStripButton1.Image");
            toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new System.Drawing.Size(23, 36);
            toolStripButton1.Text = "1";
            toolStripButton1.Click += toolStripButton1_Click;
            // 
            // toolStripButton2
            // 
            toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripButton2.Enabled = false;
            toolStripButton2.Image = (System.Drawing.Image)resources.GetObject("toolStripButton2.Image");
            toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Size = new System.Drawing.Size(23, 36);
            toolStripButton2.Text = "2";
            toolStripButton2.Click += toolStripButton2_Click;
            // 
            // statusStripMain
            // 
            statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusMain, toolStripStatusRunning, toolStripStatusDone, toolStripStatusFailed });
            statusStripMain.Location = new System.Drawing.Point(0, 544);
            statusStripMain.Name = "statusStripMain";
            statusStripMain.Size = new System.Drawing.Size(825, 24);
            statusStripMain.TabIndex = 2;
            statusStripMain.Text = "statusStrip1";
            // 
            // toolStripStatusMain
            // 
            toolStripStatusMain.AutoSize = false;
            toolStripStatusMain.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            toolStripStatusMain.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            toolStripStatusMain.Name = "toolStripStatusMain";
            toolStripStatusMain.Size = new System.Drawing.Size(500, 19);
            toolStripStatusMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusRunning
            // 
            toolStripStatusRunning.AutoSize = false;
            toolStripStatusRunning.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            toolStripStatusRunning.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            toolStripStatusRunning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripStatusRunning.Name = "toolStripStatusRunning";
            toolStripStatusRunning.Size = new System.Drawing.Size(100, 19);
            toolStripStatusRunning.Text = "0";
            // 
            // toolStripStatusDone
            // 
            toolStripStatusDone.AutoSize = false;
            toolStripStatusDone.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            toolStripStatusDone.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            toolStripStatusDone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripStatusDone.Name = "toolStripStatusDone";
            toolStripStatusDone.Size = new System.Drawing.Size(100, 19);
            toolStripStatusDone.Text = "0";
            // 
            // toolStripStatusFailed
            // 
            toolStripStatusFailed.AutoSize = false;
            toolStripStatusFailed.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            toolStripStatusFailed.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            toolStripStatusFailed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripStatusFailed.Name = "toolStripStatusFailed";
            toolStripStatusFailed.Size = new System.Drawing.Size(100, 19);
            toolStripStatusFailed.Text = "0";
            // 
            // tabControlMain
            // 
            tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tabControlMain.Controls.Add(tabPage1);
            tabControlMain.Controls.Add(tabPage2);
            tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tabControlMain.ItemSize = new System.Drawing.Size(300, 32);
            tabControlMain.Location = new System.Drawing.Point(0, 39);
            tabControlMain.Name = "tabControlMain";
            tabControlMain.SelectedIndex = 0;
            tabControlMain.Size = new System.Drawing.Size(825, 505);
            tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabControlMain.TabIndex = 3;
            tabControlMain.SelectedIndexChanged += tabControlMain_SelectedIndexChanged;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(gridJob);
            tabPage1.Location = new System.Drawing.Point(4, 36);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(817, 465);
            tabPage1.TabIndex = 1;
            tabPage1.Text = "Jobs scheduled";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridJob
            // 
            gridJob.AllowUserToAddRows = false;
            gridJob.AllowUserToDeleteRows = false;
            gridJob.AllowUserToResizeRows = false;
            gridJob.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridJob.CurrentCellValueChanged = null;
            gridJob.Cursor = System.Windows.Forms.Cursors.Default;
            gridJob.Dock = System.Windows.Forms.DockStyle.Fill;
            gridJob.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            gridJob.Location = new System.Drawing.Point(3, 3);
            gridJob.MultiSelect = false;
            gridJob.Name = "gridJob";
            gridJob.OnlyNumericsMask = 0;
            gridJob.ReadOnly = true;
            gridJob.RowHeadersWidth = 25;
            gridJob.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridJob.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            gridJob.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            gridJob.Size = new System.Drawing.Size(811, 459);
            gridJob.TabIndex = 0;
            gridJob.Click += gridJob_Click;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(checkSigStatusChange);
            tabPage2.Controls.Add(buttonSaveConfig);
            tabPage2.Controls.Add(groupJobFilter);
            tabPage2.Controls.Add(groupServiceHost);
            tabPage2.Location = new System.Drawing.Point(4, 36);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(817, 465);
            tabPage2.TabIndex = 0;
            tabPage2.Text = "Properties";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkSigStatusChange
            // 
            checkSigStatusChange.AutoSize = true;
            checkSigStatusChange.Location = new System.Drawing.Point(559, 302);
            checkSigStatusChange.Name = "checkSigStatusChange";
            checkSigStatusChange.Size = new System.Drawing.Size(168, 20);
            checkSigStatusChange.TabIndex = 46;
            checkSigStatusChange.Text = "Signalize status change";
            checkSigStatusChange.UseVisualStyleBackColor = true;
            // 
            // buttonSaveConfig
            // 
            buttonSaveConfig.Location = new System.Drawing.Point(639, 412);
            buttonSaveConfig.Name = "buttonSaveConfig";
            buttonSaveConfig.Size = new System.Drawing.Size(153, 36);
            buttonSaveConfig.TabIndex = 45;
            buttonSaveConfig.Text = "Save Config";
            buttonSaveConfig.UseVisualStyleBackColor = true;
            buttonSaveConfig.Click += buttonSaveConfig_Click;
            // 
            // groupJobFilter
            // 
            groupJobFilter.Controls.Add(checkShowAllTypes);
            groupJobFilter.Controls.Add(checkShowAllSender);
            groupJobFilter.Controls.Add(checkShowJobsDone);
            groupJobFilter.Controls.Add(checkShowJobsFailed);
            groupJobFilter.Location = new System.Drawing.Point(23, 246);
            groupJobFilter.Name = "groupJobFilter";
            groupJobFilter.Size = new System.Drawing.Size(500, 202);
            groupJobFilter.TabIndex = 41;
            groupJobFilter.TabStop = false;
            groupJobFilter.Text = "Job Filter";
            // 
            // checkShowAllTypes
            // 
            checkShowAllTypes.AutoSize = true;
            checkShowAllTypes.Location = new System.Drawing.Point(37, 134);
            checkShowAllTypes.Name = "checkShowAllTypes";
            checkShowAllTypes.Size = new System.Drawing.Size(113, 20);
            checkShowAllTypes.TabIndex = 41;
            checkShowAllTypes.Text = "Show all types";
            checkShowAllTypes.UseVisualStyleBackColor = true;
            // 
            // checkShowAllSender
            // 
            checkShowAllSender.AutoSize = true;
            checkShowAllSender.Location = new System.Drawing.Point(37, 108);
            checkShowAllSender.Name = "checkShowAllSender";
            checkShowAllSender.Size = new System.Drawing.Size(122, 20);
            checkShowAllSender.TabIndex = 40;
            checkShowAllSender.Text = "Show all sender";
            checkShowAllSender.UseVisualStyleBackColor = true;
            // 
            // checkShowJobsDone
            // 
            checkShowJobsDone.AutoSize = true;
            checkShowJobsDone.Location = new System.Drawing.Point(37, 56);
            checkShowJobsDone.Name = "checkShowJobsDone";
            checkShowJobsDone.Size = new System.Drawing.Size(123, 20);
            checkShowJobsDone.TabIndex = 38;
            checkShowJobsDone.Text = "Show jobs done";
            checkShowJobsDone.UseVisualStyleBackColor = true;
            // 
            // checkShowJobsFailed
            // 
            checkShowJobsFailed.AutoSize = true;
            checkShowJobsFailed.Location = new System.Drawing.Point(37, 82);
            checkShowJobsFailed.Name = "checkShowJobsFailed";
            checkShowJobsFailed.Size = new System.Drawing.Size(125, 20);
            checkShowJobsFailed.TabIndex = 39;
            checkShowJobsFailed.Text = "Show jobs failed";
            checkShowJobsFailed.UseVisualStyleBackColor = true;
            // 
            // groupServiceHost
            // 
            groupServiceHost.Controls.Add(textMaintenance);
            groupServiceHost.Controls.Add(labelMaintenance);
            groupServiceHost.Controls.Add(labelLocalIP);
            groupServiceHost.Controls.Add(textRemoteSubscriber);
            groupServiceHost.Controls.Add(labelRemoteSubscriber);
            groupServiceHost.Controls.Add(textRemotePublisher);
            groupServiceHost.Controls.Add(labelRemotePublisher);
            groupServiceHost.Location = new System.Drawing.Point(23, 19);
            groupServiceHost.Name = "groupServiceHost";
            groupServiceHost.Size = new System.Drawing.Size(500, 204);
            groupServiceHost.TabIndex = 40;
            groupServiceHost.TabStop = false;
            groupServiceHost.Text = "Service Host";
            // 
            // textMaintenance
            // 
            textMaintenance.Location = new System.Drawing.Point(188, 161);
            textMaintenance.Name = "textMaintenance";
            textMaintenance.Size = new System.Drawing.Size(284, 22);
            textMaintenance.TabIndex = 44;
            // 
            // labelMaintenance
            // 
            labelMaintenance.AutoSize = true;
            labelMaintenance.Location = new System.Drawing.Point(34, 164);
            labelMaintenance.Name = "labelMaintenance";
            labelMaintenance.Size = new System.Drawing.Size(88, 16);
            labelMaintenance.TabIndex = 43;
            labelMaintenance.Text = "Maintenance:";
            // 
            // labelLocalIP
            // 
            labelLocalIP.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelLocalIP.Location = new System.Drawing.Point(185, 33);
            labelLocalIP.Name = "labelLocalIP";
            labelLocalIP.Size = new System.Drawing.Size(198, 23);
            labelLocalIP.TabIndex = 42;
            labelLocalIP.Text = "Local IP:";
            // 
            // textRemoteSubscriber
            // 
            textRemoteSubscriber.Location = new System.Drawing.Point(188, 99);
            textRemoteSubscriber.Name = "textRemoteSubscriber";
            textRemoteSubscriber.Size = new System.Drawing.Size(284, 22);
            textRemoteSubscriber.TabIndex = 41;
            // 
            // labelRemoteSubscriber
            // 
            labelRemoteSubscriber.AutoSize = true;
            labelRemoteSubscriber.Location = new System.Drawing.Point(34, 102);
            labelRemoteSubscriber.Name = "labelRemoteSubscriber";
            labelRemoteSubscriber.Size = new System.Drawing.Size(128, 16);
            labelRemoteSubscriber.TabIndex = 40;
            labelRemoteSubscriber.Text = "Remote-Subscriber:";
            // 
            // textRemotePublisher
            // 
            textRemotePublisher.Location = new System.Drawing.Point(188, 73);
            textRemotePublisher.Name = "textRemotePublisher";
            textRemotePublisher.Size = new System.Drawing.Size(284, 22);
            textRemotePublisher.TabIndex = 39;
            // 
            // labelRemotePublisher
            // 
            labelRemotePublisher.AutoSize = true;
            labelRemotePublisher.Location = new System.Drawing.Point(34, 76);
            labelRemotePublisher.Name = "labelRemotePublisher";
            labelRemotePublisher.Size = new System.Drawing.Size(119, 16);
            labelRemotePublisher.TabIndex = 38;
            labelRemotePublisher.Text = "Remote-Publisher:";
            // 
            // imageJobStatus
            // 
            imageJobStatus.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageJobStatus.ImageStream");
            imageJobStatus.TransparentColor = System.Drawing.Color.Transparent;
            imageJobStatus.Images.SetKeyName(0, "NothingX");
            imageJobStatus.Images.SetKeyName(1, "Running");
            imageJobStatus.Images.SetKeyName(2, "Done");
            imageJobStatus.Images.SetKeyName(3, "Repeat");
            imageJobStatus.Images.SetKeyName(4, "Failed");
            imageJobStatus.Images.SetKeyName(5, "Waiting");
            imageJobStatus.Images.SetKeyName(6, "Error");
            imageJobStatus.Images.SetKeyName(7, "Nothing");
            // 
            // bindingJobs
            // 
            bindingJobs.AllowNew = false;
            // 
            // imageHostStatus
            // 
            imageHostStatus.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageHostStatus.ImageStream");
            imageHostStatus.TransparentColor = System.Drawing.Color.Transparent;
            imageHostStatus.Images.SetKeyName(0, "gear_stop");
            imageHostStatus.Images.SetKeyName(1, "gear_run");
            imageHostStatus.Images.SetKeyName(2, "gear_time");
            imageHostStatus.Images.SetKeyName(3, "gear_error");
            imageHostStatus.Images.SetKeyName(4, "gears");
            imageHostStatus.Images.SetKeyName(5, "memory");
            imageHostStatus.Images.SetKeyName(6, "errors");
            // 
            // ServiceHostMiniUI
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(825, 568);
            Controls.Add(tabControlMain);
            Controls.Add(statusStripMain);
            Controls.Add(toolStripMain);
            Controls.Add(menuStripMain);
            MainMenuStrip = menuStripMain;
            Name = "ServiceHostMiniUI";
            Text = "ServiceHostMiniUI";
            Shown += ServiceHostMiniUI_Shown;
            FormClosing += ServiceHostMiniUI_FormClosing;
            Load += ServiceHostMiniUI_Load;
            menuStripMain.ResumeLayout(false);
            menuStripMain.PerformLayout();
            toolStripMain.ResumeLayout(false);
            toolStripMain.PerformLayout();
            statusStripMain.ResumeLayout(false);
            statusStripMain.PerformLayout();
            tabControlMain.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridJob).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            groupJobFilter.ResumeLayout(false);
            groupJobFilter.PerformLayout();
            groupServiceHost.ResumeLayout(false);
            groupServiceHost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bindingJobs).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
