namespace TORLATIX.ValvaRia.APPS.GAEB
{
    partial class WorkOrderMiniEditor
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolButtonLoadGAEB;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileOptions;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileLoadGAEB;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileLoadCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolButtonLoadCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolButtonClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolButtonSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolButtonOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolButtonExit;
        private WorkOrderControl workOrderControl;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripButton toolButtonAdd;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderMiniEditor));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileLoadGAEB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileLoadCatalog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolButtonLoadGAEB = new System.Windows.Forms.ToolStripButton();
            this.toolButtonLoadCatalog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonExit = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.workOrderControl = new WorkOrderControl();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1185, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileLoadGAEB,
            this.menuItemFileLoadCatalog,
            this.toolStripSeparator1,
            this.menuItemFileClose,
            this.toolStripSeparator2,
            this.menuItemFileSaveAs,
            this.toolStripSeparator3,
            this.menuItemFileOptions,
            this.toolStripSeparator7,
            this.menuItemFileExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuItemFileLoadGAEB
            // 
            this.menuItemFileLoadGAEB.Name = "menuItemFileLoadGAEB";
            this.menuItemFileLoadGAEB.Size = new System.Drawing.Size(217, 22);
            this.menuItemFileLoadGAEB.Text = "Load GAEB File...";
            this.menuItemFileLoadGAEB.Click += new System.EventHandler(this.menuItemFileLoadGAEB_Click);
            // 
            // menuItemFileLoadCatalog
            // 
            this.menuItemFileLoadCatalog.Name = "menuItemFileLoadCatalog";
            this.menuItemFileLoadCatalog.Size = new System.Drawing.Size(217, 22);
            this.menuItemFileLoadCatalog.Text = "Load Work Order Catalog...";
            this.menuItemFileLoadCatalog.Click += new System.EventHandler(this.menuItemFileLoadCatalog_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
            // 
            // menuItemFileClose
            // 
            this.menuItemFileClose.Name = "menuItemFileClose";
            this.menuItemFileClose.Size = new System.Drawing.Size(217, 22);
            this.menuItemFileClose.Text = "Close (Clear)";
            this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(214, 6);
            // 
            // menuItemFileSaveAs
            // 
            this.menuItemFileSaveAs.Name = "menuItemFileSaveAs";
            this.menuItemFileSaveAs.Size = new System.Drawing.Size(217, 22);
            this.menuItemFileSaveAs.Text = "Save As...";
            this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(214, 6);
            // 
            // menuItemFileOptions
            // 
            this.menuItemFileOptions.Name = "menuItemFileOptions";
            this.menuItemFileOptions.Size = new System.Drawing.Size(217, 22);
            this.menuItemFileOptions.Text = "Options...";
            this.menuItemFileOptions.Click += new System.EventHandler(this.menuItemFileOptions_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(214, 6);
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Name = "menuItemFileExit";
            this.menuItemFileExit.Size = new System.Drawing.Size(217, 22);
            this.menuItemFileExit.Text = "Exit";
            this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonLoadGAEB,
            this.toolButtonLoadCatalog,
            this.toolStripSeparator4,
            this.toolButtonClose,
            this.toolStripSeparator5,
            this.toolButtonSaveAs,
            this.toolStripSeparator6,
            this.toolButtonOptions,
            this.toolButtonAdd,
            this.toolStripSeparator8,
            this.toolButtonExit});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1185, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStripMain";
            // 
            // toolButtonLoadGAEB
            // 
            this.toolButtonLoadGAEB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonLoadGAEB.Image = global::TORLATIX.ValvaRia.Properties.Resources.folder;
            this.toolButtonLoadGAEB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonLoadGAEB.Name = "toolButtonLoadGAEB";
            this.toolButtonLoadGAEB.Size = new System.Drawing.Size(23, 22);
            this.toolButtonLoadGAEB.Text = "Load GAEB File...";
            this.toolButtonLoadGAEB.ToolTipText = "Load GAEB File...";
            this.toolButtonLoadGAEB.Click += new System.EventHandler(this.menuItemFileLoadGAEB_Click);
            // 
            // toolButtonLoadCatalog
            // 
            this.toolButtonLoadCatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonLoadCatalog.Image = global::TORLATIX.ValvaRia.Properties.Resources.folder_cubes;
            this.toolButtonLoadCatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonLoadCatalog.Name = "toolButtonLoadCatalog";
            this.toolButtonLoadCatalog.Size = new System.Drawing.Size(23, 22);
            this.toolButtonLoadCatalog.Text = "Load Work Order Catalog...";
            this.toolButtonLoadCatalog.ToolTipText = "Load Work Order Catalog...";
            this.toolButtonLoadCatalog.Click += new System.EventHandler(this.menuItemFileLoadCatalog_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonClose
            // 
            this.toolButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonClose.Image = global::TORLATIX.ValvaRia.Properties.Resources.folder_closed;
            this.toolButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonClose.Name = "toolButtonClose";
            this.toolButtonClose.Size = new System.Drawing.Size(23, 22);
            this.toolButtonClose.Text = "Close and Clear Editor";
            this.toolButtonClose.ToolTipText = "Close and Clear Editor";
            this.toolButtonClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonSaveAs
            // 
            this.toolButtonSaveAs.Image = global::TORLATIX.ValvaRia.Properties.Resources.save_as1;
            this.toolButtonSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSaveAs.Name = "toolButtonSaveAs";
            this.toolButtonSaveAs.Size = new System.Drawing.Size(23, 22);
            this.toolButtonSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonOptions
            // 
            this.toolButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonOptions.Image = global::TORLATIX.ValvaRia.Properties.Resources.preferences;
            this.toolButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonOptions.Name = "toolButtonOptions";
            this.toolButtonOptions.Size = new System.Drawing.Size(23, 22);
            this.toolButtonOptions.Text = "Options...";
            this.toolButtonOptions.Click += new System.EventHandler(this.menuItemFileOptions_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonExit
            // 
            this.toolButtonExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonExit.Image = global::TORLATIX.ValvaRia.Properties.Resources.Close_X_Red_16_h_p8;
            this.toolButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonExit.Name = "toolButtonExit";
            this.toolButtonExit.Size = new System.Drawing.Size(23, 22);
            this.toolButtonExit.Text = "Exit";
            this.toolButtonExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
            // 
            // workOrderControl
            // 
            this.workOrderControl.BaseCountry = "D";
            this.workOrderControl.BaseCurrency = "EUR";
            this.workOrderControl.BaseLanguage = "DEU";
            this.workOrderControl.BaseUnit = "m";
            this.workOrderControl.CatalogPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Catalogs";
            this.workOrderControl.Configuration = null;
            this.workOrderControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workOrderControl.Gaeb90 = null;
            this.workOrderControl.GlobalMetaDatabase = null;
            this.workOrderControl.Location = new System.Drawing.Point(0, 49);
            this.workOrderControl.Name = "workOrderControl";
            this.workOrderControl.PerhapsModified = false;
            this.workOrderControl.ProtocolPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Protocols";
            this.workOrderControl.ResourcePath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Resources";
            this.workOrderControl.SchemaPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Schemas";
            this.workOrderControl.Size = new System.Drawing.Size(1185, 609);
            this.workOrderControl.TabIndex = 2;
            this.workOrderControl.Title = "Work Order Mini Editor";
            this.workOrderControl.UserDataBase = null;
            // 
            // toolButtonAdd
            // 
            this.toolButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonAdd.Image")));
            this.toolButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonAdd.Name = "toolButtonAdd";
            this.toolButtonAdd.Size = new System.Drawing.Size(23, 22);
            this.toolButtonAdd.Text = "Add...";
            this.toolButtonAdd.Click += new System.EventHandler(this.toolButtonAdd_Click);
            // 
            // WorkOrderMiniEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1185, 658);
            this.Controls.Add(this.workOrderControl);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "WorkOrderMiniEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WorkOrderMiniEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkOrderMiniEditor_FormClosing);
            this.Load += new System.EventHandler(this.WorkOrderMiniEditor_Load);
            this.Shown += new System.EventHandler(this.WorkOrderMiniEditor_Shown);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
