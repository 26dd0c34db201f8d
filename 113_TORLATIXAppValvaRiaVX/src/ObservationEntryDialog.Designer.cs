namespace TORLATIX.App.ValvaRia.VX
{
    partial class ObservationEntryDialog
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _ObservationEntryDialogAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaLeft;
        private System.Windows.Forms.Panel panelObservation;
        private System.Windows.Forms.Panel panelSearchObservation;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelForVideo;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private TORLATIX.Core.UI.ButtonTextToOSD cmdDisplayObsTextOnOSD;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private System.Windows.Forms.Button buttonSaveAndAdd;
        private System.Windows.Forms.ContextMenuStrip contextMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEdit_Save;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEdit_Cancel;
        private TORLATIX.Core.UI.ButtonSaveLayout buttonSaveLayout;
        private System.Windows.Forms.Label lblOpCode;
        private System.Windows.Forms.Label lblOpCodeText;
        private System.Windows.Forms.TableLayoutPanel ObservationTableLayout;
        private System.Windows.Forms.Panel panelParameter;
        private System.Windows.Forms.TableLayoutPanel obsWrapperTableLayout;
        private System.Windows.Forms.TableLayoutPanel obsTopRowTableLayout;
        private System.Windows.Forms.ToolTip toolTipGrids;
        private System.Windows.Forms.Button buttonOSDResetDist;
        private TORLATIX.Core.UI.ButtonSaveLayout buttonShowHiddenWindows;
        private System.Windows.Forms.Button cmdISTGetValues;
        private System.Windows.Forms.Panel panelObsGrids;
        private System.Windows.Forms.DataGridView dataGridExt3;
        private System.Windows.Forms.DataGridView dataGridExt2;
        private System.Windows.Forms.DataGridView dataGridExt1;
        private System.Windows.Forms.DataGridView dataGridBaseCode;
        private System.Windows.Forms.DataGridView dataGridCodeClass;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObservationEntryDialog));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("cb3da17d-1770-4bf4-a725-0e0b4bc94471"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("f47709e8-547f-453e-bca7-07157043be77"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("cb3da17d-1770-4bf4-a725-0e0b4bc94471"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("df81a9a2-ffec-4731-9494-ca812a3cbf24"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("cb3da17d-1770-4bf4-a725-0e0b4bc94471"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("951ee277-89e5-4029-9bc3-a92b2d56ffb4"), new System.Guid("6fd734eb-1207-458e-a013-2378b0e64901"), -1, new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ee7baf1f-8344-4f75-95e3-70d5f3e4b1e3"), new System.Guid("5b80ddc0-19e3-4d81-b536-d1934c71fcec"), -1, new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6fd734eb-1207-458e-a013-2378b0e64901"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("5b80ddc0-19e3-4d81-b536-d1934c71fcec"));
            this.panelSearchObservation = new System.Windows.Forms.Panel();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelObservation = new System.Windows.Forms.Panel();
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuEdit_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEdit_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.obsWrapperTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.obsTopRowTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblOpCode = new System.Windows.Forms.Label();
            this.lblOpCodeText = new System.Windows.Forms.Label();
            this.ObservationTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.panelParameter = new System.Windows.Forms.Panel();
            this.panelObsGrids = new System.Windows.Forms.Panel();
            this.dataGridExt3 = new System.Windows.Forms.DataGridView();
            this.dataGridExt2 = new System.Windows.Forms.DataGridView();
            this.dataGridExt1 = new System.Windows.Forms.DataGridView();
            this.dataGridBaseCode = new System.Windows.Forms.DataGridView();
            this.dataGridCodeClass = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cmdISTGetValues = new System.Windows.Forms.Button();
            this.buttonShowHiddenWindows = new TORLATIX.Core.UI.ButtonSaveLayout();
            this.buttonOSDResetDist = new System.Windows.Forms.Button();
            this.buttonSaveLayout = new TORLATIX.Core.UI.ButtonSaveLayout();
            this.cmdDisplayObsTextOnOSD = new TORLATIX.Core.UI.ButtonTextToOSD();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonSaveAndAdd = new System.Windows.Forms.Button();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._ObservationEntryDialogUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.toolTipGrids = new System.Windows.Forms.ToolTip(this.components);
            this.panelObservation.SuspendLayout();
            this.contextMenuEdit.SuspendLayout();
            this.obsWrapperTableLayout.SuspendLayout();
            this.obsTopRowTableLayout.SuspendLayout();
            this.ObservationTableLayout.SuspendLayout();
            this.panelObsGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBaseCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCodeClass)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSearchObservation
            // 
            this.panelSearchObservation.Location = new System.Drawing.Point(0, 18);
            this.panelSearchObservation.Name = "panelSearchObservation";
            this.panelSearchObservation.Size = new System.Drawing.Size(351, 225);
            this.panelSearchObservation.TabIndex = 5;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Location = new System.Drawing.Point(0, 18);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(351, 130);
            this.panelForVideo.TabIndex = 7;
            // 
            // panelObservation
            // 
            this.panelObservation.ContextMenuStrip = this.contextMenuEdit;
            this.panelObservation.Controls.Add(this.obsWrapperTableLayout);
            this.panelObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelObservation.Location = new System.Drawing.Point(0, 18);
            this.panelObservation.Margin = new System.Windows.Forms.Padding(0);
            this.panelObservation.Name = "panelObservation";
            this.panelObservation.Size = new System.Drawing.Size(511, 332);
            this.panelObservation.TabIndex = 6;
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuEdit_Save,
            this.contextMenuEdit_Cancel});
            this.contextMenuEdit.Name = "contextMenuEdit";
            this.contextMenuEdit.Size = new System.Drawing.Size(135, 96);
            // 
            // contextMenuEdit_Save
            // 
            this.contextMenuEdit_Save.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Save_32x32;
            this.contextMenuEdit_Save.Name = "contextMenuEdit_Save";
            this.contextMenuEdit_Save.Size = new System.Drawing.Size(134, 46);
            this.contextMenuEdit_Save.Text = "Save";
            // 
            // contextMenuEdit_Cancel
            // 
            this.contextMenuEdit_Cancel.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_2_abbrechen;
            this.contextMenuEdit_Cancel.Name = "contextMenuEdit_Cancel";
            this.contextMenuEdit_Cancel.Size = new System.Drawing.Size(134, 46);
            this.contextMenuEdit_Cancel.Text = "Cancel";
            // 
            // obsWrapperTableLayout
            // 
            this.obsWrapperTableLayout.ColumnCount = 1;
            this.obsWrapperTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsWrapperTableLayout.Controls.Add(this.obsTopRowTableLayout, 0, 0);
            this.obsWrapperTableLayout.Controls.Add(this.ObservationTableLayout, 0, 1);
            this.obsWrapperTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obsWrapperTableLayout.Location = new System.Drawing.Point(0, 0);
            this.obsWrapperTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.obsWrapperTableLayout.Name = "obsWrapperTableLayout";
            this.obsWrapperTableLayout.Padding = new System.Windows.Forms.Padding(5);
            this.obsWrapperTableLayout.RowCount = 2;
            this.obsWrapperTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.obsWrapperTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsWrapperTableLayout.Size = new System.Drawing.Size(511, 332);
            this.obsWrapperTableLayout.TabIndex = 3;
            // 
            // obsTopRowTableLayout
            // 
            this.obsTopRowTableLayout.AutoSize = true;
            this.obsTopRowTableLayout.ColumnCount = 2;
            this.obsTopRowTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.obsTopRowTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsTopRowTableLayout.Controls.Add(this.lblOpCode, 0, 0);
            this.obsTopRowTableLayout.Controls.Add(this.lblOpCodeText, 1, 0);
            this.obsTopRowTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obsTopRowTableLayout.Location = new System.Drawing.Point(5, 5);
            this.obsTopRowTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.obsTopRowTableLayout.Name = "obsTopRowTableLayout";
            this.obsTopRowTableLayout.RowCount = 1;
            this.obsTopRowTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.obsTopRowTableLayout.Size = new System.Drawing.Size(501, 23);
            this.obsTopRowTableLayout.TabIndex = 0;
            // 
            // lblOpCode
            // 
            this.lblOpCode.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpCode.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblOpCode.Location = new System.Drawing.Point(0, 0);
            this.lblOpCode.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpCode.Name = "lblOpCode";
            this.lblOpCode.Size = new System.Drawing.Size(90, 23);
            this.lblOpCode.TabIndex = 0;
            // 
            // lblOpCodeText
            // 
            this.lblOpCodeText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpCodeText.AutoSize = true;
            this.lblOpCodeText.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpCodeText.Location = new System.Drawing.Point(95, 0);
            this.lblOpCodeText.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblOpCodeText.Name = "lblOpCodeText";
            this.lblOpCodeText.Size = new System.Drawing.Size(406, 23);
            this.lblOpCodeText.TabIndex = 2;
            this.lblOpCodeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ObservationTableLayout
            // 
            this.ObservationTableLayout.CausesValidation = false;
            this.ObservationTableLayout.ColumnCount = 2;
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 236F));
            this.ObservationTableLayout.Controls.Add(this.panelParameter, 1, 0);
            this.ObservationTableLayout.Controls.Add(this.panelObsGrids, 0, 0);
            this.ObservationTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObservationTableLayout.Location = new System.Drawing.Point(5, 28);
            this.ObservationTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ObservationTableLayout.Name = "ObservationTableLayout";
            this.ObservationTableLayout.RowCount = 1;
            this.ObservationTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ObservationTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.ObservationTableLayout.Size = new System.Drawing.Size(501, 299);
            this.ObservationTableLayout.TabIndex = 0;
            // 
            // panelParameter
            // 
            this.panelParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelParameter.AutoScroll = true;
            this.panelParameter.Location = new System.Drawing.Point(265, 0);
            this.panelParameter.Margin = new System.Windows.Forms.Padding(0);
            this.panelParameter.Name = "panelParameter";
            this.panelParameter.Size = new System.Drawing.Size(236, 299);
            this.panelParameter.TabIndex = 6;
            // 
            // panelObsGrids
            // 
            this.panelObsGrids.Controls.Add(this.dataGridExt3);
            this.panelObsGrids.Controls.Add(this.dataGridExt2);
            this.panelObsGrids.Controls.Add(this.dataGridExt1);
            this.panelObsGrids.Controls.Add(this.dataGridBaseCode);
            this.panelObsGrids.Controls.Add(this.dataGridCodeClass);
            this.panelObsGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelObsGrids.Location = new System.Drawing.Point(3, 3);
            this.panelObsGrids.Name = "panelObsGrids";
            this.panelObsGrids.Size = new System.Drawing.Size(259, 293);
            this.panelObsGrids.TabIndex = 7;
            this.panelObsGrids.Resize += new System.EventHandler(this.panelObsGrids_Resize);
            // 
            // dataGridExt3
            // 
            this.dataGridExt3.AllowUserToAddRows = false;
            this.dataGridExt3.AllowUserToDeleteRows = false;
            this.dataGridExt3.AllowUserToOrderColumns = true;
            this.dataGridExt3.AllowUserToResizeRows = false;
            this.dataGridExt3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridExt3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridExt3.Location = new System.Drawing.Point(160, 0);
            this.dataGridExt3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt3.MultiSelect = false;
            this.dataGridExt3.Name = "dataGridExt3";
            this.dataGridExt3.ReadOnly = true;
            this.dataGridExt3.RowHeadersWidth = 102;
            this.dataGridExt3.RowTemplate.Height = 24;
            this.dataGridExt3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt3.Size = new System.Drawing.Size(96, 293);
            this.dataGridExt3.TabIndex = 6;
            // 
            // dataGridExt2
            // 
            this.dataGridExt2.AllowUserToAddRows = false;
            this.dataGridExt2.AllowUserToDeleteRows = false;
            this.dataGridExt2.AllowUserToOrderColumns = true;
            this.dataGridExt2.AllowUserToResizeRows = false;
            this.dataGridExt2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridExt2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridExt2.Location = new System.Drawing.Point(120, 0);
            this.dataGridExt2.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt2.MultiSelect = false;
            this.dataGridExt2.Name = "dataGridExt2";
            this.dataGridExt2.ReadOnly = true;
            this.dataGridExt2.RowHeadersWidth = 102;
            this.dataGridExt2.RowTemplate.Height = 24;
            this.dataGridExt2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt2.Size = new System.Drawing.Size(136, 293);
            this.dataGridExt2.TabIndex = 5;
            // 
            // dataGridExt1
            // 
            this.dataGridExt1.AllowUserToAddRows = false;
            this.dataGridExt1.AllowUserToDeleteRows = false;
            this.dataGridExt1.AllowUserToOrderColumns = true;
            this.dataGridExt1.AllowUserToResizeRows = false;
            this.dataGridExt1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridExt1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridExt1.Location = new System.Drawing.Point(80, 0);
            this.dataGridExt1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt1.MultiSelect = false;
            this.dataGridExt1.Name = "dataGridExt1";
            this.dataGridExt1.ReadOnly = true;
            this.dataGridExt1.RowHeadersWidth = 102;
            this.dataGridExt1.RowTemplate.Height = 24;
            this.dataGridExt1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt1.Size = new System.Drawing.Size(176, 293);
            this.dataGridExt1.TabIndex = 4;
            // 
            // dataGridBaseCode
            // 
            this.dataGridBaseCode.AllowUserToAddRows = false;
            this.dataGridBaseCode.AllowUserToDeleteRows = false;
            this.dataGridBaseCode.AllowUserToOrderColumns = true;
            this.dataGridBaseCode.AllowUserToResizeRows = false;
            this.dataGridBaseCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridBaseCode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBaseCode.Location = new System.Drawing.Point(40, 0);
            this.dataGridBaseCode.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridBaseCode.MultiSelect = false;
            this.dataGridBaseCode.Name = "dataGridBaseCode";
            this.dataGridBaseCode.ReadOnly = true;
            this.dataGridBaseCode.RowHeadersWidth = 102;
            this.dataGridBaseCode.RowTemplate.Height = 24;
            this.dataGridBaseCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridBaseCode.Size = new System.Drawing.Size(216, 293);
            this.dataGridBaseCode.TabIndex = 3;
            // 
            // dataGridCodeClass
            // 
            this.dataGridCodeClass.AllowUserToAddRows = false;
            this.dataGridCodeClass.AllowUserToDeleteRows = false;
            this.dataGridCodeClass.AllowUserToOrderColumns = true;
            this.dataGridCodeClass.AllowUserToResizeRows = false;
            this.dataGridCodeClass.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridCodeClass.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCodeClass.Location = new System.Drawing.Point(0, 0);
            this.dataGridCodeClass.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridCodeClass.MultiSelect = false;
            this.dataGridCodeClass.Name = "dataGridCodeClass";
            this.dataGridCodeClass.ReadOnly = true;
            this.dataGridCodeClass.RowHeadersWidth = 102;
            this.dataGridCodeClass.RowTemplate.Height = 24;
            this.dataGridCodeClass.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCodeClass.Size = new System.Drawing.Size(256, 293);
            this.dataGridCodeClass.TabIndex = 2;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.cmdISTGetValues);
            this.panelButtons.Controls.Add(this.buttonShowHiddenWindows);
            this.panelButtons.Controls.Add(this.buttonOSDResetDist);
            this.panelButtons.Controls.Add(this.buttonSaveLayout);
            this.panelButtons.Controls.Add(this.cmdDisplayObsTextOnOSD);
            this.panelButtons.Controls.Add(this.buttonCancel1);
            this.panelButtons.Controls.Add(this.buttonSaveAndAdd);
            this.panelButtons.Controls.Add(this.buttonOK1);
            this.panelButtons.Location = new System.Drawing.Point(0, 18);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(511, 23);
            this.panelButtons.TabIndex = 7;
            // 
            // cmdISTGetValues
            // 
            this.cmdISTGetValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdISTGetValues.Location = new System.Drawing.Point(89, 6);
            this.cmdISTGetValues.Margin = new System.Windows.Forms.Padding(2);
            this.cmdISTGetValues.Name = "cmdISTGetValues";
            this.cmdISTGetValues.Size = new System.Drawing.Size(66, 40);
            this.cmdISTGetValues.TabIndex = 10;
            this.cmdISTGetValues.Text = "IST";
            this.cmdISTGetValues.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdISTGetValues.UseVisualStyleBackColor = true;
            this.cmdISTGetValues.Click += new System.EventHandler(this.cmdISTGetValues_Click);
            // 
            // buttonShowHiddenWindows
            // 
            this.buttonShowHiddenWindows.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowHiddenWindows.Image")));
            this.buttonShowHiddenWindows.Location = new System.Drawing.Point(76, 6);
            this.buttonShowHiddenWindows.Name = "buttonShowHiddenWindows";
            this.buttonShowHiddenWindows.Size = new System.Drawing.Size(66, 40);
            this.buttonShowHiddenWindows.TabIndex = 9;
            this.buttonShowHiddenWindows.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonShowHiddenWindows.UseVisualStyleBackColor = true;
            this.buttonShowHiddenWindows.Click += new System.EventHandler(this.buttonShowHiddenWindows_Click);
            // 
            // buttonOSDResetDist
            // 
            this.buttonOSDResetDist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOSDResetDist.Image = ((System.Drawing.Image)(resources.GetObject("buttonOSDResetDist.Image")));
            this.buttonOSDResetDist.Location = new System.Drawing.Point(159, 6);
            this.buttonOSDResetDist.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOSDResetDist.Name = "buttonOSDResetDist";
            this.buttonOSDResetDist.Size = new System.Drawing.Size(66, 40);
            this.buttonOSDResetDist.TabIndex = 7;
            this.buttonOSDResetDist.UseVisualStyleBackColor = true;
            this.buttonOSDResetDist.Click += new System.EventHandler(this.buttonOSDResetDist_Click);
            // 
            // buttonSaveLayout
            // 
            this.buttonSaveLayout.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveLayout.Image")));
            this.buttonSaveLayout.Location = new System.Drawing.Point(6, 6);
            this.buttonSaveLayout.Name = "buttonSaveLayout";
            this.buttonSaveLayout.Size = new System.Drawing.Size(66, 40);
            this.buttonSaveLayout.TabIndex = 6;
            this.buttonSaveLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSaveLayout.UseVisualStyleBackColor = true;
            // 
            // cmdDisplayObsTextOnOSD
            // 
            this.cmdDisplayObsTextOnOSD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDisplayObsTextOnOSD.Image = ((System.Drawing.Image)(resources.GetObject("cmdDisplayObsTextOnOSD.Image")));
            this.cmdDisplayObsTextOnOSD.Location = new System.Drawing.Point(229, 6);
            this.cmdDisplayObsTextOnOSD.Margin = new System.Windows.Forms.Padding(2);
            this.cmdDisplayObsTextOnOSD.Name = "cmdDisplayObsTextOnOSD";
            this.cmdDisplayObsTextOnOSD.Size = new System.Drawing.Size(66, 40);
            this.cmdDisplayObsTextOnOSD.TabIndex = 5;
            this.cmdDisplayObsTextOnOSD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDisplayObsTextOnOSD.UseVisualStyleBackColor = true;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(439, 6);
            this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(66, 40);
            this.buttonCancel1.TabIndex = 4;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // buttonSaveAndAdd
            // 
            this.buttonSaveAndAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveAndAdd.Enabled = false;
            this.buttonSaveAndAdd.Location = new System.Drawing.Point(299, 6);
            this.buttonSaveAndAdd.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSaveAndAdd.Name = "buttonSaveAndAdd";
            this.buttonSaveAndAdd.Size = new System.Drawing.Size(66, 40);
            this.buttonSaveAndAdd.TabIndex = 3;
            this.buttonSaveAndAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSaveAndAdd.UseVisualStyleBackColor = true;
            this.buttonSaveAndAdd.Click += new System.EventHandler(this.buttonSaveAndAdd_Click);
            // 
            // buttonOK1
            // 
            this.buttonOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(369, 6);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(66, 40);
            this.buttonOK1.TabIndex = 3;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            dockAreaPane1.DockedBefore = new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3");
            dockableControlPane1.Control = this.panelSearchObservation;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(72, 44, 160, 84);
            dockableControlPane1.Size = new System.Drawing.Size(100, 123);
            dockableControlPane1.Text = "panelSearchObservation";
            dockableControlPane2.Control = this.panelForVideo;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(416, 44, 160, 84);
            dockableControlPane2.Size = new System.Drawing.Size(100, 75);
            dockableControlPane2.Text = "panelForVideo";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockAreaPane1.SelectedTabIndex = 1;
            dockAreaPane1.Size = new System.Drawing.Size(351, 396);
            dockAreaPane2.DockedBefore = new System.Guid("6fd734eb-1207-458e-a013-2378b0e64901");
            dockableControlPane3.Control = this.panelObservation;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(508, 40, 160, 84);
            dockableControlPane3.Size = new System.Drawing.Size(100, 179);
            dockableControlPane3.Text = "panelObservation";
            dockableControlPane4.Control = this.panelButtons;
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(364, 176, 160, 48);
            dockableControlPane4.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Size = new System.Drawing.Size(100, 21);
            dockableControlPane4.Text = "panelButtons";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3,
            dockableControlPane4});
            dockAreaPane2.SelectedTabIndex = 1;
            dockAreaPane2.Size = new System.Drawing.Size(511, 396);
            dockAreaPane2.UnfilledSize = new System.Drawing.Size(712, 100);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane3.DockedBefore = new System.Guid("5b80ddc0-19e3-4d81-b536-d1934c71fcec");
            dockAreaPane3.FloatingLocation = new System.Drawing.Point(2209, 372);
            dockAreaPane3.Size = new System.Drawing.Size(712, 376);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(712, 376);
            dockAreaPane4.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(2360, 59);
            dockAreaPane4.Size = new System.Drawing.Size(712, 452);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(712, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaLeft
            // 
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Name = "_ObservationEntryDialogUnpinnedTabAreaLeft";
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 396);
            this._ObservationEntryDialogUnpinnedTabAreaLeft.TabIndex = 0;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaRight
            // 
            this._ObservationEntryDialogUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._ObservationEntryDialogUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaRight.Location = new System.Drawing.Point(867, 0);
            this._ObservationEntryDialogUnpinnedTabAreaRight.Name = "_ObservationEntryDialogUnpinnedTabAreaRight";
            this._ObservationEntryDialogUnpinnedTabAreaRight.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 396);
            this._ObservationEntryDialogUnpinnedTabAreaRight.TabIndex = 1;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaTop
            // 
            this._ObservationEntryDialogUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._ObservationEntryDialogUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogUnpinnedTabAreaTop.Name = "_ObservationEntryDialogUnpinnedTabAreaTop";
            this._ObservationEntryDialogUnpinnedTabAreaTop.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaTop.Size = new System.Drawing.Size(867, 0);
            this._ObservationEntryDialogUnpinnedTabAreaTop.TabIndex = 2;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaBottom
            // 
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 396);
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Name = "_ObservationEntryDialogUnpinnedTabAreaBottom";
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Size = new System.Drawing.Size(867, 0);
            this._ObservationEntryDialogUnpinnedTabAreaBottom.TabIndex = 3;
            // 
            // _ObservationEntryDialogAutoHideControl
            // 
            this._ObservationEntryDialogAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogAutoHideControl.Name = "_ObservationEntryDialogAutoHideControl";
            this._ObservationEntryDialogAutoHideControl.Owner = this.dockManager;
            this._ObservationEntryDialogAutoHideControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._ObservationEntryDialogAutoHideControl.TabIndex = 4;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea1.Size = new System.Drawing.Size(356, 396);
            this.windowDockingArea1.TabIndex = 8;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.panelSearchObservation);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(351, 243);
            this.dockableWindow2.TabIndex = 9;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.panelForVideo);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 248);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(351, 148);
            this.dockableWindow1.TabIndex = 10;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.panelObservation);
            this.dockableWindow4.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(511, 350);
            this.dockableWindow4.TabIndex = 11;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.panelButtons);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 355);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(511, 41);
            this.dockableWindow3.TabIndex = 12;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow3);
            this.windowDockingArea4.Controls.Add(this.dockableWindow4);
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(356, 0);
            this.windowDockingArea4.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea4.Size = new System.Drawing.Size(511, 396);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea3.Size = new System.Drawing.Size(712, 376);
            this.windowDockingArea3.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(247, 0);
            this.windowDockingArea5.Margin = new System.Windows.Forms.Padding(4);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea5.Size = new System.Drawing.Size(712, 452);
            this.windowDockingArea5.TabIndex = 10;
            // 
            // toolTipGrids
            // 
            this.toolTipGrids.OwnerDraw = true;
            // 
            // ObservationEntryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel1;
            this.ClientSize = new System.Drawing.Size(867, 396);
            this.Controls.Add(this._ObservationEntryDialogAutoHideControl);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaBottom);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaTop);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaRight);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaLeft);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ObservationEntryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "0";
            this.panelObservation.ResumeLayout(false);
            this.contextMenuEdit.ResumeLayout(false);
            this.obsWrapperTableLayout.ResumeLayout(false);
            this.obsWrapperTableLayout.PerformLayout();
            this.obsTopRowTableLayout.ResumeLayout(false);
            this.obsTopRowTableLayout.PerformLayout();
            this.ObservationTableLayout.ResumeLayout(false);
            this.panelObsGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBaseCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCodeClass)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
