/*
 * A modal dialog lists soft-deleted sections, laterals and nodes, with their deleted inspections,
 * observations and media, in a four-level grid. The user can restore the selected rows or remove
 * them for good. ShowDialog must run before anything else. It starts the synchronizer, opens
 * UserDatabase over the connection that synchronizer returns and sets the isStrang column mode,
 * and every later handler reads these. Entering a tab page queries the deleted records level by
 * level, pairs each with its USRTRASH entry or a default one, nests them under their parents and
 * binds the list to the grid. Restore and final delete work row by row on the selection and then
 * reload the active tab; final delete first removes matching media files from the trash
 * directories.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Behaviour;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.UI.ProjectDir;
using Ionic.Zip;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinProgressBar;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Entities = TORLATIX.ValvaRia.Data.EF;
using DB = TORLATIX.ValvaRia.Database;
using ValvaRia.Core.Models.Imtek;
using TORLATIX.ValvaRia.CommonBase;
using ValvaRia.API.Data;
using ValvaRia.API.Data.ProjectDatabase;
using System.Data.Common;
using ValvaRia.API.Validations;


namespace TORLATIX.ValvaRia.UI.UndoDelete
{
    public class UndoDeleteDialog : DialogBase
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt call in this class, so all captions and
        /// messages are looked up under the same prefix.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.UndoDelete";
        /// <summary>
        /// Set once in ShowDialog from IsStrangProject. When true, the main band shows the Strang
        /// and Haltung columns with their own captions and hides PipeID; when false, the reverse.
        /// </summary>
        private bool isStrang = false;

        /// <summary>
        /// Project whose connection ShowDialog opens; it has to be assigned through CurrentProject
        /// before ShowDialog, which calls GetConnection on it.
        /// </summary>
        private TORLATIX.ValvaRia.Business.ProjectDir m_currentProject;
        /// <summary>
        /// Created in ShowDialog on the synchronizer's connection and released in Dispose; every
        /// query, restore and final delete in this class goes through it.
        /// </summary>
        private DB.UserDatabase m_userDatabase;
        /// <summary>
        /// Created and run in ShowDialog; only cmdCancel_Click finishes it and resets it to null.
        /// </summary>
        private DB.NasSynchronizer m_nasSync;
        /// <summary>
        /// Tab index the caller wants opened; UndoDelete_Shown applies it after the grid bands
        /// exist.
        /// </summary>
        private int m_currentIndex;
        /// <summary>
        /// Set to true by UndoDeleteObject and by FinalDelete as soon as either starts, even before
        /// their database check, so ObjectsUndeleted tells the caller that a change action ran.
        /// </summary>
        private bool m_objectsUndeleted;
        /// <summary>
        /// InitializeComponent must run first, because InitializeResources sets texts, images and
        /// dialog results on the controls it creates.
        /// </summary>
        public UndoDeleteDialog()
        {
            InitializeComponent();
            InitializeResources();           
        }

        /// <summary>
        /// Methode initialisiert die Anzeigeelemente (Controls).
        ///   - Benennung der Controls
        ///   - Belegung der Controls (falls nötig)
        /// </summary>
        private void InitializeResources()
        {
            this.SuspendLayout();
            // Allgemein
            this.Title = Translation.Txt(CLASS_NAME, "TxtTopTile", "Undo Delete");
            // The designer's English texts below are overwritten with translated ones at runtime.
            this.HideFunctionButtons(false);


            this.cmdHelp.Visible = false;
            // With DialogResult None the OK button no longer closes the form; cmdOk_Click opens
            // the delete menu instead.
            this.cmdOk.DialogResult = DialogResult.None;

            // The two selection buttons join the function buttons, and their icons are set here
            // because the designer leaves the images empty.
            this.AddFunctionButton(this.btnSelectAll);
            this.AddFunctionButton(this.btnUnSelectAll);
            this.btnSelectAll.Appearance.Image = global::ValvaRia.SharedResources.Resources.Icon32x32("general_select_all");
            this.btnUnSelectAll.Appearance.Image = global::ValvaRia.SharedResources.Resources.Icon32x32("general_select_none");


            // The same three strings later also label the first entry of the select-all menu when
            // a tab is entered.
            tabPageSections.Text = _sectionsText;
            tabPageLaterals.Text = _lateralsText;
            tabPageNodes.Text = _nodesText;

            // Entries of the menu shared by the right-click handler and the OK button.
            contextMenuDeleteUndo.Text = Translation.Txt(CLASS_NAME, "cmdDeleteUndo", "Delete - Undo");
            contextMenuDeleteFinal.Text = Translation.Txt(CLASS_NAME, "cmdDeleteFinal", "Delete - Final");
            contextMenuSelectInspections.Text = Translation.Txt(CLASS_NAME, "contextMenuSelectInspections", "Inspections");
            contextMenuSelectObservations.Text = Translation.Txt(CLASS_NAME, "contextMenuSelectObservations", "Observations");
            contextMenuSelectMedia.Text = Translation.Txt(CLASS_NAME, "contextMenuSelectMedia", "Media");

            this.ResumeLayout(false);
        }

        /// <summary>
        /// These translated strings are field initializers, which C# runs before the constructor
        /// body, so they already hold values when InitializeResources reads them.
        /// </summary>
        private readonly string _nodesText = Translation.Txt(CLASS_NAME, "tabPage1_Nodes", "Nodes");
        private readonly string _lateralsText = Translation.Txt(CLASS_NAME, "tabPage1_Laterals", "Laterals");
        private readonly string _sectionsText = Translation.Txt(CLASS_NAME, "tabPage1_Sections", "Sections");

        /// <summary>
        /// Captions shared by several bands; the ApplyDeleted*Translations methods reuse them so
        /// identical columns get identical headers at every level.
        /// </summary>
        private readonly string deletedTxt = Translation.Txt(CLASS_NAME, "DeletedTxt", "Deleted");
        private readonly string typeTxt = Translation.Txt(CLASS_NAME, "typeTxt", "Type");
        private readonly string undoPointTxt = Translation.Txt(CLASS_NAME, "undoPointTxt", "UndoPoint");
        private readonly string userTxt = Translation.Txt(CLASS_NAME, "userTxt", "User");
        private readonly string workstationTxt = Translation.Txt(CLASS_NAME, "workstationTxt", "Workstation");
        private readonly string stateTxt = Translation.Txt(CLASS_NAME, "stateTxt", "State");
        private readonly string materialTxt = Translation.Txt(CLASS_NAME, "MaterialTxt", "Material");

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public TORLATIX.ValvaRia.Business.ProjectDir CurrentProject
        { 
            get { return m_currentProject; }
            set { m_currentProject = value; }
        }

        /// <summary>
        /// ShowDialog assigns this property and Dispose clears it, so a value set from outside is
        /// replaced when the dialog opens.
        /// </summary>
        public DB.UserDatabase UserDatabase
        {
            get { return m_userDatabase; }
            set { m_userDatabase = value; }
        }

        /// <summary>
        /// Read once, in UndoDelete_Shown, to pick the tab that is opened first.
        /// </summary>
        public int CurrentIndex
        { 
            get { return m_currentIndex; }
            set { m_currentIndex = value; }
        }

        /// <summary>
        /// Lets the caller see after closing whether restore or final delete ran at least once.
        /// </summary>
        public bool ObjectsUndeleted
        { 
            get{ return m_objectsUndeleted; }
            set{ m_objectsUndeleted = value; }
        }

        /// <summary>
        /// Hides Form.ShowDialog with new, so this setup runs only when the call is made through an
        /// UndoDeleteDialog reference; a call through a Form reference opens the form without a
        /// database. The order is fixed: the user database sits on the synchronizer's connection,
        /// and IsStrangProject queries that database.
        /// </summary>
        public new DialogResult ShowDialog()
        {

            // m_onLoad stays true from here until the end of UndoDelete_Shown.
            m_onLoad = true;

            TORLATIX.Data.ConnectionInfo cInfo = m_currentProject.GetConnection();

            m_nasSync = DB.NasSynchronizer.Create(cInfo, false);
            // Each warning text the synchronizer reports through the callback is shown to the user
            // in its own exclamation box.
            m_nasSync.Run((string warningText) =>
            {
                VXMessageBox.Show(warningText, "Nas Synchronizer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            });

            // The user database connector is layered over a connector built from
            // GetConnectionToUse, so all later queries use whichever connection the synchronizer
            // chose.
            var conNasSync = new TORLATIX.Data.DataConnector(m_nasSync.GetConnectionToUse());
            UserDatabase = new DB.UserDatabase(new TORLATIX.Data.DataConnector(conNasSync, "WCUSER", true), false);

            isStrang = IsStrangProject();

            return ((Form)this).ShowDialog();
        }

        /// <summary>
        /// Reads the default template reference of the first PROJECT row, loads that template and
        /// returns true only when its AutonamingPreset parses as the integer 5. A null reference,
        /// an unknown template, a null preset or a non-numeric preset such as "abc" all give false,
        /// as does a number such as 4.
        /// </summary>
        private bool IsStrangProject()
        {
            Guid? templateReference = UserDatabase.ExecuteFunc(context => context.PROJECT.First().PRJ_DefTemplate_REF);
            if (!templateReference.HasValue)
            {
                return false;
            }

            var template = XmlTemplates.GetWCTemplate(templateReference.Value);
            if (template is null)
                return false;

            string autonamingPreset = template.AutonamingPreset;
            if (autonamingPreset != null)
            {
                if (int.TryParse(autonamingPreset, out int preset))
                {
                    if (preset == 5)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// UserDatabase is disposed whatever the disposing flag is, and any exception from that
        /// call is swallowed. The finally block always clears the property, so a second Dispose
        /// skips this block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (UserDatabase != null)
            {
                try
                {
                    UserDatabase.Dispose();
                }
                catch { }
                finally
                {
                    UserDatabase = null;
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Form-Designer
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageSections;
        private TORLATIX.Core.UI.ButtonBase btnSelectAll;
        private TORLATIX.Core.UI.ButtonBase btnUnSelectAll;
        /// <summary>
        /// Hierarchical grid whose band indices 0 to 3 match the values of DeletedObjectBandLevel.
        /// </summary>
        private AdvancedUltraGrid ultraGridObjects;
        private System.Windows.Forms.TabPage tabPageLaterals;
        private System.Windows.Forms.TabPage tabPageNodes;
        /// <summary>
        /// Opened by a right-click on an enabled row and by the OK button; both routes act on the
        /// current selection.
        /// </summary>
        private ContextMenuStrip contextMenuDelete;
        /// <summary>
        /// Its items carry a DeletedObjectBandLevel in Tag, which ContextMenuSelectAll_ItemClicked
        /// reads to decide which level to select.
        /// </summary>
        private ContextMenuStrip contextMenuSelectAll;
        /// <summary>
        /// Hidden until a restore or final delete runs; its maximum is then set to the number of
        /// selected rows.
        /// </summary>
        private UltraProgressBar progressBar;
        private ToolStripMenuItem contextMenuSelectMainObjects;
        private ToolStripMenuItem contextMenuSelectInspections;
        private ToolStripMenuItem contextMenuSelectObservations;
        private ToolStripMenuItem contextMenuSelectMedia;
        private ToolStripMenuItem contextMenuDeleteUndo;
        private ToolStripMenuItem contextMenuDeleteFinal;

        /// <summary>
        /// Installieren der Anzeigeelemente (Controls).
        ///   - Erzeugung der Controls
        ///   - Einstellung der Controls
        ///   - Platzierung der Controls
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
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            tabControl = new TabControl();
            tabPageSections = new TabPage();
            tabPageLaterals = new TabPage();
            tabPageNodes = new TabPage();
            contextMenuDelete = new ContextMenuStrip(this.components);
            contextMenuDeleteUndo = new ToolStripMenuItem();
            contextMenuDeleteFinal = new ToolStripMenuItem();
            btnSelectAll = new TORLATIX.Core.UI.ButtonBase();
            btnUnSelectAll = new TORLATIX.Core.UI.ButtonBase();
            ultraGridObjects = new TORLATIX.ValvaRia.UI.UndoDelete.AdvancedUltraGrid();
            progressBar = new UltraProgressBar();
            contextMenuSelectMainObjects = new ToolStripMenuItem();
            contextMenuSelectInspections = new ToolStripMenuItem();
            contextMenuSelectObservations = new ToolStripMenuItem();
            contextMenuSelectMedia = new ToolStripMenuItem();
            contextMenuSelectAll = new ContextMenuStrip();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            panelBottom.SuspendLayout();
            panelContent.SuspendLayout();
            tabControl.SuspendLayout();
            contextMenuDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ultraGridObjects)).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new System.Drawing.Point(1007, 4);
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdDelete
            // 
            cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            cmdHelp.Location = new System.Drawing.Point(803, 4);
            // 
            // cmdOk
            // 
            cmdOk.Location = new System.Drawing.Point(905, 4);
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdOpenFile
            // 
            cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            panelBottom.Controls.Add(progressBar);
            panelBottom.Controls.Add(btnUnSelectAll);
            panelBottom.Controls.Add(btnSelectAll);
            panelBottom.Location = new System.Drawing.Point(0, 667);
            panelBottom.Size = new System.Drawing.Size(1111, 50);
            panelBottom.Controls.SetChildIndex(cmdCancel, 0);
            panelBottom.Controls.SetChildIndex(cmdOk, 0);
            panelBottom.Controls.SetChildIndex(cmdHelp, 0);
            panelBottom.Controls.SetChildIndex(cmdSave, 0);
            panelBottom.Controls.SetChildIndex(cmdDelete, 0);
            panelBottom.Controls.SetChildIndex(cmdOpenFile, 0);
            panelBottom.Controls.SetChildIndex(btnSelectAll, 0);
            panelBottom.Controls.SetChildIndex(btnUnSelectAll, 0);
            panelBottom.Controls.SetChildIndex(progressBar, 0);
            // 
            // panelContent
            // 
            panelContent.Controls.Add(ultraGridObjects);
            panelContent.Size = new System.Drawing.Size(1111, 631);
            // 
            // tabControl
            // 
            tabControl.Appearance = TabAppearance.FlatButtons;
            tabControl.Controls.Add(tabPageSections);
            tabControl.Controls.Add(tabPageLaterals);
            tabControl.Controls.Add(tabPageNodes);
            tabControl.Dock = DockStyle.Top;
            tabControl.Location = new System.Drawing.Point(0, 36);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(1111, 37);
            tabControl.TabIndex = 0;
            // 
            // tabPageSections
            // 
            tabPageSections.Location = new System.Drawing.Point(4, 25);
            tabPageSections.Name = "tabPage1";
            tabPageSections.Padding = new Padding(3);
            tabPageSections.Size = new System.Drawing.Size(1103, 8);
            tabPageSections.TabIndex = 0;
            tabPageSections.Text = "Sections";
            tabPageSections.UseVisualStyleBackColor = true;
            tabPageSections.Enter += EnterTabPageSections;
            // 
            // tabPageLaterals
            // 
            tabPageLaterals.Location = new System.Drawing.Point(4, 25);
            tabPageLaterals.Name = "tabPage2";
            tabPageLaterals.Padding = new Padding(3);
            tabPageLaterals.Size = new System.Drawing.Size(1103, 8);
            tabPageLaterals.TabIndex = 1;
            tabPageLaterals.Text = "Laterals";
            tabPageLaterals.UseVisualStyleBackColor = true;
            tabPageLaterals.Enter += EnterTabPageLaterals;
            // 
            // tabPageNodes
            // 
            tabPageNodes.Location = new System.Drawing.Point(4, 25);
            tabPageNodes.Name = "tabPage3";
            tabPageNodes.Padding = new Padding(3);
            tabPageNodes.Size = new System.Drawing.Size(1103, 8);
            tabPageNodes.TabIndex = 2;
            tabPageNodes.Text = "Nodes";
            tabPageNodes.UseVisualStyleBackColor = true;
            tabPageNodes.Enter += EnterTabPageNodes;
            // 
            // contextMenuDelete
            // 
            contextMenuDelete.Items.AddRange(new ToolStripItem[] { contextMenuDeleteUndo, contextMenuDeleteFinal });
            contextMenuDelete.Name = "contextMenuDelete";
            contextMenuDelete.Size = new System.Drawing.Size(148, 48);
            // 
            // contextMenuDeleteUndo
            // 
            contextMenuDeleteUndo.Name = "contextMenuDeleteUndo";
            contextMenuDeleteUndo.Size = new System.Drawing.Size(147, 22);
            contextMenuDeleteUndo.Text = "Delete - Undo";
            contextMenuDeleteUndo.Click += contextMenuDeleteUndo_Click;
            // 
            // contextMenuDeleteFinal
            // 
            contextMenuDeleteFinal.Name = "contextMenuDeleteFinal";
            contextMenuDeleteFinal.Size = new System.Drawing.Size(147, 22);
            contextMenuDeleteFinal.Text = "Delete - Final";
            contextMenuDeleteFinal.Click += contextMenuDeleteFinal_Click;
            // 
            // contextMenuSelectAll
            // 
            contextMenuSelectAll.Items.AddRange(new ToolStripItem[] { contextMenuSelectMainObjects, contextMenuSelectInspections, contextMenuSelectObservations, contextMenuSelectMedia });
            contextMenuSelectAll.Name = "contextMenuSelectAll";
            contextMenuSelectAll.Size = new System.Drawing.Size(148, 48);
            contextMenuSelectAll.ItemClicked += ContextMenuSelectAll_ItemClicked;
            // 
            // contextMenuSelectMainObjects
            // 
            contextMenuSelectMainObjects.Name = "contextMenuSelectMainObjects";
            contextMenuSelectMainObjects.Size = new System.Drawing.Size(147, 22);
            contextMenuSelectMainObjects.Text = "Main objects";
            contextMenuSelectMainObjects.Tag = DeletedObjectBandLevel.MainObject;
            // 
            // contextMenuSelectInspections
            // 
            contextMenuSelectInspections.Name = "contextMenuSelectInspections";
            contextMenuSelectInspections.Size = new System.Drawing.Size(147, 22);
            contextMenuSelectInspections.Text = "Inspections";
            contextMenuSelectInspections.Tag = DeletedObjectBandLevel.Inspection;
            // 
            // contextMenuSelectObservations
            // 
            contextMenuSelectObservations.Name = "contextMenuSelectObservations";
            contextMenuSelectObservations.Size = new System.Drawing.Size(147, 22);
            contextMenuSelectObservations.Text = "Observations";
            contextMenuSelectObservations.Tag = DeletedObjectBandLevel.Observation;
            // 
            // contextMenuSelectMedia
            // 
            contextMenuSelectMedia.Name = "contextMenuSelectMedia";
            contextMenuSelectMedia.Size = new System.Drawing.Size(147, 22);
            contextMenuSelectMedia.Text = "Media";
            contextMenuSelectMedia.Tag = DeletedObjectBandLevel.Media;
            // 
            // btnSelectAll
            // 
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            btnSelectAll.Appearance = appearance1;
            btnSelectAll.ImageSize = new System.Drawing.Size(32, 32);
            btnSelectAll.Location = new System.Drawing.Point(434, 6);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new System.Drawing.Size(100, 44);
            btnSelectAll.TabIndex = 6;
            btnSelectAll.TooltipText = "";
            btnSelectAll.TooltipTitle = "";
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // btnUnSelectAll
            // 
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            btnUnSelectAll.Appearance = appearance2;
            btnUnSelectAll.ImageSize = new System.Drawing.Size(32, 32);
            btnUnSelectAll.Location = new System.Drawing.Point(540, 6);
            btnUnSelectAll.Name = "btnUnSelectAll";
            btnUnSelectAll.Size = new System.Drawing.Size(100, 44);
            btnUnSelectAll.TabIndex = 7;
            btnUnSelectAll.TooltipText = "";
            btnUnSelectAll.TooltipTitle = "";
            btnUnSelectAll.Click += btnUnSelectAll_Click;
            // 
            // ultraGridObjects
            // 
            ultraGridObjects.CatalogDatabase = null;
            ultraGridObjects.ColumnPrefixes = new string[0];
            ultraGridObjects.DateFormat = "yyyy-MM-dd";
            ultraGridObjects.DecimalFormat = "0.00";
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            ultraGridObjects.DisplayLayout.Appearance = appearance3;
            ultraGridObjects.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraGridObjects.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.SystemColors.Window;
            ultraGridObjects.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            ultraGridObjects.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
            ultraGridObjects.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackColor2 = System.Drawing.SystemColors.Control;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            ultraGridObjects.DisplayLayout.GroupByBox.PromptAppearance = appearance6;
            ultraGridObjects.DisplayLayout.MaxColScrollRegions = 1;
            ultraGridObjects.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            ultraGridObjects.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            ultraGridObjects.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            ultraGridObjects.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            ultraGridObjects.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            ultraGridObjects.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            ultraGridObjects.DisplayLayout.Override.CellAppearance = appearance10;
            ultraGridObjects.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            ultraGridObjects.DisplayLayout.Override.CellPadding = 0;
            appearance11.BackColor = System.Drawing.SystemColors.Control;
            appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance11.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.BorderColor = System.Drawing.SystemColors.Window;
            ultraGridObjects.DisplayLayout.Override.GroupByRowAppearance = appearance11;
            appearance12.TextHAlignAsString = "Left";
            ultraGridObjects.DisplayLayout.Override.HeaderAppearance = appearance12;
            ultraGridObjects.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ultraGridObjects.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            ultraGridObjects.DisplayLayout.Override.RowAppearance = appearance13;
            ultraGridObjects.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            ultraGridObjects.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            ultraGridObjects.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            ultraGridObjects.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            ultraGridObjects.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            ultraGridObjects.Filter = null;
            ultraGridObjects.GridDataSource = null;
            ultraGridObjects.LayoutProfile = null;
            ultraGridObjects.Location = new System.Drawing.Point(0, 43);
            ultraGridObjects.MetaDatabase = null;
            ultraGridObjects.Name = "ultraGridObjects";
            ultraGridObjects.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            ultraGridObjects.Size = new System.Drawing.Size(1107, 585);
            ultraGridObjects.Sort = null;
            ultraGridObjects.SystemDatabase = null;
            ultraGridObjects.TabIndex = 2;
            ultraGridObjects.Text = "advancedUltraGrid1";
            ultraGridObjects.Title = "advancedUltraGrid1";
            ultraGridObjects.UserDatabase = null;
            ultraGridObjects.InitializeRow += UltraGridObjects_InitializeRow;
            ultraGridObjects.MouseDown += UltraGridObjects_MouseDown;
            ultraGridObjects.InitializeLayout += UltraGridObjects_InitializeLayout;
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(312, 15);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(485, 23);
            progressBar.TabIndex = 8;
            progressBar.Text = "[Formatted]";
            progressBar.Visible = false;
            // 
            // UndoDelete
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1111, 717);
            Controls.Add(tabControl);
            Name = "UndoDelete";
            Shown += new System.EventHandler(UndoDelete_Shown);
            Controls.SetChildIndex(panelBottom, 0);
            Controls.SetChildIndex(panelContent, 0);
            Controls.SetChildIndex(tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            panelBottom.ResumeLayout(false);
            panelContent.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            contextMenuDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ultraGridObjects)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs once the form is visible. The grid is made four levels deep before any band is
        /// touched, because the next lines index Bands[0] to Bands[3]. Extended row selection on
        /// every band allows several rows to be selected at each level. SelectedIndex is set last,
        /// so the chosen tab is the one that loads the grid.
        /// </summary>
        private void UndoDelete_Shown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ultraGridObjects.SuspendLayout();

            ultraGridObjects.LayoutProfile = LayoutProfile.Current;

            ultraGridObjects.MakeHierarchicalGrid(null, 4);
            ultraGridObjects.ResetCurrent();
            ultraGridObjects.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridObjects.DisplayLayout.Bands[0].Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridObjects.DisplayLayout.Bands[1].Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridObjects.DisplayLayout.Bands[2].Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGridObjects.DisplayLayout.Bands[3].Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;

            tabControl.SelectedIndex = CurrentIndex;

            ultraGridObjects.ResumeLayout();
            m_onLoad = false;
        }


        /// <summary>
        /// The Sections tab takes every record whose section has an OBJ_Type other than "LAT", at
        /// all four levels. It builds the nested list, binds it, relabels the main-object menu
        /// entry and sets the column captions on the new layout.
        /// </summary>
        private void EnterTabPageSections(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            var deletedSectionObjects = new List<DeletedObject>();

            IEnumerable<Entities.SECTION> deletedSections = UserDatabase.ExecuteFunc(context => context.SECTION
                .Where(l => l.OBJ_Type != "LAT" && l.OBJ_Deleted != null));
            IEnumerable<Entities.SECINSP> deletedNodeInsp = UserDatabase.ExecuteFunc(context => context.SECINSP
                .Where(i => i.SECTION.OBJ_Type != "LAT" && i.INS_Deleted != null));
            IEnumerable<Entities.SECOBS> deletedSecObs = UserDatabase.ExecuteFunc(context => context.SECOBS
                .Where(o => o.SECINSP.SECTION.OBJ_Type != "LAT" && o.OBS_Deleted != null));
            IEnumerable<Entities.SECOBSMM> deletedSecObsMedia = UserDatabase.ExecuteFunc(context => context.SECOBSMM
                .Where(m => m.SECOBS.SECINSP.SECTION.OBJ_Type != "LAT" && m.OMM_Deleted != null));


            // ListDeletedSections appends without looking for an existing entry, so it must run
            // first on the empty list. Each later lister finds or creates its parents in that list
            // and skips children whose parent row is already deleted.
            ListDeletedSections(deletedSectionObjects, deletedSections);
            ListDeletedSecInsp(deletedSectionObjects, deletedNodeInsp);
            ListDeletedSecObs(deletedSectionObjects, deletedSecObs);
            ListDeletedSecObssMedia(deletedSectionObjects, deletedSecObsMedia);

            // Binding a new list replaces the previous tab's rows and rebuilds the bands that the
            // caption methods then look up.
            ultraGridObjects.DataSource = deletedSectionObjects;

            // Band 0 holds sections, laterals or nodes depending on the tab, so the first
            // select-all entry takes the tab's caption.
            contextMenuSelectMainObjects.Text = _sectionsText;

            ApplyColumnTranslations();
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Mirror of the Sections tab with OBJ_Type equal to "LAT" at every level. Its lists, order
        /// rules and binding are the same.
        /// </summary>
        private void EnterTabPageLaterals(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            var deletedSectionObjects = new List<DeletedObject>();

            IEnumerable<Entities.SECTION> deletedSections = UserDatabase.ExecuteFunc(context => context.SECTION
                .Where(l => l.OBJ_Type == "LAT" && l.OBJ_Deleted != null));
            IEnumerable<Entities.SECINSP> deletedNodeInsp = UserDatabase.ExecuteFunc(context => context.SECINSP
                .Where(i => i.SECTION.OBJ_Type == "LAT" && i.INS_Deleted != null));
            IEnumerable<Entities.SECOBS> deletedSecObs = UserDatabase.ExecuteFunc(context => context.SECOBS
                .Where(o => o.SECINSP.SECTION.OBJ_Type == "LAT" && o.OBS_Deleted != null));
            IEnumerable<Entities.SECOBSMM> deletedSecObsMedia = UserDatabase.ExecuteFunc(context => context.SECOBSMM
                .Where(m => m.SECOBS.SECINSP.SECTION.OBJ_Type == "LAT" && m.OMM_Deleted != null));


            ListDeletedSections(deletedSectionObjects, deletedSections);
            ListDeletedSecInsp(deletedSectionObjects, deletedNodeInsp);
            ListDeletedSecObs(deletedSectionObjects, deletedSecObs);
            ListDeletedSecObssMedia(deletedSectionObjects, deletedSecObsMedia);

            ultraGridObjects.DataSource = deletedSectionObjects;

            contextMenuSelectMainObjects.Text = _lateralsText;

            ApplyColumnTranslations();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The Nodes tab has no type filter. It follows the same parent-to-child order, because
        /// ListDeletedNodes appends without a lookup and must run on the empty list.
        /// </summary>
        private void EnterTabPageNodes(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            var deletedNodObjects = new List<DeletedObject>();

            IEnumerable<Entities.NODE> deletedNodes = UserDatabase.ExecuteFunc(context => context.NODE
                .Where(n => n.OBJ_Deleted != null));
            IEnumerable<Entities.NODINSP> deletedNodeInsp = UserDatabase.ExecuteFunc(context => context.NODINSP
                .Where(i => i.INS_Deleted != null));
            IEnumerable<Entities.NODOBS> deletedNodeObs = UserDatabase.ExecuteFunc(context => context.NODOBS
                .Where(o => o.OBS_Deleted != null));
            IEnumerable<Entities.NODOBSMM> deletedNodObsMedia = UserDatabase.ExecuteFunc(context => context.NODOBSMM
                .Where(m => m.OMM_Deleted != null));

            ListDeletedNodes(deletedNodObjects, deletedNodes);
            ListDeletedNodInsp(deletedNodObjects, deletedNodeInsp);
            ListDeletedNodObs(deletedNodObjects, deletedNodeObs);
            ListDeletedNobsMedia(deletedNodObjects, deletedNodObsMedia);

            ultraGridObjects.DataSource = deletedNodObjects;
            contextMenuSelectMainObjects.Text = _nodesText;

            ApplyColumnTranslations();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads the USRTRASH rows for the table reference labelled NODE and pairs each deleted
        /// node with the entry whose T_Record_REF equals its OBJ_PK. A node without one gets
        /// CreateDefaultTrash of its own OBJ_Deleted. Every node is appended unconditionally.
        /// </summary>
        private void ListDeletedNodes(List<DeletedObject> deletedNodObjects, IEnumerable<Entities.NODE> deletedNodes)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("DCD22357-6358-4024-96B0-2CED3ED790DB"))); // NODE
            foreach (Entities.NODE node in deletedNodes)
            {
                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == node.OBJ_PK) ?? CreateDefaultTrash(node.OBJ_Deleted);

                deletedNodObjects.Add(new DeletedObject(node, trash));
            }
        }

        /// <summary>
        /// For each deleted inspection, the owning node row is found or added first; the default
        /// trash passed along is used only when the node has to be added. For example, an
        /// inspection deleted on a live node gives a node row with state "UKN", and the inspection
        /// goes under it. If the node row is deleted, the inspection is skipped.
        /// </summary>
        private void ListDeletedNodInsp(List<DeletedObject> deletedNodObjects, IEnumerable<Entities.NODINSP> deletedNodeInsp)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("484D74EF-8253-441B-986D-482D227DC080"))); // NODINSP
            foreach (Entities.NODINSP insp in deletedNodeInsp)
            {
                DeletedObject deletedNodObject = GetOrCreateDeletedMainobject(deletedNodObjects, insp.NODE, CreateDefaultTrash(insp.NODE.OBJ_Deleted));
                if (deletedNodObject.IsDeleted()) // node is deleted, so no inspection is shown
                {
                    continue;
                }

                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == insp.INS_PK) ?? CreateDefaultTrash(insp.INS_Deleted);

                deletedNodObject.GetOrCreateDeletedInspection(insp, trash);
            }
        }

        /// <summary>
        /// Walks from node to inspection and stops at the first row whose IsDeleted is true, so an
        /// observation is listed only under a node row and an inspection row that are both not
        /// deleted. Missing parents are created with default trash built from their own deletion
        /// time.
        /// </summary>
        private void ListDeletedNodObs(List<DeletedObject> deletedNodObjects, IEnumerable<Entities.NODOBS> deletedNodeObs)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("0F55C029-66AA-4118-A64E-F247FDC5F469"))); // NODOBS
            foreach (Entities.NODOBS obs in deletedNodeObs)
            {
                DeletedObject deletedNodObject = GetOrCreateDeletedMainobject(deletedNodObjects, obs.NODINSP.NODE, CreateDefaultTrash(obs.NODINSP.NODE.OBJ_Deleted));
                if (deletedNodObject.IsDeleted()) // node is deleted, so no observation is shown
                {
                    continue;
                }

                DeletedInspection deletedInsp = deletedNodObject.GetOrCreateDeletedInspection(obs.NODINSP, CreateDefaultTrash(obs.NODINSP.INS_Deleted));
                if (deletedInsp.IsDeleted())// insp is deleted, so no observation is shown
                {
                    continue;
                }

                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == obs.OBS_PK) ?? CreateDefaultTrash(obs.OBS_Deleted);

                deletedInsp.GetOrCreateDeletedObservation(obs, trash);
            }
        }

        /// <summary>
        /// Same walk one level deeper: a media record is listed only when the node, inspection and
        /// observation rows above it are all not deleted. It is attached through
        /// GetOrCreateDeletedObservation on the observation row, with its own trash entry or a
        /// default one.
        /// </summary>
        private void ListDeletedNobsMedia(List<DeletedObject> deletedNodObjects, IEnumerable<Entities.NODOBSMM> deletedNodObsMedia)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB"))); // NODOBSMM
            foreach (Entities.NODOBSMM media in deletedNodObsMedia)
            {
                DeletedObject deletedNodObject = GetOrCreateDeletedMainobject(deletedNodObjects, media.NODOBS.NODINSP.NODE, CreateDefaultTrash(media.NODOBS.NODINSP.NODE.OBJ_Deleted));
                if (deletedNodObject.IsDeleted()) // node is deleted, so no media is shown
                {
                    continue;
                }

                DeletedInspection deletedInsp = deletedNodObject.GetOrCreateDeletedInspection(media.NODOBS.NODINSP, CreateDefaultTrash(media.NODOBS.NODINSP.INS_Deleted));
                if (deletedInsp.IsDeleted())// insp is deleted, so no media is shown
                {
                    continue;
                }

                DeletedObservation deletedObs = deletedInsp.GetOrCreateDeletedObservation(media.NODOBS, CreateDefaultTrash(media.NODOBS.OBS_Deleted));
                if (deletedObs.IsDeleted())// obs is deleted, so no media is shown
                {
                    continue;
                }

                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == media.OMM_PK) ?? CreateDefaultTrash(media.OMM_Deleted);

                deletedObs.GetOrCreateDeletedObservation(media, trash);
            }
        }

        /// <summary>
        /// Section counterpart of ListDeletedNodes. It matches trash rows by the reference labelled
        /// SECTION and appends every section without a lookup.
        /// </summary>
        private void ListDeletedSections(List<DeletedObject> deletedSectionObjects, IEnumerable<Entities.SECTION> deletedSections)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("254C3C87-6061-47BF-B8EF-D6BF9446998B"))); // SECTION
            foreach (Entities.SECTION section in deletedSections)
            {
                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == section.OBJ_PK) ?? CreateDefaultTrash(section.OBJ_Deleted);

                deletedSectionObjects.Add(new DeletedObject(section, trash));
            }
        }

        /// <summary>
        /// Section counterpart of ListDeletedNodInsp, using GetOrCreateDeletedMainObject so the
        /// parent section is found by OBJ_PK or added with a default trash from its own deletion
        /// time.
        /// </summary>
        private void ListDeletedSecInsp(List<DeletedObject> deletedSectionObjects, IEnumerable<Entities.SECINSP> deletedNodeInsp)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("4B35B193-6E59-462A-A418-09F0EC05679F"))); // SECINSP
            foreach (Entities.SECINSP insp in deletedNodeInsp)
            {
                DeletedObject delObject = GetOrCreateDeletedMainObject(deletedSectionObjects, insp.SECTION, CreateDefaultTrash(insp.SECTION.OBJ_Deleted));
                if (delObject.IsDeleted())
                {
                    continue;
                }

                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == insp.INS_PK) ?? CreateDefaultTrash(insp.INS_Deleted);

                delObject.GetOrCreateDeletedInspection(insp, trash);
            }
        }

        /// <summary>
        /// Walks from section to inspection, skipping observations whose section row or inspection
        /// row is deleted, then attaches the observation with its trash entry or a default one.
        /// </summary>
        private void ListDeletedSecObs(List<DeletedObject> deletedSectionObjects, IEnumerable<Entities.SECOBS> deletedSecObs)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09"))); // SECOBS
            foreach (Entities.SECOBS obs in deletedSecObs)
            {
                DeletedObject delObject = GetOrCreateDeletedMainObject(deletedSectionObjects, obs.SECINSP.SECTION, CreateDefaultTrash(obs.SECINSP.SECTION.OBJ_Deleted));
                if (delObject.IsDeleted())
                {
                    continue;
                }

                DeletedInspection deletedInsp = delObject.GetOrCreateDeletedInspection(obs.SECINSP, CreateDefaultTrash(obs.SECINSP.INS_Deleted));
                if (deletedInsp.IsDeleted()) // insp is deleted, so no observation is shown
                {
                    continue;
                }

                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == obs.OBS_PK) ?? CreateDefaultTrash(obs.OBS_Deleted);

                deletedInsp.GetOrCreateDeletedObservation(obs, trash);
            }
        }

        /// <summary>
        /// Walks section, inspection and observation; the media record is attached only when none
        /// of the three rows is deleted.
        /// </summary>
        private void ListDeletedSecObssMedia(List<DeletedObject> deletedSectionObjects, IEnumerable<Entities.SECOBSMM> deletedSecObsMedia)
        {
            var trashes = UserDatabase.ExecuteFunc(context => context.USRTRASH
                .Where(t => t.T_TableDir_REF == new Guid("ECC78DFF-9638-49F1-8793-6E3C9308082B"))); // SECOBSMM
            foreach (Entities.SECOBSMM media in deletedSecObsMedia)
            {
                DeletedObject delObject = GetOrCreateDeletedMainObject(deletedSectionObjects, media.SECOBS.SECINSP.SECTION, CreateDefaultTrash(media.SECOBS.SECINSP.SECTION.OBJ_Deleted));
                if (delObject.IsDeleted())
                {
                    continue;
                }

                DeletedInspection deletedInsp = delObject.GetOrCreateDeletedInspection(media.SECOBS.SECINSP, CreateDefaultTrash(media.SECOBS.SECINSP.INS_Deleted));
                if (deletedInsp.IsDeleted()) // insp is deleted, so no media is shown
                {
                    continue;
                }

                DeletedObservation deletedObs = deletedInsp.GetOrCreateDeletedObservation(media.SECOBS, CreateDefaultTrash(media.SECOBS.OBS_Deleted));
                if (deletedObs.IsDeleted())// obs is deleted, so no media is shown
                {
                    continue;
                }

                Entities.USRTRASH trash = trashes
                    .FirstOrDefault(t => t.T_Record_REF == media.OMM_PK) ?? CreateDefaultTrash(media.OMM_Deleted);

                deletedObs.GetOrCreateDeletedObservation(media, trash);
            }
        }

        /// <summary>
        /// Searches the list linearly for a row whose PrimaryKey equals the section's OBJ_PK and
        /// returns the first match, ignoring trashObject. Otherwise it appends a new row built from
        /// the section and trashObject and returns it, so repeated children of one section share
        /// one parent row.
        /// </summary>
        private DeletedObject GetOrCreateDeletedMainObject(List<DeletedObject> deletedNodObjects, Entities.SECTION section, Entities.USRTRASH trashObject)
        {
            var delObject = deletedNodObjects.FirstOrDefault(n => n.PrimaryKey == section.OBJ_PK);
            if (delObject != null)
            {
                return delObject;
            }

            delObject = new DeletedObject(section, trashObject);
            deletedNodObjects.Add(delObject);
            return delObject;
        }

        /// <summary>
        /// Node version of the lookup above: it matches PrimaryKey against OBJ_PK and appends a new
        /// row built from node and trashObject only when none matches.
        /// </summary>
        private DeletedObject GetOrCreateDeletedMainobject(List<DeletedObject> deletedNodObjects, Entities.NODE node, Entities.USRTRASH trashObject)
        {
            var delObject = deletedNodObjects.FirstOrDefault(n => n.PrimaryKey == node.OBJ_PK);
            if (delObject != null)
            {
                return delObject;
            }

            delObject = new DeletedObject(node, trashObject);
            deletedNodObjects.Add(delObject);
            return delObject;
        }

        /// <summary>
        /// Runs when the grid raises InitializeLayout. On the DeletedObject band it hides PipeID in
        /// isStrang mode, and otherwise hides Strang and Haltung, so only the columns that
        /// ApplyDeletedObjectTraslations captions for that mode stay visible.
        /// </summary>
        private void UltraGridObjects_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (this.ultraGridObjects.DisplayLayout.Bands.TryGetItem(nameof(DeletedObject), out var band) &&
                band is UltraGridBand ultraGridBand)
            {
                if (isStrang)
                {
                    ultraGridBand.Columns["PipeID"].Hidden = true;
                }
                else
                {
                    ultraGridBand.Columns["Strang"].Hidden = true;
                    ultraGridBand.Columns["Haltung"].Hidden = true;
                }

            }
        }

        /// <summary>
        /// Called after every binding. Each method looks its band up by name and does nothing when
        /// the layout has no band of that name.
        /// </summary>
        private void ApplyColumnTranslations()
        {
            ApplyDeletedObjectTraslations();
            ApplyDeletedInspectionsTranslations();
            ApplyDeletedObservationsTranslations();
            ApplyDeletedMediaTranslations();
        }

        /// <summary>
        /// In isStrang mode the captions for Deleted, Length, Shape and Size1 come from different
        /// translation keys than in the other mode, and Strang and Haltung get captions where
        /// PipeID would. Type, UndoPoint, User, Workstation and State get the shared captions in
        /// both modes.
        /// </summary>
        private void ApplyDeletedObjectTraslations()
        {
            if (this.ultraGridObjects.DisplayLayout.Bands.TryGetItem(nameof(DeletedObject), out var band) &&
                band is UltraGridBand ultraGridBand)
            {
                if (isStrang)
                {
                    ultraGridBand.Columns["Deleted"].Header.Caption = Translation.Txt(CLASS_NAME, "SupprimeTxt", "Supprimé");
                    ultraGridBand.Columns["Strang"].Header.Caption = Translation.Txt(CLASS_NAME, "StrangTxt", "Strang");
                    ultraGridBand.Columns["Haltung"].Header.Caption = Translation.Txt(CLASS_NAME, "HaltungTxt", "Haltung");
                    ultraGridBand.Columns["Length"].Header.Caption = Translation.Txt(CLASS_NAME, "LangeTxt", "Länge");
                    ultraGridBand.Columns["Material"].Header.Caption = materialTxt;
                    ultraGridBand.Columns["Shape"].Header.Caption = Translation.Txt(CLASS_NAME, "ProfilartTxt", "Profilart");
                    ultraGridBand.Columns["Size1"].Header.Caption = Translation.Txt(CLASS_NAME, "ProfilhöheTxt", "Profilhöhe");

                }
                else
                { 
                    ultraGridBand.Columns["Deleted"].Header.Caption = deletedTxt;
                    ultraGridBand.Columns["PipeID"].Header.Caption = Translation.Txt(CLASS_NAME, "PipeIDTxt", "Pipe ID");
                    ultraGridBand.Columns["Length"].Header.Caption = Translation.Txt(CLASS_NAME, "LengthTxt", "Length");
                    ultraGridBand.Columns["Material"].Header.Caption = materialTxt;
                    ultraGridBand.Columns["Shape"].Header.Caption = Translation.Txt(CLASS_NAME, "ShapeTxt", "Shape");
                    ultraGridBand.Columns["Size1"].Header.Caption = Translation.Txt(CLASS_NAME, "Size1Txt", "Size1");
                }
                ultraGridBand.Columns["Type"].Header.Caption = typeTxt;
                ultraGridBand.Columns["UndoPoint"].Header.Caption = undoPointTxt;
                ultraGridBand.Columns["User"].Header.Caption = userTxt;
                ultraGridBand.Columns["Workstation"].Header.Caption = workstationTxt;
                ultraGridBand.Columns["State"].Header.Caption = stateTxt;

            }
        }
        /// <summary>
        /// Captions for the inspection band, looked up by the band name "DeletedInspection".
        /// </summary>
        private void ApplyDeletedInspectionsTranslations()
        {
            if (this.ultraGridObjects.DisplayLayout.Bands.TryGetItem("DeletedInspection", out var band) &&
                band is UltraGridBand ultraGridBand)
            {
                ultraGridBand.Columns["Deleted"].Header.Caption = deletedTxt;
                ultraGridBand.Columns["JobID"].Header.Caption = Translation.Txt(CLASS_NAME, "JobIDTxt", "Job ID");
                ultraGridBand.Columns["Date"].Header.Caption = Translation.Txt(CLASS_NAME, "DateTxt", "Date");
                ultraGridBand.Columns["Time"].Header.Caption = Translation.Txt(CLASS_NAME, "TimeTxt", "Time");
                ultraGridBand.Columns["InspectionDirection"].Header.Caption = Translation.Txt(CLASS_NAME, "InspectionDirTxt", "Inspection Direction");
                ultraGridBand.Columns["Complete"].Header.Caption = Translation.Txt(CLASS_NAME, "CompleteTxt", "Completed");
                ultraGridBand.Columns["Abandoned"].Header.Caption = Translation.Txt(CLASS_NAME, "AbandonedTxt", "Abandoned");
                ultraGridBand.Columns["Type"].Header.Caption = typeTxt;
                ultraGridBand.Columns["UndoPoint"].Header.Caption = undoPointTxt;
                ultraGridBand.Columns["User"].Header.Caption = userTxt;
                ultraGridBand.Columns["Workstation"].Header.Caption = workstationTxt;
                ultraGridBand.Columns["State"].Header.Caption = stateTxt;
            }
        }

        /// <summary>
        /// Captions for the observation band; the last five columns share the texts used on every
        /// band.
        /// </summary>
        private void ApplyDeletedObservationsTranslations()
        {
            if (this.ultraGridObjects.DisplayLayout.Bands.TryGetItem("DeletedObservation", out var band) &&
                band is UltraGridBand ultraGridBand)
            {
                ultraGridBand.Columns["Deleted"].Header.Caption = deletedTxt;
                ultraGridBand.Columns["Code"].Header.Caption = Translation.Txt(CLASS_NAME, "CodeTxt", "Code");
                ultraGridBand.Columns["Distance"].Header.Caption = Translation.Txt(CLASS_NAME, "DistanceTxt", "Distance");
                ultraGridBand.Columns["Text"].Header.Caption = Translation.Txt(CLASS_NAME, "TextTxt", "Text");
                ultraGridBand.Columns["Remark"].Header.Caption = Translation.Txt(CLASS_NAME, "RemarkTxt", "Remark");
                ultraGridBand.Columns["Type"].Header.Caption = typeTxt;
                ultraGridBand.Columns["UndoPoint"].Header.Caption = undoPointTxt;
                ultraGridBand.Columns["User"].Header.Caption = userTxt;
                ultraGridBand.Columns["Workstation"].Header.Caption = workstationTxt;
                ultraGridBand.Columns["State"].Header.Caption = stateTxt;
            }
        }

        /// <summary>
        /// Captions for the media band, which adds only FileType and FileName to the shared
        /// columns.
        /// </summary>
        private void ApplyDeletedMediaTranslations()
        {
            if (this.ultraGridObjects.DisplayLayout.Bands.TryGetItem("DeletedMedia", out var band) &&
                band is UltraGridBand ultraGridBand)
            {
                ultraGridBand.Columns["Deleted"].Header.Caption = deletedTxt;
                ultraGridBand.Columns["FileType"].Header.Caption = Translation.Txt(CLASS_NAME, "FileTypeTxt", "File Type");
                ultraGridBand.Columns["FileName"].Header.Caption = Translation.Txt(CLASS_NAME, "FileNameTxt", "File Name"); 
                ultraGridBand.Columns["Type"].Header.Caption = typeTxt;
                ultraGridBand.Columns["UndoPoint"].Header.Caption = undoPointTxt;
                ultraGridBand.Columns["User"].Header.Caption = userTxt;
                ultraGridBand.Columns["Workstation"].Header.Caption = workstationTxt;
                ultraGridBand.Columns["State"].Header.Caption = stateTxt;
            }
        }

        /// <summary>
        /// Builds an unsaved USRTRASH for records with no matching trash row. Given a deletion
        /// time, T_UndoPoint is that time and T_State is "DEL". Given null, T_UndoPoint is today's
        /// date at midnight and T_State is "UKN". T_Type, T_User and T_Workstation are fixed in
        /// both cases.
        /// </summary>
        private Entities.USRTRASH CreateDefaultTrash(DateTime? deleted) =>
            new Entities.USRTRASH
            {
                T_Type = "UKN",
                T_UndoPoint = deleted ?? DateTime.Today,
                T_User = "?",
                T_Workstation = "?",
                T_State = deleted != null ? "DEL" : "UKN",
            };



        #endregion

        /// <summary>
        /// Rows whose list object is not an IDeletedObject keep their defaults. Rows that are not
        /// deleted only hold deleted children: Disabled keeps them out of DoSelectAllBandRows and
        /// the right-click menu. Deleted rows are read-only and show no expansion indicator, since
        /// the listers skip their children.
        /// </summary>
        private void UltraGridObjects_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (!(e.Row.ListObject is IDeletedObject obj))
            {
                return;
            }

            if (!obj.IsDeleted())
            {
                e.Row.Activation = Activation.Disabled;
                return;
            }

            e.Row.Activation = Activation.NoEdit;
            e.Row.ExpansionIndicator = ShowExpansionIndicator.Never; // do not show additional conditions of deleteds objects 
        }

        /// <summary>
        /// Only the right button is handled; left clicks keep the grid's normal selection
        /// behaviour.
        /// </summary>
        private void UltraGridObjects_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                HandleRightClick(e);
            }
        }

        /// <summary>
        /// Resolves the grid element under the mouse point to the row that contains it and returns
        /// early when the point is not on a row. An enabled row gets the delete menu attached and
        /// is added to the selection, so the menu's actions include it. A disabled row detaches the
        /// menu, so no menu opens.
        /// </summary>
        private void HandleRightClick(MouseEventArgs e)
        {
            var clicked = new Point(e.X, e.Y);
            if (!(ultraGridObjects.DisplayLayout.UIElement.ElementFromPoint(clicked).GetContext(
                typeof(UltraGridRow))
                is UltraGridRow row))
            {
                return;
            }

            if (row.Activation != Activation.Disabled)
            {
                ultraGridObjects.ContextMenuStrip = contextMenuDelete;
                row.Selected = true;
            }
            else
            {
                ultraGridObjects.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Restores each selected row. The selection is copied with ToList before the loop. Each
        /// entity is fetched again by its EntityKey inside ExecuteAction, so UndoDeleteStart and
        /// SaveAndSendMessages act on an object from that same context. A row whose key is not
        /// found is skipped, but the progress bar still advances.
        /// </summary>
        private void UndoDeleteObject()
        {
            m_objectsUndeleted = true;

            if (UserDatabase == null)
            {
                return;
            }

            // The bar counts rows. For example, 3 selected rows give a maximum of 3, and the value
            // goes 0, 1, 2, 3 as each row finishes.
            progressBar.Maximum = ultraGridObjects.Selected.Rows.Count;
            progressBar.Visible = true;
            progressBar.Value = 0;

            foreach (UltraGridRow row in ultraGridObjects.Selected.Rows.All.Cast<UltraGridRow>().ToList())
            {
                var delObject = row?.ListObject as IDeletedObject;
                // The cast result is used without a null check, so every selected row is expected
                // to be bound to an IDeletedObject.
                EntityObject entity = delObject.GetEntityObject(UserDatabase);
                UserDatabase.ExecuteAction(context =>
                {
                    if (context.TryGetObjectByKey(entity.EntityKey, out object foundEntity) && foundEntity is EntityObject entityToUndelete)
                    {
                        DB.UndoDeleteService.UndoDeleteStart(context, entityToUndelete);
                        context.SaveAndSendMessages();
                    }
                    progressBar.IncrementValue(1);
                });
            }

            progressBar.Visible = false;
        }

        /// <summary>
        /// Permanently deletes each selected row. Media files are removed first, because
        /// DeleteMediaFromTrash reads the file names and the child records from the database. The
        /// entity is then deleted and committed one row at a time.
        /// </summary>
        private void FinalDelete()
        {
            m_objectsUndeleted = true;

            if (UserDatabase == null)
            {
                return;
            }

            progressBar.Maximum = ultraGridObjects.Selected.Rows.Count;
            progressBar.Visible = true;
            progressBar.Value = 0;

            foreach (UltraGridRow row in ultraGridObjects.Selected.Rows.All.Cast<UltraGridRow>().ToList())
            {
                var delObject = row?.ListObject as IDeletedObject;
                EntityObject entity = delObject.GetEntityObject(UserDatabase);
                DeleteMediaFromTrash(entity);

                UserDatabase.Delete(entity, 2);
                UserDatabase.Commit(true, false);

                // After each commit on SQLite, the store connection behind the EntityConnection is
                // checked for rows whose foreign keys point at missing records, and any found are
                // deleted. A connector that is not an EntityConnection yields null here and the
                // check is skipped.
                if (UserDatabase.Connector.GetDatabaseType() == TORLATIX.Data.DatabaseType.SQLite) // This is a workaround for the delete bug concerning removed fk_constraints
                {
                    var entityConnection = UserDatabase.Connector.Connection as EntityConnection;
                    var databaseConnection = entityConnection?.StoreConnection;
                    if (databaseConnection != null)
                    {
                        var affectedEntities = DB.Database.GetBrokenForeignKeys(databaseConnection);
                        if (affectedEntities.Any())
                        {
                            DB.Database.DeleteBrokenForeignKeys(affectedEntities, databaseConnection);
                        }
                    }
                }

                // One increment per row, matching the maximum set from the selection count.
                progressBar.IncrementValue(1);
            }

            progressBar.Visible = false;
            
        }

        /// <summary>
        /// Descends recursively by foreign key: section to SECINSP, to SECOBS, to SECOBSMM; node to
        /// NODINSP, to NODOBS, to NODOBSMM. Each query is materialized with ToList before
        /// recursing. All children are visited whether or not they are marked deleted. Only the
        /// media cases touch files, and other entity types fall through with no effect.
        /// </summary>
        private void DeleteMediaFromTrash(EntityObject entity)
        {
            switch (entity)
            {
                case Entities.SECTION section:

                    UserDatabase.ExecuteFunc(context => from insp in context.SECINSP
                                                   where section.OBJ_PK == insp.INS_Section_FK
                                                         select insp)
                        .ToList().ForEach((x) => DeleteMediaFromTrash(x));
                    break;
                case Entities.SECINSP insp:
                    UserDatabase.ExecuteFunc(context => from obs in context.SECOBS
                                                   where insp.INS_PK == obs.OBS_Inspection_FK
                                                         select obs)
                        .ToList().ForEach((x) => DeleteMediaFromTrash(x));
                    break;
                case Entities.SECOBS obs:
                    UserDatabase.ExecuteFunc(context => from media in context.SECOBSMM
                                                   where obs.OBS_PK == media.OMM_Observation_FK
                                                         select media)
                        .ToList().ForEach((x) => DeleteMediaFromTrash(x));
                    break;
                case Entities.NODE node:
                    UserDatabase.ExecuteFunc(context => from insp in context.NODINSP
                                                   where node.OBJ_PK == insp.INS_Node_FK
                                                         select insp)
                        .ToList().ForEach((x) => DeleteMediaFromTrash(x));
                    break;
                case Entities.NODINSP nodinsp:
                    UserDatabase.ExecuteFunc(context => from obs in context.NODOBS
                                                   where nodinsp.INS_PK == obs.OBS_Inspection_FK
                                                         select obs)
                        .ToList().ForEach((x) => DeleteMediaFromTrash(x));
                    break;
                case Entities.NODOBS nodobs:
                    UserDatabase.ExecuteFunc(context => from media in context.NODOBSMM
                                                   where nodobs.OBS_PK == media.OMM_Observation_FK
                                                         select media)
                        .ToList().ForEach((x) => DeleteMediaFromTrash(x));
                    break;
                
                case Entities.SECOBSMM _:
                case Entities.NODOBSMM _:
                    // Both media entity types share one file routine, because
                    // FindMediaFilePathInTrash picks the directory from the entity type itself.
                    DeleteMediaFilaeInTrash(entity);
                    break;
            }
        }

        /// <summary>
        /// FindMediaFilePathInTrash returns null for unknown types or missing files, and
        /// File.Exists returns false for null, so those cases delete nothing.
        /// </summary>
        private void DeleteMediaFilaeInTrash(EntityObject entity)
        {
            string filePath = FindMediaFilePathInTrash(entity);
            if (File.Exists(filePath))
            {
                File.Delete(filePath); 
            }
        }

        /// <summary>
        /// Returns null for entities that are not media, for unknown OMM_Type codes and for files
        /// that do not exist. For example, a SECOBSMM with type "PI3" and file "a.jpg" maps to
        /// Path.Combine(TrashPictureSecPath, "a.jpg"). The same record on a NODOBSMM maps under
        /// TrashPictureNodPath. SCA, CSC and SON use one directory for both entity types.
        /// </summary>
        private string FindMediaFilePathInTrash(EntityObject entity)
        {
            string fileName, fileType;
            switch (entity)
            {
                case Entities.SECOBSMM secobsmm:
                    fileName = secobsmm.OMM_FileName;
                    fileType = secobsmm.OMM_Type;
                    break;
                case Entities.NODOBSMM nodobsmm:
                    fileName = nodobsmm.OMM_FileName;
                    fileType = nodobsmm.OMM_Type;
                    break;
                default:
                    return null;
            }

            string filePath;
            switch (fileType)
            {
                case "PI1":
                case "PI2":
                case "PI3":
                case "PI4":
                case "PI5":
                case "PI6":
                    filePath = entity is Entities.SECOBSMM ? WCUserEntitiesDeleteExtensions.Directory.TrashPictureSecPath : WCUserEntitiesDeleteExtensions.Directory.TrashPictureNodPath;
                    break;
                case "CL2":
                case "CL3":
                case "CLI":
                    filePath = entity is Entities.SECOBSMM ? WCUserEntitiesDeleteExtensions.Directory.TrashVideoSecPath : WCUserEntitiesDeleteExtensions.Directory.TrashVideoNodPath;
                    break;
                case "SCA":
                    filePath = WCUserEntitiesDeleteExtensions.Directory.TrashModuleScanExPath;
                    break;
                case "CSC":
                    filePath = WCUserEntitiesDeleteExtensions.Directory.TrashModuleCleverScanPath;
                    break;
                case "SON":
                    filePath = WCUserEntitiesDeleteExtensions.Directory.TrashModuleSonarPath;
                    break;
                default:
                    return null;
            }

            string filePathAndName = Path.Combine(filePath, fileName);

            if (!File.Exists(filePathAndName))
            {
                return null;
            }

            return filePathAndName;
        }

        /// <summary>
        /// The grid is emptied first. Then the current tab page is focused, and its Enter handler
        /// queries and binds the data again; in this class only the Enter handlers assign a list to
        /// the grid.
        /// </summary>
        private void RefreshDataSource()
        {
            ClearDataSource();
            tabControl.SelectedTab.Select();
        }

        /// <summary>
        /// ClearChildCollection is called on every band-0 row object before unbinding, so the
        /// nested collections are cleared along with the binding.
        /// </summary>
        private void ClearDataSource()
        {
            foreach (UltraGridRow row in ultraGridObjects.Rows.GetRowEnumerator(
                GridRowType.DataRow, ultraGridObjects.DisplayLayout.Bands[0], null))
            {
                if (row.ListObject is DeletedObject obj)
                    obj.ClearChildCollection();
            }

            ultraGridObjects.DataSource = null;
        }

        /// <summary>
        /// Opens the level menu at the button's corner; the selection happens only when an item is
        /// chosen.
        /// </summary>
        protected void btnSelectAll_Click(object sender, EventArgs e)
        {
            contextMenuSelectAll.Show(btnSelectAll, 0, 0);
        }

        /// <summary>
        /// Clears the selection on every band.
        /// </summary>
        protected void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            ultraGridObjects.UnSelectAll();
        }

        /// <summary>
        /// Items without a DeletedObjectBandLevel tag are ignored.
        /// </summary>
        private void ContextMenuSelectAll_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            object tag = e.ClickedItem?.Tag;
            if (tag is DeletedObjectBandLevel bandLevel)
            {
                SelectAllBandRows(bandLevel);
            }
        }

        /// <summary>
        /// The selection is replaced, not extended, because UnSelectAll runs before the new rows
        /// are added.
        /// </summary>
        private void SelectAllBandRows(DeletedObjectBandLevel bandLevel)
        {
            ultraGridObjects.UnSelectAll();
            DoSelectAllBandRows(bandLevel);
        }

        /// <summary>
        /// The enum value is used as a band index: Inspection is 1, so bands[1] is the lower bound
        /// and the last band the upper bound of the row enumeration. Disabled rows, which are not
        /// deleted, are filtered out, and the rest are added in one AddRange call.
        /// </summary>
        private void DoSelectAllBandRows(DeletedObjectBandLevel bandLevel)
        {
            if (ultraGridObjects.DisplayLayout.Bands.Count < (int)bandLevel)
            {
                return;
            }

            var bands = ultraGridObjects.DisplayLayout.Bands;
            var filteredRows = ultraGridObjects.Rows.GetRowEnumerator(
                GridRowType.DataRow, bands[(int)bandLevel], bands[bands.Count - 1])
                .Cast<UltraGridRow>()
                .Where(row => row.Activation != Activation.Disabled)
                .ToArray();

            ultraGridObjects.Selected.Rows.AddRange(filteredRows);
        }

        /// <summary>
        /// OK does not close the dialog (its DialogResult is None); it opens the same
        /// restore/delete menu as a right-click.
        /// </summary>
        protected void cmdOk_Click(object sender, EventArgs e)
        {
            contextMenuDelete.Show(cmdOk, 0, 0);
        }

        /// <summary>
        /// Only Cancel finishes the synchronizer started in ShowDialog before setting Cancel as the
        /// result, which closes the modal form.
        /// </summary>
        protected void cmdCancel_Click(object sender, EventArgs e)
        {
            if (m_nasSync != null)
            {
                m_nasSync.Finish();
                m_nasSync = null;
            }

            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// After a Yes, the rows are restored, the tab is reloaded and a summary message is shown;
        /// No leaves everything unchanged.
        /// </summary>
        private void contextMenuDeleteUndo_Click(object sender, EventArgs e)
        {
            if (VXMessageBox.Show(Translation.Txt(CLASS_NAME, "txtAskRestore", "Do You really want to restore all selected objects? Hit <Yes> to proceed or <No> to exit."), Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                UndoDeleteObject();
                RefreshDataSource();
                Cursor.Current = Cursors.Default;
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "txtAllRestored", "All objects restored!"), Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same flow as restore, with FinalDelete as the action.
        /// </summary>
        private void contextMenuDeleteFinal_Click(object sender, EventArgs e)
        {
            if (VXMessageBox.Show(Translation.Txt(CLASS_NAME, "txtAskFinal", "Do You really want to final delete all selected objects? Hit <Yes> to proceed or <No> to exit."), Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                FinalDelete();
                RefreshDataSource();
                Cursor.Current = Cursors.Default;
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "txtAllFinalized", "All objects finally deleted!"), Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The values 0 to 3 serve both as grid band indices in DoSelectAllBandRows and as Tag
        /// values of the select-all menu items.
        /// </summary>
        private enum DeletedObjectBandLevel
        {
            MainObject,
            Inspection,
            Observation,
            Media,
        }
    }


}
