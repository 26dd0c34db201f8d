namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    partial class RehabCatalogEditor
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabMainRehab = new System.Windows.Forms.TabPage();
            this.tabCatalog = new System.Windows.Forms.TabControl();
            this.tabCatalogGeneral = new System.Windows.Forms.TabPage();
            this.splittCatalog = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorCatalog = new TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogEditor();
            this.panelInfo2 = new System.Windows.Forms.Panel();
            this.textNoOfDeletedItems = new System.Windows.Forms.TextBox();
            this.labelNoOfDeletedItems = new System.Windows.Forms.Label();
            this.textNoOfAttributes = new System.Windows.Forms.TextBox();
            this.labelNoOfAttributes = new System.Windows.Forms.Label();
            this.textNoOfCostPositions = new System.Windows.Forms.TextBox();
            this.labelNoOfCostPositions = new System.Windows.Forms.Label();
            this.textNoOfSingleMethods = new System.Windows.Forms.TextBox();
            this.labelNoOfSingleMethods = new System.Windows.Forms.Label();
            this.textNoOfMethods = new System.Windows.Forms.TextBox();
            this.labelNoOfMethods = new System.Windows.Forms.Label();
            this.textNoOfCatalogs = new System.Windows.Forms.TextBox();
            this.labelNoOfCatalogs = new System.Windows.Forms.Label();
            this.panelInfo1 = new System.Windows.Forms.Panel();
            this.textSchemaMemo = new System.Windows.Forms.TextBox();
            this.labelSchemaMemo = new System.Windows.Forms.Label();
            this.textSchemaDate = new System.Windows.Forms.TextBox();
            this.labelSchemaDate = new System.Windows.Forms.Label();
            this.textSchemaVersion = new System.Windows.Forms.TextBox();
            this.labelSchemaVersion = new System.Windows.Forms.Label();
            this.textSchemaFileName = new System.Windows.Forms.TextBox();
            this.labelSchemaFileName = new System.Windows.Forms.Label();
            this.textFileName = new System.Windows.Forms.TextBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.panelInfo3 = new System.Windows.Forms.Panel();
            this.tabLogAndTrash = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ultraGridLog = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ultraGridTrash = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.tabCatalogAttribute = new System.Windows.Forms.TabPage();
            this.splittAttribute1 = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorAttributeMaterial = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.labelAttributeMaterial = new System.Windows.Forms.Label();
            this.splittAttribute2 = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorAttributeShape = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.labelAttributeShape = new System.Windows.Forms.Label();
            this.splittAttribute3 = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorAttributeDiameter = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.labelAttributeDiameter = new System.Windows.Forms.Label();
            this.editorAttributeOther = new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor();
            this.labelAttributeOther = new System.Windows.Forms.Label();
            this.tabMainMethods = new System.Windows.Forms.TabPage();
            this.splittMethod = new TORLATIX.Core.UI.AdvancedSplitter();
            this.methodTree = new TORLATIX.ValvaRia.UI.NavigatorTree();
            this.contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemTreeNew1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTreeNew2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTreeNew3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTreeNew4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTreeNew5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTreeAdd2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTreeAdd3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTreeCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTreePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTreeDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTreeRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTree = new System.Windows.Forms.ToolStrip();
            this.toolButtonTreeSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonTreeDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonTreeAdd3 = new System.Windows.Forms.ToolStripButton();
            this.toolButtonTreeAdd2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonTreeNew3 = new System.Windows.Forms.ToolStripButton();
            this.toolButtonTreeNew2 = new System.Windows.Forms.ToolStripButton();
            this.toolButtonTreeNew1 = new System.Windows.Forms.ToolStripButton();
            this.labelMethods = new System.Windows.Forms.Label();
            this.splittSingleMethod = new TORLATIX.Core.UI.AdvancedSplitter();
            this.labelSingleMethod = new System.Windows.Forms.Label();
            this.panelSingleMethod = new System.Windows.Forms.Panel();
            this.panelSingleMethod2 = new System.Windows.Forms.Panel();
            this.groupBoxAppliesFor = new System.Windows.Forms.GroupBox();
            this.labelCheckListObject = new System.Windows.Forms.Label();
            this.checkListObject = new TORLATIX.Core.UI.AdvancedCheckList();
            this.labelCheckListMaterial = new System.Windows.Forms.Label();
            this.checkListMaterial = new TORLATIX.Core.UI.AdvancedCheckList();
            this.labelCheckListDiameter = new System.Windows.Forms.Label();
            this.checkListDiameter = new TORLATIX.Core.UI.AdvancedCheckList();
            this.labelCheckListShape = new System.Windows.Forms.Label();
            this.checkListShape = new TORLATIX.Core.UI.AdvancedCheckList();
            this.labelCheckListOther = new System.Windows.Forms.Label();
            this.checkListOther = new TORLATIX.Core.UI.AdvancedCheckList();
            this.panelSingleMethod1 = new System.Windows.Forms.Panel();
            this.panelMethodGroup = new System.Windows.Forms.Panel();
            this.panelDefectCodes = new System.Windows.Forms.Panel();
            this.ultraGridOpCodes = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.panelSearchCode = new System.Windows.Forms.Panel();
            this.textSearchOpCode = new System.Windows.Forms.TextBox();
            this.labelSearchOpCode = new System.Windows.Forms.Label();
            this.panelAlternative = new System.Windows.Forms.Panel();
            this.panelTrash = new System.Windows.Forms.Panel();
            this.buttonAlt1 = new System.Windows.Forms.CheckBox();
            this.buttonAlt2 = new System.Windows.Forms.CheckBox();
            this.buttonAlt3 = new System.Windows.Forms.CheckBox();
            this.comboOpCodeCatalog = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelOpCodes = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuDragDrop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemDragDopMove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDragDropCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMain.SuspendLayout();
            this.tabMainRehab.SuspendLayout();
            this.tabCatalog.SuspendLayout();
            this.tabCatalogGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittCatalog)).BeginInit();
            this.splittCatalog.Panel1.SuspendLayout();
            this.splittCatalog.Panel2.SuspendLayout();
            this.splittCatalog.SuspendLayout();
            this.panelInfo2.SuspendLayout();
            this.panelInfo1.SuspendLayout();
            this.panelInfo3.SuspendLayout();
            this.tabLogAndTrash.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLog)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTrash)).BeginInit();
            this.tabCatalogAttribute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittAttribute1)).BeginInit();
            this.splittAttribute1.Panel1.SuspendLayout();
            this.splittAttribute1.Panel2.SuspendLayout();
            this.splittAttribute1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittAttribute2)).BeginInit();
            this.splittAttribute2.Panel1.SuspendLayout();
            this.splittAttribute2.Panel2.SuspendLayout();
            this.splittAttribute2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittAttribute3)).BeginInit();
            this.splittAttribute3.Panel1.SuspendLayout();
            this.splittAttribute3.Panel2.SuspendLayout();
            this.splittAttribute3.SuspendLayout();
            this.tabMainMethods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittMethod)).BeginInit();
            this.splittMethod.Panel1.SuspendLayout();
            this.splittMethod.Panel2.SuspendLayout();
            this.splittMethod.SuspendLayout();
            this.contextMenuTree.SuspendLayout();
            this.toolStripTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittSingleMethod)).BeginInit();
            this.splittSingleMethod.Panel1.SuspendLayout();
            this.splittSingleMethod.Panel2.SuspendLayout();
            this.splittSingleMethod.SuspendLayout();
            this.panelSingleMethod.SuspendLayout();
            this.panelSingleMethod2.SuspendLayout();
            this.groupBoxAppliesFor.SuspendLayout();
            this.panelDefectCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridOpCodes)).BeginInit();
            this.panelSearchCode.SuspendLayout();
            this.panelAlternative.SuspendLayout();
            this.contextMenuDragDrop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabMain.Controls.Add(this.tabMainRehab);
            this.tabMain.Controls.Add(this.tabMainMethods);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabMain.ItemSize = new System.Drawing.Size(175, 25);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(1180, 795);
            this.tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabMain.TabIndex = 1;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabMainRehab
            // 
            this.tabMainRehab.Controls.Add(this.tabCatalog);
            this.tabMainRehab.Location = new System.Drawing.Point(4, 29);
            this.tabMainRehab.Margin = new System.Windows.Forms.Padding(0);
            this.tabMainRehab.Name = "tabMainRehab";
            this.tabMainRehab.Size = new System.Drawing.Size(1172, 762);
            this.tabMainRehab.TabIndex = 0;
            this.tabMainRehab.Text = "Catalog settings";
            this.tabMainRehab.UseVisualStyleBackColor = true;
            // 
            // tabCatalog
            // 
            this.tabCatalog.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabCatalog.Controls.Add(this.tabCatalogGeneral);
            this.tabCatalog.Controls.Add(this.tabCatalogAttribute);
            this.tabCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCatalog.ItemSize = new System.Drawing.Size(175, 25);
            this.tabCatalog.Location = new System.Drawing.Point(0, 0);
            this.tabCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.tabCatalog.Name = "tabCatalog";
            this.tabCatalog.SelectedIndex = 0;
            this.tabCatalog.Size = new System.Drawing.Size(1172, 762);
            this.tabCatalog.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabCatalog.TabIndex = 0;
            this.tabCatalog.SelectedIndexChanged += new System.EventHandler(this.tabCatalog_SelectedIndexChanged);
            // 
            // tabCatalogGeneral
            // 
            this.tabCatalogGeneral.Controls.Add(this.splittCatalog);
            this.tabCatalogGeneral.Location = new System.Drawing.Point(4, 29);
            this.tabCatalogGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tabCatalogGeneral.Name = "tabCatalogGeneral";
            this.tabCatalogGeneral.Size = new System.Drawing.Size(1164, 729);
            this.tabCatalogGeneral.TabIndex = 4;
            this.tabCatalogGeneral.Text = "General";
            this.tabCatalogGeneral.UseVisualStyleBackColor = true;
            // 
            // splittCatalog
            // 
            this.splittCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittCatalog.Location = new System.Drawing.Point(0, 0);
            this.splittCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.splittCatalog.Name = "splittCatalog";
            this.splittCatalog.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splittCatalog.Panel1
            // 
            this.splittCatalog.Panel1.Controls.Add(this.editorCatalog);
            // 
            // splittCatalog.Panel2
            // 
            this.splittCatalog.Panel2.Controls.Add(this.panelInfo3);
            this.splittCatalog.Panel2.Controls.Add(this.panelInfo2);
            this.splittCatalog.Panel2.Controls.Add(this.panelInfo1);
            this.splittCatalog.Size = new System.Drawing.Size(1164, 729);
            this.splittCatalog.SplitterColor = System.Drawing.Color.LightGray;
            this.splittCatalog.SplitterDistance = 330;
            this.splittCatalog.TabIndex = 0;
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
            this.editorCatalog.Size = new System.Drawing.Size(1164, 330);
            this.editorCatalog.TabIndex = 0;
            this.editorCatalog.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorCatalog_OnCurrentChanged);
            this.editorCatalog.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editorCatalog_OnDirty);
            // 
            // panelInfo2
            // 
            this.panelInfo2.AutoScroll = true;
            this.panelInfo2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelInfo2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo2.Controls.Add(this.textNoOfDeletedItems);
            this.panelInfo2.Controls.Add(this.labelNoOfDeletedItems);
            this.panelInfo2.Controls.Add(this.textNoOfAttributes);
            this.panelInfo2.Controls.Add(this.labelNoOfAttributes);
            this.panelInfo2.Controls.Add(this.textNoOfCostPositions);
            this.panelInfo2.Controls.Add(this.labelNoOfCostPositions);
            this.panelInfo2.Controls.Add(this.textNoOfSingleMethods);
            this.panelInfo2.Controls.Add(this.labelNoOfSingleMethods);
            this.panelInfo2.Controls.Add(this.textNoOfMethods);
            this.panelInfo2.Controls.Add(this.labelNoOfMethods);
            this.panelInfo2.Controls.Add(this.textNoOfCatalogs);
            this.panelInfo2.Controls.Add(this.labelNoOfCatalogs);
            this.panelInfo2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelInfo2.Location = new System.Drawing.Point(350, 0);
            this.panelInfo2.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfo2.Name = "panelInfo2";
            this.panelInfo2.Size = new System.Drawing.Size(387, 395);
            this.panelInfo2.TabIndex = 1;
            // 
            // textNoOfDeletedItems
            // 
            this.textNoOfDeletedItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfDeletedItems.Location = new System.Drawing.Point(0, 264);
            this.textNoOfDeletedItems.Multiline = true;
            this.textNoOfDeletedItems.Name = "textNoOfDeletedItems";
            this.textNoOfDeletedItems.ReadOnly = true;
            this.textNoOfDeletedItems.Size = new System.Drawing.Size(383, 24);
            this.textNoOfDeletedItems.TabIndex = 23;
            // 
            // labelNoOfDeletedItems
            // 
            this.labelNoOfDeletedItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoOfDeletedItems.Location = new System.Drawing.Point(0, 240);
            this.labelNoOfDeletedItems.Name = "labelNoOfDeletedItems";
            this.labelNoOfDeletedItems.Size = new System.Drawing.Size(383, 24);
            this.labelNoOfDeletedItems.TabIndex = 22;
            this.labelNoOfDeletedItems.Text = "Number of deleted Items:";
            // 
            // textNoOfAttributes
            // 
            this.textNoOfAttributes.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfAttributes.Location = new System.Drawing.Point(0, 216);
            this.textNoOfAttributes.Multiline = true;
            this.textNoOfAttributes.Name = "textNoOfAttributes";
            this.textNoOfAttributes.ReadOnly = true;
            this.textNoOfAttributes.Size = new System.Drawing.Size(383, 24);
            this.textNoOfAttributes.TabIndex = 13;
            // 
            // labelNoOfAttributes
            // 
            this.labelNoOfAttributes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoOfAttributes.Location = new System.Drawing.Point(0, 192);
            this.labelNoOfAttributes.Name = "labelNoOfAttributes";
            this.labelNoOfAttributes.Size = new System.Drawing.Size(383, 24);
            this.labelNoOfAttributes.TabIndex = 12;
            this.labelNoOfAttributes.Text = "Number of Attributes per File:";
            // 
            // textNoOfCostPositions
            // 
            this.textNoOfCostPositions.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfCostPositions.Location = new System.Drawing.Point(0, 168);
            this.textNoOfCostPositions.Multiline = true;
            this.textNoOfCostPositions.Name = "textNoOfCostPositions";
            this.textNoOfCostPositions.ReadOnly = true;
            this.textNoOfCostPositions.Size = new System.Drawing.Size(383, 24);
            this.textNoOfCostPositions.TabIndex = 11;
            // 
            // labelNoOfCostPositions
            // 
            this.labelNoOfCostPositions.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoOfCostPositions.Location = new System.Drawing.Point(0, 144);
            this.labelNoOfCostPositions.Name = "labelNoOfCostPositions";
            this.labelNoOfCostPositions.Size = new System.Drawing.Size(383, 24);
            this.labelNoOfCostPositions.TabIndex = 10;
            this.labelNoOfCostPositions.Text = "Number of Cost-Positions per File:";
            // 
            // textNoOfSingleMethods
            // 
            this.textNoOfSingleMethods.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfSingleMethods.Location = new System.Drawing.Point(0, 120);
            this.textNoOfSingleMethods.Multiline = true;
            this.textNoOfSingleMethods.Name = "textNoOfSingleMethods";
            this.textNoOfSingleMethods.ReadOnly = true;
            this.textNoOfSingleMethods.Size = new System.Drawing.Size(383, 24);
            this.textNoOfSingleMethods.TabIndex = 9;
            // 
            // labelNoOfSingleMethods
            // 
            this.labelNoOfSingleMethods.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoOfSingleMethods.Location = new System.Drawing.Point(0, 96);
            this.labelNoOfSingleMethods.Name = "labelNoOfSingleMethods";
            this.labelNoOfSingleMethods.Size = new System.Drawing.Size(383, 24);
            this.labelNoOfSingleMethods.TabIndex = 8;
            this.labelNoOfSingleMethods.Text = "Number of Single-Methods per File:";
            // 
            // textNoOfMethods
            // 
            this.textNoOfMethods.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfMethods.Location = new System.Drawing.Point(0, 72);
            this.textNoOfMethods.Multiline = true;
            this.textNoOfMethods.Name = "textNoOfMethods";
            this.textNoOfMethods.ReadOnly = true;
            this.textNoOfMethods.Size = new System.Drawing.Size(383, 24);
            this.textNoOfMethods.TabIndex = 7;
            // 
            // labelNoOfMethods
            // 
            this.labelNoOfMethods.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoOfMethods.Location = new System.Drawing.Point(0, 48);
            this.labelNoOfMethods.Name = "labelNoOfMethods";
            this.labelNoOfMethods.Size = new System.Drawing.Size(383, 24);
            this.labelNoOfMethods.TabIndex = 6;
            this.labelNoOfMethods.Text = "Number of Methods per File:";
            // 
            // textNoOfCatalogs
            // 
            this.textNoOfCatalogs.Dock = System.Windows.Forms.DockStyle.Top;
            this.textNoOfCatalogs.Location = new System.Drawing.Point(0, 24);
            this.textNoOfCatalogs.Multiline = true;
            this.textNoOfCatalogs.Name = "textNoOfCatalogs";
            this.textNoOfCatalogs.ReadOnly = true;
            this.textNoOfCatalogs.Size = new System.Drawing.Size(383, 24);
            this.textNoOfCatalogs.TabIndex = 5;
            // 
            // labelNoOfCatalogs
            // 
            this.labelNoOfCatalogs.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoOfCatalogs.Location = new System.Drawing.Point(0, 0);
            this.labelNoOfCatalogs.Name = "labelNoOfCatalogs";
            this.labelNoOfCatalogs.Size = new System.Drawing.Size(383, 24);
            this.labelNoOfCatalogs.TabIndex = 4;
            this.labelNoOfCatalogs.Text = "Number of Catalogs per File:";
            // 
            // panelInfo1
            // 
            this.panelInfo1.AutoScroll = true;
            this.panelInfo1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelInfo1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo1.Controls.Add(this.textSchemaMemo);
            this.panelInfo1.Controls.Add(this.labelSchemaMemo);
            this.panelInfo1.Controls.Add(this.textSchemaDate);
            this.panelInfo1.Controls.Add(this.labelSchemaDate);
            this.panelInfo1.Controls.Add(this.textSchemaVersion);
            this.panelInfo1.Controls.Add(this.labelSchemaVersion);
            this.panelInfo1.Controls.Add(this.textSchemaFileName);
            this.panelInfo1.Controls.Add(this.labelSchemaFileName);
            this.panelInfo1.Controls.Add(this.textFileName);
            this.panelInfo1.Controls.Add(this.labelFileName);
            this.panelInfo1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelInfo1.Location = new System.Drawing.Point(0, 0);
            this.panelInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfo1.Name = "panelInfo1";
            this.panelInfo1.Size = new System.Drawing.Size(350, 395);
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
            this.textSchemaMemo.Size = new System.Drawing.Size(346, 175);
            this.textSchemaMemo.TabIndex = 9;
            // 
            // labelSchemaMemo
            // 
            this.labelSchemaMemo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSchemaMemo.Location = new System.Drawing.Point(0, 192);
            this.labelSchemaMemo.Name = "labelSchemaMemo";
            this.labelSchemaMemo.Size = new System.Drawing.Size(346, 24);
            this.labelSchemaMemo.TabIndex = 8;
            this.labelSchemaMemo.Text = "Schema-Memo:";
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
            // labelSchemaDate
            // 
            this.labelSchemaDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSchemaDate.Location = new System.Drawing.Point(0, 144);
            this.labelSchemaDate.Name = "labelSchemaDate";
            this.labelSchemaDate.Size = new System.Drawing.Size(346, 24);
            this.labelSchemaDate.TabIndex = 6;
            this.labelSchemaDate.Text = "Schema-Date:";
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
            // labelSchemaVersion
            // 
            this.labelSchemaVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSchemaVersion.Location = new System.Drawing.Point(0, 96);
            this.labelSchemaVersion.Name = "labelSchemaVersion";
            this.labelSchemaVersion.Size = new System.Drawing.Size(346, 24);
            this.labelSchemaVersion.TabIndex = 4;
            this.labelSchemaVersion.Text = "Schema-Version:";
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
            // labelSchemaFileName
            // 
            this.labelSchemaFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSchemaFileName.Location = new System.Drawing.Point(0, 48);
            this.labelSchemaFileName.Name = "labelSchemaFileName";
            this.labelSchemaFileName.Size = new System.Drawing.Size(346, 24);
            this.labelSchemaFileName.TabIndex = 2;
            this.labelSchemaFileName.Text = "Schema:";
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
            // labelFileName
            // 
            this.labelFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFileName.Location = new System.Drawing.Point(0, 0);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(346, 24);
            this.labelFileName.TabIndex = 0;
            this.labelFileName.Text = "File or Server:";
            // 
            // panelInfo3
            // 
            this.panelInfo3.AutoScroll = true;
            this.panelInfo3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelInfo3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo3.Controls.Add(this.tabLogAndTrash);
            this.panelInfo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo3.Location = new System.Drawing.Point(737, 0);
            this.panelInfo3.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfo3.Name = "panelInfo3";
            this.panelInfo3.Size = new System.Drawing.Size(427, 395);
            this.panelInfo3.TabIndex = 2;
            // 
            // tabLogAndTrash
            // 
            this.tabLogAndTrash.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabLogAndTrash.Controls.Add(this.tabPage1);
            this.tabLogAndTrash.Controls.Add(this.tabPage2);
            this.tabLogAndTrash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLogAndTrash.ItemSize = new System.Drawing.Size(120, 25);
            this.tabLogAndTrash.Location = new System.Drawing.Point(0, 0);
            this.tabLogAndTrash.Margin = new System.Windows.Forms.Padding(0);
            this.tabLogAndTrash.Name = "tabLogAndTrash";
            this.tabLogAndTrash.SelectedIndex = 0;
            this.tabLogAndTrash.Size = new System.Drawing.Size(423, 391);
            this.tabLogAndTrash.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabLogAndTrash.TabIndex = 0;
            this.tabLogAndTrash.SelectedIndexChanged += new System.EventHandler(this.tabLogAndTrash_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ultraGridLog);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(415, 358);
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
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridLog.DisplayLayout.Appearance = appearance1;
            this.ultraGridLog.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridLog.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLog.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLog.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
            this.ultraGridLog.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackColor2 = System.Drawing.SystemColors.Control;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLog.DisplayLayout.GroupByBox.PromptAppearance = appearance6;
            this.ultraGridLog.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridLog.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridLog.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridLog.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this.ultraGridLog.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridLog.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridLog.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridLog.DisplayLayout.Override.CellAppearance = appearance10;
            this.ultraGridLog.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridLog.DisplayLayout.Override.CellPadding = 0;
            appearance11.BackColor = System.Drawing.SystemColors.Control;
            appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance11.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLog.DisplayLayout.Override.GroupByRowAppearance = appearance11;
            appearance12.TextHAlignAsString = "Left";
            this.ultraGridLog.DisplayLayout.Override.HeaderAppearance = appearance12;
            this.ultraGridLog.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridLog.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridLog.DisplayLayout.Override.RowAppearance = appearance13;
            this.ultraGridLog.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridLog.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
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
            this.ultraGridLog.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridLog.Size = new System.Drawing.Size(409, 352);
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
            this.tabPage2.Size = new System.Drawing.Size(415, 358);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Trash";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ultraGridTrash
            // 
            this.ultraGridTrash.CatalogDatabase = null;
            this.ultraGridTrash.ColumnPrefixes = new string[0];
            this.ultraGridTrash.DateFormat = "yyyy-MM-dd";
            this.ultraGridTrash.DecimalFormat = "0.00";
            appearance16.BackColor = System.Drawing.SystemColors.Window;
            appearance16.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridTrash.DisplayLayout.Appearance = appearance16;
            this.ultraGridTrash.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridTrash.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance17.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridTrash.DisplayLayout.GroupByBox.Appearance = appearance17;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridTrash.DisplayLayout.GroupByBox.BandLabelAppearance = appearance18;
            this.ultraGridTrash.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance19.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance19.BackColor2 = System.Drawing.SystemColors.Control;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridTrash.DisplayLayout.GroupByBox.PromptAppearance = appearance19;
            this.ultraGridTrash.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridTrash.DisplayLayout.MaxRowScrollRegions = 1;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            appearance20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridTrash.DisplayLayout.Override.ActiveCellAppearance = appearance20;
            appearance21.BackColor = System.Drawing.SystemColors.Highlight;
            appearance21.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridTrash.DisplayLayout.Override.ActiveRowAppearance = appearance21;
            this.ultraGridTrash.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridTrash.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridTrash.DisplayLayout.Override.CardAreaAppearance = appearance22;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridTrash.DisplayLayout.Override.CellAppearance = appearance23;
            this.ultraGridTrash.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridTrash.DisplayLayout.Override.CellPadding = 0;
            appearance24.BackColor = System.Drawing.SystemColors.Control;
            appearance24.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance24.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance24.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridTrash.DisplayLayout.Override.GroupByRowAppearance = appearance24;
            appearance25.TextHAlignAsString = "Left";
            this.ultraGridTrash.DisplayLayout.Override.HeaderAppearance = appearance25;
            this.ultraGridTrash.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridTrash.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridTrash.DisplayLayout.Override.RowAppearance = appearance26;
            this.ultraGridTrash.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridTrash.DisplayLayout.Override.TemplateAddRowAppearance = appearance27;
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
            this.ultraGridTrash.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridTrash.Size = new System.Drawing.Size(409, 352);
            this.ultraGridTrash.Sort = null;
            this.ultraGridTrash.SystemDatabase = null;
            this.ultraGridTrash.TabIndex = 0;
            this.ultraGridTrash.Text = "ultraGrid2";
            this.ultraGridTrash.Title = "ultraGrid2";
            this.ultraGridTrash.UserDatabase = null;
            // 
            // tabCatalogAttribute
            // 
            this.tabCatalogAttribute.Controls.Add(this.splittAttribute1);
            this.tabCatalogAttribute.Location = new System.Drawing.Point(4, 29);
            this.tabCatalogAttribute.Margin = new System.Windows.Forms.Padding(0);
            this.tabCatalogAttribute.Name = "tabCatalogAttribute";
            this.tabCatalogAttribute.Size = new System.Drawing.Size(1164, 729);
            this.tabCatalogAttribute.TabIndex = 2;
            this.tabCatalogAttribute.Text = "Attributes";
            this.tabCatalogAttribute.UseVisualStyleBackColor = true;
            // 
            // splittAttribute1
            // 
            this.splittAttribute1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittAttribute1.Location = new System.Drawing.Point(0, 0);
            this.splittAttribute1.Name = "splittAttribute1";
            // 
            // splittAttribute1.Panel1
            // 
            this.splittAttribute1.Panel1.Controls.Add(this.editorAttributeMaterial);
            this.splittAttribute1.Panel1.Controls.Add(this.labelAttributeMaterial);
            // 
            // splittAttribute1.Panel2
            // 
            this.splittAttribute1.Panel2.Controls.Add(this.splittAttribute2);
            this.splittAttribute1.Size = new System.Drawing.Size(1164, 729);
            this.splittAttribute1.SplitterColor = System.Drawing.Color.LightGray;
            this.splittAttribute1.SplitterDistance = 269;
            this.splittAttribute1.TabIndex = 0;
            // 
            // editorAttributeMaterial
            // 
            this.editorAttributeMaterial.AppendPARAM = null;
            this.editorAttributeMaterial.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorAttributeMaterial.CatalogBase = null;
            this.editorAttributeMaterial.ChildKeyName = null;
            this.editorAttributeMaterial.ColumnPrefixes = new string[0];
            this.editorAttributeMaterial.Columns = null;
            this.editorAttributeMaterial.CurrentRow = null;
            this.editorAttributeMaterial.DefaultType = "UKN";
            this.editorAttributeMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorAttributeMaterial.InitialMember = null;
            this.editorAttributeMaterial.IsDirty = false;
            this.editorAttributeMaterial.IsDisabled = true;
            this.editorAttributeMaterial.IsInitialized = false;
            this.editorAttributeMaterial.IsMetaEditor = false;
            this.editorAttributeMaterial.Location = new System.Drawing.Point(0, 24);
            this.editorAttributeMaterial.Name = "editorAttributeMaterial";
            this.editorAttributeMaterial.ObsParameter = null;
            this.editorAttributeMaterial.OnError = null;
            this.editorAttributeMaterial.OnLeaving = false;
            this.editorAttributeMaterial.ParameterParent = null;
            this.editorAttributeMaterial.ParamXCols = null;
            this.editorAttributeMaterial.ParentKeyName = null;
            this.editorAttributeMaterial.ShowAppendix = false;
            this.editorAttributeMaterial.Size = new System.Drawing.Size(269, 705);
            this.editorAttributeMaterial.TabIndex = 1;
            this.editorAttributeMaterial.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorAttribute_OnCurrentChanged);
            this.editorAttributeMaterial.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorAttribute_OnToolStripButtonClick);
            this.editorAttributeMaterial.OnInputValueChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(this.editorAttribute_OnInputValueChanged);
            this.editorAttributeMaterial.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorAttribute_OnInputButtonClick);
            this.editorAttributeMaterial.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorAttribute_OnUpdate);
            this.editorAttributeMaterial.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editorAttribute_OnDelete);
            this.editorAttributeMaterial.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editorAttribute_OnLogging);
            this.editorAttributeMaterial.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editorAttribute_OnDirty);
            this.editorAttributeMaterial.OnPX_ColumnID += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(this.editorAttribute_OnPX_ColumnID);
            // 
            // labelAttributeMaterial
            // 
            this.labelAttributeMaterial.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelAttributeMaterial.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAttributeMaterial.Location = new System.Drawing.Point(0, 0);
            this.labelAttributeMaterial.Name = "labelAttributeMaterial";
            this.labelAttributeMaterial.Size = new System.Drawing.Size(269, 24);
            this.labelAttributeMaterial.TabIndex = 0;
            this.labelAttributeMaterial.Text = "Material";
            this.labelAttributeMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splittAttribute2
            // 
            this.splittAttribute2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittAttribute2.Location = new System.Drawing.Point(0, 0);
            this.splittAttribute2.Name = "splittAttribute2";
            // 
            // splittAttribute2.Panel1
            // 
            this.splittAttribute2.Panel1.Controls.Add(this.editorAttributeShape);
            this.splittAttribute2.Panel1.Controls.Add(this.labelAttributeShape);
            // 
            // splittAttribute2.Panel2
            // 
            this.splittAttribute2.Panel2.Controls.Add(this.splittAttribute3);
            this.splittAttribute2.Size = new System.Drawing.Size(891, 729);
            this.splittAttribute2.SplitterColor = System.Drawing.Color.LightGray;
            this.splittAttribute2.SplitterDistance = 296;
            this.splittAttribute2.TabIndex = 0;
            // 
            // editorAttributeShape
            // 
            this.editorAttributeShape.AppendPARAM = null;
            this.editorAttributeShape.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorAttributeShape.CatalogBase = null;
            this.editorAttributeShape.ChildKeyName = null;
            this.editorAttributeShape.ColumnPrefixes = new string[0];
            this.editorAttributeShape.Columns = null;
            this.editorAttributeShape.CurrentRow = null;
            this.editorAttributeShape.DefaultType = "UKN";
            this.editorAttributeShape.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorAttributeShape.InitialMember = null;
            this.editorAttributeShape.IsDirty = false;
            this.editorAttributeShape.IsDisabled = true;
            this.editorAttributeShape.IsInitialized = false;
            this.editorAttributeShape.IsMetaEditor = false;
            this.editorAttributeShape.Location = new System.Drawing.Point(0, 24);
            this.editorAttributeShape.Name = "editorAttributeShape";
            this.editorAttributeShape.ObsParameter = null;
            this.editorAttributeShape.OnError = null;
            this.editorAttributeShape.OnLeaving = false;
            this.editorAttributeShape.ParameterParent = null;
            this.editorAttributeShape.ParamXCols = null;
            this.editorAttributeShape.ParentKeyName = null;
            this.editorAttributeShape.ShowAppendix = false;
            this.editorAttributeShape.Size = new System.Drawing.Size(296, 705);
            this.editorAttributeShape.TabIndex = 2;
            this.editorAttributeShape.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorAttribute_OnCurrentChanged);
            this.editorAttributeShape.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorAttribute_OnToolStripButtonClick);
            this.editorAttributeShape.OnInputValueChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(this.editorAttribute_OnInputValueChanged);
            this.editorAttributeShape.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorAttribute_OnInputButtonClick);
            this.editorAttributeShape.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorAttribute_OnUpdate);
            this.editorAttributeShape.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editorAttribute_OnDelete);
            this.editorAttributeShape.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editorAttribute_OnLogging);
            this.editorAttributeShape.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editorAttribute_OnDirty);
            this.editorAttributeShape.OnPX_ColumnID += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(this.editorAttribute_OnPX_ColumnID);
            // 
            // labelAttributeShape
            // 
            this.labelAttributeShape.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelAttributeShape.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAttributeShape.Location = new System.Drawing.Point(0, 0);
            this.labelAttributeShape.Name = "labelAttributeShape";
            this.labelAttributeShape.Size = new System.Drawing.Size(296, 24);
            this.labelAttributeShape.TabIndex = 1;
            this.labelAttributeShape.Text = "Shape";
            this.labelAttributeShape.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splittAttribute3
            // 
            this.splittAttribute3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittAttribute3.Location = new System.Drawing.Point(0, 0);
            this.splittAttribute3.Name = "splittAttribute3";
            // 
            // splittAttribute3.Panel1
            // 
            this.splittAttribute3.Panel1.Controls.Add(this.editorAttributeDiameter);
            this.splittAttribute3.Panel1.Controls.Add(this.labelAttributeDiameter);
            // 
            // splittAttribute3.Panel2
            // 
            this.splittAttribute3.Panel2.Controls.Add(this.editorAttributeOther);
            this.splittAttribute3.Panel2.Controls.Add(this.labelAttributeOther);
            this.splittAttribute3.Size = new System.Drawing.Size(591, 729);
            this.splittAttribute3.SplitterColor = System.Drawing.Color.LightGray;
            this.splittAttribute3.SplitterDistance = 281;
            this.splittAttribute3.TabIndex = 0;
            // 
            // editorAttributeDiameter
            // 
            this.editorAttributeDiameter.AppendPARAM = null;
            this.editorAttributeDiameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorAttributeDiameter.CatalogBase = null;
            this.editorAttributeDiameter.ChildKeyName = null;
            this.editorAttributeDiameter.ColumnPrefixes = new string[0];
            this.editorAttributeDiameter.Columns = null;
            this.editorAttributeDiameter.CurrentRow = null;
            this.editorAttributeDiameter.DefaultType = "UKN";
            this.editorAttributeDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorAttributeDiameter.InitialMember = null;
            this.editorAttributeDiameter.IsDirty = false;
            this.editorAttributeDiameter.IsDisabled = true;
            this.editorAttributeDiameter.IsInitialized = false;
            this.editorAttributeDiameter.IsMetaEditor = false;
            this.editorAttributeDiameter.Location = new System.Drawing.Point(0, 24);
            this.editorAttributeDiameter.Name = "editorAttributeDiameter";
            this.editorAttributeDiameter.ObsParameter = null;
            this.editorAttributeDiameter.OnError = null;
            this.editorAttributeDiameter.OnLeaving = false;
            this.editorAttributeDiameter.ParameterParent = null;
            this.editorAttributeDiameter.ParamXCols = null;
            this.editorAttributeDiameter.ParentKeyName = null;
            this.editorAttributeDiameter.ShowAppendix = false;
            this.editorAttributeDiameter.Size = new System.Drawing.Size(281, 705);
            this.editorAttributeDiameter.TabIndex = 4;
            this.editorAttributeDiameter.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorAttribute_OnCurrentChanged);
            this.editorAttributeDiameter.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorAttribute_OnToolStripButtonClick);
            this.editorAttributeDiameter.OnInputValueChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(this.editorAttribute_OnInputValueChanged);
            this.editorAttributeDiameter.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorAttribute_OnInputButtonClick);
            this.editorAttributeDiameter.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorAttribute_OnUpdate);
            this.editorAttributeDiameter.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editorAttribute_OnDelete);
            this.editorAttributeDiameter.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editorAttribute_OnLogging);
            this.editorAttributeDiameter.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editorAttribute_OnDirty);
            this.editorAttributeDiameter.OnPX_ColumnID += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(this.editorAttribute_OnPX_ColumnID);
            // 
            // labelAttributeDiameter
            // 
            this.labelAttributeDiameter.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelAttributeDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAttributeDiameter.Location = new System.Drawing.Point(0, 0);
            this.labelAttributeDiameter.Name = "labelAttributeDiameter";
            this.labelAttributeDiameter.Size = new System.Drawing.Size(281, 24);
            this.labelAttributeDiameter.TabIndex = 3;
            this.labelAttributeDiameter.Text = "Diameter";
            this.labelAttributeDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // editorAttributeOther
            // 
            this.editorAttributeOther.AppendPARAM = null;
            this.editorAttributeOther.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.editorAttributeOther.CatalogBase = null;
            this.editorAttributeOther.ChildKeyName = null;
            this.editorAttributeOther.ColumnPrefixes = new string[0];
            this.editorAttributeOther.Columns = null;
            this.editorAttributeOther.CurrentRow = null;
            this.editorAttributeOther.DefaultType = "UKN";
            this.editorAttributeOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorAttributeOther.InitialMember = null;
            this.editorAttributeOther.IsDirty = false;
            this.editorAttributeOther.IsDisabled = true;
            this.editorAttributeOther.IsInitialized = false;
            this.editorAttributeOther.IsMetaEditor = false;
            this.editorAttributeOther.Location = new System.Drawing.Point(0, 24);
            this.editorAttributeOther.Name = "editorAttributeOther";
            this.editorAttributeOther.ObsParameter = null;
            this.editorAttributeOther.OnError = null;
            this.editorAttributeOther.OnLeaving = false;
            this.editorAttributeOther.ParameterParent = null;
            this.editorAttributeOther.ParamXCols = null;
            this.editorAttributeOther.ParentKeyName = null;
            this.editorAttributeOther.ShowAppendix = false;
            this.editorAttributeOther.Size = new System.Drawing.Size(306, 705);
            this.editorAttributeOther.TabIndex = 6;
            this.editorAttributeOther.OnCurrentChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(this.editorAttribute_OnCurrentChanged);
            this.editorAttributeOther.OnToolStripButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(this.editorAttribute_OnToolStripButtonClick);
            this.editorAttributeOther.OnInputValueChanged += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(this.editorAttribute_OnInputValueChanged);
            this.editorAttributeOther.OnInputButtonClick += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(this.editorAttribute_OnInputButtonClick);
            this.editorAttributeOther.OnUpdate += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(this.editorAttribute_OnUpdate);
            this.editorAttributeOther.OnDelete += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(this.editorAttribute_OnDelete);
            this.editorAttributeOther.OnLogging += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(this.editorAttribute_OnLogging);
            this.editorAttributeOther.OnDirty += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(this.editorAttribute_OnDirty);
            this.editorAttributeOther.OnPX_ColumnID += new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(this.editorAttribute_OnPX_ColumnID);
            // 
            // labelAttributeOther
            // 
            this.labelAttributeOther.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelAttributeOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAttributeOther.Location = new System.Drawing.Point(0, 0);
            this.labelAttributeOther.Name = "labelAttributeOther";
            this.labelAttributeOther.Size = new System.Drawing.Size(306, 24);
            this.labelAttributeOther.TabIndex = 5;
            this.labelAttributeOther.Text = "Other";
            this.labelAttributeOther.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabMainMethods
            // 
            this.tabMainMethods.Controls.Add(this.splittMethod);
            this.tabMainMethods.Location = new System.Drawing.Point(4, 29);
            this.tabMainMethods.Name = "tabMainMethods";
            this.tabMainMethods.Size = new System.Drawing.Size(1172, 762);
            this.tabMainMethods.TabIndex = 2;
            this.tabMainMethods.Text = "Methods";
            this.tabMainMethods.UseVisualStyleBackColor = true;
            // 
            // splittMethod
            // 
            this.splittMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittMethod.Location = new System.Drawing.Point(0, 0);
            this.splittMethod.Name = "splittMethod";
            // 
            // splittMethod.Panel1
            // 
            this.splittMethod.Panel1.Controls.Add(this.methodTree);
            this.splittMethod.Panel1.Controls.Add(this.toolStripTree);
            this.splittMethod.Panel1.Controls.Add(this.labelMethods);
            // 
            // splittMethod.Panel2
            // 
            this.splittMethod.Panel2.Controls.Add(this.splittSingleMethod);
            this.splittMethod.Size = new System.Drawing.Size(1172, 762);
            this.splittMethod.SplitterColor = System.Drawing.SystemColors.InactiveCaption;
            this.splittMethod.SplitterDistance = 375;
            this.splittMethod.TabIndex = 0;
            // 
            // methodTree
            // 
            this.methodTree.AdvancedList_SelectedIndexChanged = null;
            this.methodTree.AllowDrag = true;
            this.methodTree.AllowDrop = true;
            this.methodTree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.methodTree.CatalogDatabase = null;
            this.methodTree.ContextMenuStrip = this.contextMenuTree;
            this.methodTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.methodTree.Levels = null;
            this.methodTree.Location = new System.Drawing.Point(0, 24);
            this.methodTree.Margin = new System.Windows.Forms.Padding(0);
            this.methodTree.MetaDatabase = null;
            this.methodTree.Name = "methodTree";
            this.methodTree.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.methodTree.Size = new System.Drawing.Size(375, 713);
            this.methodTree.SourceObject = null;
            this.methodTree.SystemDatabase = null;
            this.methodTree.TabIndex = 0;
            this.methodTree.ToolButonFilterVisible = false;
            this.methodTree.ToolButtonTreeVisible = false;
            this.methodTree.ToolStripVisible = false;
            this.methodTree.TreeFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.methodTree.TreeFullRowSelect = false;
            this.methodTree.TreeType1Text = "Tree Type 1";
            this.methodTree.TreeType2Text = "Tree Type 2";
            this.methodTree.TreeType3Text = "Tree Type 3";
            this.methodTree.TreeUseColumns = false;
            this.methodTree.UserDatabase = null;
            this.methodTree.DataNodeSelected += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.methodTree_DataNodeSelected);
            this.methodTree.MoreNodeSelected += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.methodTree_MoreNodeSelected);
            this.methodTree.ParagraphNodeSelected += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.methodTree_ParagraphNodeSelected);
            this.methodTree.NodeError += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.methodTree_NodeError);
            this.methodTree.NodeDrag += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.methodTree_NodeDrag);
            this.methodTree.NodeDragEnter += new System.Windows.Forms.DragEventHandler(this.methodTree_NodeEnter);
            this.methodTree.NodeDragOver += new System.Windows.Forms.DragEventHandler(this.methodTree_NodeDragOver);
            this.methodTree.NodeDragDrop += new System.Windows.Forms.DragEventHandler(this.methodTree_NodeDragDrop);
            // 
            // contextMenuTree
            // 
            this.contextMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemTreeNew1,
            this.menuItemTreeNew2,
            this.menuItemTreeNew3,
            this.toolStripSeparator4,
            this.menuItemTreeNew4,
            this.menuItemTreeNew5,
            this.toolStripSeparator6,
            this.menuItemTreeAdd2,
            this.menuItemTreeAdd3,
            this.toolStripSeparator5,
            this.menuItemTreeRemove,
            this.menuItemTreeDelete,
            this.toolStripSeparator7,
            this.menuItemTreeCopy,
            this.menuItemTreePaste});
            this.contextMenuTree.Name = "contextMenuTree";
            this.contextMenuTree.Size = new System.Drawing.Size(286, 292);
            // 
            // menuItemTreeNew1
            // 
            this.menuItemTreeNew1.Name = "menuItemTreeNew1";
            this.menuItemTreeNew1.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeNew1.Text = "New Method Group (Same Level)";
            this.menuItemTreeNew1.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // menuItemTreeNew2
            // 
            this.menuItemTreeNew2.Name = "menuItemTreeNew2";
            this.menuItemTreeNew2.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeNew2.Text = "New Method Group (Next Level)";
            this.menuItemTreeNew2.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // menuItemTreeNew3
            // 
            this.menuItemTreeNew3.Name = "menuItemTreeNew3";
            this.menuItemTreeNew3.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeNew3.Text = "New Single Method (Next Level)";
            this.menuItemTreeNew3.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(282, 6);
            // 
            // menuItemTreeNew4
            // 
            this.menuItemTreeNew4.Name = "menuItemTreeNew4";
            this.menuItemTreeNew4.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeNew4.Text = "New Sequenz Group (Same Level)";
            this.menuItemTreeNew4.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // menuItemTreeNew5
            // 
            this.menuItemTreeNew5.Name = "menuItemTreeNew5";
            this.menuItemTreeNew5.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeNew5.Text = "New Sequenz Group (Next Level)";
            this.menuItemTreeNew5.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(282, 6);
            // 
            // menuItemTreeAdd2
            // 
            this.menuItemTreeAdd2.Name = "menuItemTreeAdd2";
            this.menuItemTreeAdd2.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeAdd2.Text = "Add Existing Method Group (Next Level)";
            this.menuItemTreeAdd2.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // menuItemTreeAdd3
            // 
            this.menuItemTreeAdd3.Name = "menuItemTreeAdd3";
            this.menuItemTreeAdd3.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeAdd3.Text = "Add Existing Single Method (Next Level)";
            this.menuItemTreeAdd3.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(282, 6);
            // 
            // menuItemTreeCopy
            // 
            this.menuItemTreeCopy.Name = "menuItemTreeCopy";
            this.menuItemTreeCopy.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeCopy.Text = "Copy";
            this.menuItemTreeCopy.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // menuItemTreePaste
            // 
            this.menuItemTreePaste.Enabled = false;
            this.menuItemTreePaste.Name = "menuItemTreePaste";
            this.menuItemTreePaste.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreePaste.Text = "Paste";
            this.menuItemTreePaste.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(282, 6);
            // 
            // menuItemTreeDelete
            // 
            this.menuItemTreeDelete.Name = "menuItemTreeDelete";
            this.menuItemTreeDelete.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeDelete.Text = "Delete";
            this.menuItemTreeDelete.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // menuItemTreeRemove
            // 
            this.menuItemTreeRemove.Name = "menuItemTreeRemove";
            this.menuItemTreeRemove.Size = new System.Drawing.Size(285, 22);
            this.menuItemTreeRemove.Text = "Remove from Group";
            this.menuItemTreeRemove.Click += new System.EventHandler(this.menuItemTree_Click);
            // 
            // toolStripTree
            // 
            this.toolStripTree.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripTree.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripTree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonTreeSize,
            this.toolStripSeparator3,
            this.toolButtonTreeDelete,
            this.toolStripSeparator2,
            this.toolButtonTreeAdd3,
            this.toolButtonTreeAdd2,
            this.toolStripSeparator1,
            this.toolButtonTreeNew3,
            this.toolButtonTreeNew2,
            this.toolButtonTreeNew1});
            this.toolStripTree.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripTree.Location = new System.Drawing.Point(0, 737);
            this.toolStripTree.Name = "toolStripTree";
            this.toolStripTree.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStripTree.Size = new System.Drawing.Size(375, 25);
            this.toolStripTree.TabIndex = 3;
            // 
            // toolButtonTreeSize
            // 
            this.toolButtonTreeSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTreeSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTreeSize.Name = "toolButtonTreeSize";
            this.toolButtonTreeSize.Size = new System.Drawing.Size(23, 22);
            this.toolButtonTreeSize.Text = "Size";
            this.toolButtonTreeSize.Click += new System.EventHandler(this.toolButtonTree_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonTreeDelete
            // 
            this.toolButtonTreeDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTreeDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTreeDelete.Name = "toolButtonTreeDelete";
            this.toolButtonTreeDelete.Size = new System.Drawing.Size(23, 22);
            this.toolButtonTreeDelete.Text = "Delete";
            this.toolButtonTreeDelete.Click += new System.EventHandler(this.toolButtonTree_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonTreeAdd3
            // 
            this.toolButtonTreeAdd3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTreeAdd3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTreeAdd3.Name = "toolButtonTreeAdd3";
            this.toolButtonTreeAdd3.Size = new System.Drawing.Size(23, 22);
            this.toolButtonTreeAdd3.Text = "Add Existing Single Method (Next Level)";
            this.toolButtonTreeAdd3.Click += new System.EventHandler(this.toolButtonTree_Click);
            // 
            // toolButtonTreeAdd2
            // 
            this.toolButtonTreeAdd2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTreeAdd2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTreeAdd2.Name = "toolButtonTreeAdd2";
            this.toolButtonTreeAdd2.Size = new System.Drawing.Size(23, 22);
            this.toolButtonTreeAdd2.Text = "Add Existing Method Group (Next Level)";
            this.toolButtonTreeAdd2.Click += new System.EventHandler(this.toolButtonTree_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonTreeNew3
            // 
            this.toolButtonTreeNew3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTreeNew3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTreeNew3.Name = "toolButtonTreeNew3";
            this.toolButtonTreeNew3.Size = new System.Drawing.Size(23, 22);
            this.toolButtonTreeNew3.Text = "New Single Method (Next Level)";
            this.toolButtonTreeNew3.Click += new System.EventHandler(this.toolButtonTree_Click);
            // 
            // toolButtonTreeNew2
            // 
            this.toolButtonTreeNew2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTreeNew2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTreeNew2.Name = "toolButtonTreeNew2";
            this.toolButtonTreeNew2.Size = new System.Drawing.Size(23, 22);
            this.toolButtonTreeNew2.Text = "New Method Group (Next Level)";
            this.toolButtonTreeNew2.Click += new System.EventHandler(this.toolButtonTree_Click);
            // 
            // toolButtonTreeNew1
            // 
            this.toolButtonTreeNew1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTreeNew1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTreeNew1.Name = "toolButtonTreeNew1";
            this.toolButtonTreeNew1.Size = new System.Drawing.Size(23, 22);
            this.toolButtonTreeNew1.Text = "New Method Group (Same Level)";
            this.toolButtonTreeNew1.Click += new System.EventHandler(this.toolButtonTree_Click);
            // 
            // labelMethods
            // 
            this.labelMethods.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelMethods.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMethods.Location = new System.Drawing.Point(0, 0);
            this.labelMethods.Name = "labelMethods";
            this.labelMethods.Size = new System.Drawing.Size(375, 24);
            this.labelMethods.TabIndex = 1;
            this.labelMethods.Text = "Groups and Methods";
            this.labelMethods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splittSingleMethod
            // 
            this.splittSingleMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splittSingleMethod.Location = new System.Drawing.Point(0, 0);
            this.splittSingleMethod.Name = "splittSingleMethod";
            // 
            // splittSingleMethod.Panel1
            // 
            this.splittSingleMethod.Panel1.Controls.Add(this.labelSingleMethod);
            this.splittSingleMethod.Panel1.Controls.Add(this.panelSingleMethod);
            this.splittSingleMethod.Panel1.Controls.Add(this.panelMethodGroup);
            // 
            // splittSingleMethod.Panel2
            // 
            this.splittSingleMethod.Panel2.Controls.Add(this.panelDefectCodes);
            this.splittSingleMethod.Panel2.Controls.Add(this.labelOpCodes);
            this.splittSingleMethod.Size = new System.Drawing.Size(793, 762);
            this.splittSingleMethod.SplitterColor = System.Drawing.SystemColors.InactiveCaption;
            this.splittSingleMethod.SplitterDistance = 444;
            this.splittSingleMethod.TabIndex = 0;
            // 
            // labelSingleMethod
            // 
            this.labelSingleMethod.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelSingleMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSingleMethod.Location = new System.Drawing.Point(0, 0);
            this.labelSingleMethod.Name = "labelSingleMethod";
            this.labelSingleMethod.Size = new System.Drawing.Size(444, 24);
            this.labelSingleMethod.TabIndex = 0;
            this.labelSingleMethod.Text = "Single-Method";
            this.labelSingleMethod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSingleMethod
            // 
            this.panelSingleMethod.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSingleMethod.Controls.Add(this.panelSingleMethod2);
            this.panelSingleMethod.Controls.Add(this.panelSingleMethod1);
            this.panelSingleMethod.Location = new System.Drawing.Point(0, 24);
            this.panelSingleMethod.Name = "panelSingleMethod";
            this.panelSingleMethod.Size = new System.Drawing.Size(440, 728);
            this.panelSingleMethod.TabIndex = 2;
            this.panelSingleMethod.Visible = false;
            // 
            // panelSingleMethod2
            // 
            this.panelSingleMethod2.AutoScroll = true;
            this.panelSingleMethod2.Controls.Add(this.groupBoxAppliesFor);
            this.panelSingleMethod2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSingleMethod2.Location = new System.Drawing.Point(0, 496);
            this.panelSingleMethod2.Name = "panelSingleMethod2";
            this.panelSingleMethod2.Size = new System.Drawing.Size(436, 228);
            this.panelSingleMethod2.TabIndex = 1;
            // 
            // groupBoxAppliesFor
            // 
            this.groupBoxAppliesFor.Controls.Add(this.labelCheckListObject);
            this.groupBoxAppliesFor.Controls.Add(this.checkListObject);
            this.groupBoxAppliesFor.Controls.Add(this.labelCheckListMaterial);
            this.groupBoxAppliesFor.Controls.Add(this.checkListMaterial);
            this.groupBoxAppliesFor.Controls.Add(this.labelCheckListDiameter);
            this.groupBoxAppliesFor.Controls.Add(this.checkListDiameter);
            this.groupBoxAppliesFor.Controls.Add(this.labelCheckListShape);
            this.groupBoxAppliesFor.Controls.Add(this.checkListShape);
            this.groupBoxAppliesFor.Controls.Add(this.labelCheckListOther);
            this.groupBoxAppliesFor.Controls.Add(this.checkListOther);
            this.groupBoxAppliesFor.Location = new System.Drawing.Point(8, 8);
            this.groupBoxAppliesFor.Name = "groupBoxAppliesFor";
            this.groupBoxAppliesFor.Size = new System.Drawing.Size(612, 332);
            this.groupBoxAppliesFor.TabIndex = 0;
            this.groupBoxAppliesFor.TabStop = false;
            this.groupBoxAppliesFor.Text = "Applies for";
            // 
            // labelCheckListObject
            // 
            this.labelCheckListObject.AutoSize = true;
            this.labelCheckListObject.Location = new System.Drawing.Point(16, 24);
            this.labelCheckListObject.Name = "labelCheckListObject";
            this.labelCheckListObject.Size = new System.Drawing.Size(57, 16);
            this.labelCheckListObject.TabIndex = 0;
            this.labelCheckListObject.Text = "Objects:";
            // 
            // checkListObject
            // 
            this.checkListObject.CheckOnClick = true;
            this.checkListObject.DisplayMember = "Display";
            this.checkListObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkListObject.FormattingEnabled = true;
            this.checkListObject.ImageList = null;
            this.checkListObject.Location = new System.Drawing.Point(16, 48);
            this.checkListObject.Name = "checkListObject";
            this.checkListObject.ReadOnly = false;
            this.checkListObject.SelectedDisplay = null;
            this.checkListObject.SelectedText = null;
            this.checkListObject.SingleSelection = false;
            this.checkListObject.Size = new System.Drawing.Size(192, 109);
            this.checkListObject.TabIndex = 1;
            this.checkListObject.ValueMember = "Value";
            this.checkListObject.AfterItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkList_AfterItemCheck);
            // 
            // labelCheckListMaterial
            // 
            this.labelCheckListMaterial.AutoSize = true;
            this.labelCheckListMaterial.Location = new System.Drawing.Point(216, 24);
            this.labelCheckListMaterial.Name = "labelCheckListMaterial";
            this.labelCheckListMaterial.Size = new System.Drawing.Size(59, 16);
            this.labelCheckListMaterial.TabIndex = 2;
            this.labelCheckListMaterial.Text = "Material:";
            // 
            // checkListMaterial
            // 
            this.checkListMaterial.CheckOnClick = true;
            this.checkListMaterial.DisplayMember = "Display";
            this.checkListMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkListMaterial.FormattingEnabled = true;
            this.checkListMaterial.ImageList = null;
            this.checkListMaterial.Location = new System.Drawing.Point(216, 48);
            this.checkListMaterial.Name = "checkListMaterial";
            this.checkListMaterial.ReadOnly = false;
            this.checkListMaterial.SelectedDisplay = null;
            this.checkListMaterial.SelectedText = null;
            this.checkListMaterial.SingleSelection = false;
            this.checkListMaterial.Size = new System.Drawing.Size(192, 109);
            this.checkListMaterial.TabIndex = 3;
            this.checkListMaterial.ValueMember = "Value";
            this.checkListMaterial.AfterItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkList_AfterItemCheck);
            // 
            // labelCheckListDiameter
            // 
            this.labelCheckListDiameter.AutoSize = true;
            this.labelCheckListDiameter.Location = new System.Drawing.Point(416, 24);
            this.labelCheckListDiameter.Name = "labelCheckListDiameter";
            this.labelCheckListDiameter.Size = new System.Drawing.Size(66, 16);
            this.labelCheckListDiameter.TabIndex = 4;
            this.labelCheckListDiameter.Text = "Diameter:";
            // 
            // checkListDiameter
            // 
            this.checkListDiameter.CheckOnClick = true;
            this.checkListDiameter.DisplayMember = "Display";
            this.checkListDiameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkListDiameter.FormattingEnabled = true;
            this.checkListDiameter.ImageList = null;
            this.checkListDiameter.Location = new System.Drawing.Point(416, 48);
            this.checkListDiameter.Name = "checkListDiameter";
            this.checkListDiameter.ReadOnly = false;
            this.checkListDiameter.SelectedDisplay = null;
            this.checkListDiameter.SelectedText = null;
            this.checkListDiameter.SingleSelection = false;
            this.checkListDiameter.Size = new System.Drawing.Size(184, 109);
            this.checkListDiameter.TabIndex = 5;
            this.checkListDiameter.ValueMember = "Value";
            this.checkListDiameter.AfterItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkList_AfterItemCheck);
            // 
            // labelCheckListShape
            // 
            this.labelCheckListShape.AutoSize = true;
            this.labelCheckListShape.Location = new System.Drawing.Point(16, 176);
            this.labelCheckListShape.Name = "labelCheckListShape";
            this.labelCheckListShape.Size = new System.Drawing.Size(51, 16);
            this.labelCheckListShape.TabIndex = 6;
            this.labelCheckListShape.Text = "Shape:";
            // 
            // checkListShape
            // 
            this.checkListShape.CheckOnClick = true;
            this.checkListShape.DisplayMember = "Display";
            this.checkListShape.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkListShape.FormattingEnabled = true;
            this.checkListShape.ImageList = null;
            this.checkListShape.Location = new System.Drawing.Point(16, 200);
            this.checkListShape.Name = "checkListShape";
            this.checkListShape.ReadOnly = false;
            this.checkListShape.SelectedDisplay = null;
            this.checkListShape.SelectedText = null;
            this.checkListShape.SingleSelection = false;
            this.checkListShape.Size = new System.Drawing.Size(192, 109);
            this.checkListShape.TabIndex = 7;
            this.checkListShape.ValueMember = "Value";
            this.checkListShape.AfterItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkList_AfterItemCheck);
            // 
            // labelCheckListOther
            // 
            this.labelCheckListOther.AutoSize = true;
            this.labelCheckListOther.Location = new System.Drawing.Point(216, 176);
            this.labelCheckListOther.Name = "labelCheckListOther";
            this.labelCheckListOther.Size = new System.Drawing.Size(43, 16);
            this.labelCheckListOther.TabIndex = 8;
            this.labelCheckListOther.Text = "Other:";
            // 
            // checkListOther
            // 
            this.checkListOther.CheckOnClick = true;
            this.checkListOther.DisplayMember = "Display";
            this.checkListOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkListOther.FormattingEnabled = true;
            this.checkListOther.ImageList = null;
            this.checkListOther.Location = new System.Drawing.Point(216, 200);
            this.checkListOther.Name = "checkListOther";
            this.checkListOther.ReadOnly = false;
            this.checkListOther.SelectedDisplay = null;
            this.checkListOther.SelectedText = null;
            this.checkListOther.SingleSelection = false;
            this.checkListOther.Size = new System.Drawing.Size(192, 109);
            this.checkListOther.TabIndex = 9;
            this.checkListOther.ValueMember = "Value";
            this.checkListOther.AfterItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkList_AfterItemCheck);
            // 
            // panelSingleMethod1
            // 
            this.panelSingleMethod1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSingleMethod1.Location = new System.Drawing.Point(0, 0);
            this.panelSingleMethod1.Name = "panelSingleMethod1";
            this.panelSingleMethod1.Size = new System.Drawing.Size(436, 496);
            this.panelSingleMethod1.TabIndex = 0;
            // 
            // panelMethodGroup
            // 
            this.panelMethodGroup.BackColor = System.Drawing.SystemColors.Control;
            this.panelMethodGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMethodGroup.Location = new System.Drawing.Point(0, 24);
            this.panelMethodGroup.Name = "panelMethodGroup";
            this.panelMethodGroup.Size = new System.Drawing.Size(440, 728);
            this.panelMethodGroup.TabIndex = 1;
            this.panelMethodGroup.Visible = false;
            // 
            // panelDefectCodes
            // 
            this.panelDefectCodes.AutoSize = true;
            this.panelDefectCodes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDefectCodes.Controls.Add(this.ultraGridOpCodes);
            this.panelDefectCodes.Controls.Add(this.panelSearchCode);
            this.panelDefectCodes.Controls.Add(this.panelAlternative);
            this.panelDefectCodes.Controls.Add(this.comboOpCodeCatalog);
            this.panelDefectCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDefectCodes.Location = new System.Drawing.Point(0, 24);
            this.panelDefectCodes.Name = "panelDefectCodes";
            this.panelDefectCodes.Size = new System.Drawing.Size(345, 738);
            this.panelDefectCodes.TabIndex = 2;
            // 
            // ultraGridOpCodes
            // 
            this.ultraGridOpCodes.AllowDrop = true;
            this.ultraGridOpCodes.CatalogDatabase = null;
            this.ultraGridOpCodes.ColumnPrefixes = new string[0];
            this.ultraGridOpCodes.DateFormat = "yyyy-MM-dd";
            this.ultraGridOpCodes.DecimalFormat = "0.00";
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            appearance28.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridOpCodes.DisplayLayout.Appearance = appearance28;
            this.ultraGridOpCodes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridOpCodes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance29.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance29.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance29.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridOpCodes.DisplayLayout.GroupByBox.Appearance = appearance29;
            appearance30.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridOpCodes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance30;
            this.ultraGridOpCodes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance31.BackColor2 = System.Drawing.SystemColors.Control;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance31.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridOpCodes.DisplayLayout.GroupByBox.PromptAppearance = appearance31;
            this.ultraGridOpCodes.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridOpCodes.DisplayLayout.MaxRowScrollRegions = 1;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridOpCodes.DisplayLayout.Override.ActiveCellAppearance = appearance32;
            appearance33.BackColor = System.Drawing.SystemColors.Highlight;
            appearance33.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridOpCodes.DisplayLayout.Override.ActiveRowAppearance = appearance33;
            this.ultraGridOpCodes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridOpCodes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance34.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridOpCodes.DisplayLayout.Override.CardAreaAppearance = appearance34;
            appearance2.BorderColor = System.Drawing.Color.Silver;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridOpCodes.DisplayLayout.Override.CellAppearance = appearance2;
            this.ultraGridOpCodes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridOpCodes.DisplayLayout.Override.CellPadding = 0;
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridOpCodes.DisplayLayout.Override.GroupByRowAppearance = appearance3;
            appearance36.TextHAlignAsString = "Left";
            this.ultraGridOpCodes.DisplayLayout.Override.HeaderAppearance = appearance36;
            this.ultraGridOpCodes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridOpCodes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridOpCodes.DisplayLayout.Override.RowAppearance = appearance37;
            this.ultraGridOpCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridOpCodes.DisplayLayout.Override.TemplateAddRowAppearance = appearance38;
            this.ultraGridOpCodes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridOpCodes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridOpCodes.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridOpCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridOpCodes.Filter = null;
            this.ultraGridOpCodes.GridDataSource = null;
            this.ultraGridOpCodes.LayoutProfile = null;
            this.ultraGridOpCodes.Location = new System.Drawing.Point(0, 144);
            this.ultraGridOpCodes.MetaDatabase = null;
            this.ultraGridOpCodes.Name = "ultraGridOpCodes";
            this.ultraGridOpCodes.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridOpCodes.Size = new System.Drawing.Size(341, 590);
            this.ultraGridOpCodes.Sort = null;
            this.ultraGridOpCodes.SystemDatabase = null;
            this.ultraGridOpCodes.TabIndex = 3;
            this.ultraGridOpCodes.Text = "ultraGridDefectCodes";
            this.ultraGridOpCodes.Title = "ultraGridDefectCodes";
            this.ultraGridOpCodes.UserDatabase = null;
            this.ultraGridOpCodes.BeforeRowFilterChanged += new Infragistics.Win.UltraWinGrid.BeforeRowFilterChangedEventHandler(this.ultraGridOpCodes_BeforeRowFilterChanged);
            this.ultraGridOpCodes.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraGridOpCodes_DragDrop);
            this.ultraGridOpCodes.DragEnter += new System.Windows.Forms.DragEventHandler(this.ultraGridOpCodes_DragEnter);
            this.ultraGridOpCodes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGridOpCodes_MouseDown);
            // 
            // panelSearchCode
            // 
            this.panelSearchCode.Controls.Add(this.textSearchOpCode);
            this.panelSearchCode.Controls.Add(this.labelSearchOpCode);
            this.panelSearchCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearchCode.Location = new System.Drawing.Point(0, 87);
            this.panelSearchCode.Name = "panelSearchCode";
            this.panelSearchCode.Size = new System.Drawing.Size(341, 57);
            this.panelSearchCode.TabIndex = 2;
            // 
            // textSearchOpCode
            // 
            this.textSearchOpCode.AllowDrop = true;
            this.textSearchOpCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textSearchOpCode.Location = new System.Drawing.Point(0, 24);
            this.textSearchOpCode.Multiline = true;
            this.textSearchOpCode.Name = "textSearchOpCode";
            this.textSearchOpCode.Size = new System.Drawing.Size(341, 33);
            this.textSearchOpCode.TabIndex = 1;
            this.textSearchOpCode.TextChanged += new System.EventHandler(this.textSearchOpCode_TextChanged);
            // 
            // labelSearchOpCode
            // 
            this.labelSearchOpCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSearchOpCode.Location = new System.Drawing.Point(0, 0);
            this.labelSearchOpCode.Name = "labelSearchOpCode";
            this.labelSearchOpCode.Size = new System.Drawing.Size(341, 24);
            this.labelSearchOpCode.TabIndex = 0;
            this.labelSearchOpCode.Text = "Search:";
            // 
            // panelAlternative
            // 
            this.panelAlternative.Controls.Add(this.panelTrash);
            this.panelAlternative.Controls.Add(this.buttonAlt1);
            this.panelAlternative.Controls.Add(this.buttonAlt2);
            this.panelAlternative.Controls.Add(this.buttonAlt3);
            this.panelAlternative.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAlternative.Location = new System.Drawing.Point(0, 23);
            this.panelAlternative.Name = "panelAlternative";
            this.panelAlternative.Size = new System.Drawing.Size(341, 64);
            this.panelAlternative.TabIndex = 1;
            // 
            // panelTrash
            // 
            this.panelTrash.AllowDrop = true;
            this.panelTrash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelTrash.Location = new System.Drawing.Point(496, 8);
            this.panelTrash.Name = "panelTrash";
            this.panelTrash.Size = new System.Drawing.Size(48, 48);
            this.panelTrash.TabIndex = 4;
            this.panelTrash.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelTrash_DragDrop);
            this.panelTrash.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelTrash_DragEnter);
            // 
            // buttonAlt1
            // 
            this.buttonAlt1.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonAlt1.Location = new System.Drawing.Point(8, 16);
            this.buttonAlt1.Name = "buttonAlt1";
            this.buttonAlt1.Size = new System.Drawing.Size(104, 32);
            this.buttonAlt1.TabIndex = 0;
            this.buttonAlt1.Text = "Alt-1";
            this.buttonAlt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAlt1.UseVisualStyleBackColor = true;
            this.buttonAlt1.CheckedChanged += new System.EventHandler(this.buttonAlt_CheckedChanged);
            // 
            // buttonAlt2
            // 
            this.buttonAlt2.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonAlt2.Location = new System.Drawing.Point(120, 16);
            this.buttonAlt2.Name = "buttonAlt2";
            this.buttonAlt2.Size = new System.Drawing.Size(104, 32);
            this.buttonAlt2.TabIndex = 1;
            this.buttonAlt2.Text = "Alt-2";
            this.buttonAlt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAlt2.UseVisualStyleBackColor = true;
            this.buttonAlt2.CheckedChanged += new System.EventHandler(this.buttonAlt_CheckedChanged);
            // 
            // buttonAlt3
            // 
            this.buttonAlt3.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonAlt3.Location = new System.Drawing.Point(232, 16);
            this.buttonAlt3.Name = "buttonAlt3";
            this.buttonAlt3.Size = new System.Drawing.Size(104, 32);
            this.buttonAlt3.TabIndex = 2;
            this.buttonAlt3.Text = "Alt-3";
            this.buttonAlt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAlt3.UseVisualStyleBackColor = true;
            this.buttonAlt3.CheckedChanged += new System.EventHandler(this.buttonAlt_CheckedChanged);
            // 
            // comboOpCodeCatalog
            // 
            this.comboOpCodeCatalog.DisplayMember = "Display";
            this.comboOpCodeCatalog.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboOpCodeCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboOpCodeCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOpCodeCatalog.FormattingEnabled = true;
            this.comboOpCodeCatalog.ImageList = null;
            this.comboOpCodeCatalog.Location = new System.Drawing.Point(0, 0);
            this.comboOpCodeCatalog.Name = "comboOpCodeCatalog";
            this.comboOpCodeCatalog.SelectedDisplay = "";
            this.comboOpCodeCatalog.Size = new System.Drawing.Size(341, 23);
            this.comboOpCodeCatalog.TabIndex = 0;
            this.comboOpCodeCatalog.TextSyncInProgress = false;
            this.comboOpCodeCatalog.ValueMember = "Value";
            this.comboOpCodeCatalog.SelectedIndexChanged += new System.EventHandler(this.comboOpCodeCatalog_SelectedIndexChanged);
            // 
            // labelOpCodes
            // 
            this.labelOpCodes.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelOpCodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelOpCodes.Location = new System.Drawing.Point(0, 0);
            this.labelOpCodes.Name = "labelOpCodes";
            this.labelOpCodes.Size = new System.Drawing.Size(345, 24);
            this.labelOpCodes.TabIndex = 1;
            this.labelOpCodes.Text = "Observation-Codes (Standard Catalog)";
            this.labelOpCodes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contextMenuDragDrop
            // 
            this.contextMenuDragDrop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDragDopMove,
            this.menuItemDragDropCopy});
            this.contextMenuDragDrop.Name = "contextMenuDragDrop";
            this.contextMenuDragDrop.Size = new System.Drawing.Size(105, 48);
            this.contextMenuDragDrop.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuDragDrop_Closing);
            // 
            // menuItemDragDopMove
            // 
            this.menuItemDragDopMove.Name = "menuItemDragDopMove";
            this.menuItemDragDopMove.Size = new System.Drawing.Size(104, 22);
            this.menuItemDragDopMove.Text = "Move";
            this.menuItemDragDopMove.Click += new System.EventHandler(this.menuItemDragDrop_Click);
            // 
            // menuItemDragDropCopy
            // 
            this.menuItemDragDropCopy.Name = "menuItemDragDropCopy";
            this.menuItemDragDropCopy.Size = new System.Drawing.Size(104, 22);
            this.menuItemDragDropCopy.Text = "Copy";
            this.menuItemDragDropCopy.Click += new System.EventHandler(this.menuItemDragDrop_Click);
            // 
            // RehabCatalogEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RehabCatalogEditor";
            this.Size = new System.Drawing.Size(1180, 795);
            this.tabMain.ResumeLayout(false);
            this.tabMainRehab.ResumeLayout(false);
            this.tabCatalog.ResumeLayout(false);
            this.tabCatalogGeneral.ResumeLayout(false);
            this.splittCatalog.Panel1.ResumeLayout(false);
            this.splittCatalog.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittCatalog)).EndInit();
            this.splittCatalog.ResumeLayout(false);
            this.panelInfo2.ResumeLayout(false);
            this.panelInfo2.PerformLayout();
            this.panelInfo1.ResumeLayout(false);
            this.panelInfo1.PerformLayout();
            this.panelInfo3.ResumeLayout(false);
            this.tabLogAndTrash.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLog)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridTrash)).EndInit();
            this.tabCatalogAttribute.ResumeLayout(false);
            this.splittAttribute1.Panel1.ResumeLayout(false);
            this.splittAttribute1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittAttribute1)).EndInit();
            this.splittAttribute1.ResumeLayout(false);
            this.splittAttribute2.Panel1.ResumeLayout(false);
            this.splittAttribute2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittAttribute2)).EndInit();
            this.splittAttribute2.ResumeLayout(false);
            this.splittAttribute3.Panel1.ResumeLayout(false);
            this.splittAttribute3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittAttribute3)).EndInit();
            this.splittAttribute3.ResumeLayout(false);
            this.tabMainMethods.ResumeLayout(false);
            this.splittMethod.Panel1.ResumeLayout(false);
            this.splittMethod.Panel1.PerformLayout();
            this.splittMethod.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splittMethod)).EndInit();
            this.splittMethod.ResumeLayout(false);
            this.contextMenuTree.ResumeLayout(false);
            this.toolStripTree.ResumeLayout(false);
            this.toolStripTree.PerformLayout();
            this.splittSingleMethod.Panel1.ResumeLayout(false);
            this.splittSingleMethod.Panel2.ResumeLayout(false);
            this.splittSingleMethod.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splittSingleMethod)).EndInit();
            this.splittSingleMethod.ResumeLayout(false);
            this.panelSingleMethod.ResumeLayout(false);
            this.panelSingleMethod2.ResumeLayout(false);
            this.groupBoxAppliesFor.ResumeLayout(false);
            this.groupBoxAppliesFor.PerformLayout();
            this.panelDefectCodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridOpCodes)).EndInit();
            this.panelSearchCode.ResumeLayout(false);
            this.panelSearchCode.PerformLayout();
            this.panelAlternative.ResumeLayout(false);
            this.contextMenuDragDrop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabMainRehab;
        private System.Windows.Forms.TabControl tabCatalog;
        private System.Windows.Forms.TabPage tabCatalogAttribute;
        private TORLATIX.Core.UI.AdvancedSplitter splittAttribute1;
        private System.Windows.Forms.Label labelAttributeMaterial;
        private TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogEditor editorCatalog;
        private System.Windows.Forms.Panel panelInfo1;
        private System.Windows.Forms.TextBox textSchemaMemo;
        private System.Windows.Forms.Label labelSchemaMemo;
        private System.Windows.Forms.TextBox textSchemaDate;
        private System.Windows.Forms.Label labelSchemaDate;
        private System.Windows.Forms.TextBox textSchemaVersion;
        private System.Windows.Forms.Label labelSchemaVersion;
        private System.Windows.Forms.TextBox textSchemaFileName;
        private System.Windows.Forms.Label labelSchemaFileName;
        private System.Windows.Forms.TextBox textFileName;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Panel panelInfo2;
        private System.Windows.Forms.TextBox textNoOfDeletedItems;
        private System.Windows.Forms.Label labelNoOfDeletedItems;
        private System.Windows.Forms.TextBox textNoOfAttributes;
        private System.Windows.Forms.Label labelNoOfAttributes;
        private System.Windows.Forms.TextBox textNoOfCostPositions;
        private System.Windows.Forms.Label labelNoOfCostPositions;
        private System.Windows.Forms.TextBox textNoOfSingleMethods;
        private System.Windows.Forms.Label labelNoOfSingleMethods;
        private System.Windows.Forms.TextBox textNoOfMethods;
        private System.Windows.Forms.Label labelNoOfMethods;
        private System.Windows.Forms.TextBox textNoOfCatalogs;
        private System.Windows.Forms.Label labelNoOfCatalogs;
        private System.Windows.Forms.TabPage tabCatalogGeneral;
        private TORLATIX.Core.UI.AdvancedSplitter splittCatalog;
        private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorAttributeMaterial;
        private TORLATIX.Core.UI.AdvancedSplitter splittAttribute2;
        private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorAttributeShape;
        private System.Windows.Forms.Label labelAttributeShape;
        private TORLATIX.Core.UI.AdvancedSplitter splittAttribute3;
        private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorAttributeDiameter;
        private System.Windows.Forms.Label labelAttributeDiameter;
        private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorAttributeOther;
        private System.Windows.Forms.Label labelAttributeOther;
        private System.Windows.Forms.TabPage tabMainMethods;
        private TORLATIX.Core.UI.AdvancedSplitter splittMethod;
        private TORLATIX.ValvaRia.UI.NavigatorTree methodTree;
        private System.Windows.Forms.ToolStrip toolStripTree;
        private System.Windows.Forms.ToolStripButton toolButtonTreeSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolButtonTreeDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolButtonTreeAdd3;
        private System.Windows.Forms.ToolStripButton toolButtonTreeAdd2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButtonTreeNew3;
        private System.Windows.Forms.ToolStripButton toolButtonTreeNew2;
        private System.Windows.Forms.ToolStripButton toolButtonTreeNew1;
        private System.Windows.Forms.Label labelMethods;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip contextMenuTree;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeNew1;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeNew2;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeNew3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeNew4;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeNew5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeAdd2;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeAdd3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeCopy;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreePaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeDelete;
        private TORLATIX.Core.UI.AdvancedSplitter splittSingleMethod;
        private System.Windows.Forms.Label labelSingleMethod;
        private System.Windows.Forms.ToolStripMenuItem menuItemTreeRemove;
        private System.Windows.Forms.Panel panelSingleMethod;
        private System.Windows.Forms.Panel panelSingleMethod2;
        private System.Windows.Forms.GroupBox groupBoxAppliesFor;
        private TORLATIX.Core.UI.AdvancedCheckList checkListOther;
        private System.Windows.Forms.Label labelCheckListOther;
        private TORLATIX.Core.UI.AdvancedCheckList checkListShape;
        private System.Windows.Forms.Label labelCheckListShape;
        private TORLATIX.Core.UI.AdvancedCheckList checkListDiameter;
        private System.Windows.Forms.Label labelCheckListDiameter;
        private TORLATIX.Core.UI.AdvancedCheckList checkListMaterial;
        private System.Windows.Forms.Label labelCheckListMaterial;
        private TORLATIX.Core.UI.AdvancedCheckList checkListObject;
        private System.Windows.Forms.Label labelCheckListObject;
        private System.Windows.Forms.Panel panelSingleMethod1;
        private System.Windows.Forms.Panel panelMethodGroup;
        private System.Windows.Forms.Panel panelDefectCodes;
        private System.Windows.Forms.Label labelOpCodes;
        private System.Windows.Forms.Panel panelAlternative;
        private System.Windows.Forms.Panel panelTrash;
        private TORLATIX.Core.UI.AdvancedCombo comboOpCodeCatalog;
        private System.Windows.Forms.ContextMenuStrip contextMenuDragDrop;
        private System.Windows.Forms.ToolStripMenuItem menuItemDragDopMove;
        private System.Windows.Forms.ToolStripMenuItem menuItemDragDropCopy;
        private System.Windows.Forms.Panel panelSearchCode;
        private System.Windows.Forms.TextBox textSearchOpCode;
        private System.Windows.Forms.Label labelSearchOpCode;
        private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridOpCodes;
        private System.Windows.Forms.Panel panelInfo3;
        private System.Windows.Forms.TabControl tabLogAndTrash;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridLog;
        private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridTrash;
        private System.Windows.Forms.CheckBox buttonAlt1;
        private System.Windows.Forms.CheckBox buttonAlt2;
        private System.Windows.Forms.CheckBox buttonAlt3;
    }
}
