#pragma warning disable 1591

namespace TORLATIX.App.ValvaRia.VX
{
    partial class PanelForDocuments
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_MAIN");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_INSP");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_OBS");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_PHOTO");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_VIDEO");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_JOB");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_MAIN");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_MAIN_Add");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_INSP");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_INSP_Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_INSP_AddPressure");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool53 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_JOB");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_JOB_Add");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_OBS");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_AddPhoto");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_AddVideo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_MAIN_Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_INSP_Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_INSP_AddPressure");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_AddVideo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_Delete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_PHOTO");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_SetAs1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_SetAs2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_Delete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_VIDEO");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_VIDEO_Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_VIDEO_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_OBS_AddPhoto");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_SetAs1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_SetAs2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PHOTO_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_VIDEO_Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_VIDEO_Delete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool39 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DROPDOWN_PRJ");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_PRJ_AddPhoto");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_PRJ_AddPhoto");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool45 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_PRJ_PHOTO");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_ChangeCaption");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateLeft");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool68 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_PRJ_PHOTO_SORT");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool69 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_PRJ_PHOTO_MULTI");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool70 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_PRJ_PHOTO_MULTI_LIST");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateRight");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_ChangeCaption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SelectAll");
            this.selectAllstateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SelectAll");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool60 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXTMENU_Document");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_ChangeDocumentCaption");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MoveDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MoveDown");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_SortMode");
            this.sortModeStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_SortMode");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MultiAction");
            this.multiSelectStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MultiAction");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_SaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_Delete");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_ChangeDocumentCaption");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_Open");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_Document_SaveAs");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DROPDOWN_JOB_Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateLeft");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateRight");
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tabPageMain = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlDocMain = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageInsp = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlDocInsp = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageObs = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlDocObs = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPagePrj = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.cmdAddPhoto = new TORLATIX.Core.UI.ButtonBase();
            this.pnlDocPrj = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageJob = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlDocJob = new System.Windows.Forms.FlowLayoutPanel();
            this.cmdCheckSortPhoto = new System.Windows.Forms.CheckBox();
            this.cmdMultiSelectionPhoto = new System.Windows.Forms.CheckBox();
            this.tabJobPos = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlJobPos = new System.Windows.Forms.FlowLayoutPanel();
            this._PanelForDocuments_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tlbrManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PanelForDocuments_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PanelForDocuments_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabPageMain.SuspendLayout();
            this.tabPageInsp.SuspendLayout();
            this.tabPageObs.SuspendLayout();
            this.tabPagePrj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabPageJob.SuspendLayout();
            this.tabJobPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlbrManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.pnlDocMain);
            this.tabPageMain.Location = new System.Drawing.Point(1, 22);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Size = new System.Drawing.Size(716, 322);
            // 
            // pnlDocMain
            // 
            this.pnlDocMain.AutoScroll = true;
            this.pnlDocMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocMain.Location = new System.Drawing.Point(0, 0);
            this.pnlDocMain.Name = "pnlDocMain";
            this.pnlDocMain.Padding = new System.Windows.Forms.Padding(2);
            this.pnlDocMain.Size = new System.Drawing.Size(716, 322);
            this.pnlDocMain.TabIndex = 1;
            // 
            // tabPageInsp
            // 
            this.tabPageInsp.Controls.Add(this.pnlDocInsp);
            this.tabPageInsp.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageInsp.Name = "tabPageInsp";
            this.tabPageInsp.Size = new System.Drawing.Size(716, 322);
            // 
            // pnlDocInsp
            // 
            this.pnlDocInsp.AutoScroll = true;
            this.pnlDocInsp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocInsp.Location = new System.Drawing.Point(0, 0);
            this.pnlDocInsp.Name = "pnlDocInsp";
            this.pnlDocInsp.Padding = new System.Windows.Forms.Padding(2);
            this.pnlDocInsp.Size = new System.Drawing.Size(716, 322);
            this.pnlDocInsp.TabIndex = 1;
            // 
            // tabPageObs
            // 
            this.tabPageObs.Controls.Add(this.pnlDocObs);
            this.tabPageObs.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageObs.Name = "tabPageObs";
            this.tabPageObs.Size = new System.Drawing.Size(716, 322);
            // 
            // pnlDocObs
            // 
            this.pnlDocObs.AutoScroll = true;
            this.pnlDocObs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocObs.Location = new System.Drawing.Point(0, 0);
            this.pnlDocObs.Name = "pnlDocObs";
            this.pnlDocObs.Padding = new System.Windows.Forms.Padding(2);
            this.pnlDocObs.Size = new System.Drawing.Size(716, 322);
            this.pnlDocObs.TabIndex = 0;
            // 
            // tabPagePrj
            // 
            this.tabPagePrj.Controls.Add(this.splitContainer);
            this.tabPagePrj.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPagePrj.Name = "tabPagePrj";
            this.tabPagePrj.Size = new System.Drawing.Size(716, 322);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.cmdAddPhoto);
            this.splitContainer.Panel1.Controls.Add(this.cmdMultiSelectionPhoto);
            this.splitContainer.Panel1.Controls.Add(this.cmdCheckSortPhoto);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pnlDocPrj);
            this.splitContainer.Size = new System.Drawing.Size(716, 322);
            this.splitContainer.SplitterDistance = 86;
            this.splitContainer.TabIndex = 3;
            // 
            // cmdAddPhoto
            // 
            this.cmdAddPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            appearance1.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_add_new;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdAddPhoto.Appearance = appearance1;
            this.cmdAddPhoto.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdAddPhoto.Location = new System.Drawing.Point(16, 13);
            this.cmdAddPhoto.Name = "cmdAddPhoto";
            this.cmdAddPhoto.Size = new System.Drawing.Size(54, 44);
            this.cmdAddPhoto.TabIndex = 7;
            this.cmdAddPhoto.TooltipText = "";
            this.cmdAddPhoto.TooltipTitle = "";
            this.cmdAddPhoto.Click += new System.EventHandler(this.cmdAddPhoto_Click);
            // 
            // cmdCheckSortPhoto
            // 
            this.cmdCheckSortPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.cmdCheckSortPhoto.Appearance = System.Windows.Forms.Appearance.Button;
            this.cmdCheckSortPhoto.CheckedChanged += new System.EventHandler(this.cmdCheckSortPhoto_Changed);
            this.cmdCheckSortPhoto.BackColor = System.Drawing.Color.Transparent;
            this.cmdCheckSortPhoto.Location = new System.Drawing.Point(16, 58);
            this.cmdCheckSortPhoto.Name = "cmdSortPhoto";
            this.cmdCheckSortPhoto.Size = new System.Drawing.Size(54, 44);
            this.cmdCheckSortPhoto.TabIndex = 8;
            // 
            // cmdMultiSelectionPhoto
            // 
            this.cmdMultiSelectionPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.cmdMultiSelectionPhoto.Appearance = System.Windows.Forms.Appearance.Button;
            this.cmdMultiSelectionPhoto.CheckedChanged += new System.EventHandler(this.cmdMultiSelectPhoto_Changed);
            this.cmdMultiSelectionPhoto.BackColor = System.Drawing.Color.Transparent;
            this.cmdMultiSelectionPhoto.Location = new System.Drawing.Point(16, 103);
            this.cmdMultiSelectionPhoto.Name = "cmdMultiDeletePhoto";
            this.cmdMultiSelectionPhoto.Size = new System.Drawing.Size(54, 44);
            this.cmdMultiSelectionPhoto.TabIndex = 9;
            // 
            // pnlDocPrj
            // 
            this.pnlDocPrj.AutoScroll = true;
            this.pnlDocPrj.AutoScrollMargin = new System.Drawing.Size(0, 20);
            this.pnlDocPrj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocPrj.Location = new System.Drawing.Point(0, 0);
            this.pnlDocPrj.Name = "pnlDocPrj";
            this.pnlDocPrj.Padding = new System.Windows.Forms.Padding(2);
            this.pnlDocPrj.Size = new System.Drawing.Size(626, 322);
            this.pnlDocPrj.TabIndex = 2;
            // 
            // tabPageJob
            // 
            this.tabPageJob.Controls.Add(this.pnlDocJob);
            this.tabPageJob.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageJob.Name = "tabPageJob";
            this.tabPageJob.Size = new System.Drawing.Size(716, 322);
            // 
            // pnlDocJob
            // 
            this.pnlDocJob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocJob.Location = new System.Drawing.Point(0, 0);
            this.pnlDocJob.Name = "pnlDocJob";
            this.pnlDocJob.Size = new System.Drawing.Size(716, 322);
            this.pnlDocJob.TabIndex = 0;
            // 
            // tabJobPos
            // 
            this.tabJobPos.Controls.Add(this.pnlJobPos);
            this.tabJobPos.Location = new System.Drawing.Point(-10000, -10000);
            this.tabJobPos.Name = "tabJobPos";
            this.tabJobPos.Size = new System.Drawing.Size(716, 322);
            // 
            // pnlJobPos
            // 
            this.pnlJobPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlJobPos.Location = new System.Drawing.Point(0, 0);
            this.pnlJobPos.Name = "pnlJobPos";
            this.pnlJobPos.Size = new System.Drawing.Size(716, 322);
            this.pnlJobPos.TabIndex = 0;
            // 
            // _PanelForDocuments_Toolbars_Dock_Area_Left
            // 
            this._PanelForDocuments_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PanelForDocuments_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PanelForDocuments_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PanelForDocuments_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PanelForDocuments_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(2, 2);
            this._PanelForDocuments_Toolbars_Dock_Area_Left.Name = "_PanelForDocuments_Toolbars_Dock_Area_Left";
            this._PanelForDocuments_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 345);
            this._PanelForDocuments_Toolbars_Dock_Area_Left.ToolbarsManager = this.tlbrManager;
            // 
            // tlbrManager
            // 
            this.tlbrManager.DesignerFlags = 1;
            this.tlbrManager.DockWithinContainer = this;
            this.tlbrManager.MenuSettings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
            this.tlbrManager.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            popupMenuTool4,
            popupMenuTool6,
            popupMenuTool7,
            popupMenuTool8,
            popupMenuTool10});
            ultraToolbar1.Text = "UltraToolbar1";
            ultraToolbar1.Visible = false;
            this.tlbrManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            popupMenuTool1.SharedPropsInternal.Caption = "DROPDOWN_MAIN";
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2});
            popupMenuTool9.SharedPropsInternal.Caption = "DROPDOWN_INSP";
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            popupMenuTool53.SharedPropsInternal.Caption = "DROPDOWN_JOB";
            popupMenuTool53.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool56});
            popupMenuTool12.SharedPropsInternal.Caption = "DROPDOWN_OBS";
            popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10});
            buttonTool1.SharedPropsInternal.Caption = "Add";
            buttonTool16.SharedPropsInternal.Caption = "Add";
            buttonTool17.SharedPropsInternal.Caption = "Add Pressure Protocol";
            buttonTool20.SharedPropsInternal.Caption = "Add Clip";
            buttonTool23.SharedPropsInternal.Caption = "Edit";
            buttonTool23.SharedPropsInternal.Visible = false;
            buttonTool24.SharedPropsInternal.Caption = "Delete";
            buttonTool24.SharedPropsInternal.Visible = false;
            popupMenuTool18.SharedPropsInternal.Caption = "CONTEXTMENU_Photo";
            popupMenuTool18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14});
            popupMenuTool3.SharedPropsInternal.Caption = "CONTEXTMENU_Video";
            popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool15,
            buttonTool18});
            buttonTool19.SharedPropsInternal.Caption = "Add Photo";
            buttonTool29.SharedPropsInternal.Caption = "Set as Photo 1";
            buttonTool30.SharedPropsInternal.Caption = "Set as Photo 2";
            buttonTool31.SharedPropsInternal.Caption = "Copy";
            buttonTool32.SharedPropsInternal.Caption = "Delete";
            buttonTool33.SharedPropsInternal.Caption = "Copy";
            buttonTool34.SharedPropsInternal.Caption = "Delete";
            popupMenuTool39.SharedPropsInternal.Caption = "DROPDOWN_PRJ";
            popupMenuTool39.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool42});
            buttonTool44.SharedPropsInternal.Caption = "Add Photo";
            popupMenuTool45.SharedPropsInternal.Caption = "CONTEXTMENU_Project_Photo";
            popupMenuTool45.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50,
            buttonTool37,
            buttonTool40,
            this.sortModeStateButtonTool,
            this.multiSelectStateButtonTool});
            buttonTool57.SharedPropsInternal.Caption = "Delete";
            buttonTool58.SharedPropsInternal.Caption = "Change caption";
            popupMenuTool60.SharedPropsInternal.Caption = "CONTEXTMENU_Document";
            popupMenuTool60.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool35,
            buttonTool36,
            buttonTool41,
            buttonTool43});
            popupMenuTool68.SharedPropsInternal.Caption = "CONTEXTMENU_PRJ_PHOTO_SORT";
            popupMenuTool68.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MoveUp"),
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MoveDown"),
            new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_SortMode")});
            popupMenuTool69.SharedPropsInternal.Caption = "CONTEXTMENU_PRJ_PHOTO_MULTI";
            popupMenuTool69.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            this.selectAllstateButtonTool,
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_Delete"),
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateLeft"),
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateRight"),
            new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MultiAction")});
            popupMenuTool70.SharedPropsInternal.Caption = "CONTEXTMENU_PRJ_PHOTO_MULTI_LIST";
            popupMenuTool70.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_Delete"),
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateLeft"),
            new Infragistics.Win.UltraWinToolbars.ButtonTool("CONTEXTMENU_PRJ_PHOTO_RotateRight"),
            new Infragistics.Win.UltraWinToolbars.StateButtonTool("CONTEXTMENU_PRJ_PHOTO_SORT_MultiAction")});
            appearance7.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.delete_document;
            buttonTool63.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            buttonTool63.SharedPropsInternal.Caption = "Delete document";
            appearance8.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.change_document_caption;
            buttonTool61.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            buttonTool61.SharedPropsInternal.Caption = "Change document caption";
            appearance9.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.open_document;
            buttonTool62.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            buttonTool62.SharedPropsInternal.Caption = "Open file";
            appearance10.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.save_document_as;
            buttonTool64.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            buttonTool64.SharedPropsInternal.Caption = "Save As";
            buttonTool6.SharedPropsInternal.Caption = "Add";
            buttonTool51.SharedPropsInternal.Caption = "Rotate left";
            buttonTool52.SharedPropsInternal.Caption = "Rotate right";
            this.tlbrManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool9,
            popupMenuTool53,
            popupMenuTool12,
            buttonTool1,
            buttonTool16,
            buttonTool17,
            buttonTool20,
            buttonTool23,
            buttonTool24,
            popupMenuTool18,
            popupMenuTool3,
            buttonTool19,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool33,
            buttonTool34,
            popupMenuTool39,
            buttonTool44,
            popupMenuTool45,
            buttonTool57,
            buttonTool58,
            popupMenuTool60,
            buttonTool63,
            buttonTool61,
            buttonTool62,
            buttonTool64,
            buttonTool6,
            buttonTool51,
            buttonTool52,
            popupMenuTool68,
            buttonTool39,
            buttonTool38,
            popupMenuTool69,
            stateButtonTool3,
            stateButtonTool1,
            stateButtonTool2,
            popupMenuTool70});
            // 
            // _PanelForDocuments_Toolbars_Dock_Area_Right
            // 
            this._PanelForDocuments_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PanelForDocuments_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._PanelForDocuments_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PanelForDocuments_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PanelForDocuments_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(720, 2);
            this._PanelForDocuments_Toolbars_Dock_Area_Right.Name = "_PanelForDocuments_Toolbars_Dock_Area_Right";
            this._PanelForDocuments_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 345);
            this._PanelForDocuments_Toolbars_Dock_Area_Right.ToolbarsManager = this.tlbrManager;
            // 
            // _PanelForDocuments_Toolbars_Dock_Area_Top
            // 
            this._PanelForDocuments_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PanelForDocuments_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._PanelForDocuments_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PanelForDocuments_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PanelForDocuments_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(2, 2);
            this._PanelForDocuments_Toolbars_Dock_Area_Top.Name = "_PanelForDocuments_Toolbars_Dock_Area_Top";
            this._PanelForDocuments_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(718, 0);
            this._PanelForDocuments_Toolbars_Dock_Area_Top.ToolbarsManager = this.tlbrManager;
            // 
            // _PanelForDocuments_Toolbars_Dock_Area_Bottom
            // 
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(2, 347);
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.Name = "_PanelForDocuments_Toolbars_Dock_Area_Bottom";
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(718, 0);
            this._PanelForDocuments_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tlbrManager;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabMain.Controls.Add(this.tabPageMain);
            this.tabMain.Controls.Add(this.tabPageInsp);
            this.tabMain.Controls.Add(this.tabPageObs);
            this.tabMain.Controls.Add(this.tabPagePrj);
            this.tabMain.Controls.Add(this.tabPageJob);
            this.tabMain.Controls.Add(this.tabJobPos);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(2, 2);
            this.tabMain.Name = "tabMain";
            this.tabMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabMain.Size = new System.Drawing.Size(718, 345);
            this.tabMain.TabIndex = 13;
            ultraTab3.Key = "MAIN";
            ultraTab3.TabPage = this.tabPageMain;
            ultraTab3.Text = "Main objects";
            ultraTab6.Key = "INSP";
            ultraTab6.TabPage = this.tabPageInsp;
            ultraTab6.Text = "Inspection";
            ultraTab7.Key = "OBS";
            ultraTab7.TabPage = this.tabPageObs;
            ultraTab7.Text = "Observation";
            ultraTab1.Key = "PRJ";
            ultraTab1.TabPage = this.tabPagePrj;
            ultraTab1.Text = "Project";
            ultraTab8.Key = "JOB";
            ultraTab8.TabPage = this.tabPageJob;
            ultraTab8.Text = "Job documents";
            ultraTab9.Key = "JOBPOS";
            ultraTab9.TabPage = this.tabJobPos;
            ultraTab9.Text = "Job Position documents";
            this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab6,
            ultraTab7,
            ultraTab1,
            ultraTab8,
            ultraTab9});
            this.tabMain.TabsPerRow = 1;
            this.tabMain.UseAppStyling = false;
            this.tabMain.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.tabMain.Click += new System.EventHandler(this.OnTabMainClick);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(716, 322);
            // 
            // PanelForDocuments
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this._PanelForDocuments_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PanelForDocuments_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PanelForDocuments_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._PanelForDocuments_Toolbars_Dock_Area_Top);
            this.Name = NameOfControl;
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(722, 349);
            this.Load += new System.EventHandler(this.PanelForDocuments_Load);
            this.tabPageMain.ResumeLayout(false);
            this.tabPageInsp.ResumeLayout(false);
            this.tabPageObs.ResumeLayout(false);
            this.tabPagePrj.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tabPageJob.ResumeLayout(false);
            this.tabJobPos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlbrManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
#pragma warning restore 1591
