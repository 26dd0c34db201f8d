using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Shows a datasource to the user
    /// </summary>
    public partial class GridContainer : UserControl , IGridContainer
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuList_New = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_MultipleAction = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Validate = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_ExecuteQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_CopyFileName = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_CopyFilePath = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_OpenContainingFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_AddNewRevertInspection = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_TransferData = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_AddDeleteContext_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuList_AddContext = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_DeleteContext = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Meta_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuList_SetDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuEdit_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEdit_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdLiveVideoPA = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.splitPanelEdit = new System.Windows.Forms.SplitContainer();
            this.grdEdit = new TORLATIX.ValvaRia.GridEdit();
            this.splitPanelEditBottom = new System.Windows.Forms.SplitContainer();
            this.pnlEditFunctions = new System.Windows.Forms.Panel();
            this.cmdMoveFirst = new Infragistics.Win.Misc.UltraButton();
            this.cmdMovePrevious = new Infragistics.Win.Misc.UltraButton();
            this.cmdGoToMainSection = new Infragistics.Win.Misc.UltraButton();
            this.cmdMoveNext = new Infragistics.Win.Misc.UltraButton();
            this.cmdMoveLast = new Infragistics.Win.Misc.UltraButton();
            this.cmdEditSave = new Infragistics.Win.Misc.UltraButton();
            this.cmdEditCancel = new Infragistics.Win.Misc.UltraButton();
            this.panelNoRecords = new System.Windows.Forms.Panel();
            this.lblNoRecords = new System.Windows.Forms.Label();
            this.pnlList = new System.Windows.Forms.Panel();
            this.splitPanelList = new System.Windows.Forms.SplitContainer();
            this.grdList = new TORLATIX.ValvaRia.GridList();
            this.splitPanelListBottom = new System.Windows.Forms.SplitContainer();
            this.cboInspection = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.pnlListFunctions = new System.Windows.Forms.FlowLayoutPanel();
            this.cmdListDelete = new Infragistics.Win.Misc.UltraButton();
            this.cmdListPaste = new Infragistics.Win.Misc.UltraButton();
            this.cmdListCopy = new Infragistics.Win.Misc.UltraButton();
            this.cmdListEdit = new Infragistics.Win.Misc.UltraButton();
            this.cmdListNew = new Infragistics.Win.Misc.UltraButton();
            this.cmdListMultipleAction = new Infragistics.Win.Misc.UltraButton();
            this.cmdListValidate = new Infragistics.Win.Misc.UltraButton();
            this.cmdListExecuteQuery = new Infragistics.Win.Misc.UltraButton();
            this.cmdListSetDefault = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddNewRevertInspection = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddInspection = new Infragistics.Win.Misc.UltraButton();
            this.cmdTransferData = new Infragistics.Win.Misc.UltraButton();
            this.cmdListMoveLast = new Infragistics.Win.Misc.UltraButton();
            this.cmdListMoveNext = new Infragistics.Win.Misc.UltraButton();
            this.cmdGoToMain = new Infragistics.Win.Misc.UltraButton();
            this.cmdListMovePrevious = new Infragistics.Win.Misc.UltraButton();
            this.cmdListMoveFirst = new Infragistics.Win.Misc.UltraButton();
            this.contextMenuList.SuspendLayout();
            this.contextMenuEdit.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEdit)).BeginInit();
            this.splitPanelEdit.Panel1.SuspendLayout();
            this.splitPanelEdit.Panel2.SuspendLayout();
            this.splitPanelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEditBottom)).BeginInit();
            this.splitPanelEditBottom.Panel2.SuspendLayout();
            this.splitPanelEditBottom.SuspendLayout();
            this.pnlEditFunctions.SuspendLayout();
            this.panelNoRecords.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelList)).BeginInit();
            this.splitPanelList.Panel1.SuspendLayout();
            this.splitPanelList.Panel2.SuspendLayout();
            this.splitPanelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelListBottom)).BeginInit();
            this.splitPanelListBottom.Panel1.SuspendLayout();
            this.splitPanelListBottom.Panel2.SuspendLayout();
            this.splitPanelListBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboInspection)).BeginInit();
            this.pnlListFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuList
            // 
            this.contextMenuList.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuList_New,
            this.contextMenuList_Edit,
            this.contextMenuList_Copy,
            this.contextMenuList_Paste,
            this.contextMenuList_Delete,
            this.contextMenuList_MultipleAction,
            this.contextMenuList_Validate,
            this.contextMenuList_ExecuteQuery,
            this.contextMenuList_CopyFileName,
            this.contextMenuList_CopyFilePath,
            this.contextMenuList_OpenContainingFolder,
            this.contextMenuList_AddNewRevertInspection,
            this.contextMenuList_TransferData,
            this.contextMenuList_AddDeleteContext_Separator,
            this.contextMenuList_AddContext,
            this.contextMenuList_DeleteContext,
            this.contextMenuList_Meta_Separator,
            this.contextMenuList_SetDefault});
            this.contextMenuList.Name = "contextMenuList";
            this.contextMenuList.Size = new System.Drawing.Size(284, 518);
            // 
            // contextMenuList_New
            // 
            this.contextMenuList_New.Name = "contextMenuList_New";
            this.contextMenuList_New.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_New.Text = "New";
            // 
            // contextMenuList_Edit
            // 
            this.contextMenuList_Edit.Name = "contextMenuList_Edit";
            this.contextMenuList_Edit.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_Edit.Text = "Edit";
            // 
            // contextMenuList_Copy
            // 
            this.contextMenuList_Copy.Name = "contextMenuList_Copy";
            this.contextMenuList_Copy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.contextMenuList_Copy.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_Copy.Text = "Copy";
            // 
            // contextMenuList_Paste
            // 
            this.contextMenuList_Paste.Name = "contextMenuList_Paste";
            this.contextMenuList_Paste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.contextMenuList_Paste.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_Paste.Text = "Paste";
            // 
            // contextMenuList_Delete
            // 
            this.contextMenuList_Delete.Name = "contextMenuList_Delete";
            this.contextMenuList_Delete.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_Delete.Text = "Delete";
            // 
            // contextMenuList_MultipleAction
            // 
            this.contextMenuList_MultipleAction.Name = "contextMenuList_MultipleAction";
            this.contextMenuList_MultipleAction.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_MultipleAction.Text = "Multiple Action";
            // 
            // contextMenuList_Validate
            // 
            this.contextMenuList_Validate.Name = "contextMenuList_Validate";
            this.contextMenuList_Validate.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_Validate.Text = "Validate";
            // 
            // contextMenuList_ExecuteQuery
            // 
            this.contextMenuList_ExecuteQuery.Name = "contextMenuList_ExecuteQuery";
            this.contextMenuList_ExecuteQuery.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_ExecuteQuery.Text = "ExecuteQuery";
            // 
            // contextMenuList_CopyFileName
            // 
            this.contextMenuList_CopyFileName.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.copy_filename;
            this.contextMenuList_CopyFileName.Name = "contextMenuList_CopyFileName";
            this.contextMenuList_CopyFileName.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_CopyFileName.Text = "Copy file name";
            this.contextMenuList_CopyFileName.Click += new System.EventHandler(this.contextMenuList_CopyFileName_Click);
            // 
            // contextMenuList_CopyFilePath
            // 
            this.contextMenuList_CopyFilePath.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.copy_file_path;
            this.contextMenuList_CopyFilePath.Name = "contextMenuList_CopyFilePath";
            this.contextMenuList_CopyFilePath.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_CopyFilePath.Text = "Copy file path";
            this.contextMenuList_CopyFilePath.Click += new System.EventHandler(this.contextMenuList_CopyFilePath_Click);
            // 
            // contextMenuList_OpenContainingFolder
            // 
            this.contextMenuList_OpenContainingFolder.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.open_containing_folder;
            this.contextMenuList_OpenContainingFolder.Name = "contextMenuList_OpenContainingFolder";
            this.contextMenuList_OpenContainingFolder.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_OpenContainingFolder.Text = "Open containing folder";
            this.contextMenuList_OpenContainingFolder.Click += new System.EventHandler(this.contextMenuList_OpenContainingFolder_Click);
            // 
            // contextMenuList_AddNewRevertInspection
            // 
            this.contextMenuList_AddNewRevertInspection.Name = "contextMenuList_AddNewRevertInspection";
            this.contextMenuList_AddNewRevertInspection.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_AddNewRevertInspection.Text = "Create new inspection from other side";
            // 
            // contextMenuList_TransferData
            // 
            this.contextMenuList_TransferData.Name = "contextMenuList_TransferData";
            this.contextMenuList_TransferData.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_TransferData.Text = "Transfer data";
            this.contextMenuList_TransferData.Click += new System.EventHandler(this.cmdTransferData_Click);
            // 
            // contextMenuList_AddDeleteContext_Separator
            // 
            this.contextMenuList_AddDeleteContext_Separator.Name = "contextMenuList_AddDeleteContext_Separator";
            this.contextMenuList_AddDeleteContext_Separator.Size = new System.Drawing.Size(280, 6);
            // 
            // contextMenuList_AddContext
            // 
            this.contextMenuList_AddContext.Name = "contextMenuList_AddContext";
            this.contextMenuList_AddContext.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_AddContext.Text = "Add Photo";
            this.contextMenuList_AddContext.Visible = false;
            this.contextMenuList_AddContext.Click += new System.EventHandler(this.contextMenuList_AddContext_Click);
            // 
            // contextMenuList_DeleteContext
            // 
            this.contextMenuList_DeleteContext.Name = "contextMenuList_DeleteContext";
            this.contextMenuList_DeleteContext.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_DeleteContext.Text = "Delete Photo";
            this.contextMenuList_DeleteContext.Visible = false;
            this.contextMenuList_DeleteContext.Click += new System.EventHandler(this.contextMenuList_DeleteContext_Click);
            // 
            // contextMenuList_Meta_Separator
            // 
            this.contextMenuList_Meta_Separator.Name = "contextMenuList_Meta_Separator";
            this.contextMenuList_Meta_Separator.Size = new System.Drawing.Size(280, 6);
            // 
            // contextMenuList_SetDefault
            // 
            this.contextMenuList_SetDefault.Name = "contextMenuList_SetDefault";
            this.contextMenuList_SetDefault.Size = new System.Drawing.Size(283, 30);
            this.contextMenuList_SetDefault.Text = "Set default";
            this.contextMenuList_SetDefault.Visible = false;
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuEdit_Save,
            this.contextMenuEdit_Cancel});
            this.contextMenuEdit.Name = "contextMenuEdit";
            this.contextMenuEdit.Size = new System.Drawing.Size(111, 48);
            // 
            // contextMenuEdit_Save
            // 
            this.contextMenuEdit_Save.Name = "contextMenuEdit_Save";
            this.contextMenuEdit_Save.Size = new System.Drawing.Size(110, 22);
            this.contextMenuEdit_Save.Text = "Save";
            // 
            // contextMenuEdit_Cancel
            // 
            this.contextMenuEdit_Cancel.Name = "contextMenuEdit_Cancel";
            this.contextMenuEdit_Cancel.Size = new System.Drawing.Size(110, 22);
            this.contextMenuEdit_Cancel.Text = "Cancel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Red;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 308);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(699, 28);
            this.panel1.TabIndex = 26;
            // 
            // cmdLiveVideoPA
            // 
            this.cmdLiveVideoPA.AcceptsFocus = false;
            this.cmdLiveVideoPA.Location = new System.Drawing.Point(60, 2);
            this.cmdLiveVideoPA.Name = "cmdLiveVideoPA";
            this.cmdLiveVideoPA.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoPA.TabIndex = 12;
            // 
            // ultraButton2
            // 
            this.ultraButton2.AcceptsFocus = false;
            this.ultraButton2.Location = new System.Drawing.Point(108, 2);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(24, 24);
            this.ultraButton2.TabIndex = 14;
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.splitPanelEdit);
            this.pnlEdit.Location = new System.Drawing.Point(8, 248);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(512, 260);
            this.pnlEdit.TabIndex = 29;
            // 
            // splitPanelEdit
            // 
            this.splitPanelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelEdit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitPanelEdit.IsSplitterFixed = true;
            this.splitPanelEdit.Location = new System.Drawing.Point(0, 0);
            this.splitPanelEdit.Name = "splitPanelEdit";
            this.splitPanelEdit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPanelEdit.Panel1
            // 
            this.splitPanelEdit.Panel1.Controls.Add(this.grdEdit);
            // 
            // splitPanelEdit.Panel2
            // 
            this.splitPanelEdit.Panel2.Controls.Add(this.splitPanelEditBottom);
            this.splitPanelEdit.Size = new System.Drawing.Size(512, 260);
            this.splitPanelEdit.SplitterDistance = 231;
            this.splitPanelEdit.TabIndex = 0;
            // 
            // grdEdit
            // 
            this.grdEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEdit.IsNewRecord = false;
            this.grdEdit.Location = new System.Drawing.Point(0, 0);
            this.grdEdit.Margin = new System.Windows.Forms.Padding(4);
            this.grdEdit.Name = "grdEdit";
            this.grdEdit.NextGridEdit = null;
            this.grdEdit.PreviousGridEdit = null;
            this.grdEdit.ProgView = "";
            this.grdEdit.Size = new System.Drawing.Size(512, 231);
            this.grdEdit.TabIndex = 29;
            this.grdEdit.ThemeColor = System.Drawing.Color.Empty;
            this.grdEdit.ThemeFont = null;
            this.grdEdit.ThemeHeadFont = null;
            // 
            // splitPanelEditBottom
            // 
            this.splitPanelEditBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelEditBottom.Location = new System.Drawing.Point(0, 0);
            this.splitPanelEditBottom.Name = "splitPanelEditBottom";
            // 
            // splitPanelEditBottom.Panel2
            // 
            this.splitPanelEditBottom.Panel2.Controls.Add(this.pnlEditFunctions);
            this.splitPanelEditBottom.Size = new System.Drawing.Size(512, 25);
            this.splitPanelEditBottom.SplitterDistance = 152;
            this.splitPanelEditBottom.TabIndex = 0;
            // 
            // pnlEditFunctions
            // 
            this.pnlEditFunctions.Controls.Add(this.cmdMoveFirst);
            this.pnlEditFunctions.Controls.Add(this.cmdMovePrevious);
            this.pnlEditFunctions.Controls.Add(this.cmdGoToMainSection);
            this.pnlEditFunctions.Controls.Add(this.cmdMoveNext);
            this.pnlEditFunctions.Controls.Add(this.cmdMoveLast);
            this.pnlEditFunctions.Controls.Add(this.cmdEditSave);
            this.pnlEditFunctions.Controls.Add(this.cmdEditCancel);
            this.pnlEditFunctions.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlEditFunctions.Location = new System.Drawing.Point(174, 0);
            this.pnlEditFunctions.Name = "pnlEditFunctions";
            this.pnlEditFunctions.Size = new System.Drawing.Size(182, 25);
            this.pnlEditFunctions.TabIndex = 0;
            // 
            // cmdMoveFirst
            // 
            this.cmdMoveFirst.AcceptsFocus = false;
            this.cmdMoveFirst.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdMoveFirst.Location = new System.Drawing.Point(14, 0);
            this.cmdMoveFirst.Name = "cmdMoveFirst";
            this.cmdMoveFirst.Size = new System.Drawing.Size(24, 25);
            this.cmdMoveFirst.TabIndex = 24;
            this.cmdMoveFirst.Click += new System.EventHandler(this.cmdMoveFirst_Click);
            // 
            // cmdMovePrevious
            // 
            this.cmdMovePrevious.AcceptsFocus = false;
            this.cmdMovePrevious.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdMovePrevious.Location = new System.Drawing.Point(38, 0);
            this.cmdMovePrevious.Name = "cmdMovePrevious";
            this.cmdMovePrevious.Size = new System.Drawing.Size(24, 25);
            this.cmdMovePrevious.TabIndex = 23;
            this.cmdMovePrevious.Click += new System.EventHandler(this.cmdMovePrevious_Click);
            // 
            // cmdGoToMainSection
            // 
            this.cmdGoToMainSection.AcceptsFocus = false;
            this.cmdGoToMainSection.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdGoToMainSection.Location = new System.Drawing.Point(62, 0);
            this.cmdGoToMainSection.Name = "cmdGoToMainSection";
            this.cmdGoToMainSection.Size = new System.Drawing.Size(24, 25);
            this.cmdGoToMainSection.TabIndex = 22;
            this.cmdGoToMainSection.Click += new System.EventHandler(this.cmdGoToMainSection_Click);
            // 
            // cmdMoveNext
            // 
            this.cmdMoveNext.AcceptsFocus = false;
            this.cmdMoveNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdMoveNext.Location = new System.Drawing.Point(86, 0);
            this.cmdMoveNext.Name = "cmdMoveNext";
            this.cmdMoveNext.Size = new System.Drawing.Size(24, 25);
            this.cmdMoveNext.TabIndex = 21;
            this.cmdMoveNext.Click += new System.EventHandler(this.cmdMoveNext_Click);
            // 
            // cmdMoveLast
            // 
            this.cmdMoveLast.AcceptsFocus = false;
            this.cmdMoveLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdMoveLast.Location = new System.Drawing.Point(110, 0);
            this.cmdMoveLast.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.cmdMoveLast.Name = "cmdMoveLast";
            this.cmdMoveLast.Size = new System.Drawing.Size(24, 25);
            this.cmdMoveLast.TabIndex = 20;
            this.cmdMoveLast.Click += new System.EventHandler(this.cmdMoveLast_Click);
            // 
            // cmdEditSave
            // 
            this.cmdEditSave.AcceptsFocus = false;
            this.cmdEditSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdEditSave.Location = new System.Drawing.Point(134, 0);
            this.cmdEditSave.Name = "cmdEditSave";
            this.cmdEditSave.Size = new System.Drawing.Size(24, 25);
            this.cmdEditSave.TabIndex = 18;
            // 
            // cmdEditCancel
            // 
            this.cmdEditCancel.AcceptsFocus = false;
            this.cmdEditCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdEditCancel.Location = new System.Drawing.Point(158, 0);
            this.cmdEditCancel.Name = "cmdEditCancel";
            this.cmdEditCancel.Size = new System.Drawing.Size(24, 25);
            this.cmdEditCancel.TabIndex = 19;
            // 
            // panelNoRecords
            // 
            this.panelNoRecords.AutoSize = true;
            this.panelNoRecords.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelNoRecords.BackColor = System.Drawing.Color.White;
            this.panelNoRecords.Controls.Add(this.lblNoRecords);
            this.panelNoRecords.Location = new System.Drawing.Point(8, 36);
            this.panelNoRecords.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelNoRecords.Name = "panelNoRecords";
            this.panelNoRecords.Size = new System.Drawing.Size(565, 21);
            this.panelNoRecords.TabIndex = 28;
            this.panelNoRecords.Visible = false;
            // 
            // lblNoRecords
            // 
            this.lblNoRecords.AutoSize = true;
            this.lblNoRecords.BackColor = System.Drawing.Color.Transparent;
            this.lblNoRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoRecords.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblNoRecords.Location = new System.Drawing.Point(0, 4);
            this.lblNoRecords.Name = "lblNoRecords";
            this.lblNoRecords.Size = new System.Drawing.Size(562, 17);
            this.lblNoRecords.TabIndex = 0;
            this.lblNoRecords.Text = "Keine Daten vorhanden. Drücken Sie [einfügen] um einen neuen Datensatz zu erfasse" +
    "n";
            // 
            // pnlList
            // 
            this.pnlList.AllowDrop = true;
            this.pnlList.Controls.Add(this.splitPanelList);
            this.pnlList.Location = new System.Drawing.Point(8, 8);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(1162, 236);
            this.pnlList.TabIndex = 30;
            this.pnlList.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlList_DragDrop);
            this.pnlList.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlList_DragEnter);
            this.pnlList.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlList_DragOver);
            // 
            // splitPanelList
            // 
            this.splitPanelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelList.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitPanelList.IsSplitterFixed = true;
            this.splitPanelList.Location = new System.Drawing.Point(0, 0);
            this.splitPanelList.Name = "splitPanelList";
            this.splitPanelList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPanelList.Panel1
            // 
            this.splitPanelList.Panel1.AllowDrop = true;
            this.splitPanelList.Panel1.Controls.Add(this.panelNoRecords);
            this.splitPanelList.Panel1.Controls.Add(this.grdList);
            this.splitPanelList.Panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragDrop);
            this.splitPanelList.Panel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragEnter);
            this.splitPanelList.Panel1.DragOver += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragOver);
            // 
            // splitPanelList.Panel2
            // 
            this.splitPanelList.Panel2.AllowDrop = true;
            this.splitPanelList.Panel2.Controls.Add(this.splitPanelListBottom);
            this.splitPanelList.Panel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragDrop);
            this.splitPanelList.Panel2.DragEnter += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragEnter);
            this.splitPanelList.Panel2.DragOver += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragOver);
            this.splitPanelList.Size = new System.Drawing.Size(1162, 236);
            this.splitPanelList.SplitterDistance = 206;
            this.splitPanelList.TabIndex = 1;
            this.splitPanelList.DragDrop += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragDrop);
            this.splitPanelList.DragEnter += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragEnter);
            this.splitPanelList.DragOver += new System.Windows.Forms.DragEventHandler(this.SplitPanel1_DragOver);
            // 
            // grdList
            // 
            this.grdList.AllowDrop = true;
            this.grdList.CurrentObject = null;
            this.grdList.CurrentObjectKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdList.DontFireRecordChange = false;
            this.grdList.IsMultipleActionMode = false;
            this.grdList.Location = new System.Drawing.Point(0, 0);
            this.grdList.Margin = new System.Windows.Forms.Padding(4);
            this.grdList.Name = "grdList";
            this.grdList.ProgView = "";
            this.grdList.Size = new System.Drawing.Size(1162, 206);
            this.grdList.TabIndex = 29;
            this.grdList.ThemeColor = System.Drawing.Color.Empty;
            this.grdList.ThemeFont = null;
            this.grdList.ThemeHeadFont = null;
            this.grdList.UseNewGridDatasource = false;
            this.grdList.ViewOnly = false;
            this.grdList.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdList_DragDrop);
            this.grdList.DragEnter += new System.Windows.Forms.DragEventHandler(this.grdList_DragEnter);
            this.grdList.DragOver += new System.Windows.Forms.DragEventHandler(this.grdList_DragOver);
            // 
            // splitPanelListBottom
            // 
            this.splitPanelListBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelListBottom.Location = new System.Drawing.Point(0, 0);
            this.splitPanelListBottom.Name = "splitPanelListBottom";
            // 
            // splitPanelListBottom.Panel1
            // 
            this.splitPanelListBottom.Panel1.Controls.Add(this.cboInspection);
            // 
            // splitPanelListBottom.Panel2
            // 
            this.splitPanelListBottom.Panel2.Controls.Add(this.pnlListFunctions);
            this.splitPanelListBottom.Size = new System.Drawing.Size(1162, 26);
            this.splitPanelListBottom.SplitterDistance = 594;
            this.splitPanelListBottom.TabIndex = 0;
            // 
            // cboInspection
            // 
            this.cboInspection.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.cboInspection.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cboInspection.Location = new System.Drawing.Point(4, 0);
            this.cboInspection.Name = "cboInspection";
            this.cboInspection.ReadOnly = true;
            this.cboInspection.Size = new System.Drawing.Size(276, 22);
            this.cboInspection.TabIndex = 6;
            this.cboInspection.Visible = false;
            // 
            // pnlListFunctions
            // 
            this.pnlListFunctions.BackColor = System.Drawing.SystemColors.Control;
            this.pnlListFunctions.Controls.Add(this.cmdListDelete);
            this.pnlListFunctions.Controls.Add(this.cmdListPaste);
            this.pnlListFunctions.Controls.Add(this.cmdListCopy);
            this.pnlListFunctions.Controls.Add(this.cmdListEdit);
            this.pnlListFunctions.Controls.Add(this.cmdListNew);
            this.pnlListFunctions.Controls.Add(this.cmdListMultipleAction);
            this.pnlListFunctions.Controls.Add(this.cmdListValidate);
            this.pnlListFunctions.Controls.Add(this.cmdListExecuteQuery);
            this.pnlListFunctions.Controls.Add(this.cmdListSetDefault);
            this.pnlListFunctions.Controls.Add(this.cmdAddNewRevertInspection);
            this.pnlListFunctions.Controls.Add(this.cmdAddInspection);
            this.pnlListFunctions.Controls.Add(this.cmdTransferData);
            this.pnlListFunctions.Controls.Add(this.cmdListMoveLast);
            this.pnlListFunctions.Controls.Add(this.cmdListMoveNext);
            this.pnlListFunctions.Controls.Add(this.cmdGoToMain);
            this.pnlListFunctions.Controls.Add(this.cmdListMovePrevious);
            this.pnlListFunctions.Controls.Add(this.cmdListMoveFirst);
            this.pnlListFunctions.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlListFunctions.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlListFunctions.Location = new System.Drawing.Point(3, 0);
            this.pnlListFunctions.Name = "pnlListFunctions";
            this.pnlListFunctions.Size = new System.Drawing.Size(561, 26);
            this.pnlListFunctions.TabIndex = 0;
            // 
            // cmdListDelete
            // 
            this.cmdListDelete.AcceptsFocus = false;
            this.cmdListDelete.Location = new System.Drawing.Point(534, 3);
            this.cmdListDelete.Name = "cmdListDelete";
            this.cmdListDelete.Size = new System.Drawing.Size(24, 24);
            this.cmdListDelete.TabIndex = 23;
            // 
            // cmdListPaste
            // 
            this.cmdListPaste.AcceptsFocus = false;
            this.cmdListPaste.Location = new System.Drawing.Point(504, 3);
            this.cmdListPaste.Name = "cmdListPaste";
            this.cmdListPaste.Size = new System.Drawing.Size(24, 24);
            this.cmdListPaste.TabIndex = 22;
            // 
            // cmdListCopy
            // 
            this.cmdListCopy.AcceptsFocus = false;
            this.cmdListCopy.Location = new System.Drawing.Point(474, 3);
            this.cmdListCopy.Name = "cmdListCopy";
            this.cmdListCopy.Size = new System.Drawing.Size(24, 24);
            this.cmdListCopy.TabIndex = 21;
            // 
            // cmdListEdit
            // 
            this.cmdListEdit.AcceptsFocus = false;
            this.cmdListEdit.Location = new System.Drawing.Point(444, 3);
            this.cmdListEdit.Name = "cmdListEdit";
            this.cmdListEdit.Size = new System.Drawing.Size(24, 24);
            this.cmdListEdit.TabIndex = 19;
            // 
            // cmdListNew
            // 
            this.cmdListNew.AcceptsFocus = false;
            this.cmdListNew.Location = new System.Drawing.Point(414, 3);
            this.cmdListNew.Name = "cmdListNew";
            this.cmdListNew.Size = new System.Drawing.Size(24, 24);
            this.cmdListNew.TabIndex = 18;
            // 
            // cmdListMultipleAction
            // 
            this.cmdListMultipleAction.Location = new System.Drawing.Point(354, 3);
            this.cmdListMultipleAction.Name = "cmdListMultipleAction";
            this.cmdListMultipleAction.Size = new System.Drawing.Size(24, 24);
            this.cmdListMultipleAction.TabIndex = 29;
            // 
            // cmdListValidate
            // 
            this.cmdListValidate.Location = new System.Drawing.Point(24, 3);
            this.cmdListValidate.Name = "cmdListValidate";
            this.cmdListValidate.Size = new System.Drawing.Size(24, 24);
            this.cmdListValidate.TabIndex = 29;
            // 
            // cmdListExecuteQuery
            // 
            this.cmdListExecuteQuery.Location = new System.Drawing.Point(324, 3);
            this.cmdListExecuteQuery.Name = "cmdListExecuteQuery";
            this.cmdListExecuteQuery.Size = new System.Drawing.Size(24, 24);
            this.cmdListExecuteQuery.ImageSize = new System.Drawing.Size(14, 14);
            this.cmdListExecuteQuery.TabIndex = 29;
            // 
            // cmdListSetDefault
            // 
            this.cmdListSetDefault.AcceptsFocus = false;
            this.cmdListSetDefault.Location = new System.Drawing.Point(294, 3);
            this.cmdListSetDefault.Name = "cmdListSetDefault";
            this.cmdListSetDefault.Size = new System.Drawing.Size(24, 24);
            this.cmdListSetDefault.TabIndex = 28;
            this.cmdListSetDefault.Visible = false;
            // 
            // cmdAddNewRevertInspection
            // 
            this.cmdAddNewRevertInspection.AcceptsFocus = false;
            this.cmdAddNewRevertInspection.Location = new System.Drawing.Point(264, 3);
            this.cmdAddNewRevertInspection.Name = "cmdAddNewRevertInspection";
            this.cmdAddNewRevertInspection.Size = new System.Drawing.Size(24, 24);
            this.cmdAddNewRevertInspection.TabIndex = 30;
            // 
            // cmdAddInspection
            // 
            this.cmdAddInspection.AcceptsFocus = false;
            this.cmdAddInspection.Location = new System.Drawing.Point(234, 3);
            this.cmdAddInspection.Name = "cmdAddInspection";
            this.cmdAddInspection.Size = new System.Drawing.Size(24, 24);
            this.cmdAddInspection.TabIndex = 31;
            this.cmdAddInspection.Click += new System.EventHandler(this.cmdAddInspection_Click);
            // 
            // cmdTransferData
            // 
            this.cmdTransferData.AcceptsFocus = false;
            this.cmdTransferData.Location = new System.Drawing.Point(204, 3);
            this.cmdTransferData.Name = "cmdTransferData";
            this.cmdTransferData.Size = new System.Drawing.Size(24, 24);
            this.cmdTransferData.TabIndex = 31;
            this.cmdTransferData.Click += new System.EventHandler(this.cmdTransferData_Click);
            // 
            // cmdListMoveLast
            // 
            this.cmdListMoveLast.AcceptsFocus = false;
            this.cmdListMoveLast.Location = new System.Drawing.Point(174, 3);
            this.cmdListMoveLast.Name = "cmdListMoveLast";
            this.cmdListMoveLast.Size = new System.Drawing.Size(24, 24);
            this.cmdListMoveLast.TabIndex = 32;
            this.cmdListMoveLast.Click += new System.EventHandler(this.cmdMoveLast_Click);
            // 
            // cmdListMoveNext
            // 
            this.cmdListMoveNext.AcceptsFocus = false;
            this.cmdListMoveNext.Location = new System.Drawing.Point(144, 3);
            this.cmdListMoveNext.Name = "cmdListMoveNext";
            this.cmdListMoveNext.Size = new System.Drawing.Size(24, 24);
            this.cmdListMoveNext.TabIndex = 32;
            this.cmdListMoveNext.Click += new System.EventHandler(this.cmdMoveNext_Click);
            // 
            // cmdGoToMain
            // 
            this.cmdGoToMain.AcceptsFocus = false;
            this.cmdGoToMain.Location = new System.Drawing.Point(114, 3);
            this.cmdGoToMain.Name = "cmdGoToMain";
            this.cmdGoToMain.Size = new System.Drawing.Size(24, 24);
            this.cmdGoToMain.TabIndex = 32;
            this.cmdGoToMain.Click += new System.EventHandler(this.cmdGoToMain_Click);
            // 
            // cmdListMovePrevious
            // 
            this.cmdListMovePrevious.AcceptsFocus = false;
            this.cmdListMovePrevious.Location = new System.Drawing.Point(84, 3);
            this.cmdListMovePrevious.Name = "cmdListMovePrevious";
            this.cmdListMovePrevious.Size = new System.Drawing.Size(24, 24);
            this.cmdListMovePrevious.TabIndex = 32;
            this.cmdListMovePrevious.Click += new System.EventHandler(this.cmdMovePrevious_Click);
            // 
            // cmdListMoveFirst
            // 
            this.cmdListMoveFirst.AcceptsFocus = false;
            this.cmdListMoveFirst.Location = new System.Drawing.Point(54, 3);
            this.cmdListMoveFirst.Name = "cmdListMoveFirst";
            this.cmdListMoveFirst.Size = new System.Drawing.Size(24, 24);
            this.cmdListMoveFirst.TabIndex = 32;
            this.cmdListMoveFirst.Click += new System.EventHandler(this.cmdMoveFirst_Click);
            // 
            // GridContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlEdit);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "GridContainer";
            this.Size = new System.Drawing.Size(1279, 519);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridContainer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.GridContainer_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.GridContainer_DragOver);
            this.contextMenuList.ResumeLayout(false);
            this.contextMenuEdit.ResumeLayout(false);
            this.pnlEdit.ResumeLayout(false);
            this.splitPanelEdit.Panel1.ResumeLayout(false);
            this.splitPanelEdit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEdit)).EndInit();
            this.splitPanelEdit.ResumeLayout(false);
            this.splitPanelEditBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEditBottom)).EndInit();
            this.splitPanelEditBottom.ResumeLayout(false);
            this.pnlEditFunctions.ResumeLayout(false);
            this.panelNoRecords.ResumeLayout(false);
            this.panelNoRecords.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.splitPanelList.Panel1.ResumeLayout(false);
            this.splitPanelList.Panel1.PerformLayout();
            this.splitPanelList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelList)).EndInit();
            this.splitPanelList.ResumeLayout(false);
            this.splitPanelListBottom.Panel1.ResumeLayout(false);
            this.splitPanelListBottom.Panel1.PerformLayout();
            this.splitPanelListBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelListBottom)).EndInit();
            this.splitPanelListBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboInspection)).EndInit();
            this.pnlListFunctions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
