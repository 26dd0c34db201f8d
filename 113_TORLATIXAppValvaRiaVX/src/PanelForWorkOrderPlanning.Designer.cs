namespace TORLATIX.App.ValvaRia.VX
{
    partial class PanelForWorkOrderPlanning
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grpCatalogMethods = new Infragistics.Win.Misc.UltraGroupBox();
            this.expandAllCheckBox = new System.Windows.Forms.CheckBox();
            this.treMain = new Infragistics.Win.UltraWinTree.UltraTree();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuNewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmdManageBasics = new Infragistics.Win.Misc.UltraButton();
            this.cmdMassPlanning = new Infragistics.Win.Misc.UltraButton();
            this.cboRehabCatalog = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpCurrentMethod = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelDataEntry = new System.Windows.Forms.TableLayoutPanel();
            this.lblPosRemarks = new System.Windows.Forms.Label();
            this.txtPosRemarks = new System.Windows.Forms.TextBox();
            this.txtPosTotalPrize = new System.Windows.Forms.NumericUpDown();
            this.txtPosPrize = new System.Windows.Forms.NumericUpDown();
            this.txtPosAmount = new System.Windows.Forms.NumericUpDown();
            this.txtPosClockTo = new System.Windows.Forms.NumericUpDown();
            this.txtPosClockFrom = new System.Windows.Forms.NumericUpDown();
            this.txtPosDistanceTo = new System.Windows.Forms.NumericUpDown();
            this.lblPosDistanceFrom = new System.Windows.Forms.Label();
            this.lblPosDistanceTo = new System.Windows.Forms.Label();
            this.lblPosClockFrom = new System.Windows.Forms.Label();
            this.lblPosClockTo = new System.Windows.Forms.Label();
            this.lblPosAmount = new System.Windows.Forms.Label();
            this.lblPosPrize = new System.Windows.Forms.Label();
            this.lblPosUnit = new System.Windows.Forms.Label();
            this.lblPosTotalPrize = new System.Windows.Forms.Label();
            this.txtPosDistanceFrom = new System.Windows.Forms.NumericUpDown();
            this.txtPosUnit = new System.Windows.Forms.TextBox();
            this.pnlWorkOrder = new System.Windows.Forms.Panel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCurrentWorkOrderJobAndVariant = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpCatalogMethods)).BeginInit();
            this.grpCatalogMethods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treMain)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpCurrentMethod)).BeginInit();
            this.grpCurrentMethod.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelDataEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosTotalPrize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosClockTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosClockFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosDistanceTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosDistanceFrom)).BeginInit();
            this.pnlWorkOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grpCatalogMethods);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.cmdMassPlanning);
            this.splitContainer1.Panel1.Controls.Add(this.cboRehabCatalog);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grpCurrentMethod);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.splitContainer1.Size = new System.Drawing.Size(401, 599);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // grpCatalogMethods
            // 
            this.grpCatalogMethods.ContentPadding.Bottom = 3;
            this.grpCatalogMethods.ContentPadding.Left = 3;
            this.grpCatalogMethods.ContentPadding.Right = 3;
            this.grpCatalogMethods.ContentPadding.Top = 3;
            this.grpCatalogMethods.Controls.Add(this.expandAllCheckBox);
            this.grpCatalogMethods.Controls.Add(this.treMain);
            this.grpCatalogMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance1.TextVAlignAsString = "Bottom";
            this.grpCatalogMethods.HeaderAppearance = appearance1;
            this.grpCatalogMethods.Location = new System.Drawing.Point(5, 97);
            this.grpCatalogMethods.Name = "grpCatalogMethods";
            this.grpCatalogMethods.Size = new System.Drawing.Size(391, 203);
            this.grpCatalogMethods.TabIndex = 7;
            this.grpCatalogMethods.Text = "Method catalog";
            this.grpCatalogMethods.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // expandAllCheckBox
            // 
            this.expandAllCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expandAllCheckBox.AutoSize = true;
            this.expandAllCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.expandAllCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.expandAllCheckBox.Checked = true;
            this.expandAllCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.expandAllCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.expandAllCheckBox.Location = new System.Drawing.Point(297, 0);
            this.expandAllCheckBox.Name = "expandAllCheckBox";
            this.expandAllCheckBox.Size = new System.Drawing.Size(88, 20);
            this.expandAllCheckBox.TabIndex = 5;
            this.expandAllCheckBox.Text = "expand all";
            this.expandAllCheckBox.UseVisualStyleBackColor = false;
            this.expandAllCheckBox.CheckedChanged += new System.EventHandler(this.expandAllCheckBox_CheckedChanged);
            // 
            // treMain
            // 
            this.treMain.AllowDrop = true;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            this.treMain.Appearance = appearance2;
            this.treMain.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.treMain.ContextMenuStrip = this.contextMenuStrip2;
            this.treMain.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.treMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treMain.Location = new System.Drawing.Point(6, 22);
            this.treMain.Name = "treMain";
            _override1.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _override1.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            _override1.CellClickAction = Infragistics.Win.UltraWinTree.CellClickAction.SelectNodeOnly;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.treMain.Override = _override1;
            this.treMain.Size = new System.Drawing.Size(379, 175);
            this.treMain.TabIndex = 4;
            this.treMain.AfterLabelEdit += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.OnTreMainAfterLabelEdit);
            this.treMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnTreMainDragDrop);
            this.treMain.DragOver += new System.Windows.Forms.DragEventHandler(this.OnTreMainDragOver);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuExpandAll,
            this.contextMenuNewGroup,
            this.contextMenuDelete});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(135, 70);
            // 
            // contextMenuExpandAll
            // 
            this.contextMenuExpandAll.Name = "contextMenuExpandAll";
            this.contextMenuExpandAll.Size = new System.Drawing.Size(134, 22);
            this.contextMenuExpandAll.Text = "Expand All";
            this.contextMenuExpandAll.Click += new System.EventHandler(this.contextMenuExpandAll_Click);
            // 
            // contextMenuNewGroup
            // 
            this.contextMenuNewGroup.Name = "contextMenuNewGroup";
            this.contextMenuNewGroup.Size = new System.Drawing.Size(134, 22);
            this.contextMenuNewGroup.Text = "New Group";
            this.contextMenuNewGroup.Click += new System.EventHandler(this.contextMenuNewGroup_Click);
            // 
            // contextMenuDelete
            // 
            this.contextMenuDelete.Name = "contextMenuDelete";
            this.contextMenuDelete.Size = new System.Drawing.Size(134, 22);
            this.contextMenuDelete.Text = "Delete";
            this.contextMenuDelete.Click += new System.EventHandler(this.contextMenuDelete_Click);
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.cmdManageBasics);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(5, 63);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(391, 34);
            this.panel2.TabIndex = 6;
            // 
            // cmdManageBasics
            // 
            this.cmdManageBasics.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdManageBasics.Location = new System.Drawing.Point(0, 0);
            this.cmdManageBasics.Name = "cmdManageBasics";
            this.cmdManageBasics.ShowFocusRect = false;
            this.cmdManageBasics.Size = new System.Drawing.Size(391, 34);
            this.cmdManageBasics.TabIndex = 6;
            this.cmdManageBasics.Text = "Manage basics";
            this.cmdManageBasics.Click += new System.EventHandler(this.cmdManageBasics_Click);
            // 
            // cmdMassPlanning
            // 
            this.cmdMassPlanning.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdMassPlanning.Enabled = false;
            this.cmdMassPlanning.Location = new System.Drawing.Point(5, 29);
            this.cmdMassPlanning.Name = "cmdMassPlanning";
            this.cmdMassPlanning.ShowFocusRect = false;
            this.cmdMassPlanning.Size = new System.Drawing.Size(391, 34);
            this.cmdMassPlanning.TabIndex = 5;
            this.cmdMassPlanning.Text = "Massplanning";
            // 
            // cboRehabCatalog
            // 
            this.cboRehabCatalog.ContextMenuStrip = this.contextMenuStrip1;
            this.cboRehabCatalog.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboRehabCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRehabCatalog.FormattingEnabled = true;
            this.cboRehabCatalog.Location = new System.Drawing.Point(5, 5);
            this.cboRehabCatalog.Name = "cboRehabCatalog";
            this.cboRehabCatalog.Size = new System.Drawing.Size(391, 24);
            this.cboRehabCatalog.TabIndex = 4;
            this.cboRehabCatalog.SelectedIndexChanged += new System.EventHandler(this.cboRehabCatalog_SelectedIndexChanged);
            this.cboRehabCatalog.Enter += new System.EventHandler(this.cboRehabCatalog_Enter);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(104, 26);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.editToolStripMenuItem.Text = "Edit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // grpCurrentMethod
            // 
            this.grpCurrentMethod.ContentPadding.Bottom = 3;
            this.grpCurrentMethod.ContentPadding.Left = 3;
            this.grpCurrentMethod.ContentPadding.Right = 3;
            this.grpCurrentMethod.ContentPadding.Top = 3;
            this.grpCurrentMethod.Controls.Add(this.panel1);
            this.grpCurrentMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCurrentMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance3.TextVAlignAsString = "Bottom";
            this.grpCurrentMethod.HeaderAppearance = appearance3;
            this.grpCurrentMethod.Location = new System.Drawing.Point(5, 0);
            this.grpCurrentMethod.Margin = new System.Windows.Forms.Padding(4);
            this.grpCurrentMethod.Name = "grpCurrentMethod";
            this.grpCurrentMethod.Size = new System.Drawing.Size(391, 289);
            this.grpCurrentMethod.TabIndex = 0;
            this.grpCurrentMethod.Text = "Single pipe inliner";
            this.grpCurrentMethod.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            this.panel1.Controls.Add(this.panelDataEntry);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(6, 22);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(379, 261);
            this.panel1.TabIndex = 0;
            // 
            // panelDataEntry
            // 
            this.panelDataEntry.ColumnCount = 2;
            this.panelDataEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.panelDataEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.panelDataEntry.Controls.Add(this.lblPosRemarks, 0, 8);
            this.panelDataEntry.Controls.Add(this.txtPosRemarks, 1, 8);
            this.panelDataEntry.Controls.Add(this.txtPosTotalPrize, 1, 7);
            this.panelDataEntry.Controls.Add(this.txtPosPrize, 1, 5);
            this.panelDataEntry.Controls.Add(this.txtPosAmount, 1, 4);
            this.panelDataEntry.Controls.Add(this.txtPosClockTo, 1, 3);
            this.panelDataEntry.Controls.Add(this.txtPosClockFrom, 1, 2);
            this.panelDataEntry.Controls.Add(this.txtPosDistanceTo, 1, 1);
            this.panelDataEntry.Controls.Add(this.lblPosDistanceFrom, 0, 0);
            this.panelDataEntry.Controls.Add(this.lblPosDistanceTo, 0, 1);
            this.panelDataEntry.Controls.Add(this.lblPosClockFrom, 0, 2);
            this.panelDataEntry.Controls.Add(this.lblPosClockTo, 0, 3);
            this.panelDataEntry.Controls.Add(this.lblPosAmount, 0, 4);
            this.panelDataEntry.Controls.Add(this.lblPosPrize, 0, 5);
            this.panelDataEntry.Controls.Add(this.lblPosUnit, 0, 6);
            this.panelDataEntry.Controls.Add(this.lblPosTotalPrize, 0, 7);
            this.panelDataEntry.Controls.Add(this.txtPosDistanceFrom, 1, 0);
            this.panelDataEntry.Controls.Add(this.txtPosUnit, 1, 6);
            this.panelDataEntry.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDataEntry.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.panelDataEntry.Location = new System.Drawing.Point(0, 0);
            this.panelDataEntry.Name = "panelDataEntry";
            this.panelDataEntry.RowCount = 9;
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelDataEntry.Size = new System.Drawing.Size(379, 252);
            this.panelDataEntry.TabIndex = 0;
            // 
            // lblPosRemarks
            // 
            this.lblPosRemarks.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosRemarks.AutoSize = true;
            this.lblPosRemarks.Location = new System.Drawing.Point(3, 230);
            this.lblPosRemarks.Name = "lblPosRemarks";
            this.lblPosRemarks.Size = new System.Drawing.Size(65, 16);
            this.lblPosRemarks.TabIndex = 24;
            this.lblPosRemarks.Text = "Remarks:";
            // 
            // txtPosRemarks
            // 
            this.txtPosRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPosRemarks.Location = new System.Drawing.Point(230, 227);
            this.txtPosRemarks.Name = "txtPosRemarks";
            this.txtPosRemarks.Size = new System.Drawing.Size(146, 22);
            this.txtPosRemarks.TabIndex = 25;
            // 
            // txtPosTotalPrize
            // 
            this.txtPosTotalPrize.DecimalPlaces = 2;
            this.txtPosTotalPrize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtPosTotalPrize.Location = new System.Drawing.Point(230, 199);
            this.txtPosTotalPrize.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtPosTotalPrize.Name = "txtPosTotalPrize";
            this.txtPosTotalPrize.Size = new System.Drawing.Size(78, 22);
            this.txtPosTotalPrize.TabIndex = 22;
            // 
            // txtPosPrize
            // 
            this.txtPosPrize.DecimalPlaces = 2;
            this.txtPosPrize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtPosPrize.Location = new System.Drawing.Point(230, 143);
            this.txtPosPrize.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtPosPrize.Name = "txtPosPrize";
            this.txtPosPrize.Size = new System.Drawing.Size(78, 22);
            this.txtPosPrize.TabIndex = 21;
            // 
            // txtPosAmount
            // 
            this.txtPosAmount.DecimalPlaces = 2;
            this.txtPosAmount.Location = new System.Drawing.Point(230, 115);
            this.txtPosAmount.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtPosAmount.Name = "txtPosAmount";
            this.txtPosAmount.Size = new System.Drawing.Size(78, 22);
            this.txtPosAmount.TabIndex = 20;
            // 
            // txtPosClockTo
            // 
            this.txtPosClockTo.Location = new System.Drawing.Point(230, 87);
            this.txtPosClockTo.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.txtPosClockTo.Name = "txtPosClockTo";
            this.txtPosClockTo.Size = new System.Drawing.Size(78, 22);
            this.txtPosClockTo.TabIndex = 19;
            // 
            // txtPosClockFrom
            // 
            this.txtPosClockFrom.Location = new System.Drawing.Point(230, 59);
            this.txtPosClockFrom.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.txtPosClockFrom.Name = "txtPosClockFrom";
            this.txtPosClockFrom.Size = new System.Drawing.Size(78, 22);
            this.txtPosClockFrom.TabIndex = 18;
            // 
            // txtPosDistanceTo
            // 
            this.txtPosDistanceTo.DecimalPlaces = 2;
            this.txtPosDistanceTo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtPosDistanceTo.Location = new System.Drawing.Point(230, 31);
            this.txtPosDistanceTo.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtPosDistanceTo.Name = "txtPosDistanceTo";
            this.txtPosDistanceTo.Size = new System.Drawing.Size(78, 22);
            this.txtPosDistanceTo.TabIndex = 17;
            // 
            // lblPosDistanceFrom
            // 
            this.lblPosDistanceFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosDistanceFrom.AutoSize = true;
            this.lblPosDistanceFrom.Location = new System.Drawing.Point(3, 6);
            this.lblPosDistanceFrom.Name = "lblPosDistanceFrom";
            this.lblPosDistanceFrom.Size = new System.Drawing.Size(92, 16);
            this.lblPosDistanceFrom.TabIndex = 0;
            this.lblPosDistanceFrom.Text = "Distance from:";
            // 
            // lblPosDistanceTo
            // 
            this.lblPosDistanceTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosDistanceTo.AutoSize = true;
            this.lblPosDistanceTo.Location = new System.Drawing.Point(3, 34);
            this.lblPosDistanceTo.Name = "lblPosDistanceTo";
            this.lblPosDistanceTo.Size = new System.Drawing.Size(77, 16);
            this.lblPosDistanceTo.TabIndex = 1;
            this.lblPosDistanceTo.Text = "Distance to:";
            // 
            // lblPosClockFrom
            // 
            this.lblPosClockFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosClockFrom.AutoSize = true;
            this.lblPosClockFrom.Location = new System.Drawing.Point(3, 62);
            this.lblPosClockFrom.Name = "lblPosClockFrom";
            this.lblPosClockFrom.Size = new System.Drawing.Size(73, 16);
            this.lblPosClockFrom.TabIndex = 2;
            this.lblPosClockFrom.Text = "Clock from:";
            // 
            // lblPosClockTo
            // 
            this.lblPosClockTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosClockTo.AutoSize = true;
            this.lblPosClockTo.Location = new System.Drawing.Point(3, 90);
            this.lblPosClockTo.Name = "lblPosClockTo";
            this.lblPosClockTo.Size = new System.Drawing.Size(58, 16);
            this.lblPosClockTo.TabIndex = 3;
            this.lblPosClockTo.Text = "Clock to:";
            // 
            // lblPosAmount
            // 
            this.lblPosAmount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosAmount.AutoSize = true;
            this.lblPosAmount.Location = new System.Drawing.Point(3, 118);
            this.lblPosAmount.Name = "lblPosAmount";
            this.lblPosAmount.Size = new System.Drawing.Size(99, 16);
            this.lblPosAmount.TabIndex = 4;
            this.lblPosAmount.Text = "Amount of units:";
            // 
            // lblPosPrize
            // 
            this.lblPosPrize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosPrize.AutoSize = true;
            this.lblPosPrize.Location = new System.Drawing.Point(3, 146);
            this.lblPosPrize.Name = "lblPosPrize";
            this.lblPosPrize.Size = new System.Drawing.Size(86, 16);
            this.lblPosPrize.TabIndex = 5;
            this.lblPosPrize.Text = "Prize per unit:";
            // 
            // lblPosUnit
            // 
            this.lblPosUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosUnit.AutoSize = true;
            this.lblPosUnit.Location = new System.Drawing.Point(3, 174);
            this.lblPosUnit.Name = "lblPosUnit";
            this.lblPosUnit.Size = new System.Drawing.Size(33, 16);
            this.lblPosUnit.TabIndex = 6;
            this.lblPosUnit.Text = "Unit:";
            // 
            // lblPosTotalPrize
            // 
            this.lblPosTotalPrize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosTotalPrize.AutoSize = true;
            this.lblPosTotalPrize.Location = new System.Drawing.Point(3, 202);
            this.lblPosTotalPrize.Name = "lblPosTotalPrize";
            this.lblPosTotalPrize.Size = new System.Drawing.Size(73, 16);
            this.lblPosTotalPrize.TabIndex = 7;
            this.lblPosTotalPrize.Text = "Total prize:";
            // 
            // txtPosDistanceFrom
            // 
            this.txtPosDistanceFrom.DecimalPlaces = 2;
            this.txtPosDistanceFrom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtPosDistanceFrom.Location = new System.Drawing.Point(230, 3);
            this.txtPosDistanceFrom.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtPosDistanceFrom.Name = "txtPosDistanceFrom";
            this.txtPosDistanceFrom.Size = new System.Drawing.Size(78, 22);
            this.txtPosDistanceFrom.TabIndex = 16;
            // 
            // txtPosUnit
            // 
            this.txtPosUnit.Location = new System.Drawing.Point(230, 171);
            this.txtPosUnit.Name = "txtPosUnit";
            this.txtPosUnit.Size = new System.Drawing.Size(78, 22);
            this.txtPosUnit.TabIndex = 23;
            // 
            // pnlWorkOrder
            // 
            this.pnlWorkOrder.AutoSize = true;
            this.pnlWorkOrder.Controls.Add(this.ultraGroupBox1);
            this.pnlWorkOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWorkOrder.Location = new System.Drawing.Point(0, 0);
            this.pnlWorkOrder.Name = "pnlWorkOrder";
            this.pnlWorkOrder.Size = new System.Drawing.Size(401, 44);
            this.pnlWorkOrder.TabIndex = 31;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            appearance4.BackColor = System.Drawing.Color.White;
            this.ultraGroupBox1.ContentAreaAppearance = appearance4;
            this.ultraGroupBox1.Controls.Add(this.lblCurrentWorkOrderJobAndVariant);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance5.TextVAlignAsString = "Bottom";
            this.ultraGroupBox1.HeaderAppearance = appearance5;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(401, 44);
            this.ultraGroupBox1.TabIndex = 8;
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblCurrentWorkOrderJobAndVariant
            // 
            this.lblCurrentWorkOrderJobAndVariant.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentWorkOrderJobAndVariant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentWorkOrderJobAndVariant.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentWorkOrderJobAndVariant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(96)))), ((int)(((byte)(159)))));
            this.lblCurrentWorkOrderJobAndVariant.Location = new System.Drawing.Point(1, 4);
            this.lblCurrentWorkOrderJobAndVariant.Name = "lblCurrentWorkOrderJobAndVariant";
            this.lblCurrentWorkOrderJobAndVariant.Size = new System.Drawing.Size(399, 39);
            this.lblCurrentWorkOrderJobAndVariant.TabIndex = 0;
            this.lblCurrentWorkOrderJobAndVariant.Text = "Work Order Rehabilitation San Francisco, #54385, alternative \"Cheapest\"";
            this.lblCurrentWorkOrderJobAndVariant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pnlWorkOrder);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(401, 647);
            this.splitContainer2.SplitterDistance = 44;
            this.splitContainer2.TabIndex = 8;
            // 
            // PanelForWorkOrderPlanning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PanelForWorkOrderPlanning";
            this.Size = new System.Drawing.Size(401, 647);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpCatalogMethods)).EndInit();
            this.grpCatalogMethods.ResumeLayout(false);
            this.grpCatalogMethods.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treMain)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpCurrentMethod)).EndInit();
            this.grpCurrentMethod.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelDataEntry.ResumeLayout(false);
            this.panelDataEntry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosTotalPrize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosClockTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosClockFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosDistanceTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosDistanceFrom)).EndInit();
            this.pnlWorkOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.Misc.UltraGroupBox grpCurrentMethod;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton cmdMassPlanning;
        private System.Windows.Forms.ComboBox cboRehabCatalog;
        private Infragistics.Win.Misc.UltraGroupBox grpCatalogMethods;
        private Infragistics.Win.UltraWinTree.UltraTree treMain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel panelDataEntry;
        private System.Windows.Forms.NumericUpDown txtPosTotalPrize;
        private System.Windows.Forms.NumericUpDown txtPosPrize;
        private System.Windows.Forms.NumericUpDown txtPosAmount;
        private System.Windows.Forms.NumericUpDown txtPosClockTo;
        private System.Windows.Forms.NumericUpDown txtPosClockFrom;
        private System.Windows.Forms.NumericUpDown txtPosDistanceTo;
        private System.Windows.Forms.Label lblPosDistanceFrom;
        private System.Windows.Forms.Label lblPosDistanceTo;
        private System.Windows.Forms.Label lblPosClockFrom;
        private System.Windows.Forms.Label lblPosClockTo;
        private System.Windows.Forms.Label lblPosAmount;
        private System.Windows.Forms.Label lblPosPrize;
        private System.Windows.Forms.Label lblPosUnit;
        private System.Windows.Forms.Label lblPosTotalPrize;
        private System.Windows.Forms.NumericUpDown txtPosDistanceFrom;
        private System.Windows.Forms.TextBox txtPosUnit;
        private Infragistics.Win.Misc.UltraButton cmdManageBasics;
        private System.Windows.Forms.Label lblPosRemarks;
        private System.Windows.Forms.TextBox txtPosRemarks;
        private System.Windows.Forms.Panel pnlWorkOrder;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label lblCurrentWorkOrderJobAndVariant;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem contextMenuExpandAll;
        private System.Windows.Forms.ToolStripMenuItem contextMenuNewGroup;
        private System.Windows.Forms.ToolStripMenuItem contextMenuDelete;
        private System.Windows.Forms.CheckBox expandAllCheckBox;
    }
}
