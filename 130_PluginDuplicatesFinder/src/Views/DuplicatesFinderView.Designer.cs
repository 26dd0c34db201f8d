namespace PluginDuplicatesFinder.Views
{
    using Infragistics.Win.UltraWinEditors;
    using System.ComponentModel;
    using System.Windows.Forms;
    partial class DuplicatesFinderView
    {
        private IContainer components;
        private Panel duplicatesPanel;
        private Button btnResolve;
        private Button btnClose;
        private Panel panel1;
        private SplitContainer splitContainer1;
        private ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private ProgressBar progressBar;
        private ToolStripMenuItem resolveToolStripMenuItem;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridDuplicates;
        private Label labelFindDuplicatesStrategy;
        private UltraComboEditor comboFindDuplicatesStrategy;
        private Button btnFindDuplicates;
        private Button btnResolveSelected;
        private CheckBox cbConsiderAssetType;
        private Button btnRegenerateSectionsKeys;

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DuplicatesFinderView));

            this.contextMenu = new ContextMenuStrip(this.components);
            this.renameToolStripMenuItem = new ToolStripMenuItem();
            this.resolveToolStripMenuItem = new ToolStripMenuItem();

            this.duplicatesPanel = new Panel();
            this.gridDuplicates = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnResolve = new Button();
            this.btnClose = new Button();
            this.panel1 = new Panel();
            this.btnRegenerateSectionsKeys = new Button();
            this.cbConsiderAssetType = new CheckBox();
            this.btnResolveSelected = new Button();
            this.btnFindDuplicates = new Button();
            this.comboFindDuplicatesStrategy = new UltraComboEditor();
            this.labelFindDuplicatesStrategy = new Label();
            this.progressBar = new ProgressBar();
            this.splitContainer1 = new SplitContainer();
            this.contextMenu.SuspendLayout();
            this.duplicatesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDuplicates)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFindDuplicatesStrategy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
            renameToolStripMenuItem,
            resolveToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(118, 48);
            this.contextMenu.Opening += OnContextMenuOpening;

            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.OnRenameToolStripMenuItemClick);

            this.resolveToolStripMenuItem.Name = "resolveToolStripMenuItem";
            this.resolveToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.resolveToolStripMenuItem.Text = "Resolve";
            this.resolveToolStripMenuItem.Click += new System.EventHandler(this.OnResolveToolStripMenuItemClick);

            this.duplicatesPanel.Controls.Add(this.gridDuplicates);
            this.duplicatesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.duplicatesPanel.Location = new System.Drawing.Point(0, 0);
            this.duplicatesPanel.Name = "duplicatesPanel";
            this.duplicatesPanel.Padding = new System.Windows.Forms.Padding(2);
            this.duplicatesPanel.Size = new System.Drawing.Size(844, 373);
            this.duplicatesPanel.TabIndex = 1;
            
            this.gridDuplicates.ContextMenuStrip = this.contextMenu;
            this.gridDuplicates.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridDuplicates.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridDuplicates.DisplayLayout.MaxBandDepth = 2;
            this.gridDuplicates.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridDuplicates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDuplicates.Location = new System.Drawing.Point(2, 2);
            this.gridDuplicates.Name = "gridDuplicates";
            this.gridDuplicates.Size = new System.Drawing.Size(840, 369);
            this.gridDuplicates.TabIndex = 1;
            this.gridDuplicates.Text = "gridDuplicates";
            this.gridDuplicates.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.OnGridDuplicatesInitializeLayout);
            this.gridDuplicates.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.OnGridDuplicatesAfterRowExpanded);
            this.gridDuplicates.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.gridDuplicates_ClickCell);
            this.gridDuplicates.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.OnGridDuplicatesDoubleClickRow);
            this.gridDuplicates.KeyDown += OnGridDuplicatesKeyDown;

            this.btnResolve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResolve.Enabled = false;
            this.btnResolve.Image = ValvaRia.SharedResources.Resources.Icon32x32("duplicates_resolve_all");
            this.btnResolve.Location = new System.Drawing.Point(462, 10);
            this.btnResolve.Name = "btnResolve";
            this.btnResolve.Size = new System.Drawing.Size(119, 60);
            this.btnResolve.TabIndex = 2;
            this.btnResolve.UseVisualStyleBackColor = true;
            this.btnResolve.Click += new System.EventHandler(this.OnResolveButtonClick);

            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = (System.Drawing.Image)resources.GetObject("btnClose.Image");
            this.btnClose.Location = new System.Drawing.Point(712, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(119, 60);
            this.btnClose.TabIndex = 3;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnCloseButtonClick);

            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnRegenerateSectionsKeys);
            this.panel1.Controls.Add(this.cbConsiderAssetType);
            this.panel1.Controls.Add(this.btnResolveSelected);
            this.panel1.Controls.Add(this.btnFindDuplicates);
            this.panel1.Controls.Add(this.comboFindDuplicatesStrategy);
            this.panel1.Controls.Add(this.labelFindDuplicatesStrategy);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnResolve);
            this.panel1.Location = new System.Drawing.Point(0, -7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(844, 101);
            this.panel1.TabIndex = 4;

            this.btnRegenerateSectionsKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRegenerateSectionsKeys.Image = (System.Drawing.Image)resources.GetObject("btnRegenerateSectionsKeys.Image");
            this.btnRegenerateSectionsKeys.Location = new System.Drawing.Point(462, 10);
            this.btnRegenerateSectionsKeys.Name = "btnRegenerateSectionsKeys";
            this.btnRegenerateSectionsKeys.Size = new System.Drawing.Size(119, 60);
            this.btnRegenerateSectionsKeys.TabIndex = 10;
            this.btnRegenerateSectionsKeys.UseVisualStyleBackColor = true;
            this.btnRegenerateSectionsKeys.Visible = false;
            this.btnRegenerateSectionsKeys.Click += BtnRegenerateSectionsKeys_Click;

            this.cbConsiderAssetType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbConsiderAssetType.AutoSize = true;
            this.cbConsiderAssetType.Location = new System.Drawing.Point(15, 9);
            this.cbConsiderAssetType.Name = "cbConsiderAssetType";
            this.cbConsiderAssetType.Size = new System.Drawing.Size(123, 17);
            this.cbConsiderAssetType.TabIndex = 9;
            this.cbConsiderAssetType.Text = "Consider Asset Type";
            this.cbConsiderAssetType.UseVisualStyleBackColor = true;

            this.btnResolveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResolveSelected.Enabled = false;
            this.btnResolveSelected.Image = ValvaRia.SharedResources.Resources.Icon32x32("duplicates_resolve_selected");
            this.btnResolveSelected.Location = new System.Drawing.Point(587, 10);
            this.btnResolveSelected.Name = "btnResolveSelected";
            this.btnResolveSelected.Size = new System.Drawing.Size(119, 60);
            this.btnResolveSelected.TabIndex = 8;
            this.btnResolveSelected.UseVisualStyleBackColor = true;
            this.btnResolveSelected.Click += new System.EventHandler(this.BtnResolveSelected_Click);

            this.btnFindDuplicates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFindDuplicates.Enabled = false;
            this.btnFindDuplicates.Image = (System.Drawing.Image)resources.GetObject("btnFindDuplicates.Image");
            this.btnFindDuplicates.Location = new System.Drawing.Point(195, 10);
            this.btnFindDuplicates.Name = "btnFindDuplicates";
            this.btnFindDuplicates.Size = new System.Drawing.Size(119, 60);
            this.btnFindDuplicates.TabIndex = 7;
            this.btnFindDuplicates.UseVisualStyleBackColor = true;
            this.btnFindDuplicates.Click += new System.EventHandler(this.BtnFindDuplicates_Click);

            this.comboFindDuplicatesStrategy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Left)));
            this.comboFindDuplicatesStrategy.Location = new System.Drawing.Point(16, 48);
            this.comboFindDuplicatesStrategy.Name = "comboFindDuplicatesStrategy";
            this.comboFindDuplicatesStrategy.Size = new System.Drawing.Size(144, 21);
            this.comboFindDuplicatesStrategy.TabIndex = 6;
            this.comboFindDuplicatesStrategy.ValueChanged += comboFindDuplicatesStrategy_ValueChanged;

            this.labelFindDuplicatesStrategy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFindDuplicatesStrategy.AutoSize = true;
            this.labelFindDuplicatesStrategy.Location = new System.Drawing.Point(12, 28);
            this.labelFindDuplicatesStrategy.Name = "labelFindDuplicatesStrategy";
            this.labelFindDuplicatesStrategy.Size = new System.Drawing.Size(129, 13);
            this.labelFindDuplicatesStrategy.TabIndex = 5;
            this.labelFindDuplicatesStrategy.Text = "Choose objects to resolve";
            
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 78);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(844, 23);
            this.progressBar.TabIndex = 4;
            
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            
            this.splitContainer1.Panel1.Controls.Add(this.duplicatesPanel);
            
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(844, 471);
            this.splitContainer1.SplitterDistance = 373;
            this.splitContainer1.TabIndex = 5;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 471);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(850, 200);
            this.Name = "DuplicatesFinderView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Duplicates Finder";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DuplicatesFinderViewFormClosed);
            this.Shown += DuplicatesFinderView_Shown;

            this.contextMenu.ResumeLayout(false);
            this.duplicatesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDuplicates)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFindDuplicatesStrategy)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
