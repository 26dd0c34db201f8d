namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabMainCatalog = new System.Windows.Forms.TabPage();
            this.tabCatalog = new System.Windows.Forms.TabControl();
            this.tabCatalogGeneral = new System.Windows.Forms.TabPage();
            this.splitCatalog = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorCatalog = new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogEditor();
            this.panelInfo3 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ultraGridLog = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ultraGridTrash = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.panelInfo2 = new System.Windows.Forms.Panel();
            this.textNoOfDeletedItems = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textNoOfRatings = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textNoOfParameters = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textNoOfColumns = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textNoOfListClasses = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textNoOfExtensions = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textNoOfBaseCodes = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textNoOfCodeClasses = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textNoOfProfiles = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textNoOfCatalogs = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelInfo1 = new System.Windows.Forms.Panel();
            this.textSchemaMemo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textSchemaDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textSchemaVersion = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textSchemaFileName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabCatalogParam = new System.Windows.Forms.TabPage();
            this.splitParameter = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorParameter = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorParamType = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabCatalogCodeType = new System.Windows.Forms.TabPage();
            this.editorCodeType = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabMainProfile = new System.Windows.Forms.TabPage();
            this.splitProfile = new TORLATIX.Core.UI.AdvancedSplitter();
            this.tabProfile1 = new System.Windows.Forms.TabControl();
            this.tabProfileGeneral = new System.Windows.Forms.TabPage();
            this.editorProfile = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabProfile2 = new System.Windows.Forms.TabControl();
            this.tabProfileList = new System.Windows.Forms.TabPage();
            this.splitProfileList = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorListClass = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorListItem = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabProfileColumn = new System.Windows.Forms.TabPage();
            this.splitProfileColumn = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorColumn = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorDAT = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorColumnList = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabMainObservation = new System.Windows.Forms.TabPage();
            this.splitObservation = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorObsClass = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorObsBC = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorObsExt1 = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorObsExt2 = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorObsParam = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabMainScoring = new System.Windows.Forms.TabPage();
            this.splitScoring = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorScoringClass = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorRating = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorRatObj = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorRatOvr = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorRatParam = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabMainRehabilitation = new System.Windows.Forms.TabPage();
            this.splittRehabilitation = new TORLATIX.Core.UI.AdvancedSplitter();
            this.splittMethod = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorMethodGroup = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorMethod = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorSingleMethod = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorCostPos = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.editorDefect = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.tabMain.SuspendLayout();
            this.tabMainCatalog.SuspendLayout();
            this.tabCatalog.SuspendLayout();
            this.tabCatalogGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCatalog)).BeginInit();
            this.splitCatalog.Panel1.SuspendLayout();
            this.splitCatalog.Panel2.SuspendLayout();
            this.splitCatalog.SuspendLayout();
            this.panelInfo3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLog)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTrash)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.panelInfo2.SuspendLayout();
            this.panelInfo1.SuspendLayout();
            this.tabCatalogParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitParameter)).BeginInit();
            this.splitParameter.Panel1.SuspendLayout();
            this.splitParameter.Panel2.SuspendLayout();
            this.splitParameter.SuspendLayout();
            this.tabCatalogCodeType.SuspendLayout();
            this.tabMainProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitProfile)).BeginInit();
            this.splitProfile.Panel1.SuspendLayout();
            this.splitProfile.Panel2.SuspendLayout();
            this.splitProfile.SuspendLayout();
            this.tabProfile1.SuspendLayout();
            this.tabProfileGeneral.SuspendLayout();
            this.tabProfile2.SuspendLayout();
            this.tabProfileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitProfileList)).BeginInit();
            this.splitProfileList.Panel1.SuspendLayout();
            this.splitProfileList.Panel2.SuspendLayout();
            this.splitProfileList.SuspendLayout();
            this.tabProfileColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitProfileColumn)).BeginInit();
            this.splitProfileColumn.Panel1.SuspendLayout();
            this.splitProfileColumn.Panel2.SuspendLayout();
            this.splitProfileColumn.SuspendLayout();
            this.tabMainObservation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitObservation)).BeginInit();
            this.splitObservation.Panel1.SuspendLayout();
            this.splitObservation.Panel2.SuspendLayout();
            this.splitObservation.SuspendLayout();
            this.tabMainScoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitScoring)).BeginInit();
            this.splitScoring.Panel1.SuspendLayout();
            this.splitScoring.Panel2.SuspendLayout();
            this.splitScoring.SuspendLayout();
            this.tabMainRehabilitation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittRehabilitation)).BeginInit();
            this.splittRehabilitation.Panel1.SuspendLayout();
            this.splittRehabilitation.Panel2.SuspendLayout();
            this.splittRehabilitation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittMethod)).BeginInit();
            this.splittMethod.Panel1.SuspendLayout();
            this.splittMethod.Panel2.SuspendLayout();
            this.splittMethod.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabMain.Controls.Add(this.tabMainCatalog);
            this.tabMain.Controls.Add(this.tabMainProfile);
            this.tabMain.Controls.Add(this.tabMainObservation);
            this.tabMain.Controls.Add(this.tabMainScoring);
            this.tabMain.Controls.Add(this.tabMainRehabilitation);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabMain.ItemSize = new System.Drawing.Size(120, 25);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(1171, 822);
            this.tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabMain.TabIndex = 0;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabMainCatalog
            // 
            this.tabMainCatalog.Controls.Add(this.tabCatalog);
            this.tabMainCatalog.Location = new System.Drawing.Point(4, 29);
            this.tabMainCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.tabMainCatalog.Name = "tabMainCatalog";
            this.tabMainCatalog.Size = new System.Drawing.Size(1163, 789);
            this.tabMainCatalog.TabIndex = 0;
            this.tabMainCatalog.Text = "Catalog settings";
            this.tabMainCatalog.UseVisualStyleBackColor = true;
            // 
            // tabCatalog
            // 
            this.tabCatalog.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabCatalog.Controls.Add(this.tabCatalogGeneral);
            this.tabCatalog.Controls.Add(this.tabCatalogParam);
            this.tabCatalog.Controls.Add(this.tabCatalogCodeType);
            this.tabCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCatalog.ItemSize = new System.Drawing.Size(120, 25);
            this.tabCatalog.Location = new System.Drawing.Point(0, 0);
            this.tabCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.tabCatalog.Name = "tabCatalog";
            this.tabCatalog.SelectedIndex = 0;
            this.tabCatalog.Size = new System.Drawing.Size(1163, 789);
            this.tabCatalog.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabCatalog.TabIndex = 0;
            this.tabCatalog.SelectedIndexChanged += new System.EventHandler(this.tabCatalog_SelectedIndexChanged);
            // 
            // tabCatalogGeneral
            // 
            this.tabCatalogGeneral.Controls.Add(this.splitCatalog);
            this.tabCatalogGeneral.Location = new System.Drawing.Point(4, 29);
            this.tabCatalogGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tabCatalogGeneral.Name = "tabCatalogGeneral";
            this.tabCatalogGeneral.Size = new System.Drawing.Size(1155, 756);
            this.tabCatalogGeneral.TabIndex = 4;
            this.tabCatalogGeneral.Text = "General";
            this.tabCatalogGeneral.UseVisualStyleBackColor = true;
            // 
            // splitCatalog
            // 
            this.splitCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCatalog.Location = new System.Drawing.Point(0, 0);
            this.splitCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.splitCatalog.Name = "splitCatalog";
            this.splitCatalog.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitCatalog.Panel1
            // 
            this.splitCatalog.Panel1.Controls.Add(this.editorCatalog);
            // 
            // splitCatalog.Panel2
            // 
            this.splitCatalog.Panel2.Controls.Add(this.panelInfo3);
            this.splitCatalog.Panel2.Controls.Add(this.panelInfo2);
            this.splitCatalog.Panel2.Controls.Add(this.panelInfo1);
            this.splitCatalog.Size = new System.Drawing.Size(1155, 756);
            this.splitCatalog.SplitterColor = System.Drawing.Color.LightGray;
            this.splitCatalog.SplitterDistance = 343;
            this.splitCatalog.TabIndex = 0;
            this.splitCatalog.Resize += new System.EventHandler(this.splitCatalog_Resize);
            // 
            // editorCatalog
            // 
            this.editorCatalog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorCatalog.CatalogBase = null;
            this.editorCatalog.ChildKeyName = null;
            this.editorCatalog.CurrentRow = null;
            this.editorCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorCatalog.IsDirty = false;
            this.editorCatalog.IsDisabled = true;
            this.editorCatalog.IsInitialized = false;
            this.editorCatalog.Location = new System.Drawing.Point(0, 0);
            this.editorCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.editorCatalog.Name = "editorCatalog";
            this.editorCatalog.OnError = null;
            this.editorCatalog.OnLeaving = false;
            this.editorCatalog.ParentKeyName = null;
            this.editorCatalog.Size = new System.Drawing.Size(1155, 343);
            this.editorCatalog.TabIndex = 0;
            this.editorCatalog.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorCatalog_OnCurrentChanged);
            this.editorCatalog.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // panelInfo3
            // 
            this.panelInfo3.AutoScroll = true;
            this.panelInfo3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelInfo3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo3.Controls.Add(this.tabControl1);
            this.panelInfo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo3.Location = new System.Drawing.Point(737, 0);
            this.panelInfo3.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfo3.Name = "panelInfo3";
            this.panelInfo3.Size = new System.Drawing.Size(418, 409);
            this.panelInfo3.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ItemSize = new System.Drawing.Size(120, 25);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(414, 405);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ultraGridLog);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(406, 372);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Log";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ultraGridLog
            // 
            this.ultraGridLog.CatalogDatabase = null;
            this.ultraGridLog.ColumnPrefixes = new string[0];
            this.ultraGridLog.DateFormat = "yyyy-MM-dd";
            this.ultraGridLog.DecimalFormat = "0.00";
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridLog.DisplayLayout.Appearance = appearance21;
            this.ultraGridLog.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridLog.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLog.DisplayLayout.GroupByBox.Appearance = appearance27;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLog.DisplayLayout.GroupByBox.BandLabelAppearance = appearance28;
            this.ultraGridLog.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance29.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance29.BackColor2 = System.Drawing.SystemColors.Control;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance29.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLog.DisplayLayout.GroupByBox.PromptAppearance = appearance29;
            this.ultraGridLog.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridLog.DisplayLayout.MaxRowScrollRegions = 1;
            appearance30.BackColor = System.Drawing.SystemColors.Window;
            appearance30.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridLog.DisplayLayout.Override.ActiveCellAppearance = appearance30;
            appearance31.BackColor = System.Drawing.SystemColors.Highlight;
            appearance31.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridLog.DisplayLayout.Override.ActiveRowAppearance = appearance31;
            this.ultraGridLog.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridLog.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridLog.DisplayLayout.Override.CardAreaAppearance = appearance32;
            appearance33.BorderColor = System.Drawing.Color.Silver;
            appearance33.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridLog.DisplayLayout.Override.CellAppearance = appearance33;
            this.ultraGridLog.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridLog.DisplayLayout.Override.CellPadding = 0;
            appearance34.BackColor = System.Drawing.SystemColors.Control;
            appearance34.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance34.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance34.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLog.DisplayLayout.Override.GroupByRowAppearance = appearance34;
            appearance35.TextHAlignAsString = "Left";
            this.ultraGridLog.DisplayLayout.Override.HeaderAppearance = appearance35;
            this.ultraGridLog.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridLog.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            appearance36.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridLog.DisplayLayout.Override.RowAppearance = appearance36;
            this.ultraGridLog.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance37.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridLog.DisplayLayout.Override.TemplateAddRowAppearance = appearance37;
            this.ultraGridLog.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridLog.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridLog.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridLog.Filter = null;
            this.ultraGridLog.GridDataSource = null;
            this.ultraGridLog.LayoutProfile = null;
            this.ultraGridLog.Location = new System.Drawing.Point(3, 3);
            this.ultraGridLog.MetaDatabase = null;
            this.ultraGridLog.Name = "ultraGridLog";
            this.ultraGridLog.SelectType = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridLog.Size = new System.Drawing.Size(400, 366);
            this.ultraGridLog.Sort = null;
            this.ultraGridLog.SystemDatabase = null;
            this.ultraGridLog.TabIndex = 0;
            this.ultraGridLog.Text = "ultraGrid1";
            this.ultraGridLog.Title = "ultraGrid1";
            this.ultraGridLog.UserDatabase = null;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ultraGridTrash);
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(406, 372);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Trash";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ultraGridTrash
            // 
            this.ultraGridTrash.CatalogDatabase = null;
            this.ultraGridTrash.ColumnPrefixes = new string[0];
            this.ultraGridTrash.ContextMenuStrip = this.contextMenu;
            this.ultraGridTrash.DateFormat = "yyyy-MM-dd";
            this.ultraGridTrash.DecimalFormat = "0.00";
            appearance56.BackColor = System.Drawing.SystemColors.Window;
            appearance56.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridTrash.DisplayLayout.Appearance = appearance56;
            this.ultraGridTrash.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridTrash.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance57.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance57.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance57.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance57.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridTrash.DisplayLayout.GroupByBox.Appearance = appearance57;
            appearance58.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridTrash.DisplayLayout.GroupByBox.BandLabelAppearance = appearance58;
            this.ultraGridTrash.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance59.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance59.BackColor2 = System.Drawing.SystemColors.Control;
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance59.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridTrash.DisplayLayout.GroupByBox.PromptAppearance = appearance59;
            this.ultraGridTrash.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridTrash.DisplayLayout.MaxRowScrollRegions = 1;
            appearance60.BackColor = System.Drawing.SystemColors.Window;
            appearance60.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridTrash.DisplayLayout.Override.ActiveCellAppearance = appearance60;
            appearance61.BackColor = System.Drawing.SystemColors.Highlight;
            appearance61.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridTrash.DisplayLayout.Override.ActiveRowAppearance = appearance61;
            this.ultraGridTrash.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridTrash.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance62.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridTrash.DisplayLayout.Override.CardAreaAppearance = appearance62;
            appearance63.BorderColor = System.Drawing.Color.Silver;
            appearance63.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridTrash.DisplayLayout.Override.CellAppearance = appearance63;
            this.ultraGridTrash.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridTrash.DisplayLayout.Override.CellPadding = 0;
            appearance64.BackColor = System.Drawing.SystemColors.Control;
            appearance64.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance64.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance64.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance64.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridTrash.DisplayLayout.Override.GroupByRowAppearance = appearance64;
            appearance65.TextHAlignAsString = "Left";
            this.ultraGridTrash.DisplayLayout.Override.HeaderAppearance = appearance65;
            this.ultraGridTrash.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridTrash.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance38.BackColor = System.Drawing.SystemColors.Window;
            appearance38.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridTrash.DisplayLayout.Override.RowAppearance = appearance38;
            this.ultraGridTrash.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridTrash.DisplayLayout.Override.TemplateAddRowAppearance = appearance39;
            this.ultraGridTrash.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridTrash.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridTrash.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridTrash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridTrash.Filter = null;
            this.ultraGridTrash.GridDataSource = null;
            this.ultraGridTrash.LayoutProfile = null;
            this.ultraGridTrash.Location = new System.Drawing.Point(3, 3);
            this.ultraGridTrash.MetaDatabase = null;
            this.ultraGridTrash.Name = "ultraGridTrash";
            this.ultraGridTrash.SelectType = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridTrash.Size = new System.Drawing.Size(400, 366);
            this.ultraGridTrash.Sort = null;
            this.ultraGridTrash.SystemDatabase = null;
            this.ultraGridTrash.TabIndex = 0;
            this.ultraGridTrash.Text = "ultraGrid2";
            this.ultraGridTrash.Title = "ultraGrid2";
            this.ultraGridTrash.UserDatabase = null;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuDelete,
            this.contextMenuUndo});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(163, 48);
            // 
            // contextMenuDelete
            // 
            this.contextMenuDelete.Enabled = false;
            this.contextMenuDelete.Name = "contextMenuDelete";
            this.contextMenuDelete.Size = new System.Drawing.Size(162, 22);
            this.contextMenuDelete.Text = "Delete final...";
            this.contextMenuDelete.Click += new System.EventHandler(this.contextMenuDelete_Click);
            // 
            // contextMenuUndo
            // 
            this.contextMenuUndo.Name = "contextMenuUndo";
            this.contextMenuUndo.Size = new System.Drawing.Size(162, 22);
            this.contextMenuUndo.Text = "Undo (Restore)...";
            this.contextMenuUndo.Click += new System.EventHandler(this.contextMenuUndo_Click);
            // 
            // panelInfo2
            // 
            this.panelInfo2.AutoScroll = true;
            this.panelInfo2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelInfo2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo2.Controls.Add(this.textNoOfDeletedItems);
            this.panelInfo2.Controls.Add(this.label15);
            this.panelInfo2.Controls.Add(this.textNoOfRatings);
            this.panelInfo2.Controls.Add(this.label14);
            this.panelInfo2.Controls.Add(this.textNoOfParameters);
            this.panelInfo2.Controls.Add(this.label13);
            this.panelInfo2.Controls.Add(this.textNoOfColumns);
            this.panelInfo2.Controls.Add(this.label12);
            this.panelInfo2.Controls.Add(this.textNoOfListClasses);
            this.panelInfo2.Controls.Add(this.label11);
            this.panelInfo2.Controls.Add(this.textNoOfExtensions);
            this.panelInfo2.Controls.Add(this.label10);
            this.panelInfo2.Controls.Add(this.textNoOfBaseCodes);
            this.panelInfo2.Controls.Add(this.label9);
            this.panelInfo2.Controls.Add(this.textNoOfCodeClasses);
            this.panelInfo2.Controls.Add(this.label8);
            this.panelInfo2.Controls.Add(this.textNoOfProfiles);
            this.panelInfo2.Controls.Add(this.label6);
            this.panelInfo2.Controls.Add(this.textNoOfCatalogs);
            this.panelInfo2.Controls.Add(this.label7);
            this.panelInfo2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelInfo2.Location = new System.Drawing.Point(350, 0);
            this.panelInfo2.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfo2.Name = "panelInfo2";
            this.panelInfo2.Size = new System.Drawing.Size(387, 409);
            this.panelInfo2.TabIndex = 1;
            // 
            // textNoOfDeletedItems
            // 
            this.textNoOfDeletedItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfDeletedItems.Location = new System.Drawing.Point(0, 456);
            this.textNoOfDeletedItems.Multiline = true;
            this.textNoOfDeletedItems.Name = "textNoOfDeletedItems";
            this.textNoOfDeletedItems.ReadOnly = true;
            this.textNoOfDeletedItems.Size = new System.Drawing.Size(366, 24);
            this.textNoOfDeletedItems.TabIndex = 23;
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Top;
            this.label15.Location = new System.Drawing.Point(0, 432);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(366, 24);
            this.label15.TabIndex = 22;
            this.label15.Text = "Number of deleted Items:";
            // 
            // textNoOfRatings
            // 
            this.textNoOfRatings.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfRatings.Location = new System.Drawing.Point(0, 408);
            this.textNoOfRatings.Multiline = true;
            this.textNoOfRatings.Name = "textNoOfRatings";
            this.textNoOfRatings.ReadOnly = true;
            this.textNoOfRatings.Size = new System.Drawing.Size(366, 24);
            this.textNoOfRatings.TabIndex = 21;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Location = new System.Drawing.Point(0, 384);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(366, 24);
            this.label14.TabIndex = 20;
            this.label14.Text = "Number of Ratings per File:";
            // 
            // textNoOfParameters
            // 
            this.textNoOfParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfParameters.Location = new System.Drawing.Point(0, 360);
            this.textNoOfParameters.Multiline = true;
            this.textNoOfParameters.Name = "textNoOfParameters";
            this.textNoOfParameters.ReadOnly = true;
            this.textNoOfParameters.Size = new System.Drawing.Size(366, 24);
            this.textNoOfParameters.TabIndex = 19;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Location = new System.Drawing.Point(0, 336);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(366, 24);
            this.label13.TabIndex = 18;
            this.label13.Text = "Number of Parameters per File:";
            // 
            // textNoOfColumns
            // 
            this.textNoOfColumns.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfColumns.Location = new System.Drawing.Point(0, 312);
            this.textNoOfColumns.Multiline = true;
            this.textNoOfColumns.Name = "textNoOfColumns";
            this.textNoOfColumns.ReadOnly = true;
            this.textNoOfColumns.Size = new System.Drawing.Size(366, 24);
            this.textNoOfColumns.TabIndex = 17;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(0, 288);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(366, 24);
            this.label12.TabIndex = 16;
            this.label12.Text = "Number of Columns per File:";
            // 
            // textNoOfListClasses
            // 
            this.textNoOfListClasses.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfListClasses.Location = new System.Drawing.Point(0, 264);
            this.textNoOfListClasses.Multiline = true;
            this.textNoOfListClasses.Name = "textNoOfListClasses";
            this.textNoOfListClasses.ReadOnly = true;
            this.textNoOfListClasses.Size = new System.Drawing.Size(366, 24);
            this.textNoOfListClasses.TabIndex = 15;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Location = new System.Drawing.Point(0, 240);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(366, 24);
            this.label11.TabIndex = 14;
            this.label11.Text = "Number of List Classes per File:";
            // 
            // textNoOfExtensions
            // 
            this.textNoOfExtensions.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfExtensions.Location = new System.Drawing.Point(0, 216);
            this.textNoOfExtensions.Multiline = true;
            this.textNoOfExtensions.Name = "textNoOfExtensions";
            this.textNoOfExtensions.ReadOnly = true;
            this.textNoOfExtensions.Size = new System.Drawing.Size(366, 24);
            this.textNoOfExtensions.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Location = new System.Drawing.Point(0, 192);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(366, 24);
            this.label10.TabIndex = 12;
            this.label10.Text = "Number of Character Extensions per File:";
            // 
            // textNoOfBaseCodes
            // 
            this.textNoOfBaseCodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfBaseCodes.Location = new System.Drawing.Point(0, 168);
            this.textNoOfBaseCodes.Multiline = true;
            this.textNoOfBaseCodes.Name = "textNoOfBaseCodes";
            this.textNoOfBaseCodes.ReadOnly = true;
            this.textNoOfBaseCodes.Size = new System.Drawing.Size(366, 24);
            this.textNoOfBaseCodes.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(0, 144);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(366, 24);
            this.label9.TabIndex = 10;
            this.label9.Text = "Number of Base Codes per File:";
            // 
            // textNoOfCodeClasses
            // 
            this.textNoOfCodeClasses.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfCodeClasses.Location = new System.Drawing.Point(0, 120);
            this.textNoOfCodeClasses.Multiline = true;
            this.textNoOfCodeClasses.Name = "textNoOfCodeClasses";
            this.textNoOfCodeClasses.ReadOnly = true;
            this.textNoOfCodeClasses.Size = new System.Drawing.Size(366, 24);
            this.textNoOfCodeClasses.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Location = new System.Drawing.Point(0, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(366, 24);
            this.label8.TabIndex = 8;
            this.label8.Text = "Number of Code Classes per File:";
            // 
            // textNoOfProfiles
            // 
            this.textNoOfProfiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfProfiles.Location = new System.Drawing.Point(0, 72);
            this.textNoOfProfiles.Multiline = true;
            this.textNoOfProfiles.Name = "textNoOfProfiles";
            this.textNoOfProfiles.ReadOnly = true;
            this.textNoOfProfiles.Size = new System.Drawing.Size(366, 24);
            this.textNoOfProfiles.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(0, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(366, 24);
            this.label6.TabIndex = 6;
            this.label6.Text = "Number of Profiles per File:";
            // 
            // textNoOfCatalogs
            // 
            this.textNoOfCatalogs.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfCatalogs.Location = new System.Drawing.Point(0, 24);
            this.textNoOfCatalogs.Multiline = true;
            this.textNoOfCatalogs.Name = "textNoOfCatalogs";
            this.textNoOfCatalogs.ReadOnly = true;
            this.textNoOfCatalogs.Size = new System.Drawing.Size(366, 24);
            this.textNoOfCatalogs.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(366, 24);
            this.label7.TabIndex = 4;
            this.label7.Text = "Number of Catalogs per File:";
            // 
            // panelInfo1
            // 
            this.panelInfo1.AutoScroll = true;
            this.panelInfo1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelInfo1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo1.Controls.Add(this.textSchemaMemo);
            this.panelInfo1.Controls.Add(this.label5);
            this.panelInfo1.Controls.Add(this.textSchemaDate);
            this.panelInfo1.Controls.Add(this.label4);
            this.panelInfo1.Controls.Add(this.textSchemaVersion);
            this.panelInfo1.Controls.Add(this.label3);
            this.panelInfo1.Controls.Add(this.textSchemaFileName);
            this.panelInfo1.Controls.Add(this.label2);
            this.panelInfo1.Controls.Add(this.textFileName);
            this.panelInfo1.Controls.Add(this.label1);
            this.panelInfo1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelInfo1.Location = new System.Drawing.Point(0, 0);
            this.panelInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfo1.Name = "panelInfo1";
            this.panelInfo1.Size = new System.Drawing.Size(350, 409);
            this.panelInfo1.TabIndex = 0;
            // 
            // textSchemaMemo
            // 
            this.textSchemaMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textSchemaMemo.Location = new System.Drawing.Point(0, 216);
            this.textSchemaMemo.Multiline = true;
            this.textSchemaMemo.Name = "textSchemaMemo";
            this.textSchemaMemo.ReadOnly = true;
            this.textSchemaMemo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textSchemaMemo.Size = new System.Drawing.Size(346, 189);
            this.textSchemaMemo.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(0, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(346, 24);
            this.label5.TabIndex = 8;
            this.label5.Text = "Schema-Memo:";
            // 
            // textSchemaDate
            // 
            this.textSchemaDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.textSchemaDate.Location = new System.Drawing.Point(0, 168);
            this.textSchemaDate.Multiline = true;
            this.textSchemaDate.Name = "textSchemaDate";
            this.textSchemaDate.ReadOnly = true;
            this.textSchemaDate.Size = new System.Drawing.Size(346, 24);
            this.textSchemaDate.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(346, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "Schema-Date:";
            // 
            // textSchemaVersion
            // 
            this.textSchemaVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.textSchemaVersion.Location = new System.Drawing.Point(0, 120);
            this.textSchemaVersion.Multiline = true;
            this.textSchemaVersion.Name = "textSchemaVersion";
            this.textSchemaVersion.ReadOnly = true;
            this.textSchemaVersion.Size = new System.Drawing.Size(346, 24);
            this.textSchemaVersion.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(346, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "Schema-Version:";
            // 
            // textSchemaFileName
            // 
            this.textSchemaFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textSchemaFileName.Location = new System.Drawing.Point(0, 72);
            this.textSchemaFileName.Multiline = true;
            this.textSchemaFileName.Name = "textSchemaFileName";
            this.textSchemaFileName.ReadOnly = true;
            this.textSchemaFileName.Size = new System.Drawing.Size(346, 24);
            this.textSchemaFileName.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(346, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Schema:";
            // 
            // textFileName
            // 
            this.textFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textFileName.Location = new System.Drawing.Point(0, 24);
            this.textFileName.Multiline = true;
            this.textFileName.Name = "textFileName";
            this.textFileName.ReadOnly = true;
            this.textFileName.Size = new System.Drawing.Size(346, 24);
            this.textFileName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(346, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "File or Server:";
            // 
            // tabCatalogParam
            // 
            this.tabCatalogParam.Controls.Add(this.splitParameter);
            this.tabCatalogParam.Location = new System.Drawing.Point(4, 29);
            this.tabCatalogParam.Margin = new System.Windows.Forms.Padding(0);
            this.tabCatalogParam.Name = "tabCatalogParam";
            this.tabCatalogParam.Size = new System.Drawing.Size(1155, 756);
            this.tabCatalogParam.TabIndex = 2;
            this.tabCatalogParam.Text = "Parameter";
            this.tabCatalogParam.UseVisualStyleBackColor = true;
            // 
            // splitParameter
            // 
            this.splitParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitParameter.Location = new System.Drawing.Point(0, 0);
            this.splitParameter.Name = "splitParameter";
            // 
            // splitParameter.Panel1
            // 
            this.splitParameter.Panel1.Controls.Add(this.editorParameter);
            // 
            // splitParameter.Panel2
            // 
            this.splitParameter.Panel2.Controls.Add(this.editorParamType);
            this.splitParameter.Size = new System.Drawing.Size(1155, 756);
            this.splitParameter.SplitterColor = System.Drawing.Color.LightGray;
            this.splitParameter.SplitterDistance = 556;
            this.splitParameter.TabIndex = 0;
            // 
            // editorParameter
            // 
            this.editorParameter.AppendPARAM = null;
            this.editorParameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorParameter.CatalogBase = null;
            this.editorParameter.ChildKeyName = null;
            this.editorParameter.ColumnPrefixes = new string[0];
            this.editorParameter.Columns = null;
            this.editorParameter.CurrentRow = null;
            this.editorParameter.DefaultType = "UKN";
            this.editorParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorParameter.InitialMember = null;
            this.editorParameter.IsDirty = false;
            this.editorParameter.IsDisabled = true;
            this.editorParameter.IsInitialized = false;
            this.editorParameter.IsMetaEditor = false;
            this.editorParameter.Location = new System.Drawing.Point(0, 0);
            this.editorParameter.Margin = new System.Windows.Forms.Padding(0);
            this.editorParameter.Name = "editorParameter";
            this.editorParameter.ObsParameter = null;
            this.editorParameter.OnError = null;
            this.editorParameter.OnLeaving = false;
            this.editorParameter.ParameterParent = null;
            this.editorParameter.ParamXCols = null;
            this.editorParameter.ParentKeyName = null;
            this.editorParameter.ShowAppendix = true;
            this.editorParameter.Size = new System.Drawing.Size(556, 756);
            this.editorParameter.TabIndex = 0;
            this.editorParameter.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorParameter_OnCurrentChanged);
            this.editorParameter.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorParameter_OnUpdate);
            this.editorParameter.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorParameter.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorParameter.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorParamType
            // 
            this.editorParamType.AppendPARAM = null;
            this.editorParamType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorParamType.CatalogBase = null;
            this.editorParamType.ChildKeyName = null;
            this.editorParamType.ColumnPrefixes = new string[0];
            this.editorParamType.Columns = null;
            this.editorParamType.CurrentRow = null;
            this.editorParamType.DefaultType = "UKN";
            this.editorParamType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorParamType.InitialMember = null;
            this.editorParamType.IsDirty = false;
            this.editorParamType.IsDisabled = true;
            this.editorParamType.IsInitialized = false;
            this.editorParamType.IsMetaEditor = false;
            this.editorParamType.Location = new System.Drawing.Point(0, 0);
            this.editorParamType.Margin = new System.Windows.Forms.Padding(0);
            this.editorParamType.Name = "editorParamType";
            this.editorParamType.ObsParameter = null;
            this.editorParamType.OnError = null;
            this.editorParamType.OnLeaving = false;
            this.editorParamType.ParameterParent = null;
            this.editorParamType.ParamXCols = null;
            this.editorParamType.ParentKeyName = null;
            this.editorParamType.ShowAppendix = true;
            this.editorParamType.Size = new System.Drawing.Size(595, 756);
            this.editorParamType.TabIndex = 0;
            this.editorParamType.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorParamType_OnUpdate);
            this.editorParamType.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorParamType.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorParamType.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // tabCatalogCodeType
            // 
            this.tabCatalogCodeType.Controls.Add(this.editorCodeType);
            this.tabCatalogCodeType.Location = new System.Drawing.Point(4, 29);
            this.tabCatalogCodeType.Margin = new System.Windows.Forms.Padding(0);
            this.tabCatalogCodeType.Name = "tabCatalogCodeType";
            this.tabCatalogCodeType.Size = new System.Drawing.Size(1155, 756);
            this.tabCatalogCodeType.TabIndex = 3;
            this.tabCatalogCodeType.Text = "Code types";
            this.tabCatalogCodeType.UseVisualStyleBackColor = true;
            // 
            // editorCodeType
            // 
            this.editorCodeType.AppendPARAM = null;
            this.editorCodeType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorCodeType.CatalogBase = null;
            this.editorCodeType.ChildKeyName = null;
            this.editorCodeType.ColumnPrefixes = new string[0];
            this.editorCodeType.Columns = null;
            this.editorCodeType.CurrentRow = null;
            this.editorCodeType.DefaultType = "UKN";
            this.editorCodeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorCodeType.InitialMember = null;
            this.editorCodeType.IsDirty = false;
            this.editorCodeType.IsDisabled = true;
            this.editorCodeType.IsInitialized = false;
            this.editorCodeType.IsMetaEditor = false;
            this.editorCodeType.Location = new System.Drawing.Point(0, 0);
            this.editorCodeType.Margin = new System.Windows.Forms.Padding(0);
            this.editorCodeType.Name = "editorCodeType";
            this.editorCodeType.ObsParameter = null;
            this.editorCodeType.OnError = null;
            this.editorCodeType.OnLeaving = false;
            this.editorCodeType.ParameterParent = null;
            this.editorCodeType.ParamXCols = null;
            this.editorCodeType.ParentKeyName = null;
            this.editorCodeType.ShowAppendix = true;
            this.editorCodeType.Size = new System.Drawing.Size(1155, 756);
            this.editorCodeType.TabIndex = 0;
            this.editorCodeType.OnInputValueChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(this.editorCodeType_OnInputValueChanged);
            this.editorCodeType.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorCodeType_OnUpdate);
            this.editorCodeType.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorCodeType.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorCodeType.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // tabMainProfile
            // 
            this.tabMainProfile.Controls.Add(this.splitProfile);
            this.tabMainProfile.Location = new System.Drawing.Point(4, 29);
            this.tabMainProfile.Margin = new System.Windows.Forms.Padding(0);
            this.tabMainProfile.Name = "tabMainProfile";
            this.tabMainProfile.Size = new System.Drawing.Size(1163, 789);
            this.tabMainProfile.TabIndex = 1;
            this.tabMainProfile.Text = "Profiles";
            this.tabMainProfile.UseVisualStyleBackColor = true;
            // 
            // splitProfile
            // 
            this.splitProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitProfile.Location = new System.Drawing.Point(0, 0);
            this.splitProfile.Name = "splitProfile";
            // 
            // splitProfile.Panel1
            // 
            this.splitProfile.Panel1.Controls.Add(this.tabProfile1);
            // 
            // splitProfile.Panel2
            // 
            this.splitProfile.Panel2.Controls.Add(this.tabProfile2);
            this.splitProfile.Size = new System.Drawing.Size(1163, 789);
            this.splitProfile.SplitterColor = System.Drawing.Color.LightGray;
            this.splitProfile.SplitterDistance = 387;
            this.splitProfile.TabIndex = 0;
            this.splitProfile.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitProfile_SplitterMoved);
            // 
            // tabProfile1
            // 
            this.tabProfile1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabProfile1.Controls.Add(this.tabProfileGeneral);
            this.tabProfile1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabProfile1.ItemSize = new System.Drawing.Size(120, 25);
            this.tabProfile1.Location = new System.Drawing.Point(0, 0);
            this.tabProfile1.Margin = new System.Windows.Forms.Padding(0);
            this.tabProfile1.Name = "tabProfile1";
            this.tabProfile1.SelectedIndex = 0;
            this.tabProfile1.Size = new System.Drawing.Size(387, 789);
            this.tabProfile1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabProfile1.TabIndex = 0;
            // 
            // tabProfileGeneral
            // 
            this.tabProfileGeneral.Controls.Add(this.editorProfile);
            this.tabProfileGeneral.Location = new System.Drawing.Point(4, 29);
            this.tabProfileGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tabProfileGeneral.Name = "tabProfileGeneral";
            this.tabProfileGeneral.Size = new System.Drawing.Size(379, 756);
            this.tabProfileGeneral.TabIndex = 0;
            this.tabProfileGeneral.Text = "General";
            this.tabProfileGeneral.UseVisualStyleBackColor = true;
            // 
            // editorProfile
            // 
            this.editorProfile.AppendPARAM = null;
            this.editorProfile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorProfile.CatalogBase = null;
            this.editorProfile.ChildKeyName = null;
            this.editorProfile.ColumnPrefixes = new string[0];
            this.editorProfile.Columns = null;
            this.editorProfile.CurrentRow = null;
            this.editorProfile.DefaultType = "UKN";
            this.editorProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorProfile.InitialMember = null;
            this.editorProfile.IsDirty = false;
            this.editorProfile.IsDisabled = true;
            this.editorProfile.IsInitialized = false;
            this.editorProfile.IsMetaEditor = false;
            this.editorProfile.Location = new System.Drawing.Point(0, 0);
            this.editorProfile.Margin = new System.Windows.Forms.Padding(0);
            this.editorProfile.Name = "editorProfile";
            this.editorProfile.ObsParameter = null;
            this.editorProfile.OnError = null;
            this.editorProfile.OnLeaving = false;
            this.editorProfile.ParameterParent = null;
            this.editorProfile.ParamXCols = null;
            this.editorProfile.ParentKeyName = null;
            this.editorProfile.ShowAppendix = true;
            this.editorProfile.Size = new System.Drawing.Size(379, 756);
            this.editorProfile.TabIndex = 0;
            this.editorProfile.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorProfile_OnCurrentChanged);
            this.editorProfile.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorProfile_OnToolStripButtonClick);
            this.editorProfile.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorProfile.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorProfile.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // tabProfile2
            // 
            this.tabProfile2.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabProfile2.Controls.Add(this.tabProfileList);
            this.tabProfile2.Controls.Add(this.tabProfileColumn);
            this.tabProfile2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabProfile2.ItemSize = new System.Drawing.Size(120, 25);
            this.tabProfile2.Location = new System.Drawing.Point(0, 0);
            this.tabProfile2.Margin = new System.Windows.Forms.Padding(0);
            this.tabProfile2.Name = "tabProfile2";
            this.tabProfile2.SelectedIndex = 0;
            this.tabProfile2.Size = new System.Drawing.Size(772, 789);
            this.tabProfile2.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabProfile2.TabIndex = 0;
            this.tabProfile2.SelectedIndexChanged += new System.EventHandler(this.tabProfile2_SelectedIndexChanged);
            // 
            // tabProfileList
            // 
            this.tabProfileList.Controls.Add(this.splitProfileList);
            this.tabProfileList.Location = new System.Drawing.Point(4, 29);
            this.tabProfileList.Margin = new System.Windows.Forms.Padding(0);
            this.tabProfileList.Name = "tabProfileList";
            this.tabProfileList.Size = new System.Drawing.Size(764, 756);
            this.tabProfileList.TabIndex = 0;
            this.tabProfileList.Text = "Lists";
            this.tabProfileList.UseVisualStyleBackColor = true;
            // 
            // splitProfileList
            // 
            this.splitProfileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitProfileList.Location = new System.Drawing.Point(0, 0);
            this.splitProfileList.Name = "splitProfileList";
            // 
            // splitProfileList.Panel1
            // 
            this.splitProfileList.Panel1.Controls.Add(this.editorListClass);
            // 
            // splitProfileList.Panel2
            // 
            this.splitProfileList.Panel2.Controls.Add(this.editorListItem);
            this.splitProfileList.Size = new System.Drawing.Size(764, 756);
            this.splitProfileList.SplitterColor = System.Drawing.Color.LightGray;
            this.splitProfileList.SplitterDistance = 400;
            this.splitProfileList.TabIndex = 0;
            // 
            // editorListClass
            // 
            this.editorListClass.AppendPARAM = null;
            this.editorListClass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorListClass.CatalogBase = null;
            this.editorListClass.ChildKeyName = null;
            this.editorListClass.ColumnPrefixes = new string[0];
            this.editorListClass.Columns = null;
            this.editorListClass.CurrentRow = null;
            this.editorListClass.DefaultType = "UKN";
            this.editorListClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorListClass.InitialMember = null;
            this.editorListClass.IsDirty = false;
            this.editorListClass.IsDisabled = true;
            this.editorListClass.IsInitialized = false;
            this.editorListClass.IsMetaEditor = false;
            this.editorListClass.Location = new System.Drawing.Point(0, 0);
            this.editorListClass.Margin = new System.Windows.Forms.Padding(0);
            this.editorListClass.Name = "editorListClass";
            this.editorListClass.ObsParameter = null;
            this.editorListClass.OnError = null;
            this.editorListClass.OnLeaving = false;
            this.editorListClass.ParameterParent = null;
            this.editorListClass.ParamXCols = null;
            this.editorListClass.ParentKeyName = null;
            this.editorListClass.ShowAppendix = true;
            this.editorListClass.Size = new System.Drawing.Size(400, 756);
            this.editorListClass.TabIndex = 0;
            this.editorListClass.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorListClass_OnCurrentChanged);
            this.editorListClass.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorListClass_OnToolStripButtonClick);
            this.editorListClass.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorListClass_OnUpdate);
            this.editorListClass.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorListClass.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorListClass.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorListItem
            // 
            this.editorListItem.AppendPARAM = null;
            this.editorListItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorListItem.CatalogBase = null;
            this.editorListItem.ChildKeyName = null;
            this.editorListItem.ColumnPrefixes = new string[0];
            this.editorListItem.Columns = null;
            this.editorListItem.CurrentRow = null;
            this.editorListItem.DefaultType = "UKN";
            this.editorListItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorListItem.InitialMember = null;
            this.editorListItem.IsDirty = false;
            this.editorListItem.IsDisabled = true;
            this.editorListItem.IsInitialized = false;
            this.editorListItem.IsMetaEditor = false;
            this.editorListItem.Location = new System.Drawing.Point(0, 0);
            this.editorListItem.Margin = new System.Windows.Forms.Padding(0);
            this.editorListItem.Name = "editorListItem";
            this.editorListItem.ObsParameter = null;
            this.editorListItem.OnError = null;
            this.editorListItem.OnLeaving = false;
            this.editorListItem.ParameterParent = null;
            this.editorListItem.ParamXCols = null;
            this.editorListItem.ParentKeyName = null;
            this.editorListItem.ShowAppendix = true;
            this.editorListItem.Size = new System.Drawing.Size(360, 756);
            this.editorListItem.TabIndex = 0;
            this.editorListItem.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorListItem.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorListItem.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // tabProfileColumn
            // 
            this.tabProfileColumn.Controls.Add(this.splitProfileColumn);
            this.tabProfileColumn.Location = new System.Drawing.Point(4, 29);
            this.tabProfileColumn.Margin = new System.Windows.Forms.Padding(0);
            this.tabProfileColumn.Name = "tabProfileColumn";
            this.tabProfileColumn.Size = new System.Drawing.Size(764, 756);
            this.tabProfileColumn.TabIndex = 1;
            this.tabProfileColumn.Text = "Columns";
            this.tabProfileColumn.UseVisualStyleBackColor = true;
            // 
            // splitProfileColumn
            // 
            this.splitProfileColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitProfileColumn.Location = new System.Drawing.Point(0, 0);
            this.splitProfileColumn.Name = "splitProfileColumn";
            // 
            // splitProfileColumn.Panel1
            // 
            this.splitProfileColumn.Panel1.Controls.Add(this.editorColumn);
            this.splitProfileColumn.Panel1.Controls.Add(this.editorDAT);
            // 
            // splitProfileColumn.Panel2
            // 
            this.splitProfileColumn.Panel2.Controls.Add(this.editorColumnList);
            this.splitProfileColumn.Size = new System.Drawing.Size(764, 756);
            this.splitProfileColumn.SplitterColor = System.Drawing.Color.LightGray;
            this.splitProfileColumn.SplitterDistance = 526;
            this.splitProfileColumn.TabIndex = 0;
            // 
            // editorColumn
            // 
            this.editorColumn.AppendPARAM = null;
            this.editorColumn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorColumn.CatalogBase = null;
            this.editorColumn.ChildKeyName = null;
            this.editorColumn.ColumnPrefixes = new string[0];
            this.editorColumn.Columns = null;
            this.editorColumn.CurrentRow = null;
            this.editorColumn.DefaultType = "UKN";
            this.editorColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorColumn.InitialMember = null;
            this.editorColumn.IsDirty = false;
            this.editorColumn.IsDisabled = true;
            this.editorColumn.IsInitialized = false;
            this.editorColumn.IsMetaEditor = false;
            this.editorColumn.Location = new System.Drawing.Point(264, 0);
            this.editorColumn.Margin = new System.Windows.Forms.Padding(0);
            this.editorColumn.Name = "editorColumn";
            this.editorColumn.ObsParameter = null;
            this.editorColumn.OnError = null;
            this.editorColumn.OnLeaving = false;
            this.editorColumn.ParameterParent = null;
            this.editorColumn.ParamXCols = null;
            this.editorColumn.ParentKeyName = null;
            this.editorColumn.ShowAppendix = true;
            this.editorColumn.Size = new System.Drawing.Size(262, 756);
            this.editorColumn.TabIndex = 1;
            this.editorColumn.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorColumn_OnCurrentChanged);
            this.editorColumn.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorColumn_OnToolStripButtonClick);
            this.editorColumn.OnInputValueChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(this.editorColumn_OnInputValueChanged);
            this.editorColumn.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorColumn_OnUpdate);
            this.editorColumn.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorColumn.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorColumn.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorDAT
            // 
            this.editorDAT.AppendPARAM = null;
            this.editorDAT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorDAT.CatalogBase = null;
            this.editorDAT.ChildKeyName = null;
            this.editorDAT.ColumnPrefixes = new string[0];
            this.editorDAT.Columns = null;
            this.editorDAT.CurrentRow = null;
            this.editorDAT.DefaultType = "UKN";
            this.editorDAT.Dock = System.Windows.Forms.DockStyle.Left;
            this.editorDAT.InitialMember = null;
            this.editorDAT.IsDirty = false;
            this.editorDAT.IsDisabled = true;
            this.editorDAT.IsInitialized = false;
            this.editorDAT.IsMetaEditor = false;
            this.editorDAT.Location = new System.Drawing.Point(0, 0);
            this.editorDAT.Margin = new System.Windows.Forms.Padding(0);
            this.editorDAT.Name = "editorDAT";
            this.editorDAT.ObsParameter = null;
            this.editorDAT.OnError = null;
            this.editorDAT.OnLeaving = false;
            this.editorDAT.ParameterParent = null;
            this.editorDAT.ParamXCols = null;
            this.editorDAT.ParentKeyName = null;
            this.editorDAT.ShowAppendix = true;
            this.editorDAT.Size = new System.Drawing.Size(264, 756);
            this.editorDAT.TabIndex = 0;
            this.editorDAT.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorDAT_OnCurrentChanged);
            this.editorDAT.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorDAT_OnToolStripButtonClick);
            this.editorDAT.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorDAT_OnUpdate);
            this.editorDAT.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorDAT.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorDAT.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorColumnList
            // 
            this.editorColumnList.AppendPARAM = null;
            this.editorColumnList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorColumnList.CatalogBase = null;
            this.editorColumnList.ChildKeyName = null;
            this.editorColumnList.ColumnPrefixes = new string[0];
            this.editorColumnList.Columns = null;
            this.editorColumnList.CurrentRow = null;
            this.editorColumnList.DefaultType = "UKN";
            this.editorColumnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorColumnList.InitialMember = null;
            this.editorColumnList.IsDirty = false;
            this.editorColumnList.IsDisabled = true;
            this.editorColumnList.IsInitialized = false;
            this.editorColumnList.IsMetaEditor = false;
            this.editorColumnList.Location = new System.Drawing.Point(0, 0);
            this.editorColumnList.Margin = new System.Windows.Forms.Padding(0);
            this.editorColumnList.Name = "editorColumnList";
            this.editorColumnList.ObsParameter = null;
            this.editorColumnList.OnError = null;
            this.editorColumnList.OnLeaving = false;
            this.editorColumnList.ParameterParent = null;
            this.editorColumnList.ParamXCols = null;
            this.editorColumnList.ParentKeyName = null;
            this.editorColumnList.ShowAppendix = true;
            this.editorColumnList.Size = new System.Drawing.Size(234, 756);
            this.editorColumnList.TabIndex = 0;
            this.editorColumnList.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorColumnList_OnToolStripButtonClick);
            this.editorColumnList.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorColumnList.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorColumnList.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // tabMainObservation
            // 
            this.tabMainObservation.Controls.Add(this.splitObservation);
            this.tabMainObservation.Location = new System.Drawing.Point(4, 29);
            this.tabMainObservation.Name = "tabMainObservation";
            this.tabMainObservation.Size = new System.Drawing.Size(1163, 789);
            this.tabMainObservation.TabIndex = 2;
            this.tabMainObservation.Text = "Observations";
            this.tabMainObservation.UseVisualStyleBackColor = true;
            // 
            // splitObservation
            // 
            this.splitObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitObservation.Location = new System.Drawing.Point(0, 0);
            this.splitObservation.Name = "splitObservation";
            // 
            // splitObservation.Panel1
            // 
            this.splitObservation.Panel1.Controls.Add(this.editorObsClass);
            this.splitObservation.Panel1.Controls.Add(this.editorObsBC);
            this.splitObservation.Panel1.Controls.Add(this.editorObsExt1);
            this.splitObservation.Panel1.Controls.Add(this.editorObsExt2);
            // 
            // splitObservation.Panel2
            // 
            this.splitObservation.Panel2.Controls.Add(this.editorObsParam);
            this.splitObservation.Size = new System.Drawing.Size(1163, 789);
            this.splitObservation.SplitterColor = System.Drawing.SystemColors.InactiveCaption;
            this.splitObservation.SplitterDistance = 900;
            this.splitObservation.TabIndex = 0;
            this.splitObservation.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitObservation_SplitterMoved);
            // 
            // editorObsClass
            // 
            this.editorObsClass.AppendPARAM = null;
            this.editorObsClass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorObsClass.CatalogBase = null;
            this.editorObsClass.ChildKeyName = null;
            this.editorObsClass.ColumnPrefixes = new string[0];
            this.editorObsClass.Columns = null;
            this.editorObsClass.CurrentRow = null;
            this.editorObsClass.DefaultType = "UKN";
            this.editorObsClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorObsClass.InitialMember = null;
            this.editorObsClass.IsDirty = false;
            this.editorObsClass.IsDisabled = true;
            this.editorObsClass.IsInitialized = false;
            this.editorObsClass.IsMetaEditor = false;
            this.editorObsClass.Location = new System.Drawing.Point(0, 0);
            this.editorObsClass.Margin = new System.Windows.Forms.Padding(0);
            this.editorObsClass.Name = "editorObsClass";
            this.editorObsClass.ObsParameter = null;
            this.editorObsClass.OnError = null;
            this.editorObsClass.OnLeaving = false;
            this.editorObsClass.ParameterParent = null;
            this.editorObsClass.ParamXCols = null;
            this.editorObsClass.ParentKeyName = null;
            this.editorObsClass.ShowAppendix = true;
            this.editorObsClass.Size = new System.Drawing.Size(228, 789);
            this.editorObsClass.TabIndex = 0;
            this.editorObsClass.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorObsClass_OnCurrentChanged);
            this.editorObsClass.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorObsClass_ToolStripButtonClick);
            this.editorObsClass.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorObsClass.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorObsClass.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorObsBC
            // 
            this.editorObsBC.AppendPARAM = null;
            this.editorObsBC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorObsBC.CatalogBase = null;
            this.editorObsBC.ChildKeyName = null;
            this.editorObsBC.ColumnPrefixes = new string[0];
            this.editorObsBC.Columns = null;
            this.editorObsBC.CurrentRow = null;
            this.editorObsBC.DefaultType = "UKN";
            this.editorObsBC.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorObsBC.InitialMember = null;
            this.editorObsBC.IsDirty = false;
            this.editorObsBC.IsDisabled = true;
            this.editorObsBC.IsInitialized = false;
            this.editorObsBC.IsMetaEditor = false;
            this.editorObsBC.Location = new System.Drawing.Point(228, 0);
            this.editorObsBC.Margin = new System.Windows.Forms.Padding(0);
            this.editorObsBC.Name = "editorObsBC";
            this.editorObsBC.ObsParameter = null;
            this.editorObsBC.OnError = null;
            this.editorObsBC.OnLeaving = false;
            this.editorObsBC.ParameterParent = null;
            this.editorObsBC.ParamXCols = null;
            this.editorObsBC.ParentKeyName = null;
            this.editorObsBC.ShowAppendix = true;
            this.editorObsBC.Size = new System.Drawing.Size(224, 789);
            this.editorObsBC.TabIndex = 1;
            this.editorObsBC.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorObsBC_OnCurrentChanged);
            this.editorObsBC.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorObsBC_ToolStripButtonClick);
            this.editorObsBC.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorObsBC.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorObsBC.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorObsExt1
            // 
            this.editorObsExt1.AppendPARAM = null;
            this.editorObsExt1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorObsExt1.CatalogBase = null;
            this.editorObsExt1.ChildKeyName = null;
            this.editorObsExt1.ColumnPrefixes = new string[0];
            this.editorObsExt1.Columns = null;
            this.editorObsExt1.CurrentRow = null;
            this.editorObsExt1.DefaultType = "UKN";
            this.editorObsExt1.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorObsExt1.InitialMember = null;
            this.editorObsExt1.IsDirty = false;
            this.editorObsExt1.IsDisabled = true;
            this.editorObsExt1.IsInitialized = false;
            this.editorObsExt1.IsMetaEditor = false;
            this.editorObsExt1.Location = new System.Drawing.Point(452, 0);
            this.editorObsExt1.Margin = new System.Windows.Forms.Padding(0);
            this.editorObsExt1.Name = "editorObsExt1";
            this.editorObsExt1.ObsParameter = null;
            this.editorObsExt1.OnError = null;
            this.editorObsExt1.OnLeaving = false;
            this.editorObsExt1.ParameterParent = null;
            this.editorObsExt1.ParamXCols = null;
            this.editorObsExt1.ParentKeyName = null;
            this.editorObsExt1.ShowAppendix = true;
            this.editorObsExt1.Size = new System.Drawing.Size(224, 789);
            this.editorObsExt1.TabIndex = 2;
            this.editorObsExt1.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorObsExt1_OnCurrentChanged);
            this.editorObsExt1.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorObsExt1_ToolStripButtonClick);
            this.editorObsExt1.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorObsExt1.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorObsExt1.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorObsExt2
            // 
            this.editorObsExt2.AppendPARAM = null;
            this.editorObsExt2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorObsExt2.CatalogBase = null;
            this.editorObsExt2.ChildKeyName = null;
            this.editorObsExt2.ColumnPrefixes = new string[0];
            this.editorObsExt2.Columns = null;
            this.editorObsExt2.CurrentRow = null;
            this.editorObsExt2.DefaultType = "UKN";
            this.editorObsExt2.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorObsExt2.InitialMember = null;
            this.editorObsExt2.IsDirty = false;
            this.editorObsExt2.IsDisabled = true;
            this.editorObsExt2.IsInitialized = false;
            this.editorObsExt2.IsMetaEditor = false;
            this.editorObsExt2.Location = new System.Drawing.Point(676, 0);
            this.editorObsExt2.Margin = new System.Windows.Forms.Padding(0);
            this.editorObsExt2.Name = "editorObsExt2";
            this.editorObsExt2.ObsParameter = null;
            this.editorObsExt2.OnError = null;
            this.editorObsExt2.OnLeaving = false;
            this.editorObsExt2.ParameterParent = null;
            this.editorObsExt2.ParamXCols = null;
            this.editorObsExt2.ParentKeyName = null;
            this.editorObsExt2.ShowAppendix = true;
            this.editorObsExt2.Size = new System.Drawing.Size(224, 789);
            this.editorObsExt2.TabIndex = 3;
            this.editorObsExt2.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorObsExt2_OnCurrentChanged);
            this.editorObsExt2.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorObsExt2_ToolStripButtonClick);
            this.editorObsExt2.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorObsExt2.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorObsExt2.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorObsParam
            // 
            this.editorObsParam.AppendPARAM = null;
            this.editorObsParam.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorObsParam.CatalogBase = null;
            this.editorObsParam.ChildKeyName = null;
            this.editorObsParam.ColumnPrefixes = new string[0];
            this.editorObsParam.Columns = null;
            this.editorObsParam.CurrentRow = null;
            this.editorObsParam.DefaultType = "UKN";
            this.editorObsParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorObsParam.InitialMember = null;
            this.editorObsParam.IsDirty = false;
            this.editorObsParam.IsDisabled = true;
            this.editorObsParam.IsInitialized = false;
            this.editorObsParam.IsMetaEditor = false;
            this.editorObsParam.Location = new System.Drawing.Point(0, 0);
            this.editorObsParam.Margin = new System.Windows.Forms.Padding(0);
            this.editorObsParam.Name = "editorObsParam";
            this.editorObsParam.ObsParameter = null;
            this.editorObsParam.OnError = null;
            this.editorObsParam.OnLeaving = false;
            this.editorObsParam.ParameterParent = null;
            this.editorObsParam.ParamXCols = null;
            this.editorObsParam.ParentKeyName = null;
            this.editorObsParam.ShowAppendix = true;
            this.editorObsParam.Size = new System.Drawing.Size(259, 789);
            this.editorObsParam.TabIndex = 0;
            this.editorObsParam.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorObsParam_OnCurrentChanged);
            this.editorObsParam.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorObsParam_OnUpdate);
            this.editorObsParam.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorObsParam.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorObsParam.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            this.editorObsParam.OnPX_ColumnID += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(this.editorObsParam_OnPX_ColumnID);
            // 
            // tabMainScoring
            // 
            this.tabMainScoring.Controls.Add(this.splitScoring);
            this.tabMainScoring.Location = new System.Drawing.Point(4, 29);
            this.tabMainScoring.Name = "tabMainScoring";
            this.tabMainScoring.Size = new System.Drawing.Size(1163, 789);
            this.tabMainScoring.TabIndex = 3;
            this.tabMainScoring.Text = "Scoring";
            this.tabMainScoring.UseVisualStyleBackColor = true;
            // 
            // splitScoring
            // 
            this.splitScoring.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitScoring.Location = new System.Drawing.Point(0, 0);
            this.splitScoring.Name = "splitScoring";
            // 
            // splitScoring.Panel1
            // 
            this.splitScoring.Panel1.Controls.Add(this.editorScoringClass);
            // 
            // splitScoring.Panel2
            // 
            this.splitScoring.Panel2.Controls.Add(this.editorRating);
            this.splitScoring.Panel2.Controls.Add(this.editorRatObj);
            this.splitScoring.Panel2.Controls.Add(this.editorRatOvr);
            this.splitScoring.Panel2.Controls.Add(this.editorRatParam);
            this.splitScoring.Size = new System.Drawing.Size(1163, 789);
            this.splitScoring.SplitterColor = System.Drawing.Color.LightGray;
            this.splitScoring.SplitterDistance = 256;
            this.splitScoring.TabIndex = 0;
            this.splitScoring.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitScoring_SplitterMoved);
            // 
            // editorScoringClass
            // 
            this.editorScoringClass.AppendPARAM = null;
            this.editorScoringClass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorScoringClass.CatalogBase = null;
            this.editorScoringClass.ChildKeyName = null;
            this.editorScoringClass.ColumnPrefixes = new string[0];
            this.editorScoringClass.Columns = null;
            this.editorScoringClass.CurrentRow = null;
            this.editorScoringClass.DefaultType = "UKN";
            this.editorScoringClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorScoringClass.InitialMember = null;
            this.editorScoringClass.IsDirty = false;
            this.editorScoringClass.IsDisabled = true;
            this.editorScoringClass.IsInitialized = false;
            this.editorScoringClass.IsMetaEditor = false;
            this.editorScoringClass.Location = new System.Drawing.Point(0, 0);
            this.editorScoringClass.Margin = new System.Windows.Forms.Padding(0);
            this.editorScoringClass.Name = "editorScoringClass";
            this.editorScoringClass.ObsParameter = null;
            this.editorScoringClass.OnError = null;
            this.editorScoringClass.OnLeaving = false;
            this.editorScoringClass.ParameterParent = null;
            this.editorScoringClass.ParamXCols = null;
            this.editorScoringClass.ParentKeyName = null;
            this.editorScoringClass.ShowAppendix = true;
            this.editorScoringClass.Size = new System.Drawing.Size(256, 789);
            this.editorScoringClass.TabIndex = 0;
            this.editorScoringClass.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorScoringClass_OnCurrentChanged);
            this.editorScoringClass.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorScoringClass.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorRating
            // 
            this.editorRating.AppendPARAM = null;
            this.editorRating.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorRating.CatalogBase = null;
            this.editorRating.ChildKeyName = null;
            this.editorRating.ColumnPrefixes = new string[0];
            this.editorRating.Columns = null;
            this.editorRating.CurrentRow = null;
            this.editorRating.DefaultType = "UKN";
            this.editorRating.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorRating.InitialMember = null;
            this.editorRating.IsDirty = false;
            this.editorRating.IsDisabled = true;
            this.editorRating.IsInitialized = false;
            this.editorRating.IsMetaEditor = false;
            this.editorRating.Location = new System.Drawing.Point(0, 0);
            this.editorRating.Margin = new System.Windows.Forms.Padding(0);
            this.editorRating.Name = "editorRating";
            this.editorRating.ObsParameter = null;
            this.editorRating.OnError = null;
            this.editorRating.OnLeaving = false;
            this.editorRating.ParameterParent = null;
            this.editorRating.ParamXCols = null;
            this.editorRating.ParentKeyName = null;
            this.editorRating.ShowAppendix = true;
            this.editorRating.Size = new System.Drawing.Size(208, 789);
            this.editorRating.TabIndex = 0;
            this.editorRating.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorRating_ToolStripButtonClick);
            this.editorRating.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorRating_OnInputButtonClick);
            this.editorRating.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorRating.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorRating.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorRatObj
            // 
            this.editorRatObj.AppendPARAM = null;
            this.editorRatObj.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorRatObj.CatalogBase = null;
            this.editorRatObj.ChildKeyName = null;
            this.editorRatObj.ColumnPrefixes = new string[0];
            this.editorRatObj.Columns = null;
            this.editorRatObj.CurrentRow = null;
            this.editorRatObj.DefaultType = "UKN";
            this.editorRatObj.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorRatObj.InitialMember = null;
            this.editorRatObj.IsDirty = false;
            this.editorRatObj.IsDisabled = true;
            this.editorRatObj.IsInitialized = false;
            this.editorRatObj.IsMetaEditor = false;
            this.editorRatObj.Location = new System.Drawing.Point(208, 0);
            this.editorRatObj.Margin = new System.Windows.Forms.Padding(0);
            this.editorRatObj.Name = "editorRatObj";
            this.editorRatObj.ObsParameter = null;
            this.editorRatObj.OnError = null;
            this.editorRatObj.OnLeaving = false;
            this.editorRatObj.ParameterParent = null;
            this.editorRatObj.ParamXCols = null;
            this.editorRatObj.ParentKeyName = null;
            this.editorRatObj.ShowAppendix = true;
            this.editorRatObj.Size = new System.Drawing.Size(192, 789);
            this.editorRatObj.TabIndex = 1;
            this.editorRatObj.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorRatObj_ToolStripButtonClick);
            this.editorRatObj.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorRating_OnInputButtonClick);
            this.editorRatObj.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorRatObj.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorRatObj.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorRatOvr
            // 
            this.editorRatOvr.AppendPARAM = null;
            this.editorRatOvr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorRatOvr.CatalogBase = null;
            this.editorRatOvr.ChildKeyName = null;
            this.editorRatOvr.ColumnPrefixes = new string[0];
            this.editorRatOvr.Columns = null;
            this.editorRatOvr.CurrentRow = null;
            this.editorRatOvr.DefaultType = "UKN";
            this.editorRatOvr.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorRatOvr.InitialMember = null;
            this.editorRatOvr.IsDirty = false;
            this.editorRatOvr.IsDisabled = true;
            this.editorRatOvr.IsInitialized = false;
            this.editorRatOvr.IsMetaEditor = false;
            this.editorRatOvr.Location = new System.Drawing.Point(400, 0);
            this.editorRatOvr.Margin = new System.Windows.Forms.Padding(0);
            this.editorRatOvr.Name = "editorRatOvr";
            this.editorRatOvr.ObsParameter = null;
            this.editorRatOvr.OnError = null;
            this.editorRatOvr.OnLeaving = false;
            this.editorRatOvr.ParameterParent = null;
            this.editorRatOvr.ParamXCols = null;
            this.editorRatOvr.ParentKeyName = null;
            this.editorRatOvr.ShowAppendix = true;
            this.editorRatOvr.Size = new System.Drawing.Size(248, 789);
            this.editorRatOvr.TabIndex = 2;
            this.editorRatOvr.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorRatOvr_ToolStripButtonClick);
            this.editorRatOvr.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorRating_OnInputButtonClick);
            this.editorRatOvr.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorRatOvr.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorRatOvr.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorRatParam
            // 
            this.editorRatParam.AppendPARAM = null;
            this.editorRatParam.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorRatParam.CatalogBase = null;
            this.editorRatParam.ChildKeyName = null;
            this.editorRatParam.ColumnPrefixes = new string[0];
            this.editorRatParam.Columns = null;
            this.editorRatParam.CurrentRow = null;
            this.editorRatParam.DefaultType = "UKN";
            this.editorRatParam.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorRatParam.InitialMember = null;
            this.editorRatParam.IsDirty = false;
            this.editorRatParam.IsDisabled = true;
            this.editorRatParam.IsInitialized = false;
            this.editorRatParam.IsMetaEditor = false;
            this.editorRatParam.Location = new System.Drawing.Point(648, 0);
            this.editorRatParam.Margin = new System.Windows.Forms.Padding(0);
            this.editorRatParam.Name = "editorRatParam";
            this.editorRatParam.ObsParameter = null;
            this.editorRatParam.OnError = null;
            this.editorRatParam.OnLeaving = false;
            this.editorRatParam.ParameterParent = null;
            this.editorRatParam.ParamXCols = null;
            this.editorRatParam.ParentKeyName = null;
            this.editorRatParam.ShowAppendix = true;
            this.editorRatParam.Size = new System.Drawing.Size(255, 789);
            this.editorRatParam.TabIndex = 3;
            this.editorRatParam.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorRatParam_ToolStripButtonClick);
            this.editorRatParam.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorRating_OnInputButtonClick);
            this.editorRatParam.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorRatParam.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorRatParam.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // tabMainRehabilitation
            // 
            this.tabMainRehabilitation.Controls.Add(this.splittRehabilitation);
            this.tabMainRehabilitation.Location = new System.Drawing.Point(4, 29);
            this.tabMainRehabilitation.Name = "tabMainRehabilitation";
            this.tabMainRehabilitation.Size = new System.Drawing.Size(1163, 789);
            this.tabMainRehabilitation.TabIndex = 4;
            this.tabMainRehabilitation.Text = "Rehabilitation";
            this.tabMainRehabilitation.UseVisualStyleBackColor = true;
            // 
            // splittRehabilitation
            // 
            this.splittRehabilitation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittRehabilitation.Location = new System.Drawing.Point(0, 0);
            this.splittRehabilitation.Name = "splittRehabilitation";
            // 
            // splittRehabilitation.Panel1
            // 
            this.splittRehabilitation.Panel1.Controls.Add(this.splittMethod);
            // 
            // splittRehabilitation.Panel2
            // 
            this.splittRehabilitation.Panel2.Controls.Add(this.editorSingleMethod);
            this.splittRehabilitation.Panel2.Controls.Add(this.editorCostPos);
            this.splittRehabilitation.Panel2.Controls.Add(this.editorDefect);
            this.splittRehabilitation.Size = new System.Drawing.Size(1163, 789);
            this.splittRehabilitation.SplitterColor = System.Drawing.Color.LightGray;
            this.splittRehabilitation.SplitterDistance = 387;
            this.splittRehabilitation.TabIndex = 0;
            this.splittRehabilitation.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splittRehabilitation_SplitterMoved);
            // 
            // splittMethod
            // 
            this.splittMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittMethod.Location = new System.Drawing.Point(0, 0);
            this.splittMethod.Name = "splittMethod";
            this.splittMethod.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splittMethod.Panel1
            // 
            this.splittMethod.Panel1.Controls.Add(this.editorMethodGroup);
            // 
            // splittMethod.Panel2
            // 
            this.splittMethod.Panel2.Controls.Add(this.editorMethod);
            this.splittMethod.Size = new System.Drawing.Size(387, 789);
            this.splittMethod.SplitterColor = System.Drawing.Color.LightGray;
            this.splittMethod.SplitterDistance = 377;
            this.splittMethod.TabIndex = 0;
            // 
            // editorMethodGroup
            // 
            this.editorMethodGroup.AppendPARAM = null;
            this.editorMethodGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorMethodGroup.CatalogBase = null;
            this.editorMethodGroup.ChildKeyName = null;
            this.editorMethodGroup.ColumnPrefixes = new string[0];
            this.editorMethodGroup.Columns = null;
            this.editorMethodGroup.CurrentRow = null;
            this.editorMethodGroup.DefaultType = "UKN";
            this.editorMethodGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorMethodGroup.InitialMember = null;
            this.editorMethodGroup.IsDirty = false;
            this.editorMethodGroup.IsDisabled = true;
            this.editorMethodGroup.IsInitialized = false;
            this.editorMethodGroup.IsMetaEditor = false;
            this.editorMethodGroup.Location = new System.Drawing.Point(0, 0);
            this.editorMethodGroup.Name = "editorMethodGroup";
            this.editorMethodGroup.ObsParameter = null;
            this.editorMethodGroup.OnError = null;
            this.editorMethodGroup.OnLeaving = false;
            this.editorMethodGroup.ParameterParent = null;
            this.editorMethodGroup.ParamXCols = null;
            this.editorMethodGroup.ParentKeyName = null;
            this.editorMethodGroup.ShowAppendix = true;
            this.editorMethodGroup.Size = new System.Drawing.Size(387, 377);
            this.editorMethodGroup.TabIndex = 0;
            this.editorMethodGroup.Visible = false;
            this.editorMethodGroup.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorMethodGroup_OnCurrentChanged);
            this.editorMethodGroup.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorMethodGroup_OnToolStripButtonClick);
            this.editorMethodGroup.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorMethodGroup.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorMethodGroup.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorMethod
            // 
            this.editorMethod.AppendPARAM = null;
            this.editorMethod.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorMethod.CatalogBase = null;
            this.editorMethod.ChildKeyName = null;
            this.editorMethod.ColumnPrefixes = new string[0];
            this.editorMethod.Columns = null;
            this.editorMethod.CurrentRow = null;
            this.editorMethod.DefaultType = "UKN";
            this.editorMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorMethod.InitialMember = null;
            this.editorMethod.IsDirty = false;
            this.editorMethod.IsDisabled = true;
            this.editorMethod.IsInitialized = false;
            this.editorMethod.IsMetaEditor = false;
            this.editorMethod.Location = new System.Drawing.Point(0, 0);
            this.editorMethod.Name = "editorMethod";
            this.editorMethod.ObsParameter = null;
            this.editorMethod.OnError = null;
            this.editorMethod.OnLeaving = false;
            this.editorMethod.ParameterParent = null;
            this.editorMethod.ParamXCols = null;
            this.editorMethod.ParentKeyName = null;
            this.editorMethod.ShowAppendix = true;
            this.editorMethod.Size = new System.Drawing.Size(387, 408);
            this.editorMethod.TabIndex = 0;
            this.editorMethod.Visible = false;
            this.editorMethod.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorMethod_OnCurrentChanged);
            this.editorMethod.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorMethod_OnToolStripButtonClick);
            this.editorMethod.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorMethod.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorMethod.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorSingleMethod
            // 
            this.editorSingleMethod.AppendPARAM = null;
            this.editorSingleMethod.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorSingleMethod.CatalogBase = null;
            this.editorSingleMethod.ChildKeyName = null;
            this.editorSingleMethod.ColumnPrefixes = new string[0];
            this.editorSingleMethod.Columns = null;
            this.editorSingleMethod.CurrentRow = null;
            this.editorSingleMethod.DefaultType = "UKN";
            this.editorSingleMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorSingleMethod.InitialMember = null;
            this.editorSingleMethod.IsDirty = false;
            this.editorSingleMethod.IsDisabled = true;
            this.editorSingleMethod.IsInitialized = false;
            this.editorSingleMethod.IsMetaEditor = false;
            this.editorSingleMethod.Location = new System.Drawing.Point(0, 0);
            this.editorSingleMethod.Name = "editorSingleMethod";
            this.editorSingleMethod.ObsParameter = null;
            this.editorSingleMethod.OnError = null;
            this.editorSingleMethod.OnLeaving = false;
            this.editorSingleMethod.ParameterParent = null;
            this.editorSingleMethod.ParamXCols = null;
            this.editorSingleMethod.ParentKeyName = null;
            this.editorSingleMethod.ShowAppendix = true;
            this.editorSingleMethod.Size = new System.Drawing.Size(256, 789);
            this.editorSingleMethod.TabIndex = 1;
            this.editorSingleMethod.Visible = false;
            this.editorSingleMethod.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorSingleMethod_OnCurrentChanged);
            this.editorSingleMethod.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorSingleMethod_OnToolStripButtonClick);
            this.editorSingleMethod.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorSingleMethod.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorSingleMethod.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorCostPos
            // 
            this.editorCostPos.AppendPARAM = null;
            this.editorCostPos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorCostPos.CatalogBase = null;
            this.editorCostPos.ChildKeyName = null;
            this.editorCostPos.ColumnPrefixes = new string[0];
            this.editorCostPos.Columns = null;
            this.editorCostPos.CurrentRow = null;
            this.editorCostPos.DefaultType = "UKN";
            this.editorCostPos.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorCostPos.InitialMember = null;
            this.editorCostPos.IsDirty = false;
            this.editorCostPos.IsDisabled = true;
            this.editorCostPos.IsInitialized = false;
            this.editorCostPos.IsMetaEditor = false;
            this.editorCostPos.Location = new System.Drawing.Point(256, 0);
            this.editorCostPos.Name = "editorCostPos";
            this.editorCostPos.ObsParameter = null;
            this.editorCostPos.OnError = null;
            this.editorCostPos.OnLeaving = false;
            this.editorCostPos.ParameterParent = null;
            this.editorCostPos.ParamXCols = null;
            this.editorCostPos.ParentKeyName = null;
            this.editorCostPos.ShowAppendix = true;
            this.editorCostPos.Size = new System.Drawing.Size(304, 789);
            this.editorCostPos.TabIndex = 2;
            this.editorCostPos.Visible = false;
            this.editorCostPos.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorCostPos_OnCurrentChanged);
            this.editorCostPos.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorCostPos_OnToolStripButtonClick);
            this.editorCostPos.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorCostPos.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorCostPos.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // editorDefect
            // 
            this.editorDefect.AppendPARAM = null;
            this.editorDefect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorDefect.CatalogBase = null;
            this.editorDefect.ChildKeyName = null;
            this.editorDefect.ColumnPrefixes = new string[0];
            this.editorDefect.Columns = null;
            this.editorDefect.CurrentRow = null;
            this.editorDefect.DefaultType = "UKN";
            this.editorDefect.Dock = System.Windows.Forms.DockStyle.Right;
            this.editorDefect.InitialMember = null;
            this.editorDefect.IsDirty = false;
            this.editorDefect.IsDisabled = true;
            this.editorDefect.IsInitialized = false;
            this.editorDefect.IsMetaEditor = false;
            this.editorDefect.Location = new System.Drawing.Point(560, 0);
            this.editorDefect.Name = "editorDefect";
            this.editorDefect.ObsParameter = null;
            this.editorDefect.OnError = null;
            this.editorDefect.OnLeaving = false;
            this.editorDefect.ParameterParent = null;
            this.editorDefect.ParamXCols = null;
            this.editorDefect.ParentKeyName = null;
            this.editorDefect.ShowAppendix = true;
            this.editorDefect.Size = new System.Drawing.Size(212, 789);
            this.editorDefect.TabIndex = 0;
            this.editorDefect.Visible = false;
            this.editorDefect.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorDefect_OnCurrentChanged);
            this.editorDefect.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorDefect_OnToolStripButtonClick);
            this.editorDefect.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editor_CreateTrash);
            this.editorDefect.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editor_CreateLog);
            this.editorDefect.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editor_OnDirty);
            // 
            // ObservationCatalogEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ObservationCatalogEditor";
            this.Size = new System.Drawing.Size(1171, 822);
            this.tabMain.ResumeLayout(false);
            this.tabMainCatalog.ResumeLayout(false);
            this.tabCatalog.ResumeLayout(false);
            this.tabCatalogGeneral.ResumeLayout(false);
            this.splitCatalog.Panel1.ResumeLayout(false);
            this.splitCatalog.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCatalog)).EndInit();
            this.splitCatalog.ResumeLayout(false);
            this.panelInfo3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLog)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTrash)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.panelInfo2.ResumeLayout(false);
            this.panelInfo2.PerformLayout();
            this.panelInfo1.ResumeLayout(false);
            this.panelInfo1.PerformLayout();
            this.tabCatalogParam.ResumeLayout(false);
            this.splitParameter.Panel1.ResumeLayout(false);
            this.splitParameter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitParameter)).EndInit();
            this.splitParameter.ResumeLayout(false);
            this.tabCatalogCodeType.ResumeLayout(false);
            this.tabMainProfile.ResumeLayout(false);
            this.splitProfile.Panel1.ResumeLayout(false);
            this.splitProfile.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitProfile)).EndInit();
            this.splitProfile.ResumeLayout(false);
            this.tabProfile1.ResumeLayout(false);
            this.tabProfileGeneral.ResumeLayout(false);
            this.tabProfile2.ResumeLayout(false);
            this.tabProfileList.ResumeLayout(false);
            this.splitProfileList.Panel1.ResumeLayout(false);
            this.splitProfileList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitProfileList)).EndInit();
            this.splitProfileList.ResumeLayout(false);
            this.tabProfileColumn.ResumeLayout(false);
            this.splitProfileColumn.Panel1.ResumeLayout(false);
            this.splitProfileColumn.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitProfileColumn)).EndInit();
            this.splitProfileColumn.ResumeLayout(false);
            this.tabMainObservation.ResumeLayout(false);
            this.splitObservation.Panel1.ResumeLayout(false);
            this.splitObservation.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitObservation)).EndInit();
            this.splitObservation.ResumeLayout(false);
            this.tabMainScoring.ResumeLayout(false);
            this.splitScoring.Panel1.ResumeLayout(false);
            this.splitScoring.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitScoring)).EndInit();
            this.splitScoring.ResumeLayout(false);
            this.tabMainRehabilitation.ResumeLayout(false);
            this.splittRehabilitation.Panel1.ResumeLayout(false);
            this.splittRehabilitation.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittRehabilitation)).EndInit();
            this.splittRehabilitation.ResumeLayout(false);
            this.splittMethod.Panel1.ResumeLayout(false);
            this.splittMethod.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittMethod)).EndInit();
            this.splittMethod.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
